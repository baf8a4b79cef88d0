/*
 * Wraps a CtrlAxis document node for the tree and property grid, and exposes its soft lower limit,
 * soft upper limit and full stop time as editable nullable doubles. Each setter reads the current
 * value, writes the new one into the wrapped node, records the old and new values on the undo
 * stack and queues a document-modified update. GetSerialEditPropertyNames adds descriptors for the
 * same three properties after those of the base class.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Visitors;
using gdml;

namespace ALDATO.TreeNodes.V01_00 {
	public class TN_CtrlAxis : TN__Component {
		protected TN_CtrlAxis( gdml.Nodes.V01_00.CtrlAxis gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
		}

		/// <summary>
		/// The as-cast returns null when the base's GdmlNode is of another type.
		/// </summary>
		private gdml.Nodes.V01_00.CtrlAxis CtrlAxis {
			get { return GdmlNode as gdml.Nodes.V01_00.CtrlAxis; }
		}

		internal override void Accept( TNVisitorBase visitor ) {
			// The visitor's axis-specific method is chosen here, not by a type test in the
			// visitor.
			visitor.VisitCtrlAxis( this );
		}

		[System.ComponentModel.Category( "CAT_Axis" )]
		public Double? SoftLowerLimit {
			get { return CtrlAxis.SoftLowerLimit; }

			set {
				// The old value is captured before the write so the undo entry can restore it. A
				// null here is recorded like any other value.
				Double? curri = CtrlAxis.SoftLowerLimit;
				CtrlAxis.SoftLowerLimit = value;
				UndoStack.RecordPropertyChanged( Owner, this, "SoftLowerLimit", curri, value );
				Program.AddUpdateActions( UpdateActions.DocumentModified );
			}
		}

		[System.ComponentModel.Category( "CAT_Axis" )]
		public Double? SoftUpperLimit {
			get { return CtrlAxis.SoftUpperLimit; }

			set {
				Double? curri = CtrlAxis.SoftUpperLimit;
				CtrlAxis.SoftUpperLimit = value;
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				UndoStack.RecordPropertyChanged( Owner, this, "SoftUpperLimit", curri, value );
			}
		}

		/// <summary>
		/// TimeConverter sets how the grid shows and parses the value. DefaultValue 0.0 marks that
		/// value as the default, so a null value does not compare equal to it.
		/// </summary>
		[System.ComponentModel.Category( "CAT_Axis" )]
		[System.ComponentModel.TypeConverter( typeof( ALDATO.Design.TimeConverter ) )]
		[Localization.SRUnitDescription( typeof( ALDATO.Design.TimeConverter ) )]
		[System.ComponentModel.DefaultValue( 0.0 )]
		public Double? FullStopTime {
			get { return CtrlAxis.FullStopTime; }

			set {
				Double? curri = CtrlAxis.FullStopTime;
				CtrlAxis.FullStopTime = value;
				Program.AddUpdateActions( UpdateActions.DocumentModified );
				UndoStack.RecordPropertyChanged( Owner, this, "FullStopTime", curri, value );
			}
		}

		public override void GetSerialEditPropertyNames( List<Design._SEPD> list ) {
			// Base descriptors are added first, so the axis entries follow them in the list.
			base.GetSerialEditPropertyNames( list );

			list.Add( new Design.SEPD<TN_CtrlAxis, Double?>( Properties.Resources.CAT_Axis, "SoftLowerLimit", Properties.Resources.DN_TN_CtrlAxis_SoftLowerLimit ) );
			list.Add( new Design.SEPD<TN_CtrlAxis, Double?>( Properties.Resources.CAT_Axis, "SoftUpperLimit", Properties.Resources.DN_TN_CtrlAxis_SoftUpperLimit ) );
			list.Add( new Design.SEPD<TN_CtrlAxis, Double?>( Properties.Resources.CAT_Axis, "FullStopTime", Properties.Resources.DN_TN_CtrlAxis_FullStopTime ) );
		}
	}
}
