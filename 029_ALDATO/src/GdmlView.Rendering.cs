/*
 * Draws the selection tripod, spindle arrows and wire lines into the OpenGL view, and sets the
 * render tree's per-node display state. Tripod drawing and bounding-box code share one pattern:
 * push a matrix, rotate or translate, then draw or sample the same arrow geometry, so both depend
 * on the current OpenGL modelview stack. UpdateRenderRoot attaches the render tree to the panel
 * and refits the view when the scene volume changes a lot. It then calls SetRenderProperties,
 * directly or as a queued update. That method clears the tree's settings and rebuilds them in a
 * fixed order: base outline, display modes for the current mode, wire-end hiding, then visibility
 * from the overview tree, and finally a redraw.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Media.Media3D;
using System.Windows.Forms;
using gdml.Gfx;
using Aga.Controls.Tree;
using Application = System.Windows.Forms.Application;
using MachineNodeAxisBase = BrateTor.SimNCMachineApi.MachineNodeAxisBase;
using MachineNodeBase = BrateTor.SimNCMachineApi.MachineNodeBase;
using MachineNodeParentBase = BrateTor.SimNCMachineApi.MachineNodeParentBase;
using MachineNodeShapeBase = BrateTor.SimNCMachineApi.MachineNodeShapeBase;
using SMachineNodeData = BrateTor.SimNCMachineApi.SMachineNodeData;
using RenderTree = BrateTor.SimNCMachineApi.RenderTree;
using SMaterial = BrateTor.SimNCApiBasics.SMaterial;
using BSInfo = BrateTor.BSInfo;
using SPoint2 = BrateTor.SimNCApiBasics.SPoint2;
using SPoint3 = BrateTor.SimNCApiBasics.SPoint3;
using SVector3 = BrateTor.SimNCApiBasics.SVector3;
using STransformation3 = BrateTor.SimNCApiBasics.STransformation3;
using SColor = BrateTor.SimNCApiBasics.SColor;
using Solid = BrateTor.SimNCCoreApi.Solid;
using SolidRenderDescription = BrateTor.SimNCCoreApi.SolidRenderDescription;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using Infragistics.Win.UltraWinTree;
using BrateTor.OpenGL;

namespace ALDATO
{
    public partial class GdmlView : ALDATO.MDI.MDIView, ITreeModelImplementation, IGdmlView, IVirtualALDATOView, ALDATO.PluginDefs.ISelectItem
    {
        /// <summary>
        /// Runs two passes over CurrentNodes[0], which must exist: type 0 draws the plain tripod
        /// and type 1 draws the spindle arrows and the second tripod. Each pass is wrapped in
        /// Push/PopMatrix, so the translations left by DrawArrow are undone before the next pass.
        /// </summary>
        private void CustomDrawTripod(bool opaque)
        {
            for (int type = 0; type < 2; type++)
            {
                gl.PushMatrix();
                STransformation3 tripodTransform;
                new BSInfo(MachineNodeBase.GetAccumulatedTransformation(null, true, CurrentNodes[0], type == 1, null, null, out tripodTransform));
                // On the second pass, if the node's first child is a shape, its transform is
                // combined with the transformation of the solid chosen by RenderTripodFor. The
                // tripod then sits on that render, collision or cutter solid.
                if (type == 1 && CurrentNodes[0] is MachineNodeParentBase)
                {
                    MachineNodeBase tc;
                    ((MachineNodeParentBase)CurrentNodes[0]).GetFirstChild(out tc);
                    var ss = tc as MachineNodeShapeBase;
                    if (ss != null)
                    {
                        var tn = TN.FromMachineNode(ss) as TN__ShapeBase;
                        if (tn != null)
                        {
                            gdml.Nodes.V01_00._Solid baseSolid = null;
                            switch (tn.RenderTripodFor)
                            {
                            case GeometryKind.Render: baseSolid = tn.RenderSolid; break;
                            case GeometryKind.Collision: baseSolid = tn.CollisionSolid; break;
                            case GeometryKind.Cutter: baseSolid = tn.CutterSolid; break;
                            }
                            if (baseSolid != null)
                            {
                                var st3 = baseSolid.Transformation.GetTransformation();
                                var result3 = BrateTor.SimNCApiBasics.Global.MultTransformation(tripodTransform, st3, out tripodTransform);
                            }
                        }
                    }
                }
                // Moves the GL frame into the accumulated transformation, expressed as a
                // translation followed by an angle-axis rotation.
                gl.Translate(tripodTransform.Translation.X, tripodTransform.Translation.Y, tripodTransform.Translation.Z);
                gl.Rotate(tripodTransform.RotationAngle, tripodTransform.RotationAxisDirection.X, tripodTransform.RotationAxisDirection.Y, tripodTransform.RotationAxisDirection.Z);
                // Each spindle arrow gets its own render description with an override material at
                // alpha 1.0 or 0.3. The description is disposed right after rendering.
                if (type == 1 && spindleArrow1 != null)
                {
                    var rd = SolidRenderDescription.XCreate();
                    rd.OverrideMaterial = new SMaterial(Color.DodgerBlue, opaque ? 1.0 : 0.3, 0.0, Color.Black);
                    BrateTor.SimNCCoreApi.Global.Render(spindleArrow1, rd);
                    rd.Dispose();
                }
                if (type == 1 && spindleArrow2 != null)
                {
                    var rd = SolidRenderDescription.XCreate();
                    rd.OverrideMaterial = new SMaterial(Color.MediumSeaGreen, opaque ? 1.0 : 0.3, 0.0, Color.Black);
                    BrateTor.SimNCCoreApi.Global.Render(spindleArrow2, rd);
                    rd.Dispose();
                }
                // The unit comes from the tripod origin's screen position, so the tripod keeps
                // about the same on-screen size at any zoom.
                var u = CalculateUnit(tripodTransform.Translation);
                if (type == 0)
                    CustomDrawTripod0(opaque, u);
                else
                    CustomDrawTripod1(opaque, u);
                gl.PopMatrix();
            }
        }

        /// <summary>
        /// Dimensions are multiples of u. For example, u = 0.5 gives shaft radius 0.5, head radius
        /// 1, shaft length 15 and head length 2.5.
        /// </summary>
        private void BoundingBoxTripod0(double u, ref BoundingBox bb)
        {
            var r = 1.0 * u;
            var R = 2.0 * u;
            var l1 = 30.0 * u;
            var l2 = 5.0 * u;
            BoundingBoxTripod(u, r, R, l1, l2, ref bb);
        }
        private void CustomDrawTripod0(bool opaque, double u)
        {
            var r = 1.0 * u;
            var R = 2.0 * u;
            var l1 = 30.0 * u;
            var l2 = 5.0 * u;
            CustomDrawTripod(opaque, u, r, R, l1, l2);
        }

        private void BoundingBoxTripod1(double u, ref BoundingBox bb)
        {
            var r = 1.0 * u;
            var R = 2.0 * u;
            var l1 = 30.0 * u;
            var l2 = 5.0 * u;
            BoundingBoxTripod(u, r, R, l1, l2, ref bb);
        }
        /// <summary>
        /// Dimensions for the second pass. With u = 0.5 this gives shaft radius 1, head radius 1.5,
        /// shaft length 10 and head length 2.5.
        /// </summary>
        private void CustomDrawTripod1(bool opaque, double u)
        {
            var r = 2.0 * u;
            var R = 3.0 * u;
            var l1 = 20.0 * u;
            var l2 = 5.0 * u;
            CustomDrawTripod(opaque, u, r, R, l1, l2);
        }

        /// <summary>
        /// Samples the same geometry CustomDrawTripod draws, using the same rotations, and widens
        /// bb with it instead of rendering. The unpushed Z arrow leaves the modelview translated by
        /// l1 along z.
        /// </summary>
        private void BoundingBoxTripod(double u, double r, double R, double l1, double l2, ref BoundingBox bb)
        {
            // Sphere at center
            AddBoxToBB(ref bb, -3.0 * u, -3.0 * u, -3.0 * u, 3.0 * u, 3.0 * u, 3.0 * u);
            // X-Axis shaft and arrow
            gl.PushMatrix();
            gl.Rotate(90.0f, 0.0f, 1.0f, 0.0f);
            BoundingBoxArrow(ref bb, r, R, l1, l2);
            gl.PopMatrix();
            // Y-Axis shaft and head
            gl.PushMatrix();
            gl.Rotate(-90.0f, 1.0f, 0.0f, 0.0f);
            BoundingBoxArrow(ref bb, r, R, l1, l2);
            gl.PopMatrix();
            // Z-Axis shaft and arrow
            BoundingBoxArrow(ref bb, r, R, l1, l2);
        }
        /// <summary>
        /// All three arrows are built along local +z. Rotating 90° about Y turns +z into +x, and
        /// rotating −90° about X turns +z into +y. The Z arrow needs no rotation and leaves its l1
        /// translation on the stack for the caller's PopMatrix.
        /// </summary>
        private void CustomDrawTripod(bool opaque, double u, double r, double R, double l1, double l2)
        {
            // alpha goes into every diffuse colour below, so the whole tripod is either solid or
            // 0.3 transparent.
            var alpha = opaque ? 1.0f : 0.3f;
            // Draw sphere at center
            gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new [] { 1.0f, 1.0f, 1.0f, alpha });
            glu.Sphere(3.0 * u, 24, 24);
            // X-Axis shaft and arrow
            gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new [] { 1.0f, 0.0f, 0.0f, alpha });
            gl.PushMatrix();
            gl.Rotate(90.0f, 0.0f, 1.0f, 0.0f);
            DrawArrow(r, R, l1, l2);
            gl.PopMatrix();
            // Y-Axis shaft and head
            gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new [] { 0.0f, 1.0f, 0.0f, alpha });
            gl.PushMatrix();
            gl.Rotate(-90.0f, 1.0f, 0.0f, 0.0f);
            DrawArrow(r, R, l1, l2);
            gl.PopMatrix();
            // Z-Axis shaft and arrow
            gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new[] { 0.0f, 0.0f, 1.0f, alpha });
            DrawArrow(r, R, l1, l2);
        }

        /// <summary>
        /// Mirrors DrawArrow: a shaft from z = 0 to l1, then a cone from radius R down to 0 over
        /// l2. The translation stays on the matrix stack, just as it does in DrawArrow.
        /// </summary>
        private void BoundingBoxArrow(ref BoundingBox bb, double r, double R, double l1, double l2)
        {
            AddCylinderToBB(ref bb, r, r, l1, 24, 3);
            gl.Translate(0.0, 0.0, l1);
            AddCylinderToBB(ref bb, R, 0.0, l2, 24, 3);
        }
        /// <summary>
        /// Draws a shaft of radius r and length l1 along +z, then moves to its tip and draws a cone
        /// narrowing from R to a point over l2.
        /// </summary>
        private void DrawArrow(double r, double R, double l1, double l2)
        {
            glu.Cylinder(r, r, l1, 24, 3);
            gl.Translate(0.0, 0.0, l1);
            glu.Cylinder(R, 0.0, l2, 24, 1);
        }

        /// <summary>
        /// Estimates the extent of a glu-style cylinder by sampling points on its surface lines.
        /// The modelview matrix is read once and reused for every point.
        /// </summary>
        private void AddCylinderToBB(ref BoundingBox bb, double baseRadius, double topRadius, double height, int slices, int stacks, double[] glModelMatrix = null)
        {
            if (glModelMatrix == null)
            {
                glModelMatrix = new double[16];
                gl.Get(Parameter.ModelviewMatrix, glModelMatrix);
            }

            // The angle step is 2π/slices. With 24 slices the points fall every 15° around the
            // axis.
            var ds = 2.0 * Math.PI / slices;
            var dh = 1.0 / stacks;
            for (var s = 0; s < slices; s++)
            {
                var r = s * ds;
                var sinr = Math.Sin(s * ds);
                var cosr = Math.Cos(r);
                var xBase = baseRadius * cosr;
                var xTop = topRadius * cosr;
                var zBase = baseRadius * sinr;
                var zTop = topRadius * sinr;
                var yBase = 0.0;
                var yTop = height;

                // Interpolates along each surface line from the base circle to the top circle in
                // steps of 1/stacks.
                for (var h = 0.0; h <= 1.0; h += dh)
                {
                    var x = (1 - h) * xBase + h * xTop;
                    var z = (1 - h) * zBase + h * zTop;
                    var y = (1 - h) * yBase + h * yTop;
                    // Local y holds the height but is passed as the z coordinate, and z is passed
                    // as y. This puts the sampled points along +z, where glu.Cylinder builds its
                    // height.
                    AddPointToBB(ref bb, x, z, y, glModelMatrix);
                }
            }
        }
        private void AddSphereToBB(ref BoundingBox bb, double radius, double[] glModelMatrix = null)
        {
            // Adds the axis-aligned cube that encloses the sphere, which can overestimate once
            // rotated.
            AddBoxToBB(ref bb, -radius, -radius, -radius, radius, radius, radius, glModelMatrix);
        }
        /// <summary>
        /// All eight corners are added rather than just min and max. Under a rotated modelview, any
        /// corner can become the extreme one.
        /// </summary>
        private void AddBoxToBB(ref BoundingBox bb, double minX, double minY, double minZ, double maxX, double maxY, double maxZ, double[] glModelMatrix = null)
        {
            if (glModelMatrix == null)
            {
                glModelMatrix = new double [16];
                gl.Get(Parameter.ModelviewMatrix, glModelMatrix);
            }

            AddPointToBB(ref bb, minX, minY, minZ, glModelMatrix);
            AddPointToBB(ref bb, minX, minY, maxZ, glModelMatrix);
            AddPointToBB(ref bb, minX, maxY, minZ, glModelMatrix);
            AddPointToBB(ref bb, minX, maxY, maxZ, glModelMatrix);
            AddPointToBB(ref bb, maxX, minY, minZ, glModelMatrix);
            AddPointToBB(ref bb, maxX, minY, maxZ, glModelMatrix);
            AddPointToBB(ref bb, maxX, maxY, minZ, glModelMatrix);
            AddPointToBB(ref bb, maxX, maxY, maxZ, glModelMatrix);
        }
        /// <summary>
        /// Maps a point from the current modelview frame into the frame of the panel's ModelMatrix.
        /// It projects to window coordinates with the current matrix, then unprojects with the
        /// panel's matrix, and grows bb by the result.
        /// </summary>
        private void AddPointToBB(ref BoundingBox bb, double objX, double objY, double objZ, double[] glModelMatrix = null)
        {
            if (glModelMatrix == null)
            {
                glModelMatrix = new double [16];
                gl.Get(Parameter.ModelviewMatrix, glModelMatrix);
            }

            double winX, winY, winZ;
            glu.Project(objX, objY, objZ, glModelMatrix, gdmlPanel.ProjMatrix, gdmlPanel.Viewport, out winX, out winY, out winZ);
            glu.UnProject(winX, winY, winZ, gdmlPanel.ModelMatrix, gdmlPanel.ProjMatrix, gdmlPanel.Viewport, out objX, out objY, out objZ);
            bb += new SPoint3(objX, objY, objZ);
        }

        /// <summary>Calculates a 3D length unit at 3D point V, scaled to the size of the view.</summary>
        private double CalculateUnit(SVector3 V)
        {
            // Integer division: a 1000×500 client area gives w = 200 and h = 100.
            var w = gdmlPanel.ClientSize.Width / 5;
            var h = gdmlPanel.ClientSize.Height / 5;
            double z;
            // z keeps the depth of V, so both offset points are unprojected in the plane at V's
            // depth.
            var P = gdmlPanel.FastConvert3Dto2D((SPoint3)V, out z);
            var P1 = P - new SPoint2(w, h);
            var P3D1 = gdmlPanel.FastConvert2Dto3D(P1, z);
            var P2 = P + new SPoint2(w, h);
            var P3D2 = gdmlPanel.FastConvert2Dto3D(P2, z);
            // The offset points span a 2w×2h screen rectangle. If its diagonal maps to 100 world
            // units, the result is 100 / 1000 × 5 = 0.5.
            return ((P3D2-P3D1).Norm / 1000.0) * 5;
        }

        private void CustomDrawWire()
        {
            // Lighting is switched off while the lines are drawn and switched back on at the end,
            // along with the line width.
            gdmlPanel.UserLighting = false;
            gl.LineWidth(3f);
            gl.Material(FaceSide.FrontAndBack, MaterialMode.Diffuse, new float[] { 1f, 0, 0, 1f });
            // One Lines primitive covers all wires, so each entry must emit exactly two vertices.
            // Skipped entries emit none, which keeps the pairs aligned.
            gl.Begin(PrimitiveType.Lines);
            foreach (var sw in showWireList.Values)
            {
                if (!sw.show) continue;

                if (sw.wireMaster == null || sw.wireSlave == null) continue;

                STransformation3 trans;
                // A line runs from the accumulated origin of the wire master's machine node to
                // that of the slave's.
                MachineNodeBase.GetAccumulatedTransformation(null, true, sw.wireMaster.GetMachineNode(), true, null, null, out trans);
                gl.Vertex3(trans.Translation.X, trans.Translation.Y, trans.Translation.Z);
                MachineNodeBase.GetAccumulatedTransformation(null, true, sw.wireSlave.GetMachineNode(), true, null, null, out trans);
                gl.Vertex3(trans.Translation.X, trans.Translation.Y, trans.Translation.Z);
            }
            gl.End();
            gl.LineWidth(1f);
            gdmlPanel.UserLighting = true;
        }

        private void UpdateRenderRoot()
        {
            // rt may be null. Assigning it still detaches the panel's tree, and the bounding-box
            // helper then yields a zero box.
            var rt = RenderRoot?.RenderTree;
            if (gdmlPanel.IsHandleCreated)
            {
                gdmlPanel.RenderTree = rt;
                SPoint3 bbMin, bbMax;
                var v = CalcBoundingBoxFromRenderTree(gdmlPanel.RenderTree, out bbMin, out bbMax);
                // The view is refit only when a previous box with non-NaN coordinates is stored.
                // It happens when the volume has at least doubled or at most halved: old 100 and
                // new 250 gives d = 2.5, so ViewAll runs; new 150 gives 1.5, so it does not. If
                // the old volume is 0 and the new one positive, d is +∞ and the view is refit. If
                // both are 0, d is NaN and it is not.
                if (!double.IsNaN(_bbMin.X))
                {
                    var v0 = CalcBoundingBoxVolume(_bbMin, _bbMax);
                    var d = v / v0;
                    if (d >= 2 || d <= 0.5)
                        gdmlPanel.ViewAll();
                }
                _bbMin = bbMin;
                _bbMax = bbMax;
            }
            // Render properties are applied now only when the program is idle. Otherwise they are
            // queued as an update action.
            if (Program.IsOnIdle)
                SetRenderProperties();
            else
                Program.AddUpdateActions(UpdateActions.RenderProperties);
        }

        /// <summary>
        /// Product of the three extents. A box that is flat in any axis has volume 0.
        /// </summary>
        private double CalcBoundingBoxVolume(SPoint3 bbMin, SPoint3 bbMax)
        {
            return (bbMax.X - bbMin.X) * (bbMax.Y - bbMin.Y) * (bbMax.Z - bbMin.Z);
        }

        /// <summary>
        /// A null tree, a failed GetRootNode or a null root all give a zero box and volume 0.
        /// </summary>
        private double CalcBoundingBoxFromRenderTree(RenderTree renderTree, out SPoint3 bbMin, out SPoint3 bbMax)
        {
            MachineNodeBase rootNode;
            if (renderTree == null || renderTree.GetRootNode(out rootNode) != BrateTor.SimNCApiBasics.EResult.SUCCESS || rootNode == null)
            {
                bbMin = new SPoint3(0.0, 0.0, 0.0);
                bbMax = new SPoint3(0.0, 0.0, 0.0);
                return 0.0;
            }
            rootNode.GetBoundingBox(out bbMin, out bbMax);
            return CalcBoundingBoxVolume(bbMin, bbMax);
        }

        /// <summary>
        /// Does nothing without a RenderRoot, a render tree and a machine root. ClearSettings runs
        /// first, so every call rebuilds all per-node settings from scratch.
        /// </summary>
        public void SetRenderProperties()
        {
            if (RenderRoot != null)
            {
                var renderTree = RenderRoot.RenderTree;
                MachineNodeBase machineRoot;
                RenderRoot.GetMachineDescription().GetRootNode(out machineRoot);
                if (renderTree == null || machineRoot == null)
                    return;
                var machineData = new SMachineNodeData(machineRoot);
                Debug.Assert(renderTree != null);
                renderTree.ClearSettings();
                // Base outline from Settings for the whole machine, later overridden per node by
                // the display-mode calls.
                renderTree.SetOutlineProperties(machineData, Settings.EdgeAngle, Settings.LineWidth, new SColor(Settings.LineColor), 1.0, true);
                var defaultMaterial_SMaterial = renderTree.SetOverrideMaterial(machineData, SMaterial.NOT_SET, 1.0, true);
                if (IsInMode)
                {
                    ApplyPositioningRenderMode(renderTree, machineRoot);
                }
                else if (_highlight.Count == 0 && Document.CollObjects.Count == 0)
                {
                    // && binds before ||, so this reads: no selection, or only the root selected,
                    // or DisplayDifferent off. In those cases the whole machine gets the selected
                    // style over the unselected one.
                    if (currentNodes.Count == 0 || (currentNodes.Count == 1 && currentNodes[0] == machineRoot || !Settings.DisplayDifferent))
                    {
                        ApplyUnselectedDisplayMode(renderTree, machineRoot, Settings);
                        ApplySelectedDisplayMode(renderTree, machineRoot, Settings);
                        SetShapeRenderProperties(renderTree, machineRoot);
                    }
                    else
                    {
                        // Otherwise the whole machine gets the unselected style, and only the
                        // selected nodes and their shapes get the selected style.
                        ApplyUnselectedDisplayMode(renderTree, machineRoot, Settings);
                        foreach (var machineNode in currentNodes)
                        {
                            ApplySelectedDisplayMode(renderTree, machineNode, Settings);
                            SetShapeRenderProperties(renderTree, machineNode);
                        }
                    }
                }
                else
                {
                    // Highlight or collision mode: highlighted nodes get their colour from
                    // _highlight and transparency 1.0. Collision objects are then set to red after
                    // the highlights.
                    ApplyUnselectedDisplayMode(renderTree, machineRoot, Settings);
                    foreach (var machineNode in _highlight.Keys)
                    {
                        ApplySelectedDisplayMode(renderTree, machineNode, Settings);
                        var machineData1 = new SMachineNodeData(machineNode);
                        renderTree.SetOverrideMaterial(machineData1, _highlight[machineNode], 1.0, true);
                        var result1 = renderTree.SetTransparency(machineData1, 1.0, false);
                    }
                    var collisionColor = new SColor(Color.Red);
                    foreach (var machineNode in Document.CollObjects)
                    {
                        ApplySelectedDisplayMode(renderTree, machineNode, Settings);
                        var machineData1 = new SMachineNodeData(machineNode);
                        renderTree.SetOverrideMaterial(machineData1, collisionColor, 1.0, true);
                    }
                }
                // The cutter parts of both wire ends are hidden. CustomDrawWire draws these wires
                // as lines between the two nodes.
                foreach (var sw in showWireList.Values)
                {
                    if (!sw.show || sw.wireMaster == null || sw.wireSlave == null) continue;
                    var msnd = new SMachineNodeData { toolPart = BrateTor.SimNCCoreApi.EToolPart.CUTTER, machineNode = sw.wireMaster.GetMachineNode() };
                    renderTree.SetVisible(msnd, false, true);
                    msnd.machineNode = sw.wireSlave.GetMachineNode();
                    renderTree.SetVisible(msnd, false, true);
                }
                // _hiddenShapes is rebuilt on each call from the visibility check states in the
                // overview tree.
                _hiddenShapes.Clear();
                SetHidden(renderTree, OverviewPanel.Tree.Root.Tag as TN);
                gdmlPanel.Redraw();
            }
        }

        /// <summary>
        /// A node with a machine node and a definite check state sets visibility for its whole
        /// subtree and stops descending. Indeterminate nodes, and nodes without a machine node,
        /// pass the call on to their children.
        /// </summary>
        private void SetHidden(RenderTree renderTree, TN tn)
        {
            var node = tn.GetMachineNode();
            if (node != null && tn.IsVisible != CheckState.Indeterminate)
            {
                var v = tn.IsVisible == CheckState.Checked;
                renderTree.SetVisible(new SMachineNodeData(node), v, true);
                if (!v)
                    AddShapesToHidden(node);
                return;
            }
            foreach (var ch in tn.Children)
                SetHidden(renderTree, ch);
        }

        /// <summary>
        /// Collects every shape under machineNode. Parents are walked with
        /// GetFirstChild/GetNextChild, and nodes that are neither shapes nor parents add nothing.
        /// </summary>
        private void AddShapesToHidden(MachineNodeBase machineNode)
        {
            var ss = machineNode as MachineNodeShapeBase;
            if (ss != null)
            {
                var success = _hiddenShapes.Add(ss);
                return;
            }
            var pnd = machineNode as MachineNodeParentBase;
            if (pnd != null)
            {
                var result1 = pnd.GetFirstChild(out machineNode);
                while (machineNode != null)
                {
                    AddShapesToHidden(machineNode);
                    var result2 = pnd.GetNextChild(machineNode, out machineNode);
                }
            }
        }

        /// <summary>
        /// Positioning look: the whole machine is drawn transparent with edges at 0.75 and a black
        /// outline. While positioning is active, the _transformable node, which must be a TN, gets
        /// a yellow outline instead.
        /// </summary>
        private void ApplyPositioningRenderMode(RenderTree renderTree, MachineNodeBase machineRoot)
        {
            SetGeometryState(renderTree, machineRoot, GeometryState.Transparent, true, 0.75);
            var smndPath = new SMachineNodeData(machineRoot);
            var result0 = renderTree.SetOutlineProperties(smndPath, Settings.EdgeAngle, Settings.LineWidth, new SColor(Color.Black), 1.0, true);
            var result1 = renderTree.SetOutline(smndPath, BrateTor.SimNCApiBasics.EOutlineMode.OUTLINE, true);
            if (IsPositioning)
            {
                var smnd = new SMachineNodeData(((TN)_transformable).GetMachineNode());
                var result2 = renderTree.SetOutlineProperties(smnd, Settings.EdgeAngle, Settings.LineWidth, new SColor(Color.Yellow), 1.0, true);
                var result3 = renderTree.SetOutline(smnd, BrateTor.SimNCApiBasics.EOutlineMode.OUTLINE, true);
            }
        }
        /// <summary>
        /// The integer display-mode setting is cast directly to GeometryState.
        /// </summary>
        private void ApplySelectedDisplayMode(RenderTree renderTree, MachineNodeBase machineRoot, ALDATO.Properties.Settings S)
        {
            SetGeometryState(renderTree, machineRoot, (GeometryState)S.SelDisplayMode, S.SelEdges, S.SelTransparency);
        }
        private void ApplyUnselectedDisplayMode(RenderTree renderTree, MachineNodeBase machineRoot, ALDATO.Properties.Settings S)
        {
            SetGeometryState(renderTree, machineRoot, (GeometryState)S.UnsDisplayMode, S.UnsEdges, S.UnsTransparency);
        }

        /// <summary>
        /// Applies a shape's per-kind geometry state, edges and transparency to its cutter,
        /// collision and render nodes, in that order. Each kind is applied only if the shape can
        /// contain it and its machine node exists. Non-shape parents are searched recursively for
        /// shapes.
        /// </summary>
        private void SetShapeRenderProperties(RenderTree renderTree, MachineNodeBase machineNode)
        {
            BrateTor.SimNCMachineApi.EMachineNodeType type;
            machineNode.GetType(out type);
            if (type == BrateTor.SimNCMachineApi.EMachineNodeType.SHAPE)
            {
                var tnsb = TN.FromMachineNode(machineNode) as TN__ShapeBase;
                // Shapes without a TN__ShapeBase tree node keep the state they got from the
                // display modes.
                if (tnsb == null)
                    return;
                if (tnsb.CanContain(GeometryKind.Cutter) && tnsb.mnCutter != null)
                    SetGeometryState(renderTree, tnsb.mnCutter, tnsb.gsCutter, tnsb.edgesCutter, tnsb.transCutter);
                if (tnsb.CanContain(GeometryKind.Collision) && tnsb.mnCollision != null)
                    SetGeometryState(renderTree, tnsb.mnCollision, tnsb.gsCollision, tnsb.edgesCollision, tnsb.transCollision);
                if (tnsb.CanContain(GeometryKind.Render) && tnsb.mnRender != null)
                    SetGeometryState(renderTree, tnsb.mnRender, tnsb.gsRender, tnsb.edgesRender, tnsb.transRender);
            }
            else
            {
                var parent = machineNode as BrateTor.SimNCMachineApi.MachineNodeParentBase;
                if (parent != null)
                {
                    MachineNodeBase child;
                    parent.GetFirstChild(out child);
                    while (child != null)
                    {
                        SetShapeRenderProperties(renderTree, child);
                        var result2 = parent.GetNextChild(child, out child);
                    }
                }
            }
        }
    }
}
