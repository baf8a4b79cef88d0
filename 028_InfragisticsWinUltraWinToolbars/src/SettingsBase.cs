using System;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using System.Runtime.Serialization;
using System.ComponentModel;

using System.Drawing.Design;
using Infragistics.Win;
using System.Security.Permissions;
using static Infragistics.Win.Utilities;
using Infragistics.Win.UltraWinToolbars;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for object that act as settings for objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>SettingsBase</b> class is the base class for other settings object such as the <see cref="PopupMenuSettings"/> and <see cref="ToolbarSettings"/> objects.</p>
	/// </remarks>
    public abstract class SettingsBase : Infragistics.Shared.SubObjectBase
    {
		#region Private Members

        private object owner;

        // Added AppearanceHolders for EditAppearance, HotTrackAppearance, ToolAppearance
        AppearanceHolder appearanceHolder = null;
        AppearanceHolder editAppearanceHolder;
        AppearanceHolder hotTrackAppearanceHolder;
        AppearanceHolder pressedAppearanceHolder;
        AppearanceHolder toolAppearanceHolder;

        ToolDisplayStyle toolDisplayStyle = ToolDisplayStyle.Default;
        private DefaultableBoolean useLargeImages = DefaultableBoolean.Default;
        private DefaultableBoolean showToolTips = DefaultableBoolean.Default;

		#endregion Private Members

		#region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="owner"></param>
        internal SettingsBase( object owner )
		{
			this.owner = owner;
		}

		#endregion Constructor

		#region Serialization ShouldSerialize/Reset methods
	
		#region Appearance

		/// <summary>
		/// Returns true if the Appearance property should be persisted in serialization.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first so that a holder that was never created is neither
			// built nor dereferenced just to decide on serialization.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance( )
		{
			// Nothing is created or announced when no appearance was ever allocated, so resetting
			// a new object raises no notice.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion //Appearance

		#region EditAppearance

		/// <summary>
		/// Returns true if the EditAppearance property should be persisted in serialization.
		/// </summary>
		protected bool ShouldSerializeEditAppearance()
		{
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the EditAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditAppearance( )
		{
			if ( this.HasEditAppearance )
			{
				this.editAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.EditAppearance );
			}
		}

		#endregion //EditAppearance

		#region ForceSerialization

		/// <summary>
		/// For internal use. Returns true when the settings of an inherited toolbars manager must be serialized at design time.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(false)]
		public bool ForceSerialization
		{
			get
			{
                // A value other than false is returned only at design time, for the manager's own
                // MenuSettings or ToolbarSettings, and only when the manager is inherited. In that
                // case it is true exactly when nothing else would be written, so the settings
                // still appear in the inherited designer code.
                if (this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode)
                    if (this == this.ToolbarsManager.MenuSettings || this == this.ToolbarsManager.ToolbarSettings)
                    {
                        InheritanceAttribute inheritanceAttribute = Utilities.GetInheritanceAttribute(this.ToolbarsManager);
                        if (inheritanceAttribute != null && inheritanceAttribute.InheritanceLevel == InheritanceLevel.Inherited)
                        {
                            return !this.ShouldSerialize();
                        }
                    }
				return false;
			}
			// Any assigned value is dropped. The setter exists only so the designer can write and
			// read the property back; the getter always recomputes the value.
			set
			{
			}
		}
		#endregion //ForceSerialization		

		#region HotTrackAppearance

		/// <summary>
		/// Returns true if the HotTrackAppearance property should be persisted in serialization.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the HotTrackAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance( )
		{
			if ( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}

		#endregion //HotTrackAppearance

		#region PressedAppearance

		/// <summary>
		/// Returns true if the PressedAppearance property should be persisted in serialization.
		/// </summary>
		protected bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the PressedAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance( )
		{
			if ( this.HasPressedAppearance )
			{
				this.pressedAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.PressedAppearance );
			}
		}

		#endregion //PressedAppearance

		#region ShowToolTips

		/// <summary>
		/// Returns true if the ShowToolTips property should be serialized
		/// </summary>
		protected bool ShouldSerializeShowToolTips( )
		{
			return DefaultableBoolean.Default != this.ShowToolTips;
		}

		/// <summary>
		/// Resets the ShowToolTips property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = DefaultableBoolean.Default;
		}
		#endregion //ShowToolTips			
	
		#region ToolAppearance

		/// <summary>
		/// Returns true if the ToolAppearance property should be persisted in serialization.
		/// </summary>
		protected bool ShouldSerializeToolAppearance()
		{
			return this.HasToolAppearance && this.toolAppearanceHolder.ShouldSerialize( );
		}
	
		/// <summary>
		/// Resets the ToolAppearance property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolAppearance( )
		{
			if ( this.HasToolAppearance )
			{
				this.toolAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ToolAppearance );
			}
		}

		#endregion //ToolAppearance	
	
		#region ToolDisplayStyle

		/// <summary>
		/// Returns true if the ToolDisplayStyle property should be persisted in serialization.
		/// </summary>
		protected bool ShouldSerializeToolDisplayStyle()
		{
			return ToolDisplayStyle.Default != this.toolDisplayStyle;
		}

		/// <summary>
		/// Resets the ToolDisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolDisplayStyle()
		{
			this.ToolDisplayStyle = ToolDisplayStyle.Default;
		}

		#endregion //ToolDisplayStyle

		#region UseLargeImages

		/// <summary>
		/// Returns true if the UseLargeImages property should be serialized
		/// </summary>
		protected bool ShouldSerializeUseLargeImages( )
		{
			return DefaultableBoolean.Default != this.UseLargeImages;
		}

		/// <summary>
		/// Resets the UseLargeImages property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetUseLargeImages()
		{
			this.UseLargeImages = DefaultableBoolean.Default;
		}

		#endregion //UseLargeImages

		#endregion //Serialization ShouldSerialize/Reset methods

		#region Cleanup
		
		#region OnDispose

		/// <summary>
		/// The holder is passed by ref so that the field itself is cleared. The handler is detached
		/// before Reset, so clearing the holder raises no change notice back into this object while
		/// it is being disposed.
		/// </summary>
		private void DisposeAppearanceHolder( ref AppearanceHolder appearanceHolder )
		{
			if ( null != appearanceHolder )
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset( );
				appearanceHolder = null;
			}
		}

		/// <summary>
		/// Called when the object has been disposed of.
		/// </summary>
		protected override void OnDispose( )
		{
			this.DisposeAppearanceHolder( ref this.appearanceHolder );
			this.DisposeAppearanceHolder( ref this.editAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.hotTrackAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.pressedAppearanceHolder );
			this.DisposeAppearanceHolder( ref this.toolAppearanceHolder );

            // The owner is dropped so that ToolbarsManager returns null once the object is
            // disposed.
            this.owner = null;

			// The base dispose runs last, after the holders have been released.
			base.OnDispose( );
		}
		#endregion OnDispose

		#endregion Cleanup
	
		#region OnSubObjectPropChanged

		
		/// <summary>
		/// Virtual method called when notification is recevied handled propchange notification from a subobject.
		/// </summary>
        /// <param name="propChange">Object with information about the change that was made to the subobject.
        ///<p class="body">The <see cref="Infragistics.Shared.PropChangeInfo"/> object has properties to identify the source object that the notification originated from, as well as the entire leaf of change originating from the subobject.</p></param>
        protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// ------------------------------------------------------------------------
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			}

			if ( this.HasEditAppearance && this.editAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
				return;
			}

			if ( this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
				return;
			}

			if ( this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );
				return;
			}

			if ( this.HasToolAppearance && this.toolAppearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.ToolAppearance, propChange );
				return;
			}
			// ------------------------------------------------------------------------
		}
		#endregion

		#region ToString

		/// <summary>
		/// Overridden. Overrides the <b>ToString</b> method of the Object class. Returns an empty string.
		/// </summary>
		public override string ToString()
		{
			// ToString returns an empty string, so property grids show nothing beside the expanded
			// object.
			return String.Empty;
		}
		#endregion // ToString

		#region Public Properties

			#region Appearance

		/// <summary>
		/// Returns or sets the appearance that will be applied to objects depending on this Settings object.
		/// </summary>
		/// <remarks>
		/// <p><b>Appearance</b> is a <see cref="AppearanceBase"/> object which controls the look of associated attributes.</p>
		/// </remarks>
		[LocalizedDescription("LD_SettingsBase_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				// The getter creates the holder on first access. As a result, reading Appearance
				// makes HasAppearance depend on the holder and no longer on a null field. Use
				// HasAppearance to test for an appearance without creating one.
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );
				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assignment goes ahead when no holder exists, when the holder has no appearance
				// yet, or when the value differs. Setting the same appearance again therefore
				// raises no change notice.
				if ( this.appearanceHolder == null || 
						false == this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The holder is tied to the manager's appearance collection before the value
					// is stored. This is redone on every get and set, because the owner, and with
					// it the manager, may have been assigned after the holder was created.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.appearanceHolder, this.ToolbarsManager );
				
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the Appearance on the object has ever been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasAppearance
		{
			get 
			{ 
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; 
			}
		}

			#endregion //Appearance

			#region EditAppearance

		/// <summary>
		/// Returns or sets the appearance that will be applied to items that are being edited.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		[LocalizedDescription("LD_SettingsBase_P_EditAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase EditAppearance
		{
			get
			{
				if ( this.editAppearanceHolder == null )
				{
					this.editAppearanceHolder = new AppearanceHolder();
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.editAppearanceHolder, this.ToolbarsManager );
				return this.editAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.editAppearanceHolder == null || 
						false == this.editAppearanceHolder.HasAppearance || value != this.editAppearanceHolder.Appearance )
				{
					if ( this.editAppearanceHolder == null )
					{
						this.editAppearanceHolder = new AppearanceHolder();
						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.editAppearanceHolder, this.ToolbarsManager );
				
					this.editAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.EditAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the EditAppearance on the object has ever been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasEditAppearance
		{
			get 
			{ 
				return null != this.editAppearanceHolder && this.editAppearanceHolder.HasAppearance; 
			}
		}
	
			#endregion //EditAppearance	
      		
			#region HotTrackAppearance

		/// <summary>
		/// Returns or sets the appearance that will be applied to objects depending on this Settings object.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		[LocalizedDescription("LD_SettingsBase_P_HotTrackAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				if ( this.hotTrackAppearanceHolder == null )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );
				return this.hotTrackAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.hotTrackAppearanceHolder == null || 
					false == this.hotTrackAppearanceHolder.HasAppearance || value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( this.hotTrackAppearanceHolder == null )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.hotTrackAppearanceHolder, this.ToolbarsManager );
				
					this.hotTrackAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}
		
		/// <summary>
		/// Indicates if the HotTrackAppearance on the object has ever been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasHotTrackAppearance
		{
			get 
			{ 
				return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance; 
			}
		}
			#endregion //HotTrackAppearance	
			
			#region PressedAppearance

		/// <summary>
		/// Returns or sets the appearance that will be applied to objects depending on this Settings object.
		/// </summary>
		/// <seealso cref="AppearanceBase"/>
		[LocalizedDescription("LD_SettingsBase_P_PressedAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase PressedAppearance
		{
			get
			{
				if ( this.pressedAppearanceHolder == null )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
					this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );
				return this.pressedAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.pressedAppearanceHolder == null || 
					false == this.pressedAppearanceHolder.HasAppearance || value != this.pressedAppearanceHolder.Appearance )
				{
					if ( this.pressedAppearanceHolder == null )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();
						this.pressedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.pressedAppearanceHolder, this.ToolbarsManager );
				
					this.pressedAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the PressedAppearance on the object has ever been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasPressedAppearance
		{
			get 
			{ 
				return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance; 
			}
		}

			#endregion //PressedAppearance	

			#region ShowToolTips

		/// <summary>
		/// Specifies whether to show tooltips for tools on toolbars assigned these <see cref="SettingsBase"/> settings
		/// </summary>
		[LocalizedDescription("LD_SettingsBase_P_ShowToolTips")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowToolTips
		{
			get
			{
				return this.showToolTips;
			}
			set
			{
				// Assigning the current value returns early, before the modify check and the enum
				// check run, and raises no notice.
				if ( value != this.showToolTips )
				{
                    // The owner may refuse the change by throwing. This runs before validation and
                    // before any state is written, so a refused change leaves the object as it
                    // was.
                    this.VerifyCanBeModified();

					// Casting an int to the enum can yield a value that is not defined, such as
					// (DefaultableBoolean)99. Such a value is rejected here.
					if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					{
						throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_45"));
					}

					this.showToolTips = value;
					this.NotifyPropChange( PropertyIds.ShowToolTips );
				}
			}
		}

			#endregion //ShowToolTips

		#region ToolAppearance

		/// <summary>
		/// Returns or sets the appearance that will be applied to a Tool.
		/// </summary>
		[LocalizedDescription("LD_SettingsBase_P_ToolAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ToolAppearance
		{
			get
			{
				if ( this.toolAppearanceHolder == null )
				{
					this.toolAppearanceHolder = new AppearanceHolder();
					this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.toolAppearanceHolder, this.ToolbarsManager );
				return this.toolAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.toolAppearanceHolder == null || 
						false == this.toolAppearanceHolder.HasAppearance || value != this.toolAppearanceHolder.Appearance )
				{
					if ( this.toolAppearanceHolder == null )
					{
						this.toolAppearanceHolder = new AppearanceHolder();
						this.toolAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				
					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.toolAppearanceHolder, this.ToolbarsManager );
				
					this.toolAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ToolAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates if the ToolAppearance on the object has ever been allocated.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasToolAppearance
		{
			get 
			{ 
				return null != this.toolAppearanceHolder && this.toolAppearanceHolder.HasAppearance; 
			}
		}
			#endregion //ToolAppearance				

			#region ToolbarsManager
		/// <summary>
		/// Returns the owning UltraToolbarsManager.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ToolbarsManager</b> property returns the <see cref="UltraToolbarsManager"/> object that owns this object.</p>
		/// </remarks>
		[Browsable(false)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraToolbarsManager ToolbarsManager
		{
			get 
			{ 
				// The owner's type picks the path to the manager. For a ToolBase, a manager is
				// returned only when its UnderlyingTool is a PopupMenuTool. An owner of any type
				// not listed here, or a null owner, yields null.
				if ( this.owner is UltraToolbarsManager )
					return (UltraToolbarsManager)owner;
				else if ( this.owner is UltraToolbarBase )
					return ((UltraToolbarBase)owner).ToolbarsManager;
				else if ( this.owner is ToolBase )
				{
					// The 'is' test above has already proved the type, so the null check is only a
					// guard. The cast on the next line is applied to the owner tool itself, not to
					// UnderlyingTool.
					ToolBase tool = this.owner as ToolBase;
					if ( null != tool && tool.UnderlyingTool is PopupMenuTool )
						return ((PopupMenuTool)tool).ToolbarsManager;
				}
                else if (this.owner is IToolsCollectionOwner)
                    return ((IToolsCollectionOwner)this.owner).ToolbarsManager;
                else if (this.owner is ContextualTabGroup)
                    return ((ContextualTabGroup)this.owner).ToolbarsManager;
                else if (this.owner is Ribbon)
                    return ((Ribbon)this.owner).ToolbarsManager;
                else if (this.owner is RibbonTab)
                    return ((RibbonTab)this.owner).ToolbarsManager;
                else if (this.owner is ApplicationMenuAreaSettings)
                    return ((ApplicationMenuAreaSettings)this.owner).ToolbarsManager;
                else if (this.owner is ContentArea)
                    return ((ContentArea)this.owner).ToolbarsManager;

				return null;
			}
		}
		#endregion //ToolbarsManager

			#region ToolDisplayStyle

		/// <summary>
		/// Gets or sets a value that determines how a tool's image and text will be aligned
		/// </summary>
		[LocalizedDescription("LD_SettingsBase_P_ToolDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ToolDisplayStyle ToolDisplayStyle
		{
			get
			{
				return this.toolDisplayStyle;
			}
			set
			{
				if ( value != this.toolDisplayStyle )
				{
                    this.VerifyCanBeModified();

					if (!Enum.IsDefined(typeof(ToolDisplayStyle), value))
					{
						throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_45"));
					}

					this.toolDisplayStyle = value;
					this.NotifyPropChange( PropertyIds.ToolDisplayStyle );
				}
			}
		}

		#endregion //ToolDisplayStyle

			#region UseLargeImages

		/// <summary>
		/// Specifies whether to use large images for tool instances.
		/// </summary>
		[LocalizedDescription("LD_SettingsBase_P_UseLargeImages")]
		[LocalizedCategory("LC_Appearance")]
		public DefaultableBoolean UseLargeImages
		{
			get
			{
				return this.useLargeImages;
			}
			set
			{
				if ( this.useLargeImages != value )
				{
                    this.VerifyCanBeModified();

					if (false == Enum.IsDefined(typeof(DefaultableBoolean), value))
					{
						throw new InvalidEnumArgumentException(Shared.SR.GetString("LE_V2_Exception_45"));
					}

					this.useLargeImages = value;
					this.NotifyPropChange( PropertyIds.UseLargeImages );
				}
			}
		}

		#endregion //UseLargeImages

		#endregion //Public Properties

        internal object Owner { get { return owner; } }
             
		#region Public Methods

			#region Reset
				
		/// <summary>
		/// Restores the settings to their default values.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAppearance();
			this.ResetEditAppearance();
			this.ResetHotTrackAppearance();
			this.ResetPressedAppearance();
			this.ResetTag();
			this.ResetToolAppearance();
			this.ResetToolDisplayStyle();
            this.ResetUseLargeImages();
			this.ResetShowToolTips();
		}
			#endregion //Reset

		/// <summary>
		/// Creates and returns a copy of this object.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Clone</b> method returns a copy of this object. This object can then be assigned to another object that owns a settings object. For example, an <b>UltraToolbar</b> owns a <see cref="ToolbarSettings"/> object, which can be set to this newly-created copy.</p>
		/// </remarks>
		internal virtual SettingsBase Clone( object newOwner )
		{
			// This returns null; derived classes override it to produce a real copy.
			return null;
		}

		/// <summary>
		/// Sets the owner of this object. When the object gets connected to a toolbars manager, its existing appearance holders are hooked up to the manager's appearances.
		/// </summary>
		/// <param name="owner">The new owner.</param>
		protected internal virtual void Initialize( object owner )
		{
			// Read the manager before replacing the owner, because ToolbarsManager is derived from
			// the owner. Reading it after the assignment would always compare the new owner with
			// itself.
			bool hadToolbarsManager = null != this.ToolbarsManager;

			this.owner = owner;

			// Holders are hooked to the manager's appearance collection and handler only on the
			// first move from no manager to a manager. A later change between two managers, or
			// back to none, leaves the holders as they were.
			if ( ! hadToolbarsManager && null != this.ToolbarsManager )
			{
				AppearanceHolder[] holders = new AppearanceHolder[]
				{
					this.appearanceHolder,
					this.editAppearanceHolder,
					this.hotTrackAppearanceHolder,
					this.pressedAppearanceHolder,
					this.toolAppearanceHolder
				};

				foreach ( AppearanceHolder holder in holders )
				{
					if ( null != holder )
					{
						holder.Collection = this.ToolbarsManager.Appearances;
						// This adds the change handler again to holders that already had it
						// attached when the Appearance getter or setter created them. Such a
						// holder then raises each change twice, so take that into account before
						// changing the hook-up.
						holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				}
			}
		}

		/// <summary>
		/// A null source leaves this object as it is. Appearances are cloned, not shared, and each
		/// cloned appearance goes through its setter, so it raises a notice. The three plain values
		/// are copied straight into the fields, so they bypass the modify check, validation and
		/// notices. An appearance that the source lacks is left unchanged here rather than cleared.
		/// </summary>
		internal virtual void InitializeFrom( SettingsBase settings )
		{
			if ( null != settings )
			{
				if ( settings.HasAppearance )
					this.Appearance = (AppearanceBase)settings.Appearance.Clone( );
				
				if ( settings.HasEditAppearance )
					this.EditAppearance = (AppearanceBase)settings.EditAppearance.Clone( );
				
				if ( settings.HasHotTrackAppearance )
					this.HotTrackAppearance = (AppearanceBase)settings.HotTrackAppearance.Clone( );
				
				if ( settings.HasPressedAppearance )
					this.PressedAppearance = (AppearanceBase)settings.PressedAppearance.Clone( );

				// Optimize by avoiding the reset and then set calls.
				// 
				this.showToolTips = settings.showToolTips;

				if ( settings.HasToolAppearance )
					this.ToolAppearance = (AppearanceBase)settings.ToolAppearance.Clone( );
				
				// Optimize by avoiding the reset and then set calls.
				// 
				this.toolDisplayStyle = settings.toolDisplayStyle;

				// Optimize by avoiding the reset and then set calls.
				// 
				this.useLargeImages = settings.useLargeImages;
			}
		}

		#endregion //Public Methods

		#region Protected Methods


		/// <summary>
		/// Returns true if any properties of this object need to be persisted as code.
		/// </summary>
		/// <returns>True if any properties of this object need to be persisted as code.</returns>
		protected internal virtual bool ShouldSerialize( )
		{ 
			// The checks are joined with ||, so evaluation stops at the first property that needs
			// persisting.
			return this.ShouldSerializeAppearance( ) ||
				this.ShouldSerializeEditAppearance( ) ||
				this.ShouldSerializeHotTrackAppearance( ) ||
				this.ShouldSerializePressedAppearance( ) ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeToolAppearance( ) ||
				this.ShouldSerializeUseLargeImages( ) ||
				this.ShouldSerializeShowToolTips( ) ||
				this.ShouldSerializeToolDisplayStyle();
		}

		/// <summary>
		/// Called when one of the following properties is set: ShowToolTips, ToolDisplayStyle, UseLargeImages
		/// </summary>
		internal void VerifyCanBeModified()
		{
			
			if(this.owner is UltraToolbarBase)
				((UltraToolbarBase)this.owner).VerifyCanBeModified();

			if (this.owner is RibbonGroup)
				((RibbonGroup)this.owner).VerifyCanBeModified();

			if (this.owner is RibbonTab)
				((RibbonTab)this.owner).VerifyCanBeModified();

			if (this.owner is ContextualTabGroup)
				((ContextualTabGroup)this.owner).VerifyCanBeModified();
		}
		#endregion //Protected Methods

		#region ISerializable Members

		/// <summary>
		/// Method used for deserialization. Called when object is de-serialized.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> object containing information.</param>
		/// <param name="context">The <see cref="StreamingContext" /> object that contains the context information for the serialization object.</param>
		protected SettingsBase( SerializationInfo info , StreamingContext context ) 
		{
			// Only the names listed are read. Unknown entries are skipped, and any value that is
			// absent keeps its field initializer. This constructor never sets the owner, so
			// Initialize must supply it later.
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;

				switch ( entry.Name )
				{
					// The restored holder is not attached to the change handler or to a collection
					// here. Initialize or the property accessors do that later.
					case "Appearance":
						// Deserialize into the appearanceHolder.
						//
						this.appearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "EditAppearance":
						// Deserialize into the editAppearanceHolder.
						//
						this.editAppearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.editAppearanceHolder );
						break;
					case "HotTrackAppearance":
						// Deserialize into the hotTrackAppearanceHolder.
						//
						this.hotTrackAppearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.hotTrackAppearanceHolder );
						break;
					case "PressedAppearance":
						// Deserialize into the pressedAppearanceHolder.
						//
						this.pressedAppearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.pressedAppearanceHolder );
						break;
					case "ToolAppearance":
						// Deserialize into the toolAppearanceHolder.
						//
						this.toolAppearanceHolder = (AppearanceHolder)
							Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.toolAppearanceHolder );
						break;

					case "Tag":
						DeserializeTag( entry );
						break;

					case "ToolDisplayStyle":
						this.toolDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty(entry, typeof(ToolDisplayStyle), this.toolDisplayStyle);
						break;

					case "UseLargeImages":
						this.useLargeImages = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.useLargeImages);
						break;

					case "ShowToolTips":
						this.showToolTips = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof (DefaultableBoolean), this.showToolTips);
						break;
				}
			}
		}

		/// <summary>
		/// Method used for serialization. Called when object is serialized.
		/// </summary>
        /// <param name="info"><see cref="SerializationInfo" /> object containing information.</param>
        /// <param name="context">The <see cref="StreamingContext" /> object that contains the context information for the serialization object.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Now serialize each member (using an internal helper to
			// reduce the lines of code).
			//

			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
			
			if ( this.ShouldSerializeEditAppearance() )
				Utils.SerializeProperty( info, "EditAppearance", this.editAppearanceHolder );
			
			if ( this.ShouldSerializeHotTrackAppearance() )
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );
			
			if ( this.ShouldSerializePressedAppearance() )
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );
			
			if ( this.ShouldSerializeToolAppearance() )
				Utils.SerializeProperty( info, "ToolAppearance", this.toolAppearanceHolder );

			if ( this.ShouldSerializeToolDisplayStyle() )
				Utils.SerializeProperty( info, "ToolDisplayStyle", this.toolDisplayStyle );

			if ( this.ShouldSerializeUseLargeImages() )
				Utils.SerializeProperty( info, "UseLargeImages", this.useLargeImages );

			if ( this.ShouldSerializeShowToolTips() )
				Utils.SerializeProperty( info, "ShowToolTips", this.showToolTips);

			// Tag is written unconditionally; SerializeTag decides for itself whether there is
			// anything to store.
			this.SerializeTag( info );
		}	
	
		#endregion
	}
}
