namespace ALDATO.TreeNodes
using Resources = ALDATO.Properties.Resources;
{
using Resources = ALDATO.Properties.Resources;
    using Aga.Controls.Tree;
using Resources = ALDATO.Properties.Resources;
    using BrateTor;
using Resources = ALDATO.Properties.Resources;
    using BrateTor.SimNCApiBasics;
using Resources = ALDATO.Properties.Resources;
    using BrateTor.SimNCCoreApi;
using Resources = ALDATO.Properties.Resources;
    using gdml.Nodes;
using Resources = ALDATO.Properties.Resources;
    using gdml.Nodes.V01_00;
using Resources = ALDATO.Properties.Resources;
    using Infragistics.Win.UltraWinToolbars;
using Resources = ALDATO.Properties.Resources;
    using ALDATO;
using Resources = ALDATO.Properties.Resources;
    using ALDATO.Design;
using Resources = ALDATO.Properties.Resources;
    using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
    using ALDATO.PluginDefs;
using Resources = ALDATO.Properties.Resources;
    using System;
using Resources = ALDATO.Properties.Resources;
    using System.ComponentModel;
using Resources = ALDATO.Properties.Resources;
    using System.Drawing;
using Resources = ALDATO.Properties.Resources;
    using System.Drawing.Design;
using Resources = ALDATO.Properties.Resources;
    using System.Windows.Forms;
using Resources = ALDATO.Properties.Resources;
    using Solid = BrateTor.SimNCCoreApi.Solid;
using Resources = ALDATO.Properties.Resources;
    using FaceMesh = gdml.Nodes.V01_00.FaceMesh;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
    public abstract class TN__Shape : TN__WorkpieceShape
using Resources = ALDATO.Properties.Resources;
    {
using Resources = ALDATO.Properties.Resources;
        protected Type typeofCollisionGeometry;
using Resources = ALDATO.Properties.Resources;
        protected Solid collisionSolid;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        protected TN__Shape(_Shape gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        internal gdml.Nodes.V01_00._Shape _Shape =>
using Resources = ALDATO.Properties.Resources;
            (base.GdmlNode as gdml.Nodes.V01_00._Shape);
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override bool CanContain(GeometryKind? geometryKind) => 
using Resources = ALDATO.Properties.Resources;
            (base.CanContain(geometryKind) || ((geometryKind == GeometryKind.Collision) && geometryKind.HasValue));
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override bool Contains(GeometryKind? geometryKind) => 
using Resources = ALDATO.Properties.Resources;
            base.Contains(geometryKind) || ((((geometryKind == GeometryKind.Collision) ? 1 : 0) != 0) && (this.typeofCollisionGeometry != null));
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        [Editor(typeof(GeoEditor), typeof(UITypeEditor)), TypeConverter(typeof(GeoConverter)), ExpandedProperty, DefaultValue((string) null), Category("CAT_Geometry")]
using Resources = ALDATO.Properties.Resources;
        public virtual System.Type CollisionGeometryType
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get => 
using Resources = ALDATO.Properties.Resources;
                this.typeofCollisionGeometry;
using Resources = ALDATO.Properties.Resources;
            set
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // Choosing the string entry in the editor is always acted on, even when the type
using Resources = ALDATO.Properties.Resources;
                // looks unchanged, and it is mapped to FaceMesh before anything else runs.
using Resources = ALDATO.Properties.Resources;
                if ((value != this.typeofCollisionGeometry) || (value == typeof(string)))
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    if (value == typeof(string))
using Resources = ALDATO.Properties.Resources;
                    {
using Resources = ALDATO.Properties.Resources;
                        value = typeof(FaceMesh);
using Resources = ALDATO.Properties.Resources;
                    }
using Resources = ALDATO.Properties.Resources;
                    try
using Resources = ALDATO.Properties.Resources;
                    {
using Resources = ALDATO.Properties.Resources;
                        // The undo steps recorded below go into one group, so a single undo
using Resources = ALDATO.Properties.Resources;
                        // restores both the old type and the old geometry. The finally block
using Resources = ALDATO.Properties.Resources;
                        // closes the group even if creating an instance throws.
using Resources = ALDATO.Properties.Resources;
                        base.Owner.UndoStack.BeginGroup();
using Resources = ALDATO.Properties.Resources;
                        // Null removes the collision geometry. The CollisionGeometry setter then
using Resources = ALDATO.Properties.Resources;
                        // drops the whole CollisionSolid, not just its contents.
using Resources = ALDATO.Properties.Resources;
                        if (value == null)
using Resources = ALDATO.Properties.Resources;
                        {
using Resources = ALDATO.Properties.Resources;
                            ITreeNodeOwner owner = base.Owner;
using Resources = ALDATO.Properties.Resources;
                            Type oldType = this.typeofCollisionGeometry;
using Resources = ALDATO.Properties.Resources;
                            _GeometryNodes oldGeometry = this.CollisionGeometry;
using Resources = ALDATO.Properties.Resources;
                            Type newType = null;
using Resources = ALDATO.Properties.Resources;
                            this.typeofCollisionGeometry = null;
using Resources = ALDATO.Properties.Resources;
                            _GeometryNodes newGeometry = null;
using Resources = ALDATO.Properties.Resources;
                            this.CollisionGeometry = null;
using Resources = ALDATO.Properties.Resources;
                            UndoStack.RecordGeometryChanged(owner, this, oldType, oldGeometry, newType, newGeometry);
using Resources = ALDATO.Properties.Resources;
                        }
using Resources = ALDATO.Properties.Resources;
                        else if (value == typeof(MacroReference))
using Resources = ALDATO.Properties.Resources;
                        {
using Resources = ALDATO.Properties.Resources;
                            ITreeNodeOwner owner2 = base.Owner;
using Resources = ALDATO.Properties.Resources;
                            Type oldType = this.typeofCollisionGeometry;
using Resources = ALDATO.Properties.Resources;
                            _GeometryNodes oldGeometry = this.CollisionGeometry;
using Resources = ALDATO.Properties.Resources;
                            // A MacroReference keeps its type but gets no geometry instance. The
using Resources = ALDATO.Properties.Resources;
                            // setter then clears the solid, and the resync below resets the type
using Resources = ALDATO.Properties.Resources;
                            // to null.
using Resources = ALDATO.Properties.Resources;
                            Type newType = this.typeofCollisionGeometry = value;
using Resources = ALDATO.Properties.Resources;
                            _GeometryNodes newGeometry = null;
using Resources = ALDATO.Properties.Resources;
                            this.CollisionGeometry = null;
using Resources = ALDATO.Properties.Resources;
                            UndoStack.RecordGeometryChanged(owner2, this, oldType, oldGeometry, newType, newGeometry);
using Resources = ALDATO.Properties.Resources;
                        }
using Resources = ALDATO.Properties.Resources;
                        else
using Resources = ALDATO.Properties.Resources;
                        {
using Resources = ALDATO.Properties.Resources;
                            // Arguments are evaluated left to right, so the old type and geometry
using Resources = ALDATO.Properties.Resources;
                            // are read before the assignments inside the call replace them. If
using Resources = ALDATO.Properties.Resources;
                            // CreateInstance yields a non-_GeometryNodes type, the "as" gives null
using Resources = ALDATO.Properties.Resources;
                            // and the solid is removed.
using Resources = ALDATO.Properties.Resources;
                            UndoStack.RecordGeometryChanged(base.Owner, this, this.typeofCollisionGeometry, this.CollisionGeometry, this.typeofCollisionGeometry = value, this.CollisionGeometry = Activator.CreateInstance(this.typeofCollisionGeometry) as _GeometryNodes);
using Resources = ALDATO.Properties.Resources;
                        }
using Resources = ALDATO.Properties.Resources;
                    }
using Resources = ALDATO.Properties.Resources;
                    finally
using Resources = ALDATO.Properties.Resources;
                    {
using Resources = ALDATO.Properties.Resources;
                        base.Owner.UndoStack.EndGroup();
using Resources = ALDATO.Properties.Resources;
                    }
using Resources = ALDATO.Properties.Resources;
                    // The stored type is resynced from the geometry that actually exists. The
using Resources = ALDATO.Properties.Resources;
                    // document is marked modified only when that matches the requested type, so
using Resources = ALDATO.Properties.Resources;
                    // the MacroReference and failed-creation paths do not mark it.
using Resources = ALDATO.Properties.Resources;
                    this.typeofCollisionGeometry = (this.CollisionGeometry == null) ? null : this.CollisionGeometry.GetType();
using Resources = ALDATO.Properties.Resources;
                    if (this.typeofCollisionGeometry == value)
using Resources = ALDATO.Properties.Resources;
                    {
using Resources = ALDATO.Properties.Resources;
                        ALDATO.Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.ConfigurationPanel);
using Resources = ALDATO.Properties.Resources;
                    }
using Resources = ALDATO.Properties.Resources;
                    this.Invalidate();
using Resources = ALDATO.Properties.Resources;
                }
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        [Browsable(false)]
using Resources = ALDATO.Properties.Resources;
        public override _GeometryNodes CollisionGeometry
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                if (this.CollisionSolid != null)
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    return this.CollisionSolid.Geometry;
using Resources = ALDATO.Properties.Resources;
                }
