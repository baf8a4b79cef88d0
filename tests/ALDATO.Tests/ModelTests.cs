/*
 * Tests the model layer through the running application that the MainWindow fixture holds, using
 * its New, Get and Idle helpers. Most tests open a document from one of the program's templates,
 * reach its machine definition through a VFind visitor, and then edit the tree. After each edit
 * they check the undo stack, the tree rows, the visitors or the machine description. The rest call
 * converters and parsers directly: unit expressions, G-code numbers, condition expressions and
 * material descriptors. Tests that change static state, such as the display unit or the thread
 * culture, set it back in a finally block.
 */
using System;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.IO;
using System.Linq;
using ALDATO.Design;
using ALDATO.Design.Condition;
using ALDATO.TreeNodes;
using ALDATO.Visitors;
using Xunit;
using static ALDATO.Tests.MainWindow;
using V1 = gdml.Nodes.V01_00;
using TN1 = ALDATO.TreeNodes.V01_00;
using TN2 = ALDATO.TreeNodes.V02_00;

namespace ALDATO.Tests
{
    /// <summary>The model layer: undo stack, tree nodes built from a document, visitors and parsers.</summary>
    public class ModelTests : IClassFixture<MainWindow>
    {
        /// <summary>A new machine document from the program's own template, as File/New makes it.</summary>
        static GdmlView NewMachine() => New<GdmlView>(".gdz#resGdzV2");

        /// <summary>
        /// Runs a VFind visitor over the view's whole tree and asserts that it found a match;
        /// Single then throws unless there is exactly one machine definition, so a template with
        /// none or with two fails here.
        /// </summary>
        static TN2.TN_MachineDefinition MachineOf(GdmlView view)
        {
            var find = new VFind<TN2.TN_MachineDefinition>();
            Assert.True(find.Apply(view.TreeNode));
            return find.FoundNodes.Single();
        }

        [Fact]
        public void UndoStack_UndoRedoGroupsAndLimits()
        {
            var doc = NewMachine().Document;
            var us = doc.UndoStack;
            var node = new V1.Group { NodeName = "a" };
            // Changes the name first and then records the old and new values, so undoing the
            // record writes the old value back onto the node.
            void Rename(string to)
            {
                var old = node.NodeName;
                node.NodeName = to;
                UndoStack.RecordPropertyChanged(doc, node, nameof(V1.Group.NodeName), old, to);
            }

            Rename("b");
            Rename("c");
            // After the renames to b and c, two steps are stacked; Undo takes the top one and
            // restores its old value, b.
            us.Undo();
            Assert.Equal("b", node.NodeName);
            us.Redo();
            Assert.Equal("c", node.NodeName);
            us.Undo();
            Rename("d");                         // a new edit drops what could be redone
            Assert.False(us.CanRedo);

            // Only the outermost EndGroup closes the step, so the single Undo below goes from f
            // past e back to d.
            us.BeginGroup();
            us.BeginGroup();                     // nested groups make one step
            Rename("e");
            Rename("f");
            us.EndGroup();
            us.EndGroup();
            us.Undo();
            Assert.Equal("d", node.NodeName);
            us.Redo();
            Assert.Equal("f", node.NodeName);

            // UndoS holds the recorded steps; its count here is the baseline for the empty group,
            // the single-step group and the locked edit below.
            int depth = us.UndoS.Count;
            us.BeginGroup();
            us.EndGroup();                       // an empty group leaves nothing
            Assert.Equal(depth, us.UndoS.Count);
            us.BeginGroup();
            Rename("g");
            us.EndGroup();                       // a group of one is that one step
            // Peek shows the top step without removing it; a group of one step is not wrapped, so
            // the step is the UndoPropertyChange itself.
            Assert.IsType<UndoPropertyChange>(us.Peek());

            using (new UndoStack.Lock(doc))
                Rename("h");                     // nothing is recorded while locked
            // The name did change to h under the lock, but the only new step counted is g.
            Assert.Equal(depth + 1, us.UndoS.Count);
            Rename("h");                         // an unchanged value records nothing
            Assert.Equal(depth + 1, us.UndoS.Count);
            // An unknown property name throws ApplicationException and records no step.
            Assert.Throws<ApplicationException>(() => UndoStack.RecordPropertyChanged(doc, node, "NoSuchProperty", 1, 2));

            us.PushStack();                      // a nested history starts empty and ends with the old one back
            Assert.False(us.CanUndo);
            us.PopStack();
            Assert.True(us.CanUndo);

            while (us.CanUndo) us.Undo();
            // The locked h was never recorded, so undoing g gives f, the grouped step gives d, and
            // so on back to the first value, a.
            Assert.Equal("a", node.NodeName);
            us.Undo();                           // undo past the start does nothing
            Assert.Equal("a", node.NodeName);
        }

