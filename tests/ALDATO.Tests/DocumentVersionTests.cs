using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALDATO.MDI;
using gdml.IO;
using gdml.Nodes;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;
using static ALDATO.Tests.MainWindow;
using V2 = gdml.Nodes.V02_00;

namespace ALDATO.Tests
{
    /// <summary>
    /// Documents of other kinds, from behind the licence check: version-1 machines, a controller
    /// inside an archive, and encrypted documents, through the main window's document manager.
    /// </summary>
    public class DocumentVersionTests : IClassFixture<MainWindow>
    {
        static DocumentManager Manager() => Get().DocManager;

        static MDIDocument[] Documents() => Manager().Templates.SelectMany(t => t.Documents).ToArray();

        static string Folder() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        static MDIView Open(string file)
        {
            Manager().OpenDocument(ref file, out MDIDocument doc, out MDIView view);
            doc.ActiveView = view;
            Application.DoEvents();
            Program.Application_Idle(null, EventArgs.Empty);
            return view;
        }

        /// <summary>An archive holding the controller template as its one entry; gives the entry's path.</summary>
        static string ControllerInArchive(out string archive)
        {
            var folder = Folder();
            var file = Path.Combine(folder, "template.gdml");
            File.WriteAllBytes(file, Properties.Resources.GDML_CD);
            archive = Path.Combine(folder, "controllers.gdz");
            using (var fs = File.Create(archive))
                GdmlFile.SaveToStream(new Dictionary<string, __Node> { { "ctrl.gdml", GdmlFile.LoadFromFile(file, out _) } }, fs);
            return Path.Combine(archive, "ctrl.gdml");
        }

        /// <summary>The "New" tree's version-1 node: the machine opens in the machine view.</summary>
        [Fact]
        public void NewVersion1_FromTheTree_ShowsTheMachineView()
        {
            var manager = Manager();
            manager.CreateDocumentFromTemplate(manager.TemplateDict[".gdml"], Properties.Resources.resGdmlV1, out MDIDocument doc, out MDIView view, true);
            var gdmlView = Assert.IsType<GdmlView>(view);
            Assert.IsType<GdmlDocument_V01_00>(doc);
            Assert.IsType<TreeNodes.V01_00.TN_MachineDefinition>(gdmlView.TreeNode.Children.Single());
            Assert.Contains(doc, Documents());
        }

        /// <summary>Save a copy of a version-1 machine: Yes converts the copy to version 2, No
        /// writes version 1; the document stays under its own name.</summary>
        [Theory]
        [InlineData(DialogResult.Yes, GdmlVersion.V02_00)]
        [InlineData(DialogResult.No, GdmlVersion.V01_00)]
        public void SaveCopyVersion1_AsksWhetherToConvert(DialogResult answer, GdmlVersion written)
        {
            var file = Path.Combine(Folder(), "machine.gdml");
            var copy = Path.ChangeExtension(file, ".copy.gdml");
            File.WriteAllBytes(file, Properties.Resources.resGdmlV1);
            var doc = Open(file).MDIDocument;
            var asked = new List<string>();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        asked.Add(box.Text);
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                doc.SaveAs(copy, false, true);
            }
            Assert.Single(asked);
            var saved = GdmlFile.LoadFromFile(copy, out GdmlVersion version);
            Assert.Equal(written, version);
            Assert.IsAssignableFrom<gdml.Nodes.V01_00.MachineDefinition>(written == GdmlVersion.V02_00
                ? ((V2.GDML)saved).Content.KeyNode : ((gdml.Nodes.V01_00.GDML)saved).MachineDefinition);
            Assert.Equal(file, doc.Filename);
            Assert.IsType<GdmlDocument_V01_00>(doc);
        }

        /// <summary>A controller inside an archive, picked by its entry (as the archive explorer
        /// gives it) or as the archive itself (recent files, a controller saved as .gdz), opens as a
        /// controller document in the controller view, named after the archive.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void OpenControllerInArchive_ShowsTheControllerView(bool byEntry)
        {
            var entry = ControllerInArchive(out string archive);
            var file = byEntry ? entry : archive;
            var view = Open(file);
            Assert.IsType<GdmlView_CD>(view);
            Assert.IsType<GdmlDocument_CD>(view.MDIDocument);
            Assert.Equal(file, view.MDIDocument.Filename);
            Assert.Equal("controllers", view.MDIDocument.Title);
        }

        /// <summary>Save writes the controller back into its entry of the archive.</summary>
        [Fact]
        public void SaveControllerInArchive_WritesTheEntryBack()
        {
            var entry = ControllerInArchive(out string archive);
            var doc = (GdmlDocument_CD)Open(entry).MDIDocument;
            int channels = doc.ControllerDefinition.ChannelData.Channels.Count;
            doc.ControllerDefinition.ChannelData.Channels.Add(new gdml.Nodes.V01_00.Channel());
            doc.IsModified = true;
            Assert.True(doc.Save());
            Assert.False(doc.IsModified);
            var saved = (V2.GDML)GdmlFile.LoadFromFile(entry, out _);
            Assert.Equal(channels + 1, ((V2.ControllerDefinition)saved.Content.KeyNode).ChannelData.Channels.Count);
            using (var zip = new ZipFile(archive))
                Assert.Equal("ctrl.gdml", zip.Cast<ZipEntry>().Single().Name);
        }

        /// <summary>An encrypted document: its header's key node picks the document class, the
        /// library reads no encrypted body, and the open is refused with the program's message,
        /// adding no document.</summary>
        [Theory]
        [InlineData(V2.KeyNode.MachineDefinition, typeof(GdmlDocument_V02_00))]
        [InlineData(V2.KeyNode.ControllerDefinition, typeof(GdmlDocument_CD))]
        public void OpenEncrypted_PicksByKeyNodeAndIsRefused(string keyNode, Type documentType)
        {
            var file = Path.Combine(Folder(), "encrypted.gdml");
            File.WriteAllText(file, "<gdml schemaVersion=\"2.0\"><info><documentInfo><DocumentInfo keyNode=\"" + keyNode +
                "\" /></documentInfo><xs:simpleContent xmlns:xs=\"http://www.w3.org/2001/XMLSchema\">AAAA</xs:simpleContent></info></gdml>");
            var template = Manager().TemplateDict[".gdml"];
            int open = Documents().Length;
            DetermineFileTypeEventArgs picked = null;
            EventHandler<DetermineFileTypeEventArgs> seen = (s, e) => picked = e;
            template.DetermineFileType += seen;
            try
            {
                var ex = Assert.Throws<ApplicationException>(() => Manager().OpenDocument(ref file, out MDIDocument doc, out MDIView view));
                Assert.StartsWith(Properties.Resources.PROMPT_FailedToOpenDocument, ex.Message);
                Assert.Contains(Properties.Resources.PROMPT_UnknownFileType, ex.Message);
            }
            finally { template.DetermineFileType -= seen; }
            Assert.True(picked.IsEncrypted);
            Assert.IsType(documentType, picked.Document);
            Assert.Equal(open, Documents().Length);
        }
    }
}
