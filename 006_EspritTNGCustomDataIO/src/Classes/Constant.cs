/*
 * Models a keyed integer constant with captions per culture, owned by a CustomSetting through
 * ParentCustomSetting. Captions live in one dictionary keyed by culture id, and CultureId is read
 * from the parent chain on every access, so the same object shows a different caption once it is
 * attached or the culture changes. Setting Caption also notifies the parent setting. XML output
 * writes Key, then the captions sorted by culture, then Value. Reading overlays only the elements
 * it finds on top of the current state.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Text;

namespace EspritTNGCustomDataIO.Classes
{
    [Serializable]
    public sealed class Constant : _CustomDataItem, ILocalizable
    {
        #region fields

        private string _key;
        private readonly Dictionary<string, string> _captions = new Dictionary<string, string>();
        private int _value;
        private CustomSetting _parentCustomSetting;

        #endregion

        #region constructors

        public Constant()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each new constant gets its
            // own key until ReadFromXML or the setter replaces it.
            this._key = Guid.NewGuid().ToString("N");
            // Seeds the entry that the Caption setter writes while CultureId is "", which is the
            // case for a constant with no parent; GetElement then has at least this caption to
            // write.
            this._captions[""] = "";
            Value = 0;
        }

        #endregion

        #region properties

        public string Key
        {
            get { return this._key; }
            set { this._key = value; this.OnPropertyChanged("Key"); }
        }

        internal IDictionary<string, string> AllCaptions
        {
            get { return this._captions; }
        }

        public string Caption
        {
            get { return GetLocalizedValue(_captions, CultureId); }
            set
            {
                // Writes under the current culture only. With no parent, CultureId is "", so this
                // overwrites the default entry.
                _captions[CultureId] = value;
                OnPropertyChanged("Caption");
                // Skipped when the constant is not attached to a setting.
                ParentCustomSetting?.UserDefinedEnumChanged();
            }
        }

        /// <summary>
        /// False means the dictionary holds no entry for the current non-empty culture.
        /// </summary>
        public bool CaptionIsLocalized => CultureId == "" || _captions.ContainsKey(CultureId);

        public int Value
        {
            get { return this._value; }
            set { this._value = value; this.OnPropertyChanged("Value"); }
        }

        internal CustomSetting ParentCustomSetting
        {
            get { return _parentCustomSetting; }
            set { _parentCustomSetting = value; }
        }

        /// <summary>
        /// converts this object in an XML element
        /// </summary>
        public override XElement GetElement()
        {
            XElement elt = CreateElement();

            elt.AddData(this, "Key");
            // Sorting by culture id keeps the output independent of insertion order; for example
            // "en", "" and "de" are written as "", "de", "en".
            foreach (var caption in _captions.OrderBy(v => v.Key))
            {
                elt.Add(new XElement(CustomData.XNS + "Caption", new XAttribute("lang", caption.Key), caption.Value));
            }
            elt.AddData(this, "Value");

            return elt;
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            if (elt.TryFindElement(nsmgr, "c:Key", out string key))
            {
                _key = key;
            }
            if (elt.TryFindElement(nsmgr, "c:Caption", out IEnumerable<XmlElement> captions))
            {
                foreach (XmlElement caption in captions)
                {
                    // Captions are merged into the dictionary, not replacing it. A Caption with no
                    // lang attribute gives "" from GetAttribute, so it overwrites the default
                    // entry.
                    _captions[caption.GetAttribute("lang")] = caption.InnerText;
                }
            }

            // A missing or unparsed Value element keeps the current value.
            if (elt.TryFindElement(nsmgr, "c:Value", out int val))
            {
                _value = val;
            }
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitConstant(this);
        }

        #endregion
        
        #region Localization

        /// <summary>
        /// Called when culture changed, to change notify the UI to update displayed captions
        /// Information to UI are localized for current culture if possible or default values if not
        /// </summary>
        public void CultureChanged()
        {
            // Both are raised because both values depend on CultureId.
            OnPropertyChanged("Caption");
            OnPropertyChanged("CaptionIsLocalized");
        }
        /// <summary>
        /// A null parent or category yields "", which selects the default caption entry.
        /// </summary>
        public string CultureId => ParentCustomSetting?.Category?.Owner.CustomSettings.CultureId ?? "";
        public bool HasCultureId => !string.IsNullOrEmpty(CultureId);
        #endregion
    }
}
