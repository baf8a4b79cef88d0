/*
 * Keeps a table of named custom string properties, each of which can carry a color category, for
 * the style classes built on CustomPropertyInfo. A table entry is either a plain string or a
 * CustomPropertyValue: a string means the value has no category, and a CustomPropertyValue pairs a
 * value with a category and can mark the value as unset. LoadContents fills the table from
 * property elements (and glyph elements for ComponentStyleInfo), SaveProperties writes it back
 * sorted by name, and Merge fills in only the keys that are missing. The accessors check each
 * entry's type to decide whether a value is present, has a category, or should be written.
 */
namespace Infragistics.Win.AppStyling
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;

    using Infragistics.Win.AppStyling.Runtime;

    internal abstract class CustomPropertyInfo : StyleInfoBase
    {
        /// <summary>
        /// Stays null until the CustomProperties getter first runs. Code that only reads the table
        /// tests this field directly, so reading never creates an empty table.
        /// </summary>
        private StyleUtilities.StyleHashtable<String, Object> customProperties;

        internal CustomPropertyInfo() { }

        #region Public Members

        #region IsEmpty

        /// <summary>
        /// Indicates whether the resource is empty.
        /// </summary>
        public abstract bool IsEmpty { get; }

        #endregion // IsEmpty

        #endregion // Public Members

        #region Private Members

        #region CustomProperties

        /// <summary>
        /// Creates the table on first use; any call that goes through this getter, including a
        /// lookup in SetProperty or SetColorCategory, leaves a table behind.
        /// </summary>
        private StyleUtilities.StyleHashtable<String, Object> CustomProperties
        {
            get
            {
                if (this.customProperties == null)
                    this.customProperties = StyleUtilities.CreateHashtable<String, Object>();

                return this.customProperties;
            }
        }

        #endregion //CustomProperties

        #region HasCustomProperties

        internal bool HasCustomProperties
        {
            // True only when the table exists and holds at least one entry, so a table that was
            // created but is empty counts as having no custom properties.
            get { return this.customProperties != null && this.customProperties.Count > 0; }
        }

        #endregion //HasCustomProperties

        #region LoadContents

        /// <summary>
        /// Loads the custom properties and glyph infos from the given reader. 
        /// Assumes that the reader is positioned at the initial element.
        /// </summary>
        protected void LoadContents(XmlReader reader, StyleParseInfo parseInfo, string endTag)
        {
            // Callers may leave the reader on an attribute; IsEmptyElement is only meaningful on
            // the element itself.
            reader.MoveToElement();

            // A self-closing element has no content and no matching end tag, so nothing is read
            // from it.
            if (!reader.IsEmptyElement)
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            if ("property" == reader.LocalName)
                            {
                                // Each MoveToAttribute moves the reader onto that attribute, so
                                // the element's state has to be read back after the MoveToElement
                                // below.
                                String key = reader.MoveToAttribute("name") ? reader.Value : null;
                                String colorCategory = reader.MoveToAttribute("colorCategory") ? reader.Value : null;
                                String value = null;

                                reader.MoveToElement();

                                // ReadString leaves the reader after the text, on the end tag, so
                                // the IsEmptyElement test further down is true only for a
                                // self-closing property element.
                                if (!reader.IsEmptyElement)
                                {
                                    value = reader.ReadString();
                                }

                                // If a key appears twice, the first occurrence is kept. For
                                // example, `<property name="a"/>` without a category stores a null
                                // string under "a".
                                if (key != null && !this.CustomProperties.ContainsKey(key))
                                {
                                    if (colorCategory != null && colorCategory.Length > 0)
                                    {
                                        CustomPropertyValue customPropertyValue = new CustomPropertyValue();
                                        customPropertyValue.ColorCategory = colorCategory;

                                        // A self-closing `<property name="a" colorCategory="c"/>`
                                        // keeps the unset marker as its value, so HasPropertyValue
                                        // is false for it while GetColorCategory returns "c".
                                        if (!reader.IsEmptyElement)
                                            customPropertyValue.Value = value;

                                        this.CustomProperties.Add(key, customPropertyValue);
                                    }
                                    else
                                        this.CustomProperties.Add(key, value);
                                }
                                else if (parseInfo.CanThrowExceptions)
                                {
                                    // A missing name or a repeated key is ignored quietly unless
                                    // the parse info allows exceptions.
                                    if (key == null)
                                        throw new InvalidOperationException(Infragistics.Shared.SR.GetString("EmptyCustomPropertyNameNotAllowed"));

                                    if (this.CustomProperties.ContainsKey(key))
                                        throw new InvalidOperationException(Infragistics.Shared.SR.GetString("DuplicateCustomPropertyName", new object[] { key }));
                                }

                                // This puts the reader back on the element when only attributes
                                // were visited.
                                reader.MoveToElement();
                            }
                            else if ("checkBoxGlyphInfo" == reader.LocalName || "radioButtonGlyphInfo" == reader.LocalName)
                            {
                                // Glyph elements count only for a component style; for other
                                // subclasses they are skipped.
                                ComponentStyleInfo componentstyleInfo = this as ComponentStyleInfo;

                                if (componentstyleInfo != null)
                                {
                                    String value = null;

                                    if (!reader.IsEmptyElement)
                                    {
                                        value = reader.ReadString();
                                    }

                                    // An empty glyph element passes null to ParseGlyphInfo.
                                    GlyphInfoBase glyphinfo = StyleUtilities.ParseGlyphInfo(value);

                                    if ("checkBoxGlyphInfo" == reader.LocalName)
                                    {
                                        componentstyleInfo.CheckBoxGlyphInfo = glyphinfo;
                                    }
                                    else
                                        componentstyleInfo.RadioButtonGlyphInfo = glyphinfo;
                                }
                            }

                            break;

                        case XmlNodeType.EndElement:

                            // Reading stops at the first end element whose name matches endTag.
                            // Because property and glyph elements are matched at any depth before
                            // that point, they do not have to sit inside a properties element.
                            if (reader.LocalName == endTag)
                                goto _EXIT_WHILE;

                            break;
                    }
                }
            _EXIT_WHILE:
                ;
            }


        }

        #endregion //LoadContents

        #region GetColorCategory

        /// <summary>
        /// Returns null when the table is empty, when the key is missing, or when the entry is a
        /// plain string with no category.
        /// </summary>
        internal String GetColorCategory(String propertyName)
        {
            String colorCategory = null;

            if (this.HasCustomProperties) 
            {
                object val;
                // Reaching this line means HasCustomProperties was true, so the field is known to
                // be non-null.
                if (this.customProperties.TryGetValue(propertyName, out val))
                {
                    CustomPropertyValue customPropertyValue = val as CustomPropertyValue;
                    if (customPropertyValue != null)
                        colorCategory = customPropertyValue.ColorCategory;
                }
                else
                    return null;
            }

            return colorCategory;
        }

        #endregion //GetColorCategory

        #region HasPropertyValue

        /// <summary>
        /// A stored null string, such as one from `&lt;property name="a"/&gt;`, fails the String
        /// test and so counts as having no value.
        /// </summary>
        internal bool HasPropertyValue(String propertyName)
        {
            object value;
            if (this.customProperties != null && this.customProperties.TryGetValue(propertyName, out value))
            { 
                // A CustomPropertyValue counts only if its value is not the unset marker.
                if (value is String)
                    return true;
                else
                {
                    CustomPropertyValue customPropertyValue = value as CustomPropertyValue;

                    if (customPropertyValue != null && customPropertyValue.ShouldSerializeValue())
                        return true;
                }
            }
            return false;
        }

        #endregion //HasPropertyValue

        #region Merge

        internal virtual void Merge(CustomPropertyInfo source)
        {
            // Keys already in this instance keep their values; only the keys this instance is
            // missing are taken from the source.
            if (source != null)
            {
                // With no table of its own, this instance takes a Clone of the source's whole
                // table.
                if (!this.HasCustomProperties && source.HasCustomProperties)
                    this.customProperties = (StyleUtilities.StyleHashtable<String, Object>)source.customProperties.Clone();
                else if (source.HasCustomProperties)
                {
                    var customPropertyEnumerator = source.CustomProperties.GetEnumerator();
                    while (customPropertyEnumerator.MoveNext())
                    {
                        var key = customPropertyEnumerator.Current;
                        // The else-if can only be reached when this instance has properties, so
                        // customProperties is non-null here. The value object is placed as is, so
                        // a CustomPropertyValue then sits in both tables.
                        if (!this.customProperties.ContainsKey(key.Key))
                            this.customProperties[key.Key] = key.Value;
                    }
                }
            }
        }

        #endregion //Merge

        #region RemoveProperty

        internal void RemoveProperty(String propertyName)
        {
            if (this.HasCustomProperties)
            {
                this.customProperties.Remove(propertyName);
            }
        }

        #endregion //RemoveProperty

        #region SaveProperties

        internal virtual void SaveProperties(StyleSaveInfo saveInfo)
        {
            XmlWriter writer = saveInfo.Writer;

            if (this.customProperties != null && this.customProperties.Count > 0)
            {
                writer.WriteStartElement("properties");

                // Sorting the names makes the output order independent of the order in which the
                // table was filled.
                Dictionary<String, Object>.KeyCollection keys = customProperties.Keys;
                List<String> list = new List<string>(keys);
                list.Sort();

                foreach (var key in list)
                {
                    object value = customProperties[key];

                    CustomPropertyValue customPropertyValue = value as CustomPropertyValue;
                    // A stored plain value is always a string, so the cast cannot fail.
                    string s = customPropertyValue != null ? customPropertyValue.Value : (String)value;

                    writer.WriteStartElement("property");

                    writer.WriteAttributeString("name", key);

                    string colorCategory =
                      (value is CustomPropertyValue) ? customPropertyValue.ColorCategory : null;

                    if (colorCategory != null && colorCategory.Length > 0)
                        writer.WriteAttributeString("colorCategory", colorCategory);

                    // Plain strings are always written, while a CustomPropertyValue whose value is
                    // unset is written with its name and category only. Reading it back gives the
                    // same unset state.
                    if (!(value is CustomPropertyValue) || customPropertyValue.ShouldSerializeValue())
                        writer.WriteString(s);

                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
            }
        }

        #endregion SaveProperties

        #region SetColorCategory

        /// <summary>
        /// Setting an empty category on an entry whose value is unset removes the entry. Setting a
        /// non-empty category on a plain string wraps that string in a CustomPropertyValue.
        /// </summary>
        internal void SetColorCategory(String propertyName, String colorCategory)
        {
            bool empty = colorCategory == null || colorCategory.Length == 0;
            object value;
            this.CustomProperties.TryGetValue(propertyName, out value);
            CustomPropertyValue customPropertyValue = value as CustomPropertyValue;
            // An existing CustomPropertyValue is changed in place, so any other table holding the
            // same object sees the change.
            if (customPropertyValue != null)
            {
                if (empty && !customPropertyValue.ShouldSerializeValue())
                    this.RemoveProperty(propertyName);
                else
                    customPropertyValue.ColorCategory = colorCategory;
            }
            else
            {
                // A missing key leaves value null, so the new entry's value is null rather than
                // the unset marker, and ShouldSerializeValue reports it as set.
                if (!empty)
                {
                    this.CustomProperties[propertyName] = new CustomPropertyValue((string)value, colorCategory);
                }
            }
        }

        #endregion //SetColorCategory

        #region SetProperty

        /// <summary>
        /// If the entry is a CustomPropertyValue, only its value changes and its color category is
        /// kept; otherwise the plain string is replaced or added.
        /// </summary>
        internal void SetProperty(String propertyName, String propertyValue)
        {
            object value;
            this.CustomProperties.TryGetValue(propertyName, out value);
            CustomPropertyValue customPropertyValue = value as CustomPropertyValue;
            if (customPropertyValue != null)
                customPropertyValue.Value = propertyValue;
            else
                this.CustomProperties[propertyName] = propertyValue;
        }

        #endregion //SetProperty

        #region ShouldSerialize

        internal protected override bool ShouldSerialize(StyleLibraryCategories categories)
        {
            // Categories are ignored: any custom property at all makes the object worth saving.
            if (this.HasCustomProperties)
                return true;

            return false;
        }

        #endregion // ShouldSerialize

        #region TryGetProperty

        /// <summary>
        /// The return value says whether a value is present, not whether the key exists. For a
        /// CustomPropertyValue it is false while the value is unset, even though propertyValue then
        /// holds the marker text.
        /// </summary>
        internal bool TryGetProperty(String propertyName, out String propertyValue)
        {
            if (HasCustomProperties)
            {
                object o;
                customProperties.TryGetValue(propertyName, out o);
                CustomPropertyValue customPropertyValue = o as CustomPropertyValue;
                if (customPropertyValue != null)
                {
                    propertyValue = customPropertyValue.Value;
                    return customPropertyValue.ShouldSerializeValue();
                }
                else
                {
                    // the declared type is not string but we always set it to a string.
                    //
                    propertyValue = (string)o; 
                    // The ContainsKey check makes a stored null string count as present, which
                    // TryGetValue alone cannot tell apart from a missing key.
                    return propertyValue != null || this.customProperties.ContainsKey(propertyName);
                }

            }
            else
            {
                propertyValue = null;
                return false;
            }
        }

        #endregion //TryGetProperty

        #region OnDispose

        /// <summary>
        /// Called when the instance is moved to a disposed state.
        /// </summary>
        protected override void OnDispose()
        {
        }

        #endregion // OnDispose

        #endregion //Private Members
    }

    /// <summary>
    /// Pairs a custom property value with a color category. A newly constructed instance starts
    /// with its value unset.
    /// </summary>
    internal class CustomPropertyValue
    {
        #region Constants

        /// <summary>
        /// The marker is compared by reference rather than by text, so only this constant instance
        /// counts as unset.
        /// </summary>
        private const String UnsetValue = "{Unset}";
        #endregion //Constants

        #region Member Variables

        private String colorCategory;
        private String value = UnsetValue;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new CustomPropertyValue instance
        /// </summary>
        public CustomPropertyValue()
        {
        }

        /// <summary>
        /// Any value passed here counts as set, including null, because only the marker instance
        /// counts as unset.
        /// </summary>
        public CustomPropertyValue(String value, String colorCategory)
        {
            this.value = value;
            this.colorCategory = colorCategory;
        }
        #endregion //Constructor

        #region Properties

        #region Value

        public String Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }

        #endregion //Value

        #region ShouldSerializeValue

        /// <summary>
        /// False only while the value is the marker itself, which the field initializer and
        /// ResetValue assign.
        /// </summary>
        public bool ShouldSerializeValue()
        {
            return !object.ReferenceEquals(this.value, UnsetValue);
        }

        #endregion //ShouldSerializeValue

        #region ResetValue

        public void ResetValue()
        {
            this.Value = UnsetValue;
        }

        #endregion //ResetValue

        #region ColorCategory

        public String ColorCategory
        {
            get
            {
                return this.colorCategory;
            }
            set 
            {
                this.colorCategory = value;
            }
        }

        #endregion //ColorCategory

        #region ShouldSerializeCategory

        /// <summary>
        /// An empty category is treated the same as no category.
        /// </summary>
        public bool ShouldSerializeCategory()
        {
            return this.colorCategory != null && this.colorCategory.Length > 0;
        }

        #endregion //ShouldSerializeCategory

        #region ShouldSerialize

        /// <summary>
        /// True when either the value or the category should be saved. An entry with neither is
        /// equivalent to having no entry at all.
        /// </summary>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeValue()
                || this.ShouldSerializeCategory();
        }

        #endregion //ShouldSerialize

        #endregion //Properties
    }
}
