/*
 * Converts XML attribute text to and from typed values in the invariant culture: the setter turns
 * a value into text and SetAttribute stores it, and the generic getter parses it back. Both sides
 * give bool and SVector3 their own paths, so a value written here reads back as the same type.
 */
using System;
using System.Globalization;
using System.Xml;
using BrateTor.SimNCApiBasics;

namespace ALDATO
{
    /// <summary>
    /// Typed attribute access for the settings panels' XML elements, in the invariant culture.
    /// </summary>
    internal static class XmlElementExtensions
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static void Attr(this XmlElement element, string name, object value)
        {
            string text;
            switch (value)
            {
                // XmlConvert writes "true" or "false", which is the form XmlConvert.ToBoolean
                // reads back in the getter.
                case bool b: text = XmlConvert.ToString(b); break;
                case SVector3 v: text = v.ToString(Inv); break;
                case IFormattable f: text = f.ToString(null, Inv); break;
                default: text = Convert.ToString(value, Inv); break;
            }
            element.SetAttribute(name, text);
        }

        public static T Attr<T>(this XmlElement element, string name)
        {
            var text = element.GetAttribute(name);
            if (typeof(T) == typeof(bool)) return (T)(object)XmlConvert.ToBoolean(text);
            if (typeof(T) == typeof(SVector3)) return (T)(object)SVector3.Parse(text, Inv);
            // Any other T goes through Convert.ChangeType. If the attribute is missing,
            // GetAttribute returns the empty string, and a numeric T cannot be parsed from that.
            return (T)Convert.ChangeType(text, typeof(T), Inv);
        }

        /// <summary>A flag attribute.</summary>
        public static bool Attr(this XmlElement element, string name) => element.Attr<bool>(name);
    }
}
