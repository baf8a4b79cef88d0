using System;
using System.Linq;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinDesktopAlert
{
    /// <summary>
    /// Utility class that encapsulates measurement and layout related functions.
    /// </summary>
    internal class Office2007Metrics : DesktopAlertMetricsBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="Office2007Metrics"/>
        /// </summary>
        /// <param name="windowInfo">The UltraDesktopAlertWindowInfo that this object encapsulates the metrics logic for.</param>
        internal Office2007Metrics(UltraDesktopAlertWindowInfo windowInfo)
            : base(windowInfo)
        {
        }
        #endregion // Constructors

        #region Base class overrides

        #region Properties
        /// <summary>
        /// Gets the width of the alert border
        /// </summary>
        public override int BorderWidth
        {
            get
            {
                // This style draws a one-pixel border; every width and height calculation removes
                // it twice, once for each side.
                return 1;
            }
        }

        /// <summary>
        /// Retrieves the height of the Grip area (The area where the split button will be visible.)
        /// </summary>
        public static int GripAreaHeight
        {
            get
            {
                return GRIP_AREA_HEIGHT;
            }
        }

        /// <summary>
        /// Retrieves the amount of space between the grip areas edge and indicator.
        /// </summary>
        public static int GripIndicatorOffset
        {
            get
            {
                return GRIP_INDICATOR_OFFSET;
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
                return defaultSizeOffice2007.Width;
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

                int height;
                // A fixed height greater than zero overrides the computed height, even when the
                // content needs more room.
                if (actualWindowSize.Height > 0)
                    height = actualWindowSize.Height;
                else
                    height = GetFullWindowHeight(width);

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
                Margins margins = null;
                Size captionSize = this.GetCaptionAreaSize(out margins);

                return captionSize;
            }
        }

        /// <summary>
        /// the size of the caption as it should look like in the HTML
        /// </summary>
        public Size GetCaptionAreaSize(out Margins margins)
        {
            // Determine the CaptionArea size.
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            UltraDesktopAlertWindow desktopAlertWindow = windowInfo.UltraDesktopAlertWindow;
            UltraDesktopAlert desktopAlert = windowInfo.DesktopAlert;

            margins = new Margins(0, 0, 0, 0, false);
            string caption = this.WindowInfo.Caption;
            if ( null == caption || 0 == caption.Length ) //if we don't have any caption just return.
                return Size.Empty;

            margins = this.CaptionAreaMargins;

            // Determine the amount of space (width) available to play with.
            int availableWidth = this.WindowWidth;
            availableWidth -= this.BorderWidth * 2;
            availableWidth -= this.ImageAreaSize.Width;
            // The caption shares its row with the image and the caption buttons, so both widths
            // are taken from the width available to the caption text.
            availableWidth -= this.ButtonBoxAreaSize.Width;
            availableWidth -= margins.Width;

            // Cache our appearance now, for measurement purposes.  We will not dirty any property flags.
            AppearanceData appearanceData = new AppearanceData();
            AppearancePropFlags linkMeasurementAppearanceProperties = DesktopAlertMetricsBase.LinkMeasurementAppearanceProperties;
            desktopAlert.AppearanceManager.ResolveFormattedTextAppearance ( 
                                                                                DesktopAlertLinkType.Caption, 
                                                                                ref appearanceData, 
                                                                                ref linkMeasurementAppearanceProperties, 
                                                                                FormattedTextUIState.Normal,
                                                                                true,
                                                                                true,
                                                                                true);
            // Determine the caption rect.
            Size captionLinkSize = DesktopAlertMetricsBase.GetLinkSize(caption, desktopAlertWindow, ref appearanceData, availableWidth );
            Size captionSize = new Size ( captionLinkSize.Width + margins.Width, captionLinkSize.Height + margins.Height );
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
        private int GetFullWindowHeight(int windowWidth)
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;
            UltraDesktopAlertWindow desktopAlertWindow = windowInfo.UltraDesktopAlertWindow;
            
            // Without a window there is nothing to measure against, so the height is reported as
            // zero.
            if (desktopAlertWindow == null)
                return 0;

            // Compute the sizes of the margin areas.
            Size captionSize = this.CaptionAreaSize;
            Size textSize = this.TextAreaSize;
            int footerHeight = this.FooterAreaHeight;
            int gripAreaHeight = GripAreaHeight;
            Size buttonSize = this.ButtonBoxAreaSize;

            Size imagSize = this.ImageAreaSize;

            int windowHeight = 0;
            //  Add the space for the windowgrip
            windowHeight += gripAreaHeight;
            // The caption row is as tall as the taller of the caption text and the caption
            // buttons.
            int captionHeight = Math.Max(captionSize.Height, buttonSize.Height);
            int textHeight  = captionHeight + textSize.Height;

            // The image stands beside the caption and text stack, so the taller of the two counts.
            // Example: a 46-pixel image next to an 18-pixel caption plus 30 pixels of text gives
            // 48.
            windowHeight += Math.Max(imagSize.Height, textHeight);
            // Add the height of the footer
            windowHeight += footerHeight;
            
            // next add the border
            windowHeight += this.BorderWidth * 2;

            return windowHeight;
        }
        #endregion //GetFullWindowHeight

        #endregion //Private methods

        #region Constants

        /// <summary>
        /// Height in pixels of the grip strip that is added above all other content in the window
        /// height.
        /// </summary>
        private static readonly int GRIP_AREA_HEIGHT = 7;
        private static readonly int GRIP_INDICATOR_OFFSET = 1;
        /// <summary>
        /// Margins are given in left, right, top, bottom order as passed to the Margins
        /// constructor.
        /// </summary>
        private static readonly Margins MAIN_IMAGE_MARGINS = new Margins (6, 4, 6, 4, false);
        private static readonly Margins CAPTION_AREA_MARGINS = new Margins(2, 7, 2, 0, false);
        private static readonly Margins TEXT_AREA_MARGINS = new Margins (2, 0, 2, 2, false);
        private static readonly Margins FOOTER_AREA_MARGINS = new Margins(4, 0, 4, 7, false);

        #endregion //Constants

    }
}
