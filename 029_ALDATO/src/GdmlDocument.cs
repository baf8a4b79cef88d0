/*
 * An abstract MDI document base that holds a GDML machine model and keeps its side panels, undo
 * stack and open views in step with it. The constructor creates an axis list panel, a
 * configuration panel, an output panel and an undo stack, and Dispose releases them. OnIdle polls
 * Program.UpdateNeeded flags and refreshes panels and views only when a flag is set. Assigning
 * SelectedConfiguration runs ApplyAssemblyConfiguration. That method resolves alias and obstacle
 * names through CheckName into the machine description, reapplies the configuration to the
 * machine's components and restores the tree selection. Tree-model notifications are passed on to
 * every open view, and the static PropmtForOpen drives the file and archive-entry dialogs used for
 * opening.
 */
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml;
using gdml.IO;
using gdml.Nodes;
using ALDATO.Document_Panels;
using ALDATO.Dialogs;
using ALDATO.MDI;
using ALDATO.Properties;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using ALDATO.TreeNodes.V02_00;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using TN = ALDATO.TreeNodes.TN;

namespace ALDATO
{
    /// <summary>
    /// Subclasses supply KeyNode, GdmlVersion and RootNode; for a GdmlDocument_CD instance the
    /// AxisListPanel and ConfigurationPanel properties report null, so OnIdle skips both panels for
    /// it.
    /// </summary>
    public abstract class GdmlDocument : MDIDocument, ITreeNodeOwner, IUndoStackOwner, IGdmlDocument
    {
        #region Private Fields

        /// <summary>
        /// Returned as-is by VisibleAxes, so callers edit this very dictionary; this class itself
        /// never reads or writes its entries.
        /// </summary>
        Dictionary<long, bool> _visibleAxes = new Dictionary<long, bool>();
        /// <summary>
        /// Starts as an empty string but OnFilenameChanged sets it to null when the filename is
        /// empty, so readers of BasePath must accept both.
        /// </summary>
        string _basePath = "";

        AxisListPanel axisListPanel;
        ConfigurationPanel configurationPanel;
        OutputPanel outputPanel;
        UndoStack undoStack;
        /// <summary>
        /// Stays false until SelectedConfiguration is first assigned, which forces that first
        /// assignment to apply even when it equals the Empty default.
        /// </summary>
        bool initialized;

        #endregion Private Fields

        /// <summary>
        /// Ordered list of namespace prefixes that GetNodeType tries in turn; an earlier entry wins
        /// when two namespaces hold a type of the same name.
        /// </summary>
        protected List<string> namespaceStack = new List<string>();

        /// <summary>
        /// Declared with the V02_00 key node type, while ApplyAssemblyConfiguration casts it to a
        /// V01_00 MachineDefinition and skips reconfiguration when that cast gives null.
        /// </summary>
        public abstract gdml.Nodes.V02_00.KeyNode KeyNode { get; set; }

        public abstract GdmlVersion GdmlVersion { get; }

        /// <summary>
        /// Passed to the machine's ApplyConfiguration together with BasePath and the selected
        /// configuration.
        /// </summary>
        public abstract __Node RootNode { get; }

        #region Public Constructors

        public GdmlDocument()
        {
            // The undo stack receives this document as its owner; it is disposed last among the
            // owned objects in Dispose.
            undoStack = new UndoStack(this);

            axisListPanel = new AxisListPanel();
            // Each panel gets its back-reference to this document right after creation, before any
            // idle pass can call it.
            axisListPanel.Document = this;

            configurationPanel = new ConfigurationPanel();
            configurationPanel.Document = this;

            outputPanel = new OutputPanel();
            outputPanel.Document = this;

            // Inserted at index 0, so this namespace is searched first unless a later insertion at
            // index 0 puts another prefix ahead of it.
            namespaceStack.Insert(0, typeof(gdml.Nodes.__Node).Namespace);
        }

        #endregion Public Constructors

        #region Public Methods

