using System;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	/// <summary>
	/// Implements a collection of <see cref="UIElement"/> objects.
	/// </summary>    
	public class UIElementsCollection : ArrayList, IEnumerable<UIElement>
	{
        /// <summary>
        /// Returns an enumeration for the elements of a UIElementsCollection object.
        /// </summary>
        public class UIElementEnumerator : IEnumerator
        {
            private UIElementsCollection elements;
            /// <summary>
            /// Starts one before the first item, so Current is only valid after MoveNext has
            /// returned true.
            /// </summary>
            private int position = -1;

            /// <summary>
            /// Creates an enumerator for the UIElementsCollection object.
            /// </summary>
            /// <param name="elements"></param>
            internal UIElementEnumerator(UIElementsCollection elements)
            {
                this.elements = elements;
            }

            /// <summary>
            /// Returns true if there are more elements, false if otherwise.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                // Count is read on every call, so items added or removed during enumeration change
                // how far it runs; no version check is made.
                if (position < elements.Count - 1)
                {
                    position++;
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Resets the enumerator back to its starting position.
            /// </summary>
            public void Reset()
            {
                position = -1;
            }

            /// <summary>
            /// Returns the current element.
            /// </summary>
            public UIElement Current
            {
                get
                {
                    // Before the first MoveNext or after Reset, position is -1 and the indexer
                    // throws.
                    return this.elements[position];
                }
            }

            object IEnumerator.Current
            {
                get
                {
                    return this.elements[position];
                }
            }
        }

		/// <summary>
		/// Intializes a new instance of a <see cref="UIElementsCollection"/>
		/// </summary>
		/// <param name="initialCapacity">Initial capacity of the collection.</param>
		public UIElementsCollection( int initialCapacity ) : base( initialCapacity )
		{
		}

		#region Add 

        /// <summary>
        /// Adds a UIElement object to the end of the UIElementsCollection object.
        /// </summary>
        /// <param name="element">The UIElement object to be added to the end of the UIElementsCollection.</param>
        /// <returns>The UIElementsCollection index at which the value has been added.</returns>
        public int Add(UIElement element) { return this.Add((object)element); }
		/// <summary>
		/// Adds a UIElement object to the end of the UIElementsCollection object.
		/// </summary>
		/// <param name="value">The UIElement object to be added to the end of the UIElementsCollection.</param>
		/// <returns>The UIElementsCollection index at which the value has been added.</returns>
		public override int Add(object value)
		{
			// A null value makes both the cast and value.GetType() fail, so adding null throws a
			// NullReferenceException instead of the ArgumentException.
			UIElement element = value as UIElement;

			if ( null == element )
				throw new ArgumentException( SR.GetString("LER_ArgumentException_133", value.GetType().Name) );

			// Blocks an element from being added to its own child collection, which would make it
			// its own child.
			if ( element.HasChildElementsCollection && 
				this == element.ChildElements )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_19") );

			return base.Add( value );
		}

		#endregion Add 

		#region Insert

        /// <summary>
        /// Inserts a UIElement into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index where the UIElement should be inserted.</param>
        /// <param name="element">The UIElement to insert at the specified index.</param>
        public void Insert(int index, UIElement element) { this.Insert(index, (object)element); }
		/// <summary>
		/// Inserts a UIElement into the collection at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index where the UIElement should be inserted.</param>
		/// <param name="value">The UIElement to insert at the specified index.</param>
		public override void Insert(int index, object value)
		{
			// Unlike Add, only the type is checked here; inserting an element into its own child
			// collection is not rejected. A null value throws on value.GetType().
			if ( false == value is UIElement )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_20", value.GetType().Name) );

			base.Insert( index, value );
		}

		#endregion Insert
		
		#region CopyTo
        /// <summary>
        /// Copies the elements of the collection into the specified array.
        /// </summary>
        /// <param name="elementArray">The array into which to copy the UIElementCollection object.</param>
        /// <param name="arrayIndex">The index in the array at which to start copying.</param>
        public void CopyTo(UIElement[] elementArray, int arrayIndex) { base.CopyTo(elementArray, arrayIndex); }
		#endregion // CopyTo

		#region Remove

        /// <summary>
        /// Removes a UIElement from the UIElementsCollection.
        /// </summary>
        /// <param name="element">The UIElement to removed.</param>
        public void Remove(UIElement element) { base.Remove(element); }

		#endregion Remove

		#region IndexOf

        /// <summary>
        /// Returns the index of the specified UIElement object.
        /// </summary>
        /// <param name="element">The UIElement object to match.</param>
        /// <returns>The zero-based index where UIElement is found, if a match is found; otherwise, -1.</returns>
        public int IndexOf(UIElement element) { return base.IndexOf(element); }
		
		#endregion IndexOf 

		#region Contains

        /// <summary>
        /// Returns a Boolean value indicating whether the specified UIElement exists in the UIElementsCollection.
        /// </summary>
        /// <param name="element">The UIElement to locate in the UIElementsCollection.</param>
        /// <returns>True if exists, otherwise false.</returns>
        public bool Contains(UIElement element) { return base.Contains(element); }

		#endregion Contains 

        #region Indexer

        /// <summary>
        /// Gets or sets the UIElement at a specified index.
        /// </summary>
        public UIElement this[int index] { get { return (UIElement)base[index]; } set { base[index] = value; } } 

		#endregion Indexer

		#region Misc

        /// <summary>
        /// Marks every element of the collection to position its child elements again.
        /// </summary>
        public void DirtyChildPositions()
        {
            foreach ( UIElement element in this )
            {
                if ( null != element && !element.Disposed )
                    element.DirtyChildElements( false );
            }
        }

        /// <summary>
        /// Iteratively calls Dispose on all the elements.
        /// </summary>
        public void DisposeElements()
        {
			// The count is captured before the loop, so elements added while the others are being
			// disposed are not disposed, but they are still removed by the Clear below.
			int count = this.Count;

            for (int i = 0; i < count; i++)
            {
                UIElement element = this[i];

                // Null entries can only get in through the indexer setter, which does no type or
                // null checks.
                if (null != element)
                    element.Dispose();
            }

			// Clearing after disposal means the collection never holds disposed elements, and
			// calling this a second time finds nothing to dispose.
			this.Clear( );
        } 

		#endregion Misc

        #region GetEnumerator

        /// <summary>
        /// Returns a <see cref="UIElementEnumerator"/> that can be used to iterate through the 
        /// <see cref="UIElementsCollection"/>.
        /// </summary>
        /// <returns><see cref="UIElementEnumerator"/> that can be used to iterate through the 
        /// <see cref="UIElementsCollection"/>.</returns>
        public UIElementEnumerator GetEnumerator()
        {
            // The public GetEnumerator returns the concrete enumerator type, so foreach over a
            // UIElementsCollection binds to it and gets a typed Current with no cast.
            return new UIElementEnumerator(this);
        }

		/// <summary>
		/// The foreach here binds to the public GetEnumerator above, so both enumeration paths
		/// share the same position and count behaviour.
		/// </summary>
		IEnumerator<UIElement> IEnumerable<UIElement>.GetEnumerator()
		{
			foreach ( UIElement child in this )
				yield return child;
		}

        #endregion GetEnumerator
	}
}
