using System;
using System.Collections.Generic;

using System.ComponentModel;
using A = System.Activator;
using G = gdml.Nodes;
using I = Infragistics.Win.UltraWinToolbars;
using ALDATO.Properties;
using R = ALDATO.Properties.Resources;
using V = System.Windows.Forms;

namespace ALDATO.TreeNodes.V02_00
{
	/// <summary>
	/// TreeNode helper class for Element nodes.
	/// </summary>
	internal class TN_ComponentReference : TreeNodes.TN__Node, API.IMachineNode
	{
		/// <summary>
		/// Constructs an element node.
		/// </summary>
		protected TN_ComponentReference(
			G.V02_00.ComponentReference gdmlNode,
			TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
			// Other members of this node assume a non-null reference name, so a missing one is
			// turned into an empty string at construction.
			if (ComponentReference.ReferencedComponent == null)
			{
				ComponentReference.ReferencedComponent = "";
			}
		}

		/// <summary>
		/// Gets the assigned Element.
		/// </summary>
		internal G.V02_00.ComponentReference ComponentReference
		{
			get { return GdmlNode as G.V02_00.ComponentReference; }
		}

		/// <summary>
		/// Gets a list of this tree nodes children.
		/// </summary>
		public override IList<TN> Children
		{
			get
			{
				IList<TN> children = new List<TN>();
				G.V02_00.MachineComponent child = ComponentReference.MachineComponent as G.V02_00.MachineComponent;
				if (child != null)
				{
					// A fresh child node is created on every read, so permission changes made here
					// are not kept between calls and have to be applied again each time.
					TN node = TN.Create(child.Child as G.__Node, this, View);
					if (ReferenceIsReadOnly)
						node.SetTreePermissions(node.Permissions & ~(TNPermissions.Edit | TNPermissions.Delete));
					// Encrypted content keeps its remove rights unless the reference is read-only,
					// but it can never be edited through this reference.
					if (child.WasEncrypted)
						node.SetTreePermissions(node.Permissions & ~TNPermissions.Edit);
					children.Add(node);
				}
				return children;
			}
		}

		/// <summary>
		/// Invalidate TreeNode, reset initial check state.
		/// </summary>
		public override void Invalidate()
		{
			base.Invalidate();
			// Redraw stays suspended while the whole subtree is invalidated, so only one redraw
			// runs at the end, and the finally block makes sure it is switched back on even if a
			// child throws.
			RenderRoot.DisableRedraw();
			try
			{
				this.InvalidateAllChildren(this);
			}
			finally
			{
				RenderRoot.EnableRedraw();
			}
		}

		// Nach dem Umstellen von Refs auf Ref-DOM müssen alle
		// TreeNodes neu belegt werden
		private void InvalidateAllChildren(TN tn)
		{
			// The walk stops at nested references: their own Invalidate already covers their
			// subtree, so going into them would invalidate it a second time.
			foreach (TreeNodes.TN child in tn.Children)
			{
				child.Invalidate();
				if (!(child is TN_ComponentReference))
				{
					this.InvalidateAllChildren(child);
				}
			}
		}


		/// <summary>
		/// Tests if the specified node type may be added to parent.
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			// A maxCount of 0 goes with the empty insert menu and the InsertItem and AddChild
			// overrides, which all refuse new children.
			asReplacement = false;
			maxCount = 0;
			return true;
		}

		[Browsable(false)]
		public bool ReferenceIsReadOnly
		{
			get
			{
				// Signed or encrypted content always reports read-only, whatever the stored flag
				// says.
				G.V02_00.KeyNode cc = ComponentReference.MachineComponent as G.V02_00.KeyNode;
				if (cc != null)
					if (cc.WasEncrypted || cc.WasSigned)
						return true;
				return referenceIsReadOnly;
			}
			set
			{
				// Only the stored flag changes here. The getter below can still return true for
				// signed or encrypted content.
				referenceIsReadOnly = value;
				IList<TN> ch = Children;
				// A reference has no more than one child, and with none there is no tree node to
				// update.
				if (ch.Count == 1)
				{
					TN node = ch[0];
					if (ReferenceIsReadOnly)
						node.SetTreePermissions(node.Permissions & ~(TNPermissions.Edit | TNPermissions.Delete));
					else
						node.SetTreePermissions(node.Permissions | TNPermissions.Edit | TNPermissions.Delete);
					node.Invalidate();
					Owner.OnNodesChanged(ComponentReference);
					Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
				}
			}
		}

