using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Enums;
using EspritTNGCustomDataIO.Annotations;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Work offset (frame) configuration
    /// </summary>
    public sealed class WorkOffsetTransformation : _CustomDataItem
    {
        #region Private fields

        private EspRTCPCoordinateMode _rtcpCoordinateMode;
        private bool _optimizeWorkOffsetRotation;
        private DefaultTransformations _defaultTransformations;

        #endregion

        /// <inheritdoc />
        public WorkOffsetTransformation()
        {
            // Unlike the other items, the constructor goes through the public setters, so each new
            // instance raises DataChanged three times unless it is suspended.
            RTCPCoordinateMode = EspRTCPCoordinateMode.Fixed;
            OptimizeWorkOffsetRotation = true;

            DefaultTransformations = new DefaultTransformations();
        }

        /// <summary>
        /// Defines work offset (frame) transformation behavior, either "Fixed" or "Rotate With Part"
        /// </summary>
        public EspRTCPCoordinateMode RTCPCoordinateMode
        {
            get { return _rtcpCoordinateMode; }
            set { _rtcpCoordinateMode = value; OnPropertyChanged("RTCPCoordinateMode"); }
        }

        /// <summary>
        /// Associated with RTCPCoordinateMode = RotateWithPart. If false, solution selection might reverse the machine if there are redundant solutions.
        /// </summary>
        public bool OptimizeWorkOffsetRotation
        {
            get { return _optimizeWorkOffsetRotation; }
            set { _optimizeWorkOffsetRotation = value; OnPropertyChanged("OptimizeWorkOffsetRotation"); }
        }

        /// <summary>
        /// Defines the default transformation for each multi axis operation no matter which type was used
        /// </summary>
        public DefaultTransformations DefaultTransformations
        {
            get { return _defaultTransformations; }
            set { _defaultTransformations = value; OnPropertyChanged("DefaultTransformations"); }
        }

        public override XElement GetElement()
        {
            XElement element = CreateElement();

            // order and names are required by the schema!

            element.AddData(this, "RTCPCoordinateMode", null);
            // Schema order: the two scalar values come first, then the nested
            // DefaultTransformations element.
            element.AddData(this, "OptimizeWorkOffsetRotation", null);

            element.AddData(DefaultTransformations);

            return element;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitWorkOffsetTransformation(this);

            // Relies on DefaultTransformations being non-null; the constructor always assigns one,
            // but the public setter accepts any value.
            DefaultTransformations.Accept(visitor);
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
        {
            EspRTCPCoordinateMode eValue;
            // Scalars are written to their fields directly, so reading them raises no events; a
            // missing element keeps the current value.
            if (elt.TryFindElement(nsmgr, "c:RTCPCoordinateMode", out eValue))
                _rtcpCoordinateMode = eValue;

            bool bValue;
            if (elt.TryFindElement(nsmgr, "c:OptimizeWorkOffsetRotation", out bValue))
                _optimizeWorkOffsetRotation = bValue;

            // ############## DefaultTransformations ##################
            XmlElement nodeElt;
            if (elt.TryFindElement(nsmgr, "c:DefaultTransformations", out nodeElt))
            {
                // This goes through the public setter, so finding the element raises DataChanged
                // unless suspended; without the element the current instance stays.
                DefaultTransformations = new DefaultTransformations();
                DefaultTransformations.ReadFromXML(nodeElt, nsmgr, errors, preV1);
            }
        }
    }
}
