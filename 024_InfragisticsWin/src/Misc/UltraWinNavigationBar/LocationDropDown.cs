using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	#region LocationExpansionManager

	/// <summary>
	/// Drops the list of a location's children down below the location, and closes it.
	/// </summary>
	internal class LocationExpansionManager : IDisposable
	{
		/// <summary>
		/// The list item under the mouse in the open list, if any.
		/// </summary>
		internal static LocationListItemUIElement hotTrackingItem;

		private UltraNavigationBar navigationBar;
		private UltraNavigationBarLocation expandedLocation;

		internal LocationExpansionManager(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
		}

		internal UltraNavigationBarLocation ExpandedLocation
		{
			get { return this.expandedLocation; }
		}

		internal bool IsExpanded()
		{
			return this.expandedLocation != null;
		}

		/// <summary>
		/// Drops the location's list down below the location's element.
		/// </summary>
		internal void ExpandLocation(UltraNavigationBarLocation location)
		{
			LocationUIElement element = location.UIElement;
			Point screenPoint = element != null
				? element.DropDownLocation
				: this.navigationBar.PointToScreen(new Point(0, this.navigationBar.Height));

			this.ExpandLocation(location, screenPoint);
		}

		/// <summary>
		/// Drops the location's list down at the screen point.
		/// </summary>
		internal void ExpandLocation(UltraNavigationBarLocation location, Point screenPoint)
		{
			if (location == null || !location.HasLocations)
				return;

			if (this.expandedLocation != null)
				this.Collapse();

			UltraLocationsDropDownListControl list = this.navigationBar.GetLocationsDropDownListControl(location);
			Size size = this.navigationBar.Metrics.GetLocationsDropDownListSize(location);
			if (size.IsEmpty)
				return;

			this.expandedLocation = location;
			this.navigationBar.NotifyExpandedLocationChanged();

			DropDownManager.DropDown(this.navigationBar, list, null, new EventHandler(this.OnCloseUp),
				Rectangle.Empty, size, screenPoint, false, true, true, false, DropDownPosition.BelowExclusionRect);
		}

		/// <summary>
		/// Closes the open list.
		/// </summary>
		internal void Collapse()
		{
			if (this.expandedLocation == null)
				return;

			DropDownManager.CloseDropDown(this.navigationBar);
			this.OnCloseUp(this, EventArgs.Empty);
		}

		private void OnCloseUp(object sender, EventArgs e)
		{
			if (this.expandedLocation == null)
				return;

			this.expandedLocation = null;
			hotTrackingItem = null;
			this.navigationBar.NotifyExpandedLocationChanged();
		}

		public void Dispose()
		{
			this.Collapse();
		}
	}

	#endregion // LocationExpansionManager

	#region UltraLocationsDropDownListControl

	/// <summary>
	/// The list of a location's children that drops down below the location, one item a row;
	/// the mouse wheel and paging scroll it when it has more items than it shows.
	/// </summary>
	[ToolboxItem(false)]
	internal class UltraLocationsDropDownListControl : UltraControlBase
	{
		private UltraNavigationBar navigationBar;
		private UltraLocationsDropDownListControlUIElement uiElement;
		private UltraNavigationBarLocation parentLocation;
		private int topIndex;

		internal UltraLocationsDropDownListControl(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
		}

		internal UltraNavigationBar NavigationBar
		{
			get { return this.navigationBar; }
		}

		internal UltraNavigationBarLocation ParentLocation
		{
			get { return this.parentLocation; }
		}

		internal UltraLocationsDropDownListControlUIElement UIElement
		{
			get
			{
				if (this.uiElement == null)
					this.uiElement = new UltraLocationsDropDownListControlUIElement(this);

				return this.uiElement;
			}
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>
		/// The locations the list offers: the parent's visible children.
		/// </summary>
		internal List<UltraNavigationBarLocation> Items
		{
			get
			{
				return this.parentLocation != null
					? this.parentLocation.Locations.VisibleMembers.VisibleMembersForDropDownList
					: new List<UltraNavigationBarLocation>();
			}
		}

		internal int TopIndex
		{
			get { return this.topIndex; }
		}

		internal int VisibleItemCount
		{
			get
			{
				int max = this.parentLocation != null ? this.parentLocation.MaximumDropDownItemsResolved : 0;
				return Math.Min(max, this.Items.Count);
			}
		}

		/// <summary>
		/// Shows the children of the location, from the first.
		/// </summary>
		internal void SetParentLocation(UltraNavigationBarLocation location)
		{
			if (this.parentLocation != location)
			{
				this.parentLocation = location;
				this.topIndex = 0;
			}

			this.UIElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Scrolls so that the location is shown.
		/// </summary>
		internal void BringIntoView(UltraNavigationBarLocation location)
		{
			int index = this.Items.IndexOf(location);
			if (index < 0)
				return;

			if (index < this.topIndex)
				this.SetTopIndex(index);
			else if (index >= this.topIndex + this.VisibleItemCount)
				this.SetTopIndex(index - this.VisibleItemCount + 1);
		}

		/// <summary>
		/// Pages the list, and makes the location at the same row of the new page the active one.
		/// </summary>
		internal void Scroll(ref UltraNavigationBarLocation activeLocation, ScrollEventType scrollType)
		{
			List<UltraNavigationBarLocation> items = this.Items;
			int page = Math.Max(1, this.VisibleItemCount);
			int index = activeLocation != null ? items.IndexOf(activeLocation) : -1;

			if (scrollType == ScrollEventType.LargeDecrement)
				index = Math.Max(0, index - page);
			else
				index = Math.Min(items.Count - 1, index + page);

			if (index < 0)
				return;

			activeLocation = items[index];
			this.BringIntoView(activeLocation);
		}

		/// <summary>
		/// Scrolls by one row per wheel notch.
		/// </summary>
		internal void OnMouseWheelHelper(MouseEventArgs e, bool focused)
		{
			int rows = e.Delta / 120;
			this.SetTopIndex(this.topIndex - rows);
		}

		private void SetTopIndex(int index)
		{
			int max = Math.Max(0, this.Items.Count - this.VisibleItemCount);
			index = Math.Max(0, Math.Min(max, index));
			if (index == this.topIndex)
				return;

			this.topIndex = index;
			this.UIElement.DirtyChildElements(true);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.uiElement != null)
			{
				this.uiElement.Dispose();
				this.uiElement = null;
			}

			base.Dispose(disposing);
		}
	}

	#endregion // UltraLocationsDropDownListControl

	#region UltraLocationsDropDownListControlUIElement

	/// <summary>
	/// The main element of the locations list: one list item element a row.
	/// </summary>
	internal class UltraLocationsDropDownListControlUIElement : ControlUIElementBase
	{
		private UltraLocationsDropDownListControl list;

		internal UltraLocationsDropDownListControlUIElement(UltraLocationsDropDownListControl list)
			: base(list, list.NavigationBar)
		{
			this.list = list;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraNavigationBar navBar = this.list.NavigationBar;
			if (navBar != null)
				navBar.AppearanceManager.ResolveLocationsDropDownListAppearance(this.list.ParentLocation, ref appearance, ref requestedProps);
		}

		/// <summary>
		/// The list item elements, for accessibility.
		/// </summary>
		internal List<UIElement> AccessibleElements
		{
			get
			{
				List<UIElement> elements = new List<UIElement>();
				for (int i = 0; this.HasChildElements && i < this.ChildElements.Count; i++)
					elements.Add(this.ChildElements[i]);

				return elements;
			}
		}

		internal LocationListItemUIElement LocationListItemElementFromPoint(Point point)
		{
			UIElement element = this.ElementFromPoint(point);
			while (element != null && !(element is LocationListItemUIElement))
				element = element.Parent;

			return element as LocationListItemUIElement;
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			UltraNavigationBar navBar = this.list.NavigationBar;
			if (navBar == null)
				return;

			List<UltraNavigationBarLocation> items = this.list.Items;
			int height = navBar.Metrics.LocationListItemHeight;
			Rectangle rect = this.RectInsideBorders;
			int end = Math.Min(items.Count, this.list.TopIndex + this.list.VisibleItemCount);

			for (int i = this.list.TopIndex; i < end; i++)
			{
				LocationListItemUIElement item = UIElement.ExtractExistingElement(oldElements, typeof(LocationListItemUIElement), true, items[i]) as LocationListItemUIElement;
				if (item == null)
					item = new LocationListItemUIElement(this, items[i], false);

				item.Rect = new Rectangle(rect.X, rect.Y + (i - this.list.TopIndex) * height, rect.Width, height);
				this.ChildElements.Add(item);
			}
		}
	}

	#endregion // UltraLocationsDropDownListControlUIElement
}
