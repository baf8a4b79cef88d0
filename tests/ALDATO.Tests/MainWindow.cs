using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.MDI;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace ALDATO.Tests
{
    /// <summary>
    /// The main window that a test class's views open in, made as Main makes it, and disposed by
    /// the class's fixture once its tests are done, so that no window is left to the test domain's
    /// finalizers. The documents are made as the main window makes them once the licence check has
    /// let it through.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        internal static MainForm Main;

        static MainWindow()
        {
            // As the framework's own error dialog's Continue: a fault in a control's painting is
            // written out and the window goes on.
            Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
        }

        public void Dispose()
        {
            Main?.Dispose();
            Main = null;
        }

        /// <summary>The main window, made on first use; shown where a view must be the active MDI
        /// child that the idle passes update.</summary>
        internal static MainForm Get(bool shown = false)
        {
            if (Main == null)
            {
                // As Main does: the program's data folder is there before the window is made.
                Directory.CreateDirectory(Program.LocalDataPath);
                Program.LoadNavigation(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
                Main = Program.mainForm = new MainForm();
                if (shown)
                    Main.Show();
                else
                    Main.CreateControl();
            }
            // Forms that the docking left unreferenced are finalized now, not while a view opens:
            // under Mono their finalizer lays the main window out again from its own thread.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return Main;
        }

        /// <summary>A new document from a node of the "New" tree ("template#resource"), its view
        /// made active as its activation does.</summary>
        internal static T New<T>(string node, bool shown = false) where T : MDIView
        {
            var keys = node.Split('#');
            Get(shown).DocManager.CreateDocumentFromTemplate<MDIDocument, MDIView>(Main.DocManager.TemplateDict[keys[0]],
                (byte[])Properties.Resources.ResourceManager.GetObject(keys[1]), out MDIDocument doc, out MDIView view, true);
            doc.ActiveView = view;
            Idle();
            return (T)view;
        }

        /// <summary>Runs the action; modal windows it opens are closed and returned, each handed
        /// first to <paramref name="look"/>, if given, when it is first seen.</summary>
        internal static List<Form> Modal(Action action, Action<Form> look = null)
        {
            var shown = new List<Form>();
            var ticks = new Dictionary<Form, int>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Mono's file dialog lists its folder on a worker thread, which must be done before
                // the dialog closes (its end is posted to the dialog): it is closed on the fifth
                // tick after it is first seen.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    bool seen = shown.Contains(f);
                    if (!seen)
                    {
                        shown.Add(f);
                        look?.Invoke(f);
                    }
                    ticks[f] = seen ? ticks[f] + 1 : 0;
                    if (ticks[f] < 5 && f.GetType().DeclaringType == typeof(FileDialog))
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

        internal static void Idle()
        {
            Application.DoEvents();
            Program.Application_Idle(null, EventArgs.Empty);
        }

        /// <summary>Fails where a visible control that the designer named lies outside its parent
        /// or overlaps a visible named sibling, in the control and all visible controls below it.</summary>
        internal static void AssertLaidOut(Control control)
        {
            // A toolbars manager's docking areas are placed by the manager, not by the designer.
            var children = control.Controls.Cast<Control>().Where(c => c.Visible && c.Name.Length > 0 && !(c is UltraToolbarsDockArea)).ToList();
            foreach (Control c in children)
            {
                Assert.True(control.ClientRectangle.Contains(c.Bounds), $"{c.Name} {c.Bounds} outside {control.Name} {control.ClientRectangle}");
                foreach (Control d in children.Where(d => d != c && c.Bounds.IntersectsWith(d.Bounds)))
                    Assert.True(false, $"{c.Name} {c.Bounds} overlaps {d.Name} {d.Bounds} in {control.Name}");
            }
            // An unnamed container, such as a panel's client area, holds named controls of its own;
            // a property grid's own parts are the framework's, not the designer's.
            foreach (Control c in control.Controls.Cast<Control>().Where(c => c.Visible && !(c is PropertyGrid)))
                AssertLaidOut(c);
        }

        internal static T Field<T>(object o, string name) =>
            (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }
}
