using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using Gdml = gdml;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Design;
using ALDATO.MDI;
using ALDATO.TreeNodes;
using TN_GDML = ALDATO.TreeNodes.V01_00.TN_GDML;
using TN_GDML2 = ALDATO.TreeNodes.V02_00.TN_GDML;
using ALDATO.Visitors;

namespace ALDATO
{
    public partial class GdmlView : MDIView, ITreeModelImplementation, ITreeModel, IGdmlView, IVirtualALDATOView, ALDATO.PluginDefs.ISelectItem
    {
        public void VerificationStateChanged(VerificationState verificationState)
        {
            ButtonTool btVerify = gdmlViewToolbarsManager.Tools["VerifyMachine"] as ButtonTool;
            ButtonTool btVerifyGdml = gdmlViewToolbarsManager.Tools["VerifyMachineComponent"] as ButtonTool;
            // If either tool is missing, neither icon is changed, so the two buttons always show
            // the same state.
            if (btVerify == null || btVerifyGdml == null)
                return;

            switch (verificationState)
            {
                case VerificationState.Unknown:
                    btVerifyGdml.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachineComponent32;
                    btVerify.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachine32;
                    btVerifyGdml.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachineComponent16;
                    btVerify.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachine16;
                    break;
                case VerificationState.Ok:
                    btVerifyGdml.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachineComponentOk32;
                    btVerify.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachineOk32;
                    btVerifyGdml.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachineComponentOk16;
                    btVerify.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachineOk16;
                    break;
                case VerificationState.Warnings:
                    btVerifyGdml.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachineComponentWarning32;
                    btVerify.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachineWarning32;
                    btVerifyGdml.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachineComponentWarning16;
                    btVerify.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachineWarning16;
                    break;
                case VerificationState.Errors:
                    btVerifyGdml.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachineComponentError32;
                    btVerify.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.VerifyMachineError32;
                    btVerifyGdml.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachineComponentError16;
                    btVerify.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.VerifyMachineError16;
                    break;
                // Any other state leaves the current icons as they are.
                default:
                    break;
            }
        }

        internal bool TestDataObjectForNodes(TN tn, IDataObject dob)
        {
            if (!dob.GetDataPresent(typeof(Gdml.Nodes.__Node[])))
                return false;

            var nodes = dob.GetData(typeof(Gdml.Nodes.__Node[])) as Gdml.Nodes.__Node[];
            if (nodes == null)
                return false;

            var nodesCount = nodes.Length;
            // Any one node that fails a check rejects the entire drop. An empty array passes and
            // returns true.
            foreach (var n in nodes)
            {
                // Unzulässig, weil das der Eltern-Node ist
                // Parents dürfen nicht als Kind-Nodes eingefügt werden,
                // sonst kann sich eine Rekursion ergeben
                if (tn.GdmlNode == n)
                    return false;

                // restrictionApplies is read but not used. allowedCount is compared with the total
                // number of dragged nodes of all types, so three nodes against an allowance of 2
                // reject the whole drop.
                int allowedCount;
                bool restrictionApplies;

                // Unzulässig, wenn der Typ nicht erlaubt ist
                if (!tn.IsInsertable(n.GetType(), out allowedCount, out restrictionApplies))
                    return false;

                // ... oder wenn zu viele eingefügt werden sollen
                if (nodesCount > allowedCount)
                    return false;
            }

            return true;
        }

