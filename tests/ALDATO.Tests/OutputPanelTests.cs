using ALDATO.Document_Panels;
using ALDATO.PluginDefs;
using Xunit;

namespace ALDATO.Tests
{
    public class OutputPanelTests
    {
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
