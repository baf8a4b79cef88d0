using System.Linq;
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.Design;
using MachineNodeType = BrateTor.SimNCMachineApi.MachineNodeGroup;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ALDATO.TreeNodes.V01_00 {
	/// <summary>
	/// Provides the functionality for <see cref="ToolAdapter"/> in treeview-style applications.
	/// </summary>
	[AutoNodeName("ToolAdapter_{0}")]
	class TN_ToolAdapter : TN__Node, IMachineNode, ITransformable, IAdapter {
		protected TN_ToolAdapter(ToolAdapter gdmlNode, TN parentTreeNode)
		: base(gdmlNode, parentTreeNode) {
		}

		/// <summary>
		/// Gets the <see cref="ToolAdapter"/> instance represented by this <see cref="TN"/>.
		/// </summary>
		internal ToolAdapter ToolAdapter { get { return this.GdmlNode as ToolAdapter; } }

		/// <summary>
		/// Gets the child <see cref="TN"/> instances of this <see cref="TN_ToolAdapter"/> instance.
		/// </summary>
		/// <value>
		/// The child <see cref="TN"/> instances.
		/// </value>
		public override IList<TN> Children {
			get {
				var children = new List<TN>();
				// The adapter holds at most one tool, so the list has zero or one entry.
				if (this.ToolAdapter.Tool != null) {
					// A new tree node is made on each read; callers should not rely on getting the
					// same instance back.
					children.Add(TN.Create(this.ToolAdapter.Tool as __Node, this, this.View));
				}
				return children;
			}
		}

		/// <summary>
		/// Determines whether this <see cref="TN"/> can contain a child with the specified <see cref="Type"/>.
		/// </summary>
		/// <param name="type">The <see cref="Type"/> for which it is to be determined whether it can be inserted as a child.</param>
		/// <param name="maxCount">
		/// Maximum <see cref="int"/> number of such children that can be inserted, or
		/// <see cref="int.MaxValue"/> if there is no such limitation.
		/// </param>
		/// <param name="asReplacement">
		/// Whether the new child can inserted as replacement (and must thus also be deleted),
		/// or it can be added in addition to others.
		/// </param>
		/// <returns>
		/// <c>true</c> if this <see cref="TN"/> instance can contain a child with the specified <see cref="Type"/>,
		/// <c>false</c> otherwise.
		/// </returns>
		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement) {
			if (typeof(_Tool).IsAssignableFrom(type)) {
				maxCount = 1;
				// Inserting a tool while one is already present replaces it, which is why the
				// limit is one.
				asReplacement = this.ToolAdapter.Tool != null;
				return true;
			}
			maxCount = 0;
			asReplacement = false;
			return false;
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="TN"/> instance allows no more than one child.
		/// </summary>
		/// <value>
		/// <c>true</c> if this instance has a single child; otherwise, <c>false</c>.
		/// </value>
		public override bool HasSingleChild { get { return true; } }

		/// <summary>
		/// Gets the mountings attached to this tool.
		/// </summary>
		/// <value>
		/// The mountings.
		/// </value>
		[TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))]
		[Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Mounting")]
		public System.Collections.ObjectModel.ObservableCollection<Mounting> Mountings { get { return this.ToolAdapter.Mountings; } }

		/// <summary>
		/// Collects insertable items.
		/// </summary>
		/// <param name="popInsertItems">See base documentation.</param>
		/// <param name="tbm">See base documentation.</param>
		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm) {
			int index = popInsertItems.Tools.Add(this.GetItemForType(typeof(Tool), tbm));
		}

		/// <summary>
		/// Populates the context menu.
		/// </summary>
		/// <param name="contextMenu">See base documentation.</param>
		/// <param name="tbm">See base documentation.</param>
		internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm) {
			base.FillContextMenu(contextMenu, tbm);

			var btn = Program.GetButton<ButtonTool>(A.j.fx(30451), tbm);
			int index = contextMenu.Tools.Add(btn);
			ToolBase tool = contextMenu.Tools[index];
			tool.InstanceProps.Tag = this;
			tool.SharedProps.Enabled = MayEdit;
		}

		/// <summary>
		/// Inserts an item at the current position.
		/// </summary>
		/// <param name="type">The <see cref="Type"/> of the item to insert.</param>
		/// <returns>The <see cref="TN"/> instance wrapping the inserted item.</returns>
		internal override TN InsertItem(Type type) {
			if (typeof(_Tool).IsAssignableFrom(type)) {
				// Returns null when the user turns down the replacement prompt, and the model is
				// left unchanged.
				if (this.PromptReplace(this.ToolAdapter.GetType(), this.ToolAdapter.Tool as __Node)) {
					var inserted = Activator.CreateInstance(type) as __Node;
					// The replacement goes on the undo record before the model is changed, so the
					// record still sees the old tool.
					UndoStack.RecordNodeReplaced(this.Owner, type, this.ToolAdapter, this.ToolAdapter.Tool as __Node, inserted);
					this.ToolAdapter.Tool = inserted as _Tool;
					return TN.Create(inserted, this, this.View);
				}
				return null;
			}
			// The adapter accepts only tool types; any other type is treated as a caller error.
			throw new InvalidOperationException();
		}

		/// <summary>
		/// Adds a child to the <see cref="RecentPosition"/> of this <see cref="TN_ToolAdapter"/> instance.
		/// </summary>
		/// <param name="child">The child to add.</param>
		/// <returns>The <see cref="TN"/> instance representing the added child.</returns>
		internal override TN AddChild(__Node child) {
			// An index of -1 marks this as the single-slot case that AddChild handles.
			return this.AddChild(-1, child.GetType(), child);
		}

		/// <summary>
		/// Adds a child of the specified type.
		/// </summary>
		/// <param name="index"><see cref="int"/> index of the child to be added, <c>-1</c> if not applicable.</param>
		/// <param name="type">The type of child to add.</param>
		/// <param name="child">The child to add.</param>
		/// <returns>The <see cref="TN"/> tree node instance representing the added child.</returns>
		internal override TN AddChild(int index, Type type, __Node child) {
			// Only the -1 path sets the adapter's tool slot and records undo; other indices go
			// straight to the base.
			if (index == -1) {
				if (typeof(_Tool).IsAssignableFrom(type)) {
					UndoStack.RecordNodeAdded(this.Owner, -1, type, this.ToolAdapter, child);
					this.ToolAdapter.Tool = child as _Tool;
				}
			}
			return base.AddChild(index, type, child);
		}

		/// <summary>
		/// Removes the given child from this <see cref="TN_ToolAdapter"/>.
		/// </summary>
		/// <param name="child">The child to remove.</param>
		/// <returns>The <see cref="TN"/> instance removed.</returns>
		internal override TN RemoveChild(__Node child) {
			if (child is _Tool) {
				// A tool that is not the current one is left alone and gets no undo entry.
				if (this.ToolAdapter.Tool == child) {
					UndoStack.RecordNodeRemoved(this.Owner, -1, typeof(_Tool), this.ToolAdapter, child);
					this.ToolAdapter.Tool = null;
				}
			}
			return base.RemoveChild(child);
		}

		/// <summary>
		/// Gets the index of the specified child. Returns -1 if not a child. For nodes without a notion of child position,
		/// the index of the first appearance is returned.
		/// </summary>
		/// <param name="child">The child.</param>
		/// <returns><see cref="Int32"/> value of the child's index.</returns>
		internal override int IndexOf(__Node child) {
			// Any tool reports index 0 because there is only one slot, even when it is not the
			// adapter's current tool.
			if (child is _Tool)
				return 0;
			return -1;
		}

		/// <summary>
		/// Gets the type of the machine <see cref="BaseClass"/> instance represented by this <see cref="TN"/>,
		/// or <c>null</c> if there is no such instance.
		/// </summary>
		public override Type MachineNodeType { get { return typeof(MachineNodeType); } }

		/// <summary>
		/// Gets or sets the translational part of the tool adapter's transformation.
		/// </summary>
		/// <value>
		/// The translational part of the transformation.
		/// </value>
		[TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
		[Localization.SRUnitDescription(typeof(LengthConverter))]
		[DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
		[Category("CAT_Transformation")]
		public MVector3 Translation {
			// The clone lets an empty transformation still produce a value; by the declared
			// default, an untouched adapter shows a zero translation.
			get { return (MVector3)__Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation).GetTranslation(); }
			set {
				MVector3 oldTranslation = this.Translation;
				// The new value is built on a clone, so the stored transformation is replaced
				// whole rather than changed in place.
				var newTransformation = __Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation);
				// An empty result is stored as null, so an identity transformation is not kept.
				if (newTransformation.SetTranslation(value)) // Returns if transformation is now 'empty'!
					newTransformation = null;
				this.ToolAdapter.Transformation = newTransformation;

				// Reads the value back from the model so the machine node gets what was actually
				// stored.
				EResult r = this.MN<MachineNodeType>().SetTranslation(this.Translation);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(30282), oldTranslation, value);
			}
		}

		/// <summary>
		/// Gets or sets the rotational part of the tool adapter's transformation.
		/// </summary>
		/// <value>
		/// The rotational part of the transformation.
		/// </value>
		[DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
		[TypeConverter(typeof(MUnitVector3Converter))]
		[Category("CAT_Transformation")]
		public MVector3 RotationAxis {
			get { return (MVector3)__Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation).GetRotationAxis(); }
			set {
				MVector3 oldRotationAxis = this.RotationAxis;
				var newTransformation = __Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation);
				// The rotation is copied so the axis change does not alter the clone's existing
				// rotation before SetRotation is applied.
				var tmp = new Rotation(newTransformation.Rotation);
				tmp.RotAxis = value;
				this.ToolAdapter.Transformation = newTransformation.SetRotation(tmp) ? null : newTransformation; // Returns if transformation is now 'empty'!

				// All three rotation parts are read again from the model after the write, because
				// the machine node takes them together.
				EResult r = this.MN<MachineNodeType>().SetRotation(this.RotationCenter, this.RotationAxis, this.RotationAngle);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(30305), oldRotationAxis, value);
			}
		}

		/// <summary>
		/// Gets or sets the rotational angle part of the tool adapter's transformation.
		/// </summary>
		/// <value>
		/// The rotational angle part of the transformation.
		/// </value>
		[DefaultValue(0.0)]
		[TypeConverter(typeof(AngleConverter))]
		[Localization.SRUnitDescription(typeof(AngleConverter))]
		[Category("CAT_Transformation")]
		public double RotationAngle {
			get { return __Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation).GetRotationAngle(); }
			set {
				double oldAngle = this.RotationAngle;
				var newTransformation = __Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation);
				var tmp = new Rotation(newTransformation.Rotation);
				tmp.RotAngle = value;
				this.ToolAdapter.Transformation = newTransformation.SetRotation(tmp) ? null : newTransformation; // Returns if transformation is now 'empty'!

				// Same pattern as the axis setter: the machine node always receives center, axis
				// and angle together.
				EResult r = this.MN<MachineNodeType>().SetRotation(this.RotationCenter, this.RotationAxis, this.RotationAngle);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(30330), oldAngle, value);
			}
		}

		/// <summary>
		/// Gets or sets the center of rotation.
		/// </summary>
		/// <value>
		/// The center of rotation.
		/// </value>
		[TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
		[Localization.SRUnitDescription(typeof(LengthConverter))]
		[DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
		[Category("CAT_Transformation")]
		public MVector3 RotationCenter {
			get { return (MVector3)__Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation).GetRotationCenter(); }
			set {
				MVector3 oldCenter = this.RotationCenter;
				var newTransformation = __Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation);
				var tmp = new Rotation(newTransformation.Rotation);
				tmp.RotCenter = value;
				this.ToolAdapter.Transformation = newTransformation.SetRotation(tmp) ? null : newTransformation; // Returns if transformation is now 'empty'!

				// Center changes also push the full rotation, keeping the machine node in step
				// with the model.
				EResult r = this.MN<MachineNodeType>().SetRotation(this.RotationCenter, this.RotationAxis, this.RotationAngle);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(this.Owner, this, A.j.fx(30357), oldCenter, value);
			}
		}

		/// <summary>
		/// Gets a value indicating whether the transformation is valid. Not relevant for this type of node.
		/// </summary>
		/// <value>
		///   <c>true</c> if [transformation valid]; otherwise, <c>false</c>.
		/// </value>
		[Browsable(false)]
		public bool IsTransformationValid { get { return true; } }

		/// <summary>
		/// Sets the properties of the machine node instance represented by this <see cref="TN"/> instance.
		/// </summary>
		/// <param name="thisNode">The machine node instance.</param>
		public override void SetMachineNodeProperties(MachineNodeBase thisNode) {
			base.SetMachineNodeProperties(thisNode);
			// A null translation or rotation part is skipped, so the machine node keeps whatever
			// it had for that part.
			Transformation transformation = __Node.AlwaysClone<Transformation>(this.ToolAdapter.Transformation);
			Translation translation = transformation.Translation;
			if (translation != null) {
				EResult r = thisNode.SetTranslation(translation.Trans);
			}
			Rotation rotation = transformation.Rotation;
			if (rotation != null)
				thisNode.SetRotation(rotation.RotCenter, rotation.RotAxis, rotation.RotAngle);
		}

		#region IXmlNode Members
		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor"></param>
		internal override void Accept(TNVisitorBase visitor) {
			visitor.VisitToolAdapter(this);
		}
		#endregion

		/// <summary>
		/// Build list of serial edit properties (see cref="P:SEP") for member.
		/// </summary>
		/// <remarks>
		/// This list is displayed to user when performing serial edit.
		/// </remarks>
		/// <param name="list">The list to populate.</param>
		public override void GetSerialEditPropertyNames(System.Collections.Generic.List<_SEPD> list) {
			base.GetSerialEditPropertyNames(list);
			// Each vector property has x, y and z sub-entries, so a single component can be edited
			// in a serial edit.
			list.Add(new SEPD<TN_ToolAdapter, MVector3>(ALDATO.Properties.Resources.CAT_Transformation, A.j.fx(30282), ALDATO.Properties.Resources.DN_Translation_Trans,
				new SEPD<MVector3, double>(A.j.fx(22287), A.j.fx(30386), A.j.fx(30386)),
				new SEPD<MVector3, double>(A.j.fx(22288), A.j.fx(30389), A.j.fx(30389)),
				new SEPD<MVector3, double>(A.j.fx(22289), A.j.fx(30392), A.j.fx(30392))));
			list.Add(new SEPD<TN_ToolAdapter, MVector3>(ALDATO.Properties.Resources.CAT_Transformation, A.j.fx(30305), ALDATO.Properties.Resources.DN_Rotation_RotAxis,
				new SEPD<MVector3, double>(A.j.fx(22287), A.j.fx(30386), A.j.fx(30386)),
				new SEPD<MVector3, double>(A.j.fx(22288), A.j.fx(30389), A.j.fx(30389)),
				new SEPD<MVector3, double>(A.j.fx(22289), A.j.fx(30392), A.j.fx(30392))));
			list.Add(new SEPD<TN_ToolAdapter, double>(ALDATO.Properties.Resources.CAT_Transformation, A.j.fx(30330), ALDATO.Properties.Resources.DN_Rotation_RotAngle));
			list.Add(new SEPD<TN_ToolAdapter, MVector3>(ALDATO.Properties.Resources.CAT_Transformation, A.j.fx(30357), ALDATO.Properties.Resources.DN_Rotation_RotCenter,
				new SEPD<MVector3, double>(A.j.fx(22287), A.j.fx(30386), A.j.fx(30386)),
				new SEPD<MVector3, double>(A.j.fx(22288), A.j.fx(30389), A.j.fx(30389)),
				new SEPD<MVector3, double>(A.j.fx(22289), A.j.fx(30392), A.j.fx(30392))));
		}

		/// <summary>
		/// Gets the marker color to be used by the TN_Tree view.
		/// </summary>
		/// <value>
		/// The marker color.
		/// </value>
		[Browsable(false)]
		public Color MarkerColor { get { return Color.Blue; } } // For TreeView marker
	} // class TN_ToolAdapter
} // namespace ALDATO.TreeNodes.V01_00