        internal bool TestDataObjectForFiles(TN tn, IDataObject dob)
        {
            var allowedExtensions = new[] { ".sol", ".scs" };

            if (!dob.GetDataPresent(typeof(string[])))
                return false;

            var filenames = dob.GetData(typeof(string[])) as string[];
            if (filenames == null)
                return false;

            // wenn nicht alle Dateien (nur) zulässige Extensionen haben ...
            if (
                filenames
                .Select(Path.GetExtension)
                .Any(ext => !allowedExtensions.Contains(ext))
                )
                return false;

            // All names reaching here end in .sol or .scs exactly. The comparison is
            // case-sensitive, and a name without an extension yields an empty string that is not
            // in the list.
            int allowedCount;
            bool restrictionApplies;
            // wenn wir direkt als NODE_V01 den Import machen können
            if (tn.IsInsertable(typeof(Shape),
                out allowedCount,
                out restrictionApplies)
                && filenames.Length <= allowedCount)
                return true;
            // wenn wir als SHAPE den Import machen können
            if (tn is TN__ShapeBase)
                return true;

            // A shape node accepts the files regardless of how many there are. Other nodes need
            // Shape to be insertable and enough room for every file.
            return false;
        }

        #region I T R E E M O D E L
        public System.Collections.IEnumerable GetChildren(Aga.Controls.Tree.TreePath treePath)
        {
            var parent = treePath.LastNode as TN;
            // A path without a TN at its end, such as the empty root path, falls back to this
            // view's own root tree node.
            if (parent == null) parent = TreeNode;
            var ret = parent.Children;

            // A node that may not be viewed reports no children, which hides its subtree in the
            // overview.
            if (parent.MayView)
                return ret;
            else
                return new TN[0];
        }

        public bool IsLeaf(Aga.Controls.Tree.TreePath treePath)
        {
            var node = treePath.LastNode as TN;
            if (node == null) node = TreeNode;
            return node.IsLeaf;
        }



        private EventHandler<Aga.Controls.Tree.TreeModelEventArgs> gh;
        public event EventHandler<Aga.Controls.Tree.TreeModelEventArgs> NodesChanged { add { gh += value; } remove { gh -= value; } }
        public void OnNodesChanged(Aga.Controls.Tree.TreeModelEventArgs e)
        { if (gh != null) gh(this, e); }

        /// <summary>
        /// Ist für das Mehrfach-Einfügen erforderlich
        /// </summary>
        /// <param name="obj"></param>
        public void OnNodesChanged(object obj)
        {
            // Arguments that are not __Node become null and are ignored by the typed overload.
            OnNodesChanged(obj as __Node);
        }

        private void OnNodesChanged(__Node node)
        {
            if (node == null) return;
            var tn = TNFromGdmlNode(node);
            if (tn == null) return;
            var parent = tn.ParentTreeNode;
            // Nodes directly under the document report the empty root path. Any other parent must
            // be found in the visible tree, or no change event is raised.
            var parentPath = parent == null || parent is TN_GDML || parent is TN_GDML2
                ? new Aga.Controls.Tree.TreePath()
                : OverviewPanel.Tree.FindNodeByTag(parent)?.GetPath();
            if (parentPath == null)
                return;
            if (tn.RenderRoot != null) tn.RenderRoot.InvalidateRenderRoot();
            OnNodesChanged(new TreeModelEventArgs(parentPath, new[] { tn }));
        }


        private EventHandler<Aga.Controls.Tree.TreeModelEventArgs> gj;
        public event EventHandler<Aga.Controls.Tree.TreeModelEventArgs> NodesInserted { add { gj += value; } remove { gj -= value; } }
        public void OnNodesInserted(Aga.Controls.Tree.TreeModelEventArgs e)
        { if (gj != null) gj(this, e); }

        /// <summary>
        /// Ist für das Mehrfach-Einfügen erforderlich
        /// </summary>
        /// <param name="index"></param>
        /// <param name="obj"></param>
        public void OnNodesInserted(int index, object obj)
        {
            OnNodesInserted(index, obj as __Node);
        }

