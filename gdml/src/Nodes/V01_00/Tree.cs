/*
 * Defines the node types of a schema 1 machine tree and how its component references are resolved.
 * Every tree node derives from _Node and carries annotations. Nodes that can be listed under a
 * parent derive from _ChildNode. Groups, axes, fixtures, holders, jaws, tools and workpieces add a
 * transformation to a child list, while adapters hold typed content beside their mountings.
 * Constructors register each child list through Children<T>(), and single-child setters pass the
 * new node through Adopt. Machine is the root: ApplyConfiguration walks the tree for component
 * references and resolves each one from a configuration's assembly or from its own file and id,
 * reporting whether anything changed so callers can repeat.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BrateTor.SimNCApiBasics;
using gdml.Visitors;

namespace gdml.Nodes.V01_00
{
    /// <summary>A node that carries annotations.</summary>
    public interface IAnnotated
    {
        /// <summary>
        /// _Node implements this with its own list, so every machine-tree node carries annotations;
        /// Annotation.Parent casts its parent to this interface and yields null for any other
        /// parent.
        /// </summary>
        ObservableCollection<Annotation> Annotations { get; }
    }

    /// <summary>A named text attached to a node.</summary>
    [Serializable]
    public class Annotation : __Node
    {
        private string annotationName;
        private string text;

        public string AnnotationName { get => annotationName; set => annotationName = value; }
        public string Text { get => text; set => text = value; }
        /// <summary>The annotated node.</summary>
        public new IAnnotated Parent => base.Parent as IAnnotated;
    }

    /// <summary>Base of the nodes of the machine tree.</summary>
    [Serializable]
    public abstract class _Node : __Node, IAnnotated
    {
        /// <summary>
        /// Nullable, so that "no level" stays distinct from level 0; as a byte a set level ranges
        /// from 0 to 255.
        /// </summary>
        private byte? detailLevel;
        private readonly NodeList<Annotation> annotations;

        /// <summary>
        /// Protected, so only subclasses construct it; because base constructors run first, the
        /// annotation list is created before any list a subclass registers.
        /// </summary>
        protected _Node() { annotations = Children<Annotation>(); }

        public ObservableCollection<Annotation> Annotations => annotations;
        /// <summary>The level of detail from which the node is shown; null for always.</summary>
        public byte? DetailLevel { get => detailLevel; set => detailLevel = value; }

        /// <summary>
        /// No class in this file overrides Accept, so axes, tools, adapters and the other nodes
        /// here all reach the visitor through Visit_Node.
        /// </summary>
        public override void Accept(VisitorBase visitor) => visitor.Visit_Node(this);
    }

    /// <summary>A node that can stand in a parent's child list.</summary>
    [Serializable]
    public abstract class _ChildNode : _Node { }

    /// <summary>A node with a list of child nodes.</summary>
    [Serializable]
    public abstract class _Parent : _ChildNode
    {
        /// <summary>
        /// Typed as _ChildNode, and _Parent itself derives from _ChildNode, so parents can be
        /// listed inside parents and the tree can nest to any depth.
        /// </summary>
        private readonly NodeList<_ChildNode> children;

        protected _Parent() { children = Children<_ChildNode>(); }

        public ObservableCollection<_ChildNode> Children => children;
    }

    /// <summary>A parent placed by a transformation.</summary>
    [Serializable]
    public abstract class _Group : _Parent
    {
        private Transformation transformation;

        public Transformation Transformation { get => transformation; set => transformation = Adopt(value); }
    }

    [Serializable]
    public class Group : _Group { }

    /// <summary>A machine axis: a group moved by the axis value.</summary>
    [Serializable]
    public abstract class _Axis : _Group
    {
        /// <summary>
        /// New axes point along positive Z until a direction is set.
        /// </summary>
        private SVector3 axisDirection = SVector3.Z_AXIS_POS;
        private string axisType;
        /// <summary>
        /// The limits default to 0, and no setter here clamps AxisValue to them or reads UseLimits;
        /// they are stored data only.
        /// </summary>
        private double axisValue, savedValue, lowerLimit, upperLimit;
        /// <summary>
        /// Nullable, so an axis without a design value is distinct from one whose design value is
        /// 0.
        /// </summary>
        private double? designValue;
        private double acceleration, deceleration, maxFeedRate, rapidFeedRate;
        private double lockTime, unlockTime;
        /// <summary>
        /// UseAxis alone starts true; every other flag starts false.
        /// </summary>
        private bool manualAxis, useAxis = true, useLimits, useAccelerations, useLockTimes, usePositions;
        private AxisPositionType positionType;
        private List<double> positionSet = new List<double>();
        private uint sequenceCount;
        private double sequenceStart, sequenceIncrement;

        public SVector3 AxisDirection { get => axisDirection; set => axisDirection = value; }
        public string AxisType { get => axisType; set => axisType = value; }
        public double AxisValue { get => axisValue; set => axisValue = value; }
        public double SavedValue { get => savedValue; set => savedValue = value; }
        public double? DesignValue { get => designValue; set => designValue = value; }
        public double LowerLimit { get => lowerLimit; set => lowerLimit = value; }
        public double UpperLimit { get => upperLimit; set => upperLimit = value; }
        public double Acceleration { get => acceleration; set => acceleration = value; }
        public double Deceleration { get => deceleration; set => deceleration = value; }
        public double MaxFeedRate { get => maxFeedRate; set => maxFeedRate = value; }
        public double RapidFeedRate { get => rapidFeedRate; set => rapidFeedRate = value; }
        public double LockTime { get => lockTime; set => lockTime = value; }
        public double UnlockTime { get => unlockTime; set => unlockTime = value; }
        public bool ManualAxis { get => manualAxis; set => manualAxis = value; }
        public bool UseAxis { get => useAxis; set => useAxis = value; }
        public bool UseLimits { get => useLimits; set => useLimits = value; }
        public bool UseAccelerations { get => useAccelerations; set => useAccelerations = value; }
        public bool UseLockTimes { get => useLockTimes; set => useLockTimes = value; }
        public bool UsePositions { get => usePositions; set => usePositions = value; }
        public AxisPositionType PositionType { get => positionType; set => positionType = value; }
        public IEnumerable<double> PositionSet
        {
            get => positionSet;
            // A null set becomes an empty list, and any other sequence is copied with ToList, so
            // later changes to the caller's sequence are not seen and the getter returns a list
            // after construction or any set.
            set => positionSet = value == null ? new List<double>() : value.ToList();
        }
        public uint SequenceCount { get => sequenceCount; set => sequenceCount = value; }
        public double SequenceStart { get => sequenceStart; set => sequenceStart = value; }
        public double SequenceIncrement { get => sequenceIncrement; set => sequenceIncrement = value; }
    }

    [Serializable]
    public class LinearAxis : _Axis { }

    [Serializable]
    public class RotationAxis : _Axis
    {
        private SVector3 rotCenter;
        private int maxRPM;
        /// <summary>
        /// Defaults to 1, while MaxRPM starts at 0 and UseSpindle at false.
        /// </summary>
        private double ratioRPM = 1;
        private bool useSpindle;

        public SVector3 RotCenter { get => rotCenter; set => rotCenter = value; }
        public int MaxRPM { get => maxRPM; set => maxRPM = value; }
        public double RatioRPM { get => ratioRPM; set => ratioRPM = value; }
        public bool UseSpindle { get => useSpindle; set => useSpindle = value; }
    }

    /// <summary>A place where a holder, tool, jaw or fixture is mounted.</summary>
    [Serializable]
    public class Mounting : __Node { }

    [Serializable]
    public abstract class _Fixture : _Group { }

    public enum ClampCheckType { Normal, NotReferenced }

    public enum ClampType { Clamp }

    [Serializable]
    public class Fixture : _Fixture
    {
        private bool automaticMode;
        /// <summary>
        /// A new fixture has Normal, the enum's first member, until this is set.
        /// </summary>
        private ClampCheckType clampCheckType;
        private double clampDistance;
        /// <summary>
        /// ClampType has the single member Clamp, so every fixture holds that value.
        /// </summary>
        private ClampType clampType;

        public bool AutomaticMode { get => automaticMode; set => automaticMode = value; }
        public ClampCheckType ClampCheckType { get => clampCheckType; set => clampCheckType = value; }
        public double ClampDistance { get => clampDistance; set => clampDistance = value; }
        public ClampType ClampType { get => clampType; set => clampType = value; }
    }

    [Serializable]
    public abstract class _Holder : _Group { }

    [Serializable]
    public class Holder : _Holder
    {
        /// <summary>
        /// The holder's mountings are registered after the base annotation and child lists, because
        /// base constructors run first.
        /// </summary>
        private readonly NodeList<Mounting> mountings;
        public Holder() { mountings = Children<Mounting>(); }
        public ObservableCollection<Mounting> Mountings => mountings;
    }

    [Serializable]
    public abstract class _Jaw : _Group { }

    [Serializable]
    public class Jaw : _Jaw
    {
        /// <summary>
        /// All three clamp distances start at 0; nothing here relates them to each other.
        /// </summary>
        private double clampOpen, clampClosed, clampDistance;

        public double ClampOpen { get => clampOpen; set => clampOpen = value; }
        public double ClampClosed { get => clampClosed; set => clampClosed = value; }
        public double ClampDistance { get => clampDistance; set => clampDistance = value; }
    }

    [Serializable]
    public abstract class _Tool : _Group { }

    public enum ToolType { Stock, Wire }

    public enum TechnologyType { MillTurn }

    /// <summary>A named technology value of a tool.</summary>
    [Serializable]
    public class Item : __Node
    {
        private string itemName;
        private string text;

        public string ItemName { get => itemName; set => itemName = value; }
        public string Text { get => text; set => text = value; }
    }

    [Serializable]
    public class TechnologyData : __Node
    {
        private TechnologyType technologyType;
        private readonly NodeList<Item> items;

        public TechnologyData() { items = Children<Item>(); }
        public TechnologyType TechnologyType { get => technologyType; set => technologyType = value; }
        public ObservableCollection<Item> Items => items;
    }

    /// <summary>Correction data of a tool.</summary>
    [Serializable]
    public class CorrData : __Node { }

    [Serializable]
    public class ToolData : __Node
    {
        /// <summary>
        /// A new ToolData has Stock, the first ToolType member, and MillTurn, the only
        /// TechnologyType member.
        /// </summary>
        private ToolType toolType;
        private TechnologyType technologyType;
        private bool driven;
        private readonly NodeList<CorrData> corrData;
        private readonly NodeList<TechnologyData> technologyData;

        /// <summary>
        /// Correction data and technology data are kept as two separate child lists, registered in
        /// that order.
        /// </summary>
        public ToolData() { corrData = Children<CorrData>(); technologyData = Children<TechnologyData>(); }
        public ToolType ToolType { get => toolType; set => toolType = value; }
        public TechnologyType TechnologyType { get => technologyType; set => technologyType = value; }
        public bool Driven { get => driven; set => driven = value; }
        public ObservableCollection<CorrData> CorrData => corrData;
        public ObservableCollection<TechnologyData> TechnologyData => technologyData;
    }

    [Serializable]
    public class Tool : _Tool
    {
        private ToolData toolData;
        private readonly NodeList<Mounting> mountings;

        /// <summary>
        /// The tool creates and adopts its ToolData here, and the ToolData property has no setter,
        /// so outside code works on this one instance and cannot replace it.
        /// </summary>
        public Tool() { mountings = Children<Mounting>(); toolData = Adopt(new ToolData()); }
        public ObservableCollection<Mounting> Mountings => mountings;
        public ToolData ToolData => toolData;

        /// <summary>The name of the mounting at <paramref name="index"/>.</summary>
        public bool TryGetMounting(int index, out string mounting)
        {
            // An index outside 0..Count-1 yields null and false instead of throwing; with 2
            // mountings, index 2 returns false. A valid index whose mounting has a null NodeName
            // also returns false.
            mounting = index >= 0 && index < mountings.Count ? mountings[index].NodeName : null;
            return mounting != null;
        }

        /// <summary>The mounting named <paramref name="name"/>, as a wire tool names the one its master holds.</summary>
        public bool TryGetMounting(string name, out string mounting)
        {
            // Among mountings with the same name, the first in the list wins. Asking for a null
            // name returns false even if a mounting has a null name, because the result itself is
            // null.
            mounting = mountings.FirstOrDefault(m => m.NodeName == name)?.NodeName;
            return mounting != null;
        }
    }

    [Serializable]
    public abstract class _Cutter : _Group { }

    /// <summary>Base of the adapters: a node placed by a transformation that carries one child.</summary>
    [Serializable]
    public abstract class _Adapter : _ChildNode
    {
        /// <summary>
        /// Adapters derive from _ChildNode, not _Group, so they have no general child list; each
        /// concrete adapter keeps its content in its own typed member beside these mountings.
        /// </summary>
        private Transformation transformation;
        private readonly NodeList<Mounting> mountings;

        protected _Adapter() { mountings = Children<Mounting>(); }
        public Transformation Transformation { get => transformation; set => transformation = Adopt(value); }
        public ObservableCollection<Mounting> Mountings => mountings;
    }

    [Serializable]
    public class FixtureAdapter : _Adapter
    {
        /// <summary>
        /// Unlike the other adapters, this one holds a list, so it can carry several fixtures.
        /// </summary>
        private readonly NodeList<_Fixture> fixtures;
        public FixtureAdapter() { fixtures = Children<_Fixture>(); }
        public ObservableCollection<_Fixture> Fixtures => fixtures;
    }

    [Serializable]
    public class HolderAdapter : _Adapter
    {
        /// <summary>
        /// Set through Adopt, like the single slots of the other adapters.
        /// </summary>
        private _Holder holder;
        public _Holder Holder { get => holder; set => holder = Adopt(value); }
    }

    [Serializable]
    public class JawAdapter : _Adapter
    {
        private _Jaw jaw;
        public _Jaw Jaw { get => jaw; set => jaw = Adopt(value); }
    }

    [Serializable]
    public class ToolAdapter : _Adapter
    {
        private _Tool tool;
        public _Tool Tool { get => tool; set => tool = Adopt(value); }
    }

    [Serializable]
    public class Workpiece : _Group { }

    [Serializable]
    public class WorkpieceAdapter : _Adapter
    {
        private Workpiece workpiece;
        public Workpiece Workpiece { get => workpiece; set => workpiece = Adopt(value); }
    }

    /// <summary>A generic adapter: a parent for the kinds of child given by <see cref="ChildNodeTypes"/>.</summary>
    [Serializable]
    public class Adapter : _Parent
    {
        /// <summary>
        /// Defaults to All; the class itself does not check its Children against this value.
        /// </summary>
        private ChildNodeType childNodeTypes = ChildNodeType.All;
        private Transformation transformation;

        public ChildNodeType ChildNodeTypes { get => childNodeTypes; set => childNodeTypes = value; }
        public Transformation Transformation { get => transformation; set => transformation = Adopt(value); }
    }

    [Serializable]
    public class Magazine : _Parent
    {
        /// <summary>
        /// Unsigned, so a capacity can never be negative.
        /// </summary>
        private uint capacity;
        private MagazineType magazineType;

        public uint Capacity { get => capacity; set => capacity = value; }
        public MagazineType MagazineType { get => magazineType; set => magazineType = value; }
    }

    /// <summary>A reference from a tool carrier to a magazine by name.</summary>
    [Serializable]
    public class MagazineRef : __Node
    {
        /// <summary>
        /// Holds only the magazine's name; the class does no lookup, so it ties to a magazine by
        /// name only.
        /// </summary>
        private string magazine;
        public string Magazine { get => magazine; set => magazine = value; }
    }

    [Serializable]
    public class ToolCarrier : _Parent
    {
        private readonly NodeList<MagazineRef> magazineRefs;
        public ToolCarrier() { magazineRefs = Children<MagazineRef>(); }
        public ObservableCollection<MagazineRef> MagazineRefs => magazineRefs;
    }

    /// <summary>The machine: its root group.</summary>
    [Serializable]
    public class Machine : __Node
    {
        /// <summary>
        /// Machine derives from __Node, not _Node, so the root carries no annotations and cannot be
        /// listed in a parent's child list.
        /// </summary>
        private _ChildNode child;

        public _ChildNode Child { get => child; set => child = Adopt(value); }

        /// <summary>
        /// Resolves the component references of the machine tree for <paramref name="configuration"/>:
        /// a reference takes the component the configuration's assembly places at it (a
        /// <see cref="Reference"/> whose location is the reference's id), or else its own; the
        /// component is read from its file (relative to <paramref name="basePath"/>) or found in
        /// <paramref name="root"/>. Returns true when a reference got a new component, so that
        /// callers repeat until the components brought in hold no unresolved reference.
        /// </summary>
        public bool ApplyConfiguration(string basePath, __Node root, Configuration configuration)
        {
            // The search starts at this machine; when Find reports nothing found, the method
            // returns false and leaves every reference as it was.
            var finder = new Find<ComponentReference>();
            if (!finder.Apply(this, true)) return false;
            bool resolved = false;
            foreach (var cref in finder.FoundNodes)
            {
                // When the configuration or its assembly is null, no placement is used. Otherwise
                // the first assembly reference whose Location equals the reference's id wins.
                var placed = configuration?.Assembly?.References.FirstOrDefault(r => r.Location == cref.Id);
                // When a placement exists, its file falls back to the reference's own file if
                // null, but its component is used even when null. For example, a placement with no
                // file and component "c1" makes the reference look in its own file for id c1. A
                // null component matches the first machine component found. The |= lets every
                // reference be resolved, not just those before the first success.
                resolved |= cref.Resolve(basePath, root, placed?.ReferencedFile ?? cref.ReferencedFile,
                    placed != null ? placed.ReferencedComponent : cref.ReferencedComponent);
            }
            // Resolve returns false for a reference that already holds a component from the same
            // file and component, so once a pass changes nothing this returns false, which ends a
            // caller's repeat loop.
            return resolved;
        }
    }
}