		/// <summary>
		/// New references start out read-only.
		/// </summary>
		private bool referenceIsReadOnly = true;

		/// <summary>
		/// Gets the node icon.
		/// </summary>
		public override System.Drawing.Image nc_NodeIcon
		{
			get
			{
				return base.nc_NodeIcon;
			}
		}

		public override System.Drawing.Image nc_NodeInfoIcon
		{
			get
			{
				// A reference error is checked first, so the error icon wins over every signed,
				// encrypted or read-only icon.
				if (ComponentReference.ReferenceError)
					return Resources.Error16;
				G.V02_00.MachineComponent mc = ComponentReference.MachineComponent as G.V02_00.MachineComponent;
				if (mc == null)
					return null;
				bool e = mc.WasEncrypted;
				bool s = mc.WasSigned;
				if (e && s)
					return Resources.EncryptedSigned;
				if (e)
					return Resources.Encrypted;
				if (s)
					return Resources.Signed;
				if (!ReferenceIsReadOnly)
					return R.MN_ToggleRefRO16;
				return R.MN_ToggleRefRO16P;
			}
		}

		internal override void FillContextMenu(
			I.PopupMenuTool contextMenu,
			I.UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
			G.V02_00.KeyNode key = ComponentReference.MachineComponent as G.V02_00.KeyNode;
			// Both menu entries stay disabled when the reference has no key node or its content is
			// encrypted or signed.
			bool en = key != null && !key.WasEncrypted && !key.WasSigned;

			int index;
			I.StateButtonTool btnTog = Program.GetButton<I.StateButtonTool>(ALDATO.Tag.mPc_ToggleRef, tbm);
			btnTog.Checked = ReferenceIsReadOnly;
			index = contextMenu.Tools.Add(btnTog);
			I.ToolBase ti = contextMenu.Tools[index];
			ti.InstanceProps.Tag = this;
			ti.SharedProps.Enabled = en;

			I.ButtonTool btnRes = Program.GetButton<I.ButtonTool>(ALDATO.Tag.mPc_ResolveRef, tbm);
			index = contextMenu.Tools.Add(btnRes);
			I.ToolBase ri = contextMenu.Tools[index];
			ri.InstanceProps.Tag = this;
			// Resolving is offered only while the reference is writable, read from the toggle
			// state that was just set.
			ri.SharedProps.Enabled = en && !btnTog.Checked;
		}

		/// <summary>
		/// Gets or sets the reference Id.
		/// </summary>
		[CategoryAttribute("ComponentReference")]
		public string ID
		{
			get { return ComponentReference.Id; }
			set
			{
				ComponentReference.Id = value;
				Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
			}
		}

		/// <summary>
		/// Collects new child items, when the parent is null.
		/// </summary>
		protected override void CollectInsertableItems(I.PopupMenuTool popInsertItems, I.UltraToolbarsManager tbm)
		{
		}

		/// <summary>
		/// Inserts a new child of the specified type.
		/// </summary>
		internal override TN InsertItem(Type type)
		{
			// Nicht möglich bei Referenzen
			return null;
		}

		/// <summary>
		/// Adds an external child to the end of list of children.
		/// </summary>
		internal override TN AddChild(G.__Node child)
		{
			// Ist nicht möglich bei Referenzen
			return null;
		}

		/// <summary>
		/// Adds an external child at the specified position.
		/// </summary>
		internal override TN AddChild(int index, Type type, G.__Node child)
		{
			// Nicht möglich bei Referenzen
			return null;
		}

		/// <summary>
		/// Removes the specified external child.
		/// </summary>
		internal override TN RemoveChild(G.__Node child)
		{
			// Nicht möglich bei Referenzen
			return null;
		}

		/// <summary>
		/// Gets the index of the specified child.
		/// </summary>
		internal override int IndexOf(G.__Node child)
		{
			// Nicht möglich bei Referenzen
			return -1;
		}

		public override System.Type MachineNodeType
		{
			get { return typeof(BrateTor.SimNCMachineApi.MachineNodeGroup); }
		}

		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitComponentReference(this);
		}
	}
}
