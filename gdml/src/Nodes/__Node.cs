using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using gdml.IO;
using gdml.Visitors;

namespace gdml.Nodes
{
    /// <summary>
    /// Base of every node of a machine description. A node's state lives in its non-public
    /// instance fields: the XML reader and writer (<see cref="GdmlLoader"/>, <see cref="GdmlSaver"/>),
    /// <see cref="Clone"/> and the visitors all work on those fields. Fields of a node type, or
    /// node lists, hold the children; the other fields are attributes.
    /// </summary>
    [Serializable]
    public abstract class __Node : ICloneable
    {
        private static long lastNodeId;

        [NonSerialized] private __Node parent;
        [NonSerialized] private long nodeId = Interlocked.Increment(ref lastNodeId);
        /// <summary>The node name (XML attribute "name").</summary>
        private string name;
        /// <summary>Attributes the model has no field for; kept and written back as they are.</summary>
        private Dictionary<string, string> attributes;

        /// <summary>Name of the node, unique among its siblings; empty for unnamed nodes.</summary>
        public virtual string NodeName
        {
            get => name;
            set => name = value;
        }

        /// <summary>The parent node, or null for a root or a detached node.</summary>
        public __Node Parent => parent;

        /// <summary>An id unique within the process; a clone gets a new one.</summary>
        public long NodeID => nodeId;

        /// <summary>
        /// The names of the named nodes from the root down to this one, each after "::",
        /// e.g. "::Machine::T1".
        /// </summary>
        public string FullNodeName
        {
            get
            {
                var sb = new StringBuilder();
                for (__Node n = this; n != null; n = n.parent)
                    if (!string.IsNullOrEmpty(n.NodeName))
                        sb.Insert(0, "::" + n.NodeName);
                return sb.ToString();
            }
        }

        /// <summary>The schema version of the document this node belongs to.</summary>
        public GdmlVersion GdmlVersion
        {
            get
            {
                __Node root = this;
                while (root.parent != null) root = root.parent;
                return VersionOf(root.GetType());
            }
        }

        internal static GdmlVersion VersionOf(Type t)
        {
            for (; t != null; t = t.BaseType)
            {
                if (t.Namespace == typeof(V02_00.GDML).Namespace) return GdmlVersion.V02_00;
                if (t.Namespace == typeof(V01_00.GDML).Namespace) return GdmlVersion.V01_00;
            }
            return GdmlVersion.V02_00;
        }

        #region extra attributes

        private Dictionary<string, string> Attributes => attributes ?? (attributes = new Dictionary<string, string>());

        /// <summary>Gets or sets an attribute the model has no property for.</summary>
        public string this[string attribute]
        {
            get => attributes != null && attributes.TryGetValue(attribute, out var v) ? v : null;
            set => Attributes[attribute] = value;
        }

        public void Add(string attribute, string value) => Attributes.Add(attribute, value);

        public bool ContainsKey(string attribute) => attributes != null && attributes.ContainsKey(attribute);

        public bool TryGetValue(string attribute, out string value)
        {
            value = null;
            return attributes != null && attributes.TryGetValue(attribute, out value);
        }

        public bool Remove(string attribute) => attributes != null && attributes.Remove(attribute);

        internal IEnumerable<KeyValuePair<string, string>> ExtraAttributes =>
            attributes ?? Enumerable.Empty<KeyValuePair<string, string>>();

        #endregion

        #region tree

        /// <summary>Makes this node the parent of <paramref name="child"/> and returns the child.</summary>
        protected T Adopt<T>(T child) where T : __Node
        {
            if (child != null) child.parent = this;
            return child;
        }

        /// <summary>A child list owned by this node.</summary>
        protected NodeList<T> Children<T>() where T : __Node => new NodeList<T>(this);

        internal void SetParent(__Node newParent) => parent = newParent;

