/*
 * Handler signature taking the sender and a TrackBarValueChangingEventArgs instance.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public delegate void TrackBarValueChangingEventHandler(object sender, TrackBarValueChangingEventArgs e);
}
