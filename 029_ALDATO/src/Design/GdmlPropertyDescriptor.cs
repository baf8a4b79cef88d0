/*
 * Wraps an existing property descriptor so the property grid can show it with localized names,
 * custom converters and editors, and send writes through the undo stack. Calls are forwarded to
 * the wrapped descriptor, using the fixed Component when one is set instead of the object the grid
 * passes. Category and DisplayName are looked up in the resources once and cached, and ranked keys
 * get leading tabs from orderMap so they sort ahead of others. SetValue converts a mismatched
 * value where it can, writes it under an undo lock, then records the old and new values unless
 * ModifiesDocument is false.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Drawing.Design;
using System.Collections.Generic;

namespace ALDATO.Design
{
    class GdmlPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The wrapped descriptor, which supplies the type, the name and the actual get and set.
        /// </summary>
        PropertyDescriptor pd;

        PropertyDescriptor dependantProperty;

        public GdmlPropertyDescriptor(PropertyDescriptor pd, params Attribute[] attributes)
            : this(pd, null, attributes)
        { }

        /// <summary>
        /// When set, this replaces the component argument in reads, writes, resets and change
        /// handlers, so the descriptor always targets this object.
        /// </summary>
        object component;

        TypeConverter customTypeConverter;
        UITypeEditor customEditor;

        /// <summary>
        /// An extra read-only flag, combined with the wrapped descriptor's own flag in IsReadOnly.
        /// </summary>
        bool readOnly;

        public GdmlPropertyDescriptor(PropertyDescriptor pd, PropertyDescriptor dependantProperty, params Attribute[] attributes)
            : base(pd)
        {

            this.pd = pd;
            this.dependantProperty = dependantProperty;

            // base(pd) copies the wrapped descriptor's attributes and the caller's are appended
            // after them. Lookups below take the first DefaultValueAttribute, so one already on
            // the wrapped property wins over one passed here.
            var attrs = new List<Attribute>(AttributeArray);
            attrs.AddRange(attributes);
            AttributeArray = attrs.ToArray();
        }

        public bool ModifiesDocument { get { return modifiesDocument; } set { modifiesDocument = value; } }
        /// <summary>
        /// Defaults to true: writes take the document lock and record undo unless this is turned
        /// off.
        /// </summary>
        bool modifiesDocument = true;

        public PropertyDescriptor DependantProperty
        {
            get { return dependantProperty; }
            set { dependantProperty = value; }
        }

        public object Component
        {
            get { return component; }
            set { component = value; }
        }


        public TypeConverter CustomTypeConverter
        {
            get { return customTypeConverter; }
            set { customTypeConverter = value; }
        }

        public override TypeConverter Converter
        {
            get
            {
                // A custom converter takes the place of the one the base class would find.
                return customTypeConverter ?? base.Converter;
            }
        }

        public UITypeEditor CustomEditor
        {
            get { return customEditor; }
            set { customEditor = value; }
        }

        public override object GetEditor(Type editorBaseType)
        {
            if (customEditor == null)
            {
                return base.GetEditor(editorBaseType);
            }

            // The custom editor is returned for every requested editor base type.
            return customEditor;
        }

        public override string ToString()
        {
            return Name + ":" + PropertyType.ToString();
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>
        /// Maps category names and resource keys to a rank; a lower rank gets more leading tabs and
        /// so sorts earlier.
        /// </summary>
        static private Dictionary<string, int> orderMap = new Dictionary<string, int>();

        static GdmlPropertyDescriptor()
        {
            orderMap["position"] = 1;
            orderMap["definition"] = 2;

            orderMap["coordinateX"] = 1;
            orderMap["coordinateY"] = 2;
            orderMap["coordinateZ"] = 2;
            orderMap["pitch"] = 2;
            orderMap["roll"] = 3;

            orderMap["unit"] = 1;
            orderMap["dpp00_u_absolutePointerPosition"] = 2;

            orderMap["restoreOffsets"] = 3;

            // The highest rank is 3, so maxOrder is 4 and every ranked entry gets at least one
            // tab.
            maxOrder = orderMap.Values.Max() + 1;
        }

        static int maxOrder;

        string categoryLocalized;

        public override string Category
        {
            get
            {
                // Computed on first access and cached. Localize falls back to the raw category
                // when no resource exists.
                if (categoryLocalized == null)
                {
                    var c = base.Category;
                    categoryLocalized = Localize(c);

                    int i;
                    if (orderMap.TryGetValue(c, out i))
                    {
                        // Example: "position" has rank 1 and gets 4 - 1 = 3 tabs, while
                        // "definition" has rank 2 and gets 2, so position is listed first.
                        categoryLocalized = new string('\t', maxOrder - i) + categoryLocalized;
                    }
                }


                return categoryLocalized;
            }
        }

        string displayNameLocalized;

        public override string DisplayName
        {
            get
            {
                if (displayNameLocalized == null)
                {
                    string propString = "";
                    int i;
                    {
                        // Tries the key "$M_<type>_<property>" from the component type up through
                        // its base classes, then its interfaces, so a label for a derived type
                        // overrides its base's.
                        for (Type t = this.ComponentType; t != null; t = t.BaseType)
                        {
                            propString = "$" + "M" + "_" + t.Name + "_" + Name;
                            displayNameLocalized = Properties.Resources.ResourceManager.GetString(propString);
                            if (displayNameLocalized != null) break;
                        }
                    }

                    if (displayNameLocalized == null)
                    {
                        foreach (Type it in ComponentType.GetInterfaces())
                        {
                            propString = "$" + "M" + "_" + it.Name + "_" + Name;
                            displayNameLocalized = Properties.Resources.ResourceManager.GetString(propString);
                            if (displayNameLocalized != null) break;
                        }   
                    }

                    if (displayNameLocalized == null)
                    {
                        // With no resource the raw key is shown and appended to a list of missing
                        // entries in the temp folder.
                        displayNameLocalized = propString = "$" + "M" + "_" + ComponentType.Name + "_" + Name;
                        // The file is opened in append mode, and the name is cached, so each
                        // descriptor instance logs its missing key once.
                        using (var sw = new System.IO.StreamWriter(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "missingResources.txt"), true, System.Text.Encoding.ASCII))
                        {
                            sw.WriteLine("\t<data name=\"{0}\"><value></value></data>", displayNameLocalized);
                        }
                    }

                    // propString is the last key tried; when no resource was found, it is the
                    // component type's own key.
                    if (orderMap.TryGetValue(propString, out i))
                    {
                        displayNameLocalized = new string('\t', maxOrder - i) + displayNameLocalized;
                    }
                }

                // Every read walks the current call stack. When a ModifyShapeName method is on it,
                // Trim strips the ordering tabs so that caller gets the bare text.
                var matches = from f in new System.Diagnostics.StackTrace().GetFrames()
                              where f.GetMethod().Name == "ModifyShapeName"
                              select 1;

                return matches.Count() == 0 ? displayNameLocalized : displayNameLocalized.Trim();
            }
        }

        private string Localize(string source)
        {
            string dest = null;
            // A missing or empty resource leaves the source text as the result.
            dest = Properties.Resources.ResourceManager.GetString(source);
            if (string.IsNullOrEmpty(dest))
            {
                dest = source;
            }
            return dest;
        }

        public TypeConverter tc1
        {
            get; set;
        }

        /// <summary>
        /// When set, this replaces the default undo recording in SetValue and receives the
        /// document, component, this descriptor, the old value and the new value.
        /// </summary>
        public Action<IUndoStackOwner, object, PropertyDescriptor, object, object> CustomUndo
        {
            get; set;
        }

        #region PropertyDescriptor Members


        public override void AddValueChanged(object component, EventHandler handler)
        {
            this.pd.AddValueChanged(this.component ?? component, handler);
        }

        public override bool CanResetValue(object component)
        {
            // Any DefaultValueAttribute makes the value resettable, whatever the wrapped
            // descriptor says.
            if (AttributeArray.FirstOrDefault(attr => attr is DefaultValueAttribute) as DefaultValueAttribute != null)
            {
                return true;
            }

            return pd.CanResetValue(this.component ?? component);
        }

        public override Type ComponentType
        {
            get { return pd.ComponentType; }
        }

        public override object GetValue(object component)
        {
            var cc = this.component ?? component;

            // When the component is not of the wrapped descriptor's type, the value is read by
            // reflection from a same-named public property of the component's own type.
            if (!pd.ComponentType.IsAssignableFrom(cc.GetType()))
            {
                return cc.GetType().GetProperty(this.pd.Name).GetValue(cc, null);
            }

            return pd.GetValue(cc);
        }

        public override bool IsReadOnly
        {
            get
            {
                // List properties ignore the wrapped descriptor's read-only flag, so a collection
                // without a setter can still be opened in CollectionEditorEx, which checks
                // IsReadOnly. Only the own flag counts for them.
                if (typeof(System.Collections.IList).IsAssignableFrom(PropertyType))
                {
                    return readOnly;
                }
                return pd.IsReadOnly || readOnly;
            }
        }

        public override Type PropertyType
        {
            get { return pd.PropertyType; }
        }

        public override void ResetValue(object component)
        {
            // A reset prefers the DefaultValueAttribute and writes it through SetValue, so the
            // reset is converted and recorded for undo like any edit.
            var dv = AttributeArray.FirstOrDefault(attr => attr is DefaultValueAttribute) as DefaultValueAttribute;
            if (dv != null)
            {
                SetValue(component, dv.Value);
            }
            else
            {
                this.pd.ResetValue(this.component ?? component);
            }

        }

        public object DefaultValue
        {
            get
            {
                var dv = AttributeArray.FirstOrDefault(attr => attr is DefaultValueAttribute) as DefaultValueAttribute;
                if (dv == null)
                {
                    return null;
                }
                return dv.Value;
            }

            set
            {
                // Any existing DefaultValueAttribute is removed first, so the new default replaces
                // it rather than sitting behind it.
                var attributesList = AttributeArray.Where(attr => !(attr is DefaultValueAttribute)).ToArray();
                Array.Resize(ref attributesList, attributesList.Length + 1);
                attributesList[attributesList.Length - 1] = new DefaultValueAttribute(value);
                AttributeArray = attributesList;
            }
        }

        public override void SetValue(object component, object value)
        {
            var cc = this.component ?? component;

            // The active document is read once and used for both the lock and the undo entry.
            var doc = Program.mainForm.DocManager.ActiveDocument as GdmlDocument;
            // The old value is captured before the write so the undo entry can restore it.
            var oldvalue = GetValue(cc);
            // When ModifiesDocument is false, the lock is given null instead of the document.
            using (new UndoStack.Lock(modifiesDocument ? doc : null))
            {
                if (value != null)
                {
                    // A value of another type is converted by the property type's converter first,
                    // then by the value type's. If neither can convert it, the value is passed on
                    // unchanged. Example: the string "5" for a double property is parsed by the
                    // double converter.
                    if (!PropertyType.IsInstanceOfType(value))
                    {
                        var cvt1 = TypeDescriptor.GetConverter(PropertyType);
                        var cvt2 = TypeDescriptor.GetConverter(value.GetType());

                        if (cvt1.CanConvertFrom(value.GetType()))
                        {
                            value = cvt1.ConvertFrom(value);
                        }
                        else if (cvt2.CanConvertTo(PropertyType))
                        {
                            value = cvt2.ConvertTo(value, PropertyType);
                        }
                    }
                }
                this.pd.SetValue(cc, value);
            }
            // Undo is recorded after the lock is released, with the converted new value.
            if (modifiesDocument)
            {
                if (CustomUndo == null)
                {
                    UndoStack.RecordPropertyDescriptorChanged(doc, cc, this, oldvalue, value);
                }
                else
                {
                    CustomUndo(doc, cc, this, oldvalue, value);
                }
            }
        }

        public override bool ShouldSerializeValue(object component)
        {
            // A converter implementing IShouldSerialize, such as CutMaterialConverter, decides on
            // its own.
            var shouldSerialize = Converter as IShouldSerialize;
            if (shouldSerialize != null)
            {
                return shouldSerialize.ShouldSerialize(this, component);
            }

            var value = GetValue(component);
            // Otherwise a non-null value is saved only when it differs from the default; null is
            // never saved. Example: a default of 64.0 with a value of 64.0 is not saved, and with
            // no default every non-null value is.
            if (value != null)
            {
                return !value.Equals(DefaultValue);
            }
            return false;
        }

        #endregion
    }
}
