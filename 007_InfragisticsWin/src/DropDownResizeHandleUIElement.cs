#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Win;


#endregion // Using directives

namespace Infragistics.Win
{
    /// <summary>
    /// Represents a special <see cref="UIElement"/> whose sole task is to adjust
    /// a <see cref="Control"/>'s position and size on the display in response to dragging operations
    /// initiated by a user via the mouse.
    /// </summary>
    public class DropDownResizeHandleUIElement : AdjustableUIElement
    {
        #region Member Variables

        private DropDownManager.DropDownFormBase dropDownForm;
        private Rectangle adjustBordersRectangle;
		private Rectangle lastDrawnRect;																 

        /// <summary>
        /// Holds the rectangle that represents the grab handle.
        /// </summary>
        /// <seealso cref="GrabRect"/>
        protected Rectangle grabHandleRect;

        private int lastDeltaX;
        private int lastDeltaY;
        private bool isLastDrawnRectVisible;				 

        /// <summary>
        /// Specifies whether destination control's adjusted position should be
        /// calculated and applied in response to mouse movement events.
        /// </summary>
        /// <seealso cref="OnNewDeltaX(int)"/>
        /// <seealso cref="OnNewDeltaY(int)"/>
        private bool shouldResizeImmediately;

        /// <summary>
        /// Specifies whether tests should be skipped to determine
        /// whether adjustment can be applied at the moment.
        /// </summary>
        /// <seealso cref="ApplyAdjustment"/>
        /// <seealso cref="CanStartAdjustment"/>
        private bool forceAdjustment;

        private bool forceUpdateOnAdjustment;

        private ImageUIElement resizeHandleImageUIElement;
        private Image currentGrabHandleImage;
        private Image currentGrabHandleThumbImage;
        
        private Infragistics.Win.AppStyling.UIRoleCache roleCache;

        private EmbeddableElementDisplayStyle dropDownResizeHandleDisplayStyle;

        private GrabHandleLocation grabHandleLocation = GrabHandleLocation.BottomRight;
        private Size minimumSize = Size.Empty;
        private Size maximumSize = Size.Empty;		

        #endregion Member Variables
     
        #region Constructor
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DropDownResizeHandleUIElement"/> class.
        /// </summary>
        /// <param name="parent">The UIElement which serves as the parent for the new UIElement.</param>
        public DropDownResizeHandleUIElement(UIElement parent)
            : base(parent, true, true)
        {
            this.GetDropDownForm();
        }

        /// <summary>
        /// Initializes the resize handle UIElement.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The UIElement may be used by itself by calling this method after the constructor.
        /// </para>
        /// </remarks>
        /// <seealso cref="DropDownResizeControl.CreateResizeHandleUIElement"/>
        /// <seealso cref="DropDownResizeHandleUIElement.DropDownResizeHandleUIElement"/>                     
        public virtual void Initialize()
        {
            this.GetDropDownForm();
        }
        #endregion // Constructor
 
        #region Properties

        #region Public Properties

        /// <summary>
        /// Gets or sets whether to update the parent's rect on the control when being adjusted 
        /// when the resizing is not immediate.
        /// </summary>
        /// <seealso cref="DropDownResizeHandleUIElement.ShouldResizeImmediately"/>
        public bool ForceUpdateOnAdjustment
        {
            get
            {
                return this.forceUpdateOnAdjustment;
            }
            set
            {
                this.forceUpdateOnAdjustment = value;
            }
        }

        /// <summary>
        /// Gets or sets the grab handle location for sizing.
        /// </summary>

