/*
 * Vertical alignment choices; Default is listed first, so it is the zero value.
 */
namespace Infragistics.Win
{
	public enum VAlign
	{
		Default,
		Middle,
		Bottom,
		Top
	}
}
