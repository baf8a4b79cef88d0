using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// UIElement for the inner item area of a group. Parent is ItemAreaMiddleUIElement.
    /// </summary>
    public class ItemAreaInnerUIElement : UIElement
    {
		/// <summary>
		/// Height in pixels of the drop highlight strip; Previous and Next center it on an item
		/// edge using half of it (9 / 2 = 4 in integer division).
		/// </summary>
		internal static readonly int DROP_HIGHLIGHT_HEIGHT = 9;

        #region Constructor

        /// <summary>
        /// Constructor. Creates a new instance of the ItemAreaInnerUIElement class.
        /// </summary>
		/// <param name="parent">The parent UIElement (ItemAreaMiddleUIElement).</param>
		public ItemAreaInnerUIElement( UIElement parent ) : base( parent )
        {
        }
        #endregion

        #region ClipChildren

		/// <summary>
		/// Gets a value indicating whether this element clips its children.
		/// </summary>
		/// <returns>True to clip children.</returns>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
		#endregion
		
		#region SubClassed Methods

		#region DrawBackColor
		/// <summary>
		/// Draws the back color.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The entire background (back color and image background) are drawn by the parent UIElement,
			// do not draw it again.
		}
		#endregion

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// The entire background (back color and image background) are drawn by the parent UIElement,
			// do not draw it again.
		}
		#endregion

		#region OnMouseUp

		/// <summary>
		/// Called when the mouse button is up.
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains information about the mouse event.</param>
		/// <returns>Returns true if the event was consumed.</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// Bitwise test, so a release that includes the right button counts even if other
			// buttons are reported. No menu is shown at design time.
			if ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right &&
				this.ExplorerBar != null && !this.ExplorerBar.IsDesignMode )
			{
				this.ExplorerBar.ShowGroupItemAreaContextMenu( this.Group );
				return true;
			}

			// Every other button, and right clicks at design time or without a control, go to the
			// base handling.
			return base.OnMouseUp( e );
		}
		#endregion

		#endregion //SubClassed Methods

		#region Internal Properties

		#region ExplorerBar

		/// <summary>
		/// Returns a reference to the associated ExplorerBar control
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				// Returns null when the element has no group context or the group is not attached
				// to a control, so callers that use this must handle null.
				if ( null == this.Group || null == this.Group.ExplorerBar )
					return null;

				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}
		#endregion ExplorerBar
		#region Group

		internal UltraExplorerBarGroup Group
		{
			get
			{
				// Walks up the element chain for the group context; the true argument lets the
				// search reach parents.
				return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true );
			}
		}
		#endregion Group

		#region ItemVScrollOffset

		internal int ItemVScrollOffset
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				// This value is not used by the getter.
				bool navPaneCollapsed = explorerBar.IsNavigationPaneCollapsed;

				int offset = 0;
				// Sums the heights of the rows scrolled out of view above the first visible row.
				// Example: rows of 20, 24 and 20 with scroll position 2 give 44 plus the icon
				// spacing.
				int itemScrollPosition = this.Group.ItemScrollPosition;

				ArrayList heights = this.Group.VisibleItemsManager.RowHeights;
				for ( int i = 0; i < itemScrollPosition; i++ )
				{
					// A scroll position past the known rows returns the partial sum at once,
					// without the trailing spacing.
					if ( i >= heights.Count )
						return offset;

					int height = (int)heights[i];
					offset += height;
				}

				// The spacing is added even when the scroll position is 0, so the offset is never
				// below it.
				offset += UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;
				return offset;
			}
		}

		#endregion ItemVScrollOffset

		#endregion //Internal Properties

		#region Protected Methods

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
        {
			UIElementsCollection elements = this.ChildElements;
			// Detaches the old children so they can be reused by extraction below; anything not
			// extracted and re-added is dropped.
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

			UltraExplorerBar explorerBar = this.ExplorerBar;
			UltraExplorerBarGroup group = this.Group;
			bool navPaneCollapsed = explorerBar != null && explorerBar.IsNavigationPaneCollapsed;

			if ( group.IsControlContainer )
			{
				Rectangle rectInsideBorders = this.DrawingRectInsideBorders;

				// A zero-sized area hides the container control rather than giving it an empty
				// size.
				if ( rectInsideBorders.Size.Height == 0 || rectInsideBorders.Size.Width == 0 )
				{
					group.SetContainerControlVisibleStatus( false );
				}
				else
				{
					// Do not show container controls when an animation is in progress
					// in styles other than the explorer bar style.
					if ( ! explorerBar.IsExplorerBarStyle && 
						( explorerBar.IsAnimationActive ||  explorerBar.IsAnimationPending ) )
					{
						// Do not show the containers during animations.
						group.SetContainerControlVisibleStatus( false );
					}
					else
					{
						group.SetContainerControlVisibleStatus( true );

						// Set while moving and sizing the container so the group can ignore the
						// resize events this causes; the finally resets it even on the early
						// return.
						group.IgnoreContainerControlResize = true;
						try
						{
							// Resizing the container while an explorer bar animation is about to
							// start is expensive, so leave it until the animation is done.
							if ( explorerBar.IsAnimationPending && explorerBar.IsExplorerBarStyle )
								return;

							// Only assigns when the value differs, which avoids extra layout work
							// on the hosted control.
							if ( group.Container.Location != rectInsideBorders.Location )
								group.Container.Location = rectInsideBorders.Location;

							if ( group.Container.Size != rectInsideBorders.Size )
							{
								// Do not resize the container of the group that is being animated.
								if ( ! explorerBar.IsAnimationActive || group != explorerBar.AnimationGroup )
									group.Container.Size = rectInsideBorders.Size;
							}
						}
						finally
						{
							group.IgnoreContainerControlResize = false;
						}
					}
				}
			}
			else
			{
				group.VerifyContainerControl( );
				// Layout is skipped entirely while this group runs an explorer bar expand or
				// collapse, so children stay as last placed.
				if ( explorerBar.AnimationGroup == group && ! explorerBar.IsAnimationPending && 
					( explorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse || explorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand ) )
				{
					// we don't want to reposition ui elements or items while group is animating to get better performance
					return;
				}

				// Styles with scrollable groups place items by their virtual rects alone; the
				// other styles shift items up by the scrolled-away height.
				int offset = explorerBar.CurrentStyleSupportsScrollableGroups ? 0 : this.ItemVScrollOffset;

				ItemUIElement itemElem = null;

				foreach ( UltraExplorerBarItem item in group.VisibleItemsManager.VisibleItems )
				{
					if ( explorerBar.IsExplorerBarStyle || explorerBar.IsVisualStudio2005ToolboxStyle )
					{
						// Skip items above the top and stop at the first item below the bottom.
						if ( rect.Top + item.VirtualRect.Bottom < 0 )
							continue;

						// Items are assumed ordered top to bottom, so the first one past the
						// control height ends the loop.
						if ( rect.Top + item.VirtualRect.Top > explorerBar.Height )
							break;
					}
					else
					{
						// Rows scrolled away above are skipped.
						if ( item.VirtualRow < group.ItemScrollPosition )
							continue;

						int extraHeight = 0;
						// Counts the height of rows between the scroll position and the row before
						// this item; the loop stops once that passes the visible height.
						for ( int i = group.ItemScrollPosition; i < item.VirtualRow - 1; i++ )
							extraHeight += (int)group.VisibleItemsManager.RowHeights[i];

						if ( extraHeight > rect.Height )
							break;
					}

					SeparatorUIElement separatorElem = null;
					ItemUIElement      itemElemBase = null;

					if ( item.SettingsResolved.Style == ItemStyle.Separator )
					{
						// Reuses an old separator element when one is left, else creates one, so
						// elements are recycled rather than rebuilt on every layout.
						separatorElem = ItemAreaInnerUIElement.ExtractExistingElement( elements,
							typeof( SeparatorUIElement ), true ) as SeparatorUIElement;

						if ( separatorElem == null )
							separatorElem = new SeparatorUIElement( this, item );
						else
							separatorElem.InitializeElement( item );
					}
					else
					{
						itemElemBase = ItemAreaInnerUIElement.ExtractExistingElement( elements,
							typeof( ItemUIElement ), true ) as ItemUIElement;

						if ( itemElemBase == null )
							itemElemBase = new ItemUIElement( this, item );
						else
							itemElemBase.InitializeElement( item );

						itemElemBase.Enabled = item.SettingsResolved.Enabled;

						// If this is the drop highlight item, then set the itemElem var so
						// we can create the drop higlight ui element after the items are positioned.
						//
						if ( item.IsDropHighlightItem )
							itemElem = itemElemBase; 
					}

					UIElement elem = null != itemElemBase  ? (UIElement)itemElemBase : separatorElem;

					Rectangle elemRect = item.VirtualRect;
					// Converts the item's virtual rect into this element's coordinates, moving it
					// up by the scroll offset.
					int vertOffset = rect.Top - offset;
					elemRect.Offset( rect.Left, vertOffset );

					// Adjust width
					if ( elemRect.Right > rect.Right )
						elemRect.Width -= elemRect.Right - rect.Right;

					elem.Rect = elemRect;
					this.ChildElements.Add( elem );
				}

				if ( explorerBar.IsListbarStyle || explorerBar.IsOutlookNavigationPaneStyle )
				{
					// Add the scroll up button
					// 
					if ( group.ItemScrollPosition > 0 )
					{
						ListbarScrollButtonUIElement scrollUpButton = this.GetScrollButtonUIElement( elements, true, group );
						// Buttons are square, sized to the system vertical scroll bar width, at
						// the top right and bottom right corners.
						scrollUpButton.Rect = new Rectangle( rect.Right - SystemInformation.VerticalScrollBarWidth,
							rect.Top, SystemInformation.VerticalScrollBarWidth, SystemInformation.VerticalScrollBarWidth );
						this.ChildElements.Add( scrollUpButton );
					}

					if ( group.VisibleItems.Count > 0 && ! group.IsLastItemFullyVisible )
					{
						ListbarScrollButtonUIElement scrollDownButton = this.GetScrollButtonUIElement( elements, false, group );
						scrollDownButton.Rect = new Rectangle( rect.Right - SystemInformation.VerticalScrollBarWidth,
							rect.Bottom - SystemInformation.VerticalScrollBarWidth, SystemInformation.VerticalScrollBarWidth, SystemInformation.VerticalScrollBarWidth );
						this.ChildElements.Add( scrollDownButton );
					}
				}

				// If any element is the drop highlight item, then position the drop highlight ui element.
				//
				if ( null != itemElem )
				{
					ItemDropHighlightUIElement elem = ItemAreaInnerUIElement.ExtractExistingElement( elements,
						typeof( ItemDropHighlightUIElement ), true ) as ItemDropHighlightUIElement;

					if ( null == elem )
						elem = new ItemDropHighlightUIElement( this, itemElem );
					else
						elem.Initialize( itemElem );

					this.ChildElements.Add( elem );
				}
			}
        }
        #endregion

		#region GetScrollButtonUIElement
		private ListbarScrollButtonUIElement GetScrollButtonUIElement( UIElementsCollection oldElements, bool up, 
			UltraExplorerBarGroup group )
		{
			ScrollButton type = up ? ScrollButton.Up : ScrollButton.Down;
			ListbarScrollButtonUIElement elem = null;

			// Takes the first old button of the matching direction out of the old list so it
			// cannot be reused twice.
			for ( int i = 0; i < oldElements.Count; i++ )
			{
				elem = oldElements[i] as ListbarScrollButtonUIElement;

				if ( null != elem && elem.ScrollButtonType == type )
				{
					oldElements.Remove( elem );
					break;
				}

				elem = null;
			}

			if ( elem == null )
				elem = new ListbarScrollButtonUIElement( this, type );
			else
				elem.ScrollButtonType = type;
			// Keeps the existing auto-repeat delays of a reused button; a new button keeps its own
			// defaults.
			elem.Initialize( type, elem.AutoRepeatDelay, elem.InitialAutoRepeatDelay );

			if ( this.ExplorerBar.IsToolboxStyle )
				elem.VerifyEnabledState( );

			return elem;
		}
		#endregion GetScrollButtonUIElement

		#region IsPointInDragScrollArea
		internal bool IsPointInDragScrollArea( bool top, Point point, out int distance )
		{
			distance = 0;
			// The point is in screen coordinates and is converted to client coordinates of the
			// control.
			Point p = this.Control.PointToClient( point );

			if ( p.X < this.Rect.Left || p.X > this.Rect.Right )
				return false;

			if ( top )
			{
				if ( p.Y < this.Rect.Top + UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT )
				{
					// Distance grows the nearer the point is to the top edge; example: top 100,
					// area height 20, Y 105 gives 15.
					distance = this.Rect.Top + UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT - p.Y;
					return true;
				}
			}
			else
			{
				if ( p.Y > this.Rect.Bottom - UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT )
				{
					// As in the top case, this measures the depth from the inner band edge.
					distance = p.Y - ( this.Rect.Bottom - UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT );
					return true;
				}
			}

			return false;
		}
		#endregion // IsPointInDragScrollArea

		#region GetItemUIElementAtPoint

		internal ItemUIElementBase GetItemUIElementAtPoint( Point point )
		{
			// First check to see if the point is in our rect area
			//

            if ( !this.ControlElement.Rect.Contains( point ) ) 
				return null;

			ItemUIElementBase newElement = null;

			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
                UIElement elem = this.ChildElements[i];

				// cast to base class so separators are included
				newElement = elem as ItemUIElementBase;

				if ( newElement != null )
				{
					// Uses the clip rect, so parts of an item hidden by clipping do not match. The
					// first matching child in order wins.
					if ( newElement.ClipRect.Contains( point ) ) 
					{
						return newElement;
					}
				}
			}

			return null;
		}
		#endregion GetItemUIElementAtPoint

		#endregion

	}
}
