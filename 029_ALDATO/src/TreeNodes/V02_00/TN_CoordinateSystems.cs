/*
 * Shows a coordinate-systems container as a tree node whose children are the entries of its
 * Systems list. Insert, add and remove calls change that list directly. Each change is first
 * recorded on the undo stack with its list position, and then the base class runs. Only types
 * assignable to CoordinateSystem are accepted, in any number and never as a replacement. IndexOf
 * reports positions in the same list, and the context menu gets two buttons whose enabled state
 * follows MayEdit.
 */
using Infragistics.Win.UltraWinToolbars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using gdml.Nodes.V02_00;
using ALDATO.Design;
using ALDATO.Localization;
using Node = gdml.Nodes.__Node;
using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V02_00
{
    [FixedNodeName(typeof(CoordinateSystems))]
    internal class TN_CoordinateSystems : TN
    { 
        protected TN_CoordinateSystems(CoordinateSystems gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        #region Properties

        internal CoordinateSystems CoordinateSystems { get { return GdmlNode as CoordinateSystems; } }

        /// <summary>
        /// Builds a new list on every read by calling Create for each entry of Systems in order, so
        /// the result matches the list at that moment.
        /// </summary>
        public override IList<TN> Children
        {
            get
            {
                IList<TN> list = new List<TN>();
                foreach (CoordinateSystem obj in CoordinateSystems.Systems)
                    list.Add(Create(obj, this, View) );
                return list;
            }
        }

        #endregion

        #region IInsertableNode Members

        /// <summary>
        /// Returns a new list on each access; it holds the one child type offered in the Insert
        /// menu.
        /// </summary>
        static ICollection<Type> ChildTypes { get { return new List<Type> { typeof(CoordinateSystem) }; } }

        /// <summary>
        /// Gets one button per child type and adds them to the popup by key, so with one type in
        /// ChildTypes the menu gets one entry.
        /// </summary>
        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
            List<ButtonTool> itemsToInsert = new List<ButtonTool>();
            foreach (var type in ChildTypes)
                itemsToInsert.Add(GetItemForType(type, tbm));
            popInsertItems.Tools.AddToolRange(itemsToInsert.Select(bt => bt.Key).ToArray());
        }

        #endregion

        #region IContextMenuItem Members

        /// <summary>
        /// Appends two buttons after the base entries. The first carries this node in its Tag, and
        /// the second copies its caption from the tool of the same key in the view. Both are
        /// enabled only when MayEdit is true.
        /// </summary>
        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);

            {
                ButtonTool buttonTool = Program.GetButton<ButtonTool>(A.j.fx(30451), tbm);
                int toolKeyIndex = contextMenu.Tools.Add(buttonTool);
                ToolBase newTool = contextMenu.Tools[toolKeyIndex];
                newTool.InstanceProps.Tag = this;
                newTool.SharedProps.Enabled = MayEdit;
            }

            {
                ToolBase aQuery = View.GetTool(A.j.fx(3028));
                ButtonTool buttonTool = Program.GetButton<ButtonTool>(A.j.fx(3028), tbm);
                int toolKeyIndex = contextMenu.Tools.Add(buttonTool);
                ToolBase newTool = contextMenu.Tools[toolKeyIndex];
                newTool.SharedProps.Caption = aQuery.SharedProps.Caption;
                newTool.SharedProps.Enabled = MayEdit;
            }
        }

        #endregion

        #region INodeAddRemoveChildV02 Members

        /// <summary>
        /// Any type assignable to CoordinateSystem is accepted with maxCount int.MaxValue and never
        /// as a replacement. Every other type gets maxCount 0 and false.
        /// </summary>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;
            if (typeof(CoordinateSystem).IsAssignableFrom(type)) { maxCount = int.MaxValue; return true; }
            maxCount = 0; return false;
        }

        /// <summary>
        /// Activator.CreateInstance needs a public parameterless constructor on the type. The new
        /// node is appended at index Count, and null is returned for types that are not coordinate
        /// systems.
        /// </summary>
        internal override TN InsertItem(Type type)
        {
            // new item at end
            if (typeof(CoordinateSystem).IsAssignableFrom(type))
            {
                Node newNode = Activator.CreateInstance(type) as Node;
                return AddChild(CoordinateSystems.Systems.Count, type, newNode);
            }
            return null;
        }

        /// <summary>
        /// Passes the current Count so the child is appended. Passing -1 would make the overload
        /// below skip the Systems list.
        /// </summary>
        internal override TN AddChild(Node child)
        {
            return AddChild(CoordinateSystems.Systems.Count, child.GetType(), child);
        }

        internal override TN AddChild(int index, Type type, Node child)
        {
            // With -1 the Systems list is left unchanged and only the base class runs.
            if (index != -1) // specific index was provided
            {
                if (typeof(CoordinateSystem).IsAssignableFrom(type))
                {
                    // An index past the end is clamped to Count; for example, index 7 with 3
                    // systems inserts at 3. The undo record stores this clamped index, written
                    // before the insert.
                    index = Math.Min(index, CoordinateSystems.Systems.Count);
                    UndoStack.RecordNodeAdded(Owner, index, typeof(CoordinateSystem), CoordinateSystems, child);
                    CoordinateSystems.Systems.Insert(index, child as CoordinateSystem);
                }
            }
            return base.AddChild(index, type, child);
        }

        internal override TN RemoveChild(Node child)
        {
            if (child is CoordinateSystem)
            {
                // The node is removed only when it is found in the list. The undo record is
                // written before RemoveAt, with the index the node held.
                int index = CoordinateSystems.Systems.IndexOf(child as CoordinateSystem);
                if (index != -1)
                {
                    UndoStack.RecordNodeRemoved(Owner, index, typeof(CoordinateSystem), CoordinateSystems, child);
                    CoordinateSystems.Systems.RemoveAt(index);
                }
            }
            // The base class runs whether or not the node was in the list.
            return base.RemoveChild(child);
        }

        internal override int IndexOf(Node child)
        {
            int index = 0;

            if (child is CoordinateSystem)
            {
                int n = CoordinateSystems.Systems.IndexOf(child as CoordinateSystem);
                // A coordinate system not in the list is reported at Count, just past the last
                // entry; for example, 2 with two systems. Any other node type gives -1.
                index += (n == -1) ? CoordinateSystems.Systems.Count : n;
                return index;
            }
            return -1;
        }

        #endregion

        #region INode Members

        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitCoordinateSystems(this);
        }

        #endregion
    }
}
