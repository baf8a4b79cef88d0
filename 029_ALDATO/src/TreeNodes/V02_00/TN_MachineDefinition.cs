/*
 * Wraps a machine definition as a tree node with at most one child, the machine's child node, and
 * acts as the render root for drawing the machine. A machine description is built on demand by a
 * visitor, extended with collision data from the selected configuration and cached; the render
 * tree and bounding boxes are derived from it. InvalidateRenderRoot only queues an update action,
 * while InvalidateRenderRootInternal disposes the cached description and render tree so later
 * access rebuilds them. Redraw requests pass through a nesting counter, and the icon follows the
 * owner's verification state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using Infragistics.Win.UltraWinToolbars;
using gdml.Nodes;
using gdml.Nodes.V02_00;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Visitors;
using Global = BrateTor.SimNCMachineApi.Global;

namespace ALDATO.TreeNodes.V02_00
{
	internal class TN_MachineDefinition : TN__Node, TN__KeyNode, IRenderRoot
	{
		Image nodeIcon;
		MachineDescription machineDescription;
		RenderTree renderTree;
		/// <summary>
		/// Nesting depth of DisableRedraw calls; redraws requested while it is above zero are
		/// deferred through redrawNeeded.
		/// </summary>
		int redrawDisabled = 0;
		bool redrawNeeded = false;

		protected TN_MachineDefinition(gdml.Nodes.V02_00.MachineDefinition gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
		{
			// Signed key nodes lose Delete and encrypted ones lose Edit, decided once at
			// construction.
			if(KeyNode.WasSigned)
				Permissions &= ~TNPermissions.Delete;
			if (KeyNode.WasEncrypted)
				Permissions &= ~TNPermissions.Edit;

			nodeIcon = base.nc_NodeIcon;
		}

		protected override void OnBeforeOwnerChanged()
		{
			base.OnBeforeOwnerChanged();
			// Unsubscribing before and subscribing after each owner change keeps the handler
			// attached only to the current owner.
			if(Owner != null)
				Owner.VerificationStateChanged -= Owner_VerificationStateChanged;
		}

		protected override void OnAfterOwnerChanged()
		{
			base.OnAfterOwnerChanged();
			if(Owner != null)
				Owner.VerificationStateChanged += Owner_VerificationStateChanged;
		}

		void Owner_VerificationStateChanged(object sender, EventArgs e)
		{
			// A state not listed keeps the current icon; the owner is told the node changed in
			// every case.
			switch(Owner.VerificationState)
			{
				case VerificationState.Unknown:
					nodeIcon = base.nc_NodeIcon;
					break;
				case VerificationState.Ok:
					nodeIcon = Properties.Resources.VerifyMachineOk16;
					break;
				case VerificationState.Errors:
					nodeIcon = Properties.Resources.VerifyMachineError16;
					break;
				case VerificationState.Warnings:
					nodeIcon = Properties.Resources.VerifyMachineWarning16;
					break;
			}
			Owner.OnNodesChanged(GdmlNode);
		}

		public override Image nc_NodeIcon => nodeIcon;

		internal gdml.Nodes.V02_00.MachineDefinition MachineDefinition => GdmlNode as gdml.Nodes.V02_00.MachineDefinition;

		public override IList<TN> Children
		{
			get
			{
				// A new list and a new tree node are created on each read, holding nothing or the
				// single machine child reached through the V01_00 MachineDefinition view.
				IList<TN> list = new List<TN>();
				if(((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine?.Child != null)
					list.Add(Create(((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child as __Node, this, View));
				return list;
			}
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			if (typeof(gdml.Nodes.V01_00._ChildNode).IsAssignableFrom(type))
			{
				maxCount = 1;
				// asReplacement tells the caller that inserting would replace the existing child.
				asReplacement = ((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child != null;
				return true;
			}

			maxCount = 0;
			asReplacement = false;
			return false;
		}

		public override bool HasSingleChild => true;

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitMachineDefinition(this);
		}

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);

			Program.GetButton<ButtonTool>(UIKeys.cmdInsertMenu, tbm);
			// The Insert menu goes on top and the first base item after it starts a group; Verify
			// is appended last, tagged with this node and enabled only when editing is allowed.
			contextMenu.Tools.InsertTool(0, UIKeys.cmdInsertMenu);
			contextMenu.Tools[1].InstanceProps.IsFirstInGroup = true;

			ButtonTool btnVerify = Program.GetButton<ButtonTool>(UIKeys.cmdVerify, tbm);
			int index = contextMenu.Tools.Add(btnVerify);
			ToolBase tool = contextMenu.Tools[index];
			tool.InstanceProps.Tag = this;
			tool.SharedProps.Enabled = MayEdit;
		}

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			CollectChildNodeTypes(popInsertItems, tbm);
		}

		internal override TN InsertItem(Type type)
		{
			if (typeof(gdml.Nodes.V01_00._ChildNode).IsAssignableFrom(type))
			{
				// Replacement happens only when PromptReplace returns true, otherwise null is
				// returned; the undo record captures the old child before the slot is overwritten.
				if (PromptReplace(MachineDefinition.GetType(), ((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child as __Node))
				{
					__Node node = Activator.CreateInstance(type) as __Node;
					UndoStack.RecordNodeReplaced(Owner, type, MachineDefinition, ((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child as __Node, node);
					((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child = node as gdml.Nodes.V01_00._ChildNode;
					InvalidateRenderRoot();
					return Create(node, this, View);
				}
				return null;
			}
			throw new InvalidOperationException();
		}

		internal override TN AddChild(__Node child) => AddChild(-1, child.GetType(), child);

		internal override TN AddChild(int index, Type type, __Node child)
		{
			// Index -1, used by the single-argument overload, stands for the only child slot;
			// base.AddChild runs in every case.
			if(index == -1 && typeof(gdml.Nodes.V01_00._ChildNode).IsAssignableFrom(type))
			{
				UndoStack.RecordNodeAdded(Owner, -1, type, MachineDefinition, child);
				((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child = child as gdml.Nodes.V01_00._ChildNode;
			}
			return base.AddChild(index, type, child);
		}

		internal override TN RemoveChild(__Node child)
		{
			// The slot is cleared only when the given child is the current machine child.
			if(child is gdml.Nodes.V01_00._ChildNode && ((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child == child)
			{
				UndoStack.RecordNodeRemoved(Owner, -1, typeof(gdml.Nodes.V01_00._ChildNode), MachineDefinition, child);
				((gdml.Nodes.V01_00.MachineDefinition)MachineDefinition).Machine.Child = null;
			} 
			return base.RemoveChild(child);
		}

		internal override int IndexOf(__Node child)
		{
			// Any _ChildNode maps to position 0 without checking that it is the current child.
			if(child is gdml.Nodes.V01_00._ChildNode) return 0;
			return -1;
		}

		public MachineDescription GetMachineDescription()
		{
			var mach = this.machineDescription;
			if(machineDescription == null || !machineDescription.IsValid)
			{
				var visitor = new VMakeMachineDescription();
				// Auto-activation is off while the visitor runs; if it was on and messages were
				// added, the panel is activated once afterwards.
				var autoActivate = Owner.OutputPanel.AutoActivate;
				var count = Owner.OutputPanel.MessageCount;
				Owner.OutputPanel.AutoActivate = false;
				visitor.Apply(this);
				Owner.OutputPanel.AutoActivate = autoActivate;
				if(autoActivate)
				{
					if(count != Owner.OutputPanel.MessageCount)
						Owner.OutputPanel.Activate();
				}
				mach = visitor.MachineDescription;

				var configuration = Owner.SelectedConfiguration;
				if(configuration?.CollisionData != null)
				{
					var colData = configuration.CollisionData;
					var firstObstacleNodes = new List<MachineNodeBase>();
					var secondObstacleNodes = new List<MachineNodeBase>();
					// Names resolve to machine nodes in two parallel lists, skipping an obstacle
					// if any name fails; an Obstacle on A and an ObstaclePair on B and C give
					// first [A, B] and second [null, C].
					foreach(var obstacle in colData.Obstacles)
					{
						MachineNodeBase firstNode = null;
						MachineNodeBase secondNode = null;
						if(obstacle is gdml.Nodes.V01_00.Obstacle simpleObstacle)
						{
							var treeNode = FindNodeByName(simpleObstacle.NodeName);
							if(treeNode == null)
								continue;
							firstNode = treeNode.GetMachineNode();
							if(firstNode == null)
								continue;
						}
						if(obstacle is gdml.Nodes.V01_00.ObstaclePair obstaclePair)
						{
							var treeNode = FindNodeByName(obstaclePair.FirstNodeName);
							if(treeNode == null)
								continue;
							firstNode = treeNode.GetMachineNode();
							if(firstNode == null)
								continue;

							treeNode = FindNodeByName(obstaclePair.SecondNodeName);
							if(treeNode == null)
								continue;
							secondNode = treeNode.GetMachineNode();
							if(secondNode == null)
								continue;
						}
						firstObstacleNodes.Add(firstNode);
						secondObstacleNodes.Add(secondNode);
					}
					mach.SetCollisionData(colData.ObstacleType == gdml.Nodes.ObstacleType.Exclude, firstObstacleNodes.ToArray(), secondObstacleNodes.ToArray());
				}
			}
			// The result is cached and a RenderProperties update is queued on every call, cache
			// hits included.
			machineDescription = mach;
			Program.AddUpdateActions(UpdateActions.RenderProperties);
			return mach;
		}

		[Browsable(false)]
		public RenderTree RenderTree
		{
			get
			{
				if(renderTree == null)
				{
					// Built lazily from the machine description; null is returned when creation
					// does not report SUCCESS.
					if(RenderTree.Create(GetMachineDescription(), out renderTree) != BrateTor.SimNCApiBasics.EResult.SUCCESS)
						return null;
				}
				return renderTree;
			}
		}

		public void DisableRedraw() => redrawDisabled++;

		public void EnableRedraw()
		{
			// Two disables and two deferred requests raise NeedRedraw once, when the second enable
			// brings the counter to zero.
			if(--redrawDisabled == 0)
			{
				if(redrawNeeded)
					OnNeedRedraw();
			}
		}

		public event EventHandler NeedRedraw;
		protected void OnNeedRedraw()
		{
			if(redrawDisabled > 0)
				redrawNeeded = true;
			else
			{
				redrawNeeded = false;
				NeedRedraw?.Invoke(this, EventArgs.Empty);
			}
		}

		public void GetBoundingBox(out SPoint3 ptMin, out SPoint3 ptMax)
		{
			var rootNodeResult = GetMachineDescription().GetRootNode(out var rootNode);
			// Without a root node the box spans -10 to 10 on each axis.
			if(rootNode == null)
			{
				ptMin = new SPoint3(-10, -10, -10);
				ptMax = new SPoint3(10, 10, 10);
				return;
			}
			var boundingBoxResult = rootNode.GetBoundingBox(out ptMin, out ptMax);
		}

		public void CalcBoundingBox(out SPoint3 ptMin, out SPoint3 ptMax)
		{
			var rootNodeResult = GetMachineDescription().GetRootNode(out var rootNode);
			if(rootNode == null)
			{
				ptMin = new SPoint3(-10, -10, -10);
				ptMax = new SPoint3(10, 10, 10);
				return;
			}
			rootNode.CalcBoundingBox(out ptMin, out ptMax);
		}

		public override void Invalidate()
		{
			base.Invalidate();
			InvalidateRenderRoot();
		}

		public void InvalidateRenderRoot() => Program.AddUpdateActions(UpdateActions.InvalidateRenderRoot);

		public void InvalidateRenderRootInternal()
		{
			if(machineDescription != null)
			{
				// The root node is detached before the description is disposed; the redraw request
				// at the end is deferred while redraw is disabled.
				machineDescription.SetRootNode(null);
				machineDescription.Dispose();
				machineDescription = null;
			}
			if(renderTree != null)
			{
				renderTree.Dispose();
				renderTree = null;
			}
			OnNeedRedraw();
		}

		public void DeleteRenderTree()
		{
			if(renderTree != null)
			{
				// The root is read before disposal, then destroyed from its parent if it has one;
				// the machine description stays cached.
				var rootNodeResult = renderTree.GetRootNode(out var rootNode);
				renderTree.Dispose();
				renderTree = null;
				if(rootNode != null)
				{
					var parentResult = rootNode.GetAnyParent(out var parent);
					var klump = Global.DestroyRecursive(parent ?? rootNode);
				}
			}
		}

		[Browsable(false)]
		public override bool MayDelete => false; // machine definition node must not be deletable

		[Browsable(false)]
		public gdml.Nodes.V02_00.KeyNode KeyNode => GdmlNode as gdml.Nodes.V02_00.KeyNode;

		[Browsable(false)]
		public bool WasEncrypted => KeyNode.WasEncrypted;

		[Browsable(false)]
		public bool WasSigned => KeyNode.WasSigned;

	}
}
