using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Annotations;
using EspritTNGCustomDataIO.Enums;

//# file: CustomData.xsd

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Individual configuration for X, Y, Z movement
    /// </summary>
    public sealed class ToolChangeXYZ : _CustomDataItem
    {
        #region private fields

        /// <summary>
        /// This is the element name, not the type name, so one class can write three distinct
        /// elements, X, Y and Z.
        /// </summary>
        private readonly string _name;
        private EspToolChangeMovementType _movementType;
        private double? _value;
        private double? _valueInch;
        private bool? _forced;

        #endregion

        /// <summary>
        /// Creates an instance with the specified axis kind.
        /// </summary>
        public ToolChangeXYZ(string name)
        {
            _name = name;
            // New axes start at Home with both values 0 and not forced, though Value, ValueInch
            // and Forced are nullable.
            _movementType = EspToolChangeMovementType.Home;
            _value = 0;
            _valueInch = 0;
            _forced = false;
        }

        /// <summary>
        /// Returns movement defined as Home / Position / Machine / None
        /// </summary>
        public EspToolChangeMovementType MovementType
        {
            get { return _movementType; }
            set { _movementType = value; OnPropertyChanged("MovementType"); }
        }

        /// <summary>
        /// Gets or sets the value used for "Position" MovementType
        /// </summary>
        public double? Value
        {
            get { return _value; }
            set { _value = value; OnPropertyChanged("Value"); }
        }

        /// <summary>
        /// Gets or sets the value used for "Position" MovementType, defined in inches
        /// </summary>
        public double? ValueInch
        {
            get { return _valueInch; }
            set { _valueInch = value; OnPropertyChanged("ValueInch"); }
        }

        /// <summary>
        /// reposition this axis even if it already is at the tool change position
        /// </summary>
        public bool? Forced
        {
            get { return _forced; }
            set { _forced = value; OnPropertyChanged("Forced"); }
        }

        public override XElement GetElement()
        {
            // Uses the axis letter instead of the type name, so the element comes out as X, Y or
            // Z.
            XElement element = CreateElement(_name);

            // order and names are required by the schema!

            element.AddData(this, "MovementType", null);
            // Both values are written as they stand; nothing here converts between them. For
            // example, Value 25.4 pairs with ValueInch 1 only if the caller set both.
            element.AddData(this, "Value", null);
            element.AddData(this, "ValueInch", null);
            element.AddData(this, "Forced", null);

            return element;
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
        {
            EspToolChangeMovementType eValue;
            // Fields are assigned directly, so loading raises no change events.
            if (elt.TryFindElement(nsmgr, "c:MovementType", out eValue))
                _movementType = eValue;

            double? dValue;
            // The two lookups are independent; finding Value but not ValueInch leaves the old
            // ValueInch in place.
            if (elt.TryFindElement(nsmgr, "c:Value", out dValue))
                _value = dValue;
            if (elt.TryFindElement(nsmgr, "c:ValueInch", out dValue))
                _valueInch = dValue;

            bool? bValue;
            if (elt.TryFindElement(nsmgr, "c:Forced", out bValue))
                _forced = bValue;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitToolChangeXYZ(this);
        }

    }
}
