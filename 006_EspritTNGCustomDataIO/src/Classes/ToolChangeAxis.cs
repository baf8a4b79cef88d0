using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Annotations;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Axis configuration for tool changing
    /// </summary>
    public sealed class ToolChangeAxis : _CustomDataItem
    {
        #region Private fields

        private string _nodeName;
        private double _position;
        private bool _solvable;

        #endregion

        /// <summary>
        /// Construct empty instance
        /// </summary>
        public ToolChangeAxis()
        {
            // Defaults are null node name, position 0 and not solvable; each one survives when its
            // element is missing from the file.
            _nodeName = null;
            _position = 0;
            _solvable = false;

        }

        /// <summary>
        /// NodeName in the kinematic tree, max 30 chars
        /// </summary>
        public string NodeName
        {
            get { return _nodeName; }
            set { _nodeName = value; OnPropertyChanged("NodeName"); }
        }

        /// <summary>
        /// Position in this axis defined in mm
        /// </summary>
        public double Position
        {
            get { return _position; }
            set { _position = value; OnPropertyChanged("Position"); }
        }

        /// <summary>
        /// Indicates if this axis should be synchronized with the others to reach the tool change position at the same time.
        /// Axis with non-solvable set to True will be positioned first and the solvable axes will be adapted to reach the
        /// selected position at the same time. Axis with non-solvable set to False will be positioned all at the same time
        /// at the end of the tool change movement, even if they had reached the position earlier.
        /// </summary>
        public bool Solvable
        {
            get { return _solvable; }
            set { _solvable = value; OnPropertyChanged("Solvable"); }
        }

        public override XElement GetElement()
        {
            XElement elt = CreateElement();

            // The order NodeName, Position, Solvable must match the schema. The names must match
            // the lookups in ReadFromXML.
            elt.AddData(this, "NodeName", null);
            elt.AddData(this, "Position", null);
            elt.AddData(this, "Solvable", null);

            return elt;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            // Generic visit first, then the axis-specific one.
            base.Accept(visitor);
            visitor.VisitToolChangeAxis(this);
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
        {
            string sValue;
            // Each value is read on its own and written to its field without events; a missing
            // element leaves that field unchanged.
            if (elt.TryFindElement(nsmgr, "c:NodeName", out sValue))
                _nodeName = sValue;

            double dValue;
            if (elt.TryFindElement(nsmgr, "c:Position", out dValue))
                _position= dValue;

            bool bValue;
            if (elt.TryFindElement(nsmgr, "c:Solvable", out bValue))
                _solvable = bValue;
        }
    }
}
