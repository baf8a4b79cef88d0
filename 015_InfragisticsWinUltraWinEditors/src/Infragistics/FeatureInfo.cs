/*
 * Holds only compile-time string constants in one internal static class, grouped by release. Each
 * group starts with a Version_ constant holding a label such as "9.2", followed by FeatureName_
 * constants and, in a few groups, SubFeatureName_ constants. There are no methods and no mutable
 * state, so no call order applies. Code in the same assembly refers to the constants directly, and
 * because they are const, their text is compiled into each use site.
 */
namespace Infragistics
{
	/// <summary>
	/// This class is used internally by Infragistics for feature tracking purposes.<br />
	/// </summary>
	internal static class FeatureInfo
	{
        #region Constants

        #region 9.2 
        /// <summary>
        /// Version labels are strings, not numbers, so "9.2" and "10.1" relate only as text. An
        /// ordinal string comparison puts "10.1" before "9.2", because '1' sorts before '9', so any
        /// ordering by release must parse the labels first.
        /// </summary>
        internal const string Version_9_2					= "9.2";


		// 9.2 Features
		internal const string FeatureName_ColumnMovingIndicators             = "ColumnMovingIndicators";
		/// <summary>
		/// Each feature is identified by its exact value. Renaming a constant only affects the code
		/// that references it, but editing a value changes the text every consumer receives under
		/// that name.
		/// </summary>
		internal const string FeatureName_ControlContainerEditor			= "ControlContainerEditor";
		internal const string FeatureName_RowSelectorStateSpecificImages	= "RowSelectorStateSpecificImages";
		internal const string FeatureName_UltraTilePanel					= "UltraTilePanel";
		internal const string FeatureName_UltraTimeLineView					= "UltraTimeLineView";
        internal const string FeatureName_CellActiveAppearance				= "CellActiveAppearance";

		#endregion // 9.2 Constants

		#region 10.1 Constants

		// 10.1
		internal const string Version_10_1							= "10.1";


		// 10.1 Features
		internal const string FeatureName_AutoSuggestFilterMode						= "AutoSuggestFilterMode";
		/// <summary>
		/// This feature is tied to SubFeatureName_UltraGanttView_TaskSettings only through the
		/// constant names. The sub-feature value "TaskSettings" does not itself carry the parent
		/// feature's name.
		/// </summary>
		internal const string FeatureName_UltraGanttView							= "UltraGanttView";
		internal const string FeatureName_UltraSplitter								= "UltraSplitter";
		internal const string FeatureName_ActivityIndicator							= "ActivityIndicator";
		internal const string FeatureName_UltraMessageBox							= "UltraMessageBox";

		// SubFeature Names
		internal const string SubFeatureName_UltraGanttView_TaskSettings			= "TaskSettings";

		#endregion // 10.1 Constants

        #region 10.2 Constants

        /// <summary>
        /// Every group repeats this shape: one version label, then its features. A new release
        /// should add its own region with a new Version_ constant rather than reuse an earlier one.
        /// </summary>
        internal const string Version_10_2 = "10.2";

        // 10.2 Features
        internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
        /// <summary>
        /// The value here is "UltraGridWordWriter", so callers get that exact text under this name.
        /// It is a different string from "WinGridWordWriter", which FeatureName_WinGridWordWriter
        /// in the 11.1 group holds.
        /// </summary>
        internal const string FeatureName_UltraFormManager = "UltraGridWordWriter"; 
        internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
        internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";

        #endregion // 10.2 Constants

        #region 10.3 Constants

        internal const string Version_10_3 = "10.3";

        // 10.3 Features
        internal const string FeatureName_Office2010BackStage  = "Office2010BackStage";
        internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
        internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";

        #endregion // 10.3 Constants

        #region 11.1 Constants

        // 11.1
        internal const string Version_11_1 = "11.1";


        // 11.1 Features
        internal const string FeatureName_IGWord = "IGWord";
        internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";
        /// <summary>
        /// The constant name is spelled "Customizaton", while its value reads
        /// "RibbonCustomization". References must use the name exactly as spelled, and consumers
        /// see only the value.
        /// </summary>
        internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
        internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
        internal const string FeatureName_IGWordDOM = "IGWordDOM";


