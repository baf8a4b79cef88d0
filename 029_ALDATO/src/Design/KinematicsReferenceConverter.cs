/*
 * Converts kinematics references for the property grid. As text, a reference is just its NodeName;
 * when expanded, it shows four editable sub-properties taken from the value seen as a
 * transformation. The machine coordinate system sits on the transformation itself, while axis,
 * angle and offset are read from and written to its Rotation object, each with its own unit-aware
 * converter and default. All four descriptors report changes on the grid's owning instance, and
 * each change queues both a grid refresh and a redraw.
 */
using BrateTor.SimNCApiBasics;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace ALDATO.Design
{
    internal class KinematicsReferenceConverter : TypeConverter
    {
        public KinematicsReferenceConverter()
        {
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            GdmlPropertyDescriptorCollection p = new GdmlPropertyDescriptorCollection();
            PropertyDescriptorCollection ps1 = TypeDescriptor.GetProperties(typeof(_KinematicsReference), attributes);
            _Transformation en = value as _Transformation;

            GdmlPropertyDescriptor c;

            c = new GdmlPropertyDescriptor(ps1["MachineCoordinateSystem"], new Attribute[0]);
            c.DefaultValue = SVector3.ZERO;
            c.Component = en;
            c.CustomTypeConverter = new UnitVector3Converter<LengthConverter, SVector3>();
            c.AddValueChanged(context.Instance, ValueChanged);
            p.Add(c, new Attribute[0]);

            Rotation r = en.Rotation;
            PropertyDescriptorCollection ps2 = TypeDescriptor.GetProperties(typeof(Rotation), attributes);

            c = p.Add(ps2.Find("axis", false), attributes);
            // The axis uses MUnitVector3Converter, so a typed axis of (2, 0, 0) is stored as (1,
            // 0, 0).
            c.DefaultValue = new SVector3(1, 0, 0);
            c.Component = r;
            c.CustomTypeConverter = new MUnitVector3Converter();
            c.AddValueChanged(context.Instance, ValueChanged);

            c = p.Add(ps2.Find("angle", false), attributes);
            c.DefaultValue = 0d;
            c.Component = r;
            c.CustomTypeConverter = new AngleConverter();
            c.AddValueChanged(context.Instance, ValueChanged);

            c = p.Add(ps2.Find("offset", false), attributes);
            c.DefaultValue = SVector3.ZERO;
            c.Component = r;
            c.CustomTypeConverter = new UnitVector3Converter<LengthConverter, SVector3>();
            c.AddValueChanged(context.Instance, ValueChanged);

            return p;
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        private void ValueChanged(object sender, EventArgs e)
        {
            Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid | UpdateActions.Redraw);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (value != null)
                    return (value as _KinematicsReference).NodeName;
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
                // Blank or whitespace-only text clears the reference by returning null.
                if (String.IsNullOrWhiteSpace(value as string))
                    return null;

                // An existing reference object is reused and only renamed; otherwise one of the
                // property's declared type is created. The object is returned for the caller to
                // assign and is not written back here.
                _KinematicsReference o = context.PropertyDescriptor.GetValue(context.Instance) as _KinematicsReference;

                if (o == null)
                    o = Activator.CreateInstance(context.PropertyDescriptor.PropertyType) as _KinematicsReference;

                o.NodeName = value as string;
                return o;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
