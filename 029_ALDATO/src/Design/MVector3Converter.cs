/*
 * Converts MVector3 values for the property grid and designer serialization. Text is three numbers
 * joined by one separator character: the culture's list separator, or ';' for the invariant
 * culture. Parsing splits on that same character, so a vector written by ConvertTo reads back with
 * ConvertFrom under the same culture. A vector can also be turned into an SVector3 or an
 * InstanceDescriptor, rebuilt from an X/Y/Z dictionary, or expanded into X, Y and Z sub-properties
 * whose defaults follow the parent descriptor's default. MUnitVector3Converter derives from this
 * class and reuses the display and expansion.
 */
using BrateTor.SimNCApiBasics;
using ALDATO.TreeNodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Dynamic;
using System.Globalization;
using System.Reflection;

namespace ALDATO.Design
{
    internal class MVector3Converter : TypeConverter
    {
        public MVector3Converter()
        {
        }
        /// <summary>
        /// The three-double constructor of MVector3, handed to InstanceDescriptor so a serializer
        /// can recreate a vector as a constructor call with its X, Y and Z.
        /// </summary>
        private static readonly ConstructorInfo MVector3ConstructorInfo = typeof(MVector3).GetConstructor(new Type[] { typeof(Double), typeof(double), typeof(double) });

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                string sep = culture.Name == "" ? ";" : culture.TextInfo.ListSeparator;

                // Only the first character of the separator is used, and empty pieces are dropped,
                // so "1;;2;3" still yields three parts while "1;2" or "1;2;3;4" fails the count
                // check.
                string[] s = (value as string).Split(new char[] { sep[0] }, StringSplitOptions.RemoveEmptyEntries);

                if (s.Length != 3)
                    throw new ArgumentException(ALDATO.Properties.Resources.ERR_3_ELEMENTS);

                // Each part is trimmed and parsed with the same culture, so decimal marks follow
                // that culture as well.
                MVector3 v = new MVector3(
                        Double.Parse(s[0].Trim(), culture),
                        Double.Parse(s[1].Trim(), culture),
                        Double.Parse(s[2].Trim(), culture));

                return v;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            if (destinationType == typeof(InstanceDescriptor))
                return true;

            if (destinationType == typeof(SVector3))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            MVector3 v = new MVector3(value);

            if (destinationType == typeof(string))
            {
                // With the invariant culture, (1, 2.5, 3) is written as "1;2.5;3", which
                // ConvertFrom parses back into the same three parts.
                return string.Join((culture.Name == "" ? ";" : culture.TextInfo.ListSeparator).Substring(0, 1),
                    v.X.ToString("G", culture),
                    v.Y.ToString("G", culture),
                    v.Z.ToString("G", culture));
            }

            if (destinationType == typeof(SVector3))
            {
                return new SVector3(v.X, v.Y, v.Z);
            }

            if (destinationType == typeof(InstanceDescriptor))
            {
                return new InstanceDescriptor(MVector3ConstructorInfo, new object[] { v.X, v.Y, v.Z });
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            if (propertyValues == null) throw new ArgumentNullException("Property Values");

            object x = propertyValues["X"];
            // X, Y and Z must each be present and hold a boxed double; a missing key or a value of
            // another type, such as a boxed int, raises ArgumentException.
            if (x == null || !typeof(double).IsAssignableFrom(x.GetType())) throw new System.ArgumentException();
            object y = propertyValues["Y"];
            if (y == null || !typeof(double).IsAssignableFrom(y.GetType())) throw new System.ArgumentException();
            object z = propertyValues["Z"];
            if (z == null || !typeof(double).IsAssignableFrom(z.GetType())) throw new System.ArgumentException();

            return new MVector3((double)x, (double)y, (double)z);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
            MVector3? def = null;

            var pd = context.PropertyDescriptor as GdmlPropertyDescriptor;
            if (pd != null)
            {
                // The parent's default, when the grid descriptor is a GdmlPropertyDescriptor that
                // has one, is split into per-component defaults for X, Y and Z below.
                if (pd.DefaultValue != null)
                    def = new MVector3(pd.DefaultValue);
            }

            // Sort fixes the display order to X, Y, Z instead of the default ordering.
            PropertyDescriptorCollection ps = TypeDescriptor.GetProperties(typeof(MVector3), attributes).Sort(new string[] { "X", "Y", "Z" });
            // Only a unit vector's parts renormalize the whole vector; the parts of any other vector
            // are plain numbers.
            var part = new TypeConverterAttribute(this is MUnitVector3Converter ? typeof(MUnitVector3PartConverter) : typeof(DoubleConverter));

            GdmlPropertyDescriptor x = new GdmlPropertyDescriptor(ps["X"], context.PropertyDescriptor, new[] { part });
            if (def.HasValue)
                x.DefaultValue = def.Value.X;
            properties.Add(x);

            GdmlPropertyDescriptor y = new GdmlPropertyDescriptor(ps["Y"], context.PropertyDescriptor, new[] { part });
            if (def.HasValue)
                y.DefaultValue = def.Value.Y;
            properties.Add(y);

            GdmlPropertyDescriptor z = new GdmlPropertyDescriptor(ps["Z"], context.PropertyDescriptor, new[] { part });
            if (def.HasValue)
                z.DefaultValue = def.Value.Z;
            properties.Add(z);

            return new PropertyDescriptorCollection(properties.ToArray());
        }
    }
}
