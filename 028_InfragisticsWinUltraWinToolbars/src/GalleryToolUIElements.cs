using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupGalleryFilterBarUIElement

	/// <summary>
	/// Used to display and interact with the 'View' filter Bar in a 
	/// <see cref="PopupGalleryGroupArea"/>.
	/// </summary>
	public class PopupGalleryFilterBarUIElement : UIElement
	{
		/// <summary>
		/// Creates the automation provider.
		/// </summary>
		/// <returns>An <see cref="IRawElementProviderFragment"/>.</returns>
		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new PopupGalleryFilterBarUIElementUiaProviderStub(this).Provider;
		}

		/// <summary>
		/// Returns True. 
		/// </summary>
		public override bool IsUiaElement 
		{
			get { return true; }
		}

		/// <summary>
		/// Initializes a new <see cref="PopupGalleryFilterBarUIElement"/>.
		/// </summary>
		/// <param name="parent"></param>
		public PopupGalleryFilterBarUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// Border sides of the UIElement.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.Bottom;
			}
			set
			{
				base.BorderSides = value;
			}
		}

		/// <summary>
		/// Gets or sets the border style (legacy UI version).
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
			}
			set
			{
				base.BorderStyle = value;
			}
		}

		/// <summary>
		/// Initialize Appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			PopupGalleryTool galleryTool = this.GalleryTool;
			// The active hot look applies only while the filter list is closed and the mouse is
			// over the bar.
			galleryTool.ResolveFilterBarAppearance(ref appearance,
				ref requestedProps,
				this.UIRole,
				!galleryTool.FilterListDropedDown && galleryTool.IsFilterBarActive);
		}

		/// <summary>
		/// Shows the filter list when the left mouse button is pressed.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			PopupGalleryTool galleryTool = this.GalleryTool;
			UltraToolbarsManager manager = galleryTool.ToolbarsManager;

			// Return true so the popup window doesn't close on mouse up.
			// 
			if ( manager.Customizing )
				return true;

			if (		(MouseButtons.Left == ( e.Button & MouseButtons.Left )) )
			{
				// Activate it first before popping up the filter list.
				//
				if ( manager.ActiveTool != galleryTool )
					manager.InternalSetActiveTool( galleryTool, true, true, true );

				
					// Setting the active tool can fail, so the popup is shown only once the
					// gallery is actually active.
					if ( manager.ActiveTool == galleryTool )
					{
						// At this point dirty all the children so that all the children elements
						// update their pixel states on every mouse down.
						//
						this.DirtyChildElements();

						// Show our Gallery Filter popup
						//
						galleryTool.ShowFilterListPopup( this.Control, this.Rect, false );
					}
			
				return true;
			}
			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.GalleryTool.IsFilterBarActive = true;
		}

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.GalleryTool.IsFilterBarActive = false;
		}

		/// <summary>
		/// The role that this UIElement is using.
		/// </summary>
		public override UIRole UIRole
		{
			get { return GalleryTool.FilterBarUIRole; }
		}

		/// <summary>
		/// Position Child Elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Initialize locals
			//
			UIElementsCollection childElements = this.ChildElements;

			this.childElementsCollection = null;

			Rectangle originalRect = this.RectInsideBorders;

			// Add both the text and a dropdown arrow for the TextArrow
			TextUIElement textUIElement = (TextUIElement)UIElement.ExtractExistingElement( childElements, typeof(TextUIElement), true);

			if ( textUIElement == null )
				textUIElement = new TextUIElement( this, string.Empty );

			// assign the text
			string str = Shared.SR.GetString("PopupGalleryFilterBar_Error");
			PopupGalleryTool galleryTool = GalleryTool;
			GalleryToolItemGroupFilter selectedFilter = galleryTool.SelectedGroupFilter;
			if (selectedFilter != null)
				str = selectedFilter.Text;

			textUIElement.Text = str;

			Rectangle textRect = originalRect;

			ArrowUIElement arrowUIElement = (ArrowUIElement)UIElement.ExtractExistingElement( childElements, typeof(ArrowUIElement), true);

			if ( arrowUIElement == null )
				arrowUIElement = new ArrowUIElement( this, galleryTool.ToolbarsManager, ArrowUIElement.ArrowOrientation.Down, ArrowUIElement.ArrowSize.Medium );

			// The arrow takes its image width plus 10 pixels of spacing. Text gets the rest of the
			// width.
			int arrowWidth = arrowUIElement.Image.Width + 10;

			textRect.Width -= arrowWidth;

			textUIElement.Rect = textRect;

			this.ChildElements.Add( textUIElement );

			// Use the same text alignment as the Filter Bar UIElement's appearance
			arrowUIElement.Rect = this.CalculateArrowRect( str, textRect, arrowWidth );
		 
			this.ChildElements.Add( arrowUIElement );
		}
		
		private Rectangle CalculateArrowRect( string text, Rectangle textRect, int arrowWidth )
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.BorderColor |  
												 AppearancePropFlags.BackColor | 
												 AppearancePropFlags.ForeColor | 
												 AppearancePropFlags.ForeColorDisabled |
												 AppearancePropFlags.FontData | 
												 AppearancePropFlags.TextHAlign | 
												 AppearancePropFlags.TextVAlign |
												 AppearancePropFlags.TextTrimming |
												 AppearancePropFlags.TextOrientation;
			
			this.InitAppearance( ref appearance, ref requestedProps );

			// Get the menu item used to measure the text
			GalleryToolMenuItem galleryToolMenuItem = this.GalleryToolMenuItem;
			
			// Get the desired text size.
			Size textSize = galleryToolMenuItem.MeasureString( ref appearance, null, text );

			// An empty filter text measures zero height, so a sample string supplies a usable line
			// height.
			if (textSize.Height == 0)
				textSize.Height = galleryToolMenuItem.MeasureString( ref appearance, null, "Ay" ).Height;

			// Determine text alignment			
			HAlign hAlign = HAlign.Center;

			if ( appearance.TextHAlign != HAlign.Default )
				hAlign = appearance.TextHAlign;

			int x;

			// Calculate rect
			switch ( hAlign )
			{
				case HAlign.Center:
					// The arrow is placed right after the centered text, but never beyond the text
					// rectangle's right edge.
					x = Math.Min( textRect.Left + (textRect.Width - textSize.Width)/2 + textSize.Width, textRect.Right );
					break;
				case HAlign.Left:
					x = Math.Min( textRect.X + textSize.Width, textRect.Right );
					break;
				case HAlign.Right:
				default:
					x = textRect.Right;
					break;
			}

			VAlign vAlign = VAlign.Middle;

			if ( appearance.TextVAlign != VAlign.Default )
				vAlign = appearance.TextVAlign;

			int y;

			switch ( vAlign )
			{
				// Regardless of whether the rect passed in can fit
				// the text or not, always re-adjust it to account for the 
				// size of the text being drawn. This is because due to
				// hotkey prefix processing, text may be drawn differently
				// than it size would indicate (the & symbol would take up
				// some space).
				//
				case VAlign.Middle:
					y = textRect.Top + (textRect.Height - textSize.Height) / 2;
					break;
				case VAlign.Top:
				case VAlign.Default:
				default:
					y = textRect.Top;
					break;
				case VAlign.Bottom:
					// This is Top minus the slack, not plus it, so for bottom alignment the result
					// lies above textRect.Top whenever the text is shorter than the rectangle.
					y = textRect.Top - ( textRect.Height - textSize.Height );
					break;
			}

			return new Rectangle(x, y, arrowWidth, textRect.Height);
		}


		private PopupGalleryTool GalleryTool
		{
			// This assumes the parent is always a PopupGalleryMenuItemUIElement. Any other parent
			// throws an InvalidCastException.
			get { return ((PopupGalleryMenuItemUIElement)this.Parent).GalleryTool; }
		}

		private GalleryToolMenuItem GalleryToolMenuItem
		{
			get { return ((PopupGalleryMenuItemUIElement)this.Parent).GalleryToolMenuItem; }
		}

		/// <summary>
		/// UIA provider stub
		/// </summary>
		public class PopupGalleryFilterBarUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
		{
			internal PopupGalleryFilterBarUIElementUiaProviderStub(UIElement filterBarUIElement) : base(filterBarUIElement)
			{ }

			/// <summary>
			/// Gets the id
			/// </summary>
			/// <returns></returns>
			protected override string CreateAutomationId()
			{
				return "Gallery Filter";
			}

			/// <summary>
			/// Identify us as a MenuItem
			/// </summary>
			/// <returns></returns>
			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.MenuItem;
			}

			/// <summary>
			/// Gets the name used when none was provided
			/// </summary>
			/// <returns></returns>
			protected internal override string GetDefaultName()
			{
				return "Gallery Filter";
			}

			/// <summary>
			/// Provide non-focusable semantics
			/// </summary>
			protected override bool GetIsKeyboardFocusable()
			{
				return false;
			}

			/// <summary>
			/// Gets the parent provider
			/// </summary>
			/// <returns>The menu item provider stub</returns>
			public override IRawElementProviderFragment GetParent()
			{
				return this.FilterUIElement.GalleryToolMenuItem.AutomationProviderStub.Provider;
			}

			private PopupGalleryFilterBarUIElement FilterUIElement { get { return this.UIElement as PopupGalleryFilterBarUIElement; } }
		}
	}

	#endregion // PopupGalleryFilterBarUIElement

	#region PopupGalleryGroupAreaUIElement

	/// <summary>
	/// UIElement for the PopupGalleryGroupArea.  Contains the 
	/// PopupGalleryGroupUIElements and the scroll bar.
	/// </summary>
	public class PopupGalleryGroupAreaUIElement : UIElement
	{
		internal const Border3DSide ElementBorderSides = Border3DSide.Bottom;
		internal const UIElementBorderStyle ElementBorderStyle = UIElementBorderStyle.Etched;

		private bool ignoreMouseEvents = false;
		private Point lastMousePosition = Point.Empty;
		private Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo = null;
		private GalleryToolMenuItem menuItem;

		#region UIAutomationProvider
		/// <summary>
		/// Returns the preview area's automation provider.
		/// </summary>
		public override IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub galleryMenuItemProvider = this.menuItem.AutomationProviderStub as GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub;
				return galleryMenuItemProvider.PreviewArea.Provider;
			}
		}
		#endregion //UIAutomationProvider

		#region IsUiaElement
		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool IsUiaElement
		{
			get { return true; }
		}
		#endregion //IsUiaElement

		/// <summary>
		/// Initializes a new <see cref="PopupGalleryGroupAreaUIElement"/>.
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="galleryTool"></param>
		/// <param name="menuItem"></param>
		internal PopupGalleryGroupAreaUIElement(UIElement parent, PopupGalleryTool galleryTool, GalleryToolMenuItem menuItem) : base(parent)
		{
			this.PrimaryContext = galleryTool;
			this.menuItem = menuItem;
		}


		/// <summary>
		/// Border sides of the PopupGalleryGroupAreaUIElement.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return ElementBorderSides;
			}
		}

		/// <summary>
		/// Gets or sets the border style (legacy UI version).
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return ElementBorderStyle;
			}
		}


		/// <summary>
		/// Initialize Appearance
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.GalleryTool.ResolveGroupAreaAppearance(
				ref appearance,
				ref requestedProps,
				this.UIRole);
		}

		#region OnDispose

		/// <summary>
		/// Called when this instance is disposed
		/// </summary>
		protected override void OnDispose()
		{
			// The handler is detached before disposal, so the menu item stops receiving scroll
			// updates from a discarded element.
			if (this.scrollBarInfo != null)
			{
				this.scrollBarInfo.ValueChanged -= new EventHandler(this.scrollBarInfo_ValueChanged);
				this.scrollBarInfo.Dispose();
				this.scrollBarInfo = null;
			}

			base.OnDispose();
		}

		#endregion //OnDispose

		/// <summary>
		/// The role that this UIElement is using.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// We need to prevent a crash if something is querying the
				// role property on an element that is not associated with
				// a toolbars manager. This is because the 'ui role' is based
				// off the toolbars manager and StyleUtils will assume the
				// toolbars manager is non-null.
				//
				UltraToolbarsManager tbar = this.ToolbarsManager;
				
				if (null != tbar)
					return StyleUtils.GetRole(tbar, StyleUtils.Role.PopupGalleryGroupArea);
				// With no toolbars manager there is no role, because StyleUtils needs a non-null
				// manager.
				return null;
			}
		}


		/// <summary>
		/// Positon the PopupGalleryGroupAreaUIElement child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Initialize locals
			//
			UIElementsCollection childElements = this.ChildElements;

			this.childElementsCollection = null;

			Rectangle originalRect = this.RectInsideBorders;
			Rectangle clipRect = this.ClipRect;

			bool hasScrollBar = this.GalleryTool.ShowScrollBarInDropDown( );

			int scrollBarWidth = 0;

			// Use the scroll bar's resolved width since it can be specifically
			// set on the appearance, in which case it will be used instead of that of the scrollbar.
			//
			if ( hasScrollBar )
			{
				// Don't allocate a new scroll bar look if none was allocated yet.
				//
				Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = null != this.scrollBarInfo
					? this.scrollBarInfo.GetScrollBarLookIfAllocated()
					: null;

				ComponentRole contextRole = this.GetComponentRole();

				scrollBarWidth = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(scrollBarLook, contextRole);
			}

			int availableWidth = originalRect.Width - scrollBarWidth;

			// Group rectangles are laid out in scrolled coordinates. The first group starts above
			// the top edge by the current scroll value.
			int y = originalRect.Y - ScrollBarInfo.Value;
			int virtualHeight = 0;

			UIElement lastGroupElement = null;

			foreach ( GalleryToolItemGroup group in this.GalleryTool.GetAllVisibleGroups() )
			{
				// Every visible group's height counts toward virtualHeight, but only groups that
				// intersect the clip rect get elements.
				Rectangle r = new Rectangle( originalRect.X, y, availableWidth, 
					group.GetRequiredHeight( availableWidth, true ) );
				
				if ( clipRect.IntersectsWith( r ) )
				{
					// Find any existing elements compatible with the new style.
					// The group is passed in as this could be a preview or quick access group.
					//
					PopupGalleryGroupUIElement groupElement = (PopupGalleryGroupUIElement)UIElement.ExtractExistingElement( childElements, typeof(PopupGalleryGroupUIElement), true, group);

					// Create an element if we didn't get one
					//
					if ( groupElement == null )
						groupElement = new PopupGalleryGroupUIElement( this, group );

					Rectangle newRect = new Rectangle( originalRect.X, y, availableWidth, r.Height );

					// if the bounds are too large for the section area, then clip it
					//
					if ( newRect.Bottom > originalRect.Bottom )
						newRect.Height -= newRect.Bottom - originalRect.Bottom;

					// Position the actual element
					//
					groupElement.Rect = newRect;

					// and add it
					//
					this.ChildElements.Add ( groupElement );
					
					lastGroupElement = groupElement;
				}

				// advance to next position
				//
				y += r.Height;
				virtualHeight += r.Height;				
			}
			
			// At this point, we've traversed all of the groups, and the variable "lastGroupElement"
			// should hold the element for the last group in the list of groups.              
			if ( lastGroupElement != null )
			{
				Rectangle r = lastGroupElement.Rect;
				
				// Only want to peform this check if the group fits
				// in the container (and not exceeds the size!)               
				if ( r.Bottom < originalRect.Bottom )
				{
					r.Height += ( originalRect.Bottom - r.Bottom );                  
					lastGroupElement.Rect = r;
				}

			}

			// The scrollbar is created after the adjustment of the height of the
			// last group above since the children elements need to be positioned first.
			//
			if ( hasScrollBar )
			{
				// Find any existing elements compatible with the new style
				//
				Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement scrollBarUIElement = 
					(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)UIElement.ExtractExistingElement( 
						childElements, typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement ), true );

				// Create an element if we didn't get one
				//
				if ( scrollBarUIElement == null )
					scrollBarUIElement = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement( this, this.ScrollBarInfo );
				
				Rectangle newRect = new Rectangle( originalRect.Right - scrollBarWidth, originalRect.Y, scrollBarWidth, originalRect.Height );

				// Position the element
				//
				scrollBarUIElement.Rect = newRect;
				
				// Add it to the list
				//
				childElements.Add ( scrollBarUIElement );
			}

			// update the scroll bar data. Done after we called create above so that we don't use an out of date
			// scroll bar state info
			this.ScrollBarInfo.AutoDisable = true;
			// The maximum is content height minus view height. E.g. 500 of content in 200 of view
			// gives 300. With content shorter than the view it is 0, so there is no scrolling.
			this.ScrollBarInfo.Initialize( 0,
				
				// Make sure that the max scroll extent is at least 0.
				//
				Math.Max( 0, virtualHeight - originalRect.Height ),

				// Base the line size on the calculated item size in drop-down.
				//
				this.GalleryTool.ItemSizeInDropDownResolved.Height, 

				originalRect.Height );

			switch (this.ToolbarsManager.StyleResolved)
			{
				case ToolbarStyle.Office2007:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.ScrollBarToolOffice2007;
					break;
				case ToolbarStyle.WindowsVista:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.ScrollBarToolWindowsVista;
					break;
				case ToolbarStyle.ScenicRibbon:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.ScrollBarToolScenicRibbon;
					break;
				case ToolbarStyle.Office2010:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.ScrollBarToolOffice2010;
					break;
				case ToolbarStyle.Office2013:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.ScrollBarToolOffice2013;
					break;
				default:
					this.ScrollBarInfo.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.ScrollBarTool;
					break;
			}

			// Restore the scroll value to the saved value.
			//
			if ( this.menuItem.ScrollValue != this.ScrollBarInfo.Value )
			{
				// The saved scroll value is clamped because content may have shrunk since it was
				// saved, e.g. after a filter change.
				if ( this.menuItem.ScrollValue > this.ScrollBarInfo.MaximumDragValue )
					this.menuItem.ScrollValue = this.ScrollBarInfo.MaximumDragValue;

				this.ScrollBarInfo.Value = this.menuItem.ScrollValue;
			}
		}

		internal GalleryToolItem.ItemLocationInfo GetPageUpItem( GalleryToolItemGroup groupWithItem, int row )
		{
			// Determine if the item is in the first full visible group and
			// row. If so scroll to the bottom and determine the item
			//
			GalleryToolItemGroup firstFullGroup;
			int firstFullRow;

			this.GetFirstFullyVisibleRow( out firstFullGroup, out firstFullRow );

			// The caret is already on the first full row, so paging up first scrolls so that row
			// sits at the bottom. The page-up target is then taken from the new top row.
			if ( groupWithItem != null && firstFullGroup == groupWithItem && firstFullRow == row )
			{
				// scroll to the bottom before figuring out the new item. otherwise the results 
				// may be unexpected when there is empty space after the item that we're using.
				//
				this.ScrollToBottom( groupWithItem, row );
				this.GetFirstFullyVisibleRow( out firstFullGroup, out firstFullRow );
			}

			// If the first full group is null, that mean nothing is displayed in the drop down.
			// Return null.
			//
			if ( null == firstFullGroup )
				return null;

			// Column 0 is the first item of the row.
			return new GalleryToolItem.ItemLocationInfo( firstFullGroup.GetItem( firstFullRow, 0 ), 
				this.GalleryTool, firstFullGroup, GalleryArea.DropDown );
		}

		internal GalleryToolItem.ItemLocationInfo GetPageDownItem( GalleryToolItemGroup groupWithItem, int row )
		{
			// Determine if the item is in the last full visible group and row.
			// If so scroll to the top and determine the item
			//
			GalleryToolItemGroup lastFullGroup;
			int lastFullRow;

			this.GetLastFullyVisibleRow( out lastFullGroup, out lastFullRow );

			// The caret is already on the last full row, so the view is scrolled so that row sits
			// at the top before the new last row is found.
			if ( groupWithItem != null && lastFullGroup == groupWithItem && lastFullRow == row )
			{
				// scroll to the top before figuring out the new item. otherwise the results 
				// may be unexpected when there is empty space after the item that we're using.
				//
				this.ScrollToTop( groupWithItem, row );
				this.GetLastFullyVisibleRow( out lastFullGroup, out lastFullRow );
			}

			// When no row fits, for example because the view is shorter than one row, this falls
			// back to the first row of the first visible group and scrolls it into view.
			if ( null == lastFullGroup )
			{
				lastFullGroup = this.GalleryTool.GetFirstVisibleGroup( true );
				lastFullRow = 0;
				if ( null != lastFullGroup )
					this.ScrollIntoView( lastFullGroup, lastFullRow );
			}

			// If the last full group is null, that mean nothing is displayed in the drop down.
			// Return null.
			//
			if ( null == lastFullGroup )
				return null;

			// The last column of the row is used, because rows can have fewer columns than the
			// group width.
			return new GalleryToolItem.ItemLocationInfo( lastFullGroup.GetItem( lastFullRow, 
				lastFullGroup.GetColumnsInRow( lastFullRow ) - 1 ), this.GalleryTool, lastFullGroup, GalleryArea.DropDown );
		}
		internal void InitializeElement(GalleryToolMenuItem galleryTool, UIElement parentElement)
		{
			this.SetParent(parentElement);

			// set the popup menu in the context stack
			//				
			this.PrimaryContext = galleryTool;
		}



		internal void ScrollIntoView( GalleryToolItemGroup group, int row )
		{
			bool updateRightNow = false;


			try
			{
				// If this is the first group and the row is 0, then scroll to the top.
				//
				if ( 0 == row && group == group.GalleryTool.GetFirstVisibleGroup( false ) )
				{
					this.ScrollBarInfo.Value = 0;
					updateRightNow = true;
					return;
				}

				// If this is the last group and the row is the last row, then scroll to the bottom.
				//
				if ( group == group.GalleryTool.GetLastVisibleGroup( false ) 
					&& row == group.GetRows() - 1 )
				{
					this.ScrollBarInfo.Value = this.ScrollBarInfo.MaximumDragValue;
					updateRightNow = true;
					return;
				}

				int virtualY = this.GetItemVirtualY( group, row );

				if ( virtualY < this.ScrollBarInfo.Value )
				{
					updateRightNow = true;
					this.ScrollBarInfo.Value = virtualY;
					return;
				}

				// virtualY becomes the bottom of the row, including padding, so the check below
				// scrolls just far enough to reveal the whole row.
				virtualY += this.GalleryTool.ItemSizeInDropDownResolved.Height 
					+ this.GalleryTool.ItemPadding.Height;

				Rectangle originalRect = this.RectInsideBorders;

				if ( virtualY - this.ScrollBarInfo.Value > originalRect.Height )
				{
					updateRightNow = true;
					this.ScrollBarInfo.Value = virtualY - originalRect.Height;
				}
			}
			finally
			{
				// The finally block runs even after the early returns, so children are always
				// dirtied after any scroll change.
				this.DirtyChildElements( );

				// On the V2 tearoff gallery, when the navigation caused the item to default 
				// scroll, we want to do a paint to prevent flicker.
				// 
				if ( updateRightNow )
				{
					// Mouse events are ignored during the synchronous repaint. Elements
					// repositioning under a stationary cursor would otherwise act as if the mouse
					// had moved.
					this.ignoreMouseEvents = true;
					this.Control.Update( );
					this.ignoreMouseEvents = false;
				}
			}
		}

		internal void Scroll( int delta )
		{
			// The new value is kept within 0 and MaximumDragValue, so a large wheel delta can't
			// scroll past either end.
			this.ScrollBarInfo.Value = Math.Max( 0, Math.Min( 
				this.ScrollBarInfo.Value + delta, this.ScrollBarInfo.MaximumDragValue ) );
		}

		// Added Update so the drop down area can be refreshed without having
		// to process and redraw all the pending messages.
		//
		internal void Update( )
		{
			// Same flag handling as in ScrollIntoView: mouse events are ignored while the control
			// paints immediately.
			this.ignoreMouseEvents = true;
			this.Control.Update( );
			this.ignoreMouseEvents = false;
		}

		private void GetFirstFullyVisibleRow( out GalleryToolItemGroup group, out int row )
		{
			group = null;
			row = -1;

			// Take the item padding into account.
			//
			int itemHeight = this.GalleryTool.ItemSizeInDropDownResolved.Height + this.GalleryTool.ItemPadding.Height;

			int virtualY = -this.ScrollBarInfo.Value;

			foreach ( GalleryToolItemGroup g in this.GalleryTool.GetAllVisibleGroups( ) )
			{
				if ( g.ShowHeaderResolved )
					virtualY += g.HeaderHeight;

				// Factor in the group item area padding as well.
				//
				virtualY += this.GalleryTool.GroupItemAreaPadding.Top;	

				// Use ceiling operation.
				//
				int row1 = ( -virtualY - 1 ) / itemHeight + 1;
				// A non-negative virtualY means this group's item area begins inside the view, so
				// its first row is fully visible.
				if ( virtualY >= 0 ) row1 = 0;
    				
				int rows = g.GetRows( );
				// A group with fewer rows than row1 is scrolled entirely above the view, so the
				// search continues with the next group.
				if ( rows > row1 )
				{
					group = g;
					row = row1;
					return;
				}

				virtualY += itemHeight * rows;

				// Factor in the group item area padding as well.
				//
				virtualY += this.GalleryTool.GroupItemAreaPadding.Bottom;
			}			
		}

		private int GetItemVirtualY( GalleryToolItemGroup group, int itemRow )
		{
			Rectangle originalRect = this.RectInsideBorders;

			// Use the scroll bar's resolved width since it can be specifically
			// set on the appearance, in which case it will be used instead of that of the scrollbar.
			//
			bool hasScrollBar = GalleryTool.ShowScrollBarInDropDown( );

			int scrollBarWidth = 0;
			if ( hasScrollBar )
			{
				// Don't allocate a new scroll bar look if none was allocated yet.
				//
				Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook = null != this.scrollBarInfo
					? this.scrollBarInfo.GetScrollBarLookIfAllocated()
					: null;

				ComponentRole contextRole = this.GetComponentRole();

				scrollBarWidth = Infragistics.Win.UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(scrollBarLook, contextRole);
			}

			
			int availableWidth = originalRect.Width - scrollBarWidth;

			// Take the item padding into account.
			//
			int itemHeight = this.GalleryTool.ItemSizeInDropDownResolved.Height 
				+ this.GalleryTool.ItemPadding.Height;


			int y = 0;
			foreach ( GalleryToolItemGroup g in this.GalleryTool.GetAllVisibleGroups( ) )
			{
				if ( g == group )
				{
					if ( g.ShowHeaderResolved )
						y += g.HeaderHeight;

					// Factor in the group item area padding as well.
					//
					y += this.GalleryTool.GroupItemAreaPadding.Top;	

					// Row offsets assume a uniform row height of item size plus padding, matching
					// GetFirstFullyVisibleRow and GetLastFullyVisibleRow.
					y += itemRow * itemHeight;
					return y;
				}

				// GetRequiredHeight will factor in the item and group item area padding 
				// as well.
				//
				y += g.GetRequiredHeight( availableWidth, false );
			}
			// If the group isn't among the visible groups, the total height of all of them is
			// returned.
			return y;
		}

		private void GetLastFullyVisibleRow( out GalleryToolItemGroup group, out int row )
		{
			group = null;
			row = -1;

			Rectangle originalRect = this.RectInsideBorders;

			// Take the item padding into account.
			//
			int itemHeight = this.GalleryTool.ItemSizeInDropDownResolved.Height 
				+ this.GalleryTool.ItemPadding.Height;

			int virtualY = -this.ScrollBarInfo.Value;
			int bottomY = originalRect.Height;
			foreach ( GalleryToolItemGroup g in this.GalleryTool.GetAllVisibleGroups( ) )
			{
				// Take into account the header height of the group.
				//
				if ( g.ShowHeaderResolved )
					virtualY += g.HeaderHeight;

				// Factor in the group item area padding as well.
				//
				virtualY += this.GalleryTool.GroupItemAreaPadding.Top;

				// Room is the height left between this group's first row and the bottom of the
				// view. Integer division counts only whole rows, e.g. room 75 with itemHeight 20
				// gives 3.
				int room = bottomY - virtualY;
				int rowIndex = room / itemHeight;
				// No full row fits below this group's item area, so the search stops and keeps the
				// last group that did fit.
				if ( rowIndex <= 0 )
					return;
    				
				int rows = g.GetRows( );
				if ( rows > 0 )
				{
					group = g;
					// This is clamped to the group's own row count. A later group that also fits
					// overwrites it, so the result ends up in the lowest fitting group.
					row = Math.Min( rowIndex, rows ) - 1;
				}
				
				virtualY += itemHeight * rows;

				// Factor in the group item area padding as well.
				//
				virtualY += this.GalleryTool.GroupItemAreaPadding.Bottom;
			}
		}

		private void ScrollToBottom( GalleryToolItemGroup group, int row )
		{
			// Take the item padding into account.
			//
			int itemHeight = this.GalleryTool.ItemSizeInDropDownResolved.Height 
				+ this.GalleryTool.ItemPadding.Height;

			if ( 0 == row && group == group.GalleryTool.GetFirstVisibleGroup( false ) )
			{
				this.ScrollBarInfo.Value = 0;
				return;
			}

			// With no row or group above, maxValue stays int.MaxValue, so only the
			// bottom-alignment value applies.
			int maxValue = int.MaxValue;
			if ( row > 0 )
			{
				// In this case top limit should be the virutalY of the element just above the
				// specified element. 
				//
				maxValue = this.GetItemVirtualY( group, row - 1 );
			}
			else 
			{
				// In this case, top limit should be virtualY of last item in the above group.
				//
				int vi = group.VisibleIndex;
				if ( vi > 0 )
				{
					GalleryToolItemGroup aboveGroup = group.GalleryTool.GetVisibleGroup( vi - 1, -1, true );
					if ( null != aboveGroup )
						maxValue = this.GetItemVirtualY( aboveGroup, aboveGroup.GetRows( ) - 1 );
				}
			}

			int virtualY = this.GetItemVirtualY( group, row );

			// Bottom limit is the item whose virtualY is determined by the below statement.
			//
			Rectangle originalRect = this.RectInsideBorders;
			// Subtracting the view height minus one row puts the target row at the bottom edge of
			// the view. E.g. virtualY 300, view 100, row 20 gives a value of 220, and the row then
			// shows at 80 to 100.
			virtualY -= originalRect.Height - itemHeight;

			// The value is capped at maxValue so the row above, or the last row of the group
			// above, stays visible at the top. It is floored at 0 for rows near the start.
			this.ScrollBarInfo.Value = Math.Max( 0, Math.Min( virtualY, maxValue ) );
		}

		private void ScrollToTop( GalleryToolItemGroup group, int row )
		{
			// Below case handles when the item is the bottom most item in the last visible group. 
			//
			GalleryToolItemGroupFilter filter = group.GalleryTool.SelectedGroupFilter;
			// The last index is counted within the selected filter's groups when a filter is
			// active. Otherwise it uses all groups.
			int lastGroupIdx = filter == null ? group.GalleryTool.Groups.Count - 1 : filter.Groups.Count - 1;
			int itemHeight = GalleryTool.ItemSizeInDropDownResolved.Height + GalleryTool.ItemPadding.Height;
			int minValue = 0;
			// For a row that isn't the group's last, minValue keeps the next row visible at the
			// bottom of the view.
			if ( row < group.GetRows( ) - 1 )
			{
				minValue = GetItemVirtualY( group, row + 1 );

				// Bottom limit is the item whose virtualY is determined by the below statement.
				//
				Rectangle originalRect = RectInsideBorders;
				minValue -= originalRect.Height - itemHeight;
			}
			else if ( group.Index < lastGroupIdx )
			{
				GalleryToolItemGroup belowGroup = group.GalleryTool.GetVisibleGroup( group.VisibleIndex + 1, 1, true );
				if ( null != belowGroup )
				{
					minValue = GetItemVirtualY( belowGroup, 0 );

					// Bottom limit is the item whose virtualY is determined by the below statement.
					//
					Rectangle originalRect = RectInsideBorders;
					minValue -= originalRect.Height - itemHeight;
				}
			}

			// In this case, top limit should be the virtual y of the item.
			//
			ScrollBarInfo.Value = Math.Max( minValue, Math.Min( GetItemVirtualY( group, row ), ScrollBarInfo.MaximumDragValue ) );
		}

		internal PopupGalleryTool GalleryTool
		{
			get 
			{ 
				return this.PrimaryContext as PopupGalleryTool; 
			}
		}

		internal bool IgnoreMouseEvents
		{
			get
			{
				return this.ignoreMouseEvents;
			}
		}

		internal Point LastMousePosition
		{
			get{ return this.lastMousePosition; }
			set{ this.lastMousePosition = value; }
		}


		internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ScrollBarInfo
		{
			get
			{
				// The scroll bar info is created on first use and hooked to ValueChanged.
				// OnDispose unhooks and disposes it.
				if ( null == this.scrollBarInfo )
				{
					this.scrollBarInfo = new Infragistics.Win.UltraWinScrollBar.ScrollBarInfo(this.GalleryTool.MenuAgent.ContainedControl, Orientation.Vertical, this.GalleryTool.ToolbarsManager.Appearances);
					this.scrollBarInfo.ValueChanged += new EventHandler(this.scrollBarInfo_ValueChanged);
				}

				return scrollBarInfo; 
			}
		}

		private UltraToolbarsManager ToolbarsManager { get { return this.GalleryTool.ToolbarsManager; } }

		#region scrollBarInfo_ValueChanged

		private void scrollBarInfo_ValueChanged(object sender, System.EventArgs e)
		{
			// save the current scroll position on the menu item
			this.menuItem.ScrollValue = this.ScrollBarInfo.Value;

			this.DirtyChildElements( );
		}

		#endregion //scrollBarInfo_ValueChanged
	}

	#endregion // PopupGalleryGroupAreaUIElement

	#region PopupGalleryGroupUIElement

	/// <summary>
	/// UIElement for the PopupGalleryGroupHeaderUIElement and 
	/// PopupGalleryGroupItemAreaUIElement
	/// </summary>
	public class PopupGalleryGroupUIElement : UIElement
	{		
		#region Semantics

		#region UIAutomationProvider

		/// <summary>
		/// Returns the appropriate provider for this group, or null if none is found.
		/// </summary>
		public override IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				// get the context menu item first
				GalleryToolMenuItem menuItem = this.GetContext(typeof(GalleryToolMenuItem)) as GalleryToolMenuItem;

				// if it's not null, get the appropriate child provider for this group
				if (menuItem != null)
				{
					FragmentUIAProviderStub providerStub = ((GalleryToolMenuItem.GalleryToolMenuItemUiaProviderStub)menuItem.AutomationProviderStub).GetProviderForGroup(this.Group);

					// null provider stub means no provider
					return (providerStub == null) ? null : providerStub.Provider;
				}

				return null;
			}
		}

		#endregion //UIAutomationProvider

		#region IsUiaElement

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool IsUiaElement
		{
			get { return true; }
		}

		#endregion //IsUiaElement

		#endregion //Semantics

		/// <summary>
		/// Initializes a new <see cref="PopupGalleryGroupUIElement"/>.
		/// </summary>	
		/// <param name="parent"></param>	
		/// <param name="group"></param>
		public PopupGalleryGroupUIElement(UIElement parent, GalleryToolItemGroup group)
			: base(parent)
		{
			this.PrimaryContext = group;
		}
		
		/// <summary>
		/// Overridden. Returns true.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Called after this instance has been drawn
		/// </summary>
		/// <param name="drawParams">The draw params</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			UltraToolbarsManager manager = this.GalleryTool.ToolbarsManager;
			
			// While customizing, a 2-pixel outline marks the group selected in the customize
			// dialog.
			if ( manager != null && manager.Customizing && manager.CustomizeDialog != null && Object.ReferenceEquals( this.Group, manager.CustomizeDialog.SelectedObject ))
			{
                using (Pen pen = Utilities.CreatePen(SystemColors.ControlText, 2.0f))
                    drawParams.Graphics.DrawRectangle(pen, 
						System.Drawing.Rectangle.Inflate(this.Rect, -1, -1));
			}
			
			base.OnAfterDraw(ref drawParams);
		}
		#region PositionChildElements
		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Initialize locals
			//
			UIElementsCollection childElements = this.ChildElements;

			this.childElementsCollection = null;

			Rectangle originalRect = this.RectInsideBorders;

			Rectangle groupItemAreaRect = originalRect;

			if (this.Group.ShowHeaderResolved)
			{
				PopupGalleryGroupHeaderUIElement headerElement = (PopupGalleryGroupHeaderUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupGalleryGroupHeaderUIElement), true);

				if ( null == headerElement )
					headerElement = new PopupGalleryGroupHeaderUIElement( this );

				// The header takes HeaderHeight from the top. The item area below gets what is
				// left.
				groupItemAreaRect.Height = this.Group.HeaderHeight;

				// always adjust the rect even on reused elements (upper left may have changed)
				headerElement.Rect = groupItemAreaRect;

				// add it to the child elements
				this.ChildElements.Add( headerElement );
			}
			else
			{
				// Without a header, the item area starts at the top and takes the full height.
				groupItemAreaRect.Height = 0;
			}

			PopupGalleryGroupItemAreaUIElement groupItemAreaElement = (PopupGalleryGroupItemAreaUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupGalleryGroupItemAreaUIElement), true);

			if ( null == groupItemAreaElement )
				groupItemAreaElement = new PopupGalleryGroupItemAreaUIElement(this);

			Rectangle r = new Rectangle(
				originalRect.X,
				groupItemAreaRect.Bottom,
				originalRect.Width,
				originalRect.Height - groupItemAreaRect.Height);

			// always adjust the rect even on reused elements (upper left may have changed)
			groupItemAreaElement.Rect = r;

			// add it to the child elements
			this.ChildElements.Add( groupItemAreaElement );
		}
		#endregion //PositionChildElements
		
		/// <summary>
		/// The gallery group
		/// </summary>
		public GalleryToolItemGroup Group
		{
			get { return this.PrimaryContext as GalleryToolItemGroup; }
		}

		/// <summary>
		/// The parent must be a PopupGalleryGroupAreaUIElement for this cast to succeed.
		/// </summary>
		internal PopupGalleryTool GalleryTool { get { return ((PopupGalleryGroupAreaUIElement)this.Parent).GalleryTool; } }
	}
	#endregion // PopupGalleryGroupUIElement
}
