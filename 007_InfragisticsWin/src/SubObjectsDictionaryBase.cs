using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// SubObject collection wrapper for dictionary collections.
	/// </summary>
	/// <typeparam name="TKey">Specifies the type of the keys in the dictionary.</typeparam>
	/// <typeparam name="TValue">Specifies the type of the values in the dictionary.</typeparam>
	public abstract class SubObjectsDictionaryBase<TKey, TValue> : Infragistics.Shared.SubObjectBase, System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<TKey, TValue>>, System.Collections.IEnumerable, System.Collections.IDictionary, System.Collections.ICollection, System.Collections.Generic.IDictionary<TKey, TValue>
		where TValue : Infragistics.Shared.SubObjectBase
	{
		/// <summary>
		/// Created lazily by the Dictionary property. Read it only through that property.
		/// </summary>
		private Dictionary<TKey, TValue> dictionary;

		/// <summary>
		/// Gets the initial capacity for the dictionary.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected abstract int InitialCapacity { get; }

		/// <summary>
		/// Gets a value indicating whether the dictionary is of a fixed size.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract bool IsFixedSize { get; }

		/// <summary>
		/// Gets a value indicating whether the dictionary is read-only.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract bool IsReadOnly { get; }

		/// <summary>
		/// Resets the specified value.
		/// </summary>
		/// <param name="value">The value to be reset.</param>
		protected internal abstract void ResetValue(TValue value);

		/// <summary>
		///  Gets or sets the <typeparamref name="TValue"/> with the specified key.
		/// </summary>
		public virtual TValue this[TKey key]
		{
			get { return this.Dictionary[key]; }
			// Read-only blocks every write. Fixed size blocks only adding a new key, so replacing
			// an existing key's value is allowed.
			set
			{
				this.VerifyNotReadOnly();

				if (false == this.Dictionary.ContainsKey(key))
					this.VerifyNotFixedSize();

				this.Dictionary[key] = value;
			}
		}

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Count
		{
			get { return this.Dictionary.Count; }
		}

		/// <summary>
		/// The generic dictionary being wrapped.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual Dictionary<TKey, TValue> Dictionary
		{
			get
			{
				if (null == this.dictionary)
				{
					// InitialCapacity is read once, on first use of the dictionary.
					this.dictionary = new Dictionary<TKey, TValue>(this.InitialCapacity);
				}

				return this.dictionary;
			}
		}

		/// <summary>
		/// Gets a value indicating whether access to the collection is synchronized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsSynchronized
		{
			// Both this and SyncRoot come straight from the wrapped dictionary.
			get { return this.DictionaryAsICollection.IsSynchronized; }
		}

		/// <summary>
		/// Gets the collection of keys.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<TKey, TValue>.KeyCollection Keys
		{
			// A live view of the keys. Changing the dictionary while this is being enumerated
			// throws.
			get { return this.Dictionary.Keys; }
		}

		/// <summary>
		/// Object for locking purposes.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object SyncRoot
		{
			get { return this.DictionaryAsICollection.SyncRoot; }
		}

		/// <summary>
		/// Gets the collection of values.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Dictionary<TKey, TValue>.ValueCollection Values
		{
			get { return this.Dictionary.Values; }
		}

		/// <summary>
		/// These typed views all return the same wrapped instance. They are used by the explicit
		/// interface members.
		/// </summary>
		private ICollection<KeyValuePair<TKey, TValue>> DictionaryAsGenericICollection
		{
			get { return this.Dictionary; }
		}

		private IEnumerable<KeyValuePair<TKey, TValue>> DictionaryAsGenericIEnumarable
		{
			get { return this.Dictionary; }
		}

		private System.Collections.IDictionary DictionaryAsIDictionary
		{
			get { return this.Dictionary; }
		}

		private IDictionary<TKey, TValue> DictionaryAsGenericIDictionary
		{
			get { return this.Dictionary; }
		}

		private ICollection DictionaryAsICollection
		{
			get { return this.Dictionary; }
		}

		/// <summary>
		/// Internal add method.
		/// </summary>
		protected virtual void InternalAdd(TKey key, TValue value)
		{
			// Skips the read-only and fixed-size checks. The non-generic Add throws on a duplicate
			// key or on a key or value of the wrong type.
			this.DictionaryAsIDictionary.Add(key, value);
		}

		/// <summary>
		/// Internal clear method.
		/// </summary>
		protected internal void InternalClear()
		{
			// Skips the read-only check.
			this.DictionaryAsIDictionary.Clear();
		}

		/// <summary>
		/// Internal remove method.
		/// </summary>
		/// <param name="key">The key of the element to remove.</param>
		protected virtual void InternalRemove(TKey key)
		{
			// Skips the checks. A missing key is ignored.
			this.Dictionary.Remove(key);
		}

		private void VerifyNotFixedSize()
		{
			if (this.IsFixedSize)
				throw new NotSupportedException();
		}

		private void VerifyNotReadOnly()
		{
			if (this.IsReadOnly)
				throw new NotSupportedException();
		}



		/// <summary>
		/// Determines whether the Dictionary contains the specified key.
		/// </summary>
		public bool ContainsKey(TKey key)
		{
			return this.Dictionary.ContainsKey(key);
		}
		/// <summary>
		/// Determines whether the Dictionary contains the specified value.
		/// </summary>
		public bool ContainsValue(TValue value)
		{
			return this.Dictionary.ContainsValue(value);
		}
		/// <summary>
		/// Copies the elements of the Dictionary to an array, starting at a particular index.
		/// </summary>
		/// <param name="array">The array to copy to.</param>
		/// <param name="arrayIndex">The index in the array at which copying begins.</param>
		public virtual void CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			DictionaryAsGenericICollection.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Disposes all of the currently held <typeparamref name="TValue"/> values.
		/// </summary>
		protected virtual void DisposeValues()
		{
			// Values are copied first so that a Dispose call that changes the dictionary cannot
			// break the loop. The entries themselves stay in place.
			TValue[] values = new TValue[this.Dictionary.Values.Count];
			this.Dictionary.Values.CopyTo(values, 0);

			for (int i = 0; i < values.Length; i++)
			{
				System.IDisposable disposer = values[i];
				if (disposer != null)
					disposer.Dispose();
			}
		}

		/// <summary>
		/// Gets the value of the dictionary element that has the specified key.
		/// </summary>
		/// <param name="key">The key of the value to retrieve.</param>
		/// <returns>Value associated with key</returns>
		public virtual TValue GetValue(TKey key)
		{
			// Throws KeyNotFoundException for a missing key.
			return this.Dictionary[key];
		}
		/// <summary>
		/// Gets the value associated with the specified key.
		/// </summary>
		public virtual bool TryGetValue(TKey key, out TValue value)
		{
			return this.Dictionary.TryGetValue(key, out value);
		}

		void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>.Add(KeyValuePair<TKey, TValue> item)
		{
			this.VerifyNotReadOnly();
			this.VerifyNotFixedSize();

			this.DictionaryAsGenericICollection.Add(item);
		}
		void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>.Clear()
		{
			this.VerifyNotReadOnly();

			this.DictionaryAsGenericICollection.Clear();
		}
		bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>.Contains(KeyValuePair<TKey, TValue> item)
		{
			return this.DictionaryAsGenericICollection.Contains(item);
		}
		void System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>.CopyTo(KeyValuePair<TKey, TValue>[] array, int arrayIndex)
		{
			this.CopyTo(array, arrayIndex);
		}
		int System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>.Count
		{
			get { return this.DictionaryAsGenericICollection.Count; }
		}
		bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>.IsReadOnly
		{
			get { return this.IsReadOnly; }
		}
		bool System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<TKey, TValue>>.Remove(KeyValuePair<TKey, TValue> item)
		{
			this.VerifyNotReadOnly();
			this.VerifyNotFixedSize();

			// Removes the entry only when both the key and the value match.
			return this.DictionaryAsGenericICollection.Remove(item);
		}
		IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
		{
			return this.DictionaryAsGenericIEnumarable.GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Yields KeyValuePair items, unlike IDictionary.GetEnumerator, which yields
			// DictionaryEntry items.
			return this.DictionaryAsGenericIEnumarable.GetEnumerator();
		}

		void System.Collections.IDictionary.Add(object key, object value)
		{
			this.VerifyNotReadOnly();
			this.VerifyNotFixedSize();

			this.DictionaryAsIDictionary.Add(key, value);
		}
		void System.Collections.IDictionary.Clear()
		{
			this.VerifyNotReadOnly();

			this.DictionaryAsIDictionary.Clear();
		}
		bool System.Collections.IDictionary.Contains(object key)
		{
			return this.DictionaryAsIDictionary.Contains(key);
		}
		IDictionaryEnumerator System.Collections.IDictionary.GetEnumerator()
		{
			return this.DictionaryAsIDictionary.GetEnumerator();
		}
		bool System.Collections.IDictionary.IsFixedSize
		{
			get { return this.IsFixedSize; }
		}
		bool System.Collections.IDictionary.IsReadOnly
		{
			get { return this.IsReadOnly; }
		}
		ICollection System.Collections.IDictionary.Keys
		{
			get { return this.DictionaryAsIDictionary.Keys; }
		}
		void System.Collections.IDictionary.Remove(object key)
		{
			this.VerifyNotReadOnly();
			this.VerifyNotFixedSize();

			this.DictionaryAsIDictionary.Remove(key);
		}
		ICollection System.Collections.IDictionary.Values
		{
			get { return this.DictionaryAsIDictionary.Values; }
		}
		object System.Collections.IDictionary.this[object key]
		{
			get
			{
				// Returns null for a missing key instead of throwing.
				return this.DictionaryAsIDictionary[key];
			}

			set
			{
				this.VerifyNotReadOnly();

				// A key of the wrong type throws ArgumentException.
				if (false == this.DictionaryAsIDictionary.Contains(key))
					this.VerifyNotFixedSize();

				this.DictionaryAsIDictionary[key] = value;
			}
		}

		void System.Collections.ICollection.CopyTo(Array array, int index)
		{
			this.DictionaryAsICollection.CopyTo(array, index);
		}
		int System.Collections.ICollection.Count
		{
			get { return this.DictionaryAsICollection.Count; }
		}
		bool System.Collections.ICollection.IsSynchronized
		{
			get { return this.IsSynchronized; }
		}
		object System.Collections.ICollection.SyncRoot
		{
			get { return this.SyncRoot; }
		}

		void System.Collections.Generic.IDictionary<TKey, TValue>.Add(TKey key, TValue value)
		{
			this.VerifyNotReadOnly();
			this.VerifyNotFixedSize();

			this.DictionaryAsGenericIDictionary.Add(key, value);
		}
		bool System.Collections.Generic.IDictionary<TKey, TValue>.ContainsKey(TKey key)
		{
			return this.DictionaryAsGenericIDictionary.ContainsKey(key);
		}
		System.Collections.Generic.ICollection<TKey> System.Collections.Generic.IDictionary<TKey, TValue>.Keys
		{
			get { return this.DictionaryAsGenericIDictionary.Keys; }
		}
		bool System.Collections.Generic.IDictionary<TKey, TValue>.Remove(TKey key)
		{
			this.VerifyNotReadOnly();
			this.VerifyNotFixedSize();

			return this.DictionaryAsGenericIDictionary.Remove(key);
		}
		bool System.Collections.Generic.IDictionary<TKey, TValue>.TryGetValue(TKey key, out TValue value)
		{
			return this.DictionaryAsGenericIDictionary.TryGetValue(key, out value);
		}
		System.Collections.Generic.ICollection<TValue> System.Collections.Generic.IDictionary<TKey, TValue>.Values
		{
			get { return this.DictionaryAsGenericIDictionary.Values; }
		}
		TValue System.Collections.Generic.IDictionary<TKey, TValue>.this[TKey key]
		{
			get
			{
				return this.DictionaryAsGenericIDictionary[key];
			}
			set
			{
				this.VerifyNotReadOnly();

				if (false == this.DictionaryAsGenericIDictionary.ContainsKey(key))
					this.VerifyNotFixedSize();

				this.DictionaryAsGenericIDictionary[key] = value;
			}
		}
	}
}
