/*
 * Contract for one tab: its display settings, state flags and per-state appearance.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public interface ITabItem
	{
		AccessibleObject AccessibilityObject { get; }
		bool AllowMoving { get; }
		bool Enabled { get; }
		int FixedWidth { get; }
		bool HotTrack { get; }
		Size ImageSize { get; }
		int Index { get; }
		void ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		/// <summary>
		/// The tab manager keeps each tab's measured metrics object in Tag.
		/// </summary>
		object Tag { get; set; }
		string Text { get; }
		string ToolTipText { get; }
		bool Visible { get; }
	}
}