        [Fact]
        public void Tree_BuiltFromTemplate_InsertAndDeleteWithUndo()
        {
            var view = NewMachine();
            var doc = view.Document;
            // The version-2 template gives a TN_GDML root whose machine definition starts without
            // children.
            Assert.IsType<TN2.TN_GDML>(view.TreeNode);
            var md = MachineOf(view);
            Assert.Equal("Machine", md.NodeName);
            Assert.Empty(md.Children);

            // A version-1 Group inserted into the version-2 document gets a version-1 tree node;
            // the node type follows the gdml node's type.
            var group = md.InsertItem(typeof(V1.Group)) as TN__Parent;
            Assert.IsType<TN1.TN_Group>(group);
            var axis = group.InsertItem(typeof(V1.LinearAxis));
            Assert.IsType<TN1.TN_LinearAxis>(axis);
            Assert.Same(axis, group.Children.Single());

            group.RemoveChild(axis.GdmlNode);    // as Edit/Delete does
            Assert.Empty(group.Children);
            // Checked through the gdml node, so the tree node that wraps it after the undo need
            // not be the same object.
            doc.UndoStack.Undo();
            Assert.Same(axis.GdmlNode, group.Children.Single().GdmlNode);
            doc.UndoStack.Redo();
            Assert.Empty(group.Children);
            doc.UndoStack.Undo();                // the delete, again

            doc.UndoStack.Undo();                // the axis insert
            doc.UndoStack.Undo();                // the group insert
            // Three more undos, in the reverse order of recording, leave the machine definition as
            // empty as the template made it.
            Assert.Empty(md.Children);
        }

        /// <summary>Each row of the machine and controller trees shows its node's name: machine
        /// definitions of both schemas, an adapter, components and the controller definition.</summary>
        [Fact]
        public void TreeRows_ShowTheirNodesNames()
        {
            var view = NewMachine();
            var md = MachineOf(view);
            md.AddChild(new V1.Adapter { NodeName = "A1" });
            // Runs the pending idle work, so that the overview tree shows the added adapter before
            // it is expanded and read.
            Idle();
            view.OverviewPanel.Tree.ExpandAll();
            Assert.Equal(new[] { "Machine", "A1" }, view.OverviewPanel.Tree.AllNodes.Select(n => ((TN)n.Tag).nc_NodeName));
            // TN.Create builds tree nodes for version-2 and version-1 components and for a
            // station, each with md as its parent, without adding them to the document.
            Assert.Equal("C2", TN.Create(new gdml.Nodes.V02_00.MachineComponent { NodeName = "C2" }, md, view).nc_NodeName);
            Assert.Equal("C1", TN.Create(new V1.MachineComponent { NodeName = "C1" }, md, view).nc_NodeName);
            Assert.Equal("S1", TN.Create(new gdml.Nodes.V02_00.Station { NodeName = "S1" }, md, view).nc_NodeName);

            var manager = Get().DocManager;
            manager.CreateDocumentFromTemplate(manager.TemplateDict[".gdml"], Properties.Resources.resGdmlV1, out MDI.MDIDocument doc, out MDI.MDIView v1, true);
            // The version-1 root's single row shows the name kept in the document's machine
            // definition.
            Assert.Equal(((V1.GDML)((GdmlDocument)doc).RootNode).MachineDefinition.NodeName, ((GdmlView)v1).TreeNode.Children.Single().nc_NodeName);

            var controller = New<GdmlView_CD>(".gdml#GDML_CD");
            var top = (TN)controller.OverviewPanel.Tree.Root.Children[0].Tag;
            // The controller definition's row shows its Name property; the check on the next line
            // keeps this from passing on two empty strings.
            Assert.Equal(((gdml.Nodes.V02_00.ControllerDefinition)top.GdmlNode).Name, top.nc_NodeName);
            Assert.NotEmpty(top.nc_NodeName);
        }

