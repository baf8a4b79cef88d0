using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using ALDATO.Dialogs;
using ALDATO.Dialogs.Explorer;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using V1 = gdml.Nodes.V01_00;
using V2 = gdml.Nodes.V02_00;

namespace ALDATO.Tests
{
    /// <summary>029's dialogs, driven through their own handlers as a click would.</summary>
    public class DialogTests
    {
        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        static void Call(object o, string name) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { o, EventArgs.Empty });

        /// <summary>Runs <paramref name="drive"/> on the first open form of type T once the modal loop idles.</summary>
        static void WhenShown<T>(Action<T> drive) where T : Form
        {
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                Application.Idle -= idle;
                drive(form);
            };
            Application.Idle += idle;
        }

        /// <summary>
        /// An archive's entries form a tree; a folder that has no entry of its own is made from the
        /// path (this once looped for ever), and a picked GDML entry is handed back with backslashes.
        /// </summary>
        [Fact]
        public void ArchiveExplorer_TreeOfEntries_PicksAGdmlEntry()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gdz");
            using (var zip = new ZipOutputStream(File.Create(file)))
            {
                foreach (var name in new[] { "top.gdml", "m/a/b.gdml", "m/readme.txt" })
                {
                    zip.PutNextEntry(new ZipEntry(name));
                    zip.Write(new byte[] { 1 }, 0, 1);
                }
            }
            try
            {
                using (var dlg = new ArchiveExplorer(file))
                {
                    var top = dlg.GetChildren(TreePath.Empty).Cast<ZippedItem>().ToList();
                    Assert.Equal(new[] { "top.gdml", "m" }, top.Select(i => i.Name));
                    Assert.IsType<ZippedDirectory>(top[1]);
                    var a = top[1].Children[0];
                    Assert.Equal("a", a.Name);
                    Assert.IsType<ZippedFileUnknown>(top[1].Children[1]);
                    var b = Assert.Single(a.Children);

                    var tree = Field<TreeViewAdv>(dlg, "tree");
                    tree.SelectedNode = tree.FindNodeByTag(b);
                    Assert.Equal("m\\a\\b.gdml", dlg.SelectedEntry);
                    Assert.True(Field<Button>(dlg, "btOK").Enabled);
                    tree.SelectedNode = tree.FindNodeByTag(a);
                    Assert.False(Field<Button>(dlg, "btOK").Enabled);
                }
            }
            finally { File.Delete(file); }
        }

        /// <summary>A machine document opened from <paramref name="dir"/>, as the program opens one after the licence check.</summary>
        static GdmlDocument_V02_00 OpenMachineDocument(string dir, V2.MachineDefinition md)
        {
            var file = Path.Combine(dir, "machine.gdml");
            var root = new V2.GDML();
            root.Content.GdmlInfo = new V2.GdmlInfo();
            root.Content.KeyNode = md;
            gdml.IO.GdmlFile.SaveToFile(root, new gdml.IO.GdmlFileInfo(file));
            var template = new MDI.DocumentManager(new Form()).AddTemplate<GdmlDocument, GdmlDocument_V02_00, GdmlView>(".gdml");
            return (GdmlDocument_V02_00)template.OpenExistingDocument(file);
        }

        static string NewDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        static V1.Configuration NewConfiguration(string name) => new V1.Configuration
        {
            ConfigurationName = name, Alias = new V1.Alias(), Assembly = new V1.Assembly(),
            CollisionData = new V1.CollisionData(), ViewList = new V1.ViewList()
        };

        /// <summary>
        /// Configurations deleted and added (a blank one, through the add dialog) in the dialog
        /// reach the machine on OK, which marks the document modified and hands back the selection.
        /// </summary>
        [Fact]
        public void ManageConfigurations_DeleteAndAddOnOk_ReachTheMachine()
        {
            var md = new V2.MachineDefinition { MachineData = new V1.MachineData() };
            md.MachineData.Configuration.Add(NewConfiguration("A"));
            md.MachineData.Configuration.Add(NewConfiguration("D"));
            var doc = OpenMachineDocument(NewDir(), md);
            md = (V2.MachineDefinition)doc.KeyNode;
            var a = md.MachineData.Configuration[0];
            var d = md.MachineData.Configuration[1];
            Program.CancelAllUpdateActions();

            WhenShown<ManageConfigurations>(dlg =>
            {
                var list = Field<TreeViewAdv>(dlg, "list");
                Assert.Equal(3, list.Root.Children.Count);
                list.SelectedNode = list.FindNodeByTag(d);
                Field<Button>(dlg, "btDelete").PerformClick();

                WhenShown<AddConfiguration>(add =>
                {
                    Field<ComboBox>(add, "cbConfigurations").SelectedValue = V1.Configuration.Empty;
                    Field<Control>(add, "tbNewName").Text = "C";
                    Call(add, "btOK_Click");
                    add.DialogResult = DialogResult.OK;
                });
                Field<Button>(dlg, "btAdd").PerformClick();
                list.SelectedNode = list.FindNodeByTag(a);
                dlg.DialogResult = DialogResult.OK;
            });
            var selected = V1.Configuration.Empty;
            Assert.Equal(DialogResult.OK, ManageConfigurations.Start(null, doc, ref selected));

            Assert.Same(a, selected);
            Assert.Equal(new[] { "A", "C" }, md.MachineData.Configuration.Select(c => c.ConfigurationName));
            Assert.NotNull(md.MachineData.Configuration[1].Alias);
            Assert.True(Program.UpdateNeeded(UpdateActions.DocumentModified));
            Program.CancelAllUpdateActions();
        }

        /// <summary>
        /// Cancel leaves the machine's configurations as they were; a document that holds no
        /// machine gets no dialog at all.
        /// </summary>
        [Fact]
        public void ManageConfigurations_CancelKeepsTheList_NoMachineIsAborted()
        {
            var md = new V2.MachineDefinition { MachineData = new V1.MachineData() };
            md.MachineData.Configuration.Add(NewConfiguration("A"));
            var doc = OpenMachineDocument(NewDir(), md);
            md = (V2.MachineDefinition)doc.KeyNode;
            WhenShown<ManageConfigurations>(dlg =>
            {
                var list = Field<TreeViewAdv>(dlg, "list");
                list.SelectedNode = list.FindNodeByTag(md.MachineData.Configuration[0]);
                Field<Button>(dlg, "btDelete").PerformClick();
                dlg.DialogResult = DialogResult.Cancel;
            });
            var selected = V1.Configuration.Empty;
            Assert.Equal(DialogResult.Cancel, ManageConfigurations.Start(null, doc, ref selected));
            Assert.Equal(new[] { "A" }, md.MachineData.Configuration.Select(c => c.ConfigurationName));
            Assert.Same(V1.Configuration.Empty, selected);

            doc.KeyNode = new V2.ControllerDefinition();
            Assert.Equal(DialogResult.Abort, ManageConfigurations.Start(null, doc, ref selected));
        }

        /// <summary>The file-info dialog shows the header and, on OK, writes the edits back to it.</summary>
        [Fact]
        public void FileInfo_EditsReachTheHeaderOnOk()
        {
            var gdmlNode = new V2.GDML();
            gdmlNode.Content.GdmlInfo = new V2.GdmlInfo();
            gdmlNode.Content.GdmlInfo.MakeDocumentInfo().Title = "old";
            gdmlNode.Content.GdmlInfo.MakeMachineInfo().Model = "M1";
            gdmlNode.Content.KeyNode = new V2.MachineDefinition();
            using (var dlg = new FileInfoDialog())
            {
                dlg.SetGdmlInfo(gdmlNode.Content.GdmlInfo, gdmlNode);
                var model = Field<Control>(dlg, "tbMachineModel");
                Assert.Equal("M1", model.Text);
                Assert.Equal("old", Field<Control>(dlg, "tbTitle").Text);
                Assert.True(dlg.Controls.Count > 0);

                model.Text = "M2";
                Field<Control>(dlg, "tbTitle").Text = "new";
                Assert.Equal("M1", gdmlNode.Content.GdmlInfo.MachineInfo.Model);
                Call(dlg, "btOK_Click");
            }
            Assert.Equal("M2", gdmlNode.Content.GdmlInfo.MachineInfo.Model);
            Assert.Equal("new", gdmlNode.Content.GdmlInfo.DocumentInfo.Title);
        }

        /// <summary>
        /// A controller's header shows the controller page and not the machine page, and Cancel
        /// leaves the header as it was.
        /// </summary>
        [Fact]
        public void FileInfo_ControllerPagesOnly_CancelKeepsTheHeader()
        {
            var gdmlNode = new V2.GDML();
            gdmlNode.Content.GdmlInfo = new V2.GdmlInfo();
            gdmlNode.Content.GdmlInfo.MakeControllerInfo().Model = "C1";
            gdmlNode.Content.KeyNode = new V2.ControllerDefinition();
            using (var dlg = new FileInfoDialog())
            {
                dlg.SetGdmlInfo(gdmlNode.Content.GdmlInfo, gdmlNode);
                var tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(dlg, "ultraTabControl");
                Assert.False(tabs.Tabs["machine"].Visible);
                Assert.True(tabs.Tabs["controller"].Visible);
                Field<Control>(dlg, "tbControllerModel").Text = "C2";
                Call(dlg, "btCancel_Click");
            }
            Assert.Equal("C1", gdmlNode.Content.GdmlInfo.ControllerInfo.Model);
            Assert.Null(gdmlNode.Content.GdmlInfo.MachineInfo);
        }

        /// <summary>
        /// The reference-position table lists the positions, and picking one shows that position's
        /// axis values alone.
        /// </summary>
        [Fact]
        public void ReferencePositionsTable_PickedPositionShowsItsAxisValues()
        {
            var rp = new V1.ReferencePositions();
            foreach (var (name, x) in new[] { ("Home", 10.0), ("Park", 5.0) })
            {
                var p = new V2.ReferenceAxisPosition { Name = name };
                p.AxisValue.Add(new V2.AxisValue { ComponentName = "X", Value = x });
                p.AxisValue.Add(new V2.AxisValue { ComponentName = "Y", Value = 2 * x });
                rp.AxisPositions.Add(p);
            }
            using (var dlg = new ReferencePositionsTable(rp, null, () => { }))
            {
                dlg.Show();
                Application.DoEvents();
                var gridRP = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(dlg, "gridRP");
                var gridAV = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(dlg, "gridAV");
                Assert.Equal(new[] { "Home", "Park" }, gridRP.Rows.Select(r => r.Cells["Name"].Value));
                Assert.False(gridAV.Enabled);

                gridRP.Rows[1].Selected = true;

                Assert.True(gridAV.Enabled);
                Assert.Equal(new object[] { 5.0, 10.0 },
                    gridAV.Rows.Where(r => !r.IsFilteredOut).Select(r => r.Cells["Value"].Value));
                Assert.False(dlg.Modified);
            }
        }


        /// <summary>
        /// The machine wizard, given a mill's names and folder on its first page and its axes on the
        /// next, writes on Finish the machine, the controller that names it and the project that
        /// refers to both.
        /// </summary>
        [Fact]
        public void MachineWizard_Mill_WritesMachineControllerAndProject()
        {
            var dir = Path.Combine(NewDir(), "project");
            var pages = new List<string>();
            // The saved choices: open nothing afterwards (each would start the program again).
            var settings = Properties.Settings.Default;
            settings.OpenProjectAfterWizard = settings.OpenMachineAfterWizard = settings.OpenControllerAfterWizard = false;
            using (var wizard = new MachineWizard())
            {
                Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(wizard, "osMillLathe").Value = (int)MachineWizard.MachineType.Milling;
                Field<Control>(wizard, "teProjectLocation").Text = dir;
                Field<Control>(wizard, "teProjectName").Text = "P1";
                Field<Control>(wizard, "teMachineName").Text = "M1";
                Field<Control>(wizard, "teControllerName").Text = "C1";
                var tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(wizard, "mainTabControl");
                tabs.SelectedTab = tabs.SelectedTab ?? tabs.Tabs[0];
                // Next, Back and Finish close the dialog with Yes, No and OK; its closing handler moves on.
                Action<DialogResult> press = result =>
                {
                    wizard.DialogResult = result;
                    wizard.GetType().GetMethod("MachineWizzard_FormClosing", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(wizard, new object[] { wizard, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                };
                // The custom-settings page reads its template by hidden element names, which stay
                // empty here, so the wizard finishes from the axes page before it.
                while (tabs.SelectedTab.Key != "Axes" && pages.Count < 12)
                {
                    pages.Add(tabs.SelectedTab.Key);
                    if (tabs.SelectedTab.Key == "MillingAxes")
                    {
                        // X, Y and Z dragged from the available axes onto the table.
                        var available = Field<Infragistics.Win.UltraWinListView.UltraListView>(wizard, "lvMillAxesAvailable");
                        var table = Field<Infragistics.Win.UltraWinListView.UltraListView>(wizard, "lvMillAxesTable");
                        foreach (var item in available.Items.Cast<Infragistics.Win.UltraWinListView.UltraListViewItem>().Take(3).ToList())
                        {
                            available.Items.Remove(item);
                            table.Items.Add(item);
                        }
                    }
                    press(DialogResult.Yes);
                }
                press(DialogResult.OK);
            }

            Assert.Equal(new[] { "CommonSettings", "MillingAxes" }, pages);
            Assert.Equal(new[] { "C1.gdml", "M1.gdml", "P1.esprit" },
                Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(n => n));
            var machine = (V2.GDML)gdml.IO.GdmlFile.LoadFromFile(Path.Combine(dir, "M1.gdml"), out _);
            Assert.IsType<V2.MachineDefinition>(machine.Content.KeyNode);
            var controller = (V2.GDML)gdml.IO.GdmlFile.LoadFromFile(Path.Combine(dir, "C1.gdml"), out _);
            Assert.Equal("M1.gdml", controller.Content.GdmlInfo["Machine"]);
            var project = File.ReadAllText(Path.Combine(dir, "P1.esprit"));
            Assert.Contains("M1.gdml", project);
            Assert.Contains("C1.gdml", project);
        }

        /// <summary>The machine wizard, closed by its window caption (the window system closes it
        /// as Close does), closes as cancelled.</summary>
        [Fact]
        public void MachineWizard_ClosedByItsCaption_Closes()
        {
            Exception fault = null;
            bool stayed = false;
            using (var wizard = new MachineWizard())
            {
                WhenShown<MachineWizard>(w =>
                {
                    try { w.Close(); }
                    catch (Exception ex) { fault = ex; }
                    stayed = w.Visible;
                    if (stayed)
                        w.DialogResult = DialogResult.Cancel;
                });
                Assert.Equal(DialogResult.Cancel, wizard.ShowDialog());
            }
            Assert.Null(fault);
            Assert.False(stayed);
        }

        /// <summary>
        /// The wizard's settings, saved and read back where a comma separates decimals, keep the
        /// bar feeder's one axis with its fractional limit, and the part catcher.
        /// </summary>
        [Fact]
        public void MachineWizard_SavedSettings_ReadBackAsSaved()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            var file = Path.Combine(NewDir(), "wizard.xml");
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                var data = new MachineWizard.WizardData { BarFeederInfo = new MachineWizard.BarFeederInfo(), PartCatcherInfo = new MachineWizard.PartCatcherInfo() };
                data.BarFeederInfo.UsedAxes[0].UpperLimit = 12.5;
                data.Write(file);
                var read = MachineWizard.WizardData.Read(file);
                Assert.Equal(new[] { 12.5 }, read.BarFeederInfo.UsedAxes.Select(a => a.UpperLimit));
                Assert.NotNull(read.PartCatcherInfo);
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        /// <summary>A lathe's common settings page, left twice with the tailstock ticked, keeps
        /// the tailstock's default axis.</summary>
        [Fact]
        public void MachineWizard_CommonSettingsLeftTwice_KeepsTheTailstockAxis()
        {
            using (var wizard = new MachineWizard())
            {
                Field<Infragistics.Win.UltraWinEditors.UltraOptionSet>(wizard, "osMillLathe").Value = (int)MachineWizard.MachineType.Turning;
                Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(wizard, "cbHasTailstock").Checked = true;
                var leave = typeof(MachineWizard).GetMethod("CommonSettings_Leave", BindingFlags.Instance | BindingFlags.NonPublic);
                leave.Invoke(wizard, new object[] { DialogResult.Yes });
                leave.Invoke(wizard, new object[] { DialogResult.Yes });
                Assert.Equal(new[] { "Z2" }, Field<MachineWizard.WizardData>(wizard, "_data").TailstockInfo.UsedAxes.Select(a => a.Name));
            }
        }

        /// <summary>An indexable turret's disk axis takes its axis's type, direction and feedrates.</summary>
        [Fact]
        public void MachineWizard_IndexableTurret_DiskAxisTakesItsSettings()
        {
            var turret = new MachineWizard.TurretInfo { Name = "T1", Index = 1 };
            turret.DiskOrBAxis.Name = "B1";
            var group = new V1.Group();
            typeof(MachineWizard).GetMethod("CreateIndexableTurret", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { NewConfiguration("Main"), turret, group, "::Machine" });
            var disk = (V2.RotationAxis)group.Children.Single();
            Assert.Equal("B", disk.AxisType);
            Assert.Equal(BrateTor.SimNCApiBasics.SVector3.Y_AXIS_POS, disk.AxisDirection);
            Assert.Equal(720, disk.RapidFeedRate);
        }

        /// <summary>
        /// The reference-position table's mask for several name cells: "{r:s2:}" takes the name
        /// from its second letter to the end; a failed row disables OK until a single cell drops the
        /// preview, and without a preview the check-all box and the apply button do nothing.
        /// </summary>
        [Fact]
        public void ReferencePositionsTable_MaskToTheEnd_SingleCellDropsThePreview()
        {
            var rp = new V1.ReferencePositions();
            foreach (var name in new[] { "Home", "Park" })
                rp.AxisPositions.Add(new V2.ReferenceAxisPosition { Name = name });
            using (var dlg = new ReferencePositionsTable(rp, null, () => { }))
            {
                dlg.Show();
                Application.DoEvents();
                var gridRP = Field<Infragistics.Win.UltraWinGrid.UltraGrid>(dlg, "gridRP");
                var mask = Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(dlg, "uteMask1");
                var uceAll = Field<Infragistics.Win.UltraWinEditors.UltraCheckEditor>(dlg, "uceAll");
                uceAll.Checked = !uceAll.Checked;
                Call(dlg, "btApplyValues_Click");

                foreach (var row in gridRP.Rows)
                    row.Cells["Name"].Selected = true;
                var preview = (IPreviewValues)Field<TreeViewAdv>(dlg, "previewTree").Model;
                mask.Value = "{r:s2:}";
                Assert.Equal(new object[] { "ome", "ark" }, new[] { preview.GetNewValue(0), preview.GetNewValue(1) });
                mask.Value = "{r:s9}";
                Assert.False(Field<Button>(dlg, "btOk").Enabled);

                gridRP.Selected.Cells.Clear();
                gridRP.Rows[0].Cells["Name"].Selected = true;
                Assert.True(Field<Button>(dlg, "btOk").Enabled);
            }
        }
    }
}
