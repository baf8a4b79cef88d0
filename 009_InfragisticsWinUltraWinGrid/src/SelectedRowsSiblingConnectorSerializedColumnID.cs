namespace Infragistics.Win.UltraWinGrid
{
	using Utils = Infragistics.Win.Utilities;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using Infragistics.Win;
	using Infragistics.Shared;
	using System.Drawing.Design;
	using System.Windows.Forms;
    using System.Collections.Generic;

    #region SelectedRowsCollection Class

    /// <summary>
    /// A collection of UltraGridRow objects.
    /// </summary>
    /// <remarks>
    /// <para class="body">This class is derived from the SparseCollectionBase class.</para>
    /// <para class="body">The count property for this collection will return a count of only those rows that are direct children of the band from which the collection was returned i.e. if the rows are from a child band then the contents of the collection represent the selected child rows of a single parent not all the selected rows in the grid.</para>
    /// </remarks>
    public class SelectedRowsCollection : SparseCollectionBase
	{
		private Selected selected;

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="SelectedRowsCollection"/>.
		/// </summary>
		public SelectedRowsCollection()
		{
		}

		#endregion Constructor

		#region IsReadOnly

		/// <summary>
		/// Returns true when the collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				// Check for the correct instance in addition to the correct instance type
				//
				return this.Grid == null
					|| this.Selected != this.Grid.Selected
					|| this != this.Grid.Selected.Rows;
			}
		}
		#endregion //IsReadOnly

		#region InternalAdd

		internal int InternalAdd( UltraGridRow selectedRow )
		{
			return this.InternalAdd( selectedRow, true );
		}

        /// <summary>
        /// With validateAlreadyExists false the caller guarantees the row is absent; otherwise an
        /// existing row returns its current index instead of being added twice.
        /// </summary>
        internal int InternalAdd(UltraGridRow selectedRow, bool validateAlreadyExists)
		{
			if (validateAlreadyExists)
			{
				int index = this.IndexOf( selectedRow );

				if ( index >= 0 )
					return index;
			}

			return base.InternalAdd( selectedRow );
		}
		#endregion InternalAdd

		#region InternalRemove

		internal void  RemoveAt( int index )
		{
			base.InternalRemove( index );
		}

		internal void  Remove( UltraGridRow selectedRow )
		{
			base.InternalRemove( selectedRow );
		}

		/// <summary>
		/// Duplicate inserts are ignored silently, keeping each row at most once.
		/// </summary>
		internal void  InternalInsert( int index, UltraGridRow selectedRow )
		{
			// Check for the row already being in the list
			//
			if ( this.Contains( selectedRow ) )
				return;

			base.InternalInsert( index, selectedRow );
		}
		internal void  InternalClear()
		{
			base.InternalClear();
		}
		#endregion InternalRemove

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator for the collection.
		/// </summary>
		public RowEnumerator GetEnumerator()			{ return new RowEnumerator(this); }
		#endregion GetEnumerator

		#region Item Property

		/// <summary>
		/// Indexer property to get an UltraGridRow object from the collection. A run-time only, read-only property.
		/// </summary>
		public UltraGridRow this[ int index ] 
		{
			get { 
				// Rows deleted or hidden since the last access are purged before indexing, so the
				// index is relative to the current valid rows.
				if (null != this.selected)
					this.selected.VerifyRowsNotDirty();
						
				return (UltraGridRow)GetItem ( index ); 
			}
		}
		#endregion Item Property

		#region InternalSetList

		/// <summary>
		/// Replaces the contents with another collection's rows in the same order, without raising
		/// notifications.
		/// </summary>
		internal void InternalSetList( SelectedRowsCollection rows )
		{
			this.InternalClear();
			this.InternalAddRange( rows );
		}
		#endregion InternalSetList

		#region All

		/// <summary>
		/// Gets or sets all the UltraGridRow objects in the collection.
		/// </summary>
		[ Browsable ( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override object[] All
		{
			get
			{
				return base.All;
			}
			set
			{
				// Can't modify the collection through the property
				//
				if ( this.IsReadOnly )
					throw new System.NotSupportedException();
                
				// Clear the collection first
				//
				this.Clear();

				if ( value.Length > 0 )
				{
					UltraGridRow[] rows = new UltraGridRow[ value.Length ];

					// Each element is cast, so a non-row element throws InvalidCastException after
					// the selection was already cleared.
					for ( int i = 0; i < value.Length; i++ )
						rows[ i ] = (UltraGridRow)value[ i ];

					this.AddRange( rows );
				}
			}
		}

		#endregion All

		#region Initialize

		internal void Initialize( Selected selected )
		{
			this.selected = selected;
		}

		#endregion Initialize

		#region Selected

		internal Selected Selected
		{
			get
			{
				return this.selected;
			}
		}

		#endregion Selected

		#region Grid

		internal UltraGrid Grid
		{
			get
			{
				if ( null == this.selected )
					return null;

				return this.selected.Grid;
			}
		}

		#endregion Grid

		#region Public Methods

		#region Clear

		/// <summary>
		/// Unselects all rows in the collection. Effectively deletes any values in the collection.
		/// </summary>
		public void Clear()
		{
			UltraGrid grid = this.Grid;

			// Checked before the grid is used, since Grid is null on a detached collection.
			if ( this.IsReadOnly )
				throw new System.NotSupportedException( SR.GetString("LER_NotSupportedException_346") );                

			grid.ClearSelectedRows();
		}

		#endregion Clear

		#region AddRange

		/// <summary>
		/// Multi-selects all the rows in the rows array. Use this method when multi-selecting a large number of rows because it is much more efficient than repeatedly calling the Add method.
		/// </summary>
		public void AddRange(UltraGridRow[] rows)
		{
			this.AddRange(rows, true, true);
		}

		/// <summary>
		/// Adds all the rows in the rows collection, but gives the developer control over whether the AfterSelectedChanged event is raised, and whether the ordering of the rows in the list is verified. Use this method when multi-selecting a large number of rows because it is much more efficient than repeatedly calling the Add method. Note it does not clear the existing selection.
		/// </summary>
		public void AddRange(UltraGridRow[] rows, bool ensureRowsOrdered, bool fireSlectionChangeEvent)
		{
            if (rows.Length == 0)
				return;

			int j;
			UltraGrid grid = this.Grid;

			// An empty array returned above, so rows[0] exists here; its band is the one every
			// other row must share.
			UltraGridBand band = rows[0].Band;

			// verify that all rows are from the same band
			//
			for ( j = 1;j < rows.Length; j++ )
			{
				if ( rows[j].BandInternal != band )
					throw new System.ArgumentException(SR.GetString("LER_ArgumentException_8"), "rows");//All rows in the collection must be from the same band.
			}

			// verify that the rows are from the the active layout
			//
			if ( band == null || band.Layout != grid.DisplayLayout )
				throw new System.ArgumentException(SR.GetString("LER_ArgumentException_9"), "rows"); //All rows in the collection must be from the active layout.

			SelectType selType = band.SelectTypeRowResolved;

			if ( SelectType.None == selType )
				throw new System.InvalidOperationException(SR.GetString("LER_InvalidOperationException7"));//Selection not enabled for this band.

			// if the rows collection already contains items then the select type cannot be single.
			if (SelectType.Single == selType || SelectType.SingleAutoDrag == selType)
			{
				// Single modes allow one row in total, counting rows already selected; adding one
				// row while one is already selected throws.
				if (rows.Length + this.Count > 1)
					throw new System.InvalidOperationException(SR.GetString("LER_InvalidOperationException8"));// This operation would make more rows selected than the selection type permits.
			}
			// if it is extended then it can be more than one as long as it is in order.
			else if (SelectType.Extended != selType && SelectType.ExtendedAutoDrag != selType)
				throw new System.InvalidOperationException(SR.GetString("LER_InvalidOperationException9"));//Unknown select type.


			// if the cells are not cleared for some reason
			// (like OnBeforeSelectChange says so)
			// return immediately
			//
			if ( grid.ClearSelectedCells() )
				return;

			// An empty collection with ensureRowsOrdered false is taken as already ordered and
			// used as given; otherwise a non-empty collection always forces a merge, since new
			// rows must be placed among existing ones.
			bool requiresSort = ensureRowsOrdered || this.Count != 0;

			// if the collection is empty and the rows array also claims to be order
			// there is no sense in reordering it
			if ( requiresSort && this.Count == 0 )
			{
				// verify that the draw order is ascending
				//
				for ( requiresSort = false, j = 1;
					!requiresSort && j < rows.Length;
					requiresSort |= ( 0 < Win.UltraWinGrid.Selected.SelectionPositionSortComparer.CompareRow ( rows[j - 1], rows[j] ) ), j++ )
				{
				}
			}

			Object[] newRows;

			if ( requiresSort )
			{
				// if we get here we know that we must sort the list or at least merge the new items
				// into the existing list. We use a hashtable to eliminate any dupes
				//
				Hashtable hashtable = new Hashtable();

				object objectPlaceholder = new Object();

                for (j = 0; j < this.Count; j++)
					hashtable[ this[j] ] = objectPlaceholder;

				for ( j = 0;j < rows.Length; j++ )
					hashtable[ rows[j] ] = objectPlaceholder;


				// now get the list of rows and perform a sortmerge to ensure all the
				// rows are in the correct position order
				//
				newRows = new Object[hashtable.Count];

				hashtable.Keys.CopyTo( newRows, 0 );

				hashtable = null;

				// Hashtable key order is arbitrary, so the merged array must be sorted by grid
				// position before it is stored.
				Utils.SortMerge( newRows, new Selected.SelectionPositionSortComparer() );

			}
			else
				newRows = rows;

			// Without the event, the collection is replaced directly and each row is flagged
			// selected; existing rows survive because they were merged into newRows above.
			if ( ! fireSlectionChangeEvent )
			{
				this.InternalClear();
				this.InternalAddRange(newRows);

                foreach (UltraGridRow newRow in this)
                    newRow.InternalSelect(true);
			}
			else
			{
				// A detached Selected holds the proposed selection so SelectNewSelection can
				// compare it with the current one and raise the change events.
				Selected selected = new Selected();

				// select the range without raising a notification
				selected.Rows.InternalAddRange( newRows );

				// Selected columns are carried over so that selecting rows does not drop the
				// current column selection.
				selected.Columns.InternalSetList(grid.Selected.Columns);

				grid.SelectNewSelection(
					typeof(UltraGridRow),
					selected);
			}
		}
		#endregion AddRange

		#region Add

		/// <summary>
		/// Selects the specified row. If the select type is single any previously selected rows will be unselected.
		/// </summary>
		public void Add( UltraGridRow row )
		{
			this.AddRange(new UltraGridRow[] { row } );
		}
		#endregion Add

		#region CopyTo

		/// <summary>
		/// Copies the collection to the provided array, beginning at the specified index.
		/// </summary>
		public void CopyTo(UltraGridRow[] array, int index)
		{
			// Use base class implementation
			//
			base.CopyTo( array, index);
		}

		#endregion CopyTo

		#region Sort

		/// <summary>
		/// Sorts the collection, ordering the rows by where they currently appear in the grid.
		/// </summary>
		public void Sort()
		{
			// Use base class implementation
			//
			base.Sort( new Selected.SelectionPositionSortComparer() );
		}
		#endregion Sort
		
		#endregion Public Methods

		#region Public Properties

		#region Count

		/// <summary>
		/// Specifies the number of UltraGridrows in the collection. A run-time only, read-only property.
		/// </summary>
		public override int Count			{ 
			get 
			{ 
				// Verification only runs when there is something to verify; when it removed rows
				// the base count is read again.
				int affectedRows = base.Count;

				// The collection of selected rows may have been affected by
				// one of those rows being deleted or hidden. Call the verify method
				// which will remove all such rows.
				//
				if (this.selected != null && affectedRows > 0)
				{
					if ( this.selected.VerifyRowsNotDirty() )
						affectedRows = base.Count;
				}

				return affectedRows;
			}
		}
		#endregion Count

		#endregion // Public Properties
	}
    #endregion SelectedRowsCollection Class //SelectedRowsCollection Class

    #region SiblingRowConnectorUIElement Class

    /// <summary>
	/// A UIElement that represents a 2 way connector from between two rows in a single band (siblings).
	/// </summary>
	public class SiblingRowConnectorUIElement : Win.UIElement
	{
		#region Private Vars

		private UltraGridBand parentBand;
		private UltraGridRow parentRow;
		private UltraGridRow rowBelow;
		private bool firstChildConnector;
		private bool rowAboveTipEnabled, rowBelowTipEnabled;

		// Cursor caching.
		//
		private System.Windows.Forms.Cursor lastLineCursor;
		#endregion //Private Vars

		#region Constructor

		internal SiblingRowConnectorUIElement(Win.UIElement parent):base(parent)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="parentBand">Band to which the parent row belongs</param>
		/// <param name="parentRow">The top row of the row lineage set. The upper portion of the vertical line will be connected to this row</param>
		/// <param name="firstChildConnector">Indicates whether the connector represents the top portion of the vertical line coming from the parent row</param>
		public SiblingRowConnectorUIElement(Win.UIElement parent, UltraGridBand parentBand, UltraGridRow parentRow, bool firstChildConnector):this( parent )
		{
			this.Initialize( parentBand, parentRow, firstChildConnector );
		}

		#endregion //Constructor

		#region Initialize

		internal void Initialize(UltraGridBand parentBand, UltraGridRow parentRow, bool firstChildConnector)
		{
			this.parentBand = parentBand;
			this.parentRow = parentRow;
			this.firstChildConnector = firstChildConnector;

			this.rowBelow = null;

			this.rowAboveTipEnabled = this.rowBelowTipEnabled = false;
		}
		#endregion //Initialize

		#region SetRowAbove/BelowTipEnabled

		internal void SetRowAboveTipEnabled( bool newValue )
		{
			this.rowAboveTipEnabled = newValue;
		}

		internal void SetRowBelowTipEnabled( bool newValue )
		{
			this.rowBelowTipEnabled = newValue;
		}

		#endregion //SetRowAbove/BelowTipEnabled

		#region InitAppearance

		// note that we don't define all the appearance properties
		// through the grid because it is only a single beveled line
		// with two colors, each color for one side only
		//
		/// <summary>
		/// Initalizes the Appearance of a UIElement instance
		/// </summary>
		/// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData">AppearanceData</see> to be initialized.</param>
		/// <param name="requestedProps">The <see cref="Infragistics.Win.AppearancePropFlags">AppearancePropFlags</see> identifying the requested values.</param>
		protected override void InitAppearance(ref Infragistics.Win.AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			appearance.BorderColor = this.parentBand.Layout.RowConnectorColorResolved;

			// Use the border color for the 3D-Effect line
			appearance.BorderColor3DBase = appearance.BorderColor;
		}
		#endregion //InitAppearance

		#region DrawBackColor

		protected override void DrawBackColor(ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			// Purposely do nothing - we don't want to draw the back color
		}
		#endregion //DrawBackColor

		#region DrawImageBackground

		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Purposely do nothing - we don't want to draw the image (if any)
		}
		#endregion //DrawImageBackground

		#region DrawForeground

		/// <summary>
		/// Called by UIElement.Draw to draw the foreground, which comprises of drawing the borders with the BorderColor.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle elementRect = this.Rect;

			Rectangle rectToDraw = this.rectValue;
			// The line is one pixel wide and centred horizontally; for an element spanning X 10 to
			// 20 it is drawn at X 15.
			rectToDraw.X = ( elementRect.Left + elementRect.Right ) / 2;
			rectToDraw.Width = 1;

			// Since we are drawing on the left side of the element, we extend the
			// line to the 'right'.
			rectToDraw.Height++;

			Border3DSide sides = Border3DSide.Left;

			UIElementBorderStyle style = this.parentBand.Layout.RowConnectorBorderStyle;

			switch (style)
			{
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				{
					// supress the first pixel if the screen coordinates overlap the header by the pen origin...
					RowScrollRegion parent = (RowScrollRegion)this.Parent.GetContext(typeof(RowScrollRegion));

					// Dotted and dashed lines are shifted down by the pen origin so the pattern
					// lines up with the scroll region; an origin of -2 starts the line 2 pixels
					// lower and 2 pixels shorter.
					int value = System.Math.Abs( parent.PenOrigin);

					rectToDraw.Y += value;
					rectToDraw.Height -= value;
					break;
				}
				// Soft 3D styles need both sides of a two-pixel line to show both colours.
				case UIElementBorderStyle.InsetSoft:
				{
					rectToDraw.Width++;
					sides |= Border3DSide.Right;
					break;
				}
				case UIElementBorderStyle.RaisedSoft:
				{
					// RaisedSoft grows leftwards so the pair of pixels stays around the centre.
					rectToDraw.X--;
					rectToDraw.Width++;

					sides |= Border3DSide.Right;
					break;
				}
			}

			
			drawParams.DrawBorders(
				this.parentBand.Layout.RowConnectorBorderStyle, 
				sides,
				drawParams.AppearanceData.BorderColor, 
				rectToDraw,
				drawParams.InvalidRect);
		}
		#endregion //DrawForeground

		#region WantsMouseHoverNotification

		/// <summary>
		/// Called to determine if the element wants MouseHover notifications.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get { return true; }
		}
		#endregion //WantsMouseHoverNotification
		
		#region OnMouseHover
		
		/// <summary>
		/// Called when the mouse cursor hovers over the element's rect for a certain time period.
		/// </summary>
		protected internal override void OnMouseHover()
		{
			UltraGridLayout layout = (UltraGridLayout)this.Parent.GetContext(typeof(UltraGridLayout), true);
			UltraGrid grid = layout.Grid as UltraGrid;

			if ( grid == null )
				return;

			System.Drawing.Point point = grid.EditorContainerControl.PointToClient(Control.MousePosition );
				
			UltraGridRow tooltipRow = this.GetTooltipRow();

			if ( tooltipRow != null &&
				 // We shouldn't do tooltip if the handle isn't created or else the control
				 // will get recreated.
				 //
				 layout.Grid.IsHandleCreated )
			{
				Infragistics.Win.ToolTip tooltipTool = grid.TooltipTool;

				if ( null != tooltipTool )
				{
					Point point1 = point;
					point1 = layout.Grid.EditorContainerControl.PointToScreen( point1 );
					// Offset 20 pixels below the mouse so the tooltip does not sit under the
					// cursor.
					point1.Y += 20;

					int iTipTextLength = 0;
					string tipString = tooltipRow.GetScrollTip( ref iTipTextLength, true );
					if ( null != tipString && tipString.Length > 0 )
					{
						// Set the margins for the tooltip so the tooltip text doesn't look cramped.
						tooltipTool.SetMargin( 3, 3, 0, 0 );

						tooltipTool.ToolTipText = tipString;

						Rectangle exclude = this.Rect;
						// Widened 6 pixels on each side so small mouse moves over the thin line do
						// not dismiss the tooltip.
						exclude.Inflate(6,0);
						exclude = Control.RectangleToScreen( exclude );

						tooltipTool.Show(point1, 0, true, true, true, exclude, true, false);
					}
				}
			}
		}
		#endregion //OnMouseHover
	
		#region LineCursor

		// Cached cursor.
		//
		private System.Windows.Forms.Cursor LineCursor
		{
			get
			{
				if ( !this.Disposed )
				{
					UltraGridRow tooltipRow = this.GetTooltipRow();

					if ( tooltipRow != null )
					{
						// The parent row lies above the connector, so pointing at it uses the up
						// cursor; any other row lies below.
						if ( tooltipRow == this.parentRow )
							return tooltipRow.Layout.LineUpCursor;

						return tooltipRow.Layout.LineDownCursor;
					}
				}

				return null;
			}
		}
		#endregion //LineCursor

		#region Cursor

		// Cached cursor.
		//
		public override System.Windows.Forms.Cursor Cursor
		{
			get 
			{
				// The cursor is remembered so OnKeyToggled can tell whether pressing Ctrl changed
				// the target row.
				this.lastLineCursor = this.LineCursor;

				if ( this.lastLineCursor != null )
					return this.lastLineCursor;

				return base.Cursor;
			}
		}
		#endregion //Cursor

		#region OnKeyToggled

		// When the ctrl key is pressed/released, we need to simulate moving the mouse.
		//
		internal void OnKeyToggled()
		{
			if ( this.lastLineCursor == null )
				return;

			System.Windows.Forms.Cursor cursor = this.LineCursor;

			// Nothing to refresh if the mouse is not over a connector or Ctrl did not change the
			// target.
			if ( cursor == null || this.lastLineCursor == cursor )
				return;

			// show the new cursor and call onmousehover to update the tooltip info
			GridUtils.SetCursorPosition( Cursor.Position );
			this.OnMouseHover();
		}
		#endregion //OnKeyToggled

		#region GetTooltipRow

		internal UltraGridRow GetTooltipRow()
		{
			if ( this.parentRow == null )
				return null;

			// Holding Ctrl points the connector at the row above, when that tip is enabled and not
			// hidden for its band.
			if ( (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == Keys.Control &&
				this.rowAboveTipEnabled &&
				this.parentRow.Band.TipStyleRowConnectorResolved != TipStyle.Hide )
			{
				return this.parentRow;
			}

			if ( !this.rowBelowTipEnabled )
			{
				if ( this.rowAboveTipEnabled && this.parentRow.Band.TipStyleRowConnectorResolved != TipStyle.Hide )
					return this.parentRow;
				else
					return null;
			}

			// The row below is cached after the first lookup; Initialize resets it to null.
			if ( this.rowBelow != null )
			{
				if ( this.rowBelow.Band.TipStyleRowConnectorResolved == TipStyle.Hide )
					return null;

				return this.rowBelow;
			}

			UltraGridRow firstChildRow = null;

			// The first connector of a lineage leads to the parent's first visible child; later
			// connectors lead to the next visible row after the parent.
			if ( this.firstChildConnector )
			{
				firstChildRow = this.parentRow.GetChild(ChildRow.First);

				if ( firstChildRow == null )
					return null;

				if ( firstChildRow.HiddenResolved )
					firstChildRow = firstChildRow.GetNextVisibleRelative(true, true);
			}
			else
				firstChildRow = this.parentRow.GetNextVisibleRelative(true, true);

			if ( firstChildRow != null )
				this.rowBelow = firstChildRow;

			if ( this.rowBelow != null )
			{
				if ( this.rowBelow.Band.TipStyleRowConnectorResolved == TipStyle.Hide )
					return null;

				return this.rowBelow;
			}

			return null;
		}
		#endregion //GetTooltipRow
		
		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse cursor leaves the UI element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraGridLayout layout = ((UltraGridLayout)this.Parent.GetContext(typeof(UltraGridLayout), true));
			UltraGrid grid = layout.Grid as UltraGrid;

			if ( grid != null && grid.HasTooltipTool )
				 grid.TooltipTool.Hide();

			base.OnMouseLeave();
		}
		#endregion //OnMouseLeave
		
		#region OnDoubleClick

		/// <summary>
		/// Called when the left mouse button is double-clicked on the element.
		/// </summary>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			UltraGridLayout layout = ((UltraGridLayout)this.Parent.GetContext(typeof(UltraGridLayout), true));
			UltraGrid grid = layout.Grid as UltraGrid;

			if ( grid != null && grid.HasTooltipTool )
				grid.TooltipTool.Hide();

			if (layout != null && layout.Grid != null )
			{
				UltraGridRow row = this.GetTooltipRow();

				if ( row != null )
				{
					// Double-clicking a row that is already active only scrolls it into view;
					// otherwise it becomes the active row.
					if ( row == layout.ActiveRow )
					{
						layout.ActiveRowScrollRegion.ScrollRowIntoView( row );
						return;
					}
					else
						layout.Grid.ActiveRow = row;
				}
			}
		}
		#endregion //OnDoubleClick

		#region Band

		/// <summary>
		/// Returns the UltraGridBand indicating the band to which the parent row belongs.
		/// </summary>
		internal UltraGridBand ParentBand
		{
			get{ return this.parentBand; }
		}
		#endregion //Band

		#region ParentRow

		/// <summary>
		/// Returns the UltraGridRow indicating the parent row
		/// </summary>
		internal UltraGridRow ParentRow
		{
			get{ return this.parentRow; }
		}
		#endregion //ParentRow
	}
    #endregion SiblingRowConnectorUIElement Class //SiblingRowConnectorUIElement Class

    #region SerializedColumnID Class

    /// <summary>
	/// Utility class used for serializing a column
	/// </summary>
	[ EditorBrowsable (EditorBrowsableState.Never) ]
	[Serializable]
	public class SerializedColumnID : System.Runtime.Serialization.ISerializable
	{
		#region Private Members

		private int							relativeIndex;
		private bool						bound;
		
		private	SortIndicator				sortIndicator;
		private bool						isGroupByColumn;

		//	Use the key to identify the column instead of the relative index
		private string						key;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Columns recorded without sort state get no sort indicator and are not group-by columns.
		/// </summary>
		internal SerializedColumnID( int relativeIndex, bool bound, string key )
			: this( relativeIndex, bound, SortIndicator.None, false, key )
		{
         
		}
		internal SerializedColumnID( int relativeIndex, bool bound, SortIndicator sortIndicator, bool isGroupByColumn, string key )
		{
			this.relativeIndex = relativeIndex;
			this.bound = bound;
			this.sortIndicator = sortIndicator;
			this.isGroupByColumn = isGroupByColumn;
			this.key = key;
		}
        #endregion Constructor

		#region Properties

		internal int RelativeIndex
		{
			get
			{
				return this.relativeIndex;
			}
		}

		internal bool Bound
		{
			get
			{
				return this.bound;
			}
		}

		
		internal SortIndicator SortIndicator
		{
			get
			{
				return this.sortIndicator;
			}
		}

		internal bool IsGroupByColumn
		{
			get
			{
				return this.isGroupByColumn;
			}
		}

		//	Use the key to identify the column instead of the relative index
		internal string Key
		{
			get
			{
				return this.key;
			}
		}

		#endregion Properties

        #region ISerializable Members

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Key", this.key);
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RelativeIndex", this.relativeIndex);
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Bound", this.bound);
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SortIndicator", this.sortIndicator);
            Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "IsGroupByColumn", this.isGroupByColumn);
        }

        protected SerializedColumnID(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Entries are read by name in any order; unknown names are ignored and absent ones
            // keep their default values.
            System.Runtime.Serialization.SerializationInfoEnumerator e = info.GetEnumerator();

            while ( e.MoveNext() )
            {
                switch (e.Name)
                {
                case "Key":
                    this.key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e.Current, typeof(string), this.key);
                    break;

                case "RelativeIndex":
                    this.relativeIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e.Current, typeof(int), this.relativeIndex);
                    break;

                case "Bound":
                    this.bound = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e.Current, typeof(bool), this.bound);
                    break;

                case "SortIndicator":
                    this.sortIndicator = (SortIndicator)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e.Current, typeof(SortIndicator), this.sortIndicator);
                    break;

                case "IsGroupByColumn":
                    this.isGroupByColumn = (bool)Infragistics.Shared.Serialization.Utils.DeserializeProperty(e.Current, typeof(bool), this.isGroupByColumn);
                    break;

                }
            }
        }
		#endregion ISerializable Members
	}
    #endregion SerializedColumnID Class //SerializedColumnID Class
}
