using System;
using System.Drawing;

namespace gdml.Nodes
{
    /// <summary>Turning direction of an arc or a profile; PRT marks a profile found valid as it is.</summary>
    public enum ArcDirection { CW, CCW, PRT, CLOCKWISE = CW }

    /// <summary>How the positions of an axis are given.</summary>
    public enum AxisPositionType { Explicit, Set, Discrete, Sequence, seq, PatternSequence }

    public enum MachineType { Default, Milling, Turning }

    public enum MagazineType { ToolMagazine, Rotational }

    /// <summary>How the obstacles of a collision list are used: the names of one mode are one value
    /// (the configuration panel's add and remove radios, the output panel's add and remove pair entries).</summary>
    public enum ObstacleType { Include, Exclude, Collision = Include, Ignore = Exclude, Permanent = Exclude }

    public enum UsageMode { EXTERNAL, CollisionOnly }

    public enum ComponentType { Machine, Controller, Tooling }

    /// <summary>The kinds of child an adapter accepts.</summary>
    [Flags]
    public enum ChildNodeType
    {
        None = 0, Group = 1, Fixture = 2, Holder = 4, Jaw = 8, Tool = 16, Cutter = 32, Workpiece = 64,
        All = Group | Fixture | Holder | Jaw | Tool | Cutter | Workpiece
    }

    /// <summary>Keys of the document information (<see cref="V02_00.GdmlInfo"/>) the editor keeps.</summary>
    public enum GdmlInfoNames { ExampleMachinePath, MachineConfiguration }

    /// <summary>A material with a base colour.</summary>
    public interface IMaterial
    {
        Color Color { get; }
    }

    /// <summary>A node with an id that must be unique within a document.</summary>
    public interface IUniqueId
    {
        string Id { get; }
        /// <summary>Gives the node a new id.</summary>
        void MakeIDUnique();
    }
}
