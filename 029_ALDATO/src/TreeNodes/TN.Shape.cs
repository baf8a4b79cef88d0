/*
 * Adds an optional collision geometry to a shape tree node and keeps it as a CollisionSolid on the
 * underlying gdml _Shape. The property grid picks a geometry type through CollisionGeometryType,
 * whose setter swaps the geometry inside one undo group and records the old and new pair.
 * CollisionGeometry and CollisionSolid read and write that model object.
 * MakeCollisionSolidDescription builds a description from it, and BSCoreCollisionSolid turns that
 * into a core Solid that stays cached in collisionSolid until Invalidate disposes it. Both
 * geometry setters call Invalidate, so the next read of BSCoreCollisionSolid rebuilds the solid
 * from the current model.
 */
namespace ALDATO.TreeNodes
{
    using Aga.Controls.Tree;
    using BrateTor;
    using BrateTor.SimNCApiBasics;
    using BrateTor.SimNCCoreApi;
    using gdml.Nodes;
    using gdml.Nodes.V01_00;
    using Infragistics.Win.UltraWinToolbars;
    using ALDATO;
    using ALDATO.Design;
    using ALDATO.Properties;
    using Resources = ALDATO.Properties.Resources;
    using ALDATO.PluginDefs;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using Solid = BrateTor.SimNCCoreApi.Solid;
    using FaceMesh = gdml.Nodes.V01_00.FaceMesh;

    public abstract class TN__Shape : TN__WorkpieceShape
    {
        /// <summary>
        /// Chosen collision geometry type, which Contains reads; the CollisionGeometry setter,
        /// WrapProperties and the end of each CollisionGeometryType change bring it back in line
        /// with the geometry actually held.
        /// </summary>
        protected Type typeofCollisionGeometry;
        /// <summary>
        /// Cached core solid built lazily by BSCoreCollisionSolid; Invalidate disposes it and sets
        /// it to null, so the next read rebuilds it.
        /// </summary>
        protected Solid collisionSolid;

        protected TN__Shape(_Shape gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
        }

        internal gdml.Nodes.V01_00._Shape _Shape =>
            (base.GdmlNode as gdml.Nodes.V01_00._Shape);

        /// <summary>
        /// Accepts the collision kind in addition to whatever the base class accepts.
        /// </summary>
        public override bool CanContain(GeometryKind? geometryKind) => 
            (base.CanContain(geometryKind) || ((geometryKind == GeometryKind.Collision) && geometryKind.HasValue));

        /// <summary>
        /// Collision counts as contained once a type is chosen, judged by typeofCollisionGeometry
        /// rather than by a geometry object.
        /// </summary>
        public override bool Contains(GeometryKind? geometryKind) => 
            base.Contains(geometryKind) || ((((geometryKind == GeometryKind.Collision) ? 1 : 0) != 0) && (this.typeofCollisionGeometry != null));

        [Editor(typeof(GeoEditor), typeof(UITypeEditor)), TypeConverter(typeof(GeoConverter)), ExpandedProperty, DefaultValue((string) null), Category("CAT_Geometry")]
        public virtual System.Type CollisionGeometryType
        {
            get => 
                this.typeofCollisionGeometry;
            set
            {
                // A string value always passes this check because it is replaced by FaceMesh
                // below; any other value acts only when it differs from the current type.
                if ((value != this.typeofCollisionGeometry) || (value == typeof(string)))
                {
                    if (value == typeof(string))
                    {
                        value = typeof(FaceMesh);
                    }
                    try
                    {
                        // The group makes the whole change one undo step, and the finally block
                        // closes it even if creating the geometry throws.
                        base.Owner.UndoStack.BeginGroup();
                        // Null removes the collision geometry: the type is cleared, and the
                        // CollisionGeometry setter drops the whole CollisionSolid.
                        if (value == null)
                        {
                            ITreeNodeOwner owner = base.Owner;
                            Type oldType = this.typeofCollisionGeometry;
                            _GeometryNodes oldGeometry = this.CollisionGeometry;
                            Type newType = null;
                            this.typeofCollisionGeometry = null;
                            _GeometryNodes newGeometry = null;
                            this.CollisionGeometry = null;
                            UndoStack.RecordGeometryChanged(owner, this, oldType, oldGeometry, newType, newGeometry);
                        }
                        else if (value == typeof(MacroReference))
                        {
                            // For MacroReference the new type is recorded, but no geometry
                            // instance is created and the geometry is cleared.
                            ITreeNodeOwner owner2 = base.Owner;
                            Type oldType = this.typeofCollisionGeometry;
                            _GeometryNodes oldGeometry = this.CollisionGeometry;
                            Type newType = this.typeofCollisionGeometry = value;
                            _GeometryNodes newGeometry = null;
                            this.CollisionGeometry = null;
                            UndoStack.RecordGeometryChanged(owner2, this, oldType, oldGeometry, newType, newGeometry);
                        }
                        else
                        {
                            // Arguments are evaluated left to right, so the old type and the old
                            // geometry are captured before the assignments inside the call replace
                            // them. The new geometry is a fresh instance made by the type's
                            // parameterless constructor, and it is null if the type does not
                            // derive from _GeometryNodes.
                            UndoStack.RecordGeometryChanged(base.Owner, this, this.typeofCollisionGeometry, this.CollisionGeometry, this.typeofCollisionGeometry = value, this.CollisionGeometry = Activator.CreateInstance(this.typeofCollisionGeometry) as _GeometryNodes);
                        }
                    }
                    finally
                    {
                        base.Owner.UndoStack.EndGroup();
                    }
                    // Re-derives the type from the geometry actually held. For example, clearing
                    // leaves null, and a string or FaceMesh choice leaves typeof(FaceMesh).
                    this.typeofCollisionGeometry = (this.CollisionGeometry == null) ? null : this.CollisionGeometry.GetType();
                    // The document and the configuration panel are flagged only when the resulting
                    // type equals the requested value.
                    if (this.typeofCollisionGeometry == value)
                    {
                        ALDATO.Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.ConfigurationPanel);
                    }
                    // Discards the cached core solid that was built from the previous geometry.
                    this.Invalidate();
                }
            }
        }

