namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Group Box View Style values.
	/// </summary>
	public enum GroupBoxViewStyle
	{
		Default = 0,
		Office2007,
		Office2003,
		VisualStudio2005,
		Standard,
		Office2000,
		XP,
		Office2010
	}
}
