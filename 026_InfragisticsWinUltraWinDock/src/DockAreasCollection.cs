#region Using directives

using System;
using System.Drawing.Design;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// A collection of <see cref="DockAreaPane"/> instances
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The DockAreaPanesCollection object is exposed in-code
	/// via the <see cref="UltraDockManager.DockAreas"/>
	/// property of the <see cref="UltraDockManager"/>.</p>
	/// </remarks>
	[TypeConverter( typeof( PanesCollectionConverter ) )]
	[ Serializable(), Editor( typeof( DockablePanesCollectionEditor ), typeof( UITypeEditor ) ) ]
	public class DockAreasCollection : KeyedSubObjectsCollectionBase,
		ISerializable, IDeserializationCallback, IEnumerable
	{
		private int initialCapacity			= 5;
		private UltraDockManager manager;
		/// <summary>
		/// An all-ones Guid used as DockedBefore for the last pane, marking the end of the chain
		/// rather than a real pane id.
		/// </summary>
		internal static Guid SentinalEnd = new Guid("ffffffff-ffff-ffff-ffff-ffffffffffff");

		// The only way to create a collection is via the manager.
		//
		internal DockAreasCollection()
		{
		}

		#region ISerializable Members

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DockAreasCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator iEnum = info.GetEnumerator();

			while ( iEnum.MoveNext() )
			{
				SerializationEntry entry = iEnum.Current;

				// An xml serializer cannot serialize IKeyedSubObjects hence 
				// DockAreaPanes are serialized instead.
				// 
				if ( entry.Value is DockAreaPane )
				{
					DockAreaPane dockAreaPane = (DockAreaPane)Utils.DeserializeProperty( entry, typeof( DockAreaPane ), null );
					if ( null != dockAreaPane )
						this.InternalAdd( dockAreaPane );
				}
				else 
				{
					switch (entry.Name)
					{
						case "Count":
							// Count only raises the capacity hint above 5; it never lowers it and
							// does not limit how many panes are read.
							this.initialCapacity = Math.Max(this.initialCapacity, 
								(int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;
						case "Tag":
							this.DeserializeTag( entry );
							break;					
						default:
							break;
					}
				}
			}
		}

		#endregion // ISerializable Members

		/// <summary>
		/// Indicates whether the collection cannot be modified.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		
		/// <summary>
		/// Retrieves the DockAreaPane at the specified index
		/// </summary>
		public DockAreaPane this[ int index ]
		{
			get
			{
				return base.GetItem( index ) as DockAreaPane;

			}
		}

		/// <summary>
		/// Retrieves a DockAreaPane by its key value. Can be used for example to retrive DockAreaPane if its <see cref="DockAreaPane.Key"/> was set.
		/// </summary>
		public DockAreaPane this[ string key ]
		{
			get
			{
				return this.GetItem(key) as DockAreaPane;
			}
		}

		/// <summary>
		/// Returns the initial capacity for the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		/// <summary>
		/// Adds a <see cref="DockAreaPane"/> to the collection and returns its index
		/// </summary>
		/// <param name="pane">The <see cref="DockAreaPane"/> to be added to the collection</param>
		/// <returns>Index of the DockAreaPane in the collecton.</returns>
		public int Add( DockAreaPane pane )
		{
			// Rather than repositioning panes in the collection as the add occurs,
			// call the RepositionBasedOnDockedBefore after all panes have been added
			// to the collection.
			//			

			int ret = this.InternalInsertPane( pane, this.Count );

			// Repositioning runs only while there is no manager or the manager is initializing;
			// otherwise the pane simply stays at the end.
			this.RepositionBasedOnDockedBefore();

			// call the event handlers
			//
			this.NotifyPropChange( PropertyIds.DockAreaAdded );

			return ret;
		}

		/// <summary>
		/// Adds a range of widget containers to the collection
		/// </summary>
		/// <param name="panes">Containers to add to the collection</param>
		public void AddRange(DockAreaPane[] panes)
		{
			// Rather than repositioning panes in the collection as the add occurs,
			// call the RepositionBasedOnDockedBefore after all panes have been added
			// to the collection.
			//

			// Insert the pane in the collection
			//	
			foreach ( DockAreaPane pane in panes )
				this.InternalInsertPane( pane, this.Count );

			this.RepositionBasedOnDockedBefore();

			// call the event handlers
			//
			this.NotifyPropChange( PropertyIds.DockAreaAddRange );
		}


		/// <summary>
		/// Adds a new <see cref="DockAreaPane"/> to the collection and returns that pane
		/// </summary>
		/// <param name="location">Indicates created dockareapane's initial dock state</param>
		/// <returns></returns>
		public DockAreaPane Add ( DockedLocation location )
		{
			return this.Add( location, null );
		}

		/// <summary>
		/// Adds a new <see cref="DockAreaPane"/> to the collection and returns that pane
		/// </summary>
		/// <param name="location">Indicates created dockareapane's initial dock state</param>
		/// <param name="key">Values to set for the created dockareapane's <see cref="DockAreaPane.Key"/>.</param>
		/// <returns></returns>
		public DockAreaPane Add ( DockedLocation location, string key )
		{
			DockAreaPane newPane = new DockAreaPane( location, key );

			// Add the DockAreaPane to the collection
			//
			this.Add( newPane );			

			return newPane;
		}

		/// <summary>
		/// Clears the collection
		/// </summary>
		public void Clear()
		{
			if ( null != this.manager )
			{
				DockAreaPaneEnumerator enumerator = this.GetEnumerator();

				try
				{
					while( enumerator.MoveNext() )
					{
						DockAreaPane pane = enumerator.Current;
						// DockedBefore is cleared and handlers unhooked before the manager is
						// told, so removed panes keep no stale ordering link or event wiring.
						pane.DockedBefore = Guid.Empty;
						pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						this.manager.PaneRemoved(pane);
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;

					if (disposable != null)
						disposable.Dispose();
				}
			}

			// Clear the collection
			//
			this.InternalClear();

			// call the event handlers
			//
			this.NotifyPropChange( PropertyIds.DockAreaClear );
		}

		/// <summary>
		/// Inserts a <see cref="DockAreaPane"/> into the collection
		/// </summary>
		/// <param name="pane"><see cref="DockAreaPane"/></param>
		/// <param name="index">Index at which to insert the <see cref="DockAreaPane"/></param>
		public void Insert( DockAreaPane pane, int index )
		{
			// Insert the pane in the collection
			//			
			this.InternalInsertPane( pane, index );
			this.NotifyPropChange( PropertyIds.DockAreaInsert );
		}	

		/// <summary>
		/// Removes the DockAreaPane related to the passed-in key.
		/// </summary>
		/// <param name="key">The key of the DockAreaPane in the collection to remove</param>
		public void Remove(string key)
		{
			DockAreaPane pane = (DockAreaPane)this[ key ];
			Remove (pane);
		}

		/// <summary>
		/// Removes the passed-in DockAreaPane.
		/// </summary>
		/// <param name="pane">The DockAreaPane to remove</param>
		public void Remove(DockAreaPane pane)
		{
			// Removing a pane not in the collection, including a null from an unknown key, throws.
			if (!this.Contains( pane ) )
				throw new ArgumentException( SR.GetString("LE_V2_Exception_22") );

			// unwire from this objects proeprty changed notifications
			// 
			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// prepare for removal
			//
			pane.DockedBefore = Guid.Empty;

			if ( null != manager )
				manager.PaneRemoved( pane );

			// remove the pane 
			//
			this.InternalRemove( pane );					
	
			// Rebuilds every DockedBefore link so the remaining panes still chain to the end
			// marker.
			this.UpdateDockAreaPositions();

			// notify listeners that an item was removed
			//
			this.NotifyPropChange( PropertyIds.DockAreaRemove );
		}

		/// <summary>
		/// Removes an item from the collection at the specified index.
		/// </summary>
		/// <param name="index">Zero-based index of the item to remove.</param>
		public void RemoveAt( int index )
		{			
			// An out-of-range index is passed through to the indexer and Remove.
			this.Remove( this[index] );
		}

		/// <summary>
		/// Returns the enumerator used to iterate through the collection
		/// </summary>
		/// <returns>New instance of a enumerator object that can be used to iterate through the collection</returns>
		public DockAreaPaneEnumerator GetEnumerator()
		{
			// create the new enumerator
			//
			return new DockAreaPaneEnumerator( this );
		}

		internal void InitControl( UltraDockManager manager )
		{
			// Reassigning the same manager is a no-op, so panes are not reported to it twice.
			if ( manager == this.manager )
				return;

			this.manager = manager;

			DockAreaPaneEnumerator enumerator = this.GetEnumerator();

			try
			{
				while ( enumerator.MoveNext() )
				{
					DockAreaPane current = enumerator.Current;

					current.InitControl( this.manager );

					// Passing null detaches the reference only; panes are not reported as removed.
					if ( null != this.manager )
						this.manager.PaneAdded( current );					
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;

				if (disposable != null)
					disposable.Dispose();
			}
		}		

		/// <summary>
		/// Creates an array of DockAreaPane.
		/// </summary>
		protected override object[] CreateArray()
		{
			return new DockAreaPane[this.Count];
		}

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a PropChangeNotification event is received by the item object.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only notifications from contained area panes are forwarded, wrapped as a DockArea
			// Pane change.
			if ( propChange.Source is DockAreaPane )
				this.NotifyPropChange( PropertyIds.DockAreaPane, propChange );		
		}
		#endregion // OnSubObjectPropChanged

		#region Inserting a pane

		/// <summary>
		/// Inserts the pane to the collection. The pane will be repositioned
		/// if it has already been added. However if its the same one then its
		/// ignored.
		/// </summary>
		/// <param name="pane"></param>
		/// <param name="index"></param>
		/// <returns></returns>
		private int InternalInsertPane( DockAreaPane pane, int index )
		{
			// Insert at the end of the collection (or beginning) if the index is out of range.
			// 
			if ( index > this.Count )
				index = this.Count;
			else if ( index < 0 )
				index = 0;

			if ( null == pane )
				throw new ArgumentNullException ( SR.GetString("LE_V2_Exception_27") );

			// If the pane already exists in the collection, then don't create another
			// pane with same internal id. In design, we could add the pane from designer
			// as well as when we deserialize. For the designer, we need to ignore it if 
			// this already exists in the collection.
			//
			if ( Contains( pane ) )
				return IndexOf( pane );
			else if ( null == manager || manager.IsDesignMode )
			{
				DockAreaPaneEnumerator enumerator = this.GetEnumerator();

				try
				{
					while ( enumerator.MoveNext() )
					{
						DockAreaPane existingPane = enumerator.Current;

						if ( pane.InternalIdString == existingPane.InternalIdString )
							return IndexOf( existingPane );
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;

					if (disposable != null)
						disposable.Dispose();
				}
			}

			// A widget container already associated with one UltraDockManager 
			// cannot be associated with another UltraDockManager
			//
			if ( null != pane.Manager && null != manager && pane.Manager != manager )
				throw new NotSupportedException( SR.GetString("LE_V2_Exception_5") );

			// Insert the pane in the collection
			//
			this.InternalInsert( index, pane );
			// notify this object when the Pane has property changes
			// 
			pane.SubObjectPropChanged += this.SubObjectPropChangeHandler ;

			// Panes added before the collection has a manager are attached later by InitControl.
			if ( null != this.manager )
			{
				pane.InitControl( this.manager );

				this.manager.PaneAdded( pane );			
			}

			// return the index of the new item
			//
			return index;
		}

		#endregion Inserting a pane

		private static DockAreaPane FromId( Guid id, IList collection )
		{
			// An empty id never matches, so panes without a DockedBefore have no predecessor
			// lookup.
			if ( id != Guid.Empty )

				// search the collection for an item with a matching id
				//
				foreach ( DockAreaPane pane in collection )
					if ( pane.InternalId == id )
						return pane;

			return null;
		}

		#region Repositioning Based on Docked Before
		
		/// <summary>
		/// Repositions all the panes based on the <see cref="DockAreaPane.DockedBefore"/> values
		/// </summary>
		private void RepositionBasedOnDockedBefore( )
		{		
			// Rebuilds the order back to front: each step picks a pane whose DockedBefore is
			// unknown or equals the pane placed in the previous step, and inserts it at index 0.
			int count = this.Count;

			if ( 0 == count )
				return;

			// Only reposition when the collection has no manager yet or
			// the manager is currently initializing.
			//
			if ( null != this.manager && ! this.manager.IsInitializing )
				return;

			// Convert the collection to an ArrayList
			//
			ArrayList toArrayList = new ArrayList( this.All );

			// Make a copy of the current order
			//
			ArrayList currentOrder = toArrayList.Clone( ) as ArrayList;

			// Clear the collection
			//
			this.InternalClear( );

			// Init the lastPane to null
			//
			DockAreaPane lastPane = null;

			for ( int i = 0; i < count; i++ )
			{
				DockAreaPane paneToBeAdded = null;

				// Iterate over the panes in the toArrayList, find the pane to 
				// add to the collection, and remove it from the toArrayList
				// 
				for ( int j = toArrayList.Count - 1; j >= 0; j-- )
				{
					DockAreaPane pane = toArrayList[j] as DockAreaPane;

					// Get the pane whose DockedBefore property refers to
					//
					DockAreaPane beforePane = DockAreasCollection.FromId( pane.DockedBefore,
						currentOrder );

					// A match here ends the search immediately; scanning from the end makes the
					// later pane win among equals.
					if ( null == beforePane || beforePane == lastPane )
					{
						paneToBeAdded = pane;
						break;
					}

					// Without an exact match, the fallback prefers a pane pointing at SentinalEnd;
					// any other candidate is replaced by each earlier pane scanned.
					if ( null == paneToBeAdded )
						paneToBeAdded = pane;

					// If the pane has DockedBefore refering to the SentinalEnd guid,
					// then keep that pane.
					//
					else if ( null != paneToBeAdded 
						&& paneToBeAdded.DockedBefore != DockAreasCollection.SentinalEnd )
						paneToBeAdded = pane;
				}

				// Add the pane to the collection
				// 
				this.InternalInsert( 0, paneToBeAdded );

				// Remove the pane from the toArrayList
				//
				toArrayList.Remove( paneToBeAdded );

				// Set the lastPanel to the paneToBeAdded
				//
				lastPane = paneToBeAdded;
			}

			// Links are rewritten from the final order so they agree with it even where the stored
			// links were inconsistent.
			this.UpdateDockAreaPositions();
		}

		private void UpdateDockAreaPositions( )
		{
			// Need to go in reverse order because DockedBefore refers to the next pane.
			// 
			DockAreaPane prev = null;
			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				DockAreaPane pane = this[i];
				// Each pane points to the one after it and the last points to SentinalEnd; e.g.
				// order A,B,C gives A->B, B->C, C->SentinalEnd.
				pane.DockedBefore = null != prev ? prev.InternalId : DockAreasCollection.SentinalEnd;

				prev = pane;
			}
		}
		
		#endregion // Repositioning Based on Docked Before		

        #region ISerializable members
        /// <summary>
        /// Called by the serialization mechanism to persist the object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Count is written first as a capacity hint; panes follow under their index as names.
            Utils.SerializeProperty( info, "Count", this.Count );

            for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[ i ] );

			this.SerializeTag( info );
        }
        #endregion ISerializable members

        #region IDeserializationCallback members
        /// <summary>
        /// Called after all the objects have been successfully deserialized.
        /// </summary>
        /// <param name="sender"></param>
		void IDeserializationCallback.OnDeserialization( Object sender )
		{
			DockAreaPaneEnumerator dpCol = this.GetEnumerator( );
			try
			{
				while( dpCol.MoveNext( ) )
				{
					DockAreaPane dp = dpCol.Current;

					// notify this object when the Pane has property changes
					// 
					dp.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
			finally
			{
				IDisposable disposable = dpCol as IDisposable;
				if ( null != disposable )
					disposable.Dispose( );
			}			
		}
        #endregion IDeserializationCallback members

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			// While the manager serializes, inherited panes are skipped so only panes owned here
			// are written.
			if ( null != this.manager && this.manager.IsSerializing )
				return new SerializablePaneEnumerator( this, this.manager );

			return this.GetEnumerator();
		}

		#endregion
	}

	#region SerializablePaneEnumerator

	internal class SerializablePaneEnumerator : IEnumerator
	{
		SubObjectsCollectionBase collection;
		UltraDockManager manager;
		int index = -1;

		internal SerializablePaneEnumerator( SubObjectsCollectionBase collection, UltraDockManager manager )
		{
			this.manager	= manager;
			this.collection = collection;
		}

		#region IEnumerator Members

		bool IEnumerator.MoveNext()
		{
			int currentIndex = this.index;

			// Advances past every pane the manager reports as inherited; reaching Count ends the
			// enumeration and leaves index unchanged.
			while ( currentIndex < this.collection.Count )
			{
				currentIndex++;

				if ( currentIndex >= this.collection.Count )
					break;

				DockablePaneBase pane = this.collection.GetItem( currentIndex ) as DockablePaneBase;

				if ( this.manager.IsInheritedPane( pane ) == false )
					break;
			}

			if ( currentIndex < this.collection.Count )
			{
				this.index = currentIndex;
				return true;
			}

			return false;
		}

		object IEnumerator.Current
		{
			get
			{
				// Only valid after MoveNext returned true; at -1 the lookup is out of range.
				return this.collection.GetItem( this.index );				
			}
		}

		void IEnumerator.Reset()
		{
			this.index = -1;
		}

		#endregion
	}

	#endregion //SerializablePaneEnumerator

	#region DockAreaPaneEnumerator

	/// <summary>
	/// Provides the ability to iterate through a <see cref="DockAreasCollection"/>.
	/// </summary>
    public class DockAreaPaneEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of the <b>DockAreaPaneEnumerator</b> class.
		/// </summary>
		/// <param name="collection">The <see cref="DockAreasCollection"/> to enumerate</param>
		public DockAreaPaneEnumerator( DockAreasCollection collection ) : base (collection) { }

		/// <summary>
		/// Returns the current item in the enumerator.
		/// </summary>
		public DockAreaPane Current
		{
			get { return (DockAreaPane)((System.Collections.IEnumerator)this).Current; }
		}
	}
	#endregion // DockAreaPaneEnumerator
}
