/*
 * Swaps one child node of parent for another and back, where either side may be null to stand for
 * no node. Undo removes newChild and adds oldChild, Redo removes oldChild and adds newChild, and
 * both resolve parent's tree node in the first view of the owner's document each time before
 * queueing render-property and render-root updates. The added node is not put at a recorded
 * position: with a type it goes to the end, without one it goes wherever the one-argument AddChild
 * places it.
 */
using System;
using gdml.Nodes;

namespace ALDATO
{
    /// <summary>
    /// Undoes replacing of a node.
    /// </summary>
    internal class UndoNodeReplaced : UndoEntry
    {
        #region Fields
        private __Node parent;
        private __Node oldChild;
        private __Node newChild;
        private Type type;
        #endregion Fields

        public UndoNodeReplaced(IUndoStackOwner uso, Type type, __Node parent, __Node oldChild, __Node newChild)
            : base(uso)
        {
            this.type = type;
            this.parent = parent;
            this.oldChild = oldChild;
            this.newChild = newChild;
        }

        public __Node Parent
        {
            get
            {
                return parent;
            }
        }

        public __Node OldChild
        {
            get
            {
                return oldChild;
            }
        }

        public __Node NewChild
        {
            get
            {
                return newChild;
            }
        }

        public Type Type
        {
            get
            {
                return type;
            }
        }

        public override void Undo()
        {
            // remove new child
            TreeNodes.TN tnParent = (uso.Document.Views[0] as IGdmlView).TNFromGdmlNode(parent);
            // A null newChild stands for a removal with no replacement, so nothing is taken out.
            if (newChild != null)
            {
                tnParent.RemoveChild(newChild);
            }

            // add old child
            if (oldChild != null)
            {
                // type picks the AddChild overload: null uses the one that takes only the node,
                // otherwise the typed overload is called with index -1.
                if (type == null)
                {
                    TreeNodes.TN tnChild = tnParent.AddChild(oldChild);
                }
                else
                {
                    TreeNodes.TN tnChild = tnParent.AddChild(-1, type, oldChild);  // index -1 = at end
                }
            }
            Program.AddUpdateActions(UpdateActions.RenderProperties | UpdateActions.InvalidateRenderRoot);
        }

        public override void Redo()
        {
            TreeNodes.TN tnParent = (uso.Document.Views[0] as IGdmlView).TNFromGdmlNode(parent);

            // remove old child
            if (oldChild != null)
            {
                // Removal happens before adding, so the parent never holds both children at once.
                TreeNodes.TN tnChildOld = tnParent.RemoveChild(oldChild);
            }

            // add new child
            if (newChild != null)
            {
                if (type == null)
                {
                    TreeNodes.TN tnChild = tnParent.AddChild(newChild);
                }
                else
                {
                    TreeNodes.TN tnChild = tnParent.AddChild(-1, type, newChild);
                }
            }

            Program.AddUpdateActions(UpdateActions.RenderProperties | UpdateActions.InvalidateRenderRoot);
        }
        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                newChild = null;
                oldChild = null;
                parent = null;
                type = null;
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
