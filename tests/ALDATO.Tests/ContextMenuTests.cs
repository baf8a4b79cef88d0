using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.MDI;
using ALDATO.TreeNodes;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using Xunit.Abstractions;

namespace ALDATO.Tests
{
    /// <summary>
    /// The context menus of the views' trees and the output panel, opened the way the program opens
    /// them and their entries clicked through the toolbars manager's own click event.
    /// </summary>
    public class ContextMenuTests : IClassFixture<ContextMenuTests.Window>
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
        readonly ITestOutputHelper output;

        public ContextMenuTests(ITestOutputHelper output) { this.output = output; }

        static T Open<T>(string node) where T : MDIView
        {
            if (form == null)
            {
                Program.LoadNavigation(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
                form = Program.mainForm = new MainForm();
                form.CreateControl();
            }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            var keys = node.Split('#');
            form.DocManager.CreateDocumentFromTemplate<MDIDocument, MDIView>(form.DocManager.TemplateDict[keys[0]],
                (byte[])Properties.Resources.ResourceManager.GetObject(keys[1]), out MDIDocument doc, out MDIView view, true);
            doc.ActiveView = view;
            Idle();
            return (T)view;
        }

        static void Idle()
        {
            Application.DoEvents();
            Program.Application_Idle(null, EventArgs.Empty);
        }

        static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>Runs the action; modal windows it opens are closed and returned.</summary>
        static List<Form> Modal(Action action)
        {
            var shown = new List<Form>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    bool seen = shown.Contains(f);
                    if (!seen)
                        shown.Add(f);
                    if (!seen && f.GetType().DeclaringType == typeof(FileDialog))
                        continue;
                    f.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
            try { action(); }
            catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); }
            finally { timer.Dispose(); }
            Idle();
            return shown;
        }

        /// <summary>Opens the tree's context menu as a right click does and gives its entries' keys.</summary>
        static List<string> OpenMenu(UltraToolbarsManager tbm, Control tree)
        {
            var menu = (PopupMenuTool)tbm.Tools[tbm.GetContextMenuUltra(tree)];
            menu.ShowPopup();
            menu.ClosePopup();
            return menu.Tools.Cast<ToolBase>().Select(t => t.Key).ToList();
        }

        /// <summary>Clicks the entry through the manager's click event.</summary>
        static List<Form> ClickEntry(UltraToolbarsManager tbm, string key) => Modal(() =>
            typeof(UltraToolbarsManager).GetMethod("OnToolClick", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(ToolClickEventArgs) }, null)
                .Invoke(tbm, new object[] { new ToolClickEventArgs(tbm.Tools[key], null) }));

        [Fact]
        public void Explore_MachineTree()
        {
            var view = Open<GdmlView>(".gdz#resGdzV2");
            var tree = view.OverviewPanel.Tree;
            var tbm = Field<UltraToolbarsManager>(view, "gdmlViewToolbarsManager");
            Console.WriteLine("machine nodes " + tree.AllNodes.Count() + " root children " + tree.Root.Children.Count);
            var definition = tree.AllNodes.Select(x => x.Tag).OfType<TN>().First(t => t.GdmlNode == view.Document.KeyNode);
            definition.AddChild(new gdml.Nodes.V01_00.Adapter());
            Idle();
            tree.ExpandAll();
            foreach (var n in tree.AllNodes.ToList())
            {
                tree.SelectedNode = n;
                try
                {
                    Console.WriteLine(n.Tag.GetType().Name + ": " + string.Join(", ", OpenMenu(tbm, tree)));
                    var ins = tbm.Tools.Cast<ToolBase>().FirstOrDefault(t => t.Key == "POP_tni_insertItems") as PopupMenuTool;
                    if (ins != null) Console.WriteLine("   insert: " + string.Join(", ", ins.Tools.Cast<ToolBase>().Select(t => t.Key)));
                }
                catch (Exception ex) { Console.WriteLine(n.Tag.GetType().Name + ": THROWS " + (ex.InnerException ?? ex).Message); }
                var ins2 = tbm.Tools.Cast<ToolBase>().FirstOrDefault(t => t.Key == "POP_tni_insertItems") as PopupMenuTool;
                if (ins2 != null) Console.WriteLine("   insert: " + string.Join(", ", ins2.Tools.Cast<ToolBase>().Select(t => t.Key)));
            }
            tree.SelectedNode = tree.AllNodes.First(x => x.Tag == definition);
            try { ClickEntry(tbm, "BTN_IFT_Adapter"); } catch (Exception ex) { Console.WriteLine("insert click: " + ex); }
            Console.WriteLine("after insert: " + string.Join(", ", tree.AllNodes.Select(x => x.Tag.GetType().Name)) + " modified " + view.Document.IsModified);
        }

        [Fact]
        public void Explore_ControllerTree()
        {
            var view = Open<GdmlView_CD>(".gdml#GDML_CD");
            var panel = view.OverviewPanel;
            var tree = panel.Tree;
            var tbm = Field<UltraToolbarsManager>(panel, "gdmlOverviewCDToolbarsManager");
            foreach (var n in tree.AllNodes.ToList())
            {
                tree.SelectedNode = n;
                try
                {
                    Console.WriteLine(n.Tag.GetType().Name + ": " + string.Join(", ", OpenMenu(tbm, tree)));
                }
                catch (Exception ex) { Console.WriteLine(n.Tag.GetType().Name + ": THROWS " + (ex.InnerException ?? ex)); }
            }
            var vtree = Field<Aga.Controls.Tree.TreeViewAdv>(view, "treeView");
            var vtbm = Field<UltraToolbarsManager>(view, "gdmlViewCDToolbarsManager");
            Console.WriteLine("view tree nodes: " + vtree.AllNodes.Count() + " menu: " + string.Join(", ", OpenMenu(vtbm, vtree)));
        }
    }
}
