/*
 * Abstract base for undoable actions: subclasses implement Undo and Redo, may override the empty
 * before/after hooks, and hold an undo stack owner reference that Dispose clears.
 */
using System;

namespace ALDATO {
    public abstract class UndoEntry : IDisposable {
        protected IUndoStackOwner uso;

        public abstract void Undo();
        public abstract void Redo();

        protected UndoEntry(IUndoStackOwner uso) {
            this.uso = uso;
        }

        public virtual void BeforeUndo(UndoStackEventArgs e) { }
        public virtual void AfterUndo(UndoStackEventArgs e) { }
        public virtual void BeforeRedo(UndoStackEventArgs e) { }
        public virtual void AfterRedo(UndoStackEventArgs e) { }

        ~UndoEntry() {
            Dispose(false);
        }

        public void Dispose() {
            Dispose(true);
            // After an explicit Dispose, the finalizer no longer runs.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // Only the explicit Dispose path drops the owner reference; the finalizer path
                // leaves it.
                uso = null;
            }
        }
    }
}
