using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A UIElement associated with the vertical scroll buttons in the <see cref="PopupGalleryTool"/> 
    /// that allows scrolling the preview gallery area.
    /// </summary>
    public class GalleryPreviewButtonAreaUIElement : UIElement
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentElement">The parent <see cref="UIElement"/> of the button area</param>
        public GalleryPreviewButtonAreaUIElement(UIElement parentElement)
            : base(parentElement)
        {
        }

        /// <summary>
        /// Returns the border sides for the button area.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                // The left side is left out, so no border is drawn along the left edge of the
                // button area.
                return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
            }
        }

        /// <summary>
        /// Returns the UIElementBorderStyle that is used when drawing the borders of the button area element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        /// <summary>
        /// Draws the background color of the button area element.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance that contains parameters used primarily for drawing operations.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The base background is painted first so the left-edge shadow below is drawn on top
            // of it.
            base.DrawBackColor(ref drawParams);

            UltraToolbarsManager mgr = this.ToolbarsManager;

            // Without a resolved manager the style cannot be known, so only the base background is
            // drawn.
            if (null == mgr)
                return;

            ToolbarStyle ts = mgr.StyleResolved;
            // The left-edge shadow is only drawn for the ScenicRibbon and Office2010 styles.
            if (ts == ToolbarStyle.ScenicRibbon || ts == ToolbarStyle.Office2010)
            {
                // Draw left edge shadow
                Rectangle rect = this.Rect;
                // The shadow gradient starts one pixel left of the element, so the painted strip
                // begins just past the darkest alpha (45) and fades to fully transparent at rect.X
                // + 3.
                Rectangle rectShadow = new Rectangle(rect.X - 1, rect.Y, 4, rect.Height);

                using (LinearGradientBrush lgb = new LinearGradientBrush(
                    rectShadow,
                    Color.FromArgb(45, Color.Black), Color.FromArgb(0, Color.Black),
                    LinearGradientMode.Horizontal))
                {

                    // Using half drop for the left shadow edge
                    Rectangle rHalf = new Rectangle(rect.X, rect.Y, 3, rect.Height);

                    // Only the 3-pixel strip inside the element is filled, so nothing is painted
                    // outside this element's Rect.
                    drawParams.Graphics.FillRectangle(lgb, rHalf);
                }
            }
        }

        /// <summary>
        /// Initializes the <see cref="Infragistics.Win.AppearanceData"/> object used to draw the element.
        /// </summary>
        /// <param name="appearance">The structure that will be initialized with the current values.</param>
        /// <param name="requestedProps">Flags that indicate which property values the caller is requesting.  
        /// Each time a property value is resolved, the corresponding flag is reset in this param so that the 
        /// calling object can tell when it can stop looking up the container chain.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // With no gallery tool or manager in context, nothing is resolved here and every
            // requested flag is left set for the caller.
            UltraToolbarsManager mgr = this.ToolbarsManager;

            if (null == mgr)
                return;

            switch (mgr.StyleResolved)
            {
                case ToolbarStyle.ScenicRibbon:
                    // Each value is assigned only if still requested, and its flag is then cleared
                    // so the caller stops looking further up the appearance chain for it.
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = ScenicRibbonColorTable.Colors.GalleryPreviewButtonAreaGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = ScenicRibbonColorTable.Colors.GalleryPreviewButtonAreaGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    break;
                case ToolbarStyle.Office2010:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2010ColorTable.Colors.GalleryPreviewButtonAreaGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
                    {
                        appearance.BackColor2 = Office2010ColorTable.Colors.GalleryPreviewButtonAreaGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.Vertical;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    break;
                // Office2013 is flat: only BackColor is supplied and the gradient style is None,
                // so BackColor2 is left for others to resolve.
                case ToolbarStyle.Office2013:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Office2013ColorTable.Colors.GalleryPreviewButtonAreaGradientLight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    break;
                // All other styles get a transparent, non-gradient background, so the parent shows
                // through.
                default:
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = Color.Transparent;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                    break;
            }
        }

        /// <summary>
        /// Implements the layout functionality of the primary element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are captured before the cached collection is reset so that existing
            // button elements can be extracted and reused instead of recreated.
            UIElementsCollection childElements = this.ChildElements;

            // Reset the cached child collection since we are going to
            // rebuild it. This is really an optimization so we don't
            // create a new collection every time this method is called
            this.childElementsCollection = null;

            bool onlyDrawBorderBottom = false;
            // Unlike DrawBackColor and InitAppearance, this dereferences ToolbarsManager without a
            // null check, so it relies on the element having a gallery tool context.
            switch (this.ToolbarsManager.StyleResolved)
            {
                // For these styles the buttons are laid out over the full Rect; for the others
                // they are laid out inside the borders.
                case ToolbarStyle.Office2007:
                case ToolbarStyle.ScenicRibbon:
                case ToolbarStyle.Office2010:
                case ToolbarStyle.Office2013:
                    onlyDrawBorderBottom = true;
                    break;
                case ToolbarStyle.WindowsVista:
                default:
                    onlyDrawBorderBottom = false;
                    break;
            }

            // Get the proper rectangle to work with
            Rectangle rect = onlyDrawBorderBottom ? this.Rect : this.RectInsideBorders;

            // The height of each scroll up/down button
            int h = rect.Height / 3;


            // Scroll Up Button
            GalleryPreviewScrollUpButtonUIElement scrollUpButton =
                            (GalleryPreviewScrollUpButtonUIElement)UIElement.ExtractExistingElement(childElements, typeof(GalleryPreviewScrollUpButtonUIElement), true);

            // A new button is created only when no existing one of this type could be reused.
            if (scrollUpButton == null)
                scrollUpButton = new GalleryPreviewScrollUpButtonUIElement(this);

            Rectangle rUperButton = new Rectangle(rect.Left, rect.Top,
                                                        rect.Width, h);
            scrollUpButton.Rect = rUperButton;

            // Buttons are added top to bottom: scroll up, scroll down, then drop-down.
            this.ChildElements.Add(scrollUpButton);

            // Scroll Down Button
            GalleryPreviewScrollDownButtonUIElement scrollDownButton =
                (GalleryPreviewScrollDownButtonUIElement)UIElement.ExtractExistingElement(childElements, typeof(GalleryPreviewScrollDownButtonUIElement), true);

            if (scrollDownButton == null)
                scrollDownButton = new GalleryPreviewScrollDownButtonUIElement(this);

            // The down button starts where the up button ends, so the two never overlap.
            Rectangle rLowerButton = new Rectangle(rect.Left, rUperButton.Bottom,
                                                        rect.Width, h);
            scrollDownButton.Rect = rLowerButton;

            this.ChildElements.Add(scrollDownButton);

            // DropDown Button
            GalleryPreviewDropDownButtonUIElement dropdownButton =
                (GalleryPreviewDropDownButtonUIElement)UIElement.ExtractExistingElement(childElements, typeof(GalleryPreviewDropDownButtonUIElement), true);

            if (dropdownButton == null)
                dropdownButton = new GalleryPreviewDropDownButtonUIElement(this);

            // The drop-down button takes whatever height remains, absorbing the remainder of the
            // integer division. For a height of 31, h is 10, so the buttons get 10, 10 and 11
            // pixels.
            Rectangle rDropDownButton = new Rectangle(rect.Left, rLowerButton.Bottom,
                                                        rect.Width, rect.Bottom - rLowerButton.Bottom);
            dropdownButton.Rect = rDropDownButton;

            this.ChildElements.Add(dropdownButton);
        }

        private PopupGalleryTool GalleryTool
        {
            get
            {
                // This returns null when the element's context is not a PopupGalleryTool.
                return this.GetContext() as PopupGalleryTool;
            }
        }

        private UltraToolbarsManager ToolbarsManager
        {
            get
            {
                PopupGalleryTool galleryTool = this.GalleryTool;

                // This returns null when there is no gallery tool, and callers must handle that.
                if (galleryTool == null)
                    return null;

                return galleryTool.ToolbarsManager;
            }
        }
    }
}
