/*
 * Tests of UltraGrid on shown forms, each run through RunSta on its own STA thread, with any
 * failure thrown again on the test's thread. NewGrid opens the grid's initialization so that
 * settings and designer bands are applied before ShowGrid binds, ends the initialization and shows
 * the form. Tests then drive the grid through properties, PerformAction or real pointer and key
 * events sent through XTest, and Pump lets the resulting messages be processed. Paint draws the
 * grid, fails on any exception reported while painting, and returns the cell elements it shows, so
 * tests can check what is visible on screen as well as the bound data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Infragistics.Win.UltraWinGrid.Tests
{
	// Grids on shown forms, bound the way the application's dialogs bind them: to a table of a
	// data set through DataMember, and to an UltraDataSource.
	public class GridTests
	{
		/// <summary>
		/// Windows Forms expects an STA thread, so each test body runs on a new STA thread and this
		/// call blocks until the thread has finished.
		/// </summary>
		private static void RunSta( ThreadStart test )
		{
			Exception failure = null;
			Thread thread = new Thread( delegate()
			{
				// The exception is caught on the worker so that it does not go unhandled there,
				// and it is kept for the calling thread.
				try { test(); }
				catch ( Exception e ) { failure = e; }
			} );
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
			thread.Join();

			if ( failure != null )
				throw new TargetInvocationException( failure );
		}

		/// <summary>
		/// Ten rounds of DoEvents with 10 ms sleeps between them, about 100 ms in all, give queued
		/// messages and X events time to arrive and be handled.
		/// </summary>
		private static void Pump()
		{
			for ( int i = 0; i < 10; i++ )
			{
				Application.DoEvents();
				Thread.Sleep( 10 );
			}
		}

		// Real pointer events through the X server (XTest), so the grid sees the clicks as the
		// program does.
		[DllImport( "libX11.so.6" )] private static extern IntPtr XOpenDisplay( IntPtr name );
		/// <summary>
		/// XFlush sends the buffered XTest requests to the server; without it, a fake event can sit
		/// in the client buffer while Pump runs.
		/// </summary>
		[DllImport( "libX11.so.6" )] private static extern int XFlush( IntPtr display );
		[DllImport( "libX11.so.6" )] private static extern int XCloseDisplay( IntPtr display );
		[DllImport( "libXtst.so.6" )] private static extern int XTestFakeMotionEvent( IntPtr display, int screen, int x, int y, UIntPtr delay );
		[DllImport( "libXtst.so.6" )] private static extern int XTestFakeButtonEvent( IntPtr display, uint button, bool press, UIntPtr delay );
		[DllImport( "libXtst.so.6" )] private static extern int XTestFakeKeyEvent( IntPtr display, uint keycode, bool press, UIntPtr delay );
		/// <summary>
		/// Maps an X key symbol to the keycode of the current keyboard, which is what
		/// XTestFakeKeyEvent takes.
		/// </summary>
		[DllImport( "libX11.so.6" )] private static extern uint XKeysymToKeycode( IntPtr display, UIntPtr keysym );

		// Presses and releases the keys of the X key symbols, one after the other.
		private static void Type( params uint[] keysyms )
		{
			// A display connection is opened for each call and closed at its end; the connection
			// is not kept across calls.
			IntPtr display = XOpenDisplay( IntPtr.Zero );
			foreach ( uint keysym in keysyms )
			{
				uint keycode = XKeysymToKeycode( display, new UIntPtr( keysym ) );
				XTestFakeKeyEvent( display, keycode, true, UIntPtr.Zero );
				XFlush( display );
				// Pumping after both the press and the release lets the focused control handle
				// each key before the next one is sent.
				Pump();
				XTestFakeKeyEvent( display, keycode, false, UIntPtr.Zero );
				XFlush( display );
				Pump();
			}
			XCloseDisplay( display );
		}

		// Clicks the left button over the middle of the element, once or twice in a row.
		private static void Click( UIElement element, int clicks )
		{
			Assert.NotNull( element );
			// The middle of the element is taken in grid coordinates and turned into screen
			// coordinates; for an element rect at (10, 20) sized 100 by 30, that is client point
			// (60, 35).
			Point point = element.Control.PointToScreen( new Point( element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2 ) );

			IntPtr display = XOpenDisplay( IntPtr.Zero );
			// The pointer is moved and pumped before any press, so the control first sees it over
			// the element.
			XTestFakeMotionEvent( display, -1, point.X, point.Y, UIntPtr.Zero );
			XFlush( display );
			Pump();
			for ( int i = 0; i < clicks; i++ )
			{
				// Inside the loop the press and release are separated only by DoEvents, not Pump,
				// so with clicks = 2 both clicks arrive close together and the grid sees a double
				// click.
				XTestFakeButtonEvent( display, 1, true, UIntPtr.Zero );
				XFlush( display );
				Application.DoEvents();
				XTestFakeButtonEvent( display, 1, false, UIntPtr.Zero );
				XFlush( display );
				Application.DoEvents();
			}
			Pump();
			XCloseDisplay( display );
		}

		/// <summary>
		/// Three rows by three columns, so a fully shown grid on this table has nine cells.
		/// </summary>
		private static DataSet CreateData()
		{
			DataSet data = new DataSet( "RPTableData" );
			DataTable table = data.Tables.Add( "AxisValues" );
			table.Columns.Add( "_id", typeof( int ) );
			table.Columns.Add( "ComponentName", typeof( string ) );
			table.Columns.Add( "Value", typeof( double ) );
			table.Rows.Add( 1, "X", 10.0 );
			table.Rows.Add( 2, "Y", 20.0 );
			table.Rows.Add( 3, "Z", 30.0 );
			return data;
		}

		// A grid in initialization, as the designer code starts it; its settings are made
		// before ShowGrid ends the initialization.
		private static UltraGrid NewGrid()
		{
			// The grid stays in initialization until ShowGrid calls EndInit, so any settings a
			// test makes in between are in place when binding ends it.
			UltraGrid grid = new UltraGrid();
			( (ISupportInitialize)grid ).BeginInit();
			return grid;
		}

		/// <summary>
		/// The grid fills a 400 by 300 client area; DataMember is set before DataSource, and both
		/// while initialization is open, so the pair is complete before EndInit.
		/// </summary>
		private static Form ShowGrid( UltraGrid grid, object dataSource, string dataMember )
		{
			Form form = new Form();
			form.ClientSize = new Size( 400, 300 );
			grid.Dock = DockStyle.Fill;
			grid.DataMember = dataMember;
			grid.DataSource = dataSource;
			form.Controls.Add( grid );
			( (ISupportInitialize)grid ).EndInit();
			form.Show();
			Pump();
			return form;
		}

		// Paints the grid into a bitmap and on the screen, failing on any exception of the paint,
		// and gives the cells that its elements show.
		private static List<CellUIElement> Paint( UltraGrid grid )
		{
			List<Exception> faults = new List<Exception>();
			// Exceptions that the message loop reports through Application.ThreadException while
			// painting are collected instead of being lost.
			ThreadExceptionEventHandler handler = delegate( object sender, ThreadExceptionEventArgs e ) { faults.Add( e.Exception ); };
			Application.ThreadException += handler;
			try
			{
				// Drawing to a bitmap and refreshing on screen cover both paint paths.
				using ( Bitmap bitmap = new Bitmap( grid.Width, grid.Height ) )
					grid.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
				grid.Refresh();
				Pump();
			}
			finally
			{
				// The handler is removed in finally, so exceptions after this paint are not
				// gathered into this list.
				Application.ThreadException -= handler;
			}

			Assert.Empty( faults );
			// Cells are collected from the layout's element tree after painting, so the list holds
			// only cells that have elements.
			List<CellUIElement> cells = new List<CellUIElement>();
			Collect( grid.DisplayLayout.UIElement, cells );
			return cells;
		}

		/// <summary>
		/// Depth-first walk: a cell element is added and its children are still visited, so a cell
		/// nested inside another element is found too.
		/// </summary>
		private static void Collect( UIElement element, List<CellUIElement> cells )
		{
			if ( element is CellUIElement )
				cells.Add( (CellUIElement)element );

			foreach ( UIElement child in element.ChildElements )
				Collect( child, cells );
		}

		[Fact]
		public void ABoundGridShowsTheRowsAndColumnsOfItsTable()
		{
			RunSta( delegate()
			{
				DataSet data = CreateData();
				UltraGrid grid = NewGrid();
				List<string> columns = new List<string>();
				grid.InitializeLayout += delegate( object sender, InitializeLayoutEventArgs e )
				{
					foreach ( UltraGridColumn column in e.Layout.Bands[0].Columns )
						columns.Add( column.Key );
				};

				using ( Form form = ShowGrid( grid, data, "AxisValues" ) )
				{
					// InitializeLayout saw the table's columns in table order while ShowGrid bound
					// the grid.
					Assert.Equal( new[] { "_id", "ComponentName", "Value" }, columns );
					Assert.Equal( 3, grid.Rows.Count );
					Assert.Equal( 3, grid.DisplayLayout.Bands[0].Columns.Count );
					Assert.Equal( "Y", grid.Rows[1].Cells["ComponentName"].Value );
					List<CellUIElement> cells = Paint( grid );
					// Three rows times three columns gives nine cell elements when all fit in the
					// 400 by 300 form.
					Assert.Equal( 9, cells.Count );
				}
			} );
		}

		[Fact]
		public void AGridOnAnUltraDataSourceShowsTheRowsAddedToItAndDeletesTheSelectedOnes()
		{
			RunSta( delegate()
			{
				// As the file info dialog sets up its annotation grid.
				UltraDataSource source = new UltraDataSource( new Container() );
				UltraDataColumn name = new UltraDataColumn( "Name" );
				name.AllowDBNull = DefaultableBoolean.False;
				// Name refuses DBNull, so each row added to the source below gives a value for it.
				source.Band.Columns.AddRange( new object[] { name, new UltraDataColumn( "Text" ) } );

				UltraGrid grid = NewGrid();
				// A designer band keyed "Band 0" with parent index -1 is added to BandsSerializer,
				// so its settings are taken by the root band when the grid binds.
				UltraGridBand band = new UltraGridBand( "Band 0", -1 );
				UltraGridColumn nameColumn = new UltraGridColumn( "Name" );
				nameColumn.Header.VisiblePosition = 0;
				UltraGridColumn textColumn = new UltraGridColumn( "Text" );
				textColumn.Header.VisiblePosition = 1;
				band.Columns.AddRange( new object[] { nameColumn, textColumn } );
				band.Override.SelectTypeRow = SelectType.Extended;
				grid.DisplayLayout.BandsSerializer.Add( band );
				grid.DisplayLayout.GroupByBox.Hidden = true;
				grid.DisplayLayout.Override.AllowAddNew = AllowAddNew.FixedAddRowOnTop;
				grid.DisplayLayout.Override.AllowDelete = DefaultableBoolean.True;
				grid.DisplayLayout.ViewStyle = ViewStyle.SingleBand;
				bool prompted = true;
				// The handler turns off the delete prompt and clears the flag, so the assertion
				// below proves the handler ran.
				grid.BeforeRowsDeleted += delegate( object sender, BeforeRowsDeletedEventArgs e ) { e.DisplayPromptMsg = false; prompted = false; };

				using ( Form form = ShowGrid( grid, source, null ) )
				{
					// Rows are added after the grid is bound and shown, and Pump lets the grid
					// take the source's change notifications.
					source.Rows.Add( new object[] { "Author", "me" } );
					source.Rows.Add( new object[] { "Licence", "none" } );
					Pump();

					Assert.Equal( 2, grid.Rows.Count );
					Assert.Equal( new[] { "Name", "Text" }, new[] { grid.DisplayLayout.Bands[0].Columns[0].Key, grid.DisplayLayout.Bands[0].Columns[1].Key } );
					Assert.Equal( "none", grid.Rows[1].Cells["Text"].Value );
					List<CellUIElement> cells = Paint( grid );
					Assert.Contains( cells, delegate( CellUIElement cell ) { return cell.Cell.Row == grid.Rows[1] && cell.Cell.Column.Key == "Text"; } );

					grid.Rows[0].Selected = true;
					// DeleteSelectedRows removes the selected Author row from the UltraDataSource
					// too, leaving Licence as the source's only row.
					Assert.True( grid.DeleteSelectedRows( true ) );
					Assert.False( prompted );
					Assert.Equal( 1, source.Rows.Count );
					Assert.Equal( "Licence", source.Rows[0]["Name"] );
					Assert.Equal( 1, grid.Rows.Count );
					Paint( grid );
				}
			} );
		}

		[Fact]
		public void SelectingARowRaisesTheSelectEventsWithTheSelectedRow()
		{
			RunSta( delegate()
			{
				UltraGrid grid = NewGrid();
				grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
				grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
				List<string> events = new List<string>();
				grid.BeforeSelectChange += delegate( object sender, BeforeSelectChangeEventArgs e ) { events.Add( "Before" ); };
				grid.AfterSelectChange += delegate( object sender, AfterSelectChangeEventArgs e )
				{
					// As the import settings dialog reads the selection.
					foreach ( UltraGridRow row in grid.Selected.Rows )
						events.Add( "After " + row.Cells["ComponentName"].Value );
				};

				using ( Form form = ShowGrid( grid, CreateData(), "AxisValues" ) )
				{
					grid.Rows[1].Selected = true;
					// Selecting row 1 in code raises BeforeSelectChange, and then
					// AfterSelectChange with grid.Selected already holding the new row.
					Assert.Equal( new[] { "Before", "After Y" }, events );

					events.Clear();
					// Activating a row does not select it; the select events below come only from
					// setting Selected.
					grid.ActiveRow = grid.Rows[2];
					Assert.Same( grid.Rows[2], grid.ActiveRow );
					grid.Rows[2].Selected = true;
					Assert.Equal( new[] { "Before", "After Z" }, events );
					// SelectType.Single drops row 1 from the selection when row 2 is selected.
					Assert.False( grid.Rows[1].Selected );
					Paint( grid );
				}
			} );
		}

		[Fact]
		public void EditingACellInEditModeWritesTheValueToTheTableAndRaisesTheEditEvents()
		{
			RunSta( delegate()
			{
				DataSet data = CreateData();
				UltraGrid grid = NewGrid();
				grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
				grid.DisplayLayout.Override.CellClickAction = CellClickAction.EditAndSelectText;
				List<string> events = new List<string>();
				grid.AfterEnterEditMode += delegate( object sender, EventArgs e ) { events.Add( "AfterEnter " + grid.ActiveCell.Column.Key ); };
				grid.BeforeExitEditMode += delegate( object sender, BeforeExitEditModeEventArgs e ) { events.Add( "BeforeExit" ); };
				grid.AfterExitEditMode += delegate( object sender, EventArgs e ) { events.Add( "AfterExit" ); };
				grid.BeforeRowUpdate += delegate( object sender, CancelableRowEventArgs e ) { events.Add( "BeforeRowUpdate" ); };
				grid.AfterRowUpdate += delegate( object sender, RowEventArgs e ) { events.Add( "AfterRowUpdate " + e.Row.Index ); };

				using ( Form form = ShowGrid( grid, data, "AxisValues" ) )
				{
					DataTable table = data.Tables["AxisValues"];
					grid.ActiveCell = grid.Rows[0].Cells["Value"];
					Assert.True( grid.PerformAction( UltraGridAction.EnterEditMode ) );
					Assert.True( grid.ActiveCell.IsInEditMode );
					// The value is set as text on the cell's editor while in edit mode; leaving
					// edit mode converts it to the double column's 12.5.
					grid.ActiveCell.EditorResolved.Value = "12.5";
					Assert.True( grid.PerformAction( UltraGridAction.ExitEditMode ) );
					Assert.False( grid.ActiveCell.IsInEditMode );
					Assert.Equal( 12.5, grid.Rows[0].Cells["Value"].Value );

					// The row is committed to the table when it is left.
					grid.ActiveRow = grid.Rows[1];
					Assert.Equal( 12.5, table.Rows[0]["Value"] );
					// The update events come after the exit events, and AfterRowUpdate reports row
					// index 0.
					Assert.Equal( new[] { "AfterEnter Value", "BeforeExit", "AfterExit", "BeforeRowUpdate", "AfterRowUpdate 0" }, events );

					// A value set in code goes to the table the same way.
					grid.Rows[1].Cells["ComponentName"].Value = "B";
					// UpdateData writes the pending row to the table without moving the active
					// row.
					grid.UpdateData();
					Assert.Equal( "B", table.Rows[1]["ComponentName"] );
					Paint( grid );
				}
			} );
		}

		[Fact]
		public void ClickingACellSelectsItAndDoubleClickingItEntersEditMode()
		{
			RunSta( delegate()
			{
				// As the tool data map table sets up its grids.
				UltraGrid grid = NewGrid();
				grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
				grid.DisplayLayout.Override.CellClickAction = CellClickAction.CellSelect;
				grid.DisplayLayout.Override.SelectTypeCell = SelectType.ExtendedAutoDrag;
				List<string> events = new List<string>();
				grid.ClickCell += delegate( object sender, ClickCellEventArgs e ) { events.Add( "Click " + e.Cell.Value ); };
				grid.AfterSelectChange += delegate( object sender, AfterSelectChangeEventArgs e )
				{
					foreach ( UltraGridCell cell in grid.Selected.Cells )
						events.Add( "Selected " + cell.Value );
				};
				grid.DoubleClickCell += delegate( object sender, DoubleClickCellEventArgs e )
				{
					events.Add( "DoubleClick " + e.Cell.Value );
					( (UltraGrid)sender ).PerformAction( UltraGridAction.EnterEditMode );
				};
				// Return is marked handled and the editor leaves edit mode itself; the arguments
				// passed to ExitEditMode are kept as they are.
				KeyEventHandler keyDown = delegate( object sender, KeyEventArgs e )
				{
					if ( e.KeyData == Keys.Return )
					{
						e.Handled = true;
						( (EmbeddableEditorBase)sender ).ExitEditMode( false, true );
					}
				};
				// The key handler is attached to the cell's editor on entering edit mode and
				// detached before leaving it, so it is on the editor only while a cell is being
				// edited.
				grid.AfterEnterEditMode += delegate( object sender, EventArgs e ) { grid.ActiveCell.EditorResolved.KeyDown += keyDown; };
				grid.BeforeExitEditMode += delegate( object sender, BeforeExitEditModeEventArgs e ) { grid.ActiveCell.EditorResolved.KeyDown -= keyDown; };

				using ( Form form = ShowGrid( grid, CreateData(), "AxisValues" ) )
				{
					// The form is activated so that the X pointer and key events go to it.
					form.Activate();
					Pump();
					UltraGridCell target = grid.Rows[2].Cells["ComponentName"];
					Click( target.GetUIElement(), 1 );
					Assert.Same( target, grid.ActiveCell );
					Assert.True( target.Selected );
					Assert.False( target.IsInEditMode );
					// A single click on a cell selects it before ClickCell fires and does not
					// enter edit mode.
					Assert.Equal( new[] { "Selected Z", "Click Z" }, events );

					// Each click raises ClickCell; the selection moves to the cell clicked last.
					events.Clear();
					// The pause keeps this click from being paired with the earlier one as a
					// double click.
					Thread.Sleep( 600 );
					target = grid.Rows[1].Cells["ComponentName"];
					Click( target.GetUIElement(), 1 );
					Assert.Equal( new[] { "Selected Y", "Click Y" }, events );

					events.Clear();
					Thread.Sleep( 600 );
					// Two quick clicks on the same cell raise DoubleClickCell, whose handler
					// enters edit mode; the event list is shown if the assertion fails.
					Click( target.GetUIElement(), 2 );
					Assert.Contains( "DoubleClick Y", events );
					Assert.True( target.IsInEditMode, string.Join( ",", events ) );

					// Typed text replaces the selected text; Return commits it through the
					// editor's KeyDown, as the reference positions table does it.
					target.EditorResolved.SelectAll();
					Type( 'w', 0xff0d );
					Assert.False( target.IsInEditMode );
					Assert.Equal( "w", target.Value );
				}
			} );
		}

		[Fact]
		public void BeforeRowUpdateCanChangeTheRowBeforeItIsWrittenOrKeepItFromBeingWritten()
		{
			RunSta( delegate()
			{
				DataSet data = CreateData();
				DataTable table = data.Tables["AxisValues"];
				UltraGrid grid = NewGrid();
				grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
				List<string> events = new List<string>();
				grid.BeforeRowUpdate += delegate( object sender, CancelableRowEventArgs e )
				{
					// As the machine wizard refuses inconsistent rows and the reference positions
					// table forces a column before the row is committed.
					e.Cancel = (double)e.Row.Cells["Value"].Value < 0;
					if ( !e.Cancel )
						e.Row.Cells["_id"].Value = 9;
				};
				grid.AfterRowUpdate += delegate( object sender, RowEventArgs e ) { events.Add( "AfterRowUpdate " + e.Row.Index ); };
				grid.CellChange += delegate( object sender, CellEventArgs e ) { events.Add( "CellChange " + e.Cell.EditorResolved.Value ); };

				using ( Form form = ShowGrid( grid, data, "AxisValues" ) )
				{
					grid.ActiveCell = grid.Rows[0].Cells["Value"];
					Assert.True( grid.PerformAction( UltraGridAction.EnterEditMode ) );
					grid.ActiveCell.EditorResolved.Value = "-1";
					Assert.True( grid.PerformAction( UltraGridAction.ExitEditMode ) );
					// The cancelled update returns false and leaves the row marked as changed,
					// while the table keeps _id 1.
					Assert.False( grid.Rows[0].Update() );
					Assert.True( grid.Rows[0].DataChanged );
					Assert.Equal( 1, table.Rows[0]["_id"] );

					// Setting Value in code raises no CellChange, so the event list ends up
					// holding only the editor's edit and the one update that succeeded.
					grid.Rows[0].Cells["Value"].Value = 5.0;
					Assert.True( grid.Rows[0].Update() );
					Assert.False( grid.Rows[0].DataChanged );
					// The _id of 9 set in BeforeRowUpdate reached the table with the row.
					Assert.Equal( 9, table.Rows[0]["_id"] );
					Assert.Equal( 5.0, table.Rows[0]["Value"] );
					Assert.Equal( new[] { "CellChange -1", "AfterRowUpdate 0" }, events );
				}
			} );
		}

		[Fact]
		public void CellsThatInitializeRowMakesNoEditStayOutOfEditMode()
		{
			RunSta( delegate()
			{
				UltraGrid grid = NewGrid();
				grid.DisplayLayout.Override.AllowUpdate = DefaultableBoolean.True;
				List<int> initialized = new List<int>();
				grid.InitializeRow += delegate( object sender, InitializeRowEventArgs e )
				{
					// As the machine wizard locks the limit cells of axes without limits.
					initialized.Add( (int)e.Row.Cells[0].Value );
					// InitializeRow runs once for each row while binding, in row order; only the
					// row whose _id is 2, that is grid.Rows[1], is made read only.
					e.Row.Cells["Value"].Activation = (int)e.Row.Cells["_id"].Value == 2 ? Activation.NoEdit : Activation.AllowEdit;
				};

				using ( Form form = ShowGrid( grid, CreateData(), "AxisValues" ) )
				{
					Assert.Equal( new[] { 1, 2, 3 }, initialized.ToArray() );
					grid.ActiveCell = grid.Rows[1].Cells["Value"];
					// EnterEditMode returns false on a NoEdit cell, and the cell stays out of edit
					// mode.
					Assert.False( grid.PerformAction( UltraGridAction.EnterEditMode ) );
					Assert.False( grid.ActiveCell.IsInEditMode );

					grid.ActiveCell = grid.Rows[2].Cells["Value"];
					Assert.True( grid.PerformAction( UltraGridAction.EnterEditMode ) );
					Paint( grid );
				}
			} );
		}

		[Fact]
		public void AGridOnAnUltraDataSourceWithChildBandsShowsTheExpandedChildRows()
		{
			RunSta( delegate()
			{
				// As the import settings dialog sets up its owners, categories and settings.
				UltraDataSource source = new UltraDataSource( new Container() );
				UltraDataBand category = new UltraDataBand( "Category" );
				UltraDataBand setting = new UltraDataBand( "CustomSetting" );
				setting.Columns.AddRange( new object[] { new UltraDataColumn( "Key" ), new UltraDataColumn( "Tag" ) } );
				category.ChildBands.AddRange( new object[] { setting } );
				category.Columns.AddRange( new object[] { new UltraDataColumn( "Name" ) } );
				source.Band.ChildBands.AddRange( new object[] { category } );
				source.Band.Columns.AddRange( new object[] { new UltraDataColumn( "Name" ) } );
				// The root band gets the key "Band 0", the same key used by the designer bands in
				// the other tests.
				source.Band.Key = "Band 0";

				UltraGrid grid = NewGrid();
				grid.DisplayLayout.Override.SelectTypeRow = SelectType.Single;
				grid.DisplayLayout.Override.CellClickAction = CellClickAction.RowSelect;
				UltraGridRow selected = null;
				grid.AfterSelectChange += delegate( object sender, AfterSelectChangeEventArgs e )
				{
					foreach ( UltraGridRow row in grid.Selected.Rows )
						selected = row;
				};

				using ( Form form = ShowGrid( grid, source, null ) )
				{
					// The rows are added between BeginUpdate and EndUpdate, and EndUpdate is in
					// finally, so the grid resumes painting even if an add throws.
					grid.BeginUpdate();
					try
					{
						UltraDataRow owner = source.Rows.Add( new object[] { "Owner" } );
						UltraDataRow categoryRow = owner.GetChildRows( "Category" ).Add( new object[] { "Milling" } );
						UltraDataRow settingRow = categoryRow.GetChildRows( "CustomSetting" ).Add();
						settingRow["Key"] = "Depth";
						settingRow["Tag"] = "pair";
					}
					finally
					{
						grid.EndUpdate();
					}

					// Child rows are added collapsed, so each root row is expanded before its
					// child cells can be shown.
					foreach ( UltraGridRow row in grid.Rows )
						row.ExpandAll();

					Assert.Equal( 1, grid.Rows.Count );
					// Three bands: the root, Category and CustomSetting.
					Assert.Equal( 3, grid.DisplayLayout.Bands.Count );
					UltraGridRow child = grid.Rows[0].ChildBands["Category"].Rows[0].ChildBands["CustomSetting"].Rows[0];
					Assert.Equal( "Depth", child.Cells["Key"].Value );

					List<CellUIElement> cells = Paint( grid );
					Assert.Contains( cells, delegate( CellUIElement cell ) { return cell.Cell.Row == child && cell.Cell.Column.Key == "Key"; } );

					child.Selected = true;
					// The AfterSelectChange handler keeps the last selected row, here the row in
					// the third band.
					Assert.Same( child, selected );
					Assert.Equal( "CustomSetting", selected.Band.Key );
					Assert.Equal( "pair", selected.Cells["Tag"].Value );
				}
			} );
		}

		[Fact]
		public void AChildBandMadeOnceItsRowsAreAddedTakesTheDesignersBandSettings()
		{
			RunSta( delegate()
			{
				// As the import settings dialog hides the Tag column of each of its bands and adds
				// its rows once the grid is bound.
				UltraDataSource source = new UltraDataSource( new Container() );
				UltraDataBand category = new UltraDataBand( "Category" );
				category.Columns.AddRange( new object[] { new UltraDataColumn( "Tag" ), new UltraDataColumn( "Name" ) } );
				source.Band.ChildBands.AddRange( new object[] { category } );
				source.Band.Columns.AddRange( new object[] { new UltraDataColumn( "Tag" ), new UltraDataColumn( "Name" ) } );
				source.Band.Key = "Band 0";

				UltraGrid grid = NewGrid();
				// Parent index -1 makes a root band and 0 makes a child of band 0; both designer
				// bands hide Tag.
				foreach ( UltraGridBand band in new UltraGridBand[] { new UltraGridBand( "Band 0", -1 ), new UltraGridBand( "Category", 0 ) } )
				{
					UltraGridColumn tag = new UltraGridColumn( "Tag" );
					tag.Hidden = true;
					band.Columns.AddRange( new object[] { tag, new UltraGridColumn( "Name" ) } );
					grid.DisplayLayout.BandsSerializer.Add( band );
				}

				using ( Form form = ShowGrid( grid, source, null ) )
				{
					// The child band first gets rows here, after binding, and its band still takes
					// the designer's hidden Tag column.
					source.Rows.Add( new object[] { "pair", "Owner" } ).GetChildRows( "Category" ).Add( new object[] { "pair", "Milling" } );
					grid.Rows[0].ExpandAll();

					Assert.Equal( 2, grid.DisplayLayout.Bands.Count );
					Assert.True( grid.DisplayLayout.Bands["Category"].Columns["Tag"].Hidden );
					Assert.DoesNotContain( Paint( grid ), delegate( CellUIElement cell ) { return cell.Cell.Column.Key == "Tag"; } );
				}
			} );
		}

		[Fact]
		public void TheDesignerColumnsOfABandKeepTheirOrderWidthAndHiddenStateWhenBound()
		{
			RunSta( delegate()
			{
				// As the reference positions table lays out its axis values grid.
				UltraGridBand band = new UltraGridBand( "AxisValues", -1 );
				UltraGridColumn id = new UltraGridColumn( "_id" );
				// Designer order puts _id last and hidden, ComponentName first and Value second,
				// with set widths.
				id.Header.VisiblePosition = 2;
				id.Hidden = true;
				UltraGridColumn name = new UltraGridColumn( "ComponentName" );
				name.Header.VisiblePosition = 0;
				name.Width = 213;
				UltraGridColumn value = new UltraGridColumn( "Value" );
				value.Header.VisiblePosition = 1;
				value.Width = 157;
				band.Columns.AddRange( new object[] { id, name, value } );

				UltraGrid grid = NewGrid();
				grid.DisplayLayout.BandsSerializer.Add( band );
				grid.DisplayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
				grid.DisplayLayout.Override.RowSizing = RowSizing.Fixed;

				using ( Form form = ShowGrid( grid, CreateData(), "AxisValues" ) )
				{
					UltraGridBand bound = grid.DisplayLayout.Bands[0];
					Assert.True( bound.Columns["_id"].Hidden );
					Assert.Equal( 213, bound.Columns["ComponentName"].Width );
					Assert.Equal( "X", grid.Rows[0].Cells["ComponentName"].Value );

					List<CellUIElement> cells = Paint( grid );
					// Three rows times two visible columns gives six cells; the hidden _id column
					// shows none.
					Assert.Equal( 6, cells.Count );
					Assert.DoesNotContain( cells, delegate( CellUIElement cell ) { return cell.Cell.Column.Key == "_id"; } );
					CellUIElement first = cells.Find( delegate( CellUIElement cell ) { return cell.Cell.Column.Key == "ComponentName"; } );
					CellUIElement second = cells.Find( delegate( CellUIElement cell ) { return cell.Cell.Column.Key == "Value" && cell.Cell.Row == first.Cell.Row; } );
					// ComponentName ends where Value begins, within one pixel, because the
					// designer order put ComponentName first.
					Assert.True( first.Rect.Right <= second.Rect.Left + 1 );
					// The shown width stays near the designer's 213, within the range of 205 to
					// 215.
					Assert.InRange( first.Rect.Width, 205, 215 );
				}
			} );
		}

		[Fact]
		public void DraggingTheEdgeOfAColumnLayoutCellWithAWidthRangeWidensIt()
		{
			RunSta( delegate()
			{
				// As the custom settings import lays out its bands: a column layout whose cell
				// shows no label, so the cell's own edge is the one to drag.
				UltraGrid grid = NewGrid();

				using ( Form form = ShowGrid( grid, CreateData(), "AxisValues" ) )
				{
					UltraGridBand band = grid.DisplayLayout.Bands[0];
					// The column layout settings are changed after binding, so Paint below lays
					// the cells out anew before the edge is measured.
					band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
					UltraGridColumn name = band.Columns["ComponentName"];
					name.RowLayoutColumnInfo.LabelPosition = LabelPosition.None;
					name.MinWidth = 40;
					name.MaxWidth = 300;
					Rectangle rect = Paint( grid ).Find( delegate( CellUIElement cell ) { return cell.Cell.Column == name; } ).Rect;
					// The pointer goes one pixel inside the cell's right edge, halfway down, where
					// the drag starts.
					Point edge = grid.PointToScreen( new Point( rect.Right - 1, rect.Y + rect.Height / 2 ) );

					IntPtr display = XOpenDisplay( IntPtr.Zero );
					XTestFakeMotionEvent( display, -1, edge.X, edge.Y, UIntPtr.Zero );
					XFlush( display );
					Pump();
					XTestFakeButtonEvent( display, 1, true, UIntPtr.Zero );
					XFlush( display );
					Pump();
					// Five moves of 10 pixels each drag the edge 50 pixels to the right, pumping
					// after every move.
					for ( int i = 1; i <= 5; i++ )
					{
						XTestFakeMotionEvent( display, -1, edge.X + 10 * i, edge.Y, UIntPtr.Zero );
						XFlush( display );
						Pump();
					}
					XTestFakeButtonEvent( display, 1, false, UIntPtr.Zero );
					XFlush( display );
					Pump();
					XCloseDisplay( display );

					// The preferred width should grow by about the 50 dragged pixels; the range
					// from 40 to 60 allows for rounding, and the result stays within the MinWidth
					// of 40 and MaxWidth of 300.
					Assert.InRange( name.RowLayoutColumnInfo.PreferredCellSize.Width, rect.Width + 40, rect.Width + 60 );
				}
			} );
		}

		[Fact]
		public void ATableWithARelationShowsItsChildRowsUnderTheRowsThatInitializeRowExpands()
		{
			RunSta( delegate()
			{
				// As the machine wizard shows the owners of its custom settings with their settings.
				DataSet data = new DataSet( "MachineData" );
				DataTable owners = data.Tables.Add( "Owners" );
				owners.Columns.Add( "Name", typeof( string ) );
				DataTable settings = data.Tables.Add( "Settings" );
				settings.Columns.Add( "Owner", typeof( string ) );
				settings.Columns.Add( "Key", typeof( string ) );
				// The relation makes the Settings table a child band of Owners, matched on owner
				// name.
				data.Relations.Add( "OwnerSettings", owners.Columns["Name"], settings.Columns["Owner"] );
				owners.Rows.Add( "Mill" );
				owners.Rows.Add( "Lathe" );
				settings.Rows.Add( "Mill", "Depth" );
				settings.Rows.Add( "Lathe", "Feed" );

				UltraGrid grid = NewGrid();
				// Every row is expanded as it is initialized, so child rows show without any
				// click.
				grid.InitializeRow += delegate( object sender, InitializeRowEventArgs e ) { e.Row.Expanded = true; };

				using ( Form form = ShowGrid( grid, data, "Owners" ) )
				{
					Assert.Equal( 2, grid.Rows.Count );
					Assert.Equal( 2, grid.DisplayLayout.Bands.Count );
					// Row 1 is Lathe; its first child is the settings row whose Key is Feed.
					UltraGridRow child = grid.Rows[1].ChildBands[0].Rows[0];
					Assert.Equal( "Feed", child.Cells["Key"].Value );
					Assert.True( grid.Rows[1].Expanded );

					List<CellUIElement> cells = Paint( grid );
					Assert.Contains( cells, delegate( CellUIElement cell ) { return cell.Cell.Row == child && cell.Cell.Column.Key == "Key"; } );
				}
			} );
		}

		[Fact]
		public void ACancelledRowUpdateGivesAnUnboundCellBackTheValueItWasLastUpdatedWith()
		{
			RunSta( delegate()
			{
				UltraGrid grid = NewGrid();

				using ( Form form = ShowGrid( grid, CreateData(), "AxisValues" ) )
				{
					// "Note" is an unbound column added after binding, so its values live only in
					// the grid.
					grid.DisplayLayout.Bands[0].Columns.Add( "Note" );
					UltraGridRow row = grid.Rows[0];
					row.Cells["Note"].Value = "first";
					// The update records "first" as the value that a later CancelUpdate goes back
					// to.
					row.Update();

					row.Cells["Note"].Value = "second";
					row.Cells["Note"].Value = "third";
					// Cancelling drops both later edits, "second" and "third", and gives back
					// "first".
					row.CancelUpdate();
					Assert.Equal( "first", row.Cells["Note"].Value );

					// A second CancelUpdate with nothing pending keeps "first".
					row.CancelUpdate();
					Assert.Equal( "first", row.Cells["Note"].Value );
				}
			} );
		}

		[Fact]
		public void AListenerToAColumnSeesTheNewAllowRowFilteringWhenItIsNotified()
		{
			// A lone column with no grid, so this test runs on the test's own thread without
			// RunSta.
			UltraGridColumn column = new UltraGridColumn( "Name" );
			DefaultableBoolean seen = DefaultableBoolean.Default;
			// The listener reads the column's property inside the notification, so it records the
			// value set at that moment.
			column.SubObjectPropChanged += delegate( Infragistics.Shared.PropChangeInfo propChange ) { seen = column.AllowRowFiltering; };

			column.AllowRowFiltering = DefaultableBoolean.False;

			Assert.Equal( DefaultableBoolean.False, seen );
		}
	}
}
