namespace Infragistics.Win.UltraWinForm
{
	// The caption buttons' ids are the system commands they post (WM_SYSCOMMAND) and are cast from.
	public enum SystemButtonId
	{
		Default = 0,
		Close = 0xF060,
		Restore = 0xF120,
		RibbonDisplayOptions = 1,
		ContextHelp = 0xF180,
		Minimize = 0xF020,
		Maximize = 0xF030,
		Unknown = 2
	}
}
