using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region GalleryToolItemGroupFilter class

	/// <summary>
	/// GalleryToolItemGroupFilter objects are used when filtering the items shown in a PopupGalleryTool.
	/// </summary>
	[Serializable()]
    [TypeConverter(typeof(GalleryToolItemGroupFilterConverter))]
	public class GalleryToolItemGroupFilter : KeyedSubObjectBase, ISerializable, IDeserializationCallback
	{
		#region Private Members

		private const string defaultAccessibleName              = null;
		private string accessibleName                           = defaultAccessibleName;

		private const string defaultAccessibleDescription       = null;
		private string accessibleDescription                    = defaultAccessibleDescription;

		private GalleryToolItemGroupKeysCollection groups = null;

		private bool isSelected = false;

		private string text;

		internal const int DropDownArrowWidth = 10;

        private int cachedIndex = -1;

		#endregion Private Members

		#region Constructors

		#region GalleryToolItemGroupFilter()

		/// <summary>
		/// Internal constructor. Constructs a new <see cref="GalleryToolItemGroupFilter"/> instance using the specified key.
		/// </summary>
		internal GalleryToolItemGroupFilter() 
            : this(Guid.NewGuid().ToString())
		{
		}

		#endregion GalleryToolItemGroupFilter()

		#region GalleryToolItemGroupFilter(string key)

		/// <summary>
		/// Constructs a new <see cref="GalleryToolItemGroupFilter"/> instance using the specified key.
		/// </summary>
		/// <param name="key">The key of the object as contained within a collection.</param>
		public GalleryToolItemGroupFilter(string key) 
			: this(key, key)
		{
		}

		#endregion GalleryToolItemGroupFilter(string key)

		#region GalleryToolItemGroupFilter(string key, string text)

        /// <summary>
        /// Initializes a new instance of the <see cref="GalleryToolItemGroupFilter"/> class.
        /// </summary>
        /// <param name="key">The key of the object as contained within a collection.</param>
        /// <param name="text">The text displayed in the gallery for this group.</param>
        public GalleryToolItemGroupFilter(string key, string text) 
            : base(key)
		{
			this.text                   = text;
		}

		#endregion GalleryToolItemGroupFilter(string key, string text)

		#region GalleryToolItemGroupFilter(string key, string[] groupKeys)

		/// <summary>
		/// Constructs a new <see cref="GalleryToolItemGroupFilter"/> instance using the specified key and list of groups.
		/// </summary>
		/// <param name="key">The key of the object as contained within a collection.</param>
		/// <param name="groupKeys">Specifies the set of groups that will be displayed for this filter.</param>
		public GalleryToolItemGroupFilter(string key, string[] groupKeys)
            : this(key, key, groupKeys)
		{
		}

		#endregion GalleryToolItemGroupFilter(string key, string[] groupKeys)

		#region GalleryToolItemGroupFilter(string key, string text, string[] groupKeys)

		/// <summary>
		/// Constructs a new <see cref="GalleryToolItemGroupFilter"/> with the specified settings.
		/// </summary>
		/// <param name="key">The key of the object as contained within a collection.</param>
		/// <param name="text">The text displayed for this filter onscreen.</param>
		/// <param name="groupKeys">Specifies the set of groups that will be displayed for this filter.</param>
		public GalleryToolItemGroupFilter(string key, string text, string[] groupKeys)
            : this(key, text)
		{
			// Passing a null groupKeys array throws here; an empty array skips the Groups getter,
			// so no keys collection is created and Groups is not serialized for a filter with no
			// keys.
			if (groupKeys.Length != 0)
				this.Groups.AddRange(groupKeys);
		}

		#endregion GalleryToolItemGroupFilter(string key, string text, string[] groupKeys)

		#region GalleryToolItemGroupFilter(SerializationInfo info, StreamingContext context)

		/// <summary>
		/// Initializes a new instance of this class during deserialization.
		/// </summary>
		/// <param name="info">Serialization information.</param>
		/// <param name="context">Streaming context.</param>
		protected GalleryToolItemGroupFilter(SerializationInfo info, StreamingContext context)
		{
            // Entries are matched by name, so their order in the stream does not matter and
            // unknown names are ignored. The groups collection read here is not yet hooked to this
            // filter; that happens in IDeserializationCallback.OnDeserialization once the whole
            // graph is built.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    #region AccessibleDescription

                    case "AccessibleDescription":
                        this.accessibleDescription = (string)Utils.DeserializeProperty(entry, typeof(string), defaultAccessibleDescription);
                        break;

                    #endregion // AccessibleDescription

                    #region AccessibleName

                    case "AccessibleName":
                        this.accessibleName = (string)Utils.DeserializeProperty(entry, typeof(string), defaultAccessibleName);
                        break;

                    #endregion // AccessibleName

                    #region Groups

                    case "Groups":
                        // Absent entries leave the field null, and the Groups getter then creates
                        // an empty collection on first use.
                        this.groups = (GalleryToolItemGroupKeysCollection)Utils.DeserializeProperty(entry, typeof(GalleryToolItemGroupKeysCollection), null);
                        break;

                    #endregion // Groups

                    #region Key

                    case "Key":
                        // The Key is assigned after the base constructor has run without one,
                        // because this constructor does not chain to base(key).
                        this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), null);
                        break;

                    #endregion // Key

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

		#endregion GalleryToolItemGroupFilter(SerializationInfo info, StreamingContext context)

		#endregion Constructors

		#region Base Class Overrides

		#region GetObjectData

		/// <summary>
		/// Populates a <see cref="System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize this instance.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> to populate with data.</param>
		/// <param name="context"> The destination <see cref="System.Runtime.Serialization.StreamingContext"/> for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
            if (ShouldSerializeAccessibleDescription())
            {
                Utils.SerializeProperty(info, "AccessibleDescription", this.accessibleDescription);
            }

            if (this.ShouldSerializeAccessibleName())
            {
                Utils.SerializeProperty(info, "AccessibleName", this.accessibleName);
            }

            if (ShouldSerializeGroups())
            {
                Utils.SerializeProperty(info, "Groups", this.groups);
            }

            if (base.ShouldSerializeKey())
            {
                Utils.SerializeProperty(info, "Key", this.Key);
            }

            if (ShouldSerializeTag())
            {
                this.SerializeTag(info);
            }

            if (ShouldSerializeText())
            {
                Utils.SerializeProperty(info, "Text", this.text);
            }
		}

		#endregion //GetObjectData

        #region ISerializable.GetObjectData
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        #endregion // ISerializable.GetObjectData

        #region OnDeserialization

        /// <summary>
        /// Called at the completion of deserialization
        /// </summary>
        /// <param name="sender">The object that supplied the <see cref="SerializationInfo"/> with the serialized data (passed in via the constructor).</param>
        protected virtual void OnDeserialization(object sender)
        {
        }
        #endregion // OnDeserialization

        #region ISerializable.OnDeserialization

        /// <summary>
        /// The deserialized groups collection must be initialized with this owner and have its
        /// change event subscribed before the virtual hook runs, otherwise key changes in it would
        /// not reach this filter or the gallery.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.groups != null)
            {
                this.groups.Initialize(this);
                this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            this.OnDeserialization(sender);
        }

        #endregion  // ISerializable.OnDeserialization

		#region OnDispose

		/// <summary>
		/// Called when the object has been disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if (this.groups != null)
			{
				// The handler is detached before disposal so that events raised while the groups
				// collection tears down do not come back into this filter.
				this.groups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.groups.Dispose();
				this.groups = null;
			}

			base.OnDispose();
		}

		#endregion OnDispose

        #region OnRemovedFromCollection

        /// <summary>
        /// Invoked when the <see cref="GalleryToolItemGroupFilter"/> has been removed from a collection.
        /// </summary>
        /// <param name="collection">The collection from which the item has been removed.</param>
        protected override void OnRemovedFromCollection(KeyedSubObjectsCollectionBase collection)
        {
            base.OnRemovedFromCollection(collection);

            // Groups is cleared only when the filter leaves its primary collection; removal from
            // any other collection leaves its group keys in place. Clear goes through the Groups
            // getter, so an empty collection is created if none existed.
            if (this.PrimaryCollection == collection)
            {
                this.Groups.Clear();
            }
        }

        #endregion //OnRemovedFromCollection

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property has been changed on a sub-object.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
            // Only changes from this filter's own groups collection are handled; other sources are
            // ignored and are not forwarded.
            if (this.groups == propChange.Source)
            {
                // When the selected filter's keys change, every group in the gallery is
                // re-evaluated. For example, with groups A, B, C and keys {A, C}, A and C become
                // filtered in and B filtered out.
                if (propChange.PropId.Equals(PropertyIds.Groups) &&
                    this.isSelected)
                {
                    PopupGalleryTool tool = this.GalleryTool;
                    if (tool != null)
                    {
                        foreach (GalleryToolItemGroup group in tool.Groups)
                        {
                            group.SetIsFilteredInInternal(this.Groups.Contains(group));
                        }
                    }
                }

                // The change is forwarded as Groups whether or not the filter is selected, so
                // owners see key edits even on an unselected filter.
                this.NotifyPropChange(PropertyIds.Groups, propChange);
            }
		}

		#endregion OnSubObjectPropChanged

		#region ShouldSerializeKey

		/// <summary>
		/// Returns a boolean flag indicating if the Key should be serialized.
		/// </summary>
		/// <returns>Returns false.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerializeKey()
		{
			// The key is never written by GetObjectData because this returns false; a filter
			// restored from a stream only gets a key if the stream holds a "Key" entry.
			return false;
		}

		#endregion // ShouldSerializeKey

		#region ToString

		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>A string that represents the contents of this instance.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			bool hasText = false;

			string text = this.Text;

			// Output forms: "Text - [Key]" when both are set, "[Key]" with only a key, "Text "
			// with only text, and a single space when both are empty, so the result is never an
			// empty string.
			if ( text != null && text.Length > 0 )
			{
				sb.Append( text );

				hasText = true;
			}

			string key  = this.Key;

			if ( key != null && key.Length > 0 )
			{
				if ( hasText )
					sb.Append( " - [" );
				else
					sb.Append( "[" );

				sb.Append( this.Key );
				sb.Append( "]" );
			}
			else
			{
				sb.Append( " " );
			}

			return sb.ToString();
		}

		#endregion ToString

		#endregion Base Class Overrides

		#region Methods

		#region Internals

		#region HookupAllSubObjects

		internal void HookupAllSubObjects()
		{
			if (null != this.groups)
			{
				this.groups.HookupAllSubObjects();
			}
		}

		#endregion HookupAllSubObjects

        #region SetIsSelectedInternal

        /// <summary>
        /// Setting the selection state pushes the same value to each group listed by this filter;
        /// groups not listed are left as they are.
        /// </summary>
        internal void SetIsSelectedInternal(bool value)
        {
            this.isSelected = value;

            // The field is checked rather than the Groups getter so that deselecting a filter with
            // no keys does not create an empty collection.
            if (this.groups != null)
            {
                foreach (GalleryToolItemGroup group in this.Groups)
                {
                    group.SetIsFilteredInInternal(value);
                }
            }
        }

        #endregion // SetIsSelectedInternal

		#region UnhookAllSubObjects

		internal void UnhookAllSubObjects()
		{
			if (null != this.groups)
			{
				this.groups.UnhookAllSubObjects();
			}
		}

		#endregion UnhookAllSubObjects

		#region VerifyNotOwned

		/// <summary>
		/// A filter may belong to only one GalleryToolItemGroupFilterCollection at a time, and
		/// adding one that already has a parent throws.
		/// </summary>
		internal void VerifyNotOwned()
		{
			if (null != this.ParentCollection)
			{
				throw new InvalidOperationException("This group filter is already owned by another collection.");
			}
		}

		#endregion VerifyNotOwned

		#endregion Internals

		#region Protected

        #region Clone

        /// <summary>
        /// Creates a new instance of the <see cref="GalleryToolItemGroupFilter"/> object that is a copy of the current instance.
        /// </summary>
        /// <returns>A new <see cref="GalleryToolItemGroupFilter"/> object that is a copy of the current instance.</returns>
        protected internal virtual GalleryToolItemGroupFilter Clone()
        {
            // The copy has the same key, so it cannot be added to the same collection as the
            // source while duplicate keys are disallowed.
            GalleryToolItemGroupFilter copy = new GalleryToolItemGroupFilter(this.Key, this.text);
            copy.InitializeFrom(this);
            return copy;
        }

        #endregion Clone

        #region InitializeFrom

        /// <summary>
        /// Copies the specified filter.
        /// </summary>
        /// <param name="filter">The filter to copy.</param>
        protected virtual void InitializeFrom(GalleryToolItemGroupFilter filter)
        {
            this.accessibleDescription = filter.accessibleDescription;
            this.accessibleName = filter.accessibleName;

            if (filter.groups != null)
            {
                // The groups collection is cloned with the copy as its new owner and subscribed so
                // the copy hears its own key changes; the source's collection is not shared.
                this.groups = filter.groups.Clone(this);
                this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // The selection flag is copied as is, but no groups are re-filtered here; that only
            // happens through SetIsSelectedInternal.
            this.isSelected = filter.isSelected;
        }

        #endregion // InitializeFrom

		#endregion Protected

		#endregion Methods

		#region Properties

		#region Public

		#region AccessibleDescription

		/// <summary>
		/// Gets/sets the accessible description.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// This property returns/sets a string that is used in accessibility support. It is used to provide a description of this filter that can be read by screen readers for the visually impaired.
		/// </para>
		/// </value>
		/// <remarks>
		/// <p class="body">When not set, this property returns null.</p>
		/// </remarks>
        [LocalizedDescription("LD_GalleryToolItemGroupFilter_P_AccessibleDescription")]
        [LocalizedCategory("LC_Accessibility")]
		public string AccessibleDescription
		{
			get { return this.accessibleDescription;    }
			set
			{
				// Assigning an equal value raises no change notification.
				if (this.accessibleDescription != value)
				{
					this.accessibleDescription  = value;

					this.NotifyPropChange(PropertyIds.AccessibleDescription);
				}
			}
		}

        /// <summary>
        /// Returns true if the <see cref="AccessibleDescription"/> contains a non-default value.
        /// </summary>
        protected bool ShouldSerializeAccessibleDescription()
        {
            return this.AccessibleDescription != null;
        }

		/// <summary>
		/// Resets the <see cref="AccessibleDescription"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleDescription()
		{
			this.AccessibleDescription = defaultAccessibleDescription;
		}

		#endregion AccessibleDescription

		#region AccessibleName

		/// <summary>
		/// Gets/sets the accessible name.
		/// </summary>
		/// <value>
		/// <para class="body">
		/// This property returns/sets a string that is used in accessibility support. It is used to provide a name for this filter that can be read by screen readers for the visually impaired.
		/// </para>
		/// </value>
		/// <remarks>
		/// <p class="body">When not set, this property returns null.</p>
		/// <p class="body">If this is not set, <see cref="GalleryToolItemGroupFilter.Text"/> will be used to 
        /// provide the accessible name for the filter instead.</p>
		/// </remarks>
        [LocalizedDescription("LD_GalleryToolItemGroupFilter_P_AccessibleName")]
        [LocalizedCategory("LC_Accessibility")]
		public string AccessibleName
		{
			get { return this.accessibleName;   }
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
        /// Returns true if the <see cref="AccessibleName"/> contains a non-default value.
        /// </summary>
        protected bool ShouldSerializeAccessibleName()
        {
            return this.AccessibleName != null;
        }

        /// <summary>
        /// Resets the <see cref="AccessibleName"/> to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAccessibleName()
		{
			this.AccessibleName = defaultAccessibleName;
		}

		#endregion AccessibleName

		#region Groups

        /// <summary>
        /// Returns the <see cref="GalleryToolItemGroupKeysCollection"/> containing the keys of <see cref="GalleryToolItemGroup"/>
        /// instances that should be shown for this filter.
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemGroupFilter_P_Groups")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GalleryToolItemGroupKeysCollection Groups
		{
			get 
			{ 
				// The collection is created lazily and subscribed once; ShouldSerializeGroups and
				// ResetGroups read the field so they do not force it into existence.
				if ( this.groups == null )
				{
					this.groups = new GalleryToolItemGroupKeysCollection( this );
					this.groups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.groups; 
			}
		}

        /// <summary>
        /// Returns a boolean flag indicating if the Groups should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeGroups()
        {
            // An empty groups collection, or one never created, is not serialized.
            return this.groups != null && this.groups.ShouldSerialize();
        }

        /// <summary>
        /// Resets the collection to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroups()
        {
            // Only the existing collection is reset; a null one is left null.
            if (this.groups != null)
                this.groups.Reset();
        }
		#endregion Groups

        #region Index

        /// <summary>
        /// Returns the index of this item in its associated collection.
        /// </summary>
        public int Index
        {
            get
            {
                GalleryToolItemGroupFilterCollection coll = this.ParentCollection;

                if (coll == null)
                    return -1;

                // we cache the index so we don't have to keep playing this game
                if (this.cachedIndex < 0 ||
                    this.cachedIndex >= coll.Count ||
                    this != coll[this.cachedIndex])
                {
                    this.cachedIndex = coll.IndexOf(this);
                }

                return this.cachedIndex;
            }
        }

        #endregion // Index

        #region IsSelected

        /// <summary>
        /// Returns a boolean indicating if this filter is currently selected on its associated <see cref="PopupGalleryTool"/> instance.
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            get { return this.isSelected; }
        }

        #endregion // IsSelected

        #region ParentCollection

        /// <summary>
		/// Returns the associated <see cref="GalleryToolItemGroupFilterCollection"/>.
		/// </summary>
        [Browsable(false)]
        public GalleryToolItemGroupFilterCollection ParentCollection
		{
			get { return this.PrimaryCollection as GalleryToolItemGroupFilterCollection; }
		}

		#endregion ParentCollection

        #region Text

		/// <summary>
        /// Gets/sets the text displayed for this filter item in the associated <see cref="PopupGalleryTool"/> instance.
		/// </summary>
        [LocalizedDescription("LD_GalleryToolItemGroupFilter_P_Text")]
        [LocalizedCategory("LC_Data")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Text
		{
            get { return this.text; }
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
        /// Returns a boolean flag indicating if the Text should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeText()
        {
            return this.text != null;
        }

        /// <summary>
        /// Resets <see cref="Text"/> to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetText()
        {
            // Null is the default text, and it stops Text from being serialized.
            this.Text = null;
        }

        #endregion Text

		#endregion Public

        #region Internals

        #region GalleryTool

        /// <summary>
        /// This returns null while the filter is not in a GalleryToolItemGroupFilterCollection.
        /// </summary>
        internal PopupGalleryTool GalleryTool
        {
            get
            {
                GalleryToolItemGroupFilterCollection parentCollection = this.ParentCollection;
                if (parentCollection == null)
                    return null;

                return parentCollection.GalleryTool;
            }
        }

        #endregion // GalleryTool

        #endregion

        #endregion Properties

        #region GalleryToolItemGroupFilterConverter

        /// <summary>
        /// Converts <see cref="GalleryToolItemGroupFilter"/> objects from one type to another.
        /// </summary>
        public class GalleryToolItemGroupFilterConverter : System.ComponentModel.ExpandableObjectConverter
        {
            #region Base Class Overrides

            #region CanConvertTo
            public override bool CanConvertTo( ITypeDescriptorContext context, System.Type destinationType )
            {
                // Supporting InstanceDescriptor lets the designer emit a constructor call for each
                // filter in generated code.
                if ( destinationType == typeof( InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            #endregion // CanConvertTo

            #region ConvertTo
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType )
            {
                if ( destinationType == typeof( InstanceDescriptor ) )
                {
                    // This targets the (key, text, groupKeys) constructor, so Key, Text and the
                    // group keys are the only state written this way; accessible text and Tag are
                    // not included.
                    ConstructorInfo ci = typeof(GalleryToolItemGroupFilter).GetConstructor(new Type[] {typeof(string), typeof(string), typeof(string[])} );

                    GalleryToolItemGroupFilter filter = (GalleryToolItemGroupFilter)value;

                    string[] keys;

                    // An empty array is passed rather than null because that constructor reads
                    // groupKeys.Length.
                    if (filter.groups == null)
                        keys = new string[0];
                    else
                        keys = filter.groups.GetKeys();

                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci,
                        new object[] { filter.Key, filter.text, keys }, false );
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }

            #endregion // ConvertTo

            #endregion Base Class Overrides
        }
        #endregion GalleryToolItemGroupFilterConverter
    }

	#endregion GalleryToolItemGroupFilter class
}
