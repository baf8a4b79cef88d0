/*
 * Records that child was removed from parent at index. Undo puts the same child back at that index
 * with the recorded type and selects its tree node, and Redo removes it again. Both resolve
 * parent's tree node in the first view of the owner's document on each call and then queue
 * render-property and render-root updates.
 */
using System;
using System.Linq;
using gdml.Nodes;

namespace ALDATO
{
    /// <summary>
    /// Undoes removing of a node.
    /// </summary>
    internal class UndoNodeRemoved : UndoEntry
    {
        #region Fields
        private int index;
        private Type type;
        private __Node parent;
        private __Node child;
        #endregion Fields

        public UndoNodeRemoved(IUndoStackOwner uso, int index, Type type, __Node parent, __Node child)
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
            (uso.Document.Views[0] as IGdmlView)
                .TNFromGdmlNode(parent)
                .AddChild(index, type, child)
                .Select();

            Program.AddUpdateActions(UpdateActions.RenderProperties | UpdateActions.InvalidateRenderRoot);
        }
        public override void Redo()
        {
            // The returned tree node is not needed; only the removal matters.
            TreeNodes.TN tnChild =
                (uso.Document.Views[0] as IGdmlView)
                .TNFromGdmlNode(parent)
                .RemoveChild(child);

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
