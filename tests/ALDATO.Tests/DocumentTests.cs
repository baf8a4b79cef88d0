using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ALDATO.MDI;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace ALDATO.Tests
{
    /// <summary>
    /// The main window's document jobs, from behind the licence check: the calls the program makes
    /// once DpSec has answered, on the main window's own thread, with its views shown.
    /// </summary>
    public class DocumentTests : IDisposable, IClassFixture<DocumentTests.Window>
    {
        static MainForm main;
        static Thread thread;

        /// <summary>Ends the main window's thread once the class's tests are done.</summary>
        public class Window : IDisposable
        {
            public void Dispose()
            {
                if (main == null)
                    return;
                main.Invoke((MethodInvoker)(() => { main.Dispose(); Application.ExitThread(); }));
                thread.Join();
                main = null;
            }
        }

        /// <summary>Runs the action on the main window's thread, answering each modal window that
        /// opens meanwhile with <paramref name="answer"/>; gives the captions of those windows.</summary>
        static List<string> OnMain(Action action, DialogResult answer = DialogResult.Yes, string fileName = null)
        {
            if (main == null)
            {
                var ready = new ManualResetEvent(false);
                // The window's Load sets this scheme; set here first, its change notice would
                // reach controls other tests made on this thread, which waits below.
                Infragistics.Win.Office2007ColorTable.ColorScheme = Infragistics.Win.Office2007ColorScheme.Black;
                thread = new Thread(() =>
                {
                    // As the framework's own error dialog's Continue: a fault in a control's
                    // painting is written out and the window goes on.
                    Application.ThreadException += (s, e) => Console.WriteLine(e.Exception);
                    Program.mainForm = main = new MainForm();
                    main.Shown += (s, e) => ready.Set();
                    Application.Run(main);
                }) { IsBackground = true };
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                ready.WaitOne();
            }
            var captions = new List<string>();
            var seen = new HashSet<Form>();
            ExceptionDispatchInfo error = null;
            main.Invoke((MethodInvoker)(() =>
            {
                using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (var f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        {
                            // A file dialog's OK is its Save button, taking the name it offers;
                            // it is answered on the tick after it is first seen.
                            var save = Controls(f).OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Save");
                            if (answer == DialogResult.OK && save != null && seen.Add(f))
                                continue;
                            captions.Add(f.Text);
                            if (answer == DialogResult.OK && save != null)
                            {
                                if (fileName != null)
                                    Controls(f).OfType<ComboBox>().First(b => b.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
                                save.PerformClick();
                            }
                            else
                                f.DialogResult = answer;
                        }
                    };
                    timer.Start();
                    try { action(); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                }
            }));
            error?.Throw();
            return captions;
        }

        static IEnumerable<Control> Controls(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Controls(x)));

        static string Temp(string extension, byte[] content = null)
        {
            // A folder of its own: Mono's file dialog lists the folder on a worker thread, which
            // must be done before the dialog is answered and closed.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ALDATO.Tests")).FullName;
            var file = Path.Combine(folder, Guid.NewGuid() + extension);
            if (content != null)
                File.WriteAllBytes(file, content);
            return file;
        }

        static byte[] Res(string name) => (byte[])Properties.Resources.ResourceManager.GetObject(name);

        static MDIView Open(string file)
        {
            MDIView view = null;
            OnMain(() => main.DocManager.OpenDocument<MDIDocument, MDIView>(ref file, out MDIDocument doc, out view));
            return view;
        }

        static MDIDocument[] Documents() => main.DocManager.Templates.SelectMany(t => t.Documents).ToArray();

        public void Dispose()
        {
            if (main != null)
                OnMain(() => { foreach (var doc in Documents()) doc.ForceClose(); });
        }

        /// <summary>Each node of the "New" tree, as tree_Click goes on after the licence check.</summary>
        [Theory]
        [InlineData(".mprj", typeof(MprjView))]
        [InlineData(".gdml", typeof(GdmlView))]
        [InlineData(".gdz#resGdzV2", typeof(GdmlView))]
        [InlineData(".zip#resZipV2", typeof(GdmlView))]
        public void New_FromTheTree_ShowsItsView(string node, Type viewType)
        {
            MDIDocument doc = null;
            MDIView view = null;
            OnMain(() =>
            {
                string[] keys = node.Split('#');
                var template = main.DocManager.TemplateDict[keys[0]];
                if (keys.Length == 2)
                    main.DocManager.CreateDocumentFromTemplate(template, Res(keys[1]), out doc, out view, true);
                else
                    view = (doc = main.DocManager.CreateNewDocument(template))?.Views[0];
            });
            Assert.IsType(viewType, view);
            Assert.True(view.Visible);
            Assert.Same(main, view.MdiParent);
            Assert.Null(doc.Filename);
            Assert.DoesNotContain(":", doc.Title);
            Assert.False(doc.IsModified);
        }

        /// <summary>The wizard template runs its dialog and keeps no document, as it has no view.</summary>
        [Fact]
        public void New_MachineWizard_RunsItsDialogAndKeepsNoDocument()
        {
            MDIDocument doc = null;
            var dialogs = OnMain(() => doc = main.DocManager.CreateNewDocument(main.DocManager.TemplateDict[".mptpl"]), DialogResult.Cancel);
            Assert.NotEmpty(dialogs);
            Assert.Null(doc);
            Assert.Empty(main.DocManager.TemplateDict[".mptpl"].Documents);
        }

        /// <summary>Open (command line, recent files, drag and drop and the dialog's file all come
        /// here after the check): the template is picked by the extension, the view by the content.</summary>
        [Theory]
        [InlineData("resGdzV2", ".gdz", typeof(GdmlView))]
        [InlineData("GDML_CD", ".gdml", typeof(GdmlView_CD))]
        public void Open_File_ShowsItsView(string resource, string extension, Type viewType)
        {
            var file = Temp(extension, Res(resource));
            try
            {
                var view = Open(file);
                Assert.IsType(viewType, view);
                Assert.True(view.Visible);
                Assert.Equal(file, view.MDIDocument.Filename);
                Assert.Equal(extension, view.MDIDocument.DocumentTemplate.Extension);
            }
            finally { File.Delete(file); }
        }

        /// <summary>An entry inside an archive, as the open dialog's archive explorer gives it, opens
        /// through the .gdml template whatever the archive's extension.</summary>
        [Fact]
        public void Open_ArchiveEntry_OpensThroughTheGdmlTemplate()
        {
            var archive = Temp(".gdz", Res("resGdzV2"));
            try
            {
                string entry;
                using (var zip = new ZipFile(archive))
                    entry = zip.Cast<ZipEntry>().First(e => e.Name.EndsWith(".gdml")).Name;
                var view = Open(Path.Combine(archive, entry));
                Assert.IsType<GdmlView>(view);
                Assert.Equal(".gdml", view.MDIDocument.DocumentTemplate.Extension);
            }
            finally { File.Delete(archive); }
        }

        /// <summary>A machine opened as the whole archive is named after the archive and the entry
        /// it read, and Save writes back into that entry.</summary>
        [Fact]
        public void SaveMachineOpenedAsTheArchive_WritesItsEntryBack()
        {
            var archive = Temp(".gdz", Res("resGdzV2"));
            try
            {
                var doc = (GdmlDocument)Open(archive).MDIDocument;
                Assert.Equal(Path.GetFileNameWithoutExtension(archive) + ":Machine.gdml", doc.Title);
                OnMain(() =>
                {
                    ((gdml.Nodes.V01_00.MachineDefinition)doc.KeyNode).NodeName = "Edited";
                    doc.IsModified = true;
                    Assert.True(doc.Save());
                });
                var saved = (gdml.Nodes.V02_00.GDML)gdml.IO.GdmlFile.LoadFromFile(archive, out _);
                Assert.Equal("Edited", ((gdml.Nodes.V01_00.MachineDefinition)saved.Content.KeyNode).NodeName);
                using (var zip = new ZipFile(archive))
                    Assert.Equal("Machine.gdml", zip.Cast<ZipEntry>().Single(e => e.Name.EndsWith(".gdml")).Name);
            }
            finally { File.Delete(archive); }
        }

        /// <summary>A machine with no GDML view active (opened without one) still saves its file.</summary>
        [Fact]
        public void SaveMachineWithoutItsView_WritesTheFile()
        {
            var archive = Temp(".gdz", Res("resGdzV2"));
            try
            {
                OnMain(() =>
                {
                    var doc = (GdmlDocument)main.DocManager.TemplateDict[".gdz"].OpenExistingDocument(archive);
                    ((gdml.Nodes.V01_00.MachineDefinition)doc.KeyNode).NodeName = "Edited";
                    Assert.True(doc.Save());
                });
                var saved = (gdml.Nodes.V02_00.GDML)gdml.IO.GdmlFile.LoadFromFile(archive, out _);
                Assert.Equal("Edited", ((gdml.Nodes.V01_00.MachineDefinition)saved.Content.KeyNode).NodeName);
            }
            finally { File.Delete(archive); }
        }

        /// <summary>A file already open is brought to the front, not opened again.</summary>
        [Fact]
        public void Open_TheSameFileTwice_ActivatesTheOpenDocument()
        {
            var file = Temp(".gdz", Res("resGdzV2"));
            try
            {
                var first = Open(file);
                var second = Open(file);
                Assert.Same(first, second);
                Assert.Single(Documents());
            }
            finally { File.Delete(file); }
        }

        /// <summary>An unknown extension is refused by the document manager.</summary>
        [Fact]
        public void Open_UnknownExtension_Throws()
        {
            var file = Temp(".txt", new byte[] { 32 });
            try
            {
                Assert.Throws<InvalidOperationException>(() => Open(file));
                Assert.Empty(Documents());
            }
            finally { File.Delete(file); }
        }

        /// <summary>Save writes the file under the document's name; it opens again in its view.</summary>
        [Theory]
        [InlineData(".gdz#resGdzV2", ".gdz", typeof(GdmlView))]
        [InlineData(".mprj", ".mprj", typeof(MprjView))]
        public void SaveAs_ThenReopen_ShowsItsView(string node, string extension, Type viewType)
        {
            var file = Temp(extension);
            try
            {
                OnMain(() =>
                {
                    string[] keys = node.Split('#');
                    var template = main.DocManager.TemplateDict[keys[0]];
                    MDIDocument doc;
                    if (keys.Length == 2)
                        main.DocManager.CreateDocumentFromTemplate(template, Res(keys[1]), out doc, out MDIView view, true);
                    else
                        doc = main.DocManager.CreateNewDocument(template);
                    doc.IsModified = true;
                    Assert.True(doc.SaveAs(file, false, false));
                    Assert.False(doc.IsModified);
                    Assert.Equal(file, doc.Filename);
                    doc.Close();
                });
                Assert.Empty(Documents());
                Assert.IsType(viewType, Open(file));
            }
            finally { File.Delete(file); }
        }

        /// <summary>Save As: the extension of the name chosen in the dialog picks the document's template.</summary>
        [Fact]
        public void SaveAs_ChosenExtension_PicksItsTemplate()
        {
            var file = Temp(".gdz", Res("resGdzV2"));
            var target = Temp(".zip");
            try
            {
                var doc = Open(file).MDIDocument;
                var dialogs = OnMain(() => Assert.True(doc.SaveAs(target, true, false)), DialogResult.OK);
                Assert.NotEmpty(dialogs);
                Assert.True(File.Exists(target));
                Assert.Equal(".zip", doc.DocumentTemplate.Extension);
            }
            finally { File.Delete(file); File.Delete(target); }
        }

        /// <summary>A new controller from a project: written where the dialog says, linked to the
        /// project, and it opens in the controller view.</summary>
        [Fact]
        public void NewController_FromAProject_IsWrittenAndLinked()
        {
            var target = Temp(".gdml");
            try
            {
                MprjDocument project = null;
                OnMain(() => project = (MprjDocument)main.DocManager.CreateNewDocument(main.DocManager.TemplateDict[".mprj"]));
                OnMain(() => project.CreateNewController(), DialogResult.OK, target);
                Assert.True(File.Exists(target));
                Assert.Equal(target, project.EltController.GetAttribute("filename"));
                Assert.IsType<GdmlView_CD>(Open(target));
            }
            finally { File.Delete(target); }
        }

        /// <summary>Save a copy writes the copy and leaves the document under its own name, still modified.</summary>
        [Fact]
        public void SaveCopy_KeepsTheDocumentsName()
        {
            var file = Temp(".gdz", Res("resGdzV2"));
            var copy = Temp(".gdz");
            try
            {
                var view = Open(file);
                var doc = view.MDIDocument;
                OnMain(() =>
                {
                    doc.IsModified = true;
                    doc.SaveAs(copy, false, true);
                });
                Assert.True(File.Exists(copy));
                Assert.Equal(file, doc.Filename);
                Assert.True(doc.IsModified);
            }
            finally { File.Delete(file); File.Delete(copy); }
        }

        /// <summary>Closing a modified document asks; No closes it unsaved, Cancel keeps it open.</summary>
        [Theory]
        [InlineData(DialogResult.No, 0)]
        [InlineData(DialogResult.Cancel, 1)]
        public void Close_Modified_FollowsThePromptsAnswer(DialogResult answer, int documentsLeft)
        {
            var file = Temp(".gdz", Res("resGdzV2"));
            try
            {
                var view = Open(file);
                var written = File.GetLastWriteTimeUtc(file);
                var prompts = OnMain(() =>
                {
                    view.MDIDocument.IsModified = true;
                    view.MDIDocument.Close();
                }, answer);
                Assert.Single(prompts);
                Assert.Equal(documentsLeft, Documents().Length);
                Assert.Equal(written, File.GetLastWriteTimeUtc(file));
            }
            finally { File.Delete(file); }
        }

        /// <summary>New window: a second view of the active document, both numbered in their titles.</summary>
        [Fact]
        public void NewWindow_AddsANumberedSecondView()
        {
            var file = Temp(".gdz", Res("resGdzV2"));
            try
            {
                var view = Open(file);
                OnMain(() => main.CMD_Invoke_Windows_New_Window(null));
                var views = view.MDIDocument.Views;
                Assert.Equal(2, views.Count);
                Assert.IsType<GdmlView>(views[1]);
                Assert.EndsWith(" : 1", views[0].Text);
                Assert.EndsWith(" : 2", views[1].Text);
            }
            finally { File.Delete(file); }
        }

        /// <summary>The licence check stands in front of open: it refuses, the program's own message
        /// asks to start the licence manager, Yes queues it, and no document opens.</summary>
        [Fact]
        public void Open_LicenceRefused_OffersTheLicenceManager()
        {
            var file = Temp(".gdz", Res("resGdzV2"));
            try
            {
                MDIView view = null;
                Program.CancelAllUpdateActions();
                var boxes = OnMain(() =>
                {
                    view = main.OpenDocument(ref file);
                    Assert.True(Program.UpdateNeeded(UpdateActions.StartDptSecManager));
                    Program.CancelAllUpdateActions();
                }, DialogResult.Yes);
                Assert.Equal(new[] { "Security" }, boxes);
                Assert.Null(view);
                Assert.Empty(Documents());
            }
            finally { File.Delete(file); }
        }

        /// <summary>Closing a document's only view closes the document once.</summary>
        [Fact]
        public void Close_LastView_ClosesTheDocumentOnce()
        {
            var file = Temp(".gdz", Res("resGdzV2"));
            try
            {
                var doc = Open(file).MDIDocument;
                var closed = 0;
                OnMain(() =>
                {
                    doc.Closed += (s, e) => closed++;
                    doc.Close();
                });
                Assert.Equal(1, closed);
                Assert.Empty(Documents());
            }
            finally { File.Delete(file); }
        }
    }
}
