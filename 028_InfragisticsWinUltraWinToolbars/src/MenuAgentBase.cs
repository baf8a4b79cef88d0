using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Base class for agents that work with a <see cref="PopupControlBase"/>. 
	/// Implements <see cref="IDisposable"/>.
	/// </summary>
	internal abstract partial class MenuAgentBase : Shared.SubObjectBase, Win.UIAutomation.IProvideUIAutomation
	{
		#region Private Variables

		private Win.UIAutomation.Stubs.FragmentUIAProviderStub	uiaProviderStub;

		private UltraToolbarsManager					toolbarsManager = null;

		// Cached OwningControlForDropDown since the value is returned by DropDownManager. 
		// DropDownManager can raise exception when called from finalizer.
		//
		private Control									owningControlForDropDown = null;
		private PopupControlBase						popupControl = null;

		private MenuItemsCollection						menuItems = null;
		private MenuItemBase							activeMenuItem = null;
		private EventHandler							closeUpEventHandler = null;

		private ShadowManager							shadowManager = null;
		private	ShadowManager							shadowManagerSupplemental;

		private Timer									scrollTimer = null;
		private	Timer									showFullMenusTimer = null;
		private ScrollDirection							scrollDirection = ScrollDirection.ScrollNone;

		private int										firstItemIndex = 0;

		private bool									displayMoreItemsChevron = false;
		private bool									showFullMenuTimerExpired = false;
		private bool									menuItemsActivated = false;
		private bool									dropDownHidden = false;

		internal const int								ShowFullMenusImmediately = -1;

		// An internal flag used to allow us to not raise the PopupOpened event until
		// after we have set up the shadows and some other things. This allows us
		// to guarantee the order in which ToolTips are displayed.
		//
		private bool									isOpening = false;

		private GrabHandleLocation						grabHandleLocation = GrabHandleLocation.None;
		private int										widthConstraint;
		
		private DropDownManager.AutoCloseUpDelegate		autoCloseUpHandler				= null;

		private MiniToolbarWindow						associatedMiniToolbarWindow		= null;

		#endregion Private Variables

		#region UiAutomation Provider Creation

		#region UIRole

		internal abstract Infragistics.Win.AppStyling.UIRole UIRole { get; }

		#endregion // UIRole

		/// <summary>
		/// Returns the associated <see cref="PopupControlBase"/>. This method should only be called after the DropDown has been called.
		/// </summary>
		/// <returns></returns>
		protected internal abstract PopupControlBase GetPopupControl();

		/// <summary>
		/// Resolves the specified UI role. This method should be overridden by any agent 
		/// that needs to resolve its UI role.
		/// </summary>
		/// <param name="appearance">Appearance object to resolve</param>
		/// <param name="requestedProps">Properties needed.</param>
		/// <param name="context">Specific context such as instance of a tool</param>
		protected internal abstract void 
		ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context);

		/// <summary>
		/// Creates and returns a stub instance of <see cref="UIAutomation.Stubs.FragmentUIAProviderStub"/> derived type.
		/// </summary>
		/// <returns>The automation provider.</returns>
		protected virtual MenuAgentBaseUiaProviderStub CreateUIAutomationStub()
		{
			// Menus owned by back stage tools get a stub with a level-based automation id.
			PopupToolBase popupTool = this.PopupTool;
			if (popupTool != null && popupTool.IsOnBackStage)
				return new BackStageOwnedMenuAgentUiaProviderStub(this);
			
			return new MenuAgentBaseUiaProviderStub(this);
		}

		System.Windows.Automation.Provider.IRawElementProviderFragment Win.UIAutomation.IProvideUIAutomation.UIAutomationProvider
		{
			get 
			{
				if (this.uiaProviderStub == null)
				{ 
					this.uiaProviderStub = this.GetAutomationProvider();
				}

				// Creation can return null; it is tried again on the next access.
				return this.uiaProviderStub == null ? null : this.uiaProviderStub.Provider;
			}
		}

		/// <summary>
		/// Returns, and creates if necessary, the <see cref="UIAutomation.Stubs.FragmentUIAProviderStub"/> for this agent.
		/// </summary>
		/// <returns></returns>
		protected virtual Win.UIAutomation.Stubs.FragmentUIAProviderStub GetAutomationProvider()
		{
			return this.CreateUIAutomationStub();
		}
		#endregion UiAutomation Provider Creation

		#region Constructor

		internal MenuAgentBase(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}

        #endregion Constructor


        #region Base Class Overrides

        /// <summary>
        /// Called when this object is disposed of.
        /// </summary>
        protected override void OnDispose()
		{
			// Shadows and timers are torn down before the popup control is disposed, so timer
			// ticks or shadows cannot refer to a disposed popup.
			base.OnDispose( );

			this.DestroyDropShadows();

			if ( null != this.scrollTimer )
			{
				this.scrollTimer.Enabled = false;
				this.scrollTimer.Tick -= new EventHandler( this.ScrollTimerExpired );
				this.scrollTimer.Dispose( );
				this.scrollTimer = null;
			}

			if ( null != this.showFullMenusTimer )
			{
				this.showFullMenusTimer.Enabled = false;
				this.showFullMenusTimer.Tick -= new EventHandler( this.ShowFullMenusTimerExpired );
				this.showFullMenusTimer.Dispose( );
				this.showFullMenusTimer = null;
			}

			if ( null != this.menuItems )
			{
				this.menuItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.menuItems.Dispose( );
				this.menuItems = null;
			}

			if ( null != this.popupControl )
			{
				this.popupControl.Dispose( );
				this.popupControl = null;
			}

			if ( null != this.shadowManager )
				MenuAgentBase.DestroyShadowManager( ref this.shadowManager );

			if ( null != this.shadowManagerSupplemental )
				MenuAgentBase.DestroyShadowManager( ref this.shadowManagerSupplemental );

			// the mini toolbar window may still be around when we got disposed 
			// by the toolbars manager (i.e. in design mode). we need to null its 
			// reference to us cause otherwise when that control is disposed and its 
			// undocked, we will get disposed and then it tries to reference us again
			if (null != this.associatedMiniToolbarWindow)
			{
				this.associatedMiniToolbarWindow.AssociatedPopup = null;
				this.associatedMiniToolbarWindow = null;
			}

			this.owningControlForDropDown = null;
			this.activeMenuItem = null;

			this.toolbarsManager = null;
		}

        #endregion Base Class Overrides


        #region Internal Properties

        internal MenuItemBase ActiveMenuItem
		{
			get { return this.activeMenuItem; }
		}
		internal virtual bool AllowCreatePopupToolbar
		{
			get { return true; }
		}

		internal bool AllowResizeResolved
		{
			get { return this.AllowResize && !this.IsParentLeftApplicationMenu; }
		}

		internal int AutoDropDownDelay
		{
			get
			{
				// When the Office 2007 style is in effect, the menus of the application menu
				// drop down faster to make the navigation smoother.
				// 
				if ( this.ToolbarsManager.EnforceOffice2007Resolution
					&& null != this.PopupTool && this.IsParentLeftApplicationMenu )
				{
					// The application menu uses shorter auto drop-down delays of 300 ms, compared
					// with 500 ms for other menus.
					return null != this.PopupTool && this.PopupTool.DisplayDropDownArrowSegmented 
						? AUTODROPDOWN_APPLICATION_SPLIT_MENU_DELAY : AUTODROPDOWN_APPLICATION_MENU_DELAY;
				}

				return AUTODROPDOWN_DELAY;
			}
		}


		internal bool IsDropDownHidden
		{
			get { return this.dropDownHidden; }
		}

		internal object DefaultContext
		{
			get { return this; }
		}

		internal virtual System.Windows.Forms.Border3DSide DropDownBorderSides
		{
			get { return System.Windows.Forms.Border3DSide.All; }
		}

		internal virtual Infragistics.Win.UIElementBorderStyle DropDownBorderStyle
		{
			get 
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				switch (tm.StyleResolved)
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
						return UIElementBorderStyle.Rounded1Etched;
					case ToolbarStyle.Office2000:
						return UIElementBorderStyle.Raised;
					case ToolbarStyle.Office2013:
						return UIElementBorderStyle.Solid;
					default:
						return UIElementBorderStyle.Solid;
				}
			}
		}
		
		internal System.Drawing.Rectangle DropDownRect
		{
			get
			{
				return DropDownManager.GetDropDownScreenRect(this.OwningControlForDropDown);
			}
		}
		

		internal Infragistics.Win.GrabHandleLocation GrabHandleLocation
		{
			get { return this.grabHandleLocation; }
		}

		internal virtual bool IncludePaddingAroundMenuItems
		{
			get { return true; }
		}

		internal bool IsCloseUpPending
		{
			get
			{
				return null != this.ToolbarsManager 
					&& this.ToolbarsManager.DropdownCloseupManager.IsCloseUpPending( this );
			}
		}

		internal bool IsDropdownPending
		{
			get
			{
				return null != this.ToolbarsManager 
					&& this.ToolbarsManager.DropdownCloseupManager.IsDropdownPending( this );
			}
		}

		// When the agent is for the main menu, we shouldn't show the icon area or the side strip.
		// 
		internal bool IsParentLeftApplicationMenu
		{
			get
			{
				return null != this.PopupTool && this.PopupTool.OwningApplicationMenuArea is ApplicationMenuLeftArea;
			}
		}


		internal virtual bool IsOpen
		{
			get
			{
				if ( null == this.popupControl )
					return false;

				return DropDownManager.IsDroppedDown( this.OwningControlForDropDown );
			}
		}

		internal bool IsOpening
		{
			get { return this.isOpening; }
		}

		internal bool IsShowFullMenuTimerExpired
		{
			get { return this.showFullMenuTimerExpired; }
		}

		internal MenuItemsCollection MenuItems
		{
			get
			{
				if ( null == this.menuItems )
				{
					this.menuItems = new MenuItemsCollection( this );
					this.menuItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.menuItems;
			}
		}

		internal bool MenuItemsActivated
		{
			get { return this.menuItemsActivated; }
			set 
			{ 
				this.menuItemsActivated = value; 
			}
		}

		internal PopupMenuMetrics Metrics
		{
			get
			{
				// The back stage navigation menu, menus on the back stage and all other menus each
				// use their own metrics.
				if (this is BackStageMenuAgent)
					return this.ToolbarsManager.BackStageNavigationMenuMetrics;

				if (this.PopupTool != null && this.PopupTool.IsOnBackStage)
					return this.ToolbarsManager.BackStageMetrics;

				return this.ToolbarsManager.Metrics; 
			}
		}

		internal System.Windows.Forms.Control OwningControlForDropDown
		{
			get { return this.owningControlForDropDown; }
		}

		protected internal PopupControlBase PopupControl
		{
			get { return this.popupControl; }
			set
			{
				// The manager keeps the open popup controls, the current one last: a popup control
				// is set while its drop down opens and cleared when it closes or fails.
				if ( null != this.toolbarsManager && null != this.popupControl )
					this.toolbarsManager.PopupControls.Remove( this.popupControl );

				this.popupControl = value;

				// Every assigned popup control is given the same control name.
				if ( null != this.popupControl )
					this.popupControl.Name = "PopupControl";

				if ( null != this.toolbarsManager && null != this.popupControl )
					this.toolbarsManager.PopupControls.Add( this.popupControl );
			}
		}

		internal int ShowFullMenuDelayShort
		{
			get { return this.ToolbarsManager.ShowFullMenusDelay; }
		}

		internal int ShowFullMenuDelayLong
		{
			// The long delay is always ten times the manager's full-menu delay.
			get { return this.ShowFullMenuDelayShort * 10; }
		}

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}
		

		internal int VisibleMenuItemCount
		{
			get
			{
				int count = 0;

				foreach (MenuItemBase menuItem in this.MenuItems)
				{
					// With hidden items, only recently used items are counted, so the count can be
					// 0 while items exist.
					if (this.HideNonRecentlyUsedItems == false)
						count++;
					else
					{
						if ( menuItem.RecentlyUsed )
							count++;
					}
				}

				return count;
			}
		}

		private Timer ShowFullMenusTimer
		{
			get
			{
				if ( null == this.showFullMenusTimer )
				{
					this.showFullMenusTimer = Utilities.CreateTimer( );
					this.showFullMenusTimer.Enabled = false;
					this.showFullMenusTimer.Tick += new EventHandler( this.ShowFullMenusTimerExpired );
				}

				return this.showFullMenusTimer;
			}
		}

		private Timer ScrollTimer
		{
			get
			{
				if ( null == this.scrollTimer )
				{
					this.scrollTimer = Utilities.CreateTimer( );
					this.scrollTimer.Enabled = false;
					this.scrollTimer.Tick += new EventHandler( this.ScrollTimerExpired );
				}

				return this.scrollTimer;
			}
		}

		#endregion // Internal Properties

		#region Internal Methods
		internal void ActivateMenuItem( MenuItemBase itemToActivate )
		{
			// The previous item is deactivated only while it is still in a collection and differs
			// from the new one.
			if ( null != this.activeMenuItem && null != this.activeMenuItem.ParentCollection
				&& this.activeMenuItem != itemToActivate )
				this.activeMenuItem.Deactivate( );

			// An item already removed from its collection is neither activated nor scrolled into
			// view.
			if ( null != itemToActivate.ParentCollection )
			{
				itemToActivate.Activate( );

				// Scroll the activated item into view. Scrolling up and down
				// are checked differently.
				//
				if ( itemToActivate.Index < this.GetFirstItemIndex( itemToActivate ) )
				{
					// Scrolling up only changes the first index, and this test reads indexes
					// rather than layout, so the loop needs no relayout until it finishes.
					while (itemToActivate.Index < this.GetFirstItemIndex(itemToActivate))
						this.DoScroll(false, true, itemToActivate);

					this.PopupControl.ControlElement.DirtyChildElements(true);

					// the positions of the elements changed so the key tips need to be updated
					if (null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown)
					{
						this.PopupControl.ControlElement.VerifyChildElements();
						this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips();
						// Returning early skips nothing here; only the key tips need refreshing
						// after the elements have been verified.
						return;
					}
				}
				else
				{
					int lastItemIndex = this.GetLastItemIndex(itemToActivate);

					if (itemToActivate.Index > lastItemIndex)
					{
						// Scrolling down stops as soon as a scroll step leaves the first index
						// unchanged. Without that check, an item that can never fit would keep
						// this loop running forever.
						while (itemToActivate.Index > lastItemIndex)
						{
							int priorFirstItemIndex = this.GetFirstItemIndex(itemToActivate);
							this.DoScroll(true, true, itemToActivate);
							if (priorFirstItemIndex == this.GetFirstItemIndex(itemToActivate))
								break;

							// The elements must be dirtied and verified before GetLastItemIndex is
							// called again, because that method reads the laid-out child elements
							// rather than the indexes.
							this.PopupControl.ControlElement.DirtyChildElements(true);
							this.PopupControl.ControlElement.VerifyChildElements(true);

							lastItemIndex = this.GetLastItemIndex(itemToActivate);
						}

						if (null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown)
							this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips();
					}
				}
			}
		}
		internal Size CalculateRequiredDropDownSize()
		{
			Size preferredMinSize, localMaxSize;
			Size minSize = new Size(0, 0), preferredSize = new Size(0, 0);

			this.CalculateRequiredDropDownSize(out minSize, out preferredMinSize, out preferredSize, out localMaxSize);

			return preferredSize;
		}

		internal virtual void CalculateRequiredDropDownSize(out System.Drawing.Size minSize,
			out System.Drawing.Size preferredMinSize, out System.Drawing.Size preferredSize, out System.Drawing.Size maxSize)
		{
			// The application menu takes its size from the owned menu area.
			// 
			if ( this.IsParentLeftApplicationMenu )
			{
				Size sz, localMaxSize;

				Rectangle rcMainMenu = this.ToolbarsManager.Ribbon.ApplicationMenu.LeftAreaOwnedMenuDropDownRect;

				int height, itemHeight;

				sz = rcMainMenu.Size;
				localMaxSize = sz;

				itemHeight = 0;
				foreach ( MenuItemBase item in this.MenuItems )
				{
					if ( !this.HideNonRecentlyUsedItems || item.RecentlyUsed )
						itemHeight = item.AllowResize ? Math.Max( itemHeight, item.MinimumSize.Height ) : Math.Max( itemHeight, item.CachedSize.Height );
				}

				itemHeight += this.GetNonMenuItemHeight( );

				height = Math.Max( sz.Height, itemHeight );

				localMaxSize.Height = height;
				maxSize = localMaxSize;
				preferredSize = localMaxSize;
				preferredMinSize = localMaxSize;
				minSize = localMaxSize;
				
				return;
			}
	
			try
			{
				// Graphics caching is ended in the finally block, so an exception while measuring
				// items cannot leave the cache turned on.
				DrawUtility.BeginGraphicsCaching();

				this.CalculateSizeRequiredForMenuItems( this.MenuItems, this.firstItemIndex, out this.displayMoreItemsChevron, out minSize,
					out preferredMinSize, out preferredSize, out maxSize );

				System.Drawing.Size borderSize = new System.Drawing.Size(0, 0);

				// account for padding
				if (this.IncludePaddingAroundMenuItems)
					borderSize.Height += 2 * this.Metrics.PaddingAroundMenuitem;


				UIElementBorderWidths bw = this.ToolbarsManager.CalculateBorderWidths(this.DropDownBorderStyle, this.DropDownBorderSides);

				// We need to add side strip width.
				// 
				if (this.IsSideStripVisible)
					borderSize.Width += this.SideStripWidth;

				// redefine the required size to include the border around the element
				borderSize.Width += bw.Left + bw.Right;

				// account for padding
				if (this.IncludePaddingAroundMenuItems)
					borderSize.Width += 2 * this.Metrics.PaddingAroundMenuitem;

				borderSize.Height += this.GetNonMenuItemHeight();

				// redefine the required size to include the border around the element
				minSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow(minSize, borderSize);
				preferredMinSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow(preferredMinSize, borderSize);
				preferredSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow(preferredSize, borderSize);
				
				// Account for the maximum size
				maxSize = ToolbarsManagerUtilities.AddSizesWithoutOverflow(maxSize, borderSize);
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();
			}
		}

		internal void CalculateSizeRequiredForMenuItems( MenuItemsCollection menuItems, int firstItemIndex,
			out bool displayMoreItemsChevron, out System.Drawing.Size minSize,
			out System.Drawing.Size preferredMinSize, out System.Drawing.Size preferredSize, out System.Drawing.Size maxSize )
		{
			int requiredWidth = 0;
			int visibleItemCount = 0;

			MenuItemBase variableSizeMenuItem = null;
			System.Drawing.Size variableSizeMenuItemMinSize = System.Drawing.Size.Empty;

			// Go through all the menu items and find the item with the
			// longest size
			for ( int i = 0; i < menuItems.Count; ++i )
			{
				MenuItemBase currItem = menuItems[i];

				if (!this.HideNonRecentlyUsedItems || currItem.RecentlyUsed)
				{
					visibleItemCount++;

					// account for padding
					int paddingSize = 2 * currItem.Padding.Width;											

					// Only the first visible resizable item becomes the variable-size item. Later
					// resizable items contribute just their minimum width and, in the height pass,
					// their minimum size.
					if (variableSizeMenuItem == null &&
						currItem.AllowResize && this.AllowResizeResolved)
					{
						variableSizeMenuItem = currItem;
						variableSizeMenuItemMinSize = currItem.CachedSize;
						variableSizeMenuItemMinSize.Width += paddingSize;
					}
					else
					{
						if (currItem.AllowResize && this.AllowResizeResolved)
							requiredWidth = Math.Max(requiredWidth, currItem.MinimumSize.Width + paddingSize);
						else
							requiredWidth = Math.Max(requiredWidth, currItem.CachedSize.Width + paddingSize);
					}
				}
			}

			// When every item is hidden as not recently used, the width is still taken from all
			// items, so the menu never collapses to zero width.
			if (visibleItemCount == 0)
			{
				for (int i = 0; i < menuItems.Count; ++i)
				{
					MenuItemBase currItem = menuItems[i];

					System.Drawing.Size currItemSize = currItem.CachedSize;
					currItemSize.Width += 2 * currItem.Padding.Width;
					requiredWidth = Math.Max(requiredWidth, currItemSize.Width);
				}
			}

			displayMoreItemsChevron = false;
			System.Drawing.Size calculatedSize = new System.Drawing.Size(0, 0);
			int paddingBetweenMenuItems = this.Metrics.PaddingBetweenMenuItems;

			// Heights are summed only from the first scrolled index, so items scrolled off the top
			// do not count toward the required height.
			for (int i = firstItemIndex; i < menuItems.Count; ++i)
			{
				MenuItemBase currItem = menuItems[i];

				// A single hidden item anywhere below the first index is enough to turn on the
				// more-items chevron, and the hidden item adds no height.
				if (this.HideNonRecentlyUsedItems && !currItem.RecentlyUsed)
					displayMoreItemsChevron = true;
				else
				{
					System.Drawing.Size calcSize;

					if (variableSizeMenuItem != null && variableSizeMenuItem != currItem &&
						currItem.AllowResize)
						calcSize = currItem.MinimumSize;
					else
						calcSize = currItem.CachedSize;

					// account for padding
					calcSize.Height += 2 * currItem.Padding.Height;

					calculatedSize.Height += calcSize.Height;

					// if this menu item is preceded by a separator, add it's height
					if (currItem.IsFirstInGroupResolved)
						calculatedSize.Height += this.Metrics.MenuitemSeparatorHeight;

					// add in the ammount of padding between the menu items
					calculatedSize.Height += paddingBetweenMenuItems;
				}
			}

			// add in the calculated width
			calculatedSize.Width = requiredWidth;

			if ( this.AllowResizeResolved && null != variableSizeMenuItem )
			{
				preferredMinSize = calculatedSize;
				minSize = calculatedSize;
				maxSize = calculatedSize;
				preferredSize = calculatedSize;

				System.Drawing.Size maxSizeOfVariableItem = variableSizeMenuItem.MaximumSize;
				System.Drawing.Size minSizeOfVariableItem = variableSizeMenuItem.MinimumSize;
				System.Drawing.Size preferredMinimumSizeOfVariableItem = variableSizeMenuItem.PreferredMinimumSize;
				System.Drawing.Size preferredSizeOfVariableItem = variableSizeMenuItem.PreferredSize;

				// calculate the preferred size of the menu
				// --------------------------------------------------------------
				preferredSize.Width = Math.Max(preferredSize.Width, preferredSizeOfVariableItem.Width);
				// Only the variable-size item's height changes with width. Its cached height is
				// swapped for the height it needs at the preferred width. For example, cached 40
				// and required 60 at the new width makes the menu 20 taller.
				preferredSize.Height += variableSizeMenuItem.GetRequiredHeight(preferredSize.Width) - variableSizeMenuItemMinSize.Height;
				// --------------------------------------------------------------

				maxSize.Width = Math.Max(preferredSize.Width, maxSizeOfVariableItem.Width);
				// Each bound swaps the variable item's cached height for that bound's height.
				// calculatedSize already includes the cached height via CachedSize. For example,
				// 200 + (120 - 40) gives a maximum height of 280.
				maxSize.Height += maxSizeOfVariableItem.Height - variableSizeMenuItemMinSize.Height;

				minSize.Width = Math.Max(calculatedSize.Width, minSizeOfVariableItem.Width);
				minSize.Height += minSizeOfVariableItem.Height - variableSizeMenuItemMinSize.Height;

				preferredMinSize.Width = Math.Max(calculatedSize.Width, preferredMinimumSizeOfVariableItem.Width);
				preferredMinSize.Height += preferredMinimumSizeOfVariableItem.Height - variableSizeMenuItemMinSize.Height;

				return;
			}

			maxSize = calculatedSize;
			preferredSize = calculatedSize;
			preferredMinSize = calculatedSize;
			minSize = calculatedSize;
		}

		internal void CancelPendingDropDown( )
		{
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this );
		}

		internal static void CancelPendingDropDowns( MenuItemsCollection menuItems )
		{
			foreach ( MenuItemBase menuItem in menuItems )
			{
				PopupToolBase popupTool = null;

				if ( null != menuItem.Tool )
					popupTool = menuItem.Tool as PopupToolBase;

				if ( null != popupTool && popupTool.IsMenuAgentCreated )
					popupTool.MenuAgent.CancelPendingDropDown( );
			}
		}

		internal void CancelPendingFullMenuDisplay( )
		{
			if ( null != this.showFullMenusTimer )
				this.showFullMenusTimer.Enabled = false;
		}

		internal virtual void CancelPendingSubmenuDropDowns( )
		{
			MenuAgentBase.CancelPendingDropDowns( this.MenuItems );
		}

		internal virtual void CloseOpenSubmenuTools( MenuItemBase excludeMenuItem, bool delay )
		{
			foreach ( MenuItemBase menuItem in this.MenuItems )
			{
				if ( null == excludeMenuItem || !menuItem.Equals( excludeMenuItem ) )
					menuItem.CloseDropDown( delay );
			}
		}

		internal void CloseDropDown( bool delay )
		{
			this.CloseDropDown( delay, true, false );
		}

		/// <summary>
		/// Closes the drop down associated with this agent.
		/// </summary>
		/// <param name="delay">Indicates if the close up is to be delayed.</param>
		/// <param name="shouldHideAssociatedKeyTips">Indicates if the associated key tips should be hidden. If not and the current key tips are associated for this agent, the keyboard will be exited. We do not exit the keyboard when the user clicks in another area of the screen, however, we will exit when a menu or application menu sub menu is dropped invalidating the key tip.</param>
		internal void CloseDropDown( bool delay, bool shouldHideAssociatedKeyTips )
		{
			this.CloseDropDown( delay, shouldHideAssociatedKeyTips, false );
		}

		internal void CloseDropDown( bool delay, bool shouldHideAssociatedKeyTips, bool onlyCloseDropDowns )
		{
			if ( !this.IsOpen )
				return;

			// If the application closes all the popups in the PopupClosing event, this
			// agent may already be disposed when we return.
			// 
			bool popupjustclosed = this.OnPopupClosing( );
			if ( popupjustclosed )
				return;

			// if a tool is in edit mode, exit it
			if ( null != this.toolbarsManager && this.ToolbarsManager.IsInEditMode )
			{
				// over here don't worry about the prompt for edit mode exit in the ControlPanelTools
				this.ToolbarsManager.ForceExitEditMode( false );
				// Leaving edit mode may change the popups, so the close is forced to go through
				// the delayed close-up queue.
				delay = true;
			}

			if ( delay )
			{
				this.ToolbarsManager.DropdownCloseupManager.AddCloseupRequest( this );
				return;
			}

			if (shouldHideAssociatedKeyTips && this.ToolbarsManager.AreKeyTipsShown)
			{
				KeyTipManager mngr = this.ToolbarsManager.Ribbon.KeyTipManager;

				// if the key tips are being displayed on this agent, just hide them
				if (this.PopupTool == mngr.CurrentKeyTipContainer)
					mngr.HideKeyTipsOfCurrentKeyTipContainer(false);
			}

			// close the drop down
			if ( null != this.OwningControlForDropDown )
				DropDownManager.CloseDropDown( this.OwningControlForDropDown );

			if (!onlyCloseDropDowns)
			{
				UltraToolbarsManager tm = this.ToolbarsManager;
				Control dockWinContainer = null;

				if (null != tm)
					dockWinContainer = tm.DockWithinContainer;

				// Without a dock container, the popup control is not removed and PopupClosed is
				// not raised from here; the method returns before PerformUpdatesAfterDropDownClose
				// as well.
				if (null == dockWinContainer)
					return;

				PopupControlBase popupControl = this.PopupControl;

				// only remove when our parent is valid
				if (null != popupControl && Utilities.GetParent(popupControl) == dockWinContainer)
				{
					dockWinContainer.Controls.Remove(popupControl);

					this.ToolbarsManager.PopupManager.PopupClosed(this, null);
					this.OnPopupClosed( this, EventArgs.Empty );
				}

				this.PerformUpdatesAfterDropDownClose();
			}
		}

		internal static void DoScrollHelper( bool scrollDown, bool selectableItemsOnly,
			MenuItemsCollection menuItems, Timer scrollTimer, bool hideNonRecentlyUsedItems, 
			ref int firstItemIndex )
		{
			// A null item at the current first index ends the scroll without changing anything.
			MenuItemBase menuItemAtIndex = menuItems[firstItemIndex];
			if ( null == menuItemAtIndex )
				return;

			// Get the next menu item that's visible
			if ( scrollDown )
			{
				MenuItemBase nextMenuItem = menuItems.GetNextMenuItem( menuItemAtIndex, selectableItemsOnly, hideNonRecentlyUsedItems, false );
				// When no next item exists, the first index stays unchanged, which keeps the menu
				// from scrolling past the last item.
				if ( null != nextMenuItem )
				{
					// only set the new starting menu item if we're 
					// NOT trying to scroll beyond the last item
					firstItemIndex = nextMenuItem.Index;
				}
			}
			else
			{
				MenuItemBase previousMenuItem = menuItems.GetPreviousMenuItem( menuItemAtIndex, selectableItemsOnly, hideNonRecentlyUsedItems, false );
				
				// set the min value of the first item to 0
				firstItemIndex = 0;

				// we only need to scroll if the item preceeding the prevItem is not 
				// nothing, so find the previous menu item of the 
				// previous menu item
				if ( null != previousMenuItem )
				{
					// check to see if the we still have a menu preceeding the
					// previous menu item
					if ( null != menuItems.GetPreviousMenuItem( previousMenuItem, selectableItemsOnly, hideNonRecentlyUsedItems, false ) )
						firstItemIndex = previousMenuItem.Index;
				}
				
				// Scrolling up stops the timer once the first index returns to 0, because there is
				// nothing left above.
				if ( firstItemIndex < 1 )
					scrollTimer.Enabled = false;
			}
		}
		
		internal void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay,
			bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown ) 
		{
			// In popup tools' situation, obtain the default behavior from the popup tool's settings.
			// 
			// ----------------------------------------------------------------
			PopupMenuTool pmt = this.PopupTool as PopupMenuTool;
			SplitMonitorAction splitMonitorAction = null != pmt 
				? ToolbarsManagerUtilities.ResolveSplitMonitorAction( pmt.SettingsResolved.MultiMonitorDropDownBehaviorResolved, SplitMonitorAction.PutMainWindowOnMonitorOfLargerArea )
				: SplitMonitorAction.PutMainWindowOnMonitorOfLargerArea;
			// ----------------------------------------------------------------

			this.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay,
				closeIfAlreadyOpen, alignRight, autocloseDropdown, splitMonitorAction );

		}
		
		// Overload that takes in the action to take when a menu/popup tool's drop down
		// would be split across multiple monitors.
		// 
		internal void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay,
			bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown, SplitMonitorAction splitMonitorAction )
		{
			this.DropDown( owningControl, point, exclusionRect, dropDownPosition, delay,
				closeIfAlreadyOpen, alignRight, autocloseDropdown, splitMonitorAction, false );
		}

		// When a context menu is about to get displayed, the mini toolbar is shown
		// right before showing the context menu.
		// 
		internal void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay,
			bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown, SplitMonitorAction splitMonitorAction,
			bool showMiniToolbar )
		{
			if (!this.ToolbarsManager.Enabled)
				return;

			// Menus underneath the back stage should never drop down when the user clicks on them.
			// 
			if ( null != this.PopupTool && this.PopupTool.IsOnBackStage && this is PopupToolAgentBase )
				return;

			// A null owner raises an exception instead of returning quietly, unlike a disposed
			// owner, which is simply ignored.
			if ( null == owningControl )
				throw new NullReferenceException( Shared.SR.GetString("LE_V2_Exception_28") );

			if ( owningControl.Disposing || owningControl.IsDisposed )
				return;

			// An already open menu is never reopened; it is closed only when closeIfAlreadyOpen is
			// set.
			if ( this.IsOpen )
			{
				if ( closeIfAlreadyOpen )
					DropDownManager.CloseDropDown( owningControl );

				return;
			}

			if (!this.OkToDropDown)
				return;

			// A delayed request is queued with every argument and replayed later, so the checks
			// after this point run only when the request is actually carried out.
			if ( delay )
			{
				DropDownRequest dropDownRequest = new DropDownRequest(this, owningControl, point, exclusionRect, dropDownPosition, 
					closeIfAlreadyOpen, alignRight, autocloseDropdown, splitMonitorAction, showMiniToolbar );
				this.ToolbarsManager.DropdownCloseupManager.AddDropdownRequest( dropDownRequest );
				return;
			}

			// Showing immediately cancels any queued drop down for this agent, so it will not open
			// a second time later.
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingDropdownRequest( this );

			bool cancel = false;
			this.BeforeDropDown( ref cancel );

			if ( cancel )
				return;

			// The pending hotkey exit for a left click is cleared when the menu belongs to the
			// toolbar that currently holds the capture.
			if ( this.ToolbarsManager.HotkeyModeExitPendingForLeftClick
				&& null != this.PopupTool && this.PopupTool.OwnerIsToolbar
				&& this.PopupTool.OwningToolbar == this.ToolbarsManager.ToolOwnerWithCapture )
			{
				this.ToolbarsManager.HotkeyModeExitPendingForLeftClick = false;
			}

			int miniToolbarWidth = 0;
			this.associatedMiniToolbarWindow = null;

			if( showMiniToolbar )
			{
				Control sourceControl = null;
				PopupToolAgentBase popupToolAgent = this as PopupToolAgentBase;
				if ( null != popupToolAgent )
					sourceControl = popupToolAgent.SourceControl;

				this.associatedMiniToolbarWindow = this.ToolbarsManager.MiniToolbar.CreateMiniToolbarWindow( 
					Point.Empty, false, true, this.PopupTool, sourceControl );

				if( null != this.associatedMiniToolbarWindow )
					miniToolbarWidth = this.associatedMiniToolbarWindow.Width;
			}

			// While isOpening is true, PopupOpened is held back until the shadows and related
			// setup are done, which fixes the order in which ToolTips appear.
			bool prevIsOpening = this.isOpening;

			// set this flag so that we don't raise PopupOpened until after the shadows are drawn
			this.isOpening = true;

			try
			{
				// A back stage owner returns before any state is stored; the finally block still
				// restores isOpening.
				if ( owningControl is BackStageViewControl )
					return;

				this.owningControlForDropDown = owningControl;

				DropDownRepositionInfo repInfo = new DropDownRepositionInfo( splitMonitorAction );
				repInfo.LeaveRoomForShadows = this.ShowDropShadows;

				// The 32767 by 32767 request lets CalculateDropRect clip to the available screen
				// area; the resulting width is then used as the first width constraint for the
				// item text.
				Rectangle potentialDropDownRect = DropDownManager.CalculateDropRect( exclusionRect,
					new System.Drawing.Rectangle( point.X, point.Y, 32767, 32767 ), owningControl, alignRight, dropDownPosition, repInfo );

				// allow the menu to default to the preferred width
				this.OnPopupWidthChanged( potentialDropDownRect.Width );

				// allow any derived classes to provide their own popup control
				PopupControlBase popupControl = this.GetPopupControl( );

				// Set this early so it is available when the items add their elements
				// to the popup control.
				//
				this.PopupControl = popupControl;

				// the width of the menu may have changed due to a side strip
				this.OnPopupWidthChanged( popupControl.Width );

				System.Drawing.Size localMinSize, preferredMinSize, preferredSize, localMaxSize;
				
				this.CalculateRequiredDropDownSize( out localMinSize, out preferredMinSize, out preferredSize, out localMaxSize );

				// The drop down must be at least as wide as the mini toolbar.
				// 
				localMinSize.Width = Math.Max( miniToolbarWidth, localMinSize.Width );
				preferredMinSize.Width = Math.Max( miniToolbarWidth, preferredMinSize.Width );
				preferredSize.Width = Math.Max( miniToolbarWidth, preferredSize.Width );
				localMaxSize.Width = Math.Max( miniToolbarWidth, localMaxSize.Width );
				// ---------------------------------------------------------------------
				
				popupControl.Size = preferredSize;
				repInfo.MinimumSize = localMinSize;

				DropDownPosition actualDropDownPosition = default( DropDownPosition );
				Rectangle rectDropDown = DropDownManager.CalculateDropRect( exclusionRect,
					new System.Drawing.Rectangle( point, preferredSize ), owningControl, alignRight, dropDownPosition, repInfo, out actualDropDownPosition );


				// The minimum size must not exceed the size the drop down actually gets.
				// 
				repInfo.MinimumSize = GetActualMinimumSize( preferredMinSize, rectDropDown.Size );

				// Also set the min/max drop down sizes on the popup control so that the popup knows
				// what sizes it can get resized to.
				// 
				popupControl.MinimumDropDownSize = repInfo.MinimumSize;
				popupControl.MaximumDropDownSize = localMaxSize;

				this.DropDownBegin( );

				try
				{
					// The grab handle location must be on repInfo before DropDownManager.DropDown,
					// which receives repInfo as RepositionInfo.
					this.grabHandleLocation = DropDownManager.GetRequiredGrabHandleLocation( exclusionRect,
						new Rectangle(point, this.PopupControl.InitialSize), owningControl, alignRight, actualDropDownPosition, repInfo);
					repInfo.GrabHandleLocation = this.grabHandleLocation;

					DropDownManager.DropDown(
						new DropDownManagerParameters(
						owningControl, 
						popupControl, 
						null, 
						this.CloseUpEventHandler, 
						exclusionRect, 
						this.PopupControl.InitialSize,
						point, 
						alignRight ) 
						{ 
							ClearExisting = false, 
					
							// Should only auto closeup when autoCloseupDropdown is set to true. 
							//
							AutoCloseUp = autocloseDropdown,
							IgnoreClicksInExclusionArea = true,
							ShouldFadeOnClose = this.ShouldFadeOnClose,
							DropDownPosition = actualDropDownPosition,
							EatMouseMessageOnAutoCloseup = false,
							RoundedCorners = this.DropDownRoundedCorners,
							AutoCloseUpHandler = this.AutoCloseUpHandler,
							RepositionInfo = repInfo,
							DropDownFormIdentifier = this.GetDropDownIdentifier()
						} );

					if (null != this.associatedMiniToolbarWindow)
					{
						// this property will help us resolve the mini toolbar settings since the
						// mini toolbar window may be positioned based on an explicit location
						this.associatedMiniToolbarWindow.AssociatedPopup = popupControl;
						this.associatedMiniToolbarWindow.Left = rectDropDown.X;

						// determine which position we should use for the mini toolbar window
						DropDownPosition windowPosition = DropDownManager.GetActualDropDownPosition(owningControl);
						
						// resolve the restriction rect - use the one that we adjusted 
						// for to even though the popup itself may have used a different
						// rect to determine its position
						Rectangle restrictRect = DropDownManager.CalculateRestrictToRect(
							exclusionRect, new Rectangle(point, this.PopupControl.InitialSize), 
							owningControl, alignRight, dropDownPosition, repInfo);

						// determine whether the mini toolbar should be positioned at the top or 
						// bottom of the popup
						int offset = this.associatedMiniToolbarWindow.MiniToolbar.OffsetFromContextMenu;
						int bottomPosition = rectDropDown.Bottom + offset;
						int topPosition = rectDropDown.Y - this.associatedMiniToolbarWindow.Height - offset;

						// Below the context point, the mini toolbar is placed under the menu
						// unless it would pass the bottom of the restricting rectangle. Otherwise
						// it goes above the menu unless that passes the top.
						if (windowPosition == DropDownPosition.BelowExclusionRect)
						{
							// if the window will hang off the bottom of the screen, then 
							// always position it above the context menu
							if (bottomPosition + this.associatedMiniToolbarWindow.Height > restrictRect.Bottom)
								this.associatedMiniToolbarWindow.Top = topPosition;
							else
								this.associatedMiniToolbarWindow.Top = bottomPosition;
						}
						else
						{
							if (topPosition < restrictRect.Top)
								this.associatedMiniToolbarWindow.Top = bottomPosition;
							else
								this.associatedMiniToolbarWindow.Top = topPosition;
						}

						this.ToolbarsManager.MiniToolbar.ShowMiniToolbarWindow(this.associatedMiniToolbarWindow, false);
					}

					this.dropDownHidden = false;

					// force an update on the popup control so we don't get artifacts there
					this.PopupControl.Update();

					this.AfterDropDown();
				}
				catch
				{
					// re-signal the PopupClosed event.
					//
					this.DropDownFailed();
					this.PopupControl = null;
					this.owningControlForDropDown = null;
				}
			}
			finally
			{
				// The previous value is restored rather than set to false, so a nested DropDown
				// call does not end an outer opening early.
				this.isOpening = prevIsOpening;
			}
		}

		internal static MenuItemBase ExtractExistingMenuItem( ToolBase tool, MenuItemBase[] oldItems )
		{
			if ( null != oldItems )
			{
				for ( int i = 0; i < oldItems.Length; i++ )
				{
					ToolMenuItem menuItem = oldItems[i] as ToolMenuItem;

					// Only reuse an existing tool menu item when it was created for this tool.
					//
					if ( null != menuItem && tool == menuItem.Tool )
					{
						// The matching slot is set to null, so the same old item cannot be handed
						// out twice.
						oldItems[i] = null;
						return menuItem;
					}
				}
			}

			return null;
		}

		internal void HideDropDown( )
		{
			if ( !this.IsOpen )
				return;

			if ( null != this.OwningControlForDropDown )
			{
				// Hiding keeps the drop down open but removes its shadows and stops the timers;
				// UnHideDropDown brings back only the shadows.
				DropDownManager.HideDropDown( this.OwningControlForDropDown );
				dropDownHidden = true;
				this.DestroyDropShadows( );
				this.DeactivateTimers( );
			}
		}

		internal Rectangle GetImageRect( UIElement element, bool drawAsActive, VAlign imageVerticalAlignment )
		{
			if ( !this.ShouldShowImages( element ) && !this.ShouldShowAddRemoveCheckColumn( element ) )
				return Rectangle.Empty;

			bool isOnBackStage = false;

			if (this.PopupTool != null)
				isOnBackStage = this.PopupTool.IsOnBackStage;

			Rectangle elementRect = drawAsActive && !isOnBackStage ? element.Rect : element.RectInsideBorders;

			Rectangle rect = elementRect;

			// get the unpadded size
			Size imageSize = this.GetImageSize(element);

			switch ( imageVerticalAlignment )
			{
				case VAlign.Top:
					rect.Y += this.Metrics.MenuitemPaddingTopBottom + this.Metrics.MenuItemBorderThickness;
					break;
				default:
				case VAlign.Middle:
					rect.Y += ( elementRect.Height - imageSize.Height ) / 2;
					break;
				case VAlign.Bottom:
					rect.Y = elementRect.Bottom - ( imageSize.Height + this.Metrics.MenuitemPaddingTopBottom + this.Metrics.MenuItemBorderThickness );
					break;
			}
			
			rect.X += this.Metrics.MenuitemImagePaddingLeft;

			rect.Size = this.GetImageBaseSize( element );

			// In the Office 2000 style, an active item grows the image rectangle by 1 pixel on
			// each side unless the check column is shown.
			if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
			{
				if ( drawAsActive
					  && !this.ShouldShowAddRemoveCheckColumn( element ) )
				{
					rect.Inflate( 1, 1 );
				}				
			}

			if (false == this.ShouldShowImages(element))
				rect.Width = 0;
			// force the image container a size regardless of the image size.
			//
			else if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
			{
				rect = elementRect;
				rect.Width = rect.Height;
			}
			else if ( this.ToolbarsManager.IsNonOffice2000Style )
			{
				// the 3d border will cover portions of the image returned so include the dimensions
				// of the border
				rect.Height += 2;
				rect.Width += 2;

				// For the ribbon styles, we draw the image one pixel bigger than it is
				// to create etched gripper like effect.
				// 
				// ------------------------------------------------------------------
				ToolbarStyle style = this.ToolbarsManager.StyleResolved;
				if ( style == ToolbarStyle.Office2007 || style == ToolbarStyle.ScenicRibbon
					|| style == ToolbarStyle.Office2010 || style == ToolbarStyle.Office2013 )
				{
					rect.Height += 2;
					rect.Width += 2;
				}
				// ------------------------------------------------------------------
			}

			if (this.ShouldShowAddRemoveCheckColumn(element))
			{
				Size checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
				// The check column adds the check mark width plus 1 pixel, plus another pixel in
				// non Office 2000 styles; the height becomes at least the check mark height.
				rect.Width += checkMarkSize.Width + 1;

				if ( this.ToolbarsManager.IsNonOffice2000Style )
					rect.Width += 1;

				rect.Height = Math.Max(rect.Height, checkMarkSize.Height);
			}

			return rect;
		}

		internal MenuItemBase GetMenuItemFromTool( ToolBase item )
		{
			foreach (MenuItemBase menuItem in this.GetMenuItems(item))
			{
				ToolBase tool = menuItem.Tool;

				// the tool of a menu item can be null
				if (tool != null && tool.Equals(item))
					return menuItem;
			}

			return null;
		}

		internal int GetMenuItemWidthDelta( MenuItemBase menuItem )
		{
			MenuItemsCollection menuItems = this.GetMenuItems( menuItem );

			int requiredWidth = 0;
			for ( int i = 0; i < menuItems.Count; ++i )
				requiredWidth = Math.Max( requiredWidth, menuItems[i].CachedSize.Width );

			// The result is how much narrower this item is than the widest item. It is 0 for the
			// widest item and never negative when the item belongs to the collection.
			return requiredWidth - menuItem.CachedSize.Width;
		}

		protected internal virtual void OnMenuItemActivated( MenuItemBase item )
		{
			// Activating the current item again is ignored, so no focus change is reported.
			if ( this.activeMenuItem == item )
				return;

			if ( null != this.activeMenuItem )
				this.activeMenuItem.Deactivate( );

			this.activeMenuItem = item;
			this.menuItemsActivated = true;

			this.ToolbarsManager.NotifyAccessibilityFocusChange();
		}

		// Sets the activeMenuItem to null when a menu item is deactivated. This is needed
		// for floating menus because they clear the active tool after they have collapsed.
		//
		protected internal virtual void OnMenuItemDeactivated( MenuItemBase item )
		{
			if ( item == this.activeMenuItem )
				this.activeMenuItem = null; 
		}

		protected internal virtual void OnPendingDropDownCancelled( )
		{
		}

		internal virtual void PerformUpdatesAfterDropDownClose()
		{
		}

		internal void PositionSupplementalShadows()
		{
			// Supplemental shadows are drawn only for popup tools owned by an ordinary toolbar
			// that is not a quick access toolbar. They are also skipped for the Windows Vista
			// style and whenever the main shadow or the popup control is missing.
			if (null != this.PopupTool &&
				false == this.PopupTool.OwnerIsToolbarInternal)
				return;
			else if (null != this.PopupTool &&
				this.PopupTool.OwningToolbarInternal is QuickAccessToolbar)
				return;

			if (this.ToolbarsManager != null && 
				this.ToolbarsManager.StyleResolved == ToolbarStyle.WindowsVista)
				return;

			if (this.PopupTool != null && 
				this.PopupTool.OwningToolbarInternal is QuickAccessToolbar)
				return;

			if (false == this.ShowSupplementalDropShadows)
				return;

			if ( null == this.shadowManager )
				return;

			if ( null == this.popupControl )
				return;

			Rectangle r = this.ExclusionRect;
			// With no exclusion rectangle there is no tool edge to shade, so any existing
			// supplemental shadow is hidden rather than destroyed.
			if (r.IsEmpty)
			{
				if (null != this.shadowManagerSupplemental)
					this.shadowManagerSupplemental.Hide();

				return;
			}
			
			try
			{
				Form f = UltraToolbarsManager.FindFormHelper(this.popupControl);
				if (null == f)
					return;

				// Always position the shadow based on the full size of the drop down.
				// 
				Rectangle actualDropDownRect = this.DropDownRect;
			
				// When the drop down overlaps the tool's borders, extend the exclusion rect
				// by one pixel on the side that touches the drop down.
				//
				if ( null != this.PopupTool && this.PopupTool.OverlapMenuBorders )
				{
					Rectangle intersectRect = Rectangle.Intersect( r, actualDropDownRect );
					// An intersection narrower than it is tall means the drop down sits beside the
					// tool, so the overlap is widened horizontally; otherwise it is heightened.
					// One pixel is added only on the side where the intersection meets the
					// exclusion rectangle's edge.
					if ( intersectRect.Width < intersectRect.Height )
					{
						// Add right edge by 1 pixel. Make it so only 1 pixel is added when the
						// dropdown is to the right of the exclusion rect.
						// 
						if ( intersectRect.Right == r.Right )
							r.Width ++;
					}
					else
					{
						if ( intersectRect.Bottom == r.Bottom )
							r.Height ++;
					}
				}

				if ( null == this.shadowManagerSupplemental )
				{
					// The supplemental shadow manager is created once and reused; later calls only
					// call Show with the new rectangles.
					this.shadowManagerSupplemental = new ShadowManager( f, r, actualDropDownRect, true, true );
				}

				this.shadowManagerSupplemental.Show( actualDropDownRect, r );
			}
			catch {}
		}

		internal bool ProcessMnemonicHelper( char charCode, MenuItemsCollection menuItems )
		{
			// Typing an access key on a menu with hidden items restarts the full-menu timer with
			// the long delay, so the menu does not expand while the user is keying.
			if ( this.HideNonRecentlyUsedItems && !this.IsShowFullMenuTimerExpired )
			{
				this.CancelPendingFullMenuDisplay( );
				this.ShowFullMenu( this.ShowFullMenuDelayLong );
			}

			if ( null == menuItems || menuItems.Count <= 0 )
				return false;

			List<IProcessMnemonic> processMns = new List<IProcessMnemonic>( );

			foreach ( MenuItemBase item in menuItems )
			{
				if ( item.IsMnemonic( charCode ) )
					processMns.Add( item );
			}

			// All items matching the character are passed together, letting the manager decide
			// between activating one item and cycling through several.
			return this.ToolbarsManager.ProcessMnemonicForTools( processMns, processMns.Count );
		}

		internal void RecalculateDropdownSize( )
		{
			this.RecalculateDropdownSize( false );
		}

		internal void RecalculateDropdownSize( bool preventLocationChangeIfDroppedDown )
		{
			if ( !this.IsOpen || null == this.OwningControlForDropDown || !this.CanResize )
				return;

			// Use the action that was specified when the drop down was originally displayed.
			//
			this.RecalculateDropdownSize( DropDownManager.GetRepositionInfo( this.OwningControlForDropDown ).SplitMonitorAction,
				preventLocationChangeIfDroppedDown );
		}

		internal void RecalculateDropdownSize( SplitMonitorAction splitMonitorAction,
			bool preventLocationChangeIfDroppedDown )
		{
			if ( !this.IsOpen || null == this.OwningControlForDropDown || !this.CanResize )
				return;

			// resolve the rect we are trying to get
			Rectangle originalRect		= DropDownManager.GetOriginalRequestedScreenRect(this.OwningControlForDropDown);
			Rectangle exclusionRect		= DropDownManager.GetExclusionScreenRect(this.OwningControlForDropDown);
			Rectangle dropDownRect		= DropDownManager.GetDropDownScreenRect(this.OwningControlForDropDown);
			bool alignRight				= DropDownManager.GetAlignRight(this.OwningControlForDropDown);
			DropDownPosition ddPosition	= DropDownManager.GetDropDownPosition(this.OwningControlForDropDown);
			DropDownRepositionInfo repInfo = DropDownManager.GetRepositionInfo(this.OwningControlForDropDown);
			repInfo.SplitMonitorAction = splitMonitorAction;

			// Get the exclusion rect and the potential dropdown rect
			Rectangle potentialDropDownRect	= new Rectangle( dropDownRect.Location, new Size( 32767, 32767 ) );

			// Calc the new size with the new popup control width.
			// 
			int newWidth = DropDownManager.CalculateDropRect( exclusionRect, potentialDropDownRect,
				this.OwningControlForDropDown, alignRight, ddPosition, repInfo ).Width;

			this.OnPopupWidthChanged( newWidth );

			System.Drawing.Size minSize, preferredMinSize, preferredSize, localMaxSize;
			this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out preferredSize, out localMaxSize );

			// If the width changes when we call CalculateRequiredDropDownSize then we have
			// to call OnPopupWidthChanged again.
			// 
			if ( preferredSize.Width < newWidth )
			{
				this.OnPopupWidthChanged( preferredSize.Width );
				this.CalculateRequiredDropDownSize( out minSize, out preferredMinSize, out preferredSize, out localMaxSize );
			}

			if ( null != this.PopupControl )
			{
				// The drop down must be at least as wide as the mini toolbar.
				// 
				if ( null != this.associatedMiniToolbarWindow )
				{
					preferredSize.Width = Math.Max( preferredSize.Width, this.associatedMiniToolbarWindow.Width );
				}

				repInfo.MinimumSize = minSize;

				System.Drawing.Size actualDropDownSize;

				actualDropDownSize = DropDownManager.CalculateDropRect( exclusionRect,
					new Rectangle( originalRect.Location, preferredSize ),
					this.OwningControlForDropDown, alignRight, ddPosition, repInfo ).Size;

				// As when dropping down, the preferred minimum is clamped to the size the drop
				// down actually receives.
				repInfo.MinimumSize = GetActualMinimumSize( preferredMinSize, actualDropDownSize );

				this.popupControl.MaximumDropDownSize = localMaxSize;
				this.popupControl.MinimumDropDownSize = repInfo.MinimumSize;
			}

			if ( originalRect.Size != preferredSize )
			{
				Point newLocation = originalRect.Location;

				// --------------------------------------------------------------
				if ( !Utilities.ScreenFromRectangle( dropDownRect ).Bounds.Contains( newLocation ) )
					newLocation = dropDownRect.Location;

				Rectangle newDropDownRect = new Rectangle( newLocation, preferredSize );

				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, 
					newDropDownRect, Rectangle.Empty, true, preventLocationChangeIfDroppedDown, repInfo );
				// --------------------------------------------------------------

				// We need to reset the shadow position since
				// we may have just increased the size of the 
				// menu above it.
				this.PositionSupplementalShadows();
			}
		}

		internal void RefreshDropShadows()
		{
		}
		
		internal void ResizeDropDown( System.Drawing.Size newSize )
		{
			this.ResizeAndRepositionDropDown( DropDownManager.GetOriginalRequestedScreenRect( this.OwningControlForDropDown ).Location, newSize, Rectangle.Empty );
		}

		protected internal virtual void ResolveIconAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded )
		{
			if ( !this.ToolbarsManager.IsNonOffice2000Style )
				return;

			// When we draw the main menu, don't draw the icon image area.
			// 
			if ( this.IsParentLeftApplicationMenu )
			{
				// leave the backcolor transparent
				//
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				{
					appearance.BackColor = Color.Transparent;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				return;
			}

			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole(this.ToolbarsManager,
				isExpanded
				? StyleUtils.Role.MenuIconAreaNonRecentlyUsed
				: StyleUtils.Role.MenuIconArea);

			if (order.UseStyleBefore)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo)
			{
				if ( isExpanded )
				{
					if (this.ToolbarsManager.MenuSettings.HasIconAreaExpandedAppearance)
					{
						this.ToolbarsManager.MenuSettings.IconAreaExpandedAppearance.MergeData(ref appearance, ref requestedProps );
					}

					if (this.ToolbarsManager.MenuSettings.HasIconAreaAppearance)
					{
						this.ToolbarsManager.MenuSettings.IconAreaAppearance.MergeData(ref appearance, ref requestedProps );
					}
				}
				else if (this.ToolbarsManager.MenuSettings.HasIconAreaAppearance )
				{
					this.ToolbarsManager.MenuSettings.IconAreaAppearance.MergeData(ref appearance,  ref requestedProps );
				}
			}

			if (order.UseStyleAfter)
				role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			this.ResolveIconAreaAppearanceDefaults(ref appearance, ref requestedProps, isExpanded);
		}

        internal void ResolveIconAreaAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
            bool isExpanded )
        {
			if (null != this.ToolbarsManager.MSColors)
			{
				ToolbarStyle resolvedStyle = this.ToolbarsManager.StyleResolved;
				if ( resolvedStyle == ToolbarStyle.Office2007 )
				{
					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor )
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = Office2007ColorTable.Colors.ColorBoxBorder;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
				else if ( resolvedStyle == ToolbarStyle.WindowsVista )
				{
					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor )
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = WindowsVistaColorTable.Colors.MenuIconAreaBorderDark;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor2 )
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						appearance.BorderColor2 = WindowsVistaColorTable.Colors.MenuIconAreaBorderLight;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
				}
				// ----------------------------------------------------------------------
				else if ( resolvedStyle == ToolbarStyle.ScenicRibbon )
				{
					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.MenuIconAreaBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
				else if ( resolvedStyle == ToolbarStyle.Office2010 )
				{
					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = Office2010ColorTable.Colors.MenuHeaderBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
				else if ( resolvedStyle == ToolbarStyle.Office2013 )
				{
					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
						&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appearance.BorderColor = Office2013ColorTable.Colors.MenuHeaderBorderColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}
				}
				// ----------------------------------------------------------------------

				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( isExpanded )
						appearance.BackColor = this.toolbarsManager.MSColors.MenuIconAreaExpandedGradientLight;
					else
						appearance.BackColor = this.toolbarsManager.MSColors.MenuIconAreaGradientLight;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
				if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
				{
					if ( isExpanded )
						appearance.BackColor2 = this.toolbarsManager.MSColors.MenuIconAreaExpandedGradientDark;
					else
						appearance.BackColor2 = this.toolbarsManager.MSColors.MenuIconAreaGradientDark;

					requestedProps &= ~AppearancePropFlags.BackColor2;
				}
				if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != 0
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.Horizontal;
					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}
			}
			else
			{
				if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0
					&& !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( isExpanded )
						appearance.BackColor = Shared.XPItemColor.MenuIconAreaExpanded ;
					else
						appearance.BackColor = Shared.XPItemColor.MenuIconArea;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}
        }

		internal void RepositionDropDown( Point newLocation, Rectangle newExclusionRect )
		{
			this.ResizeAndRepositionDropDown(newLocation, 
				DropDownManager.GetOriginalRequestedScreenRect(this.OwningControlForDropDown).Size, 
				newExclusionRect);
		}

		internal void ResizeAndRepositionDropDown( Point newLocation, Size newSize, Rectangle newExclusionRect )
		{
			if ( !this.IsOpen || null == this.OwningControlForDropDown )
				return;

			// resolve the rect we are trying to get
			Rectangle originalRect =  DropDownManager.GetOriginalRequestedScreenRect(this.OwningControlForDropDown);

			if ( originalRect != Rectangle.Empty )
			{
				// calculate the new rect 
				Rectangle newRect   = new System.Drawing.Rectangle( newLocation.X, newLocation.Y, newSize.Width, newSize.Height );

				// inform the DropDownManager that it needs to recalculate the drop down.
				DropDownManager.ResetDropDownPositionAndSize( this.OwningControlForDropDown, newRect, newExclusionRect, true );

				System.Drawing.Size localMinSize, preferredMinSize, preferredSize, localMaxSize;
				this.CalculateRequiredDropDownSize( out localMinSize, out preferredMinSize, out preferredSize, out localMaxSize );
				this.PopupControl.MinimumDropDownSize = GetActualMinimumSize( preferredMinSize, this.PopupControl.Size );
				
				this.PositionSupplementalShadows();
			}
		}

        internal void ShowFullMenu(int delay)
		{
			// If the drop down is hidden, then don't show the full menu.
			//
			if ( dropDownHidden )
				return;

			// Zero marks the menu as expanded without resizing it. ShowFullMenusImmediately also
			// expands it now: it resizes when no item has been activated, and otherwise only
			// relayouts so the active item stays put.
			if ( 0 == delay || ShowFullMenusImmediately == delay )
			{
				this.showFullMenuTimerExpired = true;

				if ( ShowFullMenusImmediately == delay )
				{
					if ( !this.MenuItemsActivated )
						this.ResizeDropdownAndShowFullMenu( );
					else
					{
						if ( null != this.PopupControl )
							this.PopupControl.ControlElement.DirtyChildElements( true );
					}
				}
				
				return;
			}

			// When the timer is already running, only its interval is updated, so a repeated call
			// does not reset the expired flag.
			if ( !this.ShowFullMenusTimer.Enabled )
			{
				// The Interval is set after Enabled is turned on. For a Windows Forms Timer,
				// setting Interval on a running timer restarts its countdown.
				this.showFullMenuTimerExpired = false;
				this.ShowFullMenusTimer.Enabled = true;
				this.ShowFullMenusTimer.Interval = delay;
				return;
			}
			else if ( this.ShowFullMenusTimer.Interval != delay )
				this.ShowFullMenusTimer.Interval = delay;
		}

		internal virtual void StartScroll( ScrollDirection scrollDirection, object context )
		{
			StartScrollHelper( scrollDirection, this.ToolbarsManager, this.ScrollTimer,
				ref this.scrollDirection );
		}

		internal static void StartScrollHelper( ScrollDirection newScrollDirection, UltraToolbarsManager toolbarsManager, Timer scrollTimer, 
			ref ScrollDirection scrollDirection )
		{
			// When edit mode cannot be exited, scrolling does not start.
			if ( toolbarsManager.IsInEditMode && !toolbarsManager.ExitEditMode( ) )
				return;

			scrollDirection = newScrollDirection;

			// The initial delay is applied only when the timer starts, so calling this again while
			// scrolling only changes the direction.
			if (!scrollTimer.Enabled)
			{
				scrollTimer.Enabled = true;
				scrollTimer.Interval = MenuAgentBase.SCROLL_DELAY_INITIAL;
			}
		}

		internal virtual void StopScroll( object context )
		{
			this.ScrollTimer.Enabled = false;
			this.scrollDirection = ScrollDirection.ScrollNone;
		}

		internal void UnHideDropDown( )
		{
			if ( !this.IsOpen )
				return;

			if ( null != this.OwningControlForDropDown )
			{
				DropDownManager.UnHideDropDown( this.OwningControlForDropDown );
				dropDownHidden = false;
				this.CreateDropShadows( );
			}
		}


		#endregion Internal Methods

		#region Private Methods

		/// <summary>
		/// Each dimension of the preferred minimum is capped at the popup's actual size; the result
		/// is never larger than either input.
		/// </summary>
		private static Size GetActualMinimumSize( Size preferredMinimumSize, Size actualPopupSize )
		{
			Size localMinSize = preferredMinimumSize;
			localMinSize.Width = Math.Min( localMinSize.Width, actualPopupSize.Width );
			localMinSize.Height = Math.Min( localMinSize.Height, actualPopupSize.Height );
			return localMinSize;
		}

		private int GetNonMenuItemHeight()
		{
			UIElementBorderWidths bw = this.ToolbarsManager.CalculateBorderWidths( this.DropDownBorderStyle, this.DropDownBorderSides ); 
			int nonMenuItemHeight = bw.Top + bw.Bottom;

			// offset the drop down rect for the chevron at the top
			if (this.firstItemIndex != 0)
				nonMenuItemHeight += 12;

			// set the bottom offset to account for the tear away strip
			// and the menu items bottom padding
			//
			if ( this.AllowTearaway )
				nonMenuItemHeight += this.Metrics.TearawayStripHeight + this.Metrics.PaddingAroundMenuitem;

			if (displayMoreItemsChevron)
				nonMenuItemHeight += this.Metrics.MoreItemsChevronHeight + 2 * this.Metrics.MenuItemBorderThickness;

			// The resize grip height is added once, and only when at least one visible item is
			// resizable.
			if ( this.AllowResizeResolved )
			{
				foreach ( MenuItemBase menuItem in this.MenuItems )
				{
					if ( this.HideNonRecentlyUsedItems == false || menuItem.RecentlyUsed )
					{
						if ( menuItem.AllowResize )
						{
							// The 11 pixels are adjusted for touch mode by the manager.
							nonMenuItemHeight += this.ToolbarsManager.AdjustHeightForTouchMode( 11, false );
							break;
						}
					}
				}
			}

			return nonMenuItemHeight;
		}

		/// <summary>
		/// Deactivates any timers that are running.
		/// </summary>
		private void DeactivateTimers()
		{
			if ( null != this.scrollTimer )
				this.scrollTimer.Enabled = false;

			if ( null != this.showFullMenusTimer )
				this.showFullMenusTimer.Enabled = false;
		}

		/// <summary>
		/// The field is cleared before Hide and Dispose, so a re-entrant call during disposal sees
		/// no manager and does nothing.
		/// </summary>
		private static void DestroyShadowManager( ref ShadowManager shadowManager )
		{
			if ( null != shadowManager )
			{
				ShadowManager sh = shadowManager;
				shadowManager = null;
				sh.Hide();
				sh.Dispose();
			}
		}

		internal virtual void DoScroll( bool scrollDown, bool selectableItemsOnly, object context )
		{
			int firstItemIndex = this.GetFirstItemIndex( context );
			MenuAgentBase.DoScrollHelper( scrollDown, selectableItemsOnly, this.GetMenuItems( context ), this.ScrollTimer, this.HideNonRecentlyUsedItems, ref firstItemIndex );
			this.SetFirstItemIndex( context, firstItemIndex );
		}

		/// <summary>
		/// Takes a keboard navigation key and tries to forward the navigation from a popup menu
		/// to a toolbar. Used sparingly.
		/// </summary>
		/// <param name="keyCode"></param>
		/// <returns></returns>
		private bool ForwardNavigateToToolbarTool( System.Windows.Forms.Keys keyCode )
		{
			ToolBase tool = null;

			if (this is PopupMenuAgent)
				tool = ((PopupMenuAgent)this).PopupMenuTool;
			else if (this is QuickCustomizeAgentBase)
				tool = ((QuickCustomizeAgentBase)this).QuickCustomizeTool;
			else
				tool = this.TearawayTool;

			if ( null != tool )
			{
				// go up the chain to make sure we're up as far as we can go (the toolbar)
				while ( tool.OwnerIsMenuInternal )
					tool = tool.OwningMenuInternal;
				
				if ( tool.OwnerIsToolbarInternal )
					return tool.OwningToolbarInternal.ProcessNavigationKey( tool, keyCode );
			}

			return false;
		}

		private void ResizeDropdownAndShowFullMenu( )
		{
			if ( !this.CanResize )
				return;

			// If there are no menu items activated, then resize and show the full menu.
			//
			this.ToolbarsManager.HideNonRecentlyUsedItems = false;

			// Re-set the active tool so the tools are set up for the full menu
			// (and don't continue displaying the chevron).
			//
			this.ToolbarsManager.InternalSetActiveTool( this.ToolbarsManager.ActiveTool, false, false );

			Rectangle exclusionRect	= DropDownManager.GetExclusionScreenRect(this.OwningControlForDropDown);

			Rectangle dropDownRect	= DropDownManager.GetDropDownScreenRect(this.OwningControlForDropDown);
			Rectangle potentialDropDownRect	= new Rectangle( dropDownRect.Location, new Size( 32767, 32767 ) );

			Rectangle newDropRect = DropDownManager.CalculateDropRect( exclusionRect, potentialDropDownRect,
			this.OwningControlForDropDown, DropDownManager.GetAlignRight( this.OwningControlForDropDown ), DropDownManager.GetDropDownPosition( this.OwningControlForDropDown ), 
				DropDownManager.GetRepositionInfo( this.OwningControlForDropDown) );

			int newWidth = newDropRect.Width;

			OnPopupWidthChanged( newWidth );

			System.Drawing.Size minSize, preferredMinSize, preferredSize, localMaxSize;
			// The first two out arguments are passed in swapped order, so the local named
			// preferredMinSize receives the minimum size and minSize receives the preferred
			// minimum. The popup's MinimumDropDownSize below is therefore set from the computed
			// minimum, not the preferred minimum.
			this.CalculateRequiredDropDownSize( out preferredMinSize, out minSize, out preferredSize, out localMaxSize );

			// If the width changes when we call CalculateRequiredDropDownSize then we have
			// to call OnPopupWidthChanged again.
			// 
			if ( preferredSize.Width < newWidth )
			{
				this.OnPopupWidthChanged( preferredSize.Width );
				this.CalculateRequiredDropDownSize( out preferredMinSize, out minSize, out preferredSize, out localMaxSize );
			}

			if ( null != this.PopupControl )
			{
				this.PopupControl.MaximumDropDownSize = localMaxSize;
				this.PopupControl.MinimumDropDownSize = preferredMinSize;
			}

			this.ResizeDropDown( preferredSize );

			this.PopupControl.ControlElement.DirtyChildElements( true );
		}

		private void ShowFullMenusTimerExpired(object source, EventArgs e)
		{
			// A tick that arrives after the timer was disabled is ignored.
			if ( !this.ShowFullMenusTimer.Enabled )
				return;

			this.ShowFullMenusTimer.Enabled = false;

			this.showFullMenuTimerExpired = true;

			// If the drop down is hidden, then don't show the full menu.
			//
			if ( dropDownHidden )
				return;

			// Once the user has activated an item, the menu is not resized under the mouse; the
			// expanded items are only laid out again.
			if ( !this.MenuItemsActivated )
			{
				this.ResizeDropdownAndShowFullMenu( );
			}
			else
			{
				if ( null != this.PopupControl )
					this.PopupControl.ControlElement.DirtyChildElements( true );
			}
		}

		private void ScrollTimerExpired(object source, EventArgs e)
		{
			if ( !this.ScrollTimer.Enabled )
				return;

			// A tick with no direction stops the timer, so StopScroll or a cleared direction
			// always ends the scrolling.
			if (scrollDirection == ScrollDirection.ScrollNone)
			{
				this.ScrollTimer.Enabled = false;
				return;
			}

			// After the initial delay, scroll at the regular interval.
			this.ScrollTimer.Interval = MenuAgentBase.SCROLL_DELAY_SUBSEQUENT;

			DoScroll( scrollDirection == ScrollDirection.ScrollDown, false,
				this.ScrollTimer );

			this.PopupControl.ControlElement.DirtyChildElements(true);

			if ( null != this.ToolbarsManager && this.ToolbarsManager.AreKeyTipsShown )
			{
				this.PopupControl.ControlElement.VerifyChildElements();
				this.ToolbarsManager.Ribbon.KeyTipManager.UpdateVisibleKeyTips();
			}
		}

		#endregion // Private Methods

		#region Protected Virtual Methods

		protected internal virtual void AfterDropDown()
		{
			// Track size changes of the popup control so the width constraint stays current.
			//
			if (null != this.PopupControl)
				this.PopupControl.SizeChanged += this.OnPopupSizeChanged;

			if ( this.displayMoreItemsChevron )
				ShowFullMenu( this.ShowFullMenuDelayLong );

			// Raise the MenuPopupStart and MenuStart.
			//
			PopupControlBase popupControl = this.PopupControl;
			if ( null != popupControl && this.PopupTool is PopupMenuTool )
			{
				popupControl.AccessibilityNotifyClientsInternal(
					AccessibleEvents.SystemMenuPopupStart, -1 );

				// MenuStart and MenuEnd must be raised in exactly matching pairs, otherwise later
				// menus fail to appear. MenuStart is raised only when no toolbar holds the capture
				// and this popup is the current one, or when there is no current popup.
				if ( null == this.toolbarsManager.ToolOwnerWithCapture )
				{
					// We need the exact matching number of MenuStart and MenuEnd events otherwise
					// the subsequent menu dropdowns will not get displayed (or at least the toolbars
					// will think that the menus are still displayed).
					//
					if ( null == this.toolbarsManager.CurrentPopupControl
						|| this.toolbarsManager.CurrentPopupControl == popupControl )
					{
						popupControl.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuStart, -1 );
					}
				}
			}

			this.toolbarsManager.NotifyAccessibilityFocusChange();
		}

		protected internal virtual void BeforeDropDown(ref bool cancel)
		{
			this.firstItemIndex = 0;
			this.MenuItemsActivated = false;
		}

		internal virtual bool ContainsTool( ToolBase tool )
		{
			// ------------------------------------------------------------------------
			if ( null != tool && null != this.PopupTool && this.PopupTool.HasPopupToolbar )
				return tool.IsWithinOwner( this.PopupTool.PopupToolbar );
			// ------------------------------------------------------------------------

			return null != this.GetMenuItemFromTool( tool );
		}

		protected internal virtual void CreateDropShadows()
		{
			// the shadows may already have been created
			if ( !this.ShowDropShadows || null != this.shadowManager )
				return;
			
			if ( null == this.popupControl )
				return;
			
			try
			{
				Form f = UltraToolbarsManager.FindFormHelper( this.popupControl );

				if ( null == f )
					return;

				Rectangle exclusionRect		= DropDownManager.GetExclusionScreenRect(this.OwningControlForDropDown);

				this.shadowManager = new ShadowManager( f, exclusionRect );
				
				this.shadowManager.Show( );

				this.PositionSupplementalShadows();
			}
			catch {}
		}

		protected virtual void DestroyDropShadows()
		{
			MenuAgentBase.DestroyShadowManager( ref this.shadowManagerSupplemental );
			MenuAgentBase.DestroyShadowManager( ref this.shadowManager );
		}

		// --------------------------------------------
		protected virtual void DropDownBegin()
		{
			this.ToolbarsManager.PopupManager.PopupOpened( this, null );
		}

		protected virtual void DropDownFailed()
		{
			this.ToolbarsManager.PopupManager.PopupClosed( this, null );
		}

		protected virtual string GetDropDownIdentifier()
		{
			if (null == this.toolbarsManager)
				return String.Empty;

			return this.toolbarsManager.GetIdentifierForDropDownForm(this);
		}
		
		// ------------------------------------------------------------------
		#region Context Methods
		
		protected internal virtual int GetFirstItemIndex( object context )
		{
			return this.firstItemIndex;
		}

		protected internal virtual Size GetImageBaseSize( object context )
		{
			if ( this.ShouldShowImages( context ) )
			{
				return this.ToolbarsManager.ImageSizeMenuResolved;
			}
			else
			{
				return this.ToolbarsManager.ImageSizeSmallResolved;
			}
		}

		protected internal virtual ImageList GetImageList( object context )
		{
			return null;
		}

		internal virtual Size GetImageSize( object context )
		{
			Size size = this.GetImageBaseSize(context);

			// ----------------------------------------------------------------
			if ( this.ToolbarsManager.IsNonOffice2000Style )
			{
				// the 3d border will cover portions of the image returned so include the dimensions
				// of the border
				size.Width += 2;
				size.Height += 2;

				ToolbarStyle style = this.ToolbarsManager.StyleResolved;
				if ( style == ToolbarStyle.Office2007 || style == ToolbarStyle.ScenicRibbon
					|| style == ToolbarStyle.Office2010 || style == ToolbarStyle.Office2013 )
				{
					size.Height += 2;
					size.Width += 2;
				}
			}
			// ----------------------------------------------------------------

			return size;
		}

		internal virtual int GetLastItemIndex( object context )
		{
			MenuItemsCollection menuItems = this.GetMenuItems( context );
			int first = this.GetFirstItemIndex( context );
			// The indexer result may be null, for example before the items are realized; the null
			// check below covers that and falls back to the visible item count minus one.
			MenuItemBase firstItem = menuItems[first];
 
			// If the first item is not realized then we will not be able to determine the last item by checking
			// the exact tools in the collection. 
			//
			if (firstItem == null || firstItem.UIElement == null)
				return this.GetVisibleMenuItemCount(context) - 1;

			UIElementsCollection childElements = firstItem.UIElement.Parent.ChildElements;
			if ( null != childElements )
			{           
				PopupMenuScrollItemUIElement scrollItem = null;

				// Child elements are walked from last to first, so the first real menu item met is
				// the lowest one laid out. Scroll arrows are remembered rather than matched so
				// that an item drawn underneath the bottom arrow is not reported as visible.
				for ( int i = childElements.Count - 1; i >= 0; i-- )
				{
					// The scroll arrows may seem to take up space, but they don't, so we ignore them 
					// in deciding the last item
					if ( childElements[i] is PopupMenuScrollItemUIElement )
					{
						scrollItem = childElements[ i ] as PopupMenuScrollItemUIElement;
					}
					else
					{
						if ( ! ( childElements[i] is PopupMenuChevronItemUIElement )
							&& ! ( childElements[i] is PopupMenuSeparatorItemUIElement ) )
						{
							for ( int j = menuItems.Count - 1; j >= first; j-- )
							{
								if ( childElements[i] == menuItems[j].UIElement )
								{
									// if this item is first, make it the last so the items don't move
									if (j == first)
										return j;

									if (null != scrollItem)
									{
										// An item whose bottom edge reaches past the top of the
										// scroll arrow is only partly visible, so the inner loop
										// breaks and the search continues with the element above
										// it.
										if (childElements[i].Rect.Bottom > scrollItem.Rect.Top)
											break;
									}

									return j;
								}
							}
						}
					}
				}
			}

			// if we didn't find a match, ensure that the last item is visible
			return menuItems.Count - 1;
		}

		internal virtual MenuItemsCollection GetMenuItems( object context )
		{
			return this.MenuItems;
		}

		internal virtual ScrollDirection GetScrollDirection( object context )
		{
			return this.scrollDirection;
		}

		internal virtual Infragistics.Win.AppStyling.UIRole GetUIRole( object context )
		{
			return this.UIRole;
		}

		internal virtual int GetVisibleMenuItemCount( object context )
		{
			return this.VisibleMenuItemCount;
		}

		internal virtual int GetWidthConstraint( object context )
		{
			// A width constraint of 0 means no width has been set yet and is reported as
			// int.MaxValue. A negative width from a narrow popup is returned as it is.
			if (this.widthConstraint == 0)
				return int.MaxValue;

			return this.widthConstraint;
		}

		internal virtual bool HasMenuItems( object context )
		{
			return null != this.menuItems && this.menuItems.Count > 0;
		}

		protected internal virtual void ReInitialize()
		{
			if (this.menuItems != null)
				this.MenuItems.Clear();

			// deactivate any timers that may be running
			if (null != this.scrollTimer)
				this.scrollTimer.Enabled = false;
			if (null != this.showFullMenusTimer)
				this.showFullMenusTimer.Enabled = false;

			this.activeMenuItem = null;
			this.menuItemsActivated = false;
			this.firstItemIndex = 0;	
        }

		internal virtual void OnPopupWidthChanged( int newWidth )
		{
			int sideStripWidth = 0;
			if ( this.IsSideStripVisible )
				sideStripWidth += this.SideStripWidth;

			UIElementBorderWidths bw = this.ToolbarsManager.CalculateBorderWidths( this.DropDownBorderStyle, this.DropDownBorderSides );
			sideStripWidth += bw.Left + bw.Right;

			// The constraint is the inner width. For example, a 200 pixel popup with a 24 pixel
			// side strip and 1 pixel borders on each side leaves 174 pixels for item text.
			int width = newWidth - sideStripWidth;

			// the inner width of the menu constrains the text of the menu items
			this.widthConstraint = width;
		}

		protected internal virtual bool ProcessLeftArrowKey()
		{
			// If the user pressed the key to expand a toolbar then switch the capture
			// back to the toolbar when it's closed.
			//
			// --------------------------------------------------------------
			if (this.PopupTool != null &&
				this.PopupTool.OwnerIsToolbarInternal &&
				this.PopupTool.IsVertical)
			{
				this.CloseDropDown(false);

				this.ToolbarsManager.ToolOwnerWithCapture = this.PopupTool.OwningToolbarInternal;
				this.ToolbarsManager.InternalSetActiveTool(this.PopupTool, true, true);
				this.PopupTool.DirtyOwnerElements();
				return true;
			}
			// --------------------------------------------------------------

			return this.ForwardNavigateToToolbarTool( System.Windows.Forms.Keys.Left );
		}

		protected internal virtual bool ProcessMnemonic( char charCode )
		{
			return this.ProcessMnemonicHelper( charCode, this.MenuItems );
		}

		protected internal virtual bool ProcessNavigationKey( System.Windows.Forms.Keys keyCode )
		{
			bool controlKey = (System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control; 
			bool shiftKey	= (System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift; 

			return this.ProcessNavigationKeyHelper( keyCode, controlKey, shiftKey );
		}

		internal bool ProcessNavigationKeyHelper( System.Windows.Forms.Keys keyCode, bool controlKey, bool shiftKey )
		{
			// When there is an arrow at the bottom of the menu indicating that there are
			// more items in the menu, navigating with the keyboard displays the remaining
			// menu items.
			// 
			if ( this.HideNonRecentlyUsedItems && !this.IsShowFullMenuTimerExpired )
			{
				this.CancelPendingFullMenuDisplay( );
				this.ShowFullMenu( this.ShowFullMenuDelayLong );
			}
			// Ctrl+Down shows the full menu.
			//
			if ( Keys.Down == keyCode && controlKey ) 
			{
				if ( this.HideNonRecentlyUsedItems )
				{
					this.ShowFullMenu( ShowFullMenusImmediately );
					return true;
				}
				else
					return false;
			}

			// The child elements must be verified before navigation, because GetLastItemIndex and
			// the realized items depend on an up-to-date layout.
			this.PopupControl.ControlElement.VerifyChildElements(true);

			try
			{
				// let the active menu item try to process the key first before we move
				// onto navigating to the next menu item
				if ( null != this.activeMenuItem && null != this.activeMenuItem.Tool 
					&& this.activeMenuItem.Tool.PreProcessNavigationKey( keyCode ) )
					return true;

				if (Keys.Tab == keyCode)
				{
					if ( controlKey && null != this.ToolbarsManager )
						return this.ToolbarsManager.ProcessCtrlTabNavigation( );

					// shift+tab navigates up, tab navigates down
					//
					if (shiftKey)
						keyCode = Keys.Up;
					else
						keyCode = Keys.Down;

					// Make sure the menu item is in edit mode and exit it.
					if (null != this.activeMenuItem && this.activeMenuItem.IsInEditMode)
					{
						MenuItemBase activeItem = this.activeMenuItem;

						UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
						// Capture release on the toolbar is blocked while edit mode is exited, so
						// exiting does not give up the menu's capture; the previous value is
						// restored in the finally block.
						bool oldAllowReleasedCapture = null != toolbarsManager && toolbarsManager.AllowToolbarCaptureRelease;

						if (null != toolbarsManager)
							toolbarsManager.AllowToolbarCaptureRelease = false;

						try
						{
							activeItem.IsInEditMode = false;

							// Only report the key as processed when something changed.
							if (activeItem != this.activeMenuItem || activeItem.IsInEditMode)
								return true;
						}
						finally
						{
							if (null != toolbarsManager)
								toolbarsManager.AllowToolbarCaptureRelease = oldAllowReleasedCapture;
						}
					}
				}

				object context = null != this.activeMenuItem ? (object)this.activeMenuItem : (object)this.DefaultContext;
				MenuItemBase nextActiveMenuItem = null;
				switch ( keyCode )
				{
					case Keys.Return:
						if ( null != this.activeMenuItem && this.activeMenuItem.Enabled )
							return this.activeMenuItem.ProcessEnterKey( );
						break;

					case Keys.Right:
						if ( null != this.activeMenuItem 
							&& this.activeMenuItem.IsPopup
							&& this.activeMenuItem.Enabled )
						{
							this.activeMenuItem.DropDown( false, false, true );

							// The newly dropped submenu is found as the manager's current popup.
							// Its first selectable item is activated only when it belongs to
							// another agent, so nothing changes if the drop down did not happen.
							PopupControlBase pop	= this.ToolbarsManager.CurrentPopupControl;

							// Once the item is dropped down, we activate the
							// first item in the drop down list.
							//
							if ( pop != null && pop.MenuAgent != this )
							{
								MenuItemsCollection menuItems = pop.MenuAgent.MenuItems;
								
								if ( menuItems != null && menuItems.Count > 0 )
								{
									MenuItemBase menuItem = 
										(MenuItemBase)(menuItems.GetNextMenuItem(null, true , HideNonRecentlyUsedItems , false) );

									if ( menuItem !=  null )
										menuItem.Activate();
								}

								if (this.ToolbarsManager.AreKeyTipsShown)
								{
									IKeyTipProvider provider = this.activeMenuItem.DropDownKeyTipProvider;
									if (provider != null)
									{
										this.ToolbarsManager.Ribbon.KeyTipManager.ActivateKeyTipProvider(provider);
									}
									else
									{
										this.ToolbarsManager.Ribbon.KeyTipManager.HideKeyTips();
									}
								}
							}
							return true;
						}
						else
							return this.ForwardNavigateToToolbarTool( keyCode );

					case Keys.Left:	
						return this.ProcessLeftArrowKey();

					case Keys.Up:
						if ( this.HasMenuItems( context ) )
						{
							MenuItemsCollection menuItems = this.GetMenuItems( context );
							nextActiveMenuItem = menuItems.GetPreviousMenuItem( this.activeMenuItem, true, this.HideNonRecentlyUsedItems, false );

							// At the top of the menu, Up moves to the last tool of the bumped
							// tools toolbar when one has tools; otherwise it wraps to the last
							// menu item.
							if ( null == nextActiveMenuItem )
							{
								UltraToolbar toolbar = this.BumpedToolsToolbar;
								if (toolbar != null && toolbar.Tools.Count > 0)
								{
									if (null != this.activeMenuItem && null != this.activeMenuItem.ParentCollection)
										this.activeMenuItem.Deactivate();

									this.ToolbarsManager.ToolOwnerWithCapture = toolbar;
									this.ToolbarsManager.InternalSetActiveTool(toolbar.Tools.GetPreviousTool(null, true, true, false, false), true, false);

									return true;
								}
								else
									nextActiveMenuItem = menuItems.GetPreviousMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
							}
						}
						break;

					case Keys.Down:
						if ( this.HasMenuItems( context ) )
						{
							MenuItemsCollection menuItems = this.GetMenuItems( context );
							nextActiveMenuItem = menuItems.GetNextMenuItem( this.activeMenuItem, true, this.HideNonRecentlyUsedItems, false );

							if ( null == nextActiveMenuItem )
							{
								UltraToolbar toolbar = this.BumpedToolsToolbar;
								if (toolbar != null && toolbar.Tools.Count > 0)
								{
									if (null != this.activeMenuItem && null != this.activeMenuItem.ParentCollection)
										this.activeMenuItem.Deactivate();

									this.ToolbarsManager.ToolOwnerWithCapture = toolbar;
									this.ToolbarsManager.InternalSetActiveTool(toolbar.Tools.GetNextTool(null, true, true, false, false), true, false);

									return true;
								}
								else if (this.HideNonRecentlyUsedItems)
								{
									// Show the full menu and get the next menu item.
									//
									this.ShowFullMenu(MenuAgentBase.ShowFullMenusImmediately);
									nextActiveMenuItem = menuItems.GetNextMenuItem( this.activeMenuItem, true, this.HideNonRecentlyUsedItems, true );
								}
								else
									nextActiveMenuItem = menuItems.GetNextMenuItem(null, true, this.HideNonRecentlyUsedItems, false);
							}
						}
						break;

					case Keys.Space:
						if ( null != this.activeMenuItem && this.activeMenuItem.Enabled )
						{
							ToolBase tool = this.activeMenuItem.Tool;

							// A menu item without a tool is treated as closing the application
							// menu.
							bool closesApplicationMenu = null == tool || tool.ClosesApplicationMenuOnToolClick;

							this.activeMenuItem.OnClick( );
							// For tools that close the application menu on click, close the menu.
							// 
							if ( closesApplicationMenu )
								this.ToolbarsManager.PopupManager.CloseAllPopups( true );
						}
						break;

					case Keys.Home:
						if ( this.HasMenuItems( context ) )
							nextActiveMenuItem = this.GetMenuItems( context ).GetFirstMenuItem( true, this.HideNonRecentlyUsedItems );
						break;

					case Keys.End:
						if ( this.HasMenuItems( context ) )
							nextActiveMenuItem = this.GetMenuItems( context ).GetLastMenuItem( true, this.HideNonRecentlyUsedItems );
						break;

					case Keys.PageUp:
					case Keys.PageDown:
						// The page keys are not processed.
						//
						return false;
				}

				// An item is activated only when a different item was found, so the key is
				// reported as processed only when the selection moved.
				if ( null != nextActiveMenuItem && nextActiveMenuItem != this.activeMenuItem )
				{
					this.ActivateMenuItem( nextActiveMenuItem );
					return true;
				}

				return false;
			}
			finally
			{
				if ( null != this.activeMenuItem && null != this.activeMenuItem.Tool )
					this.activeMenuItem.Tool.PostProcessNavigationKey( keyCode );
			}
		}

		protected internal virtual void ResolveSideStripAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
		
        protected internal virtual void SetFirstItemIndex(object context, int value)
		{
			this.firstItemIndex = value;
		}
		internal virtual void SetScrollDirection( ScrollDirection value, object context )
		{
			this.scrollDirection = value;
		}

		protected internal virtual bool ShouldShowAddRemoveCheckColumn( object context )
		{
			return false;
		}

		protected internal virtual bool ShouldShowImages( object context )
		{
			return true;
		}

		internal virtual bool ShowToolbarList( System.Drawing.Point screenPt, ToolBase tool )
		{
			// If the shell supports displaying list of toolbars, then derived implementation should
			// display the list of toolbars other than the toolbars displayed in the specific 
			// popup menu.
			//
			return false;
		}

		#endregion // Context Methods
		
		#endregion // Protected Virtual Methods

		#region Internal Virtual Methods

		#region ShouldHandleNavigationKey
		internal virtual bool ShouldHandleNavigationKey( System.Windows.Forms.Keys keyCode )
		{
			return true;
		}
		#endregion //ShouldHandleNavigationKey

		#region AutoCloseUpHandler
		internal DropDownManager.AutoCloseUpDelegate AutoCloseUpHandler
		{
			get
			{
				if ( null == this.autoCloseUpHandler )
					this.autoCloseUpHandler = new DropDownManager.AutoCloseUpDelegate( this.OnAutoCloseUpCallback );

				return this.autoCloseUpHandler;
			}
		}

		#region CloseUpEventHandler
		internal EventHandler CloseUpEventHandler
		{
			get
			{
				if ( null == this.closeUpEventHandler )
					this.closeUpEventHandler = new EventHandler( this.OnPopupClosed );

				return this.closeUpEventHandler;
			}
		}
		#endregion // CloseUpEventHandler

		private void OnAutoCloseUpCallback( DropDownManager.AutoCloseUpInfo closeUpInfo )
		{
			// Don't process a missing control or non client area mouse messages.
			//
			if ( null == closeUpInfo.Control || closeUpInfo.IsNonClientAreaMessage
				// Don't process the standard toolbars manager dockable toolbars or menus
				// the way we process other windows.
				// 
                || closeUpInfo.Control is UltraToolbarsDockArea || closeUpInfo.Control is PopupControlBase
				// Office 2007 style doesn't close up the menu if one of the status bar 
				// children are clicked.
				// 
				|| closeUpInfo.Control is Infragistics.Win.UltraWinStatusBar.UltraStatusBar
				|| closeUpInfo.Button != MouseButtons.Left )
			{
				closeUpInfo.EatMouseMessage = false;
				return;
			}

			if ( null == this.toolbarsManager )
				return;

			// A click on a control hosted in a tool passes through, so the tool cannot act on a
			// swallowed message.
			if ( null != this.toolbarsManager.GetToolThatContainsControl( closeUpInfo.Control ) )
			{
				// Don't let a tool capture the mouse message and do something side effecting.
				// 
				closeUpInfo.EatMouseMessage = false;
				return;
			}
		
			// Outside the Office 2007 resolution, the EatMouseMessage value is left as it was.
			if ( this.toolbarsManager.EnforceOffice2007Resolution )
				closeUpInfo.EatMouseMessage = true;
		}
		#endregion // AutoCloseUpHandler

		#region OnPopupClosed

		protected internal virtual void OnPopupClosed( object sender, EventArgs e )
		{
			if (null != this.associatedMiniToolbarWindow)
			{
				this.associatedMiniToolbarWindow.AssociatedPopup = null;
				this.associatedMiniToolbarWindow = null;
			}

			PopupToolBase popupTool = this.PopupTool;
			if ( null != popupTool && popupTool.OwnerIsToolbarBase )
			{
				// Reset the mini toolbar's distance from the mouse when the menu is closed to avoid
				// stale data being used.
				//
				MiniToolbar miniToolbar = popupTool.OwningToolbarBase as MiniToolbar;
				if ( null != miniToolbar )
				{
					MiniToolbarWindow miniToolbarWindow = miniToolbar.Window;
					if ( null != miniToolbarWindow )
						miniToolbarWindow.ZeroDistance = ToolbarsManagerUtilities.CalculateDistanceFromRect( miniToolbarWindow.Bounds, Cursor.Position );
				}
			}


			if ( null != this.PopupControl )
				this.PopupControl.SizeChanged -= new EventHandler( this.OnPopupSizeChanged );

			this.showFullMenuTimerExpired = false;

			PopupControlBase popupControl = this.PopupControl;
			if ( null != popupControl && this.PopupTool is PopupMenuTool )
			{
				// MenuEnd uses a stricter test than MenuStart in AfterDropDown: this popup must be
				// the current popup control, so a missing current popup raises MenuEnd nowhere.
				if ( null == this.toolbarsManager.ToolOwnerWithCapture
					&& this.toolbarsManager.CurrentPopupControl == popupControl )
				{
					popupControl.AccessibilityNotifyClientsInternal( AccessibleEvents.SystemMenuEnd, -1 );
				}

				popupControl.AccessibilityNotifyClientsInternal(
					AccessibleEvents.SystemMenuPopupEnd, -1 );
			}

			// PopupToolAgentBase agents are excluded because the closed notification for them is
			// not sent from here.
			if (!(this is PopupToolAgentBase))
				this.ToolbarsManager.PopupManager.PopupClosed( this, this.PopupTool );

			// cancel any pending dropdown requests of children 
			this.CancelPendingSubmenuDropDowns( );

			// destroy the drop shadows
			this.DestroyDropShadows( );

			// Dispose off the popup control window
			if ( null != this.popupControl )
				this.popupControl.Dispose();
			// The popup is disposed and then cleared through the property; the SizeChanged handler
			// is removed first so the disposed control no longer calls OnPopupWidthChanged.
			this.PopupControl = null;

			this.DeactivateTimers( );
			this.firstItemIndex = 0;

			// If the popup tool is a popup control container tool being hosted on 
			// a toolbar that has had the tearaway tool displayed, we should set
			// the toolbar capture back to the toolbar hosting the popup tool.
			if ( this.PopupStyle == PopupStyle.Toolbar )
			{
				ToolBase tearAwayTool = this.ToolbarsManager.ActiveTool;
				if ( null != tearAwayTool && tearAwayTool.OwnerIsToolbarInternal
					&& null != this.PopupTool && tearAwayTool.OwningToolbarInternal.TearawayToolOwnerInternal == this.PopupTool	)
				{
					if (this.ToolbarsManager.ToolbarWithCapture == tearAwayTool.OwningToolbarInternal)
					{
						if (this.PopupTool.OwnerIsToolbarInternal)
							this.ToolbarsManager.ToolOwnerWithCapture = this.PopupTool.OwningToolbarInternal;
						else
							this.ToolbarsManager.ToolOwnerWithCapture = null;
					}

					this.ToolbarsManager.InternalSetActiveTool( this.PopupTool, true, false );
				}
			}

			// The owner reference is cleared last, because the steps above still go through it.
			this.owningControlForDropDown = null;

			this.toolbarsManager.NotifyAccessibilityFocusChange( );
		}
		#endregion // OnPopupClosed

		#region OnPopupClosing

		protected internal virtual bool OnPopupClosing( )
		{
			return false;
		}
		#endregion // OnPopupClosing

		#region OnPopupSizeChanged

		private void OnPopupSizeChanged( object sender, EventArgs e )
		{
			this.OnPopupWidthChanged( this.PopupControl.Width );
		}
		#endregion // OnPopupSizeChanged

		#endregion // Internal Virtual Methods

		#region Protected Virtual Properties

		#region AllowResize

		protected internal virtual bool AllowResize
		{
			get { return false; }
		}
		#endregion //AllowResize

		#region AllowTearaway

		protected internal virtual bool AllowTearaway
		{
			get { return false; }
		}
		#endregion //AllowTearaway

		#region AreTransitionsEnabled
		internal virtual bool AreTransitionsEnabled
		{
			get
			{
				return null != this.toolbarsManager && ToolbarTransitionAreas.None != ( this.toolbarsManager.TransitionAreasResolved & ToolbarTransitionAreas.MenuItems );
			}
		}
		#endregion //AreTransitionsEnabled

		#region BumpedToolsToolbar

		protected internal virtual UltraToolbar BumpedToolsToolbar
		{
			get
			{
				return null;
			}
		}

		#endregion // BumpedToolsToolbar

		#region CanResize

		protected internal virtual bool CanResize
		{
			get { return true; }
		}
		#endregion //CanResize

		#region ContainedControl

		protected internal virtual Control ContainedControl
		{
			get
			{
				return null;
			}
		}
		#endregion // ContainedControl

		#region DrawInterruptedBorders
		internal protected virtual bool DrawInterruptedBorders
		{
			get { return false; }
		}
		#endregion // DrawInterruptedBorders

		#region DropDownRoundedCorners
		internal virtual Corners DropDownRoundedCorners
		{
			get 			
			{
				// Only the Office 2007 style has rounded drop down corners.
				//
				bool isOffice2007 = ToolbarStyle.Office2007 == this.ToolbarsManager.StyleResolved;
				if (!isOffice2007)
					return Corners.None;

				return Corners.All;
			}
		}
		#endregion // DropDownRoundedCorners

		#region EnforceIsVisibleOnMenus
		protected internal virtual bool EnforceIsVisibleOnMenus
		{
			get { return true; }
		}
		#endregion // EnforceIsVisibleOnMenus

		#region ExclusionRect

		protected internal virtual Rectangle ExclusionRect
		{
			get
			{
				return DropDownManager.GetExclusionScreenRect( this.OwningControlForDropDown );
			}
			set
			{
				DropDownManager.SetExclusionScreenRect( this.OwningControlForDropDown, value );
			}
		}
		#endregion // ExclusionRect

		// Floating dropdowns can turn off hiding the non recently used menu items.
		#region HideNonRecentlyUsedItems

		protected internal virtual bool HideNonRecentlyUsedItems
		{
			get { return this.ToolbarsManager.HideNonRecentlyUsedItems; }
		}
		#endregion HideNonRecentlyUsedItems

		#region IsControlContainer

		protected internal virtual bool IsControlContainer
		{
			get
			{
				return false;
			}
		}
		#endregion // IsControlContainer

		#region IsMenuAnimationActive
		protected internal virtual bool IsMenuAnimationActive
		{
			get { return true; }
			set { }
		}
		#endregion // IsMenuAnimationActive

		#region IsSideStripVisible

		protected internal virtual bool IsSideStripVisible
		{
			get { return false; }
		}
		#endregion // IsSideStripVisible

		#region OkToDropDown

		protected internal virtual bool OkToDropDown
		{
			get { return this.MenuItems.Count > 0; }
		}
		#endregion //OkToDropDown

		#region PopupStyle

		protected internal virtual PopupStyle PopupStyle
		{
			get
			{
				return Win.UltraWinToolbars.PopupStyle.Menu;
			}
		}
		#endregion //PopupStyle

		#region PopupTool

		protected internal virtual PopupToolBase PopupTool
		{
			get
			{
				return null;
			}
		}
		#endregion // PopupTool

		#region SideStripImagePadding

		protected internal virtual int SideStripImagePadding
		{
			get
			{
				return 0;
			}
		}
		#endregion // SideStripImagePadding

		#region SideStripText

		protected internal virtual string SideStripText
		{
			get
			{
				return String.Empty;
			}
		}
		#endregion // SideStripText

		#region SideStripWidth

		protected internal virtual int SideStripWidth
		{
			get { return 0; }
		}
		#endregion // SideStripWidth

		#region ShouldFadeOnClose

		protected virtual bool ShouldFadeOnClose
		{
			get { return false; }
		}
		#endregion // ShouldFadeOnClose

		#region ShowDropShadows
		protected virtual bool ShowDropShadows
		{
			get { return this.ToolbarsManager.ShowMenuShadowsResolved; }
		}
		#endregion // ShowDropShadows

		#region ShowSupplementalDropShadows
		protected virtual bool ShowSupplementalDropShadows 
		{
			get 
			{
				return this.ShowDropShadows;
			} 
		}
		#endregion // ShowSupplementalDropShadows

		#region TearawayTool

		protected internal virtual TearawayToolBase TearawayTool
		{
			get
			{
				return null;
			}
		}
		#endregion // TearawayTool

		#endregion // Protected Virtual Properties

		#region Constants
				
		internal const int AUTODROPDOWN_DELAY = 500;

		#region AUTODROPDOWN_APPLICATION_MENU_DELAY 
		// Reduced delay to drop down in the application menu.
		// 
		internal const int AUTODROPDOWN_APPLICATION_MENU_DELAY = 300;
		#endregion // AUTODROPDOWN_APPLICATION_MENU_DELAY

		#region AUTODROPDOWN_APPLICATION_SPLIT_MENU_DELAY 
		// Reduced delay to drop down in the application menu split button items.
		// 
		internal const int AUTODROPDOWN_APPLICATION_SPLIT_MENU_DELAY = 300;
		#endregion // AUTODROPDOWN_APPLICATION_SPLIT_MENU_DELAY

		internal const int SCROLL_DELAY_INITIAL = 100;
		internal const int SCROLL_DELAY_SUBSEQUENT = 50;
		#endregion Constants
	}
}
