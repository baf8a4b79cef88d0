/*
 * Checks parts of the program that need no window. The static update-action queue is tested as
 * flags are added, asked about and cancelled, one at a time or all together. Plug-in loading from
 * the test's base folder is tested through both the dictionary and the list it fills. Each
 * embedded template is written to a temporary file and read back through gdml's loader, which
 * reports the file's version and its root.
 */
using System;
using System.IO;
using System.Linq;
using ALDATO.PluginDefs;
using gdml.IO;
using Xunit;
using V1 = gdml.Nodes.V01_00;
using V2 = gdml.Nodes.V02_00;

namespace ALDATO.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void UpdateQueue_AddAskCancel()
        {
            // The queue is static, so it is cleared first; otherwise flags set by earlier code
            // would change the result.
            Program.CancelAllUpdateActions();
            Program.AddUpdateActions(UpdateActions.FullRedraw | UpdateActions.Navigation);
            Assert.True(Program.UpdateNeeded(UpdateActions.FullRedraw));
            // Cancelling one flag leaves the other flag of the same add in place, as the
            // Navigation check below shows.
            Program.CancelUpdateAction(UpdateActions.FullRedraw);
            Assert.False(Program.UpdateNeeded(UpdateActions.FullRedraw));
            Assert.True(Program.UpdateNeeded(UpdateActions.Navigation));
            Program.CancelAllUpdateActions();
            Assert.Equal(UpdateActions.None, Program.UpdateActions);
        }

        [Fact]
        public void LoadPlugins_FindsTheCustomDataPluginBesideTheProgram()
        {
            Program.LoadPlugins(AppDomain.CurrentDomain.BaseDirectory, IntPtr.Zero);
            // The plug-in found under the "ESPRIT" key must be the same instance that the list
            // holds.
            Assert.True(Program.pluginsDict.TryGetValue("ESPRIT", out ICustomDataPlugin plugin));
            Assert.Contains(plugin, Program.pluginsList);
        }

        /// <summary>The "New" tree's templates load through gdml with the key node their documents read.</summary>
        [Theory]
        [InlineData("GDML_CD", ".gdml", typeof(V2.ControllerDefinition))]
        [InlineData("resZipV2", ".zip", typeof(V2.MachineDefinition))]
        [InlineData("resGdzV2", ".gdz", typeof(V2.MachineDefinition))]
        public void Templates_LoadWithTheirKeyNode(string resource, string extension, Type keyNode)
        {
            // A GUID file name keeps runs apart, and the extension comes from the theory row.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            File.WriteAllBytes(file, (byte[])Properties.Resources.ResourceManager.GetObject(resource));
            try
            {
                // The version comes back through the out parameter, and a V2 root reaches its key
                // node through Content.
                var gdml = GdmlFile.LoadFromFile(file, out GdmlVersion version) as V2.GDML;
                Assert.Equal(GdmlVersion.V02_00, version);
                Assert.IsType(keyNode, gdml.Content.KeyNode);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void TemplateV1_LoadsItsMachine()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gdml");
            File.WriteAllBytes(file, Properties.Resources.resGdmlV1);
            try
            {
                // A V1 root holds its machine definition directly rather than under a content
                // node.
                var gdml = GdmlFile.LoadFromFile(file, out GdmlVersion version) as V1.GDML;
                Assert.Equal(GdmlVersion.V01_00, version);
                Assert.IsType<V1.MachineDefinition>(gdml.MachineDefinition);
            }
            finally { File.Delete(file); }
        }
    }
}
