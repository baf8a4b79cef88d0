/*
 * Presents a version 2.0 controller definition document node as a tree node. It exposes the node's
 * name, annotations and interpreter parameters to the property grid, and it builds two fixed
 * children for machine data and channel data. The key node's signed and encrypted flags remove the
 * delete and edit permissions when the node is built. While the node has an owner, it listens to
 * that owner's verification-state event, swaps its icon to match the state, and asks the owner to
 * redraw it. The before and after owner-change hooks move that subscription from the old owner to
 * the new one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;


using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;

using ALDATO.Properties;
using ALDATO.TreeNodes.V01_00;
using ALDATO.Visitors;
using ALDATO.Design;

namespace ALDATO.TreeNodes.V02_00
{
	[NodeNameProperty("NodeName")]
	internal class TN_ControllerDefinition : TN, TN__KeyNode
	{
		private Image nodeIcon;
		private const string cAddForeignElements = "cAddForeignElements";

		protected TN_ControllerDefinition(gdml.Nodes.V02_00.ControllerDefinition gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
			IsFixed = true;
			// The flags are read from the same document node, viewed as a V02_00 KeyNode. Clearing
			// a bit with &= ~ removes only Delete or only Edit and leaves all other permissions as
			// they were.
			if (KeyNode.WasSigned)
				Permissions &= ~TNPermissions.Delete;
			if (KeyNode.WasEncrypted)
				Permissions &= ~TNPermissions.Edit;
			// The node starts with the base class icon, so an unverified node looks the same as
			// one in the Unknown state.
			nodeIcon = base.nc_NodeIcon;
		}

		protected override void OnBeforeOwnerChanged()
		{
			base.OnBeforeOwnerChanged();
			// The node unsubscribes before the owner is replaced, so events from the previous
			// owner no longer change this node's icon.
			if (Owner != null)
				Owner.VerificationStateChanged -= new EventHandler(Owner_VerificationStateChanged);
		}

		protected override void OnAfterOwnerChanged()
		{
			base.OnAfterOwnerChanged();
			if (Owner != null)
				Owner.VerificationStateChanged += new EventHandler(Owner_VerificationStateChanged);
		}

		/// <summary>
		/// Maps the owner's current verification state to an icon. A state that is not listed keeps
		/// the previous icon. The owner is then told this node changed, so the tree repaints it
		/// with the new icon.
		/// </summary>
		private void Owner_VerificationStateChanged(object sender, EventArgs e)
		{
			switch (Owner.VerificationState)
			{
				case VerificationState.Unknown:
					nodeIcon = base.nc_NodeIcon;
					break;
				case VerificationState.Ok:
					nodeIcon = Properties.Resources.VerifyControllerOk16;
					break;
				case VerificationState.Errors:
					nodeIcon = Properties.Resources.VerifyControllerError16;
					break;
				case VerificationState.Warnings:
					nodeIcon = Properties.Resources.VerifyControllerWarning16;
					break;
			}
			Owner.OnNodesChanged(GdmlNode);
		}

		/// <summary>
		/// Returns the cached icon chosen by the verification handler instead of the base class
		/// icon.
		/// </summary>
		public override Image nc_NodeIcon => nodeIcon;

		internal gdml.Nodes.V02_00.ControllerDefinition ControllerDefinition => GdmlNode as gdml.Nodes.V02_00.ControllerDefinition;

		[Category("CAT_Common")]
		public string NodeName
		{
			get
			{
				return ControllerDefinition.Name;
			}
			set
			{
				// Only a real change updates the document, marks it modified and refreshes the
				// grid and configuration panel. Assigning the current name does nothing.
				if (value != ControllerDefinition.Name)
				{
					ControllerDefinition.Name = value;
					Owner.OnNodesChanged(ControllerDefinition);
					Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid 
							| UpdateActions.ConfigurationPanel);
				}
			}
		}

		/// <summary>
		/// This property and Interpreter cast the V02_00 definition to its V01_00 form to reach the
		/// collection. They return the document's own collection, so the collection editor changes
		/// the document directly.
		/// </summary>
		[Category("CAT_Common")]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V01_00.Annotation>), typeof(UITypeEditor))]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V01_00.Annotation>))]
		public System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00.Annotation> Annotations => (ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).Annotations;

		/// <summary>
		/// Stays null until Children is first read. Children then fills it from the document, or
		/// creates it there.
		/// </summary>
		CtrlMachineData machineData;
		[Browsable(false)]
		public CtrlMachineData MachineData => machineData;

		public override IList<TN> Children
		{
			get
			{
				// Each call builds a new list and new tree nodes. If machine data or channel data
				// is missing, it is created and stored in the document, so the first read can
				// change the document. Both children are always returned and marked fixed.
				List<TN> lst = new List<TN>();
				TN tn = null;
				if ((ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).MachineData == null)
					(ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).MachineData = machineData = new CtrlMachineData();
				else
					machineData = (ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).MachineData;
				lst.Add(tn = Create(machineData, this, View));
				tn.IsFixed = true;
				if ((this.ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).ChannelData == null)
					(this.ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).ChannelData = new gdml.Nodes.V01_00.ChannelData();
				lst.Add(tn = Create((ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).ChannelData, this, View));
				tn.IsFixed = true;
				return lst;
			}
		}

		#region TN

		#region TreeNodes.V1_00.TN

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
			ButtonTool bt = Program.GetButton<ButtonTool>(cAddForeignElements, tbm);
			// Puts the add-foreign-elements tool at position 0, ahead of the entries added by the
			// base class, and starts a new group with it.
			contextMenu.Tools.InsertTool(0, cAddForeignElements).InstanceProps.IsFirstInGroup = true;
		}

		/// <summary>
		/// Empty, so the insert menu gets no entries. This agrees with IsInsertable returning false
		/// and with the null and -1 answers of the child methods below.
		/// </summary>
		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0;
			asReplacement = false;
			return false;
		}

		internal override TN InsertItem(Type type)
		{
			return null;
		}

		internal override TN AddChild(__Node child)
		{
			return null;
		}

		internal override int IndexOf(__Node child)
		{
			return -1;
		}

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitControllerDefinition(this);
		}

		[Browsable(false)]
		public override bool MayDelete => false;

		#endregion

		[Browsable(false)]
		public gdml.Nodes.V02_00.KeyNode KeyNode => GdmlNode as gdml.Nodes.V02_00.KeyNode;

		[Browsable(false)]
		public bool WasEncrypted => KeyNode.WasEncrypted;

		[Browsable(false)]
		public bool WasSigned => KeyNode.WasSigned;
		#endregion

		#region Category CAT_ControllerDefinition

		/// <summary>
		/// Shows the parameters of the document's interpreter element as an editable collection in
		/// the property grid.
		/// </summary>
		[Category("CAT_ControllerDefinition")]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V01_00.Parameter>), typeof(UITypeEditor))]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V01_00.Parameter>))]
		public System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00.Parameter> Interpreter => (ControllerDefinition as gdml.Nodes.V01_00.ControllerDefinition).Interpreter.Parameters;
		#endregion
	}
}