using Resources = ALDATO.Properties.Resources;
                return null;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            set
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // A solid is created before the null check, so assigning null on a shape without a
using Resources = ALDATO.Properties.Resources;
                // solid still passes through and ends with no solid.
using Resources = ALDATO.Properties.Resources;
                if (this.CollisionSolid == null)
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    this.CollisionSolid = new CollisionSolid();
using Resources = ALDATO.Properties.Resources;
                }
using Resources = ALDATO.Properties.Resources;
                if (value == null)
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    this.CollisionSolid = null;
using Resources = ALDATO.Properties.Resources;
                }
using Resources = ALDATO.Properties.Resources;
                else
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    this.CollisionSolid.Geometry = value;
using Resources = ALDATO.Properties.Resources;
                    // The type follows the assigned geometry, so the type property shown in the
using Resources = ALDATO.Properties.Resources;
                    // editor stays consistent.
using Resources = ALDATO.Properties.Resources;
                    this.typeofCollisionGeometry = value.GetType();
using Resources = ALDATO.Properties.Resources;
                }
using Resources = ALDATO.Properties.Resources;
                this.Invalidate();
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        [Browsable(false)]
using Resources = ALDATO.Properties.Resources;
        public override _Solid CollisionSolid
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get => 
using Resources = ALDATO.Properties.Resources;
                this._Shape.CollisionSolid;
