using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using ALDATO.API;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;

namespace ALDATO.Visitors
{
    /// <summary>
    /// find tn with UG_MC matching input
    /// </summary>
    class VFindMachineNode : TNVisitorBase
    {
        /// <summary>
        /// Fixed by the constructor, so every Apply call on this instance searches for the same
        /// machine node.
        /// </summary>
        MachineNodeBase machineNode;
        TN treeNode;

        /// <summary>
        /// the found node or null if nothing found
        /// </summary>
        internal TN TreeNode => treeNode;

        /// <summary>
        /// treeNode is never reset, so a second Apply call on this instance can return the result
        /// of an earlier one.
        /// </summary>
        public VFindMachineNode(MachineNodeBase machineNode)
        {
            this.machineNode = machineNode;
        }

		/// <summary>
		/// Apply by node
		/// </summary>
		public bool Apply(TN node)
        {
            if (null != node)
            {
                /* apply the visitor */
                node.Accept(this);
            }

            return (this.treeNode != null);
        }

        /// <summary>
        /// The node is tested before its children, so a later match deeper in the tree overwrites
        /// an earlier one, and the last match in pre-order wins.
        /// </summary>
        protected internal override void Visit_TreeNode(TN tn)
        {
            var itf = tn as IMachineNode;
            if (null != itf)
            {
                /* depends if the machine node is a top / root node or not.
                 */
                if (itf.GetMachineNode() == this.machineNode)
                {
                    // note: begins with lowest level of recursion and goes upto root. 
                    // next upper iteration will overwrite treeNode. so treeNode will eventually be the topmost node
                    treeNode = tn;
                }
                else if (tn is TN__ShapeBase)
                {
                    // For shapes whose own machine node is not the target, the target is looked
                    // for among that node's direct children.
                    if (tn.GetMachineNode() is MachineNodeParentBase mnParent)
                    {
                        EResult result = mnParent.GetFirstChild(out MachineNodeBase mnc);
                        while (null != mnc)
                        {
                            if (mnc == this.machineNode)
                            {
                                this.treeNode = tn;
                            }

                            // The loop stops when GetNextChild returns a null child. The result
                            // code is not checked.
                            result = mnParent.GetNextChild(mnc, out mnc);
                        }
                    }
                }
            }

            // recurse
            base.Visit_TreeNode(tn);
        }

        /// <summary>
        /// TN__ShapeBase has two children (one render, one collision) and gains a third child in cutting simulation which is 
        /// a cutter shape. In such a case where the cutter has moved to a different parent then the isTopLevelNode() is 
        /// not applicable anymore. 
        /// </summary>
        protected internal override void Visit_ShapeBase(TN__ShapeBase tn)
        {
            // The render, collision and cutter nodes are checked before the shape's children are
            // walked, so a matching descendant still replaces this result.
            if (tn.mnRender == machineNode)
            {
                this.treeNode = tn;
            }
            else if (tn.mnCollision == machineNode)
            {
                this.treeNode = tn;
            }
            else if (tn.mnCutter == machineNode)
            {
                this.treeNode = tn;
            }

            // recurse
            base.Visit_ShapeBase(tn);
        }
    }
}
