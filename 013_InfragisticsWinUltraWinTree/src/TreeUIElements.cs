using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTreeUIElement

	/// <summary>
	/// The main element of an <see cref="UltraTree"/>: it lays out one
	/// <see cref="TreeNodeUIElement"/> per node in view, from the top node down, and routes
	/// mouse presses on them to the tree.
	/// </summary>
	public class UltraTreeUIElement : ControlUIElementBase
	{
		private UltraTree tree;

		/// <summary>Initializes the element for the given tree.</summary>
		public UltraTreeUIElement( UltraTree tree ) : base( tree, tree )
		{
			this.tree = tree;
		}

		/// <summary>The tree's border style.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.tree.BorderStyleResolved; }
		}

		/// <summary>Resolves the tree's appearance, then a window background.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.tree.HasAppearance )
				AppearanceData.MergeAppearance( ref appearance, this.tree.Appearance.Data, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
			{
				appearance.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>Places the elements of the nodes in view.</summary>
		protected override void PositionChildElements()
		{
			ArrayList oldElements = null != this.childElementsCollection ? new ArrayList( (ArrayList)this.childElementsCollection ) : new ArrayList();
			this.ChildElements.Clear();

			Rectangle area = this.RectInsideBorders;
			int itemHeight = this.tree.ItemHeightResolved;
			VisibleNodesManager visible = this.tree.VisibleNodesManager;

			// A vertical scrollbar shows when the nodes in view don't fit, unless scrollbars are hidden.
			ScrollbarControl scrollbars = this.tree.ScrollbarControl;
			bool needsScrollbar = this.tree.Scrollable != Scrollbar.Hide && ( this.tree.Scrollable == Scrollbar.Show || visible.Count * itemHeight > area.Height );
			ScrollBarInfo verticalScroll = scrollbars.VerticalScroll;
			scrollbars.ShowVerticalScroll( needsScrollbar );
			if ( !needsScrollbar )
				this.tree.SetTopNodeInternal( null );

			UltraTreeNode top = this.tree.TopNode;
			int index = null != top ? visible.IndexOf( top ) : 0;
			if ( needsScrollbar )
			{
				// The top node can't scroll past the last page.
				int maxTop = Math.Max( 0, visible.Count - Math.Max( 1, area.Height / itemHeight ) );
				if ( index > maxTop )
				{
					index = maxTop;
					this.tree.SetTopNodeInternal( visible[index] );
				}

				scrollbars.RecalcVScroll();
				scrollbars.VScrollPosition = index;
				Rectangle scrollRect = scrollbars.VScrollRect;
				ScrollBarUIElement scrollElement = null;
				foreach ( UIElement old in oldElements )
				{
					scrollElement = old as ScrollBarUIElement;
					if ( null != scrollElement )
						break;
				}

				if ( null == scrollElement )
					scrollElement = new ScrollBarUIElement( this, verticalScroll );

				scrollElement.Rect = scrollRect;
				this.ChildElements.Add( scrollElement );
				area.Width -= scrollRect.Width;
			}

			int y = area.Top;

			for ( ; index >= 0 && index < visible.Count && y < area.Bottom; index++ )
			{
				UltraTreeNode node = visible[index];
				TreeNodeUIElement element = null;
				foreach ( UIElement old in oldElements )
				{
					TreeNodeUIElement candidate = old as TreeNodeUIElement;
					if ( null != candidate && candidate.Node == node )
					{
						element = candidate;
						break;
					}
				}

				if ( null == element )
					element = new TreeNodeUIElement( this, node );

				element.Rect = new Rectangle( area.Left, y, area.Width, itemHeight );
				this.ChildElements.Add( element );
				y += itemHeight;
			}
		}

		/// <summary>
		/// A press on a node's expansion indicator expands or collapses the node; a press
		/// elsewhere on a node activates and selects it.
		/// </summary>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			UIElement element = this.ElementFromPoint( new Point( msgInfo.X, msgInfo.Y ) );
			TreeNodeUIElement nodeElement = null != element ? (TreeNodeUIElement)element.GetAncestor( typeof( TreeNodeUIElement ) ) ?? element as TreeNodeUIElement : null;
			if ( null == nodeElement )
				return base.OnPreMouseDown( ref msgInfo );

			UltraTreeNode node = nodeElement.Node;
			if ( element is ExpansionIndicatorUIElement )
			{
				if ( msgInfo.Buttons == MouseButtons.Left )
					node.Toggle();

				return true;
			}

			this.tree.OnNodeMouseDown( node, msgInfo.Buttons );
			return base.OnPreMouseDown( ref msgInfo );
		}
	}

	#endregion //UltraTreeUIElement

	#region TreeNodeUIElement

	/// <summary>
	/// The element of one node: the area before it (connector lines and expansion indicator), its
	/// check box when its style has one, and its text.
	/// </summary>
	public class TreeNodeUIElement : UIElement
	{
		/// <summary>Initializes the element for the given node.</summary>
		public TreeNodeUIElement( UIElement parent, UltraTreeNode node ) : base( parent )
		{
			this.PrimaryContext = node;
		}

		/// <summary>The node the element shows.</summary>
		public UltraTreeNode Node
		{
			get { return (UltraTreeNode)this.PrimaryContext; }
		}

		/// <summary>The node, for selection.</summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.Node; }
		}

		/// <summary>Places the pre-node area, the check box, the left images and the text area.</summary>
		protected override void PositionChildElements()
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = node.Control;
			ArrayList oldElements = null != this.childElementsCollection ? (ArrayList)this.childElementsCollection : new ArrayList();

			PreNodeAreaUIElement preNode = (PreNodeAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( PreNodeAreaUIElement ), true ) ?? new PreNodeAreaUIElement( this );
			NodeCheckBoxUIElement checkBox = (NodeCheckBoxUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NodeCheckBoxUIElement ), true );
			NodeSelectableAreaUIElement textArea = (NodeSelectableAreaUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NodeSelectableAreaUIElement ), true ) ?? new NodeSelectableAreaUIElement( this );
			this.ChildElements.Clear();

			Rectangle rect = this.Rect;
			int indent = null != tree ? tree.IndentResolved : 19;
			int levels = node.Level + ( null == tree || tree.ShowRootLines ? 1 : 0 );
			int x = rect.Left + indent * levels;

			if ( levels > 0 )
			{
				preNode.Rect = new Rectangle( x - indent, rect.Top, indent, rect.Height );
				this.ChildElements.Add( preNode );

				// The indicator keeps its own open flag, which only its mouse press flips: a press
				// brings it in line with the node when they differ.
				preNode.VerifyChildElements( false );
				foreach ( UIElement child in preNode.ChildElements )
				{
					ExpansionIndicatorUIElement indicator = child as ExpansionIndicatorUIElement;
					if ( null != indicator && indicator.IsOpen != node.Expanded )
					{
						UIElement capture = null;
						indicator.OnMouseDown( new MouseEventArgs( MouseButtons.Left, 1, 0, 0, 0 ), false, ref capture );
					}
				}
			}

			NodeStyle style = node.NodeStyleResolved;
			if ( style == NodeStyle.CheckBox || style == NodeStyle.CheckBoxTriState )
			{
				if ( null == checkBox )
					checkBox = new NodeCheckBoxUIElement( this );

				checkBox.InitializeState( style == NodeStyle.CheckBoxTriState, node.CheckedState );
				checkBox.Enabled = node.Enabled;
				checkBox.Rect = new Rectangle( x, rect.Top, 16, rect.Height );
				this.ChildElements.Add( checkBox );
				x += 18;
			}

			Size imageSize = null != tree ? tree.LeftImagesSize : new Size( 16, 16 );
			foreach ( Image image in node.LeftImages )
			{
				ImageUIElement imageElement = new ImageUIElement( this, image );
				imageElement.Rect = new Rectangle( x, rect.Top + ( rect.Height - imageSize.Height ) / 2, imageSize.Width, imageSize.Height );
				this.ChildElements.Add( imageElement );
				x += imageSize.Width + 2;
			}

			int right = rect.Right;
			if ( null == tree || !tree.FullRowSelect )
				right = Math.Min( right, x + TextRenderer.MeasureText( node.Text, null != tree ? tree.Font : Control.DefaultFont ).Width + 4 );

			textArea.Rect = new Rectangle( x, rect.Top, Math.Max( 0, right - x ), rect.Height );
			this.ChildElements.Add( textArea );
		}

		/// <summary>A double click does the node's NodeDoubleClickAction.</summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = node.Control;
			if ( null != tree )
				tree.OnNodeDoubleClick( node );
		}
	}

	#endregion //TreeNodeUIElement

	#region NodeCheckBoxUIElement

	/// <summary>The check box of a node whose style is CheckBox or CheckBoxTriState.</summary>
	public class NodeCheckBoxUIElement : CheckBoxUIElement
	{
		/// <summary>Initializes the check box for the node of its parent element.</summary>
		public NodeCheckBoxUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The node whose check state the box shows.</summary>
		public UltraTreeNode Node
		{
			get { return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) ); }
		}

		/// <summary>
		/// Hands the clicked state to the node. When BeforeCheck cancels it, the box goes back to
		/// the node's state.
		/// </summary>
		protected override void OnCheckStateChange()
		{
			UltraTreeNode node = this.Node;
			if ( null != node )
			{
				node.CheckedState = this.CheckState;
				if ( node.CheckedState != this.CheckState )
					this.InitializeState( this.ThreeState, node.CheckedState );
			}

			base.OnCheckStateChange();
		}
	}

	#endregion //NodeCheckBoxUIElement

	#region NodeSelectableAreaUIElement

	/// <summary>The text of a node, drawn highlighted when the node is selected.</summary>
	public class NodeSelectableAreaUIElement : UIElement
	{
		/// <summary>Initializes the text area for the node of its parent element.</summary>
		public NodeSelectableAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The node whose text shows.</summary>
		public UltraTreeNode Node
		{
			get { return (UltraTreeNode)this.GetContext( typeof( UltraTreeNode ) ); }
		}

		/// <summary>The node, for selection.</summary>
		public override ISelectableItem SelectableItem
		{
			get { return this.Node; }
		}

		/// <summary>Places the text.</summary>
		protected override void PositionChildElements()
		{
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( null != this.childElementsCollection ? (ArrayList)this.childElementsCollection : new ArrayList(), typeof( TextUIElement ), true );
			this.ChildElements.Clear();

			if ( null == text )
				text = new TextUIElement( this, this.Node.Text );
			else
				text.Text = this.Node.Text;

			text.Rect = new Rectangle( this.Rect.Left + 2, this.Rect.Top, Math.Max( 0, this.Rect.Width - 4 ), this.Rect.Height );
			this.ChildElements.Add( text );
		}

		/// <summary>A selected node shows in the highlight colours, unless the tree hides the selection while it lacks the focus.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraTreeNode node = this.Node;
			UltraTree tree = null != node ? node.Control : null;
			if ( null != tree && node.Selected && ( tree.Focused || !tree.HideSelection ) )
			{
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				{
					appearance.BackColor = SystemColors.Highlight;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				{
					appearance.ForeColor = SystemColors.HighlightText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}

	#endregion //NodeSelectableAreaUIElement

	#region UltraTreeNodeCellUIElement

	/// <summary>
	/// The element of a node's cell. The tree clears the hot-tracked cell element when it is
	/// disposed.
	/// </summary>
	public class UltraTreeNodeCellUIElement : UIElement
	{
		internal static UIElement hotTrackingElement;

		/// <summary>Initializes the element.</summary>
		public UltraTreeNodeCellUIElement( UIElement parent ) : base( parent )
		{
		}
	}

	#endregion //UltraTreeNodeCellUIElement
}
