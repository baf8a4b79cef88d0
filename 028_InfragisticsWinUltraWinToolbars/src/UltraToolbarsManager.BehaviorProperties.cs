using System;
using System.ComponentModel;
using System.Configuration;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
        Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, 
        IToolsCollectionOwner, IExtenderProvider, System.Windows.Forms.IMessageFilter,
        Infragistics.Win.IImageListProvider, Infragistics.Win.IPopupItemProvider,
		IToolbarsManager, Infragistics.Shared.Serialization.ICodeDomSerializableEX,
        Infragistics.Shared.Serialization.ICodeDomSerializable,
        Infragistics.Win.IValidatorClient, IPersistComponentSettings, IHandleUserPreferenceChanged,
        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
		#region Public Methods

		#region ResetLockToolbars

		/// <summary>
		/// Resets <b>LockToolbars</b> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLockToolbars()
		{
			this.LockToolbars = false;
		}

		#endregion //ResetLockToolbars

		#region ResetMdiMergeable

		/// <summary>
		/// Resets <b>MdiMergeable</b> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMdiMergeable()
		{
			this.MdiMergeable = true;
		}

		#endregion //ResetMdiMergeable

		#region ResetMenuAnimationStyle

		/// <summary>
		/// Resets <b>MenuAnimationStyle</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMenuAnimationStyle( )
		{
			this.MenuAnimationStyle = MenuAnimationStyle.None;
		}

		#endregion //ResetMenuAnimationStyle

		#region ResetMenuSettings

		/// <summary>
		/// Resets <b>MenuSettings</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMenuSettings()
		{
			if ( null != this.menuSettings )
				this.menuSettings.Reset();
		}
		#endregion // ResetMenuSettings
		
		#region ResetMergedTools

		/// <summary>
		/// Resets <b>MergedTools</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetMergedTools()
		{
			if( this.mergedTools != null )
			{
				// The handler is detached before the reference is dropped, so a released
				// collection no longer raises changes on this manager.
				this.mergedTools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.mergedTools = null;
			}
            
		}
		#endregion //ResetMergedTools

		#region ResetOptionSets

		/// <summary>
		/// Resets <b>OptionSets</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetOptionSets()
		{
			if( this.optionSets != null )
			{
				// Only in design mode with inherited option sets are inherited entries kept.
				// Everywhere else the whole collection is cleared.
				if ( this.DesignMode && this.hasInheritedOptionSets )
				{
					// in design mode with inherited option sets only the option sets
					// that were not inherited are removed
					for (int i = 0; i < this.optionSets.Count; i++)
					{
						if ( this.optionSets[i].Inherited == false )
						{
							// Stepping the index back after RemoveAt keeps the element that
							// shifted into slot i from being skipped. Example: with non-inherited
							// sets at 0 and 1, removing 0 moves the other to 0, and i-- makes it
							// the next one checked.
							this.optionSets.RemoveAt(i);
							i--;
						}
					}
				}
				else
					this.optionSets.Clear();
			}
		}		
		#endregion //ResetOptionSets

		#region ResetShowFontNamesInFont

		/// <summary>
		/// Resets <b>ShowFontNamesInFont</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowFontNamesInFont()
		{
			this.ShowFontNamesInFont = true;
		}
		#endregion //ResetShowFontNamesInFont

		#region ResetShowFullMenusDelay

		/// <summary>
		/// Resets <b>ShowFullMenusDelay</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowFullMenusDelay()
		{
			// Must match the 5000 compared in ShouldSerializeShowFullMenusDelay, or the reset
			// value would be serialized.
			this.ShowFullMenusDelay = 5000;
		}
		#endregion //ResetShowFullMenusDelay

		#region ResetShowMenuShadows

		/// <summary>
		/// Resets <b>ShowMenuShadows</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowMenuShadows()
		{
			this.ShowMenuShadows = DefaultableBoolean.Default;
		}

		#endregion // ResetShowMenuShadows

		#region ResetShowQuickCustomizeButton

		/// <summary>
		/// Resets <b>ShowQuickCustomizeButton</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowQuickCustomizeButton()
		{
			this.ShowQuickCustomizeButton = true;
		}
		#endregion //ResetShowQuickCustomizeButton	

		#region ResetShowShortcutsInToolTips

		/// <summary>
		/// Resets <b>ShowShortcutsInToolTips</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowShortcutsInToolTips()
		{
			this.ShowShortcutsInToolTips = false;
		}
		#endregion //ResetShowShortcutsInToolTips

		#region ResetShowToolTips

		/// <summary>
		/// Resets <b>ShowToolTips</b> to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowToolTips()
		{
			this.ShowToolTips = true;
		}
		#endregion //ResetShowToolTips

		#region ResetImageTransparentColor
		/// <summary>
		/// Resets <b>ImageTransparentColor</b> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			// Empty means no color is set, and ImageTransparentColorResolved falls back to the
			// default color.
			this.ImageTransparentColor = Color.Empty;
		}
		#endregion //ResetImageTransparentColor

		#endregion //Public Methods

		#region Properties

		#region Public

        #region ImageSizeLargeResolved
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeLargeResolved
        {
            get
            {
                // In touch mode the touch size replaces the configured large size outright.
                if (this.TouchMetricsEnabledResolved)
                    return this.ResolvedImageSizeTouchLarge;

                return this.imageSizeLarge;
            }
        }
        #endregion //ImageSizeLargeResolved

        #region ImageSizeSmallResolved

        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeSmallResolved
        {
            get
            {
                // In touch mode the touch size replaces the configured small size outright.
                if (this.TouchMetricsEnabledResolved)
                    return this.ResolvedImageSizeTouchSmall;

                return this.imageSizeSmall;
            }
        }
        #endregion //ImageSizeSmallResolved
		
		#region ImageSizeMenuResolved
		/// <summary>
		/// Resolved based on UseLargeImagesOnMenu and SmallImageSize and LargeImageSize
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeMenuResolved
		{
			get 
			{ 
				// While merged into an MDI parent, menu image sizes come from the parent manager,
				// so merged menus use one size throughout.
				if (this.MdiParentManagerInternal != null && this.IsMdiMerged)
					return this.MdiParentManagerInternal.ImageSizeMenuResolved;

				return this.UseLargeImagesOnMenu == false ? this.ImageSizeSmallResolved : this.ImageSizeLargeResolved;
			}
		}
		#endregion //ImageSizeMenuResolved	

		#region ImageSizeToolbarResolved
		/// <summary>
		/// Resolved based on UseLargeImagesOnToolbar and SmallImageSize and LargeImageSize
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size ImageSizeToolbarResolved
		{
			get 
			{ 
				// Like menus, toolbar image sizes follow the MDI parent manager while merged.
				if (this.MdiParentManagerInternal != null && this.IsMdiMerged)
					return this.MdiParentManagerInternal.ImageSizeToolbarResolved;

				return this.UseLargeImagesOnToolbar == false ? this.ImageSizeSmallResolved : this.ImageSizeLargeResolved;
			}
		}
		#endregion //ImageSizeToolbarResolved	
			
		#region ImageTransparentColor
		/// <summary>
		/// Returns or sets the color that should be treated as transparent. Although you can specify a transparent color for individual <see cref="ButtonTool"/> instances, using this property makes it easier to ensure that all the images are drawn consistently.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_ImageTransparentColor") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Color ImageTransparentColor
		{
			get { return imageTransparentColor; }
			set
			{
				if (value != imageTransparentColor)
				{
					this.imageTransparentColor = value;
					this.NotifyPropChange( PropertyIds.ImageTransparentColor );
				}
			}
		}

        /// <summary>
        /// Returns true if the ImageTransparentColor property is not empty.
        /// </summary>
        protected internal bool ShouldSerializeImageTransparentColor()
		{
			return !imageTransparentColor.IsEmpty;
		}

		internal Color ImageTransparentColorResolved
		{
			get
			{
				object val;

				// The value is resolved once through the style system and cached. Later reads
				// return the cached value until the cache is refreshed elsewhere.
				if ( false == StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.ImageTransparentColor, out val ) )
					val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Empty, defaultImageTransparentColor);

				return (Color)val;
			}
		}
		#endregion //ImageTransparentColor

		#region IsGlassSupported

		/// <summary>
		/// Determines whether the client area of the containing form may be rendered as glass.
		/// </summary>
		[ LocalizedDescription( "LD_UltraToolbarsManager_P_IsGlassSupported") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( true ) ]
		public bool IsGlassSupported
		{
			get { return this.isGlassSupported; }
			set 
			{
				if ( this.isGlassSupported != value )
				{
					this.isGlassSupported = value;

					// The form border style is synchronized before the glass refresh, which relies
					// on the current style.
					this.SynchronizeToolbarFormBorderStyle();

					if (this.HasGlassArea)
					{
						// The form handle is recreated only when the container is a Form. Glass is
						// refreshed either way.
						Form form = this.DockWithinContainer as Form;

						if (form != null)
							UltraToolbarsManager.ForceRecreateHandle(form);

						this.RefreshGlass();
					}

					// The navigation toolbar is refreshed only if it already exists. Using the
					// property here would create one.
					if (this.HasNavigationToolbar)
						this.NavigationToolbar.RefreshGlass();

					this.NotifyPropChange( PropertyIds.IsGlassSupported );
				}
			}
		}

		#endregion //IsGlassSupported

		#region LockToolbars

		/// <summary>
		/// Returns or sets a value indicating whether the toolbars can be modified at runtime.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_LockToolbars") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool LockToolbars
		{
			get { return this.lockToolbars; }
			set 
			{
				if (value != this.lockToolbars) 
				{
					this.lockToolbars = value;
					this.NotifyPropChange( PropertyIds.LockToolbars );					
				}
			}
		}

        /// <summary>
        /// Returns true if LockToolbars differs from its default value.
        /// </summary>
        protected bool ShouldSerializeLockToolbars()
		{
			// Each ShouldSerialize check compares against the same value its Reset method assigns,
			// and the two must stay in step.
			return this.lockToolbars == true;
		}

		#endregion // LockToolbars

		#region MdiMergeable

		/// <summary>
		/// Returns or sets whether the UltraToolbarsManager in a MDI context should participate in the merging or remain separate.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_MdiMergeable") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool MdiMergeable
		{
			get { return this.mdiMergeable; }
			set 
			{ 
				if (value != this.mdiMergeable)
				{
					// Once this manager has merged at least once after initialization,
					// MdiMergeable is fixed. Changes during initialization are still accepted.
					if (this.Initialized && this.hasBeenMergedAtLeastOnce)					
						throw new InvalidOperationException(SR.GetString("LER_Exception_14"));
					
					this.mdiMergeable = value; 
					this.NotifyPropChange( PropertyIds.MdiMergeable );				
				}
			}
		}


        /// <summary>
        /// Returns true if MdiMergeable differs from its default value.
        /// </summary>
        protected bool ShouldSerializeMdiMergeable()
		{
			return this.mdiMergeable == false;
		}

		#endregion // MdiMergeable

		#region MdiParentManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> representing a parent form in an MDI application.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraToolbarsManager MdiParentManager
		{
			get 
			{ 
                new UIPermission(UIPermissionWindow.AllWindows).Demand();

				// The demand is made only in the public getter. Internal code reads
				// MdiParentManagerInternal so it avoids the demand.
				return this.MdiParentManagerInternal;
			}
            set { this.MdiParentManagerInternal = value; }
		}

        /// <summary>
        /// Used internally because MdiParentManager requires a demand that doesn't work in full trust environments from multiple domains when a designer instance was created first
        /// </summary>
        internal UltraToolbarsManager MdiParentManagerInternal
        {
            get { return this.mdiParentManager; }
            set
            {
                if (value != this.mdiParentManager)
                {
                    // A manager cannot be its own MDI parent.
                    if (value == this)
                        throw new InvalidOperationException(SR.GetString("LE_V2_Exception_119"));

                    // Only a manager that does not take part in merging may name a parent manager.
                    // The same check is made on the outgoing parent before it is detached.
                    if (this.mdiMergeable)
                        throw new InvalidOperationException(SR.GetString("LE_V2_Exception_118"));

                    if (this.mdiParentManager != null)
                    {
                        if (this.mdiParentManager.MdiMergeable)
                            throw new InvalidOperationException(SR.GetString("LE_V2_Exception_118"));

                        // The previous parent drops this manager as its active MDI child before
                        // the new parent takes it, so no more than one of them points back here.
                        this.mdiParentManager.ActiveMdiChildManager = null;
                    }

                    this.mdiParentManager = value;

                    if (value != null)
                        value.ActiveMdiChildManager = this;
                }
            }
        }
		#endregion //MdiParentManager

		#region MenuAnimationStyle

		/// <summary>
		/// Returns or sets the animation style used to show the sub-items of a <see cref="PopupMenuTool"/>.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_MenuAnimationStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public MenuAnimationStyle MenuAnimationStyle
		{
			get { return this.menuAnimationStyle; }
			set 
			{ 
				if (value != this.menuAnimationStyle)
				{
					// Undefined enum values are rejected only when they differ from the current
					// value.
					if (!Enum.IsDefined(typeof(MenuAnimationStyle), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_V2_Exception_99"));

					this.menuAnimationStyle = value; 
					this.NotifyPropChange( PropertyIds.MenuAnimationStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the MenuAnimationStyle property is not MenuAnimationStyle.None.
		/// </summary>
		protected internal bool ShouldSerializeMenuAnimationStyle( )
		{
			return MenuAnimationStyle != MenuAnimationStyle.None;
		}

		#endregion // MenuAnimationStyle

		#region MenuSettings
		/// <summary>
		/// Contains settings that control how menus are displayed.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_MenuSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public MenuSettings MenuSettings
		{
			get
			{
				if (this.menuSettings == null)
				{
					// Created on first access and subscribed once. ResetMenuSettings resets the
					// existing instance and never replaces it.
					this.menuSettings = new MenuSettings(this);
					this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.menuSettings;
			}
		}		

		/// <summary>
		/// Returns true if the MenuSettings need to be serialized.
		/// </summary>
		protected bool ShouldSerializeMenuSettings()
		{
			// The MenuSettings property is read first and creates the settings if needed, so the
			// field is not null when it is read next.
			return this.MenuSettings.ShouldSerialize() || this.menuSettings.ForceSerialization;
		}
		#endregion // MenuSettings

		#region MergedTools

		/// <summary>
		/// Returns the merged tools of a MDI <see cref="UltraToolbarsManager"/>.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_MergedTools")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		public MergedToolsCollection MergedTools
		{
			get
			{
				if (this.mergedTools == null)
				{
					// Created on first access. ResetMergedTools unsubscribes and drops the
					// instance, and the next access creates a fresh one.
					this.mergedTools = new MergedToolsCollection(this);
					this.mergedTools.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.mergedTools;
			}
		}

		/// <summary>
		/// Returns true if the merged tools collection contains any tools.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMergedTools()
		{
			// Serialization checks the field and never goes through MergedTools, so it never
			// creates an empty collection.
			if ( this.mergedTools != null && this.mergedTools.Count > 0 )
				return true;
			return false;
		}
		#endregion // MergedTools

        #region MiniToolbar
		/// <summary>
		/// Returns the object that controls the behavior of the mini toolbar.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraToolbarsManager_P_MiniToolbar")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
        public MiniToolbar MiniToolbar
        {
            get
            {
                if (null == this.miniToolbar)
                {
                    this.miniToolbar = new MiniToolbar(this);
                    this.miniToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.miniToolbar;
            }
        }

		/// <summary>
		/// Indicates whether an instance of <see cref="Infragistics.Win.UltraWinToolbars.MiniToolbar"/> has been created for this manager.
		/// </summary>
        internal bool HasMiniToolbar
        {
            get { return this.miniToolbar != null; }
        }

		/// <summary>
		/// Indicates whether the <see cref="Infragistics.Win.UltraWinToolbars.MiniToolbar"/> instance should be serialized.
		/// </summary>
        internal bool ShouldSerializeMiniToolbar()
        {
            // Checks HasMiniToolbar first, so serializing never creates a mini toolbar.
            return this.HasMiniToolbar && this.miniToolbar.ShouldSerialize();
        }
        #endregion //MiniToolbar

        #region NavigationToolbar

        /// <summary>
        /// Returns the object that controls the behavior of the navigation toolbar.
        /// </summary>
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.NavigationToolbar"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraToolbarsManager_P_NavigationToolbar")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NavigationToolbar NavigationToolbar
        {
            get
            {
                if (null == this.navigationToolbar)
                {
                    this.navigationToolbar = new NavigationToolbar(this);
                    this.navigationToolbar.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.navigationToolbar;
            }
        }

        internal bool HasNavigationToolbar
        {
            get { return this.navigationToolbar != null; }
        }

        internal bool ShouldSerializeNavigationToolbar()
        {
            // HasNavigationToolbar guarantees the field is set, so the property getter does not
            // create an instance here.
            return this.HasNavigationToolbar && this.NavigationToolbar.ShouldSerialize();
        }

        #endregion //NavigationToolbar

		#region Office2007UICompatibility

		/// <summary>
		/// Returns or sets a value that indicates whether certain visual and behavioral aspects of the toolbar should simulate those of the Microsoft Office 2007 UI.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The property can only be enabled while the <see cref="DockWithinContainer"/> is a top-level form. The default value is <b>True</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="DockWithinContainer"/>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_Office2007UICompatibility") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( true ) ]
		public bool Office2007UICompatibility
		{
			get
			{
				return office2007UICompatibility;
			}
			set
			{
				if ( value != this.office2007UICompatibility )
				{
					// Turning the setting on is checked only when a container exists. The
					// container must be a Form, and outside design mode it must be top-level.
					// Turning it off is never checked.
					if ( value && this.DockWithinContainer != null )
					{
						Form form = this.DockWithinContainer as Form;
						if ( form == null || (!this.IsDesignMode && !form.TopLevel) )
							throw new InvalidOperationException( Shared.SR.GetString("CannotEnableCompatibilityWhenNotOnTopLevelForm") );									
					}
					
					// The old resolution is taken before the field changes so the change handler
					// runs only when the effective enforcement actually flips.
					bool oldOffice2007Resolution = this.EnforceOffice2007Resolution;

					this.office2007UICompatibility = value;

					// The change notification follows the resolution handler, so listeners see
					// state that is already updated.
					if ( oldOffice2007Resolution != this.EnforceOffice2007Resolution )
						this.OnEnforceOffice2007ResolutionChanged();

					this.NotifyPropChange(PropertyIds.Office2007UICompatibility);
				}
			}
		}

		#endregion //Office2007UICompatibility

		#region OptionSets

		/// <summary>
		/// Returns the collection of <see cref="OptionSet"/> instances that are available in this <see cref="UltraToolbarsManager"/>.
		/// </summary>
		[ LocalizedCategory("LC_Data")]
		[ LocalizedDescription("LD_UltraToolbarsManager_P_OptionSets")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[ Editor( typeof(OptionSetsCollectionTypeEditor), typeof(UITypeEditor)) ]
		public OptionSetsCollection OptionSets
		{
			get
			{
				if ( this.optionSets == null )
				{
					this.optionSets = new OptionSetsCollection( this );
					this.optionSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.optionSets;
			}	
		}
		/// <summary>
		/// Determines if this <see cref="OptionSetsCollection"/> needs to be serialized. 
		/// </summary>
		/// <returns>Returns <b>true</b> if count is greater than zero; otherwise <b>false</b>.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOptionSets()
		{
			// Reads the field, so an OptionSets collection that was never touched is neither
			// created nor serialized.
			if ( this.optionSets != null && this.optionSets.Count > 0 )
				return true;
			return false;
		}	
		#endregion //OptionSets

		#region Ribbon

		/// <summary>
		/// Returns the object that controls the behavior of the ribbon.
		/// </summary>
        /// <seealso cref="Ribbon"/>
        /// <seealso cref="StyleResolved"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_MouseHookEventArgs_P_Ribbon")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Ribbon Ribbon
        {
            get
            {
                if (null == this.ribbon)
                {
                    this.ribbon = new Ribbon(this);
                    this.ribbon.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.ribbon;
            }
        }

		/// <summary>
		/// Indicates whether an instance of <see cref="Ribbon"/> has been created for this manager.
		/// </summary>
        internal bool HasRibbon
        {
            get { return this.ribbon != null; }
        }

		/// <summary>
		/// Indicates whether the Ribbon instance should be serialized.
		/// </summary>
        internal bool ShouldSerializeRibbon()
        {
			// An unused ribbon is never created just to serialize it.
			return HasRibbon && ribbon.ShouldSerialize();
        }
        #endregion //Ribbon	

		#region RightAlignedMenus

		/// <summary>
		/// Returns or sets whether to right align sub menus.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_RightAlignedMenus") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(DefaultableBoolean.Default) ]
		public DefaultableBoolean RightAlignedMenus
		{
			get { return this.rightAlignedMenus; }
			set 
			{ 
				if ( value != this.rightAlignedMenus)
				{
					this.rightAlignedMenus = value;
					this.NotifyPropChange( PropertyIds.RightAlignedMenus );
				}
			}
		}


		#endregion // RightAlignedMenus

		#region RuntimeCustomizationOptions

		/// <summary>
		/// Determines the customization allowed in toolbar at run time.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions"/>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_RuntimeCustomizationOptions")]
		[ LocalizedCategory("LC_Behavior")]
		[DefaultValue(Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.All)]
        [Editor(typeof(Infragistics.Shared.FlagsEnumUITypeEditor), typeof(UITypeEditor))]
		public  RuntimeCustomizationOptions RuntimeCustomizationOptions 
		{
			get {return this.runtimeCustomizationOptions; }
			set 
			{
				if (value != this.runtimeCustomizationOptions )
				{					
					this.runtimeCustomizationOptions = value;
					this.NotifyPropChange( PropertyIds.RuntimeCustomizationOptions );
				}
			}						
		}
		#endregion // RuntimeCustomizationOptions

		#region SaveSettingsFormat
		
		/// <summary>
		/// The format in which the settings will be serialized.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_SaveSettingsFormat") ]
		[ LocalizedCategory("LC_Serialization") ]
		[ DefaultValue(SaveSettingsFormat.Binary) ]
		public SaveSettingsFormat SaveSettingsFormat
		{
			get { return this.saveSettingsFormat; }
			// No change notification is raised, unlike the other setters.
			set { this.saveSettingsFormat = value; }
		}

		#endregion // SaveSettingsFormat
		
		#region ShowFontNamesInFont

		/// <summary>
		/// Returns or sets a value indicating whether the values displayed in the font name dropdown are displayed in the corresponding font.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_ShowFontNamesInFont") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool ShowFontNamesInFont
		{
			get { return this.showFontNamesInFont; }
			set 
			{ 
				if (value != this.showFontNamesInFont)
				{
					this.showFontNamesInFont = value;
					// The font editor is updated only if it already exists. A later one has to
					// read the value when it is created.
					if ( null != this.fontEditor )
						this.fontEditor.ShowFontNamesInFont = value; 
					this.NotifyPropChange( PropertyIds.ShowFontNamesInFont );
				}
			}
		}

        /// <summary>
        /// Returns true if ShowFontNamesInFont differs from its default value.
        /// </summary>
        protected bool ShouldSerializeShowFontNamesInFont()
		{
			return this.showFontNamesInFont == false;
		}

		#endregion // ShowFontNamesInFont

		#region ShowFullMenusDelay

		/// <summary>
		/// Returns or sets the number of milliseconds a menu should be displayed before it switches to its fully expanded form.		
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_ShowFullMenusDelay") ]
		[ LocalizedCategory("LC_Appearance") ]
		public int ShowFullMenusDelay 
		{
			get { return this.showFullMenusDelay; }
			set 
			{ 
				if (value != this.showFullMenusDelay)
				{
					// Zero is allowed. Negative delays throw before any state changes.
					if ( value < 0 )
						throw new System.ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_100"), SR.GetString("LE_V2_Exception_98"));

					this.showFullMenusDelay = value; 
					this.NotifyPropChange( PropertyIds.ShowFullMenusDelay );
				}
			}
		}

		/// <summary>
		/// Returns true if the ShowFullMenusDelay property is not equal to the default value (5000).
		/// </summary>
		protected internal bool ShouldSerializeShowFullMenusDelay()
		{
			return this.showFullMenusDelay != 5000;
		}

		#endregion // ShowFullMenusDelay
		
		#region ShowMenuShadows

		/// <summary>
		/// Returns or sets whether menu drop shadows should be displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_ShowMenuShadows") ]
		[ LocalizedCategory("LC_Appearance") ]
		public DefaultableBoolean ShowMenuShadows
		{
			get { return this.showMenuShadows; }
			set 
			{ 
				if ( this.showMenuShadows != value )
				{
					this.showMenuShadows = value;
					this.NotifyPropChange( PropertyIds.ShowMenuShadows );
				}
			}
		}

        /// <summary>
        /// Returns true if ShowMenuShadows differs from its default value.
        /// </summary>
        protected bool ShouldSerializeShowMenuShadows()
		{
			return this.showMenuShadows != DefaultableBoolean.Default;
		}

		#endregion // ShowMenuShadows

		#region ShowMenuShadowsResolved

		/// <summary>
		/// Returns a boolean value indicating whether menu drop shadows should be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// When <see cref="ShowMenuShadows"/> is left at its default, the resolved toolbar style determines the value.
		/// </p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowMenuShadowsResolved
		{
			get 			
			{
				// While customizing, shadows are always hidden, even if ShowMenuShadows is True.
				if (this.Customizing)
					return false;

				// An explicit True or False wins over the style.
				if ( this.showMenuShadows != DefaultableBoolean.Default )
					return this.showMenuShadows == DefaultableBoolean.True;

				// At Default, every style except Office2000, VisualStudio2005 and Office2013 shows
				// shadows.
				Infragistics.Win.UltraWinToolbars.ToolbarStyle style = this.StyleResolved;
				return style != Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2000 && 
					style != Infragistics.Win.UltraWinToolbars.ToolbarStyle.VisualStudio2005 &&
                    style != Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2013;				
			}
		}

		#endregion // ShowMenuShadowsResolved


		#region ShowQuickCustomizeButton

		/// <summary>
		/// Determines whether the quick customize button is displayed. 
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_ShowQuickCustomizeButton") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool ShowQuickCustomizeButton
		{
			get { return this.showQuickCustomizeButton; }
			set 
			{ 
				if (value != this.showQuickCustomizeButton)
				{
					this.showQuickCustomizeButton = value;
					this.NotifyPropChange( PropertyIds.ShowQuickCustomizeButton );
				}
			}
		}

        /// <summary>
        /// Returns true if ShowQuickCustomizeButton differs from its default value.
        /// </summary>
        protected bool ShouldSerializeShowQuickCustomizeButton()
		{
			return this.showQuickCustomizeButton == false;
		}

		#endregion // ShowQuickCustomizeButton

		#region ShowShortcutsInToolTips

		/// <summary>
		/// Returns or sets whether the shortcut to the corresponding tool is shown in the tooltip.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_ShowShortcutsInToolTips") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool ShowShortcutsInToolTips
		{
			get { return this.showShortcutsInToolTips; }
			set 
			{ 
				if (value != this.showShortcutsInToolTips)
				{
					this.showShortcutsInToolTips = value;
					this.NotifyPropChange( PropertyIds.ShowShortcutsInToolTips );
				}
			}
		}

        /// <summary>
        /// Returns true if ShowShortcutsInToolTips differs from its default value.
        /// </summary>
        protected bool ShouldSerializeShowShortcutsInToolTips()
		{
			return this.showShortcutsInToolTips == true;
		}

		#endregion // ShowShortcutsInToolTips

		#region ShowToolTips

		/// <summary>
		/// Determines whether tooltips should be displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_ShowToolTips") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool ShowToolTips
		{
			get { return this.showToolTips; }
			set 
			{ 
				if (value != this.showToolTips)
				{
					this.showToolTips = value;
					this.NotifyPropChange( PropertyIds.ShowToolTips );
				}
			}
		}

        /// <summary>
        /// Returns true if ShowToolTips differs from its default value.
        /// </summary>
        protected bool ShouldSerializeShowToolTips()
		{
			return this.showToolTips == false;
		}

		#endregion // ShowToolTips

		#region TransitionAreas

		/// <summary>
		/// Returns or sets the areas of the <see cref="DockWithinContainer"/> that should not be effected by the animation settings.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_TransitionAreas") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(ToolbarTransitionAreas.Default) ]
		[ Editor( typeof( Infragistics.Win.Design.DefaultableFlagsEnumerationUITypeEditor), typeof(UITypeEditor) ) ]
		public ToolbarTransitionAreas TransitionAreas
		{
			get { return this.transitionAreas; }
			set 
			{ 
				if ( this.transitionAreas == value )
					return;

				this.transitionAreas = value; 
				this.NotifyPropChange( PropertyIds.TransitionAreas );
			}
		}

		/// <summary>
		/// Returns the combination of the toolbar areas that should not be effected by the animation settings.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public ToolbarTransitionAreas TransitionAreasResolved
		{
			get 
			{
				// Design time, high contrast and an active gesture all turn animation off for
				// every area, whatever TransitionAreas holds.
				if (this.IsDesignMode || Utilities.IsHighContrast)
					return ToolbarTransitionAreas.None;

				if (this.GestureInProgress)
					return ToolbarTransitionAreas.None;

				ToolbarTransitionAreas result = this.transitionAreas;

				// Default is mapped from the resolved style. Styles not listed, including any
				// added later, fall to None.
				if (result == ToolbarTransitionAreas.Default)
				{
					switch (this.StyleResolved)
					{
						case ToolbarStyle.Office2000:
						case ToolbarStyle.Office2003:
						case ToolbarStyle.VisualStudio2005:
						case ToolbarStyle.OfficeXP:
						case ToolbarStyle.Office2007:
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							result = ToolbarTransitionAreas.Ribbon;
							break;
						case ToolbarStyle.WindowsVista:
							result = ToolbarTransitionAreas.MainMenuTools;
							break;
						default:
							result = ToolbarTransitionAreas.None;
							break;
					}
				}

				// Applied after the Default mapping, so it also strips the Ribbon flag from an
				// explicitly set value. Example: with Office2010 resolved and the ribbon on glass,
				// Default maps to Ribbon and the result becomes None.
				switch (this.StyleResolved)
				{
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						// Reads the field rather than the Ribbon property so that resolving this
						// value never creates a ribbon instance as a side effect.
						if (this.ribbon != null && this.ribbon.IsOnGlassArea)
							result &= ~ToolbarTransitionAreas.Ribbon;
						break;
				}

				return result;
			}
		}
		#endregion // TransitionAreas

		#endregion //Public

		#endregion //Properties	

		#region Methods

		#region GetParentFormToolbarStyle

		private bool GetParentFormToolbarStyle(ref ToolbarStyle currentStyle)
		{
			// A non-mergeable child never takes its parent's style.
			if (!this.MdiMergeable)
				return false;

			Form form = this.FindForm();
			if (form != null && form.MdiParent != null)
			{
				UltraToolbarsManager parentManager = FromForm(form.MdiParent);
				// The parent's style is used only when the parent manager is mergeable as well.
				// Otherwise currentStyle is left as it was and false is returned.
				if (parentManager != null && parentManager.MdiMergeable)
				{
					currentStyle = parentManager.StyleResolved;
					return true;
				}
			}

			return false;
		}

		#endregion //GetParentFormToolbarStyle

		#endregion //Methods
    }
}
