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

        /// <summary>Of two external components the first removed, the bar's one item left stands
        /// for the second.</summary>
        [Fact]
        public void ExternalComponent_FirstOfTwoRemoved_LeavesTheSecondsItem()
        {
            var view = NewProject();
            var group = Bar(view).Groups["PG_BaseData"];
            view.OverviewPanel.CMD_AddExternalComponent_PG_BaseData(group, null, -1, -1);
            view.OverviewPanel.CMD_AddExternalComponent_PG_BaseData(group, null, -1, -1);
            Idle();
            var second = group.Items["PI_ExternalComponent_2"].Tag;
            view.OverviewPanel.CMD_RemoveExternalComponent_PG_BaseData_PI_ExternalComponent_n(group, group.Items["PI_ExternalComponent_1"], 1, 1);
            Idle();
            Assert.Equal(new[] { second }, group.Items.Cast<UltraExplorerBarItem>().Where(i => i.Key.StartsWith("PI_ExternalComponent")).Select(i => i.Tag));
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

        /// <summary>The machine page's dependency check lists the files that the machine (in the
        /// engine's format) references and the project's data dependencies, and writes the
        /// dependencies the dialog returns checked.</summary>
        [Fact]
        public void MachinePage_DependencyCheck_WritesTheCheckedFiles()
        {
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var machine = Path.Combine(dir, "machine.gdml");
            File.WriteAllText(machine, "<GDML version='2.0.0' xmlns:INSTANCE='urn:i' xmlns:MCH='urn:m'><INSTANCE:Instance>"
                + "<MCH:Component href='part.gdml' configurationname='' /></INSTANCE:Instance></GDML>");
            var view = NewProject();
            var page = (PP_FileReferenceMachine)view.ActivePanel;
            var old = view.Document.CreateXmlElement("DataDependency");
            old.SetAttribute("location", "old.gdml");
            view.Document.EltBaseData.AppendChild(old);
            Assert.True(view.Document.SaveAs(Path.Combine(dir, "p.mprj"), false, false));
            Modal(() => page.FilePath = machine);

            string[] listed = null;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var d in Application.OpenForms.OfType<Dialogs.DependenciesCheckDialog>().ToList())
                {
                    listed = d.Keys.ToArray();
                    foreach (Infragistics.Win.UltraWinTree.UltraTreeNode n in Field<Infragistics.Win.UltraWinTree.UltraTree>(d, "tree").Nodes)
                        n.CheckedState = n.CheckedState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
                    d.DialogResult = DialogResult.OK;
                }
            };
            timer.Start();
            try { typeof(PP_FileReferenceMachine).GetMethod("btCheckDepsAll_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { null, EventArgs.Empty }); }
            finally { timer.Dispose(); }

            Assert.Equal(2, listed.Length);
            Assert.Contains("old.gdml", listed);
            var written = Assert.Single(view.Document.EltBaseData.ChildNodes.OfType<System.Xml.XmlElement>().Where(x => x.LocalName == "DataDependency"));
            Assert.Equal(listed.Single(l => l != "old.gdml"), written.GetAttribute("location"));
            Assert.EndsWith("part.gdml", written.GetAttribute("location"));
        }

        /// <summary>The project view's menu offers each loaded plug-in's custom data under the
        /// plug-in's title.</summary>
        [Fact]
        public void Menu_OffersThePluginsCustomDataUnderItsTitle()
        {
            Program.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory, IntPtr.Zero);
            var view = NewProject();
            var tbm = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(view.OverviewPanel, "ultraToolbarsManager");
            var menu = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)tbm.Tools["ContextMenu"];
            // The menu is made for what lies under the mouse: here no group or item of the bar,
            // wherever earlier tests left the pointer.
            var screen = Screen.PrimaryScreen.Bounds;
            Cursor.Position = new System.Drawing.Point(screen.Right - 1, screen.Bottom - 1);
            menu.ShowPopup();
            menu.ClosePopup();
            var custom = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)menu.Tools["CMD_AddCustomData"];
            Assert.Equal("Custom data", custom.Tools["CMD_AddCustomData_1"].SharedProps.Caption);
            Click(view, custom.Tools["CMD_AddCustomData_1"]);
            Assert.IsType<MprjCustomData>(Bar(view).Groups["PG_CustomData_1"].Tag);
            // Its plug-in isn't matched here, and the project is still saved.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mprj");
            Assert.True(view.Document.SaveAs(file, false, false));
            File.Delete(file);
        }

        /// <summary>The menu's entry, as the menu opened over the base data group gives it, adds an
        /// external component there.</summary>
        [Fact]
        public void Menu_AddExternalComponent_AddsOneToTheBaseData()
        {
            var view = NewProject();
            var tbm = Field<Infragistics.Win.UltraWinToolbars.UltraToolbarsManager>(view.OverviewPanel, "ultraToolbarsManager");
            var menu = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)tbm.Tools["ContextMenu"];
            menu.Tag = Bar(view).Groups["PG_BaseData"];
            Click(view, menu.Tools.AddTool("CMD_AddExternalComponent"));
            Assert.True(Bar(view).Groups["PG_BaseData"].Items.IndexOf("PI_ExternalComponent_1") >= 0);
        }

        /// <summary>Clicks the menu entry through the panel's click handler.</summary>
        static void Click(MprjView view, Infragistics.Win.UltraWinToolbars.ToolBase entry)
        {
            typeof(Document_Panels.MPRJOverviewPanel).GetMethod("ultraToolbarsManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view.OverviewPanel, new object[] { null, new Infragistics.Win.UltraWinToolbars.ToolClickEventArgs(entry, null) });
            Idle();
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

        /// <summary>An external component of custom data, removed from its group, leaves the
        /// project file and the group.</summary>
        [Fact]
        public void CustomData_ExternalComponentRemoved_LeavesTheProject()
        {
            Program.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory, IntPtr.Zero);
            var view = NewProject();
            view.OverviewPanel.CMD_AddCustomData_n(null, null, -1, 0);
            var group = Bar(view).Groups["PG_CustomData_1"];
            var cd = (MprjCustomData)group.Tag;
            // As the add command adds one: to the element and to the custom data's collection.
            var elt = view.Document.CreateXmlElement("ExternalComponent");
            elt.SetAttribute("filename", "a.gdml");
            cd.EltCustomData.AppendChild(elt);
            cd.ExternalComponentCollection.Add(null, "a.gdml", ALDATO.PluginDefs.ExternalComponentType.undefined);
            view.Document.UpdateAllViews();
            view.OverviewPanel.CMD_RemoveExternalComponent_PG_CustomData_n_PI_ExternalComponent_n(group, group.Items["PI_ExternalComponent_1"], 1, 1);
            Idle();
            Assert.Null(elt.ParentNode);
            Assert.Empty(cd.ExternalComponentCollection);
            Assert.True(group.Items.IndexOf("PI_ExternalComponent_1") < 0);
        }

        /// <summary>An external component that the plug-in adds to its custom data is written into
        /// the project, and read back with its file; removed from its group, it leaves both.</summary>
        [Fact]
        public void CustomData_ExternalComponentAddedByThePlugin_IsWrittenIntoTheProject()
        {
            Program.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory, IntPtr.Zero);
            var view = NewProject();
            view.OverviewPanel.CMD_AddCustomData_n(null, null, -1, 0);
            var group = Bar(view).Groups["PG_CustomData_1"];
            var cd = (MprjCustomData)group.Tag;
            // As the edit command hands the collection to the plug-in, which adds in one update.
            cd.ExternalComponentCollection.ExplorerBarGroup = group;
            cd.ExternalComponentCollection.BeginUpdate();
            cd.ExternalComponentCollection.Add(null, "a.gdml", ALDATO.PluginDefs.ExternalComponentType.undefined);
            cd.ExternalComponentCollection.EndUpdate(true);
            Idle();
            var elt = (System.Xml.XmlElement)cd.EltCustomData.SelectSingleNode("ActionNsPrefix:ExternalComponent", view.Document.Nsmgr);
            Assert.Equal("a.gdml", new ProjectPanels.Helpers.ExternalComponent(elt).FilePath);
            view.OverviewPanel.CMD_RemoveExternalComponent_PG_CustomData_n_PI_ExternalComponent_n(group, group.Items["PI_ExternalComponent_1"], 1, 1);
            Idle();
            Assert.Null(elt.ParentNode);
            Assert.Empty(cd.ExternalComponentCollection);
        }

        /// <summary>A project saved into another folder names its machine file from there; a copy
        /// saved elsewhere leaves the project's folder as it was.</summary>
        [Fact]
        public void Project_SavedElsewhere_KeepsItsMachine()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(Path.Combine(root, "a"));
            Directory.CreateDirectory(Path.Combine(root, "b"));
            var doc = NewProject().Document;
            Assert.True(doc.SaveAs(Path.Combine(root, "a", "p.mprj"), false, false));
            doc.EltMachine.SetAttribute("filename", "m.gdml");
            Assert.True(doc.SaveAs(Path.Combine(root, "b", "p.mprj"), false, false));
            Assert.Equal(Path.Combine("..", "a", "m.gdml"), doc.EltMachine.GetAttribute("filename"));
            Assert.True(doc.SaveAs(Path.Combine(root, "copy.mprj"), false, true));
            Assert.Equal(Path.Combine(root, "b"), doc.BasePath);
            Directory.Delete(root, true);
        }
    }
}
