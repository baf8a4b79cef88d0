/*
 * Combinable bit flags; Default is zero, meaning no property bit is set.
 */
namespace Infragistics.Win.AppStyling
{
	[System.Flags]
	public enum StyleProperty
	{
		Default = 0,
		BorderStyle = 0x1,
		ButtonStyle = 0x2
	}
}
