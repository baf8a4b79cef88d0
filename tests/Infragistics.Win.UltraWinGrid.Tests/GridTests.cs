using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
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
		private static void RunSta( ThreadStart test )
		{
			Exception failure = null;
			Thread thread = new Thread( delegate()
			{
				try { test(); }
				catch ( Exception e ) { failure = e; }
			} );
			thread.SetApartmentState( ApartmentState.STA );
			thread.Start();
			thread.Join();

			if ( failure != null )
				throw new TargetInvocationException( failure );
		}

		private static void Pump()
		{
			for ( int i = 0; i < 10; i++ )
			{
				Application.DoEvents();
				Thread.Sleep( 10 );
			}
		}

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

		private static Form ShowGrid( UltraGrid grid, object dataSource, string dataMember )
		{
			Form form = new Form();
			form.ClientSize = new Size( 400, 300 );
			( (ISupportInitialize)grid ).BeginInit();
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
			ThreadExceptionEventHandler handler = delegate( object sender, ThreadExceptionEventArgs e ) { faults.Add( e.Exception ); };
			Application.ThreadException += handler;
			try
			{
				using ( Bitmap bitmap = new Bitmap( grid.Width, grid.Height ) )
					grid.DrawToBitmap( bitmap, new Rectangle( Point.Empty, bitmap.Size ) );
				grid.Refresh();
				Pump();
			}
			finally
			{
				Application.ThreadException -= handler;
			}

			Assert.Empty( faults );
			List<CellUIElement> cells = new List<CellUIElement>();
			Collect( grid.DisplayLayout.UIElement, cells );
			return cells;
		}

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
				UltraGrid grid = new UltraGrid();
				List<string> columns = new List<string>();
				grid.InitializeLayout += delegate( object sender, InitializeLayoutEventArgs e )
				{
					foreach ( UltraGridColumn column in e.Layout.Bands[0].Columns )
						columns.Add( column.Key );
				};

				using ( Form form = ShowGrid( grid, data, "AxisValues" ) )
				{
					Assert.Equal( new[] { "_id", "ComponentName", "Value" }, columns );
					Assert.Equal( 3, grid.Rows.Count );
					Assert.Equal( 3, grid.DisplayLayout.Bands[0].Columns.Count );
					Assert.Equal( "Y", grid.Rows[1].Cells["ComponentName"].Value );
					List<CellUIElement> cells = Paint( grid );
					Assert.Equal( 9, cells.Count );
				}
			} );
		}
	}
}
