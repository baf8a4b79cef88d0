/*
 * Acts as the root UI element of a PeekControl. Appearance is resolved through the control, and
 * the normal border drawing is replaced by stroking the control's RenderPath after everything else
 * is drawn. Each layout pass builds a fresh child collection. It holds a caption element, reused
 * from the previous pass when one exists, and the owner's content control is hosted as the
 * control's only child control.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Peek.UIElements
{
    public class PeekUIElement : ControlUIElementBase
    {
        #region Constructors
        public PeekUIElement(PeekControl peek)
            : base(peek, peek)
        {
        }
        #endregion //Constructors

        #region Overrides

        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // The Peek control no longer has a border - we will fake it in OnAfterDraw.
            return;
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// The control's resolution runs before the base, so values set through the peek
			// control take precedence for the requested properties.
			this.PeekControl.ResolveAppearance(ref appearance, ref requestedProps, this.UIRole);

            base.InitAppearance(ref appearance, ref requestedProps);
        }

        protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
        {
            base.OnAfterDraw(ref defaultDrawParams);

            // This draws after the base so the outline sits on top of the background and children.
            // It uses the resolved BorderColor and draws nothing when RenderPath is null.
            GraphicsPath borderPath = this.PeekControl.RenderPath;

            if (borderPath != null)
            {
                defaultDrawParams.Graphics.DrawPath(
                    defaultDrawParams.GetPen(DrawCache.PenType.Solid, defaultDrawParams.AppearanceData.BorderColor),
                    borderPath);
            }
        }

        protected override void PositionChildElements()
        {
            PeekControl peekControl = this.PeekControl;

            UIElementsCollection previousElements = this.childElementsCollection;
            // Detaching the old collection forces ChildElements to start empty. The previous
            // elements stay reachable only through previousElements, for reuse.
            this.childElementsCollection = null;

            Rectangle captionRect = peekControl.CaptionRect;
            if (!captionRect.IsEmpty)
            {
                // This reuses an existing caption element, which keeps the embeddable it caches
                // across passes.
                PeekCaptionUIElement captionElement = UIElement.ExtractExistingElement(previousElements, typeof(PeekCaptionUIElement), true) as PeekCaptionUIElement;
                if (captionElement == null)
                    captionElement = new PeekCaptionUIElement(this);

				Padding captionMargin = peekControl.PeekOwner != null ? peekControl.PeekOwner.CaptionMargin : Padding.Empty;

                // The rect grows outward by the margin. For example, a caption rect of
                // (10,10,100,20) with margins Left 2, Top 3, Right 4 and Bottom 5 becomes
                // (8,7,106,28).
                captionRect.X -= captionMargin.Left;
                captionRect.Y -= captionMargin.Top;
                captionRect.Width += captionMargin.Horizontal;
                captionRect.Height += captionMargin.Vertical;

                captionElement.Rect = captionRect;
                this.ChildElements.Add(captionElement);
            }

            if (!peekControl.ContentRect.IsEmpty)
            {
                Control content = peekControl.PeekOwner.Content;
                content.Dock = DockStyle.None;
                content.Bounds = peekControl.ContentRect;

                // The content is added before the others are removed. Removal goes through a
                // separate list because removing from Controls while enumerating it would throw.
                peekControl.Controls.Add(content);
                content.Visible = true;

                List<Control> controlsToRemove = new List<Control>();
                foreach (Control control in peekControl.Controls)
				{
					if (control != content)
						controlsToRemove.Add(control);
                }

                foreach (Control control in controlsToRemove)
                    peekControl.Controls.Remove(control);
            }

            base.PositionChildElements();
        }
        #endregion //Overrides

        #region Properties

        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                PeekControl peekControl = this.PeekControl;

                if ( peekControl == null )
                    return null;

                // This is null when the element's control is not a PeekControl.
                return peekControl.PeekUIRole;
            }
        }
        private PeekControl PeekControl
        {
            get { return this.Control as PeekControl; }
        }
        #endregion //Properties
    }
}
