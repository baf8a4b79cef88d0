using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using Infragistics.Win;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Text;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An object that represents an item within a <see cref="GalleryToolItemGroup"/>.
	/// </summary>
    /// <seealso cref="UltraToolbarsManager.Tools"/>
	[TypeConverter (typeof(GalleryToolItemConverter))]
	[Serializable]
	[DebuggerDisplay("Gallery Item: {Key}")]
	public class GalleryToolItem : KeyedSubObjectBase, ISerializable, IDeserializationCallback, INotificationBadgeProvider, INotificationBadgeSettingsOwner
	{
		#region Private Variables

		private const string defaultAccessibleName = null;
		private string accessibleName;
		private const string defaultAccessibleDescription = null;
		private string accessibleDescription;
		private int columnSpan = defaultColumnSpan;
		private const int defaultColumnSpan = 1;
		private string description = defaultDescription;
		private const string defaultDescription = "";
		private bool isActive;
		private bool isSelected;
		private GalleryToolItemSettings settings;
		private const string defaultTitle = null;
		private string title;
		private string toolTipText = defaultToolTipText;
		private const string defaultToolTipText = "";
		private string toolTipTextFormatted = defaultToolTipTextFormatted;
		private const string defaultToolTipTextFormatted = "";
		private string toolTipTitle = defaultToolTipTitle;
		private const string defaultToolTipTitle = "";

		private FormattedLinkLabel.ParsedFormattedTextValue formattedDescription;

		private GalleryToolItemAccessibleObjectDictionary accessibleObjects;

		// Cache off the index.  It will be used a lot.
		//
		private int cachedIndex = -1;

		private ToolNotificationBadgeSettings notificationBadgeSettings;
		private string notificationBadgeText;

		private ToolNotificationBadgeSettingsResolved notificationBadgeSettingsResolved;

		#endregion Private Variables

		#region Constants

		internal const int IMAGEAREA_BORDERWIDTH = 2;
		internal const int ITEM_BORDERWIDTH = 2;

		#endregion Constants

		#region Constructors

		/// <summary>
		/// This constructor is provided only for the designer and serialization and should not be used except in code generation scenarios.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal GalleryToolItem() {}

		/// <summary>
		/// Initializes a GalleryToolItem.
		/// </summary>
		public GalleryToolItem(string key) : this(key, key) { }

		/// <summary>
		/// Initializes a GalleryToolItem.
		/// </summary>
		public GalleryToolItem(string key, string title) : base(key)
		{
			this.title = title;
		}

		#endregion Constructors

		#region Serialiation

		/// <summary>
		/// Initializes an instance of GalleryToolItem.
		/// </summary>
		protected GalleryToolItem(SerializationInfo info, StreamingContext context)
		{
			// The stream is read entry by entry, so missing entries keep their field defaults and
			// unknown names are ignored.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();
			while (siEnum.MoveNext())
			{
				SerializationEntry entry = siEnum.Current;

				switch (entry.Name)
				{
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), defaultAccessibleDescription);
						break;

					case "AccessibleName":
						this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), defaultAccessibleName);
						break;

					case "ColumnSpan":
						this.columnSpan = (int)Utils.DeserializeProperty(entry, typeof(int), defaultColumnSpan);
						break;

					case "Description":
						this.description = (string)Utils.DeserializeProperty(entry, typeof(string), defaultDescription);
						// The parsed description is rebuilt from the stored text, because the
						// parsed form itself is never written out. The false argument differs from
						// the true passed by the Description setter.
						this.formattedDescription = ToolbarsManagerUtilities.ParseFormattedText(this.description, false);
						break;

					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key);
						break;

					case "Settings":
						// Settings read here have no owner and no change handler. Both are wired
						// in OnDeserialization once the whole graph exists.
						this.settings = (GalleryToolItemSettings)Utils.DeserializeProperty(entry, typeof(GalleryToolItemSettings), null);
						break;

					case "Tag":
						this.DeserializeTag(entry);
						break;

					case "Title":
						this.title = (string)Utils.DeserializeProperty(entry, typeof(string), this.title);
						break;

					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipText);
						break;

					case "ToolTipTextFormatted":
						this.toolTipTextFormatted = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipTextFormatted);
						break;

					case "ToolTipTitle":
						this.toolTipTitle = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipTitle);
						break;

					case "NotificationBadgeSettings":
						this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(ToolNotificationBadgeSettings), this.notificationBadgeSettings);
						break;
					case "NotificationBadgeText":
						this.notificationBadgeText = (string)Utils.DeserializeProperty(entry, typeof(string), this.notificationBadgeText);
						break;
				}
			}
		}

		#region ISerializable interface

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
            if (this.ShouldSerializeAccessibleDescription())
                Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);

            if (this.ShouldSerializeAccessibleName())
                Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);

            if (this.ShouldSerializeColumnSpan())
                Utils.SerializeProperty(info, "ColumnSpan", this.columnSpan);

            if (this.ShouldSerializeDescription())
                Utils.SerializeProperty(info, "Description", this.description);

            // ShouldSerializeKey is overridden to return false, but the base class decides here
            // whether the key is written out.
            if (base.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            if (this.settings != null && this.settings.ShouldSerialize())
                Utils.SerializeProperty(info, "Settings", this.settings);

            this.SerializeTag(info);

            if (this.ShouldSerializeTitle())
                Utils.SerializeProperty(info, "Title", this.title);

            if (this.ShouldSerializeToolTipText())
                Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);

            if (this.ShouldSerializeToolTipTextFormatted())
                Utils.SerializeProperty(info, "ToolTipTextFormatted", this.toolTipTextFormatted);

            if (this.ShouldSerializeToolTipTitle())
                Utils.SerializeProperty(info, "ToolTipTitle", this.toolTipTitle);

            if (this.ShouldSerializeNotificationBadgeSettings())
                Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);
            if (this.ShouldSerializeNotificationBadgeText())
                Utils.SerializeProperty(info, "NotificationBadgeText", this.notificationBadgeText);
        }
        #endregion 	// ISerializable interface

        #region IDeserializationCallback Members

        /// <summary>
        /// Runs after the whole graph is loaded. It gives the settings their owner and reattaches
        /// the change handlers that are not persisted, then calls the virtual hook.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(Object sender)
        {
            if (this.settings != null)
            {
                this.settings.Initialize(this);
                this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (this.notificationBadgeSettings != null)
                this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.OnDeserialization(sender);
        }
        #endregion
        #endregion 	// Serialiation

        #region Base class overrides
        /// <summary>
        /// Hides the key from designer serialization. The type converter already passes the key to
        /// the constructor.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool ShouldSerializeKey()
        {
            return false;
        }

        /// <summary>
        /// Disposes of a GalleryToolItem.
        /// </summary>
        protected override void OnDispose()
		{
			if (this.settings != null)
			{
				this.settings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.settings.Dispose();
				this.settings = null;
			}

			if (this.notificationBadgeSettings != null)
			{
				this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.notificationBadgeSettings.Dispose();
				this.notificationBadgeSettings = null;
			}

			if (this.notificationBadgeSettingsResolved != null)
			{
				this.notificationBadgeSettingsResolved.Dispose();
				this.notificationBadgeSettingsResolved = null;
			}

			base.OnDispose();
		}		

		/// <summary>
		/// Returns a string that represents the current GalleryToolItem object.
		/// </summary>
		public override string ToString()
		{
			// Formats as "Title - [Key]", "[Key]" or "Title ". With neither a title nor a key, the
			// result is a single space.
			StringBuilder sb = new StringBuilder();
			bool hasTitle = false;

			string title = this.title;
			if (title != null && title.Length > 0)
			{
				sb.Append(title);
				hasTitle = true;
			}

			string key = this.Key;
			if (key != null && key.Length > 0)
			{
				if (hasTitle)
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

		/// <summary>
		/// Called when a sub-object (e.g. a subsidiary object) associated with this object has its property changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Changes from the two child settings objects are reported under the property they
			// belong to. Changes from any other source are dropped.
			if (this.settings == propChange.Source)
				this.NotifyPropChange(PropertyIds.Settings, propChange);
            else if (this.notificationBadgeSettings != null && this.notificationBadgeSettings == propChange.Source)
                this.NotifyPropChange(PropertyIds.NotificationBadgeSettings, propChange);  
        }
		#endregion Base class overrides

        #region Public methods

        #region BringIntoView

        /// <summary>
        /// Scrolls the gallery so that this item is visible.
        /// </summary>
        /// <param name="galleryInstance">The <see cref="PopupGalleryTool"/> whose item area should be scrolled.</param>
        /// <param name="owningGroup">If <paramref name="galleryInstance"/> has <see cref="PopupGalleryTool.Groups"/>, then this specifies the <see cref="GalleryToolItemGroup"/> that contains this item within the dropdown.</param>
        /// <param name="itemLocation">Specifies whether the item is displayed in the preview pane or the dropdown.</param>
        /// <exception cref="InvalidOperationException"><paramref name="itemLocation"/> specifies <see cref="GalleryArea.DropDown"/> and <paramref name="galleryInstance"/> is not open or specifies <see cref="GalleryArea.Preview"/> and the preview pane of <paramref name="galleryInstance"/> is not visible.</exception>
        /// <exception cref="ArgumentException"><paramref name="itemLocation"/> specifies <see cref="GalleryArea.DropDown"/> and <paramref name="galleryInstance"/> contains groups but <paramref name="owningGroup"/> is null, or <paramref name="itemLocation"/> does not specify a defined <see cref="GalleryArea"/> value.</exception>
        public void BringIntoView(PopupGalleryTool galleryInstance, GalleryToolItemGroup owningGroup, GalleryArea itemLocation)
		{
			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					this.BringIntoViewInDropDown(galleryInstance, owningGroup);
					break;
				case GalleryArea.Preview:
					this.BringIntoViewInPreview(galleryInstance);
					break;
				default:
					throw new ArgumentException(SR.GetString("InvalidGalleryArea"), "itemLocation");
			}
		}
		#endregion BringIntoView

        #region GetUIElement

        /// <summary>
        /// Returns the <see cref="PopupGalleryItemUIElement"/> in the dropdown or preview pane that represents this item.
        /// </summary>
        /// <param name="galleryInstance">The <see cref="PopupGalleryTool"/> that displays this item.</param>
        /// <param name="owningGroup">If <paramref name="galleryInstance"/> has <see cref="PopupGalleryTool.Groups"/>, then this specifies the <see cref="GalleryToolItemGroup"/> that contains this item.</param>
        /// <param name="itemLocation">Specifies whether to return the UIElement in the preview pane or the dropdown.</param>
		/// <returns>The UIElement that represents this item.</returns>
        /// <exception cref="ArgumentException"><paramref name="itemLocation"/> does not specify a defined <see cref="GalleryArea"/> value.</exception>
        /// <remarks>
        /// <para><seealso cref="UIElement"/></para>
        /// </remarks>
        public UIElement GetUIElement(PopupGalleryTool galleryInstance, GalleryToolItemGroup owningGroup, GalleryArea itemLocation)
		{
			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					return this.GetUIElementInDropDown(galleryInstance, owningGroup);

				case GalleryArea.Preview:
					return this.GetUIElementInPreview(galleryInstance);

				default:
					throw new ArgumentException(SR.GetString("InvalidGalleryArea"), "itemLocation");
			}
		}
		#endregion GetUIElement

		#endregion Public methods

		#region Public properties

		#region AccessibleDescription
		/// <summary>
		/// Gets/sets the value that is reported to accessibility applications as the accessible description.
		/// </summary>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem.AccessibleName"/></para>
        /// </remarks>
        [LocalizedCategory("LC_Accessibility")]
		[LocalizedDescription("LD_GalleryToolItem_P_AccessibleDescription")]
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
		/// Called during serialization to determine whether to serialize the <b>AccessibleDescription</b> property.
		/// </summary>
		/// <seealso cref="AccessibleDescription"/>
		protected bool ShouldSerializeAccessibleDescription()
		{
			return this.AccessibleDescription != null;
		}
		/// <summary>
		/// Resets the <see cref="AccessibleDescription"/> property to its default value.
		/// </summary>
		/// <seealso cref="AccessibleDescription"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = null;
		}
		#endregion	// AccessibleDescription

		#region AccessibleName
		/// <summary>
		/// Gets/sets the value that is reported to accessibility applications as the accessible name.
		/// </summary>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem.AccessibleDescription"/></para>
        /// </remarks>
        [LocalizedCategory("LC_Accessibility")]
		[LocalizedDescription("LD_GalleryToolItem_P_AccessibleName")]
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
		/// Called during serialization to determine whether to serialize the <b>AccessibleName</b> property.
		/// </summary>
		/// <seealso cref="AccessibleName"/>
		protected bool ShouldSerializeAccessibleName()
		{
			return this.AccessibleName != null;
		}
		/// <summary>
		/// Resets the <see cref="AccessibleName"/> property to its default value.
		/// </summary>
		/// <seealso cref="AccessibleName"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleName()
		{
			this.AccessibleName = null;
		}
		#endregion	// AccessibleName

		#region ColumnSpan
		///<summary>
		/// Gets or sets the number of columns that this item will occupy in the grid.
		/// <para class="body">Affects the size together with the image size, font sizes, <see cref="GalleryToolItemGroup.Settings"/>, <see cref="GalleryTool.Settings"/> of the parent <see cref="PopupGalleryTool"/>.</para>
		/// </summary>
        /// <exception cref="ArgumentOutOfRangeException">If the value is less than 1</exception>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem.Settings"/></para>
        /// <para class="body">The ColumnSpan property is a grid position setting, so it applies only when 
        /// <see cref="PopupGalleryTool.ShowItemText"/> is set to <b>False</b>. </para>
        /// </remarks>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_GalleryToolItem_P_ColumnSpan")]
        public int ColumnSpan
        {
            get
            {
                return this.columnSpan;
            }
            set
            {
                if (this.columnSpan != value)
                {
                    // An unchanged value, including an invalid one, passes silently, because the
                    // range check runs only when the value differs.
                    if (value < 1)
                        throw new ArgumentOutOfRangeException("value", value, SR.GetString("ColumnSpanMustBePositive"));

                    this.columnSpan = value;
                    this.NotifyPropChange(PropertyIds.ColumnSpan);
                }
            }
        }

        /// <summary>
        /// Called during serialization to determine whether to serialize the <b>ColumnSpan</b> property.
        /// </summary>
        /// <seealso cref="ColumnSpan"/>
        protected bool ShouldSerializeColumnSpan()
        {
            return !(this.ColumnSpan == GalleryToolItem.defaultColumnSpan);
        }

        /// <summary>
        /// Resets the <see cref="ColumnSpan"/> property to its default value.
        /// </summary>
        /// <seealso cref="ColumnSpan"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnSpan()
        {
            this.ColumnSpan = GalleryToolItem.defaultColumnSpan;
        }
        #endregion	// ColumnSpan

        #region Description

        /// <summary>
        /// Gets/sets the text of the object's description.
        /// </summary>
        /// <remarks>
        /// <para class="body">Description will be shown below Title in the preview.</para>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_GalleryToolItem_P_Description")]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [Localizable(true)]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                if (this.description != value)
                {
                    // The text is parsed before the field is assigned, so a parse that throws
                    // leaves the old description intact.
                    this.formattedDescription = ToolbarsManagerUtilities.ParseFormattedText(value, true);
                    this.description = value;
                    this.NotifyPropChange(PropertyIds.Description);
                }
            }
        }
        /// <summary>
        /// Indicates whether the <see cref="Description"/> property should be 
        /// persisted.
        /// </summary>
        protected bool ShouldSerializeDescription()
        {
            return this.Description != GalleryToolItem.defaultDescription;
        }

        /// <summary>
        /// Resets the <see cref="Description"/> property to its default value.
        /// </summary>
        /// <seealso cref="Description"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDescription()
        {
            this.Description = GalleryToolItem.defaultDescription;
        }
        #endregion Description

        #region Index
        // Instead of calling IndexOf on the collection, cache the index because it is used a lot.
        //
        internal int Index
        {
            // Returns the position in the parent collection, or -1 when the item has none. The
            // cached value is checked against the collection before use, and IndexOf runs only
            // when it is stale.
            get
            {
                GalleryToolItemCollection parentCollection = this.ParentCollection;

                if (null == parentCollection)
                {
                    this.cachedIndex = -1;
                    return this.cachedIndex;
                }

                // The cache is stale when it is out of range or points at another item, for
                // example after inserts or removals shifted this item.
                if (this.cachedIndex < 0
                    || this.cachedIndex >= parentCollection.Count
                    || !object.ReferenceEquals(this, parentCollection[this.cachedIndex]))
                {
                    this.cachedIndex = parentCollection.IndexOf(this);
                }

                return this.cachedIndex;
            }
        }
        #endregion Index

        #region IsSelected

		/// <summary>
		/// Gets a value indicating the whether this item has been selected. Read-only.
		/// </summary>
		/// <remarks>
		/// <para class="body">For <see cref="PopupGalleryTool"/>s, an item can only be selected when <see cref="GalleryToolItemGroup.SelectionMode"/> is not set to <b>Default</b>.</para>
		/// <br/><seealso cref="GalleryToolItemGroup.SelectionMode"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsSelected
		{
			get { return this.isSelected; }
		}

        #endregion IsSelected

        #region ParentCollection

		/// <summary>
		/// Returns the object that contains this object or null if the object is not contained in a collection.
		/// </summary>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem"/></para>
        /// </remarks>
        [Browsable (false)]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public GalleryToolItemCollection ParentCollection
		{
			get { return this.PrimaryCollection as GalleryToolItemCollection; }
		}
		#endregion ParentCollection

		#region Settings

		/// <summary>
		/// Gets a reference to the <see cref="GalleryToolItemSettings"/> instance that controls the appearance and behaviors of a specific GalleryToolItem. 
		/// <para class="body">Affects the appearance together with <see cref="GalleryToolItemGroup.Settings"/>, <see cref="GalleryTool.Settings"/> and <see cref="PopupGalleryTool.ItemAreaAppearance"/> 
		/// of the parent <see cref="PopupGalleryTool"/>.</para>
		/// <para class="body">GalleryToolItem has 6 states</para>
		/// <para class="body"><list type="number">
		/// <item>Normal: when there is no mouse interaction with the control at all</item>
		/// <item>HotTrack: when mouse has passed over but is not pressed </item>
		/// <item>HotTrack-Selected: when <see cref="IsSelected"/> is set to <b>true</b> and mouse has passed over but is not pressed</item>
		/// <item>Pressed: when mouse is pressed over the </item>
		/// <item>Selected</item>
		/// <item>PreviewHighlighted: when the item is active in the <see cref="PopupGalleryTool.PreviewInfo"/> area.</item>
		/// </list></para>
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_GalleryToolItem_P_Settings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GalleryToolItemSettings Settings
		{
			// Created on first read and hooked for change notifications. Reading it therefore
			// allocates, which is why internal checks test the field.
			get
			{
				if (this.settings == null)
				{
					this.settings = new GalleryToolItemSettings(this);

					this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.settings;
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the <see cref="Settings"/> property.
		/// </summary>
		/// <seealso cref="Settings"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSettings()
		{
			return this.settings != null && this.settings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Settings"/> property to its default values.
		/// </summary>
		public void ResetSettings()
		{
			// Settings that were never created are already at their defaults.
			if (this.settings != null)
				this.settings.Reset();
		}
		#endregion Settings

		#region Title

		/// <summary>
		/// Gets/sets the text of the object's full name.
		/// </summary>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem.Description"/></para>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_GalleryToolItem_P_Title")]
		[Localizable(true)]
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				if (this.title != value)
				{
					this.title = value;
					this.NotifyPropChange(PropertyIds.Title);
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="Title"/> property should be 
		/// persisted.
		/// </summary>
		protected bool ShouldSerializeTitle()
		{
			return this.Title != null;
		}

		/// <summary>
		/// Resets the <see cref="Title"/> property to its default value.
		/// </summary>
		/// <seealso cref="Title"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTitle()
		{
			this.Title = null;
		}
		#endregion	// Title

		#region ToolTipText

		/// <summary>
		/// Gets/sets text that is displayed below the tools's caption/image when the UltraToolbar is in large mode. Not used with Office2007 style UltraToolbars.
		/// </summary>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem.Description"/></para>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_GalleryToolItem_P_ToolTipText")]
		[Localizable(true)]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if (this.toolTipText != value)
				{
					this.toolTipText = value;
					this.NotifyPropChange(PropertyIds.ToolTipText);
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="ToolTipText"/> property should be 
		/// persisted.
		/// </summary>
		protected bool ShouldSerializeToolTipText()
		{
			return this.ToolTipText != GalleryToolItem.defaultToolTipText;
		}

		/// <summary>
		/// Resets the <see cref="ToolTipText"/> property to its default value.
		/// </summary>
		/// <seealso cref="ToolTipText"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipText()
		{
			this.ToolTipText = GalleryToolItem.defaultToolTipText;
		}
		#endregion	// ToolTipText	

		#region ToolTipTextFormatted

		/// <summary>
		///  Gets/sets text that is displayed below the tools's caption/image when the UltraToolbar is in large mode. Not used with Office2007 style UltraToolbars.
		/// </summary>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem.Description"/></para>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_GalleryToolItem_P_ToolTipTextFormatted")]
		[Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[Localizable(true)]
		public string ToolTipTextFormatted
		{
			get
			{
				return this.toolTipTextFormatted;
			}
			set
			{
				if (this.toolTipTextFormatted != value)
				{
					this.toolTipTextFormatted = value;
					this.NotifyPropChange(PropertyIds.ToolTipTextFormatted);
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="ToolTipTextFormatted"/> property should be 
		/// persisted.
		/// </summary>
		protected bool ShouldSerializeToolTipTextFormatted()
		{
			return this.ToolTipTextFormatted != GalleryToolItem.defaultToolTipTextFormatted;
		}

		/// <summary>
		/// Resets the <see cref="ToolTipTextFormatted"/> property to its default value.
		/// </summary>
		/// <seealso cref="ToolTipTextFormatted"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipTextFormatted()
		{
			this.ToolTipTextFormatted = GalleryToolItem.defaultToolTipTextFormatted;
		}
		#endregion	// ToolTipTextFormatted	 
	
		#region ToolTipTitle

		/// <summary>
		/// Gets/sets the text that is showin in bold font under the tools's caption/image when the UltraToolbar is in large mode. Not used with Office2007 style UltraToolbars.
		/// </summary>
        /// <remarks>
        /// <para><seealso cref="GalleryToolItem.Description"/></para>
        /// </remarks>
        [LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_GalleryToolItem_P_ToolTipTitle")]
		[Localizable(true)]
		public string ToolTipTitle
		{
			get
			{
				return this.toolTipTitle;
			}
			set
			{
				if (this.toolTipTitle != value)
				{
					this.toolTipTitle = value;
					this.NotifyPropChange(PropertyIds.ToolTipTitle);
				}
			}
		}
		/// <summary>
		/// Indicates whether the <see cref="ToolTipTitle"/> property should be 
		/// persisted.
		/// </summary>
		protected bool ShouldSerializeToolTipTitle()
		{
			return this.ToolTipTitle != GalleryToolItem.defaultToolTipTitle;
		}

		/// <summary>
		/// Resets the <see cref="ToolTipTitle"/> property to its default value.
		/// </summary>
		/// <seealso cref="ToolTipTitle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipTitle()
		{
			this.ToolTipTitle = GalleryToolItem.defaultToolTipTitle;
		}
		#endregion	// ToolTipTitle	

		#region NotificationBadgeSettings

		/// <summary>
		/// Returns or sets an object which determines the settings for notification badges appearing on an individual <see cref="GalleryToolItem"/> of that UltraToolbarsManager.
		/// </summary>
		[LocalizedDescription("LD_GalleryToolItem_P_NotificationBadgeSettings")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolNotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				// Created on first read with a change handler attached, like Settings.
				if (this.notificationBadgeSettings == null)
				{
					this.notificationBadgeSettings = new ToolNotificationBadgeSettings();
					this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.notificationBadgeSettings;
			}
			set
			{
				// When the object is replaced, the handler moves from the old object to the new
				// one. A null value lets the getter recreate the object later.
				if (this.notificationBadgeSettings != value)
				{
					if (notificationBadgeSettings != null)
						this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.notificationBadgeSettings = value;

					if (notificationBadgeSettings != null)
						this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine whether to serialize the <b>NotificationBadgeSettings</b> property.
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			return this.notificationBadgeSettings != null && this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NotificationBadgeSettings"/> property to its default value.
		/// </summary>
		public void ResetNotificationBadgeSettings()
		{
			this.NotificationBadgeSettings = null;
		}
		#endregion NotificationBadgeSettings

		#region NotificationBadgeText

		/// <summary>
		/// Gets/sets text that is displayed on the badge.
		/// </summary>
		/// <remarks>
		/// <para class="body">When set, badge is shown on <see cref="GalleryToolItem"/>.</para>
		/// <para class="body">When cleared (<see cref="String.Empty"/>), badge is not shown on <see cref="GalleryToolItem"/>.</para>
		/// </remarks>
		[Localizable(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_GalleryToolItem_P_NotificationBadgeText")]
		public string NotificationBadgeText
		{
			get { return this.notificationBadgeText; }
			set
			{
				if (this.NotificationBadgeText != value)
				{
					this.notificationBadgeText = value;
					this.NotifyPropChange(PropertyIds.NotificationBadgeText);
				}
			}
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeNotificationBadgeText()
		{
			// A null or empty badge text is not written out, and no badge is shown for it.
			return false == ToolbarsManagerUtilities.IsNullOrEmpty(this.NotificationBadgeText);
		}

		/// <summary>
		/// Resets the NotificationBadgeText property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNotificationBadgeText()
		{
			this.NotificationBadgeText = null;
		}
		#endregion	// NotificationBadgeText

		#endregion Public properties

		#region Internal properties

        #region AccessibleNameResolved
        /// <summary>
        /// Falls back to Title when no accessible name is set. An empty AccessibleName counts as
        /// unset.
        /// </summary>
        internal string AccessibleNameResolved
        {
            get
            {
                string accessibleName = this.AccessibleName;
                if (accessibleName != null && accessibleName.Length > 0)
                    return accessibleName;

                return this.Title;
            }
        }
        #endregion AccessibleNameResolved

        #region AccessibleObjects
        internal GalleryToolItemAccessibleObjectDictionary AccessibleObjects
		{
			get
			{
				if (this.accessibleObjects == null)
					this.accessibleObjects = new GalleryToolItemAccessibleObjectDictionary(this);

				return this.accessibleObjects;
			}
		}
		#endregion AccessibleObjects

		#region DropDownUIRole

		internal Infragistics.Win.AppStyling.UIRole DropDownUIRole
		{
			get
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManager;

				if (null != tbMgr)
					return StyleUtils.GetRole(tbMgr, StyleUtils.Role.PopupGalleryItem);

				return null;
			}
		}
		#endregion DropDownUIRole

		#region FormattedDescription

		internal FormattedLinkLabel.ParsedFormattedTextValue FormattedDescription { get { return this.formattedDescription; } }
		#endregion FormattedDescription

		#region GalleryTool
		internal PopupGalleryTool GalleryTool
		{
			// Throws when the item belongs to no collection. Everything that uses the manager or
			// the gallery needs the item to be owned.
			get { return this.ParentCollection.GalleryTool; }
		}
		#endregion GalleryTool

		#region PreviewUIRole

		internal Infragistics.Win.AppStyling.UIRole PreviewUIRole
		{
			get
			{
				UltraToolbarsManager tbMgr = this.ToolbarsManager;
				
				return null != tbMgr ? StyleUtils.GetRole(tbMgr, StyleUtils.Role.PopupGalleryItemPreview) : null;
			}
		}
		#endregion PreviewUIRole

		#endregion Internal properties

		#region Private properties

		#region ToolbarsManager

		private UltraToolbarsManager ToolbarsManager
		{
			get { return this.GalleryTool.ToolbarsManager; }
		}

		#endregion ToolbarsManager

		#endregion Private properties

		#region INotificationBadgeProvider Members

		Rectangle INotificationBadgeProvider.GetNotificationBadgeBounds()
		{
			// Returns an empty rectangle, so the badge position is not taken from this item.
			return Rectangle.Empty;
		}

		INotificationBadgeSettingsOwner INotificationBadgeProvider.NotificationBadgeOwner
		{
			get { return this; }
		}

		Infragistics.Win.Notifications.NotificationBadgeSettingsResolved INotificationBadgeProvider.NotificationBadgeSettingsResolved
		{
			get
			{
				if (this.notificationBadgeSettingsResolved == null)
					this.notificationBadgeSettingsResolved = new ToolNotificationBadgeSettingsResolved(this);

				return this.notificationBadgeSettingsResolved;
			}
		}

		Infragistics.Win.AppStyling.ComponentRole INotificationBadgeProvider.ComponentRole
		{
			get { return StyleUtils.GetComponentRole(this.ToolbarsManager); }
		}

		#endregion INotificationBadgeProvider Members

		#region INotificationBadgeSettingsOwner Members

		bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			// True only when the badge settings exist and hold non-default values. This avoids
			// creating them just to ask.
			get { return this.ShouldSerializeNotificationBadgeSettings(); }
		}

		Infragistics.Win.Notifications.NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get { return this.notificationBadgeSettings; }
		}

		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			get { return this.GalleryTool; }
		}

		#endregion INotificationBadgeSettingsOwner Members

		#region Protected methods

		#region OnDeserialization

		/// <summary>
		/// Invoked when a callback is raised to indicate that an entire object graph has been deserialized.
		/// </summary>
		/// <param name="sender">The <see cref="ISerializable"/> object that initiated the callback.</param>
		/// <remarks>
		/// <para class="body">This method gets called on every object in the tree when all of the objects have been deserialized. It is the time when this items's tree can be walked and objects can adjust their position as necessaary and/or reregister events that were not persisted.</para>
		/// </remarks>
		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion OnDeserialization

		#endregion Protected methods

		#region Private Methods

		#region BringIntoViewInPreview

		/// <summary>
		/// Throws when the preview is hidden. Otherwise the gallery is brought into view first,
		/// then the preview scrolls to the item.
		/// </summary>
		private void BringIntoViewInPreview( PopupGalleryTool galleryInstance )
		{
			if ( false == galleryInstance.IsPreviewVisible )
				throw new InvalidOperationException( SR.GetString( "CantBringIntoViewIfPreviewHidden" ) );

			galleryInstance.BringIntoView( );

			galleryInstance.PreviewInfo.BringIntoView( this );
		}
		#endregion BringIntoViewInPreview

		#region BringIntoViewInDropDown

		/// <summary>
		/// Opens the item area and scrolls so the item's virtual row is visible. It silently does
		/// nothing when the drop-down elements have not been created yet.
		/// </summary>
		private void BringIntoViewInDropDown( PopupGalleryTool galleryInstance, GalleryToolItemGroup owningGroup )
		{
			if ( false == galleryInstance.IsOpen )
				throw new InvalidOperationException( SR.GetString( "CantBringIntoViewIfDropDownClosed" ) );

			if ( null == owningGroup )
			{
				// An item in a gallery with groups cannot be placed without its group. With no
				// groups, the default group holds every item.
				if ( galleryInstance.Groups.Count > 0 )
					throw new ArgumentException( SR.GetString( "OwningGroupNeededWhenGalleryHasGroups" ), "owningGroup" );

				owningGroup = galleryInstance.DefaultGroup;
			}

			UIElement uiElement = galleryInstance.DropDownItemAreaUIElement;
			if ( null == uiElement )
				return;

			PopupGalleryGroupAreaUIElement galleryGroupAreaUIElement = (PopupGalleryGroupAreaUIElement)uiElement.GetDescendant( typeof( PopupGalleryGroupAreaUIElement ) );
			if ( null == galleryGroupAreaUIElement )
				return;

			// The item area menu item is activated before scrolling, so the scroll applies to the
			// area that is showing.
			galleryInstance.MenuAgent.ActivateMenuItem( galleryInstance.ItemAreaMenuItem );

			galleryGroupAreaUIElement.ScrollIntoView( owningGroup, owningGroup.GetVirtualLocation( this ).Y );
		}
		#endregion BringIntoViewInDropDown

		#region GetNextItem

		private AccessibleObject GetNextItem( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation )
		{
			return this.GetRelativeItem( galleryInstance, group, itemLocation, true );
		}		
		#endregion GetNextItem

		#region GetPreviousItem

		private AccessibleObject GetPreviousItem( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation )
		{
			return this.GetRelativeItem( galleryInstance, group, itemLocation, false );
		}		
		#endregion GetPreviousItem

		#region GetRelativeItem

		private AccessibleObject GetRelativeItem( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation, bool forward )
		{
			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					return this.GetRelativeItemInDropDown( galleryInstance, group, forward );

				case GalleryArea.Preview:
					return this.GetRelativeItemInPreview( galleryInstance, forward );

				default:
					return null;
			}
		}

		#region GetRelativeItemInDropDown

		/// <summary>
		/// Moves linearly through items across visible groups. At a group boundary it skips empty
		/// groups and lands on the first item going forward, or the last item going back. It
		/// returns null when the gallery is closed or at either end.
		/// </summary>
		private AccessibleObject GetRelativeItemInDropDown( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, bool forward )
		{
			if ( false == galleryInstance.IsOpen )
				return null;

			int delta = forward ? 1 : -1;

			// Check for moving before the first item in the group or after the last item in it
			int nextItemIndex = group.Items.IndexOf( this ) + delta;
			GalleryToolItem nextItem;
			if ( 0 <= nextItemIndex && nextItemIndex < group.Items.Count )
				nextItem = group.Items[nextItemIndex];			
			else
			{
				// See if we're on an empty group...be nice and won't try to find the next group until we cycle through the entire thing
				List<GalleryToolItemGroup> allVisibleGroups = galleryInstance.GetAllVisibleGroups( );

				int nextGroupIndex = allVisibleGroups.IndexOf( group ) + delta;
				// Empty groups are skipped, so the indexing of group.Items below never runs on an
				// empty list.
				while ( nextGroupIndex >= 0 && nextGroupIndex < allVisibleGroups.Count && allVisibleGroups[nextGroupIndex].Items.Count == 0 )
					nextGroupIndex += delta;

				if ( nextGroupIndex < 0 || allVisibleGroups.Count <= nextGroupIndex )
					return null;

				group = allVisibleGroups[nextGroupIndex];
				nextItem = group.Items[forward ? 0 : group.Items.Count - 1];
			}

			return nextItem.AccessibleObjects.GetAccessibleObject( galleryInstance, group, GalleryArea.DropDown );
		}		
		#endregion GetRelativeItemInDropDown

		#region GetRelativeItemInPreview

		/// <summary>
		/// In the preview, movement stays within the preview item list and does not wrap. Preview
		/// objects are keyed without a group.
		/// </summary>
		private AccessibleObject GetRelativeItemInPreview( PopupGalleryTool galleryInstance, bool forward )
		{
			if ( false == galleryInstance.IsOpen )
				return null;

			int delta = forward ? 1 : -1;

			// Check for moving before the first item in the preview or after the last item in it
			int nextItemIndex = galleryInstance.PreviewInfo.Items.IndexOf( this ) + delta;
			if ( nextItemIndex < 0 || galleryInstance.PreviewInfo.Items.Count <= nextItemIndex )
				return null;

			GalleryToolItem nextItem = galleryInstance.PreviewInfo.Items[nextItemIndex];

			// Don't specify a group if this this is in the preview
			return nextItem.AccessibleObjects.GetAccessibleObject( galleryInstance, null, GalleryArea.Preview );
		}		
		#endregion GetRelativeItemInPreview

		#endregion GetRelativeItem

		#region GetUIElementInPreview

		private UIElement GetUIElementInPreview( PopupGalleryTool galleryInstance )
		{
			UIElement uiElement = galleryInstance.PreviewUIElement;
			if ( null == uiElement )
				return null;

			return uiElement.GetDescendant( typeof( GalleryPreviewItemUIElement ), this );
		}		
		#endregion GetUIElementInPreview

		#region GetUIElementInDropDown

		/// <summary>
		/// With a group, the search is limited to that group's element. Without one, the first
		/// element for this item anywhere in the item area is returned.
		/// </summary>
		private UIElement GetUIElementInDropDown( PopupGalleryTool galleryInstance, GalleryToolItemGroup owningGroup )
		{
			UIElement uiElement = galleryInstance.DropDownItemAreaUIElement;
			if ( null == uiElement )
				return null;

			if ( null != owningGroup )
			{
				uiElement = uiElement.GetDescendant( typeof( PopupGalleryGroupUIElement ), owningGroup );
				if ( null == uiElement )
					return null;
			}

			return uiElement.GetDescendant( typeof( PopupGalleryItemUIElement ), this );
		}		
		#endregion GetUIElementInDropDown

		#region CalculateCellSizeRequired

		/// <summary>
		/// Returns the size that one grid column must give this item. An item spanning several
		/// columns shares its total size among them, so the grid can size its columns uniformly.
		/// </summary>
		internal Size CalculateCellSizeRequired( GalleryToolItemGroup owningGroup, bool showText )
		{
			Size size = this.CalculateItemSizeRequired( owningGroup, showText );

			// A span of one needs no splitting, so the full item size is the cell size.
			if ( this.columnSpan == 1 )
				return size;

			// Need to subtract the padding between items first.
			//
			int width = size.Width;

			// Take out the right border from all but the last item.
			width -= (GalleryTool.ItemPadding.Width * (this.columnSpan - 1));

			// Take the remainder and divide it by the number of columns this item spans plus one 
			// for rounding up. This way, if there is any rounding necessary, it will be greater.
			width = ((width - 1) / this.columnSpan) + 1;

			return new Size( width, size.Height );
		}

		#endregion CalculateCellSizeRequired

		#region GetStateFlags

		/// <summary>
		/// Computes the visual state flags. Pressed requires active, so an item can never report
		/// pressed while it is not also active.
		/// </summary>
		internal void GetStateFlags( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation, bool mouseDownAndHasntLeft, out bool active, out bool pressed, out bool selected )
		{
			active = this.IsActive( galleryInstance, group, itemLocation );

			// Items are not shown as active while customizing or when the gallery does not hot track them.
			UltraToolbarsManager tbMgr = galleryInstance.ToolbarsManager;
			// While customizing, with no manager, or when the gallery cannot hot-track, nothing is
			// shown active, even if the item holds the active flag.
			if ( null == tbMgr || tbMgr.Customizing || false == galleryInstance.CanHotTrackItems )
				active = false;

			// An inline preview inside a ribbon group that cannot hot-track suppresses the active
			// look too.
			if ( active && itemLocation == GalleryArea.Preview && galleryInstance.OwnerIsRibbonGroup && false == galleryInstance.OwningRibbonGroup.CanHotTrack )
				active = false;

			pressed = active && mouseDownAndHasntLeft;
			selected = this.IsSelected;
		}
		#endregion GetStateFlags

		#region CalculateImageAreaSizeRequired

		/// <summary>
		/// The image area size comes from the settings chain first. The actual image size is used
		/// only when that resolves to empty.
		/// </summary>
		private Size CalculateImageAreaSizeRequired( GalleryToolItemGroup owningGroup, ref AppearanceData appearance )
		{
			Size imageSize = GalleryToolItemSettings.ResolveImageAreaSize( this.GalleryTool, owningGroup, this );

			if ( null != appearance.Image )
			{
				// The image list is chosen to match UseLargeImagesInItems, so the measured image
				// matches the one that will be drawn.
				if ( imageSize.IsEmpty )
				{
					Image image = null;
					if ( this.GalleryTool.UseLargeImagesInItems )
						image = appearance.GetImage( this.GalleryTool.ToolbarsManager.ImageListLargeResolved );
					else
						image = appearance.GetImage( this.GalleryTool.ToolbarsManager.ImageListSmallResolved );

					if ( image != null )
					{
						imageSize = image.Size;
						// Adds room for the image-area border on each side. For example, a 16x16
						// image becomes 20x20.
						imageSize.Width += GalleryToolItem.IMAGEAREA_BORDERWIDTH * 2;
						imageSize.Height += GalleryToolItem.IMAGEAREA_BORDERWIDTH * 2;
					}
				}
				// When an explicit image area size is set, it is returned as-is, without the extra
				// border.
				return imageSize;
			}

			return imageSize;
		}
		#endregion CalculateImageAreaSizeRequired

		#region CalculateItemSizeRequired

		/// <summary>
		/// Computes the full item size: image area plus text area, combined according to text
		/// placement, then scaled for touch, then bordered.
		/// </summary>
		private Size CalculateItemSizeRequired( GalleryToolItemGroup owningGroup, bool showText )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = 
				AppearancePropFlags.Image |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlign |
				AppearancePropFlags.TextHAlign |
				AppearancePropFlags.FontBold |
				AppearancePropFlags.FontItalic |
				AppearancePropFlags.FontName |
				AppearancePropFlags.FontSize |
				AppearancePropFlags.FontUnderline;

			// With no owning group the item is measured in its preview role, and with a group in
			// its drop-down role. It is measured in the plain state: not selected, pressed or
			// active.
			this.ResolveAppearance( ref appearance, ref requestedProps, null == owningGroup ? this.PreviewUIRole : this.DropDownUIRole, owningGroup, false, false, false );

			Size imageSize = this.CalculateImageAreaSizeRequired( owningGroup, ref appearance );

			Size textSize;
			if ( showText )
				textSize = this.CalculateTextSizeRequired( ref appearance );
			else
				textSize = Size.Empty;

			// To determine the size that the item should occupy, take the image area and the text area
			// into account. How they affect each other depends on the text placement.
			TextPlacement textPlacement = GalleryToolItemSettings.ResolveTextPlacement( this.GalleryTool, owningGroup, this );
			Size size = new Size(0, 0);
			// Text above or below the image stacks vertically. Text left or right, or any other
			// value, sits beside the image.
			switch ( textPlacement )
			{
				case TextPlacement.Above:
				case TextPlacement.Below:
					// Width is the max of the widths that they will require
					size.Width = Math.Max( imageSize.Width, textSize.Width );

					// Height is the combination of the height the image will require plus the text height.
					size.Height = imageSize.Height + textSize.Height;

					break;

				case TextPlacement.Left:
				case TextPlacement.Right:
				default:

					// Width is the combination of the widths that the image and text will require.
					size.Width = imageSize.Width + textSize.Width;

					// Height is the max of the heights that the image and text will require.
					size.Height = Math.Max( imageSize.Height, textSize.Height );

					break;
			}

			// Both sides are clamped to at least 1, so an item with no image and no text still
			// gets a non-empty size.
			if ( size.Width < 1 )
				size.Width = 1;

			if ( size.Height < 1 )
				size.Height = 1;

			// Scale the size by the touch size.
            UltraToolbarsManager tbMgr = this.ToolbarsManager;
            if (tbMgr != null)
                size = tbMgr.AdjustSizeForTouchMode(size, this.GalleryTool.UseLargeImagesInItems);

            // Add the border width
            size.Width += GalleryToolItem.ITEM_BORDERWIDTH * 2;
            size.Height += GalleryToolItem.ITEM_BORDERWIDTH * 2;

			return size;
		}		
		#endregion CalculateItemSizeRequired

		#region CalculateTextSizeRequired

		/// <summary>
		/// Measures the text block: the title line plus the formatted description. It dereferences
		/// ToolbarsManager, so the item must belong to a gallery that has a manager.
		/// </summary>
		private Size CalculateTextSizeRequired( ref AppearanceData appearance )
		{
			UltraToolbarsManager manager = this.ToolbarsManager;

            Size titleSize = manager.MeasureString(ref appearance, null, this.title);

			// What if the appearance font size is very big and larger than the text font? 
			// We need to take care to measure the text size first and then the text should be measured
			// separately using the size determined by the description size alone.
			int titleHeight = manager.MeasureString( ref appearance, null, "Wj" ).Height;
			titleSize.Height = Math.Max( titleSize.Height, titleHeight );

			// An empty or null title takes no space at all. The measurement above is discarded so
			// the line-height minimum does not add height here.
			if ( null == this.title || this.title.Length == 0 )
				titleSize = Size.Empty;

			// Add to that the description size.
			if ( null != this.formattedDescription )
			{
				// A control is needed to measure formatted text. It prefers the top dock area and
				// falls back to the container when there is no top dock area.
				Control control = manager.GetValidDockArea( DockedPosition.Top );
				if ( null == control )
					control = manager.DockWithinContainer;

				// The clone is measured in bold, so changing the bold flag here leaves the
				// caller's appearance untouched.
				AppearanceData appData = appearance.Clone();
				appData.FontData.Bold = DefaultableBoolean.True;

                Size descriptionSize = this.formattedDescription.CalcSize(control, ref appData, (int)TextFormatFlags.NoPrefix, DefaultableBoolean.False);
				titleSize.Width = Math.Max( titleSize.Width, descriptionSize.Width );
				titleSize.Height += descriptionSize.Height;
			}

			return titleSize;
		}
		#endregion CalculateTextSizeRequired

		#region IsActive

		/// <summary>
		/// Active status is per location. In the drop-down, the item is active only in the group
		/// the gallery reports as holding the active item.
		/// </summary>
		internal bool IsActive( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation )
		{
			if ( false == this.isActive )
				return false;

			switch ( itemLocation )
			{
				case GalleryArea.DropDown:
					// When the preview is shown with both a dropdown and a preview, both the passed in
					// parameters can be null in which case, they won't have the same reference.
					// Take this into account by first checking for null values. If they are both null,
					// return true. Otherwise use ReferenceEquals instead of == to check for equality.
					if ( null == galleryInstance.GroupWithActiveItem && null == group )
						return true;
					return object.ReferenceEquals( galleryInstance.GroupWithActiveItem, group );

				case GalleryArea.Preview:
					return true;

				default:
					// Unreachable for defined areas, because isActive is already known to be true
					// here.
					return this.isActive;
			}
		}
		#endregion IsActive

		#region MergeItemSettingsAppearance

		private static void MergeItemSettingsAppearance( GalleryToolItemSettings itemSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasAppearance )
			{
				itemSettings.Appearance.MergeData( ref appearance, ref requestedProps );
			}
		}
		#endregion MergeItemSettingsAppearance

		#region MergeItemSettingsHotTrackAppearance

		private static void MergeItemSettingsHotTrackAppearance( GalleryToolItemSettings itemSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasHotTrackAppearance )
				itemSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion MergeItemSettingsHotTrackAppearance

		#region MergeItemSettingsHotTrackSelectedAppearance

		private static void MergeItemSettingsHotTrackSelectedAppearance( GalleryToolItemSettings itemSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasHotTrackSelectedAppearance )
				itemSettings.HotTrackSelectedAppearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion MergeItemSettingsHotTrackSelectedAppearance

		#region MergeItemSettingsSelectedAppearance

		private static void MergeItemSettingsSelectedAppearance( GalleryToolItemSettings itemSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasSelectedAppearance )
				itemSettings.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion MergeItemSettingsSelectedAppearance

		#region MergeItemSettingsPressedAppearance

		private static void MergeItemSettingsPressedAppearance( GalleryToolItemSettings itemSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( itemSettings.HasPressedAppearance )
				itemSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );
		}
		#endregion MergeItemSettingsPressedAppearance

		#region ResolveAppearance

        /// <summary>
        /// Resolves the appearance of the item for the specified state.
        /// </summary>
        protected internal virtual void ResolveAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            Infragistics.Win.AppStyling.UIRole itemUIRole,
            GalleryToolItemGroup owningGroup,
            bool drawAsSelected,
            bool drawAsPressed,
            bool drawAsActive)
        {
            // Each state is resolved in order of specificity. Merging only fills properties that
            // are still requested, so earlier layers win: hot-track-selected, then pressed,
            // selected, hot-track, then normal.
            AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.GalleryTool.ToolbarsManager);

            if (drawAsActive && drawAsSelected)
                this.ResolveHotTrackSelectedAppearance(ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi);

            if (drawAsPressed)
                this.ResolvePressedAppearance(ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi);

            if (drawAsSelected)
                this.ResolveSelectedAppearance(ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi);

            if (drawAsActive)
                this.ResolveHotTrackAppearance(ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi);

            // The normal layer always runs last and supplies defaults for anything still
            // unresolved.
            this.ResolveAppearance(ref appearance, ref requestedProps, itemUIRole, owningGroup, ref roi);
        }

        /// <summary>
        /// Resolves the normal state. Merge order is item settings, then group settings, then
        /// gallery settings, so the most specific source wins. The style role comes before or after
        /// them as the resolution order says.
        /// </summary>
        private void ResolveAppearance( 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, 
            Infragistics.Win.AppStyling.UIRole itemUIRole,
            GalleryToolItemGroup owningGroup, 
            ref AppStyling.ResolutionOrderInfo roi)
		{
            if (roi.UseStyleBefore && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			if ( roi.UseControlInfo )
			{
				// Reading Settings here creates the item's settings object if it did not exist
				// yet.
				GalleryToolItem.MergeItemSettingsAppearance( this.Settings, ref appearance, ref requestedProps );

				if ( null != owningGroup )
					GalleryToolItem.MergeItemSettingsAppearance( owningGroup.ItemSettings, ref appearance, ref requestedProps );

				GalleryToolItem.MergeItemSettingsAppearance( this.GalleryTool.ItemSettings, ref appearance, ref requestedProps );
			}

            if (roi.UseStyleAfter && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal);

			UIElementButtonStyle style = this.GalleryTool.ButtonStyle;

			// Fallbacks fill in only properties nobody set. Each one is cleared from
			// requestedProps so later passes do not override it.
			if ( 0 != ( (AppearancePropFlags.BackColor) & requestedProps ) )
			{
				appearance.BackColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( (AppearancePropFlags.BackGradientStyle) & requestedProps ) )
			{
				appearance.BackGradientStyle = GradientStyle.None;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( 0 != ( (AppearancePropFlags.BorderColor) & requestedProps ) )
			{
				appearance.BorderColor = Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( (AppearancePropFlags.FontBold) & requestedProps ) )
			{
				appearance.FontData.Bold = DefaultableBoolean.False;
				requestedProps &= ~AppearancePropFlags.FontBold;
			}

			// The default text colour depends on the theme of the gallery's button style. Any
			// unrecognised style falls back to the Office 2007 table.
			if ( 0 != ( (AppearancePropFlags.ForeColor) & requestedProps ) )
			{
				if ( style == UIElementButtonStyle.Office2007RibbonButton )
				{
					appearance.ForeColor = ScenicRibbonColorTable.Colors.PopupGalleryItemForeColor;
				}
				else if ( style == UIElementButtonStyle.Office2010RibbonButton )
				{
					appearance.ForeColor = Office2010ColorTable.Colors.PopupGalleryItemForeColor;
				}
				else if ( style == UIElementButtonStyle.Office2013RibbonButton )
				{
					appearance.ForeColor = Office2013ColorTable.Colors.PopupGalleryItemForeColor;
				}
				else
					appearance.ForeColor = Office2007ColorTable.Colors.PopupGalleryItemForeColor;

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( (AppearancePropFlags.ImageHAlign) & requestedProps ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( (AppearancePropFlags.ImageVAlign) & requestedProps ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != ((AppearancePropFlags.TextTrimming) & requestedProps) )
            {
                appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                requestedProps &= ~AppearancePropFlags.TextTrimming;
            }

		}
		#endregion ResolveAppearance

        #region ResolveImageHighlightAppearance

        /// <summary>
        /// Resolves the image highlight. Highlight colours come only when drawing as selected;
        /// otherwise the background and border are forced transparent.
        /// </summary>
        internal void ResolveImageHighlightAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            Infragistics.Win.AppStyling.UIRole imageHightlightRole,
            GalleryToolItemGroup owningGroup,
            bool drawAsSelected)
        {
            if (drawAsSelected)
            {
                AppStyling.ResolutionOrderInfo roi = StyleUtils.GetResolutionOrder(this.GalleryTool.ToolbarsManager);

                if (roi.UseStyleBefore && imageHightlightRole != null)
                    imageHightlightRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);

                if (roi.UseControlInfo)
                {
                    if (this.Settings.HasImageHighlightAppearance)
                        this.Settings.ImageHighlightAppearance.MergeData(ref appearance, ref requestedProps);

                    if (owningGroup != null && owningGroup.ItemSettings.HasImageHighlightAppearance)
                        owningGroup.ItemSettings.ImageHighlightAppearance.MergeData(ref appearance, ref requestedProps);

                    if (this.GalleryTool.ItemSettings.HasImageHighlightAppearance)
                        this.GalleryTool.ItemSettings.ImageHighlightAppearance.MergeData(ref appearance, ref requestedProps);
                }

                if (roi.UseStyleAfter && imageHightlightRole != null)
                    imageHightlightRole.ResolveAppearance(ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked);

                // The highlight fallbacks always use the Office 2007 table, whatever the button
                // style.
                if (0 != ((AppearancePropFlags.BackColor) & requestedProps))
                {
                    appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemImageHighlightBackColor;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if (0 != ((AppearancePropFlags.BorderColor) & requestedProps))
                {
                    appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryItemImageHighlightBorderColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }
            else
            {
                // We're not drawing as seleted, so make sure it doesn't look highlighted.
                if (0 != ((AppearancePropFlags.BackColor) & requestedProps))
                {
                    appearance.BackColor = Color.Transparent;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

                if (0 != ((AppearancePropFlags.BorderColor) & requestedProps))
                {
                    appearance.BorderColor = Color.Transparent;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }
        }

        #endregion // ResolveImageHighlightAppearance

        #region ResolveHotTrackAppearance

        /// <summary>
        /// Hot-track resolution uses the same layering as the normal state: role, then item, group
        /// and gallery settings. Theme colours fill in the gaps.
        /// </summary>
        private void ResolveHotTrackAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            Infragistics.Win.AppStyling.UIRole itemUIRole,
            GalleryToolItemGroup owningGroup,
            ref AppStyling.ResolutionOrderInfo roi)
        {
            if (roi.UseStyleBefore && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            if (roi.UseControlInfo)
            {
                GalleryToolItem.MergeItemSettingsHotTrackAppearance(this.Settings, ref appearance, ref requestedProps);

                if (null != owningGroup)
                    GalleryToolItem.MergeItemSettingsHotTrackAppearance(owningGroup.ItemSettings, ref appearance, ref requestedProps);

                GalleryToolItem.MergeItemSettingsHotTrackAppearance(this.GalleryTool.ItemSettings, ref appearance, ref requestedProps);
            }

            if (roi.UseStyleAfter && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

            UIElementButtonStyle style = this.GalleryTool.ButtonStyle;

            if (0 != ((AppearancePropFlags.BackColor) & requestedProps))
            {

                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryItemHotTrackedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryItemHotTrackedGradientDark;
                }
                else
                    appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedGradientDark;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 != ((AppearancePropFlags.BackColor2) & requestedProps))
            {

                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor2 = Office2010ColorTable.Colors.PopupGalleryItemHotTrackedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor2 = Office2013ColorTable.Colors.PopupGalleryItemHotTrackedGradientLight;
                }
                else
                    appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedGradientLight;

                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if (0 != ((AppearancePropFlags.BackGradientStyle) & requestedProps))
            {
                // Office 2013 hot-tracking is flat, Office 2010 takes the vertical bump
                // of its hot-tracked selected items, and all other styles use a forward diagonal.
                if ( style == UIElementButtonStyle.Office2010RibbonButton )
                {
                    appearance.BackGradientStyle = GradientStyle.VerticalBump;
                }
                else if ( style == UIElementButtonStyle.Office2013RibbonButton )
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                }
                else
                    appearance.BackGradientStyle = GradientStyle.ForwardDiagonal;

                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ( 0 != ( (AppearancePropFlags.BorderColor) & requestedProps ) )
            {
                if ( style == UIElementButtonStyle.Office2007RibbonButton )
                {
                    appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
                }
                else if ( style == UIElementButtonStyle.Office2010RibbonButton )
                {
                    appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
                }
                else if ( style == UIElementButtonStyle.Office2013RibbonButton )
                {
                    appearance.BorderColor = Office2013ColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
                }
                else
                    appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }
        #endregion ResolveHotTrackAppearance

        #region ResolveHotTrackSelectedAppearance

        private void ResolveHotTrackSelectedAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            Infragistics.Win.AppStyling.UIRole itemUIRole,
            GalleryToolItemGroup owningGroup,
            ref AppStyling.ResolutionOrderInfo roi)
        {
            if (roi.UseStyleBefore && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTrackedSelected);

            if (roi.UseControlInfo)
            {
                GalleryToolItem.MergeItemSettingsHotTrackSelectedAppearance(this.Settings, ref appearance, ref requestedProps);

                if (null != owningGroup)
                    GalleryToolItem.MergeItemSettingsHotTrackSelectedAppearance(owningGroup.ItemSettings, ref appearance, ref requestedProps);

                GalleryToolItem.MergeItemSettingsHotTrackSelectedAppearance(this.GalleryTool.ItemSettings, ref appearance, ref requestedProps);
            }

            if (roi.UseStyleAfter && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTrackedSelected);

            UIElementButtonStyle style = this.GalleryTool.ButtonStyle;

            if (0 != ((AppearancePropFlags.BackColor) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientDark;
                }
                else
                    appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientDark;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 != ((AppearancePropFlags.BackColor2) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor2 = Office2010ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor2 = Office2013ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientLight;
                }
                else
                    appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedSelectedGradientLight;

                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if (0 != ((AppearancePropFlags.BackGradientStyle) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackGradientStyle = GradientStyle.VerticalBump;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                }
                else
                    appearance.BackGradientStyle = GradientStyle.HorizontalBump;

                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if (0 != ((AppearancePropFlags.BorderColor) & requestedProps))
            {
                // For the justification styles the border stays unset, yet the flag is still
                // cleared below, so later passes do not set it.
                switch (style)
                {
                    // Justification styles leave the border unresolved here.
                    case UIElementButtonStyle.Office2010JustificationRibbonButton:
                    case UIElementButtonStyle.Office2010JustificationRibbonToolButton:
                        {
                            break;
                        }

                    case UIElementButtonStyle.Office2007RibbonButton:
                        {
                            appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemHotTrackedSelectedBorderColor;
                            break;
                        }

                    case UIElementButtonStyle.Office2010RibbonButton:
                        {
                            appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryItemHotTrackedSelectedBorderColor;
                            break;
                        }

                    case UIElementButtonStyle.Office2013RibbonButton:
                        {
                            appearance.BorderColor = Office2013ColorTable.Colors.PopupGalleryItemHotTrackedSelectedBorderColor;
                            break;
                        }

                    default:
                        {
                            appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
                            break;
                        }
                }

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }
        #endregion ResolveHotTrackSelectedAppearance

        #region ResolvePressedAppearance

        private void ResolvePressedAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            Infragistics.Win.AppStyling.UIRole itemUIRole,
            GalleryToolItemGroup owningGroup,
            ref AppStyling.ResolutionOrderInfo roi)
        {
            if (roi.UseStyleBefore && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);

            if (roi.UseControlInfo)
            {
                GalleryToolItem.MergeItemSettingsPressedAppearance(this.Settings, ref appearance, ref requestedProps);

                if (null != owningGroup)
                    GalleryToolItem.MergeItemSettingsPressedAppearance(owningGroup.ItemSettings, ref appearance, ref requestedProps);

                GalleryToolItem.MergeItemSettingsPressedAppearance(this.GalleryTool.ItemSettings, ref appearance, ref requestedProps);
            }

            if (roi.UseStyleAfter && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Pressed);

            UIElementButtonStyle style = this.GalleryTool.ButtonStyle;

            if (0 != ((AppearancePropFlags.BackColor) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemPressedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryItemPressedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryItemPressedGradientDark;
                }
                else
                    appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemPressedGradientDark;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 != ((AppearancePropFlags.BackColor2) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemPressedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor2 = Office2010ColorTable.Colors.PopupGalleryItemPressedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor2 = Office2013ColorTable.Colors.PopupGalleryItemPressedGradientLight;
                }
                else
                    appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemPressedGradientLight;

                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if (0 != ((AppearancePropFlags.BackGradientStyle) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                }
                else
                    appearance.BackGradientStyle = GradientStyle.HorizontalBump;

                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if (0 != ((AppearancePropFlags.BorderColor) & requestedProps))
            {
                switch (style)
                {
                    // Justification styles leave the pressed border unresolved here.
                    case UIElementButtonStyle.Office2010JustificationRibbonButton:
                    case UIElementButtonStyle.Office2010JustificationRibbonToolButton:
                        {
                            break;
                        }

                    case UIElementButtonStyle.Office2007RibbonButton:
                        {
                            appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemPressedBorderColor;
                            break;
                        }

                    case UIElementButtonStyle.Office2010RibbonButton:
                        {
                            appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryItemPressedBorderColor;
                            break;
                        }

                    case UIElementButtonStyle.Office2013RibbonButton:
                        {
                            // Office 2013 draws pressed items without a visible border.
                            appearance.BorderColor = System.Drawing.Color.Transparent;
                            break;
                        }

                    default:
                        {
                            appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
                            break;
                        }
                }

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }
        #endregion ResolvePressedAppearance

        #region ResolveSelectedAppearance

        private void ResolveSelectedAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps,
            Infragistics.Win.AppStyling.UIRole itemUIRole,
            GalleryToolItemGroup owningGroup,
            ref AppStyling.ResolutionOrderInfo roi)
        {
            if (roi.UseStyleBefore && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Selected);

            if (roi.UseControlInfo)
            {
                GalleryToolItem.MergeItemSettingsSelectedAppearance(this.Settings, ref appearance, ref requestedProps);

                if (null != owningGroup)
                    GalleryToolItem.MergeItemSettingsSelectedAppearance(owningGroup.ItemSettings, ref appearance, ref requestedProps);

                GalleryToolItem.MergeItemSettingsSelectedAppearance(this.GalleryTool.ItemSettings, ref appearance, ref requestedProps);
            }

            if (roi.UseStyleAfter && itemUIRole != null)
                itemUIRole.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Selected);

            UIElementButtonStyle style = this.GalleryTool.ButtonStyle;

            if (0 != ((AppearancePropFlags.BackColor) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor = ScenicRibbonColorTable.Colors.PopupGalleryItemSelectedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor = Office2010ColorTable.Colors.PopupGalleryItemSelectedGradientDark;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor = Office2013ColorTable.Colors.PopupGalleryItemSelectedGradientDark;
                }
                else
                    appearance.BackColor = Office2007ColorTable.Colors.PopupGalleryItemSelectedGradientDark;

                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 != ((AppearancePropFlags.BackColor2) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2007RibbonButton)
                {
                    appearance.BackColor2 = ScenicRibbonColorTable.Colors.PopupGalleryItemSelectedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2010RibbonButton)
                {
                    appearance.BackColor2 = Office2010ColorTable.Colors.PopupGalleryItemSelectedGradientLight;
                }
                else if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackColor2 = Office2013ColorTable.Colors.PopupGalleryItemSelectedGradientLight;
                }
                else
                    appearance.BackColor2 = Office2007ColorTable.Colors.PopupGalleryItemSelectedGradientLight;

                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if (0 != ((AppearancePropFlags.BackGradientStyle) & requestedProps))
            {
                if (style == UIElementButtonStyle.Office2013RibbonButton)
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                }
                else
                    appearance.BackGradientStyle = GradientStyle.HorizontalBump;

                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if (0 != ((AppearancePropFlags.BorderColor) & requestedProps))
            {
                switch (style)
                {
                    // Justification styles leave the selected border unresolved here.
                    case UIElementButtonStyle.Office2010JustificationRibbonButton:
                    case UIElementButtonStyle.Office2010JustificationRibbonToolButton:
                        {
                            break;
                        }

                    case UIElementButtonStyle.Office2007RibbonButton:
                        {
                            appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupGalleryItemSelectedBorderColor;
                            break;
                        }

                    case UIElementButtonStyle.Office2010RibbonButton:
                        {
                            appearance.BorderColor = Office2010ColorTable.Colors.PopupGalleryItemSelectedBorderColor;
                            break;
                        }

                    case UIElementButtonStyle.Office2013RibbonButton:
                        {
                            // Office 2013 draws selected items without a visible border.
                            appearance.BorderColor = System.Drawing.Color.Transparent;
                            break;
                        }

                    default:
                        {
                            appearance.BorderColor = Office2007ColorTable.Colors.PopupGalleryItemHotTrackedBorderColor;
                            break;
                        }
                }

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }
        #endregion ResolveSelectedAppearance

        #region SetIsActiveInternal

        internal void SetIsActiveInternal(bool value) { this.isActive = value; }
        #endregion SetIsActiveInternal

        #region SetIsSelectedInternal

        internal void SetIsSelectedInternal(bool value) { this.isSelected = value; }
        #endregion SetIsSelectedInternal

        #region VerifyNotOwned
        /// <summary>
        /// An item can belong to only one collection at a time. It throws when the item is already
        /// in one.
        /// </summary>
        internal void VerifyNotOwned()
        {
            // If item is already in parent collection, throw 
            if (this.ParentCollection != null)
                throw new System.InvalidOperationException("This item is already owned by another collection.");
        }
        #endregion VerifyNotOwned

        #endregion Private Methods

        #region Non-Public Methods

        #region Clone
        /// <summary>
        /// A new item with the same key and title, filled from this item by the virtual
        /// InitializeFrom so derived types can copy their own state.
        /// </summary>
        protected internal virtual GalleryToolItem Clone()
        {
            GalleryToolItem newItem = new GalleryToolItem(this.Key, this.title);
            newItem.InitializeFrom(this);
            return newItem;
        }
        #endregion Clone

        #region CreateAccessibleObject

        /// <summary>
        /// Creates an accessible object wrapper for this item.
        /// </summary>
        /// <returns>An accessible object that wraps this item.</returns>
        protected virtual AccessibleObject CreateAccessibleObject( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation )
        {
            GalleryToolItemAccessibleObject accessObject = new GalleryToolItemAccessibleObject( this, galleryInstance, group, itemLocation );

            return accessObject.AccessibleObject;
        }		
		#endregion CreateAccessibleObject

		#region InitializeFrom
		/// <summary>
		/// Settings and badge settings are cloned and rehooked rather than shared, so changes to a
		/// clone do not reach the source. The parsed description object is shared.
		/// </summary>
		protected virtual void InitializeFrom(GalleryToolItem item)
		{
			this.accessibleDescription = item.accessibleDescription;
			this.accessibleName = item.accessibleName;
			this.columnSpan = item.columnSpan;
			this.description = item.description;
			this.formattedDescription = item.formattedDescription;
			this.isSelected = item.isSelected;
			if (item.settings != null)
			{
				this.settings = item.settings.Clone( this );
				this.settings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			this.title = item.title;
			this.toolTipText = item.toolTipText;
			this.toolTipTextFormatted = item.toolTipTextFormatted;
			this.toolTipTitle = item.toolTipTitle;

			// Badge settings are copied only when they differ from the defaults.
			if (item.ShouldSerializeNotificationBadgeSettings())
			{
				this.notificationBadgeSettings = (ToolNotificationBadgeSettings)item.notificationBadgeSettings.Clone();
				this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			this.notificationBadgeText = item.notificationBadgeText;
		}
        #endregion InitializeFrom

        #endregion Non-Public Methods

        #region GalleryToolItemAccessibleObject

        /// <summary>
		/// Wraps an item's UIElement as an accessible item.
		/// </summary>
		public class GalleryToolItemAccessibleObject : AccessibleObjectWrapper
		{
			#region Private Variables

			private GalleryToolItem						item;
			private PopupGalleryTool					galleryInstance;
			private GalleryToolItemGroup				group;
			private GalleryArea							itemLocation;

			#endregion Private Variables

			#region Constructor

			/// <summary>
			/// Initializes a new <see cref="GalleryToolItemAccessibleObject"/>
			/// </summary>
			/// <param name="item">The GalleryToolItem that this accessible object wraps</param>
			/// <param name="galleryInstance">The galleryInstance</param>
			/// <param name="group">The owning group</param>
			/// <param name="itemLocation">Specifies whether to the item is displayed in the preview or dropdown area</param>
			public GalleryToolItemAccessibleObject(
				GalleryToolItem item, 
				PopupGalleryTool galleryInstance, 
				GalleryToolItemGroup group, 
				GalleryArea itemLocation
				)
			{
				this.item = item;
				this.galleryInstance = galleryInstance;
				this.group = group;
				this.itemLocation = itemLocation;
			}
			#endregion Constructor

			#region Base Accessor Overriden Properties/Methods

			#region Bounds

			/// <summary>
			/// Gets/sets the location of the accessible object.
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					UIElement element = this.item.GetUIElement(galleryInstance, group, itemLocation);
					// Returns empty bounds when the item has no element in that location, for
					// example when the drop-down is closed.
					return null == element || null == element.Control ? Rectangle.Empty : element.Control.RectangleToScreen(element.Rect);
				}
			}
			#endregion Bounds

			#region CanPerformDefaultAction

			/// <summary>
			/// Gets a value indicating whether the object can perform the default action.
			/// </summary>
			protected override bool CanPerformDefaultAction
			{
				get { return true; }
			}
			#endregion CanPerformDefaultAction

			#region DefaultAction

			/// <summary>
			/// Gets a string describing the action of the object - e.g. "Click"
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					switch (this.galleryInstance.ItemStyle)
					{
						case ItemStyle.Button:
							return SR.GetString( "GalleryItemButtonDefaultAction" );

						case ItemStyle.StateButton:
							return SR.GetString( "GalleryItemStateButtonDefaultAction" );

						default:
							return null;
					}
				}
			}
			#endregion DefaultAction

			#region Description

			/// <summary>
			/// Returns the Description of the GalleryToolItem, which is one of the following: <see cref="GalleryToolItem.AccessibleDescription"/>,
			/// <see cref="GalleryToolItem.ToolTipText"/>, or <see cref="GalleryToolItem.Title"/>.
			/// </summary>
			public override string Description
			{
				get
				{
					// Falls back from AccessibleDescription to ToolTipText to Title, skipping
					// empty strings.
					string result = this.item.AccessibleDescription;
					if (null != result && result.Length > 0)
						return result;

					result = this.item.ToolTipText;
					if (null != result && result.Length > 0)
						return result;

					return this.item.Title;
				}
			}
			#endregion Description

			#region DoDefaultAction
			/// <summary>
			/// Performs the default action associated with this object.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.galleryInstance.ClickItem( 
					this.item, 
					this.group, 
					this.itemLocation 
				);
			}
			#endregion DoDefaultAction

			#region GetChild
			
			/// <summary>
			/// Retrieves the specified child object.
			/// </summary>
			/// <param name="index">The zero-based index of the child object to retrieve</param>
			/// <returns>An accessible object that represents the accessible child interface for this object.</returns>
			public override AccessibleObject GetChild(int index)
			{
				// No children
				return null;
			}
			#endregion GetChild

			#region GetChildCount

			/// <summary>
			/// Retrieves the number of children belonging to an accessible object.
			/// </summary>
			/// <returns>The integer representing the number of children belonging to an accessible object.</returns>
			public override int GetChildCount()
			{
				// No children
				return 0;
			}
			#endregion GetChildCount

			#region GetFocused

			/// <summary>
			/// Retrieves the object that currently has the keyboard focus.
			/// </summary>
			/// <returns>An AccessibleObject that specifies the currently focused child. This method returns the calling object if the object itself is focused. Returns a null reference ( Nothing in Visual Basic) if no object has the focus.</returns>
			public override AccessibleObject GetFocused()
			{
				// Don't use an Enum flag check here because State returns multiple flags
				if ( 0 != ( this.State & AccessibleStates.Focused ) )
					return this.AccessibleObject;

				return null;
			}

            /// <summary>
            /// Marshals through the manager's container. It returns null when the gallery is not
            /// inside a control.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager tbMgr = this.galleryInstance.ToolbarsManagerInControl;
                return tbMgr == null ? null : tbMgr.DockWithinContainer;
            }

			#endregion GetFocused

			#region GetSelected

			/// <summary>
			/// Retrieves the currently selected child.
			/// </summary>
			/// <returns>An AccessibleObject that specifies the currently selected child. Returns null if no child is selected or the selection state is unknown.</returns>
			public override AccessibleObject GetSelected()
			{
				// Selection is reported the same way as focus: the item itself when it is active,
				// otherwise null.
				return this.GetFocused();
			}
			#endregion GetSelected

			#region Name

			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get 
				{
					// A name set explicitly on this object wins over the item's resolved name.
					string result = base.Name;
					if (null != result && result.Length > 0)
						return result;

					return this.item.AccessibleNameResolved;
				}
				set 
				{
					base.Name = value;
				}
			}
			#endregion Name

			#region Navigate

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir">The direction in which to navigate.</param>
			/// <returns>The accessible object in that direction, or null if there is none.</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				// Can only navigate when the gallery is open
				if ( this.itemLocation == GalleryArea.DropDown && 
					false == this.galleryInstance.IsOpen )
					return null;

				NavigationAction action; 
				switch ( navdir )
				{
					case AccessibleNavigation.Down:
						action = NavigationAction.Down;
						break;
					case AccessibleNavigation.Left:
						action = NavigationAction.Left;
						break;
					case AccessibleNavigation.Right:
						action = NavigationAction.Right;
						break;
					case AccessibleNavigation.Up:
						action = NavigationAction.Up;
						break;
					case AccessibleNavigation.Next:
						return this.item.GetNextItem( this.galleryInstance, this.group, this.itemLocation );
					case AccessibleNavigation.Previous:
					{
						AccessibleObject result = this.item.GetPreviousItem( this.galleryInstance, this.group, this.itemLocation );
						if ( null != result )
							return result;

						// If nothing further back was found and there's a filter bar visible, go to it.
						if ( this.galleryInstance.ShowFilterBarResolved )
							return this.galleryInstance.FilterBarAccessibleObject;
						
						return null;
					}
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						// No children
						return null;
					default:
						return null;
				}

				object retend = this.galleryInstance.TryNavigate( 
					new GalleryToolItem.ItemLocationInfo( 
					this.item, 
					this.galleryInstance, 
					this.group, 
					this.itemLocation 
					),
					action,
					false
					);
				// A null navigation result means there is nowhere to move, so focus stays on this
				// item.
				if (retend == null)
					return this.AccessibleObject;

				// Moving off the grid can land on the group filter bar.
				if (retend is GalleryToolItemGroupFilter)
					return galleryInstance.FilterBarAccessibleObject;

				GalleryToolItem.ItemLocationInfo ili = retend as GalleryToolItem.ItemLocationInfo;
				if (ili != null)
					return ili.Item.AccessibleObjects.GetAccessibleObject(ili.GalleryInstance, ili.Group, ili.ItemLocation);

				return null;
			}
			#endregion Navigate

			#region Parent

			/// <summary>
			/// Gets the parent of an accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{
					return this.galleryInstance.GetAccessibleObject( this.itemLocation );
				}
			}
			#endregion Parent

			#region Role

			/// <summary>
			/// Gets a Role describing the GalleryToolItem.
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.ListItem; }
			}
			#endregion Role

			#region Select

			///<summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			/// <param name="flags">One of the AccessibleSelection values.</param>
			/// <remarks>
			/// <para class="note">
			/// <b>NOTE:</b> Not all the AccessibleSelection flags can be combined.  E.g. one cannot set both AccessibleSelection.AddSelection 
			/// and AccessibleSelection.RemoveSelection.
			/// </para>
			/// </remarks>
			public override void Select( AccessibleSelection flags )
			{
				// Only select if the item is selectable
				if ( ( flags & ( AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection ) ) != 0 )
				{
					switch (this.itemLocation)
					{
						case GalleryArea.DropDown:
						{
							if (!this.galleryInstance.IsOpen)
								return;

							// Open submenus are closed first, so activating the item does not
							// leave another popup showing.
							this.galleryInstance.MenuAgent.CloseOpenSubmenuTools(null, false);

							if (this.galleryInstance.CanActivateItem(item, group, itemLocation))
							{
								this.group.SetActiveItem(this.item, this.galleryInstance, this.itemLocation);

								// Child elements are dirtied so the new active item is repainted.
								this.galleryInstance.DropDownItemAreaUIElement.DirtyChildElements();
							}
							break;
						}
						case GalleryArea.Preview:
						{
							if (this.galleryInstance.CanActivateItem(item, group, itemLocation))
							{
								// Preview items have no group, so the item is activated on the gallery.
								this.galleryInstance.SetActiveItemInternal(this.item, this.itemLocation);
								this.galleryInstance.PreviewUIElement.DirtyChildElements();
							}
							break;
						}
					}
				}
				else if ( (flags & AccessibleSelection.RemoveSelection) != 0 )
                    this.galleryInstance.ClearActiveItem(false, this.itemLocation);
			}
			#endregion Select

			#region State

			/// <summary>
			/// Gets the state of the accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{
					AccessibleStates states = AccessibleStates.None;

					states |= AccessibleStates.Focusable;

					bool itemIsActive;
					bool itemIsSelected;
					bool itemIsPressed;

					this.item.GetStateFlags( this.galleryInstance, this.group, this.itemLocation, false, out itemIsActive, out itemIsPressed, out itemIsSelected );
					if ( itemIsActive )
						states |= AccessibleStates.Focused;

					if ( itemIsPressed )
						states |= AccessibleStates.Pressed;

					if ( itemIsSelected )
						states |= AccessibleStates.Checked;

					return states;
				}
			}
			#endregion State
			#endregion Base Accessor Overriden Properties/Methods
		}
		#endregion GalleryToolItemAccessibleObject

		#region Private class GalleryToolItemAccessibleObjectDictionary

		// Nested so it can access protected and internal members of the item - 
		// particularly the CreateAccessibleObject.
		//
		internal class GalleryToolItemAccessibleObjectDictionary
		{
			private GalleryToolItem							item;
			private Hashtable							previewItems;
			private Hashtable							dropDownItems;

			/// <summary>
			/// Caches one accessible object per location, so repeated queries return the same
			/// instance. Drop-down objects are keyed by gallery and then by group; preview objects
			/// by gallery alone.
			/// </summary>
			public GalleryToolItemAccessibleObjectDictionary( GalleryToolItem item )
			{
				this.item = item;
			}

			/// <summary>
			/// Returns the accessible object.
			/// </summary>
			/// <param name="galleryInstance">The <see cref="PopupGalleryTool"/> that the item area its object will reside within.</param>
			/// <param name="group">The group that the item resides in. This is used for DropDown items, but not for preview items.</param>
			/// <param name="itemLocation">An enum indicating whether the item resides in the drop down or the preview area.</param>
			/// <returns>The accessible object of the item in that location, or null if the location is not a defined <see cref="GalleryArea"/> value.</returns>
			public AccessibleObject GetAccessibleObject( PopupGalleryTool galleryInstance, GalleryToolItemGroup group, GalleryArea itemLocation )
			{
				switch ( itemLocation )
				{
					case GalleryArea.DropDown:
						Hashtable dropDownItems = this.GetDropDownItems( galleryInstance );
						// Hashtable accepts null as a value but not as a key. ContainsKey and Add
						// throw on a null group, so a drop-down request needs a group.
						if ( false == dropDownItems.ContainsKey( group ) )
						{
							// No accessible object found. Create one and add it to the collection
							AccessibleObject aObject = this.item.CreateAccessibleObject( galleryInstance, group, itemLocation );
							dropDownItems.Add( group, aObject );
							return aObject;
						}

						return (AccessibleObject)dropDownItems[group];
					case GalleryArea.Preview:						
						
						// Check for containment before accessing, as the item may already have been removed from the collection.
						if ( this.PreviewItems.ContainsKey( galleryInstance ) )
							return (AccessibleObject)this.PreviewItems[ galleryInstance ];

						// No accessible object found. Create one and add it to the collection
						AccessibleObject pObject = this.item.CreateAccessibleObject( galleryInstance, null, itemLocation );
						this.PreviewItems.Add( galleryInstance, pObject );
						return pObject;

					default:
						return null;
				}
			}

			#region DropDownItems
			private Hashtable DropDownItems
			{
				get
				{
					if ( null == this.dropDownItems )
						this.dropDownItems = new Hashtable();

					return this.dropDownItems;
				}
			}
			#endregion DropDownItems

			#region GetDropDownItems

			private Hashtable GetDropDownItems( PopupGalleryTool galleryInstance )
			{
				if ( this.DropDownItems.ContainsKey( galleryInstance ) )
					return (Hashtable)this.DropDownItems[ galleryInstance ];

				Hashtable result = new Hashtable();
				this.DropDownItems.Add( galleryInstance, result );
				return result;
			}
			#endregion GetDropDownItems

			#region PreviewItems
			private Hashtable PreviewItems
			{
				get
				{
					if ( null == this.previewItems )
						this.previewItems = new Hashtable();

					return this.previewItems;
				}
			}
			#endregion PreviewItems
		}
		#endregion Private class GalleryToolItemAccessibleObjectDictionary
		
		#region GalleryToolItemConverter

		/// <summary>
		/// Type converter method for GalleryToolItem.
		/// </summary>
		public class GalleryToolItemConverter: ExpandableObjectConverter 
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			///  Converts the given value object to the specified type, using the specified context and culture
			///  information.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					// The designer emits a call to the single-key constructor, which makes the
					// title default to the key. Other properties are serialized as content.
					ConstructorInfo ci = typeof(GalleryToolItem).GetConstructor(new Type[] { typeof(string) });
					GalleryToolItem gti = (GalleryToolItem)value;
					return new InstanceDescriptor(ci, new object[] { gti.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion GalleryToolItemConverter

		#region ItemLocationInfo
		internal class ItemLocationInfo
		{
			private GalleryToolItem					item;
			private PopupGalleryTool				galleryInstance;
			private GalleryToolItemGroup			group;
			private GalleryArea						itemLocation;

			public ItemLocationInfo( 
				GalleryToolItem item, 
				PopupGalleryTool galleryInstance, 
				GalleryToolItemGroup group, 
				GalleryArea itemLocation 
				)
			{
				this.item = item;
				this.galleryInstance = galleryInstance;
				this.group = group;
				this.itemLocation = itemLocation;
			}

			#region PopupGalleryTool

			public PopupGalleryTool GalleryInstance { get { return this.galleryInstance; } }
			#endregion PopupGalleryTool

			#region GalleryToolItemGroup

			public GalleryToolItemGroup Group { get { return this.group; } }
			#endregion GalleryToolItemGroup

			#region GalleryToolItem

			public GalleryToolItem Item { get { return this.item; } }
			#endregion GalleryToolItem

			#region GalleryArea

			public GalleryArea ItemLocation { get { return this.itemLocation; } }
			#endregion GalleryArea
		}
		#endregion ItemLocationInfo

        #region GalleryToolItemUiaProviderStub
        // Supports UI Automation for gallery items, also when the gallery is displayed inline on the ribbon.
        internal class GalleryToolItemUiaProviderStub : FragmentUIAProviderStubWithParent, IInvokeProvider, IScrollItemProvider
        {
            private bool previewOnRibbon;

			#region Constructor
			internal GalleryToolItemUiaProviderStub(GalleryToolItem item, bool previewOnRibbon, FragmentUIAProviderStub parent)
                : base(item, parent)
            {
                this.previewOnRibbon = previewOnRibbon;
            }
            #endregion //Constructor

            #region Overrides

            #region CreateAutomationId
            protected override string CreateAutomationId()
            {
                // The id combines key and index, so items with the same key still get distinct
                // ids. It changes when the item moves.
                return string.Format("GalleryTool Item : {0} - Index : {1} ", ((GalleryToolItem)this.Item).Key, this.Index);
            }
            #endregion //CreateAutomationId

            #region GetBoundingRectangle

            public override Rectangle GetBoundingRectangle()
            {
                UIElement uiElement = this.UIElement;
                return null != uiElement ? uiElement.Control.RectangleToScreen(uiElement.Rect) : Rectangle.Empty;
            }
            #endregion // GetBoundingRectangle

            #region GetControlType

            public override ControlType GetControlType()
            {
                return ControlType.MenuItem;
            }
            #endregion //GetControlType

            #region GetDefaultName
            protected internal override string GetDefaultName()
            {
                return this.Item.Title;
            }
            #endregion //GetDefaultName

            #region GetFragmentRoot

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                IRawElementProviderFragment parent = this.GetParent();
                return parent == null ? null : parent.FragmentRoot;
            }
            #endregion //GetFragmentRoot

            #region GetIsEnabled
            protected override bool GetIsEnabled()
            {
                return true;
            }
            #endregion //GetIsEnabled

            #region GetIsKeyboardFocusable
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }
            #endregion //GetIsKeyboardFocusable

            #region GetIsOffscreen

            /// <summary>
            /// Returning true means the offscreen value is supplied here. The item counts as
            /// offscreen whenever it has no element, for example when it is scrolled out or not
            /// created.
            /// </summary>
            protected override bool GetIsOffscreen(out bool isOffScreen)
            {
                UIElement uiElement = this.UIElement;

                isOffScreen = null == uiElement;
                return true;
            }
            #endregion //GetIsOffscreen

            #region GetMarshallingControl
            protected override Control GetMarshallingControl()
            {
                return Infragistics.Win.UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }
            #endregion //GetMarshallingControl
            #endregion //Overrides

            #region Properties

            internal int Index
            {
                get { return this.Item.Index; }
            }

            internal GalleryToolItem Item
            {
                get { return this.Context as GalleryToolItem; }
            }

            private UIElement UIElement
            {
                get
                {
                    // The element is looked up through the parent stub. Its type depends on
                    // whether the item sits in the ribbon's inline preview or in a drop-down
                    // group.
                    if (this.previewOnRibbon)
                        return ((PopupGalleryTool.PopupGalleryToolUiaProviderStub.RibbonGalleryPreviewAreaUiaProviderStub)this.GetParentStub()).GetItemUIElement(this.Item);
                    else
                        return ((GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub)this.GetParentStub()).GetItemUIElement(this.Item);
                }
            }
            #endregion //properties

            #region IInvokeProvider Members

            void IInvokeProvider.Invoke()
            {
                PopupGalleryTool popupGalleryTool = this.UIElement.GetContext(typeof(PopupGalleryTool)) as PopupGalleryTool;

                if (popupGalleryTool != null)
                    popupGalleryTool.ClickItem(this.Item, null, this.previewOnRibbon ? GalleryArea.Preview : GalleryArea.DropDown);
            }
            #endregion //IInvokeProvider

            #region IScrollItemProvider Members

            void IScrollItemProvider.ScrollIntoView()
            {
                FragmentUIAProviderStub parent = this.GetParentStub();
                PopupGalleryTool popupGalleryTool = null;
                GalleryToolItemGroup group = null;

                // In the preview, the gallery is the grandparent stub. In the drop-down, it is
                // found two levels above the group stub, through the gallery menu item.
                if (this.previewOnRibbon)
                {
                    PopupGalleryTool.PopupGalleryToolUiaProviderStub stub = Infragistics.Win.UIAutomation.Utilities.GetStub(parent.GetParent()) as PopupGalleryTool.PopupGalleryToolUiaProviderStub;

                    popupGalleryTool = stub.PopupGalleryTool;
                }
                else
                {
                    group = ((GalleryToolItemGroup.GalleryToolItemGroupUiaProviderStub)parent).Group;

                    GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub stub = Infragistics.Win.UIAutomation.Utilities.GetStub(Infragistics.Win.UIAutomation.Utilities.GetStub(parent.GetParent()).GetParent()) as GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub;

                    popupGalleryTool = stub.PopupGalleryToolInstance;
                }

                if (popupGalleryTool != null)
                    this.Item.BringIntoView(popupGalleryTool, group, this.previewOnRibbon ? GalleryArea.Preview : GalleryArea.DropDown);
            }
            #endregion //IScrollItemProvider
        }
        #endregion //GalleryToolItemUiaProviderStub
    }
}
