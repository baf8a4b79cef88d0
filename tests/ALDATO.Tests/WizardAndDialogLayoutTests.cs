using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.Dialogs;
using ALDATO.MDI;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The machine wizard and the dialogs, each opened by its job from just behind the licence
    /// check, and looked at once it shows: no visible control covers another, none lies outside
    /// its parent.
    /// </summary>
    public class WizardAndDialogLayoutTests : IClassFixture<MainWindow>
    {
        /// <summary>Runs the job; each modal window it opens is looked at once it has shown (each
        /// visible page of its tab control <paramref name="paged"/> in turn, shown in the control
        /// <paramref name="pagesIn"/> as the window shows it once a choice is made), then closed.
        /// Gives the windows' types; a window that is not laid out fails.</summary>
        static List<Type> LaidOut(Action job, string paged = null, string pagesIn = null)
        {
            var faults = new List<string>();
            var forms = Modal(job, f =>
            {
                if (pagesIn != null)
                    Field<Control>(f, pagesIn).Visible = true;
                var tabs = paged == null ? null : Field<UltraTabControl>(f, paged);
                foreach (var tab in tabs?.Tabs.Cast<UltraTab>().Where(t => t.Visible) ?? new UltraTab[1])
                {
                    try
                    {
                        if (tab != null)
                            tabs.SelectedTab = tab;
                        // The window's panels place their client areas as they paint.
                        Application.DoEvents();
                        AssertLaidOut(f);
                    }
                    catch (Exception ex) { faults.Add($"{f.Name} {tab?.Key}: {ex.Message}"); }
                }
            });
            Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
            return forms.Select(f => f.GetType()).ToList();
        }

        /// <summary>Clicks the tool through the manager's click event, as the toolbar does.</summary>
        static void Click(UltraToolbarsManager tbm, ToolBase tool) =>
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(ToolClickEventArgs) }, null)
                .Invoke(tbm, new object[] { new ToolClickEventArgs(tool, null) });

        [Fact]
        public void MachineWizardAndSmallDialogs_OpenedByTheirJobs_AreLaidOut()
        {
            // The "New" tree's machine template opens the wizard; each of its pages is looked at.
            Assert.Equal(new[] { typeof(MachineWizard) },
                LaidOut(() => Get().DocManager.CreateNewDocument(Main.DocManager.TemplateDict[".mptpl"]), "mainTabControl"));
            // The wizard's Load EMS asks for the unit of a file that names none.
            using (var wizard = new MachineWizard())
                Assert.Equal(new[] { typeof(ImportEMS) }, LaidOut(() => new ImportEMS().ShowDialog(wizard)));

            // The project view's "add setup data" asks for the new name.
            var project = Get().DocManager.CreateNewDocument(Main.DocManager.TemplateDict[".mprj"]);
            var projectView = (MprjView)project.Views[0];
            project.ActiveView = projectView;
            Idle();
            Assert.Equal(new[] { typeof(NewNamedObjectDialog) }, LaidOut(() => projectView.OverviewPanel.CMD_AddSetupData(null, null, -1, -1)));

            // The configuration panel's Manage; its Add asks for the name and the configuration to copy.
            var machineView = New<GdmlView>(".gdz#resGdzV2");
            var configurations = ((GdmlDocument)machineView.Document).ConfigurationPanel;
            var manage = Field<UltraToolbarsManager>(configurations, "configurationToolbarsManager");
            Assert.Equal(new[] { typeof(ManageConfigurations) },
                LaidOut(() => configurations.GetType().GetMethod("configurationToolbarsManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(configurations, new object[] { manage, new ToolClickEventArgs(manage.Tools["btnManage"], null) })));
            var listed = new List<gdml.Nodes.V01_00.Configuration> { gdml.Nodes.V01_00.Configuration.Empty };
            Assert.Equal(new[] { typeof(AddConfiguration) }, LaidOut(() => AddConfiguration.Start(Program.mainForm, listed[0], out _, listed)));

            // The machine view's custom views: a view added in its popup gets its tile. The view is
            // shown, as adding reads its camera.
            Main.Show();
            var cameraView = New<GdmlView>(".gdz#resGdzV2");
            var document = (GdmlDocument)cameraView.Document;
            var definition = (gdml.Nodes.V01_00.MachineDefinition)document.KeyNode;
            definition.MachineData = definition.MachineData ?? new gdml.Nodes.V01_00.MachineData();
            definition.MachineData.Configuration.Add(new gdml.Nodes.V01_00.Configuration { ConfigurationName = "C" });
            document.SelectedConfiguration = definition.MachineData.Configuration.Last();
            Idle();
            var name = Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(cameraView, "tbAddCustomView");
            name.Value = "Side";
            cameraView.GetType().GetMethod("tbAddCustomView_EditorButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(cameraView, new object[] { name, new Infragistics.Win.UltraWinEditors.EditorButtonEventArgs(name.ButtonsRight[0], null) });
            Idle();
            AssertLaidOut(Field<Infragistics.Win.Misc.UltraPanel>(cameraView, "_viewList").ClientArea.Controls.OfType<CustomViewButton>().Single());

            // Saving a machine asks which of its referenced component files to save: a machine
            // file whose tree references a component file, opened, its tree drawn open (the
            // component's nodes are read-only, with greyed icons), then saved.
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            var part = new gdml.Nodes.V02_00.GDML { Content = new gdml.Nodes.V02_00.Content {
                GdmlInfo = new gdml.Nodes.V02_00.GdmlInfo(), KeyNode = new gdml.Nodes.V02_00.MachineComponent { Child = new gdml.Nodes.V01_00.Adapter() } } };
            part.Content.GdmlInfo.MakeDocumentInfo();
            gdml.IO.GdmlFile.SaveToFile(part, new gdml.IO.GdmlFileInfo(Path.Combine(dir, "part.gdml")));
            var template = Path.Combine(dir, "template.gdz");
            File.WriteAllBytes(template, (byte[])Properties.Resources.ResourceManager.GetObject("resGdzV2"));
            var machine = (gdml.Nodes.V02_00.GDML)gdml.IO.GdmlFile.LoadFromFile(template, out _);
            ((gdml.Nodes.V01_00.MachineDefinition)machine.Content.KeyNode).Machine.Child =
                new gdml.Nodes.V02_00.ComponentReference { ReferencedFile = "part.gdml" };
            var machineFile = Path.Combine(dir, "machine.gdml");
            gdml.IO.GdmlFile.SaveToFile(machine, new gdml.IO.GdmlFileInfo(machineFile));
            Main.DocManager.OpenDocument<MDIDocument, MDIView>(ref machineFile, out MDIDocument referencing, out MDIView referencingView);
            referencing.ActiveView = referencingView;
            ((GdmlView)referencingView).OverviewPanel.Tree.ExpandAll();
            Idle();
            referencing.IsModified = true;
            Assert.Equal(new[] { typeof(SaveReferenced) }, LaidOut(() => referencing.Save()));
            referencing.ForceClose();
            Directory.Delete(dir, true);
        }

        [Fact]
        public void FileInfoAndMultipleModify_OpenedByTheirJobs_AreLaidOut()
        {
            // File info of the machine view and of the controller view: each shows its own tabs.
            var machineView = New<GdmlView>(".gdz#resGdzV2");
            var tbm = Field<UltraToolbarsManager>(machineView, "gdmlViewToolbarsManager");
            Assert.Equal(new[] { typeof(FileInfoDialog) }, LaidOut(() => Click(tbm, tbm.Tools["FileInfo"]), "ultraTabControl"));
            var controllerView = New<GdmlView_CD>(".gdml#GDML_CD");
            tbm = Field<UltraToolbarsManager>(controllerView, "gdmlViewCDToolbarsManager");
            Assert.Equal(new[] { typeof(FileInfoDialog) }, LaidOut(() => Click(tbm, tbm.Tools["FileInfo"]), "ultraTabControl"));

            // The controller tree's component map: its menu's multiple modify, each value page.
            var tree = controllerView.OverviewPanel.Tree;
            tbm = Field<UltraToolbarsManager>(controllerView.OverviewPanel, "gdmlOverviewCDToolbarsManager");
            tree.ExpandAll();
            tree.SelectedNode = tree.AllNodes.First(n => n.Tag is TreeNodes.V01_00.TN_ComponentMap);
            Idle();
            var menu = (PopupMenuTool)tbm.Tools[tbm.GetContextMenuUltra(tree)];
            menu.ShowPopup();
            menu.ClosePopup();
            Assert.Equal(new[] { typeof(MultipleModify) }, LaidOut(() => Click(tbm, menu.Tools[Program.ToolComponentMapKey]), "valueTypeTabs", "ugbSpecifyValue"));
        }
    }
}
