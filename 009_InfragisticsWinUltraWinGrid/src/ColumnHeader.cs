using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Globalization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinScrollBar;
using System.Data;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Object that contains header specific information.
	/// </summary>
	[Serializable()]
	public sealed class ColumnHeader : HeaderBase, ISerializable
	{
		// A reference to UltraGridColumn object associated with this header.
		private UltraGridColumn column;

		private HeaderCheckBoxVisibility checkBoxVisibility;
		private HeaderCheckBoxAlignment checkBoxAlignment;
		private HeaderCheckBoxSynchronization checkBoxSynchronization;

		#region Constructor
		
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="column">The UltraGridColumn that is hosted in this HeaderBase.</param>
		internal ColumnHeader( UltraGridColumn column )
		{

			// The column may be null here; InitColumn can attach it later, and most members below
			// return a neutral value while it is null.
			this.column = column;

			// initialize VisiblePos to -1
			//
			this.visiblePos = -1;

			if(null != this.column)
			{
				// Header changes come from the column through this subscription; see
				// OnSubObjectPropChanged.
				this.column.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}
		}
		#endregion Constructor

		#region Constructor Serialization
		private ColumnHeader( SerializationInfo info, StreamingContext context )
		{
			// Serialized headers start with no position, the same as the regular constructor;
			// DeserializeHelper may then overwrite it.
			this.visiblePos = -1;

			this.DeserializeHelper( info, context );

			#region Serialize other members

			// Checkbox settings are read by name and only if present; a missing entry leaves the
			// field at its enum default.
			SerializationInfoEnumerator e = info.GetEnumerator( );

			while ( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					case "CheckBoxVisibility":

						this.checkBoxVisibility = (HeaderCheckBoxVisibility)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxVisibility ), this.checkBoxVisibility );
						break;
					case "CheckBoxAlignment":

						this.checkBoxAlignment = (HeaderCheckBoxAlignment)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxAlignment ), this.checkBoxAlignment );
						break;
					case "CheckBoxSynchronization":

						this.checkBoxSynchronization = (HeaderCheckBoxSynchronization)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxSynchronization ), this.checkBoxSynchronization );
						break;
				}
			}
			#endregion Serialize other members
		}
		#endregion Constructor Serialization

		#region OnSubObjectPropChanged

		/// <summary>
		/// Overridden. Called when the object raises PropChangeNotification.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Only notifications raised by the owning column are re-raised as a Header change;
			// anything else goes to the base handler.
			if ( propChange.Source == this.column )
			{
				// A column notification that is already a Header change is dropped, so the change
				// is not wrapped again and bounced back between column and header.
				if (propChange.PropId is PropertyIds && ((PropertyIds)propChange.PropId) == PropertyIds.Header)                
					return;

				// Every other column change is forwarded wrapped in a Header notification, so
				// listeners on the header see changes to the column.
				this.NotifyPropChange( PropertyIds.Header, propChange );
			}
			else
				base.OnSubObjectPropChanged( propChange );
		}

		#endregion OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Called when this object is disposed 
		/// </summary>
		protected override void OnDispose()
		{
			// remove ourself from the Selected collection
			Infragistics.Win.UltraWinGrid.Selected.RemoveItemFromCollectionHelper( this );

			base.OnDispose();
		}

		#endregion //OnDispose

		#region DefaultHeaderCaption

		/// <summary>
		/// Returns default value to be used for the Header.Caption property.
		/// </summary>
		internal override string DefaultHeaderCaption
		{
			get
			{
				// With no column the caption is empty, not null.
				if (this.column == null)
					return string.Empty;

				// Use the caption of the DataColumn if there is one.
				DataColumn dataColumn = this.column.GetDataColumn();
				string caption = ( null != dataColumn ) ? dataColumn.Caption : null;

				// Only a null caption falls through; an empty DataColumn caption is still returned
				// as it is.
				if (caption != null)
					return caption;

				// If there is no DataColumn caption, the property descriptor's DisplayName is
				// used, and after that the column key.
				System.ComponentModel.PropertyDescriptor propertyDescriptor = this.column.PropertyDescriptor;
				caption = ( null != propertyDescriptor ) ? propertyDescriptor.DisplayName : null;

				if (caption != null)
					return caption;

				return this.column.Key;
			}

		}

		#endregion DefaultHeaderCaption

		#region Band

		/// <summary>
        /// Returns a reference to the UltraGridBand object associated with this header. 
		/// </summary>
		[Browsable( false )]	
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public override UltraGridBand Band
		{
			get
			{
				if ( null == this.column )
					return null;
				
				return this.column.Band;
			}
		}
		#endregion Band
     
        #region Draggable

        internal protected override bool Draggable
        {
            get
            {
				UltraGridColumn col = this.Column;

				// A header with no band or column cannot be dragged.
				if ( null == this.Band
					|| null == col )
					return false;

				// Row layout mode and regular mode check different moving settings; either one
				// being enabled is enough to allow dragging.
				if ( this.Band.UseRowLayoutResolved )
				{
					if ( GridBagLayoutAllowMoving.None != this.Band.AllowRowLayoutColMovingResolved )
						return true;
				}
				else
				{
					if ( AllowColMoving.NotAllowed != this.Band.AllowColMovingResolved )
						return true;
				}

				// If there isn't a valid layout or grid don't drag
				if ( null == this.Band.Layout
					|| null == this.Band.Layout.Grid )
					return false;

				// At design time headers can always be dragged, even when moving is turned off.
				if ( this.Band.Layout.Grid.DesignMode )
					return true;
			
				// If moving is not allowed, a drag is still allowed when there is a group-by box
				// to drop the column into and the column allows grouping.
				UIElement groupByBox  = col.Layout.UIElementInternal;

				if ( null != groupByBox )	
					groupByBox = groupByBox.GetDescendant( typeof(GroupByBoxUIElement) );

				if ( null != groupByBox  && DefaultableBoolean.True == col.AllowGroupByResolved )
					return true;

				return false;
			}
        }

		#endregion Draggable

		#region InitColumn
		/// <summary>
		/// Replaces the column reference after construction; the appearance holder has to be
		/// rebuilt because it may have been created before the column pointed back to this header.
		/// </summary>
		internal void InitColumn( UltraGridColumn column )
		{
			this.column = column;

			// Since the column now maintains the reference to header and that
			// may be initialized after the child appearance object has been
			// created using the temporary reference, refresh some stuff.
			//
			this.InitAppearanceHolder();
		}
		#endregion // InitColumn

		#region PivotOnRowScrollRegion
		/// <summary>
		/// Column headers keep the pivot item of the column scroll region for range selection, not
		/// the pivot of the row scroll region.
		/// </summary>
		internal override bool PivotOnRowScrollRegion
		{
			get
			{
				return false;
			}
		}
		#endregion PivotOnRowScrollRegion
      
		#region PivotOnColScrollRegion

		internal override bool PivotOnColScrollRegion
		{
			get
			{
				return true;
			}
		}
		#endregion PivotOnColScrollRegion
      
        #region Group

        /// <summary>
        /// Returns the associated UltraGridGroup object
        /// </summary>
        [Browsable( false )]	
        [DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
        public override UltraGridGroup Group
        {
            get
            {
				if ( null != this.column )                
					return this.column.GroupResolved;

				return null;
            }
        }

        #endregion Group

		#region Extent

		internal override int Extent
		{
			get
			{
				// With no column the extent is 0.
				if ( null == this.column )
					return 0;

				UltraGridColumn column = this.Column;

				// In row layout mode the width comes from the cached header rectangle, so the row
				// selector width is not added.
				if ( null != column && null != column.Band && column.Band.UseRowLayoutResolved )
					return column.RowLayoutColumnInfo.CachedHeaderRect.Width;

				// In regular mode the first header also covers the row selector; for example, a
				// column extent of 100 and a row selector of 18 gives 118.
				return this.column.Extent + this.RowSelectorExtent;
			}
		}
		#endregion Extent

		#region RowSelectorExtent

		internal override int RowSelectorExtent
		{
			get
			{
				// Only the first header gets the row selector width, and when groups are used only
				// if its group is also the first one.
				if ( this.FirstItem )
					if ( null == this.column.GroupResolved || this.column.GroupResolved.FirstItem )
						return this.Band.RowSelectorExtent;

				return 0;
			}
		}

		#endregion // RowSelectorExtent

		internal override int GetActualWidth( bool ignoreDraggingWidth )
		{
			return this.Column.GetActualWidth( ignoreDraggingWidth );
		}

		#region Height

		/// <summary>
		/// Returns height
		/// </summary>
		[Browsable( false )]	
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public override int Height
		{
			get
			{
				UltraGridBand band = this.Band;

				// In row layout the height is the label height plus 4; for example, a label 20
				// high gives 24.
				if ( band.UseRowLayoutResolved )
					// Return the height based on the label size.
					return this.Column.CardLabelSize.Height + 4;

				int height = band.GetColumnHeaderHeightIgnoreHidden( );

				// for multiple level group, calculate the proper height
				int displayLevels = band.ActualColDisplayLevels;
				// With several levels the band header height is split evenly; the last level takes
				// whatever is left over after integer division.
				if ( displayLevels > 1 )
				{
					// For example, a height of 50 over 3 levels gives 16 for each upper level and
					// 50 - 32 = 18 for the last.
					int indivHeight = height / displayLevels;

					if ( this.Column.LevelResolved >= displayLevels - 1 )
						height -= ( indivHeight * ( displayLevels - 1 ) );
					else
						height = indivHeight;
				}

				return height;
			}
		}

		#endregion // Height

		#region GetFirstVisibleCol
		/// <summary>
		/// A column header spans only its own column, so first, last, above and below all resolve
		/// to that column or to null.
		/// </summary>
		internal override UltraGridColumn GetFirstVisibleCol( bool includeNonActivateable )
		{
			// A disabled column is returned only when the caller asks for non-activateable
			// columns.
			if ( !this.column.HiddenResolved )
			{
				if ( !includeNonActivateable && this.IsDisabled )
					return null;

				return this.column;
			}
			return null;
		}
		#endregion GetFirstVisibleCol

		#region GetNextVisibleCol
		/// <summary>
		/// There is no next or previous column inside a single column header.
		/// </summary>
		internal override UltraGridColumn GetNextVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			return null;
		}
		#endregion GetNextVisibleCol

		#region GetPrevVisibleCol
		internal override UltraGridColumn GetPrevVisibleCol( UltraGridColumn column, bool includeNonActivateable )
		{
			return null;
		}
		#endregion GetPrevVisibleCol

		#region GetLastVisibleCol
		internal override UltraGridColumn GetLastVisibleCol( bool includeNonActivateable )
		{
			return this.GetFirstVisibleCol( includeNonActivateable );
		}
		#endregion GetLastVisibleCol

		#region GetVisibleColAbove
		internal override UltraGridColumn GetVisibleColAbove( UltraGridColumn column, bool topMost, bool includeNonActivateable )
		{
			if ( topMost && !this.Hidden )
				return this.GetFirstVisibleCol( includeNonActivateable );

			return null;
		}
		#endregion GetVisibleColAbove

		#region GetVisibleColBelow
		internal override UltraGridColumn GetVisibleColBelow( UltraGridColumn column, bool bottomMost, bool includeNonActivateable )
		{
			if ( bottomMost && !this.Hidden )
				return this.GetFirstVisibleCol( includeNonActivateable );

			return null;
		}
		#endregion GetVisibleColBelow

		#region Hidden
		internal override bool Hidden
		{
			get
			{
				return this.column.HiddenResolved;
			}
		}
		#endregion Hidden
         
		#region AdjustForCellLevel

		internal override void AdjustForCellLevel ( ref Rectangle rect, UltraGridRow row )
		{
			// The original bottom is kept so that the adjusted rectangle never goes past it.
			int bottom = rect.Bottom;

			// Cache the display level since it is used multiple times.
			int colDisplayLevel = this.column.GetDisplayLevel();

			// The rectangle is moved down by the height of the levels above this column's display
			// level.
			int offset = row.GetLevelOffset( colDisplayLevel, true );
			rect.Y += offset;
			rect.Height -= offset;   	
              
			// The height is cut to this level's height, but it is still limited by the original
			// bottom.
			offset = Math.Min( bottom, rect.Top + row.GetLevelHeight( colDisplayLevel ) );
			rect.Height = offset - rect.Top;
		}

		#endregion AdjustForCellLevel
        
		#region AdjustForCellPicture
		internal override bool AdjustForCellPicture(	ref Rectangle rect, 
													 ref Rectangle pictureRect, 
													 ref AppearanceData resolvedCellAppearance )
		{
			// pictureRect is always reset, so a false return leaves it empty.
			pictureRect = new Rectangle( 0, 0, 0, 0 );
			bool pictureHeightConstrained = false;

			// If there is no picture then return false right away.
			//
			if ( null == resolvedCellAppearance.Image )
				return false;
                        
			// If the image cannot be resolved, the layout's SizeOfImages is used instead.
			Image image = resolvedCellAppearance.GetImage( this.Band.Layout.Grid.ImageList );
			Size imageSize = new Size( 0, 0 );

			// figure out the picture size
            //
			if ( null != image )
				imageSize = image.Size;
			else
				imageSize = this.Band.Layout.SizeOfImages;

			// A size of zero in either direction means there is nothing to draw.
			if ( imageSize.Width < 1 || imageSize.Height < 1 )
				return false;

			// adjust the picture height and width if it cannot fit in the cell
			// proportionally maintain the width
			if ( rect.Height > 2 && imageSize.Height > rect.Height - 2 )
			{
				pictureHeightConstrained = true;
				// The division is done in double and then truncated, so the scaled width is
				// rounded down.
				imageSize.Width = (int)( imageSize.Width * (double)( rect.Height - 2 ) / (double)imageSize.Height );
				imageSize.Height = rect.Height - 2;
			}

			// The width is cut without changing the height, so an image that is too wide can end
			// up distorted.
			if ( rect.Width > 2 && imageSize.Width > rect.Width - 2 )
				imageSize.Width = rect.Width - 2;

			pictureRect = rect;
			pictureRect.Width = imageSize.Width;
			pictureRect.Height = imageSize.Height;

			DrawUtility.AdjustHAlign( resolvedCellAppearance.ImageHAlign, ref pictureRect, rect );
			DrawUtility.AdjustVAlign( resolvedCellAppearance.ImageVAlign, ref pictureRect, rect );

			// we want to move the text one extra pixel away from the picture that
			// is in the middle since the in/out lines of the middle picture is 
			// touching the text, which makes it difficult to read
			if ( pictureRect.Top == rect.Top )
				pictureRect.Y++;
			else if ( pictureRect.Bottom == rect.Bottom )
				pictureRect.Y--;

			// space the text away from the picture
			switch ( resolvedCellAppearance.ImageHAlign )
			{
				case HAlign.Right:
					// shrink the cell now so the picture doesn't overlap the cells borders
					pictureRect.X --;
					// The text area is reduced by the image width plus a 1 pixel gap.
					rect.Width -= ( pictureRect.Width + 1 );
					break;
				case HAlign.Left:
					pictureRect.X ++;
					rect.Width -= ( pictureRect.Width + 1 );
					// With left alignment the text area also moves right past the image.
					rect.X += ( pictureRect.Width + 1 );
					break;

				case HAlign.Center:
					break;

			}
			// Returns true only when the image had to be scaled down to fit the height.
			return pictureHeightConstrained;
		}
		#endregion AdjustForCellPicture
     
		#region AllowSizing

		internal override bool AllowSizing
		{
			get
			{
				// A disabled header can never be resized.
				if ( !this.Enabled )
					return false;

				AllowColSizing allowSizing = this.Band.AllowColSizingResolved;

				// At design time sizing is always allowed, whatever the band's setting or the
				// column's LockedWidth.
				if ( this.Band.Layout.Grid.DesignMode )
					return true;
                
				return ( AllowColSizing.None != allowSizing && !this.column.LockedWidth );
			}
		}
		#endregion AllowSizing

		#region AllowRowSummaries

		internal override bool AllowRowSummaries
		{
			get
			{
				return this.Column.AllowRowSummariesResolved;
			}
		}
		#endregion AllowRowSummaries
        
		#region HasFilterIcons

		/// <summary>
		/// The filter icon shows only when the column allows filtering and the band uses header
		/// icons for the filter UI.
		/// </summary>
		internal override bool HasFilterIcons
		{
			get
			{
				// If the AllowRowFilteringResolved property of the column is not True then
				// don't display the filter icon for that column at all.
				// 
				return DefaultableBoolean.True == this.Column.AllowRowFilteringResolved &&
					FilterUIType.HeaderIcons == this.Band.FilterUITypeResolved;
			}
		}

		#endregion HasFilterIcons

		/// <summary>
		/// filterMode is not used here; GetColumnFilter looks up the mode on its own.
		/// </summary>
		internal bool AreFiltersActive( RowsCollection rows )
		{
			RowFilterMode filterMode = this.Band.RowFilterModeResolved;	
		
			ColumnFilter cf = this.GetColumnFilter( rows );
			return null != cf && cf.HasFilterConditions;
		}

		/// <summary>
		/// Returns the filter for this column. It comes from the band when rows is null or the band
		/// filters all its rows together, otherwise from the given rows collection. A ColumnFilter
		/// is created only when allocateIfNecessary is true.
		/// </summary>
		internal ColumnFilter GetColumnFilter( RowsCollection rows, bool allocateIfNecessary )
		{
			UltraGridColumn col = this.Column;
			UltraGridBand band  = this.Band;
			if ( null == col || null == band )
				return null;

			// The rows have to belong to this header's band.
			//
			if ( null != rows && rows.Band != band )
				return null;
            
			ColumnFilter origColumnFilter = null;

			if ( null == rows || RowFilterMode.AllRowsInBand == band.RowFilterModeResolved )
			{
				// && binds tighter than ||: an existing band filter is used, or a new one is
				// allocated when asked for.
				if ( band.HasColumnFilters && band.ColumnFilters.HasColumnFilter( col ) || allocateIfNecessary )
					origColumnFilter = band.ColumnFilters[ col ];
			}
			else
			{
				if ( rows.HasColumnFilters || allocateIfNecessary )
					origColumnFilter = rows.ColumnFilters[ col ];
			}
			return origColumnFilter;
		}
		
		internal ColumnFilter GetColumnFilter( RowsCollection rows )
		{
			return this.GetColumnFilter( rows, false );
		}

		internal override void OnClickFilterDropDown( HeaderUIElement headerElem, bool shiftKeyDown )
		{
			if ( null == headerElem )
				return;

			// Band.Layout is read before the null check on Band, so that check does not guard this
			// line.
			UltraGridBase grid = this.Band.Layout.Grid;
			if ( null == this.Band || null == grid || grid.DesignMode )
				return;

			ColumnFiltersCollection columnFilters = null;
			RowsCollection rows = null;
			
			// In all-rows mode the band's filters are used, and rows are only passed for the root
			// band.
			if ( RowFilterMode.AllRowsInBand == this.Band.RowFilterModeResolved )
			{
				columnFilters = this.Band.ColumnFilters;

				if ( this.Band.IsRootBand )
				{
					rows = this.Band.Layout.Rows;
				}
			}
			else if ( RowFilterMode.SiblingRowsOnly == this.Band.RowFilterModeResolved )
			{
				// In sibling mode the filters belong to the top-level rows collection around the
				// header; if there is none, the row containing the header is tried, and then the
				// layout rows for band 0.
				rows = ((UIElement)headerElem).GetContext( typeof(RowsCollection), true ) as RowsCollection;
				rows = null != rows ? rows.TopLevelRowsCollection : null;

				// Attempt to get the rows from the row containing the header.
				//
				if ( null == rows )
				{
					UltraGridRow row = ((UIElement)headerElem).GetContext( typeof(UltraGridRow), true ) as UltraGridRow;

					if ( null != row )
						rows = row.ParentCollection;
				}

				// The root band's header references the layout's rows
				// instead of the row's row collection. We should use the
				// layout's rows when the headerelem doesn't reference
				// the rows.
				//
				if ( null == rows && null != this.Band && 0 == this.Band.Index )
				{
					rows = this.Band.Layout.Rows;
				}

				// Without a rows collection sibling mode has nowhere to keep the filter, so the
				// drop-down is not shown.
				if ( null == rows )
					return;

				columnFilters = rows.ColumnFilters;
			}
			else
			{
				return;
			}

			ValueList dropDownList = grid.FilterDropDown;
			IFilterUIProvider filterUIProvider = null != this.Band ? this.Band.FilterUIProviderResolved : null;

			// The built-in value list gets its owner only when no custom filter UI provider is
			// set; the provider shows its own UI.
			if ( null == filterUIProvider )
				((IValueList)dropDownList).Activate( new RowFilterDropDownOwner( this, columnFilters, rows ) );
			
			// The wait cursor is always restored in the finally block, also when the event below
			// cancels.
			Cursor.Current = Cursors.WaitCursor;
            
			try
			{
				bool needRefreshColumnDropDownItems = ( null != filterUIProvider ) ? true : false;
				// Holding Shift forces all values to be listed. A provider that does not implement
				// IFilterUIProviderEx also lists all values.
				bool showAll 		= shiftKeyDown;
				if ( !showAll && needRefreshColumnDropDownItems )
				{
					IFilterUIProviderEx filterUIProviderEx = filterUIProvider as IFilterUIProviderEx;
					showAll = null == filterUIProviderEx || OperandListFilterBehavior.ShowAllItems == filterUIProviderEx.OperandListFilterBehaviorResolved;
				}

				// The operands are included in the list only for a custom provider.
				FilterValueListOptions loadOptions = ( needRefreshColumnDropDownItems ) ? FilterValueListOptions.IncludeOperands : FilterValueListOptions.Empty;
				this.Band.LoadFilterValueList( dropDownList, headerElem, showAll, loadOptions );

				// raise before filter valuelist drop down event
				BeforeRowFilterDropDownEventArgs e = new BeforeRowFilterDropDownEventArgs( this.Column, rows, dropDownList );
				grid.FireCommonEvent( CommonEventIds.BeforeRowFilterDropDown, e );
				// The list has already been loaded before the event fires, so handlers can change
				// it or cancel.
				if ( e.Cancel )
					return;

				if ( null != filterUIProvider )
				{
					FilterDropDownButtonUIElement filterDropDownUIElement = ((UIElement)headerElem).GetDescendant( typeof( FilterDropDownButtonUIElement ) ) as FilterDropDownButtonUIElement;
					// A provider is shown only when the filter button element can be found;
					// otherwise nothing is shown.
					if ( null != filterDropDownUIElement )
						filterUIProvider.Show( columnFilters[this.Column], rows, grid.ControlForGridDisplay.RectangleToScreen( filterDropDownUIElement.DrawingRect ), dropDownList );
				}
				else
				{
					Rectangle rect = grid.ControlForGridDisplay.RectangleToScreen( headerElem.DrawingRect );		

					((IValueList)dropDownList).DropDown( rect, -1, null );
				}
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		internal override void OnClickSummaryRowsButton( HeaderUIElement headerElement )	
		{
			// Only the full UltraGrid shows the summary dialog; other grid types return at once.
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
			if ( grid == null )
				return;

			UltraGridColumn col = this.Column;
			SummaryDialog dialog = null;
			
			try
			{
				dialog = new SummaryDialog( col );

				// fire the before dropdown event
				BeforeSummaryDialogEventArgs e = new BeforeSummaryDialogEventArgs( col, dialog );
				// Handlers can replace or set up the dialog before it is placed and shown.
				grid.FireEvent( GridEventIds.BeforeSummaryDialog, e );

				// if the user cancelled this event, then return now
				if ( e.Cancel ) return;
                
				// calculate the location to show the form
				Rectangle ri = headerElement.DrawingRect;
				Point loc = ri.Location;
				// The dialog is placed 5 pixels below the bottom of the header, converted to
				// screen coordinates.
				loc.Offset( 0, 5 + ri.Height );
				dialog.Location = grid.EditorContainerControl.PointToScreen( loc );
				
				bool wasDialogButtonClicked = dialog.ShowSummaryDialog( );

				grid.FireEvent( GridEventIds.AfterSummaryDialog, new AfterSummaryDialogEventArgs( 
					this.Column, wasDialogButtonClicked ) );

				// Changing summaries can change row heights, so the scroll position is restored
				// afterwards.
				if ( null != grid.Rows )
					grid.Rows.MaintainScrollPositionHelper( );
			}
			finally
			{
				// release the dialog object
				if (dialog != null)
				{
					dialog.Dispose( );
				}

				dialog = null;
			}
		}

		#region Synchronize

		internal override void Synchronize()
		{
			this.Column.Synchronize();
		}
		#endregion // Synchronize

		#region OverallOrigin

		internal override int OverallOrigin
		{
			get
			{
				// Don't take into account the group in row layout mode.
				//
				if ( this.column.Band.UseRowLayoutResolved )
					return base.OverallOrigin;

				UltraGridGroup group = this.column.GroupResolved;

				if ( null == group )
					return base.OverallOrigin;

				// A hidden header in a group has origin 0, not a value relative to the group.
				if ( this.Hidden )
					return 0;
				
				// Inside a group the origin is this header's origin plus the origin of the group
				// header.
				return this.Origin + group.Header.OverallOrigin;
			}
		}
		#endregion OverallOrigin

		#region GetResizeRange

		internal override void GetResizeRange( ref int minWidth, ref int maxWidth )
		{
			UltraGridColumn column = this.Column;
			column.GetResizeRange( ref minWidth, ref maxWidth );

			// If the extent of the header is different from the extent of the associated
			// column, then that means row selectors are being shown. In that case we need
			// to increment the minWidth by the delta.
			//
			int columnWidth = column.Extent;
			// The extents differ only when this header also covers the row selector; then the
			// minimum is raised so the column part keeps its own minimum.
			int headerWidth = this.Extent;
			if ( columnWidth != headerWidth && RowSelectorHeaderStyle.ExtendFirstColumn == this.Band.RowSelectorHeaderStyleResolved )
			{
				// For example, a column minimum of 20 with an 18 pixel selector gives 38.
				minWidth = minWidth + ( headerWidth - columnWidth );
			}
		}
		#endregion GetResizeRange

		#region InitSynchronization
		internal override void InitSynchronization( )
		{
			// The reason why we need to clear out synchronized width is because it is used to calculate
			// column header width. We need to reset this to 0 everytime row/column metrics are recalculated.
			//
			UltraGridColumn column = this.Column;
			// The synchronized width is cleared here so it is worked out again on each metrics
			// pass.
			column.synchronizedWidth = 0;
			column.isSynchronized = false;

			// With wrapped header text the header height depends on the width, so the height
			// version is bumped.
			if ( column.Band.WrapHeaderTextResolved &&
				null != column.Layout )
				column.Layout.BumpColumnHeaderHeightVersionNumber();
		}
		#endregion InitSynchronization

		#region GetRelativeColSyncPosition

		internal override int GetRelativeColSyncPosition( UltraGridColumn column )
		{
			// Only this header's own column has a position here; any other column gives -1.
			if ( column != this.Column )
				return -1;
            
			// return the position based on the column's colspans (sync is at last position)
			//
			if ( !column.HiddenResolved )
				return column.ColSpan - 1;

			return -1;
		}
		#endregion GetRelativeColSyncPosition

		#region GetTotalColSyncPositions

		internal override int GetTotalColSyncPositions( ColScrollRegion exclusiveRegion )
		{
			UltraGridColumn column = this.Column;
			
			// Hidden columns, and columns in a different exclusive scroll region, add no
			// positions.
			if ( ! column.HiddenResolved && exclusiveRegion == this.ExclusiveColScrollRegion )
				return column.ColSpan;
            
			return 0;
		}
		#endregion GetTotalColSyncPositions

		#region InternalSetWidth
		internal override void InternalSetWidth( int newWidth, bool autofit )
		{
			// The row selector width is taken off first, because the given width includes it for
			// the first header.
			if ( this.FirstItem )
				newWidth -= this.Band.RowSelectorExtent;
			
			// The two SetWidth calls pass different flag sets for autofit and for manual sizing.
			if ( autofit )
				this.column.SetWidth( newWidth, false, false == autofit, true, true, true, false, true );
			else
				this.column.SetWidth( newWidth, true, false == autofit, true, true, true );
		}
		#endregion InternalSetWidth

		#region AllowSwapping

		internal override bool AllowSwapping
		{
			get
			{
				bool allowSwapping = this.Column.AllowSwapping;
				
				return allowSwapping;
			}
		}

		#endregion // AllowSwapping

		#region SetOrigin
		internal override void SetOrigin(int origin)
		{
			// The column keeps a copy of the origin; keyboard and accessibility navigation use
			// RelativeOrigin.
			base.SetOrigin(origin);

			// we also need to let the column know about this info since
			// we may need the column's relative origin
			this.Column.RelativeOrigin = origin;
		}
		#endregion //SetOrigin 

		#region IsValidDropArea

		internal override bool IsValidDropArea( DropLocationInfo dropLocationInfo, Point point )
		{
			UltraGridLayout layout = this.Column.Layout;

			ColScrollRegionsCollection regionsColl = layout.GetColScrollRegions( false );

			if ( null != regionsColl )
			{
				ColScrollRegion targetRegion = this.ExclusiveColScrollRegionResolved;
				// A drop point outside every column scroll region is always refused.
				ColScrollRegion pointRegion = regionsColl.GetRegionFromOrigin( point.X );

				if ( null == pointRegion )
					return false;

				// A header tied to an exclusive region can only be dropped in that same region.
				if ( null != targetRegion )
				{
					if ( ! pointRegion.IsExclusive || pointRegion.SafeOrigin != targetRegion.SafeOrigin )
						return false;
				}
				else if ( pointRegion.IsExclusive 
					&& !this.Band.CardView
					&& !this.Band.Layout.AutoFitAllColumns )
				{
					return false;
				}
			}

			AllowColMoving allowColMoving	= this.Band.AllowColMovingResolved;
			bool retValue = false;

			if ( dropLocationInfo.IsDropTargetColumn )
			{
				ColumnHeader columnHeader = dropLocationInfo.ColumnHeader;

				if ( null != columnHeader )
				{
					UltraGridGroup source = columnHeader.Group;

					// At design time columns can be moved even if moving is not allowed.
					bool designerMoving = false;
					// At design time a band with moving turned off is treated as moving within the
					// group or band.
					UltraGridBase grid = layout.Grid;
					if ( null != grid )
						designerMoving = grid.DesignMode && allowColMoving == AllowColMoving.NotAllowed;

					// When moving within groups, the target column must be in this header's group.
					if ( ( allowColMoving == AllowColMoving.WithinGroup || designerMoving ) && null != source )
					{
						retValue = source == this.Group;
					}
					else if ( allowColMoving == AllowColMoving.WithinBand 
						|| allowColMoving == AllowColMoving.WithinGroup && null == source 
						|| designerMoving )
					{
						UltraGridBand dropTargetBand = dropLocationInfo.GridItem.Band;
						UltraGridBand thisBand = this.Band;

						retValue = dropTargetBand == thisBand;

						// If fixed headers are turned on then don't allow dropping of column
						// headers in the other zone.
						//
						if ( FixedHeaderIndicator.None == this.FixedHeaderIndicatorResolved )
							retValue = retValue && null != columnHeader && this.FixedResolved == columnHeader.FixedResolved;
					}
				}
			}
			else if ( dropLocationInfo.IsDropTargetGroup || dropLocationInfo.IsDropTargetEmptyLevel )
			{					
				UltraGridGroup targetGroup = dropLocationInfo.GroupHeader.Group;

				// Don't allow drop target group and empty level if the groups belong to different bands.
				// 
				if ( null != targetGroup && targetGroup.Band != this.Band )
				{
					return false;
				}

				if ( allowColMoving == AllowColMoving.WithinGroup 
					&& null != targetGroup )
					retValue = targetGroup == this.Group;
				else if ( allowColMoving == AllowColMoving.WithinBand )
				{
					// Within the band, dropping on any group is allowed, apart from the fixed-zone
					// check below.
					retValue = true;

					// If fixed headers are turned on then don't allow dropping of column
					// headers in the other zone.
					//
					if ( FixedHeaderIndicator.None == this.FixedHeaderIndicatorResolved )
						retValue = retValue && null != targetGroup && null != targetGroup.Header 
							&& this.FixedResolved == targetGroup.Header.FixedResolved;
				}
			}

			return retValue;
		}
		#endregion IsValidDropArea

		#region CreateSwapList

		internal override void CreateSwapList( ValueList swapDropDown )
		{
			this.Column.CreateSwapList( swapDropDown );
		}
		#endregion CreateSwapList

		#region Swap

		internal override void Swap( HeaderBase swapItem )
		{
			this.Column.Swap( swapItem.Column );
		}

		#endregion // Swap

		#region StartDragNoSelection

		internal bool StartDragNoSelection( )
		{
			return this.StartDragNoSelection( false );
		}

		// The isGroupByButton parameter dictates whether the drag is from a group by box button.
		//
		internal bool StartDragNoSelection( bool isGroupByButton )
		{
			UltraGridColumn column = this.Column;
			UltraGrid grid = column.Layout.Grid as UltraGrid;
			UltraGridBand band = this.Band;

			if ( null == grid || this.IsDisabled )
				return false;

			// Row layout bands use their own drag. If the group-by box is hidden the drag ends
			// there; if it is shown, the column drag strategy is also started so the column can be
			// dropped in the box.
			if ( band.UseRowLayoutResolved )
			{
				grid.StartGridBagLayoutDrag( column, isGroupByButton );

				// If not using the group by box display the column chooser if it is shown
				if ( band.Layout.GroupByBox.HiddenResolved )
				{
					grid.ColumnChooser_OnDragStart( );
					return true;
				}
			}

			DragStrategyColumn dragStrategyColumn = new DragStrategyColumn( band, grid, isGroupByButton );

			// True is returned only when both the strategy starts and a drag effect exists to
			// display.
			if ( dragStrategyColumn.BeginDrag( this ) )
			{				
				DragEffect effect = grid.DragEffect;

				if ( null != effect )
				{
					effect.Setup( dragStrategyColumn );

					// if we have a valid effect, then display it
					effect.Display();

					grid.ColumnChooser_OnDragStart( );

					return true;
				}
			}

			return false;
		}

		#endregion // StartDragNoSelection

		#region StartDrag
		internal bool StartDrag( )
		{
			UltraGridColumn column = this.Column;
			UltraGrid grid = column.Layout.Grid as UltraGrid;
			UltraGridBand band = this.Band;

			if ( null == grid || this.IsDisabled )
				return false;
			
			Selected selected = grid.Selected;
			if ( null == selected )
				return false;

			// Selection is checked only when the band allows column selection.
			bool checkSelection = null != this.Band && SelectType.None != this.Band.SelectTypeColResolved;

			if ( this.Band.UseRowLayoutResolved )
			{	
				if ( checkSelection )
				{
					// In row layout exactly one column or cell must be selected before a drag can
					// start.
					if ( this.Band.AreColumnHeadersInSeparateLayoutArea )
					{
						if ( selected.Columns.Count != 1 )
							return false;
					}
					else
					{
						if ( selected.Cells.Count != 1 )
							return false;
					}
				}

				grid.StartGridBagLayoutDrag( column, false );

				// If not using the group by box display the column chooser if it is shown
				if ( band.Layout.GroupByBox.HiddenResolved )
				{
					grid.ColumnChooser_OnDragStart( );
					return true;
				}
			}

			// Must have at least one column or cell selected
			//
			if ( checkSelection )
			{
				if ( this.Band.AreColumnHeadersInSeparateLayoutArea )
				{
					if ( null == selected.Columns || 0 == selected.Columns.Count )
						return false;
				}
				else
				{
					if ( null == selected.Cells || 0 == selected.Cells.Count )
						return false;
				}
			}

			DragStrategyColumn dragStrategyColumn = new DragStrategyColumn( band, grid );

			if ( dragStrategyColumn.BeginDrag( this ) )
			{				
				DragEffect effect = grid.DragEffect;

				if ( null != effect )
				{
					effect.Setup( dragStrategyColumn );

					// if we have a valid effect, then display it
					effect.Display();

					grid.ColumnChooser_OnDragStart( );

					return true;
				}
			}

			return false;
		}
		#endregion StartDrag

		#region AddColsToSyncColsList
		internal override void AddColsToSyncColsList( SynchedBandAbove synchedBandAbove )
		{
			// Hidden headers are never added to the sync list.
			if ( null == synchedBandAbove || this.Hidden )
				return;
         
			int syncPosition = this.Band.GetSyncPosition( this.column );
			UltraGridColumn synchedColumn = null;

			SynchedBandAbove synchedRowCol = synchedBandAbove;

			UltraGridColumn column = this.Column;
			ColScrollRegion region = this.ExclusiveColScrollRegion;
			// Walks up through the synced bands above until one has a column at the same sync
			// position and level.
			while ( null != synchedRowCol && null == synchedColumn )
			{
				synchedColumn = synchedRowCol.Band.GetColAtSyncPosition( syncPosition, column.LevelResolved, region );

				synchedRowCol = synchedRowCol.synchedBandAbove;
			}
                        

			if ( null != synchedColumn )
			{
				// insert the column adjacent to the synced column
				//
				this.Column.InsertAfterLinkedList( synchedColumn );
			}

		}
		#endregion AddColsToSyncColsList

		#region GetColAtRelativeSyncPosition

		internal override UltraGridColumn GetColAtRelativeSyncPosition( int nRelativeSyncPosition, int nLevel, int nTotalSyncPositions, ColScrollRegion exclusiveRegion )
		{
			// Only this column at its last span position, on the same level and in the same
			// exclusive region, matches.
			if ( this.Column.HiddenResolved ||
				this.Column.ColSpan - 1 != nRelativeSyncPosition ||
				nLevel != this.Column.LevelResolved ||
				exclusiveRegion != this.Column.Header.ExclusiveColScrollRegion )
				return null;
									
			return this.Column;
		}
		#endregion GetColAtRelativeSyncPosition

		#region ActivationResolvedInternal

		internal override Activation ActivationResolvedInternal
		{
			get
			{
				return this.column.ActivationResolved;
			}
		}
		#endregion ActivationResolvedInternal
     
		#region SortIndicator

		internal override SortIndicator SortIndicator
		{
			get
			{
				return this.column.SortIndicator;
			}
		}
		#endregion SortIndicator

		#region SelectChangeType
		internal override SelectChange SelectChangeType
		{
			get
			{
				return SelectChange.Col;
			}
		}
		#endregion // SelectChangeType
        
		#region Clone method

		/// <summary>
		/// A shallow copy shares references with this header. The appearance holder is cleared so
		/// that the clone builds its own instead of sharing one.
		/// </summary>
		internal ColumnHeader Clone()
		{
			ColumnHeader clone = (ColumnHeader)this.MemberwiseClone();
			clone.appearanceHolder = null;
			return clone;
		}
		#endregion Clone method

		#region GetObjectData

		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The base members are written first; the checkbox members are written only when they
			// are not at their defaults.
			this.GetObjectData( info, context );

			#region Serialize other members

			if ( this.ShouldSerializeCheckBoxVisibility( ) )
				Utils.SerializeProperty( info, "CheckBoxVisibility", this.CheckBoxVisibility );

			if ( this.ShouldSerializeCheckBoxAlignment( ) )
				Utils.SerializeProperty( info, "CheckBoxAlignment", this.CheckBoxAlignment );

			if ( this.ShouldSerializeCheckBoxSynchronization( ) )
				Utils.SerializeProperty( info, "CheckBoxSynchronization", this.CheckBoxSynchronization );

			#endregion Serialize other members
		}
		#endregion GetObjectData

		#region SelectionStrategyDefault

		internal override ISelectionStrategy SelectionStrategyDefault
		{
			get
			{
				return ((ISelectionStrategyProvider)this.Band).SelectionStrategyColumn;
			}
		}
		#endregion SelectionStrategyDefault

		#region AddToCollection

		internal override void AddToCollection( Selected selected )
		{
			// selected must not be null; RemoveFromCollection has no such check.
			if ( selected == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_112") );

			selected.Columns.InternalAdd( this );
		}
		#endregion AddToCollection

		#region RemoveFromCollection

		internal override void RemoveFromCollection( Selected selected )
		{
			selected.Columns.Remove( this );
		}
		#endregion RemoveFromCollection

		#region SetInitialSelection

		// Only add columns to the initial selection that were
		// part of the selection before the mouse was clicked. 
		internal override void SetInitialSelection( Selected currentSelection, Selected initialSelection )
		{
			// Make sure the contents has, for some reason,
			// not got released.
			//
			if ( null != currentSelection.Columns )
			{
				foreach ( ColumnHeader column in currentSelection.Columns )
				{
					initialSelection.Columns.InternalAdd( column );
				}
			}
		}

		#endregion SetInitialSelection

		#region VisiblePositionWithinBand

		/// <summary>
		/// Returns the position of this header relative to other headers in the band. For column headers 
		/// it takes into account hidden columns and group (and also hidden groups and level count) 
		/// if groups are displayed.
		/// </summary>
        [Browsable( false )]	
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public int VisiblePositionWithinBand
		{
			get
			{
				int index = -1;

				UltraGridColumn column = this.Column;

				// With groups shown (except in group layout), the position is the index inside the
				// group plus the column counts of all groups before it. Colspans and levels are
				// ignored; for example, groups of 3 and 2 columns put the 2nd column of the second
				// group at 3 + 1 = 4.
				if ( this.Band.GroupsDisplayed && this.Band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
				{
					if ( null != column.Group )
					{
						index = column.Group.Columns.IndexOf( column );

						for ( int i = 0; i < this.Band.OrderedGroupHeaders.Count; i++ )
						{
							UltraGridGroup group = this.Band.OrderedGroupHeaders[ i ].Group;
							if ( group == column.Group )
								break;

							index += group.Columns.Count; // Assuming no colspans and all groups at same level
						}
					}
				}
				else
				{					
					// Without groups it is the index in the ordered headers; -1 if the header is
					// not found.
					index = this.Band.OrderedColumnHeaders.IndexOf( column.Header );
				}

				return index;
			}
		}
		#endregion VisiblePositionWithinBand

		#region CalcSelectionRange

		internal override void CalcSelectionRange
			( Selected newSelection, bool clearExistingSelection, bool select, Selected initialSelection )
		{
			// The pivot is the item where the range selection started.
			GridItemBase pivotItem = this.Band.Layout.Grid.ActiveColScrollRegion.GetPivotItem( );
			UltraGridColumn column = this.Column;
			ColumnHeader pivotHeader = pivotItem as ColumnHeader;

			// If the pivot item is a group header then use one of its selectable columns.
			//
			if ( pivotItem is GroupHeader )
			{
				UltraGridGroup pivotGroup = ((GroupHeader)pivotItem).Group;
				UltraGridGroup group = column.GroupResolved;

				// If the pivot is a group header, the nearest selectable column of that group on
				// this header's side is used as the pivot.
				if ( null != group && pivotGroup != group )
				{
					UltraGridColumn pivotColumn;
					if ( pivotGroup.Header.VisiblePosition > group.Header.VisiblePosition )
						pivotColumn = pivotGroup.LastSelectableColumn;
					else
						pivotColumn = pivotGroup.FirstSelectableColumn;

					if ( null != pivotColumn )
						pivotHeader = pivotColumn.Header;
				}
				else
				{
					UltraGridColumn firstColumn = pivotGroup.FirstSelectableColumn;
					if ( null != firstColumn )
						pivotHeader = firstColumn.Header;
				}
			}

			// With no pivot column there is nothing to select between.
			if ( null == pivotHeader )
				return;

			if ( this.Band.UseRowLayoutResolved )
			{
				// When the selection is extended, rows, cells and the first selected columns are
				// kept.
				if ( !clearExistingSelection )
				{
					UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
					Selected selected = null != grid && grid.HasSelectedBeenAllocated ? grid.Selected : null;

					// Merge the currently selected rows and cells into the new selection.
					//
					if ( null != selected )
					{
						foreach ( UltraGridRow initRow in selected.Rows )
							newSelection.Rows.InternalAdd( initRow );

						foreach ( UltraGridCell initCell in selected.Cells )
							newSelection.Cells.InternalAdd( initCell );
					}

					foreach ( ColumnHeader initial in initialSelection.Columns )
						newSelection.Columns.InternalAdd( initial );
				}

				if ( pivotHeader == this )
				{
					if ( ! newSelection.Columns.Contains( this ) )
						newSelection.Columns.InternalAdd( this );
				}
				else
				{
					// Select all the headers that intersect the rectangle spanning the
					// pivot header and this header.
					//
					HeadersCollection headers = this.Band.LayoutOrderedVisibleColumnHeaders;

					if ( null != headers && headers.Contains( pivotHeader ) && headers.Contains( this ) )
					{
						// In row layout the range is every enabled header that overlaps the
						// bounding box of the pivot header and this header.
						Rectangle selectionRect = Rectangle.Union( 
							pivotHeader.Column.RowLayoutColumnInfo.CachedHeaderRect, 
							this.Column.RowLayoutColumnInfo.CachedHeaderRect );

						for ( int i = 0; i < headers.Count; i++ )
						{
							ColumnHeader header = (ColumnHeader)headers[i];
							Rectangle headerRect = header.Column.RowLayoutColumnInfo.CachedItemRectHeader;
							// Each header rectangle is shrunk by 1 pixel so headers that only
							// touch the box at an edge are not selected.
							headerRect.Inflate( -1, -1 );

							if ( ! header.IsDisabled && selectionRect.IntersectsWith( headerRect ) && ! newSelection.Columns.Contains( header ) )
								newSelection.Columns.InternalAdd( header );
						}
					}
				}

				return;
			}

			// select all in-between headers
			//
			HeadersCollection headersForSelection = this.GetHeadersForSelection( select, pivotHeader );

			// Outside row layout the in-between headers come from the base class, in visible
			// order.
			for ( int i = 0; i < headersForSelection.Count; i ++ )
				newSelection.Columns.InternalAdd( (ColumnHeader)headersForSelection[i] );

			if ( !clearExistingSelection )
			{
				// Populate the new selection with what we already selected.
				//
				int colDisplayItem;
				int thisColDisplayItem = column.InternalGetVisiblePosition( );
				int pivotColDisplayItem = pivotHeader.VisiblePosition;

				foreach ( ColumnHeader initial in initialSelection.Columns )
				{
					colDisplayItem = initial.VisiblePosition;

					// Items from the first selection outside the pivot-to-this range stay
					// selected; those inside it are already covered by the range above.
					if ( thisColDisplayItem > pivotColDisplayItem )
					{
						// If the other item is not in the new selection rect, than
						// it is still selected.
						//
						if ( colDisplayItem < pivotColDisplayItem 
							|| colDisplayItem > thisColDisplayItem )
						{				
							newSelection.Columns.InternalAdd( initial );
						}
					}
					else
					{
						// If the other item is not in the new selection rect, than
						// it is still selected.
						//
						if ( colDisplayItem < thisColDisplayItem 
							|| colDisplayItem > pivotColDisplayItem )
						{				
							newSelection.Columns.InternalAdd( initial );
						}
					}
				}

				UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
				
				if ( null != grid )
				{
					// Merge the currently selected rows and cells into the new selection.
					//
					foreach ( UltraGridRow initRow in grid.Selected.Rows )
						newSelection.Rows.InternalAdd( initRow );

					foreach ( UltraGridCell initCell in grid.Selected.Cells )
						newSelection.Cells.InternalAdd( initCell );
				}
			}
		}
		#endregion CalcSelectionRange

		#region InternalSelect

		internal override void InternalSelect( bool value )
		{			
			// Nothing happens if the state is unchanged, so notifications only fire on a real
			// change.
			if ( this.selectedValue != value )
			{				
				this.selectedValue = value;

				UltraGridColumn column = this.Column;
				UltraGridGroup group = column.GroupResolved;

				// here we need to handle the selecting and deselecting the group headers
				// that are associated with this column
				//
				if ( null != group )
				{
					// Clearing a column always clears its group header.
					if ( false == value )
					{
						group.Header.SetSelectedFlag( value );						
					}
                    // If a column is being selected, then select the group
                    // if all the other columns are already selected.
                    //
                    else
                    {
                        // Selecting a column selects the group header only when every column in
                        // the group is selected.
                        bool select = true;

						foreach ( UltraGridColumn tmp in group.ColumnsResolved )
                        {
                            if ( ! tmp.Header.Selected )
                            {
                                select = false;
                                break;
                            }
                        }

                        if ( select )
                            group.Header.SetSelectedFlag( value );
                    }
				}

				column.NotifyPropChange( PropertyIds.Selected );

				// Cells draw the selected column differently, so their cached child elements are
				// marked stale.
				column.BumpCellChildElementsCacheVersion( );
			}
		}
		#endregion InternalSelect

		#region GetColumn

		internal override UltraGridColumn GetColumn()
		{
			return this.column;
		}
		#endregion GetColumn

		
		#region DefaultVisiblePosition

		internal override int DefaultVisiblePosition
		{
			get
			{
				if ( null == this.column || null == this.column.Band )
					return -1;

				// The grid may choose the default position; without a grid the column index is
				// used.
				UltraGridBase gridBase = this.column.GetGrid( );

				if ( null != gridBase )
					return gridBase.GetDefaultColumnHeaderVisiblePosition( this.column );

				return this.column.Index;
			}
		}

		#endregion // DefaultVisiblePosition

		#region VisiblePosition

		/// <summary>
		/// Gets or sets the relative position in the band's visible columns collection. ColumnHeaders will automatically
		/// synchronize their visible positions to match the position of their associated column.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting a header can be accomplished either through the <b>VisiblePosition</b> property or using the <b>SetVisiblePosition</b> method.</p>
		/// <seealso cref="SetVisiblePosition"/>
		/// </remarks>
		public override int VisiblePosition
		{
			get 
			{	
				if (null != this.column && null != this.column.Band )
				{
					// serializedPos is not used; the live position of the column comes first.
					int serializedPos     = this.SerializedVisiblePosition;

					// Rely on the column's visible position instead of having
					// to try and sync the visible pos.
					//
					int actualColumnVisPos = this.column.InternalGetVisiblePosition();

					// A negative column position falls back to the stored visiblePos.
					if (actualColumnVisPos >= 0)
						return actualColumnVisPos;
				}

				return this.visiblePos;
			}
			set
			{
				this.SetVisiblePosition( value, false );
			}
		}

		/// <summary>
		/// Sets the relative position in the band's visible columns collection. ColumnHeaders will automatically
		/// synchronize their visible positions to match the position of their associated column.
		/// </summary>
		/// <param name="visiblePosition">The new visible position for this column.</param>
		/// <param name="raiseColPosChangedNotifications">Determines whether to raise the BeforeColPosChanged and AfterColPosChanged events if the visible position has actually changed.</param>
		/// <remarks>
		/// <para class="body">
		/// Setting a header can be accomplished either through the <b>VisiblePosition</b> property or using the <b>SetVisiblePosition</b> method.
		/// </para>
		/// </remarks>
		public void SetVisiblePosition( int visiblePosition, bool raiseColPosChangedNotifications )			
		{
			// With no column or band the position is only stored, to be applied later.
			if ( null == this.column || null == this.column.Band )
			{
				this.visiblePos = visiblePosition;
				return;
			}
			else
			{
				ColumnHeader [] affectedHeaders = new ColumnHeader[] { this };
            
				// If the raiseColPosChangedNotifications flag is true then raise BeforeColPosChanged and AfterColPosChanged
				// events if the visible position physically changes.
				// 
				bool fireEvents = false;
				if ( raiseColPosChangedNotifications )
				{
					UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
					int origVisiblePos = this.column.InternalGetVisiblePosition( );

					// The events fire only when asked for, when the position really changes and
					// when there is a grid.
					if ( origVisiblePos != visiblePosition && null != grid )
					{
						// Signal that the column position is about to change
						// by raising the BeforeColPosChanged event
						// 
						BeforeColPosChangedEventArgs e = new BeforeColPosChangedEventArgs( 
							PosChanged.Moved, affectedHeaders, PosChangedType.Moved );
						grid.FireBeforeColPosChanged( e );

						fireEvents = true;
					}
				}

				// Change the visible position now.
				this.column.InternalSetVisiblePosition( visiblePosition );
            
				// sync up the column and ourself
				base.VisiblePosition = this.column.InternalGetVisiblePosition( );

				if ( fireEvents )
				{
					// We need to raise AfterColPosChanged event
					// 
					AfterColPosChangedEventArgs e = new AfterColPosChangedEventArgs( 
						PosChanged.Moved, affectedHeaders, PosChangedType.Moved );
					// The grid is looked up again after the move.
					UltraGridBase grid1 = null != this.Layout ? this.Layout.Grid : null;
					if ( null != grid1 ) 
						grid1.FireAfterColPosChanged( e );
				}
			}
		}

		protected override bool ShouldSerializeVisiblePosition()
		{
			if ( null != this.column )
			{
				// Columns in a group do not serialize their own position.
				if ( null != this.column.Group || 0 != this.column.GroupId )
					return false;
			}

			int defaultVP = this.DefaultVisiblePosition;

			return defaultVP >= 0 || this.SerializedVisiblePosition >= 0;
		}
		#endregion // VisiblePosition

		#region SizeResolved

		/// <summary>
		/// Returns the size of the header.
		/// </summary>
		[Browsable( false )]	
		[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
		public override Size SizeResolved
		{
			get
			{
				UltraGridBand band = this.Band;

				if ( null == band )
					return Size.Empty;

				if ( band.UseRowLayoutResolved )
				{
					// Use the CachedItemRectHeader rect which 
					// is where the header is currently located in.
					//
					return this.Column.RowLayoutColumnInfo.CachedItemRectHeader.Size;

				}

				return new Size( this.Column.Width, this.Height );
			}
		}

		#endregion // SizeResolved

        #region HiddenResolved

		internal bool HiddenResolved
		{
			get 
			{
				UltraGridColumn col = this.Column;
				UltraGridBand band = this.Band;

				if ( null != band && null != col )
				{
					if ( band.UseRowLayoutResolved )
					{
						// In row layout the header is hidden when the label position is None;
						// otherwise it is hidden when the band hides column headers.
						if ( LabelPosition.None		== col.RowLayoutColumnInfo.LabelPositionResolved )
							return true;
					}
					// If the colheaders are turned off.
					//
					else if ( ! band.ColHeadersVisible )
						return true;
				}
				
				return false;
			}
		}		
		#endregion //HiddenResolved

		#region DefaultTextOrientation

		internal override TextOrientationInfo DefaultTextOrientation
		{
			get 
			{ 
				UltraGridBand band = this.Band;

				if( null == band )
					return null;

				return band.ColumnHeaderTextOrientationResolved;
			}
		}
		#endregion DefaultTextOrientation

        #region ShouldSerialize
		internal protected override bool ShouldSerialize()
		{
			return base.ShouldSerialize( ) ||
				this.ShouldSerializeCheckBoxAlignment( ) ||
				this.ShouldSerializeCheckBoxSynchronization( ) ||
				this.ShouldSerializeCheckBoxVisibility( );
		}
        #endregion ShouldSerialize
  
        #region Reset

		/// <summary>
		/// Resets all properties to their default values
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetCheckBoxAlignment( );
			this.ResetCheckBoxSynchronization( );
			this.ResetCheckBoxVisibility( );
		}

        #endregion // Reset

		#region CheckBoxVisibility

		/// <summary>
		/// Determines whether the checkbox of all the column and group header elements in the band should be visible or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used to determine whether column and group header's should display a checkbox. By default, the resolved value of this property is the same as the CheckBoxVisibility property of the band.</p>
		/// <p class="body">When determining whether a checkbox in the header should display, the grid will first verify whether the CheckBoxVisibility property is set. If it is, the value of that property will either always display the checkbox, or display it only if the cell's editor is the CheckEditor. If this header property is not set, then the associated band's HeaderCheckBoxVisibility property will be used. </p>
		/// </remarks>
		/// <seealso cref="CheckBoxVisibilityResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HeaderCheckBoxVisibility"/>
		[LocalizedDescription("LD_HeaderCheckBoxVisibility")]
		public HeaderCheckBoxVisibility CheckBoxVisibility
		{
			get
			{
				return this.checkBoxVisibility;
			}
			set
			{
				if ( this.checkBoxVisibility != value )
				{
					// Values not defined in the enum are rejected before they are stored.
					GridUtils.ValidateEnum( typeof( HeaderCheckBoxVisibility ), value );

					this.checkBoxVisibility = value;

					this.DirtyHeaderUIElements(null);

					this.NotifyPropChange( PropertyIds.HeaderCheckBoxVisibility );
				}
			}
		}

		private bool ShouldSerializeCheckBoxVisibility( )
		{
			return HeaderCheckBoxVisibility.Default != this.checkBoxVisibility;
		}

		/// <summary>
		/// Resets the CheckBoxVisibility property to its default value.
		/// </summary>
		public void ResetCheckBoxVisibility( )
		{
			this.CheckBoxVisibility = HeaderCheckBoxVisibility.Default;
		}

		#endregion // CheckBoxVisibility
		
		#region CheckBoxAlignment

		/// <summary>
		/// Determines the location of the Header CheckBox in the Column or Group Header.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used when determining where to position the checkbox. By default, the resolved value of this property is the same as the CheckBoxAlignment property of the associated band. </p>
		/// <p class="body">When determining where to display the checkbox, the grid will first verify whether the CheckBoxAlignment property is set. If it is, the value of that property will control how the checkbox is displayed. If this header property is not set, then the associated band's HeaderCheckBoxAlignment property will be used. </p>
		/// </remarks>
		/// <seealso cref="CheckBoxAlignmentResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HeaderCheckBoxAlignment"/>
		[LocalizedDescription("LD_HeaderCheckBoxAlignment")]
		public HeaderCheckBoxAlignment CheckBoxAlignment
		{
			get
			{
				return this.checkBoxAlignment;
			}
			set
			{
				if ( this.checkBoxAlignment != value )
				{
					GridUtils.ValidateEnum( typeof( HeaderCheckBoxAlignment ), value );

					this.checkBoxAlignment = value;

					// need to dirty metrics
					//
					StyleUtils.DirtyCachedPropertyVals( this.Band );

					this.DirtyHeaderUIElements(null);

					this.NotifyPropChange( PropertyIds.HeaderCheckBoxAlignment );
				}
			}
		}

		private bool ShouldSerializeCheckBoxAlignment( )
		{
			return HeaderCheckBoxAlignment.Default != this.checkBoxAlignment;
		}

		/// <summary>
		/// Resets the CheckBoxAlignment property to its default value.
		/// </summary>
		public void ResetCheckBoxAlignment( )
		{
			this.CheckBoxAlignment = HeaderCheckBoxAlignment.Default;
		}

		#endregion // CheckBoxAlignment

		#region CheckBoxSynchronization

		/// <summary>
		/// Determines how the Check Box's state is synchronized with the grid items.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used to determine which rows to synchronize the checkbox with. By default, the resolved value of this property is the same as the CheckBoxSynchronization property of the associated band. </p>
		/// <p class="body">When determining which rows to synchronize with, the grid will first verify whether the CheckBoxSynchronization property is set. If it is, the value of that property will control the synchronization.
		/// If this header property is not set, then the associated band's HeaderCheckBoxSynchronization property will be used. </p>
		/// </remarks>
		/// <seealso cref="CheckBoxSynchronizationResolved"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HeaderCheckBoxSynchronization"/>
		[LocalizedDescription("LD_HeaderCheckBoxSynchronization")]
		public HeaderCheckBoxSynchronization CheckBoxSynchronization
		{
			get
			{
				return this.checkBoxSynchronization;
			}
			set
			{
				if ( this.checkBoxSynchronization != value )
				{
					GridUtils.ValidateEnum( typeof( HeaderCheckBoxSynchronization ), value );

					this.checkBoxSynchronization = value;

					this.NotifyPropChange( PropertyIds.HeaderCheckBoxSynchronization );
				}
			}
		}

		private bool ShouldSerializeCheckBoxSynchronization( )
		{
			return HeaderCheckBoxSynchronization.Default != this.checkBoxSynchronization;
		}

		/// <summary>
		/// Resets the CheckBoxSynchronization property to its default value.
		/// </summary>
		public void ResetCheckBoxSynchronization( )
		{
			this.CheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
		}

		#endregion // CheckBoxSynchronization

		#region CheckBoxVisibilityResolved

		/// <summary>
		/// Returns the CheckBoxVisibility resolved against the HeaderCheckBoxVisibility property of the  band.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default, the resolved value of this property will be the same as the band's CheckBoxVisibility property. If this property is set to other than Default, then the band's HeaderCheckBoxVisibility setting will be overridden.
		/// </p>
		/// </remarks>
		/// <seealso cref="CheckBoxVisibility"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HeaderCheckBoxVisibility"/>
		/// <seealso cref="CheckBoxAlignment"/>
		/// <seealso cref="CheckBoxAlignmentResolved"/>
		/// <seealso cref="CheckBoxSynchronization"/>
		/// <seealso cref="CheckBoxSynchronizationResolved"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public HeaderCheckBoxVisibility CheckBoxVisibilityResolved
		{
			get
			{
				// A value other than Default on the header wins. Then the band's value is used,
				// and with no band the checkbox is never shown.
				if ( this.ShouldSerializeCheckBoxVisibility( ) )
					return this.checkBoxVisibility;
				
				if ( null != this.Band )
					return this.Band.HeaderCheckBoxVisibilityResolved;

				return HeaderCheckBoxVisibility.Never;
			}
		}

		#endregion // CheckBoxVisibilityResolved

		#region CheckBoxAlignmentResolved

		/// <summary>
		/// Returns the CheckBoxAlignment resolved against the HeaderCheckBoxAlignment property of the  band.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default, the resolved value of this property will be the same as the band's CheckBoxAlignment property. If this property is set to other than Default, then the band's HeaderCheckBoxAlignment setting will be overridden.
		/// </p>
		/// </remarks>
		/// <seealso cref="CheckBoxAlignment"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HeaderCheckBoxAlignment"/>
		/// <seealso cref="CheckBoxVisibility"/>
		/// <seealso cref="CheckBoxVisibilityResolved"/>
		/// <seealso cref="CheckBoxSynchronization"/>
		/// <seealso cref="CheckBoxSynchronizationResolved"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public HeaderCheckBoxAlignment CheckBoxAlignmentResolved
		{
			get
			{
				HeaderCheckBoxAlignment headerCheckBoxAlignment = HeaderCheckBoxAlignment.Default;
				
				if ( this.ShouldSerializeCheckBoxAlignment( ) )
				{
					// Centre alignment is kept only when there is no caption; with a caption the
					// checkbox would cover the text, so it moves to the side based on the text
					// direction.
					if ( this.checkBoxAlignment == HeaderCheckBoxAlignment.Center && this.Caption.Length > 0 )
						return this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;
					else
						return this.checkBoxAlignment;
				}
				
				if ( null != this.Band )
				{
					headerCheckBoxAlignment = this.Band.HeaderCheckBoxAlignmentResolved;
					if ( HeaderCheckBoxAlignment.Default == headerCheckBoxAlignment )
						headerCheckBoxAlignment = this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;

					if ( headerCheckBoxAlignment == HeaderCheckBoxAlignment.Center && this.Caption.Length > 0 )
						headerCheckBoxAlignment = this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;

					return headerCheckBoxAlignment;
				}
				
				return this.DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved;
			}
		}

		#endregion // CheckBoxAlignmentResolved

		#region CheckBoxSynchronizationResolved

		/// <summary>
		/// Returns the CheckBoxSynchronization resolved against the HeaderCheckBoxSynchronization property of the  band.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default, the resolved value of this property will be the same as the band's CheckBoxSynchronization property. If this property is set to other than Default, then the band's HeaderCheckBoxSynchronization setting will be overridden.
		/// </p>
		/// </remarks>
		/// <seealso cref="CheckBoxSynchronization"/>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.UltraGridBand.HeaderCheckBoxSynchronization"/>
		/// <seealso cref="CheckBoxVisibility"/>
		/// <seealso cref="CheckBoxVisibilityResolved"/>
		/// <seealso cref="CheckBoxAlignment"/>
		/// <seealso cref="CheckBoxAlignmentResolved"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public HeaderCheckBoxSynchronization CheckBoxSynchronizationResolved
		{
			get
			{
				HeaderCheckBoxSynchronization headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
				
				// A header with no visible checkbox never synchronizes.
				if ( ! this.IsHeaderCheckBoxVisible )
				{
					headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.None;
				}
				else if ( this.ShouldSerializeCheckBoxSynchronization( ) )
					headerCheckBoxSynchronization = this.checkBoxSynchronization;
				else if ( null != this.Band )
					headerCheckBoxSynchronization = this.Band.HeaderCheckBoxSynchronizationResolved;				

				// Default resolves to RowsCollection only for CheckEditor columns, and to None
				// otherwise.
				if ( HeaderCheckBoxSynchronization.Default == headerCheckBoxSynchronization )
				{
					// Don't synchronize based on rows when editor is not CheckEditor.
					// 
					if ( null != this.column && this.column.Editor is CheckEditor )
						headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.RowsCollection;
					else
						headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.None;
				}

				// Columns that are part of the fixed headers don't have a rows collection.
				// So change them to synchronize based on band.
				// 
				if ( HeaderCheckBoxSynchronization.RowsCollection == headerCheckBoxSynchronization 
					&& this.Band.HeaderPlacementResolved == HeaderPlacement.FixedOnTop )
				{
					headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.Band;
				}
				
				return headerCheckBoxSynchronization;
			}
		}

		#endregion // CheckBoxSynchronizationResolved

		#region DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved

		private HeaderCheckBoxAlignment DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved
		{
			get
			{
				// With an empty caption the checkbox is centred. Horizontal or unset text puts it
				// on the left, and vertical text puts it on top.
				if ( this.Caption.Length == 0 )
					return HeaderCheckBoxAlignment.Center;

				return null == this.TextOrientationResolved || TextFlowDirection.Horizontal == this.TextOrientationResolved.FlowDirection 
					? HeaderCheckBoxAlignment.Left : HeaderCheckBoxAlignment.Top;
			}
		}

		#endregion // DefaultHeaderCheckBoxAlignmentBasedOnTextOrientationResolved

		#region GetHeaderUIElements

		internal List<HeaderUIElement> GetHeaderUIElements( RowsCollection rows )
		{
			List<HeaderUIElement> list = new List<HeaderUIElement>( );

			// Returns an empty list, never null, when the UI has not been built.
			if ( null == this.Layout || null == this.Layout.UIElementInternal || null == this.column )
				return list;

			DataAreaUIElement dataAreaUIElem = 
				this.Layout.UIElementInternal.GetDescendant( typeof( DataAreaUIElement ) ) as DataAreaUIElement;

			if ( null == dataAreaUIElem )
				return list;

			foreach ( UIElement headersCollectionElem in dataAreaUIElem.ChildElements )
			{
				if ( ! ( headersCollectionElem is RowColRegionIntersectionUIElement ) )
					continue;
						
				foreach ( UIElement container in headersCollectionElem.ChildElements )
				{
					UltraGridBand band = this.Band;

					// When headers are drawn with the rows, they are found under card labels or
					// row cell areas; otherwise they are found in the band headers element.
					if ( null != band && ! band.ColHeadersVisibleInSeparateAreaResolved )
					{
						if ( band.CardView && container is CardAreaUIElement )
						{
							foreach ( UIElement sr in container.ChildElements )
							{
								if ( sr is CardAreaScrollRegionUIElement )
								{
									foreach ( UIElement cla in sr.ChildElements )
									{
										if ( cla is CardLabelAreaUIElement )
										{
											foreach ( UIElement label in cla.ChildElements )
											{
												CardLabelUIElement cardLabel = label as CardLabelUIElement;
												if ( null != cardLabel && cardLabel.Header.Column == this.column )
													list.Add( cardLabel );
											}
										}
									}
								}
							}

							continue;
						}

						// non card view band
						RowUIElement row = container as RowUIElement;

						// A null rows value matches headers in every rows collection.
						if ( null != row && ( null == rows || row.GetContext( typeof( RowsCollection ) ) == rows ) )
						{
							foreach ( UIElement ruie in row.ChildElements )
							{
								if ( ruie is RowCellAreaUIElement )
								{
									foreach ( UIElement cuie in ruie.ChildElements )
									{
										HeaderUIElement cellUIElem = cuie as HeaderUIElement;

										if ( null != cellUIElem && cellUIElem.Header.Column == this.column )
											list.Add( cellUIElem );
									}
								}
							}
						}
					}
					else
					{	
						BandHeadersUIElement headersUIE = container as BandHeadersUIElement;
						if ( null != headersUIE && ( null == rows || headersUIE.GetContext( typeof( RowsCollection ) ) == rows ) )
						{
							foreach ( UIElement cuie in headersUIE.ChildElements )
							{
								HeaderUIElement cellUIElem = cuie as HeaderUIElement;

								if ( null != cellUIElem && cellUIElem.Header.Column == this.column )
									list.Add( cellUIElem );
							}
						}
					}
				}
			}

			return list;
		}

		internal void DirtyHeaderUIElements( RowsCollection rows )
		{
			List<HeaderUIElement> list = this.GetHeaderUIElements( rows );
			foreach ( HeaderUIElement headerUIE in list )
				headerUIE.DirtyChildElements( );
		}
		
		#endregion // GetHeaderUIElements

		#region ContainsVisibleHeaderCheckBoxOnLeftOrRight

		internal bool ContainsVisibleHeaderCheckBoxOnLeftOrRight
		{
			get
			{
				HeaderCheckBoxAlignment align = this.CheckBoxAlignmentResolved;
				
				// Centre also counts, because a centred checkbox also takes horizontal space.
				return ! this.HiddenResolved && this.IsHeaderCheckBoxVisible 
					&& ( HeaderCheckBoxAlignment.Left == align || HeaderCheckBoxAlignment.Right == align
					|| HeaderCheckBoxAlignment.Center == align );
			}
		}

		#endregion // ContainsVisibleHeaderCheckBoxOnLeftOrRight

		#region IsHeaderCheckBoxVisible

		internal bool IsHeaderCheckBoxVisible
		{
			get
			{
				HeaderCheckBoxVisibility visibility = this.CheckBoxVisibilityResolved;
				return HeaderCheckBoxVisibility.Always == visibility 
					|| ( HeaderCheckBoxVisibility.WhenUsingCheckEditor == visibility && null != this.column && this.column.Editor is CheckEditor );
			}
		}

		#endregion // IsHeaderCheckBoxVisible

		#region InitializeFrom

		internal override void InitializeFrom( HeaderBase source, PropertyCategories propertyCategories )
		{
			// Only the checkbox fields are copied here; the base copies the rest according to the
			// categories.
			base.InitializeFrom( source, propertyCategories );

			ColumnHeader sourceHeader = source as ColumnHeader;

			if ( null != sourceHeader )
			{
				this.checkBoxAlignment = sourceHeader.checkBoxAlignment;
				this.checkBoxSynchronization = sourceHeader.checkBoxSynchronization;
				this.checkBoxVisibility = sourceHeader.checkBoxVisibility;
			}
		}

		#endregion // InitializeFrom

		#region RowFilterDropDownOwner private class

		/// <summary>
		/// The owner the filter drop-down value list uses for this header. rows may be null in
		/// all-rows mode.
		/// </summary>
		internal class RowFilterDropDownOwner : IValueListOwner
		{
			private ColumnHeader columnHeader;
			private ColumnFiltersCollection columnFilters;
			private RowsCollection rows = null;

			internal RowFilterDropDownOwner( ColumnHeader columnHeader,
				ColumnFiltersCollection columnFilters,
				RowsCollection rows )
			{
				if ( columnHeader == null )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_108"),  SR.GetString("LE_ArgumentNullException_321") );

				if ( columnFilters == null )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_110") , SR.GetString("LE_ArgumentNullException_322") );

				this.columnFilters = columnFilters;
				this.columnHeader = columnHeader;
				this.rows = rows;
			}

			internal ColumnHeader ColumnHeader
			{
				get
				{
					return this.columnHeader;
				}
			}

			Control IValueListOwner.Control
			{
				get
				{
					UltraGridBase grid =  this.ColumnHeader.Band.Layout.Grid;
					return null != grid ? grid.ControlForGridDisplay : null;
				}
			}

			IUltraControl IValueListOwner.UltraControl
			{
				get
				{
					UltraGridLayout layout = this.ColumnHeader.Layout;
					return null == layout ? null : layout.Grid;
				}
			}

			Control IValueListOwner.EditControl
			{
				get
				{
					return null;
				}
			}

			System.Windows.Forms.ImageList IValueListOwner.ImageList
			{
				get
				{
					return this.ColumnHeader.Band.Layout.Grid.ImageList;
				}
			}

			ValueListsCollection IValueListOwner.ValueLists
			{
				get
				{
					return null;
				}
			}

			void IValueListOwner.OnListGotFocus()
			{
			}

			void IValueListOwner.ResolveValueListAppearance( ref AppearanceData appData,
				AppearancePropFlags requestedProps )
			{
				// Font and background image settings don't apply to the drop down.
				//
				requestedProps &= ~( AppearancePropFlags.FontData | AppearancePropFlags.ImageBackground
					| AppearancePropFlags.ImageBackgroundStyle );

				requestedProps &= ~( AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStretchMargins );

				ResolveAppearanceContext context = 
					new ResolveAppearanceContext( typeof( UltraGridLayout ), requestedProps );

				this.ColumnHeader.Band.Layout.ResolveColors( ref appData,
					ref context, SystemColors.Window, SystemColors.WindowFrame,
					SystemColors.WindowText, false );

				// call resolve appearance on the layout to pick up any constant
				// appearance settings
				//
				this.ColumnHeader.Band.Layout.ResolveAppearance( ref appData, ref context );
			}

			System.Drawing.Size IValueListOwner.SizeOfImages
			{
				get
				{
					return new System.Drawing.Size( 0, 0 );
				}
			}

			bool IValueListOwner.IsDropDownList
			{
				get
				{
					return true;
				}
			}

			void IValueListOwner.OnCloseUp()
			{
				// Set the focus back to the grid
				UltraGridBase grid = ((IValueListOwner)this).Control as UltraGridBase;

				if ( null != grid )
				{
					try
					{
						// The UI permission is asserted only for the grid's own type, and only
						// where assertion is possible.
						if ( DisposableObject.HasSamePublicKey( grid.GetType( ) ) )
						{
							UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

							if ( Utilities.CanAssert )							
								uiPermission.Assert( );	
						}
						
						grid.Focus( );
					}
					catch { }
				}

				if ( null != this.ColumnHeader )
					this.ColumnHeader.InvalidateItem();
			}

			void IValueListOwner.OnSelectedItemChanged()
			{
			}

			ScrollBarLook IValueListOwner.ScrollBarLook
			{
				get
				{
					UltraGrid grid = ((IValueListOwner)this).Control as UltraGrid;

					UltraGridLayout layout = null != grid ? grid.DisplayLayout : null;

					return null != layout ? layout.ScrollBarLook : null;
				}
			}	

			ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
			{
				get
				{
					return ScrollBarViewStyle.Default;
				}
			}

			EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
			{
				get
				{
					return EmbeddableElementDisplayStyle.Default;
				}
			}

			/// <summary>
			/// Returns false when the event is cancelled or the dialog does not end with OK. A
			/// dialog made visible by a handler counts as true.
			/// </summary>
			internal static bool ShowCustomFilterDialogHelper( ColumnFilter columnFilter, RowsCollection rows )
			{
				bool returnValue = true;
				UltraGridColumn column = columnFilter.Column;
				UltraGridBase grid = column.Layout.Grid;

				CustomRowFiltersDialog dialog = null; 

				try
				{
					dialog = new CustomRowFiltersDialog(grid);

					dialog.InitializeDialog( column, columnFilter, rows );

					BeforeCustomRowFilterDialogEventArgs e = new BeforeCustomRowFilterDialogEventArgs( 
						column,
						null != rows && RowFilterMode.AllRowsInBand != rows.Band.RowFilterModeResolved ? rows.TopLevelRowsCollection : null,
						dialog );

					grid.FireCommonEvent( CommonEventIds.BeforeCustomRowFilterDialog, e );
					if ( e.Cancel )
						return false;

					if ( !dialog.Visible )
					{						
						DialogResult result;
						
						// For other grid types the auto-closing of drop-downs is suspended while
						// the modal dialog is open, and always resumed.
						if ( grid is UltraGrid )
							result = dialog.InternalShowDialog( );
						else
						{
							// The DropDownManager will close any open dropdown
							// (such as the filters dropdown) when the form is
							// activated. In this case, we don't want it to close
							// the filters dropdown.
							//
							try
							{
								DropDownManager.SuspendAutoCloseUp();

								result = dialog.InternalShowDialog( );
							}
							finally
							{
								DropDownManager.ResumeAutoCloseUp();
							}
						}

						if ( DialogResult.OK != result )
							returnValue = false;
					}
				}
				finally
				{
					if ( dialog != null )
					{
						dialog.Dispose();
					}
					dialog = null;
				}
				return returnValue;
			}

			void IValueListOwner.OnSelectionChangeCommitted()
			{
				UltraGridBase grid = this.Grid;
				
				if ( null == grid )
					return;

				int index = ((IValueList)grid.FilterDropDown).SelectedItemIndex;
                
				// An index out of range, for example -1 when nothing is selected, is ignored.
				if ( index < 0 || index >= grid.FilterDropDown.ValueListItems.Count )
					return;

				ValueListItem item = grid.FilterDropDown.ValueListItems[index];

				// Only update the column filter if columnFilters has been passed in.
				//
				if ( null != this.columnFilters )
				{
					string text = item.DisplayText;              

					string dataValue = item.DataValue as string;

					// For the special entries (All, Blanks, NonBlanks, Custom) the data value is
					// used as the text, so the matching below does not depend on the display text.
					if ( ! string.IsNullOrEmpty( dataValue ) )
					{
						if ( GridUtils.IsSameString( UltraGridBand.FilterAllText, dataValue ) ||
							GridUtils.IsSameString( UltraGridBand.FilterBlanks, dataValue ) ||
							GridUtils.IsSameString( UltraGridBand.FilterNonBlanks, dataValue ) || 
							GridUtils.IsSameString( UltraGridBand.FilterCustomText, dataValue ) )
							text = dataValue;
					}

					if ( text == null )
						text = "";

					ColumnFilter origColumnFilter = this.columnFilters[ this.ColumnHeader.Column ];
					ProcessColumnFilterSelection( origColumnFilter, this.rows, text,
						item is FilterValueListItem ? UltraGridBase.StaticFilterDataObject : item.DataValue );
				}

				IValueList filterDropDown = grid.FilterDropDown;
				// The list is closed explicitly only when it has already closed itself.
				if ( null != filterDropDown && filterDropDown.IsDroppedDown == false )
					( (IValueListOwner)this ).OnCloseUp( );

				// Invalidate the header since the filter icon in it may need updating.
				//
				if ( null != this.ColumnHeader )
					this.ColumnHeader.InvalidateItem( );
			}

			private UltraGridBase Grid
			{
				get
				{
					ColumnHeader tmp = this.ColumnHeader;
					if ( null == tmp )
						return null;
					UltraGridBand tmp2 = tmp.Band;
					if ( null == tmp2 )
						return null;
					UltraGridLayout tmp3 = tmp2.Layout;
					if ( null == tmp3 )
						return null;

					return tmp3.Grid;
				}
			}

			internal static void ProcessColumnFilterSelection( ColumnFilter origColumnFilter, 
				RowsCollection rows, string text, object dataValue )
			{
				// Clone the orig one, only apply the filter when one of the items
				// is selected from the drop down list.
				//
				ColumnFilter columnFilter = origColumnFilter.Clone( );

				bool applyAndClearRowFilter = true;

				if ( dataValue is FilterCondition )
				{
					columnFilter.ClearFilterConditions( );
					columnFilter.FilterConditions.Add( (FilterCondition)dataValue );
				}
				else if ( dataValue is ColumnFilter )
					columnFilter.InitializeFrom( (ColumnFilter)dataValue );
				else if ( ( dataValue == UltraGridBase.StaticFilterDataObject ) )
				{
					if ( GridUtils.IsSameString( UltraGridBand.FilterAllText, text ) )
						columnFilter.ClearFilterConditions();

					else if ( GridUtils.IsSameString( UltraGridBand.FilterBlanks, text ) )
					{
						columnFilter.ClearFilterConditions();
						// Blanks matches DBNull, null or the empty string, combined with Or.
						columnFilter.FilterConditions.Add( FilterComparisionOperator.Equals, DBNull.Value );
						columnFilter.FilterConditions.Add( FilterComparisionOperator.Equals, (SpecialFilterOperand)null );
						columnFilter.FilterConditions.Add( FilterComparisionOperator.Equals, "" );
						columnFilter.LogicalOperator = FilterLogicalOperator.Or;
					}

					else if ( GridUtils.IsSameString( UltraGridBand.FilterNonBlanks, text ) )
					{
						columnFilter.ClearFilterConditions();
						// NonBlanks excludes all three of these, combined with And.
						columnFilter.FilterConditions.Add( FilterComparisionOperator.NotEquals, DBNull.Value );
						columnFilter.FilterConditions.Add( FilterComparisionOperator.NotEquals, (SpecialFilterOperand)null );
						columnFilter.FilterConditions.Add( FilterComparisionOperator.NotEquals, "" );
						columnFilter.LogicalOperator = FilterLogicalOperator.And;
					}

					else if ( GridUtils.IsSameString( UltraGridBand.FilterCustomText, text ) )
					{
						// The custom dialog edits the clone; it is applied only on OK.
						applyAndClearRowFilter = RowFilterDropDownOwner.ShowCustomFilterDialogHelper( columnFilter, rows );
					}
					// Using a case-insensitive comparison
					else if ( string.Compare( text, UltraGridBand.FilterNonErrors, true, CultureInfo.CurrentCulture ) == 0 )
					{
						columnFilter.ClearFilterConditions();
						columnFilter.FilterConditions.Add( new DataErrorFilterCondition( false ) );
						columnFilter.LogicalOperator = FilterLogicalOperator.Or;
					}
					else if ( string.Compare( text, UltraGridBand.FilterErrors, true, CultureInfo.CurrentCulture ) == 0 )
					{
						columnFilter.ClearFilterConditions();
						columnFilter.FilterConditions.Add( new DataErrorFilterCondition( true ) );
						columnFilter.LogicalOperator = FilterLogicalOperator.Or;
					}
				}
				else
				{
					// Any other item filters on equality with its data value.
					columnFilter.ClearFilterConditions();
					columnFilter.FilterConditions.Add( FilterComparisionOperator.Equals, dataValue );
				}

				if ( applyAndClearRowFilter )
				{
					UltraGridBand band = origColumnFilter.Column.Band;
					// In all-rows mode for a child band no rows collection is passed, so the
					// filter applies across the whole band.
					if ( !band.IsRootBand && RowFilterMode.AllRowsInBand == band.RowFilterModeResolved )
					{
						UltraGridFilterRow.ApplyNewFiltersHelper( origColumnFilter, columnFilter, 
							null != rows ? rows.FilterRow : null, null );
					}
					else
					{
						UltraGridFilterRow.ApplyNewFiltersHelper( origColumnFilter, columnFilter, 
							null != rows ? rows.FilterRow : null, rows );
					}
				}
			}
		}

		#endregion // RowFilterDropDownOwner private class	

		#region ColumnHeaderAccessibleObject
		/// <summary>
		/// Provides accessibility support for the <see cref="ColumnHeader"/>
		/// objects in a <see cref="HeadersCollection"/>.
		/// This implementation is based on MSAA accessibility.
		/// </summary>
		public class ColumnHeaderAccessibleObject : HeaderAccessibleObjectBase
		{
			/// <summary>
			/// Creates an instance of a ColumnHeaderAccessibleObject.
			/// </summary>
			/// <param name="columnHeader"><see cref="ColumnHeader"/> that is 
			/// the parent of this accessible object</param>
			/// <param name="parent">The accessible <see cref="HeadersCollection"/>
			/// object which contains this accessible object</param>
			public ColumnHeaderAccessibleObject(ColumnHeader columnHeader, HeadersCollection.HeadersAccessibleObject parent) :
				base(columnHeader, parent)
			{}
			#region Base Class Overrides
			/// <summary>
			/// AccessibleObject.DefaultAction. Returns the default action if they
			/// exist.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if (this.IsSortingAllowed)
						return SR.GetString("DefaultAction_SortColumn");

					return null;
				}
			}

			/// <summary>
			/// Performs the default action related to the column header object.
			/// </summary>
			public override void DoDefaultAction()
			{
				if (this.IsSortingAllowed)
				{
					this.Column.ClickSortIndicator();
					this.GetMarshallingControl().Invalidate();
				}
			}

			/// <summary>
			/// AccessibleObject.GetChild. The column headers don't support hot tracking
			/// </summary>
			/// <param name="index">Index of the child</param>
			/// <returns>Null</returns>
			/// <remarks>
			/// <p>The entire column header is considered a button and does not support hot tracking.</p>
			/// </remarks>
			public override AccessibleObject GetChild(int index)
			{
				return null;
			}

			/// <summary>
			/// Returns the number of child elements of the column header - 0.
			/// </summary>
			/// <returns>0</returns>
			/// <remarks>
			/// <p>The entire column header is considered a button and does not support hot tracking.</p>
			/// </remarks>
			public override int GetChildCount()
			{
				return 0;
			}

			/// <summary>
			/// AccessibleObject.GetFocused. The column headers don't support hot tracking
			/// </summary>
			/// <returns>Null</returns>
			/// <remarks>
			/// <p>The entire column header is considered a button and does not support hot tracking.</p>
			/// </remarks>
			public override AccessibleObject GetFocused()
			{
				return null;
			}

			/// <summary>
			/// AccessibleObject.GetSelected. The column headers don't support hot tracking
			/// </summary>
			/// <returns>Null</returns>
			/// <remarks>
			/// <p>The entire column header is considered a button and does not support hot tracking.</p>
			/// </remarks>
			public override AccessibleObject GetSelected()
			{
				return null;
			}

			/// <summary>
			/// Returns accessibility information for an accessible object in the <see cref="ColumnHeader"/>
			/// navigation hierarchy.
			/// Provides navigation capability between objects.
			/// </summary>
			/// <param name="navdir"><see cref="AccessibleNavigation"/> direction requested</param>
			/// <returns>The requested accessibility object or null</returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir)
			{
				switch(navdir)
				{
					case AccessibleNavigation.FirstChild:
						return null;
						
					case AccessibleNavigation.LastChild:
						return null;

						// default: navigation through (selectable) child header cells
					default:
						NavigateType navTypeToUse = NavigateType.Topmost;

						switch (navdir)
						{
							case AccessibleNavigation.Next:
							{
								// first try to get the parents child list, and the parent's index in that list
								int iIndex = ParentInternal.Headers.IndexOf(this.Header);

								// if current header is the last one, return null;
								if (iIndex < 0 || 1 + iIndex >= ParentInternal.Headers.Count)
									return null;

								// otherwise navigate to the next child header of parent
								return ParentInternal.GetAccessibleObjectFor(ParentInternal.Headers[1+iIndex] );

							}
							case AccessibleNavigation.Previous:
							{
								int iIndex = ParentInternal.Headers.IndexOf(this.Header);

								// if current header is the first one or a wrong one, return null;
								if (iIndex <= 0)
									return null;

								// otherwise navigate to the previous child header
								return ParentInternal.GetAccessibleObjectFor(ParentInternal.Headers[iIndex - 1] );
							}
							case AccessibleNavigation.Up:
							case AccessibleNavigation.Down:
							{
								HeaderBase newHeader = null;
								
								// With groups shown, the header chosen is the one in the same
								// group on a higher or lower level that overlaps this header the
								// most; Up falls back to the group header.
								if (this.Header.Band.GroupsDisplayed && 
									this.Header.Band.RowLayoutStyle != RowLayoutStyle.GroupLayout &&
									null != this.Column.Group)
								{
									UltraGridGroup currentGroup = this.Column.Group;
									int nLargestOverlap = 0;
									int currentOrigin = this.Column.RelativeOrigin;
									int currentExtent = currentOrigin + this.Column.Group.OverallWidth;

									// loop through the siblings and look for one that is above/below the current column
									// and take the one with the largest overlap
									for (int i = 0; i < currentGroup.Columns.Count; i++)
									{
										UltraGridColumn col = currentGroup.Columns[i];

										if ( ( AccessibleNavigation.Up == navdir && col.Level < this.Column.Level ) ||
											( AccessibleNavigation.Down == navdir && col.Level > this.Column.Level ) )
										{

											// calculate the origin range of the current sibling
											int sibCurrentOrigin = col.RelativeOrigin;
											int sibCurrentExtent = sibCurrentOrigin + col.Group.OverallWidth;

											// Overlap is the intersection of the two ranges; for
											// example, 0–100 and 50–150 overlap by 50. Zero or
											// less does not count.
											int nCurOverlap = Math.Min(sibCurrentExtent, currentExtent) 
												- Math.Max(sibCurrentOrigin, currentOrigin);

											// if the overlap is larger than our current previous maximum, take this sibling
											if (nCurOverlap > nLargestOverlap)
											{
												nLargestOverlap = nCurOverlap;
												newHeader = col.Header;
											}
										}
									}

									if (null != newHeader)
										return ParentInternal.GetAccessibleObjectFor(newHeader);
									else if (AccessibleNavigation.Up == navdir && !this.Column.Group.Header.Hidden)
										return ParentInternal.GetAccessibleObjectFor(this.Column.Group.Header);
									else
										return null;

								}
								// We need to navigate above/below in the ordered column headers collection.
								else if (this.Column.Band.UseRowLayoutResolved)
								{
									// In row layout the headers in vertical order are used, but
									// only a header overlapping on X is accepted.
									HeadersCollection headers = this.Column.Band.LayoutOrderedVisibleColumnHeadersVertical;
									int index = null == headers ? -1 : headers.IndexOf( this.Column.Header );

									if (AccessibleNavigation.Up == navdir && index > 0)
										newHeader = headers[index - 1];
									
									if ( AccessibleNavigation.Down == navdir && index >= 0 && 1 + index < headers.Count )
										newHeader = headers[ 1 + index ];

									if ( null != newHeader )
									{
										RowLayoutColumnInfo currRLCI = this.Column.RowLayoutColumnInfo;
										RowLayoutColumnInfo newRLCI = newHeader.Column.RowLayoutColumnInfo;

										// Spans are in layout cells; the test is a positive
										// intersection of [origin, origin+span).
										bool overlappedOnX =
											Math.Min( currRLCI.OriginXResolved + currRLCI.SpanXResolved, newRLCI.OriginXResolved + newRLCI.SpanXResolved )
											-
											Math.Max( currRLCI.OriginXResolved, newRLCI.OriginXResolved )
											> 0;

										if ( false == overlappedOnX )
											newHeader = null;
									}
									if ( null == newHeader && AccessibleNavigation.Up == navdir && false == this.Column.Band.Header.Hidden )
										newHeader = this.Column.Band.Header;

									if (null == newHeader)
										return null;
									else
										return ParentInternal.GetAccessibleObjectFor(newHeader);
								}
								else
								{
									if ( AccessibleNavigation.Up == navdir && false == this.Column.Band.Header.Hidden )
										return ParentInternal.GetAccessibleObjectFor(this.Column.Band.Header);
								}
								break;
							}
							case AccessibleNavigation.Right:
							{
								// At the end of a level in a group, Right goes to the same level
								// in the next visible group, or null.
								if ( this.Header.Band.GroupsDisplayed && 
									this.Header.Band.RowLayoutStyle != RowLayoutStyle.GroupLayout &&
									null != this.Column.Group &&
									this.Column.LastItemInLevel )
								{
									// see if the next group has a column in the same level that is visible
									UltraGridGroup nextGroup = this.Column.Group.GetRelatedVisibleGroup(VisibleRelation.Next);

									if (nextGroup != null)
									{
										for (int i = 0; i < nextGroup.Columns.Count; i++)
										{
											UltraGridColumn siblingCandidate = nextGroup.Columns[i];
											if (!siblingCandidate.Header.Hidden && siblingCandidate.Level == this.Column.Level)
												return ParentInternal.GetAccessibleObjectFor(siblingCandidate.Header);
										}
									}
									return null;
								}
								navTypeToUse = NavigateType.Next;
							}
								break;

							case AccessibleNavigation.Left:
							{
								if ( this.Header.Band.GroupsDisplayed && 
									this.Header.Band.RowLayoutStyle != RowLayoutStyle.GroupLayout &&
									null != this.Column.Group && this.Column.FirstItemInLevel )
									{
										// see if the previous group has a column that is last in its level
										UltraGridGroup previousGroup = this.Column.Group.GetRelatedVisibleGroup(VisibleRelation.Previous);

										if (previousGroup != null)
										{
											for (int i = 0; i < previousGroup.Columns.Count; i++)
											{
												UltraGridColumn siblingCandidate = previousGroup.Columns[i];
												if (!siblingCandidate.Header.Hidden &&  siblingCandidate.LastItemInLevel && siblingCandidate.Level == this.Column.Level)
													return ParentInternal.GetAccessibleObjectFor(siblingCandidate.Header);
											}
										}
										return null;
									}
									navTypeToUse = NavigateType.Prev;
							}
								break;
							}
							AccessibleObject newAccObj = null;

							// Left and Right otherwise use the band's next or previous visible
							// column.
							if (navTypeToUse != NavigateType.Topmost)
							{									
								UltraGridColumn newColumn = this.Column.Band.GetRelatedVisibleCol(this.Column, navTypeToUse, true);

								if (newColumn == this.Column)
									newAccObj = null;

								newAccObj = ParentInternal.GetAccessibleObjectFor(newColumn.Header);

								// A result that is not really to the side on screen is dropped, so
								// movement never goes back or stays in place.
								if ( null != newAccObj &&
									!Bounds.IsEmpty &&
									!newAccObj.Bounds.IsEmpty )
								{
									if (navdir == AccessibleNavigation.Left)
									{
										if (newAccObj.Bounds.Right > this.Bounds.Left)
										{
											newAccObj = null;
										}
									}

									if (navdir == AccessibleNavigation.Right)
									{
										if (newAccObj.Bounds.Left < this.Bounds.Right)
										{
											newAccObj = null;
										}
									}
								} 
							}

							return newAccObj;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role 
			{
				get { return AccessibleRole.ColumnHeader; }
			}


			/// <summary>
			/// Returns the <see cref="UltraGridColumn"/> associated with 
			/// this accessibility object.
			/// </summary>
			public UltraGridColumn Column
			{
				get
				{
					return ((ColumnHeader)this.Header).Column;
				}
			}

			#endregion
			#region Helpers
            private bool IsSortingAllowed
			{
				get
				{
					// Sorting applies only when the header is visible, enabled and not
					// sort-disabled, and a header click sorts.
					if ( !this.Column.Header.Hidden &&
						!this.Column.Header.IsDisabled &&
						this.Column.Header.SortIndicator != SortIndicator.Disabled )
					{
						if (this.Column.Band.HeaderClickActionResolved == HeaderClickAction.SortSingle ||
							this.Column.Band.HeaderClickActionResolved == HeaderClickAction.SortMulti)
                            return true;
					}

					return false;
				}
			}
			#endregion
		}
		#endregion
	}
}