        /// <summary>The property grid names the properties of the nodes' types in words, the
        /// properties of several types (the transformation's) by one entry.</summary>
        [Fact]
        public void PropertyGrid_NamesThePropertiesInWords()
        {
            var view = NewMachine();
            var md = MachineOf(view);
            var adapter = md.AddChild(new V1.Adapter { NodeName = "A1" });
            var controller = New<GdmlView_CD>(".gdml#GDML_CD");
            controller.OverviewPanel.Tree.ExpandAll();
            // Every row of the expanded controller tree, plus the machine definition and the
            // adapter, so that both schemas' types are covered.
            var nodes = controller.OverviewPanel.Tree.AllNodes.Select(n => (TN)n.Tag).Concat(new TN[] { md, adapter }).ToList();

            // Only browsable descriptors count, as only those appear in the grid.
            var names = nodes.SelectMany(n => n.GetProperties().Cast<System.ComponentModel.PropertyDescriptor>()).Where(p => p.IsBrowsable).Select(p => p.DisplayName).ToList();
            // No display name still contains the $M_ text, so every one has been turned into
            // words.
            Assert.Empty(names.Where(d => d.Contains("$M_")));
            Assert.Contains("Rotation angle", names);
            Assert.Equal("Name", md.GetProperties()["NodeName"].DisplayName);
        }

        [Fact]
        public void Visitors_FindByTypeNameNodeAndPath()
        {
            var view = NewMachine();
            var md = MachineOf(view);
            // Both axes go into one group; their names are set on the gdml nodes behind the tree
            // nodes.
            var group = (TN__Parent)md.InsertItem(typeof(V1.Group));
            var x = group.InsertItem(typeof(V1.LinearAxis));
            var y = group.InsertItem(typeof(V1.LinearAxis));
            ((V1._Node)x.GdmlNode).NodeName = "X";
            ((V1._Node)y.GdmlNode).NodeName = "Y";

            var byType = new VFind<TN1.TN_LinearAxis>();
            Assert.True(byType.Apply(view.TreeNode));
            // Matches come back in tree order, x before y.
            Assert.Equal(new[] { x, y }, byType.FoundNodes);
            // This overload also requires the named property to equal the value, which leaves only
            // y.
            Assert.True(byType.Apply(view.TreeNode, nameof(TN__Node.NodeName), "Y"));
            Assert.Same(y, byType.FoundNodes.Single());
            byType = new VFind<TN1.TN_LinearAxis> { MaxDepth = 2 };
            // With MaxDepth 2, the walk stops before it reaches the axes under root, machine
            // definition and group, so nothing is found.
            Assert.False(byType.Apply(view.TreeNode));

            var byName = new VFindByName();
            Assert.True(byName.Apply(view.TreeNode, "?", false, true, false, false));
            // With this set of flags, the pattern "?" matches both one-letter names.
            Assert.Equal(new[] { x, y }, byName.FoundNodes);
            Assert.True(byName.Apply(view.TreeNode, "^[XY]$", false, false, true, false));
            // With the regular-expression flag set, both axes match; FoundNode is the first match,
            // x.
            Assert.Same(x, byName.FoundNode);
            Assert.False(byName.Apply(view.TreeNode, "Z", false, true, false, false));

            var byNode = new VFindByNode();
            // Matches by the gdml node instance; a new LinearAxis of the same type is not in the
            // tree, so the next search fails.
            Assert.True(byNode.Apply(view.TreeNode, y.GdmlNode));
            Assert.Same(y, byNode.FoundNode);
            Assert.False(byNode.Apply(view.TreeNode, new V1.LinearAxis()));

            var path = gdml.Nodes.__Node.GetXmlElementName(typeof(V1.LinearAxis));
            // The path is the LinearAxis XML element name, taken relative to the group, and
            // selects the first such child, x; an unknown name gives null.
            Assert.Same(x, group.SelectFromXPath(path));
            Assert.Null(group.SelectFromXPath("nothing"));
        }

