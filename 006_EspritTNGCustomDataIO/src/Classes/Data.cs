/*
 * Forms the root of the custom data tree, holding version numbers, an optional EDM section,
 * machining sections such as turrets and offsets, NC output settings, custom settings, a component
 * map, links, sync and coolant types. The constructor creates every section empty and subscribes
 * OnCollectionChanged to each observable list, so changes there reach this item. GetElement writes
 * the sections in a fixed order and leaves out the five sections named in nonEdm while Edm is set.
 * ReadFromXML fills sections from the child elements that are present and leaves the others at
 * their defaults. Accept passes a visitor through the sections.
 */
namespace EspritTNGCustomDataIO.Classes
{
    using Enums;
    using Extensions;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;

    public sealed class Data : _CustomDataItem
    {
        #region fields

        /// <summary>
        /// Holds the EDM section that HasEdm switched off, so switching it back on restores the
        /// same instance rather than a new one.
        /// </summary>
        private Edm _savedEdm;

        /// <summary>
        /// The version the data was loaded with; SaveVersion and Version both start at
        /// CustomData.CurrentVersion.
        /// </summary>
        private Version _originalVersion;
        private Version _saveVersion;
        private Version _version;

        private Edm _edm;

        private bool _outputSubProgram;

        #endregion

        #region ctor

        public Data()
            : this(CustomData.CurrentVersion)
        {
        }

        /// <summary>
        /// loadingVersion sets only OriginalVersion. The parameterless constructor passes the
        /// current version, so in that case all three versions start equal.
        /// </summary>
        public Data(Version loadingVersion)
        {
            _originalVersion = loadingVersion;
            _saveVersion = CustomData.CurrentVersion;
            _version = CustomData.CurrentVersion;

            // With no EDM section at the start, HasEdm is false and GetElement writes the
            // machining sections.
            _edm = null;

            Turrets = new ObservableCollection<Turret>();
            Turrets.CollectionChanged += OnCollectionChanged;

            WorkOffsetTransformation = new WorkOffsetTransformation();
            NCOffset = new NCOffset();

            NCOutputs = new ObservableCollection<NCOutput>();
            NCOutputs.CollectionChanged += OnCollectionChanged;

            OptimizeToolPath = new OptimizeToolPath();
            // Sub-program output is on unless the XML sets it otherwise.
            _outputSubProgram = true;

            AxialFeedrate = new AxialFeedrate();
            NCCode = new NCCode();

            // Only this instance's owner list is hooked here. A replacement assigned through the
            // setter has no handler unless one is added, as ReadFromXML does.
            CustomSettings = new CustomSettings();
            CustomSettings.CollectionChanged += OnCollectionChanged;

            ComponentMap = new ObservableCollection<ComponentNode>();
            ComponentMap.CollectionChanged += OnCollectionChanged;

            Links = new Links();

            Sync = new Sync();
            CoolantTypes = new CoolantTypes();
        }

        #endregion

        #region properties

        public Version OriginalVersion
        {
            get { return _originalVersion; }
            set
            {
                _originalVersion = value;
                OnPropertyChanged("OriginalVersion");
            }
        }

        public Version SaveVersion
        {
            get { return _saveVersion; }
            set
            {
                _saveVersion = value;
                OnPropertyChanged("SaveVersion");
            }
        }

        public Version Version
        {
            get { return _version; }
            set
            {
                _version = value;
                OnPropertyChanged("Version");
            }
        }

        public Edm Edm
        {
            get { return _edm; }
            set
            {
                // Assigning here leaves _savedEdm untouched; only HasEdm stores and restores it.
                _edm = value;
                OnPropertyChanged("Edm");
                OnPropertyChanged("HasEdm");
            }
        }

        public bool HasEdm
        {
            get { return (Edm != null); }
            set
            {
                // Example: with an EDM section set, HasEdm = false stores it and clears Edm. A
                // later HasEdm = true puts the stored instance back, or creates a new Edm when
                // nothing was stored. Setting the value it already has changes nothing.
                if (Edm != null && !value)
                {
                    _savedEdm = Edm;
                    Edm = null;
                    OnPropertyChanged("HasEdm");
                }
                if (Edm == null && value)
                {
                    Edm = _savedEdm ?? new Edm();
                    OnPropertyChanged("HasEdm");
                }
            }
        }

