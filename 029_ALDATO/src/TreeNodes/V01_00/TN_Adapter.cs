namespace ALDATO.TreeNodes.V01_00
using Resources = ALDATO.Properties.Resources;
{
using Resources = ALDATO.Properties.Resources;
	using Aga.Controls.Tree;
using Resources = ALDATO.Properties.Resources;
	using BrateTor.SimNCApiBasics;
using Resources = ALDATO.Properties.Resources;
	using BrateTor.SimNCApiGfx;
using Resources = ALDATO.Properties.Resources;
    using BrateTor.SimNCMachineApi;
using Resources = ALDATO.Properties.Resources;
    using DPTechnology.SecSystem;
using Resources = ALDATO.Properties.Resources;
	using gdml;
using Resources = ALDATO.Properties.Resources;
	using gdml.Design;
using Resources = ALDATO.Properties.Resources;
	using gdml.Nodes;
using Resources = ALDATO.Properties.Resources;
	using Infragistics.Win.UltraWinToolbars;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.API;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.Design;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.Localization;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.Visitors;
using Resources = ALDATO.Properties.Resources;
	using System;
using Resources = ALDATO.Properties.Resources;
	using System.ComponentModel;
using Resources = ALDATO.Properties.Resources;
	using System.Collections.Generic;
using Resources = ALDATO.Properties.Resources;
	using System.Drawing;
using Resources = ALDATO.Properties.Resources;
	using System.Windows.Forms;
using Resources = ALDATO.Properties.Resources;
	using System.Linq;
using Resources = ALDATO.Properties.Resources;
	using Gdml = gdml.Nodes;
using Resources = ALDATO.Properties.Resources;
    using System.Linq.Expressions;
using Resources = ALDATO.Properties.Resources;
    using System.Drawing.Design;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
    /// <summary>
using Resources = ALDATO.Properties.Resources;
    /// New adapters are named automatically from the "Adapter_{0}" pattern.
using Resources = ALDATO.Properties.Resources;
    /// </summary>
using Resources = ALDATO.Properties.Resources;
    [AutoNodeName("Adapter_{0}")]
using Resources = ALDATO.Properties.Resources;
    internal class TN_Adapter : TN__Parent, IMachineNode, ITransformable, IValidateFlag, IAdapter
using Resources = ALDATO.Properties.Resources;
    {
using Resources = ALDATO.Properties.Resources;
        #region Construction
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Initializes a new instance of the <see cref="TN_Adapter"/> class.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="gdmlNode">The gdml node.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="parentTreeNode">The parent tree node.</param>
using Resources = ALDATO.Properties.Resources;
        protected TN_Adapter(Gdml.V01_00.Adapter gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Properties
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets the adapter GDML node.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        internal Gdml.V01_00.Adapter Adapter { get { return GdmlNode as Gdml.V01_00.Adapter; } }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets the type of the machine node equivalent of this node.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The type of the machine node equivalent of this node.</value>
using Resources = ALDATO.Properties.Resources;
        public override Type MachineNodeType { get { return typeof(MachineNodeAdapter); } }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Visitable
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Accepts the specified visitor.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="visitor">The visitor.</param>
using Resources = ALDATO.Properties.Resources;
        internal override void Accept(TNVisitorBase visitor)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            visitor.VisitAdapter(this);
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Determines whether the specified type is insertable to this node.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="type">The type of the node to be inserted.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="maxCount">The maximum number of siblings of this type.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="asReplacement">if set to <c>true</c> the node will be inserted as a replacement for this node. Otherwise it will be inserted after this node as sibling.</param>
using Resources = ALDATO.Properties.Resources;
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // An adapter holds a single child, and an insert replaces it instead of adding a
using Resources = ALDATO.Properties.Resources;
            // sibling.
using Resources = ALDATO.Properties.Resources;
            maxCount = 1;
using Resources = ALDATO.Properties.Resources;
            asReplacement = true;
using Resources = ALDATO.Properties.Resources;
            // A type is accepted only if it is in this list and its flag is set in ChildNodeTypes.
using Resources = ALDATO.Properties.Resources;
            // Any other type is refused.
using Resources = ALDATO.Properties.Resources;
            return (new[]
using Resources = ALDATO.Properties.Resources;
                {
using Resources = ALDATO.Properties.Resources;
                    typeof(Gdml.V02_00.Cutter),
using Resources = ALDATO.Properties.Resources;
                    typeof(Gdml.V01_00.Fixture),
using Resources = ALDATO.Properties.Resources;
                    typeof(Gdml.V01_00.Group),
using Resources = ALDATO.Properties.Resources;
                    typeof(Gdml.V01_00.Holder),
using Resources = ALDATO.Properties.Resources;
                    typeof(Gdml.V01_00.Jaw),
using Resources = ALDATO.Properties.Resources;
                    typeof(Gdml.V01_00.Tool),
using Resources = ALDATO.Properties.Resources;
                    typeof(Gdml.V01_00.Workpiece)
using Resources = ALDATO.Properties.Resources;
                }.Any(T => (T == type && ChildNodeTypes.HasFlag(TypeFlags[T]))));
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Maps each insertable GDML type to its ChildNodeType flag. Any child type missing from
using Resources = ALDATO.Properties.Resources;
        /// this table makes the lookups in IsInsertable and ValidateFlag throw
using Resources = ALDATO.Properties.Resources;
        /// KeyNotFoundException.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        private static Dictionary<Type, ChildNodeType> TypeFlags = new Dictionary<Type, ChildNodeType>()
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            { typeof(Gdml.V02_00.Cutter), ChildNodeType.Cutter},
using Resources = ALDATO.Properties.Resources;
            { typeof(Gdml.V01_00.Fixture), ChildNodeType.Fixture},
using Resources = ALDATO.Properties.Resources;
            { typeof(Gdml.V01_00.Group), ChildNodeType.Group},
using Resources = ALDATO.Properties.Resources;
            { typeof(Gdml.V01_00.Holder), ChildNodeType.Holder},
using Resources = ALDATO.Properties.Resources;
            { typeof(Gdml.V01_00.Jaw), ChildNodeType.Jaw},
using Resources = ALDATO.Properties.Resources;
            { typeof(Gdml.V01_00.Tool), ChildNodeType.Tool},
using Resources = ALDATO.Properties.Resources;
            { typeof(Gdml.V01_00.Workpiece), ChildNodeType.Workpiece},
using Resources = ALDATO.Properties.Resources;
        };
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Defines whether we need an "autoview" command in the context menu.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>
using Resources = ALDATO.Properties.Resources;
        /// 	<c>true</c> if node has a single child; otherwise, <c>false</c>.
using Resources = ALDATO.Properties.Resources;
        /// </value>
using Resources = ALDATO.Properties.Resources;
        public override bool HasSingleChild { get { return true; } }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Properties
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets or sets the child node types flags allowing the changer device to only allow specific types of nodes as children of this adapter.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The child node types.</value>
using Resources = ALDATO.Properties.Resources;
        [Category("CAT_Adapter"), DefaultValue(ChildNodeType.All)]
using Resources = ALDATO.Properties.Resources;
        [Editor(typeof(LocalizedEnumEditor<ChildNodeType>), typeof(UITypeEditor))]
using Resources = ALDATO.Properties.Resources;
        public ChildNodeType ChildNodeTypes
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // The setter writes straight to the GDML node, with no undo entry, no update action
using Resources = ALDATO.Properties.Resources;
            // and no check against the current child.
using Resources = ALDATO.Properties.Resources;
            get { return Adapter.ChildNodeTypes; }
using Resources = ALDATO.Properties.Resources;
            set { Adapter.ChildNodeTypes = value; }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region IValidateFlag Members
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Validates the specified flag.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="isChecked">if set to <c>true</c> the flag is currently turned on.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="propertyDescriptor">The property descriptor.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="value">The value.</param>
using Resources = ALDATO.Properties.Resources;
        public bool ValidateFlag(bool isChecked, PropertyDescriptor propertyDescriptor, object value)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // Only ChildNodeType flag edits are checked here; any other property passes.
using Resources = ALDATO.Properties.Resources;
            if (propertyDescriptor.PropertyType != typeof(ChildNodeType))
using Resources = ALDATO.Properties.Resources;
                return true;
using Resources = ALDATO.Properties.Resources;
            // Turning a flag on is refused while a child of that type is present. Turning a flag
using Resources = ALDATO.Properties.Resources;
            // off is always allowed.
using Resources = ALDATO.Properties.Resources;
            if (isChecked)
using Resources = ALDATO.Properties.Resources;
                return Children.OfType<TN>().FirstOrDefault(tn => TypeFlags[tn.GdmlNode.GetType()].Equals(value)) == null;
using Resources = ALDATO.Properties.Resources;
            return true;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Properties
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets or sets the translation component of the transformation.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The translation.</value>
using Resources = ALDATO.Properties.Resources;
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
using Resources = ALDATO.Properties.Resources;
        [Category("CAT_Transformation")]
using Resources = ALDATO.Properties.Resources;
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
using Resources = ALDATO.Properties.Resources;
        [SRUnitDescription(typeof(LengthConverter))]
using Resources = ALDATO.Properties.Resources;
        public MVector3 Translation
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // The getter works on a clone, so reading it never changes the stored
using Resources = ALDATO.Properties.Resources;
                // transformation.
using Resources = ALDATO.Properties.Resources;
                var g = __Node.AlwaysClone(Adapter.Transformation).GetTranslation();
using Resources = ALDATO.Properties.Resources;
                return g;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            set
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // Remember old value.
using Resources = ALDATO.Properties.Resources;
                var old = Translation;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // The edit is made on a clone and then assigned back, so the node only ever sees a
using Resources = ALDATO.Properties.Resources;
                // complete transformation.
using Resources = ALDATO.Properties.Resources;
                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
using Resources = ALDATO.Properties.Resources;
                // When SetTranslation returns true, the transformation is stored as null instead
using Resources = ALDATO.Properties.Resources;
                // of the clone.
using Resources = ALDATO.Properties.Resources;
                var changedNode = gdmlTransformation.SetTranslation(value) ? null : gdmlTransformation;
using Resources = ALDATO.Properties.Resources;
                // The machine node is updated from the Translation getter, so it receives the
using Resources = ALDATO.Properties.Resources;
                // value as read back from the GDML node.
using Resources = ALDATO.Properties.Resources;
                Adapter.Transformation = changedNode;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set new value in MachineNode.
using Resources = ALDATO.Properties.Resources;
                EResult result = MN<MachineNodeAdapter>().SetTranslation(Translation);
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set UpdateActions.
using Resources = ALDATO.Properties.Resources;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
using Resources = ALDATO.Properties.Resources;
                // The undo entry stores the raw value that was set, not the value read back.
using Resources = ALDATO.Properties.Resources;
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => Translation), old, value);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets or sets the rotation axis component of the transformation.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The rotation axis.</value>
using Resources = ALDATO.Properties.Resources;
        [DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
using Resources = ALDATO.Properties.Resources;
        [Category("CAT_Transformation")]
using Resources = ALDATO.Properties.Resources;
        [TypeConverter(typeof(MUnitVector3Converter))]
using Resources = ALDATO.Properties.Resources;
        public MVector3 RotationAxis
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                var g = __Node.AlwaysClone(Adapter.Transformation).GetRotationAxis();
using Resources = ALDATO.Properties.Resources;
                return g;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            set
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // Remember old value.
using Resources = ALDATO.Properties.Resources;
                var old = RotationAxis;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
using Resources = ALDATO.Properties.Resources;
                // A new Rotation is built from the current one so that only the axis changes.
using Resources = ALDATO.Properties.Resources;
                // Center and angle stay as they were.
using Resources = ALDATO.Properties.Resources;
                var rotation = new Gdml.V01_00.Rotation(gdmlTransformation.Rotation);
using Resources = ALDATO.Properties.Resources;
                rotation.RotAxis = value;
using Resources = ALDATO.Properties.Resources;
                // When SetRotation returns true, the transformation is stored as null.
using Resources = ALDATO.Properties.Resources;
                var changedNode = gdmlTransformation.SetRotation(rotation) ? null : gdmlTransformation;
using Resources = ALDATO.Properties.Resources;
                // All three rotation parts are passed on together, because the machine node only
using Resources = ALDATO.Properties.Resources;
                // accepts a full rotation.
using Resources = ALDATO.Properties.Resources;
                Adapter.Transformation = changedNode;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set new value in MachineNode.
using Resources = ALDATO.Properties.Resources;
                EResult result = MN<MachineNodeAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set UpdateActions.
using Resources = ALDATO.Properties.Resources;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
using Resources = ALDATO.Properties.Resources;
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => RotationAxis), old, value);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets or sets the rotation angle component of the transformation.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The rotation angle.</value>
using Resources = ALDATO.Properties.Resources;
        [DefaultValue(0.0)]
