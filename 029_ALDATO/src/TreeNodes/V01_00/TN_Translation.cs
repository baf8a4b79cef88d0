/*
 * Tree node for a translation kinematics element with no children and no insertable items,
 * exposing its translation vector as Direction. The setter writes the vector into the model, marks
 * the document modified, invalidates the kinematic chain and records the old and new value for
 * undo.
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


    [FixedNodeName(typeof(gdml.Nodes.V01_00.Translation))]
	internal class TN_Translation : TN__KinematicsElement
	{
		protected TN_Translation(gdml.Nodes.V01_00.Translation gdmlNode, TN parentTreeNode)
			:
			base(gdmlNode, parentTreeNode)
		{
		}

		internal gdml.Nodes.V01_00.Translation Translation { get { return GdmlNode as gdml.Nodes.V01_00.Translation; } }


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
			visitor.VisitTranslation(this);
		}


		[Category("CAT_Translation")]
		[DefaultValue(typeof(MVector3), "0.0 0.0 0.0")]
		[SRUnitDescription(typeof(LengthConverter))]
		[TypeConverter(typeof(UnitVector3Converter<LengthConverter, MVector3>))]
		public MVector3 Direction
		{
			get
			{
				return (MVector3)Translation.Trans;
			}
			set
			{
				// Read before the write so undo can restore it.
				MVector3 oldvalue = (MVector3)Translation.Trans;
				Translation.Trans = (SVector3)value;
				Program.AddUpdateActions(UpdateActions.DocumentModified);
				InvalidateKinematicChain();
				UndoStack.RecordPropertyChanged(Owner, this, nameof(Direction), oldvalue, value);
			}
		}
	}
}
