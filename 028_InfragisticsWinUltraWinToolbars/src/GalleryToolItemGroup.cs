#region Using directives

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using System.Text;
using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Automation;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;
using IAutomationProviderFromPoint = Infragistics.Win.UltraWinScrollBar.IAutomationProviderFromPoint;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents a group of gallery tool items.
    /// </summary>
    [TypeConverter(typeof(GalleryToolItemGroup.GalleryToolItemGroupConverter))]
    [Serializable]
    public class GalleryToolItemGroup : KeyedSubObjectBase, ISerializable, IDeserializationCallback
    {
        #region Member Variables

        /// <summary>
        /// Both accessible defaults are null, so a Reset makes the ShouldSerialize checks false.
        /// </summary>
        private const string defaultAccessibleName = null;
        private string accessibleName;
        private const string defaultAccessibleDescription = null;
        private string accessibleDescription;
        private bool containsActiveItem;
        private int cachedGroupWidth;
        private GalleryToolItemKeysCollection items;
        private GalleryToolItemSettings itemSettings;
        private GalleryToolItemGroupSettings settings;
        private string text;
        private PopupGalleryTool galleryTool;
        private const bool DEFAULT_SHOWHEADER = true;
        private bool isFilteredIn = true;
        private int cachedIndex = -1;

        #endregion // Member Variables

        #region Constructors

        internal GalleryToolItemGroup()
        {
        }

        /// <summary>
        /// Initializes a new instance of the GalleryToolItemGroup class.
        /// </summary>
        /// <param name="key">The group key.</param>
        public GalleryToolItemGroup(string key)
            : this(key, key)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GalleryToolItemGroup class.
        /// </summary>
        /// <param name="key">The group key.</param>
        /// <param name="text">The group text, displayed in the header.</param>
        public GalleryToolItemGroup(string key, string text)
            : base(key)
        {
            this.text = text;
        }

        /// <summary>
        /// Initializes a new instance of the GalleryToolItemGroup class.
        /// </summary>
        /// <param name="key">The group key.</param>
        /// <param name="itemKeys">A list of item keys to add to the group.</param>
        public GalleryToolItemGroup(string key, string[] itemKeys)
            : this(key, key, itemKeys)
        {
        }

        /// <summary>
        /// Initializes a new instance of the GalleryToolItemGroup class.
        /// </summary>
        /// <param name="key">The group key.</param>
        /// <param name="text">The group text, displayed in the header.</param>
        /// <param name="itemKeys">A list of item keys to add to the group.</param>
        public GalleryToolItemGroup(string key, string text, string[] itemKeys)
            : this(key, text)
        {
            // Throws when itemKeys is null; an empty array adds nothing.
            if (itemKeys.Length > 0)
                this.Items.AddRange(itemKeys);
        }

        /// <summary>
        /// Builds the gallery's default group: it has no text, its header is hidden explicitly, and
        /// the gallery tool is stored directly because this group never belongs to a groups
        /// collection.
        /// </summary>
        internal GalleryToolItemGroup(PopupGalleryTool galleryTool)
            : this("<DefaultGroup>", (string)null)
        {
            // Setting ShowHeader here marks it as explicitly set, so ShowHeaderResolved returns
            // false for this group regardless of the gallery-level setting.
            this.Settings.ShowHeader = DefaultableBoolean.False;
            this.galleryTool = galleryTool;
        }

        /// <summary>
        /// Called when this instance is serialized.
        /// </summary>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Initializes a new GalleryToolItemGroup instance based on serialized data.
        /// </summary>
        /// <param name="info">Serialization information for the GalleryToolItemGroup.</param>
        /// <param name="context">Streaming context for the GalleryToolItemGroup.</param>
        /// <remarks><para>Refer to the <b>GetObjectData</b> method for a list of tags that are saved and the corresponding data type.</para></remarks>
        /// <seealso cref="GetObjectData(SerializationInfo, StreamingContext)"/>
        protected GalleryToolItemGroup(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    #region AccessibleDescription

                    case "AccessibleDescription":
                        this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    #endregion // AccessibleDescription

                    #region AccessibleName

                    case "AccessibleName":
                        this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    #endregion // AccessibleName

                    #region Items

                    case "Items":
                        this.items = (GalleryToolItemKeysCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemKeysCollection), null);
                        break;
                    #endregion // Items

                    #region ItemSettings

                    case "ItemSettings":
                        this.itemSettings = (GalleryToolItemSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemSettings), null);
                        break;
                    #endregion // ItemSettings

                    #region Key

                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    #endregion // Key

                    #region Settings

                    case "Settings":
                        this.settings = (GalleryToolItemGroupSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupSettings), null);
                        break;
                    #endregion // Settings

                    #region Tag

                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                    #endregion // Tag

                    #region Text

                    case "Text":
                        this.text = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;
                    #endregion // Text
                }
            }
        }

        #endregion // Constructors

        #region Properties

        #region AccessibleDescription

        /// <summary>
        /// Returns or sets a value that indicates the object's accessible description.
        /// </summary>
        /// <remarks>
        /// <p class="body">If this property is not set, an empty string is returned.</p>
        /// </remarks>
        [LocalizedCategory("LC_Accessibility")]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_AccessibleDescription")]
        public string AccessibleDescription
        {
            get
            {
                return this.accessibleDescription;
            }
            set
            {
                if (this.accessibleDescription != value)
                {
                    this.accessibleDescription = value;
                    this.NotifyPropChange(PropertyIds.AccessibleDescription);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="AccessibleDescription"/> property is to be persisted (code-gen purposes only).
        /// </summary>
        protected bool ShouldSerializeAccessibleDescription()
        {
            return null != this.AccessibleDescription;
        }

        /// <summary>
        /// Resets the AccessibleDescription to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleDescription()
        {
            this.AccessibleDescription = GalleryToolItemGroup.defaultAccessibleDescription;
        }

        #endregion //AccessibleDescription


        #region AccessibleName

        /// <summary>
        /// Returns or sets a value that indicates the object's accessible name.
        /// </summary>
        /// <remarks>
        /// <p class="body">If this property is not set, an empty string is returned.</p>
        /// </remarks>
        [LocalizedCategory("LC_Accessibility")]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_AccessibleName")]
        public string AccessibleName
        {
            get
            {
                return this.accessibleName;
            }
            set
            {
                if (this.accessibleName != value)
                {
                    this.accessibleName = value;
                    this.NotifyPropChange(PropertyIds.AccessibleName);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="AccessibleName"/> property is to be persisted (code-gen purposes only).
        /// </summary>
        protected bool ShouldSerializeAccessibleName()
        {
            return null != this.AccessibleName;
        }

        /// <summary>
        /// Resets the AccessibleName to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleName()
        {
            this.AccessibleName = GalleryToolItemGroup.defaultAccessibleName;
        }

        #endregion //AccessibleName


        #region Index

        /// <summary>
        /// Returns the index where the item group is located.
        /// </summary>
        /// <remarks>
        /// <para class="body">If this instance was not added to a ToolbarSettings instance, the value of this
        /// property is -1.</para>
        /// </remarks>
        public int Index
        {
            get
            {
                // Return 0 for the default group since it's not actually within our list
                if (this.GalleryTool != null && this == this.GalleryTool.DefaultGroup)
                    return 0;

                GalleryToolItemGroupCollection collection = this.ParentCollection;

                // If not in a collection, return -1.
                if (collection == null)
                    return -1;

                // Check our cached value and return it if it's valid
				if ( 0 > this.cachedIndex || collection.Count <= this.cachedIndex || this != collection[this.cachedIndex])
					this.cachedIndex = collection.IndexOf(this);

                return this.cachedIndex;
            }
        }

        #endregion //Index

		#region IsFilteredIn

		/// <summary>
		/// Indicates whether the group is currently visible.
		/// </summary>
		[Browsable(false)]
		public bool IsFilteredIn
		{
			get
			{
				if ( this.GalleryTool != null )
					this.GalleryTool.VerifyGroupsInSelectedFilter();

				return this.isFilteredIn;
			}
		}

        #endregion //IsFilteredIn

        #region Items

        /// <summary>
        /// Returns a strongly typed collection of tool items.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_Items")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GalleryToolItemKeysCollection Items
        {
            get
            {
                if (this.items == null)
                {
                    this.items = new GalleryToolItemKeysCollection(this);
                    this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.items;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Items"/> property is to be persisted (code-gen purposes only).
        /// </summary>
        /// <seealso cref="Items"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeItems()
        {
            return this.items != null && this.items.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Items to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItems()
        {
            if (this.items != null)
                this.items.Reset();
        }

        #endregion // Items

        #region ItemSettings

        /// <summary>
        /// Returns a reference to the ItemSettings object, used to control how items are displayed.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_ItemSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemSettings ItemSettings
        {
            get
            {
				if (null == itemSettings)
				{
					this.itemSettings = new GalleryToolItemSettings(this);
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemSettings;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="ItemSettings"/> property is to be persisted (code-gen purposes only).
        /// </summary>
        /// <seealso cref="ItemSettings"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeItemSettings()
        {
            return null != this.itemSettings && this.itemSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the ItemSettings to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemSettings()
        {
            if (null != this.itemSettings)
                this.itemSettings.Reset();
        }

        #endregion //ItemSettings

        #region Key

        /// <summary>
        /// Gets or sets the key through which the corresponding group
        /// is known in the collection
        /// </summary>
        [MergableProperty(false)]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_Key")]
        public override string Key
        {
            set
            {
                // The previous key is kept before the change so that LastKey can report it once
                // the new key is in place.
                this.lastKey = this.Key;
                base.Key = value;
            }
        }

        private string lastKey = null;

        #endregion // Key

        #region ParentCollection

        /// <summary>
        /// Returns the GalleryToolItemGroupCollection instance to which this item group belongs.
        /// </summary>
        [Browsable(false)]
        public GalleryToolItemGroupCollection ParentCollection
        {
            get
            {
                return this.PrimaryCollection as GalleryToolItemGroupCollection;
            }
        }

        #endregion // ParentCollection

        #region Settings

        /// <summary>
        /// Returns a reference to the Settings object, used to control the behavior and appearance of the group.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_Settings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemGroupSettings Settings
        {
            get
            {
				if (null == this.settings)
				{
					this.settings = new GalleryToolItemGroupSettings(this);
					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Settings"/> property is to be persisted (code-gen purposes only).
        /// </summary>
        /// <seealso cref="Settings"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSettings()
        {
            return null != this.settings && this.settings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Settings to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSettings()
        {
            if (null != this.settings)
                this.settings.Reset();
        }

        #endregion //Settings

		#region ShowHeaderResolved

        /// <summary>
        /// Indicates whether the header will be displayed given all the settings
        /// in the group and the gallery tool.
        /// </summary>
        [Browsable(false)]
		public bool ShowHeaderResolved
		{
			get
			{
				// Precedence is the group's own setting, then the gallery-wide group setting, then
				// a default of showing the header. Only explicitly set values count, so a Default
				// value on the group falls through to the gallery.
				if ( this.Settings.ShouldSerializeShowHeader() )
					return this.Settings.ShowHeader == DefaultableBoolean.True;

				// Requires a gallery tool; a group that is neither in a collection nor attached to
				// a gallery throws here.
				if ( this.GalleryTool.GroupSettings.ShouldSerializeShowHeader() )
					return this.GalleryTool.GroupSettings.ShowHeader == DefaultableBoolean.True;

				return true;
			}
		}

        #endregion //ShowHeaderResolved

        #region Text

        /// <summary>
        /// Returns or sets the group text.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GalleryToolItemGroup_P_Text")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Text
        {
            get
            {
                return this.text;
            }
            set
            {
                if (this.text != value)
                {
                    this.text = value;
                    this.NotifyPropChange(PropertyIds.Text);
                }
            }
        }

        /// <summary>
        /// Returns true if the <see cref="Text"/> property is to be persisted (code-gen purposes only).
        /// </summary>
        /// <seealso cref="Text"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeText()
        {
            return this.text != null;
        }

        /// <summary>
        /// Resets the Text to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            this.Text = null;
        }

        #endregion //Text

        #region ContainsActiveItem

        private bool ContainsActiveItem
        {
            get
            {
                return this.containsActiveItem;
            }
        }

		#endregion //ContainsActiveItem

		#region GalleryTool

		internal PopupGalleryTool GalleryTool
		{
			get
			{
				// The gallery tool is resolved lazily from the owning collection and cached; while
				// the group is unowned this returns null and nothing is cached, so a later add is
				// still picked up.
				if ( null == this.galleryTool )
				{
					GalleryToolItemGroupCollection groups = this.ParentCollection;
					if ( null == groups )
						return null;

					this.galleryTool = groups.GalleryTool;
				}

				return this.galleryTool;
			}
		} 

		#endregion // GalleryTool

		#region HeaderHeight

		internal int HeaderHeight
		{
			get
			{
                // Only the font is requested, because only the font affects the measured height.
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags requestedProps =
                    AppearancePropFlags.FontData;

                this.ResolveHeaderAppearance(ref appearance, ref requestedProps, this.HeaderUIRole);

                // The text height is measured with the resolved header font, plus 2 pixels; the
                // sample string includes a letter with an ascender and one with a descender so the
                // measurement covers the full line height.
                return this.GalleryTool.MeasureString(ref appearance, null, "Ay").Height + 2;
			}
		}

		#endregion // HeaderHeight

        #region HeaderUIRole

        internal Infragistics.Win.AppStyling.UIRole HeaderUIRole
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (null != toolbarsManager)
                    return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.PopupGalleryHeader);
                return null;
            }
        }

        #endregion // HeaderUIRole

        #region ItemAreaUIRole

        internal Infragistics.Win.AppStyling.UIRole ItemAreaUIRole
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (null != toolbarsManager)
                    return StyleUtils.GetRole(toolbarsManager, StyleUtils.Role.PopupGalleryItemArea);
                return null;
            }
        }

        #endregion // ItemAreaUIRole

        #region LastKey

        internal string LastKey
        {
            get
            {
                return this.lastKey;
            }
        }

        #endregion // LastKey

        #region MSColors

        internal Infragistics.Win.MicrosoftColorTable MSColors
        {
            get 
            {
                return this.ToolbarsManager.MSColors;
            }
        }

        #endregion // MSColors

		#region ToolbarsManager

        internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.GalleryTool.ToolbarsManager;
			}
		}

		#endregion // ToolbarsManager

        #region VisibleIndex

        internal int VisibleIndex
        {
            get
            {
                // This reads the field rather than GalleryTool, so a group whose gallery has not
                // been resolved yet falls back to its collection index.
                if ( null == this.galleryTool )
                    return this.Index;

                GalleryToolItemGroupFilter selectedGroupFilter = this.galleryTool.SelectedGroupFilter;

                // With a group filter selected the position is within the filter's groups, which
                // is -1 if this group is not part of that filter.
                if ( null != selectedGroupFilter )
                    return selectedGroupFilter.Groups.IndexOf( this );

                return this.Index;
            }
        }

        #endregion // VisibleIndex

        #endregion // Properties
        
        #region Methods

        #region ISerializable

        /// <summary>
        /// Called by the common language runtime when serializing this instance.
        /// </summary>
        /// <param name="info">The SerializationInfo instance containing serialized properties.</param>
        /// <param name="context">The StreamingContext instance containing serialized properties.</param>
        [SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeAccessibleDescription())
                Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

            if (this.ShouldSerializeAccessibleName())
                Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);

            if (this.ShouldSerializeItems())
                Utils.SerializeProperty(info, "Items", this.items);

            if (this.ShouldSerializeItemSettings())
                Utils.SerializeProperty(info, "ItemSettings", this.itemSettings);

            // The base check is used on purpose: this class's ShouldSerializeKey always returns
            // false to hide the key from designer code, but the key must still be written for
            // binary serialization.
            if (base.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            if (this.ShouldSerializeSettings())
                Utils.SerializeProperty(info, "Settings", this.settings);

            if (this.ShouldSerializeTag())
                this.SerializeTag(info);

            if (this.ShouldSerializeText())
                Utils.SerializeProperty(info, "Text", this.Text);
        }

        /// <summary>
        /// Called when deserialization of this object is complete.
        /// </summary>
        /// <param name="sender">The sender.</param>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            // We need to do this here so the sub objects serialize
            // without the subobjects being reconized as empty.
            if (this.items != null)
            {
                this.items.Initialize(this);
                this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (this.itemSettings != null)
            {
                this.itemSettings.Initialize(this);
                this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (this.settings != null)
            {
                this.settings.Initialize(this);
                this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            this.OnDeserialization(sender);
        }

        /// <summary>
        /// Called when this object has been deserialized.  Provided as a convenience, rather than having to implement <see cref="ISerializable"/>.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <seealso cref="OnDeserialization"/>
        protected virtual void OnDeserialization(object sender)
        {
            // Intentionally left blank
        }

        #endregion // ISerializable

        #region OnDispose

        /// <summary>
        /// Called when this instance has been disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if (this.items != null)
            {
                this.items.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.items.Dispose();
                this.items = null;
            }

            if (this.itemSettings != null)
            {
                this.itemSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.itemSettings.Dispose();
                this.itemSettings = null;
            }

            if (this.settings != null)
            {
                this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.settings.Dispose();
                this.settings = null;
            }

			// The gallery reference is cleared so a disposed group holds no link back to the
			// gallery tool.
			this.galleryTool = null;

            base.OnDispose();
        }
        #endregion // OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property on a sub objects has been modified.
        /// </summary>
        /// <param name="propChange">Change notification object containing reason, and change details.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            if (this.items == propChange.Source)
            {
                this.NotifyPropChange(PropertyIds.Items, propChange);
                return;
            }

            if (this.itemSettings == propChange.Source)
            {
                this.NotifyPropChange(PropertyIds.ItemSettings, propChange);
                return;
            }

            if (this.settings == propChange.Source)
            {
                this.NotifyPropChange(PropertyIds.Settings, propChange);
                return;
            }
        }

        #endregion // OnSubObjectPropChanged

        #region OnRemovedFromCollection

        /// <summary>
        /// Called when a KeyedSubObjectsCollectionBase-derived collection is 
        /// in the process of removing the specified instance.
        /// </summary>
        /// <param name="collection">Collection that the instance is being removed from.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
        {
			base.OnRemovedFromCollection(collection);

			// Items are cleared only when the group leaves its primary collection, not when it is
			// removed from a secondary collection such as a filter's group list.
			if (this.PrimaryCollection == collection)
			{
				this.Items.Clear();
			}
        }
        #endregion //OnRemovedFromCollection

        #region ShouldSerializeKey

        /// <summary>
        /// Indicate if the Key property should be serialized
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeKey()
        {
            // The key travels in the InstanceDescriptor constructor arguments, so a separate
            // property assignment in designer code would be redundant.
            return false;
        }

        #endregion // ShouldSerializeKey

        #region ToString

        /// <summary>
        /// Returns a string that describes the current item.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            bool hasText = false;

            // Format is "Text - [Key]", "[Key]" when there is no text, "Text " with a trailing
            // space when there is no key, and a single space when both are empty.
            if (this.text != null && this.text.Length > 0)
            {
                sb.Append(this.text);
                hasText = true;
            }

            string itemName = this.Key;

            if (itemName != null && itemName.Length > 0 )
            {
                if (hasText)
                    sb.Append(" - [");
                else
                    sb.Append("[");
                sb.Append(this.Key);

                sb.Append("]");
            }
            else
                sb.Append(" ");

            return sb.ToString();
        }

        #endregion // ToString

        #region GetUIElement

        /// <summary>
        /// Returns the gallery tool instance's UIElement for the group.
        /// </summary>
        /// <param name="galleryInstance">The PopupGalleryTool instance.</param>
        /// <param name="groupLocation">Specifies the area of the group that is being referenced.</param>
        public UIElement GetUIElement(PopupGalleryTool galleryInstance, GalleryArea groupLocation)
        {
            switch (groupLocation)
            {
                case GalleryArea.DropDown:
                    return this.GetUIElementInDropDown(galleryInstance);
                case GalleryArea.Preview:
                    return null;
                default:
                    // The parameter name in the exception is "itemLocation", not this method's
                    // "groupLocation".
                    throw new ArgumentException(SR.GetString("InvalidGalleryArea"), "itemLocation");
            }
        }

        /// <summary>
        /// Returns the item at the specified location in the item layout.
        /// </summary>
        /// <param name="row">The logical row.</param>
        /// <param name="column">The logical column.</param>
        internal GalleryToolItem GetItem(int row, int column)
        {
            return this.Items.GetItem(row, column, this.GetColumns());
        }

        /// <summary>
        /// Returns the maximum ColumnSpan for an item in the group.
        /// </summary>
        internal int GetMaximumItemColumnsForItem()
        {
            // Returns 0 for an empty group.
            int maxItemColumnSpan = 0;

            foreach (GalleryToolItem item in this.Items)
            {
                if (item.ColumnSpan > maxItemColumnSpan)
                    maxItemColumnSpan = item.ColumnSpan;
            }

            return maxItemColumnSpan;
        }

        /// <summary>
        /// Returns the required height.
        /// </summary>
        /// <param name="width">The available width.</param>
        /// <param name="cacheWidth">Specifies whether the specified width should be cached for the later layout of item areas.</param>
        internal int GetRequiredHeight(int width, bool cacheWidth)
        {
            // If cacheWidth is true then update our cached group width
            if (cacheWidth || this.cachedGroupWidth == 0)
                this.cachedGroupWidth = width;

            // Calculate how many columns we can fit in the available space
            int columns = this.GetColumns(width);
            int rows = this.Items.GetRows(columns);

            // Add the header plus the area to contain the items
            Size itemSize = this.GalleryTool.ItemSizeInDropDownResolved;
            // Worked example: 3 rows of 40-pixel items with ItemPadding.Height 4 gives 3 * 44 =
            // 132 pixels, before the header and GroupItemAreaPadding.Height are added.
            int itemAreaHeight = rows * (itemSize.Height + this.GalleryTool.ItemPadding.Height);

            return (this.ShowHeaderResolved ? this.HeaderHeight : 0) + 
				itemAreaHeight + 
				this.GalleryTool.GroupItemAreaPadding.Height;
        }

        /// <summary>
        /// Returns the number of logical rows in the layout.
        /// </summary>
        internal int GetRows()
        {
            return this.Items.GetRows(this.GetColumns());
        }

        /// <summary>
        /// Uses the width cached by GetRequiredHeight, so rows, item lookup and navigation all
        /// agree with the last measured layout; before any measurement the width is 0, which yields
        /// 1 column.
        /// </summary>
        private int GetColumns()
        {
            return this.GetColumns(this.cachedGroupWidth);
        }

        /// <summary>
        /// Returns the number of logical columns in the layout, assuming the given width.
        /// </summary>
        /// <param name="width">The available width.</param>
        private int GetColumns(int width)
        {
            PopupGalleryTool galleryTool = this.GalleryTool;

            // Get the available space for the item area
            Size size = new Size(
                galleryTool.ItemSizeInDropDownResolved.Width + galleryTool.ItemPadding.Width,
                galleryTool.ItemSizeInDropDownResolved.Height + galleryTool.ItemPadding.Height);
            // Worked example: width 200, GroupItemAreaPadding.Width 10, item width 40 plus
            // ItemPadding.Width 4 gives (200 - 10) / 44 = 4 columns; a width narrower than one
            // cell, or negative after padding, still yields 1 column through Math.Max.
            int availableWidth = width - galleryTool.GroupItemAreaPadding.Width;

            // If the item is zero width, return 1 column to avoid a DivideByZero exception
            if (size.Width == 0)
                return 1;

            // Do the actual calculation
            return Math.Max(availableWidth / size.Width, 1);
        }

		private UIElement GetUIElementInDropDown(PopupGalleryTool galleryInstance)
		{
            UIElement mainElement = galleryInstance.DropDownItemAreaUIElement;
            if (mainElement == null)
                return null;

            return mainElement.GetDescendant(typeof(PopupGalleryGroupUIElement), this);
		}
		#endregion // GetUIElement

		#region Misc

        #region GalleryToolItemGroupUiaProviderStub Class

        internal class GalleryToolItemGroupUiaProviderStub : FragmentUIAProviderStubWithParent, IAutomationProviderFromPoint
        {
            /// <summary>
            /// The item stubs are rebuilt only when the items collection's version changes, so
            /// automation clients keep getting the same stub instances between changes.
            /// </summary>
            private List<FragmentUIAProviderStub> itemsList;
            private int version;

            internal GalleryToolItemGroupUiaProviderStub(GalleryToolItemGroup group, FragmentUIAProviderStub parent)
                : base(group, parent)
            { }

            protected override string CreateAutomationId()
            {
                // The automation id combines text and index, so two groups with the same text
                // still get distinct ids.
                return String.Format("Group: {0} - {1}", this.Group.Text, this.Group.Index);
            }

            public override Rectangle GetBoundingRectangle()
            {
                UIElement element = this.UIElement;
                if (element != null)
                    return element.Control.RectangleToScreen(element.Rect);

                return Rectangle.Empty;
            }

            public override ControlType GetControlType()
            {
                return ControlType.Group;
            }

            protected internal override string GetDefaultName()
            {
                return this.Group.Text;
            }

            public override System.Windows.Automation.Provider.IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                // The fragment root is taken from the parent stub, so a group stub always needs a
                // parent.
                return this.GetParent().FragmentRoot;
            }

            protected override bool GetIsEnabled()
            {
                return true;
            }

            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            protected override Control GetMarshallingControl()
            {
                return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }

            protected override List<FragmentUIAProviderStub> GetOrderedChildStubList()
            {
                return this.ItemStubList;
            }

            internal GalleryToolItemGroup Group
            {
                get
                {
                    return this.Context as GalleryToolItemGroup;
                }
            }

            internal int Index
            {
                get
                {
                    return this.Group.Index;
                }
            }

            #region ItemStubList

            private List<FragmentUIAProviderStub> ItemStubList
            {
                get
                {
                    this.SynchronizeList();

                    return this.itemsList;
                }
            }

            #endregion //ItemStubList

            private UIElement UIElement
            {
                get
                {
                    GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub.PopupGalleryGroupAreaUiaProviderStub parentStub =
                        this.GetParentStub() as GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub.PopupGalleryGroupAreaUiaProviderStub;

                    if ( null != parentStub )
                    {
                        UIElement itemAreaElement = parentStub.UIElement;
                        // The group element is found under the parent group area's element using
                        // this group as context; when the parent stub is of another type, or the
                        // popup is closed, there is no element and the bounds are empty.
                        if ( null == itemAreaElement )
                            return null;

                        return itemAreaElement.GetDescendant( typeof( PopupGalleryGroupUIElement ), this.Group );
                    }

                    return null;
                }
            }

			#region GetItemUIElement

			/// <summary>
			/// Gets the ui element for the item.
			/// </summary>
			/// <param name="item"></param>
			/// <returns></returns>
			internal UIElement GetItemUIElement(GalleryToolItem item)
			{
				GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub.PopupGalleryGroupAreaUiaProviderStub parentStub =
					this.GetParentStub() as GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub.PopupGalleryGroupAreaUiaProviderStub;

				if ( null != parentStub )
				{
					return parentStub.GetItemUIElement( item, this.Group );
				}

				return null;
			}

			#endregion //GetItemUIElement

			#region SynchronizeList

			private void SynchronizeList()
			{
				GalleryToolItemKeysCollection items = this.Group.Items;

				int version = items.LastItemsVersion;
				// Equal versions mean the stub list already matches the items. The field starts at
				// 0, so a collection whose version is still 0 returns with the list unset.
				if ( this.version == version )
					return;

				if ( null == this.itemsList )
					this.itemsList = new List<FragmentUIAProviderStub>( items.Count );

				this.itemsList.Clear();

				foreach (GalleryToolItem item in items)
				{
					// Pass false for showKeys. This is so the Item AutomationId contains the text rather than index or key
					this.itemsList.Add(new GalleryToolItem.GalleryToolItemUiaProviderStub(item, false, this));
				}

				this.version = version;
			} 

			#endregion //SynchronizeList

			#region AutomationProviderFromPoint

			IRawElementProviderFragment IAutomationProviderFromPoint.AutomationProviderFromPoint(Point clientPoint)
			{
				UIElement element = this.UIElement;
				if ( null == element )
					return null;

				// The hit element is mapped up to its containing item element. Only points over an
				// item give a provider; points on the header or padding return null.
				UIElement elementAtPoint = element.ElementFromPoint( clientPoint );
				PopupGalleryItemUIElement itemElement =
					elementAtPoint.GetAncestor( typeof( PopupGalleryItemUIElement ) ) as PopupGalleryItemUIElement;

				if ( null != itemElement )
				{
					GalleryToolItem item = itemElement.Item;

					// The matching stub from the cached list is returned rather than a new one, so
					// the provider's identity stays stable for the automation client.
					foreach ( GalleryToolItem.GalleryToolItemUiaProviderStub itemStub in this.ItemStubList )
					{
						if ( itemStub.Item == item )
							return itemStub.Provider;
					}
				}

				return null;
			}

			#endregion //AutomationProviderFromPoint
		}

		#endregion // GalleryToolItemGroupUiaProviderStub Class

		#region GalleryToolItemGroupConverter Class

		/// <summary>
		/// Type converter for the GalleryToolItemGroup object.
		/// </summary>
		public class GalleryToolItemGroupConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns a value indicating whether this converter can convert an object to the given destination type using the context.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns></returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Creates an InstanceDescriptor for GalleryToolItemGroup.
			/// </summary>
			/// <param name="context">Context of the object.</param>
			/// <param name="culture">CultureInfo</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">Type to convert to.</param>
			/// <returns></returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
			{
				// Designer code is generated as a call to the (key, text, itemKeys) constructor.
				// Passing false marks the description as incomplete, so the designer still writes
				// the settings properties afterwards.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					// Create a new GalleryToolItemGroup instance, passing the Key, Text and item keys as arguments
					System.Reflection.ConstructorInfo ci = typeof( GalleryToolItemGroup ).GetConstructor( new Type[] { typeof( string ), typeof( string ), typeof( string[] ) } );

					GalleryToolItemGroup group = (GalleryToolItemGroup)value;

					string[] itemKeys;

					// A group whose items were never created gets an empty array, so the
					// constructor's Length check never sees null.
					if ( group.items == null )
						itemKeys = new string[0];
					else
						itemKeys = group.items.GetKeys();

                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { group.Key, group.text, itemKeys }, false);
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion // GalleryToolItemGroupConverter Class 
        
        #region GetColumnsInRow

        internal int GetColumnsInRow(int row)
        {
            int columns = this.GetColumns();
            int currentRow = 0;
            int currentColumn = 0;

            foreach (GalleryToolItem item in this.Items)
            {
                // Check whether the item will fit in the current row
                if (currentColumn != 0 && currentColumn + item.ColumnSpan > columns)
                {
                    // If this is the one we are trying to get return the current column count
                    if (currentRow == row)
                        return currentColumn;

                    // Otherwise setup for the next row
                    currentColumn = 0;
                    currentRow++;
                }


                // Add this item's column span
                currentColumn += item.ColumnSpan;
            }

            // If the requested row is the last row, or past it, the loop ends without matching and
            // the column count of the final row is returned; an empty group returns 0.
            return currentColumn;
        }

        #endregion // GetColumnsInRow

        #region GetVirtualLocation

        internal System.Drawing.Point GetVirtualLocation(GalleryToolItem item)
        {
            return this.Items.GetVirtualLocation(item, this.GetColumns());
        }

        #endregion // GetVirtualLocation

        #region HookupAllSubObjects

        internal void HookupAllSubObjects()
        {
			if ( null != this.items )
				this.items.HookupAllSubObjects();
        }

        #endregion //HookupAllSubObjects

        #region UnhookAllSubObjects

        internal void UnhookAllSubObjects()
        {
			if ( null != this.items )
				this.items.UnhookAllSubObjects();
        }

        #endregion //UnhookAllSubObjects

        #region VerifyNotOwned

        internal void VerifyNotOwned()
        {
            // A group can belong to only one groups collection at a time; adding an owned group
            // elsewhere must fail.
            if (null != this.ParentCollection)
                throw new InvalidOperationException("This group is already owned by another collection.");
        }

        #endregion //VerifyNotOwned

        #region Clone

        /// <summary>
        /// Returns a copy of this group.
        /// </summary>
        protected internal virtual GalleryToolItemGroup Clone()
        {
            // The clone starts from key and text, then InitializeFrom deep-copies the sub-objects
            // with the new group as owner and hooks their change events. Without this, edits to
            // the clone would notify the original.
            GalleryToolItemGroup group = new GalleryToolItemGroup(this.Key, this.text);
            group.InitializeFrom(this);
            return group;
        }

        #endregion //Clone

        #region NavigateFromItem

        internal GalleryToolItem.ItemLocationInfo NavigateFromItem(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction direction, bool wrapAround)
        {
            // The start column is the item's own column in the current layout, used as the column
            // to aim for when moving between rows.
            return this.NavigateFromItem(startLocation, direction, this.GetVirtualLocation(startLocation.Item).X, wrapAround);
        }

        internal GalleryToolItem.ItemLocationInfo NavigateFromItem(GalleryToolItem.ItemLocationInfo startLocation, NavigationAction direction, int startingColumn, bool wrapAround)
        {
			// A group excluded by the current filter yields no navigation target, so the caller
			// moves on to another group.
			if ( false == this.isFilteredIn )
				return null;

            // Uses the items field directly; a group whose items were never created would throw
            // here, so callers reach this only for groups that have items.
            GalleryToolItem item = this.items.NavigateFromItem(startLocation.Item, direction, startingColumn, wrapAround, this.GetColumns());
            if (item == null)
                return null;

            return new GalleryToolItem.ItemLocationInfo(item, startLocation.GalleryInstance, this, startLocation.ItemLocation);
        }

        #endregion //NavigateFromItem

        #region SetActiveItem

        internal void SetActiveItem(int row, int column, PopupGalleryTool galleryInstance, GalleryArea itemLocation)
        {
            int columns = this.GetColumns();
            int currentRow = 0;
            int currentColumn = 0;

            foreach (GalleryToolItem item in this.Items)
            {
                // Check whether the item will fit in the current row
                if (currentColumn != 0 && currentColumn + item.ColumnSpan > columns)
                {
                    // Setup for the next row
                    currentColumn = 0;
                    currentRow++;
                }

                // If this was the item we were looking for, return it
                if (currentRow == row && currentColumn + item.ColumnSpan >= column + 1)
                {
                    this.SetActiveItem(item, galleryInstance, itemLocation);
                    return;
                }

                // Add this item's column span
                currentColumn += item.ColumnSpan;
            }
        }

        internal void SetActiveItem(GalleryToolItem item, PopupGalleryTool galleryInstance, GalleryArea itemLocation)
        {
			// A null item clears this group's active flag and leaves the gallery's active item
			// untouched.
			if ( null == item )
			{
				this.SetContainsActiveItem( galleryInstance, false, itemLocation );
				return;
			}

			// An item that is not in this group is ignored, so a group never claims an item that
			// belongs to another group.
			if ( false == this.Items.Contains( item ) )
				return;

			this.SetContainsActiveItem( galleryInstance, true, itemLocation );

			galleryInstance.SetActiveItemInternal( item, itemLocation );
        }

        private void SetContainsActiveItem( PopupGalleryTool galleryInstance, bool containsActiveItem, GalleryArea itemLocation )
        {
            // The gallery is told only when the flag turns on. Clearing it does not notify the
            // gallery, so the gallery keeps whichever group most recently claimed the active item.
            if ( this.containsActiveItem != containsActiveItem )
            {
                this.containsActiveItem = containsActiveItem;

                if ( this.containsActiveItem )
                    galleryInstance.SetGroupWithActiveItem( this, itemLocation );
            }
        }
        #endregion //SetActiveItem

		#region SetIsFilteredInInternal

		internal void SetIsFilteredInInternal( bool value )
		{
			this.isFilteredIn = value;
		}

		#endregion //SetIsFilteredInInternal

		#region InitializeFrom

		/// <summary>
		/// Initializes the group from another group based 
		/// on the specified group collection
		/// </summary>
        /// <param name="group">The original group to make a copy from</param>
		protected virtual void InitializeFrom( GalleryToolItemGroup group )
		{
			// Copy across the simple properties.
			this.accessibleDescription = group.accessibleDescription;
			this.accessibleName = group.accessibleName;
			// The filter state is copied too, so a clone of a filtered-out group starts filtered
			// out.
			this.isFilteredIn = group.isFilteredIn;

			if ( null != group.items )
			{
				this.items = group.items.Clone( this );
				this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != group.itemSettings )
			{
				this.itemSettings = group.itemSettings.Clone( this );
				this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != group.settings )
			{
				this.settings = group.settings.Clone( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		} 

		#endregion // InitializeFrom

		#region ResolveHeaderAppearance

		/// <summary>
		/// Called to resolve the AppearanceData for a group header.
		/// </summary>
		protected internal virtual void ResolveHeaderAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, AppStyling.UIRole headerUIRole )
		{
			// Resolution order: the style role before control settings when UseStyleBefore is set,
			// then this group's header appearance, then the gallery-wide group header appearance,
			// then the style role after when UseStyleAfter is set. MergeData and ResolveAppearance
			// only fill properties still requested, so the first source to supply a value wins.
			AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.GalleryTool.ToolbarsManager );

			// Resolve appearance from the header UIRole.
			if ( order.UseStyleBefore && headerUIRole != null )
				headerUIRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if (order.UseControlInfo)
			{
				// Resolve appearance for the header of the current group.
				if (this.Settings.HasHeaderAppearance)
					this.Settings.HeaderAppearance.MergeData(ref appearance, ref requestedProps);

				// Resolve appearance for the group headers in general.
				if (this.GalleryTool.GroupSettings.HasHeaderAppearance)
					this.GalleryTool.GroupSettings.HeaderAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Resolve appearance from the header UIRole.
			if ( order.UseStyleAfter && headerUIRole != null )
				headerUIRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// Style defaults come last and fill only what is still requested, clearing each flag
			// so that nothing later overrides an explicit setting. Office2003 and VisualStudio2005
			// set no border colors, and other styles add no colors at all.
			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.Office2010:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
					{
						appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
					{
						appearance.BorderColor2 = Office2010ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}

					if ((requestedProps & AppearancePropFlags.FontBold) != 0)
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = Office2010ColorTable.Colors.PopupGalleryGroupHeaderForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.Office2013:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryGroupHeaderBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
					{
						appearance.BorderColor = Office2013ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
					{
						appearance.BorderColor2 = Office2013ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}

					if ((requestedProps & AppearancePropFlags.FontBold) != 0)
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = Office2013ColorTable.Colors.PopupGalleryGroupHeaderForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.ScenicRibbon:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
					{
						appearance.BorderColor2 = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}

					if ((requestedProps & AppearancePropFlags.FontBold) != 0)
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupHeaderForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.Office2007:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBackColor;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
					{
						appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0)
					{
						appearance.BorderColor2 = Office2007ColorTable.Colors.PopupGalleryGroupHeaderBorderColor2;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}

					if ((requestedProps & AppearancePropFlags.FontBold) != 0)
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryGroupHeaderForeColor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = this.MSColors.ToolbarGradientLight;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.FontBold) != 0)
					{
						appearance.FontData.Bold = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontBold;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = this.MSColors.ToolForecolor;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case ToolbarStyle.OfficeXP:
				case ToolbarStyle.Office2000:
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
					{
						appearance.BorderColor = SystemColors.ControlDark;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
					{
						appearance.ForeColor = SystemColors.ControlText;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;
			}

			// Character trimming is the fallback for every style when no other source set
			// trimming.
			if ((requestedProps & AppearancePropFlags.TextTrimming) != 0)
			{
				appearance.TextTrimming = TextTrimming.Character;
				requestedProps &= ~AppearancePropFlags.TextTrimming;
			}
		}

		#endregion // ResolveHeaderAppearance

        #region ResolveItemAreaAppearance

        /// <summary>
        /// Called to resolve the AppearanceData for a group item area.
        /// </summary>
        protected internal virtual void ResolveItemAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppStyling.UIRole itemAreaUIRole)
        {
            AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.GalleryTool.ToolbarsManager);

			// Resolve appearance from the item area UIRole.
			if ( order.UseStyleBefore && itemAreaUIRole != null )
				itemAreaUIRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			if (order.UseControlInfo)
			{
				// Resolve appearance in for the item area of the current group.
				if (this.Settings.HasItemAreaAppearance)
					this.Settings.ItemAreaAppearance.MergeData(ref appearance, ref requestedProps);

				// Resolve appearance for the group item area in general.
				if (this.GalleryTool.GroupSettings.HasItemAreaAppearance)
					this.GalleryTool.GroupSettings.ItemAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// Resolve appearance from the item area UIRole.
			if ( order.UseStyleAfter && itemAreaUIRole != null )
				itemAreaUIRole.ResolveAppearance( ref appearance, ref requestedProps, AppStyling.RoleState.Normal );

			// Only the back color has a style default for the item area, and only for these four
			// styles; other styles leave it unresolved for the caller.
			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.Office2007:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryGroupAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
					break;

				case ToolbarStyle.ScenicRibbon:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryGroupAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
					break;

				case ToolbarStyle.Office2010:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryGroupAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
					break;

				case ToolbarStyle.Office2013:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryGroupAreaBackColor;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
					break;
            }
        }

        #endregion //ResolveItemAreaAppearance 
        #endregion //Misc

        #endregion // Methods
    }
}