        /// <summary>
        /// Runs on each idle pass: it refreshes the two panels, invalidates render roots and
        /// rebuilds trees only for the UpdateActions flags that are pending. The output panel and
        /// the base class are handled last.
        /// </summary>
        public override void OnIdle()
        {
            // The guard reads the property, which is null for GdmlDocument_CD, while the body uses
            // the field; after Dispose both are null, so the block is skipped.
            if (AxisListPanel != null)
            {
                axisListPanel.OnIdle();
                if (Program.UpdateNeeded(UpdateActions.AxisListPanel))
                    axisListPanel.UpdateAxisListPanel();
            }
            if (ConfigurationPanel != null)
            {
                configurationPanel.OnIdle();
                if (Program.UpdateNeeded(UpdateActions.ConfigurationPanel))
                    configurationPanel.UpdateConfigurationPanel();
            }
            // Only views that are GdmlView and already have a render root are invalidated; any
            // other view passed in by UpdateAllViews is left alone.
            if (Program.UpdateNeeded(UpdateActions.InvalidateRenderRoot))
                UpdateAllViews(mdiView =>
                {
                    GdmlView gdmlView = mdiView as GdmlView;
                    if (gdmlView != null && gdmlView.RenderRoot != null)
                        gdmlView.RenderRoot.InvalidateRenderRootInternal();
                }, null);
            // For each GdmlView the structure is reloaded first, then the overview tree is
            // refreshed; a view without an overview panel gets only the first step.
            if (Program.UpdateNeeded(UpdateActions.UpdateTree))
                UpdateAllViews(mdiView =>
                {
                    GdmlView gdmlView = mdiView as GdmlView;
                    if (gdmlView == null)
                        return;
                    gdmlView.OnStructureChanged();
                    gdmlView.OverviewPanel?.UpdateTreeView();
                }, null);
            // The null-conditional call keeps idle passes harmless after Dispose has set
            // outputPanel to null.
            outputPanel?.OnIdle();
            base.OnIdle();
        }

