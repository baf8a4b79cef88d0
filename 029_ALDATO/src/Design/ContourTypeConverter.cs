/*
 * Lets a contour property appear as text in the property grid: conversion to string is always
 * allowed and yields the friendly node name of the Contour type whatever the value, while other
 * targets go to the base converter.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;

namespace ALDATO.Design
{
    class ContourTypeConverter : TypeConverter
    {
        public ContourTypeConverter()
        {

        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return gdml.Nodes.__Node.GetFriendlyNodeName(typeof(gdml.Nodes.V01_00.Contour));
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }



    }
}
