/*
 * Contract for a custom tab in the tabbed MDI area: what the tab shows, its close and hot-track
 * behavior, its context menu setup, and its appearance resolved per tab state, role and resolution
 * order.
 */
namespace Infragistics.Win.UltraWinTabs
{
	public interface ICustomMdiTab
	{
		bool AllowClose { get; }
		void Close();
		bool HasTabImage { get; }
		Infragistics.Win.DefaultableBoolean HotTrack { get; }
		System.Windows.Forms.ImageList ImageList { get; }
		System.Drawing.Color ImageTransparentColor { get; }
		void InitializeMenu(System.Windows.Forms.ContextMenu menu);
		/// <summary>
		/// IsMdiTab is the only property here with a setter.
		/// </summary>
		bool IsMdiTab { get; set; }
		void ResolveAppearance(Infragistics.Win.UltraWinTabs.TabState tabState, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, Infragistics.Win.AppStyling.UIRole role, Infragistics.Win.AppStyling.ResolutionOrder resolutionOrder);
		int TabWidth { get; }
		string Text { get; }
		string ToolTip { get; }
		object UniqueId { get; }
	}
}
