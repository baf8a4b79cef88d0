/*
 * Leaf tree node for a macro reference: it has no children, offers no insert items, its insert,
 * add and remove methods return null, and IndexOf returns -1. It maps to the macro-reference
 * machine node type and visitors reach it through VisitMacroReference.
 */
using gdml;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.TreeNodes;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;

namespace ALDATO.TreeNodes.V01_00
{
	internal class TN_MacroReference : TN, IMachineNode
	{
		protected TN_MacroReference(gdml.Nodes.V01_00.MacroReference gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		internal MacroReference MacroReference
		{
			get { return GdmlNode as MacroReference; }
		}

		public override IList<TN> Children
		{
			// A new empty list is returned on every call.
			get { return new List<TN>(); }
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			// It reports true but with maxCount 0, and InsertItem returns null, so nothing is ever
			// added.
			asReplacement = false;
			maxCount = 0;
			return true;
		}

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
		}

		internal override TN InsertItem(Type type)
		{
			return null;
		}

		internal override TN AddChild(int index, Type type, __Node child)
		{
			return null;
		}

		internal override TN AddChild(__Node child)
		{
			return null;
		}

		internal override TN RemoveChild(__Node child)
		{
			return null;
		}

		internal override int IndexOf(__Node child)
		{
			return -1;
		}

		public override Type MachineNodeType
		{
			get
			{
				return typeof(BrateTor.SimNCMachineApi.MachineNodeMacroReference);
			}
		}

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitMacroReference(this);
		}
	}
}
