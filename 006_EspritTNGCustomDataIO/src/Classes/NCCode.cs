using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Enums;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Represents an nc code item
    /// </summary>
    public sealed class NCCode : _CustomDataItem
    {
        private EspCoordinateMode _coordinateMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public NCCode()
        {
            _coordinateMode = EspCoordinateMode.Absolute;
        }

        /// <summary>
        /// Gets or sets the default coordinate system used when generating 
        /// NC data from the tool paths. Set to one of the EspCoordinateMode enumeration values. 
        /// </summary>
        public EspCoordinateMode CoordinateMode
        {
            get
            {
                return _coordinateMode;
            }
            set
            {
                // No range check is made here, unlike Edm.EdmMachineType, so any cast integer is
                // accepted.
                _coordinateMode = value;
                OnPropertyChanged(nameof(CoordinateMode));
            }
        }

        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();

            root.AddData(this, nameof(CoordinateMode));

            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitNCCode(this);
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
            EspCoordinateMode coordinateMode;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(CoordinateMode)}", out coordinateMode))
            {
                // The field is set directly, so no PropertyChanged is raised while reading, and
                // the value is not checked against the enumeration.
                this._coordinateMode = coordinateMode;
            }

        }
    }
}
