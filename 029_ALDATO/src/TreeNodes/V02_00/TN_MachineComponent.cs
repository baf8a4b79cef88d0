using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.Properties;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using V = System.Windows.Forms;
using I = Infragistics.Win.UltraWinToolbars;
using R = ALDATO.Properties.Resources;
using System.ComponentModel;
using System.Drawing;
using G = gdml.Nodes;
using Global = BrateTor.SimNCMachineApi.Global;

namespace ALDATO.TreeNodes.V02_00
{
	/// <summary>
	/// TreeNode helper class for Element nodes.
	/// </summary>
	internal class TN_MachineComponent : TN__Node, TN__KeyNode, IRenderRoot
	{
		/// <summary>
		/// Constructs an element node.
		/// </summary>
		protected TN_MachineComponent(
			G.V02_00.MachineComponent gdmlNode,
			TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
			// Signed components can be neither edited nor deleted, while encrypted ones lose only
			// Edit.
			if (this.KeyNode.WasSigned)
				Permissions &= ~(TNPermissions.Edit | TNPermissions.Delete);
			if (this.KeyNode.WasEncrypted)
				Permissions &= ~TNPermissions.Edit;
			// This starts from the default icon so that the property returns an image before any
			// verification state change comes in.
			nodeIcon = base.nc_NodeIcon;
		}

		protected override void OnBeforeOwnerChanged()
		{
			base.OnBeforeOwnerChanged();

			// The handler is removed from the old owner before the switch and added to the new one
			// afterwards, so only one subscription is ever active.
			if (Owner != null)
				Owner.VerificationStateChanged -= Owner_VerificationStateChanged;
		}

		protected override void OnAfterOwnerChanged()
		{
			base.OnAfterOwnerChanged();

			if (Owner != null)
				Owner.VerificationStateChanged += Owner_VerificationStateChanged;
		}

		private void Owner_VerificationStateChanged(object sender, EventArgs e)
		{
			// States not listed here keep the current icon, and the tree is refreshed either way.
			switch (Owner.VerificationState)
			{
				case ALDATO.VerificationState.Unknown:
					nodeIcon = base.nc_NodeIcon;
					break;
				case ALDATO.VerificationState.Ok:
					nodeIcon = R.VerifyMachineComponentOk16;
					break;
				case ALDATO.VerificationState.Errors:
					nodeIcon = R.VerifyMachineComponentError16;
					break;
				case ALDATO.VerificationState.Warnings:
					nodeIcon = R.VerifyMachineComponentWarning16;
					break;
			}
			Owner.OnNodesChanged(GdmlNode);
		}

		public override Image nc_NodeIcon
		{
			get { return nodeIcon; }
		}
		Image nodeIcon;


		/// <summary>
		/// Gets the assigned Element.
		/// </summary>
		internal G.V02_00.MachineComponent MachineComponent
		{
			get { return GdmlNode as G.V02_00.MachineComponent; }
		}

		/// <summary>
		/// Gets a list of this tree nodes children.
		/// </summary>
		public override IList<TN> Children
		{
			get
			{
				IList<TN> children = new List<TN>();

				if (MachineComponent.Child != null)
					children.Add(TN.Create(MachineComponent.Child as G.__Node, this, View));
				return children;
			}
		}

		/// <summary>
		/// Tests if the specified node type may be added to parent.
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			if (typeof(_ChildNode).IsAssignableFrom(type))
			{
				maxCount = 1;
				asReplacement = MachineComponent.Child != null;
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

		internal override void FillContextMenu(
			I.PopupMenuTool contextMenu,
			I.UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);

			I.ButtonTool btnNew = Program.GetButton<I.ButtonTool>(ALDATO.Tag.mM_newproject, tbm);

			contextMenu.Tools.InsertTool(0, ALDATO.Tag.mM_newproject);
			// The item that was first before the insertion has now moved to index 1 and begins a
			// new group below the new-project entry.
			contextMenu.Tools[1].InstanceProps.IsFirstInGroup = true;

			I.ButtonTool btnRes = Program.GetButton<I.ButtonTool>(ALDATO.Tag.md_resolveMachineRef, tbm);
			int index = contextMenu.Tools.Add(btnRes);
			I.ToolBase ri = contextMenu.Tools[index];
			ri.InstanceProps.Tag = this;
			ri.SharedProps.Enabled = MayEdit;
		}

