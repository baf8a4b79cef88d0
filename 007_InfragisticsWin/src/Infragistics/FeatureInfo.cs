/*
 * String constants naming product versions and features: each Version_ constant is followed by the
 * FeatureName_ and SubFeatureName_ constants declared after it, up to the next Version_. As
 * internal const strings, their values are copied into every use site in the assembly at compile
 * time and can serve as switch labels and attribute arguments. Callers receive the string values,
 * not the identifiers. Their spelling varies between plain words, spaces and underscores, so any
 * comparison against them depends on the exact text.
 */
namespace Infragistics
{
	internal static class FeatureInfo
	{
		/// <summary>
		/// Version label heading the first group, six feature names down to CellActiveAppearance.
		/// </summary>
		internal const string Version_9_2 = "9.2";

		internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";

		internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";

		internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";

		internal const string FeatureName_UltraTilePanel = "UltraTilePanel";

		internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";

		internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

		/// <summary>
		/// Heads five feature names and one GanttView sub-feature, down to TaskSettings.
		/// </summary>
		internal const string Version_10_1 = "10.1";

		internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";

		internal const string FeatureName_UltraGanttView = "UltraGanttView";

		internal const string FeatureName_UltraSplitter = "UltraSplitter";

		internal const string FeatureName_ActivityIndicator = "ActivityIndicator";

		internal const string FeatureName_UltraMessageBox = "UltraMessageBox";

		/// <summary>
		/// The value is a bare "TaskSettings"; the link to UltraGanttView exists only in the
		/// identifier.
		/// </summary>
		internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

		/// <summary>
		/// Heads four feature names, from the GanttView working-hour mode to TimeSpanEditor.
		/// </summary>
		internal const string Version_10_2 = "10.2";

		internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";

		internal const string FeatureName_UltraFormManager = "UltraGridWordWriter";

		internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";

		internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";

		/// <summary>
		/// Heads three feature names: the backstage, editor window messages and the Office2010
		/// ribbon.
		/// </summary>
		internal const string Version_10_3 = "10.3";

		internal const string FeatureName_Office2010BackStage = "Office2010BackStage";

		internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";

		internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";

		/// <summary>
		/// Heads five feature names, IGWord through IGWordDOM.
		/// </summary>
		internal const string Version_11_1 = "11.1";

		internal const string FeatureName_IGWord = "IGWord";

		internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";

		internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";

		internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";

		internal const string FeatureName_IGWordDOM = "IGWordDOM";

		/// <summary>
		/// Heads five feature names and one sorting sub-feature of the GanttView custom columns.
		/// </summary>
		internal const string Version_11_2 = "11.2";

		internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";

		internal const string FeatureName_ExcelAdditions = "ExcelAdditions";

		internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";

		internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";

		internal const string FeatureName_IGGrammar = "IGGrammar";

		/// <summary>
		/// Unlike the other sub-features, this value spells out its parent feature.
		/// </summary>
		internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

		/// <summary>
		/// Heads seven feature names, from GanttView printing to WinGrid external filtering.
		/// </summary>
		internal const string Version_12_1 = "12.1";

		internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";

		internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";

		internal const string FeatureName_ExcelTables = "ExcelTables";

		internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";

		internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";

		internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";

		internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";

		/// <summary>
		/// Heads a single feature name, the scroll bar height and width implementation.
		/// </summary>
		internal const string Version_12_2 = "12.2";

		internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";

		/// <summary>
		/// Heads nine feature names, with two TouchSupport sub-features right after TouchSupport.
		/// </summary>
		internal const string Version_13_1 = "13.1";

		internal const string FeatureName_TouchSupport = "Touch Support";

		/// <summary>
		/// The values of both touch sub-features are short phrases without the parent's name.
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

		/// <summary>
		/// Heads eight feature names, UltraRadialMenu through ExcelHyperlinks.
		/// </summary>
		internal const string Version_13_2 = "13.2";

		internal const string FeatureName_UltraRadialMenu = "UltraRadialMenu";

		internal const string FeatureName_UltraLiveTileView = "UltraLiveTileView";

		/// <summary>
		/// The value "Office 2013" differs from the identifier and contains a space.
		/// </summary>
		internal const string FeatureName_Office2013Ribbon = "Office 2013";

		internal const string FeatureName_WinScrollBar_ScrollTips = "WinScrollBar_ScrollTips";

		internal const string FeatureName_UltraTreePrinting = "Tree Printing";

		internal const string FeatureName_TouchRibbon = "Touch Ribbon";

