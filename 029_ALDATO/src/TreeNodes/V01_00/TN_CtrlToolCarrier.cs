/*
 * Wraps a CtrlToolCarrier node as a tree node whose children are its stations. Children builds
 * fresh tree nodes from the Stations collection on each read. The insert, add, remove and index
 * methods update that collection and the undo stack before handing over to the base class. Only
 * Station types, including subclasses, are accepted as children, with no limit on their number.
 * The Stations property exposes the same collection to the property grid through a collection
 * editor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Visitors;
using gdml;
using System.Drawing.Design;
using System.ComponentModel;
using ALDATO.Design;

namespace ALDATO.TreeNodes.V01_00 {
	public class TN_CtrlToolCarrier : TN__Component {
		protected TN_CtrlToolCarrier( gdml.Nodes.V01_00.CtrlToolCarrier gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
		}

		private gdml.Nodes.V01_00.CtrlToolCarrier CtrlToolCarrier {
			get { return GdmlNode as gdml.Nodes.V01_00.CtrlToolCarrier; }
		}

		#region Node Members
		/// <summary>
		/// Returns a list of all visible child gdmlNode nodes. 
		/// All child nodes of this type should be backed by an object in the gdmlNode.
		/// </summary>
		public override IList<TN> Children {
			get {
				IList<TN> list = new List<TN>();

				// A new list and new TN wrappers are built on every read, in the order of
				// Stations, and TN.Create is given the current View.
				foreach( gdml.Nodes.V02_00.Station b in CtrlToolCarrier.Stations ) {
					list.Add( TN.Create( b, this, View ) );
				}
				return list;
			}
		}

		protected override void CollectInsertableItems( PopupMenuTool popInsertItems, UltraToolbarsManager tbm ) {
			// The insert menu offers only the Station entry, which matches what IsInsertable
			// accepts.
			popInsertItems.Tools.AddTool( GetItemForType( typeof( gdml.Nodes.V02_00.Station ), tbm ).Key );
		}

		internal override void FillContextMenu( PopupMenuTool contextMenu, UltraToolbarsManager tbm ) {
			base.FillContextMenu( contextMenu, tbm );
		}

		public override bool IsInsertable( Type type, out int maxCount, out bool asReplacement ) {
			asReplacement = false;
			if( typeof( gdml.Nodes.V02_00.Station ).IsAssignableFrom( type ) ) {
				// Int32.MaxValue serves as an unbounded count. IsAssignableFrom lets subclasses of
				// Station pass as well.
				maxCount = Int32.MaxValue;
				return true;
			}
			maxCount = 0;
			return false;
		}

		internal override TN InsertItem( Type type ) {
			if( typeof( gdml.Nodes.V02_00.Station ).IsAssignableFrom( type ) ) {
				// Activator.CreateInstance needs a public parameterless constructor on the given
				// type. Passing the current count as the index appends the new station at the end.
				gdml.Nodes.V02_00.Station child = Activator.CreateInstance( type ) as gdml.Nodes.V02_00.Station;
				return AddChild( CtrlToolCarrier.Stations.Count, type, child );
			} else {
				return null;
			}
		}

		internal override TN AddChild( gdml.Nodes.__Node child ) {
			// The child is appended: with 3 stations the index is 3.
			return AddChild( CtrlToolCarrier.Stations.Count, child.GetType(), child );
		}

		internal override TN AddChild( int index, Type type, gdml.Nodes.__Node child ) {
			// An index of -1 skips both the model insert and the undo entry, but base.AddChild
			// still runs with -1.
			if( index != -1 ) {
				if( typeof( gdml.Nodes.V02_00.Station ).IsAssignableFrom( type ) ) {
					// Positions past the end are clamped. With 3 stations, an index of 10 becomes
					// 3, which appends.
					index = Math.Min( index, this.CtrlToolCarrier.Stations.Count );
					// The undo entry is recorded with the clamped index before the insert, so it
					// names the slot the station will occupy.
					UndoStack.RecordNodeAdded( Owner, index, typeof( gdml.Nodes.V02_00.Station ), this.CtrlToolCarrier, child );
					this.CtrlToolCarrier.Stations.Insert( index, child as gdml.Nodes.V02_00.Station );
				} 
			}
			return base.AddChild( index, type, child );
		}

		internal override TN RemoveChild( gdml.Nodes.__Node child ) {
			if( child is gdml.Nodes.V02_00.Station ) {
				// IndexOf gives -1 for a station that is not in the collection. In that case
				// nothing is recorded or removed, but base.RemoveChild still runs.
				int index = this.CtrlToolCarrier.Stations.IndexOf( child as gdml.Nodes.V02_00.Station );
				if( index != -1 ) {
					// The position is recorded before removal so that undo can put the station
					// back in the same slot.
					UndoStack.RecordNodeRemoved( Owner, index, typeof( gdml.Nodes.V02_00.Station ), this.CtrlToolCarrier, child );
					this.CtrlToolCarrier.Stations.RemoveAt( index );
				}
			}
			return base.RemoveChild( child );
		}

		internal override int IndexOf( gdml.Nodes.__Node child ) {
			int pos = 0;
			if( child is gdml.Nodes.V02_00.Station ) {
				int i = this.CtrlToolCarrier.Stations.IndexOf( child as gdml.Nodes.V02_00.Station );
				// A station that is not in the list maps to Count, the position just after the
				// last: with 3 stations that is 3. Any other node type gives -1.
				pos += i == -1 ? this.CtrlToolCarrier.Stations.Count : i;
				return pos;
			}
			return -1;
		}
		#endregion

		#region Visitor Pattern
		internal override void Accept( TNVisitorBase visitor ) {
			visitor.VisitCtrlToolCarrier( this );
		}
		#endregion

        [System.ComponentModel.Category( "CAT_ToolCarrier" )]
		[System.ComponentModel.Editor( typeof( CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V02_00.Station> ), typeof( UITypeEditor ) )]
		[System.ComponentModel.TypeConverter( typeof( CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V02_00.Station> ) )]
		public ObservableCollection<gdml.Nodes.V02_00.Station> Stations {
			// This is get-only. The grid's collection editor works on the model's Stations
			// collection directly.
			get { return CtrlToolCarrier.Stations; }
		}
	}
}
