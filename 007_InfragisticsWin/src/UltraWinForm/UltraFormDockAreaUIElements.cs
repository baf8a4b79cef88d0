/*
 * Two UI element classes build the resizable border of a rounded form out of its dock areas.
 * UltraFormDockAreaUIElement lays out a dock area. When the root form manager reports a rounded
 * form, it creates or reuses up to five resize border elements, kept by slot in a fixed array, and
 * trims its working rectangle as each border strip takes space. It then places a caption element
 * (top area only) and the maximized MDI child caption element, and adds the border elements as
 * children. UltraFormDockAreaResizeUIElement carries a Win32 non-client hit-test code for one edge
 * or corner. That code picks its border sides and style, its drawing path for the current form
 * border style, and the value it reports when hit-tested as non-client.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinForm
{
    #region UltraFormDockAreaResizeUIElement
    /// <summary>
    /// Element used by <see cref="UltraFormDockAreaUIElement"/> to handle resizing for borders.
    /// </summary>
    /// <remarks>
    /// <para class="body">Note that clients should not use these new elements to screen-hit test!</para>
    /// </remarks>
    public class UltraFormDockAreaResizeUIElement : UIElement
    {
        #region Member Vars

        /// <summary>
        /// Owning dock area; its FormManager supplies the border width, border style, caption
        /// metrics and docked position. Most members dereference it without a null check.
        /// </summary>
        private UltraFormDockArea dockArea;
        /// <summary>
        /// Win32 hit-test code (HTTOP, HTLEFT, HTBOTTOMRIGHT and so on) naming the edge or corner
        /// this element stands for. It is fixed at construction and drives BorderSides,
        /// BorderStyle, drawing and GetNonClientHitTestCode.
        /// </summary>
        private int hitTestCode;

        #endregion // Member Vars

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="UltraFormDockAreaResizeUIElement"/>.
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="ultraFormDockArea"></param>
        /// <param name="hitTestCode"></param>
        internal UltraFormDockAreaResizeUIElement( UIElement parent, UltraFormDockArea ultraFormDockArea, int hitTestCode ) : base( parent )
        {
            // The parent is the dock area's element; that element keeps this instance in a slot of
            // its resizeAreas array and reuses it across layouts.
            this.dockArea = ultraFormDockArea;
            this.hitTestCode = hitTestCode;
        }

        #endregion // Constructor

        #region Base Class Overrides

        /// <summary>
        /// Returns true if the element contains the point.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="ignoreClipping"></param>
        /// <returns></returns>
        public override bool Contains( System.Drawing.Point point, bool ignoreClipping )
        {
            // The rectangle test comes first; a point outside Rect is rejected for every code, and
            // edges need nothing more.
            bool baseResult = base.Contains( point, ignoreClipping );

            // Only corner elements need the rounded hit test.
            //
            if ( baseResult == false || IsCorner == false )
                return baseResult;

            // Get the rounded corner widths. The Offset call should avoid the 
            // aliasing issue with edges.
            // 
            System.Drawing.Rectangle cornerRect = this.Rect;            
            // For corners, the part of Rect that overlaps a copy shifted inward diagonally by the
            // rounded border width counts as outside, leaving only an L-shaped band along the two
            // outer edges. Example: HTTOPLEFT with Rect (0,0,8,8) and width 4 gives emptyRegion
            // (4,4,8,8), so (5,5) is rejected while (1,6) is accepted.
            int cornerArcWidth = this.dockArea.FormManager.RoundedFormBorderWidth;
            System.Drawing.Rectangle emptyRegion = cornerRect;
            System.Drawing.Rectangle extraArcRegion = new System.Drawing.Rectangle(cornerRect.Location, new System.Drawing.Size(2, 2));

            // Each corner shifts emptyRegion toward the inside of the form, so the sign of each
            // offset follows the corner. The result is true when the point is outside emptyRegion
            // or inside the small 2x2 extraArcRegion.
            switch ( this.hitTestCode )
            {
                case NativeWindowMethods.HTTOPLEFT:
                    emptyRegion.Offset(cornerArcWidth, cornerArcWidth);
                    break;

                case NativeWindowMethods.HTTOPRIGHT:
                    emptyRegion.Offset(-cornerArcWidth, cornerArcWidth);
                    extraArcRegion.Offset(extraArcRegion.Left - extraArcRegion.Width, 0);
                    break;

                case NativeWindowMethods.HTBOTTOMLEFT:
                    emptyRegion.Offset(cornerArcWidth, -cornerArcWidth);
                    extraArcRegion.Offset(0, extraArcRegion.Top - extraArcRegion.Height);
                    break;

                case NativeWindowMethods.HTBOTTOMRIGHT:
                    emptyRegion.Offset(-cornerArcWidth, -cornerArcWidth);
                    extraArcRegion.Offset(extraArcRegion.Left - extraArcRegion.Width, extraArcRegion.Top - extraArcRegion.Height);
                    break;
            }

            // The point is in the corner sizing handle rect. Check if it's inside the empty corner region
            // and not the small part in the center.
            // 
            return emptyRegion.Contains( point ) == false || extraArcRegion.Contains( point );
        }


        /// <summary>
        /// Initializes the appearance for this element
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            // Border elements paint no background of their own. XOR clears the BackColorAlpha bit
            // when it was requested, so later resolution does not overwrite the transparent value.
            appearance.BackColorAlpha = Alpha.Transparent;
            requestedProps = requestedProps ^ AppearancePropFlags.BackColorAlpha;

            // ThemedElementAlpha is toggled out of the requested flags the same way, without
            // assigning a value here.
            requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;

            // Check whether the parent control shows glass.
            bool supportsGlass = this.parentElement != null &&
                                 this.parentElement.Control != null &&
                                 this.parentElement.Control is ISupportGlass &&
                                 ( (ISupportGlass)this.parentElement.Control ).HasTransparentRegion;

            // Give the top edge no border over the glassed area, we want the glass to show through
            if ( this.hitTestCode == NativeWindowMethods.HTTOP && supportsGlass )
            {
                // Over a glass area the top edge gets a transparent border so the glass shows
                // through; the bit is toggled off so the form manager's resolve below keeps it.
                appearance.BorderAlpha = Alpha.Transparent;
                requestedProps = requestedProps ^ AppearancePropFlags.BorderAlpha;
            }

            // Let the form manager set any other properties they want
            ( (UltraWinToolbars.IToolbarsManager)this.dockArea.FormManager ).ResolveFormBorderAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Specifies the sides that the border is visible on.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                // Without a form manager, or for any style except NonThemed, the base sides are
                // used. For NonThemed, each edge gets its own side and each corner gets its two
                // adjoining sides, e.g. HTTOPRIGHT gives Top|Right.
                UltraFormManager formManager = this.dockArea.FormManager;

                if ( formManager == null )
                    return base.BorderSides;

                if ( formManager.CurrentToolbarFormBorderStyle == UltraWinToolbars.ToolbarFormBorderStyle.NonThemed )
                {
                    switch ( this.hitTestCode )
                    {
                        case NativeWindowMethods.HTTOPRIGHT:
                            return System.Windows.Forms.Border3DSide.Top | System.Windows.Forms.Border3DSide.Right;

                        case NativeWindowMethods.HTTOPLEFT:
                            return System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top;

                        case NativeWindowMethods.HTBOTTOMLEFT:
                            return System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Bottom;

                        case NativeWindowMethods.HTBOTTOMRIGHT:
                            return System.Windows.Forms.Border3DSide.Right | System.Windows.Forms.Border3DSide.Bottom;

                        case NativeWindowMethods.HTTOP:
                            return System.Windows.Forms.Border3DSide.Top;

                        case NativeWindowMethods.HTBOTTOM:
                            return System.Windows.Forms.Border3DSide.Bottom;

                        case NativeWindowMethods.HTLEFT:
                            return System.Windows.Forms.Border3DSide.Left;

                        case NativeWindowMethods.HTRIGHT:
                            return System.Windows.Forms.Border3DSide.Right;
                    }
                }

                return base.BorderSides;
            }

            // The value is stored in the base, but the getter ignores it whenever the NonThemed
            // mapping above applies.
            set
            {
                base.BorderSides = value;
            }
        }

        /// <summary>
        /// Specifies the border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // Style is chosen by the form manager's state: NonThemed gives Raised for every
                // code, Office2013 gives Solid for edges only, and anything else, including
                // Office2013 corners, falls back to the base value.
                UltraFormManager formManager = this.dockArea.FormManager;

                if ( formManager == null )
                    return base.BorderStyle;

                // default for non-themed borders is raised
                if ( formManager.CurrentToolbarFormBorderStyle == UltraWinToolbars.ToolbarFormBorderStyle.NonThemed )
                    return UIElementBorderStyle.Raised;

                if ( 
                    formManager.StyleResolved == UltraFormStyle.Office2013
                    && this.IsCorner == false
                )
                {
                    return UIElementBorderStyle.Solid;
                }

                return base.BorderStyle;
            }
            // As with BorderSides, the stored value only shows through when none of the getter's
            // cases apply.
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// Draws this element's borders.
        /// </summary>
        /// <param name="drawParams">A <see cref="UIElementDrawParams"/> instance.</param>
        protected override void DrawBorders( ref UIElementDrawParams drawParams )
        {
            // Only the Office2007 and Office2010 border styles are drawn by hand here; every other
            // style, and a missing form manager, uses the base border drawing.
            UltraFormManager ufm = this.dockArea.FormManager;

            if ( ufm == null )
            {
                base.DrawBorders( ref drawParams );
                return;
            }

            switch ( this.dockArea.FormManager.CurrentToolbarFormBorderStyle )
            {
                default:
                    base.DrawBorders( ref drawParams );
                    break;

                case Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Themed:
                case Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.NonThemed:
                case Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.ScenicRibbon:
                    base.DrawBorders( ref drawParams );
                    break;

                case UltraWinToolbars.ToolbarFormBorderStyle.Office2007:
                case UltraWinToolbars.ToolbarFormBorderStyle.Office2010:
                    Rectangle rect = this.Rect;
                    bool isCorner = this.IsCorner;
                    AppearanceData appData = drawParams.AppearanceData;
                    Graphics g = drawParams.Graphics;

                    if ( isCorner )
                    {
                        using ( Pen pen2 = new Pen( drawParams.GetAlphaBlendColor( appData.BorderColor ) ) )
                        using ( Pen pen1 = new Pen( drawParams.GetAlphaBlendColor( appData.BorderColor2 ) ) )
                        {
                            // Corners are drawn as two quarter arcs with a fixed size of 8. The
                            // outer arc uses BorderColor on an 8x8 box and the inner arc uses
                            // BorderColor2 on a 6x6 box inset by one pixel.
                            int cornerSize = 8;

                            float startAngle = 0;
                            float arcAngle = 0;
                            System.Drawing.Rectangle cornerRect = rect;
                            System.Drawing.Rectangle arcRect = rect;

                            cornerRect.Width = cornerSize;
                            cornerRect.Height = cornerSize;

                            arcRect.Width = cornerSize - 2;
                            arcRect.Height = cornerSize - 2;

                            // Antialiasing is switched on only for the arcs; the previous mode is
                            // restored on every exit, including the default branch.
                            SmoothingMode oldMode = g.SmoothingMode;
                            g.SmoothingMode = SmoothingMode.AntiAlias;

                            // Each corner places the 8x8 box against its own two outer edges and
                            // chooses a quarter by GDI+ angles, measured clockwise from the
                            // positive x axis. Example: HTBOTTOMRIGHT with Rect (100,50,8,8) gives
                            // cornerRect X = 108 - 9 = 99, Y = 58 - 9 = 49, and an arc from 0 to
                            // 90 degrees.
                            switch ( this.hitTestCode )
                            {
                                case NativeWindowMethods.HTBOTTOMLEFT:
                                    startAngle = 90;
                                    arcAngle = 90;
                                    cornerRect.X = rect.Left;
                                    cornerRect.Y = rect.Bottom - ( cornerSize + 1 );
                                    break;
                                case NativeWindowMethods.HTBOTTOMRIGHT:
                                    startAngle = 0;
                                    arcAngle = 90;
                                    cornerRect.X = rect.Right - ( cornerSize + 1 );
                                    cornerRect.Y = rect.Bottom - ( cornerSize + 1 );
                                    break;
                                case NativeWindowMethods.HTTOPLEFT:
                                    startAngle = 180;
                                    arcAngle = 90;
                                    break;
                                case NativeWindowMethods.HTTOPRIGHT:
                                    startAngle = 270;
                                    arcAngle = 90;
                                    cornerRect.X = rect.Right - ( cornerSize + 1 );
                                    cornerRect.Y = rect.Top;
                                    break;
                                // A non-corner code draws nothing here; the smoothing mode is put
                                // back before leaving.
                                default:
                                    g.SmoothingMode = oldMode;
                                    return;
                            }

                            // The inner arc box shares the outer box's corner, shifted one pixel
                            // inward in both directions.
                            arcRect.X = cornerRect.X + 1;
                            arcRect.Y = cornerRect.Y + 1;

                            g.DrawArc( pen1, arcRect, startAngle, arcAngle );
                            g.DrawArc( pen2, cornerRect, startAngle, arcAngle );

                            g.SmoothingMode = oldMode;
                        }
                    }
                    else
                    {
                        // these are real rectangle and not corners so just draw the border normally
                        this.DrawBorderSide( ref drawParams, rect, this.hitTestCode );

                        // Besides its own line, the bottom strip draws left and right side
                        // segments of RoundedFormBorderWidth at its two ends. This lets the side
                        // borders of the left and right areas continue down through the bottom
                        // strip.
                        if ( this.hitTestCode == NativeWindowMethods.HTBOTTOM )
                        {
                            int cornerSize = ufm.RoundedFormBorderWidth;

                            Rectangle leftCorner = rect;
                            leftCorner.Width = cornerSize;
                            DrawBorderSide( ref drawParams, leftCorner, NativeWindowMethods.HTLEFT );

                            Rectangle rightCorner = rect;
                            rightCorner.Width = cornerSize;
                            rightCorner.X = rect.Right - cornerSize;
                            DrawBorderSide( ref drawParams, rightCorner, NativeWindowMethods.HTRIGHT );
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the UltraForm border using an injected theme.
        /// </summary>
        /// <param name="drawParams">An initialized <see cref="UIElementDrawParams"/> instance.</param>
        /// <returns>Returns true if drawing is complete, false if it is to continue on the element's child elements.</returns>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            // Only the Themed border style uses the XP window frame here; other styles and a
            // missing form manager go to the base theme drawing.
            UltraFormManager ufm = this.dockArea.FormManager;

            if ( ufm == null )
            {
                return base.DrawTheme( ref drawParams );
            }

            if ( this.dockArea.FormManager.CurrentToolbarFormBorderStyle != Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Themed )
            {
                return base.DrawTheme( ref drawParams );
            }

            // The frame is drawn in its active or inactive look to match the caption.
            bool drawCaptionAsActive = this.dockArea.FormManager.DrawCaptionAsActive;

            Rectangle rect = this.Rect;
            // Left is only a starting value; any code the switch does not list is drawn as the
            // left frame part.
            ThemedWindow.FramePart audioFramePart = ThemedWindow.FramePart.Left;
            switch ( this.hitTestCode )
            {
                case NativeWindowMethods.HTTOPLEFT:
                case NativeWindowMethods.HTTOPRIGHT:
                case NativeWindowMethods.HTTOP:
                case NativeWindowMethods.HTBOTTOMLEFT:
                case NativeWindowMethods.HTBOTTOMRIGHT:
                    // Top and corner elements draw nothing in this style and report drawing as
                    // complete.
                    return true;

                case NativeWindowMethods.HTBOTTOM:
                    audioFramePart = ThemedWindow.FramePart.Bottom;
                    break;

                case NativeWindowMethods.HTLEFT:
                    audioFramePart = ThemedWindow.FramePart.Left;
                    break;

                case NativeWindowMethods.HTRIGHT:
                    audioFramePart = ThemedWindow.FramePart.Right;
                    break;
            }

            // When the form manager is not fitting the caption region, the area elements are moved down to align with it.
            // This means that we need to take some of the border area that we normally draw and not draw it so the
            // caption region completes the form border.
            // In effect, the caption area replaces the border as the frame element
            if ( this.dockArea.DockedPosition == DockedPosition.Top )
            {
                // In the top dock area the caption area already draws the upper part of the frame,
                // so the band that caption height covers is skipped. Example: Rect height 30 with
                // caption height 26 draws only the last 4 pixels; a Rect no taller than 26 draws
                // nothing.
                int captionHeight = this.dockArea.FormManager.FormStyleSettings.Metrics.CaptionAreaHeight;
                if ( rect.Height > captionHeight )
                {
                    // offset the region
                    rect.Y += captionHeight;
                    rect.Height -= captionHeight;
                }
                else
                {
                    // if this region is completely contained in the caption region area height, then we don't need to draw it
                    return true;
                }
            }

            // Avoid needless calls to XPThemes.Window.DrawWindowFrame, since they make use of the clip region
            // and transformation.
            switch ( audioFramePart )
            {
                // The side frame pieces are drawn against the full form client height and clipped
                // to the visible part, so their image lines up with the frame pieces painted
                // elsewhere on the form.
                case ThemedWindow.FramePart.Left:
                case ThemedWindow.FramePart.Right:
                    {
                        // For the sides, create a rectangle that surrounds the form's upper parts as well since these
                        // regions are small and need to sync with the overlay image we paint in the area area.
                        Rectangle rectIntersect = Rectangle.Intersect( rect, drawParams.InvalidRect );

                        // Nothing to draw if the invalid area doesn't touch this element
                        if ( rectIntersect.IsEmpty )
                            return true;

                        // Y = -Bounds.Y moves the frame's top up to the form's client top in this
                        // control's coordinates. The height is the full client height, and the
                        // output is limited to rectIntersect.
                        Size size = this.dockArea.FormManager.Form.ClientSize;
                        Rectangle redrawRect = new Rectangle( rect.X, -this.Control.Bounds.Y, rect.Width, size.Height );

                        XPThemes.Window.DrawWindowFrame( false, audioFramePart, drawCaptionAsActive, ref drawParams, redrawRect, rectIntersect );
                    }
                    break;

                case ThemedWindow.FramePart.Bottom:
                    // The bottom piece is drawn directly in the element's own rectangle, clipped
                    // to the invalid area.
                    XPThemes.Window.DrawWindowFrame( false, audioFramePart, drawCaptionAsActive, ref drawParams, rect, drawParams.InvalidRect );
                    break;
            }

            // Returning true reports drawing as complete for every path that reaches here.
            return true;
        }

        /// <summary>
        /// Returns the hit test code for the specified <see cref="Point"/>.
        /// </summary>
        /// <param name="point">A <see cref="Point"/> that specifies the current cursor position in screen coordinates.</param>
        /// <returns>An <see cref="Int32"/> value indicating the part of the control that the <see cref="Point"/> represents.</returns>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public override int GetNonClientHitTestCode( Point point )
        {
            // The element claims a point only on a rounded form whose display style renders the
            // custom glass area, and only when Contains accepts the point. Corners use the rounded
            // test above. Any other case reports client area.
            if ( this.dockArea.FormManager.IsFormRounded &&
                  FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea( this.dockArea.FormManager.CurrentFormDisplayStyle) &&
                  this.Contains( point ) )
            {
                return this.hitTestCode;
            }

            return NativeWindowMethods.HTCLIENT;
        }

        /// <summary>
        /// The associated UIRole of the element
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                Debug.Assert( dockArea != null, "dockArea is null" );
                // The role comes from the form manager's UltraFormBorder role, so every border
                // element shares one styling role.
                return Infragistics.Win.UltraWinForm.UltraFormStyleUtils.GetRole( this.dockArea.FormManager, UltraFormStyleUtils.Role.UltraFormBorder );
            }
        }
        #endregion // Base Class Overrides

        #region Private Properties

        /// <summary>
        /// True only for the four diagonal codes; Contains, BorderStyle and DrawBorders branch on
        /// it.
        /// </summary>
        private bool IsCorner
        {
            get
            {
                switch ( this.hitTestCode )
                {
                    case NativeWindowMethods.HTTOPRIGHT:
                    case NativeWindowMethods.HTBOTTOMRIGHT:
                    case NativeWindowMethods.HTBOTTOMLEFT:
                    case NativeWindowMethods.HTTOPLEFT:
                        return true;

                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Used by layout to add only the top element when the form has a glass area.
        /// </summary>
        internal bool IsTop
        {
            get
            {
                return this.hitTestCode == NativeWindowMethods.HTTOP;
            }
        }

        #endregion // Private Properties

        #region Private Methods
        /// <summary>
        /// Gives the next inner band after DrawBorderSide has drawn the lines before it. With
        /// useRemainingSpace false, the result is a 1-pixel line just inside rect; with true, it is
        /// everything from there to originalRect's inner edge. Example: HTRIGHT with originalRect X
        /// 96 width 4 and rect at X 98 gives X 97 width 1, then X 96 width 1.
        /// </summary>
        private System.Drawing.Rectangle AdjustRectInner(System.Drawing.Rectangle originalRect, System.Drawing.Rectangle rect, bool useRemainingSpace, int sideHitTestCode)
        {
            switch (sideHitTestCode)
            {
                case NativeWindowMethods.HTLEFT:
                    int inner_LFT = rect.X + 1;
                    // Inner edge for a left border is to the right. Example: originalRect
                    // (0,0,6,h) and rect X 2 give inner_LFT 3 and width 6 - 3 = 3 when using the
                    // remaining space.
                    int inner_RIG = (useRemainingSpace ? (originalRect.Right - inner_LFT) : 1);
                    int inner_BOT = rect.Height;

                    // On the bottom strip the side bands are one pixel shorter. The incoming
                    // height was already reduced by DrawBorderSide, so each later band ends one
                    // more pixel up.
                    if (this.hitTestCode == NativeWindowMethods.HTBOTTOM)
                        inner_BOT--;

                    return new System.Drawing.Rectangle(inner_LFT, rect.Y, inner_RIG, inner_BOT);

                case NativeWindowMethods.HTRIGHT:
                    int outer_LFT = useRemainingSpace ? originalRect.Left : rect.Left - 1;
                    int outer_RIG = useRemainingSpace ? (rect.Left - outer_LFT) : 1;
                    int outer_BOT = rect.Height;

                    if (this.hitTestCode == NativeWindowMethods.HTBOTTOM)
                        outer_BOT--;

                    return new System.Drawing.Rectangle(outer_LFT, rect.Y, outer_RIG, outer_BOT);

                // Bottom bands move upward: each new band ends where the previous one starts, down
                // to originalRect.Top.
                case NativeWindowMethods.HTBOTTOM:
                    int outer_TOP = useRemainingSpace ? originalRect.Top : rect.Top - 1;
                    int outer_HIG = useRemainingSpace ? rect.Top - outer_TOP : 1;

                    return new System.Drawing.Rectangle(rect.X, outer_TOP,
                        rect.Width, outer_HIG);

                // HTTOP never reaches here, since DrawBorderSide returns before the inner bands
                // for it; any other code leaves rect unchanged.
                default:
                    return rect;
            }
        }

        /// <summary>
        /// Paints one border strip as bands from the outside in: a 1-pixel BorderColor line, a
        /// BorderColor2 line, a BorderColor3DBase line, then BackColor for the remaining width.
        /// rect is narrowed after each band and AdjustRectInner steps inward.
        /// </summary>
        private void DrawBorderSide(ref UIElementDrawParams drawParams, System.Drawing.Rectangle rect, int sideHitTestCode)
        {
            drawParams.AdjustForDrawing(ref rect);
            // The adjusted full strip is kept so AdjustRectInner can fill everything up to its
            // inner edge in the last band.
            System.Drawing.Rectangle originalRect = rect;

            AppearanceData appearance = drawParams.AppearanceData;
            System.Drawing.Graphics g = drawParams.Graphics;

            bool useOffice2010DoubleBorderLine = false;

            UltraFormManager ufm = this.dockArea.FormManager;
            if (ufm != null)
                useOffice2010DoubleBorderLine = ufm.CurrentToolbarFormBorderStyle == Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle.Office2010;

            using (System.Drawing.Brush bru = drawParams.CreateSolidBrush(appearance.BorderColor))
            {
                switch (sideHitTestCode)
                {
                    case NativeWindowMethods.HTTOP:
                        // The top strip is just one outer line, plus a second BorderColor2 line
                        // under it for Office2010, and returns before any inner bands.
                        g.FillRectangle(bru, new System.Drawing.Rectangle(rect.Left, rect.Top, rect.Width, 1));

                        if (!useOffice2010DoubleBorderLine)
                            return;

                        using (System.Drawing.Brush bru2 = drawParams.CreateSolidBrush(appearance.BorderColor2))
                            g.FillRectangle(bru2, new System.Drawing.Rectangle(rect.Left, rect.Top + 1, rect.Width, 1));

                        return;

                    case NativeWindowMethods.HTBOTTOM:
                        // The outer line sits on the last row; rect then becomes the 1-pixel row
                        // above it for the BorderColor2 band.
                        g.FillRectangle(bru, new System.Drawing.Rectangle(rect.Left, rect.Bottom - 1, rect.Width, 1));
                        rect.Offset(0, rect.Height - 2);
                        rect.Height = 1;
                        break;
                    case NativeWindowMethods.HTLEFT:
                        // The outer line is the first column; rect moves to the next column for
                        // the BorderColor2 band.
                        g.FillRectangle(bru, new System.Drawing.Rectangle(rect.Left, rect.Top, 1, rect.Height));
                        rect.X++;
                        rect.Width = 1;

                        if (this.hitTestCode == NativeWindowMethods.HTBOTTOM)
                            rect.Height--;
                        break;
                    case NativeWindowMethods.HTRIGHT:
                        // The outer line is the last column; Offset by Width - 2 puts rect on the
                        // column just left of it.
                        g.FillRectangle(bru, new System.Drawing.Rectangle(rect.Right - 1, rect.Top, 1, rect.Height));
                        rect.Offset(rect.Width - 2, 0);
                        rect.Width = 1;

                        if (this.hitTestCode == NativeWindowMethods.HTBOTTOM)
                            rect.Height--;

                        break;
                }

                // In the top dock area the inner bands start below the caption. For Office2010 the
                // shift is RoundedFormBorderWidth - 3 instead of the caption height. The outer
                // line above keeps its full height either way.
                if ((this.dockArea.DockedPosition == DockedPosition.Top))
                {
                    int captionHeight = this.dockArea.FormManager.FormStyleSettings.Metrics.CaptionAreaHeight;

                    // When the band is no taller than the caption, only the outer line is drawn.
                    if (rect.Height > captionHeight)
                    {
                        // offset the region
                        int offset = useOffice2010DoubleBorderLine ? (ufm.RoundedFormBorderWidth - 3) : captionHeight;
                        rect.Y += offset;
                        rect.Height -= offset;
                    }
                    else
                    {
                        // if this region is completely contained in the caption region area height, then we don't need to draw it
                        return;
                    }
                }

                // The second band is drawn from the narrowed rect, so it inherits the caption
                // shift; the inner bands derive from it below.
                using (System.Drawing.Brush bru2 = drawParams.CreateSolidBrush(appearance.BorderColor2))
                    g.FillRectangle(bru2, rect);

                using (System.Drawing.Brush bru3d = drawParams.CreateSolidBrush(appearance.BorderColor3DBase))
                {
                    rect = this.AdjustRectInner(originalRect, rect, false, sideHitTestCode);
                    g.FillRectangle(bru3d, rect);

                    using (System.Drawing.Brush bruBack = drawParams.CreateSolidBrush(appearance.BackColor))
                    {
                        rect = this.AdjustRectInner(originalRect, rect, true, sideHitTestCode);
                        g.FillRectangle(bruBack, rect);
                    }
                }
            }
        }

        #endregion // Private Methods
    }
    #endregion // UltraFormDockAreaResizeUIElement

    #region UltraFormDockAreaUIElement
	/// <summary>
	/// UI element used by the <see cref="UltraFormDockArea"/> control.
	/// </summary>
	/// <remarks>
	/// <p class="body">Note that this class should not be directly accessed. Instead use
	/// the <see cref="Infragistics.Win.UltraWinForm.UltraFormDockArea" /> or <see cref="UltraFormDockAreaPopup"/> controls.</p>
	/// </remarks>
	public class UltraFormDockAreaUIElement : ControlUIElementBase
	{
		#region Member Vars

		/// <summary>
		/// Dock area this element lays out; it supplies the docked position, size, caption state
		/// and form manager.
		/// </summary>
		private UltraFormDockArea dockArea;
		private bool isPopupArea;
		/// <summary>
		/// Created on first use with five slots, one element per slot. Slot 0 holds the area's own
		/// edge: left, right, top or bottom. Slots 1 and 2 hold left and right side strips of a top
		/// or bottom area. Slots 3 and 4 hold the corners of a top or bottom area. A left or right
		/// area uses slot 1 for its bottom corner. Empty slots are null.
		/// </summary>
		private UltraFormDockAreaResizeUIElement[] resizeAreas;

		#endregion // Member Vars

        /// <summary>
        /// Returns the form manager of the associated dock area.
        /// </summary>
        public UltraFormManager FormManager
        {
            get
            {
                // Reads through the dock area on every call, so it follows any change of the
                // area's form manager.
                return this.dockArea.FormManager;
            }
        }

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="UltraFormDockAreaUIElement"/>
		/// </summary>
		/// <param name="dockArea">The associated UltraFormDockArea instance</param>
		/// <param name="isPopupArea">True if this element is for a popup dock area, false otherwise</param>
        internal UltraFormDockAreaUIElement( UltraFormDockArea dockArea, bool isPopupArea )
            : base( (Control)dockArea, (IUltraControl)dockArea.FormManager )
		{
			// The base receives the dock area as the control and its form manager as the
			// IUltraControl; the explicit cast throws if that manager does not implement the
			// interface.
			this.dockArea = dockArea;
			this.isPopupArea = isPopupArea;
		}
		#endregion Constructor

		#region DrawBackColor

        /// <summary>
		/// Draws the element's background color.
		/// </summary>
		/// <param name="drawParams">Structure that contains information about the element like
		/// the appearance, invalid rect, graphics etc...</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            // The glass helper gets the first chance to paint the background; the normal back
            // color is drawn only when it reports false.
            if (FormManagerUtilities.DrawRegionedAreaForGlass(this.dockArea, this, ref drawParams)==false)
                base.DrawBackColor(ref drawParams);
		}

		#endregion // DrawBackColor

		#region DrawImageBackground

        /// <summary>
		/// Draws the element's background image.
		/// </summary>
		/// <param name="drawParams">Structure that contains information about the element like
		/// the appearance, invalid rect, graphics etc...</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
            // Same order as the back color: the glass helper first, then the normal image
            // background only when the helper reports false.
            if (FormManagerUtilities.DrawRegionedBackgroundImageForGlass(this.dockArea, this, ref drawParams) == false)
                base.DrawImageBackground(ref drawParams);
		}
		#endregion // DrawImageBackground

		#region BorderStyle
		/// <summary>
		/// Specifies the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
                // This element draws no border of its own; the border comes from the resize child
                // elements placed in PositionChildElements.
                return UIElementBorderStyle.None;
			}
		}
		#endregion // BorderStyle

		#region ChildElementArrayCapacity
		/// <summary>
		/// Returns the desired size for the array that will contain embedded child elements.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				return 5; 
			}
		}
		#endregion // ChildElementArrayCapacity

		#region InitAppearance
		/// <summary>
		/// Called to allow element to initialize appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData structure to be resolved. The 
		/// values can be resolved by calling the AppearanceData.ResolveAppearance.</param>
		/// <param name="requestedProps">A flags enumeration that specifies which properties
		/// are being requested. The resolve method will ignore any properties not in
		/// the list.</param>
		protected override void InitAppearance( ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Without a form manager the appearance is left as passed in.
			if ( this.FormManager == null )
				return;

			this.FormManager.ResolveDockAreaAppearance( this.dockArea, ref appearance, ref requestedProps );
		}
		#endregion // InitAppearance

		#region UIRole
		/// <summary>
		/// The associated UIRole of the element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// Null when there is no dock area.
				return this.dockArea != null ? this.dockArea.UIRole : null;
			}
		}
        #endregion //UIRole

		#region PositionChildElements
		/// <summary>
        /// Used to position child elements.
		/// </summary>
        /// <remarks>
        /// <para class="body">You should never call this method.</para>
        /// </remarks>
		protected override void PositionChildElements()
		{
			#region Setup

			// The previous children are kept in a snapshot so the caption elements can be pulled
			// out and reused. The field is cleared so the children added below replace the old
			// set.
			UIElementsCollection childElementsCollectionSnapshot = this.ChildElements;
			this.childElementsCollection = null;

			// Working rectangle, trimmed as border strips, the caption and the MDI caption each
			// take their part; later children go in what is left.
			System.Drawing.Rectangle rect = this.RectInsideBorders;

			UltraFormManager ufm = this.FormManager;
			// Rounding and the left/right areas in the top/bottom branch come from the MDI
			// parent's manager when there is one, else from this area's own manager. The border
			// width and bottom area always come from this area's manager.
			UltraFormManager ufmRoot = ufm != null ? ufm.MdiParentManagerInternal : null;

			bool isRegionBorderless = false;
            if (ufmRoot == null)
                ufmRoot = ufm;

            // Only rounded forms get resize elements; otherwise no slots are touched and rect
            // keeps its full size for the captions.
            if (ufmRoot != null && ufmRoot.IsFormRounded)
			{
                // Corner resize elements are squares of this size in pixels.
                const int cornerOffset = 8;

				// The full border set is used for areas that hold the resizing frame and for the
				// top area; other areas only get side strips below.
				if ( this.dockArea.ContainsResizingArea || this.dockArea.DockedPosition == DockedPosition.Top )
				{
					isRegionBorderless = true;
					// The second entry of GetDockAreas is treated as the bottom area; its height
					// decides which area owns the bottom corners.
					UltraFormDockArea bottomDockArea = ufm.GetDockAreas()[ 1 ];

					DockedPosition pos = this.dockArea.DockedPosition;
					switch ( pos )
					{
						case DockedPosition.Left:
							{
								int borderWidth = ufm.RoundedFormBorderWidth;
								this.InitBorderElement( 0, NativeWindowMethods.HTLEFT, new Rectangle( rect.X, rect.Y, borderWidth, rect.Height ) );
                                // The corner goes to the side area only when the bottom area is
                                // outermost and exactly one border width tall. Its box starts
                                // above this area's bottom and reaches into the bottom area.
                                // Example: rect.Bottom 300, width 4 gives Y 296 with height 8,
                                // ending at 304.
                                if (bottomDockArea != null && bottomDockArea.IsOutermostDockArea && bottomDockArea.Size.Height == borderWidth)
                                {
                                    this.InitBorderElement(1, NativeWindowMethods.HTBOTTOMLEFT, new Rectangle(rect.X, rect.Bottom + borderWidth - cornerOffset, cornerOffset, cornerOffset));

                                }
                                else
                                {
                                    this.UnInitBorderElement(1);
                                }

								// The left strip takes space from the left, so both X and Width
								// change.
								rect.X += borderWidth;
								rect.Width -= borderWidth;
							}
							break;
						case DockedPosition.Right:
							{
								int borderWidth = ufm.RoundedFormBorderWidth;
								this.InitBorderElement( 0, NativeWindowMethods.HTRIGHT, new Rectangle( rect.Right - borderWidth, rect.Y, borderWidth, rect.Height ) );
                                if (bottomDockArea != null && bottomDockArea.IsOutermostDockArea && bottomDockArea.Size.Height == borderWidth)
                                {
                                    this.InitBorderElement(1, NativeWindowMethods.HTBOTTOMRIGHT, new Rectangle(rect.Right - cornerOffset, rect.Bottom + borderWidth - cornerOffset, cornerOffset, cornerOffset));
                                }
                                else
                                {
                                    this.UnInitBorderElement(1);
                                }

								// The strip is on the right, so only the width shrinks.
								rect.Width -= borderWidth;
							}
							break;
						case DockedPosition.Top:
                        case DockedPosition.Bottom:
							{
								// Corners and side strips in a top or bottom area exist only when
								// the matching side area holds a resizing frame; a missing area
								// counts as not resizing.
								UltraFormDockArea leftArea = ufmRoot.GetValidDockArea(DockedPosition.Left);
								UltraFormDockArea rightArea = ufmRoot.GetValidDockArea(DockedPosition.Right);
								bool leftResize = leftArea != null ? leftArea.ContainsResizingArea : false;
								bool rightResize = rightArea != null ? rightArea.ContainsResizingArea : false;
								int borderWidth = ufm.RoundedFormBorderWidth;

                                if (this.dockArea.DockedPosition == DockedPosition.Top)
                                {
                                    // With a glass area the top strip is 4 pixels tall instead of
                                    // the border width.
                                    int itemHeight = this.FormManager.FormStyleSettings.HasGlassArea ? 4 : borderWidth;
                                    this.InitBorderElement(0, NativeWindowMethods.HTTOP, new Rectangle(rect.X, rect.Top, rect.Width, itemHeight));
                                    int resizeItemCornerSize = cornerOffset;
                                    if (leftResize)
                                    {
                                        this.InitBorderElement(3, NativeWindowMethods.HTTOPLEFT, new Rectangle(rect.X, rect.Y, resizeItemCornerSize, resizeItemCornerSize));
                                    }
                                    else
                                    {
                                        this.UnInitBorderElement(3);
                                    }

                                    if (rightResize)
                                    {
                                        this.InitBorderElement(4, NativeWindowMethods.HTTOPRIGHT, new Rectangle(rect.Right - resizeItemCornerSize, rect.Y, resizeItemCornerSize, resizeItemCornerSize));
                                    }
                                    else
                                    {
                                        this.UnInitBorderElement(4);
                                    }
                                }
                                else
                                {
                                    // The bottom edge element exists only when the form manager
                                    // asks for a bottom resize area; the same condition trims the
                                    // height further down.
                                    if (FormManager.ShouldIncludeResizeArea(DockedPosition.Bottom))
                                        InitBorderElement(0, NativeWindowMethods.HTBOTTOM, new Rectangle(rect.X, rect.Bottom - borderWidth, rect.Width, borderWidth));
                                    else
                                        UnInitBorderElement(0);

                                    int resizeItemCornerSize = cornerOffset;
                                    if (leftResize)
                                    {
                                        this.InitBorderElement(3, NativeWindowMethods.HTBOTTOMLEFT, new Rectangle(rect.X, rect.Bottom - resizeItemCornerSize, resizeItemCornerSize, resizeItemCornerSize));
                                    }
                                    else
                                    {
                                        this.UnInitBorderElement(3);
                                    }

                                    if (rightResize)
                                    {
                                        this.InitBorderElement(4, NativeWindowMethods.HTBOTTOMRIGHT, new Rectangle(rect.Right - resizeItemCornerSize, rect.Bottom - resizeItemCornerSize, resizeItemCornerSize, resizeItemCornerSize));
                                    }
                                    else
                                    {
                                        this.UnInitBorderElement(4);
                                    }
                                }

                                // Side strips in the bottom area are needed only when it is taller
                                // than the border. Otherwise the left and right areas supply the
                                // bottom corners, and slots 1 and 2 are cleared.
                                if (this.dockArea.DockedPosition == DockedPosition.Top ||
                                    bottomDockArea.Size.Height > borderWidth)
                                {
                                    if (leftResize)
                                    {
                                        // Side strips span the whole remaining height, so they
                                        // overlap the top or bottom strip and the corner squares.
                                        this.InitBorderElement(1, NativeWindowMethods.HTLEFT, new Rectangle(rect.X, rect.Y, borderWidth, rect.Height));
                                    }
                                    else
                                    {
                                        this.UnInitBorderElement(1);
                                    }
                                    if (rightResize)
                                    {
                                        this.InitBorderElement(2, NativeWindowMethods.HTRIGHT, new Rectangle(rect.Right - borderWidth, rect.Y, borderWidth, rect.Height));
                                    }
                                    else
                                    {
                                        this.UnInitBorderElement(2);
                                    }
                                }
                                else
                                {
                                    this.UnInitBorderElement(1);
                                    this.UnInitBorderElement(2);
                                }

								// Side strips take width even when no strip was created for them,
								// as long as that side resizes.
								if ( leftResize )
								{
									rect.Width -= borderWidth;
									rect.X += borderWidth;
								}

								if ( rightResize )
									rect.Width -= borderWidth;

								// The bottom edge takes height only under the same condition that
								// created it.
								if ( this.dockArea.DockedPosition == DockedPosition.Bottom && this.FormManager.ShouldIncludeResizeArea(DockedPosition.Bottom) )
								{
									rect.Height -= borderWidth;
								}
							}
							break;
					}
				}
				else
				{
		            // we should also remove the system resize areas
					if ( this.resizeAreas != null )
					{
						// Every slot is cleared first, so only the side strips re-created below
						// stay in use.
						for ( int i = 0, count = this.resizeAreas.Length; i < count; i++ )
						{
							this.UnInitBorderElement( i );
						}
					}

					DockedPosition pos = this.dockArea.DockedPosition;
					int borderWidth = ufm.RoundedFormBorderWidth;

					// Top areas always get side strips; bottom areas get them only when taller
					// than the border. The left and right areas here come from this area's own
					// manager.
					if ( pos == DockedPosition.Top ||
						( pos == DockedPosition.Bottom && this.dockArea.Size.Height > borderWidth ) )
					{
						UltraFormDockArea leftArea = ufm.GetValidDockArea( DockedPosition.Left );
						if ( leftArea != null && leftArea.ContainsResizingArea )
						{
							this.InitBorderElement( 1, NativeWindowMethods.HTLEFT, new Rectangle( rect.X, rect.Y, borderWidth, rect.Height ) );
							rect.Width -= borderWidth;
							rect.X += borderWidth;
						}
						else
						{
							this.UnInitBorderElement( 1 );
						}
						UltraFormDockArea rightArea = ufm.GetValidDockArea( DockedPosition.Right );
						if ( rightArea != null && rightArea.ContainsResizingArea )
						{
							this.InitBorderElement( 2, NativeWindowMethods.HTRIGHT, new Rectangle( rect.Right - borderWidth, rect.Y, borderWidth, rect.Height ) );
							rect.Width -= borderWidth;
						}
						else
						{
							this.UnInitBorderElement( 2 );
						}
					}
				}
			}

			#endregion // Setup

            #region Add caption UI element for the top region if not contained by the form manager

            // The caption element is placed only in the top area of a rounded form; an existing
            // one from the snapshot is reused.
            if ( isRegionBorderless && this.dockArea.DockedPosition == DockedPosition.Top )
            {
                UltraFormAreaUIElement formCaptionElement = UIElement.ExtractExistingElement( childElementsCollectionSnapshot, typeof( UltraFormAreaUIElement ), true ) as UltraFormAreaUIElement;
                
                if ( formCaptionElement == null )
                    formCaptionElement = new UltraFormAreaUIElement( this );
                
                Rectangle caption = rect;

                // attempt to maintain padding specified by the user.
                caption.X = RectInsideBorders.X;
                // The caption spans the full width inside the borders, ignoring the side strips,
                // but starts below the top strip. Its height is capped, e.g. 40 pixels left with a
                // cap of 30 gives a 30-pixel caption and 10 pixels below.
                caption.Width = RectInsideBorders.Width;
                caption.Height = Math.Min( caption.Height, this.FormManager.FormStyleSettings.Metrics.UltraFormAreaAreaHeight );

                formCaptionElement.Rect = caption;
                this.ChildElements.Add( formCaptionElement );
                rect.Y += caption.Height;
                rect.Height -= caption.Height;
            }


            #endregion Add caption UI element for the top region if not contained by the form manager

			#region Maximized MDI Child Menu/Titlebar Element
            
            // Existing elements are reused so that a new element isn't created on each reposition.
            if ( this.dockArea.IsMdiParentMenuBarInDockArea )
            {
                // The maximized MDI child caption goes directly under any form caption and is
                // capped at the menu bar height; an existing instance is reused.
                MaximizedMdiChildFormCaptionAreaUIElement childCaptionElement = UIElement.ExtractExistingElement( childElementsCollectionSnapshot, typeof( MaximizedMdiChildFormCaptionAreaUIElement ), true ) as MaximizedMdiChildFormCaptionAreaUIElement;

                if ( childCaptionElement == null )
                    childCaptionElement = new MaximizedMdiChildFormCaptionAreaUIElement( this, this.dockArea );

                int menuBarHeight = this.dockArea.MdiChildMenuBarHeight;
                Rectangle caption = rect;
                caption.Height = Math.Min(caption.Height, menuBarHeight);
                childCaptionElement.Rect = caption;
                this.ChildElements.Add( childCaptionElement);
                rect.Y += caption.Height;
                rect.Height -= caption.Height;                
            }
			#endregion // Maximized MDI Caption

			#region Add Resize Area Element

            // isRegionBorderless is only set in the rounded branch, so in practice this checks
            // whether the root form is rounded.
            if ( isRegionBorderless || ( ufmRoot != null && ufmRoot.IsFormRounded ) )
			{
				if ( this.resizeAreas != null )
				{
					// With a glass area only the top element becomes a child. The other slots stay
					// allocated but are neither drawn nor hit-tested as children.
					bool includeTop = this.FormManager.FormStyleSettings.HasGlassArea;

					for ( int i = 0; i < this.resizeAreas.Length; i++ )
					{
						// Null slots are unused positions and are skipped.
						if (this.resizeAreas[i] != null)
						{
							if (includeTop == false || (includeTop && this.resizeAreas[i].IsTop))
								this.ChildElements.Add(this.resizeAreas[i]);
						}
					}
				}
			}
			#endregion Add Resize Area Element
		}
		#endregion // PositionChildElements

		#region Private methods
		#region InitBorderElement
		/// <summary>
		/// Allocates the five-slot array on first use and creates the slot's element only when
		/// empty. An existing element is reused with only its Rect updated, so hitTestCode matters
		/// only when the slot is empty.
		/// </summary>
		private void InitBorderElement( int index, int hitTestCode, Rectangle rect )
		{
			if ( this.resizeAreas == null )
				this.resizeAreas = new UltraFormDockAreaResizeUIElement[ 5 ];

			if ( this.resizeAreas[ index ] == null )
			{
				this.resizeAreas[ index ] = new UltraFormDockAreaResizeUIElement( this, this.dockArea, hitTestCode );
			}
			this.resizeAreas[ index ].Rect = rect;
		}
		#endregion InitBorderElement

		#region InvalidateResizeAreas
		/// <summary>
		/// Invalidates every allocated border element, including ones kept in slots but not added
		/// as children.
		/// </summary>
		internal void InvalidateResizeAreas()
		{
			if ( this.resizeAreas != null )
			{
				for ( int i = 0; i < this.resizeAreas.Length; i++ )
				{
					if ( this.resizeAreas[ i ] != null )
						this.resizeAreas[ i ].Invalidate();
				}
			}
		}
		#endregion InvalidateResizeAreas

		#region UnInitBorderElement
		/// <summary>
		/// Does nothing when the array or the slot is empty. Otherwise the element is disposed and
		/// the slot cleared, so the next InitBorderElement creates a new one with the new hit-test
		/// code.
		/// </summary>
		private void UnInitBorderElement( int index )
		{
			if ( this.resizeAreas == null )
				return;

			if ( this.resizeAreas[ index ] == null )
				return;

			this.resizeAreas[ index ].Dispose();
			this.resizeAreas[ index ] = null;
		}
		#endregion UnInitBorderElement
		#endregion Private methods
	}
	#endregion UltraFormDockAreaUIElement
}
