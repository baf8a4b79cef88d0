namespace EspritTNGCustomDataIO.Classes
{
	using System.Linq;
	using System.Text;
	using System.Xml;
	using System.Xml.Linq;
    using Enums;
    using Extensions;

    /// <summary>
    /// DefaultTransformations.
    /// </summary>
    public sealed class DefaultTransformations : _CustomDataItem
    {
        #region fields

        private EspDefaultTransformation _millingZPlus;

        private EspDefaultTransformation _millingXYZ;

        private EspDefaultTransformation _millingTilted;

        private EspDefaultTransformation _wrapMilling;

        private EspDefaultTransformation _fiveAxisMilling;

        private EspDefaultTransformation _turning;

        private EspDefaultTransformation _edm;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultTransformations"/> class.
        /// </summary>
        public DefaultTransformations()
        {
            // Every entry starts Undefined, so a new instance writes an element with no children.
            MillingZplus = EspDefaultTransformation.Undefined;
            MillingXYZ = EspDefaultTransformation.Undefined;
            MillingTilted = EspDefaultTransformation.Undefined;
            WrapMilling = EspDefaultTransformation.Undefined;
            FiveAxisMilling = EspDefaultTransformation.Undefined;
            Turning = EspDefaultTransformation.Undefined;
            Edm = EspDefaultTransformation.Undefined;
        }
        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the milling z plus.
        /// </summary>
        /// <value>
        /// The milling z plus.
        /// </value>
        public EspDefaultTransformation MillingZplus
        {
            get { return _millingZPlus; }
            set
            {
                _millingZPlus = value;
                OnPropertyChanged("MillingZplus");
            }
        }


        /// <summary>
        /// Gets or sets the milling xyz.
        /// </summary>
        /// <value>
        /// The milling xyz.
        /// </value>
        public EspDefaultTransformation MillingXYZ
        {
            get { return _millingXYZ; }
            set
            {
                _millingXYZ = value;
                OnPropertyChanged("MillingXYZ");
            }
        }

        /// <summary>
        /// Gets or sets the milling tilted.
        /// </summary>
        /// <value>
        /// The milling tilted.
        /// </value>
        public EspDefaultTransformation MillingTilted
        {
            get { return _millingTilted; }
            set
            {
                _millingTilted = value;
                OnPropertyChanged("MillingTilted");
            }
        }

        /// <summary>
        /// Gets or sets the wrap milling.
        /// </summary>
        /// <value>
        /// The wrap milling.
        /// </value>
        public EspDefaultTransformation WrapMilling
        {
            get { return _wrapMilling; }
            set
            {
                _wrapMilling = value;
                OnPropertyChanged("WrapMilling");
            }
        }

        /// <summary>
        /// Gets or sets the five axis milling.
        /// </summary>
        /// <value>
        /// The five axis milling.
        /// </value>
        public EspDefaultTransformation FiveAxisMilling
        {
            get { return _fiveAxisMilling; }
            set
            {
                _fiveAxisMilling = value;
                OnPropertyChanged("FiveAxisMilling");
            }
        }

        /// <summary>
        /// Gets or sets the turning.
        /// </summary>
        /// <value>
        /// The turning.
        /// </value>
        public EspDefaultTransformation Turning
        {
            get { return _turning; }
            set
            {
                _turning = value;
                OnPropertyChanged("Turning");
            }
        }

        /// <summary>
        /// Gets or sets the EDM.
        /// </summary>
        /// <value>
        /// The EDM.
        /// </value>
        public EspDefaultTransformation Edm
        {
            get { return _edm; }
            set
            {
                _edm = value;
                OnPropertyChanged("Edm");
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Gets the XML element.
        /// </summary>
        /// <returns>an XElement</returns>
        public override XElement GetElement()
        {
            // Skipping Undefined values keeps unset entries out of the file. Reading such a file
            // leaves them Undefined, so a save and load gives back the same values.
            var element = CreateElement();

            if (MillingZplus != EspDefaultTransformation.Undefined)
                element.AddData(this, "MillingZplus");
            if (MillingXYZ != EspDefaultTransformation.Undefined)
                element.AddData(this, "MillingXYZ");
            if (MillingTilted != EspDefaultTransformation.Undefined)
                element.AddData(this, "MillingTilted");
            if (WrapMilling != EspDefaultTransformation.Undefined)
                element.AddData(this, "WrapMilling");
            if (FiveAxisMilling != EspDefaultTransformation.Undefined)
                element.AddData(this, "FiveAxisMilling");
            if (Turning != EspDefaultTransformation.Undefined)
                element.AddData(this, "Turning");
            if (Edm != EspDefaultTransformation.Undefined)
                element.AddData(this, "Edm");

            return element;
        }

        /// <summary>
        /// Reads from XML.
        /// </summary>
        /// <param name="elt">The XML element to read from.</param>
        /// <param name="nsmgr">The XmlNamespaceManager.</param>
        /// <param name="errors">A string containing any error messages.</param>
        /// <param name="preV1"><c>true</c> if the version of the XML is pre-V1.</param>
        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            // Fields are assigned directly, so loading raises no property change events. An
            // element missing from the XML leaves that field at its current value, Undefined on a
            // new instance.
            EspDefaultTransformation req;
            if (elt.TryFindElement(nsmgr, "c:MillingZplus", out req))
                _millingZPlus = req;
            if (elt.TryFindElement(nsmgr, "c:MillingXYZ", out req))
                _millingXYZ = req;
            if (elt.TryFindElement(nsmgr, "c:MillingTilted", out req))
                _millingTilted = req;
            if (elt.TryFindElement(nsmgr, "c:WrapMilling", out req))
                _wrapMilling = req;
            if (elt.TryFindElement(nsmgr, "c:FiveAxisMilling", out req))
                _fiveAxisMilling = req;
            if (elt.TryFindElement(nsmgr, "c:Turning", out req))
                _turning = req;
            // This reads a child named Edm of type EspDefaultTransformation. It is separate from
            // the Edm section read by Data.
            if (elt.TryFindElement(nsmgr, "c:Edm", out req))
                _edm = req;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitDefaultTransformations(this);
        }
        #endregion
    }
}
