namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Peek Style values.
	/// </summary>
	public enum PeekStyle
	{
		Default = 0,
		Office2013,
		Office2003,
		Office2007,
		Office2010,
		ScenicRibbon,
		VisualStudio2005,
		WindowsVista
	}
}
