namespace Infragistics.Win.UltraWinToolbars
{
    using System.ComponentModel;
    using System.Drawing;

	/// <summary>
	/// Provides information about the BeforeToolbarListDropdown event.
	/// </summary>
	public class BeforeToolbarListDropdownEventArgs : CancelEventArgs 
	{
		/// <summary>
		/// Creates an instance of the <see cref="BeforeToolbarListDropdownEventArgs"/>
		/// </summary>
        /// <param name="screenPoint">The screen point where the dropdown is being displayed.</param>
        public BeforeToolbarListDropdownEventArgs(Point screenPoint)
            : this(screenPoint, null)
		{
		}

		/// <summary>
		/// Creates an instance of the <see cref="BeforeToolbarListDropdownEventArgs"/>
		/// </summary>
		/// <param name="screenPoint">The screen point where the dropdown is being displayed.</param>
        /// <param name="tool">The related tool.</param>
        public BeforeToolbarListDropdownEventArgs(Point screenPoint, ToolBase tool)
		{
			// Of the menu-item flags, only Customize and Lock Toolbars default to true.
			this.screenPoint = screenPoint;

			this.showCustomizeMenuItem		= true;
			this.showLockToolbarsMenuItem	= true;
            // The tool may be null when the single-argument constructor is used.
            this.tool = tool;
		}

		private Point screenPoint;
		private bool showLockToolbarsMenuItem;
		private bool showCustomizeMenuItem;
        private ToolBase tool;
        /// <summary>
        /// These flags are not set by either constructor, so they start false and the handler must
        /// opt in to show them.
        /// </summary>
        private bool showQuickAccessToolbarAddRemoveMenuItem;
        private bool showQuickAccessToolbarPositionMenuItem;
        private bool showMinimizeRibbonMenuItem;
        private bool showToolbarMenuItems;
        private bool showCustomizeRibbonMenuItem;
        private bool showCustomizeQuickAccessToolbarMenuItem;

		/// <summary>
		/// Returns the screen point where the prompt is being displayed.
		/// </summary>
		/// <value>The area from which the right click occurred.</value>
		public Point ScreenPoint { get { return this.screenPoint; } }

		/// <summary>
		/// Determines whether the 'Customize' menu item should be displayed.
		/// </summary>
		public bool ShowCustomizeMenuItem
		{
			// The Customize item is shown unless a handler sets this to false.
			get { return this.showCustomizeMenuItem; }
			set { this.showCustomizeMenuItem = value; }
		}

		/// <summary>
		/// Determines whether the toolbar lock menu item should be displayed.
		/// </summary>
		public bool ShowLockToolbarsMenuItem
		{
			get { return this.showLockToolbarsMenuItem; }
			set { this.showLockToolbarsMenuItem = value; }
		}

        /// <summary>
        /// Determines whether the toolbar menu items should be shown.
        /// </summary>
        public bool ShowToolbarMenuItems
        {
            // The toolbar items are hidden unless a handler sets this to true.
            get { return this.showToolbarMenuItems; }
            set { this.showToolbarMenuItems = value; }
        }

        /// <summary>
        /// Determines whether the Quick Access Toolbar add/remove menu item should be shown.
        /// </summary>
        public bool ShowQuickAccessToolbarAddRemoveMenuItem
        {
            get { return this.showQuickAccessToolbarAddRemoveMenuItem; }
            set { this.showQuickAccessToolbarAddRemoveMenuItem = value; }
        }

        /// <summary>
        /// Determines whether the Quick Access Toolbar position menu item should be shown.
        /// </summary>
        public bool ShowQuickAccessToolbarPositionMenuItem
        {
            get { return this.showQuickAccessToolbarPositionMenuItem; }
            set { this.showQuickAccessToolbarPositionMenuItem = value; }
        }

        /// <summary>
        /// Determines whether the minimize ribbon menu item should be shown.
        /// </summary>
        public bool ShowMinimizeRibbonMenuItem
        {
            get { return this.showMinimizeRibbonMenuItem; }
            set { this.showMinimizeRibbonMenuItem = value; }
        }

        /// <summary>
        /// Gets the related tool.
        /// </summary>
        public ToolBase Tool
        {
            // This returns the tool as passed, which may be null, and it is not mapped to an
            // underlying tool.
            get { return this.tool; }
        }

        /// <summary>
        /// Determines whether the "Customize" menu item for the 2010 ribbon-area should be displayed.
        /// </summary>
        public bool ShowCustomizeRibbonMenuItem
        {
            get { return this.showCustomizeRibbonMenuItem; }
            set { this.showCustomizeRibbonMenuItem = value; }
        }

        /// <summary>
        /// Determines whether the "Customize" menu item for the Quick Access Toolbar should be displayed.
        /// </summary>
        public bool ShowCustomizeQuickAccessToolbarMenuItem
        {
            get { return this.showCustomizeQuickAccessToolbarMenuItem; }
            set { this.showCustomizeQuickAccessToolbarMenuItem = value; }
        }
    }
}
