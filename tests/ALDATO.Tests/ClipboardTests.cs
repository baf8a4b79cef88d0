/*
 * Drives cut, copy, paste and undo on a new machine view and then checks the gdml node tree. Each
 * tool is clicked by invoking the view's private tool-click handler with the tool found by its
 * key. WithMagazine builds the starting state: a magazine added under the machine definition
 * through its tree node and selected in the overview tree before any tool is clicked. Tn and
 * Select find tree entries by matching the gdml node each TN wraps.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.MDI;
using ALDATO.TreeNodes;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// Cut, copy and paste of the machine view's tree, clicked through the view's own tool-click
    /// handler on a document made from the "New" tree's template, as the main window makes it
    /// once the licence check has let it through.
    /// </summary>
    public class ClipboardTests : IClassFixture<MainWindow>
    {
        static void Click(GdmlView view, string key)
        {
            // Reflection reaches the private toolbars manager. The handler is given a null sender
            // and only the tool in the event args.
            var tool = ((UltraToolbarsManager)typeof(GdmlView).GetField("gdmlViewToolbarsManager", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(view)).Tools[key];
            // Unwrapping TargetInvocationException rethrows the handler's own exception, so a test
            // sees that instead of the reflection wrapper.
            try
            {
                typeof(GdmlView).GetMethod("viewToolbarsManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(view, new object[] { null, new ToolClickEventArgs(tool, null) });
            }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
            // Idle runs after every click, before the test reads the tree.
            Idle();
        }

        /// <summary>Opens a machine view whose machine holds one magazine, and selects it.</summary>
        static GdmlView WithMagazine(out Machine machine, out Magazine magazine)
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            machine = ((MachineDefinition)view.Document.KeyNode).Machine;
            var definition = Tn(view, view.Document.KeyNode);
            // The magazine is added through the definition's tree node rather than set on the
            // machine directly; the cut test later finds it as machine.Child.
            definition.AddChild(magazine = new Magazine());
            Idle();
            Select(view, magazine);
            return view;
        }

        /// <summary>
        /// First throws when no entry wraps the node, which fails the test at once.
        /// </summary>
        static TN Tn(GdmlView view, object node) =>
            view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).OfType<TN>().First(t => t.GdmlNode == node);

        static void Select(GdmlView view, object node) =>
            view.OverviewPanel.Tree.SelectedNode = view.OverviewPanel.Tree.AllNodes.First(n => (n.Tag as TN)?.GdmlNode == node);

        [Fact]
        public void CopyAndPaste_PutACopyOfTheNodeUnderTheTarget_AndUndoTakesItOut()
        {
            var view = WithMagazine(out var machine, out var magazine);
            magazine.NodeName = "A1";
            Click(view, "Edit_Copy");
            Click(view, "Edit_Paste");

            // With the magazine still selected, paste puts the copy under it: a single separate
            // object that keeps the name "A1".
            var copy = Assert.Single(magazine.Children);
            Assert.NotSame(magazine, copy);
            Assert.Equal("A1", copy.NodeName);
            // Undo takes the pasted copy out again, leaving the magazine with no children.
            Click(view, "Edit_Undo");
            Assert.Empty(magazine.Children);
        }

        [Fact]
        public void Cut_TakesTheNodeOut_PasteBringsItBack_AndUndoOfThePasteTakesItOutAgain()
        {
            var view = WithMagazine(out var machine, out var magazine);
            // Cut empties machine.Child. The definition is then selected as the paste target,
            // paste restores a Magazine there, and undo of that paste removes it again.
            Click(view, "Edit_Cut");
            Assert.Null(machine.Child);

            Select(view, view.Document.KeyNode);
            Click(view, "Edit_Paste");
            Assert.IsType<Magazine>(machine.Child);
            Click(view, "Edit_Undo");
            Assert.Null(machine.Child);
        }
    }
}
