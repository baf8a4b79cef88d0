/*
 * Tree node for a final-workpiece container; it adds nothing to TN__Component except sending
 * visitors to VisitFinalWorkpieceContainer.
 */
using gdml.Nodes.V02_00;
using ALDATO.Visitors;
using ALDATO.TreeNodes.V01_00;

namespace ALDATO.TreeNodes.V02_00
{
    public class TN_FinalWorkpieceContainer : TN__Component
    {
        protected TN_FinalWorkpieceContainer(FinalWorkpieceContainer gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitFinalWorkpieceContainer(this);
        }
    }
}