        public GrabHandleLocation GrabHandleLocation
        {
            get
            {
                return this.grabHandleLocation;
            }

            set
            {
                if (this.grabHandleLocation != value)
                {
                    this.grabHandleLocation = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the maximum size for the drop down.
        /// </summary>
        public Size MaximumSize
        {
            get
            {
                return this.maximumSize;
            }
            set
            {
                if (this.maximumSize != value)
                {
                    this.maximumSize = value;
                }
            }
        }
        /// <summary>
        /// Gets the maximum size based on the MaximumSize and checking if the MaximumSize is empty.
        /// </summary>
        public Size MaximumSizeResolved
        {
            get
            {
                // An empty maximum means no limit. Int16.MaxValue serves as a large upper bound,
                // so the size clamps in ApplyAdjustment still work.
                return (!this.MaximumSize.IsEmpty ? this.MaximumSize : new Size(Int16.MaxValue, Int16.MaxValue));
            }
        }
        /// <summary>
        /// Gets or sets the minimum size for the drop down.
        /// </summary>
        public Size MinimumSize
        {
            get
            {
                return this.minimumSize;
            }
            set
            {
                if (this.minimumSize != value)
                {
                    this.minimumSize = value;
                }
            }
        }

        /// <summary>
        /// Gets the minimum size based on the MinimumSize and checking if the MinimumSize is empty 
        /// or if the MinimumSize is less than the PreferredMinimumSize.
        /// </summary>
        public Size MinimumSizeResolved
        {
            get
            {
                Size minSize = this.minimumSize;
                Size preferredMinSize = this.PreferredMinimumSize;

                // If either dimension of MinimumSize is below the grab handle's own footprint, the
                // whole preferred size is used. For example, MinimumSize (50,3) with a Bottom
                // handle (8,5) gives (8,5), and the width of 50 is dropped.
                return (minSize.Width < preferredMinSize.Width || minSize.Height < preferredMinSize.Height ? preferredMinSize : minSize);
            }
        }

        /// <summary>
        /// Gets the minimum size based on the grab handle location.
        /// </summary>
        public Size PreferredMinimumSize
        {
            get
            {
                // These sizes match the footprint of the dots drawn by DrawGrabHandle: 17×5 or
                // 5×17 strips along an edge, and 11×11 for a corner cluster.
                switch (this.grabHandleLocation)
                {
                    case GrabHandleLocation.Top:
                    case GrabHandleLocation.Bottom:
                        return new Size(8, 5);
                    case GrabHandleLocation.Left:
                    case GrabHandleLocation.Right:
                        return new Size(5, 8);
                    case GrabHandleLocation.TopLeft:
                    case GrabHandleLocation.TopRight:
                    case GrabHandleLocation.BottomLeft:
                    case GrabHandleLocation.BottomRight:
                        return new Size(11, 11);
                }

                // Reached only for a GrabHandleLocation value that has no case above; the result
                // is then no minimum at all.
                return Size.Empty;
            }
        }

        /// <summary>
        /// Gets the UIElement that will paint the image handle.
        /// </summary>
        public ImageUIElement ResizeHandleImageUIElement
        {
            get
            {
                if (null == this.resizeHandleImageUIElement)
                {
                    this.resizeHandleImageUIElement = new ImageUIElement(this, null);
                }

                return this.resizeHandleImageUIElement;
            }
        }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Gets a value indicating if the associated control can be resized vertically.
        /// </summary>
        protected bool CanResizeVertically
        {
            get
            {
                // Left and Right handles resize only the width; every other location, corners
                // included, can change the height.
                return (this.grabHandleLocation != GrabHandleLocation.Left && this.grabHandleLocation != GrabHandleLocation.Right);
            }
        }

        /// <summary>
        /// Gets a value indicating if the associated control can be resized horizontally.
        /// </summary>
        protected bool CanResizeHorizontally
        {
            get
            {
                return (this.grabHandleLocation != GrabHandleLocation.Top && this.grabHandleLocation != GrabHandleLocation.Bottom);
            }
        }

        /// <summary>
        /// Gets dark color used when drawing the grab handle.
        /// </summary>
        /// <returns>The colored used when drawing the grab handle.</returns>
        protected virtual Color GrabHandleDarkColor
        {
            get
            {
                return this.ResolveGrabHandleDarkColor();
            }
        }

        /// <summary>
        /// Gets light color used when drawing the grab handle.
        /// </summary>
        /// <returns>The colored used when drawing the grab handle.</returns>
        protected virtual Color GrabHandleLightColor
        {
            get
            {
                return this.ResolveGrabHandleLightColor();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the resizing occurs from the bottom border of the associated control.
        /// </summary>
        /// <seealso cref="IsAdjustmentFromRightBorder"/>
        protected bool IsAdjustmentFromBottomBorder
        {
            get
            {
                return (this.GrabHandleLocation == GrabHandleLocation.Bottom ||
                    this.GrabHandleLocation == GrabHandleLocation.BottomLeft ||
                    this.GrabHandleLocation == GrabHandleLocation.BottomRight);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the resizing occurs from the right border of the associated control.
        /// </summary>
        /// <seealso cref="IsAdjustmentFromBottomBorder"/>
        protected bool IsAdjustmentFromRightBorder
        {
            get
            {
                // In right-to-left layout the Left grab positions act as the right border, so
                // mirrored layouts resize the edge that is seen as the trailing one.
                if ( this.RightToLeftResolved )
                {
                    return ( this.GrabHandleLocation == GrabHandleLocation.Left || 
                        this.GrabHandleLocation == GrabHandleLocation.BottomLeft  ||
                        this.GrabHandleLocation == GrabHandleLocation.TopLeft );
                }
                else 
                {
                    return ( this.GrabHandleLocation == GrabHandleLocation.Right || 
                        this.GrabHandleLocation == GrabHandleLocation.BottomRight  ||
                        this.GrabHandleLocation == GrabHandleLocation.TopRight );
                }
            }
        }

        #endregion Protected Properties

        #endregion Properties

        #region Methods

        #region Drawing

        /// <summary>
        /// Draws the grab handle in the current bounding rectangle.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/>.</param>
        /// <seealso cref="GrabHandleDarkColor"/>
        /// <seealso cref="GrabHandleLightColor"/>
        protected void DrawGrabHandle(ref UIElementDrawParams drawParams)
        {
            // Each dot is a dark 2×2 square with a light 2×2 square one pixel down and to the
            // right, which gives an embossed look.
            Rectangle drawingRect = drawParams.ElementDrawingRect;
            Brush darkBrush;
            Brush lightBrush;

            // An explicit ForeColor overrides the themed colors: the dark dots use it, and the
            // light dots use a lightened version of it.
            if (!drawParams.AppearanceData.ForeColor.IsEmpty)
            {
                darkBrush = Utilities.CreateSolidBrush(drawParams.AppearanceData.ForeColor);
                lightBrush = Utilities.CreateSolidBrush(ControlPaint.Light(drawParams.AppearanceData.ForeColor));
            }
            else
            {
                darkBrush = Utilities.CreateSolidBrush(this.GrabHandleDarkColor);
                lightBrush = Utilities.CreateSolidBrush(this.GrabHandleLightColor);
            }

            int left = drawingRect.X;
            int top = drawingRect.Y;
            int centerX = left + (drawingRect.Width / 2);
            int centerY = top + (drawingRect.Height / 2);
            int right = left + drawingRect.Width;
            int bottom = top + drawingRect.Height;

            Graphics grfx = drawParams.Graphics;

            switch (this.grabHandleLocation)
            {
                case GrabHandleLocation.Bottom:
                    // Draw the top portion of the resize handle.
                    // 
                    grfx.FillRectangle(lightBrush, (centerX - 7), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX - 8), (bottom - 5), 2, 2);
                    grfx.FillRectangle(lightBrush, (centerX - 2), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX - 3), (bottom - 5), 2, 2);
                    grfx.FillRectangle(lightBrush, (centerX + 3), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX + 2), (bottom - 5), 2, 2);
                    grfx.FillRectangle(lightBrush, (centerX + 8), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX + 7), (bottom - 5), 2, 2);

                    // The recorded rect covers the painted dots and is the hit-test area for edge
                    // handles; GrabRect uses it directly.
                    this.grabHandleRect = 
                        new Rectangle((centerX - 8), (bottom - 5), 17, 5);
                    break;
                case GrabHandleLocation.BottomRight:
                    // Draw the top portion of the resize handle.
                    // 
                    grfx.FillRectangle(lightBrush, (right - 4), (bottom - 8), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (bottom - 9), 2, 2);
                    grfx.FillRectangle(lightBrush, (right - 4), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (bottom - 5), 2, 2);
                    grfx.FillRectangle(lightBrush, (right - 8), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 9), (bottom - 5), 2, 2);

                    this.grabHandleRect = new Rectangle((right - 5), (bottom - 5), 5, 5);
                    break;
                case GrabHandleLocation.BottomLeft:
                    // Draw the top portion of the resize handle.
                    // 
                    grfx.FillRectangle(lightBrush, (left + 4), (bottom - 8), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (bottom - 9), 2, 2);
                    grfx.FillRectangle(lightBrush, (left + 4), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (bottom - 5), 2, 2);
                    grfx.FillRectangle(lightBrush, (left + 8), (bottom - 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 7), (bottom - 5), 2, 2);

                    this.grabHandleRect = new Rectangle(left, (bottom - 5), 5, 5);
                    break;
                case GrabHandleLocation.Left:
                    // Draw the top portion of the resize handle.
                    // 
                    grfx.FillRectangle(lightBrush, (left + 4), (centerY - 7), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (centerY - 8), 2, 2);
                    grfx.FillRectangle(lightBrush, (left + 4), (centerY - 2), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (centerY - 3), 2, 2);
                    grfx.FillRectangle(lightBrush, (left + 4), (centerY + 3), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (centerY + 2), 2, 2);
                    grfx.FillRectangle(lightBrush, (left + 4), (centerY + 8), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (centerY + 7), 2, 2);

                    this.grabHandleRect = 
                        new Rectangle(left, (centerY - 8), 5, 17);
                    break;
                case GrabHandleLocation.Right:
                    // Draw the top portion of the resize handle.
                    // 
                    grfx.FillRectangle(lightBrush, (right - 4), (centerY - 7), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (centerY - 8), 2, 2);
                    grfx.FillRectangle(lightBrush, (right - 4), (centerY - 2), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (centerY - 3), 2, 2);
                    grfx.FillRectangle(lightBrush, (right - 4), (centerY + 3), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (centerY + 2), 2, 2);
                    grfx.FillRectangle(lightBrush, (right - 4), (centerY + 8), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (centerY + 7), 2, 2);

                    this.grabHandleRect = 
                        new Rectangle((right - 5), (centerY - 8), 5, 17);
                    break;
                case GrabHandleLocation.Top:
                    // Draw the top portion of the resize handle.
                    // 
                    grfx.FillRectangle(lightBrush, (centerX - 7), (top + 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX - 8), (top + 3), 2, 2);
                    grfx.FillRectangle(lightBrush, (centerX - 2), (top + 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX - 3), (top + 3), 2, 2);
                    grfx.FillRectangle(lightBrush, (centerX + 3), (top + 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX + 2), (top + 3), 2, 2);
                    grfx.FillRectangle(lightBrush, (centerX + 8), (top + 3), 2, 2);
                    grfx.FillRectangle(darkBrush, (centerX + 7), (top + 3), 2, 2);

                    this.grabHandleRect = 
                        new Rectangle((centerX - 8), top, 17, 5);
                    break;
                case GrabHandleLocation.TopLeft:
                    grfx.FillRectangle(lightBrush, (left + 4), (top + 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (top + 3), 2, 2);
                    grfx.FillRectangle(lightBrush, (left + 4), (top + 8), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 3), (top + 7), 2, 2);
                    grfx.FillRectangle(lightBrush, (left + 8), (top + 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (left + 7), (top + 3), 2, 2);

                    this.grabHandleRect = new Rectangle(left, top, 5, 5);
                    break;
                case GrabHandleLocation.TopRight:
                    grfx.FillRectangle(lightBrush, (right - 4), (top + 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (top + 3), 2, 2);
                    grfx.FillRectangle(lightBrush, (right - 4), (top + 8), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 5), (top + 7), 2, 2);
                    grfx.FillRectangle(lightBrush, (right - 8), (top + 4), 2, 2);
                    grfx.FillRectangle(darkBrush, (right - 9), (top + 3), 2, 2);

                    this.grabHandleRect = new Rectangle((right - 5), top, 5, 5);
                    break;
            }
            
            darkBrush.Dispose();
        }

        /// <summary>
        /// Draws the image created from an image file in the current bounding rectangle.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/>.</param>
        /// <seealso cref="GrabHandleDarkColor"/>
        /// <seealso cref="GrabHandleLightColor"/>
        private void DrawGrabHandleImage(ref UIElementDrawParams drawParams)
        {
            // The thumbnail is shared with the drop-down manager. RotateFlip changes that same
            // image in place, so each paint flips it again.
            this.ResizeHandleImageUIElement.Image = this.currentGrabHandleThumbImage;

            switch (this.grabHandleLocation)
            {
                case GrabHandleLocation.Bottom:
                    break;
                case GrabHandleLocation.BottomRight:
                    break;
                case GrabHandleLocation.BottomLeft:
                    this.ResizeHandleImageUIElement.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                    break;
                case GrabHandleLocation.Left:
                    break;
                case GrabHandleLocation.Right:
                    break;
                case GrabHandleLocation.Top:
                    this.resizeHandleImageUIElement.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;
                case GrabHandleLocation.TopLeft:
                    this.ResizeHandleImageUIElement.Image.RotateFlip(RotateFlipType.Rotate270FlipX);
                    break;
                case GrabHandleLocation.TopRight:
                    this.ResizeHandleImageUIElement.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                    break;
            }
        }

        /// <summary>
        /// Returns the <see cref="MicrosoftColorTable"/> associated with the enum DisplayStyle
        /// </summary>
        internal Infragistics.Win.MicrosoftColorTable GetColorTableFromDisplayStyle()
        {
            Infragistics.Win.MicrosoftColorTable pct = null;

            // Styles that have no table of their own fall back to the WindowsVista colors, so the
            // result is never null.
            switch (dropDownResizeHandleDisplayStyle)
            {
                case EmbeddableElementDisplayStyle.Default:
                case EmbeddableElementDisplayStyle.Standard:
                case EmbeddableElementDisplayStyle.Office2000:
                case EmbeddableElementDisplayStyle.OfficeXP:
                case EmbeddableElementDisplayStyle.WindowsVista:

                    pct = WindowsVistaColorTable.Colors;
                    break;

                case EmbeddableElementDisplayStyle.Office2003:

                    pct = Office2003ColorTable.Colors;
                    break;

                case EmbeddableElementDisplayStyle.Office2007:
                    pct = Office2007ColorTable.Colors;
                    break;

                case EmbeddableElementDisplayStyle.Office2010:
                    pct = Office2010ColorTable.Colors;
                    break;
                case EmbeddableElementDisplayStyle.ScenicRibbon:

                    pct = ScenicRibbonColorTable.Colors;
                    break;
                case EmbeddableElementDisplayStyle.VisualStudio2005:

                    pct = VisualStudio2005ColorTable.Colors;
                    break;

                case EmbeddableElementDisplayStyle.Office2013:

                    pct = Office2013ColorTable.Colors;
                    break;

                default:
                    pct = WindowsVistaColorTable.Colors;
                    break;
            }

            return pct;
        }

        #endregion Drawing

        #region Init

        #region GetDropDownForm
        
        /// <summary>
        /// Locates the dropDownForm.
        /// </summary>
        protected void GetDropDownForm()
        {
            // Before the element is attached to a control, the form is left unset.
            // CanStartAdjustment looks for it again later.
            if (this.Control == null)
                return;

            this.dropDownForm = Utilities.GetParent(this.Control) as DropDownManager.DropDownFormBase;
        }

        #endregion // GetDropDownForm

        #endregion // Init

        #region Positioning

        #region GetMaxVerticalDeltaFromPoint

        /// <summary>
        /// Gets the maximum vertical delta from the point provided to the edge of the closest screen.
        /// </summary>
        /// <param name="point">The point to determine which screen is closest to.</param>
        /// <returns>The maximum vertical delta within the closest screen.</returns>
        protected int GetMaxVerticalDeltaFromPoint(Point point)
        {
            Point clientPoint = this.Control.PointToScreen(point);
            int x = clientPoint.X;

            // If no screen spans the point, closestScreen stays empty and the result is measured
            // from coordinate 0.
            Rectangle closestScreen = Rectangle.Empty;

            foreach (Screen screen in Screen.AllScreens)
            {
                Rectangle screenRect = screen.Bounds;

                if (screenRect.Left <= x && screenRect.Right >= x)
                {
                    // A comparison with Rectangle.Empty marks that no screen has been chosen yet.
                    // The first screen that spans this x coordinate is taken.
                    if (closestScreen == Rectangle.Empty)
                    {
                        closestScreen = screenRect;
                    }
                    else if( (this.IsAdjustmentFromBottomBorder && (screenRect.Top > closestScreen.Top)) ||
                             (!this.IsAdjustmentFromBottomBorder && (screenRect.Top < closestScreen.Top)))
                    {
                        closestScreen = screenRect;
                    }
                }
            }

            // The result is positive for a downward drag and negative for an upward one, to match
            // the signs used by the adjustment range.
            return this.IsAdjustmentFromBottomBorder
                ? closestScreen.Bottom - clientPoint.Y
                : (closestScreen.Top < 0)
                    ? closestScreen.Top - clientPoint.Y
                    : -(closestScreen.Top + clientPoint.Y);
        }

        #endregion // GetMaxVerticalDeltaFromPoint

        #region GetMaxHorizontalDeltaFromPoint

        /// <summary>
        /// Gets the maximum horizontal delta from the point provided to the edge of the closest screen.
        /// </summary>
        protected int GetMaxHorizontalDeltaFromPoint(Point point)
        {
            Point clientPoint = this.Control.PointToScreen(point);
            int y = clientPoint.Y;

            Rectangle closestScreen = Rectangle.Empty;

            foreach (Screen screen in Screen.AllScreens)
            {
                Rectangle screenRect = screen.Bounds;

                if (screenRect.Top <= y && screenRect.Bottom >= y)
                {
                    if (closestScreen == Rectangle.Empty)
                    {
                        closestScreen = screenRect;
                    }
                    else if( (this.IsAdjustmentFromRightBorder && (screenRect.Left > closestScreen.Left)) ||
                             (!this.IsAdjustmentFromRightBorder && (screenRect.Left < closestScreen.Left)))
                    {
                        closestScreen = screenRect;
                    }
                }
            }

            return this.IsAdjustmentFromRightBorder 
                ? closestScreen.Right - clientPoint.X
                : (closestScreen.Left < 0) 
                    ? closestScreen.Left - clientPoint.X
                    : -(closestScreen.Left + clientPoint.X);
        }

        #endregion // GetMaxHorizontalDeltaFromPoint

        #region Invert Frame
        /// <summary>
        /// Inverts the frame that is used to display the approximate position of the control while it is being resized.
        /// </summary>
        /// <param name="rect">The rect that represents the area to render in.</param>
        protected void InvertFrame(Rectangle rect)
        {   
            // dropDownForm must already be set, because the frame is drawn in screen coordinates
            // that are mapped from the form's client rectangle.
            ControlPaint.DrawReversibleFrame(this.dropDownForm.RectangleToScreen(rect), Color.Black, FrameStyle.Dashed);

            // Drawing the same rectangle twice with XOR toggles its visibility, so only a repeat
            // draw flips the flag. A new rectangle is always visible right after it is drawn.
            if (this.lastDrawnRect == rect)
            {
                this.isLastDrawnRectVisible = !this.isLastDrawnRectVisible;
            }
            else
            {
                this.lastDrawnRect = rect;
                this.isLastDrawnRectVisible = true;
            }
        }
        #endregion // Invert Frame

        #region AdjustRectForResizeDirection

        /// <summary>
        /// Adjusts the specified rectangle based on the resize direction.
        /// </summary>
        /// <param name="rect">The rectangle to adjust.</param>
        /// <param name="deltaX">The change in the x-coordinate of the rectangle.</param>
        /// <param name="deltaY">The change in the y-coordinate of the rectangle.</param>
        protected void AdjustRectForResizeDirection(ref Rectangle rect, int deltaX, int deltaY)
        {
            if (deltaX != 0)
            {
                // The step is taken from the previous total, so rect builds up changes one step at
                // a time and is never reset from the start of the drag.
                int xDelta = deltaX - this.lastDeltaX;

                if (this.IsAdjustmentFromRightBorder)
                {
                    rect.Width += xDelta;
                }
                else
                {
                    rect.Offset(xDelta, 0);
                    rect.Width -= xDelta;
                }
            }

            if (deltaY != 0)
            {
                int yDelta = deltaY - this.lastDeltaY;

                if (this.IsAdjustmentFromBottomBorder)
                {
                    rect.Height += yDelta;
                }
                else
                {
                    rect.Offset(0, yDelta);
                    rect.Height -= yDelta;
                }
            }            
        }

        #endregion // AdjustRectForResizeDirection

        #region ResolveGrabHandleColor

        /// <summary>
        /// Resolves the dark color used when drawing the resize grab handle.
        /// </summary>
        /// <returns>A color based on the DisplayStyle property.</returns>
        /// <seealso cref="EmbeddableElementDisplayStyle"/>
        protected Color ResolveGrabHandleDarkColor()
        {
            Color color;

            // Classic styles use the system ControlDark color for both the dark and the light
            // dots. Styles that are not listed give Color.Empty.
            switch (this.dropDownResizeHandleDisplayStyle)
            {
                case EmbeddableElementDisplayStyle.Default:
                case EmbeddableElementDisplayStyle.Standard:
                case EmbeddableElementDisplayStyle.Office2000:
                case EmbeddableElementDisplayStyle.OfficeXP:
                    color = SystemColors.ControlDark;
                    break;
                case EmbeddableElementDisplayStyle.Office2003:
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:
                    color = this.GetColorTableFromDisplayStyle().DropdownResizeGrabHandleDarkSquare; 
                    break;
                default:
                    color = Color.Empty;
                    break;
            }

            return color;
        }

        /// <summary>
        /// Resolves the light color used when drawing the resize grab handle.
        /// </summary>
        /// <returns>A color based on the DisplayStyle property.</returns>
        /// <seealso cref="EmbeddableElementDisplayStyle"/>
        protected Color ResolveGrabHandleLightColor()
        {
            Color color;

            switch (this.dropDownResizeHandleDisplayStyle)
            {
                case EmbeddableElementDisplayStyle.Default:
                case EmbeddableElementDisplayStyle.Standard:
                case EmbeddableElementDisplayStyle.Office2000:
                case EmbeddableElementDisplayStyle.OfficeXP:
                    color = SystemColors.ControlDark;
                    break;
                case EmbeddableElementDisplayStyle.Office2003:
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:
                    color = this.GetColorTableFromDisplayStyle().DropdownResizeGrabHandleLightSquare;
                    break;
                default:
                    color = Color.Empty;
                    break;
            }

            return color;
        }

        #endregion // ResolveGrabHandleColor

        #endregion // Positioning

        #region AdjustableUIElement Overrides

		#region AdjustForControlPosition

		/// <summary>
        /// Determines if the channging of the control's position should be adjusted.
        /// </summary>
        protected override bool AdjustForControlPosition
        {
            get
            {
                return true;
            }
        }

        #endregion AdjustForControlPosition

        #region ApplyAdjustment

        /// <summary>
        /// Applies the adjustment.
        /// </summary>
        /// <param name="delta">The changed values.</param>
        public override void ApplyAdjustment(Point delta)
        {			
            // With immediate resizing, adjustments arrive through OnNewDeltaX and OnNewDeltaY with
            // forceAdjustment set. The adjustment the base class sends at the end of the drag is
            // then skipped, because the form has already been resized.
            if (null == this.dropDownForm ||
                (this.shouldResizeImmediately && !this.forceAdjustment))
                return;

            Rectangle rect = this.dropDownForm.Bounds;
            Size minSize = this.MinimumSizeResolved;
            Size maxSize = this.MaximumSizeResolved; 

            if (delta.X != 0)
            {
                if (this.IsAdjustmentFromRightBorder)
                {
                    rect.Width += delta.X;
                    rect.Width = Math.Max(rect.Width, minSize.Width);
                    rect.Width = Math.Min(rect.Width, maxSize.Width);
                }
                else
                {
                    // When dragging from the left or top, the opposite edge must stay fixed. The
                    // origin therefore moves by the delta and the size shrinks by the same amount.
                    // For example, X=100, Width=200 and a delta of +30 give X=130, Width=170.
                    rect.X += delta.X;
                    rect.Width -= delta.X;

                    // When clamping to the minimum, the origin is moved back by the shortfall so
                    // the right edge stays where it was. For example, with Width=5 and a minimum
                    // of 11, temp is 6, X drops by 6 and Width becomes 11.
                    if (rect.Width < minSize.Width)
                    {
                        int temp = minSize.Width - rect.Width;

                        rect.X -= temp;
                        rect.Width += temp;
                    }
                    else if (rect.Width > maxSize.Width)
                    {
                        int temp = rect.Width - maxSize.Width;

                        rect.X += temp;
                        rect.Width -= temp;
                    }
                }
            }

            if (delta.Y != 0)
            {
                if (this.IsAdjustmentFromBottomBorder)
                {
                    rect.Height += delta.Y;
                    rect.Height = Math.Max(rect.Height, minSize.Height);
                    rect.Height = Math.Min(rect.Height, maxSize.Height);
                }
                else
                {
                    rect.Y += delta.Y;
                    rect.Height -= delta.Y;

                    if (rect.Height < minSize.Height)
                    {
                        int temp = minSize.Height - rect.Height;

                        rect.Y -= temp;
                        rect.Height += temp;
                    }
                    else if (rect.Height > maxSize.Height)
                    {
                        int temp = rect.Height - maxSize.Height;

                        rect.Y += temp;
                        rect.Height -= temp;
                    }
                }
            }

            // Child pop-ups are closed before the bounds change, because they are positioned
            // relative to this form and would be left in the wrong place once it moves.
            DropDownManager ddm = DropDownManager.GetManagerFromDropDownForm(dropDownForm);
             
            if (ddm != null)
                ddm.CloseChildManagers();
                
            this.dropDownForm.Bounds = rect;			

            // The new size is stored as the owner's preferred size so the next drop-down opens at
            // the size the user chose.
            IDropDownResizeHandleOwner owner = this.dropDownForm.GetDropDownResizeHandleOwner();

            if (owner != null)
                owner.PreferredDropDownSize = new Size(rect.Width, rect.Height);

            // In immediate mode the form is repainted synchronously so it keeps up with the mouse.
            // In outline mode only the elements are invalidated, so they repaint later.
            if (this.forceUpdateOnAdjustment && this.shouldResizeImmediately)
            {
                this.Parent.DirtyChildElements();
                this.Control.Update();

                Control parentControl = Utilities.GetParent(this.Control);

                if (parentControl != null)
                    parentControl.Update();
            }
            else if (!this.forceAdjustment && !this.shouldResizeImmediately)
                this.Parent.DirtyChildElements();
        }

        #endregion ApplyAdjustment
        
        #region CanStartAdjustment

        /// <summary>
        /// Determines whether the adjustable element can begin processing the mouse moves.
        /// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> which describes the mouse click.</param>
        /// <returns>True if the move processing can begin, otherwise false.</returns>
        protected override bool CanStartAdjustment(MouseEventArgs e)
        {
            // The form is looked up again here because the element may have been created before it
            // was parented. Without a form there is nothing to resize, so the drag is refused.
            if (null == this.dropDownForm)
            {
                this.GetDropDownForm();

                if (null == this.dropDownForm)
                    return false;
            }

            return true;
        }
 
        #endregion CanStartAdjustment

		#region DrawAdjustmentBarWhileSizing
		
		/// <summary>
		/// Specifies whether the bar should be drawn while adjusting
		/// the destination control's position.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
                return false;
			}
		}

		#endregion DrawAdjustmentBarWhileSizing

        #region DrawForeground

        /// <summary>
        /// Draws the foreground
        /// </summary>
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            // A custom image from the appearance replaces the drawn dots.
            if (drawParams.AppearanceData.Image != null)
            {
                this.DrawGrabHandleImage(ref drawParams);
            }
            else
            {
                this.DrawGrabHandle(ref drawParams);
            }
        }