        #endregion // 11.1 Constants

        #region 11.2 Constants

        // 11.2
        internal const string Version_11_2 = "11.2";

        // 11.2 Featurs
        internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
        /// <summary>
        /// From here on, value formats vary: some contain spaces, as in "WinGrid Asynchronous
        /// Exporting", others are PascalCase or use underscores. Because no shared format exists,
        /// each value must be copied exactly as declared.
        /// </summary>
        internal const string FeatureName_ExcelAdditions = "ExcelAdditions";
        internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";

        // SubFeature Names
        internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

        /// <summary>
        /// These two constants follow the sub-feature but still sit in the 11.2 region. Regions and
        /// ordering inside a class have no effect on compiled constants.
        /// </summary>
        internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
        internal const string FeatureName_IGGrammar = "IGGrammar";

        #endregion // 11.2 Constants

        #region 12.1 Constants

        // 12.1
        internal const string Version_12_1 = "12.1";

        // 12.1 Features
        internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";
        internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
        internal const string FeatureName_ExcelTables = "ExcelTables";
        internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";
        internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
        internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
        internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";

        #endregion

        #region 12.2 Constants

        // 12.2
        internal const string Version_12_2 = "12.2";

        // 12.2 Features
        internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";

        #endregion

        #region 13.1 Constants
        // 13.1
        internal const string Version_13_1 = "13.1";

		// 13.1 Features

		// Touch Support
		internal const string FeatureName_TouchSupport = "Touch Support";
		// Sub Features
		internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		/// <summary>
		/// "Panning" is a bare word. Its link to FeatureName_TouchSupport exists only in the
		/// SubFeatureName_TouchSupport_ prefix of the constant name, not in the value.
		/// </summary>
		internal const string SubFeatureName_TouchSupport_Panning = "Panning";

		internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
        internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";

        /// <summary>
        /// Underscored values such as this one and "DayView_ScrollableAllDayEventArea" are single
        /// tokens. They differ in form from spaced values in the same 13.1 group, such as "Label
        /// AutoEllipsis".
        /// </summary>
        internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";

        internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";

        internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";

        // IDataErrorInfo support in the grid.
        //
        internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";

        internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";

        internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
        #endregion // 13.1 Features

        #region 13.2 Constants

        // 13.2
        internal const string Version_13_2 = "13.2";

        internal const string FeatureName_UltraRadialMenu = "UltraRadialMenu";
        internal const string FeatureName_UltraLiveTileView = "UltraLiveTileView";

        /// <summary>
        /// The value "Office 2013" does not mention the ribbon. It also differs from
        /// FeatureName_Office2013Theming, whose value is "Office2013_Theming", so the two never
        /// compare equal.
        /// </summary>
        internal const string FeatureName_Office2013Ribbon = "Office 2013";

        internal const string FeatureName_WinScrollBar_ScrollTips = "WinScrollBar_ScrollTips";

        internal const string FeatureName_UltraTreePrinting = "Tree Printing";

        internal const string FeatureName_TouchRibbon = "Touch Ribbon";

        internal const string FeatureName_WinGrid_PageBreaksWhenPrinting = "Page Breaks When Printing";

        internal const string FeatureName_ExcelHyperlinks = "ExcelHyperlinks";

        #endregion // 13.2 Constants

        #region 14.1 Constants

        // 14.1
        internal const string Version_14_1 = "14.1";

        // 14.1 Features

        internal const string FeatureName_Editors_SpinButtonAcceleration = "Editors_SpinButtonAcceleration";

        /// <summary>
        /// Short values such as "RightToLeft" carry no product prefix. A consumer that reads only
        /// the text cannot tell which control they belong to.
        /// </summary>
        internal const string FeatureName_RightToLeft = "RightToLeft";

        internal const string FeatureName_UltraPivotGrid = "UltraPivotGrid";

        /// <summary>
        /// This value splits the words with underscores ("Ribbon_Tab_Item_DisplayStyle"), while the
        /// constant name keeps RibbonTabItemDisplayStyle joined.
        /// </summary>
        internal const string FeatureName_RibbonTabItemDisplayStyle = "Ribbon_Tab_Item_DisplayStyle";

