namespace ALDATO.TreeNodes.V01_00
{
	using System;
	using System.ComponentModel;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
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
    /// Tree node for a component. The NodeNameProperty attribute names ComponentName as the
    /// property that supplies the node's display name, not NodeName.
    /// </summary>
    [NodeNameProperty("ComponentName")]
    public class TN__Component : TN
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TN__Component"/> class.
        /// </summary>
        /// <param name="gdmlNode">The GDML node.</param>
        /// <param name="parentTreeNode">The parent tree node.</param>
        protected TN__Component(Gdml.V01_00._Component gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
        }

        #region Properties

        /// <summary>
        /// Gets the generic GDML node object.
        /// </summary>
        /// <value>The generic GDML node.</value>
        internal Gdml.V01_00._Component _Component { get { return GdmlNode as Gdml.V01_00._Component; } }

        #endregion

        #region Children

        /// <summary>
        /// Gets the node's children.
        /// </summary>
        /// <value>The children.</value>
        public override IList<TN> Children
        {
            // A component shows no children in the tree, so every call returns a new, empty list.
            get
            {
                var result = new List<TN>();

                return result;
            }
        }
        #endregion

        #region User Interface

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
            // No entries of its own are added, so the context menu holds only what the base class
            // provides.
            base.FillContextMenu(contextMenu, tbm);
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
            // Nothing may ever be inserted below or in place of a component, so both out values
            // are reset to their neutral values.
            maxCount = 0;
            asReplacement = false;
            return false;
        }
        internal override TN InsertItem(Type type) { return null; }
        internal override TN AddChild(__Node child) { return null; }
        internal override int IndexOf(__Node child) { return -1; }

        #endregion

        #region Visitable

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        internal override void Accept(TNVisitorBase visitor)
        {
            // Double dispatch: the visitor picks its handler by this node's type.
            visitor.Visit_Component(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the name of the node.
        /// </summary>
        /// <value>The name of the node.</value>
        [Category("CAT_Component")]
        public string NodeName
        {
            get { return _Component.NodeName; }
            set
            {
                // The old value is read before the write so the undo stack can restore it.
                string old = _Component.NodeName;
                _Component.NodeName = value;
                // The tree is told about the change because the node name is what it displays.
                Owner.OnNodesChanged(_Component);
                // Marks the document as modified and refreshes the property grid and the
                // configuration panel.
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                // The undo entry is recorded last, after the model already holds the new value.
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => NodeName), old, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the component.
        /// </summary>
        /// <value>The name of the component.</value>
        [Category("CAT_Component")]
        public string ComponentName
        {
            get { return _Component.ComponentName; }
            set
            {
                // Unlike NodeName, this setter does not call OnNodesChanged, so the tree text is
                // not refreshed from here.
                string old = _Component.ComponentName;
                _Component.ComponentName = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                UndoStack.RecordPropertyChanged(Owner, this, NameResolver.NameOf(() => ComponentName), old, value);
            }
        }

        /// <summary>
        /// Gets or sets the accesses.
        /// </summary>
        /// <value>The accesses.</value>
        [Category("CAT_Component")]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Gdml.V01_00.Access>))]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Gdml.V01_00.Access>), typeof(UITypeEditor))]
        public ObservableCollection<Gdml.V01_00.Access> Accesses
        {
            // The live collection of the GDML node is returned, so edits made in the collection
            // editor go straight into the model without an undo entry.
            get { return _Component.Accesses; }
        }
        #endregion

        #region Serial Editing

        /// <summary>
        /// Gets the serial edit property names.
        /// </summary>
        /// <param name="list">The list of property bindings.</param>
        public override void GetSerialEditPropertyNames(List<_SEPD> list)
        {
            // The base entries come first, and these two name properties are appended after them.
            base.GetSerialEditPropertyNames(list);
            list.Add(new SEPD<TN__Component, string>(ALDATO.Properties.Resources.CAT_Component, NameResolver.NameOf(() => _Component.NodeName), ALDATO.Properties.Resources.DN_TN__Component_NodeName));
            list.Add(new SEPD<TN__Component, string>(ALDATO.Properties.Resources.CAT_Component, NameResolver.NameOf(() => _Component.ComponentName), ALDATO.Properties.Resources.DN_TN__Component_ComponentName));
        }
        #endregion
    }
}
