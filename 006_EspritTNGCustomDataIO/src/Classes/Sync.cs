using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Annotations;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Defines a group of synchronized axes.
    /// </summary>
    public sealed class Sync : _CustomDataItem
    {
        #region Private fields

        private uint _startNumber;

        private uint _endNumber;

        private uint _increment;

        #endregion 

        /// <summary>
        /// Constructor
        /// </summary>
        public Sync()
        {
            // These defaults stay in place for any of the three elements a file leaves out,
            // because ReadFromXML overwrites only the values it finds.
            _startNumber = 100;
            _endNumber = 200;
            _increment = 1;
        }

        /// <summary>
        /// Gets or sets the first "M" code that starts the synchronized axis group.
        /// </summary>
        public uint StartNumber
        {
            get { return _startNumber; }
            set
            {
                _startNumber = value;
                OnPropertyChanged("StartNumber");
            }
        }

        /// <summary>
        /// Gets or sets the second "M" code that eventually ends the synchronized axis group (next axis begins synchronized axis group).
        /// </summary>
        public uint EndNumber
        {
            get { return _endNumber; }
            set
            {
                _endNumber = value;
                OnPropertyChanged("EndNumber");
            }
        }

        /// <summary>
        /// Gets or sets the increment of the "M" code.
        /// </summary>
        public uint Increment
        {
            get { return _increment; }
            set
            {
                _increment = value;
                OnPropertyChanged("Increment");
            }
        }

        /// <summary>
        /// Returns a new XElement for this instance.
        /// </summary>
        public override XElement GetElement()
        {
            XElement elt = CreateElement();

            // The property name strings here and the element names in ReadFromXML must stay in
            // step, or a saved value is not read back.
            elt.AddData(this, "StartNumber", null);
            elt.AddData(this, "EndNumber", null);
            elt.AddData(this, "Increment", null);

            return elt;
        }

        /// <summary>
        /// Reads the properties from the specified element.
        /// </summary>
        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
        {
            uint iValue;

            // Writes the backing fields directly, so loading raises neither PropertyChanged nor
            // DataChanged; a missing element keeps the current value.
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "StartNumber"), out iValue))
                _startNumber = iValue;

            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "EndNumber"), out iValue))
                _endNumber = iValue;

            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "Increment"), out iValue))
                _increment = iValue;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            // The generic item visit runs before the Sync-specific one, which matches the order
            // used by the other items.
            base.Accept(visitor);
            visitor.VisitSync(this);
        }
    }
}
