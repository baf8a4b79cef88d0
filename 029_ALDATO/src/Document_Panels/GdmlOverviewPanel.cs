using System;
using System.ComponentModel;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using ALDATO.TreeNodes;

namespace ALDATO.Document_Panels
{
    /// <summary>
    /// The machine explorer of a GDML document: the view's node tree (the view is its model) with
    /// each node's icon, info icon and name.
    /// </summary>
    public class GDMLOverviewPanel : UserControl
    {
        private readonly TreeViewAdv treeView;

        public GDMLOverviewPanel()
        {
            treeView = new TreeViewAdv
            {
                Dock = DockStyle.Fill,
                BorderStyle = BorderStyle.None,
                FullRowSelect = true,
                AllowDrop = true,
                Indent = 8,
                SelectionMode = TreeSelectionMode.MultiSameParent,
                Name = "treeView"
            };
            treeView.NodeControls.Add(new NodeIcon { DataPropertyName = "nc_NodeIcon", LeftMargin = 1 });
            treeView.NodeControls.Add(new NodeIcon { DataPropertyName = "nc_NodeInfoIcon", LeftMargin = 1 });
            treeView.NodeControls.Add(new NodeTextBox { DataPropertyName = "nc_NodeName", LeftMargin = 3 });
            Controls.Add(treeView);
            Name = "GDMLOverviewPanel";
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GdmlView View { get; internal set; }

        public TreeViewAdv Tree => treeView;

        /// <summary>Selects the row of the node, a tree node or the model node it shows; false when the tree has none.</summary>
        public bool Select(object node)
        {
            var nodeAdv = Find(treeView.Root, node);
            if (nodeAdv == null)
                return false;
            treeView.SelectedNode = nodeAdv;
            treeView.EnsureVisible(nodeAdv);
            return true;
        }

        private static TreeNodeAdv Find(TreeNodeAdv parent, object node)
        {
            foreach (TreeNodeAdv child in parent.Children)
            {
                var tn = child.Tag as TN;
                if (tn != null && (ReferenceEquals(tn, node) || ReferenceEquals(tn.GdmlNode, node)))
                    return child;
                var found = Find(child, node);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>Redraws the tree after the view's nodes changed.</summary>
        public void UpdateTreeView()
        {
            treeView.Invalidate();
        }

        /// <summary>Shows the selection's properties as on a selection change.</summary>
        internal void UpdatePropertyPane()
        {
            View.Tree_SelectionChanged(treeView, EventArgs.Empty);
        }
    }
}
