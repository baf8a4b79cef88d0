/*
 * Gives group nodes a translation and a rotation (axis, angle, centre) stored in the GDML group's
 * Transformation. Each getter reads through AlwaysClone(). Each setter edits that result, stores
 * it back or stores null depending on the Set call's result, and then pushes the new transform to
 * the machine node. Each setter then posts document-modified and redraw actions and records the
 * change for undo. SetMachineNodeProperties pushes the whole stored transform when a machine node
 * is set up. Descriptor and serial-edit overrides expose these same four properties.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using gdml_dotNet  = gdml.Nodes;
using LocalNodes   = gdml.Nodes.V01_00;
using MachineNodes = BrateTor.SimNCMachineApi;
using TypeConverters = ALDATO.Design;
using MD = ALDATO.Design;
using        R = ALDATO.Properties.Resources;

namespace ALDATO.TreeNodes
{
	/// <summary>Базовый класс для файловых и вложенных определений</summary>
	/// <seealso cref="ALDATO.TreeNodes.TN" />
	/// <seealso cref="ALDATO.TreeNodes.ITransformable" />
	internal abstract class TN__Group : TN__Parent, ITransformable
	{
		/// <summary>Initializes a new instance of the <see cref="TN__Group" /> class.</summary>
		/// <param name="gdmlNode">The GDML node.</param>
		/// <param name="parentTreeNode">The parent tree node.</param>
		protected TN__Group(LocalNodes._Group gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{}

		/// <summary>Свойство <see cref="GdmlNode"/> c типом <see cref="_Group"/></summary>
		internal LocalNodes._Group _Group => GdmlNode as LocalNodes._Group;

		/// <summary>Заменяет одномерную строку вида "x y z" для выбора трансляции</summary>
		[Category("CAT_Transformation")]
		[DefaultValue(typeof(Design.MVector3), "0.0 0.0 0.0")]
		[TypeConverter(typeof(MD.UnitVector3Converter<MD.LengthConverter, MD.MVector3>))]
		[Localization.SRUnitDescription(typeof(MD.LengthConverter))]
		public TypeConverters.MVector3 Translation
		{
			get
			{
				// Works on the result of AlwaysClone() rather than on _Group.Transformation
				// directly.
				return _Group.Transformation.AlwaysClone().GetTranslation();
			}
			set
			{
				// The old value is read through the getter before anything changes, for the undo
				// record.
				var oldVal = Translation;
				var t = _Group.Transformation.AlwaysClone();
				// When SetTranslation returns true, null is stored instead of the edited
				// transformation.
				_Group.Transformation = t.SetTranslation(value) ? null : t;

				// Re-reads Translation after storing, so the machine node gets the value as it was
				// kept.
				var e = this.MN<MachineNodes.MachineNodeBase>().SetTranslation(Translation);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30282), oldVal, value);
			}
		}

		/// <summary>Заменяет одномерную строку вида "x y z" для выбора вектора вращения</summary>
		[Category("CAT_Transformation")]
		[DefaultValue(typeof(Design.MVector3), "1.0 0.0 0.0")]
		[TypeConverter(typeof(MD.MUnitVector3Converter))]
		public TypeConverters.MVector3 RotationAxis
		{
			get => _Group.Transformation.AlwaysClone().GetRotationAxis();
			set
			{
				var oldVal = RotationAxis;
				var t = _Group.Transformation.AlwaysClone();
				// A new Rotation is built from the existing one, so changing the axis keeps the
				// current angle and centre.
				var r = new LocalNodes.Rotation(t.Rotation);
				r.RotAxis = value;
				_Group.Transformation = t.SetRotation(r) ? null : t;

				// SetRotation takes centre, axis and angle together, so all three are re-read and
				// sent even though only one changed.
				var e = this.MN<MachineNodes.MachineNodeBase>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30305), oldVal, value);
			}
		}

		/// <inheritdoc />
		protected override PropertyDescriptorCollection WrapProperties(PropertyDescriptorCollection pdc1)
		{
			// Sets the axis descriptor's default to (1, 0, 0), in line with its DefaultValue
			// attribute.
			pdc1 = base.WrapProperties(pdc1);
			(pdc1.Find(A.j.fx(30305), false) as Design.GdmlPropertyDescriptor).DefaultValue = new TypeConverters.MVector3(1.0, 0.0, 0.0);
			return pdc1;
		}

		/// <summary>Угол вращения в основном поворотном устройстве</summary>
		[DefaultValue(0.0)]
		[TypeConverter(typeof(TypeConverters.AngleConverter))]
		[Category("CAT_Transformation")]
		[Localization.SRUnitDescription(typeof(MD.AngleConverter))]
		public double RotationAngle
		{
			// Reads the angle through AlwaysClone() like the other transform getters.
			get => _Group.Transformation.AlwaysClone().GetRotationAngle();
			set
			{
				var oldVal = RotationAngle;
				var t = _Group.Transformation.AlwaysClone();
				// As for the axis, the existing rotation is copied into a new Rotation so that
				// only the angle changes.
				var r = new LocalNodes.Rotation(t.Rotation);
				r.RotAngle = value;
				_Group.Transformation = t.SetRotation(r) ? null : t;

				// Sends the full rotation after the angle is stored, since the machine node takes
				// all three rotation parts in one call.
				var e = this.MN<MachineNodes.MachineNodeBase>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30330), oldVal, value);
			}
		}

		/// <summary>Заменяет одномерную строку вида "x y z" для выбора центра вращения</summary>
		[Category("CAT_Transformation")]
		[DefaultValue(typeof(Design.MVector3), "0.0 0.0 0.0")]
		[TypeConverter(typeof(MD.UnitVector3Converter<MD.LengthConverter, MD.MVector3>))]
		[Localization.SRUnitDescription(typeof(MD.LengthConverter))]
		public TypeConverters.MVector3 RotationCenter
		{
			get => _Group.Transformation.AlwaysClone().GetRotationCenter();
			set
			{
				var oldVal = RotationCenter;
				var t = _Group.Transformation.AlwaysClone();
				var r = new LocalNodes.Rotation(t.Rotation);
				// Only the centre is replaced; the axis and angle carry over from the existing
				// rotation.
				r.RotCenter = value;
				_Group.Transformation = t.SetRotation(r) ? null : t;

				var e = this.MN<MachineNodes.MachineNodeBase>().SetRotation(RotationCenter, RotationAxis, RotationAngle);
				Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.Redraw);
				UndoStack.RecordPropertyChanged(Owner, this, A.j.fx(30357), oldVal, value);
			}
		}

		/// <summary>Trans everything ok?</summary>
		[Browsable(false)]
		public bool IsTransformationValid => true;

		#region Internals

		/// <inheritdoc />
		public override void SetMachineNodeProperties(MachineNodes.MachineNodeBase thisNode)
		{
			// The base properties are applied first. Translation and rotation are then sent only
			// if present, and BSInfo.Throw surfaces a failed call as an exception.
			base.SetMachineNodeProperties(thisNode);
			var t = _Group.Transformation.AlwaysClone();
			var t1 = t.Translation;
			if( t1 != null )
				BrateTor.BSInfo.Throw(thisNode.SetTranslation(t1.Trans));
			var r1 = t.Rotation;
			if( r1 != null )
				BrateTor.BSInfo.Throw(thisNode.SetRotation(r1.RotCenter, r1.RotAxis, r1.RotAngle));
		}
		#endregion

	#region overrides of TN
		/// <inheritdoc />
		public override void GetSerialEditPropertyNames(List<Design._SEPD> list)
		{
			base.GetSerialEditPropertyNames(list);
			// Each vector property is registered with three double sub-entries, so its components
			// can be edited one by one.
			list.Add(new MD.SEPD<TN__Group, MD.MVector3>(R.CAT_Transformation, A.j.fx(30282), R.DN_Translation_Trans,
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30386), A.j.fx(30386)),
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30389), A.j.fx(30389)),
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30392), A.j.fx(30392))));
			list.Add(new MD.SEPD<TN__Group, MD.MVector3>(R.CAT_Transformation, A.j.fx(30305), R.DN_Rotation_RotAxis,
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30386), A.j.fx(30386)),
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30389), A.j.fx(30389)),
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30392), A.j.fx(30392))));
			// The angle is a single double, so it is registered without sub-entries.
			list.Add(new MD.SEPD<TN__Group, double>(R.CAT_Transformation, A.j.fx(30330), R.DN_Rotation_RotAngle));
			list.Add(new MD.SEPD<TN__Group, MD.MVector3>(R.CAT_Transformation, A.j.fx(30357), R.DN_Rotation_RotCenter,
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30386), A.j.fx(30386)),
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30389), A.j.fx(30389)),
				new MD.SEPD<MD.MVector3, double>("", A.j.fx(30392), A.j.fx(30392))));
		}

	#endregion
	}
}
