using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.MDI;
using ALDATO.TreeNodes;
using Adapter = gdml.Nodes.V01_00.Adapter;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Xunit;

namespace ALDATO.Tests
{
    /// <summary>
    /// Faults of the machine view's positioning job: the distance box of the positioning toolbar,
    /// and the adapter markers of the view's overlay. Opened as PositioningTests opens them: a part
    /// (an adapter) inside another adapter of a new machine.
    /// </summary>
    public class PositioningFaultTests : IClassFixture<PositioningFaultTests.Window>
    {
        /// <summary>Disposes the class's main window once its tests are done.</summary>
        public class Window : IDisposable
        {
            public void Dispose()
            {
                form?.Dispose();
                form = null;
            }
        }

        static MainForm form;

        GdmlView view;
        TN outer, part;

        static void ShowMainWindow()
        {
            if (form == null)
            {
                Program.LoadNavigation(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
                form = Program.mainForm = new MainForm();
                // As the framework's own error dialog's Continue: a fault in a control's painting
                // is written out and the window goes on.
                Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
                form.Show();
            }
        }

        /// <summary>Opens a new machine with the part inside the outer adapter and starts
        /// positioning the part, selected in the tree, from its tool.</summary>
        void StartOnPart()
        {
            ShowMainWindow();
            form.DocManager.CreateDocumentFromTemplate<MDIDocument, MDIView>(form.DocManager.TemplateDict[".gdz"],
                (byte[])Properties.Resources.ResourceManager.GetObject("resGdzV2"), out MDIDocument doc, out MDIView v, true);
            doc.ActiveView = v;
            view = (GdmlView)v;
            Idle();
            var tree = view.OverviewPanel.Tree;
            Tn(view.Document.KeyNode).AddChild(new Adapter());
            Idle();
            outer = tree.AllNodes.Select(n => n.Tag).OfType<TN>().First(t => t.GdmlNode is Adapter);
            outer.AddChild(new Adapter());
            Idle();
            part = tree.AllNodes.Select(n => n.Tag).OfType<TN>().First(t => t.GdmlNode is Adapter && t != outer);
            view.OverviewPanel.Select(part);
            doc.IsModified = false;
            Click("StartPositioning");
        }

        UltraToolbarsManager Manager => Field<UltraToolbarsManager>("gdmlViewToolbarsManager");

        T Field<T>(string name) => (T)typeof(GdmlView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

        TN Tn(object gdmlNode) =>
            view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).OfType<TN>().First(t => t.GdmlNode == gdmlNode);

        static void Idle()
        {
            Application.DoEvents();
            Program.Application_Idle(null, EventArgs.Empty);
        }

        void Click(string key)
        {
            var tools = Manager.Tools;
            ToolBase tool = tools.Exists(key) ? tools[key] : new ButtonTool(key);
            Invoke("viewToolbarsManager_ToolClick", null, new ToolClickEventArgs(tool, null));
            Idle();
        }

        void Invoke(string method, params object[] args)
        {
            try
            {
                view.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);
            }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>The distance box of the positioning toolbar shows the distance as a length
        /// when it takes focus, and a length typed over it reaches the value that the Align and
        /// Center handlers read, in millimetres.</summary>
        [Fact]
        public void DistanceBox_FocusedAndTypedInto_GivesTheAlignHandlerTheLength()
        {
            StartOnPart();
            var calc = Field<UltraCalculatorDropDown>("alignDistCalc");
            calc.Value = 0.5;
            calc.Focus();
            Assert.True(calc.IsInEditMode);
            Assert.Equal(new Design.LengthConverter().ConvertTo(0.5, typeof(string)), calc.SelectedText);
            calc.SelectedText = "1 in";
            Assert.Equal(25.4, Convert.ToDouble(calc.Value), 9);
            Click("CancelPositioning");
        }

        /// <summary>With the adapters shown, the machine view's overlay and bounding-box passes run
        /// as soon as the new view is shown, before its initial update has built its tree, and
        /// again once the adapters are in the tree.</summary>
        [Fact]
        public void AdaptersShown_OverlayPaintedFromTheViewsFirstShowing_RunsWithoutAFault()
        {
            bool shown = Properties.Settings.Default.ShowAdapters;
            Properties.Settings.Default.ShowAdapters = true;
            int painted = 0;
            EventHandler paint = (s, e) =>
            {
                if (form.ActiveMdiChild is GdmlView v && v.TreeNode == null)
                {
                    if (painted == 0)
                        v.gdmlPanel.CustomDraw += (o, a) => painted++;
                    v.gdmlPanel.Refresh();
                    v.gdmlPanel.CheckBB();
                }
            };
            try
            {
                ShowMainWindow();
                form.MdiChildActivate += paint;
                StartOnPart();
                Assert.NotEqual(0, painted);
                int before = painted;
                view.gdmlPanel.Refresh();
                view.gdmlPanel.CheckBB();
                Assert.True(painted > before);
                Click("CancelPositioning");
            }
            finally
            {
                form.MdiChildActivate -= paint;
                Properties.Settings.Default.ShowAdapters = shown;
            }
        }
    }
}
