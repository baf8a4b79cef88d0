using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ALDATO
{
    /// <summary>
    /// Wraps several undo steps in one.
    /// </summary>
    internal class UndoGroupEntry : UndoEntry, System.Collections.Generic.IList<UndoEntry>
    {
        /// <summary>
        /// Add appends to the end, so Add must be called in the order the changes happened. Insert
        /// or the indexer can break that order and change what Undo reverts first.
        /// </summary>
        private List<UndoEntry> entries = new List<UndoEntry>();     // entries are in chronological order (first entry = oldest entry)

        internal UndoGroupEntry(IUndoStackOwner uso)
            : base(uso)
        {
        }

        /// <summary>
        /// Notifies the object that the UndoEntry is about to be reverted.
        /// </summary>
        /// <param name="e"></param>
        public override void BeforeUndo(UndoStackEventArgs e)
        {
            // The group's own notification comes before those of its inner steps. The same order
            // is used in the other three notification methods.
            base.BeforeUndo(e);
            foreach (var ue in entries)
            {
                ue.BeforeUndo(e);
            }
        }

        /// <summary>
        /// Notifies the object that the UndoEntry has been reverted.
        /// </summary>
        /// <param name="e"></param>
        public override void AfterUndo(UndoStackEventArgs e)
        {
            base.AfterUndo(e);
            foreach (var ue in entries)
            {
                ue.AfterUndo(e);
            }
        }
        /// <summary>
        /// Notifies the object that the UndoEntry is about to be re-done.
        /// </summary>
        /// <param name="e"></param>
        public override void BeforeRedo(UndoStackEventArgs e)
        {
            base.BeforeRedo(e);
            foreach (var ue in entries)
            {
                ue.BeforeRedo(e);
            }
        }
        
        /// <summary>
        /// Notifies the object that the UndoEntry has been re-done.
        /// </summary>
        /// <param name="e"></param>
        public override void AfterRedo(UndoStackEventArgs e)
        {
            base.AfterRedo(e);
            foreach (var ue in entries)
            {
                ue.AfterRedo(e);
            }
        }

        /// <summary>
        /// Undoes all entries in reversed order (last = previously first)
        /// </summary>
        public override void Undo()
        {
            // Steps are undone newest first, so each inner step sees the state it left behind when
            // it was recorded. For steps A, B, C the undo order is C, B, A.
            foreach (UndoEntry ue in entries.Reverse<UndoEntry>())
            {
                ue.Undo();
            }
        }

        /// <summary>
        /// Re-Do all entries in chronological order
        /// </summary>
        public override void Redo()
        {
            // Redo replays in recorded order, oldest first, which is the reverse of Undo.
            foreach (UndoEntry ue in entries)
            {
                ue.Redo();
            }
        }

        public int IndexOf(UndoEntry item)
        {
            return entries.IndexOf(item);
        }

        public void Insert(int index, UndoEntry item)
        {
            entries.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            entries.RemoveAt(index);
        }

        public UndoEntry this[int index]
        {
            get
            {
                return entries[index];
            }
            set
            {
                entries[index] = value;
            }
        }

        public void Add(UndoEntry item)
        {
            entries.Add(item);
        }

        public void Clear()
        {
            entries.Clear();
        }

        public bool Contains(UndoEntry item)
        {
            return entries.Contains(item);
        }

        public void CopyTo(UndoEntry[] array, int arrayIndex)
        {
            entries.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return entries.Count; }
        }

        /// <summary>
        /// The group stays editable after creation, so steps can still be added to it after it has
        /// been recorded.
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(UndoEntry item)
        {
            return entries.Remove(item);
        }

        public IEnumerator<UndoEntry> GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return entries.GetEnumerator();
        }

        #region IDisposable implementation

        /// <summary>
        /// A group owns its inner steps and disposes them with itself. An entry must not be added
        /// to two groups or also pushed on its own, or it is disposed twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                foreach (var ue in entries)
                {
                    ue.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
