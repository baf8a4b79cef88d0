namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Visual styles of a scroll bar. The ScrollBarTool members name styles for a scroll bar tool.
	/// </summary>
	public enum ScrollBarViewStyle
	{
		Default,
		ScenicRibbon,
		Office2010,
		Office2013,
		Office2007,
		Outlook2007,
		Standard,
		WindowsVista,
		Windows8,
		ScrollBarTool,
		ScrollBarToolOffice2007,
		ScrollBarToolOffice2010,
		ScrollBarToolOffice2013,
		ScrollBarToolScenicRibbon,
		ScrollBarToolWindowsVista
	}
}
