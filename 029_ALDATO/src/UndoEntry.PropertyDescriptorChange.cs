/*
 * Records one property change made through a PropertyDescriptor and replays it by calling the
 * descriptor's SetValue on the stored object: Undo writes the old value, Redo the new one. No
 * update actions are queued here.
 */
using System;
using System.ComponentModel;

namespace ALDATO
{
    /// <summary>
    /// Wraps changes in a single property. The object the property belongs to needs to be of type "obj"
    /// because we need to call PropertyDescriptor.SetValue(obj, object);
    /// </summary>
    internal class UndoPropertyDescriptorChange : UndoEntry
    {
        /// <summary>
        /// Unlike the reflection-based entry, the old value comes before the new one in this
        /// constructor.
        /// </summary>
        public UndoPropertyDescriptorChange(IUndoStackOwner uso, 
                                            Object obj,
                                            PropertyDescriptor pd,
                                            Object oldValue,
                                            Object newValue)
            : base(uso)
        {
            this.Obj = obj;
            this.Pd = pd;
            this.NewValue = newValue;
            this.OldValue = oldValue;
        }

        public Object Obj
        {
            get;
            private set;
        }

        public PropertyDescriptor Pd
        {
            get;
            private set;
        }

        public Object OldValue
        {
            get;
            private set;
        }

        public Object NewValue
        {
            get;
            private set;
        }

        public override void Undo()
        {
            // Obj has to be an instance of the type the descriptor describes, or SetValue cannot
            // apply the value.
            Pd.SetValue(Obj, OldValue);
        }
        
        public override void Redo()
        {
            Pd.SetValue(Obj, NewValue);
        }

        #region IDisposable implementation

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
