/*
 * Edits the machine configurations of a GDML document in a docked panel. A combo box picks the
 * configuration, one tree maps component references to files or components, and a second tree
 * lists collision obstacles as first/second node-name pairs. Edits in either tree are written into
 * the selected Configuration, and the handlers then call UpdateCollisionData and
 * UpdateAssemblyConfiguration, in that order, before flagging DocumentModified. Toolbar tools
 * reach public CMD_Invoke_ and CMD_Update_ methods by reflection on the tool key. A background job
 * computes permanent collisions by saving the document to a temporary file, loading it into the
 * machine API and turning the reported node pairs into obstacle pairs, giving unnamed workpiece
 * shapes temporary "$TEMP" names for the run. Document must be set before UpdateConfigurationPanel
 * or any handler runs, because CurrentConfig reads through it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml;
using gdml.IO;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Visitors;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Dialogs;
using ALDATO.Dialogs.Helpers;
using MachineData = gdml.Nodes.V01_00.MachineData;
using ALDATO.MDI;
using ALDATO.Properties;
using ALDATO.TreeNodes;
using ALDATO.Visitors;
using Resources = ALDATO.Properties.Resources;
using V02 = gdml.Nodes.V02_00;

namespace ALDATO.Document_Panels
{
    public class ConfigurationPanel : UserControl
    {
        #region construction & destruction

        /// <summary>
        /// Hooks the tree node controls here rather than in InitializeComponent. Both obstacle name
        /// columns share the same four handlers, which tell the columns apart by DataPropertyName
        /// ("NameF" or "NameS"). The Application.Idle subscription is removed again in Dispose.
        /// </summary>
        public ConfigurationPanel()
        {
            InitializeComponent();
            ncSId.LabelChanged += ncSId_LabelChanged;
            ncSRefName.EditorShowing += ncSRefName_EditorShowing;
            ncSRefName.LabelChanged += ncSRefName_LabelChanged;
            ncSRefFile.SelectClick += ncSRefFile_SelectClick;
            ncSRefFile.ClearClick += ncSRefFile_ClearClick;
            ncSRefFile.LabelChanged += ncSRefFile_LabelChanged;
            ncC2NameF.DrawText += ncC2Name_DrawText;
            ncC2NameF.EditBeginning += ncC2Name_EditBeginning;
            ncC2NameF.ConvertValue += ncC2Name_ConvertValue;
            ncC2NameF.IsEditEnabledValueNeeded += ncC2Name_IsEditEnabledValueNeeded;
            ncC2NameS.DrawText += ncC2Name_DrawText;
            ncC2NameS.EditBeginning += ncC2Name_EditBeginning;
            ncC2NameS.ConvertValue += ncC2Name_ConvertValue;
            ncC2NameS.IsEditEnabledValueNeeded += ncC2Name_IsEditEnabledValueNeeded;
            // The collision context menu is rebuilt just before each drop-down, so its items
            // depend on the row and column under the mouse.
            PopupMenuTool pmt = configurationToolbarsManager.Tools["ctxCollisionData"] as PopupMenuTool;
            if (pmt != null)
                pmt.BeforeToolDropdown += pmt_BeforeToolDropdown_CtxCollisionData_;

            // Set after InitializeComponent, so the box starts checked whatever value was loaded
            // from Settings.
            cbPermToConf.Checked = true;

            Application.Idle += ApplicationOnIdle;
        }

        /// <summary>
        /// Runs on every idle tick. The permanent-collision button is enabled only while the
        /// current configuration's obstacle type is Permanent; with no configuration or no
        /// collision data the button keeps its last state.
        /// </summary>
        private void ApplicationOnIdle(object sender, EventArgs eventArgs)
        {
            if (CurrentConfig?.CollisionData == null)
                return;
            btCalcPermColl.Enabled = CurrentConfig.CollisionData.ObstacleType == ObstacleType.Permanent;
        }

        private Font italicFont;
        /// <summary>
        /// Builds the italic font from the first font passed in and reuses it on later calls, even
        /// if a different base font is passed. Dispose releases it.
        /// </summary>
        private Font GetItalicFont(Font font)
        {
            return italicFont ?? (italicFont = new Font(font, FontStyle.Italic));
        }

        /// <summary>
        /// Draws placeholder alias pairs in grey italic so the "new entry" row and empty second
        /// cells stand out from real node names. Non-placeholder and null values keep the default
        /// look.
        /// </summary>
        private void ncC2Name_DrawText(object sender, DrawEventArgs e)
        {
            BindableControl bc = sender as BindableControl;
            ObstTreeItem tag = e.Node.Tag as ObstTreeItem;
            if (bc == null || tag == null)
                return;

            if (bc.DataPropertyName == "NameF" && tag.NameF != null)
            {
                if (tag.NameF.IsPlaceholder)
                {
                    e.TextColor = Color.Silver;
                    e.Font = GetItalicFont(e.Font);
                }
            }
            if (bc.DataPropertyName == "NameS")
            {
                if (tag.NameS != null)
                {
                    if (tag.NameS.IsPlaceholder)
                    {
                        e.TextColor = Color.Silver;
                        e.Font = GetItalicFont(e.Font);
                    }
                }
            }
        }

        /// <summary>
        /// When editing starts on a placeholder cell, the editor opens empty instead of showing the
        /// placeholder text.
        /// </summary>
        private void ncC2Name_EditBeginning(object sender, EditEventArgs e)
        {
            BindableControl bc = sender as BindableControl;
            ObstTreeItem tag = e.TreeNode.Tag as ObstTreeItem;

            // clear placeholder texts
            if (bc.DataPropertyName == "NameF")
                if (tag.NameF != null)
                    if (tag.NameF.IsPlaceholder)
                        e.Editor.Text = string.Empty;
            if (bc.DataPropertyName == "NameS")
                if (tag.NameS != null)
                    if (tag.NameS.IsPlaceholder)
                        e.Editor.Text = string.Empty;
        }

        /// <summary>
        /// Turns the text typed into a name cell back into an _AliasPair. Blank or whitespace input
        /// puts back the cell's existing pair, so the edit is dropped with no change to the data.
        /// Any other text is resolved through the model's GetAP and stored on the row, which marks
        /// it as a configuration entry and the document as modified. The model is told the row
        /// changed, collision and assembly data are rebuilt, and the edited row is selected again.
        /// </summary>
        private void ncC2Name_ConvertValue(object sender, NodeControlValueEventArgs e)
        {
            TreeModelObst model = treeViewObst.Model as TreeModelObst;
            BindableControl bc = sender as BindableControl;
            ObstTreeItem tag = e.Node.Tag as ObstTreeItem;
            if (model == null || tag == null || bc == null)
                return;
            if (e.Value is string)
            {
                if (string.IsNullOrWhiteSpace(e.Value as string))
                {
                    switch (bc.DataPropertyName)
                    {
                        case "NameF":
                            e.Value = tag.NameF;
                            break;
                        case "NameS":
                            e.Value = tag.NameS;
                            break;
                    }
                    return;
                }
                // GetAP resolves the typed name to the model's alias pair. From here on e.Value
                // holds that pair and no longer the raw string.
                e.Value = model.GetAP(e.Value as string);
                switch (bc.DataPropertyName)
                {
                    case "NameF":
                        // Editing the first name of the "new" placeholder row starts a fresh
                        // entry, so any second name on that row is cleared first.
                        if (tag.NameF.IsPlaceholder) // reset second
                            if (tag.NameF.NodeName == Resources.Alias_New)
                                tag.NameS = _AliasPair.Empty;
                        tag.NameF = (_AliasPair)e.Value;
                        tag.NameF.IsPlaceholder = false;
                        tag.Layer = Resources.COLLAY_FromConfig;
                        Program.AddUpdateActions(UpdateActions.DocumentModified);
                        break;
                    case "NameS":
                        tag.NameS = (_AliasPair)e.Value;
                        tag.NameS.IsPlaceholder = false;
                        Program.AddUpdateActions(UpdateActions.DocumentModified);
                        break;
                }
                model.OnNodesChanged(new object[] { tag });
            }
            UpdateCollisionData();
            UpdateAssemblyConfiguration();
            treeViewObst.SelectedNode = treeViewObst.FindNodeByTag(tag);
        }

        /// <summary>
        /// Allows editing of a name cell only when the row has a pair for that column. Otherwise
        /// e.Value is left unchanged.
        /// </summary>
        private void ncC2Name_IsEditEnabledValueNeeded(object sender, NodeControlValueEventArgs e)
        {
            BindableControl bc = sender as BindableControl;
            ObstTreeItem tag = e.Node.Tag as ObstTreeItem;
            if (bc == null || tag == null)
                return;
            if (bc.DataPropertyName == "NameF")
                if (tag.NameF != null)
                    e.Value = true;
            if (bc.DataPropertyName == "NameS")
                if (tag.NameS != null)
                    e.Value = true;
        }

        #endregion

        #region properties

        /// <summary>
        /// Setting the document does not refresh the panel; UpdateConfigurationPanel has to be
        /// called afterwards.
        /// </summary>
        public GdmlDocument Document
        {
            get { return document; }
            internal set
            {
                document = value;
            }
        }

        /// <summary>
        /// Reads and writes straight through to the document's selected configuration, so the panel
        /// keeps no selection of its own. Configuration.Empty stands for "no configuration"
        /// throughout this class.
        /// </summary>
        internal Configuration CurrentConfig
        {
            get { return document.SelectedConfiguration; }
            set { document.SelectedConfiguration = value; }
        }

        #endregion

        #region configuration

        /// <summary>
        /// Rebuilds the whole panel from the document: the configuration list, tab visibility, the
        /// obstacle model, the assembly tree and the verify button icon. The IsUpdating check
        /// returns early on nested calls, which can happen because setting combo or tab values
        /// raises events that lead back here. BeginUpdate/EndUpdate are paired in try/finally, so
        /// every early return still ends the update.
        /// </summary>
        internal void UpdateConfigurationPanel()
        {
            if (cbConfigs.IsUpdating || configTab.IsUpdating)
                return;

            configTab.BeginUpdate();
            cbConfigs.BeginUpdate();
            try
            {
                // Assigns the selection back through the document's setter, so whatever the setter
                // does on assignment runs again before the panel is rebuilt.
                CurrentConfig = CurrentConfig;

                // Without a MachineDefinition there is nothing to configure: the toolbar, trees
                // and tabs are hidden or cleared and the panel is disabled.
                MachineDefinition md = document.KeyNode as MachineDefinition;
                if (md == null)
                {
                    configurationToolbarsManager.Toolbars[0].Visible = false;
                    assemblyTree.Model = null;
                    treeViewObst.Model = null;
                    foreach (UltraTab tab in configTab.Tabs)
                        tab.Visible = false;

                    configTab.Enabled = false;
                    return;
                }

                if (md.MachineData == null)
                    md.MachineData = new MachineData();

                gdml.Nodes.V01_00.Machine machine = md.Machine;
                MachineData machineData = md.MachineData;

                // The first list entry is the "no configuration" item. index0 starts there and
                // moves to the current configuration if one is found. For example, with
                // configurations A and B and B selected, the list is [none, A, B] and index 2 is
                // selected.
                ValueList cs = new ValueList();
                ConfigurationNOItem noitem = new ConfigurationNOItem();
                int index = cs.ValueListItems.Add(noitem);
                int index0 = index;
                foreach (Configuration c in machineData.Configuration)
                {
                    // Missing child nodes are created here so later code can use Alias, Assembly,
                    // CollisionData and ViewList without null checks.
                    if (c.Alias == null)
                        c.Alias = new Alias();
                    if (c.Assembly == null)
                        c.Assembly = new gdml.Nodes.V01_00.Assembly();
                    if (c.CollisionData == null)
                        c.CollisionData = new CollisionData();
                    if (c.ViewList == null)
                        c.ViewList = new ViewList();
                    ConfigurationItem item = new ConfigurationItem(c);
                    int curindex = cs.ValueListItems.Add(item);
                    if (c == CurrentConfig)
                        index0 = curindex;
                }
                cbConfigs.ValueList = cs;
                cbConfigs.SelectedIndex = index0;

                configurationToolbarsManager.Toolbars[0].Visible = true;
                foreach (UltraTab ultraTab in configTab.Tabs)
                    ultraTab.Visible = mayEdit;
                configTab.Enabled = mayEdit;
                // The empty configuration or a read-only panel gets a pick-only list and a
                // disabled collision tab. Otherwise the combo allows typing, and
                // cbConfigs_ItemNotInList renames the configuration with the typed text.
                if (CurrentConfig == Configuration.Empty || !mayEdit)
                {
                    cbConfigs.DropDownStyle = DropDownStyle.DropDownList;
                    configTab.SelectedTab = configTab.Tabs["tabAssembly"];
                    configTab.Tabs["tabCollisionData"].Enabled = false;
                } else
                {
                    cbConfigs.DropDownStyle = DropDownStyle.DropDown;
                    configTab.Tabs["tabCollisionData"].Enabled = true;
                    treeViewObst.Model = new TreeModelObst(CurrentConfig.CollisionData, CurrentConfig.Alias, cbCollisionLayers);
                    // The handler is detached while the radio buttons are synced from the data, so
                    // loading a configuration does not run mode_CheckedChanged and mark the
                    // document as modified.
                    rbObstaclesAdd.CheckedChanged -= mode_CheckedChanged;
                    rbObstaclesAdd.Checked = CurrentConfig.CollisionData.ObstacleType == ObstacleType.Collision;
                    rbObstaclesRem.Checked = CurrentConfig.CollisionData.ObstacleType == ObstacleType.Permanent;
                    rbObstaclesAdd.CheckedChanged += mode_CheckedChanged;
                }
                configTab.Tabs["tabAssembly"].Enabled = mayEdit;
                // The assembly tree is rebuilt for every configuration, the empty one included;
                // for the empty one, edits write directly into the document's component
                // references.
                assemblyTree.Model = new TreeModelAssembly(CurrentConfig, document);
                assemblyTree.Root.ExpandAll();
                configTab.Focus();

                // Picks the verify button image from the last validation counts: a non-zero
                // warnCount is checked first, then errCount, and the OK image is used only when
                // both are zero.
                int errCount = 0;
                int warnCount = 0;
                (Document.ActiveGdmlView as GdmlView).GetValidationResults(out errCount, out warnCount);

                ButtonTool btnVerifyMachine = configurationToolbarsManager.Tools["btnVerifyMachine"] as ButtonTool;
                if (btnVerifyMachine == null)
                    return;

                if (warnCount > 0)
                {
                    btnVerifyMachine.SharedProps.AppearancesLarge.Appearance.Image = Resources.VerifyMachineError32;
                    btnVerifyMachine.SharedProps.AppearancesSmall.Appearance.Image = Resources.VerifyMachineError16;
                    return;
                }
                if (errCount > 0)
                {
                    btnVerifyMachine.SharedProps.AppearancesLarge.Appearance.Image = Resources.VerifyMachineWarning32;
                    btnVerifyMachine.SharedProps.AppearancesSmall.Appearance.Image = Resources.VerifyMachineWarning16;
                    return;
                }

                btnVerifyMachine.SharedProps.AppearancesLarge.Appearance.Image = Resources.VerifyMachineOk32;
                btnVerifyMachine.SharedProps.AppearancesSmall.Appearance.Image = Resources.VerifyMachineOk32;
            }
            finally
            {
                cbConfigs.EndUpdate();
                configTab.EndUpdate();
            }
        }

        /// <summary>
        /// Caches reflection lookups by method name. Misses are stored as null too, so a tool with
        /// no matching method is looked up only once.
        /// </summary>
        private Dictionary<string, MethodInfo> methodMap = new Dictionary<string, MethodInfo>();

        /// <summary>
        /// Finds a public instance method with this name that takes a ToolClickEventArgs, calls it,
        /// and returns whether one exists. An exception thrown inside the target is logged, and its
        /// inner exception is thrown again, so callers see the handler's own exception and not the
        /// reflection wrapper.
        /// </summary>
        private bool InvokeMethod(string methodName, ToolClickEventArgs e)
        {
            MethodInfo methodInfo;
            if (!methodMap.TryGetValue(methodName, out methodInfo))
            {
                methodInfo = GetType().GetMethod(methodName, new[] { typeof(ToolClickEventArgs) });
                methodMap[methodName] = methodInfo;
            }
            if (methodInfo != null)
            {
                try
                {
                    object o = methodInfo.Invoke(this, new object[] { e });
                }
                catch (TargetInvocationException tie)
                {
                    Program.LogException(tie);
                    throw tie.InnerException;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// "btnManage" opens the configuration manager, which can change the selection through the
        /// ref argument; the panel is only scheduled for refresh on OK. Every other key goes to
        /// CMD_Invoke_ plus the key, and a key with no such method is ignored.
        /// </summary>
        private void configurationToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            if (e.Tool.Key == "btnManage")
            {
                Configuration cfg = CurrentConfig;
                if (ManageConfigurations.Start(Program.mainForm, Document, ref cfg) == DialogResult.OK)
                {
                    CurrentConfig = cfg;
                    Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
                }
            }
            else
                InvokeMethod("CMD_Invoke_" + e.Tool.Key, e);
        }

        /// <summary>
        /// Switching configurations from the toolbar combo first clears the view's highlights,
        /// which belong to the previous configuration's obstacles.
        /// </summary>
        private void configurationToolbarsManager_ToolValueChanged(object sender, ToolEventArgs e)
        {
            if (configurationToolbarsManager.IsUpdating)
                return;
            if (e.Tool.Key == "ctnCombos")
            {
                Document.ActiveGdmlView.Highlight.Clear();
                ComboBoxTool cbx = e.Tool as ComboBoxTool;
                CurrentConfig = cbx.Value as Configuration;
            }
        }

        public void CMD_Update_ExportMachine(ToolClickEventArgs e)
        {
            // Exporting needs a real configuration, so the tool is disabled while the empty one is
            // selected.
            e.Tool.SharedProps.Enabled = CurrentConfig != Configuration.Empty;
        }

        /// <summary>
        /// Called from outside on idle so that each toolbar tool can refresh its enabled or checked
        /// state through a matching CMD_Update_ method, using the same reflection path as clicks.
        /// </summary>
        internal void OnIdle()
        {
            foreach (ToolBase tool in configurationToolbarsManager.Tools)
                InvokeMethod("CMD_Update_" + tool.Key, new ToolClickEventArgs(tool, null));
        }

        /// <summary>
        /// Turns an obstacle pair back into a single obstacle that keeps only the first node name.
        /// The new obstacle goes into the same list position, because drag and drop address
        /// obstacles by tree row index.
        /// </summary>
        public void CMD_Invoke_CtxClearField(ToolClickEventArgs e)
        {
            ObstTreeItem oti = e.Tool.Tag as ObstTreeItem;
            if (oti?.ObstaclePair == null)
                return;

            TreeModelObst model = treeViewObst.Model as TreeModelObst;
            if (model == null)
                return;
            
            // collision pair -> collision

            int idx = CurrentConfig.CollisionData.Obstacles.IndexOf(oti._Obstacle);
            CurrentConfig.CollisionData.Obstacles[idx] = new Obstacle { NodeName = oti.ObstaclePair.FirstNodeName };

            oti.NameS = _AliasPair.Empty;
            model.OnNodesChanged(new TreeModelEventArgs(TreePath.Empty, new object[] { oti }));

            UpdateCollisionData();
            UpdateAssemblyConfiguration();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Removes every selected row from both the model and the obstacle list. The selection is
        /// copied into an array first, because removing nodes changes SelectedNodes while it is
        /// being read. The argument is not used, which lets the Delete key call this with null.
        /// </summary>
        public void CMD_Invoke_CtxDeleteEntry(ToolClickEventArgs e)
        {
            TreeModelObst model = treeViewObst.Model as TreeModelObst;
            if (model == null)
                return;

            foreach (ObstTreeItem oti in treeViewObst.SelectedNodes.OfType<TreeNodeAdv>().Select(tn => tn.Tag as ObstTreeItem).ToArray())
            {
                model.OnNodesRemoved(new TreeModelEventArgs(TreePath.Empty, new object[] { oti }));
                bool r = CurrentConfig.CollisionData.Obstacles.Remove(oti._Obstacle);
            }

            UpdateCollisionData();
            UpdateAssemblyConfiguration();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// The state is reset to Unknown first so the result shown afterwards comes from this
        /// verification run.
        /// </summary>
        public void CMD_Invoke_VerifyMachine(ToolClickEventArgs e)
        {
            Document.VerificationState = VerificationState.Unknown;
            (Document.ActiveGdmlView as GdmlView).VerifyMachine();
        }

        /// <summary>
        /// Always verifies before exporting. When any errors or warnings are found, the user must
        /// confirm with Yes; with warnings present, the dialog uses the error icon and defaults to
        /// No.
        /// </summary>
        public void CMD_Invoke_ExportMachine(ToolClickEventArgs e)
        {
            (Document.ActiveGdmlView as GdmlView).VerifyMachine();
            int errCount = 0;
            int warnCount = 0;
            (Document.ActiveGdmlView as GdmlView).GetValidationResults(out errCount, out warnCount);
            if (errCount > 0 || warnCount > 0)
            {
                DialogResult dr = MessageBox.Show(ParentForm, 
                    string.Format(Resources.MSG_ValidationWarnings, Resources.MSG_ActionExport), 
                    Resources.MSG_MachineVerification, 
                    MessageBoxButtons.YesNo, 
                    (warnCount > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Warning), 
                    (warnCount > 0 ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1));
                if (dr != DialogResult.Yes)
                    return;
            }

            Document.ExportMachine();
        }

        #endregion

        /// <summary>
        /// Deletes rows until one is left. That last row is the placeholder slot that DragDrop
        /// treats as "append": its index equals Obstacles.Count. The selection handler is detached
        /// during the loop so highlights are not recomputed for each removal, and it is run once
        /// afterwards to match the final selection.
        /// </summary>
        public void CMD_Invoke_CtxDeleteAllEntries(ToolClickEventArgs e)
        {
            TreeModelObst model = treeViewObst.Model as TreeModelObst;
            if (model == null)
                return;

            treeViewObst.SelectionChanged -= treeViewObst_SelectionChanged;
            try
            {
                while (treeViewObst.Root.Children.Count > 1)
                {
                    ObstTreeItem oti = treeViewObst.Root.Children[0].Tag as ObstTreeItem;
                    if (oti != null)
                    {
                        model.OnNodesRemoved(new TreeModelEventArgs(TreePath.Empty, new object[] { oti }));
                        bool r = CurrentConfig.CollisionData.Obstacles.Remove(oti._Obstacle);
                    }
                }
            }
            finally
            {
                treeViewObst.SelectionChanged += treeViewObst_SelectionChanged;
                treeViewObst_SelectionChanged(treeViewObst, EventArgs.Empty);
            }

            UpdateCollisionData();
            UpdateAssemblyConfiguration();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Moves the selected permanent-collision obstacles into the configuration's own Obstacles
        /// list. An obstacle is added and relabelled only if it was actually removed from
        /// PermanentCollisions, so running this on configuration rows changes nothing.
        /// </summary>
        public void CMD_Invoke_MoveToConfiguration(ToolClickEventArgs e)
        {
            foreach (ObstTreeItem oti in treeViewObst.SelectedNodes.Select(n => n.Tag as ObstTreeItem))
            {
                _Obstacle obst = GetObstacle(oti);
                if (obst != null)
                    if (CurrentConfig.CollisionData.PermanentCollisions.Remove(obst))
                    {
                        CurrentConfig.CollisionData.Obstacles.Add(obst);
                        oti.Layer = Resources.COLLAY_FromConfig;
                    }
            }

            UpdateCollisionData();
            UpdateAssemblyConfiguration();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Finds the stored obstacle behind a tree row by searching the list that matches its
        /// layer. Rows whose both names are placeholders (a null second name counts as one) have no
        /// obstacle and return null. A row with only a first name matches a single Obstacle by
        /// NodeName. A row with both names matches an ObstaclePair by first and second name, in
        /// that order.
        /// </summary>
        private _Obstacle GetObstacle(ObstTreeItem oti)
        {
            IList<_Obstacle> cdc;
            if (oti.Layer == Resources.COLLAY_PermanentCollisions)
                cdc = CurrentConfig.CollisionData.PermanentCollisions;
            else
                cdc = CurrentConfig.CollisionData.Obstacles;
            if (oti.NameF.IsPlaceholder)
                if (oti.NameS?.IsPlaceholder ?? true)
                    return null;
            if (oti.NameS.IsPlaceholder)
                return cdc.OfType<Obstacle>().FirstOrDefault(o => o.NodeName == oti.NameF.FullNodeName);
            else
                return cdc.OfType<ObstaclePair>().FirstOrDefault(
                    o => (o.FirstNodeName == oti.NameF.FullNodeName) && (o.SecondNodeName == oti.NameS.FullNodeName));
        }

        /// <summary>
        /// Shows the setting as the button's checked state; the click handler below writes it back.
        /// </summary>
        public void CMD_Update_VerifyOnConfigurationChange(ToolClickEventArgs e)
        {
            (e.Tool as StateButtonTool).Checked = Settings.Default.VerifyOnChange_MD == DefaultableBoolean.True;
        }

        public void CMD_Invoke_VerifyOnConfigurationChange(ToolClickEventArgs e)
        {
            StateButtonTool tool = e.Tool as StateButtonTool;
            Settings.Default.VerifyOnChange_MD = tool.Checked ? DefaultableBoolean.True : DefaultableBoolean.False;
        }

        /// <summary>
        /// Only rbObstaclesAdd raises this event. Because the two buttons are exclusive, its change
        /// covers both directions: checked means Collision, unchecked means Permanent.
        /// </summary>
        private void mode_CheckedChanged(object sender, EventArgs e)
        {
            CurrentConfig.CollisionData.ObstacleType = rbObstaclesAdd.Checked ? ObstacleType.Collision : ObstacleType.Permanent;
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Selects the double-clicked node's counterpart in the active view's overview tree when
        /// VFindByNode finds it.
        /// </summary>
        private void aliasTree_NodeMouseDoubleClick(object sender, TreeNodeAdvMouseEventArgs e)
        {
            e.Handled = true;
            TreeViewAdv tree = (Document.ActiveView as GdmlView).OverviewPanel.Tree;
            VFindByNode vfbt = new VFindByNode();
            if (vfbt.Apply(tree.Root.Tag as TN, (e.Node.Tag as NodeProxy).Node))
                tree.SelectedNode = tree.FindNodeByTag(vfbt.FoundNode);
        }

        /// <summary>
        /// Drops a single dragged node onto a name cell. Data is accepted as one TreeNodeAdv or one
        /// named __Node; if both are present the __Node wins, since it is read second. Dropping on
        /// the first column of the last row appends a new Obstacle, because that row's index equals
        /// Obstacles.Count. Dropping on the second column turns a single Obstacle into an
        /// ObstaclePair at the same index.
        /// </summary>
        private void treeViewObst_DragDrop(object sender, DragEventArgs e)
        {
            Point cpos = treeViewObst.PointToClient(MousePosition);
            TreeModelObst model = treeViewObst.Model as TreeModelObst;
            if (model == null)
                return;

            _AliasPair item = null;
            TreeNodeAdv[] nods = e.Data.GetData(typeof(TreeNodeAdv[])) as TreeNodeAdv[];
            if (nods != null)
                if (nods.Length == 1)
                    item = model.GetAP(nods[0].Tag as NodeProxy);
            __Node[] group = e.Data.GetData(typeof(__Node[])) as __Node[];
            if (group != null)
                if (group.Length == 1)
                    if (!string.IsNullOrEmpty(group[0].NodeName))
                        item = model.GetAP(group[0].FullNodeName);
            if (item == null)
                return;
            NodeControlInfo nfo = treeViewObst.GetNodeControlInfoAt(cpos);

            BindableControl bc = nfo.Control as BindableControl;
            if (bc == null)
                return;

            ObstTreeItem tag = nfo.Node.Tag as ObstTreeItem;
            if (tag == null)
                return;

            if (bc.DataPropertyName == "NameF")
            {
                if (CurrentConfig.CollisionData.Obstacles.Count == nfo.Node.Index)
                    CurrentConfig.CollisionData.Obstacles.Add(new Obstacle());
                _Obstacle obst = CurrentConfig.CollisionData.Obstacles[nfo.Node.Index];
                // As in ncC2Name_ConvertValue, filling the first name of the "new" placeholder row
                // clears any leftover second name.
                if (tag.NameF.IsPlaceholder) // reset second
                    if (tag.NameF.NodeName == Resources.Alias_New)
                        tag.NameS = _AliasPair.Empty;
                tag.NameF = item;
                tag.Layer = Resources.COLLAY_FromConfig;
                if (obst is ObstaclePair)
                    (obst as ObstaclePair).FirstNodeName = item.FullNodeName;
                if (obst is Obstacle)
                    (obst as Obstacle).NodeName = item.FullNodeName;
            }
            else if (bc.DataPropertyName == "NameS")
            {
                _Obstacle obst = CurrentConfig.CollisionData.Obstacles[nfo.Node.Index];
                if (obst is ObstaclePair)
                    (obst as ObstaclePair).SecondNodeName = item.FullNodeName;
                if (obst is Obstacle)
                {
                    ObstaclePair op = new ObstaclePair
                    {
                        FirstNodeName = (obst as Obstacle).NodeName,
                        SecondNodeName = item.FullNodeName
                    };
                    CurrentConfig.CollisionData.Obstacles[nfo.Node.Index] = op;
                }
                tag.NameS = item;
            }

            model.OnNodesChanged(new TreeModelEventArgs(TreePath.Empty, new object[] { tag }));
            UpdateCollisionData();
            UpdateAssemblyConfiguration();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        private __Node draggedNode;

        /// <summary>
        /// Decides the drop effect while dragging. Any data that is neither a TreeNodeAdv array nor
        /// a single __Node is refused. The first column accepts any target row; the second column
        /// accepts a drop only when the row already has a real first name, since a pair needs a
        /// first node.
        /// </summary>
        private void treeViewObst_DragOver(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(typeof(TreeNodeAdv[])))
            {
                if (e.Data.GetDataPresent(typeof(__Node[])))
                {
                    __Node[] group = e.Data.GetData(typeof(__Node[])) as __Node[];
                    if (group.Length == 1)
                    {
                        draggedNode = group[0];
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                        return;
                    }
                } else
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
            }
            Point cpos = treeViewObst.PointToClient(MousePosition);
            NodeControlInfo nfo = treeViewObst.GetNodeControlInfoAt(cpos);
            BindableControl bc = nfo.Control as BindableControl;
            if (bc == null || (draggedNode != null && string.IsNullOrEmpty(draggedNode.FullNodeName)))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            ObstTreeItem tag = nfo.Node.Tag as ObstTreeItem;
            if (bc.DataPropertyName == "NameF")
            {
                e.Effect = e.AllowedEffect;
                return;
            }
            if (tag.NameF.IsPlaceholder)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = e.AllowedEffect;
        }

        /// <summary>
        /// Splits the width evenly between the two columns, with integer division: a width of 301
        /// gives 150 and 150.
        /// </summary>
        private void treeViewObst_Resize(object sender, EventArgs e)
        {
            int width = treeViewObst.ClientSize.Width;
            tcObstFirst.Width = width / 2;
            tcObstSecond.Width = width / 2;
        }

        /// <summary>
        /// After an Id edit, every Reference in every configuration whose Location equals the
        /// edited value is pointed at the proxy's Id, so references follow the renamed row.
        /// </summary>
        private void ncSId_LabelChanged(object sender, NodeControlValueEventArgs e)
        {
            string nn = e.Value as string;
            string fn = ((e.Node.Tag as NodeProxy).Id);
            foreach (Configuration c in (document.KeyNode as MachineDefinition).MachineData.Configuration)
            {
                if(c.Assembly != null)
                    foreach (Reference r in c.Assembly.References)
                    {
                        if (r.Location == nn)
                            r.Location = fn;
                    }
            }
            UpdateAssemblyConfiguration();
            Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
        }

        /// <summary>
        /// Fills the reference-name drop-down each time it opens: a blank entry, the Id of every
        /// MachineComponent in the document, and the "cleared" marker when the row has no
        /// referenced file and a real configuration is selected. UpdateAssemblyConfiguration reads
        /// that marker as "no override".
        /// </summary>
        private void ncSRefName_EditorShowing(object sender, CancelEventArgs e)
        {
            NodeComboBox cb = sender as NodeComboBox;
            NodeProxy np = assemblyTree.CurrentNode.Tag as NodeProxy;

            GdmlDocument doc = document;
            string basePath;
            if (string.IsNullOrEmpty(doc.BasePath) || !Directory.Exists(doc.BasePath))
                basePath = Directory.GetCurrentDirectory();
            else
                basePath = doc.BasePath;

            cb.DropDownItems = new List<object>();
            cb.DropDownItems.Add("");

            // find targets
            Find<MachineComponent> find = new Find<MachineComponent>();
            if (find.Apply(doc.RootNode, true))
            {
                foreach (MachineComponent comp in find.FoundNodes)
                    cb.DropDownItems.Add(comp.Id);
            }

            if (string.IsNullOrEmpty(np.ReferencedFile))
                if (CurrentConfig != Configuration.Empty)
                    cb.DropDownItems.Add(Resources.MSG_Cleared);
        }

        private void ncSRefName_LabelChanged(object sender, NodeControlValueEventArgs e)
        {
            UpdateAssemblyConfiguration();
        }

        /// <summary>
        /// Asks for a GDML file. Cancelling ends the edit and throws the input away. Otherwise the
        /// path is made relative to the document's base path and committed as the cell's text.
        /// </summary>
        private void ncSRefFile_SelectClick(object sender, EditorContextEventArgs e)
        {
            NodeProxy np = e.EditorContext.CurrentNode as NodeProxy;
            string fn = document.Filename;
            DocumentTemplate tpl;
            if (!GdmlDocument.PropmtForOpen(ref fn, out tpl))
            {
                ncSRefFile.EndEdit(false);
                return;
            }
            GdmlFileInfo fi = new GdmlFileInfo(document.BasePath);
            fn = Program.MakePathReletive(document.BasePath, fn, fi.IsArchive);
            e.EditorContext.Editor.Text = fn;
            ncSRefFile.EndEdit(true);
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        private void ncSRefFile_ClearClick(object sender, EditorContextCancelEventArgs e)
        {
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// A new file makes the old component choice meaningless, so the referenced component is
        /// cleared before the assembly data is rebuilt.
        /// </summary>
        private void ncSRefFile_LabelChanged(object sender, NodeControlValueEventArgs e)
        {
            (e.Node.Tag as NodeProxy).ReferencedComponent = "";
            UpdateAssemblyConfiguration();
        }

        /// <summary>
        /// Builds the menu for the cell under the mouse. "Clear field" appears only on a
        /// second-column cell that holds a name, and "Delete entry" only on rows with a real first
        /// name. "Delete all" is always added at the end, with a separator only when something
        /// comes before it: Count already includes the new tool, so a menu with one other item
        /// gives Count 2 and a separator. Rows from the permanent-collision layer also get "Move to
        /// configuration".
        /// </summary>
        private void pmt_BeforeToolDropdown_CtxCollisionData_(object sender, BeforeToolDropdownEventArgs e)
        {
            PopupMenuTool popupMenuTool = sender as PopupMenuTool;
            if (popupMenuTool == null)
                return;
            popupMenuTool.Tools.Clear();
            Point cpos = treeViewObst.PointToClient(MousePosition);
            NodeControlInfo nci = treeViewObst.GetNodeControlInfoAt(cpos);
            if (nci.Node != null)
            {
                ObstTreeItem oti = nci.Node.Tag as ObstTreeItem;
                BindableControl bc = nci.Control as BindableControl;
                if (oti == null || bc == null)
                    return;
                if (!oti.NameF.IsPlaceholder)
                {
                    if (oti.NameS != null)
                        if (!string.IsNullOrEmpty(oti.NameS.ToString()))
                            if (bc.DataPropertyName == "NameS")
                                popupMenuTool.Tools.AddTool("ctxClearField").Tag = oti;
                    popupMenuTool.Tools.AddTool("ctxDeleteEntry").Tag = oti;
                }
            }
            popupMenuTool.Tools.InsertTool(popupMenuTool.Tools.Count, "ctxDeleteAllEntries").InstanceProps.IsFirstInGroup = popupMenuTool.Tools.Count > 1;
            if (nci.Node != null)
                if ((nci.Node.Tag as ObstTreeItem).Layer == Resources.COLLAY_PermanentCollisions)
                    popupMenuTool.Tools.AddTool("btnMoveToConfiguration").InstanceProps.IsFirstInGroup = true;
        }

        /// <summary>
        /// Rebuilds the selected configuration's Reference list from the assembly tree and applies
        /// it to the document. For the empty configuration nothing is cleared, because edits go
        /// straight into the component nodes.
        /// </summary>
        internal void UpdateAssemblyConfiguration()
        {
            if (CurrentConfig != Configuration.Empty)
                CurrentConfig.Assembly.References.Clear();
            UpdateAssemblyConfiguration(assemblyTree.Root);
            document.ApplyAssemblyConfiguration();
        }

        /// <summary>
        /// Walks the tree depth first, children before their parent. Rows whose proxy values match
        /// their ComponentReference are skipped, so only overrides are stored. In a configuration,
        /// each override becomes a Reference located at the proxy Id; a row with no file whose
        /// component is the "cleared" marker keeps only the location. The Reference type follows
        /// the document's GDML version.
        /// </summary>
        private void UpdateAssemblyConfiguration(TreeNodeAdv parentTreeNode)
        {
            foreach (TreeNodeAdv node in parentTreeNode.Children)
            {
                UpdateAssemblyConfiguration(node);

                NodeProxy np = node.Tag as NodeProxy;
                ComponentReference cr = np.Node as ComponentReference;

                if (cr.ReferencedComponent == np.ReferencedComponent &&
                    cr.ReferencedFile == np.ReferencedFile)
                    continue;

                if (CurrentConfig == Configuration.Empty)
                {
                    cr.ReferencedComponent = np.ReferencedComponent;
                    cr.ReferencedFile = np.ReferencedFile;
                }
                else
                {
                    Reference r = document.GdmlVersion == GdmlVersion.V2_00 ? new V02.Reference() : new Reference();
                    r.Location = np.Id;
                    if (!string.IsNullOrEmpty(np.ReferencedFile) ||
                        np.ReferencedComponent != Resources.MSG_Cleared)
                    {
                        r.ReferencedComponent = np.ReferencedComponent;
                        r.ReferencedFile = np.ReferencedFile;
                    }
                    CurrentConfig.Assembly.References.Add(r);
                }
            }
        }

        /// <summary>
        /// Keeps only the temporary names still in use. The last ':'-separated segment of every
        /// real name in the obstacle tree is collected when it starts with the temp prefix; for
        /// example "Base:Table:$TEMP3" adds "$TEMP3". Every other temp-prefixed workpiece shape
        /// name in the document is then set back to null.
        /// </summary>
        private void CleanupTemporaryNames()
        {
            HashSet<string> whiteList = new HashSet<string>();
            whiteList = treeViewObst.AllNodes.Aggregate(whiteList, (wl, n) =>
            {
                ObstTreeItem otf = n.Tag as ObstTreeItem;
                if (!otf.NameF.IsPlaceholder)
                {
                    string last = otf.NameF.FullNodeName.Split(':').LastOrDefault();
                    if (last.StartsWith(TEMP_NODE_NAME_PREFIX))
                        wl.Add(last);
                    if (!otf.NameS.IsPlaceholder)
                    {
                        last = otf.NameS.FullNodeName.Split(':').LastOrDefault();
                        if (last.StartsWith(TEMP_NODE_NAME_PREFIX))
                            wl.Add(last);
                    }
                }
                return wl;
            });

            TempNodeNameProvider tpnp = new TempNodeNameProvider();
            tpnp.Accept(Document.RootNode, whiteList);
        }

        private const string TEMP_NODE_NAME_PREFIX = "$TEMP";

        /// <summary>
        /// Visitor with two modes that depend on the whitelist passed to Accept. With null, unnamed
        /// workpiece shapes get fresh temporary names. With a set, temp-prefixed names not in the
        /// set are cleared, so an empty set clears all of them.
        /// </summary>
        private class TempNodeNameProvider : VisitorBase
        {
            private HashSet<string> _whitelist;

            public TempNodeNameProvider()
            {
                _whitelist = null;
            }

            public void Accept(__Node rootNode, HashSet<string> whitelist)
            {
                _whitelist = whitelist;
                rootNode.Accept(this);
            }

            /// <summary>
            /// Each read advances the counter. The counter is static, so numbers keep rising across
            /// instances: after "$TEMP4" the next name is "$TEMP5".
            /// </summary>
            private string NewTempName => $"{TEMP_NODE_NAME_PREFIX}{++count}";

            protected override void Visit_WorkpieceShape(_WorkpieceShape N)
            {
                base.Visit_WorkpieceShape(N);
                if (_whitelist == null)
                {
                    if (string.IsNullOrEmpty(N.NodeName))
                        N.NodeName = NewTempName;
                }
                else
                {
                    if (N.NodeName != null)
                        if (N.NodeName.StartsWith(TEMP_NODE_NAME_PREFIX))
                            if (!_whitelist.Contains(N.NodeName))
                                N.NodeName = null;
                }

            }

            private static long count;
        }

        /// <summary>
        /// Collision edits can drop references to temporary names, so the unused ones are removed
        /// from the document here.
        /// </summary>
        internal void UpdateCollisionData()
        {
            CleanupTemporaryNames();
        }

        /// <summary>
        /// Switches to the configuration picked in the combo inside an update lock. With
        /// verify-on-change enabled, the machine is checked first, and any errors or warnings need
        /// a Yes (default No) before the switch goes ahead; answering No returns early, so the
        /// render root is not invalidated. After a switch, collision highlights are recalculated,
        /// the verification state is reset, and the new configuration is verified when the setting
        /// is on.
        /// </summary>
        private void cbConfigs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Configuration cb = cbConfigs.Value as Configuration;

            IGdmlView ivc = Document.ActiveGdmlView;
            GdmlView gvc = ivc as GdmlView;
            
            int errCount = 0;
            int warnCount = 0;

            using (new Program.UpdateLock())
            {
                ivc.Highlight.Clear();
                if (CurrentConfig != cb)
                {
                    if (Settings.Default.VerifyOnChange_MD == DefaultableBoolean.True)
                    {
                        gvc.VerifyMachine();
                        gvc.GetValidationResults(out errCount, out warnCount);
                        if (errCount > 0 || warnCount > 0)
                        {
                            DialogResult dr = MessageBox.Show(Program.mainForm, 
                                Resources.MSG_ValidationConfigWarnings, 
                                Resources.AppName,
                                MessageBoxButtons.YesNo, 
                                (warnCount > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Warning), 
                                MessageBoxDefaultButton.Button2);
                            if (dr != DialogResult.Yes)
                                return;
                        }
                    }

                    CurrentConfig = cb;
                    document.RecalculateCollisionHighlights();

                    Document.VerificationState = VerificationState.Unknown;
                    if (Settings.Default.VerifyOnChange_MD == DefaultableBoolean.True)
                        gvc.VerifyMachine();
                }
            }
            Program.AddUpdateActions(UpdateActions.InvalidateRenderRoot);
        }

        /// <summary>
        /// List entry that carries a Configuration as its data value and shows its name.
        /// </summary>
        internal class ConfigurationItem : ValueListItem
        {
            public ConfigurationItem(Configuration configuration)
                : base(configuration, configuration.ConfigurationName)
            { }

            protected ConfigurationItem(object dataValue, string displayText) : base(dataValue, displayText)
            { }
        }

        /// <summary>
        /// List entry for Configuration.Empty. It does not derive from ConfigurationItem, so
        /// OfType&lt;ConfigurationItem&gt;() leaves it out.
        /// </summary>
        internal class ConfigurationNOItem : ValueListItem
        {
            public ConfigurationNOItem()
                : base(Configuration.Empty, Configuration.Empty.ConfigurationName)
            { }
        }

        /// <summary>
        /// Text typed into the combo that matches no entry renames the current configuration
        /// instead of raising a validation error.
        /// </summary>
        private void cbConfigs_ItemNotInList(object sender, Infragistics.Win.UltraWinEditors.ValidationErrorEventArgs e)
        {
            e.Beep = false;
            e.RetainFocus = false;
            CurrentConfig.ConfigurationName = e.InvalidText;
            Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
        }

        /// <summary>
        /// Enter moves focus away from the combo so the typed text is committed.
        /// </summary>
        private void cbConfigs_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                configTab.Focus();
        }

        private void configurationToolbarsManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {
        }

        private void cbConfigs_EditorButtonClick(object sender, EditorButtonEventArgs e)
        {
            if (e.Context == cbConfigs)
            {
                bool dd = cbConfigs.DropDown();
            }
        }

        /// <summary>
        /// Recomputes the view highlights from the selected rows. Each name is looked up by full
        /// node name; a name that is not found sets that side's error flag. In a pair, a node that
        /// contains the other marks the other side as an error. Found nodes are highlighted in the
        /// row's colours, and MultiSelect is set on the selected rows only when more than one is
        /// selected.
        /// </summary>
        private void treeViewObst_SelectionChanged(object sender, EventArgs e)
        {
            IGdmlView ig = Document.ActiveGdmlView;
            ig.Highlight.Clear();

            bool multi = treeViewObst.SelectedNodes.Count > 1;

            foreach (TreeNodeAdv tn in treeViewObst.AllNodes)
            {
                ObstTreeItem oti = tn.Tag as ObstTreeItem;
                if (oti != null)
                    oti.MultiSelect = false;
            }

            foreach (TreeNodeAdv tn in treeViewObst.SelectedNodes)
            {
                ObstTreeItem oti = tn.Tag as ObstTreeItem;
                if (oti != null)
                {
                    oti.MultiSelect = multi;

                    TN
                        nodeF = null,
                        nodeS = null;

                    VFindByName vfbt = new VFindByName();

                    oti.ErrorF = oti.ErrorS = false;
                    if (oti.NameF != null)
                        if (oti.NameF.Pair != null)
                            if (vfbt.Apply(ig.TreeNode, oti.NameF.FullNodeName, true, false, false, false))
                                nodeF = vfbt.FoundNode;
                            else
                                oti.ErrorF = true;

                    if (oti.NameS != null)
                        if (oti.NameS.Pair != null)
                            if (vfbt.Apply(ig.TreeNode, oti.NameS.FullNodeName, true, false, false, false))
                                nodeS = vfbt.FoundNode;
                            else
                                oti.ErrorS = true;

                    if (nodeF != null && nodeS != null)
                        if (nodeF != nodeS)
                        {
                            if (nodeF.ContainsNode(nodeS))
                                oti.ErrorS = true;
                            if (nodeS.ContainsNode(nodeF))
                                oti.ErrorF = true;
                        }

                    if (nodeF != null)
                    {
                        MachineNodeBase mb = nodeF.GetMachineNode();
                        if (mb != null)
                            ig.Highlight[mb] = new SColor(oti.ColorF);
                    }

                    if (nodeS != null)
                    {
                        MachineNodeBase mb = nodeS.GetMachineNode();
                        if (mb != null)
                            ig.Highlight[mb] = new SColor(oti.ColorS);
                    }
                }
            }
        }

        #region background: collision calculation

        /// <summary>
        /// Starts the permanent-collision run in the background; DoWork produces the obstacle list
        /// and waiter_RunWorkerCompleted stores it.
        /// </summary>
        private void btCalcPermColl_Click(object sender, EventArgs e)
        {
            BackgroundWaiter waiter = new BackgroundWaiter();
            waiter.RunWorkerCompleted += waiter_RunWorkerCompleted;
            waiter.Run(DoWork, this);
        }

        /// <summary>
        /// On error, the obstacles cleared at the start of DoWork are added back. Any result list
        /// is appended to Obstacles; this is the only point where the emptied list is refilled. The
        /// model is then refreshed and the collision and assembly data rebuilt.
        /// </summary>
        void waiter_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null && clearedObstacles != null)
                foreach (var obstacle in clearedObstacles)
                    CurrentConfig.CollisionData.Obstacles.Add(obstacle);
            var allAddedObstacles = e.Result as IEnumerable<_Obstacle>;
            if (allAddedObstacles != null)
                foreach (var obstacle in allAddedObstacles)
                    CurrentConfig.CollisionData.Obstacles.Add(obstacle);
            TreeModelObst model = treeViewObst.Model as TreeModelObst;
            model?.Refresh();
            UpdateCollisionData();
            UpdateAssemblyConfiguration();
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        private List<_Obstacle> clearedObstacles;

        /// <summary>
        /// Computes permanent collisions for the selected configuration. Old temporary names are
        /// cleared first, then every unnamed workpiece shape gets a fresh one so the machine API
        /// can report it by name. The document is saved to a temp file and reloaded as Gdml, and
        /// the API's permanent-collision layer is read. Each colliding pair becomes an
        /// ObstaclePair; temp names that appear in a pair are kept and all others are cleared
        /// again. When cbReplaceByPerm is unchecked, the result also carries the configuration's
        /// previous obstacles.
        /// </summary>
        private void DoWork(object sender_, DoWorkEventArgs e_)
        {
            TempNodeNameProvider tpnp = new TempNodeNameProvider();
            HashSet<string> whiteList = new HashSet<string>();
            List<_Obstacle> oldObstacles = new List<_Obstacle>();
            if (CurrentConfig != Configuration.Empty)
            {
                if (!cbReplaceByPerm.Checked)
                    oldObstacles = new List<_Obstacle>(CurrentConfig.CollisionData.Obstacles);
            }

            // Obstacles stays empty until the completion handler adds the result back. Any entry
            // kept from before lives in oldObstacles, and every cleared entry in clearedObstacles,
            // until then.
            clearedObstacles = new List<_Obstacle>(CurrentConfig.CollisionData.Obstacles);
            CurrentConfig.CollisionData.Obstacles.Clear();


            Gdml gdml;
            string tempFile = Path.GetTempFileName();

            try
            {

                tpnp.Accept(Document.RootNode, whiteList);

                tpnp.Accept(Document.RootNode, null);

                GdmlSaver gcf = new GdmlSaver(Document.RootNode);

                // GetTempFileName creates the file, so it is deleted before the save; the finally
                // block deletes it again whether loading succeeds or not.
                File.Delete(tempFile);
                gcf.SaveToFile(ref tempFile);
                gdml = Gdml.XOpenFromFile(tempFile);
            }
            finally
            {
                File.Delete(tempFile);
            }
            MachineDescription md = MachineDescription.XLoadFromGdml(gdml, Document.SelectedConfiguration.ConfigurationName);
            md.CalcPermanentCollisions = true;
            BrateTor.SimNCMachineApi.Machine ma = BrateTor.SimNCMachineApi.Machine.XCreate(md);

            uint layer = ma.XGetPermanentCollisionLayer();
            MachineNodeBase[] m1, m2;
            int errIndex;
            bool errCombi;
            EResult eres = ma.GetCollisionDataLayer(layer, out errIndex, out errCombi, out m1, out m2);

            // m1 and m2 are read as parallel arrays: entry i of each forms one colliding pair.
            for (int i = 0; i < m1.Length; i++)
            {
                string n1 = m1[i].XGetMachineNodeFullPathName();
                string n2 = m2[i].XGetMachineNodeFullPathName();
                string last;

                last = n1.Split(':').Last();
                if (last.StartsWith(TEMP_NODE_NAME_PREFIX))
                    whiteList.Add(last);

                last = n2.Split(':').Last();
                if (last.StartsWith(TEMP_NODE_NAME_PREFIX))
                    whiteList.Add(last);
                
                ObstaclePair op = new ObstaclePair { FirstNodeName = n1, SecondNodeName = n2 };

                oldObstacles.Add(op);

            }

            tpnp.Accept(Document.RootNode, whiteList);

            e_.Result = oldObstacles;

        }

        #endregion

        /// <summary>
        /// Keeps obstacle references valid across a node rename. Before renaming, every name used
        /// by an obstacle in any configuration is resolved to its node; after renaming, each stored
        /// name is replaced by that node's new FullNodeName. Names that did not resolve are left as
        /// they are. It returns true in every case.
        /// </summary>
        internal bool BeforeNodeRename(_Node node, string newName)
        {
            Dictionary<string, __Node> alleNodes = new Dictionary<string, __Node>();
            foreach (ConfigurationItem vlistitem in cbConfigs.ValueList.ValueListItems.OfType<ConfigurationItem>())
            {
                Configuration c = vlistitem.DataValue as Configuration;
                if (c!=null)
                    foreach (_Obstacle o in c.CollisionData.Obstacles)
                    {
                        Obstacle on = o as Obstacle;
                        if (on != null)
                            FindNode(alleNodes, on.NodeName);
                        ObstaclePair op = o as ObstaclePair;
                        if (op != null)
                        {
                            FindNode(alleNodes, op.FirstNodeName);
                            FindNode(alleNodes, op.SecondNodeName);
                        }
                    }
            }
            node.NodeName = newName;
            foreach (ConfigurationItem vlistitem in cbConfigs.ValueList.ValueListItems.OfType<ConfigurationItem>())
            {
                Configuration c = vlistitem.DataValue as Configuration;
                if (c != null)
                    foreach (_Obstacle o in c.CollisionData.Obstacles)
                    {
                        RenameNode(alleNodes, o);
                    }
            }
            return true;
        }

        private void RenameNode(Dictionary<string, __Node> nodes, _Obstacle _O)
        {
            Obstacle o = _O as Obstacle;
            if (o != null)
            {
                __Node vn;
                if (nodes.TryGetValue(o.NodeName, out vn))
                    o.NodeName = vn.FullNodeName;
            }
            ObstaclePair op = _O as ObstaclePair;
            if (op != null)
            {
                __Node vn;
                if (nodes.TryGetValue(op.FirstNodeName, out vn))
                    op.FirstNodeName = vn.FullNodeName;
                if (nodes.TryGetValue(op.SecondNodeName, out vn))
                    op.SecondNodeName = vn.FullNodeName;
            }
        }

        /// <summary>
        /// Resolves a name once and caches the node. A name that is not found is not stored and is
        /// looked up again on the next call.
        /// </summary>
        private void FindNode(Dictionary<string, __Node> nodes, string nodeName)
        {
            if (!nodes.ContainsKey(nodeName))
            {
                FindByName fbn = new FindByName();
                if (fbn.Apply(Document.RootNode, nodeName, true, false, true))
                    nodes[nodeName] = fbn.FoundNode;
            }
        }

        /// <summary>
        /// Shows the configuration pane, opens the collision tab and selects the row matching the
        /// obstacle, comparing names for a single Obstacle and both names for a pair. When several
        /// rows match, the last one wins; with no match the selection is cleared. When called from
        /// another thread, the work is posted to the UI thread with BeginInvoke.
        /// </summary>
        public void SelectObstacle(_Obstacle obst)
        {
            Infragistics.Win.UltraWinDock.DockablePaneBase pane = Program.mainForm.mainDockManager.PaneFromKey("configuration");
            Action del = () =>
            {
                pane.Show();
                bool eg = pane.Activate();

                configTab.SelectedTab = configTab.Tabs["tabCollisionData"];

                TreeNodeAdv tn = null;

                foreach (TreeNodeAdv nd in treeViewObst.AllNodes)
                {
                    ObstTreeItem oti = nd.Tag as ObstTreeItem;
                    if (oti != null)
                    {
                        Obstacle oo = obst as Obstacle;
                        if (oo != null)
                            if (oti.NameF.FullNodeName.Equals(oo.NodeName))
                                tn = nd;
                        ObstaclePair op = obst as ObstaclePair;
                        if (op != null)
                            if (oti.NameF.FullNodeName.Equals(op.FirstNodeName))
                                if (oti.NameS.FullNodeName.Equals(op.SecondNodeName))
                                    tn = nd;
                    }
                }
                treeViewObst.SelectedNode = tn;
                treeViewObst.Focus();
            };
            if (InvokeRequired)
                BeginInvoke(del);
            else
                del();
        }

        private void treeViewObst_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Ctrl+A arrives in KeyPress as character 0x01 and Escape as 0x1b.
            if (e.KeyChar == 0x01) // Ctrl-A
                treeViewObst.SelectAll();
            if (e.KeyChar == 0x1b) // Escape
                treeViewObst.ClearSelection();
        }

        private void treeViewObst_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                // Delete
                CMD_Invoke_CtxDeleteEntry(null);
        }

        private void cbPermToConf_CheckedChanged(object sender, EventArgs e)
        {

        }

        #region Dispose

        // overriden:
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Application.Idle is a static event, so without this unsubscribe the application
                // would keep a reference to the panel after it is disposed.
                Application.Idle -= ApplicationOnIdle;
                if (cbConfigs != null)
                {
                    cbConfigs.Dispose();
                    cbConfigs = null;
                }

                // The models are detached before the trees are disposed so the trees drop their
                // references to the document data first.
                assemblyTree.Model = null;
                treeViewObst.Model = null;

                if (assemblyTree != null)
                {
                    assemblyTree.Dispose();
                    assemblyTree = null;
                }

                if (treeViewObst != null)
                {
                    treeViewObst.Dispose();
                    treeViewObst = null;
                }

                if (components != null)
                {
                    components.Dispose();
                    components = null;
                }

                if (italicFont != null)
                {
                    italicFont.Dispose();
                    italicFont = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer-generated layout. It builds the toolbar and its tools with the keys that the
        /// reflection dispatch and the context menu use, the two tabs keyed "tabAssembly" and
        /// "tabCollisionData", and both trees with their columns and node controls. cbReplaceByPerm
        /// and cbPermToConf are bound two-way to Settings.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationPanel));
            DropDownEditorButton dropDownEditorButton1 = new DropDownEditorButton();
            UltraToolbar ultraToolbar1 = new UltraToolbar("Configuration");
            StateButtonTool btnVerifyOnChange = new StateButtonTool("btnVerifyOnChange", "");
            LabelTool lblConfigurations = new LabelTool("lblConfigurations");
            ControlContainerTool ctnCombos = new ControlContainerTool("ctnCombos");
            ButtonTool btnManage = new ButtonTool("btnManage");
            PopupMenuTool ctxCollisionData = new PopupMenuTool("ctxCollisionData");
            ButtonTool btnVerifyMachine = new ButtonTool("btnVerifyMachine");
            ButtonTool btnManage1 = new ButtonTool("btnManage");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            ButtonTool btnExportMachine = new ButtonTool("btnExportMachine");
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            PopupMenuTool popupMenuTool1 = new PopupMenuTool("ctxCollisionData");
            ButtonTool ctxClearField = new ButtonTool("ctxClearField");
            ButtonTool ctxDeleteEntry = new ButtonTool("ctxDeleteEntry");
            ButtonTool ctxDeleteAllEntries = new ButtonTool("ctxDeleteAllEntries");
            ButtonTool ctxClearField1 = new ButtonTool("ctxClearField");
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            ButtonTool ctxDeleteEntry1 = new ButtonTool("ctxDeleteEntry");
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            ButtonTool ctxDeleteAllEntries1 = new ButtonTool("ctxDeleteAllEntries");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            LabelTool lblConfigurations1 = new LabelTool("lblConfigurations");
            ControlContainerTool cbbConfigs = new ControlContainerTool("ctnCombos");
            ButtonTool btnVerifyMachine1 = new ButtonTool("btnVerifyMachine");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            ButtonTool btnMoveToConfiguration1 = new ButtonTool("btnMoveToConfiguration");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            StateButtonTool btnVerifyOnChange1 = new StateButtonTool("btnVerifyOnChange", "");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            UltraTab ultraTab1 = new UltraTab();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            UltraTab ultraTab2 = new UltraTab();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            tabPageAssembly = new UltraTabPageControl();
            cbConfigs = new UltraComboEditor();
            assemblyTree = new TreeViewAdv();
            tcSId = new TreeColumn();
            tcSRefName = new TreeColumn();
            tcSRefFile = new TreeColumn();
            ncSIcon = new NodeIcon();
            ncSId = new NodeTextBox();
            ncSRefName = new NodeComboBox();
            ncSRefFile = new NodeFilename();
            tabPageCollisionData = new UltraTabPageControl();
            panel = new UltraPanel();
            treeViewObst = new TreeViewAdv();
            tcObstFirst = new TreeColumn();
            tcObstSecond = new TreeColumn();
            ncC2IconF = new NodeIcon();
            ncC2NameF = new NodeTextBox();
            ncC2IconS = new NodeIcon();
            ncC2NameS = new NodeTextBox();
            gbTools = new UltraGroupBox();
            gpPermColl = new GroupBox();
            cbReplaceByPerm = new CheckBox();
            cbPermToConf = new CheckBox();
            btCalcPermColl = new UltraButton();
            gbLayers = new UltraGroupBox();
            cbCollisionLayers = new UltraComboEditor();
            gbMode = new UltraGroupBox();
            rbObstaclesAdd = new RadioButton();
            rbObstaclesRem = new RadioButton();
            tcDragName = new TreeColumn();
            ncC1Icon = new NodeIcon();
            ncC1Name = new NodeTextBox();
            tcANodeName = new TreeColumn();
            tcAAlias = new TreeColumn();
            _ConfigurationPanel_Toolbars_Dock_Area_Left = new UltraToolbarsDockArea();
            configurationToolbarsManager = new UltraToolbarsManager(components);
            _ConfigurationPanel_Toolbars_Dock_Area_Right = new UltraToolbarsDockArea();
            _ConfigurationPanel_Toolbars_Dock_Area_Top = new UltraToolbarsDockArea();
            _ConfigurationPanel_Toolbars_Dock_Area_Bottom = new UltraToolbarsDockArea();
            configTab = new UltraTabControl();
            tabPageShared = new UltraTabSharedControlsPage();
            tabPageAssembly.SuspendLayout();
            ((ISupportInitialize)cbConfigs).BeginInit();
            tabPageCollisionData.SuspendLayout();
            panel.ClientArea.SuspendLayout();
            panel.SuspendLayout();
            ((ISupportInitialize)gbTools).BeginInit();
            gbTools.SuspendLayout();
            gpPermColl.SuspendLayout();
            ((ISupportInitialize)gbLayers).BeginInit();
            gbLayers.SuspendLayout();
            ((ISupportInitialize)cbCollisionLayers).BeginInit();
            ((ISupportInitialize)gbMode).BeginInit();
            gbMode.SuspendLayout();
            ((ISupportInitialize)configurationToolbarsManager).BeginInit();
            ((ISupportInitialize)configTab).BeginInit();
            configTab.SuspendLayout();
            SuspendLayout();
            // 
            // tabPageAssembly
            // 
            resources.ApplyResources(tabPageAssembly, "tabAssembly");
            tabPageAssembly.Controls.Add(cbConfigs);
            tabPageAssembly.Controls.Add(assemblyTree);
            tabPageAssembly.Name = "tabAssembly";
            // 
            // cbConfigs
            // 
            resources.ApplyResources(cbConfigs, "cbConfigs");
            resources.ApplyResources(dropDownEditorButton1, "dropDownEditorButton1");
            cbConfigs.ButtonsLeft.Add(dropDownEditorButton1);
            cbConfigs.DisplayStyle = EmbeddableElementDisplayStyle.Office2007;
            cbConfigs.DropDownResizeHandleStyle = DropDownResizeHandleStyle.DiagonalResize;
            cbConfigs.Name = "cbConfigs";
            cbConfigs.ItemNotInList += cbConfigs_ItemNotInList;
            cbConfigs.SelectionChangeCommitted += cbConfigs_SelectionChangeCommitted;
            cbConfigs.EditorButtonClick += cbConfigs_EditorButtonClick;
            cbConfigs.KeyPress += cbConfigs_KeyPress;
            // 
            // assemblyTree
            // 
            resources.ApplyResources(assemblyTree, "assemblyTree");
            assemblyTree.AlwaysShowSelection = true;
            assemblyTree.BackColor = SystemColors.Window;
            assemblyTree.BorderStyle = BorderStyle.None;
            assemblyTree.Columns.Add(tcSId);
            assemblyTree.Columns.Add(tcSRefName);
            assemblyTree.Columns.Add(tcSRefFile);
            assemblyTree.DefaultToolTipProvider = null;
            assemblyTree.DragDropMarkColor = Color.Black;
            assemblyTree.FirstVisibleRow = 0;
            assemblyTree.GridLineStyle = GridLineStyle.Vertical;
            assemblyTree.LineColor = SystemColors.ControlDark;
            assemblyTree.Model = null;
            assemblyTree.Name = "assemblyTree";
            assemblyTree.NodeControls.Add(ncSIcon);
            assemblyTree.NodeControls.Add(ncSId);
            assemblyTree.NodeControls.Add(ncSRefName);
            assemblyTree.NodeControls.Add(ncSRefFile);
            assemblyTree.SelectedNode = null;
            assemblyTree.UseColumns = true;
            // 
            // tcSId
            // 
            resources.ApplyResources(tcSId, "tcSId");
            tcSId.SortOrder = SortOrder.None;
            // 
            // tcSRefName
            // 
            resources.ApplyResources(tcSRefName, "tcSRefName");
            tcSRefName.SortOrder = SortOrder.None;
            // 
            // tcSRefFile
            // 
            resources.ApplyResources(tcSRefFile, "tcSRefFile");
            tcSRefFile.SortOrder = SortOrder.None;
            // 
            // ncSIcon
            // 
            ncSIcon.DataPropertyName = "Icon";
            ncSIcon.LeftMargin = 1;
            ncSIcon.ParentColumn = tcSId;
            // 
            // ncSId
            // 
            ncSId.DataPropertyName = "Id";
            ncSId.IncrementalSearchEnabled = true;
            ncSId.LeftMargin = 3;
            ncSId.ParentColumn = tcSId;
            ncSId.Trimming = StringTrimming.Character;
            // 
            // ncSRefName
            // 
            ncSRefName.DataPropertyName = "RefName";
            ncSRefName.IncrementalSearchEnabled = true;
            ncSRefName.LeftMargin = 3;
            ncSRefName.ParentColumn = tcSRefName;
            ncSRefName.Trimming = StringTrimming.Character;
            // 
            // ncSRefFile
            // 
            ncSRefFile.DataPropertyName = "RefFile";
            ncSRefFile.IncrementalSearchEnabled = true;
            ncSRefFile.LeftMargin = 3;
            ncSRefFile.ParentColumn = tcSRefFile;
            ncSRefFile.Trimming = StringTrimming.Character;
            // 
            // tabPageCollisionData
            // 
            resources.ApplyResources(tabPageCollisionData, "tabCollisionData");
            tabPageCollisionData.Controls.Add(panel);
            tabPageCollisionData.Controls.Add(gbTools);
            tabPageCollisionData.Name = "tabCollisionData";
            // 
            // panel
            // 
            resources.ApplyResources(panel, "panel");
            // 
            // panel.ClientArea
            // 
            resources.ApplyResources(panel.ClientArea, "panel.ClientArea");
            panel.ClientArea.Controls.Add(treeViewObst);
            panel.Name = "panel";
            // 
            // treeViewObst
            // 
            resources.ApplyResources(treeViewObst, "treeViewObst");
            treeViewObst.AllowColumnResize = false;
            treeViewObst.AllowDrop = true;
            treeViewObst.AlwaysShowSelection = true;
            treeViewObst.BackColor = SystemColors.Window;
            treeViewObst.BorderStyle = BorderStyle.None;
            treeViewObst.Columns.Add(tcObstFirst);
            treeViewObst.Columns.Add(tcObstSecond);
            configurationToolbarsManager.SetContextMenuUltra(treeViewObst, "ctxCollisionData");
            treeViewObst.DefaultToolTipProvider = null;
            treeViewObst.DragDropMarkColor = Color.Black;
            treeViewObst.FirstVisibleRow = 0;
            treeViewObst.GridLineStyle = GridLineStyle.HorizontalAndVertical;
            treeViewObst.HighlightDropPosition = false;
            treeViewObst.LineColor = SystemColors.ControlDark;
            treeViewObst.Model = null;
            treeViewObst.Name = "treeViewObst";
            treeViewObst.NodeControls.Add(ncC2IconF);
            treeViewObst.NodeControls.Add(ncC2NameF);
            treeViewObst.NodeControls.Add(ncC2IconS);
            treeViewObst.NodeControls.Add(ncC2NameS);
            treeViewObst.SelectedNode = null;
            treeViewObst.SelectionMode = TreeSelectionMode.MultiSameParent;
            treeViewObst.ShowLines = false;
            treeViewObst.ShowNodeToolTips = true;
            treeViewObst.ShowPlusMinus = false;
            treeViewObst.UseColumns = true;
            treeViewObst.SelectionChanged += treeViewObst_SelectionChanged;
            treeViewObst.DragDrop += treeViewObst_DragDrop;
            treeViewObst.DragOver += treeViewObst_DragOver;
            treeViewObst.KeyPress += treeViewObst_KeyPress;
            treeViewObst.PreviewKeyDown += treeViewObst_PreviewKeyDown;
            treeViewObst.Resize += treeViewObst_Resize;
            // 
            // tcObstFirst
            // 
            resources.ApplyResources(tcObstFirst, "tcObstFirst");
            tcObstFirst.SortOrder = SortOrder.None;
            // 
            // tcObstSecond
            // 
            resources.ApplyResources(tcObstSecond, "tcObstSecond");
            tcObstSecond.SortOrder = SortOrder.None;
            // 
            // ncC2IconF
            // 
            ncC2IconF.DataPropertyName = "IconF";
            ncC2IconF.LeftMargin = 1;
            ncC2IconF.ParentColumn = tcObstFirst;
            // 
            // ncC2NameF
            // 
            ncC2NameF.DataPropertyName = "NameF";
            ncC2NameF.IncrementalSearchEnabled = true;
            ncC2NameF.LeftMargin = 3;
            ncC2NameF.ParentColumn = tcObstFirst;
            ncC2NameF.Trimming = StringTrimming.Character;
            // 
            // ncC2IconS
            // 
            ncC2IconS.DataPropertyName = "IconS";
            ncC2IconS.LeftMargin = 1;
            ncC2IconS.ParentColumn = tcObstSecond;
            // 
            // ncC2NameS
            // 
            ncC2NameS.DataPropertyName = "NameS";
            ncC2NameS.IncrementalSearchEnabled = true;
            ncC2NameS.LeftMargin = 3;
            ncC2NameS.ParentColumn = tcObstSecond;
            ncC2NameS.Trimming = StringTrimming.Character;
            // 
            // gbTools
            // 
            resources.ApplyResources(gbTools, "gbTools");
            gbTools.Controls.Add(gpPermColl);
            gbTools.Controls.Add(gbLayers);
            gbTools.Controls.Add(gbMode);
            gbTools.Name = "gbTools";
            // 
            // gpPermColl
            // 
            resources.ApplyResources(gpPermColl, "gpPermColl");
            gpPermColl.Controls.Add(cbReplaceByPerm);
            gpPermColl.Controls.Add(cbPermToConf);
            gpPermColl.Controls.Add(btCalcPermColl);
            gpPermColl.Name = "gpPermColl";
            gpPermColl.TabStop = false;
            // 
            // cbReplaceByPerm
            // 
            resources.ApplyResources(cbReplaceByPerm, "cbReplaceByPerm");
            cbReplaceByPerm.Checked = Settings.Default.ReplaceByPerm;
            cbReplaceByPerm.CheckState = CheckState.Checked;
            cbReplaceByPerm.DataBindings.Add(new Binding("Checked", Settings.Default, "ReplaceByPerm", true, DataSourceUpdateMode.OnPropertyChanged));
            cbReplaceByPerm.Name = "cbReplaceByPerm";
            cbReplaceByPerm.UseVisualStyleBackColor = true;
            // 
            // cbPermToConf
            // 
            resources.ApplyResources(cbPermToConf, "cbPermToConf");
            cbPermToConf.Checked = Settings.Default.PermToConf;
            cbPermToConf.CheckState = CheckState.Checked;
            cbPermToConf.DataBindings.Add(new Binding("Checked", Settings.Default, "PermToConf", true, DataSourceUpdateMode.OnPropertyChanged));
            cbPermToConf.Name = "cbPermToConf";
            cbPermToConf.UseVisualStyleBackColor = true;
            cbPermToConf.CheckedChanged += cbPermToConf_CheckedChanged;
            // 
            // btCalcPermColl
            // 
            resources.ApplyResources(btCalcPermColl, "btCalcPermColl");
            btCalcPermColl.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsVistaButton;
            btCalcPermColl.Name = "btCalcPermColl";
            btCalcPermColl.UseOsThemes = DefaultableBoolean.False;
            btCalcPermColl.Click += btCalcPermColl_Click;
            // 
            // gbLayers
            // 
            resources.ApplyResources(gbLayers, "gbLayers");
            gbLayers.Controls.Add(cbCollisionLayers);
            gbLayers.Name = "gbLayers";
            // 
            // cbCollisionLayers
            // 
            resources.ApplyResources(cbCollisionLayers, "cbCollisionLayers");
            cbCollisionLayers.DropDownResizeHandleStyle = DropDownResizeHandleStyle.None;
            cbCollisionLayers.DropDownStyle = DropDownStyle.DropDownList;
            cbCollisionLayers.Name = "cbCollisionLayers";
            // 
            // gbMode
            // 
            resources.ApplyResources(gbMode, "gbMode");
            gbMode.Controls.Add(rbObstaclesAdd);
            gbMode.Controls.Add(rbObstaclesRem);
            gbMode.Name = "gbMode";
            // 
            // rbObstaclesAdd
            // 
            resources.ApplyResources(rbObstaclesAdd, "rbObstaclesAdd");
            rbObstaclesAdd.Checked = true;
            rbObstaclesAdd.Name = "rbObstaclesAdd";
            rbObstaclesAdd.TabStop = true;
            rbObstaclesAdd.UseVisualStyleBackColor = true;
            rbObstaclesAdd.CheckedChanged += mode_CheckedChanged;
            // 
            // rbObstaclesRem
            // 
            resources.ApplyResources(rbObstaclesRem, "rbObstaclesRem");
            rbObstaclesRem.Name = "rbObstaclesRem";
            rbObstaclesRem.UseVisualStyleBackColor = true;
            // 
            // tcDragName
            // 
            resources.ApplyResources(tcDragName, "tcDragName");
            tcDragName.SortOrder = SortOrder.None;
            // 
            // ncC1Icon
            // 
            ncC1Icon.DataPropertyName = "Icon";
            ncC1Icon.LeftMargin = 1;
            ncC1Icon.ParentColumn = tcDragName;
            // 
            // ncC1Name
            // 
            ncC1Name.DataPropertyName = "Name";
            ncC1Name.EditEnabled = false;
            ncC1Name.IncrementalSearchEnabled = true;
            ncC1Name.LeftMargin = 3;
            ncC1Name.ParentColumn = tcDragName;
            ncC1Name.Trimming = StringTrimming.Character;
            // 
            // tcANodeName
            // 
            resources.ApplyResources(tcANodeName, "tcANodeName");
            tcANodeName.SortOrder = SortOrder.None;
            // 
            // tcAAlias
            // 
            resources.ApplyResources(tcAAlias, "tcAAlias");
            tcAAlias.SortOrder = SortOrder.None;
            // 
            // _ConfigurationPanel_Toolbars_Dock_Area_Left
            // 
            resources.ApplyResources(_ConfigurationPanel_Toolbars_Dock_Area_Left, "_ConfigurationPanel_Toolbars_Dock_Area_Left");
            _ConfigurationPanel_Toolbars_Dock_Area_Left.AccessibleRole = AccessibleRole.Grouping;
            _ConfigurationPanel_Toolbars_Dock_Area_Left.BackColor = Color.FromArgb(191, 219, 255);
            _ConfigurationPanel_Toolbars_Dock_Area_Left.DockedPosition = DockedPosition.Left;
            _ConfigurationPanel_Toolbars_Dock_Area_Left.ForeColor = SystemColors.ControlText;
            _ConfigurationPanel_Toolbars_Dock_Area_Left.Name = "_ConfigurationPanel_Toolbars_Dock_Area_Left";
            _ConfigurationPanel_Toolbars_Dock_Area_Left.ToolbarsManager = configurationToolbarsManager;
            // 
            // configurationToolbarsManager
            // 
            configurationToolbarsManager.DesignerFlags = 1;
            configurationToolbarsManager.DockWithinContainer = this;
            configurationToolbarsManager.LockToolbars = true;
            configurationToolbarsManager.MdiMergeable = false;
            configurationToolbarsManager.ShowFullMenusDelay = 500;
            configurationToolbarsManager.Style = ToolbarStyle.Office2007;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            resources.ApplyResources(ultraToolbar1, "ultraToolbar1");
            ctnCombos.CanSetWidth = true;
            ctnCombos.ControlName = "cbConfigs";
            ctnCombos.InstanceProps.Width = 151;
            ultraToolbar1.NonInheritedTools.AddRange(new ToolBase[] {
            btnVerifyOnChange,
            lblConfigurations,
            ctnCombos,
            btnManage,
            ctxCollisionData,
            btnVerifyMachine});
            ultraToolbar1.Settings.AllowCustomize = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockBottom = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockLeft = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockRight = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowDockTop = DefaultableBoolean.True;
            ultraToolbar1.Settings.AllowFloating = DefaultableBoolean.False;
            ultraToolbar1.Settings.AllowHiding = DefaultableBoolean.False;
            ultraToolbar1.Settings.FillEntireRow = DefaultableBoolean.True;
            ultraToolbar1.Settings.GrabHandleStyle = GrabHandleStyle.None;
            configurationToolbarsManager.Toolbars.AddRange(new UltraToolbar[] {
            ultraToolbar1});
            configurationToolbarsManager.ToolbarSettings.AllowCustomize = DefaultableBoolean.False;
            appearance1.Image = Resources.Configs32;
            resources.ApplyResources(appearance1, "appearance1");
            btnManage1.SharedPropsInternal.AppearancesLarge.Appearance = appearance1;
            appearance2.Image = Resources.Configs16;
            resources.ApplyResources(appearance2, "appearance2");
            btnManage1.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            resources.ApplyResources(btnManage1.SharedPropsInternal, "btnManage1.SharedPropsInternal");
            btnManage1.SharedPropsInternal.ShowInCustomizer = false;
            btnManage1.ForceApplyResources = "";
            appearance3.Image = Resources.Export32;
            resources.ApplyResources(appearance3, "appearance3");
            btnExportMachine.SharedPropsInternal.AppearancesLarge.Appearance = appearance3;
            appearance4.Image = Resources.Export16;
            resources.ApplyResources(appearance4, "appearance4");
            btnExportMachine.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            resources.ApplyResources(btnExportMachine.SharedPropsInternal, "btnExportMachine.SharedPropsInternal");
            btnExportMachine.SharedPropsInternal.ShowInCustomizer = false;
            btnExportMachine.ForceApplyResources = "";
            resources.ApplyResources(popupMenuTool1.SharedPropsInternal, "ctxCollisionData.SharedPropsInternal");
            popupMenuTool1.SharedPropsInternal.Visible = false;
            ctxDeleteAllEntries.InstanceProps.IsFirstInGroup = true;
            popupMenuTool1.Tools.AddRange(new ToolBase[] {
            ctxClearField,
            ctxDeleteEntry,
            ctxDeleteAllEntries});
            popupMenuTool1.ForceApplyResources = "";
            appearance5.Image = Resources.ClearField32;
            resources.ApplyResources(appearance5, "appearance5");
            ctxClearField1.SharedPropsInternal.AppearancesLarge.Appearance = appearance5;
            appearance6.Image = Resources.ClearField16;
            resources.ApplyResources(appearance6, "appearance6");
            ctxClearField1.SharedPropsInternal.AppearancesSmall.Appearance = appearance6;
            resources.ApplyResources(ctxClearField1.SharedPropsInternal, "ctxClearField2.SharedPropsInternal");
            ctxClearField1.ForceApplyResources = "";
            appearance7.Image = Resources.Delete32;
            resources.ApplyResources(appearance7, "appearance7");
            ctxDeleteEntry1.SharedPropsInternal.AppearancesLarge.Appearance = appearance7;
            appearance8.Image = Resources.Delete16;
            resources.ApplyResources(appearance8, "appearance8");
            ctxDeleteEntry1.SharedPropsInternal.AppearancesSmall.Appearance = appearance8;
            resources.ApplyResources(ctxDeleteEntry1.SharedPropsInternal, "ctxDeleteEntry2.SharedPropsInternal");
            ctxDeleteEntry1.ForceApplyResources = "";
            appearance9.Image = Resources.DeleteAll32;
            resources.ApplyResources(appearance9, "appearance9");
            ctxDeleteAllEntries1.SharedPropsInternal.AppearancesLarge.Appearance = appearance9;
            appearance10.Image = Resources.DeleteAll16;
            resources.ApplyResources(appearance10, "appearance10");
            ctxDeleteAllEntries1.SharedPropsInternal.AppearancesSmall.Appearance = appearance10;
            resources.ApplyResources(ctxDeleteAllEntries1.SharedPropsInternal, "ctxDeleteAllEntries2.SharedPropsInternal");
            ctxDeleteAllEntries1.ForceApplyResources = "";
            resources.ApplyResources(lblConfigurations1.SharedPropsInternal, "lblConfigurations.SharedPropsInternal");
            lblConfigurations1.SharedPropsInternal.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
            lblConfigurations1.ForceApplyResources = "";
            cbbConfigs.CanSetWidth = true;
            cbbConfigs.ControlName = "cbConfigs";
            resources.ApplyResources(cbbConfigs.SharedPropsInternal, "cbbConfigs.SharedPropsInternal");
            cbbConfigs.SharedPropsInternal.Spring = true;
            cbbConfigs.SharedPropsInternal.Width = 151;
            cbbConfigs.ForceApplyResources = "";
            appearance13.Image = Resources.VerifyMachine32;
            resources.ApplyResources(appearance13, "appearance13");
            btnVerifyMachine1.SharedPropsInternal.AppearancesLarge.Appearance = appearance13;
            appearance14.Image = Resources.VerifyMachine16;
            resources.ApplyResources(appearance14, "appearance14");
            btnVerifyMachine1.SharedPropsInternal.AppearancesSmall.Appearance = appearance14;
            resources.ApplyResources(btnVerifyMachine1.SharedPropsInternal, "btnVerifyMachine1.SharedPropsInternal");
            btnVerifyMachine1.ForceApplyResources = "";
            appearance15.Image = Resources.SaveToConfig32;
            resources.ApplyResources(appearance15, "appearance15");
            btnMoveToConfiguration1.SharedPropsInternal.AppearancesLarge.Appearance = appearance15;
            appearance16.Image = Resources.SaveToConfig16;
            resources.ApplyResources(appearance16, "appearance16");
            btnMoveToConfiguration1.SharedPropsInternal.AppearancesSmall.Appearance = appearance16;
            resources.ApplyResources(btnMoveToConfiguration1.SharedPropsInternal, "btnMoveToConfiguration1.SharedPropsInternal");
            btnMoveToConfiguration1.ForceApplyResources = "";
            appearance17.Image = Resources.Validate32;
            resources.ApplyResources(appearance17, "appearance17");
            btnVerifyOnChange1.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = Resources.Validate16;
            resources.ApplyResources(appearance18, "appearance18");
            btnVerifyOnChange1.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            resources.ApplyResources(btnVerifyOnChange1.SharedPropsInternal, "btnVerifyOnChange1.SharedPropsInternal");
            btnVerifyOnChange1.ForceApplyResources = "";
            configurationToolbarsManager.Tools.AddRange(new ToolBase[] {
            btnManage1,
            btnExportMachine,
            popupMenuTool1,
            ctxClearField1,
            ctxDeleteEntry1,
            ctxDeleteAllEntries1,
            lblConfigurations1,
            cbbConfigs,
            btnVerifyMachine1,
            btnMoveToConfiguration1,
            btnVerifyOnChange1});
            configurationToolbarsManager.BeforeShortcutKeyProcessed += configurationToolbarsManager_BeforeShortcutKeyProcessed;
            configurationToolbarsManager.ToolClick += configurationToolbarsManager_ToolClick;
            // 
            // _ConfigurationPanel_Toolbars_Dock_Area_Right
            // 
            resources.ApplyResources(_ConfigurationPanel_Toolbars_Dock_Area_Right, "_ConfigurationPanel_Toolbars_Dock_Area_Right");
            _ConfigurationPanel_Toolbars_Dock_Area_Right.AccessibleRole = AccessibleRole.Grouping;
            _ConfigurationPanel_Toolbars_Dock_Area_Right.BackColor = Color.FromArgb(191, 219, 255);
            _ConfigurationPanel_Toolbars_Dock_Area_Right.DockedPosition = DockedPosition.Right;
            _ConfigurationPanel_Toolbars_Dock_Area_Right.ForeColor = SystemColors.ControlText;
            _ConfigurationPanel_Toolbars_Dock_Area_Right.Name = "_ConfigurationPanel_Toolbars_Dock_Area_Right";
            _ConfigurationPanel_Toolbars_Dock_Area_Right.ToolbarsManager = configurationToolbarsManager;
            // 
            // _ConfigurationPanel_Toolbars_Dock_Area_Top
            // 
            resources.ApplyResources(_ConfigurationPanel_Toolbars_Dock_Area_Top, "_ConfigurationPanel_Toolbars_Dock_Area_Top");
            _ConfigurationPanel_Toolbars_Dock_Area_Top.AccessibleRole = AccessibleRole.Grouping;
            _ConfigurationPanel_Toolbars_Dock_Area_Top.BackColor = Color.FromArgb(191, 219, 255);
            _ConfigurationPanel_Toolbars_Dock_Area_Top.DockedPosition = DockedPosition.Top;
            _ConfigurationPanel_Toolbars_Dock_Area_Top.ForeColor = SystemColors.ControlText;
            _ConfigurationPanel_Toolbars_Dock_Area_Top.Name = "_ConfigurationPanel_Toolbars_Dock_Area_Top";
            _ConfigurationPanel_Toolbars_Dock_Area_Top.ToolbarsManager = configurationToolbarsManager;
            // 
            // _ConfigurationPanel_Toolbars_Dock_Area_Bottom
            // 
            resources.ApplyResources(_ConfigurationPanel_Toolbars_Dock_Area_Bottom, "_ConfigurationPanel_Toolbars_Dock_Area_Bottom");
            _ConfigurationPanel_Toolbars_Dock_Area_Bottom.AccessibleRole = AccessibleRole.Grouping;
            _ConfigurationPanel_Toolbars_Dock_Area_Bottom.BackColor = Color.FromArgb(191, 219, 255);
            _ConfigurationPanel_Toolbars_Dock_Area_Bottom.DockedPosition = DockedPosition.Bottom;
            _ConfigurationPanel_Toolbars_Dock_Area_Bottom.ForeColor = SystemColors.ControlText;
            _ConfigurationPanel_Toolbars_Dock_Area_Bottom.Name = "_ConfigurationPanel_Toolbars_Dock_Area_Bottom";
            _ConfigurationPanel_Toolbars_Dock_Area_Bottom.ToolbarsManager = configurationToolbarsManager;
            // 
            // configTab
            // 
            resources.ApplyResources(configTab, "configTab");
            configTab.Controls.Add(tabPageShared);
            configTab.Controls.Add(tabPageAssembly);
            configTab.Controls.Add(tabPageCollisionData);
            configTab.Name = "configTab";
            configTab.SharedControlsPage = tabPageShared;
            appearance24.Image = Resources.Assembly16;
            resources.ApplyResources(appearance24, "appearance24");
            ultraTab1.Appearance = appearance24;
            ultraTab1.Key = "tabAssembly";
            ultraTab1.TabPage = tabPageAssembly;
            resources.ApplyResources(ultraTab1, "ultraTab1");
            ultraTab1.ForceApplyResources = "";
            appearance23.Image = ALDATO.Properties.Resources.Collision16;
            resources.ApplyResources(appearance23, "appearance23");
            ultraTab2.Appearance = appearance23;
            ultraTab2.Key = "tabCollisionData";
            ultraTab2.TabPage = tabPageCollisionData;
            resources.ApplyResources(ultraTab2, "ultraTab2");
            ultraTab2.ForceApplyResources = "";
            configTab.Tabs.AddRange(new UltraTab[] {
            ultraTab1,
            ultraTab2});
            configTab.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.Office2007;
            // 
            // tabPageShared
            // 
            resources.ApplyResources(tabPageShared, "tabPageShared");
            tabPageShared.Name = "tabPageShared";
            // 
            // ConfigurationPanel
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(configTab);
            Controls.Add(_ConfigurationPanel_Toolbars_Dock_Area_Left);
            Controls.Add(_ConfigurationPanel_Toolbars_Dock_Area_Right);
            Controls.Add(_ConfigurationPanel_Toolbars_Dock_Area_Bottom);
            Controls.Add(_ConfigurationPanel_Toolbars_Dock_Area_Top);
            Name = "ConfigurationPanel";
            tabPageAssembly.ResumeLayout(false);
            tabPageAssembly.PerformLayout();
            ((ISupportInitialize)cbConfigs).EndInit();
            tabPageCollisionData.ResumeLayout(false);
            panel.ClientArea.ResumeLayout(false);
            panel.ResumeLayout(false);
            ((ISupportInitialize)gbTools).EndInit();
            gbTools.ResumeLayout(false);
            gpPermColl.ResumeLayout(false);
            gpPermColl.PerformLayout();
            ((ISupportInitialize)gbLayers).EndInit();
            gbLayers.ResumeLayout(false);
            gbLayers.PerformLayout();
            ((ISupportInitialize)cbCollisionLayers).EndInit();
            ((ISupportInitialize)gbMode).EndInit();
            gbMode.ResumeLayout(false);
            gbMode.PerformLayout();
            ((ISupportInitialize)configurationToolbarsManager).EndInit();
            ((ISupportInitialize)configTab).EndInit();
            configTab.ResumeLayout(false);
            ResumeLayout(false);
        }


        #endregion

        #region controls

        /// <summary>
        /// Internal so code outside the panel can reach the toolbar tools.
        /// </summary>
        internal UltraToolbarsManager configurationToolbarsManager;
        private UltraTabPageControl tabPageAssembly;
        private UltraTabPageControl tabPageCollisionData;
        private TreeViewAdv assemblyTree;
        private TreeColumn tcSId;
        private TreeColumn tcSRefName;
        private TreeColumn tcSRefFile;
        private NodeIcon ncSIcon;
        private NodeTextBox ncSId;
        private NodeComboBox ncSRefName;
        private NodeFilename ncSRefFile;
        private UltraPanel panel;
        private TreeViewAdv treeViewObst;
        private UltraGroupBox gbTools;
        private RadioButton rbObstaclesRem;
        private RadioButton rbObstaclesAdd;
        private TreeColumn tcDragName;
        private NodeIcon ncC1Icon;
        private NodeTextBox ncC1Name;
        private TreeColumn tcANodeName;
        private TreeColumn tcAAlias;
        private TreeColumn tcObstFirst;
        private TreeColumn tcObstSecond;
        private NodeIcon ncC2IconF;
        private NodeTextBox ncC2NameF;
        private NodeIcon ncC2IconS;
        private NodeTextBox ncC2NameS;
        private UltraComboEditor cbConfigs;
        private UltraGroupBox gbMode;
        private UltraGroupBox gbLayers;
        private UltraComboEditor cbCollisionLayers;
        private UltraButton btCalcPermColl;
        private GroupBox gpPermColl;
        private CheckBox cbPermToConf;
        private CheckBox cbReplaceByPerm;
        /// <summary>
        /// Gates editing in UpdateConfigurationPanel: when false, the tabs are hidden and disabled
        /// and the combo becomes pick-only.
        /// </summary>
        private bool mayEdit = true;

        #endregion

        #region members

        /// <summary>
        /// The edited document. It is set through the Document property and read by CurrentConfig.
        /// </summary>
        private GdmlDocument document;

        private IContainer components;
        private UltraTabSharedControlsPage tabPageShared;
        private UltraToolbarsDockArea _ConfigurationPanel_Toolbars_Dock_Area_Left;
        private UltraToolbarsDockArea _ConfigurationPanel_Toolbars_Dock_Area_Right;
        private UltraToolbarsDockArea _ConfigurationPanel_Toolbars_Dock_Area_Top;
        private UltraToolbarsDockArea _ConfigurationPanel_Toolbars_Dock_Area_Bottom;
        private UltraTabControl configTab;

        #endregion
    }
}
