/*
 * Tests UltraDataSource rows, events and data binding against one source built by CreateSource.
 * That source has a root band with Name, an int Count and a Text column that refuses DBNull, plus
 * a child band named Category. Each test adds rows to a fresh source, hooks the source's events
 * into local lists or counters, and then asserts both the order of those events and the values
 * read back through the rows or through the property descriptors a bound list uses.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Xunit;

namespace Infragistics.Win.UltraWinDataSource.Tests
{
	public class UltraDataSourceTests
	{
		// Built as the designer code of the application's dialogs builds it.
		private static UltraDataSource CreateSource( )
		{
			// BeginInit and EndInit bracket all the column and band setup.
			UltraDataSource ds = new UltraDataSource( new Container( ) );
			((ISupportInitialize)ds).BeginInit( );
			UltraDataColumn count = new UltraDataColumn( "Count" );
			// Count is typed int, so a value given as a string is converted when it is stored, as
			// the "7" in the first test shows.
			count.DataType = typeof( int );
			UltraDataColumn text = new UltraDataColumn( "Text" );
			text.AllowDBNull = DefaultableBoolean.False;
			ds.Band.Columns.AddRange( new object[] { new UltraDataColumn( "Name" ), count, text } );
			// The child band turns up as a fourth item property beside the root columns, and its
			// value for a row is that row's child rows.
			UltraDataBand child = new UltraDataBand( "Category" );
			child.Columns.AddRange( new object[] { new UltraDataColumn( "Name" ) } );
			ds.Band.ChildBands.AddRange( new object[] { child } );
			((ISupportInitialize)ds).EndInit( );
			return ds;
		}

		[Fact]
		public void AddedRowsRaiseTheirEventsAndReadBackTheirValues( )
		{
			UltraDataSource ds = CreateSource( );
			List<string> events = new List<string>( );
			ds.RowAdding += delegate( object s, RowAddingEventArgs e ) { events.Add( "Adding " + e.Index ); };
			ds.InitializeDataRow += delegate( object s, InitializeDataRowEventArgs e ) { events.Add( "Initialize " + e.Row["Name"] ); };
			ds.RowAdded += delegate( object s, RowAddedEventArgs e ) { events.Add( "Added " + e.Row.Index ); };
			ListChangedType? change = null;
			ds.Rows.ListChanged += delegate( object s, ListChangedEventArgs e ) { change = e.ListChangedType; };

			// Adding without the flag raises no RowAdding or RowAdded, only InitializeDataRow.
			ds.Rows.Add( new object[] { "first", "7", "x" } );
			// Adding with true raises RowAdding with the index the row will take (1), then
			// InitializeDataRow, then RowAdded. The two values given leave Text unset, so it reads
			// back null.
			UltraDataRow second = ds.Rows.Add( true, new object[] { "second", 2 } );

			Assert.Equal( new[] { "Initialize first", "Adding 1", "Initialize second", "Added 1" }, events );
			Assert.Equal( ListChangedType.ItemAdded, change );
			// The string "7" was stored as the int 7 because Count is typed int.
			Assert.Equal( 7, ds.Rows[0]["Count"] );
			// Cells can also be read by column position; position 2 is Text.
			Assert.Equal( "x", ds.Rows[0][2] );
			Assert.Null( second["Text"] );

			List<string> names = new List<string>( );
			foreach ( var row in ds.Rows )
				names.Add( (string)row["Name"] );
			Assert.Equal( new[] { "first", "second" }, names );
		}

		[Fact]
		public void ACancelledAddInsertsNothing( )
		{
			UltraDataSource ds = CreateSource( );
			ds.RowAdding += delegate( object s, RowAddingEventArgs e ) { e.Cancel = true; };

			// Cancelling RowAdding makes Add return null and leaves the collection empty.
			Assert.Null( ds.Rows.Add( true ) );
			Assert.Equal( 0, ds.Rows.Count );
		}

		[Fact]
		public void RemovedRowsRaiseTheirEventsUnlessCancelled( )
		{
			UltraDataSource ds = CreateSource( );
			UltraDataRow first = ds.Rows.Add( new object[] { "first" } );
			ds.Rows.Add( new object[] { "second" } );
			bool cancel = true;
			List<string> events = new List<string>( );
			ds.RowDeleting += delegate( object s, RowDeletingEventArgs e ) { events.Add( "Deleting " + e.Row["Name"] ); e.Cancel = cancel; };
			ds.RowDeleted += delegate( object s, RowDeletedEventArgs e ) { events.Add( "Deleted, " + ds.Rows.Count + " left" ); };

			((IList)ds.Rows).Remove( first );
			// The first removal was cancelled, so both rows stay, and RowDeleted was not raised.
			Assert.Equal( 2, ds.Rows.Count );

			cancel = false;
			((IList)ds.Rows).Remove( first );

			// RowDeleting is raised for each attempt, while RowDeleted is raised only after the
			// row has gone, so the count it sees is already 1.
			Assert.Equal( new[] { "Deleting first", "Deleting first", "Deleted, 1 left" }, events );
			Assert.Equal( "second", ds.Rows[0]["Name"] );
			// A removed row no longer has a position, so its Index is -1.
			Assert.Equal( -1, first.Index );
		}

		[Fact]
		public void ABoundListSeesTheColumnsChildBandsAndChildRows( )
		{
			UltraDataSource ds = CreateSource( );
			UltraDataRow owner = ds.Rows.Add( new object[] { "owner" } );
			bool initialized = false;
			ds.InitializeRowsCollection += delegate( object s, InitializeRowsCollectionEventArgs e ) { initialized = true; };
			owner.GetChildRows( "Category" ).Add( new object[] { "category" } );

			// Bound lists go through IListSource.GetList, as a grid's binding does.
			IList list = ((IListSource)ds).GetList( );
			PropertyDescriptorCollection props = ((ITypedList)list).GetItemProperties( null );
			Assert.Equal( new[] { "Name", "Count", "Text", "Category" }, new[] { props[0].Name, props[1].Name, props[2].Name, props[3].Name } );
			Assert.Equal( typeof( int ), props["Count"].PropertyType );

			// The child band's property gives a row's child rows as a list, and
			// InitializeRowsCollection has been raised by this point.
			IList childRows = (IList)props["Category"].GetValue( list[0] );
			Assert.True( initialized );
			// Passing the child property as the accessor gives the child band's own column
			// properties.
			PropertyDescriptorCollection childProps = ((ITypedList)list).GetItemProperties( new[] { props["Category"] } );
			Assert.Equal( "category", childProps["Name"].GetValue( childRows[0] ) );
		}

		[Fact]
		public void EditsThroughBindingRaiseCellEventsAndRespectAllowDBNull( )
		{
			UltraDataSource ds = CreateSource( );
			UltraDataRow row = ds.Rows.Add( new object[] { "a", 1, "t" } );
			PropertyDescriptorCollection props = ((ITypedList)ds.Rows).GetItemProperties( null );
			List<string> events = new List<string>( );
			// The handler refuses the value "no", so that edit raises no CellDataUpdated and the
			// cell keeps "b".
			ds.CellDataUpdating += delegate( object s, CellDataUpdatingEventArgs e ) { events.Add( "Updating " + e.NewValue ); e.Cancel = "no".Equals( e.NewValue ); };
			ds.CellDataUpdated += delegate( object s, CellDataUpdatedEventArgs e ) { events.Add( "Updated " + e.Row[e.Column] ); };

			props["Name"].SetValue( row, "b" );
			props["Name"].SetValue( row, "no" );

			Assert.Equal( new[] { "Updating b", "Updated b", "Updating no" }, events );
			Assert.Equal( "b", props["Name"].GetValue( row ) );
			Assert.False( ((IUltraDataColumn)props["Text"]).AllowDBNull );
			// Text refuses DBNull, so the setter throws instead of storing it.
			Assert.Throws<InvalidOperationException>( ( ) => props["Text"].SetValue( row, DBNull.Value ) );
		}

		[Fact]
		public void CancellingTheEditOfANewRowRemovesItAndRestoresValues( )
		{
			UltraDataSource ds = CreateSource( );
			UltraDataRow row = ds.Rows.Add( new object[] { "kept" } );
			IEditableObject edit = row;
			edit.BeginEdit( );
			row["Name"] = "changed";
			// CancelEdit puts back the values held at BeginEdit.
			edit.CancelEdit( );
			Assert.Equal( "kept", row["Name"] );

			// AddNew inserts the row at once, and cancelling the edit of that new row removes it
			// again.
			UltraDataRow added = (UltraDataRow)((IBindingList)ds.Rows).AddNew( );
			Assert.Equal( 2, ds.Rows.Count );
			((IEditableObject)added).CancelEdit( );
			Assert.Equal( 1, ds.Rows.Count );
		}

		[Fact]
		public void UncachedValuesComeFromCellDataRequested( )
		{
			UltraDataSource ds = CreateSource( );
			// The row is added without values, so reading a cell asks the CellDataRequested
			// handler for it.
			UltraDataRow row = ds.Rows.Add( );
			int requests = 0;
			ds.CellDataRequested += delegate( object s, CellDataRequestedEventArgs e ) { requests++; e.Data = "from event"; };

			PropertyDescriptor name = ((ITypedList)ds.Rows).GetItemProperties( null )["Name"];
			Assert.Equal( "from event", name.GetValue( row ) );
			Assert.Equal( "from event", name.GetValue( row ) );
			// The second read takes the kept value, so the handler is asked only once.
			Assert.Equal( 1, requests );
		}
	}
}
