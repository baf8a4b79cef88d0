namespace ALDATO.TreeNodes.V01_00
{
	using Aga.Controls.Tree;
	using BrateTor.SimNCApiBasics;
	using BrateTor.SimNCApiGfx;
    using BrateTor.SimNCMachineApi;
    using DPTechnology.SecSystem;
	using gdml;
	using gdml.Design;
	using gdml.Nodes;
	using Infragistics.Win.UltraWinToolbars;
	using ALDATO.API;
	using ALDATO.Design;
	using ALDATO.Localization;
	using ALDATO.Properties;
	using Resources = ALDATO.Properties.Resources;
	using ALDATO.Visitors;
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Linq;
	using Gdml = gdml.Nodes;
    using System.Linq.Expressions;
    using System.Drawing.Design;

    /// <summary>
    /// New adapters are named automatically from the "Adapter_{0}" pattern.
    /// </summary>
    [AutoNodeName("Adapter_{0}")]
    internal class TN_Adapter : TN__Parent, IMachineNode, ITransformable, IValidateFlag, IAdapter
    {
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TN_Adapter"/> class.
        /// </summary>
        /// <param name="gdmlNode">The gdml node.</param>
        /// <param name="parentTreeNode">The parent tree node.</param>
        protected TN_Adapter(Gdml.V01_00.Adapter gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the adapter GDML node.
        /// </summary>
        internal Gdml.V01_00.Adapter Adapter { get { return GdmlNode as Gdml.V01_00.Adapter; } }

        /// <summary>
        /// Gets the type of the machine node equivalent of this node.
        /// </summary>
        /// <value>The type of the machine node equivalent of this node.</value>
        public override Type MachineNodeType { get { return typeof(MachineNodeAdapter); } }
        #endregion

        #region Visitable

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitAdapter(this);
        }
        #endregion


        /// <summary>
        /// Determines whether the specified type is insertable to this node.
        /// </summary>
        /// <param name="type">The type of the node to be inserted.</param>
        /// <param name="maxCount">The maximum number of siblings of this type.</param>
        /// <param name="asReplacement">if set to <c>true</c> the node will be inserted as a replacement for this node. Otherwise it will be inserted after this node as sibling.</param>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            // An adapter holds a single child, and an insert replaces it instead of adding a
            // sibling.
            maxCount = 1;
            asReplacement = true;
            // A type is accepted only if it is in this list and its flag is set in ChildNodeTypes.
            // Any other type is refused.
            return (new[]
                {
                    typeof(Gdml.V02_00.Cutter),
                    typeof(Gdml.V01_00.Fixture),
                    typeof(Gdml.V01_00.Group),
                    typeof(Gdml.V01_00.Holder),
                    typeof(Gdml.V01_00.Jaw),
                    typeof(Gdml.V01_00.Tool),
                    typeof(Gdml.V01_00.Workpiece)
                }.Any(T => (T == type && ChildNodeTypes.HasFlag(TypeFlags[T]))));
        }

        /// <summary>
        /// Maps each insertable GDML type to its ChildNodeType flag. Any child type missing from
        /// this table makes the lookups in IsInsertable and ValidateFlag throw
        /// KeyNotFoundException.
        /// </summary>
        private static Dictionary<Type, ChildNodeType> TypeFlags = new Dictionary<Type, ChildNodeType>()
        {
            { typeof(Gdml.V02_00.Cutter), ChildNodeType.Cutter},
            { typeof(Gdml.V01_00.Fixture), ChildNodeType.Fixture},
            { typeof(Gdml.V01_00.Group), ChildNodeType.Group},
            { typeof(Gdml.V01_00.Holder), ChildNodeType.Holder},
            { typeof(Gdml.V01_00.Jaw), ChildNodeType.Jaw},
            { typeof(Gdml.V01_00.Tool), ChildNodeType.Tool},
            { typeof(Gdml.V01_00.Workpiece), ChildNodeType.Workpiece},
        };

        /// <summary>
        /// Defines whether we need an "autoview" command in the context menu.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if node has a single child; otherwise, <c>false</c>.
        /// </value>
        public override bool HasSingleChild { get { return true; } }

        #region Properties

        /// <summary>
        /// Gets or sets the child node types flags allowing the changer device to only allow specific types of nodes as children of this adapter.
        /// </summary>
        /// <value>The child node types.</value>
        [Category("CAT_Adapter"), DefaultValue(ChildNodeType.All)]
        [Editor(typeof(LocalizedEnumEditor<ChildNodeType>), typeof(UITypeEditor))]
        public ChildNodeType ChildNodeTypes
        {
            // The setter writes straight to the GDML node, with no undo entry, no update action
            // and no check against the current child.
            get { return Adapter.ChildNodeTypes; }
            set { Adapter.ChildNodeTypes = value; }
        }
        #endregion

        #region IValidateFlag Members

        /// <summary>
        /// Validates the specified flag.
        /// </summary>
        /// <param name="isChecked">if set to <c>true</c> the flag is currently turned on.</param>
        /// <param name="propertyDescriptor">The property descriptor.</param>
        /// <param name="value">The value.</param>
        public bool ValidateFlag(bool isChecked, PropertyDescriptor propertyDescriptor, object value)
        {
            // Only ChildNodeType flag edits are checked here; any other property passes.
            if (propertyDescriptor.PropertyType != typeof(ChildNodeType))
                return true;
            // Turning a flag on is refused while a child of that type is present. Turning a flag
            // off is always allowed.
            if (isChecked)
                return Children.OfType<TN>().FirstOrDefault(tn => TypeFlags[tn.GdmlNode.GetType()].Equals(value)) == null;
            return true;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the translation component of the transformation.
        /// </summary>
        /// <value>The translation.</value>
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        [Category("CAT_Transformation")]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        [SRUnitDescription(typeof(LengthConverter))]
        public MVector3 Translation
        {
            get
            {
                // The getter works on a clone, so reading it never changes the stored
                // transformation.
                return __Node.AlwaysClone(Adapter.Transformation).GetTranslation();
            }
            set
            {
                // Remember old value.
                var old = Translation;

                // The edit is made on a clone and then assigned back, so the node only ever sees a
                // complete transformation.
                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
                // When SetTranslation returns true, the transformation is stored as null instead
                // of the clone.
                var changedNode = gdmlTransformation.SetTranslation(value) ? null : gdmlTransformation;
                // The machine node is updated from the Translation getter, so it receives the
                // value as read back from the GDML node.
                Adapter.Transformation = changedNode;

                // Set new value in MachineNode.
                EResult result = MN<MachineNodeAdapter>().SetTranslation(Translation);

                // Set UpdateActions.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                // The undo entry stores the raw value that was set, not the value read back.
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => Translation), old, value);
            }
        }


        /// <summary>
        /// Gets or sets the rotation axis component of the transformation.
        /// </summary>
        /// <value>The rotation axis.</value>
        [DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
        [Category("CAT_Transformation")]
        [TypeConverter(typeof(MUnitVector3Converter))]
        public MVector3 RotationAxis
        {
            get
            {
                return __Node.AlwaysClone(Adapter.Transformation).GetRotationAxis();
            }
            set
            {
                // Remember old value.
                var old = RotationAxis;

                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
                // A new Rotation is built from the current one so that only the axis changes.
                // Center and angle stay as they were.
                var rotation = new Gdml.V01_00.Rotation(gdmlTransformation.Rotation);
                rotation.RotAxis = value;
                // When SetRotation returns true, the transformation is stored as null.
                var changedNode = gdmlTransformation.SetRotation(rotation) ? null : gdmlTransformation;
                // All three rotation parts are passed on together, because the machine node only
                // accepts a full rotation.
                Adapter.Transformation = changedNode;

                // Set new value in MachineNode.
                EResult result = MN<MachineNodeAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);

                // Set UpdateActions.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => RotationAxis), old, value);
            }
        }



        /// <summary>
        /// Gets or sets the rotation angle component of the transformation.
        /// </summary>
        /// <value>The rotation angle.</value>
        [DefaultValue(0.0)]
        [Category("CAT_Transformation")]
        [TypeConverter(typeof(AngleConverter))]
        [SRUnitDescription(typeof(AngleConverter))]
        public double RotationAngle
        {
            get
            {
                return __Node.AlwaysClone(Adapter.Transformation).GetRotationAngle();
            }
            set
            {
                // Remember old value.
                var old = RotationAngle;

                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
                // Same clone, modify and store pattern as RotationAxis; only the angle changes.
                var rotation = new Gdml.V01_00.Rotation(gdmlTransformation.Rotation);
                rotation.RotAngle = value;
                var changedNode = gdmlTransformation.SetRotation(rotation) ? null : gdmlTransformation;
                Adapter.Transformation = changedNode;

                // Set new value in MachineNode.
                EResult result = MN<MachineNodeAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);

                // Set UpdateActions.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => RotationAngle), old, value);
            }
        }


        /// <summary>
        /// Gets or sets the rotation center component of the transformation.
        /// </summary>
        /// <value>The rotation center.</value>
        [DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
        [Category("CAT_Transformation")]
        [TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
        [SRUnitDescription(typeof(LengthConverter))]
        public MVector3 RotationCenter
        {
            get
            {
                return __Node.AlwaysClone(Adapter.Transformation).GetRotationCenter();
            }
            set
            {
                // Remember old value.
                var old = RotationCenter;

                var gdmlTransformation = __Node.AlwaysClone(Adapter.Transformation);
                // Same pattern again; only the center of rotation changes.
                var rotation = new Gdml.V01_00.Rotation(gdmlTransformation.Rotation);
                rotation.RotCenter = value;
                var changedNode = gdmlTransformation.SetRotation(rotation) ? null : gdmlTransformation;
                Adapter.Transformation = changedNode;

                // Set new value in MachineNode.
                EResult result = MN<MachineNodeAdapter>().SetRotation(RotationCenter, RotationAxis, RotationAngle);

                // Set UpdateActions.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => RotationCenter), old, value);
            }
        }
        #endregion


        #region ITransformable implementation

        /// <summary>
        /// Gets a value indicating whether this instance has a valid transformation.
        /// If this value is false, a red transformation icon should be displayed
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is transformation valid; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool IsTransformationValid { get { return true; } }
        #endregion

        /// <summary>
        /// Sets the node properties by using data from the gdml node.
        /// </summary>
        /// <param name="thisNode">this node.</param>
        public override void SetMachineNodeProperties(MachineNodeBase thisNode)
        {
            // The base properties are applied first, then translation, then rotation.
            base.SetMachineNodeProperties(thisNode);

            // Translation
            var finalTransformation = __Node.AlwaysClone(Adapter.Transformation);
            var translation = finalTransformation.Translation;
            // If the transformation has no translation or no rotation part, that part is not sent
            // to the machine node.
            if (translation != null)
            {
                var result = thisNode.SetTranslation(translation.Trans);
            }

            // Rotation
            var rotation = finalTransformation.Rotation;
            if (rotation != null)
            {
                var result = thisNode.SetRotation(rotation.RotCenter, rotation.RotAxis, rotation.RotAngle);
            }
        }

        #region Serial Editing

        public override void GetSerialEditPropertyNames(List<_SEPD> list)
        {
            base.GetSerialEditPropertyNames(list);
            list.Add(new SEPD<TN_Adapter, MVector3>(Resources.CAT_Transformation, NameResolver.NameOf(() => Translation), Resources.DN_Translation_Trans,
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.X), NameResolver.NameOf(() => Translation.X)),
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Y), NameResolver.NameOf(() => Translation.Y)),
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Z), NameResolver.NameOf(() => Translation.Z))
                                    ));
            // The child entries for the axis and the center reuse the names Translation.X, .Y and
            // .Z. Only the member name is resolved, so these resolve to "X", "Y" and "Z".
            list.Add(new SEPD<TN_Adapter, MVector3>(Resources.CAT_Transformation, NameResolver.NameOf(() => RotationAxis), Resources.DN_Rotation_RotAxis,
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.X), NameResolver.NameOf(() => Translation.X)),
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Y), NameResolver.NameOf(() => Translation.Y)),
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Z), NameResolver.NameOf(() => Translation.Z))
                                    ));
            list.Add(new SEPD<TN_Adapter, double>(Resources.CAT_Transformation, NameResolver.NameOf(() => RotationAngle), Resources.DN_Rotation_RotAngle));
            list.Add(new SEPD<TN_Adapter, MVector3>(Resources.CAT_Transformation, NameResolver.NameOf(() => RotationCenter), Resources.DN_Rotation_RotCenter,
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.X), NameResolver.NameOf(() => Translation.X)),
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Y), NameResolver.NameOf(() => Translation.Y)),
                                new SEPD<MVector3, double>("", NameResolver.NameOf(() => Translation.Z), NameResolver.NameOf(() => Translation.Z))
                                    ));
            list.Add(new SEPD<TN_Adapter, ChildNodeType>(Resources.CAT_Adapter, NameResolver.NameOf(() => ChildNodeTypes), Resources.DN_TN_Adapter_ChildNodeTypes));
        }
        #endregion


        #region IConstraint implementation

        /// <summary>
        /// Gets the marker color.
        /// </summary>
        /// <value>The color of the marker.</value>
        [Browsable(false)]
        public Color MarkerColor { get { return Color.White; } }
        #endregion
    }
}
