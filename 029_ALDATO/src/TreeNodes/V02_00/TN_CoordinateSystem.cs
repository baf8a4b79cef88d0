/*
 * Presents a V02_00 coordinate system document node as a leaf tree node with an editable
 * transformation, two names and an include flag. Each property setter reads the old value, writes
 * the new one into the document node, queues update actions through Program.AddUpdateActions and
 * records the change on the undo stack under its XH_ name. Transformation changes request a
 * redraw, while name and flag changes request a property-grid and configuration-panel refresh
 * instead. The node takes no children: the insert, add and remove overrides do nothing and return
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinToolbars;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCCoreApi;

using ALDATO.Design;
using ALDATO.Visitors;
using ALDATO.Properties;
using ALDATO.Localization;

namespace ALDATO.TreeNodes.V02_00
{
    [AutoNodeName("CoordinateSystem_{0}")]
    [NodeNameProperty("CoordinateSystemName")]
    internal class TN_CoordinateSystem : TN, ITransformable
    {
        // Names of the properties whose changes are recorded for undo.
        private const string XH_Translation = nameof(Translation);
        private const string XH_RotationAxis = nameof(RotationAxis);
        private const string XH_RotationAngle = nameof(RotationAngle);
        private const string XH_RotationCenter = nameof(RotationCenter);
        private const string XH_NodeName = nameof(NodeName);
        private const string XH_CoordinateSystemName = nameof(CoordinateSystemName);
        private const string XH_IncludeNode = nameof(IncludeNode);
        /// <summary>
        /// Starts as the image registered for the coordinate-system type; the NodeIcon setter can
        /// replace it for a single instance.
        /// </summary>
        Image nodeIcon = GetImageForType(typeof(gdml.Nodes.V02_00.CoordinateSystem), false, false, false);
        protected TN_CoordinateSystem(gdml.Nodes.V02_00.CoordinateSystem gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
            // Adds all permissions on top of whatever the base constructor set.
            this.Permissions = this.Permissions | TNPermissions.All;
        }

        internal gdml.Nodes.V02_00.CoordinateSystem CoordinateSystem { get { return GdmlNode as gdml.Nodes.V02_00.CoordinateSystem; } }

        /// <summary>
        /// Returns a new empty list on every read, so this node never has children.
        /// </summary>
        public override IList<TN> Children { get { return new List<TN>(); } }

        public Image NodeIcon { set { nodeIcon = value; } }

        public override Image nc_NodeIcon { get { return nodeIcon; } }

        public override string nc_NodeName
        {
            get { return this.CoordinateSystemName; }
            set
            {
                // Goes through the CoordinateSystemName property so the rename is recorded for
                // undo, then notifies the owner through OnNodesChanged.
                this.CoordinateSystemName = value;
                Owner.OnNodesChanged(CoordinateSystem);
            }
        }

        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm) 
        {}

        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            // Reports true but with a maximum count of zero.
            asReplacement = false;
            maxCount = 0;
            return true;
        }
        internal override TN InsertItem(Type type) { return null; }
        internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child) { return null; }
        internal override TN AddChild(gdml.Nodes.__Node child) { return null; }
        internal override TN RemoveChild(gdml.Nodes.__Node child) { return null; }
        /// <summary>
        /// Returns -1 for every node, because this node holds no children.
        /// </summary>
        internal override int IndexOf(gdml.Nodes.__Node child) { return -1; }

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitCoordinateSystem(this); }

        #region ITransformable members

        [SRUnitDescription(typeof(LengthConverter))]
        [Category("CAT_Transformation")]
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        public MVector3 Translation
        {
            get { return (MVector3)CoordinateSystem.Translation.Trans; }
            set
            {
                // The old value is captured before the write so the undo entry can restore it.
                MVector3 oldV = (MVector3)CoordinateSystem.Translation.Trans;
                CoordinateSystem.Translation.Trans = value;
                // Transformation edits mark the document as modified and request a redraw.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, XH_Translation, oldV, value);
            }
        }

        [Category("CAT_Transformation")]
        [DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
        [TypeConverter(typeof(MUnitVector3Converter))]
        public MVector3 RotationAxis
        {
            get { return (MVector3)CoordinateSystem.Rotation.RotAxis; }
            set
            {
                MVector3 oldV = (MVector3)CoordinateSystem.Rotation.RotAxis;
                CoordinateSystem.Rotation.RotAxis = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, XH_RotationAxis, oldV, value);
            }
        }

        /// <summary>
        /// Sets the RotationAxis descriptor's default to the X axis (1, 0, 0), which matches the
        /// DefaultValue attribute text. The descriptor must be a GdmlPropertyDescriptor.
        /// </summary>
        protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
        {
            PropertyDescriptorCollection pdc = base.WrapProperties(pdc1);
            ((pdc.Find(XH_RotationAxis, false) as GdmlPropertyDescriptor)).DefaultValue = new MVector3(1, 0, 0);
            return pdc;
        }

        [DefaultValue(0.0)]
        [SRUnitDescription(typeof(AngleConverter))]
        [TypeConverter(typeof(AngleConverter))]
        [Category("CAT_Transformation")]
        public double RotationAngle
        {
            // The stored angle is cast to double on read, and the old value is taken before the
            // write for undo.
            get { return (double)CoordinateSystem.Rotation.RotAngle; }
            set
            {
                double oldV = (double)CoordinateSystem.Rotation.RotAngle;
                CoordinateSystem.Rotation.RotAngle = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, XH_RotationAngle, oldV, value);
            }
        }

        [SRUnitDescription(typeof(LengthConverter))]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        [Category("CAT_Transformation")]
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        public MVector3 RotationCenter
        {
            get { return (MVector3)CoordinateSystem.Rotation.RotCenter; }
            set
            {
                MVector3 oldV = (MVector3)CoordinateSystem.Rotation.RotCenter;
                CoordinateSystem.Rotation.RotCenter = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, XH_RotationCenter, oldV, value);
            }
        }


        /// <summary>
        /// Always true for this node.
        /// </summary>
        [Browsable(false)]
        public bool IsTransformationValid { get { return true; } }

        #endregion

        [Category("CAT_CoordinateSystem")]
        public string NodeName
        {
            get { return CoordinateSystem.NodeName; }
            set
            {
                string oldV = CoordinateSystem.NodeName;
                CoordinateSystem.NodeName = value;
                // Unlike a CoordinateSystemName change, a NodeName change also notifies the owner
                // through OnNodesChanged before the update actions are queued.
                Owner.OnNodesChanged(CoordinateSystem);
                // Name and flag edits refresh the property grid and the configuration panel
                // instead of requesting a redraw.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                UndoStack.RecordPropertyChanged(Owner, this, XH_NodeName, oldV, value);
            }
        }

        [Category("CAT_CoordinateSystem")]
        public string CoordinateSystemName
        {
            get { return CoordinateSystem.CoordinateSystemName; }
            set
            {
                string oldV = CoordinateSystem.CoordinateSystemName;
                CoordinateSystem.CoordinateSystemName = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                UndoStack.RecordPropertyChanged(Owner, this, XH_CoordinateSystemName, oldV, value);
            }
        }

        [Category("CAT_CoordinateSystem")]
        public bool IncludeNode
        {
            get { return CoordinateSystem.IncludeNode; }
            set
            {
                bool oldV = CoordinateSystem.IncludeNode;
                // The flag is stored directly on the document node and queues the same update
                // actions as the name properties.
                CoordinateSystem.IncludeNode = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                UndoStack.RecordPropertyChanged(Owner, this, XH_IncludeNode, oldV, value);
            }
        }
    }
}
