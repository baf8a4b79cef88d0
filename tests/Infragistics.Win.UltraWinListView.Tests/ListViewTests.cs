/*
 * Tests UltraListView as the custom settings import uses it, each on a shown form built by
 * ShowComparison and filled by AddRow. They drive the list by keyboard actions, by a real click
 * through the X server, and by calling its non-public selection manager through reflection. Others
 * check column autosizing, header and tile layout, type-ahead search, removal and wrong-type
 * assignment through the non-generic IList interface, and an edit whose after events are disabled.
 * Click opens its own display connection, moves the pointer, presses and releases the left button,
 * then pumps messages until its predicate holds or five seconds pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Infragistics.Win.UltraWinListView.Tests
{
	public class ListViewTests
	{
		// The click goes through the X server (its XTEST extension), as a user's does: the
		// selection reads the live button state, which a sent message alone leaves up.
		[DllImport( "libX11.so.6" )]
		private static extern IntPtr XOpenDisplay( IntPtr name );

		[DllImport( "libX11.so.6" )]
		private static extern int XFlush( IntPtr display );

		[DllImport( "libX11.so.6" )]
		private static extern int XCloseDisplay( IntPtr display );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeMotionEvent( IntPtr display, int screen, int x, int y, UIntPtr delay );

		[DllImport( "libXtst.so.6" )]
		private static extern int XTestFakeButtonEvent( IntPtr display, uint button, bool press, UIntPtr delay );

		/// <summary>
		/// XTest moves the pointer in screen coordinates, so the client point is converted first;
		/// done ends the message pump early, and on timeout the method returns quietly, leaving the
		/// caller's asserts to fail.
		/// </summary>
		private static void Click( Control control, Point point, Func<bool> done )
		{
			// A null name makes Xlib open the display named by the DISPLAY environment variable.
			IntPtr display = XOpenDisplay( IntPtr.Zero );
			Point screen = control.PointToScreen( point );

			try
			{
				// Screen -1 makes XTest use the screen the pointer is currently on.
				XTestFakeMotionEvent( display, -1, screen.X, screen.Y, UIntPtr.Zero );
				// Button 1 is the left button; a press followed by a release makes one click, and
				// a zero delay sends each at once.
				XTestFakeButtonEvent( display, 1, true, UIntPtr.Zero );
				XTestFakeButtonEvent( display, 1, false, UIntPtr.Zero );
				// Without the flush the fake events could stay in Xlib's output buffer while the
				// loop below waits for them.
				XFlush( display );

				// The click arrives as ordinary window messages, so DoEvents must run for the
				// control to process it and update its selection.
				for ( DateTime end = DateTime.Now.AddSeconds( 5 ); !done() && DateTime.Now < end; )
					Application.DoEvents();
			}
			finally
			{
				// Runs even if done throws, so no display connection is left open.
				XCloseDisplay( display );
			}
		}

		// Set up as the custom settings import compares old and new values: a details view with two
		// sub-item columns, shown on a form.
		private static Form ShowComparison( out UltraListView listView, SelectionType selectionType )
		{
			listView = new UltraListView();
			listView.Size = new Size( 300, 200 );
			UltraListViewSubItemColumn oldColumn = new UltraListViewSubItemColumn( "Old" );
			oldColumn.Text = "Old";
			UltraListViewSubItemColumn newColumn = new UltraListViewSubItemColumn( "New" );
			newColumn.Text = "New";
			// The order of the array fixes sub-item indexes: Old is 0 and New is 1, which AddRow
			// relies on.
			listView.SubItemColumns.AddRange( new UltraListViewSubItemColumn[] { oldColumn, newColumn } );
			listView.View = UltraListViewStyle.Details;
			listView.ViewSettingsDetails.AutoFitColumns = AutoFitColumns.SubItems;
			listView.ItemSettings.SelectionType = selectionType;

			Form form = new Form();
			form.Controls.Add( listView );
			// Showing the form creates the window handles that focus, UI element layout and clicks
			// need.
			form.Show();
			return form;
		}

		/// <summary>
		/// Old value goes to sub-item 0 and new value to sub-item 1, following the column order set
		/// in ShowComparison.
		/// </summary>
		private static UltraListViewItem AddRow( UltraListView listView, string key, string text, string oldValue, string newValue )
		{
			UltraListViewItem item = listView.Items.Add( key, text );
			item.SubItems[ 0 ].Value = oldValue;
			item.SubItems[ 1 ].Value = newValue;
			return item;
		}

		[Fact]
		public void AFilledListTakesTheItemTheKeyboardMovesToAsItsSelection()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				AddRow( listView, "type", "Type", "mill", "lathe" );
				UltraListViewItem key = AddRow( listView, "key", "Key", "A1", "B2" );

				List<ItemSelectionChangedEventArgs> changed = new List<ItemSelectionChangedEventArgs>();
				listView.ItemSelectionChanged += ( sender, e ) => changed.Add( e );

				listView.Focus();
				// With both flags false the first action activates "type" and the next moves one
				// row down to "key".
				listView.PerformAction( UltraListViewAction.ActivateFirst, false, false );
				listView.PerformAction( UltraListViewAction.ActivateBelow, false, false );

				Assert.Same( key, listView.ActiveItem );
				Assert.Single( listView.SelectedItems );
				Assert.Same( key, listView.SelectedItems[ 0 ] );
				// Looks the sub-item up by column key rather than index, so "New" must map to the
				// value AddRow put at index 1.
				Assert.Equal( "B2", listView.SelectedItems[ 0 ].SubItems[ "New" ].Value );
				Assert.NotEmpty( changed );
			}
		}

		[Fact]
		public void ARangeMoveUnderExtendedSelectionSelectsBothItems()
		{
			using ( Form form = ShowComparison( out UltraListView extended, SelectionType.Extended ) )
			{
				AddRow( extended, "a", "A", "1", "2" );
				AddRow( extended, "b", "B", "3", "4" );
				extended.Focus();
				extended.PerformAction( UltraListViewAction.ActivateFirst, false, false );
				// Activation starts on "a"; the range-select action with its first flag true
				// extends down to "b", so both count as selected.
				extended.PerformAction( UltraListViewAction.ActivateBelowRangeSelect, true, false );

				Assert.Equal( 2, extended.SelectedItems.Count );
			}
		}

		[Fact]
		public void AClickOnAnItemOfAFilledListSelectsIt()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				AddRow( listView, "type", "Type", "mill", "lathe" );
				UltraListViewItem key = AddRow( listView, "key", "Key", "A1", "B2" );
				// Pumping messages and forcing a repaint lays out the UI elements, so the item's
				// element exists and its Rect is current.
				Application.DoEvents();
				listView.Update();

				// The item passed as context picks that row's element out of all item elements.
				UIElement element = listView.UIElement.GetDescendant( typeof( UltraListViewItemUIElement ), key );
				Assert.NotNull( element );

				Rectangle rect = element.Rect;
				// Five pixels in from the left edge at mid-height lands on the item's text; the
				// pump stops as soon as anything is selected.
				Click( listView, new Point( rect.Left + 5, rect.Top + rect.Height / 2 ), () => listView.SelectedItems.Count > 0 );

				Assert.Single( listView.SelectedItems );
				Assert.Same( key, listView.SelectedItems[ 0 ] );
				Assert.Same( key, listView.ActiveItem );
			}
		}

		// The lasso hands its items over at once, with the list's rules: a single-selection list keeps
		// one of them, and a list that selects nothing takes none.
		[Fact]
		public void ItemsSelectedAtOnceUnderTheRulesKeepToTheSelectionType()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				UltraListViewItem[] items = { AddRow( listView, "type", "Type", "mill", "lathe" ), AddRow( listView, "key", "Key", "A1", "B2" ) };
				// SelectionManager is not public, so reflection reads it; a missing property or
				// method would surface here as a NullReferenceException.
				object manager = typeof( UltraListView ).GetProperty( "SelectionManager", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance ).GetValue( listView );
				System.Reflection.MethodInfo selectRange = manager.GetType().GetMethod( "SelectRange", new[] { typeof( UltraListViewItem[] ), typeof( bool ), typeof( bool ) } );

				selectRange.Invoke( manager, new object[] { items, true, true } );
				Assert.Single( listView.SelectedItems );

				// The same manager and items are reused, so only the selection type differs from
				// the first call.
				listView.ItemSettings.SelectionType = SelectionType.None;
				selectRange.Invoke( manager, new object[] { items, true, true } );
				Assert.Empty( listView.SelectedItems );
			}
		}

		// The custom settings import sizes its columns with PerformAutoResize once the rows are in:
		// a column whose values are shorter than its header still shows the whole header.
		[Fact]
		public void AnAutoResizedColumnFitsItsHeader()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				AddRow( listView, "type", "Type", "1", "2" );
				UltraListViewSubItemColumn column = listView.SubItemColumns[ 0 ];
				// A header far longer than the value "1" makes the header, not the data, the
				// widest content.
				column.Text = "Value before the import";

				// Header mode gives the width the header alone needs; the default resize that
				// follows must not go below it.
				column.PerformAutoResize( ColumnAutoSizeMode.Header );
				int headerWidth = column.Width;
				column.PerformAutoResize();

				Assert.True( column.Width >= headerWidth, column.Width + " < " + headerWidth );
			}
		}

		// Column headers show in Details view whether or not the columns show sort indicators.
		[Fact]
		public void TheColumnHeadersShowWithoutSortIndicators()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				AddRow( listView, "type", "Type", "mill", "lathe" );
				listView.ViewSettingsDetails.ColumnsShowSortIndicators = false;
				// Marking the child elements dirty and verifying them rebuilds the layout at once,
				// without waiting for a paint.
				listView.UIElement.DirtyChildElements();
				listView.UIElement.VerifyChildElements();

				Assert.NotNull( listView.UIElement.GetDescendant( typeof( UltraListViewColumnHeaderUIElement ) ) );
			}
		}

		// A tile shows the item's sub-item values under its text unless told otherwise.
		[Fact]
		public void ATileShowsTheSubItemValuesUnderItsText()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				AddRow( listView, "type", "Type", "mill", "lathe" );
				listView.View = UltraListViewStyle.Tiles;
				listView.UIElement.DirtyChildElements();
				listView.UIElement.VerifyChildElements();

				UIElement textArea = listView.UIElement.GetDescendant( typeof( UltraListViewIconicTextAreaUIElement ) );
				// Three children are expected: one for the item's text and one for each of the two
				// sub-item values.
				Assert.Equal( 3, textArea.ChildElements.Count );
			}
		}

		/// <summary>
		/// Exposes the protected OnKeyPress so a test can feed single characters as if typed.
		/// </summary>
		private class TypingListView : UltraListView
		{
			public void Type( char c )
			{
				this.OnKeyPress( new KeyPressEventArgs( c ) );
			}
		}

		// Typed letters search the item texts; a letter that continues no item's text starts a new
		// search with that letter alone.
		[Fact]
		public void ALetterThatContinuesNoItemFindsTheItemItStarts()
		{
			TypingListView listView = new TypingListView();
			listView.View = UltraListViewStyle.List;
			using ( Form form = new Form() )
			{
				form.Controls.Add( listView );
				form.Show();
				listView.Items.Add( "a", "Apple" );
				listView.Items.Add( "b", "Banana" );
				UltraListViewItem cherry = listView.Items.Add( "c", "Cherry" );
				listView.PerformAction( UltraListViewAction.ActivateFirst, false, false );

				// "b" matches "Banana"; "c" would make "bc", which starts no text, so the search
				// restarts with "c" alone and finds "Cherry".
				listView.Type( 'b' );
				listView.Type( 'c' );

				Assert.Same( cherry, listView.ActiveItem );
			}
		}

		[Fact]
		public void AGroupRemovedThroughTheListInterfaceNoLongerHoldsItsItems()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				listView.ShowGroups = true;
				UltraListViewItem item = AddRow( listView, "type", "Type", "mill", "lathe" );
				// Creating the group and assigning it links the item to it before the removal.
				item.Group = listView.Groups.Add( "axes", "Axes" );

				( (System.Collections.IList)listView.Groups ).RemoveAt( 0 );

				Assert.Empty( listView.Groups );
				// Removing the group must also clear the item's reference to it, not only empty
				// the collection.
				Assert.Null( item.Group );
			}
		}

		// A value of the wrong type set through the list interface is refused before anything is removed.
		[Fact]
		public void AWrongValueSetThroughTheListInterfaceKeepsTheItemAndTheColumn()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				UltraListViewItem item = AddRow( listView, "type", "Type", "mill", "lathe" );

				// A string is neither an item nor a column; both setters must throw before
				// touching the collection.
				Assert.Throws<ArgumentNullException>( () => ( (System.Collections.IList)listView.Items )[ 0 ] = "mill" );
				Assert.Throws<ArgumentNullException>( () => ( (System.Collections.IList)listView.SubItemColumns )[ 0 ] = "Old" );

				Assert.Same( item, listView.Items[ 0 ] );
				// Both columns from ShowComparison are still there, so nothing was removed before
				// the throw.
				Assert.Equal( 2, listView.SubItemColumns.Count );
			}
		}

		[Fact]
		public void DisabledAfterEventsLeaveTheEndOfAnEditUnreported()
		{
			using ( Form form = ShowComparison( out UltraListView listView, SelectionType.Single ) )
			{
				UltraListViewItem item = AddRow( listView, "type", "Type", "mill", "lathe" );
				// Lets the newly shown form handle its pending messages before edit mode is
				// entered.
				Application.DoEvents();
				int exited = 0;
				listView.ItemExitedEditMode += ( sender, e ) => exited++;
				// Only after events are disabled, so the edit can still start and end while
				// ItemExitedEditMode stays silent.
				listView.EventManager.Disable( EventGroups.AfterEvents );

				Assert.True( item.BeginEdit() );
				Assert.True( item.EndEdit( false ) );

				Assert.False( item.IsInEditMode );
				Assert.Equal( 0, exited );
			}
		}
	}
}
