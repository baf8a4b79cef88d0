using System;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinToolbars.Design
{
    #region ShowRibbonButtonUIElement
    /// <summary>
    /// Represents a ui element for a small button that can be clicked on the tool bars design tool to toggle the visibility of the ribbon on the underlying <see cref="UltraToolbarsManager"/> control
    /// </summary>
    public class ShowRibbonButtonUIElement : ToolbarsDesignerButtonUIElement
    {
        /// <summary>
        /// Initializes a new <see cref="ShowRibbonButtonUIElement"/>
        /// </summary>
        /// <param name="parent">The parent of the new element</param>
        public ShowRibbonButtonUIElement(UIElement parent)
            : base(parent)
        {
        }

        /// <summary>
        /// Called when the element has been clicked. Toggles the visibility of the ribbon.
        /// </summary>
        protected override bool ButtonClick()
        {
            // The element's control may not be a toolbars manager, in which case the click does
            // nothing but is still reported handled.
            UltraToolbarsManager utbManager = this.ControlElement.UltraControl as UltraToolbarsManager;

            if (utbManager != null)
            {
                try
                {
                    // Changing ribbon visibility can throw; the message is shown to the designer
                    // user instead of letting the exception escape the click.
                    utbManager.Ribbon.Visible = !utbManager.Ribbon.Visible;
                }
                catch (Exception ex)
                {
                    Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(null, ex.Message, Shared.SR.GetString("ErrorMessageCaption"));
                }
            }

            return true;
        }
    }
    #endregion //ShowRibbonButtonUIElement
}
