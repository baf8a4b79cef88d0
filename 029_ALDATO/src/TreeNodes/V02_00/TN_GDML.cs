using System;
using System.Collections.Generic;

using A = System.Activator;
using G = gdml.Nodes;
using I = Infragistics.Win.UltraWinToolbars;
using R = ALDATO.Properties.Resources;
using V = System.Windows.Forms;

namespace ALDATO.TreeNodes.V02_00
{
	/// <summary>
	/// TreeNode helper class for gdml nodes.
	/// </summary>
	internal class TN_GDML : TreeNodes.TN
	{
		/// <summary>
		/// Constructs the root node.
		/// </summary>
		protected TN_GDML(
			G.V02_00.GDML gdmlNode,
			TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		/// <summary>
		/// Gets the assigned root object.
		/// </summary>
		internal G.V02_00.GDML GDML
		{
			// This is null if the node is not a GDML, and the members below would then throw.
			get { return GdmlNode as G.V02_00.GDML; }
		}

		/// <summary>
		/// Gets a list of this tree nodes children.
		/// </summary>
		public override IList<TN> Children
		{
			get
			{
				IList<TN> children = new List<TN>();

				if (GDML.Content.KeyNode != null)
					children.Add(TN.Create(GDML.Content.KeyNode as G.__Node, this, View));
				return children;
			}
		}

		/// <summary>
		/// Fügt die Items der neuen Items für diesen Node ein.
		/// </summary>
		protected override void CollectInsertableItems(I.PopupMenuTool popInsertItems, I.UltraToolbarsManager tbm)
		{
			// The return values are not used. Items are only appended in the order machine, then
			// component.
			int index;

			// Machine
			index = popInsertItems.Tools.Add(GetItemForType(typeof(G.V02_00.MachineDefinition), tbm));

			// key
			index = popInsertItems.Tools.Add(GetItemForType(typeof(G.V02_00.MachineComponent), tbm));
		}


		/// <summary>
		/// Tests if the specified node type may be added to parent.
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			// The root holds exactly one key node, so inserting when one is already there replaces
			// it.
			if (typeof(G.V02_00.KeyNode).IsAssignableFrom(type))
			{
				maxCount = 1;
				asReplacement = GDML.Content.KeyNode != null;
				return true;
			}
			maxCount = 0;
			asReplacement = false;
			return false;
		}

		/// <summary>
		/// Determines if this node has a single child.
		/// </summary>
		public override bool HasSingleChild
		{
			get { return true; }
		}

		/// <summary>
		/// Inserts a new child of the specified type.
		/// </summary>
		internal override TN InsertItem(Type type)
		{
			if (typeof(G.V02_00.KeyNode).IsAssignableFrom(type))
			{
				// If the user declines the replacement, nothing is created or recorded.
				if (this.PromptReplace(GDML.GetType(), GDML.Content.KeyNode as G.__Node))
				{
					G.__Node child = Activator.CreateInstance(type) as G.__Node;
					// The replacement is recorded before the document is changed, while the old
					// key node can still be reached for undo.
					UndoStack.RecordNodeReplaced(Owner, type, GDML, GDML.Content.KeyNode as G.__Node, child);
					GDML.Content.KeyNode = child as G.V02_00.KeyNode;
					return TN.Create(child, this, View);
				}
				return null;
			}
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Adds an external child to the end of list of children.
		/// </summary>
		internal override TN AddChild(G.__Node child)
		{
			// An index of -1 means append, and that is the only index that changes the document
			// below.
			return AddChild(-1, child.GetType(), child);
		}

		/// <summary>
		/// Adds an external child at the specified position.
		/// </summary>
		internal override TN AddChild(int index, Type type, G.__Node child)
		{
			// For any other index, or a type that is not a key node, the document is left
			// unchanged and only the base class is called.
			if (index == -1)
			{
				if (typeof(G.V02_00.KeyNode).IsAssignableFrom(type))
				{
					UndoStack.RecordNodeAdded(Owner,
						-1, type, GDML, child);
					GDML.Content.KeyNode = child as G.V02_00.KeyNode;
				}
			}
			return base.AddChild(index, type, child);
		}

		/// <summary>
		/// Removes the specified external child.
		/// </summary>
		internal override TN RemoveChild(G.__Node child)
		{
			// The content is cleared and undo recorded only when the given node is the current key
			// node. Otherwise only the base removal runs.
			if (child is G.V02_00.KeyNode)
				if (GDML.Content.KeyNode == child)
				{
					UndoStack.RecordNodeRemoved(Owner,
						-1, typeof(G.V02_00.KeyNode), GDML, child);
					GDML.Content.KeyNode = null;
				}

			return base.RemoveChild(child);
		}


		/// <summary>
		/// Gets the index of the specified child.
		/// </summary>
		internal override int IndexOf(G.__Node child)
		{
			// Every key node gets index 0, whether or not it is the one stored.
			if (child is G.V02_00.KeyNode)
				return 0;
			return -1;
		}

		/// <summary>
		/// Visitor auf diesen Knoten anwenden.
		/// </summary>
		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitGDML(this);
		}
	}
}
