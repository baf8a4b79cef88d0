namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The system menu command values the toolbars map their caption buttons and system menu tools to.
	/// </summary>
	internal static class NativeMethods
	{
		internal const int SC_MINIMIZE = 0xF020;
		internal const int WH_KEYBOARD = 2;
		internal const int SC_MAXIMIZE = 0xF030;
		internal const int SC_CLOSE = 0xF060;
		internal const int SC_RESTORE = 0xF120;
		internal const int SC_CONTEXTHELP = 0xF180;
	}
}