using Resources = ALDATO.Properties.Resources;
        [Category("CAT_Transformation")]
using Resources = ALDATO.Properties.Resources;
        [TypeConverter(typeof(AngleConverter))]
using Resources = ALDATO.Properties.Resources;
        [SRUnitDescription(typeof(AngleConverter))]
using Resources = ALDATO.Properties.Resources;
        public double RotationAngle
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                var g = __Node.AlwaysClone(Adapter.Transformation).GetRotationAngle();
using Resources = ALDATO.Properties.Resources;
                return g;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            set
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // Remember old value.
using Resources = ALDATO.Properties.Resources;
                var old = RotationAngle;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
using Resources = ALDATO.Properties.Resources;
                // Same clone, modify and store pattern as RotationAxis; only the angle changes.
using Resources = ALDATO.Properties.Resources;
                var rotation = new Gdml.V01_00.Rotation(gdmlTransformation.Rotation);
using Resources = ALDATO.Properties.Resources;
                rotation.RotAngle = value;
using Resources = ALDATO.Properties.Resources;
                var changedNode = gdmlTransformation.SetRotation(rotation) ? null : gdmlTransformation;
using Resources = ALDATO.Properties.Resources;
                Adapter.Transformation = changedNode;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set new value in MachineNode.
using Resources = ALDATO.Properties.Resources;
                EResult result = MN<MachineNodeAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set UpdateActions.
