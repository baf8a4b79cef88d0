using System;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Item with multiple elements.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// This interface allows items to occupy more than one "slot" within a SparseArray.  For example, if an item in a SparseArray
	/// needed to have two elements in the array for some reason, it would implement this interface to provide the number of elements that it needs
	/// in the ScrollCount property.  Then the collection that owns the Sparse Array can use this information to ensure that it scrolls past
	/// extra positions and so on.
	/// </p>
	/// </remarks>
	public interface ISparseArrayMultiItem : ISparseArrayItem
	{
		/// <summary>
		/// Number of scroll positions.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns the number of reserved scroll positions for this item (i.e. how many items it occupies). <b>ScrollCount</b> 
		/// is used for scrolling around within a <see cref="Infragistics.Shared.SparseArray"/> (e.g. if you are scrolling down one
		/// at a time and an item occupies 3 scroll positions, it will scroll thru each of the 3 positions)
		/// </p>
		/// </remarks>
		int ScrollCount { get; }

		/// <summary>
		/// Gets the item at the specified scroll index.
		/// </summary>
		/// <param name="scrollIndex">Relative position of this instance from another instance in the array.</param>
		/// <returns>Item object at the specified index.</returns>
		/// <remarks>
		/// <p class="body">Used in conjunction with <see cref="Infragistics.Shared.ISparseArrayMultiItem.ScrollCount"/>, you can use
		/// this to get an item at any scroll index less than ScrollCount.  The implementor of this method 
		/// should either throw or return null if the scrollIndex is greater than or equal to ScrollCount.</p>
		/// </remarks>
		object GetItemAtScrollIndex( int scrollIndex );
	}
}