		/// <summary>
		/// Fügt die Items der neuen Items für diesen Node ein.
		/// </summary>
		protected override void CollectInsertableItems(I.PopupMenuTool popInsertItems,
			I.UltraToolbarsManager tbm)
		{
			CollectChildNodeTypes(popInsertItems, tbm);
		}

		/// <summary>
		/// Inserts a new child of the specified type.
		/// </summary>
		internal override TN InsertItem(Type type)
		{
			if (typeof(_ChildNode).IsAssignableFrom(type))
			{
				// If the user declines, nothing is created, recorded or invalidated.
				if (this.PromptReplace(MachineComponent.GetType(), MachineComponent.Child as G.__Node))
				{
					G.__Node child = Activator.CreateInstance(type) as G.__Node;
					UndoStack.RecordNodeReplaced(Owner, typeof(_ChildNode), MachineComponent,
						MachineComponent.Child as G.__Node, child);
					MachineComponent.Child = child as _ChildNode;
					// Only a deferred update is queued here. The cached model gets released later
					// in InvalidateRenderRootInternal.
					InvalidateRenderRoot();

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
			return AddChild(-1, child.GetType(), child);
		}

		/// <summary>
		/// Adds an external child at the specified position.
		/// </summary>
		internal override TN AddChild(int index, Type type, G.__Node child)
		{
			if (index == -1)
			{
				if (typeof(_ChildNode).IsAssignableFrom(type))
				{
					UndoStack.RecordNodeAdded(Owner,
						-1, type, MachineComponent, child);
					MachineComponent.Child = child as _ChildNode;
				}
			}
			return base.AddChild(index, type, child);
		}

		/// <summary>
		/// Removes the specified external child.
		/// </summary>
		internal override TN RemoveChild(G.__Node child)
		{
			if (child is _ChildNode)
				if (MachineComponent.Child == child)
				{
					UndoStack.RecordNodeRemoved(Owner,
						-1, typeof(_ChildNode), MachineComponent, child);
					MachineComponent.Child = null;
				}

			return base.RemoveChild(child);
		}


		/// <summary>
		/// Gets the index of the specified child.
		/// </summary>
		internal override int IndexOf(G.__Node child)
		{
			if (child is _ChildNode)
				return 0;
			return -1;
		}

		public MachineDescription GetMachineDescription()
		{
			MachineDescription md = this.machineDescription;

			// A cached description that has been disposed, or is no longer valid, is rebuilt from
			// the current tree.
			if (md == null || !md.IsValid)
			{
				// Knoten neu erstellen, wenn er nicht mehr existiert
				VMakeMachineDescription vmmd = new VMakeMachineDescription();
				vmmd.Apply(this);
				md = vmmd.MachineDescription;
			}
			this.machineDescription = md;
			// The render properties refresh is queued on every call, even when the cached
			// description is reused.
			Program.AddUpdateActions(UpdateActions.RenderProperties);
			return md;
		}
		private MachineDescription machineDescription;

		[Browsable(false)]
		public RenderTree RenderTree
		{
			get
			{
				if (this.renderTree == null)
				{
					MachineDescription materialDescription = GetMachineDescription();
					// If creation fails, null is returned and nothing is cached, so the next read
					// tries again.
					EResult r = RenderTree.Create(materialDescription, out this.renderTree);
					if (r != EResult.SUCCESS)
					{
						return null;
					}
				}
				return this.renderTree;
			}
		}
		private RenderTree renderTree;


		#region Überwachung der Modell-Definition

		public void DisableRedraw()
		{
			// This is a nesting counter: every DisableRedraw has to be matched by one
			// EnableRedraw.
			redrawDisabled++;
		}

		Int32 redrawDisabled;
		Boolean redrawNeeded;

		public void EnableRedraw()
		{
			// Only the outermost EnableRedraw fires a redraw, and only if one was asked for while
			// redraw was disabled.
			if (--redrawDisabled == 0)
			{
				if (redrawNeeded)
					OnNeedRedraw();
			}
		}

		/// <summary>
		/// Tritt auf, wenn das Modell gezeichnet werden muss.
		/// </summary>
		public event EventHandler NeedRedraw;

		protected void OnNeedRedraw()
		{
			// While redraw is disabled, the request is only noted and EnableRedraw sends it later.
			if (redrawDisabled > 0)
			{
				redrawNeeded = true;
				return;
			}
			redrawNeeded = false;
			EventHandler handler = NeedRedraw;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>
		/// Ermittelt die Begrenzung der MaschinenDaten.
		/// </summary>
		/// <param name="ptMin">Die Min-Punkt-Koordinate der Bounding-Box.</param>
		/// <param name="ptMax">Die Max-Punkt-Koordinate der Bounding-Box.</param>
		public void GetBoundingBox(out SPoint3 ptMin, out SPoint3 ptMax)
		{
			MachineNodeBase mnb;
			EResult er = GetMachineDescription().GetRootNode(out mnb);
			// Without a root node a fallback 20×20×20 box centred on the origin is returned, from
			// -10 to +10 on each axis.
			if (mnb == null)
			{
				ptMin = new SPoint3(-10, -10, -10);
				ptMax = new SPoint3(+10, +10, +10);
				return;
			}

			// The result code is ignored, so the out points are whatever the root node returned.
			EResult r = mnb.GetBoundingBox(out ptMin, out ptMax);
		}

		public void CalcBoundingBox(out SPoint3 ptMin, out SPoint3 ptMax)
		{
			MachineNodeBase mnb;
			EResult er = GetMachineDescription().GetRootNode(out mnb);
			if (mnb == null)
			{
				ptMin = new SPoint3(-10, -10, -10);
				ptMax = new SPoint3(+10, +10, +10);
				return;
			}

			EResult r = mnb.CalcBoundingBox(out ptMin, out ptMax);
		}

		public void InvalidateRenderRoot()
		{
			Program.AddUpdateActions(UpdateActions.InvalidateRenderRoot);
		}

		public void InvalidateRenderRootInternal()
		{
			if (this.machineDescription != null)
			{
				// The root node is detached before the description is disposed.
				this.machineDescription.SetRootNode(null);
				this.machineDescription.Dispose();
				this.machineDescription = null;
			}
			if (this.renderTree != null)
			{
				this.renderTree.Dispose();
				this.renderTree = null;
			}
			OnNeedRedraw();
		}

		public void DeleteRenderTree()
		{
			RenderTree rt = this.renderTree;
			if (rt != null)
			{
				MachineNodeBase mnb;
				EResult r = rt.GetRootNode(out mnb);
				rt.Dispose();
				this.renderTree = null;
				if (mnb != null)
				{
					BaseClass bc;
					r = mnb.GetAnyParent(out bc);
					// The tree is destroyed from the root's parent if it has one, otherwise from
					// the root itself.
					r = Global.DestroyRecursive(bc ?? mnb);
				}
			}
		}
		#endregion

		/// <summary>
		/// Visitor auf diesen Knoten anwenden.
		/// </summary>
		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitMachineComponent(this);
		}

		/// <summary>
		/// Gets or sets if this MachineComponent may be deleted.
		/// </summary>
		[Browsable(false)]
		public override bool MayDelete
		{
			// Components can never be deleted from this node, whatever their permissions say.
			get { return false; }
		}

		[Browsable(false)]
		public G.V02_00.KeyNode KeyNode { get { return GdmlNode as G.V02_00.KeyNode; } }

		[Browsable(false)]
		public bool WasEncrypted { get { return KeyNode.WasEncrypted; } }

		[Browsable(false)]
		public bool WasSigned { get { return KeyNode.WasSigned; } }
	}
}