        private void OnNodesInserted(int index, __Node node)
        {
            // The configuration update is queued before the lookup, so it is scheduled even when
            // no tree node exists for the inserted GDML node.
            Program.AddUpdateActions(UpdateActions.ConfigurationPanel);

            var tn = TNFromGdmlNode(node);
            if (tn == null) return;
            var parent = tn.ParentTreeNode;
            // Root-level inserts use the tree's own root node, so the path is built the same way
            // as for nested parents.
            var parentNode = parent == null || parent is TN_GDML || parent is TN_GDML2
                ? OverviewPanel.Tree.Root
                : OverviewPanel.Tree.FindNodeByTag(parent);
            if (parentNode == null)
                return;
            var parentPath = parentNode.GetPath();

            if (tn.RenderRoot != null) tn.RenderRoot.InvalidateRenderRoot();
            OnNodesInserted(new TreeModelEventArgs(parentPath, new[] { index }, new[] { tn }));
        }

        private EventHandler<Aga.Controls.Tree.TreeModelEventArgs> gk;
        public event EventHandler<Aga.Controls.Tree.TreeModelEventArgs> NodesRemoved { add { gk += value; } remove { gk -= value; } }
        public void OnNodesRemoved(Aga.Controls.Tree.TreeModelEventArgs e)
        { if (gk != null) gk(this, e); }
        public void OnNodesRemoved(object obj)
        {
            // Only __Node and TN are handled. Any other argument type does nothing.
            if (obj is __Node)
                OnNodesRemoved(obj as __Node);
            else if (obj is TN)
                OnNodesRemoved(obj as TN);
        }
        private void OnNodesRemoved(__Node node)
        {
            var tn = TNFromGdmlNode(node);
        }

        private void OnNodesRemoved(TN tnChild)
        {
            if (tnChild == null) return;

            TNUnregister(tnChild);

            // Wenn der Parent gelöscht wurde, IST die INSERTION ENTFERNT WORDEN
            // Hier müssen wir prüfen, ob parent noch existiert
            var tnChildParent = tnChild.ParentTreeNode;
            // A child whose parent is no longer in the tree raises no removal event and queues no
            // configuration update. Removing the parent already took the child out of the view.
            if (OverviewPanel.Tree.FindNodeByTag(tnChildParent) != null)
            {
                // A parent that is null or a GDML document node maps to the empty path, which the
                // tree model treats as its root.
                var parentPath = tnChildParent == null || tnChildParent is TN_GDML || tnChildParent is TN_GDML2
                    ? new Aga.Controls.Tree.TreePath()
                    : OverviewPanel.Tree.FindNodeByTag(tnChildParent).GetPath();
                if (tnChild.RenderRoot != null) tnChild.RenderRoot.InvalidateRenderRoot();
                OnNodesRemoved(new TreeModelEventArgs(parentPath, new[] { tnChild }));

                Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
            }
        }


        private EventHandler<TreePathEventArgs> gm;
        public event EventHandler<TreePathEventArgs> StructureChanged { add { gm += value; } remove { gm -= value; } }
        public void OnStructureChanged(TreePathEventArgs e)
        { if (gm != null) gm(this, e); }

        public void OnStructureChanged()
        {
            OnStructureChanged(new TreePathEventArgs());
        }

        public void OnStructureChanged(Aga.Controls.Tree.TreePath path)
        {
            OnStructureChanged(new TreePathEventArgs(path));
        }

        public void OnStructureChanged(object obj)
        {
            // Arguments of any other type are ignored, and no structure event is raised.
            TN tn;
            if (obj is TN)
                tn = obj as TN;
            else if (obj is __Node)
                tn = TNFromGdmlNode(obj as __Node);
            else
                return;

            OnStructureChanged(tn);
        }

        public void OnStructureChanged(TN tn)
        {
            // Tree nodes that are not currently present in the overview tree raise no event.
            var tnNode = OverviewPanel.Tree.FindNodeByTag(tn);
            if (tnNode != null)
                OnStructureChanged(tnNode.GetPath());
        }



        public void EnsureVisible(object obj)
        {
            TN tn;
            if (obj is TN)
                tn = obj as TN;
            else if (obj is __Node)
                tn = TNFromGdmlNode(obj as __Node);
            else
                return;

            EnsureVisible(tn);
        }

