using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A UIElement which represents the pop-up menu.
	/// </summary>
	public class PopupMenuControlUIElement : Infragistics.Win.ControlUIElementBase
	{
		internal PopupMenuControlUIElement( PopupControlBase popupControl ) : base( popupControl, popupControl.ToolbarsManager )
		{
			this.PrimaryContext = popupControl;
		}

		#region AreTouchMetricsEnabled
		/// <summary>
		/// Returns whether touch metrics are enabled.
		/// </summary>
		public override bool AreTouchMetricsEnabled
		{
			get { return this.ToolbarsManager.TouchMetricsEnabledResolved; }
		} 
		#endregion //AreTouchMetricsEnabled

		#region BorderSides

		/// <summary>
		/// Returns the sides of the element that should be drawn. If null then 
		/// this element does not have any borders at all.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get 
			{ 
#pragma warning disable 618
				return this.MenuAgent.DropDownBorderSides; 
#pragma warning restore 618
			}
		}
		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Determines the border style for the element.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get 
			{ 
#pragma warning disable 618
				return this.MenuAgent.DropDownBorderStyle; 
#pragma warning restore 618
			}
		}
		#endregion //BorderStyle

		#region ChildElementArrayCapacity

		/// <summary>
		/// Returns the default capacity of this elements child arary.
		/// This is an optimization that can help to reduce reallocations
		/// of the array. Override this and return the most common number
		/// of expected child elements.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				return 5;
			}
		}

		#endregion Base Member Overrides

		#region DrawBorders

		/// <summary>
		/// Draws the borders of the element
		/// </summary>
		/// <param name="drawParams">Current draw parameters</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			if ( this.MenuAgent.DrawInterruptedBorders )
			{
				Control control = this.Control;

				if ( control == null ||
					control.IsDisposed ||
					control.Disposing )
				{
					return;
				}

				Rectangle exclusionRect = control.RectangleToClient( this.MenuAgent.ExclusionRect );
				Point from = Point.Empty;
				Point to = Point.Empty;
				Rectangle r = this.Rect;

				// The exclusion rect is the opening tool's screen area mapped into this control's
				// coordinates; an empty rect means nothing to interrupt, and then no border is
				// drawn at all in this branch.
				if ( exclusionRect != Rectangle.Empty )
				{
					bool isRoundedBorderStyle = DrawUtility.IsRoundedBorderStyle( this.BorderStyle );
					Corners drawCorners = isRoundedBorderStyle ? Corners.TopLeft | Corners.TopRight | Corners.BottomLeft | Corners.BottomRight : Corners.None;

					UIElementBorderWidths borderWidths = this.GetBorderWidths( this.BorderStyle, this.BorderSides );
					Rectangle origRect = r;
					bool interrupted = false;

					// Only an exclusion rect that exactly touches one edge of the menu interrupts
					// the border; the first matching edge wins, checked top, bottom, left, right
					// in that order.
					if ( exclusionRect.Bottom == r.Top )
					{
						// Grow the exclusion rect by one pixel vertically so its intersection with
						// the menu rect covers the border row; without this the touching
						// rectangles intersect to an empty size and nothing is interrupted.
						exclusionRect.Inflate( 0, 1 );
						r.Intersect( exclusionRect );

						if ( r.Size.IsEmpty == false )
						{
							interrupted = true;

							// The gap line is inset one pixel at the start and two at the end so
							// the corner pixels of the border stay drawn. Example: for Left 10 and
							// Right 50 the line runs from x 11 to x 48.
							from = new Point( r.Left + 1, r.Top );
							to = new Point( r.Right - 2, r.Top );

							// When the border on that side lies within the tool's span, the corner
							// belongs to the gap, so its rounding is toggled off and the border
							// runs straight into the tool.
							if ( origRect.Left + borderWidths.Left >= exclusionRect.Left )
								drawCorners ^= Corners.TopLeft;

							if ( origRect.Right - borderWidths.Right <= exclusionRect.Right )
								drawCorners ^= Corners.TopRight;
						}
					}
					else if ( exclusionRect.Top == r.Bottom )
					{
						exclusionRect.Inflate( 0, 1 );
						r.Intersect( exclusionRect );

						if ( r.Size.IsEmpty == false )
						{
							interrupted = true;

							// Bottom - 1 is the last pixel row inside the rect, because
							// Rectangle.Bottom is exclusive.
							from = new Point( r.Left + 1, r.Bottom - 1 ); 
							to = new Point( r.Right - 2, r.Bottom - 1 );

							if ( origRect.Left + borderWidths.Left >= exclusionRect.Left )
								drawCorners ^= Corners.BottomLeft;

							if ( origRect.Right - borderWidths.Right <= exclusionRect.Right )
								drawCorners ^= Corners.BottomRight;
						}
					}
					else if ( exclusionRect.Right == r.Left )
					{
						// For side edges, inflate horizontally instead, so the one-pixel-wide
						// border column falls inside the intersection.
						exclusionRect.Inflate( 1, 0 );
						r.Intersect( exclusionRect );

						if ( r.Size.IsEmpty == false )
						{
							interrupted = true;

							from = new Point( r.Left, r.Top + 1 );
							to = new Point( r.Left, r.Bottom - 2 );

							if ( origRect.Top + borderWidths.Top >= exclusionRect.Top )
								drawCorners ^= Corners.TopLeft;

							if ( origRect.Bottom - borderWidths.Bottom <= exclusionRect.Bottom )
								drawCorners ^= Corners.BottomLeft;
						}
					}
					else if ( exclusionRect.Left == r.Right )
					{
						exclusionRect.Inflate( 1, 0 );
						r.Intersect( exclusionRect );

						if ( r.Size.IsEmpty == false )
						{
							interrupted = true;

							// Right - 1 is the last pixel column inside the rect, because
							// Rectangle.Right is exclusive.
							from = new Point( r.Right - 1, r.Top + 1 ); 
							to = new Point( r.Right - 1, r.Bottom - 2 );

							if ( origRect.Top + borderWidths.Top >= exclusionRect.Top )
								drawCorners ^= Corners.TopRight;

							if ( origRect.Bottom - borderWidths.Bottom <= exclusionRect.Bottom )
								drawCorners ^= Corners.BottomRight;
						}
					}

					// The full border is drawn first, and the gap is then painted over it; drawing
					// in the other order would let the border cover the gap.
					drawParams.DrawBorders(
						this.BorderStyle,
						this.BorderSides,
						drawCorners,
						drawParams.AppearanceData.BorderColor,
						drawParams.AppearanceData.BorderColor2,
						drawParams.AppearanceData.BorderColor3DBase,
						this.Rect,
						drawParams.InvalidRect );

					if ( interrupted )
					{
						Pen pen;

						// The gap is filled with the menu's dropped back color so the menu and the
						// opening tool look like one shape; OfficeXP uses the icon-area color
						// instead.
						if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP )
							pen = drawParams.GetPen( DrawCache.PenType.Solid, XPItemColor.MenuIconArea );
						else
							pen = drawParams.GetPen( DrawCache.PenType.Solid, this.ToolbarsManager.MSColors.MenuDroppedBackColor );

						drawParams.Graphics.DrawLine( pen, from, to );
					}
				}
			}
			else
				base.DrawBorders( ref drawParams );
		}

		#endregion //DrawBorders

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance for this element
		/// </summary>
		/// <param name="appearance">Appearance object to be initialized with default values or to be merged with pre-existing value.</param>
		/// <param name="requestedProps">Bit fields of requested properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Popup-specific resolution runs before the base so that values it sets take
			// precedence over the base defaults.
			if ( this.ToolbarsManager != null )
				this.ToolbarsManager.ResolvePopupAppearance( this.PopupControl.MenuAgent.PopupTool, this.UIRole, ref appearance, ref requestedProps ); 

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region UIRole

		/// <summary>
		/// Returns the UIRole for the element
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get 
			{
				MenuAgentBase agentBase = this.MenuAgent;
				if(agentBase != null)
				return agentBase.UIRole;

				return null;
			}
		}
		#endregion //UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle sideStripRect = Rectangle.Empty;
			Rectangle innerRect = this.RectInsideBorders;
			Rectangle childRect = innerRect;

			// A zero-height strip at the top lets the side strip and item area use
			// tearawayStripRect.Bottom whether or not a tearaway strip exists.
			Rectangle tearawayStripRect = new Rectangle( 0, childRect.Y, 0, 0 );

			UIElementsCollection ec = this.ChildElements;

			// Does this menu support resizing?
			bool devotesSpaceToResize = false;
			// Space for the grip is only reserved when at least one item that will actually be
			// shown allows resizing; an item hidden as not recently used does not count.
			if ( this.MenuAgent.AllowResizeResolved )
				foreach ( MenuItemBase item in this.MenuAgent.MenuItems )
				{
					if ( item.AllowResize && ( item.RecentlyUsed || !this.MenuAgent.HideNonRecentlyUsedItems ) )
					{
						devotesSpaceToResize = true;
						break;
					}
				}

			// The old children were captured in ec above; clearing the collection lets existing
			// elements be extracted and reused while the new list is built in order.
			childElementsCollection = null;

			if ( devotesSpaceToResize == true )
			{
				// 11 is the grip height before touch-mode adjustment; InitializeResizeGrabHandle
				// uses the same call, so both must stay equal or the grip overlaps the items.
				int height = this.PopupControl.ToolbarsManager.AdjustHeightForTouchMode( 11, false );
				
				// A grip at the top pushes content down; a grip at the bottom only shortens it.
				if ( this.MenuAgent.GrabHandleLocation == GrabHandleLocation.TopLeft || this.MenuAgent.GrabHandleLocation == GrabHandleLocation.TopRight )
					childRect.Y += height;

				childRect.Height -= height;
			}

			// If the menu needs a tearaway strip no matter what popup style we're in then create
			// one as the first element of the child elements.
			//
			if ( this.MenuAgent.AllowTearaway )
			{
				PopupMenuTearawayStripUIElement tearawayStrip =
					(PopupMenuTearawayStripUIElement)UIElement.ExtractExistingElement( ec, typeof( PopupMenuTearawayStripUIElement ), true );

				if ( tearawayStrip == null )
					tearawayStrip = new PopupMenuTearawayStripUIElement( this );

				tearawayStripRect = childRect;
				// The strip is inset by the item padding on both sides and from the top. Example:
				// padding 2 and width 100 give X + 2 and width 96.
				tearawayStripRect.X += this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				tearawayStripRect.Width -= 2 * this.ToolbarsManager.Metrics.PaddingAroundMenuitem;

				tearawayStripRect.Y = childRect.Y + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				tearawayStripRect.Height = this.ToolbarsManager.Metrics.TearawayStripHeight;

				tearawayStrip.Rect = tearawayStripRect;

				this.ChildElements.Add( tearawayStrip );
			}
			else
				tearawayStripRect = new Rectangle( 0, childRect.Y, 0, 0 );

			// If the popup style is "Toolbar" we don't need to create any more child elements beyond the
			// tearaway strip, so just return now.
			//
			if ( this.MenuAgent.PopupStyle == PopupStyle.Toolbar )
				return;

			// Create the side-strip.
			//
			if ( this.MenuAgent.IsSideStripVisible )
			{
				// Get or create the sidestrip element
				//
				PopupMenuSideStripUIElement sideStrip =
					(PopupMenuSideStripUIElement)UIElement.ExtractExistingElement( ec, typeof( PopupMenuSideStripUIElement ), true ); 

				if ( sideStrip == null )
					sideStrip = new PopupMenuSideStripUIElement( this ); 

				// Calculate the position of the sidestrip
				//
				sideStripRect = childRect;

				// The side strip starts below the tearaway strip and runs to the bottom of the
				// content area, so it never overlaps the strip or the grip.
				sideStripRect.Y = tearawayStripRect.Bottom;   
#pragma warning disable 618
				sideStripRect.Height = ( childRect.Bottom - sideStripRect.Y );
#pragma warning restore 618
				sideStripRect.Width = this.MenuAgent.SideStripWidth; 

				// Finally, position the sidestrip.
				//
				sideStrip.Rect = sideStripRect;

				// Add the sidestrip as the second element of the child elements.
				//
				this.ChildElements.Add( sideStrip );
			}
			// Create the popup menu item area.
			//
			PopupMenuItemAreaUIElement popupMenuItemAreaElement =
				(PopupMenuItemAreaUIElement)UIElement.ExtractExistingElement( ec, typeof( PopupMenuItemAreaUIElement ), true );

			// A reused item area is rebound to the current menu agent, since the agent may differ
			// from the one it was created with.
			if ( popupMenuItemAreaElement == null )
				popupMenuItemAreaElement = new PopupMenuItemAreaUIElement( this, this.MenuAgent ); 
			else
				popupMenuItemAreaElement.InitializeElement( this.MenuAgent );

			Rectangle itemAreaRect = childRect;

			itemAreaRect.Y = tearawayStripRect.Bottom;