using Resources = ALDATO.Properties.Resources;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
using Resources = ALDATO.Properties.Resources;
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => RotationAngle), old, value);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets or sets the rotation center component of the transformation.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The rotation center.</value>
using Resources = ALDATO.Properties.Resources;
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
using Resources = ALDATO.Properties.Resources;
        [Category("CAT_Transformation")]
using Resources = ALDATO.Properties.Resources;
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
using Resources = ALDATO.Properties.Resources;
        [SRUnitDescription(typeof(LengthConverter))]
using Resources = ALDATO.Properties.Resources;
        public MVector3 RotationCenter
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                var g = __Node.AlwaysClone(Adapter.Transformation).GetRotationCenter();
using Resources = ALDATO.Properties.Resources;
                return g;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            set
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                // Remember old value.
using Resources = ALDATO.Properties.Resources;
                var old = RotationCenter;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
using Resources = ALDATO.Properties.Resources;
                // Same pattern again; only the center of rotation changes.
using Resources = ALDATO.Properties.Resources;
                var rotation = new Gdml.V01_00.Rotation(gdmlTransformation.Rotation);
using Resources = ALDATO.Properties.Resources;
                rotation.RotCenter = value;
using Resources = ALDATO.Properties.Resources;
                var changedNode = gdmlTransformation.SetRotation(rotation) ? null : gdmlTransformation;
