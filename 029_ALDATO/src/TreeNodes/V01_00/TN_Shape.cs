/*
 * Wraps a gdml Shape as a tree node that reports no children and dispatches visitors to
 * VisitShape.
 */
using System.Collections.Generic;
using ALDATO.Visitors;
using gdml.Nodes.V01_00;
using ALDATO.Design;
using ALDATO.Properties;

namespace ALDATO.TreeNodes.V01_00
{
	internal class TN_Shape : TN__Shape
	{
		/// <summary>
		/// 建構式
		/// </summary>
		protected TN_Shape(Shape gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
    {
    }
    internal Shape Shape
    {
      get { return GdmlNode as Shape; }
    }
    /// <summary>
    /// Returns a new empty list on each call, so adding to it has no effect.
    /// </summary>
    public override IList<TN> Children
    {
      get { return new List<TN>(); }
    }

    internal override void Accept(TNVisitorBase visitor)
    {
      visitor.VisitShape(this);
    }
  }

}
