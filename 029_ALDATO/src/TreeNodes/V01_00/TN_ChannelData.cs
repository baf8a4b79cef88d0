/*
 * Shows a ChannelData container as a tree node whose children are one node per Channel, in list
 * order. Channels are inserted and removed through the same undo-recorded pattern as the other
 * container nodes, with no limit on count. The node's name is fixed by the type given in its
 * attribute.
 */
using System;
using System.Collections.Generic;

namespace ALDATO.TreeNodes.V01_00
{
    [Design.FixedNodeName(typeof(gdml.Nodes.V01_00.ChannelData))]
    internal class TN_ChannelData : TN
    {
        protected TN_ChannelData(gdml.Nodes.V01_00.ChannelData gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        internal gdml.Nodes.V01_00.ChannelData ChannelData => GdmlNode as gdml.Nodes.V01_00.ChannelData;

        #region TN overrides

        /// <summary>
        /// The list is rebuilt on every read, so it always reflects the current Channels list.
        /// </summary>
        public override IList<TN> Children
        {
            get
            {
                IList<TN> children = new List<TN>();

                foreach (gdml.Nodes.V01_00.Channel c in this.ChannelData.Channels)
                    children.Add(TN.Create(c, this, this.View));

                return children;
            }
        }

        protected override void CollectInsertableItems(Infragistics.Win.UltraWinToolbars.PopupMenuTool popInsertItems, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
            popInsertItems.Tools.Add(GetItemForType(typeof(gdml.Nodes.V01_00.Channel), tbm));
        }

        internal override void FillContextMenu(Infragistics.Win.UltraWinToolbars.PopupMenuTool contextMenu, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);
        }

        /// <summary>
        /// Only Channel and its subclasses are insertable, with no upper count.
        /// </summary>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;
            if (typeof(gdml.Nodes.V01_00.Channel).IsAssignableFrom(type))
            {
                maxCount = int.MaxValue;
                return true;
            }

            maxCount = 0;
            return false;
        }

        /// <summary>
        /// The channel is created with its parameterless constructor and appended at the end.
        /// </summary>
        internal override TN InsertItem(Type type)
        {
            if (typeof(gdml.Nodes.V01_00.Channel).IsAssignableFrom(type))
            {
                gdml.Nodes.V01_00.Channel toAdd = Activator.CreateInstance(type) as gdml.Nodes.V01_00.Channel;
                return this.AddChild(this.ChannelData.Channels.Count, type, toAdd);
            }

            return null;
        }

        internal override TN AddChild(gdml.Nodes.__Node child)
        {
            return this.AddChild(this.ChannelData.Channels.Count, child.GetType(), child);
        }

        /// <summary>
        /// Index -1 skips the data change. A larger index is clamped to the list size, so 5 with 2
        /// channels becomes 2. The undo entry is recorded before the insert, and the base call
        /// always follows.
        /// </summary>
        internal override TN AddChild(int index, Type type, gdml.Nodes.__Node child)
        {
            if (index != -1) //Not add
            {
                if (typeof(gdml.Nodes.V01_00.Channel).IsAssignableFrom(type))
                {
                    index = Math.Min(index, this.ChannelData.Channels.Count);

                    UndoStack.RecordNodeAdded(Owner, index, typeof(gdml.Nodes.V01_00.Channel), ChannelData, child);

                    this.ChannelData.Channels.Insert(index, child as gdml.Nodes.V01_00.Channel);
                }
            }

            return base.AddChild(index, type, child);
        }

        /// <summary>
        /// Removes the channel from the data list only when it is found, recording its old index
        /// for undo.
        /// </summary>
        internal override TN RemoveChild(gdml.Nodes.__Node child)
        {
            if (child is gdml.Nodes.V01_00.Channel)
            {
                int index = this.ChannelData.Channels.IndexOf(child as gdml.Nodes.V01_00.Channel);
                if (index != -1)
                {
                    UndoStack.RecordNodeRemoved(Owner, index, typeof(gdml.Nodes.V01_00.Channel), ChannelData, child);

                    this.ChannelData.Channels.RemoveAt(index);
                }
            }

            return base.RemoveChild(child);
        }

        /// <summary>
        /// Returns the channel's position in the list, or Count when it is absent, and -1 for any
        /// other type.
        /// </summary>
        internal override int IndexOf(gdml.Nodes.__Node child)
        {
            int index = 0;

            if (child is gdml.Nodes.V01_00.Channel)
            {
                int tempIndex = this.ChannelData.Channels.IndexOf(child as gdml.Nodes.V01_00.Channel);
                index += (tempIndex == -1 ? this.ChannelData.Channels.Count : tempIndex);

                return index;
            }

            return -1;
        }

        internal override void Accept(Visitors.TNVisitorBase visitor)
        {
            visitor.VisitChannelData(this);
        }
        #endregion
    }
}