		internal const string FeatureName_WinGrid_PageBreaksWhenPrinting = "Page Breaks When Printing";

		internal const string FeatureName_ExcelHyperlinks = "ExcelHyperlinks";

		/// <summary>
		/// Heads five feature names, spin button acceleration through tool sorting precedence.
		/// </summary>
		internal const string Version_14_1 = "14.1";

		internal const string FeatureName_Editors_SpinButtonAcceleration = "Editors_SpinButtonAcceleration";

		internal const string FeatureName_RightToLeft = "RightToLeft";

		internal const string FeatureName_UltraPivotGrid = "UltraPivotGrid";

		internal const string FeatureName_RibbonTabItemDisplayStyle = "Ribbon_Tab_Item_DisplayStyle";

		internal const string FeatureName_UltraToolbarsManager_ToolSortingPrecedence = "UltraToolbarsManager_Tool_Sorting_Precedence";

		/// <summary>
		/// Heads three feature names: carousel, flat data source and Excel protection.
		/// </summary>
		internal const string Version_14_2 = "14.2";

		internal const string FeatureName_UltraCarousel = "UltraCarousel";

		internal const string FeatureName_FlatDataSource = "FlatDataSource";

		internal const string FeatureName_ExcelProtection = "ExcelProtection";

		/// <summary>
		/// Heads three feature names: animated GIFs, Word bullet lists and dock close-button
		/// location.
		/// </summary>
		internal const string Version_15_1 = "15.1";

		/// <summary>
		/// Unlike the rest, the value repeats the identifier, including its FeatureName_ prefix.
		/// </summary>
		internal const string FeatureName_AnimatedGIFSupport = "FeatureName_AnimatedGIFSupport";

		internal const string FeatureName_WordBulletLists = "WordBulletLists";

		internal const string FeatureName_UltraDockManagerCloseButtonLocation = "Dock_CloseButtonLocation";

		/// <summary>
		/// Heads seven feature names, DataValidation through the toolbars Notifications.
		/// </summary>
		internal const string Version_15_2 = "15.2";

		internal const string FeatureName_DataValidation = "DataValidation";

		internal const string FeatureName_Office2013Theming = "Office2013_Theming";

		internal const string FeatureName_UltraSpreadsheet = "UltraSpreadsheet";

		internal const string FeatureName_WinGrid_SummaryRowHeight = "WinGrid_SummaryRowHeight";

		/// <summary>
		/// The value drops the UltraMessageBox part of the identifier, as the Notifications
		/// constant below drops UltraToolbarsManager.
		/// </summary>
		internal const string FeatureName_UltraMessageBox_WindowsLocation = "Windows_Location";

		internal const string FeatureName_OLAP_DataAdapter = "OLAP_DataAdapter";

		internal const string FeatureName_UltraToolbarsManager_Notifications = "Notifications";

		/// <summary>
		/// Heads three feature names for grid child bands, column groups and AutoEditMode.
		/// </summary>
		internal const string Version_16_1 = "16.1";

		internal const string FeatureName_GridExpandCollapseChildBands = "GridExpandCollapseChildBands";

		internal const string FeatureName_GridCollapsibleColumnGroups = "GridCollapsibleColumnGroups";

		internal const string FeatureName_AutoEditMode = "AutoEditMode";

		/// <summary>
		/// Heads three feature names: office nav bar, new color picker and zoom panel.
		/// </summary>
		internal const string Version_16_2 = "16.2";

		internal const string FeatureName_UltraOfficeNavBar = "UltraOfficeNavBar";

		internal const string FeatureName_NewUltraColorPicker = "NewUltraColorPicker";

		internal const string FeatureName_UltraZoomPanel = "UltraZoomPanel";

		/// <summary>
		/// Heads five feature names, UltraRadioButton through GridEditableHeaders.
		/// </summary>
		internal const string Version_17_1 = "17.1";

		internal const string FeatureName_UltraRadioButton = "UltraRadioButton";

		internal const string FeatureName_SpinningAcrossMaskSections = "SpinningAcrossMaskSections";

		internal const string FeatureName_EraSupportForMasks = "EraSupportForMasks";

		internal const string FeatureName_UltraPeekPopup = "UltraPeekPopup";

		internal const string FeatureName_GridEditableHeaders = "GridEditableHeaders";

		/// <summary>
		/// Heads the last group, a single feature name for grid header editors.
		/// </summary>
		internal const string Version_17_2 = "17.2";

		internal const string FeatureName_UltraGridHeaderEditors = "UltraGridHeaderEditors";
	}
}