        #endregion DrawForeground

        #region OnElementAdjustmentStart

        /// <summary>
        /// Called when element adjustment is started.
        /// This method is called on InitialMouseDown of left mouse button on resizable boundary.
        /// </summary>
        protected override void OnElementAdjustmentStart(bool isUpDownAdjustment,
            bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment,
            bool initialLeftRightAdjustmentPointInRightBorder)
        {
            DropDownResizeControl resizeControl = this.Control as DropDownResizeControl;

            if (null != resizeControl)
            {
                // The event fires before the base class starts tracking, so listeners see the size
                // from before the drag.
                resizeControl.FireBeforeDropDownResizeStart();
            }

            base.OnElementAdjustmentStart(isUpDownAdjustment,
                initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment,
                initialLeftRightAdjustmentPointInRightBorder);

            // Full-window dragging follows the system setting: when it is on, every mouse move
            // resizes the form at once; when it is off, only a dashed reversible frame tracks the
            // drag and the form is resized once the drag ends.
            this.shouldResizeImmediately = SystemInformation.DragFullWindows;

            // The preview frame starts from the form's client rectangle and is grown or shrunk by
            // AdjustRectForResizeDirection on each mouse move, so it must be reset here at the
            // start of every drag.
            this.adjustBordersRectangle = this.dropDownForm.ClientRectangle;
        }

