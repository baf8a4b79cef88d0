/*
 * Presents a kinematics definition from the gdml model as a node in the editor tree, with its
 * Elements list shown as child nodes and insertions and removals passed through the undo stack.
 * Each insert or remove records an undo entry and invalidates the cached kinematic chain before
 * the gdml list changes, then defers to the base node. The chain caches the transformation before
 * and after each element. It is rebuilt lazily: the first Automatic or KinAxis element anchors it
 * to the machine model, Backtrack walks backwards through the translations and rotations that
 * precede the anchor, and the later elements are composed forwards. The rebuild walks the children
 * list last built by the Children getter, so it only covers the nodes present at that read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using gdml.Nodes.V01_00;
using BrateTor.SimNCMachineApi;
using Infragistics.Win.UltraWinToolbars;
using BrateTor.SimNCApiBasics;
using System.ComponentModel;
using ALDATO.Design;
using System.Drawing.Design;
using gdml;
using gdml.Nodes;
using gdml.Nodes.V02_00;
using BrateTor;
using ALDATO.Properties;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.TreeNodes.V01_00
{
    /// <summary>
    /// Tree node for one kinematics definition; the attributes tie the displayed node name to the
    /// Name property and give new definitions a default name built from the pattern.
    /// </summary>
    [NodeNameProperty("Name")]
    [AutoNodeName("Kinematic_{0}")]
    public class TN_KinematicsDefinition : TN
    {
        #region C'tor

        /// <summary>
        /// The gdml node and parent tree node are handed to the base node unchanged.
        /// </summary>
        protected TN_KinematicsDefinition(gdml.Nodes.V01_00.KinematicsDefinition gdmlNode, TN parentTreeNode)
            : base(gdmlNode, parentTreeNode)
        {
            
        }

        #endregion C'tor

        #region Children

        //===============
        static private List<Type> childTypes;

        /// <summary>
        /// Snapshot of the child nodes from the most recent Children read; CollectInsertableItems
        /// and UpdateKinematicChain use this field instead of rebuilding it.
        /// </summary>
        private List<TN> children = new List<TN>();

        /// <summary>
        /// Typed view of GdmlNode; yields null if the wrapped node is not a KinematicsDefinition.
        /// </summary>
        internal KinematicsDefinition KinematicsDefinition { get { return GdmlNode as KinematicsDefinition; } }

        public override IList<TN> Children
        {
            get 
            {
                // A fresh list of fresh nodes is built on every read, so node instances differ
                // between reads; the result is also kept in the field for the menu and chain code.
                children = new List<TN>();

                foreach (var item in KinematicsDefinition.Elements)
                {
                    // Children appear in the same order as the gdml Elements list, and the chain
                    // computation depends on that order.
                    children.Add(TN.Create(item, this, View));
                }
                return children; 
            }
        }

        //Get a list of all types which could be recursively added.
        private static ICollection<Type> ChildTypes
        {
            get
            {
                // Reflection runs once per process; the result is kept in the static field and
                // shared by all instances.
                if (childTypes == null)
                {
                    childTypes = new List<Type>();

                    //Get all types from the gdml assembly.
                    var types = typeof(KinematicsDefinition).Assembly.GetTypes();

                    foreach (var type in types)
                    {
                        // Abstract types cannot be created by InsertItem through Activator, so
                        // they are skipped.
                        if (type.IsAbstract)
                            continue;

                        if (typeof(_KinematicsElement).IsAssignableFrom(type))
                            childTypes.Add(type);
                    }
                }

                return childTypes;
            }
        }

        #endregion Children

        #region ContextMenu

        //Collect all items which could be added to the context menu.
        protected override void CollectInsertableItems(PopupMenuTool popInsertItems, UltraToolbarsManager tbm)
        {
            // One insert entry is added for each concrete kinematics element type.
            foreach (var type in ChildTypes)
            {
                var index = popInsertItems.Tools.Add(GetItemForType(type, tbm));
                // InsertItem puts a static reference at position 0, so its entry is disabled once
                // the first child is already a static reference; an empty children list leaves it
                // enabled.
                if (type == typeof(StaticReference))
                {
                    if ((children.Count > 0) && (children[0] is TN_StaticReference))
                        popInsertItems.Tools[index].SharedProps.Enabled = false;
                    else
                        popInsertItems.Tools[index].SharedProps.Enabled = true;

                }
            }
        }

        //Fill the context menu.
        internal override void FillContextMenu(PopupMenuTool contextMenu, UltraToolbarsManager tbm)
        {
            // After the base items, the copy, cut and paste buttons are added to the insert popup,
            // and that popup is then attached to this node's context menu.
            base.FillContextMenu(contextMenu, tbm);

            var cut = Program.GetButton<ButtonTool>("btn_Cut", tbm);
            var pop = Program.GetPopupMenu("popup_Insert", tbm);
            var paste = Program.GetButton<ButtonTool>("btn_Paste", tbm);
            var tool_paste = pop.Tools.AddTool("btn_Paste");

            var copy = Program.GetButton<ButtonTool>("btn_Copy", tbm);
            var tool_copy = pop.Tools.AddTool("btn_Copy");

            var pop_cut = Program.GetPopupMenu("popup_Insert",tbm);
            var tool_cut = pop_cut.Tools.AddTool("btn_Cut");

            var tool_cutpaste = contextMenu.Tools.AddTool("popup_Insert");
        }

        #endregion ContextMenu

        #region InsertOrRemove

        //Is the TN insertable relative to the current selection?
        public override bool IsInsertable(Type type, out int maxCount, out bool asReplacement)
        {
            // Any kinematics element type may be inserted without limit and never replaces an
            // existing node; every other type is refused with a maximum count of zero.
            asReplacement = false;

            if (typeof(_KinematicsElement).IsAssignableFrom(type))
            {
                maxCount = int.MaxValue;
                return true;
            }
            maxCount = 0;
            return false;
        }
        //The GdmlNode is inserted in the GdmlNodeTree and a new corresponding TN inserted in the TN-tree.
        //(is only for createNew)
        internal override TN InsertItem(Type type)
        {
            if (typeof(_KinematicsElement).IsAssignableFrom(type))
            {
                // Creates the gdml element through its parameterless constructor.
                var gdmlNode = System.Activator.CreateInstance(type) as _KinematicsElement;

                // Static references go to index 0; every other type is appended after the last
                // element.
                if (type == typeof(gdml.Nodes.V01_00.StaticReference))
                    return AddChild(0, type, gdmlNode as __Node);
                else
                    return AddChild(KinematicsDefinition.Elements.Count, type, gdmlNode as __Node);
            }

            // Types that are not kinematics elements create nothing and return null.
            return null;
        }

        //The GdmlNode is inserted in the gdml-tree and a new corresponding TN inserted in the TN-tree,
        //the child-index will be KinematicsDefinition.Elements.Count
        //(is used to insert items recursively)
        internal override TN AddChild(__Node child)
        {
            // Appends at the end and checks the child's runtime type.
            return AddChild(KinematicsDefinition.Elements.Count, child.GetType(), child);
        }

        internal override TN AddChild(int index, Type type, __Node child)
        {
            // An index of -1, or a type outside the kinematics elements, skips the gdml insert so
            // that only the base handling runs.
            if ((index != -1) && (typeof(_KinematicsElement).IsAssignableFrom(type)))
            {
                // Indexes past the end are clamped: with 3 elements, an index of 10 inserts at
                // position 3.
                index = Math.Min(index, KinematicsDefinition.Elements.Count);

                // The undo entry is recorded with the final index before the list changes, and the
                // chain is invalidated so that cached transformations are recomputed with the new
                // element.
                UndoStack.RecordNodeAdded(Owner, index, typeof(_KinematicsElement), KinematicsDefinition, child);
                InvalidateChain();
                KinematicsDefinition.Elements.Insert(index, child as _KinematicsElement);
            }

            return base.AddChild(index, type, child);
        }

        //Remove a child from the directed Gdml-node.
        internal override TN RemoveChild(__Node child)
        {
            if (child is _KinematicsElement)
            {
                // IndexOf returns -1 when the element is not in this definition; then nothing is
                // recorded or removed.
                var index = KinematicsDefinition.Elements.IndexOf(child as _KinematicsElement);

                if (index != -1)
                {
                    // As with insertion, the undo entry records the element's position before it
                    // is removed, and the chain is dropped.
                    UndoStack.RecordNodeRemoved(Owner, index, typeof(_KinematicsElement), KinematicsDefinition, child);
                    InvalidateChain();
                    KinematicsDefinition.Elements.RemoveAt(index);
                }
            }

            // The base removal runs whether or not the gdml list contained the child.
            return base.RemoveChild(child);
        }

        internal override int IndexOf(__Node child)
        {
            int index = 0;
            // A kinematics element reports its position, or Elements.Count when absent, which is
            // the position where it would be appended. With 3 elements an unknown element yields
            // 3. Any other node type yields -1.
            if (child is _KinematicsElement)
            {
                var i = KinematicsDefinition.Elements.IndexOf(child as _KinematicsElement);

                index += i == -1 ? KinematicsDefinition.Elements.Count : i;

                return index;
            }

            return -1;
        }

        #endregion InsertOrRemove

        #region Accept

        internal override void Accept(Visitors.TNVisitorBase visitor)
        {
            // Double dispatch: the visitor receives this node through its kinematics-definition
            // handler.
            visitor.VisitKinematicsDefinition(this);
        }

        #endregion Accept

        #region Properties
        [Category("CAT_Common")]
        public string Name
        {
            get { return KinematicsDefinition.Name; }
            set
            {
                // The old value is captured first so the undo entry can restore it; the change is
                // then announced to the owner and the document is flagged as modified.
                var old = KinematicsDefinition.Name;
                KinematicsDefinition.Name = value;
                Owner.OnNodesChanged(KinematicsDefinition);
                Program.AddUpdateActions(UpdateActions.DocumentModified);
                UndoStack.RecordPropertyChanged(Owner, this, _Texts.PROP_NAME, old, value);
            }
        }

        private AdditionalSettings AS
        {
            get 
            {
                // Reading any additional-settings property creates an empty AdditionalSettings on
                // the gdml node when none exists, so even a read changes the model.
                if (KinematicsDefinition.AdditionalSettings == null)
                    KinematicsDefinition.AdditionalSettings = new AdditionalSettings();
                return KinematicsDefinition.AdditionalSettings; 
            }
        }
        private System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00.Rule> SSR
        {
            get
            {
                // The rule collection is also created empty on first access, so this property
                // never returns null.
                if (AS.SolutionSelectionRules == null)
                    AS.SolutionSelectionRules = new System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00.Rule>();
                return AS.SolutionSelectionRules;
            }
        }

        /// <summary>
        /// Shown as a count in the property grid and edited through the collection editor; the
        /// getter returns the gdml collection object itself.
        /// </summary>
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V01_00.Rule>))]
        [Category("CAT_AdditionalSettings")]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V01_00.Rule>), typeof(UITypeEditor))]
        public System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V01_00.Rule> SolutionSelectionRules { get { return SSR; } }

        /// <summary>
        /// Unlike SolutionSelectionRules, no empty collection is created here; the value is
        /// whatever AdditionalSettings.AxisUsage holds.
        /// </summary>
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V02_00.AxisUsage>))]
        [Category("CAT_AdditionalSettings")]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V02_00.AxisUsage>), typeof(UITypeEditor))]
        public System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V02_00.AxisUsage> AxisUsages { get { return AS.AxisUsage; } }

        /// <summary>
        /// Passes through AdditionalSettings.CoordinateMapping as it stands, without creating a
        /// collection.
        /// </summary>
        [TypeConverter(typeof(CollectionCountTypeConverter<NoCollectionExclude, gdml.Nodes.V02_00.CoordinateMapping>))]
        [Category("CAT_AdditionalSettings")]
        [Editor(typeof(CollectionEditorEx<NoCollectionExclude, gdml.Nodes.V02_00.CoordinateMapping>), typeof(UITypeEditor))]
        public System.Collections.ObjectModel.ObservableCollection<gdml.Nodes.V02_00.CoordinateMapping> CoordinateMappings { get { return AS.CoordinateMapping; } }

        /// <summary>
        /// Getter and setter pass straight through to the additional settings, which AS creates on
        /// demand.
        /// </summary>
        [TypeConverter(typeof(KinematicsReferenceConverter))]
        [Category("CAT_AdditionalSettings")]
        public KinematicsStartReference KinematicsStartReference { get { return AS.KinematicsStartReference; } set { AS.KinematicsStartReference = value; } }

        [TypeConverter(typeof(KinematicsReferenceConverter))]
        [Category("CAT_AdditionalSettings")]
        public KinematicsEndReference KinematicsEndReference { get { return AS.KinematicsEndReference; } set { AS.KinematicsEndReference = value; } }

        #endregion Properties

        #region NC

        /// <summary>
        /// True while chain0, chain1, ptStart, ptEnd and chainList describe the current elements;
        /// InvalidateChain clears it.
        /// </summary>
        bool chainValid;

        /// <summary>
        /// Transformation in effect before each element, keyed by the gdml element.
        /// </summary>
        Dictionary<_KinematicsElement, STransformation3?> chain0 = new Dictionary<_KinematicsElement, STransformation3?>();
        /// <summary>
        /// Transformation in effect after each element has been applied.
        /// </summary>
        Dictionary<_KinematicsElement, STransformation3?> chain1 = new Dictionary<_KinematicsElement, STransformation3?>();
        /// <summary>
        /// Pose at the start of the whole chain; stays null when no element anchors the chain to
        /// the machine.
        /// </summary>
        STransformation3? ptStart = null;
        /// <summary>
        /// Pose after the last processed element.
        /// </summary>
        STransformation3? ptEnd = null;

        /// <summary>
        /// Every before and after transformation in chain order, with ptStart at the front when an
        /// anchor was found and ptEnd at the end.
        /// </summary>
        List<STransformation3> chainList = new List<STransformation3>();

        /// <summary>
        /// Resets the chain variables. Called after change.
        /// This causes updates of the icons.
        /// </summary>
        public void InvalidateChain()
        {
            // New containers are allocated rather than cleared, so a list already returned by
            // GetChainList keeps its old contents.
            ptStart = null;
            ptEnd = null;
            chainList = new List<STransformation3>();
            chain0 = new Dictionary<_KinematicsElement, STransformation3?>();
            chain1 = new Dictionary<_KinematicsElement, STransformation3?>();
            chainValid = false;
            // Requests a redraw so that icons derived from the chain are refreshed.
            Program.AddUpdateActions(UpdateActions.Redraw);
        }
        public void GetFromChain(_KinematicsElement key, out STransformation3? m0, out STransformation3? m1)
        {
            // Recomputes lazily. A failed recomputation leaves chainValid false, so the next call
            // tries again.
            if (!chainValid)
                UpdateKinematicChain();

            // A null key asks for the start and end of the whole chain.
            if (key == null)
            {
                m0 = ptStart;
                m1 = ptEnd;
            }
            else
            {
                // Elements with no cached entry, such as translations when no anchor exists, yield
                // null through TryGetValue.
                var a = chain0.TryGetValue(key, out m0);
                var b = chain1.TryGetValue(key, out m1);
            }
        }
        public List<STransformation3> GetChainList()
        {
            // Returns the cached list itself; invalidation replaces it instead of modifying it.
            if (!chainValid)
                UpdateKinematicChain();

            return chainList;
        }
        /// <summary>
        /// Rebuilds the chain from the child node snapshot and the current axis values of the
        /// machine model.
        /// </summary>
        private void UpdateKinematicChain()
        {

            //Collect items
            var list = new List<_KinematicsElement>();
            foreach (var item in children)
            {
                // An Automatic element without both node names cannot be resolved and is left out
                // entirely.
                if (item is TN_Automatic)
                {
                    var a = item as TN_Automatic;
                    if (!String.IsNullOrEmpty(a.StartNodeName) && !String.IsNullOrEmpty(a.EndNodeName))
                    {
                        list.Add(a.Automatic);
                    }
                }
                else
                    list.Add(item.GdmlNode as _KinematicsElement);
            }

            //Partie sub-calcul
            bool endNodeReached = false;

            // T is the running transformation. Each element multiplies its own transform onto the
            // right, so after = before * element.
            var T = STransformation3.IDENTITY;

            // The document maps KinAxis component names to machine node names.
            var document = Owner.Document as GdmlDocument_CD;

            for (int i = 0; i < list.Count; i++)
            {
                Translation t = list[i] as Translation;
                // Before the anchor, translations and rotations are skipped here; Backtrack fills
                // them in once the anchor's pose is known.
                if (t != null && endNodeReached)
                {
                    chain0[t] = T;
                    chainList.Add(T);
                    // Example: with T at identity and Trans (10,0,0), T becomes a translation by
                    // (10,0,0), which is stored as the element's after value.
                    T = T * (new STransformation3(t.Trans));
                    chain1[t] = T;
                    chainList.Add(T);
                }

                Rotation r = list[i] as Rotation;
                if (r != null && endNodeReached)
                {
                    chain0[r] = T;
                    chainList.Add(T);
                    // Rotation by RotAngle about RotAxis through RotCenter.
                    T = T * (new STransformation3(SVector3.ZERO, (SPoint3)r.RotCenter, r.RotAxis, r.RotAngle));
                    chain1[r] = T;
                    chainList.Add(T);
                }

                Automatic a = list[i] as Automatic;
                if (a != null)
                {
                    MachineNodeBase startNode;
                    MachineNodeBase endNode;

                    // If either node name does not resolve, the whole chain is invalidated and the
                    // update stops with chainValid still false.
                    if (!View.TryGetNodeByName<MachineNodeBase>(a.StartNodeName, out startNode) || !View.TryGetNodeByName<MachineNodeBase>(a.EndNodeName, out endNode))
                    {
                        InvalidateChain();
                        return;
                    }

                    // T is replaced by the accumulated transformation of the start node, with
                    // IncludeStartNode deciding whether the node's own transformation counts; the
                    // running value is discarded.
                    MachineNodeBase.GetAccumulatedTransformation(null, true, startNode, a.IncludeStartNode, null, null, out T);

                    // Only the first anchor triggers the backward pass.
                    if (!endNodeReached)
                    {
                        Backtrack(list, i, T);
                        endNodeReached = true;
                    }

                    chain0[a] = T;
                    chainList.Add(T);

                    //ermöglicht es, dass Automatic valide Elemente (beim Start) enthalten kann.
                    UpdateKinematicChain(a, T);

                    // After the nested elements, T jumps to the end node's accumulated
                    // transformation, so the Automatic's after value does not depend on the
                    // results of its children.
                    MachineNodeBase.GetAccumulatedTransformation(null, true, endNode, a.IncludeEndNode, null, null, out T);

                    chain1[a] = T;
                    chainList.Add(T);
                }

                KinAxis ka = list[i] as KinAxis;
                if (ka != null)
                {
                    MachineNodeBase machineNode;
                    var componentNodeName = document.GetComponentNodeName(ka.ComponentName);
                    // A missing component mapping or an unknown machine node invalidates the chain
                    // and stops, as for Automatic.
                    if (componentNodeName == null || !View.TryGetNodeByName(componentNodeName, out machineNode))
                    {
                        InvalidateChain();
                        return;
                    }

                    // Only the first anchoring axis takes its pose from the machine node,
                    // including the node itself; later axes continue from the running T.
                    if (!endNodeReached)
                    {
                        MachineNodeBase.GetAccumulatedTransformation(null, true, 
                            machineNode, true, null, null, out T);

                        Backtrack(list, i, T);
                        endNodeReached = true;
                    }

                    chain0[ka] = T;
                    chainList.Add(T);

                    var rotAxeNode = machineNode as MachineNodeRotationAxis;
                    if (rotAxeNode != null)
                    {
                        // Rotation axes rotate T by the current axis value about the normalized
                        // direction; without a direction T is unchanged, so the before and after
                        // values are equal.
                        if (ka.Direction.HasValue)
                        {
                            double v;
                            var result = rotAxeNode.GetAxisValue(out v);
                            var axis = (MVector3)ka.Direction.Value.Normalized;
                            T = T * (new STransformation3(SVector3.ZERO, (SVector3)axis, v));
                        }
                    }
                    var linAxeNode = machineNode as MachineNodeLinearAxis;
                    if (linAxeNode != null)
                    {
                        if (ka.Direction.HasValue)
                        {
                            double v;
                            var result = linAxeNode.GetAxisValue(out v);
                            var axis = ka.Direction.Value.Normalized;
                            // Linear axes translate by direction * value: direction (0,0,2)
                            // normalizes to (0,0,1), and a value of 50 gives a translation of
                            // (0,0,50).
                            T = T * (new STransformation3(axis * v));
                        }
                    }

                    chain1[ka] = T;
                    chainList.Add(T);
                }
            }

            // Final pose. With no anchor at all, no element entries are created and only this
            // identity entry ends up in chainList.
            ptEnd = T;
            chainList.Add(T);
            
            chainValid = true;
        }

        /// <summary>
        /// Fills chain entries for the children of an Automatic, starting from the start-node pose.
        /// Reassigning the parameter T leaves the caller's T unchanged, so these entries only
        /// populate the dictionaries and chainList.
        /// </summary>
        private void UpdateKinematicChain(Automatic automatic, STransformation3 T)
        {
            var twa = View.TNFromGdmlNode(automatic) as TN_Automatic;

            // Children are handled in tree order and are cast to kinematics element nodes.
            foreach (TN__KinematicsElement tnchild in twa.Children)
            {
                var ka = tnchild.GdmlNode as KinAxis;
                if (ka != null)
                {
                    chain0[ka] = T;
                    chainList.Add(T);

                    MachineNodeBase machineNode = null;
                    var componentNodeName = (Owner.Document as GdmlDocument_CD).GetComponentNodeName(ka.ComponentName);
                    // A component name whose node name is not found in the view ends processing of
                    // the remaining children without invalidating the chain. A null mapping leaves
                    // machineNode null, so the axis gets a before value but no after value.
                    if (componentNodeName != null && !View.TryGetNodeByName(componentNodeName, out machineNode))
                    {
                        return;
                    }

                    var rotAxeNode = machineNode as MachineNodeRotationAxis;
                    if (rotAxeNode != null)
                    {
                        double v;
                        rotAxeNode.GetAxisValue(out v);

                        var axis = ka.Direction.Value.Normalized;
                        // Here the rotation axis passes through the origin.
                        T = T * (new STransformation3(SVector3.ZERO, SPoint3.ORIGIN, axis, v));

                        chain1[ka] = T;
                        chainList.Add(T);
                    }
                    var linAxeNode = machineNode as MachineNodeLinearAxis;
                    if (linAxeNode != null)
                    {
                        double v;
                        var result = linAxeNode.GetAxisValue(out v);
                        var axis = ka.Direction.Value.Normalized;
                        T = T * (new STransformation3(axis * v));
                        chain1[ka] = T;
                        chainList.Add(T);

                    }
                }


                // Translations and rotations compose exactly as in the main pass.
                var t = tnchild.GdmlNode as Translation;
                if (t != null)
                {
                    chain0[t] = T;
                    chainList.Add(T);
                    T = T * (new STransformation3(t.Trans));
                    chain1[t] = T;
                    chainList.Add(T);
                }

                var r = tnchild.GdmlNode as Rotation;
                if (r != null)
                {
                    chain0[r] = T;
                    chainList.Add(T);
                    T = T * (new STransformation3(SVector3.ZERO, (SPoint3)r.RotCenter, r.RotAxis, r.RotAngle));
                    chain1[r] = T;
                    chainList.Add(T);
                }


            }

        }

        /// <summary>
        /// Walks backwards over the elements before index n, starting at the anchor's before pose.
        /// Since after = before * X, the before pose is after * inverse(X), which is obtained by
        /// negating the translation or the rotation angle.
        /// </summary>
        private void Backtrack(List<_KinematicsElement> list, int n, STransformation3 T)
        {
            n--;
            while (n >= 0)
            {
                // Only translations and rotations are undone; other element types are passed over.
                Translation t = list[n] as Translation;
                if (t != null)
                {
                    chain1[t] = T;
                    // Entries are inserted at the front, so chainList stays in forward order.
                    chainList.Insert(0, T);
                    // Example: anchor pose M and a preceding Trans (10,0,0) give before = M *
                    // translation(-10,0,0).
                    T = T * (new STransformation3(-t.Trans));
                    chain0[t] = T;
                    chainList.Insert(0, T);
                }

                Rotation r = list[n] as Rotation;
                if (r != null)
                {
                    chain1[r] = T;
                    chainList.Insert(0, T);
                    T = T * (new STransformation3(SVector3.ZERO, (SPoint3)r.RotCenter, r.RotAxis, -r.RotAngle));
                    chain0[r] = T;
                    chainList.Insert(0, T);
                }

                n--;
            }
            // The pose before the first element becomes the chain start.
            ptStart = T;
            chainList.Insert(0, T);
        }

        #endregion NC

        #region NodeInfoIcon

        public override System.Drawing.Image nc_NodeInfoIcon
        {
            get
            {
                // An empty or whitespace name always shows the warning icon.
                if (String.IsNullOrWhiteSpace(this.Name))
                    return Resources.Warning16;

                // Otherwise warningIcon is used when it is set, and the base icon when it is null.
                return warningIcon ?? base.nc_NodeInfoIcon;
            }
        }

        private System.Drawing.Image warningIcon = null;


        #endregion NodeInfoIcon
    }
}
