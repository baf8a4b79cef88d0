/*
 * These tests build small machine node trees with the `Node` helper and check tree operations on
 * them. They search nodes by name, wildcard, path end, full path and type, walk parents back to
 * the root, remove children, and check that cycles are refused and recursive destroy removes a
 * whole subtree. They also check accumulated transformations under axis values, axis limits and
 * feed rates, and that a machine copies its description's tree. The last test covers bounding
 * boxes of solids and of shape nodes placed under a rotated parent.
 */
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;
using BrateTor.SimNCMachineApi;
using Xunit;

namespace BrateTor.SimNCControllerApiGfx.Tests
{
    public class MachineTreeTests
    {
        /// <summary>
        /// Creates a node of the given type, names it and, if a parent is given, appends it there;
        /// the cast throws `InvalidCastException` when `type` does not produce a `T`.
        /// </summary>
        private static T Node<T>(EMachineNodeType type, string name, MachineNodeParentBase parent)
            where T : MachineNodeBase
        {
            var node = (T)MachineNodeBase.XCreate(type);
            node.XSetMachineNodeName(name);
            if (parent != null)
                parent.XAddChild(node);
            return node;
        }

        private static void Near(SVector3 expected, SVector3 actual)
        {
            // Passes when the difference has norm below 1e-9, and the message shows both vectors'
            // components.
            Assert.True((expected - actual).Norm < 1e-9, string.Format("expected ({0} {1} {2}), got ({3} {4} {5})",
                expected.X, expected.Y, expected.Z, actual.X, actual.Y, actual.Z));
        }

        [Fact]
        public void TreeIsBuiltSearchedAndWalkedBack()
        {
            var root = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Machine", null);
            var x = Node<MachineNodeLinearAxis>(EMachineNodeType.LINEARAXIS, "X", root);
            var table = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Table", x);
            var fixture = Node<MachineNodeFixture>(EMachineNodeType.FIXTURE, "Vise", table);
            var spindle = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Spindle", root);

            // Enumerating a node yields only its direct children in the order they were added: X
            // and Spindle, not Table or Vise.
            Assert.Equal(new[] { "X", "Spindle" }, root.Select(n => n.MachineNodeName).ToArray());
            Assert.Equal(2u, root.XGetNumberOfChildren());

            MachineNodeBase[] found;
            Assert.Equal(EResult.SUCCESS, MachineNodeBase.SearchNodeByName("Vise", root, out found));
            Assert.IsType<MachineNodeFixture>(Assert.Single(found));
            // The full path name joins names from the root down with '/'.
            Assert.Equal("Machine/X/Table/Vise", found[0].XGetMachineNodeFullPathName());

            // In "?a*" the '?' matches one character and then 'a' must follow, so "Machine" and
            // "Table" match; the search includes the start node itself.
            MachineNodeBase.SearchNodeByWildcardName("?a*", root, out found);
            Assert.Equal(new[] { "Machine", "Table" }, found.Select(n => n.MachineNodeName).ToArray());
            MachineNodeBase.SearchNodeByEndOfFullPathName("Table/Vise", root, out found);
            Assert.Single(found);
            // The full-path search needs the path from the root, so "Table/Vise" finds nothing
            // here, though it matched as a path end above.
            MachineNodeBase.SearchNodeByFullPathName("Table/Vise", root, out found);
            Assert.Empty(found);
            // With `ALL_ANCESTORS` from X, only nodes above X count, so the group Table below it
            // is not found.
            MachineNodeBase.SearchNodeByType(EMachineNodeType.GROUP, x, ESearchScope.ALL_ANCESTORS, out found);
            Assert.Equal(new[] { "Machine" }, found.Select(n => n.MachineNodeName).ToArray());

            // Walking back from the leaf reaches the root, whose parent is none.
            var path = new System.Collections.Generic.List<string>();
            // The walk ends when the root's parent comes back null.
            for (MachineNodeBase n = fixture; n != null; n = n.XGetParent())
                path.Add(n.MachineNodeName);
            Assert.Equal(new[] { "Vise", "Table", "X", "Machine" }, path.ToArray());

            root.XRemoveChild(spindle);
            Assert.Null(spindle.XGetParent());
            // After removal the detached node has no parent and the root keeps one child.
            Assert.Single(root);
        }

