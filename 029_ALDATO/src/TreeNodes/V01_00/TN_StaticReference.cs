/*
 * Tree node for a static-reference kinematics element; it has no children, accepts no insertions,
 * and exposes the name of the coordinate system it refers to.
 */
namespace ALDATO.TreeNodes.V01_00
{
	using gdml.Nodes;
	using gdml.Nodes.V01_00;
	using global::ALDATO.Design;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using BrateTor.SimNCApiBasics;
	using Infragistics.Win.UltraWinToolbars;
	using System.ComponentModel;
    using M = global::ALDATO;
    using System.Drawing.Design;

    [FixedNodeName(typeof(gdml.Nodes.V01_00.StaticReference))]
	internal class TN_StaticReference : TN__KinematicsElement
	{
		protected TN_StaticReference(gdml.Nodes.V01_00.StaticReference gdmlNode, TN parentTreeNode)
			:
			base(gdmlNode, parentTreeNode)
		{
		}

		internal gdml.Nodes.V01_00.StaticReference StaticReference { get { return GdmlNode as gdml.Nodes.V01_00.StaticReference; } }


		//*** TN
		public override IList<TN> Children => new List<TN>();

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
		internal override TN AddChild(__Node child) { return null; }

		internal override int IndexOf(__Node child)
		{
			return -1;
		}
		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitStaticReference(this);
		}


		[Category("CAT_CoordinateSystem")]
		[Editor(typeof(StringListEditor<global::ALDATO.TreeNodes.V02_00.TN_CoordinateSystem>), typeof(UITypeEditor))]
		public string CoordinateSystemName
		{
			get
			{
				return StaticReference.CoordinateSystemName;
			}
			set
			{
				// The old name is captured first for the undo entry.
				string oldvalue = StaticReference.CoordinateSystemName;
				StaticReference.CoordinateSystemName = value;
				// Refreshes the property grid and configuration panel as well as marking the
				// document modified; unlike the rotation and translation setters, it does not
				// invalidate the kinematic chain.
				M.Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
				UndoStack.RecordPropertyChanged(Owner, this, nameof(CoordinateSystemName), oldvalue, value);
			}
		}
	}
}
