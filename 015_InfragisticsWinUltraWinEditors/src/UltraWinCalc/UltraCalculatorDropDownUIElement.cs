namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Represents the ui element for the UltraCalculatorDropDown control.
	/// </summary>
	public class UltraCalculatorDropDownUIElement : EditorWithTextDropDownControlUIElementBase
    {
		/// <summary>
		/// Initializes a new instance of the UltraCalculatorDropDownUIElement class.
		/// </summary>
		/// <param name="control"><see cref="UltraCalculatorDropDown"/></param>
		public UltraCalculatorDropDownUIElement(UltraCalculatorDropDown control)
            : base(control)
		{
		}
	}
}
