#region Using directives

using System;

#endregion Using directives

namespace Infragistics.Win
{
	public partial class ValueListItem
	{
		#region ListIndex

		/// <summary>
		/// Position of the item in the underlying data list, which sorting does not change;
		/// -1 when the item is in no list.
		/// </summary>
		/// <seealso cref="BindableValueList.GetItemWithListIndex"/>
		internal int ListIndex
		{
			get
			{
				ValueListItemsCollection items = this.ValueListItemsCollection;

				return null == items ? -1 : items.UnsortedItems.IndexOf( this );
			}
		}

		#endregion // ListIndex
	}
}
