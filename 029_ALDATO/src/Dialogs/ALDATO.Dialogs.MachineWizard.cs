/*
 * Builds a new GDML document for the machine wizard and defines the wizard's serializable data
 * model of axes, axis settings, spindles, turrets and milling axis groups. Each data class derives
 * from _WizardData and round-trips through XML. WriteData opens an element under a name the caller
 * chooses and writes child elements. ReadData reads those children back through the shared Read<T>
 * helper, which returns a default when a child is absent. Containers delegate to their parts, so a
 * MillingAxes or TurretInfo writes its AxisInfo and SpindleInfo entries inside its own element.
 * AxisInfo and SpindleInfo pin themselves with a GCHandle so that a numeric Id can be turned back
 * into the same object through FromID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Xml;

namespace ALDATO.Dialogs
{
    using System.Windows.Forms;

    using gdml;
    using gdml.Nodes.V02_00;

    using ALDATO.Properties;

    public partial class MachineWizard : Form
    {
        #region Constructors and Destructors


        #endregion

        #region Properties

        #endregion

        #region Methods

        /// <summary>
        /// Returns a fresh GDML whose GdmlInfo carries document metadata and whose KeyNode matches
        /// keyNode. The metadata is filled in for every keyNode, and the switch then adds
        /// controller or machine parts. For a keyNode that matches neither case, the result keeps
        /// its GdmlInfo, but this method sets no KeyNode and no controller or machine info.
        /// </summary>
        private GDML CreateGDML(string keyNode)
        {
            var prop = Properties.Settings.Default;

            var gdml = new GDML();
            var content = gdml.Content;
            // FileId is a new GUID in "D" format, which is 32 hex digits in five hyphen-separated
            // groups, so two calls never share an id even with identical input. Created is local
            // time from DateTime.Now, and the summary text embeds the same Build.version that is
            // written as the application version.
            var g0 = new GdmlInfo
                         {
                             DocumentInfo =
                                 new DocumentInfo
                                     {
                                         FileId = Guid.NewGuid().ToString("D"),
                                         KeyNode = keyNode,
                                         Application =
                                             new global::gdml.Nodes.V02_00.Application
                                                 {
                                                     Name =
                                                         Resources.AppName,
                                                     Version =
                                                         Build.version
                                                             .ToString()
                                                 },
                                         Created = DateTime.Now,
                                         CreatedBy =
                                             new CreatedBy
                                                 {
                                                     Name =
                                                         Settings.Default
                                                             .Editor,
                                                     Organization =
                                                         Settings.Default
                                                             .Organization
                                                 },
                                         Copyright =
                                             prop.Copyright,
                                         Publisher = prop.Publisher,
                                         Summary =
                                             "This machine was created with the GDML machine wizard (Version "
                                             + Build.version + ")."
                                     }
                         };
            // This must come before the switch. Both cases write into gdml.Content.GdmlInfo, so
            // assigning g0 afterwards would replace the object they filled and drop ControllerInfo
            // or MachineInfo.
            content.GdmlInfo = g0;

            switch (keyNode)
            {
                case KeyNode.ControllerDefinition:
                    gdml.Content.GdmlInfo.ControllerInfo =
                        new ControllerInfo();
                    // The controller definition starts with empty machine and channel data taken
                    // from the V01_00 node set, while the info objects come from V02_00.
                    gdml.Content.KeyNode = new ControllerDefinition
                                               {
                                                   MachineData =
                                                       new
                                                       global::gdml.Nodes.V01_00.CtrlMachineData(),
                                                   ChannelData =
                                                       new
                                                       global::gdml.Nodes.V01_00.ChannelData()
                                               };
                    break;
                case KeyNode.MachineDefinition:
                    // Only a wizard MachineType of Milling maps to the GDML Milling type; every
                    // other value becomes Turning.
                    gdml.Content.GdmlInfo.MachineInfo = new MachineInfo() { MachineType = this._data.MachineType == MachineType.Milling ? global::gdml.Nodes.MachineType.Milling : global::gdml.Nodes.MachineType.Turning };
                    gdml.Content.KeyNode = new MachineDefinition { Machine = new global::gdml.Nodes.V01_00.Machine() };
                    break;
            }

            return gdml;
        }
        #endregion

        /// <summary>
        /// Pairs two integers, Max and N, as plain settable properties with no logic of its own.
        /// </summary>
        private class Counter
        {
            #region Properties

            public int Max { get; set; }

            public int N { get; set; }

            #endregion
        }

        /// <summary>
        /// Base for every wizard data class. Subclasses write themselves as one XML element under a
        /// caller-chosen name and read the same layout back from that element. ReadData fills an
        /// existing instance rather than creating one, so callers construct first and then read.
        /// </summary>
        [Serializable]
        internal abstract class _WizardData
        {
            #region Methods

            internal abstract void WriteData(
                string elementName,
                XmlWriter xmlWriter);

            internal abstract void ReadData(
                XmlElement xmlElement);

            /// <summary>
            /// Looks up a child element by local name and converts its text to T, or returns
            /// defaultValue when no such child exists. For example, children holding
            /// &lt;MaxRPM&gt;5000&lt;/MaxRPM&gt; with T = uint yield 5000u, and a missing MaxRPM
            /// yields the default passed in.
            /// </summary>
            protected T Read<T>(
                XmlElement[] children,
                string elementName,
                T defaultValue = default)
                where T : IConvertible
            {
                // The first matching child wins, and later siblings with the same name are
                // ignored. Matching uses LocalName, so a namespace prefix on the element does not
                // affect the lookup.
                var xmlElement = children.FirstOrDefault(
                    e => e.LocalName == elementName);
                var x = xmlElement?.InnerText;
                // Only a missing element yields the default. An empty element gives "" and is
                // still converted, which returns "" for string and throws FormatException for a
                // numeric T.
                if (x == null)
                {
                    return defaultValue;
                }

                if (typeof(T).IsEnum)
                {
                    // Enum.Parse is case-sensitive here and also accepts numeric text. Text that
                    // matches no member throws ArgumentException instead of falling back to the
                    // default.
                    return (T)Enum.Parse(typeof(T), x);
                }

                // Convert.ChangeType uses the invariant culture here, matching how numbers are
                // written.
                return (T)Convert.ChangeType(x, typeof(T), CultureInfo.InvariantCulture);
            }

            #endregion
        }

        /// <summary>
        /// Identifies one of six axes by letter (Type) and motion kind (Kind); both are fixed at
        /// construction. X, Y and Z are linear, and A, B and C are rotary.
        /// </summary>
        [Serializable]
        internal class Axis
            : _WizardData
              , IComparable
              , IComparable<Axis>
              , IEquatable<Axis>
        {
            #region Constructors and Destructors

            /// <summary>
            /// The constructor is private, so instances come only from the six static properties or
            /// FromName, which keeps Type and Kind paired consistently.
            /// </summary>
            private Axis(AxisType type, AxisKind kind)
            {
                this.Type = type;
                this.Kind = kind;
            }

            #endregion

            #region Properties

            internal AxisType Type { get; }

            internal AxisKind Kind { get; }

            /// <summary>
            /// Each access builds a new instance. Equality is by Type, so compare axes with == or
            /// Equals rather than by reference: Axis.X == Axis.X is true, but
            /// ReferenceEquals(Axis.X, Axis.X) is false.
            /// </summary>
            internal static Axis X
            {
                get
                {
                    return new Axis(AxisType.X, AxisKind.Linear);
                }
            }

            internal static Axis Y
            {
                get
                {
                    return new Axis(AxisType.Y, AxisKind.Linear);
                }
            }

            internal static Axis Z
            {
                get
                {
                    return new Axis(AxisType.Z, AxisKind.Linear);
                }
            }

            internal static Axis A
            {
                get
                {
                    return new Axis(AxisType.A, AxisKind.Rotary);
                }
            }

            internal static Axis B
            {
                get
                {
                    return new Axis(AxisType.B, AxisKind.Rotary);
                }
            }

            internal static Axis C
            {
                get
                {
                    return new Axis(AxisType.C, AxisKind.Rotary);
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Maps a name to an axis by its first character, ignoring case and the rest of the
            /// string, so "x2" and "Xtra" both give X. An empty string gives the char '\0', which
            /// matches no case and returns null, as does any unmatched letter. A null name throws
            /// from FirstOrDefault.
            /// </summary>
            internal static Axis FromName(string name)
            {
                var c = name.FirstOrDefault();
                var s = c.ToString().ToUpper();
                switch (s)
                {
                    case "X":
                        return X;
                    case "Y":
                        return Y;
                    case "Z":
                        return Z;
                    case "A":
                        return A;
                    case "B":
                        return B;
                    case "C":
                        return C;
                    default:
                        return null;
                }
            }


            /// <summary>
            /// Equality compares only Type. Kind always follows from Type for instances built here,
            /// so nothing is lost by ignoring it.
            /// </summary>
            public bool Equals(Axis other)
            {
                if (other is null)
                {
                    return false;
                }

                return this.Type == other.Type;
            }

            public override bool Equals(object obj)
            {
                if (obj is Axis)
                {
                    return this.Equals((Axis)obj);
                }

                return false;
            }

            public override int GetHashCode()
            {
                return this.Type.GetHashCode();
            }

            /// <summary>
            /// An argument that is not an Axis becomes null through the as cast and therefore
            /// compares as greater, returning 1.
            /// </summary>
            public int CompareTo(object obj)
            {
                return this.CompareTo(obj as Axis);
            }

            /// <summary>
            /// Ordering uses only the numeric AxisKind, so X and Y compare as 0 even though they
            /// are not Equal. A sort therefore groups axes by kind and leaves the order within a
            /// kind unspecified. Null sorts before any axis.
            /// </summary>
            public int CompareTo(Axis other)
            {
                if (other != null)
                {
                    return ((int)this.Kind).CompareTo((int)other.Kind);
                }
                return 1;
            }

            /// <summary>
            /// Writes nothing. An axis reaches the XML only through the Type element of AxisInfo,
            /// and AxisInfo.ReadData rebuilds it from that element.
            /// </summary>
            internal override void WriteData(
                string elementName,
                XmlWriter xmlWriter)
            {
            }

            internal override void ReadData(
                XmlElement xmlElement)
            {
            }

            /// <summary>
            /// Both operators accept null on either side. Two nulls are equal, and null against an
            /// axis is unequal, without calling Equals on a null reference.
            /// </summary>
            public static bool operator ==(Axis a, Axis b)
            {
                if (a is null)
                    return b is null;
                return a.Equals(b);
            }

            public static bool operator !=(Axis a, Axis b)
            {
                if (a is null)
                {
                    return !(b is null);
                }
                return !a.Equals(b);
            }

            #endregion
        }

        /// <summary>
        /// Groups milling axes into those carried by the head and those carried by the table, plus
        /// an optional spindle. Only the two lists and the spindle go into the XML; the node names
        /// below exist only at runtime.
        /// </summary>
        [Serializable]
        internal class MillingAxes : _WizardData
        {
            #region Properties

            /// <summary>
            /// Both lists are created once and are get-only, so callers fill them in place. Order
            /// in each list is kept through XML round trips.
            /// </summary>
            internal List<AxisInfo> Head { get; } = new List<AxisInfo>();

            internal List<AxisInfo> Table { get; } = new List<AxisInfo>();

            #endregion

            #region Methods

            /// <summary>
            /// Optional. WriteData omits the element when this is null, and ReadData sets it only
            /// when a Spindle element exists.
            /// </summary>
            internal SpindleInfo Spindle { get; set; }

            internal override void WriteData(
                string elementName,
                XmlWriter xmlWriter)
            {
                // Each head axis is written as its own sibling Head element, followed by Table
                // elements and then an optional Spindle element. The element names, not nesting,
                // tell the two lists apart when reading.
                xmlWriter.WriteStartElement(elementName);

                foreach (var axisInfo in this.Head)
                {
                    axisInfo.WriteData("Head", xmlWriter);
                }

                foreach (var axisInfo in this.Table)
                {
                    axisInfo.WriteData("Table", xmlWriter);
                }

                this.Spindle?.WriteData("Spindle", xmlWriter);

                xmlWriter.WriteEndElement();
            }

            /// <summary>
            /// Entries are appended to Head and Table without clearing them, so reading into an
            /// object that already has axes keeps the old entries and adds the new ones.
            /// </summary>
            internal override void ReadData(
                XmlElement xmlElement)
            {
                var children = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();
                foreach (var e in
                    children.Where(c => c.LocalName == "Head"))
                {
                    var xmlElementAxisInfo = new AxisInfo();
                    xmlElementAxisInfo.ReadData(e);
                    this.Head.Add(xmlElementAxisInfo);
                }

                foreach (var e in
                    children.Where(c => c.LocalName == "Table"))
                {
                    var axisInfo = new AxisInfo();
                    axisInfo.ReadData(e);
                    this.Table.Add(axisInfo);
                }

                // When no Spindle element exists, any Spindle value already present is left as it
                // was.
                var xmlSpindle = children.FirstOrDefault(c => c.LocalName == "Spindle");
                if (xmlSpindle != null)
                {
                    this.Spindle = new SpindleInfo();
                    this.Spindle.ReadData(xmlSpindle);
                }
            }

            #endregion

            #region Constructors and Destructors

            public MillingAxes()
            {
            }

            #endregion

            /// <summary>
            /// The four adapter and group node names are runtime-only. They appear in neither
            /// WriteData nor ReadData and are excluded from binary serialization by NonSerialized.
            /// </summary>
            [NonSerialized]
            private string _holderAdapterNodeName;

            [NonSerialized]
            private string _workpieceAdapterNodeName;

            [NonSerialized]
            private string _fixtureAdapterNodeName;

            [NonSerialized]
            private string _tableSetupGroupNodeName;


            public string HolderAdapterNodeName
            {
                get
                {
                    return this._holderAdapterNodeName;
                }
                set
                {
                    this._holderAdapterNodeName = value;
                }
            }


            public string WorkpieceAdapterNodeName
            {
                get
                {
                    return this._workpieceAdapterNodeName;
                }
                set
                {
                    this._workpieceAdapterNodeName = value;
                }
            }

            public string FixtureAdapterNodeName
            {
                get
                {
                    return this._fixtureAdapterNodeName;
                }
                set
                {
                    this._fixtureAdapterNodeName = value;
                }
            }

            public string TableSetupGroupNodeName
            {
                get
                {
                    return this._tableSetupGroupNodeName;
                }
                set
                {
                    this._tableSetupGroupNodeName = value;
                }
            }
        }

        /// <summary>
        /// Describes one turret: a disk or B axis, a tool spindle, station count, direction,
        /// diameter and any further axes it uses. Index, Name and Type identify it, and the
        /// node-name fields hold runtime-only data excluded from the XML.
        /// </summary>
        [Serializable]
        internal class TurretInfo : _WizardData
        {
            #region Constructors and Destructors

            #endregion
            
            #region Properties

            /// <summary>
            /// Both parts are get-only and created with the object, so ReadData fills them in
            /// place. The B axis gets rotary defaults of -180 to 180 and feedrates of 720.
            /// </summary>
            internal AxisInfo DiskOrBAxis { get; } = new AxisInfo(Axis.B);

            internal SpindleInfo ToolSpindle { get; } = new SpindleInfo();

            /// <summary>
            /// These initializers apply only to a new turret. ReadData overwrites them with its own
            /// defaults when elements are missing.
            /// </summary>
            internal int NumberOfStations { get; set; } = 8;

            internal Direction Direction { get; set; } = Direction.CCW;

            internal double Diameter { get; set; } = 200;

            internal List<AxisInfo> UsedAxes { get; } = new List<AxisInfo>();

            /// <summary>
            /// The turret, disk, B axis and tool holder node names and the holder orientation are
            /// runtime-only. WriteData skips them, and binary serialization leaves them at their
            /// defaults.
            /// </summary>
            [NonSerialized]
            private string _turretNodeName;

            [NonSerialized]
            private string _diskNodeName;

            [NonSerialized]
            private string _bAxisNodeName;

            [NonSerialized]
            private string _toolHolderNodeName;
            [NonSerialized]
            private HolderOrientation _holderOrientation;
            public string TurretNodeName
            {
                get
                {
                    return this._turretNodeName;
                }
                set
                {
                    this._turretNodeName = value;
                }
            }

            public string DiskNodeName
            {
                get
                {
                    return this._diskNodeName;
                }
                set
                {
                    this._diskNodeName = value;
                }
            }

            public string BAxisNodeName
            {
                get
                {
                    return this._bAxisNodeName;
                }
                set
                {
                    this._bAxisNodeName = value;
                }
            }

            public string ToolHolderNodeName
            {
                get
                {
                    return this._toolHolderNodeName;
                }
                set
                {
                    this._toolHolderNodeName = value;
                }
            }

            public HolderOrientation HolderOrientation
            {
                get
                {
                    return this._holderOrientation;
                }
                set
                {
                    this._holderOrientation = value;
                }
            }

            #endregion
            #region Methods

            
            internal int Index { get; set; }

            internal string Name { get; set; }

            internal TurretType Type { get; set; }

            /// <summary>
            /// Writes the two nested parts first, then the scalar fields, then one UsedAxis element
            /// per used axis. A null Name still produces a Name element with no text, which reads
            /// back as "" rather than null.
            /// </summary>
            internal override void WriteData(
                string elementName,
                XmlWriter xmlWriter)
            {
                xmlWriter.WriteStartElement(elementName);

                this.DiskOrBAxis.WriteData("DiskOrBAxis", xmlWriter);
                this.ToolSpindle.WriteData("ToolSpindle", xmlWriter);
                xmlWriter.WriteElementString("Index", this.Index.ToString());
                xmlWriter.WriteElementString("Name", this.Name);
                xmlWriter.WriteElementString("Type", this.Type.ToString());
                xmlWriter.WriteElementString("NumberOfStations", this.NumberOfStations.ToString());
                xmlWriter.WriteElementString("Direction", this.Direction.ToString());
                // Diameter uses the invariant culture so that the decimal point matches what
                // Read<T> expects when parsing.
                xmlWriter.WriteElementString("Diameter", this.Diameter.ToString(CultureInfo.InvariantCulture));
                foreach (var a in this.UsedAxes)
                {
                    a.WriteData("UsedAxis", xmlWriter);
                }

                xmlWriter.WriteEndElement();
            }

            /// <summary>
            /// The nested parts are read in place only when their elements exist; otherwise they
            /// keep their current values.
            /// </summary>
            internal override void ReadData(
                XmlElement xmlElement)
            {
                var children = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();
                var xmlDiskOrBAxis = children.FirstOrDefault(e => e.LocalName == "DiskOrBAxis");
                if (xmlDiskOrBAxis != null)
                {
                    this.DiskOrBAxis.ReadData(xmlDiskOrBAxis);
                }

                var xmlToolSpindle = children.FirstOrDefault(e => e.LocalName == "ToolSpindle");
                if (xmlToolSpindle != null)
                {
                    this.ToolSpindle.ReadData(xmlToolSpindle);
                }

                // A missing element takes the default given here, not the property initializer.
                // For example, a turret saved without NumberOfStations, Direction and Diameter
                // reads back as 0 stations, CW and 0, not as 8, CCW and 200.
                this.Index = this.Read(children, "Index", 0);
                this.Name = this.Read(children, "Name", (string)null);
                this.Type = this.Read(children, "Type", TurretType.Indexable);
                this.NumberOfStations = this.Read(children, "NumberOfStations", 0);
                this.Direction = this.Read(children, "Direction", Direction.CW);
                this.Diameter = this.Read(children, "Diameter", 0d);
                // Used axes are appended to the existing list, so reading twice into one object
                // duplicates them.
                foreach (var e in
                    children.Where(e => e.LocalName == "UsedAxis"))
                {
                    var axisInfo = new AxisInfo();
                    axisInfo.ReadData(e);
                    this.UsedAxes.Add(axisInfo);
                }
            }

            #endregion
        }

        /// <summary>
        /// Describes one spindle: an index, a name, speed limits, a positive direction, its own
        /// rotary axis and any further axes it uses. Each instance holds a GCHandle so that Id can
        /// identify it as a number.
        /// </summary>
        [Serializable]
        internal class SpindleInfo : _WizardData
        {
            #region Constructors & Disposer

            /// <summary>
            /// New spindles start with index -1, 5000 maximum RPM, a ratio of 1, CCW as the
            /// positive direction, and a C axis whose limits are switched off.
            /// </summary>
            internal SpindleInfo()
            {
                // Allocating the handle pins no memory; it keeps this object reachable through the
                // handle. That is what lets FromID map Id back to this same instance.
                this._gcHandle = GCHandle.Alloc(this);
                this.Index = -1;
                this.MaxRPM = 5000;
                this.RatioRPM = 1;
                this.PositiveDirection = Direction.CCW;
                this.SpindleAxis = new AxisInfo(Axis.C) { UseLimits = false };
            }

            #endregion

            #region Properties

            [NonSerialized]
            private readonly GCHandle _gcHandle;
            /// <summary>
            /// The handle's value as a 64-bit number. It stays constant for the object's lifetime
            /// and differs between objects whose handles are allocated at the same time.
            /// </summary>
            public long Id
            {
                get
                {
                    return GCHandle.ToIntPtr(this._gcHandle).ToInt64();
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Resolves an Id from SpindleInfo.Id back to its object. Passing the Id of an AxisInfo
            /// resolves that object instead and throws InvalidCastException on the cast.
            /// </summary>
            public static SpindleInfo FromID(long id)
            {
                return (SpindleInfo)GCHandle.FromIntPtr(new IntPtr(id)).Target;
            }

            /// <summary>
            /// The spindle, workpiece adapter and fixture adapter node names are runtime-only and
            /// excluded from both the XML and binary serialization.
            /// </summary>
            [NonSerialized]
            private string _nodeName;
            internal string NodeName
            {
                get
                {
                    return this._nodeName;
                }
                set
                {
                    this._nodeName = value;
                }
            }

            [NonSerialized]
            private string _workpieceAdapterNodeName;
            internal string WorkpieceAdapterNodeName
            {
                get
                {
                    return this._workpieceAdapterNodeName;
                }
                set
                {
                    this._workpieceAdapterNodeName = value;
                }
            }

            [NonSerialized]
            private string _fixtureAdapterNodeName;
            internal string FixtureAdapterNodeName
            {
                get
                {
                    return this._fixtureAdapterNodeName;
                }
                set
                {
                    this._fixtureAdapterNodeName = value;
                }
            }

            internal AxisInfo SpindleAxis { get; set; }

            internal int Index { get; set; }

            internal string SpindleName { get; set; }

            internal uint MaxRPM { get; set; }

            internal double RatioRPM { get; set; }

            internal Direction PositiveDirection { get; set; }

            /// <summary>
            /// Writes the scalars first, then the optional SpindleAxis, then one UsedAxis element
            /// per extra axis. RatioRPM uses the invariant culture so that it parses back with
            /// Read&lt;T&gt;.
            /// </summary>
            internal override void WriteData(string elementName, XmlWriter xmlWriter)
            {
                xmlWriter.WriteStartElement(elementName);

                xmlWriter.WriteElementString("Index", this.Index.ToString());
                xmlWriter.WriteElementString("SpindleName", this.SpindleName);

                xmlWriter.WriteElementString("MaxRPM", this.MaxRPM.ToString());
                xmlWriter.WriteElementString("RatioRPM", this.RatioRPM.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteElementString("PositiveDirection", this.PositiveDirection.ToString());
                // When SpindleAxis is null, its element is omitted, and reading then keeps
                // whatever SpindleAxis the target object already has.
                this.SpindleAxis?.WriteData("SpindleAxis", xmlWriter);

                foreach (var axisInfo in this.UsedAxes)
                {
                    axisInfo.WriteData("UsedAxis", xmlWriter);
                }

                xmlWriter.WriteEndElement();
            }

            internal override void ReadData(
                XmlElement xmlElement)
            {
                var children = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();

                // Defaults for missing elements differ from the constructor: Index becomes 0
                // rather than -1, MaxRPM 0 rather than 5000, RatioRPM 0 rather than 1, and
                // PositiveDirection CW rather than CCW.
                this.Index = Read(children, "Index", 0);
                this.SpindleName = Read(children, "SpindleName", (string)null);
                this.MaxRPM = Read(children, "MaxRPM", 0u);
                this.RatioRPM = Read(children, "RatioRPM", 0d);
                this.PositiveDirection = Read(children, "PositiveDirection", Direction.CW);
                // When no SpindleAxis element exists, the constructor's C axis with limits
                // switched off is kept rather than cleared.
                var xmlAxisInfo = children.FirstOrDefault(e => e.LocalName == "SpindleAxis");
                if (xmlAxisInfo != null)
                {
                    this.SpindleAxis = new AxisInfo();
                    this.SpindleAxis.ReadData(xmlAxisInfo);
                }

                // Extra axes are appended, so the list grows on each read into the same object.
                foreach (var e in
                    children.Where(e => e.LocalName == "UsedAxis"))
                {
                    var axisInfo = new AxisInfo();
                    axisInfo.ReadData(e);
                    this.UsedAxes.Add(axisInfo);
                }
            }
            #endregion

            internal List<AxisInfo> UsedAxes { get; } = new List<AxisInfo>();
        }

        /// <summary>
        /// Settings for one axis: its identity, an optional display name, travel limits and
        /// feedrates. Equality and hashing use only the axis type, so two AxisInfo objects for X
        /// count as equal whatever their limits are.
        /// </summary>
        [Serializable]
        internal class AxisInfo
            : _WizardData
              , IComparable
              , IComparable<AxisInfo>
              , IEquatable<AxisInfo>
        {
            #region Constructor & Destructor

            /// <summary>
            /// Leaves Axis null. This is for ReadData, which sets Axis from the Type element; until
            /// then, Name, Type and Kind throw NullReferenceException.
            /// </summary>
            internal AxisInfo()
            {
                this._gcHandle = GCHandle.Alloc(this);
            }

            /// <summary>
            /// Sets defaults by kind. A linear axis gets -100 to 100 with both feedrates 200, and a
            /// rotary axis gets -180 to 180 with both feedrates 720. Limits start on. Passing a
            /// null axis throws when Kind is read.
            /// </summary>
            internal AxisInfo(Axis axis, string name = null)
                : this()
            {
                this.Name = name;
                this.Axis = axis;
                this.UseLimits = true;
                if (axis.Kind == AxisKind.Linear)
                {
                    this.LowerLimit = -100;
                    this.UpperLimit = 100;
                    this.RapidFeedrate = this.MaxFeedrate = 200;
                }
                else
                {
                    this.LowerLimit = -180;
                    this.UpperLimit = 180;
                    this.RapidFeedrate = this.MaxFeedrate = 720;
                }
            }

            #endregion

            #region Properties

            [NonSerialized]
            private readonly GCHandle _gcHandle;
            /// <summary>
            /// Same scheme as SpindleInfo.Id: the value of this object's GCHandle as a 64-bit
            /// number, which FromID turns back into this instance.
            /// </summary>
            public long Id
            {
                get
                {
                    return GCHandle.ToIntPtr(this._gcHandle).ToInt64();
                }
            }

            #endregion

            #region Methods

            /// <summary>
            /// Resolves an Id from AxisInfo.Id back to its object. An Id taken from a SpindleInfo
            /// fails the cast with InvalidCastException.
            /// </summary>
            public static AxisInfo FromID(long id)
            {
                return (AxisInfo)GCHandle.FromIntPtr(new IntPtr(id)).Target;
            }
            /// <summary>
            /// The axis and solids node names are runtime-only and are not part of WriteData,
            /// ReadData or binary serialization.
            /// </summary>
            [NonSerialized]
            private string _axisNodeName;
            internal string AxisNodeName
            {
                get
                {
                    return this._axisNodeName;
                }
                set
                {
                    this._axisNodeName = value;
                }
            }

            [NonSerialized]
            private string _solidsNodeName;
            internal string SolidsNodeName
            {
                get
                {
                    return this._solidsNodeName;
                }
                set
                {
                    this._solidsNodeName = value;
                }
            }

            private string _name;
            /// <summary>
            /// Without an explicit name, this falls back to the axis letter, such as "B". HasName
            /// tells the two cases apart.
            /// </summary>
            internal string Name
            {
                get
                {
                    return this._name ?? this.Axis.Type.ToString();
                }
                set
                {
                    this._name = value;
                }
            }

            /// <summary>
            /// True only when a name was set explicitly. After an XML round trip it is true even
            /// for axes that had no explicit name, because WriteData stores the fallback letter as
            /// the name.
            /// </summary>
            internal bool HasName
            {
                get
                {
                    return this._name != null;
                }
            }

            public override string ToString()
            {
                return this.Name;
            }

            internal bool UseLimits { get; set; }

            internal double LowerLimit { get; set; }

            internal double UpperLimit { get; set; }

            internal double RapidFeedrate { get; set; }

            internal double MaxFeedrate { get; set; }

            internal Axis Axis { get; set; }

            internal AxisType Type
            {
                get
                {
                    return this.Axis.Type;
                }
            }

            internal AxisKind Kind
            {
                get
                {
                    return this.Axis.Kind;
                }
            }


            /// <summary>
            /// Compares only Type, so limits, feedrates and name play no part.
            /// </summary>
            public bool Equals(AxisInfo other)
            {
                if (other == null)
                    return false;

                return this.Type == other.Type;
            }

            public override bool Equals(object obj)
            {
                if (obj is AxisInfo)
                {
                    return this.Equals((AxisInfo)obj);
                }

                return false;
            }

            public override int GetHashCode()
            {
                return this.Type.GetHashCode();
            }

            public int CompareTo(object obj)
            {
                return this.CompareTo(obj as AxisInfo);
            }

            /// <summary>
            /// Orders only by the numeric AxisKind, matching Axis.CompareTo. Two linear axes
            /// compare as 0 although they are not Equal, and null sorts first.
            /// </summary>
            public int CompareTo(AxisInfo other)
            {
                if (other != null)
                {
                    return ((int)this.Kind).CompareTo((int)other.Kind);
                }
                return 1;
            }

            /// <summary>
            /// Writes Name through its getter, so an unnamed axis stores its letter. Doubles use
            /// the invariant culture, and UseLimits is written as "True" or "False", which
            /// Convert.ToBoolean parses back.
            /// </summary>
            internal override void WriteData(
                string elementName,
                XmlWriter xmlWriter)
            {
                xmlWriter.WriteStartElement(elementName);
                xmlWriter.WriteElementString("Name", this.Name);
                xmlWriter.WriteElementString("Type", this.Type.ToString());
                xmlWriter.WriteElementString("UseLimits", this.UseLimits.ToString());
                xmlWriter.WriteElementString("LowerLimit", this.LowerLimit.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteElementString("UpperLimit", this.UpperLimit.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteElementString("RapidFeedrate", this.RapidFeedrate.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteElementString("MaxFeedrate", this.MaxFeedrate.ToString(CultureInfo.InvariantCulture));
                xmlWriter.WriteEndElement();
            }

            internal override void ReadData(
                XmlElement xmlElement)
            {
                var children = xmlElement.ChildNodes.OfType<XmlElement>().ToArray();
                
                // A missing Name element leaves _name null, so the getter falls back to the axis
                // letter again.
                this.Name = Read(children, "Name", (string)null);

                // A missing Type element defaults to X. Text naming no member throws from
                // Enum.Parse before the switch is reached.
                var type = Read(children, "Type", AxisType.X);
                switch (type)
                {
                    case AxisType.X:
                        this.Axis = Axis.X;
                        break;
                    case AxisType.Y:
                        this.Axis = Axis.Y;
                        break;
                    case AxisType.Z:
                        this.Axis = Axis.Z;
                        break;
                    case AxisType.A:
                        this.Axis = Axis.A;
                        break;
                    case AxisType.B:
                        this.Axis = Axis.B;
                        break;
                    case AxisType.C:
                        this.Axis = Axis.C;
                        break;
                    // Reached by any parsed value outside the six handled types, such as numeric
                    // text that Enum.Parse accepts.
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Missing values default to false and 0, not to the kind-based defaults of the
                // Axis constructor, so an element with no limits reads back as 0 to 0 with limits
                // off.
                this.UseLimits = Read(children, "UseLimits", false);
                this.LowerLimit = Read(children, "LowerLimit", 0d);
                this.UpperLimit = Read(children, "UpperLimit", 0d);
                this.RapidFeedrate = Read(children, "RapidFeedrate", 0d);
                this.MaxFeedrate = Read(children, "MaxFeedrate", 0d);
            }

            #endregion
        }

        [Serializable]
        internal partial class TailstockInfo : _WizardData
        {
            /// <summary>
            /// A runtime-only node name, excluded from binary serialization like the node names of
            /// the other data classes.
            /// </summary>
            [NonSerialized]
            private string _faNodeName;
        }
    }
}
