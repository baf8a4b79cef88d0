/*
 * Holds an axial feedrate limitation, a mode and an interpolation factor, as a custom data item.
 * Its setters raise change notifications, GetElement writes both values as child elements named
 * after the properties, and ReadFromXML reads them back from the c: namespace.
 */
using System.Xml;
using System.Xml.Linq;
using System.Text;
using EspritTNGCustomDataIO.Enums;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Axial feedrate limitation based on rotational velocity.
    /// </summary>
    public sealed class AxialFeedrate : _CustomDataItem
    {
        private EspAxialFeedrateMode _axialFeedrateMode;
        private double _axialFeedrateInterpolationFactor;

        /// <summary>
        /// These defaults stay in place for any value that ReadFromXML does not find:
        /// AxialOnlyMovement and a factor of 0.5.
        /// </summary>
        public AxialFeedrate()
        {
            _axialFeedrateMode = EspAxialFeedrateMode.AxialOnlyMovement;
            _axialFeedrateInterpolationFactor = 0.5;
        }

        /// <summary>
        /// Gets or sets how the axial feedrate is limited.
        /// </summary>
        public EspAxialFeedrateMode AxialFeedrateMode
        {
            get
            {
                return _axialFeedrateMode;
            }
            set
            {
                _axialFeedrateMode = value;
                OnPropertyChanged(nameof(AxialFeedrateMode));
            }
        }

        /// <summary>
        /// Gets or sets the factor between AnyNonLateralMovement (0) and AxialOnlyMovement (1) used by the Interpolate mode.
        /// </summary>
        public double AxialFeedrateInterpolationFactor
        {
            get
            {
                return _axialFeedrateInterpolationFactor;
            }
            set
            {
                _axialFeedrateInterpolationFactor = value;
                OnPropertyChanged(nameof(AxialFeedrateInterpolationFactor));
            }
        }

        public override XElement GetElement()
        {
            XElement root = CreateElement();
            // The element names come from nameof, the same names ReadFromXML looks for, so
            // renaming a property changes the file format both ways.
            root.AddData(this, nameof(AxialFeedrateMode));
            root.AddData(this, nameof(AxialFeedrateInterpolationFactor));
            return root;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            // The base visit runs before the type-specific one.
            base.Accept(visitor);
            visitor.VisitAxialFeedrate(this);
        }

        public override void ReadFromXML(System.Xml.XmlElement elt, System.Xml.XmlNamespaceManager nsmgr,
            StringBuilder errors, bool preV1)
        {
            EspAxialFeedrateMode mode;
            // When the element is found, the field is set directly, so reading raises no
            // PropertyChanged notifications; when it is not found, the field keeps its value.
            if (elt.TryFindElement(nsmgr, $"c:{nameof(AxialFeedrateMode)}", out mode))
            {
                this._axialFeedrateMode = mode;
            }
            double factor;
            if (elt.TryFindElement(nsmgr, $"c:{nameof(AxialFeedrateInterpolationFactor)}", out factor))
            {
                this._axialFeedrateInterpolationFactor = factor;
            }
        }
    }
}