        [Fact]
        public void MachineDescription_MadeFromTheTree()
        {
            var view = NewMachine();
            var md = MachineOf(view);
            var group = (TN__Parent)md.InsertItem(typeof(V1.Group));
            group.InsertItem(typeof(V1.LinearAxis));

            view.Document.OnIdle();              // the main window's idle turn drops the empty machine's description
            var description = md.GetMachineDescription();
            Assert.True(description.IsValid);
            // The description's root is a parent node whose single child is the group.
            var root = Assert.IsAssignableFrom<BrateTor.SimNCMachineApi.MachineNodeParentBase>(description.RootNode);
            Assert.Equal(1u, root.XGetNumberOfChildren());   // the group holds the axis
        }

        [Fact]
        public void Shape_WithARevolveProfile_MakesItsSolid()
        {
            var view = NewMachine();
            var group = (TN__Parent)MachineOf(view).InsertItem(typeof(V1.Group));
            var shape = (TN__WorkpieceShape)group.InsertItem(typeof(V1.Shape));
            // A Revolve with its default values is enough for a solid to be made.
            shape.RenderGeometry = new V1.Revolve();

            Assert.NotNull(shape.BSCoreRenderSolid);   // as the idle update asks: its description is made and let go
        }

        [Fact]
        public void UnitExpressions_GoodAndBadInput()
        {
            var length = new LengthConverter();
            // Results are in millimetres: 1 in is 25.4 mm, plus 3 mm gives 28.4, compared to nine
            // decimal places.
            Assert.Equal(28.4, (double)length.ConvertFrom(null, null, "1 in + 3 mm"), 9);
            // Numbers without a unit are taken as millimetres here, and parentheses come first:
            // (10 + 5) * 2 = 30.
            Assert.Equal(30.0, (double)length.ConvertFrom(null, null, "(10 + 5) * 2"), 9);
            // Each unit name at its own rate.
            Assert.Equal(304.8 + 914.4 + 0.0254, (double)length.ConvertFrom(null, null, "1 ft + 1 yard + 1 mil"), 9);
            // Angles come out in degrees; pi radians adds 180.
            Assert.Equal(90.0 + 180.0 + 30.0, (double)new AngleConverter().ConvertFrom(null, null, "90 degree + 3.14159265358979 rad + 30 °"), 9);
            // Speeds in mm/s and accelerations in mm/s², as a rapid rate and g are kept.
            var speed = new LinearSpeedConverter();
            // Speeds come out in mm/s: 1 in/min is 25.4 / 60, and a day is 86400 s.
            Assert.Equal(25.4 / 60 + 25.4 / 3600 + 304.8 / 86400 + 304.8 / 3600, (double)speed.ConvertFrom(null, null, "1 in/min + 1 in/h + 1 ft/d + 1 ft/h"), 9);
            Assert.Equal(1000 + 1000 / 3600.0, (double)speed.ConvertFrom(null, null, "1 m/s + 1 m/h"), 9);
            var acceleration = new LinearAccelerationConverter();
            // 9810 mm/s² is written in m/s² as 9.81, in the invariant culture.
            Assert.Equal("9.81 m/s²", acceleration.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, 9810.0, typeof(string)));
            UnitConverter.DisplayUnit = Unit.Imperial;   // a plain number in the shown in/min, and m/s² typed
            // DisplayUnit is static and shared, so it is set back to metric even if an assertion
            // fails.
            try
            {
                // Under imperial display, a plain "1" is read as 1 in/min, which is 25.4 / 60 ≈
                // 0.423 mm/s.
                Assert.Equal(25.4 / 60, (double)speed.ConvertFrom(null, null, "1"), 9);
                // A typed unit wins over the display unit: 1 m/s² is 1000 mm/s².
                Assert.Equal(1000.0, (double)acceleration.ConvertFrom(null, null, "1 m/s²"), 9);
            }
            finally { UnitConverter.DisplayUnit = Unit.Metric; }
            // Blank input gives zero and no error, while a dangling operator or an unknown unit
            // throws FormatException.
            Assert.Equal(0.0, (double)length.ConvertFrom(null, null, " "));
            Assert.Throws<FormatException>(() => length.ConvertFrom(null, null, "1 +"));
            Assert.Throws<FormatException>(() => length.ConvertFrom(null, null, "1 parsec"));
        }

