using System;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Contains formatting properties that are applied to group headers.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class GalleryToolItemGroupSettings : SubObjectBase, System.Runtime.Serialization.ISerializable, System.Runtime.Serialization.IDeserializationCallback
    {
        #region Private Members

        /// <summary>
        /// Expected to be a PopupGalleryTool or a GalleryToolItemGroup. Any other owner leaves
        /// ToolbarsManager null.
        /// </summary>
        private object owner;

        // Appearance that controls the appearance of the header and its elements
        private AppearanceHolder headerAppearanceHolder;
        private AppearanceHolder itemAreaAppearanceHolder;

        // Indicates whether a header should be displayed
        private DefaultableBoolean showHeader;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="GalleryToolItemGroupSettings"/>
        /// </summary>
        /// <param name="owner">The object that owns the settings.</param>
        public GalleryToolItemGroupSettings(object owner)
        {
            this.Initialize(owner);
        }

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        protected GalleryToolItemGroupSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            // Only entries written by GetObjectData are read, and unknown names are skipped. A
            // missing entry leaves its field as the field initializer left it, so an appearance
            // holder stays null. The owner is not set here, so it must be supplied later through
            // Initialize.
            System.Runtime.Serialization.SerializationInfoEnumerator serEnum = info.GetEnumerator();

            while ( serEnum.MoveNext() )
            {
                System.Runtime.Serialization.SerializationEntry entry = serEnum.Current;

                switch (entry.Name)
                {
                    case "HeaderAppearance":
                        this.headerAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "ItemAreaAppearance":
                        this.itemAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "ShowHeader":
                        this.showHeader = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), DefaultableBoolean.Default );
                        break;
                    case "Tag":
                        this.DeserializeTag( entry );
                        break;
                }
            }
        }

        #endregion //Constructor

        #region ISerializable Members

        /// <summary>
        /// Forwards to the protected virtual method so derived classes can add their own entries.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            this.GetObjectData( info, context );
        }


        void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization(object sender)
        {
            // The deserialization constructor does not subscribe to the holders, so it is done
            // here. Without this, edits to a restored appearance would never raise
            // HeaderAppearance or ItemAreaAppearance changes.
            if ( this.headerAppearanceHolder != null )
            {
                this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                UltraToolbarsManager tm = this.ToolbarsManager;

                // With no reachable manager the collection stays unset. The property getters
                // attach it again on each access.
                if ( tm != null )
                    this.headerAppearanceHolder.Collection = tm.Appearances;
            }

            if ( this.itemAreaAppearanceHolder != null )
            {
                this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                UltraToolbarsManager tm = this.ToolbarsManager;

                if ( tm != null )
                    this.itemAreaAppearanceHolder.Collection = tm.Appearances;
            }

            this.OnDeserialization(sender);
        }

        #endregion //ISerializable Members

        #region Base class overrides

        #region OnDispose

        /// <summary>
		/// Called when the subobject is about to be disposed.		
		/// </summary>
		protected override void OnDispose()
		{
            // Unsubscribes so the holders no longer call back into this disposed object.
            if ( this.headerAppearanceHolder != null )
            {
                this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.headerAppearanceHolder = null;
            }

            if ( this.itemAreaAppearanceHolder != null )
            {
                this.itemAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.itemAreaAppearanceHolder = null;
            }

			this.owner = null;

			base.OnDispose();
		}
		#endregion //OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
		/// Called when a sub-object notifies its property has changed.
		/// </summary>
		/// <param name="propChange">Change notification details</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Maps a change coming from an appearance to the property that owns it. HasXxx is
			// checked first, so the holder is known to be non-null. Changes from any other source
			// are not forwarded.
			if (this.HasHeaderAppearance && this.headerAppearanceHolder.RootAppearance == propChange.Source)
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
			else if (this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.RootAppearance == propChange.Source)
				this.NotifyPropChange( PropertyIds.ItemAreaAppearance, propChange );
		}
		#endregion //OnSubObjectPropChanged

        #region ToString

        /// <summary>
		/// Returns a string containing the number of set properties.
		/// </summary>
		/// <returns>A string</returns>
		public override string ToString( )
		{
			// Used as the property grid summary. For example, header appearance plus ShowHeader
			// gives "2 Properties Modified", and with nothing set the text is empty.
			int totalSet = 0;

			if (this.ShouldSerializeHeaderAppearance())
				totalSet++;

			if (this.ShouldSerializeItemAreaAppearance())
				totalSet++;

			if ( this.ShouldSerializeShowHeader() )
				totalSet++;

            if (this.ShouldSerializeTag())
                totalSet ++;

            if (totalSet == 1)
				return "1 Property Modified";
			else if (totalSet > 1)
				return totalSet + " Properties Modified";

			return string.Empty;
		}
        #endregion //ToString

        #endregion //Base class overrides

        #region Methods

        #region Public
        /// <summary>
        /// Resets all properties to their default settings.
        /// </summary>
        public void Reset()
        {
            this.ResetHeaderAppearance();
            this.ResetItemAreaAppearance();
            this.ResetShowHeader();

            // Tag is reset along with the three properties.
            this.ResetTag();
        }

        /// <summary>
        /// Returns true if any properties have been set to non-default settings.
        /// </summary>
        /// <returns>True of any properties have been set to non default settings.</returns>
        public bool ShouldSerialize()
        {
            // Short-circuits on the first property that differs from its default.
            return this.ShouldSerializeHeaderAppearance() ||                                
                   this.ShouldSerializeItemAreaAppearance() ||
                   this.ShouldSerializeShowHeader() ||
                   this.ShouldSerializeTag();
        }
        #endregion // Public

        #region Protected

        #region GetObjectData

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        ///<summary>
        /// Populates the serialization info with the data needed to serialize this object.
        ///</summary>
        protected virtual void GetObjectData(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context )
        {
            // Only non-default values are written. The entry names must match the cases in the
            // deserialization constructor, or a value is silently dropped on load.
            if ( this.ShouldSerializeHeaderAppearance() )
                Utils.SerializeProperty( info, "HeaderAppearance", this.headerAppearanceHolder );

            if ( this.ShouldSerializeItemAreaAppearance() )
                Utils.SerializeProperty( info, "ItemAreaAppearance", this.itemAreaAppearanceHolder );

            if ( this.ShouldSerializeShowHeader() )
                Utils.SerializeProperty( info, "ShowHeader", this.showHeader );

            if ( this.ShouldSerializeTag() )
                this.SerializeTag( info );
        }
        #endregion //GetObjectData

        #region InitializeFrom
        /// <summary>
        /// Copies the settings of another object to this object.
        /// </summary>
        /// <param name="settings">The settings to copy</param>
        protected virtual void InitializeFrom( GalleryToolItemGroupSettings settings )
        {
            // Appearances are cloned so the two settings objects never share an appearance
            // instance. Unassigned ones are left as they are on this object.
            if ( settings.HasHeaderAppearance )
                this.HeaderAppearance = (AppearanceBase)settings.HeaderAppearance.Clone();

            if ( settings.HasItemAreaAppearance )
                this.ItemAreaAppearance = (AppearanceBase)settings.ItemAreaAppearance.Clone();

            // Assigned to the field directly, so no ShowHeader change notification is raised.
            this.showHeader = settings.showHeader;
        }
        #endregion //InitializeFrom

        #region OnDeserialization
        /// <summary>
        /// Called during deserialization
        /// </summary>		
        protected virtual void OnDeserialization( object sender )
        {
        }
        #endregion //OnDeserialization

        #endregion //Protected

        #region Internal

        internal void Initialize(object owner)
        {
            this.owner = owner;
        }

        #region Clone

        /// <summary>
        /// The copy is built with newOwner before InitializeFrom runs. This lets the appearance
        /// setters resolve the new owner's manager.
        /// </summary>
        internal protected virtual GalleryToolItemGroupSettings Clone( object newOwner )
        {
            GalleryToolItemGroupSettings newItem = new GalleryToolItemGroupSettings( newOwner );

            newItem.InitializeFrom( this );

            return newItem;
        }
        #endregion //Clone

        #endregion // Internal

        #endregion //Methods

        #region Properties

        #region Public

        #region HeaderAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the header.
        /// </summary>
        /// <remarks>
        /// <para class="body">The HeaderAppearance property is used to get or set the Appearance object whose settings are applied to the header.</para></remarks>
        [LocalizedDescription("LD_GalleryToolItemGroupSettings_P_HeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase HeaderAppearance
        {
            get
            {
				// Created lazily. The handler is attached only here at creation, so it is never
				// added twice.
				if ( this.headerAppearanceHolder == null )
				{
					this.headerAppearanceHolder = new AppearanceHolder();
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

                // Re-applied on every get, because the owner may reach a manager only after the
                // holder was created.
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.headerAppearanceHolder, this.ToolbarsManager);
                return this.headerAppearanceHolder.Appearance;
            }
            set
            {
				// Skips the assignment and the notification when value is already the assigned
				// appearance. If nothing is assigned yet, it always assigns.
				if ( this.headerAppearanceHolder == null || 
					this.headerAppearanceHolder.HasAppearance == false ||
					value != this.headerAppearanceHolder.Appearance)
                {
					if ( this.headerAppearanceHolder == null )
					{
						this.headerAppearanceHolder = new AppearanceHolder();
						this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.headerAppearanceHolder, this.ToolbarsManager);
                    this.headerAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.HeaderAppearance);
                }
            }
        }

        /// <summary>
		/// Returns true if the header has an appearance assigned.
		/// </summary>
        [Browsable(false),DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasHeaderAppearance
        {
			get 
			{ 
				// Unlike the getter, this never creates a holder, so it can be tested without
				// allocating one.
				return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance; 
			}
        }
        
        /// <summary>
		/// Determines whether the <see cref="GalleryToolItemGroupSettings.HeaderAppearance"/> should be persisted or serialized.
		/// </summary>
		/// <returns>True if the Appearance is not the default appearance.</returns>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderAppearance()
		{
			// Notifies only when an appearance was actually assigned.
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.HeaderAppearance);
			}
		}
        #endregion //HeaderAppearance

        #region ItemAreaAppearance

        /// <summary>
        /// Returns or sets the appearance object whose settings are applied to the item area.
        /// </summary>
        /// <remarks>
        /// <para class="body">The ItemAreaAppearance property is used to get or set the Appearance object whose settings are applied to the item area.</para></remarks>
        [LocalizedDescription("LD_GalleryToolItemGroupSettings_P_ItemAreaAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ItemAreaAppearance
        {
            get
            {
                // Same lazy creation and single subscription as HeaderAppearance.
                if (this.itemAreaAppearanceHolder == null)
                {
                    this.itemAreaAppearanceHolder = new AppearanceHolder();
                    this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.itemAreaAppearanceHolder, this.ToolbarsManager);
                return this.itemAreaAppearanceHolder.Appearance;
            }
            set
            {
                // Same no-op rule as the HeaderAppearance setter.
                if (this.itemAreaAppearanceHolder == null ||
                    this.itemAreaAppearanceHolder.HasAppearance == false ||
                    value != this.itemAreaAppearanceHolder.Appearance)
                {
                    if (this.itemAreaAppearanceHolder == null)
                    {
                        this.itemAreaAppearanceHolder = new AppearanceHolder();
                        this.itemAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.itemAreaAppearanceHolder, this.ToolbarsManager);
                    this.itemAreaAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.ItemAreaAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if the item area has an appearance assigned.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public bool HasItemAreaAppearance
        {
            get
            {
                // Does not create a holder.
                return this.itemAreaAppearanceHolder != null && this.itemAreaAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Determines whether the <see cref="GalleryToolItemGroupSettings.ItemAreaAppearance"/> should be persisted or serialized.
        /// </summary>
        /// <returns>True if the Appearance is not the default appearance.</returns>
        protected bool ShouldSerializeItemAreaAppearance()
        {
            return this.HasItemAreaAppearance && this.itemAreaAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the Appearance to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetItemAreaAppearance()
        {
            if (this.HasItemAreaAppearance)
            {
                this.itemAreaAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.ItemAreaAppearance);
            }
        }
        #endregion //ItemAreaAppearance

        #region ShowHeader

        /// <summary>
        /// Returns or sets a value that determines whether a header is shown for a given group
        /// </summary>
        [LocalizedDescription("LD_GalleryToolItemGroupSettings_P_ShowHeader")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean ShowHeader
        {
            get
            {
                return this.showHeader;
            }
            set
            {
                // Setting the current value raises no notification.
                if ( this.showHeader != value )
                {
                    this.showHeader = value;
                    this.NotifyPropChange( PropertyIds.ShowHeader );
                }
            }
        }

        /// <summary>
		/// Determines whether the <see cref="GalleryToolItemGroupSettings.ShowHeader"/> should be persisted or serialized.
		/// </summary>
		/// <returns>True if the property has been modified.</returns>
		protected internal bool ShouldSerializeShowHeader()
		{
			// Default is the unset state, so it is neither persisted nor counted by ToString.
			return this.ShowHeader != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="GalleryToolItemGroupSettings.ShowHeader"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowHeader()
		{
			// Goes through the setter so a change notification fires when the value was not
			// Default.
			this.ShowHeader = DefaultableBoolean.Default;
        }
        #endregion //ShowHeader

        #endregion //Public

        #region Private

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                // The tool is checked first. A group without a GalleryTool yields null.
                PopupGalleryTool galleryTool = this.owner as PopupGalleryTool;

                if ( galleryTool != null )
                    return galleryTool.ToolbarsManager;

                GalleryToolItemGroup group = this.owner as GalleryToolItemGroup;

                if ( group != null )
                    return group.GalleryTool != null 
                            ? group.GalleryTool.ToolbarsManager
                            : null;

                return null;
            }
        }

        #endregion //Private

        #endregion //Properties	
    }
}
