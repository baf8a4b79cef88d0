/*
 * Tree node for a V02_00 bar feed device; it reuses the component node and only directs visitors
 * to VisitBarFeedDevice.
 */
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V02_00
{
    public class TN_BarFeedDevice : V01_00.TN__Component
    {
        protected TN_BarFeedDevice(gdml.Nodes.V02_00.BarFeedDevice gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {}

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitBarFeedDevice(this); }
    }
}
