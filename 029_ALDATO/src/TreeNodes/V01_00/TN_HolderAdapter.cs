/*
 * Tree node for a holder adapter, which carries at most one holder as its child plus a placement
 * transformation. Inserting may replace the attached holder after a prompt. Adding or removing
 * writes the model's Holder reference and an undo entry before the base class updates the tree.
 * Each of the four transformation properties edits a clone of the model's Transformation and
 * writes it back. It then passes the stored values to SetTranslation or SetRotation, queues a
 * redraw and records undo. SetMachineNodeProperties applies the same stored transformation, and
 * the serial-editor list exposes the four properties with per-axis entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Localization;
using ALDATO.Visitors;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.TreeNodes.V01_00 {
    [AutoNodeName("HolderAdapter_{0}")]
    internal class TN_HolderAdapter : TN__Node, IMachineNode, ITransformable, IAdapter {
        protected TN_HolderAdapter(HolderAdapter gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }
        internal HolderAdapter HolderAdapter {
            get { return GdmlNode as HolderAdapter; }
        }

        #region Overrides

        /// <summary>
        /// Rebuilt on each read; empty when no holder is attached, otherwise the holder alone at
        /// index 0, matching IndexOf.
        /// </summary>
        public override IList<TN> Children {
            get {
                IList<TN> children = new List<TN>();
                if (HolderAdapter.Holder != null) {
                    children.Add(Create(HolderAdapter.Holder as __Node, this, View));
                }
                return children;
            }
        }

        /// <summary>
        /// Any _Holder-derived type fits the single slot; when a holder is already attached, the
        /// insert is offered as a replacement.
        /// </summary>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement) {
            if (typeof(_Holder).IsAssignableFrom(type)) {
                maxCount = 1;
                asReplacement = (HolderAdapter.Holder != null);
                return true;
            }
            maxCount = 0;
            asReplacement = false;
            return false;
        }

        public override bool HasSingleChild {
            get { return true; }
        }

        [Category("Mounting")]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(UITypeEditor))]
        public System.Collections.ObjectModel.ObservableCollection<Mounting> Mountings {
            get { return HolderAdapter.Mountings; }
        }

        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm) {
            int i = popInsertItems.Tools.Add(GetItemForType(typeof(Holder), tbm));
        }

        /// <summary>
        /// Adds the btAttachedComponents button after the base entries. The button instance is
        /// tagged with this node and disabled when MayEdit is false.
        /// </summary>
        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm) {
            base.FillContextMenu(contextMenu, tbm);
            ButtonTool btGoto = Program.GetButton<ButtonTool>("btAttachedComponents", tbm);
            int ti = contextMenu.Tools.Add(btGoto);
            ToolBase t = contextMenu.Tools[ti];
            t.InstanceProps.Tag = this;
            t.SharedProps.Enabled = MayEdit;
        }

        #endregion Overrides

        #region Content

        internal override TN InsertItem(Type type) {
            if (typeof(_Holder).IsAssignableFrom(type)) {
                // Returns null if the replacement prompt is declined; non-holder types throw
                // below.
                if (PromptReplace(HolderAdapter.GetType(), HolderAdapter.Holder as __Node)) {
                    __Node child = Activator.CreateInstance(type) as __Node;
                    UndoStack.RecordNodeReplaced(Owner, typeof(_Holder), HolderAdapter, HolderAdapter.Holder as __Node, child);
                    // Writes the model directly and builds the tree node with Create instead of
                    // going through AddChild, so the swap leaves only the RecordNodeReplaced undo
                    // entry.
                    HolderAdapter.Holder = child as _Holder;
                    return Create(child, this, View);
                }
                return null;
            }
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Passes the child's runtime type at the unindexed slot, so any _Holder subtype takes the
        /// holder branch of the next overload.
        /// </summary>
        internal override TN AddChild(__Node child) { return AddChild(-1, child.GetType(), child); }

        internal override TN AddChild(int index, Type type, __Node child) {
            // Only an unindexed call with a _Holder type changes the model and records undo; other
            // calls go straight to the base tree.
            if ((index == -1) && (typeof(_Holder).IsAssignableFrom(type))) {
                UndoStack.RecordNodeAdded(Owner, -1, type, HolderAdapter, child);
                HolderAdapter.Holder = child as _Holder;
            }
            return base.AddChild(index, type, child);
        }

        internal override TN RemoveChild(__Node child) {
            if (child is _Holder) {
                // Clears the slot only when this exact holder is attached, so removing a holder
                // that was already replaced leaves the current one in place.
                if (HolderAdapter.Holder == child) {
                    UndoStack.RecordNodeRemoved(Owner, -1, typeof(_Holder), HolderAdapter, child);
                    HolderAdapter.Holder = null;
                }
            }
            return base.RemoveChild(child);
        }

        /// <summary>
        /// Any holder maps to index 0, even one that is not attached; everything else maps to -1.
        /// </summary>
        internal override int IndexOf(__Node child) {
            if (child is _Holder) {
                return 0;
            }
            return -1;
        }

        #endregion Content

        #region IMachineNode

        public override Type MachineNodeType {
            get { return typeof(MachineNodeHolderAdapter); }
        }

        #endregion IMachineNode

        #region ITransformable

        [Category("CAT_Transformation")]
        [SRUnitDescription(typeof(LengthConverter))]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        public MVector3 Translation {
            // The getter reads from the clone returned by AlwaysClone and assigns nothing back to
            // the model.
            get { return (MVector3)__Node.AlwaysClone(HolderAdapter.Transformation).GetTranslation(); }
            set {
                // The old value is read before the model changes, so the undo entry can restore
                // it.
                MVector3 oldValue = Translation;
                var tf = __Node.AlwaysClone(HolderAdapter.Transformation);
                // A true result from SetTranslation makes the model store null instead of the
                // clone; otherwise the modified clone replaces the old transformation.
                HolderAdapter.Transformation = tf.SetTranslation(value) ? null : tf;
                // Passes Translation as read back after the write, not value itself.
                MN<MachineNodeHolderAdapter>().SetTranslation(Translation);

                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, "Translation", oldValue, value);
            }
        }

        [Category("CAT_Transformation")]
        [TypeConverter(typeof(MUnitVector3Converter))]
        [DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
        public MVector3 RotationAxis {
            get { return (MVector3)__Node.AlwaysClone(HolderAdapter.Transformation).GetRotationAxis(); }
            set {
                MVector3 oldValue = RotationAxis;
                var tf = __Node.AlwaysClone(HolderAdapter.Transformation);
                // Copying the current rotation keeps its angle and centre while only the axis
                // changes.
                var rot = new Rotation(tf.Rotation);
                rot.RotAxis = value;
                HolderAdapter.Transformation = tf.SetRotation(rot) ? null : tf;
                // All three rotation parts are read back after the write and passed together.
                MN<MachineNodeHolderAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);

                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, "RotationAxis", oldValue, value);
            }
        }

        [Category("CAT_Transformation")]
        [SRUnitDescription(typeof(AngleConverter))]
        [TypeConverter(typeof(AngleConverter))]
        [DefaultValue(0.0)]
        public double RotationAngle {
            get { return __Node.AlwaysClone(HolderAdapter.Transformation).GetRotationAngle(); }
            set {
                double oldValue = RotationAngle;
                var tf = __Node.AlwaysClone(HolderAdapter.Transformation);
                // Copying keeps the axis and centre while only the angle changes.
                var rot = new Rotation(tf.Rotation);
                rot.RotAngle = value;
                HolderAdapter.Transformation = tf.SetRotation(rot) ? null : tf;
                EResult result = MN<MachineNodeHolderAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);

                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, "RotationAngle", oldValue, value);
            }
        }

        [Category("CAT_Transformation")]
        [SRUnitDescription(typeof(LengthConverter))]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        public MVector3 RotationCenter {
            get { return (MVector3)__Node.AlwaysClone(HolderAdapter.Transformation).GetRotationCenter(); }
            set {
                MVector3 oldValue = RotationCenter;
                var tf = __Node.AlwaysClone(HolderAdapter.Transformation);
                // Copying keeps the axis and angle while only the centre changes.
                var rot = new Rotation(tf.Rotation);
                rot.RotCenter = value;
                HolderAdapter.Transformation = tf.SetRotation(rot) ? null : tf;
                MN<MachineNodeHolderAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);

                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, "RotationCenter", oldValue, value);
            }
        }

        [Browsable(false)]
        public bool IsTransformationValid {
            // Always reports valid; nothing in this node rejects a transformation.
            get { return true; }
        }

        #endregion ITransformable

        #region MachineNode properties

        /// <summary>
        /// Runs the base setup first, then applies translation and rotation from the stored
        /// transformation, each only when present; the results of both calls are not checked.
        /// </summary>
        public override void SetMachineNodeProperties(MachineNodeBase thisNode) {
            base.SetMachineNodeProperties(thisNode);
            var tf = __Node.AlwaysClone(HolderAdapter.Transformation);
            var translation = tf.Translation;
            if (translation != null) {
                var r = thisNode.SetTranslation(translation.Trans);
            }
            var rotation = tf.Rotation;
            if (rotation != null) {
                var r = thisNode.SetRotation(rotation.RotCenter, rotation.RotAxis, rotation.RotAngle);
            }
        }

        #endregion MachineNode properties

        #region Visitors

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitHolderAdapter(this); }

        #region SerialEditor

        /// <summary>
        /// Appends the four transformation properties after the base entries. It uses the same
        /// property-name strings that the setters record on the undo stack, and each vector
        /// property gets X, Y and Z sub-entries.
        /// </summary>
        public override void GetSerialEditPropertyNames(List<_SEPD> list) {
            base.GetSerialEditPropertyNames(list);

            list.Add(new SEPD<TN_HolderAdapter, MVector3>(Resources.CAT_Transformation, "Translation", Resources.DN_Translation_Trans, new _SEPD[] {
                new SEPD<MVector3, double>("", "X", "X"),
                new SEPD<MVector3, double>("", "Y", "Y"),
                new SEPD<MVector3, double>("", "Z", "Z")
            }));

            list.Add(new SEPD<TN_HolderAdapter, MVector3>(Resources.CAT_Transformation, "RotationAxis", Resources.DN_Rotation_RotAxis, new _SEPD[] {
                new SEPD<MVector3, double>("", "X", "X"),
                new SEPD<MVector3, double>("", "Y", "Y"),
                new SEPD<MVector3, double>("", "Z", "Z")
            }));

            list.Add(new SEPD<TN_HolderAdapter, double>(Resources.CAT_Transformation, "RotationAngle", Resources.DN_Rotation_RotAngle));

            list.Add(new SEPD<TN_HolderAdapter, MVector3>(Resources.CAT_Transformation, "RotationCenter", Resources.DN_Rotation_RotCenter, new _SEPD[] {
                new SEPD<MVector3, double>("", "X", "X"),
                new SEPD<MVector3, double>("", "Y", "Y"),
                new SEPD<MVector3, double>("", "Z", "Z")
            }));
        }

        #endregion SerialEditor

        #region Markable

        [Browsable(false)]
        public System.Drawing.Color MarkerColor {
            get { return System.Drawing.Color.DarkTurquoise; }
        }

        #endregion Markable

        #endregion Visitors
    }
}
