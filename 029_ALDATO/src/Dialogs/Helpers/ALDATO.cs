/*
 * Provides helpers for a tree-based obstacle and alias editor and for property-grid editing of
 * controller data. ObstTreeItem holds one obstacle and two alias columns, F and S, each with its
 * own error flag, and it colours each column from those flags through ProvideBackgroundColor.
 * _AliasPair resolves a title or an existing AliasPair against an Alias table, and provides the
 * display text, status icon and sort order that those columns use. The two visitors walk a node
 * tree with a stack of NodeProxy objects, so each proxy they create is built from the proxy of the
 * nearest enclosing collected node. The design-time classes fill a component-name drop-down from
 * the document's component map, convert condition strings between infix and postfix while
 * recording parse errors on the TN_Condition, and map a coordinate-system name to an object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using ObjectSelectorEditor = gdml.Design.ObjectSelectorEditor;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using ALDATO;
using ALDATO.Dialogs;
using ALDATO.Design.Condition;
using ALDATO.Properties;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using gdml.Nodes;
using gdml.Nodes.V01_00;
using gdml.Nodes.V02_00;
using gdml.Visitors;

namespace ALDATO.Dialogs.Helpers
{
    internal partial class ObstTreeItem : IProvideBackgroundColor
    {
        /// <summary>
        /// The obstacle is fixed for the item's lifetime, while Layer can be reassigned later.
        /// </summary>
        public ObstTreeItem(string layer, _Obstacle obstacle)
        {
            Layer = layer;
            _obstacle = obstacle;
        }

        /// <summary>
        /// Returns null while no alias is assigned, so the F column then shows no icon.
        /// </summary>
        public Image IconF
        {
            get
            {
                var alias = nameF;
                return alias != null ? alias.Icon : null;
            }
        }

        public _AliasPair NameF
        {
            get
            {
                return nameF;
            }

            set
            {
                nameF = value;
            }
        }

        public bool ErrorF
        {
            get
            {
                return errorF;
            }

            set
            {
                errorF = value;
            }
        }

        /// <summary>
        /// An error takes precedence over multi-select. With errorF false and multiSelect true the
        /// result is ColorX (255,192,255). With both false it is light blue (192,192,255). With
        /// errorF true it is red whatever multiSelect holds.
        /// </summary>
        public Color ColorF
        {
            get
            {
                if (!errorF)
                {
                    return !multiSelect ? Color.FromArgb(192, 192, 255) : ColorX;
                }

                return Color.FromArgb(255, 0, 0);
            }
        }

        public Image IconS
        {
            get
            {
                if (nameS != null)
                {
                    return nameS.Icon;
                }

                return null;
            }
        }

        public _AliasPair NameS
        {
            get
            {
                return nameS;
            }

            set
            {
                nameS = value;
            }
        }

        public bool ErrorS
        {
            get
            {
                return errorS;
            }

            set
            {
                errorS = value;
            }
        }

        public bool MultiSelect
        {
            get
            {
                return multiSelect;
            }

            set
            {
                multiSelect = value;
            }
        }

        /// <summary>
        /// Follows the same rule as ColorF, but the non-error, single-select colour is light green
        /// (192,255,192).
        /// </summary>
        public Color ColorS
        {
            get
            {
                if (!errorS)
                {
                    return !multiSelect ? Color.FromArgb(192, 255, 192) : ColorX;
                }

                return Color.FromArgb(255, 0, 0);
            }
        }

        /// <summary>
        /// Both columns share this colour in multi-select, so a multi-selected row looks the same
        /// in F and S unless one of them has an error.
        /// </summary>
        public Color ColorX
        {
            get
            {
                return Color.FromArgb(255, 192, 255);
            }
        }

        /// <summary>
        /// The node and draw context are not read, so the colour depends only on this item's flags
        /// and on which column is drawn.
        /// </summary>
        public Color? ProvideBackgroundColor(TreeNodeAdv node, NodeControl nc, DrawContext context)
        {
            // Colour is chosen per column. The control's DataPropertyName is matched against NameF
            // and NameS, so a column bound to another property keeps its default background.
            if (!(nc is BindableControl bindableControl))
            {
                return null;
            }

            var dataPropertyName = bindableControl.DataPropertyName;
            // Using nameof keeps the comparison in step with the property name if NameF is
            // renamed.
            string a = nameof(NameF);
            if (dataPropertyName == a)
            {
                return ColorF;
            }

            var dataPropertyName2 = bindableControl.DataPropertyName;
            string a2 = nameof(NameS);
            if (dataPropertyName2 == a2)
            {
                return ColorS;
            }

            return null;
        }

        public string Layer { get; set; }

        public _Obstacle _Obstacle
        {
            get
            {
                return _obstacle;
            }
        }

        /// <summary>
        /// Uses an as cast, so it returns null when the stored obstacle is not an Obstacle.
        /// ObstaclePair below works the same way.
        /// </summary>
        public Obstacle Obstacle
        {
            get
            {
                return _obstacle as Obstacle;
            }
        }

        public ObstaclePair ObstaclePair
        {
            get
            {
                return _obstacle as ObstaclePair;
            }
        }

        private _AliasPair nameF;

        private bool errorF;

        private _AliasPair nameS;

        private bool errorS;

        /// <summary>
        /// Affects only the colours, not the names or the icons.
        /// </summary>
        private bool multiSelect;

        private readonly _Obstacle _obstacle;
    }

    /// <summary>
    /// Wraps an AliasPair together with the Alias table it is checked against. The static
    /// placeholders have neither, and they show a fixed resource text.
    /// </summary>
    internal class _AliasPair : IComparable, IComparable<_AliasPair>
    {
        /// <summary>
        /// nodeName keeps only the last dot-separated segment of the pair's node name. For example,
        /// "a.b.c" gives "c", and a name without dots is kept whole. All constructors leave
        /// children non-null through its field initializer.
        /// </summary>
        public _AliasPair(Alias alias, AliasPair pair)
        {
            children = new List<_AliasPair>();
            this.alias = alias;
            string[] array = pair.NodeName.Split('.');
            nodeName = array.LastOrDefault();
            this.pair = pair;
        }

        public List<_AliasPair> children = new List<_AliasPair>();

        /// <summary>
        /// A title that starts with '.' is looked up as a node name, and any other title is looked
        /// up as an alias name. On a miss, a new AliasPair is built but is not added to alias here.
        /// For example, ".x.y" gives NodeName ".x.y" with AliasName "", and "Spindle" gives
        /// NodeName "" with AliasName "Spindle". nodeName is not set, so NodeName is null for items
        /// made this way.
        /// </summary>
        public _AliasPair(Alias alias, string title)
        {
            this.alias = alias;
            if (title.StartsWith("."))
            {
                if (!alias.TryGetByName(title, out pair))
                {
                    pair = new AliasPair
                    {
                        NodeName = title,
                        AliasName = ""
                    };
                }
                // Returning here stops a dotted title from also being looked up as an alias.
                return;
            }

            if (!alias.TryGetByAlias(title, out pair))
            {
                pair = new AliasPair
                {
                    NodeName = "",
                    AliasName = title
                };
            }
        }

        /// <summary>
        /// Placeholders have no pair and no alias table. Their nodeName carries the display text,
        /// and Icon returns before it would touch alias.
        /// </summary>
        private _AliasPair(string nodeName)
        {
            this.nodeName = nodeName;
            isPlaceholder = true;
        }

        /// <summary>
        /// These are shared static instances, so setting IsPlaceholder or NodeNameExists on one of
        /// them changes it for every user.
        /// </summary>
        public static _AliasPair Empty = new _AliasPair(Resources.Alias_Empty);

        public static _AliasPair New = new _AliasPair(Resources.Alias_New);

        public static _AliasPair Delete = new _AliasPair(Resources.Alias_Delete);

        public AliasPair Pair
        {
            get
            {
                return pair;
            }
        }

        public string NodeName
        {
            get
            {
                return nodeName;
            }
        }

        /// <summary>
        /// Gives the full dotted name, unlike NodeName, and gives "" for placeholders.
        /// </summary>
        public string FullNodeName
        {
            get
            {
                var aliasPair = pair;
                return aliasPair != null ? aliasPair.NodeName : "";
            }
        }

        public string AliasName
        {
            get
            {
                return pair.AliasName;
            }

            set
            {
                pair.AliasName = value;
            }
        }

        public bool NodeNameExists
        {
            get
            {
                return nodeNameExists;
            }

            set
            {
                nodeNameExists = value;
            }
        }

        public bool IsPlaceholder
        {
            get
            {
                return isPlaceholder;
            }

            set
            {
                isPlaceholder = value;
            }
        }

        /// <summary>
        /// Shows the alias when one is set and falls back to the full node name otherwise. For
        /// example, NodeName ".a.b" with AliasName "" shows ".a.b". Placeholders show their
        /// resource text.
        /// </summary>
        public override string ToString()
        {
            if (pair == null)
            {
                return nodeName;
            }

            if (string.IsNullOrEmpty(pair.AliasName))
            {
                return pair.NodeName;
            }

            return pair.AliasName;
        }

        /// <summary>
        /// Shows three states for real entries: Alias_X when there is no alias name, Alias_NO when
        /// the name is not found in the alias table, and Alias_OK when it is found. An entry built
        /// from an unknown alias shows Alias_NO until that alias is registered.
        /// </summary>
        public Image Icon
        {
            get
            {
                if (isPlaceholder)
                {
                    return null;
                }

                if (string.IsNullOrEmpty(AliasName))
                {
                    return Resources.Alias_X;
                }

                if (!alias.TryGetByAlias(AliasName, out _))
                {
                    return Resources.Alias_NO;
                }

                return Resources.Alias_OK;
            }
        }

        /// <summary>
        /// This item sorts before any object that is not an _AliasPair, including null.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (!(obj is _AliasPair aliasPair))
            {
                return -1;
            }

            return CompareTo(aliasPair);
        }

        /// <summary>
        /// Entries backed by a pair compare by their full node name, and placeholders compare by
        /// their display text. For example, ".a" against ":b" gives rank 0 against rank 1, so the
        /// result is -1 and the ':' name sorts later.
        /// </summary>
        public int CompareTo(_AliasPair other)
        {
            string name = pair == null ? nodeName : pair.NodeName;
            string otherName = other.pair == null ? other.nodeName : other.pair.NodeName;
            var rank = 0;
            // Only the first character of each node name ranks: ':' after ordinary names, '<'
            // after ':'. An empty name ranks with ordinary names.
            switch (name.FirstOrDefault())
            {
                case ':':
                    rank = 1;
                    break;
                case '<':
                    rank = 2;
                    break;
            }

            var otherRank = 0;
            switch (otherName.FirstOrDefault())
            {
                case ':':
                    otherRank = 1;
                    break;
                case '<':
                    otherRank = 2;
                    break;
            }

            var result = rank.CompareTo(otherRank);
            if (result == 0)
            {
                // Names of equal rank fall back to string.CompareTo, which compares under the
                // current culture.
                result = name.CompareTo(otherName);
            }

            return result;
        }

        private AliasPair pair;

        private Alias alias;

        private string nodeName;

        private bool nodeNameExists;

        private bool isPlaceholder;
    }

    /// <summary>
    /// Builds a NodeProxy for each ComponentReference. Each proxy is created from the proxy on top
    /// of the stack, so the proxies follow how the references are nested under root.
    /// </summary>
    internal class VCollectComponentReferences : VisitorBase
    {
        public VCollectComponentReferences(NodeProxy root)
        {
            this.root = root;
        }

        /// <summary>
        /// Pushing root first gives top-level references a proxy to peek. The pop afterwards leaves
        /// the stack empty, so Apply can be called again.
        /// </summary>
        public void Apply(__Node node)
        {
            stack.Push(root);
            node.Accept(this);
            stack.Pop();
        }

        /// <summary>
        /// Pushing before the base visit makes nested references see this proxy on top. Popping
        /// afterwards restores the enclosing proxy for the siblings.
        /// </summary>
        protected override void VisitComponentReference(gdml.Nodes.V01_00.ComponentReference N)
        {
            var child = new NodeProxy(stack.Peek(), N, null);
            stack.Push(child);
            base.VisitComponentReference(N);
            stack.Pop();
        }

        private NodeProxy root;

        private Stack<NodeProxy> stack = new Stack<NodeProxy>();
    }

    internal class VCollectNamedNodes : VisitorBase
    {
        public VCollectNamedNodes(NodeProxy root, bool includeShapes)
        {
            this.root = root;
            this.includeShapes = includeShapes;
        }

        public void Apply(__Node node)
        {
            stack.Push(root);
            node.Accept(this);
            stack.Pop();
        }

        /// <summary>
        /// Only nodes with a name get a proxy, and unnamed nodes are passed through. For root &gt;
        /// A(named) &gt; B(unnamed) &gt; C(named), C's proxy is built from A's. Both checks use the
        /// same captured name, so each push is matched by exactly one pop.
        /// </summary>
        protected override void Visit_Node(_Node N)
        {
            var nodeName = ((__Node)N).NodeName;
            if (!string.IsNullOrEmpty(nodeName))
            {
                NodeProxy child = new NodeProxy(stack.Peek(), N, "");
                stack.Push(child);
            }

            base.Visit_Node(N);
            if (!string.IsNullOrEmpty(nodeName))
            {
                stack.Pop();
            }
        }

        /// <summary>
        /// When shapes are excluded, the base handling of a shape is skipped, so nothing it would
        /// reach from that shape is collected.
        /// </summary>
        protected override void Visit_WorkpieceShape(_WorkpieceShape N)
        {
            if (!includeShapes)
            {
                return;
            }

            base.Visit_WorkpieceShape(N);
        }

        private NodeProxy root;

        private bool includeShapes;

        private Stack<NodeProxy> stack = new Stack<NodeProxy>();
    }
}

namespace ALDATO.Design
{
    /// <summary>
    /// May be applied only to classes, and it only stores the template string it is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal class AutoNodeNameAttribute : Attribute
    {
        private string nameTemplate;

        public AutoNodeNameAttribute(string nameTemplate)
        {
            this.nameTemplate = nameTemplate;
        }

        public string NameTemplate
        {
            get
            {
                return nameTemplate;
            }
        }
    }

    /// <summary>
    /// Offers the names of components whose type is T or derives from it, grouped by concrete type
    /// when more than one type is present.
    /// </summary>
    internal class ComponentNameEditor<T> : ObjectSelectorEditor where T : _Component
    {
        public ComponentNameEditor()
        {
        }

        public override bool IsDropDownResizable
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Requires context.Instance to be a TN whose Owner is a GdmlDocument_CD, because the casts
        /// depend on it. Names are keyed per concrete type, so a repeated name of the same type
        /// keeps the last component. found is not cleared here, so entries from earlier calls on
        /// the same editor stay.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (IEnumerator<_Component> enumerator = ((_ComponentMap)
                           ((gdml.Nodes.V01_00.ControllerDefinition)((context.Instance as TN).Owner as GdmlDocument_CD)
                               .ControllerDefinition).MachineData.ComponentMap).Components.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    _Component component = enumerator.Current;
                    var type = component.GetType();
                    if (typeof(T).IsAssignableFrom(type))
                    {
                        if (!found.TryGetValue(type, out var dictionary))
                        {
                            found[type] = dictionary = new Dictionary<string, _Component>();
                        }

                        dictionary[component.ComponentName] = component;
                    }
                }
            }

            // Set before the base call, which matches FillTreeWithData adding group nodes only
            // when several types were collected.
            SubObjectSelector = found.Count > 1;
            return base.EditValue(context, provider, value);
        }

        /// <summary>
        /// Null is stored as "", so clearing the value and picking the empty entry (value "") give
        /// the same result.
        /// </summary>
        public override void SetValue(object value)
        {
            if (value == null)
            {
                value = "";
            }

            base.SetValue(value);
        }

        /// <summary>
        /// The first entry is always the empty choice. Types are ordered by friendly name and names
        /// are ordered within each type. With one type, the names sit at the top level. With
        /// several types, each type gets a group node with a null value and the type's icon, and
        /// its names go under that node.
        /// </summary>
        protected override void FillTreeWithData(Selector selector, ITypeDescriptorContext context, IServiceProvider provider)
        {
            // A new ImageList is created on each fill, replacing the one from any earlier fill
            // along with its keys.
            selector.ImageList = new ImageList();
            selector.Nodes.Clear();
            selector.ImageList.Images.Add("<none>", Resources.Empty16);
            var selectorNode = selector.AddNode(Resources.Alias_Empty, "", null);
            selectorNode.ImageKey = (selectorNode.SelectedImageKey = "<none>");
            var list = (from t in found.Keys
                orderby __Node.GetFriendlyNodeName(t)
                select t).ToList();
            foreach (var type in list)
            {
                SelectorNode selectorNode2 = null;
                if (list.Count > 1)
                {
                    selectorNode2 = selector.AddNode(__Node.GetFriendlyNodeName(type), null, null);
                }

                foreach (var s in (from s in found[type].Keys
                    orderby s
                    select s).ToList())
                {
                    var node = selector.AddNode(s, s, selectorNode2);
                }

                if (selectorNode2 != null)
                {
                    selector.ImageList.Images.Add(type.Name, TN.GetImageForType(type, false, false, false));
                    selectorNode2.ImageKey = (selectorNode2.SelectedImageKey = type.Name);
                }
            }
        }

        private Dictionary<Type, Dictionary<string, _Component>> found =
            new Dictionary<Type, Dictionary<string, _Component>>();
    }

    /// <summary>
    /// Converts a condition between the infix text the user edits and postfix, and records parse
    /// errors on the TN_Condition held in context.Instance.
    /// </summary>
    internal class ConstraintsConditionConverter : TypeConverter
    {
        public ConstraintsConditionConverter()
        {
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// When a postfix error is pending, the entry is first read as postfix and turned into
        /// infix text. When an infix error is pending, it is re-checked as infix. In either case,
        /// while errors remain, the raw entry is returned unchanged. Otherwise the infix text is
        /// converted to postfix below.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                var tnCondition = context.Instance as TN_Condition;
                string text = value as string;
                ParseErrors parseErrors;
                if (tnCondition.Error == TN_Condition.ErrorType.ErrorInPostfix)
                {
                    text = null;
                    var value2 = value as string;
                    parseErrors = ConditionConverter.MakeInfix(out text, value2);
                    tnCondition.SetErrors(TN_Condition.ErrorType.ErrorInPostfix, parseErrors);
                    if (tnCondition.Error != TN_Condition.ErrorType.None)
                    {
                        return value;
                    }
                }
                else if (tnCondition.Error == TN_Condition.ErrorType.ErrorInInfix)
                {
                    parseErrors = ConditionConverter.MakePostfix(text, out var value2);
                    tnCondition.SetErrors(TN_Condition.ErrorType.ErrorInInfix, parseErrors);
                    if (tnCondition.Error != TN_Condition.ErrorType.None)
                    {
                        return value;
                    }
                }

                // This step runs after any pending-error check has cleared. With no error pending,
                // text is the entry as typed.
                parseErrors = ConditionConverter.MakePostfix(text, out var value3);
                tnCondition.SetErrors(TN_Condition.ErrorType.ErrorInInfix, parseErrors);
                if (parseErrors.Count > 0)
                {
                    // On failure, the infix text is returned so that the user's entry is kept, and
                    // RefreshPropertyGrid is queued so the grid can pick up the new error state.
                    Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
                    return text;
                }

                return value3;
            }
            else
            {
                return base.ConvertFrom(context, culture, value);
            }
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return false;
        }

        /// <summary>
        /// While any error is recorded, the stored string is returned as it is and no conversion is
        /// tried. Otherwise the postfix form is turned into infix for display, and on failure the
        /// stored string is returned and ErrorInPostfix is recorded.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (value is string)
            {
                var tnCondition = context.Instance as TN_Condition;
                if (tnCondition.Error != TN_Condition.ErrorType.None)
                {
                    return value;
                }

                var value2 = value as string;
                var parseErrors = ConditionConverter.MakeInfix(out var text, value2);
                tnCondition.SetErrors(TN_Condition.ErrorType.ErrorInPostfix, parseErrors);
                if (parseErrors.Count > 0)
                {
                    Program.AddUpdateActions(UpdateActions.RefreshPropertyGrid);
                    return value2;
                }

                return text;
            }
            else
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
    }

    /// <summary>
    /// Opens a modal condition dialog only while the condition has no error. While it has one, the
    /// grid shows no edit button and paints an error icon instead.
    /// </summary>
    internal class ConstraintsConditionEditor : UITypeEditor
    {
        public ConstraintsConditionEditor()
        {
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context.Instance as TN_Condition).Error == TN_Condition.ErrorType.None)
            {
                return UITypeEditorEditStyle.Modal;
            }

            return UITypeEditorEditStyle.None;
        }

        /// <summary>
        /// Painting is supported only while an error exists, so PaintValue draws Error16 only in
        /// that case.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return (context.Instance as TN_Condition).Error != TN_Condition.ErrorType.None;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            e.Graphics.DrawImage(Resources.Error16, e.Bounds);
        }

        /// <summary>
        /// A null value opens the dialog with an empty expression. Cancelling returns the original
        /// value untouched, and the dialog is disposed after it closes.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object result;
            using (var conditionEditor = new ConditionEditor())
            {
                conditionEditor.Expression = (value as string ?? "");
                if (context != null && context.Instance is TN_Condition)
                {
                    // Requires the condition's grandparent node to be a TN_CtrlMachineData. Only
                    // components of type CtrlAxis are passed to the dialog as axis names.
                    var machineData = (context.Instance as TN_Condition).ParentTreeNode
                        .ParentTreeNode as TN_CtrlMachineData;
                    conditionEditor.SetAxisNames(from c in ((_ComponentMap)machineData.ComponentMap).Components
                        where c is CtrlAxis
                        select c.ComponentName);
                }

                var dialogResult = conditionEditor.ShowDialog(Program.mainForm);
                if (dialogResult == DialogResult.OK)
                {
                    result = conditionEditor.Expression;
                }
                else
                {
                    result = value;
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Shows a CoordinateSystems value as its NodeName and builds or renames one from the text
    /// entered.
    /// </summary>
    internal class CoordinateSystemsConverter : TransformationConverter
    {
        public CoordinateSystemsConverter()
        {
        }

        /// <summary>
        /// Returns the base collection through an as cast, so the result is null if the base
        /// returns another collection type.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            var gdmlPropertyDescriptorCollection = base.GetProperties(context, value, attributes) as GdmlPropertyDescriptorCollection;
            var properties = TypeDescriptor.GetProperties(typeof(CoordinateSystems), attributes);
            return gdmlPropertyDescriptorCollection;
        }

        /// <summary>
        /// A null value, or one that is not a CoordinateSystems, is shown as an empty string.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                var coordinateSystems = value as CoordinateSystems;
                if (coordinateSystems == null)
                {
                    return string.Empty;
                }

                return coordinateSystems.NodeName;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Empty or whitespace text clears the property to null. Otherwise the current object is
        /// renamed in place. When the property holds none, a new instance of the property's
        /// declared type is created, which needs a parameterless constructor. For example, typing
        /// "CS1" into an empty property gives a new object whose NodeName is "CS1".
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                if (string.IsNullOrWhiteSpace(value as string))
                {
                    return null;
                }

                var coordinateSystems = context.PropertyDescriptor.GetValue(context.Instance) as CoordinateSystems;
                if (coordinateSystems == null)
                {
                    coordinateSystems = (Activator.CreateInstance(context.PropertyDescriptor.PropertyType) as CoordinateSystems);
                }

                // The object is changed in place, so when the property already held one, the
                // returned object is that same instance.
                coordinateSystems.NodeName = (value as string);
                return coordinateSystems;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