        public void EnsureVisible(TN tn)
        {
            var tv = OverviewPanel.Tree;
            var tnNode = OverviewPanel.Tree.FindNodeByTag(tn);
            if (tnNode != null)
                tv.EnsureVisible(tnNode);
        }



        public void SelectNode(TN node)
        {
            var tn = OverviewPanel.Tree.FindNodeByTag(node);
            if (tn != null)
            {
                OverviewPanel.Tree.SelectedNode = tn;
                OverviewPanel.Tree.EnsureVisible(tn);
            }
        }

        public void SelectNode(string fullNodeName)
        {
            var vfindByName = new VFindByName();
            // The full name is searched from this view's root. If nothing matches, the selection
            // is left unchanged.
            if (vfindByName.Apply(TreeNode, fullNodeName, true, false, false, false))
                SelectNode(vfindByName.FoundNode);
        }
        #endregion I T R E E M O D E L


        public TN TNFromGdmlNode(__Node gdmlNode)
        {
            if (gdmlNode == null) return null;

            WeakReference tnWeak;
            if (!tnMap.TryGetValue(gdmlNode.NodeID, out tnWeak))
                return null;

            // A dead reference means its tree node has already been collected. The stale entry is
            // dropped here, so lookups also clean the map without a separate sweep.
            if (!tnWeak.IsAlive)
            {
                // Wir können auch selbst dafür sorgen, dass die Karte aufgeräumt wird.
                bool ok = tnMap.Remove(gdmlNode.NodeID);
                return null;
            }

            return tnWeak.Target as TN;
        }

        /// <summary>
        /// Muss von TNBase aufgerufen werden, um eine neue GdmlNode registrieren.
        /// </summary>
        /// <param name="tn"></param>
        public void TNRegister(TN tn)
        {
            // The map holds a weak reference, so registering a tree node never keeps it alive. A
            // second registration for the same NodeID replaces the earlier entry.
            tnMap[tn.GdmlNode.NodeID] = new WeakReference(tn, false);
        }

        /// <summary>
        /// Muss von TNBase aufgerufen werden, um eine GdmlNode abzumelden.
        /// </summary>
        /// <param name="tn"></param>
        public void TNUnregister(TN tn)
        {
            // rekursiv, denn nicht das GDML, sondern NUR DIE BAUM-STRUKTUR ist hier die Richtschnur
            foreach (var tnChild in tn.Children)
                TNUnregister(tnChild);

            // Children were unregistered above, so a whole subtree leaves the map. The walk
            // follows the tree-node children, not the GDML children.
            var key = tn.GdmlNode.NodeID;
            tnMap.Remove(key);
        }

        public Gdml.Nodes.V01_00.View CurrentViewPosition_V01_00
        {
            get
            {
                var view = new Gdml.Nodes.V01_00.View();
                // Before the panel has a window handle there is no camera state to read, so null
                // is returned and the new view is discarded.
                if (!gdmlPanel.IsHandleCreated)
                    return null;

                var camera = gdmlPanel.Camera;
                SPoint3 position;
                SVector3 orientation;
                double angle;
                camera.Save(out position, out orientation, out angle);
                double fieldOfView;
                camera.GetFieldOfViewAngle(out fieldOfView);
                view.Position = (SVector3)new MVector3(position.X, position.Y, position.Z);
                view.Orientation = (SVector3)new MVector3(orientation.X, orientation.Y, orientation.Z);
                view.Angle = angle;
                view.FieldOfView = fieldOfView;
                return view;
            }
            set
            {
                // A null value or a panel without a handle leaves the camera untouched.
                if (value == null || !gdmlPanel.IsHandleCreated)
                    return;

                var camera = gdmlPanel.Camera;
                var position = new SPoint3(value.Position.X, value.Position.Y, value.Position.Z);
                var orientation = new MVector3(value.Orientation.X, value.Orientation.Y, value.Orientation.Z);
                var angle = value.Angle;
                var fieldOfView = value.FieldOfView;
                // The field of view is applied before Load, and Redraw then shows both changes
                // together.
                camera.SetFieldOfViewAngle(fieldOfView);
                camera.Load(position, (SVector3)orientation, angle);
                gdmlPanel.Redraw();
            }
        }

