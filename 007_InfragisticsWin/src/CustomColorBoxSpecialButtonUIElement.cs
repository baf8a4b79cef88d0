using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// This UI element represents special buttons in CustomColorBox control.
	/// </summary>
	public class CustomColorBoxSpecialButtonUIElement : CustomColorBoxChildElement
	{
		#region Private Variables

		private ColorBoxUIElement colorBox;
		private string toolTipText;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CustomColorBoxSpecialButtonUIElement class.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="color">CustomColorBoxSpecialButtonUIElement color.</param>
		public CustomColorBoxSpecialButtonUIElement(UIElement parent, Color color)
			: this(parent, new CustomColor(color), false){}

		/// <summary>
		/// Initializes a new instance of the CustomColorBoxSpecialButtonUIElement class.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="color">CustomColorBoxSpecialButtonUIElement color.</param>
		/// <param name="isCustomizable">Customizable state.</param>
		public CustomColorBoxSpecialButtonUIElement(UIElement parent, CustomColor color, bool isCustomizable)
			: base (parent, color, isCustomizable){}
		#endregion
    
		#region Overriden Properties

        /// <summary>
        /// Falls back to the button's Text when no ToolTip has been set, so the caption doubles as
        /// the tip.
        /// </summary>
        internal override string ToolTipText
        {
            get
            {
               if (toolTipText == null)
					return Text;
               return toolTipText; 
            }
        }
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the tool tip text.
		/// </summary>
		public string ToolTip
		{
			get { return toolTipText; }
			set { toolTipText = value; }
		}
		#endregion

		#region Overriden Methods

		internal protected override bool OnMouseUp(MouseEventArgs e)
		{
			// Focus moves before the event fires, so handlers see this button as the focused
			// element.
			this.CustomColorBoxUIElement.FocusElement(this);
			this.CustomColorBoxUIElement.CustomColorBox.FireColorChanged(this.Color);
			base.OnMouseUp(e);
			return true;
		}

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear out child elements and start from scratch.
			this.ChildElements.Clear();

			// Position background and text elements.
			base.PositionChildElements();

			// Create main color round box element if doesn't not exist yet.
			if (this.colorBox == null)
			{
				this.colorBox = new ColorBoxUIElement(this);
				this.colorBox.AppearanceResolutionCallback = new ResolveAppearanceCallback(this.OnResolveColorBoxAppearance);
			}

			// Initialize color.
			this.colorBox.Color = this.Color;

			// Position round color box
			Rectangle rect = this.Rect;
			// The swatch sits 6 px from the left and 5 px from the top, at 12 x 12; a 23 px high
			// button leaves 6 px below it.
			this.colorBox.Rect = new Rectangle(rect.Left + 6, rect.Top + 5, 12, 12);
			this.ChildElements.Add(this.colorBox);
		}
		#endregion

		#region Private Methods

		private void OnResolveColorBoxAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// A transparent colour cannot be shown as a fill, so it is drawn as a green and white
			// backward-diagonal hatch; clearing each flag stops later resolution from overriding
			// it.
			if (this.Color == Color.Transparent)
			{
				appearance.BackColor  = Color.Green;
				requestedProps &= ~AppearancePropFlags.BackColor;

				appearance.BackColor2 = Color.White;
				requestedProps &= ~AppearancePropFlags.BackColor2;

				appearance.BackHatchStyle = BackHatchStyle.BackwardDiagonal;
				requestedProps &= ~AppearancePropFlags.BackHatchStyle;
			}

			// A default border is applied only when it is requested and nobody has set it already.
			if ((requestedProps & AppearancePropFlags.BorderColor) == AppearancePropFlags.BorderColor
				&& !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appearance.BorderColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}
		#endregion
	}
}
