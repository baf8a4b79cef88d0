/*
 * Element for the drag selection rectangle: a solid-bordered element whose default fill color,
 * border color and fill alpha are defined here. Appearance and UIRole follow the same chain as the
 * press-and-hold indicator. The owning Ultra control's GestureManager supplies the style info and
 * the DragSelectionRectangleRole when it can be reached; otherwise the static defaults in
 * GestureElementStyleInfo and the base role are used.
 */
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Represents the UIElement that indicates a drag selection rectangle
    /// </summary>
    public class SelectionRectangleUIElement : UIElement
    {
        /// <summary>
        /// Written as AlphaLevel together with BackColorAlpha set to UseAlphaLevel, so the default
        /// fill is drawn with this alpha level.
        /// </summary>
        internal const short SelectionRectFillColorOpacity = 96;
        internal static readonly Color SelectionRectFillColor = Color.FromArgb(80,128,200);
        internal static readonly Color SelectionRectBorderColor = Color.FromArgb(0x33, 0x99, 0xFF);

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectionRectangleUIElement"/> class
        /// </summary>
        /// <param name="parent">The parent UIElement of this element</param>
        public SelectionRectangleUIElement(UIElement parent)
            : base(parent) { }

        #region Base Class Overrides

        #region InitAppearance
        /// <summary>
        /// Resolves gesture styling before the base, so any properties it sets are removed from
        /// requestedProps before the base runs.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.ResolveAppearance(ref appearance, ref requestedProps);
            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance
        #region BorderStyle
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }
        #endregion //BorderStyle
        #region UIRole
        /// <summary>
        /// Returns the base role when no GestureManager is reachable from the control.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraControlBase uc = GestureManager.GetUltraControl(this.Control);
                GestureManager mgr = uc != null ? uc.GestureManager : null;
                if (mgr == null)
                    return base.UIRole;

                return mgr.DragSelectionRectangleRole;
            }
        }
        #endregion //UIRole
        #endregion //Base Class Overrides
        #region Methods
        /// <summary>
        /// Falls back to the static rectangle defaults when the control chain yields no style info.
        /// </summary>
        private void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraControlBase uc = GestureManager.GetUltraControl(this.Control);
            GestureManager mgr = uc != null ? uc.GestureManager : null;
            GestureElementStyleInfo styleInfo = mgr != null ? mgr.StyleInfo : null;
            if (styleInfo != null)
                styleInfo.ResolveAppearance(this, ref appearance, ref requestedProps);
            else
                GestureElementStyleInfo.ResolveDefaultSelectionRectangleAppearance(ref appearance, ref requestedProps);
        }
        #endregion //Methods
    }
}
