using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Collections;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UIAutomation;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// A ColScrollRegion represents a subrectangle inside the user interface where one or more columns are displayed and scrolled independently of other columns.
	/// </summary>
	/// <remarks>
	/// <p class="body">Columns are displayed through regions rather than directly so that the end user can split the display up in order to view more data at once. Columns in different ColScrollRegions can be rearranged or resized, but the user cannot drag and drop columns from one ColScrollRegion to another. Columns in one ColScrollRegion cannot be made visible in another ColScrollRegion other than by resizing one ColScrollRegion at the expense of another.</p>
	/// </remarks>
	[ Serializable ]
	[ TypeConverter( typeof( ColScrollRegion.ColScrollRegionTypeConverter ) ) ]
	public sealed class ColScrollRegion : ScrollRegionBase, ISerializable
	{
		private const int COL_LINE_SCROLL_DELTA = 10;

		// Represents the small change of the horizontal scrollbar.
		//
		internal const int HORIZONTAL_SCROLLBAR_SMALL_CHANGE = 30;

		private VisibleHeadersCollection visibleHeaders;
		private HeaderBase			priorHeader;
		
		private GridItemBase pivotItem;
		private UltraGridCell pivotCell;

		private UltraGridBand lastBand;
		private int overallWidth;
		private int lastBandOrigin;
		private int lastBandExtent;

		private int position;

		private GridItemBase lastPivotItem;
		internal bool fixedToNonFixedAreaBoundaryCrossed;

		private bool destroyVisibleHeaders = true;

		#region CTor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="extent">Desired size of the column scroll region in pixels.</param>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public ColScrollRegion(int extent) : base()
		{
			this.Extent = extent;
			this.destroyVisibleHeaders = true;
		}

		internal ColScrollRegion( ColScrollRegionsCollection colScrollRegions ) : base( colScrollRegions )
		{
			this.destroyVisibleHeaders = true;
		}

		private ColScrollRegion( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
		#endregion CTor

		#region SetDestroyVisibleHeaders

		internal void SetDestroyVisibleHeaders()
		{
			this.SetDestroyVisibleHeaders( true );
		}

		internal void SetDestroyVisibleHeaders( bool destroy )
		{
			this.SetDestroyVisibleHeaders( destroy, false );
		}

		internal void SetDestroyVisibleHeaders( bool destroy, bool setScrollToBeginning )
		{
			this.SetDestroyVisibleHeaders( destroy, setScrollToBeginning, true );
		}

		internal void SetDestroyVisibleHeaders( bool destroy, bool setScrollToBeginning, bool dirtyElement )
		{
			// The layout may be null here.
			//
			if ( dirtyElement && this.Layout != null )
				this.Layout.DirtyGridElement( false );

			this.destroyVisibleHeaders = destroy;

			if ( setScrollToBeginning )
				this.position = 0;
		}

		#endregion SetDestroyVisibleHeaders

		
		#region ISerializable Interface Related

		[ SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// When the streaming context gives no category filter, all bits are set (-1), so col
			// scroll regions are written.
			PropertyCategories propsToCategorize = context.Context is PropertyCategories
				? (PropertyCategories)context.Context
				: (PropertyCategories)( -1 );

			if ( 0 == (int)( propsToCategorize & PropertyCategories.ColScrollRegions ) )
				return;
			
			this.GetObjectData( info, context );
		}

		internal static void CopyState( ColScrollRegion target, ColScrollRegion source )
		{
			target.Width = source.Width;
			target.Origin = source.Origin;
			target.Scrollbar = source.Scrollbar;
			target.SizingMode = source.SizingMode;
			target.Hidden = source.Hidden;
		}

		internal ColScrollRegion Clone()
		{

			// MemberwiseClone shares reference fields with this region. The header list is
			// therefore cloned with the clone as its owner, and cached band metrics on this region
			// are reset below.
			ColScrollRegion colRegion = (ColScrollRegion) this.MemberwiseClone();

			if ( colRegion == null )
				return null;

			colRegion.clonedFromRegion = this;

			// the visibleHeaders class is a little tricky - it holds on to the last
			// list of visible headers so we copy it by adjusting the owner
			//
			if ( this.VisibleHeaders == null )
				return null;

			colRegion.visibleHeaders = this.visibleHeaders.Clone( colRegion );

			colRegion.extentLastResize = this.extentLastResize;
			colRegion.overallWidth = this.overallWidth;
			colRegion.tagValue = this.Tag;

			// These caches are reset on the source region. The clone keeps copies through
			// MemberwiseClone.
			this.lastBand = null;
			this.lastBandExtent = 0;
			this.lastBandOrigin = 0;
			this.originCached = false;

			this.scrolling = false;
			this.regeneratedDuringScrolling = false;

			CopyState( colRegion, this );

			return colRegion;
		}

		internal bool IsExclusive
		{
			get
			{
				return this.HasExclusiveItems;
			}
		}

		#endregion ISerializable Interface Related

		#region Position

		/// <summary>
		/// Gets or sets the current scroll position within a ColScrollRegion.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Position property will always be a value in the range from Minimum to Maximum. Minimum is always zero and Maximum is equal to the Range property value.</p>
		/// </remarks>
		// The offset that starts dotted and dashed lines where the pattern of the scrolled
		// content would, so the pattern stays in place while the region scrolls.
		internal int PenOrigin
		{
			get
			{
				return -( this.position % 2 );
			}
		}

		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int Position
		{
			get { return this.position; }
			set 
			{
				if ( value != this.position )
				{
					this.position = value;
					if ( !this.IsClone )
					{
						this.NotifyPropChange( PropertyIds.Position, null );
					}
				}
			}
		}
		#endregion Position

		#region ClonedFrom

		internal ColScrollRegion ClonedFrom
		{
			get {  return (ColScrollRegion) base.ClonedFrom; }
		}

		#endregion ClonedFrom

		#region OverallWidth
		internal int OverallWidth
		{
			get { return this.overallWidth; }
		}
		#endregion OverallWidth

		#region ExclusiveColScrollRegion
		internal ColScrollRegion ExclusiveColScrollRegion
		{
			get 
			{
				if ( this.IsClone )
					return this.ClonedFrom.ExclusiveColScrollRegion;
				if ( this.ExclusiveItems.Count <= 0 )
					return null;
				else
					return this;
			}
		}
		#endregion ExclusiveColScrollRegion

		#region GetPivotItem

		internal GridItemBase GetPivotItem()
		{
			return this.pivotItem;
		}

		#endregion GetPivotItem

		#region VerticalScrollBarWidth
		internal int VerticalScrollBarWidth
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				if (null == layout)
					return SystemInformation.VerticalScrollBarWidth;

				return layout.VerticalScrollBarWidthResolved;
			}
		
		}
		#endregion VerticalScrollBarWidth

		#region HorizontalScrollBarHeight
		internal int HorizontalScrollBarHeight
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				if (layout == null)
					return SystemInformation.HorizontalScrollBarHeight;

				return layout.HorizontalScrollBarHeightResolved;
			}
		}
		#endregion HorizontalScrollBarHeight

		#region SetPivotItem

		/// <summary>
		/// Sets the Item, or Cell of the item that is the operand for the ActiveIntersection method of the ColScrollRegion.
		/// </summary>
		internal void SetPivotItem( GridItemBase gridItem )
		{
			this.pivotItem = gridItem; 

			this.lastPivotItem = gridItem;
			this.fixedToNonFixedAreaBoundaryCrossed = false;			
		}

		#endregion SetPivotItem

		#region SetOriginAndExtent

		internal override void SetOriginAndExtent( int origin, int extent )
		{
			// Compare the extent before the base call changes it. A size change invalidates the
			// header list and, with auto-fit, the column metrics.
			bool sizeChanged = this.Extent != extent;

			base.SetOriginAndExtent( origin, extent );

			if ( sizeChanged )
			{
				this.destroyVisibleHeaders = true;

				UltraGridLayout layout = this.Layout;
				if ( null != layout && layout.AutoFitAllColumns && layout.ColScrollRegionsAllocated )
					layout.ColScrollRegions.DirtyMetrics( );
			}
		}

		#endregion SetOriginAndExtent
		
		#region SetPivotCell

		internal void SetPivotCell( UltraGridCell newPivotCell )
		{
			this.pivotCell = newPivotCell;

			this.lastPivotItem = newPivotCell;
			this.fixedToNonFixedAreaBoundaryCrossed = false;			
		}

		#endregion SetPivotCell

		#region GetPivotCell

		internal UltraGridCell GetPivotCell()
		{
			return this.pivotCell;
		}

		#endregion GetPivotCell

		#region ResetExclusiveWidth

		/// <summary>
		/// Resets the calculations used to determine the extent of the widest band, when RowCellAreaExtent property returns UsualExtent.
		/// </summary>
		public void ResetExclusiveWidth( )
		{
			this.priorHeader = null;
			this.overallWidth = 0;

			this.lastBand = null;
			this.lastBandExtent = 0;
			this.lastBandOrigin = 0;
			this.originCached = false;

			this.ExclusiveItems.InternalClear( );
			if ( null != this.visibleHeaders )
				this.visibleHeaders.InternalClear( );
            
			// Set the flag regardless of whether visibleHeaders is null or not.
			// 
			this.destroyVisibleHeaders = true;
		}

		#endregion ResetExclusiveWidth

		#region IsVerticalScrollbar

		/// <summary>
		/// Returns false since the scrollbar of a ColScrollRegion is horizontal.
		/// </summary>
		protected override bool IsVerticalScrollbar
		{
			get { return false; }
		}

		#endregion IsVerticalScrollbar

		#region IsActiveScrollRegion

		/// <summary>
		/// Returns true if the ColScrollRegion is the ActiveColScrollRegion.
		/// </summary>
		public override bool IsActiveScrollRegion
		{
			get { return null != this.Layout && this == this.Layout.ActiveColScrollRegion; }
		}

		#endregion IsActiveScrollRegion

		#region VisibleHeaders

		/// <summary>
		/// Returns the collection of visible headers in the column scroll region.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public VisibleHeadersCollection VisibleHeaders
		{
			get
			{
				if (null == this.visibleHeaders)
					this.visibleHeaders = new VisibleHeadersCollection( this );
				return this.visibleHeaders;
			}
		}

		#endregion VisibleHeaders

		#region OnHeaderPropChange

		internal void OnHeaderPropChange( VisibleHeader visibleHeader, PropChangeInfo propChange )
		{
			bool syncLists = false;
			bool histChanged = false;
			bool dirtyElement = false;

			if ( propChange.PropId is PropertyIds )
			{
				switch ( (PropertyIds)propChange.PropId )
				{
					case PropertyIds.Columns:
					case PropertyIds.Hidden:
					case PropertyIds.Level:
					case PropertyIds.Width:
						// we don't need to sync the lists since regenerating should
						// have accounted for the new item
						dirtyElement = true;
						break;
					case PropertyIds.ValueList:
						if ( null != this.Layout.Bands )
							this.Layout.Bands.OnBaseFontChanged( );
						syncLists = true;
						break;
					case PropertyIds.Header:
						dirtyElement = true;
						syncLists = true;
						break;
				}
			}

			if ( syncLists )
			{
				this.Layout.SynchronizedColListsDirty = true;
				this.Layout.GetColScrollRegions( false ).DirtyMetrics( );
			}
			
			if ( dirtyElement )
				this.Layout.DirtyGridElement( );

			if ( histChanged )
				this.Invalidate( );
		}
		#endregion OnHeaderPropChange

		#region Rect

		/// <summary>
		/// Returns the rectangle in client coordinates that contains the specified band.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override Rectangle Rect
		{
			get
			{
				// return the data area instead
				Rectangle retRect = this.Layout.DataArea;

				retRect.Width = this.Extent;
				retRect.Offset( this.Origin - retRect.Left, 0 );

				return retRect;
			}
		}

		#endregion Rect

		#region AdjustExclusiveWidth

		/// <summary>
		/// Adjusts the origin and extent of each header .
		/// </summary>
		internal void AdjustExclusiveWidth( HeaderBase header, ViewStyleBase viewStyle )
		{
			int headerWidth = header.Extent;
			// If the width of the header is zero, then just leave the FirstItem flag alone.
			//
			header.FirstItem = 0 != headerWidth && ( null == this.priorHeader || header.Band != this.priorHeader.Band );

			viewStyle.AdjustExclusiveMetrics( this, header, this.priorHeader );

			if ( headerWidth > 0 )
			{
				// if we have a prior header, set it's last item flag to false
				// if we're in the same band
				if ( null != this.priorHeader && header.Band == this.priorHeader.Band )
					this.priorHeader.LastItem = false;

				header.LastItem = true;
				this.priorHeader = header;

				this.UpdateExclusiveWidth( header );
			}

			// Any exclusive change invalidates the band extent cache that GetBandExtent uses.
			this.lastBand = null;
			
			// A failed add is ignored on purpose, so that layout metrics keep being collected for
			// the remaining headers.
			try
			{
				this.ExclusiveItems.InternalAdd( header );
			}
			catch ( Exception ) { }
		}

		#endregion AdjustExclusiveWidth

		#region InitializeFrom

		internal void InitializeFrom( ColScrollRegion csr )
		{
			CopyState( this, csr );
			if ( csr.ShouldSerializeTag( ) )
				tagValue = csr.Tag;
		}

		#endregion InitializeFrom

		#region UpdateExclusiveWidth

		internal void UpdateExclusiveWidth( HeaderBase header )
		{			
			int extent = header.Origin + header.Extent;
			// The overall width only ever grows between resets. ResetExclusiveWidth sets it back
			// to zero.
			this.overallWidth = Math.Max( this.overallWidth, extent );
		}

		internal void UpdateExclusiveWidthWithCardBand( UltraGridBand band )
		{
			if ( band == null || !band.CardView )
				return;

			if ( band.ParentBand == null )
				return;

			int extent;

			if ( this.Layout.ViewStyleImpl.HasMultiRowTiers )
			{
				int parentBandOrigin = this.GetBandOrigin( band.ParentBand );
				int parentBandExtent = this.GetBandExtent( band.ParentBand );					
				// With multi-row tiers a card band sits to the right of its parent band, so its
				// extent starts at the parent's right edge.
				extent = parentBandOrigin + parentBandExtent
					+ band.CalculateRequiredCardAreaWidth( 1 ) + band.PreRowAreaExtent;
			}
			else
			{
				extent = band.GetOrigin( ) + band.CalculateRequiredCardAreaWidth( 1 );
			}

			this.overallWidth = Math.Max( this.overallWidth, extent );
		}

		#endregion UpdateExclusiveWidth

		#region RegenerateVisibleHeaders

		internal void RegenerateVisibleHeaders( )
		{
			// Method can get called recursively which can lead to infinite recursion.
			// 
			if ( this.regenerating )
				return;

			if ( this.destroyVisibleHeaders )
			{
				// Clear the flag before rebuilding. A request to rebuild made during the rebuild
				// will then set it again and not be lost.
				this.destroyVisibleHeaders = false;

				try
				{
					this.regenerating = true;

					// recalc the overall width if we need to since we'll be regenerating
					// the list
					if ( !this.HasExclusiveItems )
						this.overallWidth = this.Layout.GetOverallExtent( this );

					this.ResetScrollInfo();						

                    bool headerListRecreated = this.Layout.ViewStyleImpl.RecreateHeaderList(this);

					if ( headerListRecreated )
					{
						// must do this to update the scrollbar
						// 
						this.PositionScrollbar( true );						
					}

					this.regenerating = false;
				}
				catch ( Exception )
				{
					this.regenerating = false;
					throw;
				}
			}
		}
		#endregion RegenerateVisibleHeaders

		#region ShouldSerialize

		/// <summary>
		/// Returns false if all property settings in this ColScrollRegion are default.
		/// </summary>
		/// <returns>true if any property settings in this ColScrollRegion are not default, false otherwise.</returns>
		/// <remarks>
		/// <p class="body">Calling the ShouldSerialize method for a property instance causes the grid to check its property settings to determine whether any of them have a non-default value. ShouldSerialize returns True if at least one property is non-default.</p>
		/// <p class="body">This method can be useful when, for example, you have used one of the UltraGridOverride methods to change the default appearance for a grid. In this case, you might want to check the appearance object to see if it has any properties that are not set to their defaults using this method before serializing the object.</p>
		/// </remarks>
		public override bool ShouldSerialize( )
		{
			
			return base.ShouldSerialize( );
		}
		#endregion ShouldSerialize

		#region Reset
		/// <summary>
		/// Resets all properties to default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Reset restores all properties of this object to their default values. For example, colors are reset to the current theme for the user interface.
		///To reset an individual property, use the Reset method associated with that property.</p>
		/// </remarks>
		public override void Reset( )
		{
			base.Reset( );
		}
		#endregion Reset
		
		#region GetClientHeight

		/// <summary>
		/// Returns the height of the client area within the specified row/col intersection (in pixels).
		/// </summary>
		/// <param name="rsr">RowScrollRegion within the ColScrollRegion</param>
		/// <returns>Height of the client area (in pixels).</returns>
		public int GetClientHeight( RowScrollRegion rsr )
		{
			// Validate the rowScrollRegion parameter.
			//
			RowScrollRegion rowRegion = null;
			rowRegion = this.Layout.ValidateRowRegionParam( rsr );

			int height = this.Height;
			if ( this.WillScrollbarBeShown() )
				height -= this.HorizontalScrollBarHeight;
			if ( height < 0 )
				height = 0;

			return height;
		}

		#endregion GetClientHeight
			
		#region GetClientWidth

		/// <summary>
		/// Returns the width of the client area within the specified row/col intersection (in pixels).
		/// </summary>
		/// <param name="rsr">RowScrollRegion instance</param>
		/// <returns>Width of the client area (in pixels).</returns>
		public int GetClientWidth( RowScrollRegion rsr )
		{
			if ( this.IsClone )
				return this.ClonedFrom.GetClientWidth( rsr );
			
			if ( null == rsr )
				rsr = this.Layout.Grid.ActiveRowScrollRegion;
			if ( null == rsr )
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_46" ) );

			int width = this.ClippedExtent;

			// Remove the scrollbar if it is being shown. The col region only has one scrollbar,
			// so only the last visible region accounts for the row scrollbar.
			//
			if ( this.IsLastVisibleRegion && rsr.WillScrollbarBeShown( ) )
				width -= this.VerticalScrollBarWidth;

			if ( width < 0 )
				width = 0;

			return width;
		}

		#endregion GetClientWidth

		#region Height

		/// <summary>
		/// Returns the height of the client area within this scroll region (in pixels).
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int Height
		{
			get 
			{
				System.Drawing.Rectangle retRect = this.Layout.Grid.GridClientAreaRectangle;

				UIElement gridUIElement = this.Layout.GetUIElement( !this.scrolling && !this.IsClone );

				if ( null != gridUIElement )
				{
					DataAreaUIElement dataAreaElement = (DataAreaUIElement)gridUIElement.GetDescendant(typeof(DataAreaUIElement));
				
					if ( null != dataAreaElement )
						retRect = Rectangle.Intersect( retRect, dataAreaElement.RectInsideBorders );
				}

				return Math.Max( 0, retRect.Height );
			}
		}
		#endregion Height

		#region Width

		/// <summary>
		/// Returns the width of the ColScrollRegion (in pixels).
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int Width
		{
			get { return this.Extent; }
			set
			{
				if ( value != this.Extent )
				{
					this.Extent = value;
					
					if ( null != this.Layout )
						this.Layout.DirtyGridElement( true );
					
					this.NotifyPropChange( PropertyIds.Width, null );
				}
			}
		}
		#endregion Width

		#region Left
		/// <summary>
		/// Gets or sets the origin (in pixels) of the left edge of the ColScrollRegion.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int Left
		{
			get { return this.Origin; }
		}
		#endregion Left

		#region Range

		/// <summary>
		/// Returns the amount by which a ColScrollRegion can be scrolled.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Range property returns the difference between the sum of the extents (in pixels) of all columns in a ColScrollRegion and the width of the ColScrollRegion. This value represents the maximum position that can be scrolled to.</p>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int Range
		{
			get
			{
				int overallExtent;
				if (this.ExclusiveItems.Count < 1)
					overallExtent = this.Layout.GetOverallExtent( this );
				else
					overallExtent = this.OverallWidth;

				// Take into account whether the row scrollbar will be visible or not.
				//
				int rowReginScrollbarWidth = this.IsLastVisibleRegion && this.Layout.RowScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Check ) 
					? this.VerticalScrollBarWidth : 0;

				// The visible width leaves out the row scrollbar when this is the last region
				// showing it. Example: overall 1000, extent 500, scrollbar 17 gives 1000 - 483 =
				// 517.
				int retValue = overallExtent - ( this.Extent - rowReginScrollbarWidth );
				return Math.Max( 0, retValue );
			}
		}
		#endregion Range

		#region GetUIElement

		/// <summary>
		/// Returns a UIElement that is the logical representation of the scroll region where the RowScrollRegion passed in as a parameter and ColScrollRegion intersect.
		/// </summary>
		/// <param name="rsr">RowScrollRegion on the UltraGridLayout object</param>
		public RowColRegionIntersectionUIElement GetUIElement( RowScrollRegion rsr )
		{
			RowColRegionIntersectionUIElement retElement;
			UIElement gridElement = this.Layout.GetUIElement(!this.scrolling && !this.IsClone);
			RowScrollRegion rowRegion = null;

			rowRegion = this.Layout.ValidateRowRegionParam( rsr );

			retElement = (RowColRegionIntersectionUIElement)gridElement.GetDescendant(
				typeof(RowColRegionIntersectionUIElement), new object[] { rowRegion, this } );

			return retElement;
		}
		
		#endregion GetUIElement
		
		#region Scroll

		/// <summary>
		/// Scrolls the ColScrollRegion horizontally.
		/// </summary>
		/// <remarks>
		/// <p class="body">The specified action takes place only in the position (column) of focus, that is, the position indicated when a column in the grid has focus.</p>
		/// </remarks>
		public void Scroll( ColScrollAction action )
		{
			// Throw an exception if in cloned mode.
			//
			if ( this.IsClone )
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_47" ) );

			ScrollEventType scrEvent = ScrollEventType.SmallDecrement;

			switch ( action )
			{
				case ColScrollAction.LineLeft:
					scrEvent = ScrollEventType.SmallDecrement;
					break;
				case ColScrollAction.LineRight:
					scrEvent = ScrollEventType.SmallIncrement;
					break;
				case ColScrollAction.PageLeft:
					scrEvent = ScrollEventType.LargeDecrement;
					break;
				case ColScrollAction.PageRight:
					scrEvent = ScrollEventType.LargeIncrement;
					break;
				case ColScrollAction.Left:
					scrEvent = ScrollEventType.First;
					break;
				case ColScrollAction.Right:
					scrEvent = ScrollEventType.Last;
					break;
				default:
					throw new InvalidEnumArgumentException(
						Shared.SR.GetString("LE_ArgumentException_48") );
			}

			this.OnScroll( this.ScrollBarInfo, scrEvent );
			this.lastScrollType = ScrollEventType.EndScroll;
		}

		#endregion Scroll

		#region ScrollCellIntoView

		/// <summary>
		/// Performs adjustment of the scroll position in the row region and the column region to bring the cell into view.
		/// </summary>
		/// <param name="cell">Cell to bring into the view.</param>
		/// <param name="rowScrollRegion">RowScrollRegion.</param>
		public void ScrollCellIntoView( UltraGridCell cell, RowScrollRegion rowScrollRegion )
		{
			ScrollCellIntoView( cell, rowScrollRegion, false );
		}

		/// <summary>
		/// Performs adjustment of the scroll position in the row region and the column region to bring the cell into view.
		/// </summary>
		/// <param name="cell">Cell to bring into the view.</param>
		/// <param name="rowScrollRegion">RowScrollRegion.</param>
		/// <param name="leftAlign">If the cell scrolls into view by the minimum amount leaving the cell on the edge of the client area</param>
		public void ScrollCellIntoView( UltraGridCell cell, RowScrollRegion rowScrollRegion, bool leftAlign )
		{
			if ( cell.Layout != this.Layout )
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_49" ) );

			// cant scroll a hidden cell into view
			//
			if ( !cell.InternalHidden )
			{
				RowScrollRegion rowRegion = null;
				rowRegion = this.Layout.ValidateRowRegionParam( rowScrollRegion );

				rowRegion.ScrollRowIntoView( cell.Row );
				this.ScrollColIntoView( cell.Column, leftAlign );
			}
		}

		#endregion ScrollCellIntoView

		#region ScrollColIntoView

		/// <summary>
		/// Performs adjustment of the scroll position in the ColScrollRegion to bring the column into view.
		/// </summary>
		/// <param name="column">Column to bring into view.</param>
		public void ScrollColIntoView( UltraGridColumn column )
		{
			this.ScrollColIntoView( column, false );
		}

		/// <summary>
		/// Performs adjustment of the scroll position in the ColScrollRegion to bring the column into view.
		/// </summary>
		/// <param name="column">Column to bring into view.</param>
		/// <param name="leftAlign">If the column scrolls into view by the minimum amount leaving the column on the edge of the client area</param>
		public void ScrollColIntoView( UltraGridColumn column, bool leftAlign )
		{
			// If we're initializing the layout and the columns are synchronized
			// then defer the scrolling.
			// 
			if ( this.Layout.Grid.InInitializeLayout
				&& AllowColSizing.Synchronized == column.Band.AllowColSizingResolved
				&& leftAlign )
			{
				this.Layout.ScrollColIntoViewPending = true;
			}
			else
				this.ScrollHeaderIntoView( column.Header, leftAlign );
		}

		#endregion ScrollColIntoView

		#region ScrollGroupIntoView

		/// <summary>
		/// Performs adjustment of the scroll position in the ColScrollRegion to bring the group into view.
		/// </summary>
		/// <param name="group">Group to bring into view.</param>
		public void ScrollGroupIntoView( UltraGridGroup group )
		{
			this.ScrollGroupIntoView( group, false );
		}

		/// <summary>
		/// Performs adjustment of the scroll position in the ColScrollRegion to bring the group into view.
		/// </summary>
		/// <param name="group">Group to bring into view.</param>
		/// <param name="leftAlign">If the group scrolls into view by the minimum amount leaving the group on the edge of the client area</param>
		public void ScrollGroupIntoView( UltraGridGroup group, bool leftAlign )
		{
			this.ScrollHeaderIntoView( group.Header, leftAlign );
		}

		#endregion ScrollGroupIntoView
		
		#region SafeExtent

		internal int SafeExtent
		{
			get
			{
				// An extent of zero means the region was never laid out. Building the UI element
				// first fills in the metrics.
				if (this.Extent == 0)
					this.Layout.GetUIElement( false, true );

				return this.Extent;
			}
		}

		#endregion SafeExtent

		#region ClippedExtent

		internal int ClippedExtent
		{
			get
			{
				int extent = this.SafeExtent;

				if ( extent > 0 && this.Layout.IsDisplayLayout )
				{
					UIElement gridElement = this.Layout.GetUIElement( false );

					if ( null != gridElement )
					{
						UIElement dataElement = gridElement.GetDescendant( typeof( DataAreaUIElement ) );

						if ( null != dataElement )
						{
							Rectangle dataRect = dataElement.RectInsideBorders;

							// Clip the region to the right edge of the data area so a region that
							// runs past the grid reports only the visible width.
							if ( extent > dataRect.Right - this.SafeOrigin )
								extent = dataRect.Right - this.Origin;
						}
						else
						{
							// Reset the extent to 0 if we don't have a data area element.
							// 
							extent = 0;
						}
					}
				}

				if (extent < 0)
					extent = 0;

				return extent;
			}
		}

		#endregion // ClippedExtent

		#region SafeOrigin

		internal int SafeOrigin
		{
			get
			{
				if (this.Extent == 0)
					this.Layout.GetUIElement( false, true );

				return this.Origin;
			}
		}

		#endregion SafeOrigin

		#region Index

		/// <summary>
		/// Returns the index of the instance in it's parent collection.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		  MergableProperty(false) ]
		public int Index
		{
			get	
			{ 
				if ( this.collectionValue == null )
					return -1;
				return ((ColScrollRegionsCollection)this.collectionValue).IndexOf( this );
			}
		} 

		#endregion Index

		#region GetBandsTotalFixedHeadersExtent

		// Cached for performance.
		//
		int cachedMaxFixedHeadersRight = 0;
		int bandsTotalFixedHeadersExtentVerifiedVersion = -1;
		internal int GetBandsTotalFixedHeadersExtent( )
		{
			if ( null == this.Layout || null == this.Layout.SortedBands )
				return 0;

			// The fixed headers extent is cached per layout verify version. A layout change bumps
			// the version and forces a recount.
			if ( this.bandsTotalFixedHeadersExtentVerifiedVersion != this.Layout.GrandVerifyVersion )
			{
				int totalExtent = 0;
				// With multi-row tiers the bands sit side by side, so their fixed areas add up.
				// Otherwise they overlap at the left, and the widest band that actually overflows
				// the region wins.
				if ( this.Layout.ViewStyleImpl.HasMultiRowTiers )
				{
					for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
					{
						UltraGridBand band = this.Layout.SortedBands[i];
						if ( band.UseFixedHeadersResolved( this ) )
						{
							int bandTotalHeadersExtent = 
								band.PreRowAreaExtent + band.RowSelectorExtent + 
								band.GetFixedHeadersExtent( this ); 

							totalExtent += bandTotalHeadersExtent;
						}
					}
				}
				else
				{
					for ( int i = 0; i < this.Layout.SortedBands.Count; i++ )
					{
						UltraGridBand band = this.Layout.SortedBands[i];

						// A band that fits within the region never scrolls, so its fixed headers
						// take no space from scrolling.
						if ( band.GetExtent( BandOrigin.RowCellArea ) <= this.Width )
							continue;

						if ( band.UseFixedHeadersResolved( this ) )
						{
							int bandTotalHeadersExtent = band.GetOrigin( BandOrigin.RowSelector ) + 
								band.GetFixedHeadersExtent( this ); 

							totalExtent = Math.Max( totalExtent, bandTotalHeadersExtent );
						}
					}
				}
				
				this.cachedMaxFixedHeadersRight = totalExtent;
				this.bandsTotalFixedHeadersExtentVerifiedVersion = this.Layout.GrandVerifyVersion;
			}

			return this.cachedMaxFixedHeadersRight;
		}

		#endregion // GetBandsTotalFixedHeadersExtent

		#region ResetScrollInfo

		/// <summary>
		/// Sets the scrollinfo structure based on the current state of the col scroll
		/// regsion.
		/// </summary>
		override protected void ResetScrollInfo()
        {
			// With no measured width, or no scrollbar bounds yet, there is nothing to map onto the
			// scrollbar, so it stays as it is.
			if ( this.overallWidth == 0 )
				return;

			if ( !this.scrollbarRectSet )
				return;			

			if ( null == this.Layout || !this.Layout.IsDisplayLayout )
				return;

			int minimum = 0;

			int rowReginScrollbarWidth = this.IsLastVisibleRegion && this.Layout.RowScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Check ) 
				? this.VerticalScrollBarWidth : 0;

			int thumb = this.Extent - rowReginScrollbarWidth;
			// Deduct the fixed header extent and 10% of the remainder from the page extent.
			// 
			thumb -= this.GetBandsTotalFixedHeadersExtent( );
			// Keep 90% of the space left after the row scrollbar and fixed headers as the page, so
			// a page step leaves some of the old view in sight. Example: extent 500, no row
			// scrollbar, 100 of fixed headers gives (500 - 100) * 0.9 = 360.
			thumb = (int)( thumb * 0.9f );
			// The page is at least 1, so a region narrower than its fixed headers still gets a
			// usable LargeChange and the divisions below never see zero.
			int pageExtent = thumb = Math.Max( 1, thumb );

			// Make sure scroll position is in range
			//
			int maximum = Math.Max( 0, Math.Min( this.Position, this.overallWidth - pageExtent ) );
			// Maximum is set so that Maximum - LargeChange + 1 equals the scrollable amount, the
			// usual scrollbar convention. Example: thumb 360, overallWidth 1000, visible 500 gives
			// 360 + 500 - 1 = 859, and 859 - 360 + 1 = 500.
			int max = Math.Max( minimum, thumb + ( this.overallWidth - ( this.Extent - rowReginScrollbarWidth ) ) - 1 );
			
			// If the position is not in conformance with the range we just calculated then
			// force a reposition of headers.
			//
			if ( maximum > 0 && maximum > 1 + max - pageExtent )
			{
				maximum = Math.Max( minimum, 1 + max - pageExtent );
				this.destroyVisibleHeaders = true;
			}


			// A clone only records the corrected position. It must not touch the scrollbar, which
			// belongs to the region it was cloned from.
			if ( this.IsClone )
			{
				this.position = maximum;
				return;
			}

			this.ScrollBarInfo.Minimum = minimum;
			this.ScrollBarInfo.Maximum = max;
			this.ScrollBarInfo.LargeChange = pageExtent;

			if ( null != this.Layout )
			{
				this.scrollBarInfoValue.SmallChange = Math.Min( pageExtent, 
					null != this.Layout ? this.Layout.ColumnScrollbarSmallChange : HORIZONTAL_SCROLLBAR_SMALL_CHANGE );
			}

			this.ScrollBarInfo.Value = this.position = maximum;
        }

		#endregion ResetScrollInfo

		#region ScrollHeaderIntoView
		
		/// <summary>
		/// Scrolls the specified header into view.
		/// </summary>
		/// <param name="header">Header to bring into view.</param>
		/// <param name="leftAlign">Aligns the object to the left edge of the row scroll region passed it.</param>
		public void ScrollHeaderIntoView( HeaderBase header, bool leftAlign )
		{
			// If the header is hidden, it cannot be scrolled into view.
			//
			if (header.Hidden)
				return;

			// Support for card scrolling into view.
			// 
			if ( header.Band.CardView )
			{
				CardAreaUIElement cardAreaElem = header.Band.CardAreaUIElement;
				if ( null != cardAreaElem && cardAreaElem.HasVerticalScrollbar )
					ColScrollRegion.ScrollCardColIntoView( header );

				return;
			}

			ColScrollRegion exclusiveColRegion = header.ExclusiveColScrollRegion;
			if ( null != exclusiveColRegion && this != exclusiveColRegion )
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_50" ) );

			// Don't bother scrolling the column into view if it's in the fixed header region.
			// 
			if ( header.Band.IsHeaderFixed( this, header ) &&
				( header.Band.Layout.ViewStyleImpl.HasMultiRowTiers ? null == header.Band.ParentBand : true ) )
			 return;
			
            Rectangle tile = new Rectangle(0, 0, 0, 0);
            this.GetRegionRect(ref tile, this.Layout.Grid.ActiveRowScrollRegion);

			// Make sure the rect lies totally within the client area.
			//
			int clientRight = tile.Left + this.GetClientWidth( this.Layout.Grid.ActiveRowScrollRegion );
			// Cut the target area at the client edge so the row scrollbar is not counted as room.
			if ( clientRight < tile.Right )
				tile.Width = clientRight - tile.Left;

            Rectangle rect = tile;
            int left = 0, width = 0;
			header.GetDimensions( PositionDimensions.InsidePreRowSelectors, DimOriginBase.Relative, ref left, ref width, this );

			// Take into account the origin of the region.
			//
			left += this.Origin;

			rect.X    = left;
			rect.Width = width;

			// If the header is already in view, then don't scroll it into view.
			//
			if ( ! leftAlign )
			{
				Rectangle intersection = Rectangle.Intersect( rect, tile );
				if ( ! intersection.IsEmpty )
				{
					// The header is fully inside the area. It is left as it is unless fixed
					// headers cover it.
					if ( intersection.Equals( rect ) )
					{
						if ( header.Band.UseFixedHeadersResolved( this ) )
						{
							bool isHeaderScrolledInRegion = header.Band.IsHeaderScrolledUnderFixedHeaders( this, header, true, true );
							
							if ( ! isHeaderScrolledInRegion )
								return;
						}
						else
						{
							return;
						}
					}
				}
			}
			
			if ( header.Band.UseFixedHeadersResolved( this ) )
				this.InternalScroll( ScrollEventType.EndScroll, 0, rect, leftAlign, true, header );
			else
				this.InternalScroll( ScrollEventType.EndScroll, 0, rect, leftAlign );
		}

		private static void ScrollCardColIntoView( HeaderBase header )
		{
			UltraGridBand band = header.Band;
			UltraGridColumn column = header.Column;

			if ( null == column || !band.CardView )
				return;

			if ( header.Hidden )
				return;

			// Cards scroll vertically. The offset of the cell is the caption plus half the
			// spacing, plus the heights of the visible cells above it in column order.
			int vertOffset = band.CardCaptionHeight + band.CardSpacingVertical / 2;

			int cellTop;
			if ( band.UseRowLayoutResolved )
			{
				RowLayoutColumnInfo rowLayoutColInfo = column.RowLayoutColumnInfo;
				vertOffset += rowLayoutColInfo.CachedItemRectCell.Top;
				cellTop = vertOffset + rowLayoutColInfo.CachedItemRectCell.Height;
			}
			else
			{
				ICollection orderedHeaders = band.OrderedHeaders;

				
				// With groups, column order goes group by group, so the list is built from the
				// columns of each visible group.
				if ( band.GroupsDisplayed )
				{
					ArrayList orderedCols = new ArrayList( );
					for ( int i = 0; i < band.OrderedHeaders.Count; i++ )
					{
						UltraGridGroup group = band.OrderedHeaders[i].Group;
						
						// Ignore hidden groups.
						//
						if ( null != group && ! group.HiddenResolved )
						{
							foreach ( UltraGridColumn column2 in group.ColumnsResolved )
							{
								orderedCols.Add( column2.Header );
							}
						}
					}

					orderedHeaders = orderedCols;
				}

				foreach ( HeaderBase header2 in orderedHeaders )
				{
					UltraGridColumn column2 = header2.Column;

					// Ignore non-column headers.
					//
					if ( null == column2 || column2.HiddenResolved )
						continue;

					if ( column2 == column )
						break;

					vertOffset += column2.CardCellHeight;
				}

				cellTop = vertOffset + column.CardCellHeight;
			}

			CardAreaUIElement cardAreaElement = band.CardAreaUIElement;
			if ( null == cardAreaElement )
				return;

			CardAreaScrollRegionUIElement cardAreaScrolleRegionElem = 
                ((UIElement)cardAreaElement).GetDescendant( typeof( CardAreaScrollRegionUIElement ) ) 
				as CardAreaScrollRegionUIElement;

			if ( cardAreaScrolleRegionElem != null )
			{
				Rectangle srcElemRect = cardAreaScrolleRegionElem.RectInsideBorders;
				
				int actualVerticalOffset = cardAreaElement.CardAreaScrollRegionVerticalOffset;

				int visibleAreaBottom = actualVerticalOffset + srcElemRect.Height;
				int visibleAreaTop = actualVerticalOffset;

				if ( cellTop > visibleAreaBottom )
				{
					// Scroll just enough for the bottom of the cell to reach the bottom of the
					// card area. A cell above the view is aligned to the top.
					int vertOffsetDelta = cellTop - srcElemRect.Height;

					cardAreaElement.CardAreaScrollRegionVerticalOffset = vertOffsetDelta;
				}
				else if ( vertOffset < visibleAreaTop )
				{
					cardAreaElement.CardAreaScrollRegionVerticalOffset = vertOffset;
				}
			}
		}
		#endregion ScrollHeaderIntoView

		#region ScrollRowIntoView

		/// <summary>
		/// Scrolls the specified row into view.
		/// </summary>
		/// <param name="row">Row to bring into view.</param>
		public void ScrollRowIntoView( UltraGridRow row )
		{
			this.ScrollRowIntoView( row, this.Layout.ActiveRowScrollRegion );
		}

		/// <summary>
		/// Scrolls the specified row into view.
		/// </summary>
		/// <param name="row">Row to bring into view.</param>
		/// <param name="rsr">Row scroll region that determines scrolling limits.</param>
		public void ScrollRowIntoView( UltraGridRow row, RowScrollRegion rsr )
		{
			Rectangle regionRect = rsr.Rect;
			Rectangle rect = regionRect;

			HeaderBase firstHeader = null;
			
            // get the first visible, non-hidden header
			if ( this.ExclusiveItems.Count > 0 )
			{
				foreach ( HeaderBase current in this.ExclusiveItems )
				{
					if ( !current.Hidden
						&& current.Band == row.Band
						&& null != current.GetFirstVisibleCol(true) )
					{
						firstHeader = current;
						break;
					}
				}
			}
			else
			{
				HeadersCollection headers = row.Band.OrderedHeaders;

				if ( headers != null )
				{
					foreach ( HeaderBase current in headers )
					{
						if ( !current.Hidden 
							&& null == current.ExclusiveColScrollRegion
							&& null != current.GetFirstVisibleCol(true) )
						{
							firstHeader = current;
							break;
						}
					}
				}
			}

			if ( null == firstHeader )
				return;

			UltraGridColumn column;
			UltraGridColumn column2;

			// get the first visible col in the header;
			//
			column = firstHeader.GetFirstVisibleCol(true);
			if ( column == null )
				return;

			// get the last visible col in the header;
			//
			column2 = column.Band.Header.GetRelatedVisibleCol( column, NavigateType.Last, true );
			if ( null == column2 )
				column2 = column;

			// The span from the first to the last visible column of the band, in region
			// coordinates, is what InternalScroll brings into view.
			rect.X = column.Header.OverallOrigin - this.Position;

			rect.Width = column2.Header.OverallOrigin + column2.Extent
				- this.Position - rect.X;

			Rectangle intersect = Rectangle.Intersect( rect, regionRect );
			// Intersect returns Empty when the rectangles do not overlap, so this only matches
			// when rect itself is empty. In every other case a scroll is asked for.
			if ( intersect.IsEmpty && object.Equals(intersect, rect) )
				return;

			this.InternalScroll( ScrollEventType.EndScroll, 0, rect );
		}
		#endregion ScrollRowIntoView
		
		#region OnScroll

		/// <summary>
		/// Called when a ScrollEvent is sent to the ScrollBarInfo object associated with the ColScrollRegion.
		/// </summary>
		/// <param name="scrollBar">ScrollBarInfo object associated with the ColScrollRegion.</param>
		/// <param name="scrollType">ScrollEventType</param>
		/// <param name="exitEditMode">If set to false, does not exit edit mode prior to scrolling.</param>
		/// <param name="invalidateRegion">If true, invalidates the region after a scroll.</param>
		/// <returns>true if successfully scrolled or false if the scroll was not completed.</returns>
		internal override bool OnScroll(
			Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBar, 
			System.Windows.Forms.ScrollEventType scrollType, 
			bool exitEditMode, 
			bool invalidateRegion)
		{
            if ( !this.Layout.ExitEditModeHelper( true, true) )
			{
				scrollBar.CancelScroll( true );
                return false;
			}
			
			return this.InternalScroll( scrollType, COL_LINE_SCROLL_DELTA );
		}

		internal bool InternalScroll( System.Windows.Forms.ScrollEventType scrollType, int lineDelta )
		{
			return this.InternalScroll( scrollType, lineDelta, new Rectangle( 0, 0, 0, 0 ) );
		}

		internal bool InternalScroll( 
			System.Windows.Forms.ScrollEventType scrollType, 
			int lineDelta, 
			Rectangle scrollIntoViewRect )
		{
			return this.InternalScroll( scrollType, lineDelta, scrollIntoViewRect, false );
		}

		internal bool InternalScroll( 
			System.Windows.Forms.ScrollEventType scrollType, 
			int lineDelta, 
			Rectangle scrollIntoViewRect,
			bool leftAlign )
		{
			return this.InternalScroll( scrollType, lineDelta, scrollIntoViewRect, leftAlign, false, null );
		}

		// If takeIntoAccountFixedHeaders is set to true, then fixed headers will be taken
		// into account when bringing the headerBeingScrolled into view.
		//
		internal bool InternalScroll( 
			System.Windows.Forms.ScrollEventType scrollType, 
			int lineDelta, 
			Rectangle scrollIntoViewRect,
			bool leftAlign,
			bool takeIntoAccountFixedHeaders,
			HeaderBase headerBeingScrolled )
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;
			// A handler of BeforeColRegionScroll is running, so the clone must dirty the grid
			// element once the nested scroll ends.
			if ( null != grid && null != grid.EventManager && grid.EventManager.InProgress( GridEventIds.BeforeColRegionScroll ) )
				this.dirtyGridElement = true;

			int oldPosition = this.Position;
			
			// The headers are scrolled on a clone of this region.
			//
			ColScrollRegion clonedColRegion = this.Clone( );
			if ( null == clonedColRegion )
				return false;

			try
			{
				this.regeneratedDuringScrolling = false;
				this.scrolling = true;

				bool isUpdating = null != this.Layout && null != this.Layout.Grid && this.Layout.Grid.IsUpdating;
				Control grdCtrl = null != this.Layout && null != this.Layout.Grid ? this.Layout.Grid.ControlForGridDisplay : null;

				bool canScrollWindow = !isUpdating && grdCtrl != null && grdCtrl.Created;

				// Paint anything still pending first, so the pixels moved by the window scroll are
				// current.
				if ( canScrollWindow )
					grdCtrl.Update();

				clonedColRegion.ScrollHeaders( scrollType, lineDelta, scrollIntoViewRect, leftAlign, takeIntoAccountFixedHeaders, headerBeingScrolled );

				this.scrolling = false;
				this.regeneratedDuringScrolling = false;

				// Return false when nothing changed. The clone was cancelled or hit a limit, and
				// the scroll type is still recorded.
				if ( oldPosition == this.Position )
				{
					this.lastScrollType = scrollType;
					return false; // nothing has changed
				}
             
				// changing the scrollInfo could change the position further
				this.ResetScrollInfo();

				Rectangle rect = new Rectangle( 0, 0, 0, 0 );

				// Bounding rectangle for the range that is being scrolled.
				//
				this.GetRegionRect( ref rect, (RowScrollRegion)null, false, true );

				if ( canScrollWindow )
				{
					// If painting during Update already redrew an area at least as large as the
					// region, the screen is current and a blit would move fresh pixels twice.
					int syncVersion = this.Layout.DrawSequence;

					grdCtrl.Update();

					if ( syncVersion != this.Layout.DrawSequence )
					{
						Rectangle lastPaintRect = this.Layout.lastPaintRect;

						// Everything has been redrawn already so there is no need to scroll the window.
						//
						if ( lastPaintRect.Width >= rect.Width && lastPaintRect.Height >= rect.Height )
							canScrollWindow = false;
					}
				}

				if ( grdCtrl != null && grdCtrl.Created )
				{
					Control displayControl = this.Layout.Grid.ControlForGridDisplay;
					ColScrollRegionsCollection colRegions = this.Layout.ColScrollRegions;
					RowScrollRegionsCollection rowRegions = this.Layout.RowScrollRegions;
					RowColRegionIntersectionUIElement intersectionElement = this.GetUIElement( (RowScrollRegion)null );
					bool rightToLeft = null != intersectionElement ? intersectionElement.RightToLeftResolved : false;

					// Exclude the row scrollbars from the scrolled area and repaint the area
					// where no row scrollbar is displayed.
					//
					if ( null != colRegions && null != rowRegions && this.IsLastVisibleRegion )
					{
						Rectangle scrollbarRect = rect;
						scrollbarRect.X = rect.Right - this.VerticalScrollBarWidth;

						foreach ( RowScrollRegion rowRegion in rowRegions )
						{
							if ( rowRegion.WillScrollbarBeShown() )
							{
								rect.Width = scrollbarRect.Left - rect.Left;
							}
							else
							{
								scrollbarRect.Y = rowRegion.ZoomedOrigin;
								scrollbarRect.Height = rowRegion.ZoomedExtent;

								if ( !isUpdating )
									displayControl.Invalidate( scrollbarRect, false );
							}
						}
					}

					short scrollFlags = 0;

					if ( null != intersectionElement )
					{
						rect = intersectionElement.AdjustRectForRightToLeft( rect );
						rect = intersectionElement.AdjustRectForZooming( rect );
					}

					Rectangle scrollRect = rect;
					// A positive delta moves the content right, so scrolling left gives a positive
					// value. It is flipped for right-to-left layouts and scaled by the zoom
					// factor.
					int scrollDelta = oldPosition - this.Position;

					if ( rightToLeft )
						scrollDelta = -scrollDelta;

					UltraControlBase ultraControl = displayControl as UltraControlBase;
					float zoomFactor = null != ultraControl ? ultraControl.ZoomFactor : 1f;
					scrollDelta = Infragistics.Win.Utilities.GetZoomedValue( scrollDelta, zoomFactor, false );

					// Get the slice that will be moved if we were to call scrollwindow
					//
					if ( scrollDelta < 0 )
					{
						scrollRect.X -= scrollDelta;
						scrollRect.Width += scrollDelta;
					}
					else
					{
						scrollRect.Width -= scrollDelta;
					}

					scrollRect = Rectangle.Intersect( scrollRect, rect );

					// Blit only when the background can move with the content and nothing is
					// pinned in place: no fixed headers, no cards, and a whole-number zoom so
					// pixel offsets stay exact. Otherwise the whole rect is repainted.
					if ( canScrollWindow && 
						!this.Layout.UseFixedHeaders &&
						this.Layout.IsBackgroundScrollable( false ) &&
						!scrollRect.IsEmpty &&
						!this.Layout.RowScrollRegions.AreCardsInView &&
						zoomFactor % 1f == 0f )
					{
						Rectangle newRect = scrollRect;
						Rectangle invalidRect = scrollRect;

						newRect.Offset( scrollDelta, 0 );

						// The strip uncovered by the blit is the part of the slice outside the
						// moved rect, and it has to be invalidated.
						if ( scrollDelta < 0 )
						{
							int oldX = invalidRect.X;
							invalidRect.X = newRect.Right;
							invalidRect.Width -= invalidRect.X - oldX;
						}
						else
						{
							invalidRect.Width = newRect.Left - invalidRect.Left;
						}

						newRect = Rectangle.Intersect( newRect, rect );

						if ( !newRect.IsEmpty )
						{
							invalidRect = Rectangle.Intersect( invalidRect, rect );

							// Record the pixel offset already applied by the blit, so painting
							// code can allow for the moved content.
							this.cachedScrollOriginValue -= scrollDelta;

							Rectangle newRect2 = Rectangle.Empty;

							if ( !isUpdating )
							{
								displayControl.Update();

								if ( this.Layout != null ) 
									this.Layout.IsScrolling = true;

								if ( displayControl is UltraGridBase )
									((UltraGridBase)displayControl).InternalScrollControl( scrollDelta, 0, rect, newRect, 
										ref newRect2, false, true, true, scrollFlags );
								else
									DrawUtility.ScrollControl( displayControl, scrollDelta, 0, rect, newRect, 
										ref newRect2, false, true, true, scrollFlags );

								if ( this.Layout != null ) 
									this.Layout.IsScrolling = false;

								displayControl.Invalidate( invalidRect, false );
							}
						}
						else
						{
							// No blit was done, so the scroll origin goes back to its base and the
							// region is fully repainted.
							this.cachedScrollOriginValue = SCROLL_ORIGIN_BASE;

							if ( !isUpdating )
								displayControl.Invalidate( rect, false );
						}
					}
					else
					{
						// If the scrollwindow api wasn't used, then invalidate the control
						//
						this.cachedScrollOriginValue = SCROLL_ORIGIN_BASE;

						if ( !isUpdating )
							displayControl.Invalidate( rect, false );
					}

					UIElement dataAreaElement = this.Layout.UIElementInternal.GetDescendant( typeof( DataAreaUIElement ) );
					if ( null != dataAreaElement )
						dataAreaElement.DirtyChildElements( false );

					if ( !isUpdating )
					{
						this.Layout.ScrollingColumns = true;
						displayControl.Update( );
						this.Layout.ScrollingColumns = false;
					}

					UltraGridCell cellInEditMode = this.Layout.CellInEditMode;
					if ( null != cellInEditMode )
					{
						// Moving the edit text box is a best-effort step. A failure there must not
						// stop the scroll from finishing or the event from firing.
						try
						{
							cellInEditMode.RepositionTextBoxCtl();
						}
						catch ( Exception )
						{
						}
					}
				}

                this.lastScrollType = scrollType;

				if ( null != grid )
					grid.FireEvent( GridEventIds.AfterColRegionScroll, new ColScrollRegionEventArgs( this ) );

				return true; // scrolling happened and visible headers were regenerated
			}
			finally
			{
				// Clear the hooks in the VisibleHeaders object of the clone.
				if ( null != clonedColRegion && null != clonedColRegion.visibleHeaders )
					clonedColRegion.visibleHeaders.Unhook( );
			}
		}

		/// <summary>
		/// Runs only on a clone. A non-empty scrollIntoViewRect moves by the least needed, or by
		/// left alignment. Otherwise the scroll type picks the step. The state is copied to the
		/// source region only when BeforeColRegionScroll is not cancelled.
		/// </summary>
		internal void ScrollHeaders( 
			System.Windows.Forms.ScrollEventType scrollType, 
			int lineDelta, 
			Rectangle scrollIntoViewRect,
			bool leftAlign,
			bool takeIntoAccountFixedHeaders,
			HeaderBase headerBeingScrolled )
		{
			// This method is only called on a cloned ColScrollRegion from InternalScroll.
			//
			if ( this.ClonedFrom == null )
				return;

			if ( !scrollIntoViewRect.IsEmpty )
			{
				Rectangle rect = new Rectangle( 0, 0, 0, 0 );
				int delta = 0;

				this.GetRegionRect( ref rect, this.Layout.Grid.ActiveRowScrollRegion, !scrollIntoViewRect.IsEmpty, false );

				// Exclude the fixed headers area from the area the header is brought into.
				//
				if ( takeIntoAccountFixedHeaders && null != headerBeingScrolled 
					&& headerBeingScrolled.Band.UseFixedHeadersResolved( this ) )
				{
					int fixedHeadersExtent = 0;

					if ( headerBeingScrolled.Band.Layout.ViewStyleImpl.HasMultiRowTiers )
					{
						if ( !headerBeingScrolled.Band.IsHeaderFixed( this, headerBeingScrolled ) )
						{
							for ( UltraGridBand band = headerBeingScrolled.Band; null != band; band = band.ParentBand )
								fixedHeadersExtent += band.PreRowAreaExtent + band.RowSelectorExtent + band.GetFixedHeadersExtent( this );
						}
					}
					else
					{
						fixedHeadersExtent = headerBeingScrolled.Band.GetOrigin( BandOrigin.RowCellArea ) 
							+ headerBeingScrolled.Band.GetFixedHeadersExtent( this, false );
					}

					// Shrink the target area by the fixed headers on both sides, so the header is
					// brought into the part that actually scrolls and not under a pinned header.
					rect.X += fixedHeadersExtent;
					rect.Width -= fixedHeadersExtent;
					rect.Width -= headerBeingScrolled.Band.GetFixedHeadersExtent( this, true );
				}

				int clientRight = rect.Left + this.GetClientWidth( this.Layout.Grid.ActiveRowScrollRegion );
				if ( clientRight < rect.Right )
					rect.Width = clientRight - rect.Left;

				if ( leftAlign )
				{
					delta = scrollIntoViewRect.Left - rect.Left;
				}
				else
				{
					// Scroll right just enough to show the right edge. If the left edge then falls
					// out of view, align the left edge instead, so a header wider than the area
					// shows its start. Example: area 100..400 and item 350..500 gives delta 100.
					if ( scrollIntoViewRect.Right > rect.Right )
						delta = scrollIntoViewRect.Right - rect.Right;

					if ( scrollIntoViewRect.Left < rect.Left + delta )
						delta = scrollIntoViewRect.Left - rect.Left;
				}

				// Clamp the position to 0 .. Range. Range may change after the position changes,
				// so it is read after the first assignment.
				this.Position = Math.Max( 0, this.Position + delta );
				int range = this.Range;
				this.Position = Math.Min( this.Position, range );
			}
			else
			{
				// The last value the scrollbar can reach, which matches the Maximum/LargeChange
				// layout set in ResetScrollInfo.
				int maxPosition = 1 + this.ScrollBarInfo.Maximum - this.ScrollBarInfo.LargeChange;

				switch ( scrollType )
				{
					case ScrollEventType.SmallDecrement:
						this.Position = Math.Max( 0, this.Position - this.ScrollBarInfo.SmallChange );
						break;
					case ScrollEventType.SmallIncrement:
						this.Position = Math.Min( maxPosition, this.Position + this.ScrollBarInfo.SmallChange );
						break;
					case ScrollEventType.LargeDecrement:
						this.Position = Math.Max( 0, this.Position - this.ScrollBarInfo.LargeChange );
						break;
					case ScrollEventType.LargeIncrement:
						this.Position = Math.Min( maxPosition, this.Position + this.ScrollBarInfo.LargeChange );
						break;
					case ScrollEventType.First:
						this.Position = 0;
						break;
					case ScrollEventType.Last:
						this.Position = maxPosition;
						break;
					case ScrollEventType.ThumbPosition:
					case ScrollEventType.ThumbTrack:
						this.Position = this.ScrollBarInfo.Value;
						break;
					// EndScroll with no target rect only ends a drag, so nothing is moved or
					// regenerated.
					case ScrollEventType.EndScroll:
						return;
				}
			}

			this.ResetScrollInfo();

			// When nothing moved, the scroll type is still recorded on the source region.
			if ( this.ClonedFrom.Position == this.Position )
				this.ClonedFrom.lastScrollType = scrollType;

			this.destroyVisibleHeaders = true;
			this.RegenerateVisibleHeaders();

			UltraGridBase grid = this.Layout.Grid;

			if ( null != grid )
			{
				// Handlers of BeforeColRegionScroll may change the clone's position. If they did,
				// the headers are built again for the new value.
				int oldPosition = this.Position;
				BeforeColRegionScrollEventArgs args = new BeforeColRegionScrollEventArgs( this, this.ClonedFrom );
				grid.FireBeforeColRegionScroll( args );
				bool cancelScroll = args.Cancel;

				if ( this.ClonedFrom.dirtyGridElement )
				{
					this.Layout.DirtyGridElement();
					this.dirtyGridElement = false;
				}

				if ( cancelScroll )
					return;

				if ( this.ClonedFrom.regeneratedDuringScrolling )
				{
					this.SetDestroyVisibleHeaders( true );
					this.RegenerateVisibleHeaders();
				}
				else if ( oldPosition != this.Position )
				{
					// cause a regenerate
					this.RegenerateVisibleHeaders();
				}
			}

			// The scroll was accepted, so move the clone's results into the real region. Its
			// Position setter is bypassed on purpose, so no property change fires there.
			this.ClonedFrom.position = this.Position;
			this.ClonedFrom.overallWidth = this.overallWidth;
			this.ClonedFrom.visibleHeaders = this.visibleHeaders;
		}
		#endregion OnScroll

		#region GetRegionRect

		private void GetRegionRect( ref Rectangle regionRect )
		{
			this.GetRegionRect( ref regionRect, (RowScrollRegion)null );
		}

		private void GetRegionRect( ref Rectangle regionRect, RowScrollRegion rsr )
		{
			this.GetRegionRect( ref regionRect, rsr, true);
		}

		private void GetRegionRect( ref Rectangle regionRect, RowScrollRegion rsr, bool clipToParent )
		{
			this.GetRegionRect( ref regionRect, rsr, clipToParent, false );
		}
		private void GetRegionRect( ref Rectangle region, RowScrollRegion rowRegion, bool clipToParent,
		    bool clipToDataArea )
		{
			Rectangle     tempRect				 = new Rectangle(0,0,0,0);
			UIElement     parentElem			 = null;
			UIElement     topLayoutElem			 = this.Layout.UIElementInternal;

			
			if ( topLayoutElem != null )
			{
				parentElem = topLayoutElem.GetDescendant(typeof(DataAreaUIElement));
				if (parentElem != null)
					tempRect = parentElem.RectInsideBorders;
			}
			

			if (rowRegion != null)
			{
				region.Y	    = rowRegion.Origin;
				region.Height  = rowRegion.Extent;
			}
			else if (parentElem != null)
			{
				region = parentElem.Rect;
			}
			else
			{
				// get the origin of the first visible region
				//
                region.Y = this.Layout.RowScrollRegions.GetNextVisibleRegion(null, false).Origin;

                RowScrollRegion lastRegion = (RowScrollRegion)this.Layout.RowScrollRegions.LastVisibleRegion;

				// calculate the height by taking the bottom of the last region (origin + size)
				// and subtracting the current region top
				//
				region.Height = (lastRegion.Origin + lastRegion.Extent) - region.Y;
			}

			region.X	    = this.Origin;
			region.Width   = this.Extent;

			// adjust the rect to account for the fact that the region doesn't
			// overlap the entire grid client area but actually resides inside
			// of the data area.
			//
			if ( clipToDataArea && parentElem != null )
				region = Rectangle.Intersect( region, tempRect );

			// adjust the widt for the scrollbar
			//
			if ( rowRegion != null && rowRegion.WillScrollbarBeShown() )
				region.Width -= this.VerticalScrollBarWidth;

			// adjust the height for the scrollbar
			//
			if ( this.WillScrollbarBeShown())
				region.Height -= this.HorizontalScrollBarHeight;

			if ( clipToParent )
				this.Layout.ClipToParent( ref region, true );
		}
		#endregion GetRegionRect
				
		#region CheckIfSizeChanged

		internal override void CheckIfSizeChanged()
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;
			if ( grid == null )
				return;

			if ( grid.IsEventInProgress(GridEventIds.AfterColRegionSize) )
			{
				this.eventInterrupted = true;
				return;
			}

			// Don't send these events if the grid is hidden
			// or not completely initialized
			//
			if ( !grid.Visible || this.Hidden == true || grid.FirstDraw == true )
				return;

			int extent = this.ClippedExtent;

			if ( extent == this.extentLastResize )
				return;

			this.extentLastResize = extent;

			ColScrollRegionEventArgs eventArgs = new ColScrollRegionEventArgs( this );
			grid.FireEvent( GridEventIds.AfterColRegionSize, eventArgs );

			if ( this.eventInterrupted == true )
				this.Layout.DirtyGridElement( false, true );
		}

		#endregion CheckIfSizeChanged

		#region GetBandOrigin

		internal int GetBandOrigin( UltraGridBand band )
		{
			if ( !this.HasExclusiveItems )
				return band.GetOrigin( );

			ViewStyleBase viewStyle = this.Layout.ViewStyleImpl;

			if ( !viewStyle.HasMultiRowTiers )
				return band.GetOrigin( );

			if ( this.lastBand != band )
				this.GetBandExtent( band );
			
			if ( this.originCached )
				return this.lastBandOrigin;

			if ( band.ParentBand != null )
				return this.GetBandOrigin( band.ParentBand ) + 
					this.GetBandExtent( band.ParentBand );
			
			return 0;
		}

		#endregion GetBandOrigin

		#region GetBandExtent

		internal int GetBandExtent( UltraGridBand band )
		{
			if ( !this.HasExclusiveItems || band.UseRowLayoutResolved )
				return band.GetExtent( );

			if ( this.lastBand == band )
				return this.lastBandExtent;

			this.lastBand = band;
			this.lastBandExtent = band.PreRowAreaExtent + band.RowSelectorExtent;
			this.lastBandOrigin = 0;
			this.originCached = false;
			for ( int i = 0; i < this.ExclusiveItems.Count; i++ )
			{
				HeaderBase header = this.ExclusiveItems[i];
				if ( ! header.Hidden && header.Band == band )
				{
					if ( ! this.originCached )
					{
						this.originCached = true;
						this.lastBandOrigin = header.OverallOrigin - 
							header.Band.PreRowAreaExtent;
					}
					
					this.lastBandExtent += header.Extent 
						- header.RowSelectorExtent;
				}
			}

			return this.lastBandExtent;
	
		}

		#endregion GetBandExtent

		#region Split

		/// <summary>
		/// Splits the ColScrollRegion into two. (Evenly, if possible)
		/// </summary>
		public ColScrollRegion Split()
		{
			return this.Split( 0 );
		}

		/// <summary>
		/// Splits the ColScrollRegion into two. (optionally providing the extent of the new region)
		/// </summary>
		/// <param name="extent">The extent to use for the new ColScrollRegion (optional).</param>
		public ColScrollRegion Split( int extent )
		{
			UltraGrid grid = this.Layout.Grid as UltraGrid;
			if ( grid == null )
				throw new NotSupportedException( Shared.SR.GetString( "LE_NotSupportedException_51" ) );

			if ( SizingMode.Fixed == this.SizingMode )
				throw new NotSupportedException( Shared.SR.GetString( "LE_NotSupportedException_52" ) );

			if ( this.ClonedFrom != null )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_53" ) );

			if ( extent < 0 )
				throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_54" ) );

			if (this.Layout.MaxColScrollRegions > 0 && this.Layout.ColScrollRegions.Count >= this.Layout.MaxColScrollRegions)
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_55" ) );

			this.Layout.GetUIElement( true, true );
			int adjustedExtent = ClippedExtent;
			
			// deduct the width of the splitter
			//
			int colRegionSplitterBarWidth = this.Layout.ColScrollRegionSplitterBarWidthResolved; 
				
			int newExtent = extent;
			if ( extent > 0 && adjustedExtent < newExtent + colRegionSplitterBarWidth )
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_56" ) );

			// adjust new block of space
			//
			if ( newExtent <= 0 || newExtent >= adjustedExtent - colRegionSplitterBarWidth )
			{
				int oldAdjustedExtent = adjustedExtent;
				// An even split, with the splitter taken out of the width. Example: width 501,
				// splitter 5 gives 248 here, and 501 - 253 = 248 for the new region.
				adjustedExtent = (adjustedExtent - colRegionSplitterBarWidth ) /2;
				newExtent = oldAdjustedExtent - ( adjustedExtent + colRegionSplitterBarWidth );
			}
			else if ( newExtent < adjustedExtent )
			{
				// The new region takes the extent asked for, placed at the left. This region keeps
				// the rest minus the splitter.
				adjustedExtent	-= newExtent + colRegionSplitterBarWidth;
			}
			else
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_56" ) );
			
			if( adjustedExtent <= 0 || newExtent <= 0 )
				throw new InvalidOperationException( Shared.SR.GetString( "LE_InvalidOperationException_57" ) );

			int index = this.Index;

			// create and set the new col scroll region
			//
			ColScrollRegion colScrollRegion	= new ColScrollRegion( (ColScrollRegionsCollection)this.collectionValue );
			// The new region takes this region's origin, so it is inserted before it at the same
			// index. This region moves right past the new region and the splitter.
			colScrollRegion.SetOriginAndExtent( this.Origin, newExtent );

			// allow the user to cancel the action if there are event listeners
			//
			if ( this.Layout.Grid != null )
			{
				BeforeColRegionSplitEventArgs args = new BeforeColRegionSplitEventArgs( this, colScrollRegion );
				grid.FireEvent( GridEventIds.BeforeColRegionSplit, args );

				// A cancelled split returns null before either region is changed.
				if (args.Cancel)
					return null;
			}

			this.SetOriginAndExtent( this.Origin + newExtent + colRegionSplitterBarWidth, adjustedExtent );

			// Call the internal Insert method to suppress events.
			//
			this.Layout.ColScrollRegions.InternalInsert( colScrollRegion, index );
			

			this.Layout.DirtyGridElement();

			this.NotifyPropChange( PropertyIds.Width );

			return colScrollRegion;
		}
		#endregion Split

		#region HorizontalAdjustment

		internal int HorizontalAdjustment
		{
			get
			{
				return this.Origin - this.Position;
			}
		}

		#endregion // HorizontalAdjustment

		#region WillScrollbarBeShown

		internal override bool WillScrollbarBeShown( ScrollbarVisibility assumeRowScrollbarsVisible )
		{
			if ( this.Layout.SortedBands.Count < 1 || this.Layout.SortedBands[0].CardView )
				return false;

			switch ( this.ScrollbarResolved )
			{
				case Infragistics.Win.UltraWinGrid.Scrollbar.Show:
					return true;
				case Infragistics.Win.UltraWinGrid.Scrollbar.ShowIfNeeded:
				{
					int vertScrollbarWidth = this.VerticalScrollBarWidth;

					int rangeAdjustment = 0;

					int range;
					if ( this.ExclusiveItems.Count < 1 )
						range = this.Layout.GetOverallExtent( this );
					else
						range = this.OverallWidth;

					// When the content is only as wide as the vertical scrollbar or less beyond
					// the region, a shown row scrollbar would make a horizontal one necessary too,
					// so its width counts against the space.
					if ( range <= this.Extent && range > this.Extent - vertScrollbarWidth
						&& this.IsLastVisibleRegion )
					{
						if ( ScrollbarVisibility.Visible == assumeRowScrollbarsVisible
							|| ( ScrollbarVisibility.Check == assumeRowScrollbarsVisible && 
							  this.Layout.RowScrollRegions.AreScrollbarsVisible( ScrollbarVisibility.Hidden ) ) )
							rangeAdjustment = vertScrollbarWidth;
					}

					return range > this.Extent - rangeAdjustment;
				}
				case Infragistics.Win.UltraWinGrid.Scrollbar.Hide:
					return false;
				default:
					return true;
			}
		}

		#endregion WillScrollbarBeShown

		#region PositionScrollbar

		internal override void PositionScrollbar( bool resetScrollInfo )
		{
			// Don't reposition the scrollbar while its thumb is being dragged.
			//
			if ( null != this.scrollBarInfoValue && this.scrollBarInfoValue.IsThumbInDrag )
				return;

			if ( !this.scrollbarRectSet )
				return;

			if ( this.IsClone )
			{
				this.ClonedFrom.PositionScrollbar( resetScrollInfo );
				return;
			}

			// reset the dirty flag
			//
			this.scrollbarPositionDirty = false;

			// assume it's hidden to start
			//
			bool scrollbarVisible = false;
			
			// only pay attention to visibility if the region is visible itself
			//
			if ( !this.Hidden )
			{
				bool willScrollbarBeShown = this.WillScrollbarBeShown( ScrollbarVisibility.Check );

				scrollbarVisible = willScrollbarBeShown;
			}

			// set the scrollbar to visible as needed
			//
			this.ShowScrollbar(scrollbarVisible, resetScrollInfo);
		}
		#endregion PositionScrollbar

		#region AdjustWidthDuringColSynch

		internal void AdjustWidthDuringColSynch( HeaderBase headerParam, int adjustment )
		{
			HeaderBase prior		  = null;
			HeaderBase curr;

			ViewStyleBase viewStyle = this.Layout.ViewStyleImpl;

			for ( int i = 0; i < this.ExclusiveItems.Count; i++ )
			{
				curr = this.ExclusiveItems[ i ];
                if (!curr.Hidden)
				{
					viewStyle.AdjustExclusiveMetrics( this, curr, prior );

					prior = curr;
				}
			}
		}
		#endregion AdjustWidthDuringColSynch

		#region GetNearestSameBandHeader

		internal VisibleHeader GetNearestSameBandHeader( Point point,
			GridItemBase lastGridItem )
		{
			Rectangle rect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref rect );
			
			UltraGridBand		pivotItemBand	= lastGridItem.Band;
			Type				rowHeaderType	= lastGridItem.GetType();
			HeaderBase			pivotItemHeader	= null;
			UltraGridColumn		pivotItemColumn	= null;
			UltraGridGroup		pivotItemGroup	= null;

			HeaderBase			rowHeader		= null;
			UltraGridColumn		pointedColumn	= null;
			UltraGridGroup		pointedGroup	= null;

			if ( null != this.pivotItem )
			{
				if ( rowHeaderType == typeof( GroupHeader )		&&
					lastGridItem.GetType() == typeof( GroupHeader ) &&
					this.pivotItem is GroupHeader )
				{
					pointedGroup	 = ((GroupHeader)lastGridItem).Group;
					if ( ((GroupHeader)this.pivotItem).IsGroup )
						pivotItemGroup	 = ((GroupHeader)this.pivotItem).Group;
				}
				else if ( rowHeaderType == typeof( ColumnHeader )              &&
					lastGridItem.GetType() == typeof( ColumnHeader ) &&
					this.pivotItem is ColumnHeader )
				{
					pointedColumn = ((ColumnHeader)lastGridItem).Column;
					if ( !((ColumnHeader)this.pivotItem).IsGroup )
						pivotItemColumn = ((ColumnHeader)this.pivotItem).Column;
				}
				else if ( GridUtils.IsObjectOfType( rowHeaderType, typeof( UltraGridCell ) ) )
				{
					pointedColumn = lastGridItem.GetColumn();
					pivotItemColumn = this.pivotItem.GetColumn();
				}
			}

			if ( null != pivotItemColumn )
				pivotItemGroup = pivotItemColumn.GroupResolved;

			if ( null != pointedColumn )
				pointedGroup = pointedColumn.GroupResolved;

			if ( null != pivotItemGroup )
				pivotItemHeader = pivotItemGroup.Header;
			else if ( null != pivotItemColumn )
				pivotItemHeader = pivotItemColumn.Header;

			if ( null != pointedGroup )
				rowHeader = pointedGroup.Header;
			else if ( null != pointedColumn )
				rowHeader = pointedColumn.Header;

			if ( null != pivotItemHeader && pivotItemHeader.Band != lastGridItem.Band )
				pivotItemHeader = null;

			int pivotItemBoundsLeft = 0;
			int pivotItemBoundsRight = 0;
			if ( null != pivotItemHeader )
			{
				pivotItemBoundsLeft = pivotItemHeader.OverallOrigin + this.Origin - this.Position;
				if ( pivotItemHeader.Band.UseFixedHeadersResolved( this ) )
				{
					if ( pivotItemHeader.Band.IsHeaderFixed( this, pivotItemHeader ) )
					{
						pivotItemBoundsLeft += pivotItemHeader.Band.GetFixedHeaders_OriginDelta( this );
					}
					else
					{
						int newPivotItemBoundsLeft = this.Origin + pivotItemBand.GetLeftFixedHeadersAreaRight( this );

						if ( pivotItemBoundsLeft < newPivotItemBoundsLeft )
							pivotItemBoundsLeft = newPivotItemBoundsLeft;
					}
				}
				pivotItemBoundsRight = pivotItemBoundsLeft + pivotItemHeader.Extent;
			}

			VisibleHeader pointedVisibleHeader = null, headerUnderBounds = null;
			int visibleHeaderBoundsLeft = 0, visibleHeaderBoundsRight = 0;

			// Scan from the first header when the point is left of the pivot item.
			//
			bool scanInReverse = point.X <= pivotItemBoundsLeft || null == pivotItemHeader;

			bool isPivotItemFixedHeaderItem = false;
			bool doesNonFixedHeadersScrolledUnderneath = false;
			int minLeft = 0;
			bool useFixedHeaders = pivotItemBand.UseFixedHeadersResolved( this );
			VisibleHeader nearestFixedHeader = null;
			int right = 0;
			bool isFixedOnLeft = false;
			bool isFixedOnRight = false;
			bool scrolledUnderneathLeft = false;
			bool scrolledUnderneathRight = false;

			if ( useFixedHeaders )
			{
				HeaderBase lastPivotItemHeader = this.lastPivotItem as HeaderBase;
				if ( null == lastPivotItemHeader && null != this.pivotCell )
					lastPivotItemHeader = this.pivotCell.Column.Header;
				if ( null == lastPivotItemHeader )
				{
					UltraGridColumn col = lastGridItem.GetColumn( );
					if ( null != col )
						lastPivotItemHeader = col.Header;
				}

				isPivotItemFixedHeaderItem = null != lastPivotItemHeader 
					? pivotItemBand.IsHeaderFixed( this, lastPivotItemHeader ) : false;

				if ( isPivotItemFixedHeaderItem )
				{
					isFixedOnLeft = ! lastPivotItemHeader.FixOnRightResolved;
					isFixedOnRight = lastPivotItemHeader.FixOnRightResolved;
				}

				minLeft = this.Origin + pivotItemBand.GetLeftFixedHeadersAreaRight( this );

				scrolledUnderneathLeft = pivotItemBand.AreNonFixedHeadersScrolledUnderneathFixedHeadersLeft( this );
				scrolledUnderneathRight = pivotItemBand.AreNonFixedHeadersScrolledUnderneathFixedHeadersRight( this );
				doesNonFixedHeadersScrolledUnderneath = scrolledUnderneathLeft | scrolledUnderneathRight;

				right = this.Origin + pivotItemBand.GetRightFixedHeadersAreaLeft( this );
			}

			for ( int i = scanInReverse ? 0 : this.VisibleHeaders.Count - 1;
				i >= 0 && i < this.VisibleHeaders.Count;
				i += scanInReverse ? 1 : -1 )
			{
				VisibleHeader visibleHeader = this.VisibleHeaders[i];
				if ( visibleHeader.Header.Hidden || visibleHeader.Header.Band != pivotItemBand )
					continue;

				visibleHeaderBoundsLeft = visibleHeader.Header.OverallOrigin + this.Origin - this.Position;
				visibleHeaderBoundsRight = visibleHeaderBoundsLeft + visibleHeader.Header.Extent;

				UltraGridColumn column = visibleHeader.Header.Column;
				if ( null != column )
					visibleHeaderBoundsRight += column.AutoFitExtendLastColumn_WidthDelta;

				if ( useFixedHeaders )
				{
					bool vhIsFixed = pivotItemBand.IsHeaderFixed( this, visibleHeader.Header );
					bool vhIsFixedOnLeft = false;
					bool vhIsFixedOnRight = false;

					if ( vhIsFixed )
					{
						vhIsFixedOnLeft = ! visibleHeader.Header.FixOnRightResolved;
						vhIsFixedOnRight = visibleHeader.Header.FixOnRightResolved;

						if ( vhIsFixedOnLeft )
						{
							int delta = pivotItemBand.GetFixedHeaders_OriginDelta( this );
							visibleHeaderBoundsLeft += delta;
							visibleHeaderBoundsRight += delta;
						}
						else
						{
							int delta = pivotItemBand.GetRightFixedHeaders_OriginDelta( this );
							visibleHeaderBoundsLeft -= delta;
							visibleHeaderBoundsRight -= delta;
						}
					}
					else
					{
						// A non-fixed header is cut to the space between the left and right fixed
						// areas. A header fully hidden under them cannot be hit.
						visibleHeaderBoundsLeft = Math.Max( visibleHeaderBoundsLeft, minLeft );
						visibleHeaderBoundsRight = Math.Min( visibleHeaderBoundsRight, right );

						if ( visibleHeaderBoundsRight - visibleHeaderBoundsLeft <= 0 )
							continue;
					}

					if ( ! isPivotItemFixedHeaderItem && visibleHeaderBoundsLeft >= minLeft && point.X < minLeft )
					{
						if ( ! scanInReverse || null == nearestFixedHeader )
							nearestFixedHeader = visibleHeader;
					}

					if ( this.fixedToNonFixedAreaBoundaryCrossed )
					{
						if ( isFixedOnLeft && visibleHeaderBoundsLeft >= minLeft && point.X > visibleHeaderBoundsLeft )
						{
							if ( scanInReverse || null == nearestFixedHeader )
								nearestFixedHeader = visibleHeader;
						}
						else if ( isFixedOnRight && visibleHeaderBoundsRight <= right && point.X > visibleHeaderBoundsRight )
						{
							if ( scanInReverse || null == nearestFixedHeader )
								nearestFixedHeader = visibleHeader;
						}
					}

					// Skip headers hidden under fixed headers until the drag crosses from the
					// fixed area into the scrolling area, so a selection does not jump across the
					// hidden part.
					if ( ( ! vhIsFixed && ! this.fixedToNonFixedAreaBoundaryCrossed 
							&& ( ( isFixedOnLeft && scrolledUnderneathLeft ) || ( isFixedOnRight && scrolledUnderneathRight ) ) )
						|| ( ! isPivotItemFixedHeaderItem 
							&& ( ( vhIsFixedOnLeft && scrolledUnderneathLeft ) || ( vhIsFixedOnRight && scrolledUnderneathRight ) ) ) )
					{
						continue;
					}

					if ( ! vhIsFixed && visibleHeaderBoundsLeft < minLeft )
						visibleHeaderBoundsLeft = minLeft;
				}

				if ( point.X >= visibleHeaderBoundsLeft )
				{
					if ( point.X <= visibleHeaderBoundsRight )
						return visibleHeader;
					else if ( null != pivotItemHeader && ! scanInReverse && 
						visibleHeaderBoundsLeft >= pivotItemBoundsRight )
					{
						headerUnderBounds = visibleHeader;
						break;
					}
				}
				else if ( null != pivotItemHeader && scanInReverse && visibleHeaderBoundsLeft <= pivotItemBoundsLeft )
				{
					headerUnderBounds = visibleHeader;
					break;
				}

				// remember the visible header underneath the last pointed to location
				//
				if ( rowHeader == visibleHeader.Header )
					pointedVisibleHeader = visibleHeader;
			}

			if ( useFixedHeaders && null == headerUnderBounds )
				headerUnderBounds = nearestFixedHeader;

			return null != headerUnderBounds ? headerUnderBounds : pointedVisibleHeader;
		}

		internal void InternalSetLastPivotItem( GridItemBase pivotItem )
		{
			this.lastPivotItem = pivotItem;
			this.fixedToNonFixedAreaBoundaryCrossed = false;
		}

		internal bool IsPivotItemFixedHeaderItem( )
		{
			if ( this.lastPivotItem is HeaderBase || this.lastPivotItem is UltraGridCell )
			{
				HeaderBase ph = this.lastPivotItem as HeaderBase;
				if ( null == ph )
					ph = ((UltraGridCell)this.lastPivotItem).Column.Header;
				return ph.Band.UseFixedHeadersResolved( this ) && ph.Band.IsHeaderFixed( this, ph );
			}
			return false;
		}



		internal bool FixedHeaders_DragSelectScrollHelper( System.Drawing.Point mouseLoc
			, out bool doesNeedScroll, ref int timerInterval, bool performScroll )
		{
			System.Drawing.Rectangle rect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref rect, this.Layout.Grid.ActiveRowScrollRegion );

			doesNeedScroll = false;

			if ( ! ( this.lastPivotItem is HeaderBase || this.lastPivotItem is UltraGridCell ) )
				return false;
			
			HeaderBase ph = this.lastPivotItem as HeaderBase;
			if ( null == ph )
				ph = ((UltraGridCell)this.lastPivotItem).Column.Header;
			if ( ! ph.Band.UseFixedHeadersResolved( this ) )
				return false;

			int delta = 0;
			bool dontChangeTimerInterval = false;
			

			int fixedHeadersLeft = ph.Band.GetLeftFixedHeadersAreaRight( this );

			int mostRightNonFixedHeader = rect.Left + ph.Band.GetOrigin( BandOrigin.PreRowArea ) - this.Position
				+ ph.Band.GetFixedHeaders_OriginDelta( this ) + ph.Band.GetExtent( BandOrigin.PreRowArea )
				- ph.Band.GetFixedHeaders_ExtentDelta( this );

			bool doesNonFixedHeaderScrolledUnderneathLeft = ph.Band.AreNonFixedHeadersScrolledUnderneathFixedHeadersLeft( this );
			bool doesNonFixedHeaderScrolledUnderneathRight = ph.Band.AreNonFixedHeadersScrolledUnderneathFixedHeadersRight( this );

			bool isPivotItemFixedHeader = ph.Band.IsHeaderFixed( this, ph );
			bool isFixedOnLeft = isPivotItemFixedHeader && !ph.FixOnRightResolved;
			bool isFixedOnRight = isPivotItemFixedHeader && ph.FixOnRightResolved;

			int rightFixedHeadersAreaLeft = Origin + ph.Band.GetRightFixedHeadersAreaLeft( this );

			if ( isFixedOnLeft )
			{
				if ( mouseLoc.X > rect.Left + fixedHeadersLeft )
				{
					if ( mouseLoc.X <= rect.Right && doesNonFixedHeaderScrolledUnderneathLeft )
					{
						if ( ! this.fixedToNonFixedAreaBoundaryCrossed )
						{
							// Crossing from a left fixed area into scrolled-under content first
							// jumps back to the start: a fixed step of 25 with the fastest timer.
							delta = -( COL_LINE_SCROLL_DELTA * 2 + 5 ); // -25
							dontChangeTimerInterval = true;
						}
					}
					else if ( mouseLoc.X > rect.Right && mostRightNonFixedHeader > rect.Right )
						delta = mouseLoc.X - rect.Right;

					if ( performScroll )
						this.fixedToNonFixedAreaBoundaryCrossed = true;
				}
			}
			else if ( isFixedOnRight )
			{
				if ( mouseLoc.X < rightFixedHeadersAreaLeft - rect.Left )
				{
					if ( mouseLoc.X >= rect.Left && doesNonFixedHeaderScrolledUnderneathRight )
					{
						if ( ! this.fixedToNonFixedAreaBoundaryCrossed )
						{
							delta = +COL_LINE_SCROLL_DELTA * 2 + 5;	// 25
							dontChangeTimerInterval = true;
						}
					}
					else if ( mouseLoc.X < rect.Left && doesNonFixedHeaderScrolledUnderneathRight )
					{
						// The distance past the left edge is subtracted, like the other branches.
						// The scroll itself uses this value only through its sign and size.
						delta = mouseLoc.X - rect.Left;
					}

					if ( performScroll )
						this.fixedToNonFixedAreaBoundaryCrossed = true;
                }
				else if ( this.fixedToNonFixedAreaBoundaryCrossed && doesNonFixedHeaderScrolledUnderneathLeft
					&& mouseLoc.X < rect.X + fixedHeadersLeft )
				{
					delta = mouseLoc.X - ( rect.X + fixedHeadersLeft );
				}
			}
			// If the pivot item is not a fixed header, check to see whether the mouse is
			// beyond the region or over fixed headers that non-fixed headers are scrolled under.
			//
			else if ( mouseLoc.X > rect.Right && mostRightNonFixedHeader > rect.Right )
				delta = mouseLoc.X - rect.Right;
			else if ( doesNonFixedHeaderScrolledUnderneathLeft && mouseLoc.X < rect.X + fixedHeadersLeft )
				delta = mouseLoc.X - ( rect.X + fixedHeadersLeft );
			else if ( doesNonFixedHeaderScrolledUnderneathRight && mouseLoc.X > rightFixedHeadersAreaLeft - rect.X )
				delta = mouseLoc.X - ( rightFixedHeadersAreaLeft - rect.X );

			if ( 0 != delta )
			{
				doesNeedScroll = true;

				int absDelta = Math.Abs( delta );

				// The further the mouse is past the edge, the shorter the timer, and so the faster
				// the scroll. 1 ms is used for the one-time boundary jump.
				if ( dontChangeTimerInterval )
					timerInterval = 1;
				else if ( absDelta > 100 )
					timerInterval = 40;
				else if ( absDelta > 80 )
					timerInterval = 65;
				else if ( absDelta > 60 )
					timerInterval = 80;
				else if ( absDelta > 50 )
					timerInterval = 100;
				else if ( absDelta > 40 )
					timerInterval = 150;
				else if ( absDelta > 20 )
					timerInterval = 200;
				else if ( absDelta > COL_LINE_SCROLL_DELTA )
					timerInterval = 300;
				else if ( absDelta > 6 )
					timerInterval = 400;
				else
					timerInterval = 500;

				if ( performScroll )
				{
					int newScrollPos = this.ScrollBarInfo.Value;
					int oldValue = newScrollPos;

					if ( dontChangeTimerInterval )
					{
						if ( ! this.Layout.ViewStyleImpl.HasMultiRowTiers )
						{
							if ( delta < 0 )
								newScrollPos = 0;
							else
								newScrollPos = Range;
						}
						else if ( null == ph.Band.ParentBand )
						{
							if ( delta < 0 )
								newScrollPos = 0;
							else
								newScrollPos = Range;
						}
						else
						{
							int pos = this.Position;
							int wrapperBandOrigin, wrapperBandExtent;
							UltraGridBand.GetBandOriginExtent_HorizontalViewStyle( ph.Band.ParentBand,
								this, ref pos, out wrapperBandOrigin, out wrapperBandExtent );
							newScrollPos = Position - pos;
						}
					}
					else
					{
						// Faster timers make bigger steps: 10, 20, 30 or 40 pixels.
						int valueIncrement =
							( delta > 0 ? 1 : -1 )
							* ( 	timerInterval > 400 	? COL_LINE_SCROLL_DELTA
										: timerInterval > 300   ? COL_LINE_SCROLL_DELTA * 2
												: timerInterval > 200   ? COL_LINE_SCROLL_DELTA * 3
													: COL_LINE_SCROLL_DELTA * 4 );

						newScrollPos += valueIncrement;

						// Keep the value at Maximum - 1 or below, as DoDragScroll does.
						newScrollPos = Math.Max( this.ScrollBarInfo.Minimum, Math.Min( 
							this.ScrollBarInfo.Maximum - 1, newScrollPos ) );
					}

					this.ScrollBarInfo.Value = newScrollPos;
					this.InternalScroll( ScrollEventType.ThumbTrack, newScrollPos - oldValue );
				}
			}

			return true;
		}

		#endregion GetNearestSameBandHeader
		
		#region DoesDragNeedScroll

		internal bool DoesDragNeedScroll( Point mouseLoc, ref int timerInterval )
		{
			UltraGridBase grid = this.Layout.Grid;

			if ( null != grid && ! grid.ShouldScrollGridOnDragMoveHelper( mouseLoc ) )
				return false;

			bool doesNeedScroll;
			UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;
			bool isSelectOfRowsUnderway = null != ultraGrid && ultraGrid.HasSelectedBeenAllocated 
				&& ultraGrid.Selected.HasRows;
			// During row selection the fixed header logic is skipped, and only the mouse leaving
			// the region scrolls.
			if ( ! isSelectOfRowsUnderway && FixedHeaders_DragSelectScrollHelper( mouseLoc, out doesNeedScroll, ref timerInterval, false ) )
				return doesNeedScroll;

			// If the mouse is being moved beyond the right or left of the
			// ColScrollRegion, scroll the region.
			
			Rectangle rect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref rect, this.Layout.Grid.ActiveRowScrollRegion );

			int delta = 0;
			
			//Check to see how far beyond the boundaries the mouse has moved, and set the timer based on it
			if ( mouseLoc.X >= rect.Left && mouseLoc.X <= rect.Right )
				return false;
			else if ( mouseLoc.X < rect.Left )			
				delta = rect.Left - mouseLoc.X;					
			else
				delta = mouseLoc.X - rect.Right;
			
			if ( delta > 100 )
			{
				timerInterval = 40;
			}
			else if ( delta > 80 )
			{
				timerInterval = 65;
			}
			else if ( delta > 60 )
			{
				
				timerInterval = 80;
			}
			else if ( delta > 50 )
			{
				timerInterval = 100;
			}
			else if ( delta > 40 )
			{
				timerInterval = 150;
			}
			else if ( delta > 20 )
			{
				timerInterval = 200;
			}
			else if ( delta > COL_LINE_SCROLL_DELTA )
			{
				timerInterval = 300;
			}
			else if ( delta > 6 )
			{
				timerInterval = 400;
			}
			else
			{
				timerInterval = 500;
			}
			
			return true;
		}

		#endregion DoesDragNeedScroll
		
		#region DoDragScroll

		internal void DoDragScroll( Point mouseLoc, int timerInterval )
		{
			bool doesNeedScroll;
			UltraGrid ultraGrid = this.Layout.Grid as UltraGrid;
			bool isSelectOfRowsUnderway = null != ultraGrid && ultraGrid.HasSelectedBeenAllocated 
				&& ultraGrid.Selected.HasRows;
			if ( ! isSelectOfRowsUnderway && FixedHeaders_DragSelectScrollHelper( mouseLoc, out doesNeedScroll, ref timerInterval, true ) )
				return;

			Rectangle rect = new Rectangle( 0, 0, 0, 0 );
			this.GetRegionRect( ref rect, this.Layout.Grid.ActiveRowScrollRegion );

			ScrollEventType scrollEvent = ScrollEventType.SmallDecrement;

			if ( mouseLoc.X < rect.Left  )
				scrollEvent = ScrollEventType.SmallDecrement;
			else if ( mouseLoc.X > rect.Right  )
				scrollEvent = ScrollEventType.SmallIncrement;
			else
				return;

			// Use the timer interval to determine incremental scroll changes - faster.
			//
			int deltaScroll;
			// The timer from DoesDragNeedScroll sets the step: 10, 30, 50 or 80 pixels.
			if ( timerInterval > 400 )
				deltaScroll = COL_LINE_SCROLL_DELTA;
			else
			{
				if ( timerInterval > 300 )
					deltaScroll = COL_LINE_SCROLL_DELTA * 3;
				else
				{
					if ( timerInterval > 200 )
						deltaScroll = COL_LINE_SCROLL_DELTA * 5;
					else	/* Scroll Very fast */
						deltaScroll = COL_LINE_SCROLL_DELTA * 8;
				}
			}
			int scrollValue = this.ScrollBarInfo.Value;
			scrollValue += scrollEvent == ScrollEventType.SmallIncrement	 ?
				deltaScroll : -deltaScroll;

			this.ScrollBarInfo.Value = Math.Max( this.ScrollBarInfo.Minimum, 
				Math.Min( this.ScrollBarInfo.Maximum - 1, scrollValue >= 0 ? scrollValue : 0 ));

			this.InternalScroll( scrollEvent, deltaScroll );
		}

		#endregion DoDragScroll
		
		#region RaiseScrollPatternScrollPercentPropertyIdChanged

		internal override void RaiseScrollPatternScrollPercentPropertyIdChanged()
		{
			double newScrollPercent = this.ScrollBarInfo.GetScrollPercent();

			// UI Automation is told only when the percentage really changes. Each row and column
			// intersection is its own automation element.
			if (this.oldScrollPercent == newScrollPercent)
				return;

			foreach( RowScrollRegion rsr in this.Layout.RowScrollRegions )
			{
				RowColRegionIntersectionUIElement elem = this.GetUIElement( rsr );

				if ( null != elem )
				{
					elem.RaiseUIAutomationPropertyChangedEventInternal(AutomationPropertyIds.ScrollHorizontalScrollPercent,
						oldScrollPercent, newScrollPercent);
					elem.RaiseUIAutomationEventInternal(AutomationEventIds.StructureChanged);
				}
			}

			this.oldScrollPercent = newScrollPercent;
		}

		#endregion // RaiseScrollPatternScrollPercentPropertyIdChanged

		#region ColScrollRegionTypeConverter Class

		/// <summary>
		/// Converts the value of a ColScrollRegion object to and from a string.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ColScrollRegionTypeConverter class, which derives from the ExpandableObjectConverter class, converts the value of a ColScrollRegion object to and from a string and an object. ColScrollRegionTypeConverter provides conversion support for the UltraGrid designer and is not designed to be called directly in application code.</p>
		/// </remarks>
		public sealed class ColScrollRegionTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns a value indicating whether this converter can perform a conversion to the specified data type.
			/// </summary>
			/// <param name="context">A formatter context object that specifies what is being converted.</param>
			/// <param name="destinationType">A Type object specifying the data type to convert to.</param>
			/// <remarks>
			/// <p class="body">CanConvertTo takes the specified format context and data type and determines whether it is supported.</p>
			/// </remarks>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the specified object to a specified data type.
			/// </summary>
			/// <param name="context">A formatter context object that specifies what is being converted.</param>
			/// <param name="culture">Information about the national language or the culture information that specifies how data will be formatted.</param>
			/// <param name="value">The object to convert.</param>
			/// <param name="destinationType">Specifies the data type to convert the object to.</param>
			/// <returns>An object of the specified data type.</returns>
			/// <exception cref="ArgumentNullException">The destination data type was a null reference.</exception>
			public override object ConvertTo(
				ITypeDescriptorContext context,
				System.Globalization.CultureInfo culture,
				object value,
				Type destinationType)
			{
				if (null == destinationType)
					throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_20"));

				if (destinationType == typeof(InstanceDescriptor) && value is ColScrollRegion)
				{
					ColScrollRegion region = (ColScrollRegion)value;
					// The designer writes regions as new ColScrollRegion(extent). Only the width
					// is kept this way.
					ConstructorInfo constructor = typeof(ColScrollRegion).GetConstructor(new Type[]{typeof(int)});

					if (constructor != null)
						return new InstanceDescriptor(constructor, new object[]{region.Extent}, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // ColScrollRegionTypeConverter Class
	}
}
