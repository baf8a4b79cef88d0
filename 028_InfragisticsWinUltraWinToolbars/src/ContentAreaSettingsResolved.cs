using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// An class that contains resolved setting for the <see cref="ContentAreaSettingsResolved"/>, that can be retrieved from the <see cref="ContentAreaSettings.Resolved"/> property.
    /// </summary>    
    public class ContentAreaSettingsResolved
    {
        private ContentArea contentArea;

        internal ContentAreaSettingsResolved(ContentArea contentArea)
        {
            this.contentArea = contentArea;
        }

        /// <summary>
        /// Gets the label display style after taking into account:
        /// <list type="table">
        /// <item>
        /// <term><see cref="ContentAreaSettings.LabelDisplayStyle"/> property of the content area's control settings takes precedence</term>
        /// </item>
        /// <item>
        /// <term><see cref="MenuSettings.LabelDisplayStyle"/> property of the <see cref="UltraToolbarsManager.MenuSettings"/> if <see cref="ContentAreaSettings.LabelDisplayStyle"/>="Default"</term>
        /// </item>
        /// <item>
        /// <term>"Header" if both <see cref="ContentAreaSettings.LabelDisplayStyle"/> and <see cref="MenuSettings.LabelDisplayStyle"/> settings are "Default"</term>
        /// </item>
        /// </list>
        /// </summary>
        public LabelMenuDisplayStyle LabelDisplayStyleResolved
        {
            get
            {
                // The content area's own setting wins. Default falls back to the manager's
                // MenuSettings, and if that is also Default the result is Header.
                if (this.contentArea.Settings.LabelDisplayStyle != LabelMenuDisplayStyle.Default)
                    return this.contentArea.Settings.LabelDisplayStyle;

                if (this.contentArea.ToolbarsManager.MenuSettings.LabelDisplayStyle != LabelMenuDisplayStyle.Default)
                    return this.contentArea.ToolbarsManager.MenuSettings.LabelDisplayStyle;

                return LabelMenuDisplayStyle.Header;
            }
        }

        /// <summary>
        /// Gets True if tooltips should be displayed after taking into consideration the <see cref="ContentAreaSettings.ShowToolTips"/> setting of the current <see cref="ContentAreaSettings"/> and the <see cref="MenuSettings.ShowToolTips"/> setting of the <see cref="ContentArea.ToolbarsManager"/>.
        /// </summary>
        public bool ShowToolTipsResolved
        {
            get
            {
                // Unlike the other properties, HasSettings is checked first, so the content-area
                // settings object is not read when none has been created.
                if (this.contentArea.HasSettings &&
                    this.contentArea.Settings.ShowToolTips != DefaultableBoolean.Default)
                {
                    return this.contentArea.Settings.ShowToolTips == DefaultableBoolean.True;
                }
                else
                {
                    // With MenuSettings also Default the result is true, so tooltips are on
                    // unless set to False somewhere.
                    return this.contentArea.ToolbarsManager.MenuSettings.ShowToolTips == DefaultableBoolean.Default ||
                            this.contentArea.ToolbarsManager.MenuSettings.ShowToolTips == DefaultableBoolean.True;
                }
            }
        }

        /// <summary>
        /// Gets the resolved <see cref="ToolDisplayStyle"/> from the <see cref="ToolbarsManager"/> container.
        /// </summary>
        /// <remarks>
        /// <p class="body">If ToolDisplayStyleResolved=Default, use <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.DefaultDisplayStyle"/> to get the real value.</p>
        /// </remarks>
        public ToolDisplayStyle ToolDisplayStyleResolved
        {
            get
            {
                // If both levels are Default the result is DefaultForToolType, which leaves the
                // choice to each tool type.
                if (this.contentArea.Settings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return this.contentArea.Settings.ToolDisplayStyle;

                if (this.contentArea.ToolbarsManager.MenuSettings.ToolDisplayStyle != ToolDisplayStyle.Default)
                    return this.contentArea.ToolbarsManager.MenuSettings.ToolDisplayStyle;

                return ToolDisplayStyle.DefaultForToolType;
            }
        }

        /// <summary>
        /// Gets true if images should be displayed as Large images.
        /// </summary>
        public bool UseLargeImagesResolved
        {
            get
            {
                if (this.contentArea.Settings.UseLargeImages != DefaultableBoolean.Default)
                    return this.contentArea.Settings.UseLargeImages == DefaultableBoolean.True;

                // If MenuSettings is also Default the result is true, so large images are used
                // unless something sets False.
                return this.contentArea.ToolbarsManager.MenuSettings.UseLargeImages == DefaultableBoolean.Default ||
                    this.contentArea.ToolbarsManager.MenuSettings.UseLargeImages == DefaultableBoolean.True;
            }
        }
    }


}
