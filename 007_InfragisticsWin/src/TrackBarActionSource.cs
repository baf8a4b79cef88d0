/*
 * Sources of a track bar action: track, buttons, thumb, wheel, keyboard, or Manual.
 */
namespace Infragistics.Win
{
	public enum TrackBarActionSource
	{
		Track,
		DecrementButton,
		IncrementButton,
		Manual,
		MaximumButton,
		MinimumButton,
		MouseWheel,
		Keyboard,
		Thumb
	}
}
