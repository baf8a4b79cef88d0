using System;
namespace Infragistics.Win.UltraWinTabs
{
	public interface ITabbedMdiManager
	{
		bool Enabled { get; }
		event EventHandler EnabledChanged;
		event EventHandler EnabledChanging;
		Infragistics.Win.UltraWinToolbars.IToolbarsManager ToolbarsManager { get; set; }
	}
}
