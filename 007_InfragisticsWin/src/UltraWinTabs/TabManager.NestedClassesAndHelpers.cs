using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics; // For Debug.Assert
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Reflection;
using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

using Infragistics.Shared;
using Infragistics.Win.Touch;


namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Base tab manager class.
    /// </summary>
    public partial class TabManager : Infragistics.Shared.SubObjectBase, Infragistics.Win.IToolTipItem
    {
        #region Member Variables

		#region CancelableTabItemEventArgs Class

		/// <summary>
		/// Provides data for the TabItemMoving event.
		/// </summary>
		public class CancelableTabItemEventArgs : System.ComponentModel.CancelEventArgs
		{
			private ITabItem tab;
			
			#region Constructor

			/// <summary>
			/// CancelableTabItemEventArgs constructor
			/// </summary>
			public CancelableTabItemEventArgs(ITabItem tab) 
			{
				this.tab = tab;
			}

			#endregion Constructor

			#region TabItem

			/// <summary>
			/// Returns the tab about to be moved.
			/// </summary>
			public ITabItem TabItem
			{
				get 
				{
					return this.tab;
				}
			}

			#endregion TabItem

		}		

		#endregion CancelableTabItemEventArgs Class

		#region TabItemEventArgs Class
		/// <summary>
		/// Basic EventArgs class for tab events
		/// </summary>
		public class TabItemEventArgs : EventArgs
		{
			private ITabItem tab;
			/// <summary>
			/// Class constructor
			/// </summary>
			public TabItemEventArgs(ITabItem tab) 
			{
				this.tab = tab;
			}

			/// <summary>
			/// Returns the tab item.
			/// </summary>
			public ITabItem TabItem
			{
				get 
				{
					return this.tab;
				}
			}
		}
		#endregion //TabItemEventArgs Class
  
		#region SelectedTabItemChangedEventArgs Class

		/// <summary>
		/// Provides data for the SelectedTabItemChanged event 
		/// </summary>
		public class SelectedTabItemChangedEventArgs : TabItemEventArgs
		{
			private ITabItem previousSelectedTabItem;
			
			/// <summary>
			/// SelectedTabItemChangedEventArgs constructor
			/// </summary>
			/// <param name="tab">The newly selected tab</param>
			/// <param name="previousSelectedTabItem">The previously selected tab</param>
			public SelectedTabItemChangedEventArgs(ITabItem tab, ITabItem previousSelectedTabItem) : base(tab)
			{
				this.previousSelectedTabItem = previousSelectedTabItem;
			}

			/// <summary>
			/// Returns the previously selected tab.
			/// </summary>
			public ITabItem PreviousSelectedTabItem
			{
				get 
				{
					return this.previousSelectedTabItem;
				}
			}
		}

		#endregion SelectedTabItemChangedEventArgs Class		
  
		#region SelectedTabItemChangingEventArgs Class
		/// <summary>
		/// SelectedTabItemChangingEventArgs, provides data for the SelectedTabItemChanging event.
		/// </summary>
		public class SelectedTabItemChangingEventArgs : CancelableTabItemEventArgs
		{
			/// <summary>
			/// SelectedTabItemChangingEventArgs constructor
			/// </summary>
			/// <param name="tab">The tab item to be selected</param>
			public SelectedTabItemChangingEventArgs(ITabItem tab) : base(tab)
			{
			}
		}
		#endregion //SelectedTabItemChangingEventArgs Class

		#region TabItemMovedEventArgs Class

		/// <summary>
		/// TabItemMovedEventArgs, provides data for the TabItemMoved event.
		/// </summary>
		public class TabItemMovedEventArgs : TabItemEventArgs
		{
			private ITabItem relativeTab;
			private RelativePosition relativePosition;
			
			/// <summary>
			/// TabItemMovedEventArgs constructor
			/// </summary>
			public TabItemMovedEventArgs(ITabItem tab, ITabItem relativeTab, RelativePosition relativePosition) : base(tab)
			{
				this.relativeTab = relativeTab;
				this.relativePosition = relativePosition;
			}

			/// <summary>
			/// Returns the tab item
			/// </summary>
			public ITabItem RelativeTab
			{
				get 
				{
					return this.relativeTab;
				}
			}

			/// <summary>
			/// Returns the position of the tab to be moved in relation to the RelativeTab property.
			/// </summary>
			public RelativePosition RelativePosition
			{
				get 
				{
					return this.relativePosition;
				}
			}
		}

		#endregion TabItemMovedEventArgs Class
									  
		#region TabItemMovingEventArgs Class

		/// <summary>
		/// TabItemMovingEventArgs, provides data for the TabItemMoving event.
		/// </summary>
		public class TabItemMovingEventArgs : CancelableTabItemEventArgs
		{
			private ITabItem relativeTab;
			private RelativePosition relativePosition;
			
			/// <summary>
			/// TabItemMovingEventArgs constructor
			/// </summary>
			public TabItemMovingEventArgs(ITabItem tab, ITabItem relativeTab, RelativePosition relativePosition) : 
				base(tab)
			{
				this.relativeTab = relativeTab;
				this.relativePosition = relativePosition;
			}

			/// <summary>
			/// Returns the tab item
			/// </summary>
			public ITabItem RelativeTab
			{
				get 
				{
					return this.relativeTab;
				}
			}

			/// <summary>
			/// Returns the position of the tab to be moved in relation to the RelativeTab property.
			/// </summary>
			public RelativePosition RelativePosition
			{
				get 
				{
					return this.relativePosition;
				}
			}
		}

		#endregion TabItemMovingEventArgs Class
									  
		#region SelectedTabItemChangedEventHandler Delegate

		/// <summary>
		/// SelectedTabItemChangedEventHandler delegate.
		/// </summary>
		public delegate void SelectedTabItemChangedEventHandler(object sender, SelectedTabItemChangedEventArgs e);

		#endregion SelectedTabItemChangedEventHandler Delegate
  
		#region SelectedTabItemChangingEventHandler Delegate
		
		/// <summary>
		/// SelectedTabItemChangingEventHandler delegate.
		/// </summary>
		public delegate void SelectedTabItemChangingEventHandler(object sender, SelectedTabItemChangingEventArgs e);
		#endregion //SelectedTabItemChangingEventHandler Delegate

		#region ContextualTabGroupAdjustmentInfo struct

		/// <summary>
		/// This struct is used internally for sorting ContextualTabGroup adjustments while preserving identity of the ContextualTabGroups.
		/// </summary>
		private struct ContextualTabGroupAdjustmentInfo : IComparable<ContextualTabGroupAdjustmentInfo>
		{
			#region Member Variables

			internal object groupId;
			internal int adjustment;

			#endregion	//member Variables

			#region Constructor
			
			internal ContextualTabGroupAdjustmentInfo(object groupId, int adjustment)
			{
				this.groupId = groupId;
				this.adjustment = adjustment;
			}

			#endregion	//Constructor

			#region IComparable<ContextualTabGroup> Members

			/// <summary>
			/// Ordering is by adjustment alone, so two groups with equal adjustments compare equal
			/// and their order after sorting is not defined.
			/// </summary>
			int IComparable<ContextualTabGroupAdjustmentInfo>.CompareTo(ContextualTabGroupAdjustmentInfo other)
			{
				return this.adjustment.CompareTo( other.adjustment );
			}

			#endregion
		}

		#endregion	//ContextualTabGroupAdjustmentInfo struct

		#region TabItemAccessibleObject Class

		/// <summary>
		/// AccessibleObject class for use with tab items.
		/// </summary>
		public class TabItemAccessibleObject : Infragistics.Win.AccessibleObjectWrapper
		{
			private ITabItem tabItem			= null;
			private TabManager tabManager		= null;

			#region Constructor

			/// <summary>
			/// AccessibleObject class for use with tab items.
			/// </summary>
			/// <param name="tabItem">Tab item to create the AccessibleObject for.</param>
			/// <param name="tabManager">The TabManager associated with the tab provider.</param>
			public TabItemAccessibleObject(ITabItem tabItem, TabManager tabManager)
			{
				if (tabItem == null)
					throw new ArgumentNullException("tabItem");
					
				this.tabItem	= tabItem;
				this.tabManager = tabManager;
			}
			#endregion Constructor

			#region Bounds
			/// <summary>
			/// Returns the location and size of the accessible object. 
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get 
				{
					// A tab with no UI element, such as one scrolled out of view, reports empty
					// bounds. State then reports that as Offscreen.
					UIElement element = this.tabManager.GetUIElement(this.tabItem);

					if (element == null) 
						return Rectangle.Empty;

					Control parentControl = element.Control;

					if (parentControl == null)
						return Rectangle.Empty;

					// ClipRect is used rather than Rect, so a partly hidden tab reports only its
					// visible part in screen coordinates.
					return parentControl.RectangleToScreen( element.ClipRect );
				}
			}

			#endregion Bounds

			#region DefaultAction
			/// <summary>
			/// Returns a string describing the default action of an object.
			/// </summary>
			public override string DefaultAction
			{
				get 
				{
					return Infragistics.Shared.SR.GetString("DefaultAction_Switch");
				}
			}

			/// <summary>
			/// Performs the object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				this.tabManager.SelectedTabItem = this.tabItem;
			}
			#endregion DefaultAction

			#region GetChild
			/// <summary>
			/// Returns the child element of the accessible object based on the child index.
			/// </summary>
			public override AccessibleObject GetChild(int index)
			{
				// The only possible child is the close button, and only when it is shown, so index
				// 0 is the single valid index.
				if ( index < 0 || index >= this.GetChildCount() ) 
					return null;
			
				if ( this.tabManager.ShowCloseButton( this.tabItem ) ) 
				{
					if ( index == 0 )
					{
						UIElement element = this.tabManager.GetUIElement( this.tabItem );
						if ( element == null ) 
							return null;
				
						TabCloseButtonUIElement closeButton = (TabCloseButtonUIElement) element.GetDescendant(typeof(TabCloseButtonUIElement));
						if ( closeButton == null ) 
							return null;
				
						return closeButton.AccessibilityInstance;
					}  
					else
						index--;
				}

				return null;
			}
			#endregion GetChild

			#region GetChildCount
			/// <summary>
			/// Returns the number of children 
			/// </summary>
			public override int GetChildCount()
			{
				int result = 0;
		
				if ( this.tabManager.ShowCloseButton( this.tabItem ) )
					result++;
	
				return result;
			}
			#endregion GetChildCount

			#region GetFocused
			/// <summary>
			/// Returns the object that has the keyboard focus. 
			/// </summary>
			public override AccessibleObject GetFocused()
			{
				if ( ( this.State & AccessibleStates.Focused ) != AccessibleStates.Focused )
					return null;

				return this.AccessibleObject;
			}
			#endregion GetFocused

			#region GetMarshallingControl
			/// <summary>
			/// Returns a control that can be marshalled on.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return this.TabManager.TabProvider.GetMarshallingControl();
			}
			#endregion GetMarshallingControl

			#region GetSelected
			/// <summary>
			/// Returns the currently selected child.
			/// </summary>
			public override AccessibleObject GetSelected()
			{
				if ( ( this.State & AccessibleStates.Selected ) != AccessibleStates.Selected )
					return null;

				return this.AccessibleObject;
			}
			#endregion GetSelected

			#region Help
			/// <summary>
			/// Gets a description of what the object does or how the object is used.
			/// </summary>
			public override string Help
			{
				get 
				{
					// Default to returning null 
					return null;
				}
			}
			#endregion Help

			#region HitTest
			/// <summary>
			/// Retrieves the child object at the specified screen coordinates. 
			/// </summary>
			public override AccessibleObject HitTest(int x, int y)
			{
				return base.HitTest (x, y);
			}
			#endregion HitTest
	
			#region Name
			/// <summary>
			/// Gets or sets the object name.
			/// </summary>
			public override string Name
			{
				get 
				{
					// A name set explicitly takes precedence, and the tab text is used only when
					// that name is null or empty.
					string baseName = base.Name;
					if ( baseName != null && baseName.Length > 0 )
						return baseName;

					return this.tabItem.Text;
				}

				set 
				{
					base.Name = value;
				}
			}
			#endregion Name
	
			#region Navigate
			/// <summary>
			/// Navigates to another object.
			/// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				ITabItem newActiveTab = null;

				switch (navdir)
				{
					// The tab has no navigable children here, so first child and last child return
					// null.
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						newActiveTab = null;
						break;
					case AccessibleNavigation.Next:
						newActiveTab = this.TabManager.GetNextVisibleTabItem( this.TabItem, false );
						break;
					case AccessibleNavigation.Previous:
						newActiveTab = this.TabManager.GetPreviousVisibleTabItem( this.TabItem, false );
						break;
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						// Arrow directions are mapped by orientation in GetRelativeTab. Next and
						// Previous follow plain visible order and ignore the layout.
						newActiveTab = this.TabManager.GetRelativeTab( this.tabItem, navdir );
						break;	
				}

				return newActiveTab == null ? null : newActiveTab.AccessibilityObject;
			}
			#endregion Navigate
	
			#region Parent
			/// <summary>
			/// Retrieves the object's parent. 
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{
					return this.TabManager.TabProvider.GetTabParentAccessibleObject();
				}
			}
			#endregion Parent

			#region Role
			/// <summary>
			/// Retrieves an object that describes the role of the object. 
			/// </summary>
			public override AccessibleRole Role
			{
				get 
				{
					return AccessibleRole.PageTab;
				}
			}
			#endregion Role
	
			#region Select
			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			public override void Select(AccessibleSelection flags)
			{
				// A disabled tab can never be selected through accessibility.
				if ( !this.tabItem.Enabled )
					return;

				// The raw masks 2 and 8 test the TakeSelection and AddSelection flags of
				// AccessibleSelection. Either one selects this tab, and any other flag combination
				// does nothing.
				bool take = 2 == ( 2 & (int) flags );
				bool release = 8 == ( 8 & (int) flags );
				if ( take || release )
					this.TabManager.SelectedTabItem = this.tabItem;
			}
			#endregion Select

			#region State
			/// <summary>
			/// Retrieves the current state of an accessible object. 
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{
					AccessibleStates result = AccessibleStates.None;

					if (!this.tabItem.Enabled)
					{
						result |= AccessibleStates.Unavailable;
					}
					else if ( this.tabItem.Visible )
					{
						result |= AccessibleStates.Selectable;
						result |= AccessibleStates.Focusable;

						// Selected, focused and hot-tracked flags are only looked at for an
						// enabled, visible tab. A disabled tab reports Unavailable even if it is
						// hidden.
						TabState tabState = this.tabManager.GetTabItemState( this.tabItem );

						if ( ( tabState & TabState.Selected ) == TabState.Selected )
						{
							result |= AccessibleStates.Selected;
							// Focused is reported only together with Selected, because only the
							// selected tab can hold focus.
							if ( ( tabState & TabState.Focused ) == TabState.Focused ) 
								result |= AccessibleStates.Focused;
						}

						if ( ( tabState & TabState.HotTracking ) == TabState.HotTracking )
							result |= AccessibleStates.HotTracked;
					}
					else
						result |= AccessibleStates.Invisible;

					// Tabs that aren't in view appear offscreen
					if ( this.Bounds.IsEmpty  )
						result |= AccessibleStates.Offscreen;

					return result;
				}
			}
			#endregion State

			#region Value
			/// <summary>
			/// Gets or sets the value of an accessible object. 
			/// </summary>
			public override string Value
			{
				get 
				{
					return null;
				}

				set 
				{
				}
			}
			#endregion Value

			#region TabItem
			/// <summary>
			/// Returns the tab item that this AccessibleObject is associated with.
			/// </summary>
			public ITabItem TabItem
			{
				get{ return this.tabItem; }
			}
			#endregion TabItem

			#region TabManager
			/// <summary>
			/// Returns the tab manager associated with the tab.
			/// </summary>
			public TabManager TabManager
			{
				get{ return this.tabManager; }
			}
			#endregion TabManager
		}
		#endregion TabItemAccessibleObject Class

		#region TabManagerScrollProvider Class

		/// <summary>
		/// A ScrollProvider for use with TabManager-implementing controls.
		/// </summary>
		public class TabManagerScrollProvider : Infragistics.Win.UltraWinScrollBar.ScrollBarInfo.ScrollPatternProviderBase
		{
			private TabManager tabManager;

			/// <summary>
			/// Constructor for TabManagerScrollProvider.
			/// </summary>
			/// <param name="tabManager">The tab manager.</param>
			public TabManagerScrollProvider( TabManager tabManager ) : 
				base( tabManager.ScrollBarInfo, tabManager.ScrollBarInfo )
			{
				this.tabManager = tabManager;
			}

			/// <summary>
			/// A null action means that axis is not scrolling, and null is returned so the caller
			/// skips it. Unmapped actions become Other.
			/// </summary>
			private static ScrollType? GetTabScrollType( Infragistics.Win.UltraWinScrollBar.ScrollBarAction? scrollBarAction )
			{
				if ( !scrollBarAction.HasValue )
					return null;

				switch ( scrollBarAction )
				{
					case Infragistics.Win.UltraWinScrollBar.ScrollBarAction.First:
						return ScrollType.First;
					case Infragistics.Win.UltraWinScrollBar.ScrollBarAction.LargeDecrement:
						return ScrollType.PreviousPage;
					case Infragistics.Win.UltraWinScrollBar.ScrollBarAction.LargeIncrement:
						return ScrollType.NextPage;
					case Infragistics.Win.UltraWinScrollBar.ScrollBarAction.Last:
						return ScrollType.Last;
					case Infragistics.Win.UltraWinScrollBar.ScrollBarAction.SmallDecrement:
						return ScrollType.Previous;
					case Infragistics.Win.UltraWinScrollBar.ScrollBarAction.SmallIncrement:
						return ScrollType.Next;
					default:
						return ScrollType.Other;
				}	
			}

			/// <summary>
			/// Protected.
			/// </summary>
			/// <returns>Protected.</returns>
			protected override double GetVisibleRangeVertical()
			{
				// The vertical range is measured in tab rows, while the horizontal range is a
				// pixel extent.
				return this.tabManager.VisibleTabRowCount;
			}

			/// <summary>
			/// Protected.
			/// </summary>
			/// <returns>Protected.</returns>
			protected override double GetVisibleRangeHorizontal()
			{
				return this.tabManager.GetRequiredExtent();
			}

			/// <summary>
			/// Protected.
			/// </summary>
			/// <param name="horizontalScrollBarAction">Protected.</param>
			/// <param name="verticalScrollBarAction">Protected.</param>
			protected override void Scroll( Infragistics.Win.UltraWinScrollBar.ScrollBarAction? horizontalScrollBarAction, 
				Infragistics.Win.UltraWinScrollBar.ScrollBarAction? verticalScrollBarAction )
			{
				// Only the horizontal action drives tab scrolling, one step at a time. The
				// vertical action is ignored.
				ScrollType? scrollType = TabManager.TabManagerScrollProvider.GetTabScrollType( horizontalScrollBarAction );
				if ( scrollType.HasValue )
					this.tabManager.ScrollTabs( scrollType.Value, 1 );
			}

			/// <summary>
			/// Protected.
			/// </summary>
			/// <param name="newHorizontalPosition">Protected.</param>
			/// <param name="newVerticalPosition">Protected.</param>
			protected override void SetScrollValue( int newHorizontalPosition, int newVerticalPosition )
			{
				this.tabManager.ScrollBarInfo.Value = newHorizontalPosition;
			}
		}
		#endregion TabManagerScrollProvider Class

		#region TabItemMetrics Class

		private class TabItemMetrics
		{
			internal Size TotalSize;
			internal Size TextSize;
			internal Size ImageSize;
			internal Size DisplaySize;
			internal Size OriginalDisplaySize;
			internal DefaultableBoolean HasImage;
			internal DefaultableBoolean HasText;
			internal HAlign ImageHAlign;
			internal VAlign ImageVAlign;
			internal HAlign TextHAlign;
			internal VAlign TextVAlign;
			internal int TabRowNumber;
			internal int FixedWidth;
			internal uint metricsVersion;
		}

		#endregion //TabItemMetrics Class

		#region SortBySizeComparer Class

		private class SortBySizeComparer : IComparer<ITabItem>
		{
			private bool vertical;

			internal SortBySizeComparer( bool vertical )
			{
				this.vertical = vertical;
			}

			/// <summary>
			/// Visible tabs with metrics sort before hidden tabs or tabs without metrics. Among
			/// them, larger OriginalDisplaySize on the relevant axis sorts first.
			/// </summary>
			int IComparer<ITabItem>.Compare( ITabItem tab1, ITabItem tab2 )
			{
				if ( tab1 == tab2 )
					return 0;

				// A hidden tab1 returns 1 before tab2 is checked, so two hidden tabs each compare
				// greater than the other. Their relative order is not defined.
				if ( ! tab1.Visible )
					return 1;

				if ( ! tab2.Visible )
					return -1;

				TabItemMetrics metrics1 = tab1.Tag as TabItemMetrics;
				TabItemMetrics metrics2 = tab2.Tag as TabItemMetrics;

				if ( null == metrics1 )
					return 1;

				if ( null == metrics2 )
					return -1;

				int value1, value2;

				if ( this.vertical )
				{
					value1 = metrics1.OriginalDisplaySize.Height;
					value2 = metrics2.OriginalDisplaySize.Height;
				}
				else
				{
					value1 = metrics1.OriginalDisplaySize.Width;
					value2 = metrics2.OriginalDisplaySize.Width;
				}

				if ( value1 < value2 )
					return 1;

				if ( value1 > value2 )
					return -1;

				// When the sizes are same preserve the existing order.
				if ( tab1.Index >= tab2.Index )
					return -1;

				return 1;
			}
		}

		#endregion //SortBySizeComparer Class

		#endregion	//Member Variables

		#region OnTabListContextMenuPopup

		private void OnTabListContextMenuPopup( object sender, EventArgs e )
		{
            // Only the manager's own tab list menu is populated here. Other menus that share this
            // handler are ignored.
            if ( sender != this.TabListContextMenu )
                return;

            ITabProvider tabProvider = this.TabProvider;
			int visibleTabCount = tabProvider.VisibleTabsCount;

			// The array is sized from VisibleTabsCount and filled only with visible tabs. If the
			// two counts disagree, unused slots stay null, or the loop writes past the end.
			MenuItem[] arrayOfTabMenuItems = new MenuItem[visibleTabCount];
            Infragistics.Win.IGControls.IGContextMenu menu = this.TabListContextMenu;
            Infragistics.Win.IGControls.IGMenuItem menuItem = null;

			// Menu items from the previous popup are disposed before new ones are built, so items
			// do not pile up across popups.
			this.DisposeTabListMenuItems( false );

			int currentIndex = 0;
			foreach ( ITabItem currentItem in tabProvider.Tabs )
			{
				if ( currentItem.Visible )
				{
					menuItem = new Infragistics.Win.IGControls.IGMenuItem();
                    
					menuItem.Text = currentItem.Text;

					Image tabListItemImage = this.GetTabListItemImage(currentItem);

					if ( tabListItemImage != null )
					{
						// Copies of tab images are cached per source image, so repeated popups
						// reuse one copy per image rather than copying every time.
						Image cloneImage = this.TabListMenuItemImageTable[tabListItemImage] as Image;

						if ( cloneImage == null )
						{
							cloneImage = DrawUtility.CopyImage( tabListItemImage, null );

							this.tabListMenuItemImages.Add( tabListItemImage, cloneImage );
						}
						menuItem.Image = cloneImage;
					}

					menuItem.Tag = currentItem;
					// Each item carries its tab in Tag, which lets the shared click handler find
					// the tab to act on.
					menuItem.Click += this.TabListContextMenuClickEventHandler;
					menuItem.Enabled = currentItem.Enabled;

					arrayOfTabMenuItems[currentIndex] = menuItem;
					currentIndex++;
				}
			}

			menu.MenuItems.AddRange(arrayOfTabMenuItems);
		}

		#endregion	//OnTabListContextMenuPopup

		#region Methods

		#region Internal methods

		/// <summary>
		/// Draws the popup arrow.
		/// </summary>
		/// <param name="drawParams">Used for clipping and the Graphic object.</param>
		/// <param name="rect">The rectangle that will be used to draw the image.</param>
		/// <param name="offset">The offset applied to the centered image location.</param>
		internal void DrawPopupArrow( ref UIElementDrawParams drawParams, Rectangle rect, Point offset )
		{
            float angleDegrees = this.IsVerticalTab ? 90F : 0F;

            DrawButtonImage( ref drawParams, rect, TabButtonImage.DropDown, offset, angleDegrees );
		}

		internal void DrawCloseImage( ref UIElementDrawParams drawParams, Rectangle rect, Point offset )
		{
            float angleDegrees;

            // On a tab, the close glyph follows the text direction. Vertical text turns it 90
            // degrees, or 270 if the text is rotated, and horizontal rotated text turns it 180.
            // Outside a tab it only follows the tab orientation.
            if ( this.CloseButtonLocationResolved == TabCloseButtonLocation.Tab )
            {
                if ( this.IsVerticalText )
                {
                    if ( this.IsRotatedText )
                        angleDegrees = 270F;
                    else
                        angleDegrees = 90F;
                }
                else
                {
                    if ( this.IsRotatedText )
                        angleDegrees = 180F;
                    else
                        angleDegrees = 0F;
                }
            }
            else
            {
                angleDegrees = this.IsVerticalTab ? 90F : 0F;
            }

            DrawButtonImage( ref drawParams, rect, TabButtonImage.Close, offset, angleDegrees );
		}

		internal void DrawTabListButtonImage( ref UIElementDrawParams drawParams, Rectangle rect, Point offset )
		{
			float angle = 0F;
			
			// The plain drop-down image is used when not all tabs fit, and the "no bar" variant is
			// used when they all fit. This depends on cachedCanFitAllTabsInView being current at
			// paint time.
			if ( !this.cachedCanFitAllTabsInView )
				DrawButtonImage( ref drawParams, rect, TabButtonImage.DropDownVS2005, offset, angle );
			else
				DrawButtonImage( ref drawParams, rect, TabButtonImage.DropDownNoBarVS2005, offset, angle );
        }

		internal void DrawNewTabButtonImage( ref UIElementDrawParams drawParams, Rectangle rect, Point offset )
		{
			DrawButtonImage( ref drawParams, rect, TabButtonImage.NewTab, offset, 0 );
		}

		internal void DrawScrollButton( ref UIElementDrawParams drawParams, Rectangle rect, SpinButtonTypes buttonType, ScrollButton direction, bool xpTheme, Point offset )
		{
			// The WindowsXP arrow style forces the XP image set whatever the caller passed.
			if ( this.ScrollArrowStyleResolved == ScrollArrowStyle.WindowsXP )
				xpTheme = true;

			TabButtonImage image;
			switch ( buttonType )
			{
				case SpinButtonTypes.FirstOrLast:
					image = xpTheme ? TabButtonImage.FirstXP : TabButtonImage.First;
					break;
				case SpinButtonTypes.NextOrPreviousPage:
					image = xpTheme ? TabButtonImage.NextPageXP : TabButtonImage.NextPage;
					break;
				case SpinButtonTypes.NextOrPreviousItem:
				default:
					image = xpTheme ? TabButtonImage.NextXP : TabButtonImage.Next;
					break;
			}
         
			// Determine desired rotation; Left and any other direction use the default image direction
			float angle = 0;
			// The base scroll images point left, so Right is a 180 degree turn, Up is 90 and Down
			// is 270. Any other direction is drawn unrotated.
			switch ( direction )
			{
				case ScrollButton.Right:
					angle = 180;
					break;
				case System.Windows.Forms.ScrollButton.Up:
					angle = 90;
					break;
				case System.Windows.Forms.ScrollButton.Down:
					angle = 270;
					break;
			}
			this.DrawButtonImage(ref drawParams, rect, image, offset, angle);
		}
		#endregion	//Internal methods	

		#region Private methods

		/// <summary>
		///  Draws an image used for tab buttons; Replacing all colors with specified colors.
		/// </summary>
		/// <param name="drawParams">Used for clipping and the Graphic object.</param>
		/// <param name="rect">The rectangle to be used for the drawing.</param>
		/// <param name="imageIndex">The button indentifier within the ButtonImages object.</param>
		/// <param name="offset">The offset applied to the centered image location.</param>
		/// <param name="angle">The angle through which to rotate the image.</param>
		private void DrawButtonImage( ref UIElementDrawParams drawParams, Rectangle rect, TabButtonImage imageIndex, Point offset, float angle )
		{
			Graphics graphics = drawParams.Graphics;
			bool enabled = drawParams.Element.Enabled;

			// Resolve the needed colors - Fore color here applies specifically to some of the buttons
			// whereas the BackColor will apply to other buttons
			Color buttonForeColor = drawParams.AppearanceData.GetForeColor( enabled );
			Color buttonBackColor = drawParams.AppearanceData.GetBackColor( enabled );
			
			Color arrowForeColor = drawParams.AppearanceData.GetForeColor( enabled ); 

			// For a disabled button in the VisualStudio arrow style, the lime arrow pixels are
			// mapped to transparent, which hides the arrow.
			if ( this.ScrollArrowStyleResolved == ScrollArrowStyle.VisualStudio && !enabled )
				arrowForeColor = Color.Transparent;

			if ( buttonForeColor == Color.Empty )
				buttonForeColor = SystemColors.ControlText;

			if ( arrowForeColor == Color.Empty )
				arrowForeColor = SystemColors.ControlText;

			// Whatever back color the appearance resolved is discarded, so magenta pixels always
			// draw transparent.
			buttonBackColor = Color.Transparent;

			this.LoadCachedTabButtonImage();

			using (ImageAttributes imageAttributes = new ImageAttributes())
			{
				// The strip is drawn with key colors that are remapped at draw time. Black becomes
				// the button fore color, lime becomes the arrow fore color and magenta becomes the
				// back color. Changing a key color here without changing the bitmap leaves that
				// part unrecolored.
				ColorMap colorMapForeColor = new ColorMap();
				colorMapForeColor.OldColor = Color.Black;
				colorMapForeColor.NewColor = buttonForeColor;
		
				ColorMap colorMapArrowForeColor = new ColorMap();
				colorMapArrowForeColor.OldColor = Color.Lime;
				colorMapArrowForeColor.NewColor = arrowForeColor;
		
				ColorMap colorMapBackColor = new ColorMap();
				colorMapBackColor.OldColor = Color.Magenta;
				colorMapBackColor.NewColor = buttonBackColor;
            
				imageAttributes.SetRemapTable(new ColorMap[] { colorMapForeColor, colorMapArrowForeColor, colorMapBackColor } );

				// Get ImageRect
				Rectangle imageRect = TabManager.GetTabButtonImageRect(imageIndex);
                Rectangle destRect =imageRect;

				// Adjust the image rect and center it
				DrawUtility.AdjustHAlign( HAlign.Center, ref destRect, rect );
				DrawUtility.AdjustVAlign( VAlign.Middle, ref destRect, rect );
                
                // center of destination rectangle, we'll perform rotation at this point
                if ( !offset.IsEmpty )
					destRect.Offset( offset.X, offset.Y );

                // The rotation pivot is the center of the destination rectangle after the offset
                // is applied. With integer division, an 11x11 rect at (20,5) pivots on (25,10).
                PointF pointCenter = new PointF(destRect.Left + (destRect.Width/2),
                    destRect.Top + (destRect.Height/2));

				// The pivot is mirrored for right-to-left layout before rotating, so the button
				// turns about its mirrored position.
				drawParams.AdjustForRightToLeft( ref pointCenter );

                // Only an unrotated left-to-right image can be drawn straight from the strip. Any
                // rotation or right-to-left layout goes through the cropped bitmap path below.
                if (angle == 0 && !drawParams.RightToLeft)
                {
                    // Draw the image using the Graphic member of an UIElementDrawParams object
                    drawParams.DrawImage( this.cachedTabButtonImage, destRect, imageRect, imageAttributes);
                }
                else
                {
                    // save the graphics transformation state, graphics transformation will
                    // be restored at the end of the using scope
					using ( GraphicsTransform.CacheGraphicsTransform( graphics, true ) )
					{
						// The transform cache restores the Graphics transform when the using block
						// ends. Without it, the rotation would leak into everything drawn
						// afterwards with this Graphics.
						GraphicsTransform.RotateGraphicsAt( graphics, angle, pointCenter );
						
						// Must create a new bmp that is the same size as the
						// rectangle to be rotated, crop bitmap prepare it
						// for rotation. Otherwise the tabs would not appear
						// left aligned when rotation is applied.
						//
						using ( Bitmap bmp = new Bitmap(this.cachedTabButtonImage, imageRect.Size) )
						{
							using( Graphics canvas = System.Drawing.Graphics.FromImage(bmp) )
							{
								canvas.DrawImage(this.cachedTabButtonImage,
									new Rectangle( Point.Empty, destRect.Size), imageRect,
									GraphicsUnit.Pixel);
							}

							// the image will be flipped on the y-axis when rotating but in 
							// the case of rtl we don't want it reversed along that axis.
							//
							if ( drawParams.RightToLeft )
								bmp.RotateFlip( RotateFlipType.RotateNoneFlipX );

							// The remap attributes are applied here, on the final draw, not when
							// the cell is copied to the bitmap. This lets the copy keep the key
							// colors.
							drawParams.DrawImage( bmp, destRect, new Rectangle( Point.Empty, imageRect.Size ), imageAttributes );
						}
					}
				}
			}
		}

		private static Rectangle GetTabButtonImageRect(TabButtonImage imageIndex) 
		{
			// Every button image is an 11x11 cell in one horizontal strip, so the enum value is
			// the cell's column. For example, a value of 3 gives a source rectangle at x = 33, y =
			// 0, size 11x11. Reordering TabButtonImage members shifts which cell is drawn.
			Size bmpItemSize = new Size(11,11);
			// The horizontal offset is the enum's ordinal times the cell width.
			Point location = new Point( (int)imageIndex * bmpItemSize.Width, 0 );
			Rectangle rect = new Rectangle( location, bmpItemSize );

			return rect;
		}

		
		/// <summary>
		/// Loads the cached tab button image.
		/// </summary>
		private void LoadCachedTabButtonImage()
		{
			// Only need to load it once, seeing as it is going to stay the same
			if ( this.cachedTabButtonImage != null )
				return;

			Type type = typeof(TabManager);

            // The stream is kept in a field rather than disposed, because GDI+ needs the source
            // stream to stay open for the lifetime of an Image created with Image.FromStream.
            this.cachedTabButtonImageStream = type.Assembly.GetManifestResourceStream( "Infragistics.Win.Tabs.ButtonsImages.bmp" );            
            this.cachedTabButtonImage = Image.FromStream( this.cachedTabButtonImageStream );                                               
		}

		#endregion	//Private methods	

		#region IToolTip Members

		/// <summary>
		/// Returns tooltip info for an element.
		/// </summary>
		/// <param name="mousePosition">The last known mouse position relative to the top left corner of the embedableUIElement.Control.</param>
		/// <param name="element">The UIElement obtained by hit testing at the specified mouse position.</param>
		/// <param name="previousElement">The UIElement which was hit tested at the last mouse position. If previousElement is not null then the tooltip is currently displayed.</param>
		/// <param name="toolTipInfo">A copy of the default ToolTipInfo object which this interface can customize to effect a different tooltip for any element.</param>
		/// <returns>A reference to the modified ToolTipInfo object which indicates the tooltip which should displayed.</returns>
		ToolTipInfo Infragistics.Win.IToolTipItem.GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousElement, ToolTipInfo toolTipInfo ) 
		{
			// We are performing a drag operation so we have nothing to do and should just return the original tooltip info
			if (this.IsDragging)
				return toolTipInfo;

			// Check first if show tooltips is true, if not return the empty tooltip info
			if (this.TabProvider.ShowToolTips)
			{

				// Button elements are checked before the general tab branch. A button lies inside
				// a tab, so its ITabItem context would otherwise pick up the tab tooltip.
				if (element is SpinScrollButtonUIElement)
				{

					SpinScrollButtonUIElement buttonElement = element as SpinScrollButtonUIElement;

					// Use a private method to get the correct display text for the spin scroll buttons
					toolTipInfo.ToolTipText =  this.GetSpinScrollButtonText(buttonElement);

				} // If the element is the close button
				else if (element is TabCloseButtonUIElement)
				{

					toolTipInfo.ToolTipText =  Infragistics.Shared.SR.GetString("TabManagerCloseButton");

				} // If the element is the tab list button
				else if (element is TabListButtonUIElement)
				{

					toolTipInfo.ToolTipText = Infragistics.Shared.SR.GetString("TabManagerTabListButton");

				} // If the element is the new tab button
				else if (element is NewTabButtonUIElement)
				{

					toolTipInfo.ToolTipText = Infragistics.Shared.SR.GetString("TabManagerNewTabButton");

				}
				// The element is not one of the button elements checked above.
				else if ( element != null )
				{
					// Find the tab item the element belongs to
					ITabItem tabItem = element.GetContext(typeof(ITabItem), false) as ITabItem;

					if (tabItem != null)
					{

						// Use the tabToolTipText property if the text has been assigned
						// else default back to using the text property
						if (tabItem.ToolTipText != null && tabItem.ToolTipText.Length > 0)
						{
							toolTipInfo.ToolTipText =  tabItem.ToolTipText;
						}
						else
						{
							// Determine if the tab text was clipped by looking for the text element
							TextUIElementBase elem = element.GetDescendant(typeof(TextUIElementBase)) as TextUIElementBase;

							// elem will be null if the style implementation is not using text elements.
							if ( null != elem && elem.Text != null )
							{
								// A tooltip is shown only when the text is visibly cut off: fewer
								// characters were rendered than the text holds, or the element is
								// clipped.
								if ( elem.TrackCharactersRendered && elem.CharactersRendered < elem.Text.Length )
								{
									toolTipInfo.ToolTipText =  elem.Text;
								}
								else if ( elem.ClipRect != elem.Rect )
								{
									toolTipInfo.ToolTipText = elem.Text;
								}											
							}
							// No rendered text element available so just use the item text.
							else if ( ( null == elem || null == elem.Text || 0 == elem.Text.Length ) &&
								tabItem.Text != null && tabItem.Text.Length > 0 )
								toolTipInfo.ToolTipText =  tabItem.Text;
					
							// Strip mnemonics when hotkey prefixes are shown.
							//
							if ( toolTipInfo.ToolTipText != null && toolTipInfo.ToolTipText.Length > 2 &&
								this.TabProvider.HotkeyPrefix == HotkeyPrefix.Show )
								toolTipInfo.ToolTipText = Utilities.StripMnemonics( toolTipInfo.ToolTipText );
						}
					}
				}
			}
			return toolTipInfo;
		}
		#endregion

		#region GetRelativeTab

		private ITabItem GetRelativeTab( ITabItem tabItem, AccessibleNavigation navDirection )
		{
			ITabItem tab = null;
		
			bool reverseHorz = false, reverseVert = false;
			
			// The direction we move horizontally depends on the orientation
			switch ( this.TabOrientationResolved )
			{
				case TabOrientation.TopRight:
				case TabOrientation.LeftBottom:
					reverseHorz = true;
					break;
				case TabOrientation.BottomLeft:
				case TabOrientation.RightTop:
					reverseVert = true;
					break;
				case TabOrientation.BottomRight:
				case TabOrientation.LeftTop:
					reverseHorz = true;
					reverseVert = true;
					break;
			}

			tab = this.GetRelativeTab( tabItem, navDirection, this.IsVerticalTab, reverseHorz, reverseVert );
		
			return tab;
		}
		
		private ITabItem GetRelativeTab( ITabItem tabItem, AccessibleNavigation navDirection, 
			bool isVertical, bool reverseHorz, bool reverseVert )
		{
			ITabItem tab = null;

			navDirection = ReverseNavDirection( navDirection, reverseHorz, reverseVert );

			// For vertical tabs, rows run left to right, so Left and Right change rows while Up
			// and Down move within a row. Up means the next tab, because reversal has already been
			// applied.
			if ( isVertical )
			{
				switch ( navDirection )
				{
					case AccessibleNavigation.Left :
						tab = this.GetCorrespondingTabItemOnPreviousRow( tabItem, false );
						break;
					case AccessibleNavigation.Right :
						tab = this.GetCorrespondingTabItemOnNextRow( tabItem, false );
						break;
					case AccessibleNavigation.Up :
						tab = this.GetNextVisibleTabItemInRow( tabItem );
						break;
					case AccessibleNavigation.Down :
						tab = this.GetPreviousVisibleTabItemInRow( tabItem );
						break;
				}
			}
			else
			{
				switch ( navDirection )
				{
					// For horizontal tabs, Up goes to the next row and Down to the previous one,
					// before orientation reversal.
					case AccessibleNavigation.Down :
						tab = this.GetCorrespondingTabItemOnPreviousRow( tabItem, false );
						break;
					case AccessibleNavigation.Up :
						tab = this.GetCorrespondingTabItemOnNextRow( tabItem, false );
						break;
					case AccessibleNavigation.Right :
						tab = this.GetNextVisibleTabItemInRow( tabItem );
						break;
					case AccessibleNavigation.Left :
						tab = this.GetPreviousVisibleTabItemInRow( tabItem );
						break;
				}
			}
			
			return tab;
		}

		/// <summary>
		/// Each axis is flipped independently. Directions other than the four arrows pass through
		/// unchanged.
		/// </summary>
		private static AccessibleNavigation ReverseNavDirection( AccessibleNavigation navDirection, bool reverseHorz, bool reverseVert )
		{
			switch ( navDirection )
			{
				case AccessibleNavigation.Down:
					if ( reverseVert )
						return AccessibleNavigation.Up;
					break;
				case AccessibleNavigation.Up:
					if ( reverseVert )
						return AccessibleNavigation.Down;
					break;
				case AccessibleNavigation.Right:
					if ( reverseHorz )
						return AccessibleNavigation.Left;
					break;
				case AccessibleNavigation.Left:
					if ( reverseHorz )
						return AccessibleNavigation.Right;
					break;
			}

			return navDirection;
		}

		#endregion	//GetRelativeTab

		#region GetRole

		/// <summary>
		/// If overridden, gets the ComponentRole that is serialized to xml.
		/// </summary>
		protected virtual ComponentRole ComponentRole
		{
			get { return null; }
		}
        private UIRole GetRole( string roleName )
        {
            ComponentRole compRole = this.ComponentRole;
            // With no ComponentRole, which is the base default, every role lookup returns null and
            // no app styling applies.
            return null == compRole ? null : compRole.GetRole( roleName );
        }

		/// <summary>
		/// Returns the UIRole for the specified TabRole.
		/// </summary>
		protected internal virtual UIRole GetRole( TabRole role )
		{
			String roleName;

			switch ( role )
			{
				case TabRole.ClientArea:
					roleName = this.IsVerticalTab ? "TabClientAreaVertical" : "TabClientAreaHorizontal";
					break;
				case TabRole.ItemArea:
					switch ( this.TabOrientationResolved )
					{
						case TabOrientation.BottomLeft:
						case TabOrientation.BottomRight:
							roleName = "TabItemAreaHorizontalBottom";
							break;
						case TabOrientation.LeftTop:
						case TabOrientation.LeftBottom:
							roleName = "TabItemAreaVerticalLeft";
							break;
						case TabOrientation.RightTop:
						case TabOrientation.RightBottom:
							roleName = "TabItemAreaVerticalRight";
							break;
						case TabOrientation.TopLeft:
						case TabOrientation.TopRight:
						default:
							roleName = "TabItemAreaHorizontalTop";
							break;
					}
					break;
				case TabRole.CloseButton:
				// The close button on the selected tab shares the same styling role as the other
				// close buttons.
				case TabRole.SelectedTabItemCloseButton:
					roleName = "TabCloseButton";
					break;
				case TabRole.TabListButton:
					roleName = "TabListButton";
					break;
				case TabRole.NewTabButton:
					roleName = "NewTabButton";
					break;
				case TabRole.TabItem:
					return this.GetTabItemRole( null );
				default:
					// An unknown TabRole asserts in debug builds and returns null in release
					// builds, rather than throwing.
					Debug.Assert(false, "Invalid tab role!");
					roleName = null;
					break;
			}

			return null == roleName ? null : this.GetRole(roleName);
		}

		/// <summary>
		/// Returns the UIRole for the specified TabItem.
		/// </summary>
		protected internal virtual UIRole GetTabItemRole( ITabItem item )
		{
			String roleName;

			switch ( this.TabOrientationResolved )
			{
				case TabOrientation.BottomLeft:
				case TabOrientation.BottomRight:
					roleName = "TabItemHorizontalBottom";
					break;
				case TabOrientation.LeftTop:
				case TabOrientation.LeftBottom:
					roleName = "TabItemVerticalLeft";
					break;
				case TabOrientation.RightTop:
				case TabOrientation.RightBottom:
					roleName = "TabItemVerticalRight";
					break;
				case TabOrientation.TopLeft:
				case TabOrientation.TopRight:
				default:
					roleName = "TabItemHorizontalTop";
					break;
			}

			return this.GetRole(roleName);
		}
		#endregion	//GetRole

		#region AdjustForTouch

		/// <summary>
		/// Returns true if the tabs are in touch mode.
		/// </summary>
		public virtual bool TouchMetricsEnabled
		{
			get { return false; }
		}

		internal int AdjustForTouchMode( int extent )
		{
			return this.AdjustForTouchMode( extent, 0 );
		}

		internal int AdjustForTouchMode( int extent, int padding )
		{
			return this.AdjustForTouchMode( extent, true, padding );
		}

		/// <summary>
		/// The defaults let callers adjust by width with no padding. Whether this changes anything
		/// depends on TouchMetricsEnabled, which is false in the base class.
		/// </summary>
		internal int AdjustForTouchMode( int extent, bool adjustByWidth = true, int padding = 0 )
		{
			return TouchUtilities.AdjustForTouchMode( this.TouchMetricsEnabled, extent, adjustByWidth, padding );
		}

		internal Size AdjustForTouchMode( Size size )
		{
			return TouchUtilities.AdjustForTouchMode( this.TouchMetricsEnabled, size );
		}
		#endregion //AdjustForTouch

		/// <summary>
		/// Indicates if right-to-left layout is in effect.
		/// </summary>
		public virtual bool RightToLeft
		{
			// Without a tab group element, the layout is treated as left-to-right.
			get { return this.TabGroupElement != null && this.TabGroupElement.RightToLeftResolved; }
		}

		#endregion	//Methods

    }
}
