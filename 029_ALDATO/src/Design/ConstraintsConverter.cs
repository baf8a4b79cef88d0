/*
 * Shows a Constraints value in a property grid as a one-line summary built from its number of
 * conditions. Only conversion to string is customised; everything else goes to the TypeConverter
 * base.
 */
using gdml.Nodes.V01_00;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ALDATO.Design
{
    class ConstraintsConverter : TypeConverter
    {
        public ConstraintsConverter()
        {
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value is Constraints)
                {
                    Constraints c = value as Constraints;
                    // PropCount is a resource format string whose first placeholder receives the
                    // condition count, so three conditions fill it with 3.
                    return String.Format(Properties.Resources.PropCount, c.Conditions.Count);
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
