/*
 * Runs SparseArray against a test Row and RowCreator. Row keeps the array's owner data in a public
 * field and reports a settable scroll count. RowCreator counts its calls and stamps each new Row
 * with the index it was created for. The tests cover creating empty slots lazily, IndexOf after
 * items shift, and the cached total scroll count.
 */
using System.Collections;
using System.Collections.Generic;
using Xunit;

namespace Infragistics.Shared.Tests
{
	public class Row : ISparseArrayMultiItem
	{
		public object OwnerData;
		public int Scroll = 1;
		public readonly int CreatedAt;

		public Row( int createdAt ) { this.CreatedAt = createdAt; }

		public object GetOwnerData( SparseArray context ) { return this.OwnerData; }
		public void SetOwnerData( object ownerData, SparseArray context ) { this.OwnerData = ownerData; }
		public int ScrollCount { get { return this.Scroll; } }
		public object GetItemAtScrollIndex( int scrollIndex ) { return this; }
	}

	public class RowCreator : ICreateItemCallback
	{
		public int Calls;

		public object CreateItem( SparseArray array, int relativeIndex )
		{
			this.Calls++;
			return new Row( relativeIndex );
		}
	}

	public class SparseArrayTests
	{
		[Fact]
		public void EmptySlotsAreCreatedOnceWhenEnumerated()
		{
			SparseArray array = new SparseArray();
			Row first = new Row( -1 );
			array.Add( first );
			// The test later expects two creator calls, so slots 1 and 2 must be the empty ones,
			// leaving three slots in all.
			array.Expand( 3 );

			RowCreator creator = new RowCreator();
			List<object> rows = new List<object>();
			IEnumerator e = array.GetEnumerator( creator );
			while ( e.MoveNext() )
				rows.Add( e.Current );
			// A second enumeration with the same creator must not add calls, because the first
			// pass stored each created Row in its slot.
			e = array.GetEnumerator( creator );
			while ( e.MoveNext() ) { }

			Assert.Equal( 2, creator.Calls );
			Assert.Same( first, rows[0] );
			Assert.Equal( 2, ( (Row)rows[2] ).CreatedAt );
			Assert.Same( rows[2], array[2] );
			Assert.Equal( rows, new List<object>( (IEnumerable<object>)array.ToArray( typeof( object ) ) ) );
		}

		[Fact]
		public void IndexOfFollowsItemsThatMoved()
		{
			SparseArray array = new SparseArray( true );
			Row a = new Row( 0 ), b = new Row( 1 ), c = new Row( 2 );
			array.Add( a );
			array.Add( b );
			array.Add( c );
			Assert.Equal( 1, array.IndexOf( b ) );

			array.Insert( 0, null );
			// Inserting null at 0 gives [null, a, b, c], and removing index 2 drops b, which
			// leaves [null, a, c].
			array.RemoveAt( 2 );

			Assert.Equal( 1, array.IndexOf( a ) );
			Assert.Equal( -1, array.IndexOf( b ) );
			Assert.Equal( 2, array.IndexOf( c ) );
			// The owner data kept on c is expected to equal c's current index of 2.
			Assert.Equal( 2, c.OwnerData );
			Assert.Equal( new object[] { a, c }, new List<object>( System.Linq.Enumerable.Cast<object>( array.NonNullItems ) ) );
		}

		[Fact]
		public void ScrollCountCountsMultiItemsUntilDirtied()
		{
			SparseArray array = new SparseArray();
			Row multi = new Row( 0 ) { Scroll = 3 };
			array.Add( multi );
			array.Add( null );
			Assert.Equal( 4, array.ScrollCount );

			multi.Scroll = 5;
			// The total stays cached at 4 after the item's count changes, until DirtyScrollCount
			// forces a recount to 5 + 1 = 6.
			Assert.Equal( 4, array.ScrollCount );
			array.DirtyScrollCount();
			Assert.Equal( 6, array.ScrollCount );

			array.RemoveRange( 0, 1 );
			// Removing the multi-item leaves only the null slot, which counts as 1.
			Assert.Equal( 1, array.ScrollCount );
		}
	}
}
