using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	#region ViewStyle

	/// <summary>
	/// The look of the tabbed MDI manager.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>Taken from the application style, else Standard.</summary>
		Default,
		/// <summary>Standard look.</summary>
		Standard,
		/// <summary>Office 2003 look.</summary>
		Office2003,
		/// <summary>Visual Studio 2005 look.</summary>
		VisualStudio2005,
		/// <summary>Office 2007 look.</summary>
		Office2007,
		/// <summary>Office 2010 look.</summary>
		Office2010,
	}

	#endregion ViewStyle

	#region MdiTabContextMenu

	/// <summary>
	/// The kind of context menu shown for a tab.
	/// </summary>
	public enum MdiTabContextMenu
	{
		/// <summary>The menu shown when a tab is right clicked.</summary>
		Default,
		/// <summary>The menu shown when a tab is dropped with the right mouse button.</summary>
		Reposition,
	}

	#endregion MdiTabContextMenu

	#region MdiTabDropAction

	/// <summary>
	/// What happens when a dragged tab is dropped.
	/// </summary>
	public enum MdiTabDropAction
	{
		/// <summary>Nothing.</summary>
		None,
		/// <summary>The tab moves into a tab group.</summary>
		TabGroup,
		/// <summary>The tab moves into a new horizontal tab group.</summary>
		NewHorizontalGroup,
		/// <summary>The tab moves into a new vertical tab group.</summary>
		NewVerticalGroup,
		/// <summary>A context menu offers the choices.</summary>
		ContextMenu,
	}

	#endregion MdiTabDropAction

	#region MdiTabDragStyle

	/// <summary>
	/// Where tabs may be dragged.
	/// </summary>
	public enum MdiTabDragStyle
	{
		/// <summary>Tabs may not be dragged.</summary>
		None,
		/// <summary>Tabs may be dragged within their group.</summary>
		WithinGroup,
		/// <summary>Tabs may be dragged within and across groups.</summary>
		WithinAndAcrossGroups,
	}

	#endregion MdiTabDragStyle

	#region MdiTabGroupPosition

	/// <summary>
	/// Where a new tab group goes relative to another.
	/// </summary>
	public enum MdiTabGroupPosition
	{
		/// <summary>The group before the other.</summary>
		Previous,
		/// <summary>The group after the other.</summary>
		Next,
	}

	#endregion MdiTabGroupPosition

	#region TabbedMdiEventIds

	/// <summary>
	/// Identifies the events of the tabbed MDI manager.
	/// </summary>
	public enum TabbedMdiEventIds
	{
		/// <summary>InitializeTab</summary>
		InitializeTab,
		/// <summary>InitializeContextMenu</summary>
		InitializeContextMenu,
		/// <summary>TabSelecting</summary>
		TabSelecting,
		/// <summary>TabSelected</summary>
		TabSelected,
		/// <summary>TabActivated</summary>
		TabActivated,
		/// <summary>TabClosing</summary>
		TabClosing,
		/// <summary>TabClosed</summary>
		TabClosed,
		/// <summary>TabDragging</summary>
		TabDragging,
		/// <summary>TabDragOver</summary>
		TabDragOver,
		/// <summary>TabDropped</summary>
		TabDropped,
		/// <summary>TabGroupScrolling</summary>
		TabGroupScrolling,
		/// <summary>TabGroupScrolled</summary>
		TabGroupScrolled,
	}

	#endregion TabbedMdiEventIds

	#region TabbedMdiPropertyIds

	/// <summary>
	/// Identifies the properties of the tabbed MDI manager, its groups and tabs in change notifications.
	/// </summary>
	public enum TabbedMdiPropertyIds
	{
		/// <summary>ActiveTabAppearance</summary>
		ActiveTabAppearance,
		/// <summary>AllowClose</summary>
		AllowClose,
		/// <summary>Appearance</summary>
		Appearance,
		/// <summary>ButtonStyle</summary>
		ButtonStyle,
		/// <summary>CloseButtonAlignment</summary>
		CloseButtonAlignment,
		/// <summary>CloseButtonAppearance</summary>
		CloseButtonAppearance,
		/// <summary>CloseButtonLocation</summary>
		CloseButtonLocation,
		/// <summary>CloseButtonVisibility</summary>
		CloseButtonVisibility,
		/// <summary>DisplayFormIcon</summary>
		DisplayFormIcon,
		/// <summary>Extent</summary>
		Extent,
		/// <summary>HotTrack</summary>
		HotTrack,
		/// <summary>HotTrackCloseButtonAppearance</summary>
		HotTrackCloseButtonAppearance,
		/// <summary>HotTrackTabAppearance</summary>
		HotTrackTabAppearance,
		/// <summary>ImageList</summary>
		ImageList,
		/// <summary>ImageSize</summary>
		ImageSize,
		/// <summary>ImageTransparentColor</summary>
		ImageTransparentColor,
		/// <summary>InterTabSpacing</summary>
		InterTabSpacing,
		/// <summary>MaxTabWidth</summary>
		MaxTabWidth,
		/// <summary>MdiTab</summary>
		MdiTab,
		/// <summary>MinTabWidth</summary>
		MinTabWidth,
		/// <summary>Orientation</summary>
		Orientation,
		/// <summary>PressedCloseButtonAppearance</summary>
		PressedCloseButtonAppearance,
		/// <summary>ScrollArrowStyle</summary>
		ScrollArrowStyle,
		/// <summary>ScrollButtonAppearance</summary>
		ScrollButtonAppearance,
		/// <summary>ScrollButtonTypes</summary>
		ScrollButtonTypes,
		/// <summary>ScrollButtons</summary>
		ScrollButtons,
		/// <summary>ScrollTrackAppearance</summary>
		ScrollTrackAppearance,
		/// <summary>ScrollTrackExtent</summary>
		ScrollTrackExtent,
		/// <summary>SelectedTabAppearance</summary>
		SelectedTabAppearance,
		/// <summary>Settings</summary>
		Settings,
		/// <summary>ShowButtonSeparators</summary>
		ShowButtonSeparators,
		/// <summary>ShowCloseButton</summary>
		ShowCloseButton,
		/// <summary>ShowPartialTabs</summary>
		ShowPartialTabs,
		/// <summary>ShowTabListButton</summary>
		ShowTabListButton,
		/// <summary>SpaceAfterTabs</summary>
		SpaceAfterTabs,
		/// <summary>SpaceBeforeTabs</summary>
		SpaceBeforeTabs,
		/// <summary>SplitterWidth</summary>
		SplitterWidth,
		/// <summary>TabAppearance</summary>
		TabAppearance,
		/// <summary>TabAreaAppearance</summary>
		TabAreaAppearance,
		/// <summary>TabAreaMargins</summary>
		TabAreaMargins,
		/// <summary>TabButtonStyle</summary>
		TabButtonStyle,
		/// <summary>TabGroupSettings</summary>
		TabGroupSettings,
		/// <summary>TabGroups</summary>
		TabGroups,
		/// <summary>TabHeight</summary>
		TabHeight,
		/// <summary>TabListButtonAppearance</summary>
		TabListButtonAppearance,
		/// <summary>TabOrientation</summary>
		TabOrientation,
		/// <summary>TabPadding</summary>
		TabPadding,
		/// <summary>TabSettings</summary>
		TabSettings,
		/// <summary>TabSizing</summary>
		TabSizing,
		/// <summary>TabStyle</summary>
		TabStyle,
		/// <summary>TabWidth</summary>
		TabWidth,
		/// <summary>Tabs</summary>
		Tabs,
		/// <summary>TabsPerRow</summary>
		TabsPerRow,
		/// <summary>Text</summary>
		Text,
		/// <summary>TextOrientation</summary>
		TextOrientation,
		/// <summary>UseMnemonics</summary>
		UseMnemonics,
		/// <summary>ActiveTab</summary>
		ActiveTab,
		/// <summary>MdiParent</summary>
		MdiParent,
		/// <summary>ViewStyle</summary>
		ViewStyle,
		/// <summary>AllowNestedTabGroups</summary>
		AllowNestedTabGroups,
		/// <summary>Enabled</summary>
		Enabled,
		/// <summary>ShowToolTips</summary>
		ShowToolTips,
	}

	#endregion TabbedMdiPropertyIds

	#region Delegates

	/// <summary>Handles an event about a tab.</summary>
	public delegate void MdiTabEventHandler(object sender, MdiTabEventArgs e);

	/// <summary>Handles a cancelable event about a tab.</summary>
	public delegate void CancelableMdiTabEventHandler(object sender, CancelableMdiTabEventArgs e);

	/// <summary>Handles the InitializeContextMenu event.</summary>
	public delegate void MdiTabContextMenuEventHandler(object sender, MdiTabContextMenuEventArgs e);

	/// <summary>Handles the TabGroupScrolling event.</summary>
	public delegate void MdiTabGroupScrollingEventHandler(object sender, MdiTabGroupScrollingEventArgs e);

	/// <summary>Handles the TabGroupScrolled event.</summary>
	public delegate void MdiTabGroupScrolledEventHandler(object sender, MdiTabGroupScrolledEventArgs e);

	/// <summary>Handles the TabDragOver event.</summary>
	public delegate void MdiTabDragOverEventHandler(object sender, MdiTabDragOverEventArgs e);

	/// <summary>Handles the TabDropped event.</summary>
	public delegate void MdiTabDroppedEventHandler(object sender, MdiTabDroppedEventArgs e);

	#endregion Delegates

	#region Event args

	/// <summary>
	/// Data of an event about a tab.
	/// </summary>
	public class MdiTabEventArgs : EventArgs
	{
		private MdiTab tab;

		/// <summary>Creates the data for the tab.</summary>
		public MdiTabEventArgs(MdiTab tab)
		{
			this.tab = tab;
		}

		/// <summary>The tab.</summary>
		public MdiTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>
	/// Data of a cancelable event about a tab.
	/// </summary>
	public class CancelableMdiTabEventArgs : CancelEventArgs
	{
		private MdiTab tab;

		/// <summary>Creates the data for the tab.</summary>
		public CancelableMdiTabEventArgs(MdiTab tab)
		{
			this.tab = tab;
		}

		/// <summary>The tab.</summary>
		public MdiTab Tab
		{
			get { return this.tab; }
		}
	}

	/// <summary>
	/// Data of the InitializeContextMenu event: the menu about to be shown for a tab, which the handler may change.
	/// </summary>
	public class MdiTabContextMenuEventArgs : CancelableMdiTabEventArgs
	{
		private MdiTabContextMenu contextMenuType;
		private ContextMenu contextMenu;

		/// <summary>Creates the data for the tab and its menu.</summary>
		public MdiTabContextMenuEventArgs(MdiTab tab, MdiTabContextMenu contextMenuType, ContextMenu contextMenu)
			: base(tab)
		{
			this.contextMenuType = contextMenuType;
			this.contextMenu = contextMenu;
		}

		/// <summary>The kind of menu.</summary>
		public MdiTabContextMenu ContextMenuType
		{
			get { return this.contextMenuType; }
		}

		/// <summary>The menu that will be shown.</summary>
		public ContextMenu ContextMenu
		{
			get { return this.contextMenu; }
		}
	}

	/// <summary>
	/// Data of the TabGroupScrolling event.
	/// </summary>
	public class MdiTabGroupScrollingEventArgs : CancelEventArgs
	{
		private MdiTabGroup tabGroup;
		private ScrollType scrollType;
		private int scrollIncrement;

		/// <summary>Creates the data for the scrolled group.</summary>
		public MdiTabGroupScrollingEventArgs(MdiTabGroup tabGroup, ScrollType scrollType, int scrollIncrement)
		{
			this.tabGroup = tabGroup;
			this.scrollType = scrollType;
			this.scrollIncrement = scrollIncrement;
		}

		/// <summary>The tab group.</summary>
		public MdiTabGroup TabGroup { get { return this.tabGroup; } }

		/// <summary>The kind of scroll.</summary>
		public ScrollType ScrollType { get { return this.scrollType; } }

		/// <summary>The number of tabs scrolled.</summary>
		public int ScrollIncrement { get { return this.scrollIncrement; } }
	}

	/// <summary>
	/// Data of the TabGroupScrolled event.
	/// </summary>
	public class MdiTabGroupScrolledEventArgs : EventArgs
	{
		private MdiTabGroup tabGroup;
		private ScrollType scrollType;
		private int scrollIncrement;

		/// <summary>Creates the data for the scrolled group.</summary>
		public MdiTabGroupScrolledEventArgs(MdiTabGroup tabGroup, ScrollType scrollType, int scrollIncrement)
		{
			this.tabGroup = tabGroup;
			this.scrollType = scrollType;
			this.scrollIncrement = scrollIncrement;
		}

		/// <summary>The tab group.</summary>
		public MdiTabGroup TabGroup { get { return this.tabGroup; } }

		/// <summary>The kind of scroll.</summary>
		public ScrollType ScrollType { get { return this.scrollType; } }

		/// <summary>The number of tabs scrolled.</summary>
		public int ScrollIncrement { get { return this.scrollIncrement; } }
	}

	/// <summary>
	/// Data of the TabDropped event.
	/// </summary>
	public class MdiTabDroppedEventArgs : MdiTabEventArgs
	{
		/// <summary>Creates the data for the dropped tab.</summary>
		public MdiTabDroppedEventArgs(MdiTab tab) : base(tab)
		{
		}
	}

	/// <summary>
	/// Data of the TabDragOver event: where the tab would go; the handler may refuse the drop or give a cursor.
	/// </summary>
	public class MdiTabDragOverEventArgs : MdiTabEventArgs
	{
		private Point point;
		private MdiTabDropAction dropAction;
		private MdiTabGroup tabGroup;
		private RelativePosition relativePosition;
		private Orientation orientation;
		private bool allowDrop = true;
		private Cursor dragCursor;

		/// <summary>Creates the data for the dragged tab.</summary>
		public MdiTabDragOverEventArgs(MdiTab tab, Point point, MdiTabDropAction dropAction, MdiTabGroup tabGroup,
			RelativePosition relativePosition, Orientation orientation)
			: base(tab)
		{
			this.point = point;
			this.dropAction = dropAction;
			this.tabGroup = tabGroup;
			this.relativePosition = relativePosition;
			this.orientation = orientation;
		}

		/// <summary>The screen point of the mouse.</summary>
		public Point Point { get { return this.point; } }

		/// <summary>What a drop here would do.</summary>
		public MdiTabDropAction DropAction { get { return this.dropAction; } }

		/// <summary>The tab group under the mouse.</summary>
		public MdiTabGroup TabGroup { get { return this.tabGroup; } }

		/// <summary>Where a new group would go.</summary>
		public RelativePosition RelativePosition { get { return this.relativePosition; } }

		/// <summary>The orientation of a new group.</summary>
		public Orientation Orientation { get { return this.orientation; } }

		/// <summary>Whether the drop is allowed.</summary>
		public bool AllowDrop
		{
			get { return this.allowDrop; }
			set { this.allowDrop = value; }
		}

		/// <summary>The cursor to show, or null for the default.</summary>
		public Cursor DragCursor
		{
			get { return this.dragCursor; }
			set { this.dragCursor = value; }
		}
	}

	#endregion Event args
}
