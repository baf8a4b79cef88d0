/*
 * Tree node for a model Group that adds only two things to the inherited group behaviour: it
 * reports MachineNodeGroup as its machine node type and sends visitors to VisitGroup.
 */
using System;
using System.Drawing.Design;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes.V01_00;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Visitors;
using ALDATO.Properties;

namespace ALDATO.TreeNodes.V01_00 {
    internal class TN_Group : TN__Group, IMachineNode {
        protected TN_Group(Group gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }
        internal Group Group {
            get { return GdmlNode as Group; }
        }

        public override Type MachineNodeType {
            get { return typeof(MachineNodeGroup); }
        }

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitGroup(this); }
    }
}
