using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The rows a row scroll region shows, from top to bottom. Removed entries go to a cache
	/// that later rows are taken from.
	/// </summary>
	public sealed class VisibleRowsCollection : IEnumerable
	{
		private RowScrollRegion rowScrollRegion;
		private List<VisibleRow> list = new List<VisibleRow>( );
		private Stack<VisibleRow> cache = new Stack<VisibleRow>( );

		internal VisibleRowsCollection( RowScrollRegion rowScrollRegion )
		{
			this.rowScrollRegion = rowScrollRegion;
		}

		internal RowScrollRegion RowScrollRegion
		{
			get { return this.rowScrollRegion; }
		}

		/// <summary>
		/// Returns the number of visible rows.
		/// </summary>
		public int Count
		{
			get { return this.list.Count; }
		}

		/// <summary>
		/// Returns the visible row at the index.
		/// </summary>
		public VisibleRow this[ int index ]
		{
			get { return this.list[index]; }
		}

		internal VisibleRow LastRow
		{
			get { return this.list.Count > 0 ? this.list[this.list.Count - 1] : null; }
		}

		/// <summary>
		/// Returns an enumerator over the visible rows.
		/// </summary>
		public IEnumerator GetEnumerator( )
		{
			return this.list.GetEnumerator( );
		}

		#region Cache

		/// <summary>
		/// Returns an unused visible row, from the cache when it holds one.
		/// </summary>
		internal VisibleRow VisibleRowFromCache
		{
			get { return this.cache.Count > 0 ? this.cache.Pop( ) : new VisibleRow( this ); }
		}

		internal void ReturnToCache( VisibleRow visibleRow )
		{
			if ( !this.list.Contains( visibleRow ) && !this.cache.Contains( visibleRow ) )
				this.cache.Push( visibleRow );
		}

		#endregion Cache

		#region Internal list changes

		internal void InternalAdd( VisibleRow visibleRow )
		{
			this.list.Add( visibleRow );
		}

		/// <summary>
		/// Inserts the row before insertBefore, or at the end when that is null or not in the list.
		/// </summary>
		internal void InternalInsert( VisibleRow visibleRow, VisibleRow insertBefore )
		{
			int index = null != insertBefore ? this.list.IndexOf( insertBefore ) : -1;
			if ( index < 0 )
				this.list.Add( visibleRow );
			else
				this.list.Insert( index, visibleRow );
		}

		internal void InternalRemoveAt( int index )
		{
			VisibleRow visibleRow = this.list[index];
			this.list.RemoveAt( index );
			visibleRow.Dispose( );
		}

		internal void InternalClear( )
		{
			VisibleRow[] rows = this.list.ToArray( );
			this.list.Clear( );

			foreach ( VisibleRow visibleRow in rows )
				visibleRow.Dispose( );
		}

		internal void InternalMoveRowsToEnd( int start, int count )
		{
			List<VisibleRow> moved = this.list.GetRange( start, count );
			this.list.RemoveRange( start, count );
			this.list.AddRange( moved );
		}

		#endregion Internal list changes

		#region Queries

		internal bool HasAssociatedVisibleRow( UltraGridRow row )
		{
			return null != this.GetVisibleRow( row );
		}

		private VisibleRow GetVisibleRow( UltraGridRow row )
		{
			if ( null == row )
				return null;

			foreach ( VisibleRow visibleRow in this.list )
			{
				if ( visibleRow.Row == row )
					return visibleRow;
			}

			return null;
		}

		private static bool IsScrollable( VisibleRow visibleRow )
		{
			return null != visibleRow.Row && !visibleRow.Row.FixedResolved;
		}

		// Height of the region that rows can be seen in: a column scrollbar at the bottom of the
		// last region covers its lowest pixels.
		private int GetVisibleHeight( ScrollbarVisibility colScrollbarVisibility )
		{
			RowScrollRegion rsr = this.rowScrollRegion;
			int height = rsr.Extent;

			if ( rsr.IsLastVisibleRegion && null != rsr.Layout )
			{
				bool colScrollbar = ScrollbarVisibility.Visible == colScrollbarVisibility
					|| ( ScrollbarVisibility.Check == colScrollbarVisibility
						&& rsr.Layout.ColScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Check ) );

				if ( colScrollbar )
					height -= rsr.Layout.HorizontalScrollBarHeightResolved;
			}

			return height;
		}

		private bool IsFullyVisible( VisibleRow visibleRow, int visibleHeight )
		{
			if ( DefaultableBoolean.False == visibleRow.IsFullyVisibleOverride || visibleRow.IsClipBottomToSet )
				return false;

			return visibleRow.GetTop( ) >= 0 && visibleRow.Bottom <= visibleHeight;
		}

		internal bool IsFullyVisible( UltraGridRow row, ScrollbarVisibility colScrollbarVisibility )
		{
			VisibleRow visibleRow = this.GetVisibleRow( row );
			return null != visibleRow && this.IsFullyVisible( visibleRow, this.GetVisibleHeight( colScrollbarVisibility ) );
		}

		internal VisibleRow GetFirstScrollableRow( )
		{
			foreach ( VisibleRow visibleRow in this.list )
			{
				if ( IsScrollable( visibleRow ) )
					return visibleRow;
			}

			return null;
		}

		/// <summary>
		/// Returns the first or the last scrollable row, optionally only among the rows that
		/// are shown whole.
		/// </summary>
		internal VisibleRow GetFirstLastScrollableRow( bool first, bool fullyVisibleOnly, ScrollbarVisibility colScrollbarVisibility )
		{
			int visibleHeight = this.GetVisibleHeight( colScrollbarVisibility );
			VisibleRow found = null;

			// Rows are in top-to-bottom order here: fixed rows are moved to the end of the list.
			foreach ( VisibleRow visibleRow in this.list )
			{
				if ( !IsScrollable( visibleRow ) )
					continue;

				if ( fullyVisibleOnly && !this.IsFullyVisible( visibleRow, visibleHeight ) )
					continue;

				found = visibleRow;
				if ( first )
					break;
			}

			return found;
		}

		#endregion Queries
	}
}