        /// <summary>The fields that hold the node's state, base class first.</summary>
        internal static IEnumerable<FieldInfo> StateFields(Type type)
        {
            lock (FieldCache)
            {
                if (!FieldCache.TryGetValue(type, out var fields))
                {
                    var chain = new List<Type>();
                    for (var t = type; t != null && t != typeof(object); t = t.BaseType) chain.Insert(0, t);
                    fields = chain.SelectMany(t => t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        .Where(f => !f.IsNotSerialized && !f.Name.Contains("<"))
                        .ToArray();
                    FieldCache[type] = fields;
                }
                return fields;
            }
        }

        private static readonly Dictionary<Type, FieldInfo[]> FieldCache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>The direct children, in field order.</summary>
        public IEnumerable<__Node> ChildNodes
        {
            get
            {
                foreach (var f in StateFields(GetType()))
                {
                    var v = f.GetValue(this);
                    if (v is __Node n) yield return n;
                    else if (v is INodeList list)
                        foreach (__Node item in list.ToArray()) yield return item;
                }
            }
        }

        /// <summary>The children a visitor walks: <see cref="ChildNodes"/>, and what a reference was resolved to.</summary>
        internal virtual IEnumerable<__Node> VisitedChildren => ChildNodes;

        /// <summary>Visits this node: the visitor's most specific Visit method for its type.</summary>
        public virtual void Accept(VisitorBase visitor) => visitor.Visit__Node(this);

        /// <summary>
        /// A deep copy: the children are copied, each copy gets a new <see cref="NodeID"/> and
        /// no parent.
        /// </summary>
        public virtual object Clone()
        {
            var copy = (__Node)Activator.CreateInstance(GetType(), true);
            CopyTo(copy);
            return copy;
        }

        /// <summary>A copy of <paramref name="node"/>, or a new node when it is null.</summary>
        public static T AlwaysClone<T>(T node) where T : __Node, new() =>
            node == null ? new T() : (T)node.Clone();

        /// <summary>Copies the state of this node into <paramref name="target"/>, an instance of this type or a subclass.</summary>
        internal void CopyTo(__Node target)
        {
            foreach (var f in StateFields(GetType()))
            {
                var v = f.GetValue(this);
                if (v is __Node n)
                    f.SetValue(target, target.Adopt((__Node)n.Clone()));
                else if (v is INodeList list)
                {
                    var dst = (INodeList)f.GetValue(target);
                    if (dst == null) f.SetValue(target, dst = (INodeList)Activator.CreateInstance(list.GetType(), target));
                    dst.Clear();
                    foreach (__Node item in list.ToArray()) dst.AddNode((__Node)item.Clone());
                }
                else if (v is Dictionary<string, string> d)
                    f.SetValue(target, new Dictionary<string, string>(d));
                else if (v is Array a)
                    f.SetValue(target, a.Clone());
                else if (v is IList l && !(v is string))
                {
                    var dst = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var item in l) dst.Add(item);
                    f.SetValue(target, dst);
                }
                else
                    f.SetValue(target, v);
            }
        }

        #endregion

        /// <summary>Two nodes are equal when they are the same node.</summary>
        public virtual bool Equals(__Node other) => ReferenceEquals(this, other);

        public override string ToString() =>
            string.IsNullOrEmpty(NodeName) ? GetFriendlyNodeName(GetType()) : NodeName;

        #region static helpers

        /// <summary>
        /// The XML element name of a node type: its name without leading underscores, except for
        /// the document structure (root "gdml", content "info", header "documentInfo") and the key
        /// nodes ("physvol" machine, "volume" machine component, "box" controller).
        /// </summary>
        public static string GetXmlElementName(Type type)
        {
            if (typeof(V01_00.GDML).IsAssignableFrom(type)) return "gdml";
            if (type == typeof(V02_00.Content)) return "info";
            if (type == typeof(V02_00.GdmlInfo)) return "documentInfo";
            if (typeof(V01_00.MachineDefinition).IsAssignableFrom(type)) return V02_00.KeyNode.MachineDefinition;
            if (typeof(V01_00.MachineComponent).IsAssignableFrom(type)) return "volume";
            if (typeof(V01_00.ControllerDefinition).IsAssignableFrom(type)) return V02_00.KeyNode.ControllerDefinition;
            return type.Name.TrimStart('_');
        }

