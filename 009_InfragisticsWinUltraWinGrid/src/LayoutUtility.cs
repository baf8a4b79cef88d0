using System;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	#region LayoutUtility

	/// <summary>
	/// Helpers of the grid's row layouts: sizes and rects of layout items, and the layout item an
	/// element stands for.
	/// </summary>
	internal sealed class LayoutUtility
	{
		private LayoutUtility( )
		{
		}

		#region AccountForLabelPosition

		/// <summary>
		/// Returns the size a header without a label of its own takes in the layout: the size of
		/// the content it stands for.
		/// </summary>
		internal static Size AccountForLabelPosition( UltraGridBand band, Size contentSize )
		{
			return contentSize;
		}

		#endregion // AccountForLabelPosition

		#region ItemMergeBorderHelper

		/// <summary>
		/// Widens an item's rect by a pixel toward the items before it (left, or right when right to
		/// left) and above it, so adjacent borders are drawn once; the items at the container's
		/// edges keep their rect there.
		/// </summary>
		internal static void ItemMergeBorderHelper( ref Rectangle rect, ILayoutItem item, Rectangle containerRect, bool rightToLeft )
		{
			if ( rightToLeft )
			{
				if ( rect.Right < containerRect.Right )
					rect.Width++;
			}
			else if ( rect.Left > containerRect.Left )
			{
				rect.X--;
				rect.Width++;
			}

			if ( rect.Top > containerRect.Top )
			{
				rect.Y--;
				rect.Height++;
			}
		}

		#endregion // ItemMergeBorderHelper

		#region IsElementInActiveScrollRegion

		/// <summary>
		/// True when the element is in the intersection of the layout's active row and column
		/// scroll regions.
		/// </summary>
		internal static bool IsElementInActiveScrollRegion( UIElement element )
		{
			RowColRegionIntersectionUIElement intersection = null != element
				? (RowColRegionIntersectionUIElement)element.GetAncestor( typeof( RowColRegionIntersectionUIElement ) )
				: null;

			if ( null == intersection || null == intersection.RowScrollRegion )
				return false;

			UltraGridLayout layout = intersection.RowScrollRegion.Layout;

			return intersection.RowScrollRegion == layout.ActiveRowScrollRegion
				&& intersection.ColScrollRegion == layout.ActiveColScrollRegion;
		}

		#endregion // IsElementInActiveScrollRegion

		#region GetLogicalGridBagLayoutRect

		/// <summary>
		/// Returns the logical rect of a grid-bag layout, in columns and rows of the layout.
		/// </summary>
		internal static Rectangle GetLogicalGridBagLayoutRect( GridBagLayoutItemDimensionsCollection dimensions )
		{
			if ( null == dimensions )
				return Rectangle.Empty;

			return new Rectangle( 0, 0,
				Math.Max( 0, dimensions.ColumnDims.Length - 1 ),
				Math.Max( 0, dimensions.RowDims.Length - 1 ) );
		}

		#endregion // GetLogicalGridBagLayoutRect

		#region GetAssociatedLayoutItem

		/// <summary>
		/// Returns the item of the layout manager that the element stands for: the given item when
		/// the manager holds it, else the item that is a context of the element or of its ancestors; null when the manager has none.
		/// </summary>
		internal static ILayoutItem GetAssociatedLayoutItem( LayoutManagerBase layoutManager, UIElement element, ILayoutItem layoutItem )
		{
			LayoutItemsCollection items = layoutManager.LayoutItems;

			if ( null != layoutItem )
			{
				for ( int i = 0; i < items.Count; i++ )
				{
					if ( items[i] == layoutItem )
						return layoutItem;
				}
			}

			for ( int i = 0; i < items.Count; i++ )
			{
				ILayoutItem item = items[i];
				if ( null != item && item == element.GetContext( item.GetType( ), true ) )
					return item;
			}

			return null;
		}

		#endregion // GetAssociatedLayoutItem
	}

	#endregion // LayoutUtility
}
