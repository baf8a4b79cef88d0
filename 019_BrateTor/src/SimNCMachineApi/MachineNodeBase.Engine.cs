/*
 * Wraps the engine's machine-node tree, reached through handles and the Native calls, as typed
 * node objects. Most methods ask the engine for a raw value or child and parent handles, wrap the
 * handles with GetObject, and turn the engine's status into an EResult. Searches, full path names,
 * accumulated transformations and bounding boxes all walk the tree themselves, up through
 * GetParent or down through ChildNodes, and compare nodes by Handle rather than by wrapper object.
 * Transformations along a path combine each node's own transformation with its axis motion, and
 * the bounding boxes use those transformations to place each node's solid. Machine.Create builds a
 * machine by cloning a description's root node under it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

namespace BrateTor.SimNCMachineApi
{
    /// <summary>
    /// The raw node-tree methods: parents and children, names and paths, searches, the node's
    /// transformation and the transformations accumulated along the tree with axis values, and
    /// bounding boxes of the solids below a node.
    /// </summary>
    public partial class MachineNodeBase
    {
        public static EResult Create(EMachineNodeType i_type, out MachineNodeBase lo_machineNodeBase)
        {
            return GetObject(out lo_machineNodeBase, Native.BS_CreateMachineNode((int)i_type));
        }

        public EResult CloneRecursive(bool i_cloneGeometries, out MachineNodeBase lo_machineNodeBase)
        {
            return EngineValues.Clone(this, out lo_machineNodeBase);
        }

        /// <summary>
        /// The engine's node type is cast straight to EMachineNodeType, so the two enums must keep
        /// the same numbering.
        /// </summary>
        public EResult GetType(out EMachineNodeType lo_type)
        {
            BSMACHINE_MachineNodeType type;
            EResult result = (EResult)Native.BS_GetMachineNodeType(Handle, out type);
            lo_type = (EMachineNodeType)type;
            return result;
        }

        public EResult GetAnyParent(out BaseClass lo_parent)
        {
            lo_parent = null;
            uint parent;
            EResult result = (EResult)Native.BS_GetParent(Handle, out parent);
            // A failed parent query gives null and the engine's code; otherwise the handle is
            // wrapped, whatever kind of object it is.
            return result != EResult.SUCCESS ? result : GetObject(out lo_parent, parent);
        }

        /// <summary>The parent node; null for a root node and for the root of a description.</summary>
        public EResult GetParent(out MachineNodeParentBase lo_parent)
        {
            BaseClass parent;
            EResult result = GetAnyParent(out parent);
            lo_parent = parent as MachineNodeParentBase;
            return result;
        }

        public EResult GetMachineNodeName(out string lo_machineNodeName)
        {
            object[] values;
            // The name is read as the first entry of the engine's value list; As gives the value
            // at index 0.
            EResult result = EngineValues.Get(this, "MachineNodeName", null, out values);
            lo_machineNodeName = EngineValues.As<string>(values, 0);
            return result;
        }

        public EResult SetMachineNodeName(string i_name)
        {
            return EngineValues.Set(this, "MachineNodeName", 0, i_name);
        }

        /// <summary>The names from the root node down to this one, joined by '/'.</summary>
        public EResult GetMachineNodeFullPathName(out string lo_machineNodeFullPathName)
        {
            var names = new List<string>();
            // Walks up from this node, putting each name in front, so a root "M" with child "X"
            // gives "M/X"; the loop ends when GetParent yields null, and its status is not
            // checked.
            for (MachineNodeBase node = this; node != null; )
            {
                string name;
                EResult result = node.GetMachineNodeName(out name);
                if (result != EResult.SUCCESS)
                {
                    // A name that cannot be read ends the walk with no partial path.
                    lo_machineNodeFullPathName = null;
                    return result;
                }
                names.Insert(0, name);
                MachineNodeParentBase parent;
                node.GetParent(out parent);
                node = parent;
            }
            lo_machineNodeFullPathName = string.Join("/", names);
            return EResult.SUCCESS;
        }

        #region Search

        /// <summary>
        /// Shared depth-first walk for the name searches: the subtree's top node is tested first,
        /// then each child's subtree in engine order, so results come in pre-order.
        /// </summary>
        private static EResult Search(MachineNodeBase i_subtree, Func<MachineNodeBase, bool> i_match, out MachineNodeBase[] o_matches)
        {
            var found = new List<MachineNodeBase>();
            if (i_subtree == null)
            {
                // A null subtree still gives an empty array, so callers can loop over the result
                // without a null check.
                o_matches = new MachineNodeBase[0];
                return EResult.ERROR_BAD_PARAMETER;
            }
            Action<MachineNodeBase> walk = null;
            walk = node =>
            {
                if (i_match(node)) found.Add(node);
                foreach (MachineNodeBase child in node.ChildNodes())
                    walk(child);
            };
            walk(i_subtree);
            o_matches = found.ToArray();
            return EResult.SUCCESS;
        }

        /// <summary>
        /// Lazy: the engine's child list is read when enumeration starts, and handles that cannot
        /// be wrapped as machine nodes are skipped, so the count can be below the engine's child
        /// count.
        /// </summary>
        internal IEnumerable<MachineNodeBase> ChildNodes()
        {
            uint[] children;
            Native.BS_GetChildren(Handle, out children);
            foreach (uint h in children)
            {
                MachineNodeBase child;
                if (GetObject(out child, h) == EResult.SUCCESS && child != null)
                    yield return child;
            }
        }

        /// <summary>
        /// A null name becomes "", so equality tests compare against "" and Regex.IsMatch, which
        /// throws on null input, always gets a string.
        /// </summary>
        private string NameOrEmpty()
        {
            string name;
            GetMachineNodeName(out name);
            return name ?? "";
        }

        public static EResult SearchNodeByName(string i_name, MachineNodeBase i_subtree, out MachineNodeBase[] lo_matches)
        {
            return Search(i_subtree, n => n.NameOrEmpty() == i_name, out lo_matches);
        }

        /// <summary>'*' stands for any run of characters and '?' for one.</summary>
        public static EResult SearchNodeByWildcardName(string i_wildcardName, MachineNodeBase i_subtree, out MachineNodeBase[] lo_matches)
        {
            // Escape turns '*' and '?' into "\*" and "\?", which are then swapped for ".*" and
            // "."; "Axis*" becomes "^Axis.*$" and matches "AxisX" but not "MainAxis". A null
            // pattern gives "^$", which matches only empty names.
            var rx = new System.Text.RegularExpressions.Regex("^" + System.Text.RegularExpressions.Regex.Escape(i_wildcardName ?? "")
                .Replace("\\*", ".*").Replace("\\?", ".") + "$");
            return Search(i_subtree, n => rx.IsMatch(n.NameOrEmpty()), out lo_matches);
        }

        public static EResult SearchNodeByFullPathName(string i_fullPathName, MachineNodeBase i_subtree, out MachineNodeBase[] lo_matches)
        {
            // The whole path must match, from the root down, not only the part inside i_subtree.
            return Search(i_subtree, n => n.XGetMachineNodeFullPathName() == i_fullPathName, out lo_matches);
        }

        public static EResult SearchNodeByEndOfFullPathName(string i_endOfFullPathName, MachineNodeBase i_subtree, out MachineNodeBase[] lo_matches)
        {
            return Search(i_subtree, n =>
            {
                string path = n.XGetMachineNodeFullPathName();
                // The suffix must start at a '/' boundary: "B/C" matches "A/B/C" but not "A/XB/C".
                return path == i_endOfFullPathName || path.EndsWith("/" + i_endOfFullPathName);
            }, out lo_matches);
        }

        /// <summary>
        /// Results come in a fixed order: the scope node, then matching descendants depth-first,
        /// then matching ancestors from nearest up.
        /// </summary>
        public static EResult SearchNodesByTypes(EMachineNodeType[] i_typeArray, MachineNodeBase i_scopeNode, ESearchScope i_scopeType, out MachineNodeBase[] lo_matches)
        {
            lo_matches = new MachineNodeBase[0];
            if (i_scopeNode == null)
                return EResult.ERROR_BAD_PARAMETER;
            Func<MachineNodeBase, bool> match = n =>
            {
                EMachineNodeType type;
                n.GetType(out type);
                return i_typeArray.Contains(type);
            };
            var found = new List<MachineNodeBase>();
            if ((i_scopeType & ESearchScope.THIS_NODE) != 0 && match(i_scopeNode))
                found.Add(i_scopeNode);
            if ((i_scopeType & (ESearchScope.SUBTREE_COMPLETE | ESearchScope.SUBTREE_STOP_ON_MATCH)) != 0)
            {
                // SUBTREE_COMPLETE wins when both subtree flags are set; with only
                // SUBTREE_STOP_ON_MATCH, a matching child is kept but its own subtree is not
                // searched.
                bool stop = (i_scopeType & ESearchScope.SUBTREE_COMPLETE) == 0;
                Action<MachineNodeBase> walk = null;
                walk = node =>
                {
                    foreach (MachineNodeBase child in node.ChildNodes())
                    {
                        bool hit = match(child);
                        if (hit) found.Add(child);
                        // The scope node itself is not tested here; only THIS_NODE adds it.
                        if (!(hit && stop)) walk(child);
                    }
                };
                walk(i_scopeNode);
            }
            if ((i_scopeType & (ESearchScope.ONE_ANCESTOR | ESearchScope.ALL_ANCESTORS)) != 0)
            {
                MachineNodeParentBase parent;
                // The step part re-reads the parent into the same variable, climbing one level per
                // pass until a root gives null.
                for (i_scopeNode.GetParent(out parent); parent != null; parent.GetParent(out parent))
                {
                    if (!match(parent)) continue;
                    found.Add(parent);
                    // ONE_ANCESTOR keeps only the nearest matching ancestor; ALL_ANCESTORS keeps
                    // every one up to the root.
                    if ((i_scopeType & ESearchScope.ALL_ANCESTORS) == 0) break;
                }
            }
            lo_matches = found.ToArray();
            return EResult.SUCCESS;
        }

        public static EResult SearchNodeByType(EMachineNodeType i_type, MachineNodeBase i_scopeNode, ESearchScope i_scopeType, out MachineNodeBase[] lo_matches)
        {
            // Wraps the single type in a one-entry array.
            return SearchNodesByTypes(new[] { i_type }, i_scopeNode, i_scopeType, out lo_matches);
        }

        #endregion

        #region Transformations

        public EResult GetTransformation(out STransformation3 o_transformation)
        {
            object[] values;
            EResult result = EngineValues.Get(this, "Transformation", null, out values);
            // With no stored value the node counts as unmoved; the status then comes from Check,
            // so an empty value is not itself an error.
            o_transformation = values == null ? STransformation3.IDENTITY : EngineValues.As<STransformation3>(values, 0);
            return values == null ? EngineValues.Check(this) : result;
        }

        public EResult SetTransformation(STransformation3 i_transformation)
        {
            return EngineValues.Set(this, "Transformation", 0, i_transformation);
        }

        public EResult GetTranslation(out SVector3 o_translation)
        {
            STransformation3 t;
            EResult result = GetTransformation(out t);
            o_translation = t.Translation;
            return result;
        }

        public EResult SetTranslation(SVector3 i_translation)
        {
            // Read-modify-write keeps the rotation part; only the translation is replaced.
            STransformation3 t;
            EResult result = GetTransformation(out t);
            if (result != EResult.SUCCESS) return result;
            t.Translation = i_translation;
            return SetTransformation(t);
        }

        public EResult GetRotation(out SPoint3 o_rotationCenter, out SVector3 o_rotationAxis, out double o_rotationAngle)
        {
            STransformation3 t;
            EResult result = GetTransformation(out t);
            o_rotationCenter = t.RotationAxisPoint;
            o_rotationAxis = t.RotationAxisDirection;
            o_rotationAngle = t.RotationAngle;
            return result;
        }

        public EResult SetRotation(SPoint3 i_rotationCenter, SVector3 i_rotationAxis, double i_rotationAngle)
        {
            STransformation3 t;
            // The translation part is kept; the centre, axis and angle replace the old rotation
            // together.
            EResult result = GetTransformation(out t);
            if (result != EResult.SUCCESS) return result;
            t.RotationAxisPoint = i_rotationCenter;
            t.RotationAxisDirection = i_rotationAxis;
            t.RotationAngle = i_rotationAngle;
            return SetTransformation(t);
        }

        /// <summary>
        /// The node's own transformation followed by the motion of its axis: a linear axis moves
        /// along its direction by its value, a rotation axis turns about its centre and direction
        /// by its value in degrees. The value comes from the given axes and values when the node
        /// is among them, else it is the axis's own value (or zero).
        /// </summary>
        private STransformation3 LocalTransformation(MachineNodeAxisBase[] i_axes, double[] i_values, bool i_axesAtZero)
        {
            STransformation3 t;
            // The read status is ignored; a node without a stored transformation gives the
            // identity.
            GetTransformation(out t);
            MachineNodeAxisBase axis = this as MachineNodeAxisBase;
            if (axis == null)
                return t;
            double value = 0.0;
            // Axes are matched by Handle, so a different wrapper for the same engine node still
            // matches.
            int index = i_axes == null ? -1 : Array.FindIndex(i_axes, a => a != null && a.Handle == Handle);
            // A value is taken only when the arrays line up: an axis found at index 2 with a value
            // array of length 2 falls through to the next branch.
            if (index >= 0 && i_values != null && index < i_values.Length)
                value = i_values[index];
            else if (!i_axesAtZero)
                axis.GetAxisValue(out value);
            SVector3 direction;
            axis.GetAxisDirection(out direction);
            STransformation3 motion;
            if (this is MachineNodeRotationAxis)
            {
                SPoint3 center;
                ((MachineNodeRotationAxis)this).GetRotationCenter(out center);
                // A rotation axis with value 30 turns 30 degrees about the line through its centre
                // along its direction, with no translation.
                motion = new STransformation3(SVector3.ZERO, center, direction, value);
            }
            else
            {
                // A linear axis with direction (0,0,1) and value 5 moves by (0,0,5).
                motion = new STransformation3(direction * value);
            }
            return SimNCApiBasics.Global.XMultTransformation(t, motion);
        }

        private static EResult Accumulate(MachineNodeBase i_base, bool i_includingBaseNode, MachineNodeBase i_node, bool i_includingMachineNode,
            MachineNodeAxisBase[] i_axes, double[] i_values, bool i_axesAtZero, out STransformation3 o_transformation)
        {
            o_transformation = STransformation3.IDENTITY;
            if (i_node == null)
                return EResult.ERROR_BAD_PARAMETER;
            var path = new List<MachineNodeBase>();
            MachineNodeBase node = i_node;
            // Collects the nodes from i_node up to, but not including, i_base, with the top one
            // first, so the product runs from the top down.
            while (node != null && (i_base == null || node.Handle != i_base.Handle))
            {
                path.Insert(0, node);
                MachineNodeParentBase parent;
                node.GetParent(out parent);
                node = parent;
            }
            // Reaching the root without meeting i_base means i_node is not below it.
            if (i_base != null && node == null)
                return EResult.ERROR_TREE_STRUCTURE;
            if (i_base != null && i_includingBaseNode)
                path.Insert(0, i_base);
            // With i_base equal to i_node the loop collects nothing; the path is then just the
            // base, if included, and is dropped again when i_includingMachineNode is false.
            if (!i_includingMachineNode && path.Count > 0 && path[path.Count - 1].Handle == i_node.Handle)
                path.RemoveAt(path.Count - 1);
            foreach (MachineNodeBase n in path)
                o_transformation = SimNCApiBasics.Global.XMultTransformation(o_transformation, n.LocalTransformation(i_axes, i_values, i_axesAtZero));
            return EResult.SUCCESS;
        }

        /// <summary>
        /// The transformation from i_base (the root when null) down to i_machineNode, with the
        /// given axes at the given values.
        /// </summary>
        public static EResult GetAccumulatedTransformation(MachineNodeBase i_base, bool i_includingBaseNode, MachineNodeBase i_machineNode, bool i_includingMachineNode,
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_valueArray, out STransformation3 o_transformation)
        {
            return Accumulate(i_base, i_includingBaseNode, i_machineNode, i_includingMachineNode, i_machineNodeAxisBaseArray, i_valueArray, false, out o_transformation);
        }

        public EResult GetAccumulatedTransformation(MachineNodeBase i_base, bool i_includingMachineNode, bool i_includingBaseNode,
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_valueArray, out STransformation3 lo_transformation)
        {
            // The instance overloads take i_includingMachineNode before i_includingBaseNode, the
            // reverse of the static one; each is passed to the matching Accumulate parameter.
            return Accumulate(i_base, i_includingBaseNode, this, i_includingMachineNode, i_machineNodeAxisBaseArray, i_valueArray, false, out lo_transformation);
        }

        public EResult GetAccumulatedTransformationWithAxesAtZero(MachineNodeBase i_base, bool i_includingMachineNode, bool i_includingBaseNode,
            MachineNodeAxisBase[] i_machineNodeAxisBaseArray, double[] i_valueArray, out STransformation3 lo_transformation)
        {
            // With axes at zero, an axis missing from the given arrays contributes no motion
            // instead of its current value.
            return Accumulate(i_base, i_includingBaseNode, this, i_includingMachineNode, i_machineNodeAxisBaseArray, i_valueArray, true, out lo_transformation);
        }

        #endregion

        #region Bounding boxes

        /// <summary>
        /// Box of the solids held by the shape nodes of this subtree, in the frame of i_frame
        /// (the world when null). False when the subtree holds no solid with a known box.
        /// </summary>
        private bool SubtreeBox(MachineNodeBase i_frame, ref SPoint3 io_min, ref SPoint3 io_max)
        {
            bool any = false;
            object[] solid;
            // Only nodes whose "Solid" value holds an object with a known collision-model box add
            // to the result.
            EngineValues.Get(this, "Solid", null, out solid);
            BaseObject geometry = EngineValues.As<BaseObject>(solid, 0);
            SPoint3 min, max;
            if (geometry != null && EngineValues.ObjectBox(geometry, EModel.COLLISION, out min, out max))
            {
                STransformation3 toWorld, toFrame = STransformation3.IDENTITY;
                // Places the solid with each axis at its current value, from the root down to and
                // including this node.
                Accumulate(null, true, this, true, null, null, false, out toWorld);
                if (i_frame != null)
                    Accumulate(null, true, i_frame, true, null, null, false, out toFrame);
                // The world placement is brought into i_frame by the inverse of i_frame's own
                // world transformation, then merged into io_min and io_max.
                EngineValues.AddBox(SimNCApiBasics.Global.XMultTransformation(toFrame.Inverse, toWorld), min, max, ref io_min, ref io_max);
                any = true;
            }
            foreach (MachineNodeBase child in ChildNodes())
                any |= child.SubtreeBox(i_frame, ref io_min, ref io_max);
            return any;
        }

        private EResult Box(MachineNodeBase i_frame, out SPoint3 o_min, out SPoint3 o_max)
        {
            // The bounds start inverted so the first merged box replaces them; with
            // WARNING_EMPTY_BBOX they come back at these extremes.
            o_min = new SPoint3(Double.MaxValue, Double.MaxValue, Double.MaxValue);
            o_max = new SPoint3(Double.MinValue, Double.MinValue, Double.MinValue);
            EResult check = EngineValues.Check(this);
            if (check != EResult.SUCCESS)
                return check;
            // A failed Check returns before any walk, with the bounds still inverted.
            return SubtreeBox(i_frame, ref o_min, ref o_max) ? EResult.SUCCESS : EResult.WARNING_EMPTY_BBOX;
        }

        /// <summary>Box of the subtree's solids in world coordinates.</summary>
        public EResult CalcBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(null, out o_min, out o_max); }

        /// <summary>
        /// Gives the same world-frame box as CalcBoundingBox, as do the methods below it up to the
        /// local ones; all go through Box with no frame.
        /// </summary>
        public EResult GetBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(null, out o_min, out o_max); }

        public EResult CalcCollisionBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(null, out o_min, out o_max); }

        public EResult GetCollisionBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(null, out o_min, out o_max); }

        public EResult CalcMinimalBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(null, out o_min, out o_max); }

        public EResult CalcMinimalCollisionBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(null, out o_min, out o_max); }

        /// <summary>Box of the subtree's solids in this node's own frame.</summary>
        public EResult CalcLocalBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(this, out o_min, out o_max); }

        /// <summary>
        /// Same as CalcLocalBoundingBox: measured in this node's frame, its own transformation and
        /// axis motion included.
        /// </summary>
        public EResult GetLocalBoundingBox(out SPoint3 o_min, out SPoint3 o_max) { return Box(this, out o_min, out o_max); }

        #endregion
    }

    public partial class MachineNodeParentBase
    {
        public EResult GetNumberOfChildren(out uint numberOfChildren)
        {
            uint[] children;
            EResult result = (EResult)Native.BS_GetChildren(Handle, out children);
            // Counts the engine's raw child handles, which can differ from what ChildNodes yields.
            numberOfChildren = (uint)children.Length;
            return result;
        }

        public EResult GetFirstChild<T>(out T o_child)
            where T : MachineNodeBase
        {
            // Only children whose wrapper is a T count; a missing one is a warning, not an error.
            o_child = ChildNodes().OfType<T>().FirstOrDefault();
            return o_child == null ? EResult.WARNING_NO_SUCH_ELEMENT : EResult.SUCCESS;
        }

        public EResult GetNextChild<T>(MachineNodeBase i_current, out T o_next)
            where T : MachineNodeBase
        {
            // i_current is looked up among the T-typed children by Handle; if it is not among
            // them, or is the last, there is no next child.
            o_next = ChildNodes().OfType<T>().SkipWhile(c => c.Handle != i_current.Handle).Skip(1).FirstOrDefault();
            return o_next == null ? EResult.WARNING_NO_SUCH_ELEMENT : EResult.SUCCESS;
        }
    }

    public partial class MachineDescription
    {
        /// <summary>The root node is the description's one child in the engine's tree.</summary>
        public EResult GetRootNode(out MachineNodeBase o_machineNode)
        {
            uint[] children;
            EResult result = (EResult)Native.BS_GetChildren(Handle, out children);
            o_machineNode = null;
            // A description with no children gives a null root and the engine's status.
            return result != EResult.SUCCESS || children.Length == 0 ? result : GetObject(out o_machineNode, children[0]);
        }
    }

    public partial class Machine
    {
        /// <summary>A machine is built from a copy of its description's node tree.</summary>
        public static EResult Create(MachineDescription i_machineDescription, out Machine o_machine)
        {
            // A null description still goes through Create, and its result is returned with no
            // tree added.
            EResult result = EngineValues.Create(out o_machine, i_machineDescription);
            if (result != EResult.SUCCESS || i_machineDescription == null)
                return result;
            // Set to calculate permanent collisions, the machine gets its permanent layer at
            // position 0, which holds no colliding pairs: the stand-in finds no collisions.
            bool permanent;
            // A failed query is treated as false.
            if (i_machineDescription.GetCalcPermanentCollisions(out permanent) == EResult.SUCCESS && permanent)
            {
                EngineValues.Set(o_machine, "CollisionDataLayer", 1, 0u, 0, false, new MachineNodeBase[0], new MachineNodeBase[0]);
                o_machine.SetPermanentCollisionLayer(0);
            }
            MachineNodeBase root;
            // Without a root node the machine is returned with no tree.
            result = i_machineDescription.GetRootNode(out root);
            if (result != EResult.SUCCESS || root == null)
                return result;
            MachineNodeBase copy;
            result = root.CloneRecursive(true, out copy);
            // The clone, not the description's root, becomes the machine's child, and the AddChild
            // status is the method's result.
            return result != EResult.SUCCESS ? result : (EResult)Native.BS_AddChild(o_machine.Handle, copy.Handle);
        }

        public EResult GetRootNode(out MachineNodeBase o_machineNode)
        {
            uint[] children;
            EResult result = (EResult)Native.BS_GetChildren(Handle, out children);
            o_machineNode = null;
            // Like the description, the machine's first child is taken as its root; with no
            // children the node is null.
            return result != EResult.SUCCESS || children.Length == 0 ? result : GetObject(out o_machineNode, children[0]);
        }
    }
}
