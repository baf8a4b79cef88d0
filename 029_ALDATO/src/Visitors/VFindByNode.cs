using gdml.Nodes;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V02_00;
using System;
using System.Runtime.ExceptionServices;

namespace ALDATO.Visitors
{
    /// <summary>
    /// find tn with gdml node matching user's input
    /// </summary>
    class VFindByNode : TNVisitorBase
    {
        gdml.Nodes.__Node gdmlNode;
        TN foundNode;

        /// <summary>
        /// gets found node or null if nothing found
        /// </summary>
        public TN FoundNode => foundNode;

        public VFindByNode() {}

        /// <summary>
        /// Apply by node
        /// </summary>
        public bool Apply(TN treeNode, __Node gdmlNode)
        {
            /* user input */
            this.gdmlNode = gdmlNode;

            // The previous result is cleared so that a null tree or a miss returns false.
            foundNode = null;

            /* 'visitor requires valid starting point */
            if (treeNode == null)
            {
                return false;
            }
            // The match is signalled by a private exception, which unwinds the whole recursion at
            // once. Any other exception is passed on to the caller.
            try
            {
                /* apply the visitor */
                treeNode.Accept(this);
            }
            catch (Found)
            {
            
            }

            return (null != FoundNode);
        }

        protected internal override void Visit_TreeNode(TN tn)
		{
			// Compared by reference, so only the identical gdml node object counts as a match.
			if (tn.GdmlNode == gdmlNode)
			{
				foundNode = tn as TN;
				throw new Found();
			}

			// recurse
			base.Visit_TreeNode(tn);
		}

		/// <summary>
		/// Private, so this catch cannot swallow exceptions thrown from anywhere else.
		/// </summary>
		private class Found: ApplicationException {}
    }
}
