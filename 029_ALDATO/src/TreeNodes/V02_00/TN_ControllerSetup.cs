/*
 * Presents a version 2.0 controller setup document node as a leaf in the tree. It has no children
 * and offers nothing to insert. Its child-handling overrides return null or -1. Beyond that, it
 * only dispatches visitors and gives a typed view of the document node.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Win.UltraWinToolbars;

using gdml.Nodes.V02_00;

using ALDATO.Properties;
using ALDATO.Visitors;
using ALDATO.Design;
using ALDATO.TreeNodes.V01_00;

namespace ALDATO.TreeNodes.V02_00
{
	internal class TN_ControllerSetup : TN
	{

		protected TN_ControllerSetup(ControllerSetup gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		/// <summary>
		/// Null when the document node is not a ControllerSetup, because the cast uses "as".
		/// </summary>
		internal ControllerSetup ControllerSetup => GdmlNode as ControllerSetup;

		#region TN


		/// <summary>
		/// A new empty list on every read.
		/// </summary>
		public override IList<TN> Children => new List<TN>();

		#endregion

		#region TreeNodes.V1_00.TN

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0;
			asReplacement = false;
			return false;
		}
		internal override TN InsertItem(Type type) { return null; }
		internal override TN AddChild(gdml.Nodes.__Node child) { return null; }
		internal override int IndexOf(gdml.Nodes.__Node child) { return -1; }

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitControllerSetup(this);
		}
		#endregion

	}
}
