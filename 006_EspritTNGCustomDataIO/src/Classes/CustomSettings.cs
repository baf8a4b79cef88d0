/*
 * Holds custom settings as a three-level tree (owners, their categories, and the settings in each)
 * in an observable list of Owner objects, and reads that tree from XML files. Every list operation
 * that adds or removes an owner forwards to a private ObservableCollection and keeps the owner's
 * CustomSettings back-reference in step: the owner gets this instance when added, inserted or
 * assigned, and null when removed or cleared. Import finds the settings element in either a
 * project document or a bare CustomSettings document. ReadFromXML then builds the owners from
 * either the nested Owner layout or the flat preV1 list. GetElement and Accept walk the owners in
 * list order for writing and visiting.
 */
namespace EspritTNGCustomDataIO.Classes
{
    using Extensions;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    public class CustomSettings : _CustomDataItem, IList<Owner>, IList, IReadOnlyList<Owner>, INotifyCollectionChanged
    {
        #region fields

        /// <summary>
        /// Backing store for all list members; the constructor re-raises its change events with
        /// this instance as the sender.
        /// </summary>
        private readonly ObservableCollection<Owner> _coll;

        /// <summary>
        /// Never null: both the constructor and the CultureId setter store an empty string instead.
        /// </summary>
        private string _cultureId;

        #endregion

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        #region ctor

        public CustomSettings()
        {
            _coll = new ObservableCollection<Owner>();

            // Listeners subscribe to this object rather than the private collection, so the event
            // is re-raised here with the sender replaced by this.
            _coll.CollectionChanged +=
                (sender, args) => { CollectionChanged?.Invoke(this, args); };

            ((INotifyPropertyChanged) _coll).PropertyChanged +=
                (sender, args) => { OnPropertyChanged(args.PropertyName); };

            _cultureId = "";
        }

        #endregion

        #region properties

        public string CultureId
        {
            get { return _cultureId; }
            set
            {
                // Null is stored as empty, so HasCultureId is false for both. After the
                // notifications, CultureChanged is called on every owner currently in the list.
                _cultureId = value ?? "";
                OnPropertyChanged("CultureId");
                OnPropertyChanged("HasCultureId");
                foreach (var owner in this)
                    owner.CultureChanged();
            }
        }

        public bool HasCultureId
        {
            get { return !string.IsNullOrEmpty(_cultureId); }
        }

        #endregion

        #region methods

        /// <summary>
        /// Starts from the element the base class creates and appends one child per owner, in list
        /// order.
        /// </summary>
        public override XElement GetElement()
        {
            var element = CreateElement();
            foreach (var owner in this)
                element.AddData(owner);
            return element;
        }

        /// <summary>
        /// Returns null in three cases: the file has no root, the root is neither Project nor
        /// CustomSettings, or an expected nested element is missing. Returns an empty instance when
        /// the settings element has no child elements.
        /// </summary>
        public static CustomSettings Import(string fileName)
        {
            var cs = new CustomSettings();

            XmlElement settingsElement = null;

            var doc = new XmlDocument();
            // With no resolver, external references such as a DTD are not fetched while the file
            // loads.
            doc.XmlResolver = null;
            var nsmgr = new XmlNamespaceManager(doc.NameTable);

            doc.Load(fileName);
            var docElement = doc.DocumentElement;
            if (docElement == null)
                return null;

            // A project file keeps the settings under CustomData with scope ESPRIT. The first
            // child there must be a Data element, and that element's namespace is bound to the
            // prefix c.
            if (docElement.LocalName == "Project")
            {
                nsmgr.AddNamespace("p", docElement.NamespaceURI);

                var scope = (docElement.SelectSingleNode("//p:CustomData[@scope='ESPRIT']", nsmgr) as XmlElement);
                if (scope == null)
                    return null;

                var data = scope.FirstChild as XmlElement;
                // A missing or non-element first child leaves data null, so the comparison is true
                // and null is returned.
                if (data?.LocalName != "Data")
                    return null;

                nsmgr.AddNamespace("c", data.NamespaceURI);
                settingsElement = data.SelectSingleNode("c:CustomSettings", nsmgr) as XmlElement;
            }

            // A bare settings file binds c to the root's namespace, so ReadFromXML can use the
            // same prefix in both cases.
            if (docElement.LocalName == "CustomSettings")
            {
                nsmgr.AddNamespace("c", docElement.NamespaceURI);
                settingsElement = docElement;
            }

            if (settingsElement == null)
                return null;

            if (!settingsElement.ChildNodes.OfType<XmlElement>().Any())
                return cs;

            // Only the first child element decides the layout: CustomSetting selects the flat
            // preV1 format, and any other name selects the Owner-based one.
            var preV1 = settingsElement.ChildNodes.OfType<XmlElement>().First().LocalName == "CustomSetting";
            cs.ReadFromXML(settingsElement, nsmgr, new StringBuilder(), preV1);

            return cs;
        }

        /// <summary>
        /// Adds to the existing owners and does not replace them. In the preV1 layout, each setting
        /// names its owner and category in child elements. The settings are grouped by owner text,
        /// then by category text, and a missing name becomes the empty string. Example: owners A,
        /// A, B with categories X, Y, X yield owner A holding categories X and Y, and owner B
        /// holding X.
        /// </summary>
        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            if (preV1)
            {
                IEnumerable<XmlElement> coll;
                // With no CustomSetting elements found, nothing is added.
                if (!elt.TryFindElement(nsmgr, "c:CustomSetting", out coll))
                    return;

                var owners = coll.GroupBy(e => e.ChildNodes.OfType<XmlElement>().FirstOrDefault(x => x.LocalName == "Owner")?.InnerText ?? "");

                foreach (var owner in owners)
                {
                    var ownerX = new Owner { Name = owner.Key };
                    Add(ownerX);

                    var categories =
                        owner.GroupBy(e => e.ChildNodes.OfType<XmlElement>().FirstOrDefault(x => x.LocalName == "Category")?.InnerText ?? "");
                    foreach (var category in categories)
                    {
                        var categoryX = new Category
                        {
                            Name = category.Key
                        };
                        ownerX.Add(categoryX);
                        foreach (var xml in category)
                        {
                            var cs = new CustomSetting();
                            // Each setting is read with preV1 true, so it parses its fields in
                            // that layout.
                            cs.ReadFromXML(xml, nsmgr, errors, true);
                            categoryX.Add(cs);
                        }
                    }
                }
            }
            else
            {
                IEnumerable<XmlElement> coll;
                if (!elt.TryFindElement(nsmgr, "c:Owner", out coll))
                    return;

                foreach (var xml in coll)
                {
                    // Each Owner element parses its own categories and settings. The owner is
                    // attached only after reading, so CollectionChanged reports a fully built
                    // owner.
                    var owner = new Owner();
                    owner.ReadFromXML(xml, nsmgr, errors, false);
                    Add(owner);
                }
            }
        }

