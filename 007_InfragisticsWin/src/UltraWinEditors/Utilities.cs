/*
 * Static helpers for laying out and drawing editor buttons. They carve button rectangles off a
 * shrinking work rectangle, map a display style to a border offset and a client rectangle, and
 * resolve the display style from the owner and the button style. That resolved style decides
 * whether a button draws as active and how its borders are drawn. They also decide whether an ink
 * button is shown, and no state is kept between calls.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    #region Utilities Class

    internal partial class Utilities
    {
        #region Constructor
        /// <summary>
        /// The private constructor prevents instances, since every member here is static.
        /// </summary>
        private Utilities() { }
        #endregion Constructor

        #region Methods

        /// <summary>
        /// Cuts a full-height strip of buttonWidth from one side of workRect and returns it. For
        /// example, with workRect (10,0,100,20) and width 16, left alignment gives (10,0,16,20) and
        /// leaves (26,0,84,20). Right alignment gives (94,0,16,20) and leaves (10,0,84,20). Nothing
        /// is clamped, so a button wider than the remaining space drives workRect.Width to zero or
        /// below, and callers test for that.
        /// </summary>
        internal static Rectangle CalculateButtonRect(ref Rectangle workRect, bool alignLeft, int buttonWidth)
        {
            Rectangle rect = Rectangle.Empty;

            int start;
            if (alignLeft)
                start = workRect.Left;
            else
                start = workRect.Right - buttonWidth;

            rect = new Rectangle(start, workRect.Top, buttonWidth, workRect.Height);
            // The width shrinks in both cases, but only left alignment moves X so the remaining
            // area starts after the button. For right alignment the shrinking width alone pulls
            // the right edge in.
            workRect.Width -= buttonWidth;

            if (alignLeft)
                workRect.X += buttonWidth;

            return rect;
        }

        /// <summary>
        /// Returns the border thickness in pixels for a display style: 2 for Office2000, 1 for the
        /// listed themed styles, and 0 for Standard and for any style not listed.
        /// </summary>
        internal static int GetBorderOffset(EmbeddableElementDisplayStyle displayStyle)
        {
            int borderOffset = 0;

            switch (displayStyle)
            {
                case EmbeddableElementDisplayStyle.Office2000:
                    borderOffset = 2;
                    break;

                case EmbeddableElementDisplayStyle.OfficeXP:
                case EmbeddableElementDisplayStyle.Office2003:
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
                case EmbeddableElementDisplayStyle.WindowsVista:
                    borderOffset = 1;
                    break;

                case EmbeddableElementDisplayStyle.ScenicRibbon:
                case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:
                    borderOffset = 0;
                    break;
            }
            return borderOffset;
        }

        /// <summary>
        /// Passing UIElementButtonStyle.Default makes the owner's button style the one consulted.
        /// </summary>
        internal static EmbeddableElementDisplayStyle GetButtonDisplayStyle(EmbeddableUIElementBase editorElement)
        {
            return Utilities.GetButtonDisplayStyle(editorElement, UIElementButtonStyle.Default);
        }

        /// <summary>
        /// The owner's display style is kept unless it is Standard. Only then can the button style,
        /// either given explicitly or fetched from the owner when Default, switch it to a themed
        /// style. Button styles not listed in the switch leave it as Standard.
        /// </summary>
        internal static EmbeddableElementDisplayStyle GetButtonDisplayStyle(EmbeddableUIElementBase editorElement, UIElementButtonStyle buttonStyle)
        {
            EmbeddableElementDisplayStyle displayStyle = editorElement.Owner.GetDisplayStyle(editorElement.OwnerContext);

            if (displayStyle == EmbeddableElementDisplayStyle.Standard)
            {
                UIElementButtonStyle actualStyle;

                // A Default button style carries no information, so the owner supplies the actual
                // style for this context.
                if (buttonStyle == UIElementButtonStyle.Default)
                    editorElement.Owner.GetButtonStyle(editorElement.OwnerContext, out actualStyle);
                else
                    actualStyle = buttonStyle;

                // Added support for specifying the style of button/scrollbar buttons through an appearance.
                // 
                switch (actualStyle)
                {
                    case UIElementButtonStyle.Office2003ToolbarButton:
                        displayStyle = EmbeddableElementDisplayStyle.Office2003;
                        break;

                    case UIElementButtonStyle.VisualStudio2005Button:
                        displayStyle = EmbeddableElementDisplayStyle.VisualStudio2005;
                        break;

                    case UIElementButtonStyle.Office2007RibbonButton:
                    case UIElementButtonStyle.Office2007ScrollbarButton:
                        displayStyle = EmbeddableElementDisplayStyle.Office2007;
                        break;

                    case UIElementButtonStyle.WindowsVistaToolbarButton:
                    case UIElementButtonStyle.WindowsVistaButton:
                        displayStyle = EmbeddableElementDisplayStyle.WindowsVista;
                        break;

                    case UIElementButtonStyle.ScenicRibbonButton:
                    case UIElementButtonStyle.ScenicRibbonScrollbarButton:
                        displayStyle = EmbeddableElementDisplayStyle.ScenicRibbon;
                        break;

                    case UIElementButtonStyle.Office2010Button:
                    case UIElementButtonStyle.Office2010ScrollbarButton:
                        displayStyle = EmbeddableElementDisplayStyle.Office2010;
                        break;

                    case UIElementButtonStyle.Office2013Button:
                    case UIElementButtonStyle.Office2013ScrollbarButton:
                        displayStyle = EmbeddableElementDisplayStyle.Office2013;
                        break;

                    // Windows8Button is mapped explicitly back to Standard, so it gets the same
                    // generic border drawing as an unstyled button.
                    case UIElementButtonStyle.Windows8Button:
                        displayStyle = EmbeddableElementDisplayStyle.Standard;
                        break;
                }
            }

            return displayStyle;
        }

        /// <summary>
        /// Gives the area inside the border. For example, the Office2000 case turns an element rect
        /// of (0,0,100,20) into (2,2,96,16), and the other listed themed styles inset by one pixel.
        /// Standard and any unlisted style fall back to the element's own RectInsideBorders.
        /// </summary>
        internal static Rectangle CalculateClientRect(EmbeddableElementDisplayStyle displayStyle, UIElement element)
        {
            switch (displayStyle)
            {
                case EmbeddableElementDisplayStyle.Office2000:
                    return Rectangle.Inflate(element.Rect, -2, -2);

                case EmbeddableElementDisplayStyle.OfficeXP:
                case EmbeddableElementDisplayStyle.Office2003:
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
                case EmbeddableElementDisplayStyle.WindowsVista:
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:
                    return Rectangle.Inflate(element.Rect, -1, -1);

                default:
                    return element.RectInsideBorders;
            }
        }

        internal static bool DrawAsActive(EmbeddableUIElementBase highestEditorElement)
        {
            return Utilities.DrawAsActive(highestEditorElement, UIElementButtonStyle.Default);
        }
        
        /// <summary>
        /// Decides whether the editor's buttons draw in their active look. A null element is never
        /// active. For non-Standard styles the owner can force the answer with True or False.
        /// Otherwise the element is active when a focusable editor is in edit mode, and failing
        /// that it follows the hot-tracking state.
        /// </summary>
        internal static bool DrawAsActive(EmbeddableUIElementBase highestEditorElement, UIElementButtonStyle buttonStyle)
        {
            if (highestEditorElement == null)
                return false;

            EmbeddableElementDisplayStyle displayStyle = Utilities.GetButtonDisplayStyle(highestEditorElement, buttonStyle);

            if (displayStyle != EmbeddableElementDisplayStyle.Standard)
            {
                // DefaultableBoolean.Default gives no override, so control falls through to the
                // edit-mode and hot-tracking checks below.
                DefaultableBoolean active = highestEditorElement.Owner.DrawAsActive(highestEditorElement.OwnerContext);

                if (active == DefaultableBoolean.True)
                    return true;
                else if (active == DefaultableBoolean.False)
                    return false;
            }

            if (highestEditorElement.Editor.CanFocus && highestEditorElement.IsInEditMode)
                return true;

            return highestEditorElement.IsHotTracking;
        }

        /// <summary>
        /// Draws the border of one button element inside an editor. alignLeft tells which edge
        /// touches the text area: a left-aligned button's inner edge is its right side. Elements
        /// that are not ButtonUIElementBase are skipped. A null editorElement or a Standard style
        /// ends in the generic DrawButtonBorders call, while each themed branch returns after
        /// drawing its own lines.
        /// </summary>
        internal static void DrawButtonBorders(ref UIElementDrawParams drawParams, EmbeddableUIElementBase editorElement, bool alignLeft)
        {
            // don't use the button style to draw borders. for that we need to create another pen.
            // we need to use button state. the button state doesn't provide the active state so we have to
            // get an active state on our own and combine that with the button state
            ButtonUIElementBase buttonElement = drawParams.Element as ButtonUIElementBase;				
            if (null == buttonElement)
                return;

            UIElementButtonStyle style = buttonElement.ButtonStyle;
            if (null != editorElement)
            {
                EmbeddableElementDisplayStyle displayStyle = GetButtonDisplayStyle(editorElement, style);
                bool active = DrawAsActive(editorElement, style);

                if (displayStyle != EmbeddableElementDisplayStyle.Standard)
                {																			
                    Rectangle r = drawParams.ElementDrawingRect;
                    Graphics g = drawParams.Graphics;

                    switch (displayStyle)
                    {
                        case EmbeddableElementDisplayStyle.Office2000:
                            Pen pen1 = drawParams.GetPen(DrawCache.PenType.ControlLightLight, SystemColors.ControlLightLight);
                            Pen pen2 = drawParams.GetPen(DrawCache.PenType.Control, SystemColors.Control);
                            Pen pen3 = drawParams.GetPen(DrawCache.PenType.ControlDark, SystemColors.ControlDark);

                            // The pressed state draws a dark top and a light bottom for a sunken
                            // look, plus a double line on the inner edge. The right-most column is
                            // repainted light at the end.
                            if ((buttonElement.ButtonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver)
                            {
                                g.DrawLine(pen3, r.Left, r.Top, r.Right - 1, r.Top);
                                g.DrawLine(pen1, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);

                                if (alignLeft)
                                {
                                    g.DrawLine(pen2, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                                    g.DrawLine(pen3, r.Right - 2, r.Top, r.Right - 2, r.Bottom - 2);
                                }
                                else
                                {
                                    g.DrawLine(pen2, r.Left, r.Top, r.Left, r.Bottom - 1);
                                    g.DrawLine(pen3, r.Left + 1, r.Top, r.Left + 1, r.Bottom - 2);
                                }

                                g.DrawLine(pen1, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                            }
                            else if (active)
                            {
                                g.DrawLine(pen1, r.Left, r.Top, r.Right - 1, r.Top);
                                g.DrawLine(pen3, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);

                                if (alignLeft)
                                {
                                    g.DrawLine(pen2, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                                    g.DrawLine(pen1, r.Right - 2, r.Top, r.Right - 2, r.Bottom - 2);
                                }
                                else
                                {
                                    g.DrawLine(pen2, r.Left, r.Top, r.Left, r.Bottom - 1);
                                    g.DrawLine(pen1, r.Left + 1, r.Top, r.Left + 1, r.Bottom - 2);
                                }

                                g.DrawLine(pen3, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                            }
                            else
                            {
                                // When inactive, the outline is painted in the back colour so it
                                // blends with the background. Width and height shrink by one
                                // because DrawRectangle covers one pixel beyond the given size.
                                Pen bgPen = drawParams.GetPen(DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor);
                                r.Width -= 1;
                                r.Height -= 1;
                                g.DrawRectangle(bgPen, r);
                            }

                            return;

                        case EmbeddableElementDisplayStyle.OfficeXP:
                        case EmbeddableElementDisplayStyle.Office2003:
                        case EmbeddableElementDisplayStyle.VisualStudio2005:
                            // The OfficeXP, Office2003 and VisualStudio2005 styles blank the
                            // outline when inactive. When active they draw a single separator line
                            // on the inner edge only, in a style-specific border colour.
                            if (!active)
                            {
                                Pen bgPen = drawParams.GetPen(DrawCache.PenType.Solid, drawParams.AppearanceData.BackColor);
                                r.Width -= 1;
                                r.Height -= 1;
                                g.DrawRectangle(bgPen, r);
                            }
                            else
                            {
                                Color borderColor;
                                if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
                                    borderColor = Office2003Colors.ToolBorder;
                                else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
                                    borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
                                else
                                    borderColor = Shared.XPItemColor.HighlightBorder;

                                Pen pen = drawParams.GetPen(DrawCache.PenType.Solid, borderColor);
                                if (alignLeft)
                                    g.DrawLine(pen, r.Right - 1, r.Top, r.Right - 1, r.Bottom - 1);
                                else
                                    g.DrawLine(pen, r.Left, r.Top, r.Left, r.Bottom - 1);
                            }
                            return;

                        case EmbeddableElementDisplayStyle.Office2007:
                        case EmbeddableElementDisplayStyle.WindowsVista:
                        case EmbeddableElementDisplayStyle.ScenicRibbon:
                        case EmbeddableElementDisplayStyle.Office2010:
                        case EmbeddableElementDisplayStyle.Office2013:

                            // Determine the border style to use by looking at the 'BorderColor' and 'BorderColor2' properties
                            // instead of basing that simply on the main style enum.
                            // 
                            {
                                // The first border is drawn only when BorderColor is set and not
                                // Transparent, and only on the inner edge side.
                                Color borderColor = drawParams.AppearanceData.BorderColor;

                                if ( borderColor.IsEmpty || borderColor == Color.Transparent )
                                    return;

                                drawParams.DrawBorders( UIElementBorderStyle.Solid, alignLeft ? Border3DSide.Right : Border3DSide.Left );

                                // An optional second border in BorderColor2 is drawn around a rect
                                // shrunk by one pixel at the top and on the inner side. For
                                // example, a right-aligned element at (50,0,18,20) gives
                                // (51,1,17,19), and a left-aligned one gives (50,1,17,19). The
                                // element's ClipRect limits the drawing.
                                borderColor = drawParams.AppearanceData.BorderColor2;
                                if ( borderColor.IsEmpty || borderColor == Color.Transparent )
                                    return;


                                Rectangle clipRect = drawParams.Element.Rect;
                                clipRect = new Rectangle(   alignLeft ? clipRect.X : clipRect.X + 1, 
                                                            clipRect.Y + 1, 
                                                            clipRect.Width  - 1,
                                                            clipRect.Height - 1 );

                                drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All, borderColor, clipRect,drawParams.Element.ClipRect );
                            }
                                                        
                            return;
                    }
                }
            }

            // Reached for Standard style or with no editor element; the button style and state
            // pick the generic border.
            drawParams.DrawButtonBorders(style, buttonElement.ButtonState);
            return;
        }

        /// <summary>
        /// Decides whether the ink button is visible. With no provider, or with a hidden one, it is
        /// always hidden. A Default setting is resolved first through the owner and then through
        /// the provider. If it is still Default, it acts as Always, and WhenInkAvailable follows
        /// whether the provider reports ink recognition as available.
        /// </summary>
        internal static bool ResolveShowInkButton(ShowInkButton showInkButton, IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (inkProvider == null || inkProvider.IsVisible == false)
                return false;

            if (showInkButton == ShowInkButton.Default)
                showInkButton = owner.GetShowInkButton(ownerContext);

            if (showInkButton == ShowInkButton.Default)
                showInkButton = inkProvider.ShowInkButton;

            bool showButton = false;

            switch (showInkButton)
            {
                case ShowInkButton.Default:
                case ShowInkButton.Always:
                    showButton = true;
                    break;
                case ShowInkButton.Never:
                    showButton = false;
                    break;
                case ShowInkButton.WhenInkAvailable:
                    showButton = inkProvider.IsInkRecognitionAvailable;
                    break;
            }

            return showButton;
        }

        #endregion Methods
    }

    #endregion Utilities Class
}
