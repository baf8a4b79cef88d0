/*
 * Wraps a CtrlFixture document node and exposes its open time, close time and jaw flag to the
 * property grid and to serial editing. Every setter follows one pattern: it keeps the current
 * value, writes the new one into the wrapped node, queues a document-modified update and records
 * the change on the undo stack. The undo stack and the SEPD descriptors both receive the property
 * names as strings that match the C# property names.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V01_00 {
	public class TN_CtrlFixture : TN__Component {
		protected TN_CtrlFixture( gdml.Nodes.V01_00.CtrlFixture gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
		}

		/// <summary>
		/// The as-cast returns null if GdmlNode holds a node of another type.
		/// </summary>
		private gdml.Nodes.V01_00.CtrlFixture CtrlFixture {
			get { return GdmlNode as gdml.Nodes.V01_00.CtrlFixture; }
		}

		internal override void Accept( TNVisitorBase visitor ) {
			visitor.VisitCtrlFixture( this );
		}

		[System.ComponentModel.DefaultValue(0.0)]
		[System.ComponentModel.TypeConverter( typeof( ALDATO.Design.TimeConverter ) )]
		[Localization.SRUnitDescription( typeof( ALDATO.Design.TimeConverter ) )]
		[System.ComponentModel.Category( "CAT_Fixture" )]
		public Double? OpenTime {
			get { return CtrlFixture.OpenTime; }

			set {
				// The previous value is read before the write. It is the only source of the old
				// value for the undo entry, so this step must come first.
				Double? curri = CtrlFixture.OpenTime;
				CtrlFixture.OpenTime = value;
				UndoStack.RecordPropertyChanged( Owner, this, "OpenTime", curri, value );
				Program.AddUpdateActions( UpdateActions.DocumentModified );
			}
		}

		[System.ComponentModel.DefaultValue( 0.0 )]
		[Localization.SRUnitDescription( typeof( ALDATO.Design.TimeConverter ) )]
		[System.ComponentModel.Category( "CAT_Fixture" )]
		[System.ComponentModel.TypeConverter( typeof( ALDATO.Design.TimeConverter ) )]
		public Double? CloseTime {
			get { return CtrlFixture.CloseTime; }

			set {
				Double? curri = CtrlFixture.CloseTime;
				CtrlFixture.CloseTime = value;
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				UndoStack.RecordPropertyChanged( Owner, this, "CloseTime", curri, value );
			}
		}

		[System.ComponentModel.DefaultValue( false )]
		[System.ComponentModel.Category( "CAT_Fixture" )]
		public bool UseAdditionalTimeFromJaw {
			get { return CtrlFixture.UseAdditionalTimeFromJaw; }

			set {
				// Unlike the two time properties, this flag is not nullable, so the undo entry
				// always holds true or false.
				Boolean curri = CtrlFixture.UseAdditionalTimeFromJaw;
				CtrlFixture.UseAdditionalTimeFromJaw = value;
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				UndoStack.RecordPropertyChanged( Owner, this, "UseAdditionalTimeFromJaw", curri, value );
			}
		}

		public override void GetSerialEditPropertyNames( List<Design._SEPD> list ) {
			base.GetSerialEditPropertyNames( list );

			// The second generic argument of each descriptor matches the property's declared type:
			// Double? for the two times and bool for the flag.
			list.Add( new Design.SEPD<TN_CtrlFixture, Double?>( Properties.Resources.CAT_Fixture, "OpenTime", Properties.Resources.DN_TN_CtrlFixture_OpenTime ) );
			list.Add( new Design.SEPD<TN_CtrlFixture, Double?>( Properties.Resources.CAT_Fixture, "CloseTime", Properties.Resources.DN_TN_CtrlFixture_CloseTime ) );
			list.Add( new Design.SEPD<TN_CtrlFixture, bool>( Properties.Resources.CAT_Fixture, "UseAdditionalTimeFromJaw", Properties.Resources.DN_TN_CtrlFixture_UseAdditionalTimeFromJaw ) );
		}
	}
}
