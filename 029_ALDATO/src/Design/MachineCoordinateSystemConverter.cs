/*
 * Converts a MachineCoordinateSystem reference for the property grid; its text form is the
 * NodeName, or empty for null. Typing a name renames the system already held by the property, or
 * first creates and stores a new one, and blank text clears the property. Expansion into
 * sub-properties comes unchanged from TransformationConverter.
 */
using gdml.Nodes.V01_00;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace ALDATO.Design
{
    class MachineCoordinateSystemConverter : TransformationConverter
    {
        public MachineCoordinateSystemConverter()
        {
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            GdmlPropertyDescriptorCollection pdc = base.GetProperties(context, value, attributes) as GdmlPropertyDescriptorCollection;

            PropertyDescriptorCollection pn = TypeDescriptor.GetProperties(typeof(MachineCoordinateSystem), attributes);

            return pdc;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                MachineCoordinateSystem mcs = value as MachineCoordinateSystem;

                if (mcs == null)
                    return String.Empty;
                else
                    return mcs.NodeName;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Unlike KinematicsReferenceConverter, the property is cleared here directly as
                // well as through the null return value.
                if (String.IsNullOrWhiteSpace(value as string))
                {
                    context.PropertyDescriptor.SetValue(context.Instance, null);
                    return null;
                }

                MachineCoordinateSystem ms = context.PropertyDescriptor.GetValue(context.Instance) as MachineCoordinateSystem;

                // A new object of the property's declared type is stored before it is named, so
                // NodeName below is set on the very instance the property now holds. An existing
                // system keeps its other settings and only gets the new name.
                if (ms == null)
                {
                    ms = Activator.CreateInstance(context.PropertyDescriptor.PropertyType) as MachineCoordinateSystem;
                    context.PropertyDescriptor.SetValue(context.Instance, ms);
                }

                ms.NodeName = value as string;
                return ms;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
