using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Shared;
namespace Infragistics.Win.FormattedLinkLabel
{
	/// <summary>
	/// Used for storing UI state information in the FormattedTextUIElement. 
	/// This is passed to the various nodes by the FormattedTextUIElement.
	/// </summary>
	internal class FormattedTextUIStateInfo
	{
		private UIElement lastElemUnderMouse = null;
		private NodeBase lastNodeUnderMouse = null;
		private FormattedTextUIElement formattedTextElem;
		private IFormattedLinkLabelOwner owner;
		private NodeBase mouseDownNode = null;

		// Cache the string format that we apply to the text node and avoid looking
		// at the text appearance settings for every row.
		//
		private HAlign cachedStringFormat_hAlign;
		private StringFormat cachedStringFormat = null;
		private MouseButtons lastMouseDown_MouseButton;


		internal FormattedTextUIStateInfo( FormattedTextUIElement formattedTextElem )
		{
			if ( null == formattedTextElem )
				throw new ArgumentNullException();

			this.formattedTextElem = formattedTextElem;
			this.owner = this.formattedTextElem.LinkLabelOwner;
		}

		// Cache a string format that we apply to a node text.
		//
		internal StringFormat GetCachedStringFormat( ref UIElementDrawParams drawParams )
		{
			HAlign hAlign = drawParams.AppearanceData.TextHAlign;
			if ( HAlign.Default == hAlign )
				hAlign = HAlign.Left;

			// The format is rebuilt only when the alignment changes, and the old one is disposed
			// so one StringFormat at most is held. Default counts as Left, so switching between
			// them does not rebuild it.
			if ( null == this.cachedStringFormat || this.cachedStringFormat_hAlign != hAlign )
			{
				if ( null != this.cachedStringFormat )
					this.cachedStringFormat.Dispose( );

				this.cachedStringFormat = PositionElementsCache.CreateStringFormat( true );
				this.cachedStringFormat_hAlign = hAlign;

				if ( HAlign.Left != hAlign )
				{
					StringAlignment alignment = StringAlignment.Near;

					if ( HAlign.Right == hAlign )
						alignment = StringAlignment.Far;
					else if ( HAlign.Center == hAlign )
						alignment = StringAlignment.Center;

					this.cachedStringFormat.Alignment = alignment;
				}
			}

			return this.cachedStringFormat;
		}

		// Pass through to the FormattedTextUIElement object.
		//
		internal void InitializeTextSmoothingMode( NodeText n )
		{
			this.formattedTextElem.InitializeTextSmoothingMode( n );
		}

		internal void ClearCache( Graphics g )
		{
			if ( null != this.cachedStringFormat )
			{
				this.cachedStringFormat.Dispose( );
				this.cachedStringFormat = null;
			}
		}

		internal IFormattedLinkLabelOwner Owner
		{
			get { return this.owner; }
		}

		internal bool IsNodeHotTracked( NodeBase node )
		{
			return null != this.lastNodeUnderMouse && node.IsAncestorOf( this.lastNodeUnderMouse );
		}

		internal bool IsMouseDownOnNode( NodeBase node )
		{
			bool ret = null != this.mouseDownNode && node.IsAncestorOf( this.mouseDownNode );
			// A pressed node with no mouse button held means the mouse-up never arrived, so the
			// pressed look is cleared here and reported as not pressed.
			if ( ret && 0 == Control.MouseButtons )
			{
				// mouse up missed (perhaps when the app was minimized) so invalidate.
				//
				ret = false;
				this.InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );
				this.mouseDownNode = null;
			}

			return ret;
		}

		internal static NodeBase GetNode( UIElement elem )
		{
			if ( null == elem )
				return null;

			return (NodeBase)elem.GetContext( typeof( NodeBase ), true );
		}

		internal static NodeBase GetAncestorNode( UIElement elem, Type nodeType )
		{
            NodeBase node = GetNode( elem );
			if ( null == node )
				return null;

			return node.GetAncestor( nodeType );
		}