        /// <summary>
        /// Returns true only for a successful normal save, which also marks the undo save point and
        /// clears IsModified. A save as a copy returns false even when the base save worked, for
        /// example asCopy true with base true gives false, and the modified state is kept.
        /// </summary>
        public override bool OnSaveDocument(string saveFilename, bool asCopy)
        {
            if (base.OnSaveDocument(saveFilename, asCopy) && !asCopy)
            {
                UndoStack.MarkSavePoint();
                IsModified = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Loops until it can return a filename: it shows the file dialog, opens ArchiveExplorer
        /// when an archive was picked, and returns to the file dialog when the explorer answers No.
        /// It returns false only when a dialog is cancelled. T is null on every path except a
        /// chosen archive entry, where it is the first template in the list.
        /// </summary>
        public static bool PropmtForOpen(ref string filename, out DocumentTemplate T)
        {
            GdmlFileInfo fileInfo = null;
            if (!string.IsNullOrEmpty(filename))
                fileInfo = new GdmlFileInfo(filename);
            bool filterIsGdml = true;
            // A copy of the registered templates, so templates[0] and the filter list come from
            // the same snapshot.
            IList<DocumentTemplate> templates = new List<DocumentTemplate>(Program.mainForm.DocManager.Templates);
            while (true)
            {
                // A given filename that is a plain file still goes through the dialog. The dialog
                // is skipped only after an archive was chosen, when filterIsGdml is false, or when
                // the file info is neither a file nor an archive.
                if (fileInfo == null || fileInfo.IsFile || (fileInfo.IsArchive && filterIsGdml))
                {
                    Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog dialog = new Microsoft.WindowsAPICodePack.Dialogs.CommonOpenFileDialog();
                    dialog.AddPlace(Program.UserDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Top, "User Data");
                    dialog.AddPlace(Program.SystemDataPath, Microsoft.WindowsAPICodePack.Shell.FileDialogAddPlaceLocation.Bottom, "Program Data");
                    // The combined filter is added only when more than one template is registered,
                    // and only templates with a display name contribute. For two such templates
                    // with extensions X and Y the pattern is "*X;*Y".
                    if (templates.Count > 1)
                    {
                        List<string> patterns = new List<string>();
                        foreach (DocumentTemplate template in templates)
                            if (!string.IsNullOrEmpty(template.DisplayName))
                                patterns.Add("*" + template.Extension);
                        dialog.Filters.Add(
                            new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(Resources.FLT_Supported, string.Join(";", patterns.ToArray()))
                        );
                    }
                    foreach (DocumentTemplate template in templates)
                    {
                        if (!string.IsNullOrEmpty(template.DisplayName))
                            dialog.Filters.Add(
                                new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(template.DisplayName, "*" + template.Extension)
                            );
                    }
                    // The catch-all filter is always last, so the combined or first template
                    // filter comes first in the list.
                    dialog.Filters.Add(
                        new Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogFilter(Resources.FLT_All, "*.*")
                    );
                    if (dialog.ShowDialog(Program.mainForm.Handle) == Microsoft.WindowsAPICodePack.Dialogs.CommonFileDialogResult.Ok)
                    {
                        filename = dialog.FileName;
                        fileInfo = new GdmlFileInfo(filename);
                        // A chosen archive clears filterIsGdml and loops, so the next pass skips
                        // the file dialog and falls through to ArchiveExplorer.
                        if (fileInfo.IsArchive)
                        {
                            filterIsGdml = false;
                            continue;
                        }
                        T = null;
                        return true;
                    }
                    else
                    {
                        T = null;
                        return false;
                    }
                }
                // Leaves the loop, returning true with the filename unchanged, when the path is
                // neither inside an archive nor an archive awaiting entry selection.
                if (!fileInfo.IsInArchive && (!fileInfo.IsArchive || filterIsGdml))
                    break;
                ArchiveExplorer archiveExplorer = new ArchiveExplorer(fileInfo.ArchivePath);
                switch (archiveExplorer.ShowDialog(Program.mainForm))
                {
                    case DialogResult.OK:
                        // The returned name is the archive path joined with the selected entry, so
                        // the caller receives a path that runs through the archive.
                        filename = Path.Combine(fileInfo.ArchivePath, archiveExplorer.SelectedEntry);
                        T = templates[0];
                        return true;
                    case DialogResult.Cancel:
                        T = null;
                        return false;
                    // No turns back to the archive itself with filterIsGdml set again, which makes
                    // the next pass show the file dialog once more.
                    case DialogResult.No:
                        filename = fileInfo.ArchivePath;
                        fileInfo = new GdmlFileInfo(filename);
                        filterIsGdml = true;
                        continue;
                    default:
                        T = null;
                        return true;
                }
            }
            T = null;
            return true;
        }

        /// <summary>
        /// Resolves a name to a single machine node in two ways. A name starting with the structure
        /// prefix is searched directly in the tree, giving MissingName or DuplicatedName on
        /// failure. Any other name is treated as an alias and mapped to a node name first, giving
        /// UnknownAlias, InvalidAlias or AmbiguousAlias. foundNode is set only for OK; name must
        /// not be null, and alias is only read in the alias branch.
        /// </summary>
        public static NameResult CheckName(TN treeNode, gdml.Nodes.V01_00.Alias alias, string name, out string aliasName, out string nodeName, out MachineNodeBase foundNode)
        {
            foundNode = null;
            VFindByName _VFindByName = new VFindByName();
            if (name.StartsWith(Resources.PRFX_StructureName))
            {
                aliasName = "";
                nodeName = name;
                if (!_VFindByName.Apply(treeNode, name, true, true, false, true))
                    return NameResult.MissingName;
                // More than one match is a failure, so OK always means exactly one node was found.
                if (_VFindByName.FoundNodes.Count > 1)
                    return NameResult.DuplicatedName;
            }
            else
            {
                aliasName = name;
                nodeName = "";
                gdml.Nodes.V01_00.AliasPair pair;
                if (!alias.TryGetByAlias(aliasName, out pair))
                    return NameResult.UnknownAlias;
                nodeName = pair.NodeName;
                if (!_VFindByName.Apply(treeNode, pair.NodeName, true, true, false, true))
                    return NameResult.InvalidAlias;
                if (_VFindByName.FoundNodes.Count > 1)
                    return NameResult.AmbiguousAlias;
            }
            // FoundNode is read only after the one-match checks above, so it is the single hit.
            foundNode = _VFindByName.FoundNode.GetMachineNode();
            return NameResult.OK;
        }

        /// <summary>
        /// Does nothing when the tree node is null, the definition yields no machine description or
        /// the selected configuration is Empty. Otherwise it gathers the resolvable obstacles into
        /// two parallel arrays and hands them to SetCollisionData.
        /// </summary>
        internal void ApplyCollisionData(ALDATO.TreeNodes.V01_00.TN_MachineDefinition tnMachineDefinition)
        {
            MDIView view = ActiveView;

            if (tnMachineDefinition == null)
                return;

            gdml.Nodes.V01_00.Alias alias = SelectedConfiguration.Alias;
            string aliasName, nodeName;
            MachineNodeBase firstNode, secondNode;
            MachineDescription machineDescription = tnMachineDefinition.GetMachineDescription();
            if (machineDescription != null)
            {
                if (SelectedConfiguration != gdml.Nodes.V01_00.Configuration.Empty)
                {
                    List<MachineNodeBase> firstNodes = new List<MachineNodeBase>();
                    List<MachineNodeBase> secondNodes = new List<MachineNodeBase>();
                    // The two lists stay index-aligned: a single obstacle adds its node paired
                    // with null, and a pair is added only when both names resolve. For obstacles
                    // [A ok, pair(B ok, C missing), D ok], first is [A, D] and second is [null,
                    // null]; unresolved entries are dropped without notice.
                    foreach (gdml.Nodes.V01_00._Obstacle obstacleBase in SelectedConfiguration.CollisionData.Obstacles)
                    {
                        if (obstacleBase is gdml.Nodes.V01_00.Obstacle)
                        {
                            gdml.Nodes.V01_00.Obstacle obstacle = obstacleBase as gdml.Nodes.V01_00.Obstacle;
                            if (CheckName(tnMachineDefinition, alias, obstacle.NodeName, out aliasName, out nodeName, out firstNode) == NameResult.OK)
                            {
                                firstNodes.Add(firstNode);
                                secondNodes.Add(null);
                            }
                        }
                        else if (obstacleBase is gdml.Nodes.V01_00.ObstaclePair)
                        {
                            gdml.Nodes.V01_00.ObstaclePair obstaclePair = obstacleBase as gdml.Nodes.V01_00.ObstaclePair;
                            NameResult firstResult = CheckName(tnMachineDefinition, alias, obstaclePair.FirstNodeName, out aliasName, out nodeName, out firstNode);
                            NameResult secondResult = CheckName(tnMachineDefinition, alias, obstaclePair.SecondNodeName, out aliasName, out nodeName, out secondNode);
                            if ((firstResult == NameResult.OK) && (secondResult == NameResult.OK))
                            {
                                firstNodes.Add(firstNode);
                                secondNodes.Add(secondNode);
                            }
                        }
                    }
                    // The first argument is true exactly when the configuration's obstacle type is
                    // Ignore.
                    EResult eResult = machineDescription.SetCollisionData(
                        SelectedConfiguration.CollisionData.ObstacleType == ObstacleType.Ignore,
                        firstNodes.ToArray(),
                        secondNodes.ToArray()
                    );
                }
            }
        }

        /// <summary>
        /// Same as the V01_00 overload, but it also rebuilds the machine description's alias names
        /// from the configuration before setting collision data.
        /// </summary>
        internal void ApplyCollisionData(ALDATO.TreeNodes.V02_00.TN_MachineDefinition tnMachineDefinition)
        {
            MDIView view = ActiveView;

            if (tnMachineDefinition == null)
                return;

            gdml.Nodes.V01_00.Alias alias = SelectedConfiguration.Alias;
            string aliasName, nodeName;
            MachineNodeBase firstNode, secondNode;
            MachineDescription machineDescription = tnMachineDefinition.GetMachineDescription();
            if (machineDescription != null)
            {
                if (SelectedConfiguration != gdml.Nodes.V01_00.Configuration.Empty)
                {
                    // All alias names are removed first, so aliases from an earlier configuration
                    // do not remain after the switch.
                    EResult eResultRemoveAllNames = machineDescription.RemoveAllAliasNames();
                    foreach (gdml.Nodes.V01_00.AliasPair aliasPair in alias.AliasPairs)
                    {
                        // An alias is registered only when it resolves to exactly one node;
                        // unknown, invalid or ambiguous aliases are left out.
                        if (CheckName(tnMachineDefinition, alias, aliasPair.AliasName, out aliasName, out nodeName, out firstNode) == NameResult.OK)
                        {
                            EResult eResultAdd = machineDescription.AddAliasName(aliasName, nodeName);
                        }
                    }
                    List<MachineNodeBase> firstNodes = new List<MachineNodeBase>();
                    List<MachineNodeBase> secondNodes = new List<MachineNodeBase>();
                    // Same index-aligned gathering as in the V01_00 overload: a single obstacle is
                    // paired with null, and a pair is kept only when both names resolve.
                    foreach (gdml.Nodes.V01_00._Obstacle obstacleBase in SelectedConfiguration.CollisionData.Obstacles)
                        if (obstacleBase is gdml.Nodes.V01_00.Obstacle)
                        {
                            gdml.Nodes.V01_00.Obstacle obstacle = obstacleBase as gdml.Nodes.V01_00.Obstacle;
                            if (CheckName(tnMachineDefinition, alias, obstacle.NodeName, out aliasName, out nodeName, out firstNode) == NameResult.OK)
                            {
                                firstNodes.Add(firstNode);
                                secondNodes.Add(null);
                            }
                        }
                        else if (obstacleBase is gdml.Nodes.V01_00.ObstaclePair)
                        {
                            gdml.Nodes.V01_00.ObstaclePair obstaclePair = obstacleBase as gdml.Nodes.V01_00.ObstaclePair;
                            NameResult firstResult = CheckName(tnMachineDefinition, alias, obstaclePair.FirstNodeName, out aliasName, out nodeName, out firstNode);
                            NameResult secondResult = CheckName(tnMachineDefinition, alias, obstaclePair.SecondNodeName, out aliasName, out nodeName, out secondNode);
                            if ((firstResult == NameResult.OK) && (secondResult == NameResult.OK))
                            {
                                firstNodes.Add(firstNode);
                                secondNodes.Add(secondNode);
                            }
                        }
                    EResult eResult = machineDescription.SetCollisionData(
                        SelectedConfiguration.CollisionData.ObstacleType == ObstacleType.Ignore,
                        firstNodes.ToArray(),
                        secondNodes.ToArray()
                    );
                }
            }
        }

        /// <summary>
        /// The active view must be a GdmlView, because its tree node and overview tree are used
        /// without a null check. A V01_00 machine definition is looked for first and a V02_00 one
        /// only when none is found; in either case just the first hit gets collision data.
        /// </summary>
        internal void ApplyAssemblyConfiguration()
        {
            GdmlView view = ActiveView as GdmlView;

            VFind<ALDATO.TreeNodes.V01_00.TN_MachineDefinition> _VFindMachineDefinition = new VFind<ALDATO.TreeNodes.V01_00.TN_MachineDefinition>();
            VFind<ALDATO.TreeNodes.V02_00.TN_MachineDefinition> _VFindMachineDefinition_ = new VFind<ALDATO.TreeNodes.V02_00.TN_MachineDefinition>();
            if (_VFindMachineDefinition.Apply(view.TreeNode))
                ApplyCollisionData(_VFindMachineDefinition.FoundNodes[0]);
            else if (_VFindMachineDefinition_.Apply(view.TreeNode))
                ApplyCollisionData(_VFindMachineDefinition_.FoundNodes[0]);

            Aga.Controls.Tree.TreeViewAdv tree = view.OverviewPanel.Tree;
            // The path of node tags is captured before the tree changes so the finally block can
            // look the nodes up again by tag.
            var selection = ((tree.SelectedNode == null) ? null : tree.SelectedNode.GetPath());
            tree.BeginUpdate();
            try
            {
                // Reconfiguration runs only when the key node is a V01_00 MachineDefinition with a
                // machine; otherwise only collision data and the panels are updated.
                gdml.Nodes.V01_00.MachineDefinition keyNode = KeyNode as gdml.Nodes.V01_00.MachineDefinition;
                if (keyNode?.Machine != null)
                    while (keyNode.Machine.ApplyConfiguration(BasePath, RootNode, SelectedConfiguration))
                    {
                        gdml.Visitors.Find<gdml.Nodes.V01_00.ComponentReference> FComponents = new gdml.Visitors.Find<gdml.Nodes.V01_00.ComponentReference>();
                        if (FComponents.Apply(keyNode.Machine, true))
                        {
                            VFindByNode _VFindByNode = new VFindByNode();
                            foreach (gdml.Nodes.V01_00.ComponentReference componentReference in FComponents.FoundNodes)
                                foreach (GdmlView gdmlView in Views)
                                    if (_VFindByNode.Apply(gdmlView.TreeNode, componentReference))
                                    {
                                        gdmlView.OnStructureChanged(_VFindByNode.FoundNode);
                                        _VFindByNode.FoundNode.Invalidate();
                                    }
                        }
                    }
            }
            finally
            {
                // Walks the saved path from its deepest node upward and selects the first node
                // still present. For a path [root, assembly, part] where part no longer exists,
                // assembly becomes selected.
                if (selection != null)
                    for (int i = selection.Length - 1; i >= 0; i--)
                    {
                        Aga.Controls.Tree.TreeNodeAdv node = tree.FindNodeByTag(selection[i]);
                        if (node != null)
                        {
                            tree.SelectedNode = node;
                            break;
                        }
                    }
                // Sits in finally so the tree leaves update mode even when applying the
                // configuration throws.
                tree.EndUpdate();
            }

            ConfigurationPanel.UpdateConfigurationPanel();
            // The axis list is only flagged here; the refresh itself happens on the next OnIdle.
            Program.AddUpdateActions(UpdateActions.AxisListPanel);

        }

        public string BasePath { get { return _basePath; } }

        /// <summary>Exports the machine with the files it references, as the view's export command does.</summary>
        public void ExportMachine()
        {
            // Shown modally over the main form and disposed as soon as it closes.
            using (var export = new ExportDialog(this))
                export.ShowDialog(Program.mainForm);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Recomputes BasePath from the new filename before base.OnFilenameChanged runs.
        /// </summary>
        protected override void OnFilenameChanged()
        {
            if (string.IsNullOrEmpty(Filename))
                _basePath = null;
            else
            {
                GdmlFileInfo fileInfo = new GdmlFileInfo(Filename);
                if (fileInfo.IsInArchive)
                {
                    // For a file inside an archive, the base path is the archive's full path
                    // joined with the entry's folder. Archive d\m.zip with entry sub\a.gdml gives
                    // d\m.zip\sub.
                    _basePath = Path.Combine(Path.GetFullPath(fileInfo.ArchivePath), Path.GetDirectoryName(fileInfo.PathInArchive));
                }
                else
                {
                    _basePath = Path.GetDirectoryName(Path.GetFullPath(Filename));
                }
            }

            base.OnFilenameChanged();
        }

        /// <summary>
        /// Each of these notifications goes to every open view, and every view is expected to
        /// implement ITreeModelImplementation, since the cast result is used directly.
        /// </summary>
        public void OnNodesChanged(__Node node)
        {
            foreach (var gdmlView in Views)
                (gdmlView as Aga.Controls.Tree.ITreeModelImplementation).OnNodesChanged(node);
        }

        public void OnNodesInserted(int index, __Node node)
        {
            foreach (var gdmlView in Views)
                (gdmlView as Aga.Controls.Tree.ITreeModelImplementation).OnNodesInserted(index, node);
        }

        public void OnNodesRemoved(__Node node)
        {
            foreach (var gdmlView in Views)
                (gdmlView as Aga.Controls.Tree.ITreeModelImplementation).OnNodesRemoved(node);
        }

        /// <summary>
        /// Overload for removals given as a tree node instead of a model node.
        /// </summary>
        public void OnNodesRemoved(TN tnChild)
        {
            foreach (var gdmlView in Views)
                (gdmlView as Aga.Controls.Tree.ITreeModelImplementation).OnNodesRemoved(tnChild);
        }

        public void OnStructureChanged(__Node node)
        {
            foreach (var gdmlView in Views)
                (gdmlView as Aga.Controls.Tree.ITreeModelImplementation).OnStructureChanged(node);
        }

        /// <summary>
        /// Overload for structure changes given as a tree path instead of a model node.
        /// </summary>
        public void OnStructureChanged(Aga.Controls.Tree.TreePath path)
        {
            foreach (var gdmlView in Views)
                (gdmlView as Aga.Controls.Tree.ITreeModelImplementation).OnStructureChanged(path);
        }

        public void EnsureVisible(__Node node)
        {
            foreach (var gdmlView in Views)
                (gdmlView as Aga.Controls.Tree.ITreeModelImplementation).EnsureVisible(node);
        }

        #endregion Protected Methods

        /// <summary>
        /// Machine nodes currently highlighted for collision. Being a set, it holds each node once
        /// however often it is added.
        /// </summary>
        HashSet<MachineNodeBase> collObjects = new HashSet<MachineNodeBase>();
        internal ICollection<MachineNodeBase> CollObjects { get { return collObjects; } }

        /// <summary>
        /// Each object is converted to a MachineNodeBase, and any that convert to null are skipped.
        /// Afterwards only the active view refreshes its render properties, so the active view must
        /// be a GdmlView.
        /// </summary>
        public void AddCollisionObjects(params BaseClass[] objects)
        {
            foreach (BaseClass baseClass in objects)
            {
                EResult objResult = BaseClass.GetObject<MachineNodeBase>(out var machineNode, baseClass);
                if (machineNode != null)
                    collObjects.Add(machineNode);
            }
            (ActiveView as GdmlView).SetRenderProperties();
        }

        /// <summary>
        /// Besides emptying the set, it removes the output messages tagged for assembly updates.
        /// Like AddCollisionObjects, it needs the active view to be a GdmlView.
        /// </summary>
        public void ClearCollisionObjects()
        {
            collObjects.Clear();
            (ActiveView as GdmlView).SetRenderProperties();
            outputPanel.RemoveMessagesByTag(Resources.OUTPUT_AssemblyUpdate_Tag);
        }

        /// <summary>
        /// The tags of the selected tree nodes become the main form's selected objects, and the
        /// property grid is then refreshed. An empty selection gives an empty array.
        /// </summary>
        internal void SelectionChanged(IList<Aga.Controls.Tree.TreeNodeAdv> selectedNodes)
        {
            List<object> selectedObjects = new List<object>();
            foreach (Aga.Controls.Tree.TreeNodeAdv node in selectedNodes)
                selectedObjects.Add(node.Tag);
            MainForm mainForm = DocumentTemplate.DocumentManager.MainForm as MainForm;
            mainForm.SelectedObjects = selectedObjects.ToArray();
            mainForm.RefreshPropertyGrid();
        }

        #region gdml Assembly Namespaces

        System.Reflection.Assembly gdmlAssenbly;

        /// <summary>
        /// Loads the gdml assembly once and caches it. It then tries prefix + "." + nodeTypeName
        /// for each prefix in namespaceStack order and returns the first type found, or null when
        /// none matches. "Foo" is tried as "gdml.Nodes.Foo" first.
        /// </summary>
        public System.Type GetNodeType(string nodeTypeName)
        {
            if (gdmlAssenbly == null)
                gdmlAssenbly = typeof(gdml.Nodes.__Node).Assembly;
            System.Type type = null;
            foreach (string prefix in namespaceStack)
            {
                // throwOnError false makes a miss return null, so the loop can go on to the next
                // prefix.
                type = gdmlAssenbly.GetType(prefix + "." + nodeTypeName, throwOnError: false);
                if (type != null)
                    break;
            }
            return type;
        }

        #endregion gdml Assembly Namespaces

        /// <summary>
        /// Selects the node in every view whose overview tree holds it; views without it keep their
        /// selection.
        /// </summary>
        internal void SelectNode(TN tn)
        {
            foreach (GdmlView gdmlView in Views)
            {
                Aga.Controls.Tree.TreeNodeAdv node = gdmlView.OverviewPanel.Tree.FindNodeByTag(tn);
                if (node != null)
                    gdmlView.OverviewPanel.Tree.SelectedNode = node;
            }
        }

        /// <summary>
        /// Fields are set to null after disposal, which the null checks in OnIdle and the
        /// null-conditional call on outputPanel rely on if idle processing runs later.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (axisListPanel != null)
                {
                    axisListPanel.Dispose();
                    axisListPanel = null;
                }
                if (configurationPanel != null)
                {
                    configurationPanel.Dispose();
                    configurationPanel = null;
                }
                if (outputPanel != null)
                {
                    outputPanel.Dispose();
                    outputPanel = null;
                }
                if (undoStack != null)
                {
                    undoStack.Dispose();
                    undoStack = null;
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Null for GdmlDocument_CD even though the panel is created and disposed for every
        /// document.
        /// </summary>
        public AxisListPanel AxisListPanel { get { return (this is GdmlDocument_CD) ? null : axisListPanel; } }

        public IDictionary<long, bool> VisibleAxes { get { return _visibleAxes; } }

        public ConfigurationPanel ConfigurationPanel { get { return (this is GdmlDocument_CD) ? null : configurationPanel; } }

        public OutputPanel OutputPanel { get { return outputPanel; } }

        public MDIDocument Document { get { return this; } }

        public UndoStack UndoStack { get { return undoStack; } }
        /// <summary>
        /// Applies only on the first assignment or when the value differs. It then runs
        /// ApplyAssemblyConfiguration and updates all views. Assigning the current value again
        /// after that does nothing.
        /// </summary>
        public virtual gdml.Nodes.V01_00.Configuration SelectedConfiguration
        {
            get { return selectedConfiguration; }
            set
            {
                if (!initialized || (selectedConfiguration != value))
                {
                    initialized = true;
                    selectedConfiguration = value;
                    ApplyAssemblyConfiguration();
                    UpdateAllViews(0);
                }
            }
        }
        /// <summary>
        /// Empty is the default, and ApplyCollisionData skips its work while it is selected.
        /// </summary>
        gdml.Nodes.V01_00.Configuration selectedConfiguration = gdml.Nodes.V01_00.Configuration.Empty;

        /// <summary>
        /// Null when there is no active view or the active view is not an IGdmlView.
        /// </summary>
        public IGdmlView ActiveGdmlView { get { return ActiveView as IGdmlView; } }

        /// <summary>
        /// Clears the highlight set and its output messages. Then, in every view with a current
        /// render root, each axis under it is given its own current AxisValue again.
        /// </summary>
        public void RecalculateCollisionHighlights()
        {
            ClearCollisionObjects();
            foreach (GdmlView gdmlView in Views)
            {
                VFind<TN__Axis> FAxes = new VFind<TN__Axis>();
                if (gdmlView.CurrentRenderRoot != null)
                    if (FAxes.Apply(gdmlView.CurrentRenderRoot))
                        foreach (TN__Axis axis in FAxes.FoundNodes)
                            axis.SetAxisValue(axis.AxisValue);
            }
        }

        /// <summary>
        /// Returns true at once when both counts are zero or less. Otherwise it asks with
        /// OK/Cancel, with Cancel as the default button and an error icon when E is positive, a
        /// warning icon when not. It returns true only for OK; W = 2 with E = 0 shows the warning
        /// icon.
        /// </summary>
        protected bool CheckResult(int W, int E)
        {
            if (W > 0 || E > 0)
            {
                string message = string.Format(Resources.MSG_ValidationWarnings, Resources.MSG_ActionSave);
                MessageBoxIcon icon = E > 0 ? MessageBoxIcon.Error : MessageBoxIcon.Warning;
                var result = MessageBox.Show(Program.mainForm, message, Resources.AppName, MessageBoxButtons.OKCancel, icon, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.OK)
                    return true;
                else
                    return false;
            }
            else
                return true;
        }

        #region VerificationState

        VerificationState verificationState;
        public VerificationState VerificationState
        {
            get { return verificationState; }
            set
            {
                // Setting the same state again raises no event and notifies no view.
                if (value != verificationState)
                {
                    verificationState = value;
                    OnVerificationStateChanged();
                }
            }
        }
        public event EventHandler VerificationStateChanged;
        /// <summary>
        /// Raises the event first, then tells every view the new state; every view must be an
        /// IGdmlView.
        /// </summary>
        protected void OnVerificationStateChanged()
        {
            if (VerificationStateChanged != null)
                VerificationStateChanged(this, EventArgs.Empty);
            foreach (IGdmlView gdmlView in Views)
                gdmlView.VerificationStateChanged(verificationState);
        }

        protected override void OnModified()
        {
            // Every modification resets verification to Unknown, so an earlier result never
            // outlives an edit.
            VerificationState = VerificationState.Unknown;
            base.OnModified();
        }

        /// <summary>
        /// Unlike AddCollisionObjects, which refreshes only the active view, this refreshes every
        /// view.
        /// </summary>
        public void SetRenderProperties()
        {
            foreach (IGdmlView gdmlView in Views)
                gdmlView.SetRenderProperties();
        }

        #endregion VerificationState

        /// <summary>
        /// Shows the validation errors with two command links and no standard buttons. Cancelable
        /// is false, so the result comes from the links: Ignore closes with Ok and lets the
        /// operation go on, while Abort closes with Cancel and sets e.Cancel.
        /// </summary>
        protected void GdmlFile_ValidationFailed(object sender, GdmlFile.ValidationFailedEventArgs e)
        {
            Microsoft.WindowsAPICodePack.Dialogs.TaskDialog taskDialog = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialog()
            {
                OwnerWindowHandle = Program.mainForm.Handle,
                Caption = Resources.AppName,
                Cancelable = false,
                Icon = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardIcon.Warning,
                FooterIcon = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardIcon.None,
                InstructionText = Resources.TDLG_ValidationFailed_InstructionText,
                Text = e.Errors,
                DetailsExpanded = false,
                ExpansionMode = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogExpandedDetailsLocation.Hide,
                StandardButtons = Microsoft.WindowsAPICodePack.Dialogs.TaskDialogStandardButtons.None,
            };
            Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink ignoreLink = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink("Ignore",
                Resources.TDLG_ValidationFailed_IgnoreText, Resources.TDLG_ValidationFailed_IgnoreInstructions);
            ignoreLink.Click += tdlgClickChangedIgnore;
            taskDialog.Controls.Add(ignoreLink);
            Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink abortLink = new Microsoft.WindowsAPICodePack.Dialogs.TaskDialogCommandLink("Abort",
                Resources.TDLG_ValidationFailed_AbortText, null);
            abortLink.Click += tdlgClickChangedAbort;
            taskDialog.Controls.Add(abortLink);
            e.Cancel = taskDialog.Show() == Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Cancel;
        }

        /// <summary>
        /// Closes the hosting task dialog with Ok, which leaves e.Cancel false.
        /// </summary>
        void tdlgClickChangedIgnore(object sender, EventArgs e)
        {
            ((sender as Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl).HostingDialog
                as Microsoft.WindowsAPICodePack.Dialogs.TaskDialog).Close(Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Ok);
        }

        /// <summary>
        /// Closes the hosting task dialog with Cancel, which makes the handler set e.Cancel to
        /// true.
        /// </summary>
        void tdlgClickChangedAbort(object sender, EventArgs e)
        {
            ((sender as Microsoft.WindowsAPICodePack.Dialogs.TaskDialogControl).HostingDialog
                as Microsoft.WindowsAPICodePack.Dialogs.TaskDialog).Close(Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Cancel);
        }

        /// <summary>
        /// The base version accepts every rename; it is virtual so that subclasses can return false
        /// to refuse one.
        /// </summary>
        internal virtual bool BeforeNodeRename(gdml.Nodes.V01_00._Node node, string newName)
        {
            return true;
        }
    }
}
