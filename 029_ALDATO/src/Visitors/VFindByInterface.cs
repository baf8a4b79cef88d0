using ALDATO.TreeNodes;
using System.Collections.Generic;

namespace ALDATO.Visitors
{
    /// <summary>
    /// Use this visitor to find all nodes that implement the interface 'T'.
    /// </summary>
    class VFindByInterface<T> : TNVisitorBase where T : class
    {
        private readonly List<TN> foundNodes = new List<TN>();

        /// <summary>
        /// the nodes found, in pre-order
        /// </summary>
        public IList<TN> FoundNodes => foundNodes;

        /// <summary>
        /// search for any node implementing 'T' in the tree below rootNode
        /// </summary>
        public bool Apply(TN rootNode)
        {
            foundNodes.Clear();
            rootNode.Accept(this);
            return 0 < foundNodes.Count;
        }

        protected internal override void Visit_TreeNode(TN tn)
        {
            if (tn is T)
                foundNodes.Add(tn);
            base.Visit_TreeNode(tn);
        }
    }
}
