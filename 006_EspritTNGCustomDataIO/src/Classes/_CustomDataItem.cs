using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Annotations;
using System.Linq;
using System.Collections.Generic;


namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Base class for all custom data items
    /// <para>
    /// An item is notified when new data for it is loaded from an XML file, and is required to create the corresponding XML code that can later be stored in the XML file.
    /// </para>
    /// </summary>
    [Serializable]
    public abstract class _CustomDataItem : INotifyPropertyChanged
    {
        #region Private fields

        /// <summary>
        /// When true, then notify event <see cref="DataChanged"/> will not be sent.
        /// </summary>
        private static bool _dataChangedSuspended;

        #endregion

        /// <summary>
        /// Returns a new XElement for this instance.
        /// </summary>
        public abstract XElement GetElement();

        /// <summary>
        /// Reads the properties from the specified element.
        /// </summary>
        public abstract void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1);

        /// <summary>
        /// Creates an element with the type name of this instance's type.
        /// </summary>
        internal XElement CreateElement()
        {
            // The element name is the runtime type name, so renaming a derived class renames its
            // XML element and stops existing files from matching.
            return new XElement(XName.Get(this.GetType().Name, CustomData.NS));
        }
        internal XElement CreateElement(string localName)
        {
            // For items whose element name differs from their type, such as the X, Y and Z tool
            // change axes.
            return new XElement(XName.Get(localName, CustomData.NS));
        }

        /// <summary>
        /// Accepts a visitor.
        /// </summary>
        internal virtual void Accept(CustomDataVisitor visitor)
        {
            // Every override calls this first, so the generic visit always precedes the
            // type-specific one.
            visitor.Visit_CustomDataItem(this);
        }

        #region Event: DataChanged

        /// <summary>
        /// Is fired when a custom data item changes its data.
        /// </summary>
        public static event EventHandler DataChanged;

        /// <summary>
        /// Suspends firing of the <see cref="DataChanged"/> event.
        /// </summary>
        public static void BeginSuspendDataChanged()
        {
            // The flag is static and not a counter, so it applies to every item at once. With
            // nested Begin/End pairs, the first End already resumes events.
            _dataChangedSuspended = true;
        }

        /// <summary>
        /// Resumes firing of the <see cref="DataChanged"/> event.
        /// </summary>
        public static void EndSuspendDataChanged(bool fireEventNow = true)
        {
            _dataChangedSuspended = false;
            // By default one event is fired to cover any changes made while suspended; pass false
            // to skip it.
            if (fireEventNow) DataChanged?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// Is called on collection changed.
        /// </summary>
        protected void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            // The sender is null and the args are empty, so listeners learn that something changed
            // but not what.
            if (!_dataChangedSuspended) DataChanged?.Invoke(null, EventArgs.Empty);
        }

        #endregion

        #region INotifyPropertyChanged members

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Is raised in each property's setter.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            // PropertyChanged always fires, even while suspended; only DataChanged is held back.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (!_dataChangedSuspended) DataChanged?.Invoke(null, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Returns the name of the type. Used in the "Add object" menu.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }

        /// <summary>
        /// In a dictionary returns a value for a certain culture id (or a suitable fallback).
        /// When the specified culture id is null, will return te fallback value.
        /// </summary>
        protected string GetLocalizedValue(Dictionary<string, string> dictionary, string cultureId)
        {
            // Lookup order is exact id, then language part, then the fallback entries. An empty
            // dictionary yields null, and "any string" depends on dictionary enumeration order.
            string s;

            if (cultureId != null)
            {
                if (dictionary.TryGetValue(cultureId, out s)) return s;

                // try country agnostic culture id
                string[] ascid = cultureId.Split('-');
                // Only ids with exactly one hyphen get the language-only retry: "de-CH" tries
                // "de", but "zh-Hant-TW" splits into 3 parts and skips this step.
                if (ascid.Length == 2)
                {
                    if (dictionary.TryGetValue(ascid[0], out s)) return s;
                }
            }

            // try empty string
            if (dictionary.TryGetValue("", out s)) return s;

            // return any string
            return dictionary.FirstOrDefault().Value;
        }

    }
}
