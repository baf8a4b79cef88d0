using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{

	/// <summary>
	/// The <see cref="UIElement"/> for a Row Selector.
	/// </summary>
	public class RowSelectorUIElementBase : HeaderUIElementBase
	{
		/// <summary>
		/// The area for the row selector image.
		/// </summary>
		protected Rectangle rowIndicatorIconRect = Rectangle.Empty;
		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="RowSelectorUIElement"/>
		/// </summary>
		/// <param name="parent">The parent <see cref="UIElement"/></param>
		internal RowSelectorUIElementBase( UIElement parent ) : base( parent, false, true )
		{
        
		}
		#endregion // Constructor

		#region PositionChildElements

		/// <summary>
		/// Repositions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The child elements are laid out left to right by carving pieces off this rect;
			// whatever is left at the end becomes the area for the row state icon drawn in
			// DrawImage.
			Rectangle rect = this.RectInsideBorders;
			UltraGridRow row = this.Row;
			UltraGridBand band = row.BandInternal;
			UltraGridLayout layout = band.Layout;

			// remove and store any existing child elements
			// so that we retain them if we want to recycle them
			DataErrorIconUIElement dataErrorElement = null;
			FixedRowIndicatorUIElement fixedRowIndicatorElement = null;
			TextUIElement rowNumberElement = null;
            RowSelectorEditTemplateUIElement rowSelectorUITypeImageElement = null;

			// Existing children are pulled out before the collection is cleared so the same
			// element instances can be reused rather than recreated on every layout pass.
			if ( null != this.childElementsCollection )
			{
                dataErrorElement = (DataErrorIconUIElement)ExtractExistingElement(this.childElementsCollection, 
                    typeof(DataErrorIconUIElement), true);
                fixedRowIndicatorElement = (FixedRowIndicatorUIElement)ExtractExistingElement(this.childElementsCollection, 
                    typeof(FixedRowIndicatorUIElement), true);
                rowNumberElement = (TextUIElement)ExtractExistingElement(this.childElementsCollection, 
                    typeof(TextUIElement), true);
                rowSelectorUITypeImageElement = (RowSelectorEditTemplateUIElement)ExtractExistingElement(this.childElementsCollection, 
                    typeof(RowSelectorEditTemplateUIElement), true);
            
                this.childElementsCollection.Clear();
			}

			// position the fixed row indicator if enabled
			//
			if ( FixedRowIndicator.Button == row.FixedRowIndicatorResolved )
			{
				// The fixed row indicator takes the right edge: the remaining rect shrinks by the
				// indicator width plus 2, leaving a 1 pixel gap on each side. With the fallback
				// width of 11 on a 20 wide rect, the rest becomes 7 wide and the indicator sits at
				// X+8.
				Rectangle indicatorRect = rect;
				int fixedRowIndicatorColumnWidth = layout != null ? layout.FixedRowIndicatorWidth: 11;
				rect.Width -= fixedRowIndicatorColumnWidth + 2;
				indicatorRect.X = rect.Right + 1;
				indicatorRect.Width = fixedRowIndicatorColumnWidth;

				if ( null == fixedRowIndicatorElement )
					fixedRowIndicatorElement = new FixedRowIndicatorUIElement( this );
            
				fixedRowIndicatorElement.Rect = indicatorRect;
            
				this.ChildElements.Add( fixedRowIndicatorElement );
			}

			// position the data error icon area if applicable
			//
			bool hasDataError = row.HasDataError( );
			if ( hasDataError )
			{
				AppearanceData dataErrorDisplaySettings;

				Image image = row.GetDataErrorImage( null, out dataErrorDisplaySettings );
				// Width used when there is no error image.
				int width = 16;
				
				if( image != null )
				{
					// round up
					width = 4 + (int)(image.Width * Math.Min( (float)1, (float)(rect.Height - 4) / (float)(image.Height) ));
					// The icon may take at most a third of the width, but at least 16, and never
					// more than the whole rect.
					width = Math.Min( width, Math.Max( rect.Width / 3 , 16 ) );
					width = Math.Min( width, rect.Width );
				}

				Rectangle indicatorRect = rect;
				indicatorRect.Width = width;

				// Right is the default side; any other alignment puts the error icon on the left
				// and shifts the remaining rect right.
				if ( dataErrorDisplaySettings.ImageHAlign == HAlign.Right || dataErrorDisplaySettings.ImageHAlign == HAlign.Default )
				{
					rect.Width -= width;
					indicatorRect.X = rect.Right;
				}
				else
				{
					rect.X += width;
					rect.Width -= width;
				}

				// Overwritten again at the end of the method; kept in step in case later steps
				// change the rect.
				rowIndicatorIconRect = rect;
                
				if ( null == dataErrorElement )
					dataErrorElement = new DataErrorIconUIElement( this );

				// The resolved error appearance is handed to the child so it draws with the same
				// image settings used for sizing here.
				dataErrorElement.InitImageAppData( ref dataErrorDisplaySettings );
				dataErrorElement.Rect = indicatorRect;

				this.ChildElements.Add( dataErrorElement );
			}

			// position the row # element if we are supposed to
			//
			int rowSelectorNumberWidth = band.GetRowSelectorNumberWidth();
			if ( rowSelectorNumberWidth > 0 && row.IsDataRow )
			{
				// The row number column still takes its space even when the number itself is
				// negative and is not drawn.
				int rowNumber = row.RowSelectorNumer;

				// The number column grows to leave only 15 pixels for the icon. For a 60 wide rect
				// and a minimum of 20, it becomes 45.
				rowSelectorNumberWidth = Math.Max( rowSelectorNumberWidth, rect.Width - 15 );

				Rectangle element = rect;
				element.Width = rowSelectorNumberWidth;

				// Clamped to zero because the number column can be wider than what remains.
				rect.Width = Math.Max( 0, rect.Right - element.Right );
				rect.X = element.Right;

				// If we have a negative row number then we don't want to draw the sequence number.
				// 
				if ( rowNumber >= 0 )
				{
					if ( null == rowNumberElement )
						rowNumberElement = new TextUIElement( this, rowNumber.ToString( ) );
					else
					{
						rowNumberElement.Text = rowNumber.ToString( ) ;
					}
					rowNumberElement.Rect = element;
				
					this.ChildElements.Add( rowNumberElement );
				}
			}

            // The edit template image sits on the left of whatever space is left, followed by a 2
            // pixel gap.
            if ((band.RowEditTemplateUITypeResolved & RowEditTemplateUIType.RowSelectorImage) != 0)
			{
				Rectangle imageRect = rect;
				int imageWidth = ( null != layout ? layout.RowEditTemplateIndicatorWidth : 10 );
				imageRect.Width = imageWidth;
				rect.Width = Math.Max( 0, rect.Right - imageRect.Right - 2 );
				rect.X = imageRect.Right + 2;

				if ( null == rowSelectorUITypeImageElement )
                    rowSelectorUITypeImageElement = new RowSelectorEditTemplateUIElement(this);

				rowSelectorUITypeImageElement.Rect = imageRect;

				this.ChildElements.Add( rowSelectorUITypeImageElement );
			}
            
			// store the area for the row indicator icon for the OnDraw
			//
			rowIndicatorIconRect = rect;
		}
		#endregion // PositionChildElements

		#region Row

		/// <summary>
		/// Returns the row associated with this element
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
                return (UltraGridRow)base.Parent.GetContext( typeof( UltraGridRow ) );			
			}
		}

		#endregion // Row

		#region OnClick

		/// <summary>
		/// Called when the left mouse button is clicked on the element
		/// </summary>
		protected internal override void OnClick( )
		{
			// A click on an unfocused grid does not activate the row.
			UltraGrid grid = this.Row.Layout.Grid as UltraGrid;

			if ( grid != null )
			{
				if ( !grid.HasFocus )
					return;
			}

			this.Row.SetFocusAndActivate( );
		}

		#endregion // OnClick

		#region InitAppearance
		/// <summary>
		/// Initializes the struct with the display properties for the element.
		/// </summary>
		/// <param name="appearance">The <see cref="AppearanceData"/> struct that should be initialized.</param>
		/// <param name="requestedProps">Identifies the requested <see cref="AppearanceData"/> properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridRow row = this.Row;
			bool isHotTracking = this.IsHotTracking;

			// Resolved twice: first without role appearances, then again after the base style so
			// role appearances take precedence.
			row.ResolveRowSelectorAppearance(ref appearance, ref requestedProps, false, isHotTracking);

			base.InitAppearance( ref appearance, ref requestedProps );

			// The Row Selector supports role-appearances, resolved after the style.
			row.ResolveRowSelectorAppearance(ref appearance, ref requestedProps, true, isHotTracking);

			// Unset image alignment defaults to centered horizontally and middle vertically; the
			// flag is cleared so later resolvers skip it.
			if ( AppearancePropFlags.ImageHAlign == ( requestedProps & AppearancePropFlags.ImageHAlign ) &&
				false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			}
            
			if ( AppearancePropFlags.ImageVAlign == ( requestedProps & AppearancePropFlags.ImageVAlign ) &&
				false == appearance.HasPropertyBeenSet( Infragistics.Win.AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			}

		}

		internal void InternalInitAppearance( ref AppearanceData appData, ref Infragistics.Win.AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
		}

		internal bool IsHotTracking
		{
			get
			{
				//get from GridUtils
				return GridUtils.IsRowHotTracking( this );
			}
		}
		#endregion // InitAppearance

		#region BorderStyle

		/// <summary>
		/// Returns the current border style for the element
		/// </summary>
		public override UIElementBorderStyle BorderStyle

		{
			get
			{
				return this.Row.BandInternal.BorderStyleRowSelectorResolved;
			}
		}

		#endregion // BorderStyle

		#region BorderSides

		/// <summary>
		/// Returns Border3DSide.All.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}

		}

		#endregion // BorderSides

		#region AutoSizeHelper

			#region Adjustable

		/// <summary>
		/// Returns true if the element supports adjustment.
		/// </summary>
		public override bool Adjustable
		{
			// Resizing is off for fixed height rows, or when only row borders may be dragged.
			get
			{
				return ! this.Row.IsFixedHeight &&  
					    ! ( RowSizingArea.RowBordersOnly == this.Row.Band.RowSizingAreaResolved );
			}
		}
            #endregion	// Adjustable

            #region GetAdjustableCursor

		/// <summary>
		/// Returns the cursor to display when the mouse pointer is over an adjustable area.
		/// </summary>
		public override Cursor GetAdjustableCursor( Point point ) 
		{
			if ( this.SupportsUpDownAdjustmentsFromPoint( point ) )
			{
				if ( this.SupportsAutoSizing )
				{
					// The layout's custom auto size cursor shows only where a double click would
					// auto size the row; otherwise the standard vertical sizing cursor is used.
					Cursor autoSizeRowCursor = this.Row.Band.Layout.RowAutoSizeCursor;
					if ( null != autoSizeRowCursor )
					{
						return autoSizeRowCursor;
					}
				}

				return Cursors.SizeNS;
			}
			return null;
		}

        #endregion	// GetAdjustableCursor

        #region GetAdjustmentRange

