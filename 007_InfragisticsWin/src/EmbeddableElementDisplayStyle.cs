namespace Infragistics.Win
{
	public enum EmbeddableElementDisplayStyle
	{
		Default,
		Office2000,
		OfficeXP,
		Office2003,
		VisualStudio2005,
		Standard,
		Office2007,
		WindowsVista,
		ScenicRibbon,
		Office2010,
		Office2013,
		FilterOperator,
		MostRecentlyUsedButtons,
		VisualStudio2013,
		/// <summary>The standard look without focus cues: the text editors' elements draw it as Standard.</summary>
		StandardWithoutFocus
	}
}
