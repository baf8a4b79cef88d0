using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using ALDATO.Document_Panels;
using ALDATO.PluginDefs;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    public class OutputPanelTests : IClassFixture<MainWindow>
    {
        /// <summary>After a verify each line of the output panel keeps to its row: the verdict's
        /// two lines are drawn on its one row, none cut at the edges of the rows.</summary>
        [Fact]
        public void AfterAVerify_EachLineKeepsToItsRow()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var tool = Field<UltraToolbarsManager>(view, "gdmlViewToolbarsManager").Tools["VerifyMachine"];
            Modal(() => view.GetType().GetMethod("viewToolbarsManager_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(view, new object[] { null, new ToolClickEventArgs(tool, null) }));
            var panel = view.Document.OutputPanel;
            var tree = Field<TreeViewAdv>(panel, "treeView");
            panel.Size = new Size(600, 200);
            panel.CreateControl();
            tree.ExpandAll();
            var rows = Enumerable.Range(0, tree.Height).GroupBy(y => tree.GetNodeControlInfoAt(new Point(1, y)).Node).Where(g => g.Key != null).ToList();
            Assert.Equal(panel.MessageCount, rows.Count);
            using (var bitmap = new Bitmap(tree.Width, tree.Height))
            {
                tree.DrawToBitmap(bitmap, new Rectangle(Point.Empty, tree.Size));
                foreach (var row in rows)
                {
                    var message = Enumerable.Range(0, tree.Width).Where(x => (tree.GetNodeControlInfoAt(new Point(x, (int)row.Average())).Control as BindableControl)?.DataPropertyName == "Message");
                    foreach (int y in new[] { row.Min(), row.Max() })
                        Assert.DoesNotContain(message, x => bitmap.GetPixel(x, y).GetBrightness() < 0.5f);
                }
            }
        }

        /// <summary>
        /// A collision stands under the collisions group by the tag of its pair, which replaces it
        /// when the axis moves again and removes it when the pair is added to the obstacles.
        /// </summary>
        [Fact]
        public void CollisionLine_RemovedByItsPairTagUnderItsGroup()
        {
            using (var panel = new OutputPanel { AutoActivate = false })
            {
                var group = panel.GetMessageLine(MessageLine.tagCollisions, MessageType.Error, "collisions");
                var line = panel.AddMessage("1_2", null, group, MessageType.Error, "a", "b", "collision at {0}", 1.5);
                panel.AddMessage("1_3", null, group, MessageType.Error, "a", "c", "collision");
                Assert.Same(group, line.Parent);
                Assert.Equal(3, panel.MessageCount);

                panel.RemoveMessagesByTag("1_2");

                Assert.Equal(2, panel.MessageCount);
                Assert.False(group.Contains(line));
                Assert.True(panel.HasErrors);
            }
        }
    }
}