        #endregion OnElementAdjustmentStart

        #region OnElementAdjusted

        /// <summary>
        /// Called when element adjustment is finished.
        /// </summary>
        /// <param name="delta">The changed values.</param>
        public override void OnElementAdjusted(Point delta)
        {
            // In immediate mode, child elements are invalidated once more at the end so the layout
            // reflects the final size.
            if (this.shouldResizeImmediately)
            {
                this.Parent.DirtyChildElements();
            }

			base.OnElementAdjusted (delta);
        }

		#endregion OnElementAdjusted

        #region OnMouseDown

        /// <summary>
        /// Processes a MouseDown event. Returns true if the event
        /// should be viewed as having been handled by this element.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // The running totals are reset on every mouse down. Otherwise the first step of a new
            // drag would be measured against the totals left over from the previous drag.
            this.lastDeltaX = 0;
            this.lastDeltaY = 0;

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion OnMouseDown
        
        #region OnMouseUp

        /// <summary>
        /// Draws the cross hatch for drawing where the element would be resized to.
        /// </summary>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            // An XOR frame that is still visible is erased before the base class finishes the
            // drag, so no dashed outline stays on screen after the resize.
            if (this.isLastDrawnRectVisible && e.Button == MouseButtons.Left)
                this.InvertFrame(this.lastDrawnRect);

