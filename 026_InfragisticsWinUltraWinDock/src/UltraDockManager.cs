/*
 * Part of a docking manager component that declares its state, detects operating system features
 * once per process, validates a license when built in code, and rebuilds its settings when
 * deserialized. Most settings are a private field paired with a constant or static default, and
 * many flags and counters track operations in progress. The deserializing constructor walks the
 * serialized entries by name and writes each one into its field or property. Old entry names are
 * mapped onto newer properties. Unpinned tab data is parked in an array indexed by side. The
 * Appearances collection is created on first read and wired to the shared property-change handler,
 * and it is unwired whenever it is replaced or reset.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinDock.Design;

namespace Infragistics.Win.UltraWinDock
{
	#region UltraDockManager

	/// <summary>
	/// Control that provides the ability to dock and undock child composite controls within a host container.
	/// </summary>
	[ ToolboxBitmap( typeof( UltraDockManager ), "ToolboxBitmaps.CLR2.UltraDockManager.png" ) ]
	[ Designer( "Infragistics.Win.UltraWinDock.Design.UltraDockManagerDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( IDesigner ) ) ]
	[ DefaultProperty( "DockAreas" ) ]
	[ ToolboxItemFilter( "System.Windows.Forms", ToolboxItemFilterType.Allow ) ]
	[ DefaultEvent( "BeforeDockChange" ) ]
	[ LocalizedUltraPropertyPage( "DockablePanesPropertyPageTabCaption", typeof(Infragistics.Win.UltraWinDock.Design.DockablePanesPropertyPage)) ]
	[ PropertyTab(typeof(ControlPanePropertyTab), PropertyTabScope.Document) ]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[DesignerSerializer( "Infragistics.Win.UltraWinDock.Design.DockManagerSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
	[LocalizedDescription("LD_UltraDockManager")]		
	[UltraLicense( "UltraDockManager" )]	
	[Serializable]
	public partial class UltraDockManager :
		UltraComponentControlManagerBase,
		IUltraLicensedComponent, 
		ISupportInitialize, ISerializable, IDeserializationCallback,
		IImageListProvider, IPersistComponentSettings
	{
		#region Private Variables

		/// <summary>
		/// Holds no value until assigned elsewhere; the constructors here never set it.
		/// </summary>
		private DockEventManager eventManager = null;
		private ContainerControl hostControl = null;
		private AppearancesCollection appearances = null;
		private DockableControlPane activePane = null;

		/// <summary>
		/// No units appear here; the value is stored as given, and the deserializing constructor
		/// can replace it from an "AutoHideDelay" entry.
		/// </summary>
		private const int AutoHideDelayDefault = 500;
		private int autoHideDelay = AutoHideDelayDefault;

		private const UIElementBorderStyle BorderStyleUnpinnedTabAreaDefault = UIElementBorderStyle.None;
		private UIElementBorderStyle borderStyleUnpinnedTabArea;

		private const UIElementBorderStyle BorderStyleSplitterBarsDefault = UIElementBorderStyle.None;
		private UIElementBorderStyle borderStyleSplitterBars;

		private DockableControlPanesCollection controlPanes;
		private PaneSettings defaultPaneSettings;
		private GroupSettings defaultGroupSettings;
		private const DragWindowStyle DragWindowStyleDefault = DragWindowStyle.Outline;
		private DragWindowStyle dragWindowStyle;
		private ImageList imageList = null;

		/// <summary>
		/// The only non-private size here, so other types can read the 16 by 16 caption image size.
		/// </summary>
		internal static readonly Size DefaultImageSizeCaption = new Size( 16, 16 );
		/// <summary>
		/// A size of (-1,-1) is the starting value of both imageSizeCaption and imageSizeTab;
		/// DefaultResolvedImageSize keeps a separate real 16 by 16 size.
		/// </summary>
		private static readonly Size	DefaultImageSize = new Size(-1, -1);
		private static readonly Size	MinimumImageSize = new Size(-1, -1);
		private static readonly Size	DefaultResolvedImageSize = new Size(16, 16);
		private Size imageSizeCaption = DefaultImageSize;
		private Size imageSizeTab = DefaultImageSize;
		private DockAreasCollection dockAreas;
		private const ScaleImage ScaleImagesDefault = ScaleImage.OnlyWhenNeeded;
		private ScaleImage scaleImages = ScaleImagesDefault;
		private const bool ShowFloatingWindowsDefault = true;
		private bool showFloatingWindows = ShowFloatingWindowsDefault;
		private const bool ShowPinButtonDefault = true;
		private bool showPinButton = ShowPinButtonDefault;
		/// <summary>
		/// Starts at DefaultableBoolean.Default rather than true or false, unlike the plain bool
		/// button flags around it.
		/// </summary>
		private DefaultableBoolean showMenuButton = DefaultableBoolean.Default;
		private const bool ShowCloseButtonDefault = true;
		private bool showCloseButton = ShowCloseButtonDefault;
		private const bool ShowMaximizeButtonDefault = false;
		private bool showMaximizeButton = ShowMaximizeButtonDefault;
		private const bool ShowMinimizeButtonDefault = false;
		private bool showMinimizeButton = ShowMinimizeButtonDefault;
		private const bool ShowToolTipsDefault = true;
		private bool showToolTips = ShowToolTipsDefault;
		private AppearanceHolder splitterBarAppearanceHolder;
		private const int SplitterBarWidthDefault = 5;
		private int splitterBarWidth = SplitterBarWidthDefault;
		private AppearanceHolder unpinnedTabAreaAppearanceHolder;
		private const bool UseDefaultContextMenusDefault = true;
		private bool useDefaultContextMenus = UseDefaultContextMenusDefault;
		private DefaultableBoolean showUnpinnedTabAreas = DefaultableBoolean.Default;
		private UIElementButtonStyle captionButtonStyle = UIElementButtonStyle.Default;
		private const bool HotTrackingDefault = true;
		/// <summary>
		/// With a default of 0.5, a drag window starts half transparent unless dragWindowOpacity is
		/// changed.
		/// </summary>
		private const double DragWindowOpacityDefault = 0.5;
		/// <summary>
		/// Declared static readonly rather than const because a Color value, read here from
		/// SystemColors.Highlight, cannot be a C# constant.
		/// </summary>
		private static readonly Color DragWindowColorDefault = SystemColors.Highlight;
		private bool hotTracking = HotTrackingDefault;
		private double dragWindowOpacity = DragWindowOpacityDefault;
		private Color dragWindowColor = DragWindowColorDefault;
		private DockablePaneBase hotTrackingPane;
		private HotTrackPaneArea hotTrackingArea;
		private const CaptionButtonAlignment CaptionButtonAlignmentDefault = CaptionButtonAlignment.Far;
		private CaptionButtonAlignment captionButtonAlignment;
		private const bool ShowDisabledButtonsDefault = true;
		private bool showDisabledButtons = ShowDisabledButtonsDefault;
		/// <summary>
		/// A counter rather than a flag, so nested suspend calls can be tracked by how deep they
		/// go.
		/// </summary>
		private int layoutSuspendCount;

		private const AnimationSpeed AnimationSpeedDefault = AnimationSpeed.StandardSpeed;
		private AnimationSpeed animationSpeed = AnimationSpeedDefault;

		private const bool AnimationEnabledDefault = true;
		private bool animationEnabled = AnimationEnabledDefault;

		private const WindowStyle WindowStyleDefault = WindowStyle.Default;
		private WindowStyle windowStyle;
		private CaptionStyle captionStyle;
		private Color imageTransparentColor = Color.Transparent;
		private const bool AllowDropDefault = true;
		private bool allowDrop = AllowDropDefault;

		private const bool CompressUnpinnedTabsDefault = true;
		private bool compressUnpinnedTabs = CompressUnpinnedTabsDefault;
		/// <summary>
		/// serializedUnpinnedInfo below uses the same four-slot, index-by-side layout.
		/// </summary>
		private UnpinnedTabArea[] tabAreas = new UnpinnedTabArea[ 4 ];// one for each DockedAreaType side
		private Infragistics.Win.UltraWinTabs.TabStyle unpinnedTabStyle = Infragistics.Win.UltraWinTabs.TabStyle.Default;
		private const UnpinnedTabHoverAction UnpinnedTabHoverActionDefault = UnpinnedTabHoverAction.Flyout;
		private UnpinnedTabHoverAction unpinnedTabHoverAction;
		private const DockAreaLayoutStyle LayoutStyleDefault = DockAreaLayoutStyle.Standard;
		private DockAreaLayoutStyle layoutStyle;
		private NavigatorSettings navigatorSettings;
		/// <summary>
		/// The two grab handle fields below have no initializer, so as ints they start at 0, which
		/// equals this unset value.
		/// </summary>
		internal const int UnsetGrabHandleExtent = 0;
		private int verticalCaptionGrabHandleHeight;
		private int horizontalCaptionGrabHandleWidth;
		private DragIndicatorStyle dragIndicatorStyle;
		private const bool DefaultHideFloatingPanesWhenDeactivated = false;
		private bool hideFloatingPanesWhenDeactivated = DefaultHideFloatingPanesWhenDeactivated;

		#region Used by Navigator

		private ArrayList uninitializedTabAreas;

		#endregion Used by Navigator 

		#region Object Collections

		/// <summary>
		/// These collections all start as null, so any code that reads them has to allow for a
		/// collection that was never created.
		/// </summary>
		private AutoHideControl autoHideControl = null;		
		private ArrayList	windowDockingAreas = null;
		private ArrayList	dockableWindows = null;
		private ArrayList	floatingWindows = null;
		private ArrayList	mdiChildForms = null;
		private ArrayList	unusedDockableWindows = null;		
		private ArrayList	unusedWindowDockingAreas = null;
		private ArrayList	unusedFloatingWindows = null;

		#endregion // Object Collections

		/// <summary>
		/// Set only in the static constructor from the running operating system, so the value is
		/// shared by every instance.
		/// </summary>
		private static readonly bool areLayeredWindowsSupported;
		private bool initializing = false;
		private Image[] paneButtonImages;
		private System.IO.Stream[] paneButtonImageStreams;

		private UltraLicense license = null;
		private HybridDictionary panesCollection;

		// Pointer to the container that this instance is in (if any).   		
		private IContainer container = null;		

		/// <summary>
		/// A delegate field that can be kept once, so that the same handler instance can be both
		/// added to and removed from sub-object events.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		private bool	isDisposing = false;		
		private Infragistics.Win.ToolTip tooltip = null;				
		private EventHandler formDeactivateHandler = null;
		private EventHandler formActivateHandler = null;
		private EventHandler formLoadHandler = null;
		private DragManager dragManager = null;
		private bool  isHostFormActive = false;
		private Form hookedHostControlForm = null;
		private Infragistics.Win.IGControls.IGContextMenu contextMenuManager = null;
		private EventHandler menuItemClickHandler = null;

		private bool	  initializingComponent = false;
		/// <summary>
		/// Also assigned only by the static constructor; its initializer is overwritten on each
		/// path through that constructor.
		/// </summary>
		private static readonly bool isXP = false;
		private UIElement lastEnteredElement = null;
		private bool   hideFloatingWindows = false;
		private UIElement dragOverElement = null;
		private bool  isLoadingFromStream = false;
		private bool isUnpinning = false;
		private bool isPinning = false;
		private bool isSerializing = false;
		/// <summary>
		/// Filled by the deserializing constructor from "UnpinnedTabInfo..." entries; it stays null
		/// when no such entry is present.
		/// </summary>
		private UnpinnedTabAreaInfo[] serializedUnpinnedInfo = null;
		private int hostControlLayoutCount = 0;
		private IAsyncResult delayedOverlayInvalidation = null;

		private DockableGroupPane groupBeingUnpinned = null;
		private DockableControlPane unpinnedPaneToDisplay = null;
		private DockableGroupPane groupBeingPinned = null;
		private DockableControlPane pinnedPaneToDisplay = null;

		private bool saveSettings = false;
		// This is used to accomodate the SaveSettings method without keys - see

		// the comments for that method. 
		//
		private UltraDockManagerApplicationSettings settings = null;

		private SaveSettingsFormat saveSettingsFormat;

		private bool isRemovingUnreferencedDockAreas = false;
		private bool   isTogglingMdiChildState = false;		
		private bool isShowingNavigator = false;
		private bool	messageFilterActive;
		private NavigatorForm navigatorForm = null;
		private DockableGroupPane activeGroupBeingClosed = null;
		private ArrayList iconImagesAndStreamsList = null;
		private bool isActivatingPane = false;
		/// <summary>
		/// Another depth counter, so suspending and resuming can nest.
		/// </summary>
		private int isInViewEventsSuspendedCount = 0;

		private bool preventPaneSelectionOnFocus = false;

		private List<MdiChildFormBase> childFormsToShow = null;

		private Form hookedMdiParent = null;

		private bool saveComponentSettingsAlreadyTriggered = false;

		private bool isResuming;
		private UIElement elementFromPoint;
		private bool isUnhooking;
		private bool isUnhookingDuringDispose;
		private bool isCheckingActivePane;
		private ControlParentManager parentManager;
		private Form hookedHostFormParent;
		private int validateChildrenCount;
		private List<DockControlBase> validateChildrenList;

		/// <summary>
		/// Each key is a distinct object whose only distinguishing feature is its identity, the
		/// usual pattern for keys into a component's event handler list.
		/// </summary>
		private static readonly object EventAfterDockChange = new object();
		private static readonly object EventAfterPaneButtonClick = new object();
		private static readonly object EventAfterSplitterDrag = new object();
		private static readonly object EventBeforeDockChange = new object();
		private static readonly object EventBeforeDockChangeStart = new object();
		private static readonly object EventBeforePaneButtonClick = new object();
		private static readonly object EventBeforeSplitterDrag = new object();
		private static readonly object EventDoubleClickSplitterBar = new object();
		private static readonly object EventInitializePane = new object();
		private static readonly object EventPaneActivate = new object();
		private static readonly object EventPaneDeactivate = new object();
		private static readonly object EventBeforeToggleDockState = new object();
		private static readonly object EventAfterToggleDockState = new object();
		private static readonly object EventBeforeShowFlyout = new object();
		private static readonly object EventAfterHideFlyout = new object();
		private static readonly object EventBeforeNavigatorDisplayed = new object();
		private static readonly object EventInitializeNavigatorItem = new object();
		private static readonly object EventInitializeNavigatorItemDescription = new object();
		private static readonly object EventAfterNavigatorClosed = new object();
		private static readonly object EventPaneDisplayed = new object();
		private static readonly object EventPaneHidden = new object();

		private bool initializingCollections;
		private bool loadingBaseClassSettings;
		private ArrayList inheritedPaneIds;
		private MemoryStream msDockManager;
		private IAsyncResult checkDragDropInvoke;

		/// <summary>
		/// The two version fields start one apart (int.MinValue + 1 against int.MinValue), so a
		/// first comparison of them finds them unequal.
		/// </summary>
		private int panesCollectionVersion = int.MinValue + 1;
		private int lastCheckedPanesCollectionVersion = int.MinValue;
		private string settingsKey = "";
		private DateTime timeOfPrevBeginInit = DateTime.MinValue;

		#endregion // Private Variables	

		#region Constructor/Destructor

		/// <summary>
		/// Runs once per process, before the first instance is used, and fills
		/// areLayeredWindowsSupported and isXP for every instance.
		/// </summary>
		static UltraDockManager()
		{
			OperatingSystem os = Environment.OSVersion;

			// A non-NT platform, or an NT major version of 4 or lower, turns both features off and
			// returns before OSFeature is queried at all.
			if ( os.Platform != PlatformID.Win32NT || os.Version.Major <= 4 )
			{
				areLayeredWindowsSupported = false;
				isXP = false;
				return;
			}

			// Major 5 minor 0 gives false, major 5 minor 1 gives true, and major 6 or higher gives
			// true regardless of minor version.
			isXP = os.Version.Major > 5 || ( os.Version.Major == 5 && os.Version.Minor >= 1 );

			// Any exception from the feature query is caught and treated as no layered window
			// support, so the static constructor itself does not throw here.
			try
			{
				areLayeredWindowsSupported = OSFeature.Feature.IsPresent( OSFeature.LayeredWindows );
			}
			catch
			{
				areLayeredWindowsSupported = false;
			}
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UltraDockManager"/> class. 
		/// </summary>
		public UltraDockManager()
		{
			// Validation goes through the LicenseProvider attribute on the class; the "as" cast
			// leaves license null if the returned license is not an UltraLicense.
			try
			{
				license = LicenseManager.Validate( typeof(Infragistics.Win.UltraWinDock.UltraDockManager), this ) as UltraLicense;
			}
			catch(FileNotFoundException)
			{
				// Do nothing here.  There are some cases where this error
				// has to be ignored.
			}

			// Because this is a static event, the instance stays reachable from it until the
			// handler is removed.
			Infragistics.Win.Office2007ColorTable.ColorSchemeChanged += this.OnOffice2007ColorSchemeChanged;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UltraDockManager"/> class with the specified container.
		/// </summary>
		/// <param name="container"><see cref="IContainer"/></param>
		public UltraDockManager(IContainer container) : this()
		{
			// The chained this() call has already run license validation and the color scheme
			// subscription by this point; a null container simply skips registration.
			this.container = container;

			if (this.container != null)
				this.container.Add(this);
		}

		/// <summary>
		/// Deserializing constructor
		/// </summary>
		protected UltraDockManager(SerializationInfo info, StreamingContext context)
		{
			// This constructor does not chain to this(), so no license is validated and the
			// instance does not subscribe to ColorSchemeChanged on this path; field initializers
			// still run first.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while (enumerator.MoveNext()) 
			{
				SerializationEntry entry = enumerator.Current;
				// Names with no matching case fall to the default branch, and outside the
				// "UnpinnedTabInfo" prefix they are ignored, so unknown entries do not stop
				// deserialization.
				switch ( entry.Name ) 
				{
					case "Appearances":
						this.appearances = (AppearancesCollection)Utils.DeserializeProperty( entry, typeof(AppearancesCollection), this.appearances);
						break;
					case "AutoHideDelay":
						this.autoHideDelay = (int)Utils.DeserializeProperty( entry, typeof(int), this.autoHideDelay);
						break;
					case "BorderStyleSplitterBars":
						this.borderStyleSplitterBars = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), this.borderStyleSplitterBars);
						break;
					case "BorderStyleUnpinnedTabArea":
						this.borderStyleUnpinnedTabArea = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof(UIElementBorderStyle), this.borderStyleUnpinnedTabArea);
						break;
					case "ControlPanes":
						this.controlPanes = (DockableControlPanesCollection)Utils.DeserializeProperty( entry, typeof(DockableControlPanesCollection), this.controlPanes);
						break;
					case "DefaultGroupSettings":
						this.defaultGroupSettings = (GroupSettings)Utils.DeserializeProperty( entry, typeof(GroupSettings), this.defaultGroupSettings);
						break;
					case "DefaultPaneSettings":
						this.defaultPaneSettings = (PaneSettings)Utils.DeserializeProperty( entry, typeof(PaneSettings), this.defaultPaneSettings);
						break;
					case "DragWindowStyle":
						this.dragWindowStyle = (DragWindowStyle)Utils.DeserializeProperty( entry, typeof(DragWindowStyle), this.dragWindowStyle);
						break;
					case "Cursor":
						// Unlike its neighbours, this entry is written through the Cursor property
						// rather than through a private field.
						this.Cursor = (Cursor)Utils.DeserializeProperty( entry, typeof(Cursor), this.Cursor);
						break;
					case "DockAreas":
						this.dockAreas = (DockAreasCollection)Utils.DeserializeProperty( entry, typeof(DockAreasCollection), this.dockAreas);
						break;
					case "ImageSizeCaption":
						this.imageSizeCaption = (Size)Utils.DeserializeProperty( entry, typeof(Size), this.imageSizeCaption);
						break;
					case "ImageSizeTab":
						this.imageSizeTab = (Size)Utils.DeserializeProperty( entry, typeof(Size), this.imageSizeTab);
						break;
					case "ScaleImages":
						this.scaleImages = (ScaleImage)Utils.DeserializeProperty( entry, typeof(ScaleImage), this.scaleImages);
						break;
					case "ShowCloseButton":
						this.showCloseButton = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showCloseButton);
						break;
				case "ShowFloatingWindows":
						this.showFloatingWindows = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showFloatingWindows);
						break;
					case "ShowMaximizeButton":
						this.showMaximizeButton = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showMaximizeButton);
						break;
					case "ShowMinimizeButton":
						this.showMinimizeButton = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showMinimizeButton);
						break;
					case "ShowPinButton":
						this.showPinButton = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showPinButton);
						break;
					case "ShowToolTips":
						this.showToolTips = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showToolTips);
						break;
					case "SplitterBarAppearance":
						this.splitterBarAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.splitterBarAppearanceHolder);
						break;
					case "UnpinnedTabAreaAppearance":
						this.unpinnedTabAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.unpinnedTabAreaAppearanceHolder);
						break;
					case "SplitterBarWidth":
						this.splitterBarWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.splitterBarWidth);
						break;
					case "UseDefaultContextMenus":
						this.useDefaultContextMenus = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.useDefaultContextMenus);
						break;
					case "ShowUnpinnedTabAreas":
						this.showUnpinnedTabAreas = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.showUnpinnedTabAreas);
						break;
					case "CaptionButtonStyle":
						this.captionButtonStyle = (UIElementButtonStyle)Utils.DeserializeProperty( entry, typeof(UIElementButtonStyle), this.captionButtonStyle);
						break;
					case "HotTracking":
						this.hotTracking = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.hotTracking);
						break;
					case "DragWindowColor":
						this.dragWindowColor = (Color)Utils.DeserializeProperty( entry, typeof(Color), this.dragWindowColor);
						break;
					case "DragWindowOpacity":
						this.dragWindowOpacity = (double)Utils.DeserializeProperty( entry, typeof(double), this.dragWindowOpacity);
						break;
					case "CaptionButtonAlignment":
						this.captionButtonAlignment = (CaptionButtonAlignment)Utils.DeserializeProperty( entry, typeof(CaptionButtonAlignment), this.captionButtonAlignment);
						break;
					case "ShowDisabledButtons":
						this.showDisabledButtons = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showDisabledButtons);
						break;
					case "AnimationEnabled":
						this.animationEnabled = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.animationEnabled);
						break;
					case "AnimationSpeed":
						this.animationSpeed = (AnimationSpeed)Utils.DeserializeProperty( entry, typeof(AnimationSpeed), this.animationSpeed);
						break;
					case "WindowStyle":
						this.windowStyle = (WindowStyle)Utils.DeserializeProperty( entry, typeof(WindowStyle), this.windowStyle);
						break;
					case "CaptionStyle":
						this.captionStyle = (CaptionStyle)Utils.DeserializeProperty( entry, typeof(CaptionStyle), this.captionStyle);
						break;
					case "ImageTransparentColor":
						this.imageTransparentColor = (Color)Utils.DeserializeProperty( entry, typeof(Color), this.imageTransparentColor);
						break;
					case "AllowDrop":
						this.allowDrop = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.allowDrop);
						break;
					// Maps an old boolean entry onto UseOsThemes: true becomes Default and false
					// becomes False. When both "SupportThemes" and "UseOsThemes" are present,
					// whichever is enumerated later wins.
					case "SupportThemes":
						// convert to a DefaultableBoolean
						bool oldValue = (bool)Utils.DeserializeProperty( entry, typeof(bool), true);
						this.UseOsThemes = oldValue == true ? DefaultableBoolean.Default : DefaultableBoolean.False;
						break;
                    case "UseOsThemes":
                        this.UseOsThemes = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.UseOsThemes);
                        break;
					// Maps an old boolean onto the newer mode, with true giving Optimized and
					// false giving Disabled. A later "AlphaBlendMode" entry would overwrite this
					// result.
					case "AlphaBlendEnabled":
						this.AlphaBlendMode = (bool)Utils.DeserializeProperty( entry, typeof(bool), true) ? AlphaBlendMode.Optimized : AlphaBlendMode.Disabled;
						break;
					// Maps an old flag so that true gives DefaultableBoolean.True and false gives
					// Default rather than False. A later "UseFlatMode" entry would overwrite it.
					case "FlatMode":
						this.UseFlatMode = (bool)Utils.DeserializeProperty( entry, typeof(bool), false) ? DefaultableBoolean.True : DefaultableBoolean.Default;
						break;
					case "UseFlatMode":
						this.UseFlatMode = (DefaultableBoolean) Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.UseFlatMode );	
						break;
					case "AlphaBlendMode":
						this.AlphaBlendMode = (AlphaBlendMode) Utils.DeserializeProperty( entry, typeof(AlphaBlendMode), this.AlphaBlendMode );	
						break;
					case "CompressUnpinnedTabs":
						this.compressUnpinnedTabs = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.compressUnpinnedTabs);
						break;
					case "UnpinnedTabStyle":
						this.unpinnedTabStyle = (Infragistics.Win.UltraWinTabs.TabStyle)Utils.DeserializeProperty( entry, typeof(Infragistics.Win.UltraWinTabs.TabStyle), this.unpinnedTabStyle);
						break;
					case "UnpinnedTabHoverAction":
						this.unpinnedTabHoverAction = (UnpinnedTabHoverAction)Utils.DeserializeProperty( entry, typeof(UnpinnedTabHoverAction), this.unpinnedTabHoverAction);
						break;
					case "LayoutStyle":
						this.layoutStyle = (DockAreaLayoutStyle)Utils.DeserializeProperty( entry, typeof(DockAreaLayoutStyle), this.LayoutStyle);
						break;
					case "ShowMenuButton":
						this.showMenuButton = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.showMenuButton);						
						break;
					case "NavigatorSettings":
						this.navigatorSettings = (NavigatorSettings)Utils.DeserializeProperty( entry, typeof(NavigatorSettings), this.navigatorSettings);						
						break;
					case "VerticalCaptionGrabHandleHeight":
						this.verticalCaptionGrabHandleHeight = (int)Utils.DeserializeProperty( entry, typeof(int), this.verticalCaptionGrabHandleHeight);						
						break;
					case "HorizontalCaptionGrabHandleWidth":
						this.horizontalCaptionGrabHandleWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.horizontalCaptionGrabHandleWidth);										
						break;
					case "DragIndicatorStyle":
						this.dragIndicatorStyle = (DragIndicatorStyle)Utils.DeserializeProperty( entry, typeof(DragIndicatorStyle), this.dragIndicatorStyle);						
						break;
					case "HideFloatingPanesWhenDeactivated":
						this.hideFloatingPanesWhenDeactivated = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.hideFloatingPanesWhenDeactivated);
						break;
					default:
						// Since all the possible (4) pane types may be placed
						// in the Unpinned area there is a serialization key 
						// for each possibility
						//
						if ( null != entry.Name &&
							entry.Name.StartsWith( "UnpinnedTabInfo" ) )
						{
							// The "as" cast yields null when the entry does not hold an
							// UnpinnedTabAreaInfo, and such an entry is then skipped.
							UnpinnedTabAreaInfo unpinnedTabAreaInfo = Utils.DeserializeProperty( entry, typeof( UnpinnedTabAreaInfo ), null ) as UnpinnedTabAreaInfo;
							if ( null != unpinnedTabAreaInfo )
							{
								// The array is created only when the first valid unpinned entry
								// arrives, with one slot per side.
								if ( null == this.serializedUnpinnedInfo )
									this.serializedUnpinnedInfo = new UnpinnedTabAreaInfo[ 4 ];

								// The side enum value is cast to int and used as the index, so a
								// second entry for the same side replaces the first. A value
								// outside 0 to 3 would throw IndexOutOfRangeException.
								int side = (int)unpinnedTabAreaInfo.TabAreaSide;
								this.serializedUnpinnedInfo[ side ] = unpinnedTabAreaInfo;
							}
						}
						break;
				}
			}
		}

		#endregion // Constructor/Destructor
		
		#region Base Class Overrides
	
		#region Properties

		#region Public Properties

		#region Appearances

		/// <summary>Accesses the collection of appearances that can be assigned to various elements of the DockManager.</summary>
		/// <value>
		/// <p class="body">Returns the collection of <see cref="Infragistics.Win.Appearance"/> objects that are stored in a collection.
		/// You can access the properties of each <see cref="Infragistics.Win.Appearance"/> define the settings such as foreground color, 
		/// background color, images, and so on.</p>
		/// </value>
		[ LocalizedDescription("LD_UltraDockManager_P_Appearances") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearancesCollection Appearances
		{
			// Creates the collection on first read, passing this instance as the image list
			// provider, and subscribes it to the shared handler. As a result, reading the property
			// never returns null.
			get 
			{
				if ( null == this.appearances )
				{
					this.appearances = new AppearancesCollection((IImageListProvider)this);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}	
				return this.appearances;
			}
			set 
			{
				// The setter does nothing when given the same reference, so re-assigning the
				// current collection raises no property change notification.
				if ( value != this.appearances )
				{
					if ( null != this.appearances )
					{
						// Unhooks the old collection first, so its later changes no longer reach
						// this manager through the shared handler.
						this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					}

					this.appearances = value;

					// Assigning null is allowed; the next read of the property then builds a fresh
					// empty collection.
					if ( null != this.appearances )
					{
						this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.NotifyPropChange( PropertyIds.Appearances );
				}
			}
		}
	
		/// <summary>
		/// Returns a flag indicating whether the Appearances collection property should be persisted
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected	bool ShouldSerializeAppearances()
		{
			// Reads the field rather than the property, so checking for persistence never creates
			// a collection. An existing but empty collection is not persisted.
			return null != this.appearances && this.appearances.Count > 0;
		}
	
		/// <summary>
		/// Resets the Appearances collection to its initial state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAppearances()
		{
			// When the collection was never created, nothing happens and no notification is sent.
			// Otherwise it is unhooked and dropped, and the next read of the property builds a new
			// empty one.
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
				this.NotifyPropChange( PropertyIds.Appearances );
			}
		}

		#endregion // Appearances

		#endregion Public Properties

		#endregion // Properties			
	
		#endregion Base Class Overrides	
    }	
	
	#endregion UltraDockManager
}
