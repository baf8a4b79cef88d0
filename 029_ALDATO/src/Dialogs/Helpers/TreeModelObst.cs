/*
 * Supplies a flat, filterable list of obstacle rows to a tree control, with a combo choosing the
 * layer. Refresh refills the combo with All, from-config and permanent-collision entries and
 * rebuilds two lists from the collision data's Obstacles and PermanentCollisions, each ending with
 * a placeholder row for adding a new entry. Each node name maps through a shared dictionary to one
 * _AliasPair instance, which GetAP also hands out, so rows and callers naming the same node share
 * it. GetChildren filters the lists by the combo's current value, and selection changes raise
 * StructureChanged so the tree reloads.
 */
using System;
using System.Linq;
using Aga.Controls.Tree;
using gdml;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinEditors;
using ALDATO.Properties;
using System.Collections.Generic;
using ObstRec = gdml.Nodes.V01_00._Obstacle;

namespace ALDATO.Dialogs.Helpers
{
  class TreeModelObst : ITreeModel
  {
    CollisionData _collisionData;
    Alias _alias;
    UltraComboEditor _combo;

    /// <summary>
    /// Cache from node name to its _AliasPair; Refresh does not clear it, so pairs survive a reload
    /// and stay shared between both lists and GetAP.
    /// </summary>
    Dictionary<string, _AliasPair> _dict = new Dictionary<string, _AliasPair>();

    List<ObstTreeItem> children = new List<ObstTreeItem>();
    List<ObstTreeItem> permanentCollisions = new List<ObstTreeItem>();

    public TreeModelObst(CollisionData collisionData, Alias alias, UltraComboEditor combo) {
      _collisionData = collisionData;
      _alias = alias;
      _combo = combo;
      _combo.SelectionChanged += new EventHandler(_combo_SelectionChanged);

      Refresh();
    }

    /// <summary>
    /// Reporting a whole-structure change makes the tree call GetChildren again under the new
    /// filter.
    /// </summary>
    void _combo_SelectionChanged(object sender, EventArgs e) {
      OnStructureChanged();
    }

    public void Refresh() {

      _combo.SelectionChangeCommitted -= new EventHandler(_combo_SelectionChanged);

      _combo.Items.Clear();
      // The All entry carries a null value, which GetChildren treats as no filter; the other two
      // use their display text as value, matching the Layer strings passed to RefreshList.
      _combo.Items.Add(null, ALDATO.Properties.Resources.COLLAY_All);
      _combo.Items.Add(ALDATO.Properties.Resources.COLLAY_FromConfig, ALDATO.Properties.Resources.COLLAY_FromConfig);
      _combo.Items.Add(ALDATO.Properties.Resources.COLLAY_PermanentCollisions, ALDATO.Properties.Resources.COLLAY_PermanentCollisions);

      RefreshList(_collisionData.Obstacles, this.children, ALDATO.Properties.Resources.COLLAY_FromConfig);
      RefreshList(_collisionData.PermanentCollisions, this.permanentCollisions, ALDATO.Properties.Resources.COLLAY_PermanentCollisions);

      // Selecting the first entry starts the view on All.
      _combo.SelectedIndex = 0;
      _combo.SelectionChangeCommitted -= new EventHandler(_combo_SelectionChanged);

    }

    /// <summary>
    /// Rebuilds list from the records, tagging each row with layer. A single Obstacle gets an empty
    /// second name, an ObstaclePair gets both names looked up or created in the cache, and records
    /// of any other type are skipped.
    /// </summary>
    private void RefreshList(System.Collections.ObjectModel.ObservableCollection<ObstRec> Obstacles, List<ObstTreeItem> list, string layer) {
      list.Clear();
      ObstTreeItem oti;
      _AliasPair ap;

      foreach (ObstRec obst in Obstacles) {
        oti = new ObstTreeItem(layer, obst);
        if (obst is Obstacle) {
          Obstacle o = obst as Obstacle;
          if (_dict.TryGetValue(o.NodeName, out ap))
            oti.NameF = ap;
          else
            oti.NameF = _dict[o.NodeName] = new _AliasPair(_alias, o.NodeName);

          oti.NameS = _AliasPair.Empty;
          list.Add(oti);
        } else if (obst is ObstaclePair) {
          ObstaclePair op = obst as ObstaclePair;
          if (_dict.TryGetValue(op.FirstNodeName, out ap))
            oti.NameF = ap;
          else
            oti.NameF = _dict[op.FirstNodeName] = new _AliasPair(_alias, op.FirstNodeName);

          if (_dict.TryGetValue(op.SecondNodeName, out ap))
            oti.NameS = ap;
          else
            oti.NameS = _dict[op.SecondNodeName] = new _AliasPair(_alias, op.SecondNodeName);

          list.Add(oti);
        }
      }
      // add a new pair to the end of the list
      // this record must be recognized by the editor
      oti = new ObstTreeItem(null, null);
      // The trailing row has no layer and no record, only the New pair as first name.
      oti.NameF = _AliasPair.New;
      list.Add(oti);
    }

