/*
 * Records that a reference was removed from an assembly's References collection. Undo calls Add,
 * so the reference is not put back at a recorded position, and Redo removes it again; both then
 * queue a configuration-panel update.
 */
using System;
using System.Collections.Generic;
using gdml.Nodes.V01_00;

namespace ALDATO
{
    /// <summary>
    /// Undoes removal of a reference.
    /// </summary>
    internal class UndoReferenceRemoved : UndoEntry
    {
        #region Fields
        private Assembly assembly;
        private Reference reference;
        #endregion Fields

        public UndoReferenceRemoved(IUndoStackOwner uso, Assembly assembly, Reference reference)
            : base(uso)
        {
            this.assembly = assembly;
            this.reference = reference;
        }

        public override void Undo()
        {
            assembly.References.Add(reference);
            Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
        }
        public override void Redo()
        {
            bool b = assembly.References.Remove(reference);
            Program.AddUpdateActions(UpdateActions.ConfigurationPanel);
        }

        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Both fields are dropped on dispose, after which Undo or Redo would throw.
                assembly = null;
                reference = null;
            }
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
