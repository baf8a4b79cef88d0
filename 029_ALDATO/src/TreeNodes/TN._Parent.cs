/*
 * Tree node for gdml _Parent elements that maps the model's Children list of _ChildNode items onto
 * tree children. AddChild, RemoveChild and InsertItem change that list, record each change on the
 * undo stack before making it, and then defer to the base class; IndexOf and Children read the
 * same list. Any _ChildNode type may be inserted without limit, and the context menu gains one
 * extra button bound to this node.
 */
namespace ALDATO.TreeNodes {
    using Aga.Controls.Tree;
    using BrateTor;
    using BrateTor.SimNCCoreApi;
    using gdml.Nodes;
    using gdml.Nodes.V01_00;
    using Infragistics.Win.UltraWinToolbars;
    using ALDATO;
    using ALDATO.Design;
    using ALDATO.PluginDefs;
    using ALDATO.Visitors;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    [PropertyTab(typeof(PropTabShapes), PropertyTabScope.Component)]
    public abstract class TN__Parent : TN__Node
    {
        protected TN__Parent(_Parent gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode)
        {
        }

        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
            // The insert menu offers child node types only.
            this.CollectChildNodeTypes(popInsertItems, tbm);
        }

        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
        {
            base.FillContextMenu(contextMenu, tbm);
            VFind<TN__ShapeBase> finder = new VFind<TN__ShapeBase>();
            finder.Apply(this);
            // The button is fetched from the toolbar manager, added to the menu, tagged with this
            // node and enabled only when editing is allowed.
            ButtonTool button = Program.GetButton<ButtonTool>(A.j.fx(30451), tbm);
            int index = ((ToolsCollectionBase) contextMenu.Tools).Add(button);
            ToolBase tool = ((ToolsCollectionBase) contextMenu.Tools)[index];
            tool.InstanceProps.Tag = this;
            tool.SharedProps.Enabled = base.MayEdit;
        }

        /// <summary>
        /// Appends at the end by passing the current child count as the index.
        /// </summary>
        internal override TN AddChild(__Node child) => 
            this.AddChild(this._Parent.Children.Count, child.GetType(), child);

        internal override TN AddChild(int index, Type type, __Node child)
        {
            // An index of -1, or a type outside _ChildNode, skips the model change and goes
            // straight to the base. A larger index is clamped, so index 10 with 3 children inserts
            // at 3. The undo record is written before the insertion, using the clamped index.
            if ((index != -1) && typeof(_ChildNode).IsAssignableFrom(type))
            {
                index = Math.Min(index, this._Parent.Children.Count);
                UndoStack.RecordNodeAdded(base.Owner, index, typeof(_ChildNode), this._Parent, child);
                this._Parent.Children.Insert(index, child as _ChildNode);
            }
            return base.AddChild(index, type, child);
        }

        internal override TN RemoveChild(__Node child)
        {
            if (child is _ChildNode)
            {
                // The position is looked up first so the undo record can restore the child there;
                // a child not in the list changes nothing in the model, but the base call still
                // runs.
                int index = this._Parent.Children.IndexOf(child as _ChildNode);
                if (index != -1)
                {
                    UndoStack.RecordNodeRemoved(base.Owner, index, typeof(_ChildNode), this._Parent, child);
                    this._Parent.Children.RemoveAt(index);
                }
            }
            return base.RemoveChild(child);
        }

        internal override int IndexOf(__Node child)
        {
            int index = 0;
            if (!(child is _ChildNode))
            {
                // Nodes that are not children report -1.
                return -1;
            }
            int childIndex = this._Parent.Children.IndexOf(child as _ChildNode);
            // A child missing from the list reports Count, the position one past the end, for
            // example 3 with three children.
            index += (childIndex == -1) ? this._Parent.Children.Count : childIndex;
            return index;
        }

        /// <summary>
        /// Only _ChildNode types are created, through their parameterless constructor, and
        /// appended; other types return null.
        /// </summary>
        internal override TN InsertItem(Type type) => 
            (typeof(_ChildNode).IsAssignableFrom(type) ? this.AddChild(this._Parent.Children.Count, type, Activator.CreateInstance(type) as __Node) : null);

        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;
            if (typeof(_ChildNode).IsAssignableFrom(type))
            {
                // Child types have no count limit and never replace an existing node.
                maxCount = 0x7fffffff;
                return true;
            }
            maxCount = 0;
            return false;
        }

        public override IList<TN> Children
        {
            get
            {
                // A new list is built from the model on every read, so changing the list does not
                // change the model.
                IList<TN> list = new List<TN>();
                foreach (_ChildNode node in this._Parent.Children)
                {
                    __Node currentChild = (__Node) (object) node;
                    list.Add(TN.Create(currentChild, this, this.View));
                }
                return list;
            }
        }

        /// <summary>
        /// Null when the gdml node is not a _Parent.
        /// </summary>
        internal gdml.Nodes.V01_00._Parent _Parent =>
            (base.GdmlNode as gdml.Nodes.V01_00._Parent);
    }
}
