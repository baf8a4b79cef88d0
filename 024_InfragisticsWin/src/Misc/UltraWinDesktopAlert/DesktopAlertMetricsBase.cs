using System;
using System.Linq;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;
using System.Drawing;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Utility class that encapsulates measurement and layout related functions.
    /// </summary>
    internal abstract class DesktopAlertMetricsBase
    {
        /// <summary>
        /// The one and only WindowInfo object that the metrics object contians.
        /// </summary>
        private UltraDesktopAlertWindowInfo windowInfo;

        /// <summary>
        /// The default width for the window
        /// </summary>
        public static readonly Size defaultSizeOffice2007 = new Size ( 329, 74);

        /// <summary>
        /// The minimum window size that we can reasonably accept.
        /// </summary>
        public static readonly Size minimumWindowSize = new Size(32, 16);
        
        /// <summary>
        /// Margins to be added to the main image get along all four edges.
        /// </summary>
        public static readonly Margins mainImageBorderPadding = new Margins(2, 2, 2, 2, false);

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="DesktopAlertMetricsBase"/>
        /// </summary>
        /// <param name="windowInfo">The UltraDesktopAlertWindowInfo that this object encapsulates the metrics logic for.</param>
        internal DesktopAlertMetricsBase( UltraDesktopAlertWindowInfo windowInfo )
        {
            // The metrics object keeps this window info for its whole life; every measurement
            // below reads the current properties through it, so results change as those properties
            // change.
            this.windowInfo = windowInfo;
        }
        #endregion //Constructors

        #region Abstract properties

        /// <summary>
        /// Retrieves the width of the border in pixels.
        /// </summary>
        public abstract int BorderWidth { get; }

        /// <summary>
        /// Retrieves the size of the DesktopAlertWindow.
        /// </summary>
        public abstract Size WindowSize { get;}

        /// <summary>
        /// Retrieves the margins that will be added to the main image.
        /// </summary>
        public abstract Margins MainImageMargins { get; }
        
        /// <summary>
        /// Retrieves the padding applied to the alert buttons.
        /// </summary>
        public abstract Size ButtonImagePadding { get; }

        /// <summary>
        /// Retrieves the margins that will be applied to the CaptionArea.
        /// </summary>
        public abstract Margins CaptionAreaMargins { get; }

        /// <summary>
        /// Retrieves the margins that will be added to the TextArea.
        /// </summary>
        public abstract Margins TextAreaMargins { get; }

        /// <summary>
        /// Retrieves the margins that will be applied to the footer area. This could include alert buttons and/or footer text.
        /// </summary>
        public abstract Margins FooterAreaMargins { get; }
        #endregion //Abstract properties
 
        #region Base class properties

        /// <summary>
        /// Gets the window info object that this metrics object was created for.
        /// </summary>
        public UltraDesktopAlertWindowInfo WindowInfo
        {
            get
            {
                return this.windowInfo;
            }
        }
        
        /// <summary>
        /// Gets the width of the window.
        /// </summary>
        public int WindowWidth
        {
            get
            {
                UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
                UltraDesktopAlert desktopAlert = windowInfo.DesktopAlert;

                // A fixed width greater than zero always wins; zero or less falls back to the
                // style's default width, which the base class does not supply.
                int actualWindowWidth = windowInfo.DesktopAlertPropertyCache.FixedSizeResolved.Width;
                // DefaultWindowWidth throws NotSupportedException in the base class, so every
                // derived style must override it or this fallback fails.
                int result = ( actualWindowWidth > 0 ) ? actualWindowWidth : this.DefaultWindowWidth;

                return result;
            }
        }

        /// <summary>
        /// Retrieves the default width of the window. The default width is used when the actual link(s) provided are smaller than the 
        /// default window width.
        /// </summary>
        public virtual int DefaultWindowWidth
        {
            get { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The appearance properties that need to be resolved for measurement purposes.
        /// </summary>
        public static AppearancePropFlags LinkMeasurementAppearanceProperties
        {
            get
            {
                // Back color and gradient flags are resolved in addition to the shared measurement
                // flags, so measurement sees the same appearance the window paints.
                return DesktopAlertShared.DesktopAlertLinkMeasurementProperties | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2;
            }
        }
        #endregion //Base class properties
        
        #region Internal Properties

        /// <summary>
        /// An internal property that returns the amount of space, in pixels, the border takes up. 
        /// The border width might not be the same as the "white" space between the alert buttons so this serves as a constant.
        /// </summary>
        internal int InterButtonSpacing
        {
            get
            {
                UltraDesktopAlert desktopAlert = this.windowInfo.DesktopAlert;

                // Only the Button3D style returns zero, letting adjacent 3D button borders touch;
                // every other style leaves one pixel between buttons.
                if ( UIElementButtonStyle.Button3D != this.windowInfo.DesktopAlertPropertyCache.ButtonStyleResolved )
                    return 1;

                return 0;
            }
        }
        #endregion //Internal Properties
     
        #region Base class methods

        #region GetLinkSize 
        /// <summary>
        /// Gets the size for the incoming text assuming it's a link
        /// </summary>
        /// <param name="linkText">Incoming link text</param>
        /// <param name="desktopAlertWindow">Desktop alert contianer that we can use to tell how the text should be measured</param>
        /// <param name="appearanceData">Appearnce of the link</param>
        /// <param name="constrainingWidth">The maximum width</param>
        /// <returns>The size of the link</returns>
        public static Size GetLinkSize(string linkText, Control desktopAlertWindow, ref AppearanceData appearanceData, int constrainingWidth)
        {
            // A constraining width of zero means "unbounded", so wrapping is turned off and the
            // text is measured on a single line.
            DefaultableBoolean wrapText = ( 0 == constrainingWidth ) ? DefaultableBoolean.False : DefaultableBoolean.True;

            Exception e = null;
            ParsedFormattedTextValue.ValueType valueType = ParsedFormattedTextValue.ValueType.FormattedText;
            // The text is parsed as embedded HTML first; if that fails it is parsed again as plain
            // text, and Size.Empty comes back only when both attempts fail.
            ParsedFormattedTextValue parsedValue = ParsedFormattedTextValue.Parse(linkText, valueType, out e);
            if (null == parsedValue)
            {
                valueType = ParsedFormattedTextValue.ValueType.Raw;
                parsedValue = ParsedFormattedTextValue.Parse(linkText, valueType, out e);
                if (null == parsedValue)
                    return Size.Empty;
            }

            Size linkSize = parsedValue.CalcSize(desktopAlertWindow, ref appearanceData, constrainingWidth, wrapText);

            return linkSize;
        }
        #endregion //GetLinkSize
        
        #region ImageAreaSize

        /// <summary>
        /// Computes the image area size, in pixels, including the margins, border, and main image margins..
        /// </summary>
        public Size ImageAreaSize
        {
            get
            {
                Margins mainImageMargins = null;
                return this.GetImageAreaSize(out mainImageMargins);
            }
        }

        /// <summary>
        /// Compute the image area size - which is the size that includes everything involved in the image including margins.
        /// </summary>
        /// <param name="margins">Out parameter - the main image margins</param>
        public Size GetImageAreaSize(out Margins margins)
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

            // The out margins are reset to zero before the early return, so a caller never reads
            // stale margins when there is no image.
            margins = new Margins(0, 0, 0, 0, false);

            Size imageSizeResolved = windowInfo.DesktopAlertPropertyCache.ImageSizeResolved;
            if ( imageSizeResolved.IsEmpty )
                return Size.Empty;

            // Compute the sizes of the margin areas.
            margins = this.MainImageMargins;
            Margins mainImageBorderMargins = DesktopAlertMetricsBase.mainImageBorderPadding;
            // Example: a 32x32 image with Office 2007 margins (6,4,6,4) and border padding
            // (2,2,2,2) gives 32+10+4 = 46 by 32+10+4 = 46, assuming Margins.Width sums the left
            // and right values.
            Size sizeToReturn = new Size(imageSizeResolved.Width + margins.Width + mainImageBorderMargins.Width, imageSizeResolved.Height + margins.Height + mainImageBorderMargins.Height);

            return sizeToReturn;
        }
        #endregion //ImageAreaSize

        #region FooterAreaHeight

        /// <summary>
        /// Computes the footer area height, in pixels.
        /// </summary>
        /// <returns></returns>
        public int FooterAreaHeight
        {
            get
            {
                Margins footerMargins = null;
                Size linkSize = Size.Empty;
                int footerHeight = this.GetFooterAreaHeight ( out footerMargins, out linkSize);

                return footerHeight;
            }
        }

        /// <summary>
        /// Computes the footer area height, in pixels.
        /// </summary>
        /// <returns></returns>
        public int GetFooterAreaHeight(out Margins margins, out Size linkSize)
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            UltraDesktopAlertWindow desktopAlertWindow = windowInfo.UltraDesktopAlertWindow;
            UltraDesktopAlert desktopAlert = windowInfo.DesktopAlert;

            // Cache our appearance now, for measurement purposes.  We will not dirty any property flags.
            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags linkMeasurementAppearanceProperties = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;
            // The resolved appearance is used only to measure the footer text; the flag set is
            // passed by ref, so a local copy is used rather than the shared static value.
            desktopAlert.AppearanceManager.ResolveFormattedTextAppearance ( 
                                                                        DesktopAlertLinkType.Footer, 
                                                                        ref appearanceData, 
                                                                        ref linkMeasurementAppearanceProperties, 
                                                                        FormattedTextUIState.Normal,
                                                                        true,
                                                                        true,
                                                                        true);
            
            margins = this.FooterAreaMargins;
            linkSize = Size.Empty;

            // Determine the amount of space (width) available to play with.
            int availableWidthForContent = this.WindowWidth;
            
            availableWidthForContent -= margins.Width;
            // The border is subtracted once for each side of the window.
            availableWidthForContent -= this.BorderWidth * 2;
            
            int visibleAlertButtonCount = windowInfo.VisibleAlertButtons.Count;

            string footerText = windowInfo.FooterText;
            // If no footer text is displayed and we don't have any alert buttons, then there's no footer area!
            if ( ( null == footerText || 0 == footerText.Length ) && 0 == visibleAlertButtonCount ) 
            {
                linkSize = Size.Empty;
                margins = new Margins(0, 0, 0, 0, false);
                return 0;
            }

            Size alertButtonAreaSize = this.AlertButtonAreaSize;
            bool widthOfButtonsGreaterThanWindowWidth = alertButtonAreaSize.Width >= availableWidthForContent;
            // When the buttons fill the whole available width the footer text is not measured at
            // all, so the height comes from the buttons alone.
            if ( false == widthOfButtonsGreaterThanWindowWidth && null != footerText && footerText.Length > 0)
            {
                //measure footer text
                int availableFooterTextWidth = availableWidthForContent - alertButtonAreaSize.Width;
                linkSize = DesktopAlertMetricsBase.GetLinkSize(footerText, desktopAlertWindow, ref appearanceData, availableFooterTextWidth );
            }

            // Determine the footer area height.
            int footerHeight = Math.Max ( alertButtonAreaSize.Height, linkSize.Height );
            footerHeight += margins.Height;

            return footerHeight;
        }
        #endregion //FooterAreaHeight

        #region ButtonSize

        /// <summary>
        /// The size of the button image - this is the image size plus padding plus border.
        /// </summary>
        public Size ButtonSize
        {
            get
            {
                UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
                UltraDesktopAlert desktopAlert = windowInfo.DesktopAlert;
                
                // The resolved button image size is adjusted for touch mode before the padding and
                // button border are added.
                Size imageSize = desktopAlert.AdjustForTouchMode(windowInfo.DesktopAlertPropertyCache.ButtonImageSizeResolved, this.WindowInfo);
                Size padding = this.ButtonImagePadding;

                UIElementBorderWidths borderWidth = DrawUtility.CalculateButtonBorderWidths(desktopAlert.ButtonStyleResolved, UIElementButtonState.Normal);

                imageSize.Width += padding.Width + borderWidth.Left + borderWidth.Right;
                imageSize.Height += padding.Height + borderWidth.Top + borderWidth.Bottom;

                return imageSize;
            }
        }

        /// <summary>
        /// The size of the box(es) that caontains the buttons.
        /// </summary>
        public Size ButtonBoxAreaSize
        {
            get
            {
                Size buttonSize = this.ButtonSize;
                Size buttonBoxAreaSize = Size.Empty;

                UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
                UltraDesktopAlert desktopAlert = windowInfo.DesktopAlert;

                int buttonCount = 0;
                // Only the caption buttons (close, drop-down, pin) are counted here; the footer
                // alert buttons are sized separately in AlertButtonAreaSize.
                if ( desktopAlert.CloseButtonVisibleResolved ) buttonCount++;
                if ( desktopAlert.DropDownButtonVisibleResolved ) buttonCount++;
                if ( windowInfo.PinButtonVisible ) buttonCount++;

                // Example: three 16-pixel buttons with one-pixel spacing give 16*3 + 1*2 = 50
                // pixels.
                buttonBoxAreaSize.Width = buttonSize.Width * buttonCount;
                if ( buttonCount > 1 )
                    buttonBoxAreaSize.Width += this.InterButtonSpacing * ( buttonCount - 1 );

                buttonBoxAreaSize.Height = buttonSize.Height;

                return buttonBoxAreaSize;
            }
        }

        /// <summary>
        /// Retrieves the size of the alert buttons as they should look in the html.
        /// </summary>
        public Size AlertButtonAreaSize
        {
            get
            {
                Size buttonSize = this.ButtonSize;
                int buttonCount = this.WindowInfo.VisibleAlertButtons.Count;
                int interButtonSpacing = this.InterButtonSpacing;

                // Determine the amount of space (width) available to play with.
                int availableWidthForContent = this.WindowWidth;
                availableWidthForContent -= this.FooterAreaMargins.Width;
                availableWidthForContent -= this.BorderWidth * 2;
                // Spacing is reserved once for every button, including the last, which differs
                // from ButtonBoxAreaSize where only the gaps between buttons count.
                availableWidthForContent -= interButtonSpacing * buttonCount; // account for padding

                // Calculate # of buttons we can fit in the given width - round down to int.
                availableWidthForContent = ( availableWidthForContent / buttonSize.Width ) * buttonSize.Width;
                // The result is capped at what the visible buttons actually need, so a few buttons
                // never claim the whole row.
                int widthToReturn = Math.Min ( availableWidthForContent, ( buttonSize.Width + interButtonSpacing ) * buttonCount );
                return new Size ( widthToReturn, buttonSize.Height );
            }
        }
        #endregion //ButtonSize

        #region TextAreaSize
        /// <summary>
        /// the size of the text area as it should look like in the HTML
        /// </summary>
        public Size TextAreaSize
        {
            get
            {
                Margins margins = null;
                Size textSize = this.GetTextAreaSize ( out margins);

                return textSize;
            }
        }

        /// <summary>
        /// the size of the text area as it should look like in the HTML, using the width of the alert window as the available width.
        /// </summary>
        public Size GetTextAreaSize(out Margins margins)
        {
            int availableWidth = this.WindowWidth;
            Size textSize = GetTextAreaSize(availableWidth, out margins);
            return textSize;
        }

        /// <summary>
        /// the size of the textarea as it should look like in the HTML
        /// </summary>
        /// <param name="availableWidth"></param>
        /// <param name="margins"></param>
        /// <returns></returns>
        public Size GetTextAreaSize(int availableWidth, out Margins margins)
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            UltraDesktopAlertWindow desktopAlertWindow = windowInfo.UltraDesktopAlertWindow;
            UltraDesktopAlert desktopAlert = windowInfo.DesktopAlert;

            // Cache our appearance now, for measurement purposes.  We will not dirty any property flags.
            AppearanceData appearanceData = new AppearanceData ();
            AppearancePropFlags linkMeasurementAppearanceProperties = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;
            desktopAlert.AppearanceManager.ResolveFormattedTextAppearance ( 
                                                                                DesktopAlertLinkType.Text, 
                                                                                ref appearanceData, 
                                                                                ref linkMeasurementAppearanceProperties, 
                                                                                FormattedTextUIState.Normal,
                                                                                true,
                                                                                true,
                                                                                true);

            // Determine the TextArea size.
            margins = new Margins (0, 0, 0, 0, false);
            string textToBeDisplayed = windowInfo.Text;
            // Null or empty text gives Size.Empty with zero margins, so the text area adds nothing
            // to the window height.
            if ( null == textToBeDisplayed || 0 == textToBeDisplayed.Length ) // If we don't have any text, return
                return Size.Empty;

            margins = this.TextAreaMargins;

            availableWidth -= this.BorderWidth * 2;
            // The text area sits beside the image, so the image area width comes out of the width
            // available to the text.
            availableWidth -= this.ImageAreaSize.Width;
            availableWidth -= margins.Width;

            Size textLinkSize = DesktopAlertMetricsBase.GetLinkSize(textToBeDisplayed, desktopAlertWindow, ref appearanceData, availableWidth );
            Size textMarginSize = new Size(margins.Width, margins.Height);
            Control hostControl = this.windowInfo != null ? this.windowInfo.DesktopAlertWindow : null;
            // Four extra pixels of height are added only when the host window's font is named
            // "Microsoft Sans Serif"; any other font, or a missing host window, adds none.
            int windowPadding = hostControl != null && hostControl.Font.Name.Equals("Microsoft Sans Serif") ? 4 : 0;
            return new Size( textLinkSize.Width + textMarginSize.Width, textLinkSize.Height + textMarginSize.Height + windowPadding );
        } 
        #endregion //TextAreaSize
        
        #endregion //Base class methods

    }
}
