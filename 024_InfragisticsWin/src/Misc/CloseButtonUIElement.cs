using System;
using System.Text;

namespace Infragistics.Win.Misc
{
    using System.Drawing;
	using System.Drawing.Imaging;

	using Infragistics.Win.Misc.UltraWinDesktopAlert;
	using Infragistics.Shared;

	/// <summary>
	/// A button element that closes the Desktop Alert when clicked on.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// A button element that represents a close glyph button. Clicking it notifies the owning <see cref="UltraDesktopAlert"/> of a close button click for the <see cref="UltraDesktopAlertWindow"/> the element belongs to.
	/// </para>
	/// </remarks>
	/// <seealso cref="DesktopAlert"/>
	/// <seealso cref="UltraDesktopAlertWindowUIElement"/>
    public class CloseButtonUIElement : DesktopAlertButtonUIElementBase
    {
        /// <summary>
        /// Inherited constructor with a parent parameter.
        /// </summary>
        /// <param name="parentElement">A reference to the parent element.</param>
        public CloseButtonUIElement(UIElement parentElement)
            : base(parentElement)
        {
        }

		#region DesktopAlertButtonType

		/// <summary>
		/// This value makes the base OnClick report a close button click to the alert.
		/// </summary>
		internal override DesktopAlertButtonType DesktopAlertButtonType
		{
			get { return DesktopAlertButtonType.CloseButton; }
		}

		#endregion //DesktopAlertButtonType

		#region ToolTipText

		internal override string ToolTipText
		{
			get { return SR.GetString("DesktopAlertCloseButtonUIElement_ToolTipText"); }
		}

		#endregion //ToolTipText

		#region Methods

		#region InitAppearance
        /// <summary>
        /// Overridden. Intializes its appearance. Gets the DesktopAlert instance and the DesktopAlertControl and calls the ResolveStockButtonAppearance of appearance manager.
        /// <seealso cref="UIElement.ResolveAppearance(ref AppearanceData,ref AppearancePropFlags)"/>
        /// <seealso cref="ResolveAppearanceContext"/>
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraDesktopAlert uda = this.DesktopAlert;
            UltraDesktopAlertWindow udaWindow = this.DesktopAlertControl;
            // The stock close-button appearance is resolved using the current hot-tracked or
            // pressed state.
            if (uda != null && udaWindow != null)
                uda.AppearanceManager.ResolveStockButtonAppearance(ref appearance, ref requestedProps, this.State, DesktopAlertButtonType.CloseButton);
        }
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Overridden. To draw an appropriate Close Glyph, it creates the image element, sets its colormaps and rectangle, and adds it to the childelements collection.
		/// </summary>
         protected override void PositionChildElements()
        {
            UltraDesktopAlertWindowInfo windowInfo = this.WindowInfo;

            if (windowInfo == null)
                return;

            UltraDesktopAlert da = this.DesktopAlert;
            bool isOffice2007Style = windowInfo.DesktopAlertPropertyCache.IsOffice2007Style;

            // The children are captured before the collection is reset, so the image element can
            // be reused.
            UIElementsCollection childElements = this.ChildElements;

            this.childElementsCollection = null;

            // Resolve image, if an image was not supplied this will return default from base class.
            //
            AppearanceData appData = new AppearanceData();           
            AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ForeColor;
            // The button's own InitAppearance is used here only to find the image and fore color
            // for the glyph.
            this.InitAppearance(ref appData, ref flags);

            bool useDefaultImage = !(appData.Image is Image);
            Color resolvedColor = appData.ForeColor;

            // If the image was not specified as a property value and the foreground color is fully transparent,
            // don't even create the element.
            if (useDefaultImage && resolvedColor.A == 0)
                return;

            // The default glyph depends on the resolved style: the Office 2007 bitmap or the
            // Windows Live Messenger bitmap.
            Image image = useDefaultImage ? (isOffice2007Style ? da.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.CloseButton_Office2007) : da.ImageManager.GetBitmap(UltraWinDesktopAlert.ImageName.CloseButton_WindowsLiveMessenger)) : appData.Image as Image;
			DesktopAlertImageUIElementBase imageUIElement = null;

            // The image is clamped to the alert's maximum button image size. For example, a 16x16
            // image with a 12x12 maximum becomes 12x12, and it never grows.
            Size imageSize = image.Size;
            Size maxSize   = da.ButtonImageSizeResolved;
            imageSize.Width  = Math.Min( imageSize.Width, maxSize.Width );
            imageSize.Height = Math.Min( imageSize.Height, maxSize.Height );

            // Reuse an existing image element if there is one.
            imageUIElement = UIElement.ExtractExistingElement(childElements, typeof(DesktopAlertImageUIElementBase), true) as DesktopAlertImageUIElementBase;

            if (imageUIElement == null)
                imageUIElement = new DesktopAlertImageUIElementBase(this, image, imageSize);
            else
                imageUIElement.Initialize(image, imageSize);

            
            if (useDefaultImage)
            {
                Color[] theColors = null;

                // The Office 2007 glyph uses seven marker colors. The other glyph uses only black
                // and white.
                if (isOffice2007Style)
                    theColors = new Color[] { Color.Black, Color.White, Color.Red, Color.FromArgb(0, 255, 0), Color.Blue, Color.Cyan, Color.Magenta };
                else
                    theColors = new Color[] { Color.Black, Color.White };

                Color[] backColors = new Color[theColors.Length];
                // Alpha values are matched to the marker colors by index. Indices 0 and 1 are not
                // used, because black maps to the fore color and white to transparent. Red, for
                // example, becomes the fore color at alpha 192.
                int[] alphaComponent = new int[] { 255, 0, 192, 128, 64, 32, 16 };

                ColorMap[] colormaps = new ColorMap[theColors.Length];
                for (int i = 0; i < backColors.Length; i++)
                {
                    if (i == 0)
                        backColors[i] = resolvedColor;
                    else if (i == 1)
                        backColors[i] = Color.Transparent;
                    else if (isOffice2007Style)
                        backColors[i] = Color.FromArgb(alphaComponent[i], resolvedColor);

                    colormaps[i] = new ColorMap();
                    colormaps[i].OldColor = theColors[i];
                    colormaps[i].NewColor = backColors[i];
                }

                imageUIElement.ColorMaps = colormaps;
            }

            Rectangle insideRect = this.RectInsideButtonBorders;
            
            // Position the GlyphElement within the element.
            //
            Rectangle imageRect = insideRect;
            // The glyph is centred inside the button borders. For example, a Left of 0 and a Width
            // of 20 with a 12-pixel image gives X = 10 - 6 = 4.
            imageRect.X = insideRect.Left + (insideRect.Width / 2) - (imageSize.Width / 2);

            imageRect.Y = insideRect.Top + (insideRect.Height / 2) - (imageSize.Height / 2);
            imageRect.Size = imageSize;

            imageUIElement.Rect = imageRect;
            this.ChildElements.Add(imageUIElement);
        }

		#endregion //PositionChildElements

		#endregion //Methods
	}
}
