/*
 * Node classes describing a controller: ControllerDefinition holds channel data, machine data and
 * interpreter settings, channels hold components and kinematics definitions, and machine data
 * holds configuration, component map, constraints, coordinate systems, reference positions and
 * tool data. Each class keeps a single child in a field whose setter passes it through Adopt and
 * keeps what Adopt returns, and each list in a readonly NodeList made by Children in the
 * constructor and exposed as an ObservableCollection. GdmlSaver writes value fields such as
 * strings and nullable numbers as attributes, skipping null ones, and node fields and lists as
 * child elements. ComponentMap finds controller components by type, by name or by machine node
 * name pattern.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrateTor.SimNCApiBasics;

namespace gdml.Nodes.V01_00
{
    /// <summary>The description of a controller: its channels and machine data.</summary>
    [Serializable]
    public class ControllerDefinition : V02_00.KeyNode
    {
        /// <summary>
        /// Each new instance gets its own GUID string, so two definitions created in code never
        /// share an id unless one is assigned.
        /// </summary>
        private string id = Guid.NewGuid().ToString();
        private ChannelData channelData;
        private CtrlMachineData machineData;
        /// <summary>
        /// Created here and adopted in the constructor, so Interpreter is never null; it has no
        /// setter, so its parameters are changed through its list rather than by replacing the set.
        /// </summary>
        private ParameterSet interpreter = new ParameterSet();

        public ControllerDefinition() { Adopt(interpreter); }

        public string Id { get => id; set => id = value; }
        /// <summary>
        /// The name lives in the inherited NodeName, not in a field of this class.
        /// </summary>
        public string Name { get => NodeName; set => NodeName = value; }
        public ChannelData ChannelData { get => channelData; set => channelData = Adopt(value); }
        public CtrlMachineData MachineData { get => machineData; set => machineData = Adopt(value); }
        /// <summary>Settings of the NC interpreter.</summary>
        public ParameterSet Interpreter => interpreter;
    }

    [Serializable]
    public class Parameter : __Node
    {
        private string value;

        public string Name { get => NodeName; set => NodeName = value; }
        /// <summary>
        /// "this." is needed because the field has the same name as the setter's implicit value
        /// parameter.
        /// </summary>
        public string Value { get => this.value; set => this.value = value; }
    }

    /// <summary>A list of named values.</summary>
    [Serializable]
    public class ParameterSet : __Node
    {
        private readonly NodeList<Parameter> parameters;

        public ParameterSet() { parameters = Children<Parameter>(); }

        public ObservableCollection<Parameter> Parameters => parameters;
    }

    [Serializable]
    public class ChannelData : __Node
    {
        private readonly NodeList<Channel> channels;

        public ChannelData() { channels = Children<Channel>(); }

        public ObservableCollection<Channel> Channels => channels;
    }

    /// <summary>A component of a channel: a controller component by name.</summary>
    [Serializable]
    public class Component : __Node
    {
        private string componentName, channelComponentName;

        public string ComponentName { get => componentName; set => componentName = value; }
        public string ChannelComponentName { get => channelComponentName; set => channelComponentName = value; }
    }

    [Serializable]
    public class Channel : __Node
    {
        /// <summary>
        /// Field initializers run before the constructor body, so the set already exists when the
        /// constructor adopts it.
        /// </summary>
        private ParameterSet configuration = new ParameterSet();
        private _InitialKinematics initialKinematics;
        private readonly NodeList<Component> components;
        private readonly NodeList<KinematicsDefinition> kinematicsDefinitions;

        public Channel()
        {
            Adopt(configuration);
            components = Children<Component>();
            kinematicsDefinitions = Children<KinematicsDefinition>();
        }

        public ParameterSet Configuration => configuration;
        public _InitialKinematics InitialKinematics { get => initialKinematics; set => initialKinematics = Adopt(value); }
        public ObservableCollection<Component> Components => components;
        public ObservableCollection<KinematicsDefinition> KinematicsDefinitions => kinematicsDefinitions;
    }

    [Serializable]
    public abstract class _InitialKinematics : __Node { }

    [Serializable]
    public class Standard : _InitialKinematics
    {
        public string Name { get => NodeName; set => NodeName = value; }
    }

    /// <summary>Initial kinematics of a wire EDM machine: the two wire guide planes.</summary>
    [Serializable]
    public class WireEdm : _InitialKinematics
    {
        private string name0, name1;
        /// <summary>
        /// Origins start at the default vector, while the plane axes start as +X and +Y, so a new
        /// object has usable axes for both guide planes.
        /// </summary>
        private SVector3 planeOrigin0, planeOrigin1, planeXAxis0 = SVector3.X_AXIS_POS, planeXAxis1 = SVector3.X_AXIS_POS,
            planeYAxis0 = SVector3.Y_AXIS_POS, planeYAxis1 = SVector3.Y_AXIS_POS;

        public string Name0 { get => name0; set => name0 = value; }
        public string Name1 { get => name1; set => name1 = value; }
        public SVector3 PlaneOrigin0 { get => planeOrigin0; set => planeOrigin0 = value; }
        public SVector3 PlaneOrigin1 { get => planeOrigin1; set => planeOrigin1 = value; }
        public SVector3 PlaneXAxis0 { get => planeXAxis0; set => planeXAxis0 = value; }
        public SVector3 PlaneXAxis1 { get => planeXAxis1; set => planeXAxis1 = value; }
        public SVector3 PlaneYAxis0 { get => planeYAxis0; set => planeYAxis0 = value; }
        public SVector3 PlaneYAxis1 { get => planeYAxis1; set => planeYAxis1 = value; }
    }

    [Serializable]
    public class KinematicsDefinition : __Node
    {
        private AdditionalSettings additionalSettings;
        /// <summary>
        /// Holds any kind of _KinematicsElement; which subclasses exist is decided elsewhere.
        /// </summary>
        private readonly NodeList<_KinematicsElement> elements;

        public KinematicsDefinition() { elements = Children<_KinematicsElement>(); }

        public string Name { get => NodeName; set => NodeName = value; }
        public AdditionalSettings AdditionalSettings { get => additionalSettings; set => additionalSettings = Adopt(value); }
        public ObservableCollection<_KinematicsElement> Elements => elements;
    }

    [Serializable]
    public class Rule : __Node { }

    [Serializable]
    public class AdditionalSettings : __Node
    {
        private V02_00.KinematicsStartReference kinematicsStartReference;
        private V02_00.KinematicsEndReference kinematicsEndReference;
        private readonly NodeList<V02_00.AxisUsage> axisUsages;
        private readonly NodeList<V02_00.CoordinateMapping> coordinateMappings;
        private readonly NodeList<Rule> solutionSelectionRules;

        public AdditionalSettings()
        {
            axisUsages = Children<V02_00.AxisUsage>();
            coordinateMappings = Children<V02_00.CoordinateMapping>();
            solutionSelectionRules = Children<Rule>();
        }

        public V02_00.KinematicsStartReference KinematicsStartReference { get => kinematicsStartReference; set => kinematicsStartReference = Adopt(value); }
        public V02_00.KinematicsEndReference KinematicsEndReference { get => kinematicsEndReference; set => kinematicsEndReference = Adopt(value); }
        public ObservableCollection<V02_00.AxisUsage> AxisUsage => axisUsages;
        public ObservableCollection<V02_00.CoordinateMapping> CoordinateMapping => coordinateMappings;
        /// <summary>
        /// Unlike the other lists here, this one can be assigned, but the setter keeps the same
        /// list object: it clears it and copies the items of the given collection in order, and
        /// null just leaves it empty.
        /// </summary>
        public ObservableCollection<Rule> SolutionSelectionRules
        {
            get => solutionSelectionRules;
            set { solutionSelectionRules.Clear(); if (value != null) foreach (var r in value.ToList()) solutionSelectionRules.Add(r); }
        }
    }

    /// <summary>A reference to a node of the machine by its name.</summary>
    [Serializable]
    public abstract class _KinematicsReference : __Node { }

    public enum NodeTag { ExecutionRole, KinematicType }

    #region machine data

    [Serializable]
    public class CtrlMachineData : __Node
    {
        /// <summary>
        /// Created eagerly and adopted in the constructor, like the channel configuration, so
        /// Configuration is never null.
        /// </summary>
        private ParameterSet configuration = new ParameterSet();
        private ComponentMap componentMap;
        private Constraints constraints;
        private V02_00.CoordinateSystems coordinateSystems;
        private MachineCoordinateSystem machineCoordinateSystem;
        private ReferencePositions referencePositions;
        private ToolDataMap toolDataMap;

        public CtrlMachineData() { Adopt(configuration); }

        public ParameterSet Configuration => configuration;
        public ComponentMap ComponentMap { get => componentMap; set => componentMap = Adopt(value); }
        public Constraints Constraints { get => constraints; set => constraints = Adopt(value); }
        public V02_00.CoordinateSystems CoordinateSystems { get => coordinateSystems; set => coordinateSystems = Adopt(value); }
        public MachineCoordinateSystem MachineCoordinateSystem { get => machineCoordinateSystem; set => machineCoordinateSystem = Adopt(value); }
        public ReferencePositions ReferencePositions { get => referencePositions; set => referencePositions = Adopt(value); }
        public ToolDataMap ToolDataMap { get => toolDataMap; set => toolDataMap = Adopt(value); }
    }

    /// <summary>The machine's coordinate system, placed by a rotation and a translation.</summary>
    [Serializable]
    public class MachineCoordinateSystem : _Transformation
    {
        /// <summary>
        /// Both parts are set at construction, so a new coordinate system has a rotation and a
        /// translation object rather than none.
        /// </summary>
        public MachineCoordinateSystem() { Rotation = new Rotation(); Translation = new Translation(); }
    }

    [Serializable]
    public class Condition : __Node
    {
        private string text;

        public string Name { get => NodeName; set => NodeName = value; }
        public string Text { get => text; set => text = value; }
    }

    [Serializable]
    public class Constraints : __Node
    {
        private readonly NodeList<Condition> conditions;

        public Constraints() { conditions = Children<Condition>(); }

        public ObservableCollection<Condition> Conditions => conditions;
    }

    [Serializable]
    public class ReferencePositions : __Node
    {
        private readonly NodeList<V02_00.ReferenceAxisPosition> axisPositions;
        private readonly NodeList<V02_00.ReferenceCoordinateSystem> coordinateSystems;

        public ReferencePositions()
        {
            axisPositions = Children<V02_00.ReferenceAxisPosition>();
            coordinateSystems = Children<V02_00.ReferenceCoordinateSystem>();
        }

        public ObservableCollection<V02_00.ReferenceAxisPosition> AxisPositions => axisPositions;
        public ObservableCollection<V02_00.ReferenceCoordinateSystem> CoordinateSystems => coordinateSystems;
    }

    /// <summary>Controller data of a tool.</summary>
    [Serializable]
    public class CtrlTool1 : __Node
    {
        private readonly NodeList<CorrData> corrDataList;

        public CtrlTool1() { corrDataList = Children<CorrData>(); }

        public string Name { get => NodeName; set => NodeName = value; }
        public ObservableCollection<CorrData> CorrData => corrDataList;
    }

    [Serializable]
    public class ToolDataMap : __Node
    {
        private readonly NodeList<CtrlTool1> tools;

        public ToolDataMap() { tools = Children<CtrlTool1>(); }

        public ObservableCollection<CtrlTool1> Tools => tools;
    }

    #endregion

    #region controller components

    /// <summary>How a component is accessed.</summary>
    [Serializable]
    public class Access : __Node { }

    /// <summary>
    /// A controller component, bound to the machine node(s) whose full name matches
    /// <see cref="__Node.NodeName"/> ('*' as wildcard).
    /// </summary>
    [Serializable]
    public abstract class _Component : __Node
    {
        /// <summary>The attribute that holds the full name of the group a node belongs to.</summary>
        public const string NT_GROUP = "group";

        private string componentName;
        private readonly NodeList<Access> accesses;

        /// <summary>
        /// The constructor is protected because the class is abstract; every concrete component
        /// gets its own accesses list here.
        /// </summary>
        protected _Component() { accesses = Children<Access>(); }

        public string ComponentName { get => componentName; set => componentName = value; }
        public ObservableCollection<Access> Accesses => accesses;
    }

    [Serializable]
    public abstract class _ComponentMap : __Node
    {
        private readonly NodeList<_Component> components;

        /// <summary>
        /// The map holds any mix of _Component subclasses; the lookups below filter by the
        /// requested type with OfType.
        /// </summary>
        protected _ComponentMap() { components = Children<_Component>(); }

        public ObservableCollection<_Component> Components => components;
    }

    [Serializable]
    public class ComponentMap : _ComponentMap
    {
        /// <summary>
        /// Collects the components of type <typeparamref name="T"/> bound to the node with full name
        /// <paramref name="fullNodeName"/>: those whose node name pattern matches the end of it.
        /// </summary>
        public bool TryGetComponentByNodeNameSuffix<T>(string fullNodeName, List<T> components) where T : _Component
        {
            foreach (var c in Components.OfType<T>())
            {
                var pattern = c.NodeName;
                // Components without a node name pattern are never bound to any node.
                if (string.IsNullOrEmpty(pattern)) continue;
                // Each pattern is tried as given and again with leading colons removed and "*::"
                // put in front, so both "Head::A" and "::Head::A" are also tried as "*::Head::A".
                if (MatchFullName(fullNodeName, pattern) || MatchFullName(fullNodeName, "*::" + pattern.TrimStart(':')))
                    components.Add(c);
            }
            return components.Count > 0;
        }

        /// <summary>Finds the component of type <typeparamref name="T"/> named <paramref name="componentName"/>.</summary>
        public bool TryGetComponentByName<T>(string componentName, out T component) where T : _Component
        {
            // Uses plain string equality, so the first matching component in list order wins when
            // names repeat, and a null name matches a component whose ComponentName is null.
            component = Components.OfType<T>().FirstOrDefault(c => c.ComponentName == componentName);
            return component != null;
        }
    }

    [Serializable]
    public class CtrlAdapter : _Component { }

    [Serializable]
    public class CtrlAxis : _Component
    {
        /// <summary>
        /// Nullable so that an unset limit or time is left out of the file instead of being written
        /// as zero.
        /// </summary>
        private double? fullStopTime, softLowerLimit, softUpperLimit;

        public double? FullStopTime { get => fullStopTime; set => fullStopTime = value; }
        public double? SoftLowerLimit { get => softLowerLimit; set => softLowerLimit = value; }
        public double? SoftUpperLimit { get => softUpperLimit; set => softUpperLimit = value; }
    }

    [Serializable]
    public class CtrlFixture : _Component
    {
        private double? openTime, closeTime;
        /// <summary>
        /// A plain bool is never null, so this flag is always written, as "true" or "false".
        /// </summary>
        private bool useAdditionalTimeFromJaw;

        public double? OpenTime { get => openTime; set => openTime = value; }
        public double? CloseTime { get => closeTime; set => closeTime = value; }
        public bool UseAdditionalTimeFromJaw { get => useAdditionalTimeFromJaw; set => useAdditionalTimeFromJaw = value; }
    }

    /// <summary>An adapter of a magazine, by index.</summary>
    [Serializable]
    public class AdapterEntry : __Node { }

    /// <summary>Names the adapters of a magazine: prefix, first index, increment.</summary>
    [Serializable]
    public class GenericAdapter : __Node
    {
        private string prefix;
        /// <summary>
        /// Both stay null until set, so a generic adapter may carry only a prefix.
        /// </summary>
        private int? firstIndex, increment;

        public string Prefix { get => prefix; set => prefix = value; }
        public int? FirstIndex { get => firstIndex; set => firstIndex = value; }
        public int? Increment { get => increment; set => increment = value; }
    }

    [Serializable]
    public class CtrlMagazine : _Component
    {
        private GenericAdapter genericAdapter;
        /// <summary>
        /// Kept apart from GenericAdapter, so the generic naming can be stored while switched off.
        /// </summary>
        private bool useGenericAdapter;
        private readonly NodeList<AdapterEntry> adapterEntries;

        public CtrlMagazine() { adapterEntries = Children<AdapterEntry>(); }

        public GenericAdapter GenericAdapter { get => genericAdapter; set => genericAdapter = Adopt(value); }
        public bool UseGenericAdapter { get => useGenericAdapter; set => useGenericAdapter = value; }
        public ObservableCollection<AdapterEntry> AdapterEntries => adapterEntries;
    }

    [Serializable]
    public class CtrlTool2 : _Component { }

    [Serializable]
    public class CtrlToolCarrier : _Component
    {
        private readonly NodeList<V02_00.Station> stations;

        public CtrlToolCarrier() { stations = Children<V02_00.Station>(); }

        public ObservableCollection<V02_00.Station> Stations => stations;
    }

    [Serializable]
    public class CtrlWorkpiece : _Component { }

    [Serializable]
    public class Spindle : _Component
    {
        /// <summary>
        /// Unsigned and nullable: a speed cannot be negative, and an unset one is omitted from the
        /// file.
        /// </summary>
        private uint? maxRpmAtCcs, softMaxRpm;

        public uint? MaxRpmAtCcs { get => maxRpmAtCcs; set => maxRpmAtCcs = value; }
        public uint? SoftMaxRpm { get => softMaxRpm; set => softMaxRpm = value; }
    }

    #endregion

    #region macros

    /// <summary>A macro that makes a geometry.</summary>
    public interface IMacro
    {
        /// <summary>The geometry type the macro makes.</summary>
        Type NodeType { get; }
    }

    /// <summary>A geometry made by a macro of the library; the library ships no macros, so it stays unresolved.</summary>
    [Serializable]
    public class MacroReference : _GeometryNodes
    {
        /// <summary>
        /// Both members always return null, so callers must handle a macro reference that yields
        /// neither a macro nor a geometry.
        /// </summary>
        public IMacro IMacro => null;
        public _GeometryNodes Result => null;
    }

    #endregion
}
