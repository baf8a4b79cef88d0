using System.Xml;
using System.Xml.Linq;
using System.Text;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Holds all standard machine cooling types
    /// </summary>
    public class StandardCoolantTypes : _CustomDataItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StandardCoolantTypes()
        {
            // Each coolant is built with its own element name; the names must match the ones
            // searched for in ReadFromXML.
            Flood = new CoolantType("Flood");
            Mist = new CoolantType("Mist");
            Spray = new CoolantType("Spray");
            ThroughSpindle = new CoolantType("ThroughSpindle");
            Drip = new CoolantType("Drip");
            AirBlow = new CoolantType("AirBlow");
            AirBlowThroughSpindle = new CoolantType("AirBlowThroughSpindle");
        }

        /// <summary>
        /// Gets coolant value to use in the M-Function.
        /// </summary>
        public CoolantType Flood { get; }

        /// <summary>
        /// Gets coolant value to use in the M-Function.
        /// </summary>
        public CoolantType Mist { get; }

        /// <summary>
        /// Gets coolant value to use in the M-Function.
        /// </summary>
        public CoolantType Spray { get; }

        /// <summary>
        /// Gets coolant value to use in the M-Function.
        /// </summary>
        public CoolantType ThroughSpindle { get; }

        /// <summary>
        /// Gets coolant value to use in the M-Function.
        /// </summary>
        public CoolantType Drip { get; }

        /// <summary>
        /// Gets coolant value to use in the M-Function.
        /// </summary>
        public CoolantType AirBlow { get; }

        /// <summary>
        /// Gets coolant value to use in the M-Function.
        /// </summary>
        public CoolantType AirBlowThroughSpindle { get; }


        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {

            // The element is named "Standard" instead of after the class, so documents must use
            // that name when reading.
            XElement root = CreateElement("Standard");

            root.AddData(Flood);
            root.AddData(Mist);
            root.AddData(Spray);
            root.AddData(ThroughSpindle);
            root.AddData(Drip);
            root.AddData(AirBlow);
            root.AddData(AirBlowThroughSpindle);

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

            XmlElement coolantElement;
            // Coolant elements that are missing keep their defaults, and the ones found are read
            // into the existing instances.
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "Flood"), out coolantElement))
            {
                Flood.ReadFromXML(coolantElement, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "Mist"), out coolantElement))
            {
                Mist.ReadFromXML(coolantElement, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "Spray"), out coolantElement))
            {
                Spray.ReadFromXML(coolantElement, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "ThroughSpindle"), out coolantElement))
            {
                ThroughSpindle.ReadFromXML(coolantElement, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "Drip"), out coolantElement))
            {
                Drip.ReadFromXML(coolantElement, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "AirBlow"), out coolantElement))
            {
                AirBlow.ReadFromXML(coolantElement, nsmgr, errors, preV1);
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "AirBlowThroughSpindle"), out coolantElement))
            {
                AirBlowThroughSpindle.ReadFromXML(coolantElement, nsmgr, errors, preV1);
            }


        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitStandardCoolantTypes(this);
            // Coolants are visited in the same fixed order in which they are written.
            Flood.Accept(visitor);
            Mist.Accept(visitor);
            Spray.Accept(visitor);
            ThroughSpindle.Accept(visitor);
            Drip.Accept(visitor);
            AirBlow.Accept(visitor);
            AirBlowThroughSpindle.Accept(visitor);
        }
    }
}
