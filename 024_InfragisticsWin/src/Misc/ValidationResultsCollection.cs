#region Using directives



using System;
using System.Collections;
using System.Collections.Generic;


using Infragistics.Win.Misc;

#endregion // Using directives



namespace Infragistics.Win.Misc
{
	#region ValidationResultsCollection class

	/// <summary>
	/// A strongly-typed collection of <see cref="ValidationResult"/> instances.
	/// </summary>
	/// <seealso cref="ValidationResult"/>
	public class ValidationResultsCollection : System.Collections.ReadOnlyCollectionBase
	{
		#region ValidationResultsEnumerator

		/// <summary>
		/// A strongly typed enumerator that can be used to enumerate through a collection of <see cref="ValidationResult"/> instances.
		/// </summary>
		public class ValidationResultsEnumerator : IEnumerator
		{
			ValidationResultsCollection collection;
			/// <summary>
			/// Starts before the first item. MoveNext must be called before Current gives an item.
			/// </summary>
			private int position = -1;

			#region Constructor
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="collection">The ValidationResultsCollection to enumerate.</param>
			public ValidationResultsEnumerator(ValidationResultsCollection collection)
			{
				this.collection = collection;
			}
			#endregion // Constructor 
			#region Implementation of IEnumerator

			bool System.Collections.IEnumerator.MoveNext()
			{
				// The count is read on each call, so items added during enumeration are visited.
				if (this.position < this.collection.Count - 1)
				{
					this.position++;
					return true;
				}
				return false;
			}

			void System.Collections.IEnumerator.Reset()
			{
				this.position = -1;
			}

			/// <summary>
			/// Returns the current element in the collection.
			/// </summary>
			/// <exception cref="InvalidOperationException">
			/// <p class="body">
			/// The enumerator is positioned before the first element of the collection.
			/// </p>
			/// <p class="body">
			/// -or-
			/// </p>
			/// <p class="body">
			/// The enumerator is positioned after the last element of the collection.
			/// </p>
			/// </exception>
			object System.Collections.IEnumerator.Current
			{
				get
				{
					// Before the first MoveNext, and after Reset, Current is null rather than
					// throwing.
					if (this.position < 0)
						return null;

					return this.collection[this.position];
				}
			}
			#endregion //Implementation of IEnumerator
		} // ValidationResultsEnumerator class

		#endregion // ValidationResultsEnumerator

		/// <summary>
		/// Created on first access through List, so an unused collection allocates nothing.
		/// </summary>
		private List<ValidationResult> list;

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		internal ValidationResultsCollection()
			: this(true)
		{
		}
		#endregion // Constructor 

		#region List

		private bool allowModification = true;

		/// <summary>
		/// A collection built with allowModification false rejects Add and always reports Count as
		/// 0.
		/// </summary>
		internal ValidationResultsCollection(bool allowModification)
		{
			this.allowModification = allowModification;
		}

		private List<ValidationResult> List
		{
			get
			{
				if (this.list == null)
					this.list = new List<ValidationResult>();

				return this.list;
			}
		}
		#endregion // List 

		#region Count
		/// <summary>
		/// <see cref="System.Collections.ReadOnlyCollectionBase.Count"/>
		/// </summary>
		public override int Count
		{
			get
			{
				// Reports 0 whenever modification is disallowed, even if the list holds items.
				return this.allowModification == false ? 0 : this.List.Count;
			}
		}
		#endregion // Count 

		#region this[int index]

		/// <summary>
		/// <see cref="System.Collections.ReadOnlyCollectionBase.this"/>
		/// </summary>
		public ValidationResult this[int index]
		{
			get
			{
				// Indexing before anything was added throws IndexOutOfRangeException. Otherwise
				// List<T> checks the range.
				if (this.list == null)
					throw new IndexOutOfRangeException();

				return this.list[index];
			}
		}
		#endregion // this[int index] 

		#region Add 

		internal void Add(ValidationResult validationResult)
		{
			if (!this.allowModification)
				throw new System.InvalidOperationException("Cannot modify collection.");

			this.List.Add(validationResult);
		}
		#endregion // Add 
        
		#region Remove
		
		internal void Remove(ValidationResult validationResult)
		{
            // Remove and Clear do not check allowModification. Removing an item that is not
            // present does nothing.
            this.List.Remove(validationResult);
		}
		#endregion // Remove 

		#region Clear

		internal void Clear()
		{
            this.List.Clear();
        }
		#endregion // Clear 
	}
	#endregion // ValidationResultsCollection class
}
