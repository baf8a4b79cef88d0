/*
 * Wraps a MachineSetup node as a leaf in the tree. It reports no children, offers nothing to
 * insert and refuses every type. InsertItem and AddChild return null, and IndexOf returns -1 for
 * any node, so callers get null or -1 instead of a tree node or position. Visitor dispatch is the
 * only member that does real work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

using gdml;
using Infragistics.Win;
using ALDATO.Visitors;
using Infragistics.Win.UltraWinTree;

namespace ALDATO.TreeNodes.V01_00 {
	internal class TN_MachineSetup : TN {
		protected TN_MachineSetup( gdml.Nodes.V01_00.MachineSetup gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
		}

		internal gdml.Nodes.V01_00.MachineSetup MachineSetup {
			get { return GdmlNode as gdml.Nodes.V01_00.MachineSetup; }
		}

		#region Node Members
		/// <summary>
		/// Returns a list of all visible child gdmlNode nodes. 
		/// All child nodes of this type should be backed by an object in the gdmlNode.
		/// </summary>
		public override IList<TN> Children {
			get {
				// Each read returns a new empty list. Nothing from the MachineSetup node is shown
				// as a child.
				return new List<TN>();
			}
		}

		/// <summary>
		/// This is left empty, so the insert menu gets no entries from this node.
		/// </summary>
		protected override void CollectInsertableItems( PopupMenuTool popInsertItems, UltraToolbarsManager tbm ) {
		}

		public override bool IsInsertable( Type type, out int maxCount, out bool asReplacement ) {
			maxCount = 0;
			asReplacement = false;
			return false;
		}
		internal override TN InsertItem( Type type ) { return null; }
		internal override TN AddChild( gdml.Nodes.__Node child ) { return null; }
		internal override int IndexOf( gdml.Nodes.__Node child ) { return -1; }
		#endregion

		#region Visitor Pattern
		internal override void Accept( TNVisitorBase visitor ) {
			visitor.VisitMachineSetup( this );
		}
		#endregion	   
	}
}
