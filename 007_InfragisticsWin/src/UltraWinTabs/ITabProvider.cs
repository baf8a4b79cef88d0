/*
 * Supplies the tab manager with its tabs, sizes, styles and appearances; the layout reads only the
 * Tabs entries that are visible and fits them into MaxAvailableTabAreaSize less the margins.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public interface ITabProvider
	{
		bool AllowTabMoving { get; }
		bool AutoSelect { get; }
		int AutoSelectDelay { get; }
		Font CreateMetricsFont();
		Control GetMarshallingControl();
		TabState GetTabItemState(ITabItem tab);
		AccessibleObject GetTabParentAccessibleObject();
		bool HotTrack { get; }
		HotkeyPrefix HotkeyPrefix { get; }
		ImageList ImageList { get; }
		/// <summary>
		/// Used when the tab's own ImageSize is empty; if both are empty, the image's own size is
		/// used.
		/// </summary>
		Size ImageSize { get; }
		Color ImageTransparentColor { get; }
		DefaultableInteger InterRowSpacing { get; }
		DefaultableInteger InterTabSpacing { get; }
		Size MaxAvailableTabAreaSize { get; }
		/// <summary>
		/// Zero or less leaves tab width uncapped; a tab's width is capped first, then raised to
		/// the minimum.
		/// </summary>
		int MaxTabWidth { get; }
		/// <summary>
		/// Zero or less shows every row; otherwise at most this many rows are shown.
		/// </summary>
		int MaxVisibleTabRows { get; }
		int MinTabWidth { get; }
		MultiRowSelectionStyle MultiRowSelectionStyle { get; }
		void ResolveClientAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveScrollButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		void ResolveScrollTrackAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		ScaleImage ScaleImages { get; }
		ScrollArrowStyle ScrollArrowStyle { get; }
		UIElementButtonStyle ScrollButtonStyle { get; }
		ScrollButtonTypes ScrollButtonTypes { get; }
		TabScrollButtons ScrollButtons { get; }
		/// <summary>
		/// Zero or less falls back to the default scroll track extent.
		/// </summary>
		int ScrollTrackExtent { get; }
		bool ShowButtonSeparators { get; }
		bool ShowCloseButton { get; }
		bool ShowFocus { get; }
		bool ShowToolTips { get; }
		TabStyle Style { get; }
		UIElementButtonStyle TabButtonStyle { get; }
		TabLayoutStyle TabLayoutStyle { get; }
		TabOrientation TabOrientation { get; }
		Size TabPadding { get; }
		/// <summary>
		/// A positive height overrides the row height and a positive width fixes each tab's extent.
		/// </summary>
		Size TabSize { get; }
		IList Tabs { get; }
		/// <summary>
		/// Treated as at least one.
		/// </summary>
		int TabsPerRow { get; }
		TextOrientation TextOrientation { get; }
		int VisibleTabsCount { get; }
	}
}
