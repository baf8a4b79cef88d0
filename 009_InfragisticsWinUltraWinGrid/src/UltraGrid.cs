#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The grid control: shows the rows of a data source in bands of columns, lets the user select,
	/// activate and edit cells and rows, and raises the grid events.
	/// </summary>
	[ ToolboxItem(true) ]
	[ DefaultEvent("InitializeLayout") ]
	public class UltraGrid : UltraGridBase, ISelectionManager
	{
		#region Member Variables

		private static readonly object[] eventKeys = CreateEventKeys( );

		private GridEventManager eventManager;
		private Selected selected;
		private UltraGridCell activeCell;
		private HeaderBase activeHeader;
		private GridKeyActionMappings keyActionMappings;
		private UpdateMode updateMode = UpdateMode.Default;
		private RowUpdateCancelAction rowUpdateCancelAction = RowUpdateCancelAction.RetainDataAndActivation;
		private bool syncWithCurrencyManager = true;
		private ISelectableItem pivotItem;
		private ISelectableItem initialSelectionItem;
		private Selected initialSelection;
		private DragEffect dragEffect;
		private ValueList swapDropDown;
		private string caption = string.Empty;

		private PrintManager printManager;
		private UltraGridLayout printLayout;
		private bool isPrinting;

		private Dictionary<object, Bitmap> cachedBitmaps;
		private Icon activeRowIcon;
		private Icon activeRowAddedIcon;
		private Icon activeRowModifiedIcon;
		private Icon rowAddedIcon;
		private Icon rowModifiedIcon;
		private Image defaultDropIndicatorDownArrowImage;
		private Image colorizableDropIndicatorDownArrowImage;

		// In-progress counts of the events the grid shares with the drop-downs.
		private readonly int[] commonEventsInProgress = new int[ (int)CommonEventIds.AfterAutoSizeColumn + 1 ];

		/// <summary>
		/// True once a ClickCell event has been fired for the current mouse click.
		/// </summary>
		internal bool hasFiredCellClick;

		/// <summary>
		/// True while the grid is processing OnLeave.
		/// </summary>
		internal bool inOnLeave;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraGrid"/>.
		/// </summary>
		public UltraGrid( )
		{
		}

		#endregion Constructor

		#region Properties

		#region ActiveCell

		/// <summary>
		/// Returns or sets the active cell; setting a cell also makes its row the active row.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridCell ActiveCell
		{
			get
			{
				// A cell whose row went away is no longer active.
				if ( null != this.activeCell && ( null == this.activeCell.Row || !this.activeCell.Row.IsStillValid ) )
					this.activeCell = null;

				return this.activeCell;
			}
			set
			{
				if ( value == this.activeCell )
					return;

				UltraGridCell oldCell = this.activeCell;

				// The cell being left gives up edit mode first; if that is cancelled it stays active.
				if ( null != oldCell && oldCell.IsInEditMode )
				{
					oldCell.ExitEditMode( );

					if ( oldCell.IsInEditMode )
						return;
				}

				if ( null != value && this.ActiveRow != value.Row )
				{
					this.ActiveRow = value.Row;

					if ( this.ActiveRow != value.Row )
						return;
				}

				this.activeCell = value;
				this.activeHeader = null;

				this.Invalidate( );
			}
		}

		// The active cell as it is held, without dropping a cell whose row went away.
		internal UltraGridCell ActiveCellInternal
		{
			get { return this.activeCell; }
		}

		#endregion ActiveCell

		#region ActiveHeader

		/// <summary>
		/// Returns the header that has the focus, or null.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public HeaderBase ActiveHeader
		{
			get { return this.activeHeader; }
			set
			{
				if ( value == this.activeHeader )
					return;

				this.activeHeader = value;

				// A header and a cell are not active at the same time.
				if ( null != value )
					this.activeCell = null;

				this.Invalidate( );
			}
		}

		#endregion ActiveHeader

		#region Selected

		/// <summary>
		/// Returns the selected rows, cells and column headers.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Selected Selected
		{
			get
			{
				if ( null == this.selected )
				{
					this.selected = new Selected( );
					this.selected.Initialize( this );
				}

				return this.selected;
			}
		}

		internal bool HasSelectedBeenAllocated
		{
			get { return null != this.selected; }
		}

		internal Selected SelectedIfAllocated
		{
			get { return this.selected; }
		}

		#endregion Selected

		#region EventManager

		/// <summary>
		/// Returns the object that enables, disables and tracks the grid's events.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public GridEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new GridEventManager( this );

				return this.eventManager;
			}
		}

		#endregion EventManager

		#region KeyActionMappings

		/// <summary>
		/// Returns the mappings of keys to the grid's actions.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_P_KeyActionMappings") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public GridKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new GridKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		#endregion KeyActionMappings

		#region UpdateMode / RowUpdateCancelAction / SyncWithCurrencyManager

		/// <summary>
		/// Returns or sets when changes to the cells are written to the data source.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_P_UpdateMode") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(UpdateMode.Default) ]
		public UpdateMode UpdateMode
		{
			get { return this.updateMode; }
			set
			{
				if ( !Enum.IsDefined( typeof( UpdateMode ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( UpdateMode ) );

				this.updateMode = value;
			}
		}

		/// <summary>
		/// Returns or sets what happens to a row whose update is cancelled in BeforeRowUpdate.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_P_RowUpdateCancelAction") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(RowUpdateCancelAction.RetainDataAndActivation) ]
		public RowUpdateCancelAction RowUpdateCancelAction
		{
			get { return this.rowUpdateCancelAction; }
			set { this.rowUpdateCancelAction = value; }
		}

		/// <summary>
		/// Returns or sets whether the active row follows the position of the binding's currency manager.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_P_SyncWithCurrencyManager") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(true) ]
		public bool SyncWithCurrencyManager
		{
			get { return this.syncWithCurrencyManager; }
			set { this.syncWithCurrencyManager = value; }
		}

		#endregion UpdateMode / RowUpdateCancelAction / SyncWithCurrencyManager

		#region Caption

		/// <summary>
		/// Returns or sets the text shown in the caption area of the grid.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_P_Text") ]
		[ Browsable(true) ]
		[ EditorBrowsable(EditorBrowsableState.Always) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public override string Text
		{
			get { return this.caption; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.caption )
				{
					this.caption = value;
					base.Text = value;
					this.Invalidate( );
				}
			}
		}

		internal bool HasCaption
		{
			get { return null != this.caption && this.caption.Length > 0; }
		}

		#endregion Caption

		#region HasFocus

		internal bool HasFocus
		{
			get { return this.ContainsFocus; }
		}

		#endregion HasFocus

		#region SwapDropDown

		/// <summary>
		/// The list of the columns or groups a header can be swapped with, created on first use.
		/// </summary>
		internal ValueList SwapDropDown
		{
			get
			{
				if ( null == this.swapDropDown )
					this.swapDropDown = new ValueList( );

				return this.swapDropDown;
			}
		}

		internal bool HasSwapDropDown
		{
			get { return null != this.swapDropDown; }
		}

		#endregion SwapDropDown

		#region DragEffect

		/// <summary>
		/// The drop indicator and drag image shown while headers are dragged, created on first use.
		/// </summary>
		internal DragEffect DragEffect
		{
			get
			{
				if ( null == this.dragEffect )
					this.dragEffect = new DragEffect( this );

				return this.dragEffect;
			}
		}

		#endregion DragEffect

		#region Images and cursors

		internal Icon ActiveRowIcon
		{
			get { return GetGlyphIcon( ref this.activeRowIcon, RowGlyph.Active ); }
		}

		internal Icon ActiveRowAddedIcon
		{
			get { return GetGlyphIcon( ref this.activeRowAddedIcon, RowGlyph.Added ); }
		}

		internal Icon ActiveRowModifiedIcon
		{
			get { return GetGlyphIcon( ref this.activeRowModifiedIcon, RowGlyph.Modified ); }
		}

		internal Icon RowAddedIcon
		{
			get { return GetGlyphIcon( ref this.rowAddedIcon, RowGlyph.Added ); }
		}

		internal Icon RowModifiedIcon
		{
			get { return GetGlyphIcon( ref this.rowModifiedIcon, RowGlyph.Modified ); }
		}

		private enum RowGlyph { Active, Added, Modified }

		// The row selector glyphs are drawn in black, so GetCachedBitmapFromIcon can recolor them: a triangle
		// for the active row, an asterisk for an added row and a pencil stroke for a modified row.
		private static Icon GetGlyphIcon( ref Icon icon, RowGlyph glyph )
		{
			if ( null != icon )
				return icon;

			using ( Bitmap bitmap = new Bitmap( 12, 12 ) )
			{
				using ( Graphics g = Graphics.FromImage( bitmap ) )
				{
					switch ( glyph )
					{
						case RowGlyph.Active:
							g.FillPolygon( Brushes.Black, new Point[] { new Point( 3, 1 ), new Point( 8, 6 ), new Point( 3, 11 ) } );
							break;
						case RowGlyph.Added:
							g.DrawLine( Pens.Black, 6, 2, 6, 10 );
							g.DrawLine( Pens.Black, 2, 4, 10, 8 );
							g.DrawLine( Pens.Black, 2, 8, 10, 4 );
							break;
						case RowGlyph.Modified:
							g.DrawLine( Pens.Black, 3, 10, 10, 3 );
							g.DrawLine( Pens.Black, 2, 10, 9, 3 );
							g.DrawLine( Pens.Black, 2, 11, 3, 10 );
							break;
					}
				}

				icon = Icon.FromHandle( bitmap.GetHicon( ) );
			}

			return icon;
		}

		internal Image DefaultDropIndicatorDownArrowImage
		{
			get
			{
				if ( null == this.defaultDropIndicatorDownArrowImage )
					this.defaultDropIndicatorDownArrowImage = CreateDownArrowImage( Color.Black );

				return this.defaultDropIndicatorDownArrowImage;
			}
		}

		internal Image ColorizableDropIndicatorDownArrowImage
		{
			get
			{
				// Drawn in white so that colorizing maps it onto the resolved colour.
				if ( null == this.colorizableDropIndicatorDownArrowImage )
					this.colorizableDropIndicatorDownArrowImage = CreateDownArrowImage( Color.White );

				return this.colorizableDropIndicatorDownArrowImage;
			}
		}

		internal Cursor SpanResizeCursorHoriz
		{
			get { return Cursors.SizeWE; }
		}

		internal Cursor SpanResizeCursorVert
		{
			get { return Cursors.SizeNS; }
		}

		private static Image CreateDownArrowImage( Color color )
		{
			Bitmap bitmap = new Bitmap( 9, 5 );

			for ( int y = 0; y < 5; y++ )
			{
				for ( int x = y; x < 9 - y; x++ )
					bitmap.SetPixel( x, y, color );
			}

			return bitmap;
		}

		/// <summary>
		/// Returns the image (or icon) as a bitmap whose black pixels are drawn in the fore color,
		/// cached per image and color.
		/// </summary>
		internal Bitmap GetCachedBitmapFromIcon( object image, Color foreColor )
		{
			if ( null == image )
				return null;

			if ( null == this.cachedBitmaps )
				this.cachedBitmaps = new Dictionary<object, Bitmap>( );

			Bitmap bitmap;
			object key = new KeyValuePair<object, Color>( image, foreColor );

			if ( this.cachedBitmaps.TryGetValue( key, out bitmap ) )
				return bitmap;

			Icon icon = image as Icon;
			bitmap = null != icon ? icon.ToBitmap( ) : new Bitmap( (Image)image );

			if ( !foreColor.IsEmpty && foreColor.ToArgb( ) != Color.Black.ToArgb( ) )
			{
				for ( int y = 0; y < bitmap.Height; y++ )
				{
					for ( int x = 0; x < bitmap.Width; x++ )
					{
						Color pixel = bitmap.GetPixel( x, y );

						if ( pixel.A > 0 && pixel.R == 0 && pixel.G == 0 && pixel.B == 0 )
							bitmap.SetPixel( x, y, Color.FromArgb( pixel.A, foreColor ) );
					}
				}
			}

			this.cachedBitmaps[ key ] = bitmap;
			return bitmap;
		}

		#endregion Images and cursors

		#region HasTooltipTool

		internal bool HasTooltipTool
		{
			get { return null != this.TooltipTool; }
		}

		#endregion HasTooltipTool

		#region ControlUIElement

		/// <summary>
		/// Returns the main element of the grid.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return null != this.DisplayLayout ? this.DisplayLayout.UIElement as ControlUIElementBase : null; }
		}

		#endregion ControlUIElement

		#region Printing

		/// <summary>
		/// Returns the object that lays out and prints the pages of the grid.
		/// </summary>
		internal PrintManager PrintManager
		{
			get { return this.printManager; }
		}

		/// <summary>
		/// Returns the layout used while printing, or null when the grid is not printing.
		/// </summary>
		protected internal override UltraGridLayout PrintLayout
		{
			get { return this.printLayout; }
		}

		/// <summary>
		/// Returns whether the grid is printing.
		/// </summary>
		protected internal override bool IsPrinting
		{
			get { return this.isPrinting; }
			set { this.isPrinting = value; }
		}

		/// <summary>
		/// The grid can be printed.
		/// </summary>
		protected internal override bool SupportsPrinting
		{
			get { return true; }
		}

		/// <summary>
		/// Sets up the print manager and the print layout for the document; returns false when the grid
		/// has nothing to print.
		/// </summary>
		internal bool PrintDocumentHelper( UltraGridPrintDocument document )
		{
			if ( null == document || this.IsDisposed || null == this.DisplayLayout )
				return false;

			this.DisposePrintHelper( );

			this.printLayout = new UltraGridLayout( );
			this.PrepareForExport( this.printLayout, false );

			this.printManager = new PrintManager( this );
			this.printManager.PrintDocument = document;
			this.isPrinting = true;

			return true;
		}

		/// <summary>
		/// Releases the print manager and the print layout.
		/// </summary>
		internal void DisposePrintHelper( )
		{
			this.isPrinting = false;

			if ( null != this.printManager )
			{
				this.printManager.DisposePrinterMetricsGraphicsHelper( );
				this.printManager = null;
			}

			if ( null != this.printLayout )
			{
				this.printLayout.Dispose( );
				this.printLayout = null;
			}
		}

		#endregion Printing

		#endregion Properties

		#region Methods

		#region Export

		/// <summary>
		/// Readies a layout that is printed or exported: it takes the grid's data source and a copy of the
		/// display layout's settings.
		/// </summary>
		internal void PrepareForExport( UltraGridLayout layout, bool asynchronous )
		{
			layout.InitGrid( this );
			layout.InitializeFrom( this.DisplayLayout, PropertyCategories.All );
		}

		#endregion Export

		#region Actions

		/// <summary>
		/// Performs an action of the grid as if its key had been pressed; returns true when it was performed.
		/// </summary>
		public bool PerformAction( UltraGridAction action )
		{
			return this.PerformAction( action, false, false );
		}

		/// <summary>
		/// Performs an action of the grid with the given shift and control key states.
		/// </summary>
		public bool PerformAction( UltraGridAction action, bool shiftKeyDown, bool ctlKeyDown )
		{
			UltraGridCell cell = this.ActiveCell;
			UltraGridRow row = this.ActiveRow;

			switch ( action )
			{
				case UltraGridAction.EnterEditMode:
					if ( null == cell || cell.IsInEditMode )
						return false;

					// The cell's EnterEditMode returns true when edit mode was not entered.
					return ! cell.EnterEditMode( );

				case UltraGridAction.ExitEditMode:
					if ( null == cell || !cell.IsInEditMode )
						return false;

					cell.ExitEditMode( );
					return !cell.IsInEditMode;

				case UltraGridAction.LeaveModeAndMoveToNextCell:
					if ( null != cell && cell.IsInEditMode )
					{
						cell.ExitEditMode( );

						if ( cell.IsInEditMode )
							return false;
					}

					return this.ActivateNextCell( cell, !shiftKeyDown );

				case UltraGridAction.NextRow:
					return this.ActivateRowAt( this.GetActiveRowIndex( ) + 1, cell );

				case UltraGridAction.PrevRow:
					return this.ActivateRowAt( this.GetActiveRowIndex( ) - 1, cell );

				case UltraGridAction.FirstRowInGrid:
					return this.ActivateRowAt( 0, cell );

				case UltraGridAction.LastRowInGrid:
					return this.ActivateRowAt( this.Rows.Count - 1, cell );

				case UltraGridAction.PageDownRow:
					return this.ActivateRowAt( this.GetActiveRowIndex( ) + this.PageRowCount, cell );

				case UltraGridAction.PageUpRow:
					return this.ActivateRowAt( Math.Max( 0, this.GetActiveRowIndex( ) - this.PageRowCount ), cell );
			}

			return false;
		}

		private int PageRowCount
		{
			get
			{
				RowScrollRegion region = this.ActiveRowScrollRegion;
				int count = null != region ? region.VisibleRows.Count - 1 : 0;
				return Math.Max( 1, count );
			}
		}

		private int GetActiveRowIndex( )
		{
			UltraGridRow row = this.ActiveRow;
			return null != row ? this.Rows.IndexOf( row ) : -1;
		}

		private bool ActivateRowAt( int index, UltraGridCell cell )
		{
			RowsCollection rows = this.Rows;

			if ( rows.Count == 0 )
				return false;

			index = Math.Max( 0, Math.Min( rows.Count - 1, index ) );
			UltraGridRow row = rows[index];

			if ( row == this.ActiveRow )
				return false;

			// The active cell moves along in the same column.
			if ( null != cell && null != cell.Column && row.Band == cell.Column.Band )
				this.ActiveCell = row.Cells[cell.Column];
			else
				this.ActiveRow = row;

			this.ScrollActiveItemIntoView( );
			return this.ActiveRow == row;
		}

		private bool ActivateNextCell( UltraGridCell cell, bool forward )
		{
			if ( null == cell || null == cell.Row || null == cell.Column )
				return false;

			List<UltraGridColumn> columns = new List<UltraGridColumn>( );
			foreach ( UltraGridColumn column in cell.Column.Band.Columns )
			{
				if ( !column.Hidden )
					columns.Add( column );
			}

			columns.Sort( delegate( UltraGridColumn x, UltraGridColumn y ) { return x.Header.VisiblePosition.CompareTo( y.Header.VisiblePosition ); } );

			int index = columns.IndexOf( cell.Column ) + ( forward ? 1 : -1 );
			UltraGridRow row = cell.Row;

			// Past the last cell of the row, the first cell of the next row follows.
			if ( index >= columns.Count || index < 0 )
			{
				int rowIndex = this.Rows.IndexOf( row ) + ( forward ? 1 : -1 );

				if ( rowIndex < 0 || rowIndex >= this.Rows.Count )
					return false;

				row = this.Rows[rowIndex];
				index = forward ? 0 : columns.Count - 1;
			}

			this.ActiveCell = row.Cells[columns[index]];
			this.ScrollActiveItemIntoView( );

			return null != this.ActiveCell && this.ActiveCell.Column == columns[index];
		}

		internal bool IsActiveCellFirstVisibleCell( )
		{
			UltraGridCell cell = this.ActiveCell;
			return null == cell || ( this.Rows.IndexOf( cell.Row ) <= 0 && this.IsEdgeColumn( cell, false ) );
		}

		internal bool IsActiveCellLastVisibleCell( )
		{
			UltraGridCell cell = this.ActiveCell;
			return null == cell || ( this.Rows.IndexOf( cell.Row ) == this.Rows.Count - 1 && this.IsEdgeColumn( cell, true ) );
		}

		private bool IsEdgeColumn( UltraGridCell cell, bool last )
		{
			foreach ( UltraGridColumn column in cell.Column.Band.Columns )
			{
				if ( column.Hidden || column == cell.Column )
					continue;

				int compare = column.Header.VisiblePosition.CompareTo( cell.Column.Header.VisiblePosition );

				if ( last ? compare > 0 : compare < 0 )
					return false;
			}

			return true;
		}

		/// <summary>
		/// Scrolls the active row into view.
		/// </summary>
		internal void ScrollActiveItemIntoView( )
		{
			UltraGridRow row = this.ActiveRow;

			if ( null != row && null != this.ActiveRowScrollRegion )
				this.ActiveRowScrollRegion.ScrollRowIntoView( row );
		}

		/// <summary>
		/// Makes the row that was activated while painting was held off the active row.
		/// </summary>
		internal void EnsureTempActiveRowAssigned( )
		{
			UltraGridRow tempRow = this.TempActiveRow;

			if ( null != tempRow && this.ActiveRow != tempRow )
				this.SetActiveRow( tempRow, this.tempActiveRow_ScrollIntoView );
		}

		#endregion Actions

		#region Key handling

		/// <summary>
		/// Returns the key action mappings of the grid.
		/// </summary>
		protected internal override KeyActionMappingsBase GetKeyActionMappings( )
		{
			return this.KeyActionMappings;
		}

		/// <summary>
		/// Returns the state bits the key action mappings are matched against.
		/// </summary>
		protected internal override long GetCurrentState( )
		{
			UltraGridState state = 0;
			UltraGridCell cell = this.ActiveCell;

			if ( null != cell && cell.IsInEditMode )
				state |= UltraGridState.InEdit;

			if ( this.HasSelectedBeenAllocated && ( this.selected.HasCells || this.selected.HasRows ) )
				state |= UltraGridState.CanCopy;

			return (long)state;
		}

		/// <summary>
		/// Performs the action mapped to a key.
		/// </summary>
		protected internal override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.PerformAction( (UltraGridAction)actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>
		/// Gives a key to the drop-down of the cell being edited, when it is shown.
		/// </summary>
		internal void ForwardToValueListHelper( KeyEventArgs e )
		{
			UltraGridCell cell = this.ActiveCell;

			if ( e.Handled || null == cell || !cell.IsInEditMode || null == cell.Column )
				return;

			IValueList valueList = cell.Column.ValueList;

			if ( null == valueList || !valueList.IsDroppedDown )
				return;

			switch ( e.KeyCode )
			{
				case Keys.Up:
				case Keys.Down:
					valueList.MoveNextItemPreviousItem( e.KeyCode == Keys.Up );
					e.Handled = true;
					break;
				case Keys.PageUp:
				case Keys.PageDown:
					valueList.ScrollPageUpPageDown( e.KeyCode == Keys.PageUp );
					e.Handled = true;
					break;
				case Keys.Escape:
				case Keys.Enter:
					valueList.CloseUp( );
					e.Handled = true;
					break;
			}
		}

		/// <summary>
		/// Gives the keys the editor handles itself (home, end, left and right) to the cell being edited.
		/// </summary>
		internal void ForwardKeyToEditorHelper( KeyEventArgs e )
		{
			UltraGridCell cell = this.ActiveCell;

			if ( null == cell || !cell.IsInEditMode )
				return;

			switch ( e.KeyCode )
			{
				case Keys.Home:
				case Keys.End:
				case Keys.Left:
				case Keys.Right:
					// The editor's own text box moves the caret; the grid must not move the active cell.
					e.Handled = true;
					break;
			}
		}

		#endregion Key handling

		#region Active row

		/// <summary>
		/// Makes the row the active row: the old row and cell lose the active state and the events fire.
		/// </summary>
		protected internal override bool OnActiveRowChange( UltraGridRow newActiveRow, bool scrollIntoView )
		{
			this.currentActiveRow = newActiveRow;

			if ( null != newActiveRow )
			{
				newActiveRow.OnActiveStateChanged( true );

				if ( scrollIntoView && null != this.ActiveRowScrollRegion )
					this.ActiveRowScrollRegion.ScrollRowIntoView( newActiveRow );
			}

			this.Invalidate( );
			return true;
		}

		/// <summary>
		/// Clears the active row after its cell leaves edit mode and, when asked, its changes are written.
		/// </summary>
		protected internal override bool OnActiveRowCleared( bool update )
		{
			UltraGridRow oldRow = this.currentActiveRow;

			if ( null == oldRow )
				return true;

			UltraGridCell cell = this.activeCell;

			if ( null != cell && cell.IsInEditMode )
			{
				cell.ExitEditMode( );

				if ( cell.IsInEditMode )
					return false;
			}

			// Leaving a changed row writes it, except when changes are written only on request.
			if ( update && UpdateMode.OnUpdate != this.updateMode && oldRow.DataChanged && !oldRow.Update( ) )
				return false;

			this.activeCell = null;
			this.currentActiveRow = null;
			oldRow.OnActiveStateChanged( false );

			return true;
		}

		#endregion Active row

		#region Events

		private static object[] CreateEventKeys( )
		{
			object[] keys = new object[ GridEventManager.EventCount ];

			for ( int i = 0; i < keys.Length; i++ )
				keys[i] = new object( );

			return keys;
		}

		private static object EventKey( GridEventIds id )
		{
			return eventKeys[ (int)id ];
		}

		/// <summary>
		/// Fires a grid event: its handlers are called unless the event is disabled; while it runs it is in progress.
		/// </summary>
		internal void FireEvent( GridEventIds id, EventArgs e )
		{
			if ( !this.EventManager.IsEnabled( id ) )
				return;

			Delegate handler = this.EventsOptimized[ EventKey( id ) ];

			if ( null == handler )
				return;

			this.EventManager.IncrementInProgress( id );

			try
			{
				handler.DynamicInvoke( this, e );
			}
			catch ( System.Reflection.TargetInvocationException ex )
			{
				throw ex.InnerException;
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		/// <summary>
		/// Fires the InitializeLayout event.
		/// </summary>
		protected internal override void FireInitializeLayout( InitializeLayoutEventArgs e )
		{
			base.FireInitializeLayout( e );
			this.FireEvent( GridEventIds.InitializeLayout, e );
		}

		/// <summary>
		/// Fires the InitializeRow event.
		/// </summary>
		protected internal override void FireInitializeRow( InitializeRowEventArgs e )
		{
			this.FireEvent( GridEventIds.InitializeRow, e );
		}

		/// <summary>
		/// Returns whether InitializeLayout is being fired.
		/// </summary>
		protected internal override bool InInitializeLayout
		{
			get { return this.EventManager.InProgress( GridEventIds.InitializeLayout ); }
		}

		/// <summary>
		/// Returns whether the grid or common event is being fired.
		/// </summary>
		protected internal override bool IsEventInProgress( Enum eventId )
		{
			if ( eventId is CommonEventIds )
				return this.commonEventsInProgress[ (int)(CommonEventIds)eventId ] > 0;

			return this.EventManager.InProgress( (GridEventIds)eventId );
		}

		internal override bool FireCommonEvent( CommonEventIds id, EventArgs e, bool checkInProgress )
		{
			if ( checkInProgress && this.commonEventsInProgress[ (int)id ] > 0 )
				return false;

			this.commonEventsInProgress[ (int)id ]++;

			try
			{
				if ( !this.RaiseCommonEvent( id, e ) )
					return false;
			}
			finally
			{
				this.commonEventsInProgress[ (int)id ]--;
			}

			return true;
		}

		internal override HeaderClickAction HeaderClickActionDefault
		{
			// Clicking a header of the grid selects its column.
			get { return HeaderClickAction.Select; }
		}

		private void AddEvent( GridEventIds id, Delegate value )
		{
			this.EventsOptimized.AddHandler( EventKey( id ), value );
		}

		private void RemoveEvent( GridEventIds id, Delegate value )
		{
			this.EventsOptimized.RemoveHandler( EventKey( id ), value );
		}

		/// <summary>Occurs when the layout is initialized, after the grid is bound.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_InitializeLayout") ]
		public event InitializeLayoutEventHandler InitializeLayout { add { this.AddEvent( GridEventIds.InitializeLayout, value ); } remove { this.RemoveEvent( GridEventIds.InitializeLayout, value ); } }

		/// <summary>Occurs when a row is created or its data changes.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_InitializeRow") ]
		public event InitializeRowEventHandler InitializeRow { add { this.AddEvent( GridEventIds.InitializeRow, value ); } remove { this.RemoveEvent( GridEventIds.InitializeRow, value ); } }

		/// <summary>Occurs when a group-by row is created.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_InitializeGroupByRow") ]
		public event InitializeGroupByRowEventHandler InitializeGroupByRow { add { this.AddEvent( GridEventIds.InitializeGroupByRow, value ); } remove { this.RemoveEvent( GridEventIds.InitializeGroupByRow, value ); } }

		/// <summary>Occurs before the selection changes.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_BeforeSelectChange") ]
		public event BeforeSelectChangeEventHandler BeforeSelectChange { add { this.AddEvent( GridEventIds.BeforeSelectChange, value ); } remove { this.RemoveEvent( GridEventIds.BeforeSelectChange, value ); } }

		/// <summary>Occurs after the selection changed.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_AfterSelectChange") ]
		public event AfterSelectChangeEventHandler AfterSelectChange { add { this.AddEvent( GridEventIds.AfterSelectChange, value ); } remove { this.RemoveEvent( GridEventIds.AfterSelectChange, value ); } }

		/// <summary>Occurs when a cell is clicked.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_ClickCell") ]
		public event ClickCellEventHandler ClickCell { add { this.AddEvent( GridEventIds.ClickCell, value ); } remove { this.RemoveEvent( GridEventIds.ClickCell, value ); } }

		/// <summary>Occurs when a cell is double-clicked.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_DoubleClickCell") ]
		public event DoubleClickCellEventHandler DoubleClickCell { add { this.AddEvent( GridEventIds.DoubleClickCell, value ); } remove { this.RemoveEvent( GridEventIds.DoubleClickCell, value ); } }

		/// <summary>Occurs before a cell enters edit mode.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_BeforeEnterEditMode") ]
		public event CancelEventHandler BeforeEnterEditMode { add { this.AddEvent( GridEventIds.BeforeEnterEditMode, value ); } remove { this.RemoveEvent( GridEventIds.BeforeEnterEditMode, value ); } }

		/// <summary>Occurs after a cell entered edit mode.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_AfterEnterEditMode") ]
		public event EventHandler AfterEnterEditMode { add { this.AddEvent( GridEventIds.AfterEnterEditMode, value ); } remove { this.RemoveEvent( GridEventIds.AfterEnterEditMode, value ); } }

		/// <summary>Occurs before a cell leaves edit mode.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_BeforeExitEditMode") ]
		public event BeforeExitEditModeEventHandler BeforeExitEditMode { add { this.AddEvent( GridEventIds.BeforeExitEditMode, value ); } remove { this.RemoveEvent( GridEventIds.BeforeExitEditMode, value ); } }

		/// <summary>Occurs after a cell left edit mode.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_AfterExitEditMode") ]
		public event EventHandler AfterExitEditMode { add { this.AddEvent( GridEventIds.AfterExitEditMode, value ); } remove { this.RemoveEvent( GridEventIds.AfterExitEditMode, value ); } }

		/// <summary>Occurs when the text of the cell being edited changes.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_CellChange") ]
		public event CellEventHandler CellChange { add { this.AddEvent( GridEventIds.CellChange, value ); } remove { this.RemoveEvent( GridEventIds.CellChange, value ); } }

		/// <summary>Occurs when an item is picked from the drop-down list of a cell.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_CellListSelect") ]
		public event CellEventHandler CellListSelect { add { this.AddEvent( GridEventIds.CellListSelect, value ); } remove { this.RemoveEvent( GridEventIds.CellListSelect, value ); } }



		/// <summary>Occurs before the changes of a row are written to the data source.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_BeforeRowUpdate") ]
		public event CancelableRowEventHandler BeforeRowUpdate { add { this.AddEvent( GridEventIds.BeforeRowUpdate, value ); } remove { this.RemoveEvent( GridEventIds.BeforeRowUpdate, value ); } }

		/// <summary>Occurs after the changes of a row were written to the data source.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_AfterRowUpdate") ]
		public event RowEventHandler AfterRowUpdate { add { this.AddEvent( GridEventIds.AfterRowUpdate, value ); } remove { this.RemoveEvent( GridEventIds.AfterRowUpdate, value ); } }



		/// <summary>Occurs before the selected rows are deleted.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_BeforeRowsDeleted") ]
		public event BeforeRowsDeletedEventHandler BeforeRowsDeleted { add { this.AddEvent( GridEventIds.BeforeRowsDeleted, value ); } remove { this.RemoveEvent( GridEventIds.BeforeRowsDeleted, value ); } }

		/// <summary>Occurs after rows were deleted.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_AfterRowsDeleted") ]
		public event EventHandler AfterRowsDeleted { add { this.AddEvent( GridEventIds.AfterRowsDeleted, value ); } remove { this.RemoveEvent( GridEventIds.AfterRowsDeleted, value ); } }

		/// <summary>Occurs before a row is inserted.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_BeforeRowInsert") ]
		public event BeforeRowInsertEventHandler BeforeRowInsert { add { this.AddEvent( GridEventIds.BeforeRowInsert, value ); } remove { this.RemoveEvent( GridEventIds.BeforeRowInsert, value ); } }

		/// <summary>Occurs after a row was inserted.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_AfterRowInsert") ]
		public event RowEventHandler AfterRowInsert { add { this.AddEvent( GridEventIds.AfterRowInsert, value ); } remove { this.RemoveEvent( GridEventIds.AfterRowInsert, value ); } }

		/// <summary>Occurs when a row is double-clicked.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_DoubleClickRow") ]
		public event DoubleClickRowEventHandler DoubleClickRow { add { this.AddEvent( GridEventIds.DoubleClickRow, value ); } remove { this.RemoveEvent( GridEventIds.DoubleClickRow, value ); } }

		/// <summary>Occurs when an error happens while the grid reads or writes data.</summary>
		[ LocalizedDescription("LD_UltraGrid_E_Error") ]
		public event ErrorEventHandler Error { add { this.AddEvent( GridEventIds.Error, value ); } remove { this.RemoveEvent( GridEventIds.Error, value ); } }

		#endregion Events

		#region Selection

		/// <summary>
		/// Selects or unselects the item; with clearExistingSelection the other items of the selection are unselected.
		/// Returns false when BeforeSelectChange cancels.
		/// </summary>
		internal bool InternalSelectItem( ISelectableItem item, bool clearExistingSelection, bool select )
		{
			GridItemBase gridItem = item as GridItemBase;

			if ( null == gridItem )
				return false;

			Selected newSelection = this.CalcNewSelection( gridItem, clearExistingSelection, select );
			return !this.SelectNewSelection( gridItem.GetType( ), newSelection );
		}

		/// <summary>
		/// Selects the range from the pivot item to the item.
		/// </summary>
		internal bool InternalSelectRange( ISelectableItem item, bool clearExistingSelection, bool select )
		{
			GridItemBase gridItem = item as GridItemBase;

			if ( null == gridItem )
				return false;

			Selected newSelection = this.CopySelection( clearExistingSelection ? null : gridItem );
			gridItem.CalcSelectionRange( newSelection, clearExistingSelection, select, this.initialSelection );

			return !this.SelectNewSelection( gridItem.GetType( ), newSelection );
		}

		/// <summary>
		/// Returns the selection as it is after the item is selected or unselected.
		/// </summary>
		internal Selected CalcNewSelection( GridItemBase item, bool clearExistingSelection, bool select )
		{
			// Clearing starts from an empty selection; otherwise from a copy of the current one.
			Selected newSelection = this.CopySelection( clearExistingSelection ? null : item );

			if ( select )
			{
				if ( !newSelection.IsItemInCollection( item ) )
					item.AddToCollection( newSelection );
			}
			else
				item.RemoveFromCollection( newSelection );

			return newSelection;
		}

		// A copy of the current selection; with a null item an empty one, otherwise without the items of other types.
		private Selected CopySelection( GridItemBase keepTypeOf )
		{
			Selected copy = new Selected( );
			copy.Initialize( this );

			if ( null == keepTypeOf || !this.HasSelectedBeenAllocated )
				return copy;

			if ( keepTypeOf is UltraGridRow && this.selected.HasRows )
				copy.Rows.InternalSetList( this.selected.Rows );
			else if ( keepTypeOf is UltraGridCell && this.selected.HasCells )
				copy.Cells.InternalSetList( this.selected.Cells );
			else if ( keepTypeOf is ColumnHeader && this.selected.HasColumns )
				copy.Columns.InternalSetList( this.selected.Columns );

			return copy;
		}

		/// <summary>
		/// Makes the new selection the grid's selection after BeforeSelectChange, updating the selected state of
		/// the items, and fires AfterSelectChange. Returns true when BeforeSelectChange cancelled it.
		/// </summary>
		internal bool SelectNewSelection( Type type, Selected newSelection )
		{
			Selected current = this.Selected;

			if ( current.IsSelectionSameForItemType( typeof( UltraGridRow ), newSelection )
				&& current.IsSelectionSameForItemType( typeof( UltraGridCell ), newSelection )
				&& current.IsSelectionSameForItemType( typeof( HeaderBase ), newSelection ) )
				return false;

			BeforeSelectChangeEventArgs e = new BeforeSelectChangeEventArgs( type, newSelection );
			this.FireEvent( GridEventIds.BeforeSelectChange, e );

			if ( e.Cancel )
				return true;

			// Items that drop out of the selection lose their selected state, new ones gain it.
			List<GridItemBase> oldItems = CollectItems( current );
			List<GridItemBase> newItems = CollectItems( newSelection );

			foreach ( GridItemBase item in oldItems )
			{
				if ( !newItems.Contains( item ) )
					item.InternalSelect( false );
			}

			foreach ( GridItemBase item in newItems )
			{
				if ( !oldItems.Contains( item ) )
					item.InternalSelect( true );
			}

			current.Rows.InternalSetList( newSelection.Rows );
			current.Cells.InternalSetList( newSelection.Cells );
			current.Columns.InternalSetList( newSelection.Columns );

			this.Invalidate( );
			this.FireEvent( GridEventIds.AfterSelectChange, new AfterSelectChangeEventArgs( type ) );

			return false;
		}

		/// <summary>
		/// Makes the cells the selected cells; returns true when BeforeSelectChange cancelled it.
		/// </summary>
		internal bool SelectNewSelection( IList<UltraGridCell> cells )
		{
			Selected newSelection = new Selected( );
			newSelection.Initialize( this );

			foreach ( UltraGridCell cell in cells )
				newSelection.Cells.InternalAdd( cell );

			return this.SelectNewSelection( typeof( UltraGridCell ), newSelection );
		}

		private static List<GridItemBase> CollectItems( Selected selection )
		{
			List<GridItemBase> items = new List<GridItemBase>( );

			if ( selection.HasRows )
			{
				foreach ( UltraGridRow row in selection.Rows )
					items.Add( row );
			}

			if ( selection.HasCells )
			{
				foreach ( UltraGridCell cell in selection.Cells )
					items.Add( cell );
			}

			if ( selection.HasColumns )
			{
				foreach ( ColumnHeader header in selection.Columns )
					items.Add( header );
			}

			return items;
		}

		private bool ClearSelectedOfType( Type type, bool hasItems )
		{
			if ( !hasItems )
				return false;

			Selected newSelection = new Selected( );
			newSelection.Initialize( this );

			if ( type != typeof( UltraGridRow ) && this.selected.HasRows )
				newSelection.Rows.InternalSetList( this.selected.Rows );

			if ( type != typeof( UltraGridCell ) && this.selected.HasCells )
				newSelection.Cells.InternalSetList( this.selected.Cells );

			if ( type != typeof( ColumnHeader ) && this.selected.HasColumns )
				newSelection.Columns.InternalSetList( this.selected.Columns );

			// True means the clearing was cancelled.
			return this.SelectNewSelection( type, newSelection );
		}

		/// <summary>
		/// Unselects the selected rows; returns true when BeforeSelectChange cancelled it.
		/// </summary>
		internal bool ClearSelectedRows( )
		{
			return this.HasSelectedBeenAllocated && this.ClearSelectedOfType( typeof( UltraGridRow ), this.selected.HasRows );
		}

		/// <summary>
		/// Unselects the selected cells; returns true when BeforeSelectChange cancelled it.
		/// </summary>
		internal bool ClearSelectedCells( )
		{
			return this.HasSelectedBeenAllocated && this.ClearSelectedOfType( typeof( UltraGridCell ), this.selected.HasCells );
		}

		/// <summary>
		/// Unselects the selected column headers; returns true when BeforeSelectChange cancelled it.
		/// </summary>
		internal bool ClearSelectedColumns( )
		{
			return this.HasSelectedBeenAllocated && this.ClearSelectedOfType( typeof( ColumnHeader ), this.selected.HasColumns );
		}

		/// <summary>
		/// Unselects all rows, cells and column headers; returns true when BeforeSelectChange cancelled it.
		/// </summary>
		internal bool ClearAllSelected( )
		{
			return this.ClearAllSelected( false );
		}

		/// <summary>
		/// Unselects all rows and cells, and the column headers unless the selection of the pivot
		/// header is kept; returns true when BeforeSelectChange cancelled it.
		/// </summary>
		internal bool ClearAllSelected( bool keepPivotHeaderSelected )
		{
			return this.ClearSelectedRows( ) || this.ClearSelectedCells( )
				|| ( !keepPivotHeaderSelected && this.ClearSelectedColumns( ) );
		}

		/// <summary>
		/// Deletes the selected rows after BeforeRowsDeleted, asking the user first when displayPrompt is true.
		/// Returns true when rows were deleted.
		/// </summary>
		public bool DeleteSelectedRows( bool displayPrompt )
		{
			if ( !this.HasSelectedBeenAllocated || !this.selected.HasRows )
				return false;

			UltraGridRow[] rows = new UltraGridRow[ this.selected.Rows.Count ];
			this.selected.Rows.CopyTo( rows, 0 );

			BeforeRowsDeletedEventArgs e = new BeforeRowsDeletedEventArgs( rows );
			e.DisplayPromptMsg = displayPrompt;
			this.FireEvent( GridEventIds.BeforeRowsDeleted, e );

			if ( e.Cancel )
				return false;

			if ( e.DisplayPromptMsg && DialogResult.Yes != MessageBox.Show( this,
				SR.GetString( "DeleteRowsMessage", rows.Length ), SR.GetString( "DeleteRowsMessageTitle" ),
				MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
				return false;

			this.ClearSelectedRows( );

			bool deleted = false;
			foreach ( UltraGridRow row in rows )
			{
				if ( row == this.ActiveRow )
					this.ActiveRow = null;

				if ( row.Delete( false ) )
					deleted = true;
			}

			if ( deleted )
				this.FireEvent( GridEventIds.AfterRowsDeleted, EventArgs.Empty );

			return deleted;
		}

		/// <summary>
		/// Sets the item a range selection starts from.
		/// </summary>
		internal void SetPivotItem( ISelectableItem item, bool isRangeSelect )
		{
			this.pivotItem = item;
		}

		/// <summary>
		/// Returns the item under the selection strategy of the item: cell, row or column header strategies of its band.
		/// </summary>
		internal virtual ISelectableItem OverrideSelectableItem( UIElement element )
		{
			return null != element ? element.SelectableItem : null;
		}

		#endregion Selection

		#region Data errors

		/// <summary>
		/// Reports a failed read or write of the data source through the Error event, or a message box when no
		/// handler cancels it.
		/// </summary>
		internal void InternalHandleDataError( DataErrorInfo dataErrorInfo )
		{
			this.InternalHandleDataError( dataErrorInfo, false );
		}

		/// <summary>
		/// Reports a failed read or write of the data source; defaultCancelValue is the Cancel the handlers start
		/// from. Returns true when the message box is suppressed.
		/// </summary>
		internal bool InternalHandleDataError( DataErrorInfo dataErrorInfo, bool defaultCancelValue )
		{
			ErrorEventArgs e = new ErrorEventArgs( ErrorType.Data, dataErrorInfo.ErrorText );
			e.Cancel = defaultCancelValue;
			this.FireEvent( GridEventIds.Error, e );

			if ( !e.Cancel )
				MessageBox.Show( this, dataErrorInfo.ErrorText, SR.GetString( "DataErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );

			return e.Cancel;
		}

		#endregion Data errors

		#region Multi-cell operation errors

		/// <summary>
		/// Reports an error of a copy, paste or undo on a cell through the Error event, or a message box when no
		/// handler cancels it.
		/// </summary>
		internal void InternalHandleMultiCellOperationError( MultiCellOperationErrorInfo errorInfo, bool canContinueWithRemainingCells )
		{
			string text = null != errorInfo.Exception ? errorInfo.Exception.Message : string.Empty;

			ErrorEventArgs e = new ErrorEventArgs( ErrorType.MultiCellOperation, text );
			this.FireEvent( GridEventIds.Error, e );

			if ( !e.Cancel )
				MessageBox.Show( this, text, SR.GetString( "DataErrorMessageTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
		}

		#endregion Multi-cell operation errors

		#region Row layout drag

		/// <summary>
		/// Starts dragging a column within the row layout.
		/// </summary>
		internal void StartGridBagLayoutDrag( UltraGridColumn column, bool isGroupByButton )
		{
			this.ResetGridBagLayoutDragStrategy( );
			this.gridBagLayoutDragStrategy = new GridBagLayoutDragStrategy( new GridBagLayoutDragManager( column ) );
		}

		/// <summary>
		/// Starts dragging a group within the row layout.
		/// </summary>
		internal void StartGridBagLayoutDrag( UltraGridGroup group, bool isGroupByButton )
		{
			this.ResetGridBagLayoutDragStrategy( );
			this.gridBagLayoutDragStrategy = new GridBagLayoutDragStrategy( new GridBagLayoutDragManager( group ) );
		}

		internal void StartGridBagLayoutDrag( GroupHeader header, bool isGroupByButton )
		{
			this.StartGridBagLayoutDrag( header.Group, isGroupByButton );
		}

		/// <summary>
		/// Starts resizing the span of a row layout item.
		/// </summary>
		internal bool StartRowLayoutSpanResizeDrag( IProvideRowLayoutColumnInfo item, bool horizontalSpan, bool verticalSpan )
		{
			if ( null == item || !( horizontalSpan || verticalSpan ) )
				return false;

			this.ResetGridBagLayoutDragStrategy( );
			this.gridBagLayoutDragStrategy = new GridBagLayoutDragStrategy( new GridBagLayoutDragManager( item, GridBagLayoutDragManager.GridBagLayoutDragType.HeaderSpanResize ) );

			return true;
		}

		/// <summary>
		/// Follows the mouse during a row layout drag: the cursor tells whether the point is a place to drop.
		/// </summary>
		internal void DragMoveHelper( Point mousePosition, bool isSpanResize )
		{
			if ( null == this.gridBagLayoutDragStrategy )
				return;

			IGridBagLayoutDragManager manager = this.gridBagLayoutDragStrategy.GridBagLayoutDragManager;
			this.Cursor = manager.IsDropAreaValid( mousePosition ) ? Cursors.Default : Cursors.No;
		}

		internal void DragSpanMove( Point mousePosition, UIElement element, HeaderBase header, ILayoutItem layoutItem )
		{
			this.DragMoveHelper( mousePosition, true );
		}

		internal void DragSpanEnd( Point mousePosition, UIElement element, HeaderBase header, ILayoutItem layoutItem )
		{
			this.ResetGridBagLayoutDragStrategy( );
		}

		/// <summary>
		/// Ends a row layout drag.
		/// </summary>
		internal void ResetGridBagLayoutDragStrategy( )
		{
			if ( null != this.gridBagLayoutDragStrategy )
			{
				this.gridBagLayoutDragStrategy.Dispose( );
				this.gridBagLayoutDragStrategy = null;
				this.Cursor = Cursors.Default;
			}
		}

		#endregion Row layout drag

		#region Row edit template

		/// <summary>
		/// Enables the proxies of the row's edit template according to whether their cells can be edited.
		/// </summary>
		internal static void VerifyRowEditTemplateProxyEnabledStates( UltraGridRow row )
		{
			UltraGridRowEditTemplate template = null != row ? row.RowEditTemplateResolved : null;

			if ( null == template || !template.IsShown )
				return;

			foreach ( Control control in template.Controls )
			{
				UltraGridCellProxy proxy = control as UltraGridCellProxy;

				if ( null != proxy && null != proxy.Cell )
					proxy.Enabled = Activation.Disabled != proxy.Cell.ActivationResolved;
			}
		}

		#endregion Row edit template

		#region Dispose

		/// <summary>
		/// Releases the print helper, the cached images and the swap drop-down.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.DisposePrintHelper( );

				if ( null != this.cachedBitmaps )
				{
					foreach ( Bitmap bitmap in this.cachedBitmaps.Values )
						bitmap.Dispose( );

					this.cachedBitmaps = null;
				}

				if ( null != this.swapDropDown )
				{
					this.swapDropDown.Dispose( );
					this.swapDropDown = null;
				}

				if ( null != this.keyActionMappings )
				{
					this.keyActionMappings.Dispose( );
					this.keyActionMappings = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region OnLeave

		/// <summary>
		/// Leaving the grid ends the edit of the active cell and, with OnCellChangeOrLostFocus, writes the row.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			this.inOnLeave = true;

			try
			{
				UltraGridCell cell = this.ActiveCell;

				if ( null != cell && cell.IsInEditMode )
					cell.ExitEditMode( );

				UltraGridRow row = this.ActiveRow;
				if ( null != row && row.DataChanged
					&& UpdateMode.OnCellChangeOrLostFocus == this.updateMode )
					row.Update( );

				base.OnLeave( e );
			}
			finally
			{
				this.inOnLeave = false;
			}
		}

		#endregion OnLeave

		#region OnMouseDown

		/// <summary>
		/// A new click may raise ClickCell again.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			this.hasFiredCellClick = false;
			base.OnMouseDown( e );
		}

		#endregion OnMouseDown

		#endregion Methods

		#region ISelectionManager

		bool ISelectionManager.ActivateItem( ISelectableItem item )
		{
			// True tells the strategy that the item could not be activated.
			GridItemBase gridItem = item as GridItemBase;
			return null == gridItem || gridItem.SetFocusAndActivate( true );
		}

		void ISelectionManager.ClearInitialSelection( )
		{
			this.initialSelection = null;
			this.initialSelectionItem = null;
		}

		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
			RowScrollRegion region = this.ActiveRowScrollRegion;
			Point point = this.PointToClient( Control.MousePosition );

			if ( null != region )
				region.Scroll( point.Y < 0 ? RowScrollAction.LineUp : RowScrollAction.LineDown );
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval )
		{
			return false;
		}

		bool ISelectionManager.DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval )
		{
			// Dragging above or below the grid scrolls the rows.
			if ( mouseLocation.Y >= 0 && mouseLocation.Y < this.ClientSize.Height )
				return false;

			timerInterval = 50;
			return true;
		}

		void ISelectionManager.EnterSnakingMode( ISelectableItem item )
		{
		}

		Control ISelectionManager.GetControl( )
		{
			return this;
		}

		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item )
		{
			return this.pivotItem;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy( ISelectableItem item )
		{
			GridItemBase gridItem = item as GridItemBase;

			if ( null == gridItem || null == gridItem.Band )
				return null;

			ISelectionStrategyProvider provider = gridItem.Band;

			if ( item is UltraGridRow )
				return provider.SelectionStrategyRow;

			if ( item is ColumnHeader )
				return provider.SelectionStrategyColumn;

			return gridItem.SelectionStrategyDefault;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item )
		{
			return null != item && item.IsSelectable;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded( ISelectableItem item )
		{
			return false;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem item )
		{
			UIElement element = null != this.DisplayLayout ? this.DisplayLayout.UIElement : null;
			UIElement elementAtPoint = null != element ? element.ElementFromPoint( point ) : null;

			return null != elementAtPoint ? this.OverrideSelectableItem( elementAtPoint ) ?? item : item;
		}

		void ISelectionManager.OnDragEnd( bool cancelled )
		{
			this.ResetGridBagLayoutDragStrategy( );
		}

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msgInfo )
		{
			this.DragMoveHelper( new Point( msgInfo.X, msgInfo.Y ), false );
		}

		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition )
		{
			return false;
		}

		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msginfo )
		{
		}

		bool ISelectionManager.SelectItem( ISelectableItem item, bool forceToggle )
		{
			// The strategies pass true for a plain click, which selects the item alone, and false
			// for a control click, which adds it to the selection.
			return this.InternalSelectItem( item, forceToggle, true );
		}

		bool ISelectionManager.SelectRange( ISelectableItem item, bool forceToggle )
		{
			return this.InternalSelectRange( item, !forceToggle, true );
		}

		void ISelectionManager.SetInitialSelection( ISelectableItem item )
		{
			this.initialSelectionItem = item;
			this.initialSelection = this.CopySelection( item as GridItemBase );
		}

		void ISelectionManager.SetPivotItem( ISelectableItem item, bool isRangeSelect )
		{
			this.SetPivotItem( item, isRangeSelect );
		}

		void ISelectionManager.TranslateItem( ref ISelectableItem item )
		{
		}

		bool ISelectionManager.UnselectItem( ISelectableItem item, bool forceToggle )
		{
			return this.InternalSelectItem( item, false, false );
		}

		bool ISelectionManager.UnselectRange( ISelectableItem item, bool forceToggle )
		{
			return this.InternalSelectRange( item, false, false );
		}

		#endregion ISelectionManager
	}

	#region GridEventManager

	/// <summary>
	/// Event manager of the <see cref="UltraGrid"/>: enables and disables its events and tracks which are in progress.
	/// </summary>
	public class GridEventManager : EventManagerBase
	{
		/// <summary>
		/// Initializes a new <see cref="GridEventManager"/> for the grid.
		/// </summary>
		public GridEventManager( UltraGrid grid ) : base( EventCount )
		{
		}

		// One more than the largest event id, so every id indexes the event tables.
		internal static int EventCount
		{
			get
			{
				int max = 0;

				foreach ( GridEventIds id in Enum.GetValues( typeof( GridEventIds ) ) )
					max = Math.Max( max, (int)id );

				return max + 1;
			}
		}

		/// <summary>
		/// Returns whether the handlers of the event are being called.
		/// </summary>
		public bool InProgress( GridEventIds eventid )
		{
			return base.InProgress( (int)eventid );
		}

		/// <summary>
		/// Returns whether the event is enabled.
		/// </summary>
		public bool IsEnabled( GridEventIds eventid )
		{
			return base.IsEnabled( (int)eventid );
		}

		/// <summary>
		/// Enables or disables the event.
		/// </summary>
		public void SetEnabled( GridEventIds eventid, bool enabled )
		{
			base.SetEnabled( (int)eventid, enabled );
		}

		internal void IncrementInProgress( GridEventIds eventid )
		{
			base.IncrementInProgress( (int)eventid );
		}

		internal void DecrementInProgress( GridEventIds eventid )
		{
			base.DecrementInProgress( (int)eventid );
		}
	}

	#endregion GridEventManager

	#region Delegates

	/// <summary>
	/// Handles the grid's BeforeExitEditMode event.
	/// </summary>
	public delegate void BeforeExitEditModeEventHandler( object sender, Infragistics.Win.BeforeExitEditModeEventArgs e );

	/// <summary>
	/// Handles the grid's BeforeRowInsert event.
	/// </summary>
	public delegate void BeforeRowInsertEventHandler( object sender, BeforeRowInsertEventArgs e );

	/// <summary>
	/// Handles the grid's DoubleClickRow event.
	/// </summary>
	public delegate void DoubleClickRowEventHandler( object sender, DoubleClickRowEventArgs e );

	/// <summary>
	/// Handles the grid's Error event.
	/// </summary>
	public delegate void ErrorEventHandler( object sender, ErrorEventArgs e );

	#endregion Delegates
}
