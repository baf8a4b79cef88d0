using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win.UltraWinTabControl
{

    #region UltraTabControlBase Class

    /// <summary>
    /// A base class of other UltraTabControl classes.
    /// </summary>
	public abstract partial class UltraTabControlBase : UltraControlBase, IImageListProvider, System.ComponentModel.ISupportInitialize, INotificationBadgeSettingsOwner
	{
		#region DesignTimeVerbsHolder Class

		// Internal so it can be accessed from the designer.
		// 
		internal partial class DesignTimeVerbsHolder
		{
			#region Event Handlers

			private void RemoveTab( object sender, EventArgs e )
			{
				UltraTab tab = tabControl.SelectedTab;
				if ( null != tab )
				{
					System.ComponentModel.Design.DesignerTransaction trans = tabControl.CreateTransaction( SR.GetString( "RemoveTabTransaction" ) );

					tabControl.NotifyDesignEnvironmentOfChange( );

					tabControl.Tabs.Remove( tab, true );

					// Added a commit since transactions are reference counted.
					// 
					if ( null != trans )
						trans.Commit( );
				}
			}

			// Shows the shared controls page.
			//
			private void ShowSharedControls( object sender, EventArgs e )
			{
				tabControl.ShowSharedControlsPage( );
			}

			// Excludes shared controls from the controls collection.
			//
			private void ExcludeSharedControls( object sender, EventArgs e )
			{
				// Show up a dialog that lets users exclude the controls that are
				// shared.
				//
				Design.ExcludeSharedControlsDialog dlg = new Design.ExcludeSharedControlsDialog( tabControl );
				dlg.ShowDialog( );
				dlg.Dispose( );
			}

			// Converts an inbox tab control to an ultra tab control.
			//
			private void ConvertInboxTabControl( object sender, EventArgs e )
			{
				System.ComponentModel.ISite site = tabControl.Site;

                using ( Design.ConvertTabControlDialog dlg = new Design.ConvertTabControlDialog( this.tabControl as UltraTabControl, site.GetService( typeof( IDesignerHost ) ) as IDesignerHost) )
                {
                	dlg.ShowDialog();
                }
			}

			private void OnTabControlPropertyChanged( object sender, PropertyChangedEventArgs e )
			{
				PropChangeInfo propChangeInfo = e.ChangeInfo;

				if ( propChangeInfo.PropId is UltraTabControlPropertyId )
				{
					UltraTabControlPropertyId propId = (UltraTabControlPropertyId)(propChangeInfo.PropId);

					if ( UltraTabControlPropertyId.SharedControls == propId || UltraTabControlPropertyId.Tabs == propId )
					{
						// When ever shared controls change, update the verbs.
						// 
						try
						{
							this.SetVerbsEnabledStatus();
						}
						catch
						{
							// We should only ignore exceptions if we are in design mode.
							//
							if ( !this.tabControl.IsDesignMode )
								throw;
						}
					}
				}
			}

			#endregion Event Handlers
		}

		#endregion DesignTimeVerbsHolder Class

		#region UltraTabControlCollection Class

		/// <summary>
		/// A class that derives from Control.ControlCollection. This class adds a dummy method
		/// used for notifying the control in the designer of changes to the tab pages.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		private class UltraTabControlCollection : System.Windows.Forms.Control.ControlCollection
		{
			#region Member Variables

			private UltraTabControlBase owner;

			#endregion Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the UltraTabControlCollection class.
			/// </summary>
			/// <param name="owner">The owner of the control, expected to be an instance of UltraTabControl.</param>
			public UltraTabControlCollection( UltraTabControlBase owner )
				: base( owner )
			{
				this.owner = owner;
			}

			#endregion //Constructor

			#region Add

			/// <summary>
			/// Adds the specified UltraTabPageControl to the view.
			/// </summary>
			/// <param name="value">The UltraTabPageControl to add.</param>
			/// <exception cref="ArgumentException">The value parameter must be of type UltraTabPageControl</exception>
			public override void Add( System.Windows.Forms.Control value )
			{
				UltraTabPageControl page = value as UltraTabPageControl;
													
				if ( page == null )
				{
					throw new ArgumentException( SR.GetString("LE_V2_Exception_11") );
				}

				base.Add( value );

				// Make sure the newly added control is sited. Designer uses this
				// to get the control sites and re-set root components.
				//
				System.ComponentModel.ISite ownerSite = owner.Site;
				if ( null != ownerSite )
				{
					System.ComponentModel.ISite valueSite = page.Site;
					// If the new item is already sited then don't do anything. Otherwise
					// site it.
					//
					if ( null == valueSite )
						ownerSite.Container.Add( value );
				}

				// The Initialized check prevents creating a separate tab for the page while
				// the control is being initialized, since the tab item is assumed to exist
				// already at that point.
				//
				if ( null == page.Tab && page != owner.SharedControlsPage 
					&& owner.Initialized )
				{
					// Add a new tab for the control if the tab item hasn't been set already.
					//
					UltraTab tab = owner.Tabs.Add( );
					if ( null != tab && !owner.ConvertingInboxTab )
					{
						tab.TabPage = page;
						owner.SelectedTab = tab;
					}
				}
			}

			#endregion // Add

			#region Remove

			/// <summary>
			/// Remove the specified UltraTabPageControl from the view.
			/// </summary>
			/// <param name="value">The control to remove. Expected to be of type UltraTabPageControl.</param>
			/// <exception cref="ArgumentException">The UltraTabControl.SharedControlsPage cannot be removed from the Controls collection.</exception>
			public override void Remove( System.Windows.Forms.Control value )
			{
				// Make sure the control is not the shared control page.
				// Throw the exception only at runtime because the user
				// can remove the shared controls page from the collection using the designer.
				//
				if ( ! owner.Disposing && ! owner.IsDisposed && ! value.IsDisposed && ! value.Disposing )
				{
					if ( value == owner.SharedControlsPage && ! owner.IsDesignMode )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_10") );
				}

				// We will bypass this logic when removing in connection with disposal since we may end up 
				// accessing list being enumerated causing collection modified exception.

				if ( !owner.IsDesignMode && !owner.Disposing && !owner.IsDisposed && !value.Disposing && !value.IsDisposed )
				{
					UltraTabPageControl page = value as UltraTabPageControl;

					if ( null != page && null != page.Tab && page.Tab.TabControl == owner )
						owner.Tabs.Remove( page.Tab );
				} // end if

				base.Remove( value );
			}

			#endregion // Remove

		}

		#endregion UltraTabControlCollection Class

		#region VisibleOrderSortComparer Class

		private class VisibleOrderSortComparer : System.Collections.IComparer
		{
			int System.Collections.IComparer.Compare( object x, object y )
			{
				UltraTab tab1 = x as UltraTab;
				UltraTab tab2 = y as UltraTab;

				UltraTabVisibleOrderSerializer vos1 = tab1.VisibleOrderSerializer;
				UltraTabVisibleOrderSerializer vos2 = tab2.VisibleOrderSerializer;

				if ( null != vos1 && null != vos2 )
				{
					if ( vos1.VisibleIndex > vos2.VisibleIndex )
						return 1;
					if ( vos1.VisibleIndex < vos2.VisibleIndex )
						return -1;
					return 0;
				}
				else if ( null != vos1 )
					return -1;
				else if ( null != vos2 )
					return 1;

				int cvi1 = tab1.CachedVisibleIndex;
				int cvi2 = tab2.CachedVisibleIndex;

				if ( cvi1 > cvi2 )
					return 1;
				if ( cvi1 < cvi2 )
					return -1;
				return 0;
			}
		}

		#endregion // VisibleOrderSortComparer Class

		#region RestoreTabOrderSortComparer Class

		private class RestoreTabOrderSortComparer : System.Collections.IComparer
		{
			int System.Collections.IComparer.Compare( object x, object y )
			{
				UltraTab tab1 = x as UltraTab;
				UltraTab tab2 = y as UltraTab;

				int index1 = tab1.Index;
				int index2 = tab2.Index;

				if ( index1 > index2 )
					return 1;
				if ( index1 < index2 )
					return -1;
				return 0;
			}
		}

		#endregion // RestoreTabOrderSortComparer Class

		#region TabControlBaseAccessibleObject

		/// <summary>
		/// Accessible object for base tab control
		/// </summary>
		protected class TabControlBaseAccessibleObject : UltraControlAccessibleObject
		{
			private UltraTabControlBase tabControlBase;

			/// <summary>
			/// Initializes a new <see cref="TabControlBaseAccessibleObject"/>
			/// </summary>
			/// <param name="tabControlBase"></param>
			public TabControlBaseAccessibleObject(UltraTabControlBase tabControlBase) 
				: base(tabControlBase)
			{
				this.tabControlBase = tabControlBase;
			}

			#region Bounds

			/// <summary>
			/// Associated bounds
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					return base.Bounds;
				}
			}

			#endregion //Bounds

			#region GetChild

			/// <summary>
			/// Returns the specified child object
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild(int index)
			{
				if (index < 0 || index >= this.GetChildCount())
					return null;

				if (index < this.TabControlBase.VisibleTabs.Count)
				{
					UltraTab visibleTab = this.TabControlBase.VisibleTabs[index];

					if (visibleTab == null)
						return null;

					return visibleTab.AccessibilityObject;
				}
	
				index -= this.TabControlBase.VisibleTabs.Count;

				// first return any child objects in the base implementation
				if (index < base.GetChildCount())
					return base.GetChild(index);

				index -= base.GetChildCount();

				// next we'll add the scroll buttons
				Infragistics.Win.UltraWinTabs.ScrollButtonTypes types = tabControlBase.TabManager.ScrollButtonTypesResolved;

				if (types != Infragistics.Win.UltraWinTabs.ScrollButtonTypes.None)
				{
					if (index == 0)
					{
						// first try to look for the back button
						Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement child =
							(Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement)
							this.TabControlBase.UIElement.GetDescendant(typeof(Infragistics.Win.UltraWinTabs.TabScrollButtonUIElement));

						if (child != null)
							return child.AccessibilityInstance;
					}

					index--;
				}

				// now check the close button
				if (this.TabControlBase.CloseButtonLocationResolved == Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.HeaderArea)
				{
					if (index == 0)
					{
						Infragistics.Win.UltraWinTabs.TabCloseButtonUIElement child =
							(Infragistics.Win.UltraWinTabs.TabCloseButtonUIElement)
							this.TabControlBase.ControlUIElement.GetDescendant(typeof(Infragistics.Win.UltraWinTabs.TabCloseButtonUIElement));

						if (child != null)
							return child.AccessibilityInstance;
					}

					index--;
				}

				return null;

			}

			#endregion //GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of children
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				int count = this.TabControlBase.VisibleTabs.Count + base.GetChildCount();

				Infragistics.Win.UltraWinTabs.ScrollButtonTypes types = tabControlBase.TabManager.ScrollButtonTypesResolved;

				if (types != Infragistics.Win.UltraWinTabs.ScrollButtonTypes.None)
					count++;

				if (this.TabControlBase.CloseButtonLocationResolved == Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.HeaderArea)
					count++;

				return count;
			}

			#endregion //GetChildCount

			#region GetFocused

			/// <summary>
			/// Returns the currently focused accessible child object.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				if (this.TabControlBase.Focused && this.TabControlBase.ActiveTab != null)
					return this.TabControlBase.ActiveTab.AccessibilityObject;

				return null;

			}

			#endregion //GetFocused

			#region GetSelected

			/// <summary>
			/// Returns the currently selected accessible child object.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetSelected()
			{
				if (this.TabControlBase.SelectedTab != null)
					return this.TabControlBase.SelectedTab.AccessibilityObject;

				return null;

			}

			#endregion //GetSelected

			#region HitTest

			/// <summary>
			/// Determines whether the specified coordinates is over an accessible object.
			/// </summary>
			/// <param name="x">The x-coordinate to test.</param>
			/// <param name="y">The y-coordinate to test.</param>
			/// <returns></returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				AccessibleObject instance = base.HitTest(x, y);

				if (instance != this)
				{
					return instance;
				}

				UIElement wrapper = this.TabControlBase.UIElement;

				if (wrapper == null)
					return null;

				return wrapper.HitTest(x, y);
			}

			#endregion HitTest

			#region Navigate

			/// <summary>
			/// Navigates directionally to another object within this accessible object's hierarchy.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns></returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				return base.Navigate(navdir);
			}

			#endregion //Navigate

			#region Role

			/// <summary>
			/// Returns an accessible role description of the control.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					if (this.TabControlBase.AccessibleRole != AccessibleRole.Default)
						return base.Role;

					return AccessibleRole.PageTabList;
				}
			}

			#endregion //Role

			#region State

			/// <summary>
			/// Returns the accessible state
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
					if (!this.TabControlBase.Enabled)
						state |= AccessibleStates.Unavailable;
					else if (this.TabControlBase.Visible)
					{
						state |= AccessibleStates.Focusable;
						if (this.TabControlBase.Focused)
							state |= AccessibleStates.Focused;
					}
					else
						state |= AccessibleStates.Invisible;

					if (this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}

			#endregion //State	
	
			#region TabControlBase

			/// <summary>
			/// Returns the associated tab control
			/// </summary>
			public UltraTabControlBase TabControlBase
			{
				get { return this.tabControlBase; }
			}

			#endregion //TabControlBase
		}

		#endregion //TabControlBaseAccessibleObject

		#region UltraTabControlBaseUIAutomationProviderStub

		internal class UltraTabControlBaseUIAutomationProviderStub : UltraControlUIAProviderStub,
			System.Windows.Automation.Provider.ISelectionProvider
		{
			private Infragistics.Win.UltraWinTabs.TabManager.TabManagerScrollProvider uiaScrollProvider;

			internal UltraTabControlBaseUIAutomationProviderStub( UltraTabControlBase ultraTabControlBase ) 
				: base(ultraTabControlBase) { }

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Tab;
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			protected internal override System.Windows.Automation.OrientationType GetOrientation()
			{
				switch ( this.UltraTabControlBase.TabOrientation )
				{
					case (Infragistics.Win.UltraWinTabs.TabOrientation.Default):
					case (Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop):
					case (Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom):
					case (Infragistics.Win.UltraWinTabs.TabOrientation.RightTop):
					case (Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom):
						{
							return System.Windows.Automation.OrientationType.Horizontal;
						}
					case (Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft):
					case (Infragistics.Win.UltraWinTabs.TabOrientation.TopRight):
					case (Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft):
					case (Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight):
						{
							return System.Windows.Automation.OrientationType.Vertical;
						}
					default:
						{
							return System.Windows.Automation.OrientationType.None;
						}
				}
			}

			public override object GetPatternProvider( AutomationPatternIds patternId )
			{
				switch ( patternId )
				{
					case AutomationPatternIds.SelectionPattern:
						// Don't return this as ISelectionProvider - this is needed for older themes
						// anyway
						break;

					case ( AutomationPatternIds.ScrollPattern ):
						return this.UIAScrollProvider;
				}

				return base.GetPatternProvider( patternId );
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
			{
				Infragistics.Win.UIAutomation.IProvideUIAutomation firstTab = this.UltraTabControlBase.VisibleTabs;
				if ( null == firstTab )
					return null;

				return firstTab.UIAutomationProvider;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
			{
				Infragistics.Win.UIAutomation.IProvideUIAutomation lastTab = this.UltraTabControlBase.VisibleTabs;
				if ( null == lastTab )
					return null;

				return lastTab.UIAutomationProvider;
			}

			public override System.Windows.Automation.Provider.IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint )
			{
				Infragistics.Win.UIElement elem = this.UltraTabControlBase.UIElement.ElementFromPoint( clientPoint );
				
				if ( null != elem )
				{
					Infragistics.Win.UltraWinTabs.ITabItem tabItem = null;

					Infragistics.Win.UltraWinTabs.TabItemUIElement tabItemUIElement = elem.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemUIElement ) ) as Infragistics.Win.UltraWinTabs.TabItemUIElement;
					if ( tabItemUIElement != null )
					{
						tabItem = tabItemUIElement.TabItem;
					}

					if ( tabItem == null )
					{
						Infragistics.Win.UltraWinTabs.TabItemButtonUIElement tabItemButton = elem.GetAncestor( typeof( Infragistics.Win.UltraWinTabs.TabItemButtonUIElement ) ) as Infragistics.Win.UltraWinTabs.TabItemButtonUIElement;
						if ( tabItemButton != null )
						{
							tabItem = tabItemButton.TabItem;
						}
					}

					if ( tabItem != null )
					{
						Infragistics.Win.UIAutomation.IProvideUIAutomation uiaProvider = tabItem as Infragistics.Win.UIAutomation.IProvideUIAutomation;
						if ( uiaProvider != null )
						{
							return uiaProvider.UIAutomationProvider;
						}
					}
				}

				return base.ElementProviderFromPoint( clientPoint );
			}

			public Infragistics.Win.UltraWinTabs.TabManager.TabManagerScrollProvider UIAScrollProvider
			{
				get
				{
					if ( null == uiaScrollProvider )
					{
						uiaScrollProvider = new Infragistics.Win.UltraWinTabs.TabManager.TabManagerScrollProvider( this.UltraTabControlBase.TabManager );
					}

					return uiaScrollProvider;
				}
			}

			private UltraTabControlBase UltraTabControlBase
			{
				get
				{
					return this.UltraControl as UltraTabControlBase;
				}
			}

			#region ISelectionProvider

			bool System.Windows.Automation.Provider.ISelectionProvider.CanSelectMultiple
			{
				get
				{
					return false;
				}
			}

			System.Windows.Automation.Provider.IRawElementProviderSimple[] System.Windows.Automation.Provider.ISelectionProvider.GetSelection()
			{
				if ( null != this.UltraTabControlBase.SelectedTab )
				{
					List<System.Windows.Automation.Provider.IRawElementProviderSimple> list = new List<System.Windows.Automation.Provider.IRawElementProviderSimple>() { (System.Windows.Automation.Provider.IRawElementProviderSimple)this.UltraTabControlBase.SelectedTab.AutomationProviderStub.Provider };

					return list.ToArray();
				}

				return null;
			}

			bool System.Windows.Automation.Provider.ISelectionProvider.IsSelectionRequired
			{
				get
				{
					return true;
				}
			}

			#endregion ISelectionProvider
		}

		#endregion //UltraTabControlBaseUIAutomationProviderStub
		
		#region CachedImageIndex enum

		private enum CachedImageIndex
		{
			NotePageEarMarkTopLeft		= 0,
			NotePageEarMarkTopRight		= 1,	
			ArrowLeft					= 2,
			ArrowRight					= 3,
			NextIndex					= 4
		}

		#endregion // CachedImageIndex enum
	} 
	#endregion // UltraTabControlBase Class
}
