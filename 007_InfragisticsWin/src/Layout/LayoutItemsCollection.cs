#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;

#endregion

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// The items a layout manager arranges, each with the constraint object that says how.
	/// Every constraint is validated by the manager when it is set, and every change asks the
	/// manager to lay out anew.
	/// </summary>
	public class LayoutItemsCollection : IEnumerable
	{
		#region Member variables

		private readonly LayoutManagerBase manager;
		private readonly List<ILayoutItem> items = new List<ILayoutItem>();
		private readonly Dictionary<ILayoutItem, object> constraints = new Dictionary<ILayoutItem, object>();

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes the collection of the layout manager.
		/// </summary>
		public LayoutItemsCollection( LayoutManagerBase manager )
		{
			if ( manager == null )
				throw new ArgumentNullException( "manager" );

			this.manager = manager;
		}

		#endregion

		#region Properties

		/// <summary>The number of items.</summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>The item at the index.</summary>
		public ILayoutItem this[int index]
		{
			get { return this.items[index]; }
		}

		#endregion

		#region Methods

		/// <summary>Returns the item at the index.</summary>
		public ILayoutItem GetItem( int index )
		{
			return this.items[index];
		}

		/// <summary>Adds the item with its constraint.</summary>
		public void Add( ILayoutItem item, object constraint )
		{
			this.Insert( this.items.Count, item, constraint );
		}

		/// <summary>Inserts the item with its constraint at the index.</summary>
		public void Insert( int index, ILayoutItem item, object constraint )
		{
			if ( item == null )
				throw new ArgumentNullException( "item" );

			if ( this.constraints.ContainsKey( item ) )
				throw new ArgumentException( "The item is already in the collection.", "item" );

			this.manager.InternalValidateConstraints( constraint );

			this.items.Insert( index, item );
			this.constraints[item] = constraint;
			this.manager.InternalOnLayoutChanged();
		}

		/// <summary>Removes the item.</summary>
		public void Remove( ILayoutItem item )
		{
			if ( item == null || !this.constraints.Remove( item ) )
				return;

			this.items.Remove( item );
			this.manager.InternalOnLayoutChanged();
		}

		/// <summary>Removes the item at the index.</summary>
		public void RemoveAt( int index )
		{
			this.Remove( this.items[index] );
		}

		/// <summary>Removes all items.</summary>
		public void Clear()
		{
			if ( this.items.Count == 0 )
				return;

			this.items.Clear();
			this.constraints.Clear();
			this.manager.InternalOnLayoutChanged();
		}

		/// <summary>Returns true if the item is in the collection.</summary>
		public bool Contains( ILayoutItem item )
		{
			return item != null && this.constraints.ContainsKey( item );
		}

		/// <summary>Returns the index of the item, or -1.</summary>
		public int IndexOf( ILayoutItem item )
		{
			return this.items.IndexOf( item );
		}

		/// <summary>Returns the constraint of the item, or null if it is not in the collection.</summary>
		public object GetConstraint( ILayoutItem item )
		{
			object constraint;
			return item != null && this.constraints.TryGetValue( item, out constraint ) ? constraint : null;
		}

		/// <summary>Replaces the constraint of an item in the collection.</summary>
		public void SetConstraint( ILayoutItem item, object constraint )
		{
			if ( !this.Contains( item ) )
				throw new ArgumentException( "The item is not in the collection.", "item" );

			this.manager.InternalValidateConstraints( constraint );
			this.constraints[item] = constraint;
			this.manager.InternalOnLayoutChanged();
		}

		/// <summary>Returns an enumerator over the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return new LayoutItemsEnumerator( this );
		}

		#endregion
	}
}
