#region Using directives

using System.Collections.Generic;
using Infragistics.Win.UIActionNotification;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Layout;
using System.Diagnostics;
using System.Collections;

#endregion

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Represents a collection of <see cref="UltraTile"/> instances in <see cref="TileState.Large"/> state.
    /// </summary>
    /// <remarks>
    /// The <b>UltraTile.State</b> property determines which collection a tile belongs to.
    /// <br />
    /// Tiles in <see cref="TileState.Large"/> state appear in the 
    /// <see cref="UltraTilePanel.LargeTiles"/> collection. 
    /// <br />
    /// To move a tile that is already present in the component to 
    /// the <b>LargeTiles</b> collection simply set the UltraTile.State
    /// property to 'Large'.
    /// </remarks>
    /// <seealso cref="UltraTilePanel"/>
    /// <seealso cref="UltraTilePanel.Tiles"/>
    /// <seealso cref="UltraTilePanel.LargeTiles"/>
    /// <seealso cref="UltraTilePanel.SmallTiles"/>
    /// <seealso cref="UltraTilePanel.NormalTiles"/>
    /// <seealso cref="UltraTile"/>
    /// <seealso cref="TileState"/>
    public class LargeTileCollection : TileCollectionBase
    {
        #region IndexInLargeTileCollectionComparer class

        /// <summary>
        /// Orders tiles by their stored large-collection index, so the list can be rebuilt in the
        /// order the indexes record even when list positions and indexes have drifted apart.
        /// </summary>
        private class IndexInLargeTileCollectionComparer : IComparer<UltraTile>
        {
            public static readonly IndexInLargeTileCollectionComparer Instance = new IndexInLargeTileCollectionComparer();

            private IndexInLargeTileCollectionComparer()
            {
            }

            int IComparer<UltraTile>.Compare(UltraTile x, UltraTile y)
            {
                // Subtraction assumes both indexes are small non-negative values; -1 (no index)
                // sorts before every assigned index.
                return x.IndexInLargeTileCollection - y.IndexInLargeTileCollection;
            }
        }

        #endregion IndexInLargeTileCollectionComparer class

        #region Constructor

        /// <summary>
        /// The panel is kept by the base class and is used for update state, visibility checks and
        /// property change notifications.
        /// </summary>
        internal LargeTileCollection(UltraTilePanel tilePanel)
            : base(tilePanel)
        {
        }

        #endregion Constructor

        #region Base Class Overrides

        #region Clear (no args)

        /// <summary>
        /// Removes all tiles from the collection.
        /// </summary>
        public override void Clear()
        {
            // Parameterless Clear always asks for animation; the Clear(bool) overload turns it off
            // when the panel has animations disabled.
            this.Clear(true);
        }

        #endregion Clear (no args)

        #region DisposesRemovedTilesByDefault (read-only implementation; from TileCollectionBase)

        internal override bool DisposesRemovedTilesByDefault
        {
            // tiles removed from this collection return to the normal state
            // so they are not disposed by default
            get { return false; }
        }

        #endregion DisposesRemovedTilesByDefault (read-only implementation; from TileCollectionBase)

        #region OnTileInserted (implementation; from TileCollectionBase)

        /// <summary>
        /// While the panel is updating, indexes are not shifted, so stored indexes can repeat or
        /// have gaps until UpdateTileIndexValues renumbers them.
        /// </summary>
        internal override void OnTileInserted(int index, UltraTile tile)
        {
            #region Set its index in the collection

            // if we're not updating then update the index of the tile;
            // if we are updating, only assign the index when the tile
            // doesn't have one yet
            if (!this.TilePanel.IsUpdating || tile.IndexInLargeTileCollection < 0)
                tile.IndexInLargeTileCollection = index;

            // if we're not updating the large tiles collection then shuffle
            // all the tiles after the inserted tile to make room for the new tile.
            if (!this.TilePanel.IsUpdating)
            {
                // Tiles after the insert point move up by one. For example, inserting at 1 into
                // [A0,B1] gives [A0,X1,B2].
                for (int i = index + 1; i < this.Count; i++)
                    this[i].IndexInLargeTileCollection++;
            }

            #endregion Set its index in the collection

            // tell the tile that it is now associated with this collection
            tile.SetStateInternal(TileState.Large);

            // hide the tile if it is visible but has no control
            if (!this.TilePanel.IsUpdating &&
                !this.TilePanel.DesignModeInternal &&
                tile.VisibleInternal &&
                tile.Control == null)
            {
                // The previous flag is saved and restored so that a nested visibility check keeps
                // the caller's setting.
                bool prevIsVerifyingTileVisibility = this.TilePanel.IsVerifyingTileVisibility;

                try
                {
                    this.TilePanel.IsVerifyingTileVisibility = true;
                    tile.Visible = false;
                }
                finally
                {
                    this.TilePanel.IsVerifyingTileVisibility = prevIsVerifyingTileVisibility;
                }
            }

            // display the new tile if it's visible
            this.TilePanel.VerifyLargeTileVisibility();
        }

        #endregion OnTileInserted (implementation; from TileCollectionBase)

        #region OnTileRemoved (implementation; from TileCollectionBase)

        internal override void OnTileRemoved(int index, UltraTile tile)
        {
            // Happens if we are told to remove a tile that is not in the collection.
            //
            if (index == -1)
                return;

            // dissociate the tile from its collection
            tile.IndexInLargeTileCollection = -1;

            #region Adjust index of tiles in collection

            // if we're not updating then shift the index values
            // of all the tiles that follow this tile.
            if (!this.TilePanel.IsUpdating)
            {
                // After RemoveAt, the tile that followed the removed one now sits at index, so the
                // loop starts at index rather than index + 1.
                for (int i = index; i < this.Count; i++)
                    this[i].IndexInLargeTileCollection--;
            }

            #endregion Adjust index of tiles in collection

            // specify that the tile is no longer associated with this collection
            tile.SetStateInternal(TileState.Normal);

            // display the new visible tiles
            this.TilePanel.VerifyLargeTileVisibility();
        }

        #endregion OnTileRemoved (implementation; from TileCollectionBase)

        #region PropertyID (read-only override; from TileCollectionBase)

        internal override TilePanelPropertyIds PropertyID
        {
            get { return TilePanelPropertyIds.LargeTiles; }
        }

        #endregion PropertyID (read-only override; from TileCollectionBase)

        #endregion Base Class Overrides

        #region Methods

        #region Clear (with args)

        /// <summary>
        /// Removes all tiles from the collection and optionally displays an animation.
        /// </summary>
        /// <param name="shouldAnimate">True to animate the tiles as they are removed; false otherwise.</param>
        /// <remarks>
        /// <para class="body">Use this method to animate tiles out of the tile panel as they are removed.</para>
        /// </remarks>
        public void Clear(bool shouldAnimate)
        {
            // Animation is only requested when the panel resolves animations as enabled, whatever
            // the caller passed in.
            if ( shouldAnimate && !this.TilePanel.AnimationsEnabledResolved )
                shouldAnimate = false;

            // EndUpdate runs in finally, so an exception from an event handler or a layout call
            // still ends the update started here.
            try
			{
				// this will suspend the display of all tiles during the update.
				this.TilePanel.BeginUpdate();

                // need to copy the tiles into a separate collection since a tile may cancel
                // the state change that is occurring
                List<UltraTile> tiles = new List<UltraTile>();

                #region Fire Event(s) and Store tiles we want to remove

                // Every tile is asked first; tiles whose change is cancelled stay in the
                // collection and are left out of the copy.
                for (int i = 0; i < this.Count; i++)
                {
                    UltraTile tile = this[i];
                    TileStateChangingEventArgs stateChangingArgs =
                        new TileStateChangingEventArgs(tile, TileState.Normal, UIAction.None);
                    stateChangingArgs.ShouldAnimate = shouldAnimate;
                    tile.FireEvent(TilePanelEventID.TileStateChanging, stateChangingArgs);
                     
                    if ( !stateChangingArgs.Cancel )
                    {
                        tiles.Add(tile);

                        // If any accepted tile declines animation, the whole clear runs without
                        // animation.
                        if ( !stateChangingArgs.ShouldAnimate )
                            shouldAnimate = false;
                    }
                }

                #endregion Fire Event(s) and Store tiles we want to remove

                // True only when no tile cancelled. With an empty collection both counts are zero,
                // so this is also true.
                bool animateAllTiles = this.Count == tiles.Count;

                AnimationType animationType = AnimationType.TileStateChange;

                // only perform the complex animation if we're animating all the tiles
                if ( animateAllTiles )
                {
                    animationType = AnimationType.ModeChange;
                    // The mode-change preparation runs only when every tile leaves, and only then
                    // is the ModeChange animation type used.
                    this.TilePanel.PrepareForModeChange(shouldAnimate);
                }

                #region Process the removal of the tile and optionally animate it

                if ( shouldAnimate )
                    this.TilePanel.OpenAnimationContext(animationType);

                for (int i = 0; i < tiles.Count; i++)
                {
                    UltraTile tile = tiles[i];
                    // All tiles are prepared before a single layout pass, so the layout sees the
                    // final set of large tiles in one step.
                    tile.BeforeChangeToNormalState(this, animateAllTiles, shouldAnimate);
                }

                // Layout must run before AfterStateChange so that events and animations see the
                // new positions.
                this.TilePanel.LayoutTiles(false, false);

                TileEventGroup eventGroup = new TileEventGroup();

                for (int i = 0; i < tiles.Count; i++)
                {
                    UltraTile tile = tiles[i];
                    // Events are collected in a group; they are fired directly, or handed to the
                    // animation context when it closes.
                    tile.AfterStateChange(eventGroup, TileState.Large, UIAction.None);
                }

                if ( shouldAnimate )
                    this.TilePanel.CloseAnimationContext(eventGroup);
                else
                    eventGroup.FireEvents();

                #endregion Process the removal of the tile and optionally animate it

                // The property change is raised inside the try, before EndUpdate.
                base.NotifyPropChange(this.PropertyID);
            }
            finally
            {
                this.TilePanel.EndUpdate();
            }
        }

        #endregion // Clear (with args)

		#region UpdateTileIndexValues

		/// <summary>
		/// Call this after an update in which indexes were not kept in step. The stable sort puts
		/// tiles in stored-index order, then the loop renumbers them 0..Count-1.
		/// </summary>
		internal void UpdateTileIndexValues()
		{
			// In a random collection of tiles, the indexes may not be correct so we need to perform
			// a sort based on the index which currently exists. Then we need to fix its indexes.
			//
			Infragistics.Win.Utilities.SortMergeGeneric(this.List, IndexInLargeTileCollectionComparer.Instance);

			for (int i = 0; i < this.Count; i++)
				this[i].IndexInLargeTileCollection = i;
		}

		#endregion //UpdateTileIndexValues
		#endregion Methods
	}
}