            bool value = base.OnMouseUp(e);

            if (value)
            {	
                DropDownResizeControl resizeControl = this.Control as DropDownResizeControl;

                if (null != resizeControl)
                {
                    // The after-resize event fires only when the base class reports that it
                    // handled the mouse up.
                    resizeControl.FireAfterDropDownResize();
                }
            }

            return value;
        }
        #endregion //OnMouseUp

        #region OnNewDeltaX

        /// <summary>
        /// Called when the horizontal delta changes.
        /// </summary>
        protected override void OnNewDeltaX(int newDeltaX)
        {
            // The reversible frame is drawn with XOR, so drawing the same rectangle again erases
            // it. The old frame has to be removed before the next one is drawn, or traces would be
            // left on screen.
            if (this.isLastDrawnRectVisible)
            {
                this.InvertFrame(this.lastDrawnRect);
            }

            if (this.shouldResizeImmediately)
            {
                // The base class reports the total distance moved since the mouse went down, while
                // ApplyAdjustment adds to the form's current bounds, so only the change since the
                // last event is passed on. For example, reports of 3 and then 7 apply +3 and then
                // +4.
                int xDelta = newDeltaX - this.lastDeltaX;
				
                // ApplyAdjustment returns early when resizing is immediate unless this flag is
                // set, so the flag is raised only around this call. It must be cleared afterwards
                // so that the final adjustment at the end of the drag is not applied a second
                // time.
                this.forceAdjustment = true;
                this.ApplyAdjustment(new Point(xDelta, 0));
                this.forceAdjustment = false;
            }
            else
            {
                this.AdjustRectForResizeDirection(ref this.adjustBordersRectangle, newDeltaX, 0);
                this.InvertFrame(this.adjustBordersRectangle);
            }

            // The total is saved only after it has been used, because both the immediate path and
            // AdjustRectForResizeDirection compute their step from the previous total.
            this.lastDeltaX = newDeltaX;
        }
    
