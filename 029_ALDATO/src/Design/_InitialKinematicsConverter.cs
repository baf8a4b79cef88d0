/*
 * Type converter that shows a value as the friendly node name of its runtime type, or an empty
 * string for null. It also makes the value expandable in the property grid by listing its
 * properties, each as a GdmlPropertyDescriptor.
 */
using System;
using System.ComponentModel;
using gdml.Nodes;

namespace ALDATO.Design
{
    /// <summary>
    /// Shows the node's friendly name and lets the property grid expand it.
    /// </summary>
    class _InitialKinematicsConverter : TypeConverter
    {
        public _InitialKinematicsConverter()
            : base()
        {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if(destinationType == typeof(string))
            {
                if (value == null)
                    return string.Empty;
                // The text depends only on the value's runtime type, so two values of the same
                // type read the same.
                return __Node.GetFriendlyNodeName(value.GetType());
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
        
        #region Properties

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The base TypeConverter returns null here, so the empty collection below is what the
            // loop usually fills.
            PropertyDescriptorCollection holder = base.GetProperties(context, value, attributes);
            if (value == null)
                return holder;

            if (holder == null)
                holder = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
            // Properties are read from the runtime type, so a derived value shows its own extra
            // properties.
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(value.GetType(), attributes))
            {
                GdmlPropertyDescriptor myProperty = property as GdmlPropertyDescriptor;
                // Descriptors that already are GdmlPropertyDescriptor are reused; others are
                // wrapped so the grid gets one descriptor type.
                if (myProperty == null)
                    myProperty = new GdmlPropertyDescriptor(property);
                int idx = holder.Add(myProperty);
            }

            return holder;
        }
        #endregion
    }
}
