/*
 * Shows the entries of a zip archive as a folder tree so the user can pick one. The constructor
 * reads every entry once, nests each into a list of ZippedItem objects, and closes the archive.
 * The form then acts as the tree's own ITreeModel, and the tree is fully expanded. Selecting a
 * node stores its path in SelectedEntry and sets whether OK is allowed, and double-clicking
 * accepts the same nodes that OK would.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using ALDATO.Dialogs.Explorer;
using System.IO;
using Aga.Controls.Tree;
using ICSharpCode.SharpZipLib.Zip;

namespace ALDATO.Dialogs {
  public partial class ArchiveExplorer : Form, ITreeModel {
    private ZipFile _zipFile;

    public ArchiveExplorer(string fileName) {
      this.InitializeComponent();
      _zipFile = new ZipFile(fileName);

      // Only the entry list is read here, so the archive is closed once the loop ends and the tree
      // is built from the ZippedItem copies.
      foreach (ZipEntry entry in _zipFile) {
        this.AddEntry(this._items, entry);
      }
      _zipFile.Close();
      
      // The model is set only after _items is complete, so the tree's first GetChildren call sees
      // every entry.
      tree.Model = this;
      this.ExpandAllItems(tree.Root);

    }

    /// <summary>
    /// Walks the tree depth-first and expands every node that has children, so all folders start
    /// open.
    /// </summary>
    private void ExpandAllItems(TreeNodeAdv parent) {
      if(parent.Children.Count > 0) {
        parent.Expand();
      }
      foreach (TreeNodeAdv node in parent.Children) {
        this.ExpandAllItems(node);
      }
    }

		/// <summary>
		/// Places an entry under nested folder items by splitting off one path segment at a time;
		/// an empty name gives an empty array and adds nothing.
		/// </summary>
		private void AddEntry(IList<ZippedItem> list, ZipEntry entry) {
      String[] arr = entry.Name.Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);
      // For "a/b/c.txt", arr starts as ["a", "b/c.txt"]. "a" is found or made (the new folder is
      // named "a/", which is 9 minus 7 characters), then ["b", "c.txt"], then ["c.txt"], which is
      // added as a file.
      while (arr.Length == 2) {
        bool found = false;
        // find dir
        foreach (ZippedItem child in list) {
          if (child.Name == arr[0]) {
            list = child.Children;
            arr = arr[1].Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);
            found = true;
            break;
          }
        }
        // if not found => create
        if (!found) {
          // A folder with no entry of its own gets one named by the path so far.
          var zippedDir = new ZippedDirectory(new ZipEntry(entry.Name.Substring(0, entry.Name.Length - arr[1].Length)));
          list.Add(zippedDir);
          list = zippedDir.Children;
          arr = arr[1].Split(new[] { '/' }, 2, StringSplitOptions.RemoveEmptyEntries);
        }
      }
      // file...
      if (arr.Length == 1) {
        list.Add(ZippedItem.Create(entry));
      }
    }

    #region ITreeModel interface

    /// <summary>
    /// The root path has no ZippedItem as its last node, so it yields the top-level list.
    /// </summary>
    public IEnumerable GetChildren(TreePath treePath) {
      var parent = treePath.LastNode as ZippedItem;
      return parent != null ? parent.Children : this._items;
    }

    public bool IsLeaf(TreePath treePath) {
      return this._items.Count == 0;
    }

    public event EventHandler<TreeModelEventArgs> NodesChanged;
    protected void OnNodesChanged(TreeModelEventArgs e) {
      EventHandler<TreeModelEventArgs> h = this.NodesChanged;
      if (h != null) {
        h(this, e);
      }
    }

    public event EventHandler<TreeModelEventArgs> NodesInserted;
    protected void OnNodesInserted(TreeModelEventArgs e) {
      EventHandler<TreeModelEventArgs> h = this.NodesInserted;
      if (h != null) {
        h(this, e);
      }
    }

    public event EventHandler<TreeModelEventArgs> NodesRemoved;
    protected void OnNodesRemoved(TreeModelEventArgs e) {
      EventHandler<TreeModelEventArgs> h = this.NodesRemoved;
      if (h != null) {
        h(this, e);
      }
    }

    public event EventHandler<TreePathEventArgs> StructureChanged;
    protected void OnStructureChanged(TreePathEventArgs e) {
      EventHandler<TreePathEventArgs> h = this.StructureChanged;
      if (h != null) {
        h(this, e);
      }
    }

    #endregion

    private readonly List<ZippedItem> _items = new List<ZippedItem>();

    /// <summary>
    /// Read by the caller after the dialog closes, and uses backslash separators.
    /// </summary>
    private string _selectedEntry;
    public string SelectedEntry {
      get { return _selectedEntry; }
      set { _selectedEntry = value; }
    }

    private void tree_SelectionChanged(object sender, EventArgs e) {
      if (this.tree.SelectedNode != null) {
        var entry = this.tree.SelectedNode.Tag as ZippedItem;
        // If the Tag is not a ZippedItem, the entry is null, the path becomes null and OK stays
        // enabled.
        this._selectedEntry = entry == null ? null : entry.ZipEntry.Name.Replace('/', '\\');
        this.btOK.Enabled = !(entry is ZippedFileUnknown);
      } else {
        this.btOK.Enabled = false;
      }
    }

    private void tree_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e) {
      // Same rule as the OK button: unknown file types cannot be chosen.
      if (this.tree.SelectedNode != null && !(this.tree.SelectedNode.Tag is ZippedFileUnknown)) {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
    }
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }

      if (disposing) {
        this.tree.Model = null;
      }

      if (_zipFile != null) {
        _zipFile.Close();
      }

      base.Dispose(disposing);
    }
  }
}
