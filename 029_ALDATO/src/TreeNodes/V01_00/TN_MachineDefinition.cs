/*
 * Wraps a machine-definition document node in the tree, with a single child slot under its
 * Machine, and builds and caches the machine description and render tree used for drawing.
 * GetMachineDescription rebuilds the description through a visitor when its cache is missing or
 * invalid and attaches collision pairs from the owner's selected configuration; the RenderTree
 * getter builds on that description. InvalidateRenderRoot only queues an update action, while
 * InvalidateRenderRootInternal disposes both cached objects and raises NeedRedraw, which nested
 * DisableRedraw/EnableRedraw calls can defer. The node icon follows the owner's verification state
 * through an event subscription that is moved whenever the owner changes.
 */
using BrateTor.SimNCMachineApi;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows;

namespace ALDATO.TreeNodes.V01_00
{
    internal class TN_MachineDefinition : TN__Node, IRenderRoot
    {
        /// <summary>
        /// Icon currently shown for this node; it starts as the base icon and is swapped when the
        /// owner's verification state changes.
        /// </summary>
        private Image nodeIcon;
        /// <summary>
        /// Cached description, reused while valid and disposed by InvalidateRenderRootInternal.
        /// </summary>
        private MachineDescription machineDescription = null;
        /// <summary>
        /// Cached render tree built from the description; it is disposed by
        /// InvalidateRenderRootInternal or DeleteRenderTree.
        /// </summary>
        private RenderTree renderTree = null;

        public override Image nc_NodeIcon
        {
            get { return nodeIcon; }
        }

        protected TN_MachineDefinition(gdml.Nodes.V01_00.MachineDefinition gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
            // Keeps the base icon so the Unknown verification state has an icon to return to.
            nodeIcon = base.nc_NodeIcon;
        }

        protected override void OnBeforeOwnerChanged()
        {
            base.OnBeforeOwnerChanged();

            // Detaches from the outgoing owner before it changes, so that owner's verification
            // events stop updating this node; OnAfterOwnerChanged attaches to the new one.
            if (Owner != null)
                Owner.VerificationStateChanged -= new EventHandler(Owner_VerificationStateChanged);
        }

        protected override void OnAfterOwnerChanged()
        {
            base.OnAfterOwnerChanged();

            if (Owner != null)
                Owner.VerificationStateChanged += new EventHandler(Owner_VerificationStateChanged);
        }

        void Owner_VerificationStateChanged(object sender, EventArgs e)
        {
            // States not listed here leave the current icon unchanged.
            switch (Owner.VerificationState)
            {
                case VerificationState.Unknown:
                    nodeIcon = base.nc_NodeIcon;
                    break;
                case VerificationState.Ok:
                    nodeIcon = Properties.Resources.VerifyMachineOk16;
                    break;
                case VerificationState.Errors:
                    nodeIcon = Properties.Resources.VerifyMachineError16;
                    break;
                case VerificationState.Warnings:
                    nodeIcon = Properties.Resources.VerifyMachineWarning16;
                    break;
            }

            // Tells the owner this node changed so the tree can repaint the new icon.
            Owner.OnNodesChanged(GdmlNode);
        }

        internal MachineDefinition MachineDefinition
        {
            get { return GdmlNode as MachineDefinition; }
        }

        public override IList<TN> Children
        {
            get
            {
                // A new list is built on every call, holding at most one entry; it stays empty
                // when Machine or its Child is null.
                IList<TN> children = new List<TN>();
                if (MachineDefinition.Machine?.Child != null)
                    children.Add(Create(MachineDefinition.Machine.Child as gdml.Nodes.__Node, this, View));
                return children;
            }
        }

        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            if (typeof(_ChildNode).IsAssignableFrom(type))
            {
                maxCount = 1;
                // With only one slot, inserting counts as a replacement whenever a child already
                // exists.
                asReplacement = (MachineDefinition.Machine.Child != null);
                return true;
            }

            maxCount = 0;
            asReplacement = false;
            return false;
        }

