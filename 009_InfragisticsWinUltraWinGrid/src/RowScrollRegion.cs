using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A RowScrollRegion is a horizontal band of the grid's data area whose rows scroll
	/// independently of the rows in other row scroll regions.
	/// </summary>
	[ Serializable ]
	[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
	public sealed class RowScrollRegion : ScrollRegionBase, ISerializable
	{
		#region Fields

		private VisibleRowsCollection visibleRows;
		private UltraGridRow firstRow;
		private GridItemBase pivotItem;
		private bool destroyVisibleRows = true;

		// Pixel offset of the first row while the region is scrolled by less than a row.
		internal int scrollOffset;
		internal int lastScrollDelta;

		// Row scroll positions per scrollbar unit, above 1 when there are more rows than the
		// scrollbar range holds.
		internal int scrollbarFactor = 1;

		internal bool dontUpdateInOnScroll;
		internal bool isInRecreateRowList;
		internal bool inGetMaxScrollPosition;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="extent">Desired height of the row scroll region in pixels.</param>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public RowScrollRegion( int extent ) : base()
		{
			this.Extent = extent;
		}

		internal RowScrollRegion( RowScrollRegionsCollection rowScrollRegions ) : base( rowScrollRegions )
		{
		}

		private RowScrollRegion( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		[ SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			PropertyCategories propsToCategorize = context.Context is PropertyCategories
				? (PropertyCategories)context.Context
				: (PropertyCategories)( -1 );

			if ( 0 == (int)( propsToCategorize & PropertyCategories.General ) )
				return;

			this.GetObjectData( info, context );
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Returns the rows that the region currently shows.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public VisibleRowsCollection VisibleRows
		{
			get
			{
				if ( null == this.visibleRows )
					this.visibleRows = new VisibleRowsCollection( this );
				return this.visibleRows;
			}
		}

		/// <summary>
		/// Returns or sets the first row shown at the top of the region.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraGridRow FirstRow
		{
			get
			{
				if ( null == this.firstRow || this.firstRow.Disposed )
				{
					UltraGridLayout layout = this.Layout;
					this.firstRow = null != layout ? layout.GetRowAtScrollPos( 0 ) : null;
				}
				return this.firstRow;
			}
			set
			{
				this.SetFirstRow( value );
				this.RegenerateVisibleRows( );
			}
		}

		internal UltraGridRow InternalFirstRow
		{
			get { return this.firstRow; }
		}

		internal int ScrollOffset
		{
			get { return this.scrollOffset; }
			set { this.scrollOffset = value; }
		}

		// The offset that starts dotted and dashed lines where the pattern of the scrolled
		// rows would, so the pattern stays in place while the region scrolls by pixels.
		internal int PenOrigin
		{
			get { return -( this.scrollOffset % 2 ); }
		}

		internal ScrollEventType LastScrollType
		{
			get { return this.lastScrollType; }
			set { this.lastScrollType = value; }
		}

		/// <summary>
		/// Returns or sets the height of the region in pixels.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int Height
		{
			get { return this.Extent; }
			set { this.Extent = value; }
		}

		internal int ZoomedOrigin
		{
			get { return Infragistics.Win.Utilities.GetZoomedValue( this.Origin, this.ZoomFactor, false ); }
		}

		internal int ZoomedExtent
		{
			get { return Infragistics.Win.Utilities.GetZoomedValue( this.Extent, this.ZoomFactor, false ); }
		}

		private float ZoomFactor
		{
			get
			{
				UltraControlBase ultraControl = null != this.Layout ? this.Layout.Grid as UltraControlBase : null;
				return null != ultraControl ? ultraControl.ZoomFactor : 1f;
			}
		}

		/// <summary>
		/// Returns true since the scrollbar of a RowScrollRegion is vertical.
		/// </summary>
		protected override bool IsVerticalScrollbar
		{
			get { return true; }
		}

		/// <summary>
		/// Returns true if the region is the layout's ActiveRowScrollRegion.
		/// </summary>
		public override bool IsActiveScrollRegion
		{
			get { return null != this.Layout && this == this.Layout.ActiveRowScrollRegion; }
		}

		/// <summary>
		/// Returns the rectangle of the region within the data area.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override Rectangle Rect
		{
			get
			{
				Rectangle retRect = this.Layout.DataArea;

				retRect.Height = this.Extent;
				retRect.Offset( 0, this.Origin - retRect.Top );

				return retRect;
			}
		}

		#endregion Properties

		#region First row and visible rows

		internal void SetFirstRow( UltraGridRow row )
		{
			this.SetFirstRow( row, true, true );
		}

		internal void SetFirstRow( UltraGridRow row, bool destroyVisibleRows, bool dirtyGridElement )
		{
			if ( row == this.firstRow )
				return;

			this.firstRow = row;
			this.scrollOffset = 0;
			this.lastScrollDelta = 0;

			if ( destroyVisibleRows )
				this.destroyVisibleRows = true;

			if ( dirtyGridElement && null != this.Layout )
				this.Layout.DirtyGridElement( );
		}

		internal void SetDestroyVisibleRows( )
		{
			this.SetDestroyVisibleRows( true );
		}

		internal void SetDestroyVisibleRows( bool destroy )
		{
			this.SetDestroyVisibleRows( destroy, false );
		}

		internal void SetDestroyVisibleRows( bool destroy, bool setScrollToBeginning )
		{
			if ( null != this.Layout )
				this.Layout.DirtyGridElement( false );

			this.destroyVisibleRows = destroy;

			if ( setScrollToBeginning )
			{
				this.firstRow = null;
				this.scrollOffset = 0;
				this.lastScrollDelta = 0;
			}
		}

		internal void RegenerateVisibleRows( )
		{
			this.RegenerateVisibleRows( true );
		}

		internal void RegenerateVisibleRows( bool resetScrollInfo )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout || this.regenerating )
				return;

			this.regenerating = true;
			try
			{
				if ( this.destroyVisibleRows || 0 == this.VisibleRows.Count )
					layout.ViewStyleImpl.RecreateRowList( this );
				else
					layout.ViewStyleImpl.VerifyRowList( this );

				this.destroyVisibleRows = false;

				if ( resetScrollInfo )
					this.ResetScrollInfo( );
			}
			finally
			{
				this.regenerating = false;
			}
		}

		internal void ClearVisibleRows( )
		{
			this.VisibleRows.InternalClear( );
		}

		internal void PopFrontVisibleRow( )
		{
			if ( this.VisibleRows.Count > 0 )
				this.VisibleRows.InternalRemoveAt( 0 );
		}

		internal void PopBackVisibleRow( )
		{
			if ( this.VisibleRows.Count > 0 )
				this.VisibleRows.InternalRemoveAt( this.VisibleRows.Count - 1 );
		}

		internal void RemoveVisibleRow( VisibleRow visibleRow )
		{
			for ( int i = 0; i < this.VisibleRows.Count; i++ )
			{
				if ( this.VisibleRows[i] == visibleRow )
				{
					this.VisibleRows.InternalRemoveAt( i );
					return;
				}
			}
		}

		#endregion First row and visible rows

		#region Scroll positions

		/// <summary>
		/// Returns the highest scroll position the first row can take: with ScrollToFill the
		/// last rows fill the region, otherwise the last row may be alone at the top.
		/// </summary>
		internal int GetMaxScrollPosition( )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout || null == layout.Rows )
				return 0;

			this.inGetMaxScrollPosition = true;
			try
			{
				int last = layout.Rows.ScrollCount - 1;
				if ( last <= 0 || ScrollBounds.ScrollToFill != layout.ScrollBounds )
					return Math.Max( 0, last );

				int height = 0;
				int pos = last;
				for ( ; pos >= 0; pos-- )
				{
					UltraGridRow row = layout.GetRowAtScrollPos( pos );
					if ( null == row )
						break;

					height += row.TotalHeight;
					if ( height > this.Extent )
						break;
				}

				return Math.Min( last, pos + 1 );
			}
			finally
			{
				this.inGetMaxScrollPosition = false;
			}
		}

		internal bool IsFirstScrollableRowVisible( )
		{
			return this.IsFirstScrollableRowVisible( ScrollbarVisibility.Check );
		}

		internal bool IsFirstScrollableRowVisible( ScrollbarVisibility assumeScrollbarVisible )
		{
			UltraGridRow row = this.FirstRow;
			return null == row || ( 0 == this.scrollOffset && row.ScrollPosition <= 0 );
		}

		internal bool IsLastScrollableRowVisible( )
		{
			UltraGridRow row = this.FirstRow;
			return null == row || row.ScrollPosition >= this.GetMaxScrollPosition( );
		}

		#endregion Scroll positions

		#region Scrolling

		/// <summary>
		/// Scrolls the region by one line up or down.
		/// </summary>
		public void Scroll( RowScrollAction action )
		{
			this.OnScroll( this.ScrollBarInfo,
				RowScrollAction.LineUp == action ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement );
		}

		internal void ScrollLines( int lines )
		{
			ScrollEventType type = lines < 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
			for ( int i = Math.Abs( lines ); i > 0; i-- )
			{
				if ( !this.OnScroll( this.ScrollBarInfo, type, true, i == 1 ) )
					break;
			}
		}

		/// <summary>
		/// Scrolls the region so that the row is shown whole.
		/// </summary>
		public void ScrollRowIntoView( UltraGridRow row )
		{
			this.ScrollRowIntoView( row, true, false );
		}

		internal void ScrollRowIntoView( UltraGridRow row, bool exitEditMode, bool regenerate )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == row || null == layout || row.HiddenResolved )
				return;

			if ( exitEditMode && !layout.ExitEditModeHelper( true, true ) )
				return;

			if ( regenerate || this.destroyVisibleRows )
				this.RegenerateVisibleRows( false );

			if ( this.VisibleRows.IsFullyVisible( row, ScrollbarVisibility.Check ) )
				return;

			UltraGridRow first = this.FirstRow;
			int pos = row.ScrollPosition;

			if ( null == first || pos >= first.ScrollPosition )
			{
				// Below the region: the row goes to the bottom, with as many rows above it as fit.
				int height = row.TotalHeight;
				while ( pos > 0 )
				{
					UltraGridRow prior = layout.GetRowAtScrollPos( pos - 1 );
					if ( null == prior || height + prior.TotalHeight > this.Extent )
						break;

					height += prior.TotalHeight;
					pos--;
				}
			}

			UltraGridRow newFirst = layout.GetRowAtScrollPos( Math.Min( pos, this.GetMaxScrollPosition( ) ) );
			this.SetFirstRow( null != newFirst ? newFirst : row );
			this.RegenerateVisibleRows( );
			this.Invalidate( );
		}

		internal override bool OnScroll( ScrollBarInfo scrollBar, ScrollEventType scrollType, bool exitEditMode, bool invalidateRegion )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout )
				return false;

			if ( exitEditMode && !layout.ExitEditModeHelper( true, true ) )
			{
				scrollBar.CancelScroll( true );
				return false;
			}

			UltraGridRow oldFirstRow = this.InternalFirstRow;
			int oldOffset = this.scrollOffset;

			ScrollRowsContext context = new ScrollRowsContext( scrollType, this,
				scrollBar.Value, scrollBar.Minimum, scrollBar.Maximum, this.Rect );

			this.scrolling = true;
			try
			{
				layout.ViewStyleImpl.ScrollRows( ref context );
			}
			finally
			{
				this.scrolling = false;
			}

			this.destroyVisibleRows = false;
			this.ResetScrollInfo( );

			if ( oldFirstRow == this.InternalFirstRow && oldOffset == this.scrollOffset && !context.invalidate )
				return false;

			layout.DirtyGridElement( );

			if ( invalidateRegion )
			{
				this.Invalidate( );

				Control control = layout.Grid;
				if ( !this.dontUpdateInOnScroll && null != control && control.Created )
					control.Update( );
			}

			return true;
		}

		protected override void ResetScrollInfo( )
		{
			if ( this.IsClone || null == this.Layout || !this.scrollbarRectSet )
				return;

			int max = this.GetMaxScrollPosition( );
			int visible = Math.Max( 1, this.VisibleRows.Count );

			this.scrollbarFactor = 1 + ( max + visible ) / short.MaxValue;

			UltraGridRow first = this.FirstRow;
			int value = null != first ? first.ScrollPosition / this.scrollbarFactor : 0;

			ScrollBarInfo info = this.ScrollBarInfo;
			info.Minimum = 0;
			info.Maximum = ( max + visible - 1 ) / this.scrollbarFactor;
			info.LargeChange = Math.Max( 1, visible / this.scrollbarFactor );
			info.SmallChange = 1;
			info.Value = Math.Max( 0, Math.Min( value, info.Maximum ) );
		}

		#endregion Scrolling

		#region Scrollbar

		internal override bool WillScrollbarBeShown( ScrollbarVisibility assumeColScrollbarsVisible )
		{
			switch ( this.ScrollbarResolved )
			{
				case Infragistics.Win.UltraWinGrid.Scrollbar.Show:
					return true;
				case Infragistics.Win.UltraWinGrid.Scrollbar.Hide:
					return false;
				default:
					return !this.IsFirstScrollableRowVisible( assumeColScrollbarsVisible ) || !this.IsLastScrollableRowVisible( )
						|| this.GetMaxScrollPosition( ) > 0;
			}
		}

		internal override void PositionScrollbar( bool resetScrollInfo )
		{
			if ( null != this.scrollBarInfoValue && this.scrollBarInfoValue.IsThumbInDrag )
				return;

			if ( !this.scrollbarRectSet )
				return;

			if ( this.IsClone )
			{
				this.ClonedFrom.PositionScrollbar( resetScrollInfo );
				return;
			}

			this.scrollbarPositionDirty = false;

			this.ShowScrollbar( !this.Hidden && this.WillScrollbarBeShown( ScrollbarVisibility.Check ), resetScrollInfo );
		}

		internal override void CheckIfSizeChanged( )
		{
			if ( this.Hidden || this.Extent == this.extentLastResize )
				return;

			this.extentLastResize = this.Extent;

			// A new height shows a different number of rows.
			this.SetDestroyVisibleRows( );
		}

		internal override void RaiseScrollPatternScrollPercentPropertyIdChanged( )
		{
			double newScrollPercent = this.ScrollBarInfo.GetScrollPercent( );

			if ( this.oldScrollPercent == newScrollPercent )
				return;

			foreach ( ColScrollRegion csr in this.Layout.ColScrollRegions )
			{
				RowColRegionIntersectionUIElement elem = csr.GetUIElement( this );

				if ( null != elem )
					elem.RaiseUIAutomationEventInternal( AutomationEventIds.StructureChanged );
			}

			this.oldScrollPercent = newScrollPercent;
		}

		#endregion Scrollbar

		#region Pivot item

		internal GridItemBase GetPivotItem( )
		{
			return this.pivotItem;
		}

		internal void SetPivotItem( GridItemBase item )
		{
			this.pivotItem = item;
		}

		internal GridItemBase PivotItemInternal
		{
			get { return this.pivotItem; }
		}

		/// <summary>
		/// Drops the pivot item once its row has been disposed.
		/// </summary>
		internal void VerifyPivotItem( )
		{
			UltraGridRow row = this.pivotItem is UltraGridCell
				? ( (UltraGridCell)this.pivotItem ).Row
				: this.pivotItem as UltraGridRow;

			if ( null != row && row.Disposed )
				this.pivotItem = null;
		}

		/// <summary>
		/// Returns true when the two rows can be in one range selection: rows of the same band,
		/// and, when a column is given, rows that hold that column.
		/// </summary>
		internal static bool AreRowsSelectionCompatible( UltraGridRow row1, UltraGridRow row2, UltraGridColumn column )
		{
			if ( null == row1 || null == row2 )
				return false;

			if ( row1.Band != row2.Band )
				return false;

			return null == column || column.Band == row1.Band;
		}

		#endregion Pivot item
	}
}
