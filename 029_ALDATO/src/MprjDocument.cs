/*
 * Holds a machine project as an XML document, checked against a project schema embedded in the
 * resources, and keeps references to its Project, ProjectData, BaseData, Machine and Controller
 * elements. OnNewDocument builds that skeleton for a new project. OnOpenDocument reads a file
 * through a validating reader, finds the same elements, reads the CustomData entries through their
 * plug-ins and loads the machine named by the Machine element. LoadMachine builds the machine
 * model from a GDML file and fills the configuration list and default view. Saving and exporting
 * rewrite component file paths for the target folder before writing, and Validate checks the
 * schema first and then asks each custom data plug-in.
 */
using BrateTor;
using BrateTor.Extensions;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using Global = BrateTor.SimNCMachineApi.Global;
using gdml.Nodes.V02_00;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using ALDATO.Document_Panels;
using ALDATO.MDI;
using ALDATO.PluginDefs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace ALDATO
{
    public class MprjDocument : MDIDocument, IMprjDocument, IFileDialogs, IUndoStackOwner, ISelectItem
    {
        /// <summary>
        /// Target namespace of the embedded project schema; every element this class creates uses
        /// it, and all three prefixes registered in InitXmlDocument map to it.
        /// </summary>
        public const string NS = "http://schemas.bratetor.com/Project";

        /// <summary>
        /// Only the undo stack and output panel are created here; the XML tree is built by
        /// OnNewDocument or OnOpenDocument, so the element properties stay null until one of them
        /// has run.
        /// </summary>
        public MprjDocument()
            : base()
        {
            undoStack = new UndoStack(this);
            OutputPanel = new OutputPanel();
        }

        /// <summary>
        /// The machine and undo stack are disposed after the base class has released its own
        /// resources; the XML document needs no disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                _machine?.Dispose();
                undoStack?.Dispose();
            }
        }

        /// <summary>
        /// Built by InitXmlDocument; the XPath queries in this class pass it so that the
        /// ActionNsPrefix prefix resolves to NS.
        /// </summary>
        public XmlNamespaceManager Nsmgr { get; private set; }

        public OutputPanel OutputPanel { get; }

        public IOutputPanel IOutputPanel => OutputPanel;

        public XmlDocument XmlDocument { get; private set; }

        public XmlElement EltProject { get; private set; }

        public XmlElement EltProjectData { get; private set; }

        public XmlElement EltBaseData { get; private set; }

        /// <summary>
        /// The Machine element whose filename and configuration attributes drive LoadMachine; a new
        /// project creates it with neither attribute.
        /// </summary>
        public XmlElement EltMachine { get; private set; }

        /// <summary>
        /// Null when the project has no Controller element; CreateControllerElement and
        /// DeleteControllerElement keep this reference in step with the XML tree.
        /// </summary>
        public XmlElement EltController { get; private set; }

        /// <summary>
        /// Folder of the project file, set on open and on a save that is not a copy; for a new
        /// project it is empty, and machine and file paths are then used as they stand.
        /// </summary>
        public string BasePath { get; private set; }

        /// <summary>
        /// ExternalComponent children of BaseData, replaced by a new list on each open.
        /// </summary>
        private List<XmlElement> eltsExternalComponent = new List<XmlElement>();

        /// <summary>
        /// Only entries for which MprjCustomData.Read returned an object are kept; the others stay
        /// in the XML but have no item here.
        /// </summary>
        private List<MprjCustomData> customDataItems = new List<MprjCustomData>();

        /// <summary>
        /// Schema messages gathered by ValidationEvents, shared by the reader from GetXmlReader and
        /// by Validate; both OnOpenDocument and Validate clear it before use.
        /// </summary>
        private List<ValidationEventArgs> validationEventArgs = new List<ValidationEventArgs>();

        /// <summary>
        /// Title the base class gave a new document, used by the Title setter while no file name
        /// exists.
        /// </summary>
        private string defaultTitle = "";

        private Machine _machine;

        public Machine Machine
        {
            get { return _machine; }
        }

        /// <summary>
        /// Full path names of the machine nodes, a parent before its descendants, starting at the
        /// root; empty when no machine is loaded.
        /// </summary>
        public IEnumerable<string> MachineNodeNames
        {
            get
            {
                if (_machine == null)
                    return new string[] { };
                return EnumerateNodeNames(_machine.RootNode);

            }
        }

        /// <summary>
        /// Yields the node's own full path name when it is not empty, then walks the children with
        /// GetFirstChild and GetNextChild and recurses into each. The sequence is lazy, so the
        /// machine must still be loaded while it is being read.
        /// </summary>
        IEnumerable<string> EnumerateNodeNames(MachineNodeBase rootNode)
        {
            string s = rootNode.MachineNodeFullPathName;
            if (!string.IsNullOrEmpty(s))
                yield return s;
            var parent = rootNode as MachineNodeParentBase;
            if (parent != null)
            {
                MachineNodeBase child;
                var result = parent.GetFirstChild(out child);
                if (result == EResult.SUCCESS)
                {
                    do
                    {
                        foreach (string _name in EnumerateNodeNames(child))
                            yield return _name;
                    } while (parent.GetNextChild(child, out child) == EResult.SUCCESS);
                }
            }
        }


        public bool HasMachine
        {
            get
            {
                return _machine != null;
            }
        }

        public object MachineObject => _machine;

        /// <summary>
        /// Configuration ids of the last loaded GDML file, in index order; null until a machine
        /// file has been loaded.
        /// </summary>
        public string[] MachineConfigurations { get; private set; }

        /// <summary>
        /// Text of the GDML default view node; it keeps its previous value if a newly loaded file
        /// has no such node.
        /// </summary>
        public string MachineDefaultView { get; private set; }

        /// <summary>
        /// The stored filename is combined with BasePath when one is known, and the machine is
        /// loaded only if that file exists; a missing file leaves the current machine as it is.
        /// Views are updated in either case.
        /// </summary>
        public void LoadMachine()
        {
            string machineFileName = EltMachine.GetAttribute("filename");
            if (!string.IsNullOrEmpty(BasePath))
                machineFileName = System.IO.Path.Combine(BasePath, machineFileName);
            string configuration = EltMachine.GetAttribute("configuration");
            if (File.Exists(machineFileName))
                LoadMachine(machineFileName, configuration);
            UpdateAllViews(40);
        }

        /// <summary>
        /// Opens the GDML file, rejects it if its schema version is below 2.2 or it is not a
        /// machine definition, reads the default view and configuration ids, and then builds the
        /// machine for the requested configuration.
        /// </summary>
        void LoadMachine(string machineFileName, string configuration)
        {
            Gdml gdml;
            var info = Gdml.OpenFromFile(machineFileName, out gdml).GetBSInfo();
            // A result carrying the warning flag is accepted; only a failure without that flag
            // throws.
            if (!info.WithWarning)
            {
                if (info.Failed)
                    throw new ApplicationException();
            }

            uint vMaj, vMin;
            var res = gdml.GetSchemaVersion(out vMaj, out vMin);
            var v = Version.Parse("2.2");
            // For example a file at version 2.1 compares below 2.2 and is rejected, while 2.2 or
            // 3.0 passes.
            if (new Version((int)vMaj, (int)vMin) < v)
                throw new NotSupportedException(Properties.Resources.MSG_VERSION_NOT_SUPPORTED);
            if (gdml.ContentType != EGdmlContentType.MACHINE_DEFINITION)
                throw new NotSupportedException(Properties.Resources.MSG_NoMachineFile);

            using (var it = GdmlInfoIterator.XCreate(gdml))
            {
                var node = DefaultView.FromGdmlInfoIterator<DefaultView>(it);
                if (node != null)
                    MachineDefaultView = node.ToString();
            }

            // Ids are read by index from 0 up to the count the GDML file reports.
            List<string> configurations = new List<string>();
            uint cnt;
            res = gdml.GetNumberOfConfigurations(out cnt);
            for (uint i = 0; i < cnt; i++)
            {
                string name;
                gdml.GetConfigurationId(i, out name);
                configurations.Add(name);
            }
            MachineConfigurations = configurations.ToArray();

            MachineDescription description;
            // If the description or the machine cannot be built, the method returns early and the
            // Machine element attributes are left unchanged.
            info = MachineDescription.LoadFromGdml(gdml, configuration, out description).GetBSInfo();
            if (!info.WithWarning)
            {
                if (info.Failed)
                    return;
            }

            // The previous machine is destroyed before the new one is created, so _machine is null
            // if creation then fails.
            if (_machine != null)
            {
                var rslt = Global.DestroyRecursive(_machine);
                _machine = null;
            }
            info = Machine.Create(description, out _machine).GetBSInfo();
            if (!info.WithWarning)
            {
                if (info.Failed)
                    return;
            }

            // The attributes are written back only after the machine exists: the filename relative
            // to BasePath, and the configuration that was actually loaded.
            if (!string.IsNullOrEmpty(BasePath))
                EltMachine.SetAttribute("filename", Program.MakePathReletive(BasePath, machineFileName));
            EltMachine.SetAttribute("configuration", configuration);

            // The description and GDML object are only needed while creating the machine and are
            // released here.
            Global.DestroyRecursive(description);
            gdml.Dispose();
        }

        /// <summary>
        /// Inserts an empty Controller element directly after Machine, marks the document modified
        /// and refreshes views; does nothing if one already exists.
        /// </summary>
        public void CreateControllerElement()
        {
            if (EltController != null)
                return;
            EltController = XmlDocument.CreateElement("Controller", NS);
            var n = EltBaseData.InsertAfter(EltController, EltMachine);
            Program.AddUpdateActions(UpdateActions.DocumentModified);
            UpdateAllViews();
        }

        /// <summary>
        /// Removes the Controller element and clears the reference; does nothing when there is
        /// none.
        /// </summary>
        public void DeleteControllerElement()
        {
            if (EltController == null)
                return;
            EltBaseData.RemoveChild(EltController);
            EltController = null;
            Program.AddUpdateActions(UpdateActions.DocumentModified);
            UpdateAllViews();
        }

        /// <summary>
        /// Asks for a target file, creates a controller definition document from the .gdml
        /// template, seeds it with the project's machine when that file exists, saves and closes
        /// it, and then records its path in the Controller element.
        /// </summary>
        internal void CreateNewController()
        {
            var docMgr = Program.mainForm.DocManager;
            DocumentTemplate templ = docMgr.TemplateDict[".gdml"];
            var dlg = new CommonSaveFileDialog();
            Program.SetFileFilters(dlg, false, false, Properties.Resources.FLT_GDML);
            dlg.AddPlace(Program.UserDataPath, FileDialogAddPlaceLocation.Top, "User");
            dlg.AddPlace(Program.SystemDataPath, FileDialogAddPlaceLocation.Bottom, "System");
            if (dlg.ShowDialog(Program.mainForm.Handle) == CommonFileDialogResult.Ok)
            {
                GdmlDocument_CD doc;
                GdmlView_CD view;
                docMgr.CreateDocumentFromTemplate<GdmlDocument_CD, GdmlView_CD>(templ, Properties.Resources.GDML_CD,
                    out doc, out view, true);
                // Brings this project's active view back to the front after the template document
                // has been created.
                ActiveView.BringToFront();
                string fileName = EltMachine.GetAttribute("filename");
                string configuration = EltMachine.GetAttribute("configuration");
                // The example machine is only passed on when the stored filename names an existing
                // file.
                if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                    doc.SetExampleMachine(fileName, configuration);
                doc.SaveAs(dlg.FileName, false, false);
                doc.Close();
                CreateControllerElement();
                // The path is stored as chosen in the dialog, not made relative to BasePath.
                EltController.SetAttribute("filename", dlg.FileName);
                UpdateAllViews();
            }
        }

        /// <summary>
        /// Creates an element in the project namespace; it is not part of the tree until the caller
        /// inserts it.
        /// </summary>
        public XmlElement CreateXmlElement(string name)
        {
            return XmlDocument.CreateElement(name, NS);
        }

        public XmlElement CreateXmlElement(string name, string namespaceUri)
        {
            return XmlDocument.CreateElement(name, namespaceUri);
        }

        public List<XmlElement> EltsExternalComponent => eltsExternalComponent;

        internal List<MprjCustomData> CustomDataItems => customDataItems;

        private UndoStack undoStack;

        public UndoStack UndoStack => undoStack;

        public MDIDocument Document => this;

        public override void OnIdle()
        {
            base.OnIdle();
        }

        /// <summary>
        /// Validation events are collected instead of thrown, so loading and Validate can report
        /// every problem together.
        /// </summary>
        private void ValidationEvents(object sender, ValidationEventArgs e)
        {
            validationEventArgs.Add(e);
        }

        /// <summary>
        /// The resolver returns null for every entity, so schema imports and external references
        /// are never fetched. The "ActionNsPrefix" mapping is needed because XPath cannot address
        /// the default namespace without a prefix; every SelectNodes call in this class relies on
        /// it, and the project pages select under "ALDATO", the same namespace.
        /// </summary>
        private void InitXmlDocument()
        {
            // The embedded schema is read with comments, processing instructions and whitespace
            // ignored, and is assigned to XmlDocument.Schemas so that Validate checks against it.
            var schema = new XmlSchemaSet();
            schema.XmlResolver = new Resolver();
            using (var projectSchemaStream = new MemoryStream(Properties.Resources.Project_xsd))
            {
                var settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreProcessingInstructions = true;
                settings.IgnoreWhitespace = true;
                var v = XmlReader.Create(projectSchemaStream, settings);
                var xs = schema.Add(NS, v);
            }
            // A fresh XmlDocument is created on each call, so any previously loaded tree is
            // discarded.
            XmlDocument = new XmlDocument();
            XmlDocument.XmlResolver = new Resolver();
            Nsmgr = new XmlNamespaceManager(XmlDocument.NameTable);
            Nsmgr.AddNamespace(string.Empty, NS);
            Nsmgr.AddNamespace("ActionNsPrefix", NS);
            Nsmgr.AddNamespace("ALDATO", NS);
            XmlDocument.Schemas = schema;
        }

        /// <summary>
        /// Builds a UTF-8 reader that validates against the embedded schema while the file is read
        /// and passes each problem to ValidationEvents instead of throwing. With CloseInput set,
        /// disposing the reader also closes the file.
        /// </summary>
        public XmlReader GetXmlReader(string filename)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.CloseInput = true;
            using (var projectSchemaStream = new MemoryStream(Properties.Resources.Project_xsd))
            {
                var v = XmlReader.Create(projectSchemaStream);
                var xs = settings.Schemas.Add(NS, v);
            }
            // With no flags set, identity constraints, inline schemas and schema location hints
            // are not processed and warnings are not reported.
            settings.ValidationFlags = XmlSchemaValidationFlags.None;
            settings.ValidationEventHandler += ValidationEvents;
            settings.ValidationType = ValidationType.Schema;
            settings.XmlResolver = new Resolver();
            settings.Schemas.XmlResolver = new Resolver();
            return XmlReader.Create(new StreamReader(filename, System.Text.Encoding.UTF8), settings);
        }

        /// <summary>
        /// Returns false when the XML breaks the schema, showing the messages if warnIfErrors is
        /// set. Otherwise each custom data plug-in validates its data; a warning or error can raise
        /// a dialog in which Ignore returns true and Cancel returns false.
        /// </summary>
        public bool Validate(bool warnIfErrors)
        {
            validationEventArgs.Clear();
            XmlDocument.Validate(ValidationEvents);
            if (validationEventArgs.Count > 0)
            {
                StringBuilder sb = new StringBuilder();
                foreach (var eventArgs in validationEventArgs)
                    sb.AppendLine(eventArgs.Message);
                if (warnIfErrors)
                {
                    var diaRes = MessageBox.Show(Program.mainForm,
                        Properties.Resources.MSG_CantSaveProject + Environment.NewLine + sb.ToString(),
                        "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return false;
            }
            // Each plug-in gets its own message line tied to its CustomData element, so output
            // panel entries can be traced back to it.
            foreach (var mprjCustomData in CustomDataItems)
            {
                var messageLine = OutputPanel.GetMessageLine(PluginName.ValidationComponent, MessageType.Information, null);
                messageLine.SetUI(ActiveView as MprjView, mprjCustomData.EltCustomData, null);
                MessageType res;
                try
                {
                    res = mprjCustomData.Plugin.ValidateData(
                        (ActiveView as MprjView).ViewID,
                         mprjCustomData.Data, OutputPanel, messageLine, this);
                }
                catch (Exception ex)
                {
                    // An exception from a plug-in counts as a warning rather than stopping
                    // validation.
                    res = MessageType.Warning;
                }
                // Warnings or errors already present in the output panel raise the result, and an
                // error outranks a warning.
                if (OutputPanel.HasWarnings)
                    res = MessageType.Warning;
                if (OutputPanel.HasErrors)
                    res = MessageType.Error;
                // With warnIfErrors set, the dialog result is returned at the first item that
                // reaches Warning, so items after it are not validated in that call.
                if (warnIfErrors && res >= MessageType.Warning)
                {
                    TaskDialog tdlg = new TaskDialog
                    {
                        OwnerWindowHandle = Program.mainForm.Handle,
                        Caption = Properties.Resources.AppName,
                        Cancelable = false,
                        Icon = TaskDialogStandardIcon.Warning,
                        FooterIcon = TaskDialogStandardIcon.None,
                        InstructionText = Properties.Resources.TDLG_MprjErrors_InstructionText,
                        Text = Properties.Resources.TDLG_MprjErrors_Instruction,
                        DetailsExpanded = false,
                        ExpansionMode = TaskDialogExpandedDetailsLocation.ExpandFooter,
                        FooterText = string.Format(Properties.Resources.TDLG_FileChanged_FooterText, this.filename),
                        StandardButtons = TaskDialogStandardButtons.None
                    };
                    var cancelAction = new TaskDialogCommandLink("Cancel", Properties.Resources.TDLG_MprjErrors_CancelText,
                        Properties.Resources.TDLG_MprjErrors_CancelInstructions);
                    cancelAction.Click += tdlgClickMprjErrorsCancel;
                    tdlg.Controls.Add(cancelAction);

                    var ignoreAction = new TaskDialogCommandLink("Ignore", Properties.Resources.TDLG_MprjErrors_IgnoreText,
                        Properties.Resources.TDLG_MprjErrors_IgnoreInstructions);
                    ignoreAction.Click += tdlgClickErrorsIgnore;
                    tdlg.Controls.Add(ignoreAction);

                    // The command links close the dialog with Ok or Cancel through the handlers
                    // below, and only Ok gives true.
                    return tdlg.Show() == TaskDialogResult.Ok;
                }
            }
            return true;
        }

        /// <summary>
        /// Closes the hosting task dialog with Cancel, so Validate returns false.
        /// </summary>
        void tdlgClickMprjErrorsCancel(object sender, EventArgs e)
        {
            var oder = sender as TaskDialogControl;
            var td = oder.HostingDialog as TaskDialog;
            td.Close(TaskDialogResult.Cancel);
        }
        /// <summary>
        /// Closes the hosting task dialog with Ok, so Validate returns true despite the reported
        /// problems.
        /// </summary>
        void tdlgClickErrorsIgnore(object sender, EventArgs e)
        {
            var oder = sender as TaskDialogControl;
            var td = oder.HostingDialog as TaskDialog;
            td.Close(TaskDialogResult.Ok);
        }


        /// <summary>
        /// The machine model is destroyed before the base class closes the document.
        /// </summary>
        public override bool OnCloseDocument()
        {
            if (_machine != null)
            {
                var res = Global.DestroyRecursive(_machine);
            }
            return base.OnCloseDocument();
        }

        /// <summary>
        /// Builds the minimal tree Project, ProjectData, BaseData, Machine with a new GUID and the
        /// current title; no Controller element is created, so EltController stays null.
        /// </summary>
        public override bool OnNewDocument()
        {
            if (!base.OnNewDocument())
                return false;
            // The base title is kept so that Title can fall back to it while there is no file
            // name.
            defaultTitle = title;
            InitXmlDocument();
            EltProject = XmlDocument.CreateElement("Project", NS);
            XmlDocument.AppendChild(EltProject);
            EltProject.SetAttribute("AldatoXmlVersion", 1080.ToString());
            EltProject.SetAttribute("Title", Title);
            EltProject.SetAttribute("GUID", System.Guid.NewGuid().ToString());
            EltProjectData = XmlDocument.CreateElement("ProjectData", NS);
            EltProject.AppendChild(EltProjectData);
            EltBaseData = XmlDocument.CreateElement("BaseData", NS);
            var eleBaseData = EltProjectData.AppendChild(EltBaseData);
            EltMachine = XmlDocument.CreateElement("Machine", NS);
            var elMach = EltBaseData.AppendChild(EltMachine);
            return true;
        }

        /// <summary>
        /// Loads through the validating reader, reports each schema problem as a warning with its
        /// line and position in the file, then finds the fixed elements by path and reads the
        /// custom data and the machine.
        /// </summary>
        public override bool OnOpenDocument(string loadFileName)
        {
            InitXmlDocument();
            validationEventArgs.Clear();
            using (var reader = GetXmlReader(loadFileName))
                XmlDocument.Load(reader);
            foreach (var item in validationEventArgs)
            {
                var messageLine = OutputPanel.GetMessageLine(PluginName.FileIO, null, null);
                OutputPanel.AddMessage(PluginName.FileIO, this, messageLine, MessageType.Warning,
                    new MessageLine.FilePosition(loadFileName)
                    {
                        LineNumber = item.Exception.LineNumber,
                        LinePosition = item.Exception.LinePosition
                    },
                    message: item.Message);
            }

            // These lookups expect Project, ProjectData, BaseData and Machine to be present;
            // Controller may be missing and is then null.
            EltProject = XmlDocument.SelectSingleNode("ActionNsPrefix:Project", Nsmgr) as XmlElement;
            EltProjectData = EltProject.SelectSingleNode("ActionNsPrefix:ProjectData", Nsmgr) as XmlElement;
            EltBaseData = EltProjectData.SelectSingleNode("ActionNsPrefix:BaseData", Nsmgr) as XmlElement;
            EltMachine = EltBaseData.SelectSingleNode("ActionNsPrefix:Machine", Nsmgr) as XmlElement;
            EltController = EltBaseData.SelectSingleNode("ActionNsPrefix:Controller", Nsmgr) as XmlElement;
            eltsExternalComponent = new List<XmlElement>(
                EltBaseData.SelectNodes("ActionNsPrefix:ExternalComponent", Nsmgr).Cast<XmlElement>());
            // CustomData entries are direct children of Project, not of BaseData.
            List<XmlElement> customDatas = new List<XmlElement>(
                EltProject.SelectNodes("ActionNsPrefix:CustomData", Nsmgr).Cast<XmlElement>());
            // BasePath is set before LoadMachine, which combines it with the stored machine
            // filename.
            BasePath = Path.GetDirectoryName(loadFileName);
            foreach (var item in customDatas)
            {
                var cd = MprjCustomData.Read(item, Nsmgr, OutputPanel, this);
                if (cd != null)
                    customDataItems.Add(cd);
            }

            // The stored title is assigned to the field, bypassing the fallback logic of the Title
            // setter.
            title = EltProject.GetAttribute("Title");
            LoadMachine();
            return base.OnOpenDocument(loadFileName);
        }

        /// <summary>
        /// Writes the project to saveFilename and rewrites stored paths for the new folder. With
        /// asCopy the rewrites go into a deep clone, so the live document and BasePath keep
        /// pointing at the original location.
        /// </summary>
        public override bool OnSaveDocument(string saveFilename, bool asCopy)
        {
            string oldCurDir = Directory.GetCurrentDirectory();
            try
            {
                // The current directory is switched to the target folder for the whole save and
                // restored in finally, even if writing fails.
                Directory.SetCurrentDirectory(
                    Path.GetDirectoryName(Path.GetFullPath(saveFilename))
                    );// to write refrenced files with the correct path
                XmlDocument doc;
                if (!asCopy)
                    doc = XmlDocument;
                else
                    doc = XmlDocument.CloneNode(true) as XmlDocument;
                string fn = filename;
                // Each InternalComponent filename is taken as relative to the old project
                // directory, made absolute and then expressed relative to the new file's folder. For a
                // project that has never been saved, the value is used as it stands.
                string originalFullName = string.IsNullOrEmpty(filename) ? null : Path.GetDirectoryName(fn);
                string newPath = Path.GetDirectoryName(Path.GetFullPath(saveFilename));
                // Example: old folder C:\A, new folder C:\B; the value x.dat becomes C:\A\x.dat
                // and is then expressed relative to C:\B.
                foreach (XmlAttribute ic in doc.SelectNodes("//ActionNsPrefix:InternalComponent/@filename", Nsmgr))
                {
                    string s = ic.Value;
                    if (originalFullName != null)
                        s = Path.Combine(originalFullName, s);
                    s = Program.MakePathReletive(newPath, s);
                    ic.Value = s;
                }
                // The machine filename is stored relative to the project directory, so it is
                // expressed relative to the new directory.
                var eltSaveMachine = doc.SelectSingleNode(
                    "/ActionNsPrefix:Project/ActionNsPrefix:ProjectData/ActionNsPrefix:BaseData/ActionNsPrefix:Machine", Nsmgr) as XmlElement;
                // Skipped when the machine has no filename or the project has no BasePath yet.
                string machineFn = eltSaveMachine?.GetAttribute("filename");
                if (!string.IsNullOrEmpty(machineFn) && !string.IsNullOrEmpty(BasePath))
                    eltSaveMachine.SetAttribute("filename", Program.MakePathReletive(
                        newPath, Path.Combine(BasePath, machineFn)));

                // OmitDuplicates drops namespace declarations that repeat one already in scope.
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings
                {
                    Indent = true,
                    NamespaceHandling = NamespaceHandling.OmitDuplicates
                };
                // Plugins are told about the save before the XML is written; custom data whose
                // plug-in isn't loaded is saved as it is.
                foreach (var item in CustomDataItems)
                    item.Plugin?.OnSaveDocument(saveFilename);
                using (XmlWriter xmlWriter = XmlWriter.Create(saveFilename, xmlWriterSettings))
                    doc.WriteTo(xmlWriter);
                // Read back through the setter, so an empty Title attribute falls back to the file
                // name or the default title.
                Title = EltProject.GetAttribute("Title");
                if (!asCopy)
                    BasePath = Path.GetDirectoryName(saveFilename);
                return base.OnSaveDocument(saveFilename, asCopy);
            }
            finally
            {
                Directory.SetCurrentDirectory(oldCurDir);
            }
        }

        /// <summary>
        /// An empty or null value falls back to the file name without extension, or to the default
        /// title for a document that has no file name.
        /// </summary>
        public override string Title
        {
            get
            {
                return base.Title;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    base.Title = string.IsNullOrEmpty(filename) ? defaultTitle : Path.GetFileNameWithoutExtension(filename);
                else
                    base.Title = value;
            }
        }

        /// <summary>
        /// Copies each InternalComponent file into targetPath, overwriting existing copies, and
        /// writes a clone of the project there under the same file name, with each component
        /// referred to by its bare file name. The live document is not changed.
        /// </summary>
        internal void ExportProject(string targetPath)
        {

            // save the file
            string oldCurDir = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(
                    Path.GetDirectoryName(filename)
                    );// to write refrenced files with the correct path
                XmlDocument doc = XmlDocument.CloneNode(true) as XmlDocument;

                foreach (XmlAttribute ic in doc.SelectNodes("//ActionNsPrefix:InternalComponent/@filename", Nsmgr))
                {
                    string fn = ic.Value;
                    // A relative component path resolves against the current directory, which
                    // during this loop is the project's folder.
                    string nfn = Path.Combine(targetPath, Path.GetFileName(fn));
                    File.Copy(fn, nfn, true);
                    ic.Value = Path.GetFileName(nfn);
                }

                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings
                {
                    Indent = true,
                    NamespaceHandling = NamespaceHandling.OmitDuplicates
                };
                // Machine and controller paths are written as they are stored.
                var xmlWriter = XmlWriter.Create(Path.Combine(targetPath, Path.GetFileName(filename)), xmlWriterSettings);
                doc.WriteTo(xmlWriter);
                xmlWriter.Close();
            }
            finally
            {
                Directory.SetCurrentDirectory(oldCurDir);
            }
        }

        /// <summary>
        /// Never supplies an external resource: GetEntity returns null for every URI, and setting
        /// credentials throws.
        /// </summary>
        private class Resolver : XmlResolver
        {
            public Resolver()
            {
            }

            public override System.Net.ICredentials Credentials
            {
                set { throw new System.NotImplementedException(); }
            }

            public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
            {
                return null;
            }
        }

        /// <summary>
        /// A relative path is combined with BasePath when one is known, and the result goes back
        /// through the ref parameter, so the caller gets the path that was checked; Path.Combine
        /// keeps an absolute filePath as it is.
        /// </summary>
        public bool FileExists(ref string filePath)
        {
            if (!string.IsNullOrEmpty(BasePath))
                filePath = Path.Combine(BasePath, filePath);
            return File.Exists(filePath);
        }

        /// <summary>
        /// Returns -1 when no machine is loaded, otherwise the number of nodes matching the full
        /// path name, so 0 means no match and a value above 1 means several nodes share the name.
        /// </summary>
        public int NodeNameExists(string nodeName)
        {
            if (this.Machine == null)
                return -1;
            MachineNodeBase[] machines;
            MachineNodeBase.SearchNodeByFullPathName(nodeName, this.Machine.RootNode, out machines);
            return machines.Length;
        }


        public string SystemDataPath => Program.SystemDataPath;

        public string UserDataPath => Program.UserDataPath;

        /// <summary>
        /// Activates this document's first view if another document is active. A CustomData element
        /// selects its entry in the active project view, an XML element with no matching entry
        /// selects nothing, and any other item gets the default handling.
        /// </summary>
        public void SelectItem(MessageLine messageLine, object item)
        {
            if (Program.mainForm.DocManager.ActiveDocument != this)
            {
                if (Views.Count > 0)
                    Views[0].Activate();
            }

            if (item is XmlElement)
            {
                var selCD = CustomDataItems.FirstOrDefault(cd => (XmlElement)item == cd.EltCustomData);
                if (selCD != null)
                {
                    (this.ActiveView as MprjView).SelectItem(messageLine, selCD);
                }
            }
            else
                MessageLine.DefaultSelectItem(messageLine, item);
        }

        public void OpenContextMenu(MessageLine[] messageLines, object item)
        {
            MessageLine.DefaultOpenContextMenu(messageLines, item);
        }

        /// <summary>
        /// For a CustomData element, the plug-in registered under its plugin attribute supplies
        /// icon and title, and an unknown plug-in gets a placeholder name and no icon. Any other
        /// item, including other XML elements, goes to the default handler.
        /// </summary>
        public bool GetObjectUI(MessageLine messageLine, ref object item, out Image icon, out string friendlyName)
        {
            if (item is XmlElement)
            {
                icon = null;
                friendlyName = null;
                XmlElement elt = item as XmlElement;
                if (elt.Name == "CustomData")
                {
                    ICustomDataPlugin plugin;
                    if (Program.pluginsDict.TryGetValue(elt.GetAttribute("plugin"), out plugin))
                    {
                        icon = plugin.Icon16;
                        friendlyName = plugin.Title;
                    }
                    else
                        friendlyName = Properties.Resources.TC_UnknownPlugin;
                    return true;
                }
            }
            return MessageLine.DefaultGetObjectUI(messageLine, item, out icon, out friendlyName);
        }

        /// <summary>
        /// Both dialog factories delegate to the shared ones in Program.
        /// </summary>
        public CommonOpenFileDialog OpenFileDialog(string name = null)
        {
            return Program.CreateOpenFileDialog(name);
        }

        public CommonSaveFileDialog SaveFileDialog(string name = null)
        {
            return Program.CreateSaveFileDialog(name);
        }
    }
}
