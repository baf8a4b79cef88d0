using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ALDATO.Dialogs;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ALDATO.Tests
{
    /// <summary>The layout of the archive, dependency, reference-position and editor dialogs.</summary>
    public class EditorDialogLayoutTests : IClassFixture<MainWindow>
    {
        /// <summary>Shows the dialog modally as its job does, and checks its layout once it is on screen.</summary>
        internal static void CheckShown(Action show)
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
        public void Screens_LaidOut()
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

            // The property grid's editors: the contour editor of a revolve's profiles, the
            // condition editor, and the drop-downs of the saved axis value and the visible geometry.
            var host = new EditorHost { PropertyDescriptor = TypeDescriptor.GetProperties(typeof(gdml.Nodes.V01_00.Revolve))["Profiles"] };
            new Design.ContourEditor(null, new gdml.Nodes.V01_00.Revolve()).EditValue(host, host, null);
            Design.Condition.ConditionConverter.MakePostfix("a > 1", out string condition);
            CheckShown(() => new Design.ConstraintsConditionEditor().EditValue(null, host, condition));
            new Design.SavedAxisValueEditor().EditValue(host, host, 0.0);
            var view = MainWindow.New<GdmlView>(".gdz#resGdzV2");
            var tree = view.OverviewPanel.Tree;
            var shape = new gdml.Nodes.V01_00.CutterShape();
            ((TreeNodes.TN)tree.AllNodes.First(n => (n.Tag as TreeNodes.TN)?.GdmlNode == view.Document.KeyNode).Tag)
                .AddChild(new gdml.Nodes.V01_00.Adapter()).AddChild(shape);
            MainWindow.Idle();
            tree.ExpandAll();
            host.Instance = tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.TN__ShapeBase>().First(n => n.GdmlNode == shape);
            new Design.VisibleGeometryEditor().EditValue(host, host, null);
        }

        /// <summary>The property grid's side of an editor: its context and its editor service,
        /// which shows a drop-down in a window of its own.</summary>
        sealed class EditorHost : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            public PropertyDescriptor PropertyDescriptor { get; set; }
            public IContainer Container => null;
            public object Instance { get; set; }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() => true;
            public object GetService(Type serviceType) => this;
            public void CloseDropDown() { }
            public DialogResult ShowDialog(Form dialog)
            {
                var result = DialogResult.None;
                CheckShown(() => result = dialog.ShowDialog(MainWindow.Main));
                return result;
            }
            public void DropDownControl(Control control)
            {
                using (var dropDown = new Form { FormBorderStyle = FormBorderStyle.None, ClientSize = control.Size })
                {
                    dropDown.Controls.Add(control);
                    ShowDialog(dropDown);
                    dropDown.Controls.Remove(control);
                }
            }
        }
    }
}
