namespace Infragistics.Win.UltraWinEditors
{
	public enum TrackBarOrientation
	{
		Horizontal
	}
}
