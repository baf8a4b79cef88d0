namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// How the filled part is drawn. UltraProgressBar's Style defaults to Default.
	/// </summary>
	public enum ProgressBarStyle
	{
		Default,
		Office2007Continuous,
		Continuous,
		Segmented,
		SegmentedPartial
	}
}
