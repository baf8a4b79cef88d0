/*
 * Records that child was inserted under parent at index with a given type, so the insertion can be
 * reverted and repeated through the first view of the owner's document. Undo and Redo both look up
 * parent's tree node in that view on each call, then queue render-property and render-root
 * updates.
 */
using System;
using gdml.Nodes;

namespace ALDATO
{
    /// <summary>
    /// Undoes adding of a node.
    /// </summary>
    internal class UndoNodeAdded : UndoEntry
    {
        #region Fields
        private int index;
        private Type type;
        private __Node parent;
        private __Node child;
        #endregion Fields

        public UndoNodeAdded(IUndoStackOwner uso, int index, Type type, __Node parent, __Node child)
            : base(uso)
        {
            this.index = index;
            this.type = type;
            this.parent = parent;
            this.child = child;
        }

        public int Index
        {
            get
            {
                return index;
            }
        }

        public Type Type
        {
            get
            {
                return type;
            }
        }

        public __Node Parent
        {
            get
            {
                return parent;
            }
        }

        public __Node Child
        {
            get
            {
                return child;
            }
        }

        public override void Undo()
        {
            // remove "child" node
            TreeNodes.TN tnChild =
                (uso.Document.Views[0] as IGdmlView)
                .TNFromGdmlNode(parent)
                .RemoveChild(child);
            Program.AddUpdateActions(UpdateActions.RenderProperties | UpdateActions.InvalidateRenderRoot);
        }
        public override void Redo()
        {
            (uso.Document.Views[0] as IGdmlView)
                .TNFromGdmlNode(parent)
                .AddChild(index, type, child);

            Program.AddUpdateActions(UpdateActions.RenderProperties | UpdateActions.InvalidateRenderRoot);
        }
        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
