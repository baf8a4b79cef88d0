using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Class <see cref="QuickAccessToolbarSettingsResolved"/> resolves all the runtime <see cref="QuickAccessToolbarSettings"/> for the <see cref="QuickAccessToolbar"/>
    /// </summary>
    public class QuickAccessToolbarSettingsResolved
    {
        #region Member Variables

        private QuickAccessToolbar toolbar;

        #endregion Member Variables

        #region Constructor

        internal QuickAccessToolbarSettingsResolved( QuickAccessToolbar toolbar )
        {
            this.toolbar = toolbar;
        }
        #endregion Constructor

        #region Properties

        #region PaddingBottomResolved

        /// <summary>
        /// Returns the resolved bottom padding of the toolbar.
        /// </summary>
        public int PaddingBottomResolved
        {
            get
            {
                // No need to check to see if the padding is zero or less because it will be ignored by the get metrics if it's zero
                if ( this.toolbar.Settings.PaddingBottom != -1 )
                    return this.toolbar.Settings.PaddingBottom;
                else
                    return 0;
            }
        }
	
	    #endregion //PaddingBottomResolved

        #region PaddingTopResolved

        /// <summary>
        /// Returns the resolved top padding of the toolbar.
        /// </summary>
        public int PaddingTopResolved
        {
            get
            {
                // A value of -1 means unset and resolves to 0.
                if (this.toolbar.Settings.PaddingTop != -1)
                    return this.toolbar.Settings.PaddingTop;
                else
                    return 0;
            }
        }
	
	    #endregion //PaddingTopResolved

        #region PaddingLeftResolved

        /// <summary>
        /// Returns the resolved left padding of the toolbar.
        /// </summary>
        public int PaddingLeftResolved
        {
            get
            {
                // No need to check to see if the padding is zero or less because it will be ignored by the get metrics if it's zero
                if (this.toolbar.Settings.PaddingLeft != -1)
                    return this.toolbar.Settings.PaddingLeft;
                else
                    return 0;
            }
        }

        #endregion //PaddingLeftResolved

        #region PaddingRightResolved

        /// <summary>
        /// Returns the resolved right padding of the toolbar.
        /// </summary>
        public int PaddingRightResolved
        {
            get
            {
                // No need to check to see if the padding is zero or less because it will be ignored by the get metrics if it's zero
                if (this.toolbar.Settings.PaddingRight != -1)
                    return this.toolbar.Settings.PaddingRight;
                else
                    return 0;
            }
        }

        #endregion //PaddingRightResolved

        #region ShowToolTipsResolved
		
        /// <summary>
        /// Indicates if the <see cref="Infragistics.Win.UltraWinToolbars.QuickAccessToolbar"/> object displays a tooltip containing help text, when the user moves the mouse over a button or a menu item.
        /// </summary>
        public bool ShowToolTipsResolved
        {
            get
            {
                // An explicit True or False setting wins. Under Default, tooltips are shown unless
                // an available manager turns them off, and they stay on when there is no manager.
                if (this.toolbar.Settings.ShowToolTips != DefaultableBoolean.Default)
                    return this.toolbar.Settings.ShowToolTips == DefaultableBoolean.True;

                if (this.toolbar.ToolbarsManager != null && !this.toolbar.ToolbarsManager.ShowToolTips)
                    return false;

                return true;
            }
        }

        #endregion ShowToolTipsResolved

        #region ToolDisplayStyleResolved

        /// <summary>
        /// Indicates how the Text and/or image will appear on the tools on this toolbar
        /// </summary>
        public ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                // When the setting is Default, the style resolves to image-only rather than
                // deferring to the manager.
                if (this.toolbar.Settings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return this.toolbar.Settings.ToolDisplayStyle;
                else
                    return ToolDisplayStyle.ImageOnlyOnToolbars;
            }
        }

        #endregion ToolDisplayStyleResolved

        #region ToolSpacingResolved

        /// <summary>
        /// Returns the resolved spacing between the tools of the toolbar.
        /// </summary>
        public int ToolSpacingResolved
        {
            get
            {
                // A value of -1 means unset, giving 0 pixels between tools.
                if (this.toolbar.Settings.ToolSpacing != -1)
                    return this.toolbar.Settings.ToolSpacing;
                else
                {
                    return 0;
                }
            }
        }
	
	    #endregion //ToolSpacingResolved

        #region UseLargeImagesResolved

        /// <summary>
        /// Returns whether the tools of the toolbar use large images.
        /// </summary>
        public bool UseLargeImagesResolved
        {
            get
            {
                // An explicit True or False setting wins. Under Default the manager's setting is
                // used, and it resolves to false when no manager is available.
                if (this.toolbar.Settings.UseLargeImages != DefaultableBoolean.Default)
                    return this.toolbar.Settings.UseLargeImages == DefaultableBoolean.True;

                return this.toolbar.ToolbarsManager != null && this.toolbar.ToolbarsManager.UseLargeImagesOnToolbarResolved;
            }
        }
	
	    #endregion //UseLargeImagesResolved
	
        #endregion Properties
    }
}
