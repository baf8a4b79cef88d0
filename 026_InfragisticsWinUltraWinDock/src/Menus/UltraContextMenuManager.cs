namespace Infragistics.Win.UltraWinDock.Menus
{
    using System;
    using System.Windows.Forms;
    using System.Diagnostics;
    using System.Drawing;
    using System.ComponentModel;
    using System.ComponentModel.Design;

    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.IGControls;
    using NativeWindowMethods = Infragistics.Win.NativeWindowMethods;
    using System.Drawing.Design;
    using System.Runtime.InteropServices;
    using System.Text;

    /// <summary>
    /// A component for adding context-sensitive menus to controls.
    /// </summary>
	[UltraLicense("UltraContextMenuManager")]
        [ LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxItem(false)]
	[ToolboxBitmap(typeof(UltraDockManager), "ToolboxBitmaps.CLR2.UltraContextMenuManager.png")]
	[Designer("Infragistics.Win.UltraWinDock.Menus.Design.UltraContextMenuDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
    [Obsolete("This class is obsolete. The Infragistics.Win.IGContextMenu class is now used to provide office style context menus.")]
    public class UltraContextMenuManager : Component, Infragistics.Shared.IUltraLicensedComponent
    {
        #region Private Members

		private AppearanceHolder appearanceHolder;
		private AppearanceHolder itemAppearanceHolder;
		private AppearanceHolder checkedAppearanceHolder;
		private AppearanceHolder selectedAppearanceHolder;
		private AppearanceHolder defaultItemAppearanceHolder;
		private AppearanceHolder backgroundAppearanceHolder;		
		private Infragistics.Shared.UltraLicense	license;

		// The delegate is created once and reused.
		//
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		internal const MenuStyle	MenuStyleDefault = MenuStyle.OfficeXP;

		AppearancesCollection appearances;
		MenuStyle menuStyle = UltraContextMenuManager.MenuStyleDefault;
		Infragistics.Win.DefaultableBoolean highlightDisableItems = Infragistics.Win.DefaultableBoolean.Default;

		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		private const bool ShowShortcutsDefault = false;
		private bool showShortcuts = ShowShortcutsDefault;

		private Size imageSize = ImageSizeDefault;

		private const int	PaddingDefault = -1;
		private int paddingLeft = PaddingDefault;
		private int paddingRight = PaddingDefault;
		private int paddingTop = PaddingDefault;
		private int paddingBottom = PaddingDefault;

		private NativeWindowMethods.HookProcCallback hookCallBack;
		private IntPtr hookHandle = IntPtr.Zero;
		private bool dirtyMenus;

		internal static readonly Size ImageSizeDefault	= new Size(16, 16);

        /// <summary>
        /// A context menu 
        /// </summary>
        /// <remarks>
        /// <p class="body">When popped up by the manager the UltraContextMenu will 
        /// ignore its own style as all of the information it requires will be going from the 
        /// manager.</p>
        /// </remarks>
		[ToolboxBitmap(typeof(UltraDockManager), "ToolboxBitmaps.CLR2.UltraContextMenu.png")]        
		[ToolboxItem(false)]		
		[DesignTimeVisible(false)]
        [Obsolete("This class is obsolete. Use the Infragistics.Win.IGContextMenu class instead")]
		public class UltraContextMenu : ContextMenu
        {
            #region Private Members

			private UltraContextMenuManager owner;

            #endregion //Private Members

            #region Constructors

            /// <summary>
            /// Creates an empty context menu.
            /// </summary>
            public UltraContextMenu() : base()
            {
            }

            /// <summary>
            /// Creates a context menu with the specified menu items.
            /// </summary>
            /// <param name="menuItems">The items to display in the menu.</param>
			public UltraContextMenu( MenuItem [] menuItems) : base( menuItems )
            {
            }

            #endregion //Constructors

            #region Properties

            /// <summary>
            /// The owner that this context menu belongs to
            /// </summary>
			[ Browsable(false) ]
			public UltraContextMenuManager Owner
            {
                get { return owner; }

                set
                {
					// The owner can be changed but never cleared. Setting the same owner again
					// does nothing, and null throws.
					if ( value == this.owner )
						return;

                    if ( value == null )
                        throw new System.NotSupportedException(SR.GetString("LE_V2_Exception_36"));

                    this.owner = value;
                }
			}

            #endregion //Properties

            #region Base Class Overrides

            /// <summary>
            /// Overrides <see cref="Menu.OnPopup"/>.
            /// </summary>
            /// <param name="e"></param>
            protected override void OnPopup( EventArgs e )
            {          
                // The owner draw state has to be set before the context menu
                // has a chance to determine the widths of its items.
                if (owner != null)
                {
					if ( owner.Style == MenuStyle.StandardMenu )
					{
						owner.ResetOwnerDrawState(false, this.MenuItems);
					}
					else
					{
						owner.InstallHook();

						// The owner draw state is only toggled when the menus are dirty,
						// that is when appearances, the menu style or any of the other
						// properties that determine the owner draw state have changed.
						if ( owner.dirtyMenus )
						{
							owner.dirtyMenus = false;
							owner.ResetOwnerDrawState(false, this.MenuItems);
							owner.ResetOwnerDrawState(true, this.MenuItems);
						}
						else{
							// Works on this menu's items only, as the branch above does.
							owner.ResetOwnerDrawState(true, this.MenuItems);
						}	
					}
                }

                // Called last, so the items have the right owner draw state before the base popup
                // handling runs.
                base.OnPopup( e );
            }

            #endregion //Base Class Overrides
            
        }

        #endregion //Private Members

        #region Constructors

		
        /// <summary>
        /// Creates an instance of the UltraContextMenuManager.
        /// </summary>
        /// <remarks>
        /// <p class="body">The UltraContextMenuManager is the control that will
        /// connect the UI components to the menu items in an UltraContextMenu.</p>
        /// </remarks>
		public UltraContextMenuManager()
        {
        }

        #endregion //Constructors

        #region Base Class Overrides

		/// <summary>
		/// Disposes of the object is necessary.
		/// </summary>
		/// <param name="disposing">Boolean indicating if dispose is being called by user or internally.</param>
		protected override void Dispose( bool disposing )
		{
			// The hook is removed on both dispose paths, including finalization, because the
			// native hook holds a callback into this object. Managed members are released only
			// when disposing.
			RemoveHook( );

			if ( disposing )
			{
				if ( this.menu != null )
				{
					this.menu.Dispose();
					this.menu = null;

				}
				
				// Each holder is detached from the shared handler before Reset, so the reset does
				// not raise property change callbacks into a manager being disposed.
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.appearanceHolder.Reset( );
					this.appearanceHolder = null;
				}

				if ( null != this.backgroundAppearanceHolder )
				{
					this.backgroundAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.backgroundAppearanceHolder.Reset( );
					this.backgroundAppearanceHolder = null;
				}

				if ( null != this.defaultItemAppearanceHolder )
				{
					this.defaultItemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.defaultItemAppearanceHolder.Reset( );
					this.defaultItemAppearanceHolder = null;
				}

				if ( null != this.itemAppearanceHolder)
				{
					this.itemAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.itemAppearanceHolder.Reset( );
					this.itemAppearanceHolder = null;
				}

				if ( null != this.checkedAppearanceHolder )
				{
					this.checkedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.checkedAppearanceHolder.Reset( );
					this.checkedAppearanceHolder = null;
				}

				if ( null != this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					
					this.selectedAppearanceHolder.Reset( );
					this.selectedAppearanceHolder = null;
				}
			}
			
			base.Dispose( disposing );
		}

        #endregion //Base Class Overrides

        #region Public Properties

        #region Appearances

		/// <summary>
		/// Returns a collection of the appearance objects that may be used.
		/// </summary>
		/// <remarks>
		/// <p class="body">When working with appearance objects, they
		/// can be created in either of two fashions. The first is to use
		/// the Add method on the collection which will allow you to create
		/// an object for which an appropriate key value may be provided. The other
		/// way is to use the Add method on any of the other objects that have appearances.
		/// For that case, the appearance will be added to the collection and the
		/// object will be reference the collection and will result in a sibling
		/// appearance.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_Appearances") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearancesCollection Appearances
		{
			get
			{
				if ( null == this.appearances )
				{
					// Created on demand with no image list provider. ShouldSerializeAppearances
					// treats both a null and an empty collection as nothing to save.
					this.appearances = new AppearancesCollection( (IImageListProvider)null );
				}

				return this.appearances;
			}
		}

		/// <summary>
		/// Returns True if the Appearances collection is not empty
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearances()
		{
			return null != this.appearances && this.appearances.Count > 0;
		}

		/// <summary>
		/// Clears the Appearances collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public virtual void ResetAppearances()
		{
			if ( null != this.appearances )
				this.appearances.Clear( );
		}

        #endregion // Appearances

		#region Appearance
		/// <summary>
		/// Provides access to the associated appearance object and allows the default
		/// instance to be customized with specific property values.
		/// </summary>
		/// <remarks>
		/// <p class="body">When working with appearance objects, they
		/// can be created in either of two fashions. The first is to use
		/// the Add method on the collection which will allow you to create
		/// an object for which an appropriate key value may be provided. The other
		/// way is to use the Add method on any of the other objects that have appearances.
		/// For that case, the appearance will be added to the collection and the
		/// object will be reference the collection and will result in a sibling
		/// appearance.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_Appearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// The holder is created on first access and subscribed once. It is pointed at the
			// Appearances collection on every access so it can look up shared appearances.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder.Appearance;
			}

			set 
			{
				// Assigning is skipped only when a holder already has this same appearance. In
				// every other case, including a first assignment, it stores the value and marks
				// the menus dirty.
				if ( null == this.appearanceHolder || false == this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.Appearance = value;
					
					this.NotifyPropChange();
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance instance exists
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		  Browsable(false) ]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance should be serialized
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange();
			}
		}
		#endregion // Appearance

		#region ItemAppearance
		/// <summary>
		/// Provides access to the associated appearance object that will be used for menu items.
		/// This appearance is used for both the checked and unchecked appearance. The CheckedAppearance
		/// can be set for just the checked portion.
		/// </summary>
		/// <remarks>
		/// <p class="body">When working with appearance objects, they
		/// can be created in either of two fashions. The first is to use
		/// the Add method on the collection which will allow you to create
		/// an object for which an appropriate key value may be provided. The other
		/// way is to use the Add method on any of the other objects that have appearances.
		/// For that case, the appearance will be added to the collection and the
		/// object will be reference the collection and will result in a sibling
		/// appearance.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_ItemAppearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ItemAppearance
		{
			get
			{
				if ( null == this.itemAppearanceHolder )
				{
					this.itemAppearanceHolder = new AppearanceHolder();
					this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.itemAppearanceHolder.Collection = this.Appearances;
				return this.itemAppearanceHolder.Appearance;
			}

			set 
			{
				if ( null == this.itemAppearanceHolder || false == this.itemAppearanceHolder.HasAppearance || value != this.itemAppearanceHolder.Appearance )
				{
					if ( null == this.itemAppearanceHolder )
					{
						this.itemAppearanceHolder = new AppearanceHolder();
						this.itemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.itemAppearanceHolder.Collection = this.Appearances;
					this.itemAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange();
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance instance exists
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		  Browsable(false) ]
		public bool HasItemAppearance
		{
			get { return null != this.itemAppearanceHolder && this.itemAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance should be serialized
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeItemAppearance()
		{
			return this.HasItemAppearance && this.itemAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemAppearance()
		{
			if ( this.HasItemAppearance )
			{
				this.itemAppearanceHolder.Reset();

				this.NotifyPropChange();
			}
		}
		#endregion // ItemAppearance

		#region CheckedAppearance
		/// <summary>
		/// Provides access to the associated appearance object that will be used for checked menu items.
		/// </summary>
		/// <remarks>
		/// <p class="body">When working with appearance objects, they
		/// can be created in either of two fashions. The first is to use
		/// the Add method on the collection which will allow you to create
		/// an object for which an appropriate key value may be provided. The other
		/// way is to use the Add method on any of the other objects that have appearances.
		/// For that case, the appearance will be added to the collection and the
		/// object will be reference the collection and will result in a sibling
		/// appearance.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_CheckedAppearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CheckedAppearance
		{
			get
			{
				if ( null == this.checkedAppearanceHolder )
				{
					this.checkedAppearanceHolder = new AppearanceHolder();
					this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.checkedAppearanceHolder.Collection = this.Appearances;
				return this.checkedAppearanceHolder.Appearance;
			}

			set 
			{
				if ( null == this.checkedAppearanceHolder || false == this.checkedAppearanceHolder.HasAppearance || value != this.checkedAppearanceHolder.Appearance )
				{
					if ( null == this.checkedAppearanceHolder )
					{
						this.checkedAppearanceHolder = new AppearanceHolder();
						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.checkedAppearanceHolder.Collection = this.Appearances;
					this.checkedAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange();
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance instance exists
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		  Browsable(false) ]
		public bool HasCheckedAppearance
		{
			get { return null != this.checkedAppearanceHolder && this.checkedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance should be serialized
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeCheckedAppearance()
		{
			return this.HasCheckedAppearance && this.checkedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
			{
				this.checkedAppearanceHolder.Reset();

				this.NotifyPropChange();
			}
		}
		#endregion // CheckedAppearance

		#region SelectedAppearance
		/// <summary>
		/// Provides access to the associated appearance object that will be used for selected or hot-tracked menu items.
		/// </summary>
		/// <remarks>
		/// <p class="body">When working with appearance objects, they
		/// can be created in either of two fashions. The first is to use
		/// the Add method on the collection which will allow you to create
		/// an object for which an appropriate key value may be provided. The other
		/// way is to use the Add method on any of the other objects that have appearances.
		/// For that case, the appearance will be added to the collection and the
		/// object will be reference the collection and will result in a sibling
		/// appearance.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_SelectedAppearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedAppearance
		{
			get
			{
				if ( null == this.selectedAppearanceHolder )
				{
					this.selectedAppearanceHolder = new AppearanceHolder();
					this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.selectedAppearanceHolder.Collection = this.Appearances;
				return this.selectedAppearanceHolder.Appearance;
			}

			set 
			{
				if ( null == this.selectedAppearanceHolder || false == this.selectedAppearanceHolder.HasAppearance || value != this.selectedAppearanceHolder.Appearance )
				{
					if ( null == this.selectedAppearanceHolder )
					{
						this.selectedAppearanceHolder = new AppearanceHolder();
						this.selectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.selectedAppearanceHolder.Collection = this.Appearances;
					this.selectedAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange();
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance instance exists
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		  Browsable(false) ]
		public bool HasSelectedAppearance
		{
			get { return null != this.selectedAppearanceHolder && this.selectedAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance should be serialized
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeSelectedAppearance()
		{
			return this.HasSelectedAppearance && this.selectedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedAppearance()
		{
			if ( this.HasSelectedAppearance )
			{
				this.selectedAppearanceHolder.Reset();

				this.NotifyPropChange();
			}
		}
		#endregion // SelectedAppearance

		#region DefaultItemAppearance
		/// <summary>
		/// Provides access to the associated appearance object that will be used for the default menu item (displayed in bold)
		/// </summary>
		/// <remarks>
		/// <p class="body">When working with appearance objects, they
		/// can be created in either of two fashions. The first is to use
		/// the Add method on the collection which will allow you to create
		/// an object for which an appropriate key value may be provided. The other
		/// way is to use the Add method on any of the other objects that have appearances.
		/// For that case, the appearance will be added to the collection and the
		/// object will be reference the collection and will result in a sibling
		/// appearance.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_DefaultItemAppearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DefaultItemAppearance
		{
			get
			{
				if ( null == this.defaultItemAppearanceHolder )
				{
					this.defaultItemAppearanceHolder = new AppearanceHolder();
					this.defaultItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.defaultItemAppearanceHolder.Collection = this.Appearances;
				return this.defaultItemAppearanceHolder.Appearance;
			}

			set 
			{
				if ( null == this.defaultItemAppearanceHolder || false == this.defaultItemAppearanceHolder.HasAppearance || value != this.defaultItemAppearanceHolder.Appearance )
				{
					if ( null == this.defaultItemAppearanceHolder )
					{
						this.defaultItemAppearanceHolder = new AppearanceHolder();
						this.defaultItemAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.defaultItemAppearanceHolder.Collection = this.Appearances;
					this.defaultItemAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange();
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance instance exists
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		  Browsable(false) ]
		public bool HasDefaultItemAppearance
		{
			get { return null != this.defaultItemAppearanceHolder && this.defaultItemAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance should be serialized
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeDefaultItemAppearance()
		{
			return this.HasDefaultItemAppearance && this.defaultItemAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDefaultItemAppearance()
		{
			if ( this.HasDefaultItemAppearance )
			{
				this.defaultItemAppearanceHolder.Reset();

				this.NotifyPropChange();
			}
		}
		#endregion // DefaultItemAppearance

		#region BackgroundAppearance
		/// <summary>
		/// Provides access to the associated appearance object that will be used for the background of the context menu
		/// </summary>
		/// <remarks>
		/// <p class="body">When working with appearance objects, they
		/// can be created in either of two fashions. The first is to use
		/// the Add method on the collection which will allow you to create
		/// an object for which an appropriate key value may be provided. The other
		/// way is to use the Add method on any of the other objects that have appearances.
		/// For that case, the appearance will be added to the collection and the
		/// object will be reference the collection and will result in a sibling
		/// appearance.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_BackgroundAppearance") ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase BackgroundAppearance 
		{
			get
			{
				if ( null == this.backgroundAppearanceHolder )
				{
					this.backgroundAppearanceHolder = new AppearanceHolder();
					this.backgroundAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				this.backgroundAppearanceHolder.Collection = this.Appearances;
				return this.backgroundAppearanceHolder.Appearance;
			}

			set 
			{
				if ( null == this.backgroundAppearanceHolder || false == this.backgroundAppearanceHolder.HasAppearance || value != this.backgroundAppearanceHolder.Appearance )
				{
					if ( null == this.backgroundAppearanceHolder )
					{
						this.backgroundAppearanceHolder = new AppearanceHolder();
						this.backgroundAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.backgroundAppearanceHolder.Collection = this.Appearances;
					this.backgroundAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange();
				}
			}
		}

		/// <summary>
		/// Returns true if an Appearance instance exists
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		  Browsable(false) ]
		public bool HasBackgroundAppearance
		{
			get { return null != this.backgroundAppearanceHolder && this.backgroundAppearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the Appearance should be serialized
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public bool ShouldSerializeBackgroundAppearance()
		{
			return this.HasBackgroundAppearance && this.backgroundAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBackgroundAppearance()
		{
			if ( this.HasBackgroundAppearance )
			{
				this.backgroundAppearanceHolder.Reset();

				this.NotifyPropChange();
			}
		}
		#endregion // BackgroundAppearance

		#region ImageSize

		/// <summary>
		/// Property for setting the sizing of the image within the menu item.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraContextMenuManager_P_ImageSize")]
		public Size ImageSize
		{
			get
			{
				return this.imageSize;
			}

			set
			{
				if (value == this.imageSize)
					return;

				if (value.Width < 0 || value.Height < 0)
					throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_32"), SR.GetString("LE_V2_Exception_33"));

				this.imageSize = value;
				this.NotifyPropChange();
			}
		}

		/// <summary>
		/// Returns whether ImageSize has a non-default value.
		/// </summary>
		protected bool ShouldSerializeImageSize()
		{
			return this.imageSize != ImageSizeDefault;
		}

		/// <summary>
		/// Resets the ImageSize back to its default value (16, 16).
		/// </summary>
		public void ResetImageSize()
		{
			this.ImageSize = ImageSizeDefault;
		}
		#endregion //ImageSize
        
        /// <summary>
        /// The menu style to use when drawing menus
        /// </summary>
        /// <seealso cref="MenuStyle"/>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_Style") ]
		[ DefaultValue(MenuStyle.OfficeXP)]
		public MenuStyle Style 
        {
			set 
            {
				if (this.menuStyle == value)
					return;

				this.menuStyle = value;
				this.NotifyPropChange();
			}

			get 
            {
				return this.menuStyle;
			}
		}

		/// <summary>
		/// Determines whether disabled menu items are highlighted
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_HighlightDisableItems") ]
		[DefaultValue(Infragistics.Win.DefaultableBoolean.Default)]
		public Infragistics.Win.DefaultableBoolean HighlightDisableItems 
		{
			set 
			{
				this.highlightDisableItems = value;
			}
			get 
			{
				return this.highlightDisableItems;
			}
		}

		/// <summary>
		/// returns the resolved HighlightDisableItems setting
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Infragistics.Win.DefaultableBoolean HighlightDisableItemsResolved
		{
			// An explicit value wins. Otherwise Office2000 and OfficeXP resolve to False and every
			// other style resolves to True.
			get 
			{
				if ( this.highlightDisableItems != DefaultableBoolean.Default )
					return this.highlightDisableItems;

				MenuStyle menuStyle = this.Style;

				if ( MenuStyle.Office2000 == menuStyle ||
					MenuStyle.OfficeXP == menuStyle )
				{
					return Infragistics.Win.DefaultableBoolean.False;
				}
				else
				{
					return Infragistics.Win.DefaultableBoolean.True;
				}
			}
		}

		/// <summary>
		/// Indicates whether shortcuts for menu items should be shown.
		/// </summary>
		/// <remarks>
		/// <p class="body">ShowShortcuts specifies whether or not the shortcuts for a given menu item will be shown(ex: ctrl+s for save menu item). This property defaults to false.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_ShowShortcuts") ]
		[DefaultValue(ShowShortcutsDefault)]
		public bool ShowShortcuts 
		{
			get
			{
				return this.showShortcuts;
			}

			set
			{
				if ( this.showShortcuts == value )
					return;

				this.showShortcuts = value;

				this.NotifyPropChange();
			}
		}

		/// <summary>
		/// The border style of the context menu. When left at Default, it resolves to
		/// Solid for OfficeXP style context menus and Raised for Office2000 and Custom.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_BorderStyle") ]
		[ DefaultValue(UIElementBorderStyle.Default) ]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }

			set 
			{
				if (this.borderStyle == value)
					return;
				
				this.borderStyle = value;
				this.NotifyPropChange();

			}
		}

		/// <summary>
		/// Returns the resolved <see cref="BorderStyle"/> based on the
		/// <see cref="Style"/>.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UIElementBorderStyle BorderStyleResolved
		{
			// Default resolves per style. StandardMenu follows the system: Solid when the
			// non-client area is themed, Raised when it is not. The default label sits with
			// OfficeXP, so an unknown style gets Solid. An explicit setting always wins.
			get 
			{
				if (this.borderStyle != UIElementBorderStyle.Default)
					return this.borderStyle;

				switch ( this.Style ) 
				{					
					case MenuStyle.Custom:
						return UIElementBorderStyle.Raised;
					case MenuStyle.Office2000:
						return UIElementBorderStyle.Raised;
					default:								
					case MenuStyle.OfficeXP:
						return UIElementBorderStyle.Solid;
					case MenuStyle.StandardMenu:
						if (OSFeature.Feature.IsPresent(OSFeature.Themes) && XPThemes.NonClientAreaThemed == true)
							return UIElementBorderStyle.Solid;
						else	
							return UIElementBorderStyle.Raised;					
				}
            
			}
		}

		/// <summary>
		/// Overrides the left padding of each menu item. Defaults to -1 for automatically determined padding.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_PaddingLeft") ]
		[ DefaultValue(PaddingDefault) ]
		public int PaddingLeft
		{
			set 
			{
				if (this.paddingLeft == value)
					return ;
                
				// -1 (PaddingDefault) is the smallest allowed value and means automatic; 0 and up
				// are used as given. The same rule holds for every padding side.
				if (value < PaddingDefault)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), value, SR.GetString("LE_V2_Exception_35"));

				this.paddingLeft = value;
				this.NotifyPropChange();
			}

			get 
			{
				return this.paddingLeft;
			}
		}

		/// <summary>
		/// Overrides the right padding of each menu item.  Defaults to -1 for automatically determined padding.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_PaddingRight") ]
		[ DefaultValue(PaddingDefault) ]
		public int PaddingRight
		{
			set 
			{
				if (this.paddingRight == value)
					return ;
                
				if (value < PaddingDefault)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), value, SR.GetString("LE_V2_Exception_35"));

				this.paddingRight = value;
				this.NotifyPropChange();
			}

			get 
			{
				return this.paddingRight;
			}
		}

		/// <summary>
		/// Overrides the top padding of each menu item.  Defaults to -1 for automatically determined padding.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_PaddingTop") ]
		[ DefaultValue(PaddingDefault) ]
		public int PaddingTop
		{		
			set 
			{
				if (this.paddingTop == value)
					return;
                
				if (value < PaddingDefault)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), value, SR.GetString("LE_V2_Exception_35"));

				this.paddingTop = value;
				this.NotifyPropChange();
		 
			}		
			get 
			{
				return this.paddingTop;
			}
		}

		/// <summary>
		/// Overrides the bottom padding of each menu item.  Defaults to -1 for automatically determined padding.
		/// </summary>
		[ LocalizedCategory("LC_Appearance"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_PaddingBottom") ]
		[ DefaultValue(PaddingDefault) ]
		public int PaddingBottom
		{
			set 
			{
				if (this.paddingBottom == value)
					return ;
                
				if (value < PaddingDefault)
					throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34"), value, SR.GetString("LE_V2_Exception_35"));

				this.paddingBottom = value;
				this.NotifyPropChange();
			}

			get 
			{
				return this.paddingBottom;
			}
		}

		/// <summary>
		/// Returns the menu items of the managed context menu, or null if there is no context menu.
		/// </summary>
		[ Browsable(true), ListBindable(false) ]
		[ Editor("Infragistics.Win.UltraWinDock.Menus.Design.UltraMenuItemCollectionEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) ]
		[ LocalizedCategory("LC_Collections"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_MenuItems") ]
		public virtual Menu.MenuItemCollection MenuItems
		{
			get
			{
				if ( this.menu == null )
					return null;

				return this.menu.MenuItems;
			}
		}

		/// <summary>
		/// Returns true if there are menu items to serialize.
		/// </summary>
		protected bool ShouldSerializeMenuItems()
		{
			return this.MenuItems != null && this.MenuItems.Count > 0;
		}

		#endregion //Public Properties

        #region Private\Internal\Protected Properties

		/// <summary>
		/// The SubObjectPropChangeEventHandler property.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			// Created once and cached, so the same delegate instance is used to subscribe and
			// unsubscribe. A new delegate each time would make the -= calls in Dispose do nothing.
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler;
			}
		}

		private UltraContextMenu menu;

        #endregion // Private\Internal\Protected Properties

        #region Infragistics Defined Functions / Properties

		private bool pendingMenuLoopInit;

		/// <summary>
		/// Sets pendingMenuLoopInit before installing, so the coming WM_ENTERMENULOOP is taken as
		/// ours. Any failure is swallowed, so showing a menu never fails because of the hook. A
		/// false return only means the menus will not be custom painted.
		/// </summary>
		private bool InstallHook() 
		{
			pendingMenuLoopInit = true;

			try 
			{
				InstallHookUnsafe();
				return true;
			} 
			catch  
			{
			}

			return false;
		}

		/// <summary>
		/// Failures are swallowed because this is also called from Dispose and from inside the hook
		/// procedure, where an exception must not escape.
		/// </summary>
		private void RemoveHook() 
		{
			try 
			{
				RemoveHookUnsafe();
			} 
			catch  
			{
			}
		}

		/// <summary>
		/// Only one hook is kept per manager. A leftover handle is unhooked first, so a handle is
		/// never overwritten and lost.
		/// </summary>
		private void InstallHookUnsafe() 
		{
			if (this.hookHandle != IntPtr.Zero) 
			{
				Debug.Assert(false, "Handle not zero - removeing");

				RemoveHookUnsafe();
			}

			// The delegate is held in a field so it stays alive while native code holds the
			// callback pointer. It is created once and reused on every install.
			if (this.hookCallBack == null) 
			{
				this.hookCallBack = new NativeWindowMethods.HookProcCallback(this.HookProc);
			}
            
			// A thread-local WH_CALLWNDPROC hook with no module handle sees only windows created
			// on the calling thread, which is the thread that pops up the menu.
			this.hookHandle = NativeWindowMethods.SetWindowsHookEx(NativeWindowMethods.WH_CALLWNDPROC, 
				this.hookCallBack, 
				IntPtr.Zero, 
				AppDomain.GetCurrentThreadId());
		}

		/// <summary>
		/// Safe to call repeatedly; a zero handle means there is nothing to unhook. The handle is
		/// cleared afterwards so a second call does nothing.
		/// </summary>
		private void RemoveHookUnsafe() 
		{
			if (this.hookHandle == IntPtr.Zero)
				return;

			NativeWindowMethods.UnhookWindowsHookEx(this.hookHandle);

			this.hookHandle = IntPtr.Zero;
		}

		/// <summary>
		/// Runs on the UI thread for every message sent to a window on that thread while the hook
		/// is installed, so each case must stay cheap. The message is always passed on to the next
		/// hook at the end, whichever case matched.
		/// </summary>
		private IntPtr HookProc(int ncode, IntPtr wParam, IntPtr lParam) 
		{
			NativeWindowMethods.CWPSTRUCT cwpStruct = (NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.CWPSTRUCT));

			switch (cwpStruct.msg) 
			{						
				case NativeWindowMethods.WM_CREATE:
					StringBuilder className = new StringBuilder(40);
					NativeWindowMethods.GetClassName(cwpStruct.hWnd, className, className.Capacity);

					// Only windows of the system popup menu class "#32768" are subclassed, so the
					// manager paints their background and borders. Every other window created
					// while the hook is installed is left alone.
					if (className.ToString().Trim() == "#32768")
					{
						ContextMenuPopupManager.Subclass( this, cwpStruct.hWnd );
					}
					
					break;

				// InstallHook sets pendingMenuLoopInit just before our own menu is shown, so the
				// first menu loop entry is treated as ours. Any later entry while the flag is
				// clear belongs to some other menu, and the hook is dropped so those menus are not
				// subclassed.
				case NativeWindowMethods.WM_ENTERMENULOOP:
					if ( pendingMenuLoopInit ) 
					{
						pendingMenuLoopInit = false;   // Ignore this one
					} 
					else
					{
						// Someone has popped up a VB menu and is spinning a menu loop... no reason to keep the hook installed
						RemoveHook();
					}
					break;
				
				// The pending menu tracking has ended without MF_POPUP so we remove the hook
				case NativeWindowMethods.WM_EXITMENULOOP:							
					// Once the menu loop ends, no more menu windows of ours can be created, so the
					// hook is removed. The next popup installs it again.
					RemoveHook();
					break;
			}

			return NativeWindowMethods.CallNextHookEx(this.hookHandle, ncode, wParam, lParam);
		}

		/// <summary>
		/// Invoked when a property of a sub object, such as an appearance, has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property that changed.</param>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// FindTrigger(null) walks down to the original change, so nested appearance or font
			// changes are classified by their own property id.
			PropChangeInfo trigger = propChangeInfo.FindTrigger( null );

			if ( trigger.PropId is AppearancePropIds )
			{
				AppearancePropIds propId = (AppearancePropIds)trigger.PropId;

				if ( propId == AppearancePropIds.FontData || propId == AppearancePropIds.Appearance )
				{
					this.DirtyMenuItemSize();
					return;
				}
			}
			else if ( trigger.PropId is FontDataPropIds )
			{
				this.DirtyMenuItemSize();
			}
		}

		/// <summary>
		/// Invoked when a property of the manager has changed.
		/// </summary>
		protected virtual void NotifyPropChange()
		{
			// Every manager property change marks the menus dirty. The owner draw reset then
			// happens lazily at the next popup, not straight away.
			this.DirtyMenuItemSize();
		}

        /// <summary>
        /// Marks the menus as dirty so that their owner draw state is reset on the next popup.
        /// </summary>
		protected internal virtual void DirtyMenuItemSize()
		{
			// Only sets the flag. OnPopup clears it and re-measures the items when the next
			// non-standard menu pops up.
			dirtyMenus = true;
		}

		/// <summary>
		/// Overrides the appearance properties with AppearanceHolders for this instance
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> structure that will have the properties overridden</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> flags that specify which properties should not be overridden.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			if ( this.HasBackgroundAppearance )
				this.BackgroundAppearance.MergeData( ref appearance, ref requestedProps ); 
			
			if ( this.HasAppearance )
				this.Appearance.MergeData( ref appearance, ref requestedProps );
			
			// at the end we need to set the defaults for the various 
			// effects.
			MenuStyle menuStyle;

			if ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor) &&
				 AppearancePropFlags.None != (requestedProps & Infragistics.Win.AppearancePropFlags.BackColor) )
			{
				menuStyle = this.Style;

				// Only OfficeXP uses the window color; every other style, including Custom, uses
				// the system menu color.
				if (menuStyle != MenuStyle.OfficeXP)
					appearance.BackColor = SystemColors.Menu; 
				else
					appearance.BackColor = SystemColors.Window; 

					// since we have set this property, we need to remove it since
					// the value in the appearance itself is now out of date
				requestedProps = (requestedProps & ~Infragistics.Win.AppearancePropFlags.BackColor);
			}
			if ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor) &&
				AppearancePropFlags.None != (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor) )
			{
				menuStyle = this.Style;

				if (menuStyle != MenuStyle.OfficeXP)
					appearance.BorderColor = SystemColors.MenuText; 
				else
					appearance.BorderColor = SystemColors.WindowFrame; 
				
				// since we have set this property, we need to remove it since
				// the value in the appearance itself is now out of date
				requestedProps = (requestedProps & ~Infragistics.Win.AppearancePropFlags.BorderColor);
			}				
			// Runs after the BackColor default, so the 3D base color follows whatever back color
			// was resolved, system or custom.
			if ( false == appearance.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BorderColor3DBase) && 
				Infragistics.Win.AppearancePropFlags.None != (requestedProps & Infragistics.Win.AppearancePropFlags.BorderColor3DBase) )
			{
				appearance.BorderColor3DBase = appearance.BackColor;

				// since we have set this property, we need to remove it since
				// the value in the appearance itself is now out of date
				requestedProps = (requestedProps & ~Infragistics.Win.AppearancePropFlags.BorderColor3DBase);
			}
		}

		/// <summary>
		/// Returns the border border width based on the <see cref="BorderStyleResolved"/> and 
		/// padding of the manager (i.e. - padding properties, Style etc.)
		/// </summary>
		protected internal virtual Infragistics.Win.UIElementBorderWidths GetBorderWidth() 
		{
			Infragistics.Win.UIElementBorderWidths borders = Infragistics.Win.DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All );
			
			int paddingLeft = this.PaddingLeft;
			int paddingRight = this.PaddingRight;
			int paddingTop = this.PaddingTop;
			int paddingBottom = this.PaddingBottom;

			switch (this.Style) 
			{
				case MenuStyle.OfficeXP:
					// -1 is replaced with the style's automatic value. An explicit 0 or more
					// passes through unchanged.
					paddingLeft = ( paddingLeft == -1 ) ? 0 : paddingLeft;
					paddingRight = ( paddingRight == -1 ) ? 0 : paddingRight;
					paddingTop = ( paddingTop == -1 ) ? 1 : paddingTop;
					paddingBottom = ( paddingBottom == -1 ) ? 1 : paddingBottom;
					break;
				case MenuStyle.StandardMenu:
				case MenuStyle.Office2000:
				default:
					paddingLeft = ( paddingLeft == -1 ) ? 1 : paddingLeft;
					paddingRight = ( paddingRight == -1 ) ? 1 : paddingRight;
					paddingTop = ( paddingTop == -1 ) ? 1 : paddingTop;
					paddingBottom = ( paddingBottom == -1 ) ? 1 : paddingBottom;
					break;
			}

			borders.Left += paddingLeft;
			borders.Right += paddingRight;
			borders.Top += paddingTop;
			borders.Bottom += paddingBottom;

			return borders;
		}

        /// <summary>
        /// Called when an menu window needs to be erased
        /// </summary>
        /// <param name="e"><see cref="PaintEventArgs"/> for the menu</param>
        /// <returns>Returns true if the background of the window was erased by this method</returns>
        /// <remarks>
        /// <p class="body">Use the <see cref="UltraContextMenu.Owner"/> to glean information about the menu being painted.</p>
        /// </remarks>
		protected internal virtual bool EraseBackground(PaintEventArgs e)
		{ 
			// Always reports the background as erased; the real painting is done in
			// NonClientPaint.
			return true;
		}
		
        /// <summary>
        /// Called when the non-client areas need to be painted
        /// </summary>
        /// <param name="e"><see cref="PaintEventArgs"/> that contains the information about the non-client area painting.</param>
        /// <param name="displayRect">The display rect in device space (the rect that will not be clipped)</param>
        /// <remarks>
        /// <p class="body">Use the <see cref="UltraContextMenu.Owner"/> to glean information about the menu being painted.</p>
		/// <p class="body">If this method returns false the manager will not paint the border or deflate the rectangle on the 
		/// <see cref="PaintEventArgs.Graphics"/>. If it returns true those operations will have been performed.</p>
		/// <p class="body">Note: everything painted in this method will be clipped to the <see cref="PaintEventArgs.ClipRectangle"/> 
		/// of the <see cref="PaintEventArgs"/> so you do not have to enforce that.</p>
        /// </remarks>
        /// <returns>True if the border has been painted by this method. If the return value is false the border 
		/// will not be painted and the rectangle coords will not be deflated prior to the method being invoked</returns>
		protected internal virtual bool NonClientPaint( PaintEventArgs e, Rectangle displayRect )
		{ 
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender & 
				~( AppearancePropFlags.FontData | AppearancePropFlags.Image );

			this.ResolveAppearance( ref appearance, ref flags );


			DrawUtility.DrawBackColor( null, e.Graphics, ref appearance, displayRect, 
				e.ClipRectangle, 
				true );

			UIElementBorderStyle borderStyle = this.BorderStyleResolved;

			UltraContextMenuManager.DrawBorders(e.Graphics, 
				borderStyle,
				Border3DSide.All,
				appearance.BorderColor, appearance.BorderColor3DBase,
				displayRect,
				e.ClipRectangle,
				false);

			return true;
		}

        /// <summary>
        /// Resets the owner draw state of all the items in the collection.
        /// </summary>
        /// <param name="value">Indicates what the new state should be</param>
        /// <param name="items">Array of items that will have their owner draw state adjusted.</param>
		private void ResetOwnerDrawState(bool value, Menu.MenuItemCollection items)
		{
			foreach (MenuItem item in items) 
			{
				// Only do this for our items.
				//
				if (item is UltraMenuItem)
					item.OwnerDraw = value;

				this.ResetOwnerDrawState(value, item.MenuItems);
			}
		}

        /// <summary>
        /// Draws borders using the MS methods.
        /// </summary>
        /// <param name="gr">Graphics context where the rect will be drawn</param>
        /// <param name="style">Style of the border to be drawn</param>
        /// <param name="sides">Sides to the be drawn (Left, Top, Right, Bottom, All)</param>
        /// <param name="borderColor">Color of borders for the Solid, Dashed and Dotted border styles</param>
		/// <param name="borderColor3DBase">When the BorderStyle is 3D this color is used to draw the border</param>
        /// <param name="rect">Element rect struct</param>
        /// <param name="invalidRect">Area that needs repainting</param>
        /// <param name="flatMode">Whether or not to render flat</param>
        /// <remarks>
        /// <p class="body">NOTE: As other styles supported by UltraWinGrid, UltraWinTree, etc besides 3d effect style, are added to this method care should be taken to make sure that the padding of an element factors in the mimimum border needed to accomodate the style.</p>
		/// </remarks>
		public static void DrawBorders( Graphics gr,
									UIElementBorderStyle style,
			Border3DSide sides,				
			Color borderColor,
			Color borderColor3DBase,
			Rectangle rect, 
			Rectangle invalidRect, 		
			bool flatMode)
		{			
			style = DrawUtility.AdjustBorderStyle(style, flatMode);

			//If the border style is none or default then no need to draw borders				
			if( style == Infragistics.Win.UIElementBorderStyle.None   ||	 style == Infragistics.Win.UIElementBorderStyle.Default )
			{
				return;
			}

			switch ( style )
			{
				case Infragistics.Win.UIElementBorderStyle.Solid:					
					ControlPaint.DrawBorder(gr,
						rect,
						borderColor,						
						ButtonBorderStyle.Solid);
					break;			
				case Infragistics.Win.UIElementBorderStyle.Dashed:					
					ControlPaint.DrawBorder(gr,
						rect,
						borderColor,						
						ButtonBorderStyle.Dashed);
					break;
					
				case Infragistics.Win.UIElementBorderStyle.Dotted:					
					ControlPaint.DrawBorder(gr,
						rect,
						borderColor,						
						ButtonBorderStyle.Dotted);
					break;				

				case Infragistics.Win.UIElementBorderStyle.Raised:				
					ControlPaint.DrawBorder(gr,
						rect,
						borderColor3DBase,						
						ButtonBorderStyle.Outset);
					break;
			
				case Infragistics.Win.UIElementBorderStyle.Inset:					
					ControlPaint.DrawBorder(gr,
						rect,
						borderColor3DBase,						
						ButtonBorderStyle.Inset);
					break;
			
				case Infragistics.Win.UIElementBorderStyle.InsetSoft:
 				    Color darkColor = System.Drawing.SystemColors.ControlDark;
                    Color lightColor = System.Drawing.SystemColors.ControlLightLight;
                    ButtonBorderStyle lineStyle = ButtonBorderStyle.Solid;
                    // With the plain Control color the system dark and light colors are used. Any
                    // other base color is darkened and lightened to give the two edges.
                    if (borderColor3DBase != System.Drawing.SystemColors.Control)
                    {
                        darkColor = ControlPaint.Dark(borderColor3DBase);
                        lightColor = ControlPaint.LightLight(borderColor3DBase);
                    }
                    ControlPaint.DrawBorder(gr, rect, 
                        darkColor, 1, lineStyle, 
                        darkColor, 1, lineStyle, 
                        lightColor, 1, lineStyle, 
                        lightColor, 1, lineStyle);
					break;
				
				case Infragistics.Win.UIElementBorderStyle.RaisedSoft:
				    Color raisedLightColor = System.Drawing.SystemColors.ControlLightLight;
                    Color raisedDarkColor = System.Drawing.SystemColors.ControlDark;
                    ButtonBorderStyle raisedLineStyle = ButtonBorderStyle.Solid;
                    if (borderColor3DBase != System.Drawing.SystemColors.Control)
                    {
                        raisedLightColor = ControlPaint.LightLight(borderColor3DBase);
                        raisedDarkColor = ControlPaint.Dark(borderColor3DBase);
                    }
                    ControlPaint.DrawBorder(gr, rect, 
                        raisedLightColor, 1, raisedLineStyle, 
                        raisedLightColor, 1, raisedLineStyle, 
                        raisedDarkColor, 1, raisedLineStyle, 
                        raisedDarkColor, 1, raisedLineStyle);
					break;
				
				case Infragistics.Win.UIElementBorderStyle.Etched:
				    // Etched draws two nested 1-pixel rectangles. The second pass swaps the colors
				    // and shrinks rect by 1 on each side, so the outer ring is dark/light and the
				    // inner ring light/dark.
				    for (int i = 0; i < 2; i++)
                    {
                        Color topLeftColor = System.Drawing.SystemColors.ControlDark;
                        Color bottomRightColor = System.Drawing.SystemColors.ControlLightLight;
                        ButtonBorderStyle etchedLineStyle = ButtonBorderStyle.Solid;
                        if (borderColor3DBase != System.Drawing.SystemColors.Control)
                        {
                            topLeftColor = ControlPaint.Dark(borderColor3DBase);
                            bottomRightColor = ControlPaint.LightLight(borderColor3DBase);
                        }

                        if (1 == i)
                        {
							// Swapped the border colors
							//
                            Color tmpColor = topLeftColor;
                            topLeftColor = bottomRightColor;
                            bottomRightColor = tmpColor;
                            rect.Inflate(-1, -1);
                        }

                        ControlPaint.DrawBorder(gr, rect, 
                            topLeftColor, 1, etchedLineStyle, 
                            topLeftColor, 1, etchedLineStyle, 
                            bottomRightColor, 1, etchedLineStyle, 
                            bottomRightColor, 1, etchedLineStyle);
                    }
					break;

				default:
					return;
			}	   
		}

        #endregion // Infragistics Defined Functions / Properties

        #region IUltraLicensedComponent interface definition

        #region About
        /// <summary>
		/// About box for UltraContextMenuManager
		/// </summary>            
		[ LocalizedCategory("LC_Design"),
		  LocalizedDescription("LD_UltraContextMenuManager_P_About") ]
		  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		  [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
		  [ DesignOnly(true) ]
		  [ System.ComponentModel.ParenthesizePropertyName(true) ]
		  [ Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		public object About
		{
			get
			{
				return null;
            }
        }
        #endregion About

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
        #endregion

		#region ContextMenu

		/// <summary>
		/// Returns the context menu managed by this component. Outside of design mode a new
		/// context menu owned by this component is created on first access.
		/// </summary>
		[ Browsable( false ), 
		EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraContextMenu ContextMenu
		{
			get
			{
				// At design time no menu is created, so this may return null and MenuItems then
				// returns null too. At run time the first access creates a menu owned by this
				// manager.
				if ( ! this.DesignMode && null == menu )
				{
					menu = new UltraContextMenu( );
					menu.Owner = this;
				}
				
				return menu;
			}
			set
			{
				// The setter does not assign Owner, so a menu passed in keeps whatever owner it
				// already had.
				menu = value;
			}
		}

		#endregion // ContextMenu
	}

}
