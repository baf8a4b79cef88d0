using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Displays a FontListTool font selection control.
    /// </summary>
    /// <see cref="FontListTool"></see>
    public class FontListToolUIElement : ComboBoxToolUIElement
    {
        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="FontListToolUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <param name="tool">The tool the element will use to initialize its properties.</param>
        public FontListToolUIElement(UIElement parent, ToolBase tool) : base(parent, tool)
        {
        }
        #endregion // Constructor
    }
}
