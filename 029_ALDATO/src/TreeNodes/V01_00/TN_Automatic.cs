/*
 * Presents an Automatic kinematics element as a tree node whose children live in a local list
 * instead of being read from the Automatic data. Users cannot insert children; AddChild and
 * RemoveChild update the base tree first and then mirror the resulting node in the list. Setting
 * any of the four Automatic properties writes through to the Automatic node, invalidates the
 * kinematic chain, drops all children and records an undo entry.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BrateTor.SimNCMachineApi;
using Infragistics.Win.UltraWinToolbars;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using ALDATO.Design;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V01_00
{
	[FixedNodeName(typeof(Automatic))]
	internal class TN_Automatic : TN__KinematicsElement
	{
		/// <summary>
		/// Child tree nodes in display order, exposed as Children and kept in step with
		/// base.AddChild and base.RemoveChild.
		/// </summary>
		List<TN> children = new List<TN>();

		protected TN_Automatic(Automatic gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
		{
		}

		internal Automatic Automatic => GdmlNode as Automatic;

		public override IList<TN> Children => children;

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
		}

		/// <summary>
		/// Nothing can be added from the Insert menu, so every type is refused with a zero count.
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0;
			asReplacement = false;
			return false;
		}

		internal override TN InsertItem(Type type) => throw new InvalidOperationException();

		internal override TN AddChild(__Node child) => AddChild(children.Count, child.GetType(), child);

		internal override TN AddChild(int index, Type type, __Node child)
		{
			// An index past the end is clamped, so index 7 with 3 children appends at position 3;
			// the node created by the base call is the one stored in the list.
			index = Math.Min(index, children.Count);

			var node = base.AddChild(index, type, child);
			children.Insert(index, node);
			return node;
		}

		internal override TN RemoveChild(__Node child)
		{
			// Whatever node the base call returns is removed from the list; if it is not there,
			// List.Remove simply returns false.
			var node = base.RemoveChild(child);
			children.Remove(node);
			
			return node;
		}

		internal override int IndexOf(__Node child) => -1;

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitAutomatic(this);
		}

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			// Every tool below is inserted at position 0, so Tools[0] is always the tool just
			// added and the final order is Verify, insert-end, insert-start, then the base items.
			base.FillContextMenu(contextMenu, tbm);

			var btnInsertAutoStartNode = Program.GetButton<ButtonTool>(UIKeys.cmdInsertAutomaticStartNode, tbm);
			contextMenu.Tools.InsertTool(0, UIKeys.cmdInsertAutomaticStartNode);
			contextMenu.Tools[0].SharedProps.Enabled = !String.IsNullOrWhiteSpace(EndNodeName);

			var btnInsertAutoEndNode = Program.GetButton<ButtonTool>(UIKeys.cmdInsertAutomaticEndNode, tbm);
			contextMenu.Tools.InsertTool(0, UIKeys.cmdInsertAutomaticEndNode);
			contextMenu.Tools[0].SharedProps.Enabled = !String.IsNullOrWhiteSpace(StartNodeName);

			ButtonTool btnVerify = Program.GetButton<ButtonTool>(UIKeys.cmdVerify, tbm);
			btnVerify.SharedProps.Enabled = (Owner as GdmlDocument_CD).BSMach_Machine != null;
			ToolBase tool = contextMenu.Tools.InsertTool(0, UIKeys.cmdVerify);
			// After the last insert, Tools[1] is the insert-end tool, so a group separator falls
			// below Verify.
			contextMenu.Tools[1].InstanceProps.IsFirstInGroup = true;
		}

		[DefaultValue(true), Category("CAT_Automatic")]
		public bool IncludeStartNode
		{
			get => Automatic.IncludeStartNode;
			set
			{
				var oldValue = Automatic.IncludeStartNode;
				Automatic.IncludeStartNode = value;
				InvalidateKinematicChain();
				RemoveAllChildren();

				UndoStack.RecordPropertyChanged(Owner, this, nameof(IncludeStartNode), oldValue, value);
			}
		}

		[DefaultValue(true), Category("CAT_Automatic")]
		public bool IncludeEndNode
		{
			get => Automatic.IncludeEndNode;
			set
			{
				var oldValue = Automatic.IncludeEndNode;
				Automatic.IncludeEndNode = value;
				InvalidateKinematicChain();
				RemoveAllChildren();

				UndoStack.RecordPropertyChanged(Owner, this, nameof(IncludeEndNode), oldValue, value);
			}
		}

		[Category("CAT_Automatic")]
		public string StartNodeName
		{
			get => Automatic.StartNodeName;
			set
			{
				var oldValue = Automatic.StartNodeName;
				Automatic.StartNodeName = value;
				InvalidateKinematicChain();
				RemoveAllChildren();

				// The group makes the name change and any start reference created below undo
				// together as one step.
				Owner.UndoStack.BeginGroup();
				UndoStack.RecordPropertyChanged(Owner, this, nameof(StartNodeName), oldValue, value);
				var kinematicsDefinition = ParentTreeNode as TN_KinematicsDefinition;
				if(kinematicsDefinition != null)
				{
					// A start reference is created, with the new name, only when the parent
					// kinematics definition has none; an existing reference is left as it is.
					if(kinematicsDefinition.KinematicsStartReference == null)
					{
						kinematicsDefinition.KinematicsStartReference = new KinematicsStartReference();
						kinematicsDefinition.KinematicsStartReference.NodeName = value;
						UndoStack.RecordPropertyChanged(Owner, kinematicsDefinition, "KinematicsStart", null, kinematicsDefinition.KinematicsStartReference);
					}
				}
				Owner.UndoStack.EndGroup();
			}
		}

		[Category("CAT_Automatic")]
		public string EndNodeName
		{
			get => Automatic.EndNodeName;
			set
			{
				var oldValue = Automatic.EndNodeName;
				Automatic.EndNodeName = value;
				InvalidateKinematicChain();
				RemoveAllChildren();

				UndoStack.RecordPropertyChanged(Owner, this, nameof(EndNodeName), oldValue, value);
			}
		}

		protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc)
		{
			// Both descriptors are looked up by exact name in the collection the base has already
			// wrapped.
			var pdcNew = base.WrapProperties(pdc);
			var pdSN = pdcNew.Find(nameof(StartNodeName), false) as GdmlPropertyDescriptor;
			pdSN.ModifiesDocument = false;
			var pdEN = pdcNew.Find(nameof(EndNodeName), false) as GdmlPropertyDescriptor;
			pdEN.ModifiesDocument = false;
			return pdcNew;
		}
	}
}
