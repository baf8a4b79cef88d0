/*
 * Collects several reflected property changes into one undo step. Add copies the object, property,
 * old and new value out of an UndoPropertyChange into four parallel lists, where one index across
 * all lists describes one change. Undo and Redo both write the values in the order they were
 * added.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ALDATO
{
    /// <summary>
    /// Wraps undo steps into a single one. Applies to multiple properties. Uses reflection.
    /// </summary>
    internal class UndoMultiplePropertyChange : UndoEntry
    {
        #region Fields
        /// <summary>
        /// Kept equal to the length of each list by Add.
        /// </summary>
        private int count = 0; // could be retrieved - but this is faster
        private List<Object> oldValues = new List<object>();
        private List<Object> newValues = new List<object>();
        private List<PropertyInfo> props = new List<PropertyInfo>();
        private List<Object> objs = new List<Object>();
        #endregion Fields

        internal UndoMultiplePropertyChange(IUndoStackOwner uso)
            : base(uso)
        {
        }
        public int Count
        {
            get { return count; }
        }

        public void Add(UndoPropertyChange upc)
        {
            oldValues.Add(upc.OldValue);
            newValues.Add(upc.NewValue);
            props.Add(upc.Prop);
            objs.Add(upc.Obj);
            ++count;
        }

        public override void Undo()
        {
            // Old values are written oldest first, not in reverse: if the same property of one
            // object was added twice, Undo ends with the second entry's old value, since it is
            // written last.
            for (int ii = 0; ii < count; ++ii)
            {
                props[ii].SetValue(objs[ii], oldValues[ii], null);
            }
        }

        public override void Redo()
        {
            for (int ii = 0; ii < count; ++ii)
            {
                props[ii].SetValue(objs[ii], newValues[ii], null);
            }
        }

        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                newValues.Clear();
                objs.Clear();
                oldValues.Clear();
                props.Clear();
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