        [Fact]
        public void NodeCannotBecomeItsOwnDescendant()
        {
            var root = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "A", null);
            var child = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "B", root);
            // Adding an ancestor, or the node itself, as a child is refused with
            // `ERROR_TREE_STRUCTURE`.
            Assert.Equal(EResult.ERROR_TREE_STRUCTURE, child.AddChild(root));
            Assert.Equal(EResult.ERROR_TREE_STRUCTURE, root.AddChild(root));
            // The refused add leaves the tree as it was; parents are compared by handle.
            Assert.Equal(root.Handle, child.XGetParent().Handle);
        }

        [Fact]
        public void DestroyRecursiveTakesTheSubtree()
        {
            var root = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "A", null);
            var child = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "B", root);
            var keep = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "C", null);
            // Destroys the root and everything below it; the unattached node C stays valid.
            SimNCMachineApi.Global.XDestroyRecursive(root);
            Assert.False(root.IsValid);
            Assert.False(child.IsValid);
            Assert.True(keep.IsValid);
        }

        [Fact]
        public void AccumulatedTransformationFollowsTheAxisValues()
        {
            var root = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Machine", null);
            root.XSetTranslation(new SVector3(0, 0, 100));
            var x = Node<MachineNodeLinearAxis>(EMachineNodeType.LINEARAXIS, "X", root);
            x.XSetAxisDirection(SVector3.X_AXIS_POS);
            x.XSetAxisValue(10);
            var c = Node<MachineNodeRotationAxis>(EMachineNodeType.ROTATIONAXIS, "C", x);
            c.XSetAxisDirection(SVector3.Z_AXIS_POS);
            c.XSetRotationCenter(new SPoint3(1, 0, 0));
            c.XSetAxisValue(90);
            var tip = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Tip", c);
            tip.XSetTranslation(new SVector3(2, 0, 0));

            STransformation3 t;
            // With no base node given, the transformation runs from the tree's root down to the
            // tip, using the axes' current values.
            Assert.Equal(EResult.SUCCESS, MachineNodeBase.GetAccumulatedTransformation(null, true, tip, true, null, null, out t));
            // tip (2,0,0) turned about (1,0,0) -> (1,1,0), moved 10 along X and 100 up.
            Near(new SVector3(11, 1, 100), t.Translation);

            // Given values override the axes' own; the base node's part is left out on request.
            tip.GetAccumulatedTransformation(root, true, false, new MachineNodeAxisBase[] { x, c }, new double[] { 0, 0 }, out t);
            // X and C are both given 0, and Machine's own 100 up is left out, so only the tip's
            // own (2,0,0) remains.
            Near(new SVector3(2, 0, 0), t.Translation);
            tip.GetAccumulatedTransformationWithAxesAtZero(root, true, true, null, null, out t);
            // With the axes at zero but Machine's part included, the 100 up returns: (2,0,100).
            Near(new SVector3(2, 0, 100), t.Translation);
        }

        [Fact]
        public void AxisLimitsAndFeedRatesAreReadBack()
        {
            var x = Node<MachineNodeLinearAxis>(EMachineNodeType.LINEARAXIS, "X", null);
            x.XSetLimits(-250, 400);
            x.XSetUseAxisLimits(true);
            x.XSetFeedRates(30000, 12000);
            bool use;
            double lower, upper;
            // Limits read back as set, including the use flag set separately by
            // `XSetUseAxisLimits`.
            x.XGetLimits(out use, out lower, out upper);
            Assert.True(use);
            Assert.Equal(-250, lower);
            Assert.Equal(400, upper);
            double rapid, max;
            // Feed rates come back in the order they were set: 30000 first, then 12000.
            x.XGetFeedRates(out rapid, out max);
            Assert.Equal(30000, rapid);
            Assert.Equal(12000, max);
        }

        [Fact]
        public void MachineIsBuiltFromACopyOfItsDescription()
        {
            var description = MachineDescription.XCreate();
            var root = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Root", null);
            Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Head", root);
            description.RootNode = root;
            // The description holds the same node; assigning it as root gives the node no parent.
            Assert.Equal(root.Handle, description.RootNode.Handle);
            Assert.Null(root.XGetParent());

            Machine machine = Machine.XCreate(description);
            MachineNodeBase copy = machine.RootNode;
            // The machine builds its own copy of the tree: a different handle, but the same name
            // and children.
            Assert.NotEqual(root.Handle, copy.Handle);
            Assert.Equal("Root", copy.MachineNodeName);
            Assert.Equal(new[] { "Head" }, ((MachineNodeParentBase)copy).Select(n => n.MachineNodeName).ToArray());
        }

        [Fact]
        public void ShapeNodeBoxIsItsSolidsBoxPlacedInTheWorld()
        {
            var box = SolidDescription.XCreate();
            box.XSetBox(new SPoint3(0, 0, 0), new SPoint3(10, 20, 30));
            var solid = Solid.XCreate(box, box, false);
            SPoint3 min, max;
            solid.XCalcBoundingBox(EModel.COLLISION, EModelState.DEFAULT, out min, out max);
            // Box corners (0,0,0) and (10,20,30) give that maximum for the collision model.
            Near(new SVector3(10, 20, 30), max);

            var root = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Root", null);
            root.XSetRotation(SPoint3.ORIGIN, SVector3.Z_AXIS_POS, 90);
            var shape = Node<MachineNodeShape>(EMachineNodeType.SHAPE, "Body", root);
            shape.XSetTranslation(new SVector3(100, 0, 0));
            shape.XSetSolid(solid);

            // The shape's box spans x 100..110, y 0..20, z 0..30 in Root's frame. Turning by 90°
            // about Z maps (x, y) to (-y, x), giving x -20..0 and y 100..110.
            root.XCalcBoundingBox(out min, out max);
            Near(new SVector3(-20, 100, 0), min);
            Near(new SVector3(0, 110, 30), max);
            shape.XCalcLocalBoundingBox(out min, out max);
            // The local box leaves out the node's placement, so it starts at the origin.
            Near(new SVector3(0, 0, 0), min);

            // The shape given last counts.
            box.XSetCylinder(50, 5);
            Assert.Equal(ESolidDescriptionType.CYLINDER, box.Type);
            // The solid reflects the description's later change to a cylinder. Its box, -5..5
            // across and 0..50 high, shows 50 as the height and 5 as the radius.
            solid.XCalcBoundingBox(EModel.RENDER, EModelState.DEFAULT, out min, out max);
            Near(new SVector3(-5, -5, 0), min);
            Near(new SVector3(5, 5, 50), max);

            var empty = Node<MachineNodeGroup>(EMachineNodeType.GROUP, "Empty", null);
            // A group with no shapes returns the warning `WARNING_EMPTY_BBOX`, not an error.
            Assert.Equal(EResult.WARNING_EMPTY_BBOX, empty.CalcBoundingBox(out min, out max));
        }
    }
}
