/*
 * Builds a simulation MachineDescription from an ALDATO tree of machine components or definitions.
 * Each Apply overload pushes a root wrapper onto a stack and walks the tree. Every node that
 * implements IMachineNode with a known type gets its own MachineNodeTree, which stays on the stack
 * while its subtree is visited. It is then added to the wrapper below it, so the wrappers mirror
 * the tree's nesting. After the walk a fresh MachineDescription is created, and the root wrapper
 * builds the machine nodes bottom-up in parallel tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrateTor;
using BrateTor.Extensions;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCControllerApi;
using BrateTor.SimNCMachineApi;
using gdml;
using gdml.Nodes;

using ALDATO.TreeNodes;
using ALDATO.API;
using Global = BrateTor.SimNCApiBasics.Global;


namespace ALDATO.Visitors
{
    /// <summary>
    /// Daher heisst dieser Visitor auch MakeMachineDescription.cs
    /// 
    /// v3 hat auch das Machine Element geschluckt. Startknoten ist jetzt der Button "Run Simulation"
    ///         kein BaseElement mehr
    /// 
    /// v4      überarbeitet.
    /// </summary>
    class VMakeMachineDescription : TNVisitorBase
    {
        /// <summary>
        /// Null until InitMachineDescription runs; each Apply call replaces it with a new
        /// description.
        /// </summary>
        MachineDescription _machineDescription;
        public MachineDescription MachineDescription { get { return _machineDescription; } }

        #region NodeSorter ?
        /// <summary>
        /// für sortierte Ausgabe
        /// </summary>
        class MachineNodeTree : IMachineNode, IList<IMachineNode>, IEnumerable<IMachineNode>
        {
            readonly IMachineNode _machineNode;
            readonly List<IMachineNode> _list = new List<IMachineNode>();
            public MachineNodeTree(IMachineNode machineNode)
            {
                _machineNode = machineNode;
            }

            public Type MachineNodeType
            {
                get { return _machineNode.MachineNodeType; }
            }

            public MachineNodeBase GetMachineNode()
            {
                return _machineNode.GetMachineNode();
            }

            public void SetMachineNodeProperties(MachineNodeBase thisNode)
            {
                _machineNode.SetMachineNodeProperties(thisNode);
            }

            public void Invalidate()
            {
                _machineNode.Invalidate();
            }

            public IRenderRoot RenderRoot
            {
                get { return _machineNode.RenderRoot; }
            }

            public bool IsLeafNode
            {
                get
                {
                    return _machineNode.IsLeafNode;
                }
            }

            public int IndexOf(IMachineNode item)
            {
                return _list.IndexOf(item);
            }

            public void Insert(int index, IMachineNode item)
            {
                _list.Insert(index, item);
            }

            public void RemoveAt(int index)
            {
                _list.RemoveAt(index);
            }

            public IMachineNode this[int index]
            {
                get { return _list[index]; }
                set { _list[index] = value; }
            }

            public void Add(IMachineNode item)
            {
                _list.Add(item);
            }

            public void Clear()
            {
                _list.Clear();
            }

            public bool Contains(IMachineNode item)
            {
                return _list.Contains(item);
            }

            public void CopyTo(IMachineNode[] array, int arrayIndex)
            {
                _list.CopyTo(array, arrayIndex);
            }

            public int Count
            {
                get { return _list.Count; }
            }

            public bool IsReadOnly
            {
                get { return false; }
            }

            public bool Remove(IMachineNode item)
            {
                return _list.Remove(item);
            }

            public IEnumerator<IMachineNode> GetEnumerator()
            {
                return _list.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return _list.GetEnumerator();
            }

            /// <summary>
            /// Starts one task per top-level child and waits for all of them. Only the first result
            /// becomes the root, so with two top-level machines the second is built but never set;
            /// with no children, no root node is set.
            /// </summary>
            internal void MakeMachineDescription(MachineDescription _machineDescription)
            {
                var tasks = new List<System.Threading.Tasks.Task<MachineNodeBase>>(); 
                foreach (MachineNodeTree mnt in this as IEnumerable<IMachineNode>)
                {
                    tasks.Add(mnt.GetBSMachineNode());
                }
                var ata = tasks.ToArray();
                System.Threading.Tasks.Task.WaitAll(ata);
                if (tasks.Count > 0)
                {
                    _machineDescription.SetRootNode(tasks[0].Result);      // darf hier nur eine Machine im Baum sein, dann ist das eine
                }
            }

            /// <summary>
            /// Runs ns on a task; because ns starts the same call for each child, sibling subtrees
            /// at every level are built concurrently.
            /// </summary>
            private System.Threading.Tasks.Task<MachineNodeBase> GetBSMachineNode()
            {
                return System.Threading.Tasks.Task<MachineNodeBase>.Factory.StartNew(() => ns());
            }
            /// <summary>
            /// Builds this wrapper's node only after all child subtrees have finished, then rewires
            /// the parent-child links for those children.
            /// </summary>
            private MachineNodeBase ns()
            {
                if (_machineNode == null)
                    return null;
                var machineNode = _machineNode.GetMachineNode();
                var tasks = new List<System.Threading.Tasks.Task<MachineNodeBase>>(); 
                foreach (MachineNodeTree mnt in this as IEnumerable<IMachineNode>)
                {
                    tasks.Add(mnt.GetBSMachineNode());
                }
                var ata = tasks.ToArray();
                // Children must be complete before they can be attached below this node.
                System.Threading.Tasks.Task.WaitAll(ata);

                MachineNodeParentBase mnpb;

                var result = machineNode.GetParent(out mnpb);

                // A non-leaf node that already sits under a parent has that parent's children
                // cleared; ThrowOnError turns a failed removal into an exception.
                if (mnpb != null)
                    if (!_machineNode.IsLeafNode)
                        mnpb.RemoveAllChildren().ThrowOnError();
                mnpb = machineNode as MachineNodeParentBase;
                if (mnpb != null)
                {
                    // Clearing first keeps children from an earlier build from remaining next to
                    // the ones added below.
                    if (!_machineNode.IsLeafNode)
                        // remove alle Children. Annahme, dass BS diese auch bereits hat
                        mnpb.RemoveAllChildren().ThrowOnError();
                    // Each child is detached from any parent it still has, then attached here in
                    // the order it was visited.
                    foreach (var child in tasks.Select(t => t.Result))
                    {
                        var c = child;
                        // aus child gibt's noch eine Beziehung zum Parent von child
                        var mnp2 = c.XGetParent();
                        if (mnp2 != null)
                            mnp2.RemoveChild(c);
                        mnpb.AddChild(c).ThrowOnError();       // soll auflösen
                    }
                }
                return machineNode;
            }
        }
        #endregion

        /// <summary>
        /// The top of the stack is the wrapper that receives each node as its subtree finishes.
        /// Apply pushes the root before the walk and pops it afterwards.
        /// </summary>
        readonly Stack<MachineNodeTree> nodeStack = new Stack<MachineNodeTree>();
        ALDATO.Properties.Settings S = ALDATO.Properties.Settings.Default;

        public VMakeMachineDescription()
        { }

        /// <summary>
        /// All four Apply overloads follow the same steps and differ only in the tree type and the
        /// visit method. The description is created after the walk, so visiting never depends on
        /// it.
        /// </summary>
        public void Apply(ALDATO.TreeNodes.V01_00.TN_MachineComponent machineComponent)
        {
            Global.SetLogFileComment("1. VMakeMachineDescription Start");
            var root = new MachineNodeTree(null);
            nodeStack.Push(root);

            this.VisitMachineComponent(machineComponent);

            InitMachineDescription();

            var top = this.nodeStack.Pop();
            top.MakeMachineDescription(_machineDescription);

            Global.SetLogFileComment("2. VMakeMachineDescription Ende");
        }

        public void Apply(ALDATO.TreeNodes.V02_00.TN_MachineComponent machineComponent)
        {
            Global.SetLogFileComment("1. VMakeMachineDescription Start");
            var root = new MachineNodeTree(null);
            nodeStack.Push(root);

            this.VisitMachineComponent(machineComponent);

            InitMachineDescription();

            var top = this.nodeStack.Pop();
            top.MakeMachineDescription(_machineDescription);

            Global.SetLogFileComment("2. VMakeMachineDescription Ende");
        }

        public void Apply(ALDATO.TreeNodes.V01_00.TN_MachineDefinition machineDefinition)
        {
            Global.SetLogFileComment("1. VMakeMachineDescription Start");
            var root = new MachineNodeTree(null);
            nodeStack.Push(root);

            this.VisitMachineDefinition(machineDefinition);

            InitMachineDescription();

            var top = this.nodeStack.Pop();
            top.MakeMachineDescription(_machineDescription);

            Global.SetLogFileComment("2. VMakeMachineDescription Ende");
        }

        public void Apply(ALDATO.TreeNodes.V02_00.TN_MachineDefinition machineDefinition)
        {
            Global.SetLogFileComment("1. VMakeMachineDescription Start");
            var root = new MachineNodeTree(null);
            nodeStack.Push(root);

            this.VisitMachineDefinition(machineDefinition);

            InitMachineDescription();

            var top = this.nodeStack.Pop();
            top.MakeMachineDescription(_machineDescription);

            Global.SetLogFileComment("2. VMakeMachineDescription Ende");
        }


        void InitMachineDescription()
        {
            // BSInfo.Throw raises an exception when creation or setting fails; the motion accuracy
            // is fixed at 0.001.
            BSInfo.Throw(MachineDescription.Create(out _machineDescription));
            BSInfo.Throw(_machineDescription.SetMotionAccuracy(0.001));
        }

        #region overrides
        // alle anderen nur Einträge in den Path

        protected internal override void Visit_TreeNode(TN tn)
        {
            // nur die IMachineNode hinzufügen
            var mn = tn as IMachineNode;

            // Nodes that are not IMachineNode, or that have no type, are only traversed. Their
            // machine-node descendants attach to the nearest enclosing wrapper instead.
            if (mn?.MachineNodeType == null)        // Typ sonst TypeUnknown
            {
                base.Visit_TreeNode(tn);
                return;
            }
            var machineNode = new MachineNodeTree(mn);
            // The wrapper is pushed before the children are visited so that they attach to it.
            // After the pop, it is added to the wrapper that is then on top.
            nodeStack.Push(machineNode);
            base.Visit_TreeNode(tn);
            machineNode = nodeStack.Pop();
            AddToParent(machineNode);
        }

        internal override void VisitMagazine(ALDATO.TreeNodes.V01_00.TN_Magazine tn)
        {
            // A tool magazine and its whole subtree are left out of the description; other
            // magazine types are visited normally.
            if (tn.MagazineType == MagazineType.ToolMagazine)
                return;

            base.VisitMagazine(tn);
        }

        private void AddToParent(MachineNodeTree mnt)
        {
            // During a walk the stack is never empty here, because Apply pushed the root first.
            this.nodeStack.Peek().Add(mnt);
        }

        #endregion overrides
    }
}
