/*
 * Defines a catalog of release version labels and the feature names that come under each, all as
 * compile-time string constants. The constants are laid out in blocks. Each block opens with a
 * Version_ constant holding a "major.minor" label, followed by the FeatureName_ and
 * SubFeatureName_ constants placed under it, running in ascending order from 9.2 to 17.2. The
 * class holds no state and has no methods, so code elsewhere reads the constants directly. Because
 * they are const, each value is substituted into the using code when that code is compiled.
 */
using System;
using Infragistics.Shared;

namespace Infragistics
{
	/// <summary>
	/// Being static, the class cannot be instantiated; being internal, its constants are reachable
	/// only from inside the assembly, and every member is a const string.
	/// </summary>
	internal static class FeatureInfo
	{
		#region Feature Availability Constants

		// For each feature that Infragistics wants to track, create a pair of constants here.
		// One will hold the .Net version, the other holds the name of the feature.

		#region Infragistics Internal
	
		#region Feature Name and Version Pairs

		internal const string Version_9_2 = "9.2";
		/// <summary>
		/// Only the string value reaches code that uses these constants, so a constant can be
		/// renamed without changing what callers see, while editing a value changes it at every
		/// use.
		/// </summary>
		internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
		internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";
		internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
		internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
		internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
		internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

		/// <summary>
		/// Version values are plain text, not numbers: compared as strings, "10.1" sorts before
		/// "9.2" because '1' precedes '9', so treat them as labels rather than ordered versions.
		/// </summary>
		internal const string Version_10_1 = "10.1";
        internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
        internal const string FeatureName_UltraGanttView = "UltraGanttView";
        internal const string FeatureName_UltraSplitter = "UltraSplitter";
		internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
		internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
		/// <summary>
		/// This sub-feature value holds only its own text, "TaskSettings"; its link to
		/// UltraGanttView is shown solely by the constant's name prefix, not by anything in the
		/// value.
		/// </summary>
		internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

		internal const string Version_10_2 = "10.2";
        /// <summary>
        /// The value repeats the parent feature name followed by an underscore, so the parent is
        /// visible in the string itself, unlike the sub-feature constant in the 10.1 block.
        /// </summary>
        internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";                                 
        internal const string FeatureName_UltraFormManager = "UltraGridWordWriter";
        internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";
		
		internal const string Version_10_3 = "10.3";
		internal const string FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";
		
		internal const string Version_11_1 = "11.1";
		internal const string FeatureName_IGWord = "IGWord";
		internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";
		internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
        internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		
        internal const string FeatureName_IGWordDOM = "IGWordDOM";
		internal const string Version_11_2 = "11.2";
		/// <summary>
		/// Value formats differ across the catalog: single words, underscore-joined words, and
		/// phrases with spaces as here; every character, including spaces and letter case, is part
		/// of the value.
		/// </summary>
		internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		internal const string FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		internal const string FeatureName_IGGrammar = "IGGrammar";
		/// <summary>
		/// Unlike TaskSettings in the 10.1 block, this sub-feature value repeats its parent's full
		/// text, "GanttView Custom Columns", and appends "Sorting".
		/// </summary>
		internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

		internal const string Version_12_1 = "12.1";
		internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		internal const string FeatureName_ExcelTables = "ExcelTables";
		internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
		
		internal const string Version_12_2 = "12.2";
		/// <summary>
		/// The 12.2 block holds a single feature; a block may contain any number of features, and
		/// its position under a Version_ constant is the only grouping.
		/// </summary>
		internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";

		internal const string Version_13_1 = "13.1";
		internal const string FeatureName_TouchSupport = "Touch Support";
		/// <summary>
		/// Both TouchSupport sub-feature values, "Touch Friendly Metrics" and "Panning", omit the
		/// parent's text, so they match the TaskSettings convention, not the GanttView sorting one.
		/// </summary>
		internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		internal const string SubFeatureName_TouchSupport_Panning = "Panning";
		internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
		internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		
		internal const string Version_13_2 = "13.2";
		internal const string FeatureName_UltraRadialMenu = "UltraRadialMenu";
		internal const string FeatureName_UltraLiveTileView = "UltraLiveTileView";
		/// <summary>
		/// The value "Office 2013" is shorter than the constant name and contains a space; code
		/// using the constant gets this text, not the name.
		/// </summary>
		internal const string FeatureName_Office2013Ribbon = "Office 2013";
		internal const string FeatureName_WinScrollBar_ScrollTips = "WinScrollBar_ScrollTips";
		internal const string FeatureName_UltraTreePrinting = "Tree Printing";
		internal const string FeatureName_TouchRibbon = "Touch Ribbon";
		internal const string FeatureName_WinGrid_PageBreaksWhenPrinting = "Page Breaks When Printing";
		internal const string FeatureName_ExcelHyperlinks = "ExcelHyperlinks";

