using System;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTabControl
{
	#region UltraTabControlEventId Enumeration
	/// <summary>
	/// Enumeration identifies each event in the <see cref="UltraTabControl"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">Enumeration identifies each event in the <b>UltraTabControl</b>. The enumeration is primarily used by the 
	/// <see cref="UltraTabControl.Events"/> property to get information about the events that the control exposes.</p>
	/// <seealso cref="UltraTabControl.Events"/>
	/// </remarks>
	public enum UltraTabControlEventId
	{	
		///<summary>MouseEnterElement</summary>
		MouseEnterElement = 0,

		///<summary>MouseLeaveElement</summary>
		MouseLeaveElement = 1,

		///<summary>SelectedTabChanging</summary>
		SelectedTabChanging = 2,

		///<summary>SelectedTabChanged</summary>
		SelectedTabChanged = 3,

		///<summary>TabDataInitialized</summary>
		TabDataInitialized = 4,

		///<summary>TabMoving</summary>
		TabMoving = 5,

		///<summary>TabMoved</summary>
		TabMoved = 6,

		///<summary>TabPageResized</summary>
		TabPageResized = 7,

		///<summary>TabScrolling</summary>
		TabScrolling = 8,

		///<summary>TabScrolled</summary>
		TabScrolled = 9,

		///<summary>PerformingAction</summary>
		PerformingAction = 10,

		///<summary>PerformedAction</summary>
		PerformedAction = 11,

		///<summary>ActiveTabChanging</summary>
		ActiveTabChanging = 12,

		///<summary>ActiveTabChanged</summary>
		ActiveTabChanged = 13,

		///<summary>TabClosing</summary>
		TabClosing = 14,

		///<summary>TabClosed</summary>
		TabClosed = 15,

		///<summary>BeforeNewTabButtonClicked</summary>
		BeforeNewTabButtonClicked = 16,

		///<summary>AfterNewTabButtonClicked</summary>
		AfterNewTabButtonClicked = 17,

		/// <summary>
		/// Use for Cached ID calculations - always last item.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never ) ]
		NextEventId = 18
	}
	#endregion // UltraTabControlEventId Enumeration

	#region UltraTabControlEventGroup Enumeration
	/// <summary>
	/// Enumeration identifies UltraTabControl group events.
	/// </summary>
	/// <remarks>
	/// <p class="body">Enumeration identifies UltraTabControl group events.</p>
	/// </remarks>
	public enum UltraTabControlEventGroup
	{	
		///<summary>AllEvents</summary>
		AllEvents = 0,

		///<summary>BeforeEvents</summary>
		BeforeEvents = 1,

		///<summary>AfterEvents</summary>
		AfterEvents = 2
	}
	#endregion // UltraTabControlEventGroup Enumeration

	#region UltraTabControlStyle Enumeration

	/// <summary>
	/// Enumeration of values used to specify tab styles.
	/// </summary>
    public enum UltraTabControlStyle
    {
        /// <summary>
        /// Default
        /// </summary>
        Default = 0,
        

        /// <summary>
        /// PropertyPage
        /// </summary>
        PropertyPage = 1,

        /// <summary>
        /// PropertyPageSelected
        /// </summary>
        PropertyPageSelected = 2,

        /// <summary>
        /// PropertyPageFlat
        /// </summary>
        PropertyPageFlat = 3,

		/// <summary>
		/// PropertyPage2003
		/// </summary>
		PropertyPage2003 = 4,

        /// <summary>
        /// StateButtons
        /// </summary>
        StateButtons = 5,
        
        /// <summary>
        /// VisualStudio
        /// </summary>
        VisualStudio = 6,
        
        /// <summary>
        /// Flat
        /// </summary>
        Flat = 7,
        
		/// <summary>
		/// Wizard
		/// </summary>
		Wizard = 8,

		/// <summary>
		/// Excel
		/// </summary>
		Excel = 9,

		/// <summary>
		/// NotePage
		/// </summary>
		NotePage = 10,

		/// <summary>
		/// NotePageFlat
		/// </summary>
		NotePageFlat = 11,

        /// <summary>
        /// VisualStudio2005
        /// </summary>
        VisualStudio2005 = 12,

        /// <summary>
        /// Office2007Ribbon
        /// </summary>
        Office2007Ribbon = 13,

        /// <summary>
        /// Standard
        /// </summary>
        Standard = 14,

        /// <summary>
        /// Office2013, drawn with the standard tab shape
        /// </summary>
        Office2013 = 15
        
    }

	#endregion // UltraTabControlStyle Enumeration	

	#region PerformingActionEventHandler

	/// <summary>
	/// Represents the method that will handle the PerformingAction event of the <see cref="UltraTabControl"/> object.
	/// </summary>
	public delegate void PerformingActionEventHandler(object sender, PerformingActionEventArgs e);

	#endregion // PerformingActionEventHandler
	
	#region PerformedActionEventHandler

	/// <summary>
	/// Represents the method that will handle the PerformedAction event of the <see cref="UltraTabControl"/> object.
	/// </summary>
	public delegate void PerformedActionEventHandler(object sender, PerformedActionEventArgs e);

	#endregion // PerformedActionEventHandler
	
	#region UltraTabControlAction Enumeration
	/// <summary>
	/// Enumeration of actions performed on the UltraTabControl.
	/// </summary>
	public enum UltraTabControlAction
	{
		/// <summary>
		/// ActivateTabNextPage
		/// </summary>
		ActivateTabNextPage  = 1,

		/// <summary>
		/// ActivateTabPreviousPage
		/// </summary>
		ActivateTabPreviousPage  = 2,

		/// <summary>
		/// ActivateFirstTab
		/// </summary>
		ActivateFirstTab  = 3,

		/// <summary>
		/// ActivateLastTab
		/// </summary>
		ActivateLastTab  = 4,

		/// <summary>
		/// ActivateNextTab
		/// </summary>
		ActivateNextTab = 5,

		/// <summary>
		/// ActivatePreviousTab
		/// </summary>
		ActivatePreviousTab  = 6,

		/// <summary>
		/// ActivateTabNextRow
		/// </summary>
		ActivateTabNextRow  = 7,

		/// <summary>
		/// ActivateTabPreviousRow
		/// </summary>
		ActivateTabPreviousRow  = 8,

		/// <summary>
		/// SelectTabNextPage
		/// </summary>
		SelectTabNextPage = 9,

		/// <summary>
		/// SelectTabPreviousPage
		/// </summary>
		SelectTabPreviousPage = 10,

		/// <summary>
		/// SelectFirstTab
		/// </summary>
		SelectFirstTab = 11,

		/// <summary>
		/// SelectLastTab
		/// </summary>
		SelectLastTab = 12,

		/// <summary>
		/// SelectNextTab
		/// </summary>
		SelectNextTab = 13,

		/// <summary>
		/// SelectPreviousTab
		/// </summary>
		SelectPreviousTab = 14,

		/// <summary>
		/// SelectTabNextRow
		/// </summary>
		SelectTabNextRow = 15,

		/// <summary>
		/// SelectTabPreviousRow
		/// </summary>
		SelectTabPreviousRow = 16,

		/// <summary>
		/// SelectActiveTab
		/// </summary>
		SelectActiveTab = 17,

		/// <summary>
		/// NavigateLeft
		/// </summary>
		NavigateLeft = 18,

		/// <summary>
		/// NavigateRight
		/// </summary>
		NavigateRight = 19,

		/// <summary>
		/// NavigateUp
		/// </summary>
		NavigateUp = 20,

		/// <summary>
		/// NavigateDown
		/// </summary>
		NavigateDown = 21,

		/// <summary>
		/// NavigateToLastTab
		/// </summary>
		NavigateToLastTab = 22,

		/// <summary>
		/// NavigateToFirstTab
		/// </summary>
		NavigateToFirstTab = 23,

		/// <summary>
		/// NavigatePageDown
		/// </summary>
		NavigatePageDown = 24,

		/// <summary>
		/// NavigatePageUp
		/// </summary>
		NavigatePageUp = 25,

		/// <summary>
		/// NavigateNextRow
		/// </summary>
		NavigateNextRow = 26,

		/// <summary>
		/// NavigatePreviousRow
		/// </summary>
		NavigatePreviousRow = 27,

		/// <summary>
		/// NavigateNextTab
		/// </summary>
		NavigateNextTab = 28,

		/// <summary>
		/// NavigatePreviousTab
		/// </summary>
		NavigatePreviousTab = 29,

		/// <summary>
		/// CloseActiveTab
		/// </summary>
		CloseActiveTab = 30
	}
	#endregion // UltraTabControlAction Enumeration
	
	#region ActiveTabChangingEventHandler
	/// <summary>
	/// Represents the method that will handle the ActiveTabChanging event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified when the <b>ActiveTab</b> occurs. Eg: When the ActiveTab in the control is about to change.</p>
	/// </remarks>
	/// 
	public delegate void ActiveTabChangingEventHandler( object sender, ActiveTabChangingEventArgs e );
	#endregion // ActiveTabChangingEventHandler

	#region ActiveTabChangedEventHandler
	/// <summary>
	/// Represents the method that will handle the ActiveTabChanged event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified when the <b>ActiveTab</b> has changed.</p>
	/// </remarks>
	/// 
	public delegate void ActiveTabChangedEventHandler( object sender, ActiveTabChangedEventArgs e );
	#endregion // ActiveTabChangedEventHandler

	#region TabClosingEventHandler
	/// <summary>
	/// Represents the method that will handle the TabClosing event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified just before a <b>Tab</b> is closed.</p>
	/// </remarks>
	/// 
	public delegate void TabClosingEventHandler( object sender, TabClosingEventArgs e );
	#endregion // TabClosingEventHandler

	#region TabClosedEventHandler
	/// <summary>
	/// Represents the method that will handle the TabClosed event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified just after a <b>Tab</b> has been closed.</p>
	/// </remarks>
	/// 
	public delegate void TabClosedEventHandler( object sender, TabClosedEventArgs e );
	#endregion // TabClosedEventHandler	

	#region BeforeNewTabButtonClickedEventHandler
	/// <summary>
	/// Represents the method that will handle the BeforeNewTabButtonClicked event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified just before the new tab button is clicked and prevent it from occuring.</p>
	/// </remarks>
	/// 
	public delegate void BeforeNewTabButtonClickedEventHandler( object sender, CancelEventArgs e );
	#endregion // BeforeNewTabButtonClickedEventHandler

	#region AfterNewTabButtonClickedEventHandler
	/// <summary>
	/// Represents the method that will handle the AfterNewTabButtonClicked event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified after the new tab button has been clicked.</p>
	/// </remarks>
	/// 
	public delegate void AfterNewTabButtonClickedEventHandler( object sender, TabEventArgs e );
	#endregion // AfterNewTabButtonClickedEventHandler

	#region SelectedTabChangingEventHandler
	/// <summary>
	/// Represents the method that will handle the SelectedTabChanging event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified when the <b>SelectedTab</b> occurs. Eg: When the SelectedTab in the control is about to change.</p>
	/// </remarks>
	/// 
	public delegate void SelectedTabChangingEventHandler( object sender, SelectedTabChangingEventArgs e );
	#endregion // SelectedTabChangingEventHandler

	#region SelectedTabChangedEventHandler
	/// <summary>
	/// Represents the method that will handle the SelectedTabChanged event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified when the <b>SelectedTab</b> has changed.</p>
	/// </remarks>
	/// 
	public delegate void SelectedTabChangedEventHandler( object sender, SelectedTabChangedEventArgs e );
	#endregion // SelectedTabChangedEventHandler

	#region TabDataInitializedEventHandler
	/// <summary>
	/// Represents the method that will handle the TabDataInitialized event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified when the TabControl has initialized the data of a Tab from the specified data source.</p>
	/// </remarks>
	public delegate void TabDataInitializedEventHandler( object sender, TabDataInitializedEventArgs e );
	#endregion // TabDataInitializedEventHandler

	#region TabMovingEventHandler
	/// <summary>
	/// Represents the method that will handle the TabMoving event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified when a Tab is about to be moved and prevent the movement from occuring (ie. cancel the operation).</p>
	/// </remarks>
	public delegate void TabMovingEventHandler( object sender, TabMovingEventArgs e );
	#endregion // TabMovingEventHandler

	#region TabMovedEventHandler
	/// <summary>
	/// Represents the method that will handle the TabMoved event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified after a Tab has been moved.</p>
	/// </remarks>
	public delegate void TabMovedEventHandler( object sender, TabMovedEventArgs e );
	#endregion // TabMovedEventHandler

	#region TabPageResizedEventHandler
	/// <summary>
	/// Represents the method that will handle the TabPageResized event of the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">Allows users to be notified after the area of a TabPage has been resized.</p>
	/// </remarks>
	public delegate void TabPageResizedEventHandler( object sender, TabPageResizedEventArgs e );
	#endregion // TabPageResizedEventHandler

	#region UltraTabControlStates Enumeration
	/// <summary>
	/// Enumeration of the states of the UltraTabControl.
	/// </summary>
	[Flags]
	public enum UltraTabControlStates : int
	{
		/// <summary>
		/// Identifies the First Tab
		/// </summary>
		FirstTab = 1,

		/// <summary>
		/// Identifies the Last Tab
		/// </summary>
		LastTab = 2,

		/// <summary>
		/// Identifies the first row.
		/// </summary>
		FirstTabRow = 4,

		/// <summary>
		/// Identifies the last row
		/// </summary>
		LastTabRow = 8,

		/// <summary>
		/// Identifies if the Control has multiple rows
		/// </summary>
		IsMultiRow = 16,

		/// <summary>
		/// Identifies the TabControl (as opposed to a TabStripControl).
		/// </summary>
		TabControl = 32,

		/// <summary>
		/// Identifies that the tabstrip is a TabStrip Control.
		/// </summary>
		TabStripControl = 64,

		/// <summary>
		/// Identifies that the tabstrip is vertical (ie. the tabs are displayed on the left or right, not on top or bottom).
		/// </summary>
		TabOrientationVertiical = 128,

		/// <summary>
		/// Identifies that the tabs are in a displayable area.
		/// </summary>
		TabsDisplayed = 256,

		/// <summary>
		/// The active tab is the selected tab.
		/// </summary>
		ActiveTabIsSelected = 512,

		/// <summary>
		/// Tab can be closed is allowed and there are tabs displayed
		/// </summary>
		ActiveTabCanBeClosed = 1024,

		/// <summary>
		/// Defines the wizard style tabs.
		/// </summary>
		WizardStyle = 2048
	}
	#endregion //UltraTabControlStates Enumeration

	#region UltraTabControlPropertyId Enumeration
	/// <summary>
	/// Enumeration identifies each property in the <see cref="UltraTabControl"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">An enumeration used to identify the properties on an UltraTabControl object.</p>
	/// </remarks>
	/// 
	public enum UltraTabControlPropertyId
	{
		/// <summary>
		/// Identifies the AllowMoving element.
		/// </summary>
		AllowMoving = 1,

		/// <summary>
		/// Identifies the AllowTabMoving element.
		/// </summary>
		AllowTabMoving = 2,

		/// <summary>
		/// Identifies the Appearance element.
		/// </summary>
		Appearance = 3,

		/// <summary>
		/// Identifies the Appearances element.
		/// </summary>
		Appearances = 4,

		/// <summary>
		/// Identifies the DataMember element.
		/// </summary>
		DataMember = 5,

		/// <summary>
		/// Identifies the DataSource element.
		/// </summary>
		DataSource = 6,

		/// <summary>
		/// Identifies the Enabled element.
		/// </summary>
		Enabled = 7,

		/// <summary>
		/// Identifies the ExcludedSharedControls element.
		/// </summary>
		ExcludedSharedControls = 8,

		/// <summary>
		/// Identifies the HotTrack element.
		/// </summary>
		HotTrack = 9,

		/// <summary>
		/// Identifies the HotTrackAppearance element.
		/// </summary>
		HotTrackAppearance = 10,

		/// <summary>
		/// Identifies the Key element.
		/// </summary>
		Key = 11,

		/// <summary>
		/// Identifies the ImageList element.
		/// </summary>
		ImageList = 12,

		/// <summary>
		/// Identifies the ImageSize element.
		/// </summary>
		ImageSize = 13,

		/// <summary>
		/// Identifies the ImageTransparentColor element.
		/// </summary>
		ImageTransparentColor = 14,

		/// <summary>
		/// Identifies the MaxVisibleTabRows element.
		/// </summary>
		MaxVisibleTabRows = 15,

		/// <summary>
		/// Identifies the MultiRowSelectionStyle element.
		/// </summary>
		MultiRowSelectionStyle = 16,

		/// <summary>
		/// Identifies the ScrollTrackExtent element.
		/// </summary>
		ScrollTrackExtent = 17,

		/// <summary>
		/// Identifies the ScrollButtonTypes element.
		/// </summary>
		ScrollButtonTypes = 18,

		/// <summary>
		/// Identifies the SelectedAppearance element.
		/// </summary>
		SelectedAppearance = 19,

		/// <summary>
		/// Identifies the SelectedTabAppearance element.
		/// </summary>
		SelectedTabAppearance = 20,

		/// <summary>
		/// Identifies the SharedControls element.
		/// </summary>
		SharedControls = 21,

		/// <summary>
		/// Identifies the ShowToolTips element.
		/// </summary>
		ShowToolTips = 22,

		/// <summary>
		/// Identifies the Style element.
		/// </summary>
		Style = 23,

		/// <summary>
		/// Identifies the TabKeyMember element.
		/// </summary>
		TabKeyMember = 24,

		/// <summary>
		/// Identifies the TabLayoutStyle element.
		/// </summary>
		TabLayoutStyle = 25,

		/// <summary>
		/// Identifies the TabOrientation element.
		/// </summary>
		TabOrientation = 26,

		/// <summary>
		/// Identifies the TabPadding element.
		/// </summary>
		TabPadding = 27,

		/// <summary>
		/// Identifies the TabPageMargins element.
		/// </summary>
		TabPageMargins = 28,

		/// <summary>
		/// Identifies the Tabs element.
		/// </summary>
		Tabs = 29,

		/// <summary>
		/// Identifies the TabPageSize element.
		/// </summary>
		TabPageSize = 30,

		/// <summary>
		/// Identifies the TabSize element.
		/// </summary>
		TabSize = 31,

		/// <summary>
		/// Identifies the TabTextMember element.
		/// </summary>
		TabTextMember = 32,

		/// <summary>
		/// Identifies the Text element.
		/// </summary>
		Text = 33,


		/// <summary>
		/// Identifies the TextOrientation element.
		/// </summary>
		TextOrientation = 34,

		/// <summary>
		/// Identifies the ToolTipText element.
		/// </summary>
		ToolTipText = 35,

		/// <summary>
		/// Identifies the ToolTipTextMember element.
		/// </summary>
		ToolTipTextMember = 36,

		/// <summary>
		/// Identifies the UseMnemonics element.
		/// </summary>
		UseMnemonics = 37,

		/// <summary>
		/// Identifies the Visible element.
		/// </summary>
		Visible = 38,


		/// <summary>
		/// Identifies the SortDirection element.
		/// </summary>
		SortDirection = 39,


		/// <summary>
		/// Identifies the SortMember element.
		/// </summary>
		SortMember = 40,


		/// <summary>
		/// Identifies the FixedWidth element.
		/// </summary>
		FixedWidth = 41,

		/// <summary>
		/// Identifies the MaxTabWidth element.
		/// </summary>
		MaxTabWidth = 42,


		/// <summary>
		/// Identifies the AutoSelect element.
		/// </summary>
		AutoSelect = 43,


		/// <summary>
		/// Identifies the AutoSelectDelay element.
		/// </summary>
		AutoSelectDelay = 44,

		/// <summary>
		/// Identifies the ScrollButtons element.
		/// </summary>
		ScrollButtons = 45,

		/// <summary>
		/// Identifies the TabsPerRow element.
		/// </summary>
		TabsPerRow = 46,

		/// <summary>
		/// Identifies the InterRowSpacing element.
		/// </summary>
		InterRowSpacing = 47,

		/// <summary>
		/// Identifies the InterTabSpacing element.
		/// </summary>
		InterTabSpacing = 48,

		/// <summary>
		/// Identifies the ScaleImages element.
		/// </summary>
		ScaleImages = 49,

		/// <summary>
		/// Identifies the ScrollButtonStyle element.
		/// </summary>
		ScrollButtonStyle = 50,

		/// <summary>
		/// Identifies the ShowButtonSeparators element.
		/// </summary>
		ShowButtonSeparators = 51,

		/// <summary>
		/// Identifies the TabButtonStyle element.
		/// </summary>
		TabButtonStyle = 52,

		/// <summary>
		/// Identifies the NavigationStyle element.
		/// </summary>
		NavigationStyle = 53,

		/// <summary>
		/// Identifies the ActiveAppearance element.
		/// </summary>
		ActiveAppearance = 54,

		/// <summary>
		/// Identifies the ActiveTabAppearance element.
		/// </summary>
		ActiveTabAppearance = 55,

		/// <summary>
		/// Identifies the ScrollArrowStyle element.
		/// </summary>
		ScrollArrowStyle = 56,

		/// <summary>
		/// Identifies the MinTabWidth element.
		/// </summary>
		MinTabWidth = 57,

		/// <summary>
		/// Identifies the ScrollButtonAppearance element.
		/// </summary>
		ScrollButtonAppearance = 58,

		/// <summary>
		/// Identifies the ScrollTrackAppearance element.
		/// </summary>
		ScrollTrackAppearance = 59,

		/// <summary>
		/// Identifies the TabHeaderAreaAppearance element.
		/// </summary>
		TabHeaderAreaAppearance = 60,

		/// <summary>
		/// Identifies the ClientAreaAppearance element.
		/// </summary>
		ClientAreaAppearance = 61,

		/// <summary>
		/// Identifies the ViewStyle element.
		/// </summary>
		ViewStyle = 62,

		/// <summary>
		/// Identifies the ShowPartialTabs element.
		/// </summary>
		ShowPartialTabs = 63,

		/// <summary>
		/// Identifies the ShowTabListButton element.
		/// </summary>
		ShowTabListButton = 64,

		/// <summary>
		/// Identifies the TabListButtonAppearance element.
		/// </summary>
		TabListButtonAppearance = 65,

		/// <summary>
		/// Identifies the SpaceAfterTabs element.
		/// </summary>
		SpaceAfterTabs = 66,

		/// <summary>
		/// Identifies the SpaceBeforeTabs element.
		/// </summary>
		SpaceBeforeTabs = 67,

		/// <summary>
		/// Identifies the UseHotTracking element.
		/// </summary>
		UseHotTracking = 68,

		/// <summary>
		/// Identifies the AllowTabClosing element.
		/// </summary>
		AllowTabClosing = 69,

		/// <summary>
		/// Identifies the TabCloseButtonAlignment element.
		/// </summary>
		TabCloseButtonAlignment = 70,

		/// <summary>
		/// Identifies the CloseButtonAlignment element.
		/// </summary>
		CloseButtonAlignment = 71,

		/// <summary>
		/// Identifies the CloseButtonLocation element.
		/// </summary>
		CloseButtonLocation = 72,

		/// <summary>
		/// Identifies the AllowClosing element.
		/// </summary>
		AllowClosing = 73,

		/// <summary>
		/// Identifies the CloseButtonVisibility element.
		/// </summary>
		CloseButtonVisibility = 74,

		/// <summary>
		/// Identifies the TabCloseButtonVisibility element.
		/// </summary>
		TabCloseButtonVisibility = 75,


		/// <summary>
		/// Identifies the CloseButtonAppearance element.
		/// </summary>
		CloseButtonAppearance = 76,


		/// <summary>
		/// Identifies the HotTrackCloseButtonAppearance  used when the mouse is over the close button.
		/// </summary>
		HotTrackCloseButtonAppearance  = 77,

		/// <summary>
		/// Identifies the PressedCloseButtonAppearance  used when close button is clicked.
		/// </summary>
		PressedCloseButtonAppearance = 78,
        
		/// <summary>
		/// Identifies the NewTabButtonLocation element.
		/// </summary>
		NewTabButtonLocation = 79,

		/// <summary>
		/// Identifies the NewTabButtonAppearance element.
		/// </summary>
		NewTabButtonAppearance = 80,
        
		/// <summary>
		/// Identifies the PressedNewTabButtonAppearance  used when newTab button is clicked.
		/// </summary>
		PressedNewTabButtonAppearance = 81,

		/// <summary>
		/// Identifies the HotTrackNewTabButtonAppearance  used when the mouse is over the newTab button.
		/// </summary>
		HotTrackNewTabButtonAppearance  = 82,

		/// <summary>
		/// Identifies the NotificationBadgeText element.
		/// </summary>
		NotificationBadgeText = 83,

		/// <summary>
		/// Identifies the NotificationBadgeSettings element.
		/// </summary>
		NotificationBadgeSettings = 84,

		/// <summary>
		/// Identifies the ShowNewTabButtonWithoutTabs element.
		/// </summary>
		ShowNewTabButtonWithoutTabs = 85,

        /// <summary>
        /// Identifies the HotTrackSelectedAppearance element.
        /// </summary>
        HotTrackSelectedAppearance = 86
	}
	#endregion // UltraTabControlPropertyId Enumeration

	#region NavigationStyle Enumeration

	/// <summary>
	/// Navigation Style Enumeration.
	/// </summary>
	public enum NavigationStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		
		/// <summary>
		/// Activate
		/// </summary>
		Activate = 1,

		/// <summary>
		/// AutoSelect
		/// </summary>
		AutoSelect = 2
	}
	#endregion // NavigationStyle Enumeration
		
	#region SortDirection Enumeration

	/// <summary>
	/// Sort Direction Enumeration.
	/// </summary>
	public enum SortDirection
	{
		/// <summary>
		/// Ascending
		/// </summary>
		Ascending = 0,
        
		/// <summary>
		/// Descending
		/// </summary>
		Descending = 2
	}
	#endregion //SortDirection Enumeration

	#region ViewStyle Enumeration

	/// <summary>
	/// ViewStyle Enumeration
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>
		/// Default
		/// </summary>
		Default = 0,
		
		/// <summary>
		/// Office2003
		/// </summary>
		Office2003 = 1,

		/// <summary>
		/// VisualStudio2005
		/// </summary>
		VisualStudio2005 = 2,

		/// <summary>
		/// Standard
		/// </summary>
		Standard = 3,
		
		/// <summary>
		/// Office2007
		/// </summary>
		Office2007 = 4,

		/// <summary>
		/// Office2010, resolved as Office2007 (as the application styling's Office2010 is)
		/// </summary>
		Office2010 = Office2007
	}

	#endregion // ViewStyle Enumeration
}
