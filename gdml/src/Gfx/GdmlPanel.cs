using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCApiGfx;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;
using MachineGlobal = BrateTor.SimNCMachineApi.Global;

namespace gdml.Gfx
{
    /// <summary>What a mouse drag does in the 3-D view.</summary>
    public enum NavActions { None, Rotate, Pan, Zoom }

    /// <summary>
    /// The 3-D view of a machine: shows a render tree through the engine's view (Gfx) and camera,
    /// navigates with the mouse as the navigation schema says, picks, converts between screen and
    /// model coordinates, and lets the owner draw into the view (<see cref="CustomDraw"/>).
    /// Where the engine's view cannot answer (no renderer), positions are computed from the
    /// camera: position, look direction, up vector and view height.
    /// </summary>
    public class GdmlPanel : Control
    {
        /// <summary>The axes a drag moves, on the plane through <see cref="P"/>.</summary>
        public class MovePlaneData
        {
            public SPoint3 P;
            public MachineNodeLinearAxis xA;
            public MachineNodeLinearAxis xB;
            public MachineNodeRotationAxis xR;
        }

        private Camera camera;
        private BrateTor.SimNCApiGfx.Gfx gfx;
        private ObjectContainer container;
        private RenderTree renderTree;
        private bool ownRenderTree = true;
        private BoundingBox boundingBox = BoundingBox.Empty, minBoundingBox = BoundingBox.Empty;
        private readonly Dictionary<Keys, NavActions> navigation = new Dictionary<Keys, NavActions>();
        private NavActions dragAction;
        private Point dragStart;

        public GdmlPanel()
        {
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            SetNavigationSchema(null);
        }

        public event EventHandler<AxisMovedEventArgs> AxisMoved;
        public event EventHandler<CustomDrawEventArgs> CustomDraw;
        public event EventHandler<CustomDrawBoundingBoxEventArgs> CustomDrawBoundingBox;

        #region properties

        public Camera Camera => camera ?? (camera = Camera.XCreate(true));

        /// <summary>The machine shown.</summary>
        public RenderTree RenderTree
        {
            get => renderTree;
            set
            {
                if (renderTree == value) return;
                if (ownRenderTree) renderTree?.Dispose();
                renderTree = value;
                container?.Clear();
                if (container != null && renderTree != null)
                    container.Add(renderTree, null, true, out _);
                CheckBB();
            }
        }

        /// <summary>When set, the panel disposes its render tree.</summary>
        public bool OwnRenderTree { get => ownRenderTree; set => ownRenderTree = value; }

        public BoundingBox BoundingBox => boundingBox;

        /// <summary>The box the view always shows, whatever the machine's size.</summary>
        public BoundingBox MinBoundingBox { get => minBoundingBox; set => minBoundingBox = value; }

        /// <summary>Shapes that picking passes through.</summary>
        public HashSet<MachineNodeShapeBase> HiddenShapes { get; set; }

        public bool KeysEnabled { get; set; } = true;
        public bool MouseEnabled { get; set; } = true;

        /// <summary>When set, dragging moves these axes instead of the camera.</summary>
        public MovePlaneData MovePlane { get; set; }

        /// <summary>The last pick (<see cref="PickSingle"/>).</summary>
        public PickResult PickResult { get; private set; }

        /// <summary>True while the engine gives no hardware view for the window.</summary>
        public bool IsInCompatibilityMode => gfx == null;

        public bool UserLighting
        {
            get => gfx != null && gfx.GetUserLighting(out var on) == EResult.SUCCESS && on;
            set => gfx?.SetUserLighting(value);
        }

        public override Color BackColor
        {
            get => base.BackColor;
            set
            {
                base.BackColor = value;
                gfx?.SetBackgroundColor(new SColor(value));
            }
        }

        /// <summary>The OpenGL model-view matrix of the camera (column-major).</summary>
        public double[] ModelMatrix
        {
            get
            {
                GetCameraFrame(out var eye, out var f, out var up, out var right);
                return new[]
                {
                    right.X, up.X, -f.X, 0, right.Y, up.Y, -f.Y, 0, right.Z, up.Z, -f.Z, 0,
                    -Dot(right, eye), -Dot(up, eye), Dot(f, eye), 1,
                };
            }
        }

        /// <summary>The OpenGL projection matrix: orthographic over the camera's view height (column-major).</summary>
        public double[] ProjMatrix
        {
            get
            {
                double h = ViewHeight / 2, w = h * Math.Max(1, ClientSize.Width) / Math.Max(1, ClientSize.Height);
                double n = -1e6, far = 1e6;
                return new[] { 1 / w, 0, 0, 0, 0, 1 / h, 0, 0, 0, 0, -2 / (far - n), 0, 0, 0, -(far + n) / (far - n), 1 };
            }
        }

