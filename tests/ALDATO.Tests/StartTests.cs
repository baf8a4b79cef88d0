/*
 * Drives the real main window inside the test process. ShowMainForm makes the window the program's
 * main form and pumps messages so that Load and the first layout run; each test closes the window
 * in a finally block. The layout is stored in Program.stateFile, which is written on close and
 * read on the next show, so tests that need the designed layout delete that file first. Program's
 * private statics (lock-file path, pipe name, IPC server) are swapped through reflection so that
 * the lock and hand-over tests use fresh temporary names. The last test hands files over from a
 * second start and records the licence boxes that each open raises.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace ALDATO.Tests
{
    /// <summary>
    /// The start: the main window as Main shows it, its layout kept between starts, the single
    /// instance and the hand-over of a second start's files.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// These are the six dock-pane keys the main window must make. They are compared sorted
        /// with the dock manager's panes, so their order does not matter.
        /// </summary>
        private static readonly string[] PaneKeys = { "axisList", "measurement", "overview", "configuration", "output", "properties" };

        [Fact]
        public void MainWindow_ShowsItsToolbarsPanesTabbedMdiAndStatusBar()
        {
            // Without a saved state file, the window starts from its designed layout instead of
            // one left behind by an earlier test.
            File.Delete(Program.stateFile);
            MainForm form = ShowMainForm();
            try
            {
                UltraToolbarsManager tbm = form.Controls.OfType<UltraToolbarsDockArea>().First().ToolbarsManager;
                Assert.True(tbm.Toolbars["Main"].Visible);
                Assert.True(tbm.Toolbars["Standard"].Visible);
                // Load makes one View-menu toggle per pane.
                foreach (string key in PaneKeys)
                    Assert.True(tbm.Tools.IndexOf("dockPane-" + key) >= 0, key);
                Assert.True(tbm.Tools.IndexOf("File_MRUList") >= 0);

                Assert.Equal(PaneKeys.OrderBy(k => k), form.mainDockManager.ControlPanes.Cast<DockableControlPane>().Select(p => p.Key).OrderBy(k => k));
                Assert.True(form.mainDockManager.ControlPanes["overview"].IsVisible);
                Assert.True(form.Controls.OfType<UltraStatusBar>().Single().Visible);
                Assert.Same(form, Field<UltraTabbedMdiManager>(form, "mainTabbedMdiManager").MdiParent);
                Assert.True(form.IsMdiContainer);
                // Without a saved layout, the window opens in about its designed size, 1400 x 800.
                Assert.InRange(form.ClientSize.Width, 1300, 1400);
                Assert.InRange(form.ClientSize.Height, 700, 800);
                // WaitOne(0) returns at once, so this passes only if ipcStart is already signalled
                // once the window has been shown.
                Assert.True(Program.ipcStart.WaitOne(0));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void MainWindow_ItsToolbarsDrawNoSecondCaptionRow()
        {
            MainForm form = ShowMainForm();
            try
            {
                // Nothing asks the toolbars manager for a display style: it keeps the standard frame.
                foreach (UltraToolbarsDockArea area in form.Controls.OfType<UltraToolbarsDockArea>())
                    Assert.Null(((IUltraControlElement)area).MainUIElement.GetDescendant(typeof(RibbonCaptionAreaUIElement)));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void PropertiesPane_ItsControlLiesBelowTheCaption()
        {
            File.Delete(Program.stateFile);
            MainForm form = ShowMainForm();
            try
            {
                // The dock manager places the pane's control under the caption with its buttons.
                Control control = form.mainDockManager.ControlPanes["properties"].Control;
                Assert.True(control.Visible);
                // A Top above zero means the control starts below the pane's caption; the bounds
                // go into the failure message.
                Assert.True(control.Top > 0, control.Bounds.ToString());
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void Layout_KeptBetweenStarts()
        {
            MainForm form = ShowMainForm();
            var bounds = new Rectangle(40, 50, 1000, 700);
            // The size differs from the designed one, so the check after the restart can tell a
            // restored layout from the default.
            form.Bounds = bounds;
            form.mainDockManager.ControlPanes["output"].Close();
            // Pumping lets the pane's closing take effect before Close writes the state file.
            Pump(200);
            form.Close();
            // Close has written the state file, and the second ShowMainForm reads it back.
            Assert.True(File.Exists(Program.stateFile));

            form = ShowMainForm();
            try
            {
                // Only the size is compared, not the location.
                Assert.Equal(bounds.Size, form.Size);
                Assert.True(form.mainDockManager.ControlPanes["output"].Closed);
                Assert.False(form.mainDockManager.ControlPanes["overview"].Closed);
            }
            finally
            {
                form.Close();
                // The state file is removed so that later tests do not start from this layout.
                File.Delete(Program.stateFile);
            }
        }

        [Fact]
        public void LockFile_TakenWhileItsProgramRuns_StaleOneReplaced()
        {
            string saved = Program.lockFile;
            string lockFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".lock");
            // The lock path is pointed at a fresh temporary file, so the program's usual lock file
            // is left alone.
            SetStatic("lockFile", lockFile);
            try
            {
                // The first call creates the file holding this process's id; a second call refuses
                // while this process is still running.
                Assert.True(Program.TryCreateLockFile());
                Assert.Equal(Process.GetCurrentProcess().Id.ToString(), File.ReadAllText(lockFile));
                Assert.False(Program.TryCreateLockFile());

                // The id of a process that has already ended, written into the file, stands for a
                // lock left by a program no longer running, which TryCreateLockFile replaces with
                // this process's id.
                using (var ended = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false }))
                {
                    ended.WaitForExit();
                    File.WriteAllText(lockFile, ended.Id.ToString());
                }
                Assert.True(Program.TryCreateLockFile());
                Assert.Equal(Process.GetCurrentProcess().Id.ToString(), File.ReadAllText(lockFile));
            }
            finally
            {
                File.Delete(lockFile);
                SetStatic("lockFile", saved);
            }
        }

        [Fact]
        public void HandOver_NoProgramAnswering_False()
        {
            string savedName = Program.pipeName;
            int savedTimeout = Program.handOverTimeout;
            // No server listens under this fresh pipe name, and the short timeout makes HandOver
            // give up quickly and return false.
            SetStatic("pipeName", "ALDATO.Tests." + Guid.NewGuid().ToString("N"));
            Program.handOverTimeout = 300;
            try
            {
                Assert.False(Program.HandOver(new[] { "a.gdml" }));
            }
            finally
            {
                SetStatic("pipeName", savedName);
                Program.handOverTimeout = savedTimeout;
            }
        }

        /// <summary>
        /// The first command-line file opens when the window is shown; a second start's files,
        /// as full paths, are opened one after another. Each open meets the licence check, which
        /// refuses with the program's message.
        /// </summary>
        [Fact]
        public void CommandLineAndSecondStart_FilesOpenedInTurn()
        {
            string savedName = Program.pipeName;
            SetStatic("pipeName", "ALDATO.Tests." + Guid.NewGuid().ToString("N"));
            // The IPC server is created under the test's pipe name and stored in Program's private
            // field of that name.
            SetStatic("ipcServer", Program.CreateIpcServer());
            var remainingAtEachBox = new List<string[]>();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            // Every visible form other than the main window must be the licence check's "Security"
            // box. The files still left on the command line are recorded each time one appears,
            // and the box is then closed.
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != Program.mainForm && f.Visible).ToList())
                {
                    Assert.Equal("Security", box.Text);
                    remainingAtEachBox.Add(Program.cmdLine.RemainingArgs.Cast<string>().ToArray());
                    box.Close();
                }
            };
            timer.Start();
            // With one file on the command line, opening it while the window is shown raises one
            // box, with nothing left to open.
            Program.cmdLine = new Program.CommandLine(new[] { "first.gdml" });
            MainForm form = ShowMainForm();
            try
            {
                Assert.Single(remainingAtEachBox);
                Assert.Empty(remainingAtEachBox[0]);

                // IpcLoop runs on a background thread, and HandOver runs on a task, because this
                // thread must keep pumping messages so that the boxes can appear and be closed.
                new Thread(Program.IpcLoop) { IsBackground = true }.Start();
                Task<bool> handOver = Task.Run(() => Program.HandOver(new[] { "b.gdml", "c.gdml" }));
                var until = DateTime.Now.AddSeconds(20);
                // Waits up to 20 seconds for the two handed-over files to raise their boxes,
                // pumping messages in between.
                while (remainingAtEachBox.Count < 3 && DateTime.Now < until)
                    Pump(50);

                Assert.True(handOver.Result);
                Assert.Equal(3, remainingAtEachBox.Count);
                // While the box for b.gdml is up, c.gdml is still waiting as a full path resolved
                // against the current folder; by the last box nothing remains.
                Assert.Equal(new[] { Path.GetFullPath("c.gdml") }, remainingAtEachBox[1]);
                Assert.Empty(remainingAtEachBox[2]);
            }
            finally
            {
                timer.Dispose();
                form.Close();
                SetStatic("pipeName", savedName);
            }
        }

        private static MainForm ShowMainForm()
        {
            // As Main does: the data folder first, then the window is the program's main form
            // before anything else is made.
            Directory.CreateDirectory(Program.LocalDataPath);
            // The main form is assigned before Show, and Pump(300) lets Load and the first layout
            // run.
            Program.mainForm = new MainForm();
            Program.mainForm.Show();
            Pump(300);
            return Program.mainForm;
        }

        private static void Pump(int milliseconds)
        {
            // Messages are handled until the time is up, with a 10 ms sleep between rounds; a time
            // of zero still runs one round.
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < until);
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name. If no such field exists, GetField returns
            // null and the GetValue call throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void SetStatic(string name, object value)
        {
            // Writes a private static field of Program; the callers save the old value first and
            // restore it in finally.
            typeof(Program).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
        }
    }
}
