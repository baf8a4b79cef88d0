using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Xunit;
using static ALDATO.Tests.MainWindow;
using V1 = gdml.Nodes.V01_00;

namespace ALDATO.Tests
{
    /// <summary>The configuration panel's collision data tab, on a machine view from just behind
    /// the licence check.</summary>
    public class CollisionDataTests : IClassFixture<MainWindow>
    {
        /// <summary>In the remove mode the calculate button runs the permanent-collision
        /// calculation behind its busy indicator; the engine stand-in finds no colliding pairs, so
        /// the configuration's obstacle pair, kept as the replace box is unchecked, comes back
        /// alone.</summary>
        [Fact]
        public void CalcPermanentCollisions_RunsBehindTheBusyIndicator_KeepingTheObstacles()
        {
            var view = New<GdmlView>(".gdz#resGdzV2", true);
            var doc = view.Document;
            var md = (V1.MachineDefinition)doc.KeyNode;
            var configuration = new V1.Configuration { ConfigurationName = "C1" };
            (md.MachineData ??= new V1.MachineData()).Configuration.Add(configuration);
            var pair = new V1.ObstaclePair { FirstNodeName = "A", SecondNodeName = "B" };
            configuration.CollisionData.Obstacles.Add(pair);
            doc.SelectedConfiguration = configuration;
            var panel = doc.ConfigurationPanel;
            panel.UpdateConfigurationPanel();
            var tabs = Field<UltraTabControl>(panel, "configTab");
            tabs.SelectedTab = tabs.Tabs["tabCollisionData"];
            Field<RadioButton>(panel, "rbObstaclesRem").PerformClick();
            Field<CheckBox>(panel, "cbReplaceByPerm").Checked = false;
            Idle();
            var button = Field<UltraButton>(panel, "btCalcPermColl");
            Assert.True(button.Enabled);

            // As under the program's message loop, the worker's end comes back on the window's
            // thread (under the test runner's context it came on a pool thread, racing the busy
            // dialog's opening, which then waited for ever).
            var runnerContext = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                Assert.Null(Record.Exception(() => Modal(() => button.PerformClick())));
                for (int i = 0; i < 300; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            finally { SynchronizationContext.SetSynchronizationContext(runnerContext); }

            Assert.Same(pair, Assert.Single(configuration.CollisionData.Obstacles));
        }
    }
}
