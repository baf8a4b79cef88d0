/*
 * Presents the GDML document root as a tree node whose children follow the model in a fixed order:
 * the optional machine definition, then controller definitions, machine components and machine
 * setups. Only definitions and components can be inserted, added or removed here. Each such change
 * writes the model and records an undo entry before the base class updates the tree. Tree and
 * model positions stay in step through one offset, the definition slot plus the controller count,
 * which IndexOf, InsertItem and both AddChild overloads compute the same way.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Media.Media3D;

using BrateTor.SimNCApiBasics;
using gdml.Nodes.V01_00;
using Infragistics.Win.UltraWinToolbars;
using ALDATO.Design;
using ALDATO.Localization;
using ALDATO.Visitors;
using ALDATO.Properties;
using System.Linq;
using gdml.Nodes;

namespace ALDATO.TreeNodes.V01_00 {
    internal class TN_GDML : TN {
        protected TN_GDML(GDML gdmlNode, TN parentTreeNode) : base(gdmlNode, parentTreeNode) { }
        internal GDML GDML {
            get { return GdmlNode as GDML; }
        }

        #region Extended Functionality

        /// <summary>
        /// Searches Children, so each read rebuilds the child list; returns null when the document
        /// has no machine definition.
        /// </summary>
        public TN_MachineDefinition TNMachineDefinition {
            get { return Children.FirstOrDefault(tn => tn is TN_MachineDefinition) as TN_MachineDefinition; }
        }

        public IEnumerable<TN_MachineComponent> TNMachineComponents {
            get { return Children.Where(tn => tn is TN_MachineComponent).Cast<TN_MachineComponent>(); }
        }

        #endregion Extended Functionality

        #region Overrides

        /// <summary>
        /// Built anew on each read, and this order fixes the tree indices that IndexOf and AddChild
        /// assume: the definition (if any) at 0, then controllers, components and setups.
        /// </summary>
        public override IList<TN> Children {
            get {
                IList<TN> children = new List<TN>();
                if (GDML.MachineDefinition != null) {
                    children.Add(Create(GDML.MachineDefinition, this, View));
                }
                foreach (ControllerDefinition controllerDefinition in GDML.ControllerDefinitions) {
                    children.Add(Create(controllerDefinition, this, View));
                }
                foreach (MachineComponent machineComponent in GDML.MachineComponents) {
                    children.Add(Create(machineComponent, this, View));
                }
                foreach (MachineSetup machineSetup in GDML.MachineSetups) {
                    children.Add(Create(machineSetup, this, View));
                }
                
                return children;
            }
        }

        /// <summary>
        /// A definition is allowed once, offered as a replacement when one exists; components are
        /// unlimited; any other type, controllers and setups included, is refused with maxCount 0.
        /// </summary>
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement) {
            if (typeof(MachineDefinition).IsAssignableFrom(type)) {
                maxCount = 1;
                asReplacement = (GDML.MachineDefinition != null);
                return true;
            }
            if (typeof(MachineComponent).IsAssignableFrom(type)) {
                maxCount = Int32.MaxValue;
                asReplacement = false;
                return true;
            }
            maxCount = 0;
            asReplacement = false;
            return false;
        }

        public override bool HasSingleChild {
            get { return true; }
        }

        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm) {
            popInsertItems.Tools.Add(GetItemForType(typeof(MachineDefinition), tbm));
            popInsertItems.Tools.Add(GetItemForType(typeof(MachineComponent), tbm));
        }

        /// <summary>
        /// Returns null when the replacement prompt is declined and throws for types other than
        /// definitions and components.
        /// </summary>
        internal override TN InsertItem(Type type) {
            if (typeof(MachineDefinition).IsAssignableFrom(type)) {
                if (PromptReplace(GDML.GetType(), GDML.MachineDefinition)) {
                    __Node child = Activator.CreateInstance(type) as __Node;
                    // The base tree calls below bypass this class's own RemoveChild and AddChild,
                    // so the swap leaves one RecordNodeReplaced entry rather than separate remove
                    // and add records.
                    UndoStack.RecordNodeReplaced(Owner, type, GDML, GDML.MachineDefinition, child);
                    // Must run while the model still references the old definition, because that
                    // reference identifies the tree node to drop.
                    TN treeNode = base.RemoveChild(GDML.MachineDefinition);
                    GDML.MachineDefinition = child as MachineDefinition;
                    return base.AddChild(-1, type, child);
                }
                return null;
            }

            if (typeof(MachineComponent).IsAssignableFrom(type)) {
                MachineComponent child = new MachineComponent();
                // Components are appended after the definition slot, the controllers and existing
                // components, e.g. a definition plus 3 components and no controllers gives tree index 4.
                return AddChild((GDML.MachineDefinition == null ? 0 : 1) + GDML.ControllerDefinitions.Count() + GDML.MachineComponents.Count, type, child);
            }

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Definitions go to the unindexed slot and components to the end of the component list;
        /// any other node returns null with model and tree untouched.
        /// </summary>
        internal override TN AddChild(__Node child) {
            if (child is MachineDefinition) {
                return AddChild(-1, typeof(MachineDefinition), child);
            }
            
            if (child is MachineComponent) {
                return AddChild((GDML.MachineDefinition == null ? 0 : 1) + GDML.ControllerDefinitions.Count() + GDML.MachineComponents.Count, typeof(MachineComponent), child);
            }

            return null;
        }

        /// <summary>
        /// Tree index to model index: with a definition and no controllers present, tree index 4
        /// is component list index 3.
        /// </summary>
        internal override TN AddChild(int index, Type type, __Node child) {
            if ((index == -1) && (type == typeof(MachineDefinition))) {
                UndoStack.RecordNodeAdded(Owner, -1, type, GDML, child);
                GDML.MachineDefinition = child as MachineDefinition;
            }
            // Only components go in the model list here; the undo record is written before the
            // insert and keeps the tree index, which redo passes back to this method.
            if ((index != -1) && (type == typeof(MachineComponent))) {
                // Example with controllers: a definition, 2 controllers and tree index 5 give list
                // index 5 - 1 - 2 = 2.
                int j = index - (GDML.MachineDefinition == null ? 0 : 1) - GDML.ControllerDefinitions.Count();
                UndoStack.RecordNodeAdded(Owner, index, typeof(MachineComponent), GDML, child);
                GDML.MachineComponents.Insert(j, child as MachineComponent);
            }
            // Runs for every index and type, so the tree is updated even when neither branch above
            // changed the model.
            return base.AddChild(index, type, child);
        }

        /// <summary>
        /// The model changes only when the node is the current definition or is found in the
        /// component list; the base removal runs either way.
        /// </summary>
        internal override TN RemoveChild(__Node child) {
            if (child is MachineDefinition) {
                if (GDML.MachineDefinition == child) {
                    UndoStack.RecordNodeRemoved(Owner, -1, typeof(MachineDefinition), GDML, child);
                    GDML.MachineDefinition = null;
                }
            }
            if (child is MachineComponent) {
                int i = GDML.MachineComponents.IndexOf(child as MachineComponent);
                if (i != -1) {
                    // IndexOf is taken before RemoveAt; afterwards the component would be missing
                    // and IndexOf would give the past-the-end position instead.
                    UndoStack.RecordNodeRemoved(Owner, IndexOf(child), typeof(MachineComponent), GDML, child);
                    GDML.MachineComponents.RemoveAt(i);
                }
            }
            return base.RemoveChild(child);
        }

        /// <summary>
        /// Example: a definition, 2 controllers and a component at list index 1 give 1 + 2 + 1 = 4.
        /// A component not in the list gets the index just past the last component; any other type
        /// gets -1.
        /// </summary>
        internal override int IndexOf(__Node child) {
            int i = 0;
            if (child is MachineDefinition) {
                return i;
            }
            i += GDML.MachineDefinition == null ? 0 : 1;
            i += GDML.ControllerDefinitions.Count();
            if (child is MachineComponent) {
                int j = GDML.MachineComponents.IndexOf(child as MachineComponent);
                if (j == -1) {
                    return i + GDML.MachineComponents.Count;
                }
                return i + j;
            }
            return -1;
        }

        public override bool MayDelete {
            get { return false; }
        }

        internal override void Accept(TNVisitorBase visitor) { visitor.VisitGDML(this); }

        #endregion Overrides
    }
}
