namespace ALDATO.TreeNodes.V01_00
using Resources = ALDATO.Properties.Resources;
{
using Resources = ALDATO.Properties.Resources;
	using System;
using Resources = ALDATO.Properties.Resources;
	using System.ComponentModel;
using Resources = ALDATO.Properties.Resources;
	using System.Collections.Generic;
using Resources = ALDATO.Properties.Resources;
	using System.Collections.ObjectModel;
using Resources = ALDATO.Properties.Resources;
    using System.Windows.Forms;
using Resources = ALDATO.Properties.Resources;
    using System.Linq.Expressions;
using Resources = ALDATO.Properties.Resources;
    using System.Drawing.Design;
using Resources = ALDATO.Properties.Resources;
    using System.Drawing;
using Resources = ALDATO.Properties.Resources;
	using Infragistics.Win.UltraWinToolbars;
using Resources = ALDATO.Properties.Resources;
	using gdml;
using Resources = ALDATO.Properties.Resources;
	using gdml.Design;
using Resources = ALDATO.Properties.Resources;
	using gdml.Nodes;
using Resources = ALDATO.Properties.Resources;
	using ALDATO;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.Localization;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.Design;
using Resources = ALDATO.Properties.Resources;
	using ALDATO.Visitors;
using Resources = ALDATO.Properties.Resources;
    using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;
    using Gdml = gdml.Nodes;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
    /// <summary>
using Resources = ALDATO.Properties.Resources;
    /// An empty NodeNameProperty means no property supplies the node's display name.
using Resources = ALDATO.Properties.Resources;
    /// </summary>
using Resources = ALDATO.Properties.Resources;
    [NodeNameProperty("")]
using Resources = ALDATO.Properties.Resources;
    internal class TN_ControllerDefinition : TN
using Resources = ALDATO.Properties.Resources;
    {
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Construction
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Initializes a new instance of the <see cref="TN_ControllerDefinition"/> class.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="gdmlNode">The gdml node.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="parentTreeNode">The parent tree node.</param>
using Resources = ALDATO.Properties.Resources;
        protected TN_ControllerDefinition(Gdml.V01_00.ControllerDefinition gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // The default icon from the base class is kept here, because the override below
using Resources = ALDATO.Properties.Resources;
            // returns this field.
using Resources = ALDATO.Properties.Resources;
            nodeIcon = base.nc_NodeIcon;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Called when owner changes, before the change.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        protected override void OnBeforeOwnerChanged()
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            base.OnBeforeOwnerChanged();
using Resources = ALDATO.Properties.Resources;
            // Unsubscribes before the owner changes and subscribes again after it, so only one
using Resources = ALDATO.Properties.Resources;
            // owner's event reaches this node.
using Resources = ALDATO.Properties.Resources;
            if (Owner != null)
using Resources = ALDATO.Properties.Resources;
                Owner.VerificationStateChanged -= Owner_VerificationStateChanged;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Called when owner changes, after the change.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        protected override void OnAfterOwnerChanged()
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            base.OnAfterOwnerChanged();
using Resources = ALDATO.Properties.Resources;
            if (Owner != null)
using Resources = ALDATO.Properties.Resources;
                Owner.VerificationStateChanged += Owner_VerificationStateChanged;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Handles the VerificationStateChanged event of Owner.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="sender">The source of the event.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
using Resources = ALDATO.Properties.Resources;
        private void Owner_VerificationStateChanged(object sender, EventArgs e)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            // Switches the icon to match the verification result. An unknown state falls back to
using Resources = ALDATO.Properties.Resources;
            // the default icon.
using Resources = ALDATO.Properties.Resources;
            switch (Owner.VerificationState)
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                case VerificationState.Unknown:
using Resources = ALDATO.Properties.Resources;
                    nodeIcon = base.nc_NodeIcon;
using Resources = ALDATO.Properties.Resources;
                    break;
using Resources = ALDATO.Properties.Resources;
                case VerificationState.Ok:
using Resources = ALDATO.Properties.Resources;
                    nodeIcon = Resources.VerifyControllerOk16;
using Resources = ALDATO.Properties.Resources;
                    break;
using Resources = ALDATO.Properties.Resources;
                case VerificationState.Errors:
using Resources = ALDATO.Properties.Resources;
                    nodeIcon = Resources.VerifyControllerError16;
using Resources = ALDATO.Properties.Resources;
                    break;
using Resources = ALDATO.Properties.Resources;
                case VerificationState.Warnings:
using Resources = ALDATO.Properties.Resources;
                    nodeIcon = Resources.VerifyControllerWarning16;
using Resources = ALDATO.Properties.Resources;
                    break;
using Resources = ALDATO.Properties.Resources;
                default:
using Resources = ALDATO.Properties.Resources;
                    break;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
            // The tree is notified so it picks up the new icon.
using Resources = ALDATO.Properties.Resources;
            Owner.OnNodesChanged(GdmlNode);
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets the node icon.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The node icon.</value>
using Resources = ALDATO.Properties.Resources;
        public override System.Drawing.Image nc_NodeIcon
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get { return nodeIcon; }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// The nodeIcon
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        private Image nodeIcon;
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Properties
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets the generic GDML node object.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The controller definition.</value>
using Resources = ALDATO.Properties.Resources;
        internal Gdml.V01_00.ControllerDefinition ControllerDefinition { get { return GdmlNode as Gdml.V01_00.ControllerDefinition; } }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Children
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets the node's children.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The children.</value>
using Resources = ALDATO.Properties.Resources;
        public override IList<TN> Children
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                var result = new List<TN>();
using Resources = ALDATO.Properties.Resources;
                return result;
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region User Interface
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets or sets the name.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The name.</value>
using Resources = ALDATO.Properties.Resources;
        [Category("CAT_Common")]
using Resources = ALDATO.Properties.Resources;
        public string Name
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get { return ControllerDefinition.NodeName; }
using Resources = ALDATO.Properties.Resources;
            set
using Resources = ALDATO.Properties.Resources;
            {
using Resources = ALDATO.Properties.Resources;
                string old = ControllerDefinition.NodeName;
using Resources = ALDATO.Properties.Resources;
                ControllerDefinition.NodeName = value;
using Resources = ALDATO.Properties.Resources;
                Owner.OnNodesChanged(ControllerDefinition);
using Resources = ALDATO.Properties.Resources;
                Program.AddUpdateActions(UpdateActions.DocumentModified);
using Resources = ALDATO.Properties.Resources;
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => Name), old, value);
using Resources = ALDATO.Properties.Resources;
            }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Gets the annotations.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <value>The annotations.</value>
using Resources = ALDATO.Properties.Resources;
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Gdml.V01_00.Annotation>), typeof(UITypeEditor))]
using Resources = ALDATO.Properties.Resources;
        [Category("CAT_Common")]
