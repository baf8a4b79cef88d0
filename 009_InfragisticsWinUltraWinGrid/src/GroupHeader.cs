#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Shared;

using Infragistics.Win.Layout;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// An object that identifies a group header.
	/// </summary>
	[Serializable()]
	public sealed class GroupHeader : HeaderBase, ISerializable, ILayoutChildItem, ILayoutItem
	{
		private UltraGridGroup group;

		private bool firstItem = false;
		private bool lastItem = false;

		internal GroupHeader( UltraGridGroup group )
		{
			this.group = group;

			this.visiblePos = -1;
		}

		private GroupHeader( SerializationInfo info, StreamingContext context )
		{
			// Deserialized headers start with no group, so InitGroup must be called before any
			// member that reads the group.
			this.visiblePos = -1;
			this.DeserializeHelper( info, context );
		}

		[SecurityPermission(SecurityAction.Demand,SerializationFormatter=true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData( info, context );
		}

		internal void InitGroup( UltraGridGroup group )
		{
			this.group = group;
			this.InitAppearanceHolder();
		}

		internal GroupHeader Clone() 
		{ 
			// The clone shares the group and any other references, but its appearance holder is
			// cleared, so the two copies never share appearance state.
			GroupHeader clone = (GroupHeader) this.MemberwiseClone();
			clone.appearanceHolder = null;

			return clone; 
		}

		/// <summary>
		/// Retreives the UltraGridGroup object that this UltraGridHeader represents.
		/// </summary>
		public override UltraGridGroup Group
		{
			get
			{
				if ( this.group == null )
					return null;

				return this.group;
			}
		}

		/// <summary>
		/// Retreives the UltraGridBand object that this UltraGridHeader represents.
		/// </summary>
		[Browsable(false)]
		public override UltraGridBand Band
		{
			get
			{
				if ( this.group == null )
					return null;

				return this.group.Band;
			}
		}

		internal override bool PivotOnRowScrollRegion
		{
			get { return false; }
		}

		internal override bool PivotOnColScrollRegion
		{
			get { return true; }
		}

		// Overrode DefaultHeaderCaption to return the groups key
		//
		internal override string DefaultHeaderCaption
		{
			get 
			{ 
				if ( this.group == null )
					return string.Empty;

				return this.group.Key;
			}
		}

		// Overrode Extent to account for the group first item (there is
		// only one per band) which can have an extra row selector appended
		// 
		internal override int Extent
		{
			get
			{
				// Only the band's first item carries the row selector, so only its extent adds the
				// row-selector width. For example, a group of width 200 with a 15-pixel selector
				// reports 215.
				int rowSelectorExtent = 0;

				if ( this.FirstItem && this.Band != null)
				{
					rowSelectorExtent = this.Band.RowSelectorExtent;

					return this.group.Extent + rowSelectorExtent;
				}

				return this.group.Extent;
			}
		}

		internal override UltraGridColumn GetFirstVisibleCol( bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> columnsArr = this.Group.ColumnsResolved;

			if ( columnsArr == null )
				return null;

			// The first column that is not hidden is returned. When disabled headers are excluded
			// and that column is disabled, scanning goes on to the next.
			foreach ( UltraGridColumn column in columnsArr )
			{
				// Use the Hidden property since we need
				// to interp. based upon filtering as well
				//
				if ( !column.HiddenResolved )
				{
					// The includeNonActivateable flag actually determines
					// if we include disabled headers.
					//
					if (includeNonActivateable ||
						!column.Header.IsDisabled )
						return column;						
				}
			}
			
			return null;
		}


		internal override UltraGridColumn GetNextVisibleCol( UltraGridColumn column, 
			 bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> columnsArr = this.Group.ColumnsResolved;

			if ( columnsArr == null )
				return null;

			// The next column must be in the same exclusive column scroll region as this group's
			// header, so keyboard movement never crosses a fixed or unfixed boundary. If the
			// passed column is not in this group, the result is null.
			ColScrollRegion scrollRegionIfFirst = this.ExclusiveColScrollRegionResolved;

			// get the first one
			bool bFoundPrev = false;

			// loop over the array beginning with the first item
			foreach ( UltraGridColumn col in columnsArr )
			{
				if ( !bFoundPrev )
				{
					bFoundPrev = (column == col);
					continue;
				}

				// once we have found the previous column then we can test
				// if current column is active(visible, enabled and coltype not empty)
				// and if so return it as the next column.
				//
				if ( !col.HiddenResolved  && 
					 scrollRegionIfFirst == col.Header.ExclusiveColScrollRegionResolved )
				{
					// The includeNonActivateable flag actually determines
					// if we include disabled headers.
					//
					if (includeNonActivateable ||
						!col.Header.IsDisabled )
						return col;
				}

			}
	
			// didnt find one return null
			return null;
		}
	
		internal override UltraGridColumn GetPrevVisibleCol( UltraGridColumn column, 
			 bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> columnsArr = this.Group.ColumnsResolved;

			if ( columnsArr == null )
				return null;

			UltraGridColumn prevColumn = null;

			// This uses the passed column's region, unlike GetNextVisibleCol, which uses the group
			// header's. The result is the nearest qualifying column before the passed column, or
			// null if the passed column is not in the group.
			ColScrollRegion scrollRegionIfFirst = column.Header.ExclusiveColScrollRegionResolved;

			foreach ( UltraGridColumn col in columnsArr )
			{
				if ( column == col )
					return prevColumn;

				// remember the last visible column that precedes the passed in column
				//
				if ( !col.HiddenResolved  && 
					 scrollRegionIfFirst == col.Header.ExclusiveColScrollRegionResolved )
				{
					// The includeNonActivateable flag actually determines
					// if we include disabled headers.
					//
					if (includeNonActivateable ||
						!col.Header.IsDisabled )
						prevColumn = col;

				}
			}
		
			// didnt find one return null
			return null;
		}
	
		internal override UltraGridColumn GetLastVisibleCol( bool includeNonActivateable )
		{
			System.Collections.Generic.IEnumerable<UltraGridColumn> columnsArr = this.Group.ColumnsResolved;

			if ( columnsArr == null )
				return null;

			UltraGridColumn lastColumn = null;

			// No scroll-region test is made here, so the last column may lie in a different
			// exclusive region from the first.
			foreach ( UltraGridColumn col in columnsArr )
			{
				// The includeNonActivateable flag actually determines
				// if we include disabled headers.
				//
				if ( !col.HiddenResolved &&
					(includeNonActivateable ||
					 !col.Header.IsDisabled ) )
					lastColumn = col;
			}
			
			return lastColumn;
		}

		/// <summary>
		/// A group has a single row of columns, so the column above is the column itself, and only
		/// when the topmost one is asked for.
		/// </summary>
		internal override UltraGridColumn GetVisibleColAbove( 
			UltraGridColumn column,
			bool topMost,
			bool includeNonActivateable )
		{
			if ( !topMost ||
				 ( !includeNonActivateable && column.Header.IsDisabled ) )
				return null;

			return column;
		}

		internal override UltraGridColumn GetVisibleColBelow( 
			UltraGridColumn column,
			bool bottomMost,
			bool includeNonActivateable )
		{
			if ( !bottomMost ||
				 ( !includeNonActivateable && column.Header.IsDisabled ) )
				return null;

			return column;
		}

		internal override bool IsGroup { get { return true; } }

		// Overrode Hidden proerty which get from the Group object
		//
		internal override bool Hidden
		{
			get 
			{
				return this.group.HiddenResolved; 
			}
		}

		internal override bool FirstItem
		{
			get 
			{
				return this.firstItem; 
			}
			set 
			{ 
				this.firstItem = value;

				// Mark the underlying group accordingly.
				this.Group.FirstItem = value;
			}
		}

		internal override bool LastItem
		{
			get 
			{ 
				return this.lastItem; 
			}
			set 
			{ 
				this.lastItem = value;

				// Mark the underlying group accordingly.
				this.group.LastItem = value;
			}
		}

		// Overrode SetOrigin since we need to reset the origins
		// of the headers
		//
		internal override void SetOrigin( int origin )
		{
			// The group's columns are placed relative to the header, so their origins must be
			// recalculated after the header moves.
			base.SetOrigin( origin );

			this.Group.ReCalculateColumnOrigins( );
		}

		internal override SelectChange SelectChangeType { get { return SelectChange.Group; } }

		internal bool StartDragNoSelection( )
		{
			UltraGrid grid1 = this.Group.Grid as UltraGrid;
			UltraGridBand band = this.Band;
			// A disabled header, or a grid that is not an UltraGrid, cannot start a drag.
			if ( null != grid1 && !this.IsDisabled )
			{
				// If the band is using the gridbag layout then first start the grid bag layout drag 
				// on the grid.
				// 
				if ( band.UseRowLayoutResolved )
				{
					grid1.StartGridBagLayoutDrag( this.group, false );
					return true;
				}

				DragStrategyGroup ds = new DragStrategyGroup( band, grid1 );

				if ( ds.BeginDrag( this ) )
				{
					DragEffect dragEffect = grid1.DragEffect;
					if ( null != dragEffect )
					{
						dragEffect.Setup( ds );
						dragEffect.Display( );
						return true;
					}
				}
			}

			return false;
		}
		
		internal bool StartDrag()
		{
			UltraGridBand band = this.Band;
			UltraGrid grid = this.Group.Grid as UltraGrid;

			if ( null != grid && !this.IsDisabled )
			{
				Selected selected = grid.Selected;

				if( null == selected )
					return false;

				// If the band is using the gridbag layout then first start the grid bag layout drag 
				// on the grid.
				//
				if ( this.Band.UseRowLayoutResolved )
				{
					// In the row layout, dragging a selectable header that is not selected fails,
					// so that a drag always carries the current selection.
					if ( this.Selectable && ! this.Selected )
						return false;
												
					grid.StartGridBagLayoutDrag( this, false );
					return true;
				}

				DragStrategyGroup ds = new DragStrategyGroup( band, grid );
				
				if ( ds.BeginDrag( this ) )
				{
					DragEffect dragEffect = grid.DragEffect;
					if ( null != dragEffect )
					{
						dragEffect.Setup( ds );
						dragEffect.Display( );
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// retreives the max/min width of the header
		/// </summary>
		/// <param name="minWidth"></param>
		/// <param name="maxWidth"></param>
		internal override void GetResizeRange( ref int minWidth, ref int maxWidth )
		{
			UltraGridGroup group = this.Group;
			group.GetResizeRange( ref minWidth, ref maxWidth );

			// The group's width gets controlled by the columns in the group.
			// Therefore we need to account for the width of this item since
			// essentially the header will stretch when we resize
			//
			int groupExtent = group.Extent;

			// Account for the extent of the header which may have the first 
			// header extent
			//
			int actualExtent = this.Extent;

			// The group's own range ignores the row selector, so the minimum is raised by the
			// difference. For example, if the first item has extent 215 and the group 200, the
			// minimum grows by 15.
			if ( groupExtent != actualExtent )
				minWidth += actualExtent - groupExtent;
		}

		/// <summary>
		/// Gets the actual width of the object.
		/// </summary>
		/// <param name="ignoreDraggingWidth">Specifies if to ignore the dragging width.</param>
		/// <returns>The actual width.</returns>
		internal override int GetActualWidth( bool ignoreDraggingWidth )
		{
			return this.Group.GetActualWidth( ignoreDraggingWidth );
		}

		public override int Height
		{
			get
			{
				return this.Band.GetGroupHeaderHeight( true );
			}
		}

		internal override void InternalSetWidth( int newWidth, bool autofit )
		{
			// Take off the extra extent for the row selector
			if ( this.FirstItem )
				newWidth -= this.Band.RowSelectorExtent;
                
			// The group's width gets controlled by the columns in the 
			// group. Therefore, do not call base.InternalSetWidth. Simply
			// set the width on the group object.
			//
			UltraGridGroup group = this.Group;
			group.SetWidth( newWidth, true, !autofit, true, true );

			// When autofitting, origins are recomputed here, because the group was told not to do
			// it in SetWidth.
			if ( autofit )
				group.ReCalculateColumnOrigins( );
		}

		internal override bool IsValidDropArea( DropLocationInfo dropLocationInfo, Point point )
		{
			bool retValue = false;

			AllowGroupMoving allowMoving = this.Band.AllowGroupMovingResolved;

			// We should be allowing moving groups in design mode regardless.
			//
			bool moveEnabledInDesignMode = false;
			{
				UltraGridBase grid = this.Group.Grid;
				if ( null != grid )
					moveEnabledInDesignMode = grid.DesignMode && AllowGroupMoving.NotAllowed == allowMoving;
			}

			if ( allowMoving == AllowGroupMoving.WithinBand
				|| moveEnabledInDesignMode
			   )
			{
				if ( dropLocationInfo.IsDropTargetGroup )
				{
					// The other item and this item should be in the same band and they
					// should both belong to the same direct parent
					UltraGridBand newItemBand = dropLocationInfo.GridItem.Band;
					UltraGridBand thisbBand   = this.Band;

					if ( newItemBand != thisbBand )
						retValue = false;
					else
					{
						retValue = true;

						HeaderBase groupHeader = dropLocationInfo.GroupHeader;

						// For the group to be a valid target, the groups should have equal fixed
						// ness.
						// 
						if ( Infragistics.Win.UltraWinGrid.FixedHeaderIndicator.None == this.FixedHeaderIndicatorResolved )
						{
							retValue = retValue && null != groupHeader && 
								this.FixedResolved == groupHeader.FixedResolved;
						}
					}
				}
				else
					retValue = false;
			}

			return retValue;
		}

		// Need AllowSizing and AllowSwapping properties as in the
		// column header
		//
		internal override bool AllowSizing 
		{ 
			get { return this.group.AllowSizing; }
		}

		internal override bool AllowSwapping 
		{
			get { return this.Group.AllowSwapping; }
		}

		// Added support for swapping.
		//
		internal override void CreateSwapList( Infragistics.Win.ValueList swapDropDown )
		{
			this.Group.CreateSwapList( swapDropDown );
		}

		// Added support for swapping.
		//
		internal override void Swap( HeaderBase swapItem )
		{
			this.Group.Swap( swapItem.Group );
		}

		// Since this is a group header now, call on the group
		// to get the activation.
		internal override Activation ActivationResolvedInternal
		{
			get
			{ 
				return this.group.ActivationResolved;
			}
		}

		internal override ISelectionStrategy SelectionStrategyDefault 
		{
			get 
			{
				return ((ISelectionStrategyProvider)this.Band).SelectionStrategyColumn;
			}
		}

		/// <summary>
        /// Returns or sets a value determining if the item is selected.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override bool Selected
        {
            get
            {
				// A group header is considered selected if all of its visible and
				// enabled child columns are selected.
				// 
				bool result = true;
				bool anyColumnsFound = false;
                UltraGridGroup group = this.group;

				// A group counts as selected only if every visible, enabled column under it is
				// selected and at least one such column exists. A group whose columns are all
				// hidden or disabled is therefore never reported as selected.
				if ( null == this.Band || this.Band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
				{
					foreach ( UltraGridColumn column in group.ColumnsResolved )
					{
						ColumnHeader columnHeader = column.Header;

						if ( !columnHeader.Hidden && columnHeader.Enabled )
						{
							if ( !columnHeader.Selected )
								return false;
							anyColumnsFound = true;
						}
					}
				}
				else
				{
					// In the group layout the columns are not added to the groups
					// so check the descendant columns of the band.
					// 
					foreach ( UltraGridColumn column in this.Band.Columns )
					{
						// In the group layout, every column of the band is tested for descent from
						// this group, so the cost grows with the band's column count rather than
						// the group's.
						if ( UltraGridGroup.IsDescendantOfGroup( group, column ) )
						{
							ColumnHeader columnHeader = column.Header;

							if ( !columnHeader.Hidden && columnHeader.Enabled )
							{
								if ( !columnHeader.Selected )
									return false;
								anyColumnsFound = true;
							}
						}
					}
				}

				// The result variable is never cleared; any unselected column has already returned
				// false above.
				return anyColumnsFound && result;
				
            }
            set
            {
                base.Selected = value;
            }
        }
		
		/// <summary>
		/// Every column of the group and every nested child group is added, even if hidden. Adding
		/// the same header twice relies on the collection's InternalAdd.
		/// </summary>
		internal override void AddToCollection( Selected selected )
		{
			if ( null == selected )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_153") );

			System.Collections.Generic.IEnumerable<UltraGridColumn> columnsEnumerable = this.group.ColumnsResolved;

			foreach ( UltraGridColumn column in columnsEnumerable )
			{
				// Use the InternalAdd method to skip certain checks
				selected.Columns.InternalAdd( column.Header );
			}

			System.Collections.Generic.IEnumerable<UltraGridGroup> groupsEnumerable = this.group.ChildGroupsResolved;

			if ( null != groupsEnumerable )
			{
				foreach ( UltraGridGroup group in groupsEnumerable )
					group.Header.AddToCollection( selected );
			}
			
			this.SetSelectedFlag( true );
		}

		internal override void RemoveFromCollection( Selected selected ) 
		{
			// Only direct columns are removed, while AddToCollection also added child groups, and
			// this header's own selected flag is left unchanged.
			foreach ( UltraGridColumn column in this.group.ColumnsResolved )
			{
				// the column header should already be in the collection so remove it
				//
				selected.Columns.Remove( column.Header );
			}
		}

		internal override void CalcSelectionRange(Selected newSelection, 
			bool clearExistingSelection, 
			bool select, Selected initialSelection)
		{
			GridItemBase pivotItem = this.Band.Layout.Grid.ActiveColScrollRegion.GetPivotItem();

			GroupHeader pivotGroup = pivotItem as GroupHeader;

			if ( this.Band.UseRowLayoutResolved )
			{
				// when using the grid bag layout we will allow the selection
				// just of the column headers so we should be able to do it
				// across a wide swath of headers in more than just a single
				// dimention.
				//
				if ( !clearExistingSelection )
				{
					UltraGrid grid = this.Band.Layout.Grid as UltraGrid;
					Selected currentSelectedObject = grid != null && grid.HasSelectedBeenAllocated ? grid.Selected : null;
				
					// If there was a previous selection, copy all contents of the previous
					// selection into the new selection.
					//
					if ( currentSelectedObject != null )
					{
						foreach ( UltraGridRow row in currentSelectedObject.Rows )
							newSelection.Rows.InternalAdd( row);
					
						foreach ( UltraGridCell cell in currentSelectedObject.Cells )
							newSelection.Cells.InternalAdd( cell);
					}
				
					foreach ( ColumnHeader colHeader in initialSelection.Columns )
						newSelection.Columns.InternalAdd( colHeader );
				}
			
				// if this is the group then include all descendent columns
				// regardless of the active one
				//
				if ( pivotGroup == this )
				{
					System.Collections.Generic.List<UltraGridColumn> colList = this.Group.GetDescendantColumns( true );

					foreach ( UltraGridColumn col in colList )
					{
						if ( !newSelection.Columns.Contains( col.Header ) )
							newSelection.Columns.InternalAdd( col.Header );
					}
				}
				else
				{
					UltraGridBand band = this.Band;
					GroupHeader group1 = pivotGroup;
					GroupHeader group2 = this;
					HeadersCollection groups = band.LayoutOrderedVisibleGroupHeaders;

					// make sure both groups are in the collection
					//
					if ( groups != null &&
						groups.Contains( group1 ) &&
						groups.Contains( group2 ) )
					{
						// The selection is the bounding rectangle of the pivot and this header.
						// Any visible group whose header rectangle, shrunk by one pixel on each
						// side, overlaps it contributes its enabled descendant columns. The shrink
						// stops groups that only share an edge with the union from being picked
						// up.
						System.Drawing.Rectangle rectUnion = System.Drawing.Rectangle.Union(
							group1.Group.RowLayoutGroupInfo.CachedHeaderRect,
							group2.Group.RowLayoutGroupInfo.CachedHeaderRect );

						// now go through all the others and see if their rect
						// intersects the union. if so , then add its headers to
						// to the selection
						//
						for ( int i = 0; i < groups.Count; i++ )
						{
							GroupHeader header = (GroupHeader)groups[ i ];

							System.Drawing.Rectangle rectTest = header.Group.RowLayoutGroupInfo.CachedItemRectHeader;

							rectTest.Inflate( -1, -1 );

							System.Collections.Generic.List<UltraGridColumn> colList = header.group.GetDescendantColumns( true );
							
							foreach ( UltraGridColumn col in colList )
							{
								if ( !col.Header.IsDisabled &&
									rectUnion.IntersectsWith( rectTest ) &&
									!newSelection.Columns.Contains( col.Header ) )
									newSelection.Columns.InternalAdd( col.Header );
							}
						}
					}
				}

			}
			else
			{
				// When the pivot is a column header, the range is measured from the group that
				// owns that column. A column with no resolved group leaves the pivot as it was,
				// which is null unless the pivot item itself is a group header.
				if ( pivotItem is ColumnHeader )
				{
					UltraGridColumn column = ((ColumnHeader)pivotItem).Column;
					UltraGridGroup  group  = column.GroupResolved;
					if ( group != null )
						pivotGroup = group.Header;
				}

				// The headers between the pivot and this header are added through AddToCollection,
				// so each one brings in its columns and, recursively, its child groups.
				HeadersCollection headers = this.GetHeadersForSelection(select, pivotGroup);

				// add the headers between the pivot item and active to the new selection
				//
				for ( int i = 0; i < headers.Count; i++ )
				{
					// The Selected class handles the adding.
					//
					headers[i].AddToCollection( newSelection );
				}

				headers = null;

				// Now add the items that are not between the pivot header and the active
				// header.
				//
				if (!clearExistingSelection)
				{
					// The names are swapped relative to their values: pivotVPos holds this
					// header's position and activeVPos holds the pivot group's. The test below
					// keeps only earlier selections lying strictly outside the range between the
					// two, whichever order they are in. For example, with positions 2 and 5,
					// headers at 0, 1 and 6 are kept and those at 2 to 5 are left to the range
					// pass above.
					int pivotVPos	= this.VisiblePosition;
					int activeVPos	= pivotGroup.VisiblePosition;
							
					foreach ( ColumnHeader tempHeader in initialSelection.Columns )
					{
						int tempVPos = tempHeader.VisiblePosition;
				
						// Check to see if column header is supposed to be in selection
						// and only add it to new selection if it is valid 
						//
						if ( pivotVPos > activeVPos )
						{
							if ( tempVPos < activeVPos || tempVPos > pivotVPos )
								newSelection.Columns.InternalAdd( tempHeader );
						}
						else if ( tempVPos < pivotVPos || tempVPos > activeVPos )
							newSelection.Columns.InternalAdd( tempHeader );
					}
				}
			}
		}

		/// <summary>
		/// Specifies whether the object can be selected.
		/// </summary>
		protected internal override bool Selectable
		{
			get
			{
				if ( this.group == null )
					return base.Selectable;

				// In the group layout, columns are not in the group's own Columns collection, so
				// selectability is decided by whether any descendant column, at any depth, is not
				// hidden. Otherwise a group with at least one column is selectable even if all of
				// them are hidden.
				if ( null != this.Band && this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
				{
					System.Collections.Generic.List<UltraGridColumn> groupColumns = this.Group.GetDescendantColumns( true );
					foreach ( UltraGridColumn column in groupColumns )
					{
						if ( ! column.HiddenResolved )
							return true;
					}

					return false;
				}

				return this.group.Columns.Count > 0;				
			}
		}

		/// <summary>
		/// Returns true if the column can be rearranged by dragging. Default is true.
		/// </summary>
		protected internal override bool Draggable
		{
			get
			{
				if( null == this.Band )
					return false;

				// We should be allowing moving groups in design mode regardless.
				//
				if ( AllowGroupMoving.NotAllowed != this.Band.AllowGroupMovingResolved )
					return true;

				return null != this.Band.Layout && null != this.Band.Layout.Grid 
					&& this.Band.Layout.Grid.DesignMode;
			}
		}

		/// <summary>
		/// Similar to VisiblePosition, except without the extra adjustment needed for the first item in the band, to avoid double adjustment.
		/// </summary>
		internal override int DefaultVisiblePosition
		{
			// if group is null or the group's band is null return -1;
			//
			get
			{ 
				if ( this.group == null ||
					 this.group.Band == null )
					return -1;

				return this.group.Index;
			}
		}

		/// <summary>
		/// Gets the item's visible position.
		/// </summary>
		public override int VisiblePosition 
		{
			get
			{ 
				if ( this.group != null &&
					 this.group.Band != null )
				{
					// Return the value that may have been last set through the VisiblePosition
					// property instead of calculating it based on the layout.
					//
					int visPos = this.Group.InternalGetVisiblePosition( );
					if ( visPos >= 0 )
						return visPos;
				}

				// Return the cached visible position. It will be calculated
				// if needed by the base class.
				//
				return base.VisiblePosition;
			}
			set
			{
				// A header with no group or band only stores the value; no range check or
				// notification happens.
				if ( this.group == null ||
					 this.group.Band == null )
				{
					this.visiblePos = value;
					return;
				}

				UltraGridGroup group = this.group;

				// Do not allow this for clone groups
				//
				if ( group.IsClone )
					throw new System.NotSupportedException( Shared.SR.GetString( "LE_NotSupportedException_154" ) );

				int newPositionWithNoPrologue = value;

				// The valid range is zero to the band's ordered group header count minus one.
				// Setting the current position does nothing and sends no notification.
				if ( newPositionWithNoPrologue < 0 ||
					newPositionWithNoPrologue >= this.Band.OrderedGroupHeaders.Count )
					throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_155"), value, Shared.SR.GetString("LE_ArgumentOutOfRangeException_331") );

				int oldPositionWithNoPrologue = group.InternalGetVisiblePosition( );

				if (newPositionWithNoPrologue != oldPositionWithNoPrologue)
				{
					bool notifyChange = true;

					// The band may clear notifyChange when it has already raised the change
					// itself.
					this.Band.SetVisiblePosition( group,
						newPositionWithNoPrologue,
						ref notifyChange );

					// then notify all listeners that the position has changed
					//
					if (notifyChange == true)
						this.NotifyPropChange( PropertyIds.VisiblePosition );
				}
			}
		}
		
		/// <summary>
		/// Gets the proposed layout size of the element. (read-only)
		/// </summary>
		[Browsable(false)]	
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override System.Drawing.Size SizeResolved
		{
			get
			{
				UltraGridBand band = this.Band;
				if ( band == null )
				{
					return System.Drawing.Size.Empty;
				}

				return new System.Drawing.Size(this.Extent, this.Height);
			}
		}

		/// <summary>
		/// Returns the default text orientation object associated with the band
		/// </summary>
		internal override TextOrientationInfo DefaultTextOrientation
		{

			get
			{
				UltraGridBand band = this.Band;
				if ( band == null )
					return null;

				return band.GroupHeaderTextOrientationResolved;
			}

		}


		/// <summary>
		/// Returns the item's visible position within its band. (Read Only)
		/// </summary>
		[Browsable(false)]	
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int VisiblePositionWithinBand
		{
			get
			{
				int pos = -1 ;

				UltraGridGroup group = this.Group;
				
				// if the band displays groups then use the visible position
				// unless the layout is based upon a grouped layout
				if ( this.Band.GroupsDisplayed && 
					 this.Band.RowLayoutStyle != RowLayoutStyle.GroupLayout)
				{
					pos = this.VisiblePosition;
				}
				// otherwise use the group's index
				else
				{
					pos = this.Band.OrderedGroupHeaders.IndexOf( group.Header );
				}


				return pos;
			}
		}

		protected internal override RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get { return this.Group.RowLayoutGroupInfo; }
		}


		bool ILayoutItem.IsVisible
		{
			get { return this.Group.IsVisibleInLayout; }
		}

		ILayoutGroup ILayoutChildItem.AssociatedGroup
		{
			get { return this.Group; }
		}

		ILayoutGroup ILayoutChildItem.GetDropGroup( GridBagLayoutDragStrategy.DropLocation dropLocation )
		{
			ILayoutChildItem me = this as ILayoutChildItem;

			// A drop on the side where the label sits goes into this group; any other side goes
			// into the parent group, which is also the default for other label positions.
			switch ( this.Group.RowLayoutGroupInfo.LabelPositionResolved )
			{
				case LabelPosition.Left:         return ( ( dropLocation == GridBagLayoutDragStrategy.DropLocation.Before ) ? me.AssociatedGroup : me.ParentGroup );
				case LabelPosition.Right:        return ( ( dropLocation == GridBagLayoutDragStrategy.DropLocation.After ) ? me.AssociatedGroup : me.ParentGroup );
				case LabelPosition.Top:          return ( ( dropLocation == GridBagLayoutDragStrategy.DropLocation.Above ) ? me.AssociatedGroup : me.ParentGroup );
				case LabelPosition.Bottom:       return ( ( dropLocation == GridBagLayoutDragStrategy.DropLocation.Below ) ? me.AssociatedGroup : me.ParentGroup );
			}

			return me.ParentGroup;
		}

		internal bool AllowGroupCollapsingResolved 
		{
			get 
			{
				if ( group == null )
					return false;
				
				return this.group.AllowGroupCollapsingResolved;
			}
		}

		/// <summary>
		/// GroupHeader accessible object.
		/// </summary>
		public class GroupHeaderAccessibleObject : HeaderBase.HeaderAccessibleObjectBase
		{
			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="groupHeader">The group header.</param>
			/// <param name="parent">The parent of this accessible object.</param>
			public GroupHeaderAccessibleObject( GroupHeader groupHeader, Infragistics.Win.UltraWinGrid.HeadersCollection.HeadersAccessibleObject parent )
				: base(groupHeader, parent)
			{
			}

			#endregion Constructor

			#region MethodsAndProperties

			/// <summary>
			/// A real or virtual accessible child object at the specified zero based index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetChild(int index)
			{
				// The group can have only one line header which a part of the group
				// itself, not a child.
				return null;
			}

			/// <summary>
			/// The number of children belonging to an accessible object.
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				// The group itself does not have any children
				return 0;
			}

			/// <summary>
			/// The currently focused child. 
			/// This method returns an object representing the focused child or, 
			/// if this object itself has the focus, the accessible object itself. 
			/// If no child is focused and the object itself is not focused, this method returns a null reference (<B>Nothing</B> in Visual Basic).
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetFocused()
			{
				// The object itself is not actually focused, therefore we return null. 
				return null;
			}

			/// <summary>
			/// The currently selected child. 
			/// This method returns an object representing the selected accessible object or, if this object itself is selected, 
			/// the accessible object itself. If no child is selected and the object itself is not selected, 
			/// this method returns a null reference (<B>Nothing</B> in Visual Basic).
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject GetSelected()
			{
				// The object is not actually selected - therefore return null
				// 
				return null;
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// 
			/// The direction to navigate.
			/// An AccessibleObject that identifies where the navigation ended.
			/// This function enables clients to navigate between the accessible children of an object. 
			/// A client specifies how it wants to navigate by using one of the AccessibleNavigation values.
			/// 
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
			{
				UltraGridColumn column;
				UltraGridGroup group;

				switch(navdir)
				{
					case System.Windows.Forms.AccessibleNavigation.FirstChild:
						return null;

					case System.Windows.Forms.AccessibleNavigation.LastChild:
						return null;

					default:
						
						switch(navdir)
						{
							case System.Windows.Forms.AccessibleNavigation.Down:

								// Down arrow moves to the first child header within the
								// active band header.
								//
								column = this.Header.GetFirstVisibleCol( true );

								if ( column == null )
									return null;
						
								return this.ParentInternal.GetAccessibleObjectFor( column.Header );
						
							case System.Windows.Forms.AccessibleNavigation.Up:
								// Up arrow should move to the Band header if a group has been selected...
								// 
								if ( !this.Header.Band.Header.Hidden )
									return this.ParentInternal.GetAccessibleObjectFor( this.Header.Band.Header );
								break;

							case System.Windows.Forms.AccessibleNavigation.Next:

								int myPosition = this.ParentInternal.Headers.IndexOf( this.Header ); 
								// At the last header, or when this header is not in the parent's
								// list, Next yields null.
								if ( ( myPosition < 0 ) || ( ( 1 + myPosition ) >= this.ParentInternal.Headers.Count ) )
									return null;

								// Next moves to the next header
								 return this.ParentInternal.GetAccessibleObjectFor( this.ParentInternal.Headers[ 1 + myPosition ] );

							case System.Windows.Forms.AccessibleNavigation.Previous:

								int myPrevPosition = this.ParentInternal.Headers.IndexOf( this.Header ); 
								// At the first header, or when this header is not found, Previous
								// yields null.
								if ( myPrevPosition <= 0 )
									return null;
							
								// Previous moves to the previous header
								return this.ParentInternal.GetAccessibleObjectFor( this.ParentInternal.Headers[ myPrevPosition - 1 ] );
						
							case System.Windows.Forms.AccessibleNavigation.Right:
								// Right moves to the next group
								group = this.Group.GetRelatedVisibleGroup( VisibleRelation.Next );
								if (group == null)
									return null;

								return this.ParentInternal.GetAccessibleObjectFor( group.Header );

							case System.Windows.Forms.AccessibleNavigation.Left:
								// Left moves to the previous group
								group = this.Group.GetRelatedVisibleGroup( VisibleRelation.Previous );
								if ( group == null )
									return null;

								return this.ParentInternal.GetAccessibleObjectFor( group.Header );
						}
						return null;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			/// <value></value>
			/// <returns>One of the <see cref="T:System.Windows.Forms.AccessibleRole"></see> values.
			///          </returns>
			public override System.Windows.Forms.AccessibleRole Role
			{
				get
				{
					return System.Windows.Forms.AccessibleRole.Grouping;
				}
			}

			/// <summary>
			/// Gets the group.
			/// </summary>
			/// <value>The group.</value>
			public UltraGridGroup Group
			{
				get
				{
					return ((GroupHeader)this.Header).Group;
				}
			}

			#endregion MethodsAndProperties
		}
	}
}
