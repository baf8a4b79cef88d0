using System;
using System.Linq;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Metrics for the second visual style. Its default width is taken from the measured caption,
    /// and its caption area includes the caption buttons and the caption image.
    /// </summary>
    internal class WindowsLiveMessengerMetrics : DesktopAlertMetricsBase
    {

      
        #region Constants

        private static readonly Margins MAIN_IMAGE_MARGINS = new Margins(6, 15, 6, 4, false);
        private static readonly Margins CAPTION_AREA_MARGINS = new Margins(2, 1, 2, 1, false);
        private static readonly Margins TEXT_AREA_MARGINS = new Margins(2, 2, 2, 2, false);
        private static readonly Margins FOOTER_AREA_MARGINS = new Margins(4, 0, 4, 2, false);

        private static readonly int CAPTION_AREA_BORDER_WIDTH = 1;
        private static readonly int WINDOW_CLIENT_AREA_BORDER_WIDTH = 1;
        /// <summary>
        /// Minimum caption width used when no fixed width is set; the caption is widened to at
        /// least this value.
        /// </summary>
        private static readonly int defaultWindowWidth = 199;

        #endregion //Constants

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="WindowsLiveMessengerMetrics"/>
        /// </summary>
        /// <param name="windowInfo">The UltraDesktopAlertWindowInfo that this object encapsulates the metrics logic for.</param>
        internal WindowsLiveMessengerMetrics(UltraDesktopAlertWindowInfo windowInfo)
            : base(windowInfo)
        {
        }
        #endregion //Constructors

        #region Base class overrides

        #region Properties
        /// <summary>
        /// Retrieves the width of the border in pixels
        /// </summary>
        public override int BorderWidth
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Retrieves the default width of the window. The default width is used when the actual link(s) provided are smaller than the 
        /// default window width.
        /// </summary>
        public override int DefaultWindowWidth
        {
            get
            {
                // The default window width is derived from the caption area, so a long caption
                // widens the window, and the caption area itself is never narrower than
                // defaultWindowWidth.
                Size captionAreaSize = this.CaptionAreaSize;
                int borderWidth = this.BorderWidth * 2;
                int widthToReturn = captionAreaSize.Width + borderWidth;

                return widthToReturn;
            }
        }

        /// <summary>
        /// Retrieves the size of the DesktopAlertWindow.
        /// </summary>
        public override Size WindowSize
        {
            get
            {
                int width = this.WindowWidth;

                Size actualWindowSize = this.WindowInfo.DesktopAlertPropertyCache.FixedSizeResolved;
                int height = actualWindowSize.Height;
                // Only a fixed height of exactly zero triggers the computed height, unlike the
                // Office 2007 style, which tests for a height greater than zero.
                if ( 0 == height )
                {
                    int captionHeight = CaptionAreaSize.Height;
                    height = this.GetFullWindowHeight ( width, captionHeight);
                }

                return new Size(width, height);
            }
        }

        /// <summary>
        /// Retrieves the margins that will be added to the main image.
        /// </summary>
        public override Margins MainImageMargins
        {
            get
            {
                return MAIN_IMAGE_MARGINS;
            }
        }

        /// <summary>
        /// Retrieves the padding applied to the alert buttons.
        /// </summary>
        public override Size ButtonImagePadding
        {
            get
            {
                return Size.Empty;
            }
        }

        /// <summary>
        /// Retrieves the margins that will be applied to the CaptionArea.
        /// </summary>
        public override Margins CaptionAreaMargins
        {
            get
            {
                return CAPTION_AREA_MARGINS;
            }
        }

        /// <summary>
        /// Retrieves the margins that will be added to the TextArea.
        /// </summary>
        public override Margins TextAreaMargins
        {
            get
            {
                return TEXT_AREA_MARGINS;
            }
        }

        /// <summary>
        /// Retrieves the margins that will be applied to the footer area. This could include alert buttons and/or footer text.
        /// </summary>
        public override Margins FooterAreaMargins
        {
            get
            {
                return FOOTER_AREA_MARGINS;
            }
        }

        /// <summary>
        /// the size of the caption as it should look like in the HTML
        /// </summary>
        public Size CaptionAreaSize
        {
            get
            {
                Margins margins = new Margins (0, 0, 0, 0, false);
                Size captionSize = this.GetCaptionAreaSize(out margins);

                return captionSize;
            }
        }

        /// <summary>
        /// the size of the caption as it should look like in the HTML
        /// </summary>
        public Size GetCaptionAreaSize(out Margins margins)
        {
            Size linkSize = Size.Empty;
            return GetCaptionAreaSize(out margins, out linkSize);
        }

        /// <summary>
        /// the size of the caption as it should look like in the HTML as well as the link size of its text (if any).
        /// </summary>
        public Size GetCaptionAreaSize(out Margins margins, out Size linkSize)
        {
            linkSize = Size.Empty;

            // Determine the CaptionArea size.
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            UltraDesktopAlertWindow desktopAlertWindow = windowInfo.UltraDesktopAlertWindow;
            UltraDesktopAlert desktopAlert = windowInfo.DesktopAlert;

            // Cache our appearance now, for measurement purposes.  We will not dirty any property flags.
            AppearanceData appearanceData = new AppearanceData ();
            AppearancePropFlags linkMeasurementAppearanceProperties = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;

            desktopAlert.AppearanceManager.ResolveFormattedTextAppearance ( 
                                                                                DesktopAlertLinkType.Caption, 
                                                                                ref appearanceData, 
                                                                                ref linkMeasurementAppearanceProperties, 
                                                                                FormattedTextUIState.Normal,
                                                                                true,
                                                                                true,
                                                                                true);
            margins = this.CaptionAreaMargins;
            
            Size captionImageSize = windowInfo.DesktopAlertPropertyCache.CaptionAreaImageSizeResolved;
            Size buttonBoxAreaSize = this.ButtonBoxAreaSize;

            string caption = windowInfo.Caption;
            if (caption?.Length > 0)
                linkSize = DesktopAlertMetricsBase.GetLinkSize(caption, desktopAlertWindow, ref appearanceData, 0 );

            Size captionSize = Size.Empty;
            int captionImageWidth = captionImageSize.Width;
            if ( captionImageSize.Width > 0 )
            {
                // resolve the image alignment of the caption area
                AppearanceData appDataBogus = new AppearanceData();
                AppearancePropFlags appFlagsBogus = AppearancePropFlags.Image;
                desktopAlert.AppearanceManager.ResolveCaptionAreaAppearance(ref appDataBogus, ref appFlagsBogus);
                HAlign captionAlign = appDataBogus.ImageHAlign;

                // A centered caption image adds no width to the caption, because it is drawn
                // behind the text rather than beside it.
                captionImageWidth = captionAlign == HAlign.Center ? 0 : captionImageSize.Width;
            }
            int width = captionImageWidth + buttonBoxAreaSize.Width + linkSize.Width;
            int height = Math.Max ( captionImageSize.Height, buttonBoxAreaSize.Height );
            height = Math.Max ( height, linkSize.Height );

            captionSize.Width += width;
            captionSize.Height += height;
            captionSize.Width += margins.Width;
            captionSize.Height += margins.Height;
            // One extra pixel is added to the caption height for the line that separates the
            // caption from the client area.
            captionSize.Height += CAPTION_AREA_BORDER_WIDTH; //for apperance purposes, add an additional 1 pixel

            // the fixed size should overwrite anything we've computed so far - so round this out
            Size fixedWindowSize = desktopAlert.FixedSizeResolved;
            if ( fixedWindowSize.Width == 0 ) 
            {
                // Without a fixed width the caption width excludes the margins added above, since
                // the margins are overwritten here; it is never smaller than defaultWindowWidth.
                captionSize.Width = Math.Max ( width, defaultWindowWidth );
            }
            else
            {
                // With a fixed width the caption always spans the window's inner width, whatever
                // the measured text is.
                captionSize.Width = fixedWindowSize.Width - ( this.BorderWidth ) * 2;
            }
            
            return captionSize;
        }
        #endregion //Properties
        #endregion //Base class overrides

        #region Private methods

        #region GetFullWindowHeight
        /// <summary>
        /// Retrieves the height, in pixels, of the window.
        /// </summary>
        /// <returns></returns>
        private int GetFullWindowHeight(int windowWidth, int captionAreaHeight)
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            UltraDesktopAlertWindow desktopAlertWindow = windowInfo.UltraDesktopAlertWindow;

            if ( desktopAlertWindow == null )
                return 0;

            int width = windowWidth;
            width -= this.BorderWidth * 2;

            // Compute the sizes of the margin areas.
            Size textSize = this.TextAreaSize;
            int footerHeight = this.FooterAreaHeight; //Should include the height of the buttons
            
            Size imageSize = this.ImageAreaSize;

            int windowHeight = 0;
            // this includes the height of the caption and the height of the buttons
            windowHeight += captionAreaHeight;
            windowHeight += Math.Max ( imageSize.Height, textSize.Height );  
            windowHeight += footerHeight;

            // Account for borders
            windowHeight += this.BorderWidth * 2;
            // One more pixel for the border around the client area, in addition to the outer
            // window border.
            windowHeight += WINDOW_CLIENT_AREA_BORDER_WIDTH;

            return windowHeight;
        }
        #endregion //GetFullWindowHeight

        #endregion //Private methods

    }
}
