/*
 * Supplies the recent history drop-down of a NavigationToolbar. The menu agent creates a
 * NavigationToolbarMenuControl sized by CalculateRequiredDropDownSize, and that control hosts a
 * single PopupMenuControlUIElement. Each entry is a NavigationToolbarListMenuItem that wraps one
 * history item and its place: back, current or forward. The entry tracks whether it is
 * hot-tracked, takes its text from the history item, and defers appearance to the toolbar.
 * Clicking a back or forward entry closes the menu and converts the entry's position in its
 * history list into a number of places to navigate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationToolbarListMenuItem

	/// <summary>
	/// An entry of the recent history menu of a <see cref="NavigationToolbar"/>: an item of the
	/// forward or back history, or the current item. Clicking a history item navigates to it.
	/// </summary>
	internal sealed class NavigationToolbarListMenuItem : MenuItemBase
	{
		#region Private Vars

		/// <summary>
		/// Set by Activate and cleared by Deactivate. DrawAsActive returns it, so only the
		/// hot-tracked entry paints highlighted.
		/// </summary>
		private bool activated = false;
		private NavigationHistoryItem navigationItem;
		private NavigationToolbar navigationToolbar;
		private NavigationToolbarMenuItemType itemType;

		#endregion // Private Vars

		#region Constructor

		internal NavigationToolbarListMenuItem(NavigationHistoryItem navigationItem, NavigationToolbar navigationToolbar, NavigationToolbarMenuItemType itemType) : base( )
		{
			this.navigationItem = navigationItem;
			this.navigationToolbar = navigationToolbar;
			this.itemType = itemType;
		}
		#endregion //Constructor

		#region Overridden Methods

		protected internal override void Activate()
		{
			base.Activate();

			// Enabled and CanActivate are both always true in this class, so every Activate sets
			// the flag.
			if (this.Enabled && this.CanActivate)
				this.activated = true;
		}

		protected internal override bool CanActivate
		{
			get { return true; }
		}

		protected internal override void Deactivate()
		{
			base.Deactivate();

			this.activated = false;
		}

		protected internal override bool DisplayImage
		{
			get { return false; }
		}

		protected internal override bool DrawAsActive
		{
			get { return this.activated; }
		}

		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			// a history entry has no submenu
		}

		protected internal override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get { return null; }
		}

		protected internal override bool Enabled
		{
			get { return true; }
		}

		/// <summary>
		/// Navigates back or forward by the number of places between the current item and this one.
		/// </summary>
		protected internal override void OnClick()
		{
			// Closes the drop-down before navigating.
			this.MenuAgent.CloseDropDown( false );

			int places;

			// The Current entry has no case, so clicking it only closes the menu.
			switch (this.itemType)
			{
				case NavigationToolbarMenuItemType.Back:
					// The back history ends with the nearest previous entry. Example: with 3 back
					// items, the item at index 2 navigates 3 − 2 = 1 place, and the one at index 0
					// navigates 3 places.
					places = this.navigationToolbar.BackHistoryInternal.Count - this.navigationToolbar.BackHistoryInternal.IndexOf(this.navigationItem);
					this.navigationToolbar.NavigateBackInternal(places, true, NavigationSource.DropDownList);
					break;

				case NavigationToolbarMenuItemType.Forward:
					// The forward history starts with the nearest next entry. Index 0 navigates 1
					// place, and index 2 navigates 3 places.
					places = this.navigationToolbar.ForwardHistoryInternal.IndexOf(this.navigationItem) + 1;
					this.navigationToolbar.NavigateForwardInternal(places, true, NavigationSource.DropDownList);
					break;
			}
		}

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			// Reuses the element passed in, re-initialized for this item, instead of allocating a
			// new one. The cast relies on it being the type returned by GetMenuUIElementType.
			if (previousElement == null)
				return new PopupMenuItemUIElement(parentElement, this);

			((PopupMenuItemUIElement)previousElement).InitializeElement(this, parentElement);
			return previousElement;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof(PopupMenuItemUIElement);
		}

		protected internal override Size GetTextSize()
		{
			// Only font and fore color are resolved, from the popup appearance for this item's
			// role, because those are all that text measurement needs.
			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;

			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appData, ref flags );

			return this.GetTextSize( ref appData );
		}

		protected internal override Size GetTextSize(ref AppearanceData appearance)
		{
			return this.MeasureString( ref appearance, null, this.Text );
		}

		protected internal override int IncrementClickCount()
		{
			return 0;
		}

		protected internal override bool IsCheckedAsVisible
		{
			// Only the Current entry is drawn checked, which marks where the user is now.
			get { return this.itemType == NavigationToolbarMenuItemType.Current; }
		}

		protected internal override bool IsFirstInGroup
		{
			get { return false; }
		}

		protected internal override bool IsOpen
		{
			get { return false; }
		}

		protected internal override bool IsPopup
		{
			get { return false; }
		}

		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			NavigationToolbarListMenuItem item = menuItem as NavigationToolbarListMenuItem;
			// Sameness is the history item reference, so two menu item instances that wrap the
			// same history entry match.
			return item != null && item.navigationItem == this.navigationItem;
		}

		protected internal override bool RecentlyUsed
		{
			// Together with the agent's HideNonRecentlyUsedItems returning false, no history entry
			// is ever hidden as rarely used.
			get { return true; }
		}

		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// Passes itself to the toolbar, so the appearance can depend on this entry, for
			// example its ItemType.
			this.navigationToolbar.ResolveRecentHistoryMenuItemAppearance( this, ref appearance, ref requestedProps, drawAsActive );
		}

		protected internal override string ShortcutText
		{
			get { return string.Empty; }
		}

		protected internal override string Text
		{
			// Without a history item the entry shows empty text.
			get { return null != this.navigationItem ? this.navigationItem.Text : string.Empty; }
		}

		#endregion Overridden Methods

		#region Properties

		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				// There is no role when the item is not attached to a toolbars manager.
				return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.NavigationToolbarRecentHistoryMenuItem) : null;
			}
		}

		internal NavigationHistoryItem NavigationItem
		{
			get { return this.navigationItem; }
		}

		internal NavigationToolbarMenuItemType ItemType
		{
			get { return this.itemType; }
		}

		#endregion Properties
	}
	#endregion NavigationToolbarListMenuItem

	#region NavigationToolbarMenuAgent

	/// <summary>
	/// The menu agent of the recent history menu of a <see cref="NavigationToolbar"/>.
	/// </summary>
	internal class NavigationToolbarMenuAgent : MenuItemMenuAgentBase
	{
		private NavigationToolbar navigationToolbar;

		public NavigationToolbarMenuAgent( UltraToolbarsManager toolbarsManager, NavigationToolbar navigationToolbar )
			: base( toolbarsManager )
		{
			this.navigationToolbar = navigationToolbar;
		}

		protected internal override bool CanResize
		{
			get { return false; }
		}

		protected internal override System.Windows.Forms.ImageList GetImageList(object context)
		{
			return this.ToolbarsManager.ImageListMenuResolved;
		}

		protected internal override PopupControlBase GetPopupControl()
		{
			NavigationToolbarMenuControl popupControl = new NavigationToolbarMenuControl( this );
			// The size is fixed once, when the popup is created, and CanResize keeps the user from
			// changing it.
			popupControl.Size = this.CalculateRequiredDropDownSize();

			return popupControl;
		}

		protected internal override bool HideNonRecentlyUsedItems
		{
			get { return false; }
		}

		protected internal override bool OkToDropDown
		{
			// An empty history produces no visible items, so the menu does not drop down.
			get { return this.VisibleMenuItemCount != 0; }
		}

		/// <summary>
		/// Left empty; nothing is prepared before a drop-down that would need undoing.
		/// </summary>
		protected internal override void OnPendingDropDownCancelled( )
		{
		}

		protected internal override void ResolveMenuAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, object context)
		{
			// Uses the manager's popup appearance with the menu's own role, separate from the
			// entries' role.
			this.ToolbarsManager.ResolvePopupAppearance( null, this.UIRole, ref appearance, ref requestedProps );
		}

		protected internal override bool ShouldShowImages(object context)
		{
			return false;
		}

		protected override bool ShowSupplementalDropShadows
		{
			get { return false; }
		}

		internal override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				// Returns null when no toolbars manager is set.
				return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.NavigationToolbarRecentHistoryMenu) : null;
			}
		}

		internal NavigationToolbar NavigationToolbar
		{
			get { return this.navigationToolbar; }
		}
	}
	#endregion NavigationToolbarMenuAgent

	#region NavigationToolbarMenuControl

	/// <summary>
	/// The popup control that shows the recent history menu of a <see cref="NavigationToolbar"/>.
	/// </summary>
	[System.ComponentModel.ToolboxItem( false )]
	internal sealed class NavigationToolbarMenuControl : PopupControlBase
	{
		private PopupMenuControlUIElement mainElement = null;

		internal NavigationToolbarMenuControl( NavigationToolbarMenuAgent agent ) : base( agent )
		{
		}

		protected internal override ControlUIElementBase GetControlUIElement()
		{
			// The main element is created on the first request and reused for the life of the
			// popup control.
			if ( this.mainElement == null )
				this.mainElement = new PopupMenuControlUIElement( this );

			return this.mainElement;
		}
	}
	#endregion NavigationToolbarMenuControl
}
