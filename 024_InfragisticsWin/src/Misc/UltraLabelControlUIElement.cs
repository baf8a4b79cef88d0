using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
namespace Infragistics.Win.Misc
{
	#region UltraLabelControlUIElement

	/// <summary>
	/// Represents a control-level element for UltraLabel.
	/// </summary>
	public class UltraLabelControlUIElement : ControlUIElementBase, IToolTipItem
	{
		#region Private Members

		private ImageAndTextUIElementEx imageAndTextElement;
		
		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates a new instance of the UltraLabelControlUIElement.
		/// </summary>
		public UltraLabelControlUIElement(UltraLabel label)
			: base(label, label)
		{
		}

		#endregion // Constructor

		#region Public Properties/Methods

		#region Label

		/// <summary>
		/// Returns the owning label.
		/// </summary>
		public UltraLabel Label
		{
			get { return this.Control as UltraLabel; }
		}

		#endregion // Label

		#region ImageAndTextElement

		// Made it public since derived classes will need to have access to this.
		// 
		/// <summary>
		/// Returns the embeddable UI element for the image and text.
		/// </summary>
		public ImageAndTextUIElementEx ImageAndTextElement
		{
			get
			{
				// Created once and reused, so positioning reuses the same child element across
				// layouts.
				if ( null == this.imageAndTextElement )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this );

				return this.imageAndTextElement;
			}
		}

		#endregion // ImageAndTextElement

		#region RectInsideBorders

		/// <summary>
		/// Area of the element minus borders, and other chrome.
		/// </summary>
		public override System.Drawing.Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rectResult = base.RectInsideBorders;

				UIElementBorderStyle borderStyle = this.BorderStyleInner;
				
				UltraLabel label = this.Label;
				// Only the inner border is subtracted here; the outer border is already removed by
				// the base rect.
				if ( null != label && UIElementBorderStyle.None != borderStyle )
				{
					UIElementBorderWidths widths = DrawUtility.CalculateBorderWidths(
						borderStyle, Border3DSide.All, this );

					rectResult.X		+= widths.Left;
					rectResult.Width	-= widths.Right	 + widths.Left;

					rectResult.Y		+= widths.Top;
					rectResult.Height	-= widths.Bottom + widths.Top;
				}

				// Padding shrinks each side, so a width padding of 3 removes 6 pixels of width.
				Size innerPadding = label.InnerBorderPadding;
				rectResult.Inflate( -innerPadding.Width, -innerPadding.Height );

