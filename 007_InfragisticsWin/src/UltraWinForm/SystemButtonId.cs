namespace Infragistics.Win.UltraWinForm
{
	public enum SystemButtonId
	{
		Default,
		Close,
		Restore,
		RibbonDisplayOptions,
		ContextHelp,
		Minimize,
		Maximize,
		Unknown
	}
}
