using System;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared
{
	/// <summary>
	/// Binary interface to set or get a custom property on a <see cref="SparseArray"/> instance.
	/// </summary>
	public interface ISparseArrayItem
	{
		/// <summary>
		/// Gets the custom value associated with this instance and the specific array.j
		/// </summary>
		/// <param name="context">Sparse array instance</param>
		/// <returns>The owner data</returns>
		object GetOwnerData( SparseArray context );

		/// <summary>
		/// Sets a custom value associated with this instance and the specific array.
		/// </summary>
		/// <param name="ownerData">The owner data</param>
		/// <param name="context">Sparse array instane</param>
		/// <remarks>
		/// <p class="body">This property can be used to store custom information without having to allocate additional space on each item in the array.</p>
		/// </remarks>
		void SetOwnerData( object ownerData, SparseArray context );
	}

	/// <summary>
	/// Interface used to create an item in a SparseArray when the index is accessed.
	/// </summary>
	/// <remarks>
	/// <p class="body">See <see cref="SparseArray"/></p>
	/// </remarks>
	public interface ICreateItemCallback
	{
		/// <summary>
		/// Creates a <see cref="SparseArray"/> item.
		/// </summary>
		/// <param name="array">Reference to the <see cref="SparseArray"/>.</param>
		/// <param name="relativeIndex">Index position of the newly created instance, relative to all of the items in the <see cref="SparseArray"/></param>
		/// <returns>Newly created item in the array.</returns>
		/// <remarks>
		/// <p class="body"><b>CreateItem</b> returns a new <see cref="SparseArray"/> item.</p>
		/// </remarks>
		object CreateItem( SparseArray array, int relativeIndex );
	}
}