        internal const string FeatureName_UltraToolbarsManager_ToolSortingPrecedence = "UltraToolbarsManager_Tool_Sorting_Precedence";

        #endregion //14.1

        #region 14.2 Constants

        // 14.2
        internal const string Version_14_2 = "14.2";

        // 14.2 Features
        internal const string FeatureName_UltraCarousel = "UltraCarousel";

        internal const string FeatureName_FlatDataSource = "FlatDataSource";
        internal const string FeatureName_ExcelProtection = "ExcelProtection";

        #endregion // 14.2 Constants

        #region 15.1 Constants

        // 15.1
        internal const string Version_15_1 = "15.1";

        // 15.1 Features
        internal const string FeatureName_AnimatedGIFSupport = "FeatureName_AnimatedGIFSupport";
        internal const string FeatureName_WordBulletLists = "WordBulletLists";
        /// <summary>
        /// The value "Dock_CloseButtonLocation" is shorter than the constant name, which starts
        /// with UltraDockManager. Code that matches on text must use the value.
        /// </summary>
        internal const string FeatureName_UltraDockManagerCloseButtonLocation = "Dock_CloseButtonLocation";

        #endregion // 15.1 Constants

        #region 15.2 Constants

        // 15.2
        internal const string Version_15_2 = "15.2";

        // 15.2 Features

        internal const string FeatureName_DataValidation = "DataValidation";

        internal const string FeatureName_Office2013Theming = "Office2013_Theming";

        internal const string FeatureName_UltraSpreadsheet = "UltraSpreadsheet";

        internal const string FeatureName_WinGrid_SummaryRowHeight = "WinGrid_SummaryRowHeight";

        /// <summary>
        /// The value "Windows_Location" leaves out the message box prefix that the constant name
        /// carries. The toolbars entry below does the same with "Notifications".
        /// </summary>
        internal const string FeatureName_UltraMessageBox_WindowsLocation = "Windows_Location";

        internal const string FeatureName_OLAP_DataAdapter = "OLAP_DataAdapter";

        internal const string FeatureName_UltraToolbarsManager_Notifications = "Notifications";

        #endregion // 15.2 Constants

        #region 16.1 Constants

        // 16.1
        internal const string Version_16_1 = "16.1";

        // 16.1 Features

        internal const string FeatureName_GridExpandCollapseChildBands = "GridExpandCollapseChildBands";

        internal const string FeatureName_GridCollapsibleColumnGroups = "GridCollapsibleColumnGroups";

        internal const string FeatureName_AutoEditMode = "AutoEditMode";

        #endregion // 16.1 Constants

        #region 16.2 Constants

        // 16.2
        internal const string Version_16_2 = "16.2";

        // 16.2 Features
        internal const string FeatureName_UltraOfficeNavBar = "UltraOfficeNavBar";
        /// <summary>
        /// Values in this group repeat their constant names without the FeatureName_ prefix, for
        /// example "NewUltraColorPicker".
        /// </summary>
        internal const string FeatureName_NewUltraColorPicker = "NewUltraColorPicker";
        internal const string FeatureName_UltraZoomPanel = "UltraZoomPanel";

        #endregion // 16.2 Constants 

        #region 17.1 Constants

        // 17.1
        internal const string Version_17_1 = "17.1";

        // 17.1 Features
        internal const string FeatureName_UltraRadioButton = "UltraRadioButton";
        internal const string FeatureName_SpinningAcrossMaskSections = "SpinningAcrossMaskSections";
        internal const string FeatureName_EraSupportForMasks = "EraSupportForMasks";
        internal const string FeatureName_UltraPeekPopup = "UltraPeekPopup";
        /// <summary>
        /// This closes the 17.1 group. The 17.2 region after it holds a single feature constant
        /// alongside its version label.
        /// </summary>
        internal const string FeatureName_GridEditableHeaders = "GridEditableHeaders";

        #endregion // 17.1 Constants

        #region 17.2 Constants

        // 17.2
        internal const string Version_17_2 = "17.2";

        // 17.2 Features
        internal const string FeatureName_UltraGridHeaderEditors = "UltraGridHeaderEditors";

        #endregion // 17.2 Constants

        #endregion // Constants
}
}
