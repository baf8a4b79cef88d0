namespace Infragistics.Win.Layout
{
	using System;
	using System.Collections;
	using System.Drawing;

    /// <summary>
    /// Represents the grid holding an <see cref="ILayoutItem"/> in a <see cref="GridBagLayoutManager"/>
    /// </summary>
	public class GridBagLayoutItemDimensions
	{
		#region Member Variables

		private int originX;
		private int originY;
		private int spanX;
		private int spanY;
		private	Rectangle	bounds = Rectangle.Empty;

		#endregion //Member Variables

		#region Internal Methods

		/// <summary>
		/// Internal, and there are no setters, so the values are fixed at creation by layout code
		/// in this assembly.
		/// </summary>
		internal GridBagLayoutItemDimensions( int originX, int originY, int spanX, int spanY, Rectangle bounds )
		{
			this.originX = originX;
			this.originY = originY;
			this.spanX = spanX;
			this.spanY = spanY;
			this.bounds = bounds;
		}
				
		#endregion //Internal Methods
		#region Properties

		/// <summary>
		/// Returns the originX of the <see cref="ILayoutItem"/> in the <see cref="GridBagLayoutManager"/>
		/// </summary>
		public int OriginX { get { return this.originX; } } 

		/// <summary>
		/// Returns the originY of the <see cref="ILayoutItem"/> in the <see cref="GridBagLayoutManager"/>
		/// </summary>
		public int OriginY { get { return this.originY; } } 
        
        /// <summary>
        /// Returns the spanX of the <see cref="ILayoutItem"/> in the <see cref="GridBagLayoutManager"/>
        /// </summary>
        public int SpanX { get { return this.spanX; } } 

		/// <summary>
		/// Returns the spanY of the <see cref="ILayoutItem"/> in the <see cref="GridBagLayoutManager"/>
		/// </summary>
		public int SpanY { get { return this.spanY; } } 
        
        /// <summary>
        /// Returns the bounds of the <see cref="ILayoutItem"/> in the <see cref="GridBagLayoutManager"/>
        /// </summary>
        public Rectangle Bounds { get { return this.bounds; } } 

		#endregion //Properties		
	}

    /// <summary>
    /// Derived from a <see cref="ICollection"/> of type <see cref="GridBagLayoutItemDimensions"/> used to hold the bounds and origin/span values of the items in the grid.
    /// </summary>
	public class GridBagLayoutItemDimensionsCollection : ICollection
	{
		#region Member Variables

		private int[] columnDims;
		private int[] rowDims;
		private Hashtable hashtable;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
		/// The arrays are kept by reference, not copied, and ColumnDims and RowDims return the same
		/// instances.
		/// </summary>
		internal GridBagLayoutItemDimensionsCollection( int[] columnDims, int[] rowDims )
		{
			if ( columnDims == null )
				throw new ArgumentNullException( "columnDims" );

			if ( rowDims == null )
				throw new ArgumentNullException( "rowDims " );

			this.columnDims = columnDims;
			this.rowDims = rowDims;
		}

		#endregion //Constructor
		#region Private/Internal Methods/Properties

		/// <summary>
		/// The table is created on first use. Clear and Exists read the field instead, so they
		/// never create it.
		/// </summary>
		private Hashtable Mappings
		{
			get
			{
				if ( this.hashtable == null )
					this.hashtable = new Hashtable();

				return this.hashtable;
			}
		}

		internal void Clear()
		{	
			if ( this.hashtable != null )
			{
				this.hashtable.Clear();
			}
		}

		/// <summary>
		/// Indexer assignment replaces any earlier entry for the same item instead of throwing on a
		/// duplicate key.
		/// </summary>
		internal void Add( ILayoutItem key, GridBagLayoutItemDimensions itemDimensions )
		{
			this.Mappings[ key ] = itemDimensions;
		}

		/// <summary>
		/// The far edge is clamped to the last border and the origin is not. For example, with
		/// ColumnDims {0, 50, 120, 200}, origin 1 and span 5 give x1 = min(6, 3) = 3, so the cell
		/// runs from 50 to 200. A span of 0 gives zero width, and an origin past the array end
		/// throws IndexOutOfRangeException.
		/// </summary>
		internal Rectangle CalculateLogicalCellRect( int originX, int originY, int spanX, int spanY )
		{
            int x1 = Math.Min( originX + spanX, this.ColumnDims.Length - 1 );
            int y1 = Math.Min( originY + spanY, this.RowDims.Length - 1 );

			return Rectangle.FromLTRB( this.ColumnDims[ originX ], this.RowDims[ originY ], ColumnDims[ x1 ], this.RowDims[ y1 ] );
		}

		#endregion //Private/Internal Methods/Properties
		#region Properties
		/// <summary>
		/// Returns an array of integers representing the start x-coordinate of each column on the grid starting at and including the left border. The number of elements
        /// will be the number of columns plus 1.
		/// </summary>
		public int[] ColumnDims { get { return this.columnDims; } }

        /// <summary>
        /// Returns an array of integers representing the start y-coordinate of each row on the grid starting at and including the top border. The number of elements
        /// will be the number of rows plus 1. 
        /// </summary>
        public int[] RowDims { get { return this.rowDims; } }

		#endregion //Properties
		#region ICollection Members

		/// <summary>
		/// Returns true if the <see cref="ILayoutItem"/> exists in this collection.
		/// </summary>
		/// <param name="key">The <see cref="ILayoutItem"/> to verify its existance in this collection.</param>
		/// <returns>True if the <see cref="ILayoutItem"/> exists in this collection.</returns>
		public bool Exists( ILayoutItem key )
		{
			if ( this.hashtable == null )
				return false;

			return this.hashtable.ContainsKey( key );
		}

        /// <summary>
        /// Returns the specified <see cref="GridBagLayoutItemDimensions"/> in this collection.
        /// </summary>
		public GridBagLayoutItemDimensions this[ ILayoutItem key ]
		{
			get
			{
				// Hashtable returns null for a missing key, so an item with no recorded dimensions
				// yields null instead of throwing.
				return ( GridBagLayoutItemDimensions )this.Mappings[ key ];
			}
		}

		void ICollection.CopyTo(Array array, int index)
		{
			throw new NotSupportedException();
		}

		bool ICollection.IsSynchronized
		{
			get
			{
				return this.Mappings.IsSynchronized;
			}
		}

		int ICollection.Count
		{
			get
			{
				return this.Mappings.Count;
			}
		}

		object ICollection.SyncRoot
		{
			get
			{
				return this.Mappings.SyncRoot;
			}
		}

		#endregion //ICollection Members

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			// Enumerates the layout items used as keys, not their dimensions, in the table's own
			// unspecified order.
			return this.Mappings.Keys.GetEnumerator();
		}

		#endregion
	}

}
