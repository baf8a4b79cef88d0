namespace Infragistics.Win.Misc
{
    using System.Drawing;
	using Infragistics.Win.Misc.UltraWinDesktopAlert;
	using Infragistics.Win;
	using System.Drawing.Imaging;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// Element for the visual indicator that the Grip area is available to Click and Drag the window to a new location.
	/// </summary>
	public class GripIndicatorUIElement : DesktopAlertImageUIElementBase
    {
        /// <summary>
        /// Alpha applied to the red parts of the default glyph, so those marks come out faint.
        /// </summary>
        private static readonly byte OPACITY_LIGHT = 32;    // = 0.125 * 256, where 256 is the range of some color component
        /// <summary>
        /// Alpha applied to the black and white parts of the default glyph, so those marks are
        /// nearly opaque.
        /// </summary>
        private static readonly byte OPACITY_DARK = 224;    // = 0.875 * 256, where 256 is the range of some color component
        
        /// <summary>
        /// These constants are the fixed size reported by ElementSize and used for layout by
        /// GripAreaUIElement.
        /// </summary>
        private const int ELEMENT_WIDTH_MIN = 35;
        private const int ELEMENT_HEIGHT_MIN = 3;

		/// <summary>
		/// Inherited constructor with a parent parameter.
		/// </summary>
		/// <param name="parentElement">A reference to the parent element.</param>
		/// <param name="image">The image from which the new <see cref="DesktopAlertImageUIElementBase"/> will be initialized.</param>
        public GripIndicatorUIElement(GripAreaUIElement parentElement, Image image)
            : base(parentElement, image, Size.Empty)
        {
            // The base is first given Size.Empty. Initialize is then called here so that the
            // overriding version resolves the image, colors and fixed size.
            Initialize(image, GripIndicatorUIElement.ElementSize);
        }

		/// <summary>
		/// Returns the initial size of the element.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This read-only static property should be used to determine the sizing of an element in instances where the constructor will be invoked to determine the initial sizing relationships of elements before instantiating the element. An example of this would a custom parent element implementation where the constructor of the parent invoked its own child element fragment assignment code and needed to create an "empty" instance of a child element to determine "aspect ratio" within its constructor.</p>
		/// <seealso cref="Infragistics.Win.Office2007UIElementBase.BorderSize"/>
		/// </remarks>
		public static Size ElementSize
		{
			get { return new Size(GripIndicatorUIElement.ELEMENT_WIDTH_MIN, GripIndicatorUIElement.ELEMENT_HEIGHT_MIN); }
		}

        #region Initialize

        /// <summary>
        /// Prepares the instance for use.
        /// </summary>
        /// <param name="image">The image to use for the image element.</param>
        /// <param name="imageSize">The unscaled size of the image, which will never be larger than the size of the image.</param>
        public override void Initialize(Image image, Size imageSize)
        {
            UltraDesktopAlert da = this.DesktopAlert;

            // Scaling is turned off, so the glyph is drawn at the fixed ElementSize.
            this.Scaled = false;
            ColorMap[] colorMaps = null;

            // If we are resolving default image from the appearancing system, take that opportunity to apply adaptive transparency.
            if (da != null)
            {
                // Only Image and ForeColor are requested, and they go into a scratch appearance,
                // because nothing else is needed here.
                AppearanceData dummyAppearance = new AppearanceData();
                AppearancePropFlags propFlags = AppearancePropFlags.Image | AppearancePropFlags.ForeColor;
                da.AppearanceManager.ResolveGripAreaAppearance(ref dummyAppearance, ref propFlags);

                // A custom image from the appearance is used as supplied. Only the built-in bitmap
                // is recolored.
                bool useDefaultImage = !(dummyAppearance.Image is Image);
                image = useDefaultImage ? da.ImageManager.GetBitmap(ImageName.GripIndicator) : dummyAppearance.Image as Image;

                // Only do the lightening transformation of the default image.
                if (useDefaultImage)
                {
                    Color foreColor = dummyAppearance.ForeColor;

                    // On the default glyph, black becomes the fore color at alpha 224, white stays
                    // white at alpha 224, and red becomes the fore color at alpha 32.
                    Color darkOpacityColor     = Color.FromArgb(GripIndicatorUIElement.OPACITY_DARK,  foreColor);
                    Color blackOpacityColor    = Color.FromArgb(GripIndicatorUIElement.OPACITY_DARK,  Color.White);   
                    Color lightOpacityColor    = Color.FromArgb(GripIndicatorUIElement.OPACITY_LIGHT, foreColor);
                    
                    colorMaps = new ColorMap[3];
                    colorMaps[0] = new ColorMap();
                    colorMaps[0].OldColor = Color.Black;
                    colorMaps[0].NewColor = darkOpacityColor;

                    colorMaps[1] = new ColorMap();
                    colorMaps[1].OldColor = Color.White;
                    colorMaps[1].NewColor = blackOpacityColor;
          
                    colorMaps[2] = new ColorMap();
                    colorMaps[2].OldColor = Color.Red;
                    colorMaps[2].NewColor = lightOpacityColor;
                }
            }

            // ColorMaps is assigned after base initialization. When a custom image is used or
            // there is no alert, null is assigned, which clears any maps left from an earlier
            // default image.
            base.Initialize(image, GripIndicatorUIElement.ElementSize);
            this.ColorMaps = colorMaps;
        }

        #endregion //Initialize

        #region Drawing

		#region DrawImageBackground

		/// <summary>
		/// Draws the background behind the actual Image.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{	
		}

		#endregion //DrawImageBackground

		#region DrawBackColor
		/// <summary>
		/// Overridden. Draws no back color so that only the indicator image is rendered.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

		#endregion //DrawBackColor

		#endregion //Drawing
	}

}
