/*
 * Holds a machine component type and the name of the node that carries it, writes both as child
 * elements of this item's XML element, reads them back from XML, and hands itself to a visitor
 * after the base visit.
 */
using System.Xml;
using System.Xml.Linq;
using System.Text;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Maps a machine component type (such as SPINDLE or TURRET) to the node that carries it.
    /// </summary>
    public sealed class ComponentNode : _CustomDataItem
    {
        private string _type;
        private string _nodeName;

        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }

        public string NodeName
        {
            get
            {
                return _nodeName;
            }
            set
            {
                _nodeName = value;
                OnPropertyChanged(nameof(NodeName));
            }
        }

        public override XElement GetElement()
        {
            XElement root = CreateElement();
            // Type is added before NodeName, so the child elements appear in that order in the
            // output.
            root.AddData(this, nameof(Type));
            root.AddData(this, nameof(NodeName));
            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            // The base visit runs first, then the component-specific visit.
            base.Accept(visitor);
            visitor.VisitComponentNode(this);
        }

        public override void ReadFromXML(System.Xml.XmlElement elt, System.Xml.XmlNamespaceManager nsmgr,
            StringBuilder errors, bool preV1)
        {
            string data;
            // The fields are set directly rather than through the properties, so reading raises no
            // property change notifications, and a missing element leaves that field unchanged.
            if (elt.TryFindElement(nsmgr, $"c:{nameof(Type)}", out data))
            {
                this._type = data;
            }
            if (elt.TryFindElement(nsmgr, $"c:{nameof(NodeName)}", out data))
            {
                this._nodeName = data;
            }
        }
    }
}
