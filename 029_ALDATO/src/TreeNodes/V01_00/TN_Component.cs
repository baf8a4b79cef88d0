/*
 * Shows a single Component as a leaf tree node. It has no children, and every insert, add and
 * remove returns null. Its display name is the component's ChannelComponentName, and renaming the
 * node in the tree goes through that property, so the change is recorded for undo and the owner is
 * notified. ComponentName is a separate editable property that also records undo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace ALDATO.TreeNodes.V01_00
{
    internal class TN_Component : TN
    {
        /// <summary>
        /// Each instance starts with the Component type's icon, which NodeIcon can replace.
        /// </summary>
        private System.Drawing.Image nodeIcon = TN.GetImageForType(typeof(gdml.Nodes.V01_00.Component), false, false, false);

        protected TN_Component(gdml.Nodes.V01_00.Component gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
            // Adds every permission to whatever the base constructor set.
            this.Permissions |= TNPermissions.All;
        }

        internal gdml.Nodes.V01_00.Component Component => GdmlNode as gdml.Nodes.V01_00.Component;

        #region TN overrides

        public override IList<TN> Children
        {
            get
            {
                return new List<TN>();
            }
        }

        public System.Drawing.Image NodeIcon
        {
            set
            {
                this.nodeIcon = value;
            }
        }

        public override System.Drawing.Image nc_NodeIcon
        {
            get
            {
                return this.nodeIcon;
            }
        }

        /// <summary>
        /// The setter goes through ChannelComponentName, so the undo entry is recorded before
        /// OnNodesChanged refreshes the tree.
        /// </summary>
        public override string nc_NodeName
        {
            get { return this.ChannelComponentName; }
            set
            {
                this.ChannelComponentName = value;

                Owner.OnNodesChanged(Component);
            }
        }

        protected override void CollectInsertableItems(Infragistics.Win.UltraWinToolbars.PopupMenuTool popInsertItems, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
        }

        internal override void FillContextMenu(Infragistics.Win.UltraWinToolbars.PopupMenuTool contextMenu, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);
        }

        /// <summary>
        /// Reports true for any type but with maxCount 0. InsertItem and AddChild still return null
        /// whatever the type.
        /// </summary>
        public override bool IsInsertable(System.Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;
            maxCount = 0;
            return true;
        }

        internal override TN InsertItem(System.Type type)
        {
            return null;
        }

        internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child)
        {
            return null;
        }

        internal override TN AddChild(gdml.Nodes.__Node child)
        {
            return null;
        }

        internal override TN RemoveChild(gdml.Nodes.__Node child)
        {
            return null;
        }

        internal override int IndexOf(gdml.Nodes.__Node child)
        {
            return -1;
        }

        internal override void Accept(Visitors.TNVisitorBase visitor)
        {
            visitor.VisitComponent(this);
        }
        #endregion

        /// <summary>
        /// Writes the value into the data node and records the old and new values for undo.
        /// </summary>
        [Editor(typeof(ALDATO.Design.ComponentNameEditor<gdml.Nodes.V01_00._Component>), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("CAT_Component")]
        public string ComponentName
        {
            get { return Component.ComponentName; }
            set
            {
                string orig = Component.ComponentName;
                this.Component.ComponentName = value;

                UndoStack.RecordPropertyChanged(Owner, this, "ComponentName", orig, value);
            }
        }

        /// <summary>
        /// Same value that the tree shows as the node name.
        /// </summary>
        [Category("CAT_Component")]
        public string ChannelComponentName
        {
            get { return Component.ChannelComponentName; }
            set
            {
                string orig = Component.ChannelComponentName;
                this.Component.ChannelComponentName = value;

                UndoStack.RecordPropertyChanged(Owner, this, "ChannelComponentName", orig, value);
            }
        }
    }
}
