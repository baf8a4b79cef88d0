using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Notifications;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarItemSettings	
	/// <summary>
	/// Configures default options for explorer bar items.
	/// </summary>
	[Serializable()] 
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraExplorerBarItemSettings: UltraExplorerBarSettingsBase, ISerializable, INotificationBadgeSettingsOwner
	{
		#region Constants

		/// <summary>
		/// Height 0 and Indent -1 are the values treated as "not set" by ShouldSerializeHeight,
		/// ShouldSerializeIndent and the matching Reset methods.
		/// </summary>
		internal	const	int		defaultHeight	= 0;
		/// <summary>
		/// Because the default is -1, an explicit Indent of 0 counts as non-default and is
		/// serialized.
		/// </summary>
		internal	const	int		defaultIndent	= -1;

		#endregion Constants

		#region Private Vars
 
		// private vars
		private ItemDragStyle allowDragCopy;
		private ItemDragStyle allowDragMove;
		private int height;
		/// <summary>
		/// The initializer runs before any constructor body, including the deserialization one.
		/// Both new and deserialized instances therefore start at -1 rather than the int default of
		/// 0.
		/// </summary>
		private int indent = defaultIndent;
		private ItemHotTrackStyle	hotTrackStyle;
		private UIElementBorderStyle hotTrackBorderStyle;
		private ItemStyle style;
		private DefaultableBoolean useDefaultImage;
		private UltraExplorerBarItemAppearances appearancesSmall;
		private UltraExplorerBarItemAppearances appearancesLarge;
		private DefaultableBoolean enabled;
		private SeparatorStyle separatorStyle;
		private DefaultableBoolean reserveImageSpace;
		private NotificationBadgeSettings notificationBadgeSettings;

		#endregion Private Vars
	
		#region Constructor

		internal UltraExplorerBarItemSettings( object owner ): base( owner )
		{
		}

		internal UltraExplorerBarItemSettings(): base( null )
		{
		}

		// ***************************************************************************
        //  Constructor used for deserialization
        // ***************************************************************************
        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        protected UltraExplorerBarItemSettings( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
            : base( info, context )
        {
            // Get the set of serialized data members and assign them to the new instance.
            System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

            // Every entry is visited and unknown names fall through the switch, so entries written
            // by the base class are ignored here. A name that is absent leaves the field at its
            // initial value, for example Indent stays -1.
            while ( enumerator.MoveNext() )
            {
                SerializationEntry entry = enumerator.Current;

                // Assign the deserialized data member to the corresponding field.
                // NOTE: DO NOT localize the strings used to compare against the Name property of the
                // SerializationEntry objects.
                switch ( entry.Name )
                {
                    // These names must match, character for character, the names written in
                    // GetObjectData.
                    case "AllowDragCopy":
						this.allowDragCopy = (ItemDragStyle)Utils.DeserializeProperty( entry, typeof(ItemDragStyle), this.allowDragCopy );
						break;
 
					case "AllowDragMove":
						this.allowDragMove = (ItemDragStyle)Utils.DeserializeProperty( entry, typeof(ItemDragStyle), this.allowDragMove );
						break;

					case "AppearancesLarge":
						this.appearancesLarge = (UltraExplorerBarItemAppearances)Utils.DeserializeProperty( entry, typeof(UltraExplorerBarItemAppearances), this.appearancesLarge );
						break;

					case "AppearancesSmall":
						this.appearancesSmall = (UltraExplorerBarItemAppearances)Utils.DeserializeProperty( entry, typeof(UltraExplorerBarItemAppearances), this.appearancesSmall );
						break;

					case "Enabled":
						this.enabled = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.enabled );
						break;

					case "Height":
						this.height = (int)Utils.DeserializeProperty( entry, typeof(int), this.height );
						break;

					case "HotTrackStyle":
						this.hotTrackStyle = (ItemHotTrackStyle)Utils.DeserializeProperty( entry, typeof(ItemHotTrackStyle), this.hotTrackStyle );
						break;
					case "HotTrackBorderStyle":
						this.hotTrackBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), this.hotTrackBorderStyle );
						break;

					case "Indent":
						this.indent = (int)Utils.DeserializeProperty( entry, typeof(int), this.indent );
						break;

					case "NotificationBadgeSettings":
						// Goes through the property setter rather than the field, so the
						// deserialized instance gets the SubObjectPropChanged handler attached.
						// The setter also raises a property change. Every other entry is assigned
						// straight to its field.
						this.NotificationBadgeSettings = (NotificationBadgeSettings)Utils.DeserializeProperty( entry, typeof(NotificationBadgeSettings), this.notificationBadgeSettings );
						break;

					case "Style":
						this.style = (ItemStyle)Utils.DeserializeProperty( entry, typeof(ItemStyle), this.style );
						break;

					case "UseDefaultImage":
						this.useDefaultImage = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.useDefaultImage );
						break;

					case "SeparatorStyle":
						this.separatorStyle = (SeparatorStyle)Utils.DeserializeProperty( entry, typeof(SeparatorStyle), this.separatorStyle );
						break;

					case "ReserveImageSpace":
						this.reserveImageSpace = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.reserveImageSpace );
						break;
				}
			}
		}
		
		/// <summary>
		/// Callers linking to this method must hold the SerializationFormatter security permission.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Base data is written first. Each property below is written only when it differs from
			// its default, so a round trip restores defaults by omission. For example, Height 0 is
			// not written and reads back as 0.
			base.GetObjectData( info, context );

			// Add the serialized information for each member field to the serialization Info object.
			// NOTE: DO NOT localize these strings as this is the names that will be used to
			// serialize the data and will, therefore, need to be the same when deserializing.
			if ( this.ShouldSerializeAllowDragCopy() )
				Utils.SerializeProperty( info, "AllowDragCopy", this.allowDragCopy );

			// Each name written here must equal the case label used in the deserialization
			// constructor, or the value is silently dropped on load.
			if ( this.ShouldSerializeAllowDragMove() )
				Utils.SerializeProperty( info, "AllowDragMove", this.allowDragMove );

			if ( this.ShouldSerializeAppearancesLarge() )
				Utils.SerializeProperty( info, "AppearancesLarge", this.appearancesLarge );

			if ( this.ShouldSerializeAppearancesSmall() )
				Utils.SerializeProperty( info, "AppearancesSmall", this.appearancesSmall );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeHeight() )
				Utils.SerializeProperty( info, "Height", this.height );

			if ( this.ShouldSerializeHotTrackStyle() )
				Utils.SerializeProperty( info, "HotTrackStyle", this.hotTrackStyle );

			if ( this.ShouldSerializeHotTrackBorderStyle() )
				Utils.SerializeProperty( info, "HotTrackBorderStyle", this.hotTrackBorderStyle );

			if ( this.ShouldSerializeIndent() )
				Utils.SerializeProperty( info, "Indent", this.indent );

			// The badge settings are written only when the instance exists and reports non-default
			// values. Merely reading the property never causes them to be saved.
			if ( this.ShouldSerializeNotificationBadgeSettings() )
				Utils.SerializeProperty( info, "NotificationBadgeSettings", this.notificationBadgeSettings );

			if ( this.ShouldSerializeStyle() )
				Utils.SerializeProperty( info, "Style", this.style );

			if ( this.ShouldSerializeUseDefaultImage() )
				Utils.SerializeProperty( info, "UseDefaultImage", this.useDefaultImage );

			if ( this.ShouldSerializeSeparatorStyle() )
				Utils.SerializeProperty( info, "SeparatorStyle", this.separatorStyle );

			if ( this.ShouldSerializeReserveImageSpace() )
				Utils.SerializeProperty( info, "ReserveImageSpace", this.reserveImageSpace );
        } 

		internal protected override void Initialize( object owner )
		{
			base.Initialize( owner );

			// The Has checks keep Initialize from creating appearance containers through the lazy
			// getters when none were ever used.
			if ( this.HasAppearancesLarge )
				this.AppearancesLarge.Initialize( this );

			if ( this.HasAppearancesSmall )
				this.AppearancesSmall.Initialize( this );
		}

		#endregion Constructor

		#region Dispose

		/// <summary>
		/// Disposes of the object.
		/// </summary>
		protected override void OnDispose()
		{
			// Unhooks the handler before disposing, so the disposed badge settings cannot raise
			// changes into this object. Clearing the field makes HasNotificationBadgeSettings
			// report false afterwards.
			if (null != this.notificationBadgeSettings)
			{
				this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.notificationBadgeSettings.Dispose( );
				this.notificationBadgeSettings = null;
			}

			// Base disposal runs last, after the owned badge settings are released.
			base.OnDispose();
		}

		#endregion Dispose

		#region Public Properties
        
		/// <summary>
		/// Indicates whether the Item allows both a copy and move of the item.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AllowDragCopy")]
		[LocalizedCategory("LC_Behavior")]
		public ItemDragStyle AllowDragCopy
		{
			get	
			{ 
				return this.allowDragCopy; 
			}
			set	
			{ 
				// The modification check runs before the comparison, so even assigning the current
				// value is subject to it. A change notification is raised only when the value
				// actually changes. The other setters follow the same pattern.
				this.VerifyCanBeModified();

				if ( value != this.allowDragCopy )
				{
					this.allowDragCopy = value;

					this.NotifyPropChange( PropertyIds.AllowDragCopy );
				}
			}  
		}

		/// <summary>
		/// Indicates whether the Item allows moves.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AllowDragMove")]
		[LocalizedCategory("LC_Behavior")]
		public ItemDragStyle AllowDragMove
		{
			get	
			{ 
				return this.allowDragMove; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.allowDragMove )
				{
					this.allowDragMove = value;

					this.NotifyPropChange( PropertyIds.AllowDragMove );
				}
			}  
		}

		/// <summary>
		/// Returns or sets the small item appearance object container.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AppearancesSmall")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public UltraExplorerBarItemAppearances AppearancesSmall
		{
			get
			{
				// Created on first access and subscribed, so changes inside the container reach
				// OnSubObjectPropChanged and are re-raised as AppearancesSmall changes.
				if ( this.appearancesSmall == null )
				{
					this.appearancesSmall = new UltraExplorerBarItemAppearances( this );
					this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesSmall;
			}
		}

		/// <summary>
		/// Returns true if the AppearancesSmall property has been set to a non-default value (read-only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearancesSmall
		{
			get
			{
				// True as soon as the getter has ever been read, even if every appearance in it is
				// still default.
				return ( null != this.appearancesSmall );
			}
		}

		/// <summary>
		/// Returns or sets the large item appearance object container.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_AppearancesLarge")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public UltraExplorerBarItemAppearances AppearancesLarge
		{
			get
			{
				// Created on first access and subscribed, so nested changes surface as
				// AppearancesLarge changes.
				if ( this.appearancesLarge == null )
				{
					this.appearancesLarge = new UltraExplorerBarItemAppearances( this );
					this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearancesLarge;
			}
		}

		/// <summary>
		/// Returns true if the AppearancesLarge property has been set to a non-default value (read-only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearancesLarge
		{
			get
			{
				return ( null != this.appearancesLarge );
			}
		}

		/// <summary>
		/// Returns or sets whether the item is enabled.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Enabled")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean Enabled
		{
			get	
			{ 
				return this.enabled; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.enabled )
				{
					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}  
		}

		/// <summary>
		/// Returns or sets the large item height (read/write).
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Height")]
		[LocalizedCategory("LC_Behavior")]
		public int Height
		{
			get	
			{ 
				return this.height; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.height )
				{
					this.height = value;

					this.NotifyPropChange( PropertyIds.Height );
				}
			}  
		}

		/// <summary>
		/// Returns or sets a value that indicates whether the item will be highlighted when the mouse is over it.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_HotTrackStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ItemHotTrackStyle HotTrackStyle
		{
			get	
			{ 
				return this.hotTrackStyle; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.hotTrackStyle )
				{
					this.hotTrackStyle = value;

					this.NotifyPropChange( PropertyIds.HotTrackStyle );
				}
			}  
		}

		/// <summary>
		/// Returns or sets a UIElementBorderStyle that controls the border appearance when the item is in the hottracked state.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_HotTrackBorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle HotTrackBorderStyle
		{
			get	
			{ 
				return this.hotTrackBorderStyle; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.hotTrackBorderStyle )
				{
					this.hotTrackBorderStyle = value;

					this.NotifyPropChange( PropertyIds.HotTrackBorderStyle );
				}
			}  
		}

		/// <summary>
		/// Returns or sets the left indent of the item contents relative to the left edge of the item. Default value is -1.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Indent")]
		[LocalizedCategory("LC_Appearance")]
		public int Indent
		{
			get	
			{ 
				return this.indent; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.indent )
				{
					this.indent = value;

					this.NotifyPropChange( PropertyIds.Indent );
				}
			}  
		}

		/// <summary>
		/// Returns or sets an UltraExplorer item style. Default is Normal.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		public ItemStyle Style
		{
			get	
			{ 
				return this.style; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.style )
				{
					this.style = value;

					this.NotifyPropChange( PropertyIds.Style );
				}
			}  
		}

		/// <summary>
		/// Returns or sets whether the item's Image will be used for the default image when the default image can not be resolved.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_UseDefaultImage")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean UseDefaultImage
		{
			get	
			{ 
				return this.useDefaultImage; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.useDefaultImage )
				{
					this.useDefaultImage = value;

					this.NotifyPropChange( PropertyIds.UseDefaultImage );
				}
			}  
		}

		/// <summary>
		/// Returns or sets whether the item will show a raised border when last/first etc. within the group.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_SeparatorStyle")]
		[LocalizedCategory("LC_Appearance")]
		public SeparatorStyle SeparatorStyle
		{
			get	
			{ 
				return this.separatorStyle; 
			}
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.separatorStyle )
				{
					this.separatorStyle = value;

					this.NotifyPropChange( PropertyIds.SeparatorStyle );
				}
			}  
		}

		/// <summary>
		/// Returns or sets whether item image area will be reserved.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBarItemSettings_P_ReserveImageSpace")]
		[LocalizedCategory("LC_Appearance")]		
		public DefaultableBoolean ReserveImageSpace
		{
			get { return this.reserveImageSpace; }
			set	
			{ 
				this.VerifyCanBeModified();

				if ( value != this.reserveImageSpace )
				{
					this.reserveImageSpace = value;

					this.NotifyPropChange( PropertyIds.ReserveImageSpace );
				}
			}  
		}

		#endregion Public Properties

		#region Methods
       
        /// <summary>
        /// Sources are matched by reference and the first match returns. A change from any
        /// unrecognised source is not forwarded.
        /// </summary>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.appearancesLarge )
			{
				this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );
				return;
			}
			else if ( null != this.notificationBadgeSettings && propChange.Source == this.notificationBadgeSettings )
			{
				this.NotifyPropChange( PropertyIds.NotificationBadgeSettings, propChange );
				return;
			}

			if ( propChange.Source == this.appearancesSmall )
			{
				this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );
				return;
			}
		}

		/// <summary>
		/// Returns a string used to identify the class instance.
		/// </summary>
		/// <returns>A string used to identify the class instance.</returns>
		public override string ToString()
		{
			// If we are in design mode, then don't serialize unnecessarily. And all
			// settings objects implement ToString so they would show up in the .resx files
			// for forms.
			// 
			if ( null != this.ExplorerBar && this.ExplorerBar.IsDesignMode )
				return string.Empty;

			return base.ToString();
		}

		/// <summary>
		/// Returns true if any properties have been set to non-default values.
		/// </summary>
		public override bool ShouldSerialize()
		{
			// Short-circuits on the first non-default property. The appearance and badge checks
			// never create their lazy objects.
			return this.ShouldSerializeAppearancesLarge()
				|| this.ShouldSerializeAppearancesSmall()
				|| this.ShouldSerializeAllowDragCopy()
				|| this.ShouldSerializeAllowDragMove()
				|| this.ShouldSerializeEnabled()
				|| this.ShouldSerializeHeight()
				|| this.ShouldSerializeHotTrackStyle()
				|| this.ShouldSerializeHotTrackBorderStyle()
				|| this.ShouldSerializeIndent()
				|| this.ShouldSerializeStyle()
				|| this.ShouldSerializeUseDefaultImage()
				|| this.ShouldSerializeSeparatorStyle()
				|| this.ShouldSerializeReserveImageSpace()
				|| this.ShouldSerializeNotificationBadgeSettings()
				
				|| base.ShouldSerialize();			
		}

		/// <summary>
		/// Returns true if the AppearanceSmall property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeAppearancesSmall()
		{
            // No need to lazy create the appearance objects.
            if ( null == this.appearancesSmall )
                return false;

			// Null was handled above, so this reports only whether the existing container holds
			// non-default values.
			return this.appearancesSmall.ShouldSerialize(); 
		}

		/// <summary>
		/// Returns true if the AppearanceLarge property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeAppearancesLarge()
		{
            // No need to lazy create the appearance objects.
            if ( null == this.appearancesLarge )
                return false;

			return this.appearancesLarge.ShouldSerialize(); 
		}

		/// <summary>
		/// Returns true if the AllowDragCopy property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeAllowDragCopy()
		{
			return ItemDragStyle.Default != this.AllowDragCopy; 
		}

		/// <summary>
		/// Returns true if the AllowDragMove property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeAllowDragMove()
		{
			return ItemDragStyle.Default != this.AllowDragMove; 
		}

		/// <summary>
		/// Returns true if the Enabled property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// Reads the field directly. The getter returns the same value, so the two forms are
			// equivalent.
			return DefaultableBoolean.Default != this.enabled; 
		}

		/// <summary>
		/// Returns true if the Height property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeHeight()
		{
			// Any height other than 0, including a negative one, is treated as set.
			return defaultHeight != this.Height; 
		}

		/// <summary>
		/// Returns true if the HotTrackStyle property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeHotTrackStyle()
		{
			return ItemHotTrackStyle.Default != this.HotTrackStyle; 
		}

		/// <summary>
		/// Returns true if the HotTrackBorderStyle property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeHotTrackBorderStyle()
		{
			return ( UIElementBorderStyle.Default != this.HotTrackBorderStyle ); 
		}

		/// <summary>
		/// Returns true if the Indent property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeIndent()
		{
			// Any indent other than -1, including 0, is treated as set.
			return defaultIndent != this.Indent; 
		}

		/// <summary>
		/// Returns true if the Style property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeStyle()
		{
			return ItemStyle.Default != this.Style; 
		}

		/// <summary>
		/// Returns true if the UseDefaultImage property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeUseDefaultImage()
		{
			return DefaultableBoolean.Default != this.UseDefaultImage; 
		}

		/// <summary>
		/// Returns true if the SeparatorStyle property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeSeparatorStyle()
		{
			return SeparatorStyle.Default != this.SeparatorStyle; 
		}

		/// <summary>
		/// Returns true if the ReserveImageSpace property is not the default value (Internal)
		/// </summary>
		protected bool ShouldSerializeReserveImageSpace()
		{
			return DefaultableBoolean.Default != this.ReserveImageSpace; 
		}
        
		/// <summary>
		/// Resets properties that have been set to non-default values.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Always)]
		public override void Reset()
		{  
			// Each reset goes through its setter or container, so one change notification is
			// raised per property that actually changed. Appearance resets do nothing when the
			// container was never created.
			this.ResetAppearancesLarge();
            
			this.ResetAppearancesSmall();

			this.ResetAllowDragCopy();
            
			this.ResetAllowDragMove();
            
			this.ResetEnabled();
            
			this.ResetHeight();
            
			this.ResetHotTrackStyle();

			this.ResetHotTrackBorderStyle();
            
			this.ResetIndent();
            
			this.ResetStyle();
            
			this.ResetUseDefaultImage();
            
			this.ResetSeparatorStyle();
            
			this.ResetReserveImageSpace();

			// Drops the badge settings instance instead of resetting its values. The next read of
			// the property creates a fresh one.
			this.ResetNotificationBadgeSettings( );

			// The base reset runs after all properties owned by this class.
			base.Reset();
		}
        
		/// <summary>
		/// Resets the AppearanceSmall property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesSmall()
		{
			// Does not create the container when it is absent. An existing container is reset in
			// place and kept, so HasAppearancesSmall stays true.
			if ( null != this.appearancesSmall )
			{
				this.appearancesSmall.Reset();
                
				this.NotifyPropChange( PropertyIds.AppearancesSmall );
			}
		}

		/// <summary>
		/// Resets the AppearanceLarge property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearancesLarge()
		{
			// Same as the small appearances: there is no lazy creation, and the existing instance
			// is reused.
			if ( null != this.appearancesLarge )
			{
				this.appearancesLarge.Reset();
                
				this.NotifyPropChange( PropertyIds.AppearancesLarge );
			}
		}

		/// <summary>
		/// Resets the AllowDragCopy property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDragCopy()
		{
			this.AllowDragCopy = ItemDragStyle.Default;
		}

		/// <summary>
		/// Resets the AllowDragMove property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowDragMove()
		{
			this.AllowDragMove = ItemDragStyle.Default;
		}
        
		/// <summary>
		/// Resets the Enabled property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the Height property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeight()
		{
			this.Height = defaultHeight;
		}
        
		/// <summary>
		/// Resets the HotTrackStyle property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackStyle()
		{
			this.HotTrackStyle = ItemHotTrackStyle.Default;
		}

		/// <summary>
		/// Resets the HotTrackBorderStyle property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackBorderStyle()
		{
			this.HotTrackBorderStyle = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the Indent property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIndent()
		{
			this.Indent = defaultIndent;
		}

		/// <summary>
		/// Resets the Style property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = ItemStyle.Default;
		}

		/// <summary>
		/// Resets the UseDefaultImage property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseDefaultImage()
		{
			this.UseDefaultImage = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the SeparatorStyle property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSeparatorStyle()
		{
			this.SeparatorStyle = SeparatorStyle.Default;
		}
        
		/// <summary>
		/// Resets the ReserveImageSpace property to its default value.
		/// </summary>
        
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetReserveImageSpace()
		{
			this.ReserveImageSpace = DefaultableBoolean.Default;
		}
		#endregion Methods

		#region Clone

		/// <summary>
		/// The copy shares this object's owner, and its values come from InitializeFrom.
		/// </summary>
		internal UltraExplorerBarItemSettings Clone()
		{
			UltraExplorerBarItemSettings newSettings = new UltraExplorerBarItemSettings( this.Owner );
			newSettings.InitializeFrom( this );
			return newSettings;
		}

		#endregion Clone

		#region InitializeFrom

		/// <summary>
		/// Initializes this object's settings with the settings from the specified object.
		/// </summary>
		/// <param name="sourceItemSettings">Object to use for initialization.</param>
		protected internal override void InitializeFrom( UltraExplorerBarSettingsBase sourceItemSettings )
		{
			base.InitializeFrom( sourceItemSettings );

			// The source must be an UltraExplorerBarItemSettings. With any other type the cast
			// gives null and the next line throws NullReferenceException.
			UltraExplorerBarItemSettings sourceSettings = sourceItemSettings as UltraExplorerBarItemSettings;

			this.allowDragCopy = sourceSettings.AllowDragCopy;
			this.allowDragMove = sourceSettings.AllowDragMove;
			// Reading through the source's properties creates its appearance containers if they
			// did not exist yet. The clones are separate instances from the source's.
			this.appearancesLarge = sourceSettings.AppearancesLarge.Clone( );
			this.appearancesSmall = sourceSettings.AppearancesSmall.Clone( );
			this.enabled = sourceSettings.enabled;
			this.height = sourceSettings.height;
			this.hotTrackStyle = sourceSettings.hotTrackStyle;
			this.hotTrackBorderStyle = sourceSettings.hotTrackBorderStyle;
			this.indent = sourceSettings.indent;
			this.style = sourceSettings.style;
			this.useDefaultImage = sourceSettings.useDefaultImage;
			this.separatorStyle = sourceSettings.separatorStyle;
			this.reserveImageSpace = sourceSettings.reserveImageSpace;
		}
		
		#endregion InitializeFrom

		#region Private/Internal

		/// <summary>
		/// Null when the owner is a group, the explorer bar, or absent.
		/// </summary>
		internal UltraExplorerBarItem Item
		{
			get
			{
				return this.Owner as UltraExplorerBarItem;
			}
		}

		#endregion Private/Internal

		#region INotificationBadgeSettingsOwner Implementation

		/// <summary>
		/// The notification badge settings.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBarItemSettings_P_NotificationBadgeSettings" )]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public NotificationBadgeSettings NotificationBadgeSettings
		{
			get
			{
				// Created on first access and subscribed, so nested badge changes surface as
				// NotificationBadgeSettings changes.
				if ( null == this.notificationBadgeSettings )
				{
					this.notificationBadgeSettings = new NotificationBadgeSettings();
					this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.notificationBadgeSettings;
			}
			set
			{
				// Compared by reference: assigning the same instance does nothing. The handler
				// moves from the old instance to the new one, so only the current instance raises
				// into this object.
				if ( this.notificationBadgeSettings != value )
				{
					if ( null != this.notificationBadgeSettings )
						this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.notificationBadgeSettings = value;

					// Assigning null is allowed. It leaves no subscription, and the next getter
					// call creates a new instance.
					if ( null != this.notificationBadgeSettings )
						this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.NotifyPropChange( PropertyIds.NotificationBadgeSettings );
				}
			}
		}

		/// <summary>
		/// Returns true if the NotificationBadgeSettings property has been set to a non-default value (read-only)
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasNotificationBadgeSettings
		{
			get
			{
				return null != this.notificationBadgeSettings;
			}
		}

		/// <summary>
		/// Determines if properties need to be serialized.
		/// </summary>
		public bool ShouldSerializeNotificationBadgeSettings()
		{
			// False when no instance exists, so checking never creates one.
			return null != this.notificationBadgeSettings && this.notificationBadgeSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets properties.
		/// </summary>
		public void ResetNotificationBadgeSettings()
		{
			// The setter unhooks the old instance and raises a change. The old instance is not
			// disposed here.
			this.NotificationBadgeSettings = null;
		}

		/// <summary>
		/// Returns the field rather than the lazy public property, so walking the badge-settings
		/// chain never creates an empty NotificationBadgeSettings as a side effect.
		/// </summary>
		NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get
			{
				return this.notificationBadgeSettings;
			}
		}

		/// <summary>
		/// Resolves the next owner up the chain of badge settings. For an item it is the group's
		/// item settings if the group has them, then the explorer bar's item settings if the bar
		/// has them, then the explorer bar itself. For a group it is the bar's item settings if
		/// present, otherwise the bar. The result is null when the item or group has no explorer
		/// bar.
		/// </summary>
		INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
		{
			get
			{
                UltraExplorerBarItem item = this.Owner as UltraExplorerBarItem;
                if ( null != item )
                {
                    // Group-level item settings win over bar-level ones. A group that exists but
                    // has no item settings of its own falls through to the explorer bar.
                    if ( null != item.Group && item.Group.HasItemSettings )
                        return item.Group.ItemSettings;
                    else if ( null != item.ExplorerBar )
                    {
                        if ( item.ExplorerBar.HasItemSettings )
                            return item.ExplorerBar.ItemSettings;
                        else
                            return item.ExplorerBar;
                    }
                    else
                        return null;
                }

                // Reached only when the owner is not an item. Settings owned by a group skip the
                // group level and go straight to the explorer bar.
                UltraExplorerBarGroup group = this.Owner as UltraExplorerBarGroup;
                if ( null != group )
                {
                    if ( null != group.ExplorerBar )
                    {
                        if ( group.ExplorerBar.HasItemSettings )
                            return group.ExplorerBar.ItemSettings;
                        else
                            return group.ExplorerBar;
                    }
                    else
                        return null;
                }                
                
				// The owner is neither an item nor a group. The cast yields null when the owner is
				// not an UltraExplorerBar, which ends the parent chain.
				return this.Owner as UltraExplorerBar;
			}
		}

		/// <summary>
		/// Forwards to the public property, which reports existence without creating an instance.
		/// </summary>
		bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get
			{
				return this.HasNotificationBadgeSettings;
			}
		}

		#endregion INotificationBadgeSettingsOwner Implementation 
	}
	#endregion UltraExplorerBarItemSettings
}
