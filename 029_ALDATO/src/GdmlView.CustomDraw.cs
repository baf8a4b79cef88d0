/*
 * Draws this view's custom OpenGL content into display lists for the gdml panel: a gradient
 * background, plus overlays for the tripod, wires, move-plane axes, hovered, selected and active
 * features, feature pairs, adapter markers and the selection bounding box. gdmlPanel_CustomDraw
 * compiles the lists at fixed offsets from ctx.displayLists: +0 for the opaque overlay, +2 for the
 * translucent overlay and +3 for the background. It reports which lists it filled through the
 * event args. gdmlPanel_CustomDrawBoundingBox lets BoundingBoxOverlay grow the scene bounds for
 * the tripod, adapter markers and hovered or selected features, so these stay in view. Both paths
 * read the shared view state: CurrentNodes, Selected, ActiveFeatures, _hover and Settings.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Aga.Controls.Tree;

using BrateTor;
using BrateTor.OpenGL;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;




using gdml.Gfx;

using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTree;


using MatingLib;

using ALDATO.Design;
using ALDATO.Document_Panels;
using ALDATO.Document_Panels.Measurement;
using ALDATO.MDI;
using ALDATO.Positioning;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using ALDATO.Visitors;


namespace ALDATO {
	public partial class GdmlView : MDIView, ITreeModelImplementation,
		IGdmlView {

		/// <summary>
		/// Builds a curved arrow solid by cylindrical sweep and renders it; the caller owns and
		/// must dispose the returned solid. u scales the size: the profile gets 5u and the sweep
		/// length 30u. The sweep gets the reciprocal of |angle|, and the sign of angle picks a +90
		/// or -90 degree turn about Y. Example: angle = -60 gives side -1, a -90 degree turn about
		/// Y, then a (180 - 60) / 2 = 60 degree tilt about -X.
		/// </summary>
		private Solid MakeArrow(double u, double angle, bool second) {
			double aAngle = Math.Abs(angle);
			double side = Math.Sign(angle);
			Profile profile = TN__ShapeBase.GetDefaultCylindricalSweepProfile(null, 5.0 * u, 1);
			SolidDescription sdceArrow = SolidDescription.XCreate();
			EResult result = sdceArrow.SetProfileCylindricalSweep(profile, 1.0 / aAngle, 30.0 * u, false, u);
			STransformation3 trafo = new STransformation3(SVector3.ZERO, SVector3.Y_AXIS_POS, side * 90);
			trafo = BrateTor.SimNCApiBasics.Global.XMultTransformation(trafo, new STransformation3(SVector3.ZERO, SVector3.X_AXIS_NEG, (180 - aAngle) / 2));
			// The second arrow of a pair is the first one turned 180 degrees about +X.
			if (second) {
				trafo = BrateTor.SimNCApiBasics.Global.XMultTransformation(trafo, new STransformation3(SVector3.ZERO, SVector3.X_AXIS_POS, 180));
			}
			// The description and profile are only needed to create the solid, so both are
			// disposed right after it exists.
			Solid solid = Solid.XCreate(null, sdceArrow, false);
			sdceArrow.Dispose();
			profile.Dispose();
			SPoint3 pt = SPoint3.ORIGIN;
			SVector3 vX = SVector3.X_AXIS_POS;
			SVector3 vY = SVector3.Y_AXIS_POS;
			// The solid is placed by a point and two axes, so the transformation is applied to the
			// origin and the X and Y unit vectors to get that frame.
			BrateTor.SimNCApiBasics.Global.ApplyTransformation(trafo, pt, vX, vY, out pt, out vX, out vY);
			result = solid.SetPos(pt, vX, vY);
			SolidRenderDescription srd = SolidRenderDescription.XCreate();
			result = BrateTor.SimNCCoreApi.Global.Render(solid, srd);
			srd.Dispose();
			return solid;
		}

		#region GdmlPanel-Callbacks
		/// <summary>
		/// Fills the panel's user display lists for one redraw. The background list is compiled
		/// first; the opaque and translucent overlay lists follow.
		/// </summary>
		private void gdmlPanel_CustomDraw(Object sender, CustomDrawEventArgs e) {
			try {
				e.DisplayListForBackgroundUserDrawingsUsed = CustomDrawBackground(e.Ctx);
				// Spindle arrows are made only when the first current node is a rotation axis with
				// UseSpindle set.
				if (CurrentNodes.Count > 0) {
					MachineNodeBase mnodeBase = CurrentNodes[0];
					if (mnodeBase is MachineNodeRotationAxis) {
						MachineNodeRotationAxis rootAxis = (MachineNodeRotationAxis)mnodeBase;
						if (rootAxis.UseSpindle) {
							CreateSpindleArrows(rootAxis);
						}
					}
				}
				e.DisplayListForOpaqueUserDrawingsUsed = CustomDrawOverlay(true, e.Ctx);
				e.DisplayListForOverlayUserDrawingsUsed = CustomDrawOverlay(false, e.Ctx);
				// No transparent list is ever compiled, so the panel is told not to use it.
				e.DisplayListForTransparentUserDrawingsUsed = false;
			}
			catch (SimNCException exc) {
				Trace.WriteLine(exc.ToString());
			}
			finally {
				// Both spindle arrows are disposed and cleared on every exit, so they live for one
				// redraw only.
				if (spindleArrow1 != null) {
					spindleArrow1.Dispose();
					spindleArrow1 = null;
				}
				if (spindleArrow2 != null) {
					spindleArrow2.Dispose();
					spindleArrow2 = null;
				}
			}
		}

		/// <summary>
		/// Wraps the panel's proposed min and max points in a BoundingBox, lets the overlay enlarge
		/// it, and writes the corners back into the event.
		/// </summary>
		private void gdmlPanel_CustomDrawBoundingBox(Object sender, CustomDrawBoundingBoxEventArgs e) {
			BoundingBox bb = new BoundingBox(e.MinPt, e.MaxPt);
			this.BoundingBoxOverlay(ref bb);
			e.MinPt = bb.PtMin;
			e.MaxPt = bb.PtMax;
		}
		#endregion GdmlPanel-Callbacks

		#region CustomDraw
		/// <summary>
		/// Returns false, and compiles nothing, when View_UseGradient is off, so the panel skips
		/// list +3.
		/// </summary>
		private bool CustomDrawBackground(SCustomDrawContext ctx) {
			if (!global::ALDATO.Properties.Settings.Default.View_UseGradient)
				return false;

			gl.NewList(ctx.displayLists + 3, ListMode.Compile);
			{
				gl.MatrixMode(Matrix.ModelView);
				gl.PushMatrix();

				// With identity modelview and projection matrices, vertices are in normalized
				// device coordinates. The quad from -1 to 1 covers the whole viewport, and z =
				// 0.9999 puts it at the back of the depth range, behind the scene.
				gl.LoadIdentity();
				gl.Translate(0, 0, 0.9999);

				gl.MatrixMode(Matrix.Projection);
				gl.PushMatrix();
				gl.LoadIdentity();

				// Lighting is turned off for the quad and back on after it; with it off, the
				// vertex colors give a gradient from View_BackColor2 at the bottom to
				// View_BackColor1 at the top.
				gdmlPanel.UserLighting = false;
				gl.Begin(PrimitiveType.Quads);
				{
					gl.Color(global::ALDATO.Properties.Settings.Default.View_BackColor2);
					gl.Vertex2(-1f, -1f);
					gl.Vertex2(1f, -1f);
					gl.Color(global::ALDATO.Properties.Settings.Default.View_BackColor1);
					gl.Vertex2(1f, 1f);
					gl.Vertex2(-1f, 1f);
				}
				gl.End();
				gdmlPanel.UserLighting = true;

				// Reset View Transformations
				gl.MatrixMode(Matrix.Projection);
				// Pops in reverse order of the pushes, projection first, so both matrix stacks
				// return to their state from before the list.
				gl.PopMatrix();
				gl.MatrixMode(Matrix.ModelView);
				gl.PopMatrix();
			}
			gl.EndList();
			return true;
		}

		/// <summary>
		/// Grows bb for the overlay items and then stores the result as the panel's MinBoundingBox.
		/// The conditions for the tripod and adapters repeat those in CustomDrawOverlay, so any box
		/// added here matches something that is drawn.
		/// </summary>
		private void BoundingBoxOverlay(ref BoundingBox bb) {
			if (CurrentNodes.Count > 0 && Settings.DisplayTripod)
				BoundingBoxTripod(ref bb);

			// The view is shown, and may be drawn, before its initial update builds TreeNode.
			if (global::ALDATO.Properties.Settings.Default.ShowAdapters && TreeNode != null) {
				VFindByInterface<IAdapter> vFindByInterface = new VFindByInterface<IAdapter>();
				if (vFindByInterface.Apply(TreeNode)) {
					foreach (TN node in vFindByInterface.FoundNodes) {
						// As in the drawing code, only adapters with no children get a marker, so
						// only those add a box.
						if (node.Children.Count > 0)
							continue;
						MachineNodeBase machineNodeBase = node.GetMachineNode();
						if (machineNodeBase == null)
							continue;
						STransformation3 machineNodeAcc;
						EResult result = MachineNodeBase.GetAccumulatedTransformation(null, true, machineNodeBase,
							true, null, null, out machineNodeAcc);
						double d = CalculateUnit(machineNodeAcc.Translation);
						gl.PushMatrix();
						gl.Translate(machineNodeAcc.Translation.X, machineNodeAcc.Translation.Y, machineNodeAcc.Translation.Z);
						gl.Rotate(machineNodeAcc.RotationAngle, machineNodeAcc.RotationAxisDirection.X, machineNodeAcc.RotationAxisDirection.Y, machineNodeAcc.RotationAxisDirection.Z);
						// The marker sphere has radius 3 * d, so a cube from -3d to +3d around the
						// node's origin encloses it. The node's accumulated transformation is
						// pushed around the call and popped right after.
						AddBoxToBB(ref bb, -3 * d, -3 * d, -3 * d, 3 * d, 3 * d, 3 * d);
						gl.PopMatrix();
					}
				}
			}
			if (_hover != null)
				BoundingBoxFeature(ref bb, _hover);
			// A feature that is both hovered and selected is added twice, which leaves the box
			// unchanged.
			foreach (MatingLib.Feature feature in Selected)
				BoundingBoxFeature(ref bb, feature);
			gdmlPanel.MinBoundingBox = bb;
		}

		/// <summary>
		/// Adds a sphere of radius 2 * d at the feature's center, under the feature's own
		/// transformation. The modelview matrix is pushed before the scope and popped in finally,
		/// so the stack stays balanced even if the call throws.
		/// </summary>
		private void BoundingBoxFeature(ref BoundingBox bb, MatingLib.Feature feature) {
			gl.MatrixMode(Matrix.ModelView);
			gl.PushMatrix();
			try {
				using (new TransformationScope(feature.Transformation, false, Matrix.ModelView)) {
					double d = CalculateUnit((SVector3)feature.PickedPointLocal);
					SPoint3 ptCenter = feature.GetCenter();
					gl.Translate(ptCenter.X, ptCenter.Y, ptCenter.Z);
					AddSphereToBB(ref bb, 2 * d);
				}
			}
			finally {
				gl.PopMatrix();
			}
		}

		/// <summary>
		/// Compiles one overlay list; it is called twice per redraw, once with opaque true for list
		/// +0 and once with false for list +2. Each helper gets the opaque flag and can choose what
		/// it draws in each pass. The lighting state is saved here and restored before the list
		/// ends.
		/// </summary>
		private bool CustomDrawOverlay(bool opaque, SCustomDrawContext ctx) {
			gl.NewList(ctx.displayLists + (uint)(opaque ? 0 : 2), ListMode.Compile);
			{
				bool userLighting = gdmlPanel.UserLighting;
				gdmlPanel.UserLighting = true;
				gl.LineWidth(1.0f);
				gl.MatrixMode(Matrix.ModelView);

				if (CurrentNodes.Count > 0 && Settings.DisplayTripod)
					CustomDrawTripod(opaque);
				if (showWireList.Values.Count > 0)
					CustomDrawWire();
				if (gdmlPanel.MovePlane != null) {
					gdml.Gfx.GdmlPanel.MovePlaneData movePlane = gdmlPanel.MovePlane;
					double d = CalculateUnit((SVector3)movePlane.P);
					if (movePlane.xA != null)
						CustomDrawLinearAxis(d, opaque, movePlane.xA);
					if (movePlane.xB != null)
						CustomDrawLinearAxis(d, opaque, movePlane.xB);
					if (movePlane.xR != null)
						CustomDrawRotationAxis(d, opaque, movePlane.xR);
				}
				gl.LineWidth(1.0f);
				if (_hover != null)
					CustomDrawFeature(opaque, _hover, Color.Green);
				// Active features are left out of the orange pass, so each is drawn once, in
				// violet.
				foreach (MatingLib.Feature feature in Selected.Except(ActiveFeatures))
					CustomDrawFeature(opaque, feature, Color.Orange);
				foreach (MatingLib.Feature feature in ActiveFeatures)
					CustomDrawFeature(opaque, feature, Color.DarkViolet);                
				foreach (FeaturePair featurePair in ActiveFeaturePairs)
					CustomDrawFeaturePair(opaque, featurePair);
				if (_canCenterPart)
					CustomDrawFeatureBB(opaque);

				if (global::ALDATO.Properties.Settings.Default.ShowAdapters && TreeNode != null) {
					VFindByInterface<IAdapter> vFindByInterface = new VFindByInterface<IAdapter>();
					if (vFindByInterface.Apply(TreeNode)) {
						foreach (TN node in vFindByInterface.FoundNodes) {
							// only draw attachements at the end of the chain
							if (node.Children.Count > 0)
								continue;
							MachineNodeBase machineNodeBase = node.GetMachineNode();
							if (machineNodeBase == null)
								continue;
							Color c = ((IAdapter)node).MarkerColor;
							// In the translucent pass, adapter markers get an alpha of 128.
							if (!opaque)
								c = Color.FromArgb(128, c);
							STransformation3 machineNodeAcc;
							EResult result = MachineNodeBase.GetAccumulatedTransformation(null, true, machineNodeBase,
								true, null, null, out machineNodeAcc);
							double d = CalculateUnit(machineNodeAcc.Translation);
							gl.PushMatrix();
							gl.Translate(machineNodeAcc.Translation.X, machineNodeAcc.Translation.Y, machineNodeAcc.Translation.Z);
							gl.Rotate(machineNodeAcc.RotationAngle, machineNodeAcc.RotationAxisDirection.X, machineNodeAcc.RotationAxisDirection.Y, machineNodeAcc.RotationAxisDirection.Z);

							gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, c);
							// This radius must match the plus and minus 3 * d box added for
							// adapters in BoundingBoxOverlay.
							const double radius = 3;
							glu.Sphere(radius * d, 24, 12);
							gl.PopMatrix();
                        }
                    }
                }
                gdmlPanel.UserLighting = userLighting;
			}
			gl.EndList();
			return true;
		}

		/// <summary>
		/// Draws only in the translucent pass. It rebuilds _selectedBB from the current selection
		/// on every call, so the box always matches Selected.
		/// </summary>
		private void CustomDrawFeatureBB(bool opaque) {
			if (opaque)
				return;
			_selectedBB = new TransformedBB(GetTransformableMachineNode());
			foreach (MatingLib.Feature feature in Selected)
				_selectedBB.AddFeature(feature);

			// An empty selection leaves _selectedBB empty, and nothing is drawn.
			if (_selectedBB.IsEmpty)
				return;
			SPoint3 ptCenter = _selectedBB.PtCenter;
			double d = CalculateUnit((SVector3)ptCenter);
			using (var transformationScope = new TransformationScope(_selectedBB.TransformationIncl, false, Matrix.ModelView)) {
				bool oldUserLighting = gdmlPanel.UserLighting;
				gdmlPanel.UserLighting = false;

				// The line width and depth-test flag are read back before they change. With depth
				// testing off, the wide lines show through solids; both settings are restored
				// after gl.End.
				float[] oldLineWidth = new float[1];
				gl.Get(Parameter.LineWidth, oldLineWidth);
				gl.LineWidth(5.0f);
				bool[] oldDepthTestFlag = new bool[1];
				gl.Get(Parameter.DepthTest, oldDepthTestFlag);
				gl.Disable(State.DepthTest);

				gl.Begin(PrimitiveType.Lines);
				{
					if (Settings.MatingShowBoundingBox) {
						gl.Color(Color.White);

						// Draws the 12 box edges as line pairs, four parallel to each axis, each
						// extended 5 * d past both corners. Example: PtMin.X = 0, PtMax.X = 100
						// and d = 1 give an X edge from -5 to 105.
						gl.Vertex3(_selectedBB.PtMin.X - 5 * d, _selectedBB.PtMin.Y, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMax.X + 5 * d, _selectedBB.PtMin.Y, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMin.X - 5 * d, _selectedBB.PtMax.Y, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMax.X + 5 * d, _selectedBB.PtMax.Y, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMin.X - 5 * d, _selectedBB.PtMax.Y, _selectedBB.PtMax.Z);
						gl.Vertex3(_selectedBB.PtMax.X + 5 * d, _selectedBB.PtMax.Y, _selectedBB.PtMax.Z);
						gl.Vertex3(_selectedBB.PtMin.X - 5 * d, _selectedBB.PtMin.Y, _selectedBB.PtMax.Z);
						gl.Vertex3(_selectedBB.PtMax.X + 5 * d, _selectedBB.PtMin.Y, _selectedBB.PtMax.Z);

						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMin.Y - 5 * d, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMax.Y + 5 * d, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMin.Y - 5 * d, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMax.Y + 5 * d, _selectedBB.PtMin.Z);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMin.Y - 5 * d, _selectedBB.PtMax.Z);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMax.Y + 5 * d, _selectedBB.PtMax.Z);
						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMin.Y - 5 * d, _selectedBB.PtMax.Z);
						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMax.Y + 5 * d, _selectedBB.PtMax.Z);

						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMin.Y, _selectedBB.PtMin.Z - 5 * d);
						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMin.Y, _selectedBB.PtMax.Z + 5 * d);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMin.Y, _selectedBB.PtMin.Z - 5 * d);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMin.Y, _selectedBB.PtMax.Z + 5 * d);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMax.Y, _selectedBB.PtMin.Z - 5 * d);
						gl.Vertex3(_selectedBB.PtMax.X, _selectedBB.PtMax.Y, _selectedBB.PtMax.Z + 5 * d);
						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMax.Y, _selectedBB.PtMin.Z - 5 * d);
						gl.Vertex3(_selectedBB.PtMin.X, _selectedBB.PtMax.Y, _selectedBB.PtMax.Z + 5 * d);

					}
					// The tripod lines pass through the box center and reach 10 * d past the box
					// on each side: red for X, green for Y, blue for Z.
					if (Settings.MatingShowTripod) {
						gl.Color(Color.Red);
						gl.Vertex3(_selectedBB.PtMin.X - 10 * d, ptCenter.Y, ptCenter.Z);
						gl.Vertex3(_selectedBB.PtMax.X + 10 * d, ptCenter.Y, ptCenter.Z);
						gl.Color(Color.Green);
						gl.Vertex3(ptCenter.X, _selectedBB.PtMin.Y - 10 * d, ptCenter.Z);
						gl.Vertex3(ptCenter.X, _selectedBB.PtMax.Y + 10 * d, ptCenter.Z);
						gl.Color(Color.Blue);
						gl.Vertex3(ptCenter.X, ptCenter.Y, _selectedBB.PtMin.Z - 10 * d);
						gl.Vertex3(ptCenter.X, ptCenter.Y, _selectedBB.PtMax.Z + 10 * d);
					  }
				}
				gl.End();

				if (oldDepthTestFlag[0])
					gl.Enable(State.DepthTest);
				else
					gl.Disable(State.DepthTest);
				gl.LineWidth(oldLineWidth[0]);
				gdmlPanel.UserLighting = oldUserLighting;
			}
		}
		#endregion CustomDraw
	}
}
