using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using MachineNodeType = BrateTor.SimNCMachineApi.MachineNodeToolCarrier;
using gdml.Nodes.V01_00;
using ALDATO.Design;
using System;
using System.Collections.Generic;
using ALDATO.Visitors;
using System.ComponentModel;
using System.Drawing.Design;

namespace ALDATO.TreeNodes.V01_00 {
	/// <summary>
	/// Provides the functionality for <see cref="ToolCarrier"/> in treeview-style applications.
	/// </summary>
	[AutoNodeName("ToolCarrier_{0}")]
	class TN_ToolCarrier : TN__Parent, API.IMachineNode {
		protected TN_ToolCarrier(ToolCarrier gdmlNode, TN parentTreeNode)
		: base(gdmlNode, parentTreeNode) {
		}

		/// <summary>
		/// Gets the <see cref="ToolCarrier"/> instance represented by this <see cref="TN"/>.
		/// </summary>
		internal ToolCarrier ToolCarrier { get { return this.GdmlNode as ToolCarrier; } }

		/// <summary>
		/// Gets or sets the magazine references.
		/// </summary>
		/// <value>
		/// The magazine references.
		/// </value>
		[Editor("Design.StringArrayEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, string>))]
		[Category("MagazineRefs")]
		public string[] MagazineReferences {
			get {
				var list = new List<string>();
				// Only the magazine name of each reference is shown; any other data in a reference
				// is dropped here.
				foreach (var mr in this.ToolCarrier.MagazineRefs)
					list.Add(mr.Magazine);
				return list.ToArray();
			}
			set {
				// The old array is built before clearing, so undo gets a separate copy of the old
				// names.
				var oldMagazineRef = this.MagazineReferences;
				// The setter replaces everything, so an empty array removes all references.
				this.ToolCarrier.MagazineRefs.Clear();
				foreach (var item in value) {
					var mr = new MagazineRef();
					mr.Magazine = item;
					this.ToolCarrier.MagazineRefs.Add(mr);
				}
				// Queued after the loop, so an empty array that clears the list refreshes too.
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
				// The incoming array itself is stored for undo, not a copy of it.
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(34023), oldMagazineRef, value);
			}
		}

		/// <summary>
		/// Gets the type of the machine <see cref="BaseClass"/> instance represented by this <see cref="TN"/>,
		/// or <c>null</c> if there is no such instance.
		/// </summary>
		public override Type MachineNodeType { get { return typeof(MachineNodeType); } }

		#region IXmlNode Members
		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor"></param>
		internal override void Accept(TNVisitorBase visitor) {
			visitor.VisitToolCarrier(this);
		}
		#endregion
	} // class TN_ToolCarrier
} // namespace ALDATO.TreeNodes.V01_00
