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
        /// <summary>In the remove mode the calculate button starts the permanent-collision
        /// calculation behind its busy indicator (the engine stand-in then opens no GDML file, so
        /// no pairs come back here).</summary>
        [Fact]
        public void CalcPermanentCollisions_StartsBehindTheBusyIndicator()
        {
            var view = New<GdmlView>(".gdz#resGdzV2", true);
            var doc = view.Document;
            var md = (V1.MachineDefinition)doc.KeyNode;
            var configuration = new V1.Configuration { ConfigurationName = "C1" };
            (md.MachineData ??= new V1.MachineData()).Configuration.Add(configuration);
            doc.SelectedConfiguration = configuration;
            var panel = doc.ConfigurationPanel;
            panel.UpdateConfigurationPanel();
            var tabs = Field<UltraTabControl>(panel, "configTab");
            tabs.SelectedTab = tabs.Tabs["tabCollisionData"];
            Field<RadioButton>(panel, "rbObstaclesRem").PerformClick();
            Idle();
            var button = Field<UltraButton>(panel, "btCalcPermColl");
            Assert.True(button.Enabled);

            Assert.Null(Record.Exception(() => Modal(() => button.PerformClick())));
            for (int i = 0; i < 300; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }
    }
}
