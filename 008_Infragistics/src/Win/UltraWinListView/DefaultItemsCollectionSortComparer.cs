using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{

	#region DefaultItemsCollectionSortComparer

	internal class DefaultItemsCollectionSortComparer : IComparer
	{
		private UltraListView listView;
		private UltraListViewColumnBase sortColumn;

		internal DefaultItemsCollectionSortComparer( UltraListView listView )
		{
			this.listView = listView;
			// The sort column is read once at construction; later changes to the control's
			// SortColumn do not affect this comparer.
			this.sortColumn = listView.SortColumn;
		}

		#region IComparer Members
		int IComparer.Compare(object x, object y)
		{
			int ret = 0;

			// A custom comparer on the column replaces all the value handling below, but the
			// descending flip still applies to its result.
			IComparer sortComparer = this.sortColumn.SortComparer;
			if ( sortComparer != null )
			{
				ret = sortComparer.Compare( x, y );
			}
			else
			{
				UltraListViewItem x_item = x as UltraListViewItem;
				UltraListViewItem y_item = y as UltraListViewItem;

				// If x and y are the same then return 0.
				//
				if ( x_item == y_item )
					return 0;

				if ( null == x_item )
					return -1;

				if ( null == y_item )
					return 1;
				
				UltraListViewSubItemColumn subItemColumn = this.sortColumn as UltraListViewSubItemColumn;

				// When sorting in a subitem column, use the editor owner of the column
				// because the column settings can override the editor owner of the column in certain
				// modes, e.g. where the column has a value list as the editor owner in the column settings.
				// 
				EmbeddableEditorBase editor = this.sortColumn.SettingsResolved.Editor;
				EmbeddableEditorOwnerBase owner = null;
				if ( null == subItemColumn )
					owner = this.listView.ItemSettings.EditorOwner;
				else 
					owner = subItemColumn.EditorOwner;
				
				// Subitem columns sort on the subitem value; any other column sorts on the item's
				// own Value.
				object x_valueToSort = null != subItemColumn ? x_item.GetSubItemValue( subItemColumn ) : x_item.Value;
				object y_valueToSort = null != subItemColumn ? y_item.GetSubItemValue( subItemColumn ) : y_item.Value;

				
				// Don't convert the raw values to display values if we're using ComparesByValue
				// unless the types differ.
				// 
				bool comparesByValue = editor.ComparesByValue( owner, x_item );
				// Values of different runtime types are compared as display text, even when the
				// editor compares by value. If either value is null, the raw values are kept.
				if ( !comparesByValue || x_valueToSort != null && y_valueToSort != null && x_valueToSort.GetType( ) != y_valueToSort.GetType( ) )
				{
					x_valueToSort = editor.DataValueToText( x_valueToSort, owner, x_item );
					y_valueToSort = editor.DataValueToText( y_valueToSort, owner, y_item );
				}

				// Only the left value is checked for IComparable; the right value is passed as it
				// is.
				if ( x_valueToSort is IComparable )				
					ret = ((IComparable)x_valueToSort).CompareTo( y_valueToSort );				
				else								
					ret = UltraListViewItemsCollection.DefaultCompare( x_valueToSort, y_valueToSort );
			}

			// Descending order just negates the result, e.g. 1 becomes -1.
			ret *= ( ( this.sortColumn.Sorting == Sorting.Descending ) ? -1 : 1 );
			return ret;
		}
		#endregion
		
	}

		
	#endregion DefaultItemsCollectionSortComparer

}
