using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;


using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.Notifications;
using Infragistics.Win.UIAutomation;
using System.Collections.Generic;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Shared.Serialization;
using System.Drawing.Design;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the UltraWinToolbar Ribbon object.
	/// </summary>
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	[Serializable()]
	public partial class Ribbon : SubObjectBase,
        System.Runtime.Serialization.ISerializable,
        System.Runtime.Serialization.IDeserializationCallback,
        IKeyTipContainer,
        INotificationBadgeSettingsOwner,
        IProvideUIAutomation
	{
        #region Private Const Vars

        #region Public Bindable Properties
        /// <summary>
        /// A null caption means the caption falls back to CaptionInactive and then to the container
        /// text.
        /// </summary>
        private const string            DefaultCaption = null;
        private const bool              DefaultVisible = false;
        #endregion //Public Bindable Properties

        #region Internal Bindable Properties
        
        internal const DockedPosition   RibbonDockedPosition = DockedPosition.Top;
        internal const int              GroupPaddingVertical = 1;
        internal const int              GroupPaddingHorizontal = 1;
        internal const int              PreDialogBoxLauncherPadding = 2; // Horizontal
        /// <summary>
        /// -1 is not a defined direction value, so it is used to mark that no direction is set.
        /// </summary>
        internal const RibbonLayoutItemDirection NoDirection = (RibbonLayoutItemDirection)(-1);
    
        #endregion //Internal Bindable Properties
        
        #region Default Value Constants
        private const int OfficeAutoCollapseThresholdVertical                   = 250;
	    private const int OfficeAutoCollapseThresholdHorizontal                 = 300;
        /// <summary>
        /// -1 in a threshold field means unset, and the resolved properties then pick a default. It
        /// is also the lowest value the setters accept.
        /// </summary>
        private const int DefaultAutoCollapseThreshold                          = -1;

        private const bool DefaultReserveMenuBarKeyTips = true;
        private const string DefaultReservedKeyTipToolTipText = null;
        private const string DefaultReservedKeyTipToolTipTitle = null;
        private const TabItemAreaDisplayStyle DefaultTabItemAreaDisplayStyle = TabItemAreaDisplayStyle.Visible;

        /// <summary>
        /// Slots 2 and 3 in the appearances manager hold the caption area appearance and the active
        /// caption area appearance.
        /// </summary>
        private const int CaptionAreaAppearanceIndex = 2;
        private const int CaptionAreaActiveAppearanceIndex = 3;

        /// <summary>
        /// These are the slots in the caption buttons appearances array. The count must stay one
        /// more than the highest index, because the array is created with that length.
        /// </summary>
        internal const int DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX = 0;
        internal const int STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX = 1;
        internal const int MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX = 2;
        internal const int CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT = 3;

        #endregion // Default Value Constants

        #endregion // Private Const Vars
        
        #region Member Variables
	    private string						caption;
	    private string						captionInactive;
	    private bool						visible;
	    private ContextualTabGroupCollection contextualTabGroups;
	    private ApplicationMenu				applicationMenu;
	    private QuickAccessToolbar			quickAccessToolbar;
	    private RibbonGroupSettings			groupSettings;
	    private RibbonTabCollection			tabs;
	    private RibbonTabSettings			tabSettings;
	    private UIElementBorderStyle		groupBorderStyle;
	    private Image						applicationMenuButtonImage;
	    private int                         autoCollapseThresholdVertical = DefaultAutoCollapseThreshold;
	    private int                         autoCollapseThresholdHorizontal = DefaultAutoCollapseThreshold;
	    private string						accessibleDescription = null;
	    private System.Windows.Forms.AccessibleObject accessibleObject;
        private AccessibleObject ribbonCaptionAreaAccessibilityObject;
        private AccessibleObject ribbonCaptionMinimizeButtonAccessibilityObject;
        private AccessibleObject ribbonCaptionMaximizeButtonAccessibilityObject;
        private AccessibleObject ribbonCaptionCloseButtonAccessibilityObject;
        private AccessibleObject ribbonTabItemAreaAccessibilityObject;
        private AccessibleObject ribbonGroupAreaAccessibilityObject;
        private AccessibleObject ribbonTabPagerButtonLeftAccessibilityObject;
        private AccessibleObject ribbonTabPagerButtonRightAccessibilityObject;
        private AccessibleObject ribbonGroupAreaPagerButtonLeftAccessibilityObject;
        private AccessibleObject ribbonGroupAreaPagerButtonRightAccessibilityObject;
	    private bool                        reserveMenuBarKeyTips = DefaultReserveMenuBarKeyTips;
	    private string                      reservedKeyTipToolTipText;
	    private string                      reservedKeyTipToolTipTitle;
	    private NonInheritedRibbonTabs      nonInheritedRibbonTabs;
	    private NonInheritedContextualTabGroups nonInheritedContextualTabGroups;
	    private ApplicationMenu2010         applicationMenu2010;
	    private FileMenuStyle               fileMenuStyle = FileMenuStyle.ApplicationMenu;
	    private string                      fileMenuButtonCaption;
	    private bool                        fileMenuButtonCaptionVisible = true;
        private IRibbonCustomizationProvider ribbonCustomizationProvider;
        private List<string>                nonAutogenerateMergeTabKeys;
        private DefaultableBoolean          allowAutoHide;
        private RibbonDisplayMode           displayMode;
        private RibbonDisplayOptionsMenuAgent ribbonDisplayOptionsMenuAgent;
	    private RibbonAutoHideMenuAgent autoHideMenuAgent;
        internal bool                       bForTA_MinimizeQatInMenu;
        private TabItemAreaDisplayStyle     tabItemAreaDisplayStyle;
        private ToolNotificationBadgeSettings notificationBadgeSettings;
        private MultiMonitorDropDownBehavior multiMonitorDropDownBehavior = MultiMonitorDropDownBehavior.Default;

        /// <summary>
        /// -1 means no container extent has been recorded yet.
        /// </summary>
        private int lastRibbonContainerExtent = -1;
        private SplitMonitorAction pendingDropDownSplitMonitorAction = SplitMonitorAction.None;

        private bool allowMinimizeRibbonDropDown = true;

        private CaptionButtonsAppearances[] captionButtonsAppearancesHolder;
        private Dictionary<SystemButtonId, bool> suppressGlowDictionary;
        private FragmentUIAProviderStub uiaProviderStub;

        #region Private/Internal Members

        private RibbonMetrics           metrics;
        
	    private UltraToolbarsManager    toolbarsManager;
	    private ITabProvider            tabProvider;
	    private TabManager              tabManager;
	    private RibbonTab               selectedTab;
	    private bool                    isSettingSelectingTab;
	    private AppearancesManager      appearances;
	    private bool                    wasHiddenOnLastContainerExtentChange = false;

		private RibbonTabMenuAgent      tabMenuAgent;
        private RibbonTab               designerAddTab;
		private RibbonTabItemToolbar    tabItemToolbar;
		private bool                    suppressTabManagerSelectEvents;
		private bool                    refreshingDockAreaSize;

        /// <summary>
        /// Callback for scrollbar state change in the pager area of the ribbon
        /// </summary>
        private RibbonPagerAreaUIElement.ScrollPositionCallback scrollPositionChangedCallback;

		private RibbonPagerAreaUIElement.ScrollPositionCallback tabItemAreaScrolledCallback;
		private int                     tabItemAreaScrollPos = 0;

        private RibbonItem              itemWithFocus;
        private string lastDockWithinContainerText;

        /// <summary>
        /// Manages the key tips of the ribbon.
        /// </summary>
        private KeyTipManager keyTipManager;

        /// <summary>
        /// Flag to track whether we have tabs that are inherited from a master.
        /// </summary>
        private bool hasInheritedTabs;

        /// <summary>
        /// Flag to track whether we have contextual tab groups that are inherited from a master.
        /// </summary>
        private bool hasInheritedContextualTabGroups;
        #endregion // Private/Internal Members
        #endregion // Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="Ribbon"/> class.
        /// </summary>
		/// <param name="toolbarsManager">The owning toolbars manager</param>
		internal Ribbon( UltraToolbarsManager toolbarsManager )
		{
            this.toolbarsManager = toolbarsManager;
        }
        #endregion // Constructor

        #region Serialization Support

        /// <summary>
        /// Initializes a new instance of the <see cref="Ribbon"/> class.
        /// </summary>
		/// <param name="info">Serialization data</param>
		/// <param name="context">Streaming context</param>
		protected Ribbon( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			// Entries are matched by name and unknown names are skipped. Every field keeps its
			// current value when an entry is missing.
			System.Runtime.Serialization.SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				System.Runtime.Serialization.SerializationEntry e = enumerator.Current;

				switch ( e.Name )
				{
					case "AccessibleDescription":
						this.accessibleDescription = (string)Utils.DeserializeProperty( e, typeof( string ), this.accessibleDescription );
						break;
					case "Appearances":
						this.appearances = (AppearancesManager)Utils.DeserializeProperty( e, typeof ( AppearancesManager ), this.appearances );
						break;
					case "AutoCollapseThresholdHorizontal":
						this.autoCollapseThresholdHorizontal = (int)Utils.DeserializeProperty( e, typeof ( int ), this.autoCollapseThresholdHorizontal );
						break;
					case "AutoCollapseThresholdVertical":
						this.autoCollapseThresholdVertical = (int)Utils.DeserializeProperty( e, typeof ( int ), this.autoCollapseThresholdVertical );
						break;
					case "ApplicationMenu2010":
						this.applicationMenu2010 = (ApplicationMenu2010)Utils.DeserializeProperty( e, typeof( ApplicationMenu2010 ), this.applicationMenu2010 );
						break;
					case "Caption":
						this.caption = (string)Utils.DeserializeProperty( e, typeof ( string ), this.caption );
						break;
					case "CaptionInactive":
						this.captionInactive = (string)Utils.DeserializeProperty( e, typeof ( string ), this.captionInactive );
						break;
					case "ContextualTabGroups":
						this.contextualTabGroups = (ContextualTabGroupCollection)Utils.DeserializeProperty( e, typeof ( ContextualTabGroupCollection ), this.contextualTabGroups );
						break;
					case "ApplicationMenu":
						this.applicationMenu = (ApplicationMenu)Utils.DeserializeProperty( e, typeof( ApplicationMenu ), this.applicationMenu );
						break;
					case "ApplicationMenuButtonImage":
						this.applicationMenuButtonImage = (Image)Utils.DeserializeProperty( e, typeof ( Image ), this.applicationMenuButtonImage );
						break;
					case "GroupBorderStyle":
						this.groupBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( e, typeof ( UIElementBorderStyle ), this.groupBorderStyle );
						break;
					case "GroupSettings":
						this.groupSettings = (RibbonGroupSettings)Utils.DeserializeProperty( e, typeof ( RibbonGroupSettings ), this.groupSettings );
						break;
					case "IsMinimized":
                        // The value falls back to false when the entry cannot be read. A true
                        // value only sets the tabs-only display mode while the display mode is
                        // still Default, so a saved DisplayMode read earlier wins over it.
                        bool isMinimized = (bool)Utils.DeserializeProperty(e, typeof(bool), false);

                        // Convert Minimized settings to TabsOnly settings.
                        //
                        if (isMinimized && this.displayMode == RibbonDisplayMode.Default)
                            this.displayMode = RibbonDisplayMode.TabsOnly;
						break;
					case "QuickAccessToolbar":
						this.quickAccessToolbar = (QuickAccessToolbar)Utils.DeserializeProperty( e, typeof ( QuickAccessToolbar ), this.quickAccessToolbar );
						break;
					case "ReservedKeyTipToolTipText":
						this.reservedKeyTipToolTipText = (string)Utils.DeserializeProperty( e, typeof ( string ), this.reservedKeyTipToolTipText );
						break;
					case "ReservedKeyTipToolTipTitle":
						this.reservedKeyTipToolTipTitle = (string)Utils.DeserializeProperty( e, typeof ( string ), this.reservedKeyTipToolTipTitle );
						break;
					case "ReserveMenuBarKeyTips":
						this.reserveMenuBarKeyTips = (bool)Utils.DeserializeProperty( e, typeof ( bool ), this.reserveMenuBarKeyTips );
						break;
					case "SelectedTab":
						this.selectedTab = (RibbonTab)Utils.DeserializeProperty( e, typeof ( RibbonTab ), this.selectedTab );
						break;
					case "TabItemToolbar":
						this.tabItemToolbar = (RibbonTabItemToolbar)Utils.DeserializeProperty( e, typeof ( RibbonTabItemToolbar ), this.tabItemToolbar );
						break;
					case "Tabs":
						this.tabs = (RibbonTabCollection)Utils.DeserializeProperty( e, typeof ( RibbonTabCollection ), this.tabs );
						break;
					case "TabSettings":
						this.tabSettings = (RibbonTabSettings)Utils.DeserializeProperty( e, typeof ( RibbonTabSettings ), this.tabSettings );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( e, typeof( bool ), this.visible );
						break;
					case "FileMenuStyle":
						this.fileMenuStyle = (FileMenuStyle)Utils.DeserializeProperty( e, typeof ( FileMenuStyle ), this.fileMenuStyle );
                        break;
					case "FileMenuButtonCaption":
						this.fileMenuButtonCaption = (string)Utils.DeserializeProperty( e, typeof ( string ), this.fileMenuButtonCaption );
						break;
					case "FileMenuButtonCaptionVisible":
						this.fileMenuButtonCaptionVisible = (bool)Utils.DeserializeProperty( e, typeof ( bool ), this.fileMenuButtonCaptionVisible );
						break;
					case "NonAutogenerateMergeTabKeys":
						// The binary format stores the keys as a list of strings and the other
						// format stores them as a string array, so the array is wrapped in a new
						// list to keep the field's type.
						if ( UltraToolbarsManager.UsingBinaryFormat )
							this.nonAutogenerateMergeTabKeys = (List<string>)Utils.DeserializeObjectProperty( e );
						else
							this.nonAutogenerateMergeTabKeys = new List<string>( (string[])Utils.DeserializeObjectProperty( e ) );
						break;
					case "AllowAutoHide":
						this.allowAutoHide = (DefaultableBoolean)Utils.DeserializeProperty( e, typeof(DefaultableBoolean), this.allowAutoHide );
						break;
					case "DisplayMode":
						this.displayMode = (RibbonDisplayMode)Utils.DeserializeProperty( e, typeof(RibbonDisplayMode), this.displayMode );
						break;
					case "TabItemAreaDisplayStyle":
						this.tabItemAreaDisplayStyle = (TabItemAreaDisplayStyle)Utils.DeserializeProperty( e, typeof(TabItemAreaDisplayStyle), this.tabItemAreaDisplayStyle );
						break;
                    case "Tag":
                        DeserializeTag(e);
                        break;
					case "NotificationBadgeSettings":
						// This passes null as the fallback, so the field can end up null when the
						// entry cannot be read, and the handler is then hooked up only when it is
						// not null.
						this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty( e, typeof(ToolNotificationBadgeSettings), null );
						// The handler is hooked up here so that changes inside the deserialized
						// badge settings are forwarded like changes to any other sub-object.
						if ( this.notificationBadgeSettings != null )
							this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case "CaptionButtonsAppearances":
						// Each of the three caption button entries fills its own slot of one
						// shared array. Whichever entry comes first creates the array, and slots
						// with no entry stay empty.
						CaptionButtonsAppearances captionButtonsAppearancesHolder = (CaptionButtonsAppearances)Utils.DeserializeProperty( e, typeof(CaptionButtonsAppearances), null );
						if(captionButtonsAppearancesHolder != null)
						{
							// The array is sized to CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT,
							// which is 3. That covers indexes 0 (default), 1 (standard) and 2
							// (maximized MDI child).
							if(this.captionButtonsAppearancesHolder == null)
								this.CreateCaptionButtonsAppearancesHolderArray(CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT);

							this.captionButtonsAppearancesHolder[STANDARD_CAPTIONBUTTONSAPPEARANCES_INDEX] = captionButtonsAppearancesHolder;

						}

						break;
					case "DefaultCaptionButtonsAppearances":
						CaptionButtonsAppearances defaultCaptionButtonsAppearancesHolder = (CaptionButtonsAppearances)Utils.DeserializeProperty( e, typeof(CaptionButtonsAppearances), null );
						if(defaultCaptionButtonsAppearancesHolder != null)
						{
							if(this.captionButtonsAppearancesHolder == null)
								this.CreateCaptionButtonsAppearancesHolderArray(CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT);

							this.captionButtonsAppearancesHolder[DEFAULT_CAPTIONBUTTONSAPPEARANCES_INDEX] = defaultCaptionButtonsAppearancesHolder;

						}

						break;
					case "MaximizedMdiChildFormCaptionButtonsAppearances":
						CaptionButtonsAppearances maximizedMdiChildFormCaptionButtonsAppearancesHolder = (CaptionButtonsAppearances)Utils.DeserializeProperty( e, typeof(CaptionButtonsAppearances), null );
						if(maximizedMdiChildFormCaptionButtonsAppearancesHolder != null)
						{
							if(this.captionButtonsAppearancesHolder == null)
								this.CreateCaptionButtonsAppearancesHolderArray(CAPTIONBUTTONSAPPEARANCES_PROPERTY_COUNT);

							this.captionButtonsAppearancesHolder[MAXIMIZEDMDICHILD_CAPTIONBUTTONSAPPEARANCES_INDEX] = maximizedMdiChildFormCaptionButtonsAppearancesHolder;

						}

						break;
					case "MultiMonitorDropDownBehavior":
						// Use the field here as the field gets initialized to the default value if it
						// doesn't already have a value and we don't want to serialize the default.
						//
						this.multiMonitorDropDownBehavior = (MultiMonitorDropDownBehavior)Utils.DeserializeProperty(e, typeof(MultiMonitorDropDownBehavior), this.multiMonitorDropDownBehavior);
						break;
				}
			}

			// After reading every entry, a saved application menu that was not visible is mapped
			// to no file menu at all, so the menu stays hidden once loaded. This must run after
			// the loop because the entries for the menu and the file menu style can arrive in any
			// order.
			if ( this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu &&
				this.HasApplicationMenu &&
				this.ApplicationMenu.deserializedVisible == false )
                this.fileMenuStyle = FileMenuStyle.None;
		}

        #endregion //Serialization Support

        #region Public & Protected Methods

        #region Accessibility
        /// <summary>
        /// Gets/sets a string that represents the accessibility description of the Ribbon control.
        /// </summary>
        [LocalizedDescription("LD_Ribbon_P_AccessibleDescription")]
        [LocalizedCategory("LC_Accessibility")]
        public string AccessibleDescription
        {
            get
            {
                return this.accessibleDescription;
            }
            set
            {
                if (value != this.accessibleDescription)
                {
                    this.accessibleDescription = value;
                    this.NotifyPropChange(PropertyIds.AccessibleDescription);
                }
            }
        }

        /// <summary>
        /// Returns true if the AccessibleDescription property should be serialized.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeAccessibleDescription()
        {
            // An empty string is treated like null, so it is not serialized.
            return null != this.accessibleDescription &&
                   this.accessibleDescription.Length > 0;
        }

        /// <summary>
        /// Resets the AccessibleDescription property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAccessibleDescription()
        {
            this.AccessibleDescription = null;
        }

        /// <summary>
        /// Contains information about the object and supports interaction with a window frame based (Microsoft Active Accessibility) accessibility aid.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Windows.Forms.AccessibleObject AccessibilityObject
        {
            get
            {
                // When a toolbars manager exists, the instance it creates is returned each time
                // without being cached in the field. Only the fallback RibbonAccessibleObject is
                // cached.
                if (null == this.accessibleObject)
                {
                    if (null != this.ToolbarsManager)
                        return ((UltraToolbarsManager)this.ToolbarsManager).CreateAccessibilityInstance(this);


                    this.accessibleObject = new RibbonAccessibleObject(this).AccessibleObject;
                }

                return this.accessibleObject;
            }
        }

        #endregion Accessibility

        #region AutoCollapseThresholdHorizontal

		/// <summary>
		/// Specifies the threshold in pixels beyond which Ribbon automatically collapses itself.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When the Ribbon is docked to the top and if its <see cref="UltraToolbarsManager.DockWithinContainer"/> property
		/// or its form's parent form is a form, then that specified form's width and height are monitored and if they
		/// go beyond the default thresholds then Ribbon collapses itself so only the tab headers are visible. When user clicks
		/// on a tab header the ribbon area expands itself showing the corresponding ribbon group area, however, once user
		/// clicks on some toolbar tool, or clicks on some area outside the ribbon group area or the ribbon tab area, the area
		/// that was expanded to show the ribbon group area automatically collapses itself again.
		/// </para>
		/// <para class="body">
		/// This property doesn't have any effect on the Ribbon if it is not docked to the Top. If the Ribbon is docked to the Top and
		/// if its <see cref="UltraToolbarsManager.DockWithinContainer"/> property or its parent form's parent is a form, this property
		/// specifies the threshold in pixels beyond which Ribbon automatically collapses itself. Setting this property to -1 causes the
		/// ultratoolbarsmanager to automatically enforce the default threshold on the Ribbon.
		/// </para>
		/// </remarks>
		/// <seealso cref="AutoCollapseThresholdVertical"/>
		/// <seealso cref="AutoCollapseThresholdHorizontalResolved"/>
		/// <seealso cref="UltraToolbarsManager.EnforceOffice2007Resolution"/>
        [LocalizedDescription("LD_Ribbon_P_AutoCollapseThresholdHorizontal")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DefaultAutoCollapseThreshold )]
		public int AutoCollapseThresholdHorizontal
		{
			get
			{
				return autoCollapseThresholdHorizontal;
			}
			set
			{
				if ( value != autoCollapseThresholdHorizontal )
				{
					// -1 is the lowest value allowed and means the default threshold applies.
					// Anything below it, such as -2, throws.
					if ( value < DefaultAutoCollapseThreshold )
						throw new ArgumentOutOfRangeException( SR.GetString( "Ribbon_MinimumThreshold_Exception" ) );

					autoCollapseThresholdHorizontal = value;

					// The collapse state is checked again right after the value changes, so a new
					// threshold takes effect without waiting for the next resize.
					this.VerifyAutoCollapseState();

					this.NotifyPropChange( PropertyIds.AutoCollapseThresholdHorizontal );
				}
			}
		}

		/// <summary>
		/// Specifies resolved value for the <see cref="AutoCollapseThresholdHorizontal"/> property. Ribbon checks the container's extent
		/// against this threshold value to see if it should automatically collapse itself to show only the tab headers or expand itself
		/// to show the ribbon group area also.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If EnforceOffice2007Resolution is true and the UltraToolbarsManager is hosted in a form, this value resolves to
		/// the office default of 300px. Otherwise it is equal to the <see cref="AutoCollapseThresholdHorizontal"/> value if that
		/// has been set. If it has not been set and the UltraToolbarsManager's <see cref="UltraToolbarsManager.DockWithinContainer"/>
		/// property is set to a Form, this value also resolves to the office default; otherwise it is 0.
		/// </para>
		/// </remarks>
		/// <seealso cref="AutoCollapseThresholdHorizontal"/>
		/// <seealso cref="AutoCollapseThresholdVerticalResolved"/>
		/// <seealso cref="UltraToolbarsManager.EnforceOffice2007Resolution"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AutoCollapseThresholdHorizontalResolved
		{
			get
			{
				// The office default of 300 px applies when the dock-within container is a Form
				// and the Office 2007 resolution is enforced. Otherwise a value that was set is
				// used, then 300 px for a Form, and 0 when there is no Form. For example, an unset
				// value (-1) with a non-Form container resolves to 0.
				bool isForm = toolbarsManager != null && ( toolbarsManager.DockWithinContainer as Form != null );
				bool officeDefault = isForm && toolbarsManager.EnforceOffice2007Resolution;

				return officeDefault ? OfficeAutoCollapseThresholdHorizontal :
						(autoCollapseThresholdHorizontal != DefaultAutoCollapseThreshold ? autoCollapseThresholdHorizontal : 
							( isForm ? OfficeAutoCollapseThresholdHorizontal : 0 ) );
			}
		}

        #endregion //AutoCollapseThresholdHorizontal

        #region AutoCollapseThresholdVertical

		/// <summary>
		/// Specifies the threshold in pixels beyond which Ribbon automatically collapses itself.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// When the Ribbon is docked to the top and if its <see cref="UltraToolbarsManager.DockWithinContainer"/> property
		/// or its form's parent form is a form, then that specified form's width and height are monitored and if they
		/// go beyond the default thresholds then Ribbon collapses itself so only the tab headers are visible. When user clicks
		/// on a tab header the ribbon area expands itself showing the corresponding ribbon group area, however, once user
		/// clicks on some toolbar tool, or clicks on some area outside the ribbon group area or the ribbon tab area, the area
		/// that was expanded to show the ribbon group area automatically collapses itself again.
		/// </para>
		/// <para class="body">
		/// This property doesn't have any effect on the Ribbon if it is not docked to the Top. If the Ribbon is docked to the Top and
		/// if its <see cref="UltraToolbarsManager.DockWithinContainer"/> property or its parent <see cref="System.Windows.Forms.Form"/>'s parent is a <see cref="System.Windows.Forms.Form"/>, this property
		/// specifies the threshold in pixels beyond which Ribbon automatically collapses itself. Setting this property to -1 causes the
		/// ultratoolbarsmanager to automatically enforce the default threshold on the Ribbon.
		/// </para>
		/// </remarks>
		/// <seealso cref="AutoCollapseThresholdHorizontal"/>
		/// <seealso cref="AutoCollapseThresholdVerticalResolved"/>
		/// <seealso cref="UltraToolbarsManager.EnforceOffice2007Resolution"/>
        [LocalizedDescription("LD_Ribbon_P_AutoCollapseThresholdVertical")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( DefaultAutoCollapseThreshold )]
		public int AutoCollapseThresholdVertical
		{
			get
			{
				return autoCollapseThresholdVertical;
			}
			set
			{
				if ( value != autoCollapseThresholdVertical )
				{
					if ( value < DefaultAutoCollapseThreshold )
						throw new ArgumentOutOfRangeException( SR.GetString( "Ribbon_MinimumThreshold_Exception" ) );
					else if (  value != OfficeAutoCollapseThresholdVertical && 
						DefaultAutoCollapseThreshold != value && 
						null != this.toolbarsManager && this.toolbarsManager.EnforceOffice2007Resolution )
						throw new InvalidOperationException( SR.GetString( "CannotChangeAutoThresholdWhenCompatibilityIsEnabled" ) );

					autoCollapseThresholdVertical = value;

					this.VerifyAutoCollapseState();

					this.NotifyPropChange( PropertyIds.AutoCollapseThresholdVertical );
				}
			}
		}

		/// <summary>
		/// Specifies resolved value for the <see cref="AutoCollapseThresholdVertical"/> property. Ribbon checks the container's extent
		/// against this threshold value to see if it should automatically collapse itself to show only the tab headers or expand itself
		/// to show the ribbon group area also.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If EnforceOffice2007Resolution is true and the UltraToolbarsManager is hosted in a form, this value resolves to
		/// the office default of 250px. Otherwise it is equal to the <see cref="AutoCollapseThresholdVertical"/> value if that
		/// has been set. If it has not been set and the UltraToolbarsManager's <see cref="UltraToolbarsManager.DockWithinContainer"/>
		/// property is set to a Form, this value also resolves to the office default; otherwise it is 0.
		/// </para>
		/// </remarks>
		/// <seealso cref="AutoCollapseThresholdVertical"/>
		/// <seealso cref="AutoCollapseThresholdHorizontalResolved"/>
		/// <seealso cref="UltraToolbarsManager.EnforceOffice2007Resolution"/>
        [Browsable( false )]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int AutoCollapseThresholdVerticalResolved
		{
			get
			{
								// The vertical value is resolved the same way with the 250 px
								// default. For example, a value of 400 on a Form without
								// enforcement resolves to 400, and with enforcement it resolves to
								// 250.
								bool isForm		= toolbarsManager != null && ( toolbarsManager.DockWithinContainer as Form != null );
								bool officeDefault = isForm && toolbarsManager.EnforceOffice2007Resolution;
				
				return officeDefault ? OfficeAutoCollapseThresholdVertical :
						(autoCollapseThresholdVertical != DefaultAutoCollapseThreshold ? autoCollapseThresholdVertical :
							(isForm ? OfficeAutoCollapseThresholdVertical : 0 ));
			}
		}

        #endregion //AutoCollapseThresholdVertical

        #region Caption

        /// <summary>
        /// Gets or sets the value of the Caption.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The Caption appears on the caption row of the Ribbon if the ribbon caption row is visible.
        /// </para>
        /// <para class="body">
        /// If this property is null then the <see cref="CaptionInactive"/> value is used.
        /// If that is null as well, the caption of the dock within container is used.
        /// </para>
        /// </remarks>
        /// <seealso cref="CaptionInactive"/>
        /// <seealso cref="Visible"/>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Ribbon_P_Caption")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue( DefaultCaption )]
        public string Caption
        {
            get
            {
                return this.caption;
            }
            set
            {

                if (value != this.caption)
                {
                    this.caption = value;

                    // The caption metrics are marked dirty so the parsed caption text is rebuilt
                    // before the next layout.
                    this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);

                    this.NotifyPropChange(PropertyIds.Caption);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value of the CaptionInactive
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// If this property is null then the <see cref="Caption"/> value is used.
        /// </para>
        /// <para class="body">
        /// If Caption is null as well, the caption of the dock within container is used.
        /// </para>
        /// </remarks>
        /// <seealso cref="Caption"/>
        /// <seealso cref="Visible"/>
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [LocalizedDescription("LD_Ribbon_P_CaptionInactive")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue( DefaultCaption )]
        public string CaptionInactive
        {
            get
            {
                return this.captionInactive;
            }

            set
            {
                if (value != this.captionInactive)
                {
                    this.captionInactive = value;

                    this.Metrics.Dirty(RibbonMetricsFlags.RibbonCaptionChanged);

                    this.NotifyPropChange(PropertyIds.CaptionInactive);
                }
            }
        }

        internal string CaptionActiveResolved
        {
            get
            {
                // The active caption prefers Caption, then CaptionInactive, then the container
                // text. Only null falls through; an empty string is used as it is.
                string tmpCaption = this.caption;

                if (null == tmpCaption)
                    tmpCaption = this.captionInactive;

                if (null == tmpCaption)
                    tmpCaption = this.DockWithinContainerCaption;

                return tmpCaption;
            }
        }

        internal string CaptionInactiveResolved
        {
            get
            {
                // The inactive caption uses the same chain with Caption and CaptionInactive
                // swapped.
                string tmpCaption = this.captionInactive;

                if (null == tmpCaption)
                    tmpCaption = this.caption;

                if (null == tmpCaption)
                    tmpCaption = this.DockWithinContainerCaption;

                return tmpCaption;
            }
        }

        internal string DockWithinContainerCaption
        {
            get
            {
                // This returns the empty string when there is no manager or container, or when
                // neither branch applies, such as a non-rounded form at run time.
                string dockWithinText = string.Empty;

                if ((null != this.toolbarsManager) && (this.toolbarsManager.DockWithinContainer != null))
                {
                    Form dockWithinForm = this.toolbarsManager.DockWithinContainer as Form;

                    // At design time the Text value is read through TypeDescriptor, because the
                    // designer can shadow Text and the shadowed value reflects the form's style. A
                    // rounded MDI child is left out of this.
                    if (this.toolbarsManager.IsDesignMode && dockWithinForm != null && this.toolbarsManager.FormDisplayStyle != FormDisplayStyle.RoundedMdiChild)
                    {
                        // Use the runtime text in the design mode so that the style of the form
                        // is reflected.
                        PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this.toolbarsManager.DockWithinContainer);

                        PropertyDescriptor propCaption = props["Text"];

                        if (null != propCaption)
                            dockWithinText = propCaption.GetValue(this.toolbarsManager.DockWithinContainer) as string;
                    }
                    else if (this.toolbarsManager.IsFormRounded && dockWithinForm != null)
                    {
                        // A maximized MDI child shows no caption text here, so its text does not
                        // repeat in the ribbon caption.
                        if (!dockWithinForm.IsMdiChild || dockWithinForm.WindowState != FormWindowState.Maximized)
                            dockWithinText = this.toolbarsManager.DockWithinContainer.Text;
                    }
                }

                // Every read caches the text it returned, including the empty string.
                this.lastDockWithinContainerText = dockWithinText;
                return dockWithinText;
            }
        }

        internal FormattedLinkLabel.ParsedFormattedTextValue CurrentCaptionValue
        {
            get
            {
                // The parsed inactive caption is used whenever the caption is not drawn as active.
                if (false == this.DrawCaptionAsActive)
                    return this.Metrics.ParsedRibbonCaptionInactive;

                return this.Metrics.ParsedRibbonCaption;
            }
        }

        #endregion //Caption

        #region CaptionAreaAppearance

        /// <summary>
        /// Returns/sets the appearance used to determine how the caption row will be rendered
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_Ribbon_P_CaptionAreaAppearance")]
        public AppearanceBase CaptionAreaAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance(CaptionAreaAppearanceIndex);
            }

            set
            {
                this.AppearanceManager.SetAppearance(CaptionAreaAppearanceIndex, value);
            }
        }

        /// <summary>
        /// Indicates whether there is an appearance defined or not.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCaptionAreaAppearance
        {
            get
            {
                return AppearanceManager.HasAppearance(CaptionAreaAppearanceIndex);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CaptionAreaAppearance"/> property should be serialized 
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeCaptionAreaAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance(CaptionAreaAppearanceIndex);
        }

        /// <summary>
        /// Resets the <see cref="CaptionAreaAppearance"/> property.
        /// </summary>
        public void ResetCaptionAreaAppearance()
        {
            AppearanceManager.ResetAppearance(CaptionAreaAppearanceIndex);
        }

        #endregion //CaptionAreaAppearance

        #region CaptionAreaActiveAppearance

		/// <summary>
		/// Specifies the appearance of the caption area when Ribbon is active. Note that the Caption are appearance will be used if this property is not set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Ribbon_P_CaptionAreaActiveAppearance")]
        public AppearanceBase CaptionAreaActiveAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance( CaptionAreaActiveAppearanceIndex );
            }

            set
            {
                this.AppearanceManager.SetAppearance( CaptionAreaActiveAppearanceIndex, value );
            }
        }

        /// <summary>
        /// Indicates whether there is an appearance defined or not.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasCaptionAreaActiveAppearance
        {
            get
            {
                return this.AppearanceManager.HasAppearance( CaptionAreaActiveAppearanceIndex );
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CaptionAreaActiveAppearance"/> property should be serialized 
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeCaptionAreaActiveAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance( CaptionAreaActiveAppearanceIndex );
        }

        /// <summary>
        /// Resets the <see cref="CaptionAreaActiveAppearance"/> property.
        /// </summary>
        public void ResetCaptionAreaActiveAppearance()
        {
            this.AppearanceManager.ResetAppearance( CaptionAreaActiveAppearanceIndex );
        }

        #endregion //CaptionAreaActiveAppearance

        #region ContextualTabGroups

		/// <summary>
		/// Collection of ContextualTabGroup objects.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// You can add ContextualTabGroup objects to this collection to create ContextualTabGroup that will be available at run-time.
		/// </para>
		/// </remarks>
		/// <seealso cref="ContextualTabGroup.Tabs"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Ribbon_P_ContextualTabGroups")]
		[LocalizedCategory("LC_Appearance")]
		public ContextualTabGroupCollection ContextualTabGroups
		{
			get
			{
				// The collection is created on first access and hooked up so that changes inside
				// it are forwarded.
				if (null == this.contextualTabGroups )
				{
					this.contextualTabGroups = new ContextualTabGroupCollection( this );
					this.contextualTabGroups.SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;
				}

				return this.contextualTabGroups;
			}

		}
		#endregion //ContextualTabGroups

		/// <summary>
		/// Returns true if the property should be serialized or not
		/// </summary>
		/// <returns></returns>
        public bool ShouldSerializeContextualTabGroups()
		{
			// The check reads the field and not the property, so asking whether to serialize does
			// not create an empty collection.
			return this.contextualTabGroups != null && this.contextualTabGroups.Count > 0;
		}

		/// <summary>
		/// Resets the <see cref="ContextualTabGroups"/> collection.
		/// </summary>
		public void ResetContextualTabGroups()
		{
			// At design time, when there are inherited groups, only the groups that are not
			// inherited are removed. The loop runs backward so that RemoveAt does not shift the
			// indexes still to be visited.
			if ( this.IsDesignMode &&
				this.hasInheritedContextualTabGroups )
			{
				for ( int i = this.contextualTabGroups.Count - 1; i >= 0 ; i-- )
				{
					if ( !this.contextualTabGroups[i].Inherited )
						this.contextualTabGroups.RemoveAt( i );
				}
			}
			else if ( null != this.contextualTabGroups )
			{
				this.contextualTabGroups.Clear( );
			}
		}

		/// <summary>
		/// Returns the ApplicationMenu object
		/// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("LD_Ribbon_P_ApplicationMenu")]
		[LocalizedCategory("LC_Behavior")]
		public ApplicationMenu ApplicationMenu
		{
			get
			{
				// The menu is created on first access. HasApplicationMenu reports whether that has
				// happened without creating it.
				if ( null == this.applicationMenu )
				{
					this.applicationMenu = new ApplicationMenu( this );
					this.applicationMenu.SubObjectPropChanged +=	this.SubObjectPropChangeHandler;
				}

				return this.applicationMenu;
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized
		/// </summary>
		/// <returns></returns>
        public bool ShouldSerializeApplicationMenu()
		{
            // The check goes through HasApplicationMenu so it never creates the menu.
            return this.HasApplicationMenu && this.applicationMenu.ShouldSerialize();
        }

		/// <summary>
		/// Resets the Application Menu
		/// </summary>
		public void ResetApplicationMenu()
		{
			// Reset does nothing when the menu was never created.
			if (this.HasApplicationMenu)
				this.ApplicationMenu.Reset();
		}

        internal bool HasApplicationMenu
        {
            get
            {
                return null != this.applicationMenu;
            }
        }

        /// <summary>
        /// Gets or sets the image to use for the Ribbon's Application Menu button.
        /// </summary>
        [DefaultValue(null)]
        [LocalizedDescription("LD_Ribbon_P_ApplicationMenuButtonImage")]
        [LocalizedCategory("LC_Appearance")]
        [Editor(typeof(Infragistics.Win.Design.ImageEditorEx), typeof(UITypeEditor))]
        public Image ApplicationMenuButtonImage
        {
            get
            {
                return this.applicationMenuButtonImage;
            }

            set
            {
                if (value != this.applicationMenuButtonImage)
                {
                    this.applicationMenuButtonImage = value;

                    // The cached width of the menu button depends on this image, so it is cleared
                    // to force it to be measured again.
                    if (null != this.Metrics)
                        this.Metrics.ResetCachedScenicApplicationMenuButtonWidth();

                    this.NotifyPropChange(PropertyIds.ApplicationMenuButtonImage);
                }
            }
        }
        #endregion // Public & Protected Methods
    }
}
