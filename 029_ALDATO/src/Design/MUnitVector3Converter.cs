/*
 * Edits a vector that must have length 1. Text input is parsed like an MVector3 and then divided
 * by its length. When a stored vector that is not of length 1 is displayed, it is rescaled and the
 * result is written back through the property descriptor before formatting. A zero-length vector
 * is rejected in both directions with ERR_NOT_NULL.
 */
using BrateTor.SimNCApiBasics;
using ALDATO.TreeNodes;
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Dynamic;
using System.Globalization;

namespace ALDATO.Design
{
    internal class MUnitVector3Converter : MVector3Converter
    {
        public MUnitVector3Converter()
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            MVector3 v = new MVector3(value);
            double norm = v.NormQ;

            if (BS.IsZero(norm))
                throw new ArgumentException(ALDATO.Properties.Resources.ERR_NOT_NULL);
            else if (!BS.IsEqual(norm, 1))
            {
                // NormQ is square-rooted to obtain the divisor, so a stored (0, 3, 4) has NormQ 25
                // and divisor 5, and becomes (0, 0.6, 0.8).
                norm = Math.Sqrt(norm);

                v.X /= norm;
                v.Y /= norm;
                v.Z /= norm;

                if (context.PropertyDescriptor != null)
                    context.PropertyDescriptor.SetValue(context.Instance, v);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(string))
            {
                string sep = culture.Name == "" ? ";" : culture.TextInfo.ListSeparator;

                string[] s = (value as string).Split(new char[] { sep[0] }, StringSplitOptions.RemoveEmptyEntries);

                if (s.Length != 3)
                    throw new ArgumentException(ALDATO.Properties.Resources.ERR_3_ELEMENTS);

                double x = Double.Parse(s[0].Trim(), culture);
                double y = Double.Parse(s[1].Trim(), culture);
                double z = Double.Parse(s[2].Trim(), culture);

                // Separator handling matches MVector3Converter. The squared length is checked
                // before the square root, so "0;0;0" throws rather than dividing by zero.
                double norm = x * x + y * y + z * z;
                if (BS.IsZero(norm))
                    throw new ArgumentException(ALDATO.Properties.Resources.ERR_NOT_NULL);
                else
                {
                    norm = Math.Sqrt(norm);

                    return new MVector3(
                        x / norm,
                        y / norm,
                        z / norm);
                }
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
