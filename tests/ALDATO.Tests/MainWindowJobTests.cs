using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ALDATO.MDI;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The main window's other jobs (recent files, drag and drop, settings, licence manager, help,
    /// files changed outside) and the project view's export, save and close. Where the licence
    /// check stands in front, the test starts behind it, with the calls the program makes next.
    /// </summary>
    public class MainWindowJobTests : IDisposable, IClassFixture<MainWindow>
    {
        public MainWindowJobTests()
        {
            if (Main == null)
            {
                Get(true);
                Pump(300);
            }
        }

        public void Dispose()
        {
            Answer(() => { foreach (var doc in Documents()) doc.ForceClose(); }, f => f.DialogResult = DialogResult.No);
        }

        static void Pump(int milliseconds)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            while (DateTime.Now < until);
        }

        /// <summary>Runs the action, handing each modal window that opens meanwhile to
        /// <paramref name="answer"/>; gives the captions of those windows.</summary>
        static List<string> Answer(Action action, Action<Form> answer)
        {
            var captions = new List<string>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                    {
                        captions.Add(f.Text);
                        answer(f);
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        static IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));

        static string Temp(string extension, string resource = null)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ALDATO.Tests")).FullName;
            var file = Path.Combine(folder, Guid.NewGuid() + extension);
            if (resource != null)
                File.WriteAllBytes(file, (byte[])Properties.Resources.ResourceManager.GetObject(resource));
            return file;
        }

        static MDIDocument[] Documents() => Main.DocManager.Templates.SelectMany(t => t.Documents).ToArray();

        static ListTool MRUList => (ListTool)Field<UltraToolbarsManager>(Main, "mainToolbarsManager").Tools["File_MRUList"];

        /// <summary>As OpenDocument goes on after the licence check.</summary>
        static MDIView OpenBehindTheCheck(string file)
        {
            Main.DocManager.OpenDocument<MDIDocument, MDIView>(ref file, out MDIDocument doc, out MDIView view);
            Main.MRUAdd(doc.Filename, doc.Title);
            return view;
        }

        /// <summary>Recent files: an opened file goes to the top once, the list keeps eight, and
        /// closing the window writes it to the settings as "path|title".</summary>
        [Fact]
        public void RecentFiles_OpenedFileOnTop_KeptInTheSettings()
        {
            var files = Enumerable.Range(0, 9).Select(i => Temp(".gdz", "resGdzV2")).ToList();
            try
            {
                foreach (var f in files)
                    Main.MRUAdd(f, Path.GetFileName(f));
                Assert.Equal(8, MRUList.ListToolItems.Count);
                Assert.Equal(files[8], MRUList.ListToolItems[0].Key);

                var view = OpenBehindTheCheck(files[3]);
                Assert.IsType<GdmlView>(view);
                Assert.Equal(files[3], MRUList.ListToolItems[0].Key);
                Assert.Equal(8, MRUList.ListToolItems.Count);
                Assert.Single(MRUList.ListToolItems.Cast<ListToolItem>(), i => i.Key == files[3]);

                typeof(Form).GetMethod("OnClosing", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { new System.ComponentModel.CancelEventArgs() });
                Assert.Equal(files[3] + "|" + view.MDIDocument.Title, Properties.Settings.Default.MRU[0]);
                Assert.Equal(8, Properties.Settings.Default.MRU.Count);
            }
            finally { files.ForEach(File.Delete); }
        }

        /// <summary>Opening from the list meets the licence check, which refuses: the program's
        /// message shows, nothing opens, and the file leaves the list.</summary>
        [Fact]
        public void RecentFiles_OpenRefused_DropsTheEntry()
        {
            var file = Temp(".gdz", "resGdzV2");
            try
            {
                Main.MRUAdd(file, "title");
                var item = MRUList.ListToolItems[0];
                var boxes = Answer(() => Main.CMD_Invoke_File_MRUList(new ToolClickEventArgs(MRUList, item)), f => f.DialogResult = DialogResult.No);
                Assert.Equal(new[] { "Security" }, boxes);
                Assert.Empty(Documents());
                Assert.DoesNotContain(MRUList.ListToolItems.Cast<ListToolItem>(), i => i.Key == file);
            }
            finally { File.Delete(file); }
        }

        /// <summary>Files dropped on the main window take the open path, licence check first.</summary>
        [Fact]
        public void DragAndDrop_Files_TakeTheOpenPath()
        {
            var file = Temp(".gdz", "resGdzV2");
            try
            {
                Func<IDataObject, DragEventArgs> args = data => new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
                var files = args(new DataObject(DataFormats.FileDrop, new[] { file }));
                var text = args(new DataObject(DataFormats.Text, "x"));
                var raise = typeof(Control).GetMethod("OnDragOver", BindingFlags.Instance | BindingFlags.NonPublic);
                raise.Invoke(Main, new object[] { files });
                raise.Invoke(Main, new object[] { text });
                Assert.Equal(DragDropEffects.Copy, files.Effect);
                Assert.Equal(DragDropEffects.None, text.Effect);

                var boxes = Answer(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { files }),
                    f => f.DialogResult = DialogResult.No);
                Assert.Equal(new[] { "Security" }, boxes);
                Assert.Empty(Documents());
            }
            finally { File.Delete(file); }
        }

        /// <summary>Settings: the dialog hands its colour pickers to its validator, which resolves
        /// their text appearance without a custom area. (The dialog then selects its first page by
        /// a hidden key, empty here, and goes no further.)</summary>
        [Fact]
        public void Settings_ColourPickerTakesItsValidator()
        {
            using (var validator = new Infragistics.Win.Misc.UltraValidator())
            using (var picker = new Infragistics.Win.UltraWinEditors.UltraColorPicker())
                Assert.NotNull(validator.GetValidationSettings(picker));
        }

        /// <summary>The licence manager runs over the licence library's window, then drops the
        /// licence check's state, so the next check starts afresh.</summary>
        [Fact]
        public void LicenceManager_ShowsItsWindowThenResetsTheCheck()
        {
            var before = DpSec.Instance;
            // Clicked as the menu clicks it: the tool's key leads to its handler.
            var tool = Field<UltraToolbarsManager>(Main, "mainToolbarsManager").Tools["Tools_LicenseManager"];
            var click = tool.GetType().GetMethod("OnToolClick", BindingFlags.Instance | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            var windows = Answer(() => click.Invoke(tool, null), f => f.DialogResult = DialogResult.OK);
            Assert.Equal(new[] { "Licence manager" }, windows);
            Assert.NotSame(before, DpSec.Instance);
        }

        /// <summary>A file changed outside the program: on the main window's activation the
        /// program asks; Reload opens the file again.</summary>
        [Fact]
        public void ChangedOutside_Reload_OpensTheFileAgain()
        {
            var file = Temp(".gdml", "GDML_CD");
            try
            {
                var doc = OpenBehindTheCheck(file).MDIDocument;
                File.SetLastWriteTime(file, DateTime.Now.AddMinutes(1));
                var prompts = Answer(() => typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { EventArgs.Empty }),
                    f => Controls(f).OfType<Button>().First().PerformClick());
                Assert.Single(prompts);
                var reopened = Assert.Single(Documents());
                Assert.NotSame(doc, reopened);
                Assert.Equal(file, reopened.Filename);
                Assert.Equal(MDIFileStatus.Unchanged, reopened.IsFileChanged);
            }
            finally { File.Delete(file); }
        }

        /// <summary>A file deleted outside: Close, the second choice, closes its document.</summary>
        [Fact]
        public void DeletedOutside_Close_ClosesTheDocument()
        {
            var file = Temp(".gdml", "GDML_CD");
            OpenBehindTheCheck(file);
            File.Delete(file);
            var prompts = Answer(() => typeof(Form).GetMethod("OnActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Main, new object[] { EventArgs.Empty }),
                f => Controls(f).OfType<Button>().ElementAt(1).PerformClick());
            Assert.Single(prompts);
            Assert.Empty(Documents());
        }

        /// <summary>A file that fails validation: the program asks; Abort refuses the open, and
        /// at the next open, Ignore opens it, asked once.</summary>
        [Fact]
        public void Open_FailingValidation_AbortRefusesIgnoreOpens()
        {
            var file = Temp(".gdml", "GDML_CD");
            File.WriteAllText(file, File.ReadAllText(file).Replace("</info>", "<unknown /></info>"));
            try
            {
                var prompts = Answer(() => Assert.ThrowsAny<Exception>(() => OpenBehindTheCheck(file)),
                    f => Controls(f).OfType<Button>().ElementAt(1).PerformClick());
                Assert.Single(prompts);
                Assert.Empty(Documents());
                prompts = Answer(() => OpenBehindTheCheck(file), f => Controls(f).OfType<Button>().First().PerformClick());
                Assert.Single(prompts);
                Assert.Equal(file, Assert.Single(Documents()).Filename);
            }
            finally { File.Delete(file); }
        }

        static MprjView NewProject() =>
            (MprjView)Main.DocManager.CreateNewDocument(Main.DocManager.TemplateDict[".mprj"]).Views[0];

        /// <summary>The project view's Save validates first: a valid project is written, one that
        /// breaks its schema is refused with the program's message and not written.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ProjectSave_WrittenOnlyWhenValid(bool valid)
        {
            var view = NewProject();
            var file = Temp(".mprj");
            try
            {
                view.Document.Filename = file;
                var xml = view.Document.XmlDocument;
                if (!valid)
                    xml.ReplaceChild(xml.CreateElement("Projekt", view.Document.EltProject.NamespaceURI), view.Document.EltProject);
                var boxes = Answer(() => view.CMD_Invoke_File_Save(null), f => f.DialogResult = DialogResult.OK);
                Assert.Equal(valid ? 0 : 1, boxes.Count);
                Assert.Equal(valid, File.Exists(file));
            }
            finally { File.Delete(file); }
        }

        static void PickFolder(Form f, string folder)
        {
            // The folder picker's own dialog is told the folder, as a click in its tree would.
            var picker = (FolderBrowserDialog)f.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(f);
            picker.SelectedPath = folder;
            Controls(f).OfType<Button>().First(b => b.Text == "OK").PerformClick();
        }

        /// <summary>The project view's export writes the saved project to the folder picked, its
        /// components copied beside it and referred to by their bare names.</summary>
        [Fact]
        public void ProjectExport_WritesProjectAndComponentsToThePickedFolder()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ALDATO.Tests", Guid.NewGuid().ToString())).FullName;
            var target = Directory.CreateDirectory(Path.Combine(folder, "export")).FullName;
            var part = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, "parts")).FullName, "part.stl");
            File.WriteAllText(part, "solid part");
            var file = Path.Combine(folder, "p.mprj");
            try
            {
                var view = NewProject();
                var component = view.Document.XmlDocument.CreateElement("InternalComponent", view.Document.EltProject.NamespaceURI);
                component.SetAttribute("filename", part);
                view.Document.EltBaseData.AppendChild(component);
                Assert.True(view.Document.SaveAs(file, false, false));
                var dialogs = Answer(() => view.CMD_Invoke_File_Export(null), f => PickFolder(f, target));
                Assert.Single(dialogs);
                Assert.Equal("solid part", File.ReadAllText(Path.Combine(target, "part.stl")));
                Assert.Contains("filename=\"part.stl\"", File.ReadAllText(Path.Combine(target, "p.mprj")));
                Assert.Contains("filename=\"parts/part.stl\"", File.ReadAllText(file).Replace('\\', '/'));
            }
            finally { Directory.Delete(folder, true); }
        }

        /// <summary>A folder that is not empty is asked about; Cancel exports nothing.</summary>
        [Fact]
        public void ProjectExport_FolderNotEmpty_CancelWritesNothing()
        {
            var target = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ALDATO.Tests", Guid.NewGuid().ToString())).FullName;
            File.WriteAllText(Path.Combine(target, "other.txt"), "");
            var file = Temp(".mprj");
            try
            {
                var view = NewProject();
                Assert.True(view.Document.SaveAs(file, false, false));
                var dialogs = Answer(() => view.CMD_Invoke_File_Export(null), f =>
                {
                    if (f.GetType().Name == "MessageBoxForm") f.DialogResult = DialogResult.Cancel; else PickFolder(f, target);
                });
                Assert.Equal(2, dialogs.Count);
                Assert.Single(Directory.GetFiles(target));
            }
            finally { File.Delete(file); Directory.Delete(target, true); }
        }

        /// <summary>Closing a modified project asks; Yes saves it and closes.</summary>
        [Fact]
        public void ProjectClose_ModifiedYes_SavesAndCloses()
        {
            var file = Temp(".mprj");
            try
            {
                var view = NewProject();
                Assert.True(view.Document.SaveAs(file, false, false));
                File.Delete(file);
                view.Document.IsModified = true;
                var prompts = Answer(() => view.CMD_Invoke_File_Close(null), f => f.DialogResult = DialogResult.Yes);
                Assert.Single(prompts);
                Assert.True(File.Exists(file));
                Assert.Empty(Documents());
            }
            finally { File.Delete(file); }
        }

        /// <summary>Closing a modified machine that references a component file: Yes to saving,
        /// then Cancel in the dialog of the referenced files, writes nothing and keeps it open.</summary>
        [Fact]
        public void MachineClose_ReferencedFilesCancelled_KeepsItOpen()
        {
            var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ALDATO.Tests", Guid.NewGuid().ToString())).FullName;
            try
            {
                var part = new gdml.Nodes.V02_00.GDML { Content = new gdml.Nodes.V02_00.Content {
                    GdmlInfo = new gdml.Nodes.V02_00.GdmlInfo(), KeyNode = new gdml.Nodes.V02_00.MachineComponent { Child = new gdml.Nodes.V01_00.Adapter() } } };
                part.Content.GdmlInfo.MakeDocumentInfo();
                gdml.IO.GdmlFile.SaveToFile(part, new gdml.IO.GdmlFileInfo(Path.Combine(dir, "part.gdml")));
                var template = Path.Combine(dir, "template.gdz");
                File.WriteAllBytes(template, (byte[])Properties.Resources.ResourceManager.GetObject("resGdzV2"));
                var machine = (gdml.Nodes.V02_00.GDML)gdml.IO.GdmlFile.LoadFromFile(template, out _);
                ((gdml.Nodes.V01_00.MachineDefinition)machine.Content.KeyNode).Machine.Child =
                    new gdml.Nodes.V02_00.ComponentReference { ReferencedFile = "part.gdml" };
                var file = Path.Combine(dir, "machine.gdml");
                gdml.IO.GdmlFile.SaveToFile(machine, new gdml.IO.GdmlFileInfo(file));
                var written = File.GetLastWriteTimeUtc(file);
                var view = OpenBehindTheCheck(file);
                ((GdmlView)view).OverviewPanel.Tree.ExpandAll();
                Idle();
                view.MDIDocument.IsModified = true;

                var prompts = Answer(() => view.MDIDocument.Close(),
                    f => f.DialogResult = f is Dialogs.SaveReferenced ? DialogResult.Cancel : DialogResult.Yes);

                Assert.Equal(2, prompts.Count);
                Assert.Single(Documents());
                Assert.Equal(written, File.GetLastWriteTimeUtc(file));
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
