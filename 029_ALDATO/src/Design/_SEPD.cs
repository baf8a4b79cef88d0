/*
 * Abstract property descriptor that forms a tree: each node names a property, and its constructor
 * links the given sub-descriptors back to it as their parent. GetValue and SetValue first resolve
 * the parent's value up the chain, then read or write the named property by reflection on that
 * value's runtime type. The sub-descriptors are exposed as a read-only IList whose changing
 * members throw ReadOnlyException. GetTypeConverter picks a custom converter, then a
 * TypeConverterAttribute on the property, then the default converter. Subclasses supply
 * ComponentType, PropertyType and, as SEPD does, the category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace ALDATO.Design
{
    public abstract class _SEPD : System.ComponentModel.PropertyDescriptor, IList<_SEPD>
    {
        /// <summary>
        /// Set only by the parent's constructor; a descriptor passed to two parents keeps the later
        /// one.
        /// </summary>
        private _SEPD parentProp;
        private List<_SEPD> subProps;
        private string propertyName;
        private string displayName;
        private TypeConverter customTypeConverter;

        /// <summary>
        /// Sub-descriptors must exist before their parent; the list is copied here and can't be
        /// changed afterwards.
        /// </summary>
        public _SEPD(string propertyName, string displayName, params _SEPD[] subProps)
            : base(propertyName, new Attribute[] { })
        {
            this.propertyName = propertyName;
            this.displayName = displayName;
            foreach (var sp in subProps)
                sp.parentProp = this;
            this.subProps = new List<_SEPD>(subProps);
        }

        /// <summary>
        /// Linear search over direct children only; returns the first with a matching property
        /// name, or null.
        /// </summary>
        public _SEPD this[string key]
        {
            get
            {
                foreach (var prop in subProps)
                    if (prop.propertyName == key)
                        return prop;
                return null;
            }
        }

        public override string DisplayName
        {
            get { return displayName; }
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Example: child B under root A gives B.GetValue(c) = c.A.B. A null anywhere in the chain,
        /// or a missing property, gives null.
        /// </summary>
        public override object GetValue(object component)
        {
            if (parentProp != null)
                component = parentProp.GetValue(component);
            if (component == null)
                return null;
            var pi = component.GetType().GetProperty(propertyName);
            if (pi == null)
                return null;
            return pi.GetValue(component, null);
        }

        /// <summary>
        /// A null parent value or a missing property makes this a silent no-op.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            if (parentProp != null)
                component = parentProp.GetValue(component);
            if (component == null)
                return;
            var pi = component.GetType().GetProperty(propertyName);
            if (pi == null)
                return;
            // Nullable types are detected by their type name prefix. A non-null value is converted
            // to the underlying type, so a string "3" becomes 3 for an int? property;
            // Convert.ChangeType throws if it can't convert. Other property types receive the
            // value unchanged.
            if (pi.PropertyType.Name.StartsWith("Nullable"))
            {
                if (value == null)
                    pi.SetValue(component, null, null);
                else
                {
                    var td = Nullable.GetUnderlyingType(pi.PropertyType);
                    value = Convert.ChangeType(value, td);
                }
            }
            pi.SetValue(component, value, null);
        }

        /// <summary>
        /// Matches CanResetValue returning false; callers are not expected to reset.
        /// </summary>
        public override void ResetValue(object component)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Always false, so the grid never shows these values in bold as changed.
        /// </summary>
        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        #region IList<_SEPD>

        public int IndexOf(_SEPD item)
        {
            return subProps.IndexOf(item);
        }

        /// <summary>
        /// The list is fixed at construction, so every member that would change it throws
        /// ReadOnlyException.
        /// </summary>
        void IList<_SEPD>.Insert(int index, _SEPD item)
        {
            throw new ReadOnlyException();
        }

        void IList<_SEPD>.RemoveAt(int index)
        {
            throw new ReadOnlyException();
        }

        public _SEPD this[int index]
        {
            get
            {
                return subProps[index];
            }
            set
            {
                throw new ReadOnlyException();
            }
        }

        void ICollection<_SEPD>.Add(_SEPD item)
        {
            throw new ReadOnlyException();
        }

        void ICollection<_SEPD>.Clear()
        {
            throw new ReadOnlyException();
        }

        public bool Contains(_SEPD item)
        {
            return subProps.Contains(item);
        }

        public void CopyTo(_SEPD[] array, int arrayIndex)
        {
            subProps.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get
            {
                return subProps.Count;
            }
        }

        bool ICollection<_SEPD>.IsReadOnly
        {
            get
            {
                return true;
            }
        }

        bool ICollection<_SEPD>.Remove(_SEPD item)
        {
            throw new ReadOnlyException();
        }

        /// <summary>
        /// Compares descriptors by Name, which is the property name given to the base constructor,
        /// not the display name.
        /// </summary>
        public class EqualityComparer : IEqualityComparer<_SEPD>
        {
            public bool Equals(_SEPD x, _SEPD y)
            {
                return string.Equals(x.Name, y.Name);
            }

            public int GetHashCode(_SEPD obj)
            {
                return obj.Name.GetHashCode();
            }
        }

        public IEnumerator<_SEPD> GetEnumerator()
        {
            return subProps.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return subProps.GetEnumerator();
        }
      
        #endregion

        public System.ComponentModel.TypeConverter CustomTypeConverter
        {
            get
            {
                return customTypeConverter;
            }
            set
            {
                customTypeConverter = value;
            }
        }
    
        /// <summary>
        /// Null component gives null. Unlike GetValue, this resolves the property on the static
        /// ComponentType, not the runtime type, so a missing property falls back to the converter
        /// for ComponentType itself. A converter named by attribute is created anew on each call
        /// from its type name.
        /// </summary>
        public TypeConverter GetTypeConverter(object component)
        {
            if (component == null)
                return null;
            if (customTypeConverter != null)
                return customTypeConverter;
            var pi = ComponentType.GetProperty(propertyName);
            if (pi == null)
                return TypeDescriptor.GetConverter(ComponentType);
            var attrTC = pi.GetCustomAttributes(typeof(TypeConverterAttribute), true).Cast<TypeConverterAttribute>().FirstOrDefault();
            if (attrTC == null)
                return TypeDescriptor.GetConverter(pi.PropertyType);
            return Activator.CreateInstance(Type.GetType(attrTC.ConverterTypeName)) as TypeConverter;
        }

    }


}
