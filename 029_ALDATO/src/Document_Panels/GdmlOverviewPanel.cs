using System;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using ALDATO.TreeNodes;
using ALDATO.Visitors;

namespace ALDATO.Document_Panels
{
	/// <summary>
	/// The overview pane of a machine view: the view's node tree (icon, state icon, name), as the
	/// controller view's overview pane shows it.
	/// </summary>
	public class GDMLOverviewPanel : UserControl
	{
		private readonly TreeViewAdv treeView = new TreeViewAdv();

		public GDMLOverviewPanel()
		{
			treeView.Dock = DockStyle.Fill;
			treeView.FullRowSelect = true;
			treeView.Indent = 8;
			treeView.SelectionMode = TreeSelectionMode.MultiSameParent;
			treeView.NodeControls.Add(new NodeIcon { DataPropertyName = "nc_NodeIcon", LeftMargin = 1 });
			treeView.NodeControls.Add(new NodeIcon { DataPropertyName = "nc_NodeInfoIcon", LeftMargin = 1 });
			treeView.NodeControls.Add(new NodeTextBox { DataPropertyName = "nc_NodeName", LeftMargin = 3 });
			Controls.Add(treeView);
		}

		public GdmlView View { get; set; }

		public TreeViewAdv Tree
		{
			get { return treeView; }
		}

		/// <summary>
		/// Redraws the tree after its nodes changed.
		/// </summary>
		internal void UpdateTreeView()
		{
			treeView.Invalidate();
		}

		/// <summary>
		/// Shows the selected nodes' properties, as a change of selection does.
		/// </summary>
		internal void UpdatePropertyPane()
		{
			View.Tree_SelectionChanged(treeView, EventArgs.Empty);
		}

		/// <summary>
		/// Selects the tree entry of <paramref name="node"/>; false when the tree has none.
		/// </summary>
		public bool Select(gdml.Nodes.__Node node)
		{
			var find = new VFindByNode();
			if (!find.Apply(treeView.Root.Tag as TN, node))
				return false;
			TreeNodeAdv nva = treeView.FindNodeByTag(find.FoundNode);
			if (nva == null)
				return false;
			treeView.SelectedNode = nva;
			return true;
		}
	}
}
