using System;
using System.Collections;
using System.Collections.Generic;
using Infragistics.Shared;
using System.ComponentModel;
using Infragistics.Win.Layout;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinListView
{
	#region VisibleColumnsCollectionBase Class

	/// <summary>
	/// Represents a collection of a visible columns in a list of columns.
	/// </summary>
	internal abstract class VisibleColumnsCollectionBase : DisposableObjectCollectionBase
	{
		#region Private Variables	

		// Private Fields
		//
		private bool				isDirty			= true;
		/// <summary>
		/// The owning list view. It is read on every verify and populate call, so it must be
		/// non-null for the life of the collection.
		/// </summary>
		private UltraListView		listView		= null;
		/// <summary>
		/// Reentrancy guard. PopulateList can reach code that calls VerifyCollection again, and a
		/// nested call must not clear the list while it is being filled.
		/// </summary>
		private bool				isVerifying		= false;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="VisibleColumnsCollectionBase"/> instance.
		/// </summary>
		/// <param name="listView">The <see cref="UltraListView"/> instance.</param>
		internal VisibleColumnsCollectionBase( UltraListView listView )
		{
			this.listView	= listView;
		}

		#endregion // Constructor

		#region Methods	
	
		#region Public Methods

		#region VerifyCollection

		/// <summary>
		/// Verifies the contents of the collections are up to date. Returns true if
		/// the collection was verified and returns false if reentrancy wasn't
		/// preserved.
		/// </summary>
		/// <returns>True if the collection was verified, false otherwise.</returns>
		public bool VerifyCollection()
		{
			// A nested call returns false rather than rebuilding, so the caller can tell the
			// contents may still be incomplete.
			if ( this.isVerifying )
				return false;

			// If we are in suspend collection update mode then don't verify the collection. 
			//
			if ( this.listView.versionNumberManager.SuspendCollectionUpdates )
				return true;

			// A clean collection is kept as is. Only a dirty flag triggers a rebuild.
			if (!this.isDirty)
				return true;

			// The finally block clears the guard even if PopulateList throws. Otherwise every
			// later verify would return false forever.
			try
			{
				this.isVerifying	= true;
				// The flag is cleared before populating, so an IsDirty = true set during
				// PopulateList survives and forces another rebuild next time.
				this.isDirty		= false;

				this.List.Clear( );

				this.PopulateList( );

				return true;
			}
			finally
			{
				this.isVerifying = false;
			}
		}

		#endregion // VerifyCollection

		#endregion // Public Methods

		#region Private/Internal Methods

		/// <summary>
		/// Derived classes fill List from scratch. It has already been cleared when this is called.
		/// </summary>
		protected abstract void PopulateList( );
		#endregion // Private/Internal Methods

		#endregion // Methods

		#region Properties

		#region Private/Internal Properties

		/// <summary>
		/// Setting this to true is the only way to make the next VerifyCollection rebuild the
		/// contents.
		/// </summary>
		public bool IsDirty
		{
			get
			{
				return this.isDirty;
			}

			set
			{
				this.isDirty = value;
			}
		}

		internal UltraListView Control
		{
			get
			{
				return this.listView;
			}
		}

		#endregion // Private/Internal Properties
		#region Base Class Overrides

		[Browsable(false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override bool IsReadOnly
		{
			// Always read-only: the contents are derived from the list view's columns and are
			// rebuilt on verify.
			get
			{
				// This collection is read-only collection, as it is meant to be just a view on the underlying collection.
				return true;
			}
		}

		[Browsable(false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int InitialCapacity
		{
			get
			{
				// One more than the number of sub-item columns, to leave room for the main column
				// that the Details list always adds.
				return listView.SubItemColumns.Count + 1;
			}
		}

		#endregion // Base Class Overrides

		#endregion // Properties
	}

	#endregion // VisibleColumnsCollectionBase Class

	#region VisibleColumnsCollection Class

	/// <summary>
	/// Represents a collection of a visible columns in the listview 
	/// and the associated operations
	/// </summary>
	internal class VisibleColumnsCollection : VisibleColumnsCollectionBase
	{
		#region Private Variables	

		// Private Fields
		//
		private bool				includeInvisibleColumns		= false;
		/// <summary>
		/// The column last resized by the user. During auto-fit its width is held fixed and the
		/// other columns are scaled around it. It may be null.
		/// </summary>
		private UltraListViewColumnBase	lastResizedColumn			= null;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="VisibleColumnsCollection"/> instance.
		/// </summary>
		/// <param name="listView">The <see cref="UltraListView"/> instance.</param>
		internal VisibleColumnsCollection( UltraListView listView )
			: base( listView )
		{
		}

		/// <summary>
		/// Initializes a new <see cref="VisibleColumnsCollection"/> instance.
		/// </summary>
		/// <param name="listView">The <see cref="UltraListView"/> instance.</param>
		/// <param name="includeInvisibleColumns">Whether to include invisible columns.</param>
		internal VisibleColumnsCollection( UltraListView listView, bool includeInvisibleColumns )
			: base( listView )
		{
			// When true, all sub-item columns are listed regardless of their Visible setting. They
			// are still sorted by position.
			this.includeInvisibleColumns = includeInvisibleColumns;
		}

		#endregion // Constructor
	
		#region Methods	

		#region Private/Internal Methods

		/// <summary>
		/// Indexer
		/// </summary>
		public UltraListViewColumnBase this[ int index ]
		{
			get
			{
				return this.List[ index ] as UltraListViewColumnBase;
			}
		}

		#region PopulateList

		/// <summary>
		/// The main column is always added, even when no sub-item column qualifies, so Count is
		/// never zero after a populate.
		/// </summary>
		protected override void PopulateList( )
		{
			// Get the ultraListView
			UltraListView ultraListView		= this.Control;

			// Get the SubItemsCollection and get the count
			UltraListViewSubItemColumnsCollection subItemColumnCollection	= ultraListView.SubItemColumns;
			int count						= subItemColumnCollection.Count;

			// Get the current view
			UltraListViewStyle viewStyle	= ultraListView.View;

			// Add the main column first
			this.List.Add( ultraListView.MainColumn );

			// Go through the SubItemsCollection and add the firstsubItemColumn to the list if it is visible
			for ( int i = 0; i < count; i++ )
			{
				// Get the current SubItemColumn
				UltraListViewSubItemColumn currentSubItemColumn = subItemColumnCollection[ i ] ;

				// Add the subItem to the List if it is Visible
				if ( this.includeInvisibleColumns || 
					currentSubItemColumn.SettingsResolved.Visible )
				{
					this.List.Add( currentSubItemColumn ) ;
				}
			}

			// Sort the List based on the Visible Position
			// of the Column's depending on the current view
			this.List.Sort( new ColumnVisiblePositionComparer( ultraListView.View ) );
		}

		#endregion // PopulateList

		#region ColumnWidths

		/// <summary>
		/// Returns one width per column, in this collection's order. In auto-fit Details view the
		/// widths add up to exactly the viewable width.
		/// </summary>
		internal List<int> ColumnWidths
		{
			get
			{
				UltraListView listView			= this.Control;
				ControlMetrics metrics			= listView.Metrics;
				int				columnCount		= this.Count;
				List<int>		columnWidths	= new List<int>( columnCount );

				if ( UltraListViewStyle.Details == listView.View &&
					listView.ViewSettingsDetails.AutoFitColumnsResolved )
				{
					// The space the columns must fill exactly.
					int totalWidth			= metrics.ItemViewableAreaSize.Width;
					int minColumnWidth		= ControlMetrics.minimumColumnWidth;
					
					UltraListViewColumnBase autoResizeByColumn = this.lastResizedColumn;

					// The resized column keeps its own width, unless there is none. A width of 0
					// means every column is scaled.
					int autoResizeByColumnWidth = autoResizeByColumn != null
						? autoResizeByColumn.SettingsResolved.Width : 0;

					// Caps the resized column so each other column can still get the minimum
					// width. Example: width 500, 4 columns, minimum 20 gives a cap of 500 - 3*20 =
					// 440.
					int maxAutoResizeByColWidth	= totalWidth - ( columnCount - 1 ) * minColumnWidth;

					// When the resized column had to be capped, there is no room left to scale.
					// The other columns all get the minimum width instead.
					bool createSpace			= autoResizeByColumnWidth > maxAutoResizeByColWidth;

					autoResizeByColumnWidth		= System.Math.Min( autoResizeByColumnWidth, maxAutoResizeByColWidth );

					totalWidth					-= autoResizeByColumnWidth;

					// Accumulate the totalOtherColWidth by going through all columns
					//
					int totalOtherColWidth		= 0;

					for ( int i = 0; i < columnCount; i++ )
					{
						UltraListViewColumnBase col = this[ i ];

						if ( col != autoResizeByColumn )
							totalOtherColWidth += col.SettingsResolved.Width;
					}

					// Ratio used to scale the other columns into the width that is left. Example:
					// 300 left over 200 of set widths gives 1.5. If no other column has any width,
					// this divides by zero and gives infinity or NaN.
					double scaleFactor = totalWidth / (double)totalOtherColWidth;

					int remainingWidth = metrics.ItemViewableAreaSize.Width;

					for ( int i = 0; i < columnCount; i++ )
					{
						// Get the current Column and it needs to set in the result's row
						UltraListViewColumnBase currentColumn = this[ i ];

						int colWidth	= 0;

						if ( currentColumn == autoResizeByColumn )
						{
							colWidth		= autoResizeByColumnWidth;
						}
						else
						{
							// The result is truncated toward zero. The last column absorbs the
							// rounding loss below.
							int width	= createSpace
								? minColumnWidth : (int)( currentColumn.SettingsResolved.Width * scaleFactor );

							colWidth		= width;
						}

						// The last column takes whatever width remains, so the truncation in
						// earlier columns never leaves a gap or an overflow.
						if ( i == ( columnCount - 1 ) )
							colWidth = remainingWidth;
						else
							remainingWidth -= colWidth;

						columnWidths.Add( colWidth );
					}
				}
				else
				{
					for ( int i = 0; i < columnCount; i++ )
					{
						// Get the current Column and it needs to set in the result's row
						UltraListViewColumnBase currentColumn = this[ i ];
						// Outside auto-fit, each column keeps its resolved width unchanged.
						columnWidths.Add( currentColumn.SettingsResolved.Width );	
					}
				}

				return columnWidths;
			}
		}

		#endregion // ColumnWidths

		#endregion // Private/Internal Methods

		#endregion // Methods

		#region Properties

		#region Internal Properties

		/// <summary>
		/// Set this to change which column keeps its width during auto-fit. The widths are
		/// recomputed on the next ColumnWidths read.
		/// </summary>
		internal UltraListViewColumnBase LastResizedColumn
		{
			get
			{
				return this.lastResizedColumn;
			}

			set
			{
				this.lastResizedColumn = value;
			}
		}


		#endregion // Internal Properties

		#region Public Properties

		/// <summary>
		/// Returns the number of items in the collection
		/// </summary>		
		public override int Count
		{
			get
			{
				this.VerifyCollection( );
				return base.Count;
			}
		}

		#endregion // Public Properties

		#endregion // Properties
	}

	#endregion // VisibleColumnsCollection Class

	#region VisibleToolTipSubItemColumnsCollection Class 

	/// <summary>
	/// Represents a collection of a visible subitem columns in the tooltip
	/// and the associated operations
	/// </summary>
	internal class VisibleToolTipSubItemColumnsCollection : VisibleColumnsCollectionBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="VisibleToolTipSubItemColumnsCollection"/> instance.
		/// </summary>
		/// <param name="listView">The <see cref="UltraListView"/> instance.</param>
		internal VisibleToolTipSubItemColumnsCollection( UltraListView listView )
			: base( listView )
		{
		}


		#endregion // Constructor

		#region Methods	

		#region Public Methods

		#region this

		/// <summary>
		/// Indexer
		/// </summary>
		public UltraListViewSubItemColumn this[ int index ]
		{
			get
			{
				return this.List[ index ] as UltraListViewSubItemColumn;
			}
		}

		#endregion // this

		#endregion // Public Methods

		#region Private/Internal Methods

		#region PopulateList

		protected override void PopulateList()
		{
			// Get the SubItemsCollection and get the count
			UltraListViewSubItemColumnsCollection subItemColumnCollection	= this.Control.SubItemColumns;
			// Only sub-item columns are listed here. The main column never appears in the tooltip
			// list.
			int count						= subItemColumnCollection.Count;

			// Go through the SubItemsCollection and add the firstsubItemColumn to the list if it is visible
			for ( int i = 0; i < count; i++ )
			{
				// Get the current SubItemColumn
				UltraListViewSubItemColumn currentSubItemColumn = subItemColumnCollection[ i ] ;

				// Add the subItem to the List if it is Visible in the tooltip
				if ( currentSubItemColumn.SettingsResolved.VisibleInToolTip )
				{
					this.List.Add( currentSubItemColumn );
				}
			}

			// Sort the List based on the Visible Position
			// of the Column's depending on the current view
			this.List.Sort( new ColumnVisiblePositionInToolTipComparer( ) );
		}

		#endregion // PopulateList

		#endregion // Private/Internal Methods

		#endregion // Methods
	}

	#endregion // VisibleToolTipSubItemColumnsCollection Class 

	#region ColumnVisiblePositionComparer Class 

	/// <summary>
	/// Class that implements the IComparer interface .
	/// This will be used in sorting the Column's depending on the current view.
	/// </summary>	
	internal class ColumnVisiblePositionComparer : IComparer
	{
		#region Private Variables

		// View
		// 
		private UltraListViewStyle view;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ColumnVisiblePositionComparer"/> instance.
		/// </summary>
		/// <param name="view">The current view.</param>
		internal ColumnVisiblePositionComparer( UltraListViewStyle view )
		{
			this.view = view;
		}

		#endregion // Constructor

		#region Implementation of IComparer method.

		/// <summary>
		/// Orders by the visible position for the view. Columns without a position fall back to
		/// their Index + 1, or 0 for the main column. The main column wins ties.
		/// </summary>
		int IComparer.Compare( object x, object y )
		{
            // if the reference's are the same return 0
            //
            if (x == y)
                return 0;

            // A null sorts before any column.
            if ( null == x )
                return -1;
            if ( null == y )
                return 1;

			UltraListViewColumnBase xColumn = x as UltraListViewColumnBase;
			UltraListViewColumnBase yColumn = y as UltraListViewColumnBase;

			// Get the visiblePosition based on the custom view
			int xVP = -1;
			int yVP = -1;
			// A negative value means the column has no position set for this view.
			xVP = xColumn.SettingsResolved.GetVisiblePosition( this.view );
			yVP	= yColumn.SettingsResolved.GetVisiblePosition( this.view );

            UltraListViewSubItemColumn xSubItem = xColumn as UltraListViewSubItemColumn;
            UltraListViewSubItemColumn ySubItem = yColumn as UltraListViewSubItemColumn;

			// Adding 1 places unset sub-items after the main column's fallback of 0. Example: the
			// sub-item at Index 2 sorts at position 3.
			xVP = xVP >= 0 ? xVP : ( null != xSubItem ) ? xSubItem.Index + 1 : 0;
			yVP = yVP >= 0 ? yVP : ( null != ySubItem ) ? ySubItem.Index + 1 : 0;

			// Compare the visiblePositions
			
			if ( xVP == yVP )
			{
				// In this case, the main column should gets precedences since
				// in case of tie between mainColumn and a subitem column, main column
                // should be given priority.
				//
                if ( !( xColumn is UltraListViewMainColumn ) )
                {
                    // Two non-main columns with the same position compare as equal. List.Sort is
                    // not stable, so their relative order is then unspecified.
                    if ( !( yColumn is UltraListViewMainColumn ) )
                        return 0;
                    return 1;
                }
				return -1;
			}
			else
				return xVP.CompareTo( yVP );
		}

		#endregion // Implementation of IComparer method.
	}

	#endregion // ColumnVisiblePositionComparer Class 

    #region ColumnVisiblePositionInToolTipComparer Class 

	/// <summary>
	/// Class that implements the IComparer interface .
	/// This will be used in sorting the subitem columns depending on the current view.
	/// </summary>	
	internal class ColumnVisiblePositionInToolTipComparer : IComparer
	{
		#region Implementation of IComparer method.
		/// <summary>
		/// Orders sub-item columns by tooltip position, then by Index, so that no two distinct
		/// columns compare as equal.
		/// </summary>
		int IComparer.Compare( object x, object y )
		{
            if (x == y)
                return 0;

            if ( null == x )
                return -1;
            if ( null == y )
                return 1;

			// Non-sub-item arguments cast to null here, and the property reads below would then
			// throw.
			UltraListViewSubItemColumn xColumn = x as UltraListViewSubItemColumn;
			UltraListViewSubItemColumn yColumn = y as UltraListViewSubItemColumn;

			// Get the visiblePosition based in the tooltip
			int xVP = -1;
			int yVP = -1;
			xVP		= xColumn.VisiblePositionInToolTip;
			yVP		= yColumn.VisiblePositionInToolTip;

			// Compare the visiblePositions
			// If there is any conflict, the xIndex and yIndex positions will
			// be used to compare the subitems
			
			if ( xVP == yVP )
			{
				UltraListViewSubItemColumn c1 = ( UltraListViewSubItemColumn ) xColumn ;
				UltraListViewSubItemColumn c2 = ( UltraListViewSubItemColumn ) yColumn ;

				return c1.Index.CompareTo( c2.Index );
			}
			else
				return xVP.CompareTo( yVP );
		}

		#endregion // Implementation of IComparer method.
	}

	#endregion // ColumnVisiblePositionInToolTipComparer Class 
}
