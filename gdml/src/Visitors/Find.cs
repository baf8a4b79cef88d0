using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using gdml.Nodes;
using gdml.Nodes.V01_00;

namespace gdml.Visitors
{
    /// <summary>
    /// Finds the nodes of type <typeparamref name="T"/> (a node type or an interface) in a tree,
    /// the root included, in pre-order. With <c>recursive</c> the search goes on into the machine
    /// components that component references were resolved to.
    /// </summary>
    public class Find<T> : VisitorBase where T : class
    {
        private readonly List<T> foundNodes = new List<T>();
        private Func<__Node, bool> predicate;

        /// <summary>The first node found, or null.</summary>
        public T FoundNode => foundNodes.FirstOrDefault();

        /// <summary>All nodes found by the last Apply.</summary>
        public IList<T> FoundNodes => foundNodes;

        public bool Apply(__Node root, bool recursive = true) => Run(root, recursive, null);

        /// <summary>
        /// Finds the nodes whose <paramref name="attribute"/> has <paramref name="value"/>: a
        /// property of that name, or else an attribute of the node (<see cref="__Node.this[string]"/>);
        /// a string value may hold '*' wildcards.
        /// </summary>
        public bool Apply(__Node root, string attribute, object value, bool recursive = true) =>
            Run(root, recursive, n => HasValue(n, attribute, value));

        public bool Apply(__Node root, NodeTag tag, object value, bool recursive = true) =>
            Apply(root, tag.ToString(), value, recursive);

        /// <summary>Finds the nodes whose name or full name matches <paramref name="namePattern"/> ('*' as wildcard).</summary>
        public bool Apply(__Node root, string namePattern, bool recursive) =>
            Run(root, recursive, n => __Node.MatchFullName(n.NodeName, namePattern) || __Node.MatchFullName(n.FullNodeName, namePattern));

        public static IEnumerable<T> FindAll(__Node root)
        {
            var find = new Find<T>();
            find.Apply(root);
            return find.FoundNodes;
        }

        public static T FindFirst(__Node root) => FindAll(root).FirstOrDefault();

        private bool Run(__Node root, bool recursive, Func<__Node, bool> filter)
        {
            foundNodes.Clear();
            predicate = filter;
            FollowReferences = recursive;
            Break = false;
            root?.Accept(this);
            return foundNodes.Count > 0;
        }

        protected internal override void Visit__Node(__Node node)
        {
            if (node is T t && (predicate == null || predicate(node)))
                foundNodes.Add(t);
            base.Visit__Node(node);
        }

        protected internal override void Visit_Node(_Node node) => Visit__Node(node);

        protected internal override void Visit_WorkpieceShape(_WorkpieceShape node) => Visit__Node(node);

        protected internal override void VisitComponentReference(ComponentReference node) => Visit__Node(node);

        private static bool HasValue(__Node node, string attribute, object value)
        {
            var pi = node.GetType().GetProperty(attribute);
            if (pi != null && pi.GetIndexParameters().Length == 0)
                return Equals(pi.GetValue(node, null), value);
            if (!node.TryGetValue(attribute, out var text)) return false;
            if (value is string pattern) return __Node.MatchFullName(text, pattern);
            return string.Equals(text, value.ToXml(), StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>Finds a node by its name or full name, matched as a pattern with '*' wildcards or as a regular expression.</summary>
    public class FindByName : VisitorBase
    {
        private readonly List<__Node> foundNodes = new List<__Node>();
        private Func<string, bool> match;
        private bool fullName, findAll;

        /// <summary>The first node found (the last one with findAll), or null.</summary>
        public __Node FoundNode { get; private set; }

        public IList<__Node> FoundNodes => foundNodes;

        public bool Apply(__Node root, string pattern, bool fullName, bool findAll, bool regExp)
        {
            this.fullName = fullName;
            this.findAll = findAll;
            if (regExp)
            {
                var rx = new System.Text.RegularExpressions.Regex(pattern);
                match = rx.IsMatch;
            }
            else
                match = name => __Node.MatchFullName(name, pattern);
            foundNodes.Clear();
            FoundNode = null;
            Break = false;
            root?.Accept(this);
            return FoundNode != null;
        }

        protected internal override void Visit__Node(__Node node)
        {
            var name = fullName ? node.FullNodeName : node.NodeName;
            if (!string.IsNullOrEmpty(node.NodeName) && match(name))
            {
                foundNodes.Add(FoundNode = node);
                if (!findAll)
                {
                    Break = true;
                    return;
                }
            }
            base.Visit__Node(node);
        }

        protected internal override void Visit_Node(_Node node) => Visit__Node(node);

        protected internal override void Visit_WorkpieceShape(_WorkpieceShape node) => Visit__Node(node);

        protected internal override void VisitComponentReference(ComponentReference node) => Visit__Node(node);
    }
}
