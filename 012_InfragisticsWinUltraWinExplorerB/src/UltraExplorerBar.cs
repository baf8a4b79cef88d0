namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections;
    using Infragistics.Win.IGControls;
    using System.Drawing;
    using System.Drawing.Design;
    using Infragistics.Win.UltraWinScrollBar;

    using System.ComponentModel.Design.Serialization;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win.Layout;
    using Infragistics.Shared;
    using System.Configuration;

    using System.IO;
	using System.Runtime.Serialization.Formatters.Soap;

	using Infragistics.Win.AppStyling;
	using Infragistics.Win.AppStyling.Runtime;
	using Infragistics.Win.Touch;
	
	using Infragistics.Win.Notifications;

    /// <summary>
    /// A Windows Forms control similar to UltraTrack. The control presents a highly flexible user interface (similar to Outlook) displaying groups and items. 
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// <b>Note: </b>The UltraExplorerBar control has been superseded by the <see cref="UltraNavigationBar"/>, <see cref="UltraNavigationPanel"/>,
    /// <see cref="UltraTaskBar"/>, and <see cref="UltraListView"/> controls.
    /// </p>
    /// <p class="body">
    /// <b>Note: </b>The default design-time context menu is not presented when the control is disabled or is a child control
    /// of a disabled control.
    /// </p>
    /// </remarks>
    [LicenseProvider( typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Infragistics.Shared.UltraLicense( "UltraExplorerBar" )]


    [ToolboxBitmap(typeof(UltraExplorerBar), "ToolboxBitmaps.CLR2.UltraExplorerBar.png")]
	[Designer("Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [DefaultProperty("Groups")]
    [DefaultEvent("ItemClick")]
    [DesignerSerializer("Infragistics.Win.UltraWinExplorerBar.ExplorerBarCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]

	[ LocalizedDescription("LD_UltraExplorerBar") ]
    public partial class UltraExplorerBar 
		: UltraControlBase
		, Infragistics.Shared.IUltraLicensedComponent
		, IImageListProvider
		, System.ComponentModel.ISupportInitialize
		, Infragistics.Shared.Serialization.ICodeDomSerializableEX
		, ISelectionManager
		, IItemContainer
		, System.Configuration.IPersistComponentSettings
		, IValidatorClient 
		, IGestureConsumer
		, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
        #region Private Vars

        /// <summary>
        /// Named once so that the constructor can switch off the control's own double buffering
        /// through a single constant.
        /// </summary>
        private const ControlStyles DoubleBufferControlStyle = System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer;

		private Infragistics.Shared.UltraLicense	license = null;
		private UltraExplorerBarUIElement			controlUIElement;

		private bool isDeserializing = false;
		private bool isInitializing = false;

		private bool							animationEnabled = true;
		private AnimationSpeed					animationSpeed = AnimationSpeed.Medium;
		private DefaultableBoolean				acceptsFocus = DefaultableBoolean.Default;
		private UltraExplorerBarGroup			activeGroup = null;
		private UltraExplorerBarItem			activeItem = null;
		private AppearanceHolder				appearanceHolder = null; 
		private AppearancesCollection			appearances = null;
		private UIElementBorderStyle			borderStyle = Infragistics.Win.UIElementBorderStyle.Default;
		/// <summary>
		/// One column by default, and columnSpacing is the gap between columns in pixels.
		/// </summary>
		private int								columnCount = 1;
		private int								columnSpacing = 5;
		private UltraExplorerBarGroupsCollection	groups = null;
		private UltraExplorerBarGroupSettings	groupSettings = null;
		private int								groupSpacing = 15;
		private System.Windows.Forms.ImageList	imageListSmall = null;
		private System.Windows.Forms.ImageList	imageListLarge = null;
		/// <summary>
		/// Defaults used when no explicit image sizes are set: 32 by 32 for large images and 16 by
		/// 16 for small ones.
		/// </summary>
		private Size							imageSizeLarge = new Size( 32, 32 );
		private Size							imageSizeSmall = new Size( 16, 16 );
		private Color							imageTransparentColor = System.Drawing.Color.Transparent;
		private UltraExplorerBarItemSettings	itemSettings = null;
		private UltraExplorerBarKeyActionMappingsCollection	keyActionMappings = null;
		private Margins							margins = null;
		/// <summary>
		/// Cached result of resolving the margins. It is rebuilt only when marginsResolvedDirty is
		/// set.
		/// </summary>
		private Margins							marginsResolved = null;
		/// <summary>
		/// Starts true so that the first read resolves the margins instead of returning a null
		/// cache.
		/// </summary>
		private bool							marginsResolvedDirty = true;
		private ScrollbarStyle					scrollbars = Infragistics.Win.UltraWinExplorerBar.ScrollbarStyle.Default;
		private UltraExplorerBarGroup			selectedGroup = null;
		private StateButtonCheckStyle			stateButtonCheckStyle = Infragistics.Win.UltraWinExplorerBar.StateButtonCheckStyle.Default;
		private UltraExplorerBarStyle			style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.Default;  
		private bool							showDefaultContextMenu = true;
		private DefaultableBoolean				useLargeGroupHeaderImages = DefaultableBoolean.Default;
		private UltraExplorerBarViewStyle		viewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Default; 
		private UltraExplorerBarEventManager	eventManager = null;

		/// <summary>
		/// Bumped whenever item heights must be recalculated. Because it is unsigned it wraps to 0
		/// after uint.MaxValue rather than going negative, so comparisons should test for
		/// inequality, not order.
		/// </summary>
		private uint							itemHeightVersion = 0;

		private EmbeddableEditorBase			defaultEmbeddableEditor = null;

		/// <summary>
		/// The scroll-bar state, together with the two handlers below, which are kept in fields so
		/// the same delegate instances can later be unhooked.
		/// </summary>
		private ScrollBarInfo					scrollBar;
		private System.Windows.Forms.ScrollEventHandler scrollHandler;
		private System.EventHandler				scrollValueChangedHandler;
		/// <summary>
		/// Scroll offset of the content in pixels. A value of 0 means the top is showing.
		/// </summary>
		private int								scrollPosition = 0;

		private VisibleGroupsManager			visibleGroupsManager;

		/// <summary>
		/// The version of the positions of the groups and items.
		/// </summary>
		private int								itemPositionsVersion = 0;

		/// <summary>
		/// The version of the collection of visible items.
		/// </summary>
		private int								visibleItemsVersion;

		/// <summary>
		/// The version of the collection of activateable items.
		/// </summary>
		private int								activateableItemsVersion;

		/// <summary>
		/// Layout measurements. They may be null, which is why the animation fields below live on
		/// the control itself.
		/// </summary>
		private Metrics							metrics;

		/// <summary>
		/// Indicates whether the cached group header image size needs to be updated.
		/// </summary>
		private bool							cachedGroupHeaderImageSizeDirty = true;

		/// <summary>
		/// The automatiaclly calculated size of the largest group header image.
		/// </summary>
		private Size cachedGroupHeaderImageSize = Size.Empty;

		/// <summary>
		/// Caches the expansion indicator image for a button of DefaultableBoolean.True expanded state.
		/// </summary>
		private System.Drawing.Image expansionButtonImage;

		/// <summary>
		/// Caches the expansion indicator image for a button of DefaultableBoolean.False expanded state.
		/// </summary>
		private System.Drawing.Image expansionButtonImageRotated;

		/// <summary>
		/// The small default item image
		/// </summary>
		private System.Drawing.Image			defaultItemImageSmall;

		/// <summary>
		/// The large default item image
		/// </summary>
		private System.Drawing.Image			defaultItemImageLarge;

		/// <summary>
		/// The stream containing the image displayed when SpecialItemImage.Default is specified for an image for an item.
		/// </summary>
		private System.IO.Stream				defaultItemImageStreamSmall;
		/// <summary>
		/// The stream containing the image displayed when SpecialItemImage.Default is specified for an image for an item.
		/// </summary>
		private System.IO.Stream				defaultItemImageStreamLarge;

		/// <summary>
		/// Indicates whether the designer window has been opened to avoid showing the default context menu.
		/// </summary>
		private bool							isDisplayingDesignerDialog = false;

		private ContextMenuManager				contextMenuManager;

		/// <summary>
		/// When set, every container control is refreshed on the next opportunity instead of only
		/// the affected ones.
		/// </summary>
		private bool							allContainerControlsNeedRefresh = false;

		/// <summary>
		/// Suppresses the normal reaction to a container control being removed while the control
		/// itself is rearranging those controls.
		/// </summary>
		private bool ignoreContainerControlRemoval = false;

		// Added the ability to right-click a group and show the context menu.
		// Use a different context menu for the group header as well as group area.
		//
		private Infragistics.Win.IGControls.IGContextMenu	groupHeaderContextMenu				= null;
		private Infragistics.Win.IGControls.IGContextMenu	groupItemAreaContextMenu			= null;

		// Added the ability to right-click a group and show the context menu.
		// Added a context menu for items.
		//
		private Infragistics.Win.IGControls.IGContextMenu	itemContextMenu						= null;

		// Added the ability to right-click a group and show the context menu.
		// Added a context menu for other areas.
		//
		private Infragistics.Win.IGControls.IGContextMenu	otherContextMenu					= null;
		/// <summary>
		/// The group and item under the last context menu, kept so that menu commands know their
		/// target after the menu closes.
		/// </summary>
		private UltraExplorerBarGroup						lastContextMenuGroup				= null;
		private UltraExplorerBarItem						lastContextMenuItem					= null;

		// Nav behavior changes
		// 
		private ActivateableGroupsAndItemsArrayList			activateableGroupsAndItems;
		// Need to refresh the activateable groups and items list.
		//
		private bool											activateableGroupsAndItemsDirty		= true;

		// Moved these up from the metrics so they can still
		// be resolved even when the metrics are null.
		//
		private Bitmap					animationImageBefore;
		private Bitmap					animationImageAfter;
		private Bitmap					animationImage;
		private Rectangle				animationRect = Rectangle.Empty;
		private AnimationTypes			animationType;
		private Timer					animationTimer;
		/// <summary>
		/// Pending expand and collapse requests made while an animation runs. A Stack is last-in,
		/// first-out, so the newest request is taken first. The capacity of 3 is only an initial
		/// size, and the stack grows as needed.
		/// </summary>
		private Stack					animationQueuedExpandCollapseRequests = new Stack(3);
		/// <summary>
		/// The timer interval starts at animationIntervalInitial and ends at
		/// animationIntervalFinal. animationStepsInitial of the animationStepsTotal steps use the
		/// first interval, and animationStepCurrent counts the steps taken.
		/// </summary>
		private int						animationIntervalInitial;
		private int						animationIntervalFinal;
		private int						animationStepsInitial;
		private int						animationStepsTotal;
		private int						animationStepCurrent;
		private int						animationSlideUpOffset = 0;
		/// <summary>
		/// Set when an animation has been requested but has not begun painting.
		/// </summary>
		private bool					animationPending;
		// To force repaint the object areas after animation is completed. Windows doesn't always
		// repaint the control while animations are in progress.
		//
		private bool					animationScrollbarsValueChanged = false;
		/// <summary>
		/// The scrollbar style is saved here before an animation changes it and is restored
		/// afterwards when animationScrollbarsValueChanged is set.
		/// </summary>
		private ScrollbarStyle			animationScrollbarsValueOriginal = ScrollbarStyle.Default;
		
		private UltraExplorerBarGroup	animationGroup;
		/// <summary>
		/// Height of the animated group before the animation, used to compute how far each step
		/// moves.
		/// </summary>
		private int						animationLastGroupHeight;
		// Layout
		// When an animation completes, use the kept copy of the animation image. Don't refresh
		// the control.
		//
		private bool					animationIgnoreNextPaint;

		/// <summary>
		/// The version of the opaque caption span and sortablitiy in various modes.
		/// </summary>
		private int								itemSortVersion = 0;


		// SmartTags
		// Moved from UltraExplorerBarDesigner.
		//
		private EmbeddableEditorOwnerBase editorOwner = null;

		// Keyboard Handling Improvements
		private Keys lastEditorKeyDownKeyData = Keys.None;

		/// <summary>
		/// Set to skip the leave-editor handling when edit mode is being ended on purpose
		/// elsewhere.
		/// </summary>
		internal bool dontProcessOnLeaveEditor = false;

		/// <summary>
		/// The group or item currently in edit mode, or null when none is being edited.
		/// </summary>
		internal object objectInEditMode = null;

		// Added DragDrop related code. Added Cursor properties to be used as the drag cursors.
		//
		private Cursor						dragCursor				= null;
		/// <summary>
		/// Shown during a drag in place of dragCursor, typically when the drop would copy.
		/// </summary>
		private Cursor						dragPlusCursor			= null;

		// Implemented the Navigation API.
		// Setting tab stops from the keyboard on items was causing problems so we added
		// two new properties. Controlled the change of activation on TabStop from true to false
		// using a state flag.
		//
		internal bool								isInDragOperation					= false;

		// Implemented the Navigation API. Created separate classes to handle single and
		// multiple selection logic.
		//
		private SelectionStrategySingle				selectionStrategySingle				= null;

		// Added mouse down tracking.
		//
		internal object								objectBeingDragged					= null;

		// Added support for dragging multiple items or groups. Made drag drop member
		// variables non-static and instead wrapped them in a ItemDragDropInfo and
		// GroupDragDropInfo classes and made them non-static.
		//
		private ItemDragDropInfo					itemDragDropInfo					= null;
		/// <summary>
		/// Item and group drag state are kept in separate per-instance objects, so two controls can
		/// have drags in progress without sharing state.
		/// </summary>
		private GroupDragDropInfo					groupDragDropInfo					= null;

		// We should present a context menu when the mouse down and mouse up happen at the
		// same place even if drag didn't stall. Normally when you right click on a group or item,
		// default context menu gets posted. However if a drag operation is initiated, then when
		// the user clicks somewhere after that the context menu doesn't get presented because
		// we have to return early when a drag operation is initiated. So therefore, we'll
		// keep track of the last group or the item that received mouse down message and if the
		// following ShowContextMenu is called, we'll check if the mouse up happened over the
		// same object that received the mouse down and if so, show the context menu.
		//
		private object								lastGroupOrItemToReceiveMouseDown	= null;

		// Added GroupDragging, GroupDragOver and GropuDropped events.
		//
		private System.Windows.Forms.Timer			dragHoverTimer;

		// Added ItemDragging, ItemDragOver and ItemDropped events.
		//
		private System.Windows.Forms.Timer			dragScrollTimer;

		// Dummy Context Menu Support
		private bool								dummyContextMenuIsSet = false;

		// Added Navigation Area Context Menu.
		//
		private AppearanceHolder				navigationSplitterAppearanceHolder;
		/// <summary>
		/// Holds the appearance for the overflow button area, resolved separately from the
		/// splitter's.
		/// </summary>
		private AppearanceHolder				navigationOverflowButtonAreaAppearanceHolder;

		/// <summary>
		/// True while the user drags the navigation splitter, so that mouse moves resize rather
		/// than hot-track.
		/// </summary>
		private bool							draggingSplitterBar = false;

		// Added NavigationOverflowQuickCustomizeMenu.
		//
		private bool							useLargeNavigationOverflowButtonImages = false;
		private System.Drawing.Image			defaultNavigationOverflowButtonImage;
		private System.Drawing.Image			navigationOverflowQuickCustomizeImage;
		private Infragistics.Win.IGControls.IGContextMenu navigationOverflowAreaQuickCustomizeMenu = null;

		// Added NavigationContextMenu.
		//
		private Infragistics.Win.IGControls.IGContextMenu navigationContextMenu = null;

		private System.Drawing.Image showFewerButtonsImage;
		private System.Drawing.Image showMoreButtonsImage;
		/// <summary>
		/// Tracks whether the quick customize button is pressed, to draw it in the pressed state.
		/// </summary>
		private bool isQuickCustomizeButtonActive = false;

		private Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook;

		// Need to keep track of the last navigation context menu group for the move up and
		// move down commands that are in the context menu by default.
		//
		private UltraExplorerBarGroup lastNavigationContextMenuGroup				= null;

		// Layout
		// When an animation completes, use the kept copy of the animation image. Don't refresh
		// the control.
		//
		private bool isAnimationTickPaint = false;

		// Due to the new objects present in the navigation area, we need to keep track whether
		// we got to scroll. We can't rely on needs see which was used to do this prior to NAS 6.2.
		//
		private bool						needScrollBar				= false;

		/// <summary>
		/// Accessible object for quick customize button.
		/// </summary>
		private System.Windows.Forms.AccessibleObject quickCustomizeButtonAccessibleObject;

		/// <summary>
		/// Accessible object for splitter area.
		/// </summary>
		private System.Windows.Forms.AccessibleObject splitterBarAccessibleObject;

		/// <summary>
		/// Accessible object for scroll bar.
		/// </summary>
		private System.Windows.Forms.AccessibleObject scrollBarAccessibleObject;

		// Store the hadScrollbar state so we can restore it
		// in ResolveAppearance.
		private DefaultableBoolean hadScrollbarBeforeAnimation;

		// Some controls keep track whether they have been painted at least once or not
		// so it doesn't have to unnecessarily resolve appearances etc. when initially
		// being painted.
		// 
		private bool hasPainted = false;

		private AnimationStage animationStageAfter;
		/// <summary>
		/// The before and after snapshots of the layout between which an animation blends.
		/// </summary>
		private AnimationStage animationStageBefore;

		// Added ad hoc options.
		// 
		private Image expansionIndicatorCollapsedImage;
		private Image expansionIndicatorExpandedImage;

		// 
		private AutoScrollStyle autoScrollStyle = AutoScrollStyle.None;

		// Moved the ActiveControlInfo class from the NavigationPane class to the UltraExplorerBar class so 
		// it can be accessed by either class.
		private ActiveControlInfo activeControlInfo;

		private bool							saveSettings;
		private UltraExplorerBarApplicationSettings	settings;
		private SaveSettingsFormat				saveSettingsFormat;
		/// <summary>
		/// The item last hot-tracked, so it can be cleared when the mouse moves to another item.
		/// </summary>
		private UltraExplorerBarItem			lastHotTrackItem;
		/// <summary>
		/// Controls whose visibility change is deferred until the layout is updated.
		/// </summary>
		private ArrayList						pendingVisibleControls;
		/// <summary>
		/// Guards against work that must not run while a paint is in progress.
		/// </summary>
		private bool							isPainting;
		private System.IO.Stream[]				navigationPaneExpansionButtonImageStreams;
		private Bitmap[]						navigationPaneExpansionButtonImages;
		private NavigationPaneExpansionManager	navigationPaneExpansionManager;
		/// <summary>
		/// Weak references so that remembering the last two mouse-down items does not keep removed
		/// items alive.
		/// </summary>
		private WeakReference					lastItemToReceiveMouseDown;
		private WeakReference					secondTolastItemToReceiveMouseDown;
		/// <summary>
		/// Records that BeginInit was called at design time so the matching EndInit work runs only
		/// once.
		/// </summary>
		private bool							designModeBeginInitCalled;
		/// <summary>
		/// Counts nested users of the cached graphics. The cache may be released only when the
		/// count returns to 0.
		/// </summary>
		private int								graphicsCacheCounter;
		private DefaultableBoolean				gesturesEnabled;
		/// <summary>
		/// The previous touch point during a gesture. Null means no touch is in progress.
		/// </summary>
		private Point?							prevTouchPoint;
		private bool							ignoreTouchMode;
		private System.Drawing.Image			navigationOverflowQuickCustomizeImageRightToLeft;
		private NotificationBadgeSettings		notificationBadgeSettings;
		private SubObjectPropChangeEventHandler	subObjectPropChangeHandler;
		/// <summary>
		/// While set, changes to the context menu do not raise change notifications.
		/// </summary>
		private bool							freezeContextMenuChanged;
		/// <summary>
		/// Starts true so the scroll-bar metrics are computed on first use.
		/// </summary>
		private bool							resetScrollBarMetrics = true;
		/// <summary>
		/// A value of -1 leaves the number of group headers in the navigation pane unrestricted by
		/// this setting.
		/// </summary>
		private int								navigationMaxGroupHeaders = -1;
		private int								navigationCurrentGroupAreaMinHeight = DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT;
		private Size							cachedNavigationOverflowButtonImageSize = Size.Empty;
		/// <summary>
		/// Starts true so the largest overflow button image size is measured on first use.
		/// </summary>
		private bool							cachedNavigationOverflowButtonImageSizeDirty = true;
		private bool							navigationAllowGroupReorder = true;
		private bool							navigationCurrentGroupAreaHeaderVisible = true;
		private string							settingsKey = "";
		private NavigationPaneExpansionMode		navigationPaneExpansionMode = defaultNavigationPaneExpansionMode;
		private NavigationPaneExpandedState		navigationPaneExpandedState = defaultNavigationPaneExpandedState;
		private int								navigationPaneExpansionThreshold = defaultNavigationPaneExpansionThreshold;
		/// <summary>
		/// Empty sizes here mean no explicit flyout minimum, maximum or size has been set.
		/// </summary>
		private Size							navigationPaneFlyoutMinimumSize = Size.Empty;
		private Size							navigationPaneFlyoutMaximumSize = Size.Empty;
		private Size							navigationPaneFlyoutSize = Size.Empty;
		private bool							navigationOverflowButtonAreaVisible = true;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Constructor. Initializes a new instance of the <c>UltraExplorerBar</c> class.
		/// </summary>
		public UltraExplorerBar()
		{
			// A FileNotFoundException from license validation is swallowed, so construction still
			// completes and the license field stays null. Any other exception from Validate
			// propagates out of the constructor.
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(
					typeof( UltraExplorerBar ), this ) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// With AllPaintingInWmPaint and UserPaint both set, the background-erase message is
			// ignored and all drawing happens in the paint handler. This avoids flicker from a
			// separate erase pass.
			this.SetStyle( System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true );

			// The control draws itself entirely, because UserPaint is set, rather than leaving
			// drawing to the operating system.
			this.SetStyle( System.Windows.Forms.ControlStyles.UserPaint, true );

			// Any change in size invalidates the whole client area. Group and item positions
			// depend on the width and height, so a partial repaint would leave stale layout.
			this.SetStyle( System.Windows.Forms.ControlStyles.ResizeRedraw, true );

			// Lets the control receive focus, which keyboard navigation between groups and items
			// needs.
			this.SetStyle( System.Windows.Forms.ControlStyles.Selectable, true );

			// Double buffering is switched off, so anything that paints this control must not
			// assume the framework supplies an off-screen buffer.
			this.SetStyle( DoubleBufferControlStyle, false );

			// Click and DoubleClick are raised by the framework from mouse messages. Both styles
			// are needed for the ItemClick and ItemDoubleClick handling to receive double clicks.
			this.SetStyle( System.Windows.Forms.ControlStyles.StandardClick, true );
			this.SetStyle( System.Windows.Forms.ControlStyles.StandardDoubleClick, true );

			// Support keyboard focus on embedded editors
			//
			this.SetStyle( System.Windows.Forms.ControlStyles.ContainerControl, true );
		}

		#endregion // Constructor

        #region Events

		#region ActiveGroupChanging

		/// <summary>
		/// Raises the <see cref="ActiveGroupChanging"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnActiveGroupChanging( CancelableGroupEventArgs e )
		{
			// Every raiser below follows the same rule: a null argument throws before any handler
			// runs. The handler is fetched from EventsOptimized by its key and is null when nobody
			// has subscribed, in which case nothing happens.
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			// The delegate is copied into a local before the null test. A handler removed between
			// the test and the call therefore cannot cause a null invocation.
			ActiveGroupChangingEventHandler eventHandler = ( ActiveGroupChangingEventHandler )this.EventsOptimized[EVENT_ACTIVEGROUPCHANGING];
			// For this Changing event the caller reads e.Cancel after the call returns, so a
			// handler that sets Cancel stops the change. Handlers run in subscription order, and
			// the last one to write Cancel wins.
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnActiveGroupChanging

		#region OnActiveGroupChanged

		/// <summary>
		/// Raises the <see cref="ActiveGroupChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnActiveGroupChanged( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			ActiveGroupChangedEventHandler eventHandler = ( ActiveGroupChangedEventHandler )this.EventsOptimized[EVENT_ACTIVEGROUPCHANGED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnActiveGroupChanged

		#region OnActiveItemChanging

		/// <summary>
		/// Raises the <see cref="ActiveItemChanging"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnActiveItemChanging( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			// A cancelable item event. The item change goes ahead only if no handler leaves Cancel
			// set.
			ActiveItemChangingEventHandler eventHandler = ( ActiveItemChangingEventHandler )this.EventsOptimized[EVENT_ACTIVEITEMCHANGING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnActiveItemChanging

		#region OnActiveItemChanged

		/// <summary>
		/// Raises the <see cref="ActiveItemChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnActiveItemChanged( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			ActiveItemChangedEventHandler eventHandler = ( ActiveItemChangedEventHandler )this.EventsOptimized[EVENT_ACTIVEITEMCHANGED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnActiveItemChanged

		#region OnContextMenuInitializing

		/// <summary>
		/// Raises the <see cref="ContextMenuInitializing"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableContextMenuInitializingEventArgs"/> that contains the event data.</param>
		protected virtual void OnContextMenuInitializing( CancelableContextMenuInitializingEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			// Handlers may cancel or alter the menu held in the event data before it is shown.
			ContextMenuInitializingEventHandler eventHandler = ( ContextMenuInitializingEventHandler )this.EventsOptimized[EVENT_CONTEXTMENUINITIALIZING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnContextMenuInitializing

		#region OnGroupAdding

		/// <summary>
		/// Raises the <see cref="GroupAdding"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupAdding( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			// Raised before the group joins the collection, so a handler sees the group without
			// its final index. Cancelling prevents the add.
			GroupAddingEventHandler eventHandler = ( GroupAddingEventHandler )this.EventsOptimized[EVENT_GROUPADDING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupAdding

		#region OnGroupAdded

		/// <summary>
		/// Raises the <see cref="GroupAdded"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupAdded( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupAddedEventHandler eventHandler = ( GroupAddedEventHandler )this.EventsOptimized[EVENT_GROUPADDED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupAdded

		#region OnGroupClick

		/// <summary>
		/// Raises the <see cref="GroupClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupClick( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupClickEventHandler eventHandler = ( GroupClickEventHandler )this.EventsOptimized[EVENT_GROUPCLICK];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupClick

		#region OnGroupCollapsing

		/// <summary>
		/// Raises the <see cref="GroupCollapsing"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupCollapsing( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			// The Collapsing and Expanding raisers come before any animation. A cancelled request
			// therefore never starts the animation timer.
			GroupCollapsingEventHandler eventHandler = ( GroupCollapsingEventHandler )this.EventsOptimized[ EVENT_GROUPCOLLAPSING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupCollapsing

		#region OnGroupCollapsed

		/// <summary>
		/// Raises the <see cref="GroupCollapsed"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupCollapsed( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupCollapsedEventHandler eventHandler = ( GroupCollapsedEventHandler	)this.EventsOptimized[EVENT_GROUPCOLLAPSED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupCollapsed

		#region OnGroupDragging

		/// <summary>
		/// Raises the <see cref="GroupDragging"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupDragging( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			// Raised when a group drag starts. Cancelling it keeps the drag operation from
			// starting.
			GroupDraggingEventHandler eventHandler = ( GroupDraggingEventHandler	)this.EventsOptimized[ EVENT_GROUPDRAGGING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupDragging

		#region OnGroupDragOver

		/// <summary>
		/// Raises the <see cref="GroupDragOver"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupDragOverEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupDragOver( GroupDragOverEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupDragOverEventHandler eventHandler = ( GroupDragOverEventHandler	)this.EventsOptimized[ EVENT_GROUPDRAGOVER ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupDragOver

		#region OnGroupDropped

		/// <summary>
		/// Raises the <see cref="GroupDropped"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupDroppedEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupDropped( GroupDroppedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupDroppedEventHandler eventHandler = ( GroupDroppedEventHandler	)this.EventsOptimized[ EVENT_GROUPDROPPED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupDropped

		#region OnGroupEnteringEditMode

		/// <summary>
		/// Raises the <see cref="GroupEnteringEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupEnteringEditMode( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			// The edit-mode raisers come in pairs. Entering and Exiting are cancelable, while
			// Entered and Exited only report an outcome that has already happened.
			GroupEnteringEditModeEventHandler eventHandler = ( GroupEnteringEditModeEventHandler )this.EventsOptimized[EVENT_GROUPENTERINGEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupEnteringEditMode

		#region OnGroupEnteredEditMode

		/// <summary>
		/// Raises the <see cref="GroupEnteredEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupEnteredEditMode( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			GroupEnteredEditModeEventHandler eventHandler = ( GroupEnteredEditModeEventHandler )this.EventsOptimized[EVENT_GROUPENTEREDEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupEnteredEditMode

		#region OnGroupExitingEditMode

		/// <summary>
		/// Raises the <see cref="GroupExitingEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupExitingEditModeEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupExitingEditMode( CancelableGroupExitingEditModeEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			// The event data carries extra exit information alongside Cancel, which a handler can
			// use to decide whether to keep editing.
			GroupExitingEditModeEventHandler eventHandler = ( GroupExitingEditModeEventHandler )this.EventsOptimized[EVENT_GROUPEXITINGEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupExitingEditMode

		#region OnGroupExitedEditMode

		/// <summary>
		/// Raises the <see cref="GroupExitedEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupExitedEditMode( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupExitedEditModeEventHandler eventHandler = ( GroupExitedEditModeEventHandler )this.EventsOptimized[EVENT_GROUPEXITEDEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupExitedEditMode

		#region OnGroupExpanding

		/// <summary>
		/// Raises the <see cref="GroupExpanding"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupExpanding( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupExpandingEventHandler eventHandler = ( GroupExpandingEventHandler )this.EventsOptimized[ EVENT_GROUPEXPANDING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupExpanding

		#region OnGroupExpanded

		/// <summary>
		/// Raises the <see cref="GroupExpanded"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupExpanded( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupExpandedEventHandler eventHandler = ( GroupExpandedEventHandler )this.EventsOptimized[ EVENT_GROUPEXPANDED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupExpanded

		#region OnGroupRemoving

		/// <summary>
		/// Raises the <see cref="GroupRemoving"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupRemoving( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupRemovingEventHandler eventHandler = ( GroupRemovingEventHandler )this.EventsOptimized[ EVENT_GROUPREMOVING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupRemoving

		#region OnGroupRemoved

		/// <summary>
		/// Raises the <see cref="GroupRemoved"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnGroupRemoved( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			GroupRemovedEventHandler eventHandler = ( GroupRemovedEventHandler )this.EventsOptimized[ EVENT_GROUPREMOVED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnGroupRemoved

		#region ItemAdding

		/// <summary>
		/// Raises the <see cref="ItemAdding"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemAdding( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemAddingEventHandler eventHandler = ( ItemAddingEventHandler	)this.EventsOptimized[EVENT_ITEMADDING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemAdding

		#region ItemAdded

		/// <summary>
		/// Raises the <see cref="ItemAdded"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemAdded( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemAddedEventHandler eventHandler = ( ItemAddedEventHandler )this.EventsOptimized[EVENT_ITEMADDED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemAdded

		#region ItemCheckStateChanging

		/// <summary>
		/// Raises the <see cref="ItemCheckStateChanging"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemCheckStateChanging( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			ItemCheckStateChangingEventHandler eventHandler = ( ItemCheckStateChangingEventHandler )this.EventsOptimized[EVENT_ITEMCHECKSTATECHANGING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemCheckStateChanging

		#region ItemCheckStateChanged

		/// <summary>
		/// Raises the <see cref="ItemCheckStateChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemCheckStateChanged( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			ItemCheckStateChangedEventHandler eventHandler = ( ItemCheckStateChangedEventHandler )this.EventsOptimized[EVENT_ITEMCHECKSTATECHANGED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemCheckStateChanged

		#region ItemClick

		/// <summary>
		/// Raises the <see cref="ItemClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemClick( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemClickEventHandler eventHandler = ( ItemClickEventHandler )this.EventsOptimized[ EVENT_ITEMCLICK ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemClick

		#region ItemDoubleClick

		/// <summary>
		/// Raises the <see cref="ItemDoubleClick"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemDoubleClick( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemDoubleClickEventHandler eventHandler = ( ItemDoubleClickEventHandler )this.EventsOptimized[ EVENT_ITEMDOUBLECLICK ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemDoubleClick

		#region ItemDragging

		/// <summary>
		/// Raises the <see cref="ItemDragging"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemDragging( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			// Same cancel rule as GroupDragging, applied to items.
			ItemDraggingEventHandler eventHandler = ( ItemDraggingEventHandler	)this.EventsOptimized[ EVENT_ITEMDRAGGING ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnItemDragging
				
		#region OnItemDragOver

		/// <summary>
		/// Raises the <see cref="ItemDragOver"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemDragOverEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemDragOver( ItemDragOverEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemDragOverEventHandler eventHandler = ( ItemDragOverEventHandler	)this.EventsOptimized[ EVENT_ITEMDRAGOVER ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnItemDragOver
				
		#region OnItemDropped

		/// <summary>
		/// Raises the <see cref="ItemDropped"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemDroppedEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemDropped( ItemDroppedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemDroppedEventHandler eventHandler = ( ItemDroppedEventHandler	)this.EventsOptimized[ EVENT_ITEMDROPPED ];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnItemDragOver

		#region OnItemEnteringEditMode

		/// <summary>
		/// Raises the <see cref="ItemEnteringEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemEnteringEditMode( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			ItemEnteringEditModeEventHandler eventHandler = ( ItemEnteringEditModeEventHandler )this.EventsOptimized[EVENT_ITEMENTERINGEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnItemEnteringEditMode

		#region OnItemEnteredEditMode

		/// <summary>
		/// Raises the <see cref="ItemEnteredEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemEnteredEditMode( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			ItemEnteredEditModeEventHandler eventHandler = ( ItemEnteredEditModeEventHandler )this.EventsOptimized[EVENT_ITEMENTEREDEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnItemEnteredEditMode

		#region OnItemExitingEditMode

		/// <summary>
		/// Raises the <see cref="ItemExitingEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableItemExitingEditModeEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemExitingEditMode( CancelableItemExitingEditModeEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemExitingEditModeEventHandler eventHandler = ( ItemExitingEditModeEventHandler )this.EventsOptimized[EVENT_ITEMEXITINGEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnItemExitingEditMode

		#region OnItemExitedEditMode

		/// <summary>
		/// Raises the <see cref="ItemExitedEditMode"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemExitedEditMode( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemExitedEditModeEventHandler eventHandler = ( ItemExitedEditModeEventHandler )this.EventsOptimized[EVENT_ITEMEXITEDEDITMODE];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnItemExitedEditMode

		#region ItemRemoving

		/// <summary>
		/// Raises the <see cref="ItemRemoving"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemRemoving( CancelableItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemRemovingEventHandler eventHandler = ( ItemRemovingEventHandler )this.EventsOptimized[EVENT_ITEMREMOVING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemRemoving

		#region ItemRemoved

		/// <summary>
		/// Raises the <see cref="ItemRemoved"/> event.
		/// </summary>
		/// <param name="e">A <see cref="ItemEventArgs"/> that contains the event data.</param>
		protected virtual void OnItemRemoved( ItemEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			ItemRemovedEventHandler eventHandler = ( ItemRemovedEventHandler )this.EventsOptimized[EVENT_ITEMREMOVED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // ItemRemoved

		#region OnNavigationContextMenuInitializing

		/// <summary>
		/// Called when the context menu is about to be displayed for the navigation pane.
		/// </summary>
		/// <param name="e"><see cref="CancelableNavigationContextMenuInitializingEventArgs"/> instance containing the context menu that is about to be displayed.</param>
		protected virtual void OnNavigationContextMenuInitializing( CancelableNavigationContextMenuInitializingEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			// The navigation pane has its own menu event, separate from ContextMenuInitializing.
			NavigationContextMenuInitializingEventHandler eventHandler = ( NavigationContextMenuInitializingEventHandler )this.EventsOptimized[EVENT_NAVIGATIONCONTEXTMENUINITIALIZING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnNavigationContextMenuInitializing

		#region OnNavigationOptionsDialogDisplaying

		/// <summary>
		/// Called when the navigation options dialog is about to be displayed to the user.
		/// </summary>
		/// <param name="e"><see cref="CancelableNavigationOptionsDialogDisplayingEventArgs"/> instance containing the event data.</param>
		protected virtual void OnNavigationOptionsDialogDisplaying( CancelableNavigationOptionsDialogDisplayingEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			NavigationOptionsDialogDisplayingEventHandler eventHandler = ( NavigationOptionsDialogDisplayingEventHandler )this.EventsOptimized[EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnNavigationOptionsDialogDisplaying

		#region OnOpenInNewWindow

		/// <summary>
		/// Raises the <see cref="OpenInNewWindow"/> event.
		/// </summary>
		/// <param name="e">A <see cref="OpenInNewWindowEventArgs"/> that contains the event data.</param>
		protected virtual void OnOpenInNewWindow( OpenInNewWindowEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) ); 

			OpenInNewWindowEventHandler eventHandler = ( OpenInNewWindowEventHandler )this.EventsOptimized[EVENT_OPENINNEWWINDOW];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnOpenInNewWindow

		#region SelectedGroupChanging

		/// <summary>
		/// Raises the <see cref="SelectedGroupChanging"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelableGroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnSelectedGroupChanging( CancelableGroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			SelectedGroupChangingEventHandler eventHandler = ( SelectedGroupChangingEventHandler )this.EventsOptimized[EVENT_SELECTEDGROUPCHANGING];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // SelectedGroupChanging

		#region SelectedGroupChanged

		/// <summary>
		/// Raises the <see cref="SelectedGroupChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="GroupEventArgs"/> that contains the event data.</param>
		protected virtual void OnSelectedGroupChanged( GroupEventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			SelectedGroupChangedEventHandler eventHandler = ( SelectedGroupChangedEventHandler )this.EventsOptimized[EVENT_SELECTEDGROUPCHANGED];
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // SelectedGroupChanged

		#region NavigationPaneCollapsed

		/// <summary>
		/// Triggers a <see cref="NavigationPaneCollapsed"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnNavigationPaneCollapsed( EventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			// These two events use the plain EventHandler type. The "as" cast yields null rather
			// than throwing when the stored delegate is missing.
			EventHandler eventHandler = this.EventsOptimized[EVENT_NAVIGATIONPANECOLLAPSED] as EventHandler;
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnNavigationPaneCollapsed

		#region NavigationPaneExpanded

		/// <summary>
		/// Triggers a <see cref="NavigationPaneExpanded"/> event.
		/// </summary>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		protected virtual void OnNavigationPaneExpanded( EventArgs e )
		{
			if ( null == e )
				throw new ArgumentException( SR.GetString( "LE_V2_Exception_24" ) );

			EventHandler eventHandler = this.EventsOptimized[EVENT_NAVIGATIONPANEEXPANDED] as EventHandler;
			if ( eventHandler != null )
				eventHandler( this, e );
		}

		#endregion // OnNavigationPaneExpanded

        #endregion Events
    }
}
