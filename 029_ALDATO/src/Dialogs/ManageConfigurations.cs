/*
 * Lets the user pick, add and delete configurations of a machine definition, working on a copy of
 * its configuration list. Start copies MachineData.Configuration into the dialog, shows it and, on
 * OK, writes adds and removals back to the document. While the dialog is open, the form is the
 * tree's own model: it lists Configuration.Empty first, then the copy. Add and Delete change the
 * copy and raise StructureChanged so the tree reloads its rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Aga.Controls.Tree;
using gdml.Nodes.V01_00;

namespace ALDATO.Dialogs
{
    public partial class ManageConfigurations : System.Windows.Forms.Form, ITreeModel
    {
        /// <summary>
        /// Passed in by Start and handed back on OK; row selection updates it, and it may be
        /// Configuration.Empty.
        /// </summary>
        Configuration selectedConfiguration;
        /// <summary>
        /// Working copy, so Add and Delete leave the document untouched until OK.
        /// </summary>
        IList<Configuration> configurations;

        public ManageConfigurations()
        {
            InitializeComponent();
            // Hooked here because nc_Name exists only after InitializeComponent.
            nc_Name.IsEditEnabledValueNeeded += nc_Name_IsEditEnabledValueNeeded;
            nc_Name.LabelChanged += nc_Name_LabelChanged;
        }

        /// <summary>
        /// Raised on each committed rename; the document is marked modified at once, not when OK is
        /// pressed.
        /// </summary>
        void nc_Name_LabelChanged(object sender, Aga.Controls.Tree.NodeControls.NodeControlValueEventArgs e)
        {
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Blocks renaming of the Configuration.Empty row; every other row can be edited.
        /// </summary>
        void nc_Name_IsEditEnabledValueNeeded(object sender, Aga.Controls.Tree.NodeControls.NodeControlValueEventArgs e)
        {
            var c = e.Node.Tag as Configuration;
            e.Value = !ReferenceEquals(c, Configuration.Empty);
        }

        internal static System.Windows.Forms.DialogResult Start(
            System.Windows.Forms.IWin32Window owner, GdmlDocument gdml,
            ref Configuration selectedConfiguration)
        {
            // Only a MachineDefinition key node has configurations; otherwise no dialog is shown.
            if (!(gdml.KeyNode is MachineDefinition)) return System.Windows.Forms.DialogResult.Abort;

            var md = (MachineDefinition)gdml.KeyNode;
            // The MachineData created here stays on the document even if the dialog is cancelled.
            if (md.MachineData == null)
                md.MachineData = new MachineData();

            var dlg = new ManageConfigurations
            {
                selectedConfiguration = selectedConfiguration,
                configurations = new System.Collections.ObjectModel.ObservableCollection<Configuration>(
                    md.MachineData.Configuration
                    )
            };
            var result = dlg.ShowDialog(owner);

            switch (result)
            {
                case System.Windows.Forms.DialogResult.OK:
                    // This is Configuration.Empty when the empty row was left selected.
                    selectedConfiguration = dlg.selectedConfiguration;

                    // Except compares by default equality, so old {A,B} against copy {B,C} removes
                    // A here and adds C below. ToArray finishes the query before the source list
                    // is changed.
                    foreach (var configuration in
                        md.MachineData.Configuration.Except(dlg.configurations).ToArray())
                    {
                        Program.AddUpdateActions(UpdateActions.DocumentModified);

                        var b = md.MachineData.Configuration.Remove(configuration);
                    }

                    foreach (var configuration in
                        dlg.configurations.Except(md.MachineData.Configuration).ToArray())
                    {
                        Program.AddUpdateActions(UpdateActions.DocumentModified);

                        // New items go to the end of the document list, not in name order.
                        md.MachineData.Configuration.Add(configuration);
                    }
                    break;

                // Cancel, like any result other than OK, leaves the document list unchanged.
                case System.Windows.Forms.DialogResult.Cancel:
                    break;
            }

            return result;
        }

        private void EditConfigurations_Shown(object sender, EventArgs e)
        {
            list.BeginUpdate();
            // Setting Model makes the tree call GetChildren; Begin/EndUpdate redraw the tree only
            // once.
            list.Model = this;

            // Returns null if the passed selection is not listed, and the tree then has no
            // selection.
            var selectedNode = list.FindNodeByTag(selectedConfiguration);
            if (selectedNode != null)
                list.SelectedNode = selectedNode;

            list.EndUpdate();
        }

        public IEnumerable GetChildren(TreePath treePath)
        {
            // Builds a new flat list on each call and ignores treePath; IsLeaf returning true
            // keeps every row childless.
            var conf = new List<Configuration>(configurations);
            conf.Insert(0, Configuration.Empty);
            return conf;
        }

        public bool IsLeaf(TreePath treePath)
        {
            return true;
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        protected void OnNodesChanged(TreeModelEventArgs e)
        {
            if (NodesChanged != null)
                NodesChanged(this, e);
        }
        protected void OnNodesChanged(TreePath parent, object[] children)
        {
            var args = new TreeModelEventArgs(parent, children);
            OnNodesChanged(args);
        }
        protected void OnNodesChanged(TreePath parent, int[] indices, object[] children)
        {
            var args = new TreeModelEventArgs(parent, indices, children);
            OnNodesChanged(args);
        }

        public event EventHandler<TreeModelEventArgs> NodesInserted;
        protected void OnNodesInserted(TreeModelEventArgs e)
        {
            if (NodesInserted != null)
                NodesInserted(this, e);
        }
        protected void OnNodesInserted(TreePath parent, int[] indices, object[] children)
        {
            var args = new TreeModelEventArgs(parent, indices, children);
            OnNodesInserted(args);
        }

        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        protected void OnNodesRemoved(TreeModelEventArgs e)
        {
            if (NodesRemoved != null)
                NodesRemoved(this, e);
        }
        protected void OnNodesRemoved(TreePath parent, object[] children)
        {
            var args = new TreeModelEventArgs(parent, children);
            OnNodesRemoved(args);
        }
        protected void OnNodesRemoved(TreePath parent, int[] indices, object[] children)
        {
            var args = new TreeModelEventArgs(parent, indices, children);
            OnNodesRemoved(args);
        }

        /// <summary>
        /// This is the only model event raised here, by Add and Delete, and it makes the tree
        /// reload its rows.
        /// </summary>
        public event EventHandler<TreePathEventArgs> StructureChanged;
        protected void OnStructureChanged(TreePathEventArgs e)
        {
            if (StructureChanged != null)
                StructureChanged(this, e);
        }
        protected void OnStructureChanged()
        {
            TreePathEventArgs args = new TreePathEventArgs();
            OnStructureChanged(args);
        }
        protected void OnStructureChanged(TreePath path)
        {
            TreePathEventArgs args = new TreePathEventArgs(path);
            OnStructureChanged(args);
        }

        private void list_SelectionChanged(object sender, EventArgs e)
        {
            // With nothing selected it falls back to the first row, which is Configuration.Empty,
            // so Delete is disabled.
            var selectedNode = list.SelectedNode ?? list.Root.Children[0];
            selectedConfiguration = selectedNode.Tag as Configuration;

            btDelete.Enabled = !ReferenceEquals(selectedConfiguration, Configuration.Empty);
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            Configuration newConfiguration;
            // The list that is passed includes Configuration.Empty at index 0; the cast works
            // because GetChildren returns a List<Configuration>.
            if (AddConfiguration.Start(
                    this, selectedConfiguration, out newConfiguration,
                    GetChildren(TreePath.Empty) as IList<Configuration>) ==
                System.Windows.Forms.DialogResult.OK)
            {
                // Finds the first item whose name sorts ordinally at or after the new name. With
                // "A","C" and new "B", index is 1, which keeps a sorted list sorted.
                var index = 0;
                foreach (var configuration in configurations)
                {
                    if (string.CompareOrdinal(configuration.ConfigurationName, newConfiguration.ConfigurationName) >= 0)
                        break;
                    index++;
                }
                configurations.Insert(index, newConfiguration);
                OnStructureChanged();
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            // Returns false when the selection is not in the copy.
            var r = configurations.Remove(selectedConfiguration);
            OnStructureChanged();
        }

        private void list_DoubleClick(object sender, EventArgs e)
        {
            // Double-click accepts the dialog with the current selection.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
    }
}
