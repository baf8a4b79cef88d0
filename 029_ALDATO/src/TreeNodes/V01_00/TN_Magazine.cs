/*
 * Tree node for a tool magazine that exposes its capacity and magazine type to the property grid
 * under CAT_Magazine, writing each change straight to the document node. Each setter records the
 * old and new values for undo and queues document-modified and property-grid refresh updates.
 * AutoNodeName supplies the naming pattern for new nodes, and the node maps to the magazine
 * machine node type.
 */
using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Visitors;
using System;
using System.ComponentModel;

namespace ALDATO.TreeNodes.V01_00
{
    [AutoNodeName("Magazine_{0}")]
    internal class TN_Magazine : TN__Parent, IMachineNode
    {
        protected TN_Magazine(gdml.Nodes.V01_00.Magazine gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
        }

        internal gdml.Nodes.V01_00.Magazine Magazine
        {
            get { return GdmlNode as gdml.Nodes.V01_00.Magazine; }
        }

        [Category("CAT_Magazine")]
        [DefaultValue(40L)]
        public uint Capacity
        {
            get { return Magazine.Capacity; }
            set
            {
                // The old value is captured before the write so the undo entry can restore it.
                var oldValue = Magazine.Capacity;
                Magazine.Capacity = value;
                UndoStack.RecordPropertyChanged(Owner, this, "Capacity", oldValue, value);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
            }
        }

        [Category("CAT_Magazine")]
        [DefaultValue(gdml.Nodes.MagazineType.Rotational)]
        public gdml.Nodes.MagazineType MagazineType
        {
            get { return Magazine.MagazineType; }
            set
            {
                var oldValue = Magazine.MagazineType;
                Magazine.MagazineType = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
                // Unlike Capacity, a type change also invalidates the node, and here the undo
                // entry is recorded last, after the update actions are queued.
                Invalidate();
                UndoStack.RecordPropertyChanged(Owner, this, "MagazineType", oldValue, value);
            }
        }

        public override Type MachineNodeType
        {
            get
            {
                return typeof(MachineNodeMagazine);
            }
        }

        internal override void Accept(TNVisitorBase visitor)
        {
            // Visitors reach this node only through VisitMagazine.
            visitor.VisitMagazine(this);
        }
    }
}