        /// <summary>The contour editor's G-code reads its numbers alike in every culture, with a
        /// decimal point or comma.</summary>
        [Fact]
        public void GCodeNumbers_ReadAlikeInEveryCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // German uses the comma as its decimal separator, so a culture-bound parse would
            // misread X1.5.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var tree = new Design.CE.Parser(new Design.CE.Scanner()).Parse("G01 X1.5 Y2,5\r\nG01 X0 Y0\r\n");
                // Single asserts that the two G01 lines evaluate to exactly one profile.
                var profile = (Design.CE.ParseNode.Profile)((object[])tree.Eval()).Single();
                Assert.Equal(new[] { 1.5, 2.5 }, new[] { profile.XVal.Number, profile.YVal.Number });
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void ConditionExpressions_PostfixAndBack()
        {
            // An empty error list means success; converting to infix and back must give the same
            // postfix string.
            Assert.Empty(ConditionConverter.MakePostfix("a.Speed > 1 && !((b + 1) * 2 >= 3 || sin(c) < 0.5)", out string postfix));
            Assert.Empty(ConditionConverter.MakeInfix(out string infix, postfix));
            Assert.Empty(ConditionConverter.MakePostfix(infix, out string again));
            Assert.Equal(postfix, again);
            // A chain of - is taken from the left; a - (b - c) keeps its parentheses.
            Assert.Empty(ConditionConverter.MakePostfix("a - b - c > 0", out postfix));
            // Names are quoted, and each operator follows its operands, so (a - b) - c becomes a b
            // - c -.
            Assert.Equal("\"a\" \"b\" - \"c\" - 0 >", postfix);
            // Here the second minus applies to b - c, so the infix needs parentheses to keep that
            // grouping.
            Assert.Empty(ConditionConverter.MakeInfix(out infix, "\"a\" \"b\" \"c\" - - 0 >"));
            Assert.Equal("a - (b - c) > 0", infix);

            // A missing operand reports errors and leaves an empty postfix string.
            Assert.NotEmpty(ConditionConverter.MakePostfix("a >", out postfix));
            Assert.Equal("", postfix);
            Assert.NotEmpty(ConditionConverter.MakePostfix("!a", out postfix));   // a name is a number, ! wants a condition
            // A type error, with ! applied to a name, leaves null rather than an empty string.
            Assert.Null(postfix);
            Assert.NotEmpty(ConditionConverter.MakeInfix(out infix, "a &&"));
            // Incomplete postfix input reports errors and gives an empty infix string.
            Assert.Equal("", infix);
        }

