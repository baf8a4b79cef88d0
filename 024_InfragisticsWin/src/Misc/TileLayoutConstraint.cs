/*
 * Gives one tile its grid cell for a grid-position layout, working from the tile's state and its
 * owner panel's mode. When the panel is not in large mode, normal tiles use their stored position.
 * In large mode, normal and large tiles each line up in a single row or column, ordered by visible
 * index.
 */
using Infragistics.Win.Layout;

namespace Infragistics.Win.Misc
{
    internal class TileLayoutConstraint : IGridPositionLayoutConstraint
    {
        #region Private Vars

        private UltraTile tile;

        #endregion // Private Vars

        #region Constructor

        public TileLayoutConstraint( UltraTile tile )
        {
            this.tile = tile;
        }

        #endregion // Constructor

        #region IGridLayoutConstraint Members

        public int Column 
        { 
            get 
            {
                // A tile without an owner panel is placed at cell 0.
                if ( this.tile.Owner == null )
                    return 0;

                switch ( this.tile.State )
                {
                    case TileState.Normal:
                        if ( !this.tile.Owner.IsInLargeMode )
                            return this.tile.PositionInNormalMode.X;

                        // In large mode, normal tiles form one strip. When that strip is vertical
                        // they all share column 0 and Row supplies their order. For example, the
                        // third visible normal tile goes to row 2.
                        if ( this.tile.Owner.ShouldArrangeNormalTilesVerticallyInLargeMode )
                            return 0;

                        return this.tile.Owner.Tiles.GetVisibleIndex( this.tile , TileState.Normal);
                    case TileState.Large:
                        // A vertical large orientation puts every large tile in column 0, and Row
                        // orders them by visible index. Row handles the horizontal case the same
                        // way.
                        return this.tile.Owner.LargeTileOrientationResolved == TileOrientation.Vertical ? 0 : this.tile.Owner.LargeTiles.GetVisibleIndex( this.tile );
                }

                // Any other state falls back to cell 0.
                return 0;
            }
        }

        public int Row 
        {
            get 
            {
                if ( this.tile.Owner == null )
                    return 0;

                switch ( this.tile.State )
                {
                    case TileState.Normal:
                        if ( !this.tile.Owner.IsInLargeMode )
                            return this.tile.PositionInNormalMode.Y;

                        if ( !this.tile.Owner.ShouldArrangeNormalTilesVerticallyInLargeMode )
                            return 0;

                        return this.tile.Owner.Tiles.GetVisibleIndex( this.tile , TileState.Normal);
                    case TileState.Large:
                        return this.tile.Owner.LargeTileOrientationResolved == TileOrientation.Horizontal ? 0 : this.tile.Owner.LargeTiles.GetVisibleIndex( this.tile );
                }

                return 0;
            }
        }

        #endregion // IGridLayoutConstraint Members
    }
}
