/*
 * Defines bit flags, one per component property, that combine with bitwise OR into one value. None
 * is zero and sets no flag.
 */
namespace Infragistics.Win.AppStyling.Definitions
{
	[System.Flags]
	public enum SupportedComponentProperties
	{
		None = 0,
		ResolutionOrder = 0x1,
		UseFlatMode = 0x2,
		UseOsThemes = 0x4,
		ViewStyle = 0x8,
		ButtonStyle = 0x10,
		Appearance = 0x20,
		BorderStyle = 0x40,
		Adornments = 0x80,
		Layout = 0x100,
		SizingSettins = 0x200,
		Behaviors = 0x400,
		Effects = 0x800,
		ApplicationStyle = 0x1000,
		BackColor = 0x2000,
		BackColorDisabled = 0x4000,
		Borders = 0x8000,
		CheckBoxGlyphInfo = 0x10000,
		ComboBoxMenuStyle = 0x20000,
		CustomProperties = 0x40000,
		FontData = 0x80000,
		HostControlIsGrid = 0x100000,
		RadioButtonGlyphInfo = 0x200000,
		ScrollBarLook = 0x400000,
		ShowBorders = 0x800000,
		UseOsSpecificDrawing = 0x1000000,
		/// <summary>
		/// All is 0x1FFFFFF, the 25 low bits set. That equals the OR of every single flag, from
		/// ResolutionOrder (0x1) through UseOsSpecificDrawing (0x1000000).
		/// </summary>
		All = 0x1FFFFFF
	}
}
