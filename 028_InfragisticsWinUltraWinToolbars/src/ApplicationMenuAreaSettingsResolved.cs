using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Contains resolved settings from a <see cref="ApplicationMenuAreaBase.Settings"/>, the menu settings of the toolbars manager or a pre-defined default. 
    /// </summary>
    public class ApplicationMenuAreaSettingsResolved
    {
        #region Member Variables
        /// <summary>
        /// Each resolved property reads this area's current settings on every get, so nothing is
        /// cached.
        /// </summary>
        ApplicationMenuAreaBase fileMenuArea;
        #endregion //Member Variables

        #region Constructor
        internal ApplicationMenuAreaSettingsResolved(ApplicationMenuAreaBase fileMenuArea)
        {
            this.fileMenuArea = fileMenuArea;
        }
        #endregion //ctor

        #region LabelDisplayStyleResolved
        /// <summary>
        /// Specifies how the text and image of the menuitems should be displayed when the associated <see cref="ApplicationMenu"/> is opened.
        /// </summary>
        public LabelMenuDisplayStyle LabelDisplayStyleResolved
        {
            // Order: area settings, then the toolbars manager's menu settings, then Standard when
            // both are Default.
            get
            {
                if (this.fileMenuArea.Settings.LabelDisplayStyle != LabelMenuDisplayStyle.Default)
                    return this.fileMenuArea.Settings.LabelDisplayStyle;
                else if (this.fileMenuArea.ToolbarsManager.MenuSettings.LabelDisplayStyle != LabelMenuDisplayStyle.Default)
                    return this.fileMenuArea.ToolbarsManager.MenuSettings.LabelDisplayStyle;
                else
                    return LabelMenuDisplayStyle.Standard;

            }
        }
        #endregion LabelDisplayStyle

        #region ShowIconAreaResolved

        /// <summary>
        /// Determines whether the icon area is displayed.
        /// </summary>
        public bool ShowIconAreaResolved
        {
            // Has no manager-level step: an explicit area value wins, otherwise the area's own
            // default applies.
            get
            {
                if (this.fileMenuArea.Settings.ShowIconArea != Infragistics.Win.DefaultableBoolean.Default)
                    return this.fileMenuArea.Settings.ShowIconArea == DefaultableBoolean.True;
                else
                    return this.fileMenuArea.DefaultShowIconArea;
            }
        }
        #endregion ShowIconAreaResolved
        #region ShowToolTipsResolved
        /// <summary>
        /// Gets a value indicating whether ToolTips will be shown for menu items in applicationmenu's leftareatoolbar. (read-only)
        /// </summary>
        public bool ShowToolTipsResolved
        {
            get
            {
                // Only this property checks HasSettings first; the others read Settings directly.
                if (this.fileMenuArea.HasSettings && this.fileMenuArea.Settings.ShowToolTips != Infragistics.Win.DefaultableBoolean.Default)
                    return this.fileMenuArea.Settings.ShowToolTips == Infragistics.Win.DefaultableBoolean.True;
                if (this.fileMenuArea.ToolbarsManager.MenuSettings.ShowToolTips != Infragistics.Win.DefaultableBoolean.Default)
                    return this.fileMenuArea.ToolbarsManager.MenuSettings.ShowToolTips == Infragistics.Win.DefaultableBoolean.True;
                return this.fileMenuArea.DefaultShowTooltips;
            }

        }
        #endregion //ShowToolTipsResolved
        #region ToolDisplayStyleResolved
        /// <summary>
        /// Determines how the menuitems should be displayed whenever the ApplicationMenu is opened.
        /// </summary>
        public ToolDisplayStyle ToolDisplayStyleResolved
        {
            // When both levels are Default the result is DefaultForToolType, so each tool's own
            // type decides.
            get
            {
                if (this.fileMenuArea.Settings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return this.fileMenuArea.Settings.ToolDisplayStyle;
                else if (this.fileMenuArea.ToolbarsManager.MenuSettings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return this.fileMenuArea.ToolbarsManager.MenuSettings.ToolDisplayStyle;
                else
                    return ToolDisplayStyle.DefaultForToolType;
            }
        }
        #endregion ToolDisplayStyleResolved
        #region UseLargeImagesResolved
        /// <summary>
        /// Whether tools in the area should use large imagery.
        /// </summary>
        public bool UseLargeImagesResolved
        {
            // Like ShowIconArea, skips the manager menu settings; the right area's default follows
            // the manager's UseLargeImagesOnMenuResolved.
            get
            {
                if (this.fileMenuArea.Settings.UseLargeImages != DefaultableBoolean.Default)
                    return this.fileMenuArea.Settings.UseLargeImages == DefaultableBoolean.True;
                else
                    return this.fileMenuArea.DefaultUseLargeImages;
            }
        }
        #endregion //UseLargeImagesResolved           
    }
}
