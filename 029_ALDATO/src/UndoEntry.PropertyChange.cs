/*
 * Records one property write on one object, with its PropertyInfo and the values before and after,
 * and replays it by reflection: Undo sets the old value, Redo the new one, and no update actions
 * are queued. The read-only accessors let UndoMultiplePropertyChange.Add copy these four values
 * out.
 */
using System;
using System.Reflection;

namespace ALDATO
{
    /// <summary>
    /// Undo step to reverese change of a property. Uses reflection.
    /// </summary>
    internal class UndoPropertyChange : UndoEntry
    {
        #region Fields
        private Object oldValue;
        private Object newValue;
        private PropertyInfo prop;
        private Object obj;
        #endregion Fields

        /// <summary>
        /// The constructor takes newValue before oldValue, the reverse of the descriptor-based
        /// entry, so callers must keep this order.
        /// </summary>
        public UndoPropertyChange(IUndoStackOwner uso, Object obj, Object newValue, Object oldValue, PropertyInfo prop)
            : base(uso)
        {
            this.obj = obj;
            this.prop = prop;
            this.newValue = newValue;
            this.oldValue = oldValue;
        }

        public Object OldValue
        {
            get { return oldValue; }
        }

        public Object NewValue
        {
            get { return newValue; }
        }

        public PropertyInfo Prop
        {
            get { return prop; }
        }

        public Object Obj
        {
            get { return obj; }
        }

        public override void Undo()
        {
            prop.SetValue(obj, oldValue, null);
        }

        public override void Redo()
        {
            prop.SetValue(obj, newValue, null);
        }

        #region IDisposable implementation

        protected override void Dispose(bool disposing)
        {
            // nothing
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