        public ObservableCollection<Turret> Turrets { get; }

        /// <summary>
        /// The setter is private because ReadFromXML replaces this object when it reads the RTCP
        /// element.
        /// </summary>
        public WorkOffsetTransformation WorkOffsetTransformation { get; private set; }

        public NCOffset NCOffset { get; }

        public ObservableCollection<NCOutput> NCOutputs { get; }

        public OptimizeToolPath OptimizeToolPath { get; }

        public bool OutputSubProgram
        {
            get { return _outputSubProgram; }
            set
            {
                _outputSubProgram = value;
                OnPropertyChanged("OutputSubProgram");
            }
        }

        public AxialFeedrate AxialFeedrate { get; }

        public NCCode NCCode { get; }

        public CustomSettings CustomSettings { get; set; }

        public ObservableCollection<ComponentNode> ComponentMap { get; }

        public Links Links { get; }

        public Sync Sync { get; }

        public CoolantTypes CoolantTypes { get; }

        #endregion

        #region methods

        public override XElement GetElement()
        {
            var element = CreateElement();

            // The checks below leave out exactly the five nonEdm sections while an EDM section
            // exists. All other sections are written either way, in this order.
            element.AddData(this, "Version");

            element.AddData(Edm);
            if (Edm == null)
                element.AddData(this, "Turrets");
            if (Edm == null)
                element.AddData(WorkOffsetTransformation);
            if (Edm == null)
                element.AddData(NCOffset);
            element.AddData(this, "NCOutputs");
            if (Edm == null)
                element.AddData(OptimizeToolPath);
            element.AddData(this, "OutputSubProgram");
            if (Edm == null)
                element.AddData(AxialFeedrate);
            element.AddData(NCCode);
            element.AddData(CustomSettings);
            element.AddData(this, "ComponentMap");
            element.AddData(Links);
            element.AddData(Sync);
            element.AddData(CoolantTypes);

            return element;
        }

        /// <summary>
        /// Every section is visited whether or not Edm is set; only a null Edm is skipped. Owners
        /// are visited directly, so CustomSettings.Accept itself is not called from here.
        /// </summary>
        internal override void Accept(CustomDataVisitor visitor)
        {
            base.Accept(visitor);
            visitor.VisitData(this);
            Edm?.Accept(visitor);
            foreach (var turret in Turrets)
                turret.Accept(visitor);
            WorkOffsetTransformation.Accept(visitor);
            NCOffset.Accept(visitor);
            foreach (var output in NCOutputs)
                output.Accept(visitor);
            OptimizeToolPath.Accept(visitor);
            AxialFeedrate.Accept(visitor);
            NCCode.Accept(visitor);
            foreach (var owner in CustomSettings)
                owner.Accept(visitor);
            foreach (var node in ComponentMap)
                node.Accept(visitor);
            Links.Accept(visitor);
            Sync.Accept(visitor);
            CoolantTypes.Accept(visitor);
        }

