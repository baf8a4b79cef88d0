#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// A collection of <see cref="UltraTile"/>s.
    /// </summary>
    /// 
    /// <seealso cref="T:UltraTile"/>
    /// <seealso cref="P:UltraTilePanel.Tiles"/>
    /// <seealso cref="P:UltraTilePanel.LargeTiles"/>
    /// <seealso cref="T:TileCollectionBase"/>
    [Serializable]
    [EditorAttribute( "Infragistics.Win.Misc.TileCollectionUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )]
    public class TileCollection : TileCollectionBase, System.Collections.IList, System.Collections.ICollection, System.Collections.IEnumerable
    {
        #region Private Vars

        private EventHandler tileDisposedHandler;
        private EventHandler tileParentChangedHandler;
        private PropertyChangedEventHandler tilePropertyChangedHandler;

        #endregion // Private Vars

        #region Constructor

        /// <summary>
        /// The constructor for the <see cref="TileCollection"/> object.
        /// </summary>
        /// <param name="tilePanel">The <see cref="UltraTilePanel"/> that contains the TileCollection.</param>
        internal TileCollection( UltraTilePanel tilePanel )
            : base( tilePanel )
        {
        }

        #endregion // Constructor



		/// <summary>
		/// Initializes a new <see cref="TileCollection"/> with serialized data.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object that contains the information required to deserialize the <see cref="TileCollection"/>.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object that contains the source and destination of the serialized stream associated with the <see cref="TileCollection"/>.</param>
		protected TileCollection( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}



        #region TileCollectionBase Overrides

        internal override bool DisposesRemovedTilesByDefault
        {
            get
            {
                // At design time, do not dispose removed Controls because that might
                // end up removing the Controls from the collection etc...
                // 
                if ( this.TilePanel.DesignModeInternal )
                    return false;

                return true;
            }
        }

        internal override void OnTileInserted( int index, UltraTile tile )
        {
            // Hook into the disposed event of the UltraTile so that when 
            // the UltraTile is disposed it automatically gets removed from 
            // the collection.
            // 
            tile.Disposed += this.TileDisposedHandler;
            tile.ParentChanged += this.TileParentChangedHandler;
            tile.PropertyChanged += this.TilePropertyChangedHandler;

            // The handlers are hooked before the owner is set, so changes caused by setting the
            // owner already reach the collection.
            tile.Owner = this.TilePanel;
        }

        internal override void OnTileRemoved( int index, UltraTile tile )
        {
            // Unhooking comes first so that clearing the owner or disposing the tile does not call
            // back into this collection.
            tile.Disposed -= this.TileDisposedHandler;
            tile.ParentChanged -= this.TileParentChangedHandler;
            tile.PropertyChanged -= this.TilePropertyChangedHandler;

			bool verify;
			try
			{
				// BeginUpdate batches the changes, and the finally block always calls EndUpdate
				// even after the early returns.
				this.TilePanel.BeginUpdate();

				tile.Owner = null;

				// While large-tile synchronization is suspended, the tile stays in LargeTiles and
				// the large tile count is not checked.
				if ( this.TilePanel.ShouldSuspendLargeTileCollectionSynchronization )
					return;

				this.TilePanel.LargeTiles.InternalRemove( tile ); 
				
				// A disposing panel skips the large-tile count check.
				if ( this.TilePanel.Disposing || this.TilePanel.IsDisposed )
					return;

				this.TilePanel.VerifyLargeTileCount( out verify );
			}
			finally
			{
				this.TilePanel.EndUpdate();
			}
        }

        internal override TilePanelPropertyIds PropertyID
        {
            get
            {
                return TilePanelPropertyIds.Tiles;
            }
        }

        #endregion // TileCollectionBase Overrides

        #region IList Members

        int System.Collections.IList.Add( object value )
        {
            UltraTile tile = value as UltraTile;

            if ( tile == null )
                throw new ArgumentException( SR.GetString( "TileCollection_ArgumentException_OnlyContainsUltraTiles" ) );

            return this.Add( tile );
        }

        bool System.Collections.IList.Contains( object value )
        {
            UltraTile tile = value as UltraTile;

            if ( tile == null )
                throw new ArgumentException( SR.GetString( "TileCollection_ArgumentException_OnlyContainsUltraTiles" ) );

            return this.Contains( tile );
        }

        int System.Collections.IList.IndexOf( object value )
        {
            UltraTile tile = value as UltraTile;

            if ( tile == null )
                throw new ArgumentException( SR.GetString( "TileCollection_ArgumentException_OnlyContainsUltraTiles" ) );

            return this.IndexOf( tile );
        }

        void System.Collections.IList.Insert( int index, object value )
        {
            UltraTile tile = value as UltraTile;

            if ( tile == null )
                throw new ArgumentException( SR.GetString( "TileCollection_ArgumentException_OnlyContainsUltraTiles" ) );

            this.Insert( index, tile );
        }

        bool System.Collections.IList.IsFixedSize
        {
            get { return false; }
        }

        bool System.Collections.IList.IsReadOnly
        {
            get { return false; }
        }

        void System.Collections.IList.Remove( object value )
        {
            UltraTile tile = value as UltraTile;

            if ( tile == null )
                throw new ArgumentException( SR.GetString( "TileCollection_ArgumentException_OnlyContainsUltraTiles" ) );

            this.Remove( tile );
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return this[ index ];
            }
            set
            {
                // Tiles must go through Insert/Remove so hooks and ownership stay consistent, so
                // setting by index always throws.
                throw new InvalidOperationException( SR.GetString( "TileCollection_InvalidOperationException_CannotSetTilesWithIndexer" ) );
            }
        }

        #endregion // IList Members

        #region Methods

        #region Add

        /// <summary>
        /// Adds a <see cref="UltraTile"/> to the end of the collection.
        /// </summary>
        /// <param name="tile">The <b>UltraTile</b> to add.</param>
        /// <returns>The index of the tile that was added.</returns>
        /// <exception cref="ArgumentNullException">The specified <b>UltraTile</b> is null.</exception>
        public int Add( UltraTile tile )
        {
            // Add is an Insert at Count, so the range check and the change notification apply the
            // same way.
            int index = this.Count;

            this.Insert( index, tile );
            
            return index;
        }

        #endregion // Add
        
        #region Insert

        /// <summary>
        /// Inserts a <see cref="UltraTile"/> to the collection.
        /// </summary>
        /// <param name="index">The index at which the <b>UltraTile</b> is to be inserted.</param>
        /// <param name="tile">The <b>UltraTile</b> to insert.</param>
        /// <exception cref="ArgumentNullException">The specified <b>UltraTile</b> is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The specified <b>Index</b> is out of range.</exception>
        public void Insert( int index, UltraTile tile )
        {
            // Index equal to Count is allowed, which appends.
            if ( index < 0 || this.Count < index )
				throw new ArgumentOutOfRangeException( "index", index, SR.GetString( "TileCollection_ArgumentOutOfRangeException_InsertOutOfRange" ) );

            this.InternalInsert( index, tile );

            this.NotifyPropChange( this.PropertyID );
        }

        #endregion // Insert

        #region Remove

        /// <summary>
        /// Removes the specified <see cref="UltraTile"/> from the list of tiles.
        /// </summary>
        /// <param name="tile">The <b>UltraTile</b> to remove.</param>
        public void Remove( UltraTile tile )
        {
            // Dispose behavior follows DisposesRemovedTilesByDefault: removed tiles are disposed
            // at run time but not at design time.
            this.Remove( tile, this.DisposesRemovedTilesByDefault );
        }

		/// <summary>
		/// Removes the specified <see cref="UltraTile"/> from the list of tiles.
		/// </summary>
		/// <param name="tile">The <b>UltraTile</b> to remove.</param>
		/// <param name="shouldDispose">If true and the removed <see cref="UltraTile"/> is disposable it will be disposed.</param>
		public void Remove( UltraTile tile, bool shouldDispose )
        {
            this.InternalRemove( tile, shouldDispose );

            this.NotifyPropChange( this.PropertyID );
        }

        #endregion // Remove

        #region RemoveAt

        /// <summary>
        /// Removes the <see cref="UltraTile"/> at the specified index.
        /// </summary>
        /// <param name="index">The index of the collection element to remove.</param>
        public void RemoveAt( int index )
        {
            this.RemoveAt( index, this.DisposesRemovedTilesByDefault );
        }

		/// <summary>
		/// Removes the <see cref="UltraTile"/> at the specified index.
		/// </summary>
		/// <param name="index">The index of the collection element to remove.</param>
		/// <param name="shouldDispose">If true and the removed <see cref="UltraTile"/> is disposable it will be disposed.</param>
		public void RemoveAt( int index, bool shouldDispose )
        {
            this.InternalRemoveAt( index, shouldDispose );

            this.NotifyPropChange( this.PropertyID );
        }

        #endregion // RemoveAt

        #region InitializeFrom

        internal void InitializeFrom( TileCollection tileCollection )
        {
            // Existing tiles are rebuilt from the loaded settings: tiles that have a control name
            // are matched by that name, and the rest are reused in order.
            Dictionary<string, UltraTile> deserializedTiles = new Dictionary<string, UltraTile>( this.TilesInternal.Count );
            List<UltraTile> tilesToReuse = new List<UltraTile>();

            foreach ( UltraTile tile in this.TilesInternal )
            {
                string deserializedControlName = tile.DeserializaedControlName;

                if ( !String.IsNullOrEmpty( deserializedControlName ) )
                    deserializedTiles[deserializedControlName] = tile;
                else
                    tilesToReuse.Add( tile );
            }

            // The list is cleared without OnTileRemoved, so reused tiles keep their handlers and
            // owner; the handlers are unhooked below before InternalInsert hooks them again.
            this.TilesInternal.Clear();

            foreach ( UltraTile sourceTile in tileCollection.TilesInternal )
            {
                string sourceControlName = sourceTile.DeserializaedControlName;
                UltraTile tile = null;

                // When several existing tiles share a name, only the last one is kept in the map;
                // the earlier ones are not reused and are not disposed here.
                bool addToDeserializedTiles = !String.IsNullOrEmpty( sourceControlName ) && deserializedTiles.TryGetValue( sourceControlName, out tile );

                if ( addToDeserializedTiles )
                    deserializedTiles.Remove( sourceControlName );

                if ( !addToDeserializedTiles )
                {
                    if ( tilesToReuse.Count > 0 )
                    {
                        tile = tilesToReuse[0];
                        tilesToReuse.RemoveAt( 0 );
                    }
                    else
                    {
                        tile = new UltraTile();
                    }
                }

                // A matched tile keeps its identity, and its settings are copied from the source
                // tile.
                tile.InitializeFrom( sourceTile );

                tile.Disposed -= this.TileDisposedHandler;
                tile.ParentChanged -= this.TileParentChangedHandler;
                tile.PropertyChanged -= this.TilePropertyChangedHandler;

                this.InternalInsert( this.Count, tile );
            }


            // Existing tiles left unmatched are removed and disposed together with the unused
            // unnamed ones.
            foreach ( UltraTile tile in deserializedTiles.Values )
            {
                tilesToReuse.Add( tile );
            }

            foreach ( UltraTile tile in tilesToReuse )
            {
                // OnTileRemoved is called by hand because Clear skipped it; -1 is passed because
                // the tile no longer has an index.
                this.OnTileRemoved( -1, tile );
                tile.Dispose();
            }

            // The tag is copied last, once the tiles are in place.
            this.tagValue = tileCollection.tagValue;
        }
        #endregion // InitializeFrom

        #endregion // Methods

        #region Event Handlers

        #region OnTileDisposed

        private void OnTileDisposed(object sender, EventArgs e)
        {
            UltraTile tile = sender as UltraTile;

            if ( tile == null )
                return;

            // Removing a tile that is already disposed goes through Remove, which disposes it
            // again at run time.
            this.Remove( tile );
        }
        #endregion // OnTileDisposed

        #region OnTileParentChanged

        private void OnTileParentChanged(object sender, EventArgs e)
        {
            UltraTile tile = sender as UltraTile;

            if ( tile == null )
                return;

            Control parent = Utilities.GetParent( tile );

            // A null parent is ignored; only a move to a container outside this panel removes the
            // tile.
            if ( parent == null )
                return;

            if ( parent != this.TilePanel && parent != this.TilePanel.TileContainerNormal && parent != this.TilePanel.TileContainerLarge )
                this.Remove( tile );
        }
        #endregion // OnTileParentChanged

        #region OnTilePropertyChanged

        private void OnTilePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Tile property changes are reported as changes to the Tiles property, with the
            // original change info attached.
            this.NotifyPropChange ( TilePanelPropertyIds.Tiles, e.ChangeInfo );
        }
        #endregion // OnTilePropertyChanged

        #region TileDisposedHandler

        EventHandler TileDisposedHandler
        {
            get
            {
                // Each handler is created once and cached, so -= removes the same delegate that +=
                // added.
                if ( this.tileDisposedHandler == null )
                    this.tileDisposedHandler = new EventHandler( this.OnTileDisposed );

                return this.tileDisposedHandler;
            }
        }
        #endregion // TileDisposedHandler

        #region TileParentChangedHandler

        EventHandler TileParentChangedHandler
        {
            get
            {
                if ( this.tileParentChangedHandler == null )
                    this.tileParentChangedHandler = new EventHandler( this.OnTileParentChanged );

                return this.tileParentChangedHandler;
            }
        }
        #endregion // TileParentChangedHandler

        #region TilePropertyChangedHandler

        PropertyChangedEventHandler TilePropertyChangedHandler
        {
            get
            {
                if ( this.tilePropertyChangedHandler == null )
                    this.tilePropertyChangedHandler = new PropertyChangedEventHandler( this.OnTilePropertyChanged );

                return this.tilePropertyChangedHandler;
            }
        }
        #endregion // TilePropertyChangedHandler

        #endregion // Event Handlers
    }
}
