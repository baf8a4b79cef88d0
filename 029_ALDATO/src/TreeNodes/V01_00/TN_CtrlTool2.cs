/*
 * Wraps a CtrlTool2 node. It has no editable properties of its own and only routes visitors to
 * VisitCtrlTool2.
 */
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V01_00 {
	public class TN_CtrlTool2 : TN__Component {
		protected TN_CtrlTool2( gdml.Nodes.V01_00.CtrlTool2 gdmlNode, TN parentTreeNode ) : base( gdmlNode, parentTreeNode ) {
		}

		internal override void Accept( TNVisitorBase visitor ) {
			visitor.VisitCtrlTool2( this );
		}
	}
}
