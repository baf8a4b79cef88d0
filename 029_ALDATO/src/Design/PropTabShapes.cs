/*
 * Property tab that, for a TN__Parent, gathers every shape node under it and offers one combined
 * set of shape properties for them. It builds ten MultiComponentPropertyDescriptor instances, each
 * with a resource category: geometry across all solids, shape material, face-mesh points, then
 * geometry and points split into render, collision and cutter groups, and the cutter material. A
 * VFind visitor collects the TN__ShapeBase nodes, and a single loop feeds each descriptor its
 * targets, so a node's geometry can appear in several descriptors at once. The tab's name and icon
 * come from resources.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Resources;
using ALDATO.Properties;
using ALDATO.Visitors;
using gdml;
using gdml.Nodes.V01_00;
using ALDATO.TreeNodes;

namespace ALDATO.Design
{
    class PropTabShapes : PropertyTab
    {
        public PropTabShapes()
            : base()
        {
        }
      
        /// <summary>
        /// Any component that isn't a TN__Parent gets an empty collection. Otherwise all ten
        /// descriptors go into props before any node is found, so they are returned even if nothing
        /// is added to them.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(object component, Attribute[] attributes)
        {
            TN__Parent ntt = component as TN__Parent;
            List<PropertyDescriptor> props = new List<PropertyDescriptor>();
            if (ntt == null)
                return new PropertyDescriptorCollection(props.ToArray());
            // Takes geometry from the render, collision and cutter solids alike, so one shape node
            // can add up to three entries here.
            MultiComponentPropertyDescriptor<_GeometryBase> solidProp = new MultiComponentPropertyDescriptor<_GeometryBase>("Geometry", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_AllShapes
            };
            props.Add(solidProp);
            // Unlike the geometry descriptors, this one is fed with a null first argument and the
            // shape node itself, and edits that node's material through the material-specific
            // converter and editor.
            MultiComponentPropertyDescriptor<TN__ShapeBase> materialRefProp = new MultiComponentPropertyDescriptor<TN__ShapeBase>("material", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_AllShapes, 
                CustomTypeConverter = new MaterialConverter(), 
                CustomEditor = new MaterialEditor<gdml.Nodes.V01_00.Material>()
            };
            props.Add(materialRefProp);
            // Fed only with geometries that are FaceMesh, so it holds a subset of what solidProp
            // holds.
            MultiComponentPropertyDescriptor<FaceMesh> pointsProp = new MultiComponentPropertyDescriptor<FaceMesh>("Points", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_AllFaceMeshes
            };
            props.Add(pointsProp);
            // The per-solid descriptors reuse the names Geometry and Points and differ from the
            // combined ones only by category.
            MultiComponentPropertyDescriptor<_GeometryBase> renderSolidProp = new MultiComponentPropertyDescriptor<_GeometryBase>("Geometry", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_RenderShapes
            };
            props.Add(renderSolidProp);
            MultiComponentPropertyDescriptor<FaceMesh> renderPointsprop = new MultiComponentPropertyDescriptor<FaceMesh>("Points", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_RenderFaceMeshes
            };
            props.Add(renderPointsprop);
            MultiComponentPropertyDescriptor<_GeometryBase> collisionSolidProp = new MultiComponentPropertyDescriptor<_GeometryBase>("Geometry", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_CollisionShapes
            };
            props.Add(collisionSolidProp);
            MultiComponentPropertyDescriptor<FaceMesh> collisionPointsProp = new MultiComponentPropertyDescriptor<FaceMesh>("Points", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_CollisionFaceMeshes
            };
            props.Add(collisionPointsProp);
            MultiComponentPropertyDescriptor<_GeometryBase> cutterSolidProp = new MultiComponentPropertyDescriptor<_GeometryBase>("Geometry", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_CutterShapes
            };
            props.Add(cutterSolidProp);
            MultiComponentPropertyDescriptor<FaceMesh> cutterPointsProp = new MultiComponentPropertyDescriptor<FaceMesh>("Points", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_CutterFaceMeshes
            };
            props.Add(cutterPointsProp);
            // Fed once per node that has a cutter geometry, with that node cast to
            // TN__CutterShape.
            MultiComponentPropertyDescriptor<TN__CutterShape> cutMaterialRefProp = new MultiComponentPropertyDescriptor<TN__CutterShape>("cutmaterial", ntt.Owner)
            {
                CustomCategory = Resources.CAT_N_CutterShapes,
                CustomTypeConverter = new CutMaterialConverter(),
                CustomEditor = new MaterialEditor<gdml.Nodes.V01_00.CutMaterial>()
            };
            props.Add(cutMaterialRefProp);

            VFind<TN__ShapeBase> finder = new VFind<TN__ShapeBase>();
            // If Apply returns false the loop is skipped and the descriptors are returned with
            // nothing added.
            if (finder.Apply(ntt))
            {
                foreach (TN__ShapeBase fn in finder.FoundNodes)
                {
                    // The null-conditional skips a missing solid, and the type test skips geometry
                    // that isn't _GeometryBase; the same pattern is repeated for the collision and
                    // cutter solids below.
                    if (fn.RenderSolid?.Geometry is _GeometryBase)
                    {
                        solidProp.Add(fn, fn.RenderSolid.Geometry as _GeometryBase);
                        renderSolidProp.Add(fn, fn.RenderSolid.Geometry as _GeometryBase);
                        // A FaceMesh is added to the points descriptors on top of the geometry
                        // ones, so it is listed under both.
                        if (fn.RenderSolid.Geometry is FaceMesh)
                        {
                            pointsProp.Add(fn, fn.RenderSolid.Geometry as FaceMesh);
                            renderPointsprop.Add(fn, fn.RenderSolid.Geometry as FaceMesh);
                        }
                    }
                    if (fn.CollisionSolid?.Geometry is _GeometryBase)
                    {
                        solidProp.Add(fn, fn.CollisionSolid.Geometry as _GeometryBase);
                        collisionSolidProp.Add(fn, fn.CollisionSolid.Geometry as _GeometryBase);
                        if (fn.CollisionSolid.Geometry is FaceMesh)
                        {
                            pointsProp.Add(fn, fn.CollisionSolid.Geometry as FaceMesh);
                            collisionPointsProp.Add(fn, fn.CollisionSolid.Geometry as FaceMesh);
                        }
                    }
                    if (fn.CutterSolid?.Geometry is _GeometryBase)
                    {
                        solidProp.Add(fn, fn.CutterSolid.Geometry as _GeometryBase);
                        cutterSolidProp.Add(fn, fn.CutterSolid.Geometry as _GeometryBase);
                        cutMaterialRefProp.Add(null, (fn as TN__CutterShape));
                        if (fn.CutterSolid.Geometry is FaceMesh)
                        {
                            pointsProp.Add(fn, fn.CutterSolid.Geometry as FaceMesh);
                            cutterPointsProp.Add(fn, fn.CutterSolid.Geometry as FaceMesh);
                        }
                    }
                    // Every found shape node feeds the material descriptor, whether or not it has
                    // any solid.
                    materialRefProp.Add(null, fn);
                }
            }

            return new PropertyDescriptorCollection(props.ToArray());
        }

        public override string TabName
        {
            get { return Resources.PT_AllShapeNodes; }
        }

        public override System.Drawing.Bitmap Bitmap
        {
            get { return Resources.PTAllShapes16; }
        }
    }
}
