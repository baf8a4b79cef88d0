/*
 * Hosts a GDML rendering panel that previews a referenced file and keeps it in sync with
 * application-wide update flags on idle. A double-click casts a ray through the clicked pixel,
 * makes the first hit the camera's rotation center, then animates the camera's look-at over half a
 * second on timer ticks. When gradient backgrounds are enabled, a custom-draw hook compiles a
 * full-viewport two-colour quad into a display list. The panel is set not to own its render tree,
 * so this control disposes the tree itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BrateTor.SimNCMachineApi;

using BrateTor.SimNCApiGfx;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using BrateTor.Extensions;

using ALDATO.Design;
using ALDATO.Properties;

using OpenGL = BrateTor.OpenGL;
using gl = BrateTor.OpenGL.gl;

using Rectangle = System.Drawing.Rectangle;

namespace ALDATO.ProjectPanels
{
    public class _PP_GdmlFilePreview : PP_FileReference, IVirtualALDATOView
    {

        /// <summary>
        /// Defaults for derived previews: no expected content type and an empty message; subclasses
        /// override them.
        /// </summary>
        protected virtual EGdmlContentType ExpectedContent
        {
            get { return EGdmlContentType.UNKNOWN; }
        }

        protected virtual string NotExpectedContent
        {
            get { return ""; }
        }

        public _PP_GdmlFilePreview()
            : base()
        {
            InitializeComponent();

            // If Settings or Program fail their static initialization, the exception is swallowed
            // and the panel keeps the colour and navigation set in InitializeComponent.
            try
            {
                gdmlPanel.BackColor = Settings.Default.View_BackColor1;
                gdmlPanel.SetNavigationSchema(Program.navSchema);
            }
            catch (TypeInitializationException)
            {
            }
        }

        private void _PP_GdmlFilePreview_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each flag is checked separately and several can apply in one pass; a Redraw request
        /// recomputes the bounding box before redrawing, while CheckBB alone only recomputes it.
        /// </summary>
        public override void OnIdle()
        {
            if (Program.UpdateNeeded(UpdateActions.RenderProperties))
            {
                gdmlPanel.ForceRedraw();
            }

            if (Program.UpdateNeeded(UpdateActions.Redraw))
            {
                gdmlPanel.CheckBB();
                gdmlPanel.ForceRedraw();
            }
            if (Program.UpdateNeeded(UpdateActions.CheckBB))
            {
                gdmlPanel.CheckBB();
            }
            if (Program.UpdateNeeded(UpdateActions.Navigation))
            {
                gdmlPanel.SetNavigationSchema(Program.navSchema);
            }


            base.OnIdle();
        }

        /// <summary>
        /// Reapplies the current background setting, then recomputes the bounding box and redraws,
        /// in the same order used for the Redraw flag.
        /// </summary>
        public override void FullRedraw()
        {
            gdmlPanel.BackColor = Settings.Default.View_BackColor1;
            gdmlPanel.CheckBB();
            gdmlPanel.ForceRedraw();
        }

        /// <summary>
        /// Position of the panel inside the parent window
        /// </summary>
        [System.ComponentModel.Category("Layout")]
        public Rectangle PanelBounds
        {
            get
            {
                return gdmlPanel.Bounds;
            }
            set
            {
                gdmlPanel.Bounds = value;
            }

        }

        [Browsable(false)]
        protected gdml.Gfx.GdmlPanel GdmlPanel
        {
            get { return gdmlPanel; }
        }

        [Browsable(false)]
        protected RenderTree RenderTree
        {
            get
            {
                return gdmlPanel.RenderTree;
            }
            set
            {
                gdmlPanel.RenderTree = value;
            }
        }

        [Browsable(false)]
        protected Camera Camera
        {
            get { return gdmlPanel.Camera; }
        }



        /// <summary>
        /// Does nothing without a render tree. The click is unprojected at depths 0 and 1 to get
        /// near and far points, and their normalized difference is the ray direction.
        /// </summary>
        private void gdmlPanel_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (gdmlPanel.RenderTree == null)
                return;

            Camera camera = gdmlPanel.Camera;
            SPoint2 point = new SPoint2(e.X, e.Y);
            SPoint3 spNear = gdmlPanel.Convert2Dto3D(point, 0);
            SPoint3 spFar = gdmlPanel.Convert2Dto3D(point, 1);

            MVector3 vDir = new MVector3(spNear, spFar).Normalized;


            MachineNodeBase rootNode;
            gdmlPanel.RenderTree.GetRootNode(out rootNode);

            //RayXsect mit RayIntersection
            MachineNodeBase rootNode_0;
            double dist;
            RayIntersectionResult rayResult = RayIntersectionResult.XCreate();
            RayIntersectionDescription rayDesc = RayIntersectionDescription.XCreate();
            // The ray objects are disposed in finally, also on the early return for a failed query
            // or no hit, which leaves the camera unchanged.
            try
            {
                // With CalcAll false only the first intersection is needed; index 0 gives the hit
                // node and the distance along the ray from the near point.
                rayDesc.CalcAll = false;
                rayDesc.Direction = vDir;
                rayDesc.Point = spNear;
                var result = BrateTor.SimNCMachineApi.Global.RayIntersection(rootNode, rayDesc, rayResult);
                if (result.GetBSInfo().Failed || rayResult.XGetNumberOfRayIntersections() == 0)
                    return;

                rayResult.GetIntersection(0, null, out rootNode_0, out dist);
            }
            finally
            {
                if (rayResult != null)
                    rayResult.Dispose();

                if (rayDesc != null)
                    rayDesc.Dispose();
            }


            // The hit point lies dist along vDir from the near point and becomes the camera's
            // rotation center.
            SPoint3 ptInters = new SPoint3(spNear, vDir, dist);

            var result2 = camera.SetRotationCenter(ptInters);

            SPoint3 position;
            var result3 = camera.GetPosition(out position);

            // End state of the animation: the ray direction as the first look-at value and the hit
            // distance; the start state is read from the camera's current look-at just below.
            ptEnd = vDir;
            distEnd = dist;

            SVector3 vEyeDir;
            var result4 = camera.GetLookAt(out ptStart, out vEyeDir, out distStart);

            timer.Tick += timer_Tick;
            startTicks = DateTime.Now.Ticks;
            // 500 ms equals 5,000,000 ticks of 100 ns, the full animation length.
            lengthTicks = new TimeSpan(0, 0, 0, 0, 500).Ticks;

            timer.Start();
        }

        private Timer timer;
        private SVector3 ptStart;
        private SVector3 ptEnd;
        private double distStart;
        private double distEnd;
        private Int64 startTicks;
        private Int64 lengthTicks;

        private void timer_Tick(object sender, EventArgs e)
        {
            Camera camera = gdmlPanel.Camera;

            Boolean ready = false;

            // t is the elapsed fraction of the animation length, clamped at 1; reaching 1 also
            // marks this as the last tick.
            Double t = (DateTime.Now.Ticks - startTicks) / (Double)lengthTicks;
            if (t >= 1.0)
            {
                t = 1.0;
                ready = true;
            }

            // Smoothstep 3t²−2t³ eases in and out with zero speed at both ends; t=0.25 gives
            // x1=0.15625, so a distance going from 10 to 4 is 9.0625 at that moment.
            Double x1 = -2 * t * t * t + 3 * t * t;
            Double x2 = 1 - x1;

            Double d = distStart * x2 + distEnd * x1;

            SVector3 vx, vy;
            Double dist;
            // Only the second look-at value is taken from the current camera, so it stays as it is
            // while the other two are interpolated.
            var result = camera.GetLookAt(out vx, out vy, out dist);

            var result2 = camera.SetLookAt(SVector3.Lerp(ptStart, ptEnd, x1), vy, d);

            gdmlPanel.Redraw();


            // Stopping and unsubscribing on the last tick leaves the timer idle until the next
            // double-click starts it again.
            if (ready)
            {
                timer.Stop();
                timer.Tick -= timer_Tick;
            }
        }


        /// <summary>
        /// SimNC errors while drawing are swallowed, so the flag is not assigned and the panel
        /// draws without the custom background.
        /// </summary>
        private void gdmlPanel_CustomDraw(object sender, gdml.Gfx.CustomDrawEventArgs e)
        {
            try
            {
                e.DisplayListForBackgroundUserDrawingsUsed = CustomDrawBackground(e.Ctx);
            }
            catch (BrateTor.SimNCException)
            {
            }
        }

        /// <summary>
        /// Returning false when gradients are off tells the panel that the background display list
        /// was not filled.
        /// </summary>
        private Boolean CustomDrawBackground(SCustomDrawContext ctx)
        {
            if (Settings.Default.View_UseGradient == false)
                return false;

            // The gradient is compiled into the display list at offset 3 from the context's base
            // list.
            gl.NewList(ctx.displayLists + 3, OpenGL.ListMode.Compile);

            gl.MatrixMode(OpenGL.Matrix.ModelView);
            gl.PushMatrix();
            gl.LoadIdentity();
            // With identity matrices the quad spans the viewport in normalized coordinates, and z
            // 0.9999 places it just in front of the far plane, behind the scene.
            gl.Translate(0, 0, 0.9999);

            gl.MatrixMode(OpenGL.Matrix.Projection);
            gl.PushMatrix();
            gl.LoadIdentity();

            // Lighting is switched off so the vertex colours show unshaded, and back on before the
            // list is closed.
            gdmlPanel.UserLighting = false;


            gl.Begin(OpenGL.PrimitiveType.Quads);


            // The bottom edge uses BackColor2 and the top edge BackColor1, so the quad blends
            // vertically between them.
            gl.Color(Settings.Default.View_BackColor2);
            gl.Vertex2(-1.0F, -1.0F);
            gl.Vertex2(+1.0F, -1.0F);

            gl.Color(Settings.Default.View_BackColor1);
            gl.Vertex2(+1.0F, +1.0F);
            gl.Vertex2(-1.0F, +1.0F);

            gl.End();

            gdmlPanel.UserLighting = true;

            // Matrices are popped per mode in reverse order of pushing, restoring both stacks for
            // the following scene drawing.
            gl.MatrixMode(OpenGL.Matrix.Projection);
            gl.PopMatrix();

            gl.MatrixMode(OpenGL.Matrix.ModelView);
            gl.PopMatrix();

            gl.EndList();

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // OwnRenderTree is false, so this control disposes the tree; it is detached first
                // so the panel never holds a disposed tree.
                RenderTree rt = gdmlPanel.RenderTree;
                if (rt != null)
                {
                    gdmlPanel.RenderTree = null;
                    rt.Dispose();
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(_PP_GdmlFilePreview));
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.gdmlPanel = new gdml.Gfx.GdmlPanel();
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Interval = 1;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // gdmlPanel
            // 
            resources.ApplyResources(this.gdmlPanel, "gdmlPanel");
            this.gdmlPanel.BackColor = System.Drawing.Color.LightSkyBlue;
            this.gdmlPanel.MovePlane = null;
            this.gdmlPanel.Name = "gdmlPanel";
            this.gdmlPanel.OwnRenderTree = false;
            this.gdmlPanel.CustomDraw += new System.EventHandler<gdml.Gfx.CustomDrawEventArgs>(this.gdmlPanel_CustomDraw);
            this.gdmlPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gdmlPanel_MouseDoubleClick);
            // 
            // _PP_GdmlFilePreview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gdmlPanel);
            this.Name = "_PP_GdmlFilePreview";
            this.Load += new System.EventHandler(this._PP_GdmlFilePreview_Load);
            this.Controls.SetChildIndex(this.gdmlPanel, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private IContainer components;
        private gdml.Gfx.GdmlPanel gdmlPanel;

        #endregion

        /// <summary>
        /// Reports false while the panel does not exist yet.
        /// </summary>
        public bool IsInCompatibilityMode
        {
            get
            {
                if (gdmlPanel != null)
                    return gdmlPanel.IsInCompatibilityMode;
                return false;
            }
        }
    }
}
