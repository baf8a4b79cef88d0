/*
 * Defines role-property bit flags that combine with bitwise OR: ten single bits from 0x1 to 0x200,
 * plus None at zero.
 */
namespace Infragistics.Win.AppStyling.Definitions
{
	[System.Flags]
	public enum SupportedRoleProperties
	{
		None = 0,
		ButtonStyle = 0x1,
		BorderStyle = 0x2,
		Appearance = 0x4,
		Border = 0x8,
		BackColorDisabled = 0x10,
		Image = 0x20,
		ImageBackground = 0x40,
		Button = 0x80,
		Padding = 0x100,
		Color = 0x200
	}
}
