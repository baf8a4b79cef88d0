using System.Drawing.Drawing2D;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars.Design
{
    /// <summary>
    /// Implementation of <see cref="UIElement"/> for image and text buttons displayed
    /// above the toolbars in design time mode to allow the program designer to enter/exit
    /// customize mode.
    /// </summary>
    public abstract class ToolbarsDesignerButtonUIElement : Infragistics.Win.UltraWinTabs.ImageAndTextButtonExUIElement
    {
        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="ToolbarsDesignerButtonUIElement"/>
        /// </summary>
        /// <param name="parent">The parent of the element</param>
        protected ToolbarsDesignerButtonUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion Constructor

        #region Base Class Overrides
        /// <summary>
        /// Initializes the appearance for the element
        /// </summary>
        /// <param name="appearance">The appearance of the element</param>
        /// <param name="requestedProps">The resolution order flags</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The designer button appearance is only applied when the element is hosted in a dock
            // area that has a manager; otherwise only the base appearance is resolved.
            UltraToolbarsDockArea dockArea = this.Control as UltraToolbarsDockArea;

            if (null != dockArea && null != dockArea.ToolbarsManager)
                UltraToolbarsManager.ResolveDesignerButtonAppearance(ref appearance, ref requestedProps);

            // The designer appearance is resolved before the base call, so its values come first
            // for the properties requested.
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion // Base Class Overrides

        #region Base Class Overrides

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The default action flag is added before the base positions the children, so they are
            // laid out for that state on every layout pass.
            this.ButtonState |= UIElementButtonState.DefaultActionButton;

            base.PositionChildElements();
        }

        #endregion //PositionChildElements

        #endregion //Base Class Overrides
    }
}