        #endregion OnNewDeltaX

        #region OnNewDeltaY

        /// <summary>
        /// Called when the vertical delta changes.
        /// </summary>
        protected override void OnNewDeltaY(int newDeltaY)
        {
            if (this.isLastDrawnRectVisible)
            {
                this.InvertFrame(this.lastDrawnRect);
            }

            if (this.shouldResizeImmediately)
            {
                int yDelta = newDeltaY - this.lastDeltaY;

                this.forceAdjustment = true;
                this.ApplyAdjustment(new Point(0, yDelta));
                this.forceAdjustment = false;
            }
            else
            {
                this.AdjustRectForResizeDirection(ref this.adjustBordersRectangle, 0, newDeltaY);
                this.InvertFrame(this.adjustBordersRectangle);
            }

            this.lastDeltaY = newDeltaY;
        }
        #endregion OnNewDeltaY

        #region GetAdjustmentRange

        /// <summary>
		/// Calculates the range distances that the destination
		/// UIElement position can be changed and adjustment bar rectangles.
        /// </summary>
		/// <param name="point">A <see cref="Point"/> where mouse is currently located.</param>
		/// <param name="range">A <see cref="UIElementAdjustmentRangeParams"/>
		/// to calculate the range.</param>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{            
            range = new UIElementAdjustmentRangeParams();
            Rectangle parentRect = this.Parent.Rect;
            Size maxSize = this.MaximumSizeResolved;
            Rectangle grabRect = this.GrabRect;

            if (grabRect.Contains(point) && this.CanResizeVertically)
            {
                range.upDownAdjustmentBar.Height = 0;
                range.upDownAdjustmentBar.Width = parentRect.Width;

                if (this.IsAdjustmentFromBottomBorder)
                {
                    // MaximumSizeResolved turns an empty maximum into Int16.MaxValue, so this zero
                    // check is only true when a zero height has been set together with a nonzero
                    // width. In that case the screen edge is the limit instead.
                    if (maxSize.Height == 0)
                        range.maxDeltaDown = this.GetMaxVerticalDeltaFromPoint(point);
                    else
                        range.maxDeltaDown = maxSize.Height - this.dropDownForm.Height;

                    // The upward limit is negative. It lets the form shrink only down to the
                    // resolved minimum height: a height of 100 with a minimum of 11 allows −89.
                    range.maxDeltaUp = -(this.dropDownForm.Height - this.MinimumSizeResolved.Height);
                    range.upDownAdjustmentBar.Offset(parentRect.Left, parentRect.Bottom);
                }
                else
                {
                    if (maxSize.Height == 0)
                        range.maxDeltaUp = this.GetMaxVerticalDeltaFromPoint(point);
                    else
                        range.maxDeltaUp = -(maxSize.Height - this.dropDownForm.Height);

                    range.maxDeltaDown = this.dropDownForm.Height - this.MinimumSizeResolved.Height;
                    range.upDownAdjustmentBar.Offset(parentRect.Left, parentRect.Top);
                }
            }
		
