/*
 * Holds the editing state of a formatted-text value: a parse tree it owns, a caret and a pivot
 * whose span is the selection, and a pending style for the next typed text. NodeCaretInfoCache
 * numbers caret positions over the tree, prefix positions first, then children, then postfix.
 * Edits change the tree and call DirtyElem, which clears that cache and marks the UI elements for
 * layout. Navigation, hit testing and caret placement read the laid-out section elements.
 * Begin/EndAtomicOperation nest and defer caret verification, events and undo snapshots to the
 * outermost end, so a compound edit reports once.
 */
using System;
using System.Collections.Generic;

using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.IO;
using Infragistics.Shared;
using Infragistics.Win;
using System.ComponentModel;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Provides information and contextual services pertaining to text-editing operations on the <see cref="FormattedTextElem"/>/<see cref="ParsedFormattedTextValue"/>.
	/// </summary>
	public class FormattedTextEditInfo: IDisposable
    {
		#region Data members
		
		internal const int CARET_WIDTH = 1; 

        // The parse information associated with the FormattedTextElem's Value.
        //
        private ParsedFormattedTextValue parsedValue;

		// Cached values
        private bool needsToRepositionCaret = true;
        /// <summary>
        /// Both flags are set by DirtyCaretPosition and cleared only in PositionCaretHelper.
        /// VerifyCaretAndSelection positions the caret while either is set. They start true, so the
        /// first verification positions the caret.
        /// </summary>
        private bool needsToRecalcSelectionRects = true;
        private FormattedLinkEmbeddableUIElement embeddableElem = null;
        /// <summary>
        /// Caret and pivot stay within 0..MaxCaretPosition because their property setters clamp
        /// every assignment. The selection is the span between them, whichever of the two is
        /// larger.
        /// </summary>
        private int caretPosition = 0;
        private int pivotPosition = 0;
        /// <summary>
        /// The selection as it was at the last caret positioning. PositionCaretHelper compares it
        /// with the current one to decide whether the whole element must repaint.
        /// </summary>
        private Range lastSelection = Range.Empty;
        private CaretUIElement caretElement;
        /// <summary>
        /// Remembered horizontal caret position for repeated up/down and page moves. It is stored
        /// relative to FormattedTextElem.Rect.X, so it still names the same column if the element
        /// moves. A value of -1 means nothing is remembered.
        /// </summary>
        private int navigateUpDownCaretXPosRelative = -1;
		/// <summary>
		/// Recreated for each new value in SetValue, emptied by DirtyElem and rebuilt lazily on the
		/// next lookup.
		/// </summary>
		private NodeCaretInfoCache caretInfoCache = null;
		/// <summary>
		/// Records a scroll request made while the caret still needed positioning.
		/// PositionCaretHelper carries it out once the caret rectangle is known.
		/// </summary>
		private bool needsToScrollCaretIntoView = false;
        /// <summary>
        /// Reentrancy guard for PositionCaret, set only around PositionCaretHelper.
        /// </summary>
        private bool inPositionCaret = false;
        /// <summary>
        /// Pending style for text typed at the caret when nothing is selected. The CaretPosition
        /// setter and most actions clear it. Style actions, and ClearStyleAttributes or ApplyStyle
        /// without a selection, set it.
        /// </summary>
        StyleInfo m_currStyleInfo = null;
        /// <summary>
        /// True from DirtyElem until OnAfterPositionChildElements. While it is set, section
        /// geometry is out of date: SetCaretPosHelper and Delete skip their visible-position
        /// searches, and VerifyElems forces a layout.
        /// </summary>
        bool elementsDirty = false;
        /// <summary>
        /// Auto-scroll timer that exists only while a drag has left the view. StartScrollTimer
        /// creates it and StopScrollTimer disposes it.
        /// </summary>
        Timer scrollTimer;
        /// <summary>
        /// Last time each axis scrolled, so the tick handler can space horizontal and vertical
        /// scroll steps independently.
        /// </summary>
        DateTime lastScrollTimeInMilliSecondsHoriz = DateTime.MinValue;
        DateTime lastScrollTimeInMilliSecondsVert = DateTime.MinValue;
		/// <summary>
		/// Created on first use through the ActionHistory property. CanPerformAction reads this
		/// field directly, so asking about undo or redo does not create a history.
		/// </summary>
		private ActionHistory actionHistory = null;
        private EditContextMenu contextMenu = null;
		/// <summary>
		/// Nesting depth of atomic operations. A positive value means events and caret verification
		/// are deferred.
		/// </summary>
		private int atomicOperationCounter = 0;
		/// <summary>
		/// Deferred event flags. They are set while an atomic operation is open and consumed by the
		/// outermost EndAtomicOperation.
		/// </summary>
		private bool needsToRaiseValueChanged = false;
        private bool needsToRaiseEditStateChanged = false;
        /// <summary>
        /// Snapshot taken when the outermost atomic operation began with takeUndoSnapshot true. An
        /// outermost EndAtomicOperation(true) stores it in the history.
        /// </summary>
        private ActionHistory.ActionBase undoSnapshot = null;
        /// <summary>
        /// Set by the public SelectionStart and SelectionLength setters and by SelectAll; nothing
        /// in this class clears it.
        /// </summary>
        internal bool selectionChangedExternallyFlag = false;
        internal bool processNextLinkClick = false;
        private SpellCheckerTarget spellCheckerTarget = null;
		#endregion Data members

		#region Construction

        /// <summary>
        /// Throws ArgumentNullException for a null element. It then loads the element's current
        /// value with cloneValue true, so this class stores the Clone() result rather than the
        /// instance LinkEditorInfo holds.
        /// </summary>
        internal FormattedTextEditInfo(FormattedLinkEmbeddableUIElement embeddableElem)
        {
            if (null == embeddableElem)
            {
                throw new ArgumentNullException();
            }

            this.embeddableElem = embeddableElem;

            this.SetValue(embeddableElem.LinkEditorInfo.Value, true);
		}

		#endregion Construction
		
		#region Atomic operation methods and properties

        internal void BeginAtomicOperation() { this.BeginAtomicOperation(false); }

        /// <summary>
        /// Only the outermost call can take an undo snapshot. A nested call with takeUndoSnapshot
        /// true just deepens the nesting and keeps the snapshot taken at the outer level. The
        /// snapshot is taken before the counter rises, while no atomic operation is recorded as
        /// open.
        /// </summary>
        internal void BeginAtomicOperation(bool takeUndoSnapshot)
        {
            if (!this.AtomicOperationInProgress)
            {
                if (takeUndoSnapshot)
                    this.undoSnapshot = this.TakeSnapshotHelper(null);
            }
			
			this.atomicOperationCounter++; 
		}

		internal bool AtomicOperationInProgress	{ get { return this.atomicOperationCounter > 0; } }

		internal void EndAtomicOperation() { this.EndAtomicOperation(false); }

		/// <summary>
		/// Calls beyond the matching Begin do nothing, since the counter is only decremented while
		/// it is positive. Only the call that brings the depth to zero does the closing work: it
		/// stores the snapshot (when storeUndoSnapshot is true and one exists), verifies caret and
		/// selection, and raises the deferred events. Inner calls only decrement.
		/// </summary>
		internal void EndAtomicOperation(bool storeUndoSnapshot)
		{
			if (this.AtomicOperationInProgress)
			{
				this.atomicOperationCounter--;

				if (!this.AtomicOperationInProgress)
				{
					if (storeUndoSnapshot && undoSnapshot != null)
					{
						this.SaveSnapshot(undoSnapshot);
						undoSnapshot = null;
					}
					
					// Caret verification was suppressed while the operation was open, because
					// VerifyCaretAndSelection returns early whenever AtomicOperationInProgress is
					// true. This call catches up.
					this.VerifyCaretAndSelection();

                    // A pending value change takes precedence because RaiseValueChangedEvent
                    // raises the edit-state event first, so one branch covers both. Both flags are
                    // cleared afterwards; with the counter now at zero, the raise happens
                    // directly.
                    if (needsToRaiseValueChanged)
                        RaiseValueChangedEvent();
                    else if (needsToRaiseEditStateChanged)
                        RaiseEditStateChanged();
                    needsToRaiseEditStateChanged = false;
					needsToRaiseValueChanged = false;
				}
			}
		}

        /// <summary>
        /// Outside an atomic operation the editor is notified at once. Inside one, only a flag is
        /// set, and EndAtomicOperation raises the event a single time.
        /// </summary>
        internal void RaiseEditStateChanged()
        {
            // Ensure that we are only raising for our FormattedTextEditInfo and not one left-over that is not being used.
            //
            if (this.Editor.EditInfo == this)
            {
                if (!AtomicOperationInProgress)
                {
                    this.Editor.OnEditStateChanged(new EditStateChangedEventArgs());
                }
                else
                    this.needsToRaiseEditStateChanged = true;
            }
        }

		/// <summary>
		/// Raises edit state first, under the same immediate-or-deferred rule. Outside an atomic
		/// operation it then notifies the spell-checker target and the editor. Inside one it sets
		/// needsToRaiseValueChanged, so EndAtomicOperation raises everything once.
		/// </summary>
		internal void RaiseValueChangedEvent()
		{
			// Ensure that we are only raising for our FormattedTextEditInfo and not one left-over that is not being used.
			//
			if (this.Editor.EditInfo == this)
			{
                this.RaiseEditStateChanged();

                if (!AtomicOperationInProgress)
				{
                    // Tested through HasSpellCheckerTarget so that a spell-checker target is never
                    // created just to be told about a change.
                    if (HasSpellCheckerTarget)
                        this.SpellCheckerTarget.RaiseTextChanged();

					this.Editor.RaiseValueChangedEvent();
				}
				else
					this.needsToRaiseValueChanged = true;
			}
		}
		#endregion Atomic operation methods and properties

        /// <summary>
        /// Created on first access and reused afterwards; HasSpellCheckerTarget tells whether that
        /// has happened yet.
        /// </summary>
        internal SpellCheckerTarget SpellCheckerTarget
        {
            get
            {
                if (this.spellCheckerTarget == null)
                {
                    this.spellCheckerTarget = new SpellCheckerTarget(this);
                }

                return this.spellCheckerTarget;
            }
        }

        internal bool HasSpellCheckerTarget { get { return this.spellCheckerTarget != null; } }

        #region Undo/Redo
		/// <summary>
		/// Lazily created; reading CurrentState or performing undo/redo through this property
		/// creates an empty history if none exists.
		/// </summary>
		private ActionHistory ActionHistory	{ get { return this.actionHistory ?? (this.actionHistory = new ActionHistory(this)); } } 
		#endregion Undo/Redo

        #region Caret navigation helper methods
        /// <summary>
        /// Converts between the absolute coordinate callers use and the stored relative one.
        /// Example: with FormattedTextElem.Rect.X at 10, setting 35 stores 25; if the element later
        /// sits at X 12, the getter returns 37.
        /// </summary>
        private int NavigateUpDownCaretXPos
        {
            get { return this.FormattedTextElem.Rect.X + this.navigateUpDownCaretXPosRelative; }
            set { this.navigateUpDownCaretXPosRelative = value - this.FormattedTextElem.Rect.X; }
        }

        /// <summary>
        /// Any stored value of zero or more counts, so a column exactly at the element's left edge
        /// is still remembered.
        /// </summary>
        private bool HasNavigateUpDownCaretXPos { get { return this.navigateUpDownCaretXPosRelative >= 0; } }

        /// <summary>
        /// The CaretPosition setter calls this on every real move. An up/down move must therefore
        /// store its column after moving the caret, as NavigateUpDownHelper does.
        /// </summary>
        private void ResetNavigateUpDownCaretXPos() { this.navigateUpDownCaretXPosRelative = -1; } 
        #endregion Caret navigation helper methods

        internal NodeCaretInfoCache CaretInfoCache
        {
            get { return this.caretInfoCache; }
        }

        /// <summary>
        /// Created lazily for FormattedTextElem the first time the caret is needed.
        /// </summary>
        internal CaretUIElement CaretElement
        {
            get
            {
                if (null == this.caretElement)
                    this.caretElement = new CaretUIElement(this.FormattedTextElem);

                return this.caretElement;
            }
        }

        internal void StartCaret()
        {
            this.CaretElement.Start();
        }

        /// <summary>
        /// Does nothing when the caret element was never created, so stopping never creates one.
        /// </summary>
        internal void StopCaret()
        {
            if (null != this.caretElement)
                this.caretElement.Stop();
        }
        
        #region Nested types

        #region NodeCaretInfoCache
        /// <summary>
        /// Maps every node of one tree to its caret positions. VerifyCache fills the dictionary in
        /// one pass the first time it is queried after construction or DirtyCache. buildCounter
        /// grows with each rebuild and continues from the cache this one replaced, so the count
        /// does not restart when SetValue installs a new tree.
        /// </summary>
        internal class NodeCaretInfoCache
        {
            private NodeBase rootNode;
            private Dictionary<NodeBase, NodeCaretInfo> cache;
            private int buildCounter;

            internal NodeCaretInfoCache(NodeBase rootNode, NodeCaretInfoCache lastCache)
            {
                this.rootNode = rootNode;
                this.cache = new Dictionary<NodeBase, NodeCaretInfo>();
                if (lastCache != null)
                    this.buildCounter = lastCache.buildCounter + 1;
            }

            internal NodeBase RootNode { get { return this.rootNode; } }

            /// <summary>
            /// Numbers positions depth first. The node's prefix positions start at caretStartPos,
            /// each child starts after the prefix plus all earlier children, and the postfix
            /// follows the children. Example: a root with prefix 1 and postfix 1 whose children
            /// total 3 and 2 gives the first child start 1, the second start 4, and the root a
            /// total of 7 at start 0.
            /// </summary>
            private int BuildCacheHelper(NodeBase node, int caretStartPos)
            {
                int prefixCount = node.PrefixCaretPositionCount;
                int childCount = 0;

                if (node.HasChildNodes)
                    foreach (NodeBase child in node.ChildNodes)
                        childCount += this.BuildCacheHelper(child, caretStartPos + prefixCount + childCount);

                NodeCaretInfo caretInfo = new NodeCaretInfo(caretStartPos, prefixCount, childCount, node.PostfixCaretPositionCount);
                this.cache[node] = caretInfo;

                return caretInfo.TotalCount;
            }

            /// <summary>
            /// An empty dictionary is the dirty marker. After a build the root has an entry, so the
            /// next call returns without rebuilding. The returned build count changes only when a
            /// rebuild happened.
            /// </summary>
            internal int VerifyCache()
            {
                if (0 == this.cache.Count)
                {
                    this.BuildCacheHelper(this.rootNode, 0);
                    buildCounter++;
                }

                return this.buildCounter;
            }

            internal void DirtyCache()
            {
                this.cache.Clear();
            }

            /// <summary>
            /// Verifies first, so a cache emptied by DirtyCache is rebuilt before the lookup.
            /// Returns null for a null node and for a node not reached from the root, such as one
            /// that was removed.
            /// </summary>
            internal NodeCaretInfo GetNodeCaretInfo(NodeBase node)
            {
                this.VerifyCache();

                if (null == node)
                    return null;

                NodeCaretInfo info;
                this.cache.TryGetValue(node, out info);
                return info;
            }

            internal Range GetCaretRange(NodeBase node)
            {
                NodeCaretInfo info = this.GetNodeCaretInfo(node);
                // A node unknown to the cache yields Range.Empty, that is start 0 and length 0.
                // This looks the same as an empty range at the document start.
                return null == info ? Range.Empty : info.TotalRange;
            }
           
			internal int GetCaretPosition(NodeBase node) { return this.GetCaretRange(node).Start; }

			internal int GetCaretPositionCount(NodeBase node) { return this.GetCaretRange(node).Length; }

			internal NodeBase GetNodeWithCaretPositionNoRefParam(int position)
            {
                return this.GetNodeWithCaretPosition(ref position);
            }

            /// <summary>
            /// Resolves an absolute position to the deepest node owning it and rewrites position as
            /// an offset inside that node. Example with the tree above: position 5 loses the root
            /// prefix to become 4, skips the first child's 3 to become 1, and descends into the
            /// second child with 1.
            /// </summary>
            internal NodeBase GetNodeWithCaretPosition(ref int position)
            {
                return this.GetNodeWithCaretPositionHelper(this.rootNode, ref position);
            }

            /// <summary>
            /// For a prefix hit, the returned position is the offset from the node's start. For a
            /// postfix hit, it is the offset from the start of the postfix section, because the
            /// prefix and all children were subtracted. On a miss the method returns null and
            /// position ends as the distance past the node's last position: a position equal to the
            /// total count comes back as 0. A negative position stays negative.
            /// </summary>
            internal NodeBase GetNodeWithCaretPositionHelper(NodeBase node, ref int position)
            {
                if (position >= 0 && position < node.PrefixCaretPositionCount)
                    return node;

                position = position - node.PrefixCaretPositionCount;

                for (NodeBase child = node.FirstChildNode; null != child; child = child.NextSiblingNode)
                {
                    int childCaretCount = this.GetCaretPositionCount(child);
                    if (position < childCaretCount)
                        return this.GetNodeWithCaretPositionHelper(child, ref position);

                    position = position - childCaretCount;
                }

                if (position >= 0 && position < node.PostfixCaretPositionCount)
                    return node;

                position = position - node.PostfixCaretPositionCount;

                return null;
            }

            /// <summary>
            /// Climbs from n while the parent's whole caret range lies inside range. It returns the
            /// highest such ancestor, or n itself when even its parent sticks out.
            /// </summary>
            internal NodeBase GetNodes_GetContainedAncestorNodes(NodeBase n, Range range)
            {
                for (NodeBase parent = n.Parent; null != parent && range.Contains(this.GetCaretRange(parent)); parent = n.Parent)
                    n = parent;

                return n;
            }

            /// <summary>
            /// Returns each overlapping node with the overlap expressed relative to that node's own
            /// start, or null when the range is empty or touches nothing. The last position taken
            /// is End - 1 because ranges exclude their end. Example: range start 2 length 4 against
            /// a node spanning 4..10 gives that node the entry start 0 length 2.
            /// </summary>
            internal Dictionary<NodeBase, Range> GetNodes(Range range, bool minimal)
            {
                if (range.IsEmpty)
                    return null;

                int start = range.Start;
                int end = range.End - 1;
                NodeBase startNode = this.GetNodeWithCaretPosition(ref start);
                NodeBase endNode = this.GetNodeWithCaretPosition(ref end);

                if (null == startNode || null == endNode)
                    return null;

                NodeBase commonNode = NodeBase.GetCommonAncestor(startNode, endNode);
                if (null == commonNode)
                    return null;

                // The walk starts from the common ancestor raised as far as it stays inside the
                // range. A range covering a whole node therefore starts at that node rather than
                // at one of its children.
                commonNode = this.GetNodes_GetContainedAncestorNodes(commonNode, range);

                Dictionary<NodeBase, Range> nodesInRange = new Dictionary<NodeBase, Range>();
                Dictionary<NodeBase, object> fullyContainedNodes = new Dictionary<NodeBase, object>();
                // With minimal true, a node whose parent was already recorded as fully contained
                // is marked too but left out of the result. Only the topmost fully covered nodes
                // and the partly covered ones are returned. This skipping works only for nodes
                // visited after their parent. A partly covered commonNode also appears, with its
                // partial overlap.
                foreach (NodeBase node in commonNode.TrivialDescendantNodes)
                {
                    Range nodeRange = this.GetCaretRange(node);
                    Range intersection = Range.Intersect(range, nodeRange);

                    if (minimal && null != node.Parent && fullyContainedNodes.ContainsKey(node.Parent))
                        fullyContainedNodes.Add(node, null);
                    else if (!intersection.IsEmpty)
                    {
                        if (intersection.Contains(nodeRange))
                            fullyContainedNodes.Add(node, null);

                        intersection.Start -= nodeRange.Start;
                        nodesInRange.Add(node, intersection);
                    }
                }

                return 0 < nodesInRange.Count ? nodesInRange : null;
            }

            /// <summary>
            /// Not minimal, so descendants of fully covered nodes are returned as well as the
            /// covered nodes themselves.
            /// </summary>
            internal IEnumerable<NodeBase> GetIntersectingNodes(Range range)
            {
                Dictionary<NodeBase, Range> nodesInRange = this.GetNodes(range, false);
                return null == nodesInRange ? null : nodesInRange.Keys;
            }

            /// <summary>
            /// Returns null rather than an empty list when no block node qualifies. With
            /// onlyFullyIntersecting, blocks that only partly overlap the range are skipped.
            /// </summary>
            internal IEnumerable<NodeBase> GetBlockNodes(Range range, bool onlyFullyIntersecting)
            {
                List<NodeBase> results = null;

                IEnumerable<NodeBase> intersectingNodes = this.GetIntersectingNodes(range);
                if (null != intersectingNodes)
                {
                    foreach (NodeBase node in intersectingNodes)
                    {
                        if (node is NodeBlock && (!onlyFullyIntersecting || range.Contains(this.GetCaretRange(node))))
                        {
                            if (null == results)
                                results = new List<NodeBase>();

                            results.Add(node);
                        }
                    }
                }

                return results;
            }

            /// <summary>
            /// Follows LastChildNode down from the root to the deepest last descendant.
            /// GetInsertNode uses it when a position lies past the end of the tree.
            /// </summary>
            internal NodeBase GetLastNode()
            {
                NodeBase n = this.rootNode;

                while (n.HasChildNodes)
                    n = n.LastChildNode;

                return n;
            }
        } 
        #endregion NodeCaretInfoCache

        #region NodeCaretInfo
        /// <summary>
        /// An absolute start plus prefix, child and postfix counts; the absolute ranges are laid
        /// out in that order. Example: Position 10 with counts 1, 4 and 1 gives TotalRange 10..16,
        /// ChildRange 11..15 and PostfixRange 15..16, while ChildRangeRelative is 1..5.
        /// </summary>
        internal class NodeCaretInfo
        {
            private int position;
            private int prefixCount;
            private int childCount;
            private int postfixCount;

            internal NodeCaretInfo(int position, int prefixCount, int childCount, int postfixCount)
            {
                this.position = position;
                this.prefixCount = prefixCount;
                this.childCount = childCount;
                this.postfixCount = postfixCount;
            }

            internal int TotalCount		{ get { return this.prefixCount + this.childCount + this.postfixCount; } }
            internal int Position		{ get { return this.position; }			set { this.position = value; } }
            internal int PrefixCount	{ get { return this.prefixCount; }		set { this.prefixCount = value; } }
            internal int ChildCount		{ get { return this.childCount; }		set { this.childCount = value; } }
            internal int PostfixCount	{ get { return this.postfixCount; }		set { this.postfixCount = value; } }
			internal Range TotalRange	{ get { return new Range(this.Position, TotalCount); } }
			internal Range PrefixRange	{ get { return new Range(this.Position, prefixCount); } }
			internal Range ChildRange	{ get { return new Range(this.Position + this.PrefixCount, this.ChildCount); } }
            internal Range PostfixRange { get { return new Range(this.Position + this.PrefixCount + this.ChildCount, this.PostfixCount); } }
            
            // Relative to the start of the NodeCaretInfo's caret positions.
            //
            internal Range TotalRangeRelative		{ get { return new Range(0, this.TotalCount); } }
			internal Range PrefixRangeRelative		{ get { return new Range(0, this.PrefixCount); } }
			internal Range ChildRangeRelative		{ get { return new Range(this.PrefixCount, this.ChildCount); } }
			internal Range PostfixRangeRelative		{ get { return new Range(this.PrefixCount + this.ChildCount, this.PostfixCount); } }
        }

        #endregion NodeCaretInfo

        /// <summary>
        /// Categories tested by IsCaretPositionOfType. Without CombineUsingAnd the listed
        /// categories are alternatives and any match succeeds; with it, every listed category must
        /// match.
        /// </summary>
        [Flags]
        private enum CaretPositionType
        {
            TextCharacter = 1,
            NonTextCharacter = 2,

            SpaceCharacter = 4,
            NonSpaceCharacter = 8,

            WordCharacter = 16,
            NonWordCharacter = 32,

            CombineUsingAnd = 32768
        }

        /// <summary>
        /// Half-open span [Start, End). Any length of zero or less counts as empty, and Empty is
        /// the zero-length range at 0.
        /// </summary>
        internal struct Range
        {
            int start;
            int length;

            internal Range(int start, int length)
            {
                this.start = start;
                this.length = length;
            }

            internal int Start
            {
                get { return this.start; }
                set { this.start = value; }
            }

            internal int Length
            {
                get { return this.length; }
                set { this.length = value; }
            }

            internal int End
            {
                get { return this.start + this.length; }
            }

            internal static Range Empty
            {
                get { return new Range(0, 0); }
            }

            internal bool IsEmpty
            {
                get { return this.length <= 0; }
            }

            /// <summary>
            /// Overlap of two ranges, or Empty when they only touch or lie apart. Example: 2..7 and
            /// 5..9 give start 5 length 2; 2..5 and 5..9 give Empty.
            /// </summary>
            internal static Range Intersect(Range x, Range y)
            {
                int max = Math.Max(x.Start, y.Start);
                int min = Math.Min(x.End, y.End);

                if (max >= min)
                    return Empty;

                return new Range(max, min - max);
            }

            /// <summary>
            /// Replaces this value in place. Because Range is a struct, this has an effect only
            /// when called on a variable, not on a copy returned by a property.
            /// </summary>
            internal void Intersect(Range x)
            {
                this = Range.Intersect(this, x);
            }

            internal bool IntersectsWith(Range x)
            {
                return !Intersect(this, x).IsEmpty;
            }

            /// <summary>
            /// True when range lies within this one. A zero-length range counts as contained when
            /// its start lies between Start and End inclusive.
            /// </summary>
            internal bool Contains(Range range)
            {
                return range.Start >= this.Start && range.End <= this.End;
            }

            internal bool Contains(int point)
            {
                return this.Contains(point, false);
            }

            /// <summary>
            /// includeEnd lets the position right after the last one match, which caret lookups
            /// need for a caret sitting at a section's end. Example: for start 3 length 2, point 5
            /// matches only with includeEnd.
            /// </summary>
            internal bool Contains(int point, bool includeEnd)
            {
                return (point >= this.Start && point < this.End) || (includeEnd && point == this.End);
            }

            internal void Offset(int delta)
            {
                this.start += delta;
            }

            public bool Equals(FormattedTextEditInfo.Range xx)
            {
                return start == xx.start && length == xx.length;
            }

            public override bool Equals(object x)
            {
                return Equals((Range)x);
            }

            public override string ToString()
            {
                return ("Start = " + this.start + ", Length = " + this.length);
            }

            /// <summary>
            /// Equal ranges give equal hashes, as Equals requires. Different ranges can share a
            /// hash: (1,2) and (2,1) both give 3.
            /// </summary>
            public override int GetHashCode()
            {
                return this.start ^ this.length;
            }
        }

        internal enum ContentType
        {
            Text, Image, Link, Block, Paragraph
        }

        /// <summary>
        /// Controls CloneAncestors. None adds no wrappers. FormattingNodesOnly copies non-block
        /// ancestors and turns styled blocks into spans all the way up. UptoBlockNodeWithFormatting
        /// does the same but stops after the first block. All copies every ancestor, blocks
        /// included.
        /// </summary>
        private enum IncludeAncestorNodes
        {
            None,
            FormattingNodesOnly,
            UptoBlockNodeWithFormatting,
            All
        }

        #region FilterElementsBasedOnDirection
        /// <summary>
        /// Tests whether any part of an element lies on the given side of the point. An element
        /// straddling the point therefore passes both Left and Right.
        /// </summary>
        private class FilterElementsBasedOnDirection : IMeetsCriteria<UIElement>
        {
            internal enum Direction
            {
                Above,
                Below,
                Left,
                Right,
            }

            Direction direction;
            Point p;

            internal FilterElementsBasedOnDirection(Point p, Direction direction)
            {
                this.direction = direction;
                this.p = p;
            }

            public bool MeetsCriteria(UIElement elem)
            {
                Rectangle elemRect = elem.Rect;

                switch (this.direction)
                {
                    case Direction.Left:
                        return (elemRect.Left < this.p.X);
                    case Direction.Right:
                        return (elemRect.Right > this.p.X);
                    case Direction.Above:
                        return (elemRect.Top < this.p.Y);
                    case Direction.Below:
                        return (elemRect.Bottom > this.p.Y);
                }

                return false;
            }

        }
        #endregion FilterElementsBasedOnDirection

        #region ElementLocationComparer
        /// <summary>
        /// Orders elements by one edge of their rectangles. An optional parent comparer is
        /// consulted first, and this edge only breaks its ties.
        /// </summary>
        private class ElementLocationComparer : IComparer<UIElement>
        {
            internal enum CompareType
            {
                Left,
                Right,
                Top,
                Bottom
            }

            private CompareType compareType;
            private IComparer<UIElement> parent;

            internal ElementLocationComparer(CompareType compareType)
                : this(compareType, null) { }

            internal ElementLocationComparer(CompareType compareType, IComparer<UIElement> parent)
            {
                this.compareType = compareType;
                this.parent = parent;
            }

            public int Compare(UIElement x, UIElement y)
            {
                if (this.parent != null)
                {
                    int c = this.parent.Compare(x, y);
                    if (c != 0)
                        return c;
                }

                Rectangle rectX = x.Rect;
                Rectangle rectY = y.Rect;

                switch (this.compareType)
                {
                    case CompareType.Left:
                        return rectX.Left.CompareTo(rectY.Left);
                    case CompareType.Right:
                        return rectX.Right.CompareTo(rectY.Right);
                    case CompareType.Top:
                        return rectX.Top.CompareTo(rectY.Top);
                    case CompareType.Bottom:
                        return rectX.Bottom.CompareTo(rectY.Bottom);
                }

                return 0;
            }
        }
        #endregion ElementLocationComparer

        #region FilterSectionsByLineNumber
        private class FilterSectionsByLineNumber : IMeetsCriteria<UIElement>
        {
            private int lineNumber;

            internal FilterSectionsByLineNumber(int lineNumber)
            {
                this.lineNumber = lineNumber;
            }

            public bool MeetsCriteria(UIElement item)
            {
                SectionUIElement elem = item as SectionUIElement;
                
                return elem != null && this.lineNumber == elem.LineNumber;
            }
        }
        #endregion FilterSectionsByLineNumber

        #region FilterSectionElements
        /// <summary>
        /// Returns true when an element is a SectionUIElement.
        /// </summary>
        internal class FilterSectionElements : IMeetsCriteria<UIElement>
        {
            public bool MeetsCriteria(UIElement item)
            {
                return item is SectionUIElement;
            }
        } 
        #endregion FilterSectionElements

        #region FilterFloatingSections
        /// <summary>
        /// Returns true when an element represents a floating section.
        /// </summary>
        internal class FilterFloatingSections : IMeetsCriteria<UIElement>
        {
            public bool MeetsCriteria(UIElement item)
            {
                SectionUIElement elem = item as SectionUIElement;
                NodeBase node = null != elem ? elem.Node : null;
                StyleInfo style = null != node ? node.StyleIfAllocated : null;

                if (null != style)
                {
                    FloatType float_ = style.FloatType;
                    return FloatType.Left == float_ || FloatType.Right == float_;
                }

                return false;
            }
        }
        #endregion FilterFloatingSections

        #region FilterSectionsWithNonEmptyRange
        internal class FilterSectionsWithNonEmptyRange : IMeetsCriteria<UIElement>
        {
            public bool MeetsCriteria(UIElement item)
            {
                SectionUIElement elem = item as SectionUIElement;
                return null != elem && !elem.CaretRange.IsEmpty;
            }
        } 
        #endregion FilterSectionsWithNonEmptyRange

        #region FilterFormattingNodes

        internal class FilterFormattingNodes : IMeetsCriteria<NodeBase>
        {
            public bool MeetsCriteria(NodeBase n)
            {
                return null != n && n.IsFormattingNode;
            }
        }

        #endregion FilterFormattingNodes

        /// <summary>
        /// Returns true when an element represents a block node.
        /// </summary>
        internal class FilterBlockNodes : IMeetsCriteria<NodeBase>
        {
            public bool MeetsCriteria(NodeBase item)
            {
                return item is NodeBlock;
            }
        }

        #region FilterVerticallyIntersectingElements
        /// <summary>
        /// Passes elements on the same row as a point or a rectangle; the overlap test itself is
        /// FormattedTextUtils.IntersectsVertically.
        /// </summary>
        internal class FilterVerticallyIntersectingElements : IMeetsCriteria<UIElement>
        {
            private Point p;
            private Rectangle rect;
            private bool byRect;

            internal FilterVerticallyIntersectingElements(Point p)
            {
                this.p = p;
                this.byRect = false;
            }

            internal FilterVerticallyIntersectingElements(Rectangle rect)
            {
                this.rect = rect;
                this.byRect = true;
            }

            public bool MeetsCriteria(UIElement elem)
            {
                return this.byRect ? FormattedTextUtils.IntersectsVertically(elem.Rect, this.rect) : FormattedTextUtils.IntersectsVertically(elem.Rect, this.p);
            }
        } 
        #endregion FilterVerticallyIntersectingElements

        #region FilterHorizontallyContainedElements
        /// <summary>
        /// In intersecting mode the inequalities are strict, so an element that only touches the
        /// rectangle's edge fails. In contained mode the element must lie entirely within the
        /// rectangle's horizontal span. Example: for a rectangle spanning X 10..50, an element at
        /// 50..60 fails both modes.
        /// </summary>
        internal class FilterHorizontallyContainedElements : IMeetsCriteria<UIElement>
        {
            Rectangle rect;
            bool allowIntersectingElems;

            internal FilterHorizontallyContainedElements(Rectangle rect, bool allowIntersectingElems)
            {
                this.rect = rect;
                this.allowIntersectingElems = allowIntersectingElems;
            }

            public bool MeetsCriteria(UIElement elem)
            {
                Rectangle elemRect = elem.Rect;

                return this.allowIntersectingElems ? (elemRect.Right > this.rect.X && elemRect.X < this.rect.Right) : (elemRect.X >= this.rect.X && elemRect.Right <= this.rect.Right);
            }
        }
        #endregion FilterHorizontallyContainedElements

        #region FilterVerticallyConainedElements
        /// <summary>
        /// Vertical counterpart of the horizontal filter, with the same strict test in intersecting
        /// mode. MoveCaretToFirstLastLineHelper uses contained mode to pick lines lying wholly in
        /// the view port.
        /// </summary>
        internal class FilterVerticallyConainedElements : IMeetsCriteria<UIElement>
        {
            Rectangle rect;
            bool allowIntersectingElems;

            internal FilterVerticallyConainedElements(Rectangle rect, bool allowIntersectingElems)
            {
                this.rect = rect;
                this.allowIntersectingElems = allowIntersectingElems;
            }

            public bool MeetsCriteria(UIElement elem)
            {
                Rectangle elemRect = elem.Rect;

                return this.allowIntersectingElems ? (elemRect.Bottom > this.rect.Y && elemRect.Y < this.rect.Bottom) : (elemRect.Y >= this.rect.Y && elemRect.Bottom <= this.rect.Bottom);
            }
        }
        #endregion FilterVerticallyConainedElements

        #region ClipboardData class
        /// <summary>
        /// Carries the markup form of copied content under its own clipboard format.
        /// GetClipboardData prefers it over plain text when pasting.
        /// </summary>
        [Serializable]
        internal class ClipboardData
        {
            private string formattedText;

            internal ClipboardData(string formattedText)
            {
                this.formattedText = formattedText;
            }

            public string FormattedText
            {
                get { return this.formattedText; }
                set { this.formattedText = value; }
            }
        }
        #endregion ClipboardData class

        #endregion Nested types

        internal FormattedTextUIElement FormattedTextElem
        {
            get { return this.EmbeddableElem.FormattedTextElem; }
        }

        internal ParsedFormattedTextValue Value
        {
            get
            {
				return this.parsedValue;
            }
            set
            {
				if ( this.parsedValue != value )
					this.SetValue( value, false );
			}
        }

        /// <summary>
        /// A null value becomes an empty parse. Otherwise the value is cloned only when cloneValue
        /// is true, so the Value setter stores the caller's instance itself. DirtyElem(true) then
        /// raises the value-changed event as well, deferred if an atomic operation is open.
        /// </summary>
        internal void SetValue(ParsedFormattedTextValue newVal, bool cloneValue)
        {
            if (newVal == null)
            {
                Exception dummy;
                newVal = ParsedFormattedTextValue.ParseFormattedText(string.Empty, out dummy);
            }
            else if (cloneValue)
                newVal = newVal.Clone();

			this.parsedValue = newVal;
			// The new cache must exist before DirtyElem runs, because DirtyElem empties
			// CaretInfoCache. Passing the old cache carries its build count forward.
			this.caretInfoCache = new NodeCaretInfoCache( this.RootNode, this.caretInfoCache );

			if ( this.FormattedTextElem != null )
				this.FormattedTextElem.Value = this.parsedValue;

			this.DirtyElem( true );
        }

		internal LinkEditorInfo LinkEditorInfo
		{
			get { return this.embeddableElem.LinkEditorInfo; }
		}

		internal bool IsFocused
		{
			get { return this.LinkEditorInfo.IsFocused; }
		}

		/// <summary>
		/// Selection is hidden only when the editor lacks focus and the editor's HideSelection is
		/// set.
		/// </summary>
		internal bool HideSelection
		{
			get { return !this.IsFocused && this.Editor.HideSelection; }
		}

		internal FormattedLinkEmbeddableUIElement EmbeddableElem
		{
			get { return this.embeddableElem; }
		}

		internal NodeRoot RootNode
        {
            get { return this.Value.RootNode; }
        }

        /// <summary>
        /// Created on first use for the editor. ClearContextMenu disposes it, so the next access
        /// builds a fresh one.
        /// </summary>
        internal EditContextMenu ContextMenu
		{
            get { return this.contextMenu ?? (this.contextMenu = new EditContextMenu(this.Editor)); }
        }

		internal void ClearContextMenu()
		{
			if (this.contextMenu != null)
			{
				this.contextMenu.Dispose();
				this.contextMenu = null;
			}
		}

        /// <summary>
        /// Clamps to 0..MaxCaretPosition. When the clamped value differs, it drops the pending
        /// style, forgets the remembered up/down column, dirties caret and selection, and raises
        /// edit state. Example: with MaxCaretPosition 10, setting 15 stores 10 and setting -3
        /// stores 0.
        /// </summary>
        internal int CaretPosition
        {
            get { return this.caretPosition; }
            set
            {
                int newPos = Math.Max(0, Math.Min(this.MaxCaretPosition, value));

                if (this.caretPosition != newPos)
                {
                    this.caretPosition = newPos;
                    this.SetStateStyleInfoHelper(null, false);
                    this.ResetNavigateUpDownCaretXPos();
                    this.DirtyCaretPosition(true, true, true);
                    this.RaiseEditStateChanged();
                }
            }
        }

        /// <summary>
        /// Same clamping as the caret, but moving the pivot changes only the selection: the pending
        /// style and the remembered column survive.
        /// </summary>
        internal int PivotPosition
        {
            get { return this.pivotPosition; }
            set
            {
                int newPos = Math.Max(0, Math.Min(this.MaxCaretPosition, value));

                if (this.pivotPosition != newPos)
                {
                    this.pivotPosition = newPos;
                    this.DirtyCaretPosition(false, true, true);
                    this.RaiseEditStateChanged();
                }
            }
        }

        /// <summary>
        /// DirtyElem passes verify false, so it only marks the flags and leaves positioning to a
        /// later verification, such as the one at the outermost EndAtomicOperation.
        /// </summary>
        internal void DirtyCaretPosition(bool dirtyCaretPos, bool dirtySelection, bool verify)
        {
            if (dirtyCaretPos)
                this.needsToRepositionCaret = true;
            if (dirtySelection)
                this.needsToRecalcSelectionRects = true;
            if (verify)
                this.VerifyCaretAndSelection();
        }

        /// <summary>
        /// Orders pivot and caret so that Start is the smaller. An empty selection is Range.Empty
        /// at 0, not at the caret. Example: pivot 8 and caret 3 give start 3 length 5. The setter
        /// puts the pivot at Start and the caret at End.
        /// </summary>
        internal Range CurrentSelection
        {
            get
            {
                int start = this.PivotPosition;
                int end = this.CaretPosition;

                if (start > end)
                    Swap(ref start, ref end);

                if (start == end)
                    return Range.Empty;

                return new Range(start, end - start);
            }
            set
            {
                this.SelectRange(value);
            }
        }

        /// <summary>
        /// A cursor resolved from the appearance wins. Otherwise the I-beam is used, except over
        /// ImageSectionUIElement or HRUIElement sections and over the current selection, where null
        /// is returned.
        /// </summary>
        internal Cursor ResolveCursor()
        {
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.Cursor;

			this.LinkEditorInfo.ResolveAppearance( ref appData, ref flags );

            if (appData.Cursor != null)
                return appData.Cursor;

            Point mouseLoc = this.FormattedTextElem.Control.PointToClient(Control.MousePosition);
            UIElement elem = this.FormattedTextElem.GetElementFromPoint(mouseLoc, UIElementInputType.Cursor);
            Cursor cursor = Cursors.IBeam;
            SectionUIElement section = elem != null ? (SectionUIElement)elem.GetAncestor(typeof(SectionUIElement)) : null;

            if (section != null)
            {
                if (section is ImageSectionUIElement || section is HRUIElement)
                    cursor = null;
            }

            if (this.IsPointOverSelection(mouseLoc))
                cursor = null;

            return cursor;
        }

		/// <summary>
		/// Absolute start of node. It is 0 for a node the cache does not know, since the lookup
		/// then gives Range.Empty.
		/// </summary>
		internal int GetNodeCaretStartPosition(NodeBase node) { return this.CaretInfoCache.GetCaretRange( node ).Start; }

		/// <summary>
		/// Works from caret ranges computed before any removal; the cache is not emptied inside the
		/// loop, so all positions refer to the original tree. A node wholly inside the range is
		/// removed. Otherwise its overlap with the prefix and postfix sections is converted to
		/// node-relative offsets and removed. Example: range 5..8 against prefix range 3..9 at
		/// Position 3 removes relative start 2 length 3.
		/// </summary>
		internal static bool DeleteHelper( Range range, Dictionary<NodeBase, Range> table, NodeCaretInfoCache cache )
        {
			bool deleted = false;
            List<NodeText> textNodesToNormalize = new List<NodeText>();

			foreach ( KeyValuePair<NodeBase, Range> pair in table )
            {
                NodeBase node = pair.Key;
                NodeCaretInfo caretInfo = cache.GetNodeCaretInfo( node );

                if (range.Contains(caretInfo.TotalRange))
                {
					node.Remove();
					deleted = true;
                }
                else
                {
                    Range nodeRange = Range.Intersect( range, caretInfo.PrefixRange );

                    if (!nodeRange.IsEmpty)
                    {
                        nodeRange.Offset( -caretInfo.Position );
						node.RemovePrefixCaretPositions(nodeRange);
                        deleted = true;
                    }

					nodeRange = Range.Intersect(range, caretInfo.PostfixRange);

					if (!nodeRange.IsEmpty)
					{
                        nodeRange.Offset(-caretInfo.Position);
                        node.RemovePostfixCaretPositions(nodeRange);                       
                        deleted = true;
					}

					// Partly affected text nodes are normalized after the loop, because
					// normalization can replace a text node with new sibling nodes.
					NodeText textNode = node as NodeText;
					if (textNode != null)
					{
						textNodesToNormalize.Add(textNode);
					}
                }
			}

			foreach(NodeText textNode in textNodesToNormalize)
			{
				NormalizeTextNodeForConsecutiveSpaces(textNode);
			}

			return deleted;
        }

		/// <summary>
		/// Uses the minimal node table, so children of a node removed whole are not processed
		/// again.
		/// </summary>
		internal bool Delete( Range range )
        {
			if (this.ReadOnly)
				return false;

            Dictionary<NodeBase, Range> table = this.CaretInfoCache.GetNodes( range, true );

            if (null == table)
                return false;

			bool deleted = DeleteHelper( range, table, this.CaretInfoCache );

            // Cache and layout are always dirtied here, but value changed is raised only when
            // something was actually deleted.
            this.DirtyElem( true, deleted );

			// Adjust caret position in case document is totally empty
			//
			this.SetCaretAndPivot(range.Start);

			return deleted;
        }

		/// <summary>
		/// Only restructures the tree: DirtyElem(true, false) rebuilds positions and layout without
		/// a value-changed event.
		/// </summary>
		internal bool MinimizeParseTree()
		{
			if (this.ReadOnly)
				return false;

			bool val = FormattedTextUtils.ParseTreeMinimizer.MinimizeParseTree(this.RootNode);

			if (val)
				this.DirtyElem(true, false);

			return val;
		}
        /// <summary>
        /// Block node around the node that GetInsertNode picks for the position, or null.
        /// </summary>
        private NodeBlock GetCurrentBlockNode(int caretPosition)
        {
            NodeBase caretNode = this.GetInsertNode(caretPosition);

            if (null == caretNode)
                return null;

            return caretNode.BlockNode;
        }

		private NodeBase GetInsertNode(int caretPosition) { return this.GetInsertNode(caretPosition, true); }

		private NodeBase GetInsertNode(int caretPosition, bool shouldWalkUpToAnchor)
		{
			int dummy;
			return GetInsertNode(caretPosition, shouldWalkUpToAnchor, out dummy);
		}

		private NodeBase GetInsertNode(int caretPosition, out int relativePos) { return this.GetInsertNode(caretPosition, true, out relativePos); }

		/// <summary>
		/// Gets a node from which a caret position can be spawned.
		/// </summary>
		/// <param name="caretPosition">Caret position to retrieve node for.</param>
		/// <param name="shouldWalkUpToAnchor">True to walk up to nearest containing anchor if needed.</param>
		/// <param name="relativePos">Relative position of the caret for returned node.</param>
		/// <returns>The node for the caret position.</returns>
		private NodeBase GetInsertNode(int caretPosition, bool shouldWalkUpToAnchor, out int relativePos)
		{
            // Picks the node that new content at caretPosition should join, preferring the node
            // holding the position before the caret, so text typed after a word continues that
            // word's node. A position past the end maps to the last leaf, at its end. Example: if
            // position 12 lies at offset 2 in a node starting at 10, a caret at 13 yields that
            // node with relative position 3.
            int nodeCaretPosition = caretPosition;
            NodeBase node = this.caretInfoCache.GetNodeWithCaretPosition(ref nodeCaretPosition);

            if (null == node)
            {
                node = this.caretInfoCache.GetLastNode();
                Range caretRange = this.caretInfoCache.GetCaretRange(node);
                caretPosition = caretRange.End;
                nodeCaretPosition = caretRange.Length;
            }

            // An empty block, or one with at most one caret position, receives content inside
            // itself at its end.
            if (node is NodeBlock && (!node.HasChildNodes || this.CaretInfoCache.GetCaretPositionCount(node) <= 1))
                nodeCaretPosition = this.CaretInfoCache.GetCaretRange(node).Length;
            else if (null != node)
            {
                bool walkUp = caretPosition > 0;

                // walkUp is cancelled when the offset is 0 and the node is its block's
                // GetMinimum(), so the caret's own position is looked up instead of the one before
                // it.
                if (0 == nodeCaretPosition && null != node.BlockNode && node == node.BlockNode.GetMinimum())
                    walkUp = false;

                nodeCaretPosition = walkUp ? caretPosition - 1 : caretPosition;
                node = this.caretInfoCache.GetNodeWithCaretPosition(ref nodeCaretPosition);

                // When stepping back, the relative position is one past the previous position's
                // offset, capped at the node's prefix-plus-postfix count.
                nodeCaretPosition = Math.Min(node.PrefixCaretPositionCount + node.PostfixCaretPositionCount, walkUp ? 1 + nodeCaretPosition : nodeCaretPosition);
            }

			// When the relative position is at the node's start or end and the node is its
			// anchor's GetMaximum(), the anchor itself is returned. The position moves to the
			// anchor's end unless it was 0, so content goes beside the link rather than inside it.
			if ( shouldWalkUpToAnchor && node != null)
			{
				if (nodeCaretPosition >= this.CaretInfoCache.GetCaretPositionCount(node) || nodeCaretPosition == 0)
				{
					NodeAnchor parentAnchor = (NodeAnchor)node.GetAncestor(typeof(NodeAnchor));
					if (parentAnchor != null && node == parentAnchor.GetMaximum() )
					{
						node = parentAnchor;
						if (nodeCaretPosition != 0)
							nodeCaretPosition = this.CaretInfoCache.GetCaretPositionCount(parentAnchor);
					}
				}
			}

            relativePos = nodeCaretPosition;
            return node;
		}


        /// <summary>
        /// nodesList is the head of a sibling chain. With insertAfterNode, the chain goes in after
        /// that node. Otherwise the head is inserted under parentNode with a null predecessor, and
        /// the remainder of the chain, read beforehand, is inserted after the head.
        /// </summary>
        private static void InsertNodeHelperHelper(NodeBase parentNode, NodeBase insertAfterNode, NodeBase nodesList)
		{
            if (null != insertAfterNode)
                insertAfterNode.InsertSiblingNodes(nodesList);
            else
            {
                NodeBase nextSibling = nodesList.NextSiblingNode;

                parentNode.InsertChildNode(null, nodesList);
                if (null != nextSibling)
                    nodesList.InsertSiblingNodes(nextSibling);
            }
		}

        /// <summary>
        /// With a normal IME text style, the chain is wrapped in one NodeSpan holding a copy of the
        /// style. With any other IME text style, each node that nodesList.TrivialDescendantNodes
        /// yields gets its own copy, with no wrapper. Returns the caret position just past
        /// nodesList, read after DirtyElem so the cache reflects the new tree.
        /// </summary>
        private int InsertNodeHelper(NodeBase parentNode, NodeBase insertAfterNode, NodeBase nodesList, StyleInfo style)
        {
            if (null != style)
            {
				if (style.IMETextStyle == IMETextStyle.Normal)
				{
					NodeSpan styleNode = new NodeSpan();
					styleNode.Style = style.Clone();
					InsertNodeHelperHelper( styleNode, null, nodesList );
					nodesList = styleNode;
				}
				else
				{
					foreach( NodeBase child in nodesList.TrivialDescendantNodes )
						child.Style = style.Clone();
				}
			}

            InsertNodeHelperHelper(parentNode, insertAfterNode, nodesList);
            this.DirtyElem(true);

            return this.CaretInfoCache.GetCaretRange(nodesList).End;
        }

		/// <summary>
		/// Lets FormattedTextUtils split the text into nodes; when it returns null, the whole text
		/// becomes one NodeText.
		/// </summary>
		private static NodeBase CreateNodesForText( string text )
		{
			List<NodeBase>	nodesList		=	FormattedTextUtils.CreateNodesForTextList( text, true );

			return nodesList != null ? CreateLinkedNodeList( nodesList ) : new NodeText( text );
		}

		/// <summary>
		/// Links the list into a sibling chain and returns its head, or null for an empty list.
		/// </summary>
		private static NodeBase CreateLinkedNodeList( List<NodeBase> list )
		{
			NodeBase first = null;
			NodeBase last = null;

			foreach( NodeBase n in list )
			{
				if ( first == null )
				{
					first = last = n;
				}
				else
				{
					last.InsertSiblingNode( n );
					last = n; 
				}
			}
			return first;
		}

		private int InsertTextHelper(NodeBase parentNode, NodeBase insertAfterNode, string text, StyleInfo style)
        {
            if (null == text || 0 == text.Length)
                return -1;

            return this.InsertNodeHelper(parentNode, insertAfterNode, CreateNodesForText( text ), style);
        }

        internal void InsertText(string text, StyleInfo style, bool advanceCaret)
		{
			this.InsertText( this.CaretPosition, text, style, advanceCaret );
		}

		/// <summary>
		/// The atomic bracket makes the insert's value change and the caret move surface as one
		/// batch of events. The caret moves only when something was inserted.
		/// </summary>
		internal void InsertText(int caretPos, string text, StyleInfo style, bool advanceCaret )
		{
            this.BeginAtomicOperation();

            try
			{
				int newCaretPos = this.InsertText( caretPos, text, style );

				if ( newCaretPos >= 0 )
				{
					if ( advanceCaret )
						this.SetCaretAndPivot( newCaretPos );

					this.RaiseValueChangedEvent();
				}
			}
			finally
			{
				this.EndAtomicOperation();
			}
		}

		/// <summary>
		/// Only text that starts or ends with a space, or holds consecutive spaces, is rebuilt: it
		/// is re-split into nodes that replace the original, and the last new node is returned.
		/// Otherwise, or when the split gives no list, the original node comes back.
		/// </summary>
		internal static NodeBase NormalizeTextNodeForConsecutiveSpaces(NodeText textNode)
		{
			if (Parser.EndsWithSpace(textNode.Text) || Parser.BeginsWithSpace(textNode.Text) || Parser.ContainsMultipleConsecutiveSpaces(textNode.Text))
			{
				List<NodeBase> nodesList = FormattedTextUtils.CreateNodesForTextList(textNode.Text, true);

				if (nodesList != null)
				{
					NodeBase newValue = CreateLinkedNodeList(nodesList);
					textNode.InsertSiblingNodes(newValue);
					textNode.Remove();
					return nodesList[nodesList.Count - 1];
				}
			}

			return textNode;
		}

		/// <summary>
		/// Inserts text at the specified caret position.
		/// </summary>
		/// <param name="caretPosition">Caret position to insert the text at.</param>
		/// <param name="text">Text to insert.</param>
		/// <param name="style">Style to apply to the inserted text, or null.</param>
		/// <returns>The caret position after the inserted text, or -1 if nothing was inserted.</returns>
		private int InsertText(int caretPosition, string text, StyleInfo style)
        {
			// Returns -1 when nothing is inserted. A plain NodeText of exactly that type, with no
			// style given, takes the text in place. Any other case builds new nodes, after
			// splitting a text node at the insert point.
			int val = -1;

            if (null == text || 0 == text.Length || this.ReadOnly)
                return val;

			int relativePos;
            NodeBase node = this.GetInsertNode(caretPosition, out relativePos);

            if (null == node)
                return val;

			// Fast path: the characters go straight into the existing node and the new caret is
			// the old one plus the text length; spaces are then normalized and the parent
			// minimized. Example: inserting "xy" at 7 returns 9.
			if (null != node && typeof(NodeText) == node.GetType() && null == style)
            {
				NodeText textNode = (NodeText)node;

				textNode.Insert(relativePos, text);

				val = caretPosition + text.Length;

				NormalizeTextNodeForConsecutiveSpaces(textNode);

				if (textNode.Parent != null)
                	FormattedTextUtils.ParseTreeMinimizer.MinimizeParseTree(textNode.Parent);

				this.DirtyElem( true );
            }
            else
            {
				// After the split, node is the part before the insert point, so inserting after
				// node puts the new text between the two halves.
				if ((node is NodeText) && relativePos > 0)
				{
					NodeText textNode = node as NodeText;
					textNode.Split(relativePos);
				}

				// With relative position 0, the text goes before node: after its previous sibling,
				// or as first child when there is none.
				if (node is NodeBlock && (!node.HasChildNodes || this.CaretInfoCache.GetCaretPositionCount(node) <= 1))
					val = this.InsertTextHelper(node, null, text, style);
				else
					val = this.InsertTextHelper( node.Parent, relativePos == 0 ? node.PrevSiblingNode : node, text, style );
			}

			return val;
        }

		internal bool InsertValue(NodeBase valueToInsert, bool advanceCaret) { return this.InsertValue(this.CaretPosition, valueToInsert, advanceCaret); }

		/// <summary>
		/// Returns true whenever the editor is not read-only, whether or not InsertValueHelper
		/// found a place for the node. The value-changed event raised inside is held until
		/// EndAtomicOperation.
		/// </summary>
		internal bool InsertValue( int caretPosition, NodeBase valueToInsert, bool advanceCaret )
        {
			if (this.ReadOnly)
				return false;

            this.BeginAtomicOperation();

            try
			{
                int newCaretPos = this.InsertValueHelper(caretPosition, valueToInsert, true);
                this.RaiseValueChangedEvent();

                if (advanceCaret && newCaretPos >= 0)
                    this.SetCaretAndPivot(newCaretPos);
			}
			finally
			{
				this.EndAtomicOperation();
			}

            return true;
        }

        /// <summary>
        /// Splits a text node at the insert point, then places the value before the insert node
        /// when the relative position is 0 or less, and otherwise after it as a sibling. When the
        /// insert node has no parent, or is a NodeParagraph receiving a non-paragraph value, the
        /// value becomes its child instead. Without retainParentNode, the value goes after the left
        /// part of a split up to the block. Returns the caret after the value's GetMaximum(), or
        /// -1.
        /// </summary>
        private int InsertValueHelper( int caretPosition, NodeBase valueToInsert, bool retainParentNode)
        {
            int newCaretPos = -1;

            if (null == valueToInsert)
                return newCaretPos;

			int relativePos;
            NodeBase insertNode = this.GetInsertNode(caretPosition, out relativePos);

            if (null == insertNode)
                return newCaretPos;

			if (insertNode is NodeText)
			{
				NodeText insertTextNode = (NodeText)insertNode;
				insertTextNode.Split(relativePos);
			}

            if (retainParentNode)
            {
                if (relativePos <= 0)
                {
                    if (null != insertNode.Parent)
                        insertNode.Parent.InsertChildNode(insertNode.PrevSiblingNode, valueToInsert);
                }
                else
                {
                    if (null != insertNode.Parent && (!(insertNode is NodeParagraph) || valueToInsert is NodeParagraph))
                        insertNode.InsertSiblingNode(valueToInsert);
                    else
                        insertNode.AddChildNode(valueToInsert);
                }
            }
            else
            {
                NodeBase node = SplitUptoAncestorBlockNode(insertNode);

                if (null != node)
                    node.InsertSiblingNode(valueToInsert);
            }

            this.DirtyElem(true);

            return this.CaretInfoCache.GetCaretRange(valueToInsert.GetMaximum()).End;
		}
        
        private int InsertValueHelper(NodeBase insertAfterNode, NodeBase valueToInsert, bool inheritNodes)
        {
            int newCaretPos = -1;

            if (null != valueToInsert && null != insertAfterNode)
            {
                if (!inheritNodes)
                    insertAfterNode = SplitUptoAncestorBlockNode(insertAfterNode);

                if (null != insertAfterNode)
                    insertAfterNode.InsertSiblingNode(valueToInsert);

                this.DirtyElem(true);
                newCaretPos = this.CaretInfoCache.GetCaretRange( valueToInsert.GetMaximum() ).End;
            }

            return newCaretPos;
        }

		/// <summary>
		/// Only NodeText can be split. Returns the piece after the split point, or null when
		/// nothing was split.
		/// </summary>
		private static NodeBase SplitNode(NodeBase node, int relativeCaretPos)
		{
			if (node is NodeText)
			{
				NodeText textNode = (NodeText)node;

				if (textNode.Split(relativeCaretPos))
				{
					return textNode.NextSiblingNode;
				}
			}

			return null;
		}

        /// <summary>
        /// When nothing was split and the position is 0, the cut lies before descendantStartNode,
        /// so its previous sibling becomes the last node on the left; if descendantStartNode is
        /// subTree itself, the whole subtree is the left part. The right part falls back to the
        /// split-off text piece when no ancestor split produced one.
        /// </summary>
        private static void SplitSubTree( NodeBase subTree, NodeBase descendantStartNode, int descendantStartNodeRelativeCaretPos, out NodeBase leftSubtree, out NodeBase rightSubtree, bool checkIfNodeIsFirstChild )
		{
			NodeBase rr = SplitNode( descendantStartNode, descendantStartNodeRelativeCaretPos );

			if (null == rr && null != descendantStartNode.PrevSiblingNode && 0 == descendantStartNodeRelativeCaretPos)
			{
				if (descendantStartNode == subTree)
				{
					leftSubtree = subTree;
					rightSubtree = null;
					return;
				}
				else
				{
					descendantStartNode = descendantStartNode.PrevSiblingNode;
				}																										
			}

			SplitSubTree(subTree, descendantStartNode, out leftSubtree, out rightSubtree, checkIfNodeIsFirstChild);
			if (null == rightSubtree)
				rightSubtree = rr;
		}

        /// <summary>
        /// Walks from descendantStartNode up to the child of subTree, splitting each parent at the
        /// current node. rightSubtree keeps the result of the last split made. leftSubtree is that
        /// topmost child, or subTree itself when the start node is subTree. checkIfNodeIsFirstChild
        /// skips a split when the parent's first child is descendantStartNode itself.
        /// </summary>
        private static void SplitSubTree(NodeBase subTree, NodeBase descendantStartNode, out NodeBase leftSubtree, out NodeBase rightSubtree, bool checkIfNodeIsFirstChild)
        {
            rightSubtree = null;

            NodeBase node = descendantStartNode;

            if (node != subTree)
            {
                for (; null != node.Parent && node.Parent != subTree; node = node.Parent)
                {
                    if (!checkIfNodeIsFirstChild || node.Parent.FirstChildNode != descendantStartNode)
                        rightSubtree = node.Parent.Split(node);
                }
            }

            leftSubtree = node;
        }

		/// <summary>
		/// Splits every level between node and its block and returns the left part that
		/// SplitSubTree reports, or null when node has no block.
		/// </summary>
		private static NodeBase SplitUptoAncestorBlockNode(NodeBase node)
		{
			NodeBlock ancestorBlock = node.BlockNode;

			if (null != ancestorBlock)
			{
				NodeBase leftSubtree, rightSubtree;

				SplitSubTree( ancestorBlock, node, out leftSubtree, out rightSubtree, false );

				return leftSubtree;
			}

			return null;
		}

        /// <summary>
        /// Wraps rr in fresh copies of its former ancestors, innermost first, so copied content
        /// keeps the formatting it inherited. Blocks are copied only for All; otherwise a styled
        /// block becomes a NodeSpan carrying its style and an unstyled one is skipped.
        /// UptoBlockNodeWithFormatting stops after the first block. Example: text in a styled span
        /// inside a styled block becomes a span copy inside a span carrying the block's style.
        /// </summary>
        private static NodeBase CloneAncestors(NodeBase rrParentNode, NodeBase rr, IncludeAncestorNodes includeAncestorNodes)
        {
            if (null != rr && IncludeAncestorNodes.None != includeAncestorNodes)
            {
                for (NodeBase ancestor = rrParentNode; null != ancestor; ancestor = ancestor.Parent)
                {
                    bool isBlock = ancestor is NodeBlock;

                    if (!isBlock || IncludeAncestorNodes.All == includeAncestorNodes)
                    {
                        NodeBase newAncestor = ancestor.CloneSelf();
                        newAncestor.InitParent(null);
                        newAncestor.AddChildNode(rr);
                        rr = newAncestor;
                    }
                    else if (ancestor.HasStyle)
                    {
                        NodeSpan newAncestor = new NodeSpan(ancestor.Style.Clone());
                        newAncestor.AddChildNode(rr);
                        rr = newAncestor;
                    }

                    if (isBlock && IncludeAncestorNodes.UptoBlockNodeWithFormatting == includeAncestorNodes)
                        break;
                }
            }

            return rr;
        }

        /// <summary>
        /// Cuts the part of the tree covering range into a subtree of its own. In copy mode
        /// (replaceOriginalContentsWithSubtree false), the common ancestor's subtree is cloned and
        /// only the clone is split. In replace mode the real tree is split and the selected
        /// children are grouped in place under a new span. dontActuallyMakeSubTree stops after the
        /// checks. Returns false when the ends cannot be resolved or the shape is not handled.
        /// </summary>
        private static bool MakeSubtreeHelper(
            NodeCaretInfoCache treeCaretInfoCache, Range range,
            out NodeBase resultingSubtree, 
            bool dontAllowSplittingBlockNodes, bool dontActuallyMakeSubTree, 
            bool replaceOriginalContentsWithSubtree,
            IncludeAncestorNodes includeAncestorNodes
            )
        {
            resultingSubtree = null;

            int startPos = range.Start;
            NodeBase startNode = treeCaretInfoCache.GetNodeWithCaretPosition(ref startPos);

            int endPos = range.End - 1;
            NodeBase endNode = treeCaretInfoCache.GetNodeWithCaretPosition(ref endPos);

            if (null == startNode || null == endNode)
                return false;

            NodeBase commonAncestor = NodeBase.GetCommonAncestor(startNode, endNode);

            // With dontAllowSplittingBlockNodes, a range is refused when
            // GetAncestorBlockNode(commonAncestor) finds a block for both of its ends.
            if (dontAllowSplittingBlockNodes && null != startNode.GetAncestorBlockNode(commonAncestor) && null != endNode.GetAncestorBlockNode(commonAncestor))
                return false;

            if (dontActuallyMakeSubTree)
                return true;

            NodeBase parentAncestor = commonAncestor.Parent;
            NodeBase rightSubtree, leftSubtree, middleSubtree;

            if (!replaceOriginalContentsWithSubtree)
            {
                // The mapping is seeded with the two end nodes and read back after CloneSubtree to
                // find the nodes to split inside the clone.
                Dictionary<NodeBase, NodeBase> mapping = new Dictionary<NodeBase, NodeBase>();

                mapping[startNode] = startNode;
                mapping[endNode] = endNode;

                commonAncestor = commonAncestor.CloneSubtree(mapping);
                commonAncestor.InitParent(null);

                startNode = mapping[startNode];
                endNode = mapping[endNode];
            }

            // The end is split first, just after its last position, which leaves startPos measured
            // in an unsplit part. The second call's arguments are crossed: its left part lands in
            // rightSubtree and its right part in leftSubtree. So leftSubtree becomes the piece
            // that begins at the range start, and middleSubtree the piece that ends at the range
            // end.
            SplitSubTree(commonAncestor, endNode, /*end position*/ 1 + endPos, out middleSubtree, out rightSubtree, false);

            SplitSubTree(commonAncestor, startNode, /*start position*/ startPos, out rightSubtree, out leftSubtree, 0 == startPos);

            // When the start split produced nothing, the topmost piece holding the start node
            // stands in.
            if (null == leftSubtree)
                leftSubtree = rightSubtree;

            if (startNode == endNode)
                resultingSubtree = leftSubtree;
            else
            {
                startNode = leftSubtree;
                endNode = middleSubtree;

                if (null != startNode && null != endNode)
                {
                    // When both pieces are direct children of the common ancestor, the children
                    // between them are either wrapped in a new span in place or, in copy mode,
                    // kept while every other child is removed from the clone.
                    if (startNode.Parent == commonAncestor && endNode.Parent == commonAncestor)
                    {
                        if (replaceOriginalContentsWithSubtree)
                        {
                            NodeSpan newCommonAncestor = new NodeSpan();
                            commonAncestor.InsertParentLevelToNodesInRange(newCommonAncestor, startNode, endNode);
                            commonAncestor = newCommonAncestor;
                        }
                        else
                            commonAncestor.RemoveChildNodesNotInRange(startNode, endNode);
                    }
                    else if (startNode != endNode || startNode != commonAncestor)
                    {
                        // A range that begins on the common ancestor's own prefix takes everything
                        // from its first child up to the end piece. Any other shape is refused.
                        if (startNode == commonAncestor && endNode.Parent == commonAncestor)
                        {
                            if (replaceOriginalContentsWithSubtree)
                            {
                                NodeSpan newCommonAncestor = new NodeSpan();
                                commonAncestor.InsertParentLevelToNodesInRange(newCommonAncestor, commonAncestor.FirstChildNode, endNode);
                                commonAncestor = newCommonAncestor;
                            }
                            else
                                commonAncestor.RemoveChildNodesNotInRange(commonAncestor.FirstChildNode, endNode);
                        }
                        else
                            return false;
                    }

                    // Unless All is requested, a block result gets a span inserted as a child
                    // level, and the span becomes the result, so the returned content is not a
                    // block.
                    if (null != commonAncestor && IncludeAncestorNodes.All != includeAncestorNodes && commonAncestor is NodeBlock)
                    {
                        NodeSpan newCommonAncestor = new NodeSpan();
                        commonAncestor.InsertChildLevel(newCommonAncestor);
                        commonAncestor = newCommonAncestor;
                    }

                    resultingSubtree = commonAncestor;
                }
            }

            // The result is then wrapped in copies of the ancestors above the common ancestor, as
            // includeAncestorNodes directs.
            if (null != resultingSubtree)
                resultingSubtree = CloneAncestors(parentAncestor, resultingSubtree, includeAncestorNodes);

            return null != resultingSubtree;
        }

		/// <summary>
		/// The copy carries formatting inherited up to its block and is minimized. It then goes to
		/// the clipboard as plain text, markup and HTML.
		/// </summary>
		internal bool Copy( Range range )
        {
			NodeBase subtree = this.GetClonedValue( range, IncludeAncestorNodes.UptoBlockNodeWithFormatting );

			if (subtree != null)
			{
                FormattedTextUtils.ParseTreeMinimizer.MinimizeParseTree(subtree);
				IDataObject data = GetClipboardDataObject( subtree );
				Utilities.CopyToClipboard(data, true);

				return true;
			}

			return false;
        }

        private NodeBase GetClonedValue(Range range, IncludeAncestorNodes includeAncestorNodes)
        {
            NodeBase clonedTree;

            if (MakeSubtreeHelper(this.CaretInfoCache, range, out clonedTree, false, false, false, includeAncestorNodes))
                return clonedTree;

            return null;
        }

        /// <summary>
        /// With no selection, the zero-length range at the caret makes the delete a no-op, so the
        /// text is simply inserted at the caret.
        /// </summary>
        internal void ReplaceSelectionWith(string text)
        {
            Range range = this.CurrentSelection;

            if (range.IsEmpty)
                range = new Range(this.CaretPosition, 0);

            this.ReplaceWith(range, text);
        }

        /// <summary>
        /// The style of the first replaced position is captured before the delete removes it, then
        /// applied to the new text. The whole replacement is one undo step.
        /// </summary>
        internal void ReplaceWith(Range caretRange, string text)
        {
			if (ReadOnly)
				return;

			this.BeginAtomicOperation( true );

			try
			{
				StyleInfo style = this.GetCommonStyleInfo(new Range(caretRange.Start, 1));

				this.Delete(caretRange);
				this.InsertText(caretRange.Start, text, style, true);
			}
			finally
			{
				this.EndAtomicOperation( true );
			}
        }

        /// <summary>
        /// Builds the clipboard HTML format, whose header records byte offsets into the UTF-8 data.
        /// Every "edsp" in the markup is first rewritten as "nbsp".
        /// </summary>
        internal static object GetHtmlText(string formattedText)
        {
            formattedText = formattedText.Replace("edsp", "nbsp");

            // HTML flavor of clipboard requires utf-8
            Encoding encoding = Encoding.UTF8;
            StringBuilder  data = new StringBuilder();

            // I'll make the text start, end at 0 etc so that it is always available regardless of time.
            //
            string str = "Version:1.0\r\nStartHTML:{0:0000000000}\r\nEndHTML:{1:0000000000}\r\nStartFragment:{2:0000000000}\r\nEndFragment:{3:0000000000}\r\n";
            // The placeholder header has the same length as the final one, because every offset is
            // written as ten zero-padded digits. Offsets measured while the placeholder is in
            // place therefore stay correct after it is replaced. Example: StartHTML equals the
            // UTF-8 byte count of the header itself.
            string placeholder = string.Format(str, 0, 0, 0, 0);
            data.Append(placeholder);
            int startHTML = encoding.GetByteCount(data.ToString());
            // Make sure there is a meta tag which specifies character encoding.
            data.AppendFormat("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html;charset={0}\" ></head>\r\n", encoding.WebName);
            data.Append("<body>\r\n");
            int startFragment = encoding.GetByteCount(data.ToString());
            data.Append("<!--StartFragment-->\r\n");
            data.Append(formattedText);
            data.Append("\r\n<!--EndFragment-->");
            int endFragment = encoding.GetByteCount(data.ToString());
            data.Append("\r\n</body></html>");
            int endHTML = encoding.GetByteCount(data.ToString());
            string newHeader = string.Format(str, startHTML, endHTML, startFragment, endFragment);
            // Replacement is limited to the header's span, so fragment text that happens to match
            // is not touched.
            data.Replace(placeholder, newHeader, 0, placeholder.Length);

            // Use MemoryStream rather than string as recommended by MS.
            // MS code examples use UTF-8 encoding for string.
            return new MemoryStream(encoding.GetBytes(data.ToString()));
        }

        /// <summary>
        /// Three formats go on the clipboard: plain text from GetText(true), markup from
        /// GetText(false) inside ClipboardData, and HTML built from the markup.
        /// </summary>
        private static IDataObject GetClipboardDataObject(NodeBase subtree)
        {
            DataObject data = new DataObject();
            string text = subtree.GetText(true);
            string formattedText = subtree.GetText(false);

            data.SetData(text);
            data.SetData(typeof(ClipboardData), new ClipboardData(formattedText));

            // The formatted text is converted into an HTML format stream before it is passed to the clipboard data object.
            //
            data.SetData(DataFormats.Html, GetHtmlText(formattedText));
          
            return data;
        }

		internal bool HasSelection { get { return PivotPosition != CaretPosition; } }

		/// <summary>
		/// True only when a selection spans exactly 0..MaxCaretPosition, which is what SelectAll
		/// selects.
		/// </summary>
		internal bool AreEntireContentsSelected
		{
			get
			{
				return
					HasSelection &&
					Selection.Equals(new FormattedTextEditInfo.Range(0, this.MaxCaretPosition));
			}
		}

		/// <summary>
		/// Empty when MaxCaretPosition is 0 or less, that is when the root has at most one caret
		/// position.
		/// </summary>
		internal bool IsEmpty { get { return this.MaxCaretPosition <= 0; } }

        /// <summary>
        /// Same span as CurrentSelection, computed from SelectionStart and SelectionLength.
        /// </summary>
        internal Range Selection
        {
            get { return this.HasSelection ? new Range(this.SelectionStart, this.SelectionLength) : Range.Empty; }
        }

        /// <summary>
        /// Prefers this editor's own clipboard format and parses its markup. A single top-level
        /// node is returned as is; several are moved under a new span that replaces the parsed
        /// root. Otherwise non-empty plain text becomes text nodes, wrapped in a span when there
        /// are several. Returns null when neither format yields content.
        /// </summary>
        private static NodeBase GetClipboardData()
        {
			IDataObject clipboardData = Clipboard.GetDataObject();

			if (clipboardData.GetDataPresent(typeof(ClipboardData)))
			{
				object untypedClipData = clipboardData.GetData(typeof(ClipboardData));
				ClipboardData clipData = untypedClipData as ClipboardData;

				if (clipData!=null && clipData.FormattedText != null)
				{
					NodeRoot root = Parser.Parse(clipData.FormattedText);

					if (null != root && null != root.FirstChildNode)
					{
						if (root.HasSingleChild)
							return root.FirstChildNode;

						NodeSpan subRoot = new NodeSpan();
						root.ReplaceSelfWith( subRoot );
						return subRoot;
					}
				}
			}

			if (clipboardData.GetDataPresent( typeof(string) ))
			{
				string text = clipboardData.GetData(typeof(string)) as string;

				if (null != text && text.Length > 0)
				{
					NodeBase first = CreateNodesForText( text );
					
					if ( first.NextSiblingNode == null )
						return first;

					NodeSpan span = new NodeSpan();
					InsertNodeHelperHelper( span, null, first );
					return span;
				}
			}

			return null;
        }

		/// <summary>
		/// The target caret is corrected for the deleted selection before inserting. Example: a
		/// selection of 4..9 and a target of 12 give 7; a target of 6, inside the selection,
		/// becomes 4. The whole paste is one undo step. Returns true whenever the clipboard had
		/// content.
		/// </summary>
		internal bool Paste( int caretPosition, bool deleteSelectedContents )
		{
			if (this.ReadOnly)
				return false;

			NodeBase clipboardDataValue = GetClipboardData();

			if (null != clipboardDataValue)
			{
				Range deletionRange;

				this.BeginAtomicOperation( true );

				try
				{

					if (deleteSelectedContents && this.HasSelection)
					{
						deletionRange = this.Selection;

						if (deletionRange.Contains( caretPosition ))
							caretPosition = deletionRange.Start;
						else if (caretPosition >= deletionRange.End)
							caretPosition -= deletionRange.Length;

						this.Delete();
					}

					this.InsertValue( caretPosition, clipboardDataValue, true );
				}
				finally
				{
					this.EndAtomicOperation( true );
				}

				return true;
			}

			return false;
		}

		private static void Swap( ref int x, ref int y )
		{
			int t = x;
			x = y;
			y = t;
		}

        /// <summary>
        /// The root's caret count minus one: a tree with 11 positions allows caret positions 0
        /// through 10.
        /// </summary>
        internal int MaxCaretPosition
        {
            get { return this.caretInfoCache.GetCaretPositionCount(this.RootNode) - 1; }
        }

        internal bool CanNavigateLeft() { return this.CaretPosition > 0; }

		internal bool CanNavigateRight() { return this.CaretPosition < this.MaxCaretPosition; }

		/// <summary>
		/// Query forms of up/down navigation. They still record the remembered column when a target
		/// line exists.
		/// </summary>
		internal bool CanNavigateUp(PositionElementsCache cache) { return this.NavigateUpDownHelper(true, false, cache, false); }

		internal bool CanNavigateDown(PositionElementsCache cache) { return this.NavigateUpDownHelper(false, false, cache, false); }

		/// <summary>
		/// Returns whether the pivot moved, so a navigation that only collapses the selection can
		/// use it as its success result.
		/// </summary>
		internal bool SetPivot()
		{
			int pp = this.PivotPosition;
			this.PivotPosition = this.CaretPosition;
			return this.PivotPosition != pp;
		}

		/// <summary>
		/// A position counts as visible when GetElementContainingCaretPosition finds a section
		/// element containing it.
		/// </summary>
		internal bool IsCaretPositionVisible(int caretPos)
		{
			SectionUIElement elem = this.GetElementContainingCaretPosition(caretPos);
			return elem != null;
		}

		/// <summary>
		/// Steps in one direction until a visible position is found. When none exists the result
		/// falls outside the document: -1 going back, MaxCaretPosition + 1 going forward. A
		/// document whose maximum is 0 returns 0 at once.
		/// </summary>
		internal int GetAdjacentVisibleCaretPosition(int caretPos, bool prev)
        {
			int maxPos = this.MaxCaretPosition;
			if (maxPos == 0)
				return maxPos;
			while (caretPos >= 0 && caretPos <= maxPos && !this.IsCaretPositionVisible(caretPos))
				caretPos += prev ? -1 : 1;
			return caretPos;
        }

        /// <summary>
        /// Searches backward first and goes forward only when the backward search ran off the
        /// start.
        /// </summary>
        private int GetAdjacentVisibleCaretPosition(int caretPos)
        {
			int npos = GetAdjacentVisibleCaretPosition(caretPos, true);

			if ( npos < 0 )
				npos = GetAdjacentVisibleCaretPosition(caretPos, false);

			return npos;
        }

		/// <summary>
		/// A caret at a section's end may lie in no section, so the position before it is tried. -1
		/// means no line was found.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public int GetLineNumber(int caretPos)
		{
			SectionUIElement elem = GetElementContainingCaretPosition(caretPos);
			if ( elem == null && caretPos > 0 )
				elem = GetElementContainingCaretPosition(caretPos - 1);
			if ( elem == null )
				return -1;
			return elem.LineNumber;
		}

		internal bool NavigateLeft(bool setPivot) { return this.NavigateLeftRight(setPivot, true); }

		internal bool NavigateRight(bool setPivot) { return this.NavigateLeftRight(setPivot, false); }

		/// <summary>
		/// Steps by one and lets SetCaretPosHelper slide further in the same direction past
		/// invisible positions.
		/// </summary>
		internal bool NavigateLeftRight(bool setPivot, bool left) { return this.SetCaretPosHelper(this.CaretPosition + (left ? -1 : 1), setPivot); }

        internal bool NavigateDown(bool setPivot, PositionElementsCache cache)
		{
			return NavigateUpDownHelper(false, setPivot, cache, true);
		}

        internal bool NavigateUp(bool setPivot, PositionElementsCache cache)
		{
			return NavigateUpDownHelper(true, setPivot, cache, true);
		}

		/// <summary>
		/// Uses the remembered column when there is one, so repeated up/down keeps a straight
		/// vertical path across short lines. Only elements that do not share the caret's row are
		/// candidates. The closest section above or below the caret's top or bottom edge is asked
		/// for the position at that column.
		/// </summary>
		internal bool NavigateUpDownHelper( bool up, bool setPivot, PositionElementsCache cache, bool actuallyPerformOperation )
				{
            Rectangle caretRect = this.CaretElement.Rect;

            if (this.HasNavigateUpDownCaretXPos)
                caretRect.X = this.NavigateUpDownCaretXPos;

            if (!caretRect.IsEmpty)
            {
                IEnumerable<UIElement> elems = this.ElemsWithCaretRanges;

				elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(elems, new FormattedTextUtils.MeetsCriteriaComplement<UIElement>(new FilterVerticallyIntersectingElements(caretRect)));
				Point p = new Point(caretRect.X, up ? caretRect.Top : caretRect.Bottom);

                SectionUIElement section = GetClosestSectionElem(elems, p, up ? FilterElementsBasedOnDirection.Direction.Above : FilterElementsBasedOnDirection.Direction.Below);

                if (null != section)
                {
                    int newCaretPos = section.GetCaretPositionFromPoint(cache, p);

                    if (newCaretPos >= 0)
                    {
                        bool ret = true;
                        if (actuallyPerformOperation)
                        {
                            ret =this.SetCaretPosHelper(newCaretPos, setPivot);
                        }
                        // Stored after the move, because moving the caret clears the remembered
                        // column. This also runs when actuallyPerformOperation is false.
                        this.NavigateUpDownCaretXPos = caretRect.X;

                        return ret;
                    }
                }
            }

			// With no line to move to, a move that sets the pivot still collapses the selection
			// onto the caret; the query form returns false.
			return setPivot && actuallyPerformOperation && this.SetPivot();
        }

        private ScrollableAreaUIElement ScrollAreaElem
        {
            get { return this.EmbeddableElem.ScrollableAreaElem; }
        }

		/// <summary>
		/// The setter does nothing when there is no scrollable area.
		/// </summary>
		internal Point ScrollDelta
		{
			get
			{
				ScrollableAreaUIElement scrollElem = this.ScrollAreaElem;

				return null == scrollElem ? Point.Empty : scrollElem.ScrollDelta;
			}

			set
			{
				ScrollableAreaUIElement scrollElem = this.ScrollAreaElem;

				if (null != scrollElem)

					scrollElem.SetScrollDelta(value);
			}
		}

		/// <summary>
		/// Falls back to the whole text element when nothing scrolls.
		/// </summary>
		internal Rectangle ViewPort
		{
			get
			{
				ScrollableAreaUIElement scrollElem = this.ScrollAreaElem;

				return null == scrollElem ? this.FormattedTextElem.Rect : scrollElem.ViewPort;
			}
		}

        internal bool NavigatePageDown(bool setPivot, PositionElementsCache cache)
        {
            return this.NavigatePageUpDown(false, setPivot, cache);
        }

		internal bool NavigatePageUp( bool setPivot, PositionElementsCache cache )
		{
			return this.NavigatePageUpDown( true, setPivot, cache );
		}

		/// <summary>
		/// Takes the topmost or bottommost element lying wholly in the view port and moves the
		/// caret to the remembered column on its row. Returns false when the caret is already on
		/// that line, which NavigatePageUpDown takes as the cue to scroll a page.
		/// </summary>
		private bool MoveCaretToFirstLastLineHelper( bool first )
		{
            IEnumerable<UIElement> elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(this.ElemsWithCaretRanges, new FilterVerticallyConainedElements(this.ViewPort, false));
			UIElement elem;

			if (first)
				elem = FormattedTextUtils.GetMinimum( elems, new ElementLocationComparer( ElementLocationComparer.CompareType.Top ) );
			else
				elem = FormattedTextUtils.GetMaximum( elems, new ElementLocationComparer( ElementLocationComparer.CompareType.Bottom ) );

			if ( null != elem )
			{
				Point p = this.HasNavigateUpDownCaretXPos ? new Point( this.NavigateUpDownCaretXPos, elem.Rect.Y ) : new Point( this.CaretElement.Rect.X, elem.Rect.Y );
				int caretPos = this.GetCaretPositionFromPoint(p, false);

				if ( caretPos >= 0 )
				{
					int curLine = this.GetLineNumber( this.CaretPosition );
					int newLine = this.GetLineNumber( caretPos );

					if ( newLine != curLine )
					{
						bool ret = this.SetCaretPosHelper( caretPos, false );
						this.NavigateUpDownCaretXPos = p.X;
						return ret;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// First jumps to the first or last fully visible line. If the caret is already there, the
		/// view scrolls by one view-port height and the jump is repeated. Returns true in every
		/// case. The pivot is set afterwards, so a move that sets the pivot collapses the
		/// selection.
		/// </summary>
		internal bool NavigatePageUpDown(bool up, bool setPivot, PositionElementsCache cache)
        {
			if ( !this.MoveCaretToFirstLastLineHelper( up ) )
			{
                Rectangle viewPort = this.ViewPort;

                if (up)
                    viewPort.Y -= viewPort.Height;
                else
                    viewPort.Y += viewPort.Height;

                this.ScrollRectIntoView(viewPort);

				this.MoveCaretToFirstLastLineHelper( up );
			}

            if (setPivot)
                this.SetPivot();

            return true;
        }

        internal bool NavigateLineBegin(bool setPivot, PositionElementsCache cache)
        {
            return this.NavigateLineBeginEnd(true, setPivot, cache);
        }

        internal bool NavigateLineEnd(bool setPivot, PositionElementsCache cache)
        {
			return this.NavigateLineBeginEnd(false, setPivot, cache);
        }

		/// <summary>
		/// Finds the section holding the caret, or else the first element on the caret's row, then
		/// the leftmost or rightmost element of that row. That element's caret range start or end,
		/// adjusted for disallowed positions, becomes the new caret.
		/// </summary>
		internal bool NavigateLineBeginEnd( bool begin, bool setPivot, PositionElementsCache cache )
		{
			SectionUIElement elem = this.GetElementContainingCaretPosition(this.CaretPosition);

			if (null == elem)
			{
                IEnumerable<UIElement> lineElems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(this.ElemsWithCaretRanges, new FilterVerticallyIntersectingElements(this.CaretElement.Rect));
                elem = (SectionUIElement)FormattedTextUtils.GetFirstItem(lineElems);
			}

			if (null != elem)
			{
                IEnumerable<UIElement> lineElems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(this.ElemsWithCaretRanges, new FilterVerticallyIntersectingElements(elem.Rect));
				SectionUIElement minmaxElem = begin ? 
					(SectionUIElement)FormattedTextUtils.GetMinimum( lineElems, new ElementLocationComparer( ElementLocationComparer.CompareType.Left ) ) : 
					(SectionUIElement)FormattedTextUtils.GetMaximum( lineElems, new ElementLocationComparer( ElementLocationComparer.CompareType.Right ) );

				if ( null != minmaxElem )
					elem = minmaxElem;

				Range range = elem.CaretRange;

				if (!range.IsEmpty)
				{
					int newPos = begin ? range.Start : range.End;

					newPos = SectionUIElement.AdjustForDisallowedPositions( newPos, elem.DisallowCaretPositions, range );

					if (newPos >= 0)
					{
						// Section caret ranges are relative to their node, so the node's start is
						// added to get an absolute position.
						newPos += this.GetNodeCaretStartPosition(elem.Node);

						return this.SetCaretPosHelper(newPos, setPivot);
					}
				}
			}

			return setPivot && this.SetPivot();
		}

        internal bool NavigateWordLeft(bool setPivot, PositionElementsCache cache)
        {
            return this.NavigateWordLeftRight(true, setPivot, cache);
        }

        internal bool NavigateWordRight(bool setPivot, PositionElementsCache cache)
        {
            return this.NavigateWordLeftRight(false, setPivot, cache);
        }
		
		private NodeText GetTextNode( ref int caretPos )
		{
			NodeBase node = this.CaretInfoCache.GetNodeWithCaretPosition( ref caretPos );

			return caretPos < 0 ? null : node as NodeText;
		}

        /// <summary>
        /// caretPos is rewritten to an offset within the found node, which is what IsValidPosition
        /// and the character index expect. In OR mode the first matching category returns true and
        /// no match returns false. In AND mode the first failing category returns false and passing
        /// them all returns true. Example: NonWord, NonSpace and And is true at a hyphen and false
        /// at a space.
        /// </summary>
        private bool IsCaretPositionOfType(int caretPos, CaretPositionType types)
        {
			NodeBase node = this.CaretInfoCache.GetNodeWithCaretPosition( ref caretPos );

			if (caretPos < 0)
				return false;

			bool different = 0 != ((int)CaretPositionType.CombineUsingAnd & (int)types);
			bool same = !different;

			if (0 != (int)(CaretPositionType.TextCharacter & types))
			{
				NodeText textNode = node as NodeText;
				bool val = null != textNode && textNode.IsValidPosition( caretPos );

				if (same && val)
					return true;
				if (different && !val)
					return false;
			}

			if (0 != (int)(CaretPositionType.NonTextCharacter & types))
			{
				bool val = !(node is NodeText);

				if (same && val)
					return true;
				if (different && !val)
					return false;
			}

			if (0 != (int)(CaretPositionType.SpaceCharacter & types))
			{
				NodeText textNode = node as NodeText;
				bool val = null != textNode && textNode.IsValidPosition( caretPos ) && textNode.IsWhiteSpace( caretPos );

				if (same && val)
					return true;
				if (different && !val)
					return false;
			}

			if (0 != (int)(CaretPositionType.NonSpaceCharacter & types))
			{
				NodeText textNode =  node as NodeText;
				bool val = null != textNode && textNode.IsValidPosition( caretPos ) && !textNode.IsWhiteSpace( caretPos );

				if (same && val)
					return true;
				if (different && !val)
					return false;
			}

			if (0 != (int)(CaretPositionType.WordCharacter & types))
			{
				NodeText textNode = node as NodeText;
				bool val = null != textNode && textNode.IsValidPosition( caretPos ) && IsWordCharacter(textNode.Text, caretPos);

				if (same && val)
					return true;
				if (different && !val)
					return false;
			}

			if (0 != (int)(CaretPositionType.NonWordCharacter & types))
			{
				NodeText textNode = node as NodeText;
				bool val = null != textNode && textNode.IsValidPosition( caretPos ) && !IsWordCharacter(textNode.Text, caretPos);

				if (same && val)
					return true;
				if (different && !val)
					return false;
			}

			return different;
		}

		/// <summary>
		/// Letters, digits and the apostrophe form words, so "don't" is one word.
		/// </summary>
		private static bool IsWordCharacter(string text, int index)
		{
			if (text != null && index >= 0 && index < text.Length)
			{
				char ch = text[index];
				return char.IsLetterOrDigit(ch) || ch == '\'';
			}

			return false;
		}

        /// <summary>
        /// Returns the first position not of the given types. When the run reaches an edge, that is
        /// -1 or MaxCaretPosition + 1.
        /// </summary>
        private int SkipCaretPositionsHelper(int caretPos, bool left, CaretPositionType skipTypes)
        {
            int maxPos = this.MaxCaretPosition;

            while (caretPos >= 0 && caretPos <= maxPos && this.IsCaretPositionOfType(caretPos, skipTypes))
                caretPos += left ? -1 : 1;

            return caretPos;
        }

        /// <summary>
        /// Moving left starts one position back, then skips spaces to reach the word. A run of word
        /// characters is a word, and so is a run of characters that are neither word characters nor
        /// spaces. Example: for "ab cd" at 0..4 followed by a non-text position 5 within
        /// MaxCaretPosition, a caret at 5 moving left yields start 3 length 2.
        /// </summary>
        internal Range GetWordHelper(int caretPos, bool left, bool includeSpaceAfter)
        {
            int maxPos = this.MaxCaretPosition;

            caretPos = this.SkipCaretPositionsHelper(left ? caretPos - 1 : caretPos, left, CaretPositionType.SpaceCharacter);

            // Get whether characters are word-delimited.
            //
            bool isWordCharacter = this.IsCaretPositionOfType(caretPos, CaretPositionType.WordCharacter);

            CaretPositionType toBreak = isWordCharacter ? CaretPositionType.WordCharacter : CaretPositionType.NonWordCharacter | CaretPositionType.NonSpaceCharacter | CaretPositionType.CombineUsingAnd;

            // Get start, end of the word
            //
            int startWord = this.SkipCaretPositionsHelper(caretPos, true, toBreak);
            int endWord = this.SkipCaretPositionsHelper(caretPos, false, toBreak);

            // The backward skip stops on the first non-matching position, one before the word, so
            // it is moved back in. When it ran off the start at -1, the same correction gives 0.
            if (!this.IsCaretPositionOfType(startWord, toBreak))
                startWord++;

            // A word touching the end, where the forward skip returned MaxCaretPosition + 1, fails
            // this check and yields Range.Empty.
            if (startWord < endWord && startWord >= 0 && startWord <= maxPos && endWord >= 0 && endWord <= maxPos)
            {
                // includeSpaceAfter takes in at most one following space.
                if (includeSpaceAfter)
                {
                    if (this.IsCaretPositionOfType(endWord, CaretPositionType.SpaceCharacter))
                        endWord++;
                }

                return new Range(startWord, endWord - startWord);
            }

            return Range.Empty;
        }

        /// <summary>
        /// Left moves to the start of the word before the caret. Right moves past the word and one
        /// following space. When no word is found, the caret moves a single position.
        /// </summary>
        internal bool NavigateWordLeftRight(bool left, bool setPivot, PositionElementsCache cache)
        {
            int startPos = this.CaretPosition;
            Range range = this.GetWordHelper(startPos, left, !left);
            
			if (range.IsEmpty)
                return this.NavigateLeftRight(setPivot, left);

            return this.SetCaretPosHelper(left ? range.Start : range.End, setPivot);
        }

		internal bool SetCaretPosHelper(int caretPos, bool setPivot)
		{
			return this.SetCaretPosHelper(caretPos, setPivot, DefaultableBoolean.Default);
		}

		/// <summary>
		/// Runs inside an atomic operation, so the caret and pivot updates raise one edit-state
		/// event. Unless the elements are dirty, the target slides to a visible position in the
		/// direction of travel, or in the direction prev forces. An out-of-range result is clamped
		/// by the CaretPosition setter, so -1 becomes 0. Returns whether caret or pivot changed.
		/// </summary>
		internal bool SetCaretPosHelper(int caretPos, bool setPivot, DefaultableBoolean prev)
		{
			this.BeginAtomicOperation();

			try
			{
				int oldCaretPos = this.CaretPosition;
				int oldPivotPos = this.PivotPosition;

				if (!this.elementsDirty)
				{
					// Normally we want to find the next visible caret position
					// in the same direction as the new position is moving.
					// However if the caller has specified explicitly what
					// direction to take then use their value for prev.
					//
					bool usePrevious = prev == DefaultableBoolean.Default ? caretPos <= this.CaretPosition : DefaultableBoolean.True == prev;
					caretPos = this.GetAdjacentVisibleCaretPosition(caretPos, usePrevious);
				}

				this.CaretPosition = caretPos;

				if (setPivot)
					this.SetPivot();

				return oldCaretPos != this.CaretPosition || oldPivotPos != this.PivotPosition;
			}
			finally
			{
				this.EndAtomicOperation();
			}
		}

        /// <summary>
        /// Keeps an existing selection: the pivot moves with the caret only when there is none.
        /// </summary>
        internal bool AdjustToNearestVisiblePosition(bool prev, bool verifyElemsIfNecessary)
        {
            int caretPos = this.CaretPosition;

            if (verifyElemsIfNecessary)
                this.VerifyElems();

			return this.SetCaretPosHelper( caretPos, !this.HasSelection, ( prev ? DefaultableBoolean.True : DefaultableBoolean.False ) );
		}

		/// <summary>
		/// Collapses the selection at position, subject to the same slide to a visible position.
		/// </summary>
		internal void SetCaretAndPivot( int position )
		{
			this.SetCaretPosHelper( position, true );
		}

		/// <summary>
		/// Reports undo and redo availability and whether anything is selected. Reading it creates
		/// the action history if none exists yet.
		/// </summary>
		internal FormattedLinkEditorState CurrentState
		{
			get
			{
				FormattedLinkEditorState state = (FormattedLinkEditorState)0;

				bool disposeCache;
				PositionElementsCache cache = this.CreatePositionElementsCache(out disposeCache);

				try
				{
					if (this.ActionHistory.CanUndo())
						state |= FormattedLinkEditorState.CanUndo;
					if (this.ActionHistory.CanRedo())
						state |= FormattedLinkEditorState.CanRedo;

					if (HasSelection)
						state |= FormattedLinkEditorState.Selected;

				}
				finally
				{
					if (disposeCache)
						cache.Dispose();
				}

				return state;
			}			
		}

        private static IEnumerable<UIElement> GetTrivialDescendants(UIElement elem)
        {
            return new FormattedTextUtils.TrivialDescendantEnumerable(elem);
        }

        /// <summary>
        /// Accepts a caret sitting at a section's end.
        /// </summary>
        internal SectionUIElement GetElementContainingCaretPosition(int caretPosition) { return this.GetElementContainingCaretPosition(caretPosition, true); }

		/// <summary>
		/// Returns the section element that contains the specified caret position.
		/// </summary>
		/// <param name="caretPosition">Caret position to look up.</param>
		/// <param name="considerNodeCaretRangeEndValid">If true, even if the caret position is present at the caret position end of a node (the end without counting the postfix positions), then 
		/// look for the containing element. For a less conservative approach pass in false and known cases like inserting modified postfixed value will produce wrong results.</param>
		/// <returns>The containing section element, or null if there is none.</returns>
		internal SectionUIElement GetElementContainingCaretPosition(int caretPosition, bool considerNodeCaretRangeEndValid)
        {
            // While BeginCaching is in effect, the lookup is a binary search over the cached
            // text-section ranges, sorted by absolute start. Non-text sections are not in that
            // list and are never found on this path. Example: with ranges 0..5, 5..8 and 8..12,
            // position 6 is found at the middle entry.
            if (this.cachedCaretRangeElementPairs != null)
            {
                int min = 0;
                int max = this.cachedCaretRangeElementPairs.Count - 1;

                while (min <= max)
                {
                    int mid = min + (max - min) / 2;
                    KeyValuePair<Range, TextSectionUIElement> pair = this.cachedCaretRangeElementPairs[mid];

                    Range r = pair.Key;
                    if (r.Contains(caretPosition, considerNodeCaretRangeEndValid))
                    {
                        TextSectionUIElement elem = pair.Value;

						int ncsp = this.GetNodeCaretStartPosition( elem.Node );

						// A section can own positions where the caret may not rest. Such a hit is
						// ignored and the search continues by comparing starts.
						if ( !elem.DisallowCaretPositions.Contains( caretPosition - ncsp ) )
						{
							return elem;
						}
                    }

					if ( r.Start < caretPosition )
						min = mid + 1;
					else
						max = mid - 1;
                }
                return null;
            }

            // Without the cached list, the layout is verified, then the line items of the insert
            // node, and after them those of the node owning the position, are searched.
            this.VerifyElems();

            NodeBase node = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(caretPosition);
            if (null == node)
                return null;

            NodeBase insertNode = this.GetInsertNode(caretPosition, false);

            if (null != insertNode)
            {
                SectionUIElement elem = this.GetElementContainingCaretPositionHelper(insertNode, caretPosition, considerNodeCaretRangeEndValid);
                if (null != elem)
                    return elem;
            }

            if (node != insertNode)
            {
                SectionUIElement elem = this.GetElementContainingCaretPositionHelper(node, caretPosition, considerNodeCaretRangeEndValid);
                if (null != elem)
                    return elem;
            }

			return null;
		}

		/// <summary>
		/// Section caret ranges are relative to the section's node, so the absolute position is
		/// converted before the test.
		/// </summary>
		private SectionUIElement GetElementContainingCaretPositionHelper(NodeBase node, int caretPosition, bool considerNodeCaretRangeEndValid)
		{
			foreach ( LineItem item in node.CachedLineItems )
			{
				if ( null != item )
				{
					SectionUIElement section = item.Elem as SectionUIElement;

					if ( null != section )
					{
						Range sectionRange = section.CaretRange;

						if ( !sectionRange.IsEmpty )
						{
							int ncsp = this.GetNodeCaretStartPosition( section.Node );
                            
							int relativeCaretPosition = caretPosition - ncsp;

							if (sectionRange.Contains( relativeCaretPosition, considerNodeCaretRangeEndValid ))
								if ( !section.DisallowCaretPositions.Contains( relativeCaretPosition ) )
									return section;
						}
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Empty when no section contains the position; otherwise every element on that section's
        /// row.
        /// </summary>
        internal IEnumerable<UIElement> GetLineElements(int caretPosition)
        {
            SectionUIElement elem = this.GetElementContainingCaretPosition(caretPosition);
			if ( null == elem )
				return new UIElement[0];
            return GetLineElements(this.ElemsWithCaretRanges, elem.Rect);
        }

		internal IEnumerable<UIElement> GetLineElementsForLine(int lineNumber)
		{
            return new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(this.ElemsWithCaretRanges, new FilterSectionsByLineNumber(lineNumber));
		}

		/// <summary>
		/// Union of the caret ranges of every element on the caret's row.
		/// </summary>
		internal Range GetLineRange(int caretPosition)
        {
            return this.GetCaretRange(GetLineElements(caretPosition));
        }

        /// <summary>
        /// Unites the absolute caret ranges of the section elements and skips empty ones. Example:
        /// a section with range 0..3 on a node starting at 10 and one with 1..4 on a node starting
        /// at 20 give start 10 length 14.
        /// </summary>
        internal Range GetCaretRange(IEnumerable<UIElement> elems)
        {
            int minCaretPos = -1, maxCaretPos = -1;

            foreach (UIElement elem in elems)
            {
                SectionUIElement sectionElem = elem as SectionUIElement;
                
                if (null != sectionElem)
                {
                    Range range = sectionElem.CaretRange;
                    range.Start += this.CaretInfoCache.GetNodeCaretInfo(sectionElem.Node).TotalRange.Start;

                    if (!range.IsEmpty)
                    {
                        if (-1 == minCaretPos)
                        {
                            minCaretPos = range.Start;
                            maxCaretPos = range.End;
                        }
                        else
                        {
                            minCaretPos = Math.Min(minCaretPos, range.Start);
                            maxCaretPos = Math.Max(maxCaretPos, range.End);
                        }
                    }
                }
			}

            if (-1 != minCaretPos && maxCaretPos - minCaretPos >= 0)
                return new Range(minCaretPos, maxCaretPos - minCaretPos);

            return Range.Empty;
        }

        /// <summary>
        /// Ignored during IME composition. When the 65536 bit of ModifierKeys is clear, the pivot
        /// moves with the caret and a new selection starts. When it is set, the pivot stays and the
        /// current selection extends.
        /// </summary>
        internal void OnDragStart(Point mouseLoc)
        {
            if ( Editor.CurrentIMEInfo.IsInComposition )
				return;

            this.dragStartMouseLoc = mouseLoc;
            
            int caretPos = this.GetCaretPositionFromPoint(mouseLoc, true);
            
            bool selecting = 65536 != (65536 & (int)Control.ModifierKeys);
            
            this.SetCaretPosHelper(caretPos, selecting);

            this.isDragging = true;
        }

        /// <summary>
        /// Drag state: isDragging runs from mouse down to drag end or cancel, dragSelectionStarted
        /// is set once the mouse has moved far enough, and dragStartMouseLoc is the press location
        /// used for that distance test.
        /// </summary>
        bool dragSelectionStarted = false;
        bool isDragging = false;
		Point dragStartMouseLoc;

        /// <summary>
        /// The selection follows the mouse only after it has moved more than 2 pixels from the
        /// press, tested on the squared distance. Example: a move of 2 and 1 gives 5 and starts the
        /// drag; 2 and 0 gives 4 and does not. Outside the view port, the auto-scroll timer starts.
        /// </summary>
        internal void OnDragMove(Point mouseLoc)
        {
            if ( isDragging )
            {
                if (!this.dragSelectionStarted)
                {
                    int xDiff = mouseLoc.X - this.dragStartMouseLoc.X;
                    int yDiff = mouseLoc.Y - this.dragStartMouseLoc.Y;

                    this.dragSelectionStarted = xDiff * xDiff + yDiff * yDiff > 4;
                }

                if (this.dragSelectionStarted)
                {
                    this.DragMove_SetCaretPosNearestToMouse(mouseLoc);

                    if (null != ScrollAreaElem && !this.ViewPort.Contains(mouseLoc))
                        this.StartScrollTimer();
                }
            }
        }

        private void DragMove_SetCaretPosNearestToMouse(Point mouseLoc)
        {
            this.SetNearestCaretPos(mouseLoc, false, false);
        }

        /// <summary>
        /// Assigns CaretPosition directly, so unlike SetCaretPosHelper there is no slide to a
        /// visible position.
        /// </summary>
        internal void SetNearestCaretPos(Point mouseLoc, bool setPivot, bool scrollCaretIntoView)
        {
            int caretPos = this.GetCaretPositionFromPoint(mouseLoc, true);

            this.CaretPosition = caretPos;

            if (setPivot)
                this.SetPivot();

            if (scrollCaretIntoView)
                this.ScrollCaretIntoView();
        }

        /// <summary>
        /// At most one timer exists. It ticks every 50 ms until StopScrollTimer, and each tick
        /// decides separately whether to scroll.
        /// </summary>
        private void StartScrollTimer()
        {
            if (null != ScrollAreaElem && null == scrollTimer)
            {
                scrollTimer = Utilities.CreateTimer();
                scrollTimer.Interval = 50;
                scrollTimer.Tick += new EventHandler(OnScrollTimerTick);
                scrollTimer.Start();
            }
        }

        private void StopScrollTimer()
        {
            if (null != scrollTimer)
            {
                scrollTimer.Tick -= new EventHandler(OnScrollTimerTick);
                scrollTimer.Stop();
                scrollTimer.Dispose();
                scrollTimer = null;
            }
        }

        /// <summary>
        /// The scroll speed depends on how far outside the view port the mouse is. The distance
        /// picks an index in scrollSteps, and that index selects the minimum time between scroll
        /// steps on that axis. Each step scrolls by 20, with the sign chosen by the side the mouse
        /// is on, and the caret then follows the mouse.
        /// </summary>
        private void OnScrollTimerTick(object sender, EventArgs e)
        {
            // When the FormattedTextUIElement disposes it goes to 
            // clean up and that can happen while the timer is still running.
            if (this.EmbeddableElem == null || this.FormattedTextElem == null || 
                this.FormattedTextElem.Disposed ||
                null == this.ScrollAreaElem)
            {
                return;
            }

            ScrollableAreaUIElement scrollElem = this.ScrollAreaElem;
            Point mousePos = this.FormattedTextElem.UIStateInfo.GetCurrMousePos();
            Rectangle viewPort = this.ViewPort;

            if (viewPort.Contains(mousePos))
                return;

            // Example: 15 pixels past the edge gives index 2 and a step at most every 250 ms. 150
            // pixels gives index 4, one past the end of scrollSteps, and a step every 50 ms. 5
            // pixels gives index 1 and 400 ms.
            int[] scrollSteps = { 0, /*mid point*/ 10, /*fast*/ 30, /*very fast*/ 100 };
            int[] scrollStepsIntervals = { 500, /*slow*/ 400, /*fast*/ 250, /*very fast*/ 100, /*quite fast*/ 50 };

            int horizIndex = -1, vertIndex = -1;

            if (mousePos.X < viewPort.X)
                horizIndex = GetStepIndex(scrollSteps, viewPort.X - mousePos.X);
            else if (mousePos.X > viewPort.Right)
                horizIndex = GetStepIndex(scrollSteps, mousePos.X - viewPort.Right);

            if (mousePos.Y < viewPort.Y)
                vertIndex = GetStepIndex(scrollSteps, viewPort.Y - mousePos.Y);
            else if (mousePos.Y > viewPort.Bottom)
                vertIndex = GetStepIndex(scrollSteps, mousePos.Y - viewPort.Bottom);

            DateTime currTime = DateTime.Now;
            int varX = 0, varY = 0;

            if (horizIndex >= 0)
            {
                TimeSpan span = currTime - this.lastScrollTimeInMilliSecondsHoriz;

                if (span.TotalMilliseconds > scrollStepsIntervals[horizIndex])
                {
                    this.lastScrollTimeInMilliSecondsHoriz = currTime;
                    varX = mousePos.X < viewPort.X ? 20 : -20;
                }
            }

            if (vertIndex >= 0)
            {
                TimeSpan span = currTime - this.lastScrollTimeInMilliSecondsVert;

                if (span.TotalMilliseconds > scrollStepsIntervals[vertIndex])
                {
                    this.lastScrollTimeInMilliSecondsVert = currTime;
                    varY = mousePos.Y < viewPort.Y ? 20 : -20;
                }
            }

            if (varX != 0 || varY != 0)
            {
                scrollElem.Scroll(varX, varY);
                this.DragMove_SetCaretPosNearestToMouse(mousePos);
            }
        }

        /// <summary>
        /// Returns the first index whose threshold is at least d, or the array length when d
        /// exceeds every threshold. The intervals array has one more entry to cover that case.
        /// </summary>
        private static int GetStepIndex(int[] scrollSteps, int d)
        {
            for (int i = 0; i < scrollSteps.Length; ++i)
            {
                if (scrollSteps[i] >= d)
                    return i;
            }

            return scrollSteps.Length;
        }

        internal void OnDragEnd(Point mouseLoc)
        {
            this.OnDragEndHelper(mouseLoc, false);
        }

        /// <summary>
        /// The timer is stopped even when no drag was in progress. A finished drag places the caret
        /// at the mouse, keeps the pivot and scrolls the caret into view. A cancelled drag
        /// collapses the selection onto the caret.
        /// </summary>
        internal void OnDragEndHelper(Point mouseLoc, bool cancelled)
        {
            this.StopScrollTimer();

            if (this.isDragging)
            {
                this.dragSelectionStarted = false;
                this.isDragging = false;

                if (!cancelled)
                    this.SetNearestCaretPos(mouseLoc, false, true);
                else
                    this.SetPivot();
            }

			this.dragStartMouseLoc = new Point(-1, -1);
        }

        internal void OnDragCancel()
        {
            this.OnDragEndHelper(Point.Empty, true);
        }

        /// <summary>
        /// The pivot is placed first, then the caret with setPivot false so that the pivot stays;
        /// the caret end may slide to a visible position. Returns true in every case.
        /// </summary>
        private bool SelectRange(Range range)
        {
            this.BeginAtomicOperation();

            try
            {
                this.PivotPosition = range.Start;
                this.SetCaretPosHelper(range.End, false);
            }
            finally
            {
                this.EndAtomicOperation();
            }

            return true;
        }

        /// <summary>
        /// Cancelling the drag collapses the selection the first click started, before a word or
        /// item is selected.
        /// </summary>
        internal void OnDoubleClick(UIElement elem, Point mousePos, MouseButtons mouseButton)
        {
            this.OnDragCancel();

            if (MouseButtons.Left == mouseButton)
                this.SelectNearestWordOrItemHelper(mousePos, elem);
        }

        internal bool SelectNearestWordOrItem(Point mousePos)
        {
            UIElement elem = this.FormattedTextElem.GetElementFromPoint(mousePos, UIElementInputType.MouseDoubleClick);
            return this.SelectNearestWordOrItemHelper(mousePos, elem);
        }

        /// <summary>
        /// An image or HRUIElement section under the mouse selects its whole node. Otherwise the
        /// word to the left of the point is tried, then the word to the right, each with one
        /// trailing space. The word must start on the clicked element's line unless either line
        /// number is 0 or less, or nothing was under the mouse.
        /// </summary>
        private bool SelectNearestWordOrItemHelper(Point mousePos, UIElement elemUnderMouse)
        {
            SectionUIElement elem = elemUnderMouse != null ? (SectionUIElement)elemUnderMouse.GetAncestor(typeof(SectionUIElement)) : null;

            if (elem is ImageSectionUIElement || elem is HRUIElement)
            {
                Range r = this.CaretInfoCache.GetCaretRange(elem.Node);
                if (!r.IsEmpty && this.SelectRange(r))
                    return true;
            }

            int caretPos = this.GetCaretPositionFromPoint(mousePos, false);
            if (caretPos >= 0)
            {
                Range range = this.GetWordHelper(caretPos, true, true);

                if (range.IsEmpty)
                    range = this.GetWordHelper(caretPos, false, true);

                if (!range.IsEmpty)
                {
                    SectionUIElement newElem = this.GetElementContainingCaretPosition(range.Start);

					if (null != newElem)
					{
						if (null == elem || newElem.LineNumber == elem.LineNumber || newElem.LineNumber <= 0 || elem.LineNumber <= 0)
							return this.SelectRange(range);
					}
				}
            }

            return false;
        }

        /// <summary>
        /// The position is first moved to a visible one. skipFindingVisibleCaretPos true keeps the
        /// rectangle calculation from moving the real caret.
        /// </summary>
        internal Rectangle GetCaretRect(int caretPos)
        {
            caretPos = this.GetAdjacentVisibleCaretPosition(caretPos);

            bool disposeCache;
            PositionElementsCache cache = this.CreatePositionElementsCache(out disposeCache);

            try
            {
                int lineNumber = -1;
                return this.CalcCaretRectHelper(cache, caretPos, false, true, ref lineNumber);
            }
            finally
            {
                if (disposeCache)
                    cache.Dispose();
            }
        }

        internal void ScrollCaretPositionIntoView(int caretPos)
        {
            this.VerifyElems();

            Rectangle caretRect = this.GetCaretRect(caretPos);

            if (!caretRect.IsEmpty)
                this.ScrollRectIntoView(caretRect);
        }

		/// <summary>
		/// A click outside the selection first moves caret and pivot to the point. The owner's
		/// context menu is then shown if there is one. The built-in menu appears only when the
		/// control has no ContextMenu, the owner strip is absent or an IGEmptyContextMenuStrip, and
		/// some menu items are enabled.
		/// </summary>
		internal void ShowContextMenu(Point point)
		{
			if (!this.IsPointOverSelection(point))
				this.SetNearestCaretPos(point, true, true);

			ContextMenu winMenu = this.Owner.GetContextMenu(this.OwnerContext);
			Control ctl = this.Owner.GetControl(this.OwnerContext);

			if (null != winMenu && null != ctl)
			{
				winMenu.Show(ctl, point);
				return;
			}

			// Uses the control's context menu if initialized.
			if (null != ctl && null != ctl.ContextMenu)
				return;

			// GetContextMenuStrip returns an empty strip when no context menu strip is set;
			// any other strip takes precedence over the built-in context menu.
			ContextMenuStrip ownerStrip = this.Owner.GetContextMenuStrip(this.OwnerContext);
			if (null != ownerStrip && !(ownerStrip is IGEmptyContextMenuStrip))
				return;

			if (Editor.ContextMenuItems != FormattedTextMenuItems.None)
			{
				this.ContextMenu.Show(ctl, point);
			}
		}

        internal bool IsDragging	{ get { return this.isDragging; } }

		#region Accessors

		/// <summary>
		/// During BeginCaching, the shared cache is returned with disposeCache false and the caller
		/// must not dispose it. Otherwise a new cache is returned, and the caller owns it.
		/// </summary>
		internal PositionElementsCache CreatePositionElementsCache( out bool disposeCache )
		{
			if ( cachedPositionElementsCache != null )
			{
				disposeCache = false;
				return cachedPositionElementsCache;
			}

			disposeCache = true;
			return new PositionElementsCache( this.LinkEditorInfo, this.FormattedTextElem );
		}

        private UIElement GetElementFromPoint(Point location)
        {
			return this.FormattedTextElem.GetElementFromPoint( location, UIElementInputType.MouseClick );
        }

        /// <summary>
        /// Maps the element under the point to its node. When nodeType is given, the result is that
        /// node's ancestor of the type, found by GetAncestor.
        /// </summary>
        internal NodeBase GetNodeFromPoint(Point location, Type nodeType)
        {
			UIElement elem = this.GetElementFromPoint(location);

			NodeBase node = FormattedTextUIStateInfo.GetNode(elem);

            if (null != node && null != nodeType)
                node = node.GetAncestor(nodeType);

            return node;
        }

        /// <summary>
        /// A negative result from the element is mapped to 0.
        /// </summary>
        internal int GetCaretPositionFromPoint(Point location, bool verifyElems)
        {
			bool disposeCache;
			PositionElementsCache cache = CreatePositionElementsCache( out disposeCache );

			try
			{
				if ( verifyElems )
					VerifyElems();

				int caretPositionFromPoint = FormattedTextElem.GetCaretPositionFromPoint( cache, location );

				if ( caretPositionFromPoint < 0 )
					caretPositionFromPoint = 0;

				return caretPositionFromPoint;
			}
			finally
			{
				if ( disposeCache )
					cache.Dispose();
			}
        }

		/// <summary>
		/// Records the action code that TakeSnapshot compares against to merge repeated actions
		/// into one undo step.
		/// </summary>
		private ActionHistory.ActionBase TakeSnapshotHelper( string snapshotActionCode ) { this.lastSnapshotActionCode = snapshotActionCode; return ActionFactory.SnapshotAction.TakeSnapshot( this.ActionHistory, this ); }

		/// <summary>
		/// Actions that change content; PerformAction and CanPerformAction refuse these in
		/// read-only mode.
		/// </summary>
		private static bool DoesActionModifyContents( FormattedLinkEditorAction actionCode )
				{
			switch( actionCode )
					{
				case FormattedLinkEditorAction.Delete:
				case FormattedLinkEditorAction.Backspace:
				case FormattedLinkEditorAction.Cut:
				case FormattedLinkEditorAction.Paste:
				case FormattedLinkEditorAction.Undo:
				case FormattedLinkEditorAction.Redo:
				case FormattedLinkEditorAction.InsertLineBreak:
				case FormattedLinkEditorAction.ToggleBold:
				case FormattedLinkEditorAction.ToggleItalics:
				case FormattedLinkEditorAction.ToggleUnderline:
				case FormattedLinkEditorAction.CancelIMEComposition:
				case FormattedLinkEditorAction.CompleteIMEComposition:
				case FormattedLinkEditorAction.ToggleStrikeout:
				case FormattedLinkEditorAction.ToggleSubscript:
				case FormattedLinkEditorAction.ToggleSuperscript:
				case FormattedLinkEditorAction.SetBoldTrue:
				case FormattedLinkEditorAction.SetBoldFalse:
				case FormattedLinkEditorAction.SetItalicsTrue:
				case FormattedLinkEditorAction.SetItalicsFalse:
				case FormattedLinkEditorAction.SetUnderlineTrue:
				case FormattedLinkEditorAction.SetUnderlineFalse:
				case FormattedLinkEditorAction.SetStrikeoutTrue:
				case FormattedLinkEditorAction.SetStrikeoutFalse:
				case FormattedLinkEditorAction.SetUnderlineStyleDouble:
				case FormattedLinkEditorAction.SetUnderlineStyleSingleAccounting:
				case FormattedLinkEditorAction.SetUnderlineStyleDoubleAccounting:
					return true;
            }

            return false;
        }

		/// <summary>
		/// forContextMenu adds checks that hide items with nothing to act on, such as Delete with
		/// nothing selected. Undo and Redo read the history field, so answering creates no history.
		/// Paste parses the clipboard on each query.
		/// </summary>
		internal bool CanPerformAction( FormattedLinkEditorAction actionCode, bool shift, bool control, bool forContextMenu )
        {
            if (DoesActionModifyContents(actionCode) && this.ReadOnly)
                return false;

            switch (actionCode)
            {
                case FormattedLinkEditorAction.Copy:
                case FormattedLinkEditorAction.Cut:
                    if (!this.HasSelection)
                        return false;
                    break;
                case FormattedLinkEditorAction.Delete:
                    if (forContextMenu && !this.HasSelection)
                        return false;
                    break;
                case FormattedLinkEditorAction.Paste:
                    if (null == GetClipboardData())
                        return false;
                    break;
                case FormattedLinkEditorAction.Redo:
                    if (null == actionHistory || !actionHistory.CanRedo())
                        return false;
                    break;
                case FormattedLinkEditorAction.SelectAll:
                    if (forContextMenu && (this.IsEmpty || this.AreEntireContentsSelected))
                        return false;
                    break;
                case FormattedLinkEditorAction.ToggleBold:
                case FormattedLinkEditorAction.ToggleItalics:
                case FormattedLinkEditorAction.ToggleUnderline:
                case FormattedLinkEditorAction.ToggleStrikeout:
                case FormattedLinkEditorAction.ToggleSubscript:
                case FormattedLinkEditorAction.ToggleSuperscript:
                case FormattedLinkEditorAction.SetBoldTrue:
                case FormattedLinkEditorAction.SetBoldFalse:
                case FormattedLinkEditorAction.SetItalicsTrue:
                case FormattedLinkEditorAction.SetItalicsFalse:
                case FormattedLinkEditorAction.SetUnderlineTrue:
                case FormattedLinkEditorAction.SetUnderlineFalse:
                case FormattedLinkEditorAction.SetStrikeoutTrue:
                case FormattedLinkEditorAction.SetStrikeoutFalse:
                    if (forContextMenu && !this.DoesSelectionHaveContentOfType(ContentType.Text))
                        return false;
                    break;
                case FormattedLinkEditorAction.Undo:
                    if (null == this.actionHistory || !this.actionHistory.CanUndo())
                        return false;
                    break;
            }

            return true;
        }

        /// <summary>
        /// Without a selection, the caret steps left while the pivot stays behind. That step,
        /// including any invisible positions skipped, becomes the selection Delete(false) removes.
        /// If the deletion changes the style resolved at the caret, the old style becomes the
        /// pending style, so the next typed character keeps it.
        /// </summary>
        private bool ProcessBackspace()
        {
            if (this.ReadOnly)
                return false;

			bool val = false;

			this.BeginAtomicOperation();

			try
			{
                if (this.HasSelection)
                {
                    val = this.Delete();
                }
				else
				{
					StyleInfo prevStyleState = this.ResolveCurrStyleInfo(false, false);

                    if (this.NavigateLeft(false))
                    {
						val = this.Delete( false );

						if ( val )
						{
							StyleInfo curStyleState = this.ResolveCurrStyleInfo( false, false );

							if ( !prevStyleState.Equals( curStyleState ) )
								this.SetStateStyleInfoHelper( prevStyleState, true );
						}
                    }
				}
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return val;
		}

        /// <summary>
        /// Inserts a line break, wrapped in a span with the pending style when there is one. When
        /// the new break has no break on either side and is its block's GetMaximum(), a second
        /// break is inserted at the caret. The caret then slides forward to a visible position.
        /// </summary>
        private bool ProcessEnterKey()
        {
            if (this.ReadOnly)
                return false;

            NodeBreakLine newLineNode = new NodeBreakLine();
            bool inser;

			this.BeginAtomicOperation();

			try
			{
				if (null != this.CurrStyleInfo)
				{
					NodeSpan newLineNodeState = new NodeSpan(this.CurrStyleInfo.Clone());
					newLineNodeState.AddChildNode(newLineNode);
					inser = this.InsertValue(newLineNodeState, true);
				}
				else
					inser = this.InsertValue(newLineNode, true);

				if (inser)
				{
					// The insert has dirtied the cache, so this lookup rebuilds it and the new
					// node's position is current.
					int caretPos = this.CaretInfoCache.GetCaretPosition(newLineNode);

					if (caretPos >= 0)
					{
						NodeBase prev = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(caretPos - 1);
						NodeBase next = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(caretPos + 1);

						if (!(prev is NodeBreakLine) && !(next is NodeBreakLine))
						{
							NodeBlock blockNode = newLineNode.BlockNode;

							if (null != blockNode && newLineNode == blockNode.GetMaximum())
							{
								newLineNode = new NodeBreakLine();

								if (null != this.CurrStyleInfo)
								{
									NodeSpan newLineNodeState = new NodeSpan(this.CurrStyleInfo.Clone());
									newLineNodeState.AddChildNode(newLineNode);
									this.InsertValue(newLineNodeState, true);
								}
								else
									this.InsertValue(newLineNode, true);
							}
						}
					}
				}

				this.AdjustToNearestVisiblePosition(false, true);
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return inser;
        }

		/// <summary>
		/// Style and line-break actions keep the pending style; every other action clears it before
		/// running.
		/// </summary>
		private static bool ShouldClearStateStyleInfo( FormattedLinkEditorAction action )
		{
			switch ( action )
			{
				case FormattedLinkEditorAction.InsertLineBreak:
				case FormattedLinkEditorAction.ToggleBold:
				case FormattedLinkEditorAction.ToggleItalics:
				case FormattedLinkEditorAction.ToggleUnderline:
				case FormattedLinkEditorAction.ToggleStrikeout:
				case FormattedLinkEditorAction.ToggleSubscript:
				case FormattedLinkEditorAction.ToggleSuperscript:
                case FormattedLinkEditorAction.SetBoldTrue:
                case FormattedLinkEditorAction.SetBoldFalse:
                case FormattedLinkEditorAction.SetItalicsTrue:
                case FormattedLinkEditorAction.SetItalicsFalse:
                case FormattedLinkEditorAction.SetUnderlineTrue:
                case FormattedLinkEditorAction.SetUnderlineFalse:
                case FormattedLinkEditorAction.SetStrikeoutTrue:
                case FormattedLinkEditorAction.SetStrikeoutFalse:
					return false;
			}

			return true;
		}

		/// <summary>
		/// Sequence: refuse edits in read-only mode, snapshot the state before the action, clear
		/// the pending style if needed, and run the action inside an atomic operation. After the
		/// deferred events fire, the caret is scrolled into view and the snapshot is stored only
		/// when the action reported success. For navigation, shift extends the selection, so
		/// setPivot is the negation of shift.
		/// </summary>
		internal bool PerformAction( FormattedLinkEditorAction actionCode, bool shift, bool control )
        {
            if (DoesActionModifyContents(actionCode) && this.ReadOnly)
                return false;

			bool select = shift;
            bool disposeCache;
            PositionElementsCache cache = this.CreatePositionElementsCache(out disposeCache);
			ActionHistory.ActionBase snapshot;
			bool performedOperation = false;

			this.BeginAtomicOperation();

			try
			{
				snapshot = this.TakeSnapshot( actionCode );

				if ( ShouldClearStateStyleInfo( actionCode ) )
					this.SetStateStyleInfoHelper( null, true );

				switch (actionCode)
				{

					case FormattedLinkEditorAction.Backspace:
						{
                            performedOperation = this.ProcessBackspace();
							break;
						}
					case FormattedLinkEditorAction.SelectAll:
						{
							this.SelectAll();
							break;
						}
					case FormattedLinkEditorAction.Copy:
						{
							performedOperation = this.Copy();
							break;
						}
					case FormattedLinkEditorAction.Paste:
						{
							performedOperation = this.Paste();
							break;
						}
					case FormattedLinkEditorAction.Cut:
						{
							performedOperation = this.Cut();
							break;
						}
					case FormattedLinkEditorAction.Undo:
						{
							performedOperation = this.ActionHistory.Undo();
							break;
						}
					case FormattedLinkEditorAction.Redo:
						{
							performedOperation = this.ActionHistory.Redo();
							break;
						}
					case FormattedLinkEditorAction.Delete:
						{
							performedOperation = this.Delete();
							break;
						}
					case FormattedLinkEditorAction.InsertLineBreak:
						{
							performedOperation = this.ProcessEnterKey();
							break;
						}
					case FormattedLinkEditorAction.ToggleBold:
					case FormattedLinkEditorAction.ToggleItalics:
					case FormattedLinkEditorAction.ToggleUnderline:
					case FormattedLinkEditorAction.ToggleStrikeout:
					case FormattedLinkEditorAction.ToggleSubscript:
					case FormattedLinkEditorAction.ToggleSuperscript:
                    case FormattedLinkEditorAction.SetBoldTrue:
                    case FormattedLinkEditorAction.SetBoldFalse:
                    case FormattedLinkEditorAction.SetItalicsTrue:
                    case FormattedLinkEditorAction.SetItalicsFalse:
                    case FormattedLinkEditorAction.SetUnderlineTrue:
                    case FormattedLinkEditorAction.SetUnderlineFalse:
                    case FormattedLinkEditorAction.SetStrikeoutTrue:
                    case FormattedLinkEditorAction.SetStrikeoutFalse:
                    case FormattedLinkEditorAction.SetUnderlineStyleDouble:
                    case FormattedLinkEditorAction.SetUnderlineStyleSingleAccounting:
                    case FormattedLinkEditorAction.SetUnderlineStyleDoubleAccounting:
						{
							// The resolved style, which includes the pending style, decides the
							// toggle direction; the new pending style starts from a copy of the
							// current one. Example: an all-bold selection resolves Bold True, so
							// ToggleBold sets Bold False. Toggling underline copies the resolved
							// strikeout into the new style, and toggling strikeout copies the
							// resolved underline.
							StyleInfo resolvedState = this.ResolveCurrStyleInfo();
							StyleInfo newStyle = this.CurrStyleInfo != null ? this.CurrStyleInfo.Clone() : new StyleInfo();

							if (actionCode == FormattedLinkEditorAction.ToggleBold)
								newStyle.Appearance.FontData.Bold = (resolvedState.Appearance.FontData.Bold == DefaultableBoolean.True) ? DefaultableBoolean.False : DefaultableBoolean.True;
							else if (actionCode == FormattedLinkEditorAction.ToggleItalics)
								newStyle.Appearance.FontData.Italic = (resolvedState.Appearance.FontData.Italic == DefaultableBoolean.True) ? DefaultableBoolean.False : DefaultableBoolean.True;
							else if (actionCode == FormattedLinkEditorAction.ToggleUnderline)
							{
								newStyle.Appearance.FontData.Underline = (resolvedState.Appearance.FontData.Underline == DefaultableBoolean.True) ?
									DefaultableBoolean.False : DefaultableBoolean.True;
								newStyle.Appearance.FontData.Strikeout = resolvedState.Appearance.FontData.Strikeout;
							}
							else if (actionCode == FormattedLinkEditorAction.ToggleStrikeout)
							{
                                newStyle.Appearance.FontData.Strikeout = (resolvedState.Appearance.FontData.Strikeout == DefaultableBoolean.True) ?
									DefaultableBoolean.False : DefaultableBoolean.True;
                                newStyle.Appearance.FontData.Underline = resolvedState.Appearance.FontData.Underline;
							}
							else if (actionCode == FormattedLinkEditorAction.ToggleSubscript)
								newStyle.VerticalAlignment =
									(resolvedState.VerticalAlignment == VerticalAlignment.Sub) ?
									VerticalAlignment.Baseline : VerticalAlignment.Sub;
							else if (actionCode == FormattedLinkEditorAction.ToggleSuperscript)
								newStyle.VerticalAlignment =
									(resolvedState.VerticalAlignment == VerticalAlignment.Super) ?
									VerticalAlignment.Baseline : VerticalAlignment.Super;

                            else if (actionCode == FormattedLinkEditorAction.SetBoldFalse)
                                newStyle.Appearance.FontData.Bold = DefaultableBoolean.False;
                            else if (actionCode == FormattedLinkEditorAction.SetBoldTrue)
                                newStyle.Appearance.FontData.Bold = DefaultableBoolean.True;
                            else if (actionCode == FormattedLinkEditorAction.SetItalicsFalse)
                                newStyle.Appearance.FontData.Italic = DefaultableBoolean.False;
                            else if (actionCode == FormattedLinkEditorAction.SetItalicsTrue)
                                newStyle.Appearance.FontData.Italic = DefaultableBoolean.True;
                            else if (actionCode == FormattedLinkEditorAction.SetStrikeoutFalse)
                                newStyle.Appearance.FontData.Strikeout = DefaultableBoolean.False;
                            else if (actionCode == FormattedLinkEditorAction.SetStrikeoutTrue)
                                newStyle.Appearance.FontData.Strikeout = DefaultableBoolean.True;
                            else if (actionCode == FormattedLinkEditorAction.SetUnderlineFalse)
                            {
                                newStyle.Appearance.FontData.Underline = DefaultableBoolean.False;
                                newStyle.UnderlineStyle = UnderlineStyle.None;
                            }
                            else if (actionCode == FormattedLinkEditorAction.SetUnderlineTrue)
                            {
                                newStyle.Appearance.FontData.Underline = DefaultableBoolean.True;
                                newStyle.UnderlineStyle = UnderlineStyle.Single;
                            }
                            else if (actionCode == FormattedLinkEditorAction.SetUnderlineStyleDouble
                                || actionCode == FormattedLinkEditorAction.SetUnderlineStyleSingleAccounting
                                || actionCode == FormattedLinkEditorAction.SetUnderlineStyleDoubleAccounting)
                            {
                                // These underline kinds are expressed by UnderlineStyle alone,
                                // with the font's underline flag turned off.
                                newStyle.Appearance.FontData.Underline = DefaultableBoolean.False;
                                switch (actionCode)
                                {
                                    case FormattedLinkEditorAction.SetUnderlineStyleDouble:
                                        newStyle.UnderlineStyle = UnderlineStyle.Double;
                                        break;
                                    case FormattedLinkEditorAction.SetUnderlineStyleSingleAccounting:
                                        newStyle.UnderlineStyle = UnderlineStyle.SingleAccounting;
                                        break;
                                    case FormattedLinkEditorAction.SetUnderlineStyleDoubleAccounting:
                                        newStyle.UnderlineStyle = UnderlineStyle.DoubleAccounting;
                                        break;
                                }
                            }
                                

							// The new style becomes the pending style. With a selection it is also
							// applied to the selected content, so CurrStyleInfo here is the style
							// just built.
							this.SetStateStyleInfoHelper(newStyle, true);

							if (this.HasSelection)
							{
								performedOperation = this.ApplyStyle(this.CurrentSelection, this.CurrStyleInfo, true);
							}
						}
						break;
					case FormattedLinkEditorAction.DocumentBegin:
						{
							performedOperation = this.SetCaretPosHelper(0, !select);
							break;
						}
					case FormattedLinkEditorAction.DocumentEnd:
						{
							performedOperation = this.SetCaretPosHelper(this.MaxCaretPosition, !select);
							break;
						}
					case FormattedLinkEditorAction.Down:
						{
							performedOperation = this.NavigateDown(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.Left:
						{
							performedOperation = this.NavigateLeft(!select);
							break;
						}
					case FormattedLinkEditorAction.Right:
						{
							performedOperation = this.NavigateRight(!select);
							break;
						}
					case FormattedLinkEditorAction.Up:
						{
							performedOperation = this.NavigateUp(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.WordLeft:
						{
							performedOperation = this.NavigateWordLeft(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.WordRight:
						{
							performedOperation = this.NavigateWordRight(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.LineBegin:
						{
							performedOperation = this.NavigateLineBegin(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.LineEnd:
						{
							performedOperation = this.NavigateLineEnd(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.PageDown:
						{
							performedOperation = this.NavigatePageDown(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.PageUp:
						{
							performedOperation = this.NavigatePageUp(!select, cache);
							break;
						}
					case FormattedLinkEditorAction.CancelIMEComposition:
						{
							if (this.Editor.IMENativeWindow != null)
								performedOperation = this.Editor.IMENativeWindow.CancelComposition();
							break;
						}
					case FormattedLinkEditorAction.CompleteIMEComposition:
						{
							if (this.Editor.IMENativeWindow != null)
								performedOperation = this.Editor.IMENativeWindow.CompleteComposition();
							break;
						}
				}
			}
			finally
			{
				this.EndAtomicOperation();
				if ( disposeCache )
					cache.Dispose();
			}

			this.ScrollCaretIntoView();

			if ( snapshot != null && performedOperation )
				this.SaveSnapshot( snapshot );

			return performedOperation;
		}

		/// <summary>
		/// Passes insertingText true; in that mode the action code is not consulted.
		/// </summary>
		private ActionHistory.ActionBase TakeSnapshot_InsertingText() { return TakeSnapshot( FormattedLinkEditorAction.Left, true ); }

		private ActionHistory.ActionBase TakeSnapshot( FormattedLinkEditorAction actionCode ) { return TakeSnapshot( actionCode, false ); }

		/// <summary>
		/// Code of the last snapshot taken, or null after an action that breaks a run of repeated
		/// actions.
		/// </summary>
		private string lastSnapshotActionCode = null;

		/// <summary>
		/// Repeated Delete, Backspace or typing produce a snapshot only for the first of a run,
		/// because on later calls the stored code matches. Formatting, cut, paste and line-break
		/// actions always take a snapshot. Any other action clears the stored code, so navigating
		/// between keystrokes starts a new undo step.
		/// </summary>
		private ActionHistory.ActionBase TakeSnapshot( FormattedLinkEditorAction actionCode, bool insertingText )
		{
			if ( insertingText )
			{
                if (this.lastSnapshotActionCode != "insert_text")
					return this.TakeSnapshotHelper( "insert_text" );
			}
			else
			{
				switch( actionCode )
				{
					case FormattedLinkEditorAction.Delete:
					case FormattedLinkEditorAction.Backspace:
                        if (this.lastSnapshotActionCode != actionCode.ToString())
							return this.TakeSnapshotHelper( actionCode.ToString() );
						break;

					case FormattedLinkEditorAction.Cut:
					case FormattedLinkEditorAction.Paste:
					case FormattedLinkEditorAction.InsertLineBreak:
					case FormattedLinkEditorAction.ToggleBold:
					case FormattedLinkEditorAction.ToggleItalics:
					case FormattedLinkEditorAction.ToggleUnderline:
					case FormattedLinkEditorAction.ToggleStrikeout:
					case FormattedLinkEditorAction.ToggleSubscript:
					case FormattedLinkEditorAction.ToggleSuperscript:
                    case FormattedLinkEditorAction.SetBoldTrue:
                    case FormattedLinkEditorAction.SetBoldFalse:
                    case FormattedLinkEditorAction.SetItalicsTrue:
                    case FormattedLinkEditorAction.SetItalicsFalse:
                    case FormattedLinkEditorAction.SetUnderlineTrue:
                    case FormattedLinkEditorAction.SetUnderlineFalse:
                    case FormattedLinkEditorAction.SetStrikeoutTrue:
                    case FormattedLinkEditorAction.SetStrikeoutFalse:
						return this.TakeSnapshotHelper( actionCode.ToString() );

					default:
                        this.lastSnapshotActionCode = null;
						break;
				}
			}

			return null;
		}

		private void SaveSnapshot( ActionHistory.ActionBase action )
		{
			this.ActionHistory.AddUndoAction( action );
		}

		/// <summary>
		/// While child elements wait for layout, only the caret display is refreshed;
		/// OnAfterPositionChildElements positions the caret once layout finishes.
		/// </summary>
		internal void VerifyCaretAndSelection()
		{
			if (this.AtomicOperationInProgress)
				return;

			if (this.needsToRepositionCaret || this.needsToRecalcSelectionRects)
			{
				if (!this.EmbeddableElem.ChildElementsDirty)
					this.PositionCaret();

				this.CaretElement.ReDisplay();
			}
		}

		internal void DirtyElem()
		{
			this.DirtyElem(false);
		}

		internal void DirtyElem(bool nodesChanged)
		{
			this.DirtyElem(nodesChanged, nodesChanged);
		}

		/// <summary>
		/// nodesChanged empties the caret cache and marks caret and selection without verifying.
		/// The child elements are always marked for layout. valueChanged raises the event, deferred
		/// inside an atomic operation.
		/// </summary>
		internal void DirtyElem(bool nodesChanged, bool valueChanged)
		{
			if (nodesChanged)
			{
				this.CaretInfoCache.DirtyCache();
				this.DirtyCaretPosition(true, true, false);
			}

			this.EmbeddableElem.DirtyChildElements();
			this.elementsDirty = true;

			if (valueChanged)
				this.RaiseValueChangedEvent();
		}

		/// <summary>
		/// Forces a layout only when an edit marked the elements dirty.
		/// </summary>
		private void VerifyElems()
		{
			if (this.elementsDirty && null != this.embeddableElem)
				this.embeddableElem.VerifyChildElements(true);
		}

		/// <summary>
		/// Collects the section elements cached for node into a list.
		/// </summary>
		private IEnumerable<UIElement> GetSectionElements(NodeBase node)
		{
			List<UIElement> sections = new List<UIElement>();

			foreach (UIElement elem in new FormattedTextUtils.CachedElementIterator(node))
			{
				SectionUIElement section = elem as SectionUIElement;

				if (null != section)
					sections.Add(section);
			}

			return sections;
		}

		/// <summary>
		/// Scrolls the union of the node's section rectangles into view; nothing happens when the
		/// node has no laid-out sections.
		/// </summary>
		internal void ScrollNodeIntoView(NodeBase node, bool verifyElems)
		{
			if (verifyElems)
				this.VerifyElems();

			Rectangle rect = FormattedTextUtils.UnionElemRects(this.GetSectionElements(node));

			if (!rect.IsEmpty)
				this.ScrollRectIntoView(rect);
		}

		internal void Invalidate()
		{
			this.EmbeddableElem.Invalidate();
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get { return this.LinkEditorInfo.Owner; }
		}

		internal object OwnerContext
		{
			get { return this.LinkEditorInfo.OwnerContext; }
		}

		/// <summary>
		/// Asked of the owner on every call, so it follows the owner's current state.
		/// </summary>
		internal bool ReadOnly
		{
			get { return this.Owner.IsReadOnly(this.OwnerContext); }
		}

		public FormattedLinkEditor Editor
		{
			get { return this.LinkEditorInfo.Editor; }
		}

		internal StyleInfo CurrStyleInfo
		{
			get { return this.m_currStyleInfo; }
		}

		/// <summary>
		/// Reference inequality decides whether to store; value inequality decides whether to raise
		/// the event. Example: storing a clone equal to the current style replaces it silently.
		/// </summary>
		internal void SetStateStyleInfoHelper(StyleInfo newState, bool raiseEditStateChanged)
		{
			if (!object.ReferenceEquals(this.m_currStyleInfo, newState))
			{
				StyleInfo oldState = this.m_currStyleInfo;
				this.m_currStyleInfo = newState;

				if (raiseEditStateChanged && !StyleInfo.Equals(oldState, newState))
					this.RaiseEditStateChanged();
			}
		}

		internal StyleInfo ResolveCurrStyleInfo()
		{
			return this.ResolveCurrStyleInfo(true, false);
		}

		/// <summary>
		/// Uses the non-minimal intersecting nodes, so descendants of fully covered nodes are
		/// considered too.
		/// </summary>
		internal StyleInfo GetCommonStyleInfo(Range range)
		{
			IEnumerable<NodeBase> nodes = this.CaretInfoCache.GetIntersectingNodes(range);
			return GetCommonStyleInfo(nodes);
		}

		/// <summary>
		/// Formatting nodes are skipped, and a block counts only when it has no children. Each
		/// remaining node's style is merged from its ancestors. GetPropsWithDifferentValues
		/// collects into excludeProps the properties that differ between nodes, and these are
		/// removed at the end. Example: bold text next to bold italic text gives bold without
		/// italic. With no nodes, an empty StyleInfo is returned.
		/// </summary>
		internal static StyleInfo GetCommonStyleInfo(IEnumerable<NodeBase> nodes)
		{
			StyleInfo commonStyle = null;
			Dictionary<string, object> excludeProps = new Dictionary<string, object>();

			if (null != nodes)
			{
				foreach (NodeBase node in nodes)
				{
					if (node.IsFormattingNode)
						continue;

					if (!(node is NodeBlock) || !node.HasChildNodes)
					{
						StyleInfo nodeStyle = new StyleInfo();
						MergeAncestorStylesHelper(nodeStyle, node, null, excludeProps);

						if (null != commonStyle)
						{
							StyleInfo.GetPropsWithDifferentValues(commonStyle, nodeStyle, excludeProps, true);
							StyleInfo.MergeStyles(commonStyle, nodeStyle, true, excludeProps);
						}
						else
							commonStyle = nodeStyle;
					}
				}
			}

			if (null != commonStyle)
				commonStyle.RemoveAttributes(excludeProps.Keys);
			else
				commonStyle = new StyleInfo();

			return commonStyle;
		}

		/// <summary>
		/// Walks from n up to, but not including, ceilingExclusive, or to the root when that is
		/// null. Formatting nodes also contribute their span-equivalent style.
		/// </summary>
		private static void MergeAncestorStylesHelper(StyleInfo dest, NodeBase n, NodeBase ceilingExclusive, Dictionary<string, object> excludeProps)
		{
			for (; null != n && n != ceilingExclusive; n = n.Parent)
			{
				StyleInfo style = n.StyleIfAllocated;

				if (null != style)
					StyleInfo.MergeStyles(dest, style, true, excludeProps);

				if (n.IsFormattingNode)
				{
					style = n.GetSpanEquivalent();

					if (null != style)
						StyleInfo.MergeStyles(dest, style, true, excludeProps);
				}
			}
		}

		/// <summary>
		/// With a selection, the common style of the selection is used, or of its first position
		/// when useFirstCharacterOnly is set and the selection is longer than one. Without a
		/// selection, the style of the insert node at the caret is used. When considerCurrStyle is
		/// true, the pending style is then copied over it.
		/// </summary>
		internal StyleInfo ResolveCurrStyleInfo(bool considerCurrStyle, bool useFirstCharacterOnly = false)
		{
			StyleInfo style = null;

			if (this.HasSelection)
			{
				Range range;

				if (!useFirstCharacterOnly || this.Selection.Length <= 1)
					range = this.Selection;
				else
					range = new Range(Math.Min(this.Selection.Start, this.Selection.End), 1);

				style = this.GetCommonStyleInfo(range);
			}

			// GetCommonStyleInfo never returns null, so this fallback runs only when there is no
			// selection.
			if (null == style)
			{
				NodeBase node = this.GetInsertNode(this.CaretPosition);

				if (null != node)
					style = GetCommonStyleInfo(new NodeBase[] { node });
			}

			if (null == style)
				style = new StyleInfo();

			if (considerCurrStyle && null != this.CurrStyleInfo)
				StyleInfo.CopyStyle(style, this.CurrStyleInfo, true);

			return style;
		}

		internal bool ApplyStyle(Range range, StyleInfo style, bool clearInherittedAttributesOnDescendants)
		{
			return this.ApplyStyleHelper(range, null, style, clearInherittedAttributesOnDescendants);
		}

		/// <summary>
		/// Refused when there is nothing to apply, the range is empty or the editor is read-only.
		/// GetNodes splits text nodes at the range edges, and each returned node is wrapped in its
		/// own span with a copy of the style. The style's attributes are then cleared inside the
		/// new spans so inner settings do not override them. The undo snapshot is stored only if
		/// something changed.
		/// </summary>
		internal bool ApplyStyleHelper(Range range, string[] attributesToClearOnDescendants, StyleInfo style, bool clearInherittedAttributesOnDescendants)
		{
			if (((null == attributesToClearOnDescendants || 0 == attributesToClearOnDescendants.Length) && null == style) || range.IsEmpty || this.ReadOnly)
				return false;

			this.BeginAtomicOperation(true);

			bool nodesChanged;
			IEnumerable<NodeBase> nodes = this.GetNodes(range, true, out nodesChanged);

			if (null == nodes)
			{
				// The atomic operation opened above must be closed on this early exit too.
				this.EndAtomicOperation(false);
				return false;
			}

			bool val = false;

			try
			{
				List<NodeBase> styledNodes = null != style && clearInherittedAttributesOnDescendants ? new List<NodeBase>() : null;
				List<NodeBase> nodesToClear = null != attributesToClearOnDescendants ? new List<NodeBase>() : null;

				foreach (NodeBase node in nodes)
				{
					if (null != style)
					{
						StyleInfo nodeStyle = style.Clone();
						UnderlineStyle underlineStyle = nodeStyle.UnderlineStyle;
						DefaultableBoolean strikeout = nodeStyle.HasAppearance && nodeStyle.Appearance.HasFontData ? nodeStyle.Appearance.FontData.Strikeout : DefaultableBoolean.Default;
						bool hasUnderline = UnderlineStyle.Default != underlineStyle;
						bool hasStrikeout = DefaultableBoolean.Default != strikeout;

						// When only one of the text decorations is specified, keep the resolved value of the other one.
						//
						if (hasUnderline != hasStrikeout)
						{
							// Example: a style that sets only strikeout, applied to an underlined
							// node, gets that node's resolved underline copied in. A decoration
							// that resolves to Default becomes None or False.
							UnderlineStyle resolvedUnderline;
							DefaultableBoolean resolvedStrikeout;

							node.ResolveTextDecoration(out resolvedUnderline, out resolvedStrikeout);

							if (UnderlineStyle.Default == resolvedUnderline)
								resolvedUnderline = UnderlineStyle.None;

							if (DefaultableBoolean.Default == resolvedStrikeout)
								resolvedStrikeout = DefaultableBoolean.False;

							if (UnderlineStyle.Default == underlineStyle)
								nodeStyle.UnderlineStyle = resolvedUnderline;
							else if (DefaultableBoolean.Default == strikeout)
								nodeStyle.Appearance.FontData.Strikeout = resolvedStrikeout;
						}

						NodeSpan styleNode = new NodeSpan(nodeStyle);
						node.InsertParentLevelNode(styleNode);

						if (null != styledNodes)
							styledNodes.Add(styleNode);
					}

					if (null != nodesToClear)
						nodesToClear.Add(node);
				}

				if (null != styledNodes && styledNodes.Count > 0 && null != style)
				{
					ClearAttributesOnDescendants(styledNodes, style.GetSetAttributes(true), false);
					val = true;
				}

				if (null != nodesToClear && nodesToClear.Count > 0 && null != attributesToClearOnDescendants && 0 != attributesToClearOnDescendants.Length)
				{
					ClearAttributesOnDescendants(nodesToClear, attributesToClearOnDescendants, true);
					val = true;
				}

				if (val)
					this.DirtyElem(true);
			}
			finally
			{
				this.EndAtomicOperation(val);
			}

			return val;
		}

		/// <summary>
		/// All replacements are collected first and applied once at the end, so no node is replaced
		/// while descendants are still being walked.
		/// </summary>
		private static bool ClearAttributesOnDescendants(IEnumerable<NodeBase> ancestors, string[] attributesToClear, bool includeAncestors)
		{
			bool val = false;
			Dictionary<NodeBase, NodeBase> nodeReplacementTable = new Dictionary<NodeBase, NodeBase>();

			foreach (NodeBase ancestor in ancestors)
				val = ClearAttributesOnDescendantsHelper(ancestor, attributesToClear, includeAncestors, nodeReplacementTable) | val;

			ReplaceNodesHelper(nodeReplacementTable);

			return val;
		}

		private static bool ClearAttributesOnDescendants(NodeBase ancestor, string[] attributesToClear, bool includeAncestor)
		{
			return ClearAttributesOnDescendantsHelper(ancestor, attributesToClear, includeAncestor, null);
		}

		/// <summary>
		/// Returns true whenever some node was examined, even if none changed. A null replacement
		/// removes the node. With a shared table, the caller applies the replacements; otherwise
		/// they are applied here.
		/// </summary>
		private static bool ClearAttributesOnDescendantsHelper(NodeBase ancestor, string[] attributesToClear, bool includeAncestor, Dictionary<NodeBase, NodeBase> nodeReplacementTable)
		{
			bool val = false;
			Dictionary<NodeBase, NodeBase> table = null != nodeReplacementTable ? nodeReplacementTable : new Dictionary<NodeBase, NodeBase>();

			if (null != attributesToClear && 0 != attributesToClear.Length)
			{
				foreach (NodeBase node in ancestor.TrivialDescendantNodes)
				{
					if (node != ancestor || includeAncestor)
					{
						NodeBase equivalentNode = node.GetEquivalentNodeAfterClearingAttributes(attributesToClear);

						if (equivalentNode != node)
							table[node] = equivalentNode;

						val = true;
					}
				}
			}

			if (table != nodeReplacementTable)
				ReplaceNodesHelper(table);

			return val;
		}

		/// <summary>
		/// Fully covered nodes are returned whole. A partly covered text node is split at the range
		/// edges, and the piece inside the range is returned: the node itself when the range starts
		/// at its start, otherwise its next sibling. Partly covered nodes of other kinds are left
		/// out.
		/// </summary>
		private IEnumerable<NodeBase> GetNodes(Range range, bool breakUpNodesToRangeBoundary, out bool nodesChanged)
		{
			nodesChanged = false;

			Dictionary<NodeBase, Range> table = this.CaretInfoCache.GetNodes(range, true);

			if (null == table)
				return null;

			List<NodeBase> nodes = new List<NodeBase>();

			foreach (KeyValuePair<NodeBase, Range> pair in table)
			{
				NodeBase node = pair.Key;
				Range nodeRange = pair.Value;
				NodeCaretInfo caretInfo = this.CaretInfoCache.GetNodeCaretInfo(node);

				if (nodeRange.Contains(caretInfo.TotalRangeRelative))
					nodes.Add(node);
				else
				{
					NodeText textNode = node as NodeText;

					if (null != textNode)
					{
						textNode.Split(nodeRange.Start, nodeRange.Length);
						nodesChanged = true;

						if (0 == nodeRange.Start)
							nodes.Add(textNode);
						else if (null != textNode.NextSiblingNode)
							nodes.Add(textNode.NextSiblingNode);
					}
				}
			}

			return nodes.Count > 0 ? nodes : null;
		}

		/// <summary>
		/// Finds the highest ancestor that sets any of the attributes, then walks its subtree.
		/// Nodes inside or above the affected nodes lose the attributes; the other nodes receive
		/// the merged values explicitly, so text outside the range keeps its formatting. Example:
		/// clearing bold on "cd" inside a bold span around "abcdef" gives "ab" and "ef" their own
		/// bold and removes bold from the span.
		/// </summary>
		private bool ClearAttributes(Range range, string[] attributesLowered)
		{
			if (this.ReadOnly || range.IsEmpty || null == attributesLowered || 0 == attributesLowered.Length)
				return false;

			this.BeginAtomicOperation(true);

			bool val = false;

			try
			{
				bool nodesChanged;
				IEnumerable<NodeBase> nodes = this.GetNodes(range, true, out nodesChanged);
				NodeBase commonAncestor = null != nodes ? NodeBase.GetCommonAncestor(nodes) : null;

				// Returning here still runs the finally block, which closes the atomic operation
				// without storing the snapshot.
				if (null == commonAncestor)
					return val;

				NodeBase topAncestor = commonAncestor;

				foreach (string attribute in attributesLowered)
				{
					NodeBase ancestorWithAttribute = GetTopMostAncestorWithStyleAttribute(topAncestor, attribute);

					if (null != ancestorWithAttribute)
						topAncestor = NodeBase.GetCommonAncestor(topAncestor, ancestorWithAttribute);
				}

				if (null == topAncestor)
					return val;

				Dictionary<NodeBase, StyleInfo> stylesToApply = new Dictionary<NodeBase, StyleInfo>();
				Dictionary<NodeBase, object> nodesToClear = new Dictionary<NodeBase, object>();

				foreach (NodeBase node in topAncestor.TrivialDescendantNodes)
				{
					// Descendants of a node that has just received explicit styles are skipped,
					// since the style given to that node covers them.
					if (IsTrivialDescendant(node, stylesToApply.Keys))
						continue;

					if (IsTrivialDescendant(node, nodes))
						nodesToClear.Add(node, null);
					else if (IsTrivialAncestor(node, nodes))
						nodesToClear.Add(node, null);
					else
					{
						StyleInfo style = MergeAncestorStyles(node, topAncestor, attributesLowered);
						stylesToApply.Add(node, style);
					}
				}

				foreach (KeyValuePair<NodeBase, StyleInfo> pair in stylesToApply)
				{
					NodeBase node = pair.Key;
					StyleInfo style = pair.Value;

					// Formatting and block nodes take the values into their own style; other nodes
					// get a new span level above them.
					if (node.IsFormattingNode || node is NodeBlock)
						StyleInfo.MergeStyles(node.Style, style);
					else
					{
						NodeSpan styleNode = new NodeSpan(style.Clone());
						node.InsertParentLevelNode(styleNode);
					}

					val = true;
				}

				Dictionary<NodeBase, NodeBase> nodeReplacementTable = new Dictionary<NodeBase, NodeBase>();

				foreach (NodeBase node in nodesToClear.Keys)
				{
					if (node.HasStyle)
						node.Style.RemoveAttributes(attributesLowered);

					NodeBase equivalentNode = node.GetEquivalentNodeAfterClearingAttributes(attributesLowered);

					if (equivalentNode != node)
						nodeReplacementTable[node] = equivalentNode;

					val = true;
				}

				ReplaceNodesHelper(nodeReplacementTable);

				if (val)
					this.DirtyElem(true);
			}
			finally
			{
				this.EndAtomicOperation(val);
			}

			return val;
		}

		/// <summary>
		/// Merges styles from nnInclusive up through ceilingInclusive, then keeps only the listed
		/// attributes.
		/// </summary>
		private static StyleInfo MergeAncestorStyles(NodeBase nnInclusive, NodeBase ceilingInclusive, string[] attributes)
		{
			StyleInfo mergedStyle = new StyleInfo();
			MergeAncestorStylesHelper(mergedStyle, nnInclusive, ceilingInclusive.Parent, null);

			StyleInfo result = new StyleInfo();
			StyleInfo.MergeStylesHelper(result, mergedStyle, attributes, true, (Dictionary<string, object>)null);

			return result;
		}

		private static bool IsTrivialDescendant(NodeBase n, IEnumerable<NodeBase> ancestors)
		{
			foreach (NodeBase ancestor in ancestors)
			{
				if (n.IsDescendantOf(ancestor))
					return true;
			}

			return false;
		}

		private static bool IsTrivialAncestor(NodeBase n, IEnumerable<NodeBase> descendants)
		{
			foreach (NodeBase descendant in descendants)
			{
				if (n.IsAncestorOf(descendant))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Keeps overwriting while it climbs, so the highest node setting the attribute wins; null
		/// when no node sets it.
		/// </summary>
		private static NodeBase GetTopMostAncestorWithStyleAttribute(NodeBase n, string attributeLowered)
		{
			NodeBase topMost = null;

			for (NodeBase node = n; null != node; node = node.Parent)
			{
				StyleInfo style = node.StyleIfAllocated;

				if (null != style && style.IsAttributeSet(attributeLowered))
					topMost = node;
			}

			return topMost;
		}

		/// <summary>
		/// Block nodes touched by the selection, or else the block at the caret; null when neither
		/// exists.
		/// </summary>
		private IEnumerable<NodeBase> GetSelectedOrCurrentBlocksHelper()
		{
			IEnumerable<NodeBase> nodes = null;

			if (this.HasSelection)
				nodes = this.CaretInfoCache.GetBlockNodes(this.Selection, false);

			if (null == nodes)
			{
				NodeBlock blockNode = this.GetCurrentBlockNode(this.CaretPosition);

				if (null != blockNode)
					nodes = new NodeBase[] { blockNode };
			}

			return nodes;
		}

		/// <summary>
		/// A null replacement removes the node through RemoveSelf.
		/// </summary>
		private static void ReplaceNodesHelper(Dictionary<NodeBase, NodeBase> nodeReplacementTable)
		{
			foreach (KeyValuePair<NodeBase, NodeBase> pair in nodeReplacementTable)
			{
				NodeBase node = pair.Key;
				NodeBase replacement = pair.Value;

				if (null != replacement)
					node.ReplaceSelfWith(replacement);
				else
					node.RemoveSelf();
			}
		}

		/// <summary>
		/// Characters in the Control category are rejected, and false is returned.
		/// </summary>
		internal bool ProcessKeyPress(KeyPressEventArgs e)
		{
			UnicodeCategory category = Char.GetUnicodeCategory( e.KeyChar );

			if ( category == UnicodeCategory.Control )
				return false;

			return InternalProcessChar( e.KeyChar );
		}

		/// <summary>
		/// The typing snapshot is saved before the change, and only for the first character of a
		/// run. A non-breaking space is inserted as the nbsp entity through markup, which throws if
		/// it cannot be placed. Any other character is inserted with the pending style, which is
		/// cleared afterwards. Returns true unless the editor is read-only.
		/// </summary>
		internal bool InternalProcessChar( char c )
		{
			if ( this.ReadOnly )
				return false;

			ActionHistory.ActionBase snapshot = TakeSnapshot_InsertingText();

			if ( snapshot != null )
				SaveSnapshot( snapshot );

			this.BeginAtomicOperation();

			try
			{
				if ( this.HasSelection )
					this.Delete();

                if (c == '\u00A0')
                    this.InsertValue(string.Format("&{0};", "nbsp"));
                else
                    this.InsertText(c.ToString(), this.CurrStyleInfo, true);

				this.SetStateStyleInfoHelper( null, true );

				this.ScrollCaretIntoView();
			}
			finally
			{
				this.EndAtomicOperation();
			}

			return true;
		}

		internal static SectionUIElement GetClosestSectionElemToLeft(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Left);
		}

		internal static SectionUIElement GetClosestSectionElemToRight(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Right);
		}

		internal static SectionUIElement GetClosestSectionElemAbove(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Above);
		}

		internal static SectionUIElement GetClosestSectionElemBelow(IEnumerable<UIElement> elems, Point location)
		{
			return GetClosestSectionElem(elems, location, FilterElementsBasedOnDirection.Direction.Below);
		}

        /// <summary>
        /// The point is treated as a 1 by 1 rectangle.
        /// </summary>
        internal static IEnumerable<UIElement> GetLineElements(IEnumerable<UIElement> sectionElems, Point location)
        {
            return FormattedTextEditInfo.GetLineElements(sectionElems, new Rectangle(location, new Size(1, 1)));
        }

		/// <summary>
		/// The first element with a line number of 0 or more decides the line. A positive number
		/// selects every element with that number, which can include elements that do not overlap
		/// the rectangle vertically. A 0, or no number at all, keeps the vertically overlapping
		/// elements.
		/// </summary>
		internal static IEnumerable<UIElement> GetLineElements(IEnumerable<UIElement> sectionElems, Rectangle rect)
		{
            IEnumerable<UIElement> elemsInLine = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(sectionElems, new FilterVerticallyIntersectingElements(rect));
			int lineNumber = 0;

			// May be only one of the LinElements would have the lineNumber set, in which case
			// they all should have the same.
			//
			foreach(SectionUIElement curElem in elemsInLine)
			{
				if (curElem.LineNumber >= 0)
				{
					lineNumber = curElem.LineNumber;
					break;
				}
			}

			if (lineNumber > 0)
			{
                IEnumerable<UIElement> lineElems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(sectionElems, new FilterSectionsByLineNumber(lineNumber));
                return lineElems;
            }

			return elemsInLine;
		}

		/// <summary>
		/// Candidates are section elements on the requested side. Left or right keeps the point's
		/// own row. Above or below first picks the nearest row, by the smallest top among elements
		/// below or the largest bottom among those above. Within the row, the element reaching
		/// furthest right among those starting left of the point wins; otherwise the leftmost wins.
		/// Example: with elements at 0..40 and 40..90, point X 50 picks 40..90 and X -5 picks
		/// 0..40.
		/// </summary>
		private static SectionUIElement GetClosestSectionElem(IEnumerable<UIElement> elems, Point location, FilterElementsBasedOnDirection.Direction direction)
		{
            IMeetsCriteria<UIElement> criteria = new FormattedTextUtils.MeetsCriteriaChain<UIElement>(new FilterSectionElements(), new FilterElementsBasedOnDirection(location, direction), false);

            elems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(elems, criteria);

            SectionUIElement closestElem = null;
            IEnumerable<UIElement> lineElems = null;

			// Find the closest section element in the line for consideration.
			//
			if (FilterElementsBasedOnDirection.Direction.Left	== direction ||
				FilterElementsBasedOnDirection.Direction.Right	== direction)
			{
				lineElems = GetLineElements(elems, location);
			}
			else if ( direction == FilterElementsBasedOnDirection.Direction.Above || direction == FilterElementsBasedOnDirection.Direction.Below )
			{
				if (FilterElementsBasedOnDirection.Direction.Below	== direction)
                    closestElem = (SectionUIElement)FormattedTextUtils.GetMinimum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Top));
				else if ( direction == FilterElementsBasedOnDirection.Direction.Above )
					closestElem = (SectionUIElement)FormattedTextUtils.GetMaximum(elems, new ElementLocationComparer(ElementLocationComparer.CompareType.Bottom));

				if ( closestElem == null )
					return null;

                lineElems = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(elems, new FormattedTextEditInfo.FilterVerticallyIntersectingElements(closestElem.Rect));
			}

            IEnumerable<UIElement> closestLeftRight = new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(lineElems, new FilterElementsBasedOnDirection(location, FilterElementsBasedOnDirection.Direction.Left));

            closestElem = (SectionUIElement)FormattedTextUtils.GetMaximum(closestLeftRight, new ElementLocationComparer(ElementLocationComparer.CompareType.Right));

            if (null != closestElem)
                return closestElem;

            closestElem = (SectionUIElement)FormattedTextUtils.GetMinimum(lineElems, new ElementLocationComparer(ElementLocationComparer.CompareType.Left));

            return closestElem;
		}

        /// <summary>
        /// A lazy sequence that is re-evaluated on each enumeration, so it reflects the current
        /// layout.
        /// </summary>
        internal IEnumerable<UIElement> ElemsWithCaretRanges
        {
            get
            {
                return new FormattedTextUtils.MeetsCriteriaEnumerable<UIElement>(new FormattedTextUtils.CachedElementIterator(this.RootNode), new FilterSectionsWithNonEmptyRange());
            }
        }
        #endregion Accessors

        #region Private methods

        private void PositionCaret() { this.PositionCaret(false); }

        private void PositionCaret(bool fromAfterPositionChildElements)
        {
			PositionElementsCache cache;
			bool disposeCache;

			cache = this.CreatePositionElementsCache(out disposeCache);

			try
			{
				this.PositionCaret(cache, fromAfterPositionChildElements);
			}
			finally
			{
				if (disposeCache)
					cache.Dispose();
			}
		}

        /// <summary>
        /// Recursive calls return at once. The flag is reset in finally even if positioning throws.
        /// </summary>
        private void PositionCaret(PositionElementsCache cache, bool fromAfterPositionChildElements)
        {
			// Don't allow recursive calling of this method.
			//
			if (this.inPositionCaret)
				return;

			this.inPositionCaret = true;

			try
			{
				this.PositionCaretHelper(cache, fromAfterPositionChildElements);
			}
			finally
			{
				this.inPositionCaret = false;
			}
        }

		/// <summary>
		/// When the caret still needs positioning, the request is remembered and
		/// PositionCaretHelper carries it out with the new rectangle.
		/// </summary>
		internal void ScrollCaretIntoView()
		{
			if (this.needsToRepositionCaret)
			{
				this.needsToScrollCaretIntoView = true;
				return;
			}

			if (this.caretElement != null)
			{
				this.needsToScrollCaretIntoView = false;
                this.ScrollRectIntoView(this.caretElement.Rect); 
			}
		}

        private void ScrollRectIntoView(Rectangle rect)
        {
            if (null == this.ScrollAreaElem)
                return;

            this.ScrollAreaElem.ScrollClientRectIntoView(rect);
        }

		/// <summary>
		/// Tries the insert node's sections first, then the owning node's. Without a hit, position
		/// 0 gets a caret in the content box of its block, or of the whole element, aligned by text
		/// alignment. Otherwise, if allowed, the real caret moves to a visible position and the
		/// calculation repeats once with searching disabled. Failing both, the caret sits 2 pixels
		/// right of the last section seen. Example: a centered box spanning X 10..110 puts the
		/// caret at 60.
		/// </summary>
		private Rectangle CalcCaretRectHelper(PositionElementsCache cache, int caretPosition, bool initializeEditInfo, bool skipFindingVisibleCaretPos, ref int lineNumber)
		{
            Rectangle rect = Rectangle.Empty;
            SectionUIElement elem = null;

			this.VerifyElems();

			if (initializeEditInfo)
            {
                foreach (UIElement cur in GetTrivialDescendants(this.FormattedTextElem))
                {
                    SectionUIElement section = cur as SectionUIElement;
                    
                    if (null != section)
                        section.InitializeEditInfo(cache);
                }
            }

            NodeBase node = this.CaretInfoCache.GetNodeWithCaretPositionNoRefParam(caretPosition);
            if (null != node)
            {
                NodeBase insertNode = this.GetInsertNode(caretPosition, false);
                if (null != insertNode)
                {
					CalcCaretRectHelperHelper( insertNode, cache, caretPosition, ref rect, ref elem, ref lineNumber );
                }
                if (node != insertNode)
                {
					CalcCaretRectHelperHelper( node, cache, caretPosition, ref rect, ref elem, ref lineNumber );
                }
            }

            if (rect.IsEmpty)
            {
                if (0 == caretPosition)
                {
                    NodeBase parentBlock = this.GetInsertNode(caretPosition);
                    if (null != parentBlock)
                        parentBlock = parentBlock.BlockNode;

                    SectionUIElement blockElem = null != parentBlock ? (SectionUIElement)this.FormattedTextElem.GetDescendant(typeof(SectionUIElement), parentBlock) : null;

                    if (null == blockElem)
                    {
                        blockElem = this.FormattedTextElem;
                        parentBlock = this.RootNode;
                    }

                    rect = blockElem.RectInsideBorders;

                    StyleInfo.MarginsInfo.Deflate(ref rect, parentBlock.PaddingResolved);

                    AppearanceData appData = new AppearanceData();
                    AppearancePropFlags propFlags = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign;

                    cache.ResolveAppearanceHelper( parentBlock, ref appData, ref propFlags, true );

                    // Right alignment uses Right - 1 so the one-pixel caret stays inside the box.
                    // Vertical example: a box spanning Y 0..40 with a 12-pixel font and middle
                    // alignment gives Y 14.
                    if (appData.TextHAlign == HAlign.Center)
						rect.X = (rect.X + rect.Right) / 2;
					else if (appData.TextHAlign == HAlign.Right)
						rect.X = rect.Right - 1;

					int fontHeight = cache.GetFontHeight( parentBlock.GetMaximum() );

					if (appData.TextVAlign == VAlign.Middle)
						rect.Y = (rect.Y + rect.Bottom) / 2 - fontHeight / 2;
					else if (appData.TextVAlign == VAlign.Bottom)
						rect.Y = rect.Bottom - fontHeight;

                    rect.Width = 1;
                    rect.Height = fontHeight;
					lineNumber = blockElem.LineNumber;
                }
				else if ( !skipFindingVisibleCaretPos )
				{
					// This moves the real caret, a side effect of measuring.
					this.SetCaretPosHelper( caretPosition, !this.HasSelection );

					rect = this.CalcCaretRectHelper( cache, this.CaretPosition, initializeEditInfo, true, ref lineNumber );
				}
                else if (null != elem)
                {
                    rect = elem.Rect;
                    rect.X = rect.Right + 2;
                    rect.Width = 1;
                    lineNumber = elem.LineNumber;
                }
            }

            return rect;
		}

		/// <summary>
		/// Only the first section that yields a rectangle is used, but lastSectionElem ends as the
		/// last section visited. The position is taken relative to the node's start, with its end
		/// allowed, and the rectangle is offset by the section's location.
		/// </summary>
		private void CalcCaretRectHelperHelper(NodeBase node, PositionElementsCache cache, int caretPosition, ref Rectangle caretRect, ref SectionUIElement lastSectionElem, ref int lineNumber)
		{
			foreach( LineItem item in node.CachedLineItems )
			{
				if (null != item)
				{
					SectionUIElement section = item.Elem as SectionUIElement;

					if (null != section)
					{
						lastSectionElem = section;

						// Only if we must, do we want to figure out where the caret should end up.
						//
						if (caretRect.IsEmpty)
						{
							Range caretRange = this.caretInfoCache.GetCaretRange(node);

							if (caretRange.Contains(caretPosition, true))
							{
								Rectangle caretPos = section.GetCaretRect(cache, caretPosition - caretRange.Start);

								if (!caretPos.IsEmpty)
								{
									caretPos.Offset(section.Rect.Location);
									caretRect = caretPos;
									lineNumber = section.LineNumber;
								}
							}
						}
					}
				}
			}
		}
        
        /// <summary>
        /// Unless called from layout, the old and new caret areas are invalidated, and the whole
        /// element repaints when the selection changed. The flags are cleared and any pending
        /// scroll runs. For the editor's caret manager, the caret rectangle is clipped by every
        /// ancestor element, and the caret is hidden when nothing remains.
        /// </summary>
        private void PositionCaretHelper(PositionElementsCache cache, bool fromAfterPositionChildElements)
        {
			int lineNumber = -1;

			Rectangle caretRect = this.CalcCaretRectHelper(cache, this.CaretPosition, true, false, ref lineNumber);

            this.CaretElement.LineNumber = lineNumber;
            if (this.CaretElement.Rect != caretRect)
            {
                if (!fromAfterPositionChildElements)
                    this.CaretElement.Invalidate();

                this.CaretElement.Rect = caretRect;

                if (!fromAfterPositionChildElements)
                    this.CaretElement.Invalidate();
            }

            Range currSelection = this.CurrentSelection;
            if (!fromAfterPositionChildElements && !this.lastSelection.Equals(currSelection))
                this.Invalidate();

            this.lastSelection = currSelection;
            this.needsToRecalcSelectionRects = false;

            this.needsToRepositionCaret = false;

            if (this.needsToScrollCaretIntoView)
                this.ScrollCaretIntoView();

            FormattedLinkEditor editor = Editor;
            if (editor != null && editor.CaretManagerInstance != null)
            {
                UIElement currentParent = this.FormattedTextElem.Parent;
                Rectangle rect = caretRect;

                while (currentParent != null)
                {
                    rect = Rectangle.Intersect(rect, currentParent.Rect);
                    if (rect.IsEmpty)
                    {
                        editor.CaretManagerInstance.ShowCursor = false;
                        break;
                    }

                    currentParent = currentParent.Parent;
                }

                if (!rect.IsEmpty)
                {
                    editor.CaretManagerInstance.ShowCursor = true;
                    if (rect != caretRect)
                        caretRect = rect;
                }

                editor.CaretManagerInstance.CaretRect = caretRect;
            }
        }

        /// <summary>
        /// Layout has finished, so the elements are current and the caret is positioned without
        /// invalidating.
        /// </summary>
        internal void OnAfterPositionChildElements(FormattedLinkEmbeddableUIElement editorElem)
        {
            this.elementsDirty = false;
            this.PositionCaret(true);
        }
        #endregion Private methods

        #region Internal methods

		/// <summary>
		/// Inserts the specified element at the specified caret position, while respecting the formatting contained within 
		/// the valueAsFormattedText. For instance, valueAsFormattedText could contain
		/// "i<b>alic</b> text" - this would result in the word "alic" being inserted in bold, while the
		/// remainder of the text will be inserted in italics.
		/// </summary>
		/// <param name="valueAsFormattedText">Text (in markup) to insert.</param>
		/// <param name="error">Error, if any, that occurred while trying to parse and insert the text.</param>
		private void InsertValue(string valueAsFormattedText, out Exception error)
		{
			// A parse error is passed back as is. A missing node or a failed insert yields a
			// generic error; since InsertValue returns true unless the editor is read-only, a
			// parsed node fails only in read-only mode.
			bool insertedAsNormal = false;
			NodeBase value = FormattedTextUtils.ParseToNode( valueAsFormattedText, out error );

			if (value != null && error == null )
				insertedAsNormal = this.InsertValue(value, true);

			if (!insertedAsNormal && error == null )
				error = new Exception("Value can not be inserted at current caret location.");
		}

        /// <summary>
        /// With a selection, every node intersecting it. Otherwise, when asked, the insert node at
        /// the caret; else null.
        /// </summary>
        internal IEnumerable<NodeBase> GetSelectedNodes(bool returnCurrentNodeIfNothingSelected)
        {
            if (this.HasSelection)
                return this.caretInfoCache.GetIntersectingNodes(this.Selection);

            if (returnCurrentNodeIfNothingSelected)
            {
                NodeBase currentNode = this.GetInsertNode(this.CaretPosition);

                if (null != currentNode)
                    return new NodeBase[] { currentNode };
            }

            return null;
        }

        /// <summary>
        /// Only selected nodes count; without a selection the caret's node is not considered.
        /// </summary>
        internal bool DoesSelectionHaveNodesOfType(Type nodeType)
        {
            IEnumerable<NodeBase> nodes = this.GetSelectedNodes(false);

			nodes = nodes != null ? FormattedTextUtils.FilterIn(nodes, new FormattedTextUtils.MeetsCriteria_Type<NodeBase>(nodeType)) : null;

            return nodes != null && FormattedTextUtils.GetFirstItem(nodes) != null;
        }

		/// <summary>
		/// Checks the selected nodes' types with IsObjectOfType; false when nothing is selected.
		/// </summary>
		internal bool DoesSelectionHaveContentOfType(ContentType contentType)
		{
			IEnumerable<NodeBase> nodes = this.GetSelectedNodes(false);

			if (nodes != null)
			{
				foreach (NodeBase node in nodes)
				{
					if (IsNodeOfContentType( node.GetType(), contentType ) )
						return true;
				}
			}

			return false;
        }
        private static bool IsNodeOfContentType(Type nodeType, ContentType contentType)
        {
            switch (contentType)
            {
                case ContentType.Image:     return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeImage));
                case ContentType.Link:      return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeAnchor));
                case ContentType.Block:     return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeBlock));
                case ContentType.Paragraph: return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeParagraph));
                case ContentType.Text:      return FormattedTextUtils.IsObjectOfType(nodeType, typeof(NodeText));
            }

            return false;
        }

        /// <summary>
        /// The position right after the selection counts as over it.
        /// </summary>
        private bool IsPointOverSelection(Point point)
        {
			if ( this.HasSelection )
			{
                int caretPositionAtPoint = this.GetCaretPositionFromPoint(point, false);
				return this.Selection.Contains( caretPositionAtPoint, true );
			}

			return false;
		}

		/// <summary>
		/// Scrolls one line step per system wheel line; a negative delta passes up as true.
		/// </summary>
		internal void OnMouseWheel(MouseEventArgs e)
        {
            int lines = SystemInformation.MouseWheelScrollLines;
            int wheelDelta = e.Delta;

            for (int i = 0; i < lines; i++)
            {
				this.ScrollLineVertically(wheelDelta < 0);
			}
        }

        internal void ScrollLineVertically(bool up)
        {
            ScrollableAreaUIElement scrollElem = this.ScrollAreaElem;

            if (null != scrollElem)
            {
                int lineNumber = 1;
                FormattedTextUIElement elem = this.FormattedTextElem;

                if (null != elem)
                {
					foreach (UIElement child in elem.ChildElements)
					{
                        SectionUIElement childSection = child as SectionUIElement;

						if ( childSection != null )
						{
							lineNumber = childSection.LineNumber;
							break;
						}
                    }
                }

                IEnumerable<UIElement> lineElems = this.GetLineElementsForLine(lineNumber);
                int maxHeight = 0;

                foreach (UIElement elem2 in lineElems)
                    maxHeight = Math.Max(maxHeight, elem2.Rect.Height);

                if (up)
                    maxHeight *= -1;

                this.ScrollAreaElem.Scroll(0, maxHeight);
            }
        }
		#endregion Internal methods

		#region Methods needed for SpellChecker
		/// <summary>
		/// Copies the range together with formatting inherited up to its block and returns its
		/// text, raw or as markup. Empty for an empty range or when no copy could be made.
		/// </summary>
		internal string GetValueInRange( Range caretRange, bool raw )
		{
			if (!caretRange.IsEmpty)
			{
				NodeBase subtree = this.GetClonedValue(caretRange, IncludeAncestorNodes.UptoBlockNodeWithFormatting);
				return subtree != null ? subtree.GetText(raw) : string.Empty;

			}
			return string.Empty;
		}

		/// <summary>
		/// An empty line yields start -1 length 0, which GetTextOnLine tests for.
		/// </summary>
		internal Range GetCaratRangeOnLine(int lineIndex)
		{
			IEnumerable<UIElement> elementsInLine = this.GetLineElementsForLine(lineIndex);
			Range caretRange = this.GetCaretRange(elementsInLine);

			//The line contains no elements with caretRange (Which is normal for empty lines)
			if (caretRange.IsEmpty)
				caretRange = new Range(-1, 0);

			return caretRange;
		}

		/// <summary>
		/// Empty lines give an empty string without cloning anything.
		/// </summary>
		internal string GetTextOnLine(int lineIndex)
		{
			Range caretRange = this.GetCaratRangeOnLine(lineIndex);

			//The line contains no elements with caretRange (Which is normal for empty lines)
			if (caretRange.Start == -1)
				return string.Empty;

			return this.GetValueInRange(caretRange, true);
		}

		/// <summary>
		/// Until EndCaching, CreatePositionElementsCache hands out this shared cache, and
		/// GetElementContainingCaretPosition searches the sorted list of absolute text-section
		/// ranges. DirtyElem does not clear either, so the list reflects the layout at the time of
		/// this call.
		/// </summary>
		internal void BeginCaching()
		{
			this.cachedPositionElementsCache = new PositionElementsCache(this.LinkEditorInfo, this.FormattedTextElem, true);

            this.cachedCaretRangeElementPairs = new List<KeyValuePair<Range, TextSectionUIElement>>();

            foreach (UIElement child in new FormattedTextUtils.CachedElementIterator(this.RootNode))
            {
                TextSectionUIElement section = child as TextSectionUIElement;

                if (null != section)
                {
                    Range caretRange = section.CaretRange;

                    if (!caretRange.IsEmpty)
                    {
                        int ncsp = this.GetNodeCaretStartPosition(section.Node);
						caretRange.Offset( ncsp );
						this.cachedCaretRangeElementPairs.Add( new KeyValuePair<Range, TextSectionUIElement>( caretRange, section ));
					}
                }
            }

			// Sorted by absolute start, as the binary search requires.
			this.cachedCaretRangeElementPairs.Sort(delegate(KeyValuePair<Range, TextSectionUIElement> a, KeyValuePair<Range, TextSectionUIElement> b) { 
				return a.Key.Start - b.Key.Start; 
			});
		}

		/// <summary>
		/// Disposes the shared cache and drops the list, returning lookups to their uncached paths.
		/// </summary>
		internal void EndCaching()
		{
			if ( this.cachedPositionElementsCache != null )
			{
				this.cachedPositionElementsCache.Dispose();
				this.cachedPositionElementsCache = null;
			}

			this.cachedCaretRangeElementPairs = null;
		}

        /// <summary>
        /// Set between BeginCaching and EndCaching; null otherwise, which selects the uncached
        /// lookups.
        /// </summary>
        private List<KeyValuePair<Range, TextSectionUIElement>> cachedCaretRangeElementPairs = null;
        private PositionElementsCache cachedPositionElementsCache = null;

		internal bool ShouldDrawCaretUIElement
		{
			get { return shouldDrawCaretUIElement; }
			set { shouldDrawCaretUIElement = value; }
		}

		private bool shouldDrawCaretUIElement = false;

		#endregion Methods needed for SpellChecker
        #region Public Methods

		/// <summary>
		/// Keeps the length: the caret moves to the new start and the pivot follows it at start
		/// plus length. Example: with length 3, setting 5 gives caret 5 and pivot 8. Each end is
		/// clamped by its own setter.
		/// </summary>
		public int SelectionStart
		{
			get { return Math.Min( CaretPosition, PivotPosition ); }
			set 
			{ 
				int len = SelectionLength;
				CaretPosition = value;
				PivotPosition = value + len; 
				selectionChangedExternallyFlag = true;
                if (Editor.IMENativeWindow != null)
                    Editor.IMENativeWindow.VerifySelectionIsInComposition();
			}
		}

		/// <summary>
		/// Moves whichever end is later, so the start stays put. Example: pivot 2 and caret 6 with
		/// length set to 1 give caret 3.
		/// </summary>
		public int SelectionLength
		{
            get { return Math.Abs(CaretPosition - PivotPosition); }
			set 
			{ 
				if ( PivotPosition <= CaretPosition )
					CaretPosition = PivotPosition + value;
				else
					PivotPosition = CaretPosition + value;

                selectionChangedExternallyFlag = true;
                if (Editor.IMENativeWindow != null)
                    Editor.IMENativeWindow.VerifySelectionIsInComposition();
			}
		}

        public bool IsIMECompositionActive
        {
			get { return Editor.CurrentIMEInfo.IsInComposition; }
        }

		/// <summary>
		/// Builds a CSS-style declaration list. Example: Bold and Underline give
		/// "font-weight:bold;font-style:normal;text-decoration:underline;".
		/// </summary>
		public static string FormatStringFromFontStyle(System.Drawing.FontStyle fontStyle)
		{
			bool isBold = (fontStyle & FontStyle.Bold) == FontStyle.Bold;
			bool isItalic = (fontStyle & FontStyle.Italic) == FontStyle.Italic;
			bool isUnderline = (fontStyle & FontStyle.Underline) == FontStyle.Underline;
			bool isStrikeout = (fontStyle & FontStyle.Strikeout) == FontStyle.Strikeout;

			StringBuilder strBuilder = new StringBuilder();

			string fontWeight = isBold ? "bold" : "normal";
			strBuilder.AppendFormat(
				"{0}{1}{2}{3}", "font-weight", ':', fontWeight, ';');

			string fontStyleValue = isItalic ? "italic" : "normal";
			strBuilder.AppendFormat(
				"{0}{1}{2}{3}", "font-style", ':', fontStyleValue, ';');

			string textDecorationValues = "none";
			if (isUnderline && isStrikeout)
				textDecorationValues = "underline" + " " + "line-through"; 
			else if (isUnderline)
				textDecorationValues = "underline";
			else if (isStrikeout)
				textDecorationValues = "line-through";

			strBuilder.AppendFormat(
				"{0}{1}{2}{3}", "text-decoration", ':', textDecorationValues, ';');

			return strBuilder.ToString();
		}

		/// <summary>
		/// False when nothing is selected.
		/// </summary>
		public bool Copy()
		{
			return HasSelection && Copy(this.CurrentSelection);
		}

		/// <summary>
		/// Deletes only when the copy succeeded.
		/// </summary>
		public bool Cut()
		{
			return Copy() && Delete();
		}

		/// <summary>
		/// Inserts at the caret and replaces any selection.
		/// </summary>
		public bool Paste()
		{
			return Paste( CaretPosition, true );
		}

		public bool Delete()
		{
			return this.Delete(true);
		}

		/// <summary>
		/// When adjustSelection is true and a selection ends one position before the maximum, a
		/// line break at the next position is deleted too. Example: with maximum 10 and selection
		/// 3..9, position 9 is checked. Without a selection, deletion runs from the caret to the
		/// next visible position, at least one position, and exactly one when the elements are
		/// dirty. Example: with 4 and 5 hidden and 6 visible, a caret at 4 deletes two.
		/// </summary>
		internal bool Delete(bool adjustSelection)
		{
			Range deletionRange = this.CurrentSelection;

            if ( !deletionRange.IsEmpty )
            {
                if (adjustSelection)
                {
                    int maxPos = this.MaxCaretPosition;

                    if (deletionRange.End == maxPos - 1)
                    {
                        maxPos--;
                        NodeBase node = this.caretInfoCache.GetNodeWithCaretPosition(ref maxPos);

                        if (node is NodeBreakLine)
                            deletionRange.Length++;
                    }
                }

                return this.Delete(deletionRange);
            }
            else
            {
                int currCaretPos = this.CaretPosition;
                int prevVisibleCaretPos = this.elementsDirty ? currCaretPos : this.GetAdjacentVisibleCaretPosition(currCaretPos, false);
                Range newDeletionRange = new Range(currCaretPos, Math.Max(1, prevVisibleCaretPos - currCaretPos));
                return this.Delete(newDeletionRange);
            }
		}

        /// <summary>
        /// Selects 0..MaxCaretPosition, the span AreEntireContentsSelected tests for.
        /// </summary>
        public void SelectAll()
		{
			this.SelectRange(new Range(0, this.MaxCaretPosition));
            selectionChangedExternallyFlag = true;
		}

        public int GetCaretPositionFromMouseLocation(Point mouseLocation)
        {
            return this.GetCaretPositionFromPoint(mouseLocation, true);
        }

        /// <summary>
        /// Lays out the elements first if needed.
        /// </summary>
        public Rectangle GetCaretLocation(int caretPosition)
        {
            this.VerifyElems();
            return this.GetCaretRect(caretPosition);
        }
        public string EncodeImage(Image img)
        {
            return Parser.EncodeImage(img);
        }

		public Image DecodeImage(string imageData)
        {
            return Parser.DecodeImage(imageData);
        }

		/// <summary>
		/// Throws the parse error, or a generic error when the value could not be placed.
		/// </summary>
		public void InsertValue(string valueAsFormattedText)
		{
			Exception err;
			InsertValue(valueAsFormattedText, out err );
			if ( err != null )
				throw err;
		}
		
		public StyleInfo GetCurrentStyle()
		{
			return this.ResolveCurrStyleInfo(true, false);
		}

		public void ClearAllStyleAttributes()
		{
			this.ClearStyleAttributes( StyleInfo.InheritedAttributes );
		}

		public void ClearStyleAttributes( string[] attributes )
		{
			this.ClearStyleAttributes( attributes, false );
		}
		
		/// <summary>
		/// Attribute names are lowercased first. For blocks, the selected or current blocks and
		/// everything inside them lose the attributes. Otherwise a selection is cleared through
		/// ClearAttributes, and without one only the pending style loses them.
		/// </summary>
		public void ClearStyleAttributes( string[] attributes, bool applyToBlocks )
		{
			if ( attributes == null || attributes.Length == 0 )
				return;

			attributes = Parser.ToLower( attributes );

			if ( applyToBlocks )
			{
				IEnumerable<NodeBase> nodes = this.GetSelectedOrCurrentBlocksHelper();

				if ( null != nodes )
				{
					this.BeginAtomicOperation( true );

					bool val = false;

					try
					{
						val = ClearAttributesOnDescendants( nodes, attributes, true );

						if ( val )
							this.DirtyElem( true );
					}
					finally
					{
						this.EndAtomicOperation( val );
					}
				}
			}
			else
			{
				if ( HasSelection )
				{
					ClearAttributes( this.Selection, attributes );
				}
				else
				{
					if ( this.CurrStyleInfo != null )
					{
						StyleInfo newStyleState = this.CurrStyleInfo.Clone();
						newStyleState.RemoveAttributes( attributes );
						SetStateStyleInfoHelper(newStyleState, true);
					}
				}
			}
		}

		/// <summary>
		/// Style text that parses to nothing serializable is ignored. For blocks, the style is
		/// copied into each block, and the same attributes are cleared from the blocks' descendants
		/// but not from the blocks. Otherwise the style is applied to the selection, or merged into
		/// the pending style.
		/// </summary>
		public void ApplyStyle( string styleString, bool applyToBlocks )
		{
			StyleInfo newStyle = StyleInfo.Parse( styleString );

			if ( newStyle == null || !newStyle.ShouldSerialize() )
				return;

			if ( applyToBlocks )
			{
				IEnumerable<NodeBase> nodes = this.GetSelectedOrCurrentBlocksHelper();

				if ( null != nodes )
				{
					this.BeginAtomicOperation( true );

					try
					{
						foreach ( NodeBlock node in nodes )
							StyleInfo.CopyStyle( node.Style, newStyle );

						ClearAttributesOnDescendants( nodes, newStyle.GetSetAttributes( true ), false );
						this.DirtyElem( true );
					}
					finally
					{
						this.EndAtomicOperation( true );
					}
				}
			}
			else
			{
				if ( HasSelection )
				{
                    ApplyStyle(this.Selection, newStyle, true);
				}
				else
				{
					StyleInfo newStyleState = (CurrStyleInfo != null) ? CurrStyleInfo.Clone() : new StyleInfo();
					StyleInfo.CopyStyle( newStyleState, newStyle );
					SetStateStyleInfoHelper(newStyleState, true);
				}
			}
		}

		/// <summary>
		/// Refused with no selection, in read-only mode, when a link is already selected, or when
		/// the range cannot be cut out without splitting blocks. The check runs MakeSubtreeHelper
		/// without changing the tree.
		/// </summary>
		public bool CanMakeSelectionIntoLink()
		{
            NodeBase result;

			return HasSelection && !ReadOnly && !DoesSelectionHaveContentOfType( ContentType.Link ) && MakeSubtreeHelper( this.CaretInfoCache, this.Selection, out result, true, true, true, IncludeAncestorNodes.None );
		}

		/// <summary>
		/// The tag must parse to an anchor without children. The selection is grouped in place
		/// under one node; the anchor replaces that node when it is a no-op and wraps it otherwise.
		/// The returns inside try still pass through finally, which ends the atomic operation and
		/// stores the undo snapshot.
		/// </summary>
		public bool MakeSelectionIntoLink( string linkTagAsFormattedText )
		{
			this.BeginAtomicOperation( true );

			try
			{
				if ( CanMakeSelectionIntoLink() )
                {
                    NodeAnchor nla = FormattedTextUtils.ParseToNode(linkTagAsFormattedText) as NodeAnchor;

                    // If nla is null that means result could be other than an anchor.
                    // also to make it an anchor shouldn't have any child nodes.
                    //
					if (null == nla || nla.HasChildNodes)
						return false;

					NodeBase subtree;
					bool madeSubtree = MakeSubtreeHelper( this.CaretInfoCache, this.Selection, out subtree, true, false, true, IncludeAncestorNodes.None );

					if ( madeSubtree )
					{
						if ( null != subtree )
						{
							if (FormattedTextUtils.ParseTreeMinimizer.IsNodeNOOP(subtree))
	                            subtree.ReplaceSelfWith(nla);
							else
								subtree.InsertParentLevelNode(nla);
							this.DirtyElem( true );
							return true;
						}
					}
				}
			}
			finally
			{
				this.EndAtomicOperation( true );
			}

			return false;
		}

		/// <summary>
		/// No modifier keys.
		/// </summary>
		public bool PerformAction( FormattedLinkEditorAction action )
		{
			return this.PerformAction( action, false, false );
		}

		/// <summary>
		/// No modifier keys, and not for a context menu.
		/// </summary>
		public bool CanPerformAction( FormattedLinkEditorAction action )
		{
			return this.CanPerformAction( action, false, false, false );
		}

        /// <summary>
        /// Empty string when nothing is selected.
        /// </summary>
        public string GetSelectedValueAsString(bool raw)
        {
            return GetValueInRange(Selection, raw);
        }

        /// <summary>
        /// Clears the editor info's cached value, stops the caret and the scroll timer, and marks
        /// the elements for layout without raising value changed.
        /// </summary>
        public void Dispose()
        {
			LinkEditorInfo embeddableEditorInfo = this.LinkEditorInfo;
			if (embeddableEditorInfo != null)
				embeddableEditorInfo.ResetCachedValue();

            this.StopCaret();
            this.StopScrollTimer();

            this.DirtyElem(false, false);
        }

        public void ShowImageDialog()
        {
            this.ContextMenu.ProcessMenuItemClickHelper(EditContextMenu.MenuItemTags.InsertImage, false, EditContextMenu.NULL_POINT);
        }

        public void ShowFontDialog()
        {
            this.ContextMenu.ProcessMenuItemClickHelper(EditContextMenu.MenuItemTags.ChangeFont, false, EditContextMenu.NULL_POINT);
        }

        /// <summary>
        /// Link settings and create link are each first called with true and, if that returns true,
        /// called again with false. When neither qualifies, insert link is called with false.
        /// </summary>
        public void ShowLinkDialog()
        {
            EditContextMenu menu = this.ContextMenu;

            if (menu.ProcessMenuItemClickHelper(EditContextMenu.MenuItemTags.LinkSettings, true, EditContextMenu.NULL_POINT))
                menu.ProcessMenuItemClickHelper(EditContextMenu.MenuItemTags.LinkSettings, false, EditContextMenu.NULL_POINT);
            else if (menu.ProcessMenuItemClickHelper(EditContextMenu.MenuItemTags.CreateLink, true, EditContextMenu.NULL_POINT))
                menu.ProcessMenuItemClickHelper(EditContextMenu.MenuItemTags.CreateLink, false, EditContextMenu.NULL_POINT);
            else
                menu.ProcessMenuItemClickHelper(EditContextMenu.MenuItemTags.InsertLink, false, EditContextMenu.NULL_POINT);
        }

		/// <summary>
		/// The line of the last caret position, but at least 1, even when no line is found.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public int GetLineCount()
		{
			int maxCaretPos = MaxCaretPosition;
			int line = GetLineNumber( maxCaretPos );
			line = Math.Max( line, 1 );
			return line;
		}
		
		/// <summary>
		/// The smallest start among the nodes owning sections on that line, or Int32.MaxValue when
		/// the line has none. The node's start is used, not the section's own caret range.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public int GetFirstCharPositionFromLine( int lineNumber )
		{
			int charPos = Int32.MaxValue;
            IEnumerable<UIElement> lineElems = GetLineElementsForLine(lineNumber);
			foreach( UIElement elem in lineElems )
			{
				SectionUIElement section = elem as SectionUIElement;
				if ( section != null )
				{
                    NodeCaretInfo nodeCaretInfo = this.CaretInfoCache.GetNodeCaretInfo(section.Node);
					charPos = Math.Min(nodeCaretInfo.TotalRange.Start, charPos );
				}
			}
			return charPos;
		}

		/// <summary>
		/// Resolves through the editor info acting as owner, with its base font, and hands back the
		/// flags the owner left.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResolveDefaultAppearance(ref AppearanceData appData, ref AppearancePropFlags appearancePropFlags)
		{
            IFormattedLinkLabelOwner owner = this.LinkEditorInfo;
            object ownerContext = this.OwnerContext;
			ResolveAppearanceContext context = new ResolveAppearanceContext(owner, owner.BaseFont);
            context.flags = appearancePropFlags;
            owner.ResolveAppearance(ref appData, ref context);
            appearancePropFlags = context.flags;
		}

		/// <summary>
		/// The owner's defaults are resolved once. Each node then resolves with a fresh context
		/// requesting every render property, and the defaults fill whatever the node left
		/// unresolved. The two lists are parallel, one entry per node.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResolveSelectedNodeAppearances(out List<AppearanceData> appearanceDatas, out List<AppearancePropFlags> requestedAppearanceProps)
        {
            IEnumerable<NodeBase> nodes = this.GetSelectedNodes(true);
			appearanceDatas = new List<AppearanceData>();
			requestedAppearanceProps = new List<AppearancePropFlags>();

            IFormattedLinkLabelOwner owner = this.LinkEditorInfo;
			ResolveAppearanceContext context = new ResolveAppearanceContext(owner, owner.BaseFont);
            AppearanceData defaultData = new AppearanceData();
            owner.ResolveAppearance(ref defaultData, ref context);
            foreach (NodeBase node in nodes)
			{
                // This statement is to reset the default properties instead of
                // new ones being created
                context = new ResolveAppearanceContext(owner, owner.BaseFont);
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags appearancePropFlags = AppearancePropFlags.AllRender;
                context.flags = appearancePropFlags;
                node.ResolveAppearance(ref appData, ref context);
                AppearanceData.Merge(ref appData, ref defaultData, ref context.flags);
				appearancePropFlags = context.flags;
				appearanceDatas.Add(appData);
				requestedAppearanceProps.Add(appearancePropFlags);
			}

		}

		#region AtomicMethods
		
		/// <summary>
		/// Creates an empty history if none existed.
		/// </summary>
		public void ClearUndoRedoHistory()
		{
			ActionHistory.Clear();
		}

		/// <summary>
		/// The length runs to the last caret position. Example: a root with 11 positions and
		/// startIndex 4 gives length 6.
		/// </summary>
		public string GetSubstring(int startIndex)
		{
			Range range = this.CaretInfoCache.GetCaretRange(this.RootNode);
			int length = range.Length - 1 - startIndex;
			return GetSubstring(startIndex, length);
		}

		/// <summary>
		/// Plain text of caret positions startIndex up to startIndex + length.
		/// </summary>
		public string GetSubstring(int startIndex, int length)
		{
			Range range = new Range(startIndex, length);
			return GetValueInRange(range, true);
		}

		/// <summary>
		/// Public entry to the atomic operation. Each Begin must be matched by EndUndoTransaction,
		/// and only the outermost pair takes and stores the snapshot.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void BeginUndoTransaction(bool takeUndoSnapshot)
		{
			this.BeginAtomicOperation(takeUndoSnapshot);
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void EndUndoTransaction(bool storeUndoSnapshot)
		{
			this.EndAtomicOperation(storeUndoSnapshot);
		}
		#endregion AtomicMethods
		#endregion Public Methods
	}
}
