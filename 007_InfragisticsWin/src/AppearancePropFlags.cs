/*
 * Bit flags naming appearance properties, one bit per property, with combined names that OR
 * several bits. The type is backed by long because bits pass 2^31: ThemedElementAlpha is 2^31 and
 * ImageAtop is 2^47.
 */
using System;
using System.Runtime.InteropServices;
namespace Infragistics.Win
{
	[ComVisible(false), Flags]
	public enum AppearancePropFlags : long
	{
		None = 0L,
		BackColor = 1L,
		ForeColor = 2L,
		BorderColor = 4L,
		FontName = 8L,
		TextHAlign = 16L,
		TextVAlign = 32L,
		ImageHAlign = 64L,
		ImageVAlign = 128L,
		Image = 256L,
		UseImageTransparent = 512L,
		ImageBackgroundOrigin = 1024L,
		ImageBackgroundStyle = 2048L,
		ImageBackground = 4096L,
		ImageBackgroundAlpha = 8192L,
		ImageAlpha = 16384L,
		AlphaLevel = 32768L,
		BackColorAlpha = 65536L,
		ForegroundAlpha = 131072L,
		/// <summary>
		/// ForeAlpha is an alias sharing the ForegroundAlpha bit.
		/// </summary>
		ForeAlpha = ForegroundAlpha,
		BorderAlpha = 262144L,
		ForeColorDisabled = 524288L,
		BackColorDisabled = 1048576L,
		FontBold = 2097152L,
		FontItalic = 4194304L,
		FontUnderline = 8388608L,
		FontStrikeout = 16777216L,
		FontSize = 33554432L,
		/// <summary>
		/// 65011720 = FontName | FontBold | FontItalic | FontUnderline | FontStrikeout | FontSize
		/// (8 + 2097152 + 4194304 + 8388608 + 16777216 + 33554432); TextFont aliases it.
		/// </summary>
		FontData = 65011720L,
		TextFont = FontData,
		BackColor2 = 67108864L,
		BackColorDisabled2 = 134217728L,
		BackGradientStyle = 268435456L,
		TextTrimming = 536870912L,
		BorderColor3DBase = 1073741824L,
		ThemedElementAlpha = 2147483648L,
		BackHatchStyle = 4294967296L,
		BackGradientAlignment = 8589934592L,
		ImageBackgroundStretchMargins = 17179869184L,
		ImageBackgroundDisabled = 34359738368L,
		BorderColor2 = 68719476736L,
		/// <summary>
		/// Equals Image | ImageHAlign | ImageVAlign | ImageAlpha | ThemedElementAlpha.
		/// </summary>
		AllImageProps = 2147500480L,
		/// <summary>
		/// Equals the six ImageBackground bits: Origin, Style, the plain ImageBackground flag,
		/// Alpha, StretchMargins and Disabled.
		/// </summary>
		AllImageBackgroundProps = 51539622912L,
		/// <summary>
		/// 2^37 − 1: every bit from BackColor through BorderColor2, which is every bit below
		/// Cursor.
		/// </summary>
		AllRender = 137438953471L,
		Cursor = 137438953472L,
		/// <summary>
		/// AllRender | Cursor, which is 2^38 − 1.
		/// </summary>
		AllRenderAndCursor = 274877906943L,
		FontSizeDelta = 274877906944L,
		FontVariantPositionAdjusted = 549755813888L,
		ForceApplyResolvedProps = 1099511627776L,
		ActiveAppearance = 2199023255552L,
		// Request bits the list view (008) carries through its own appearance phases.
		LogicalByVal = 4398046511104L,
		BuildinUIProvidePropsOnly = 8796093022208L,
		CustomItemSelection = 17592186044416L,
		TextOrientation = 35184372088832L,
		CheckedImage = 70368744177664L,
		// Request bit for an image placed above the text; owners that lay it out resolve it themselves.
		ImageAtop = 140737488355328L,
		AllButImage = AllRender & ~Image
	}
}