using Resources = ALDATO.Properties.Resources;
                Adapter.Transformation = changedNode;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set new value in MachineNode.
using Resources = ALDATO.Properties.Resources;
                EResult result = MN<MachineNodeAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
                // Set UpdateActions.
using Resources = ALDATO.Properties.Resources;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
using Resources = ALDATO.Properties.Resources;
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => RotationCenter), old, value);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region ITransformable implementation
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets a value indicating whether this instance has a valid transformation.
using Resources = ALDATO.Properties.Resources;
        /// If this value is false, a red transformation icon should be displayed
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>
using Resources = ALDATO.Properties.Resources;
        ///   <c>true</c> if this instance is transformation valid; otherwise, <c>false</c>.
using Resources = ALDATO.Properties.Resources;
        /// </value>
using Resources = ALDATO.Properties.Resources;
        [Browsable(false)]
using Resources = ALDATO.Properties.Resources;
        public bool IsTransformationValid { get { return true; } }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Sets the node properties by using data from the gdml node.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="thisNode">this node.</param>
using Resources = ALDATO.Properties.Resources;
        public override void SetMachineNodeProperties(MachineNodeBase thisNode)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // The base properties are applied first, then translation, then rotation.
using Resources = ALDATO.Properties.Resources;
            base.SetMachineNodeProperties(thisNode);
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
            // Translation
