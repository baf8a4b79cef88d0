/*
 * Restores a non-generic list to one of two captured snapshots, as one undo step. The arrays are
 * stored as given, not copied, so later changes to them alter what Undo and Redo put back.
 */
using System;
using System.Collections;

namespace ALDATO
{
    internal class UndoCollectionChange : UndoEntry
    {
        #region Fields
        private IList list;
        private Object[] oldValues;
        private Object[] newValues;
        #endregion Fields

        public UndoCollectionChange(IUndoStackOwner uso, IList list, Object[] oldValues, Object[] newValues)
            : base(uso)
        {
            this.list = list;
            this.oldValues = oldValues;
            this.newValues = newValues;
        }

        public override void Undo()
        {
            // Clearing before re-adding makes the list match oldValues exactly, whatever it held
            // before; an empty oldValues leaves the list empty.
            list.Clear();
            
            foreach(Object o in oldValues)
            {
                list.Add(o);
            }
        }

        public override void Redo()
        {
            list.Clear();

            foreach (Object o in newValues)
            {
                list.Add(o);
            }
        }

        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                list = null;
                newValues = null;
                oldValues = null;
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
