namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Identifiers for the progress bar's properties, one per member, such as Value and Label.
	/// </summary>
	public enum ProgressBarPropertyIds
	{
		Appearance,
		FillAppearance,
		Percent,
		PercentSetting,
		Label,
		Maximum,
		Minimum,
		PercentFormat,
		ProgressBarStyle,
		SegmentWidth,
		ShowLabel,
		Value
	}
}
