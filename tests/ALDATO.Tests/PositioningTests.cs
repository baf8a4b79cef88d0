using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.MDI;
using ALDATO.TreeNodes;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;
using Adapter = gdml.Nodes.V01_00.Adapter;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using MatingLib;
using Global = BrateTor.SimNCApiBasics.Global;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The machine view's positioning (mating) and measuring jobs, on a part (an adapter) inside
    /// another adapter of a new machine. The features are picked from box and cylinder meshes of
    /// the two adapters' machine nodes, and handed to the view as its 3-D picking hands them.
    /// </summary>
    public class PositioningTests : IClassFixture<MainWindow>
    {
        GdmlView view;
        TN outer, part;

        /// <summary>Opens a new machine with the part inside the outer adapter and starts
        /// positioning the part, selected in the tree, from its tool.</summary>
        void StartOnPart()
        {
            // Shown, so that the new view is the active MDI child that the idle passes update.
            view = New<GdmlView>(".gdz#resGdzV2", true);
            var doc = view.Document;
            var tree = view.OverviewPanel.Tree;
            Tn(view.Document.KeyNode).AddChild(new Adapter());
            Idle();
            outer = tree.AllNodes.Select(n => n.Tag).OfType<TN>().First(t => t.GdmlNode is Adapter);
            outer.AddChild(new Adapter());
            Idle();
            part = tree.AllNodes.Select(n => n.Tag).OfType<TN>().First(t => t.GdmlNode is Adapter && t != outer);
            view.OverviewPanel.Select(part);
            doc.IsModified = false;
            Click("StartPositioning");
        }

        UltraToolbarsManager Manager => Field<UltraToolbarsManager>("gdmlViewToolbarsManager");

        T Field<T>(string name) => (T)typeof(GdmlView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view);

        TN Tn(object gdmlNode) =>
            view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).OfType<TN>().First(t => t.GdmlNode == gdmlNode);

        /// <summary>Clicks the tool of the key as the view's toolbar does; a key the designer has
        /// no tool for is clicked with a tool of that key.</summary>
        void Click(string key)
        {
            var tools = Manager.Tools;
            ToolBase tool = tools.Exists(key) ? tools[key] : new ButtonTool(key);
            Invoke("viewToolbarsManager_ToolClick", null, new ToolClickEventArgs(tool, null));
            Idle();
        }

        void Invoke(string method, params object[] args)
        {
            try
            {
                view.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);
            }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>Picks the feature of the mesh at the point (in the node's frame) as the mouse
        /// over the view does, and clicks it into the selection.</summary>
        void Pick(TN node, FaceMesh mesh, SPoint3 local)
        {
            MachineNodeBase mn = node.GetMachineNode();
            SPoint3 world = World(mn.XGetAccumulatedTransformation(null, true, true, null, null), local);
            var hover = Mating.PickFeature(mn, mesh, world, 0.01);
            Assert.NotNull(hover);
            typeof(GdmlView).GetField("_hover", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, hover);
            Invoke("gdmlPanel_MouseDown", view.gdmlPanel, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        static SPoint3 World(STransformation3 t, SPoint3 p)
        {
            Global.XApplyTransformation(t, p, SVector3.X_AXIS_POS, SVector3.Y_AXIS_POS, out SPoint3 w, out _, out _);
            return w;
        }

        static SVector3 Direction(STransformation3 t, SVector3 d)
        {
            Global.XApplyTransformation(t, SPoint3.ORIGIN, d, d, out _, out SVector3 w, out _);
            return w;
        }

        static void Near(SVector3 expected, SVector3 actual) =>
            Assert.True(((SVector3)(actual - expected)).Norm < 1e-6, $"expected {expected}, got {actual}");

        /// <summary>Prism of height h over a counterclockwise outline in the XY plane.</summary>
        static FaceMesh Prism(SPoint2[] outline, double h)
        {
            FaceMesh mesh = FaceMesh.XCreate();
            int n = outline.Length;
            foreach (double z in new[] { 0.0, h })
                foreach (SPoint2 p in outline)
                    mesh.XAddVertex(new SPoint3(p.X, p.Y, z));
            mesh.XAddFace(Enumerable.Range(n, n).Select(i => (uint)i).ToArray(), new uint[0], new SMaterial(), 0);
            mesh.XAddFace(Enumerable.Range(0, n).Reverse().Select(i => (uint)i).ToArray(), new uint[0], new SMaterial(), 0);
            for (int i = 0; i < n; i++)
                mesh.XAddFace(new[] { (uint)i, (uint)((i + 1) % n), (uint)((i + 1) % n + n), (uint)(i + n) }, new uint[0], new SMaterial(), 0);
            return mesh;
        }

        static FaceMesh Box => Prism(new[] { new SPoint2(0, 0), new SPoint2(4, 0), new SPoint2(4, 2), new SPoint2(0, 2) }, 1);

        static FaceMesh Cylinder(double cx) =>
            Prism(Enumerable.Range(0, 24).Select(i => new SPoint2(cx + Math.Cos(i * Math.PI / 12), Math.Sin(i * Math.PI / 12))).ToArray(), 1);

        [Fact]
        public void StartPositioning_OnTheSelectedPart_ShowsTheToolbarToApplyOrCancel()
        {
            StartOnPart();
            Assert.True(view.IsPositioning);
            var toolbar = Manager.Toolbars.Cast<UltraToolbar>().Single(t => t.Tools.Exists("ApplyPositioning"));
            Assert.True(toolbar.Visible);
            Assert.True(Manager.Tools["CancelPositioning"].SharedProps.Visible);
            Assert.False(Manager.Tools["StartPositioning"].SharedProps.Visible);
            Click("CancelPositioning");
            Assert.False(toolbar.Visible);
        }

        [Fact]
        public void MakeParallel_ThenApply_TurnsThePartAndUndoTurnsItBack()
        {
            StartOnPart();
            Pick(outer, Box, new SPoint3(4, 1, 0.5));
            Pick(part, Box, new SPoint3(2, 1, 1));
            Click("POS_MakeParallel");
            // The part's top face now faces along the outer side face's normal.
            Near(SVector3.X_AXIS_POS, Direction(part.Transformation, SVector3.Z_AXIS_POS));

            Click("ApplyPositioning");
            Assert.False(view.IsPositioning);
            Assert.True(view.Document.IsModified);
            Near(SVector3.X_AXIS_POS, Direction(part.Transformation, SVector3.Z_AXIS_POS));
            Click("Edit_Undo");
            Near(SVector3.Z_AXIS_POS, Direction(part.Transformation, SVector3.Z_AXIS_POS));
        }

        [Fact]
        public void Align_PutsThePartsBottomOntoTheTopAtTheDistance()
        {
            StartOnPart();
            Pick(part, Box, new SPoint3(2, 1, 0));
            Pick(outer, Box, new SPoint3(2, 1, 1));
            Field<Infragistics.Win.UltraWinEditors.UltraWinCalc.UltraCalculatorDropDown>("alignDistCalc").Value = 0.5;
            Click("POS_Align#N");
            Near(new SVector3(0, 0, 1.5), (SVector3)part.Transformation.Translation);
            Click("CancelPositioning");
        }

        [Fact]
        public void Center_PutsThePartsCircleOnTheOtherCirclesAxis()
        {
            StartOnPart();
            Pick(part, Cylinder(0), new SPoint3(1, 0, 1));
            Pick(outer, Cylinder(5), new SPoint3(6, 0, 1));
            Click("POS_Center");
            Near(new SVector3(5, 0, 0), (SVector3)part.Transformation.Translation);
            Click("CancelPositioning");
        }

        [Fact]
        public void Cancel_LeavesThePartWhereItWasAndTheDocumentUnmodified()
        {
            StartOnPart();
            Pick(outer, Box, new SPoint3(4, 1, 0.5));
            Pick(part, Box, new SPoint3(2, 1, 1));
            Click("POS_MakeParallel");
            Click("CancelPositioning");
            Assert.False(view.IsPositioning);
            Assert.Empty(view.Selected);
            Near(SVector3.Z_AXIS_POS, Direction(part.Transformation, SVector3.Z_AXIS_POS));
            Assert.False(view.Document.IsModified);
        }

        [Fact]
        public void ToggleMeasuringMode_OpensTheMeasurementPaneAndClosesItAgain()
        {
            StartOnPart();
            Click("CancelPositioning");
            var pane = Main.mainDockManager.PaneFromKey("measurement");
            Click("ToggleMeasuringMode");
            Assert.True(view.IsMeasuring);
            Assert.False(pane.Closed);
            Click("ToggleMeasuringMode");
            Assert.False(view.IsMeasuring);
            Assert.True(pane.Closed);
        }

        /// <summary>The distance box of the positioning toolbar shows the distance as a length
        /// when it takes focus, and a length typed over it reaches the value that the Align and
        /// Center handlers read, in millimetres.</summary>
        [Fact]
        public void DistanceBox_FocusedAndTypedInto_GivesTheAlignHandlerTheLength()
        {
            StartOnPart();
            var calc = Field<UltraCalculatorDropDown>("alignDistCalc");
            calc.Value = 0.5;
            calc.Focus();
            Assert.True(calc.IsInEditMode);
            Assert.Equal(new Design.LengthConverter().ConvertTo(0.5, typeof(string)), calc.SelectedText);
            calc.SelectedText = "1 in";
            Assert.Equal(25.4, Convert.ToDouble(calc.Value), 9);
            Click("CancelPositioning");
        }

        /// <summary>With the adapters shown, the machine view's overlay and bounding-box passes run
        /// as soon as the new view is shown, before its initial update has built its tree, and
        /// again once the adapters are in the tree.</summary>
        [Fact]
        public void AdaptersShown_OverlayPaintedFromTheViewsFirstShowing_RunsWithoutAFault()
        {
            bool shown = Properties.Settings.Default.ShowAdapters;
            Properties.Settings.Default.ShowAdapters = true;
            int painted = 0;
            EventHandler paint = (s, e) =>
            {
                if (Main.ActiveMdiChild is GdmlView v && v.TreeNode == null)
                {
                    if (painted == 0)
                        v.gdmlPanel.CustomDraw += (o, a) => painted++;
                    v.gdmlPanel.Refresh();
                    v.gdmlPanel.CheckBB();
                }
            };
            try
            {
                Get(true);
                Main.MdiChildActivate += paint;
                StartOnPart();
                Assert.NotEqual(0, painted);
                int before = painted;
                view.gdmlPanel.Refresh();
                view.gdmlPanel.CheckBB();
                Assert.True(painted > before);
                Click("CancelPositioning");
            }
            finally
            {
                Main.MdiChildActivate -= paint;
                Properties.Settings.Default.ShowAdapters = shown;
            }
        }
    }
}
