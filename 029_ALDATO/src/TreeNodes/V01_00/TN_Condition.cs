/*
 * Shows a named Condition with an expression text as a leaf tree node. The Name and Expression
 * setters update the data node, notify the owner, request document, property-grid and
 * configuration-panel updates, and record undo. SetErrors receives parse results from its caller
 * and turns them into the Error value and the node's valid or invalid state.
 */
using gdml.Nodes;
using ALDATO.Design.Condition;
using ALDATO.PluginDefs;
using ALDATO.Visitors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;

namespace ALDATO.TreeNodes.V01_00
{
    [Design.NodeNameProperty("Name")]
    [Design.AutoNodeName("Condition_{0}")]
    public class TN_Condition : TN
    {
        /// <summary>
        /// The last error list passed to SetErrors.
        /// </summary>
        private ParseErrors _errors;

        /// <summary>
        /// None is set whenever SetErrors receives an empty list; the other two values are taken as
        /// given by the caller.
        /// </summary>
        public enum ErrorType
        {
            None,
            ErrorInInfix,
            ErrorInPostfix,
        }

        protected TN_Condition(gdml.Nodes.V01_00.Condition gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        internal gdml.Nodes.V01_00.Condition Condition => GdmlNode as gdml.Nodes.V01_00.Condition;

        #region TN overrides

        public override IList<TN> Children
        {
            get
            {
                return new List<TN>();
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
        /// Nothing can be inserted under a condition.
        /// </summary>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            maxCount = 0;
            asReplacement = false;
            return false;
        }

        internal override TN InsertItem(Type type)
        {
            return null;
        }

        internal override TN AddChild(gdml.Nodes.__Node child)
        {
            return null;
        }

        internal override int IndexOf(__Node child)
        {
            return -1;
        }

        internal override void Accept(TNVisitorBase visitor)
        {
            visitor.VisitCondition(this);
        }
        #endregion

        [Category("CAT_Condition")]
        public string Name
        {
            get
            {
                return this.Condition.Name;
            }
            // The owner is notified before the update actions are queued, and the undo entry is
            // recorded last.
            set
            {
                string orig = this.Condition.Name;

                this.Condition.Name = value;

                Owner.OnNodesChanged(this.Condition);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                
                UndoStack.RecordPropertyChanged(Owner, this, "Name", orig, value);
            }
        }

        [TypeConverter(typeof(Design.ConstraintsConditionConverter))]
        [Category("CAT_Condition")]
        [Editor(typeof(Design.ConstraintsConditionEditor), typeof(UITypeEditor))]
        public string Expression
        {
            get
            {
                return this.Condition.Text;
            }
            // Follows the same order as Name: assign, notify, queue updates, record undo.
            set
            {
                string orig = Condition.Text;
                this.Condition.Text = value;

                Owner.OnNodesChanged(Condition);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);

                UndoStack.RecordPropertyChanged(Owner, this, "Condition", orig, value);
            }
        }

        /// <summary>
        /// Hidden from the property grid and changed only through SetErrors.
        /// </summary>
        [Browsable(false)]
        public ErrorType Error { get; private set; }

        /// <summary>
        /// The errors argument must not be null, because Count is read. An empty list ignores
        /// errorType, sets None and marks the node valid. Otherwise Error takes errorType and the
        /// node is marked invalid with every message joined by newlines, so errors "a" and "b"
        /// become two lines.
        /// </summary>
        internal void SetErrors(ErrorType errorType, ParseErrors errors)
        {
            this._errors = errors;

            if (this._errors.Count == 0)
            {
                this.Error = ErrorType.None;
                this.SetValid();
                return;
            }

            this.Error = errorType;

            this.SetInvalid(MessageType.Error, string.Join(System.Environment.NewLine, this._errors.Select(e => e.Message)));
        }
    }
}
