/*
 * Each test drives one view command the way the toolbar would. It looks up the tool by key on the
 * view's toolbars manager field, then calls the view's non-public click handler by reflection.
 * Views come from the MainWindow fixture's `New` with a template key. Each test builds its own
 * document, so nothing carries over between tests. `Modal` wraps every click and returns the
 * windows the command opened, so a test can check which dialog appeared or that it appeared once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.Dialogs;
using ALDATO.MDI;
using BrateTor.SimNCApiBasics;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The commands of the views, each clicked through its view's own tool-click handler under the
    /// key its designer gives it. The documents are made from the "New" tree's templates the way
    /// the main window makes them once the licence check has let it through.
    /// </summary>
    public class ViewCommandTests : IClassFixture<MainWindow>
    {
        /// <summary>Clicks the tool as the toolbar does; modal windows it opens are closed and returned.</summary>
        static List<Form> Click(MDIView view, string managerField, string handler, string key)
        {
            // `Field` reads the manager from the view's field named `managerField`, and the tool
            // is taken from it by the designer's key.
            var tool = Field<UltraToolbarsManager>(view, managerField).Tools[key];
            // The handler receives a null sender and event args carrying the real tool, so it
            // branches on the same tool a user click would give.
            return Modal(() => view.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { null, new ToolClickEventArgs(tool, null) }));
        }

        /// <summary>
        /// The machine view's manager field and handler names, so its tests only pass the tool key.
        /// </summary>
        static List<Form> Click(GdmlView view, string key) => Click(view, "gdmlViewToolbarsManager", "viewToolbarsManager_ToolClick", key);

        [Fact]
        public void StandardView_Top_LooksDownTheZAxis()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            Click(view, "Top");
            // The look-at distance is read out but not checked; only the direction and up vector
            // matter here.
            view.gdmlPanel.Camera.GetLookAt(out SVector3 dir, out SVector3 up, out double dist);
            Assert.Equal(SVector3.Z_AXIS_NEG, dir);
            Assert.Equal(SVector3.Y_AXIS_POS, up);
        }

        [Fact]
        public void Perspective_TurnsTheCameraToPerspective()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            // Forcing the non-perspective view first means the assertion shows the click's effect
            // rather than the camera's default.
            view.gdmlPanel.Camera.SetView(false);
            Click(view, "Perspective");
            view.gdmlPanel.Camera.GetView(out bool persp);
            Assert.True(persp);
        }

        [Fact]
        public void FileInfo_ShowsTheDocumentsInfo()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            // `Assert.Single` also fails if the command opened no window or more than one.
            Assert.IsType<FileInfoDialog>(Assert.Single(Click(view, "FileInfo")));
        }

        [Fact]
        public void VerifyMachine_GivesTheDocumentAVerdict()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            Click(view, "VerifyMachine");
            // Any verdict other than `Unknown` passes, whether the machine verified or not.
            Assert.NotEqual(VerificationState.Unknown, ((GdmlDocument)view.Document).VerificationState);
        }

        [Fact]
        public void Delete_ThenUndoAndRedo_TakeTheNodeOutPutItBackAndOutAgain()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            // The machine node is taken before deleting so its `Child` can be watched through
            // delete, undo and redo.
            var machine = ((gdml.Nodes.V01_00.MachineDefinition)view.Document.KeyNode).Machine;
            var tree = view.OverviewPanel.Tree;
            // Finds the tree entry that wraps the document's key node, which is the parent the
            // adapter is added under.
            var definition = tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.TN>().First(t => t.GdmlNode == view.Document.KeyNode);
            definition.AddChild(new gdml.Nodes.V01_00.Adapter());
            // Letting pending work run first lets the tree show the new adapter node before it is
            // searched for and selected.
            Idle();
            tree.SelectedNode = tree.AllNodes.First(n => (n.Tag as TreeNodes.TN)?.GdmlNode is gdml.Nodes.V01_00.Adapter);

            Click(view, "Edit_Delete");
            Assert.Null(machine.Child);
            Click(view, "Edit_Undo");
            Assert.IsType<gdml.Nodes.V01_00.Adapter>(machine.Child);
            Click(view, "Edit_Redo");
            Assert.Null(machine.Child);
        }

        /// <summary>
        /// The controller view keeps its manager and handler under other names, so it has its own
        /// overload.
        /// </summary>
        static List<Form> Click(GdmlView_CD view, string key) => Click(view, "gdmlViewCDToolbarsManager", "gdmlViewToolbarsManager_ToolClick", key);

        /// <summary>The controller view: undo of a deleted tool puts it back in the tool data map.</summary>
        [Fact]
        public void ControllerDeleteTool_ThenUndo_PutsTheToolBack()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var map = view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.V01_00.TN_ToolDataMap>().First();
            var tools = ((gdml.Nodes.V01_00.ToolDataMap)map.GdmlNode).Tools;
            // `InsertItem` returns the new tree entry; its `GdmlNode` is the tool object that undo
            // is expected to restore.
            var tool = map.InsertItem(typeof(gdml.Nodes.V01_00.CtrlTool1)).GdmlNode;

            map.RemoveChild(tool);               // as Edit/Delete does
            Assert.Empty(tools);
            Click(view, "Edit_Undo");
            // `Assert.Same` requires the very instance removed to come back, not an equal copy.
            Assert.Same(tool, Assert.Single(tools));
        }

        [Fact]
        public void ControllerLoadExampleMachine_AsksForTheMachineFile()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            // The only check is that exactly one window opens; its type is not checked.
            Assert.Single(Click(view, "LoadExampleMachine"));
        }
    }
}
