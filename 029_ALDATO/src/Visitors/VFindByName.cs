using gdml.Nodes;
using ALDATO.TreeNodes;
using ALDATO.TreeNodes.V01_00;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace ALDATO.Visitors
{
    /// <summary>
	/// find TN* with name matching user's pattern
    /// </summary>
    class VFindByName : TNVisitorBase
    {
        /// <summary>
        /// These fields hold the search options from the last Apply call and are read for every
        /// node visited.
        /// </summary>
        bool _fullName;
        bool _findAll;
        bool _regExp;
        bool _followRefs;
        string _pattern;
        Regex _rx;
        /* need list, order of search is relevant */
        private List<TN> _foundNodes = new List<TN>();

        public VFindByName() {}

        /// <summary>
        /// gets the last found node or null if nothing found
        /// </summary>
        internal TN FoundNode { get; private set; }

        /// <summary>
        /// gets a readonly list of all found nodes.
        /// </summary>
        internal ReadOnlyCollection<TN> FoundNodes => new ReadOnlyCollection<TN>(_foundNodes);

        /// <summary>
        /// Apply by pattern string
        /// </summary>
        public bool Apply(TN treeNode, string pattern, bool fullName, bool findAll, bool regExp, bool followRefs)
        {
            _pattern = pattern;
            _fullName = fullName;
            _findAll = findAll;
            _regExp = regExp;
            this._followRefs = followRefs;
            // Break is cleared because it survives from any earlier search that stopped on a
            // match.
            Break = false;

            // Compiled only in regex mode. Otherwise the pattern goes to __Node.MatchFullName.
            _rx = _regExp ? new Regex(_pattern, RegexOptions.Compiled) : null;

            FoundNode = null;
            // A new list is created rather than cleared, so a FoundNodes collection taken earlier
            // keeps wrapping the old results.
            _foundNodes  = new List<TN>();

            /* apply the visitor */
            treeNode.Accept(this);

            return (null != FoundNode);
        }

        /// <summary>
        /// The node is tested before its children, so the first match found is the first in
        /// pre-order.
        /// </summary>
        protected internal override void Visit_TreeNode(TN tn)
		{
            /* assume... */
            string name;

            /* determine the name */
            if (tn is TN__Node)
            {
                /* derived from TN__Node */
                name = _fullName 
                    ? (tn as TN__Node).FullNodeName 
                    : (tn as TN__Node).NodeName;
            }
            else
            {
                /* first, find some signaling name property */
                var nameProperty_pi = tn.GetNodeNameProperty();
                /* found one? */
                if (nameProperty_pi == null)
                {
                    /* no */
                    name = null;
                }
                else
                {
                    /* yes */
                    name = nameProperty_pi.GetValue(tn) as string;
                }
			}

            /* valid name found */
            if (!string.IsNullOrEmpty(name))
            {
                /* match? */
                if (_regExp 
                    ? _rx.IsMatch(name)
                    : __Node.MatchFullName(name, _pattern) )
                {
                    /* yes, proceed logic */
                    _foundNodes.Add(FoundNode = tn as TN);
                    // In single-find mode the walk stops at the first match, and FoundNode then
                    // holds that node. With findAll, FoundNode holds the last match.
                    if (!_findAll)
                    {
                        Break = true;
                        return;
                    }
                }
            }

			// recurse
            if (_followRefs || !(tn is TN_ComponentReference))
            {
                // A component reference's children are walked only when followRefs is set. The
                // reference node itself is still tested against the pattern.
                base.Visit_TreeNode(tn);
            }
        }
	}
}
