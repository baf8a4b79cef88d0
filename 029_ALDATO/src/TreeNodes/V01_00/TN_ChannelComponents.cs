/*
 * Groups a channel's components under one tree node that wraps the same Channel object as its
 * parent TN_Channel. Its children are one node per component. Inserts and removals edit the
 * channel's Components list and record undo entries. When the last component is removed, the owner
 * is notified on the parent's data node, since TN_Channel.Children leaves this group out when the
 * list is empty.
 */
using gdml.Nodes;
using System.Collections.Generic;

namespace ALDATO.TreeNodes.V01_00
{
    internal class TN_ChannelComponents : TN
    {
        protected TN_ChannelComponents(gdml.Nodes.V01_00.Channel gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
            // Assigns rather than adds, so this node gets only View and Edit.
            this.Permissions = TNPermissions.View | TNPermissions.Edit;
        }

        internal gdml.Nodes.V01_00.Channel Channel => GdmlNode as gdml.Nodes.V01_00.Channel;

        #region TN overrides

        public override IList<TN> Children
        {
            get
            {
                IList<TN> children = new List<TN>();

                foreach(gdml.Nodes.V01_00.Component c in this.Channel.Components)
                    children.Add(TN.Create(c, this, this.View));

                return children;
            }
        }

        /// <summary>
        /// The name always comes from the resources, and the setter discards any value, so a rename
        /// has no effect.
        /// </summary>
        public override string nc_NodeName
        {
            get { return Properties.Resources.TN_ChannelComponents; }
            set { }
        }

        public override System.Drawing.Image nc_NodeIcon => Properties.Resources.TN_ChannelComponents16;

        internal override void FillContextMenu(Infragistics.Win.UltraWinToolbars.PopupMenuTool contextMenu, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);
        }

        protected override void CollectInsertableItems(Infragistics.Win.UltraWinToolbars.PopupMenuTool popInsertItems, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
            popInsertItems.Tools.Add(GetItemForType(typeof(gdml.Nodes.V01_00.Component), tbm));
        }

        /// <summary>
        /// Only Component and its subclasses are accepted, with no upper count.
        /// </summary>
        public override bool IsInsertable(System.Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;
            if (typeof(gdml.Nodes.V01_00.Component).IsAssignableFrom(type))
            {
                maxCount = int.MaxValue;
                return true;
            }

            maxCount = 0;
            return false;
        }

        /// <summary>
        /// The component is built with its parameterless constructor and appended at the end.
        /// </summary>
        internal override TN InsertItem(System.Type type)
        {
            if (typeof(gdml.Nodes.V01_00.Component).IsAssignableFrom(type))
            {
                gdml.Nodes.V01_00.Component toAdd = System.Activator.CreateInstance(type) as gdml.Nodes.V01_00.Component;
                return this.AddChild(this.Channel.Components.Count, type, toAdd);
            }

            return null;
        }

        internal override TN AddChild(gdml.Nodes.__Node child)
        {
            return this.AddChild(this.Channel.Components.Count, child.GetType(), child);
        }

        /// <summary>
        /// Index -1 or a non-component type leaves the data unchanged, but a tree node is still
        /// created for the child. Otherwise the index is clamped, so 7 with 2 components becomes 2.
        /// The undo entry is recorded before the insert.
        /// </summary>
        internal override TN AddChild(int index, System.Type type, gdml.Nodes.__Node child)
        {
            if (index != -1) //Not add
            {
                if (typeof(gdml.Nodes.V01_00.Component).IsAssignableFrom(type))
                {
                    index = System.Math.Min(index, this.Channel.Components.Count);

                    UndoStack.RecordNodeAdded(Owner, index, typeof(gdml.Nodes.V01_00._Node), Channel, child);

                    this.Channel.Components.Insert(index, child as gdml.Nodes.V01_00.Component);
                }
            }

            return TN.Create(child, this, this.View);
        }

        /// <summary>
        /// Returns the position in Components, or Count when the component is absent, and -1 for
        /// any other type.
        /// </summary>
        internal override int IndexOf(gdml.Nodes.__Node child)
        {
            int index = 0;

            if (child is gdml.Nodes.V01_00.Component)
            {
                int tempIndex = this.Channel.Components.IndexOf(child as gdml.Nodes.V01_00.Component);
                index += (tempIndex == -1 ? this.Channel.Components.Count : tempIndex);

                return index;
            }

            return -1;
        }

        /// <summary>
        /// The undo entry keeps the old index, and the removal is then applied to the channel's
        /// list.
        /// </summary>
        internal override TN RemoveChild(gdml.Nodes.__Node child)
        {
            if (child is gdml.Nodes.V01_00.Component)
            {
                int index = this.Channel.Components.IndexOf(child as gdml.Nodes.V01_00.Component);
                if (index != -1)
                {
                    UndoStack.RecordNodeRemoved(Owner, index, typeof(gdml.Nodes.V01_00.Component), Channel, child);

                    this.Channel.Components.RemoveAt(index);

                    // Triggers only when the list has just become empty, when the parent's
                    // children change shape.
                    if (this.Channel.Components.Count == 0)
                        Owner.OnStructureChanged(this.ParentTreeNode.GdmlNode);
                }
            }

            return base.RemoveChild(child);
        }

        internal override void Accept(Visitors.TNVisitorBase visitor)
        {
            visitor.VisitChannelComponents(this);
        }
        #endregion
    }
}
