/*
 * Six view styles; Default is 0, so unset fields read Default.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public enum TrackBarViewStyle
	{
		Default,
		Office2007,
		Standard,
		Vista,
		MSOffice2007,
		WindowsVista
	}
}
