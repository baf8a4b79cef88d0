/*
 * Converts a CutMaterial property for the property grid and the designer. As text it shows only
 * the colour, or an empty marker for null. Typing a colour clones the current material and changes
 * only its colour, while typing the marker or nothing clears it. For code generation it builds an
 * InstanceDescriptor from the three-argument constructor. GetProperties exposes four
 * sub-properties with defaults, and ShouldSerialize lets GdmlPropertyDescriptor skip materials
 * that report themselves as default.
 */
using gdml.Nodes.V01_00;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Drawing;

namespace ALDATO.Design
{
    class CutMaterialConverter : MaterialConverter, IShouldSerialize
    {

        /// <summary>
        /// One ColorConverter is used both to format and to parse colours.
        /// </summary>
        private ColorConverter cc = new ColorConverter();

        public CutMaterialConverter()
        {

        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is CutMaterial)
            {
                var m = value as CutMaterial;
                // Only the colour appears in the text, so shininess and specular intensity are not
                // visible there.
                return cc.ConvertTo(m.Color, typeof(string));
            }
            else if (destinationType == typeof(string) && value == null)
            {
                return Properties.Resources.PropEmpty;
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                var m = value as CutMaterial;
                // When that constructor is absent, the call falls through to the base converter.
                var ctor = typeof(CutMaterial).GetConstructor(new Type[] { typeof(Color), typeof(Double), typeof(Color) });
                if (ctor != null)
                {
                    return new InstanceDescriptor(ctor, new object[] { m.Color, m.Shininess, m.SpecularIntensity });
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {

            if (value is string)
            {
                var str = value as string;
                // Either the localized empty marker or an empty string clears the material.
                if (str == Properties.Resources.PropEmpty || str == "")
                {
                    return null;
                }

                // The current material is cloned and only its colour replaced, so its other
                // settings survive a text edit; with no current material a default one is used.
                var cm = context.PropertyDescriptor.GetValue(context.Instance) as ICloneable;
                var x = cm != null ? (CutMaterial)cm.Clone() : new CutMaterial();
                // Colour parsing is delegated to ColorConverter, so any parse failure comes from
                // there.
                x.Color = (Color)cc.ConvertFrom(context, culture, value);

                return x;

            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            if (propertyValues == null)
            {
                throw new ArgumentNullException("propertyValues");
            }

            // The Material property of the current value is read by reflection. It must be a Color
            // and becomes the first constructor argument.
            var o = context.PropertyDescriptor.GetValue(context.Instance);
            o = o.GetType().GetProperty("Material").GetValue(o, null);

            object name = propertyValues["Name"];
            object color = propertyValues["Color"];
            object shininess = propertyValues["Shininess"];
            object specular = propertyValues["SpecularIntensity"];

            // Every value must be present and of its exact type, except Name, which may be null or
            // a Color. Anything else throws ArgumentException.
            if (o == null || color == null || shininess == null || specular == null ||
                !(o is Color) || ((!(name is Color) && name != null) || !(color is Color) || !(shininess is Double) || !(specular is Color)))
            {
                throw new ArgumentException();
            }
            else
            {
                return new CutMaterial((Color)o, (Color?)name, (Color)color, (Double)shininess, (Color)specular);
            }
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The sub-properties come from CutMaterial's own descriptors. Each gets a default so
            // the grid can reset it: Name null, Color and SpecularIntensity white, Shininess 64.
            var props = TypeDescriptor.GetProperties(typeof(CutMaterial), attributes);
            var coll = new GdmlPropertyDescriptorCollection();
            var nn = coll.Add(props["Name"], new DefaultValueAttribute((string)null));
            var cc1 = coll.Add(props["Color"], new DefaultValueAttribute(typeof(Color), "White"));
            var cc2 = coll.Add(props["Shininess"], new DefaultValueAttribute(64.0));
            var cc3 = coll.Add(props["SpecularIntensity"], new DefaultValueAttribute(typeof(Color), "White"));

            return coll.Sort(new string[] { "Material", "Shininess", "SpecularIntensity" });
        }

        public override bool ShouldSerialize(GdmlPropertyDescriptor property, object component)
        {
            // A null material is never serialized; otherwise only non-default materials are.
            var m = (property.GetValue(component)) as CutMaterial;
            if (m != null)
            {
                return !m.IsDefault;
            }

            return false;
        }
    }
}
