/*
 * Item is a keyed sub-object that forwards its child's changes. Adopt hooks the owner's handler to
 * the child's event. OnSubObjectPropChanged re-raises the child's change as a Child change with
 * the original as its trigger, and OnObjectPropChanged records each change the item raises itself.
 * Items exposes the protected add, remove and key lookup operations of the base collection, and
 * its constructor flag sets the CacheKeys mode, so a test can run once with cached keys and once
 * without.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Infragistics.Shared.Tests
{
	public enum TestPropIds { Color, Size, Child }

	public class Item : KeyedSubObjectBase
	{
		public List<PropChangeInfo> OwnChanges = new List<PropChangeInfo>();
		public Item Child;

		public Item( string key ) : base( key ) { }

		public void Change( TestPropIds id ) { this.NotifyPropChange( id ); }

		public void Adopt( Item child )
		{
			this.Child = child;
			child.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Only changes from the adopted child are forwarded. Passing propChange makes it the
		/// trigger, which the test checks through info.Trigger.Source.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.Child )
				this.NotifyPropChange( TestPropIds.Child, propChange );
		}

		/// <summary>
		/// The test expects this list to hold the same PropChangeInfo instance that outside
		/// listeners receive.
		/// </summary>
		protected override void OnObjectPropChanged( PropChangeInfo propChange )
		{
			this.OwnChanges.Add( propChange );
		}
	}

	public class Items : KeyedSubObjectsCollectionBase
	{
		private bool cacheKeys;

		public Items( bool cacheKeys ) { this.cacheKeys = cacheKeys; }

		public override bool IsReadOnly { get { return false; } }
		protected override int InitialCapacity { get { return 4; } }
		protected override bool CacheKeys { get { return this.cacheKeys; } }

		public Item this[string key] { get { return (Item)this.GetItem( key ); } }
		public int Add( Item item ) { return this.InternalAdd( item ); }
		public void Remove( Item item ) { this.InternalRemove( item ); }
	}

	public class SubObjectTests
	{
		[Fact]
		public void ChangeOfASubObjectReachesTheOwnersListenersWithItsTrigger()
		{
			Item owner = new Item( "owner" );
			Item child = new Item( "child" );
			owner.Adopt( child );

			List<PropChangeInfo> heard = new List<PropChangeInfo>();
			owner.SubObjectPropChanged += heard.Add;

			child.Change( TestPropIds.Color );

			PropChangeInfo info = Assert.Single( heard );
			Assert.Same( owner, info.Source );
			Assert.Equal( TestPropIds.Child, info.PropId );
			Assert.Same( child, info.Trigger.Source );
			Assert.Same( info, Assert.Single( owner.OwnChanges ) );
			// FindTrigger with null and FindTrigger with the child both land on the child's
			// notification, and FindPropId searches down to the trigger's Color id.
			Assert.Same( info.Trigger, info.FindTrigger( null ) );
			Assert.Same( info.Trigger, info.FindTrigger( child ) );
			Assert.Same( info.Trigger, info.FindPropId( TestPropIds.Color ) );
			Assert.Null( info.FindPropId( TestPropIds.Size ) );
			// The owner is the source of the outer info, so a search for Item stops there, and no
			// source in the chain is an Items.
			Assert.Same( owner, info.FindSource( typeof( Item ) ) );
			Assert.Null( info.FindSource( typeof( Items ) ) );
		}

		[Fact]
		public void DisposeNotifiesOnceAndDropsTheListeners()
		{
			Item item = new Item( "a" );
			int disposedCount = 0, changeCount = 0;
			item.SubObjectDisposed += delegate( SubObjectBase s ) { Assert.Same( item, s ); disposedCount++; };
			item.SubObjectPropChanged += delegate { changeCount++; };

			item.Dispose();
			// The second Dispose raises no second event, and the change after disposal reaches no
			// listener, so the handlers are gone.
			item.Dispose();
			item.Change( TestPropIds.Size );

			Assert.Equal( 1, disposedCount );
			Assert.Equal( 0, changeCount );
			Assert.True( item.Disposed );
		}

		[Fact]
		public void KeyChangeNotifiesAndIsFoundWithoutCase()
		{
			Item item = new Item( "first" );
			List<PropChangeInfo> heard = new List<PropChangeInfo>();
			item.SubObjectPropChanged += heard.Add;

			item.Key = "Second";
			// Setting the same key again raises nothing, so only one Key notification is heard.
			item.Key = "Second";

			Assert.Equal( SubObjectBase.NotifyId.Key, Assert.Single( heard ).PropId );

			Items items = new Items( false );
			items.Add( item );
			// Lookups by key ignore case, and the old key "first" is no longer found.
			Assert.Same( item, items["SECOND"] );
			Assert.Equal( 0, items.IndexOf( "second" ) );
			Assert.False( items.Exists( "first" ) );
		}

		[Theory]
		[InlineData( false )]
		[InlineData( true )]
		public void DuplicateKeysAreRejectedAndRenamedItemsAreFoundByTheirNewKey( bool cacheKeys )
		{
			Items items = new Items( cacheKeys );
			Item a = new Item( "a" ), b = new Item( "b" );
			items.Add( a );
			items.Add( b );

			Assert.Throws<ArgumentException>( () => items.Add( new Item( "A" ) ) );
			// "A" differs from "a" only in case, yet the collection rejects it both on Add and on
			// rename. The failed rename leaves the key as "b" and the count at 2.
			Assert.Throws<ArgumentException>( () => b.Key = "A" );
			Assert.Equal( "b", b.Key );
			Assert.Equal( 2, items.Count );

			b.Key = "c";
			Assert.Same( b, items["C"] );
			Assert.False( items.Exists( "b" ) );
			// A missing key makes the indexer throw rather than return null.
			Assert.Throws<ArgumentException>( () => items["b"] );

			items.Remove( a );
			// a has already been removed, so it may take b's key "c", and "a" is free for the new
			// item. All then lists b first and the new item second.
			a.Key = "c";
			items.Add( new Item( "a" ) );
			Assert.Equal( new object[] { b, items["a"] }, items.All );
		}

		[Fact]
		public void ItemsOfACollectionAreEnumeratedAndReplacedThroughAll()
		{
			Items items = new Items( false );
			Item a = new Item( "a" ), b = new Item( "b" );
			items.All = new object[] { a, b };

			List<object> seen = new List<object>();
			foreach ( object o in items )
				seen.Add( o );

			Assert.Equal( new object[] { a, b }, seen );
			Assert.Equal( new object[] { a, b }, items.All );
			// All is expected to hand back a typed IKeyedSubObject array, not the object array it
			// was set from.
			Assert.IsType<IKeyedSubObject[]>( items.All );
		}

		// Items set through All replace the old ones, also in the key cache.
		[Fact]
		public void AllReplacesTheItemsOfACollectionThatCachesItsKeys()
		{
			Items items = new Items( true );
			items.All = new object[] { new Item( "a" ), new Item( "b" ) };
			Assert.True( items.Exists( "b" ) );

			Item a = new Item( "a" );
			// Replacing the items frees the key "a" held by the earlier item, so the new a is
			// found under it.
			items.All = new object[] { a };

			Assert.Same( a, items["a"] );
			Assert.False( items.Exists( "b" ) );
		}
	}
}
