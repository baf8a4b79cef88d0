/*
 * Presents a CtrlTool1 gdml node as a leaf named through its Name property, exposing that name and
 * its CorrData collection for editing. Nothing can be inserted or added below it, and IndexOf
 * throws. Renaming notifies the owner, queues updates and records the change for undo.
 * SelectFromXPath falls back to matching the path against the CorrData entries and resolves to
 * this node itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win.UltraWinToolbars;
using BrateTor.SimNCApiBasics;
using ALDATO.Design;

namespace ALDATO.TreeNodes.V01_00
{
	[NodeNameProperty("Name")]
	internal class TN_CtrlTool1 : TN
	{
		#region --- Constructor ---

		protected TN_CtrlTool1(gdml.Nodes.V01_00.CtrlTool1 gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		#endregion

		#region --- Properties ---

		// internal

		internal gdml.Nodes.V01_00.CtrlTool1 CtrlTool1
		{
			get { return GdmlNode as gdml.Nodes.V01_00.CtrlTool1; }
		}

		// public

		public override IList<TN> Children
		{
			get
			{
				return new List<TN>();
			}
		}
		#endregion

		#region --- Overrides ---

		// protected

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			/* nix */
		}

		// internal

		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
		{
			base.FillContextMenu(contextMenu, tbm);
		}

		#endregion

		#region --- Public methods ---

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0;
			asReplacement = false;
			return false;
		}

		#endregion

		#region --- Internal methods ---

		internal override TN InsertItem(Type type)
		{
			throw new NotSupportedException();
		}

		internal override TN AddChild(gdml.Nodes.__Node child)
		{
			throw new NotSupportedException();
		}

		internal override int IndexOf(gdml.Nodes.__Node child)
		{
			throw new NotSupportedException();
		}

		internal override void Accept(ALDATO.Visitors.TNVisitorBase visitor)
		{
			visitor.VisitCtrlTool1(this);
		}

		#endregion

		#region --- Properties ---

		[Category("CAT_CtrlTool1")]
		public string Name
		{
			get
			{
				return CtrlTool1.Name;
			}
			set
			{
				// The old name is captured before the write so the undo record holds both values,
				// and OnNodesChanged runs after the write so it sees the new name.
				string name = CtrlTool1.Name;
				CtrlTool1.Name = value;
				this.Owner.OnNodesChanged(CtrlTool1);
				// Besides refreshing the property grid, the queued actions mark the document as
				// modified and update the configuration panel.
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
				UndoStack.RecordPropertyChanged(Owner,
						this, A.Symbol("Name"),
						name, value);
			}
		}

		/// <summary>
		/// Edited in place through the collection editor with no excluded names.
		/// </summary>
		[Category("CAT_CtrlTool1")]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V01_00.CorrData>), typeof(UITypeEditor))]
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V01_00.CorrData>))]
		public ObservableCollection<gdml.Nodes.V01_00.CorrData> CorrData
		{
			get
			{
				return CtrlTool1.CorrData;
			}
		}


		#endregion

		internal override TN SelectFromXPath(string xPath)
		{
			// A match from the base lookup wins.
			TN result = base.SelectFromXPath(xPath);
			if (result != null)
			{
				return result;
			}

			// Each CorrData entry is tested against the full path, and a match returns this node
			// only when the path has a single segment. Example: a matching "x" returns this, while
			// "x/y" returns null even on a match because rest is "y".
			string[] parts = xPath.Split(new char[] { '/' });

			string id = parts.First();
			string rest = string.Join("/", parts.Skip(1).ToArray());

			foreach (gdml.Nodes.V01_00.CorrData item in CorrData)
			{
				if (MatchXPath(item, xPath))
				{
					return rest == "" ? this : null;
				}
			}

			return null;
		}
	}
}
