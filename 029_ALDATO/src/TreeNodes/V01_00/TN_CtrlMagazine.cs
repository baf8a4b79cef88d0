/*
 * Wraps a CtrlMagazine node and lets the user choose between an explicit list of adapter entries
 * and a single generic adapter. The UseGenericAdapter flag steers two places. WrapProperties hides
 * whichever of AdapterEntries or GenericAdapter does not apply. GetSerialEditPropertyNames adds
 * the generic adapter, with its Prefix, FirstIndex and Increment sub-entries, only when the flag
 * is set. The constructor supplies an empty GenericAdapter when the node has none, so the grid
 * always has an object to show after construction.
 */
using System;
using System.Collections.Generic;
using gdml;
using ALDATO.Visitors;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using ALDATO.Design;

namespace ALDATO.TreeNodes.V01_00 {
	public class TN_CtrlMagazine : TN__Component {
		protected TN_CtrlMagazine( gdml.Nodes.V01_00.CtrlMagazine gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
			// The adapter is assigned directly on the node, with no undo entry and no modified
			// flag. This gives the GenericAdapter property an object to show even for a node that
			// was loaded without one.
			if( gdmlNode.GenericAdapter == null ) {
				gdmlNode.GenericAdapter = new gdml.Nodes.V01_00.GenericAdapter();
			}
		}

		private gdml.Nodes.V01_00.CtrlMagazine CtrlMagazine {
			get { return GdmlNode as gdml.Nodes.V01_00.CtrlMagazine; }
		}

		internal override void Accept( TNVisitorBase visitor ) {
			visitor.VisitCtrlMagazine( this );
		}

		[System.ComponentModel.Category( "CAT_Magazine" )]
		public bool UseGenericAdapter {
			get { return CtrlMagazine.UseGenericAdapter; }

			set {
				Boolean curri = CtrlMagazine.UseGenericAdapter;
				CtrlMagazine.UseGenericAdapter = value;
				// This setter queues a property-grid refresh instead of a document-modified
				// update. WrapProperties reads this flag to pick which adapter property to hide.
				Program.AddUpdateActions( UpdateActions.RefreshPropertyGrid );
				UndoStack.RecordPropertyChanged( Owner, this, "UseGenericAdapter", curri, value );
			}
		}

		[System.ComponentModel.Category( "CAT_Magazine" )]
		[System.ComponentModel.Editor( typeof( CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V01_00.AdapterEntry> ), typeof( UITypeEditor ) )]
		[System.ComponentModel.TypeConverter( typeof( CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V01_00.AdapterEntry> ) )]
		public ObservableCollection<gdml.Nodes.V01_00.AdapterEntry> AdapterEntries {
			// There is no setter. Changes to the entries act on the model's collection itself and
			// do not pass through this wrapper's undo recording.
			get { return CtrlMagazine.AdapterEntries; }
		}

		[System.ComponentModel.Category( "CAT_Magazine" )]
		[System.ComponentModel.TypeConverter( typeof( GenericAdapterTypeConverter ) )]
		public gdml.Nodes.V01_00.GenericAdapter GenericAdapter {
			get {return CtrlMagazine.GenericAdapter;}

			set {
				gdml.Nodes.V01_00.GenericAdapter curri = CtrlMagazine.GenericAdapter;
				CtrlMagazine.GenericAdapter = value;
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				UndoStack.RecordPropertyChanged( Owner, this, "GenericAdapter", curri, value );
			}
		}

		protected override PropertyDescriptorCollection WrapProperties( PropertyDescriptorCollection pdc1 ) {
			// Starts from the base collection and removes at most one entry. Find with ignoreCase
			// false needs the exact property name.
			PropertyDescriptorCollection pdc = base.WrapProperties( pdc1 );

			PropertyDescriptor propToRemove;
			if( UseGenericAdapter ) {
				// remove standard properties
				propToRemove = pdc.Find( "AdapterEntries", false );
			} else {
				// remove generic property
				propToRemove = pdc.Find( "GenericAdapter", false );
			}

			// Find returns null when the name is absent, so the removal is guarded.
			if( propToRemove != null ) {
				pdc.Remove( propToRemove );
			}
			return pdc;
		}

		public override void GetSerialEditPropertyNames( List<Design._SEPD> list ) {
			base.GetSerialEditPropertyNames( list );

			list.Add( new Design.SEPD<TN_CtrlMagazine, bool>( Properties.Resources.CAT_Magazine, "UseGenericAdapter", Properties.Resources.DN_TN_CtrlMagazine_UseGenericAdapter ) );
			// AdapterEntries never gets a descriptor. When the flag is set, the generic adapter
			// gets a descriptor with nested descriptors for its Prefix, FirstIndex and Increment
			// fields.
			if( UseGenericAdapter ) {
				list.Add( new Design.SEPD<TN_CtrlMagazine, gdml.Nodes.V01_00.GenericAdapter>( Properties.Resources.CAT_Magazine, "GenericAdapter", Properties.Resources.DN_TN_CtrlMagazine_GenericAdapter,
					new Design.SEPD<gdml.Nodes.V01_00.GenericAdapter, string>( Properties.Resources.CAT_Magazine, "Prefix", Properties.Resources.DN_GenericAdapter_Prefix ),
					new Design.SEPD<gdml.Nodes.V01_00.GenericAdapter, int?>( Properties.Resources.CAT_Magazine, "FirstIndex", Properties.Resources.DN_GenericAdapter_FirstIndex ),
					new Design.SEPD<gdml.Nodes.V01_00.GenericAdapter, int?>( Properties.Resources.CAT_Magazine, "Increment", Properties.Resources.DN_GenericAdapter_Increment )
				) );
			}
		}
	}
}