		internal void SyncElemUnderMouse( UIElement newElemUnderMouse )
		{
			// if the last UIElement under the mouse is the same then...don't do anything.
			//
			if ( this.lastElemUnderMouse == newElemUnderMouse )
				return;

			this.lastElemUnderMouse = newElemUnderMouse;

			NodeBase node = GetNode( newElemUnderMouse );

			// there could be more than one element for a node so there is a check above before we get here.
			//
			if ( this.lastNodeUnderMouse == node )
				return;

			// Nodes at or above the common ancestor stay under the mouse, so they get neither
			// leave nor enter and are not repainted.
			NodeBase ceiling = NodeBase.GetCommonAncestor( node, this.lastNodeUnderMouse );

			// we want to notify only the nodes we're leaving that they are leaving
			// and the nodes we're entering that they are entering. (in the preceding order);
			//
			this.OnNodeEnterLeaveHelper( ceiling, this.lastNodeUnderMouse, false );

			this.lastNodeUnderMouse = node;

			// Leave runs before lastNodeUnderMouse moves to the new node and enter runs after, so
			// hot-tracking checks made during each pass see the matching node.
			this.OnNodeEnterLeaveHelper( ceiling, node, true );

			this.lastNodeUnderMouse = node;
		}

		private void OnNodeEnterLeaveHelper( NodeBase ceiling, NodeBase node, bool enter )
		{
			if ( ceiling != node && null != node )
			{
				// if we are leaving a node then call the leave first before walking up
				// the hierarchy. without this esthetically, the highest node would get
				// deactivated first while the more immediate hierarchy is still active.
				//
				if ( !enter )
					this.OnNodeEnterLeave( node, true );

				// Recursion stops at the ceiling or at a null parent. Leave is handled innermost
				// first on the way up and enter is handled outermost first on the way back down.
				this.OnNodeEnterLeaveHelper( ceiling, node.Parent, enter );

				// if we are entering a node then call the node first after walking up
				// the tree. since we started from the bottom..this ensures that the
				// ancestor nodes will be activated before this node.
				//
				if ( enter )
					this.OnNodeEnterLeave( node, false );
			}
		}

		internal void OnNodeEnterLeave( NodeBase node, bool enter )
		{
			Debug.Assert( null != node );

			if ( node.ShouldInvalidate( this, UIElementInputType.MouseEnterLeave ) )
				this.InvalidateDescendants( node, true );
		}

		internal void InvalidateDescendants( NodeBase node )
		{
			this.InvalidateDescendants( node, false );
		}

		internal void InvalidateDescendants( NodeBase node, bool dirtyElem )
		{
			this.InvalidateDescendants( node, this.formattedTextElem, dirtyElem );
		}

		internal void InvalidateDescendants( NodeBase node, UIElement elem, bool dirtyElem )
		{
			NodeBase firstNode = GetNode( elem );

			// Stops at the first element whose node lies under the given node. Its children get no
			// separate call because dirtying or invalidating this element covers them.
			if ( null != firstNode && firstNode.IsDescendantOf( node ) )
			{
				if ( dirtyElem )
					elem.DirtyChildElements( );
				else
					elem.Invalidate( );
			}
			else if ( elem.HasChildElements )
			{
				foreach ( UIElement childElem in elem.ChildElements )
					this.InvalidateDescendants( node, childElem, dirtyElem );
			}
		}

		internal Point GetCurrMousePos( )
		{
			Control ctl = this.formattedTextElem.Control;

			Point pt = Control.MousePosition;

			// Without a control the screen position is returned unconverted.
			if ( null == ctl )
				return pt;

			return ctl.PointToClient( pt );
		}

		internal void OnElementClicked( UIElement elem, Point mousePos )
		{
			FormattedTextEditInfo editInfo = this.EditInfo;

			// In edit mode a plain click follows a link only once per processNextLinkClick, which
			// is reset here. Ctrl+click always goes through.
			if ( null != editInfo && !IsControlKeyDown )
			{
				if ( !editInfo.processNextLinkClick )
					return;

				editInfo.processNextLinkClick = false;
			}
			
			NodeBase node = GetNode( elem );
			if ( null != node )
				node.OnClick( this, elem, mousePos, this.lastMouseDown_MouseButton );
		}

		internal void OnElementDoubleClicked( UIElement elem, Point mousePos )
		{
			FormattedTextEditInfo editInfo = this.EditInfo;

			if ( null != editInfo && !IsControlKeyDown )
				editInfo.OnDoubleClick( elem, mousePos, this.lastMouseDown_MouseButton );
		}

