/*
 * Presents a reference-positions node whose children are its axis positions followed by its
 * coordinate systems, and keeps both model lists, the tree and the undo stack in step. Either kind
 * may be inserted without limit. InsertItem and the one-argument AddChild append to the list that
 * matches the child's type, going through the indexed AddChild, which records undo and inserts
 * before deferring to the base class. RemoveChild and IndexOf look the child up in the list for
 * its own type, so positions count within that list, not across both.
 */
namespace ALDATO.TreeNodes.V01_00
{
	using gdml.Nodes;
	using gdml.Nodes.V01_00;
    using gdml.Nodes.V02_00;
    using global::ALDATO.Design;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Reflection;
	using BrateTor.SimNCApiBasics;
	using Infragistics.Win.UltraWinToolbars;
    using System.Linq;

    [FixedNodeName(typeof(gdml.Nodes.V01_00.ReferencePositions))]
	internal class TN_ReferencePositions : TN
	{
		protected TN_ReferencePositions(gdml.Nodes.V01_00.ReferencePositions gdmlNode, TN parentTreeNode)
			:
			base(gdmlNode, parentTreeNode)
		{
		}

		internal gdml.Nodes.V01_00.ReferencePositions ReferencePositions { get { return GdmlNode as gdml.Nodes.V01_00.ReferencePositions; } }


		//*** TN
		public override IList<TN> Children
		{
			get
            {
				IList<TN> children = new List<TN>();
				// Axis positions come first, then coordinate systems; each foreach casts the
				// elements to its named type.
				foreach (ReferenceAxisPosition child in ReferencePositions.AxisPositions)
				{
					children.Add(Create(child, this, View));
				}

                foreach (ReferenceCoordinateSystem child in ReferencePositions.CoordinateSystems)
                {
                    children.Add(Create(child, this, View));
                }
                return children;
			}
		}


		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			// The Insert menu offers exactly these two types, axis position first.
			int i = popInsertItems.Tools.Add(GetItemForType(typeof(ReferenceAxisPosition), tbm));
			int j = popInsertItems.Tools.Add(GetItemForType(typeof(ReferenceCoordinateSystem), tbm));
		}

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
			ButtonTool button = Program.GetButton<ButtonTool>(Program.ToolReferencePositionsKey, tbm);
			// The tool is added by key and tagged with the model node, not this tree node.
			ToolBase bt = contextMenu.Tools.AddTool(Program.ToolReferencePositionsKey);
			bt.Tag = ReferencePositions;
		}


		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			// Both kinds are unlimited and never inserted as a replacement.
			asReplacement = false;
			if (typeof(ReferenceAxisPosition).IsAssignableFrom(type))
			{
				maxCount = int.MaxValue;
				return true;
			}

			if (typeof(ReferenceCoordinateSystem).IsAssignableFrom(type))
			{
				maxCount = int.MaxValue;
				return true;
			}

			maxCount = 0;
			return false;
		}

		internal override TN InsertItem(Type type)
		{
			if (typeof(ReferenceAxisPosition).IsAssignableFrom(type))
			{
				ReferenceAxisPosition p = System.Activator.CreateInstance(type) as ReferenceAxisPosition;
				// Appends at the end of the axis-position list; the branch below appends to the
				// coordinate-system list.
				return AddChild(ReferencePositions.AxisPositions.Count, type, p);
			}
            if (typeof(ReferenceCoordinateSystem).IsAssignableFrom(type))
            {
                ReferenceCoordinateSystem p = System.Activator.CreateInstance(type) as ReferenceCoordinateSystem;
                return AddChild(ReferencePositions.CoordinateSystems.Count, type, p);
            }
            return null;
		}

		internal override TN AddChild(__Node child)
		{
			if (child is ReferenceAxisPosition)
			{
				return AddChild(ReferencePositions.AxisPositions.Count, child.GetType(), child);
			}
			if (child is ReferenceCoordinateSystem)
			{
				return AddChild(ReferencePositions.CoordinateSystems.Count, child.GetType(), child);
			}
			// Any other node type raises an exception instead of returning null.
			throw new InvalidOperationException();
		}
		internal override TN AddChild(int index, Type type, __Node child)
		{
			// Each block clamps and inserts only for its own type, so a child enters one list.
			// With 2 coordinate systems, index 5 for a coordinate system is clamped to 2. An index
			// of -1 skips both blocks.
			if (index != -1)
			{
				if (typeof(ReferenceAxisPosition).IsAssignableFrom(type))
				{
					index = Math.Min(index, ReferencePositions.AxisPositions.Count);
					UndoStack.RecordNodeAdded(Owner, index, typeof(ReferenceAxisPosition), ReferencePositions, child);
					ReferencePositions.AxisPositions.Insert(index, child as ReferenceAxisPosition);
				}
			}
            if (index != -1)
            {
                if (typeof(ReferenceCoordinateSystem).IsAssignableFrom(type))
                {
                    index = Math.Min(index, ReferencePositions.CoordinateSystems.Count);
                    UndoStack.RecordNodeAdded(Owner, index, typeof(ReferenceCoordinateSystem), ReferencePositions, child);
                    ReferencePositions.CoordinateSystems.Insert(index, child as ReferenceCoordinateSystem);
                }
            }
            return base.AddChild(index, type, child);
		}
		internal override TN RemoveChild(__Node child)
		{
			if (child is ReferenceAxisPosition)
			{
				// The position is captured before removal so undo can reinsert there; an unlisted
				// child changes nothing here.
				int index = ReferencePositions.AxisPositions.IndexOf(child as ReferenceAxisPosition);
				if (index != -1)
				{
					UndoStack.RecordNodeRemoved(Owner, index, typeof(ReferenceAxisPosition), ReferencePositions, child);
					ReferencePositions.AxisPositions.RemoveAt(index);
				}
			}
            else if (child is ReferenceCoordinateSystem)
            {
                int index = ReferencePositions.CoordinateSystems.IndexOf(child as ReferenceCoordinateSystem);
                if (index != -1)
                {
                    UndoStack.RecordNodeRemoved(Owner, index, typeof(ReferenceCoordinateSystem), ReferencePositions, child);
                    ReferencePositions.CoordinateSystems.RemoveAt(index);
                }
            }
            return base.RemoveChild(child);
		}

		internal override int IndexOf(__Node child)
		{
			int index = 0;
			if (child is ReferenceAxisPosition)
			{
				int j = ReferencePositions.AxisPositions.IndexOf(child as ReferenceAxisPosition);
				// Gives the position in the axis-position list, or its Count when absent.
				// Coordinate systems are numbered from 0 in their own list, so an axis position
				// and a coordinate system can share an index.
				index += j == -1 ? ReferencePositions.AxisPositions.Count : j;
				return index;
			}
            if (child is ReferenceCoordinateSystem)
            {
                int j = ReferencePositions.CoordinateSystems.IndexOf(child as ReferenceCoordinateSystem);
                index += j == -1 ? ReferencePositions.CoordinateSystems.Count : j;
                return index;
            }
            // Nodes of any other type give -1.
            return -1;
		}
		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitReferencePositions(this);
		}
	}
}
