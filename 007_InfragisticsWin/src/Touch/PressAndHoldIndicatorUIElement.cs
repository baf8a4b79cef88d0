/*
 * Draws press-and-hold feedback as an antialiased hollow ring. Region clips the element to the
 * band between two concentric ellipses, and DrawBorders strokes both edges of that band with the
 * resolved border color. Appearance and UIRole come through the owning Ultra control's
 * GestureManager when one is reachable; otherwise they fall back to the static defaults and the
 * base role. GetRect places a rectangle of a given size centered on a point.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Touch
{
    /// <summary>
    /// Represents the UIElement that indicates a press and hold gesture
    /// </summary>
    public class PressAndHoldIndicatorUIElement : UIElement
    {
        #region Private Members
        /// <summary>
        /// Defaults used by GestureElementStyleInfo for a gradient fill, border and fill alpha when
        /// no style supplies them.
        /// </summary>
        internal static readonly Color FillColorLight = SystemColors.ControlLight;
        internal static readonly Color FillColorDark = SystemColors.ControlDark;
        internal static readonly Color BorderColor = SystemColors.ControlDarkDark;
        internal const short FillColorOpacity = 96;
        /// <summary>
        /// Width of the ring band in pixels, shared by Region and DrawBorders so the drawn edges
        /// match the clip.
        /// </summary>
        private const int RingThickness = 12;
        private const int BorderThickness = 2;

        private Size idealSize = Size.Empty;
        #endregion //Private Members

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PressAndHoldIndicatorUIElement"/> class.
        /// </summary>
        /// <param name="parent">The parent UIElement of this element</param>
        public PressAndHoldIndicatorUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Base Class Overrides

        #region InitAppearance
        /// <summary>
        /// Gesture resolution runs before the base, so style and defaults claim their properties
        /// and clear them from requestedProps first.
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
        public override UIRole UIRole
        {
            get
            {
                // Same lookup chain as ResolveAppearance below; without a GestureManager it falls
                // back to the base role.
                UltraControlBase uc = GestureManager.GetUltraControl(this.Control);
                GestureManager mgr = uc != null ? uc.GestureManager : null;
                if (mgr == null)
                    return base.UIRole;

                return mgr.PressAndHoldIndicatorRole;
            }
        }
        #endregion //UIRole

        #region ClipSelf
        protected override bool ClipSelf
        {
            get
            {
                return true;
            }
        }
        #endregion //ClipSelf

        #region Region

        /// <summary>
        /// Both ellipses go into one GraphicsPath, whose default Alternate fill mode leaves the
        /// inner ellipse as a hole. Example: a 100×100 rect gives an outer ellipse of 100×100 and
        /// an inner one of 76×76 at offset 12, so only the 12-pixel band is kept.
        /// </summary>
        public override Region Region
        {
            get
            {
                Rectangle r = this.Rect;

                // An empty rect yields a null region instead of a degenerate path.
                if (r.IsEmpty)
                    return null;

                int thickness = PressAndHoldIndicatorUIElement.RingThickness;

                Region hollowRegion = null;
                using (System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    path.AddEllipse(r);

                    r.Inflate(thickness * -1, thickness * -1);
                    path.AddEllipse(r);

                    hollowRegion = new Region(path);
                }

                return hollowRegion;
            }
        }
        #endregion //Region

        #region DrawBorders
        /// <summary>
        /// The outer ellipse is inset by 1 (BorderThickness / 2) and the inner one by a further 10
        /// (RingThickness - BorderThickness). Example: 100×100 gives edges of 98×98 and 78×78,
        /// which lie inside the clipped band.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            Rectangle r = drawParams.ElementDrawingRect;
            r.Inflate(-BorderThickness / 2, -BorderThickness / 2);

            SmoothingMode prev = drawParams.Graphics.SmoothingMode;

            int size = PressAndHoldIndicatorUIElement.RingThickness - PressAndHoldIndicatorUIElement.BorderThickness;

            try
            {
                // Antialiasing is set only for these ellipses; the finally block restores the
                // previous mode even if drawing throws, so the shared Graphics is not changed for
                // later elements.
                drawParams.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                using (Pen pen = new Pen(drawParams.AppearanceData.BorderColor))
                {
                    drawParams.Graphics.DrawEllipse(pen, r);
                    r.Inflate(size * -1, size * -1);
                    drawParams.Graphics.DrawEllipse(pen, r);
                }
            }
            finally
            {
                drawParams.Graphics.SmoothingMode = prev;
            }

            base.DrawBorders(ref drawParams);
        }
        #endregion //DrawBorders

        #endregion //Base Class Overrides

        #region Methods
        /// <summary>
        /// Uses the style info when the control chain reaches one; otherwise only the static
        /// defaults apply, with no style resolution.
        /// </summary>
        private void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraControlBase uc = GestureManager.GetUltraControl(this.Control);
            GestureManager mgr = uc != null ? uc.GestureManager : null;
            GestureElementStyleInfo styleInfo = mgr != null ? mgr.StyleInfo : null;
            if (styleInfo != null)
                styleInfo.ResolveAppearance(this, ref appearance, ref requestedProps);
            else
                GestureElementStyleInfo.ResolveDefaultPressAndHoldIndicatorAppearance(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Halves use integer division, so odd sizes shift left and up. Example: center (50,50) and
        /// size 21×21 give half 10 and Rectangle(40,40,21,21).
        /// </summary>
        internal static Rectangle GetRect(Point center, Size size)
        {
            Size half = new Size(size.Width / 2, size.Height / 2);
            return new Rectangle(center.X - half.Width, center.Y - half.Height, size.Width, size.Height);
        }
        #endregion //Methods

        #region Base Class Overrides

        /// <summary>
        /// Returning false declines input notifications of every type at every point.
        /// </summary>
        protected override bool WantsInputNotification(UIElementInputType inputType, Point point)
        {
            return false;
        }

        #endregion Base Class Overrides
    }
}
