/*
 * Provides the drop-down that switches a shape node's solid slot (cutter, collision or render)
 * between geometry kinds. FillTreeWithData lists the concrete _GeometryNodes types plus empty and
 * face-mesh reload entries, ordered by the nested comparer, and an AfterSelect handler commits the
 * pick. EditValue then replaces the geometry object inside one undo group. It carries accuracy,
 * translation and rotation over to the new object, plus the profiles when switching between Sweep
 * and TaperSweep. Face-mesh entries import a polyhedron through LoadPolyhedron instead of creating
 * an empty object, and PaintValue draws each type's icon in the grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObjectSelectorEditor = gdml.Design.ObjectSelectorEditor;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms.Design;

using gdml.Nodes.V01_00;

using BrateTor.SimNCApiBasics;

using ALDATO.TreeNodes;
using System.Collections.ObjectModel;

namespace ALDATO.Design
{
    /// <summary>
    /// The value edited is a geometry Type; selectCount and the selector field tie EditValue to the
    /// handler attached in FillTreeWithData.
    /// </summary>
    class GeoEditor : ObjectSelectorEditor
    {
        /// <summary>
        /// Holds the first selector seen; once it is set, the AfterSelect handler is already
        /// attached and is not added again.
        /// </summary>
        ObjectSelectorEditor.Selector selector;

        /// <summary>
        /// Countdown reset to 1 by each EditValue; the handler commits only when it reads 0, so the
        /// first AfterSelect after opening is ignored and the second one commits.
        /// </summary>
        int selectCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="GeoEditor"/> class.
        /// </summary>
        public GeoEditor()
        {
        }

        /// <summary>
        /// Only these types are offered when the edited property is Dict64K.CutSolid.
        /// </summary>
        static readonly Type[] cutters = new Type[] { typeof(Revolve), typeof(Cylinder), typeof(gdml.Nodes.V02_00.TaperSweep), typeof(Sweep) };

        /// <summary>
        /// Returning true makes the grid call PaintValue to draw the type's icon beside its name.
        /// </summary>
        public override Boolean GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            // Reset before base.EditValue opens the selector, so the handler counts afresh for
            // this edit.
            selectCount = 1;
            Type oldType = value as Type, newType = base.EditValue(context, provider, value) as Type;
            // The first flag marks a switch from Sweep to TaperSweep and the second a switch from
            // TaperSweep to Sweep; profiles are carried across only in these two cases.
            Boolean otIsTS = oldType == typeof(Sweep) && newType == typeof(gdml.Nodes.V02_00.TaperSweep), ntIsTS = oldType == typeof(gdml.Nodes.V02_00.TaperSweep) && newType == typeof(Sweep);
            // Choosing the current type leaves everything unchanged and returns the old value.
            if (newType != oldType)
            {
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);

                var baseGeo = context.Instance as TN__ShapeBase;
                String property = context.PropertyDescriptor.Name;

                // These are the defaults when the slot has no geometry: no accuracy, zero
                // translation, the positive X axis, zero angle and zero center. A null newAccuracy
                // also turns off the write-back in the finally block.
                Double? newAccuracy = null;
                MVector3 newTranslation = MVector3.ZERO, newAxis = MVector3.X_AXIS_POS;
                Double newAngle = 0;
                MVector3 newRCenter = MVector3.ZERO;

                ObservableCollection<_Profile> oldProfiles = null;
                Double oldThickness = 0;
                SVector3 oldSweepVector = SVector3.ZERO;

                // The slot whose constant equals the edited property name has its accuracy,
                // translation and rotation captured before its geometry object is replaced.
                if (baseGeo != null)
                {
                    if (property == Dict64K.CutSolid)
                        if (baseGeo.CutterSolid.Geometry != null)
                        {
                            newAccuracy = baseGeo.CutterSolid.Geometry.Accuracy;
                            newTranslation = baseGeo.CutterSolidTranslation;
                            newAxis = baseGeo.CutterSolidRotationAxis;
                            newAngle = baseGeo.CutterSolidRotationAngle;
                            newRCenter = baseGeo.CutterSolidRotationCenter;
                            if (otIsTS || ntIsTS)
                                oldProfiles = GetProfiles(baseGeo.CutterSolid.Geometry, out oldThickness, out oldSweepVector);
                        }
                    if (property == Dict64K.ClipSolid)
                        if (baseGeo.CollisionSolid.Geometry != null)
                        {
                            newAccuracy = baseGeo.CollisionSolid.Geometry.Accuracy;
                            newTranslation = baseGeo.CollisionSolidTranslation;
                            newAxis = baseGeo.CollisionSolidRotationAxis;
                            newAngle = baseGeo.CollisionSolidRotationAngle;
                            newRCenter = baseGeo.CollisionSolidRotationCenter;
                            if (otIsTS || ntIsTS)
                                oldProfiles = GetProfiles(baseGeo.CollisionSolid.Geometry, out oldThickness, out oldSweepVector);
                        }
                    if (property == Dict64K.RenderSolid)
                        if (baseGeo.RenderSolid.Geometry != null)
                        {
                            newAccuracy = baseGeo.RenderSolid.Geometry.Accuracy;
                            newTranslation = baseGeo.RenderSolidTranslation;
                            newAxis = baseGeo.RenderSolidRotationAxis;
                            newAngle = baseGeo.RenderSolidRotationAngle;
                            newRCenter = baseGeo.RenderSolidRotationCenter;
                            if (otIsTS || ntIsTS)
                                oldProfiles = GetProfiles(baseGeo.RenderSolid.Geometry, out oldThickness, out oldSweepVector);
                        }
                }

                // The instance must be a TN with an Owner. All changes below sit in one group, so
                // a single undo reverts the whole switch.
                var undoStack = (context.Instance as TN).Owner.UndoStack;
                try
                {
                    undoStack.BeginGroup();

                    // Polyhedron
                    if (newType == typeof(FaceMesh))
                    {
                        // A cancelled or failed import returns the old value; the finally block
                        // still runs and closes the undo group.
                        if (!LoadPolyhedron(context))
                            return value;
                        return newType;
                    }
                    // typeof(String) is the value of the reload entry added by FillTreeWithData;
                    // picking it imports a mesh again and reports FaceMesh.
                    if (newType == typeof(String))
                    {
                        if (!LoadPolyhedron(context))
                            return value;
                        return typeof(FaceMesh);
                    }

                    GdmlPropertyDescriptor propertyDescriptor = context.PropertyDescriptor as GdmlPropertyDescriptor;
                    // DependantProperty holds the geometry object itself, while the edited
                    // descriptor only holds its Type.
                    PropertyDescriptor subPropertyDescriptor = propertyDescriptor.DependantProperty;
                    // The _Solid property is read before and after the change, so the undo record
                    // holds both states.
                    String subProperty = subPropertyDescriptor.Name.Replace(Dict64K.DotDescr, Dict64K.DotTypeHint);
                    PropertyInfo propertyInfo = context.Instance.GetType().GetProperty(subProperty);
                    _Solid oldValue = propertyInfo.GetValue(context.Instance, null) as _Solid;
                    // MacroReference and null both clear the geometry object instead of creating
                    // one.
                    if (newType == typeof(MacroReference))
                        subPropertyDescriptor.SetValue(context.Instance, null);
                    else if (newType == null)
                        subPropertyDescriptor.SetValue(context.Instance, null);
                    else
                    {
                        // newType needs a public parameterless constructor; the captured accuracy,
                        // if any, is copied onto the new object.
                        _GeometryNodes sub = Activator.CreateInstance(newType) as _GeometryNodes;
                        if (newAccuracy != null)
                            sub.Accuracy = newAccuracy.Value;
                        subPropertyDescriptor.SetValue(context.Instance, sub);
                    }
                    _Solid newValue = propertyInfo.GetValue(context.Instance, null) as _Solid;
                    UndoStack.RecordPropertyChanged((context.Instance as TN).Owner, context.Instance, subProperty, oldValue, newValue);

                    // The Type is written after the geometry object, so it names an object that is
                    // already in place.
                    propertyDescriptor.SetValue(context.Instance, newType);
                    Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
                }
                finally
                {
                    // The captured translation, rotation and accuracy are written onto the new
                    // geometry, but only when the slot held a geometry before, since newAccuracy
                    // stays null otherwise.
                    if (baseGeo != null)
                        if (newAccuracy != null)
                        {
                            if (property == Dict64K.CutSolid)
                                if (baseGeo.CutterSolid.Geometry != null)
                                {
                                    baseGeo.CutterSolid.Geometry.Accuracy = newAccuracy.Value;
                                    baseGeo.CutterSolidTranslation = newTranslation;
                                    baseGeo.CutterSolidRotationAxis = newAxis;
                                    baseGeo.CutterSolidRotationAngle = newAngle;
                                    baseGeo.CutterSolidRotationCenter = newRCenter;
                                    // On a Sweep and TaperSweep switch, the profiles move across
                                    // and the node is invalidated so it rebuilds with them.
                                    if (otIsTS || ntIsTS)
                                    {
                                        SetProfiles(baseGeo.CutterSolid.Geometry, oldProfiles, oldThickness, oldSweepVector);
                                        baseGeo.Invalidate();
                                    }
                                }
                            if (property == Dict64K.ClipSolid)
                                if (baseGeo.CollisionSolid.Geometry != null)
                                {
                                    baseGeo.CollisionSolid.Geometry.Accuracy = newAccuracy.Value;
                                    baseGeo.CollisionSolidTranslation = newTranslation;
                                    baseGeo.CollisionSolidRotationAxis = newAxis;
                                    baseGeo.CollisionSolidRotationAngle = newAngle;
                                    baseGeo.CollisionSolidRotationCenter = newRCenter;
                                    if (otIsTS || ntIsTS)
                                    {
                                        SetProfiles(baseGeo.CollisionSolid.Geometry, oldProfiles, oldThickness, oldSweepVector);
                                        baseGeo.Invalidate();
                                    }
                                }
                            if (property == Dict64K.RenderSolid)
                                if (baseGeo.RenderSolid.Geometry != null)
                                {
                                    baseGeo.RenderSolid.Geometry.Accuracy = newAccuracy.Value;
                                    baseGeo.RenderSolidTranslation = newTranslation;
                                    baseGeo.RenderSolidRotationAxis = newAxis;
                                    baseGeo.RenderSolidRotationAngle = newAngle;
                                    baseGeo.RenderSolidRotationCenter = newRCenter;
                                    if (otIsTS || ntIsTS)
                                    {
                                        SetProfiles(baseGeo.RenderSolid.Geometry, oldProfiles, oldThickness, oldSweepVector);
                                        baseGeo.Invalidate();
                                    }
                                }
                        }

                    // Runs on every exit from the try, including the early face-mesh returns, so
                    // BeginGroup and EndGroup stay paired.
                    undoStack.EndGroup();

                    Program.AddUpdateActions(UpdateActions.UpdateTree);
                }

                if (newType != null)
                    if (newType.Equals(ALDATO.Properties.Resources.PropReloadFaceMesh))
                        newType = typeof(String);

                // The tree node refresh is queued only on this normal path, not on the early
                // returns.
                Program.AddUpdateActions(UpdateActions.UpdateTreeNode);
                return newType;
            }
            return value;
        }
        /// <summary>
        /// Returns the profiles of a Sweep together with its sweep vector, or of a TaperSweep
        /// together with its thickness; the other out value stays zero, and any other geometry
        /// yields null.
        /// </summary>
        ObservableCollection<_Profile> GetProfiles(_GeometryNodes _GeometryNode, out double savedThickness, out SVector3 savedSweepVector)
        {
            savedThickness = 0;
            savedSweepVector = SVector3.ZERO;
            Sweep sweep = _GeometryNode as Sweep;
            if (sweep != null)
            {
                savedSweepVector = sweep.SweepVector;
                return sweep.Profiles;
            }
            gdml.Nodes.V02_00.TaperSweep ts = _GeometryNode as gdml.Nodes.V02_00.TaperSweep;
            if (ts != null)
            {
                savedThickness = ts.Thickness;
                return ts.Profiles;
            }
            return null;
        }
        /// <summary>
        /// Applies values captured from the opposite kind: a Sweep gets the old thickness as the Z
        /// of its sweep vector, and a TaperSweep gets the old vector's Z as its thickness. E.g.
        /// thickness 5 becomes vector (0,0,5), and vector (1,2,7) becomes thickness 7 with X and Y
        /// dropped. Nothing changes when no profiles were captured.
        /// </summary>
        void SetProfiles(_GeometryNodes _GeometryNode, ObservableCollection<_Profile> savedProfiles, double savedThickness, SVector3 savedSweepVector)
        {
            Sweep sweep = _GeometryNode as Sweep;
            if (sweep != null)
                if (savedProfiles != null)
                {
                    sweep.SweepVector = new SVector3(0, 0, savedThickness);
                    sweep.Profiles = savedProfiles;
                }
            gdml.Nodes.V02_00.TaperSweep ts = _GeometryNode as gdml.Nodes.V02_00.TaperSweep;
            if (ts != null)
                if (savedProfiles != null)
                {
                    ts.Thickness = savedSweepVector.Z;
                    ts.Profiles = savedProfiles;
                }

        }

        /// <summary>
        /// Imports a mesh for a TN__ShapeBase instance and installs it as FaceMesh. It returns
        /// false for any other instance or when ImportPolyhedron reports failure, and leaves the
        /// node unchanged in both cases.
        /// </summary>
        static Boolean LoadPolyhedron(ITypeDescriptorContext context)
        {
            var baseGeo = context.Instance as TN__ShapeBase;
            if (baseGeo == null)
                return false;
            FaceMesh fm;
            if (!baseGeo.ImportPolyhedron(out fm))
                return false;
            // For the render slot, a mesh with exactly one material hands that material to the
            // node and has its own materials reset to NOT_SET; with zero or several materials, the
            // node's material is cleared.
            if (context.PropertyDescriptor?.Name == Dict64K.RenderSolid)
            {
                // A separate mesh is read from the packed data to inspect its materials, and it is
                // disposed when this block ends.
                var newMesh = gdml.FaceMeshExtensions.ReadFromMemory(fm.PackedData);
                var nom = newMesh.NumberOfMaterials;
                if (nom == 1)
                {
                    baseGeo.Material = gdml.Nodes.V01_00.Material.FromApi(newMesh.XGetMaterial(0));
                    EResult res = newMesh.SetMaterials(SMaterial.NOT_SET, true);
                    fm.SetFaceMesh(newMesh);
                }
                else
                    baseGeo.Material = null;
                newMesh.Dispose();
            }

            // The descriptor must be a GdmlPropertyDescriptor to reach DependantProperty; anything
            // else throws InvalidCastException.
            var pd = context.PropertyDescriptor as GdmlPropertyDescriptor;
            if (pd == null)
                throw new InvalidCastException();
            // The Type is set before the object, in the same order EditValue uses.
            pd.SetValue(context.Instance, typeof(FaceMesh));
            pd.DependantProperty.SetValue(context.Instance, fm);
            baseGeo.Invalidate();
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            // The cell is first cleared to white. The value is treated as a Type whose Name forms
            // the resource key, and no icon is drawn when that key has no image.
            e.Graphics.FillRectangle(Brushes.White, e.Bounds);
            if (e.Value != null)
            {
                String prop = Dict64K.ImageProperty + ((Type)e.Value).Name;
                var image = Properties.Resources.ResourceManager.GetObject(prop) as Image;
                if (image != null)
                    e.Graphics.DrawImageUnscaled(image, e.Bounds.Location);
            }
        }

        public object oldShapeBase { get; set; }

        protected override void FillTreeWithData(ObjectSelectorEditor.Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
        {
            // Every candidate type comes from the assembly that declares _GeometryNodes.
            var assembly = typeof(_GeometryNodes).Assembly;

            var edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            // Editing the cutter slot limits the list to the cutters array.
            Boolean isLMR = context.PropertyDescriptor.Name == Dict64K.CutSolid;

            selector.ImageList = new System.Windows.Forms.ImageList();
            selector.ImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            selector.ImageList.ImageSize = new Size(16, 16);
            // Clearing first keeps entries from an earlier fill out of the list.
            selector.Nodes.Clear();

            var desc = context.PropertyDescriptor;
            var instance = context.Instance;
            Type valueType = desc.GetValue(instance) as Type;
            SelectorNode snode;

            // When the current type is FaceMesh, a reload entry is added whose value is
            // typeof(String), which EditValue treats as a new import.
            if (valueType == typeof(FaceMesh))
            {
                selector.ImageList.Images.Add(Dict64K.FileOpen16, Properties.Resources.FileOpen16);
                snode = selector.AddNode(ALDATO.Properties.Resources.PropReloadFaceMesh, typeof(String), null);
                snode.ImageKey = snode.SelectedImageKey = Dict64K.FileOpen16;
            }
            // An empty entry with a null value and a blank 16x16 icon appears only when a geometry
            // type is currently set.
            if (valueType != null)
            {
                selector.ImageList.Images.Add(Dict64K.TransparentImageEmpty, new Bitmap(16, 16));
                snode = selector.AddNode(ALDATO.Properties.Resources.PropEmpty, null, null);
                snode.ImageKey = snode.SelectedImageKey = Dict64K.TransparentImageEmpty;
            }

            foreach (Type type in assembly.GetTypes())
            {
                // The current type, MacroReference and abstract types are never offered.
                if (type == valueType)
                    continue;
                if (type == typeof(MacroReference))
                    continue;
                if (isLMR)
                    if (!cutters.Contains(type))
                        continue;
                if (typeof(_GeometryNodes).IsAssignableFrom(type))
                    if (!type.IsAbstract)
                    {
                        string nodeName = gdml.Nodes.__Node.GetFriendlyNodeName(type);
                        // FaceMesh is labelled with the load text, since choosing it imports a
                        // file.
                        if (type == typeof(FaceMesh))
                            nodeName = ALDATO.Properties.Resources.PropLoadFaceMesh;
                        if (type == typeof(MacroReference))
                            continue;
                        snode = selector.AddNode(nodeName, type, null);
                        var resourceKey = ALDATO.Dict64K.ImageProperty + type.Name;
                        var image = Properties.Resources.ResourceManager.GetObject(resourceKey) as Image;
                        if (image != null)
                        {
                            // The icon is scaled to 16x16, and then the leftmost 20x13 pixels of
                            // the resource are drawn into a 16x13 area one pixel down, over the
                            // scaled copy.
                            Bitmap b = new Bitmap(image, 16, 16);
                            using (Graphics g = Graphics.FromImage(b))
                            {
                                g.FillRectangle(Brushes.Transparent, 0, 0, 16, 16);
                                g.DrawImage(image, new Rectangle(0, 1, 16, 13), new Rectangle(0, 0, 20, 13), GraphicsUnit.Pixel);
                            }
                            // Icons are keyed by type name, the same key given to the node.
                            selector.ImageList.Images.Add(type.Name, b);
                            snode.ImageKey = snode.SelectedImageKey = type.Name;
                        }
                    }
            }

            // The nodes are copied out, sorted with C and added back in that order.
            List<SelectorNode> nodes = new List<SelectorNode>(selector.Nodes.OfType<SelectorNode>());
            selector.Nodes.Clear();

            // relevance order
            nodes.Sort(new C());

            selector.Nodes.AddRange(nodes.ToArray());
            var _ = selector.Size;
            // Size is a struct, so it is copied, changed and assigned back. E.g. 8 nodes at an
            // ItemHeight of 16 give a height of 129.
            _.Height = 1 + selector.Nodes.Count * selector.ItemHeight;

            selector.Size = _;

            // The handler is attached once per editor, to the first selector, and it keeps the
            // editor service captured by that first call.
            if (this.selector == null)
            {
                selector.AfterSelect += (sender, e) =>
                {
                    // The check uses a post-decrement. With selectCount at 1, the first event
                    // compares 0 with 1 and leaves 0. The second matches, commits through SetValue
                    // and closes the drop-down. Later events see negative counts and do nothing
                    // until EditValue resets the count.
                    if (0 == selectCount--)
                    {
                        object val = (e.Node as SelectorNode).value;
                        SetValue(val);
                        edSvc.CloseDropDown();
                    }
                };
                this.selector = selector;
            }
        }

        /// <summary>
        /// Orders nodes by Order: the reload entry (typeof(String)) comes first, then FaceMesh and
        /// the listed solids, then the empty entry, whose null value maps to Int32 in the last
        /// slot; unlisted types come after all of these.
        /// </summary>
        class C : IComparer<SelectorNode>
        {
            static readonly Type[] Order = { typeof(string), typeof(FaceMesh),
                typeof(Revolve), typeof(Cube), typeof(Cylinder), typeof(Cone), typeof(Sphere), typeof(Sweep),
                typeof(gdml.Nodes.V02_00.TaperSweep), typeof (gdml.Nodes.V02_00.CylindricalSweep), typeof(Empty), typeof(Int32) };

            public int Compare(SelectorNode x, SelectorNode y)
            {
                // An index of -1 from Program.IndexOf becomes int.MaxValue, so unlisted types sort
                // last; List.Sort is not stable, so their order among themselves is not fixed.
                int ix = Program.IndexOf(Order, x.value as Type ?? typeof(int));
                if (ix == -1)
                    ix = int.MaxValue;
                int iy = Program.IndexOf(Order, y.value as Type ?? typeof(int));
                if (iy == -1)
                    iy = int.MaxValue;
                return ix.CompareTo(iy);
            }
        }
    }
}
