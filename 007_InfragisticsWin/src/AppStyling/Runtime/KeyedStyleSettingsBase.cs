/*
 * Serves as the abstract base for keyed style entries that belong to one StyleSetSettings, whose
 * key is fixed at construction and whose owner never changes. Its ICustomTypeDescriptor members
 * forward to TypeDescriptor with noCustomTypeDesc set to true, so type metadata comes from the
 * class itself rather than looping back through this implementation. Both GetProperties overloads
 * pass the result through GetFilteredProperties, where the virtual ShouldIncludeProperty hook lets
 * derived types hide properties.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
    /// <summary>
    /// Base class from which specific styles are derived.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public abstract class KeyedStyleSettingsBase : KeyedSubObjectBase, ICustomTypeDescriptor
    {
        #region Private Variables
        /// <summary>
        /// Assigned only in the constructor and exposed read-only through Owner.
        /// </summary>
        private StyleSetSettings owner;
        #endregion Private Variables

        #region Constructor
        internal KeyedStyleSettingsBase( StyleSetSettings owner, string key ) : base( key )
        {
            this.owner = owner;
        }
        #endregion Constructor

        #region Key
        /// <summary>
        /// Refers to the Key of the associated StyleSetSettings instance. This value cannot be set by the user.
        /// </summary>
        [ReadOnly( true )]
        public override string Key
        {
            get { return base.Key; }
            // A key can only come from the constructor; any later assignment throws, including one
            // attempted from a property grid.
            set { throw new NotSupportedException(); }
        }
        #endregion Key
        #region Tag
        /// <summary>
        /// Allows users to store arbitrary information about the object but does not exposed in the
        /// Property Sheet and cannot be persisted in styles xml.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        public override object Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }
        #endregion //Tag

        #region ToString
        /// <summary>
        /// Overriden to return the Key of this object
        /// </summary>
        /// <returns>String representation of the object.</returns>
        public override string ToString()
        {
            // Makes lists and property grids display the entry by its key.
            return this.Key;
        }
        #endregion ToString
        #region Owner
        /// <summary>
        /// Returns the associated StyleSetSettings instance.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public StyleSetSettings Owner
        {
            get { return this.owner; }
        }
        #endregion Owner
        #region Private Implementation methods

        /// <summary>
        /// Keeps the descriptors for which ShouldIncludeProperty returns true, in their original
        /// order; an empty input yields an empty collection.
        /// </summary>
        private PropertyDescriptorCollection GetFilteredProperties( PropertyDescriptorCollection properties, Attribute[] attributes )
        {
            List<PropertyDescriptor> list = new List<PropertyDescriptor>();
            foreach ( PropertyDescriptor pd in properties )
            {
                if ( ShouldIncludeProperty( pd, attributes ) )
                {
                    Attribute[] attrs = new Attribute[pd.Attributes.Count];
                    pd.Attributes.CopyTo( attrs, 0 );
                    list.Add( pd );
                }
            }

            return new PropertyDescriptorCollection( list.ToArray() );
        }

        /// <summary>
        /// The default keeps every property. Overrides can hide properties; attributes is null when
        /// called through the parameterless GetProperties.
        /// </summary>
        internal virtual bool ShouldIncludeProperty( PropertyDescriptor propertyDescriptor, Attribute[] attributes )
        {
            return true;
        }
        #endregion

        #region ICustomTypeDescriptor Members
        TypeConverter ICustomTypeDescriptor.GetConverter()
        {
            // Passing true for noCustomTypeDesc stops TypeDescriptor from calling back into this
            // descriptor, which would otherwise recurse endlessly.
            return TypeDescriptor.GetConverter( this, true );
        }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents( Attribute[] attributes )
        {
            return TypeDescriptor.GetEvents( this, true );
        }
        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents( this, true );
        }
        string ICustomTypeDescriptor.GetComponentName()
        {
            return TypeDescriptor.GetComponentName( this, true );
        }
        object ICustomTypeDescriptor.GetPropertyOwner( PropertyDescriptor pd )
        {
            // This object owns every property it exposes, so each descriptor is evaluated against
            // this instance.
            return this;
        }
        AttributeCollection ICustomTypeDescriptor.GetAttributes()
        {
            return TypeDescriptor.GetAttributes( this, true );
        }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties( Attribute[] attributes )
        {
            // TypeDescriptor applies the attribute filter first; the ShouldIncludeProperty filter
            // then runs on that result.
            return this.GetFilteredProperties( TypeDescriptor.GetProperties( this, attributes, true ), attributes );
        }
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // Same filtering as the overload above, with null passed because no attribute filter
            // was requested.
            return this.GetFilteredProperties( TypeDescriptor.GetProperties( this, true ), null );
        }
        object ICustomTypeDescriptor.GetEditor( Type editorBaseType )
        {
            return TypeDescriptor.GetEditor( this, editorBaseType, true );
        }
        PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty( this, true );
        }
        EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent( this, true );
        }
        string ICustomTypeDescriptor.GetClassName()
        {
            return TypeDescriptor.GetClassName( this, true );
        }
        #endregion
    }
}
