/*
 * Declares what a grid-bag drag needs from the layout it runs in: the hosting control, the item
 * being dragged and its spans, hit tests from a point to elements, items and groups, the resolved
 * constraints as a Hashtable that is read and handed back through SetResolvedGCs, preferred sizes
 * and item dimensions, and the checks that decide whether a drop area is valid, whether an item
 * may move or resize, and whether it may change its parent group. GridBagLayoutDragStrategy holds
 * one instance from its construction until Dispose.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Layout
{
	public interface IGridBagLayoutDragManager
	{
		Control Control { get; }
		Infragistics.Win.Layout.GridBagLayoutAllowMoving GetAllowMovingResolved(Infragistics.Win.Layout.ILayoutItem layoutItem);
		Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing GetAllowSpanSizingResolved(Infragistics.Win.Layout.ILayoutItem layoutItem);
		object GetContainerElementContext();
		Type GetContainerElementType();
		void GetDragItemSpans(out int spanX, out int spanY);
		Infragistics.Win.Layout.ILayoutGroup GetGroupFromPoint(Point point);
		Rectangle GetLayoutContainerRect(Infragistics.Win.UIElement layoutContainerElement);
		Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(Infragistics.Win.Layout.ILayoutContainer layoutContainer, object containerContext);
		UIElement[] GetLayoutItemElementsFromPoint(Point point);
		Infragistics.Win.Layout.ILayoutItem GetLayoutItemFromElement(UIElement element);
		Size GetPreferredSize(Infragistics.Win.Layout.ILayoutItem layoutItem);
		Hashtable GetResolvedGCs();
		Infragistics.Win.Layout.ILayoutItem[] GetVisibleLayoutItems();
		bool IsDropAreaValid(Point point);
		Infragistics.Win.Layout.ILayoutItem ItemBeingDragged { get; }
		void SetConstraintsOfDragItem(Infragistics.Win.Layout.GridBagConstraint newConstraint);
		void SetResolvedGCs(Hashtable hash, Infragistics.Win.Layout.ILayoutGroup newGroup);
		bool SetSpanGC(Infragistics.Win.Layout.ILayoutItem itemBeingDragged, int spanX, int spanY, int labelSpanX, int labelSpanY, int preferredLabelWidth, int preferredLabelHeight, int preferredCellWidth, int preferredCellHeight);
		bool ShouldAllowParentGroupChange(Infragistics.Win.Layout.ILayoutChildItem item);
	}
}
