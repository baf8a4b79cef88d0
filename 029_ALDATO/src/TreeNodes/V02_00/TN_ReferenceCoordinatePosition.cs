/*
 * Presents a V02_00 reference coordinate position as a leaf tree node with an editable name and
 * position. Both setters write into the document node, queue document-modified, property-grid and
 * configuration-panel updates, and record the old and new value on the undo stack. Children is
 * always empty, and the insert and add overrides return null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;

using BrateTor.SimNCApiBasics;

using ALDATO.Design;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V02_00
{
    [AutoNodeName("ReferenceCoordinatePosition_{0}")]
    [NodeNameProperty("Name")]
    class TN_ReferenceCoordinatePosition : TN
    {
        // Names of the properties whose changes are recorded for undo.
        private const string XH_Name = nameof(Name);
        private const string XH_Position = nameof(Position);
        protected TN_ReferenceCoordinatePosition(gdml.Nodes.V02_00.ReferenceCoordinatePosition gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode) 
        {
            // Adds all permissions on top of whatever the base constructor set.
            this.Permissions = this.Permissions | TNPermissions.All;
        }

        internal gdml.Nodes.V02_00.ReferenceCoordinatePosition ReferenceCoordinatePosition { get { return GdmlNode as gdml.Nodes.V02_00.ReferenceCoordinatePosition; } }

        /// <summary>
        /// Returns a new empty list on every read; positions never have children.
        /// </summary>
        public override IList<TN> Children { get { return new List<TN>(); } }

        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm) 
        {}

        /// <summary>
        /// Reports true but with a maximum count of zero.
        /// </summary>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            asReplacement = false;
            maxCount = 0;
            return true;
        }
        internal override TN InsertItem(Type type) { return null; }
        internal override TN AddChild(gdml.Nodes.__Node child) { return null; }
        /// <summary>
        /// Returns -1 for every node, because this node holds no children.
        /// </summary>
        internal override int IndexOf(gdml.Nodes.__Node child) { return -1; }

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitReferenceCoordinatePosition(this); }

        [Category("CAT_ReferenceCoordinatePosition")]
        public string Name
        {
            get { return ReferenceCoordinatePosition.Name; }
            set
            {
                string oldV = ReferenceCoordinatePosition.Name;
                ReferenceCoordinatePosition.Name = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                UndoStack.RecordPropertyChanged(Owner, this, XH_Name, oldV, value);
            }
        }

        [Category("CAT_ReferenceCoordinatePosition")]
        public MVector3 Position
        {
            // The stored position is converted to MVector3 on read, and the setter captures it
            // this way as the old value for undo.
            get { return (MVector3)ReferenceCoordinatePosition.Position; }
            set
            {
                MVector3 oldV = (MVector3)ReferenceCoordinatePosition.Position;
                ReferenceCoordinatePosition.Position = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid | UpdateActions.ConfigurationPanel);
                UndoStack.RecordPropertyChanged(Owner, this, XH_Position, oldV, value);
            }
        }
    }
}
