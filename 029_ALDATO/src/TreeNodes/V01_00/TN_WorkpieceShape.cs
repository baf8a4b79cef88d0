using System.Collections.Generic;
using ALDATO.Visitors;
using gdml.Nodes.V01_00;

namespace ALDATO.TreeNodes.V01_00
{
	/// <summary>
	/// Tree node for the shape of a workpiece; it never has child nodes.
	/// </summary>
	internal class TN_WorkpieceShape : TN__WorkpieceShape
	{
		protected TN_WorkpieceShape(WorkpieceShape gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
		{
		}

		internal WorkpieceShape WorkpieceShape
		{
			get { return GdmlNode as WorkpieceShape; }
		}

		public override IList<TN> Children
		{
			get { return new List<TN>(); }
		}

		internal override void Accept(TNVisitorBase visitor)
		{
			visitor.VisitWorkpieceShape(this);
		}
	}
}
