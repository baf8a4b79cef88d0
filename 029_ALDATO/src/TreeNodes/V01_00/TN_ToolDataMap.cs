/*
 * Presents a tool data map as a tree node whose children are its tools, each a CtrlTool1 or
 * subtype. Only CtrlTool1 is offered in the Insert menu. InsertItem and the one-argument AddChild
 * append through the indexed AddChild, which clamps the index, records undo and inserts into
 * ToolDataMap.Tools before deferring to the base class. RemoveChild records undo and removes
 * before the same hand-over.
 */
namespace ALDATO.TreeNodes.V01_00
{
	using gdml.Nodes;
	using gdml.Nodes.V01_00;
	using global::ALDATO.Design;
	using System;
	using System.Collections.Generic;
    using System.Linq;
	using BrateTor.SimNCApiBasics;
	using Infragistics.Win.UltraWinToolbars;


    [FixedNodeName(typeof(gdml.Nodes.V01_00.ToolDataMap))]
	internal class TN_ToolDataMap : TN
	{
		protected TN_ToolDataMap(gdml.Nodes.V01_00.ToolDataMap gdmlNode, TN parentTreeNode)
			:
			base(gdmlNode, parentTreeNode)
		{
		}

		internal gdml.Nodes.V01_00.ToolDataMap ToolDataMap { get { return GdmlNode as gdml.Nodes.V01_00.ToolDataMap; } }


		//*** TN
		public override IList<TN> Children
		{
			get
			{
				IList<TN> children = new List<TN>();
				foreach (var child in ToolDataMap.Tools)
				{
					children.Add(Create(child, this, View));
				}
				return children;
			}
		}


		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			int i = popInsertItems.Tools.Add(GetItemForType(typeof(CtrlTool1), tbm));
		}

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			asReplacement = false;
			if (typeof(CtrlTool1).IsAssignableFrom(type))
			{
				maxCount = int.MaxValue;
				return true;
			}
			maxCount = 0;
			return false;
		}

		internal override TN InsertItem(Type type)
		{
			if (typeof(CtrlTool1).IsAssignableFrom(type))
			{
				CtrlTool1 t = System.Activator.CreateInstance(type) as CtrlTool1;
				return AddChild(ToolDataMap.Tools.Count, type, t);
			}
			return null;
		}

		internal override TN AddChild(__Node child)
		{
			// Appends by passing the current Count; the indexed overload checks the runtime type
			// before touching Tools.
			return AddChild(ToolDataMap.Tools.Count, child.GetType(), child);
		}
		internal override TN AddChild(int index, Type type, __Node child)
		{
			if (index != -1)
			{
				if (typeof(CtrlTool1).IsAssignableFrom(type))
				{
					// Out-of-range indices become an append: index 9 with 4 tools becomes 4.
					index = Math.Min(index, ToolDataMap.Tools.Count);
					UndoStack.RecordNodeAdded(Owner, index, typeof(CtrlTool1), ToolDataMap, child);
					ToolDataMap.Tools.Insert(index, child as CtrlTool1);
				}
			}
			return base.AddChild(index, type, child);
		}
		internal override TN RemoveChild(__Node child)
		{
			if (child is CtrlTool1)
			{
				// The position is taken before removal so undo can put the tool back in place.
				int index = ToolDataMap.Tools.IndexOf(child as CtrlTool1);
				if (index != -1)
				{
					UndoStack.RecordNodeRemoved(Owner, index, typeof(CtrlTool1), ToolDataMap, child);
					ToolDataMap.Tools.RemoveAt(index);
				}
			}
			return base.RemoveChild(child);
		}

		internal override int IndexOf(__Node child)
		{
			int index = 0;
			if (child is CtrlTool1)
			{
				int p = ToolDataMap.Tools.IndexOf(child as CtrlTool1);
				// An absent tool maps to Count, the next append position; non-tools give -1.
				index += p == -1 ? ToolDataMap.Tools.Count : p;
				return index;
			}
			return -1;
		}
		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitToolDataMap(this);
		}
	}
}
