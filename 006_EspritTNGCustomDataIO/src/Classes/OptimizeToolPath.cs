using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Enums;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Toolpath optimization control for using the HSMTool or RapidMove postprocessing features to compute better feed rates and insert code for high-performance cutting or redundant point removal.
    /// </summary>
    public sealed class OptimizeToolPath : _CustomDataItem
    {
        private EspToolpathOptimizationType _mode;
        private double _tolerance;
        private double _toleranceInch;

        /// <summary>
        /// Constructor
        /// </summary>
        public OptimizeToolPath()
        {
            // Tolerance and ToleranceInch keep their values whatever Mode is set to, and both are
            // always written.
            _mode = EspToolpathOptimizationType.Segments;
            _tolerance = 0.01;
            _toleranceInch = 0.001;
        }

        /// <summary>
        /// Gets or sets the mode for optimizing the toolpath. One of the EspToolpathOptimizationType enumeration values.
        /// </summary>
        public EspToolpathOptimizationType Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                _mode = value;
                OnPropertyChanged(nameof(Mode));
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for optimizing the toolpath in metric (document) units.
        /// This is only used if Mode is set to EspToolpathOptimizationModeEnum.EspToolpathOptimizationModeTolerance.
        /// </summary>
        public double Tolerance
        {
            get
            {
                return _tolerance;
            }
            set
            {
                _tolerance = value;
                OnPropertyChanged(nameof(Tolerance));
            }
        }

        /// <summary>
        /// Gets or sets the tolerance for optimizing the toolpath in imperial (document) units. 
        /// This is only used if Mode is set to EspToolpathOptimizationModeEnum.EspToolpathOptimizationModeTolerance.
        /// </summary>
        public double ToleranceInch
        {
            get
            {
                return _toleranceInch;
            }
            set
            {
                _toleranceInch = value;
                OnPropertyChanged(nameof(ToleranceInch));
            }
        }

        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();
            
            // All three values are written in this order every time, whatever the mode.
            root.AddData(this, nameof(Mode));
            root.AddData(this, nameof(Tolerance));
            root.AddData(this, nameof(ToleranceInch));

            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitOptimizeToolPath(this);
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
            EspToolpathOptimizationType mode;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(Mode)}", out mode))
            {
                // The fields are set directly while reading, so no PropertyChanged is raised and
                // Mode is not checked against the enumeration.
                this._mode = mode;
            }

            double data;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(Tolerance)}", out data))
            {
                this._tolerance = data;
            }

            if (elt.TryFindElement(nsmgr, $"c:{nameof(ToleranceInch)}", out data))
            {
                this._toleranceInch = data;
            }

        }
    }
}