        public override bool HasSingleChild
        {
            get { return true; }
        }

        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);

            ButtonTool setMachineDefAsStandardItem = Program.GetButton<ButtonTool>("Btn_SetMachineDefinitionAsStandardItem", tbm);
            // Puts the set-as-standard button at the top of the menu, then marks the next item as
            // the start of a new group to separate it.
            contextMenu.Tools.InsertTool(0, "Btn_SetMachineDefinitionAsStandardItem");
            contextMenu.Tools[1].InstanceProps.IsFirstInGroup = true;
        }

        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
            CollectChildNodeTypes(popInsertItems, tbm);
        }

        internal override TN InsertItem(Type type)
        {
            if (typeof(_ChildNode).IsAssignableFrom(type))
            {
                // Continues only when PromptReplace returns true; otherwise the model is untouched
                // and null is returned.
                if (PromptReplace(MachineDefinition.GetType(), MachineDefinition.Machine.Child as gdml.Nodes.__Node))
                {
                    var childNode = Activator.CreateInstance(type) as gdml.Nodes.__Node;
                    // The replacement is recorded before the assignment so undo still sees the old
                    // child.
                    UndoStack.RecordNodeReplaced(Owner, type, MachineDefinition, MachineDefinition.Machine.Child as gdml.Nodes.__Node, childNode);
                    MachineDefinition.Machine.Child = childNode as _ChildNode;
                    // The machine structure changed, so the cached description and render tree
                    // must be rebuilt.
                    InvalidateRenderRoot();
                    return Create(childNode, this, View);
                }
                else
                    return null;
            }
            else
                throw new InvalidOperationException();
        }

        internal override TN AddChild(gdml.Nodes.__Node child)
        {
            // Index -1 selects the single child slot in the overload below.
            return AddChild(-1, child.GetType(), child);
        }

        internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child)
        {
            // The model is updated only for index -1 with a _ChildNode type; every call still goes
            // on to the base method.
            if (index == -1)
                if (typeof(_ChildNode).IsAssignableFrom(type))
                {
                    UndoStack.RecordNodeAdded(Owner, -1, type, MachineDefinition.Machine, child);
                    MachineDefinition.Machine.Child = child as _ChildNode;
                }

            return base.AddChild(index, type, child);
        }

        internal override TN RemoveChild(gdml.Nodes.__Node child)
        {
            if (child is _ChildNode)
            {
                // The slot is cleared only when the node passed in is the current child; otherwise
                // only the base method runs.
                if (MachineDefinition.Machine.Child == child)
                {
                    UndoStack.RecordNodeRemoved(Owner, -1, typeof(_ChildNode), MachineDefinition.Machine, child);
                    MachineDefinition.Machine.Child = null;
                }
            }

            return base.RemoveChild(child);
        }

        internal override int IndexOf(gdml.Nodes.__Node child)
        {
            // Any _ChildNode reports index 0, since there is one slot, even if it is not the
            // current child.
            if (child is _ChildNode)
                return 0;

            return -1;
        }

        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitMachineDefinition(this);
        }

        public MachineDescription GetMachineDescription()
        {
            // The cached description is returned unless it is null or no longer valid.
            var machineDescr = machineDescription;
            if (machineDescription == null || !machineDescription.IsValid)
            {
                var visitor = new VMakeMachineDescription();
                visitor.Apply(this);
                machineDescr = visitor.MachineDescription;

                // Collision data comes from the owner's selected configuration; without one the
                // new description gets no collision data.
                var cfg = Owner.SelectedConfiguration;
                if (cfg?.CollisionData != null)
                {
                    var collisionData = cfg.CollisionData;
                    var listObjectA = new List<MachineNodeBase>();
                    var listObjectB = new List<MachineNodeBase>();

                    // Builds two parallel arrays: a single Obstacle adds its node with null as
                    // partner, a pair adds both nodes, and an entry whose name or machine node
                    // cannot be resolved is skipped. Example: Obstacle "A" plus pair ("B","C")
                    // gives A=[A,B] and B=[null,C].
                    foreach (var obst in collisionData.Obstacles)
                    {
                        MachineNodeBase objectA = null;
                        MachineNodeBase objectB = null;
                        // Obstacle entries of any other type fall through with both objects null
                        // and still add a null pair.
                        if (obst is gdml.Nodes.V01_00.Obstacle)
                        {
                            var oss = obst as gdml.Nodes.V01_00.Obstacle;
                            var node = FindNodeByName(oss.NodeName);
                            if (node == null)
                                continue;
                            objectA = node.GetMachineNode();
                            if (objectA == null)
                                continue;
                        }
                        else if (obst is ObstaclePair)
                        {
                            var op = obst as ObstaclePair;
                            var node2 = FindNodeByName(op.FirstNodeName);
                            if (node2 == null)
                                continue;
                            objectA = node2.GetMachineNode();
                            if (objectA == null)
                                continue;

                            var node3 = FindNodeByName(op.SecondNodeName);
                            if (node3 == null)
                                continue;
                            objectB = node3.GetMachineNode();
                            if (objectB == null)
                                continue;
                        }

                        listObjectA.Add(objectA);
                        listObjectB.Add(objectB);
                    }

                    // The first argument is true only when the obstacle type is Exclude.
                    machineDescr.SetCollisionData(collisionData.ObstacleType == gdml.Nodes.ObstacleType.Exclude, listObjectA.ToArray(), listObjectB.ToArray());
                }
            }
            machineDescription = machineDescr;

            // Queued on every call, including when the cached description is returned.
            Program.AddUpdateActions(UpdateActions.RenderProperties);
            return machineDescr;
        }

        [System.ComponentModel.Browsable(false)]
        public RenderTree RenderTree
        {
            get
            {
                if (renderTree == null || !renderTree.IsValid)
                {
                    // A nonzero result from RenderTree.Create counts as failure, and the getter
                    // then returns null.
                    if (RenderTree.Create(GetMachineDescription(), out renderTree) != 0)
                        return null;
                }

                return renderTree;
            }
        }

        /// <summary>
        /// Nesting counter for DisableRedraw; redrawNeeded remembers a request that arrived while
        /// it was above zero.
        /// </summary>
        int redrawDisabled = 0;
        bool redrawNeeded = false;

        public void DisableRedraw()
        {
            redrawDisabled++;
        }

        public void EnableRedraw()
        {
            // Only the outermost EnableRedraw fires a pending redraw. Example: Disable, Disable,
            // OnNeedRedraw (deferred), Enable leaves 1, Enable reaches 0 and raises NeedRedraw
            // once.
            if (--redrawDisabled == 0)
            {
                if (redrawNeeded)
                    OnNeedRedraw();
            }
        }

        public event EventHandler NeedRedraw;

        protected void OnNeedRedraw()
        {
            // While redraw is disabled the request is only remembered and raised later by
            // EnableRedraw.
            if (redrawDisabled > 0)
            {
                redrawNeeded = true;
            }
            else
            {
                redrawNeeded = false;
                if (NeedRedraw != null)
                    NeedRedraw(this, EventArgs.Empty);
            }
        }

        public void GetBoundingBox(out BrateTor.SimNCApiBasics.SPoint3 ptMin, out BrateTor.SimNCApiBasics.SPoint3 ptMax)
        {
            MachineNodeBase rootNode;
            // The status result is not checked; only whether a root node came back matters.
            var result = GetMachineDescription().GetRootNode(out rootNode);
            if (rootNode == null)
            {
                // Without a root node a fixed box from -10 to 10 on each axis is returned.
                ptMin = new BrateTor.SimNCApiBasics.SPoint3(-10, -10, -10);
                ptMax = new BrateTor.SimNCApiBasics.SPoint3(10, 10, 10);
            }
            else
            {
                rootNode.GetBoundingBox(out ptMin, out ptMax);
            }
        }

        public void CalcBoundingBox(out BrateTor.SimNCApiBasics.SPoint3 ptMin, out BrateTor.SimNCApiBasics.SPoint3 ptMax)
        {
            MachineNodeBase rootNode;
            var result = GetMachineDescription().GetRootNode(out rootNode);
            // Same fallback as GetBoundingBox; the only difference is that
            // rootNode.CalcBoundingBox is called instead.
            if (rootNode == null)
            {
                ptMin = new BrateTor.SimNCApiBasics.SPoint3(-10, -10, -10);
                ptMax = new BrateTor.SimNCApiBasics.SPoint3(10, 10, 10);
            }
            else
            {
                var result2 = rootNode.CalcBoundingBox(out ptMin, out ptMax);
            }
        }

        public override void Invalidate()
        {
            base.Invalidate();
            // Any invalidation of this node also queues a rebuild of the render root.
            InvalidateRenderRoot();
        }

        /// <summary>
        /// Invalidates the render root and re-renders all documents.
        /// This works asynchronously in the main thread.
        /// </summary>
        public void InvalidateRenderRoot()
        {
            Program.AddUpdateActions(UpdateActions.InvalidateRenderRoot);
        }

        /// <summary>
        /// Invalidates the render root adn re-renders all documents.
        /// </summary>
        public void InvalidateRenderRootInternal()
        {
            if (machineDescription != null)
            {
                var md = machineDescription;
                // The root node is detached from the description before it is disposed, and the
                // field is cleared so the next GetMachineDescription rebuilds it.
                md.SetRootNode(null);
                md.Dispose();
                machineDescription = null;
            }

            if (renderTree != null)
            {
                renderTree.Dispose();
                renderTree = null;
            }
            // Raised after both caches are cleared; it is deferred if redraw is currently
            // disabled.
            OnNeedRedraw();   
        }

        public void DeleteRenderTree()
        {
            if (renderTree != null)
            {
                MachineNodeBase rootNode;
                // The root node is read before the tree is disposed, because it is needed for the
                // cleanup below.
                renderTree.GetRootNode(out rootNode);
                renderTree.Dispose();
                renderTree = null;

                if (rootNode != null)
                {
                    BrateTor.SimNCApiBasics.BaseClass parent;
                    rootNode.GetAnyParent(out parent);
                    // Destruction starts at the root's parent when it has one, otherwise at the
                    // root itself, and registered machine nodes are cleaned up afterwards.
                    BrateTor.SimNCMachineApi.Global.DestroyRecursive(parent ?? rootNode);
                    CleanupRegisteredMachineNodes();
                }
            }
        }
    }
}
