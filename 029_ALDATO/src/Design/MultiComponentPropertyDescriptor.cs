/*
 * Presents one named property of many objects as a single property-grid row, and doubles as the
 * collection of those objects. The value reads back only when all components agree. A write sets
 * every component inside one undo group, then invalidates each registered IInvalidatable and
 * queues a grid refresh. Components and invalidatables are added through Add(invalidatable, item).
 * The category text can include the component count, and the display name comes from localized
 * resources with a logged fallback.
 */
using ALDATO.TreeNodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ALDATO.Design
{
    class MultiComponentPropertyDescriptor<CompT> : PropertyDescriptor, ICollection<CompT>, ICollection
    {
        /// <summary>
        /// Reflected property of CompT that every read and write goes through.
        /// </summary>
        PropertyInfo pi;
        IUndoStackOwner owner;
        readonly List<CompT> components = new List<CompT>();
        private string customCategory;
        private TypeConverter customTypeConverter;
        private UITypeEditor customEditor;
        private String displayNameLocalized;
        /// <summary>
        /// Objects to invalidate after a write, keyed by Id so each is registered at most once.
        /// </summary>
        private Dictionary<long, IInvalidatable> invalidatables = new Dictionary<long, IInvalidatable>();

        public MultiComponentPropertyDescriptor(string propertyName, IUndoStackOwner owner)
            : base(propertyName, new Attribute[] { })
        {
            this.owner = owner;
            // propertyName is resolved as a public property of CompT, and the attributes it
            // declares, inherited ones included, become this descriptor's attributes.
            this.pi = typeof(CompT).GetProperty(propertyName);
            this.AttributeArray = pi.GetCustomAttributes(true).Cast<Attribute>().ToArray();
        }

        public override AttributeCollection Attributes
        {
            get
            {
                return base.Attributes;
            }
        }

        public string CustomCategory
        {
            get
            {
                return customCategory;
            }
            set
            {
                customCategory = value;
            }
        }

        public override string Category
        {
            get
            {
                if (String.IsNullOrEmpty(customCategory))
                    return base.Category;
                else
                    return String.Format(customCategory, components.Count);
            }
        }

        public TypeConverter CustomTypeConverter
        {
            get
            {
                return customTypeConverter;
            }
            set
            {
                customTypeConverter = value;
            }
        }

        public override TypeConverter Converter
        {
            get
            {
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
            return customEditor ?? base.GetEditor(editorBaseType);
        }

        /// <summary>
        /// Reset is unavailable, and ResetValue does nothing.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            return false;
        }

        private bool Definite
        {
            get
            {
                // False with no components and true with one. Otherwise true only when every
                // component's value Object.Equals the first one's: widths 5, 5, 5 agree, while 5,
                // 5, 6 do not.
                if (components.Count == 0)
                    return false;

                if (components.Count == 1)
                    return true;

                var c = pi.GetValue(components[0]);
                for (int i = 1; i < components.Count; i++)
                    if (!Object.Equals(c, pi.GetValue(components[i])))
                        return false;

                return true;
            }
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(CompT);
            }
        }

        public override object GetValue(object component)
        {
            // The component argument is ignored; mixed values or an empty set read as null.
            if (!this.Definite)
                return null;

            return pi.GetValue(components[0]);
        }

        public override bool IsReadOnly
        {
            get
            {
                // An empty descriptor is read-only.
                return components.Count == 0;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return pi.PropertyType;
            }
        }

        public override void ResetValue(object component)
        {
        }

        public override void SetValue(object component, object value)
        {
            // All component changes form one undo group. The finally closes the group even when a
            // setter throws, in which case the invalidation and refresh below are skipped.
            owner.UndoStack.BeginGroup();
            try
            {
                foreach (CompT c in components)
                {
                    var oldValue = pi.GetValue(c);
                    pi.SetValue(c, value);
                    // The old value is read before the set, so each component's own previous value
                    // is recorded for undo.
                    UndoStack.RecordPropertyChanged(owner, c, pi.Name, oldValue, value);
                }
            }

            finally
            {
                owner.UndoStack.EndGroup();
            }

            foreach (var i in this.invalidatables.Values)
                i.Invalidate();

            Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override string DisplayName
        {
            get
            {
                // The name is resolved once and cached, so the lookup and any log line below
                // happen at most once per descriptor.
                if (displayNameLocalized == null)
                {
                    Type t = this.ComponentType;
                    while (t != null)
                    {
                        // Keys have the form PROP_<type>_<property>, tried for CompT and then for
                        // each base type; for a property Width on a class named Box, the first key
                        // tried is PROP_Box_Width.
                        string name = "PROP_" + t.Name + "_" + this.Name;
                        displayNameLocalized = Properties.Resources.ResourceManager.GetString(name);
                        if (displayNameLocalized != null)
                            break;
                        t = t.BaseType;
                    }

                    if (displayNameLocalized == null)
                    {
                        //Search in Interfaces, too e.g. IVolume
                        foreach (Type i in this.ComponentType.GetInterfaces())
                        {
                            string name = "PROP_" + i.Name + "_" + this.Name;
                            displayNameLocalized = Properties.Resources.ResourceManager.GetString(name);
                            if (displayNameLocalized != null)
                                break;
                        }
                    }

                    if (displayNameLocalized == null)
                    {
                        //log missing property translation
                        displayNameLocalized = "PROP_" + this.ComponentType.Name + "_" + this.Name;
                        using (var writer = new System.IO.StreamWriter("last_missing_localized_properties.txt", true, Encoding.ASCII))
                        {
                            writer.WriteLine("\"{0}\" = \"\";", displayNameLocalized);
                        }
                    }
                }
                return displayNameLocalized;
            }
        }

        void ICollection<CompT>.Add(CompT item)
        {
            components.Add(item);
        }

        public void Add(IInvalidatable invalidatable, CompT item)
        {
            if (invalidatable != null)
            {
                // A duplicate Id is ignored, but the item is always added, so the same component
                // can be added twice.
                if (!this.invalidatables.ContainsKey(invalidatable.Id))
                    this.invalidatables.Add(invalidatable.Id, invalidatable);
            }
            ((ICollection<CompT>)this).Add(item);
        }

        public void Clear()
        {
            // Only the components are removed; registered invalidatables stay and are still
            // invalidated by later writes.
            components.Clear();
        }

        public bool Contains(CompT item)
        {
            return components.Contains(item);
        }

        public void CopyTo(CompT[] array, int arrayIndex)
        {
            components.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return components.Count; }
        }

        bool ICollection<CompT>.IsReadOnly
        {
            get { return ((ICollection<CompT>)components).IsReadOnly; }
        }

        public bool Remove(CompT item)
        {
            return components.Remove(item);
        }

        public IEnumerator<CompT> GetEnumerator()
        {
            return components.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return components.GetEnumerator();
        }

        public void CopyTo(Array array, int index)
        {
            ((ICollection)components).CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return ((ICollection)components).IsSynchronized; }
        }

        public object SyncRoot
        {
            get { return ((ICollection)components).SyncRoot; }
        }
    }
}
