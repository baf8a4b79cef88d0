/*
 * Serves a name tree to an Aga.Controls.Tree view by implementing ITreeModel over NodeProxy
 * objects. Collect builds a fresh tree under a root with an empty name: it applies
 * VCollectNamedNodes to the machine definition, then walks each alias pair of the configuration
 * into the tree by path. Children found by name are reused, and placeholders are created for
 * missing segments. GetChildren and IsLeaf answer from the proxies' Children lists, and Refresh
 * rebuilds the tree and raises StructureChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aga.Controls.Tree;
using System.Collections;
using gdml;
using gdml.Nodes;
using gdml.Nodes.V01_00;

namespace ALDATO.Dialogs.Helpers
{
    internal class TreeModelAlias : ITreeModel
    {
        /// <summary>
        /// Configuration node
        /// </summary>
        private Configuration configuration = null;

        /// <summary>
        /// MachineDefinition node where configuration entries are taken from
        /// </summary>
        private MachineDefinition machineDefinition = null;

        private bool includeShapes = true;

        // Root Nodeproxy (with empty string as name) for the tree model
        NodeProxy root = null;

        public TreeModelAlias(Configuration configuration, MachineDefinition machineDefinition, bool includeShapes = true)
        {
            this.configuration = configuration;
            this.machineDefinition = machineDefinition;
            this.includeShapes = includeShapes;
            // The tree is built at once, so the model can be queried right after construction.
            Collect();
        }

        private void Collect()
        {
            // clear old lists
            root = new NodeProxy(null, "", null);
            VCollectNamedNodes vc = new VCollectNamedNodes(root, includeShapes);
            vc.Apply(machineDefinition);

            // Without an Alias section, no alias pairs are applied.
            if (configuration.Alias != null)
            {
                foreach (AliasPair ap in configuration.Alias.AliasPairs)
                {
                    InsertAliasPair(root, ap.NodeName, ap.AliasName);
                }
            }
            
        }

        internal void Refresh()
        {
            Collect();
            OnStructureChanged();
        }

        private void InsertAliasPair(NodeProxy parent, string nodeName, string alias)
        {
            // For "A/B/C" the path becomes "/A/B/C" and splits into "", "A" and "B/C". Recursion
            // continues under A with "/B/C" and then "/C", whose two-part split ends the walk and
            // sets the alias on C.
            if (!nodeName.StartsWith("/")) nodeName = "/" + nodeName;
            // After the leading '/' is added, names[0] is the empty text before it and names[1]
            // is the first segment; names[2], if present, holds the rest of the path.
            string[] names = nodeName.Split(new char[]{'/'}, 3);
            NodeProxy child;
            if(!parent.TryGetChild(names[1], out child))
                child = new NodeProxy(parent, names[1], null);
            if(names.Length == 2)
            {
                // A later pair for the same path overwrites the earlier alias.
                child.Alias = alias;
                return;
            }
            InsertAliasPair(child, '/'+names[2], alias);
        }

        #region ITreeModel Members

        public IEnumerable GetChildren(TreePath treePath)
        {
            // A path whose last node is null is the root path, so the root's children form the top
            // level.
            if (treePath.LastNode == null)
                return root.Children;
            else return (treePath.LastNode as NodeProxy).Children;
        }

        public bool IsLeaf(TreePath treePath)
        {
            // A null last node counts as a leaf; otherwise a proxy, placeholder or not, is a leaf
            // when it has no children.
            if(treePath.LastNode != null)
                return (treePath.LastNode as NodeProxy).Children.Count == 0;
            else return true;
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        protected void OnNodesChanged(TreeModelEventArgs e) { if (NodesChanged != null) NodesChanged(this, e); }
        protected void OnNodesChanged(TreePath parent, object[] children) { TreeModelEventArgs e = new TreeModelEventArgs(parent, children); OnNodesChanged(e); }
        protected void OnNodesChanged(TreePath parent, int[] indices, object[] children) { TreeModelEventArgs e = new TreeModelEventArgs(parent, indices, children); OnNodesChanged(e); }

        public event EventHandler<TreeModelEventArgs> NodesInserted;
        protected void OnNodesInserted(TreeModelEventArgs e) { if (NodesInserted != null) NodesInserted(this, e); }
        protected void OnNodesInserted(TreePath parent, int[] indices, object[] children) { TreeModelEventArgs e = new TreeModelEventArgs(parent, indices, children); OnNodesInserted(e); }

        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        protected void OnNodesRemoved(TreeModelEventArgs e) { if (NodesRemoved != null) NodesRemoved(this, e); }
        protected void OnNodesRemoved(TreePath parent, object[] children) { TreeModelEventArgs e = new TreeModelEventArgs(parent, children); OnNodesRemoved(e); }
        protected void OnNodesRemoved(TreePath parent, int[] indices, object[] children) { TreeModelEventArgs e = new TreeModelEventArgs(parent, indices, children); OnNodesRemoved(e); }

        public event EventHandler<TreePathEventArgs> StructureChanged;
        protected void OnStructureChanged(TreePathEventArgs e) { if (StructureChanged != null) StructureChanged(this, e); }
        protected void OnStructureChanged() { TreePathEventArgs e = new TreePathEventArgs(); OnStructureChanged(e); }
        protected void OnStructureChanged(TreePath path) { TreePathEventArgs e = new TreePathEventArgs(path); OnStructureChanged(e); }

        #endregion
    }
}
