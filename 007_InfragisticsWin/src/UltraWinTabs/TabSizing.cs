namespace Infragistics.Win.UltraWinTabs
{
	public enum TabSizing
	{
		Default,
		AutoSize,
		Compressed,
		Fixed,
		Justified,
		SizeToFit,
		TabsPerRow,
		Compress
	}
}
