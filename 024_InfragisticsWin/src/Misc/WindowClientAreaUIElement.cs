/*
 * Lays out and paints the client area of a desktop alert window. The base class's
 * PositionChildElements picks one of two overrides here, depending on IsOffice2007Style. The
 * Office 2007 layout places an optional image at the left, a caption and a button box across the
 * top row, the text below them and a footer at the bottom. The Windows Live Messenger layout can
 * add two background halves, then places an image, the text and a footer. Both layouts reuse child
 * elements of each type from oldElements, or create new ones, then set their Rect and add them.
 * Border, role and appearance come from the owning alert and its appearance manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Misc.UltraWinDesktopAlert;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// An <see cref="UIElement"/> for the client area of the <see cref="UltraDesktopAlertWindow"/>.
    /// </summary>
    public class WindowClientAreaUIElement : DesktopAlertUIElementBase
    {
        /// <summary>
        /// Instantiates a new instance of <see cref="WindowClientAreaUIElement"/>.
        /// </summary>
        /// <param name="parentElement">Specifies the owner of the new element (<see cref="UltraDesktopAlertWindowUIElement"/>).</param>
        public WindowClientAreaUIElement(UltraDesktopAlertWindowUIElement parentElement) : base(parentElement){}

        /// <summary>
        /// Returns the <see cref="UIElementBorderStyle"/> that should be used to draw the border of this element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                // IsOffice2007Style reports true when no property cache can be reached, so an
                // element without a window gets no border.
                return this.IsOffice2007Style ? UIElementBorderStyle.None : UIElementBorderStyle.Solid;
            }
        }

        /// <summary>
        /// Returns the <see cref="System.Windows.Forms.Border3DSide"/> flags indicating the sides on which the border of this element should be drawn.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>This property does nothing unless the <see cref="UIElement.BorderStyle"/> (<see cref="WindowClientAreaUIElement.BorderStyle"/>) is set to <see cref="UIElementBorderStyle.Solid"/>, which it isn't by default.</para>
        /// </remarks>
        /// <seealso cref="UIElement.BorderStyle"/>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                // Office 2007 gives no border sides (the 0 flag value); the other style draws only
                // the top edge, which pairs with the Solid style returned by BorderStyle.
                return this.IsOffice2007Style 
                    ? (Border3DSide)0 
                    : Border3DSide.Top;
            }
            set
            {
                base.BorderSides = value;
            }
        }

        /// <summary>
        /// Returns an effective <see cref="Infragistics.Win.AppStyling.UIRole"/> for this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // The alert's component role is used only when it is an UltraDesktopAlertRole;
                // with no alert, or a role of another type, the element has no UIRole.
                UltraDesktopAlert alert = this.DesktopAlert;
                UltraDesktopAlertRole role = null != alert ? ((UltraStylableComponent)alert).ComponentRole as UltraDesktopAlertRole : null;

                if (null == role)
                    return null;

                // The role for the control area is looked up by the integer id that the enum value
                // converts to.
                return role.GetRole(UltraDesktopAlertRoleInfo.ToInteger(UltraDesktopAlertApplicationStylingRole.DesktopAlertControlArea));
            }
        }

        /// <summary>
        /// Resolves this UI Element's appearance.
        /// </summary>
        /// <param name="appearance"><see cref="AppearanceData"/> structure to be resolved.</param>
        /// <param name="requestedProps">Flags specifying which properties to resolve.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDesktopAlert alert = this.DesktopAlert;

            // With no alert, appearance and requestedProps are left unchanged, so this element
            // adds no resolved values of its own.
            if (null != alert)
                alert.AppearanceManager.ResolveWindowAppearance(DesktopAlertAppearanceManager.ResolveWindowAppearanceContext.ClientArea,
                    ref appearance,
                    ref requestedProps);
        }

        /// <summary>
        /// Positions the child elements using the Office 2007 layout.
        /// </summary>
        protected override void PositionChildElementsOffice2007(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
        {
            // rectInsideBorders stays fixed as the reference frame, while rect is the working area
            // that gets narrowed or moved as each element takes its space and is reset to
            // rectInsideBorders between steps.
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Rectangle rect = rectInsideBorders;

            // All sizes used below (image, caption, button box, text, footer) come from these
            // Office 2007 metrics, not from measuring the elements themselves.
            Office2007Metrics metrics = windowInfo.Metrics as Office2007Metrics;

            UltraDesktopAlert alert = this.DesktopAlert;

            // These rectangles start Empty so that an element that is never created adds 0 to
            // later offsets and Math.Max results. For example, with no image, rect.X +=
            // mainImageAreaRect.Width adds nothing.
            Rectangle mainImageAreaRect = Rectangle.Empty;
            Rectangle captionAreaRect = Rectangle.Empty;
            Rectangle buttonBoxAreaRect = Rectangle.Empty;
            Rectangle textAreaRect = Rectangle.Empty;

            // An empty button box size means no button box element is created in either layout
            // branch.
            Size buttonAreaSize = metrics.ButtonBoxAreaSize;

            string caption = windowInfo.Caption;
            // A caption, and likewise text below, counts as present only when it is non-null and
            // has at least one character.
            bool haveCaption = caption != null && caption.Length > 0;

            string text = windowInfo.Text;
            bool haveText = text != null && text.Length > 0;

            int footerHeight = metrics.FooterAreaHeight;

            Size textAreaSize = metrics.TextAreaSize;

            Size captionAreaSize = metrics.CaptionAreaSize;

            int footerPos;

            Size imageSize = alert.ImageSizeResolved;

            // The image area is laid out only when the alert resolves a non-empty image size; the
            // area itself takes metrics.ImageAreaSize, which can differ from the image size.
            if ( ! imageSize.IsEmpty )
            {
                MainImageAreaUIElement mainImageArea = null;
                // A MainImageAreaUIElement from the previous layout is reused when oldElements has
                // one; otherwise a new one is created.
                mainImageArea = UIElement.ExtractExistingElement(oldElements, typeof(MainImageAreaUIElement), true) as MainImageAreaUIElement;

                if (null == mainImageArea)
                    mainImageArea = new MainImageAreaUIElement(this);

                Size size = metrics.ImageAreaSize;
                // The image area sits at the top-left corner of the inside rectangle.
                mainImageAreaRect = rect;
                mainImageAreaRect.Size = size;

                mainImageArea.Rect = mainImageAreaRect;
                this.ChildElements.Add(mainImageArea);

                // The rest of the content is to the right of the main image area.
                //
                rect.X = mainImageAreaRect.Right;
                // The remaining content moves right of the image. For example, with rect X=0,
                // Width=300 and a 64-wide image area, rect becomes X=64, Width=236.
                rect.Width -= mainImageAreaRect.Width;
            }

            footerPos = footerHeight;

            // The image step changes only X and Width, so rect.Height is still the full inside
            // height here. For example, footer 20 + caption 24 + text 50 = 94: an inside height of
            // 120 takes this branch, while 80 takes the else branch, where the caption height is
            // cut down.
            int sumOfHeights = footerPos + captionAreaSize.Height + textAreaSize.Height;
            
            // If there is enough room, the elements get their preferred sizes. Otherwise the
            // caption height is adjusted to the space that is left over.
            //
            if ( rect.Height >= sumOfHeights )
            {
                if ( haveCaption )
                {
                    CaptionAreaUIElement captionArea = null;
                    captionArea = UIElement.ExtractExistingElement(oldElements, typeof(CaptionAreaUIElement), true) as CaptionAreaUIElement;

                    if (null == captionArea)
                        captionArea = new CaptionAreaUIElement(this);
                    
                    // Resolve the caption appearance to get the alignment of the caption text.
                    // 
                    AppearanceData captionAppearance = new AppearanceData();
                    // Only the horizontal and vertical text alignment are requested, since they
                    // are all that the caption placement below needs.
                    AppearancePropFlags captionPropFlags = AppearancePropFlags.TextHAlign |
                        AppearancePropFlags.TextVAlign;
                    alert.AppearanceManager.ResolveFormattedTextAppearance( 
                        DesktopAlertLinkType.Caption, ref captionAppearance,
                        ref captionPropFlags, FormattedTextUIState.Normal);

                    Size size = metrics.CaptionAreaSize;
                    captionAreaRect = rect;
                    // The caption starts at the top-left of the space right of the image, with its
                    // preferred metric size.
                    captionAreaRect.Size = size;

                    // Remove the width of the caption area occupied by the buttons to align
                    // the caption text to the left in the top left corner of the window.
                    //
                    rect.Width -= buttonAreaSize.Width;

                    Rectangle captionAdjustSourceRect = rect;
                    // The row the caption is aligned in is as tall as the taller of the caption
                    // and the button box. For example, with caption 24 and buttons 18, the row is
                    // 24 high.
                    captionAdjustSourceRect.Height = Math.Max( captionAreaSize.Height, buttonAreaSize.Height );
                    Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.AdjustRect( ref captionAreaRect, 
                        captionAdjustSourceRect, captionAppearance.TextHAlign, captionAppearance.TextVAlign);

                    captionArea.Rect = captionAreaRect;
                    this.ChildElements.Add(captionArea);

                    rect.X = captionAreaRect.Right;
                    // rect advances past the caption. The button box X is taken from
                    // rectInsideBorders below, so it does not depend on this value.
                    rect.Width -= captionAreaRect.Width;
                }

                if ( !buttonAreaSize.IsEmpty )
                {
                    ButtonBoxAreaUIElement buttonBoxArea = null;
                    buttonBoxArea = UIElement.ExtractExistingElement(oldElements, typeof(ButtonBoxAreaUIElement), true) as ButtonBoxAreaUIElement;

                    if (null == buttonBoxArea)
                        buttonBoxArea = new ButtonBoxAreaUIElement(this);

                    buttonBoxAreaRect = rect;
                    // The button box is pinned to the right inner edge at the row's Y. For
                    // example, inside Right 300 with buttons 40 wide gives X=260.
                    buttonBoxAreaRect.X = rectInsideBorders.Right - buttonAreaSize.Width;
                    buttonBoxAreaRect.Size = buttonAreaSize;

                    buttonBoxArea.Rect = buttonBoxAreaRect;

                    this.ChildElements.Add( buttonBoxArea );
                }

                // Reset the rect to the original rect.
                //
                rect = rectInsideBorders;

                if ( haveText )
                {
                    rect.X += mainImageAreaRect.Width;
                    rect.Width -= mainImageAreaRect.Width;

                    int captionButtonBoxHeight = Math.Max(captionAreaRect.Height, buttonBoxAreaRect.Height);
                    // With text, rect moves right of the image and below the taller of the caption
                    // and the button box. For example, caption 24 and buttons 18 give rect.Y += 24
                    // and Height -= 24.
                    rect.Y += captionButtonBoxHeight;
                    rect.Height -= captionButtonBoxHeight;
                }
                else
                {
                    int increment = 0;
                    // Without text, rect moves below the tallest of the image, caption and button
                    // box; the footer step resets rect before it uses it.
                    increment = Math.Max(mainImageAreaRect.Height, captionAreaRect.Height);
                    increment = Math.Max(increment, buttonBoxAreaRect.Height);
                    rect.Y += increment;
                }

                if ( haveText )
                {
                    TextAreaUIElement textArea = null;
                    textArea = UIElement.ExtractExistingElement(oldElements, typeof(TextAreaUIElement), true) as TextAreaUIElement;

                    if (null == textArea)
                        textArea = new TextAreaUIElement(this);

                    // Resolve the text area appearance to get the alignment of the text.
                    // 
                    AppearanceData textAppearance = new AppearanceData();
                    AppearancePropFlags textPropFlags = AppearancePropFlags.TextHAlign |
                        AppearancePropFlags.TextVAlign;
                    alert.AppearanceManager.ResolveFormattedTextAppearance( 
                        DesktopAlertLinkType.Text, ref textAppearance,
                        ref textPropFlags, FormattedTextUIState.Normal);

                    Size size = metrics.TextAreaSize;
                    textAreaRect = rect;
                    // The text area starts at the top-left of the space under the caption row,
                    // with its preferred metric size.
                    textAreaRect.Size = size;

                    Rectangle textAreaAdjust = rect;
                    // The footer height is taken off the alignment area, so bottom-aligned text
                    // ends above the footer and not inside it.
                    textAreaAdjust.Height -= footerHeight;

                    Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.AdjustRect( ref textAreaRect, textAreaAdjust,
                        textAppearance.TextHAlign, textAppearance.TextVAlign );

                    textArea.Rect = textAreaRect;
                    this.ChildElements.Add( textArea );

                    rect = rectInsideBorders;

                    int increment = 0;
                    increment = Math.Max(mainImageAreaRect.Height, buttonBoxAreaRect.Height);
                    // The content bottom is the taller of the image or button column and the
                    // caption-plus-text column. For example, image 64, buttons 18, caption 24 and
                    // text 50 give max(64, 74) = 74.
                    increment = Math.Max(increment, captionAreaRect.Height + textAreaRect.Height);

                    rect.Y += increment;
                }
                
                // Add the footer area if we have one.
                //
                if ( footerHeight > 0 )
                {
                    rect = rectInsideBorders;
                    // The footer spans the full inner width at the bottom. For example, inside
                    // Bottom 150 with footer 20 gives Y=130 and Height=20.
                    rect.Y = rectInsideBorders.Bottom - footerHeight;
                    rect.Height = footerHeight;


                    // Create the FooterAreaUIElement.
                    //
                    FooterAreaUIElement footerArea = UIElement.ExtractExistingElement(oldElements, typeof(FooterAreaUIElement), true) as FooterAreaUIElement;

                    if (null == footerArea)
                        footerArea = new FooterAreaUIElement(this);

                    footerArea.Rect = rect;
                    this.ChildElements.Add(footerArea);
                }


            }
            else
            {
                // In this branch the preferred heights don't fit, so the caption height is worked
                // out from the leftover space and from the measured caption text.
                if ( haveCaption )
                {
                    CaptionAreaUIElement captionArea = null;
                    captionArea = UIElement.ExtractExistingElement(oldElements, typeof(CaptionAreaUIElement), true) as CaptionAreaUIElement;

                    if (null == captionArea)
                        captionArea = new CaptionAreaUIElement(this);
                    
                    // Resolve the caption appearance to get the alignment of the caption text.
                    // 
                    AppearanceData captionAppearance = new AppearanceData();
                    AppearancePropFlags captionPropFlags = AppearancePropFlags.TextHAlign |
                        AppearancePropFlags.TextVAlign;
                    alert.AppearanceManager.ResolveFormattedTextAppearance( 
                        DesktopAlertLinkType.Caption, ref captionAppearance,
                        ref captionPropFlags, FormattedTextUIState.Normal);

                    Size size = metrics.CaptionAreaSize;

                    // Remove the width of the caption area occupied by the buttons to align
                    // the caption text to the left in the top left corner of the window.
                    //
                    rect.Width -= buttonAreaSize.Width;

                    // The caption area cannot be taller than the left over height that the alert window has after the width was computed. 
                    //
                    captionAreaRect = rect;

                    // Figure out the size of the caption text text if we're going to use it in the caption area.
                    //
                    AppearanceData captionFontAppearance = new AppearanceData();

                    // These flags request the appearance properties that link measurement needs,
                    // so the caption font is resolved before GetLinkSize measures the caption.
                    AppearancePropFlags captionFontPropFlags = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

                    // This resolves the caption link font into captionFontAppearance, which the
                    // measurement below uses.
                    alert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Caption, ref captionFontAppearance,
                        ref captionFontPropFlags, FormattedTextUIState.Normal, true, true, true);

                    // The caption string is measured with the resolved caption font on the alert
                    // window; the result's Height is the smallest height the caption text needs.
                    Size captionFontSize = DesktopAlertMetricsBase.GetLinkSize(caption, windowInfo.DesktopAlertWindow, ref captionFontAppearance, 0);

                    // This is the height left for the caption once the text and footer take their
                    // preferred heights. For example, rect 80 - text 50 - footer 20 = 10.
                    int rectHeightForAdjustment = rect.Height - textAreaSize.Height - footerHeight;

                    if ( rectHeightForAdjustment > 0 )
                    {
                        // If it's possible to accommodate the caption text area based on the left over height then set the
                        // height to the minimum of the left over height and the caption area size. Otherwise, we'll adjust
                        // the height later on to be just large enough to contain the caption text.
                        //
                        size.Height = Math.Min( rectHeightForAdjustment, captionAreaSize.Height );

                        if (size.Height < captionFontSize.Height)
                        {
                            Margins captionMargins = metrics.CaptionAreaMargins;
                            size.Height = captionFontSize.Height + captionMargins.Top + captionMargins.Bottom; 
                        }
                    }
                    else
                    {
                        // With no space left over for text, we'll alter the height of the text untill it fits the
                        // full text.
                        //
                        Margins captionMargins = metrics.CaptionAreaMargins;
                        // With no leftover height at all, the caption takes exactly its measured
                        // text height plus the caption margins, even though the window can't fit
                        // it alongside the text.
                        size.Height = captionFontSize.Height + captionMargins.Top + captionMargins.Bottom;
                    }

                    captionAreaRect.Size = size;

                    Rectangle captionAdjustSourceRect = rect;
                    // The alignment row uses the computed caption height here rather than the
                    // metric height, so a shrunk or grown caption is aligned against the button
                    // box correctly.
                    captionAdjustSourceRect.Height = Math.Max( size.Height, buttonAreaSize.Height );
                    Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.AdjustRect( ref captionAreaRect, 
                        captionAdjustSourceRect, captionAppearance.TextHAlign, captionAppearance.TextVAlign);

                    captionArea.Rect = captionAreaRect;
                    this.ChildElements.Add(captionArea);

                    rect.X = captionAreaRect.Right;
                    rect.Width -= captionAreaRect.Width;
                }

                if ( !buttonAreaSize.IsEmpty )
                {
                    ButtonBoxAreaUIElement buttonBoxArea = null;
                    buttonBoxArea = UIElement.ExtractExistingElement(oldElements, typeof(ButtonBoxAreaUIElement), true) as ButtonBoxAreaUIElement;

                    if (null == buttonBoxArea)
                        buttonBoxArea = new ButtonBoxAreaUIElement(this);

                    buttonBoxAreaRect = rect;
                    // As in the other branch, the button box is pinned to the right inner edge
                    // with its full metric size, whatever space the caption took.
                    buttonBoxAreaRect.X = rectInsideBorders.Right - buttonAreaSize.Width;
                    buttonBoxAreaRect.Size = buttonAreaSize;

                    buttonBoxArea.Rect = buttonBoxAreaRect;

                    this.ChildElements.Add( buttonBoxArea );
                }

                // Reset the rect to the original rect.
                //
                rect = rectInsideBorders;

                if ( haveText )
                {
                    rect.X += mainImageAreaRect.Width;
                    rect.Width -= mainImageAreaRect.Width;

                    int captionButtonBoxHeight = Math.Max(captionAreaRect.Height, buttonBoxAreaRect.Height);
                    // The text goes below the taller of the (possibly shrunk) caption and the
                    // button box, to the right of any image.
                    rect.Y += captionButtonBoxHeight;
                    rect.Height -= captionButtonBoxHeight;
                }
                else
                {
                    int increment = 0;
                    increment = Math.Max(mainImageAreaRect.Height, captionAreaRect.Height);
                    increment = Math.Max(increment, buttonBoxAreaRect.Height);
                    rect.Y += increment;
                }

                if ( haveText )
                {
                    TextAreaUIElement textArea = null;
                    textArea = UIElement.ExtractExistingElement(oldElements, typeof(TextAreaUIElement), true) as TextAreaUIElement;

                    if (null == textArea)
                        textArea = new TextAreaUIElement(this);
                    
                    // Resolve the text area appearance to get the alignment of the text.
                    // 
                    AppearanceData textAppearance = new AppearanceData();
                    AppearancePropFlags textPropFlags = AppearancePropFlags.TextHAlign |
                        AppearancePropFlags.TextVAlign;
                    alert.AppearanceManager.ResolveFormattedTextAppearance( 
                        DesktopAlertLinkType.Text, ref textAppearance,
                        ref textPropFlags, FormattedTextUIState.Normal);

                    Size size = metrics.TextAreaSize;
                    textAreaRect = rect;
                    textAreaRect.Size = size;

                    Rectangle textAreaAdjust = rect;
                    // Only a window with a fixed height can have text taller than the space above
                    // the footer. Without a fixed height, only the footer height is taken off the
                    // alignment area (the else below).
                    Size fixedSize = windowInfo.DesktopAlertPropertyCache.FixedSizeResolved;

                    // If text would overflow a fixed-height window: when there are visible buttons
                    // or a footer, room is kept for one footer line; otherwise the text area just
                    // takes the whole remaining height.
                    if( fixedSize.Height > 0 && size.Height > rect.Height - footerHeight )
                    {
                        // If there are no buttons and no footer, then just use the whole available height
                        // for the text area.
                        //
                        if (windowInfo.VisibleAlertButtons.Count > 0 || metrics.FooterAreaHeight > 0)
                        {
                            // If the text is larger than the available height then adjust the height of the text area
                            // to be the full available height minus the footer height if any (to accommodate the foot height).
                            //
                            AppearanceData footerFontAppearance = new AppearanceData();

                            // The footer font is resolved and its text measured, so the space kept
                            // below the text fits one line of footer text plus its margins.
                            AppearancePropFlags footerFontPropFlags = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

                            alert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Footer, ref footerFontAppearance,
                                ref footerFontPropFlags, FormattedTextUIState.Normal, true, true, true);

                            Size footerFontSize = DesktopAlertMetricsBase.GetLinkSize(windowInfo.FooterText, windowInfo.UltraDesktopAlertWindow, ref footerFontAppearance, 0);

                            // For example, a 90-high area with a 14-high footer line and margins 3
                            // and 3 leaves 90 - 20 = 70 for the text.
                            textAreaAdjust.Height -= footerFontSize.Height + metrics.FooterAreaMargins.Bottom + metrics.FooterAreaMargins.Top;

                            // If what is left is shorter than a single footer line, the text
                            // alignment area collapses to zero height.
                            if(textAreaAdjust.Height < footerFontSize.Height)
                                textAreaAdjust.Height = 0;
                        }
                        else
                            textAreaRect.Height = rect.Height;
                    }
                    else
                    {
                        textAreaAdjust.Height -= footerHeight;
                    }

                    Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.AdjustRect( ref textAreaRect, textAreaAdjust,
                        textAppearance.TextHAlign, textAppearance.TextVAlign );

                    textArea.Rect = textAreaRect;

                    // The text element is added only when its rectangle keeps a positive height,
                    // so a collapsed text area is not shown.
                    if (textAreaRect.Height > 0)
                        this.ChildElements.Add( textArea );

                    rect = rectInsideBorders;

                    int increment = 0;
                    increment = Math.Max(mainImageAreaRect.Height, buttonBoxAreaRect.Height);
                    // As in the first branch, this is the bottom of the tallest content column;
                    // the footer step below resets rect.
                    increment = Math.Max(increment, captionAreaRect.Height + textAreaRect.Height);

                    rect.Y += increment;
                }
                
                // Add the footer area if we have one.
                //
                if ( footerHeight > 0 )
                {
                    rect = rectInsideBorders;
                    Size fixedSize = windowInfo.DesktopAlertPropertyCache.FixedSizeResolved;
                    
                    if(fixedSize.Height > 0)
                    {
                        // With a fixed height, the footer starts right under the lowest of text,
                        // caption or the top edge, and takes all the rest of the inner height. For
                        // example, inside height 150, caption 24 and text 80 give a footer 46
                        // high.
                        rect.Y = haveText ? textAreaRect.Bottom : (haveCaption ? captionAreaRect.Bottom : rectInsideBorders.Top);
                        rect.Height = rectInsideBorders.Height - (haveCaption ? captionAreaRect.Height : 0) - (haveText ? textAreaRect.Height : 0);

                        // To accommodate the content area shifted horizontally due to the image, add appropriate
                        // padding on the left.
                        // 
                        if (mainImageAreaRect.Bottom > rect.Y)
                        {
                            // When the image reaches below the footer's top, the footer moves
                            // right of the image so they don't overlap.
                            rect.X = mainImageAreaRect.Right;
                            rect.Width -= mainImageAreaRect.Width;
                        }
                    }
                    else
                    {
                        // Without a fixed height, the footer sits at the bottom with its metric
                        // height, as in the first branch.
                        rect.Y = rectInsideBorders.Bottom - footerHeight;
                        rect.Height = footerHeight;
                    }

                    // Create the FooterAreaUIElement.
                    //
                    FooterAreaUIElement footerArea =UIElement.ExtractExistingElement(oldElements, typeof(FooterAreaUIElement), true) as FooterAreaUIElement;

                    if (null == footerArea)
                        footerArea = new FooterAreaUIElement(this);

                    footerArea.Rect = rect;
                    this.ChildElements.Add(footerArea);
                }
            }
        }

        protected override void PositionChildElementsWindowsLiveMessenger(UltraDesktopAlertWindowInfo windowInfo, UIElementsCollection oldElements)
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;
            Rectangle rect = rectInsideBorders;

            // All sizes in this layout come from the Windows Live Messenger metrics.
            WindowsLiveMessengerMetrics metrics = windowInfo.Metrics as WindowsLiveMessengerMetrics;

            UltraDesktopAlert alert = this.DesktopAlert;

            Rectangle mainImageAreaRect = Rectangle.Empty;
            Rectangle textAreaRect = Rectangle.Empty;
            Rectangle footerAreaRect = Rectangle.Empty;
            
            string text = windowInfo.Text;
            bool haveText = text != null && text.Length > 0;

            int footerHeight = metrics.FooterAreaHeight;

            Size textAreaSize = metrics.TextAreaSize;

            // The split background of the client area is drawn by two separate background elements.
            // 
            if ( alert.AppearanceManager.ShouldDrawSplitClientArea )
            {
                // Both background halves share one element type. The first element pulled from
                // oldElements becomes the top half and the second the bottom half. Initialize sets
                // each reused element's top flag again, so a reused element takes its new role
                // even if it had the other one before.
                WindowLiveMessengerClientAreaBackgroundUIElement topBckElem = null;
                WindowLiveMessengerClientAreaBackgroundUIElement bottomBckElem = null;

                topBckElem = UIElement.ExtractExistingElement(oldElements,
                    typeof(WindowLiveMessengerClientAreaBackgroundUIElement), true) as WindowLiveMessengerClientAreaBackgroundUIElement;
                bottomBckElem = UIElement.ExtractExistingElement(oldElements,
                    typeof(WindowLiveMessengerClientAreaBackgroundUIElement), true) as WindowLiveMessengerClientAreaBackgroundUIElement;
					  				   				 
				if (null == topBckElem)
					topBckElem = new WindowLiveMessengerClientAreaBackgroundUIElement(this, true);
                else
                    topBckElem.Initialize(true);
                
                if (null == bottomBckElem)
					bottomBckElem = new WindowLiveMessengerClientAreaBackgroundUIElement(this, false);
                else
                    bottomBckElem.Initialize(false);
                
                Rectangle topBckElemRect = rectInsideBorders;
                // The top half gets half the inner height, rounded down, and the bottom half gets
                // the rest. For example, a height of 101 gives 50 on top and 51 below.
                topBckElemRect.Height = rectInsideBorders.Height / 2;
                
                topBckElem.Rect = topBckElemRect;

                Rectangle bottomBckElemRect = rectInsideBorders;
                bottomBckElemRect.Y = topBckElemRect.Bottom;
                bottomBckElemRect.Height = rectInsideBorders.Bottom - topBckElemRect.Bottom;

                bottomBckElem.Rect = bottomBckElemRect;

                // The two backgrounds are added first, ahead of the image, text and footer
                // elements.
                this.ChildElements.Add(topBckElem);
                this.ChildElements.Add(bottomBckElem);
            }

            Size imageSize = alert.ImageSizeResolved;

			// The image area goes at the top-left with its metric size. rect is not narrowed here;
			// each branch below does that itself.
			if ( ! imageSize.IsEmpty )
			{
				MainImageAreaUIElement mainImageArea = null;
				mainImageArea = UIElement.ExtractExistingElement(oldElements, typeof(MainImageAreaUIElement), true) as MainImageAreaUIElement;

				if (null == mainImageArea)
					mainImageArea = new MainImageAreaUIElement(this);

				Size size = metrics.ImageAreaSize;
				mainImageAreaRect = rect;
				mainImageAreaRect.Size = size;

				mainImageArea.Rect = mainImageAreaRect;
				this.ChildElements.Add(mainImageArea);
			}

            // This is the height the text and footer need. For example, text 60 + footer 20 = 80,
            // so an inner height of 80 or more takes the first branch.
            int requiredForTextArea = textAreaSize.Height + footerHeight;
            
            // Do we have enough space in the alert window for text area and footer? If yes then arrange the elements side 
            // by side. If not then arrange them vertically.
            //
            if ( rect.Height >= requiredForTextArea )
            {
                rect.X = mainImageAreaRect.Right;
                // The text goes right of the image, if there is one. With no image,
                // mainImageAreaRect is Empty, so X becomes 0 and the width is unchanged.
                rect.Width -= mainImageAreaRect.Width;

                if ( haveText )
                {
                    TextAreaUIElement textArea = null;
                    textArea = UIElement.ExtractExistingElement(oldElements, typeof(TextAreaUIElement), true) as TextAreaUIElement;

                    if (null == textArea)
                        textArea = new TextAreaUIElement(this);

                    Size size = metrics.TextAreaSize;
                    textAreaRect = rect;
                    textAreaRect.Size = size;

                    // Resolve the text area appearance to get the alignment of the text.
                    // 
                    AppearanceData textAppearance = new AppearanceData();
                    AppearancePropFlags textPropFlags = AppearancePropFlags.TextHAlign |
                        AppearancePropFlags.TextVAlign;
                    alert.AppearanceManager.ResolveFormattedTextAppearance( 
                        DesktopAlertLinkType.Text, ref textAppearance,
                        ref textPropFlags, FormattedTextUIState.Normal);

                    Rectangle textAreaAdjust = rect;
                    // The footer height is taken off the alignment area, so the text is aligned
                    // only in the space above the footer.
                    textAreaAdjust.Height -= footerHeight;

                    // The preferred text width is clamped to the space right of the image. For
                    // example, a metric width of 250 with 236 available gives 236.
                    textAreaRect.Width = Math.Min( textAreaRect.Width, textAreaAdjust.Width );

                    Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.AdjustRect( ref textAreaRect, textAreaAdjust,
                        textAppearance.TextHAlign, textAppearance.TextVAlign);

                    textArea.Rect  = textAreaRect;					   				 
	
                    this.ChildElements.Add( textArea );

                }

                // Reset the rect.
                //
                int increment = Math.Max(textAreaRect.Height, mainImageAreaRect.Height);

                rect = rectInsideBorders;
                rect.Height -= increment;
                // rect is moved below the taller of the text and the image; the footer below is
                // placed from rectInsideBorders instead.
                rect.Y += increment;

                if ( footerHeight > 0 )
                {
                    footerAreaRect = rectInsideBorders;
                    // The footer spans the full inner width at the bottom, at its metric height.
                    footerAreaRect.Y = rectInsideBorders.Bottom - footerHeight;
                    footerAreaRect.Height = footerHeight;


                    // Create the FooterAreaUIElement.
                    //
                    FooterAreaUIElement footerArea = UIElement.ExtractExistingElement(oldElements, typeof(FooterAreaUIElement), true) as FooterAreaUIElement;

                    if (null == footerArea)
                        footerArea = new FooterAreaUIElement(this);
                    
                    footerArea.Rect = footerAreaRect;
                    this.ChildElements.Add(footerArea);
                }


            }
            else
            {
                // In this tight case, the footer height may grow to fit one line of footer text,
                // or shrink to fit the leftover space.
                int actualFooterHeight = footerHeight;

                // Otherwise, arrange the text vertically, where the text and footer occupy
                // the full width.
                //
			   
                // Resolve the footer area appearance to get the font to be used to measure the text size
                // 
                AppearanceData footerFontAppearance = new AppearanceData();

                AppearancePropFlags footerFontPropFlags = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

                alert.AppearanceManager.ResolveFormattedTextAppearance(DesktopAlertLinkType.Footer, ref footerFontAppearance,
                    ref footerFontPropFlags, FormattedTextUIState.Normal, true, true, true);
			
                // The footer text is measured in the resolved footer font, to find the smallest
                // footer that shows one line.
                Size footerFontSize = DesktopAlertMetricsBase.GetLinkSize(windowInfo.FooterText, windowInfo.UltraDesktopAlertWindow, ref footerFontAppearance, 0);

                Margins footerMargin = metrics.FooterAreaMargins;

                // The footer margins' combined height is added, so minForFooterFont is one footer
                // line plus its margins.
                footerFontSize.Height += footerMargin.Height;

                int minForFooterFont = footerFontSize.Height;

                if (haveText)
                {
                    rect.X = mainImageAreaRect.Right;
                    rect.Width -= mainImageAreaRect.Width;

                    TextAreaUIElement textArea = null;
                    textArea = UIElement.ExtractExistingElement(oldElements, typeof(TextAreaUIElement), true) as TextAreaUIElement;

                    if (null == textArea)
                        textArea = new TextAreaUIElement(this);

                    AppearanceData textAppearance = new AppearanceData();
                    AppearancePropFlags textPropFlags = AppearancePropFlags.TextHAlign |
                        AppearancePropFlags.TextVAlign;
                    alert.AppearanceManager.ResolveFormattedTextAppearance( 
                        DesktopAlertLinkType.Text, ref textAppearance,
                        ref textPropFlags, FormattedTextUIState.Normal);

                    Size size = metrics.TextAreaSize;
                    textAreaRect = rect;
                    textAreaRect.Size = size;

                    // This is the height left under the text's preferred height for a footer.
                    int spaceLeft = rect.Height - textAreaSize.Height;
                                
                    if (spaceLeft <= minForFooterFont)
                    {
                        textAreaRect.Height -= minForFooterFont;
                        // When that space is too small, the text gives up minForFooterFont and the
                        // footer gets exactly that. For example, rect 100, text 90, min 18:
                        // spaceLeft 10 gives text 72 and footer 18.
                        actualFooterHeight = minForFooterFont;   
                    }
                    else
                        actualFooterHeight = Math.Min(rect.Height - textAreaRect.Height, actualFooterHeight);
 
                    Rectangle textAreaAdjust = rect;
                    textAreaAdjust.Height -= actualFooterHeight;
		
                    // The text width is clamped to the space right of the image, as in the first
                    // branch.
                    textAreaRect.Width = Math.Min( textAreaRect.Width, textAreaAdjust.Width );
                    
                    Infragistics.Win.Misc.UltraWinDesktopAlert.DesktopAlertUtilities.AdjustRect( ref textAreaRect, textAreaAdjust,
                        textAppearance.TextHAlign, textAppearance.TextVAlign);

                    textArea.Rect = textAreaRect;	

                    // A text area whose height has been reduced to zero or less is laid out but
                    // not added.
                    if ( textAreaRect.Height > 0 )
                        this.ChildElements.Add( textArea );
                }

                // Figure out the rect for the footer area.
                //
                rect = rectInsideBorders;
                // A negative height also passes the next test, so actualFooterHeight ends as that
                // negative value and the footer is skipped below.
                if(rect.Height < 0)
                    actualFooterHeight = 0;

                // An inner area shorter than one footer line gives the whole inner height to the
                // footer.
                if(rect.Height < minForFooterFont)
                    actualFooterHeight = rect.Height;

                // The footer moves right of the image when the image reaches below the text. With
                // no text, textAreaRect is still Empty, so its Bottom is 0.
                if ( mainImageAreaRect.Bottom > textAreaRect.Bottom )
                {
                    rect.X = mainImageAreaRect.Right;
                    rect.Width -= mainImageAreaRect.Width;
                }

                rect.Height = actualFooterHeight;
                // The footer starts right at the bottom of the text area, with the height chosen
                // above.
                rect.Y = textAreaRect.Bottom;

                // A footer is created only for a positive height, so the clamping above can remove
                // it altogether.
                if( actualFooterHeight > 0 )
                {
                    footerAreaRect = rect;

                    // Create the FooterAreaUIElement.
                    //
                    FooterAreaUIElement footerArea = UIElement.ExtractExistingElement(oldElements, typeof(FooterAreaUIElement), true) as FooterAreaUIElement;

                    if (null == footerArea)
                        footerArea = new FooterAreaUIElement(this);

                    footerArea.Rect = footerAreaRect;
                    this.ChildElements.Add(footerArea);
                }
            }
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            UltraDesktopAlert alert = this.DesktopAlert;

            // The split background of the window is handled by the child elements.
            // 
            if ( !alert.AppearanceManager.ShouldDrawSplitClientArea )
                base.DrawBackColor(ref drawParams);
        }
    }
}