        /// <summary>A version-1 root lists its controllers before its components: a new component
        /// goes into the tree where the root lists it, and comes back there on redo.</summary>
        [Fact]
        public void Version1Root_ComponentBesideAController_InTreeOrderAndRedone()
        {
            var view = New<GdmlView>(".gdml#resGdmlV1");
            var root = view.TreeNode;
            ((V1.GDML)root.GdmlNode).ControllerDefinitions.Add(new V1.ControllerDefinition());
            view.OnStructureChanged(new Aga.Controls.Tree.TreePathEventArgs());

            var component = root.InsertItem(typeof(V1.MachineComponent));
            // The tree's rows, in order, are the root's children, so the new component sits where
            // the root lists it.
            Assert.Equal(root.Children, view.OverviewPanel.Tree.Root.Children.Select(n => n.Tag));
            view.Document.UndoStack.Undo();
            view.Document.UndoStack.Redo();
            // Redo puts back the same gdml instance, as the only entry in the root's component
            // list.
            Assert.Same(component.GdmlNode, ((V1.GDML)root.GdmlNode).MachineComponents.Single());
        }

        /// <summary>Emptying a tool carrier's magazine references refreshes the grid as a new list
        /// does (set here as undo sets it, with recording stopped).</summary>
        [Fact]
        public void ToolCarrier_MagazineReferencesEmptied_RefreshesTheGrid()
        {
            var view = NewMachine();
            var carrier = (TN1.TN_ToolCarrier)MachineOf(view).AddChild(new V1.ToolCarrier());
            // With recording stopped, the two assignments below leave no undo steps, as when undo
            // itself sets the value.
            view.Document.UndoStack.StopRecording();
            carrier.MagazineReferences = new[] { "M1" };
            // Runs the pending idle work, so that the update checked at the end comes from the
            // emptying alone.
            Idle();
            carrier.MagazineReferences = new string[0];
            view.Document.UndoStack.ResumeRecording();
            Assert.Empty(carrier.MagazineReferences);
            Assert.True(Program.UpdateNeeded(UpdateActions.RefreshPropertyGrid));
        }

        /// <summary>The designer describes a material and a cut material by their constructor call.</summary>
        [Fact]
        public void Materials_DescribedForTheDesigner_AsTheirConstructorCall()
        {
            var m = new V1.Material(Color.Red, Color.Blue, Color.Green, 32, Color.White, 128);
            var d = (InstanceDescriptor)new MaterialConverter().ConvertTo(m, typeof(InstanceDescriptor));
            // Invoking the descriptor calls the constructor it describes; the rebuilt material
            // must equal the first.
            Assert.True(m.Equals((V1.Material)d.Invoke()));
            var c = new V1.CutMaterial(Color.Red, 32, Color.White);
            d = (InstanceDescriptor)new CutMaterialConverter().ConvertTo(c, typeof(InstanceDescriptor));
            var c2 = (V1.CutMaterial)d.Invoke();
            // The cut material is compared on its three constructor values.
            Assert.Equal(new object[] { c.Color, c.Shininess, c.SpecularIntensity }, new object[] { c2.Color, c2.Shininess, c2.SpecularIntensity });
        }

        /// <summary>A change made while the highlight map's Changed handlers run raises Changed again.</summary>
        [Fact]
        public void HighlightMap_ChangedWhileItsHandlersRun_RaisesChangedAgain()
        {
            var map = new HighlightColorMap();
            int raised = 0;
            var again = new System.Threading.ManualResetEventSlim();
            // The first raise calls Clear from inside the handler; the second raise sets the
            // event.
            map.Changed += (s, e) => { if (++raised == 1) map.Clear(); else again.Set(); };
            map.Clear();
            // Waits up to five seconds, so a second raise that comes after the first handler has
            // returned still counts.
            Assert.True(again.Wait(5000));
        }
    }
}
