/*
 * Shows a machine definition file in a preview panel. It also lets the user pick one of the
 * machine's configurations and keep the project's list of file dependencies in step with the files
 * that machine references. Init calls UpdateData, which rebuilds the render tree, applies the
 * stored default view and refills the configuration combo under changeNotificationLock. Changing
 * the combo writes the "configuration" attribute and, outside that lock, applies the change. The
 * two dependency buttons load the referenced GDML file, collect component hrefs into a set of full
 * paths and pass it to CommonDependenciesCheck, which edits the DataDependency elements after the
 * user confirms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using Infragistics.Win;
using BrateTor.SimNCMachineApi;
using gdml;
using gdml.IO;
using ALDATO.PluginDefs;
using ALDATO.Dialogs;

namespace ALDATO.ProjectPanels
{
    public partial class PP_FileReferenceMachine : _PP_GdmlFilePreview
    {
        /// <summary>
        /// Backing field for MachineConfiguration; the setter restores its previous value when a
        /// change handler throws.
        /// </summary>
        string _machineConfiguration;

        public PP_FileReferenceMachine()
        {
            InitializeComponent();
            // The drop-down button opens the popup container, whose panel holds the "this" and
            // "all" dependency buttons.
            this.btCheckDependencies.PopupItem = this.ultraPopupControlContainer;
        }

        protected override EGdmlContentType ExpectedContent => EGdmlContentType.MACHINE_DEFINITION;
        protected override string NotExpectedContent => ALDATO.Properties.Resources.MSG_NoMachineFile;

        public string MachineConfiguration
        {
            get { return _machineConfiguration; }
            set
            {
                var oldValue = _machineConfiguration;
                _machineConfiguration = value;
                // While UpdateData holds the lock, the value is stored without raising a property
                // change.
                if (!changeNotificationLock.IsLocked)
                    try
                    {
                        OnPropertyChanged(nameof(MachineConfiguration));
                    }
                    catch (Exception e)
                    {
                        Program.LogException(e);
                        var dr = MessageBox.Show(Program.mainForm, e.Message, e.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // If a change handler throws, the error is shown and the old value is put
                        // back. The configuration attribute set by the caller is not reverted.
                        _machineConfiguration = oldValue;
                    }
            }
        }

        public override bool Init(IMprjDocument document, XmlElement xmlElement, XmlNamespaceManager nsmgr)
        {
            // UpdateData reads Document and XmlElement, so it runs only after base initialization
            // succeeds.
            if (!base.Init(document, xmlElement, nsmgr)) return false;

            UpdateData();
            return true;
        }

        public void UpdateData()
        {
            // Nothing is updated unless the document's machine object is a Machine.
            if (Document.MachineObject is Machine machine)
            {
                var renderTree = RenderTree;
                if (renderTree != null)
                {
                    // The property is cleared before the old tree is disposed, so it never points
                    // at a disposed tree.
                    RenderTree = null;
                    renderTree.Dispose();
                    renderTree = null;
                }
                var dr = RenderTree.Create(machine, out renderTree);
                RenderTree = renderTree;

                // An empty default view leaves the camera as it is. Otherwise the view string is
                // parsed as a version 2.0 DefaultView, and the panel is redrawn after field of
                // view and position are set.
                if (!string.IsNullOrEmpty(Document.MachineDefaultView))
                {
                    var view = gdml.Nodes.V02_00.UnnamedView.FromString<gdml.Nodes.V02_00.DefaultView>(Document.MachineDefaultView);
                    var dr1 = Camera.SetFieldOfViewAngle(view.FieldOfView);
                    var dr2 = Camera.Load(view.Position, view.Orientation, view.Angle);
                    GdmlPanel.Redraw();
                }

                // Setting SelectedItem below raises cbConfiguration_ValueChanged. The lock makes
                // that handler skip OnApplyChanges and the property notification, but it still
                // writes the attribute and MachineConfiguration.
                using (new ProjectPanelBase.Lock(changeNotificationLock))
                {
                    var configName = XmlElement.GetAttribute("configuration") ?? "";

                    cbConfiguration.Items.Clear();
                    // The blank entry is selected by default when no configuration name matches.
                    // This keeps a stale configuration attribute from selecting nothing.
                    var selectedItem = cbConfiguration.Items.Add("", gdml.Nodes.V01_00.Configuration.Empty.ConfigurationName);
                    foreach (var Config in Document.MachineConfigurations)
                    {
                        var item = cbConfiguration.Items.Add(Config);
                        if (Config.Equals(configName)) selectedItem = item;
                    }

                    cbConfiguration.SelectedItem = selectedItem;
                    // The blank entry is always present, so the combo is enabled only if the
                    // machine has at least one configuration. For example, two configurations give
                    // three items and enable it.
                    cbConfiguration.Enabled = cbConfiguration.Items.Count > 1;
                    btCheckDependencies.Enabled = cbConfiguration.Enabled;
                }
            }
        }

        private void PP_FileReferenceMachine_PrepareCommonOpenFileDialog(object sender, PP_FileReference.PrepareCommonOpenFileDialogEventArgs e)
        {
            // The open dialog offers plain GDML files and the two archive formats handled in
            // FileSelected.
            Program.SetFileFilters(e.Dlg, true, true, new[] { Properties.Resources.FLT_GDML, Properties.Resources.FLT_GDZ, Properties.Resources.FLT_ZIP });
        }

        private void PP_FileReferenceMachine_FileSelected(object sender, PP_FileReference.FileSelectedEventArgs e)
        {
            string fileName;
            // Picking an archive (.gdz, .zip) opens the archive explorer. The chosen entry is appended to the
            // archive path as if it were a subfolder. Cancelling leaves FilePath unchanged.
            if (new global::gdml.IO.GdmlFileInfo(e.FilePath).IsArchive)
            {
                var archiveExplorer = new ArchiveExplorer(e.FilePath);
                if (archiveExplorer.ShowDialog() == DialogResult.OK)
                    fileName = Path.Combine(e.FilePath, archiveExplorer.SelectedEntry);
                else
                    return;
            }
            else fileName = e.FilePath;
            FilePath = fileName;
        }

        private void cbConfiguration_ValueChanged(object sender, EventArgs e)
        {
            // The blank entry's data value is "", so selecting it stores an empty configuration
            // name.
            var configName = cbConfiguration.Value as string;
            XmlElement.SetAttribute("configuration", configName);
            MachineConfiguration = configName;

            if (changeNotificationLock.IsLocked) return;

            OnApplyChanges();
        }

        private void btCheckDepsThis_Click(object sender, EventArgs e)
        {
            ultraPopupControlContainer.Close();

            // A set, so a file referenced by several components is listed once.
            var referencedFiles = new HashSet<string>();

            #region Collect references
            // FilePath is relative to Document.BasePath. Files of any GDML version other than
            // 2.0.0 end the check with an exception.
            var doc = GdmlFile.GetXmlDocument(Path.Combine(Document.BasePath, FilePath), out var nsmgr, out var version);
            if (version != GdmlVersion._2_0_0) throw new InvalidOperationException(Properties.Resources.MSG_VERSION_NOT_SUPPORTED);

            // The blank selection collects every component; a named one collects components with
            // no configuration name or that name.
            if (cbConfiguration.Value as string == "")
                CollectDependencies(doc, nsmgr, referencedFiles);
            else
                CollectDependencies(cbConfiguration.Value as string, doc, nsmgr, referencedFiles);

            #endregion

            CommonDependenciesCheck(referencedFiles);
        }

        private void btCheckDepsAll_Click(object sender, EventArgs e)
        {
            ultraPopupControlContainer.Close();

            var referencedFiles = new HashSet<string>();

            #region Collect references
            var doc = GdmlFile.GetXmlDocument(Path.Combine(Document.BasePath, FilePath), out var nsmgr, out var version);
            if (version != GdmlVersion._2_0_0) throw new InvalidOperationException(Properties.Resources.MSG_VERSION_NOT_SUPPORTED);

            CollectDependencies(doc, nsmgr, referencedFiles);
            // The list includes the blank entry. It adds only components with an empty
            // configuration name, which the first call already collected, and the set drops the
            // duplicates.
            foreach (var item in cbConfiguration.ValueList.ValueListItems)
                CollectDependencies(item.DataValue as string, doc, nsmgr, referencedFiles);
            #endregion

            CommonDependenciesCheck(referencedFiles);
        }

        private void CollectDependencies(string configurationName, XmlDocument doc, XmlNamespaceManager nsmgr, HashSet<string> referencedFiles)
        {
            // Only the first Instance element under the GDML root is searched; without one,
            // nothing is added.
            if (!(doc.SelectSingleNode("GDML/INSTANCE:Instance", nsmgr) is XmlElement eItem)) return;

            foreach (XmlAttribute attr in eItem.SelectNodes("./MCH:Component[(@configurationname='' or @configurationname=" + XPathLiteral(configurationName) + ") and @href!='']/@href", nsmgr))
            {
                // Each href is resolved against the folder of FilePath, taken relative to
                // Document.BasePath. The full path is used so that two spellings of the same file
                // are added to the set only once.
                var fullPath = Path.GetFullPath(Path.Combine(Document.BasePath, FilePath, @"..\", attr.Value));
                // For example, BasePath C:\p, FilePath m\a.gdml and href parts\x.stl combine to
                // C:\p\m\a.gdml\..\parts\x.stl, which normalizes to C:\p\m\parts\x.stl.
                var dr = referencedFiles.Add(fullPath);
            }
        }

        private void CollectDependencies(XmlDocument doc, XmlNamespaceManager nsmgr, HashSet<string> referencedFiles)
        {
            if (!(doc.SelectSingleNode("GDML/INSTANCE:Instance", nsmgr) is XmlElement eItem)) return;

            // Unlike the overload above, this ignores configuration names and takes every
            // component with a non-empty href.
            foreach (XmlAttribute attr in eItem.SelectNodes("./MCH:Component[@href!='']/@href", nsmgr))
            {
                var fullPath = Path.GetFullPath(Path.Combine(Document.BasePath, FilePath, @"..\", attr.Value));
                var dr = referencedFiles.Add(fullPath);
            }
        }

        /// <summary>
        /// Quotes a value for use inside an XPath expression, choosing a quote kind the value does
        /// not contain. For example, O'Neil becomes "O'Neil", and a'b"c becomes
        /// concat('a',"'",'b"c'). Null becomes ''.
        /// </summary>
        private static string XPathLiteral(string value)
        {
            if (value == null) return "''";
            if (!value.Contains("'")) return "'" + value + "'";
            if (!value.Contains("\"")) return "\"" + value + "\"";
            return "concat('" + value.Replace("'", "',\"'\",'") + "')";
        }

        private void CommonDependenciesCheck(HashSet<string> referencedFiles)
        {
            //Create dependencies list to show in Dependency-Check-Dialog
            foreach (XmlElement Dependency in Document.EltBaseData.SelectNodes("ALDATO:DataDependency", nsmgr))
                referencedFiles.Add(Dependency.GetAttribute("location"));

            // Locations already stored as DataDependency elements were merged into the set above,
            // so the dialog lists them even when no component references them any more.
            var depDlg = new DependenciesCheckDialog();
            var sortedFileList = new List<string>(referencedFiles);
            // Entries are listed in sorted order. Each is checked when a DataDependency with that
            // exact location already exists.
            sortedFileList.Sort();
            foreach (var reference in sortedFileList)
            {
                var eExisting = Document.EltBaseData.SelectSingleNode("ALDATO:DataDependency[@location=" + XPathLiteral(reference) + "]", nsmgr);
                depDlg.Add(reference, eExisting != null);
            }

            // After OK, each entry is compared with the document. A checked entry without an
            // element gets one appended, and an unchecked entry with one has it removed.
            if (depDlg.ShowDialog(this) == DialogResult.OK)
            {
                var changed = false;
                foreach (var fileName in depDlg.Keys)
                {
                    if (!(Document.EltBaseData.SelectSingleNode("ALDATO:DataDependency[@location=" + XPathLiteral(fileName) + "]", nsmgr) is XmlElement eExisting))
                    {
                        //not referenced in document
                        if (depDlg[fileName])
                        {
                            //shoud be added to document
                            eExisting = Document.CreateXmlElement("DataDependency");
                            // Entries added here are always typed as files; the location is the
                            // full path collected above.
                            eExisting.SetAttribute("type", "file");
                            eExisting.SetAttribute("location", fileName);
                            Document.EltBaseData.AppendChild(eExisting);
                            changed = true;
                        }
                    }
                    else
                    {
                        //referenced in document
                        if (!depDlg[fileName])
                        {
                            //shoud be removed from document
                            Document.EltBaseData.RemoveChild(eExisting);
                            changed = true;
                        }

                    }
                }
                // OnApplyChanges runs only when at least one element was added or removed, so
                // confirming without edits leaves the project unchanged.
                if (changed) OnApplyChanges();
            }
        }
    }
}
