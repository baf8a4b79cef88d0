/*
 * Drives the property grid's drop-down editors and the properties pane in the running main window.
 * Row stands in for both the grid's type descriptor context and its editor service: Edit asks the
 * property's editor for a new value, and the editor calls DropDownControl. DropDownControl shows
 * the editor's tree in a borderless form and records every node it offers. It then clicks the
 * chosen node with pointer input faked through the X server, or closes the drop-down, and pumps
 * messages until the editor calls CloseDropDown. Edit then sets whatever value the editor
 * returned. Each test builds a document from a template, inserts nodes, and checks what was
 * offered and what was set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ALDATO.TreeNodes;
using Xunit;
using static ALDATO.Tests.MainWindow;
using V1 = gdml.Nodes.V01_00;

namespace ALDATO.Tests
{
    /// <summary>The property grid's drop-down editors, opened as the grid opens them: the editor's
    /// EditValue with the grid's editor service, which drops the editor's control down under the
    /// row; the user clicks an entry, and the grid sets the value that comes back.</summary>
    public class PropertyEditorTests : IClassFixture<MainWindow>
    {
        /// <summary>
        /// X11 and XTest entry points, so the click reaches the tree as pointer input from the X
        /// server rather than as a method call.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XFlush(IntPtr display);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);
        [DllImport("libXtst.so.6")] static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);
        [DllImport("libXtst.so.6")] static extern int XTestFakeButtonEvent(IntPtr display, uint button, bool press, UIntPtr delay);

        /// <summary>The grid's row of one property of a node and its editor service. The drop-down
        /// shows until the editor closes it; the entry <c>pick</c> finds is clicked, or, with none,
        /// the drop-down is closed as a click elsewhere closes it.</summary>
        sealed class Row : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            /// <summary>
            /// Null means the drop-down is closed without a choice.
            /// </summary>
            readonly Func<TreeNode, bool> pick;
            /// <summary>
            /// Set once the drop-down is shown and cleared by CloseDropDown, which the editor calls
            /// after it handles the click; DropDownControl waits on it.
            /// </summary>
            bool open;
            /// <summary>
            /// Every node of the drop-down's tree, parents before their children; it stays null
            /// until Edit has run.
            /// </summary>
            public List<TreeNode> Offered;

            public Row(object instance, string property, Func<TreeNode, bool> pick = null)
            {
                Instance = instance;
                // The property is looked up by name through TypeDescriptor, as the grid finds it;
                // a name not found leaves this null.
                PropertyDescriptor = TypeDescriptor.GetProperties(instance)[property];
                this.pick = pick;
            }

            public object Instance { get; }
            public PropertyDescriptor PropertyDescriptor { get; }
            public IContainer Container => null;
            public void OnComponentChanged() { }
            /// <summary>
            /// Allows every change, as no designer host is involved.
            /// </summary>
            public bool OnComponentChanging() => true;
            /// <summary>
            /// Only the editor service is answered, and it is this row.
            /// </summary>
            public object GetService(Type t) => t == typeof(IWindowsFormsEditorService) ? this : null;
            /// <summary>
            /// Only drop-down editors are driven here, and Edit asserts that style.
            /// </summary>
            public DialogResult ShowDialog(Form dialog) => throw new NotSupportedException();
            public void CloseDropDown() => open = false;

            /// <summary>
            /// Blocks like the grid's service until the drop-down is closed, so EditValue reads the
            /// selection only after the click has been handled.
            /// </summary>
            public void DropDownControl(Control control)
            {
                // A fixed spot on screen, so the node under the faked pointer lies inside this
                // form.
                using (var form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Location = new Point(100, 100), ShowInTaskbar = false })
                {
                    // At least 200 by 150, so the nodes have room to show; a 120 by 300 control
                    // gives a 300-high form 200 wide.
                    form.ClientSize = new Size(Math.Max(control.Width, 200), Math.Max(control.Height, 150));
                    control.Dock = DockStyle.Fill;
                    form.Controls.Add(control);
                    form.Show();
                    // Lets the form and tree lay out, so the node bounds read below are valid.
                    Application.DoEvents();
                    var tree = (TreeView)control;
                    Offered = All(tree.Nodes).ToList();
                    // Set before CloseDropDown can run, so that closing with no pick skips the
                    // wait below.
                    open = true;
                    if (pick == null)
                        CloseDropDown();
                    else
                        Click(tree, Offered.First(pick));
                    // Pumps messages so the faked click arrives and the editor can answer it; the
                    // five-second cap keeps a missed click from hanging the test, and the editor
                    // then returns what it has.
                    for (var end = DateTime.Now.AddSeconds(5); open && DateTime.Now < end;)
                        Application.DoEvents();
                    // Removed before the form is disposed, since disposing a form disposes its
                    // child controls and the editor may reuse this one.
                    form.Controls.Remove(control);
                }
            }

            /// <summary>
            /// Flattens depth first: A with children B and C, then D, gives A, B, C, D.
            /// </summary>
            static IEnumerable<TreeNode> All(TreeNodeCollection nodes) =>
                nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(All(n.Nodes)));

            static void Click(TreeView tree, TreeNode node)
            {
                // The node's centre in screen coordinates; bounds at (0, 20) sized 80 by 16 give
                // client point (40, 28) before conversion.
                var screen = tree.PointToScreen(new Point(node.Bounds.X + node.Bounds.Width / 2, node.Bounds.Y + node.Bounds.Height / 2));
                // IntPtr.Zero opens the display that the DISPLAY environment variable names.
                IntPtr display = XOpenDisplay(IntPtr.Zero);
                try
                {
                    // The pointer moves first and the move is handled, so the tree sees the
                    // pointer over the node before button 1 is pressed and released.
                    XTestFakeMotionEvent(display, -1, screen.X, screen.Y, UIntPtr.Zero);
                    XFlush(display);
                    Application.DoEvents();
                    XTestFakeButtonEvent(display, 1, true, UIntPtr.Zero);
                    XTestFakeButtonEvent(display, 1, false, UIntPtr.Zero);
                    // The press and release are sent now but handled in DropDownControl's message
                    // loop.
                    XFlush(display);
                }
                finally { XCloseDisplay(display); }
            }

            /// <summary>Opens the row's editor as the grid does, and sets what it answers.</summary>
            public void Edit()
            {
                var editor = (UITypeEditor)PropertyDescriptor.GetEditor(typeof(UITypeEditor));
                Assert.Equal(UITypeEditorEditStyle.DropDown, editor.GetEditStyle(this));
                // The row is passed as both context and service provider; the current value is
                // handed in, and the same value comes back when nothing is chosen.
                var value = editor.EditValue(this, this, PropertyDescriptor.GetValue(Instance));
                // Set like the grid sets it, even when unchanged.
                PropertyDescriptor.SetValue(Instance, value);
            }
        }

        /// <summary>
        /// Each entry of the selector editor's tree carries the value that choosing it gives.
        /// </summary>
        static object Value(TreeNode node) => ((gdml.Design.ObjectSelectorEditor.SelectorNode)node).value;

        [Fact]
        public void Channel_InitialKinematics_ChosenFromItsKinds()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var channels = view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.V01_00.TN_ChannelData>().Single();
            var channel = channels.InsertItem(typeof(V1.Channel));

            // Picks the first kind offered; the void entry is excluded.
            var row = new Row(channel, "InitialKinematics", n => Value(n) is Type t && t != typeof(void));
            row.Edit();
            // The same predicate finds which kind was clicked.
            var kind = (Type)Value(row.Offered.First(n => Value(n) is Type t && t != typeof(void)));
            Assert.Contains(row.Offered, n => (Type)Value(n) == typeof(void));   // and "delete value"
            // The property now holds an instance of that clicked kind.
            Assert.IsType(kind, ((V1.Channel)channel.GdmlNode).InitialKinematics);
        }

        [Fact]
        public void KinAxis_ComponentNameAndDirection_ChosenFromTheirLists()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var nodes = view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).ToList();
            var axis = nodes.OfType<TreeNodes.V01_00.TN_ComponentMap>().Single().InsertItem(typeof(V1.CtrlAxis));
            ((V1.CtrlAxis)axis.GdmlNode).ComponentName = "X";
            var channel = nodes.OfType<TreeNodes.V01_00.TN_ChannelData>().Single().InsertItem(typeof(V1.Channel));
            var kinAxis = channel.InsertItem(typeof(V1.KinematicsDefinition)).InsertItem(typeof(V1.KinAxis));

            var row = new Row(kinAxis, "ComponentName", n => (string)Value(n) == "X");
            row.Edit();
            // The empty entry comes first, then the only axis.
            Assert.Equal(new object[] { "", "X" }, row.Offered.Select(Value));   // and "none"
            Assert.Equal("X", ((V1.KinAxis)kinAxis.GdmlNode).ComponentName);

            // Choosing the type entry creates a value where there was none.
            new Row(kinAxis, "Direction", n => (Type)Value(n) == typeof(Design.MVector3)).Edit();   // "set value"
            Assert.NotNull(((V1.KinAxis)kinAxis.GdmlNode).Direction);
        }

        [Fact]
        public void ReferenceCoordinateSystem_Name_ChosenFromTheCoordinateSystems()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var nodes = view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).ToList();
            // A named coordinate system, which the reference's name list offers.
            var system = nodes.OfType<TreeNodes.V02_00.TN_CoordinateSystems>().Single().InsertItem(typeof(gdml.Nodes.V02_00.CoordinateSystem));
            ((gdml.Nodes.V02_00.CoordinateSystem)system.GdmlNode).CoordinateSystemName = "Table";
            var reference = nodes.OfType<TreeNodes.V01_00.TN_ReferencePositions>().Single().InsertItem(typeof(gdml.Nodes.V02_00.ReferenceCoordinateSystem));

            new Row(reference, "CoordinateSystemName", n => (string)Value(n) == "Table").Edit();
            Assert.Equal("Table", ((gdml.Nodes.V02_00.ReferenceCoordinateSystem)reference.GdmlNode).CoordinateSystemName);
        }

        [Fact]
        public void Adapter_ChildNodeTypes_ChosenFromTheEnumsValues()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            // The visitor collects the nodes of the type, and Apply returns whether any were
            // found.
            var find = new Visitors.VFind<TreeNodes.V02_00.TN_MachineDefinition>();
            Assert.True(find.Apply(view.TreeNode));
            var adapter = find.FoundNodes.Single().InsertItem(typeof(V1.Adapter));
            // The current value is kept so the pick clicks any other entry; Equals compares the
            // boxed values.
            var before = TypeDescriptor.GetProperties(adapter)["ChildNodeTypes"].GetValue(adapter);

            var row = new Row(adapter, "ChildNodeTypes", n => !Value(n).Equals(before));
            row.Edit();
            // The same test recovers which value was clicked.
            var chosen = Value(row.Offered.First(n => !Value(n).Equals(before)));
            Assert.Equal(chosen, row.PropertyDescriptor.GetValue(adapter));
        }

        [Fact]
        public void Shape_RenderGeometryType_OffersTheGeometryKinds()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var find = new Visitors.VFind<TreeNodes.V02_00.TN_MachineDefinition>();
            Assert.True(find.Apply(view.TreeNode));
            var group = (TN__Parent)find.FoundNodes.Single().InsertItem(typeof(V1.Group));
            var shape = group.InsertItem(typeof(V1.Shape));

            // No pick: the drop-down is closed without a choice.
            var row = new Row(shape, "RenderGeometryType");
            row.Edit();                                  // closed without a choice: nothing changes
            Assert.Contains(row.Offered, n => (Type)Value(n) == typeof(V1.Revolve));
            Assert.Contains(row.Offered, n => (Type)Value(n) == typeof(V1.Cube));
            // The property is still unset.
            Assert.Null(row.PropertyDescriptor.GetValue(shape));
        }

        /// <summary>A sub-value of a shape's material edited in the grid: the grid hands the
        /// converter every sub-value as the material's properties give it, the edited one new.</summary>
        [Fact]
        public void Shape_MaterialShininess_EditedInTheGrid()
        {
            var view = New<GdmlView>(".gdz#resGdzV2");
            var find = new Visitors.VFind<TreeNodes.V02_00.TN_MachineDefinition>();
            Assert.True(find.Apply(view.TreeNode));
            var shape = ((TN__Parent)find.FoundNodes.Single().InsertItem(typeof(V1.Group))).InsertItem(typeof(V1.Shape));
            var row = new Row(shape, "Material");
            // Transparency is set so the test can check that editing another sub-value keeps it.
            var material = new V1.Material { Transparency = 128 };
            row.PropertyDescriptor.SetValue(shape, material);

            // The converter's sub-properties, mapped to their current values, as the grid gathers
            // them before calling CreateInstance.
            var values = row.PropertyDescriptor.Converter.GetProperties(row, material).Cast<PropertyDescriptor>().ToDictionary(p => p.Name, p => p.GetValue(material));
            values["Shininess"] = 40.0;
            // A new material is built from all the values; it carries Shininess 40.0 and the kept
            // Transparency 128 as a byte.
            var edited = (V1.Material)row.PropertyDescriptor.Converter.CreateInstance(row, values);
            Assert.Equal(new object[] { 40.0, (byte)128 }, new object[] { edited.Shininess, edited.Transparency });
        }

        /// <summary>A channel's parameter list keeps every parameter the collection dialog hands
        /// back, new unnamed ones too: the dialog reads the list with GetItems and writes it with
        /// SetItems.</summary>
        [Fact]
        public void Channel_Configuration_KeepsNewParameters()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD");
            var channel = view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.V01_00.TN_ChannelData>().Single().InsertItem(typeof(V1.Channel));
            var property = TypeDescriptor.GetProperties(channel)["Configuration"];
            var editor = property.GetEditor(typeof(UITypeEditor));
            // Calls the editor's non-public instance methods by name, as the collection dialog
            // reaches them.
            object Call(string name, params object[] args) => editor.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor, args);
            var items = (object[])Call("GetItems", property.GetValue(channel));
            // Two new unnamed parameters appended to the items read.
            Call("SetItems", property.GetValue(channel), items.Concat(new[] { new V1.Parameter(), new V1.Parameter() }).ToArray());
            Assert.Equal(items.Length + 2, ((V1.Channel)channel.GdmlNode).Configuration.Parameters.Count);
        }

        /// <summary>A part row of a position in the properties pane takes the number typed, and
        /// the grid sets the position with it.</summary>
        [Fact]
        public void PropertiesPane_PositionPartRow_SetsThatPart()
        {
            var view = New<GdmlView_CD>(".gdml#GDML_CD", true);
            var system = view.OverviewPanel.Tree.AllNodes.Select(n => n.Tag).OfType<TreeNodes.V01_00.TN_ReferencePositions>().Single().InsertItem(typeof(gdml.Nodes.V02_00.ReferenceCoordinateSystem));
            var point = system.InsertItem(typeof(gdml.Nodes.V02_00.ReferenceCoordinatePosition));
            // Selecting the point fills the properties pane, and Idle lets it update.
            Main.SelectedObject = point;
            Idle();
            IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
            // Walks every child control of the main window's private properties panel; Single
            // requires exactly one grid.
            var grid = All(Field<Document_Panels.PropertiesPanel>(Main, "propertiesPanel")).OfType<PropertyGrid>().Single();
            GridItem root = grid.SelectedGridItem;
            // Climbs from the selected row to the root, whose children are the categories.
            while (root.Parent != null)
                root = root.Parent;
            // The Position row among all the category rows.
            var position = root.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).Single(i => i.PropertyDescriptor?.Name == "Position");
            var x = position.GridItems.Cast<GridItem>().Single(i => i.Label == "X");
            x.GetType().GetMethod("SetValue").Invoke(x, new object[] { "5", null });   // as the grid sets the text typed into the row
            // Only X is set, so Y and Z stay 0.
            Assert.Equal(new BrateTor.SimNCApiBasics.SVector3(5, 0, 0), ((gdml.Nodes.V02_00.ReferenceCoordinatePosition)point.GdmlNode).Position);
        }

        /// <summary>The properties pane shows one object that is no tree node, without a header.</summary>
        [Fact]
        public void PropertiesPane_ShowsAnObjectThatIsNoTreeNode()
        {
            var material = new V1.Material();
            // Set on the main window's selection directly.
            Get().SelectedObjects = new object[] { material };
            // The pane keeps the object itself.
            Assert.Same(material, Main.SelectedObjects.Single());
        }

        /// <summary>The properties pane's grid keeps the row the user selects, so its editor can be
        /// opened there.</summary>
        [Fact]
        public void PropertiesPane_KeepsTheSelectedRow()
        {
            var view = New<GdmlView>(".gdz#resGdzV2", true);
            var find = new Visitors.VFind<TreeNodes.V02_00.TN_MachineDefinition>();
            Assert.True(find.Apply(view.TreeNode));
            Main.SelectedObject = find.FoundNodes.Single().InsertItem(typeof(V1.Adapter));
            Idle();
            IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));
            var grid = All(Field<Document_Panels.PropertiesPanel>(Main, "propertiesPanel")).OfType<PropertyGrid>().Single();
            GridItem root = grid.SelectedGridItem;
            while (root.Parent != null)
                root = root.Parent;
            // The last row of the last category.
            var last = root.GridItems.Cast<GridItem>().Last().GridItems.Cast<GridItem>().Last();

            grid.SelectedGridItem = last;
            // Labels are compared, as the grid may hand back another item object for the same row.
            Assert.Equal(last.Label, grid.SelectedGridItem.Label);
        }
    }
}
