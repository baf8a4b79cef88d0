namespace ALDATO.TreeNodes.V01_00
{
	using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Linq.Expressions;
    using System.Drawing.Design;
    using System.Diagnostics.CodeAnalysis;
	using BrateTor.SimNCApiBasics;
	using BrateTor.SimNCMachineApi;
	using gdml;
	using gdml.Design;
	using gdml.Nodes;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinExplorerBar;
	using ALDATO;
    using ALDATO.API;
	using ALDATO.Design;
	using ALDATO.Localization;
    using ALDATO.Properties;
	using ALDATO.Visitors;
	using Gdml = gdml.Nodes;

    /// <summary>
    /// Tree node for a cutter shape. It has no children of its own.
    /// </summary>
    public class TN_CutterShape : TN__CutterShape
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TN_CutterShape"/> class.
        /// </summary>
        /// <param name="gdmlNode">The GDML node.</param>
        /// <param name="parentTreeNode">The parent tree node.</param>
        protected TN_CutterShape(Gdml.V01_00.CutterShape gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the generic GDML node object.
        /// </summary>
        /// <value>The cutter shape.</value>
        internal Gdml.V01_00.CutterShape CutterShape { get { return GdmlNode as Gdml.V01_00.CutterShape; } }

        #endregion

        #region Children

        /// <summary>
        /// Gets the node's children.
        /// </summary>
        /// <value>The children.</value>
        public override IList<TN> Children
        {
            // Always a new, empty list, so the shape has no child nodes in the tree.
            get
            {
                var result = new List<TN>();

                return result;
            }
        }
        #endregion

        #region Visitable

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        internal override void Accept(TNVisitorBase visitor)
        {
            // Passes this node to the visitor's cutter-shape handler.
            visitor.VisitCutterShape(this);
        }
        #endregion
    }
}
