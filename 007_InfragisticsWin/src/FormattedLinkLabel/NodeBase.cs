using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Shared;

namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Base class of the nodes of a parsed formatted text tree. A node knows its parent and its
	/// siblings, holds its style, serializes itself back to formatted text, resolves its
	/// appearance through its ancestors and lays itself and its child nodes out.
	/// </summary>
	internal abstract class NodeBase
	{
		#region Constants

		public const string XML_ELEMENT_NAME = null;

		internal const string ATTRIBUTE_STYLE = "style";
		internal const string ATTRIBUTE_TITLE = "title";

		#endregion // Constants

		#region Nested types

		/// <summary>
		/// The kinds of measurements a node caches. All also drops the font metrics.
		/// </summary>
		[Flags]
		internal enum TextMeasureCacheCategory
		{
			Widths = 0x1,
			Words = 0x2,
			Spaces = 0x4,
			WidthsWordsAndSpaces = Widths | Words | Spaces,
			All = 0xff
		}

		/// <summary>
		/// The line items a node produced during its last layout, in order. A null entry marks
		/// the end of a line.
		/// </summary>
		internal class LineItemCache : List<LineItem>
		{
		}

		/// <summary>
		/// The state of the layout at the point where a node starts; cached line items are only
		/// valid for a node that starts at the same place of a line of the same width.
		/// </summary>
		private struct LineItemCacheKey
		{
			internal int lineOffset;
			internal int layoutAreaWidth;
			internal bool wrapText;

			internal LineItemCacheKey(ref PositionElementsInfo info)
			{
				this.lineOffset = info.currLineInfo.Right - info.currLineInfo.LayoutAreaLeft;
				this.layoutAreaWidth = info.currLineInfo.LayoutAreaWidth;
				this.wrapText = info.WrapTextEnabled;
			}
		}

		#endregion // Nested types

		#region Members

		private NodeBase parent;
		private NodeBase firstChild;
		private NodeBase lastChild;
		private NodeBase nextSibling;
		private NodeBase prevSibling;

		private StyleInfo style;
		private string title;

		private LineItemCache lineItemCache;
		private LineItemCache replayLineItemCache;
		private LineItemCacheKey lineItemCacheKey;
		private bool isPositioningFromCache;

		#endregion // Members

		#region Tree

		/// <summary>
		/// The parent node, or null for the root and for nodes that are not in a tree.
		/// </summary>
		public NodeBase Parent
		{
			get { return this.parent; }
		}

		internal void InitParent(NodeBase parent)
		{
			this.parent = parent;
		}

		public NodeBase FirstChildNode
		{
			get { return this.firstChild; }
		}

		public NodeBase LastChildNode
		{
			get { return this.lastChild; }
		}

		public NodeBase NextSiblingNode
		{
			get { return this.nextSibling; }
		}

		public NodeBase PrevSiblingNode
		{
			get { return this.prevSibling; }
		}

		public bool HasChildNodes
		{
			get { return null != this.firstChild; }
		}

		internal bool HasSingleChild
		{
			get { return null != this.firstChild && this.firstChild == this.lastChild; }
		}

		/// <summary>
		/// The child nodes in order. The sequence may be changed while it is walked only at the
		/// child it has just returned.
		/// </summary>
		public IEnumerable<NodeBase> ChildNodes
		{
			get
			{
				NodeBase child = this.firstChild;
				while (null != child)
				{
					NodeBase next = child.nextSibling;
					yield return child;
					child = child.parent == this ? child.nextSibling : next;
				}
			}
		}

		/// <summary>
		/// This node and its descendants in document order. A node without a parent is taken as
		/// the head of a chain of siblings, and the chain's other nodes and their descendants follow.
		/// </summary>
		internal IEnumerable<NodeBase> TrivialDescendantNodes
		{
			get
			{
				NodeBase stop = null != this.parent ? this.nextSibling : null;
				NodeBase ceiling = this.parent;

				for (NodeBase n = this; null != n && n != stop; n = n.GetSuccessor(ceiling))
					yield return n;
			}
		}

		/// <summary>
		/// Appends the node, or the chain of siblings it heads, as the last children.
		/// </summary>
		public void AddChildNode(NodeBase node)
		{
			this.InsertChildNode(this.lastChild, node);
		}

		/// <summary>
		/// Inserts the node after afterNode, or as the first child when afterNode is null. A node
		/// that is already in a tree is taken out of it first; a parentless node brings the chain
		/// of siblings that follows it.
		/// </summary>
		internal void InsertChildNode(NodeBase afterNode, NodeBase node)
		{
			if (null == node)
				return;

			if (null != afterNode && afterNode.parent != this)
				throw new ArgumentException("afterNode");

			NodeBase first = node;
			NodeBase last = node;

			if (null != node.parent)
				node.Remove();
			else
			{
				// a parentless node heads its own chain; its predecessors stay behind
				if (null != node.prevSibling)
				{
					node.prevSibling.nextSibling = null;
					node.prevSibling = null;
				}

				while (null != last.nextSibling)
					last = last.nextSibling;
			}

			for (NodeBase n = first; ; n = n.nextSibling)
			{
				n.parent = this;
				if (n == last)
					break;
			}

			NodeBase next = null != afterNode ? afterNode.nextSibling : this.firstChild;

			first.prevSibling = afterNode;
			last.nextSibling = next;

			if (null != afterNode)
				afterNode.nextSibling = first;
			else
				this.firstChild = first;

			if (null != next)
				next.prevSibling = last;
			else
				this.lastChild = last;
		}

		/// <summary>
		/// Inserts the node right after this one. A parentless node brings the chain of siblings
		/// that follows it. When this node has no parent the nodes are only linked into its chain.
		/// </summary>
		public void InsertSiblingNode(NodeBase node)
		{
			if (null == node || node == this)
				return;

			if (null != this.parent)
			{
				this.parent.InsertChildNode(this, node);
				return;
			}

			if (null != node.parent)
				node.Remove();
			else if (null != node.prevSibling)
			{
				node.prevSibling.nextSibling = null;
				node.prevSibling = null;
			}

			NodeBase last = node;
			while (null != last.nextSibling)
				last = last.nextSibling;

			last.nextSibling = this.nextSibling;
			if (null != this.nextSibling)
				this.nextSibling.prevSibling = last;

			node.prevSibling = this;
			this.nextSibling = node;
		}

		/// <summary>
		/// Inserts the chain of siblings headed by nodes right after this node.
		/// </summary>
		internal void InsertSiblingNodes(NodeBase nodes)
		{
			this.InsertSiblingNode(nodes);
		}

		/// <summary>
		/// Takes the node with its descendants out of the tree.
		/// </summary>
		public void Remove()
		{
			NodeBase p = this.parent;

			if (null == p)
			{
				this.DetachFromChain();
				return;
			}

			if (null != this.prevSibling)
				this.prevSibling.nextSibling = this.nextSibling;
			else
				p.firstChild = this.nextSibling;

			if (null != this.nextSibling)
				this.nextSibling.prevSibling = this.prevSibling;
			else
				p.lastChild = this.prevSibling;

			this.parent = null;
			this.prevSibling = null;
			this.nextSibling = null;
		}

		private void DetachFromChain()
		{
			if (null != this.prevSibling)
				this.prevSibling.nextSibling = this.nextSibling;
			if (null != this.nextSibling)
				this.nextSibling.prevSibling = this.prevSibling;

			this.prevSibling = null;
			this.nextSibling = null;
		}

		/// <summary>
		/// Takes the node out of the tree and puts its child nodes in its place.
		/// </summary>
		internal void RemoveSelf()
		{
			NodeBase p = this.parent;
			NodeBase after = this.prevSibling;

			this.Remove();

			if (null == p)
				return;

			while (null != this.firstChild)
			{
				NodeBase child = this.firstChild;
				child.Remove();
				p.InsertChildNode(after, child);
				after = child;
			}
		}

		/// <summary>
		/// Puts the node in this node's place; this node's child nodes follow the node's own.
		/// </summary>
		internal void ReplaceSelfWith(NodeBase node)
		{
			if (null == node || node == this)
				return;

			if (null != node.parent)
				node.Remove();
			else
				node.DetachFromChain();

			NodeBase p = this.parent;
			NodeBase after = this.prevSibling;

			this.Remove();
			NodeBase.MoveChildren(node, this);

			if (null != p)
				p.InsertChildNode(after, node);
		}

		/// <summary>
		/// Puts newParent in this node's place and this node under it.
		/// </summary>
		internal void InsertParentLevelNode(NodeBase newParent)
		{
			NodeBase p = this.parent;
			NodeBase after = this.prevSibling;

			this.Remove();

			if (null != p)
				p.InsertChildNode(after, newParent);

			newParent.AddChildNode(this);
		}

		/// <summary>
		/// Moves the child nodes from startNode to endNode under newParent, which takes their place.
		/// </summary>
		internal void InsertParentLevelToNodesInRange(NodeBase newParent, NodeBase startNode, NodeBase endNode)
		{
			NodeBase after = startNode.prevSibling;
			NodeBase stop = endNode.nextSibling;

			for (NodeBase n = startNode; null != n && n != stop; )
			{
				NodeBase next = n.nextSibling;
				n.Remove();
				newParent.AddChildNode(n);
				n = next;
			}

			this.InsertChildNode(after, newParent);
		}

		/// <summary>
		/// Removes the child nodes before startNode and after endNode.
		/// </summary>
		internal void RemoveChildNodesNotInRange(NodeBase startNode, NodeBase endNode)
		{
			while (null != this.firstChild && this.firstChild != startNode)
				this.firstChild.Remove();

			while (null != endNode.nextSibling)
				endNode.nextSibling.Remove();
		}

		/// <summary>
		/// Moves all child nodes under newChild, which becomes the only child.
		/// </summary>
		internal void InsertChildLevel(NodeBase newChild)
		{
			NodeBase.MoveChildren(newChild, this);
			this.AddChildNode(newChild);
		}

		/// <summary>
		/// Appends the child nodes of source to the child nodes of destination.
		/// </summary>
		internal static void MoveChildren(NodeBase destination, NodeBase source)
		{
			while (null != source.firstChild)
			{
				NodeBase child = source.firstChild;
				child.Remove();
				destination.AddChildNode(child);
			}
		}

		#endregion // Tree

		#region Ancestors and traversal

		/// <summary>
		/// The nearest block node, this node included.
		/// </summary>
		internal NodeBlock BlockNode
		{
			get
			{
				for (NodeBase n = this; null != n; n = n.parent)
				{
					NodeBlock block = n as NodeBlock;
					if (null != block)
						return block;
				}

				return null;
			}
		}

		/// <summary>
		/// The nearest node of the type, this node included.
		/// </summary>
		public NodeBase GetAncestor(Type nodeType)
		{
			for (NodeBase n = this; null != n; n = n.parent)
			{
				if (nodeType.IsInstanceOfType(n))
					return n;
			}

			return null;
		}

		/// <summary>
		/// The nearest block node from this node up to, but not including, ceiling.
		/// </summary>
		internal NodeBlock GetAncestorBlockNode(NodeBase ceiling)
		{
			for (NodeBase n = this; null != n && n != ceiling; n = n.parent)
			{
				NodeBlock block = n as NodeBlock;
				if (null != block)
					return block;
			}

			return null;
		}

		public bool IsAncestorOf(NodeBase node)
		{
			for (NodeBase n = null != node ? node.parent : null; null != n; n = n.parent)
			{
				if (n == this)
					return true;
			}

			return false;
		}

		public bool IsDescendantOf(NodeBase node)
		{
			return null != node && node.IsAncestorOf(this);
		}

		/// <summary>
		/// The nearest node that contains both nodes; either node itself when it contains the other.
		/// </summary>
		internal static NodeBase GetCommonAncestor(NodeBase x, NodeBase y)
		{
			if (null == x)
				return y;
			if (null == y)
				return x;

			for (NodeBase n = x; null != n; n = n.parent)
			{
				if (n == y || n.IsAncestorOf(y))
					return n;
			}

			return null;
		}

		internal static NodeBase GetCommonAncestor(IEnumerable<NodeBase> nodes)
		{
			NodeBase common = null;
			bool first = true;

			foreach (NodeBase node in nodes)
			{
				common = first ? node : NodeBase.GetCommonAncestor(common, node);
				first = false;

				if (null == common)
					break;
			}

			return common;
		}

		/// <summary>
		/// The last node of this subtree in document order.
		/// </summary>
		public NodeBase GetMaximum()
		{
			NodeBase n = this;
			while (null != n.lastChild)
				n = n.lastChild;

			return n;
		}

		/// <summary>
		/// The first node of this subtree in document order, under this node.
		/// </summary>
		public NodeBase GetMinimum()
		{
			NodeBase n = this;
			while (null != n.firstChild)
				n = n.firstChild;

			return n;
		}

		/// <summary>
		/// Splits this node after the child: a copy of this node takes the child nodes that follow
		/// it and is inserted right after this node. Returns the copy, or null when nothing follows
		/// the child.
		/// </summary>
		internal NodeBase Split(NodeBase child)
		{
			if (null == child || child.parent != this || null == child.nextSibling)
				return null;

			NodeBase right = this.CloneSelf();
			right.parent = null;

			while (null != child.nextSibling)
			{
				NodeBase n = child.nextSibling;
				n.Remove();
				right.AddChildNode(n);
			}

			if (null != this.parent)
				this.parent.InsertChildNode(this, right);
			else
				this.InsertSiblingNode(right);

			return right;
		}

		/// <summary>
		/// The next node in document order.
		/// </summary>
		public NodeBase GetSuccessor()
		{
			return this.GetSuccessor(null);
		}

		private NodeBase GetSuccessor(NodeBase ceiling)
		{
			if (null != this.firstChild)
				return this.firstChild;

			for (NodeBase n = this; null != n && n != ceiling; n = n.parent)
			{
				if (null != n.nextSibling)
					return n.nextSibling;
			}

			return null;
		}

		/// <summary>
		/// The previous node in document order.
		/// </summary>
		public NodeBase GetPredecessor()
		{
			if (null != this.prevSibling)
				return this.prevSibling.GetMaximum();

			return this.parent;
		}

		#endregion // Ancestors and traversal

		#region Cloning

		/// <summary>
		/// Copies the node without its child nodes and siblings. The copy keeps the parent
		/// reference, but is not among the parent's children.
		/// </summary>
		internal NodeBase CloneSelf()
		{
			NodeBase clone = (NodeBase)this.MemberwiseClone();

			clone.firstChild = null;
			clone.lastChild = null;
			clone.nextSibling = null;
			clone.prevSibling = null;
			clone.style = null != this.style ? this.style.Clone() : null;
			clone.lineItemCache = null;
			clone.replayLineItemCache = null;
			clone.isPositioningFromCache = false;

			return clone;
		}

		internal NodeBase CloneSubtree()
		{
			return this.CloneSubtree(null);
		}

		/// <summary>
		/// Copies the node with all its descendants. For each node that is a key of mapping the
		/// entry is set to its copy.
		/// </summary>
		internal NodeBase CloneSubtree(Dictionary<NodeBase, NodeBase> mapping)
		{
			NodeBase clone = this.CloneSelf();

			if (null != mapping && mapping.ContainsKey(this))
				mapping[this] = clone;

			for (NodeBase child = this.firstChild; null != child; child = child.nextSibling)
			{
				// the copy keeps this node as its parent: cleared, so adding it leaves this node's children
				NodeBase childClone = child.CloneSubtree(mapping);
				childClone.parent = null;
				clone.AddChildNode(childClone);
			}

			return clone;
		}

		#endregion // Cloning

		#region Style

		/// <summary>
		/// The node's style, created on first use.
		/// </summary>
		public StyleInfo Style
		{
			get
			{
				if (null == this.style)
					this.style = new StyleInfo();

				return this.style;
			}
			set
			{
				this.style = value;
			}
		}

		internal StyleInfo StyleIfAllocated
		{
			get { return this.style; }
		}

		internal bool HasStyle
		{
			get { return null != this.style && !this.style.IsEmpty; }
		}

		/// <summary>
		/// The title attribute of this node or its nearest ancestor that has one.
		/// </summary>
		internal string TitleResolved
		{
			get
			{
				for (NodeBase n = this; null != n; n = n.parent)
				{
					if (null != n.title)
						return n.title;
				}

				return null;
			}
		}

		/// <summary>
		/// Whether the node only changes the formatting of its content (b, i, span and the like).
		/// </summary>
		public virtual bool IsFormattingNode
		{
			get { return false; }
		}

		/// <summary>
		/// The style that a span would need to format its content as this node does.
		/// </summary>
		protected virtual StyleInfo GetNodeSpanEquivalent()
		{
			return null;
		}

		/// <summary>
		/// The node's formatting expressed as a span style: the formatting of its element, with
		/// its own style attributes taking precedence.
		/// </summary>
		internal StyleInfo GetSpanEquivalent()
		{
			StyleInfo equivalent = this.GetNodeSpanEquivalent();
			StyleInfo own = this.StyleIfAllocated;

			if (null == own || equivalent == own)
				return equivalent;

			StyleInfo result = own.Clone();
			if (null != equivalent)
				StyleInfo.MergeStyles(result, equivalent);

			return result;
		}

		/// <summary>
		/// The node to keep after the attributes are cleared from it: the node itself while it
		/// still formats, a span with its remaining style when only that is left of a formatting
		/// node, or null when nothing of it remains.
		/// </summary>
		public virtual NodeBase GetEquivalentNodeAfterClearingAttributes(string[] attributesToClear)
		{
			StyleInfo style = this.StyleIfAllocated;
			if (null != style)
				style.RemoveAttributes(attributesToClear);

			if (!this.IsFormattingNode)
				return this;

			StyleInfo equivalent = this.GetNodeSpanEquivalent();
			if (null != equivalent)
			{
				equivalent.RemoveAttributes(attributesToClear);
				if (!equivalent.IsEmpty)
					return this;
			}

			if (null == style || style.IsEmpty)
				return null;

			return new NodeSpan(style);
		}

		public virtual LineAlignment LineAlignmentResolved
		{
			get { return null != this.parent ? this.parent.LineAlignmentResolved : LineAlignment.Default; }
		}

		public virtual DefaultableBoolean WrapTextResolved
		{
			get { return null != this.parent ? this.parent.WrapTextResolved : DefaultableBoolean.Default; }
		}

		public virtual VerticalAlignment VerticalAlignmentResolved
		{
			get
			{
				StyleInfo style = this.StyleIfAllocated;
				if (null != style && VerticalAlignment.Default != style.VerticalAlignment)
					return style.VerticalAlignment;

				return null != this.parent ? this.parent.VerticalAlignmentResolved : VerticalAlignment.Default;
			}
		}

		internal bool IsSubOrSuperscriptResolved
		{
			get
			{
				VerticalAlignment alignment = this.VerticalAlignmentResolved;
				return VerticalAlignment.Sub == alignment || VerticalAlignment.Super == alignment;
			}
		}

		/// <summary>
		/// Resolves underline and strikeout from this node and its ancestors; the nearest node
		/// that sets one wins. Default means none of them sets it.
		/// </summary>
		internal void ResolveTextDecoration(out UnderlineStyle underlineStyle, out DefaultableBoolean strikeout)
		{
			underlineStyle = UnderlineStyle.Default;
			strikeout = DefaultableBoolean.Default;

			for (NodeBase n = this; null != n; n = n.parent)
			{
				StyleInfo style = n.IsFormattingNode ? n.GetSpanEquivalent() : n.StyleIfAllocated;

				UnderlineStyle u;
				DefaultableBoolean s;
				StyleInfo.ResolveTextDecoration(style, out u, out s);

				if (UnderlineStyle.Default == underlineStyle)
					underlineStyle = u;
				if (DefaultableBoolean.Default == strikeout)
					strikeout = s;

				if (UnderlineStyle.Default != underlineStyle && DefaultableBoolean.Default != strikeout)
					break;
			}
		}

		internal UnderlineStyle UnderlineStyleResolved
		{
			get
			{
				UnderlineStyle underlineStyle;
				DefaultableBoolean strikeout;
				this.ResolveTextDecoration(out underlineStyle, out strikeout);
				return underlineStyle;
			}
		}

		/// <summary>
		/// The padding from the style, completed by the block's default padding.
		/// </summary>
		internal StyleInfo.MarginsInfo PaddingResolved
		{
			get
			{
				StyleInfo style = this.StyleIfAllocated;
				StyleInfo.MarginsInfo padding = null != style ? style.PaddingNonAlloc : null;
				NodeBlock block = this as NodeBlock;
				StyleInfo.MarginsInfo defaultPadding = null != block ? block.DefaultPadding : null;

				if (null == padding)
					return defaultPadding;

				padding = padding.Clone();
				padding.Merge(defaultPadding);
				return padding;
			}
		}

		#endregion // Style

		#region Borders

		protected virtual UIElementBorderStyle DefaultBorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		protected virtual BorderSides DefaultBorderSides
		{
			get { return BorderSides.All; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				StyleInfo style = this.StyleIfAllocated;
				if (null != style && style.IsBorderStyleSet)
					return style.BorderStyle;

				return this.DefaultBorderStyle;
			}
		}

		internal BorderSides BorderSidesResolved
		{
			get
			{
				StyleInfo style = this.StyleIfAllocated;
				if (null != style && style.IsBorderSidesSet)
					return style.BorderSides;

				return this.DefaultBorderSides;
			}
		}

		private UIElementBorderWidths BorderWidths
		{
			get
			{
				UIElementBorderStyle borderStyle = this.BorderStyleResolved;

				if (UIElementBorderStyle.None == borderStyle || UIElementBorderStyle.Default == borderStyle)
					return new UIElementBorderWidths();

				return DrawUtility.CalculateBorderWidths(borderStyle, StyleInfo.ToBorder3DSide(this.BorderSidesResolved));
			}
		}

		/// <summary>
		/// Grows (inflate) or shrinks the rectangle by the node's borders.
		/// </summary>
		internal void AdjustForBorders(ref Rectangle rect, bool inflate)
		{
			UIElementBorderWidths widths = this.BorderWidths;
			int sign = inflate ? 1 : -1;

			rect = Rectangle.FromLTRB(
				rect.Left - sign * widths.Left,
				rect.Top - sign * widths.Top,
				rect.Right + sign * widths.Right,
				rect.Bottom + sign * widths.Bottom);

			if (rect.Width < 0)
				rect.Width = 0;
			if (rect.Height < 0)
				rect.Height = 0;
		}

		internal void AdjustForBorders(ref Size size, bool inflate)
		{
			size.Width = this.AdjustWidthForBorders(size.Width, inflate);
			size.Height = this.AdjustHeightForBorders(size.Height, inflate);
		}

		internal int AdjustWidthForBorders(int width, bool inflate)
		{
			UIElementBorderWidths widths = this.BorderWidths;
			int borders = widths.Left + widths.Right;
			return inflate ? width + borders : Math.Max(0, width - borders);
		}

		internal int AdjustHeightForBorders(int height, bool inflate)
		{
			UIElementBorderWidths widths = this.BorderWidths;
			int borders = widths.Top + widths.Bottom;
			return inflate ? height + borders : Math.Max(0, height - borders);
		}

		#endregion // Borders

		#region Appearance

		/// <summary>
		/// Resolves the node's own part of the appearance: its style. Derived nodes add what their
		/// element implies and then call this.
		/// </summary>
		protected virtual void ResolveSelfAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			StyleInfo style = this.StyleIfAllocated;
			if (null != style)
				style.ResolveAppearance(ref appData, ref info);
		}

		/// <summary>
		/// Resolves the appearance from this node up to the root; nearer nodes win.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info)
		{
			this.ResolveAppearance(ref appData, ref info, null);
		}

		private void ResolveAppearance(ref AppearanceData appData, ref ResolveAppearanceContext info, NodeBase stopAtNode)
		{
			// a node may switch the context (links do); each node starts with the caller's
			ResolveAppearanceContext.Context context = info.context;

			for (NodeBase n = this; null != n && n != stopAtNode && 0 != info.flags; n = n.parent)
			{
				info.context = context;
				n.ResolveSelfAppearance(ref appData, ref info);
			}

			info.context = context;
		}

		/// <summary>
		/// Resolves the appearance of an element showing this node. The owner's appearance is left
		/// to the element's ancestors.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, UIElement elem)
		{
			this.ResolveAppearance(ref appData, ref flags, elem, null);
		}

		/// <summary>
		/// As above, but stops below stopAtNode, so properties that only stopAtNode and its
		/// ancestors set stay unresolved.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, UIElement elem, NodeBase stopAtNode)
		{
			FormattedTextUIElement formattedTextElem = null != elem
				? (elem as FormattedTextUIElement ?? elem.GetAncestor(typeof(FormattedTextUIElement)) as FormattedTextUIElement)
				: null;

			if (null == formattedTextElem || null == formattedTextElem.LinkLabelOwner)
				return;

			ResolveAppearanceContext context = new ResolveAppearanceContext(formattedTextElem);
			context.flags = flags;

			this.ResolveAppearance(ref appData, ref context, stopAtNode);

			flags = context.flags;
		}

		#endregion // Appearance

		#region Text and XML

		/// <summary>
		/// The element name the node is written with; null writes only its content.
		/// </summary>
		public virtual string XmlElementName
		{
			get { return null; }
		}

		protected virtual string FormattingPrefix
		{
			get { return null; }
		}

		protected virtual string FormattingPostfix
		{
			get { return null; }
		}

		/// <summary>
		/// The character to append when the node's text is drawn with GDI+, or '\0' for none.
		/// </summary>
		protected internal virtual char GdiPlusDrawStringTerminator
		{
			get { return '\0'; }
		}

		/// <summary>
		/// Appends the node's own text; escaped unless raw.
		/// </summary>
		protected virtual void GetNodeText(StringBuilder appendStringBuilder, bool raw)
		{
		}

		/// <summary>
		/// Returns the subtree as plain text (raw) or as formatted text that parses back into the
		/// same tree.
		/// </summary>
		public string GetText(bool raw)
		{
			StringBuilder sb = new StringBuilder();

			if (raw)
			{
				bool pendingLineBreak = false;
				this.GetRawText(sb, ref pendingLineBreak);
			}
			else
				this.GetFormattedText(sb);

			return sb.ToString();
		}

		/// <summary>
		/// Appends the plain text. The line breaks that blocks put before and after their content
		/// only separate content: they are written before the next text, once, and not at the start
		/// or the end.
		/// </summary>
		private void GetRawText(StringBuilder sb, ref bool pendingLineBreak)
		{
			if (!string.IsNullOrEmpty(this.FormattingPrefix) && sb.Length > 0)
				pendingLineBreak = true;

			int start = sb.Length;
			this.GetNodeText(sb, true);

			if (sb.Length > start && pendingLineBreak)
			{
				string newLine = Parser.NEW_LINE;
				bool brokenBefore = start >= newLine.Length && sb.ToString(start - newLine.Length, newLine.Length) == newLine;
				bool brokenAfter = sb.Length - start >= newLine.Length && sb.ToString(start, newLine.Length) == newLine;

				if (start > 0 && !brokenBefore && !brokenAfter)
					sb.Insert(start, newLine);

				pendingLineBreak = false;
			}

			for (NodeBase child = this.firstChild; null != child; child = child.nextSibling)
				child.GetRawText(sb, ref pendingLineBreak);

			if (!string.IsNullOrEmpty(this.FormattingPostfix))
				pendingLineBreak = true;
		}

		/// <summary>
		/// Appends the node as formatted text: its element with its attributes around its content.
		/// </summary>
		private void GetFormattedText(StringBuilder sb)
		{
			string elementName = this.XmlElementName;

			if (null == elementName)
			{
				this.GetNodeText(sb, false);

				for (NodeBase child = this.firstChild; null != child; child = child.nextSibling)
					child.GetFormattedText(sb);

				return;
			}

			sb.Append('<').Append(elementName);
			this.GetAttributes(sb);

			int contentStart = sb.Length;
			sb.Append('>');

			this.GetNodeText(sb, false);

			for (NodeBase child = this.firstChild; null != child; child = child.nextSibling)
				child.GetFormattedText(sb);

			if (sb.Length == contentStart + 1)
				sb.Insert(contentStart, '/');
			else
				sb.Append("</").Append(elementName).Append('>');
		}

		/// <summary>
		/// Appends the node's attributes, each with a leading space.
		/// </summary>
		public virtual void GetAttributes(StringBuilder sb)
		{
			if (null != this.title)
				Parser.AppendAttribute(true, sb, ATTRIBUTE_TITLE, Parser.EscapeText(this.title, true));

			StyleInfo style = this.StyleIfAllocated;
			if (null != style && !style.IsEmpty)
				style.GetAttributes(sb);
		}

		/// <summary>
		/// Reads one attribute; returns false when the node does not know it.
		/// </summary>
		public virtual bool ReadAttribute(ref AttributeNameValue nv)
		{
			switch (nv.NameLower)
			{
				case ATTRIBUTE_STYLE:
					this.style = StyleInfo.Parse(nv.ValueNonTrimmed, this.style);
					return true;
				case ATTRIBUTE_TITLE:
					this.title = Parser.UnescapeText(nv.ValueNonTrimmed, true);
					return true;
			}

			return false;
		}

		/// <summary>
		/// Reads all attributes of the element the reader is on. The reader is left on the last
		/// attribute.
		/// </summary>
		internal void ReadAttributes(XmlReader reader)
		{
			for (bool more = reader.MoveToFirstAttribute(); more; more = reader.MoveToNextAttribute())
			{
				AttributeNameValue nv = new AttributeNameValue(reader.Name, reader.Value);
				this.ReadAttribute(ref nv);
			}
		}

		#endregion // Text and XML

		#region Caret positions

		/// <summary>
		/// The caret positions the node has before its child nodes.
		/// </summary>
		internal virtual int PrefixCaretPositionCount
		{
			get { return 0; }
		}

		/// <summary>
		/// The caret positions the node has after its child nodes.
		/// </summary>
		internal virtual int PostfixCaretPositionCount
		{
			get { return 0; }
		}

		/// <summary>
		/// Removes the node-relative range from the node's prefix positions. The node is removed
		/// as a whole by the editor when the range covers it; a partial range changes nothing here.
		/// </summary>
		internal virtual void RemovePrefixCaretPositions(FormattedTextEditInfo.Range range)
		{
			this.ResetMeasurementCache(TextMeasureCacheCategory.All);
		}

		internal virtual void RemovePostfixCaretPositions(FormattedTextEditInfo.Range range)
		{
			this.ResetMeasurementCache(TextMeasureCacheCategory.All);
		}

		#endregion // Caret positions

		#region Mouse

		public virtual bool ShouldInvalidate(FormattedTextUIStateInfo info, UIElementInputType inputType)
		{
			return false;
		}

		public virtual bool HasMouseActionAt(FormattedTextUIStateInfo info, UIElement elem, MouseEventArgs eventArgs)
		{
			return false;
		}

		public virtual void OnClick(FormattedTextUIStateInfo info, UIElement elem, Point mousePos, MouseButtons mouseButton)
		{
		}

		public virtual void OnMouseDown(FormattedTextUIStateInfo info, UIElement elem, MouseEventArgs eventArgs)
		{
		}

		#endregion // Mouse

		#region Measurement cache

		internal virtual bool HasMeasurementCache
		{
			get { return false; }
		}

		internal void ResetMeasurementCache(TextMeasureCacheCategory textMeasureCacheCategories)
		{
			this.ResetMeasurementCacheHelper(textMeasureCacheCategories);
		}

		/// <summary>
		/// Drops the line items of the last layout; derived nodes drop their measurements too.
		/// </summary>
		internal virtual void ResetMeasurementCacheHelper(TextMeasureCacheCategory textMeasureCacheCategories)
		{
			if (null != this.lineItemCache)
				this.lineItemCache.Clear();

			this.replayLineItemCache = null;
		}

		internal bool HasLineItemCache
		{
			get { return null != this.lineItemCache; }
		}

		/// <summary>
		/// The line items of the node's last layout, with null entries at line ends.
		/// </summary>
		internal LineItemCache CachedLineItems
		{
			get
			{
				if (null == this.lineItemCache)
					this.lineItemCache = new LineItemCache();

				return this.lineItemCache;
			}
		}

		internal bool IsPositioningFromCache
		{
			get { return this.isPositioningFromCache; }
		}

		/// <summary>
		/// Repeats the line items of the last layout instead of measuring again. Only done when
		/// measuring (no elements are made), and only when the node starts at the same place of a
		/// line as the same width as last time. Returns false when the node must lay itself out.
		/// </summary>
		internal bool PositionSelfFromCache(ref PositionElementsInfo info)
		{
			LineItemCache replay = this.replayLineItemCache;
			this.replayLineItemCache = null;

			if (null == replay || 0 == replay.Count)
				return false;

			this.isPositioningFromCache = true;
			try
			{
				foreach (LineItem item in replay)
				{
					if (null == item)
						info.WrapLine(false);
					else
						info.AddLineItem(item, false);
				}
			}
			finally
			{
				this.isPositioningFromCache = false;
			}

			this.lineItemCache = replay;
			return true;
		}

		#endregion // Measurement cache

		#region Layout

		public virtual LineItem.LineItemOffsetType DefaultLineItemOffsetType
		{
			get { return LineItem.LineItemOffsetType.FromBottomBaseLine; }
		}

		/// <summary>
		/// Makes the element of a line or block item. A floating block gets a block element with
		/// its content laid out inside, at the origin; the float is moved into place afterwards.
		/// Other nodes without an element of their own leave it null.
		/// </summary>
		public virtual void CreateUIElement(ref PositionElementsInfo info, ItemBase item)
		{
			if (!(item is BlockItem) || null == info.ContainerElemInfo)
				return;

			BlockUIElement elem = info.ContainerElemInfo.CreateBlockElement(this);

			Rectangle rect = new Rectangle(Point.Empty, item.size);
			StyleInfo.AdjustForMargins(ref rect, this, false);
			elem.Rect = rect;

			Rectangle contentRect = rect;
			StyleInfo.MarginsInfo.Deflate(ref contentRect, this.PaddingResolved);
			this.AdjustForBorders(ref contentRect, false);

			PositionElementsInfo content = new PositionElementsInfo(info.Cache, elem);
			try
			{
				content.layoutRect = contentRect;
				content.percentageSize = contentRect.Size;
				content.calcSizeRect = new Rectangle(contentRect.Location, Size.Empty);
				content.InitializeFirstLine();
				content.CurrNode = this;

				for (NodeBase child = this.firstChild; null != child; child = child.nextSibling)
				{
					child.Position(ref content);
					content.CurrNode = this;
				}

				content.FinishCurrentLine();
				content.PositionPendingFloatingObjects();
			}
			finally
			{
				content.Dispose();
			}

			item.Elem = elem;
		}

		public virtual void CleanUpLineItem(LineItem item)
		{
		}

		/// <summary>
		/// Returns the item without its trailing spaces, or null when nothing else is left.
		/// </summary>
		public virtual LineItem TrimTrailingSpaces(ref PositionElementsInfo info, LineItem item)
		{
			return item.IsSpace ? null : item;
		}

		/// <summary>
		/// Splits the item at its last break point; a node that can't be split keeps it whole.
		/// </summary>
		public virtual void SplitFromLastBreakPoint(ref PositionElementsInfo info, LineItem item, out LineItem item1, out LineItem item2)
		{
			item1 = item;
			item2 = null;
		}

		protected virtual void PrePosition(ref PositionElementsInfo info)
		{
		}

		protected virtual void PositionSelf(ref PositionElementsInfo info)
		{
		}

		protected virtual void PositionChildNodes(ref PositionElementsInfo info)
		{
			for (NodeBase child = this.firstChild; null != child; child = child.nextSibling)
			{
				child.Position(ref info);
				info.CurrNode = this;
			}
		}

		/// <summary>
		/// Lays the node and its child nodes out at the current position.
		/// </summary>
		private void Position(ref PositionElementsInfo info)
		{
			if (this.IsFloating)
				this.PositionFloating(ref info);
			else
				this.PositionInFlow(ref info);
		}

		/// <summary>
		/// Whether the node is taken out of the lines and floated to the left or right: images
		/// and blocks whose style says so.
		/// </summary>
		private bool IsFloating
		{
			get
			{
				if (!(this is NodeImage || this is NodeBlock) || this is NodeRoot || null == this.parent)
					return false;

				StyleInfo style = this.StyleIfAllocated;
				return null != style && (FloatType.Left == style.FloatType || FloatType.Right == style.FloatType);
			}
		}

		/// <summary>
		/// Measures the node on its own, as wide as its content within the line's width, and hands
		/// it to the layout as a floating item.
		/// </summary>
		private void PositionFloating(ref PositionElementsInfo info)
		{
			Size size;
			PositionElementsInfo measure = new PositionElementsInfo(info.Cache, null);
			measure.CalcSizeOnly = true;
			try
			{
				Rectangle layoutRect = new Rectangle(0, 0, Math.Max(0, info.currLineInfo.LayoutAreaWidth), 0);
				measure.layoutRect = layoutRect;
				measure.percentageSize = info.percentageSize;
				measure.calcSizeRect = Rectangle.Empty;
				measure.InitializeFirstLine();

				this.PositionInFlow(ref measure);

				measure.FinishCurrentLine();
				measure.PositionPendingFloatingObjects();
				size = measure.calcSizeRect.Size;
			}
			finally
			{
				measure.Dispose();
			}

			info.AddFloatingItem(new BlockItem(this, size, null));
		}

		private void PositionInFlow(ref PositionElementsInfo info)
		{
			NodeBase prevNode = info.CurrNode;
			info.CurrNode = this;

			this.PrePosition(ref info);

			LineItemCacheKey key = new LineItemCacheKey(ref info);
			bool canReplay = info.CalcSizeOnly && !info.HasFloatingObjects
				&& null != this.lineItemCache && this.lineItemCache.Count > 0
				&& key.Equals(this.lineItemCacheKey);

			this.replayLineItemCache = canReplay ? this.lineItemCache : null;
			this.lineItemCache = null;
			this.lineItemCacheKey = key;

			this.PositionSelf(ref info);

			this.replayLineItemCache = null;

			this.PositionChildNodes(ref info);

			info.CurrNode = prevNode;
		}

		/// <summary>
		/// Lays the tree out and makes its elements under containerElem. Returns whether all of the
		/// content fits in layoutRect; idealSize receives the size the content needs.
		/// </summary>
		internal bool PositionElements(IFormattedLinkLabelOwner owner, UIElement containerElem, Rectangle layoutRect, bool setElemRectToIdealSize, out Size idealSize)
		{
			if (setElemRectToIdealSize)
				layoutRect.Height = 0;

			using (PositionElementsCache cache = new PositionElementsCache(owner, containerElem))
			{
				PositionElementsInfo info = new PositionElementsInfo(cache, containerElem);
				try
				{
					idealSize = this.LayOut(ref info, layoutRect);
				}
				finally
				{
					info.Dispose();
				}
			}

			return (0 == layoutRect.Width || idealSize.Width <= layoutRect.Width)
				&& (0 == layoutRect.Height || idealSize.Height <= layoutRect.Height);
		}

		/// <summary>
		/// Measures the tree; widthConstraint is the width the text wraps at.
		/// </summary>
		internal Size CalcSize(IFormattedLinkLabelOwner owner, Graphics graphics, int widthConstraint)
		{
			using (PositionElementsCache cache = new PositionElementsCache(owner, graphics))
			{
				PositionElementsInfo info = new PositionElementsInfo(cache, null);
				info.CalcSizeOnly = true;
				try
				{
					return this.LayOut(ref info, new Rectangle(0, 0, Math.Max(0, widthConstraint), 0));
				}
				finally
				{
					info.Dispose();
				}
			}
		}

		private Size LayOut(ref PositionElementsInfo info, Rectangle layoutRect)
		{
			info.layoutRect = layoutRect;
			info.percentageSize = layoutRect.Size;
			info.calcSizeRect = new Rectangle(layoutRect.Location, Size.Empty);
			info.InitializeFirstLine();

			this.Position(ref info);

			info.FinishCurrentLine();
			info.PositionPendingFloatingObjects();

			return info.calcSizeRect.Size;
		}

		#endregion // Layout
	}
}
