using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.ProjectPanels;
using Infragistics.Win.UltraWinExplorerBar;
using Xunit;

namespace ALDATO.Tests
{
    /// <summary>
    /// The project view: a new project made from the ".mprj" template as the main window makes it
    /// once the licence check has let it through, and the pages its overview's explorer bar shows.
    /// </summary>
    public class ProjectViewTests
    {
        static MainForm form;

        static MprjView NewProject()
        {
            if (form == null)
            {
                Program.LoadNavigation(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
                form = Program.mainForm = new MainForm();
                form.CreateControl();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var doc = form.DocManager.CreateNewDocument(form.DocManager.TemplateDict[".mprj"]);
            var view = (MprjView)doc.Views[0];
            doc.ActiveView = view;
            Idle();
            return view;
        }

        static void Idle()
        {
            Application.DoEvents();
            Program.Application_Idle(null, EventArgs.Empty);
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
        public void AddedExternalComponent_ShowsItsPage()
        {
            var view = NewProject();
            view.OverviewPanel.CMD_AddExternalComponent_PG_BaseData(Bar(view).Groups["PG_BaseData"], null, -1, -1);
            Idle();
            foreach (UltraExplorerBarGroup g in Bar(view).Groups)
                foreach (UltraExplorerBarItem i in g.Items)
                    Console.WriteLine(g.Key + " / " + i.Key);
            Assert.IsType<PP_ExternalComponentType_gdml>(Select(view, "PG_BaseData", "PI_ExternalComponent_1"));
        }

        [Fact]
        public void CustomData_AddsThePluginsGroup()
        {
            Program.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory, IntPtr.Zero);
            var view = NewProject();
            view.OverviewPanel.CMD_AddCustomData_n(null, null, -1, 0);
            Idle();
            foreach (UltraExplorerBarGroup g in Bar(view).Groups)
                Console.WriteLine(g.Key + " [" + g.Text + "] " + g.Enabled + " items " + g.Items.Count + " tag " + g.Tag + " plugins " + Program.pluginsList.Count + " cd " + view.Document.CustomDataItems.Count);
            Console.WriteLine(Select(view, "PG_CustomData_1", "CMD_EditCustomData"));
        }
    }
}
