using Infragistics.Shared;
using Infragistics.Win.IGControls;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolTip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>
	/// <see cref="ITabProvider"/> implementation responsible for all tab related user interface elements.
	/// </summary>
	[ComVisible(false)]
	public partial class TabManager : SubObjectBase, IToolTipItem
	{
		#region Constants

		internal const int CloseButtonPadding = 2;

		/// <summary>
		/// Default width of the <see cref="T:Infragistics.Win.UltraWinTabs.TabItem"/> when <see cref="P:Infragistics.Win.UltraWinTabs.TabManager.TabLayoutStyle"/> = FixedSize.
		/// </summary>
		public const int TabWidthDefault = -1;

		/// <summary>
		/// Default height of the <see cref="T:Infragistics.Win.UltraWinTabs.TabItem"/> when <see cref="P:Infragistics.Win.UltraWinTabs.TabManager.TabLayoutStyle"/> = FixedSize.
		/// </summary>
		public const int TabHeightDefault = -1;

		/// <summary>
		/// Default value for <see cref="UltraTab.MaximumTabWidth"/> specifying no enforced maximum width.
		/// </summary>
		public const int MaxTabWidthDefault = 0;

		/// <summary>
		/// Default value for <see cref="UltraTab.MinimumTabWidth"/> specifying no enforced minimum width.
		/// </summary>
		public const int MinTabWidthDefault = 0;
		/// <summary>
		/// Default value for <see cref="UltraTabControl.ScrollTrackExtent"/> = 0.
		/// </summary>
		public const int ScrollTrackExtentDefault = 0;

		/// <summary>
		/// Indicates arrow style that will be used if not overridden by <see cref="ITabProvider"/>.
		/// </summary>
		public const ScrollArrowStyle ScrollArrowStyleDefault = ScrollArrowStyle.VisualStudio;

		/// <summary>
		/// Minimum tab height.
		/// </summary>
		private const int MinTabExtent = 6;

		private const int DefaultSingleRowScrollTrackExtent = 32;
		private const TabCloseButtonAlignment DefaultTabCloseButtonAlignment = TabCloseButtonAlignment.AfterContent;
		private const TabCloseButtonVisibility DefaultTabCloseButtonVisibility = TabCloseButtonVisibility.Always;

		#endregion //Constants

		#region Member Variables

		private ITabProvider							tabProvider;
		private ITabItem								selectedTabItem;
		private ITabItem								hotTrackTabItem;
		private ITabItem								firstDisplayedTabItem;
		private int										firstDisplayedTabItemIndex;
		private System.Drawing.Font						metricsFont;
		private UIElement								tabGroupUIElement;
		private uint									metricsVersion				= 1;
		private uint									tabAreaSizeVersion	= 0;
		private bool									inVerifyMetrics;
		private bool									tabListDirty				= true;
		// enumerate tabs cache
		private List<ITabItem> firstVisibleTabsOnRowArray;

		private System.Drawing.Image cachedTabButtonImage;
		private Stream cachedTabButtonImageStream;

		#region Tab Extent Cache Vars

		private bool	cachedScrollButtonsRequired;
		private Size	cachedTabAreaSize;
		private Size	cachedMaxAvailableSize;
		private int		cachedVisibleTabCount;
		private int		cachedTabRowHeight;
		private int		cachedTabRowsVisible;
		private int		cachedTabRowsTotal;
		private int		cachedTabsPerRow;
		private int		cachedTabCount;

		/// <summary>
		/// Bool indicating whether fixed size should be used. Only pertinent if TabLayoutStyle is
		/// FixedSize or MultiRowFixedSize.
		/// </summary>
		private bool	cachedIsFixedSize;
		/// <summary>
		/// Preferred fixed height/width for tab items. Only pertinent if cachedIsFixedSize == true.
		/// </summary>
		private Size	cachedFixedSize;
		/// <summary>
		/// Size of entire scroll button area (if scroll buttons required).
		/// </summary>
		private Size	cachedScrollButtonAreaSize;
		/// <summary>
		/// <b>MaxSizeToFit</b>: if <see cref="UltraTabControl.TabLayoutStyle"/> == MultiRowSizeToFit, and
		/// the <see cref="UltraTabControl.MaximumSizeToFit"/> is greater than 0, and the desired tab
		/// area size is larger than this size, the adjusted size is cached here.
		/// <br/><b>Extent</b>: this is the size that will be used to layout the tabs within the tab
		/// area.
		/// </summary>
		private Size	cachedRequiredTabAreaSize;

		/// <summary>
		/// Available tab area based on cached tab area size or maximum size to fit (if applicable).
		/// </summary>
		private Size cachedAvailableTabAreaSize = Size.Empty;
		private int	cachedCompressedImageExtent;
		private int	cachedCompressedSelectedExtent;

		/// <summary>
		/// The first tab to be casted in the last calculated row to the <see cref="ITabProvider"/> during the metrics calculations.
		/// </summary>
		private ITabItem cachedLastMetricsRowFirstTab;

		/// <summary>
		/// The last tab to be cached in the last calculated row to the <see cref="ITabProvider"/> during the metrics calculations.
		/// </summary>
		private ITabItem cachedLastMetricsRowLastTab;

		/// <summary>
		/// The total scrollable extent available within the tab area.
		/// </summary>
		private int cachedScrollTrackExtent;
		
		#endregion //Tab Extent Cache Vars
		
		#region Border Caching

		private UIElementBorderWidths	cachedBorderWidths;

		#endregion //Border Caching

		#region Rendering Caching
		private GdiDrawStringFlags		cachedDrawStringFlags;
		#endregion //Rendering Caching

		#region TabEnumerationCaching
		private bool		cachedCanFitAllTabsInView;

		#endregion //TabEnumerationCaching

		private bool isDragPending;
		private ScrollBarInfo scrollBarInfo;

		private ResolveAppearanceCallback scrollTrackAppearanceCallback;
		private ResolveAppearanceCallback scrollThumbAppearanceCallback;
		private ResolveAppearanceCallback scrollBarAppearanceCallback;
		private bool skipCaptureNotification;
		private TabDragManager dragManager;

		private bool inInitializeScrollBar = false;

		private bool isStartingDrag = false;
		private ITabItem tabPendingMiddleClickClose = null;
		private IGContextMenu tabListContextMenu;
		private EventHandler tabListContextMenuClickEventHandler;
		private Hashtable tabListMenuItemImages;

		private Rectangle dragBounds = Rectangle.Empty;
		private Point dragTabOffset = Point.Empty;
		#endregion //Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="TabManager"/> to manage tabs.
		/// </summary>
		/// <param name="tabProvider"><see cref="ITabProvider"/> and <see cref="ITabItemCollection"/> instance managed by this instance of TabManager.</param>
		/// <remarks>
		/// <p class="body">This class encapsulates all tab information and calculation and delegates UI
		/// management to the <i>TabProvider</i>.</p>
		/// </remarks>
		public TabManager( ITabProvider tabProvider ) 
		{
			// If no provider is passed, fall back to this instance if it is a provider itself;
			// otherwise throw an ArgumentNullException.
			// 
			if ( tabProvider == null )
			{
				// A derived class that implements ITabProvider itself can pass null. Any other
				// caller gets an ArgumentNullException.
				this.tabProvider = this as ITabProvider;

				if ( this.tabProvider == null )
					throw new ArgumentNullException("tabProvider");

			}
			else
			{
				this.tabProvider = tabProvider;
			}
		}

		#endregion //Constructors
	
		#region Events

		/// <summary>
		/// Event raised before the selected tab is changed.
		/// </summary>
		public event SelectedTabItemChangingEventHandler SelectedTabItemChanging;

		/// <summary>
		/// Event raised after the selected tab has changed.
		/// </summary>
		public event SelectedTabItemChangedEventHandler SelectedTabItemChanged;

		/// <summary>
		/// Event raised when an attempt is made to move the position of a tab to a new location.
		/// </summary>
		public event TabItemMovingEventHandler TabItemMoving;

		/// <summary>
		/// Event raised after a tab has been moved to a new location.
		/// </summary>
		public event TabItemMovedEventHandler TabItemMoved;

		/// <summary>
		/// Event raised when the tab control is scrolling.
		/// </summary>
		public event TabScrollingEventHandler TabScrolling;

		/// <summary>
		/// Event raised when the tab control has completed scrolling.
		/// </summary>
		public event TabScrolledEventHandler TabScrolled;

		#endregion //Events

		#region ISubObject Interface Implementation

		/// <summary>
		/// Called from our Dispose() method. (derived from SubObjectBase.)
		/// </summary>
		protected override void OnDispose()
		{
			// cleanup cached resources
			//
			if ( null != this.metricsFont )
			{
				// The font is created by the provider but owned here. It is disposed and cleared
				// so that the MetricsFont getter would build a new one.
				this.metricsFont.Dispose();
				this.metricsFont = null;
			}

			if ( null != this.cachedTabButtonImage )
			{
				this.cachedTabButtonImage.Dispose();
				this.cachedTabButtonImage = null;
			}

			if ( null != this.cachedTabButtonImageStream )
			{
				this.cachedTabButtonImageStream.Close();
				this.cachedTabButtonImageStream = null;
			}

			if ( null != this.dragManager )
			{
				this.dragManager.Dispose();
				this.dragManager = null;
			}

			if ( null != this.tabListContextMenu )
			{
				// The menu items are disposed and the Popup handler is detached before the menu
				// itself is disposed.
				this.DisposeTabListMenuItems(false);
				this.tabListContextMenu.Popup -= new EventHandler(this.OnTabListContextMenuPopup);
				this.tabListContextMenu.Dispose();
				this.tabListContextMenu = null;
			}
		}
		#endregion //ISubObject Interface Implementation	
    
		#region Properties

		#region FirstDisplayedTabItem
		/// <summary>
		/// Gets or sets the item that is currently at the front of the tab row.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the tab manager determines that not all the tabs can fit into the renderable area of the control,
		/// it will display only those items that fit but allow the user to use a variety of scroll buttons to navigate to other
		/// tabs in the tab collection. If more than one tab needs to be shifted into or out of view as a result of scrolling, only
		/// the <i>FirstDisplayedTabItem</i> is explicitly set. Depending on the currently configured <see cref="UltraTabControl.TabLayoutStyle"/> and 
		/// <see cref="UltraTabControl.MaximumSizeToFit"/>, successive tabs will fit after the <i>FirstDisplayedTabItem</i> and a 
		/// partial tab will appear at the end of the row.</p>
		/// </remarks>
		public ITabItem FirstDisplayedTabItem
		{
			get
			{
				// The first displayed tab is resolved lazily to the first visible tab. Its index
				// is cached too, so later verification can detect that the item moved or was
				// removed.
				if ( null == this.firstDisplayedTabItem )
				{
					// With no visible tabs this stays null and the next get tries again.
					this.firstDisplayedTabItem = this.FirstVisibleTabItem;

					if ( null != this.firstDisplayedTabItem )
						this.firstDisplayedTabItemIndex = this.firstDisplayedTabItem.Index;
				}
				else
				{
					// A cached item is checked on every get because tabs can be hidden, moved or
					// removed between calls.
					this.VerifyFirstDisplayedTabItem();
				}

				return this.firstDisplayedTabItem;
			}
			set
			{
				// A direct set is treated as a generic scroll with no amount. The final argument
				// is passed as false.
				this.InitializeFirstDisplayedTabItem( value, ScrollType.Other, 0, false );

			}
		}
		#endregion //FirstDisplayedTabItem

		#region FirstSelectableTabItem
		/// <summary>
		/// Gets the first enabled and visible <see cref="ITabItem"/> instance. If no enabled and visible tab items are
		/// found, the first disabled and visible tab is returned. Otherwise null is returned.
		/// </summary>
		public ITabItem FirstSelectableTabItem
		{
			get
			{
				ITabItem item = null;
				ITabItem firstDisabledTab = null;

				// The count is read once, so the loop assumes the provider's list does not change
				// while it runs. The as-cast assumes every entry implements ITabItem; any other
				// entry makes item null and the Visible check fails.
				int tabCount = this.tabProvider.Tabs.Count;
				IList tabs = this.tabProvider.Tabs;
				for (int i = 0; i < tabCount; i++)
				{
					item = tabs[i] as ITabItem;

					// we need to verify not only that the tab is enabled but also that
					// it's visible because otherwise the enabled/disabled images
					// will not both be shown in the nav buttons
					//
					if (item.Visible)
					{
						if (item.Enabled)
							return item;
						else if (firstDisabledTab == null)
							firstDisabledTab = item;
					}
				}

				// Returns null when the list is empty or no tab is visible.
				return firstDisabledTab;
			}
		}
		#endregion //FirstSelectableTabItem

		#region FirstVisibleTabItem
		/// <summary>
		/// Gets the first visible <see cref="ITabItem"/> instance or null if no tab is visible.
		/// </summary>
		public ITabItem FirstVisibleTabItem 
		{ 
			get 
			{ 
				ITabItem tab;

				int tabCount = this.tabProvider.Tabs.Count;
				IList tabs = this.tabProvider.Tabs;
				for ( int i = 0; i < tabCount; i++ )
				{
					tab = tabs[ i ] as ITabItem;
                    
					if ( tab.Visible )
						return tab;
				}

				return null;
			}
		}
		#endregion FirstVisibleTabItem

		#region HotTrackTabItem
		/// <summary>
		/// Gets the tab over which the mouse was last seen. Null if the mouse has never been over the tab control,
		/// or if <see cref="ITabProvider.HotTracking"/> is not enabled.
		/// </summary>
		public ITabItem HotTrackTabItem
		{
			get { return this.hotTrackTabItem; }
		}
		#endregion //HotTrackTabItem

		#region IsDragging

		/// <summary>
		/// Returns true if a tab item is currently being dragged.
		/// </summary>
		public bool IsDragging
		{
			get
			{
				return this.dragManager != null && this.dragManager.IsDragging;
			}
		}

		#endregion //IsDragging

		#region LastSelectableTabItem
		/// <summary>
		/// Gets the last enabled and visible <see cref="ITabItem"/> instance. If no enabled and visible tab items are
		/// found, the last disabled and visible tab is returned. Otherwise null is returned.
		/// </summary>
		public ITabItem LastSelectableTabItem
		{
			get
			{
				ITabItem item = null;
				ITabItem lastDisabledTab = null;

				int tabCount = this.tabProvider.Tabs.Count;
				IList tabs = this.tabProvider.Tabs;
				// This mirrors FirstSelectableTabItem but scans from the end, so the fallback is
				// the last disabled visible tab.
				for (int i = tabCount - 1; i >= 0; i--)
				{
					item = tabs[i] as ITabItem;

					// we need to verify not only that the tab is enabled but also that
					// it's visible because otherwise the enabled/disabled images
					// will not both be shown in the nav buttons
					//
					if (item.Visible)
					{
						if (item.Enabled)
							return item;
						else if (lastDisabledTab == null)
							lastDisabledTab = item;
					}
				}

				return lastDisabledTab;
			}
		}
		#endregion //LastSelectableTabItem

		#region LastVisibleTabItem
		/// <summary>
		/// Gets the last visible <see cref="ITabItem"/> instance or null if no tab is visible.
		/// </summary>
		public ITabItem LastVisibleTabItem
		{
			get
			{
				ITabItem tab;

				int tabCount = this.tabProvider.Tabs.Count;
				IList tabs = this.tabProvider.Tabs;
				for ( int i = tabCount - 1; i >= 0; i-- )
				{
					tab = tabs[ i ] as ITabItem;
                    
					if ( tab.Visible )
						return tab;
				}
				
				return null;
			}
		}
		#endregion LastVisibleTabItem

		#region MultiRowSelectionStyleResolved

		/// <summary>
		/// Returns the multi-row selection style based on whether it is explicitly set or resolves to a different value based on properties.
		/// </summary>
		public MultiRowSelectionStyle MultiRowSelectionStyleResolved
		{
			get
			{
				MultiRowSelectionStyle style = this.tabProvider.MultiRowSelectionStyle;
				// Default resolves by style: PropertyPage swaps the selected row toward the
				// content, and every other style only highlights the tab.
				if (style == MultiRowSelectionStyle.Default)
				{
					if (this.StyleResolved == TabStyle.PropertyPage)
						style = MultiRowSelectionStyle.SwapRow;
					else
						style = MultiRowSelectionStyle.HighlightTab;
				}
				return style;
			}
		}
		#endregion //MultiRowSelectionStyleResolved
		
		#region ScrollArrowStyleResolved

		/// <summary>
		/// Resolved value of the <see cref="ITabProvider.ScrollArrowStyle"/> property.
		/// </summary>
		/// <value>
		/// <p class="body">This value may resolve to different values based on the
		/// current Style property so this value should be used when calculation that
		/// relies on this style.</p>
		/// </value>
		public ScrollArrowStyle ScrollArrowStyleResolved
        {
            get
            {
				ScrollArrowStyle  scrollStyle = this.TabProvider.ScrollArrowStyle;

                // An explicit provider setting wins. Otherwise only the VisualStudio style gets
                // VisualStudio arrows, even though ScrollArrowStyleDefault names VisualStudio.
                if ( scrollStyle != ScrollArrowStyle.Default )
                    return scrollStyle;

				if ( this.StyleResolved == TabStyle.VisualStudio )
						return ScrollArrowStyle.VisualStudio;

                return ScrollArrowStyle.Standard;
            }
        }


		#endregion //ScrollArrowStyleResolved

		#region ScrollButtonAreaSize
		/// <summary>
		/// Returns the required size of the scroll button area.
		/// </summary>
		/// <value>Dimensions of the scroll button area, or <see cref="Size.Empty"/> if no scroll buttons are required.</value>
		public virtual Size ScrollButtonAreaSize
		{
			get
			{
				// Make sure the metrics are up to date
				//
				this.VerifyMetrics();

				// Metrics are verified first, so the answer reflects the current layout. When no
				// scroll buttons are needed the cached area size is ignored.
				if ( ! this.cachedScrollButtonsRequired )
					return Size.Empty;

				return this.cachedScrollButtonAreaSize;
			}
		}
		#endregion //ScrollButtonAreaSize

		#region ScrollButtonTypesResolved

		/// <summary>
		/// Returns the visible scroll buttons based on whether they are explicitly set or resolves to a different value based on properties.
		/// </summary>
		public ScrollButtonTypes ScrollButtonTypesResolved
		{
			get
			{
				ScrollButtonTypes	buttonTypes = this.TabProvider.ScrollButtonTypes;
		
				if ( buttonTypes != ScrollButtonTypes.Default )
					return buttonTypes;
		
				return ScrollButtonTypes.NextPrevious;
			}
		}
		#endregion //ScrollButtonTypesResolved

		#region ScrollButtonStyleResolved
		
		/// <summary>
		/// Returns the style for the scroll buttons.
		/// </summary>
		public virtual UIElementButtonStyle ScrollButtonStyleResolved
		{
			get
			{
				UIElementButtonStyle buttonStyle = this.tabProvider.ScrollButtonStyle;

				if (buttonStyle == UIElementButtonStyle.Default)
				{
					// When a thumb is shown, the buttons get a soft button look so they match the
					// scroll bar. Otherwise they are borderless popups.
					if ((this.ScrollButtonTypesResolved & ScrollButtonTypes.Thumb) != 0)
						buttonStyle = UIElementButtonStyle.ButtonSoft;
					else
						buttonStyle = UIElementButtonStyle.PopupSoftBorderless;
				}

				return buttonStyle;
			}
		}
		#endregion //ScrollButtonStyleResolved

		#region SelectedTabItem
		/// <summary>
		/// Gets/Sets the selected tab item.
		/// </summary>
		public ITabItem SelectedTabItem 
		{ 
			get 
			{
				// Verify that the internal item is not only not null but also still visible
				// and in the collection (e.g. if it was just deleted we need a new default item)
				//
				if (this.selectedTabItem != null)
				{
					// A selected tab that was hidden, removed, or replaced at its index no longer
					// counts as selected. For example, if index 3 now holds another item, the
					// cached selection is cleared and the default is selected instead.
					int index = this.selectedTabItem.Index;
					if (!this.selectedTabItem.Visible ||
						index < 0 || index >= TabProvider.Tabs.Count ||
						TabProvider.Tabs[index] != this.selectedTabItem)
					{
						this.selectedTabItem = null;
					}
				}

				if (this.selectedTabItem == null)
					this.SelectedTabItem = this.DefaultSelectedTabItem;
						
				return this.selectedTabItem; 
			}

			set 
			{
				// Assigning the current value again raises no events and does no layout work.
				if (value != this.selectedTabItem)
				{
					// Verify the layout and paint metrics before firing the events on any tab item to
					// ensure the set tab positions.
					// 
					this.VerifyMetrics( );

					if ( null != this.SelectedTabItemChanging )
					{
						SelectedTabItemChangingEventArgs e = new SelectedTabItemChangingEventArgs(value);
						this.SelectedTabItemChanging(this, e);

						// On cancel, nothing changes: the old selection, the extents and the
						// element tree stay as they were.
						if ( e.Cancel )
							return;
					}

					ITabItem oldTabItem = this.selectedTabItem;
					
					this.selectedTabItem = value;
					
					// Reset the extent to the new size of the non-selected tab if appropriate
					//
					if ( this.TabProvider.TabLayoutStyle == TabLayoutStyle.SingleRowCompressed )
					{
						this.ResetTabItemExtent(oldTabItem, this.cachedCompressedImageExtent);
						this.ResetTabItemExtent(value, this.cachedCompressedSelectedExtent);
					}

					// Refresh the UIElements from this point, rather than from an earlier
					// point before the tabs were changed, so that the tab viewable state is consistent.
					//
					if (this.tabGroupUIElement != null)
						this.tabGroupUIElement.DirtyChildElements(!this.tabGroupUIElement.IsDrawing);

					// Repositioning happens after the new value is stored and before the changed
					// event, so handlers of the changed event see the final scroll position.
					this.RepositionTabAfterSelection( );

					if ( this.SelectedTabItemChanged != null )
						this.SelectedTabItemChanged(this, new SelectedTabItemChangedEventArgs(value, oldTabItem));
				}
			}
		}
		#endregion //SelectedTabItem		

		#region TabAreaSize
		/// <summary>
		/// Returns the current size of the entire tab area.
		/// </summary>
		/// <value>Size of the tab area.</value>
		/// <remarks>
		/// <p class="body">The size of the tab area is dependent upon the number of tabs and their extents (Alignment.Top: height, Left and right: width).</p>
		/// </remarks>
		public virtual Size TabAreaSize
		{
			get
			{
				this.VerifyMetrics();
				return this.cachedTabAreaSize;
			}
		}
		#endregion //TabAreaSize

		#region TabButtonStyleResolved

		/// <summary>
		/// Returns the resolved value of the TabButtonStyle property
		/// </summary>
		public virtual UIElementButtonStyle TabButtonStyleResolved
		{
			get
			{
				UIElementButtonStyle buttonStyle = this.tabProvider.TabButtonStyle;

				if (buttonStyle == UIElementButtonStyle.Default)
					buttonStyle = UIElementButtonStyle.Button3D;

				return buttonStyle;
			}
		}
		#endregion //TabButtonStyleResolved
		
		#region TabOrientationResolved
		/// <summary>
		/// Returns the resolved value of the TabOrientation property i.e. this removes the Default option.
		/// </summary>
		public TabOrientation TabOrientationResolved
		{
			get
			{
				TabOrientation orientation = this.TabProvider.TabOrientation;
			
				if ( orientation != TabOrientation.Default )
					return orientation;

				return TabOrientation.TopLeft;

			}
		}
		#endregion //TabOrientationResolved

		#region TabPageBorderStyle
		/// <summary>
		/// Returns the appropriate border style for the UIElementBorderStyle.
		/// </summary>
		public UIElementBorderStyle TabPageBorderStyle
		{
			get
			{
				switch ( this.StyleResolved )
				{
					case TabStyle.PropertyPage:
					case TabStyle.PropertyPageSelected:
						return UIElementBorderStyle.Raised;
					case TabStyle.StateButtons:
					case TabStyle.Wizard:
						return UIElementBorderStyle.None;
					case TabStyle.VisualStudio:
						return UIElementBorderStyle.RaisedSoft;
					default:
						return UIElementBorderStyle.Solid;
				}
			}
		}
		#endregion //TabPageBorderStyle

		#region TextOrientationResolved
		/// <summary>
		/// Returns the resolved text orientation for the tab
		/// </summary>
		public TextOrientation TextOrientationResolved
		{
			get
			{
				TextOrientation textOrientation = this.tabProvider.TextOrientation;
			
				// Explicit Horizontal* values pass through unchanged. The Default* values are
				// relative to the tab edge: top and bottom tabs read horizontally, left tabs are
				// rotated 270, right tabs 90, and each DefaultPlusN adds N degrees to that base.
				// For example, DefaultPlus90 on a left edge gives 270+90, which is Horizontal.
				switch ( textOrientation )
				{
					case TextOrientation.Horizontal:
					case TextOrientation.HorizontalPlus90:
					case TextOrientation.HorizontalPlus180:
					case TextOrientation.HorizontalPlus270:
						return textOrientation;
					case TextOrientation.Default:
					{
						switch ( this.TabOrientationResolved )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
								return TextOrientation.Horizontal;
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								return TextOrientation.Horizontal;
							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								return TextOrientation.HorizontalPlus270;
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								return TextOrientation.HorizontalPlus90;
						}
						
						break;
					}
					case TextOrientation.DefaultPlus90:
					{
						switch ( this.TabOrientationResolved )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
								return TextOrientation.HorizontalPlus90;
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								return TextOrientation.HorizontalPlus90;
							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								return TextOrientation.Horizontal;
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								return TextOrientation.HorizontalPlus180;
						}
						
						break;
					}
					case TextOrientation.DefaultPlus180:
					{
						switch ( this.TabOrientationResolved )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
								return TextOrientation.HorizontalPlus180;
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								return TextOrientation.HorizontalPlus180;
							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								return TextOrientation.HorizontalPlus90;
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								return TextOrientation.HorizontalPlus270;
						}
						break;
					}
					case TextOrientation.DefaultPlus270:
					{
						switch ( this.TabOrientationResolved )
						{
							case TabOrientation.TopLeft:
							case TabOrientation.TopRight:
								return TextOrientation.HorizontalPlus270;
							case TabOrientation.BottomLeft:
							case TabOrientation.BottomRight:
								return TextOrientation.HorizontalPlus270;
							case TabOrientation.LeftTop:
							case TabOrientation.LeftBottom:
								return TextOrientation.HorizontalPlus180;
							case TabOrientation.RightTop:
							case TabOrientation.RightBottom:
								return TextOrientation.Horizontal;
						}
						
						break;
					}
				}
				// Reached for any unlisted text or tab orientation value.
				return TextOrientation.Horizontal;
			}
		}
		#endregion //TextOrientationResolved

		#region TabRowCount
		/// <summary>
		/// Returns the number of tab rows in the control.
		/// </summary>
		public int TabRowCount
		{
			get
			{
				this.VerifyMetrics();
				return this.cachedTabRowsTotal;
			}
		}
		#endregion //TabRowCount

		#region TabRowHeight
		/// <summary>
		/// Returns the height of a single row of tabs.
		/// </summary>
		public virtual int TabRowHeight
		{
			get
			{
				this.VerifyMetrics();
				return this.cachedTabRowHeight;
			}
		}
		#endregion //TabRowHeight
		
		#region VisibleTabRowCount
		/// <summary>
		/// Returns the number of <see cref="UltraTab"/> rows currently displayed.
		/// </summary>
		/// <value>
		/// <p class="body">The number of tab rows displayed will be limited by the <see cref="ITabProvider.MaxVisibleTabRows"/> property.</p>
		/// </value>
		public int VisibleTabRowCount
		{
			get 
			{
				this.VerifyMetrics();
				return this.cachedTabRowsVisible;
			}
		}
		#endregion //VisibleTabRowCount

		#endregion //Properties

		#region Internal Properties

		internal TabCloseButtonLocation CloseButtonLocationResolved
		{
			get
			{
				TabCloseButtonLocation closeButtonLocation = this.CloseButtonLocation;

				if (closeButtonLocation == TabCloseButtonLocation.Default)
					closeButtonLocation = TabCloseButtonLocation.None;

				return closeButtonLocation;
			}
		}

		/// <summary>
		/// The resolved InterRowSpacing value to use in the layout calculation.
		/// </summary>
		internal int InterRowSpacingResolved 
		{ 
			get 
			{
				// Single-row layouts have no rows to space, so any configured value is ignored.
				if ( !this.IsMultiRowTabStyle )
					return 0;

				DefaultableInteger interTabSpacing = this.TabProvider.InterRowSpacing;

				if ( !interTabSpacing.IsDefault )
					return interTabSpacing.Value;
				
				// With the default setting, only StateButtons separates rows, by 6 pixels.
				return this.StyleResolved == TabStyle.StateButtons ? 6 : 0; }
			}
		
		/// <summary>
		/// The resolved InterTabSpacing value to use in the layout calculation.
		/// </summary>
		public int InterTabSpacingResolved 
		{ 
			get 
			{ 
				DefaultableInteger interTabSpacing = this.TabProvider.InterTabSpacing;

				if ( !interTabSpacing.IsDefault )
					return interTabSpacing.Value;
				
				// A negative spacing makes adjacent tabs overlap. For example, Excel's -8 pulls
				// each tab 8 pixels over its neighbour.
				switch ( this.StyleResolved )
				{
					case TabStyle.Office2007Ribbon:
						return 5;
					case TabStyle.VisualStudio2005:
						return -1;
					case TabStyle.StateButtons:
						return 6;
					case TabStyle.Excel:
						return -8;
					case TabStyle.PropertyPageFlat:
						return -1;
					case TabStyle.Flat:
						return -1;
					case TabStyle.Office2010Ribbon:
						return 2;
					case TabStyle.PropertyPage2003:
						// The overlap depends on the cached row height, so this returns a stale
						// value until the metrics have been verified. The overlap is 85 percent of
						// the slanted tab width, truncated toward zero.
						return - (int)( TabUtilities.CalculatePropertyPage2003TabWidth( this.cachedTabRowHeight ) * .85 );
				}
				
				return 0; 
			}
		}

		/// <summary>
		/// True if the manager has initiated a drag operation that hasn't been cancelled yet.
		/// </summary>
		internal bool IsInitiatingDrag
		{
			get { return this.isStartingDrag; }
		}
		
		internal System.Drawing.Font MetricsFont
		{
			get 
			{ 
				if ( null == this.metricsFont )
					this.metricsFont = this.tabProvider.CreateMetricsFont();

				return this.metricsFont; 
			}
		}

		internal Infragistics.Win.UltraWinScrollBar.ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if (null == this.scrollBarInfo)
				{
					this.scrollBarInfo = this.CreateScrollBarInfo();
					
					if (null != this.scrollBarInfo)
					{
						// Arrows are turned off because the tab manager draws its own scroll
						// buttons. InitializeScrollBar runs last, after the callbacks and handlers
						// are attached.
						this.scrollBarInfo.ScrollBarLook.ScrollBarArrowStyle = ScrollBarArrowStyle.None;

						this.scrollBarInfo.ScrollBarLook.ThumbAppearanceCallback = this.ScrollThumbAppearanceCallback;
						this.scrollBarInfo.ScrollBarLook.TrackAppearanceCallback = this.ScrollTrackAppearanceCallback;
						this.scrollBarInfo.ScrollBarLook.AppearanceCallback = this.ScrollBarAppearanceCallback;

						// The handler is attached only once, because this block only runs when the
						// scroll bar info is first created.
						this.scrollBarInfo.Scroll += new ScrollEventHandler(OnScrollBarScroll);
						this.scrollBarInfo.AutoDisable = true;
						this.scrollBarInfo.ForceMouseOverBorders = true;
						this.InitializeScrollBar();
					}
				}

				return this.scrollBarInfo;
			}
		}

		/// <summary>
		/// Returns the count of the required scroll buttons.
		/// </summary>
		internal int ScrollButtonCount
		{
			get
			{
				this.VerifyMetrics();

				// Zero whenever the layout needs no scrolling, whatever button types are
				// configured.
				if (!this.cachedScrollButtonsRequired)
					return 0;

				ScrollButtonTypes scrollButtons = this.ScrollButtonTypesResolved;
				int count = 0;

				// Each flag group must be fully set to count. Each group that is fully set adds a
				// pair of buttons, so all three groups give 6.
				if ((scrollButtons & ScrollButtonTypes.FirstLast) == ScrollButtonTypes.FirstLast)
					count += 2;

				if ((scrollButtons & ScrollButtonTypes.NextPrevious) == ScrollButtonTypes.NextPrevious)
					count += 2;

				if ((scrollButtons & ScrollButtonTypes.NextPagePreviousPage) == ScrollButtonTypes.NextPagePreviousPage)
					count += 2;

				return count;
			}
		}

		internal UIElementButtonStyle ScrollThumbButtonStyle
		{
			get
			{
				return this.ScrollButtonStyleResolved;
			}
		}

		/// <summary>
		/// Resolved value of the <see cref="ITabProvider.Style"/> property.
		/// </summary>
		/// <value>
		/// <p class="body">This value may resolve to different values based on the
		/// current Style property so this value should be used when calculation that
		/// relies on this style.</p>
		/// </value>
		protected internal TabStyle StyleResolved
		{
			get
			{
				TabStyle style = this.tabProvider.Style;
				// Default resolves to PropertyPage before the high-contrast check, so the ribbon
				// styles are only affected when chosen explicitly.
				if (style == TabStyle.Default)
					style = TabStyle.PropertyPage;

				if (style == TabStyle.Office2007Ribbon ||
					style == TabStyle.Office2010Ribbon)
				{
					// Ribbon styles fall back to Flat under high contrast.
					if (Utilities.IsHighContrast)
						style = TabStyle.Flat;
				}

				return style;
			}
		}
		
		internal UIElement TabGroupElement
		{
			get
			{
				return this.tabGroupUIElement;
			}
		}

		private Infragistics.Win.IGControls.IGContextMenu TabListContextMenu
		{
			get
			{
				if (null == this.tabListContextMenu)
				{
					this.tabListContextMenu = new Infragistics.Win.IGControls.IGContextMenu();
					this.tabListContextMenu.Popup += new EventHandler(this.OnTabListContextMenuPopup);
				}

				// get settings from our manager
				this.tabListContextMenu.TouchMetricsEnabled = this.TouchMetricsEnabled;
				this.tabListContextMenu.Style = this.TabListContextMenuStyle;

				return this.tabListContextMenu;
			}
		}

		/// <summary>
		/// Indicates if the tab uses an UIElement for highlight the hottracked tab.
		/// </summary>
		internal bool UsesTabHighlightElement
		{
			get { return this.StyleResolved == TabStyle.Office2007Ribbon; }
		}
		#endregion Internal Properties
	
		#region Protected Properties

		/// <summary>
		/// Returns a flag indicating the selected tab at the HIGHEST z-order.
		/// </summary>
		/// <value>
		/// <p class="body"><b>true</b> (default) - the currently selected tab has the highest z-order allowing for a higher tab row.</p>
		/// <p class="body"><b>false</b> - all tabs have the same z-order.</p>
		/// </value>
		protected internal virtual bool AdjustSelectedTabItemZOrder
		{
			get { return true; }
		}
		

        /// <summary>
        /// Gets a value indicating whether the tab provider shows a close button.
        /// </summary>
        /// <value><b>true</b> if the provider shows a close button; otherwise, <b>false</b>.</value>
        [Obsolete("The AllowClose property has been deprecated. You should use or override the CanCloseTab method.", false)]
		#pragma warning disable 618 // method deprecation
		protected internal bool AllowClose
		{
			get
			{
				return this.tabProvider.ShowCloseButton;
			}
		}
		#pragma warning restore 618

		#region CloseButtonLocation

		/// <summary>
		/// Allows you to override the CloseButtonLocation in the subclass
		/// </summary>
		protected virtual TabCloseButtonLocation CloseButtonLocation
		{
			get
			{
				return TabCloseButtonLocation.HeaderArea;
			}
		}
		#endregion //CloseButtonLocation

		#region DefaultSelectedTab
		/// <summary>
		/// The default TabItem to be selected when the SelectedTabItem is requested and no tab item is currently selected.
		/// </summary>
		protected virtual ITabItem DefaultSelectedTabItem
		{
			get { return null; }
		}
		#endregion //DefaultTabItem

		#region DragManager

		/// <summary>
		/// Lazily creates and returns the drag manager.
		/// </summary>
		protected internal TabDragManager DragManager
		{
			get
			{
				// A disposed drag manager is replaced, so callers never get a disposed one back.
				if (null == this.dragManager || this.dragManager.Disposed)
					this.dragManager = this.CreateDragManager();

				return this.dragManager;
			}
		}

		#endregion //DragManager

		/// <summary>
		/// Indicates how the buttons of the tab area are aligned.
		/// </summary>
		protected internal virtual VAlign ButtonAlignment
		{
			get { return VAlign.Default; }
		}

		#region MaximumSizeToFitAdjustment

		/// <summary>
		/// Gets the amount by which to adjust the <see cref="TabProfile.MaximumSizeToFit"/>.
		/// </summary>
		protected virtual int MaximumSizeToFitAdjustment
		{
			get { return 0; }
		}
		#endregion //MaximumSizeToFitAdjustment

		#region NewTabButtonLocation

		/// <summary>
		/// Indicates the location of the new tab button.
		/// </summary>
		/// <value>
		/// <p class="body">The default value returned for this property is NewTabButtonLocation.None 
		/// which hides the new tab button. You can override this property to 
		/// show the new tab button at a particular location.</p>
		/// </value>
		protected internal virtual NewTabButtonLocation NewTabButtonLocation
		{
			get
			{
				return NewTabButtonLocation.None;
			}
		}

		internal NewTabButtonLocation NewTabButtonLocationResolved
		{
			get
			{
				// The button is hidden when there are no visible tabs unless a derived class opts
				// in. This uses the cached count, so it is only current after metrics were
				// verified.
				if (this.cachedVisibleTabCount == 0 && !this.ShowNewTabButtonWithoutTabs)
					return NewTabButtonLocation.None;

				NewTabButtonLocation newTabButtonLocation = this.NewTabButtonLocation;

				// With no tabs there is nothing to place the button after, so AfterTabs moves to
				// an end chosen by the button alignment.
				if (newTabButtonLocation == NewTabButtonLocation.AfterTabs && this.cachedVisibleTabCount == 0)
				{
					if (this.ShowNewTabButtonWithoutTabs)
					{
						switch (this.ButtonAlignment)
						{
							case VAlign.Default:
							case VAlign.Bottom:
								return NewTabButtonLocation.Start;
							case VAlign.Top:
								return NewTabButtonLocation.End;
						}
					}

					// Reached when the alignment is a value not listed in the switch.
					return NewTabButtonLocation.None;
				}

				return newTabButtonLocation;
			}
		}
		#endregion //NewTabButtonLocation

		#region ScrollTrackExtentResolved
        
		/// <summary>
		/// The track extent based on the current value of <see cref="ScrollTrackExtent"/> and whether or not it is overriden.
		/// </summary>
		protected internal int ScrollTrackExtentResolved 
		{ 
			get
			{
				this.VerifyMetrics( );

				return this.cachedScrollTrackExtent;
			}
		}
		#endregion //ScrollTrackExtentResolved

		#region ShowNewTabButtonWithoutTabs

		/// <summary>
		/// Used by derived classes to determine whether or not to show the NewTabButton when
		/// there are no tabs in the tab collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">The default value is <b>false</b> meaning the button will not be 
		/// displayed.</p>
		/// <p class="body">If this value is changed for a tab control with no tabs the control
		/// must be invalidated to force a re-painting of the new tab button.</p>
		/// </remarks>
		protected internal virtual bool ShowNewTabButtonWithoutTabs
		{
			get
			{
				return false;
			}
		}
		#endregion //ShowNewTabButtonWithoutTabs

		#region ShowPartialTabs

		/// <summary>
		/// Indicates whether to show partially fit tabs.
		/// </summary>
		protected internal virtual bool ShowPartialTabs
		{
			get { return true; }
		}
		#endregion //ShowPartialTabs

		#region ShowTabSeparators

		/// <summary>
		/// Gets whether or not tabs should be displayed with separators when in State Buttons style.
		/// </summary>
		protected internal virtual bool ShowTabSeparators
		{
			get
			{
				// This reads the raw Style, not StyleResolved, so separators need StateButtons to
				// be set explicitly.
				return this.TabProvider.ShowButtonSeparators && this.TabProvider.Style == TabStyle.StateButtons;
			}
		}
		#endregion //ShowTabSeparators

		#region ShowTabSeparatorsResolved

		/// <summary>
		/// Gets whether or not separators are shown between tab buttons.
		/// </summary>
		/// <value>
		/// <p class="body"><b>True</b> if the tab buttons are shown with separators. Otherwise <b>false</b>.</p>
		/// </value>
		/// <seealso cref="ShowTabSeparators"/>
		protected internal bool ShowTabSeparatorsResolved
		{
			get
			{
				// Separators are drawn only where tabs have positive gaps between them. Zero or
				// overlapping spacing hides them.
				return this.InterTabSpacingResolved > 0 && this.ShowTabSeparators;
			}
		}
		#endregion //ShowTabSeparatorsResolved

		#region ShowTabListButton

		/// <summary>
		/// Indicates whether to show the tab list button.
		/// </summary>
		protected internal virtual bool ShowTabListButton
		{
			get { return false; }
		}
		#endregion //ShowTabListButton

		#region TabBorderSides
		/// <summary>
		/// The sides of the tab that should be solid based on the Orientation.
		/// </summary>
		/// <value>An bitwise enumeration combination of sides.</value>
		protected internal virtual Border3DSide TabBorderSides
		{
			get
			{
				switch (this.StyleResolved)
				{
					case TabStyle.Wizard:
						// Wizard tabs have no borders and StateButtons tabs are fully boxed. For
						// other styles the border is open on the side that faces the content.
						return 0;

					case TabStyle.StateButtons:
						return Border3DSide.All;
				}

				switch ( this.TabOrientationResolved )
				{
					case TabOrientation.LeftTop:
					case TabOrientation.LeftBottom:
						return Border3DSide.Left | Border3DSide.Top | Border3DSide.Bottom;
					case TabOrientation.RightTop:
					case TabOrientation.RightBottom:
						return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
					case TabOrientation.BottomLeft:
					case TabOrientation.BottomRight:
						return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
					case TabOrientation.TopLeft:
					case TabOrientation.TopRight:
						return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
				}

				return Border3DSide.All;
			}
		}
		#endregion //TabBorderSides

		/// <summary>
		/// Gets the border widths of the tab based on the orientation and current theme.
		/// </summary>
		/// <value>
		/// <p class="body">This property returns the widths of all four borders that will enclose each tab.</p>
		/// </value>
		/// <remarks>
		/// <p class="body">This value return will never be empty since it will
		/// also represent the width of the bottom border of the tab area 
		/// when the style is not UltraWinTabs.TabStyle.Wizard</p>
		/// </remarks>
		protected internal virtual UIElementBorderWidths TabBorderWidths
		{
			get 
			{
				this.VerifyMetrics();
				return this.cachedBorderWidths;
			}

		}
		
		#region TabItemSeparatorColor

		/// <summary>
		/// Gets the color of the separator line between tab buttons.
		/// </summary>
		protected virtual System.Drawing.Color TabItemSeparatorColor
		{
			get
			{
				// This also reads the raw Style, so it is not affected by the high-contrast
				// fallback in StyleResolved.
				if (this.tabProvider.Style == TabStyle.Office2010Ribbon)
					return Office2010ColorTable.Colors.TabItemSeparatorColor;

				return System.Drawing.SystemColors.WindowFrame;
			}
		}
		#endregion //TabItemSeparatorColor

		#region TabItemSeparatorColor2

		/// <summary>
		/// Gets the color of the outer separator line between tab buttons. Only applicable if <see cref="TabBorderThickness"/> = 2.
		/// </summary>
		protected virtual System.Drawing.Color TabItemSeparatorColor2
		{
			get 
			{
				if (this.tabProvider.Style == TabStyle.Office2010Ribbon)
					return Office2010ColorTable.Colors.TabItemSeparatorColor2;

				return System.Drawing.SystemColors.WindowFrame; 
			}
		}
		#endregion //TabItemSeparatorColor2

        /// <summary>
        /// The provider for the tab item properties.
        /// </summary>
        /// <value>
        /// 	<p class="body">An ITabProvider instance.</p>
        /// </value>
        /// <remarks>
        /// 	<p class="body">An ITabProvider instance provides property configuration specific to a particular type of
        /// UI element. 
        /// 	</p>
        /// </remarks>
        protected internal ITabProvider TabProvider
        {
            get
            {
                return this.tabProvider;
            }
        }

		/// <summary>
		/// Gets the TextRenderingMode for drawing text on the tab items.
		/// </summary>
		protected virtual Infragistics.Win.TextRenderingMode TextRenderingMode
		{
			get { return Infragistics.Win.TextRenderingMode.Default; }
		}

		/// <summary>
		/// Gets the management object responsible for displaying tool tip for this object.
		/// </summary>
		protected internal virtual IToolTipItem ToolTipProvider
		{
			get { return this; }
		}


		/// <summary>
		/// Indicates whether the tab area uses grouping or not.
		/// </summary>
		/// <value>
		/// <p class="body"><b>true</b> will indicate the use of using the TabGroup rendering element. <b>false</b> will indicate otherwise.</p>
		/// </value>
		protected virtual bool UsesTabGroups
		{
			get { return false; }
		}

		#endregion //Protected Properties

		#region Private Properties

		/// <summary>
		/// This array will hold the index of the first tab to be visible on a given tab row.
		/// This array is used in the calculation of the tab at a given point.
		/// </summary>
		private List<ITabItem> FirstVisibleTabsOnRowArray
		{
			get
			{
				if ( this.firstVisibleTabsOnRowArray == null )
					this.firstVisibleTabsOnRowArray = new List<ITabItem>();

				return this.firstVisibleTabsOnRowArray;
			}
		}


		/// <summary>
		/// Gets flag indicating whether scroll bar values need to be inverted
		/// </summary>
		private bool InvertScrollBarValues
		{
			get
			{
				bool isMultiRow = this.IsMultiRowTabStyle;

				// Whether the scroll bar value runs against the tab order depends on the edge, the
				// start corner and, for four of the corners, whether the layout has multiple rows.
				switch( this.TabOrientationResolved )
				{
					case TabOrientation.TopLeft:
						return isMultiRow;
					case TabOrientation.TopRight:
						return true;
					case TabOrientation.BottomLeft:
						return false;
					case TabOrientation.BottomRight:
						return !isMultiRow;
					case TabOrientation.LeftTop:
						return isMultiRow;
					case TabOrientation.LeftBottom:
						return true;
					case TabOrientation.RightTop:
						return false;
					case TabOrientation.RightBottom:
						return !isMultiRow;
				}

				return isMultiRow;
			}
		}

		/// <summary>
		/// Examines the ITabProvider instance to determine if tab rows of fixed or variable heights should be displayed.
		/// </summary>
		/// <value>
		/// <p class="body"><b>true</b> to display all tab rows of the same, fixed width; <b>false</b> to distribute the tab rows' widths based on the content.</p>
		/// </value>
		internal bool IsFixedSize
		{
			get
			{
				TabLayoutStyle tabLayout = tabProvider.TabLayoutStyle;

				if ( tabLayout == TabLayoutStyle.SingleRowFixed ||
					tabLayout == TabLayoutStyle.MultiRowFixed )
					return true;

				return false;
			}
		}

		/// <summary>
		/// Indicates if the tab style is a multi-row style.
		/// </summary>
		/// <value>
		/// <p class="body"><b>true</b> if the tab is a multi-row style; <b>false</b> otherwise</p>
		/// </value>
		internal bool IsMultiRowTabStyle
		{
			get
			{
				switch (this.tabProvider.TabLayoutStyle)
				{
					case TabLayoutStyle.MultiRowAutoSize:
					case TabLayoutStyle.MultiRowFixed:
					case TabLayoutStyle.MultiRowSizeToFit:
					case TabLayoutStyle.MultiRowTabsPerRow:
						return true;
					default:
						return false;
				}
			}
		}
		
		#region AreScrollButtonsRequired

		private DefaultableBoolean AreScrollButtonsRequired
		{
			get
			{
				switch (this.tabProvider.ScrollButtons)
				{
					case TabScrollButtons.Always:
						return DefaultableBoolean.True;
					case TabScrollButtons.None:
						return DefaultableBoolean.False;
					case TabScrollButtons.Automatic:
						break;
					// Unrecognised values are treated as Always.
					default:
						return DefaultableBoolean.True;
				}

				// Automatic never shows buttons when no button types are configured.
				if (this.ScrollButtonTypesResolved == ScrollButtonTypes.None)
					return DefaultableBoolean.False;

				switch (this.tabProvider.TabLayoutStyle)
				{
					case TabLayoutStyle.SingleRowTabsPerRow:
						// In tabs-per-row layouts the need for scrolling follows from counts
						// alone. For example, 3 per row and 2 visible rows means 7 visible tabs
						// need scrolling and 6 do not.
						if (this.cachedVisibleTabCount > this.tabProvider.TabsPerRow)
							return DefaultableBoolean.True;

						return DefaultableBoolean.False;
					case TabLayoutStyle.MultiRowTabsPerRow:
						if (this.cachedVisibleTabCount > this.tabProvider.TabsPerRow * this.tabProvider.MaxVisibleTabRows)
							return DefaultableBoolean.True;

						return DefaultableBoolean.False;
					default:
						// Default tells the caller to decide from the measured extents.
						return DefaultableBoolean.Default;
				}
			}
		}
		#endregion AreScrollButtonsRequired

		/// <summary>
		/// Returns a delegate that will be called to resolve the scroll bar track appearance.
		/// </summary>
		/// <value><see cref="ResolveAppearanceCallback"/> for the scroll track.</value>
		private ResolveAppearanceCallback ScrollTrackAppearanceCallback
		{
			get
			{
				if (this.scrollTrackAppearanceCallback == null)
				{
					this.scrollTrackAppearanceCallback = new ResolveAppearanceCallback(this.ResolveScrollTrackAppearance);
				}

				return this.scrollTrackAppearanceCallback;
			}
		}

		/// <summary>
		/// Returns a delegate that will be called to resolve the scroll bar thumb appearance.
		/// </summary>
		/// <value><see cref="ResolveAppearanceCallback"/> for the scroll thumb.</value>
		private ResolveAppearanceCallback ScrollThumbAppearanceCallback
		{
			get
			{
				if (this.scrollThumbAppearanceCallback == null)
				{
					this.scrollThumbAppearanceCallback = new ResolveAppearanceCallback(this.ResolveScrollThumbAppearance);
				}

				return this.scrollThumbAppearanceCallback;
			}
		}

		/// <summary>
		/// Returns a delegate that will be called to resolve the scroll bar appearance.
		/// </summary>
		/// <value><see cref="ResolveAppearanceCallback"/> for the scroll bar.</value>
		private ResolveAppearanceCallback ScrollBarAppearanceCallback
		{
			get
			{
				if (this.scrollBarAppearanceCallback == null)
				{
					this.scrollBarAppearanceCallback = new ResolveAppearanceCallback(this.ResolveScrollBarAppearance);
				}

				return this.scrollBarAppearanceCallback;
			}
		}

		private EventHandler TabListContextMenuClickEventHandler
		{
			get
			{
				if (null == this.tabListContextMenuClickEventHandler)
					this.tabListContextMenuClickEventHandler = new EventHandler(this.OnTabListContextMenuClick);

				return this.tabListContextMenuClickEventHandler;
			}
		}

		private Hashtable TabListMenuItemImageTable
		{
			get
			{
				if (null == this.tabListMenuItemImages)
					this.tabListMenuItemImages = new Hashtable(10);

				return this.tabListMenuItemImages;
			}
		}
		#endregion Private Properties

		#region Methods

		#region CancelDrag

		/// <summary>
		/// Terminates any dragging operation in progress.
		/// </summary>
		public void CancelDrag()
		{
			// The pending flag is cleared before the drag is cancelled and capture is released.
			// That way no capture notification can restart a drag.
			this.isDragPending = false;

			if (this.IsDragging)
				this.DragManager.CancelDrag();

			// Capture is only released when this tab area owns it, so capture held by another
			// element is not taken away.
			if (null != this.tabGroupUIElement &&
				!this.tabGroupUIElement.Disposed &&
				this.tabGroupUIElement.ControlElement.ElementWithMouseCapture == this.tabGroupUIElement)
				this.tabGroupUIElement.ControlElement.TerminateCapture();

			if (this.tabGroupUIElement != null)
				this.tabGroupUIElement.DirtyChildElements(true);
		}

		#endregion //CancelDrag

		#region CreateTabAreaUIElement
		/// <summary>
		/// Returns the UIElement that is an encapsulation of the tab area.
		/// </summary>
		/// <param name="parentElement"><see cref="UIElement"/> to be used by the new <see cref="UIElement"/> as its parent.</param>
		/// <returns>A TabsUIElement instance.</returns>
		/// <remarks>
		/// <p class="body">The default <see cref="UIElement"/> encapsulates all other tab related UIElements and paints the tab border.</p>
		/// </remarks>
		public UIElement CreateTabAreaUIElement( UIElement parentElement )
		{
			this.tabGroupUIElement = this.CreateNewTabAreaElement( parentElement );
			return this.tabGroupUIElement;
		}

		#endregion //CreateTabAreaUIElement

		#region Dirty
		/// <summary>
		/// Called to cause a recalculation of tab metrics and optional control redraw.
		/// </summary>
		/// <param name="invalidate"><b>true</b> to redraw the control; otherwise <b>false</b>.</param>
		/// <param name="tabListChanged"><b>true</b> to force the tab item collection to be re-enumerated during verification of the tab metrics; otherwise <b>false</b>.</param>
		/// <param name="dirtyAllMetrics"><b>true</b> to force a recalculation of all tab metrics; otherwise <b>false</b>.</param>
		/// <remarks>
		/// <p class="body">The <i>tabListChanged</i> flag indicates whether the provider changed its list of tabs returned in the
		/// <see cref="ITabItemCollection"/> implementation. If this property is set to <i>true</i> the tab list is re-enumerated.</p>
		/// <p class="body">Dirtying the metrics is independent of redrawing the control. The
		/// <i>invalidate</i> flag determines whether the child elements of the control are dirtied and redrawn while <i>dirtyAllMetrics</i> will
		/// force the tab metrics to be recalculated.</p>
		/// </remarks>
		public void Dirty( bool invalidate, bool tabListChanged, bool dirtyAllMetrics )
		{
			// Bumping the version makes the cached metrics stale. The next VerifyMetrics call
			// recomputes them lazily, so nothing is recalculated here.
			if (dirtyAllMetrics)
				this.metricsVersion++;

			// The tab list is re-enumerated on the next metrics verification, not immediately.
			if (tabListChanged)
				this.tabListDirty = true;

			// Metrics are dirtied whether or not an element exists. Redrawing is skipped when no
			// tab area element has been created yet or when it has been disposed.
			if (invalidate && this.tabGroupUIElement != null && !this.tabGroupUIElement.Disposed)
			{
				ControlUIElementBase rootElement = this.tabGroupUIElement.ControlElement;

				if (rootElement != null)
				{
					rootElement.DirtyChildElements(invalidate);
					// Dirtying from the control's root element already covers the tab area, so
					// returning here avoids dirtying the tab area element a second time.
					return;
				}

				this.tabGroupUIElement.DirtyChildElements(invalidate);
			}
		}

		#endregion Dirty

		#region DirtyFont

		/// <summary>
		/// Disposes of the cached metrics font and marks metrics as dirty.
		/// </summary>
		public void DirtyFont()
		{
			// Clearing the font makes the next MetricsFont access create it again from the
			// provider. All metrics are dirtied and the control is redrawn.
			if (null != this.metricsFont)
			{
				this.metricsFont.Dispose();
				this.metricsFont = null;
			}

			this.Dirty(true, false, true);
		}
		#endregion // DirtyFont

		#endregion Methods
	}
}
