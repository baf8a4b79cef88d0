using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Enums;
namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Represents system settings values used for linking moves, such as retracts, plunges and rapids.
    /// </summary>
    public sealed class Links : _CustomDataItem
    {
        private double _safetyDistance;
        private double _safetyDistanceInch;
        private double _fastFeedrate;
        private double _fastFeedrateInch;

        /// <summary>
        /// Constructor
        /// </summary>
        public Links()
        {
            // Metric and imperial values are kept separately and never converted into each other;
            // 1 and 0.1 are independent defaults.
            _safetyDistance = 1;
            _safetyDistanceInch = 0.1;
            _fastFeedrate = 5000;
            _fastFeedrateInch = 200;
            this.Configuration = new Configuration();
        }

        /// <summary>
        /// specifies the safety distance between parts of the cutting tool and all items in the workpiece setup. 
        /// The distance is added to individual safety distances of toolpaths, tools, holders, and fixtures. 
        /// The value is defined in metric (document) units.
        /// </summary>
        public double SafetyDistance
        {
            get { return this._safetyDistance; }
            set
            {
                this._safetyDistance = value;
                this.OnPropertyChanged(nameof(SafetyDistance));
            }
        }

        /// <summary>
        /// specifies the safety distance between parts of the cutting tool and all items in the workpiece setup. 
        /// The distance is added to individual safety distances of toolpaths, tools, holders, and fixtures. 
        /// The value is defined in imperial (document) units.
        /// </summary>
        public double SafetyDistanceInch
        {
            get { return this._safetyDistanceInch; }
            set
            {
                this._safetyDistanceInch = value;
                this.OnPropertyChanged(nameof(SafetyDistanceInch));
            }
        }

        /// <summary>
        /// specifies the traverse rate. It is used when there is no traverse feedrate assigned to the respective tool. 
        /// The value is defined in metric (document) units.
        /// </summary>
        public double FastFeedrate
        {
            get { return this._fastFeedrate; }
            set
            {
                this._fastFeedrate = value;
                this.OnPropertyChanged(nameof(FastFeedrate));
            }
        }

        /// <summary>
        /// specifies the traverse rate. It is used when there is no traverse feedrate assigned to the respective tool. 
        /// The value is defined in imperial (document) units.
        /// </summary>
        public double FastFeedrateInch
        {
            get { return this._fastFeedrateInch; }
            set
            {
                this._fastFeedrateInch = value;
                this.OnPropertyChanged(nameof(FastFeedrateInch));
            }
        }

        /// <summary>
        /// Gets the configuration
        /// </summary>
        public Configuration Configuration { get; }

        /// <summary>
        /// Gets the XElement for this item
        /// </summary>
        /// <returns>The XElement</returns>		
        public override XElement GetElement()
        {
            XElement root = CreateElement();

            root.AddData(this, nameof(SafetyDistance));
            root.AddData(this, nameof(SafetyDistanceInch));
            root.AddData(this, nameof(FastFeedrate));
            root.AddData(this, nameof(FastFeedrateInch));
            root.AddData(this.Configuration);

            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitLinks(this);
            // Configuration is visited after this item, so a visitor sees the parent before its
            // child.
            this.Configuration.Accept(visitor);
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
            double data;
            // Values are written to the fields directly, so reading raises no PropertyChanged for
            // them.
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "SafetyDistance"), out data))
            {
                this._safetyDistance = data;
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "SafetyDistanceInch"), out data))
            {
                this._safetyDistanceInch = data;
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "FastFeedrate"), out data))
            {
                this._fastFeedrate = data;
            }
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "FastFeedrateInch"), out data))
            {
                this._fastFeedrateInch = data;
            }

            XmlElement conf; 
            // Both the singular "Configuration" and the plural "Configurations" element names are
            // accepted; the singular one is tried first and wins if both exist.
            if (elt.TryFindElement(nsmgr, string.Format("c:{0}", "Configuration"), out conf) || 
                elt.TryFindElement(nsmgr, "c:Configurations", out conf))
            {
                // Configuration is created in the constructor and is never replaced, so reading
                // fills the existing instance in place.
                Configuration.ReadFromXML(conf, nsmgr, errors, preV1);
            }

        }

    }
}