        /// <summary>A readable name of a node type, e.g. "Linear Axis" for LinearAxis.</summary>
        public static string GetFriendlyNodeName(Type type) =>
            Regex.Replace(type.Name.TrimStart('_'), "(?<=[a-z0-9])(?=[A-Z])", " ");

        /// <summary>
        /// True when <paramref name="name"/> matches <paramref name="pattern"/> as a whole, where
        /// '*' stands for any characters and '?' for one.
        /// </summary>
        public static bool MatchFullName(string name, string pattern)
        {
            if (name == null || pattern == null) return false;
            var rx = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(name, rx);
        }

        /// <summary>
        /// Converts <paramref name="node"/> (with its subtree) to the types of schema
        /// <paramref name="version"/>: each node whose type has a counterpart of the same name in
        /// the target schema that derives from it becomes that counterpart. The source is left as
        /// it is.
        /// </summary>
        public static T Convert<T>(GdmlVersion version, __Node node) where T : __Node
        {
            if (node == null) return null;
            var copy = (__Node)node.Clone();
            return (T)ConvertTree(version, copy);
        }

        private static __Node ConvertTree(GdmlVersion version, __Node node)
        {
            __Node result = node;
            var target = GdmlLoader.FindNodeType(version, GetXmlElementName(node.GetType()));
            if (target != null && target != node.GetType() && node.GetType().IsAssignableFrom(target))
            {
                result = (__Node)Activator.CreateInstance(target, true);
                node.CopyTo(result);
            }
            foreach (var f in StateFields(result.GetType()))
            {
                var v = f.GetValue(result);
                if (v is __Node child)
                    f.SetValue(result, result.Adopt(ConvertTree(version, child)));
                else if (v is INodeList list)
                {
                    var items = list.ToArray();
                    list.Clear();
                    foreach (__Node item in items) list.AddNode(ConvertTree(version, item));
                }
            }
            return result;
        }

        #endregion
    }

    /// <summary>A list of child nodes that keeps their <see cref="__Node.Parent"/> up to date.</summary>
    internal interface INodeList
    {
        __Node Owner { get; }
        Type ItemType { get; }
        void AddNode(__Node node);
        __Node[] ToArray();
        void Clear();
    }

    /// <summary>A list of child nodes owned by a node; added items get the owner as parent.</summary>
    [Serializable]
    public class NodeList<T> : ObservableCollection<T>, INodeList where T : __Node
    {
        private readonly __Node owner;

        public NodeList(__Node owner) { this.owner = owner; }

        __Node INodeList.Owner => owner;
        Type INodeList.ItemType => typeof(T);
        void INodeList.AddNode(__Node node) => Add((T)node);
        __Node[] INodeList.ToArray() => this.Cast<__Node>().ToArray();

        protected override void InsertItem(int index, T item)
        {
            item?.SetParent(owner);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            item?.SetParent(owner);
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            var item = this[index];
            base.RemoveItem(index);
            if (item?.Parent == owner) item.SetParent(null);
        }
    }

    /// <summary>Value helpers of the model.</summary>
    public static class NodeExtensions
    {
        /// <summary>The text a value has in a GDML document.</summary>
        public static string ToXml(this object value) => XmlValue.Format(value);
    }
}

/// <summary>Helpers the editor calls on nodes that may be null.</summary>
public static class GdmlNodeExtensions
{
    /// <summary>A copy of <paramref name="node"/>, or a new node when it is null.</summary>
    public static T AlwaysClone<T>(this T node) where T : gdml.Nodes.__Node, new() =>
        node == null ? new T() : (T)node.Clone();
}
