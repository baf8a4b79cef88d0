/*
 * Presents a version 2.0 station document node as a leaf tree node. Its index, node name and
 * reference position names are edited in the property grid. Each scalar setter marks the document
 * modified, refreshes the grid and records an undo step under a fixed property key. IsInsertable
 * answers true, but every insert, add and remove override returns null, and IndexOf returns -1.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Win.UltraWinToolbars;

using gdml.Nodes;
using gdml.Nodes.V02_00;

using ALDATO.Properties;
using ALDATO.Visitors;
using ALDATO.Design;
using System.Collections.ObjectModel;

namespace ALDATO.TreeNodes.V02_00
{
	[NodeNameProperty("NodeName")]
	internal class TN_Station : TN
	{

		protected TN_Station(Station gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		internal Station Station => GdmlNode as Station;

		#region TN


		public override IList<TN> Children => new List<TN>();

		#endregion

		#region TreeNodes.V1_00.TN

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
		}

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
		}

		/// <summary>
		/// Answers true for any type, with maxCount 0 and asReplacement false. InsertItem, AddChild
		/// and RemoveChild still return null whatever this reports.
		/// </summary>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			asReplacement = false;
			maxCount = 0;
			return true;
		}

		internal override TN InsertItem(Type type)
		{
			return null;
		}

		internal override TN AddChild(int index, Type type, __Node child)
		{
			return null;
		}

		internal override TN AddChild(__Node child)
		{
			return null;
		}

		internal override TN RemoveChild(__Node child)
		{
			return null;
		}

		internal override int IndexOf(__Node child)
		{
			return -1;
		}

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitStation(this);
		}
		#endregion

		#region CommonControl category stuff !
		#region CAT Station

		[Category("CAT_Station")]
		public int Index
		{
			get
			{
				return Station.Index;
			}
			set
			{
				// The old value is captured before the write so the undo entry can restore it.
				// Neither setter calls Owner.OnNodesChanged. Only the document-modified state and
				// the property grid are refreshed, not the configuration panel.
				int oldValue = Station.Index;
				Station.Index = value;
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
				UndoStack.RecordPropertyChanged(Owner, this, "Station.Attr_Index", oldValue, value);
			}
		}

		[Category("CAT_Station")]
		public string NodeName
		{
			get
			{
				return Station.NodeName;
			}
			set
			{
				// NodeNameProperty on the class names this property, so tree renames go through
				// this setter and are recorded for undo.
				string oldValue = Station.NodeName;
				Station.NodeName = value;
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
				UndoStack.RecordPropertyChanged(Owner, this, "Station.Attr_NodeName", oldValue, value);
			}
		}
		#endregion
		#region Elements

		/// <summary>
		/// Returns the station's own ReferencePositionName collection, so edits in the collection
		/// editor change the document directly.
		/// </summary>
		[Category("CAT_Station")]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V02_00.ReferencePositionName>), typeof(UITypeEditor))]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, ReferencePositionName>))]
		public ObservableCollection<ReferencePositionName> ReferencePositionNames => Station.ReferencePositionName;
		#endregion


		#endregion


	}
}
