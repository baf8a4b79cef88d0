/*
 * Holds the palette's rows. It supplies a blank GridPaletteRow whenever the shared collection base
 * needs a new item, and reports RowsCollection as the property id in its change notifications.
 * Serialization is left to the base; the constructor and GetObjectData only pass through.
 */
using System;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraColorPalette
{
    [Serializable]
    public class GridPaletteRowsCollection : GridPaletteCollectionBase<GridPaletteRow>
    {
        /// <summary>
        /// Capacity and owning palette info go straight to the base.
        /// </summary>
        internal GridPaletteRowsCollection(int initialCapacity, UltraPaletteInfo paletteInfo) : base(initialCapacity, paletteInfo) { }

        internal override GridPaletteRow CreateNewItem()
        {
            return new GridPaletteRow();
        }

        protected override Enum PropertyId
        {
            get
            {
                return PaletteInfoPropertyIds.RowsCollection;
            }
        }

        #region ISerializable Members
        public GridPaletteRowsCollection( SerializationInfo info, StreamingContext context ) : base( info , context )
        {
        }

        protected override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
        }
        #endregion // ISerializable Members
    }
}
