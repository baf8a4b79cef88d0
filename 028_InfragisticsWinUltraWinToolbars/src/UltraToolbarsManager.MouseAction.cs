namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		// The kind of a mouse message forwarded from the mouse hook.
		internal enum MouseAction
		{
			MouseDown,
			MouseUp,
			MouseMove,
			MouseDoubleClick
		}
	}
}
