/*
 * Selects which area of a page section GetSectionArea returns; the print document asks for
 * WithinPadding.
 */
namespace Infragistics.Win.Printing
{
	public enum PageSectionArea
	{
		WithinPadding,
		WithinBorders,
		WithinMargins,
		EntireSection,
		Overall
	}
}
