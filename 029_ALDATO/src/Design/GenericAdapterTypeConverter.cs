/*
 * Lets a property grid show a GenericAdapter as a preview of the names it produces, and expand it
 * into three editable sub-properties. ConvertTo builds the preview from Prefix, FirstIndex and
 * Increment. GetProperties exposes those same three properties bound to the adapter. Each edit
 * queues a property-grid refresh, so the preview line is rebuilt from the new values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using gdml.Nodes.V01_00;

namespace ALDATO.Design
{
    class GenericAdapterTypeConverter : TypeConverter
    {
        public GenericAdapterTypeConverter()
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
                GenericAdapter ga = value as GenericAdapter;
                List<string> tmp = new List<string>();

                // Both numbers are needed to compute a sequence; with either one missing, only the
                // prefix and a placeholder are shown.
                if (ga.FirstIndex.HasValue && ga.Increment.HasValue)
                {
                    int start = ga.FirstIndex.Value;
                    int step = ga.Increment.Value;

                    // Three sample names are generated, then an ellipsis is appended: prefix "P",
                    // FirstIndex 1 and Increment 2 give "P1, P3, P5, ...".
                    for (int idx = 0; idx < 3; idx++)
                        tmp.Add(ga.Prefix + (start + idx * step).ToString());

                    tmp.Add("...");
                    return String.Join(", ", tmp.ToArray());
                }
                else
                {
                    return ga.Prefix + "???";
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            GdmlPropertyDescriptorCollection result = new GdmlPropertyDescriptorCollection();
            // Descriptors are looked up on the GenericAdapter type with the caller's attribute
            // filter, and each is then pointed at this particular value as its component.
            PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(typeof(GenericAdapter), attributes);

            GdmlPropertyDescriptor pdPrefix = result.Add(pdc.Find("Prefix", false), attributes);
            pdPrefix.Component = value;
            pdPrefix.AddValueChanged(value, (sender, e) =>
            {
                Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
            });

            GdmlPropertyDescriptor pdFirstIndex = result.Add(pdc.Find("FirstIndex", false), attributes);
            pdFirstIndex.Component = value;
            pdFirstIndex.AddValueChanged(value, (sender, e) =>
            {
                Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
            });

            GdmlPropertyDescriptor pdIncrement = result.Add(pdc.Find("Increment", false), attributes);
            pdIncrement.Component = value;
            pdIncrement.AddValueChanged(value, (sender, e) =>
            {
                Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
            });

            return result;
        }
    }
}