        public int[] Viewport => new[] { 0, 0, ClientSize.Width, ClientSize.Height };

        #endregion

        #region creation

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (BrateTor.SimNCApiGfx.Gfx.Create(Handle, Camera, out gfx) != EResult.SUCCESS)
                gfx = null;
            if (ObjectContainer.Create(out container) != EResult.SUCCESS)
                container = null;
            if (gfx != null && container != null)
                gfx.AddObjectContainer(container, true, out _);
            if (container != null && renderTree != null)
                container.Add(renderTree, null, true, out _);
            gfx?.SetBackgroundColor(new SColor(BackColor));
            CheckBB();
        }

        /// <summary>Creates the window without showing it (for snapshots).</summary>
        public void CreateInvisible()
        {
            Visible = false;
            CreateHandle();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (ownRenderTree) renderTree?.Dispose();
                renderTree = null;
                container?.Dispose();
                gfx?.Dispose();
                camera?.Dispose();
                container = null;
                gfx = null;
                camera = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region drawing

        public void Redraw() => Invalidate();

        public void ForceRedraw()
        {
            gfx?.ForceRedraw();
            Invalidate();
            Update();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (gfx == null || gfx.Redraw() != EResult.SUCCESS)
                e.Graphics.Clear(BackColor);
            var handler = CustomDraw;
            if (handler != null)
            {
                var ctx = new SCustomDrawContext
                {
                    id = this,
                    rPaint = new SRect { left = 0, top = 0, right = ClientSize.Width, bottom = ClientSize.Height },
                };
                handler(this, new CustomDrawEventArgs(ctx));
            }
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Invalidate();
        }

        /// <summary>Recomputes the box of the render tree, the custom drawings and <see cref="MinBoundingBox"/>, and hands it to the camera.</summary>
        public void CheckBB()
        {
            var bb = minBoundingBox;
            if (container != null && renderTree != null && container.CalculateBoundingBox(out var min, out var max) == EResult.SUCCESS)
                bb += new BoundingBox(min, max);
            var handler = CustomDrawBoundingBox;
            if (handler != null && !bb.IsEmpty)
            {
                var args = new CustomDrawBoundingBoxEventArgs(bb.PtMin, bb.PtMax);
                handler(this, args);
                bb += new BoundingBox(args.MinPt, args.MaxPt);
            }
            SetBoundingBox(bb);
        }

        public void SetBoundingBox(BoundingBox bb)
        {
            boundingBox = bb;
            if (!bb.IsEmpty) Camera.SetBoundingBox(bb.PtMin, bb.PtMax);
        }

        /// <summary>Moves the camera back so that the whole bounding box is seen.</summary>
        public void ViewAll()
        {
            CheckBB();
            if (boundingBox.IsEmpty) return;
            var c = new SPoint3((boundingBox.PtMin.X + boundingBox.PtMax.X) / 2, (boundingBox.PtMin.Y + boundingBox.PtMax.Y) / 2, (boundingBox.PtMin.Z + boundingBox.PtMax.Z) / 2);
            double size = Math.Max(1e-6, new SVector3(boundingBox.PtMin, boundingBox.PtMax).Norm);
            if (Camera.AdjustViewDistanceToBox(boundingBox.PtMin, boundingBox.PtMax) != EResult.SUCCESS || !(Camera.GetViewHeight(out var h) == EResult.SUCCESS && h > 0))
            {
                GetCameraFrame(out _, out var f, out var up, out _);
                Camera.SetLookAt(f, up, size);
                Camera.SetPosition(new SPoint3(c.X - f.X * size, c.Y - f.Y * size, c.Z - f.Z * size));
                viewHeight = size;
            }
            Camera.SetRotationCenter(c);
            Redraw();
        }

        public void SaveSnapshot(string fileName, EPictureFormat format)
        {
            // A renderer that wrote no file leaves the snapshot to the panel's own drawing.
            if (gfx != null && gfx.SaveSnapshot(fileName, format) == EResult.SUCCESS && System.IO.File.Exists(fileName)) return;
            using (var bmp = new Bitmap(Math.Max(1, ClientSize.Width), Math.Max(1, ClientSize.Height)))
            {
                DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                bmp.Save(fileName, format == EPictureFormat.Png ? ImageFormat.Png : format == EPictureFormat.Jpg ? ImageFormat.Jpeg
                    : format == EPictureFormat.Gif ? ImageFormat.Gif : ImageFormat.Bmp);
            }
        }

        #endregion

        #region coordinates

        /// <summary>The height the view shows at the rotation centre, as the camera gives it or as zoomed here.</summary>
        private double ViewHeight => Camera.GetViewHeight(out var h) == EResult.SUCCESS && h > 0 ? h : viewHeight;

        private double viewHeight = 1;

        private static double Dot(SVector3 a, SVector3 b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        private static SVector3 Cross(SVector3 a, SVector3 b) => new SVector3(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        private void GetCameraFrame(out SPoint3 eye, out SVector3 front, out SVector3 up, out SVector3 right)
        {
            if (Camera.GetPosition(out eye) != EResult.SUCCESS) eye = new SPoint3(0, 0, 0);
            if (Camera.GetLookAt(out front, out up, out _) != EResult.SUCCESS || front.Norm == 0 || up.Norm == 0)
            {
                front = new SVector3(0, 0, -1);
                up = new SVector3(0, 1, 0);
            }
            front = front.Normalized;
            right = Cross(front, up).Normalized;
            up = Cross(right, front);
        }

        /// <summary>The model point at <paramref name="distance"/> from the camera behind the pixel <paramref name="p2D"/>.</summary>
        public SPoint3 Convert2Dto3D(SPoint2 p2D, double distance)
        {
            if (gfx != null && gfx.Convert2Dto3D(p2D, distance, out var p) == EResult.SUCCESS) return p;
            return FastConvert2Dto3D(p2D, distance);
        }

        /// <summary><see cref="Convert2Dto3D"/> from the camera alone.</summary>
        public SPoint3 FastConvert2Dto3D(SPoint2 p2D, double distance)
        {
            GetCameraFrame(out var eye, out var f, out var up, out var right);
            double s = ViewHeight / Math.Max(1, ClientSize.Height);
            double dx = (p2D.X - ClientSize.Width / 2.0) * s, dy = (ClientSize.Height / 2.0 - p2D.Y) * s;
            return new SPoint3(eye.X + f.X * distance + right.X * dx + up.X * dy,
                eye.Y + f.Y * distance + right.Y * dx + up.Y * dy,
                eye.Z + f.Z * distance + right.Z * dx + up.Z * dy);
        }

        /// <summary>The pixel of a model point, and its distance from the camera.</summary>
        public SPoint2 FastConvert3Dto2D(SPoint3 p3D, out double distance)
        {
            GetCameraFrame(out var eye, out var f, out var up, out var right);
            var d = new SVector3(eye, p3D);
            distance = Dot(d, f);
            double s = ViewHeight / Math.Max(1, ClientSize.Height);
            return new SPoint2(ClientSize.Width / 2.0 + Dot(d, right) / s, ClientSize.Height / 2.0 - Dot(d, up) / s);
        }

        /// <summary>The model length <paramref name="pixels"/> pixels have at <paramref name="position"/>.</summary>
        public double GetUnit(SPoint3 position, int pixels)
        {
            var p = FastConvert3Dto2D(position, out var distance);
            var a = FastConvert2Dto3D(p, distance);
            var b = FastConvert2Dto3D(new SPoint2(p.X + pixels, p.Y), distance);
            return new SVector3(a, b).Norm;
        }

        public Point GetCursorPosition() => PointToClient(Cursor.Position);

        /// <summary>
        /// Casts a ray through the pixel (<paramref name="x"/>, <paramref name="y"/>) into the render
        /// tree and returns the nearest hit that is not one of <paramref name="hiddenShapes"/>, or null.
        /// </summary>
        public PickResult PickSingle(int x, int y, bool frontFacesOnly, bool calcAll, HashSet<MachineNodeShapeBase> hiddenShapes)
        {
            PickResult = null;
            if (renderTree == null || renderTree.GetRootNode(out var root) != EResult.SUCCESS || root == null) return null;
            GetCameraFrame(out _, out var dir, out _, out _);
            var start = Convert2Dto3D(new SPoint2(x, y), 0);
            using (var desc = RayIntersectionDescription.XCreate())
            using (var result = RayIntersectionResult.XCreate())
            {
                desc.XSetPoint(start);
                desc.XSetDirection(dir);
                desc.XSetFrontFacesOnly(frontFacesOnly);
                desc.XSetCalcAll(calcAll);
                if (MachineGlobal.RayIntersection(root, desc, result) != EResult.SUCCESS
                    || result.GetNumberOfRayIntersections(out var count) != EResult.SUCCESS)
                    return null;
                for (uint i = 0; i < count; i++)
                {
                    var mesh = FaceMesh.XCreate();
                    if (result.GetIntersection(i, mesh, out var node, out var distance) != EResult.SUCCESS
                        || node is MachineNodeShapeBase shape && hiddenShapes != null && hiddenShapes.Contains(shape)
                        || PickResult != null && PickResult.Distance <= distance)
                    {
                        mesh.Dispose();
                        continue;
                    }
                    PickResult?.FaceMesh.Dispose();
                    PickResult = new PickResult(node, mesh, distance, start, dir);
                }
            }
            return PickResult;
        }

        #endregion

        #region navigation

        /// <summary>
        /// Sets which mouse gesture does what: each child element of <paramref name="schema"/> names
        /// an action (Rotate, Pan, Zoom) in its attribute "Action" and the gesture in "Gesture".
        /// Without one: left rotates, middle pans, right zooms. The wheel always zooms.
        /// </summary>
        public void SetNavigationSchema(XmlElement schema)
        {
            navigation.Clear();
            navigation[Keys.LButton] = NavActions.Rotate;
            navigation[Keys.MButton] = NavActions.Pan;
            navigation[Keys.RButton] = NavActions.Zoom;
            if (schema == null) return;
            // The gesture is Keys names such as "Control LButton", as the settings dialog writes it.
            foreach (XmlNode n in schema.ChildNodes)
            {
                if (!(n is XmlElement e) || !Enum.TryParse(e.GetAttribute("Action"), out NavActions action)) continue;
                var gesture = Keys.None;
                foreach (var k in e.GetAttribute("Gesture").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                    if (Enum.TryParse(k, out Keys key)) gesture |= key;
                if ((gesture & (Keys.LButton | Keys.MButton | Keys.RButton)) != 0)
                    navigation[gesture] = action;
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused) Focus();
            base.OnMouseDown(e);
            if (!MouseEnabled) return;
            dragStart = e.Location;
            var gesture = (ModifierKeys & (Keys.Control | Keys.Shift))
                | (e.Button == MouseButtons.Left ? Keys.LButton : e.Button == MouseButtons.Middle ? Keys.MButton : e.Button == MouseButtons.Right ? Keys.RButton : Keys.None);
            dragAction = navigation.TryGetValue(gesture, out var a) ? a : NavActions.None;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragAction = NavActions.None;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!MouseEnabled || dragAction == NavActions.None) return;
            int dx = e.X - dragStart.X, dy = e.Y - dragStart.Y;
            dragStart = e.Location;
            if (dx == 0 && dy == 0) return;
            GetCameraFrame(out _, out var f, out var up, out var right);
            double s = ViewHeight / Math.Max(1, ClientSize.Height);
            if (MovePlane != null && dragAction == NavActions.Rotate)
            {
                var move = right * (dx * s) - up * (dy * s);
                MoveAxis(MovePlane.xA, move);
                MoveAxis(MovePlane.xB, move);
            }
            else if (dragAction == NavActions.Rotate)
            {
                var axis = up * dx + right * dy;
                Camera.RotateAroundRotationCenter(axis.Normalized, -Math.Sqrt(dx * dx + dy * dy) * 0.5);
            }
            else if (dragAction == NavActions.Pan)
                Camera.Translate(right * (-dx * s) + up * (dy * s));
            else if (dragAction == NavActions.Zoom)
                Zoom(Math.Pow(1.01, dy));
            Redraw();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!MouseEnabled) return;
            Zoom(Math.Pow(0.9, e.Delta / 120.0));
            Redraw();
        }

        /// <summary>Moves the camera towards the rotation centre (factor below 1) or away from it.</summary>
        private void Zoom(double factor)
        {
            GetCameraFrame(out _, out var f, out _, out _);
            if (Camera.GetViewDistance(out var d) == EResult.SUCCESS && d > 0)
                Camera.Translate(f * (d * (1 - factor)));
            viewHeight *= factor;
        }

        private void MoveAxis(MachineNodeLinearAxis axis, SVector3 move)
        {
            if (axis == null) return;
            var value = axis.XGetAxisValue() + Dot(move, axis.XGetAxisDirection().Normalized);
            if (axis.SetAxisValue(value) == EResult.SUCCESS)
                AxisMoved?.Invoke(this, new AxisMovedEventArgs(axis, value));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!KeysEnabled) return;
            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData) =>
            KeysEnabled && (keyData & Keys.KeyCode) is var k && (k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down) || base.IsInputKey(keyData);

        #endregion
    }
}
