using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using BrateTor.SimNCApiBasics;
using gdml.IO;
using gdml.Visitors;

namespace gdml.Nodes.V01_00
{
    /// <summary>A schema 1 document: the machine definition, its components, controllers and setups.</summary>
    [Serializable]
    public class GDML : __Node, IDisposable
    {
        private V02_00.Content content;
        private V02_00.KeyNode machineDefinition;
        private readonly NodeList<ControllerDefinition> controllerDefinitions;
        private readonly NodeList<MachineComponent> machineComponents;
        private readonly NodeList<MachineSetup> machineSetups;

        public GDML()
        {
            controllerDefinitions = Children<ControllerDefinition>();
            machineComponents = Children<MachineComponent>();
            machineSetups = Children<MachineSetup>();
        }

        /// <summary>Header and key node of a schema 2 document.</summary>
        public V02_00.Content Content { get => content; set => content = Adopt(value); }
        /// <summary>The machine definition of a schema 1 document.</summary>
        public __Node MachineDefinition { get => machineDefinition; set => machineDefinition = Adopt((V02_00.KeyNode)value); }
        public ObservableCollection<ControllerDefinition> ControllerDefinitions => controllerDefinitions;
        public ObservableCollection<MachineComponent> MachineComponents => machineComponents;
        public ObservableCollection<MachineSetup> MachineSetups => machineSetups;

        /// <summary>Detaches the document's nodes.</summary>
        public void Dispose()
        {
            content = null;
            machineDefinition = null;
            controllerDefinitions.Clear();
            machineComponents.Clear();
            machineSetups.Clear();
        }
    }

    [Serializable]
    public class MachineSetup : __Node
    {
        public string Name { get => NodeName; set => NodeName = value; }
    }

    /// <summary>The description of a machine: its kinematic tree and its configurations.</summary>
    [Serializable]
    public class MachineDefinition : V02_00.KeyNode
    {
        private Machine machine;
        private MachineData machineData;

        /// <summary>A machine definition always holds its machine, empty until a child is inserted.</summary>
        public MachineDefinition() { machine = Adopt(new Machine()); }

        public Machine Machine { get => machine; set => machine = Adopt(value); }
        public MachineData MachineData { get => machineData; set => machineData = Adopt(value); }
    }

    /// <summary>A part of a machine kept on its own (a fixture, a tool carrier ...), referenced by <see cref="ComponentReference"/>s.</summary>
    [Serializable]
    public class MachineComponent : V02_00.KeyNode, IUniqueId
    {
        private string id = Guid.NewGuid().ToString();
        private _ChildNode child;

        public string Id { get => id; set => id = value; }
        public _ChildNode Child { get => child; set => child = Adopt(value); }

        public void MakeIDUnique() => id = Guid.NewGuid().ToString();
    }

    /// <summary>
    /// A place in the machine tree where a machine component is inserted. The component is found
    /// by <see cref="ReferencedComponent"/> (its id) in <see cref="ReferencedFile"/>, or in the same
    /// document when no file is given; once resolved it is <see cref="MachineComponent"/>.
    /// </summary>
    [Serializable]
    public class ComponentReference : _ChildNode, IUniqueId
    {
        private string id = Guid.NewGuid().ToString();
        private string referencedFile;
        private string referencedComponent;
        [NonSerialized] private MachineComponent machineComponent;
        [NonSerialized] private string currentFile;

        public string Id { get => id; set => id = value; }
        public string ReferencedFile { get => referencedFile; set => referencedFile = value; }
        public string ReferencedComponent { get => referencedComponent; set => referencedComponent = value; }
        /// <summary>The component found for the reference, or null while it is unresolved.</summary>
        public MachineComponent MachineComponent => machineComponent;
        /// <summary>The full path of the file the component was read from; null for the same document.</summary>
        public string CurrentFile => currentFile;

        public void MakeIDUnique() => id = Guid.NewGuid().ToString();

        internal override IEnumerable<__Node> VisitedChildren =>
            machineComponent == null ? base.VisitedChildren : base.VisitedChildren.Concat(new[] { machineComponent });

        public override void Accept(VisitorBase visitor) => visitor.VisitComponentReference(this);

        [NonSerialized] private string resolvedFrom;

        /// <summary>
        /// Gives the reference the component <paramref name="component"/> of <paramref name="file"/>;
        /// false when it already has it or it cannot be found.
        /// </summary>
        internal bool Resolve(string basePath, __Node root, string file, string component)
        {
            var key = file + "|" + component;
            if (machineComponent != null && key == resolvedFrom) return false;
            if (!Find(basePath, root, file, component, out var mc)) return false;
            resolvedFrom = key;
            machineComponent = mc;
            currentFile = string.IsNullOrEmpty(file) ? null : Path.GetFullPath(Path.Combine(basePath ?? "", file));
            return true;
        }

        private protected virtual bool Find(string basePath, __Node root, string file, string component, out MachineComponent mc) =>
            FindMachineComponent(basePath, file, component, root, out mc);

        /// <summary>
        /// Finds the machine component with id <paramref name="component"/> in <paramref name="file"/>
        /// (relative to <paramref name="basePath"/>), or in <paramref name="root"/> when no file is given.
        /// </summary>
        public static bool FindMachineComponent(string basePath, string file, string component, __Node root, out MachineComponent machineComponent)
        {
            machineComponent = null;
            __Node searched = root;
            if (!string.IsNullOrEmpty(file))
            {
                var info = new GdmlFileInfo(Path.Combine(basePath ?? "", file));
                if (!info.Exists) return false;
                searched = GdmlFile.LoadFromFile(info, out _);
            }
            if (searched == null) return false;
            var finder = new Find<MachineComponent>();
            if (!finder.Apply(searched, true)) return false;
            machineComponent = finder.FoundNodes.FirstOrDefault(m => string.IsNullOrEmpty(component) || m.Id == component);
            return machineComponent != null;
        }
    }

