namespace Infragistics.Win
{
	using System.Drawing;
	using System.Windows.Forms;


	/// <summary>
	/// Represents an indicator for a check box
	/// </summary>
	public class CheckIndicatorUIElement : UIElement
	{
		/// <summary>
		/// Supplies the check state and draw states; the owning check box passes itself here.
		/// </summary>
		private IButtonDrawStateSource buttonDrawStateSource;
		private bool threeState = false;
        /// <summary>
        /// Nullable so the glyph type is looked up from the parent once and then cached.
        /// </summary>
        private GlyphType? glyphType;

		/// <summary>
		/// Initializes a new <see cref="CheckIndicatorUIElement"/>
		/// </summary>
		/// <param name="parent">The parent element</param>
		/// <param name="buttonDrawStateSource">The source of the draw state</param>
		public CheckIndicatorUIElement(UIElement parent, IButtonDrawStateSource buttonDrawStateSource) : base(parent)
		{
			this.buttonDrawStateSource = buttonDrawStateSource;
		}

		/// <summary>
		/// Draws the background for this element within the clip region
		/// specified by the drawParams object.
		/// </summary>
		/// <param name="drawParams">The object containing the clip region, drawing surface and appearance</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The indicator does not draw a back color.
			return;
		}

		/// <summary>
		/// Draws the image background for this element within the clip region
		/// specified by the drawParams object.
		/// </summary>
		/// <param name="drawParams">The object containing the clip region, drawing surface and appearance</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Draws the borders for this element within the clip region
		/// specified by the drawParams object.
		/// </summary>
		/// <param name="drawParams">The object containing the clip region, drawing surface and appearance</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Draws the foreground for this element within the clip region
		/// specified by the drawParams object.
		/// </summary>
		/// <param name="drawParams">The object containing the clip region, drawing surface and appearance</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Read once up front; the scaled print path uses this value for the check box glyph.
			ButtonState buttonState = this.buttonDrawStateSource.ButtonDrawState;
			
			// When printing with a page scale, the indicator is drawn at (0, 0) into an in-memory
			// bitmap which is then drawn into the element's area.
			if (drawParams.IsPrint && 1f != drawParams.Graphics.PageScale)
			{
				Rectangle rect = this.Rect;
				int width = rect.Width;
				int height = rect.Height;

				using (Bitmap bitmap = new Bitmap(width, height))
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					// The bitmap starts transparent, so the back colour is painted first to keep
					// the glyph from showing whatever lies beneath.
					DrawUtility.DrawBackColor(drawParams.ControlElement != null
						? drawParams.ControlElement.Control
						: null,
						graphics, ref drawParams.AppearanceData, new Rectangle(0, 0, width, height), new Rectangle(0, 0, width, height), this.Enabled);

					switch (this.GlyphType)
					{
						case GlyphType.CheckBox:
						// Any unknown glyph type draws as a check box.
						default:
						{
							// Indeterminate needs its own mixed glyph; checked and unchecked come
							// through the button state flags.
							if (this.buttonDrawStateSource.CheckState == CheckState.Indeterminate)
							{
								ControlPaint.DrawMixedCheckBox(graphics, new Rectangle(0, 0, width, height), buttonState);
							}
							else
							{
								ControlPaint.DrawCheckBox(graphics, new Rectangle(0, 0, width, height), buttonState);
							}
						}
						break;
						case GlyphType.RadioButton:
						{
							ControlPaint.DrawRadioButton(graphics, new Rectangle(0, 0, width, height), this.buttonDrawStateSource.ButtonDrawState);
						}
						break;
					}

					// Source rectangle in pixels of the bitmap, destination in page units, so the
					// scale applies once.
					drawParams.Graphics.DrawImage(bitmap, 
						drawParams.ElementDrawingRect,
						0, 0, width, height, GraphicsUnit.Pixel);
				}
			}
			else
			{
				switch (this.GlyphType)
				{
					case GlyphType.CheckBox:
					default:
					{
						if (this.buttonDrawStateSource.CheckState == CheckState.Indeterminate)
						{
							drawParams.DrawMixedCheckBox(this.rectValue, this.buttonDrawStateSource);
						}
						else
						{
							drawParams.DrawCheckBox(this.rectValue, this.buttonDrawStateSource);
						}
					}   
					break;
					case GlyphType.RadioButton:
					{
						drawParams.DrawRadioButton(this.rectValue, this.buttonDrawStateSource);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Draws the element using XPTheme
		/// </summary>
		/// <param name="drawParams">The object containing the clip region and drawing surface</param>
		/// <returns>Returns a boolean indicating whether the element was drawn by theme or not.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// If we are drawing an embeddable editor in a context without any appearance (like a tooltip), we don't want 
			// to draw the checkbox/radio button themed even if we currently have a different setting.
			if (0 == drawParams.AppearanceData.ThemedElementAlpha)
			{
				GlyphInfoBase glyphInfo = UIElementDrawParams.GetGlyphInfo(
					this.GlyphType, this );

				if (glyphInfo != null)
				{
					StandardGlyphInfo compareGlyph = this.GlyphType == GlyphType.RadioButton
						? UIElementDrawParams.StandardRadioButtonGlyphInfo
						: UIElementDrawParams.StandardCheckBoxGlyphInfo;

					if (glyphInfo != compareGlyph)
						return false;
				}
			}

			// Returning false from the theme call lets the base fall back to the unthemed drawing.
			switch (this.GlyphType)
			{
				case GlyphType.CheckBox:
				default:
				{
					return XPThemes.Button.DrawCheckBox(ref drawParams, this.Rect, drawParams.InvalidRect,
						this.buttonDrawStateSource.ElementButtonState, this.buttonDrawStateSource.CheckState);
				}

				case GlyphType.RadioButton:
				{
					return XPThemes.Button.DrawRadioButton(ref drawParams, this.Rect, drawParams.InvalidRect,
						this.buttonDrawStateSource.ElementButtonState);
				}
			}
		}

		internal bool ThreeState
		{
			get {
				return this.threeState;
			}
			set {
				this.threeState = value;
			}
		}

		/// <summary>
		/// Returns false so the element will not be clipped to the clip region.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Clips only when the clip rect differs from the element rect, since the theme may
				// paint beyond the element rect.
				return this.Rect != this.ClipRect;
			}
		}

		/// <summary>
		/// Gets the region of the check indicator. This takes into account that the XPTheme may draw outside the element's rect.
		/// </summary>
		public override Region Region
		{
			get
			{
				// Built from ClipRect rather than Rect so a themed glyph drawn past the bounds is
				// still covered.
				return new Region(this.ClipRect);
			}
		}

        
        private GlyphType GlyphType
        {
            get
            {
                // Resolved lazily because the parent is not a typed field; any parent other than
                // CheckBoxUIElement yields the default glyph type.
                if (this.glyphType.HasValue == false)
                {
                    CheckBoxUIElement checkBoxUIElement = this.parentElement as CheckBoxUIElement;
                    this.glyphType = checkBoxUIElement != null ? checkBoxUIElement.GlyphType : default(GlyphType);
                }

                return this.glyphType.Value;
            }
        }
	}
}
