/*
 * Runs the interactive positioning of one transformable node in the 3D view and the selection
 * handling it shares with measuring mode. StartPositioning saves the node's transformation and the
 * document's modified flag, and opens an undo level. Mouse moves pick a feature under the cursor
 * into _hover, and left clicks toggle it in Selected. Each selection change asks Mating which
 * operations fit and sets the flags that the toolbar update handlers read. Mating invoke handlers
 * assign a new transformation to the transformable, and both Apply and Cancel finish in
 * EndPositioning, which closes the undo level and records one property change.
 */
using Aga.Controls.Tree;
using BrateTor.OpenGL;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Gfx;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinTree;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ALDATO.Design;
using ALDATO.Document_Panels;
using ALDATO.TreeNodes;
using ALDATO.Properties;
using ALDATO.MDI;
using MatingLib;
using ALDATO.PluginDefs;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO
{
    public partial class GdmlView : MDIView, ITreeModelImplementation, IGdmlView, IVirtualALDATOView, ISelectItem
    {
        /// <summary>
        /// Recomputes the four operation flags from Mating.CheckOperations on the moved node and
        /// the current selection each time Selected changes. It returns early while measuring, so
        /// the flags keep their previous values in that mode.
        /// </summary>
        private void _selected_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsMeasuring) return;

            MachineNodeBase tmn = GetTransformableMachineNode();

            OperationTypes types = Mating.CheckOperations(tmn, Selected.ToArray());

            _canCenterPart = types.HasFlag(OperationTypes.CenterInBoundingBox);
            _canMakeParallel = types.HasFlag(OperationTypes.MakeParallel);
            _canAlign = types.HasFlag(OperationTypes.Align);
            _canCenter = types.HasFlag(OperationTypes.Center);

            // With exactly two features, where one lies under the moved node and the other does
            // not, the one under the node is moved to index 0. The Mating invoke handlers pass
            // Selected[0] first and call Update on it after the node moves.
            if (Selected.Count == 2 && BetweenTransformable(tmn, Selected[0], Selected[1]))
            {
                if (Selected[1].HasParent(tmn))
                {
                    // Each index assignment raises CollectionChanged, so the handler is detached
                    // during the swap. Otherwise it would re-enter this method while the list
                    // briefly holds the same feature twice.
                    Selected.CollectionChanged -= _selected_CollectionChanged;
                    Feature ftmp = Selected[0];
                    Selected[0] = Selected[1];
                    Selected[1] = ftmp;
                    Selected.CollectionChanged += _selected_CollectionChanged;
                }
            }
        }

        /// <summary>
        /// True when exactly one of the two features has tmn as a parent, for example one on the
        /// moved part and one outside it. False when both or neither do.
        /// </summary>
        private static bool BetweenTransformable(MachineNodeBase tmn, Feature feature1, Feature feature2)
        {
            bool p1tr = feature1.HasParent(tmn);
            bool p2tr = feature2.HasParent(tmn);
            return p1tr != p2tr;
        }

        /// <summary>
        /// Matches the selection to the masks by position: Selected[n].Type must be contained in
        /// types[n]. A count mismatch returns false. For example, CheckSelected(Face, Edge |
        /// Circle) accepts a face followed by a circle but rejects a circle followed by a face.
        /// </summary>
        private bool CheckSelected(params FeatureType[] types)
        {
            if (Selected.Count != types.Length)
                return false;

            return !types.Where((t, n) => !t.HasFlag(Selected[n].Type)).Any();
        }

        #region GdmlPanel Events

        /// <summary>
        /// A left click toggles the hovered feature. If it is already in Selected, the stored entry
        /// is removed and disposed along with the hover. Otherwise the hover object itself is
        /// added, and _hover is cleared so that the feature is held only through Selected.
        /// </summary>
        private void gdmlPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (!IsInMode) return;

            if (_hover != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    int index = Selected.IndexOf(_hover);

                    if (index != -1)
                    {
                        Feature tmp = Selected[index];

                        Selected.RemoveAt(index);
                        tmp.Dispose();
                        DisposeHover();

                        gdmlPanel.Redraw();
                    }
                    else
                    {
                        Selected.Add(_hover);
                        _hover = null;

                        gdmlPanel.Redraw();
                    }
                }
            }
        }

        /// <summary>
        /// Each move first discards the previous hover, even outside the mode, then picks one shape
        /// under the cursor while skipping _hiddenShapes. Redraw runs also when nothing is hit, so
        /// a stale hover vanishes from the screen.
        /// </summary>
        private void gdmlPanel_MouseMove(object sender, MouseEventArgs e)
        {
            DisposeHover();

            if (!IsInMode) return;

            System.Drawing.Point cp = gdmlPanel.GetCursorPosition();

            PickResult pr = gdmlPanel.PickSingle(cp.X, cp.Y, true, true, _hiddenShapes);

            if (pr != null)
            {
                Trace.WriteLine("Pick result:");
                Trace.WriteLine($"Direction {pr.RayDirection.X}, {pr.RayDirection.Y}, {pr.RayDirection.Z}");
                Trace.WriteLine($"Start     {pr.RayStart.X}, {pr.RayStart.Y}, {pr.RayStart.Z}");

                var unit = gdmlPanel.GetUnit(pr.Position, 1);
                // PickFeature turns the hit face mesh and position into a feature, scaled by the
                // unit that the panel reports at that point.
                _hover = Mating.PickFeature(pr.MachineNode, pr.FaceMesh, pr.Position, unit);
            }

            gdmlPanel.Redraw();
        }

        /// <summary>
        /// Escape drops the whole selection, not only the hovered feature.
        /// </summary>
        private void gdmlPanel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                DisposeSelected();
        }

        #endregion GdmlPanel Events

        #region Commands

        public void CMD_Update_StartPositioning(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            // Start is visible only outside a session, and Apply and Cancel only inside one, so
            // the two sets never show together.
            e.Tool.SharedProps.Visible = !IsPositioning;
        }

        public void CMD_Invoke_StartPositioning(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            // A selected tree node whose tag is not ITransformable gives null, and
            // StartPositioning then only raises gn.
            StartPositioning(OverviewPanel.Tree.SelectedNode?.Tag as ITransformable);
        }

        public void CMD_Update_ApplyPositioning(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            e.Tool.SharedProps.Visible = IsPositioning;
        }

        public void CMD_Update_CancelPositioning(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            e.Tool.SharedProps.Visible = IsPositioning;
        }

        public void CMD_Invoke_ApplyPositioning(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            ApplyPositioning();
        }

        public void CMD_Invoke_CancelPositioning(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            CancelPositioning();
        }

        /// <summary>
        /// Builds a caption that counts the selected features by type. Circles and arcs share one
        /// counter, and other types are not counted. For example, two faces and one circle give the
        /// face text and the arc text joined by two spaces, and an empty selection gives NUM_0.
        /// </summary>
        public void CMD_Update_Selected(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            LabelTool slt = e.Tool as LabelTool;
            if (slt == null) return;

            int faces = 0, edges = 0, verts = 0, arcs = 0;

            foreach (Feature f in Selected)
            {
                switch (f.Type)
                {
                    case FeatureType.Face: faces++; break;
                    case FeatureType.Edge: edges++; break;
                    case FeatureType.Vertex: verts++; break;
                    case FeatureType.Circle: arcs++; break;
                    case FeatureType.Arc: arcs++; break;
                }
            }

            List<string> list = new List<string>();

            if (faces > 0) list.Add(Resources.NUM_Faces._(faces));
            if (edges > 0) list.Add(Resources.NUM_Edges._(edges));
            if (verts > 0) list.Add(Resources.NUM_Vertices._(verts));
            if (arcs > 0) list.Add(Resources.NUM_Arcs._(arcs));

            if (list.Count == 0)
                slt.SharedProps.Caption = Resources.NUM_0;
            else slt.SharedProps.Caption = string.Join("  ", list.ToArray());
        }

        /// <summary>
        /// Tag serves as a guard. It is false while Checked is copied from the settings, so any
        /// invoke raised by that change returns without toggling. The finally block restores true
        /// even if setting Checked throws.
        /// </summary>
        public void CMD_Update_MatingShowBoundingBox(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            if (!(e.Tool is StateButtonTool sbt)) return;

            try
            {
                sbt.Tag = false;
                sbt.Checked = Settings.MatingShowBoundingBox;
            }
            finally
            {
                sbt.Tag = true;
            }
        }

        public void CMD_Invoke_MatingShowBoundingBox(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            if (!(e.Tool is StateButtonTool sbt)) return;
            // Only a boolean false tag blocks the toggle. A null or non-boolean tag lets the click
            // through, so a click before the first update still toggles the setting.
            if (sbt.Tag is bool isNotRecursive && !isNotRecursive) return;

            Settings.MatingShowBoundingBox = !Settings.MatingShowBoundingBox;
            gdmlPanel.Redraw();
        }

        /// <summary>
        /// Same guard pattern as the bounding box button, for the tripod setting.
        /// </summary>
        public void CMD_Update_MatingShowTripod(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            if (!(e.Tool is StateButtonTool sbt)) return;

            try
            {
                sbt.Tag = false;
                sbt.Checked = Settings.MatingShowTripod;
            }
            finally
            {
                sbt.Tag = true;
            }
        }

        public void CMD_Invoke_MatingShowTripod(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            if (!(e.Tool is StateButtonTool sbt)) return;
            if (sbt.Tag is bool isNotRecursive && !isNotRecursive) return;

            Settings.MatingShowTripod = !Settings.MatingShowTripod;
            gdmlPanel.Redraw();
        }

        #region Positioning

        /// <summary>
        /// Resolves the machine node that moves. Shape nodes give their selected shape, and other
        /// TN nodes give their machine node. The shape case is tested first, and any other value,
        /// including null, gives null.
        /// </summary>
        private MachineNodeBase GetTransformableMachineNode()
        {
            MachineNodeBase tmn = null;

            switch (_transformable)
            {
                case TN__ShapeBase tsb: tmn = tsb.GetSelectedShape(); break;
                case TN tn: tmn = tn.GetMachineNode(); break;
            }

            return tmn;
        }

        /// <summary>
        /// A null argument starts no session but still raises gn so that listeners refresh.
        /// Otherwise the node's accumulated transformation becomes _transformableBase, and its
        /// inverse sets the measurement frame. The saved transformation and modified flag let
        /// Cancel restore both, and PushStack pairs with the PopStack in EndPositioning.
        /// </summary>
        internal void StartPositioning(ITransformable transformable)
        {
            _transformable = transformable;
            if (_transformable == null)
            {
                gn?.Invoke(this, EventArgs.Empty);
                return;
            }

            MachineNodeBase.GetAccumulatedTransformation(null, true, GetTransformableMachineNode(),
                true, null, null, out var tr);

            _transformableBase = tr;
            if (MeasurementPanel != null)
                SetMeasurementFrame(_transformableBase.Inverse);
            _savedTransformation = _transformable.Transformation;

            _savedModifiedState = Document.IsModified;
            Document.UndoStack.PushStack();

            SetRenderProperties();
            gn?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The mating commands have already assigned the transformation, so Apply only queues the
        /// document-modified update and ends the session.
        /// </summary>
        private void ApplyPositioning()
        {
            Program.AddUpdateActions(UpdateActions.DocumentModified);
            EndPositioning();
        }

        /// <summary>
        /// Restores the saved transformation. If the document was unmodified at the start, it also
        /// cancels the pending modified update and clears the flag, so a cancelled session leaves
        /// the document as it was.
        /// </summary>
        private void CancelPositioning()
        {
            _transformable.Transformation = _savedTransformation;

            if (!_savedModifiedState)
            {
                Program.CancelUpdateAction(UpdateActions.DocumentModified, false);
                Document.IsModified = false;
            }

            EndPositioning();
        }

        /// <summary>
        /// The undo level is popped before the comparison, so the session's net change is recorded
        /// as one property change outside that level. Afterwards the state returns to no
        /// transformable and an identity base, render properties are refreshed, and gn tells
        /// listeners the mode ended.
        /// </summary>
        private void EndPositioning()
        {
            DisposeHover();
            DisposeSelected();
            Document.UndoStack.PopStack();

            if (_transformable.Transformation != _savedTransformation)
                UndoStack.RecordPropertyChanged(Document, _transformable, "Transformation", _savedTransformation, _transformable.Transformation);

            _transformable = null;
            _transformableBase = STransformation3.IDENTITY;
            SetRenderProperties();

            gn?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Closing ends measuring without asking. During positioning a prompt decides: Yes applies,
        /// No cancels, and Cancel keeps the form open.
        /// </summary>
        private void GdmlView_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (IsMeasuring)
            {
                EndMeasuring();
            }
            if (IsPositioning)
            {
                switch (MessageBox.Show(this, Resources.MSG_InPositioningText, Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
                {
                    case DialogResult.Cancel: e.Cancel = true; break;
                    case DialogResult.Yes: ApplyPositioning(); break;
                    case DialogResult.No: CancelPositioning(); break;
                }
            }

        }
        #endregion Positioning

        #region Mating

        public void CMD_Update_POS_Distance(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            SharedProps sp = e.Tool.SharedProps;
            // Align and Center share the distance calculator, so it is enabled when either one is
            // allowed.
            alignDistCalc.Enabled = sp.Enabled = _canAlign || _canCenter;
        }

        public void CMD_Update_POS_MakeParallel(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            e.Tool.SharedProps.Enabled = _canMakeParallel;
        }

        public void CMD_Invoke_POS_MakeParallel(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            // The tool tag sets the boolean passed to Mating, which is true only for exactly "N".
            // The result replaces the transformable's transformation outright, and then the first
            // feature, which lies on the moved node after the swap, is refreshed.
            STransformation3 tr = Mating.MakeParallel(GetTransformableMachineNode(), Selected[0], Selected[1], tag == "N");
            _transformable.Transformation = tr;
            Selected[0].Update();
        }

        public void CMD_Update_POS_Align(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            e.Tool.SharedProps.Enabled = _canAlign;
        }

        public void CMD_Invoke_POS_Align(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            double dist = Convert.ToDouble(alignDistCalc.Value);
            STransformation3 tr = Mating.Align(GetTransformableMachineNode(), Selected[0], Selected[1], tag == "N", dist);
            _transformable.Transformation = tr;
            Selected[0].Update();
        }

        public void CMD_Update_POS_Center(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            e.Tool.SharedProps.Enabled = _canCenter;
        }

        public void CMD_Invoke_POS_Center(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            double dist = Convert.ToDouble(alignDistCalc.Value);
            // Both features are cast with as, so a feature that is not a FeatureCircle reaches
            // Center as null.
            STransformation3 tr = Mating.Center(GetTransformableMachineNode(), Selected[0] as FeatureCircle, Selected[1] as FeatureCircle, tag == "N", dist);
            _transformable.Transformation = tr;
            Selected[0].Update();
        }

        public void CMD_Update_POS_CenterPart(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            e.Tool.SharedProps.Enabled = _canCenterPart;
        }

        /// <summary>
        /// Tag letters choose the operation. With 'O' the origin is centred in the selection's
        /// bounding box, otherwise 'B' centres the node's box, and 'O' wins when both are present.
        /// X, Y and Z choose the axes, so "BXY" centres the box in X and Y only. With neither
        /// letter, the current transformation is reassigned unchanged.
        /// </summary>
        public void CMD_Invoke_POS_CenterPart(Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e, string tag)
        {
            if (_selectedBB.IsEmpty) return;

            STransformation3 tr = _transformable.Transformation;

            if (tag.Contains('O'))
            {
                #region Boundingbox and origin

                tr = Mating.CenterOriginInBoundingBox(GetTransformableMachineNode(), _selectedBB.PtMin, _selectedBB.PtMax,
                    tag.Contains('X'), tag.Contains('Y'), tag.Contains('Z'));

                #endregion Boundingbox and origin
            }
            else if (tag.Contains('B'))
            {
                #region Only boundingbox

                tr = Mating.CenterBoundingBoxInBoundingBox(GetTransformableMachineNode(), _selectedBB.PtMin, _selectedBB.PtMax,
                    tag.Contains('X'), tag.Contains('Y'), tag.Contains('Z'));

                #endregion Only boundingbox
            }

            _transformable.Transformation = tr;
        }

        #endregion Mating

        /// <summary>
        /// A repeated call returns early. SetView(true)'s result is ignored, and unlike
        /// positioning, the measurement frame is the identity.
        /// </summary>
        public void StartMeasuring()
        {
            if (IsMeasuring) return;

            EResult er = gdmlPanel.Camera.SetView(true);
            gdmlPanel.Redraw();

            IsMeasuring = true;
            if (MeasurementPanel != null)
                SetMeasurementFrame(STransformation3.IDENTITY);
        }

        /// <summary>
        /// IsMeasuring is cleared last, so any selection changes made while clearing happen while
        /// _selected_CollectionChanged still returns early.
        /// </summary>
        public void EndMeasuring()
        {
            if (!IsMeasuring) return;

            ActiveFeatures.Clear();
            ActiveFeaturePairs.Clear();
            if (MeasurementPanel != null)
                ClearMeasuredPairs();
            DisposeHover();
            DisposeSelected();

            IsMeasuring = false;
        }

        #endregion Commands
        #region Plumbing

        /// <summary>
        /// The panel and overview are disposed and nulled only when disposing, which leaves later
        /// calls with nulls. The base is called in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
            {
                if (gdmlPanel != null)
                {
                    gdmlPanel.Dispose();
                    gdmlPanel = null;
                }

                currentNodes.Clear();

                if (OverviewPanel != null)
                {
                    OverviewPanel.Dispose();
                    OverviewPanel = null;
                }
            }

            base.Dispose(disposing);
        }

        #endregion Plumbing
    }
}
