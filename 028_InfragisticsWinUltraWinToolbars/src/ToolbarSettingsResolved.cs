namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Windows.Forms;
    using Infragistics.Win.AppStyling;
    using Infragistics.Shared;

#if !NET_1X	
    /// <summary>
    /// Collection of ToolbarSettings that have been resolved.
    /// </summary>
    public class ToolbarSettingsResolved 
    {
		#region Member Variables

		private UltraToolbar toolbar;

		#endregion Member Variables

		#region Constructors


		internal ToolbarSettingsResolved(UltraToolbar toolbar) 
		{
			this.toolbar = toolbar;
		}
		#endregion Constructors

        #region Properties

        #region AllowCustomizeResolved

        /// <summary>
        /// Resolves the value for the associated AllowCustomize property.
        /// </summary>
        [DependsOnNonPublicProperty()]
        public bool AllowCustomizeResolved
        {
            get
            {
                if (this.toolbar.ToolbarsManager.IsDesignMode)
                {					
                    // We should never allow the user to customize an 'inherited' toolbar at design-time. This is somewhat modeled after 
                    // the handling of inherited toolbars when the user is working with the ToolbarSettings dialog. Normally, at design
                    // time you context menu'ing an inherited toolbar will result in a context menu having only a few commands. In fact,
                    // the only command to allow tampering with the properties of the inherited toolbar will be shown only if the user
                    // is also working through the ToolbarSettings dlg.
                    //
                    if (this.toolbar.Inherited)
                    {
                        return false;
                    }

                    // Customizing only when running in the designer and only
                    // when the toolbar manager is in the customizing state.
                    //
                    if (this.toolbar.ToolbarsManager.Customizing)
                    {
                        return true;
                    }
                }

                bool defaultForTaskPaneToolbar = this.toolbar is UltraTaskPaneToolbar || 
                                                this.toolbar.OwningTaskPaneToolbar != null;
		        
                 defaultForTaskPaneToolbar = !defaultForTaskPaneToolbar;
			
			    return ResolveDefaultableBoolean(
				    this.toolbar.Settings.AllowCustomize,
				    this.toolbar.ToolbarsManager.ToolbarSettings.AllowCustomize,
				    defaultForTaskPaneToolbar);
                                   
            }
        }

        #endregion AllowCustomizeResolved

        #region AllowDockTopResolved

        /// <summary>
        /// Resolves the value for the associated AllowDockTop property.
        /// </summary>
        public bool AllowDockTopResolved
        {
            get
            {
                if (this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase)
                    return false;

                return ResolveDefaultableBoolean(
                    this.toolbar.Settings.AllowDockTop,
                    this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockTop,
                    true);
            }
        }

        #endregion AllowDockTopResolved

        #region AllowDockBottomResolved

        /// <summary>
        /// Resolves the value for the associated AllowDockBottom property.
        /// </summary>
        public bool AllowDockBottomResolved
        {
            get
            {
                if (this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase)
                    return false;

                return ResolveDefaultableBoolean(
                    this.toolbar.Settings.AllowDockBottom,
                    this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockBottom,
                    true);
            }
        }

        #endregion AllowDockBottomResolved

        #region AllowDockLeftResolved

        /// <summary>
        /// Resolves the value for the associated AllowDockLeft property.
        /// </summary>
        public bool AllowDockLeftResolved
        {
            get
            {
                if (this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase)
                    return false;

                return ResolveDefaultableBoolean(
                    this.toolbar.Settings.AllowDockLeft,
                    this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockLeft,
                    true);
            }
        }

        #endregion AllowDockLeftResolved

        #region AllowDockRightResolved

        /// <summary>
        /// Resolves the value for the associated AllowDockRight property.
        /// </summary>
        public bool AllowDockRightResolved
        {
            get
            {
                if (this.toolbar.TearawayToolOwnerInternal is PopupControlContainerToolBase)
                    return false;

                return ResolveDefaultableBoolean(
                    this.toolbar.Settings.AllowDockRight,
                    this.toolbar.ToolbarsManager.ToolbarSettings.AllowDockRight,
                    true);
            }
        }

        #endregion AllowDockRightResolved

        #region AllowFloatingResolved

        /// <summary>
        /// Resolves the value for the associated AllowFloating property.
        /// </summary>
        public bool AllowFloatingResolved
        {
            get
            {
                if (this.toolbar.ToolbarsManager.IsDesignMode && this.toolbar.Inherited )
                    return false;

                return ResolveDefaultableBoolean(
                    this.toolbar.Settings.AllowFloating,
                    this.toolbar.ToolbarsManager.ToolbarSettings.AllowFloating,
                    true);
            }
        }

        #endregion AllowFloatingResolved

		#region AllowHidingResolved
		/// <summary>
		/// Resolves the value for the associated AllowHiding property.
		/// </summary>
		public bool AllowHidingResolved
		{
			get
			{
				if (this.toolbar.ToolbarsManager.IsDesignMode)
				{
					return !this.toolbar.Inherited;
				}

				return ResolveDefaultableBoolean(
					this.toolbar.Settings.AllowHiding,
					this.toolbar.ToolbarsManager.ToolbarSettings.AllowHiding,
					true);
			}
		}
		#endregion AllowHidingResolved

        #region BorderStyleDockedResolved

        /// <summary>
        /// Resolves the value for the associated BorderStyleDocked property.
        /// </summary>
        public UIElementBorderStyle BorderStyleDockedResolved
        {
            get
            {
                if (this.toolbar.Settings.BorderStyleDocked != UIElementBorderStyle.Default)
					return this.toolbar.Settings.BorderStyleDocked;

				if (this.toolbar.ToolbarsManager.ToolbarSettings.BorderStyleDocked != UIElementBorderStyle.Default)
					return this.toolbar.ToolbarsManager.ToolbarSettings.BorderStyleDocked;

				if (this.toolbar.ToolbarsManager.IsNonOffice2000Style)
					return UIElementBorderStyle.None;

				return UIElementBorderStyle.RaisedSoft;
            }
        }

        #endregion BorderStyleDockedResolved

        #region FillEntireRowResolved
        /// <summary>
        /// Resolves the value for <see cref="UltraToolbar.Settings"/>.FillEntireRow.
        /// </summary>
        public bool FillEntireRowResolved
        {
            get
            {
				if (this.toolbar.IsMainMenuBarInternal)
				{
					return true;
				}

                bool defaultForTaskPaneToolbar = this.toolbar is UltraTaskPaneToolbar || 
                                                this.toolbar.OwningTaskPaneToolbar != null;

				if (defaultForTaskPaneToolbar)
					return true;

				return ResolveDefaultableBoolean(
					this.toolbar.Settings.FillEntireRow,
					this.toolbar.ToolbarsManager.ToolbarSettings.FillEntireRow,
					false);
            }
        }
        #endregion FillEntireRowResolved

        #region GrabHandleStyleResolved
        /// <summary>
        /// Returns the resolved value for <see cref="UltraToolbarsManager.ToolbarSettings"/>.GrabHandleStyle.
        /// </summary>
        public GrabHandleStyle GrabHandleStyleResolved
        {
            get
            {
                UltraToolbarsManager mgr = this.toolbar.ToolbarsManager;

                if (mgr == null)
                    return GrabHandleStyle.None;

                GrabHandleStyle customStyleVal = (GrabHandleStyle) StyleUtils.GetCachedPropertyVal( mgr, StyleUtils.CustomProperty.GrabHandleStyle, GrabHandleStyle.Default, GrabHandleStyle.Default, GrabHandleStyle.Default );
                ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( mgr );

                if (resolutionOrder.UseStyleBefore && customStyleVal != GrabHandleStyle.Default)
                    return customStyleVal;
                    
                if (resolutionOrder.UseControlInfo)
                {
                    if (this.toolbar.Settings.GrabHandleStyle != GrabHandleStyle.Default)
                        return this.toolbar.Settings.GrabHandleStyle;

                    if (mgr.ToolbarSettings.GrabHandleStyle != GrabHandleStyle.Default)
                        return mgr.ToolbarSettings.GrabHandleStyle;
                }


                if ( resolutionOrder.UseStyleAfter && customStyleVal != GrabHandleStyle.Default )
                    return customStyleVal;

				
				ToolbarStyle resolvedStyle = mgr.StyleResolved;

				if (toolbar.OwningTaskPaneToolbar != null && mgr.MSColors == null)
					return GrabHandleStyle.None;

				if (resolvedStyle == ToolbarStyle.OfficeXP)
					return GrabHandleStyle.OfficeXP;
				else if (resolvedStyle == ToolbarStyle.Office2013)
					return GrabHandleStyle.Office2013;
				else if (mgr.MSColors != null)
				{
					switch ( resolvedStyle )
					{
						case ToolbarStyle.Office2003:
					    case ToolbarStyle.Office2007:
						case ToolbarStyle.ScenicRibbon:
                        case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							return GrabHandleStyle.Office2003;
						default:
							if(this.toolbar.IsMainMenuBarInternal)
								return GrabHandleStyle.None;
							else
								return GrabHandleStyle.Office2003;

					}
				}
				else 
				{
					
					return GrabHandleStyle.Office2000;
				}
            }
        }
        #endregion GrabHandleStyleResolved

        #region PaddingBottomResolved
        /// <summary>
        /// Returns the resolved value for <see cref="UltraToolbar.Settings"/>.PaddingBottom.
        /// </summary>
        public int PaddingBottomResolved
        {
            get
            {
				if (this.toolbar.Settings.PaddingBottom != -1)
					return this.toolbar.Settings.PaddingBottom;

				if (this.toolbar.ToolbarsManager.ToolbarSettings.PaddingBottom != -1)
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingBottom;

				if (this.toolbar.IsFloating)
					return 0;

				if ( this.toolbar.ToolbarsManager.MSColors != null )
				{
					if(this.toolbar.IsMainMenuBarInternal)
					{
						return 0;
					}
					else if(!this.toolbar.IsFloating)
					{
						return this.toolbar.IsVertical ? this.toolbar.ToolbarsManager.DefaultToolBarPadding + 2 : this.toolbar.ToolbarsManager.DefaultToolBarPadding + 1;
					}
				}
                
                return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
            }
        }
        #endregion PaddingBottomResolved

        #region PaddingTopResolved
        /// <summary>
        /// Returns the resolved value for <see cref="UltraToolbar.Settings"/>.PaddingTop.
        /// </summary>
        public int PaddingTopResolved
        {
            get
            {
				if (this.toolbar.Settings.PaddingTop != -1)
					return this.toolbar.Settings.PaddingTop;

				if (this.toolbar.ToolbarsManager.ToolbarSettings.PaddingTop != -1)
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingTop;


				if (this.toolbar.IsFloating)
					return 0;
				if (
					this.toolbar.IsMainMenuBar 
                    && this.toolbar.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista)
					return 0;

				return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
            }
        }
        #endregion PaddingTopResolved

        #region PaddingLeftResolved
        /// <summary>
        /// Returns the resolved value for <see cref="UltraToolbar.Settings"/>.PaddingLeft.
        /// </summary>
        public int PaddingLeftResolved
        {
            get
            {
				if (this.toolbar.Settings.PaddingLeft != -1)
					return this.toolbar.Settings.PaddingLeft;

				if (this.toolbar.ToolbarsManager.ToolbarSettings.PaddingLeft != -1)
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingLeft;
                

				if (this.toolbar.IsFloating)
					return 0;

				if ( this.toolbar.ToolbarsManager.MSColors != null )
				{
					if (!this.toolbar.IsMainMenuBarInternal && !this.toolbar.IsFloating && this.toolbar.OwningTaskPaneToolbar == null && 
						this.toolbar.GrabHandleWidth == 0)
					{
						return 2;
					}
					else
						return Math.Max(0, this.toolbar.ToolbarsManager.DefaultToolBarPadding - 1);
				}

				return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
            }
        }
        #endregion PaddingLeftResolved

        #region PaddingRightResolved
        /// <summary>
        /// Returns the resolved value for <see cref="UltraToolbar.Settings"/>.PaddingRight.
        /// </summary>
        public int PaddingRightResolved
        {
            get
            {
				if (this.toolbar.Settings.PaddingRight != -1)
					return this.toolbar.Settings.PaddingRight;

				if (this.toolbar.ToolbarsManager.ToolbarSettings.PaddingRight != -1)
					return this.toolbar.ToolbarsManager.ToolbarSettings.PaddingRight;

				if (this.toolbar.IsFloating)
					return 0;

				if ( this.toolbar.ToolbarsManager.MSColors != null )
				{
					return Math.Max(0, this.toolbar.ToolbarsManager.DefaultToolBarPadding - 1);
				}

				return this.toolbar.ToolbarsManager.DefaultToolBarPadding;
            }
        }
        #endregion PaddingRightResolved

        #region CaptionPlacementResolved
        /// <summary>
        /// Resolves the value for the associated CaptionPlacement property.
        /// </summary>
        public TextPlacement CaptionPlacementResolved
        {
            get
            {
                if (this.toolbar.Settings.CaptionPlacement != TextPlacement.Default)
                    return this.toolbar.Settings.CaptionPlacement;

                if (this.toolbar.ToolbarsManager.ToolbarSettings.CaptionPlacement != TextPlacement.Default)
                    return this.toolbar.ToolbarsManager.ToolbarSettings.CaptionPlacement;

                return TextPlacement.RightOfImage;
            }
        }
        #endregion CaptionPlacementResolved

        #region ShowToolTipsResolved

        /// <summary>
        /// Returns the resolved value for ShowToolTips.
        /// </summary>
        public bool ShowToolTipsResolved
        {
            get
            {
                if (this.toolbar.Settings.ShowToolTips != DefaultableBoolean.Default)
                    return this.toolbar.Settings.ShowToolTips == DefaultableBoolean.True;

                if (this.toolbar.ToolbarsManager.ToolbarSettings.ShowToolTips != DefaultableBoolean.Default)
                    return this.toolbar.ToolbarsManager.ToolbarSettings.ShowToolTips == DefaultableBoolean.True;

                if (this.toolbar.ToolbarsManager != null && this.toolbar.ToolbarsManager.ShowToolTips == false)
                    return false;

                return true;
            }
        }
        #endregion ShowToolTipsResolved
        
		#region ToolDisplayStyleResolved

        /// <summary>
        /// Resolves the value for the associated ToolDisplayStyle property.
        /// </summary>
        public ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                if (this.toolbar.Settings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return this.toolbar.Settings.ToolDisplayStyle;

                if (this.toolbar.ToolbarsManager.ToolbarSettings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return this.toolbar.ToolbarsManager.ToolbarSettings.ToolDisplayStyle;

                return ToolDisplayStyle.DefaultForToolType;
            }
        }
        #endregion ToolDisplayStyleResolved
        
        #region ToolSpacingResolved

        /// <summary>
        /// Resolves the value for <see cref="UltraToolbar.Settings"/>.ToolSpacing.
        /// </summary>
        public int ToolSpacingResolved
        {
            get
            {
                if ( this.toolbar.Settings.ToolSpacing != -1 )
                    return this.toolbar.Settings.ToolSpacing;

                if ( this.toolbar.ToolbarsManager.ToolbarSettings.ToolSpacing != -1 )
                    return this.toolbar.ToolbarsManager.ToolbarSettings.ToolSpacing;
                return 0;
            }
        }
        #endregion ToolSpacingResolved

		#region ToolOrientationResolved

        /// <summary>
        /// Resolves the value for the associated ToolOrientation property.
        /// </summary>
        public ToolOrientation ToolOrientationResolved
        {
            get
            {
                if (this.toolbar.Settings.ToolOrientation != ToolOrientation.Default)
                    return this.toolbar.Settings.ToolOrientation;

                if (this.toolbar.ToolbarsManager.ToolbarSettings.ToolOrientation != ToolOrientation.Default)
                    return this.toolbar.ToolbarsManager.ToolbarSettings.ToolOrientation;

                return ToolOrientation.BaseOnToolbarOrientation;
            }
        }
        #endregion ToolOrientationResolved

		#region UseLargeImagesResolved
		/// <summary>
		/// Resolves the value for the associated UseLargeImages property.
		/// </summary>
		public bool UseLargeImagesResolved
		{
			get
			{
				if (this.toolbar.Settings.UseLargeImages != DefaultableBoolean.Default)
					return this.toolbar.Settings.UseLargeImages == DefaultableBoolean.True;

				if (this.toolbar.ToolbarsManager.ToolbarSettings.UseLargeImages != DefaultableBoolean.Default)
					return this.toolbar.ToolbarsManager.ToolbarSettings.UseLargeImages == DefaultableBoolean.True;

				return this.toolbar.ToolbarsManager != null && this.toolbar.ToolbarsManager.UseLargeImagesOnToolbarResolved;
			}
		}
		#endregion UseLargeImagesResolved

        #endregion Properties

		#region Methods

		#region ResolveDefaultableBoolean
		private static bool ResolveDefaultableBoolean(DefaultableBoolean primaryBool, DefaultableBoolean secondaryBool, bool defaultBool)
		{
			switch ( primaryBool )
			{
				case DefaultableBoolean.True: return true;
				case DefaultableBoolean.False: return false;
			} // switch - primary

			switch ( secondaryBool )
			{
				case DefaultableBoolean.True: return true;
				case DefaultableBoolean.False: return false;
			} // switch - secondary

			return defaultBool;
		}
		#endregion ResolveDefaultableBoolean

		#endregion Methods

    }
#endif
}
