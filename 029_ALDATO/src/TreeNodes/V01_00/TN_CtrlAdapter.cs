/*
 * Tree node for a CtrlAdapter model node that inherits its behaviour from TN__Component and only
 * dispatches visitors to VisitCtrlAdapter.
 */
namespace ALDATO.TreeNodes.V01_00
{
    using System.Drawing.Design;
    using M = global::ALDATO;
    using gdml.Nodes.V01_00;


    public class TN_CtrlAdapter : TN__Component
    {
        protected TN_CtrlAdapter(gdml.Nodes.V01_00.CtrlAdapter gdmlNode, TN parentTreeNode)
            :
            base(gdmlNode, parentTreeNode)
        {
        }

        internal override void Accept(Visitors.TNVisitorBase visitor)
        {
            visitor.VisitCtrlAdapter(this);
        }
    }
}
