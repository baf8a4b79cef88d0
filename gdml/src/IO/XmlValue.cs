/*
 * Converts attribute values to and from their text form, always with the invariant culture so
 * files read the same on any machine. Format picks a form by the value's runtime type, Parse reads
 * text back by the field's declared type, and IsAttribute decides which field types take this path
 * at all. The forms match in pairs: the round-trip "R" for doubles, "o" for dates, base64 for byte
 * arrays, '#' and eight hex digits for colours, space-separated numbers for double lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using BrateTor.SimNCApiBasics;

namespace gdml.Nodes
{
    /// <summary>The text form of attribute values in GDML documents (invariant culture).</summary>
    internal static class XmlValue
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static string Format(object value)
        {
            switch (value)
            {
                // Null becomes empty text; Parse turns empty text back into null only for nullable
                // field types.
                case null: return "";
                case string s: return s;
                case bool b: return b ? "true" : "false";
                // This case must stay above the IFormattable one, because enums are IFormattable
                // too; this way an enum is written by its name, which Enum.Parse reads back.
                case Enum e: return e.ToString();
                case double d: return d.ToString("R", Inv);
                case SVector3 v: return v.ToString(Inv);
                case SVector2 v: return v.ToString(Inv);
                // ToArgb packs alpha, red, green and blue, so opaque red 0xFFFF0000 is written
                // "#FFFF0000"; Parse strips '#' and reads the hex as an int, getting the same
                // negative ARGB value back.
                case Color c: return "#" + c.ToArgb().ToString("X8");
                case DateTime t: return t.ToString("o", Inv);
                case byte[] data: return Convert.ToBase64String(data);
                // A List<double> of 1 and 2.5 is written "1 2.5"; Parse reads only List<double>
                // back this way.
                case IEnumerable<double> list: return string.Join(" ", list.Select(d => d.ToString("R", Inv)));
                case IFormattable f: return f.ToString(null, Inv);
                default: return value.ToString();
            }
        }

        /// <summary>Reads <paramref name="text"/> as a value of <paramref name="type"/>; throws FormatException when it is not one.</summary>
        public static object Parse(string text, Type type)
        {
            var inner = Nullable.GetUnderlyingType(type);
            // For a nullable type, null or empty text gives null, and any other text is read as
            // the underlying type, so "3" for double? gives 3.
            if (inner != null) return string.IsNullOrEmpty(text) ? null : Parse(text, inner);
            if (type == typeof(string)) return text;
            // Case and surrounding spaces are ignored, and "1"/"0" are accepted besides
            // "true"/"false".
            if (type == typeof(bool)) return XmlConvertBool(text);
            if (type.IsEnum) return Enum.Parse(type, text);
            if (type == typeof(SVector3)) return SVector3.Parse(text, Inv);
            if (type == typeof(SVector2)) return SVector2.Parse(text, Inv);
            if (type == typeof(Color))
                return Color.FromArgb(int.Parse(text.TrimStart('#'), NumberStyles.HexNumber, Inv));
            if (type == typeof(DateTime)) return DateTime.Parse(text, Inv, DateTimeStyles.RoundtripKind);
            if (type == typeof(byte[])) return Convert.FromBase64String(text);
            if (type == typeof(List<double>))
                return text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => double.Parse(s, Inv)).ToList();
            // Any other type, such as int or uint, goes through its IConvertible conversion.
            return Convert.ChangeType(text, type, Inv);
        }

        private static bool XmlConvertBool(string text)
        {
            switch (text.Trim().ToLowerInvariant())
            {
                case "true": case "1": return true;
                case "false": case "0": return false;
                default: throw new FormatException($"'{text}' is not a boolean.");
            }
        }

        /// <summary>True for field types written as attributes (not nodes or node lists).</summary>
        public static bool IsAttribute(Type type) =>
            !typeof(__Node).IsAssignableFrom(type) && !typeof(INodeList).IsAssignableFrom(type)
            && type != typeof(Dictionary<string, string>);
    }
}
