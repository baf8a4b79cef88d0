/*
 * Presents a KinAxis gdml node, derived from TN__KinematicsElement, as a leaf that edits which
 * component the axis refers to and its direction vector. It takes no children: inserting and
 * adding throw, and IndexOf returns -1 in every case. Both setters write the gdml node, call
 * InvalidateKinematicChain, and record the old and new values for undo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
using BrateTor.SimNCApiBasics;
using ALDATO.Design;
using System.Drawing.Design;

namespace ALDATO.TreeNodes.V01_00
{
	[FixedNodeName(typeof(gdml.Nodes.V01_00.KinAxis))]
	internal class TN_KinAxis : TN__KinematicsElement
	{
		#region --- Constructor ---

		protected TN_KinAxis(gdml.Nodes.V01_00.KinAxis gdmlNode, TN parentTreeNode)
			: base(gdmlNode, parentTreeNode)
		{
		}

		#endregion

		#region --- Properties ---

		// internal

		internal gdml.Nodes.V01_00.KinAxis KinAxis
		{
			get { return GdmlNode as gdml.Nodes.V01_00.KinAxis; }
		}

		// public

		public override IList<TN> Children
		{
			get
			{
				return new List<TN>();
			}
		}
		#endregion

		#region --- Overrides ---

		// protected

		protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
		{
			/* nix */
		}

		#endregion

		#region --- Public methods ---

		public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
		{
			maxCount = 0;
			asReplacement = false;
			return false;
		}

		#endregion

		#region --- Internal methods ---

		internal override TN InsertItem(Type type)
		{
			throw new NotSupportedException();
		}

		internal override TN AddChild(gdml.Nodes.__Node child)
		{
			throw new NotSupportedException();
		}

		internal override int IndexOf(gdml.Nodes.__Node child)
		{
			return -1;
		}

		internal override void Accept(ALDATO.Visitors.TNVisitorBase visitor)
		{
			visitor.VisitKinAxis(this);
		}

		#endregion

		#region --- Properties ---

		[Category("CAT_Axis")]
		[Editor(typeof(ComponentNameEditor<gdml.Nodes.V01_00.CtrlAxis>), typeof(UITypeEditor))]
		public string ComponentName
		{
			get
			{
				return KinAxis.ComponentName;
			}
			set
			{
				// InvalidateKinematicChain runs after the write so it sees the new name.
				string oldValue = KinAxis.ComponentName;
				KinAxis.ComponentName = value;
				InvalidateKinematicChain();
				UndoStack.RecordPropertyChanged(Owner,
						this, A.Symbol("ComponentName"),
						oldValue, value);
			}
		}

		[Category("CAT_Axis")]
		[DefaultValue(null)]
		[TypeConverter(typeof(NullableValueConverter<MVector3Converter>))]
		[Editor(typeof(NullableValueEditor<MVector3>), typeof(UITypeEditor))]
		public MVector3? Direction
		{
			get
			{
				// A missing direction stays null; otherwise the SVector3 is converted to MVector3
				// by explicit cast.
				SVector3? value = KinAxis.Direction;

				if (!value.HasValue)
					return null;

				return (MVector3)value.Value;
			}
			set
			{
				MVector3? oldValue = (MVector3?)KinAxis.Direction;
				KinAxis.Direction = (SVector3?)value;
				// A zero vector is replaced on the node by (1, 0, 0), so setting all components to
				// zero yields the X direction; null is kept as null.
				if (KinAxis.Direction != null)
				{
					if (KinAxis.Direction.Value == new SVector3(0, 0, 0))
						KinAxis.Direction = new SVector3(1.0, 0, 0);
				}
				// The chain is invalidated only after the final direction, including the
				// zero-vector replacement, is on the node.
				InvalidateKinematicChain();
				UndoStack.RecordPropertyChanged(Owner,
						this, A.Symbol("Direction"),
						oldValue as object, value as object);
			}
		}

		#endregion
	}
}