    #region configurations

    /// <summary>A named variant of the machine: which components it has, aliases, collision rules and views.</summary>
    [Serializable]
    public class Configuration : __Node
    {
        private string configurationname;
        private Alias alias;
        private Assembly assembly;
        private CollisionData collisionData;
        private ViewList viewList;

        /// <summary>The configuration that stands for "no configuration".</summary>
        public static Configuration Empty { get; } = new Configuration { ConfigurationName = "" };

        /// <summary>A configuration starts with its parts empty, as its users fill them.</summary>
        public Configuration()
        {
            Alias = new Alias();
            Assembly = new Assembly();
            CollisionData = new CollisionData();
            ViewList = new ViewList();
        }

        public string ConfigurationName { get => configurationname; set => configurationname = value; }
        public Alias Alias { get => alias; set => alias = Adopt(value); }
        public Assembly Assembly { get => assembly; set => assembly = Adopt(value); }
        public CollisionData CollisionData { get => collisionData; set => collisionData = Adopt(value); }
        public ViewList ViewList { get => viewList; set => viewList = Adopt(value); }

        public override string ToString() => configurationname ?? "";
    }

    [Serializable]
    public class MachineData : __Node
    {
        private readonly NodeList<Configuration> configurations;

        public MachineData() { configurations = Children<Configuration>(); }

        public ObservableCollection<Configuration> Configuration => configurations;

        public bool TryGetConfiguration(string name, out Configuration configuration)
        {
            configuration = configurations.FirstOrDefault(c => c.ConfigurationName == name);
            return configuration != null;
        }
    }

    /// <summary>Another name for a node, e.g. a controller's axis name.</summary>
    [Serializable]
    public class AliasPair : __Node
    {
        private string aliasName;
        private string nodeName;

        public string AliasName { get => aliasName; set => aliasName = value; }
        /// <summary>The full name of the node the alias stands for.</summary>
        public new string NodeName { get => nodeName; set => nodeName = value; }
    }

    [Serializable]
    public class Alias : __Node
    {
        private readonly NodeList<AliasPair> aliasPairs;

        public Alias() { aliasPairs = Children<AliasPair>(); }

        public ObservableCollection<AliasPair> AliasPairs => aliasPairs;

        /// <summary>The node name an alias stands for, or null.</summary>
        public new string this[string aliasName] => TryGetByAlias(aliasName, out var p) ? p.NodeName : null;

        public bool TryGetByAlias(string aliasName, out AliasPair pair)
        {
            pair = aliasPairs.FirstOrDefault(p => p.AliasName == aliasName);
            return pair != null;
        }

        public bool TryGetByName(string nodeName, out AliasPair pair)
        {
            pair = aliasPairs.FirstOrDefault(p => p.NodeName == nodeName);
            return pair != null;
        }
    }

    /// <summary>The components a configuration is assembled from.</summary>
    [Serializable]
    public class Assembly : __Node
    {
        private readonly NodeList<Reference> references;

        public Assembly() { references = Children<Reference>(); }

        public ObservableCollection<Reference> References => references;
    }

    /// <summary>A component placed at <see cref="Location"/> (the full name of a node) by a configuration.</summary>
    [Serializable]
    public class Reference : __Node
    {
        private string location;
        private string referencedFile;
        private string referencedComponent;

        public string Location { get => location; set => location = value; }
        public string ReferencedFile { get => referencedFile; set => referencedFile = value; }
        public string ReferencedComponent { get => referencedComponent; set => referencedComponent = value; }
    }

    [Serializable]
    public abstract class _Obstacle : __Node { }

    /// <summary>A node taking part in collision checks.</summary>
    [Serializable]
    public class Obstacle : _Obstacle { }

    /// <summary>Two nodes checked against each other.</summary>
    [Serializable]
    public class ObstaclePair : _Obstacle
    {
        private string firstNodeName, secondNodeName;

        public string FirstNodeName { get => firstNodeName; set => firstNodeName = value; }
        public string SecondNodeName { get => secondNodeName; set => secondNodeName = value; }
    }

    [Serializable]
    public class CollisionData : __Node
    {
        private ObstacleType obstacleType;
        private readonly NodeList<_Obstacle> obstacles;
        private readonly NodeList<_Obstacle> permanentCollisions;

        public CollisionData()
        {
            obstacles = Children<_Obstacle>();
            permanentCollisions = Children<_Obstacle>();
        }

        public ObstacleType ObstacleType { get => obstacleType; set => obstacleType = value; }
        public ObservableCollection<_Obstacle> Obstacles => obstacles;
        /// <summary>Collisions that are part of the design and are not reported.</summary>
        public ObservableCollection<_Obstacle> PermanentCollisions => permanentCollisions;
    }

    [Serializable]
    public class View : __Node
    {
        private string viewName;
        private double angle, fieldOfView, zoom = 1;
        private SVector3 orientation = SVector3.Z_AXIS_POS, position;

        public string ViewName { get => viewName; set => viewName = value; }
        public double Angle { get => angle; set => angle = value; }
        public double FieldOfView { get => fieldOfView; set => fieldOfView = value; }
        public double Zoom { get => zoom; set => zoom = value; }
        public SVector3 Orientation { get => orientation; set => orientation = value; }
        public SVector3 Position { get => position; set => position = value; }
    }

    [Serializable]
    public class ViewList : __Node
    {
        private readonly NodeList<View> views;

        public ViewList() { views = Children<View>(); }

        public ObservableCollection<View> Views => views;
    }

    #endregion
}
