/*
 * Declares the schema 2 node types. GDML is the root; its Content holds the header (GdmlInfo) and
 * the key node that the document describes. Most classes derive from the schema 1 type of the same
 * name, which lets __Node.Convert turn a schema 1 tree into schema 2 and lets GdmlVersion tell the
 * schema from the namespace. ComponentReference resolves a reference by loading another file and
 * can write the resolved component back. The view classes read and write the one-line text form of
 * a view, including from the engine's info iterator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using BrateTor.SimNCApiBasics;
using gdml.IO;
using V1 = gdml.Nodes.V01_00;

namespace gdml.Nodes.V02_00
{
    /// <summary>A schema 2 document: a header (<see cref="Content.GdmlInfo"/>) and one key node.</summary>
    [Serializable]
    public class GDML : V1.GDML
    {
        /// <summary>
        /// A new document starts with an empty Content, with neither a header nor a key node set.
        /// </summary>
        public GDML() { Content = new Content(); }
    }

    [Serializable]
    public class Content : __Node
    {
        /// <summary>
        /// Declared before keyNode, so the header comes first among the children.
        /// </summary>
        private GdmlInfo gdmlInfo;
        private KeyNode keyNode;

        public GdmlInfo GdmlInfo { get => gdmlInfo; set => gdmlInfo = Adopt(value); }
        /// <summary>The node the document is about: a machine, a controller or a machine component.</summary>
        public KeyNode KeyNode { get => keyNode; set => keyNode = Adopt(value); }
    }

    /// <summary>
    /// The main node of a schema 2 document. A key node read from an encrypted or signed document
    /// says so; the library does not decrypt, so an encrypted key node stays empty.
    /// </summary>
    [Serializable]
    public abstract class KeyNode : V1._Node
    {
        /// <summary>Element names of the key nodes, as <see cref="DocumentInfo.KeyNode"/> holds them.</summary>
        public const string MachineDefinition = "physvol";
        /// <summary>
        /// GetXmlElementName returns these constants for machine and controller definitions, so the
        /// element that is written matches what DocumentInfo.KeyNode holds.
        /// </summary>
        public const string ControllerDefinition = "box";

        /// <summary>
        /// StateFields skips NonSerialized fields, so these flags are neither written nor copied: a
        /// clone of a protected key node reports false for both.
        /// </summary>
        [NonSerialized] private bool wasEncrypted;
        [NonSerialized] private bool wasSigned;

        public bool WasEncrypted => wasEncrypted;
        public bool WasSigned => wasSigned;
        public bool IsProtected => wasEncrypted || wasSigned;

        internal void SetProtection(bool encrypted, bool signed)
        {
            wasEncrypted = encrypted;
            wasSigned = signed;
        }
    }

    /// <summary>
    /// These schema 2 counterparts keep the schema 1 element name and derive from the schema 1
    /// type, which is what Convert needs to swap a node for them and copy its fields over.
    /// </summary>
    [Serializable]
    public class MachineDefinition : V1.MachineDefinition { }

    [Serializable]
    public class ControllerDefinition : V1.ControllerDefinition { }

    [Serializable]
    public class MachineComponent : V1.MachineComponent { }

    /// <summary>A controller with its setup for one machine.</summary>
    [Serializable]
    public class ControllerSetup : KeyNode { }

    [Serializable]
    public class ComponentReference : V1.ComponentReference
    {
        /// <summary>
        /// Not copied by Clone and not written to the file; each call to Find sets it again.
        /// </summary>
        [NonSerialized] private bool referenceError;

        /// <summary>True when the referenced file could not be read.</summary>
        public bool ReferenceError => referenceError;

        /// <summary>
        /// The return value and referenceError are always opposites: the result is false, with mc
        /// null, when FindMachineComponent read nothing.
        /// </summary>
        private protected override bool Find(string basePath, __Node root, string file, string component, out V1.MachineComponent mc)
        {
            referenceError = !FindMachineComponent(basePath, file, root, out var found);
            mc = found;
            return !referenceError;
        }

        /// <summary>Writes the resolved component to <see cref="V1.ComponentReference.ReferencedFile"/> (relative to <paramref name="basePath"/>).</summary>
        public void SaveReferencedFile(string basePath)
        {
            // Nothing is written while the reference is unresolved or names no file.
            if (MachineComponent == null || string.IsNullOrEmpty(ReferencedFile)) return;
            // A clone is wrapped in a new document, so the in-memory component keeps its own
            // parent; only the clone is adopted by the new Content.
            var doc = new GDML { Content = new Content { GdmlInfo = new GdmlInfo(), KeyNode = (KeyNode)MachineComponent.Clone() } };
            // Gives the header a DocumentInfo, which carries FileVersion "2.2" and the current
            // time as Created.
            doc.Content.GdmlInfo.MakeDocumentInfo();
            // A null base path counts as empty, so the file name is used as given; a rooted
            // ReferencedFile is also used unchanged, because Path.Combine returns it as it is.
            GdmlFile.SaveToFile(doc, new GdmlFileInfo(Path.Combine(basePath ?? "", ReferencedFile)), null);
        }

        /// <summary>Reads the machine component that is the key node of <paramref name="file"/> (relative to <paramref name="basePath"/>).</summary>
        public static bool FindMachineComponent(string basePath, string file, __Node root, out MachineComponent machineComponent)
        {
            machineComponent = null;
            // An empty name or a missing file gives false before anything is read.
            if (string.IsNullOrEmpty(file)) return false;
            var info = new GdmlFileInfo(Path.Combine(basePath ?? "", file));
            if (!info.Exists) return false;
            try
            {
                // The as casts give null instead of throwing when the file is not a schema 2
                // document or its key node is not a machine component.
                machineComponent = (GdmlFile.LoadFromFile(info, out _) as GDML)?.Content?.KeyNode as MachineComponent;
            }
            catch (GdmlException) { }
            catch (IOException) { }
            // Read errors of the two caught kinds end as false; any other exception propagates to
            // the caller.
            return machineComponent != null;
        }
    }

    [Serializable]
    public class Reference : V1.Reference { }

    [Serializable]
    public class RotationAxis : V1.RotationAxis
    {
        /// <summary>
        /// Plain values that are not nodes, so they are written as attributes of the axis.
        /// </summary>
        private double spindleAcceleration, spindleDeceleration;
        private bool useSpindleAccelerations;

        public double SpindleAcceleration { get => spindleAcceleration; set => spindleAcceleration = value; }
        public double SpindleDeceleration { get => spindleDeceleration; set => spindleDeceleration = value; }
        public bool UseSpindleAccelerations { get => useSpindleAccelerations; set => useSpindleAccelerations = value; }
    }

    [Serializable]
    public class Cutter : V1._Cutter
    {
        /// <summary>
        /// Readonly and created in the constructor, so CutterData is never null; Clone still
        /// replaces it, because CopyTo sets the field by reflection to an adopted copy of the
        /// source's.
        /// </summary>
        private readonly CutterData cutterData;
        private readonly NodeList<V1.Mounting> mountings;

        /// <summary>
        /// Children follow field order, not constructor order, so ChildNodes yields CutterData
        /// before the mountings.
        /// </summary>
        public Cutter() { mountings = Children<V1.Mounting>(); cutterData = Adopt(new CutterData()); }

        public CutterData CutterData => cutterData;
        public ObservableCollection<V1.Mounting> Mountings => mountings;
    }

    [Serializable]
    public class CutterData : __Node
    {
        private V1.ToolType cutterType;
        private V1.TechnologyType technologyType;
        private readonly NodeList<V1.CorrData> corrDataList;
        private readonly NodeList<V1.TechnologyData> technologyDataList;

        /// <summary>
        /// Both lists are owned by this node, so each CorrData or TechnologyData added to them gets
        /// this node as its parent.
        /// </summary>
        public CutterData() { corrDataList = Children<V1.CorrData>(); technologyDataList = Children<V1.TechnologyData>(); }

        public V1.ToolType CutterType { get => cutterType; set => cutterType = value; }
        public V1.TechnologyType TechnologyType { get => technologyType; set => technologyType = value; }
        public ObservableCollection<V1.CorrData> CorrData => corrDataList;
        public ObservableCollection<V1.TechnologyData> TechnologyData => technologyDataList;
    }

    [Serializable]
    public class CutterAdapter : V1._Adapter
    {
        /// <summary>
        /// Typed as the schema 1 base, so either a schema 1 or a schema 2 cutter can be assigned;
        /// in both cases it is adopted.
        /// </summary>
        private V1._Cutter cutter;
        public V1._Cutter Cutter { get => cutter; set => cutter = Adopt(value); }
    }

    /// <summary>Profiles wrapped around a cylinder.</summary>
    [Serializable]
    public class CylindricalSweep : V1._ProfileGeometry
    {
        private int angleLengthRatio;
        private double cylinderRadius, thickness;
        private bool scaleX;

        public int AngleLengthRatio { get => angleLengthRatio; set => angleLengthRatio = value; }
        public double CylinderRadius { get => cylinderRadius; set => cylinderRadius = value; }
        public double Thickness { get => thickness; set => thickness = value; }
        public bool ScaleX { get => scaleX; set => scaleX = value; }
    }

    /// <summary>Profiles swept with a taper.</summary>
    [Serializable]
    public class TaperSweep : V1._ProfileGeometry
    {
        private double clearanceAngle, thickness;

        public double ClearanceAngle { get => clearanceAngle; set => clearanceAngle = value; }
        public double Thickness { get => thickness; set => thickness = value; }
    }

    #region devices

    /// <summary>
    /// The device types add no state to V1._Component; each type's name becomes its element name,
    /// for example "BarFeedDevice".
    /// </summary>
    [Serializable]
    public class BarFeedDevice : V1._Component { }
    [Serializable]
    public class FinalWorkpieceContainer : V1._Component { }
    [Serializable]
    public class InitialWorkpieceContainer : V1._Component { }
    [Serializable]
    public class SteadyRestDevice : V1._Component { }
    [Serializable]
    public class TailstockDevice : V1._Component { }
    [Serializable]
    public class WorkpieceCarrier : V1._Component { }
    [Serializable]
    public class WorkpieceHandlingDevice : V1._Component { }

    /// <summary>
    /// Has no fields of its own: the inherited node name is all it carries.
    /// </summary>
    [Serializable]
    public class ReferencePositionName : __Node { }

    /// <summary>A station of a tool carrier.</summary>
    [Serializable]
    public class Station : __Node
    {
        private int index;
        private readonly NodeList<ReferencePositionName> referencePositionNames;

        /// <summary>
        /// The list gives this station as the parent of each name added to it.
        /// </summary>
        public Station() { referencePositionNames = Children<ReferencePositionName>(); }

        public int Index { get => index; set => index = value; }
        public ObservableCollection<ReferencePositionName> ReferencePositionName => referencePositionNames;
    }

    #endregion

    #region kinematics and coordinate systems

    [Serializable]
    public class KinematicsStartReference : V1._KinematicsReference { }

    [Serializable]
    public class KinematicsEndReference : V1._KinematicsReference { }

    /// <summary>How an axis is used by a kinematics definition.</summary>
    [Serializable]
    public class AxisUsage : __Node
    {
        private string componentName;
        private UsageMode usageMode;

        public string ComponentName { get => componentName; set => componentName = value; }
        public UsageMode UsageMode { get => usageMode; set => usageMode = value; }
    }

    [Serializable]
    public class CoordinateMapping : __Node
    {
        private string componentName, coordinateName;

        public string ComponentName { get => componentName; set => componentName = value; }
        public string CoordinateName { get => coordinateName; set => coordinateName = value; }
    }

    [Serializable]
    public class CoordinateSystem : V1._Transformation
    {
        private string coordinateSystemName;
        private bool includeNode;

        /// <summary>
        /// A new system starts with both a Rotation and a Translation node set.
        /// </summary>
        public CoordinateSystem() { Rotation = new V1.Rotation(); Translation = new V1.Translation(); }

        public string CoordinateSystemName { get => coordinateSystemName; set => coordinateSystemName = value; }
        public bool IncludeNode { get => includeNode; set => includeNode = value; }
    }

    [Serializable]
    public class CoordinateSystems : __Node
    {
        private readonly NodeList<CoordinateSystem> systems;

        public CoordinateSystems() { systems = Children<CoordinateSystem>(); }

        public ObservableCollection<CoordinateSystem> Systems => systems;
    }

    [Serializable]
    public class AxisValue : __Node
    {
        private string componentName;
        private double value;

        public string ComponentName { get => componentName; set => componentName = value; }
        /// <summary>
        /// this.value is needed because the setter's value keyword hides the field.
        /// </summary>
        public double Value { get => this.value; set => this.value = value; }
    }

    [Serializable]
    public class ReferenceAxisPosition : __Node
    {
        // The reference-position table's row id, not part of the file.
        [NonSerialized] private int tag;
        private readonly NodeList<AxisValue> axisValues;

        public ReferenceAxisPosition() { axisValues = Children<AxisValue>(); }

        public string Name { get => NodeName; set => NodeName = value; }
        /// <summary>
        /// Tag is NonSerialized, so it is not saved and a clone starts with 0.
        /// </summary>
        public int Tag { get => tag; set => tag = value; }
        public ObservableCollection<AxisValue> AxisValue => axisValues;
    }

    [Serializable]
    public class ReferenceCoordinatePosition : __Node
    {
        private SVector3 position;

        public string Name { get => NodeName; set => NodeName = value; }
        public SVector3 Position { get => position; set => position = value; }
    }

    [Serializable]
    public class ReferenceCoordinateSystem : __Node
    {
        private string coordinateSystemName;
        private readonly NodeList<ReferenceCoordinatePosition> referenceCoordinatePositions;

        public ReferenceCoordinateSystem() { referenceCoordinatePositions = Children<ReferenceCoordinatePosition>(); }

        public string CoordinateSystemName { get => coordinateSystemName; set => coordinateSystemName = value; }
        public ObservableCollection<ReferenceCoordinatePosition> ReferenceCoordinatePositions => referenceCoordinatePositions;
    }

    #endregion

    #region views

    /// <summary>A view written as text: "x y z; x y z; angle; field of view" (position, orientation).</summary>
    [Serializable]
    public class View : V1.View
    {
        /// <summary>
        /// Invariant culture keeps the decimal point a period in any locale. For example, a view at
        /// 1 2 3 oriented 0 0 1, with angle 45 and field of view 30, gives "1 2 3; 0 0 1; 45; 30".
        /// </summary>
        public override string ToString() => string.Join("; ", Position.ToString(CultureInfo.InvariantCulture),
            Orientation.ToString(CultureInfo.InvariantCulture), Angle.ToString(CultureInfo.InvariantCulture),
            FieldOfView.ToString(CultureInfo.InvariantCulture));

        /// <summary>
        /// Parses through the generic reader, so View and its subclasses accept the same text.
        /// </summary>
        public static View FromString(string text) => UnnamedView.FromString<View>(text);
    }

    /// <summary>A view without a name, such as a document's default view.</summary>
    [Serializable]
    public class UnnamedView : View
    {
        /// <summary>Reads a view from the text of <see cref="View.ToString"/>; null when it is not one.</summary>
        public static T FromString<T>(string text) where T : View, new()
        {
            if (string.IsNullOrEmpty(text)) return null;
            var parts = text.Split(';');
            // There must be exactly four parts. A trailing semicolon, as in "1 2 3; 0 0 1; 45;
            // 30;", gives five parts and a null result.
            if (parts.Length != 4) return null;
            try
            {
                // Spaces around the parts are tolerated: the vectors are trimmed, and double.Parse
                // accepts surrounding white space by default. Only a FormatException turns into
                // null; other exceptions pass on.
                return new T
                {
                    Position = SVector3.Parse(parts[0].Trim(), CultureInfo.InvariantCulture),
                    Orientation = SVector3.Parse(parts[1].Trim(), CultureInfo.InvariantCulture),
                    Angle = double.Parse(parts[2], CultureInfo.InvariantCulture),
                    FieldOfView = double.Parse(parts[3], CultureInfo.InvariantCulture),
                };
            }
            catch (FormatException) { return null; }
        }
    }

    /// <summary>The view a document opens with.</summary>
    [Serializable]
    public class DefaultView : UnnamedView
    {
        /// <summary>The default view of a document read by the engine, or null.</summary>
        public static T FromGdmlInfoIterator<T>(BrateTor.SimNCMachineApi.GdmlInfoIterator iterator) where T : View, new()
        {
            if (iterator == null) return null;
            try
            {
                // Moves the iterator to the DocumentInfo section and then its DefaultView
                // property, with the names taken from nameof. Any exception on the way, from the
                // iterator or from parsing, gives null instead.
                iterator.XFindSection(nameof(DocumentInfo));
                iterator.XFindProperty(nameof(DefaultView));
                // The property text uses the same form that View.ToString writes.
                return UnnamedView.FromString<T>(iterator.PropertyValue);
            }
            catch (Exception) { return null; }
        }
    }

    #endregion
}