				return rectResult;
			}
		}

		#endregion // RectInsideBorders

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraLabel label = this.Label;
				return label != null ? label.BorderStyleOuterResolved : UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle
		
		#region BorderStyleInner

		private UIElementBorderStyle BorderStyleInner
		{
			get
			{
				UltraLabel label = this.Label;
				return label != null ? label.BorderStyleInnerResolved : UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyleInner

		#region UIRole

		/// <summary>
		/// Returns the UIRole associated with this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetMainRole(this.Label);
			}
		}

		#endregion // UIRole

		#region Region

		/// <summary>
		/// Region
		/// </summary>
		public override Region Region
		{
			get
			{
				// The region follows the outer border shape so rounded styles clip at their
				// corners.
				return DrawUtility.CreateBorderRegion(
					this.rectValue,
					this.BorderStyle,
					Corners.All);
			}
		}

		#endregion Region

		#region ClipSelf

		// The base classes was checking for any style other than flat but we need to exclude
		// flat as well. Without this if you set the label BorderStyle to Flat, the text would be
		// clipped to not include the borders.
		//
		/// <summary>
		/// Returns a value indicating whether the element should have its region clipped to
		/// its own rect before doing any drawing.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				// Only rounded borders clip; flat and other square styles would otherwise clip the
				// text away from the border area.
				return DrawUtility.IsRoundedBorderStyle(this.BorderStyle);
			}
		}

		#endregion //ClipSelf

        #region ToolTipItem
        /// <summary>
        /// Controls whether the element is given an opportunity to display tooltips.
        /// </summary>
        public override IToolTipItem ToolTipItem
        {
            get { return this; }
            // The element is always its own tooltip item, so replacing it is refused.
            set { throw new System.NotSupportedException(); }
        }
        #endregion //ToolTipItem

        #region ToolTipText

        // Added so we could use the base ToolTipItem implementation to display the usage tip.
        //
        internal string ToolTipText
        {
            get
            {
                // Empty text means no tooltip; the full text is shown only when ellipsis is on and
                // the text was actually cut off.
                if (!this.Label.AutoEllipsis || this.ImageAndTextElement.TextElement.IsTextFullyVisible)
                    return String.Empty;

                return this.Label.Text;
            }
        }
        #endregion //ToolTipText

        #endregion // Public Properties/Methods

        #region Private Methods

        #region PositionChildElements

		/// <summary>
		/// Positions the image and text child element inside the borders.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// Children are cleared first so the single image and text element is never added
			// twice.
			this.ChildElements.Clear( );

			UltraLabel label = this.Label;
			if ( null == label )
				return;

			ImageAndTextUIElementEx imageAndTextElement = this.ImageAndTextElement;
			imageAndTextElement.Text				= label.Text;
			imageAndTextElement.HotkeyPrefix		= label.HotkeyStyle;
			imageAndTextElement.UseTextPlacement	= false;

			imageAndTextElement.WrapText			= label.WrapText;
			// Text is always multi-line; only wrapping follows the label setting.
			imageAndTextElement.MultiLine			= true;
			// Padding is moved down into the text for border drawing purposes
			imageAndTextElement.Padding				= label.Padding;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign 
				| AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
			// Only image and alignment properties are requested here; text trimming is resolved
			// separately when drawing.
			this.InitAppearance( ref appData, ref flags );

			imageAndTextElement.ImageHAlign	  = appData.ImageHAlign;
			imageAndTextElement.ImageVAlign   = appData.ImageVAlign;
			imageAndTextElement.TextHAlign	  = appData.TextHAlign;
			imageAndTextElement.TextVAlign	  = appData.TextVAlign;

			imageAndTextElement.ImageElement.ColorMaps = label.GetImageColorMapTable(appData.Image);
			// If Image in appearance is a native image type, then use it.
			// Image as well as color maps can be specified via appearance since we use the usercontrol
			// appearance to initialize label appearance.
			// 
			if ( appData.Image is Image )
				imageAndTextElement.Image = (Image)appData.Image;
			else
			{

			// When the appearance image is not an Image object, it is treated as a key into the
			// control's image list.
			ControlUIElementBase controlElement = this.ControlElement;
			if ( null != controlElement )
			{
				if ( this.Control is IImageListProvider )
					imageAndTextElement.Image = appData.GetImage( ((IImageListProvider)this.Control).ImageList );
				else if ( this.ControlElement.UltraControl is IImageListProvider )
					imageAndTextElement.Image = appData.GetImage( ((IImageListProvider)this.ControlElement.UltraControl).ImageList );
			}
			else
				imageAndTextElement.Image = null;
			}
			// ------------------------------------------------------------------------------------------------

			imageAndTextElement.ScaledImageSize		= label.GetImageSize( ref appData );
			imageAndTextElement.ScaleImage			= ScaleImage.UpOrDown;
			// The child is placed inside both borders and the inner padding, matching what auto
			// sizing measured.
			imageAndTextElement.Rect = this.RectInsideBorders;

			// Tracking rendered characters is what lets ToolTipText know whether the text was cut
			// off.
			imageAndTextElement.TextElement.TrackCharactersRendered = label.AutoEllipsis;

			this.ChildElements.Add(imageAndTextElement);
		}
		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Initializes the attributes
		/// </summary>
		/// <param name="appearance">The appearance to initialize.</param>
		/// <param name="requestedProps">The properties being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraLabel label = this.Label;

			if (null != label)
			{
				// The label resolves first so its defaults, such as left and top alignment, fill
				// values before the element's base resolution.
				label.ResolveAppearance( ref appearance, ref requestedProps );
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region DrawBorders

		/// <summary>
		/// Border drawing operations.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{

			base.DrawBorders(ref drawParams);

			// Now draw the inner borders
			UIElementBorderStyle borderStyle = this.BorderStyleInner;
				
			if (borderStyle != UIElementBorderStyle.None)
			{
				// The inner border is drawn inside the outer border and then moved inward by the
				// padding, so the padding sits between the two borders.
				Rectangle rectInScroll = base.RectInsideBorders;
				Color borderColor;

				switch( borderStyle )
				{
					case UIElementBorderStyle.Solid:
					case UIElementBorderStyle.Dashed:
					case UIElementBorderStyle.Dotted:

						borderColor = drawParams.AppearanceData.BorderColor;
						break;

					default:
					{
						// 3D styles use the 3D base color and fall back to the back color when
						// none is set.
						borderColor = drawParams.AppearanceData.BorderColor3DBase;

						// If border color is empty, get the BackColor
						if ( Color.Empty == borderColor)
							borderColor = drawParams.AppearanceData.GetBackColor(this.Enabled);

						break;
					}		
				}

				// Since the inner border is inside the inner border padding.
				// Calculate using inner border padding.
				//
				UltraLabel label = this.Label;
				if ( null != label && borderStyle != UIElementBorderStyle.None )
				{
					Size innerPadding = label.InnerBorderPadding;
					rectInScroll.Inflate( -innerPadding.Width, -innerPadding.Height );						
				}
				drawParams.DrawBorders(borderStyle, Border3DSide.All, borderColor, rectInScroll, drawParams.InvalidRect);
			}
		}
		#endregion // DrawBorders

		#region IToolTipItem.GetToolTipInfo

		// Added support for ToolTips
		ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
        {
            string toolTipText = this.ToolTipText;

            // An empty text leaves the incoming tooltip info unchanged.
            if (!String.IsNullOrEmpty(toolTipText))
                toolTipInfo.ToolTipText = toolTipText;

            return toolTipInfo;
        }
        #endregion //IToolTipItem.GetToolTipInfo

        #endregion // Private Methods
        
        #region RightToLeft
        /// <summary>
        /// RightToLeft
        /// </summary>
        public override RightToLeft RightToLeft
        {
            get { return this.Control.RightToLeft; }
        }
        #endregion //RightToLeft
    }
	#endregion // UltraLabelControlUIElement
}
