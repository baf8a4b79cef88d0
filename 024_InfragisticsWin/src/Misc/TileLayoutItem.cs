/*
 * Exposes one tile to the layout engine as an item whose visibility and minimum size come from the
 * tile and its owner panel.
 */
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    internal class TileLayoutItem : ILayoutItem
    {
        private bool areDraggedTilesVisible;
        private UltraTile tile;

        public TileLayoutItem( UltraTile tile )
        {
            this.tile = tile;
        }

        #region ILayoutItem Members

        public bool IsVisible
        {
            get 
            {
                if ( !this.tile.VisibleInternal )
                    return false;

                // A tile being dragged is left out of the layout unless AreDraggedTilesVisible is
                // set.
                if ( this.AreDraggedTilesVisible )
                    return true;

                return !this.tile.IsDragging;
            }
        }

        public Size MinimumSize
        {
            // Owner is read without a null check, so the tile must have an owner when this is
            // asked.
            get { return this.tile.Owner.MinimumTileSizeResolved; }
        }

        public Size PreferredSize
        {
            get { return Size.Empty; }
        }

        #endregion



        public bool AreDraggedTilesVisible
        {
            get { return this.areDraggedTilesVisible; }
            set { this.areDraggedTilesVisible = value; }
        }



        public UltraTile Tile
        {
            get { return this.tile; }
        }

    }
}
