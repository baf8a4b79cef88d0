#region Using directives
using System.Collections.Generic;
#endregion

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Implements the System.Collections.IEnumerator interface, providing an efficient way 
	/// to iterate over the Layout items of a Layout items.
	/// </summary>
	public class LayoutItemsEnumerator : System.Collections.IEnumerator
	{
		#region Member variables
		private LayoutItemsCollection objects;
		/// <summary>
		/// Starts before the first item, so MoveNext must be called before Current.
		/// </summary>
		private int position = -1;
		#endregion

		/// <summary>
		/// Initializes a new instance of the LayoutItemsEnumerator class.
		/// </summary>
		/// <param name="objects"></param>
		public LayoutItemsEnumerator(LayoutItemsCollection objects)
		{
			this.objects = objects;
		}

		/// <summary>
		/// Advances the enumerator to the next element of the collection.
		/// </summary>
		/// <returns>true if the enumerator was successfully advanced to the next element; 
		/// false if the enumerator has passed the end of the collection.</returns>
		public bool MoveNext()
		{
			// Count is read on every call, so items added while enumerating are still visited.
			if (position < objects.Count - 1)
			{
				position++;
				return true;
			}
			return false;
		}
		/// <summary>
		/// Sets the enumerator to its initial position, which is before the first element in the collection.
		/// </summary>
		public void Reset()
		{
			position = -1;
		}

		/// <summary>
		/// Gets the object from the Collection at the given position.
		/// </summary>
		object System.Collections.IEnumerator.Current
		{
			// No range check here; reading before MoveNext or after the end passes an invalid
			// index to GetItem.
			get { return objects.GetItem(position); }
		}
	}
}
