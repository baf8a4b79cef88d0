/*
 * Models coolant type settings as a fixed tree: CoolantTypes holds a standard group and a custom
 * group, and the custom group holds exactly ten CoolantType slots. Each slot stores an active flag
 * and a description under a name fixed at construction. GetElement and ReadFromXML use that same
 * name for the XML element, so written data finds its slot again on reading. Reading is driven by
 * the existing slots: each looks up its own child element, and unknown elements are ignored.
 * Accept walks the tree in a fixed order: the parent first, then Standard, then Custom, then
 * Custom1 to Custom10.
 */
using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Classes;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Name is get-only, so a slot's XML element name cannot change after construction.
    /// </summary>
    public class CoolantType : _CustomDataItem
    {
        #region constructors

        public CoolantType(string name)
        {
            Name = name;
            Active = false;
            Description = null;
        }

        #endregion

        #region properties

        public string Name { get; }

        public bool Active { get; set; }

        public string Description { get; set; }

        #endregion

        #region methods

        public override XElement GetElement()
        {
            // Attributes are written only when they differ from the defaults, so an inactive slot
            // with no description becomes a bare element.
            var elt = CreateElement(Name);
            if (Active)
                elt.SetAttributeValue("active", "true");
            if (!string.IsNullOrEmpty(Description))
                elt.SetAttributeValue("description", Description);

            return elt;
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            // A missing attribute is read as "false". bool.Parse is case-insensitive ("True"
            // works) but throws FormatException for text such as "1".
            Active = bool.Parse(elt.GetAttributeNode("active")?.Value ?? "false");
            // A missing attribute gives null. Because an empty description is never written, ""
            // reads back as null.
            Description = elt.GetAttributeNode("description")?.Value;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitCoolantType(this);
        }

        #endregion
    }


    /// <summary>
    /// Aggregates the two coolant groups under one element.
    /// </summary>
    public sealed class CoolantTypes : _CustomDataItem
    {
        #region constructors
        
        public CoolantTypes()
        {
            // Both groups are created up front and have private setters, so ReadFromXML and Accept
            // call into them without null checks.
            Standard = new StandardCoolantTypes();
            Custom = new CustomCoolantTypes();
        }
        
        #endregion

        #region properties

        public StandardCoolantTypes Standard { get; private set; }

        public CustomCoolantTypes Custom { get; private set; }

        #endregion

        #region methods

        public override XElement GetElement()
        {
            XElement elt = CreateElement();
            elt.AddData(this, "Standard");
            elt.AddData(this, "Custom");
            return elt;
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            // A missing group element leaves that group at its constructor defaults.
            if (elt.TryFindElement(nsmgr, "c:Standard", out XmlElement standard))
                Standard.ReadFromXML(standard, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, "c:Custom", out XmlElement custom))
                Custom.ReadFromXML(custom, nsmgr, errors, preV1);
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            // The order is the base visit, this object, Standard and then Custom; a visitor that
            // relies on this order breaks if it is changed.
            base.Accept(visitor);
            visitor.VisitCoolantTypes(this);
            Standard.Accept(visitor);
            Custom.Accept(visitor);
        }
        #endregion
    }

    /// <summary>
    /// Holds ten custom coolant slots with fixed names Custom1 to Custom10.
    /// </summary>
    public class CustomCoolantTypes : _CustomDataItem
    {
        #region constructors

        public CustomCoolantTypes()
        {
            // These names are the element names for both writing and reading; renaming one makes
            // previously written data for that slot unreadable.
            Custom1 = new CoolantType("Custom1");
            Custom2 = new CoolantType("Custom2");
            Custom3 = new CoolantType("Custom3");
            Custom4 = new CoolantType("Custom4");
            Custom5 = new CoolantType("Custom5");
            Custom6 = new CoolantType("Custom6");
            Custom7 = new CoolantType("Custom7");
            Custom8 = new CoolantType("Custom8");
            Custom9 = new CoolantType("Custom9");
            Custom10 = new CoolantType("Custom10");
        }

        #endregion

        #region properties

        public CoolantType Custom1 { get; }
        public CoolantType Custom2 { get; }
        public CoolantType Custom3 { get; }
        public CoolantType Custom4 { get; }
        public CoolantType Custom5 { get; }
        public CoolantType Custom6 { get; }
        public CoolantType Custom7 { get; }
        public CoolantType Custom8 { get; }
        public CoolantType Custom9 { get; }
        public CoolantType Custom10 { get; }

        #endregion

        #region methods

        public override XElement GetElement()
        {
            // The element is named "Custom" explicitly, matching the "c:Custom" lookup in
            // CoolantTypes.ReadFromXML.
            XElement e = CreateElement("Custom");
            e.AddData(Custom1);
            e.AddData(Custom2);
            e.AddData(Custom3);
            e.AddData(Custom4);
            e.AddData(Custom5);
            e.AddData(Custom6);
            e.AddData(Custom7);
            e.AddData(Custom8);
            e.AddData(Custom9);
            e.AddData(Custom10);
            return e;
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            // Each slot looks up its own element by name with the "c:" prefix; an absent element
            // keeps that slot's current values. The out variable custom is reused for every
            // lookup.
            if (elt.TryFindElement(nsmgr, $"c:{Custom1.Name}", out XmlElement custom))
                Custom1.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom2.Name}", out custom))
                Custom2.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom3.Name}", out custom))
                Custom3.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom4.Name}", out custom))
                Custom4.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom5.Name}", out custom))
                Custom5.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom6.Name}", out custom))
                Custom6.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom7.Name}", out custom))
                Custom7.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom8.Name}", out custom))
                Custom8.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom9.Name}", out custom))
                Custom9.ReadFromXML(custom, nsmgr, errors, preV1);
            if (elt.TryFindElement(nsmgr, $"c:{Custom10.Name}", out custom))
                Custom10.ReadFromXML(custom, nsmgr, errors, preV1);
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            // The slots are visited after the group itself, in order from Custom1 to Custom10.
            visitor.VisitCustomCoolantTypes(this);
            Custom1.Accept(visitor);
            Custom2.Accept(visitor);
            Custom3.Accept(visitor);
            Custom4.Accept(visitor);
            Custom5.Accept(visitor);
            Custom6.Accept(visitor);
            Custom7.Accept(visitor);
            Custom8.Accept(visitor);
            Custom9.Accept(visitor);
            Custom10.Accept(visitor);
        }

        #endregion
    }
}