        [Browsable(false)]
        public override _GeometryNodes CollisionGeometry
        {
            get
            {
                // Without a CollisionSolid there is no collision geometry.
                if (this.CollisionSolid != null)
                {
                    return this.CollisionSolid.Geometry;
                }
                return null;
            }
            set
            {
                // A solid is created first so that a geometry always has a container; a null value
                // then removes it again.
                if (this.CollisionSolid == null)
                {
                    this.CollisionSolid = new CollisionSolid();
                }
                if (value == null)
                {
                    this.CollisionSolid = null;
                }
                else
                {
                    this.CollisionSolid.Geometry = value;
                    this.typeofCollisionGeometry = value.GetType();
                }
                this.Invalidate();
            }
        }

        [Browsable(false)]
        public override _Solid CollisionSolid
        {
            get => 
                this._Shape.CollisionSolid;
            // Through the as cast, any value that is not a CollisionSolid is stored as null.
            set => 
                this._Shape.CollisionSolid = value as CollisionSolid;
        }

        /// <summary>
        /// The transformation properties here assume that a CollisionSolid exists and that its
        /// Transformation is a _Transformation; they convert between MVector3 and SVector3.
        /// </summary>
        public override MVector3 CollisionSolidTranslation
        {
            get => 
                (MVector3) ((_Transformation) this.CollisionSolid.Transformation).Translation.Trans;
            set => 
                ((_Transformation) this.CollisionSolid.Transformation).Translation.Trans = (SVector3) value;
        }

        public override MVector3 CollisionSolidRotationAxis
        {
            get => 
                (MVector3) ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAxis;
            set => 
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAxis = (SVector3) value;
        }

        public override double CollisionSolidRotationAngle
        {
            get => 
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAngle;
            set => 
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAngle = value;
        }

        public override MVector3 CollisionSolidRotationCenter
        {
            get => 
                (MVector3) ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotCenter;
            set => 
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotCenter = (SVector3) value;
        }

        public override Image nc_X2
        {
            get
            {
                // No icon is shown without a collision geometry; otherwise the on or off variant
                // follows whether the tripod is rendered for the collision kind.
                if (this.CollisionGeometry == null)
                {
                    return null;
                }
                return ((this.RenderTripodFor == GeometryKind.Collision) ? Resources.TripodCollisionOn16 : Resources.TripodCollisionOff16);
            }
        }

        [Browsable(false)]
        public override Image nc_X3 =>
            null;

        internal override Solid BSCoreCollisionSolid
        {
            get
            {
                if (this.collisionSolid == null)
                {
                    // The tag ties output messages to this node's collision solid, so messages
                    // from an earlier build are removed before rebuilding.
                    string tag = base.GdmlNode.NodeID.ToString() + ".C";
                    base.Owner.OutputPanel.RemoveMessagesByTag(tag);
                    SolidDescription description = this.MakeCollisionSolidDescription();
                    // With no description nothing is built and null is returned, so the build is
                    // tried again on the next read.
                    if (description != null)
                    {
                        // The same description is passed as both arguments, and the out parameter
                        // writes straight into the cache field. A result short of strict success
                        // is reported to the output panel, with this node's view as the selectable
                        // item.
                        BSInfo result = new BSInfo(Solid.Create(description, description, false, out this.collisionSolid));
                        if (!result.SucceededStrictly)
                        {
                            base.Owner.OutputPanel.AddSimNCMessage(tag, this.View as ISelectItem, result, base.GdmlNode, null);
                        }
                        // The description is released once Create has returned.
                        TN__ShapeBase.DisposeSolidDescription(description);
                    }
                }
                return this.collisionSolid;
            }
        }

        protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
        {
            PropertyDescriptorCollection rslt = base.WrapProperties(pdc1);
            // Resyncs the type field before the grid reads the properties, then registers the
            // CollisionGeometry descriptor as DependantProperty of the CollisionGeometryType
            // descriptor.
            this.typeofCollisionGeometry = (this.CollisionGeometry == null) ? null : this.CollisionGeometry.GetType();
            (rslt.Find("CollisionGeometryType", false) as GdmlPropertyDescriptor).DependantProperty = rslt.Find("CollisionGeometry", false);
            return rslt;
        }

        internal override SolidDescription MakeCollisionSolidDescription()
        {
            // Creates an empty CollisionSolid in the model if none exists, so the description is
            // made from its geometry, which may still be null.
            if (this.CollisionSolid == null)
            {
                this.CollisionSolid = new CollisionSolid();
            }
            return this.MakeSolidDescription(this.CollisionSolid.Geometry);
        }

        public override void Invalidate()
        {
            // Disposes the cached core solid before the base invalidation; the model geometry is
            // left untouched.
            if (this.collisionSolid != null)
            {
                this.collisionSolid.Dispose();
                this.collisionSolid = null;
            }
            base.Invalidate();
        }
    }
}
