/*
 * Contract for a tabbed MDI manager: an Enabled flag raised with changing and changed events, a
 * settable toolbars manager, and per-form text, tooltip and image lookups.
 */
using System;
namespace Infragistics.Win.UltraWinTabs
{
	public interface ITabbedMdiManager
	{
		bool Enabled { get; }
		event EventHandler EnabledChanged;
		event EventHandler EnabledChanging;
		Infragistics.Win.UltraWinToolbars.IToolbarsManager ToolbarsManager { get; set; }
		string GetFormText( System.Windows.Forms.Form form );
		string GetFormToolTipText( System.Windows.Forms.Form form );
		System.Drawing.Image GetFormImage( System.Windows.Forms.Form form );
	}
}
