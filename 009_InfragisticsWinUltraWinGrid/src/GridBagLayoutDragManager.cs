using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{

	/// <summary>
	/// Helper class for GridBagLayout Dragging operations.
	/// </summary>
	public class GridBagLayoutDragManager : Infragistics.Win.Layout.IGridBagLayoutDragManager
	{
		#region Private Data Members

		private IProvideRowLayoutColumnInfo itemBeingDragged = null;
		private GridBagLayoutDragType dragType;
		internal bool isGroupByButtonBeingDragged;
		private Hashtable cachedRowLayoutInfo = null;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructs a new instance of GridBagDragManager
		/// </summary>
		/// <param name="columnBeingDragged">The column being dragged</param>
		public GridBagLayoutDragManager(UltraGridColumn columnBeingDragged)
			: this(columnBeingDragged, GridBagLayoutDragType.HeaderReposition)
		{

		}

		/// <summary>
		/// Constructs a new instance of GridBagDragManager
		/// </summary>
		/// <param name="columnBeingDragged">The column being dragged</param>
		/// <param name="dragType">The type of drag operation that is being performed</param>
		public GridBagLayoutDragManager(UltraGridColumn columnBeingDragged, GridBagLayoutDragType dragType)
			: this((IProvideRowLayoutColumnInfo)columnBeingDragged, dragType)
		{

		}

		/// <summary>
		/// Constructs a new instance of GridBagDragManager
		/// </summary>
		/// <param name="groupBeingDragged">The group being dragged</param>
		public GridBagLayoutDragManager(UltraGridGroup groupBeingDragged)
			: this(groupBeingDragged, GridBagLayoutDragType.HeaderReposition)
		{

		}

		/// <summary>
		/// Constructs a new instance of GridBagDragManager
		/// </summary>
		/// <param name="groupBeingDragged">The group being dragged</param>
		/// <param name="dragType">The type of drag operation that is being performed</param>
		public GridBagLayoutDragManager(UltraGridGroup groupBeingDragged, GridBagLayoutDragType dragType)
			: this((IProvideRowLayoutColumnInfo)groupBeingDragged, dragType)
		{

		}

		internal GridBagLayoutDragManager(IProvideRowLayoutColumnInfo itemBeingDragged, GridBagLayoutDragType dragType)
		{
			// Every member reads the band and grid through this item, so null is rejected up
			// front.
			if (itemBeingDragged == null)
				throw new ArgumentNullException("itemBeingDragged");

			this.itemBeingDragged = itemBeingDragged;
			this.dragType = dragType;
		}

		#endregion

		#region IGridBagLayoutDragManager Members

		/// <summary>
		/// Returns the Control of the IGridBagLayoutDragManager.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// Returns the Control associated with this IGridBagLayoutDragManager interface.  For the UltraGrid this
		/// is the associated control (usually the UltraGrid instance itself.)
		/// </para>
		/// </remarks>
		Control Infragistics.Win.Layout.IGridBagLayoutDragManager.Control 
		{ 
			get { return this.Grid.EditorContainerControl; }
		}

		object Infragistics.Win.Layout.IGridBagLayoutDragManager.GetContainerElementContext()
		{
			return this.Band;
		}

		Type Infragistics.Win.Layout.IGridBagLayoutDragManager.GetContainerElementType()
		{
			return this.GetContainerElementType();
		}

		/// <summary>
		/// Returns the <see cref="Type"/> of UIElement that represents the element being dragged.
		/// </summary>
		/// <returns>A System.Type object that represents the type of UIElement object being dragged.</returns>
		protected virtual Type GetContainerElementType()
		{
			return GetContainerElementType(this.itemBeingDragged, this.dragType);
		}

		UIElement[] Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutItemElementsFromPoint(Point point)
		{
			return this.GetDragElements(point);
		}

		/// <summary>
		/// Resolves the specified element into an associated <see cref="Infragistics.Win.Layout.ILayoutItem"/>.
		/// </summary>
		/// <param name="element">The element to resolve into an <see cref="Infragistics.Win.Layout.ILayoutItem"/>.</param>
		/// <returns>An Infragistics.Win.Layout.ILayoutItem object or null.</returns>
		Infragistics.Win.Layout.ILayoutItem Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutItemFromElement(UIElement element)
		{
			IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo = null;
			if (element is HeaderUIElement)
			{
				HeaderUIElement headerElement = (HeaderUIElement)element;
				ColumnHeader ch = headerElement.GetContext() as ColumnHeader;
				if (ch != null)
					iProvideRowLayoutColumnInfo = ch.GetColumn();
				else
				{
					GroupHeader gh = headerElement.GetContext(typeof(GroupHeader)) as GroupHeader;
					if (gh != null)
						iProvideRowLayoutColumnInfo = gh.Group;
				}
			}
			else if (element is CellUIElementBase)
			{
				CellUIElementBase cellElement = (CellUIElementBase)element;
				iProvideRowLayoutColumnInfo = cellElement.GetContext(typeof(UltraGridColumn)) as UltraGridColumn;
			}

			if (iProvideRowLayoutColumnInfo == null)
				return null;

			return this.GetLayoutItem(iProvideRowLayoutColumnInfo);
		}


		/// <summary>
		/// Gets the <see cref="Infragistics.Win.Layout.ILayoutItem"/> that is being dragged.
		/// </summary>
		Infragistics.Win.Layout.ILayoutItem Infragistics.Win.Layout.IGridBagLayoutDragManager.ItemBeingDragged 
		{ 
			get { return this.GetLayoutItem(this.itemBeingDragged); }
		}


		Hashtable Infragistics.Win.Layout.IGridBagLayoutDragManager.GetResolvedGCs()
		{
			return this.GetResolvedGCs();
		}

		/// <summary>
		/// Returns the resolved layout constraints of all of the visible Layout Items.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The key of the hash is the <see cref="Infragistics.Win.Layout.ILayoutItem"/> and its value is <see cref="Infragistics.Win.Layout.GridBagConstraint"/>.
		/// </para>
		/// </remarks>
		/// <returns>A <see cref="Hashtable"/></returns>
		protected virtual Hashtable GetResolvedGCs()
		{
			UltraGridBand band = this.Band;
			if (band == null)
				return null;

			UltraGridColumn[] visibleCols = this.GetVisibleColumns();
			// The load factor of 1.0 with the column count as capacity sizes the table for the
			// common case. Groups or the dragged item may grow it.
			Hashtable hash = new Hashtable(visibleCols.Length, 1.0f);
			Infragistics.Win.Layout.ILayoutItem layoutItem = null;
			RowLayoutColumnInfo rlci = null;

			// Groups take part in the constraint set only in GroupLayout style. In other styles
			// only the columns are keyed.
			if (band.RowLayoutStyle == RowLayoutStyle.GroupLayout)
			{
				UltraGridGroup[] groups = this.GetVisibleGroups();
                foreach (UltraGridGroup group in groups)
				{
					layoutItem = this.GetLayoutItem(group);
					rlci = group.RowLayoutGroupInfo;
					hash[layoutItem] = new Infragistics.Win.Layout.GridBagConstraint(rlci.OriginXResolved, rlci.OriginYResolved, rlci.SpanXResolved, rlci.SpanYResolved);
				}
			}

            for (int i = 0; i < visibleCols.Length; i++)
			{
				UltraGridColumn col = visibleCols[i];
				layoutItem = this.GetLayoutItem(col);
				rlci = col.RowLayoutColumnInfo;
				hash[layoutItem] = new Infragistics.Win.Layout.GridBagConstraint(rlci.OriginXResolved, rlci.OriginYResolved, rlci.SpanXResolved, rlci.SpanYResolved);
			}

			// Make sure that the hash contains the item that's being dragged. That's because some of
			// the code that computes all the visible cols and groups exclude hidden ones.
			//
			layoutItem = this.GetLayoutItem( this.itemBeingDragged );
			if ( ! hash.ContainsKey( layoutItem ) )
			{
				rlci = this.itemBeingDragged.RowLayoutColumnInfo;
				hash[layoutItem] = new Infragistics.Win.Layout.GridBagConstraint(rlci.OriginXResolved, rlci.OriginYResolved, rlci.SpanXResolved, rlci.SpanYResolved);
			}

			return hash;
		}

		void Infragistics.Win.Layout.IGridBagLayoutDragManager.SetResolvedGCs( Hashtable hash, Infragistics.Win.Layout.ILayoutGroup newGroup )
		{
			UltraGrid grid = this.Grid as UltraGrid;

			UltraGridColumn column = this.itemBeingDragged as UltraGridColumn;
			UltraGridGroup group = this.itemBeingDragged as UltraGridGroup;
			// This branch covers a dragged item that is neither a column nor a group but is a
			// layout child item. Its associated group is used for the position events.
			if (column == null && group == null)
				group = this.itemBeingDragged is Infragistics.Win.Layout.ILayoutChildItem ? (((Infragistics.Win.Layout.ILayoutChildItem)this.itemBeingDragged).AssociatedGroup as UltraGridGroup) : null;

			UltraGridGroup oldGroup = null;
			bool setOldGroup = false;

			// Fire the BeforeXXXPosChanged events here.
			// 
			if ( null != this.itemBeingDragged && null != grid )
			{
				// Clone the old RowLayout info before we modify it. 
				//
				RowLayoutColumnInfo clonedOldRowLayoutColumnInfo;
				if ( null != column )
					clonedOldRowLayoutColumnInfo = new RowLayoutColumnInfo( column );
				else
					clonedOldRowLayoutColumnInfo = new RowLayoutColumnInfo( group );

				// The cloned info is copied before Initialize overwrites the live info, so a
				// cancelled Before event can restore the exact prior state.
				clonedOldRowLayoutColumnInfo.InitializeFrom( this.itemBeingDragged.RowLayoutColumnInfo );
                
				Infragistics.Win.Layout.ILayoutItem itemBeingDragged = this.GetLayoutItem( this.itemBeingDragged );
				Infragistics.Win.Layout.GridBagConstraint constraint = (Infragistics.Win.Layout.GridBagConstraint)hash[itemBeingDragged];
				// The new position is applied to the dragged item before the Before event fires,
				// so handlers see the proposed layout. Any other items in the hash are applied
				// only after the event passes.
				this.itemBeingDragged.RowLayoutColumnInfo.Initialize( constraint.OriginX, constraint.OriginY, constraint.SpanX, constraint.SpanY );

				if ( null != newGroup )
				{
					Infragistics.Win.Layout.ILayoutChildItem layoutChildItem = ((Infragistics.Win.Layout.IGridBagLayoutDragManager)this).ItemBeingDragged as Infragistics.Win.Layout.ILayoutChildItem;
					if ( null != layoutChildItem && layoutChildItem.ParentGroup != newGroup )
					{
						// Despite its name, oldGroup holds the destination group. It is passed on
						// as the new ParentGroup for the dragged item.
						oldGroup = newGroup as UltraGridGroup;
						setOldGroup = true;
					}
				}

				if ( null != column )
				{
					ColumnHeader[] fromHeaders = new ColumnHeader[] { column.Header };
					BeforeColPosChangedEventArgs e1 = new BeforeColPosChangedEventArgs( PosChanged.Moved, fromHeaders, PosChangedType.Moved );
					grid.FireBeforeColPosChanged( e1 );
                
					if ( e1.Cancel )
					{
						// Set the RowLayout back to what it was before we called FireBeforeXXX.
						//
						this.itemBeingDragged.RowLayoutColumnInfo.InitializeFrom( clonedOldRowLayoutColumnInfo );
						return;
					}
				}
				else
				{
					GroupHeader[] fromHeaders = new GroupHeader[] { group.Header };
					BeforeGroupPosChangedEventArgs e1 = new BeforeGroupPosChangedEventArgs( PosChanged.Moved, fromHeaders, PosChangedType.Moved );
					grid.FireBeforeGroupPosChanged( e1 );
                
					if ( e1.Cancel )
					{
						// Set the RowLayout back to what it was before we called FireBeforeXXX.
						//
						this.itemBeingDragged.RowLayoutColumnInfo.InitializeFrom( clonedOldRowLayoutColumnInfo );
						return;
					}
				}
			}

            // This runs even when no grid is present, in which case no Before or After events
            // fire, and it applies every constraint in the hash.
            this.SetResolvedGCsInternal(hash, oldGroup, setOldGroup);

			// Fire the after events.
			// 
			if ( null != this.itemBeingDragged && null != grid )
			{
				if ( null != column )
				{
					ColumnHeader[] fromHeaders = new ColumnHeader[] { column.Header };
					AfterColPosChangedEventArgs e1 = new AfterColPosChangedEventArgs( PosChanged.Moved, fromHeaders, PosChangedType.Moved );
					grid.FireAfterColPosChanged( e1 );
				}
				else
				{
					GroupHeader[] fromHeaders = new GroupHeader[] { group.Header };
					AfterGroupPosChangedEventArgs e1 = new AfterGroupPosChangedEventArgs( PosChanged.Moved, fromHeaders, PosChangedType.Moved );
					grid.FireAfterGroupPosChanged( e1 );
				}
			}
		}


		/// <summary>
		/// Returns all visible <see cref="Infragistics.Win.Layout.ILayoutItem"/>s.
		/// </summary>
		Infragistics.Win.Layout.ILayoutItem[] Infragistics.Win.Layout.IGridBagLayoutDragManager.GetVisibleLayoutItems()
		{
			// The capacity counts columns only. Groups added in GroupLayout may grow the list.
			List<Infragistics.Win.Layout.ILayoutItem> layoutItems = new List<Infragistics.Win.Layout.ILayoutItem>(Band.Columns.Count);

			if (Band.RowLayoutStyle == RowLayoutStyle.GroupLayout)
			{
				for (int i = 0; i < Band.Groups.Count; i++)
				{
					UltraGridGroup group = Band.Groups[i];
					// The dragged item is always included even if hidden, matching GetResolvedGCs,
					// so the strategy can lay it out.
					if (group == this.itemBeingDragged || group.IsVisibleInLayout)
						layoutItems.Add(this.GetLayoutItem(group));
				}
			}

			for (int i = 0; i < Band.Columns.Count; i++)
			{
				UltraGridColumn column = Band.Columns[i];
				if (column == this.itemBeingDragged || column.IsVisibleInLayout)
					layoutItems.Add(this.GetLayoutItem(column));
			}
			return layoutItems.ToArray();
		}

		/// <summary>
		/// Returns the SpanX and SpanY of the layout item being dragged.
		/// </summary>
		/// <param name="spanX">The SpanX for the ILayoutItem</param>
		/// <param name="spanY">The SpanY for the ILayoutItem</param>
		void Infragistics.Win.Layout.IGridBagLayoutDragManager.GetDragItemSpans(out int spanX, out int spanY)
		{
			RowLayoutColumnInfo rlci = this.GetDragItemRowLayoutColumnInfo();
			spanX = rlci.SpanXResolved;
			spanY = rlci.SpanYResolved;
		}



		/// <summary>
		/// Gets a collection of <see cref="Infragistics.Win.Layout.GridBagLayoutItemDimensions"/>
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>
		/// This method should return the LayoutItemDimensions collection just as it would be sorted during layout.  
		/// The LayoutItemDimensions provide information about scroll offset and element distribution.
		/// </para>
		/// </remarks>
		/// <param name="layoutContainer">The ILayoutContainer containing all the layouts ILayoutItems.</param>
		/// <param name="containerContext">Optional context object used when resolving the layouts ILayoutItems.</param>
		/// <returns>a collection of Infragistics.Win.Layout.GridBagLayoutItemDimensions</returns>
		Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutItemDimensions(Infragistics.Win.Layout.ILayoutContainer layoutContainer, object containerContext)
		{
			return this.GetLayoutItemDimensions(layoutContainer, containerContext);
		}

		/// <summary>
		/// Gets a collection of <see cref="Infragistics.Win.Layout.GridBagLayoutItemDimensions"/>
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note: </b>
		/// This method should return the LayoutItemDimensions collection just as it would be sorted during layout.  
		/// The LayoutItemDimensions provide information about scroll offset and element distribution.
		/// </para>
		/// </remarks>
		/// <param name="layoutContainer">The ILayoutContainer containing all the layouts ILayoutItems.</param>
		/// <param name="containerContext">Optional context object used when resolving the layouts ILayoutItems.</param>
		/// <returns>a collection of Infragistics.Win.Layout.GridBagLayoutItemDimensions</returns>
		protected virtual Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection GetLayoutItemDimensions(Infragistics.Win.Layout.ILayoutContainer layoutContainer, object containerContext)
		{
			if (this.Band == null)
				return null;

			Infragistics.Win.Layout.GridBagLayoutManager manager = null;
			// In a cell span resize, dimensions always come from the cell area manager, even when
			// headers have their own area.
			if ( this.AreColumnHeadersInSeparateArea && dragType != GridBagLayoutDragType.CellSpanResize )
				manager = Band.HeaderLayoutManager as Infragistics.Win.Layout.GridBagLayoutManager;
			else
				manager = this.CellAreaLayoutManager;


			return manager.GetLayoutItemDimensions(layoutContainer, null);
		}

		/// <summary>
		/// Returns the bounds of the associated layout area.
		/// </summary>
		/// <param name="layoutContainerElement">The <see cref="Infragistics.Win.UIElement"/> associated with the Layout Container</param>
		/// <returns><see cref="Rectangle"/></returns>
		Rectangle Infragistics.Win.Layout.IGridBagLayoutDragManager.GetLayoutContainerRect(Infragistics.Win.UIElement layoutContainerElement)
		{
			if (layoutContainerElement is RowCellAreaUIElement)
				return ((RowCellAreaUIElement)layoutContainerElement).GetRowLayoutAreaRect();
			else if (layoutContainerElement is BandHeadersUIElement)
				return ((BandHeadersUIElement)layoutContainerElement).GetRowLayoutAreaRect();
			else if (layoutContainerElement is CardLabelAreaUIElement)
				return layoutContainerElement.Rect;

			return Rectangle.Empty;
		}

		/// <summary>
		/// Returns the preferred size of the specified <see cref="Infragistics.Win.Layout.ILayoutItem"/>.
		/// </summary>
		/// <param name="layoutItem">The <see cref="Infragistics.Win.Layout.ILayoutItem"/> that is to get its preferred size.</param>
		/// <returns>A <see cref="Size"/>.</returns>
		Size Infragistics.Win.Layout.IGridBagLayoutDragManager.GetPreferredSize(Infragistics.Win.Layout.ILayoutItem layoutItem)
		{
			Size size = layoutItem.PreferredSize;
			// When headers share the cell area, the label size is added along the label's side.
			// For example, a 100x20 cell with a 50x20 label on the left gives 150x20. With the
			// label on top, the heights add and the widths take the larger value.
			if (!this.AreColumnHeadersInSeparateArea)
			{
				IProvideRowLayoutColumnInfo provider = layoutItem as IProvideRowLayoutColumnInfo;
				LabelPosition labelPosition = provider.RowLayoutColumnInfo.LabelPositionResolved;
				// Columns and group items contribute their header size as the label. Any other
				// provider's own preferred size is used instead.
				Size labelSize = layoutItem is UltraGridColumn || layoutItem is GroupLayoutItemBase ? provider.PreferredHeaderSize : provider.PreferredSize;
				if (LabelPosition.Left == labelPosition || LabelPosition.Right == labelPosition)
				{
					size.Width += labelSize.Width;
					size.Height = Math.Max(size.Height, labelSize.Height);
				}
				else if (LabelPosition.Top == labelPosition || LabelPosition.Bottom == labelPosition)
				{
					size.Height += labelSize.Height;
					size.Width = Math.Max(size.Width, labelSize.Width);
				}
			}
			return size;
		}


		/// <summary>
		/// Sets the constraints of the dragged item.
		/// </summary>
		/// <param name="newConstraint">The new Grid Bag Constraint of the dragged item.</param>
		void Infragistics.Win.Layout.IGridBagLayoutDragManager.SetConstraintsOfDragItem(Infragistics.Win.Layout.GridBagConstraint newConstraint)
		{
			RowLayoutColumnInfo rlci = GetDragItemRowLayoutColumnInfo();

			if (rlci == null)
				return;

			rlci.OriginX = newConstraint.OriginX;
			rlci.OriginY = newConstraint.OriginY;
			rlci.SpanX = newConstraint.SpanX;
			rlci.SpanY = newConstraint.SpanY;
		}


		/// <summary>
		/// Sets the span of the <see cref="Infragistics.Win.Layout.ILayoutItem"/> described.
		/// </summary>
		/// <param name="spanX">The new SpanX.</param>
		/// <param name="spanY">The new SpanY.</param>
		/// <param name="labelSpanX">The new label span of X.</param>
		/// <param name="labelSpanY">The new label span of Y.</param>
		/// <param name="preferredLabelWidth">The preferred width of the label.</param>
		/// <param name="preferredLabelHeight">The preferred height of the label.</param>
		/// <param name="preferredCellWidth">The preferred width of the cell.</param>
		/// <param name="preferredCellHeight">The preferred height of the cell.</param>
		/// <param name="itemBeingDragged">The ILayoutItem being Dragged</param>
		/// <returns>True if the span of the layout item has been changed.</returns>
		bool Infragistics.Win.Layout.IGridBagLayoutDragManager.SetSpanGC(
			Infragistics.Win.Layout.ILayoutItem itemBeingDragged,
			int spanX,
			int spanY,
			int labelSpanX,
			int labelSpanY,
			int preferredLabelWidth,
			int preferredLabelHeight,
			int preferredCellWidth,
			int preferredCellHeight)
		{

			//retrieve the layout items that are visible
			Infragistics.Win.Layout.ILayoutItem[] visibleLayoutItems = ((Infragistics.Win.Layout.IGridBagLayoutDragManager)this).GetVisibleLayoutItems();

			//retrieve the constraints
			Hashtable constraints = this.GetResolvedGCs();

			Infragistics.Win.Layout.GridBagConstraint gc = (Infragistics.Win.Layout.GridBagConstraint)constraints[itemBeingDragged];
			RowLayoutColumnInfo rlci = GetRowLayoutColumnInfo(itemBeingDragged);

			// The snapshot is taken before the label span or any size is changed. The restore in
			// the cancel path depends on this order; moving the call below the span edits would
			// make the restore keep the new values.
			this.CacheRowLayoutInfo();

			bool isXDragging = false;

			int oldSpanX = gc.SpanX;
			int oldSpanY = gc.SpanY;
			int oldLabelSpan = rlci.LabelSpan;

			// Size before the resize, passed to the Before/AfterRowLayoutItemResized events.
			// 
			Size beforeResizePreferredSize = Size.Empty;
			if ( itemBeingDragged is UltraGridColumn )
				beforeResizePreferredSize = ((UltraGridColumn)itemBeingDragged).CellSizeResolved;
			else if ( itemBeingDragged is HeaderBase )
				beforeResizePreferredSize = ((HeaderBase)itemBeingDragged).SizeResolved;

			// Only one of the four requested changes is applied per call, in this order: label
			// span X, label span Y, span X, span Y. A value of zero or less means "not requested".
			if (labelSpanX > 0)
			{
				// A label span change is applied to the total span as a delta. For example, if
				// SpanX is 4 and LabelSpan goes from 1 to 2, SpanX becomes 5 and the cell portion
				// stays the same width.
				gc.SpanX += (labelSpanX - rlci.LabelSpan);
				rlci.LabelSpan = labelSpanX;
				isXDragging = true;
			}
			else if (labelSpanY > 0)
			{
				gc.SpanY += (labelSpanY - rlci.LabelSpan);
				rlci.LabelSpan = labelSpanY;
			}
			else if ( spanX > 0 )
			{
				gc.SpanX = spanX;
				isXDragging = true;
			}
			else if (spanY > 0)
			{
				gc.SpanY = spanY;
			}

			// If nothing changed, the method returns false before any preferred sizes are written,
			// any overlap pass runs, or any event fires. The snapshot taken above is left in
			// cachedRowLayoutInfo in this case.
			if ( oldSpanX == gc.SpanX && oldSpanY == gc.SpanY && oldLabelSpan == rlci.LabelSpan )
				return false;

			// The problem with the this manager is that the constraints are not, in and of themselves independent.
			// When resizing a Layout Item, the size of the Layout Item needs to be set on the RowLayoutColumnInfo
			// of the layout item being dragged.  We then need to see if any items overlap.  If they do, we will
			// move them according the grid's default spacing.
			//


			// now make sure the column does not overlap any other ones

			// Apply the new label and cell sizes passed in by the caller.
			//
			if ( 0 <= preferredLabelWidth )
				rlci.PreferredLabelSize = new Size( preferredLabelWidth, rlci.PreferredLabelSize.Height );

			if ( 0 <= preferredLabelHeight )
				rlci.PreferredLabelSize = new Size( rlci.PreferredLabelSize.Width, preferredLabelHeight );

			if ( 0 <= preferredCellWidth )
				rlci.PreferredCellSize = new Size( preferredCellWidth, rlci.PreferredCellSize.Height );

			if ( 0 <= preferredCellHeight )
				rlci.PreferredCellSize = new Size( rlci.PreferredCellSize.Width, preferredCellHeight );

			// Moving the resized item's neighbours only changes the constraints hashtable. Nothing
			// reaches the RowLayoutColumnInfo objects until SetResolvedGCsInternal runs.
			Infragistics.Win.Layout.GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( itemBeingDragged, visibleLayoutItems, constraints, isXDragging, null );

			UltraGrid grid = this.Grid as UltraGrid;
			RowLayoutItemResizeType resizeType = RowLayoutItemResizeType.SizeChange;
			if ( null != grid )
			{
				LabelPosition labelPosition = rlci.LabelPositionResolved;
				bool isLayoutItemLabelHorizontal = LabelPosition.Left == labelPosition || LabelPosition.Right == labelPosition;
				Size preferredSize;
				// Which preferred size is reported depends on the drag. Cell span resizes report
				// the cell size. When the resize axis matches the label's orientation, the label
				// size is reported. Otherwise the size is mixed: the dragged axis comes from the
				// cell and the other axis from the label.
				if ( GridBagLayoutDragType.CellSpanResize == dragType )
					preferredSize = rlci.PreferredCellSize;
				else if ( isLayoutItemLabelHorizontal == isXDragging )
					preferredSize = rlci.PreferredLabelSize;
				else
					preferredSize = isXDragging 
						? new Size( rlci.PreferredCellSize.Width, rlci.PreferredLabelSize.Height ) 
						: new Size( rlci.PreferredLabelSize.Width, rlci.PreferredCellSize.Height );

				// If the preferred width or height is 0 then use the corresponding width or height from
				// CellSize.
				//
				Size newSize = new Size( 0 != preferredSize.Width ? preferredSize.Width : beforeResizePreferredSize.Width, 0 != preferredSize.Height ? preferredSize.Height : beforeResizePreferredSize.Height );
				
				int oldResizeSpan, newResizeSpan;
				if ( oldSpanX != gc.SpanX )
				{
					resizeType = RowLayoutItemResizeType.SpanXChange;
					oldResizeSpan = oldSpanX;
					newResizeSpan = gc.SpanX;
				}
				else if ( oldSpanY != gc.SpanY )
				{
					resizeType = RowLayoutItemResizeType.SpanYChange;
					oldResizeSpan = oldSpanY;
					newResizeSpan = gc.SpanY;
				}
				else
				{
					// A pure label span change is reported as SpanYChange. Because of this, the
					// LabelSpanChange case in the switch below is never reached from this method.
					resizeType = RowLayoutItemResizeType.SpanYChange;
					oldResizeSpan = oldLabelSpan;
					newResizeSpan = rlci.LabelSpan;
				}

				BeforeRowLayoutItemResizedEventArgs e = new BeforeRowLayoutItemResizedEventArgs( itemBeingDragged, beforeResizePreferredSize, newSize, resizeType, oldResizeSpan, newResizeSpan );
				grid.FireEvent( GridEventIds.BeforeRowLayoutItemResized, e );

				try
				{
					// If the Cancel property was set to true then restore the constraints and
					// get out.
					// 
					if ( e.Cancel )
					{
						// This rolls back every group and column, not only the dragged item,
						// because the overlap pass may already have shifted its neighbours.
						RestoreRowLayoutInfo( );
						return false;
					}
				}
				finally
				{
					// The cache is cleared in a finally block whether or not the event is
					// cancelled, so it lives only between the snapshot and the Before event.
					// RestoreRowLayoutInfo must never run after this point, because it would index
					// a null table.
					this.cachedRowLayoutInfo = null;
				}
				
				// Set the new NewSpan if the user changed it.
				// 
				if ( e.NewSpan != newResizeSpan )
				{
					switch ( resizeType )
					{
						case RowLayoutItemResizeType.SpanXChange:
							gc.SpanX = e.NewSpan;
							break;
						case RowLayoutItemResizeType.SpanYChange:
							gc.SpanY = e.NewSpan;
							break;
						case RowLayoutItemResizeType.LabelSpanChange:
							rlci.LabelSpan = e.NewSpan;
							break;
					}

					Infragistics.Win.Layout.GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( itemBeingDragged, visibleLayoutItems, constraints, isXDragging, null );
				}
			}


			// going to set the resolved gcs of all of the original items
			this.SetResolvedGCsInternal( constraints, null, false );

			// If resize was not canceled then fire the AfterRowLayoutItemResized event.
			// 
			if ( null != grid )
			{
				AfterRowLayoutItemResizedEventArgs e = new AfterRowLayoutItemResizedEventArgs( itemBeingDragged, resizeType );
				grid.FireEvent( GridEventIds.AfterRowLayoutItemResized, e );
			}


			return true;
		}



		/// <summary>
		/// Returns a value indicating if the dragged item is allowed to move.
		/// </summary>
		/// <param name="layoutItem">The ILayoutItem</param>
		/// <returns><see cref="Infragistics.Win.Layout.GridBagLayoutAllowMoving"/> that specifies if moving is allowed.</returns>
		Infragistics.Win.Layout.GridBagLayoutAllowMoving Infragistics.Win.Layout.IGridBagLayoutDragManager.GetAllowMovingResolved(Infragistics.Win.Layout.ILayoutItem layoutItem)
		{
			// The permission comes from the dragged item, not the layoutItem argument. It is
			// chosen by whether the drag is a group or a column.
			if (itemBeingDragged.RowLayoutColumnInfo.ContextType == RowLayoutColumnInfoContext.Group)
				return Band.AllowRowLayoutGroupMovingResolved;
			else
				return Band.AllowRowLayoutColMovingResolved;
		}


		/// <summary>
		/// Returns a value indicating if the dragged item has sizing allowed.
		/// </summary>
		/// <param name="layoutItem">An <see cref="Infragistics.Win.Layout.ILayoutItem"/>.</param>
		/// <returns><see cref="Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing"/></returns>
		Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing Infragistics.Win.Layout.IGridBagLayoutDragManager.GetAllowSpanSizingResolved(Infragistics.Win.Layout.ILayoutItem layoutItem)
		{
			// Headers resolve to label span sizing. Other providers resolve to cell span sizing.
			// Anything else cannot be span-sized.
			HeaderBase headerBase = layoutItem as HeaderBase;
			if (headerBase != null)
				return headerBase.Band.AllowRowLayoutLabelSpanSizingResolved;

			IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo = layoutItem as IProvideRowLayoutColumnInfo;
			if (iProvideRowLayoutColumnInfo != null)
				return iProvideRowLayoutColumnInfo.Band.AllowRowLayoutCellSpanSizingResolved;

			return Infragistics.Win.Layout.GridBagLayoutAllowSpanSizing.None;

		}


		/// <summary>
		/// Returns a boolean indicating if the dragging point is within a area that allows dropping the dragged item there.
		/// </summary>
		/// <param name="point">Current mouse position.</param>
		/// <returns>A boolean indicating if the area allows dropping the dragged item there</returns>
		bool Infragistics.Win.Layout.IGridBagLayoutDragManager.IsDropAreaValid(Point point)
		{
			UltraGridBase gridBase = this.Grid;
			// The column chooser is never a valid drop target. Every other point is accepted here.
			if (gridBase != null && gridBase.IsOverColumnChooser(point, false))
				return false;

		
			return true;
		}

		/// <summary>
		/// Returns the Layout Group that corresponds to the point provided in container's logical space.
		/// </summary>
		/// <param name="point">The point in the container's logical space.</param>
		/// <returns>A <see cref="Infragistics.Win.Layout.ILayoutGroup"/>.</returns>
		Infragistics.Win.Layout.ILayoutGroup Infragistics.Win.Layout.IGridBagLayoutDragManager.GetGroupFromPoint(Point point)
		{
			UltraGridBand band = this.Band;
			if (band.RowLayoutStyle != RowLayoutStyle.GroupLayout)
				return null;

			UltraGridBase grid = band.Layout.Grid;
			UIElement uiElement = this.UIElement;

			// Try to get the group straight from the point first.
			// If that doesn't find one, then get the container element, and see if the group is within it.
			Infragistics.Win.Layout.ILayoutGroup layoutGroup = grid.GetLayoutGroupFromPointInternal(point, uiElement);
			if (layoutGroup != null)
				return layoutGroup;

			UIElement element = grid.GetLayoutGroupContainerElement(point, uiElement);

			// If the element isn't in the context of the band, then no group was found.
			// Null indicates that the top level container should be used.
			if (element != null)
			{
				UltraGridBand contextBand = element.GetContext(typeof(UltraGridBand)) as UltraGridBand;
				if (contextBand != null && contextBand == band)
					return contextBand;
			}

			return null;
		}

		/// <summary>
		/// Indicates if the parent group is allowed to change when the item is repositioned
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		bool Infragistics.Win.Layout.IGridBagLayoutDragManager.ShouldAllowParentGroupChange(Infragistics.Win.Layout.ILayoutChildItem item)
		{
			return this.ShouldAllowParentGroupChange(item);
		}

		/// <summary>
		/// Indicates if the parent group is allowed to change when the item is repositioned
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		protected virtual bool ShouldAllowParentGroupChange(Infragistics.Win.Layout.ILayoutChildItem item)
		{
			UltraGridGroup contextGroup = null;
			UltraGridColumn contextColumn = null;

			HeaderBase header = item as HeaderBase;
			if (header != null)
			{
				contextGroup = header.Group;
				contextColumn = header.Column;
			}
			else
			{
				GroupLayoutItemBase groupLayoutItem = item as GroupLayoutItemBase;
				if (groupLayoutItem != null)
					contextGroup = groupLayoutItem.Group;
				else
					contextColumn = item as UltraGridColumn;
			}


			bool shouldChange;
			if (contextColumn != null)
			{
				// Only WithinBand lets a column change its parent group. WithinGroup, NotAllowed
				// and any other value keep it in place.
				switch (contextColumn.Band.AllowColMovingResolved)
				{
					case AllowColMoving.WithinBand:
						shouldChange = true;
						break;
					case AllowColMoving.NotAllowed:
					case AllowColMoving.WithinGroup:
						shouldChange = false;
						break;
					default:
						shouldChange = false;
						break;
				}
			}
			else
			{
				// A group, or a header or item with no column, may move only when its group allows
				// a parent change. With no context group the answer is false.
				shouldChange = contextGroup != null && contextGroup.AllowParentGroupChangeResolved;
			}
			return shouldChange;
		}

		#endregion

		#region Internal Properties

		internal bool AreColumnHeadersInSeparateArea
		{
			get { return GetAreColumnHeadersInSeparateArea(this.itemBeingDragged); }
		}

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Returns a point representing the offset of the mouse position from the top left corner of the drag elements array
		/// </summary>
		/// <param name="dragElements">Array of header UIElements</param>
		/// <returns>A <see cref="Point"/> object containing the offset of the mouse position from the top left corner of the drag elements array</returns>
		public static Point GetMouseOffSet(UIElement[] dragElements)
		{
			// A null or empty array gives a zero offset instead of reaching the helper.
			if (dragElements == null || dragElements.Length == 0)
				return new Point(0, 0);

			return GridUtils.GetDragIndicatorOffset(dragElements);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Gets the elements represented by an object implementing IProvideRowLayoutColumnInfo
		/// </summary>
		/// <param name="itemBeingDragged">The object being dragged</param>
		/// <param name="isGroupByButton">True if the object being dragged is the group by button</param>
		/// <returns>An array of UIElements that represent the element</returns>
		public virtual UIElement[] GetDragElements(IProvideRowLayoutColumnInfo itemBeingDragged, bool isGroupByButton)
		{
			UltraGridBase grid = this.Grid;
			UIElement gridElement = this.UIElement;


			// While the drag comes from the column chooser, its header element is used first. The
			// cast assumes that only columns are dragged from there.
			UltraGridColumnChooser draggedColChooser = grid.GetDraggingColumnChooser();
			if ( draggedColChooser != null )
			{
				UIElement draggedHeaderElem = draggedColChooser.GetHeaderUIElement( (UltraGridColumn)itemBeingDragged );

				if ( draggedHeaderElem != null )
					return new UIElement[] { draggedHeaderElem };
			}

			if (isGroupByButton)
			{
				// If group by then we can return the element here
				UIElement groupByElement = gridElement.GetDescendant(typeof(GroupByButtonUIElement), itemBeingDragged.Header);

				if (groupByElement == null)
					return null;
				
				return new UIElement[] { groupByElement };
			}

			// This uses the live mouse position rather than a passed point, so the result follows
			// the cursor at the moment of the call.
			Point currPt = ((Infragistics.Win.Layout.IGridBagLayoutDragManager)this).Control.PointToClient(Control.MousePosition);			

			Type type = this.GetContainerElementType();
			UIElement currentElement = gridElement.ElementFromPoint(currPt);
			UIElement layoutContainingElement = null;

			if (currentElement != null)
				layoutContainingElement = currentElement.GetAncestor(type);
			else
				layoutContainingElement = gridElement.GetDescendant(type);

			UIElement containerElement = null;
			if (layoutContainingElement != null)
				containerElement = layoutContainingElement;
			else
				containerElement = gridElement;

			if (containerElement != null)
			{
				UIElement headerElement = containerElement.GetDescendant(typeof(HeaderUIElement), itemBeingDragged.Header);
				if (headerElement != null)
				{
					bool areColumnHeadersInSeparateArea = GetAreColumnHeadersInSeparateArea(itemBeingDragged);

					GroupHeader gh = headerElement.GetContext(typeof(GroupHeader)) as GroupHeader;
					UltraGridGroup group = gh != null ? gh.Group : null;

					// A group header drags its whole subtree of headers, and of cells when they
					// share the area.
					if (group != null)
						return GetDragElements(group, containerElement, areColumnHeadersInSeparateArea, null);

					if (areColumnHeadersInSeparateArea)
						return new UIElement[] { headerElement };

					// When headers share the cell area, the header and its cell move together. If
					// no cell is found, the header is dragged alone.
					UIElement cellElement = containerElement.GetDescendant(typeof(CellUIElementBase), itemBeingDragged);
					if (cellElement != null)
						return new UIElement[] { headerElement, cellElement };

					return new UIElement[] { headerElement };
				}
			}

			return null;
		}


		/// <summary>
		/// Returns the UIElement that represents the object being dragged.
		/// </summary>
		/// <param name="pointInControlCoords">The point in the drop area's logical space.</param>
		/// <returns>A <see cref="UIElement"/> object or null.</returns>
		protected virtual UIElement[] GetDragElements(Point pointInControlCoords)
		{
			// element at the point
			UIElement ctrlElement = this.UIElement;
			ctrlElement = ctrlElement.ElementFromPoint(pointInControlCoords);
			if (ctrlElement == null)
				return null;

			GroupByButtonUIElement groupByButtonElement = ctrlElement.GetAncestor(typeof(GroupByButtonUIElement)) as GroupByButtonUIElement;
			if (groupByButtonElement != null)
				return new UIElement[] { groupByButtonElement };

			UIElement hintElement = ctrlElement.GetAncestor(typeof(HeaderUIElement));
			if (hintElement != null)
			{
				// see if we are over a group header element.
				GroupHeader groupHeader = hintElement.GetContext(typeof(GroupHeader)) as GroupHeader;
				if (groupHeader != null)
				{
					// check to see if we're trying to drop the target on itself.  if so, we can just return 
					// the element we're currently over
					ControlUIElementBase controlElement = hintElement.ControlElement;
					bool rightToLeft = controlElement!=null ? controlElement.RightToLeftResolved : false;
					Infragistics.Win.Layout.GridBagLayoutDragStrategy.DropLocation dropLocation = Infragistics.Win.Layout.GridBagLayoutDragStrategy.GetDropLocation(pointInControlCoords, hintElement.Rect, rightToLeft);
					// Dropping a group header onto its own drop group returns only that element,
					// so a group is never offered as a target inside itself.
					if (((Infragistics.Win.Layout.ILayoutChildItem)groupHeader).GetDropGroup(dropLocation) as UltraGridGroup == groupHeader.Group)
						return new UIElement[] { hintElement };
					else
						return GetDragElements(groupHeader.Group, this.GetLayoutContainingElement(ctrlElement), this.AreColumnHeadersInSeparateArea, null);
				}
			}

			if (this.AreColumnHeadersInSeparateArea)
			{
				if (hintElement == null)
					return null;
					
				return new UIElement[] { hintElement };
			}
			else
			{
				// see if the point falls in a CellUIElementBase element
				UIElement cellUIElement = ctrlElement.GetAncestor(typeof(CellUIElementBase));
				if (hintElement == null && cellUIElement == null)
					return null;

				UIElement containingElement = this.GetLayoutContainingElement(ctrlElement);
				if (containingElement == null)
					return null;

				if (hintElement != null)
				{
					ColumnHeader columnHeader = hintElement.GetContext(typeof(ColumnHeader)) as ColumnHeader;
					UltraGridColumn column = columnHeader != null ? columnHeader.Column : null;
					if (column == null)
						return null;

					// Whether the hit is a header or a cell, both halves of the pair must be found
					// in the same container. If either is missing, nothing is returned.
					cellUIElement = containingElement.GetDescendant(typeof(CellUIElementBase), column);
					if (cellUIElement == null)
						return null;
				}
				else
				{
					UltraGridCell cell = cellUIElement.GetContext(typeof(UltraGridCell)) as UltraGridCell;
					if (cell == null || cell.Column == null || cell.Column.Header == null)
						return null;

					hintElement = containingElement.GetDescendant(typeof(HeaderUIElement), cell.Column.Header);
					if (hintElement == null)
						return null;
				}

				return new UIElement[] { hintElement, cellUIElement };
			}
		}

		private UIElement GetLayoutContainingElement(UIElement element)
		{
			if (element == null)
				return null;

			return element.GetAncestor(this.GetContainerElementType());
		}


		internal bool IsPointInValidLayoutArea(Point pointInControlCoords)
		{
			if (this.Band == null || this.Band.Layout == null)
				return false;

			UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

			if (grid == null)
				return false;

			UIElement element = this.UIElement.ElementFromPoint(pointInControlCoords);
			if (element == null)
				return false;

			Type layoutContainerElementType = this.GetContainerElementType();
			element = element.GetAncestor(layoutContainerElementType);
			if (element == null)
				return false;
			
			object layoutContainerElementContext = ((Infragistics.Win.Layout.IGridBagLayoutDragManager)this).GetContainerElementContext();
			// The point counts as valid only inside a container element whose context includes
			// this band.
			if (element.HasContext(layoutContainerElementContext, true))
			    return true;
			return false;
		}

		#endregion

		#region Private Methods

		private void CacheRowLayoutInfo()
		{
			this.cachedRowLayoutInfo = new Hashtable();

			GroupEnumerator groups = Band.Groups.GetEnumerator();

			while(groups.MoveNext())
			{
				UltraGridGroup group = groups.Current;
				RowLayoutColumnInfo rlci = new RowLayoutColumnInfo(group);
				rlci.InitializeFrom(group.RowLayoutGroupInfo);
				this.cachedRowLayoutInfo[group] = rlci;
			}

			ColumnEnumerator columnEnumerator = Band.columns.GetEnumerator();

			while(columnEnumerator.MoveNext())
			{
				UltraGridColumn column = columnEnumerator.Current;
				RowLayoutColumnInfo rlci = new RowLayoutColumnInfo(column);
				rlci.InitializeFrom(column.RowLayoutColumnInfo);

				this.cachedRowLayoutInfo[column] = rlci;
			}
		}

		private void RestoreRowLayoutInfo()
		{
			GroupEnumerator groups = Band.Groups.GetEnumerator();

			while(groups.MoveNext())
			{
				UltraGridGroup group = groups.Current;
				RowLayoutColumnInfo cachedInfo = this.cachedRowLayoutInfo[group] as RowLayoutColumnInfo;
				group.RowLayoutGroupInfo.InitializeFrom(cachedInfo);
			}

			ColumnEnumerator columnEnumerator = Band.columns.GetEnumerator();

			while(columnEnumerator.MoveNext())
			{
				UltraGridColumn column = columnEnumerator.Current;
				RowLayoutColumnInfo cachedInfo = this.cachedRowLayoutInfo[column] as RowLayoutColumnInfo;
				column.RowLayoutColumnInfo.InitializeFrom(cachedInfo);
			}
		}

		/// <summary>
		/// Sets the GridBag Constraints on all of the passed in Layout Items.
		/// </summary>
		/// <param name="hash">A hashtable containing the ILayoutItems as the keys and the GridBagConstraints as the values</param>
		/// <param name="newGroup"><see cref="UltraGridGroup"/> that will be the associated with the dragged item (if it has changed).</param>
		/// <param name="setGroup">Indicates if the group needs to be set.</param>
		private void SetResolvedGCsInternal(Hashtable hash, UltraGridGroup newGroup, bool setGroup)
		{
			foreach (object item in hash.Keys)
			{
				Infragistics.Win.Layout.GridBagConstraint gc = (Infragistics.Win.Layout.GridBagConstraint)hash[item];
				RowLayoutColumnInfo rlci = GetRowLayoutColumnInfo(item as Infragistics.Win.Layout.ILayoutItem);
				
				rlci.Initialize(gc.OriginX, gc.OriginY, gc.SpanX, gc.SpanY);

				// need to update the parent group
				if (setGroup && this.itemBeingDragged.RowLayoutColumnInfo == rlci)
					rlci.ParentGroup = newGroup;
			}

			// Band's rowlayout info has changed.
			//
			this.Band.DirtyRowLayoutCachedInfo();
		}


		internal static bool GetAreColumnHeadersInSeparateArea(IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo)
		{
			// With no band, headers are treated as being in a separate area.
			if (iProvideRowLayoutColumnInfo.Band == null)
				return true;

			return iProvideRowLayoutColumnInfo.Band.AreColumnHeadersInSeparateLayoutArea;
		}

		/// <summary>
		/// Ancestors are checked first, in the order band headers, card labels, row cell area. Only
		/// then is the element itself tested against the same types.
		/// </summary>
		internal static UIElement GetContainerElement(UIElement element)
		{
			UIElement areaElement = element.GetAncestor(typeof(BandHeadersUIElement)) as BandHeadersUIElement;
			if (areaElement != null)
				return areaElement;

			areaElement = element.GetAncestor(typeof(CardLabelAreaUIElement)) as CardLabelAreaUIElement;
			if (areaElement != null)
				return areaElement;

			areaElement = element.GetAncestor(typeof(RowCellAreaUIElement)) as RowCellAreaUIElement;
			if (areaElement != null)
				return areaElement;

			areaElement = element as BandHeadersUIElement;
			if (areaElement != null)
				return areaElement;

			areaElement = element as CardLabelAreaUIElement;
			if (areaElement != null)
				return areaElement;

			areaElement = element as RowCellAreaUIElement;
			if (areaElement != null)
				return areaElement;

			return null;
		}

		internal static Type GetContainerElementType(IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo, GridBagLayoutDragType dragType)
		{
			bool dragCellSpanResize = dragType == GridBagLayoutDragType.CellSpanResize;
			// For a cell span resize, the row cell area is always used. Otherwise card view uses
			// the card label area, separate headers use the band headers, and shared headers use
			// the cell area.
			if (GetAreColumnHeadersInSeparateArea(iProvideRowLayoutColumnInfo))
			{
				if (iProvideRowLayoutColumnInfo.Band != null && iProvideRowLayoutColumnInfo.Band.CardView)
				{
					if (!dragCellSpanResize)
						return typeof(CardLabelAreaUIElement);
					return typeof(RowCellAreaUIElement);
				}
				if (!dragCellSpanResize)
					return typeof(BandHeadersUIElement);
				else
					return typeof(RowCellAreaUIElement);
			}
			return typeof(RowCellAreaUIElement);
		}
		#endregion //Private Methods

		#region Private Properties

		private UltraGridBand Band
		{
			get { return this.itemBeingDragged.Band; }
		}

		/// <summary>
		/// Returns the UltraGrid associated with this IGridBagLayoutDragManager interface.
		/// </summary>
		protected internal virtual UltraGridBase Grid
		{
			get
			{
				if (Band != null && Band.Layout != null)
					return Band.Layout.Grid;

				return null;
			}
		}

		private UltraGridColumn[] GetVisibleColumns()
		{
			List<UltraGridColumn> visibleCols = new List<UltraGridColumn>(Band.Columns.Count);
			for (int i = 0; i < Band.Columns.Count; i++)
			{
				UltraGridColumn col = Band.Columns[i];
				if (col.IsVisibleInLayout)
					visibleCols.Add(col);
			}

			return visibleCols.ToArray();
		}

		private Infragistics.Win.Layout.GridBagLayoutManager CellAreaLayoutManager
		{
			get
			{
				if (this.Band != null)
				{
					return ((Infragistics.Win.UltraWinGrid.Design.IGridDesignInfo)this.Band.Layout.Grid).GetCellAreaGridBagLayoutManager(this.Band);
				}
					return null;
			}
		}

		#endregion

		#region Internal Methods

		internal static RowLayoutColumnInfo GetRowLayoutColumnInfo(Infragistics.Win.Layout.ILayoutItem layoutItem)
		{
			return UltraGridBand.GetRowLayoutColumnInfo(layoutItem);
		}

		/// <summary>
		/// Returns the current RowLayoutColumnInfo of the item being dragged.
		/// </summary>
		protected internal RowLayoutColumnInfo GetDragItemRowLayoutColumnInfo()
		{
			return GetRowLayoutColumnInfo(((Infragistics.Win.Layout.IGridBagLayoutDragManager)this).ItemBeingDragged);
		}

		/// <summary>
		/// Returns the IGetLayoutItemDimensions for the specified IProvideRowLayoutColumnInfo item.
		/// </summary>
		/// <param name="rowLayoutColumnInfoProvider">An IProvideRowLayoutColumnInfo item.</param>
		/// <returns>The LayoutInfoBase object that corresponds to the IProvideRowLayoutColumnInfo object.</returns>
		protected internal virtual Infragistics.Win.Layout.ILayoutItem GetLayoutItem(IProvideRowLayoutColumnInfo rowLayoutColumnInfoProvider)
		{
			return GetLayoutItem(rowLayoutColumnInfoProvider, this.dragType);
		}

		internal static Infragistics.Win.Layout.ILayoutItem GetLayoutItem(IProvideRowLayoutColumnInfo rowLayoutColumnInfoProvider, GridBagLayoutDragType dragType)
		{
			// Cell span resizes work on the content item. All other drags work on the header item,
			// so hashtable keys differ by drag type.
			if (dragType == GridBagLayoutDragType.CellSpanResize)
				return rowLayoutColumnInfoProvider.ContentLayoutItem;

			return rowLayoutColumnInfoProvider.HeaderLayoutItem;
		}

		private static UltraGridColumn GetColumn(Infragistics.Win.Layout.ILayoutItem layoutItem)
		{
			UltraGridColumn column = layoutItem as UltraGridColumn;
			if (column != null)
				return column;

			ColumnHeader headerColumn = layoutItem as ColumnHeader;
			if (headerColumn != null)
				return headerColumn.Column;

			RowLayoutColumnInfo rowLayoutColumnInfo = layoutItem as RowLayoutColumnInfo;
			if (rowLayoutColumnInfo != null)
				return rowLayoutColumnInfo.Column;

			return null;
		}

		#endregion //Internal Methods

		#region Protected Properties

		/// <summary>
		/// Returns a value indicating what type of drag operation is being performed.
		/// </summary>
		protected GridBagLayoutDragType DragType
		{
			get { return this.dragType; }
		}

		#endregion Protected Properties

		#region Static Private Methods

		private static UIElement[] GetDragElements(UltraGridGroup group, UIElement containerElement, bool areColumnHeadersInSeparateArea, List<UIElement> dragElements)
		{
			if (dragElements == null)
				dragElements = new List<UIElement>();

			UIElement element = containerElement.GetDescendant(typeof(HeaderUIElement), group.Header);
			// The Contains checks prevent duplicates when nested groups reach the same header or
			// cell.
			if (element != null && !dragElements.Contains(element))
				dragElements.Add(element);

			UltraGridColumn[] visibleCols = group.GetLayoutVisibleColumns();
			foreach (UltraGridColumn column in visibleCols)
			{
				element = containerElement.GetDescendant(typeof(HeaderUIElement), column.Header);
				if (element != null && !dragElements.Contains(element))
					dragElements.Add(element);

				if (!areColumnHeadersInSeparateArea)
				{
					element = containerElement.GetDescendant(typeof(CellUIElementBase), column);
                    if (element != null && !dragElements.Contains(element))
                        dragElements.Add(element);
				}
			}
			
			UltraGridGroup[] visibleGroups = group.GetLayoutVisibleGroups();
			foreach (UltraGridGroup gr in visibleGroups)
			{
				// Nested group headers are added here only in the shared area. The recursive call
				// below adds each group's own header anyway.
				if (!areColumnHeadersInSeparateArea)
				{
					element = containerElement.GetDescendant(typeof(HeaderUIElement), gr.Header);
					if (element != null && !dragElements.Contains(element))
						dragElements.Add(element);
				}
				GetDragElements(gr, containerElement, areColumnHeadersInSeparateArea, dragElements);
			}

			return dragElements.ToArray();
		}

		#endregion Static Private Methods

		#region Private Methods

		private UltraGridGroup[] GetVisibleGroups()
		{
			List<UltraGridGroup> visibleGroups = new List<UltraGridGroup>(Band.Groups.Count);
			for (int i = 0; i < Band.Groups.Count; i++)
			{
				UltraGridGroup group = Band.Groups[i];
				if (group.IsVisibleInLayout)
					visibleGroups.Add(group);
			}

			return visibleGroups.ToArray();
		}

		#endregion Private Methods

		#region Protected Properties

		/// <summary>
		/// Returns the UIElement that contains all of the elements associated with the Layout Items.
		/// </summary>
		protected virtual UIElement UIElement
		{
			get
			{
				UltraGridBase grid = this.Grid;
				Infragistics.Win.IUltraControlElement controlElement = grid.ControlForGridDisplay as Infragistics.Win.IUltraControlElement;

				// The main element of the display control is preferred, and the layout's own
				// element is the fallback.
				if (controlElement != null)
					return controlElement.MainUIElement;
				else
					return grid.DisplayLayout.UIElementInternal;
			}
		}

		#endregion Protected Properties

		#region GridBagLayoutDragType Enum
		
		/// <summary>
		/// Enum used to distinguish between different types of drag operartions
		/// </summary>
		public enum GridBagLayoutDragType
		{
			/// <summary>
			/// A header of a column or group is being repositioned.
			/// <para class="body">This type of operation throws the <see cref="UltraGrid.BeforeColPosChanged"/> and <see cref="UltraGrid.AfterColPosChanged"/> events.</para>
			/// </summary>
			HeaderReposition,
			/// <summary>
			/// A header of a column or group has its span being modified.
			/// <para class="body">This type of operation does not throw any events.</para>
			/// </summary>
			HeaderSpanResize,
			/// <summary>
			/// A cell of a column has its span being modified.
			/// <para class="body">This type of operation throws the <see cref="UltraGrid.BeforeRowLayoutItemResized"/> and <see cref="UltraGrid.AfterRowLayoutItemResized"/> events.</para>
			/// </summary>
			CellSpanResize,
		}

		#endregion
	}
}
