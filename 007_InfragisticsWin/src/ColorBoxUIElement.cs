using System.Drawing;

namespace Infragistics.Win
{
	#region ColorBoxUIElement

	/// <summary>
	/// The UIElement that shows a selected color.
	/// </summary>
	public class ColorBoxUIElement : UIElement
	{
		private ResolveAppearanceCallback  appearanceResolutionCallback = null;
		/// <summary>
		/// Shown until Color is assigned.
		/// </summary>
		private System.Drawing.Color   color = SystemColors.Control;

		/// <summary>
		/// Constructs the element.
		/// </summary>
		/// <param name="parent">The parent element.</param>
		public ColorBoxUIElement(UIElement parent)			: base( parent )
		{
		}

		/// <summary>
		/// Returns the border style of the UIElement depending on the specified appearance.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				return UIElementBorderStyle.Solid;
			}
		}

		/// <summary>
		/// Initializes the appearance of this UIElement.
		/// </summary>
		/// <param name="appearance">The appearance object to update.</param>
		/// <param name="requestedProps">The required properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The picked color goes first so the callback can still override it.
			appearance.BackColor = this.Color;

			if ( appearanceResolutionCallback != null )
				appearanceResolutionCallback(ref appearance, ref requestedProps );

			// Falls back to transparent only when the back color is still requested and nothing
			// has set it.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor && 
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = System.Drawing.Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			// Set the opaque alpha value so the color the user picked shows up.
			//
			appearance.BackColorAlpha = Alpha.Opaque;
			// Cleared unconditionally so later resolution cannot replace the picked color or its
			// opaque alpha.
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.BackColorAlpha );

			// Prevent requests for fore alpha as well.
			// 
			requestedProps &= ~AppearancePropFlags.ForeAlpha;
		}

		internal System.Drawing.Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

		internal ResolveAppearanceCallback AppearanceResolutionCallback
		{
			get
			{
				return this.appearanceResolutionCallback;
			}
			set
			{
				this.appearanceResolutionCallback = value;
			}
		}
	}

	#endregion ColorBoxUIElement
}
