/*
 * Internal ids for composition and result strings and their read forms.
 */
namespace Infragistics.Win
{
	internal enum CompositionType
	{
		CompositionReadString,
		CompositionString,
		ResultReadString,
		ResultString
	}
}
