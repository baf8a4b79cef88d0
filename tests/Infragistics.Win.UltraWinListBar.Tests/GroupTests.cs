/*
 * Checks a list bar group's item collection, how a list bar chooses which group's items to show,
 * and what an item keeps after binary serialization. Each test builds its own groups and items, so
 * no state passes between tests. Only the list bar in the visibility test is a control, and it is
 * disposed when that test ends.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win.UltraWinListBar;
using Xunit;

namespace Infragistics.Win.UltraWinListBar.Tests
{
	public class GroupTests
	{
		[Fact]
		public void ItemsAddedToAGroupBelongToItInOrder( )
		{
			Group group = new Group( "g" );
			Item first = group.Items.Add( "a", "Alpha" );
			Item untitled = group.Items.Add( );
			// Inserting at index 0 moves "a" from index 0 to index 1, which is what the Index
			// assertion below checks.
			Item inserted = group.Items.Insert( 0, "b", "Beta" );

			Assert.Equal( 3, group.Items.Count );
			Assert.Same( group, first.Group );
			Assert.Equal( 1, first.Index );
			Assert.Same( inserted, group.Items["b"] );
			// Add with no arguments is expected to give the item the default text "Item".
			Assert.Equal( "Item", untitled.Text );
		}

		[Fact]
		public void AGroupRejectsDuplicateKeysAndItemsOfOtherGroups( )
		{
			Group group = new Group( );
			Group other = new Group( );
			group.Items.Add( "a", "Alpha" );
			Item foreign = other.Items.Add( "c", "Gamma" );

			// ThrowsAny is used because the test does not fix the exception type for a duplicate
			// key.
			Assert.ThrowsAny<Exception>( ( ) => group.Items.Add( "a", "Again" ) );
			// The cast to IList reaches the Add that takes an object. An item that another group
			// already owns must be refused with ArgumentException.
			Assert.Throws<ArgumentException>( ( ) => ((IList)group.Items).Add( foreign ) );
			// A count of 1 shows that neither refused add left an item behind.
			Assert.Equal( 1, group.Items.Count );
		}

		[Fact]
		public void TheSelectedGroupOfAListBarShowsItsItems( )
		{
			using ( UltraListBar listBar = new UltraListBar( ) )
			{
				listBar.Size = new Size( 120, 300 );
				Group first = listBar.Groups.Add( new Group( "first" ) );
				Group second = listBar.Groups.Add( new Group( "second" ) );
				second.Items.Add( "a", "Alpha" );
				Item last = second.Items.Add( "b", "Beta" );

				// The group added first is selected, so the items of the second group are not
				// shown yet.
				Assert.True( first.Selected );
				Assert.False( last.IsVisible );

				// Bringing the item into view is expected to select its group as well.
				last.EnsureVisible( );

				Assert.True( second.Selected );
				Assert.True( last.IsVisible );
			}
		}

		[Fact]
		public void AnItemWithoutImagesHasNoneAfterSaving( )
		{
			Item item = new Group( "g" ).Items.Add( "a", "Alpha" );

			MemoryStream stream = new MemoryStream( );
			BinaryFormatter formatter = new BinaryFormatter( );
			formatter.Serialize( stream, item );
			// The stream is rewound so that Deserialize reads from the start of what was written.
			stream.Position = 0;
			Item loaded = (Item)formatter.Deserialize( stream );

			// A value of -1 for both indexes means the item still has no images after loading.
			Assert.Equal( -1, loaded.SmallImageIndex );
			Assert.Equal( -1, loaded.LargeImageIndex );
		}
	}
}
