using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base collection class which supports enumeration.
	/// </summary>
	public abstract class DisposableObjectCollectionBase : SubObjectBase, ICollection
	{
		#region Methods
		/// <summary>
		/// Standard indexer to get an item by index.
		/// </summary>
		public virtual object GetItem(int index)
		{
			// An out-of-range index throws from ArrayList.
			return this.List[index];
		}
		#endregion //Methods
		#region Properties

		/// <summary>
		/// Returns an object that can be used to synchronize collection access.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual object SyncRoot
		{
			get 
			{
				return this.List.SyncRoot;
			}
		}

		/// <summary>
		/// Returns a value indicating if access to the collection is synchronized (thread-safe).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsSynchronized
		{
			get
			{
				return this.List.IsSynchronized;
			}
		}

		#endregion //Properties

		#region DisposeCollectionItems

		/// <summary>
		/// Disposes all the objects in this collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called from the <see cref="SubObjectBase.OnDispose"/> method and 
		/// all subclasses should override this method to make sure that their items are disposed as part of the
		/// collection's Dispose process.</p>
		/// </remarks>
		protected virtual void DisposeCollectionItems()
		{
			// Count is reread each pass, so an item whose Dispose removes itself from this list
			// causes the next item to be skipped.
			for (int i = 0; i < this.List.Count; i++)
			{
				IDisposable d = this.List[i] as IDisposable;

				if (d != null)
					d.Dispose();
			}
		}

		#endregion //DisposeCollectionItems
        
		#region Member Variables

		private ArrayList list;

		#endregion Member Variables

		#region Properties

		#region Virtual

		/// <summary>
		/// The property will return true if this collection should not be modified.
		/// </summary>
		public abstract bool IsReadOnly
		{
			get;
		}

		/// <summary>
		/// Returns the initial capacity of the object collection
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected abstract int InitialCapacity
		{
			get;
		}

		#endregion Virtual 

		#region Public

		/// <summary>
		/// Returns the number of items in the collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int Count
		{
			get
			{
				return this.List.Count;
			}
		}
		#endregion Public

		#region Private

		/// <summary>
		/// Returns a reference to the underlying list object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual ArrayList List
		{
			get 
			{
				// Created on first use with the size the subclass reports; InitialCapacity must
				// not be negative or ArrayList throws.
				if (this.list == null)
					this.list = new ArrayList(this.InitialCapacity);

				return this.list;
			}
		}

		#endregion Private
		#endregion Properties

		#region Interface implementations

		#region ICollection Members
		/// <summary>
		/// Copies the items of the collection to an array.
		/// </summary>
		public virtual void CopyTo( Array array, int index )
		{
			this.List.CopyTo( array, index );
		}

		/// <summary>
		/// Returns true if obj is in the collection.
		/// </summary>
		public bool Contains(object obj)
		{
			return this.IndexOf(obj) >= 0;
		}

		/// <summary>
		/// Returns the index of the object in the collection.
		/// </summary>
		public virtual int IndexOf(object obj)
		{
			return this.List.IndexOf(obj);
		}
		#endregion // ICollection Members

		#region IEnumerable Members

		/// <summary>
		/// The enumerator reads through Count and GetItem, so overrides of those in a subclass also
		/// shape foreach.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			// Note we have a new enumerator that uses the public methods and properties 
			// defined in this class.
			return new DisposableObjectEnumeratorBase(this);
		}
		#endregion // IEnumerable Members
		#endregion // Interface implementations

	}
}
