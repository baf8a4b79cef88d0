using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The spacing of the items of a popup menu, in pixels; the back stage menus use derived metrics with their own spacing.
	/// </summary>
	internal class PopupMenuMetrics
	{
		private UltraToolbarsManager toolbarsManager;

		internal PopupMenuMetrics(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

		// The border around the whole menu.
		internal virtual int MenuBorderThickness
		{
			get { return 1; }
		}

		// The border drawn around a highlighted menu item.
		internal virtual int MenuItemBorderThickness
		{
			get { return 1; }
		}

		// The space between the menu border and its items.
		internal virtual int PaddingAroundMenuitem
		{
			get { return 2; }
		}

		// The space between two menu items.
		internal virtual int PaddingBetweenMenuItems
		{
			get { return 0; }
		}

		internal virtual int MenuitemPaddingTopBottom
		{
			get { return 3; }
		}

		internal virtual int MenuitemImagePaddingLeft
		{
			get { return 3; }
		}

		internal virtual int MenuitemImagePaddingRight
		{
			get { return 3; }
		}

		internal virtual int MenuitemTextPaddingLeft
		{
			get { return 8; }
		}

		// The space between an item's caption and its shortcut text.
		internal virtual int MenuitemTextToShortcutPadding
		{
			get { return 20; }
		}

		// The width of the submenu arrow at the right of an item.
		internal virtual int MenuitemArrowAreaWidth
		{
			get { return 16; }
		}

		internal virtual int MenuitemSeparatorHeight
		{
			get { return 3; }
		}

		// The inset of a separator line from the menu sides in the Office 2000 style.
		internal virtual int MenuitemSeparatorPaddingLeftRight2000
		{
			get { return 3; }
		}

		// The height of the chevron item that shows the hidden items of a personalized menu.
		internal virtual int MoreItemsChevronHeight
		{
			get { return 11; }
		}

		// The size of the Office 2003 style expand button of a personalized menu.
		internal virtual Size MenuExpandButton2003Size
		{
			get { return new Size(16, this.MoreItemsChevronHeight); }
		}

		// The height of the strip at the top of a menu that can be torn away.
		internal virtual int TearawayStripHeight
		{
			get { return 8; }
		}

		// Separators span the whole item width unless derived metrics inset them.
		internal virtual void AdjustSeparatorRect(ref Rectangle rect)
		{
		}
	}
}