		private void InvalidateAncestors( NodeBase node, UIElementInputType inputType )
		{
			// Starts at the node itself, so even if no ancestor asks for invalidation the starting
			// node's elements are still repainted.
			NodeBase highestInvalidNode = node;

			// Walks to the root and keeps the highest node that asks for invalidation. Repainting
			// that node's descendants covers every lower node that changed.
			while ( null != node )
			{
				if ( node.ShouldInvalidate( this, inputType ) )
					highestInvalidNode = node;

				node = node.Parent;
			}

			if ( null != highestInvalidNode )
				this.InvalidateDescendants( highestInvalidNode );
		}

		internal void OnElementMouseDown( UIElement elem, MouseEventArgs eventArgs, out bool captureMouse, bool dontStartDragOperation )
		{
			// save this in case the element is clicked.
			//
			this.lastMouseDown_MouseButton = eventArgs.Button;
			
			captureMouse = false;
			Point mousePos = new Point( eventArgs.X, eventArgs.Y );

			FormattedTextEditInfo editInfo = this.EditInfo;
			if ( null != editInfo )
			{
				// ctrl-click clears the edit info...so dont start a drag op.
				//
				if ( !IsControlKeyDown && MouseButtons.Left == eventArgs.Button && ! dontStartDragOperation )
				{
					editInfo.OnDragStart( mousePos );

					// Capture is requested only when a drag actually started.
					captureMouse = editInfo.IsDragging;
					return;
				}
				else
					editInfo.OnDragCancel( );
			}

			NodeBase node = GetNode( elem );

			// The previously pressed node is repainted before being replaced so it does not stay
			// drawn as pressed.
			if ( null != this.mouseDownNode )
				this.InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );

			this.mouseDownNode = node;

			if ( null != this.mouseDownNode )
			{
				this.InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );

				this.mouseDownNode.OnMouseDown( this, elem, eventArgs );
			}
		}

		internal void OnMouseMove( UIElement elemUnderMouse, MouseEventArgs e )
		{
			Point mousePos = new Point( e.X, e.Y );
			this.SyncElemUnderMouse( elemUnderMouse );

			if ( null != this.EditInfo && this.EditInfo.IsDragging )
			{
				this.EditInfo.OnDragMove( mousePos );
				return;
			}
		}

		internal void OnElementMouseUp( UIElement elemUnderMouse, MouseEventArgs eventArgs )
		{
			Point mousePos = new Point( eventArgs.X, eventArgs.Y );
			FormattedTextEditInfo editInfo = this.EditInfo;

			// A drag ends on release without a pressed-node update or a context menu.
			if ( null != editInfo && editInfo.IsDragging )
			{
				editInfo.OnDragEnd( mousePos );
				return;
			}

			if ( null != this.mouseDownNode )
				this.InvalidateAncestors( this.mouseDownNode, UIElementInputType.MouseDownUp );

			this.mouseDownNode = null;

			// The context menu opens on right-button release and only in edit mode.
			if ( null != editInfo && MouseButtons.Right == eventArgs.Button )
				editInfo.ShowContextMenu( mousePos );
		}

		internal bool AreLinksUIActive( bool checkCtrlKey )
		{
			if ( !this.owner.AreLinksSupported || !this.owner.IsEnabled)
				return false;

			// In edit mode links only respond with Ctrl held, and only when the caller asks for
			// the Ctrl check. Otherwise they are inactive.
			if ( this.IsInEditMode )
				if ( !checkCtrlKey || !FormattedTextUIStateInfo.IsControlKeyDown )
					return false;

			return true;
		}

		internal FormattedTextEditInfo EditInfo
		{
			get
			{
				// Edit info exists only when this element sits inside a
				// FormattedLinkEmbeddableUIElement. The lookup runs on every access.
				FormattedLinkEmbeddableUIElement fltElem = (FormattedLinkEmbeddableUIElement)
					this.formattedTextElem.GetAncestor( typeof( FormattedLinkEmbeddableUIElement ) );

				return null == fltElem ? null : fltElem.EditInfo;
			}
		}

		internal bool IsInEditMode
		{
			get { return null != this.EditInfo; }
		}

		internal static bool IsControlKeyDown
		{
			get { return 0 != ( Keys.Control & Control.ModifierKeys ); }
		}

		// Pass through to the FormattedTextUIElement object.
		//
		internal bool UseForeColorWhenDisabled
		{
			get { return this.formattedTextElem.UseForeColorWhenDisabled; }
		}
	}
}
