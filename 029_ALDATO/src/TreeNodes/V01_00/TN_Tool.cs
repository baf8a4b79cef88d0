using System.Drawing.Design;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml;
using gdml.Design;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using MachineNodeType = BrateTor.SimNCMachineApi.MachineNodeGroup;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using _Tool = gdml.Nodes.V01_00._Tool;

namespace ALDATO.TreeNodes.V01_00 {
	/// <summary>
	/// Provides the functionality for managing <see cref="Tool"/> instances in treeview-style applications.
	/// </summary>
	[AutoNodeName("Tool_{0}")]
	class TN_Tool : TN__Group, IMachineNode {
		protected TN_Tool(Tool gdmlNode, TN parentTreeNode)
		: base(gdmlNode, parentTreeNode) {
		}

		/// <summary>
		/// Gets the <see cref="Tool"/> instance represented by this <see cref="TN"/>.
		/// </summary>
		internal Tool Tool { get { return this.GdmlNode as Tool; } }

		/// <summary>
		/// Collects insertable items.
		/// </summary>
		/// <param name="popInsertItems">See base documentation.</param>
		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm) {
			// Only the index of the last added item is used; the earlier assignments are
			// overwritten.
			int index;

			index = popInsertItems.Tools.Add(this.GetItemForType(typeof(Shape), tbm));
			index = popInsertItems.Tools.Add(this.GetItemForType(typeof(CutterShape), tbm));
			index = popInsertItems.Tools.Add(this.GetItemForType(typeof(gdml.Nodes.V02_00.CutterAdapter), tbm));
			// Starts a new menu group at the adapter entry, setting it apart from the two shape
			// entries.
			popInsertItems.Tools[index].InstanceProps.IsFirstInGroup = true;
		}

		/// <summary>
		/// Gets the type of the machine <see cref="BaseClass"/> instance represented by this <see cref="TN"/>,
		/// or <c>null</c> if there is no such instance.
		/// </summary>
		public override Type MachineNodeType { get { return typeof(MachineNodeType); } }

