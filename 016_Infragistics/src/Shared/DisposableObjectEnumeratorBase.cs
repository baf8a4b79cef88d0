using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Returns an object that can enumerate the elements of a DisposableObjectCollectionBase instance.
	/// </summary>
	public class DisposableObjectEnumeratorBase : IEnumerator, IDisposable
	{
		private DisposableObjectCollectionBase objects;
		private int position = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="DisposableObjectEnumeratorBase"/> class.
		/// </summary>
		/// <param name="objects">The DisposableObjectCollectionBase to enumerate</param>
		public DisposableObjectEnumeratorBase(DisposableObjectCollectionBase objects)
		{
			this.objects = objects;
		}
		/// <summary>
		/// Advances the enumerator to the next element of DisposableObjectCollectionBase.
		/// </summary>
		public bool MoveNext()
		{
			// Count is read on every step, so items added or removed during enumeration change
			// where it stops without any exception.
			if (position < objects.Count - 1)
			{
				position++;
				return true;
			}
			else
			{
				return false;
			}
		}
		
		/// <summary>
		/// Sets the enumerator to its initial position, which is before the 
		/// first element in the collection.
		/// </summary>
		public void Reset()
		{
			position = -1;
		}
		/// <summary>
		/// Gets the current element in the collection.
		/// </summary>
		public object Current
		{
			// Before the first MoveNext or after the end, position is out of range and GetItem
			// throws.
			get { return objects.GetItem( position ); }
		}

		/// <summary>
		/// Ends the enumeration: the enumerator goes back before the first element.
		/// </summary>
		public void Dispose()
		{
			this.Reset();
		}
	}
}
