/*
 * Presents a Constraints gdml node whose children are its Conditions. Children builds one child
 * per condition through TN.Create, and inserting, adding, removing and index lookup all work on
 * Constraints.Conditions. Only Condition types or their subtypes are accepted, with no practical
 * limit on how many. Each add or remove first records the change on UndoStack with its position,
 * then changes the Conditions list, and only then calls the base implementation. Accept dispatches
 * to the visitor's VisitConstraints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars;
using BrateTor.SimNCApiBasics;
using gdml.Nodes;
using ALDATO.Design;

namespace ALDATO.TreeNodes.V01_00
{
	[FixedNodeName(typeof(gdml.Nodes.V01_00.Constraints))]
	internal class TN_Constraints : TN
	{
		// protected

		#region --- Constructor ---

		protected TN_Constraints(gdml.Nodes.V01_00.Constraints gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		#endregion

		#region --- Properties ---

		// internal

		internal gdml.Nodes.V01_00.Constraints Constraints
		{
			// Null if the wrapped node is not a Constraints; the members below assume it is one.
			get { return GdmlNode as gdml.Nodes.V01_00.Constraints; }
		}

		// public

		public override IList<TN> Children
		{
			get
			{
				// Rebuilt on every read, so the children always follow the current order of
				// Conditions.
				IList<TN> items = new List<TN>();

				foreach (gdml.Nodes.V01_00.Condition condition in Constraints.Conditions)
					items.Add(TN.Create(condition, this, View));

				return items;
			}
		}
		#endregion

		#region --- Overrides ---

		// protected

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			popInsertItems.Tools.Add(GetItemForType(typeof(gdml.Nodes.V01_00.Condition), tbm));
		}

		// internal

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
		}

		#endregion

		#region --- Public methods ---

		/// <summary>
		/// Any Condition subtype qualifies; maxCount int.MaxValue allows any number, and
		/// asReplacement is false in every case.
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			asReplacement = false;

			if (typeof(gdml.Nodes.V01_00.Condition).IsAssignableFrom(type))
			{
				maxCount = int.MaxValue;
				return true;
			}

			maxCount = 0;
			return false;
		}

		#endregion

		#region --- Internal methods ---

		internal override TN InsertItem(Type type)
		{
			if (typeof(gdml.Nodes.V01_00.Condition).IsAssignableFrom(type))
			{
				// The concrete type is created through its parameterless constructor and appended
				// at the end, because the index passed is the current Count.
				gdml.Nodes.V01_00.Condition item = Activator.CreateInstance(type) as gdml.Nodes.V01_00.Condition;

				return AddChild(Constraints.Conditions.Count, type, item);
			}
			return null;
		}

		/// <summary>
		/// Appends at the end, using the child's runtime type.
		/// </summary>
		internal override TN AddChild(gdml.Nodes.__Node child)
		{
			return AddChild(Constraints.Conditions.Count, child.GetType(), child);
		}

		internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child)
		{
			// An index of -1 skips the Conditions update and goes straight to the base call.
			if (index != -1)
			{
				if (typeof(gdml.Nodes.V01_00.Condition).IsAssignableFrom(type))
				{
					// Indices past the end are clamped to Count, e.g. index 7 with 3 conditions
					// inserts at 3; the undo record uses the clamped index and is written before
					// the insert.
					index = Math.Min(index, Constraints.Conditions.Count);
					UndoStack.RecordNodeAdded(Owner, index, typeof(gdml.Nodes.V01_00.Condition), Constraints, child);
					Constraints.Conditions.Insert(index, child as gdml.Nodes.V01_00.Condition);
				}
			}
			return base.AddChild(index, type, child);
		}

		internal override TN RemoveChild(gdml.Nodes.__Node child)
		{
			if (child is gdml.Nodes.V01_00.Condition)
			{
				int i = Constraints.Conditions.IndexOf(child as gdml.Nodes.V01_00.Condition);

				// A condition not in the list leaves the list untouched but still reaches
				// base.RemoveChild.
				if (i != -1)
				{
					// The position is captured before RemoveAt, while it still refers to this
					// child.
					UndoStack.RecordNodeRemoved(Owner, i, typeof(gdml.Nodes.V01_00.Condition), Constraints, child);
					Constraints.Conditions.RemoveAt(i);
				}
			}
			return base.RemoveChild(child);
		}
		internal override int IndexOf(gdml.Nodes.__Node child)
		{
			int i = 0;

			if (child is gdml.Nodes.V01_00.Condition)
			{
				int n = Constraints.Conditions.IndexOf(child as gdml.Nodes.V01_00.Condition);

				// A Condition that is not found maps to Count, the slot after the last one: with 4
				// conditions an unknown one yields 4. Nodes that are not Conditions yield -1.
				i += (n == -1 ? Constraints.Conditions.Count : n);

				return i;
			}
			return -1;
		}

		internal override void Accept(ALDATO.Visitors.TNVisitorBase visitor)
		{
			visitor.VisitConstraints(this);
		}

		#endregion
	}
}