        /// <summary>
        /// Depth-first: the base class visit comes first, then this list, then each owner, which
        /// carries the visit further down.
        /// </summary>
        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitCustomSettings(this);
            foreach (var owner in this)
                owner.Accept(visitor);
        }
        #endregion

        #region IList<Owner>

        /// <summary>
        /// A moved owner stays in this list, so its back-reference is left unchanged.
        /// </summary>
        public void Move(int oldIndex, int newIndex) => _coll.Move(oldIndex, newIndex);
        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)_coll).GetEnumerator();

        public IEnumerator<Owner> GetEnumerator() => _coll.GetEnumerator();

        /// <summary>
        /// The back-reference is set before inserting, so CollectionChanged handlers already see
        /// the owner linked to this list.
        /// </summary>
        public void Add(Owner item)
        {
            item.CustomSettings = this;
            _coll.Add(item);
        }

        public void Clear()
        {
            // Owners are detached while the collection still holds them; after Clear they can no
            // longer be reached through it.
            foreach (var owner in _coll)
                owner.CustomSettings = null;
            _coll.Clear();
        }
        public bool Contains(Owner item) => _coll.Contains(item);

        public void CopyTo(Owner[] array, int arrayIndex) => _coll.CopyTo(array, arrayIndex);

        /// <summary>
        /// The back-reference is cleared only when the item was found and removed.
        /// </summary>
        public bool Remove(Owner item)
        {
            var result = _coll.Remove(item);
            if (result)
                item.CustomSettings = null;
            return result;
        }

        int ICollection<Owner>.Count => _coll.Count;
        bool ICollection<Owner>.IsReadOnly => ((ICollection<Owner>)_coll).IsReadOnly;

        public int IndexOf(Owner item) => _coll.IndexOf(item);

        public void Insert(int index, Owner item)
        {
            item.CustomSettings = this;
            _coll.Insert(index, item);
        }

        void IList<Owner>.RemoveAt(int index)
        {
            _coll[index].CustomSettings = null;
            _coll.RemoveAt(index);
        }

        public Owner this[int index]
        {
            get { return _coll[index]; }
            set
            {
                // The old owner is detached first. After the assignment the same index holds the
                // new item, which is then linked.
                _coll[index].CustomSettings = null;
                _coll[index] = value;
                _coll[index].CustomSettings = this;
            }
        }

        #endregion

        #region ICollection

        public void CopyTo(Array array, int index) => ((ICollection)_coll).CopyTo(array, index);

        /// <summary>
        /// The ICollection&lt;Owner&gt; and IReadOnlyCollection&lt;Owner&gt; counts return the same
        /// number from the same collection.
        /// </summary>
        public int Count => ((ICollection)_coll).Count;

        public object SyncRoot => ((ICollection)_coll).SyncRoot;

        public bool IsSynchronized => ((ICollection)_coll).IsSynchronized;

        #endregion

        #region IList

        void IList.Clear()
        {
            foreach (var owner in _coll)
                owner.CustomSettings = null;
            ((IList)_coll).Clear();
        }

        void IList.RemoveAt(int index)
        {
            _coll[index].CustomSettings = null;
            ((IList)_coll).RemoveAt(index);
        }

        bool IList.IsReadOnly => ((IList)_coll).IsReadOnly;

        public bool IsFixedSize => ((IList)_coll).IsFixedSize;
        #endregion

        #region IReadOnlyCollection<Owner>

        int IReadOnlyCollection<Owner>.Count => ((IReadOnlyCollection<Owner>)_coll).Count;

        #endregion


        #region IReadOnlyList<Owner>

        /// <summary>
        /// Both flattening queries are deferred, so they read the owners and categories when
        /// enumerated, not when called.
        /// </summary>
        public IEnumerable<Category> AllCategories()
        {
            return from owner in this
                   from category in owner
                   select category;
        }

        public IEnumerable<CustomSetting> AllCustomSettings()
        {
            return from owner in this
                   from category in owner
                   from customSetting in category
                   select customSetting;
        }

        Owner IReadOnlyList<Owner>.this[int index] => ((IReadOnlyList<Owner>)_coll)[index];
        #endregion

        #region IList
        int IList.Add(object value)
        {
            // A value that is not an Owner makes the cast throw before the list changes.
            var owner = (Owner)value;
            owner.CustomSettings = this;
            return ((IList)_coll).Add(value);
        }

        bool IList.Contains(object value) => ((IList)_coll).Contains(value);

        int IList.IndexOf(object value) => ((IList)_coll).IndexOf(value);

        void IList.Insert(int index, object value)
        {
            var owner = (Owner)value;
            owner.CustomSettings = this;
            ((IList)_coll).Insert(index, value);
        }

        void IList.Remove(object value)
        {
            var owner = (Owner)value;
            owner.CustomSettings = null;
            ((IList)_coll).Remove(value);
        }

        object IList.this[int index]
        {
            get { return ((IList)_coll)[index]; }
            set
            {
                // The new item is read back through the typed collection to link it, as the typed
                // indexer does.
                _coll[index].CustomSettings = null;
                ((IList)_coll)[index] = value;
                _coll[index].CustomSettings = this;
            }
        }
        #endregion
    }
}
