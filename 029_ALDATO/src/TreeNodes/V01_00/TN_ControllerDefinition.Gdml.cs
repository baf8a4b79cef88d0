namespace ALDATO.TreeNodes.V01_00
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
    using System.Windows.Forms;
    using System.Linq.Expressions;
    using System.Drawing.Design;
    using System.Drawing;
	using Infragistics.Win.UltraWinToolbars;
	using gdml;
	using gdml.Design;
	using gdml.Nodes;
	using ALDATO;
	using ALDATO.Localization;
	using ALDATO.Design;
	using ALDATO.Visitors;
    using ALDATO.Properties;
    using Resources = ALDATO.Properties.Resources;
    using Gdml = gdml.Nodes;

    /// <summary>
    /// An empty NodeNameProperty means no property supplies the node's display name.
    /// </summary>
    [NodeNameProperty("")]
    internal class TN_ControllerDefinition : TN
    {

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="TN_ControllerDefinition"/> class.
        /// </summary>
        /// <param name="gdmlNode">The gdml node.</param>
        /// <param name="parentTreeNode">The parent tree node.</param>
        protected TN_ControllerDefinition(Gdml.V01_00.ControllerDefinition gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
            // The default icon from the base class is kept here, because the override below
            // returns this field.
            nodeIcon = base.nc_NodeIcon;
        }

        /// <summary>
        /// Called when owner changes, before the change.
        /// </summary>
        protected override void OnBeforeOwnerChanged()
        {
            base.OnBeforeOwnerChanged();
            // Unsubscribes before the owner changes and subscribes again after it, so only one
            // owner's event reaches this node.
            if (Owner != null)
                Owner.VerificationStateChanged -= Owner_VerificationStateChanged;
        }

        /// <summary>
        /// Called when owner changes, after the change.
        /// </summary>
        protected override void OnAfterOwnerChanged()
        {
            base.OnAfterOwnerChanged();
            if (Owner != null)
                Owner.VerificationStateChanged += Owner_VerificationStateChanged;
        }

        /// <summary>
        /// Handles the VerificationStateChanged event of Owner.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Owner_VerificationStateChanged(object sender, EventArgs e)
        {
            // Switches the icon to match the verification result. An unknown state falls back to
            // the default icon.
            switch (Owner.VerificationState)
            {
                case VerificationState.Unknown:
                    nodeIcon = base.nc_NodeIcon;
                    break;
                case VerificationState.Ok:
                    nodeIcon = Resources.VerifyControllerOk16;
                    break;
                case VerificationState.Errors:
                    nodeIcon = Resources.VerifyControllerError16;
                    break;
                case VerificationState.Warnings:
                    nodeIcon = Resources.VerifyControllerWarning16;
                    break;
                default:
                    break;
            }
            // The tree is notified so it picks up the new icon.
            Owner.OnNodesChanged(GdmlNode);
        }

        /// <summary>
        /// Gets the node icon.
        /// </summary>
        /// <value>The node icon.</value>
        public override System.Drawing.Image nc_NodeIcon
        {
            get { return nodeIcon; }
        }

        /// <summary>
        /// The nodeIcon
        /// </summary>
        private Image nodeIcon;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the generic GDML node object.
        /// </summary>
        /// <value>The controller definition.</value>
        internal Gdml.V01_00.ControllerDefinition ControllerDefinition { get { return GdmlNode as Gdml.V01_00.ControllerDefinition; } }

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
                return new List<TN>();
            }
        }

        #region User Interface

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        [Category("CAT_Common")]
        public string Name
        {
            get { return ControllerDefinition.NodeName; }
            set
            {
                string old = ControllerDefinition.NodeName;
                ControllerDefinition.NodeName = value;
                Owner.OnNodesChanged(ControllerDefinition);
                Program.AddUpdateActions(UpdateActions.DocumentModified);
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => Name), old, value);
            }
        }

        /// <summary>
        /// Gets the annotations.
        /// </summary>
        /// <value>The annotations.</value>
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Gdml.V01_00.Annotation>), typeof(UITypeEditor))]
        [Category("CAT_Common")]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Gdml.V01_00.Annotation>))]
        public ObservableCollection<Gdml.V01_00.Annotation> Annotations
        {
            get { return ControllerDefinition.Annotations; }
        }
        #endregion


        /// <summary>
        /// Collects the items that can be inserted as child items.
        /// </summary>
        /// <param name="popInsertItems">The context menu that holds the insert sub-menus. Add your instert items to the sub-menu that correspond to their type (Common, Operation, Position, View)./param>
        /// <param name="tbm">The controller's toolbar manager.</param>
        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
        }

        /// <summary>
        /// Fills the context menu with items.
        /// </summary>
        /// <param name="contextMenu">The context menu.</param>
        /// <param name="tbm">The controller's toolbar manager.</param>
        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);
            ButtonTool btn = Program.GetButton<ButtonTool>(NameResolver.NameOf(() => Resources.BTN_AddChildItem), tbm);
            // The add-child button goes first in the menu. The item it pushes to index 1 starts a
            // new group, which draws a separator after the button.
            var addChildIndex = contextMenu.Tools.InsertTool(0, NameResolver.NameOf(() => Resources.BTN_AddChildItem));
            contextMenu.Tools[1].InstanceProps.IsFirstInGroup = true;
        }

        #endregion

        #region IInsertable implementation

        /// <summary>
        /// Determines whether the specified type is insertable below or instead this node.
        /// </summary>
        /// <param name="type">The type of the node to be inserted.</param>
        /// <param name="maxCount">The maximum number of siblings of this type.</param>
        /// <param name="asReplacement">if set to <c>true</c> the node will be inserted as a replacement for this node. Otherwise it will be inserted after this node as sibling.</param>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            maxCount = 0;
            asReplacement = false;
            return false;
        }

        /// <summary>
        /// Inserts the new item below the specified node.
        /// </summary>
        /// <param name="type">The type of the node to be inserted.</param>
        internal override TN InsertItem(Type type)
        {
            return null;
        }

        #endregion


        #region ISupportsChildren implementation

        /// <summary>
        /// Adds a child node at the end of the node's children.
        /// </summary>
        /// <param name="child">The child.</param>
        internal override TN AddChild(__Node child)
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

        #region Visitable

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitControllerDefinition(this);
        }
        #endregion


    }
}