using Resources = ALDATO.Properties.Resources;
            var finalTransformation = __Node.AlwaysClone(Adapter.Transformation);
using Resources = ALDATO.Properties.Resources;
            var translation = finalTransformation.Translation;
using Resources = ALDATO.Properties.Resources;
            // If the transformation has no translation or no rotation part, that part is not sent
using Resources = ALDATO.Properties.Resources;
            // to the machine node.
using Resources = ALDATO.Properties.Resources;
            if (translation != null)
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                var result = thisNode.SetTranslation(translation.Trans);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
            // Rotation
using Resources = ALDATO.Properties.Resources;
            var rotation = finalTransformation.Rotation;
using Resources = ALDATO.Properties.Resources;
            if (rotation != null)
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                var result = thisNode.SetRotation(rotation.RotCenter, rotation.RotAxis, rotation.RotAngle);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Serial Editing
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        public override void GetSerialEditPropertyNames(List<_SEPD> list)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            base.GetSerialEditPropertyNames(list);
using Resources = ALDATO.Properties.Resources;
            list.Add(new SEPD<TN_Adapter, MVector3>(Resources.CAT_Transformation, NameResolver.NameOf(() => Translation), Resources.DN_Translation_Trans,
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.X), NameResolver.NameOf(() => Translation.X)),
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Y), NameResolver.NameOf(() => Translation.Y)),
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Z), NameResolver.NameOf(() => Translation.Z))
using Resources = ALDATO.Properties.Resources;
                                    ));
using Resources = ALDATO.Properties.Resources;
            // The child entries for the axis and the center reuse the names Translation.X, .Y and
using Resources = ALDATO.Properties.Resources;
            // .Z. Only the member name is resolved, so these resolve to "X", "Y" and "Z".
using Resources = ALDATO.Properties.Resources;
            list.Add(new SEPD<TN_Adapter, MVector3>(Resources.CAT_Transformation, NameResolver.NameOf(() => RotationAxis), Resources.DN_Rotation_RotAxis,
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.X), NameResolver.NameOf(() => Translation.X)),
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Y), NameResolver.NameOf(() => Translation.Y)),
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Z), NameResolver.NameOf(() => Translation.Z))
using Resources = ALDATO.Properties.Resources;
                                    ));
using Resources = ALDATO.Properties.Resources;
            list.Add(new SEPD<TN_Adapter, double>(Resources.CAT_Transformation, NameResolver.NameOf(() => RotationAngle), Resources.DN_Rotation_RotAngle));
using Resources = ALDATO.Properties.Resources;
            list.Add(new SEPD<TN_Adapter, MVector3>(Resources.CAT_Transformation, NameResolver.NameOf(() => RotationCenter), Resources.DN_Rotation_RotCenter,
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.X), NameResolver.NameOf(() => Translation.X)),
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Y), NameResolver.NameOf(() => Translation.Y)),
using Resources = ALDATO.Properties.Resources;
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Z), NameResolver.NameOf(() => Translation.Z))
using Resources = ALDATO.Properties.Resources;
                                    ));
using Resources = ALDATO.Properties.Resources;
            list.Add(new SEPD<TN_Adapter, ChildNodeType>(Resources.CAT_Adapter, NameResolver.NameOf(() => ChildNodeTypes), Resources.DN_TN_Adapter_ChildNodeTypes));
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region IConstraint implementation
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets the marker color.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The color of the marker.</value>
using Resources = ALDATO.Properties.Resources;
        [Browsable(false)]
using Resources = ALDATO.Properties.Resources;
        public Color MarkerColor { get { return Color.White; } }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;
    }
using Resources = ALDATO.Properties.Resources;
}
using Resources = ALDATO.Properties.Resources;