        public override void ReadFromXML(XmlElement elt, XmlNamespaceManager nsmgr, StringBuilder errors, bool preV1)
        {
            XmlElement other;
            // Both the EDM and Edm element names are accepted. The field is set directly, so
            // reading raises no property change.
            if (elt.TryFindElement(nsmgr, "c:EDM", out other) || elt.TryFindElement(nsmgr, "c:Edm", out other))
            {
                _edm = new Edm();
                _edm.ReadFromXML(other, nsmgr, errors, preV1);
            }

            IEnumerable<XmlElement> coll;
            // Turrets, and likewise NC outputs and component nodes below, are added to the lists;
            // entries already present are not cleared first.
            if (elt.TryFindElement(nsmgr, "c:Turrets/c:Turret", out coll))
                foreach (var xml in coll)
                {
                    var t = new Turret();
                    t.ReadFromXML(xml, nsmgr, errors, preV1);
                    Turrets.Add(t);
                }

            // The WorkOffsetTransformation element takes precedence, and the RTCP element is read
            // only when it is absent.
            if (elt.TryFindElement(nsmgr, "c:WorkOffsetTransformation", out other))
            {
                WorkOffsetTransformation.ReadFromXML(other, nsmgr, errors, preV1);
            }
            else if (elt.TryFindElement(nsmgr, "c:RTCP", out other))
            {
                // V2.02
                WorkOffsetTransformation = new WorkOffsetTransformation();
                EspRTCPCoordinateMode rtcpCoordinateMode;
                // Only the coordinate mode is taken from RTCP, and only when found. Every other
                // setting keeps the new object's defaults.
                if (
                    elt.TryFindElement(nsmgr, "c:RTCP/c:CoordinateMode", out rtcpCoordinateMode))
                    WorkOffsetTransformation.RTCPCoordinateMode = rtcpCoordinateMode;
            }
            if (elt.TryFindElement(nsmgr, "c:NCOffset", out other))
                NCOffset.ReadFromXML(other, nsmgr, errors, preV1);

            if (elt.TryFindElement(nsmgr, "c:NCOutputs/c:NCOutput", out coll))
                foreach (var xml in coll)
                {
                    var nco = new NCOutput();
                    nco.ReadFromXML(xml, nsmgr, errors, preV1);
                    NCOutputs.Add(nco);
                }

            if (elt.TryFindElement(nsmgr, "c:OptimizeToolPath", out other))
                OptimizeToolPath.ReadFromXML(other, nsmgr, errors, preV1);
            bool b;
            // The flag is written to the field, so no change is raised, and a missing element
            // keeps the current value.
            if (elt.TryFindElement(nsmgr, "c:OutputSubProgram", out b))
                _outputSubProgram = b;

            if (elt.TryFindElement(nsmgr, "c:AxialFeedrate", out other))
                AxialFeedrate.ReadFromXML(other, nsmgr, errors, preV1);

            if (elt.TryFindElement(nsmgr, "c:NCCode", out other))
                NCCode.ReadFromXML(other, nsmgr, errors, preV1);

            if (elt.TryFindElement(nsmgr, "c:CustomSettings", out other))
            {
                // A new instance replaces the old one, so the CollectionChanged handler is hooked
                // on the new instance as well.
                CustomSettings = new CustomSettings();
                CustomSettings.CollectionChanged += OnCollectionChanged;
                CustomSettings.ReadFromXML(other, nsmgr, errors, preV1);
            }

            if (elt.TryFindElement(nsmgr, "c:ComponentMap/c:ComponentNode", out coll))
                foreach (var xml in coll)
                {
                    var cn = new ComponentNode();
                    cn.ReadFromXML(xml, nsmgr, errors, preV1);
                    ComponentMap.Add(cn);
                }

            if (elt.TryFindElement(nsmgr, "c:Links", out other))
                Links.ReadFromXML(other, nsmgr, errors, preV1);

            if (elt.TryFindElement(nsmgr, "c:Sync", out other))
                Sync.ReadFromXML(other, nsmgr, errors, preV1);

            if (elt.TryFindElement(nsmgr, "c:CoolantTypes", out other))
                CoolantTypes.ReadFromXML(other, nsmgr, errors, preV1);

            if (elt.TryFindElement(nsmgr, "c:CoolantTypes", out other))
                CoolantTypes.ReadFromXML(other, nsmgr, errors, preV1);
        }

        /// <summary>
        /// Names of the sections that apply only without an EDM section; GetElement skips the same
        /// five while Edm is set.
        /// </summary>
        private static readonly string[] nonEdm = new[]
            {
                "Turrets", "WorkOffsetTransformation", "NCOffset", "OptimizeToolPath", "AxialFeedrate"
            };

        /// <summary>
        /// While an EDM section exists, removes the nonEdm descriptors so property lists built from
        /// the result hide those sections. Names that are not found are ignored. The passed
        /// collection is changed in place and returned.
        /// </summary>
        private PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection pdc)
        {
            if (Edm != null)
            {
                foreach (var s in nonEdm)
                {
                    var pd = pdc.Find(s, false);
                    if (pd != null)
                        pdc.Remove(pd);
                }
            }
            return pdc;
        }
        #endregion
    }
}
