/*
 * Glyph drawing styles: Default (zero), Standard, or one of several visual styles.
 */
namespace Infragistics.Win
{
	public enum GlyphStyle
	{
		Default,
		Standard,
		Office2007,
		ScenicRibbon,
		Office2010,
		Office2013
	}
}