        public Gdml.Nodes.V02_00.View CurrentViewPosition_V02_00
        {
            get
            {
                var view = new Gdml.Nodes.V02_00.View();
                if (!gdmlPanel.IsHandleCreated)
                    return null;

                Gdml.Nodes.V01_00.View baseView = view;
                var camera = gdmlPanel.Camera;
                SPoint3 position;
                SVector3 orientation;
                double angle;
                double fieldOfView;
                camera.GetFieldOfViewAngle(out fieldOfView);
                camera.Save(out position, out orientation, out angle);
                baseView.FieldOfView = fieldOfView;
                baseView.Position = (SVector3)new MVector3(position.X, position.Y, position.Z);
                baseView.Orientation = (SVector3)new MVector3(orientation.X, orientation.Y, orientation.Z);
                baseView.Angle = angle;
                return view;
            }
            set
            {
                if (value == null || !gdmlPanel.IsHandleCreated)
                    return;

                Gdml.Nodes.V01_00.View baseView = value;
                var camera = gdmlPanel.Camera;
                var position = new SPoint3(baseView.Position.X, baseView.Position.Y, baseView.Position.Z);
                var orientation = new MVector3(baseView.Orientation.X, baseView.Orientation.Y, baseView.Orientation.Z);
                var angle = baseView.Angle;
                var fieldOfView = baseView.FieldOfView;
                camera.SetFieldOfViewAngle(fieldOfView);
                camera.Load(position, (SVector3)orientation, angle);
                gdmlPanel.Redraw();
            }
        }

        #region StandardViewsPopup event handlers

        private void StandardViewButton_Click(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control == null)
                return;

            // The control name carries a two-character prefix ahead of the tool key, so a control
            // named xxTop triggers the tool Top. A name shorter than two characters throws.
            var toolKey = control.Name.Substring(2);
            var button = gdmlViewToolbarsManager.Tools[toolKey];

            // The click is routed through the normal toolbar handler, so a standard-view button
            // behaves like its toolbar tool.
            viewToolbarsManager_ToolClick(gdmlViewToolbarsManager, new ToolClickEventArgs(button, null));
        }

        private void StandardViewButton_MouseEnter(object sender, EventArgs e)
        {
            (sender as Control)?.BringToFront();
        }

        private void standardViewsPopup_Opening(object sender, CancelEventArgs e)
        {
        }

        private void standardViewsPopup_Closed(object sender, EventArgs e)
        {
        }
        #endregion StandardViewsPopup event handlers

        private ITransformable FindFirstTransformable()
        {
            // MaxDepth 2 limits the search to the top levels of the tree. A transformable node
            // nested deeper is not found, and null is returned.
            var collectedNodes = new VFind<TN>() { MaxDepth = 2 };
            collectedNodes.Apply(OverviewPanel.Tree.Root.Tag as TN);

            return collectedNodes.FoundNodes.FirstOrDefault(n => n is ITransformable) as ITransformable;
        }

        #region keyboard short cuts
        // evade keypressed when the wrong view is focussed
        private void viewToolbarsManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {
            // Shortcuts starting with Ctrl+S are cancelled unless the overview tree or the 3D
            // panel has focus, so another view's key press does not act on this one.
            if (e.Tool.Key.StartsWith("Ctrl+S"))
                e.Cancel = !OverviewPanel.Tree.Focused && !gdmlPanel.Focused;
        }
        #endregion
    }
}