    /// <summary>
    /// Both overloads return the cached pair for a name and create and store one on first request;
    /// this one keys by the proxy's FullName.
    /// </summary>
    internal _AliasPair GetAP(NodeProxy np) {
      _AliasPair ap;
      if (!_dict.TryGetValue(np.FullName, out ap))
        _dict[np.FullName] = ap = new _AliasPair(_alias, np.FullName);
      return ap;
    }

    public _AliasPair GetAP(string fullName) {
      _AliasPair ap;
      if (!_dict.TryGetValue(fullName, out ap))
        _dict[fullName] = ap = new _AliasPair(_alias, fullName);
      return ap;
    }

    #region ITreeModel Members

    public System.Collections.IEnumerable GetChildren(TreePath treePath) {
      string layer = (_combo.Value as string);

      // Rows with a layer from both lists; trailing placeholder rows drop out here because their
      // Layer is null.
      var mergedPermanentCollisions =
        children.Concat(permanentCollisions).Where(oti => oti.Layer != null);

      // Rows from the from-config list only: the null-layer placeholder plus any row whose first
      // name reports IsPlaceholder.
      var fromConfig =
        children.Where(oti => oti.Layer == null || oti.NameF.IsPlaceholder);

      // With All, every layered row is shown, followed by the from-config extras; for example, two
      // obstacles and one permanent collision give those three rows, then the placeholder from
      // children.
      if (null == layer)
        return mergedPermanentCollisions.Concat(fromConfig);

      // Keeps only rows whose Layer equals the chosen entry's value.
      var cutted = mergedPermanentCollisions.Where(oti => null == layer || layer == oti.Layer);
      // The permanent-collision view shows just those rows, without the placeholder for adding.
      if (layer == ALDATO.Properties.Resources.COLLAY_PermanentCollisions)
        return cutted;

      return cutted.Concat(fromConfig);
    }

    public bool IsLeaf(TreePath treePath) {
      // Rows never have children, so the tree shows a flat list.
      return true;
    }

    #endregion

    public event EventHandler<TreeModelEventArgs> NodesChanged;
    public void OnNodesChanged(TreeModelEventArgs e) {
      EventHandler<TreeModelEventArgs> handler = NodesChanged;
      if (handler != null)
        handler(this, e);
    }

    public void OnNodesChanged(params object[] children) {
      // These overloads always pass TreePath.Empty as parent, since every row sits at the top
      // level.
      TreeModelEventArgs args = new TreeModelEventArgs(TreePath.Empty, children);
      OnNodesChanged(args);
    }

    public void OnNodesChanged(int[] indices, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(TreePath.Empty, indices, children);
      OnNodesChanged(args);
    }

    public event EventHandler<TreeModelEventArgs> NodesInserted;
    public void OnNodesInserted(TreeModelEventArgs e) {
      EventHandler<TreeModelEventArgs> handler = NodesInserted;
      if (handler != null)
        handler(this, e);
    }
    public void OnNodesInserted(TreePath parent, int[] indices, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(parent, indices, children);
      OnNodesInserted(args);
    }

    public event EventHandler<TreeModelEventArgs> NodesRemoved;
    public void OnNodesRemoved(TreeModelEventArgs e) {
      EventHandler<TreeModelEventArgs> handler = NodesRemoved;
      if (handler != null)
        handler(this, e);

      // After listeners are notified, removed rows are dropped from both lists; List.Remove
      // returns false for the list that does not hold the row, so each row leaves whichever list
      // contains it.
      foreach (ObstTreeItem oti in e.Children.OfType<ObstTreeItem>()) {
        bool removed = children.Remove(oti);
        removed = permanentCollisions.Remove(oti);
      }
    }

    public void OnNodesRemoved(params  object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(TreePath.Empty, children);
      OnNodesRemoved(args);
    }

    public void OnNodesRemoved(int[] indices, object[] children) {
      TreeModelEventArgs args = new TreeModelEventArgs(TreePath.Empty, indices, children);
      OnNodesRemoved(args);
    }

    public event EventHandler<TreePathEventArgs> StructureChanged;
    public void OnStructureChanged() {
      // Raised with an empty path, so the tree reloads from the top level.
      TreePathEventArgs args = new TreePathEventArgs(TreePath.Empty);
      EventHandler<TreePathEventArgs> handler;
      handler = StructureChanged;
      if (handler != null) handler(this, args);
    }
  }
}
