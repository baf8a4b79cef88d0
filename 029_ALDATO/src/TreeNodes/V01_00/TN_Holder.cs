/*
 * Tree node for a model Holder. It reports MachineNodeHolder as its machine node type, sends
 * visitors to VisitHolder and opens the holder's mountings for editing in the property grid.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes.V01_00;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Visitors;
using ALDATO.Properties;

namespace ALDATO.TreeNodes.V01_00 {
    [AutoNodeName("Holder_{0}")]
    internal class TN_Holder : TN__Group, IMachineNode {
        protected TN_Holder(Holder gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }
        internal Holder Holder {
            get { return GdmlNode as Holder; }
        }

        /// <summary>
        /// Returns whatever Holder.Mountings holds, so the collection editor works on that object;
        /// this getter records no undo entry.
        /// </summary>
        [Category("Mounting")]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, Mounting>), typeof(UITypeEditor))]
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, Mounting>))]
        public System.Collections.ObjectModel.ObservableCollection<Mounting> Mountings {
            get { return Holder.Mountings; }
        }

        public override Type MachineNodeType {
            get { return typeof(MachineNodeHolder); }
        }

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitHolder(this); }
    }
}