using Resources = ALDATO.Properties.Resources;
            set => 
using Resources = ALDATO.Properties.Resources;
                this._Shape.CollisionSolid = value as CollisionSolid;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override MVector3 CollisionSolidTranslation
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // The transformation accessors assume a CollisionSolid exists. Callers need the
using Resources = ALDATO.Properties.Resources;
            // collision geometry in place before using them.
using Resources = ALDATO.Properties.Resources;
            get => 
using Resources = ALDATO.Properties.Resources;
                (MVector3) ((_Transformation) this.CollisionSolid.Transformation).Translation.Trans;
using Resources = ALDATO.Properties.Resources;
            set => 
using Resources = ALDATO.Properties.Resources;
                ((_Transformation) this.CollisionSolid.Transformation).Translation.Trans = (SVector3) value;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override MVector3 CollisionSolidRotationAxis
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get => 
using Resources = ALDATO.Properties.Resources;
                (MVector3) ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAxis;
using Resources = ALDATO.Properties.Resources;
            set => 
using Resources = ALDATO.Properties.Resources;
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAxis = (SVector3) value;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override double CollisionSolidRotationAngle
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get => 
using Resources = ALDATO.Properties.Resources;
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAngle;
using Resources = ALDATO.Properties.Resources;
            set => 
using Resources = ALDATO.Properties.Resources;
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotAngle = value;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override MVector3 CollisionSolidRotationCenter
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get => 
using Resources = ALDATO.Properties.Resources;
                (MVector3) ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotCenter;
using Resources = ALDATO.Properties.Resources;
            set => 
using Resources = ALDATO.Properties.Resources;
                ((_Transformation) this.CollisionSolid.Transformation).Rotation.RotCenter = (SVector3) value;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override Image nc_X2
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                if (this.CollisionGeometry == null)
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    return null;
using Resources = ALDATO.Properties.Resources;
                }
using Resources = ALDATO.Properties.Resources;
                // The tripod icon only appears when collision geometry exists. It shows the "on"