            if (grabRect.Contains(point) && this.CanResizeHorizontally)
            {
                range.leftRightAdjustmentBar.Height = parentRect.Height;
                range.leftRightAdjustmentBar.Width = 0;

                if (this.IsAdjustmentFromRightBorder)
                {
                    if (this.MaximumSizeResolved.Width == 0)
                        range.maxDeltaRight = this.GetMaxHorizontalDeltaFromPoint(point);
                    else
                        range.maxDeltaRight = this.MaximumSizeResolved.Width - this.dropDownForm.Width;

                    range.maxDeltaLeft = -(this.dropDownForm.Width - this.MinimumSizeResolved.Width);
                    // The vertical bar is offset one pixel down from the top of the parent.
                    range.leftRightAdjustmentBar.Offset(parentRect.Right, parentRect.Top + 1);
                }
                else
                {
                    if (this.MaximumSizeResolved.Width == 0)
                        range.maxDeltaLeft = this.GetMaxHorizontalDeltaFromPoint(point);
                    else
                        range.maxDeltaLeft = -(this.MaximumSizeResolved.Width - this.dropDownForm.Width);

                    range.maxDeltaRight = this.dropDownForm.Width - this.MinimumSizeResolved.Width;
                    range.leftRightAdjustmentBar.Offset(parentRect.Left, parentRect.Top + 1);
                }
            }
		}

		#endregion GetAdjustmentRange

        #region GetAdjustableCursor

        /// <summary>
        /// Returns the appropriate cursor in the current position.
        /// </summary>
        /// <param name="point">A <see cref="Point"/> where mouse is currently located.</param>
        /// <returns>The appropriate cursor.</returns>
		public override Cursor GetAdjustableCursor(Point point)
		{
            // In right-to-left layout the diagonal cursors swap, so the arrow matches the mirrored
            // corner.
            bool isRightToLeft = this.ParentIsRightToLeft;

			switch (this.grabHandleLocation)
			{
                case GrabHandleLocation.Bottom:
                case GrabHandleLocation.Top:
                    return Cursors.SizeNS;
                
                case GrabHandleLocation.Left:
                case GrabHandleLocation.Right:
                    return Cursors.SizeWE;  
                
                case GrabHandleLocation.BottomRight:
                case GrabHandleLocation.TopLeft:
                    return isRightToLeft ? Cursors.SizeNESW : Cursors.SizeNWSE;
                
                case GrabHandleLocation.BottomLeft:
                case GrabHandleLocation.TopRight:
                    return isRightToLeft ? Cursors.SizeNWSE : Cursors.SizeNESW;
			}

			return null;
		}

		#endregion GetAdjustableCursor

        #region PointInAdjustableArea

        /// <summary>
        /// Returns true if the mouse is located on the adjustable area of the element.
        /// </summary>
        /// <param name="point">A <see cref="Point"/> to check.</param>
        /// <returns>True if the mouse is located on the adjustable area of the element.</returns>
        public override bool PointInAdjustableArea(Point point)
        {
            // grabHandleRect is set only when painting or laying out. Before the first paint there
            // is nothing to grab, so the point is rejected.
            if (this.grabHandleRect == Rectangle.Empty)
                return false;
            
            bool result = this.GrabRect.Contains(point);
            
            if (result)
            {
                // These base-class flags tell the adjustment logic which border the drag is
                // measured from. They must be set before the drag starts, which is why they are
                // set during hit testing.
                if (this.SupportsLeftRightAdjustmentsFromLeftBorder)
                {
                    this.initialLeftRightAdjustmentPointInRightBorder = false;
                }
                else
                {
                    this.initialLeftRightAdjustmentPointInRightBorder = true;
                }

                if (this.SupportsUpDownAdjustmentsFromBottomBorder)
                {
                    this.initialUpDownAdjustmentPointInBottomBorder = true;
                }
                else
                {
                    this.initialUpDownAdjustmentPointInBottomBorder = false;
                }
            }

            return result;
        }

        #endregion PointInAdjustableArea

        #region SupportsLeftRightAdjustmentsFromLeftBorder

        /// <summary>
        /// Specifies whether left-right adjustments can occur from the left border of the split pane
        /// element.
        /// </summary>
        protected override bool SupportsLeftRightAdjustmentsFromLeftBorder
        {
            get
            {
                if (this.grabHandleLocation == GrabHandleLocation.Left ||
                    this.grabHandleLocation == GrabHandleLocation.TopLeft ||
                    this.grabHandleLocation == GrabHandleLocation.BottomLeft)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion SupportsLeftRightAdjustmentsFromLeftBorder

        #region SupportsLeftRightAdjustmentsFromRightBorder

        /// <summary>
        /// Specifies whether left-right adjustments can occur from the right border of the split pane
        /// element.
        /// </summary>
        protected override bool SupportsLeftRightAdjustmentsFromRightBorder
        {
            get
            {
                if (this.grabHandleLocation == GrabHandleLocation.Right ||
                    this.grabHandleLocation == GrabHandleLocation.TopRight ||
                    this.grabHandleLocation == GrabHandleLocation.BottomRight)
                {
                    return true;
                }

                return false;
            }
        }


        #endregion SupportsLeftRightAdjustmentsFromRightBorder

        #region SupportsUpDownAdjustmentsFromBottomBorder

        /// <summary>
        /// Specifies whether up-down adjustments can occur from the bottom border of the split pane
        /// element.
        /// </summary>
        protected override bool SupportsUpDownAdjustmentsFromBottomBorder
        {
            get
            {
                if (this.grabHandleLocation == GrabHandleLocation.Bottom ||
                    this.grabHandleLocation == GrabHandleLocation.BottomLeft ||
                    this.grabHandleLocation == GrabHandleLocation.BottomRight)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion SupportsUpDownAdjustmentsFromBottomBorder

        #region SupportsUpDownAdjustmentsFromTopBorder

        /// <summary>
        /// Specifies whether up-down adjustments can occur from the top border of the split pane
        /// element.
        /// </summary>
        protected override bool SupportsUpDownAdjustmentsFromTopBorder
        {
            get
            {
                if (this.grabHandleLocation == GrabHandleLocation.Top ||
                    this.grabHandleLocation == GrabHandleLocation.TopRight ||
                    this.grabHandleLocation == GrabHandleLocation.TopLeft)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion SupportsUpDownAdjustmentsFromTopBorder

        #region PositionChildElements

        /// <summary>
        /// Positions the image element that paints the grab handle image.
        /// </summary>
        protected override void PositionChildElements()
        {
            base.PositionChildElements();

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.Image;

            this.InitAppearance(ref appearance, ref requestedProps);

            if (null != appearance.Image)
            {
                // Every case uses top as the Y coordinate, so the image sits at the top of this
                // element whichever edge the handle is on. Left and Right have no case here and
                // get no image rect.
                Rectangle drawingRect = this.rectValue;
                int left = drawingRect.X;
                int top = drawingRect.Y;
                int centerX = left + (drawingRect.Width / 2);
                int centerY = top + (drawingRect.Height / 2);
                int right = left + drawingRect.Width;
                int bottom = top + drawingRect.Height;
                // 11 matches the thumbnail size made in ManageGrabHandleImage and the corner
                // minimum in PreferredMinimumSize.
                int imageSize = 11;

                switch (this.grabHandleLocation)
                {
                    case GrabHandleLocation.Bottom:
                        this.ResizeHandleImageUIElement.Rect = new Rectangle((centerX - (imageSize / 2)), top, imageSize, imageSize);
                        this.grabHandleRect = new Rectangle((centerX - (imageSize / 2)), top, imageSize, imageSize);
                        break;
                    case GrabHandleLocation.BottomRight:
                        this.ResizeHandleImageUIElement.Rect = new Rectangle((right - imageSize), top, imageSize, imageSize);
                        this.grabHandleRect = new Rectangle((right - imageSize), top, imageSize, imageSize);
                        break;
                    case GrabHandleLocation.BottomLeft:
                        this.ResizeHandleImageUIElement.Rect = new Rectangle(left, top, imageSize, imageSize);
                        this.grabHandleRect = new Rectangle(left, top, imageSize, imageSize);
                        break;
                    case GrabHandleLocation.Top:
                        this.ResizeHandleImageUIElement.Rect = new Rectangle((centerX - (imageSize / 2)), top, imageSize, imageSize);
                        this.grabHandleRect = new Rectangle((centerX - (imageSize / 2)), top, imageSize, imageSize);
                        break;
                    case GrabHandleLocation.TopLeft:
                        this.ResizeHandleImageUIElement.Rect = new Rectangle(left, top, imageSize, imageSize);
                        this.grabHandleRect = new Rectangle(left, top, imageSize, imageSize);
                        break;
                    case GrabHandleLocation.TopRight:
                        this.ResizeHandleImageUIElement.Rect = new Rectangle((right - imageSize), top, imageSize, imageSize);
                        this.grabHandleRect = new Rectangle((right - imageSize), top, imageSize, imageSize);
                        break;
                }

                // The image element is created lazily, the same instance each time, and is added
                // to the child list on each layout pass.
                this.ChildElements.Add(this.ResizeHandleImageUIElement);
            }
        }

        #endregion //PositionChildElements

        #region UIRole
        /// <summary>
        /// Gets the UI role of the embeddable UI element
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // The role is created on first use and then reused from the cache.
                if (this.roleCache.IsEmpty)
                    this.roleCache = new Infragistics.Win.AppStyling.UIRoleCache(this, "DropDownResizeHandle");

                return this.roleCache.Role;
            }
        }
        #endregion //UIRole

        #region BorderStyle
        /// <summary>
        /// Gets the border style.
        /// </summary>
        public override Infragistics.Win.UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }
        #endregion //BorderStyle

        #region InitAppearance

        /// <summary>
        /// Called when the appearance for the element needs to be
        /// initialized.
        /// </summary>
        /// <param name="appearance">AppearanceData which represents
        /// the appearance to be initialized.</param>
        /// <param name="requestedProps">The properties which are
        /// being requested</param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // The flag is read before the owner and the base class run, because they clear the
            // flags of the properties they resolve.
            bool image =
                (AppearancePropFlags.Image & requestedProps) 
                == AppearancePropFlags.Image;  

            // Call provider's method first.
            if (null == this.dropDownForm)
                this.GetDropDownForm();

            IDropDownResizeHandleOwner target = null != this.dropDownForm ? this.dropDownForm.GetDropDownResizeHandleOwner() : null; 

            if (target != null)
            {
                // cache the display style for use when drawing or sizing
                dropDownResizeHandleDisplayStyle = target.DisplayStyle;

                target.ResolveDropDownResizeHandleAppearance(ref appearance,
                    ref requestedProps);
            }
            // Owner values come first. The base class and the defaults below only fill properties
            // whose request flags are still set.
            base.InitAppearance(ref appearance, ref requestedProps);

            if (image)
            {
                this.ManageGrabHandleImage(appearance);
            }

            this.ResolveAppearanceDefaults(ref appearance, ref requestedProps);
        }
        
        private void ResolveAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			//color table
            MicrosoftColorTable pct = this.GetColorTableFromDisplayStyle();

			switch (this.dropDownResizeHandleDisplayStyle)
			{
				case EmbeddableElementDisplayStyle.Default:

					//BackColor
					if (0 != ((long)AppearancePropFlags.BackColor & (long)requestedProps))
					{						
						appearance.BackColor = SystemColors.ControlLight;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					//BackColor2
					if (0 != ((long)AppearancePropFlags.BackColor2 & (long)requestedProps))
					{						
						appearance.BackColor2 = SystemColors.ControlLightLight;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					//BackGradientStyle
					if (0 != ((long)AppearancePropFlags.BackGradientStyle & (long)requestedProps))
					{						
                        appearance.BackGradientStyle = GradientStyle.GlassTop20;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}
					break;
                                    
				case EmbeddableElementDisplayStyle.Standard:
				case EmbeddableElementDisplayStyle.Office2000:
					
					//BackColor
					if (0 != ((long)AppearancePropFlags.BackColor & (long)requestedProps))
					{						
						appearance.BackColor = SystemColors.ControlLight;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					//BorderColor
					if (0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps))
					{						
						appearance.BorderColor = SystemColors.ControlDark;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}
					break;
                                    
				case EmbeddableElementDisplayStyle.OfficeXP:
					
					//BackColor
					if (0 != ((long)AppearancePropFlags.BackColor & (long)requestedProps))
					{						
						appearance.BackColor = SystemColors.ControlLight;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					//BorderColor
					if (0 != ((long)AppearancePropFlags.BorderColor & (long)requestedProps))
					{						
						appearance.BorderColor = SystemColors.GrayText;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}
					break;

                case EmbeddableElementDisplayStyle.Office2003:
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
				case EmbeddableElementDisplayStyle.WindowsVista:
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                case EmbeddableElementDisplayStyle.Office2010:
				case EmbeddableElementDisplayStyle.Office2013:
					
					//BackColor
					if ( 0 != ( (long)AppearancePropFlags.BackColor & (long)requestedProps ) )
					{						
                        appearance.BackColor = pct.DropDownResizeAreaHandleBackGradientLight;
						
						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					//BackColor2
					if ( 0 != ( (long)AppearancePropFlags.BackColor2 & (long)requestedProps ) )
					{						
                        appearance.BackColor2 = pct.DropDownResizeAreaHandleBackGradientDark;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}

					//BackGradientStyle
					if ( 0 != ( (long)AppearancePropFlags.BackGradientStyle & (long)requestedProps ) )
					{						
                        appearance.BackGradientStyle = GradientStyle.GlassTop20;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
					}

					//BorderColor
					if ( 0 != ( (long)AppearancePropFlags.BorderColor & (long)requestedProps ) )
					{						
                        appearance.BorderColor = pct.DropDownResizeAreaHandleBorderColor;

						//Turn off the flag for the property we just set.
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}
					break;
			}
		}
        
        private void ManageGrabHandleImage(AppearanceData appearance)
        {
            DropDownManager.DropDownFormBase dropDownForm = this.dropDownForm;
            DropDownManager dropDownManager = DropDownManager.GetManagerFromDropDownForm(dropDownForm);
			
			if (appearance.Image == null)
            {
                // The cache is cleared only when both images are set. The manager's reference is
                // cleared too, so it never keeps a disposed image.
                if (this.currentGrabHandleImage != null && this.currentGrabHandleThumbImage != null)
                {
                    this.currentGrabHandleThumbImage.Dispose();
                    this.currentGrabHandleThumbImage = null;

                    dropDownManager.DropDownHandleThumbImage = null;
                    this.currentGrabHandleImage = null;
                }

                return;
            }

            // The thumbnail is rebuilt only when a different image is supplied, which avoids
            // creating and disposing a bitmap on every appearance pass.
            if (this.currentGrabHandleImage != null && this.currentGrabHandleImage.Equals(appearance.Image))
                return;

            // The old thumbnail is disposed before it is replaced, because this element owns it
            // and the manager only holds a reference to it.
            if (this.currentGrabHandleThumbImage != null)
                this.currentGrabHandleThumbImage.Dispose();

            int size = 11;            
            this.currentGrabHandleImage = (Image)appearance.Image;
            // The image is cached as an 11×11 thumbnail to fit the grab area, and the manager
            // receives the same instance.
            this.currentGrabHandleThumbImage =
                this.currentGrabHandleImage.GetThumbnailImage(size, size, null, new System.IntPtr());

            dropDownManager.DropDownHandleThumbImage = this.currentGrabHandleThumbImage;
        }

        #endregion InitAppearance

        #endregion AdjustableUIElement Overrides

        #region Rectangles

        /// <summary>
        /// Gets the actual rectangle that represents the grabbable area for the resize handle.
        /// </summary>
        private Rectangle GrabRect
        {
            get
            {
                // Corner handles use a square the height of the element at its left or right end,
                // so they are easier to hit than the 5×5 painted rect. Edge handles use the
                // painted rect.
                Rectangle rect = this.DrawingRect;

                switch (this.grabHandleLocation)
                {
                    case GrabHandleLocation.BottomLeft:
                    case GrabHandleLocation.TopLeft:
                        rect.Width = rect.Height;
                        break;
                    case GrabHandleLocation.BottomRight:
                    case GrabHandleLocation.TopRight:
                        rect.X = rect.Right - rect.Height;
                        rect.Width = rect.Height;
                        break;
                    default:
                        rect = this.grabHandleRect;
                        break;
                }

                return rect;
            }
        }

        #endregion Rectangles
    
        #endregion Methods

    }
}
