/*
 * Tree node for a jaw that exposes its three clamp values for editing. Each setter keeps the old
 * value, writes the model, records an undo entry and queues a document-modified flag with a
 * property-grid refresh. No redraw is queued, and no range or ordering check between the three
 * values is made here. The same three properties are registered for the serial editor, and the
 * node reports MachineNodeJaw as its machine node type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

using BrateTor.SimNCApiBasics;
using BrateTor.SimNCMachineApi;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.API;
using ALDATO.Design;
using ALDATO.Visitors;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.TreeNodes.V01_00 {
    [AutoNodeName("Jaw_{0}")]
    internal class TN_Jaw : TN__Group, IMachineNode {
        protected TN_Jaw(Jaw gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }
        internal Jaw Jaw {
            get { return GdmlNode as Jaw; }
        }

        [Category("CAT_Jaw")]
        [DefaultValue(0.0)]
        public double ClampOpen {
            get { return Jaw.ClampOpen; }
            set {
                double oldValue = Jaw.ClampOpen;
                Jaw.ClampOpen = value;
                // In this setter the undo entry is written before the update actions are queued;
                // the other two queue the actions first.
                UndoStack.RecordPropertyChanged(Owner, this, "ClampOpen", oldValue, value);
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
            }
        }

        [Category("CAT_Jaw")]
        [DefaultValue(0.0)]
        public double ClampClosed {
            get { return Jaw.ClampClosed; }
            set {
                double oldValue = Jaw.ClampClosed;
                Jaw.ClampClosed = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
                UndoStack.RecordPropertyChanged(Owner, this, "ClampClosed", oldValue, value);
            }
        }

        [Category("CAT_Jaw")]
        [DefaultValue(0.0)]
        public double ClampDistance {
            get { return Jaw.ClampDistance; }
            set {
                double oldValue = Jaw.ClampDistance;
                Jaw.ClampDistance = value;
                Program.AddUpdateActions(UpdateActions.DocumentModified | UpdateActions.RefreshPropertyGrid);
                UndoStack.RecordPropertyChanged(Owner, this, "ClampDistance", oldValue, value);
            }
        }

        #region IMachineNode

        public override Type MachineNodeType {
            get { return typeof(MachineNodeJaw); }
        }

        #endregion IMachineNode

        #region Visitors

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitJaw(this); }

        /// <summary>
        /// Registered after the base entries in the order closed, open, distance, which differs
        /// from the order the properties are declared in.
        /// </summary>
        public override void GetSerialEditPropertyNames(List<_SEPD> list) {
            base.GetSerialEditPropertyNames(list);
            list.Add(new SEPD<TN_Jaw, double>(Resources.CAT_Jaw, "ClampClosed", Resources.DN_TN_Jaw_ClampClosed));
            list.Add(new SEPD<TN_Jaw, double>(Resources.CAT_Jaw, "ClampOpen", Resources.DN_TN_Jaw_ClampOpen));
            list.Add(new SEPD<TN_Jaw, double>(Resources.CAT_Jaw, "ClampDistance", Resources.DN_TN_Jaw_ClampDistance));
        }

        #endregion Visitors
    }
}
