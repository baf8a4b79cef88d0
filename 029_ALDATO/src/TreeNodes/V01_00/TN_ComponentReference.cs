// ReSharper disable IdentifierTypo

namespace ALDATO.TreeNodes.V01_00
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Linq;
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
    /// A reference to a component. In the 3D model it becomes a group.
    /// </summary>
    internal class TN_ComponentReference : TN__Node, IMachineNode
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TN_ComponentReference"/> class.
        /// </summary>
        /// <param name="gdmlNode">The GDML node.</param>
        /// <param name="parentTreeNode">The parent tree node.</param>
        protected TN_ComponentReference(Gdml.V01_00.ComponentReference gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
            // Make sure that the properties are not just null.
            if (ComponentReference.ReferencedComponent == null)
                ComponentReference.ReferencedComponent = "";
            // Null is replaced with an empty string, so code reading these properties never gets
            // null.
            if (ComponentReference.ReferencedFile == null)
                ComponentReference.ReferencedFile = "";

        }

        #region Properties

        /// <summary>
        /// Gets the generic GDML node object.
        /// </summary>
        /// <value>The component reference.</value>
        internal Gdml.V01_00.ComponentReference ComponentReference { get { return GdmlNode as Gdml.V01_00.ComponentReference; } }

        #endregion

        #region Children

        /// <summary>
        /// Gets the node's children.
        /// </summary>
        /// <value>The children.</value>
        public override IList<TN> Children
        {
            get
            {
                var result = new List<TN>();

                // Add machine component.
                if (ComponentReference.MachineComponent != null)
                    result.Add(Create(ComponentReference.MachineComponent.Child as __Node, this, View));

                return result;
            }
        }

        /// <summary>
        /// Invalidates this instance.
        /// </summary>
        public override void Invalidate()
        {
            base.Invalidate();
            // Render Root prevents any calls to its Invalidate function.
            RenderRoot.DisableRedraw();
            try
            {

                InvalidateAllChildren(this);
            }
            finally
            {
                RenderRoot.EnableRedraw();
            }
        }

        /// <summary>
        /// Invalidates every descendant. The walk does not go below a nested reference, because
        /// that reference's own Invalidate already handles its subtree.
        /// </summary>
        private void InvalidateAllChildren(TN tn)
        {
            foreach (var child in tn.Children)
            {
                child.Invalidate();
                if (!(child is TN_ComponentReference))
                    InvalidateAllChildren(child);
            }
        }
        #endregion

        #region IInsertable implementation


        /// <summary>
        /// Determines whether the specified type is insertable to this node.
        /// </summary>
        /// <param name="type">The type of the node to be inserted.</param>
        /// <param name="maxCount">The maximum number of siblings of this type.</param>
        /// <param name="asReplacement">if set to <c>true</c> the node will be inserted as a replacement for this node. Otherwise it will be inserted after this node as sibling.</param>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            // Returns true with maxCount 0, while InsertItem and AddChild below always return
            // null, so no child can actually be added.
            asReplacement = false;
            maxCount = 0;
            return true;
        }
        #endregion


        #region Properties

        /// <summary>
        /// Gets or sets the identifier of the component-reference.This GUID can be used to query the appropriate component-structure from outside the controller.
        /// </summary>
        /// <value>The identifier.</value>
        [Category("ComponentReference")]
        public string ID
        {
            get { return ComponentReference.Id; }
            // Only the configuration panel is refreshed. The change does not mark the document
            // modified and records no undo entry.
            set { ComponentReference.Id = value; Program.AddUpdateActions(UpdateActions.ConfigurationPanel); }
        }
        #endregion


        #region User Interface

        /// <summary>
        /// Collects the items that can be inserted as child items.
        /// </summary>
        /// <param name="popInsertItems">The context menu that holds the insert sub-menus. Add your instert items to the sub-menu that correspond to their type (Common, Operation, Position, View).</param>
        /// <param name="tbm">The controller's toolbar manager.</param>
        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
        }
        #endregion

        #region ISupportsChildren implementation

        /// <summary>
        /// Inserts the new item below the specified node.
        /// </summary>
        /// <param name="type">The type of the node to be inserted.</param>
        internal override TN InsertItem(Type type)
        {
            return null;
        }

        /// <summary>
        /// Adds a child node at the end of the node's children.
        /// </summary>
        /// <param name="child">The child.</param>
        internal override TN AddChild(__Node child)
        {
            return null;
        }

        /// <summary>
        /// Inserts a child before the specified node in the node's children.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="type">The type of the node to be inserted.</param>
        /// <param name="child">The object to insert.</param>
        internal override TN AddChild(int index, Type type, __Node child)
        {
            return null;
        }

        /// <summary>
        /// Removes a specific child item from the node's children.
        /// </summary>
        /// <param name="child">The object to remove from the node's children.</param>
        internal override TN RemoveChild(__Node child)
        {
            return null;
        }

        /// <summary>
        /// Determines the index of a specific node item in the node's children.
        /// </summary>
        /// <param name="child">The object to locate in the node's children.</param>
        internal override int IndexOf(__Node child)
        {
            return -1;
        }
        #endregion

        #region IConstraint implementation



        /// <summary>
        /// Gets the type of the machine node equivalent of this node.
        /// </summary>
        /// <value>The type of the machine node equivalent of this node.</value>
        public override Type MachineNodeType { get { return typeof(MachineNodeGroup); } }
        #endregion


        #region Visitable

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitComponentReference(this);
        }
        #endregion



    }
}
