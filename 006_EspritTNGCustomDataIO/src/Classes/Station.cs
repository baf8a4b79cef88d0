using System.Xml;
using System.Xml.Linq;
using System.Text;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Holds the data of a machine station
    /// </summary>
    public sealed class Station : _CustomDataItem
    {
        private int _number;
        private string _nodeName;

        /// <summary>
        /// Constructor
        /// </summary>
        public Station()
        {
            // NodeName starts as null, unlike most string properties here, which start with a
            // value.
            _number = 0;
            _nodeName = null;
            ToolChange = new ToolChange();
        }

        /// <summary>
        /// Gets / Sets a number for the machining station. Ten machining stations are provided.
        /// </summary>
        public int Number
        {
            get { return _number; }
            set
            {
                _number = value;
                OnPropertyChanged(nameof(Number));
            }
        }

        /// <summary>
        /// Gets / Sets an identifier that is used to store the NC-Code of the relevant machining station.
        /// </summary>
        public string NodeName
        {
            get { return _nodeName; }
            set
            {
                _nodeName = value;
                OnPropertyChanged(nameof(NodeName));
            }
        }

        /// <summary>
        /// Gets an item that controls the way the automatic toolchange is generated.
        /// </summary>
        public ToolChange ToolChange { get; private set; }

        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement elt = CreateElement();

            elt.AddData(this, nameof(Number));
            elt.AddData(this, nameof(NodeName));
            elt.AddData(ToolChange);

            return elt;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitStation(this);
            // ToolChange is set in the constructor and its setter is private, so this check never
            // fails in the shown code.
            if (ToolChange != null)
            ToolChange.Accept(visitor);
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
            int data;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(Number)}", out data))
            {
                // Fields are set directly while reading, so no PropertyChanged is raised and
                // Number is not checked against any range.
                _number = data;
            }
            string stringData;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(NodeName)}", out stringData))
            {
                _nodeName = stringData;
            }

            XmlElement toolChangeElement;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(ToolChange)}", out toolChangeElement))
            {
                // The existing ToolChange is filled in place, not replaced.
                ToolChange.ReadFromXML(toolChangeElement, nsmgr, errors, preV1);
            }
        }
    }
}
