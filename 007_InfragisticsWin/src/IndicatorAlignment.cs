/*
 * Three indicator alignments; Far is declared first, so it is the zero default.
 */
namespace Infragistics.Win
{
	public enum IndicatorAlignment
	{
		Far,
		Near,
		Center
	}
}
