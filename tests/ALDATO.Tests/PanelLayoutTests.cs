using System.Windows.Forms;
using ALDATO.Document_Panels;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinTabControl;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The layout inside the views and panes, each opened as its job opens it: no two visible named
    /// sibling controls overlap, and each lies inside its parent.
    /// </summary>
    public class PanelLayoutTests : IClassFixture<MainWindow>
    {
        static void Shown(Control control)
        {
            Idle();
            Assert.True(control.Visible, control.Name + " is not shown");
            AssertLaidOut(control);
        }

        [Fact]
        public void ViewPanels_LaidOut()
        {
            // The project view: its overview with the settings group, then the pages that the
            // overview's items open.
            var project = (MprjView)Get(true).DocManager.CreateNewDocument(Main.DocManager.TemplateDict[".mprj"]).Views[0];
            project.Document.ActiveView = project;
            Shown(project.ActivePanel);
            var bar = Field<UltraExplorerBar>(project.OverviewPanel, "explorerBar");
            bar.SelectedGroup = bar.Groups["PG_ProjectSettings"];
            Shown(Field<Control>(project.OverviewPanel, "settingsPanel"));
            AssertLaidOut(project.OverviewPanel);
            bar.SelectedGroup = bar.Groups["PG_BaseData"];
            project.OverviewPanel.SelectItem(bar.Groups["PG_BaseData"].Items["PI_Controller"]);
            Shown(project.ActivePanel);
            project.OverviewPanel.CMD_AddExternalComponent_PG_BaseData(bar.Groups["PG_BaseData"], null, -1, -1);
            Idle();
            project.OverviewPanel.SelectItem(bar.Groups["PG_BaseData"].Items["PI_ExternalComponent_1"]);
            Shown(project.ActivePanel);

            // The machine view with its standard views popup, its properties and configuration
            // panes, the configuration's two tabs.
            var machine = New<GdmlView>(".gdz#resGdzV2", true);
            Shown(machine);
            machine.CMD_Invoke_StandardViews(null, null);
            Shown(Field<UltraPanel>(machine, "standardViewPanel"));
            Field<UltraPopupControlContainer>(machine, "standardViewsPopup").Close();
            Shown(Field<PropertiesPanel>(Main, "propertiesPanel"));
            var configuration = machine.Document.ConfigurationPanel;
            Shown(configuration);
            var tabs = Field<UltraTabControl>(configuration, "configTab");
            tabs.SelectedTab = tabs.Tabs["tabCollisionData"];
            Shown(tabs.SelectedTab.TabPage);

            // The controller view.
            Shown(New<GdmlView_CD>(".gdml#GDML_CD", true));
        }
    }
}
