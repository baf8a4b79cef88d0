/*
 * Wraps a CtrlWorkpiece node. It has no properties of its own, and its only behaviour is
 * dispatching visitors to VisitCtrlWorkpiece.
 */
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V01_00 {
	public class TN_CtrlWorkpiece : TN__Component {
		protected TN_CtrlWorkpiece( gdml.Nodes.V01_00.CtrlWorkpiece gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
		}

		internal override void Accept( TNVisitorBase visitor ) {
			visitor.VisitCtrlWorkpiece( this );
		}
	}
}
