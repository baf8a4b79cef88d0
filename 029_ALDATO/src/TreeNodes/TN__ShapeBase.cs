/*
 * Base class for tree nodes that wrap a shape element of a geometry document and build its render,
 * collision and cutter geometry as machine-node shapes under one group node.
 * SetMachineNodeProperties clears the group, then creates or reuses one cached MachineNodeShape
 * for each kind the subclass allows, applying that kind's translation and rotation. Invalidate
 * detaches and disposes those cached shapes so the next build starts fresh.
 * MakeWorkpieceDescription and MakeSolidDescription turn geometry nodes (face meshes, primitives,
 * profile sweeps and macro references) into API descriptions, and write a default profile back
 * into the document when a profile list is empty. The private renderTripodFor field is set by
 * clicks on the tripod columns and decides which kind GetSelectedShape and the ITransformable
 * members act on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using gdml.Nodes.V01_00;
using System.Windows.Forms;
using BrateTor;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCApiBasics;
using ALDATO.PluginDefs;
using BrateTor.SimNCMachineApi;
using ALDATO.API;
using ALDATO.Design;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using FaceMesh = gdml.Nodes.V01_00.FaceMesh;
using Solid = BrateTor.SimNCCoreApi.Solid;
using Workpiece = BrateTor.SimNCCoreApi.Workpiece;


namespace ALDATO.TreeNodes
{
	public abstract class TN__ShapeBase
	: TN__Node, IMachineNode, ITransformable
	{
		/// <summary>
		/// Cached machine-node shapes, one per geometry kind. SetMachineNodeProperties creates each
		/// one lazily and reuses it across rebuilds until Invalidate disposes it and sets the field
		/// back to null.
		/// </summary>
		internal MachineNodeShape mnRender, mnCollision, mnCutter;

		/// <summary>
		/// Display settings for the render geometry. Unlike the collision and cutter groups below,
		/// gsRender is not initialised and keeps the enum's default value, while the other two
		/// start as Transparent.
		/// </summary>
		internal bool edgesRender = true;
		internal double transRender = 0.3;
		internal GeometryState gsRender;

		internal GeometryState gsCollision = GeometryState.Transparent;
		internal bool edgesCollision;
		internal double transCollision = 0.3;

		internal GeometryState gsCutter = GeometryState.Transparent;
		internal bool edgesCutter;
		internal double transCutter = 0.3;


		/// <summary>
		/// Passes the document node and the parent tree node straight to the base; all shape state
		/// is created later, on demand.
		/// </summary>
		protected TN__ShapeBase(gdml.Nodes.V01_00._WorkpieceShape gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }

		/// <summary>
		/// Typed view of the wrapped document node. It is null when GdmlNode is not a _ShapeBase,
		/// and members that read it, such as Material, then throw.
		/// </summary>
		internal _ShapeBase _ShapeBase { get { return GdmlNode as _ShapeBase; } }

		#region IMachineNode
		/// <summary>
		/// The machine node for this tree node is a group, and the per-kind shapes become its
		/// children; SetMachineNodeProperties relies on this when it casts thisNode to
		/// MachineNodeGroup.
		/// </summary>
		public override Type MachineNodeType { get { return typeof(MachineNodeGroup); } }
		public override bool IsLeafNode { get { return true; } }

		/// <summary>
		/// Shape nodes accept no inserted children of any type, so the out values are zeroed and
		/// the answer is always false.
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0; asReplacement = false; return false;
		}

		/// <summary>
		/// Reads the three solids from the subclass overrides before rebuilding. Any of them may be
		/// null, and that kind is then left out of the group.
		/// </summary>
		public override void SetMachineNodeProperties(MachineNodeBase thisNode)
		{
			base.SetMachineNodeProperties(thisNode);
			Solid renderSolid = BSCoreRenderSolid;
			Solid collisionSolid = BSCoreCollisionSolid;
			Solid cutterSolid = BSCoreCutterSolid;
			
			SetMachineNodeProperties(thisNode, renderSolid, collisionSolid, cutterSolid);
		}

		private void SetMachineNodeProperties(MachineNodeBase thisNode, Solid renderSolid, Solid collisionSolid, Solid cutterSolid)
		{
			// The cast throws if thisNode is not a MachineNodeGroup. The type reported by
			// MachineNodeType is what keeps this cast valid.
			MachineNodeGroup mnGroup = (MachineNodeGroup)thisNode;
			MachineNodeBase child;
			// Each current child is unregistered before RemoveAllChildren detaches them, so the
			// registry keeps no link from a stale child to this tree node. The next child is
			// fetched from the current one, so the walk ends when GetNextChild yields null.
			mnGroup.GetFirstChild(out child);
			while (child != null)
			{
				TN.UnregisterMachineNode(child);
				EResult er1 = mnGroup.GetNextChild(child, out child);
			}
			EResult er = mnGroup.RemoveAllChildren();
			// The render shape is built only when there is a render solid and CanContain allows
			// that kind. A cached shape is reused, and only its solid and transform are replaced.
			// It is registered again because the loop above unregistered it.
			if (renderSolid != null)
			{
				if (CanContain(GeometryKind.Render))
				{
					if (mnRender == null)
					{
						EResult er0 = MachineNodeShape.Create(out mnRender);
					}
					TN.RegisterMachineNode(this, mnRender);
					// Order of steps: solid first, then translation, then rotation about
					// RenderSolidRotationCenter by RenderSolidRotationAngle around
					// RenderSolidRotationAxis.
					EResult er2 = mnRender.SetSolid(renderSolid);
					EResult er1 = mnRender.SetTranslation(RenderSolidTranslation);
					er2 = mnRender.SetRotation(RenderSolidRotationCenter, RenderSolidRotationAxis, RenderSolidRotationAngle);
					er = mnGroup.AddChild(mnRender);
				}
			}
			// Collision geometry follows the same pattern as the render shape, with both
			// conditions joined in one test.
			if (collisionSolid != null && CanContain(GeometryKind.Collision))
			{
				if (mnCollision == null)
				{
					EResult er0 = MachineNodeShape.Create(out mnCollision);
				}
				TN.RegisterMachineNode(this, mnCollision);
				EResult er2 = mnCollision.SetSolid(collisionSolid);
				EResult er1 = mnCollision.SetTranslation(CollisionSolidTranslation);
				er2 = mnCollision.SetRotation(CollisionSolidRotationCenter, CollisionSolidRotationAxis, CollisionSolidRotationAngle);
				er = mnGroup.AddChild(mnCollision);
			}
			// Cutter geometry follows the same pattern, using the cutter transform properties.
			if (cutterSolid != null)
			{
				if (CanContain(GeometryKind.Cutter))
				{
					if (mnCutter == null)
					{
						EResult er0 = MachineNodeShape.Create(out mnCutter);
					}
					TN.RegisterMachineNode(this, mnCutter);
					EResult er2 = mnCutter.SetSolid(cutterSolid);
					EResult er1 = mnCutter.SetTranslation(CutterSolidTranslation);
					er2 = mnCutter.SetRotation(CutterSolidRotationCenter, CutterSolidRotationAxis, CutterSolidRotationAngle);
					er = mnGroup.AddChild(mnCutter);
				}
			}
		}

		/// <summary>
		/// Tears down each cached shape in turn. It is unregistered, its solid is cleared, it is
		/// removed from its parent and disposed, and its field is set to null. The next
		/// SetMachineNodeProperties call must therefore create new shapes. The base Invalidate runs
		/// only after all three shapes are gone.
		/// </summary>
		public override void Invalidate()
		{
			if (mnRender != null)
			{
				TN.UnregisterMachineNode(mnRender);
				StripMachineNode(mnRender);
				mnRender.Dispose();
				mnRender = null;
			}
			if (mnCollision != null)
			{
				TN.UnregisterMachineNode(mnCollision);
				StripMachineNode(mnCollision);
				mnCollision.Dispose();
				mnCollision = null;
			}
			if (mnCutter != null)
			{
				TN.UnregisterMachineNode(mnCutter);
				StripMachineNode(mnCutter);
				mnCutter.Dispose();
				mnCutter = null;
			}
			base.Invalidate();
		}

		/// <summary>
		/// The solid is cleared before the shape leaves its parent. A shape that was never added to
		/// a group has no parent, and then only the solid is cleared.
		/// </summary>
		private void StripMachineNode(MachineNodeBase machineNode)
		{
			MachineNodeShapeBase mns = machineNode as MachineNodeShapeBase;
			if (mns != null)
			{
				EResult er2 = mns.SetSolid(null);
			}
			MachineNodeParentBase parent = null;
			machineNode.GetParent(out parent);
			if (parent != null)
			{
				EResult er2 = parent.RemoveChild(machineNode);
			}
		}

		#endregion

		#region MachineNode Editing
		/// <summary>
		/// The base allows no geometry kind. A subclass that does not override this gets no machine
		/// shapes, even when it returns solids.
		/// </summary>
		public virtual bool CanContain(GeometryKind? geometryKind)
		{
			return false;
		}
		public virtual bool Contains(GeometryKind? geometryKind)
		{
			return false;
		}
		#endregion

		#region IGeometryNode
		/// <summary>
		/// Always reports GeometryState.Default and ignores any assigned value. The attributes only
		/// attach the category, editor and converter used in the property grid.
		/// </summary>
		[Category("CAT_Geometry")]
		[Editor(typeof(Design.VisibleGeometryEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(Design.VisibleGeometryConverter))]
		public GeometryState VisibleGeometry { get { return GeometryState.Default; } set { } }
		#endregion

		#region UndoHelper
		/// <summary>
		/// Packed face-mesh bytes from before and after the last Material change. The setter resets
		/// both to null each time, so they stay null when no mesh was rewritten, for example during
		/// undo or redo, when the material is unchanged, or when the render geometry is not a face
		/// mesh.
		/// </summary>
		[Browsable(false)]
		public byte[] OldPackedData { get; internal set; }
		[Browsable(false)]
		public byte[] NewPackedData { get; internal set; }
		#endregion

		#region Material

		[Category("CAT_Material")]
		[Editor(typeof(Design.MaterialEditor<Material>), typeof(UITypeEditor))]
		[TypeConverter(typeof(Design.MaterialConverter))]
		public Material Material
		{
			get { return _ShapeBase.Material; }
			// Outside undo and redo, a material change on a face-mesh render geometry rewrites the
			// mesh. The mesh is decoded from its packed data, every face material is reset to
			// NOT_SET, and the mesh is stored back. The bytes from before and after are recorded.
			// During undo or redo, only the document value is assigned.
			set
			{
				Material old = Material;
				OldPackedData = NewPackedData = null;
				FaceMesh fm = RenderGeometry as FaceMesh;
				if (!Owner.UndoStack.IsInUndoOrRedo)
				{
					if (fm != null)
						if (value != old)
						{
							// ToArray copies the bytes before the mesh is rewritten, so
							// OldPackedData keeps the old content.
							OldPackedData = fm.PackedData.ToArray();
							BrateTor.SimNCCoreApi.FaceMesh fmNew = gdml.FaceMeshExtensions.ReadFromMemory(fm.PackedData);
							fmNew.SetMaterials(SMaterial.NOT_SET, true /*preserveInconsistent*/);
							fm.SetFaceMesh(fmNew, true);
							fmNew.Dispose();
							NewPackedData = fm.PackedData.ToArray();
						}
				}
				// The new material is stored in the document first. Invalidate then drops the
				// cached shapes, so the next build uses the new material.
				_ShapeBase.Material = value;
				if (!Owner.UndoStack.IsInUndoOrRedo)
				{
					Invalidate();
				}
			}
		}
		#endregion

		#region Geometry

		/// <summary>
		/// Converts a geometry node into a workpiece description. It returns null for null input,
		/// for Empty, for a profile that fails to build and for a macro with no IMacro. A macro
		/// whose node type is a geometry node is resolved by recursing on its result. An unknown
		/// _GeometryBase subtype throws InvalidOperationException.
		/// </summary>
		protected WorkpieceDescription MakeWorkpieceDescription(_GeometryNodes geometry)
		{
			if (geometry == null) { return null; }
			WorkpieceDescription wd;
			EResult er = WorkpieceDescription.Create(out wd);
			// The material is set before the geometry branch, so every kind carries the shape's
			// material.
			er = wd.SetMaterial(gdml.Nodes.V01_00.Material.ToApi(Material));

			_GeometryBase grb = geometry as _GeometryBase;
			// FaceMesh is tested before the general _GeometryBase branch, and that branch also
			// reads grb.Accuracy.
			if (geometry is FaceMesh)
			{
				FaceMesh fm = geometry as FaceMesh;
				BrateTor.SimNCCoreApi.FaceMesh faceMesh = MakeFaceMesh(fm);
				er = wd.SetFaceMesh(faceMesh);
				// An edge angle that is rejected as ERROR_BAD_PARAMETER replaces the messages
				// tagged with this mesh's node id by one error. Repeated builds therefore show one
				// message, not a growing list. Other results of SetFaceAngle are not reported.
				if (fm.EdgeAngle != null)
					if (wd.SetFaceAngle(fm.EdgeAngle.Value) == EResult.ERROR_BAD_PARAMETER)
					{
						Owner.OutputPanel.RemoveMessagesByTag(fm.NodeID.ToString());
						Owner.OutputPanel.AddMessage(fm.NodeID.ToString(), Owner.ActiveGdmlView as ISelectItem, null, MessageType.Error, _ShapeBase, null, ALDATO.Properties.Resources.TPL_BadParameter, A.j.fx(30569), fm.EdgeAngle.Value);
					}
				wd.SetAccuracy(grb.Accuracy);
			}
			else if (geometry is _GeometryBase)
			{
				wd.SetAccuracy(grb.Accuracy);
				if (grb is Cube)
				{
					Cube cube = grb as Cube;
					// The box is centred on the origin. For example, sizes 10, 20 and 4 give the
					// corners (-5,-10,-2) and (5,10,2).
					er = wd.SetBox(new SPoint3(-cube.SizeX / 2, -cube.SizeY / 2, -cube.SizeZ / 2), new SPoint3(cube.SizeX / 2, cube.SizeY / 2, cube.SizeZ / 2));
				}
				else if (grb is Cone)
				{
					Cone cone = grb as Cone;
					er = wd.SetCone(cone.Height, cone.BottomRadius, cone.TopRadius);
				}
				else if (grb is Cylinder)
				{
					Cylinder cyl = grb as Cylinder;
					er = wd.SetCylinder(cyl.Height, cyl.Radius);
				}
				else if (grb is Sphere)
				{
					Sphere sph = grb as Sphere;
					er = wd.SetSphere(sph.Radius);
				}
				else if (grb is Revolve)
				{
					Revolve rev = grb as Revolve;
					bool error;
					// A failing contour discards the whole description and returns null. An empty
					// profile list returns null without an error; a default profile is then built,
					// and it also replaces the document node's profiles.
					Profile profileRev = MakeProfile(rev.Profiles, out error);
					if (error) { DisposeWorkpieceDescription(wd); return null; }
					if (profileRev == null) { profileRev = GetDefaultRevolveProfile(grb as Revolve); }
					er = wd.SetProfileRevolve(profileRev);
				}
				else if (grb is Sweep)
				{
					Sweep swp = grb as Sweep;
					bool error;
					Profile profileSweep = MakeProfile(swp.Profiles, out error);
					if (error) { DisposeWorkpieceDescription(wd); return null; }
					if (profileSweep == null) { profileSweep = GetDefaultSweepProfile(grb as Sweep); }
					// The sweep uses the document's SweepVector. When the default profile was just
					// made, this vector was set to (0,0,5) first.
					er = wd.SetProfileSweep(profileSweep, swp.SweepVector);
				}
				else if (grb is gdml.Nodes.V02_00.TaperSweep)
				{
					gdml.Nodes.V02_00.TaperSweep taperSweep = grb as gdml.Nodes.V02_00.TaperSweep;
					bool error;
					Profile profileTaperSweep = MakeProfile(taperSweep.Profiles, out error);
					if (error) { DisposeWorkpieceDescription(wd); return null; }
					if (profileTaperSweep == null) { profileTaperSweep = GetDefaultTaperSweepProfile(taperSweep); }
					// The taper sweep takes the profile plus the document's clearance angle and
					// thickness. The default path has already set Thickness to 10.
					er = wd.SetProfileTaperSweep(profileTaperSweep, taperSweep.ClearanceAngle, taperSweep.Thickness);
				}
				else if (grb is Empty)
				{
					// Empty geometry gives no description, and the one already created is released
					// before returning.
					DisposeWorkpieceDescription(wd);
					return null;
				}
				else
					throw new InvalidOperationException();
			}
			else if (geometry is MacroReference)
			{
				MacroReference mref = geometry as MacroReference;
				// A macro reference with no macro attached yields null. When the macro's node type
				// is a geometry node, its Result is converted recursively and that result is
				// returned.
				if (mref.IMacro == null) { DisposeWorkpieceDescription(wd); return null; }
				if (typeof(_GeometryNodes).IsAssignableFrom(mref.IMacro.NodeType))
				{
					return MakeWorkpieceDescription(mref.Result as _GeometryNodes);
				}
			}
			// A macro whose node type is not a geometry node reaches this line, and the
			// description is returned with only its material set.
			return wd;
		}
		/// <summary>
		/// Does the same conversion as MakeWorkpieceDescription but builds a SolidDescription. It
		/// also handles CylindricalSweep, and the same geometry kinds return null or throw.
		/// </summary>
		protected SolidDescription MakeSolidDescription(_GeometryNodes geometry)
		{
			if (geometry == null) { return null; }
			SolidDescription sd = null;
			SolidDescription.Create(out sd);
			EResult er = sd.SetMaterial(gdml.Nodes.V01_00.Material.ToApi(Material));

			bool error;
			_GeometryBase grb = geometry as _GeometryBase;
			if (geometry is FaceMesh)
			{
				FaceMesh fm = geometry as FaceMesh;
				BrateTor.SimNCCoreApi.FaceMesh faceMesh = MakeFaceMesh(fm);
				er = sd.SetFaceMesh(faceMesh);
				if (fm.EdgeAngle != null)
					if (sd.SetFaceAngle(fm.EdgeAngle.Value) == EResult.ERROR_BAD_PARAMETER)
					{
						Owner.OutputPanel.RemoveMessagesByTag(fm.NodeID.ToString());
						Owner.OutputPanel.AddMessage(fm.NodeID.ToString(), Owner.ActiveGdmlView as ISelectItem, null, MessageType.Error, _ShapeBase, null, ALDATO.Properties.Resources.TPL_BadParameter, A.j.fx(30569), fm.EdgeAngle.Value);
					}

				sd.SetAccuracy(grb.Accuracy);
			}
			else if (geometry is _GeometryBase)
			{
				// Accuracy is applied before the shape-specific setter, as in the workpiece
				// version.
				EResult er1 = sd.SetAccuracy(grb.Accuracy);
				if (grb is Cube)
				{
					Cube cube = grb as Cube;
					EResult erb = sd.SetBox(new SPoint3(-cube.SizeX / 2, -cube.SizeY / 2, -cube.SizeZ / 2), new SPoint3(cube.SizeX / 2, cube.SizeY / 2, cube.SizeZ / 2));
				}
				else if (grb is Cone)
				{
					Cone cone = grb as Cone;
					EResult erb = sd.SetCone(cone.Height, cone.BottomRadius, cone.TopRadius);
				}
				else if (grb is Cylinder)
				{
					Cylinder cyl = grb as Cylinder;
					EResult er2 = sd.SetCylinder(cyl.Height, cyl.Radius);
				}
				else if (grb is Sphere)
				{
					Sphere sph = grb as Sphere;
					EResult er2 = sd.SetSphere(sph.Radius);
				}
				else if (grb is Revolve)
				{
					Revolve rev = grb as Revolve;
					Profile profileRev = MakeProfile(rev.Profiles, out error);
					if (error) { sd.Dispose(); return null; }
					if (profileRev == null) { profileRev = GetDefaultRevolveProfile(rev); }
					er = sd.SetProfileRevolve(profileRev);
				}
				else if (grb is Sweep)
				{
					Sweep swp = grb as Sweep;
					Profile profileSweep = MakeProfile(swp.Profiles, out error);
					if (error) { sd.Dispose(); return null; }
					if (profileSweep == null) { profileSweep = GetDefaultSweepProfile(swp); }
					er = sd.SetProfileSweep(profileSweep, swp.SweepVector);
				}
				else if (grb is gdml.Nodes.V02_00.TaperSweep)
				{
					gdml.Nodes.V02_00.TaperSweep taperSweep = grb as gdml.Nodes.V02_00.TaperSweep;
					Profile profileTaperSweep = MakeProfile(taperSweep.Profiles, out error);
					if (error) { sd.Dispose(); return null; }
					if (profileTaperSweep == null) { profileTaperSweep = GetDefaultTaperSweepProfile(taperSweep); }
					EResult er2 = sd.SetProfileTaperSweep(profileTaperSweep, taperSweep.ClearanceAngle, taperSweep.Thickness);
				}
				else if (grb is gdml.Nodes.V02_00.CylindricalSweep)
				{
					gdml.Nodes.V02_00.CylindricalSweep cylSweep = grb as gdml.Nodes.V02_00.CylindricalSweep;
					Profile profileCylSweep = MakeProfile(cylSweep.Profiles, out error);
					if (error) { sd.Dispose(); return null; }
					if (profileCylSweep == null) { profileCylSweep = GetDefaultCylindricalSweepProfile(cylSweep); }
					// The reciprocal of AngleLengthRatio is passed. With the default ratio of 1
					// set by GetDefaultCylindricalSweepProfile, the value passed is 1. ScaleX and
					// Thickness come straight from the document node.
					EResult er2 = sd.SetProfileCylindricalSweep(profileCylSweep, 1 / cylSweep.AngleLengthRatio, cylSweep.CylinderRadius, cylSweep.ScaleX, cylSweep.Thickness);
				}
				else if (grb is Empty)
				{
					DisposeSolidDescription(sd);
					return null;
				}
				else
					throw new InvalidOperationException();
			}
			else if (geometry is MacroReference)
			{
				MacroReference mref = geometry as MacroReference;
				if (mref.IMacro == null) { DisposeSolidDescription(sd); return null; }
				if (typeof(_GeometryNodes).IsAssignableFrom(mref.IMacro.NodeType))
				{
					return MakeSolidDescription(mref.Result as _GeometryNodes);
				}
			}
			return sd;
		}

		/// <summary>
		/// Takes out each sub-object the description reports as present and disposes it before
		/// disposing the description itself. These are the face mesh, then the revolve, sweep and
		/// taper-sweep profiles. The face mesh is first detached with SetFaceMesh(null). A getter
		/// that does not return SUCCESS leaves that part alone.
		/// </summary>
		public static void DisposeSolidDescription(SolidDescription sd)
		{
			BrateTor.SimNCCoreApi.FaceMesh fm;
			if (sd.GetFaceMesh(out fm) == EResult.SUCCESS)
			{
				if (fm != null)
				{
					EResult er = sd.SetFaceMesh(null);
					fm.Dispose();
				}
			}
			Profile profileRev;
			if (sd.GetProfileRevolve(out profileRev) == EResult.SUCCESS)
				profileRev.Dispose();
			SVector3 swpVect;
			// The same profile variable takes the out value of each getter. Only a SUCCESS result
			// leads to a Dispose call, so a stale value from an earlier getter is not disposed
			// twice through this path.
			if (sd.GetProfileSweep(out profileRev, out swpVect) == EResult.SUCCESS)
				profileRev.Dispose();
			double cA, th;
			if (sd.GetProfileTaperSweep(out profileRev, out cA, out th) == EResult.SUCCESS)
				profileRev.Dispose();
			sd.Dispose();
		}
		/// <summary>
		/// Releases a workpiece description the same way: the face mesh and each reported profile
		/// are disposed, then the description. Here the mesh is disposed while it is still set on
		/// the description.
		/// </summary>
		public static void DisposeWorkpieceDescription(WorkpieceDescription wd)
		{
			BrateTor.SimNCCoreApi.FaceMesh fm;
			if (wd.GetFaceMesh(out fm) == EResult.SUCCESS)
				fm.Dispose();
			Profile profileRev;
			if (wd.GetProfileRevolve(out profileRev) == EResult.SUCCESS)
				profileRev.Dispose();
			SVector3 swpVect;
			if (wd.GetProfileSweep(out profileRev, out swpVect) == EResult.SUCCESS)
				profileRev.Dispose();
			double cA, th;
			if (wd.GetProfileTaperSweep(out profileRev, out cA, out th) == EResult.SUCCESS)
				profileRev.Dispose();
			wd.Dispose();
		}

		/// <summary>
		/// Builds an API face mesh from a document mesh. If packed data exists, it is decoded
		/// directly. Otherwise the vertex, normal and face lists are copied in order, so face
		/// indices keep pointing at the same entries.
		/// </summary>
		protected BrateTor.SimNCCoreApi.FaceMesh MakeFaceMesh(FaceMesh geo)
		{
			if (geo.PackedData != null)
			{
				return gdml.FaceMeshExtensions.ReadFromMemory(geo.PackedData);
			}
			BrateTor.SimNCCoreApi.FaceMesh fm;
			EResult er = BrateTor.SimNCCoreApi.FaceMesh.Create(out fm);
			uint dummy;
			// When normals exist, each face's NormalIndices must have at least as many entries as
			// its VertexIndices, because both are read with the same index i.
			bool normals = geo.NormalList != null;
			int len = geo.VertexList.Vertices.Count;
			SPoint3[] vertices = new SPoint3[len];
			for (int i = 0; i < len; i++)
			{
				vertices[i] = (SPoint3)geo.VertexList.Vertices[i].Coordinates;
			}
			er = fm.AddVertices(vertices, out dummy);
			if (normals)
			{
				len = geo.NormalList.Normals.Count;
				SVector3[] nrm = new SVector3[len];
				for (int i = 0; i < len; i++)
				{
					nrm[i] = geo.NormalList.Normals[i].Coordinates;
				}
				er = fm.AddNormals(nrm, out dummy);
			}
			foreach (Face face in geo.FaceList.Faces)
			{
				len = face.VertexIndices.Indices.Count;
				uint[] vids = new uint[len];
				uint[] nids = new uint[len];
				for (int i = 0; i < len; i++)
				{
					vids[i] = (uint)face.VertexIndices.Indices[i];
					// A face without normal indices gets (uint)(-1) for each corner. The cast runs
					// unchecked, which gives uint.MaxValue.
					nids[i] = (uint)(face.NormalIndices != null ? face.NormalIndices.Indices[i] : -1);
				}
				// Every face gets the shape's own material, not a per-face value.
				er = fm.AddFace(vids, nids, Material.ToApi(this.Material), 0, out dummy);
			}

			gdml.FaceMeshExtensions.WriteFaceMesh(fm, out System.IO.MemoryStream stream);
			// The built mesh is also stored on the document node through SetFaceMesh. The Material
			// setter uses the same call to refresh PackedData.
			bool ok = geo.SetFaceMesh(fm);
			return fm;
		}

		/// <summary>
		/// Returns null with error false for an empty list, which is the callers' cue to use a
		/// default profile. Otherwise all contours go into one profile. The errors are OR-ed, so
		/// one failing contour marks the whole result, but later contours are still added and
		/// reported. The profile is returned even when error is true.
		/// </summary>
		protected Profile MakeProfile(ICollection<_Profile> profiles, out bool error)
		{
			error = false;
			Profile profile = null;
			if (profiles.Count == 0)
			{
				return null;
			}
			Profile.Create(out profile);
			foreach (_Profile contour in profiles)
			{
				error |= AddContour(profile, contour);
			}
			return profile;
		}

		/// <summary>
		/// Each profile call is wrapped in BSInfo. Any result that is not a strict success is
		/// posted to the output panel, so warnings are shown too. Only a result that did not
		/// succeed at all sets the returned error flag. Elements that are not Arc are handled as
		/// Line.
		/// </summary>
		protected internal bool AddContour(Profile profile, _Profile contour)
		{
			bool error = false;
			uint dummy1;
			SPoint2 dummy2;
			BSInfo er = new BSInfo(profile.AddComponentStartPoint(contour.StartPoint, out dummy1));
			if (!er.SucceededStrictly)
				Owner.OutputPanel.AddSimNCMessage(GdmlNode.NodeID.ToString(), View as ISelectItem, er, GdmlNode);
			if (!er.Succeeded)
				error = true;
			foreach (_ProfileElement pc in contour.Elements)
			{
				if (pc is Arc)
				{
					Arc a = pc as Arc;
					// The document's arc direction is cast to ERotationDirection by its numeric
					// value, so the two enums must keep matching values.
					er = new BSInfo(profile.AddArcSegment(a.EndPoint, a.ArcCenter, (ERotationDirection)a.ArcDirection, SMaterial.NOT_SET, out dummy1));
					if (!er.SucceededStrictly)
						Owner.OutputPanel.AddSimNCMessage(GdmlNode.NodeID.ToString(), View as ISelectItem, er, GdmlNode);
					if (!er.Succeeded)
						error = true;
				}
				else
				{
					Line l = pc as Line;
					er = new BSInfo(profile.AddLineSegment(l.EndPoint, SMaterial.NOT_SET, out dummy1));
					if (!er.SucceededStrictly)
						Owner.OutputPanel.AddSimNCMessage(GdmlNode.NodeID.ToString(), View as ISelectItem, er, GdmlNode);
					if (!er.Succeeded)
						error = true;
				}
			}
			// CloseComponent takes the contour's direction and writes the resulting direction back
			// into the same variable. That value, the returned point and the id are not used
			// afterwards.
			ERotationDirection rdirection = contour.Direction;
			er = new BSInfo(profile.CloseComponent(SMaterial.NOT_SET, rdirection, out rdirection, out dummy2, out dummy1));
			if (!er.SucceededStrictly)
				Owner.OutputPanel.AddSimNCMessage(GdmlNode.NodeID.ToString(), View as ISelectItem, er, GdmlNode);
			if (!er.Succeeded)
				error = true;
			return error;
		}


		/// <summary>
		/// Imports an STL or FM file into a new document face mesh. With no filename given, a file
		/// dialog is shown, and cancelling returns false with geo set to null. The result is
		/// Succeeded, not SucceededStrictly, so an import with warnings still counts as success
		/// after the messages are posted. Any other extension returns false.
		/// </summary>
		public bool ImportPolyhedron(out FaceMesh geo, string filename = null)
		{
			if (string.IsNullOrEmpty(filename))
			{
				// The first dialog is the Windows API code-pack dialog, with user and system data
				// folders added as places. Where that dialog throws PlatformNotSupportedException,
				// a WinForms OpenFileDialog with the same filters is shown instead.
				try
				{
					Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog cofd = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
					cofd.Multiselect = false;
					cofd.AddPlace(Program.UserDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Top, A.j.fx(2207));
					cofd.AddPlace(Program.SystemDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Bottom, A.j.fx(2226));
					Program.SetFileFilters(cofd, true, true, ALDATO.Properties.Resources.FLT_STL, ALDATO.Properties.Resources.FLT_FM);
					if (cofd.ShowDialog(Program.mainForm.Handle) == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
					{
						filename = cofd.FileName;
					}
				}
				catch (PlatformNotSupportedException)
				{
					OpenFileDialog ofd = new OpenFileDialog();
					Program.SetFileFilters(ofd, true, true, ALDATO.Properties.Resources.FLT_STL, ALDATO.Properties.Resources.FLT_FM);
					if (ofd.ShowDialog(System.Windows.Forms.Application.OpenForms[0]) == DialogResult.OK)
						filename = ofd.FileName;
				}
				if (string.IsNullOrEmpty(filename)) { geo = null; return false; }
			}
			// The extension includes its leading dot and is lower-cased, so "PART.STL" matches the
			// same comparison as "part.stl".
			string ext = System.IO.Path.GetExtension(filename).ToLower();
			if (ext == A.j.fx(9684)) // ".stl"
			{
				BSInfo bsinfo = ImportSTL(out geo, filename);
				if (!bsinfo.SucceededStrictly)
					Owner.OutputPanel.AddSimNCMessage(GdmlNode.NodeID.ToString(), View as ISelectItem, bsinfo, GdmlNode);
				if (bsinfo.Succeeded)
					if (string.IsNullOrEmpty(NodeName)) NodeName = System.IO.Path.GetFileNameWithoutExtension(filename);
				return bsinfo.Succeeded;
			}
			if (ext == A.j.fx(9693)) // ".fm"
			{
				BSInfo bsinfo = ImportFM(out geo, filename);
				if (!bsinfo.SucceededStrictly)
					Owner.OutputPanel.AddSimNCMessage(GdmlNode.NodeID.ToString(), View as ISelectItem, bsinfo, GdmlNode);
				if (bsinfo.Succeeded)
					if (string.IsNullOrEmpty(NodeName)) NodeName = System.IO.Path.GetFileNameWithoutExtension(filename);
				return bsinfo.Succeeded;
			}
			geo = null;
			return false;
		}

		/// <summary>
		/// geo is always a new FaceMesh, even when loading fails. The caller has to judge success
		/// from the returned BSInfo.
		/// </summary>
		private BSInfo ImportFM(out FaceMesh geo, string fileName)
		{
			geo = new FaceMesh();
			BSInfo er = null;
			bool ok = geo.LoadFM(fileName, out er);
			return er;
		}
		/// <summary>
		/// Loads a workpiece file, exports it to a temporary STL file and imports that file as a
		/// face mesh. The finally block disposes the workpiece and deletes the temporary file even
		/// if the import throws.
		/// </summary>
		private static BSInfo ImportWP(out FaceMesh geo, string fileName)
		{
			Workpiece wp;
			EResult er = Workpiece.CreateFromFile(fileName, out wp);
			string tempPath = System.IO.Path.GetTempFileName();
			try
			{
				er = wp.ExportStl(EModelState.DEFAULT, tempPath, 1.0, true);
				return ImportSTL(out geo, tempPath);
			}
			finally
			{
				wp.Dispose();
				if (System.IO.File.Exists(tempPath))
				{
					System.IO.File.Delete(tempPath);
				}
			}
		}
		/// <summary>
		/// Loads an STL file into a new document face mesh and returns the BSInfo from LoadSTL. geo
		/// is non-null whatever the outcome.
		/// </summary>
		private static BSInfo ImportSTL(out FaceMesh geo, string fileName)
		{
			var doc = Program.mainForm.DocManager.ActiveDocument;
			geo = new FaceMesh();
			BSInfo er = null;
			bool ok = geo.LoadSTL(fileName, out er);
			return er;
		}
		#endregion

		#region RenderGeometry

		/// <summary>
		/// Render-geometry hooks for subclasses. The base returns null or neutral values and
		/// ignores assignments. With these defaults, SetMachineNodeProperties adds no render shape,
		/// because the solid is null.
		/// </summary>
		internal virtual Solid BSCoreRenderSolid { get { return null; } }
		internal virtual SolidDescription MakeRenderSolidDescription() { return null; }

		[Browsable(false)]
		public virtual _Solid RenderSolid { get { return null; } set { } }
		[Browsable(false)]
		public virtual _GeometryNodes RenderGeometry { get { return null; } set { } }

		/// <summary>
		/// The default transform leaves the geometry in place: zero translation and a zero angle
		/// about +X through the origin.
		/// </summary>
		[Browsable(false)]
		public virtual MVector3 RenderSolidTranslation { get { return SVector3.ZERO; } set { } }
		[Browsable(false)]
		public virtual MVector3 RenderSolidRotationAxis { get { return SVector3.X_AXIS_POS; } set { } }
		[Browsable(false)]
		public virtual double RenderSolidRotationAngle { get { return 0; } set { } }
		[Browsable(false)]
		public virtual MVector3 RenderSolidRotationCenter { get { return SVector3.ZERO; } set { } }

		#endregion

		#region CollisionGeometry

		/// <summary>
		/// Collision-geometry hooks, with the same null and neutral defaults as the render group.
		/// </summary>
		internal virtual Solid BSCoreCollisionSolid { get { return null; } }
		internal virtual SolidDescription MakeCollisionSolidDescription() { return null; }

		[Browsable(false)]
		public virtual _Solid CollisionSolid { get { return null; } set { } }
		[Browsable(false)]
		public virtual _GeometryNodes CollisionGeometry { get { return null; } set { } }

		[Browsable(false)]
		public virtual MVector3 CollisionSolidTranslation { get { return SVector3.ZERO; } set { } }
		[Browsable(false)]
		public virtual MVector3 CollisionSolidRotationAxis { get { return SVector3.X_AXIS_POS; } set { } }
		[Browsable(false)]
		public virtual double CollisionSolidRotationAngle { get { return 0; } set { } }
		[Browsable(false)]
		public virtual MVector3 CollisionSolidRotationCenter { get { return SVector3.ZERO; } set { } }
		#endregion

		#region CutterGeometry

		/// <summary>
		/// Cutter-geometry hooks, with the same null and neutral defaults as the render group.
		/// </summary>
		internal virtual Solid BSCoreCutterSolid { get { return null; } }
		internal virtual SolidDescription MakeCutterSolidDescription() { return null; }

		[Browsable(false)]
		public virtual _Solid CutterSolid { get { return null; } set { } }
		[Browsable(false)]
		public virtual _GeometryNodes CutterGeometry { get { return null; } set { } }

		[Browsable(false)]
		public virtual MVector3 CutterSolidTranslation { get { return SVector3.ZERO; } set { } }
		[Browsable(false)]
		public virtual MVector3 CutterSolidRotationAxis { get { return SVector3.X_AXIS_POS; } set { } }
		[Browsable(false)]
		public virtual double CutterSolidRotationAngle { get { return 0; } set { } }
		[Browsable(false)]
		public virtual MVector3 CutterSolidRotationCenter { get { return SVector3.ZERO; } set { } }
		#endregion

		#region ITransformable

		/// <summary>
		/// Fills renderTripodFor lazily, once, by the exact runtime type; a type that derives from
		/// these three gets no default. The initialised flag stops a later null, such as one left
		/// after the user toggles a tripod off, from being replaced by the type default on the next
		/// read.
		/// </summary>
		[Browsable(false)]
		public GeometryKind? RenderTripodFor
		{
			get
			{
				if (renderTripodFor == null && !renderTripodForInitialized)
				{
					bool render = RenderGeometry != null;
					bool collision = CollisionGeometry != null;
					bool cutter = CutterGeometry != null;
					if (GetType() == typeof(V01_00.TN_WorkpieceShape))
					{
						renderTripodFor = render ? GeometryKind.Render : (GeometryKind?)null;
					}
					else if (GetType() == typeof(V01_00.TN_Shape))
					{
						renderTripodFor = render ? GeometryKind.Render : (GeometryKind?)null;
						renderTripodFor = collision ? GeometryKind.Collision : (GeometryKind?)null;
					}
					else if (GetType() == typeof(V01_00.TN_CutterShape))
					{
						renderTripodFor = cutter ? GeometryKind.Cutter : (GeometryKind?)null;
						renderTripodFor = render ? GeometryKind.Render : (GeometryKind?)null;
						renderTripodFor = collision ? GeometryKind.Collision : (GeometryKind?)null;
					}
					renderTripodForInitialized = true;
				}
				return renderTripodFor;
			}
		}

		/// <summary>
		/// All three tripod columns show the same empty-tripod image.
		/// </summary>
		[Browsable(false)]
		public override System.Drawing.Image nc_X1 { get { return ALDATO.Properties.Resources.TripodEmpty16; } }
		[Browsable(false)]
		public override System.Drawing.Image nc_X2 { get { return ALDATO.Properties.Resources.TripodEmpty16; } }
		[Browsable(false)]
		public override System.Drawing.Image nc_X3 { get { return ALDATO.Properties.Resources.TripodEmpty16; } }


		private bool renderTripodForInitialized;
		/// <summary>
		/// A click on a tripod column toggles that geometry kind. It selects the kind if another
		/// was chosen and clears it if that kind was already chosen, but only when the node has
		/// that geometry. Other clicks are left unhandled. This writes the field directly, so if
		/// the field is still null when RenderTripodFor is first read, the type default is applied
		/// then.
		/// </summary>
		internal override void NodeControlClicked(Aga.Controls.Tree.TreeNodeAdvMouseEventArgs e)
		{
			base.NodeControlClicked(e);
			Aga.Controls.Tree.NodeControls.BindableControl bc = e.Control as Aga.Controls.Tree.NodeControls.BindableControl;
			if (bc != null)
			{
				e.Handled = true;
				if (bc.DataPropertyName == A.j.fx(30594) /*"RenderTripod"*/ && RenderGeometry != null)
					renderTripodFor = renderTripodFor == GeometryKind.Render ? (GeometryKind?)null : GeometryKind.Render;
				else if (bc.DataPropertyName == A.j.fx(30605) /*"CollisionTripod"*/ && CollisionGeometry != null)
					renderTripodFor = renderTripodFor == GeometryKind.Collision ? (GeometryKind?)null : GeometryKind.Collision;
				else if (bc.DataPropertyName == A.j.fx(30616) /*"CutterTripod"*/ && CutterGeometry != null)
					renderTripodFor = renderTripodFor == GeometryKind.Cutter ? (GeometryKind?)null : GeometryKind.Cutter;
				else
					e.Handled = false;
				// A handled toggle asks for a full redraw and reports the node as changed, so
				// views pick up the new tripod.
				if (e.Handled)
				{
					Program.AddUpdateActions(UpdateActions.FullRedraw);
					Owner.OnNodesChanged(GdmlNode);
				}
			}
		}

		/// <summary>
		/// A double-click on a tripod column selects that kind; it does not toggle it. Any
		/// double-click, on a tripod column or not, then zooms the active view to the bounding box
		/// of the selected shape. The event is marked handled only when a shape was found.
		/// </summary>
		internal override void NodeControlDoubleClicked(Aga.Controls.Tree.TreeNodeAdvMouseEventArgs e)
		{
			base.NodeControlDoubleClicked(e);
			Aga.Controls.Tree.NodeControls.BindableControl bc = e.Control as Aga.Controls.Tree.NodeControls.BindableControl;
			if (bc != null)
			{
				if (bc.DataPropertyName == A.j.fx(30594)) /*"RenderTripod"*/
					if (RenderGeometry != null)
						renderTripodFor = GeometryKind.Render;
			}
			if (bc != null)
			{
				if (bc.DataPropertyName == A.j.fx(30605)) /*"CollisionTripod"*/
					if (CollisionGeometry != null)
						renderTripodFor = GeometryKind.Collision;
			}
			if (bc != null)
			{
				if (bc.DataPropertyName == A.j.fx(30616)) /*"CutterTripod"*/
					if (CutterGeometry != null)
						renderTripodFor = GeometryKind.Cutter;
			}

			MachineNodeShape mesh = GetSelectedShape();
			if (mesh == null) return;
			SPoint3 minBox, maxBox;
			EResult er = mesh.GetBoundingBox(out minBox, out maxBox);
			Owner.ActiveGdmlView.ZoomToBBox(minBox, maxBox);
			e.Handled = true;
		}

		private GeometryKind? renderTripodFor;

		/// <summary>
		/// Reads the lazy RenderTripodFor property, so the type-based default applies here. It
		/// returns null when no kind is chosen or when the chosen kind's shape has not been built,
		/// for example right after Invalidate.
		/// </summary>
		public MachineNodeShape GetSelectedShape()
		{
			if (RenderTripodFor == GeometryKind.Render && mnRender != null)
				return mnRender;
			if (RenderTripodFor == GeometryKind.Collision && mnCollision != null)
				return mnCollision;
			if (RenderTripodFor == GeometryKind.Cutter && mnCutter != null)
				return mnCutter;
			return null;
		}

		/// <summary>
		/// Editing TransformationDefinition does not mark the document as modified. Material gets a
		/// custom undo handler. It does nothing without an undo owner or while recording is off. It
		/// clears the redo stack on every change attempt, even when the value is unchanged, and
		/// pushes an UndoShapeMaterialChange only when the values differ.
		/// </summary>
		protected override System.ComponentModel.PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
		{
			var pdc = base.WrapProperties(pdc1);
			Design.GdmlPropertyDescriptor gpd = pdc.Find(A.j.fx(30627), false) /*"TransformationDefinition"*/ as Design.GdmlPropertyDescriptor;
			if (gpd != null) gpd.ModifiesDocument = false;
			gpd = pdc.Find(A.j.fx(30658), false) /*"Material"*/ as Design.GdmlPropertyDescriptor;
			if (gpd != null)
				gpd.CustomUndo = (uso, component, pd, oldValue, newValue) =>
				{
					if (uso == null) { return; }
					UndoStack us = uso.UndoStack;
					if (us.DontRecord) { return; }
					us.RedoS.Clear();
					if (object.Equals(newValue, oldValue)) { return; }
					UndoEntry ue = new UndoShapeMaterialChange(uso, (TN__ShapeBase)component, pd, oldValue, newValue);
					us.Push(ue);
				};
			return pdc;
		}
		#endregion

		#region DefaultProfiles
		/// <summary>
		/// Builds the default revolve profile and writes the same contour into the document,
		/// replacing its profiles. The contour starts at (50,0), runs a clockwise arc about (30,0)
		/// to (30,20), a line to (-30,20) and a clockwise arc about (-30,0) to (-50,0), and is then
		/// closed. That is a slot shape with ends of radius 20.
		/// </summary>
		private Profile GetDefaultRevolveProfile(Revolve revolve)
		{
			Profile profile;
			EResult er = Profile.Create(out profile);
			uint id = 0;
			ERotationDirection rdirection = ERotationDirection.CW;
			er = profile.AddComponentStartPoint(new SPoint2(50, 0), out id);
			er = profile.AddArcSegment(new SPoint2(30.0, 20.0), new SPoint2(30.0, 0.0), ERotationDirection.CW, SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(-30.0, 20.0), SMaterial.NOT_SET, out id);
			er = profile.AddArcSegment(new SPoint2(-50.0, 0.0), new SPoint2(-30.0, 0.0), ERotationDirection.CW, SMaterial.NOT_SET, out id);
			SPoint2 center;
			er = profile.CloseComponent(SMaterial.NOT_SET, rdirection, out rdirection, out center, out id);

			revolve.Profiles.Clear();
			Contour defCont = new Contour();
			defCont.StartPoint = new SVector2(50, 0);
			defCont.Elements.Add(new Arc(30.0, 20.0, 30.0, 0.0, gdml.Nodes.ArcDirection.CLOCKWISE));
			defCont.Elements.Add(new Line(-30.0, 20.0));
			defCont.Elements.Add(new Arc(-50.0, 0.0, -30.0, 0.0, gdml.Nodes.ArcDirection.CLOCKWISE));
			revolve.Profiles.Add(defCont);

			return profile;
		}
		/// <summary>
		/// Uses the same slot contour as the revolve default, replaces the sweep's profiles with it
		/// and sets SweepVector to (0,0,5).
		/// </summary>
		private Profile GetDefaultSweepProfile(Sweep sweep)
		{
			Profile profile;
			EResult er = Profile.Create(out profile);
			uint id = 0;
			ERotationDirection rdirection = ERotationDirection.CW;
			er = profile.AddComponentStartPoint(new SPoint2(50, 0), out id);
			er = profile.AddArcSegment(new SPoint2(30.0, 20.0), new SPoint2(30.0, 0.0), ERotationDirection.CW, SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(-30.0, 20.0), SMaterial.NOT_SET, out id);
			er = profile.AddArcSegment(new SPoint2(-50.0, 0.0), new SPoint2(-30.0, 0.0), ERotationDirection.CW, SMaterial.NOT_SET, out id);
			SPoint2 center;
			er = profile.CloseComponent(SMaterial.NOT_SET, rdirection, out rdirection, out center, out id);

			sweep.Profiles.Clear();
			Contour defCont = new Contour();
			defCont.StartPoint = new SVector2(50, 0);
			defCont.Elements.Add(new Arc(30.0, 20.0, 30.0, 0.0, gdml.Nodes.ArcDirection.CLOCKWISE));
			defCont.Elements.Add(new Line(-30.0, 20.0));
			defCont.Elements.Add(new Arc(-50.0, 0.0, -30.0, 0.0, gdml.Nodes.ArcDirection.CLOCKWISE));
			sweep.Profiles.Add(defCont);
			sweep.SweepVector = new MVector3(0, 0, 5);
			return profile;
		}
		/// <summary>
		/// Uses the same slot contour, replaces the taper sweep's profiles with it and sets
		/// Thickness to 10. ClearanceAngle keeps its current value.
		/// </summary>
		private Profile GetDefaultTaperSweepProfile(gdml.Nodes.V02_00.TaperSweep taperSweep)
		{
			Profile profile;
			EResult er = Profile.Create(out profile);
			uint id = 0;
			ERotationDirection rdirection = ERotationDirection.CW;
			er = profile.AddComponentStartPoint(new SPoint2(50, 0), out id);
			er = profile.AddArcSegment(new SPoint2(30.0, 20.0), new SPoint2(30.0, 0.0), ERotationDirection.CW, SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(-30.0, 20.0), SMaterial.NOT_SET, out id);
			er = profile.AddArcSegment(new SPoint2(-50.0, 0.0), new SPoint2(-30.0, 0.0), ERotationDirection.CW, SMaterial.NOT_SET, out id);
			SPoint2 center;
			er = profile.CloseComponent(SMaterial.NOT_SET, rdirection, out rdirection, out center, out id);

			taperSweep.Profiles.Clear();
			Contour defCont = new Contour();
			defCont.StartPoint = new SVector2(50, 0);
			defCont.Elements.Add(new Arc(30.0, 20.0, 30.0, 0.0, gdml.Nodes.ArcDirection.CLOCKWISE));
			defCont.Elements.Add(new Line(-30.0, 20.0));
			defCont.Elements.Add(new Arc(-50.0, 0.0, -30.0, 0.0, gdml.Nodes.ArcDirection.CLOCKWISE));
			taperSweep.Profiles.Add(defCont);
			taperSweep.Thickness = 10;
			return profile;
		}
		/// <summary>
		/// Builds an arrow-shaped profile. With the defaults scaleX 10 and scaleY 60, the points
		/// are (-5,0), (5,0), (5,36), (10,36), (0,60), (-10,36), (-5,36) and back to (-5,0), since
		/// 60*3/5 is 36. A null cylindricalSweep returns only the API profile and leaves the
		/// document untouched.
		/// </summary>
		public static Profile GetDefaultCylindricalSweepProfile(gdml.Nodes.V02_00.CylindricalSweep cylindricalSweep, double scaleX = 10, double scaleY = 60)
		{
			Profile profile;
			EResult er = Profile.Create(out profile);
			uint id = 0;
			ERotationDirection rdirection = ERotationDirection.CW;
			er = profile.AddComponentStartPoint(new SPoint2(-scaleX / 2, 0), out id);
			er = profile.AddLineSegment(new SPoint2(scaleX / 2, 0), SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(scaleX / 2, scaleY * 3 / 5), SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(scaleX, scaleY * 3 / 5), SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(0, scaleY), SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(-scaleX, scaleY * 3 / 5), SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(-scaleX / 2, scaleY * 3 / 5), SMaterial.NOT_SET, out id);
			er = profile.AddLineSegment(new SPoint2(-scaleX / 2, 0), SMaterial.NOT_SET, out id);
			SPoint2 center;
			er = profile.CloseComponent(SMaterial.NOT_SET, rdirection, out rdirection, out center, out id);

			if (cylindricalSweep != null)
			{
				cylindricalSweep.Profiles.Clear();
				Contour defCont = new Contour();
				defCont.StartPoint = new SVector2(-scaleX / 2, 0);
				defCont.Elements.Add(new Line(scaleX / 2, 0));
				defCont.Elements.Add(new Line(scaleX / 2, scaleY * 3 / 5));
				defCont.Elements.Add(new Line(scaleX, scaleY * 3 / 5));
				defCont.Elements.Add(new Line(0, scaleY));
				defCont.Elements.Add(new Line(-scaleX, scaleY * 3 / 5));
				defCont.Elements.Add(new Line(-scaleX / 2, scaleY * 3 / 5));
				defCont.Elements.Add(new Line(-scaleX / 2, 0));
				cylindricalSweep.Profiles.Add(defCont);
				// Default parameters stored with the default contour. A ratio of 1 means
				// MakeSolidDescription passes a reciprocal of 1.
				cylindricalSweep.AngleLengthRatio = 1;
				cylindricalSweep.CylinderRadius = 10.5;
				cylindricalSweep.ScaleX = true;
				cylindricalSweep.Thickness = 0.5;
			}
			return profile;
		}

		#endregion

		#region ContextMenu
		/// <summary>
		/// Shape nodes offer nothing in the insert submenu.
		/// </summary>
		protected override void CollectInsertableItems(Infragistics.Win.UltraWinToolbars.PopupMenuTool popInsertItems, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm) { }
		/// <summary>
		/// Adds one show button for each geometry kind the node actually has, in the order render,
		/// collision, cutter, ahead of the base class entries.
		/// </summary>
		internal override void FillContextMenu(Infragistics.Win.UltraWinToolbars.PopupMenuTool contextMenu, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
		{
			if (RenderGeometry != null)
			{
				Infragistics.Win.UltraWinToolbars.ButtonTool showsr = Program.GetButton<Infragistics.Win.UltraWinToolbars.ButtonTool>(A.j.fx(30675), /*"ShowSolidRender"*/ tbm);
				contextMenu.Tools.Add(showsr);
			}
			if (CollisionGeometry != null)
			{
				Infragistics.Win.UltraWinToolbars.ButtonTool showsr = Program.GetButton<Infragistics.Win.UltraWinToolbars.ButtonTool>(A.j.fx(30710), /*"ShowSolidCollision"*/ tbm); int i = contextMenu.Tools.Add(showsr);
			}
			if (CutterGeometry != null)
			{
				Infragistics.Win.UltraWinToolbars.ButtonTool showsr = Program.GetButton<Infragistics.Win.UltraWinToolbars.ButtonTool>(A.j.fx(30751), /*"ShowSolidCutter"*/ tbm);
				contextMenu.Tools.Add(showsr);
			}
			base.FillContextMenu(contextMenu, tbm);
		}
		#endregion

		#region ItemManagement
		/// <summary>
		/// Shape nodes hold no child tree nodes. Inserting, adding and removing return null, and
		/// IndexOf reports -1.
		/// </summary>
		internal override TN InsertItem(Type type)
		{
			return null;
		}
		internal override TN AddChild(gdml.Nodes.__Node child)
		{
			return null;
		}
		internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child)
		{
			return null;
		}
		internal override TN RemoveChild(gdml.Nodes.__Node child)
		{
			return null;
		}
		internal override int IndexOf(gdml.Nodes.__Node child)
		{
			return -1;
		}
		#endregion

		#region Transformations

		/// <summary>
		/// Adds the Material entry for serial editing. For each solid that exists, it adds a nested
		/// transformation entry. It then walks that entry's Transformation, Rotation and RotAxis
		/// children to give the rotation axis its own vector converter.
		/// </summary>
		public override void GetSerialEditPropertyNames(List<_SEPD> list)
		{
			base.GetSerialEditPropertyNames(list);
			list.Add(new SEPD<TN__ShapeBase, Material>(ALDATO.Properties.Resources.CAT_Material, A.j.fx(30658) /*"Material"*/, ALDATO.Properties.Resources.DN_TN__ShapeBase_Material));
			if (RenderSolid != null)
				AddTransformationProperties(list, ALDATO.Properties.Resources.CAT_RenderSolid,A.j.fx(30786)/*"RenderSolid"*/)[A.j.fx(9863)/*"Transformation"*/][A.j.fx(30809)/*"Rotation"*/][A.j.fx(30826)/*"RotAxis"*/].CustomTypeConverter = new BrateTor.SimNCApiBasics.Design.SVector3UConverter();
			if (CollisionSolid != null)
				AddTransformationProperties(list, ALDATO.Properties.Resources.CAT_CollisionSolid, A.j.fx(30841)/*"CollisionSolid"*/)[A.j.fx(9863)/*"Transformation"*/][A.j.fx(30809)/*"Rotation"*/][A.j.fx(30826)/*"RotAxis"*/].CustomTypeConverter = new BrateTor.SimNCApiBasics.Design.SVector3UConverter();
			if (CutterSolid != null)
				AddTransformationProperties(list, ALDATO.Properties.Resources.CAT_CutterSolid, A.j.fx(30870)/*"CutterSolid"*/)[A.j.fx(9863)/*"Transformation"*/][A.j.fx(30809)/*"Rotation"*/][A.j.fx(30826)/*"RotAxis"*/].CustomTypeConverter = new BrateTor.SimNCApiBasics.Design.SVector3UConverter();
		}

		/// <summary>
		/// Builds the descriptor tree for one solid property. Accuracy and Transformation sit
		/// beneath the solid. Transformation holds Translation, with a vector of three components,
		/// and Rotation, with axis, angle and centre. The root is added to the list and returned so
		/// the caller can index into its children.
		/// </summary>
		private static _SEPD AddTransformationProperties(List<_SEPD> list, string category, string propertyName)
		{
			_SEPD sepdSolid = new SEPD<TN__ShapeBase, _Solid>(category, propertyName, "",
				new SEPD<_Solid, double>("", A.j.fx(30893), ALDATO.Properties.Resources.DN__GeometryBase_Accuracy),
				new SEPD<_Solid, Transformation>("", A.j.fx(9863), ALDATO.Properties.Resources.DN__Solid_Transformation,
				new SEPD<Transformation, Translation>("", A.j.fx(30282), "",
					new SEPD<Translation, SVector3>("", A.j.fx(30910), ALDATO.Properties.Resources.DN_Translation_Trans,
					new SEPD<SVector3, double>("", A.j.fx(30386), A.j.fx(30386)),
					new SEPD<SVector3, double>("", A.j.fx(30389), A.j.fx(30389)),
					new SEPD<SVector3, double>("", A.j.fx(30392), A.j.fx(30392)))),
				new SEPD<Transformation, Rotation>("", A.j.fx(30809), "",
					new SEPD<Rotation, SVector3>("", A.j.fx(30826), ALDATO.Properties.Resources.DN_Rotation_RotAxis,
					new SEPD<SVector3, double>("", A.j.fx(30386), A.j.fx(30386)),
					new SEPD<SVector3, double>("", A.j.fx(30389), A.j.fx(30389)),
					new SEPD<SVector3, double>("", A.j.fx(30392), A.j.fx(30392))),
					new SEPD<Rotation, double>("", A.j.fx(30921), ALDATO.Properties.Resources.DN_Rotation_RotAngle),
					new SEPD<Rotation, SVector3>("", A.j.fx(30938), ALDATO.Properties.Resources.DN_Rotation_RotCenter,
					new SEPD<SVector3, double>("", A.j.fx(30386), A.j.fx(30386)),
					new SEPD<SVector3, double>("", A.j.fx(30389), A.j.fx(30389)),
					new SEPD<SVector3, double>("", A.j.fx(30392), A.j.fx(30392))))));

			list.Add(sepdSolid);
			return sepdSolid;
		}
		#endregion

		#region ITransformable
		/// <summary>
		/// The ITransformable members forward to the kind named by the renderTripodFor field, not
		/// the lazy property. Until a kind is chosen, the getters return neutral values (0, +X
		/// axis, zero vector) and the setters do nothing.
		/// </summary>
		[Browsable(false)]
		public double RotationAngle
		{
			get
			{
				if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: return RenderSolidRotationAngle;
						case GeometryKind.Collision: return CollisionSolidRotationAngle;
						case GeometryKind.Cutter: return CutterSolidRotationAngle;
					}
				return 0;
			}
			set
			{
				if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: RenderSolidRotationAngle = value; break;
						case GeometryKind.Collision: CollisionSolidRotationAngle = value; break;
						case GeometryKind.Cutter: CutterSolidRotationAngle = value; break;
					}
			}
		}

		/// <summary>
		/// Rotation axis of the selected kind; with no kind selected, +X is returned and
		/// assignments are dropped.
		/// </summary>
		[Browsable(false)]
		public MVector3 RotationAxis
		{
			get
			{
				if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: return RenderSolidRotationAxis;
						case GeometryKind.Collision: return CollisionSolidRotationAxis;
						case GeometryKind.Cutter: return CutterSolidRotationAxis;
					}
				return MVector3.X_AXIS_POS;
			}
			set
			{
				if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: RenderSolidRotationAxis = value; break;
						case GeometryKind.Collision: CollisionSolidRotationAxis = value; break;
						case GeometryKind.Cutter: CutterSolidRotationAxis = value; break;
					}
			}
		}

		/// <summary>
		/// Rotation centre of the selected kind; with no kind selected, the origin is returned and
		/// assignments are dropped.
		/// </summary>
		[Browsable(false)]
		public MVector3 RotationCenter
		{
			get
			{
				if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: return RenderSolidRotationCenter;
						case GeometryKind.Collision: return CollisionSolidRotationCenter;
						case GeometryKind.Cutter: return CutterSolidRotationCenter;
					}
				return MVector3.ZERO;
			}
			set
			{
				if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: RenderSolidRotationCenter = value; break;
						case GeometryKind.Collision: CollisionSolidRotationCenter = value; break;
						case GeometryKind.Cutter: CutterSolidRotationCenter = value; break;
					}
			}
		}

		/// <summary>
		/// Translation of the selected kind, forwarded the same way as the rotation members.
		/// </summary>
		[Browsable(false)]
		public MVector3 Translation { get { if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: return RenderSolidTranslation;
						case GeometryKind.Collision: return CollisionSolidTranslation;
						case GeometryKind.Cutter: return CutterSolidTranslation;
					}
				return MVector3.ZERO;
			}
			set
			{
				if (renderTripodFor != null)
					switch (renderTripodFor.Value)
					{
						case GeometryKind.Render: RenderSolidTranslation = value; break;
						case GeometryKind.Collision: CollisionSolidTranslation = value; break;
						case GeometryKind.Cutter: CutterSolidTranslation = value; break;
					} } }

		/// <summary>
		/// True only while a geometry kind is selected, which is when the forwarded transform
		/// values are real rather than neutral defaults.
		/// </summary>
		[Browsable(false)]
		public bool IsTransformationValid { get { return renderTripodFor != null; } }
		#endregion
	}
}
