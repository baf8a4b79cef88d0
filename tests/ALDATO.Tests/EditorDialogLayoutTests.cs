using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALDATO.Dialogs;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ALDATO.Tests
{
    /// <summary>The layout of the archive, dependency, reference-position and editor dialogs (issue 41).</summary>
    public class EditorDialogLayoutTests : IClassFixture<MainWindow>
    {
        /// <summary>Shows the dialog modally as its job does, and checks its layout once it is on screen.</summary>
        internal static void CheckShown(Func<DialogResult> show)
        {
            Exception fault = null;
            var timer = new Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.Cast<Form>().LastOrDefault(o => o.Modal && o.Visible);
                if (f == null) return;
                timer.Stop();
                try { MainWindow.AssertLaidOut(f); }
                catch (Exception ex) { fault = ex; }
                f.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            try { show(); }
            finally { timer.Dispose(); }
            if (fault != null) throw fault;
        }

        /// <summary>
        /// Each screen, opened as its job opens it, shows its controls side by side inside their
        /// parents, not piled at the top left.
        /// </summary>
        [Fact]
        public void Screens41_LaidOut()
        {
            var main = MainWindow.Get();
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gdz");
            using (var zip = new ZipOutputStream(File.Create(file)))
                zip.PutNextEntry(new ZipEntry("m/a.gdml"));
            try
            {
                using (var dlg = new ArchiveExplorer(file))
                    CheckShown(() => dlg.ShowDialog(main));
            }
            finally { File.Delete(file); }

            // The project view's dependency check lists the referenced files, recorded ones checked.
            using (var dlg = new DependenciesCheckDialog())
            {
                dlg.Add(Path.Combine(Path.GetTempPath(), "a.stl"), true);
                dlg.Add(Path.Combine(Path.GetTempPath(), "b.stl"), false);
                CheckShown(() => dlg.ShowDialog(main));
            }

            // The controller tree's reference positions.
            var rp = new gdml.Nodes.V01_00.ReferencePositions();
            rp.AxisPositions.Add(new gdml.Nodes.V02_00.ReferenceAxisPosition { Name = "Home" });
            using (var dlg = new ReferencePositionsTable(rp, null, () => { }))
                CheckShown(() => dlg.ShowDialog(main));
        }
    }
}
