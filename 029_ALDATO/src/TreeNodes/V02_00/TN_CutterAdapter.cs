/*
 * Shows a cutter adapter as a tree node that holds at most one cutter and carries its own
 * transformation and mountings. The cutter slot is filled by replacement through InsertItem after
 * a prompt, or by AddChild with index -1, and it is cleared by RemoveChild; each of these records
 * an undo entry. The translation and rotation setters change the Transformation returned by
 * Node.AlwaysClone and store it, or null, back on the adapter. They then push the stored values to
 * the MachineNodeGroup from MN, request a redraw and record undo. SetMachineNodeProperties applies
 * the stored translation and rotation to a given machine node.
 */
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes.V02_00;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using System.Collections.Generic;
using gdml.Nodes.V01_00;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Localization;
using ALDATO.Visitors;
using System.ComponentModel;
using System.Drawing.Design;
using System.Collections.ObjectModel;
using ALDATO.Properties;
using System.Drawing;
using Node = gdml.Nodes.__Node;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.TreeNodes.V02_00
{
    [AutoNodeName("CutterAdapter_{0}")]

    class TN_CutterAdapter : TN__Node, IMachineNode, ITransformable, IAdapter
    {
        protected TN_CutterAdapter(CutterAdapter gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        #region Properties

        internal CutterAdapter CutterAdapter { get { return GdmlNode as CutterAdapter; } }

        /// <summary>
        /// Yields zero or one child: a wrapper for the current cutter, or an empty list when the
        /// slot is null.
        /// </summary>
        public override IList<TN> Children
        {
            get
            {
                IList<TN> list = new List<TN>();
                if (CutterAdapter.Cutter != null)
                    list.Add(TN.Create(CutterAdapter.Cutter as Node, this, View));

                return list;
            }
        }

        #endregion

        #region IInsertableNode Members

        /// <summary>
        /// Any _Cutter type is allowed once. asReplacement is true when a cutter is already
        /// present, so an insert replaces it instead of adding a second.
        /// </summary>
        public override bool IsInsertable(System.Type type, out int maxCount, out bool asReplacement)
        {
            if (typeof(_Cutter).IsAssignableFrom(type))
            {
                maxCount = 1; asReplacement = CutterAdapter.Cutter != null; return true;
            }
            maxCount = 0; asReplacement = false; return false;
        }

        public override bool HasSingleChild { get { return true; } }

        #endregion

        #region IMounting Members

        [Category("Mounting")]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(UITypeEditor))]
        public ObservableCollection<Mounting> Mountings
        {
            get { return CutterAdapter.Mountings; }
        } 

        #endregion

        #region IInsertableNode Members

        /// <summary>
        /// Offers the concrete Cutter type, while the checks in this class accept any type
        /// assignable to _Cutter.
        /// </summary>
        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
            popInsertItems.Tools.Add(GetItemForType(typeof(Cutter), tbm));
        }

        #endregion

        #region IContextMenuItem Members

        /// <summary>
        /// Adds one button after the base entries; it carries this node in its Tag and is enabled
        /// only when MayEdit is true. It uses the same key as the first button of the
        /// coordinate-systems node.
        /// </summary>
        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);
            {
                ButtonTool buttonTool = Program.GetButton<ButtonTool>(A.j.fx(30451), tbm);
                int toolKeyIndex = contextMenu.Tools.Add(buttonTool);
                ToolBase newTool = contextMenu.Tools[toolKeyIndex];
                newTool.InstanceProps.Tag = this;
                newTool.SharedProps.Enabled = MayEdit;
            }
        }

        #endregion

        #region IPartAdapter Members

        /// <summary>
        /// The cutter is replaced only if PromptReplace returns true. The undo record holds the old
        /// cutter, which may be null, and the new instance made by Activator.CreateInstance. A
        /// declined prompt returns null, and a type not assignable to _Cutter throws
        /// InvalidOperationException.
        /// </summary>
        internal override TN InsertItem(System.Type type)
        {
            if ( typeof(_Cutter).IsAssignableFrom(type) )
            {
                if (PromptReplace(CutterAdapter.GetType(), CutterAdapter.Cutter as Node))
                {
                    Node newNode = System.Activator.CreateInstance(type) as Node;
                    UndoStack.RecordNodeReplaced(Owner, type, CutterAdapter, CutterAdapter.Cutter as Node, newNode);
                    CutterAdapter.Cutter = newNode as _Cutter;
                    return TN.Create(newNode, this, View);
                }
                return null;
            }
            else throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Always passes -1, the only index for which the overload below stores the child in the
        /// slot.
        /// </summary>
        internal override TN AddChild(Node child)
        {
            return AddChild(-1, child.GetType(), child);
        }

        internal override TN AddChild(int index, System.Type type, Node child)
        {
            // Any other index leaves the cutter slot unchanged and only the base class runs. With
            // -1, a _Cutter child overwrites the slot and is recorded as an add at position -1.
            if (index == -1) // always append
            {
                if (typeof(_Cutter).IsAssignableFrom(type))
                {
                    UndoStack.RecordNodeAdded(Owner, -1, type, CutterAdapter, child);
                    CutterAdapter.Cutter = child as _Cutter;
                }
            }
            return base.AddChild(index, type, child);
        }

        internal override TN RemoveChild(Node child)
        {
            // The slot is cleared only when the given node is the current cutter. Any other
            // _Cutter is not recorded here but is still passed to the base class.
            if (child is _Cutter)
            {
                if (CutterAdapter.Cutter == child)
                {
                    UndoStack.RecordNodeRemoved(Owner, -1, typeof(_Cutter), CutterAdapter, child);
                    CutterAdapter.Cutter = null;
                }
            }
            return base.RemoveChild(child);
        }

        internal override int IndexOf(Node child)
        {
            // Every _Cutter, whether current or not, is reported at position 0, the single slot;
            // anything else gives -1.
            if (child is _Cutter) return 0;
            return -1;
        }

        #endregion

        #region IMachineNode Members

        public override System.Type MachineNodeType
        {
            get { return typeof(BrateTor.SimNCMachineApi.MachineNodeGroup); }
        }

        #endregion

        #region ITransformable

        /// <summary>
        /// These DefaultValue attributes, together with those on the next three properties, give
        /// the property grid zero translation, an axis of (1, 0, 0), angle 0 and a zero center as
        /// defaults.
        /// </summary>
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        [SRUnitDescription(typeof(LengthConverter))]
        [Category("CAT_Transformation")]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        public MVector3 Translation
        {
            get
            {
                // Reads from what Node.AlwaysClone returns for the stored Transformation, which
                // can be null because the setters store null when their Set call returns true.
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                return xfm.GetTranslation();
            }
            set
            {
                // The old value is captured through the getter before anything changes. The new
                // translation is applied to the returned transformation, and null is stored when
                // SetTranslation returns true, otherwise the changed transformation. The machine
                // node then gets Translation read back through the getter. Last, the document is
                // marked modified, a redraw is queued and undo receives the old and new values.
                MVector3 old = Translation;
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                CutterAdapter.Transformation = xfm.SetTranslation(value) ? null : xfm;
                EResult r = MN<MachineNodeGroup>().SetTranslation(Translation);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30282), old, value);
            }
        }

        [DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
        [Category("CAT_Transformation")]
        [TypeConverter(typeof(MUnitVector3Converter))]
        public MVector3 RotationAxis
        {
            get
            {
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                return xfm.GetRotationAxis();
            }
            set
            {
                // Builds a new Rotation from the current one and changes only its axis, so angle
                // and center stay. After storing, all three rotation values are read back through
                // the getters and sent to the machine node; for example, a new axis (0, 0, 1) goes
                // out with the unchanged center and angle.
                MVector3 old = RotationAxis;
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                Rotation newRot = new Rotation(xfm.Rotation);
                newRot.RotAxis = value;
                CutterAdapter.Transformation = xfm.SetRotation(newRot) ? null : xfm;
                EResult r = MN<MachineNodeGroup>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30305), old, value);
            }
        }

        [SRUnitDescription(typeof(AngleConverter))]
        [DefaultValue(0d)]
        [TypeConverter(typeof(AngleConverter))]
        [Category("CAT_Transformation")]
        public double RotationAngle
        {
            get
            {
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                return xfm.GetRotationAngle();
            }
            set
            {
                // Same steps as RotationAxis with only the angle replaced. For example, setting 90
                // sends the current center and axis together with 90 to the machine node.
                double old = RotationAngle;
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                Rotation newRot = new Rotation(xfm.Rotation);
                newRot.RotAngle = value;
                CutterAdapter.Transformation = xfm.SetRotation(newRot) ? null : xfm;
                EResult r = MN<MachineNodeGroup>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30330), old, value);
            }
        }

        [SRUnitDescription(typeof(LengthConverter))]
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        [Category("CAT_Transformation")]
        public MVector3 RotationCenter
        {
            get
            {
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                return xfm.GetRotationCenter();
            }
            set
            {
                // Same steps again, with only the rotation center replaced before all three values
                // are sent to the machine node.
                MVector3 old = RotationCenter;
                Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
                Rotation newRot = new Rotation(xfm.Rotation);
                newRot.RotCenter = value;
                CutterAdapter.Transformation = xfm.SetRotation(newRot) ? null : xfm;
                EResult r = MN<MachineNodeGroup>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30357), old, value);
            }
        }
        /// <summary>
        /// Always reports true; the stored transformation is not checked.
        /// </summary>
        [Browsable(false)]
        public bool IsTransformationValid { get { return true; } }

        /// <summary>
        /// Runs the base setup first. It then applies translation and rotation from the stored
        /// transformation to thisNode, each only when that part is not null, so a null part leaves
        /// that part of thisNode untouched.
        /// </summary>
        public override void SetMachineNodeProperties(MachineNodeBase thisNode)
        {
            base.SetMachineNodeProperties(thisNode);
            Transformation xfm = Node.AlwaysClone<Transformation>(CutterAdapter.Transformation);
            Translation t = xfm.Translation;
            if (t != null)
            {
                EResult rt = thisNode.SetTranslation(t.Trans);
            }
            Rotation r = xfm.Rotation;
            if (r != null)
            {
                EResult rr = thisNode.SetRotation(r.RotCenter, r.RotAxis, r.RotAngle);
            }
        }

        #endregion

        #region INode Members

        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitCutterAdapter(this);
        }

        #endregion

        #region IMultiPropTreeNode

        /// <summary>
        /// Registers four transformation entries under the same keys the setters pass to the undo
        /// stack. Each vector entry carries three sub-entries for its components, sharing the same
        /// three keys across translation, axis and center.
        /// </summary>
        public override void GetSerialEditPropertyNames(List<_SEPD> list)
        {
            base.GetSerialEditPropertyNames(list);
            list.Add(new SEPD<TN_CutterAdapter, MVector3>(Resources.CAT_Transformation, A.j.fx(30282), Resources.DN_Translation_Trans,
                new SEPD<MVector3, double>("", A.j.fx(30386),
                    A.j.fx(30386)), new SEPD<MVector3, double>("", A.j.fx(30389),
                    A.j.fx(30389)), new SEPD<MVector3, double>("", A.j.fx(30392),
                    A.j.fx(30392))));
            list.Add(new SEPD<TN_CutterAdapter, MVector3>(Resources.CAT_Transformation, A.j.fx(30305), Resources.DN_Rotation_RotAxis,
                new SEPD<MVector3, double>("", A.j.fx(30386),
                    A.j.fx(30386)), new SEPD<MVector3, double>("", A.j.fx(30389),
                    A.j.fx(30389)), new SEPD<MVector3, double>("", A.j.fx(30392),
                    A.j.fx(30392))));
            list.Add(new SEPD<TN_CutterAdapter, double>(Resources.CAT_Transformation, A.j.fx(30330), Resources.DN_Rotation_RotAngle));
            list.Add(new SEPD<TN_CutterAdapter, MVector3>(Resources.CAT_Transformation, A.j.fx(30357), Resources.DN_Rotation_RotCenter,
                new SEPD<MVector3, double>("", A.j.fx(30386),
                    A.j.fx(30386)), new SEPD<MVector3, double>("", A.j.fx(30389),
                    A.j.fx(30389)), new SEPD<MVector3, double>("", A.j.fx(30392),
                    A.j.fx(30392))));
        }

        #endregion

        #region IDraw

        /// <summary>
        /// Always red, whatever the node's state.
        /// </summary>
        [Browsable(false)]
        public Color MarkerColor { get { return Color.Red; } }

        #endregion
    }
}
