/*
 * Defines the schema 1 node types for geometry: kinematic elements and transformations, surface
 * materials, shapes and the solids they hold, primitive, profile and mesh geometries, and 2-D
 * profiles. Node-valued properties are stored through Adopt, and each child list is created once
 * in its constructor with Children. Transformation and Material convert to and from the engine's
 * STransformation3 and SMaterial. FaceMesh keeps its vertices, normals and faces in one byte array
 * that Pack writes and Unpack reads back, and its list properties rebuild new objects from that
 * array on every read. A profile's turning direction is found from the signed area of its start
 * point and element end points.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using BrateTor;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using gdml.Visitors;

namespace gdml.Nodes.V01_00
{
    #region kinematics elements and transformations

    /// <summary>An element of a kinematic chain or of a transformation.</summary>
    [Serializable]
    public abstract class _KinematicsElement : __Node { }

    [Serializable]
    public class Rotation : _KinematicsElement
    {
        /// <summary>
        /// The axis defaults to +Z, so a Rotation built without arguments has angle 0 about Z and
        /// counts as ignoreable.
        /// </summary>
        private SVector3 rotAxis = SVector3.Z_AXIS_POS;
        private SVector3 rotCenter;
        private double rotAngle;

        public Rotation() { }
        public Rotation(SVector3 rotAxis, double rotAngle) { this.rotAxis = rotAxis; this.rotAngle = rotAngle; }
        public Rotation(SVector3 rotAxis, double rotAngle, SVector3 rotCenter) : this(rotAxis, rotAngle) { this.rotCenter = rotCenter; }
        /// <summary>A copy of <paramref name="other"/>, or the null rotation.</summary>
        public Rotation(Rotation other) { if (other != null) other.CopyTo(this); }

        public SVector3 RotAxis { get => rotAxis; set => rotAxis = value; }
        public SVector3 RotCenter { get => rotCenter; set => rotCenter = value; }
        /// <summary>The angle in degrees.</summary>
        public double RotAngle { get => rotAngle; set => rotAngle = value; }
        /// <summary>True when the rotation does not move anything.</summary>
        public bool IsIgnoreable => rotAngle == 0;
    }

    [Serializable]
    public class Translation : _KinematicsElement
    {
        private SVector3 trans;

        public Translation() { }
        public Translation(SVector3 trans) { this.trans = trans; }

        public SVector3 Trans { get => trans; set => trans = value; }
        /// <summary>
        /// Ignoreable only when the vector equals (0,0,0) under SVector3's == operator.
        /// </summary>
        public bool IsIgnoreable => trans == new SVector3(0, 0, 0);
    }

    /// <summary>A kinematic chain found automatically between two nodes.</summary>
    [Serializable]
    public class Automatic : _KinematicsElement
    {
        /// <summary>
        /// Names of the nodes the chain runs between, with flags that say whether each end node
        /// belongs to the chain.
        /// </summary>
        private string startNodeName, endNodeName;
        private bool includeStartNode, includeEndNode;

        public string StartNodeName { get => startNodeName; set => startNodeName = value; }
        public string EndNodeName { get => endNodeName; set => endNodeName = value; }
        public bool IncludeStartNode { get => includeStartNode; set => includeStartNode = value; }
        public bool IncludeEndNode { get => includeEndNode; set => includeEndNode = value; }
    }

    [Serializable]
    public class KinAxis : _KinematicsElement
    {
        private string componentName;
        /// <summary>
        /// Nullable, so a missing direction can be told apart from any given vector.
        /// </summary>
        private SVector3? direction;

        public string ComponentName { get => componentName; set => componentName = value; }
        public SVector3? Direction { get => direction; set => direction = value; }
    }

    [Serializable]
    public class StaticReference : _KinematicsElement
    {
        private string coordinateSystemName;
        public string CoordinateSystemName { get => coordinateSystemName; set => coordinateSystemName = value; }
    }

    /// <summary>A rotation (about an axis through a centre) followed by a translation.</summary>
    [Serializable]
    public abstract class _Transformation : __Node
    {
        private Rotation rotation;
        private Translation translation;

        public Rotation Rotation { get => rotation; set => rotation = Adopt(value); }
        public Translation Translation { get => translation; set => translation = Adopt(value); }

        /// <summary>The transformation as the engine takes it.</summary>
        public STransformation3 GetTransformation()
        {
            // A missing rotation is taken as a new Rotation, angle 0 about +Z, so the result is
            // then a pure translation; a missing translation becomes the zero vector.
            var r = rotation ?? new Rotation();
            // The engine gets translation, rotation centre, axis and angle in that order; for
            // example translation (10,0,0) and a 90 degree rotation about +Z through the origin
            // give (10,0,0), origin, +Z, 90.
            return new STransformation3(translation?.Trans ?? new SVector3(0, 0, 0), r.RotCenter, r.RotAxis, r.RotAngle);
        }
    }

    [Serializable]
    public class Transformation : _Transformation
    {
        public Transformation() { }
        public Transformation(SVector3 rotAxis, double rotAngle) { Rotation = new Rotation(rotAxis, rotAngle); }
        /// <summary>
        /// Always creates both a Rotation and a Translation node, even when the engine
        /// transformation is the identity; IsIdentity still reports true then.
        /// </summary>
        public Transformation(STransformation3 t)
        {
            Rotation = new Rotation(t.RotationAxisDirection, t.RotationAngle, t.RotationAxisPoint);
            Translation = new Translation(t.Translation);
        }

        /// <summary>
        /// Only the angle of the rotation is checked, so angle 0 with any axis or centre, and
        /// translation (0,0,0), both count as nothing.
        /// </summary>
        public bool IsIdentity => (Rotation == null || Rotation.IsIgnoreable) && (Translation == null || Translation.IsIgnoreable);

        /// <summary>
        /// These getters use the same defaults as GetTransformation when a part is missing.
        /// </summary>
        public double GetRotationAngle() => Rotation?.RotAngle ?? 0;
        public SVector3 GetRotationAxis() => Rotation?.RotAxis ?? SVector3.Z_AXIS_POS;
        public SVector3 GetRotationCenter() => Rotation?.RotCenter ?? new SVector3(0, 0, 0);
        public SVector3 GetTranslation() => Translation?.Trans ?? new SVector3(0, 0, 0);

        /// <summary>Sets the rotation; returns true when the transformation is then the identity (and may be dropped).</summary>
        public bool SetRotation(Rotation rotation)
        {
            // Goes through the Rotation property, so the node is adopted; passing null removes the
            // rotation.
            Rotation = rotation;
            return IsIdentity;
        }

        /// <summary>Sets the translation; returns true when the transformation is then the identity (and may be dropped).</summary>
        public bool SetTranslation(SVector3 trans)
        {
            // Always wraps the vector in a new Translation node, replacing any previous one.
            Translation = new Translation(trans);
            return IsIdentity;
        }
    }

    #endregion

    #region materials

    /// <summary>Colours of a surface.</summary>
    [Serializable]
    public abstract class _MaterialBase : __Node, IMaterial
    {
        private Color color = Color.Gray;
        /// <summary>
        /// Null means no ambient colour; ToApi then passes SColor.NOT_SET.
        /// </summary>
        private Color? ambient;
        private Color emissive = Color.Black;
        private Color specularIntensity = Color.Black;
        private double shininess;

        protected _MaterialBase() { }
        protected _MaterialBase(Color color, Color? ambient, Color emissive, double shininess, Color specularIntensity)
        {
            this.color = color; this.ambient = ambient; this.emissive = emissive; this.shininess = shininess; this.specularIntensity = specularIntensity;
        }

        public Color Color { get => color; set => color = value; }
        public Color? Ambient { get => ambient; set => ambient = value; }
        public Color Emissive { get => emissive; set => emissive = value; }
        public Color SpecularIntensity { get => specularIntensity; set => specularIntensity = value; }
        public double Shininess { get => shininess; set => shininess = value; }
    }

    [Serializable]
    public class Material : _MaterialBase
    {
        private byte transparency;

        public Material() { }
        public Material(Color color, Color? ambient, Color emissive, double shininess, Color specularIntensity, byte transparency)
            : base(color, ambient, emissive, shininess, specularIntensity) { this.transparency = transparency; }

        /// <summary>Transparency from 0 (opaque, or not set) to 255; the engine takes (255 - it) / 255.</summary>
        public byte Transparency { get => transparency; set => transparency = value; }

        /// <summary>
        /// Returns a new instance on each call, so changing it affects no other caller.
        /// </summary>
        public static Material Default => new Material();
        /// <summary>
        /// Compares by value through the Equals override below, not by reference.
        /// </summary>
        public bool IsDefault => Equals(Default);

        /// <summary>
        /// Colours are compared by their ARGB values, since Color equality also compares names
        /// (Color.Gray and the same value from FromArgb differ); two null ambients are equal, one
        /// null and one set are not.
        /// </summary>
        public override bool Equals(__Node other) =>
            other is Material m && m.Color.ToArgb() == Color.ToArgb() && m.Ambient?.ToArgb() == Ambient?.ToArgb()
            && m.Emissive.ToArgb() == Emissive.ToArgb() && m.SpecularIntensity.ToArgb() == SpecularIntensity.ToArgb()
            && m.Shininess == Shininess && m.Transparency == Transparency;

        /// <summary>
        /// Unset engine ambient becomes null and unset emission black; a negative engine
        /// transparency becomes 0, and 0.8 becomes Math.Round(255 - 204) = 51.
        /// </summary>
        public static Material FromApi(SMaterial m) => new Material(
            m.Color.SysColor, m.Ambient == SColor.NOT_SET ? (Color?)null : m.Ambient.SysColor,
            m.Emission == SColor.NOT_SET ? Color.Black : m.Emission.SysColor, m.Shininess,
            m.SpecularIntensity.SysColor, m.Transparency < 0 ? (byte)0 : (byte)Math.Round(255 - m.Transparency * 255));

        /// <summary>The material as the engine takes it; no material (null) is <see cref="SMaterial.NOT_SET"/>.</summary>
        public static SMaterial ToApi(Material m) => m == null ? SMaterial.NOT_SET : new SMaterial(new SColor(m.Color), m.Transparency == 0 ? -1 : (255 - m.Transparency) / 255.0, m.Shininess,
            new SColor(m.SpecularIntensity), m.Ambient.HasValue ? new SColor(m.Ambient.Value) : SColor.NOT_SET, new SColor(m.Emissive));
    }

    /// <summary>The material a cutter's cutting part is drawn with.</summary>
    [Serializable]
    public class CutMaterial : _MaterialBase
    {
        public CutMaterial() { }
        public CutMaterial(Color color, Color? ambient, Color emissive, double shininess, Color specularIntensity)
            : base(color, ambient, emissive, shininess, specularIntensity) { }
        /// <summary>
        /// A cut material with no ambient colour and black emission.
        /// </summary>
        public CutMaterial(Color color, double shininess, Color specularIntensity)
            : this(color, null, Color.Black, shininess, specularIntensity) { }

        public static CutMaterial Default => new CutMaterial();
        /// <summary>
        /// Compares each field with a fresh default by ARGB; CutMaterial has no Equals override of
        /// its own.
        /// </summary>
        public bool IsDefault =>
            Color.ToArgb() == Default.Color.ToArgb() && Ambient == null && Emissive.ToArgb() == Color.Black.ToArgb()
            && SpecularIntensity.ToArgb() == Color.Black.ToArgb() && Shininess == 0;
    }

    #endregion

    #region shapes and solids

    /// <summary>Base of the shapes: a node drawn with a material.</summary>
    [Serializable]
    public abstract class _ShapeBase : _ChildNode
    {
        /// <summary>
        /// Null when the shape has no material of its own; Material.ToApi(null) gives
        /// SMaterial.NOT_SET.
        /// </summary>
        private Material material;

        public Material Material { get => material; set => material = Adopt(value); }
        /// <summary>The name the shape has in the engine.</summary>
        public string ApiName => FullNodeName;
    }

    [Serializable]
    public abstract class _WorkpieceShape : _ShapeBase
    {
        private _Solid solid;

        public _Solid Solid { get => solid; set => solid = Adopt(value); }

        /// <summary>
        /// _Shape and _CutterShape do not override this here, so every shape type in this file is
        /// dispatched to Visit_WorkpieceShape.
        /// </summary>
        public override void Accept(VisitorBase visitor) => visitor.Visit_WorkpieceShape(this);
    }

    [Serializable]
    public class WorkpieceShape : _WorkpieceShape { }

    [Serializable]
    public abstract class _Shape : _WorkpieceShape
    {
        /// <summary>
        /// Null when the shape has no separate collision solid.
        /// </summary>
        private _Solid collisionSolid;

        /// <summary>A simpler solid used for collision checks instead of <see cref="_WorkpieceShape.Solid"/>.</summary>
        public _Solid CollisionSolid { get => collisionSolid; set => collisionSolid = Adopt(value); }
    }

    [Serializable]
    public class Shape : _Shape { }

    [Serializable]
    public abstract class _CutterShape : _Shape
    {
        private CutMaterial cutMaterial;
        private _Solid renderSolid;

        public CutMaterial CutMaterial { get => cutMaterial; set => cutMaterial = Adopt(value); }
        /// <summary>
        /// A solid for drawing the cutter, kept beside the solid and collision solid it inherits.
        /// </summary>
        public _Solid RenderSolid { get => renderSolid; set => renderSolid = Adopt(value); }
    }

    [Serializable]
    public class CutterShape : _CutterShape { }

    /// <summary>A placed geometry.</summary>
    [Serializable]
    public abstract class _Solid : __Node
    {
        /// <summary>
        /// The geometry, placed by the transformation below.
        /// </summary>
        private _GeometryNodes geometry;
        private Transformation transformation;

        public _GeometryNodes Geometry { get => geometry; set => geometry = Adopt(value); }
        public Transformation Transformation { get => transformation; set => transformation = Adopt(value); }
    }

    [Serializable]
    public class Solid : _Solid { }

    [Serializable]
    public class RenderSolid : _Solid { }

    [Serializable]
    public class CollisionSolid : _Solid { }

    #endregion

    #region geometry

    [Serializable]
    public abstract class _GeometryNodes : __Node
    {
        /// <summary>
        /// Defaults to 0.01.
        /// </summary>
        private double accuracy = 0.01;

        /// <summary>The tolerance the geometry is tessellated with.</summary>
        public double Accuracy { get => accuracy; set => accuracy = value; }
    }

    [Serializable]
    public abstract class _GeometryBase : _GeometryNodes { }

    /// <summary>A geometry with no shape: the editor's choice for a solid that draws nothing.</summary>
    [Serializable]
    public class Empty : _GeometryNodes { }

    [Serializable]
    public class Cube : _GeometryBase
    {
        /// <summary>
        /// The sizes are integers, so a cube cannot hold fractional sizes.
        /// </summary>
        private int sizeX, sizeY, sizeZ;

        public int SizeX { get => sizeX; set => sizeX = value; }
        public int SizeY { get => sizeY; set => sizeY = value; }
        public int SizeZ { get => sizeZ; set => sizeZ = value; }
    }

    [Serializable]
    public class Cone : _GeometryBase
    {
        private double bottomRadius, topRadius, height;

        public double BottomRadius { get => bottomRadius; set => bottomRadius = value; }
        public double TopRadius { get => topRadius; set => topRadius = value; }
        public double Height { get => height; set => height = value; }
    }

    [Serializable]
    public class Cylinder : _GeometryBase
    {
        private double radius, height;

        public double Radius { get => radius; set => radius = value; }
        public double Height { get => height; set => height = value; }
    }

    [Serializable]
    public class Sphere : _GeometryBase
    {
        private double radius;
        public double Radius { get => radius; set => radius = value; }
    }

    /// <summary>A geometry made of 2-D profiles.</summary>
    [Serializable]
    public abstract class _ProfileGeometry : _GeometryBase
    {
        /// <summary>
        /// Created once in the constructor and never replaced; the setter refills this same list.
        /// </summary>
        private readonly NodeList<_Profile> profiles;

        protected _ProfileGeometry() { profiles = Children<_Profile>(); }

        public ObservableCollection<_Profile> Profiles
        {
            get => profiles;
            // Keeps the list object, so references to Profiles taken earlier stay valid; items are
            // added in the given order, and null leaves the list empty.
            set { profiles.Clear(); if (value != null) foreach (var p in value.ToList()) profiles.Add(p); }
        }
    }

    /// <summary>Profiles revolved about the Z axis.</summary>
    [Serializable]
    public class Revolve : _ProfileGeometry { }

    /// <summary>Profiles swept along a vector.</summary>
    [Serializable]
    public class Sweep : _ProfileGeometry
    {
        /// <summary>
        /// Defaults to +Z.
        /// </summary>
        private SVector3 sweepVector = SVector3.Z_AXIS_POS;
        public SVector3 SweepVector { get => sweepVector; set => sweepVector = value; }
    }

    /// <summary>The coordinates of a vertex or normal of a face mesh.</summary>
    [Serializable]
    public class MeshPoint
    {
        /// <summary>
        /// Immutable: the coordinates are set only here.
        /// </summary>
        public MeshPoint(SVector3 coordinates) { Coordinates = coordinates; }
        public SVector3 Coordinates { get; }
    }

    [Serializable]
    public class VertexList { public List<MeshPoint> Vertices { get; } = new List<MeshPoint>(); }

    [Serializable]
    public class NormalList { public List<MeshPoint> Normals { get; } = new List<MeshPoint>(); }

    [Serializable]
    public class IndexList { public List<int> Indices { get; } = new List<int>(); }

    /// <summary>
    /// Vertex and normal indices of one face, kept in two separate lists.
    /// </summary>
    [Serializable]
    public class Face
    {
        public IndexList VertexIndices { get; } = new IndexList();
        public IndexList NormalIndices { get; } = new IndexList();
    }

    [Serializable]
    public class FaceList { public List<Face> Faces { get; } = new List<Face>(); }

    /// <summary>
    /// A polyhedron given by vertices, normals and faces, kept in packed form
    /// (see <see cref="FaceMeshExtensions"/>).
    /// </summary>
    [Serializable]
    public class FaceMesh : _GeometryNodes
    {
        /// <summary>
        /// Null when not set; SetFaceMesh clears it unless keepEdgeAngle is true.
        /// </summary>
        private int? edgeAngle;
        /// <summary>
        /// Starts as an empty mesh: three Int32 counts of zero, 12 bytes.
        /// </summary>
        private byte[] packedData = Pack(new List<SVector3>(), new List<SVector3>(), new List<MeshFace>());

        /// <summary>Angle in degrees above which an edge between faces is drawn sharp.</summary>
        public int? EdgeAngle { get => edgeAngle; set => edgeAngle = value; }

        /// <summary>
        /// Returns the field itself, not a copy, so writing into the array changes the mesh.
        /// </summary>
        public byte[] PackedData => packedData;

        public VertexList VertexList
        {
            // Every read unpacks all of packedData and builds new lists, so adding to the returned
            // list does not change the mesh.
            get { var l = new VertexList(); l.Vertices.AddRange(Unpack(packedData).Vertices.Select(v => new MeshPoint(v))); return l; }
        }

        public NormalList NormalList
        {
            get { var l = new NormalList(); l.Normals.AddRange(Unpack(packedData).Normals.Select(v => new MeshPoint(v))); return l; }
        }

        public FaceList FaceList
        {
            get
            {
                var l = new FaceList();
                foreach (var f in Unpack(packedData).Faces)
                {
                    var face = new Face();
                    // Indices are stored as uint and cast to int here.
                    face.VertexIndices.Indices.AddRange(f.Vertices.Select(i => (int)i));
                    face.NormalIndices.Indices.AddRange(f.Normals.Select(i => (int)i));
                    l.Faces.Add(face);
                }
                return l;
            }
        }

        /// <summary>Takes the vertices, normals and faces of an engine mesh.</summary>
        public bool SetFaceMesh(BrateTor.SimNCCoreApi.FaceMesh mesh, bool keepEdgeAngle = false)
        {
            // A null mesh returns false and leaves the current data in place.
            if (mesh == null) return false;
            var vertices = mesh.Vertices.Select(p => (SVector3)p).ToList();
            var normals = mesh.Normals.ToList();
            var faces = new List<MeshFace>();
            // Faces are read by index from 0 to NumberOfFaces - 1; a face without normals gets an
            // empty array, as Pack writes each array's length.
            for (uint i = 0; i < mesh.NumberOfFaces; i++)
            {
                mesh.XGetFace(i, out var vi, out var ni, out var id, out var material, out _);
                faces.Add(new MeshFace { Vertices = vi, Normals = ni ?? new uint[0], Id = id, Material = material });
            }
            // The new data replaces vertices, normals and faces in one step.
            packedData = Pack(vertices, normals, faces);
            if (!keepEdgeAngle) edgeAngle = null;
            return true;
        }

        /// <summary>Loads an STL file, its coordinates scaled by <paramref name="unit"/>.</summary>
        public bool LoadSTL(string fileName, double unit, out BSInfo info)
        {
            // info is set from the result even on failure, so callers can report why loading
            // failed.
            var result = BrateTor.SimNCCoreApi.FaceMesh.CreateFromStlFile(fileName, unit, out var mesh);
            info = new BSInfo(result);
            if (result != EResult.SUCCESS) return false;
            // The engine mesh is disposed once SetFaceMesh has copied its data into packedData.
            using (mesh)
                return SetFaceMesh(mesh);
        }

        /// <summary>
        /// A unit of 1.0 leaves the coordinates unscaled.
        /// </summary>
        public bool LoadSTL(string fileName, out BSInfo info) => LoadSTL(fileName, 1.0, out info);

        /// <summary>Loads a face-mesh file of the engine.</summary>
        public bool LoadFM(string fileName, out BSInfo info)
        {
            var result = BrateTor.SimNCCoreApi.FaceMesh.CreateFromFile(fileName, out var mesh);
            info = new BSInfo(result);
            if (result != EResult.SUCCESS) return false;
            using (mesh)
                return SetFaceMesh(mesh);
        }

        /// <summary>
        /// What Unpack returns: the lists rebuilt from packed data.
        /// </summary>
        [Serializable]
        internal class MeshData
        {
            public List<SVector3> Vertices = new List<SVector3>();
            public List<SVector3> Normals = new List<SVector3>();
            public List<MeshFace> Faces = new List<MeshFace>();
        }

        /// <summary>A face: its vertex and normal indices, id and material.</summary>
        [Serializable]
        internal class MeshFace
        {
            /// <summary>
            /// Pack writes the length of both arrays, so neither may be null.
            /// </summary>
            public uint[] Vertices, Normals;
            public uint Id;
            /// <summary>
            /// A face without a material of its own keeps NOT_SET, which Pack stores as one false
            /// flag.
            /// </summary>
            public SMaterial Material = SMaterial.NOT_SET;
        }

        /// <summary>
        /// Writes red, green and blue in that order; ReadColor reads them back as three Int16
        /// values, so the two must stay in step.
        /// </summary>
        private static void Write(BinaryWriter w, SColor c) { w.Write(c.R); w.Write(c.G); w.Write(c.B); }

        private static SColor ReadColor(BinaryReader r) => new SColor(r.ReadInt16(), r.ReadInt16(), r.ReadInt16());

        /// <summary>
        /// Layout: Int32 vertex count and three doubles per vertex, the same for normals, Int32
        /// face count, then per face the counted vertex and normal indices as UInt32, the UInt32 id
        /// and a material flag; one triangle with three vertices, no normals and no material takes
        /// 76 + 4 + 4 + 25 = 109 bytes.
        /// </summary>
        internal static byte[] Pack(IList<SVector3> vertices, IList<SVector3> normals, IList<MeshFace> faces)
        {
            using (var ms = new MemoryStream())
            using (var w = new BinaryWriter(ms))
            {
                // Vertices and normals share one format, so one loop writes both.
                foreach (var list in new[] { vertices, normals })
                {
                    w.Write(list.Count);
                    foreach (var v in list) { w.Write(v.X); w.Write(v.Y); w.Write(v.Z); }
                }
                w.Write(faces.Count);
                foreach (var f in faces)
                {
                    w.Write(f.Vertices.Length);
                    foreach (var i in f.Vertices) w.Write(i);
                    w.Write(f.Normals.Length);
                    foreach (var i in f.Normals) w.Write(i);
                    w.Write(f.Id);
                    w.Write(f.Material.IsSet);
                    // Material fields follow only when the flag is true, which is how Unpack reads
                    // them.
                    if (!f.Material.IsSet) continue;
                    // The order colour, transparency, shininess, specular, ambient, emission
                    // matches the order of the SMaterial constructor arguments in Unpack, which C#
                    // evaluates left to right.
                    Write(w, f.Material.Color);
                    w.Write(f.Material.Transparency);
                    w.Write(f.Material.Shininess);
                    Write(w, f.Material.SpecularIntensity);
                    Write(w, f.Material.Ambient);
                    Write(w, f.Material.Emission);
                }
                // Flushes so that all buffered bytes are in the stream before ToArray copies it.
                w.Flush();
                return ms.ToArray();
            }
        }

        internal static MeshData Unpack(byte[] data)
        {
            var d = new MeshData();
            // Null or empty data gives an empty mesh instead of a read error.
            if (data == null || data.Length == 0) return d;
            using (var r = new BinaryReader(new MemoryStream(data)))
            {
                foreach (var list in new[] { d.Vertices, d.Normals })
                    for (int n = r.ReadInt32(); n > 0; n--) list.Add(new SVector3(r.ReadDouble(), r.ReadDouble(), r.ReadDouble()));
                // Counts down from the stored count, so a count of zero reads no faces.
                for (int n = r.ReadInt32(); n > 0; n--)
                {
                    var vi = new uint[r.ReadInt32()];
                    for (int i = 0; i < vi.Length; i++) vi[i] = r.ReadUInt32();
                    var ni = new uint[r.ReadInt32()];
                    for (int i = 0; i < ni.Length; i++) ni[i] = r.ReadUInt32();
                    // The id comes after both index arrays, as Pack wrote it.
                    var face = new MeshFace { Vertices = vi, Normals = ni, Id = r.ReadUInt32() };
                    if (r.ReadBoolean())
                        face.Material = new SMaterial(ReadColor(r), r.ReadDouble(), r.ReadDouble(), ReadColor(r), ReadColor(r), ReadColor(r));
                    d.Faces.Add(face);
                }
            }
            return d;
        }
    }

    #endregion

    #region profiles

    [Serializable]
    public abstract class _ProfileElement : __Node
    {
        /// <summary>
        /// Only the end is stored: each element starts where the one before it, or the profile's
        /// start point, ends.
        /// </summary>
        private SVector2 endPoint;
        public SVector2 EndPoint { get => endPoint; set => endPoint = value; }
    }

    [Serializable]
    public class Line : _ProfileElement
    {
        public Line() { }
        public Line(SVector2 endPoint) { EndPoint = endPoint; }
        public Line(double x, double y) { EndPoint = new SVector2(x, y); }
    }

    [Serializable]
    public class Arc : _ProfileElement
    {
        /// <summary>
        /// The centre of the arc, together with its turning direction.
        /// </summary>
        private SVector2 arcCenter;
        private ArcDirection arcDirection;

        public Arc() { }
        public Arc(double endX, double endY, double centerX, double centerY, ArcDirection direction)
        {
            EndPoint = new SVector2(endX, endY); arcCenter = new SVector2(centerX, centerY); arcDirection = direction;
        }

        public SVector2 ArcCenter { get => arcCenter; set => arcCenter = value; }
        public ArcDirection ArcDirection { get => arcDirection; set => arcDirection = value; }
    }

    /// <summary>A closed 2-D profile: a start point and the elements that follow it.</summary>
    [Serializable]
    public abstract class _Profile : __Node
    {
        /// <summary>
        /// The point the first element starts from.
        /// </summary>
        private SVector2 startPoint;
        private readonly NodeList<_ProfileElement> elements;

        protected _Profile() { elements = Children<_ProfileElement>(); }

        public SVector2 StartPoint { get => startPoint; set => startPoint = value; }

        public ObservableCollection<_ProfileElement> Elements
        {
            get => elements;
            // Refills the same list like _ProfileGeometry.Profiles; null leaves it empty.
            set { elements.Clear(); if (value != null) foreach (var e in value.ToList()) elements.Add(e); }
        }

        /// <summary>The turning direction of the profile, from its signed area (arcs taken by their end points).</summary>
        public ERotationDirection Direction
        {
            get
            {
                // Sums x1*y2 - x2*y1 over each edge, twice the signed area: start (0,0) with lines
                // to (1,0), (1,1), (0,1), (0,0) gives 0 + 1 + 1 + 0 = 2, so CCW.
                double area = 0;
                var p = startPoint;
                foreach (var e in elements)
                {
                    // No term is added from the last end point back to the start, so the closing
                    // edge counts only when the last element ends at the start point.
                    area += p.X * e.EndPoint.Y - e.EndPoint.X * p.Y;
                    p = e.EndPoint;
                }
                // No elements, or a zero sum, gives UNDEFINED.
                return area > 0 ? ERotationDirection.CCW : area < 0 ? ERotationDirection.CW : ERotationDirection.UNDEFINED;
            }
        }
    }

    [Serializable]
    public class Contour : _Profile { }

    [Serializable]
    public class Hole : _Profile { }

    #endregion
}
