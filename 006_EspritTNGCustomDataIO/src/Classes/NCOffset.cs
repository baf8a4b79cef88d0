using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Enums;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Holds the output data for the system setting "NC_OFFS" for NC-Code.
    /// </summary>
    public sealed class NCOffset : _CustomDataItem
    {
        private EspNCOffsetSimulationType _simulationMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public NCOffset()
        {
            // This is the default used when the XML has no SimulationMode element.
            _simulationMode = EspNCOffsetSimulationType.AlongLeadInOut;
        }

        /// <summary>
        /// Gets / Sets the SimulationMode. Defines the tool radius compensation for toolpaths. If "None" is selected, 
        /// no compensation is used but the geometry of the workpiece is adjusted by explicit movements of the tool.
        /// </summary>
        public EspNCOffsetSimulationType SimulationMode
        {
            get
            {
                return _simulationMode;
            }
            set
            {
                // No enumeration check is made here, so any cast integer is stored as it is.
                _simulationMode = value;
                OnPropertyChanged(nameof(SimulationMode));
            }
        }

        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();

            root.AddData( this, nameof(SimulationMode));

            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitNCOffset(this);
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
            EspNCOffsetSimulationType simulationMode;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(SimulationMode)}", out simulationMode))
            {
                // The field is set directly, so reading raises no PropertyChanged and the value is
                // not checked against the enumeration.
                this._simulationMode = simulationMode;
            }

        }

    }
}
