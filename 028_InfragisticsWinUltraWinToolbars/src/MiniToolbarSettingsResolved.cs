namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Resolves the mini toolbar's settings into the values actually used. In the settings, -1 or
    /// Default means not set, and each such value falls back to a fixed default or to the manager.
    /// </summary>
    public class MiniToolbarSettingsResolved
    {
        private MiniToolbar toolbar;

        internal MiniToolbarSettingsResolved(MiniToolbar toolbar)
        {
            this.toolbar = toolbar;
        }

        /// <summary>
        /// A PaddingBottom of -1 means not set and resolves to 0; any other value, negative ones
        /// included, is returned unchanged.
        /// </summary>
        public int PaddingBottomResolved
        {
            get
            {
                if (this.toolbar.Settings.PaddingBottom != -1)
                    return this.toolbar.Settings.PaddingBottom;

                return 0;
            }
        }

        public int PaddingTopResolved
        {
            get
            {
                if (this.toolbar.Settings.PaddingTop != -1)
                    return this.toolbar.Settings.PaddingTop;

                return 0;
            }
        }

        public int PaddingLeftResolved
        {
            get
            {
                if (this.toolbar.Settings.PaddingLeft != -1)
                    return this.toolbar.Settings.PaddingLeft;

                return 0;
            }
        }

        public int PaddingRightResolved
        {
            get
            {
                if (this.toolbar.Settings.PaddingRight != -1)
                    return this.toolbar.Settings.PaddingRight;

                return 0;
            }
        }

        public bool ShowToolTipsResolved
        {
            get
            {
                // If the toolbars manager is enforcing office2007 resolution, then we need to return false always 
                // for the tooltips. Ideally, the ShowToolTips resolution should be enforced against the manager's
                // setting so one can set the manager to false and can get all the tooltips to go away. However since
                // we already have out with a property (EnforceOffice2007Resolution) to enables us to turn off the
                // enforced resolution, instead of adding another resolved property to the toolbar's settings, we 
                // made this special exception for office2007 specific.
                // 
                UltraToolbarsManager tbManager = this.toolbar.ToolbarsManager;
                // A manager enforcing Office 2007 resolution always hides tooltips, whatever the
                // toolbar's own ShowToolTips says; with no manager this check is skipped.
                if (null != tbManager && tbManager.EnforceOffice2007Resolution)
                    return false;

                // ShowToolTips of Default resolves to false rather than to a manager-level
                // setting.
                if (DefaultableBoolean.Default != this.toolbar.Settings.ShowToolTips)
                    return this.toolbar.Settings.ShowToolTips == DefaultableBoolean.True;

                return false;
            }
        }

        public ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                // DefaultForToolType is returned as it is, so callers must still resolve the
                // display style per tool type.
                if (ToolDisplayStyle.DefaultForToolType != this.toolbar.Settings.ToolDisplayStyle)
                    return this.toolbar.Settings.ToolDisplayStyle;

                return ToolDisplayStyle.DefaultForToolType;
            }
        }

        public int ToolSpacingResolved
        {
            get
            {
                if (this.toolbar.Settings.ToolSpacing != -1)
                    return this.toolbar.Settings.ToolSpacing;

                return 0;
            }
        }

        public bool UseLargeImagesResolved
        {
            get
            {
                if (DefaultableBoolean.Default != this.toolbar.Settings.UseLargeImages)
                    return this.toolbar.Settings.UseLargeImages == DefaultableBoolean.True;

                // With UseLargeImages at Default, the manager's toolbar-level large-image setting
                // is used, or false when there is no manager.
                return null != this.toolbar.ToolbarsManager && this.toolbar.ToolbarsManager.UseLargeImagesOnToolbarResolved;
            }
        }
    }
}
