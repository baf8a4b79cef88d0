using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Automation;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region GroupUIElement class

	/// <summary>
	/// UIElement for a group.
	/// </summary>
	public class GroupUIElement : UIElement
	{
		#region Constants

		/// <summary>
		/// Gap between the group header and the scroll button.
		/// </summary>
		internal static readonly int SCROLL_BUTTON_PADDING = 2;

		#endregion // Constants

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="GroupUIElement"/>
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
        /// <param name="group">The associated group</param>
		public GroupUIElement( UIElement parent, UltraExplorerBarGroup group ) : base( parent)
		{
			this.InitializeElement( group );
		}
		#endregion // Constructor

		#region DrawTheme

		/// <summary>
		/// Allows derived element to provide custom theme drawing. Return true to bypass normal theme drawing.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// the surrounding elements expect a particular child
			// construct when the ExplorerBar is null.
			//
			if ( this.ExplorerBar == null )
				return false;

			// do not allow theming unless explicitly allowed
			if ( this.ExplorerBar.ThemesActive == false )
				return false;

			if ( this.ExplorerBar.IsViewStyleExplorerBar == true )
			{
				Rectangle rectInsideBorders = this.RectInsideBorders;

				Rectangle rectGroupHeader = rectInsideBorders;
				Rectangle rectContainer = rectInsideBorders;

				rectGroupHeader.Height = this.ExplorerBar.Metrics.Header.GetHeight(this.Group, rectGroupHeader.Width );

				if ( this.Group.SettingsResolved.HeaderVisible == true )
				{
					rectContainer.Y += rectGroupHeader.Height;
					rectContainer.Height -= rectGroupHeader.Height;

					using ( SolidBrush brush = new SolidBrush( Color.Transparent )
						)
					{
						drawParams.Graphics.FillRectangle( brush, rectGroupHeader );
					}
				}

				// if this group is the animation group and the animation is pending, then
				// don't allow the thememanager to draw this element right now since the 
				// container contents will be undefined.
				//
				if ( this.ExplorerBar.AnimationGroup == this.Group && 
					!this.ExplorerBar.IsAnimationPending )
				{
					if ( this.ExplorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse ||
						this.ExplorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand )
					{
						// let the children draw themselves
						return true;
					}
				}

				// When the invalid region misses the container, true is still returned, so normal
				// theme drawing is skipped.
				Rectangle visibleRect = Rectangle.Intersect( drawParams.InvalidRect,
					rectContainer );

				if ( visibleRect.IsEmpty == true )
					return true; 

				// call the theme manager implementation of draw background
				//
				rectContainer.Inflate(1, 1);
				return XPThemes.Explorer.DrawBackground( ThemedExplorer.BackgroundType.NormalGroup, ref drawParams,
					rectContainer, visibleRect );
			}

			return false;
		}
		#endregion // DrawTheme

		#region DrawBackColor
        /// <summary>
        /// Overridden. Does not draw a back color for the <see cref="GroupUIElement"/>; the child elements draw the background.
        /// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// the element does not require background drawing since
			// its children draw it.
			//
		}
		#endregion // DrawBackColor

		#region InitAppearance
        /// <summary>
        /// Overridden. Does not initialize any appearance properties for this object.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}
		#endregion // InitAppearance

		#region ExplorerBar
		/// <summary>
        /// Returns the <see cref="UltraExplorerBar"/> associated with the <see cref="Group"/>.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				// Null when there is no group, or the group is not attached to a control.
				// Otherwise the control is taken from the control element, not from the group.
				if ( null == this.Group || null == this.Group.ExplorerBar )
					return null;

				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}
		#endregion // ExplorerBar

		#region Group
        /// <summary>
        /// Returns the <see cref="UltraExplorerBarGroup"/> associated with this ui element.
        /// </summary>
		public UltraExplorerBarGroup Group
		{
			get 
			{ 
				// Null if the primary context set in InitializeElement is not a group.
				return this.PrimaryContext as UltraExplorerBarGroup;
			}
		}
		#endregion // Group

		#region InitializeElement
		internal void InitializeElement( UltraExplorerBarGroup group )
		{
			this.PrimaryContext = group;
		}
		#endregion // InitializeElement

		#region GetHeaderUIElement

		private UltraExplorerBarGroupHeaderUIElement GetHeaderUIElement( UIElementsCollection oldElements )
		{
			// An existing header element from the previous layout is reused when there is one. Its
			// Enabled state is refreshed on every layout either way.
			UltraExplorerBarGroupHeaderUIElement headerUI = UIElement.ExtractExistingElement( oldElements, typeof( UltraExplorerBarGroupHeaderUIElement ), true ) as UltraExplorerBarGroupHeaderUIElement;

			if ( null == headerUI )
			{
				headerUI = new UltraExplorerBarGroupHeaderUIElement( this );
			}

			headerUI.Enabled = this.Group.EnabledResolved; 

			return headerUI;
		}

		#endregion // GetHeaderUIElement

		#region GetItemAreaOuterUIElement

		private ItemAreaOuterUIElement GetItemAreaOuterUIElement( UIElementsCollection oldElements )
		{
			ItemAreaOuterUIElement groupItemsOuterUI = UIElement.ExtractExistingElement( oldElements, typeof( ItemAreaOuterUIElement ), true ) as ItemAreaOuterUIElement;

			if ( null == groupItemsOuterUI )
			{
				groupItemsOuterUI = new ItemAreaOuterUIElement( this );
			}

			return groupItemsOuterUI;
		}

		#endregion // GetItemAreaOuterUIElement

        #region GetScrollButtonUIElement

        private ListbarScrollButtonUIElement GetScrollButtonUIElement( UIElementsCollection oldElements, bool up )
        {
            // A reused button may have been the other direction last time, so its type is reset
            // each time and its enabled state re-checked.
            ListbarScrollButtonUIElement scrollUI = UIElement.ExtractExistingElement(oldElements, typeof(ListbarScrollButtonUIElement), true) as ListbarScrollButtonUIElement;
            ScrollButton buttonType = up ? ScrollButton.Up : ScrollButton.Down;

            if ( null == scrollUI)
            {
                scrollUI = new ListbarScrollButtonUIElement(this, buttonType);
            }
            else
            {
                scrollUI.ScrollButtonType = buttonType;
            }

            scrollUI.VerifyEnabledState();
            return scrollUI;
        }

        #endregion // GetScrollButtonUIElement

		#region PositionChildElements
		/// <summary>
		/// Overridden. Causes any child elements to position themselves and
		/// determines if any child elements should be created or destroyed
		/// </summary>
		protected override void PositionChildElements()
		{
			// grab the current children
			UIElementsCollection oldElements = this.ChildElements;

			// set the cached collection object to null
			this.childElementsCollection = null;

			// Expandable-group styles stack header and item area. Every other style uses the
			// listbar layout.
			if (this.ExplorerBar.CurrentStyleSupportsExpandableGroups)
				this.PositionChildElementsExplorerBar( oldElements );
			else
				this.PositionChildElementsListbar( oldElements ); 
		}
		#endregion // PositionChildElements

		#region PositionChildElementsExplorerBar

		private void PositionChildElementsExplorerBar( UIElementsCollection oldElements )
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;

			Rectangle rectHeader = new Rectangle(0,0,0,0);
			Rectangle rectItemArea = new Rectangle(0,0,0,0);

			UltraExplorerBar bar = this.ExplorerBar;

			// create and position our header if it has a height
			//
			if ( this.Group.HeaderHeight > 0 )
			{
				UltraExplorerBarGroupHeaderUIElement headerUI = this.GetHeaderUIElement( oldElements );

				rectHeader = rectInsideBorders;

				rectHeader.Height = this.Group.HeaderHeight;

                if (null != bar && bar.IsVisualStudio2005ToolboxStyle)
                {
                    // Insets the header 2 pixels on each side. A 200-pixel-wide header becomes 196
                    // wide, starting 2 pixels in.
                    rectHeader.Inflate(-2, 0);
                }

                headerUI.Rect = rectHeader;

				this.ChildElements.Add( headerUI );
			}
			
			// create and position our items
			//
			ItemAreaOuterUIElement groupItemsOuterUI = (ItemAreaOuterUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ItemAreaOuterUIElement ), true );
			if ( null == groupItemsOuterUI )
			{
				groupItemsOuterUI = new ItemAreaOuterUIElement( this );
			}

			rectItemArea = rectInsideBorders;

			// The item area starts directly below the header. With top 0, height 300 and a
			// 24-pixel header, it spans Y 24 with height 276.
			rectItemArea.Y = rectInsideBorders.Top + rectHeader.Height;
			rectItemArea.Height -= rectHeader.Height;

			groupItemsOuterUI.Rect = rectItemArea;
			this.ChildElements.Add( groupItemsOuterUI );
		}
		#endregion // PositionChildElementsExplorerBar

		#region PositionChildElementsListbar

		private void PositionChildElementsListbar( UIElementsCollection oldElements )
		{
			UltraExplorerBar bar = this.ExplorerBar;

			bool isNavPane = bar != null ? (bar.IsOutlookNavigationPaneStyle) : false;
			// A flyout is only recognized in the navigation pane style.
			bool isFlyout  = isNavPane && this.IsOnNavigationPaneFlyout;
			UltraExplorerBarGroup group = this.Group;
			bool isSelected = group != null ? group.Selected : false;

            // we'll need to obtain the scroll width to base certain calculations on.
            int scrollWidth;
            // Without a control, the system vertical scroll bar width is used.
            if(null != bar)
                scrollWidth = bar.GetScrollBarWidth();
            else
                scrollWidth = SystemInformation.VerticalScrollBarWidth;


			Rectangle rectInsideBorders = this.RectInsideBorders;

            int padding = 0;

            // Only the Office 2000 toolbox leaves a gap between the header and the scroll button.
            if (bar.IsViewStyleOffice2000 && bar.Style == UltraExplorerBarStyle.Toolbox)
                padding = SCROLL_BUTTON_PADDING;

			ItemAreaOuterUIElement groupItemsOuterUI = null;

			// A selected group with a hidden header gives its whole rectangle to the item area.
			if ( isSelected && !group.SettingsResolved.HeaderVisible )
			{
				groupItemsOuterUI = this.GetItemAreaOuterUIElement( oldElements );

				groupItemsOuterUI.Rect = rectInsideBorders;
				this.ChildElements.Add( groupItemsOuterUI );

				// Container control visibility is only changed when no animation is active or
				// pending.
				if ( group.IsControlContainer && 
					!bar.IsAnimationActive && !bar.IsAnimationPending )
				{
					group.SetContainerControlVisibleStatus(true);					
				}
			}
			else
			{
				Rectangle rectHeader = Rectangle.Empty;

				// In a flyout, no header is created and rectHeader stays empty.
				if ( !isFlyout )
				{
					rectHeader = rectInsideBorders;

					if (isNavPane)
					{
						rectHeader.Height = bar.Metrics.Header.GetHeight(group, rectInsideBorders.Width, !this.IsInNavigationGroupHeaderArea );
					}
					else
					{
						rectHeader.Height = bar.Metrics.Header.GetHeight(group, rectInsideBorders.Width);
					}

					ScrollButtonUIElement scrollUI = null;

					if ( bar.IsToolboxStyle && bar.Scrollbars != ScrollbarStyle.Never)
					{
						// We need to layout the scroll buttons for the selected (expanded) 
						// group and the group below it.
						//
						if (isSelected || group.VisibleIndex == bar.SelectedGroup.VisibleIndex+1)
						{
							// With a 200-wide header, a scroll width of 17 and padding 2, the
							// header shrinks to 181. The button then sits at X 183 with width 17,
							// ending at 200.
							rectHeader.Width -= scrollWidth + padding;

							scrollUI = this.GetScrollButtonUIElement( oldElements, isSelected );

                            scrollUI.Rect = new Rectangle(rectHeader.Right + padding,
                               rectHeader.Top, scrollWidth,
                               rectHeader.Height);
						}
					}

					UltraExplorerBarGroupHeaderUIElement headerUI = this.GetHeaderUIElement( oldElements );
                    headerUI.Rect = rectHeader;
                    headerUI.HotTracking = this.Group.SettingsResolved.HotTracking;

					this.ChildElements.Add( headerUI );

					if ( null != scrollUI )
						this.ChildElements.Add( scrollUI );
				}

                // Only draw the item area in the nav pane area and not in a popup pane.
                // 
                if ( (!isNavPane && isSelected) || 
                    (isNavPane && isSelected && !this.IsInNavigationGroupHeaderArea) )
				{
					// create and position our items
					//
					int headerHeightPlusSpacing = rectHeader.Height ;

					// For the last visible selected toolbox group, the header height is subtracted
					// twice to leave a row below the item area for the down button. With height
					// 300 and a 24-pixel header, the item area height becomes 252 instead of 276.
					if ( bar.IsToolboxStyle && isSelected 
						&& group.IsLastVisibleGroup )
					{
                        headerHeightPlusSpacing *= 2;
					}
					


					Rectangle rectItemArea = new Rectangle(
						rectInsideBorders.Left,
                        rectInsideBorders.Top + rectHeader.Height,
						rectInsideBorders.Width,
                        rectInsideBorders.Height - headerHeightPlusSpacing );

					// Nav pane support. We have to put the 
					// PaneCollapsedItemArea element in the Group's
					// ChildElements collection when the navigation
					// pane is collapsed.
					//
					bool isPaneCollapsed = bar.IsNavigationPaneCollapsed;

					// A collapsed navigation pane shows the collapsed-area element instead of the
					// items, except inside the flyout.
					if ( ! isPaneCollapsed || isFlyout )
					{				
						groupItemsOuterUI = this.GetItemAreaOuterUIElement( oldElements );

						groupItemsOuterUI.Rect = rectItemArea;
						this.ChildElements.Add( groupItemsOuterUI );
					}
					else
					{
						NavigationPaneCollapsedGroupAreaUIElement collapsedGroupOuterUI = null;

						// Try to get the element from the oldElements collection.
						//
						collapsedGroupOuterUI = UIElement.ExtractExistingElement( oldElements, typeof( NavigationPaneCollapsedGroupAreaUIElement ), true ) as NavigationPaneCollapsedGroupAreaUIElement;

						// If not found, create a new one.
						if ( null == collapsedGroupOuterUI )
							collapsedGroupOuterUI = new NavigationPaneCollapsedGroupAreaUIElement( this );

						collapsedGroupOuterUI.Rect = rectItemArea;

						// Add that to the ChildElements.
						this.ChildElements.Add( collapsedGroupOuterUI );
					}

					if ( bar.IsToolboxStyle && bar.Scrollbars != ScrollbarStyle.Never 
						&& isSelected 
						&& group.IsLastVisibleGroup 
						)
					{
						// display only the down arrow at the bottom
						ScrollButtonUIElement scrollUI = null;

						scrollUI = this.GetScrollButtonUIElement( oldElements, false );

                        // The down button goes one pixel below the item area, in the same column
                        // as the header's scroll button and with the header's height.
                        scrollUI.Rect = new Rectangle(rectHeader.Right + padding,
                            groupItemsOuterUI.Rect.Bottom + 1, scrollWidth,
                            rectHeader.Height );

						this.ChildElements.Add( scrollUI );
					}

					if ( group.IsControlContainer && 
						! bar.IsAnimationActive && !bar.IsAnimationPending )
					{
						bool setVisibleStatus = true;
						// Inside a collapsed pane, the container control is hidden unless it is
						// shown in the flyout.
						if ( isPaneCollapsed && ! isFlyout )
							setVisibleStatus = false;

						group.SetContainerControlVisibleStatus( setVisibleStatus );				
					}
				}
				else if ( group.IsControlContainer )
				{
					// The item area is out of nav pane display area, so hide the embeddable
					// control.
					// 
					if ( ! ( isNavPane && this.IsInNavigationGroupHeaderArea && isSelected ) )
						group.SetContainerControlVisibleStatus( false );
				}
			}
		}
		#endregion // PositionChildElementsListbar

		#region IsInNavigationGroupHeaderArea

		internal bool IsInNavigationGroupHeaderArea
		{
			get
			{
				// True only in the navigation pane style, and only when this element sits under a
				// navigation area element.
				NavigationAreaUIElement navPaneArea = this.GetAncestor(typeof(NavigationAreaUIElement)) as NavigationAreaUIElement;
				return this.ExplorerBar.IsOutlookNavigationPaneStyle && null != navPaneArea;
			}
		}
		#endregion //IsInNavigationGroupHeaderArea

		#region IsPointInDropArea
		internal bool IsPointInDropArea( bool top, Point point )
		{
			Rectangle dropArea;
			// Integer division. With top 100 and height 41, each area is 20 rows tall: the top
			// area covers 100 to 119 and the bottom 121 to 140. Row 120 is in neither.
			int height = this.Rect.Height / 2;

			if ( top )
				 dropArea = new Rectangle( this.Rect.Left, this.Rect.Top, this.Rect.Width,height);
			else
				dropArea = new Rectangle( this.Rect.Left, this.Rect.Bottom - height, this.Rect.Width, height );
				
			if (dropArea.Contains(point)) 
				return true;
			
			return false;
		}
		#endregion // IsPointInDropArea

        #region UIA Automation

        #region IsOnNavigationPaneFlyout
        private bool IsOnNavigationPaneFlyout
        {
            get
            {
                NavigationPaneFlyoutContainerControlUIElement navFlyoutParent = this.GetAncestor(typeof(NavigationPaneFlyoutContainerControlUIElement)) as NavigationPaneFlyoutContainerControlUIElement;
                return null != navFlyoutParent;
            }
        }
        #endregion //IsOnNavigationPaneFlyout

        #region CreateUIAutomationProvider
        /// <summary>
        /// Creates and returns the IRawElementProviderFragment for the element
        /// </summary>
        /// <returns></returns>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The provider is taken from the group's provider stub rather than built by this
            // element.
            return this.Group.GetUiaProviderStub().Provider;
        }
        #endregion //CreateUIAutomationProvider

        #region UIAutomationProvider

        /// <summary>
        /// Returns the UI automation provider for the element
        /// </summary>
        /// <see cref="UIElement.UIAutomationProvider"/>
        public override IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                // Nothing is cached here; every read goes through CreateUIAutomationProvider.
                return this.CreateUIAutomationProvider();
            }
        }
        #endregion //UIAutomationProvider

        #region IsUiaElement

        /// <summary>
        /// For elements that correspond to items in external applications, such as those that compose scrollable lists or toolbars extenders, this property returns true; otherwise false.
        /// </summary>
        /// <see cref="UIElement.IsUiaElement"/>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }
        #endregion //IsUiaElement

        #endregion //UIA Automation
    }


    #endregion // GroupUIElement class
}
