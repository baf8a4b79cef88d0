/*
 * Reverts and reapplies a property change on a shape together with its packed face-mesh data. The
 * constructor stores the old and new property values and reads OldPackedData and NewPackedData
 * from the shape at that moment, so both have to be set on the shape before the entry is built.
 * Undo and Redo set the value through the PropertyDescriptor. Only when the render geometry is a
 * FaceMesh node do they also load the matching bytes into a temporary face mesh, pass it to that
 * node and call Invalidate on the shape.
 */
using System;
using System.ComponentModel;
using gdml.Nodes.V01_00;

namespace ALDATO
{
    /// <summary>
    /// Changing a property of a shape may require regeneration geometry. 
    /// </summary>
    internal class UndoShapeMaterialChange : UndoEntry
    {
        public UndoShapeMaterialChange(IUndoStackOwner uso, 
                                            TreeNodes.TN__ShapeBase shapeBase,
                                            PropertyDescriptor pd,
                                            Object oldValue,
                                            Object newValue) 

            : base(uso)
        {
            this.ShapeBase = shapeBase;
            this.Pd = pd;
            this.NewValue = newValue;
            this.OldPackedData = shapeBase.OldPackedData;
            this.OldValue = oldValue;
            this.NewPackedData = shapeBase.NewPackedData;
        }

        public TreeNodes.TN__ShapeBase ShapeBase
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
        
        public byte[] OldPackedData
        {
            get; private set;
        }

        public Object NewValue
        {
            get;
            private set;
        }
        public byte[] NewPackedData
        {
            get;
            private set;
        }

        public override void Undo()
        {
            Pd.SetValue(ShapeBase, OldValue);
            if (ShapeBase.RenderGeometry is FaceMesh fm)
            {
                // The face mesh read from the bytes lives only for this block and is disposed
                // right after SetFaceMesh returns.
                using (BrateTor.SimNCCoreApi.FaceMesh faceMesh = gdml.FaceMeshExtensions.ReadFromMemory(OldPackedData))
                {
                    fm.SetFaceMesh(faceMesh);
                }
                ShapeBase.Invalidate();
            }
        }

        public override void Redo()
        {
            Pd.SetValue(ShapeBase, NewValue);
            // For any other render geometry type only the property value changes, and the shape is
            // not invalidated.
            if (ShapeBase.RenderGeometry is FaceMesh fm)
            {
                using (BrateTor.SimNCCoreApi.FaceMesh faceMesh = gdml.FaceMeshExtensions.ReadFromMemory(NewPackedData))
                {
                    fm.SetFaceMesh(faceMesh);
                }
                ShapeBase.Invalidate();
            }
        }

        #region IDisposable implementation

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion IDisposable implementation
    }
}