		internal const string Version_14_1 = "14.1";
		internal const string FeatureName_Editors_SpinButtonAcceleration = "Editors_SpinButtonAcceleration";
		internal const string FeatureName_RightToLeft = "RightToLeft";
		internal const string FeatureName_UltraPivotGrid = "UltraPivotGrid";
		internal const string FeatureName_RibbonTabItemDisplayStyle = "Ribbon_Tab_Item_DisplayStyle";
		internal const string FeatureName_UltraToolbarsManager_ToolSortingPrecedence = "UltraToolbarsManager_Tool_Sorting_Precedence";

		internal const string Version_14_2 = "14.2";
		internal const string FeatureName_UltraCarousel = "UltraCarousel";
		internal const string FeatureName_FlatDataSource = "FlatDataSource";
		internal const string FeatureName_ExcelProtection = "ExcelProtection";

		internal const string Version_15_1 = "15.1";
		/// <summary>
		/// Here the value carries the same FeatureName_ prefix as the constant name, so the prefix
		/// is part of the string callers receive.
		/// </summary>
		internal const string FeatureName_AnimatedGIFSupport = "FeatureName_AnimatedGIFSupport";
		internal const string FeatureName_WordBulletLists = "WordBulletLists";
		internal const string FeatureName_UltraDockManagerCloseButtonLocation = "Dock_CloseButtonLocation";

		internal const string Version_15_2 = "15.2";
		internal const string FeatureName_DataValidation = "DataValidation";
		internal const string FeatureName_Office2013Theming = "Office2013_Theming";
		internal const string FeatureName_UltraSpreadsheet = "UltraSpreadsheet";
		internal const string FeatureName_WinGrid_SummaryRowHeight = "WinGrid_SummaryRowHeight";
		/// <summary>
		/// Short values such as "Windows_Location" and "Notifications" do not name the component
		/// they belong to; only the constant names tie them to UltraMessageBox and
		/// UltraToolbarsManager.
		/// </summary>
		internal const string FeatureName_UltraMessageBox_WindowsLocation = "Windows_Location";
		internal const string FeatureName_OLAP_DataAdapter = "OLAP_DataAdapter";
		internal const string FeatureName_UltraToolbarsManager_Notifications = "Notifications";

		internal const string Version_16_1 = "16.1";
		internal const string FeatureName_GridExpandCollapseChildBands = "GridExpandCollapseChildBands";
		internal const string FeatureName_GridCollapsibleColumnGroups = "GridCollapsibleColumnGroups";
		internal const string FeatureName_AutoEditMode = "AutoEditMode";

		internal const string Version_16_2 = "16.2";
		internal const string FeatureName_UltraOfficeNavBar = "UltraOfficeNavBar";
		internal const string FeatureName_NewUltraColorPicker = "NewUltraColorPicker";
		internal const string FeatureName_UltraZoomPanel = "UltraZoomPanel";

		internal const string Version_17_1 = "17.1";
		internal const string FeatureName_UltraRadioButton = "UltraRadioButton";
		internal const string FeatureName_SpinningAcrossMaskSections = "SpinningAcrossMaskSections";
		internal const string FeatureName_EraSupportForMasks = "EraSupportForMasks";
		internal const string FeatureName_UltraPeekPopup = "UltraPeekPopup";
		internal const string FeatureName_GridEditableHeaders = "GridEditableHeaders";

		internal const string Version_17_2 = "17.2";
		/// <summary>
		/// The 17.2 block is the last and holds one feature; new releases follow the existing
		/// pattern by appending a Version_ constant after this one and placing their features
		/// beneath it.
		/// </summary>
		internal const string FeatureName_UltraGridHeaderEditors = "UltraGridHeaderEditors";

		#endregion //Feature Name and Version Pairs
	
		#endregion // Infragistics Internal
		#endregion // Feature Availability Constants
	}
}
