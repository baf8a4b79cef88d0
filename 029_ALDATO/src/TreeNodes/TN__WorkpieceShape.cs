/*
 * Wraps a workpiece-shape document node for the tree and the property grid, and adds a render
 * geometry whose shape type, geometry and placement can be edited as properties. Geometry and
 * transformation edits write directly into the Solid of the underlying document node and are
 * recorded on the undo stack under the XH_ names. The core-API solid is built lazily from a solid
 * description in BSCoreRenderSolid and cached in renderSolid. Invalidate disposes that cache, so
 * the next read rebuilds the solid from the current geometry. Build problems go to the output
 * panel under a per-node tag, which is cleared before each rebuild.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Drawing.Design;

using BrateTor;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

using ALDATO.Design;
using ALDATO.Properties;

using ALDATO.PluginDefs;

namespace ALDATO.TreeNodes
{
    /// <summary>
    /// Abstract base shared by concrete workpiece shapes; it holds their common render-geometry and
    /// render-solid handling.
    /// </summary>
    public abstract class TN__WorkpieceShape : TN__ShapeBase
    {
        // Names of the properties whose changes are recorded for undo.
        private const string XH_RenderGeometryType = nameof(RenderGeometryType);
        private const string XH_RenderGeometry = nameof(RenderGeometry);
        private const string XH_ShapeTranslation = nameof(RenderSolidTranslation);
        private const string XH_ShapeRotationAxis = nameof(RenderSolidRotationAxis);
        private const string XH_ShapeRotationAngle = nameof(RenderSolidRotationAngle);
        private const string XH_ShapeRotationCenter = nameof(RenderSolidRotationCenter);
        /// <summary>
        /// Type of the current render geometry, shown and edited through the type editor. Null
        /// means there is no render geometry. WrapProperties and the RenderGeometry setter refresh
        /// it from the geometry itself.
        /// </summary>
        protected Type typeofRenderGeometry;
        /// <summary>
        /// Cached core-API solid built from the render geometry. It is null until BSCoreRenderSolid
        /// is first read, and null again after Invalidate disposes it.
        /// </summary>
        protected BrateTor.SimNCCoreApi.Solid renderSolid;

        protected TN__WorkpieceShape(gdml.Nodes.V01_00._WorkpieceShape gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        { 
        }

        internal gdml.Nodes.V01_00._WorkpieceShape _WorkpieceShape { get { return GdmlNode as gdml.Nodes.V01_00._WorkpieceShape; } }

        /// <summary>
        /// Accepts whatever the base accepts, plus the Render kind. Any other kind, including null,
        /// returns false.
        /// </summary>
        public override bool CanContain(GeometryKind? geometryKind)
        {
            if (base.CanContain(geometryKind))
                return true;

            if (geometryKind != GeometryKind.Render)
                return false;

            return true;
        }

        public override bool Contains(GeometryKind? geometryKind)
        {
            if (base.Contains(geometryKind))
                return true;

            if (geometryKind != GeometryKind.Render)
                return false;

            // Render counts as present only once a geometry type is set, so a node without a shape
            // reports false here.
            return typeofRenderGeometry != null;
        }

        [Category("CAT_Geometry")]
        [ExpandedProperty()]
        [DefaultValue((string)null)]
        [TypeConverter(typeof(GeoConverter))]
        [Editor(typeof(GeoEditor), typeof(UITypeEditor))]
        public virtual Type RenderGeometryType
        {
            get { return typeofRenderGeometry; }
            set
            {
                // Assigning typeof(string) always passes this test, so it invalidates and records
                // an undo entry even when the type is unchanged. Any other type is handled only
                // when it differs from the current one.
                if (value != typeofRenderGeometry || value == typeof(string))
                {
                    Type oldT = typeofRenderGeometry;
                    typeofRenderGeometry = value;
                    // Invalidating here disposes the cached core solid before the change is
                    // recorded for undo.
                    Invalidate();
                    UndoStack.RecordPropertyChanged(Owner, this, XH_RenderGeometryType, oldT, value);
                }
            }
        }

        [Browsable(false)]
        public override gdml.Nodes.V01_00._GeometryNodes RenderGeometry
        {
            get
            {
                return RenderSolid?.Geometry;
            }
            set
            {
                // A solid is created first so that RenderSolid.Geometry can be assigned. A null
                // value then drops the whole solid and records no undo entry.
                if (RenderSolid == null)
                    RenderSolid = new gdml.Nodes.V01_00.Solid();

                if (value == null)
                    RenderSolid = null;
                else
                {
                    var oldV = RenderGeometry;
                    RenderSolid.Geometry = value;
                    // Keeps the type shown by the type editor in step with the geometry just
                    // assigned.
                    typeofRenderGeometry = value.GetType();

                    UndoStack.RecordPropertyChanged(Owner, this, XH_RenderGeometry, oldV, value);
                }
                // Runs on both paths, so the cached core solid is disposed whether the geometry
                // was replaced or cleared.
                Invalidate();
            }
        }

        [Browsable(false)]
        public override gdml.Nodes.V01_00._Solid RenderSolid
        {
            get { return _WorkpieceShape.Solid; }
            // Any value that is not the V01_00 Solid class is stored as null because of the as
            // cast.
            set { _WorkpieceShape.Solid = value as gdml.Nodes.V01_00.Solid; }
        }

        //  TRANSFORMABLE
        public override MVector3 RenderSolidTranslation
        {
            // The transform accessors require RenderSolid and its Transformation to be set. Each
            // setter records its undo entry first, reading the old value back through the getter,
            // and only then writes the new value.
            get { return (MVector3)RenderSolid.Transformation.Translation.Trans; }
            set
            {
                UndoStack.RecordPropertyChanged(Owner, this, XH_ShapeTranslation, RenderSolidTranslation, value);
                RenderSolid.Transformation.Translation.Trans = value;
                // The cached solid is invalidated only while an undo or redo is replaying; a
                // direct edit keeps it.
                if (Owner.UndoStack.IsInUndoOrRedo)
                    Invalidate();
            }
        }
        public override MVector3 RenderSolidRotationAxis
        {
            get { return (MVector3)RenderSolid.Transformation.Rotation.RotAxis; }
            set
            {
                UndoStack.RecordPropertyChanged(Owner, this, XH_ShapeRotationAxis, RenderSolidRotationAxis, value);
                RenderSolid.Transformation.Rotation.RotAxis = value;
                if (Owner.UndoStack.IsInUndoOrRedo)
                    Invalidate();
            }
        }
        public override double RenderSolidRotationAngle
        {
            get { return RenderSolid.Transformation.Rotation.RotAngle; }
            set
            {
                UndoStack.RecordPropertyChanged(Owner, this, XH_ShapeRotationAngle, RenderSolidRotationAngle, value);
                RenderSolid.Transformation.Rotation.RotAngle = value;
                if (Owner.UndoStack.IsInUndoOrRedo)
                    Invalidate();
            }
        }
        public override MVector3 RenderSolidRotationCenter
        {
            get { return (MVector3)RenderSolid.Transformation.Rotation.RotCenter; }
            set
            {
                UndoStack.RecordPropertyChanged(Owner, this, XH_ShapeRotationCenter, RenderSolidRotationCenter, value);
                RenderSolid.Transformation.Rotation.RotCenter = value;
                if (Owner.UndoStack.IsInUndoOrRedo)
                    Invalidate();
            }
        }

        public override Image nc_X1
        {
            get
            {
                // Shows no icon when there is no geometry. Otherwise it shows the on or off tripod
                // image, depending on whether RenderTripodFor is set to Render.
                if (RenderGeometry == null)
                    return null;

                if (RenderTripodFor == GeometryKind.Render)
                    return Resources.TripodRenderOn16;

                return Resources.TripodRenderOff16;
            }
        }
        [Browsable(false)]
        public override Image nc_X2 { get { return null; } }
        [Browsable(false)]
        public override Image nc_X3 { get { return null; } }

        /// <summary>
        /// Refreshes the cached geometry type from the document, then links the type descriptor to
        /// the geometry descriptor as its DependantProperty. The RenderGeometryType descriptor must
        /// be a GdmlPropertyDescriptor.
        /// </summary>
        protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
        {
            PropertyDescriptorCollection pdc = base.WrapProperties(pdc1);
            typeofRenderGeometry = (RenderGeometry != null) ? RenderGeometry.GetType() : null;

            GdmlPropertyDescriptor geometryPropertyDescriptor = pdc.Find(XH_RenderGeometryType, false) as GdmlPropertyDescriptor;
            geometryPropertyDescriptor.DependantProperty = pdc.Find(XH_RenderGeometry, false);

            return pdc;
        }

        internal override Solid BSCoreRenderSolid
        {
            get
            {
                if (renderSolid == null)
                {
                    // Messages are tagged with the node ID plus a fixed suffix, so each rebuild
                    // first clears only this node's earlier render-solid messages.
                    string key = GdmlNode.NodeID + "_RenderSolid";
                    Owner.OutputPanel?.RemoveMessagesByTag(key);

                    SolidDescription sodesc = MakeRenderSolidDescription();
                    // A null description leaves renderSolid null, so the next read tries again.
                    if (sodesc != null)
                    {
                        // The same description is passed for both description arguments. A result
                        // short of strict success is reported, but whatever solid the call
                        // produced is still cached.
                        BSInfo bsInfo = new BSInfo(Solid.Create(sodesc, sodesc, false, out renderSolid));
                        if (!bsInfo.SucceededStrictly)
                            Owner.OutputPanel?.AddSimNCMessage(key, View as ISelectItem, bsInfo, GdmlNode);

                        // The description is disposed once the solid has been created from it.
                        DisposeSolidDescription(sodesc);
                    }
                }
                return renderSolid;
            }
        }

        internal override SolidDescription MakeRenderSolidDescription()
        {
            // Creates an empty solid on the document node when none exists, so this call can
            // change the document.
            if (RenderSolid == null)
                RenderSolid = new gdml.Nodes.V01_00.Solid();

            return MakeSolidDescription(RenderSolid.Geometry);
        }

        public override void Invalidate()
        {
            // The cached solid is disposed and set to null before the base invalidation runs, so
            // the next BSCoreRenderSolid read rebuilds it.
            if (renderSolid != null)
            {
                renderSolid.Dispose();
                renderSolid = null;
            }
            base.Invalidate();
        }
    }
}
