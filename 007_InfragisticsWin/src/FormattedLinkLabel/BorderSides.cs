/*
 * Bit flags for box sides: All sets the four side bits, while None has its own bit.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	[System.Flags]
	public enum BorderSides
	{
		Default = 0,
		Bottom = 0x1,
		Left = 0x2,
		Right = 0x4,
		Top = 0x8,
		None = 0x10,
		All = Bottom | Left | Right | Top
	}
}
