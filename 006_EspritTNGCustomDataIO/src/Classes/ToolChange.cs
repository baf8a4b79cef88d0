using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Annotations;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// Configuration for "Tool Change" movements (executed with "Tool Changes" or "Start Program" buttons)
    /// </summary>
    public sealed class ToolChange : _CustomDataItem
    {
        #region Private fields

        private bool _automatic;

        #endregion

        /// <inheritdoc />
        public ToolChange()
        {
            _automatic = false;

            ToolChangeAxes = new ObservableCollection<ToolChangeAxis>();
            // Adding or removing an axis raises DataChanged through the base handler; edits inside
            // an axis notify through that axis's own setters.
            ToolChangeAxes.CollectionChanged += OnCollectionChanged;

            ToolChangePosition = new ToolChangePosition();
        }

        /// <summary>
        /// When true it will do the tool change move when a tool was selected, like a M6 command
        /// </summary>
        public bool Automatic
        {
            get { return _automatic; }
            set { _automatic = value; OnPropertyChanged("Automatic"); }
        }

        /// <summary>
        /// Up to four axes
        /// </summary>
        public ObservableCollection<ToolChangeAxis> ToolChangeAxes { get; }

        /// <summary>
        /// Individual X, Y, Z configurations
        /// </summary>
        public ToolChangePosition ToolChangePosition { get; private set; }

        public override XElement GetElement()
        {
            XElement element = CreateElement();

            element.AddData(this, "Automatic", null);

            // order and names are required by the schema!

            element.AddData(this, "ToolChangeAxes", null);
            // The position is written as its own nested element after the axes; that order follows
            // the schema.
            element.AddData(ToolChangePosition);

            return element;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitToolChange(this);

            // Visiting order is this item, then each axis in collection order, then the position.
            foreach (ToolChangeAxis tca in ToolChangeAxes)
                tca.Accept(visitor);

            if (ToolChangePosition != null) ToolChangePosition.Accept(visitor);
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
        {
            bool bValue;
            // The field is set directly, so loading fires no change events; a missing element
            // keeps the current value.
            if (elt.TryFindElement(nsmgr, "c:Automatic", out bValue))
                _automatic = bValue;

            // ############## ToolChangeAxes ##################
            System.Collections.Generic.IEnumerable<XmlElement> children;
            // Read axes are appended rather than replacing the collection, so reading into an
            // instance that already holds axes keeps them. Each Add raises DataChanged unless it
            // is suspended.
            if (elt.TryFindElement(nsmgr, "c:ToolChangeAxes/c:ToolChangeAxis", out children))
                foreach (var childElm in children)
                {
                    var newItem = new ToolChangeAxis();
                    newItem.ReadFromXML(childElm, nsmgr, errors, preV1);
                    ToolChangeAxes.Add(newItem);
                }
            // ############## ToolChangePosition ##################
            XmlElement nodeElm;
            if (elt.TryFindElement(nsmgr, "c:ToolChangePosition", out nodeElm))
            {
                // A fresh instance replaces the old position only when the element exists;
                // otherwise the constructor's X, Y, Z Home defaults stay. The private setter
                // raises no event.
                ToolChangePosition = new ToolChangePosition();
                ToolChangePosition.ReadFromXML(nodeElm, nsmgr, errors, preV1);
            }
        }
    }
}
