using System.Collections.ObjectModel;
using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Annotations;
using EspritTNGCustomDataIO.Classes;

namespace EspritTNGCustomDataIO.Classes
{
    /// <summary>
    /// A turret is used to define a linear tool magazine with stations. It is represented by a rail and it uses one axis to move.
    /// There can be up to 3 turrets; one for each: Positioner1, Positioner2, and the main Machine Tool.
    /// When a tool pocket is set as "Attached to turret" in the ToolMagazine custom data, it must correspond to a station defined in one of these turrets.
    /// When a tool is in a pocket attached to a turret, it is positioned in the chosen station of the turret.
    /// The number of toolo selected using the command is not put in the tool holder, as with ToolMagazine tools.
    /// </summary>
    public sealed class Turret : _CustomDataItem
    {
        #region Private fields

        /// <summary>
        /// The name of the turret (required). Item to be selected in the <see cref="ToolMagazine.Turret"/> list.
        /// </summary>
        private string _name;

        /// <summary>
        /// Name of the node defining the rail of the turret in the kinematic tree.
        /// </summary>
        private string _nodeName;

        /// <summary>
        /// When false, means that the tool number selected for the tool change moves like "T10" will not be the same as the station number selected by stationing.
        /// </summary>
        private bool _toolNumberMatchesStationNumber;

        #endregion

        /// <inheritdoc />
        public Turret()
        {
            // Defaults are no name, no node, tool numbers not matching station numbers, and an
            // empty station list.
            _name = null;
            _nodeName = null;
            _toolNumberMatchesStationNumber = false;

            Stations = new ObservableCollection<Station>();
            // Adding or removing a station raises DataChanged through the base handler.
            Stations.CollectionChanged += OnCollectionChanged;
        }

        /// <summary>
        /// The name of the turret (required). Item to be selected in the <see cref="ToolMagazine.Turret"/> list.
        /// </summary>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }

        }

        /// <summary>
        /// Name of the node defining the rail of the turret in the kinematic tree.
        /// </summary>
        public string NodeName
        {
            get
            {
                return _nodeName;
            }
            set
            {
                _nodeName = value;
                OnPropertyChanged("NodeName");
            }
        }

        /// <summary>
        /// Set to False when tool numbers are not the same as the station numbers. Defaults to false.
        /// Tools are addressed with negative tool numbers, since positive tool number are reserved for
        /// the <see cref="ToolMagazine"/>.
        /// </summary>
        public bool ToolNumberMatchesStationNumber
        {
            get
            {
                return _toolNumberMatchesStationNumber;
            }
            set
            {
                _toolNumberMatchesStationNumber = value;
                OnPropertyChanged("ToolNumberMatchesStationNumber");
            }
        }

        /// <summary>
        /// Stations on turrets
        /// </summary>
        public ObservableCollection<Station> Stations { get; private set; }

        public override XElement GetElement()
        {
            XElement element = CreateElement();

            // order and names are required by the schema!

            element.AddData(this, "Name", null);
            // Schema order: Name, NodeName and ToolNumberMatchesStationNumber come first, then the
            // Stations collection. ReadFromXML reads that collection back as Stations/Station.
            element.AddData(this, "NodeName", null);
            element.AddData(this, "ToolNumberMatchesStationNumber", null);
            element.AddData(this, "Stations", null);

            return element;
        }

        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitTurret(this);

            // This turret is visited before its stations, and the stations are visited in
            // collection order.
            foreach (Station station in Stations)
                station.Accept(visitor);
        }

        /// <summary>
        /// Reads the properties from the specified element.
        /// </summary>
        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, System.Text.StringBuilder errors, bool preV1)
        {
            // ############## Name ##################

            string sValue;
            // Both names are written to their fields directly, with no change events; a missing
            // element keeps the current value.
            if (elt.TryFindElement(nsmgr, "c:Name", out sValue)) _name = sValue;
            if (elt.TryFindElement(nsmgr, "c:NodeName", out sValue)) _nodeName = sValue;

            bool bValue;
            if (elt.TryFindElement(nsmgr, "c:ToolNumberMatchesStationNumber", out bValue))
                _toolNumberMatchesStationNumber = bValue;

            // ############## Stations ##################
            System.Collections.Generic.IEnumerable<XmlElement> children;
            // Stations are appended to the existing collection, so earlier stations remain after a
            // second read. Each Add raises DataChanged unless it is suspended.
            if (elt.TryFindElement(nsmgr, "c:Stations/c:Station", out children))
                foreach (var childElm in children)
                {
                    Station newItem = new Station();
                    // Each station parses its own element and reports problems into the same
                    // errors buffer.
                    newItem.ReadFromXML(childElm, nsmgr, errors, preV1);
                    Stations.Add(newItem);
                }
        }
    }
}
