/*
 * Manages a controller-definition GDML document together with an optional example machine file
 * that the controller is checked against. The document's own GDML tree is created, loaded with a
 * version 2.0 check, and saved, possibly into a zip archive entry. The example machine's path and
 * configuration name are kept in the document's GdmlInfo, relative to BasePath when one is set.
 * Machine nodes, configurations and the render tree are loaded lazily through LoadMachine, while
 * the simulation-library machine, controller description and controller are built lazily by their
 * properties and torn down by the Dispose helpers so they can be rebuilt after edits. Activation
 * of the main form compares the example machine file's timestamp and offers to clear, reload or
 * replace it; verification compares machine nodes with the component map and either reports or
 * creates missing components.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TreeNodes = ALDATO.TreeNodes.V01_00;
using gdml;
using g = gdml;
using gn = gdml.Nodes.V01_00;
using gn2 = gdml.Nodes.V02_00;
using BSMachine = BrateTor.SimNCMachineApi;
using BSControllerDescription = BrateTor.SimNCControllerApi;
using System.IO;
using Infragistics.Win.UltraWinExplorerBar;
using System.Windows.Forms;
using Microsoft.WindowsAPICodePack.Dialogs;
using BrateTor.SimNCApiBasics;
using ALDATO.TreeNodes.V01_00;
using gdml.Visitors;
using ALDATO.PluginDefs;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
using ALDATO.MDI;
using Infragistics.Win;
using System.Text.RegularExpressions;
using gdml.Nodes;
using ALDATO.Dialogs;
using gdml.IO;
using BrateTor.SimNCMachineApi;
using BrateTor;
using gdml.Nodes.V02_00;
using Microsoft.WindowsAPICodePack.Shell;
using Aga.Controls.Tree;
using BrateTor.SimNCControllerApi;
using Global = BrateTor.SimNCMachineApi.Global;
using BrateTor.Extensions;

namespace ALDATO
{
    public class GdmlDocument_CD : GdmlDocument
    {
        /// <summary>
        /// Root of the document's own file; null until OnNewDocument or OnOpenDocument has set it,
        /// and many members dereference it without a check.
        /// </summary>
        private gdml.Nodes.V02_00.GDML gdmlNode;
        /// <summary>
        /// Entry path inside an archive when the document lives in one; null for plain files, which
        /// makes the Path.Combine in OnSaveDocument fall back to the file name alone.
        /// </summary>
        private string zipEntryName;

        /// <summary>
        /// Path as stored in GdmlInfo, relative to BasePath when BasePath is set; the
        /// ExampleMachinePath getter reads it back from GdmlInfo whenever this field is empty.
        /// </summary>
        private string exampleMachinePath;
        /// <summary>
        /// Cached configuration name; null or empty makes the ExampleMachineConfiguration getter
        /// read it from GdmlInfo again.
        /// </summary>
        private string exampleMachineConfiguration;

        /// <summary>
        /// Collects results that did not strictly succeed while building the controller description
        /// and controller; VerifyController clears it and hands it out by reference.
        /// </summary>
        List<BSInfo> _errorList = new List<BSInfo>();



        /// <summary>
        /// Render tree built from the simulation machine; DisposeRenderTree releases it together
        /// with its machine node hierarchy.
        /// </summary>
        private RenderTree renderTree;
        private gn.Machine machine;
        /// <summary>
        /// This field, the example GDML root and the configuration fields are filled together by
        /// one successful LoadMachine call.
        /// </summary>
        private gn2.MachineDefinition machineDefinition;
        private GDML exampleGdmlNode;
        private gn.Configuration configuration;
        private ValueListItem[] configurations;
        /// <summary>
        /// Last write time of the example machine file when it was loaded; null makes
        /// IsExampleMachineChanged return Unknown, which switches off the activation prompts.
        /// </summary>
        private DateTime? exampleMachineLastWriteTime;

        /// <summary>
        /// Simulation-library objects built on demand by BSMach_Machine, BSCtrl_Controller and
        /// BSCtrl_ControllerDescription; null means the next access builds a new one.
        /// </summary>
        private BSMachine.Machine bsMach_Machine;
        private BSControllerDescription.Controller bsCtrl_Controller;
        private BSControllerDescription.ControllerDescription bsCtrl_ControllerDescription;




        /// <summary>
        /// Inserting at index 0 puts the later insert first, so the schema namespace ends up ahead
        /// of the component map's namespace on the stack. The Activated subscription is removed
        /// again in OnCloseDocument.
        /// </summary>
        public GdmlDocument_CD()
        {
            namespaceStack.Insert(0, typeof(gn.ComponentMap).Namespace);
            namespaceStack.Insert(0, "http://schema.bratetor.com/control");
            Program.mainForm.Activated += mainForm_Activated;
        }

        /// <summary>
        /// Releases the render tree, the simulation machine and the controller objects; each step
        /// checks for null, so it also works for documents that never loaded an example machine.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DisposeRenderTree();
            if (bsMach_Machine != null)
            {
                bsMach_Machine.Dispose();
            }
            DisposeController();
        }
        /// <summary>
        /// Disposes the cached description and destroys the controller, then nulls both fields so
        /// the next access to BSCtrl_ControllerDescription or BSCtrl_Controller builds fresh
        /// objects from the current document.
        /// </summary>
        public void DisposeController()
        {
            if (bsCtrl_ControllerDescription != null)
            {
                bsCtrl_ControllerDescription.Dispose();
                this.bsCtrl_ControllerDescription = null;
            }
            if (bsCtrl_Controller != null)
            {
                EResult res = bsCtrl_Controller.DestroyController();
                this.bsCtrl_Controller = null;
            }
        }
        /// <summary>
        /// The machine root is fetched before the tree is disposed and the field cleared.
        /// Afterwards the whole node hierarchy is destroyed starting from the topmost parent
        /// reported by GetAnyParent, or from the machine root itself when it has no parent.
        /// </summary>
        private void DisposeRenderTree()
        {
            if (renderTree != null)
            {
                MachineNodeBase machineRoot;
                renderTree.GetRootNode(out machineRoot);
                renderTree.Dispose();
                renderTree = null;

                BaseClass root = null;
                var res = machineRoot.GetAnyParent(out root);
                if (root != null)
                {
                    res = Global.DestroyRecursive(root);
                }
                else
                {
                    res = Global.DestroyRecursive(machineRoot);
                }
            }
        }

        /// <summary>
        /// Always pairs this document with GdmlView_CD, whatever default view type is passed in.
        /// </summary>
        public override Type SelectViewType(Type defaultViewType)
        {
            return typeof(GdmlView_CD);
        }
        public override void OnIdle()
        {
            base.OnIdle();
        }

        #region Properties
        /// <summary>
        /// Gets the root node if the gdml file. If no GDML file is opened, this 
        /// property is null. 
        /// </summary>
        public gdml.Nodes.V02_00.GDML GdmlNode
        {
            get { return gdmlNode; }
        }

        /// <summary>
        /// Gets the root node of the GDML file. The root node will be of type
        /// GDML.
        /// </summary>
        public override g.Nodes.__Node RootNode
        {
            get { return gdmlNode; }
        }

        /// <summary>
        /// Gets the file contained in a zip archive, if this document is 
        /// opened like <c>some/path/archivename.zip/filename.gdml</c>.
        /// </summary>
        public string ZipEntryName
        {
            get { return zipEntryName; }
        }

        /// <summary>
        /// Reads and writes through the root's content, so it needs a new or loaded document.
        /// </summary>
        public override KeyNode KeyNode
        {
            get { return gdmlNode.Content.KeyNode; }
            set { gdmlNode.Content.KeyNode = value; }
        }

        /// <summary>
        /// Null when the key node is not a ControllerDefinition.
        /// </summary>
        public ControllerDefinition ControllerDefinition
        {
            get { return KeyNode as ControllerDefinition; }
        }
        #endregion

        #region Document Implementation
        /// <summary>
        /// A new document starts as a version 2.0 GDML tree whose key node is an empty
        /// ControllerDefinition holding a single channel; nothing is created when the base class
        /// refuses.
        /// </summary>
        public override bool OnNewDocument()
        {
            if (!base.OnNewDocument())
            { return false; }

            gdmlNode = new gn2.GDML();
            ControllerDefinition ctrlDef = new ControllerDefinition();
            gdmlNode.Content.KeyNode = ctrlDef;

            gdml.Nodes.V01_00.Channel channel = new gdml.Nodes.V01_00.Channel();

            ctrlDef.ChannelData.Channels.Add(channel);



            return true;
        }
        /// <exception cref="System.IO.IOException"/>
        public override bool OnOpenDocument(string loadFileName)
        {
            // A missing file raises FileNotFoundException before the base class is involved.
            GdmlFileInfo fileInfo = new GdmlFileInfo(loadFileName);
            if (!fileInfo.Exists)
            {
                throw new FileNotFoundException();
            }
            if (!base.OnOpenDocument(loadFileName))
            { return false; }

            // For a path such as archive.zip/ctrl.gdml the full path stays the file name, the
            // entry path is kept for saving, and the title is taken from the archive's name.
            if (fileInfo.IsInArchive)
            {
                filename = loadFileName;
                zipEntryName = fileInfo.PathInArchive;
                title = Path.GetFileNameWithoutExtension(fileInfo.ArchivePath);
            }

            // The validation handler is attached only while loading; the finally block detaches it
            // even when loading throws.
            GdmlFile.ValidationFailed += GdmlFile_ValidationFailed;
            GdmlVersion version;
            try { gdmlNode = GdmlFile.LoadFromFile(fileInfo, out version) as GDML; }
            finally { GdmlFile.ValidationFailed -= GdmlFile_ValidationFailed; }
            // Only version 2.0 files are accepted and other versions raise FileFormatException;
            // false is returned when the loaded root is not a GDML node.
            if (version != GdmlVersion.V02_00)
            {
                throw new FileFormatException(Resources.PROMPT_UnknownFileType);
            }
            return gdmlNode != null;
        }
        public override bool OnSaveDocument(string saveFilename, bool asCopy)
        {
            // Assigning the properties from their own fields routes both values through the
            // setters, which write them into GdmlInfo before the tree is serialized.
            ExampleMachinePath = exampleMachinePath;
            ExampleMachineConfiguration = exampleMachineConfiguration;
            var view = this.ActiveView as GdmlView_CD;
            // With verify-before-save enabled, the view's overview panel counts warnings and
            // errors, and CheckResult decides whether the save is abandoned; the active view is
            // used as a GdmlView_CD here.
            if (Settings.Default.VerifyBeforeSave_CD == DefaultableBoolean.True)
            {
                int W, E;
                view.OverviewPanel.VerifyController(out W, out E);
                if (!CheckResult(W, E)) return false;
            }

            var fileInfo = new GdmlFileInfo(saveFilename);
            // Saving into an archive reuses the entry name the document was opened with.
            if (fileInfo.IsArchive)
            {
                fileInfo.PathInArchive = zipEntryName;
            }
            GdmlFile.SaveToFile(gdmlNode, fileInfo);
            // Unless saving a copy, the document adopts the new location: saving to ctrl.gdz with
            // entry main.gdml gives filename ctrl.gdz\main.gdml and title ctrl, while a plain file
            // has a null entry, so combining with "" leaves the file name unchanged.
            if (!asCopy)
            {
                filename = Path.Combine(saveFilename, fileInfo.PathInArchive ?? "");
                title = Path.GetFileNameWithoutExtension(saveFilename);
                zipEntryName = fileInfo.PathInArchive;
            }
            return base.OnSaveDocument(saveFilename, asCopy);
        }

        /// <summary>
        /// Detaches the activation handler subscribed in the constructor, so a closed document no
        /// longer reacts to the main form.
        /// </summary>
        public override bool OnCloseDocument()
        {
            Program.mainForm.Activated -= mainForm_Activated;

            return base.OnCloseDocument();
        }
        #endregion

        #region GDML version
        public override GdmlVersion GdmlVersion
        {
            get
            {
                return GdmlVersion.V02_00;
            }
        }
        #endregion

        /// <summary>
        /// Runs on every activation of the main form and compares the example machine file with the
        /// timestamp recorded when it was loaded. Unknown and Unchanged need no action. For Deleted
        /// and Changed the timestamp is cleared first, which makes IsExampleMachineChanged return
        /// Unknown, so later activations do not prompt again until a new timestamp is recorded. The
        /// dialogs have no standard buttons and cannot be cancelled, so they close through their
        /// command links.
        /// </summary>
        public void mainForm_Activated(object sender, EventArgs e)
        {
            if (gdmlNode == null) return;

            switch (IsExampleMachineChanged)
            {
                // A deleted file can be replaced by selecting another machine, or cleared from the
                // document.
                case MDIFileStatus.Deleted:
                    {
                        exampleMachineLastWriteTime = null;
                        TaskDialog deletedTask = new TaskDialog();
                        deletedTask.OwnerWindowHandle = DocumentTemplate.DocumentManager.MainForm.Handle;
                        deletedTask.Caption = Resources.AppName;
                        deletedTask.InstructionText = string.Format(Resources.TDLG_FileDeleted_InstructionText, Path.GetFileName(ExampleMachinePath));
                        deletedTask.Text = Resources.TDLG_FileDeleted_Instruction;
                        deletedTask.Cancelable = false;
                        deletedTask.Icon = TaskDialogStandardIcon.Warning;
                        deletedTask.DetailsExpanded = false;
                        deletedTask.ExpansionMode = TaskDialogExpandedDetailsLocation.ExpandFooter;
                        deletedTask.FooterIcon = TaskDialogStandardIcon.None;
                        deletedTask.FooterText = string.Format(Resources.TDLG_FileChanged_FooterText, ExampleMachinePath);
                        deletedTask.StandardButtons = TaskDialogStandardButtons.None;

                        {
                            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("SelectNew", Resources.TDLG_FileChanged_SelectNewText, Resources.TDLG_FileChanged_SelectNewInstructions);
                            commandLink.Click += tdlgClickDeletedSelectNew;
                            deletedTask.Controls.Add(commandLink);
                        }
                        {
                            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("Clear", Resources.TDLG_FileDeleted_ClearText, Resources.TDLG_FileDeleted_ClearInstructions);
                            commandLink.Click += tdlgClickDeletedClear;
                            deletedTask.Controls.Add(commandLink);
                        }
                        TaskDialogResult result = deletedTask.Show();
                    }
                    break;
                // A changed file can be cleared or reloaded; each link handler closes the dialog
                // itself.
                case MDIFileStatus.Changed:
                    {
                        exampleMachineLastWriteTime = null;
                        TaskDialog changedTask = new TaskDialog();
                        changedTask.OwnerWindowHandle = DocumentTemplate.DocumentManager.MainForm.Handle;
                        changedTask.Caption = Resources.AppName;
                        changedTask.InstructionText = string.Format(Resources.TDLG_FileChanged_InstructionText, Path.GetFileName(ExampleMachinePath));
                        changedTask.Text = Resources.TDLG_FileChanged_Instruction1;
                        changedTask.Cancelable = false;
                        changedTask.Icon = TaskDialogStandardIcon.Warning;
                        changedTask.DetailsExpanded = false;
                        changedTask.ExpansionMode = TaskDialogExpandedDetailsLocation.ExpandFooter;
                        changedTask.FooterIcon = TaskDialogStandardIcon.None;
                        changedTask.FooterText = string.Format(Resources.TDLG_FileChanged_FooterText, ExampleMachinePath);
                        changedTask.StandardButtons = TaskDialogStandardButtons.None;

                        {
                            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("Clear", Resources.TDLG_FileDeleted_ClearText, Resources.TDLG_FileDeleted_ClearInstructions);
                            commandLink.Click += tdlgClickDeletedClear;
                            changedTask.Controls.Add(commandLink);
                        }
                        {
                            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("Reload", Resources.TDLG_FileChanged_ReloadText, Resources.TDLG_FileChanged_ReloadInstructions1);
                            commandLink.Click += tdlgClickChangedReload;
                            changedTask.Controls.Add(commandLink);
                        }
                        changedTask.Show();
                    }
                    break;
            }
        }

        /// <summary>
        /// Keeps path and configuration, clears the example machine, which disposes the render tree
        /// and removes the path entry, then sets the same values again so a new timestamp is
        /// recorded and the machine is loaded again on next access. SetExampleMachine flags the
        /// document as modified; that flag is cancelled afterwards because the stored values end up
        /// the same.
        /// </summary>
        private void tdlgClickChangedReload(object sender, EventArgs e)
        {
            (((TaskDialogControl)sender).HostingDialog as TaskDialog).Close(TaskDialogResult.Ok);
            string tmpExampleMachinePath = ExampleMachinePath;
            string tmpExampleMachineConfig = ExampleMachineConfiguration;
            SetExampleMachine(null, null);
            exampleMachineLastWriteTime = null;
            SetExampleMachine(tmpExampleMachinePath, tmpExampleMachineConfig);
            Program.CancelUpdateAction(UpdateActions.DocumentModified);
        }
        /// <summary>
        /// Removes the example machine from the document and stops change tracking by clearing the
        /// timestamp.
        /// </summary>
        private void tdlgClickDeletedClear(object sender, EventArgs e)
        {
            (((TaskDialogControl)sender).HostingDialog as TaskDialog).Close(TaskDialogResult.Ok);
            SetExampleMachine(null, null);
            exampleMachineLastWriteTime = null;
        }
        /// <summary>
        /// Clearing first means that cancelling the following file dialog leaves the document
        /// without an example machine.
        /// </summary>
        private void tdlgClickDeletedSelectNew(object sender, EventArgs e)
        {
            tdlgClickDeletedClear(sender, e);
            SelectExampleMachine();
        }

        /// <summary>
        /// The file dialog starts in the document's folder when the document has a file name.
        /// Archive files open ArchiveExplorer to pick an entry, and cancelling it or the file
        /// dialog leaves the current machine untouched. The configuration is passed as empty, which
        /// LoadMachine treats as Configuration.Empty.
        /// </summary>
        public void SelectExampleMachine()
        {
            CommonOpenFileDialog fileDlg = new CommonOpenFileDialog();
            fileDlg.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, "My Data");
            fileDlg.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, "Program Data");
            if (!string.IsNullOrEmpty(this.Document.Filename))
            {
                fileDlg.InitialDirectory = Path.GetDirectoryName(this.Document.Filename);
            }
            Program.SetFileFilters(fileDlg, true, true, Resources.FLT_GDML, Resources.FLT_GDZ, Resources.FLT_ZIP);
            if (fileDlg.ShowDialog(Program.mainForm.Handle) == CommonFileDialogResult.Ok)
            {
                string newFileName;
                if (new gdml.IO.GdmlFileInfo(fileDlg.FileName).IsArchive)
                {
                    var archiveExpl = new ArchiveExplorer(fileDlg.FileName);
                    if (archiveExpl.ShowDialog() == DialogResult.OK)
                    {
                        // An archive (.gdz or .zip) is addressed as archive path plus entry path, the same
                        // form GdmlFileInfo reads in OnOpenDocument.
                        newFileName = Path.Combine(fileDlg.FileName, archiveExpl.SelectedEntry);
                    }
                    else return;
                }
                else
                {
                    newFileName = fileDlg.FileName;
                }
                SetExampleMachine(newFileName, "");
            }
        }

        /// <summary>
        /// Replaces the example machine and its configuration name, writing both into GdmlInfo
        /// through the property setters. The configuration is cleared before the path is set, and
        /// the render tree and configuration list are discarded so the next access rebuilds them
        /// through LoadMachine. An empty path also removes the GdmlInfo entry so the
        /// ExampleMachinePath getter cannot read the old value back, and a path to a missing file
        /// clears both values. Views are told to redraw, and the document is flagged as modified.
        /// </summary>
        internal void SetExampleMachine(string machinePath, string machineConfig)
        {
            ExampleMachineConfiguration = null;
            configurations = null;

            ExampleMachinePath = machinePath;
            ExampleMachineConfiguration = machineConfig;

            DisposeRenderTree();

            if (string.IsNullOrEmpty(ExampleMachinePath))
            {   // no machine selected
                ExampleMachineConfiguration = null;
                bool b = gdmlNode.Content.GdmlInfo.Remove(GdmlInfoNames.ExampleMachinePath);
                exampleMachineLastWriteTime = null;
            }
            else
            {
                // The file's last write time becomes the baseline for IsExampleMachineChanged.
                var fileInfo = new GdmlFileInfo(ExampleMachinePath);
                if (!fileInfo.Exists)
                {   // unknwon file
                    ExampleMachinePath = ExampleMachineConfiguration = null;
                }
                exampleMachineLastWriteTime = fileInfo.LastWriteTime;
            }
            // update all node editor pages
            UpdateAllViews(UvMsg.SHOW_VIEW);
            // set DocumentModified flag
            Program.AddUpdateActions(UpdateActions.DocumentModified);
        }

        /// <summary>
        /// Gets the configuration parameters. 
        /// </summary>
        public override gn.Configuration SelectedConfiguration
        {
            // This document exposes no selected configuration: reading gives null and assigning
            // throws NotSupportedException, while the example machine's configuration is handled
            // through Configuration.
            get
            {
                return null;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public string ExampleMachinePath
        {
            // Falls back to the GdmlInfo entry when the field is empty and returns null when
            // neither holds a path. With a BasePath the stored value is combined with it, so
            // BasePath C:\proj and stored machines\m.gdml give C:\proj\machines\m.gdml;
            // Path.Combine returns the stored value unchanged when it is already rooted.
            get
            {
                if (string.IsNullOrEmpty(this.exampleMachinePath))
                {
                    gdmlNode.Content.GdmlInfo.TryGetValue(GdmlInfoNames.ExampleMachinePath, out this.exampleMachinePath);
                    if (string.IsNullOrEmpty(this.exampleMachinePath))
                    { return null; }
                }

                if (string.IsNullOrEmpty(this.BasePath))
                {
                    return this.exampleMachinePath;
                }
                else
                {
                    return Path.Combine(this.BasePath, this.exampleMachinePath);
                }
            }
            // Stores null for empty input, the value as given when there is no BasePath, and
            // otherwise the result of Program.MakePathReletive for the value resolved against
            // BasePath; the stored value, null included, is always mirrored into GdmlInfo.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    exampleMachinePath = null;
                }
                else if (string.IsNullOrEmpty(this.BasePath))
                {
                    exampleMachinePath = value;
                }
                else
                {
                    exampleMachinePath = Program.MakePathReletive(BasePath,
                        Path.Combine(BasePath, value));
                }
                gdmlNode.Content.GdmlInfo[GdmlInfoNames.ExampleMachinePath] = this.exampleMachinePath;
                return;
            }
        }

        public string ExampleMachineConfiguration
        {
            // An empty cached name counts as missing and is re-read from GdmlInfo, so an empty
            // string and a null both lead to whatever GdmlInfo holds, which may itself be null.
            get
            {
                if (string.IsNullOrEmpty(this.exampleMachineConfiguration))
                {
                    exampleMachineConfiguration = null;
                    var grp = gdmlNode.Content.GdmlInfo;
                    if (grp != null)
                    {
                        grp.TryGetValue(GdmlInfoNames.MachineConfiguration, out this.exampleMachineConfiguration);
                    }
                }
                return exampleMachineConfiguration;
            }
            // Keeps the cache and the GdmlInfo entry in step, so the name is saved with the
            // document.
            set
            {
                exampleMachineConfiguration = value;
                gdmlNode.Content.GdmlInfo[GdmlInfoNames.MachineConfiguration] = value;
            }
        }

        #region views' model access
        /// <summary>
        /// Gets the render tree of the example machine.
        /// </summary>
        public RenderTree RenderTree
        {
            get
            {
                // Each lazy getter here calls LoadMachine only while an example machine path is
                // set, and returns null without one. A single successful LoadMachine fills the
                // machine, definition, configuration, configuration list and render tree together,
                // so the first of these getters to run pays for all of them.
                if (renderTree == null)
                {
                    if (!string.IsNullOrEmpty(ExampleMachinePath))
                    { LoadMachine(); }
                }
                return renderTree;
            }
        }
        /// <summary>
        /// Gets the <see cref="Machine"/> node of the example document.
        /// </summary>
        public gn.Machine Machine
        {
            get
            {
                if (machine == null)
                {
                    if (!string.IsNullOrEmpty(ExampleMachinePath))
                    { LoadMachine(); }
                }
                return machine;
            }
        }
        /// <summary>
        /// Gets the <see cref="MachineDefinition"/> node of the example document.
        /// </summary>
        public gn.MachineDefinition MachineDefinition
        {
            get
            {
                if (machineDefinition == null)
                {
                    if (!string.IsNullOrEmpty(ExampleMachinePath))
                    { LoadMachine(); }
                }
                return machineDefinition;
            }
        }
        public GdmlInfo GdmlInfo
        {
            get
            {
                // GdmlInfo of the example machine file, not of this document; null until
                // LoadMachine has read that file.
                if (exampleGdmlNode == null)
                {
                    return null;
                }
                return exampleGdmlNode.Content.GdmlInfo;
            }
        }
        /// <summary>
        /// Gets the current configuration.
        /// </summary>
        public gn.Configuration Configuration
        {
            get
            {
                if (configuration == null)
                {
                    if (!string.IsNullOrEmpty(ExampleMachinePath))
                    { LoadMachine(); }
                }
                return configuration;
            }
            set
            {
                // Nothing changes until a machine definition is loaded, and assigning the current
                // object again is ignored. The new name is written to the field and GdmlInfo
                // before the simulation machine is disposed, because the BSMach_Machine getter
                // reads that field when CreateRenderTree rebuilds the machine; views are then told
                // that the configuration changed.
                if (configuration != value)
                {
                    if (machineDefinition != null)
                    {
                        string fn = System.IO.Path.GetFullPath(this.ExampleMachinePath);
                        string filePath = System.IO.Path.GetDirectoryName(fn);
                        configuration = value;
                        gdmlNode.Content.GdmlInfo[GdmlInfoNames.MachineConfiguration] = exampleMachineConfiguration = configuration.ConfigurationName;
                        machineDefinition.Machine.ApplyConfiguration(filePath, exampleGdmlNode, configuration);

                        // update bsMach_Machine
                        string configName = this.configuration.ConfigurationName;
                        if (bsMach_Machine != null)
                        {
                            bsMach_Machine.Dispose();
                            bsMach_Machine = null;
                        }
                        CreateRenderTree(fn, configName);

                        UpdateAllViews(UvMsg.CONFIGURATION_CHANGED);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the render tree from BSMach_Machine, which also creates the simulation machine
        /// when none is cached; the create result is passed to BSInfo.Throw.
        /// </summary>
        void CreateRenderTree(string filePath, string configurationName)
        {
            DisposeRenderTree();
            BSInfo.Throw(RenderTree.Create(this.BSMach_Machine, out renderTree));
        }

        public ValueListItem[] Configurations
        {
            get
            {
                if (configurations == null)
                {
                    if (!string.IsNullOrEmpty(ExampleMachinePath))
                    { LoadMachine(); }
                }
                return configurations;
            }
        }

        /// <summary>
        /// Unknown when there is no path or no recorded timestamp; Deleted when the file is gone;
        /// Changed only when the file on disk is newer than the recorded time, so a record of 10:00
        /// and a write at 10:05 give Changed, and equal times give Unchanged.
        /// </summary>
        public MDIFileStatus IsExampleMachineChanged
        {
            get
            {
                if (string.IsNullOrEmpty(ExampleMachinePath) || !exampleMachineLastWriteTime.HasValue) return MDIFileStatus.Unknown;
                FileInfo fi = new FileInfo(ExampleMachinePath);
                if (fi.Exists)
                {
                    return exampleMachineLastWriteTime < fi.LastWriteTime ? MDIFileStatus.Changed : MDIFileStatus.Unchanged;
                }
                else return MDIFileStatus.Deleted;
            }
        }
        #endregion

        /// <summary>
        /// Loads the example machine file as a GDML tree and derives the machine node, the
        /// configuration list and the render tree from it. Any existing simulation machine is
        /// destroyed first, so the render tree rebuild creates one for the current configuration.
        /// The timestamp is taken before the file is read.
        /// </summary>
        private void LoadMachine()
        {
            string fn = System.IO.Path.GetFullPath(this.ExampleMachinePath);
            string filePath = System.IO.Path.GetDirectoryName(fn);
            string configurationName = ExampleMachineConfiguration;
            if (bsMach_Machine != null)
            {
                EResult res = Global.DestroyRecursive(this.bsMach_Machine);
                this.bsMach_Machine = null;
            }
            try
            {
                FileInfo machineFile = new FileInfo(fn);
                exampleMachineLastWriteTime = machineFile.LastWriteTime;
                GdmlVersion versionStamp;
                // The file must be version 2.0 and its key node a MachineDefinition; otherwise an
                // InvalidOperationException goes to the general catch below.
                this.exampleGdmlNode = GdmlFile.LoadFromFile(fn, out versionStamp) as GDML;
                if (versionStamp != GdmlVersion.V02_00)
                {
                    throw new InvalidOperationException(Resources.MSG_VERSION_NOT_SUPPORTED);
                }

                if (!(this.exampleGdmlNode.Content.KeyNode is MachineDefinition))
                {
                    throw new InvalidOperationException(Resources.MSG_NoMachineFile);
                }
                this.machineDefinition = exampleGdmlNode.Content.KeyNode as MachineDefinition;



                // An empty configuration name selects Configuration.Empty. A named configuration
                // must exist in MachineData; when MachineData is null the ?. yields null, ?? turns
                // that into false, and the unknown-configuration exception is thrown.
                if (string.IsNullOrEmpty(configurationName))
                {
                    this.configuration = gn.Configuration.Empty;
                }
                else
                {
                    if (!(machineDefinition.MachineData?.TryGetConfiguration(configurationName, out this.configuration) ?? false))
                    {
                        throw new InvalidOperationException(string.Format(Resources.MSG_UnknownConfiguration_1, configurationName));
                    }
                }
                // The list offered for selection always starts with Configuration.Empty followed
                // by the machine's configurations in MachineData order, so a machine with
                // configurations A and B yields Empty, A, B.
                List<ValueListItem> confList = new List<ValueListItem>();
                confList.Add(new ValueListItem(gn.Configuration.Empty,
                    gn.Configuration.Empty.ConfigurationName));
                if (machineDefinition.MachineData != null)
                {
                    foreach (var conf in machineDefinition.MachineData.Configuration)
                    {
                        gn.Configuration c = conf as gn.Configuration;
                        confList.Add(new ValueListItem(c, c.ConfigurationName));
                    }
                }
                this.configurations = confList.ToArray();

                // apply configuration
                machineDefinition.Machine.ApplyConfiguration(filePath, exampleGdmlNode, configuration);
                this.machine = machineDefinition.Machine;

                CreateRenderTree(fn, configurationName);
            }
            catch (gdml.GdmlException exc)
            {
                // A GDML error clears the cached fields directly rather than through the setters,
                // so the GdmlInfo entries survive and a retry reads the path back from them. Retry
                // queues a reload of the example machine and marks the document modified; Cancel
                // marks it modified and rethrows. A rethrow from this handler is not caught by the
                // following catch clause.
                exampleMachinePath = exampleMachineConfiguration = null;
                machine = null;
                configuration = null;
                configurations = null;
                if (renderTree != null)
                {
                    DisposeRenderTree();
                }
                TaskDialog task = new TaskDialog();
                task.Cancelable = false;
                task.Icon = TaskDialogStandardIcon.Warning;
                task.FooterIcon = TaskDialogStandardIcon.Warning;
                task.InstructionText = Resources.TDLG_MachineNotFound_Instruction;
                task.DetailsExpanded = false;
                task.DetailsExpandedLabel = Resources.TDLG__HideDetails;
                task.DetailsCollapsedLabel = Resources.TDLG__ShowDetails;
                task.DetailsExpandedText = exc.Message;
                task.ExpansionMode = TaskDialogExpandedDetailsLocation.ExpandFooter;
                task.OwnerWindowHandle = Program.mainForm.Handle;

                TaskDialogCommandLink retryLink =
                new TaskDialogCommandLink("TDLG_MachineNotFound_Retry", Resources.TDLG_MachineNotFound_RetryText);
                retryLink.Click += tdlgClick;
                task.Controls.Add(retryLink);
                TaskDialogCommandLink cancelLink =
                new TaskDialogCommandLink("TDLG_MachineNotFound_Cancel", Resources.TDLG_MachineNotFound_CancelText);
                cancelLink.Click += tdlgClick;
                task.Controls.Add(cancelLink);

                TaskDialogResult result = task.Show();
                if (result == TaskDialogResult.Retry)
                {
                    Program.AddUpdateActions(UpdateActions.DocumentModified);
                    Program.AddUpdateActions(UpdateActions.LoadExampleMachine);
                }
                else
                {
                    Program.AddUpdateActions(UpdateActions.DocumentModified);
                    throw;
                }
            }
            catch (Exception)
            {
                // Any other failure, including the version, key node and configuration checks
                // above, clears the same cached state and rethrows.
                exampleMachinePath = exampleMachineConfiguration = null;
                machine = null;
                configuration = null;
                configurations = null;
                if (renderTree != null)
                {
                    DisposeRenderTree();
                }
                throw;
            }
        }
        /// <summary>
        /// Shared by both command links of the LoadMachine error dialog; the result it closes the
        /// dialog with is what task.Show returns there, so Retry drives the reload branch.
        /// </summary>
        private void tdlgClick(object sender, EventArgs e)
        {
            TaskDialogControl sndr = sender as TaskDialogControl;
            TaskDialog parent = sndr.HostingDialog as TaskDialog;
            // Command link names match TaskDialogResult members ("Retry", "Cancel") after the
            // prefix, so only the part after the last '_' is parsed.
            TaskDialogResult result = (TaskDialogResult)Enum.Parse(typeof(TaskDialogResult), sndr.Name.Substring(sndr.Name.LastIndexOf('_') + 1));
            parent.Close(result);
        }


        /// <summary>
        /// Checks the controller's component map against the example machine. The typed checks run
        /// inside one undo group, so components created while addMessages is false undo as a single
        /// step. Each check pairs a controller component type with a machine node type, with
        /// filters limiting axes to used non-manual ones, spindles to rotation axes flagged as
        /// spindles, and adapters to those outside magazines. Then each component's node name is
        /// matched against the machine; views are told to warn about or invalidate each component
        /// and finally to update their counters.
        /// </summary>
        internal void VerifyComponentMap(bool addMessages, MessageLine messageLine, ref int W, ref int E)
        {

            this.UndoStack.BeginGroup();


            gn.ComponentMap componentMap = ControllerDefinition.MachineData.ComponentMap;
            try
            {
                VerifyComponentType<gn.CtrlAdapter, gn.Adapter>(addMessages, messageLine, ref W, ref E, componentMap, _NoAdapterInMagazine);
                VerifyComponentType<gn.CtrlAdapter, gn.HolderAdapter>(addMessages, messageLine, ref W, ref E, componentMap);
                VerifyComponentType<gn.CtrlAdapter, gn.WorkpieceAdapter>(addMessages, messageLine, ref W, ref E, componentMap);
                VerifyComponentType<gn.CtrlAdapter, gn.FixtureAdapter>(addMessages, messageLine, ref W, ref E, componentMap);
                VerifyComponentType<gn.CtrlAxis, gn.LinearAxis>(addMessages, messageLine, ref W, ref E, componentMap, _AxisFilter);
                VerifyComponentType<gn.CtrlAxis, gn.RotationAxis>(addMessages, messageLine, ref W, ref E, componentMap, _AxisFilter);
                VerifyComponentType<gn.CtrlFixture, gn.Fixture>(addMessages, messageLine, ref W, ref E, componentMap);
                VerifyComponentType<gn.CtrlMagazine, gn.Magazine>(addMessages, messageLine, ref W, ref E, componentMap);
                VerifyComponentType<gn.Spindle, gn.RotationAxis>(addMessages, messageLine, ref W, ref E, componentMap, _SpindleFilter);
                VerifyComponentType<gn.CtrlTool2, gn.Holder>(addMessages, messageLine, ref W, ref E, componentMap);
                VerifyComponentType<gn.CtrlToolCarrier, gn.ToolCarrier>(addMessages, messageLine, ref W, ref E, componentMap);
                VerifyComponentType<gn.CtrlWorkpiece, gn.Workpiece>(addMessages, messageLine, ref W, ref E, componentMap);
            }
            finally
            {
                this.UndoStack.EndGroup();
            }
            FindByName finder = new FindByName();
            foreach (var component in componentMap.Components)
            {
                // An empty node reference produces one warning and returns at once, so later
                // components are not checked and the counter update is not sent.
                if (string.IsNullOrEmpty(component.NodeName))
                {
                    UpdateAllViews(UvMsg.ADD_MESSAGE, component,
                        MessageType.Warning, Resources.MSG_EmptyNodeReference);
                    return;
                }

                // Node names may use * as a wildcard: Head* is escaped to ^Head\* and rewritten to
                // ^Head.*, so any machine node name starting with Head matches, while all other
                // regex characters stay literal.
                string name = "^" + Regex.Escape(component.NodeName);
                name = name.Replace(@"\*", ".*");
                if (!finder.Apply(Machine, name, true, false, true))
                {
                    UpdateAllViews(UvMsg.ADD_MESSAGE, component,
                        MessageType.Warning, Resources.MSG_EmptyNodeReference);
                }
                else
                {
                    UpdateAllViews(UvMsg.INVALIDATE, component);
                }
            }
            UpdateAllViews(UvMsg.UPDATE_CTRL_COUNTERS, componentMap);
        }

        /// <summary>
        /// Decides whether a found machine node takes part in verification and can return a name
        /// template. Methods taking a base node type, such as _NoAdapterInMagazine with __Node or
        /// _AxisFilter with _Axis, can be used for derived node types.
        /// </summary>
        private delegate bool NodeFilter<in NodeType>(NodeType node, out string nameTemplate) where NodeType : gdml.Nodes.__Node;
        /// <summary>
        /// Only axes with UseAxis set and ManualAxis cleared are checked; no name template is
        /// offered.
        /// </summary>
        private bool _AxisFilter(gn._Axis node, out string nameTemplate)
        {
            nameTemplate = null;
            return node.UseAxis && !node.ManualAxis;
        }
        /// <summary>
        /// Only rotation axes flagged UseSpindle count as spindles, and they come with the spindle
        /// name template from the resources.
        /// </summary>
        private bool _SpindleFilter(gn.RotationAxis node, out string nameTemplate)
        {
            if (node.UseSpindle)
            {
                nameTemplate = Resources.TPL_SpindleName;
                return true;
            }
            nameTemplate = null;
            return false;
        }


        /// <summary>
        /// Walks up the parent chain, starting at the node itself, and accepts the node only when
        /// no Magazine is found, so adapters held in a magazine need no component.
        /// </summary>
        private bool _NoAdapterInMagazine(gdml.Nodes.__Node node, out string nameTemplate)
        {
            nameTemplate = null;
            for (; node != null && !(node is gn.Magazine); node = node.Parent) { }
            return node == null;
        }

        /// <summary>
        /// For each named machine node of NodeType that passes the filter, looks up components of
        /// ComponentType whose node name matches the node's full name by suffix. With none, one
        /// warning is counted and, with addMessages, reported in the output panel; without
        /// addMessages a component is created instead and recorded for undo. With several, each of
        /// them is marked with an ambiguity error in the tree view.
        /// </summary>
        private void VerifyComponentType<ComponentType, NodeType>(bool addMessages, MessageLine messageLine, ref int W, ref int E,
            gn.ComponentMap componentMap, NodeFilter<NodeType> filter = null)
            where ComponentType : gn._Component, new()
            where NodeType : gn._Node
        {
            Find<NodeType> finder = new Find<NodeType>();
            if (finder.Apply(this.Machine, true))
            {
                foreach (NodeType machineNode in finder.FoundNodes)
                {
                    if (string.IsNullOrEmpty(machineNode.NodeName))
                    {   // do not verify unnamed nodes.
                        continue;
                    }
                    // To safely verify if a machine node that may overwirte a component's name, 
                    // a filter method can be applied; see example calls in this procedure body.
                    if (filter != null)
                    {
                        string dmmy;
                        if (!filter(machineNode, out dmmy))
                        { continue; }
                    }

                    List<ComponentType> components = new List<ComponentType>();
                    bool b = componentMap.TryGetComponentByNodeNameSuffix<ComponentType>(machineNode.FullNodeName, components);
                    if (components.Count == 0)
                    {   // missing component for axis
                        ++W;
                        if (addMessages)
                        {
                            MessageLine mline = OutputPanel.AddMessage(GdmlNodeEditor.GdmlNodeEditor.PLUGIN_GUID, ActiveView as ISelectItem, messageLine, MessageType.Warning,
                            machineNode, null,
                            Resources.MSG_MissingComponent);
                        }
                        else
                        {
                            // A new component references the full node name and takes its last
                            // colon-separated part as its name, so Machine:Head:X gives X; empty
                            // parts are dropped, so a trailing colon does not yield an empty name.
                            ComponentType newComp = Activator.CreateInstance<ComponentType>();
                            newComp.NodeName = machineNode.FullNodeName;
                            newComp.ComponentName = machineNode.FullNodeName.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries).Last();
                            componentMap.Components.Add(newComp);
                            int index = componentMap.Components.IndexOf(newComp);

                            ALDATO.UndoStack.RecordNodeAdded(this, index, typeof(ComponentType), componentMap, newComp);
                            Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
                        }
                    }
                    else if (components.Count > 1)
                    {   // ambiguous name reference
                        foreach (ComponentType comp in components)
                        {
                            // The views run this action for their tree nodes, and it matches each
                            // node's TN__Component against the ambiguous component by reference;
                            // each lambda captures its own comp, since a foreach variable is new
                            // in every iteration.
                            UpdateAllViews(UvMsg.INVOKE_TREE_NODE_ACTION, new Action<TreeNodeAdv>(tn =>
                            {
                                var componentNode = (tn.Tag as TN__Component);
                                if (componentNode.GdmlNode == comp)
                                {
                                    componentNode.SetInvalid(MessageType.Error, Resources.MSG_AmbiguousNodeName);
                                }
                            }));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Built on first use from the example machine file: the file is opened, a machine
        /// description is loaded with the cached configuration name, the machine is created, and
        /// the description is then disposed. Returns null when no path is set.
        /// </summary>
        public BSMachine.Machine BSMach_Machine
        {
            get
            {
                if (this.bsMach_Machine != null)
                {
                    return bsMach_Machine;
                }

                if (string.IsNullOrEmpty(ExampleMachinePath))
                {
                    return null;
                }

                try
                {
                    BSMachine.Gdml gdml;
                    BSMachine.Gdml.OpenFromFile(ExampleMachinePath, out gdml).ThrowOnError();
                    BSMachine.MachineDescription machDesc;
                    BSInfo res = BSMachine.MachineDescription.LoadFromGdml(gdml, exampleMachineConfiguration, out machDesc).ThrowOnError();
                    BSMachine.Machine.Create(machDesc, out bsMach_Machine).ThrowOnError();
                    machDesc.Dispose();
                }
                catch (BrateTor.SimNCException)
                {
                    // When the simulation library rejects the file, the path and configuration are
                    // cleared and both GdmlInfo entries removed, so later accesses do not try the
                    // same file again; the exception is then rethrown.
                    this.ExampleMachinePath = this.exampleMachineConfiguration = null;
                    GdmlInfo gi = gdmlNode.Content.GdmlInfo;
                    if (gi != null)
                    {
                        gi.Remove(GdmlInfoNames.ExampleMachinePath);
                        gi.Remove(GdmlInfoNames.MachineConfiguration);
                    }
                    throw;
                }
                return bsMach_Machine;
            }
        }

        /// <summary>
        /// Forces a fresh build: the error list is emptied and the cached controller and
        /// description are discarded, then BSCtrl_Controller rebuilds both from the current
        /// document. The returned list is the document's own list, so the next call clears it.
        /// </summary>
        public BSControllerDescription.Controller VerifyController(out List<BSInfo> errorList)
        {
            _errorList.Clear();
            this.DisposeController();
            var c = BSCtrl_Controller;
            errorList = this._errorList;

            return c;
        }
        /// <summary>
        /// Returns null when no controller description could be built. Creation goes through
        /// BSMach_Machine, so it also builds the simulation machine when needed; results that do
        /// not strictly succeed are added to _errorList, and the controller out value is returned
        /// as it is.
        /// </summary>
        public BSControllerDescription.Controller BSCtrl_Controller
        {
            get
            {
                if (bsCtrl_Controller != null)
                {
                    return bsCtrl_Controller;
                }
                if (BSCtrl_ControllerDescription == null)
                {
                    return null;
                }
                var res = new BSInfo(BSControllerDescription.Controller.Create(BSCtrl_ControllerDescription,
                    BSMach_Machine, out bsCtrl_Controller));
                if (!res.SucceededStrictly)
                { _errorList.Add(res); }
                return bsCtrl_Controller;
            }
        }

        /// <summary>
        /// The description is loaded through OpenFromFile, which takes a path, so the in-memory
        /// document is first written to a temporary file. GetTempFileName creates an empty file
        /// that is renamed with a .gdml suffix; the first argument of File.Move is evaluated before
        /// fn is updated, so x.tmp is moved to x.tmp.gdml. The finally block disposes the opened
        /// file and deletes the temporary one even when loading throws.
        /// </summary>
        private BSControllerDescription.ControllerDescription BSCtrl_ControllerDescription
        {
            get
            {
                if (bsCtrl_ControllerDescription != null)
                {
                    return bsCtrl_ControllerDescription;
                }
                BSInfo bsInfo;
                string fn = Path.GetTempFileName();
                File.Move(fn, fn += ".gdml");
                BSMachine.Gdml gdml = null;
                try
                {
                    GdmlFileInfo fi = new GdmlFileInfo(fn);
                    GdmlFile.SaveToFile(gdmlNode, fi);
                    bsInfo = new BSInfo(BSMachine.Gdml.OpenFromFile(fn, out gdml));
                    if (!bsInfo.SucceededStrictly)
                    {
                        _errorList.Add(bsInfo);
                    }
                    bsInfo = new BSInfo(BSControllerDescription.ControllerDescription.LoadFromGdml(gdml,
                        this.ControllerDefinition.Name, out this.bsCtrl_ControllerDescription));
                    if (!bsInfo.SucceededStrictly)
                    {
                        _errorList.Add(bsInfo);
                    }
                }
                finally
                {
                    if (gdml != null)
                    {
                        gdml.Dispose();
                    }
                    File.Delete(fn);
                }
                return bsCtrl_ControllerDescription;
            }
        }

        /// <summary>
        /// Computes the elements of one automatic kinematics path and hands them to the views.
        /// Works on a clone, so the cached description stays intact. In the clone every kinematics
        /// definition except the requested one on channel iChannel is removed, and the requested
        /// one is emptied and refilled from the machine between the automatic start and end nodes.
        /// Returns silently when no machine or description is available.
        /// </summary>
        internal void CreateAutoKinPath(uint iChannel, string kinematicsName, gn.Automatic automatic)
        {   // InvalidOperationException, SimNCException
            if (this.BSMach_Machine == null)
                return;
            BSControllerDescription.ControllerDescription ctrlDesc = BSCtrl_ControllerDescription;
            if (ctrlDesc == null)
                return;

            var res = ctrlDesc.Clone(out ctrlDesc);

            uint kinCount, channelCount;
            res = ctrlDesc.GetNumberOfChannels(out channelCount);
            // Names are collected before any removal, so removing definitions does not shift the
            // indices used to read them.
            for (uint ich = 0; ich < channelCount; ich++)
            {
                uint j;
                res = ctrlDesc.GetNumberOfKinematicsDefinition(ich, out j);
                var pathNames = new List<string>();
                for (uint k = 0; k < j; k++)
                {
                    string name;
                    res = ctrlDesc.GetKinematicsDefinitionName(ich, k, out name);
                    pathNames.Add(name);
                }
                foreach (var name in pathNames)
                {
                    if (ich == iChannel && name == kinematicsName)
                    {
                        res = ctrlDesc.KinematicsDefinitionGetNumberOfElements(ich, name, out kinCount);
                        // Removing index 0 kinCount times empties the definition, since each
                        // removal moves the rest forward: with three elements, three removals at
                        // index 0 leave none.
                        for (uint k = 0; k < kinCount; k++)
                        {
                            res = ctrlDesc.KinematicsDefinitionRemoveElement(ich, name, 0);
                        }
                        res = ctrlDesc.KinematicsDefinitionPushFromMachine(ich, name,
                            automatic.StartNodeName, automatic.IncludeStartNode,
                            automatic.EndNodeName, automatic.IncludeEndNode);
                    }
                    else
                    {
                        res = ctrlDesc.RemoveKinematicsDefinition(ich, name);
                    }
                }
            }

            // A temporary controller built from the clone resolves the path; each element is
            // converted in order into a Translation, Rotation or KinAxis node, and other element
            // types are skipped.
            BSControllerDescription.Controller ctrl;
            res = BSControllerDescription.Controller.Create(ctrlDesc, this.BSMach_Machine, out ctrl);
            BSControllerDescription.Channel bsChan;
            res = ctrl.GetChannelObject(iChannel, out bsChan);
            res = bsChan.KinematicsDefinitionGetNumberOfElements(kinematicsName, out kinCount);
            var nodes = new List<gdml.Nodes.__Node>();
            BSControllerDescription.EKinematicsDefinitionElementType type;
            for (uint ik = 0; ik < kinCount; ik++)
            {
                res = bsChan.KinematicsDefinitionGetElementType(kinematicsName, ik, out type);
                switch (type)
                {
                    case BSControllerDescription.EKinematicsDefinitionElementType.TRANSLATION:
                        {
                            gn.Translation transNode = new gn.Translation();
                            SVector3 trans;
                            res = bsChan.KinematicsDefinitionGetTranslation(kinematicsName, ik, out trans);
                            transNode.Trans = trans;
                            nodes.Add(transNode);
                        }
                        break;
                    case BSControllerDescription.EKinematicsDefinitionElementType.ROTATION:
                        {
                            gn.Rotation rotNode = new gn.Rotation();
                            SPoint3 origin;
                            SVector3 axis;
                            double angle;
                            res = bsChan.KinematicsDefinitionGetRotation(kinematicsName, ik, out origin, out axis, out angle);
                            rotNode.RotCenter = (SVector3)origin;
                            rotNode.RotAxis = axis;
                            rotNode.RotAngle = angle;
                            nodes.Add(rotNode);
                        }
                        break;
                    case BSControllerDescription.EKinematicsDefinitionElementType.AXIS:
                        {
                            gn.KinAxis axisNode = new gn.KinAxis();
                            BSControllerDescription.MachineComponent mc;
                            string name;
                            SVector3 direction;
                            res = bsChan.KinematicsDefinitionGetAxisElement(kinematicsName, ik, out mc, out direction);
                            res = mc.GetComponentName(out name);
                            axisNode.ComponentName = name;
                            axisNode.Direction = direction;
                            nodes.Add(axisNode);
                        }
                        break;
                }
            }
            this.UpdateAllViews(UvMsg.OPVIEW_UPDATE_KIN_TREE, nodes, automatic);
        }

        /// <summary>
        /// Gets the component node with the given name-
        /// </summary>
        /// <param name="componentName">Name of the component in the component map.</param>
        /// <returns>The unique node name of the component (as it is used as <see cref="gn._Node.NodeName"/> 
        /// value); null, if no such component exists.</returns>
        internal string GetComponentNodeName(string componentName)
        {
            // ControllerDefinition and its MachineData must be present, as both are dereferenced;
            // the lookup is not limited to one component type.
            gn._Component comp;
            if (!ControllerDefinition.MachineData.ComponentMap.TryGetComponentByName<gn._Component>(componentName, out comp))
                return null;
            return comp.NodeName;
        }

        /// <summary>
        /// Shows this document's GdmlInfo, not the example machine's, in a modal dialog owned by
        /// the main form.
        /// </summary>
        internal void ShowFileInfo()
        {
            FileInfoDialog dlg = new FileInfoDialog();
            dlg.SetGdmlInfo(this.gdmlNode.Content.GdmlInfo, this.gdmlNode);
            dlg.ShowDialog(Program.mainForm);
        }
    }
}
