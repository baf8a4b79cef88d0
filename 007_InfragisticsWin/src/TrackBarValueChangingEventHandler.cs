namespace Infragistics.Win
{
	public delegate void TrackBarValueChangingEventHandler(object sender, Infragistics.Win.UltraWinEditors.TrackBarValueChangingEventArgs e);
}
