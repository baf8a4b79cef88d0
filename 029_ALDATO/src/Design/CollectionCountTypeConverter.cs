/*
 * Shows a collection in the property grid as a count of its elements, or the PropMultiple resource
 * text when the value isn't a collection, and serializes it only when that count is above zero.
 * The constructor creates a TExclude to read a list of excluded names and an optional key property
 * name, which it resolves on TElement by reflection. GetCount is shared by the display path and
 * ShouldSerialize, so both apply the same filter.
 */
using System;
using System.Collections;
using System.Linq;
using System.ComponentModel;
using System.Reflection;
using System.Collections.Generic;
using Ns = gdml.Nodes;

namespace ALDATO.Design
{
    /// <summary>
    /// This will display "multiple" or a count for a self-referencing collection, like the children collection.
    /// </summary>
    class CollectionCountTypeConverter<TExclude, TElement>
        : TypeConverter, IShouldSerialize
        where TExclude : ICollectionExclude
    {
        #region Private variables

        /// <summary>
        /// Key values whose elements GetCount leaves out; taken from the TExclude instance.
        /// </summary>
        private string[] names;

        /// <summary>
        /// Null when Key is null or TElement has no public property of that name; GetCount then
        /// skips the name filter.
        /// </summary>
        private PropertyInfo property;

        #endregion
        #region Constructors

        public CollectionCountTypeConverter()
            : base()
        {
            // TExclude is created through its parameterless constructor once per converter, so its
            // Names and Key are fixed for this instance's lifetime.
            var kind = ((ICollectionExclude)Activator.CreateInstance(typeof(TExclude)));
            this.names = kind.Names;
            if (kind.Key != null)
                property = typeof(TElement).GetProperty(kind.Key);
        }

        #endregion

        #region Instance Properties

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Counts only elements of type TElement, then drops those whose key value is in names; a
        /// key that isn't a string becomes null. Example: names {"a"}, elements with keys "a" and
        /// "b" plus one non-TElement object gives 1.
        /// </summary>
        protected virtual int GetCount(ICollection collection)
        {
            var e = collection.OfType<TElement>();
            if (property != null)
                e = e.Where(_e => !names.Contains((property.GetValue(_e, null) as string)));
            return e.Count();
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // A string destination always enters this branch, so a null or non-collection value
            // shows PropMultiple rather than base text.
            if (destinationType == typeof(string) || typeof(ICollection).IsInstanceOfType(value))
            {
                var collection = value as ICollection;
                if (collection == null)
                    return Properties.Resources.PropMultiple;
                return string.Format(Properties.Resources.PropCount, GetCount(collection));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        #endregion

        #region IShouldSerialize Members

        /// <summary>
        /// Gets false both for a null or non-collection value and for a collection whose elements
        /// are all excluded.
        /// </summary>
        public bool ShouldSerialize(GdmlPropertyDescriptor property, object component)
        {
            var value = property.GetValue(component) as ICollection;
            if (value != null)
                return GetCount(value) > 0;
            return false;
        }

        #endregion
    }
}
