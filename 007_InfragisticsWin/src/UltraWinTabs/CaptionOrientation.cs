/*
 * Eight caption orientations numbered 0 to 7; Default is zero.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public enum CaptionOrientation
	{
		Default,
		HorizontalPlus270,
		Horizontal,
		HorizontalPlus180,
		HorizontalPlus90,
		DefaultPlus180,
		DefaultPlus270,
		DefaultPlus90
	}
}
