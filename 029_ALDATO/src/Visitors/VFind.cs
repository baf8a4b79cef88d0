using ALDATO.TreeNodes;
using System.Collections.Generic;
using System.Reflection;

namespace ALDATO.Visitors
{
    /// <summary>
    /// Use this visitor to find all nodes of type 'T'.<br/>
    /// To narrow down the search, you can apply a property with a certain value 
    /// or a custom predicate.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    class VFind<T> : TNVisitorBase where T : TN
    {
        /// <summary>
        /// Set by the property overload of Apply and cleared only by the predicate overload, so a
        /// later plain Apply call on the same instance still filters by this property.
        /// </summary>
        private PropertyInfo _pi;
        private object _propertyValue;
        /// <summary>
        /// Used only when _pi is null, because the property filter takes precedence. It too stays
        /// set between calls.
        /// </summary>
        private System.Func<TN, bool> _predicate;
        /// <summary>
        /// Current nesting level, counted from the node passed to Apply as level 0.
        /// </summary>
        private int depth;
        private readonly List<T> foundNodes = new List<T>();

        public VFind() { }

        /// <summary>
        /// a list of nodes, which match the searchin criterion(s)
        /// </summary>
        public IList<T> FoundNodes => foundNodes;

        /// <summary>
		/// only the 'visitor method' of 'TN' is executed recursively
        /// (at most to the specified depth).<br/>
        /// other 'visitor methods' are executed exactly once per node.
        /// </summary>
        public int? MaxDepth { get; set; }

        /// <summary>
        /// search for any 'T' in the tree below rootNode
        /// </summary>
        public bool Apply(TN rootNode)
        {
            /* prepare */
            this.foundNodes.Clear();
            // Depth is reset so that a MaxDepth limit counts from the new root every time.
            this.depth = 0;

            // do the search
            rootNode.Accept(this);

            // Returns true when at least one node matched. Results accumulate across the whole
            // tree, since Break is never set here.
            return 0 < this.foundNodes.Count;
        }

        /// <summary>
		/// search for any 'T' with property <paramref name="propertyName"/>
		/// having the value <paramref name="propertyValue"/>, in the tree below rootNode.
		/// </summary>
        public bool Apply(TN rootNode, string propertyName, object propertyValue)
        {
            // Looks up the public instance property on T. If no property has that name, the list
            // is emptied and the search never runs.
            this._pi = typeof(T).GetProperty(propertyName);
			if (null == _pi)
			{
                this.foundNodes.Clear();
                return false;
            }
            // Compared with object.Equals, so boxed value types match by value and a null value
            // matches nodes whose property is null.
            this._propertyValue = propertyValue;
            depth = 0;

            // forward to basic implementation
            return Apply(rootNode);
        }

        /// <summary>
		/// searches for any 'T' with predicate(<see cref="TN"/>) being true,
		/// in the tree below rootNode.
		/// </summary>
        public bool Apply(TN rootNode, System.Func<TN, bool> predicate)
        {
            // A null predicate falls back to collecting every T; any earlier property filter is
            // dropped.
            this._pi = null;
            this._predicate = predicate;
			depth = 0;

			// forward to basic implementation
			return Apply(rootNode);
		}

        /// <summary>
        /// collects all trees of type 'T'
        /// </summary>
        protected internal override void Visit_TreeNode(TN tn)
        {
            // The node is tested before its children, so matches are listed in pre-order.
            if (tn is T)
            {
                if (null != _pi)
                {
                    if (object.Equals(_pi.GetValue(tn,null), _propertyValue))
                    {
                        this.foundNodes.Add(tn as T);
                    }
                }
                else if (null != _predicate)
                {
                    if (_predicate(tn))
                    {
                        this.foundNodes.Add(tn as T);
                    }
                }
                else
                {
                    this.foundNodes.Add(tn as T);
                }
            }

            // With MaxDepth 1, the root (level 0) and its direct children (level 1) are tested,
            // and the grandchildren are never reached.
            if (this.MaxDepth.HasValue)
            {
                if (this.MaxDepth.Value <= this.depth)
                {
                    // recursion locked
                    return;
                }
            }
            // Depth is raised only around the recursion, so siblings share the same level.
            this.depth++;
            // recurse
            base.Visit_TreeNode(tn);
            this.depth--;
        }
    }
}
