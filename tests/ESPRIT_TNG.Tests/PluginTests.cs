/*
 * Exercises the ESPRIT plugin on three paths. CreateNew writes custom data into a project's
 * CustomData element and ReadData reads it back. The validation visitor marks data with no turrets
 * or EDM as an error. The ImportSettings form merges imported settings into existing ones when it
 * is closed with OK. LinePanel gives the visitor an output panel that only builds message lines
 * under their parents.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using ALDATO.PluginDefs;
using ESPRIT_TNG.UI;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using Xunit;

namespace ESPRIT_TNG.Tests
{
    public class PluginTests
    {
        /// <summary>The output panel's part the validation calls: each message becomes a line under its parent.</summary>
        private class LinePanel : IOutputPanel
        {
            public MessageLine AddMessage(string tag, ISelectItem selectItem, MessageLine parent, MessageType messageType, object node1, object node2, string message, params object[] args)
            {
                var line = new MessageLine(this, tag, selectItem, messageType, node1, node2, message, args);
                parent.Add(line);
                return line;
            }
            /// <summary>
            /// Members beyond the first AddMessage throw NotSupportedException, so the test fails
            /// if the validation calls one of them.
            /// </summary>
            public MessageLine AddMessage(string tag, MessageLine parent, MessageType messageType, string message, string aliasName, string nodeName) { throw new NotSupportedException(); }
            public void AddMessage(MessageLine parent, MessageLine line) { throw new NotSupportedException(); }
            public void RemoveMessagesByTag(string tag) { throw new NotSupportedException(); }
            public MessageLine GetMessageLine(string tag, MessageType? messageType = null, string message = null, params object[] args) { throw new NotSupportedException(); }
            public void Clear() { }
            public void OnStructureChanged() { }
            public string GetTextEditor() { return string.Empty; }
            public void SetDocumentModified() { }
        }

        [Fact]
        public void CreateNew_PutsDataInTheProjectElement_ReadDataReadsItBack()
        {
            var doc = new XmlDocument();
            // The CustomData element sits in the project namespace with plugin set to ESPRIT;
            // element below is that element, not the Project root.
            doc.LoadXml("<Project xmlns='" + EspritTNGPlugin.NSProject + "'><CustomData plugin='ESPRIT' /></Project>");
            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            var element = (XmlElement)doc.DocumentElement.FirstChild;
            var plugin = new EspritTNGPlugin();

            // CreateNew returns a Data and leaves a child element in CustomData.NS inside element,
            // which ReadData then parses back at the current version.
            Assert.IsType<Data>(plugin.CreateNew(element, nsmgr, null));
            Assert.Equal(CustomData.NS, element.FirstChild.NamespaceURI);

            var read = Assert.IsType<Data>(plugin.ReadData(element, nsmgr));
            Assert.Equal(CustomData.CurrentVersion, read.Version);
        }

        [Fact]
        public void Validation_DataWithoutTurretsOrEdm_IsAnError()
        {
            var panel = new LinePanel();
            // The root line starts as Success, so ending as Error shows the visitor's findings
            // raised it.
            var root = new MessageLine(panel, MessageLine.tagProjectValidation, null, MessageType.Success, null, null, "");
            new DataValidationVisitor(panel, root, null, null, null).Visit(new Data());
            Assert.Equal(MessageType.Error, root.MessageType);
        }

        [Fact]
        public void ImportSettings_Ok_AddsNewAndOverwritesSameKey()
        {
            // Builds settings of one owner O holding one category C with the given keys.
            CustomSettings Settings(params string[] keys)
            {
                var category = new Category { Name = "C" };
                foreach (var key in keys) category.Add(new CustomSetting { Key = key });
                var owner = new Owner { Name = "O" };
                owner.Add(category);
                var settings = new CustomSettings();
                settings.Add(owner);
                return settings;
            }
            var old = Settings("A");
            using (var form = new ImportSettings(old, Settings("A", "B")))
            {
                form.Show();
                // Pumps the message loop for about a second (100 passes of 10 ms) so the shown
                // form finishes loading before it is closed.
                for (int i = 0; i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
                // Closing with OK applies the import; old then holds A once and the new B in its
                // single owner and category.
                form.DialogResult = DialogResult.OK;
                form.Close();
            }
            var keys = old.Single().Single().Select(s => s.Key).OrderBy(k => k).ToArray();
            Assert.Equal(new[] { "A", "B" }, keys);
        }
    }
}
