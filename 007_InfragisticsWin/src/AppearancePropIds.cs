/*
 * Numeric ids for appearance properties: consecutive values 1 to 34, then 1000 to 1003 for the
 * collection, appearance and style name entries. They are plain numbers, not bits, and do not
 * match AppearancePropFlags values; FontData is one id here but six bits there.
 */
namespace Infragistics.Win
{
	public enum AppearancePropIds
	{
		BackColor = 1,
		ForeColor = 2,
		BorderColor = 3,
		FontData = 4,
		TextHAlign = 5,
		TextVAlign = 6,
		ImageHAlign = 7,
		ImageVAlign = 8,
		Image = 9,
		ImageTransparentColor = 10,
		ImageBackgroundOrigin = 11,
		ImageBackgroundStyle = 12,
		ImageBackground = 13,
		ImageBackgroundAlpha = 14,
		ImageAlpha = 15,
		AlphaLevel = 16,
		BackColorAlpha = 17,
		ForegroundAlpha = 18,
		BorderAlpha = 19,
		Cursor = 20,
		ForeColorDisabled = 21,
		BackColorDisabled = 22,
		BackColor2 = 23,
		BackColorDisabled2 = 24,
		BackGradientStyle = 25,
		TextTrimming = 26,
		BorderColor3DBase = 27,
		ThemedElementAlpha = 28,
		BackHatchStyle = 29,
		BackGradientAlignment = 30,
		ImageBackgroundStretchMargins = 31,
		ImageBackgroundDisabled = 32,
		BorderColor2 = 33,
		ResolveAppearanceHashCode = 34,
		AppearancesCollection = 1000,
		Appearance = 1001,
		StyleLibraryName = 1002,
		StyleResourceName = 1003
	}
}
