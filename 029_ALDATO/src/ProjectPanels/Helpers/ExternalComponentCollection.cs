/*
 * Holds the external components referenced by a project document and asks the document to refresh
 * its views whenever the list changes. Components are created either from arguments or from an XML
 * element's attributes. Changes made between BeginUpdate and EndUpdate skip the per-change
 * refresh; EndUpdate can then send a single refresh carrying an ECCUpdate with both the collection
 * and its explorer bar group, whereas single changes pass only the group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ALDATO.PluginDefs;
using Infragistics.Win.UltraWinExplorerBar;
using System.Xml;

namespace ALDATO.ProjectPanels.Helpers
{
    class ExternalComponent : IExternalComponent
    {
        private String _name;
        private String _filePath;
        private ExternalComponentType _type;

        public ExternalComponent(String name, String filePath, ExternalComponentType type)
        {
            _name = name;
            _filePath = filePath;
            _type = type;
        }

        /// <summary>
        /// Missing attributes end up differently: no name gives null, no file path gives an empty
        /// string from GetAttribute, and a missing or unparsable type leaves the enum default.
        /// </summary>
        public ExternalComponent(XmlElement elt)
        {
            _name = elt.GetAttributeNode(NamingConventions.Name)?.Value;
            _filePath = elt.GetAttribute(NamingConventions.FilePath);
            XmlAttribute attribute = elt.GetAttributeNode(NamingConventions.Type);

            // TryParse also writes the default when parsing fails, so this assignment matters only
            // when the attribute is absent.
            _type = default(ExternalComponentType);
            if (attribute != null)
                Enum.TryParse<ExternalComponentType>(attribute.Value, out _type);
        }

        #region IExternalComponent Members

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public ExternalComponentType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        #endregion
    }


    /// <summary>
    /// Payload for the batched refresh sent from EndUpdate, pairing the collection with its
    /// explorer bar group.
    /// </summary>
    class ECCUpdate
    {
        public ExternalComponentCollection ecc;
        public UltraExplorerBarGroup ebg;
    };

    class ExternalComponentCollection : IExternalComponentCollection, ICollection<IExternalComponent>
    {
        List<IExternalComponent> list = new List<IExternalComponent>();

        MprjDocument owner;
        /// <summary>
        /// Explorer bar group passed along with every refresh; null until assigned through
        /// ExplorerBarGroup.
        /// </summary>
        UltraExplorerBarGroup ebg;

        internal ExternalComponentCollection(MprjDocument owner)
        {
            this.owner = owner;
            ebg = null;
        }

        internal UltraExplorerBarGroup ExplorerBarGroup
        {
            get { return ebg; }
            set { ebg = value; }
        }

        #region IExternalComponentCollection Members
        /// <summary>
        /// A plain flag, not a counter: after nested BeginUpdate calls, the first EndUpdate already
        /// re-enables per-change refreshes.
        /// </summary>
        bool inUpdate = false;

        public void BeginUpdate()
        {
            inUpdate = true;
        }

        /// <summary>
        /// With updateNow false, changes made during the batch trigger no refresh until some later
        /// change or call.
        /// </summary>
        public void EndUpdate(bool updateNow)
        {
            inUpdate = false;

            if (updateNow)
            {
                ECCUpdate eu = new ECCUpdate();
                eu.ebg = ebg;
                eu.ecc = this;
                owner.UpdateAllViews(UpdateAction.UIDrefreshECC, eu);
            }
        }

        /// <summary>
        /// Entries are kept unique by file path, compared case-insensitively, so "C:\A.xml" and
        /// "c:\a.xml" count as the same; a duplicate is dropped without a refresh, and its name and
        /// type are ignored.
        /// </summary>
        public void Add(string name, string filePath, ExternalComponentType type)
        {
            if (list.Where<IExternalComponent>(
                                        ec => (String.Compare(ec.FilePath, filePath, true) == 0)
            ).Count() == 0)
            {

                list.Add(new ExternalComponent(name, filePath, type));

                if (!inUpdate)
                {
                    owner.UpdateAllViews(UpdateAction.UIDrefreshECC, ebg);
                }
            }
        }

        #endregion

        #region ICollection<IExternalComponent> Members

        /// <summary>
        /// Unlike the public Add, this interface path does no duplicate check on the file path.
        /// </summary>
        void ICollection<IExternalComponent>.Add(IExternalComponent item)
        {
            list.Add(item);
            if (!inUpdate)
            {
                owner.UpdateAllViews(UpdateAction.UIDrefreshECC, ebg);
            }
        }

        public void Clear()
        {
            list.Clear();
            if (!inUpdate)
            {
                owner.UpdateAllViews(UpdateAction.UIDrefreshECC, ebg);
            }
        }

        public bool Contains(IExternalComponent item)
        {
            return list.Contains(item);
        }

        public void CopyTo(IExternalComponent[] array, int arrayIndex)
        {
            list.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        /// <summary>
        /// Refreshes only when an item was actually removed; a missing item returns false and no
        /// view update is sent.
        /// </summary>
        public bool Remove(IExternalComponent item)
        {
            if (list.Remove(item))
            {
                if (!inUpdate)
                {
                    owner.UpdateAllViews(UpdateAction.UIDrefreshECC, ebg);
                }
                return true;
            }
            return false;
        }

        #endregion

        #region IEnumerable<IExternalComponent> Members

        /// <summary>
        /// Hands out the live list's enumerator, so changing the collection while iterating makes
        /// the enumerator throw.
        /// </summary>
        public IEnumerator<IExternalComponent> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }

        #endregion

    }
}
