/*
 * Presents a V02_00 reference coordinate system as a tree node whose children are its reference
 * coordinate positions, together with an editable coordinate system name. Adding or removing a
 * position edits the ReferenceCoordinatePositions list of the document node and records the change
 * on the undo stack before the list is changed. It then hands the tree-side work to the base TN.
 * Children is rebuilt from that list on every read, so the list decides what the tree shows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;

using BrateTor.SimNCApiBasics;
using ALDATO.Design;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V02_00
{
    [NodeNameProperty("Name")]
    class TN_ReferenceCoordinateSystem : TN
    {
        // Names of the properties whose changes are recorded for undo.
        private const string XH_CoordinateSystemName = nameof(CoordinateSystemName);
        protected TN_ReferenceCoordinateSystem(gdml.Nodes.V02_00.ReferenceCoordinateSystem gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {}

        internal gdml.Nodes.V02_00.ReferenceCoordinateSystem ReferenceCoordinateSystem { get { return GdmlNode as gdml.Nodes.V02_00.ReferenceCoordinateSystem; } }

        public override IList<TN> Children
        {
            get
            {
                // Each read creates new tree nodes through TN.Create, one per position, in list
                // order.
                IList<TN> children = new List<TN>();
                foreach (var refCoorPos in ReferenceCoordinateSystem.ReferenceCoordinatePositions)
                {
                    children.Add(TN.Create(refCoorPos, this, View));
                }
                return children;
            }
        }

        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
            // Offers only the reference coordinate position type in the insert menu.
            int i = popInsertItems.Tools.Add(GetItemForType(typeof(gdml.Nodes.V02_00.ReferenceCoordinatePosition), tbm));
        }

        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;

            // Any position type, subclasses included, may be inserted without limit. Every other
            // type is refused, with a count of zero.
            if (typeof(gdml.Nodes.V02_00.ReferenceCoordinatePosition).IsAssignableFrom(type))
            {
                maxCount = int.MaxValue;
                return true;
            }
            maxCount = 0;
            return false;
        }

        internal override TN InsertItem(Type type)
        {
            if (typeof(gdml.Nodes.V02_00.ReferenceCoordinatePosition).IsAssignableFrom(type))
            {
                // Creates an instance of the requested type, then appends it by passing the
                // current count as the index.
                gdml.Nodes.V02_00.ReferenceCoordinatePosition rcp = Activator.CreateInstance(type) as gdml.Nodes.V02_00.ReferenceCoordinatePosition;
                return AddChild(ReferenceCoordinateSystem.ReferenceCoordinatePositions.Count, type, rcp);
            }
            return null;
        }

        internal override TN AddChild(gdml.Nodes.__Node child)
        {
            if (child is gdml.Nodes.V02_00.ReferenceCoordinatePosition)
                return AddChild(ReferenceCoordinateSystem.ReferenceCoordinatePositions.Count, child.GetType(), child);

            // Any other node type throws InvalidOperationException.
            throw new InvalidOperationException();
        }

        internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child)
        {

            // An index of -1 skips the document edit but still reaches base.AddChild.
            if (index != -1)
            {
                if (typeof(gdml.Nodes.V02_00.ReferenceCoordinatePosition).IsAssignableFrom(type))
                {
                    // An index past the end turns into an append: with 3 positions, index 10
                    // becomes 3.
                    index = Math.Min(index, ReferenceCoordinateSystem.ReferenceCoordinatePositions.Count);
                    // The undo entry is recorded with the clamped index, before the insert
                    // happens.
                    UndoStack.RecordNodeAdded(Owner, index, typeof(gdml.Nodes.V02_00.ReferenceCoordinatePosition), ReferenceCoordinateSystem, child);
                    ReferenceCoordinateSystem.ReferenceCoordinatePositions.Insert(index, child as gdml.Nodes.V02_00.ReferenceCoordinatePosition);
                }
            }
            // Types that are not positions reach base.AddChild without changing the list.
            return base.AddChild(index, type, child);
        }

        internal override TN RemoveChild(gdml.Nodes.__Node child)
        {
            if (child is gdml.Nodes.V02_00.ReferenceCoordinatePosition)
            {
                // A position that is not in the list gives -1, so nothing is recorded or removed,
                // but base.RemoveChild still runs.
                int index = ReferenceCoordinateSystem.ReferenceCoordinatePositions.IndexOf(child as gdml.Nodes.V02_00.ReferenceCoordinatePosition);
                if (index != -1)
                {
                    UndoStack.RecordNodeRemoved(Owner, index, typeof(gdml.Nodes.V02_00.ReferenceCoordinatePosition), ReferenceCoordinateSystem, child);
                    ReferenceCoordinateSystem.ReferenceCoordinatePositions.RemoveAt(index);
                }
            }
            return base.RemoveChild(child);
        }

        internal override int IndexOf(gdml.Nodes.__Node child)
        {
            int index = 0;
            if (child is gdml.Nodes.V02_00.ReferenceCoordinatePosition)
            {
                int i1 = ReferenceCoordinateSystem.ReferenceCoordinatePositions.IndexOf(child as gdml.Nodes.V02_00.ReferenceCoordinatePosition);
                // A position not yet in the list is placed after the last one: with 2 positions,
                // an unknown one gets index 2. Nodes that are not positions give -1.
                index += i1 == -1 ? ReferenceCoordinateSystem.ReferenceCoordinatePositions.Count : i1;
                return index;
            }
            return -1;
        }

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitReferenceCoordinateSystem(this); }

        /// <summary>
        /// Edited through StringListEditor over TN_CoordinateSystem. The setter only stores the
        /// string and does not check it against existing coordinate systems.
        /// </summary>
        [Editor(typeof(StringListEditor<TN_CoordinateSystem>), typeof(UITypeEditor))]
        [Category("CAT_CoordinateSystem")]
        public string CoordinateSystemName
        {
            get { return ReferenceCoordinateSystem.CoordinateSystemName; }
            set
            {
                string oldV = ReferenceCoordinateSystem.CoordinateSystemName;
                ReferenceCoordinateSystem.CoordinateSystemName = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                UndoStack.RecordPropertyChanged(Owner, this, XH_CoordinateSystemName, oldV, value);
            }
        }
    }
}
