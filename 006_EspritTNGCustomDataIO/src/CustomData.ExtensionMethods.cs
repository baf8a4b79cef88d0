/*
 * Helpers for moving custom data between objects and XML. On the writing side, a property of a
 * _CustomDataItem is looked up by name through reflection and its PropertyInfo is cached per type.
 * The property's type then decides the output: a list of nested items becomes a wrapper element, a
 * single item adds its own element, and any other value becomes a text element in the
 * CustomData.NS namespace. On the reading side, an XPath is resolved through a namespace manager
 * and the inner text of the match is converted to the requested type.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using EspritTNGCustomDataIO.Annotations;
using System.Reflection;

namespace EspritTNGCustomDataIO
{
    static class ExtensionMethods
    {
        /// <summary>
        /// The folder, below a user or system data folder, that holds example custom settings files.
        /// </summary>
        internal const string ExampleCustomSettingsDirectory = "CustomSettings";

        #region String

        [StringFormatMethod("format")]
        internal static string F([NotNull]this string format, params object[] args) {
            // Formats with the current culture, since no format provider is passed. A placeholder
            // index in format that has no matching entry in args throws FormatException.
            return string.Format(format, args);
        }

        internal static string NullIfEmpty(this string str) {
            return string.IsNullOrEmpty(str) ? null : str;
        }

        #endregion

        #region XElement
        /// <summary>
        /// Two-level cache, keyed first by item type and then by property name, so each reflection
        /// lookup runs only once per type and name for the life of the process.
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string,PropertyInfo>> properties = new Dictionary<Type,Dictionary<string,PropertyInfo>>();
        private static PropertyInfo GetPropertyInfo<T>(string propertyName) where T : Classes._CustomDataItem {
            Dictionary<string,PropertyInfo> d;
            if (!properties.TryGetValue(typeof(T), out d)) {
                properties[typeof(T)] = d = new Dictionary<string,PropertyInfo>();
            }

            PropertyInfo pi;
            if (!d.TryGetValue(propertyName, out pi)) {
                pi = typeof(T).GetProperty(propertyName);
                // A misspelled or renamed property name fails here on its first use instead of
                // silently writing nothing.
                if (pi == null) {
                    throw new InvalidOperationException("Property {0} not found in class {1}.".F(propertyName, typeof(T).FullName));
                }
                d[propertyName] = pi;
            }

            return pi;
        }

        internal static void AddData<T>(this XElement elt, T cdi) where T : Classes._CustomDataItem {
            if (cdi != null) {
                elt.Add(cdi.GetElement());
            }
        }

        internal static void AddData<T>(this XElement elt, T cdi, string propertyName, object value = null) where T : Classes._CustomDataItem {
            var pi = GetPropertyInfo<T>(propertyName);
            var type = pi.PropertyType;
            var propertyValue = pi.GetValue(cdi);
            // A collection property that holds _CustomDataItem objects is written as one element
            // named after the property. Each item's own element is nested inside it, in collection
            // order.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(ObservableCollection<>)) {
                var listType = type.GetGenericArguments()[0];
                if (typeof(Classes._CustomDataItem).IsAssignableFrom(listType)) {
                    var col = new XElement(XName.Get(propertyName, CustomData.NS));
                    foreach (Classes._CustomDataItem item in (System.Collections.IEnumerable)propertyValue) {
                        col.AddData(item);
                    }
                    elt.Add(col);
                    return;
                }
            } else if (propertyValue is Classes._CustomDataItem) {
                elt.Add(((Classes._CustomDataItem)propertyValue).GetElement());
                return;
            } else {
                // Default
                var content = value ?? pi.GetValue(cdi);
                // Only the major number of a Version is stored, so version 3.2 is written as 3.
                if (content is Version) {
                    content = (content as Version).Major;
                }

                elt.AddDataWithContent(cdi, propertyName, content);
            }
        }

        internal static void AddDataWithContent<T>(this XElement elt, T cdi, string propertyName, object content) where T : Classes._CustomDataItem {
            // Null content writes nothing, so unset properties do not show up as empty elements.
            if (content != null) {
                elt.Add(new XElement(XName.Get(propertyName, CustomData.NS), content));
            }
        }
        #endregion

        #region XmlElement

        internal static XmlElement FindElement([NotNull] this XmlElement elt, [NotNull] XmlNamespaceManager nsmgr, [NotNull] string xpath) {
            return elt.SelectSingleNode(xpath, nsmgr) as System.Xml.XmlElement;
        }

        internal static bool TryFindElement([CanBeNull] this XmlElement elt, [NotNull] XmlNamespaceManager nsmgr, [NotNull] string xpath, out IEnumerable<XmlElement> eltsFound) {
            // When elt is null, the out value is null and the method returns false. Otherwise the
            // matches are filtered lazily from the node list.
            eltsFound = elt?.SelectNodes(xpath, nsmgr)?.OfType<XmlElement>();
            return eltsFound?.Any() == true;
        }


        internal static bool TryFindElement([CanBeNull] this XmlElement elt, [NotNull] XmlNamespaceManager nsmgr, [NotNull] string xpath, out XmlElement eltFound) {
            eltFound = elt.SelectSingleNode(xpath, nsmgr) as System.Xml.XmlElement;
            return eltFound != null;
        }

        internal static bool TryFindElement([CanBeNull] this XmlElement elt, [NotNull] XmlNamespaceManager nsmgr, [NotNull] string xpath, out string value) {
            XmlElement eltFound;
            if (elt.TryFindElement(nsmgr, xpath, out eltFound)) {
                value = eltFound.InnerText;
                return true;
            } else {
                value = null;
                return false;
            }
        }

        internal static bool TryFindElement<T>([CanBeNull] this XmlElement elt, [NotNull] XmlNamespaceManager nsmgr, [NotNull] string xpath, out T value) {
            value = default(T);
            string str;
            int intValue;

            // The method returns false only when no element matches, or, for enum types, when the
            // matched text is empty. In every other case a failed conversion throws instead of
            // returning false.
            if (elt.TryFindElement(nsmgr, xpath, out str)) {
                bool isInteger;
                isInteger = int.TryParse(str, out intValue);

                // A boolean stored as an integer reads as true when non-zero, so "0" gives false
                // and "2" gives true. Other text, such as "true", falls through to
                // Convert.ChangeType.
                if (typeof(T) == typeof(bool) && isInteger) {
                    value = (T)Convert.ChangeType(intValue != 0, typeof(T), CultureInfo.InvariantCulture);
                    return true;
                }

                if (typeof(T).IsEnum) {
                    if (string.IsNullOrEmpty(str)) {
                        return false;
                    }
                    // Numeric text maps straight to an enum value, even when no member has that
                    // number. Names go through Enum.Parse, which is case-sensitive here and throws
                    // for an unknown name.
                    if (isInteger) {
                        value = (T)Enum.ToObject(typeof(T), intValue);
                    } else {
                        value = (T)Enum.Parse(typeof(T), str);
                    }
                    return true;
                }
                // Convert.ChangeType cannot target Nullable<T> directly, so the text is converted
                // to the underlying type and the result is then cast to the nullable type.
                if (typeof(T).IsGenericType && typeof(T).GetGenericTypeDefinition() == typeof(Nullable<>)) {
                    var innerType = typeof(T).GetGenericArguments()[0];
                    value = (T)Convert.ChangeType(str, innerType, CultureInfo.InvariantCulture);
                    return true;
                }

                value = (T)Convert.ChangeType(str, typeof(T), CultureInfo.InvariantCulture);
                return true;
            }

            return false;
        }
        #endregion
    }
}

namespace EspritTNGCustomDataIO.Classes.Extensions
{
}
