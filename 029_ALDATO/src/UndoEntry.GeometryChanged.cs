/*
 * Swaps a tree node's geometry between two recorded states by reflection: a field holding a
 * System.Type and a property holding the geometry node are both written on tn. Undo writes the old
 * type and geometry, Redo the new ones, and each then calls Invalidate on tn.
 */
using System.Reflection;
using gdml.Nodes.V01_00;
using ALDATO.TreeNodes;

namespace ALDATO
{
    /// <summary>
    /// Undoes changed geometry type in a treenode (solid/shape)
    /// </summary>
    internal class UndoGeometryChanged : UndoEntry
    {
        #region Fields
        private TN                  tn;
        /// <summary>
        /// Field on tn that receives oldType or newType; it has to accept a System.Type value,
        /// otherwise SetValue throws.
        /// </summary>
        private FieldInfo           typeField;
        private PropertyInfo        geoProp;
        private System.Type         oldType;
        private _GeometryNodes      oldGeo;
        private System.Type         newType;
        private _GeometryNodes      newGeo;
        #endregion Fields

        public UndoGeometryChanged(IUndoStackOwner uso, 
                                    TN tn, 
                                    PropertyInfo geoProp, 
                                    FieldInfo typeField, 
                                    System.Type oldType, 
                                    _GeometryNodes oldGeo, 
                                    System.Type newType, 
                                    _GeometryNodes newGeo)
            : base(uso)
        {
            this.tn           = tn;
            this.typeField    = typeField;
            this.geoProp      = geoProp;
            this.oldType      = oldType;
            this.oldGeo       = oldGeo;
            this.newType      = newType;
            this.newGeo       = newGeo;
        }

        public override void Undo()
        {
            // The type is written before the geometry, so a geometry setter that reads the type
            // field sees the value belonging to the same state.
            typeField.SetValue(tn, oldType);
            geoProp.SetValue(tn, oldGeo, null);
            tn.Invalidate();
        }

        public override void Redo()
        {
            typeField.SetValue(tn, newType);
            geoProp.SetValue(tn, newGeo, null);
            tn.Invalidate();
        }

        #region IDisposable implementation
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