/// <summary>
/// Applies a resize delta to the row layout item; returns false when the band does not use a row
/// layout.
/// </summary>
private bool RowLayoutAdjustHelper(Point delta)
{
	ILayoutItem item;
	UIElementAdjustmentRangeParams range = new UIElementAdjustmentRangeParams();

	return this.RowLayoutAdjustHelper( true, delta, out item, ref range );
}

/// <summary>
/// Fills in the vertical resize limits for the row layout item; returns false when the band does
/// not use a row layout.
/// </summary>
private bool RowLayoutAdjustHelper(ref UIElementAdjustmentRangeParams range)
{
	ILayoutItem item;
	return this.RowLayoutAdjustHelper( false, Point.Empty, out item, ref range );
}

/// <summary>
/// In a row layout the height change goes to the visible, vertically sizable column whose bottom
/// edge (OriginY + SpanY) is lowest. If no column qualifies, it returns false and the caller falls
/// back to plain row resizing.
/// </summary>
private bool RowLayoutAdjustHelper(bool applyAdjustment, Point delta, out ILayoutItem layoutItem, ref UIElementAdjustmentRangeParams range)
{
	layoutItem = null;

	UltraGridRow row = this.Row;
	if (null != row && row.Band.UseRowLayoutResolved)
	{
		// Determine the Y item that should be sized when performing this resize
		RowLayoutColumnInfo maxY = null;
		foreach (UltraGridColumn column in row.Band.Columns)
		{
			RowLayoutColumnInfo info = column.RowLayoutColumnInfo;

			if (false == column.IsVisibleInLayout)
				continue;

			if (RowLayoutSizing.Vertical == info.AllowCellSizingResolved || 
				RowLayoutSizing.Both == info.AllowCellSizingResolved)
			{
				// On a tie the first column in the Columns order is kept.
				if (null == maxY ||
					info.OriginY + info.SpanY > maxY.OriginY + maxY.SpanY)
				{
					maxY = info;
				}
			}
		}

		if (null != maxY &&
			null != maxY.Column)
		{
			layoutItem = maxY.Column;

			RowCellAreaUIElementBase rowCellAreaElement = (null != this.Parent)
				? (RowCellAreaUIElementBase)this.Parent.GetDescendant(typeof(RowCellAreaUIElementBase))
				: null;

			Size layoutContainerSize = (null != rowCellAreaElement) 
				? rowCellAreaElement.GetLayoutContainerSize()
				: Size.Empty;

			if (applyAdjustment)
			{
				row.Band.ResizeLayoutItem(rowCellAreaElement, layoutItem, layoutContainerSize, delta);
			}
			else
			{
				int X = 0;
				int Y = 0;
				int width = 0;
				int height = 0;
				Size desiredSize;

				row.Band.GetLayoutItemResizeRange(rowCellAreaElement, 
					layoutItem, 
					layoutContainerSize,
					ref X, 
					ref Y,
					ref width,
					ref height,
					out desiredSize);

				// A height of zero or less leaves the downward limit unchanged.
				if (height > 0)
					range.maxDeltaDown = Math.Max(0, height - desiredSize.Height);

				range.maxDeltaUp = Math.Min(0, width - desiredSize.Height);

			}

			return true;
		}
	}

	return false;
}

		/// <summary>
		/// Returns the min and max deltas for an adjustment starting from the specified point, as well as the adjustment bar.
		/// </summary>
		/// <param name="point">The point from which the adjustment would commence.</param>
		/// <param name="range">The adjustment parameters.</param>
		public override void GetAdjustmentRange( System.Drawing.Point point,  out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			if ( ! this.SupportsUpDownAdjustmentsFromPoint( point ) )
				return;

			UltraGridRow row = this.Row;
			UltraGridBand band = this.Row.Band;

			// The band is read before this check, so a null row fails above rather than returning
			// here.
			if( null == band || null == row ) return;

			// If the row sizing is fixed, the adjustment range is 0.
			//
			if( band.IsRowSizingFixed ) return;

			Rectangle rowScrollRegionRect;
			Rectangle rowCellAreaRect;
			Rectangle rowRect;

			// Get the rect of the parent data area.
			//
			UIElement elem = this.GetAncestor( typeof(DataAreaUIElement) );
			rowScrollRegionRect = elem.Rect;

			// Get the rect of the row-cell area intersection.
			//
			elem = this.GetAncestor( typeof(RowColRegionIntersectionUIElement ) );
			rowCellAreaRect = elem.Rect;

			// Get the rect of the row that this row selector belongs to. If there is
			// none, get the rect of this row selector element.
			//
			elem = this.GetAncestor( typeof(RowUIElementBase) );
			rowRect = (null != elem) ? elem.Rect : this.Rect;

			range.maxDeltaDown = int.MaxValue;

			// When the row layout helper handled the range, this plain row calculation is skipped.
			if (!this.RowLayoutAdjustHelper(ref range))
			{
				// Handle upward adjustment.
				//
				int minHeight = row.MinRowHeight;

				// Upward travel is limited both by the minimum row height and by the distance to
				// the bottom of the visible cell area.
				if ( rowRect.Height > minHeight )
					range.maxDeltaUp = - Math.Min( rowCellAreaRect.Bottom - rowRect.Top, rowRect.Height - minHeight );
				else
				range.maxDeltaUp = 0;
			}

			// Handle downward adjustment, within the row layout's maximum height set above.
			//
			range.maxDeltaDown = Math.Min( range.maxDeltaDown, Math.Max( 0, rowCellAreaRect.Bottom - rowRect.Bottom - 1 ) );


			// The adjustment bar spans the full width of the data area.
			range.upDownAdjustmentBar.X = rowScrollRegionRect.Left;
			range.upDownAdjustmentBar.Width = rowScrollRegionRect.Width;
		}

        #endregion	// GetAdjustmentRange

        #region ApplyAdjustment

		/// <summary>
		/// Modifies the sizes/extents of this element.
		/// </summary>
		/// <param name="delta">The adjustment change.</param>
		public override void ApplyAdjustment( Point delta )
		{
			UltraGridRow row = this.Row;

			if ( 0 != delta.Y && null != row )
			{
				if (this.RowLayoutAdjustHelper(delta))
					return;

				int value = row.BaseHeight + delta.Y;

				// Edit mode must end before resizing; if exiting is cancelled, the row keeps its
				// height.
				if ( ! row.Layout.ExitEditModeHelper( true, true ) )
					return;

				row.Band.ResizeRow( row, value, true );

				// Attempt to scroll the row into view if the sizing has caused it to relocate off the screen.
				//
				RowScrollRegion scrollRegion = (RowScrollRegion)this.Parent.GetContext(typeof(RowScrollRegion), true);

				if (null != scrollRegion)
					scrollRegion.ScrollRowIntoView(row);

				return;
			}
		}



        #endregion

            #region SupportsAutoSizing

		private bool SupportsAutoSizing
		{
			get
			{
				return ( null != this.Row
					&& this.Adjustable
					&& ( RowSizing.Free == this.Row.Band.RowSizingResolved 
					|| RowSizing.AutoFree == this.Row.Band.RowSizingResolved ) );
			}
		}

            #endregion SupportsAutoSizing

		#endregion	// AutoSizeHelper

        #region OnDoubleClick

		/// <summary>
		/// Called when the element is double clicked.  
		/// </summary>
		/// <param name="adjustableArea">True if the layout adjustment area was double-clicked</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			// Only a double click on the sizing area auto sizes the row; all other double clicks
			// go to the base handling.
			if ( adjustableArea 
				&& this.SupportsAutoSizing 
				)
			{
				this.Row.PerformAutoSize( );
				return;
			}
			
			base.OnDoubleClick( adjustableArea );
		}
		#endregion	// OnDoubleClick

		#region ActiveThemeMouseTracking
		/// <summary>
		/// Gets a value indicating whether active theme should apply the mouse-related tracking states.
		/// </summary>
		/// <value>If true then when active theming and the mouse is over the element, Pressed or Tracking flagas will be applied; otherwise not.</value>
		protected override bool ActiveThemeMouseTracking
		{
			get
			{
				return this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsVista ||
					this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsXPCommand ||
					this.HeaderStyle == Infragistics.Win.HeaderStyle.XPThemed;
			}
		}
		#endregion //ActiveThemeMouseTracking	

		#region DrawTheme
		/// <summary>
		/// Draws the themed element.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/></param>
		/// <returns>True if the appearance is drawn by the call; otherwise false.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			bool isDefaultStyleHeader = this.HeaderStyle == Infragistics.Win.HeaderStyle.WindowsXPCommand;

			if (isDefaultStyleHeader)
			{
				// Only the WindowsXPCommand style is themed here. The image is drawn afterwards
				// because clipping can leave it undrawn in the theme pass.
				if (base.DrawTheme(ref drawParams))
				{
					// Since row selectors are clipped, the image may not have been drawn within the DrawTheme.
					this.DrawImage(ref drawParams);

					return true;
				}
			}

			return false;
		}
		#endregion //DrawTheme	

		#region HeaderState
		/// <summary>
		/// Retrieves the <see cref="UIElementButtonState"/> flags appropriate for this element
		/// </summary>
		protected override UIElementButtonState HeaderState
		{
			get
			{
				// Selected or captured row selectors are drawn in the selected state.
				if ( this.Row.Selected || this.HasCapture )
					return UIElementButtonState.Selected;

				return base.HeaderState;
			}
		}

		#endregion //HeaderState

		#region HeaderStyle
		/// <summary>
		/// Retrieves the resolved <see cref="HeaderStyle"/>
		/// </summary>
		protected override HeaderStyle HeaderStyle
		{
			get
			{
				return this.Row.BandInternal.RowSelectorStyleResolved;
			}
		}

		#endregion // HeaderStyle

		#region RequiresSeparator
		/// <summary>
		/// Indicates whether the element should draw a double separator line when it paints.
		/// </summary>
		protected override bool RequiresSeparator
		{
			get
			{
				// Tests bit 2 of the button state flags.
				return 0 != ( (int)this.HeaderState & 2 );
			}
		}
		#endregion // RequiresSeparator
		
		#region Offset
		/// <summary>
		/// Repositions the element.
		/// </summary>
		/// <param name="deltaX">Number of pixels to adjust horizontal position.</param>
		/// <param name="deltaY">Number of pixels to adjust vertical position.</param>
		/// <param name="recursive">Whether or not to adjust the position of child elements</param>
		public override void Offset( int deltaX, int deltaY, bool recursive )
		{
			// The cached icon rect is not a child element, so it must be moved along with this
			// element.
			if ( ! this.rowIndicatorIconRect.IsEmpty )
				this.rowIndicatorIconRect.Offset( deltaX, deltaY );
			base.Offset( deltaX, deltaY, recursive );
		}

		#endregion // Offset

		#region OnMouseEnterLeave

		/// <summary>
		/// Used to detect when the mouse has moved over the element.
		/// </summary>
		/// <param name="enter">True when the mouse has entered the element; False when it has left.</param>
		private void OnMouseEnterLeave( bool enter )
		{
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, enter );
		}

		#endregion // OnMouseEnterLeave

		#region OnMouseEnter

		/// <summary>
		/// Notifies the element that the mouse has hovered over it.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// The shared helper runs before the base handler.
			OnMouseEnterLeave( true );
			base.OnMouseEnter();
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves the element's rect
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			OnMouseEnterLeave( false );
			base.OnMouseLeave();
		}
        #endregion OnMouseLeave

        #region UIRole
		
		/// <summary>
		/// Gets the UIRole assigned to the element.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole( this.Row.BandInternal, StyleUtils.Role.RowSelector ); }
		}
        #endregion UIRole


	}
}
