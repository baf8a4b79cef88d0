/*
 * Declares a contract of three read-write properties: a flag, text, a toolbars manager.
 */
namespace Infragistics.Win.UltraWinForm
{
	public interface IStatusBar
	{
		bool AutoSense { get; set; }
		string StatusText { get; set; }
		Infragistics.Win.UltraWinToolbars.IToolbarsManager ToolbarsManager { get; set; }
	}
}
