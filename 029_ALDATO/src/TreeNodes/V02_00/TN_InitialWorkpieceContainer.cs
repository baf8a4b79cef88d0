/*
 * Tree node for an initial-workpiece container; all behaviour comes from TN__Component, and the
 * only override sends visitors to VisitInitialWorkpieceContainer.
 */
using gdml.Nodes.V02_00;
using gdml.Nodes.V01_00;
using ALDATO.Design;
using ALDATO.Localization;
using ALDATO.Visitors;
using ALDATO.TreeNodes.V01_00;

namespace ALDATO.TreeNodes.V02_00
{
    public class TN_InitialWorkpieceContainer : TN__Component
    {
        protected TN_InitialWorkpieceContainer(InitialWorkpieceContainer gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitInitialWorkpieceContainer(this);
        }
    }
}
