/*
 * Event data that carries the undo entry being processed, fixed at construction, plus a freely
 * settable UserObject.
 */
using System;

namespace ALDATO
{
    public class UndoStackEventArgs : EventArgs
    {
        internal UndoStackEventArgs(UndoEntry undoEntry)
        {
            this.UndoEntry = undoEntry;
        }

        public UndoEntry UndoEntry
        {
            get;
            private set;
        }

        public object UserObject
        {
            get;
            set;
        }
    }
}