using Resources = ALDATO.Properties.Resources;
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Gdml.V01_00.Annotation>))]
using Resources = ALDATO.Properties.Resources;
        public ObservableCollection<Gdml.V01_00.Annotation> Annotations
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            get { return ControllerDefinition.Annotations; }
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Collects the items that can be inserted as child items.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="popInsertItems">The context menu that holds the insert sub-menus. Add your instert items to the sub-menu that correspond to their type (Common, Operation, Position, View)./param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="tbm">The controller's toolbar manager.</param>
using Resources = ALDATO.Properties.Resources;
        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Fills the context menu with items.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="contextMenu">The context menu.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="tbm">The controller's toolbar manager.</param>
using Resources = ALDATO.Properties.Resources;
        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            base.FillContextMenu(contextMenu, tbm);
using Resources = ALDATO.Properties.Resources;
            ButtonTool btn = Program.GetButton<ButtonTool>(NameResolver.NameOf(() => Resources.BTN_AddChildItem), tbm);
using Resources = ALDATO.Properties.Resources;
            // The add-child button goes first in the menu. The item it pushes to index 1 starts a
using Resources = ALDATO.Properties.Resources;
            // new group, which draws a separator after the button.
using Resources = ALDATO.Properties.Resources;
            var addChildIndex = contextMenu.Tools.InsertTool(0, NameResolver.NameOf(() => Resources.BTN_AddChildItem));
using Resources = ALDATO.Properties.Resources;
            contextMenu.Tools[1].InstanceProps.IsFirstInGroup = true;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region IInsertable implementation
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Determines whether the specified type is insertable below or instead this node.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="type">The type of the node to be inserted.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="maxCount">The maximum number of siblings of this type.</param>
using Resources = ALDATO.Properties.Resources;
        /// <param name="asReplacement">if set to <c>true</c> the node will be inserted as a replacement for this node. Otherwise it will be inserted after this node as sibling.</param>
using Resources = ALDATO.Properties.Resources;
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            maxCount = 0;
using Resources = ALDATO.Properties.Resources;
            asReplacement = false;
using Resources = ALDATO.Properties.Resources;
            return false;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Inserts the new item below the specified node.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="type">The type of the node to be inserted.</param>
using Resources = ALDATO.Properties.Resources;
        internal override TN InsertItem(Type type)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            return null;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region ISupportsChildren implementation
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Adds a child node at the end of the node's children.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="child">The child.</param>
using Resources = ALDATO.Properties.Resources;
        internal override TN AddChild(__Node child)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            return null;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Determines the index of a specific node item in the node's children.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="child">The object to locate in the node's children.</param>
using Resources = ALDATO.Properties.Resources;
        internal override int IndexOf(__Node child)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            return -1;
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        #region Visitable
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
        /// <summary>
using Resources = ALDATO.Properties.Resources;
        /// Accepts the specified visitor.
using Resources = ALDATO.Properties.Resources;
        /// </summary>
using Resources = ALDATO.Properties.Resources;
        /// <param name="visitor">The visitor.</param>
using Resources = ALDATO.Properties.Resources;
        internal override void Accept(TNVisitorBase visitor)
using Resources = ALDATO.Properties.Resources;
        {
using Resources = ALDATO.Properties.Resources;
            visitor.VisitControllerDefinition(this);
using Resources = ALDATO.Properties.Resources;
        }
using Resources = ALDATO.Properties.Resources;
        #endregion
using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;

using Resources = ALDATO.Properties.Resources;
    }
using Resources = ALDATO.Properties.Resources;
}
using Resources = ALDATO.Properties.Resources;
