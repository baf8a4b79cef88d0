using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.ProjectPanels;
using Infragistics.Win.UltraWinExplorerBar;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The project view: a new project made from the ".mprj" template as the main window makes it
    /// once the licence check has let it through, and the pages its overview's explorer bar shows.
    /// </summary>
    public class ProjectViewTests : IClassFixture<MainWindow>
    {
        static MprjView NewProject()
        {
            var doc = Get().DocManager.CreateNewDocument(Main.DocManager.TemplateDict[".mprj"]);
            var view = (MprjView)doc.Views[0];
            doc.ActiveView = view;
            Idle();
            return view;
        }

        static UltraExplorerBar Bar(MprjView view) => (UltraExplorerBar)view.OverviewPanel.GetType().GetField("explorerBar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view.OverviewPanel);

        /// <summary>Selects the item as the overview panel selects it, and gives the page shown.</summary>
        static object Select(MprjView view, string group, string item)
        {
            view.OverviewPanel.SelectItem(Bar(view).Groups[group].Items[item]);
            Idle();
            return view.ActivePanel;
        }

        [Fact]
        public void New_ShowsTheMachinePage()
        {
            var view = NewProject();
            Assert.Equal("PI_Machine", Bar(view).ActiveItem.Key);
            Assert.IsType<PP_FileReferenceMachine>(view.ActivePanel);
        }

        [Fact]
        public void Controller_ShowsItsPage()
        {
            var view = NewProject();
            Assert.IsType<PP_FileReferenceController>(Select(view, "PG_BaseData", "PI_Controller"));
            Assert.NotNull(view.Document.EltController);
        }

        [Fact]
        public void PageThatRefusesToClose_KeepsTheSelection()
        {
            var view = NewProject();
            var machine = view.ActivePanel;
            machine.PanelClosing += (s, e) => e.Cancel = true;
            Assert.Same(machine, Select(view, "PG_BaseData", "PI_Controller"));
            Assert.Equal("PI_Machine", Bar(view).ActiveItem.Key);
        }

        [Fact]
        public void AddedExternalComponent_ShowsItsPage()
        {
            var view = NewProject();
            view.OverviewPanel.CMD_AddExternalComponent_PG_BaseData(Bar(view).Groups["PG_BaseData"], null, -1, -1);
            Idle();
            Assert.IsType<PP_ExternalComponentType_gdml>(Select(view, "PG_BaseData", "PI_ExternalComponent_1"));
        }

        [Fact]
        public void SetupData_MachineSetupShowsItsPage()
        {
            var view = NewProject();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var d in Application.OpenForms.OfType<Dialogs.NewNamedObjectDialog>().ToList())
                {
                    d.tbNewName.Text = "Setup A";
                    d.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try { view.OverviewPanel.CMD_AddSetupData(null, null, -1, -1); }
            finally { timer.Dispose(); }
            Idle();
            var group = Bar(view).Groups["PG_SetupData_1"];
            Assert.Equal("Setup A", group.Text);
            view.OverviewPanel.CMD_AddMachineSetup_PG_SetupData_n(group, null, 1, -1);
            Idle();
            Assert.Equal("PI_MachineSetup_1", Bar(view).ActiveItem.Key);
            Assert.IsType<PP_FileReferenceMachineSetup>(view.ActivePanel);
        }

        /// <summary>The scope that picks the plug-in is read under a hidden attribute name, which
        /// gives empty text here: the custom data is kept in the project, its group shown disabled.</summary>
        [Fact]
        public void CustomData_WithoutItsPlugin_IsKeptInADisabledGroup()
        {
            Program.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory, IntPtr.Zero);
            var view = NewProject();
            view.OverviewPanel.CMD_AddCustomData_n(null, null, -1, 0);
            Idle();
            var group = Bar(view).Groups["PG_CustomData_1"];
            Assert.False(group.Enabled);
            Assert.Null(((MprjCustomData)group.Tag).Plugin);
            Assert.Same(view.Document.EltProject, ((MprjCustomData)group.Tag).EltCustomData.ParentNode);
        }
    }
}
