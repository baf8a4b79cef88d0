using System;

namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// A simple collection of strings that supports quick addition/removal. The collection will 
	/// not add a string to the collection if the collection already contains the element. The collection
	/// does not allow duplicate elements, or null elements.
	/// </summary>
	internal class IGStringCollection : System.ICloneable
	{
		/// <summary>
		/// The first growth of an empty backing array allocates this many slots. Every later growth
		/// doubles the array instead.
		/// </summary>
		private const int DefaultCapacity = 3;

		/// <summary>
		/// Elements occupy slots 0 to len - 1. Slots from len onward are kept null by RemoveAt and
		/// Clear.
		/// </summary>
		private string[] list;
		private int len;

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="IGStringCollection"/>.
		/// </summary>
		public IGStringCollection()
			: this(0)
		{
		}

		/// <summary>
		/// Creates a new <see cref="IGStringCollection"/> with the length of the list set to the specified value.
		/// </summary>
		/// <param name="capacity">The initial length of the list.</param>
		public IGStringCollection(int capacity)
		{
			// Zero is allowed and allocates an empty array, which grows to DefaultCapacity on the
			// first add.
			if (capacity < 0)
				throw new ArgumentException();

			this.list = new string[capacity];
		}

		#endregion Constructors

		#region Public/Internal Members

		/// <summary>
		/// The number of strings in the collection.
		/// </summary>
		public int Count
		{
			get { return this.len; }
		}

		public string this[int index]
		{
			get
			{
				if (index < 0 || index >= this.len)
					throw new ArgumentOutOfRangeException();

				return this.list[index];
			}
			set
			{
				// Assigning the value already at this index returns early, so Validate does not
				// reject it as a duplicate of itself. Reading this[index] also range-checks the
				// index before anything is written.
				if (StyleUtilities.AreEqual(value, this[index]))
					return;

				this.Validate(value);
				this.list[index] = value;
			}
		}

		/// <summary>
		/// Adds an element to the end of the collection. If the string is already in 
		/// the collection, an exception is thrown.
		/// </summary>
		/// <param name="item">The string to add.</param>
		/// <returns>The index of the added string.</returns>
		public int Add(string item)
		{
			// Validate runs before any state changes, so a null or duplicate item leaves the
			// collection untouched.
			this.Validate(item);
			this.EnsureCapacity(this.len + 1);
			this.list[this.len++] = item;
			return this.len - 1;
		}

		/// <summary>
		/// Adds elements to the end of the collection. If any string being added is already in 
		/// the collection, an exception is thrown.
		/// </summary>
		/// <param name="items">A collection of the strings to add.</param>
		public void AddRange(string[] items)
		{
			if (items == null)
				throw new ArgumentNullException();

			// Every item is checked against the current contents before anything is copied. A null
			// item, or one already present, throws with the collection unchanged.
			for (int i = 0; i < items.Length; ++i)
				this.Validate(items[i]);

			this.EnsureCapacity(this.len + items.Length);
			Array.Copy(items, 0, this.list, this.len, items.Length);
			this.len += items.Length;
		}

		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		public void Clear()
		{
			// Only the used slots need clearing, because slots past len are already null. This
			// releases the string references.
			Array.Clear(this.list, 0, this.len);
			this.len = 0;
		}

		/// <summary>
		/// Returns true if the collection contains the specified string.
		/// </summary>
		/// <param name="value">The string to find in the collection.</param>
		/// <returns>True if the collection contains the string.</returns>
		public bool Contains(string value)
		{
			for (int i = 0; i < this.len; ++i)
			{
				if (StyleUtilities.AreEqual(value, this.list[i]))
					return true;
			}

			return false;
		}

		private void EnsureCapacity(int count)
		{
			if (this.list.Length < count)
			{
				// Example: a length of 0 grows to 3, and a length of 3 grows to 6. If 10 slots are
				// needed at length 3, doubling gives only 6, so 10 is used.
				int capacity = this.list.Length == 0 ? DefaultCapacity : this.list.Length * 2;

				if (capacity < count)
					capacity = count;

				// With no elements there is nothing to copy, so a fresh array is enough.
				if (this.len > 0)
				{
					string[] array2 = new string[capacity];
					Array.Copy(this.list, 0, array2, 0, this.len);
					this.list = array2;
				}
				else
					this.list = new string[capacity];
			}
		}

		/// <summary>
		/// Returns the index of the specified string in the collection.
		/// </summary>
		/// <param name="item">The string to find in the the collection.</param>
		/// <returns>The index of the string or -1 if not found.</returns>
		public int IndexOf(string item)
		{
			for (int i = 0; i < this.len; ++i)
			{
				if (StyleUtilities.AreEqual(item, this.list[i]))
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Inserts a string into the collection at the specified index.
		/// </summary>
		/// <param name="index">The position to insert the string.</param>
		/// <param name="item">The string to insert.</param>
		public void Insert(int index, string item)
		{
			this.Validate(item);
			this.EnsureCapacity(this.len + 1);

			// Shifts the tail right by one slot. When index equals len the item is simply
			// appended.
			if (index < this.len)
				Array.Copy(this.list, index, this.list, index + 1, this.len - index);

			this.list[index] = item;
			++this.len;
		}

		/// <summary>
		/// Inserts strings into the collection at the specified index.
		/// </summary>
		/// <param name="index">The position to insert the strings.</param>
		/// <param name="items">The strings to insert.</param>
		public void InsertRange(int index, string[] items)
		{
			if (items == null)
				throw new ArgumentNullException();

			for (int i = 0; i < items.Length; ++i)
				this.Validate(items[i]);

			this.EnsureCapacity(this.len + items.Length);

			// Shifts the tail right by items.Length slots to open a gap at index.
			if (index < this.len)
				Array.Copy(this.list, index, this.list, index + items.Length, this.len - index);

			Array.Copy(items, 0, this.list, index, items.Length);
			this.len += items.Length;
		}

		/// <summary>
		/// Replaces the specified string with a new string. If oldValue is
		/// null or is not contained in the collection, nothing is replaced.
		/// </summary>
		/// <param name="oldValue">The string to replace.</param>
		/// <param name="newValue">The new string.</param>
		internal void Replace(string oldValue, string newValue)
		{
			// The new value goes through the indexer, so a null or duplicate newValue throws
			// unless it equals the value being replaced.
			int index = this.IndexOf(oldValue);
			if (index >= 0)
				this[index] = newValue;
		}

		/// <summary>
		/// Removes the specified string from the collection.
		/// </summary>
		/// <param name="item">The string to remove.</param>
		public void Remove(string item)
		{
			int index = this.IndexOf(item);
			if (index >= 0)
				this.RemoveAt(index);
		}

		/// <summary>
		/// Removes the string at the specified index from the collection.
		/// </summary>
		/// <param name="index">The index of the string to remove.</param>
		public void RemoveAt(int index)
		{
			if (index < 0 || index >= this.len)
				throw new ArgumentOutOfRangeException();

			// Decrementing first makes len the index of the last occupied slot. The tail then
			// shifts left over the removed item.
			--this.len;

			if (index < this.len)
				Array.Copy(this.list, index + 1, this.list, index, this.len - index);
			
			// Nulls the vacated last slot so it holds no reference and slots past len stay null.
			this.list[this.len] = null;
		}

		/// <summary>
		/// Returns an array that contains all the elements in the collection.
		/// </summary>
		/// <returns>An array that contains all the elements in the collection.</returns>
		public string[] ToArray()
		{
			// Returns a copy sized to Count, so callers cannot change the backing array.
			string[] array = new string[this.len];
			Array.Copy(this.list, 0, array, 0, this.len);
			return array;
		}
		
		/// <summary>
		/// Contains is a linear scan, so every add or insert costs time proportional to Count.
		/// </summary>
		private void Validate(string value)
		{
			if (value == null)
				throw new ArgumentNullException();

			if (this.Contains(value))
				throw new InvalidOperationException(/* duplicates not allowed */);
		}

		#endregion Public/Internal Members

		#region ICloneable Members

		/// <summary>
		/// Returns a deep clone of this object.
		/// </summary>
		/// <returns>A clone of the object.</returns>
		public object Clone()
		{
			IGStringCollection clone = new IGStringCollection();
			// Copies the whole backing array, spare capacity included. Strings are immutable, so
			// sharing the element references is enough.
			clone.list = (string[])this.list.Clone();
			clone.len = this.len;
			return clone;
		}

		#endregion ICloneable Members
	}
}
