/*
 * Represents one palette row as a list of colors, one per palette column, that can be saved both
 * by runtime serialization and by designer code generation. VerifyColors creates the list lazily
 * and pads it to the owning palette's ColumnCount, and the indexer and Colors property call it
 * before each use. Writing a different color through the indexer raises a Color property change
 * through the base item. The nested type converter turns a row into an InstanceDescriptor built on
 * the IEnumerable<Color> constructor, passing the row's colors as an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Infragistics.Win.UltraColorPalette
{
    [Serializable]
    [TypeConverter(typeof(GridPaletteRow.GridPaletteRowTypeConverter))]
    public class GridPaletteRow : GridPaletteCollectionBase<GridPaletteRow>.GridPaletteItemBase, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Stays null until a constructor, a copy, deserialization or VerifyColors fills it; null
        /// and empty both count as having no colors to save.
        /// </summary>
        private List<Color> colors = null;

        public GridPaletteRow() : base() { }

        /// <summary>
        /// Used by the type converter's InstanceDescriptor. The sequence is copied into a new list,
        /// so later changes to the source do not reach the row.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public GridPaletteRow(IEnumerable<Color> rowData) : this() 
        {
            this.colors = new List<Color>(rowData);
        }

        /// <summary>
        /// Reports that something needs saving when the base item state does or when the row holds
        /// at least one color; typeConverter is passed through to the base.
        /// </summary>
        internal override bool ShouldSerializeHelper(bool typeConverter = false)
        {
            return base.ShouldSerializeHelper(typeConverter)
                || (null != this.colors && this.colors.Count > 0);
        }

        /// <summary>
        /// Pads to the column count on every access, so even reading this property can grow the
        /// list.
        /// </summary>
        private List<Color> Colors { get { this.VerifyColors(); return this.colors; } }

        internal override void InitializeFrom(GridPaletteCollectionBase<GridPaletteRow>.GridPaletteItemBase sourceItem)
        {
            base.InitializeFrom( sourceItem );

            GridPaletteRow source = sourceItem as GridPaletteRow;
            // Copies the source's list, so later color edits on either row do not affect the
            // other.
            this.colors = null == source.colors ? null : new List<Color>( source.colors );
        }

        /// <summary>
        /// After padding, the valid range is 0 to colors.Count - 1. VerifyColors does not trim
        /// here, so a row holding more colors than columns still accepts the higher indexes: with
        /// ColumnCount 3 and five stored colors, index 4 passes.
        /// </summary>
        private void ValidateIndex( int index )
        {
            this.VerifyColors();

            if( index < 0 || 
                index >= this.colors.Count )
            {
                throw new IndexOutOfRangeException( "Index must be between 0 and the number of columns" );
            }
        }

        /// <summary>
        /// Without an owning palette, nothing changes. Otherwise the list is created if needed,
        /// optionally trimmed from the end down to ColumnCount, then padded with Color.Red. For
        /// example, ColumnCount 4 and [Blue] becomes [Blue, Red, Red, Red]; with
        /// removeInvalidColumns, a list of six colors loses its last two.
        /// </summary>
        internal void VerifyColors( bool removeInvalidColumns = false )
        {
            UltraPaletteInfo palette = this.PaletteInfo;
            
            if (null == palette)
            {
                return;
            }

            int columnCount = palette.ColumnCount;
            if (null == this.colors)
            {
                this.colors = new List<Color>(columnCount);
            }

            if (removeInvalidColumns)
            {
                while (this.colors.Count > columnCount)
                {
                    this.colors.RemoveAt(this.colors.Count - 1);
                }
            }
            while (this.colors.Count < columnCount)
            {
                this.colors.Add(Color.Red);
            }
        }

        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public Color this[int index]
        {
            get
            {
                this.ValidateIndex( index );
                
                return this.colors[ index ];
            }
            set
            {
                this.ValidateIndex( index );

                // Assigning an equal color returns early, so a write that changes nothing fires no
                // change notification.
                if( this.colors[ index ] == value )
                {
                    return;
                }

                this.colors[ index ] = value;

                this.NotifyPropChange( PaletteInfoPropertyIds.Color );
            }
        }


        #region ISerializable Members
        /// <summary>
        /// Initializes a new instance of the <see cref="GridPaletteRow"/> class.
        /// </summary>
        /// <param name="info">The Info.</param>
        /// <param name="context">The context.</param>
        public GridPaletteRow( SerializationInfo info , StreamingContext context )
        {
            // Reads entries by name, in any order, and ignores names it does not know. Properties
            // missing from the stream keep their defaults, which matches GetObjectData writing
            // only non-default values.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
                string entryName = entry.Name;
                switch (entryName)
                {
                    case "Tag":
                        // Tag is written straight into the base's field by reference rather than
                        // through the property.
                        Shared.Serialization.Utils.DeserializeProperty<Object>(entry, ref this.tagValue );
                        break;
                    case "SpacingBefore":
                        this.SpacingBefore = Shared.Serialization.Utils.DeserializeProperty<int>(entry, this.SpacingBefore);
                        break;
                    case "SpacingAfter":
                        this.SpacingAfter = Shared.Serialization.Utils.DeserializeProperty<int>(entry, this.SpacingAfter);
                        break;
                    case "Colors":
                        Color[] colorArray = Shared.Serialization.Utils.DeserializeObjectProperty(entry) as Color[];

                        // The stored array is copied into a new list without padding; it is
                        // aligned to the column count later, on the first VerifyColors call.
                        this.colors = new List<Color>( colorArray );
                        break;
                }
            }

        }

        /// <summary>
        /// The explicit interface member forwards to the protected override, so derived types can
        /// extend the data that gets written.
        /// </summary>
        void ISerializable.GetObjectData( SerializationInfo info , StreamingContext context )
        {
            this.GetObjectData( info , context );
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            // Each value is written only when it differs from its default, which pairs with the
            // name-based reads in the deserialization constructor.
            if( this.ShouldSerializeSpacingBefore() )
            {
                Shared.Serialization.Utils.SerializeProperty( info , "SpacingBefore" , this.SpacingBefore );
            }
            if (this.ShouldSerializeSpacingAfter())
            {
                Shared.Serialization.Utils.SerializeProperty(info, "SpacingAfter", this.SpacingAfter);
            }
            if (ShouldSerializeTag())
            {
                Shared.Serialization.Utils.SerializeProperty(info, "Tag", this.Tag);
            }
            // Checks the raw field so that an unset list is not created just to be saved. The
            // Colors getter then pads the list to the column count before the array is written.
            if (null != this.colors && this.colors.Count > 0)
            {
                Shared.Serialization.Utils.SerializeProperty(info, "Colors", this.Colors.ToArray());
            }
        }
        #endregion // ISerializable Members

        #region IDeserializationCallback Members
        /// <summary>
        /// Forwards to the base item's handling after deserialization.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(Object sender)
        {
            this.OnDeserialization();
        }
        #endregion // IDeserializationCallback Members

        /// <summary>
        /// Lets designers write row instances as a constructor call that takes the color array.
        /// </summary>
        public sealed class GridPaletteRowTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Overrides base <see cref="TypeConverter.CanConvertTo(ITypeDescriptorContext, Type)"/>.
            /// </summary>
            /// <param name="context">The <see cref="ITypeDescriptorContext"/> to use.</param>
            /// <param name="destinationType">The <see cref="Type"/> the source object is being cast to.</param>
            /// <returns>True if the destination type is a <see cref="InstanceDescriptor"/>.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                    return true;

                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Overrides base <see cref="TypeConverter.ConvertTo(ITypeDescriptorContext, System.Globalization.CultureInfo, Object, Type)"/>.
            /// </summary>
            /// <param name="context">The <see cref="ITypeDescriptorContext"/> to use.</param>
            /// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> to use.</param>
            /// <param name="value">The object being converted.</param>
            /// <param name="destinationType">The <see cref="Type"/> the source object is being cast to.</param>
            /// <returns>An instance of <see cref="InstanceDescriptor"/> if the destinationType applies.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
            {
                // A null destination type is rejected before any conversion check.
                if (destinationType == null)
                    throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_20"));

                if (destinationType == typeof(InstanceDescriptor) && value is GridPaletteRow)
                {
                    GridPaletteRow obj = (GridPaletteRow)value;
                    ConstructorInfo c;
                    List<Type> cParamList = new List<Type>();
                    List<Object> cParamSettings = new List<Object>();

                    cParamList.Add( typeof( IEnumerable<Color> ));
                    // The Colors getter pads to the column count first, so when the row belongs to
                    // a palette the array has at least one entry per column.
                    cParamSettings.Add( obj.Colors.ToArray() );

                    // The constructor is looked up on the runtime type; a derived row without an
                    // IEnumerable<Color> constructor falls back to the base converter.
                    c = obj.GetType().GetConstructor( cParamList.ToArray() );
                    if (c == null)
                    {
                        return base.ConvertTo(context, culture, value, destinationType);
                    }

                    // When ShouldSerializeHelper(true) is false, the descriptor is marked
                    // complete, so only the constructor call is generated; otherwise the designer
                    // also saves members separately.
                    bool generateMembers = obj.ShouldSerializeHelper(true ) == false ? true : false;
                        
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(c, cParamSettings.ToArray(), generateMembers);
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }


    }
}
