/*
 * Acts as the application's MDI parent window. It registers one document template per file
 * extension with a DocumentManager and moves the panels owned by the active view or document into
 * fixed dock panes whenever either one changes. Toolbar, toolbar-row and pane behaviour is bound
 * by name through reflection: a click runs the public method "CMD_Invoke_" plus the tool key, and
 * each OnIdle pass calls the matching "CMD_Update_", "TB_Update_" and "PN_Update_" methods to
 * refresh state. Window placement and the dock and toolbar layouts are written to
 * Program.stateFile on closing and read back in the same order when the form is shown. The
 * recent-files list round-trips through settings as "path|title" strings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using System.Collections.Generic;
using ALDATO.Design;
using ALDATO.MDI;
using ALDATO.Utilities;
using System.IO;
using System.Runtime.InteropServices;
using gdml;
using gdml.IO;
using gdml.Nodes.V02_00;
using ALDATO.Dialogs;
using Infragistics.Win.UltraWinToolTip;
using DPTechnology.SecSystem;
using DPTechnology.SecurityGUI;
using System.Xml;
using System.Diagnostics;
using Application = System.Windows.Forms.Application;

namespace ALDATO
{
    /// <summary>
    /// The tool handlers are found with Type.GetMethod(name, Type[]), which only sees public
    /// methods, so every CMD_, TB_ and PN_ handler must stay public and keep its exact parameter
    /// type. A tool key also cannot be renamed without renaming its handler.
    /// </summary>
    public class MainForm : Form
    {

        // member variables that don't get serialized
        private readonly Dictionary<string, MethodInfo> _methodMap = new Dictionary<string, MethodInfo>();

        // MDI parent manager
        private readonly MDI.DocumentManager _docManager;

        /// <summary>
        /// Used by SetForeground to restore the window when it is minimized; the return value is
        /// not inspected.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int ShowWindow(IntPtr hWnd, uint Msg);

        /// <summary>
        /// Show command passed to ShowWindow when SetForeground finds the form minimized.
        /// </summary>
        private const uint SW_RESTORE = 9;
        private const uint SW_SHOW = 5;

        /// <summary>
        /// Win32 call SetForeground uses to raise the window above other applications, for example
        /// when a file arrives from the command line.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Control libraries whose string customizers LocalizeInfragistics fills; each type's full
        /// name must match a section name in the embedded INI resource.
        /// </summary>
        private Type[] resourceTypes = new Type[] { typeof(Infragistics.Win.UltraWinToolbars.Resources), typeof(Infragistics.Win.UltraWinTabbedMdi.Resources), typeof(Infragistics.Win.UltraWinDock.Resources) };

        /// <summary>
        /// Order matters: InitializeComponent creates tree and treePanel, which the sizing code
        /// below reads, and the templates must exist before any command opens a file.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            // Nodes are expanded and given their images before they are measured, so the union
            // below takes in the child rows as they will be shown.
            ExpandTreeNodes(tree.Nodes);

            Rectangle rc = new Rectangle(0, 0, 0, 0);
            // The start rectangle sits at the origin, so the union always reaches (0,0). For
            // example, nodes spanning 120 by 80 pixels give a 120 by 80 rectangle.
            rc = NodesUnion(rc, tree.Nodes);

            // Inflate adds 6 pixels on every side, so 120 by 80 becomes 132 by 92, which then
            // sizes the drop-down panel that hosts the tree.
            rc.Inflate(6, 6);
            treePanel.Size = rc.Size;

            // set up document managers
            _docManager = new DocumentManager(this);

            // The extension string is the template key. tree_Click looks templates up by the part
            // of a tree node's name before '#', so ".gdml", ".gdz" and ".zip" must match those
            // node names. All three extensions register the same classes, and their
            // DetermineFileType handler can swap the document class per file before it is opened.
            var gdml_v02_00 = _docManager.AddTemplate<GdmlDocument, GdmlDocument_V02_00, GdmlView>(".gdml");
            gdml_v02_00.DisplayName = Properties.Resources.MDI_GDML_DisplayName;
            gdml_v02_00.FileNewName = Properties.Resources.MDI_GDML_FileNewName;
            gdml_v02_00.Icon = Properties.Resources.GDML;
            // Same handler for all three GDML-family extensions; it sees the file name and sets
            // e.Document, e.IsEncrypted or e.IsSupported.
            gdml_v02_00.DetermineFileType += tpl_DetermineGdmlFileType;

            var gdz_v02_00 = _docManager.AddTemplate<GdmlDocument, GdmlDocument_V02_00, GdmlView>(".gdz");
            gdz_v02_00.DisplayName = Properties.Resources.MDI_GDZ_DisplayName;
            gdz_v02_00.FileNewName = Properties.Resources.MDI_GDML_FileNewName;
            gdz_v02_00.Icon = Properties.Resources.GDZ;
            gdz_v02_00.DetermineFileType += tpl_DetermineGdmlFileType;

            var zip_v02_00 = _docManager.AddTemplate<GdmlDocument, GdmlDocument_V02_00, GdmlView>(".zip");
            zip_v02_00.DisplayName = Properties.Resources.MDI_ZIP_DisplayName;
            zip_v02_00.FileNewName = Properties.Resources.MDI_GDML_FileNewName;
            zip_v02_00.Icon = Properties.Resources.ZIP;
            zip_v02_00.DetermineFileType += tpl_DetermineGdmlFileType;

            // No DetermineFileType handler is attached here, so .mprj files always use the classes
            // given in the template.
            var mprj = _docManager.AddTemplate<MprjDocument, MprjDocument, MprjView>(".mprj");
            mprj.DisplayName = Properties.Resources.MDI_MPRJ_DisplayName;
            mprj.FileNewName = Properties.Resources.MDI_MPRJ_FileNewName;
            mprj.Icon = Properties.Resources.MPRJ;

            // This template is registered with only a document type and an empty FileNewName,
            // unlike the others, which also name a view and a display name.
            var mptpl = _docManager.AddTemplate<MachineWizardDocument>(".mptpl");
            mptpl.FileNewName = "";
            mptpl.Icon = Properties.Resources.MPTPL;

            // setup events
            _docManager.ActiveViewChanged += new System.EventHandler(docManager_ActiveViewChanged);
            // Both handlers return at once while the form is disposing; see IsDisposing.
            _docManager.ActiveDocumentChanged += new System.EventHandler(docManager_ActiveDocumentChanged);
        }

        public DocumentManager DocManager
        {
            get { return _docManager; }
        }

        public ALDATO.Document_Panels.PropertiesPanel PropertiesPanel
        {
            get { return propertiesPanel; }
        }

        /// <summary>
        /// Decides which document class handles a .gdml, .gdz or .zip file before it is opened. A
        /// machine in an archive, another file with the matching four-byte header, or a volume or
        /// physvol root all go to GdmlDocument_V02_00. A box root or a controller in an archive
        /// goes to GdmlDocument_CD. Schema 1.0 goes to GdmlDocument_V01_00. Any other root element
        /// marks the file unsupported.
        /// </summary>
        private void tpl_DetermineGdmlFileType(object sender, DetermineFileTypeEventArgs e)
        {
            // An archive, or an entry in one, is read to see its key node: a controller goes to
            // GdmlDocument_CD.
            GdmlFileInfo fileInfo = new GdmlFileInfo(e.Filename);
            // An archive is fully loaded to read its key node. If the load yields no GDML object,
            // the null-conditional makes the test false and the file goes to GdmlDocument_V02_00.
            if (fileInfo.IsArchive)
            {
                GDML entry = GdmlFile.LoadFromFile(fileInfo, out _) as GDML;
                e.Document = entry?.Content.KeyNode is ControllerDefinition ? (MDIDocument)new GdmlDocument_CD() : new GdmlDocument_V02_00();
                return;
            }

            // For a non-archive, only the first four bytes are read first, as a little-endian
            // unsigned integer; BinaryReader throws EndOfStreamException if the file is shorter
            // than that.
            uint header;
            using (FileStream fs = File.OpenRead(e.Filename))
            {
                BinaryReader reader = new BinaryReader(fs);
                header = reader.ReadUInt32();
                // On this header match the file is classified without parsing any XML.
                if (header == 0x04034b50)
                {
                    e.Document = new GdmlDocument_V02_00();
                    return;
                }

                // The header read moved the position, and StreamReader reads ahead in blocks, so
                // the stream is sought explicitly both before and after the first-line test.
                fs.Seek(0L, SeekOrigin.Begin);
                Stream stream;
                // The whole first line, decoded as UTF-8, must equal this marker exactly; any
                // other first line takes the plain-XML path.
                if (new StreamReader(fs, System.Text.Encoding.UTF8).ReadLine() == "BZh51AY&SY")
                {
                    // The decompressing stream starts 17 bytes into the file; everything the XML
                    // reader sees afterwards comes from it.
                    fs.Seek(17L, SeekOrigin.Begin);
                    stream = new ICSharpCode.SharpZipLib.BZip2.BZip2InputStream(fs);
                }
                else
                {
                    // Plain XML: rewind to byte 0, because the StreamReader above consumed more
                    // than the first line.
                    fs.Seek(0L, SeekOrigin.Begin);
                    stream = fs as Stream;
                }

                // With whitespace, comments and processing instructions dropped, the single Read()
                // after ReadToDescendant("info") lands on the first real child node rather than on
                // indentation.
                XmlReaderSettings xmlReaderSettings = new XmlReaderSettings()
                {
                    IgnoreProcessingInstructions = true,
                    IgnoreWhitespace = true,
                    IgnoreComments = true
                };

                XmlReader xmlReader = XmlReader.Create(stream, xmlReaderSettings);
                xmlReader.ReadToDescendant("gdml");
                // Parsed with the invariant culture so "2.0" reads as two on machines whose
                // decimal separator is a comma; "2" and "2.00" also compare equal to 2.0.
                double schemaVersion = Convert.ToDouble(xmlReader.GetAttribute("schemaVersion"), CultureInfo.InvariantCulture);
                // An exact comparison is used, so a value such as 1.5 or 3.0 falls through both
                // branches and leaves the document class unset.
                if (schemaVersion == 1.0)
                {
                    e.Document = new GdmlDocument_V01_00();
                }
                else if (schemaVersion == 2.0)
                {
                    GdmlInfo gdmlInfo = null;
                    // Moves to the info element, then one Read() steps onto its first child.
                    xmlReader.ReadToDescendant("info");
                    xmlReader.Read();
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        // When that child is documentInfo it is parsed into a GdmlInfo for the
                        // encrypted case below. ReadOuterXml also moves the reader past it, so the
                        // switch then inspects the following sibling.
                        if (xmlReader.Name == "documentInfo")
                        {
                            var xmlDocument = new XmlDocument();
                            xmlDocument.LoadXml(xmlReader.ReadOuterXml());
                            gdmlInfo = new GdmlLoader(GdmlVersion.V02_00).ReadNode(xmlDocument.DocumentElement, typeof(GdmlInfo)) as GdmlInfo;
                        }
                    }

                    // The element name the reader is now on decides the class. If there was no
                    // info element, the reader is at end of file with an empty name, which reaches
                    // the default branch.
                    switch (xmlReader.Name)
                    {
                        case "physvol":
                        case "volume":
                            e.Document = new GdmlDocument_V02_00();
                            return;
                        case "box":
                            e.Document = new GdmlDocument_CD();
                            return;
                        // Encrypted content cannot be inspected, so the key node recorded in
                        // documentInfo decides instead. With no documentInfo, or an unknown key
                        // node, only IsEncrypted is set and no document class is chosen.
                        case "xs:simpleContent":
                            e.IsEncrypted = true;
                            switch (gdmlInfo?.DocumentInfo?.KeyNode)
                            {
                                case "physvol":
                                case "volume":
                                    e.Document = new GdmlDocument_V02_00();
                                    return;
                                case "box":
                                    e.Document = new GdmlDocument_CD();
                                    return;
                                default:
                                    return;
                            }
                        // Any other element name marks the file unsupported; the caller decides
                        // what to do with that.
                        default:
                            e.IsSupported = false;
                            return;
                    }
                }
            }
        }

        /// <summary>
        /// Overview and measurement panels belong to a view, so they are swapped here on every view
        /// change. Configuration, axis-list and output panels belong to the document and are
        /// swapped in docManager_ActiveDocumentChanged.
        /// </summary>
        void docManager_ActiveViewChanged(object sender, EventArgs e)
        {
            if (IsDisposing)
                return;

            // The branches below are tested in this order, so a view matching GdmlView is handled
            // before the GdmlView_CD and MprjView checks.
            GdmlView gdmlView = _docManager.ActiveView as GdmlView;
            GdmlView_CD gdmlView_CD = _docManager.ActiveView as GdmlView_CD;
            MprjView mprjView = _docManager.ActiveView as MprjView;

            // Controls.Clear only detaches the previous view's panels without disposing them, so
            // the owning view can put them back when it becomes active again.
            overviewPanel.ClientArea.Controls.Clear();
            measurementPanel.ClientArea.Controls.Clear();

            if (gdmlView != null && gdmlView.OverviewPanel != null)
            {
                // Parent is the dockable window that holds the pane's panel, so the whole pane is
                // enabled or greyed out together.
                overviewPanel.Parent.Enabled = true;
                overviewPanel.ClientArea.Controls.Add(gdmlView.OverviewPanel);
                gdmlView.OverviewPanel.Dock = DockStyle.Fill;
                gdmlView.OverviewPanel.Show();
                // Makes the shared properties grid reflect the newly active view's selection.
                gdmlView.OverviewPanel.UpdatePropertyPane();

                // The measurement pane stays disabled for views without a measurement panel;
                // PN_Update_measurement separately decides whether it is open.
                measurementPanel.Parent.Enabled = gdmlView.MeasurementPanel != null;
                if (gdmlView.MeasurementPanel != null)
                {
                    measurementPanel.ClientArea.Controls.Add(gdmlView.MeasurementPanel);
                    gdmlView.MeasurementPanel.Dock = DockStyle.Fill;
                    gdmlView.MeasurementPanel.Show();
                }
            }
            else if (gdmlView_CD != null && gdmlView_CD.OverviewPanel != null)
            {
                overviewPanel.Parent.Enabled = true;
                overviewPanel.ClientArea.Controls.Add(gdmlView_CD.OverviewPanel);
                gdmlView_CD.OverviewPanel.Dock = DockStyle.Fill;
                gdmlView_CD.OverviewPanel.Show();
                gdmlView_CD.OverviewPanel.UpdatePropertyPane();
                // A CD view also forwards an activation call to its document, passing
                // Program.mainForm as the sender.
                gdmlView_CD.Document.mainForm_Activated(Program.mainForm, EventArgs.Empty);

                measurementPanel.Parent.Enabled = false;
            }
            else if (mprjView != null && mprjView.OverviewPanel != null)
            {
                overviewPanel.Parent.Enabled = true;
                overviewPanel.ClientArea.Controls.Add(mprjView.OverviewPanel);
                mprjView.OverviewPanel.Dock = DockStyle.Fill;
                mprjView.OverviewPanel.Show();
                // MPRJ views have no property-pane hook, so the grid is emptied rather than left
                // showing the previous view's object.
                propertiesPanel.SelectedObject = null;

                measurementPanel.Parent.Enabled = false;
            }
            else
            {
                overviewPanel.Parent.Enabled = false;
                measurementPanel.Parent.Enabled = false;
                propertiesPanel.SelectedObject = null;
            }

            // Only queues the request; the axis list is refreshed later from the update actions
            // that Program tracks.
            Program.AddUpdateActions(UpdateActions.AxisListPanel);
        }

        /// <summary>
        /// Runs for document changes: each of the three document-owned panes is cleared, then
        /// refilled from a GdmlDocument, from an MprjDocument for output only, or left disabled.
        /// </summary>
        void docManager_ActiveDocumentChanged(object sender, EventArgs e)
        {
            if (IsDisposing)
                return;

            GdmlDocument gdmlDoc = _docManager.ActiveDocument as GdmlDocument;
            MprjDocument mprjDoc = _docManager.ActiveDocument as MprjDocument;

            configurationPanel.ClientArea.Controls.Clear();
            if (gdmlDoc != null && gdmlDoc.ConfigurationPanel != null)
            {
                configurationPanel.Parent.Enabled = true;
                configurationPanel.ClientArea.Controls.Add(gdmlDoc.ConfigurationPanel);
                gdmlDoc.ConfigurationPanel.Dock = DockStyle.Fill;
                gdmlDoc.ConfigurationPanel.Show();
            }
            else
            {
                configurationPanel.Parent.Enabled = false;
            }

            axisListPanel.ClientArea.Controls.Clear();
            if (gdmlDoc != null && gdmlDoc.AxisListPanel != null)
            {
                axisListPanel.Parent.Enabled = true;
                axisListPanel.ClientArea.Controls.Add(gdmlDoc.AxisListPanel);
                gdmlDoc.AxisListPanel.Dock = DockStyle.Fill;
                gdmlDoc.AxisListPanel.Show();
            }
            else
            {
                axisListPanel.Parent.Enabled = false;
            }

            outputPanel.ClientArea.Controls.Clear();
            if (gdmlDoc != null && gdmlDoc.OutputPanel != null)
            {
                outputPanel.Parent.Enabled = true;
                outputPanel.ClientArea.Controls.Add(gdmlDoc.OutputPanel);
                gdmlDoc.OutputPanel.Dock = DockStyle.Fill;
                gdmlDoc.OutputPanel.Show();
            }
            else if (mprjDoc != null && mprjDoc.OutputPanel != null)
            {
                outputPanel.Parent.Enabled = true;
                outputPanel.ClientArea.Controls.Add(mprjDoc.OutputPanel);
                mprjDoc.OutputPanel.Dock = DockStyle.Fill;
                mprjDoc.OutputPanel.Show();
                // When the MPRJ document's active view is not an MprjView, the method returns here
                // and the panel updates at the end are not queued.
                if (!(mprjDoc.ActiveView is MprjView))
                    return;
            }
            else
            {
                outputPanel.Parent.Enabled = false;
            }

            // The flags are combined, so both refreshes are requested in one call.
            Program.AddUpdateActions(UpdateActions.AxisListPanel | UpdateActions.ConfigurationPanel);
        }

        /// <summary>
        /// Passthrough to the docked properties panel, so documents and views can set the grid's
        /// selection through the main form.
        /// </summary>
        public object SelectedObject
        {
            get { return propertiesPanel.SelectedObject; }
            set { propertiesPanel.SelectedObject = value; }
        }

        public object[] SelectedObjects
        {
            get { return propertiesPanel.SelectedObjects; }
            set { propertiesPanel.SelectedObjects = value; }
        }

        internal void RefreshPropertyGrid()
        {
            propertiesPanel.RefreshPropertyGrid();
        }

        /// <summary>
        /// Resolved MethodInfo objects are cached by method name, including null results, so a tool
        /// without a handler costs one reflection lookup. Tools, toolbars and panes share the same
        /// cache; their different name prefixes keep the entries apart.
        /// </summary>
        private void InvokeToolMethod(string methodName, ToolClickEventArgs e)
        {
            MethodInfo mi;
            if (!_methodMap.TryGetValue(methodName, out mi))
            {
                mi = this.GetType().GetMethod(methodName, new Type[] { typeof(ToolClickEventArgs) });
                _methodMap[methodName] = mi;
            }

            // A missing handler is not an error; tools without a matching CMD_ method simply do
            // nothing.
            if (mi == null)
                return;

            try
            {
                mi.Invoke(this, new object[] { e });
            }
            catch (Exception ex)
            {
                // Reflection wraps the handler's exception in TargetInvocationException. Each
                // wrapper is logged and then unwrapped, so callers receive the handler's own
                // exception. For example, an ApplicationException thrown in a CMD_Invoke_ method
                // reaches mainToolbarsManager_ToolClick as an ApplicationException and is shown to
                // the user.
                while (ex is TargetInvocationException)
                {
                    Program.LogException(ex);
                    ex = ex.InnerException;
                }

                // The unwrapped exception is null only when a wrapper had no inner exception; then
                // nothing is rethrown.
                if (ex != null)
                    throw ex;
            }
        }

        /// <summary>
        /// Same lookup, cache and unwrapping as InvokeToolMethod, but matches methods that take an
        /// UltraToolbar; OnIdle calls it with "TB_Update_" plus the toolbar key.
        /// </summary>
        private void InvokeToolbarMethod(string methodName, UltraToolbar toolbar)
        {
            MethodInfo mi;
            if (!_methodMap.TryGetValue(methodName, out mi))
            {
                mi = this.GetType().GetMethod(methodName, new Type[] { typeof(UltraToolbar) });
                _methodMap[methodName] = mi;
            }

            if (mi == null)
                return;

            try
            {
                var result = mi.Invoke(this, new object[] { toolbar });
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException)
                {
                    Program.LogException(ex);
                    ex = ex.InnerException;
                }

                if (ex != null)
                    throw ex;
            }
        }

        /// <summary>
        /// Same pattern for dock panes; the name passed in is the full "PN_Update_" plus the pane
        /// key, for example PN_Update_measurement.
        /// </summary>
        private void InvokePaneMethod(string paneName, DockableControlPane controlPane)
        {
            MethodInfo mi;
            if (!_methodMap.TryGetValue(paneName, out mi))
            {
                mi = this.GetType().GetMethod(paneName, new Type[] { typeof(DockableControlPane) });
                _methodMap[paneName] = mi;
            }

            if (mi == null)
                return;

            try
            {
                mi.Invoke(this, new object[] { controlPane });
            }
            catch (Exception ex)
            {
                while (ex is TargetInvocationException)
                {
                    Program.LogException(ex);
                    ex = ex.InnerException;
                }

                if (ex != null)
                    throw ex;
            }
        }

        /// <summary>
        /// Polled from outside the form. It runs queued update actions and every tool, toolbar and
        /// pane update handler, then lets the active document do its idle work. Nothing runs while
        /// the window is minimized.
        /// </summary>
        internal void OnIdle()
        {
            if (this.WindowState == FormWindowState.Minimized)
                return;

            // Main form controllers that are not MDI children.
            Control focusedControl = this.FindFocusedControl();

            try
            {
                // A full redraw reaches every MDIView in every tab group, not only the active one.
                if (Program.UpdateNeeded(UpdateActions.FullRedraw))
                {
                    foreach (var mdiTabGroup in mainTabbedMdiManager.TabGroups)
                    {
                        foreach (var mdiTab in mdiTabGroup.Tabs)
                        {
                            MDIView view = mdiTab.Form as MDIView;
                            if (view != null)
                                view.FullRedraw();
                        }
                    }
                }

                if (Program.UpdateNeeded(UpdateActions.RefreshPropertyGrid))
                {
                    propertiesPanel.RefreshPropertyGrid();
                }

                // The request is cancelled before the modal license manager opens, so it is
                // handled once per request.
                if (Program.UpdateNeeded(UpdateActions.StartDptSecManager))
                {
                    Program.CancelUpdateAction(UpdateActions.StartDptSecManager, true);

                    var gui = new GUI();
                    gui.OpenClientLicenseManagerModal(System.Globalization.CultureInfo.CurrentUICulture.LCID);
                    DpSec.Close();
                }

                // controllers for tools
                foreach (ToolBase tool in mainToolbarsManager.Tools)
                {
                    // The dockPane- tools built in MainForm_Load are checked first and only have
                    // their check state synced. Other button tools get their "CMD_Update_"
                    // handler, and tools of other kinds get no update call.
                    if (tool.Key.StartsWith("dockPane-"))
                        ViewPane_Update(mainToolbarsManager, new ToolClickEventArgs(tool, null));
                    else if (tool is ButtonTool)
                        InvokeToolMethod("CMD_Update_" + tool.Key, new ToolClickEventArgs(tool, null));
                }

                // controllers for toolbars (custom behavior needed)
                foreach (UltraToolbar toolbar in mainToolbarsManager.Toolbars)
                {
                    InvokeToolbarMethod("TB_Update_" + toolbar.Key, toolbar);
                }

                // controllers for panes (custom behavior needed)
                foreach (DockableControlPane pane in mainDockManager.ControlPanes)
                {
                    InvokePaneMethod(string.Format("PN_Update_{0}", pane.Key), pane);
                }

                // The compatibility warning panel is shown only when the active view implements
                // IVirtualALDATOView and reports compatibility mode; every other case hides it.
                UltraStatusPanel statusPanel = this.statusBar.Panels["compatibilitymode"];
                if (_docManager.ActiveDocument != null)
                {
                    _docManager.ActiveDocument.OnIdle();

                    var activeView = _docManager.ActiveView as IVirtualALDATOView;
                    if (activeView != null)
                        statusPanel.Visible = activeView.IsInCompatibilityMode;
                    else
                        statusPanel.Visible = false;
                }
                else
                {
                    statusPanel.Visible = false;
                }
            }
            finally
            {
                // If we are stealing focus, repair that...
                Control currentFocusedControl = this.FindFocusedControl();
                // The update handlers can move focus, for example PN_Update_measurement focusing
                // the GDML panel; the control that had focus before the pass gets it back.
                if (focusedControl != null && focusedControl != currentFocusedControl)
                {
                    focusedControl.Focus();
                }
            }
        }

        // This updates the Measurement pane visibility depending on the GDML view status
        public void PN_Update_measurement(DockableControlPane controlPane)
        {
            bool oldVisibility = controlPane.Closed;

            GdmlView view = _docManager.ActiveView as GdmlView;
            controlPane.Closed = (view != null ? !view.IsMeasuring : true);

            // If we just opened it, bring it to foreground.
            if (oldVisibility == true)
            {
                if (!controlPane.Closed)
                {
                    controlPane.Activate();

                    GdmlView gdmlView = _docManager.ActiveView as GdmlView;
                    if (gdmlView != null)
                        gdmlView.gdmlPanel.Focus();
                }
            }
        }

        /// <summary>
        /// Pane toggles are handled directly; every other click goes to "CMD_Invoke_" plus the key.
        /// The catch clauses report failures from the handler in a message box instead of letting
        /// them escape the event.
        /// </summary>
        void mainToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
        {
            try
            {
                if (e.Tool.Key.StartsWith("dockPane-"))
                    ViewPane_ToolClick(sender, e);
                else
                    InvokeToolMethod("CMD_Invoke_" + e.Tool.Key, e);
            }
            catch (ApplicationException ex)
            {
                // When there is an inner exception, its message is appended and its type name
                // becomes the title. For example, "Save failed" wrapping an IOException "Access
                // denied" shows both lines under the title IOException.
                string msgText = ex.Message;
                string detail = ex.ToString();
                string title = ex.GetType().Name;
                if (ex.InnerException != null)
                {
                    msgText = msgText + Environment.NewLine + ex.InnerException.Message;
                    detail = ex.InnerException.ToString();
                    title = ex.InnerException.GetType().Name;
                }
                Program.LogException(ex);
                MessageBox.Show(this, msgText, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (DPTechnology.SecSystem.SecClasses.DptSecNoLicenseException noLicEx)
            {
                // License failures are shown but not logged, unlike the other two cases.
                var r = MessageBox.Show(this, noLicEx.Message, noLicEx.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                Program.LogException(ex);
                MessageBox.Show(this, ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The customized library strings are applied before the View menu is extended, so captions
        /// created afterwards use them.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            Office2007ColorTable.ColorScheme = Office2007ColorScheme.Black;

            // Apply the customized Infragistics texts
            LocalizeInfragistics();

            // Fix up window menu contents
            PopupMenuTool ptw = mainToolbarsManager.Tools["mnuView"] as PopupMenuTool;

            bool firstInGroup = true;
            // MergeOrder is pre-incremented, so the pane tools get 1001, 1002 and so on in
            // dock-manager order, after the designer-set menu orders.
            int mergeOrder = 1000;
            foreach (var d in mainDockManager.ControlPanes)
            {
                string key = "dockPane-" + d.Key;
                // Only the first letter of the pane key is upper-cased to form the resource name.
                // For example, "axisList" becomes "AxisList", so the images are the resources
                // AxisList32 and AxisList16. An empty pane key would throw here.
                string resourcesKey = string.Format("{0}{1}", char.ToUpper(d.Key[0]), d.Key.Substring(1));
                var tool = new StateButtonTool(key);
                tool.SharedProps.Caption = d.Text;
                // The tool starts checked for panes that are open; ViewPane_Update keeps it in
                // step from then on.
                tool.Checked = !d.Closed;
                tool.SharedProps.AppearancesLarge.Appearance.Image = Properties.Resources.ResourceManager.GetObject(resourcesKey + "32");
                tool.SharedProps.AppearancesSmall.Appearance.Image = Properties.Resources.ResourceManager.GetObject(resourcesKey + "16");
                tool.SharedProps.MergeOrder = ++mergeOrder;
                int toolIndex = mainToolbarsManager.Tools.Add(tool);

                // The root tool is added to the toolbars manager and an instance is placed in the
                // View menu; only the first instance starts a new group.
                var winTool = ptw.Tools.AddTool(key) as StateButtonTool;
                winTool.InstanceProps.IsFirstInGroup = firstInGroup;
                winTool.InstanceProps.Caption = d.Text;
                firstInGroup = false;
            }

            mainTabbedMdiManager.InitializeTab += new MdiTabEventHandler(mainTabbedMdiManager_InitializeTab);
            mainTabbedMdiManager.InitializeContextMenu += new MdiTabContextMenuEventHandler(mainTabbedMdiManager_InitializeContextMenu);

            mainToolbarsManager.Tools["_WindowNavigator"].SharedProps.Shortcut = Shortcut.None;
        }

        /// <summary>
        /// base.OnClosing runs first so handlers of the Closing event can cancel. Only an
        /// uncancelled close rewrites the recent-files setting from the current list, in display
        /// order.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel)
            {
                //Maintain the MRU list
                var t = (mainToolbarsManager.Tools["File_MRUList"] as ListTool);
                Properties.Settings.Default.MRU.Clear();
                foreach (var item in t.ListToolItems)
                {
                    // Stored as "full path|title"; MainForm_Shown splits on '|' and reads only the
                    // first two parts back.
                    string[] strs = { item.Key, item.Text };
                    Properties.Settings.Default.MRU.Add(string.Join("|", strs));
                }
            }
        }

        /// <summary>
        /// The tab tooltip shows the document's file name, and it is refreshed whenever the form's
        /// caption changes, because a save under a new name changes both.
        /// </summary>
        private void mainTabbedMdiManager_InitializeTab(object sender, MdiTabEventArgs e)
        {
            e.Tab.ToolTip = (e.Tab.Form as MDIView).MDIDocument.Filename;
            e.Tab.Form.TextChanged += UpdateTabToolTip;
        }

        /// <summary>
        /// Only the default tab menu of document tabs is rebuilt. Everything after the first,
        /// library-supplied item is removed, and a separator plus an "open containing directory"
        /// entry are appended.
        /// </summary>
        private void mainTabbedMdiManager_InitializeContextMenu(object sender, MdiTabContextMenuEventArgs e)
        {
            if (e.ContextMenuType != MdiTabContextMenu.Default)
                return;

            if (!(e.Tab.Form is MDIView))
                return;

            while (e.ContextMenu.MenuItems.Count > 1)
                e.ContextMenu.MenuItems.RemoveAt(1);

            (e.ContextMenu.MenuItems[0] as IGMenuItem).Image = Properties.Resources.Delete16;
            e.ContextMenu.MenuItems.Add(new IGMenuItem("-"));

            var filename = (e.Tab.Form as MDIView).MDIDocument.Filename;

            var openContainingDirectory = new IGMenuItem(Properties.Resources.MN_OpenContainingDirectory, OpenContainingDirectory);
            openContainingDirectory.Image = Properties.Resources.Folder16;
            int i = e.ContextMenu.MenuItems.Add(openContainingDirectory);

            // Documents without a file name get a disabled entry; otherwise the path is stored in
            // Tag for the click handler.
            if (string.IsNullOrEmpty(filename))
            {
                openContainingDirectory.Enabled = false;
            }
            else
            {
                openContainingDirectory.Tag = filename;
            }

            if (string.IsNullOrEmpty(filename))
            {
                openContainingDirectory.Enabled = false;
            }
            else
            {
                openContainingDirectory.Tag = filename;
            }
        }

        /// <summary>
        /// Reads the path that the context-menu builder stored in the menu item's Tag.
        /// </summary>
        private void CopyFullPath(object sender, EventArgs e)
        {
            Clipboard.SetText((sender as IGMenuItem).Tag as string);
        }

        /// <summary>
        /// Explorer's "/select," argument opens the folder with the file highlighted. The path is
        /// quoted so names with spaces stay one argument, and ErrorDialog shows a system error
        /// dialog owned by this window if the launch fails.
        /// </summary>
        private void OpenContainingDirectory(object sender, EventArgs e)
        {
            var path = (sender as IGMenuItem).Tag as string;
            var ps = new ProcessStartInfo("explorer")
            {
                Arguments = string.Format("/select,\"{0}\"", path),
                ErrorDialog = true,
                ErrorDialogParentHandle = this.Handle
            };

            var p = Process.Start(ps);
        }

        private void UpdateTabToolTip(object sender, EventArgs e)
        {
            var frm = sender as Form;
            mainTabbedMdiManager.TabFromForm(frm).ToolTip = (frm as MDIView).MDIDocument.Filename;
        }

        /// <summary>
        /// "dockPane-" is 9 characters long, so Substring(9) recovers the pane key; for example
        /// "dockPane-output" gives "output". The check mark is then set from the pane's new state.
        /// </summary>
        private void ViewPane_ToolClick(object sender, ToolClickEventArgs e)
        {
            var tool = e.Tool as StateButtonTool;
            DockableControlPane pane = mainDockManager.ControlPanes[tool.Key.Substring(9)];
            if (pane.Closed)
            {
                pane.Show();
            }
            else
            {
                pane.Close();
            }
            tool.InitializeChecked(!pane.Closed);
        }

        /// <summary>
        /// Called on every idle pass, so a pane closed by its own close button un-checks its View
        /// menu item.
        /// </summary>
        private void ViewPane_Update(object sender, ToolClickEventArgs e)
        {
            var tool = e.Tool as StateButtonTool;
            DockableControlPane pane = mainDockManager.ControlPanes[tool.Key.Substring(9)];
            tool.InitializeChecked(!pane.Closed);
        }

        /// <summary>
        /// Passes a null file name, leaving the choice of file to DocumentManager.OpenDocument.
        /// </summary>
        public void CMD_Invoke_File_Open(ToolClickEventArgs e)
        {
            // If the file is already open, bring to foreground; otherwise create new doc and view
            string filename = null;
            OpenDocument(ref filename);
        }

        /// <summary>
        /// The item key is the full path that MRUAdd stored.
        /// </summary>
        public void CMD_Invoke_File_MRUList(ToolClickEventArgs e)
        {
            // If the file is already open, bring to foreground; otherwise create new doc and view
            string filename = e.ListToolItem.Key;
            var view = this.OpenDocument(ref filename);
        }

        /// <summary>
        /// Order: license check, then the file is removed from the recent list, then opened. It is
        /// re-added only if a document results, so a cancelled or failed open leaves it out.
        /// Returns the new view, or null on failure.
        /// </summary>
        internal MDIView OpenDocument(ref string filename)
        {
            MDIDocument doc = null;
            MDIView view = null;
            try
            {
                DpSec.Instance.CheckLicense();

                //Update MRU list: Before opening document, remove it from MRU list, so if user cancels, then MRU list is updated
                MRURemove(filename);
                // filename is passed by reference, so it holds the name the document manager
                // actually used, which the recent-list update below relies on.
                _docManager.OpenDocument<MDIDocument, MDIView>(ref filename, out doc, out view);
            }
            catch (DPTechnology.SecSystem.SecClasses.DptSecException eSec)
            {
                // Answering Yes only queues the license manager; OnIdle opens it later.
                if (MessageBox.Show(this, string.Format(Properties.Resources.MSG_DptSecSystem, eSec.Message), "Security", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                {
                    Program.AddUpdateActions(UpdateActions.StartDptSecManager);
                }
            }
            catch (Exception ex)
            {
                // Pending idle work is dropped, then the partly created document and view are
                // closed so no half-open document stays registered.
                Program.CancelAllUpdateActions();
                Program.LogException(ex);
                MessageBox.Show(this, ex.Message, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (doc != null)
                {
                    doc.OnCloseDocument();
                    doc = null;
                }
                if (view != null)
                {
                    view.Close();
                    view = null;
                }
            }

            // Update the MRU list
            if (null != doc)
            {
                // The document's own Filename and Title are used, not the name passed in.
                MRUAdd(doc.Filename, doc.Title);
            }
            else
            {
                // Reached after a failure or cancel; removing again covers the case where the
                // document manager changed filename.
                MRURemove(filename);
            }

            // Queued on every path, success or not.
            Program.AddUpdateActions(UpdateActions.ConfigurationPanel);

            return view;
        }
        /// <summary>
        /// Keys are normalized with Path.GetFullPath and compared case-insensitively, so
        /// "C:/data/a.gdml" and "c:\data\A.GDML" both match the same entry. If several entries
        /// match, only the last one found is removed.
        /// </summary>
        private void MRURemove(string filename)
        {
            //removes an item from the MRU list
            if (string.IsNullOrEmpty(filename)) return;

            var t = (mainToolbarsManager.Tools["File_MRUList"] as ListTool);
            //Can't use filename for Key, because of inconsistencies with forward/backward slashes
            string key = Path.GetFullPath(filename);

            ListToolItem removeItem = null;
            foreach (var item in t.ListToolItems)
            {
                if (string.Compare(item.Key, key, true) == 0)
                {
                    removeItem = item;
                }
            }

            if (removeItem != null)
            {
                t.ListToolItems.Remove(removeItem);
            }
        }

        /// <summary>
        /// Puts a file at the top of the recent list. The list is kept to at most 8 entries. Files
        /// that AldatoFileInfo cannot describe are skipped.
        /// </summary>
        internal void MRUAdd(string filename, string title)
        {
            //adds an item to the MRU list. Unforuntately the ListTool does not sort based on MergeOrder, so I have to ensure order by using insert
            if (string.IsNullOrEmpty(filename)) return;

            // Removing first means re-opening a listed file moves it to the top instead of adding
            // a second entry.
            MRURemove(filename);

            AldatoFileInfo fi;
            try
            {
                fi = new AldatoFileInfo(filename);
            }
            catch (Exception)
            {
                return;
            }

            var t = (mainToolbarsManager.Tools["File_MRUList"] as ListTool);

            //make sure it won't fall off the top 8
            while (t.ListToolItems.Count >= 8)
            {
                // Index 7 is the eighth entry. With 8 items, one removal leaves 7, and the insert
                // below brings the count back to 8.
                t.ListToolItems.RemoveAt(7);
            }

            //Can't use filename for Key, because of inconsistencies with forward/backward slashes
            string key = Path.GetFullPath(filename);

            // Inserted at position 0 because the list tool does not order items by MergeOrder.
            t.ListToolItems.Insert(0, key, title, false).Appearance.Image = fi.Icon;
        }

        public void CMD_Invoke_Windows_New_Window(ToolClickEventArgs e)
        {
            MDIView view;
            // If the new view could not be set up, any view that was still returned is closed.
            if (_docManager.ActiveDocument.CreateNewView<MDIView>(out view))
            {
            }
            else
            {
                if (view != null)
                    view.Close();
            }
        }

        public void CMD_Update_Windows_New_Window(ToolClickEventArgs e)
        {
            // New Window needs an active document, since the command dereferences ActiveDocument.
            e.Tool.SharedProps.Enabled = _docManager.ActiveDocument != null;
        }

        // File->Exit command
        public void CMD_Invoke_File_Exit(ToolClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Same sequence as the StartDptSecManager idle action: show the modal license manager in
        /// the current UI culture, then close the licensing client.
        /// </summary>
        public void CMD_Invoke_Tools_LicenseManager(ToolClickEventArgs e)
        {
            var gui = new GUI();
            gui.OpenClientLicenseManagerModal(System.Globalization.CultureInfo.CurrentUICulture.LCID);
            DpSec.Close();
        }

        public void CMD_Update_Tools_LicenseManager(ToolClickEventArgs e)
        {
            e.Tool.SharedProps.Enabled = true;
            e.Tool.SharedProps.Visible = true;
        }

        /// <summary>
        /// Runs on every idle pass, so the tool stays hidden and disabled whatever the designer or
        /// a saved layout says.
        /// </summary>
        public void CMD_Update_AppStylist(ToolClickEventArgs e)
        {
            e.Tool.SharedProps.Enabled = false;
            e.Tool.SharedProps.Visible = false;
        }

        public void CMD_Invoke_AppStylist(ToolClickEventArgs e)
        {
        }

        public void CMD_Update_ShowDebugText(ToolClickEventArgs e)
        {
            e.Tool.SharedProps.Enabled = false;
            e.Tool.SharedProps.Visible = false;
        }

        public void CMD_Invoke_ShowDebugText(ToolClickEventArgs e)
        {
        }

        public void CMD_Invoke_Tools_Settings(ToolClickEventArgs e)
        {

            SettingsDialog dlg = new SettingsDialog();
            DialogResult dr = dlg.ShowDialog(this);
        }
        public void CMD_Invoke_Help_About(ToolClickEventArgs e)
        {
            AboutBox aboutBox = new AboutBox();
            aboutBox.ShowDialog(this);
        }

        /// <summary>
        /// The help file is looked up beside the entry assembly. The "C:\" fallback applies only
        /// when GetDirectoryName returns null. Nothing happens if the file is missing, and the
        /// returned Process object is disposed at once without waiting for the viewer.
        /// </summary>
        public void CMD_Invoke_Help_Display(ToolClickEventArgs e)
        {
            string directory = Path.GetFullPath(System.Reflection.Assembly.GetEntryAssembly().Location);
            directory = Path.GetDirectoryName(directory) ?? @"C:\";
            var filename = Path.Combine(directory, @"Help/MachineTools.chm");
            if (File.Exists(filename))
                Process.Start(filename)?.Dispose();
        }

        public void CMD_Invoke_ImportEMS(ToolClickEventArgs e)
        {
            NewFromEMS dlg = new NewFromEMS();
            DialogResult dialogResult = dlg.ShowDialog(this);
        }

        /// <summary>
        /// Restores the saved window state, fills the recent-files list and opens command-line
        /// files, and only then signals the IPC wait handle, so incoming requests reach a fully
        /// set-up form.
        /// </summary>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            Rectangle? screenRect = null;
            foreach (var screen in Screen.AllScreens)
            {
                if (screenRect != null)
                {
                    screenRect = Rectangle.Union(screenRect.Value, screen.Bounds);
                }
                else
                {
                    screenRect = screen.Bounds;
                }
            }

            // The union of all screen bounds, i.e. the virtual desktop, that the saved bounds are
            // clamped to below.
            Rectangle screenBounds = screenRect.Value;

            if (File.Exists(Program.stateFile))
            {
                using (FileStream fs = File.OpenRead(Program.stateFile))
                {
                    BinaryReader reader = new BinaryReader(fs);
                    // Read in exactly the order MainForm_FormClosing writes: state as uint, then
                    // left, top, width and height, then the dock and toolbar layouts. A minimized
                    // state is restored as Normal.
                    FormWindowState state = (FormWindowState)reader.ReadUInt32();
                    if (state == FormWindowState.Minimized)
                        state = FormWindowState.Normal;
                    int x = reader.ReadInt32();
                    int y = reader.ReadInt32();
                    int w = reader.ReadInt32();
                    int h = reader.ReadInt32();
                    this.SetBounds(x, y, w, h, BoundsSpecified.All);

                    this.mainDockManager.LoadFromBinary(fs);
                    this.mainToolbarsManager.LoadFromBinary(fs);

                    // Clamping example on a single 1920 by 1080 screen: a saved left of 2500 with
                    // width 800 moves to x = 1120, so the right edge meets the screen edge. A
                    // negative left moves to x = 0, and a width over 1920 is cut to 1920. Vertical
                    // checks work the same way.
                    if (Left > screenBounds.Right)
                        Bounds = new Rectangle(screenBounds.Right - Width, Bounds.Y, Width, Height);
                    if (Left < screenBounds.Left)
                        Bounds = new Rectangle(0, Bounds.Y, Width, Height);
                    if (Width > screenBounds.Width)
                        Width = screenBounds.Width;

                    if (Top > screenBounds.Bottom)
                        Bounds = new Rectangle(Bounds.X, screenBounds.Bottom - Height, Width, Height);
                    if (Top < screenBounds.Top)
                        Bounds = new Rectangle(Bounds.X, 0, Width, Height);
                    if (Height > screenBounds.Height)
                        Height = screenBounds.Height;

                    // The window state is applied last, after the bounds have been placed and
                    // clamped.
                    this.WindowState = state;
                }
            }
            var t = (mainToolbarsManager.Tools["File_MRUList"] as ListTool);
            // The designer's placeholder items are cleared, then rebuilt from settings. Entries
            // whose file no longer exists, or that AldatoFileInfo rejects, are dropped.
            t.ListToolItems.Clear();

            foreach (var rvalue in Properties.Settings.Default.MRU)
            {
                var splitvalues = rvalue.Split('|');
                AldatoFileInfo fi;
                try
                {
                    fi = new AldatoFileInfo(splitvalues[0]);
                }
                catch (Exception)
                {
                    continue;
                }
                if (fi.Exists)
                {
                    t.ListToolItems.Add(splitvalues[0], splitvalues[1], false).Appearance.Image = fi.Icon;
                }
            }

            OpenCommandlineFiles();
            // Setting this handle starts IPC handling, so it comes after the first command-line
            // file has been opened.
            Program.ipcStart.Set(); // forces wait handle to fire, thus starting IPC
        }

        /// <summary>
        /// Each call opens at most one file, the first remaining argument, removing it from the
        /// list so the next call takes the next one. The window is brought forward even when there
        /// was nothing to open.
        /// </summary>
        internal void OpenCommandlineFiles()
        {
            var remainingArgs = Program.cmdLine.RemainingArgs;
            if (_docManager != null)
            {
                if (remainingArgs != null)
                {
                    if (remainingArgs.Count > 0)
                    {
                        string filename = remainingArgs[0] as string;
                        remainingArgs.RemoveAt(0);
                        this.OpenDocument(ref filename);
                    }
                }
            }

            this.SetForeground();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.Cancel)
                return;

            // The measurement pane is closed before the layout is saved, so it is stored closed;
            // closing it also ends any measurement through mainDockManager_PaneHidden.
            mainDockManager.ControlPanes["measurement"].Close();

            // FileMode.Create truncates an existing state file, so only the current layout
            // remains.
            using (FileStream fs = File.Open(Program.stateFile, FileMode.Create, FileAccess.Write, FileShare.Read))
            {
                BinaryWriter writer = new BinaryWriter(fs);
                writer.Write((uint)WindowState);
                // When maximized or minimized, RestoreBounds is saved so the next start gets the
                // normal-size rectangle; the state itself is written separately above.
                Rectangle bounds = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
                writer.Write(bounds.Left);
                writer.Write(bounds.Top);
                writer.Write(bounds.Width);
                writer.Write(bounds.Height);

                // Dock layout before toolbar layout; MainForm_Shown loads them from the same
                // stream in this order.
                this.mainDockManager.SaveAsBinary(fs);
                this.mainToolbarsManager.SaveAsBinary(fs, true);
            }
        }

        private void mainToolbarsManager_BeforeShortcutKeyProcessed(object sender, BeforeShortcutKeyProcessedEventArgs e)
        {
        }

        /// <summary>
        /// Only file drops are accepted, shown as a copy; anything else is refused.
        /// </summary>
        private void MainForm_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void MainForm_DragDrop(object sender, DragEventArgs e)
        {
            // If the file is already open, bring to foreground; otherwise create new doc and view
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Each dropped file is opened in turn through OpenDocument, with license and
                // recent-list handling. A copy of the name is passed because OpenDocument takes it
                // by reference.
                foreach (string filename in e.Data.GetData(DataFormats.FileDrop) as string[])
                {
                    string filenameInUse = filename;
                    var view = this.OpenDocument(ref filenameInUse);
                }
            }
        }

        private void mainToolbarsManager_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
        {
            // Clears the hover selection left from the previous time the new-document tree was
            // open.
            if (e.Tool.Key == "_WindowNavigator")
            {
                tree.SelectedNode = null;
            }
        }

        /// <summary>
        /// Depth-first union of every node's bounds, children included, used by the constructor to
        /// size the tree's panel.
        /// </summary>
        private Rectangle NodesUnion(Rectangle rc, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                rc = Rectangle.Union(rc, node.Bounds);
                rc = NodesUnion(rc, node.Nodes);
            }

            return rc;
        }

        /// <summary>
        /// Node names are template keys, optionally followed by '#' and a resource name that
        /// tree_Click reads; the image index is chosen by exact name. Children are handled before
        /// their parent is expanded, so the whole tree ends up open.
        /// </summary>
        private void ExpandTreeNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Name == ".mprj")
                    node.ImageIndex = node.SelectedImageIndex = 0;
                if (node.Name == ".mptpl")
                    node.ImageIndex = node.SelectedImageIndex = 1;
                else if (node.Name == ".gdml")
                    node.ImageIndex = node.SelectedImageIndex = 3;
                else if (node.Name == ".gdz#resGdzV2")
                    node.ImageIndex = node.SelectedImageIndex = 4;
                else if (node.Name == ".zip#resZipV2")
                    node.ImageIndex = node.SelectedImageIndex = 5;
                else if (node.Name == ".gdml#resGdmlV1")
                    node.ImageIndex = node.SelectedImageIndex = 6;

                ExpandTreeNodes(node.Nodes);
                node.Expand();
            }
        }

        private void mainToolbarsManager_AfterToolDropdown(object sender, ToolDropdownEventArgs e)
        {
            if (e.Tool.Key == "_WindowNavigator")
            {
                tree.SelectedNode = null;
                // The tree keeps a reference to the drop-down tool in Tag so tree_Click can close
                // the popup; a click before the first drop-down finds no tool there.
                tree.Tag = e.Tool;
            }
        }

        private void tree_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // Any collapse is undone at once, so the tree stays fully expanded; plus/minus signs
            // and root lines are also turned off in the designer.
            e.Node.Expand();
        }

        /// <summary>
        /// Only a selected leaf does anything; category nodes cannot be selected because of
        /// tree_BeforeSelect. The popup is closed and pending messages processed first so it
        /// disappears before document creation starts.
        /// </summary>
        private void tree_Click(object sender, EventArgs e)
        {
            var tool = tree.Tag as PopupControlContainerTool;
            TreeNode selectedNode = tree.SelectedNode;
            if (selectedNode != null)
            {
                tool.ClosePopup();
                Application.DoEvents();

                // Show the selected document
                string[] keys = selectedNode.Name.Split('#');

                try
                {
                    DpSec.Instance.CheckLicense();
                }
                catch (DPTechnology.SecSystem.SecClasses.DptSecException eSec)
                {
                    if (MessageBox.Show(this, String.Format(Properties.Resources.MSG_DptSecSystem, eSec.Message), "Security", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1)
                        == System.Windows.Forms.DialogResult.Yes)
                    {
                        Program.AddUpdateActions(UpdateActions.StartDptSecManager);
                    }
                    return;
                }

                // Template lookup comes after the license check; a failed check returns before any
                // document is created.
                var templateInfo = this.DocManager.TemplateDict[keys[0]];
                if (keys.Length == 2)
                {
                    byte[] docBytes = Properties.Resources.ResourceManager.GetObject(keys[1]) as byte[];
                    MDIDocument doc;
                    MDIView view;
                    this.DocManager.CreateDocumentFromTemplate<MDIDocument, MDIView>(templateInfo, docBytes, out doc, out view, true);
                }
                else
                {
                    this.DocManager.CreateNewDocument(templateInfo);
                }

                // Queued for the next idle pass, after the new document exists.
                Program.AddUpdateActions(UpdateActions.InvalidateRenderRoot);
            }
        }

        /// <summary>
        /// Selection follows the mouse pointer, so the tree behaves like a menu: hovering
        /// highlights a row and tree_Click acts on it.
        /// </summary>
        private void tree_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = tree.PointToClient(MousePosition);
            tree.SelectedNode = tree.GetNodeAt(point);
        }

        private void tree_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            var node = e.Node;
            if (node != null)
            {
                // Don't allow selection of non document nodes
                e.Cancel = (node.Nodes.Count > 0);

                // Need to unselect everything if we are cancelling the event
                if (e.Cancel)
                    tree.SelectedNode = null;
            }
        }

        /// <summary>
        /// Reads the embedded INI file. For each library type, the section named by its full type
        /// name supplies key and value pairs, which are written into that library's static
        /// Customizer so its built-in UI strings are replaced.
        /// </summary>
        private void LocalizeInfragistics()
        {
            using (var ms = new MemoryStream(Properties.Resources.Infragistics))
            {
                INIDocument iniContents = new INIDocument(ms);

                foreach (var resourceType in resourceTypes)
                {
                    var values = iniContents[resourceType.FullName];
                    PropertyInfo pi = resourceType.GetProperty("Customizer", BindingFlags.Public | BindingFlags.Static);
                    // A type without a public static Customizer property is skipped.
                    if (pi == null)
                        continue;

                    var customizer = pi.GetValue(null, null) as Infragistics.Shared.ResourceCustomizer;

                    if (customizer != null)
                    {
                        foreach (string key in values.AllKeys)
                            customizer.SetCustomizedString(key, values[key]);
                    }
                }
            }
        }

        /// <summary>
        /// Gives recent-file menu items a tooltip with their full path. The menu element's context
        /// is read through reflection on a non-public "Tool" property, because the list item is not
        /// exposed publicly.
        /// </summary>
        private void mainToolbarsManager_MouseEnterElement(object sender, UIElementEventArgs e)
        {
            PopupMenuItemUIElement elem = (PopupMenuItemUIElement)e.Element.GetDescendant(typeof(PopupMenuItemUIElement));
            if (elem != null)
            {
                object context = elem.GetContext();
                PropertyInfo pi = context.GetType().GetProperty("Tool", BindingFlags.Instance | BindingFlags.NonPublic);
                if (pi != null)
                {
                    ListToolItem lti = pi.GetValue(context, null) as ListToolItem;
                    if (lti != null)
                    {
                        // Set tool tip for File|MRU entries to the full path
                        var toolTipInfo = ultraToolTipManager.GetUltraToolTip(e.Element.Control);
                        // The list item key is the normalized full path that MRUAdd stored.
                        toolTipInfo.ToolTipText = lti.Key;
                        ultraToolTipManager.SetUltraToolTip(e.Element.Control, toolTipInfo);
                    }
                }
            }
        }

        private void mainDockManager_BeforeNavigatorDisplayed(object sender, BeforeNavigatorDisplayedEventArgs e)
        {
            // The current tab is activated before the pane navigator appears.
            var tab = this.mainTabbedMdiManager.ActiveTab;
            if (tab != null)
                tab.Activate();
        }

        // Bring the window to the foreground
        internal void SetForeground()
        {
            // Not on Windows (Mono), user32 is not there.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                if (this.WindowState == FormWindowState.Minimized)
                    this.WindowState = FormWindowState.Normal;
                this.BringToFront();
                return;
            }

            // First make sure form is not minimized
            if (this.WindowState == FormWindowState.Minimized)
            {
                // SW_RESTORE un-minimizes the window before it is raised; the return values of
                // both Win32 calls are not inspected.
                int ret = ShowWindow(this.Handle, SW_RESTORE);
            }

            // Next move the window to the foreground
            int retVal = SetForegroundWindow(this.Handle);

            this.BringToFront();
        }

        /// <summary>
        /// Matches the tab by its form, turns off the default form icon and shows a 16 by 16 bitmap
        /// made from the given icon, using the icon image closest to that size.
        /// </summary>
        internal void SetIcon(Form gdmlView, Icon icon)
        {
            foreach (var tabGroup in mainTabbedMdiManager.TabGroups)
            {
                foreach (var tab in tabGroup.Tabs)
                {
                    if (tab.Form == gdmlView)
                    {
                        tab.Settings.DisplayFormIcon = DefaultableBoolean.False;
                        tab.Settings.TabAppearance.Image = new Icon(icon, 16, 16).ToBitmap();
                    }
                }
            }
        }

        /// <summary>
        /// Starts the worker unless it is already busy and publishes itself in the static Instance.
        /// Dispose clears Instance and cancels a running worker, which requires the worker to have
        /// WorkerSupportsCancellation set, or CancelAsync throws InvalidOperationException.
        /// Finalization only clears Instance.
        /// </summary>
        internal class Wait : IDisposable
        {
            private BackgroundWorker _backgroundWorker;
            public static Wait Instance;

            public Wait(BackgroundWorker backgroundWorker)
            {
                _backgroundWorker = backgroundWorker;
                if (!_backgroundWorker.IsBusy)
                    _backgroundWorker.RunWorkerAsync();

                Instance = this;
            }

            ~Wait()
            {
                this.Dispose(false);
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            private void Dispose(bool isDisposing)
            {
                Instance = null;
                if (isDisposing)
                    if (_backgroundWorker.IsBusy)
                        _backgroundWorker.CancelAsync();
            }
        }

        /// <summary>
        /// Hides every pane and then shows the first one whose caption text matches. It matches on
        /// the displayed text, not the key, so the argument must be the caption in the current UI
        /// language.
        /// </summary>
        public void TestingMethodOpenPane(string paneName)
        {
            mainDockManager.HideAll();
            foreach (var dockPane in mainDockManager.ControlPanes)
            {
                if (dockPane.Text == paneName)
                {
                    dockPane.Show();
                    return;
                }
            }
        }

        private void mainDockManager_PaneHidden(object sender, PaneHiddenEventArgs e)
        {
            // Acts only when the pane is really closed, not merely hidden; a closed measurement
            // pane ends measuring on the active GDML view, so the next PN_Update_measurement keeps
            // it closed.
            if (e.Pane.Closed)
            {
                if (e.Pane.Key == "measurement")
                {
                    GdmlView activeGdmlView = _docManager.ActiveView as GdmlView;
                    if (activeGdmlView != null)
                    {
                        activeGdmlView.EndMeasuring();
                    }
                }
            }
        }

        /// <summary>
        /// isDisposing is true for the whole teardown, so the document manager's change handlers
        /// ignore events raised while child forms close. It is reset in finally even if disposal
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                isDisposing = true;
                if (disposing)
                    components?.Dispose();

                base.Dispose(disposing);
            }
            finally
            {
                isDisposing = false;
            }
        }

        private bool isDisposing;
        public bool IsDisposing { get { return this.isDisposing; } }

        #region UI
        /// <summary>
        /// Each tool exists as a root entry in the Tools collection, which carries images,
        /// shortcuts and merge order, and as instances placed on toolbars and menus. Code elsewhere
        /// looks up tools, panes and status panels by string key, such as "File_MRUList",
        /// "_WindowNavigator", "measurement" and "compatibilitymode", so those keys must not change
        /// here alone. The navigator drop-down hosts treePanel by ControlName.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("ViewStyle");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Main");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuFile");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuView");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuTools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuWindows");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuHelp");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuEdit");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Standard");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool1 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("_WindowNavigator");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File_Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuFile");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool2 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("_WindowNavigator");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File_Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Exit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Exit");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuView");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuPanes");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewStyle_Common", "ViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewStyle_Properties", "ViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewStyle_Measurement", "ViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewStyle_Common", "ViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewStyle_Properties", "ViewStyle");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("ViewStyle_Measurement", "ViewStyle");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuTools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Tools_Settings");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Tools_LicenseManager");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuWindows");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Windows_New_Window");
            Infragistics.Win.UltraWinToolbars.MdiWindowListTool mdiWindowListTool1 = new Infragistics.Win.UltraWinToolbars.MdiWindowListTool("Windows_MdiList");
            Infragistics.Win.UltraWinToolbars.MdiWindowListTool mdiWindowListTool2 = new Infragistics.Win.UltraWinToolbars.MdiWindowListTool("Windows_MdiList");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuHelp");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Help_Display");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Help_About");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppStylist");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowDebugText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Help_About");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Windows_New_Window");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Tools_LicenseManager");
            Infragistics.Win.UltraWinToolbars.ListTool listTool1 = new Infragistics.Win.UltraWinToolbars.ListTool("File_MRUList");
            Infragistics.Win.UltraWinToolbars.ListToolItem listToolItem1 = new Infragistics.Win.UltraWinToolbars.ListToolItem();
            Infragistics.Win.UltraWinToolbars.ListToolItem listToolItem2 = new Infragistics.Win.UltraWinToolbars.ListToolItem();
            Infragistics.Win.UltraWinToolbars.ListToolItem listToolItem3 = new Infragistics.Win.UltraWinToolbars.ListToolItem();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File_RecentFiles");
            Infragistics.Win.UltraWinToolbars.ListTool listTool2 = new Infragistics.Win.UltraWinToolbars.ListTool("File_MRUList");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File_Open");
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ListTool listTool3 = new Infragistics.Win.UltraWinToolbars.ListTool("File_MRUList");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File_Save");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Undo");
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Redo");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Cut");
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Copy");
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Paste");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("mnuEdit");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Clear");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Delete");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_DeleteAll");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Clear");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_Delete");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit_DeleteAll");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Tools_Settings");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool popupControlContainerTool3 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("_WindowNavigator");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("AppStylist");
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ShowDebugText");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Help_Display");
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane((Infragistics.Win.UltraWinDock.DockedLocation)2, new System.Guid("ff278ed9-7968-4eac-9320-58adff0d9342"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("825321b2-6d16-49f8-8507-11e128ea186e"), new System.Guid("d2a826d4-2c76-41b1-91d6-277a12f6b6c4"), 0, new System.Guid("ff278ed9-7968-4eac-9320-58adff0d9342"), 0);
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("8aad60c6-d5f0-403c-86be-217cdedd48f0"), new System.Guid("c2126fbe-3f03-4a20-b2ae-fd78d1d101da"), -1, new System.Guid("ff278ed9-7968-4eac-9320-58adff0d9342"), 0);
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane((Infragistics.Win.UltraWinDock.DockedLocation)1, new System.Guid("16a6e9f0-c29a-4f27-97f6-d9e285d0dfa5"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("573f875a-f723-4322-94d7-5ac092a360c2"), new System.Guid("f1464ac2-fae9-416d-9337-b141d7da5c3d"), 0, new System.Guid("16a6e9f0-c29a-4f27-97f6-d9e285d0dfa5"), 0);
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane3 = new Infragistics.Win.UltraWinDock.DockAreaPane((Infragistics.Win.UltraWinDock.DockedLocation)3, new System.Guid("2bc79a00-26d0-4929-865f-7bd7c9423ec3"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c81e2454-b047-4e0e-a531-a2e48ce7d90b"), new System.Guid("72ee07cb-90ee-4bd4-9c27-33943696d1ab"), -1, new System.Guid("2bc79a00-26d0-4929-865f-7bd7c9423ec3"), 0);
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane5 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("360c8a4e-281f-4928-ac9d-ca4aa50b06f2"), new System.Guid("86ce3550-ed5d-4c6c-bd84-565d34f9d47f"), -1, new System.Guid("2bc79a00-26d0-4929-865f-7bd7c9423ec3"), 1);
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane4 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("f1464ac2-fae9-416d-9337-b141d7da5c3d"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane5 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("19b7c948-5c8c-4c3e-95d2-99b11350dba6"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane6 = new Infragistics.Win.UltraWinDock.DockAreaPane((Infragistics.Win.UltraWinDock.DockedLocation)1, new System.Guid("291bca77-0301-4e1b-8dbf-48e2531f892b"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane6 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("5c3df6dc-7c62-4dc4-8684-7fb233af4dd1"), new System.Guid("19b7c948-5c8c-4c3e-95d2-99b11350dba6"), 0, new System.Guid("291bca77-0301-4e1b-8dbf-48e2531f892b"), 0);
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane7 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("86ce3550-ed5d-4c6c-bd84-565d34f9d47f"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane8 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("d2a826d4-2c76-41b1-91d6-277a12f6b6c4"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane9 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("72ee07cb-90ee-4bd4-9c27-33943696d1ab"));
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane10 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.Floating, new System.Guid("c2126fbe-3f03-4a20-b2ae-fd78d1d101da"));
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            this.axisListPanel = new Infragistics.Win.Misc.UltraPanel();
            this.measurementPanel = new Infragistics.Win.Misc.UltraPanel();
            this.overviewPanel = new Infragistics.Win.Misc.UltraPanel();
            this.configurationPanel = new Infragistics.Win.Misc.UltraPanel();
            this.outputPanel = new Infragistics.Win.Misc.UltraPanel();
            this.treePanel = new Infragistics.Win.Misc.UltraPanel();
            this.tree = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.propertiesPanel = new ALDATO.Document_Panels.PropertiesPanel();
            this.mainTabbedMdiManager = new Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager(this.components);
            this._MainForm_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mainToolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._MainForm_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._MainForm_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.mainDockManager = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainFormUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainFormAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.windowDockingArea3 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow6 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea6 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.windowDockingArea7 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea8 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea5 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea10 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea9 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.axisListPanel.SuspendLayout();
            this.measurementPanel.SuspendLayout();
            this.overviewPanel.SuspendLayout();
            this.configurationPanel.SuspendLayout();
            this.outputPanel.SuspendLayout();
            this.treePanel.ClientArea.SuspendLayout();
            this.treePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTabbedMdiManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainToolbarsManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDockManager)).BeginInit();
            this.windowDockingArea3.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow6.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow3.SuspendLayout();
            this.windowDockingArea6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
            this.windowDockingArea2.SuspendLayout();
            this.windowDockingArea4.SuspendLayout();
            this.SuspendLayout();
            // 
            // axisListPanel
            // 
            resources.ApplyResources(this.axisListPanel, "axisListPanel");
            this.axisListPanel.Name = "axisListPanel";
            // 
            // measurementPanel
            // 
            resources.ApplyResources(this.measurementPanel, "measurementPanel");
            this.measurementPanel.Name = "measurementPanel";
            // 
            // overviewPanel
            // 
            resources.ApplyResources(this.overviewPanel, "overviewPanel");
            this.overviewPanel.Name = "overviewPanel";
            // 
            // configurationPanel
            // 
            resources.ApplyResources(this.configurationPanel, "configurationPanel");
            this.configurationPanel.Name = "configurationPanel";
            // 
            // outputPanel
            // 
            resources.ApplyResources(this.outputPanel, "outputPanel");
            this.outputPanel.Name = "outputPanel";
            // 
            // treePanel
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Window;
            this.treePanel.Appearance = appearance1;
            // 
            // treePanel.ClientArea
            // 
            this.treePanel.ClientArea.Controls.Add(this.tree);
            resources.ApplyResources(this.treePanel, "treePanel");
            this.treePanel.Name = "treePanel";
            // 
            // tree
            // 
            resources.ApplyResources(this.tree, "tree");
            this.tree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tree.FullRowSelect = true;
            this.tree.ImageList = this.imageList;
            this.tree.Name = "tree";
            this.tree.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tree.Nodes"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tree.Nodes1"))),
            ((System.Windows.Forms.TreeNode)(resources.GetObject("tree.Nodes2")))});
            this.tree.ShowPlusMinus = false;
            this.tree.ShowRootLines = false;
            this.tree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterCollapse);
            this.tree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tree_BeforeSelect);
            this.tree.Click += new System.EventHandler(this.tree_Click);
            this.tree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tree_MouseMove);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "false.png");
            this.imageList.Images.SetKeyName(1, "MPTPL.png");
            this.imageList.Images.SetKeyName(2, "Orange.png");
            this.imageList.Images.SetKeyName(3, "gdml");
            this.imageList.Images.SetKeyName(4, "GDZ.png");
            this.imageList.Images.SetKeyName(5, "Box.png");
            this.imageList.Images.SetKeyName(6, "Tape.png");
            // 
            // propertiesPanel
            // 
            resources.ApplyResources(this.propertiesPanel, "propertiesPanel");
            this.propertiesPanel.Name = "propertiesPanel";
            this.propertiesPanel.SelectedObject = null;
            this.propertiesPanel.SelectedObjects = new object[0];
            // 
            // mainTabbedMdiManager
            // 
            this.mainTabbedMdiManager.AllowNestedTabGroups = Infragistics.Win.DefaultableBoolean.False;
            this.mainTabbedMdiManager.MdiParent = this;
            this.mainTabbedMdiManager.TabGroupSettings.CloseButtonLocation = (Infragistics.Win.UltraWinTabs.TabCloseButtonLocation)3;
            this.mainTabbedMdiManager.TabGroupSettings.ShowButtonSeparators = Infragistics.Win.DefaultableBoolean.True;
            this.mainTabbedMdiManager.TabGroupSettings.ShowTabListButton = Infragistics.Win.DefaultableBoolean.True;
            this.mainTabbedMdiManager.TabGroupSettings.TabStyle = (Infragistics.Win.UltraWinTabs.TabStyle)11;
            this.mainTabbedMdiManager.TabSettings.CloseButtonVisibility = (Infragistics.Win.UltraWinTabs.TabCloseButtonVisibility)1;
            this.mainTabbedMdiManager.TabSettings.DisplayFormIcon = Infragistics.Win.DefaultableBoolean.True;
            this.mainTabbedMdiManager.TabSettings.HotTrack = Infragistics.Win.DefaultableBoolean.True;
            this.mainTabbedMdiManager.ViewStyle = (Infragistics.Win.UltraWinTabbedMdi.ViewStyle)4;
            // 
            // _MainForm_Toolbars_Dock_Area_Left
            // 
            this._MainForm_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MainForm_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._MainForm_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MainForm_Toolbars_Dock_Area_Left, "_MainForm_Toolbars_Dock_Area_Left");
            this._MainForm_Toolbars_Dock_Area_Left.Name = "_MainForm_Toolbars_Dock_Area_Left";
            this._MainForm_Toolbars_Dock_Area_Left.ToolbarsManager = this.mainToolbarsManager;
            // 
            // mainToolbarsManager
            // 
            this.mainToolbarsManager.DesignerFlags = 1;
            this.mainToolbarsManager.DockWithinContainer = this;
            this.mainToolbarsManager.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            optionSet1.AllowAllUp = false;
            this.mainToolbarsManager.OptionSets.Add(optionSet1);
            this.mainToolbarsManager.RuntimeCustomizationOptions = Infragistics.Win.UltraWinToolbars.RuntimeCustomizationOptions.None;
            this.mainToolbarsManager.ShowFullMenusDelay = 500;
            this.mainToolbarsManager.ShowShortcutsInToolTips = true;
            this.mainToolbarsManager.Style = (Infragistics.Win.UltraWinToolbars.ToolbarStyle)7;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingLocation = new System.Drawing.Point(722, 356);
            ultraToolbar1.FloatingSize = new System.Drawing.Size(198, 42);
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4,
            popupMenuTool5,
            popupMenuTool6});
            ultraToolbar2.DockedColumn = 0;
            ultraToolbar2.DockedRow = 1;
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            buttonTool2.InstanceProps.IsFirstInGroup = true;
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupControlContainerTool1,
            popupMenuTool7,
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6});
            this.mainToolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
            this.mainToolbarsManager.ToolbarSettings.AllowCustomize = Infragistics.Win.DefaultableBoolean.False;
            resources.ApplyResources(popupMenuTool8.SharedPropsInternal, "popupMenuTool8.SharedPropsInternal");
            buttonTool7.InstanceProps.IsFirstInGroup = true;
            popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupControlContainerTool2,
            popupMenuTool9,
            buttonTool7});
            popupMenuTool8.ForceApplyResources = "SharedProps|";
            appearance2.Image = global::ALDATO.Properties.Resources.Exit32;
            buttonTool8.SharedPropsInternal.AppearancesLarge.Appearance = appearance2;
            appearance3.Image = global::ALDATO.Properties.Resources.Exit16;
            buttonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance3;
            resources.ApplyResources(buttonTool8.SharedPropsInternal, "buttonTool8.SharedPropsInternal");
            buttonTool8.SharedPropsInternal.MergeOrder = 99;
            buttonTool8.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.AltF4;
            buttonTool8.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(popupMenuTool10.SharedPropsInternal, "popupMenuTool10.SharedPropsInternal");
            popupMenuTool10.SharedPropsInternal.MergeOrder = 20;
            popupMenuTool10.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(popupMenuTool11.SharedPropsInternal, "popupMenuTool11.SharedPropsInternal");
            popupMenuTool11.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3});
            popupMenuTool11.ForceApplyResources = "SharedProps|";
            stateButtonTool4.OptionSetKey = "ViewStyle";
            resources.ApplyResources(stateButtonTool4.SharedPropsInternal, "stateButtonTool4.SharedPropsInternal");
            stateButtonTool4.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShift1;
            stateButtonTool4.Tag = "Exact, Identifier";
            stateButtonTool4.ForceApplyResources = "SharedProps|";
            stateButtonTool5.OptionSetKey = "ViewStyle";
            resources.ApplyResources(stateButtonTool5.SharedPropsInternal, "stateButtonTool5.SharedPropsInternal");
            stateButtonTool5.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShift2;
            stateButtonTool5.Tag = "Exact, Properties";
            stateButtonTool5.ForceApplyResources = "SharedProps|";
            stateButtonTool6.OptionSetKey = "ViewStyle";
            resources.ApplyResources(stateButtonTool6.SharedPropsInternal, "stateButtonTool6.SharedPropsInternal");
            stateButtonTool6.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShift3;
            stateButtonTool6.Tag = "Exact, Measurement";
            stateButtonTool6.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(popupMenuTool12.SharedPropsInternal, "popupMenuTool12.SharedPropsInternal");
            popupMenuTool12.SharedPropsInternal.MergeOrder = 30;
            popupMenuTool12.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool9,
            buttonTool10});
            popupMenuTool12.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(popupMenuTool13.SharedPropsInternal, "popupMenuTool13.SharedPropsInternal");
            popupMenuTool13.SharedPropsInternal.MergeOrder = 40;
            buttonTool11.InstanceProps.IsFirstInGroup = true;
            mdiWindowListTool1.InstanceProps.IsFirstInGroup = false;
            popupMenuTool13.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            mdiWindowListTool1});
            popupMenuTool13.ForceApplyResources = "SharedProps|";
            mdiWindowListTool2.MaxItemsToDisplay = 8;
            resources.ApplyResources(mdiWindowListTool2.SharedPropsInternal, "mdiWindowListTool2.SharedPropsInternal");
            mdiWindowListTool2.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(popupMenuTool14.SharedPropsInternal, "popupMenuTool14.SharedPropsInternal");
            popupMenuTool14.SharedPropsInternal.MergeOrder = 50;
            popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool12,
            buttonTool13,
            buttonTool14,
            buttonTool15});
            popupMenuTool14.ForceApplyResources = "SharedProps|";
            appearance4.Image = global::ALDATO.Properties.Resources.About32;
            buttonTool16.SharedPropsInternal.AppearancesLarge.Appearance = appearance4;
            appearance5.Image = global::ALDATO.Properties.Resources.About16;
            buttonTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance5;
            resources.ApplyResources(buttonTool16.SharedPropsInternal, "buttonTool16.SharedPropsInternal");
            buttonTool16.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(buttonTool17.SharedPropsInternal, "buttonTool17.SharedPropsInternal");
            buttonTool17.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftN;
            buttonTool17.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(buttonTool18.SharedPropsInternal, "buttonTool18.SharedPropsInternal");
            buttonTool18.ForceApplyResources = "SharedProps|";
            listTool1.DisplayCheckmark = false;
            listTool1.ListToolItemsInternal.Add(listToolItem1);
            listTool1.ListToolItemsInternal.Add(listToolItem2);
            listTool1.ListToolItemsInternal.Add(listToolItem3);
            listTool1.MaxItemsToDisplay = 8;
            resources.ApplyResources(listTool1.SharedPropsInternal, "listTool1.SharedPropsInternal");
            listTool1.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(popupMenuTool15.SharedPropsInternal, "popupMenuTool15.SharedPropsInternal");
            popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            listTool2});
            popupMenuTool15.ForceApplyResources = "SharedProps|";
            popupMenuTool16.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Segmented;
            popupMenuTool16.Settings.ShowToolTips = Infragistics.Win.DefaultableBoolean.True;
            appearance6.Image = global::ALDATO.Properties.Resources.FileOpen32;
            popupMenuTool16.SharedPropsInternal.AppearancesLarge.Appearance = appearance6;
            appearance7.Image = global::ALDATO.Properties.Resources.FileOpen16;
            popupMenuTool16.SharedPropsInternal.AppearancesSmall.Appearance = appearance7;
            resources.ApplyResources(popupMenuTool16.SharedPropsInternal, "popupMenuTool16.SharedPropsInternal");
            popupMenuTool16.SharedPropsInternal.MergeOrder = 10;
            popupMenuTool16.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
            popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            listTool3});
            popupMenuTool16.ForceApplyResources = "SharedProps|";
            appearance8.Image = global::ALDATO.Properties.Resources.FileSave32;
            buttonTool19.SharedPropsInternal.AppearancesLarge.Appearance = appearance8;
            appearance9.Image = global::ALDATO.Properties.Resources.FileSave16;
            buttonTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            resources.ApplyResources(buttonTool19.SharedPropsInternal, "buttonTool19.SharedPropsInternal");
            buttonTool19.SharedPropsInternal.Enabled = false;
            buttonTool19.SharedPropsInternal.MergeOrder = 20;
            buttonTool19.ForceApplyResources = "SharedProps|";
            appearance10.Image = global::ALDATO.Properties.Resources.Undo32;
            buttonTool20.SharedPropsInternal.AppearancesLarge.Appearance = appearance10;
            appearance11.Image = global::ALDATO.Properties.Resources.Undo16;
            buttonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            resources.ApplyResources(buttonTool20.SharedPropsInternal, "buttonTool20.SharedPropsInternal");
            buttonTool20.SharedPropsInternal.Enabled = false;
            buttonTool20.SharedPropsInternal.MergeOrder = 30;
            buttonTool20.ForceApplyResources = "SharedProps|";
            appearance12.Image = global::ALDATO.Properties.Resources.Redo32;
            buttonTool21.SharedPropsInternal.AppearancesLarge.Appearance = appearance12;
            appearance13.Image = global::ALDATO.Properties.Resources.Redo16;
            buttonTool21.SharedPropsInternal.AppearancesSmall.Appearance = appearance13;
            resources.ApplyResources(buttonTool21.SharedPropsInternal, "buttonTool21.SharedPropsInternal");
            buttonTool21.SharedPropsInternal.Enabled = false;
            buttonTool21.SharedPropsInternal.MergeOrder = 40;
            buttonTool21.ForceApplyResources = "SharedProps|";
            appearance14.Image = global::ALDATO.Properties.Resources.Cut32;
            buttonTool22.SharedPropsInternal.AppearancesLarge.Appearance = appearance14;
            appearance15.Image = global::ALDATO.Properties.Resources.Cut16;
            buttonTool22.SharedPropsInternal.AppearancesSmall.Appearance = appearance15;
            resources.ApplyResources(buttonTool22.SharedPropsInternal, "buttonTool22.SharedPropsInternal");
            buttonTool22.SharedPropsInternal.Enabled = false;
            buttonTool22.SharedPropsInternal.MergeOrder = 50;
            buttonTool22.ForceApplyResources = "SharedProps|";
            appearance16.Image = global::ALDATO.Properties.Resources.Copy32;
            buttonTool23.SharedPropsInternal.AppearancesLarge.Appearance = appearance16;
            appearance17.Image = global::ALDATO.Properties.Resources.Copy16;
            buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance17;
            resources.ApplyResources(buttonTool23.SharedPropsInternal, "buttonTool23.SharedPropsInternal");
            buttonTool23.SharedPropsInternal.Enabled = false;
            buttonTool23.SharedPropsInternal.MergeOrder = 60;
            buttonTool23.ForceApplyResources = "SharedProps|";
            appearance18.Image = global::ALDATO.Properties.Resources.Paste32;
            buttonTool24.SharedPropsInternal.AppearancesLarge.Appearance = appearance18;
            appearance19.Image = global::ALDATO.Properties.Resources.Paste16;
            buttonTool24.SharedPropsInternal.AppearancesSmall.Appearance = appearance19;
            resources.ApplyResources(buttonTool24.SharedPropsInternal, "buttonTool24.SharedPropsInternal");
            buttonTool24.SharedPropsInternal.Enabled = false;
            buttonTool24.SharedPropsInternal.MergeOrder = 70;
            buttonTool24.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(popupMenuTool17.SharedPropsInternal, "popupMenuTool17.SharedPropsInternal");
            popupMenuTool17.SharedPropsInternal.MergeOrder = 60;
            popupMenuTool17.SharedPropsInternal.Visible = false;
            buttonTool27.InstanceProps.IsFirstInGroup = true;
            popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool25,
            buttonTool26,
            buttonTool27});
            popupMenuTool17.ForceApplyResources = "SharedProps|";
            appearance20.Image = global::ALDATO.Properties.Resources.ClearField32;
            buttonTool28.SharedPropsInternal.AppearancesLarge.Appearance = appearance20;
            appearance21.Image = global::ALDATO.Properties.Resources.ClearField16;
            buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance21;
            resources.ApplyResources(buttonTool28.SharedPropsInternal, "buttonTool28.SharedPropsInternal");
            buttonTool28.ForceApplyResources = "SharedProps|";
            appearance22.Image = global::ALDATO.Properties.Resources.Delete32;
            buttonTool29.SharedPropsInternal.AppearancesLarge.Appearance = appearance22;
            appearance23.Image = global::ALDATO.Properties.Resources.Delete16;
            buttonTool29.SharedPropsInternal.AppearancesSmall.Appearance = appearance23;
            resources.ApplyResources(buttonTool29.SharedPropsInternal, "buttonTool29.SharedPropsInternal");
            buttonTool29.ForceApplyResources = "SharedProps|";
            appearance24.Image = global::ALDATO.Properties.Resources.DeleteAll32;
            buttonTool30.SharedPropsInternal.AppearancesLarge.Appearance = appearance24;
            appearance25.Image = global::ALDATO.Properties.Resources.DeleteAll16;
            buttonTool30.SharedPropsInternal.AppearancesSmall.Appearance = appearance25;
            resources.ApplyResources(buttonTool30.SharedPropsInternal, "buttonTool30.SharedPropsInternal");
            buttonTool30.ForceApplyResources = "SharedProps|";
            resources.ApplyResources(buttonTool31.SharedPropsInternal, "buttonTool31.SharedPropsInternal");
            buttonTool31.ForceApplyResources = "SharedProps|";
            popupControlContainerTool3.ControlName = "treePanel";
            popupControlContainerTool3.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance26.Image = global::ALDATO.Properties.Resources.FileNew32;
            popupControlContainerTool3.SharedPropsInternal.AppearancesLarge.Appearance = appearance26;
            appearance27.Image = global::ALDATO.Properties.Resources.FileNew16;
            popupControlContainerTool3.SharedPropsInternal.AppearancesSmall.Appearance = appearance27;
            resources.ApplyResources(popupControlContainerTool3.SharedPropsInternal, "popupControlContainerTool3.SharedPropsInternal");
            popupControlContainerTool3.SharedPropsInternal.DisplayStyle = (Infragistics.Win.UltraWinToolbars.ToolDisplayStyle)5;
            popupControlContainerTool3.ForceApplyResources = "SharedProps|";
            appearance28.Image = global::ALDATO.Properties.Resources.AppStylist32;
            buttonTool32.SharedPropsInternal.AppearancesLarge.Appearance = appearance28;
            appearance29.Image = global::ALDATO.Properties.Resources.AppStylist16;
            buttonTool32.SharedPropsInternal.AppearancesSmall.Appearance = appearance29;
            resources.ApplyResources(buttonTool32.SharedPropsInternal, "buttonTool32.SharedPropsInternal");
            buttonTool32.ForceApplyResources = "SharedProps|";
            buttonTool33.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftD;
            resources.ApplyResources(buttonTool33.SharedPropsInternal, "buttonTool33.SharedPropsInternal");
            buttonTool33.ForceApplyResources = "SharedProps|";
            appearance30.Image = global::ALDATO.Properties.Resources.About32;
            buttonTool34.SharedPropsInternal.AppearancesLarge.Appearance = appearance30;
            appearance31.Image = global::ALDATO.Properties.Resources.About16;
            buttonTool34.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            resources.ApplyResources(buttonTool34.SharedPropsInternal, "buttonTool34.SharedPropsInternal");
            buttonTool34.ForceApplyResources = "SharedProps|";
            this.mainToolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool8,
            buttonTool8,
            popupMenuTool10,
            popupMenuTool11,
            stateButtonTool4,
            stateButtonTool5,
            stateButtonTool6,
            popupMenuTool12,
            popupMenuTool13,
            mdiWindowListTool2,
            popupMenuTool14,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            listTool1,
            popupMenuTool15,
            popupMenuTool16,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24,
            popupMenuTool17,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            popupControlContainerTool3,
            buttonTool32,
            buttonTool33,
            buttonTool34});
            this.mainToolbarsManager.AfterToolDropdown += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.mainToolbarsManager_AfterToolDropdown);
            this.mainToolbarsManager.BeforeShortcutKeyProcessed += new Infragistics.Win.UltraWinToolbars.BeforeShortcutKeyProcessedEventHandler(this.mainToolbarsManager_BeforeShortcutKeyProcessed);
            this.mainToolbarsManager.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.mainToolbarsManager_BeforeToolDropdown);
            this.mainToolbarsManager.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.mainToolbarsManager_ToolClick);
            this.mainToolbarsManager.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.mainToolbarsManager_MouseEnterElement);
            // 
            // _MainForm_Toolbars_Dock_Area_Right
            // 
            this._MainForm_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MainForm_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._MainForm_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MainForm_Toolbars_Dock_Area_Right, "_MainForm_Toolbars_Dock_Area_Right");
            this._MainForm_Toolbars_Dock_Area_Right.Name = "_MainForm_Toolbars_Dock_Area_Right";
            this._MainForm_Toolbars_Dock_Area_Right.ToolbarsManager = this.mainToolbarsManager;
            // 
            // _MainForm_Toolbars_Dock_Area_Top
            // 
            this._MainForm_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MainForm_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._MainForm_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MainForm_Toolbars_Dock_Area_Top, "_MainForm_Toolbars_Dock_Area_Top");
            this._MainForm_Toolbars_Dock_Area_Top.Name = "_MainForm_Toolbars_Dock_Area_Top";
            this._MainForm_Toolbars_Dock_Area_Top.ToolbarsManager = this.mainToolbarsManager;
            // 
            // _MainForm_Toolbars_Dock_Area_Bottom
            // 
            this._MainForm_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._MainForm_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this._MainForm_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._MainForm_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this._MainForm_Toolbars_Dock_Area_Bottom, "_MainForm_Toolbars_Dock_Area_Bottom");
            this._MainForm_Toolbars_Dock_Area_Bottom.Name = "_MainForm_Toolbars_Dock_Area_Bottom";
            this._MainForm_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.mainToolbarsManager;
            // 
            // mainDockManager
            // 
            this.mainDockManager.BorderStyleSplitterBars = (Infragistics.Win.UIElementBorderStyle)2;
            this.mainDockManager.BorderStyleUnpinnedTabArea = (Infragistics.Win.UIElementBorderStyle)2;
            this.mainDockManager.CaptionButtonStyle = (Infragistics.Win.UIElementButtonStyle)21;
            this.mainDockManager.CaptionStyle = (Infragistics.Win.UltraWinDock.CaptionStyle)6;
            this.mainDockManager.DefaultGroupSettings.TabStyle = (Infragistics.Win.UltraWinTabs.TabStyle)12;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane1.DockedBefore = new System.Guid("16a6e9f0-c29a-4f27-97f6-d9e285d0dfa5");
            dockAreaPane1.FloatingLocation = new System.Drawing.Point(3115, 341);
            dockableControlPane1.Control = this.axisListPanel;
            dockableControlPane1.FlyoutSize = new System.Drawing.Size(-1, 95);
            dockableControlPane1.Key = "axisList";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(199, 140, 283, 77);
            appearance32.Image = global::ALDATO.Properties.Resources.AxisList16;
            dockableControlPane1.Settings.Appearance = appearance32;
            dockableControlPane1.Settings.CanDisplayAsMdiChild = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane1.Size = new System.Drawing.Size(356, 100);
            resources.ApplyResources(dockableControlPane1, "dockableControlPane1");
            dockableControlPane2.Control = this.measurementPanel;
            dockableControlPane2.Key = "measurement";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(638, 297, 332, 164);
            appearance33.Image = global::ALDATO.Properties.Resources.Measurement16;
            dockableControlPane2.Settings.Appearance = appearance33;
            dockableControlPane2.Settings.CanDisplayAsMdiChild = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane2.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane2, "dockableControlPane2");
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1,
            dockableControlPane2});
            dockAreaPane1.SelectedTabIndex = 1;
            dockAreaPane1.Size = new System.Drawing.Size(315, 684);
            dockAreaPane2.DockedBefore = new System.Guid("2bc79a00-26d0-4929-865f-7bd7c9423ec3");
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(214, 339);
            dockableControlPane3.Control = this.overviewPanel;
            dockableControlPane3.Key = "overview";
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(264, 102, 127, 170);
            appearance34.Image = global::ALDATO.Properties.Resources.Overview16;
            dockableControlPane3.Settings.Appearance = appearance34;
            dockableControlPane3.Settings.CanDisplayAsMdiChild = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane3.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane3, "dockableControlPane3");
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane3});
            dockAreaPane2.Size = new System.Drawing.Size(251, 684);
            dockAreaPane3.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane3.DockedBefore = new System.Guid("f1464ac2-fae9-416d-9337-b141d7da5c3d");
            dockableControlPane4.Control = this.configurationPanel;
            dockableControlPane4.Key = "configuration";
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(398, 124, 421, 227);
            appearance35.Image = global::ALDATO.Properties.Resources.Configuration16;
            dockableControlPane4.Settings.Appearance = appearance35;
            dockableControlPane4.Settings.CanDisplayAsMdiChild = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane4.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane4, "dockableControlPane4");
            dockableControlPane5.Control = this.outputPanel;
            dockableControlPane5.FlyoutSize = new System.Drawing.Size(-1, 95);
            dockableControlPane5.Key = "output";
            dockableControlPane5.OriginalControlBounds = new System.Drawing.Rectangle(244, 20, 192, 317);
            appearance36.Image = global::ALDATO.Properties.Resources.Output16;
            dockableControlPane5.Settings.Appearance = appearance36;
            dockableControlPane5.Settings.CanDisplayAsMdiChild = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane5.Size = new System.Drawing.Size(93, 100);
            resources.ApplyResources(dockableControlPane5, "dockableControlPane5");
            dockAreaPane3.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane4,
            dockableControlPane5});
            dockAreaPane3.Size = new System.Drawing.Size(831, 192);
            dockAreaPane4.DockedBefore = new System.Guid("19b7c948-5c8c-4c3e-95d2-99b11350dba6");
            dockAreaPane4.FloatingLocation = new System.Drawing.Point(214, 339);
            dockAreaPane4.Size = new System.Drawing.Size(186, 276);
            dockAreaPane5.DockedBefore = new System.Guid("291bca77-0301-4e1b-8dbf-48e2531f892b");
            dockAreaPane5.FloatingLocation = new System.Drawing.Point(748, 269);
            dockAreaPane5.Size = new System.Drawing.Size(286, 185);
            dockAreaPane6.DockedBefore = new System.Guid("86ce3550-ed5d-4c6c-bd84-565d34f9d47f");
            dockAreaPane6.FloatingLocation = new System.Drawing.Point(748, 269);
            dockableControlPane6.Control = this.propertiesPanel;
            dockableControlPane6.Key = "properties";
            dockableControlPane6.OriginalControlBounds = new System.Drawing.Rectangle(473, 78, 151, 172);
            appearance37.Image = global::ALDATO.Properties.Resources.Properties16;
            dockableControlPane6.Settings.Appearance = appearance37;
            dockableControlPane6.Settings.CanDisplayAsMdiChild = Infragistics.Win.DefaultableBoolean.False;
            dockableControlPane6.Size = new System.Drawing.Size(100, 100);
            resources.ApplyResources(dockableControlPane6, "dockableControlPane6");
            dockAreaPane6.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane6});
            dockAreaPane6.Size = new System.Drawing.Size(321, 487);
            dockAreaPane7.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane7.DockedBefore = new System.Guid("d2a826d4-2c76-41b1-91d6-277a12f6b6c4");
            dockAreaPane7.FloatingLocation = new System.Drawing.Point(859, 322);
            dockAreaPane7.Size = new System.Drawing.Size(302, 170);
            dockAreaPane8.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane8.DockedBefore = new System.Guid("72ee07cb-90ee-4bd4-9c27-33943696d1ab");
            dockAreaPane8.FloatingLocation = new System.Drawing.Point(3115, 341);
            dockAreaPane8.Size = new System.Drawing.Size(610, 170);
            dockAreaPane9.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane9.DockedBefore = new System.Guid("c2126fbe-3f03-4a20-b2ae-fd78d1d101da");
            dockAreaPane9.FloatingLocation = new System.Drawing.Point(755, 324);
            dockAreaPane9.Size = new System.Drawing.Size(95, 114);
            dockAreaPane10.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockAreaPane10.FloatingLocation = new System.Drawing.Point(1549, 118);
            dockAreaPane10.Size = new System.Drawing.Size(505, 95);
            this.mainDockManager.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2,
            dockAreaPane3,
            dockAreaPane4,
            dockAreaPane5,
            dockAreaPane6,
            dockAreaPane7,
            dockAreaPane8,
            dockAreaPane9,
            dockAreaPane10});
            this.mainDockManager.DragIndicatorStyle = (Infragistics.Win.UltraWinDock.DragIndicatorStyle)3;
            this.mainDockManager.DragWindowStyle = (Infragistics.Win.UltraWinDock.DragWindowStyle)3;
            this.mainDockManager.HostControl = this;
            this.mainDockManager.LayoutStyle = (Infragistics.Win.UltraWinDock.DockAreaLayoutStyle)1;
            this.mainDockManager.NavigatorSettings.IsItemIconVisibleInHeader = Infragistics.Win.DefaultableBoolean.True;
            this.mainDockManager.NavigatorSettings.IsPreviewVisible = Infragistics.Win.DefaultableBoolean.False;
            appearance38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.mainDockManager.NavigatorSettings.ItemDescriptionBodyAppearance = appearance38;
            appearance39.ForeColor = System.Drawing.Color.White;
            this.mainDockManager.NavigatorSettings.ItemDescriptionHeaderAppearance = appearance39;
            this.mainDockManager.NavigatorSettings.MdiListCaption = "MDI Documents";
            this.mainDockManager.NavigatorSettings.NavigatorStyle = (Infragistics.Win.UltraWinDock.NavigatorStyle)3;
            this.mainDockManager.NavigatorSettings.PaneListCaption = "Panes";
            this.mainDockManager.UnpinnedTabStyle = (Infragistics.Win.UltraWinTabs.TabStyle)11;
            this.mainDockManager.WindowStyle = (Infragistics.Win.UltraWinDock.WindowStyle)6;
            this.mainDockManager.BeforeNavigatorDisplayed += new Infragistics.Win.UltraWinDock.BeforeNavigatorDisplayedHandler(this.mainDockManager_BeforeNavigatorDisplayed);
            this.mainDockManager.PaneHidden += new Infragistics.Win.UltraWinDock.PaneHiddenEventHandler(this.mainDockManager_PaneHidden);
            // 
            // _MainFormUnpinnedTabAreaLeft
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaLeft, "_MainFormUnpinnedTabAreaLeft");
            this._MainFormUnpinnedTabAreaLeft.Name = "_MainFormUnpinnedTabAreaLeft";
            this._MainFormUnpinnedTabAreaLeft.Owner = this.mainDockManager;
            // 
            // _MainFormUnpinnedTabAreaRight
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaRight, "_MainFormUnpinnedTabAreaRight");
            this._MainFormUnpinnedTabAreaRight.Name = "_MainFormUnpinnedTabAreaRight";
            this._MainFormUnpinnedTabAreaRight.Owner = this.mainDockManager;
            // 
            // _MainFormUnpinnedTabAreaTop
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaTop, "_MainFormUnpinnedTabAreaTop");
            this._MainFormUnpinnedTabAreaTop.Name = "_MainFormUnpinnedTabAreaTop";
            this._MainFormUnpinnedTabAreaTop.Owner = this.mainDockManager;
            // 
            // _MainFormUnpinnedTabAreaBottom
            // 
            resources.ApplyResources(this._MainFormUnpinnedTabAreaBottom, "_MainFormUnpinnedTabAreaBottom");
            this._MainFormUnpinnedTabAreaBottom.Name = "_MainFormUnpinnedTabAreaBottom";
            this._MainFormUnpinnedTabAreaBottom.Owner = this.mainDockManager;
            // 
            // _MainFormAutoHideControl
            // 
            resources.ApplyResources(this._MainFormAutoHideControl, "_MainFormAutoHideControl");
            this._MainFormAutoHideControl.Name = "_MainFormAutoHideControl";
            this._MainFormAutoHideControl.Owner = this.mainDockManager;
            // 
            // windowDockingArea3
            // 
            this.windowDockingArea3.Controls.Add(this.dockableWindow4);
            this.windowDockingArea3.Controls.Add(this.dockableWindow1);
            resources.ApplyResources(this.windowDockingArea3, "windowDockingArea3");
            this.windowDockingArea3.Name = "windowDockingArea3";
            this.windowDockingArea3.Owner = this.mainDockManager;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.axisListPanel);
            resources.ApplyResources(this.dockableWindow4, "dockableWindow4");
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.mainDockManager;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.measurementPanel);
            resources.ApplyResources(this.dockableWindow1, "dockableWindow1");
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.mainDockManager;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.overviewPanel);
            resources.ApplyResources(this.dockableWindow5, "dockableWindow5");
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.mainDockManager;
            // 
            // dockableWindow6
            // 
            this.dockableWindow6.Controls.Add(this.configurationPanel);
            resources.ApplyResources(this.dockableWindow6, "dockableWindow6");
            this.dockableWindow6.Name = "dockableWindow6";
            this.dockableWindow6.Owner = this.mainDockManager;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.outputPanel);
            resources.ApplyResources(this.dockableWindow2, "dockableWindow2");
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.mainDockManager;
            // 
            // dockableWindow3
            // 
            this.dockableWindow3.Controls.Add(this.propertiesPanel);
            resources.ApplyResources(this.dockableWindow3, "dockableWindow3");
            this.dockableWindow3.Name = "dockableWindow3";
            this.dockableWindow3.Owner = this.mainDockManager;
            // 
            // windowDockingArea6
            // 
            this.windowDockingArea6.Controls.Add(this.dockableWindow5);
            resources.ApplyResources(this.windowDockingArea6, "windowDockingArea6");
            this.windowDockingArea6.Name = "windowDockingArea6";
            this.windowDockingArea6.Owner = this.mainDockManager;
            // 
            // statusBar
            // 
            resources.ApplyResources(this.statusBar, "statusBar");
            this.statusBar.Name = "statusBar";
            ultraStatusPanel1.Key = "progressbar";
            ultraStatusPanel1.SizingMode = (Infragistics.Win.UltraWinStatusBar.PanelSizingMode)3;
            ultraStatusPanel1.Style = (Infragistics.Win.UltraWinStatusBar.PanelStyle)0;
            resources.ApplyResources(ultraStatusPanel1, "ultraStatusPanel1");
            ultraStatusPanel1.ForceApplyResources = "";
            ultraStatusPanel2.Key = "Minimum Resource String";
            ultraStatusPanel2.SizingMode = (Infragistics.Win.UltraWinStatusBar.PanelSizingMode)1;
            resources.ApplyResources(ultraStatusPanel2, "ultraStatusPanel2");
            ultraStatusPanel2.ForceApplyResources = "";
            appearance40.Image = global::ALDATO.Properties.Resources.Warning16;
            ultraStatusPanel3.Appearance = appearance40;
            ultraStatusPanel3.Key = "compatibilitymode";
            ultraStatusPanel3.Visible = false;
            ultraStatusPanel3.Width = 16;
            resources.ApplyResources(ultraStatusPanel3, "ultraStatusPanel3");
            ultraStatusPanel3.ForceApplyResources = "";
            this.statusBar.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3});
            this.statusBar.ViewStyle = (Infragistics.Win.UltraWinStatusBar.ViewStyle)4;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow2);
            this.windowDockingArea2.Controls.Add(this.dockableWindow6);
            resources.ApplyResources(this.windowDockingArea2, "windowDockingArea2");
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.mainDockManager;
            // 
            // ultraToolTipManager
            // 
            this.ultraToolTipManager.ContainingControl = this;
            // 
            // windowDockingArea7
            // 
            resources.ApplyResources(this.windowDockingArea7, "windowDockingArea7");
            this.windowDockingArea7.Name = "windowDockingArea7";
            this.windowDockingArea7.Owner = this.mainDockManager;
            // 
            // windowDockingArea8
            // 
            resources.ApplyResources(this.windowDockingArea8, "windowDockingArea8");
            this.windowDockingArea8.Name = "windowDockingArea8";
            this.windowDockingArea8.Owner = this.mainDockManager;
            // 
            // windowDockingArea4
            // 
            this.windowDockingArea4.Controls.Add(this.dockableWindow3);
            resources.ApplyResources(this.windowDockingArea4, "windowDockingArea4");
            this.windowDockingArea4.Name = "windowDockingArea4";
            this.windowDockingArea4.Owner = this.mainDockManager;
            // 
            // windowDockingArea5
            // 
            resources.ApplyResources(this.windowDockingArea5, "windowDockingArea5");
            this.windowDockingArea5.Name = "windowDockingArea5";
            this.windowDockingArea5.Owner = this.mainDockManager;
            // 
            // windowDockingArea10
            // 
            resources.ApplyResources(this.windowDockingArea10, "windowDockingArea10");
            this.windowDockingArea10.Name = "windowDockingArea10";
            this.windowDockingArea10.Owner = this.mainDockManager;
            // 
            // windowDockingArea9
            // 
            resources.ApplyResources(this.windowDockingArea9, "windowDockingArea9");
            this.windowDockingArea9.Name = "windowDockingArea9";
            this.windowDockingArea9.Owner = this.mainDockManager;
            // 
            // windowDockingArea1
            // 
            resources.ApplyResources(this.windowDockingArea1, "windowDockingArea1");
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.mainDockManager;
            // 
            // MainForm
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.Controls.Add(this._MainFormAutoHideControl);
            this.Controls.Add(this.treePanel);
            this.Controls.Add(this.windowDockingArea4);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this.windowDockingArea6);
            this.Controls.Add(this.windowDockingArea3);
            this.Controls.Add(this._MainFormUnpinnedTabAreaTop);
            this.Controls.Add(this._MainFormUnpinnedTabAreaBottom);
            this.Controls.Add(this._MainFormUnpinnedTabAreaLeft);
            this.Controls.Add(this._MainFormUnpinnedTabAreaRight);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this._MainForm_Toolbars_Dock_Area_Top);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.MainForm_DragDrop);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.MainForm_DragOver);
            this.axisListPanel.ResumeLayout(false);
            this.measurementPanel.ResumeLayout(false);
            this.overviewPanel.ResumeLayout(false);
            this.configurationPanel.ResumeLayout(false);
            this.outputPanel.ResumeLayout(false);
            this.treePanel.ClientArea.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTabbedMdiManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainToolbarsManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDockManager)).EndInit();
            this.windowDockingArea3.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow6.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow3.ResumeLayout(false);
            this.windowDockingArea6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
            this.windowDockingArea2.ResumeLayout(false);
            this.windowDockingArea4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Its tab groups are walked by OnIdle for full redraws and by SetIcon; its tab events
        /// attach the tooltip and context-menu handlers.
        /// </summary>
        private Infragistics.Win.UltraWinTabbedMdi.UltraTabbedMdiManager mainTabbedMdiManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
        /// <summary>
        /// Every tool and toolbar in this manager is visited on each idle pass, so a new button
        /// only needs a public CMD_Update_ or CMD_Invoke_ method named after its key.
        /// </summary>
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager mainToolbarsManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Empty host that receives the active view's overview panel; its parent window is enabled
        /// only while such a panel is shown.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel overviewPanel;
        private Infragistics.Win.Misc.UltraPanel outputPanel;
        private Infragistics.Win.Misc.UltraPanel axisListPanel;
        /// <summary>
        /// Shared properties grid; SelectedObject, SelectedObjects and RefreshPropertyGrid on the
        /// form forward to it.
        /// </summary>
        private ALDATO.Document_Panels.PropertiesPanel propertiesPanel;
        private Infragistics.Win.Misc.UltraPanel configurationPanel;
        internal Infragistics.Win.UltraWinDock.AutoHideControl _MainFormAutoHideControl;
        /// <summary>
        /// Pane keys set in the designer ("axisList", "measurement", "overview", "configuration",
        /// "output", "properties") are used for the View menu tools, the PN_Update_ handler names
        /// and the saved layout.
        /// </summary>
        internal Infragistics.Win.UltraWinDock.UltraDockManager mainDockManager;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaLeft;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaTop;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaBottom;
        internal Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainFormUnpinnedTabAreaRight;
        internal Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea3;
        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        internal Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea6;
        /// <summary>
        /// New-document tree shown in the navigator drop-down; node names carry the template key
        /// and optional resource name that tree_Click reads.
        /// </summary>
        private System.Windows.Forms.TreeView tree;
        /// <summary>
        /// Holds the "compatibilitymode" warning panel that OnIdle shows or hides.
        /// </summary>
        private Infragistics.Win.UltraWinStatusBar.UltraStatusBar statusBar;
        /// <summary>
        /// Supplies the full-path tooltips that mainToolbarsManager_MouseEnterElement sets on
        /// recent-file items.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
        internal Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea8;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea7;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea10;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea5;
        /// <summary>
        /// Host of the new-document tree; the constructor sizes it to the expanded tree plus a
        /// 6-pixel margin on each side.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel treePanel;
        /// <summary>
        /// Image order matters: ExpandTreeNodes assigns these images by index.
        /// </summary>
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Empty host for the active GDML view's measurement panel; the dock pane around it is
        /// opened and closed by PN_Update_measurement.
        /// </summary>
        private Infragistics.Win.Misc.UltraPanel measurementPanel;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea9;
        internal Infragistics.Win.UltraWinDock.DockableWindow dockableWindow6;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        #endregion
    }
}
