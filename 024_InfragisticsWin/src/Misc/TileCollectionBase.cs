#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.ComponentModel.Design;

#endregion

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Acts as the base class for collections of <see cref="UltraTile"/>
    /// instances.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// The UltraTile.State property determines which collection a tile belongs to. 
    /// </para>
    /// <para class="body">Tiles that can appear in the <see cref="UltraTilePanel.Tiles"/> collection are exposed through the following three derived classes: 
    /// <b>SmallTileCollection</b>, <b>NormalTileCollection</b> and <b>LargeTileCollection</b>.
    /// These classes derive from <b>TileCollectionBase</b> to provide a specialized <b>TileCollectionBase</b>.
    /// </para>
    /// <para class="body">
    /// Your use code will typically never use this base class. Use the three derived classes instead.
    /// </para>
    /// <para class="body">
    /// Each tile in a <b>TileCollectionBase</b> refers back to the tiles panel containing it via the <b>Owner</b> property. 
    /// A tile contained in a small, normal or large collection will always be contained in the UltraTilePanel returned by the <b>Owner</b> property.
    /// </para>
    /// </remarks>
    /// <seealso cref="UltraTilePanel"/>
    /// <seealso cref="UltraTilePanel.Tiles"/>
    /// <seealso cref="UltraTilePanel.LargeTiles"/>
    /// <seealso cref="UltraTilePanel.SmallTiles"/>
    /// <seealso cref="UltraTilePanel.NormalTiles"/>
    /// <seealso cref="UltraTile"/>
    public abstract class TileCollectionBase : SubObjectBase, ICollection, IEnumerable<UltraTile>, ISerializable
	{
        /// <summary>
        /// This list is the only storage. Insertions and removals that go through the Internal
        /// methods call OnTileInserted and OnTileRemoved.
        /// </summary>
        private List<UltraTile> tiles = new List<UltraTile>();
        private UltraTilePanel tilePanel;

        #region Constructor

        internal TileCollectionBase(UltraTilePanel tilePanel)
        {
            this.tilePanel = tilePanel;
        }

        #endregion Constructor

        #region Infrastructure

        #region Serialization ctor

        /// <summary>
        /// Serialization ctor.
        /// </summary>
        protected TileCollectionBase(SerializationInfo info,
            StreamingContext context)
        {
            SerializationInfoEnumerator infoEnum =
                info.GetEnumerator();

            while (infoEnum.MoveNext())
            {
                SerializationEntry entry = infoEnum.Current;

				// Tiles are recognised by the value type rather than the entry name, because
				// GetObjectData stores them under their index as the name.
				if (entry.Value is UltraTile)
				{
					UltraTile t = (UltraTile)Utils.DeserializeProperty(entry, typeof(UltraTile), null);

					if (t != null)
						this.List.Add(t);
				}
				else
				{
					switch (entry.Name)
					{
						case "Tag":
							base.DeserializeTag(entry);
							break;
					}
				}
            }
        }

        #endregion Serialization ctor

        #region ICollection Members
        ///<summary>
        /// Copies the elements of the <see cref="TileCollectionBase"/> instance to an Array, starting at a particular index.
        /// </summary>
        /// <param name="array">The array that receives the tiles.</param>
        /// <param name="index">The index in the array at which copying begins.</param>
        void ICollection.CopyTo(Array array, int index)
        {
            ((ICollection)this.tiles).CopyTo(array, index);
        }
        ///<summary>
        /// Gets a value indicating whether access to the <see cref="TileCollectionBase"/> is synchronized (thread safe).
        /// </summary>
        bool ICollection.IsSynchronized
        {
            get { return ((ICollection)this.tiles).IsSynchronized; }
        }

        ///<summary>
        /// Gets an object that can be used to synchronize access to the <see cref="TileCollectionBase"/> instance.
        /// </summary>
        object ICollection.SyncRoot
        {
            get { return this.tiles; }
        }
        #endregion ICollection Members
        #region IEnumerable<UltraTile> Members
        ///<summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        IEnumerator<UltraTile> IEnumerable<UltraTile>.GetEnumerator()
        {
            return this.tiles.GetEnumerator();
        }
        #endregion IEnumerable<UltraTile> Members
        #region IEnumerable Members
        ///<summary>
        /// Returns an enumerator that can iterate through a collection.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return this.tiles.GetEnumerator();
        }
        #endregion IEnumerable Members
        #region ISerializable Members
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            int count = this.Count;

            for (int i = 0; i < count; i++)
                Utils.SerializeProperty(info, i.ToString(), this[i]);
        }
        #endregion ISerializable Members

        #region PropertyID (abstract read-only)

        internal abstract TilePanelPropertyIds PropertyID { get; }

        #endregion PropertyID (abstract read-only)

        #region DisposesRemovedTilesByDefault (abstract read-only)

        internal abstract bool DisposesRemovedTilesByDefault { get; }

        #endregion DisposesRemovedTilesByDefault (abstract read-only)

        #region On Insert/Remove methods (abstract)

        internal abstract void OnTileInserted(int index, UltraTile tile);
        internal abstract void OnTileRemoved(int index, UltraTile tile);

        #endregion On Insert/Remove methods (abstract)

        #endregion Infrastructure

        #region Public Implementation

        #region Clear

        /// <summary>
        /// Removes all tiles from the collection.
        /// </summary>
        public virtual void Clear()
        {
            // Clear is not wrapped in try/finally, so an exception while removing leaves the panel
            // inside BeginUpdate.
            tilePanel.BeginUpdate();

            while (this.Count > 0)
                this.InternalRemoveAt(0);

            this.NotifyPropChange(this.PropertyID);

            tilePanel.EndUpdate();
        }

        #endregion Clear

        #region Contains

        /// <summary>
        /// Returns true if the <see cref="UltraTile"/> is contained in this collection
        /// </summary>
        /// <param name="tile">A <see cref="UltraTile"/> instance that is checked to see if it is in this collection</param>
        /// <returns>True if the tile is in this collection; otherwise false.</returns>
        public bool Contains(UltraTile tile)
        {
            if (tile == null)
                throw new ArgumentNullException("tile");

            return this.tiles.Contains(tile);
        }
        
        #endregion Contains

        #region IndexOf
        
        /// <summary>
        /// Returns the zero-based index of the specified <see cref="UltraTile"/> instance.
        /// </summary>
        /// <param name="tile">A <see cref="UltraTile"/> instance that is checked for its index.</param>
        /// <returns>The zero-based index of the tile, or -1 if it is not in this collection.</returns>
        public int IndexOf(UltraTile tile)
        {
            if (tile == null)
                throw new ArgumentNullException("tile");

            return this.tiles.IndexOf(tile);
        }

        #endregion IndexOf

		#region GetVisibleIndex

		/// <summary>
		/// Returns the tile's position counting only the visible tiles before it, or -1 if it is
		/// absent. The tile's own visibility is not checked.
		/// </summary>
		internal int GetVisibleIndex(UltraTile tile)
		{
			return GetVisibleIndexHelper(tile, false, TileState.Normal);
		}

		internal int GetVisibleIndex(UltraTile tile, TileState state)
		{
			return GetVisibleIndexHelper(tile, true, state);
		}

		private int GetVisibleIndexHelper(UltraTile tile, bool checkState, TileState state)
		{
			int index = 0;

			for (int i = 0; i < this.Count; i++)
			{
				UltraTile currentTile = this[i];

				if (currentTile == tile)
					return index;

				if (currentTile.VisibleInternal)
				{
					// With checkState set, only visible tiles in the given state are counted.
					if (!checkState || currentTile.State == state)
						index++;
				}
			}

			// tile not found in this collection
			return -1;
		}

		#endregion //GetVisibleIndex

		#region GetVisibleCount

		internal int GetVisibleCount()
		{
			return GetVisibleCountHelper(false, TileState.Normal);
		}

		internal int GetVisibleCount(TileState state)
		{
			return GetVisibleCountHelper(true, state);
		}

		private int GetVisibleCountHelper(bool checkState, TileState state)
		{
			int visibleCount = 0;

			for (int i = 0; i < this.Count; i++)
			{
				UltraTile tile = this[i];

				if (tile.VisibleInternal)
				{
					if (!checkState || tile.State == state)
						visibleCount++;
				}
			}

			return visibleCount;
		}

		#endregion //GetVisibleCount

		#region HasVisibleTiles
		internal bool HasVisibleTiles()
		{
			for (int i = 0; i < this.Count; i++)
			{
				UltraTile tile = this[i];

				if (tile.VisibleInternal)
					return true;
			}

			return false;
		} 
		#endregion HasVisibleTiles

		#endregion Public Implementation

		#region Internal Implementation

		#region Initialize

		/// <summary>
		/// Sets the owning panel after construction, which deserialized collections need because
		/// their constructor does not set it.
		/// </summary>
		internal void Initialize(UltraTilePanel tilePanel)
        {
            this.tilePanel = tilePanel;
        }

        #endregion Initialize

        #region InternalInsert

        internal void InternalInsert(int index, UltraTile tile)
        {
            if (tile == null)
                throw new ArgumentNullException("tile");

            // A tile may appear at most once. A tile owned by another panel is rejected, and an
            // unowned tile is accepted.
            if (this.tiles.Contains(tile))
                throw new ArgumentException(SR.GetString("TileCollectionBase_ArgumentException_TileAlreadyExists"), "tile");

            if (tile.Owner != null &&
                tile.Owner != this.TilePanel)
                throw new InvalidOperationException(SR.GetString("TileCollectionBase_InvalidOperationException_TileAlreadyOwned"));

            // The tile is inserted before the hook runs, so Count and the indexer already include
            // it inside OnTileInserted.
            this.tiles.Insert(index, tile);

            this.OnTileInserted(index, tile);
		}

		#endregion InternalInsert

		#region InternalRemove

		internal void InternalRemove(UltraTile tile)
		{
			this.InternalRemove(tile, this.DisposesRemovedTilesByDefault);
		}

		internal void InternalRemove(UltraTile tile, bool shouldDispose)
		{
			if (tile == null)
				throw new ArgumentNullException("tile");

			int index = this.tiles.IndexOf(tile);

			// Removing a tile that is not present does nothing, and the hook is not called.
			if (index < 0)
				return;

			this.InternalRemoveAt(index, shouldDispose);
		}
		#endregion InternalRemove

		#region InternalRemoveAt

		internal void InternalRemoveAt(int index)
		{
			this.InternalRemoveAt(index, this.DisposesRemovedTilesByDefault);
		}

		internal void InternalRemoveAt(int index, bool shouldDispose)
		{
			// ensure the index is valid
			if (index < 0 || this.Count <= index)
				throw new ArgumentOutOfRangeException("index", SR.GetString("TileCollectionBase_ArgumentOutOfRangeException_InvalidIndex"));

			UltraTile tile = this[index];

			// The tile leaves the list before OnTileRemoved runs, and it is disposed only after
			// the hook has finished.
			this.tiles.RemoveAt(index);
			this.OnTileRemoved(index, tile);

			if (shouldDispose)
				tile.Dispose();
		}

		#endregion InternalRemoveAt

		#endregion Internal Implementation

		#region Properties

		#region Public Properties

		#region Count

		/// <summary>
		/// Returns the number of tiles contained in this collection.
		/// </summary>
		public int Count
		{
			get { return this.tiles.Count; }
		}

		#endregion Count

		#region Indexers

		#region Indexer (Control)

		/// <summary>
		/// Returns the <see cref="UltraTile"/> that contains the specified <see cref="Control"/> in its <see cref="UltraTile.Control"/> property.
		/// </summary>
		/// <param name="control">A <see cref="Control"/> whose containing tile will be returned.</param>
		/// <returns>A <see cref="UltraTile"/> whose <see cref="UltraTile.Control"/> property returns the specified <see cref="Control"/>.</returns>
		public UltraTile this[Control control]
		{
			get
			{
				if (control == null)
					throw new ArgumentNullException("control");

				for (int i = 0; i < this.tiles.Count; i++)
				{
					UltraTile tile = this.tiles[i];

					if (tile.Control == control)
						return tile;
				}

				return null;
			}
		}
		#endregion Indexer (Control)

		#region Indexer (int)

		/// <summary>
		/// Returns the <see cref="UltraTile"/> with the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the tile to return</param>
		/// <returns>An <see cref="UltraTile"/> instance whose index matches that specified.</returns>
		/// <exception cref="ArgumentOutOfRangeException">The index is less than zero or greater than or equal to the number of tile instances contained within this collection.</exception>
		public UltraTile this[int index]
		{
			get { return this.tiles[index]; }
		}

		#endregion Indexer (int)

		#region Indexer (string)

		/// <summary>
		/// Returns the <see cref="UltraTile"/> with the specified key.
		/// </summary>
		/// <param name="name">The name of the tile to return.</param>
		/// <returns>An <see cref="UltraTile"/> instance whose name matches that specified.</returns>
		public UltraTile this[string name]
		{
			get
			{
				for (int i = 0; i < this.tiles.Count; i++)
				{
					UltraTile tile = this.tiles[i];

					if (tile.Name == name)
						return tile;
				}

				return null;
			}
		}

		#endregion Indexer (string)

		#endregion Indexers

		#endregion Public Properties

		#region Protected Properties

		#region List

		/// <summary>
		/// Returns the list of items used to store the items.
		/// </summary>
		protected List<UltraTile> List
		{
			// Derived classes can reorder this list in place, as LargeTileCollection does when it
			// sorts.
			get { return this.tiles; }
		}

		#endregion List

		#endregion Protected Properties

		#region Internal Properties

		#region TilePanel

		internal UltraTilePanel TilePanel
		{
			get { return this.tilePanel; }
		}

		#endregion TilePanel

		#region TilesInternal

		internal List<UltraTile> TilesInternal
		{
			get { return this.tiles; }
		}

		#endregion TilesInternal

		#endregion Internal Properties

		#endregion Properties
	}
}
