using System;
using System.ComponentModel;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using ALDATO.TreeNodes;
using Infragistics.Win.UltraWinToolbars;

namespace ALDATO.Document_Panels
{
    /// <summary>
    /// The machine explorer of a GDML document: the view's node tree (the view is its model) with
    /// each node's icon, info icon and name.
    /// </summary>
    public class GDMLOverviewPanel : UserControl
    {
        private readonly TreeViewAdv treeView;
        private GdmlView view;
        private PopupMenuTool contextMenu;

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
        public GdmlView View
        {
            get { return view; }
            internal set
            {
                view = value;
                // The tree's context menu stands in the view's toolbars manager, so that its
                // entries reach the view's handlers; the nodes fill it on each opening.
                var tbm = view.gdmlViewToolbarsManager;
                contextMenu = new PopupMenuTool("ContextMenu");
                tbm.Tools.Add(contextMenu);
                tbm.SetContextMenuUltra(treeView, contextMenu.Key);
                contextMenu.BeforeToolDropdown += contextMenu_BeforeToolDropdown;
                tbm.ToolClick += toolbarsManager_ToolClick;
            }
        }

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

        /// <summary>
        /// The selected node's entries (the root's when none is selected, none for several), then
        /// the view's edit tools.
        /// </summary>
        void contextMenu_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            contextMenu.Tools.Clear();
            if (treeView.SelectedNodes.Count <= 1)
                ((treeView.SelectedNode ?? treeView.Root).Tag as TN).FillContextMenu(contextMenu, view.gdmlViewToolbarsManager);
            bool sep = contextMenu.Tools.Count > 0;
            foreach (string toolKey in new[] { "Rename", "Edit_Cut", "Edit_Copy", "Edit_Paste", "Edit_Delete" })
            {
                contextMenu.Tools.AddTool(toolKey).InstanceProps.IsFirstInGroup = sep;
                sep = false;
            }
        }

        /// <summary>
        /// The insert items of TN.GetItemForType ("BTN_IFT_" and the node type's name) insert below
        /// the selected node.
        /// </summary>
        void toolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (!e.Tool.Key.StartsWith("BTN_IFT_") || !((treeView.SelectedNode ?? treeView.Root).Tag is TN tn))
                return;
            TN inserted = tn.InsertItem(tn.Owner.GetNodeType(e.Tool.Key.Substring(8)));
            if (inserted == null)
                return;
            // An insert that replaces a single child tells the tree nothing: as the controller
            // panel does, the row's children are read again.
            view.Document.OnStructureChanged(treeView.GetPath(treeView.SelectedNode));
            Select(inserted);
            Program.AddUpdateActions(UpdateActions.DocumentModified);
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
