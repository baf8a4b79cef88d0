namespace Infragistics.Win.FormattedLinkLabel
{
	[System.Flags]
	public enum TextMeasureCacheCategory
	{
		WidthsWordsAndSpaces = 0x1,
		All = WidthsWordsAndSpaces
	}
}
