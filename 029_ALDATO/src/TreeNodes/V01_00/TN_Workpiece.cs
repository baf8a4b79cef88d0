/*
 * Shows a Workpiece model node in the tree as a group of shapes. It reports MachineNodeWorkpiece
 * as its machine-node type and sends visitors to VisitWorkpiece.
 */
using System;

using BrateTor.SimNCMachineApi;
using gdml.Nodes.V01_00;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Visitors;

namespace ALDATO.TreeNodes.V01_00 {
    /// <summary>
    /// Tree node for a workpiece: a group holding the workpiece's shapes.
    /// </summary>
    [AutoNodeName("Workpiece_{0}")]
    internal class TN_Workpiece : TN__Group, IMachineNode {
        protected TN_Workpiece(Workpiece gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }
        internal Workpiece Workpiece {
            // Null when the wrapped node is not a Workpiece.
            get { return GdmlNode as Workpiece; }
        }

        public override Type MachineNodeType {
            get { return typeof(MachineNodeWorkpiece); }
        }

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitWorkpiece(this); }
    }
}
