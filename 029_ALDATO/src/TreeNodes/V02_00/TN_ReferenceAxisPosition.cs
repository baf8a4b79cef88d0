/*
 * Presents a version 2.0 reference axis position document node as a leaf tree node. Its name and
 * axis values are edited in the property grid rather than as child nodes. Renaming the node
 * notifies the owner, marks the document modified, refreshes the grid and configuration panel, and
 * records an undo step. All child-handling overrides report that nothing can be inserted or added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;

using ALDATO;
using ALDATO.Design;
using ALDATO.Properties;
using ALDATO.TreeNodes.V01_00;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V02_00
{
	[AutoNodeName("ReferenceAxisPosition_{0}")]
	[NodeNameProperty("Name")]
	public class TN_ReferenceAxisPosition : TN
	{
		protected TN_ReferenceAxisPosition(gdml.Nodes.V02_00.ReferenceAxisPosition gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		internal gdml.Nodes.V02_00.ReferenceAxisPosition ReferenceAxisPosition => GdmlNode as gdml.Nodes.V02_00.ReferenceAxisPosition;
		#region TN

		/// <summary>
		/// Axis values do not become child nodes. They are edited only through the Values
		/// collection property.
		/// </summary>
		public override IList<TN> Children => new List<TN>();
		#endregion

		#region TreeNodes.V1.0.TN

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
		}

		/// <summary>
		/// Adds nothing of its own, so the menu holds only the base class entries.
		/// </summary>
		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0;
			asReplacement = false;
			return false;
		}
		internal override TN InsertItem(Type type) { return null; }
		internal override TN AddChild(__Node child) { return null; }
		internal override int IndexOf(__Node child) { return -1; }

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitReferenceAxisPosition(this);
		}
		#endregion

		#region Category CAT_ReferenceAxisPosition

		[Category("CAT_ReferenceAxisPosition")]
		public string Name
		{
			get
			{
				return ReferenceAxisPosition.Name;
			}
			set
			{
				// The old value is captured before the write so undo can restore it. Every
				// assignment records an undo step and marks the document modified, even when the
				// new value equals the old one.
				string oldValue = ReferenceAxisPosition.Name;
				ReferenceAxisPosition.Name = value;
				Owner.OnNodesChanged(ReferenceAxisPosition);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
				UndoStack.RecordPropertyChanged(Owner, this, Strings.PN_ReferenceAxisPosition_Name, oldValue, value);
			}
		}

		/// <summary>
		/// Returns the document's own AxisValue collection, so the collection editor changes the
		/// document directly.
		/// </summary>
		[Category("CAT_ReferenceAxisPosition")]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V02_00.AxisValue>))]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V02_00.AxisValue>), typeof(UITypeEditor))]
		public System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V02_00.AxisValue> Values => ReferenceAxisPosition.AxisValue;
		#endregion
	}
}