using Resources = ALDATO.Properties.Resources;
                // variant while the tripod is rendered for collision.
using Resources = ALDATO.Properties.Resources;
                return ((this.RenderTripodFor == GeometryKind.Collision) ? Resources.TripodCollisionOn16 : Resources.TripodCollisionOff16);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        [Browsable(false)]
using Resources = ALDATO.Properties.Resources;
        public override Image nc_X3 =>
using Resources = ALDATO.Properties.Resources;
            null;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        internal override Solid BSCoreCollisionSolid
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // The core solid is built lazily and cached until Invalidate disposes it.
using Resources = ALDATO.Properties.Resources;
                if (this.collisionSolid == null)
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    // Messages are tagged with the node ID plus ".C", so this solid's earlier
using Resources = ALDATO.Properties.Resources;
                    // messages are cleared without touching other messages for the node.
using Resources = ALDATO.Properties.Resources;
                    string tag = base.GdmlNode.NodeID.ToString() + ".C";
using Resources = ALDATO.Properties.Resources;
                    base.Owner.OutputPanel.RemoveMessagesByTag(tag);
using Resources = ALDATO.Properties.Resources;
                    SolidDescription description = this.MakeCollisionSolidDescription();
using Resources = ALDATO.Properties.Resources;
                    if (description != null)
using Resources = ALDATO.Properties.Resources;
                    {
using Resources = ALDATO.Properties.Resources;
                        BSInfo result = new BSInfo(Solid.Create(description, description, false, out this.collisionSolid));
using Resources = ALDATO.Properties.Resources;
                        // Creation is reported only when it does not succeed strictly. The
using Resources = ALDATO.Properties.Resources;
                        // description is disposed either way, once Create has returned.
using Resources = ALDATO.Properties.Resources;
                        if (!result.SucceededStrictly)
using Resources = ALDATO.Properties.Resources;
                        {
using Resources = ALDATO.Properties.Resources;
                            base.Owner.OutputPanel.AddSimNCMessage(tag, this.View as ISelectItem, result, base.GdmlNode, null);
using Resources = ALDATO.Properties.Resources;
                        }
using Resources = ALDATO.Properties.Resources;
                        TN__ShapeBase.DisposeSolidDescription(description);
using Resources = ALDATO.Properties.Resources;
                    }
using Resources = ALDATO.Properties.Resources;
                }
using Resources = ALDATO.Properties.Resources;
                return this.collisionSolid;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            PropertyDescriptorCollection rslt = base.WrapProperties(pdc1);
using Resources = ALDATO.Properties.Resources;
            // The type is resynced from the stored geometry before the property grid is built.
using Resources = ALDATO.Properties.Resources;
            // Then CollisionGeometry is linked as dependent on the type property, so it refreshes
using Resources = ALDATO.Properties.Resources;
            // when the type changes.
using Resources = ALDATO.Properties.Resources;
            this.typeofCollisionGeometry = (this.CollisionGeometry == null) ? null : this.CollisionGeometry.GetType();
using Resources = ALDATO.Properties.Resources;
            (rslt.Find("CollisionGeometryType", false) as GdmlPropertyDescriptor).DependantProperty = rslt.Find("CollisionGeometry", false);
using Resources = ALDATO.Properties.Resources;
            return rslt;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        internal override SolidDescription MakeCollisionSolidDescription()
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // This creates an empty CollisionSolid as a side effect when none exists, so building
using Resources = ALDATO.Properties.Resources;
            // a description always has a target.
using Resources = ALDATO.Properties.Resources;
            if (this.CollisionSolid == null)
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                this.CollisionSolid = new CollisionSolid();
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            return this.MakeSolidDescription(this.CollisionSolid.Geometry);
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override void Invalidate()
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // Any cached core solid is disposed before it is dropped, so the next
using Resources = ALDATO.Properties.Resources;
            // BSCoreCollisionSolid read rebuilds it from the current geometry.
using Resources = ALDATO.Properties.Resources;
            if (this.collisionSolid != null)
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                this.collisionSolid.Dispose();
using Resources = ALDATO.Properties.Resources;
                this.collisionSolid = null;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            base.Invalidate();
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
    }
using Resources = ALDATO.Properties.Resources;
}
using Resources = ALDATO.Properties.Resources;
