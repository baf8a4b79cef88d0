/*
 * Tree node for a rotation kinematics element that has no children and accepts no insertions; it
 * exposes the rotation's axis, angle and centre to the property grid. Each setter writes the
 * model, marks the document modified, invalidates the kinematic chain and records the old and new
 * value for undo. Vectors are converted between MVector3 and SVector3 by explicit casts on each
 * read and write.
 */
namespace ALDATO.TreeNodes.V01_00
{
	using gdml.Nodes;
	using gdml.Nodes.V01_00;
	using global::ALDATO.Design;
	using global::ALDATO.Localization;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using BrateTor.SimNCApiBasics;
	using Infragistics.Win.UltraWinToolbars;
    using System.ComponentModel;
    using System.Drawing.Design;

    [FixedNodeName(typeof(gdml.Nodes.V01_00.Rotation))]
	internal class TN_Rotation : TN__KinematicsElement
	{
		protected TN_Rotation(gdml.Nodes.V01_00.Rotation gdmlNode, TN parentTreeNode)
			:
			base(gdmlNode, parentTreeNode)
		{
		}

		internal gdml.Nodes.V01_00.Rotation Rotation { get { return GdmlNode as gdml.Nodes.V01_00.Rotation; } }


		//*** TN
		public override IList<TN> Children => new List<TN>();

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
		}

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0;
			asReplacement = false;
			return false;
		}
		internal override TN InsertItem(Type type) { return null; }
		internal override TN AddChild(__Node child) { return null; }

		internal override int IndexOf(__Node child)
		{
			return -1;
		}
		internal override void Accept(Visitors.TNVisitorBase visitor)
		{
			visitor.VisitRotation(this);
		}


		/// <summary>
		/// The axis goes through the unit-vector converter, with the x axis as default.
		/// </summary>
		[Category("CAT_Rotation")]
		[DefaultValue(typeof(MVector3), "1.0 0.0 0.0")]
		[TypeConverter(typeof(MUnitVector3Converter))]
		public MVector3 RotationAxis
		{
			get
			{
				return (MVector3)Rotation.RotAxis;
			}
			set
			{
				// The old value is read before the write so the undo entry can restore it.
				MVector3 oldvalue = (MVector3)Rotation.RotAxis;
				Rotation.RotAxis = (SVector3)value;
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				InvalidateKinematicChain();
				UndoStack.RecordPropertyChanged(Owner, this, nameof(RotationAxis), oldvalue, value);
			}
		}
		[Category("CAT_Rotation")]
		[DefaultValue(typeof(double), "0.0")]
		[SRUnitDescription(typeof(AngleConverter))]
		[TypeConverter(typeof(AngleConverter))]
		public double RotationAngle
		{
			get
			{
				return Rotation.RotAngle;
			}
			set
			{
				double oldvalue = Rotation.RotAngle;
				Rotation.RotAngle = value;
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				InvalidateKinematicChain();
				UndoStack.RecordPropertyChanged(Owner, this, nameof(RotationAngle), oldvalue, value);
			}
		}
		[Category("CAT_Rotation")]
		[DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
		[SRUnitDescription(typeof(LengthConverter))]
		[TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
		public MVector3 RotationCenter
		{
			get
			{
				return (MVector3)Rotation.RotCenter;
			}
			set
			{
				MVector3 oldvalue = (MVector3)Rotation.RotCenter;
				Rotation.RotCenter = (SVector3)value;
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				InvalidateKinematicChain();
				UndoStack.RecordPropertyChanged(Owner, this, nameof(RotationCenter), oldvalue, value);
			}
		}
	}
}
