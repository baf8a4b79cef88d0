/*
 * Holds the UI role names of the tabbed MDI manager as string constants. Each value repeats the
 * role name column of the table in StyleUtils.GetRoleInfo, so a role renamed in one place must
 * also be renamed in the other.
 */
namespace Infragistics.Win.UltraWinTabbedMdi {
	/// <summary>
	/// Ui role names used by MDI UI Roles.
	/// </summary>
	internal class MdiUIRoleNames
	{
		internal const string TabItemVertLeft					= "MdiTabItemVerticalLeft";
		internal const string TabItemVertRight					= "MdiTabItemVerticalRight";
		internal const string TabItemHorzTop					= "MdiTabItemHorizontalTop";
		internal const string TabItemHorzBottom					= "MdiTabItemHorizontalBottom";
		internal const string TabItemAreaVertLeft				= "MdiTabItemAreaVerticalLeft";
		internal const string TabItemAreaVertRight				= "MdiTabItemAreaVerticalRight";
		internal const string TabItemAreaHorzTop				= "MdiTabItemAreaHorizontalTop";
		internal const string TabItemAreaHorzBottom				= "MdiTabItemAreaHorizontalBottom";
		internal const string TabClientAreaVert					= "MdiTabClientAreaVertical";
		internal const string TabClientAreaHorz					= "MdiTabClientAreaHorizontal";
		/// <summary>
		/// In the StyleUtils role table this is the base role of the vertical and horizontal
		/// splitter bar roles below.
		/// </summary>
		internal const string SplitterBar						= "MdiSplitterBar";
		internal const string SplitterBarVert					= "MdiSplitterBarVertical";
		internal const string SplitterBarHorz					= "MdiSplitterBarHorizontal";
		/// <summary>
		/// In the StyleUtils role table this is the base role of the tab item and header area close
		/// buttons. The selected tab item close button inherits from the tab item close button
		/// instead.
		/// </summary>
		internal const string CloseButton						= "MdiCloseButton";
		internal const string TabItemCloseButton				= "MdiTabItemCloseButton";
		internal const string SelectedTabItemCloseButton		= "MdiSelectedTabItemCloseButton";
		internal const string HeaderAreaCloseButton				= "MdiHeaderAreaCloseButton";
		internal const string TabListButton						= "MdiTabListButton";

		/// <summary>
		/// The private constructor leaves the class as a holder for constants only.
		/// </summary>
		private MdiUIRoleNames() { }
	}
}
