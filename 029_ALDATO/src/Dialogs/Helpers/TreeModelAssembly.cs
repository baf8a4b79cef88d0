/*
 * Builds a tree model for an assembly dialog: the constructor takes the machine from the GDML
 * document's key node and lets VCollectComponentReferences fill a hidden root NodeProxy with child
 * proxies. Unless the configuration is Configuration.Empty, it then walks that tree and overlays
 * each node's referenced file and component from the configuration's assembly references. The tree
 * control reads the result through GetChildren and IsLeaf. The event members follow the ITreeModel
 * contract and raise only when handlers are attached.
 */
using Aga.Controls.Tree;
using gdml;
using gdml.Nodes.V01_00;
using System;
using System.Collections.Generic;
using Reference = gdml.Nodes.V01_00.Reference;
using ALDATO.Properties;

namespace ALDATO.Dialogs.Helpers
{
  class TreeModelAssembly : ITreeModel
  {
    Configuration configuration;
    GdmlDocument gdml;

    Machine machine;

    /// <summary>
    /// Invisible root whose Children are the top-level rows; GetChildren returns them when the path
    /// has no last node.
    /// </summary>
    NodeProxy root = new NodeProxy(null, "", null);

    public TreeModelAssembly(Configuration configuration, GdmlDocument gdml) {
      this.configuration = configuration;
      this.gdml = gdml;

      // KeyNode must be a MachineDefinition; any other node makes the as-cast yield null and the
      // Machine access throw.
      machine = (gdml.KeyNode as MachineDefinition).Machine;

      VCollectComponentReferences vc = new VCollectComponentReferences(root);
      vc.Apply(machine);

      if (configuration != Configuration.Empty)
        ApplyConfiguration(root, configuration);
    }

    /// <summary>
    /// Depth-first overlay: each child is compared with every reference by Id == Location, and when
    /// several references match, the last one in the list wins because each match overwrites the
    /// fields.
    /// </summary>
    void ApplyConfiguration(NodeProxy npParent, Configuration configuration) {
      foreach (var kid in npParent.Children) {
        foreach (Reference iforange in configuration.Assembly.References) {
          if (kid.Id == iforange.Location) {
            // A reference with neither file nor component marks the node as cleared, giving it an
            // empty file and the MSG_Cleared text as component. A reference with only a component
            // falls through and copies both values, so the file becomes empty.
            if (string.IsNullOrEmpty(iforange.ReferencedFile)) {
              switch (string.IsNullOrEmpty(iforange.ReferencedComponent)) {
                case (true): {
                    kid.ReferencedFile = "";
                    kid.ReferencedComponent = ALDATO.Properties.Resources.MSG_Cleared;
                    // continue targets the inner foreach, so the copy below is skipped for this
                    // reference only.
                    continue;
                  }
              }
            }
            kid.ReferencedComponent = iforange.ReferencedComponent;
            kid.ReferencedFile = iforange.ReferencedFile;
          }
        }
        // Recursion runs after this child's references have all been checked, so grandchildren are
        // matched the same way.
        ApplyConfiguration(kid, configuration);
      }
    }

    public System.Collections.IEnumerable GetChildren(TreePath treePath) {
      return treePath.LastNode == null ? root.Children : (treePath.LastNode as NodeProxy).Children;
    }

    public bool IsLeaf(TreePath treePath) {
      // Every node counts as a leaf when there is no configuration, and none does otherwise; the
      // path is not consulted.
      return configuration == Configuration.Empty;
    }

    public event EventHandler<TreeModelEventArgs> NodesChanged;
    protected void OnNodesChanged(TreeModelEventArgs e) {
      if (NodesChanged != null)
        NodesChanged(this, e);
    }

    protected void OnNodesChanged(TreePath parent, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(parent, children);
      OnNodesChanged(args);
    }

    protected void OnNodesChanged(TreePath parent, int[] indices, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(parent, indices, children);
      OnNodesChanged(args);
    }

    public event EventHandler<TreeModelEventArgs> NodesInserted;
    protected void OnNodesInserted(TreeModelEventArgs e) {
      if (NodesInserted != null)
        NodesInserted(this, e);
    }

    protected void OnNodesInserted(TreePath parent, int[] indices, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(parent, indices, children);
      OnNodesInserted(args);
    }

    public event EventHandler<TreeModelEventArgs> NodesRemoved;
    protected void OnNodesRemoved(TreeModelEventArgs e) {
      if (NodesRemoved != null)
        NodesRemoved(this, e);
    }

    protected void OnNodesRemoved(TreePath parent, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(parent, children);
      OnNodesRemoved(args);
    }

    protected void OnNodesRemoved(TreePath parent, int[] indices, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(parent, indices, children);
      OnNodesRemoved(args);
    }

    public event EventHandler<TreePathEventArgs> StructureChanged;
    protected void OnStructureChanged(TreePathEventArgs e) {
      if (StructureChanged != null)
        StructureChanged(this, e);
    }

    protected void OnStructureChanged() {
      TreePathEventArgs args = new TreePathEventArgs();
      OnStructureChanged(args);
    }

    protected void OnStructureChanged(TreePath path) {
      TreePathEventArgs args = new TreePathEventArgs(path);
      OnStructureChanged(args);
    }
  }
}
