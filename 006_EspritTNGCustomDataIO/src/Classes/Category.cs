using System;
using System.Xml;
using System.Xml.Linq;
using System.Text;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Holds an ordered list of custom settings with a localized name. For more information about data requirements, see the EspritTnG_CustomData_Schema_v2_0.xml file.
    /// </summary>
    public sealed class Category : _CustomDataItem, 
        IList<CustomSetting>, IReadOnlyList<CustomSetting>, IList, INotifyCollectionChanged, ILocalizable
    {
        private readonly ObservableCollection<CustomSetting> _coll;
        private readonly Dictionary<string, string> _names = new Dictionary<string, string>();

        /// <summary>
        /// Constructor
        /// </summary>
        public Category()
        {
            this.Owner = null;
            _coll = new ObservableCollection<CustomSetting>();
            // Collection events are raised again with this object as sender, so listeners see the
            // Category rather than the inner collection.
            _coll.CollectionChanged += (sender, args) => CollectionChanged?.Invoke(this, args);
            ((INotifyPropertyChanged)_coll).PropertyChanged += (sender, args) => OnPropertyChanged(args.PropertyName);
        }

        /// <summary>
        /// Gets the owner holding this category
        /// </summary>
        public Owner Owner { get; internal set; }

        internal IDictionary<string, string> AllNames
        {
            get
            {
                return _names;
            }
        }

        /// <summary>
        /// Gets or sets a value that contains the Name of the category. For more information about data requirements, see the schema.
        /// </summary>
        public string Name
        {
            get
            {
                // The name depends on the culture taken from Owner; with no
                // Owner the culture id is "", which is also the key used for names
                // without a language.
                return GetLocalizedValue(_names, CultureId);
            }
            set
            {
                // Only the entry for the current culture is set; names for other cultures stay
                // unchanged.
                _names[CultureId] = value;
                OnPropertyChanged(nameof(Name));
                OnPropertyChanged(nameof(AllNames));
                OnPropertyChanged(nameof(NameIsLocalized));
            }
        }

        /// <summary>
        /// Gets whether the name is defined for the current culture
        /// </summary>
        public bool NameIsLocalized
        {
            get
            {
                // An empty culture id always counts as localized, even when no name is stored
                // under "".
                return CultureId == "" || _names.ContainsKey(CultureId);
            }
        }

        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();
            // Names are written sorted by language key, so the output does not depend on the order
            // they were added.
            foreach (var x in _names.OrderBy(v => v.Key))
            {
                root.Add(new XElement(CustomData.XNS + "Name",
                    new XAttribute("lang", x.Key),
                    x.Value));
            }
            foreach (var item in this)
            {
                root.AddData(item);
            }

            return root;
        }

        /// <summary>
        /// Reads the content from the XmlElement
        /// </summary>
        /// <param name="elt">The element containing the information</param>
        /// <param name="nsmgr">An XmlNamespaceManager</param>
        /// <param name="errors">The string builder to which error messages must be appended</param>
        /// <param name="preV1">Data from a 1.0 document ?</param>
        public override void ReadFromXML(System.Xml.XmlElement elt, System.Xml.XmlNamespaceManager nsmgr,
            StringBuilder errors, bool preV1)
        {
            if (elt.TryFindElement(nsmgr, $"c:{nameof(Name)}", out IEnumerable<XmlElement> nameElements))
            {
                foreach (var name in nameElements)
                {
                    // A later Name element with the same lang value overwrites an earlier one; a
                    // missing lang attribute gives the key "".
                    _names[name.GetAttribute("lang")] = name.InnerText;
                }
            }
            else
            {
                // Older documents keep the name in a "name" attribute; it is stored under the
                // culture-neutral key "".
                _names[""] = elt.GetAttribute("name");
            }

            if (!elt.TryFindElement(nsmgr, "c:CustomSetting", out IEnumerable<XmlElement> settingsElements))
                return;

            foreach (var settingElement in settingsElements)
            {
                var setting = new CustomSetting();
                setting.ReadFromXML(settingElement, nsmgr, errors, preV1);
                // Add sets the Category of each setting, so read settings are linked back to this
                // object.
                this.Add(setting);
            }
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitCategory(this);
            foreach (var setting in this)
            {
                setting.Accept(visitor);
            }
        }
        //=====================================================================
        #region IList<CustomSetting>, IReadOnlyList<CustomSetting> Members
        /// <summary>
        /// This event is raised whenever the CustomSettings collection changes
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Moves an item
        /// </summary>
        /// <param name="oldIndex">Current index of item</param>
        /// <param name="newIndex">New index of item</param>
        public void Move(int oldIndex, int newIndex)
        {
            _coll.Move(oldIndex, newIndex);
        }
        #region Implementation of IEnumerable
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _coll.GetEnumerator();
        }
        /// <summary>
        /// Returns an enumerator over the settings
        /// </summary>
        public IEnumerator<CustomSetting> GetEnumerator()
        {
            return _coll.GetEnumerator();
        }
        #endregion
        //=====================================================================
        #region Implementation of ICollection<CustomSetting>
        /// <summary>
        /// Adds a setting and makes this its category
        /// </summary>
        public void Add(CustomSetting item)
        {
            // Category is set before the item enters the collection, so CollectionChanged handlers
            // already see the new category.
            item.Category = this;
            _coll.Add(item);
        }
        /// <summary>
        /// Removes all settings
        /// </summary>
        public void Clear()
        {
            // Category links are cleared before the collection is emptied, because the items are no
            // longer reachable afterwards.
            foreach (var item in _coll)
            {
                item.Category = null;
            }
            _coll.Clear();
        }
        /// <summary>
        /// Gets whether the setting is in this list
        /// </summary>
        public bool Contains(CustomSetting item)
        {
            return _coll.Contains(item);
        }
        /// <summary>
        /// Copies the settings to an array
        /// </summary>
        public void CopyTo(CustomSetting[] array, int arrayIndex)
        {
            _coll.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// Removes a setting
        /// </summary>
        public bool Remove(CustomSetting item)
        {
            // Category is cleared only if the item was actually in the list, so removing an item held
            // by another Category leaves it alone.
            bool result = _coll.Remove(item);
            if (result)
            {
                item.Category = null;
            }
            return result;
        }
        int IReadOnlyCollection<CustomSetting>.Count
        {
            get { return _coll.Count; }
        }
        /// <summary>
        /// Gets the number of settings
        /// </summary>
        public int Count
        {
            get { return _coll.Count; }
        }
        bool ICollection<CustomSetting>.IsReadOnly
        {
            get { return ((ICollection<CustomSetting>)_coll).IsReadOnly; }
        }
        #endregion
        //=====================================================================
        #region Implementation of IList<CustomSetting>
        /// <summary>
        /// Gets the index of a setting
        /// </summary>
        public int IndexOf(CustomSetting item)
        {
            return _coll.IndexOf(item);
        }
        /// <summary>
        /// Inserts a setting and makes this its category
        /// </summary>
        public void Insert(int index, CustomSetting item)
        {
            item.Category = this;
            _coll.Insert(index, item);
        }
        void IList<CustomSetting>.RemoveAt(int index)
        {
            _coll[index].Category = null;
            _coll.RemoveAt(index);
        }
        /// <summary>
        /// Gets or sets the setting at the given index
        /// </summary>
        public CustomSetting this[int index]
        {
            get
            {
                return _coll[index];
            }
            set
            {
                // The outgoing item loses its category before the slot is replaced; setting the same
                // item back leaves it owned by this object.
                _coll[index].Category = null;
                _coll[index] = value;
                _coll[index].Category = this;
            }
        }
        CustomSetting IReadOnlyList<CustomSetting>.this[int index]
        {
            get { return _coll[index]; }
        }
        #endregion
        //=====================================================================
        #region Implementation of IList (NonGeneric)
        int IList.Add(object value)
        {
            ((CustomSetting)value).Category = this;
            return ((IList)_coll).Add(value);
        }
        void IList.Clear()
        {
            foreach (var item in _coll)
            {
                item.Category = null;
            }
            ((IList)_coll).Clear();
        }
        bool IList.Contains(object value)
        {
            return ((IList)_coll).Contains(value);
        }
        int IList.IndexOf(object value)
        {
            return ((IList)_coll).IndexOf(value);
        }
        void IList.Insert(int index, object value)
        {
            ((CustomSetting)value).Category = this;
            ((IList)_coll).Insert(index, value);
        }
        void IList.Remove(object value)
        {
            ((CustomSetting)value).Category = null;
            ((IList)_coll).Remove(value);
        }
        void IList.RemoveAt(int index)
        {
            _coll[index].Category = null;
            _coll.RemoveAt(index);
        }
        object IList.this[int index]
        {
            get
            {
                return ((IList)_coll)[index];
            }
            set
            {
                _coll[index].Category = null;
                ((IList)_coll)[index] = value;
                _coll[index].Category = this;
            }
        }
        bool IList.IsReadOnly
        {
            get
            {
                return ((IList)_coll).IsReadOnly;
            }
        }
        /// <summary>
        /// Gets whether the list has a fixed size
        /// </summary>
        public bool IsFixedSize
        {
            get
            {
                return ((IList)_coll).IsFixedSize;
            }
        }
        #endregion
        //=====================================================================
        #region Implementation of ICollection (NonGeneric)
        /// <summary>
        /// Copies the settings to an array
        /// </summary>
        public void CopyTo(Array array, int index)
        {
            ((ICollection)_coll).CopyTo(array, index);
        }
        int ICollection.Count
        {
            get { return ((ICollection)_coll).Count; }
        }
        /// <summary>
        /// Gets an object to synchronize access to the list
        /// </summary>
        public object SyncRoot
        {
            get { return ((IList)_coll).SyncRoot; }
        }
        /// <summary>
        /// Gets whether access to the list is synchronized
        /// </summary>
        public bool IsSynchronized
        {
            get { return ((ICollection)_coll).IsSynchronized; }
        }
        #endregion

        #endregion
        #region ILocalizable Members
        /// <summary>
        /// Gets the current culture id
        /// </summary>
        public string CultureId
        {
            // With no Owner attached, the culture id is "" and names resolve to the
            // culture-neutral entry.
            get { return this.Owner?.CultureId ?? ""; }
        }
        /// <summary>
        /// Gets whether a culture id is set
        /// </summary>
        public bool HasCultureId
        {
            get { return !String.IsNullOrEmpty(CultureId); }
        }
        /// <summary>
        /// Notifies that the current culture has changed
        /// </summary>
        public void CultureChanged()
        {
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(NameIsLocalized));
            // Each setting is told as well, so localized names update down the whole tree.
            foreach (var item in _coll)
            {
                item.CultureChanged();
            }
        }
        #endregion
    }
}
