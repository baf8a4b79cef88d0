/*
 * Lists nine print document property identifiers, numbered 0 to 8 in declaration order.
 */
namespace Infragistics.Win.Printing
{
	public enum UltraPrintDocumentPropertyIds
	{
		Appearance,
		BorderSides,
		BorderStyle,
		Margins,
		Padding,
		ReverseTextOnEvenPages,
		TextCenter,
		TextLeft,
		TextRight
	}
}
