using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Base class containing the properties and methods common to the UltraTabControl and the UltraTabStripControl.
	/// </summary>
	[Designer("Infragistics.Win.UltraWinTabControl.Design.UltraTabControlBaseDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[DefaultProperty("Tabs")]
	[DefaultEvent("SelectedTabChanged")]
	[DesignerSerializer(
	"Infragistics.Win.UltraWinTabControl.TabControlCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
	"System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public abstract partial class UltraTabControlBase : 
		UltraControlBase, 
		IImageListProvider,
		ISupportInitialize,
		Infragistics.Win.Notifications.INotificationBadgeSettingsOwner

	{
		#region Constants

		private const int DefaultMaxVisibleTabRows = 3;
		private const int DefaultMinTabWidth = 40;
		private const int DefaultTabsPerRow = 3;
		private const int DefaultAutoSelectDelay = 250;
		private const NavigationStyle DefaultNavigationStyle = NavigationStyle.Default;
		private const UltraWinTabs.MultiRowSelectionStyle DefaultMultiRowSelectionStyle = default( UltraWinTabs.MultiRowSelectionStyle );
		private const ScaleImage DefaultScaleImages = ScaleImage.OnlyWhenNeeded;
		private const UltraWinTabs.TabScrollButtons DefaultScrollButtons = UltraWinTabs.TabScrollButtons.Automatic;
		private const UIElementButtonStyle DefaultScrollButtonStyle = UIElementButtonStyle.Default;
		private const UltraWinTabs.ScrollArrowStyle DefaultScrollArrowStyle = default( UltraWinTabs.ScrollArrowStyle );
		private const UltraWinTabs.ScrollButtonTypes DefaultScrollButtonTypes = UltraWinTabs.ScrollButtonTypes.NextPrevious;
		private const UIElementButtonStyle DefaultTabButtonStyle = UIElementButtonStyle.Default;
		private const UltraWinTabs.TabLayoutStyle DefaultTabLayoutStyle = default( UltraWinTabs.TabLayoutStyle );
		private const UltraWinTabs.TabOrientation DefaultTabOrientation = default( UltraWinTabs.TabOrientation );
		private const UltraWinTabs.TextOrientation DefaultTextOrientation = default( UltraWinTabs.TextOrientation );
		private const bool DefaultAllowTabClosing = true;

		internal const int X_of_X_LiteralHeight = 15;
		internal const int TabPageNumberUIElementHeight = 15;
		internal const int TabPageNumberUIElementWidth = 84;
		internal const int WizardButtonUIElementWidth = 15;
		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;
		internal static readonly Size DefaultImageSize = new Size( 16, 16 );
		internal static readonly Size DefaultTabPadding = new Size( 2, 2 );

		// Keys of the events in the Events list.
		private static readonly object EVENT_ACTIVETABCHANGED = new object();
		private static readonly object EVENT_ACTIVETABCHANGING = new object();
		private static readonly object EVENT_AFTERNEWTABBUTTONCLICKED = new object();
		private static readonly object EVENT_BEFORENEWTABBUTTONCLICKED = new object();
		private static readonly object EVENT_PERFORMEDACTION = new object();
		private static readonly object EVENT_PERFORMINGACTION = new object();
		private static readonly object EVENT_SELECTEDTABCHANGED = new object();
		private static readonly object EVENT_SELECTEDTABCHANGING = new object();
		private static readonly object EVENT_TABCLOSED = new object();
		private static readonly object EVENT_TABCLOSING = new object();
		private static readonly object EVENT_TABMOVED = new object();
		private static readonly object EVENT_TABMOVING = new object();
		private static readonly object EVENT_TABPAGERESIZED = new object();
		private static readonly object EVENT_TABSCROLLED = new object();
		private static readonly object EVENT_TABSCROLLING = new object();

		#endregion Constants

		#region Member Variables

		private bool initializing;
		private bool convertingInboxTab;
		private Control sharedControlBeingReparented;
		private string pageNumberFormatString;
		private AppearancesCollection appearances;
		private AppearanceHolder appearanceHolder;
		private AppearanceHolder hotTrackAppearanceHolder;
		private AppearanceHolder selectedTabAppearanceHolder;
		private AppearanceHolder activeTabAppearanceHolder;
		private AppearanceHolder clientAreaAppearanceHolder;
		private AppearanceHolder scrollButtonAppearanceHolder;
		private AppearanceHolder scrollTrackAppearanceHolder;
		private AppearanceHolder tabListButtonAppearanceHolder;
		private bool allowTabMoving;
		private bool autoSelect;
		private UltraTabControlEventManager eventManager;
		private DefaultableBoolean useHotTracking;
		private DefaultableInteger interRowSpacing;
		private DefaultableInteger interTabSpacing;
		private ImageList imageList;
		private UltraTabControlKeyActionMappingsCollection keyActionMappings;
		private int maxTabWidth;
		private int scrollTrackExtent;
		private NavigationStyle navigationStyle;
		private UltraWinTabs.MultiRowSelectionStyle multiRowSelectionStyle;
		private UIElementButtonStyle scrollButtonStyle;
		private UltraWinTabs.ScrollArrowStyle scrollArrowStyle;
		private UltraTab initialSelectedTab;
		private UltraTab persistedSelectedTab;
		private UltraTab activeTab;
		private SharedControlsCollection sharedControls;
		private UltraTabSharedControlsPage sharedControlsPage;
		private bool showButtonSeparators;
		private DefaultableBoolean showPartialTabs;
		private DefaultableBoolean showTabListButton;
		private UltraTabControlStyle style;
		private UIElementButtonStyle tabButtonStyle;
		private UltraWinTabs.TabLayoutStyle tabLayoutStyle;
		private UltraWinTabs.TabOrientation tabOrientation;
		private Margins tabPageMargins;
		private UltraTabsCollection tabs;
		private VisibleTabsCollectionWrapper visibleTabsWrapper;
		private UltraWinTabs.TextOrientation textOrientation;
		private UltraTabControlUIElement mainElement;
		private DefaultableBoolean useMnemonics;
		private UltraWinTabs.TabManager tabManager;
		private TabControlTabProvider tabProvider;
		private DesignTimeVerbsHolder designTimeVerbs;
		private string defaultTabText;
		private int designTimeLiteralFontHeight;
		private Font designTimeLiteralFont;
		private bool hookedIntoComponentChangeService;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private ViewStyle viewStyle;
		private bool isScaling;
		private AppearanceHolder newTabButtonAppearanceHolder;
		private AppearanceHolder pressedNewTabButtonAppearanceHolder;
		private AppearanceHolder hotTrackNewTabButtonAppearanceHolder;
		private AppearanceHolder closeButtonAppearanceHolder;
		private UltraWinTabs.TabCloseButtonLocation closeButtonLocation;
		private AppearanceHolder hotTrackCloseButtonAppearanceHolder;
		private AppearanceHolder pressedCloseButtonAppearanceHolder;
		private UltraWinTabs.TabCloseButtonAlignment tabCloseButtonAlignment;
		private UltraWinTabs.TabCloseButtonVisibility tabCloseButtonVisibility;
		private bool delayedInitializePerformed;
		private bool designModeBeginInitCalled;
		private UltraWinTabs.NewTabButtonLocation newTabButtonLocation;
		private bool showNewTabButtonWithoutTabs;
		private AppearanceHolder hotTrackSelectedAppearanceHolder;
		private Infragistics.Win.Notifications.NotificationBadgeSettings notificationBadgeSettings;

		private bool firstDraw = true;
		/// <summary>
		/// These arrays each hold four cached images and the streams they were loaded from. The
		/// indexes stay paired between the two arrays.
		/// </summary>
		private Image[] cachedImages = new Image[4];
		private System.IO.Stream[] cachedImageStreams = new System.IO.Stream[4];
		private int autoSelectDelay = DefaultAutoSelectDelay;
		private Size imageSize = DefaultImageSize;
		private Color imageTransparentColor = Color.Transparent;
		private int minTabWidth = DefaultMinTabWidth;
		private int maxVisibleTabRows = DefaultMaxVisibleTabRows;
		private int tabsPerRow = DefaultTabsPerRow;
		private ScaleImage scaleImages = DefaultScaleImages;
		private UltraWinTabs.TabScrollButtons scrollButtons = DefaultScrollButtons;
		private UltraWinTabs.ScrollButtonTypes scrollButtonTypes = DefaultScrollButtonTypes;
		private bool showToolTips = true;
		private DefaultableInteger spaceBeforeTabs = DefaultableInteger.Default;
		private DefaultableInteger spaceAfterTabs = DefaultableInteger.Default;
		private Size tabPadding = DefaultTabPadding;
		private Size tabSize = Size.Empty;
		/// <summary>
		/// This starts as true, so delayed initialization runs once even when BeginInit is never
		/// called.
		/// </summary>
		private bool delayedInitializePending = true;
		private Color backColorInternal = Color.Empty;
		private bool allowTabClosing = DefaultAllowTabClosing;
		private static bool canAccessValidationCancelled = true;

		#endregion Member Variables

		internal UltraTabControlBase() : base()
		{		
			// The main UI element is created first, because the style calls below and the painting
			// code rely on it being present.
			this.mainElement = new UltraTabControlUIElement( this ); 		

			// Indicate that we want to do our own painting and that the control
			// does not support double buffering
			//
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw,
				true );
			// The control's own double buffering is turned off explicitly, because painting is
			// done entirely by the UI element tree.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			this.SetStyle( ControlStyles.StandardClick | ControlStyles.StandardDoubleClick, true );
			// ContainerControl is set because the control hosts tab pages and shared controls as
			// its children.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor | ControlStyles.ContainerControl, true );
		}

		#region IImageListProvider Members

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageList; }
		}

		#endregion IImageListProvider Members

		#region ISupportInitialize Members

		/// <summary>
		/// Starting initialization clears the remembered selected tab and marks delayed
		/// initialization as pending again. This way, state loaded during the BeginInit/EndInit
		/// block is reapplied once.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
			this.delayedInitializePending = true;
			this.persistedSelectedTab = null;

			if ( this.DesignMode )
				this.DesignModeBeginInitCalled = true;

			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;

			UltraTabStripControl stripControl = this as UltraTabStripControl;
			if ( this.DesignMode )
				this.HookComponentChangeService();

			// Delayed initialization is queued with BeginInvoke so that it runs after the rest of
			// the form's initialization code has finished. Without a handle it cannot be posted
			// here.
			if ( this.IsHandleCreated )
				this.BeginInvoke( new MethodInvoker( this.PerformDelayedInitialize ) );

			// Inherited controls need the tab page margins serialized.
			// 
			if ( this.DesignMode )
			{
				System.ComponentModel.InheritanceAttribute attr = Utilities.GetInheritanceAttribute( this );
				// Tab page margins are always serialized for inherited controls. The value
				// compared against is the inheritance level reported by the designer.
				this.TabPageMargins.ForceSerialization = null != attr && InheritanceLevel.Inherited == attr.InheritanceLevel;
			}

			// If the the BackColor has been set then we need to make sure that it is applied
			//
			this.SyncBackColor();

			this.OnEndInit();

			// Binding is checked only at run time, once a handle exists and the strip is bound.
			// The check is posted so it runs after EndInit returns.
			if ( stripControl != null && !this.DesignMode
				&& this.IsBound && this.IsHandleCreated )
			{
				stripControl.BeginInvoke( new MethodInvoker( stripControl.VerifyBindingManagerInitialized ) );
			}
		}

		#endregion ISupportInitialize Members

		/// <summary>
		/// This is the single dispatch point for all control events. It is skipped when the event
		/// manager has the event disabled, and it ignores ids that are not defined in
		/// UltraTabControlEventId.
		/// </summary>
		internal void RaiseEvent( UltraTabControlEventId id, System.EventArgs e )
		{
			if ( !this.EventManager.CanFireEvent( id ) )
				return;

			if ( ! Enum.IsDefined( typeof( UltraTabControlEventId ), id ) )
				return;

			// The in-progress count is increased before dispatch and decreased in the finally
			// block. This keeps the count balanced even if a handler throws, so CanFireEvent is
			// never left stuck.
			this.EventManager.IncrementInProgress( id );

			try
			{
				switch ( id )
				{
					case UltraTabControlEventId.ActiveTabChanged:
					{
						this.OnActiveTabChanged( e as ActiveTabChangedEventArgs );

						break;
					}
					case UltraTabControlEventId.ActiveTabChanging:
					{
						this.OnActiveTabChanging( e as ActiveTabChangingEventArgs );

						break;
					}
					case UltraTabControlEventId.PerformingAction:
					{
						this.OnPerformingAction( e as PerformingActionEventArgs );

						break;
					}
					case UltraTabControlEventId.PerformedAction:
					{
						this.OnPerformedAction( e as PerformedActionEventArgs );

						break;
					}
					case UltraTabControlEventId.SelectedTabChanged:
					{
						this.OnSelectedTabChanged( e as SelectedTabChangedEventArgs );

						break;
					}
					case UltraTabControlEventId.SelectedTabChanging:
					{
						this.OnSelectedTabChanging( e as SelectedTabChangingEventArgs );

						break;
					}
					case UltraTabControlEventId.TabDataInitialized:
					{
						// TabDataInitialized applies only to strip controls. On any other control
						// this id does nothing.
						UltraTabStripControl strip = this as UltraTabStripControl;

						if ( null != strip )
						{
							strip.RaiseTabDataInitialized( e as TabDataInitializedEventArgs );
						}

						break;
					}
					case UltraTabControlEventId.TabClosed:
					{
						this.OnTabClosed( e as TabClosedEventArgs );

						break;
					}
					case UltraTabControlEventId.TabClosing:
					{
						this.OnTabClosing( e as TabClosingEventArgs );

						break;
					}
					case UltraTabControlEventId.TabMoved:
					{
						this.OnTabMoved( e as TabMovedEventArgs );

						break;
					}
					case UltraTabControlEventId.TabMoving:
					{
						this.OnTabMoving( e as TabMovingEventArgs );

						break;
					}
					case UltraTabControlEventId.TabPageResized:
					{
						this.OnTabPageResized( e as TabPageResizedEventArgs );

						break;
					}
					case UltraTabControlEventId.TabScrolled:
					{
						this.OnTabScrolled( e as Infragistics.Win.UltraWinTabs.TabScrolledEventArgs );

						break;
					}
					case UltraTabControlEventId.TabScrolling:
					{
						this.OnTabScrolling( e as Infragistics.Win.UltraWinTabs.TabScrollingEventArgs );

						break;
					}
					case UltraTabControlEventId.MouseEnterElement:
					{
						// Mouse enter and leave for UI elements go to the base implementation. No
						// per-control virtual method is called for them.
						base.OnMouseEnterElement( e as UIElementEventArgs );

						break;
					}
					case UltraTabControlEventId.MouseLeaveElement:
					{
						base.OnMouseLeaveElement( e as UIElementEventArgs );

						break;
					}

					case UltraTabControlEventId.BeforeNewTabButtonClicked:
						this.OnBeforeNewTabButtonClicked( e as CancelEventArgs );
						break;
					case UltraTabControlEventId.AfterNewTabButtonClicked:
						this.OnAfterNewTabButtonClicked( e as TabEventArgs );
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

		/// <summary>
		/// Called when the <see cref="ActiveTab"/> is about to change. This method is invoked before the <see cref="ActiveTabChanged"/> event and allows the event to be canceled.
		/// </summary>
		/// <param name="e">An <see cref="ActiveTabChangingEventArgs"/> that contains the event data.</param>
		protected virtual void OnActiveTabChanging( ActiveTabChangingEventArgs e )
		{
			// A null argument is rejected here. RaiseEvent casts its arguments with "as", so args
			// of the wrong type arrive as null and also end up here.
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}

			ActiveTabChangingEventHandler eh = (ActiveTabChangingEventHandler)this.Events[ EVENT_ACTIVETABCHANGING ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		///    Called when the <see cref="ActiveTab"/> has been changed.
		/// </summary>
		/// <param name="e">An <see cref="ActiveTabChangedEventArgs"/> that contains the event data.</param>
		protected virtual void OnActiveTabChanged(ActiveTabChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_3"));
			}

			ActiveTabChangedEventHandler eh = (ActiveTabChangedEventHandler)this.Events[ EVENT_ACTIVETABCHANGED ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		///    Called when the before the user has performed an action that affects a the <see cref="UltraTab"/>.
		/// </summary>
		/// <param name="e">A <see cref="PerformingActionEventArgs"/> that contains the event data.</param>
		/// <remarks>
		///    <p class="body">
		///		The <b>PerformingAction</b> event set the <see cref="PerformingActionEventArgs.Cancel"/>
		///		property to <b>true</b> to cancel the action being performed by the user.
		///	   </p>
		/// </remarks>
		protected virtual void OnPerformingAction( PerformingActionEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}

			PerformingActionEventHandler eh = (PerformingActionEventHandler)this.Events[ EVENT_PERFORMINGACTION ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		///    Called when the user has performed an action that affects a tab.
		/// </summary>
		/// <param name="e">A <see cref="PerformedActionEventArgs"/> that contains the event data.</param>
		protected virtual void OnPerformedAction( PerformedActionEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}

			PerformedActionEventHandler eh = (PerformedActionEventHandler)this.Events[ EVENT_PERFORMEDACTION ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		/// Called when the <see cref="SelectedTab"/> is about to change. This method is invoked before the <see cref="SelectedTabChanged"/> event and allows the event to be canceled.
		/// </summary>
		/// <param name="e">An <see cref="SelectedTabChangingEventArgs"/> that contains the event data.</param>
		protected virtual void OnSelectedTabChanging( SelectedTabChangingEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}
			SelectedTabChangingEventHandler eh = (SelectedTabChangingEventHandler)this.Events[ EVENT_SELECTEDTABCHANGING ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		///     Called when the <see cref="SelectedTab"/> has been changed.
		/// </summary>
		/// <param name="e">An <see cref="SelectedTabChangedEventArgs"/> that contains the event data.</param>
		protected virtual void OnSelectedTabChanged(SelectedTabChangedEventArgs e)
		{
			if (e == null)
			{
				throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_3"));
			}
			SelectedTabChangedEventHandler eh = (SelectedTabChangedEventHandler)this.Events[ EVENT_SELECTEDTABCHANGED ];
			
			if ( null != eh )
				eh( this, e );
		}
		
		/// <summary>
		///    Called when the a tab is about to be closed. This method is invoked before the <see cref="TabClosed"/> event and allows the event to be canceled.
		/// </summary>
		/// <param name="e">A <see cref="TabClosingEventArgs"/> that contains the event data.</param>
		protected virtual void OnTabClosing( TabClosingEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}
			TabClosingEventHandler eh = (TabClosingEventHandler)this.Events[ EVENT_TABCLOSING ];
			
			if ( null != eh )
				eh( this, e );
		}
		
		/// <summary>
		///    Called when the a tab has been closed. This method is invoked after the <see cref="TabClosing"/> event.
		/// </summary>
		/// <param name="e">A <see cref="TabClosedEventArgs"/> that contains the event data.</param>
		protected virtual void OnTabClosed( TabClosedEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}
			TabClosedEventHandler eh = (TabClosedEventHandler)this.Events[ EVENT_TABCLOSED ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		///    Called just before a user repositions a tab via drag and drop.
		/// </summary>
		/// <param name="e">A <see cref="TabMovingEventArgs"/> that contains the event data.</param>
		protected virtual void OnTabMoving( TabMovingEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}
			TabMovingEventHandler eh = (TabMovingEventHandler)this.Events[ EVENT_TABMOVING ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		///    Called when a tab has been repositioned through drag and drop.
		/// </summary>
		/// <param name="e">A <see cref="TabMovedEventArgs"/> that contains the event data.</param>
		protected virtual void OnTabMoved( TabMovedEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}
			TabMovedEventHandler eh = (TabMovedEventHandler)this.Events[ EVENT_TABMOVED ];
			
			if ( null != eh )
				eh( this, e );
		}		

		/// <summary>
		///    Called when a tab page is resized.
		/// </summary>
		/// <param name="e">A <see cref="TabPageResizedEventArgs"/> that contains the event data.</param>
		protected virtual void OnTabPageResized( TabPageResizedEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}
			TabPageResizedEventHandler eh = (TabPageResizedEventHandler)this.Events[ EVENT_TABPAGERESIZED ];
			
			if ( null != eh )
				eh( this, e );
		}
		
		/// <summary>
		///    Called just before tabs are scrolled.
		/// </summary>
		/// <param name="e">A <see cref="Infragistics.Win.UltraWinTabs.TabScrollingEventArgs"/> that contains the event data.</param>
		protected virtual void OnTabScrolling( Infragistics.Win.UltraWinTabs.TabScrollingEventArgs e ) 
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}

			// Fire the event
			Infragistics.Win.UltraWinTabs.TabScrollingEventHandler eh = (Infragistics.Win.UltraWinTabs.TabScrollingEventHandler)this.Events[ EVENT_TABSCROLLING ];
			
			if ( null != eh )
				eh( this, e );
		}
		
		/// <summary>
		///    Called after tabs are scrolled.
		/// </summary>
		/// <param name="e">A <see cref="Infragistics.Win.UltraWinTabs.TabScrolledEventArgs"/> that contains the event data.</param>
		protected virtual void OnTabScrolled( Infragistics.Win.UltraWinTabs.TabScrolledEventArgs e ) 
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}

			// Fire the event
			Infragistics.Win.UltraWinTabs.TabScrolledEventHandler eh = (Infragistics.Win.UltraWinTabs.TabScrolledEventHandler)this.Events[ EVENT_TABSCROLLED ];
			
			if ( null != eh )
				eh( this, e );
		}

		#region NewTabButton Related

		/// <summary>
		/// Called before a new tab is added via the NewTabButton. This method is invoked before the
		/// <see cref="AfterNewTabButtonClicked"/> event and allows the event to be canceled.
		/// </summary>
		/// <param name="e">A <see cref="CancelEventArgs"/> that has the Cancel member to control whether
		/// the operation should be canceled or not.</param>
		/// <seealso cref="AfterNewTabButtonClicked"/>
		protected virtual void OnBeforeNewTabButtonClicked( CancelEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}

			// Fire the event
			BeforeNewTabButtonClickedEventHandler eh = (BeforeNewTabButtonClickedEventHandler)this.Events[ EVENT_BEFORENEWTABBUTTONCLICKED ];
			
			if ( null != eh )
				eh( this, e );
		}

		/// <summary>
		/// Called after a new tab is added via the NewTabButton.
		/// </summary>
		/// <param name="e">A <see cref="TabEventArgs"/> with information about the tab added.</param>
		/// <seealso cref="BeforeNewTabButtonClicked"/>
		protected virtual void OnAfterNewTabButtonClicked( TabEventArgs e )
		{
			if ( null == e )
			{
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_3" ) );
			}

			// Fire the event
			AfterNewTabButtonClickedEventHandler eh = (AfterNewTabButtonClickedEventHandler)this.Events[ EVENT_AFTERNEWTABBUTTONCLICKED ];
			
			if ( null != eh )
				eh( this, e );
		}

		#endregion // NewTabButton Related

		#region EventManager Event Handlers

		private void OnManagerSelectedTabItemChanging( object sender, Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangingEventArgs e )
		{
			if ( null != e.TabItem )
			{
				// Activation is attempted first. If ActiveTabChanging or PerformingAction handlers
				// veto it, ActiveTab keeps its old value, and the comparison below catches that.
				this.ActiveTab = e.TabItem as UltraTab;
				if ( this.ActiveTab != e.TabItem )
				{
					// The tab could not be activated so it cannot be selected either.
					//
					e.Cancel = true;
					return;
				}				
			}

			// This starts as true, meaning a cancel request is honored. It flips to false only for
			// a bound strip control that is inside its position-changed handling.
			bool canceled = true;

			// While a bound strip control is syncing its position the selection
			// change must not be canceled.
			//
			if ( this.IsBound && this as UltraTabStripControl is UltraTabStripControl && ( (UltraTabStripControl)this ).InPositionChanged )
				canceled = false;

			// When the tab manager re-selects the tab that is already selected, no
			// SelectedTabChanging event is raised and the change is simply canceled. The exception
			// is a bound strip control that is syncing its position, where the change goes
			// through.
			if ( this.GetSelectedTab( false ) == e.TabItem )
			{
				e.Cancel = canceled;

				return;
			}

			SelectedTabChangingEventArgs args = new SelectedTabChangingEventArgs( e.TabItem as UltraTab );
			this.RaiseEvent( UltraTabControlEventId.SelectedTabChanging, args );
			// The change is canceled only when a handler asked for it and the control is not a
			// bound strip syncing its position. During that sync a handler's Cancel is ignored, so
			// the selection always follows the data position.
			e.Cancel = args.Cancel && canceled;
		}

		private void OnManagerSelectedTabItemChanged( object sender, Infragistics.Win.UltraWinTabs.TabManager.SelectedTabItemChangedEventArgs e )
		{
			UltraTab oldTab = e.PreviousSelectedTabItem as UltraTab;
			UltraTabPageControl _oldPage = null;
			UltraTabPageControl _newPage = null;
			SelectedTabChangedEventArgs args = null;

			Control activeControl = this.GetActiveControl( );

			try
			{				
                UltraTab t = e.TabItem as UltraTab;
				// The field is assigned directly so that changing the selection does not go
				// through the ActiveTab setter again and raise activation events a second time.
				this.activeTab = t;

				// Resize the tab page first and then call SetRedraw because SetRedraw
				// calls Suspend/ResumeLayout and that will force layout logic without
				// updating the bounds of the controls.
				// 
				Rectangle pageRect = this.TabPageRect;
				// The shared page is resized even for strip controls, because on a strip control
				// the shared page is the only page that shows content.
				this.ResizeTabPage( this.sharedControlsPage, pageRect );

				// A strip control has no per-tab pages. It only keeps its binding position in step
				// with the new tab. The tab-control branch below moves the pages and the shared
				// controls.
				if ( this is UltraTabStripControl )
				{
					if ( this.IsBound )
					{
						UltraTabStripControl stripControl = this as UltraTabStripControl;
						if ( null != stripControl )
							stripControl.SyncPositionWithSelectedTab( );						
					}
				}
				else
				{
					// Redraw is turned off on the control and on both pages before they are
					// resized and the shared controls are moved. This avoids showing intermediate
					// layouts. Every SetRedraw(false) here must be paired with the SetRedraw(true)
					// calls in the finally block.
					this.SetRedraw( false, this );
                    
					if ( null != oldTab )
						_oldPage = oldTab.TabPage;

					if ( null != t )
						_newPage = t.TabPage;

					if ( null != _oldPage ) 
						this.SetRedraw( false, _oldPage );
					if ( null != _newPage ) 
						this.SetRedraw( false, _newPage );

			
					// Resize the tab page
					//
					if ( null != oldTab )
						this.ResizeTabPage( oldTab.TabPage, pageRect );

					if ( null != t )
						this.ResizeTabPage( t.TabPage, pageRect );

                    
					// reparent shared controls of old tab back to old page
					//
					if ( null != _oldPage )
						_oldPage.HasReparentedSharedControls = false;

					// Shared controls are moved from the old tab's page onto the page of the
					// currently selected tab.
					this.ReparentSharedControlsToTab( this.SelectedTab, oldTab );
				}


				if ( !this.DesignMode )
				{
					// hide old page & show new page
					//
					if ( null != _newPage ) _newPage.Visible = true;
				
					// The shared page enabled state follows the selected tab.
					//
					if ( this is UltraTabStripControl && null != t )
						this.SharedControlsPage.Enabled = t.Enabled;

					if ( null != _oldPage ) 
						_oldPage.Visible = false;

					// These event args are created only at run time. At design time
					// SelectedTabChanged is therefore never raised, and the pages' Visible
					// properties are left alone.
					args = new SelectedTabChangedEventArgs( e.TabItem as UltraTab, e.PreviousSelectedTabItem as UltraTab );
				}
			}
			finally
			{
				if ( null != this.mainElement )
					((UIElement)this.mainElement ).DirtyChildElements( true );

				if ( !(this is UltraTabStripControl) )
				{
					// At design time, redraw on the old page must be re-enabled explicitly,
					// because the page stays visible in the designer.
					if ( this.DesignMode && null != _oldPage )
						this.SetRedraw( true, _oldPage ); // unsuspend the redraw 
					this.SetRedraw( true, this );

					// The shared page is shown only when the new tab has no page of its own, for
					// example when nothing is selected.
					if ( null != this.sharedControlsPage && !this.DesignMode)
						this.sharedControlsPage.Visible = _newPage == null;

					if ( null != _newPage ) 
						this.SetRedraw( true, _newPage );
					else if ( null != this.SharedControlsPage )
						this.SetRedraw( true, this.SharedControlsPage );
				}
                
				// cause the event to be fired
                if (args != null)
                {
                    // The control that had focus before the switch is reactivated, but only if it
                    // is still visible. This matters when that control is a shared control that
                    // has just been moved onto the new page.
                    if (activeControl != null && _newPage != null)
                        this.ReactivateControlIfVisible(activeControl);

                    this.RaiseEvent( UltraTabControlEventId.SelectedTabChanged, args );
                }

				if ( this.IsHandleCreated )
				{
					// The page region is set later through BeginInvoke, after the layout has
					// settled. BeginInvoke needs a window handle, so this step is skipped when
					// none exists yet.
					this.BeginInvoke( new MethodInvoker( this.SetTabPageRegion ) );
				}

				// Accessibility clients are told which tab is now selected, using its visible
				// index. When no tab is selected, -1 is reported.
				this.AccessibilityNotifyClientsInternal( AccessibleEvents.Selection,
					null != this.SelectedTab ? this.SelectedTab.VisibleIndex : -1 );

			}
			
		}

		private void OnManagerTabItemMoving( object sender, Infragistics.Win.UltraWinTabs.TabManager.TabItemMovingEventArgs e )
		{
			TabMovingEventArgs args = new TabMovingEventArgs( e.TabItem as UltraTab, e.RelativeTab as UltraTab, e.RelativePosition );
			this.RaiseEvent( UltraTabControlEventId.TabMoving, args );
			// Cancel from a TabMoving handler is passed back to the tab manager, which then does
			// not perform the move.
			e.Cancel = args.Cancel;
		}

		private void OnManagerTabItemMoved( object sender, Infragistics.Win.UltraWinTabs.TabManager.TabItemMovedEventArgs e )
		{
			// At design time the move is done within a designer transaction.
			//
			if ( this.DesignMode )
			{
				// At design time the move is wrapped in a designer transaction so it can be undone
				// as a single step. If the move fails, the transaction is canceled and the
				// exception is thrown again.
				DesignerTransaction trans = null;
				
				try
				{
					trans = this.CreateTransaction( Shared.SR.GetString( "MoveTabTransaction" ) );

					// The design environment is notified before the tab is repositioned, so the
					// change service records the state as it was before the move.
					this.NotifyDesignEnvironmentOfChange();

					( e.TabItem as UltraTab ).Reposition( e.RelativeTab as UltraTab, e.RelativePosition );
                    
					if ( null != trans )
						trans.Commit();
				}
				catch
				{
					if ( null != trans )
						trans.Cancel();
					throw;
				}
				
			}

			// TabMoved is raised both at design time and at run time. At run time the tab manager
			// has already performed the move.
			TabMovedEventArgs args1 = new TabMovedEventArgs( e.TabItem as UltraTab, e.RelativeTab as UltraTab, e.RelativePosition );
			this.RaiseEvent( UltraTabControlEventId.TabMoved, args1 );
		}

		private void OnManagerTabScrolling( object sender, Infragistics.Win.UltraWinTabs.TabScrollingEventArgs e )
		{
			// The tab manager's scroll event args are forwarded unchanged, so a handler's Cancel
			// reaches the manager directly.
			this.RaiseEvent( UltraTabControlEventId.TabScrolling, e );
		}

		private void OnManagerTabScrolled( object sender, Infragistics.Win.UltraWinTabs.TabScrolledEventArgs e )
		{
			this.RaiseEvent( UltraTabControlEventId.TabScrolled, e );
		}

		private void OnManagerBeforeTabAdded( object sender, CancelEventArgs e )
		{
			// The same CancelEventArgs object goes to the handlers, so setting Cancel stops the
			// tab manager from adding the tab.
			this.RaiseEvent( UltraTabControlEventId.BeforeNewTabButtonClicked, e );
		}

		private void OnManagerAfterTabAdded( object sender, TabEventArgs e )
		{
			this.RaiseEvent( UltraTabControlEventId.AfterNewTabButtonClicked, e );
		}

		#endregion // EventManager Event Handlers

		#region Events

		#region ActiveTabChanging

		/// <summary>
		///    Occurs just before the <see cref="ActiveTab"/> has been changed.
		/// </summary>
		/// <remarks>
		///    <p class="body">
		///		The <b>ActiveTabChanging</b> event is raised just before the <see cref="ActiveTab"/> has been changed.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_ActiveTabChanging")]
		public event ActiveTabChangingEventHandler ActiveTabChanging
		{
			add
			{	
				this.Events.AddHandler( EVENT_ACTIVETABCHANGING, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_ACTIVETABCHANGING, value );
			}
		}

		#endregion ActiveTabChanging

		#region ActiveTabChanged

        /// <summary>
        /// Occurs when the <see cref="ActiveTab"/> has been changed.
        /// </summary>
		/// <remarks>
		///    <p class="body">
		///		The <b>ActiveTabChanged</b> event is raised just after an active tab has been changed.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_ActiveTabChanged")]
		public event ActiveTabChangedEventHandler ActiveTabChanged
		{
			add
			{	
				this.Events.AddHandler( EVENT_ACTIVETABCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_ACTIVETABCHANGED, value );
			}
		}

		#endregion ActiveTabChanged

		#region PerformingAction

		/// <summary>
		///    Occurs before the user has performed an action that affects a tab.
		/// </summary>
		/// <remarks>
		///    <p class="body">
		///		The <b>PerformingAction</b> event is raised before the user has performed an action that affects a tab (such as mouse-activate, keyboard-activate, remove and most tab navigation operations). When the PerformingAction event is raised, the <see cref="PerformingActionEventArgs.Cancel"/> event is used to allow or cancel specific actions.  The PerformingAction event occurs just before the <see cref="ActiveTabChanging"/> event.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_PerformingAction")]
		public event PerformingActionEventHandler PerformingAction
		{
			add
			{	
				this.Events.AddHandler( EVENT_PERFORMINGACTION, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_PERFORMINGACTION, value );
			}
		}

		#endregion PerformingAction

		#region PerformedAction

		/// <summary>
		///    Occurs after the user has performed an action that affects a tab.
		/// </summary>
		/// <remarks>
		///    <p class="body">
		///		The <b>PerformedAction</b> event is raised after the user has performed an action that affects a tab (such as mouse-activate, keyboard-activate, remove and most tab navigation operations).
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_PerformedAction")]			
		public event PerformedActionEventHandler PerformedAction
		{
			add
			{
				this.Events.AddHandler( EVENT_PERFORMEDACTION, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_PERFORMEDACTION, value );
			}
		}

		#endregion PerformedAction

		#region SelectedTabChanging

		/// <summary>
		///    Occurs just before the <see cref="SelectedTab"/> has been changed.
		/// </summary>
		/// <remarks>
		///    <p class="body">
		///		The <b>SelectedTabChanging</b> event is raised just before the <see cref="SelectedTab"/> has been changed by the user. When the SelectedTabChanging event is raised, the <see cref="SelectedTabChangingEventArgs.Cancel"/> event is used to allow or cancel specific actions.  The SelectedTabChanging event occurs just before the <see cref="SelectedTabChanged"/> event.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_SelectedTabChanging")]
		public event SelectedTabChangingEventHandler SelectedTabChanging
		{	
			add
			{
				this.Events.AddHandler( EVENT_SELECTEDTABCHANGING, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_SELECTEDTABCHANGING, value );
			}
		}

		#endregion SelectedTabChanging

		#region SelectedTabChanged

		/// <summary>
		///    Occurs after the <see cref="SelectedTab"/> has been changed.
		/// </summary>
		/// <remarks>
		///    <p class="body">
		///		The <b>SelectedTabChanged</b> event is raised just after the <see cref="SelectedTab"/> has been changed by the <see cref="UltraTab.Active"/> or <see cref="UltraTab.Selected"/> properties and due to any Tabs collection operations.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_SelectedTabChanged")]
		public event SelectedTabChangedEventHandler SelectedTabChanged
		{
			add
			{
				this.Events.AddHandler( EVENT_SELECTEDTABCHANGED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_SELECTEDTABCHANGED, value );
			}
		}

		#endregion SelectedTabChanged

		#region TabClosing

        /// <summary>
        /// Occurs when the a <see cref="UltraTab"/> is about to be closed.
        /// </summary>
		/// <remarks>
		///    <p class="body">
		///		The TabClosing event occurs before the <see cref="TabClosed"/> event allowing the event to be canceled.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_TabClosing")]
		public event TabClosingEventHandler TabClosing
		{
			add
			{
				this.Events.AddHandler( EVENT_TABCLOSING, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_TABCLOSING, value );
			}
		}

		#endregion TabClosing

		#region TabClosed

        /// <summary>
        /// Occurs when the a <see cref="UltraTab"/> has been closed.
        /// </summary>
		/// <remarks>
		///    <p class="body">
		///		The TabClosed event occurs after the <see cref="TabClosing"/> event.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_TabClosed")]
		public event TabClosedEventHandler TabClosed
		{
			add
			{
				this.Events.AddHandler( EVENT_TABCLOSED, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_TABCLOSED, value );
			}
		}

		#endregion TabClosed

		#region TabMoving

        /// <summary>
        /// Occurs just before a user repositions a tab via drag and drop.
        /// </summary>
		/// <remarks>
		///    <p class="body">
		///		The TabMoving event occurs before the TabMoved event allowing the event to be canceled.
		///	   </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTabControlBase_E_TabMoving")]
		public event TabMovingEventHandler TabMoving
		{	
			add
			{
				this.Events.AddHandler( EVENT_TABMOVING, value );
			}
			remove
			{
				this.Events.RemoveHandler( EVENT_TABMOVING, value );
			}
		}				
		#endregion TabMoving

		#endregion Events

		#region INotificationBadgeSettingsOwner Members

		/// <summary>
		/// Returns true if the control holds notification badge settings.
		/// </summary>
		internal bool HasNotificationBadgeSettings
		{
			get { return null != this.notificationBadgeSettings; }
		}

		Infragistics.Win.Notifications.NotificationBadgeSettings Infragistics.Win.Notifications.INotificationBadgeSettingsOwner.NotificationBadgeSettings
		{
			get { return this.notificationBadgeSettings; }
		}

		Infragistics.Win.Notifications.INotificationBadgeSettingsOwner Infragistics.Win.Notifications.INotificationBadgeSettingsOwner.Parent
		{
			// The control is the top of the badge settings chain.
			get { return null; }
		}

		bool Infragistics.Win.Notifications.INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
		{
			get { return this.HasNotificationBadgeSettings; }
		}

		#endregion INotificationBadgeSettingsOwner Members
	}
}