		/// <summary>
		/// Gets or sets a value indicating whether the tool is driven.
		/// </summary>
		/// <value>
		/// <c>true</c> if the tool is driven; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		[Category("CAT_ToolData")]
		public bool Driven {
			get { return this.Tool.ToolData.Driven; }
			set {
				// The old value is read before the write so the undo entry can restore it.
				var oldDriven = this.Tool.ToolData.Driven;
				this.Tool.ToolData.Driven = value;
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
				// The undo record comes after the model change and the queued refresh, and holds
				// both the old and the new value.
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(33936), oldDriven, value);
			}
		}

		/// <summary>
		/// Gets or sets the type of the <see cref="Tool"/> instance.
		/// </summary>
		/// <value>
		/// The type of the <see cref="Tool"/> instance.
		/// </value>
		[DefaultValue(ToolType.Stock)]
		[Category("CAT_ToolData")]
		public ToolType Type {
			get { return this.Tool.ToolData.ToolType; }
			set {
				var oldType = this.Tool.ToolData.ToolType;
				this.Tool.ToolData.ToolType = value;
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(28112), oldType, value);
			}
		}

		/// <summary>
		/// Gets or sets the type of the <see cref="Tool"/> instance's technology data.
		/// </summary>
		/// <value>
		/// The type of the <see cref="Tool"/> instance's technology data.
		/// </value>
		[Category("CAT_ToolData")]
		[DefaultValue(TechnologyType.MillTurn)]
		[Editor(typeof(LocalizedEnumEditor<TechnologyType>), typeof(UITypeEditor))]
		public TechnologyType TechnologyType {
			get { return this.Tool.ToolData.TechnologyType; }
			set {
				var oldTechnologyType = this.Tool.ToolData.TechnologyType;
				this.Tool.ToolData.TechnologyType = value;
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(31311), oldTechnologyType, value);
			}
		}

		/// <summary>
		/// Gets the <see cref="CorrData"/> attached to this <see cref="Tool"/> instance.
		/// </summary>
		/// <value>
		/// The <see cref="CorrData"/> attached to this <see cref="Tool"/> instance.
		/// </value>
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, CorrData>), typeof(UITypeEditor))]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, CorrData>))]
		[Category("CAT_ToolData")]
		public System.Collections.ObjectModel.ObservableCollection<CorrData> CorrData { get { return this.Tool.ToolData.CorrData; } }

		/// <summary>
		/// Gets the collection of technology data.
		/// </summary>
		/// <value>
		/// The technology data.
		/// </value>
		[Category("CAT_ToolData")]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, TechnologyData>))]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, TechnologyData>), typeof(UITypeEditor))]
		public System.Collections.ObjectModel.ObservableCollection<TechnologyData> TechnologyData { get { return this.Tool.ToolData.TechnologyData; } }

		/// <summary>
		/// Tries to get technology data.
		/// </summary>
		/// <param name="technologyType">Type of the technology.</param>
		/// <param name="technologyData">The technology data.</param>
		/// <returns><c>true</c> if the data could be retrieved; <c>false</c> otherwise.</returns>
		public bool TryGetTechnologyData(TechnologyType technologyType, out System.Collections.Generic.ICollection<Item> technologyData) {
			// Null stays in the out value when nothing matches, including when the collection is
			// empty.
			technologyData = null;
			// Only the first entry with a matching technology type counts; later duplicates are
			// never reached.
			foreach (var td in this.Tool.ToolData.TechnologyData) {
				if (td.TechnologyType == technologyType) {
					technologyData = td.Items;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Tries to get a technology data item.
		/// </summary>
		/// <param name="technologyType">Type of the technology.</param>
		/// <param name="itemName">The name of the item.</param>
		/// <param name="text">The text of the item.</param>
		/// <returns></returns>
		public bool TryGetTechnologyData(TechnologyType technologyType, string itemName, out string text) {
			// Returns false both when no data exists for the type and when no item has the name;
			// in both cases text stays null.
			text = null;
			System.Collections.Generic.ICollection<Item> tds;
			if (!this.TryGetTechnologyData(technologyType, out tds))
				return false;

			// Names are compared with ordinal ==, so case counts, and the first match wins.
			foreach (var item in tds) {
				if (item.ItemName == itemName) {
					text = item.Text;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the mountings attached to this tool.
		/// </summary>
		/// <value>
		/// The mountings.
		/// </value>
		[Category("CAT_Mounting")]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(UITypeEditor))]
		public System.Collections.ObjectModel.ObservableCollection<Mounting> Mountings { get { return this.Tool.Mountings; } }

		#region Wire Tools V01_00
		/// <summary>
		/// Gets or sets a value indicating whether to show the wire tools if they are attached via the <see cref="MountingData"/>.
		/// </summary>
		/// <value>
		///   <c>true</c> if [show wire]; otherwise, <c>false</c>.
		/// </value>
		[DefaultValue(false)]
		[Category("CAT_View")]
		public bool ShowWire {
			get {
				// A wire tool shows the setting of its master's first cutter shape, so master and
				// slave always report the same value.
				TN_Tool master = (this.WireMaster ?? this) as TN_Tool;
				VFind<TN_CutterShape> visitor = new VFind<TN_CutterShape>();
				// With no cutter shape under the tool, the property reads as false.
				if (visitor.Apply(master)) {
					return this.View.GetShowWire(visitor.FoundNodes[0]);
				} else
					return false;
			}
			set {
				// Writes go to the master's first cutter shape, so changing a slave changes the
				// display for the master too.
				TN_Tool master = this.WireMaster ?? this;
				VFind<TN_CutterShape> visitor = new VFind<TN_CutterShape>();
				// With no cutter shape, the assignment is quietly dropped.
				if (visitor.Apply(master)) {
					this.View.SetShowWire(visitor.FoundNodes[0], value);
				}
			}
		}
		/// <summary>
		/// Gets the master tool providing the wire.
		/// </summary>
		internal TN_Tool WireMaster {
			get {
				string refName;
				// Only wire tools that have this mounting have a master; every other tool returns
				// null here.
				if ((this.Type != ToolType.Wire) || !this.Tool.TryGetMounting(A.j.fx(33949), out refName))
					return null;

				BaseClass back;
				// Walks upward from this tool's machine node to the topmost parent-base ancestor,
				// and uses it as the search root.
				var returnValue = this.GetMachineNode().GetAnyParent(out back);

				MachineNodeParentBase next;
				MachineNodeParentBase refNode = null;
				// The loop ends at the first ancestor that is not a MachineNodeParentBase; refNode
				// keeps the last one that was.
				while (null != (next = back as MachineNodeParentBase)) {
					refNode = next;
					returnValue = next.GetAnyParent(out back);
				}

				MachineNodeBase[] mn;
				// The mounting reference is matched against the end of full path names below the
				// root, so it may be a partial path.
				returnValue = MachineNodeBase.SearchNodeByEndOfFullPathName(refName, refNode, out mn);
				// No match and more than one match both return null; only a single match counts.
				if (mn.Length != 1)
					return null;
				// The master tool is the parent of the matched node, not the node itself.
				mn[0].GetParent(out next);
				return TN.FromMachineNode(next) as TN_Tool;
			}
		}

		/// <summary>
		/// Gets the slave wire tools attached to this <see cref="TN_Tool"/> instance.
		/// </summary>
		internal TN_Tool WireSlave {
			get {
				VFind<TN_Tool> visitor = new VFind<TN_Tool>();
				// Searches the whole view tree for wire-type tools, so each read walks the full
				// tree and works out WireMaster for every match.
				visitor.Apply(this.View.TreeNode, A.j.fx(28112), ToolType.Wire);
				TN_Tool tn_tool;
				foreach (var t in visitor.FoundNodes) {
					if (null == (tn_tool = t as TN_Tool))
						continue;
					// Skips this tool so it is never reported as its own slave.
					if (tn_tool == this)
						continue;
					// Returns the first slave found, even if several tools point to this master.
					if (tn_tool.WireMaster == this)
						return tn_tool;
				}
				return null;
			}
		}
		#endregion

		/// <summary>
		/// Wraps properties for customization.
		/// </summary>
		/// <param name="pdc1">See base documentation.</param>
		/// <returns>See base documentation.</returns>
		protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1) {
			PropertyDescriptorCollection pdc = base.WrapProperties(pdc1);
			// Looked up before the checks below, because both branches use the descriptor.
			GdmlPropertyDescriptor pd = pdc.Find(A.j.fx(34006), false) as GdmlPropertyDescriptor;
			// The property stays visible only for wire tools that are linked in some way, either
			// to a master or to a slave.
			if ((this.Type != ToolType.Wire) ||
				((this.WireMaster == null) && (this.WireSlave == null)))
				pdc.Remove(pd);
			else
				pd.ModifiesDocument = false;

			// Only stock tools may be driven; for other types the flag is reset in the model.
			if (this.Type != ToolType.Stock) {
				// This write skips the Driven setter, so it makes no undo entry and does not mark
				// the document as modified.
				this.Tool.ToolData.Driven = false;
				pd = pdc.Find(A.j.fx(33936), false) as GdmlPropertyDescriptor;
				pdc.Remove(pd);
			}

			return pdc;
		}

		#region IXmlNode Members
		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor"></param>
		internal override void Accept(TNVisitorBase visitor) {
			visitor.VisitTool(this);
		}
		#endregion

		/// <summary>
		/// Build list of serial edit properties (see cref="P:SEP") for member.
		/// </summary>
		/// <remarks>
		/// This list is displayed to user when performing serial edit.
		/// </remarks>
		/// <param name="list">The list to populate.</param>
		public override void GetSerialEditPropertyNames(System.Collections.Generic.List<_SEPD> list) {
			base.GetSerialEditPropertyNames(list);
			// The property-name keys here must match the names used by the setters' undo records.
			list.Add(new SEPD<TN_Tool, ToolType>(ALDATO.Properties.Resources.CAT_ToolData, A.j.fx(28112), ALDATO.Properties.Resources.DN_TN_Tool_Type));
			list.Add(new SEPD<TN_Tool, TechnologyType>(ALDATO.Properties.Resources.CAT_ToolData, A.j.fx(31311), ALDATO.Properties.Resources.DN_TN_Tool_TechnologyType));
		}
	} // class TN_Tool
} // namespace ALDATO.TreeNodes.V01_00