#pragma warning disable 618
			itemAreaRect.Height = ( childRect.Bottom - itemAreaRect.Y );
#pragma warning restore 618
			// The item area sits to the right of the side strip; when there is no side strip its
			// width is 0 and nothing shifts.
			itemAreaRect.X += sideStripRect.Width;
			itemAreaRect.Width -= sideStripRect.Width; 

			popupMenuItemAreaElement.Rect = itemAreaRect;

			this.ChildElements.Add( popupMenuItemAreaElement );
			
			// Should this menu support resizing?
			if ( devotesSpaceToResize )
			{
				// Create/Extract  the UIElement that encapsulates the resize grab handle
				//
				PopupMenuResizeHandleUIElement resizeHandleElement = (PopupMenuResizeHandleUIElement)UIElement.ExtractExistingElement( ec, typeof( PopupMenuResizeHandleUIElement ), true );
				if ( resizeHandleElement == null )
				{
					resizeHandleElement = new PopupMenuResizeHandleUIElement( this, this.PopupControl );

					// Set only on a newly created grip; a reused one keeps the value it was given
					// when first made.
					resizeHandleElement.ForceUpdateOnAdjustment = true;
				}

				// The grip is placed from innerRect, not childRect, so it sits in the space that
				// was taken from the content area above.
				this.InitializeResizeGrabHandle(resizeHandleElement, innerRect);

				this.ChildElements.Add(resizeHandleElement);
			}
		}

		private void InitializeResizeGrabHandle(PopupMenuResizeHandleUIElement resizeHandleElement, Rectangle dropDownRectInsideBorder)
		{
			Rectangle resizeHandleRect = dropDownRectInsideBorder;
			resizeHandleRect.Height = this.PopupControl.ToolbarsManager.AdjustHeightForTouchMode( 11, false );

			// initialize the popup menu size restrictions.
			resizeHandleElement.MinimumSize = this.PopupControl.MinimumDropDownSize;
			resizeHandleElement.MaximumSize = this.PopupControl.MaximumDropDownSize;

			// special case - if the menu is only resizable vertically then force the grab handle location

			// if the only size constraint is height then force the 
			// grab handle location
			if (resizeHandleElement.MinimumSize.Width == resizeHandleElement.MaximumSize.Width)
			{
				switch (this.MenuAgent.GrabHandleLocation)
				{
					case GrabHandleLocation.BottomLeft:
					case GrabHandleLocation.BottomRight:
						resizeHandleElement.GrabHandleLocation = GrabHandleLocation.BottomCenter;
						break;
					case GrabHandleLocation.TopLeft:
					case GrabHandleLocation.TopRight:
						resizeHandleElement.GrabHandleLocation = GrabHandleLocation.TopCenter;
						break;
				}
			}
			else
				resizeHandleElement.GrabHandleLocation = this.MenuAgent.GrabHandleLocation;

			switch (resizeHandleElement.GrabHandleLocation)
			{
				case GrabHandleLocation.BottomCenter:
				case GrabHandleLocation.BottomLeft:
				case GrabHandleLocation.BottomRight:
					resizeHandleRect.Y = dropDownRectInsideBorder.Bottom - resizeHandleRect.Height;
					break;
				case GrabHandleLocation.TopCenter:
				case GrabHandleLocation.TopLeft:
				case GrabHandleLocation.TopRight:
					resizeHandleRect.Y = dropDownRectInsideBorder.Top;
					break;
				case GrabHandleLocation.RightSide:
				case GrabHandleLocation.LeftSide:
				// Side locations and any unknown value put the grip along the bottom edge.
				default:
					resizeHandleRect.Y = dropDownRectInsideBorder.Bottom - resizeHandleRect.Height;
					break;
			}

			resizeHandleElement.Rect = resizeHandleRect;
		}
		#endregion //PositionChildElements
		#region Properties

		/// <summary>
		/// Returns the toolbars manager that owns the menu.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.MenuAgent.ToolbarsManager; }
		}

		internal MenuAgentBase MenuAgent
		{
			get { return this.PopupControl.MenuAgent; }
		}

		internal PopupControlBase PopupControl 
		{
			get { return this.PrimaryContext as PopupControlBase; }
		}

		#endregion Properties
	}

	/// <summary>
	/// Represents the container for a PopupMenu's MenuItemUIElements.
	/// </summary>
	public sealed class PopupMenuItemAreaUIElement : MenuItemAreaUIElement
	{
		private System.Windows.Forms.AccessibleObject accessibilityObject;

		internal PopupMenuItemAreaUIElement( Infragistics.Win.UIElement parent, MenuAgentBase menuAgent ) : base( parent, menuAgent )
		{
			this.PrimaryContext = menuAgent;
		}

		/// <summary>
		/// Retrieves the UIElement's AccessibilityObject
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// Created on first request and then kept, so every caller gets the same accessible
				// object.
				if ( this.accessibilityObject == null )
					this.accessibilityObject = new UIElementAccessibleObject( this, System.Windows.Forms.AccessibleRole.Grouping ).AccessibleObject;

				return this.accessibilityObject;
			}
		}
		/// <summary>
		/// Draws element's background.
		/// </summary>
		/// <param name="drawParams">Draw parameters for the UIElement.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams, false, drawParams.InvalidRect, this.RectInsideBorders, this.MenuAgent, this );
		}

		/// <summary>
		/// Draws an image as a background of the UIElement
		/// </summary>
		/// <param name="drawParams">Draw parameters for which contain properties which can facilitate drawing of image background</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground( ref drawParams );

			// When an image background is drawn, the icon-area color is painted again over it so
			// the icon column stays visible on top of the image.
			if ( null != drawParams.AppearanceData.ImageBackground )
				ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams, false, drawParams.InvalidRect, this.RectInsideBorders, this.MenuAgent, this );

			ToolbarsManagerUtilities.DrawIconAreaImageBackground( ref drawParams, false, this.Enabled, drawParams.InvalidRect, this.RectInsideBorders, this.MenuAgent, this );
		}

		/// <summary>
		/// Initializes the appearance for this element.
		/// </summary>
		/// <param name="appearance">Appearance object to be initialized with default values.</param>
		/// <param name="requestedProps">Bit fields of requested properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MenuAgent.ResolveMenuAppearance( ref appearance, ref requestedProps, this );
		}

		/// <summary>
		/// Indicates whether this element is a top level accessible element.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		/// <summary>
		/// Called when the mouse enters this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( manager != null )
			{
				// Entering the item area of a menu whose parent is the left side of the
				// application menu cancels any pending drop-down or close-up, so the menu stays
				// open while the mouse is on it.
				if ( this.MenuAgent.IsParentLeftApplicationMenu )
				{
					manager.DropdownCloseupManager.CancelPendingDropdownRequest();
					manager.DropdownCloseupManager.CancelPendingCloseup( this.MenuAgent );
				}
			}
		}

		#region Properties

		internal PopupControlBase PopupControl
		{
			get { return this.Control as PopupControlBase; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.PopupControl.ToolbarsManager; }
		}

		#endregion Properties

		#region LayoutManagement

		internal void InitializeElement( MenuAgentBase menuAgent )
		{
			this.PrimaryContext = menuAgent;
		}
	
		// Updates the region of the ControlContainerHost
		// whenever the bounds of any of the ControlContainerUIElements change.
		//
		private void RefreshControlContainerHostRegion()
		{
			PopupMenuAgent menuAgent = (PopupMenuAgent)this.GetContext( typeof( PopupMenuAgent ) );

			if ( menuAgent == null )
				return;

			PopupMenuTool tool = menuAgent.PopupTool as PopupMenuTool;
			if ( tool == null || tool.ControlContainerHost == null )
				return;

			// reset the Region property
			//
			tool.ControlContainerHost.Region = null;

			// Starts null; each container element may create or extend it through the ref
			// parameter, so null afterwards means none contributed.
			Region region = null;

			// Iterate all of the ControlContainerToolMenuItemUIElements and add their
			// respective container rects to the region cummulatively
			//
			foreach ( UIElement childControl in this.ChildElements )
			{
				ControlContainerToolMenuItemUIElement controlContainerUIElement = childControl as ControlContainerToolMenuItemUIElement;

				if ( controlContainerUIElement == null )
					continue;

				// pose the container control and have it update the region
				//
				controlContainerUIElement.PositionContainedControl( ref region );
			}

			// If the region is empty don't set the host's region property 
			// since it will hide the host!
			//
			if ( region == null )
                return;

			// if the region isn't empty the set the host region
			//
			tool.ControlContainerHost.Region = region;
		}
		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Items are positioned first, because the host region is built from the container
			// elements' new bounds.
			this.PositionMenuItems( this.MenuAgent.MenuItems, this.MenuAgent.GetFirstItemIndex( this ) );

			// Ensure the container host's region is always in sync with the
			// ControlContainerPopupToolMenuUIElements
			this.RefreshControlContainerHostRegion();
		}

		#endregion LayoutManagement
	}

	/// <summary>
	/// UIElement to draw the check mark area, border and background.
	/// </summary>
	public class PopupMenuItemImageAreaUIElement : Infragistics.Win.UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public          PopupMenuItemImageAreaUIElement( Infragistics.Win.UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Implemented to return UIElementBorderStyle.None
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Over-ridden version of DrawBackColor
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Only if the item is Active or Pressed will we need to draw a background.
			// Otherwise just draw the rectangle for the menu item.
			//
			if ( false == this.MenuItem.DrawAsActive && false == this.MenuItem.DrawAsPressed )
			{
				base.DrawBackColor( ref drawParams );
				return;
			}

			AppearanceData  appData = new AppearanceData();
			// The requested properties are kept as a raw mask; on a pressed item some of its bits
			// are cleared so the hatch, white second color and no gradient set here are not
			// replaced by resolution.
			AppearancePropFlags  flags = (AppearancePropFlags)0x14000001;
			
			// First check if this icon is pressed. If it is set 
			// draw inverted color borders effects.
			//
			if ( true==this.MenuItem.DrawAsPressed )
			{
				appData.BackHatchStyle = BackHatchStyle.Percent50;
				// Make it white
				appData.BackColor2 = Color.White;
				appData.BackGradientStyle = GradientStyle.None;

				unchecked{ flags &= ~(AppearancePropFlags)0x114000000; }
			}

			this.MenuItem.ResolveAppearance( ref appData, ref flags, false );

			// Make sure the highlight rect covers the area from 
			// the left edge of the menu icon column to the left edge
			// of the text column and from the upper left edge of the
			// menu icon rect to the lower edge of the menu icon rect
			//
			Rectangle invRect = this.Rect;
            // Inflating by one pixel makes the highlight reach the edges of the icon column.
            invRect.Inflate( 1, 1 );

			// Since default pallette for this element uses colors other than 
			// appearance.Backcolor in XP mode we need to pass in true for drawAsSystem
			drawParams.DrawBackColor( ref appData, this.Parent.RectInsideBorders, invRect, true );
		}

		/// <summary>
		/// Initializes the appearance for this element
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, false );
		}

		/// <summary>
		/// The primary MenuItemUIElement context for this area
		/// </summary>
		internal MenuItemBase MenuItem
		{
			get 
			{ 
				PopupMenuItemUIElement uiElement = this.GetAncestor( typeof( PopupMenuItemUIElement ) ) as PopupMenuItemUIElement;

				if ( uiElement != null )
					return uiElement.MenuItem;

				return null;
			}
		}

		/// <summary>
		/// Convenience property to get to the tool bars mgr.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				PopupMenuItemUIElement uiElement = this.GetAncestor( typeof( PopupMenuItemUIElement ) ) as PopupMenuItemUIElement;

				if ( uiElement != null )
					return uiElement.ToolbarsManager;

				return null;
			}
		}

		/// <summary>
		/// Called to position all child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle  imageRect;
			// Get a copy of the child elements so that existing ones can be
			// reused as required.
			//
			UIElementsCollection oldChildElements = this.ChildElements;

			// Set the childElementsCollection instance var to null so that we don't
			// have to worry about the new math we are doing messing up the child
			// elements collection.
			//
			this.childElementsCollection = null;

			bool addRemoveCheckColumn = this.MenuItem.MenuAgent.ShouldShowAddRemoveCheckColumn( this.MenuItem );

			// Use the checkmark that is in line with popup items.
			if ( true == this.MenuItem.DrawStateUsingCheckmark )
			{
				if (this.MenuItem.DrawAsPressed)
				{
					CheckMarkUIElement checkMarkUIElement =
						(CheckMarkUIElement)UIElement.ExtractExistingElement
					(
						oldChildElements,
						typeof(CheckMarkUIElement),
						true
					);

					// Create a new checkmark UIElement if required
					//
					if (checkMarkUIElement == null)
						checkMarkUIElement = new CheckMarkUIElement(this, this.ToolbarsManager);

					checkMarkUIElement.Initialize(this.MenuItem.DrawAsActive);
					// Position the checkmark element
					//
					imageRect = this.RectInsideBorders;

					Size checkMarkSize = this.MenuItem.MenuAgent.GetImageSize( this.MenuItem );

					imageRect.Height = checkMarkSize.Height;
					imageRect.Width  = checkMarkSize.Width;

					// The element is centered in the area. Example: an area 24 wide with a 16-wide
					// mark gives X + 4.
					imageRect.X = imageRect.X + ( this.RectInsideBorders.Width  - imageRect.Width )  / 2;
					imageRect.Y = imageRect.Y + ( this.RectInsideBorders.Height - imageRect.Height ) / 2;

					// Always inflate 1, unless One Click Add / Remove
					if ((this.MenuItem.DrawAsActive && !addRemoveCheckColumn) || (this.MenuItem.DrawAsPressed && !addRemoveCheckColumn))
					{
						// Inflate the image area to make it the same size as the item icon area
						//
						imageRect.Inflate(1,1);
					}
					checkMarkUIElement.Rect = imageRect;
					
					ChildElements.Add(checkMarkUIElement);
					return;
				}
			}
			// Otherwise, use the image in the image column that is NOT in-line with
			// popup items
			else
			{
				if ( true == this.MenuItem.DisplayImage )
				{
					// Make a copy of the item's icon appearance
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
					this.MenuItem.ResolveAppearance( ref appData, ref  flags, this.MenuItem.DrawAsActive );
	
						// Use an image appearance if the item specifies an image
						if ( null != appData.Image )
						{
							// If the image name specifies an image in the imagelist then locate the actual image.  Otherwise
							// simply use the name in the Image property of the IconAppearance object
							System.Drawing.Image image = appData.GetImage(this.MenuItem.ImageList);
							//
							if ( null != image )
							{
								// Get or create the image element
								//
								ImageUIElement imageElement =
									(ImageUIElement)UIElement.ExtractExistingElement( oldChildElements,
										typeof( ImageUIElement ), true );

								if ( imageElement == null )
									imageElement = new ImageUIElement( this, image );
								else
									imageElement.Image = image; 
							
                                bool addRemove = addRemoveCheckColumn;

								// If the item is pressed set the border appearance to show 
								// outer insert / sunken style borders
								//
								if ( this.MenuItem.DrawAsPressed && !addRemove )
									imageElement.BorderStyle = UIElementBorderStyle.InsetSoft;
								// ...or, if item is active set the border appearance to show
								// outer raised 3D borders
								//
								else if ( this.MenuItem.DrawAsActive && !addRemove )
									imageElement.BorderStyle = UIElementBorderStyle.RaisedSoft;
								else
									imageElement.BorderStyle = UIElementBorderStyle.None;

                                // Scaling is decided from the image's actual size against the base
                                // size the menu expects.
                                imageElement.Scaled = this.ToolbarsManager.ShouldScaleImage(image.Size, this.MenuItem.MenuAgent.GetImageBaseSize(MenuItem));
        
								// Set the color maps for the image since it could be a system color
								if ( null != this.MenuItem.Tool )
									imageElement.ColorMaps = this.MenuItem.Tool.GetColorRemapTable( appData.Image, false, false ); // logic previously did not use high contrast color maps

								// Position the image element.
								//
								imageRect = this.RectInsideBorders;

								Size defaultImageSize = this.MenuItem.MenuAgent.GetImageSize( this.MenuItem );

								imageRect.Height = defaultImageSize.Height;
								imageRect.Width =  defaultImageSize.Width;

								imageRect.X = imageRect.X + ( this.RectInsideBorders.Width  - imageRect.Width )  / 2;
								imageRect.Y = imageRect.Y + ( this.RectInsideBorders.Height - imageRect.Height ) / 2;

								// Always inflate 1, unless One Click Add / Remove
								if ((this.MenuItem.DrawAsActive && !addRemove) || (this.MenuItem.DrawAsPressed && !addRemove))
								{
									// Inflate the image area to make it the same size as the item icon area
									//
									imageRect.Inflate(1,1);
								}

								imageElement.CenterImage = true;
								imageElement.Rect = imageRect;
							
								ChildElements.Add( imageElement );

							}
						}
				}
			}
		}
	}

}
