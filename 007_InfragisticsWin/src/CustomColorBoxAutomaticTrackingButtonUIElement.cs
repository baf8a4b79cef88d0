using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// This UI element represents special button 'Automatic' in CustomColorBox control.
	/// </summary>
	public class CustomColorBoxAutomaticTrackingButtonUIElement : CustomColorBoxSpecialButtonUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the CustomColorBoxAutomaticTrackingButtonUIElement class.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="color">CustomColorBoxAutomaticTrackingButtonUIElement color.</param>
		public CustomColorBoxAutomaticTrackingButtonUIElement(UIElement parent, Color color) 
			: this(parent, new CustomColor(color))
		{}

		/// <summary>
		/// Initializes a new instance of the CustomColorBoxAutomaticTrackingButtonUIElement class.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="color">CustomColorBoxAutomaticTrackingButtonUIElement color.</param>
		public CustomColorBoxAutomaticTrackingButtonUIElement(UIElement parent, CustomColor color) 
			: base(parent, color, false)
		{
			// The automatic button passes false for isCustomizable, so it never opens the colour
			// picker; its tool tip is a fixed resource string rather than its caption.
			this.ToolTip = Shared.SR.GetString("CustomColorToolTipAutomaticColor");
		}
		#endregion
	}
}
