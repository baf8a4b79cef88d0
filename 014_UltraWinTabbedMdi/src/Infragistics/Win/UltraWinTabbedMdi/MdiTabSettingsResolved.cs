using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The settings a tab group uses: its own, else those of the manager's TabGroupSettings, else the defaults of the view style.
	/// </summary>
	public class MdiTabGroupSettingsResolved
	{
		private MdiTabGroup tabGroup;
		private Margins tabAreaMargins;

		/// <summary>Creates the resolved settings of the group.</summary>
		public MdiTabGroupSettingsResolved(MdiTabGroup tabGroup)
		{
			this.tabGroup = tabGroup;
		}

		private MdiTabGroupSettings Own
		{
			get { return this.tabGroup.HasSettings ? this.tabGroup.Settings : null; }
		}

		private MdiTabGroupSettings Shared
		{
			get
			{
				UltraTabbedMdiManager manager = this.tabGroup.Manager;
				return manager != null && manager.HasTabGroupSettings ? manager.TabGroupSettings : null;
			}
		}

		private ViewStyle ViewStyle
		{
			get { return this.tabGroup.Manager != null ? this.tabGroup.Manager.ViewStyleResolved : ViewStyle.Standard; }
		}

		private bool Resolve(Func<MdiTabGroupSettings, DefaultableBoolean> get, bool defaultValue)
		{
			DefaultableBoolean value = this.Own != null ? get(this.Own) : DefaultableBoolean.Default;

			if (value == DefaultableBoolean.Default && this.Shared != null)
				value = get(this.Shared);

			return value == DefaultableBoolean.Default ? defaultValue : value == DefaultableBoolean.True;
		}

		private T Resolve<T>(Func<MdiTabGroupSettings, T> get, T unset, T defaultValue)
		{
			T value = this.Own != null ? get(this.Own) : unset;

			if (object.Equals(value, unset) && this.Shared != null)
				value = get(this.Shared);

			return object.Equals(value, unset) ? defaultValue : value;
		}

		/// <summary>The style of the tabs.</summary>
		public TabStyle TabStyle
		{
			get
			{
				TabStyle defaultStyle;

				switch (this.ViewStyle)
				{
					case ViewStyle.Office2003: defaultStyle = TabStyle.Office2003; break;
					case ViewStyle.VisualStudio2005: defaultStyle = TabStyle.VisualStudio2005; break;
					case ViewStyle.Office2007: defaultStyle = TabStyle.Office2007Ribbon; break;
					case ViewStyle.Office2010: defaultStyle = TabStyle.Office2010Ribbon; break;
					default: defaultStyle = TabStyle.Standard; break;
				}

				return this.Resolve(s => s.TabStyle, TabStyle.Default, defaultStyle);
			}
		}

		/// <summary>Where the close button shows.</summary>
		public TabCloseButtonLocation CloseButtonLocation
		{
			get { return this.Resolve(s => s.CloseButtonLocation, TabCloseButtonLocation.Default, TabCloseButtonLocation.HeaderArea); }
		}

		/// <summary>Whether separators show between the buttons.</summary>
		public bool ShowButtonSeparators
		{
			get { return this.Resolve(s => s.ShowButtonSeparators, false); }
		}

		/// <summary>Whether the tab list button shows.</summary>
		public bool ShowTabListButton
		{
			get { return this.Resolve(s => s.ShowTabListButton, false); }
		}

		/// <summary>Whether partly visible tabs show.</summary>
		public bool ShowPartialTabs
		{
			get { return this.Resolve(s => s.ShowPartialTabs, true); }
		}

		/// <summary>Where the tabs sit.</summary>
		public TabOrientation TabOrientation
		{
			get { return this.Resolve(s => s.TabOrientation, TabOrientation.Default, TabOrientation.TopLeft); }
		}

		/// <summary>How the tabs are sized.</summary>
		public TabSizing TabSizing
		{
			get { return this.Resolve(s => s.TabSizing, TabSizing.Default, TabSizing.AutoSize); }
		}

		/// <summary>Whether tabs may be dropped on the group.</summary>
		public bool AllowDrop { get { return true; } }

		/// <summary>Whether a tab is selected when the mouse rests on it.</summary>
		public bool AutoSelect { get { return false; } }

		/// <summary>The delay before a tab is selected by resting the mouse on it.</summary>
		public int AutoSelectDelay { get { return 0; } }

		/// <summary>The style of the scroll buttons.</summary>
		public UIElementButtonStyle ButtonStyle { get { return UIElementButtonStyle.Default; } }

		/// <summary>The style of tabs drawn as buttons.</summary>
		public UIElementButtonStyle TabButtonStyle { get { return UIElementButtonStyle.Default; } }

		/// <summary>The space between tabs.</summary>
		public DefaultableInteger InterTabSpacing { get { return DefaultableInteger.Default; } }

		/// <summary>The space before the first tab.</summary>
		public DefaultableInteger SpaceBeforeTabs { get { return DefaultableInteger.Default; } }

		/// <summary>The space after the last tab.</summary>
		public DefaultableInteger SpaceAfterTabs { get { return DefaultableInteger.Default; } }

		/// <summary>The widest a tab may be; 0 for no limit.</summary>
		public int MaxTabWidth { get { return 0; } }

		/// <summary>The narrowest a tab may be.</summary>
		public int MinTabWidth { get { return 0; } }

		/// <summary>The style of the scroll arrows.</summary>
		public ScrollArrowStyle ScrollArrowStyle { get { return ScrollArrowStyle.Standard; } }

		/// <summary>The scroll buttons that show.</summary>
		public ScrollButtonTypes ScrollButtonTypes { get { return ScrollButtonTypes.NextPrevious; } }

		/// <summary>When the scroll buttons show.</summary>
		public TabScrollButtons ScrollButtons { get { return TabScrollButtons.Automatic; } }

		/// <summary>The size of the scroll track.</summary>
		public int ScrollTrackExtent { get { return 0; } }

		/// <summary>The margins around the tab area.</summary>
		public Margins TabAreaMargins
		{
			get
			{
				if (this.tabAreaMargins == null)
					this.tabAreaMargins = new Margins();

				return this.tabAreaMargins;
			}
		}

		/// <summary>The height of the tabs; 0 to fit their contents.</summary>
		public int TabHeight { get { return 0; } }

		/// <summary>The padding inside the tabs.</summary>
		public Size TabPadding { get { return new Size(2, 2); } }

		/// <summary>The tabs per row when sized by TabsPerRow.</summary>
		public int TabsPerRow { get { return 0; } }

		/// <summary>The orientation of the tab text.</summary>
		public TextOrientation TextOrientation { get { return TextOrientation.Horizontal; } }
	}

	/// <summary>
	/// The settings a tab uses: its own, else those of its group's TabSettings, else those of the manager's TabSettings, else the defaults.
	/// </summary>
	public class MdiTabSettingsResolved
	{
		private MdiTab tab;

		/// <summary>Creates the resolved settings of the tab.</summary>
		public MdiTabSettingsResolved(MdiTab tab)
		{
			this.tab = tab;
		}

		private T Resolve<T>(Func<MdiTabSettings, T> get, T unset, T defaultValue)
		{
			MdiTabSettings[] levels = new MdiTabSettings[]
			{
				this.tab.SettingsIfAny,
				this.tab.TabGroup != null && this.tab.TabGroup.HasTabSettings ? this.tab.TabGroup.TabSettings : null,
				this.tab.Manager != null && this.tab.Manager.HasTabSettings ? this.tab.Manager.TabSettings : null,
			};

			foreach (MdiTabSettings settings in levels)
			{
				if (settings == null)
					continue;

				T value = get(settings);

				if (!object.Equals(value, unset))
					return value;
			}

			return defaultValue;
		}

		/// <summary>Whether the tab may be closed.</summary>
		public bool AllowClose
		{
			get
			{
				if (this.tab.IsCustomTab)
					return this.tab.CustomMdiTab.AllowClose;

				return this.Resolve(s => s.AllowClose, DefaultableBoolean.Default, DefaultableBoolean.True) == DefaultableBoolean.True;
			}
		}

		/// <summary>Whether the tab hot tracks.</summary>
		public bool HotTrack
		{
			get { return this.Resolve(s => s.HotTrack, DefaultableBoolean.Default, DefaultableBoolean.False) == DefaultableBoolean.True; }
		}

		/// <summary>Whether the tab shows the icon of its form.</summary>
		public bool DisplayFormIcon
		{
			get { return this.Resolve(s => s.DisplayFormIcon, DefaultableBoolean.Default, DefaultableBoolean.True) == DefaultableBoolean.True; }
		}

		/// <summary>When the close button of the tab shows.</summary>
		public TabCloseButtonVisibility CloseButtonVisibility
		{
			get { return this.Resolve(s => s.CloseButtonVisibility, TabCloseButtonVisibility.Default, TabCloseButtonVisibility.WhenSelected); }
		}

		/// <summary>Where the close button sits on the tab.</summary>
		public TabCloseButtonAlignment CloseButtonAlignment
		{
			get { return this.Resolve(s => s.CloseButtonAlignment, TabCloseButtonAlignment.Default, TabCloseButtonAlignment.AfterContent); }
		}

		/// <summary>Where the tab may be dragged.</summary>
		public MdiTabDragStyle AllowDrag
		{
			get { return MdiTabDragStyle.WithinAndAcrossGroups; }
		}
	}
}
