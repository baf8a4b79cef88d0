/*
 * Wraps a Spindle node and exposes two optional speed limits, SoftMaxRpm and MaxRpmAtCcs, as
 * nullable unsigned integers. Each setter saves the old value, writes the new one, queues a
 * document-modified update and records the change on the undo stack. Serial editing gets one
 * descriptor for each of the two properties, added after the base entries.
 */
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V01_00 {
	public class TN_Spindle : TN__Component {
		protected TN_Spindle( gdml.Nodes.V01_00.Spindle gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
		}

		private gdml.Nodes.V01_00.Spindle Spindle {
			get { return GdmlNode as gdml.Nodes.V01_00.Spindle; }
		}

		internal override void Accept( TNVisitorBase visitor ) {
			visitor.VisitSpindle( this );
		}

		/// <summary>
		/// DefaultValue null makes an unset value the default, so the grid treats null as the
		/// unmodified state.
		/// </summary>
		[System.ComponentModel.Category( "CAT_Spindle" )]
		[System.ComponentModel.DefaultValue( null )]
		public uint? SoftMaxRpm {
			get { return Spindle.SoftMaxRpm; }

			set {
				// The prior value is kept for the undo entry, and null is recorded like any other
				// value.
				uint? curri = Spindle.SoftMaxRpm;
				Spindle.SoftMaxRpm = value;
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				UndoStack.RecordPropertyChanged( Owner, this, "SoftMaxRpm", curri, value );
			}
		}

		[System.ComponentModel.DefaultValue( null )]
		[System.ComponentModel.Category( "CAT_Spindle" )]
		public uint? MaxRpmAtCcs {
			get { return Spindle.MaxRpmAtCcs; }

			set {
				uint? curri = Spindle.MaxRpmAtCcs;
				Spindle.MaxRpmAtCcs = value;
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				UndoStack.RecordPropertyChanged( Owner, this, "MaxRpmAtCcs", curri, value );
			}
		}
		/// <summary>
		/// The descriptor type uint? must match the property type so that both limits can be edited
		/// serially, including null.
		/// </summary>
		public override void GetSerialEditPropertyNames(List<Design._SEPD> list) {
			base.GetSerialEditPropertyNames(list);

			list.Add(new Design.SEPD<TN_Spindle, uint?>(Properties.Resources.CAT_Spindle, "SoftMaxRpm", Properties.Resources.DN_TN_Spindle_SoftMaxRpm));
			list.Add(new Design.SEPD<TN_Spindle, uint?>(Properties.Resources.CAT_Spindle, "MaxRpmAtCcs", Properties.Resources.DN_TN_Spindle_MaxRpmAtCcs));
		}
	}
}
