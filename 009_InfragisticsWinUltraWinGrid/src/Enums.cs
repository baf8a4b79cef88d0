/*
 * Defines the enumerations shared by the grid, the combo, the drop-down and their settings
 * objects. Plain enums give each choice a number, and members marked Flags give each option its
 * own bit so that options combine with bitwise OR. The event id enums number the slots of an event
 * manager: ComboEventManager casts a ComboEventIds value to int to index its enable and
 * in-progress tracking. Related enums often use the same names with different numbers, so
 * converting between them has to go by name rather than by a cast. Where an enum has no Default
 * member, its zero member is the value of any field of that type that is never assigned.
 */
using System;

namespace Infragistics.Win.UltraWinGrid
{
	// The grid-wide enumerations. Members are those the grid, its combo and drop-down, and the
	// program use; Default, where there is one, is the zero value that the resolve methods replace.

	public enum Activation
	{
		/// <summary>
		/// AllowEdit is the zero member, so a field of this type that is never assigned holds
		/// AllowEdit.
		/// </summary>
		AllowEdit = 0,
		ActivateOnly = 1,
		NoEdit = 2,
		Disabled = 3
	}

	public enum AddNewBoxStyle
	{
		Full = 0
	}

	public enum AddRowEditNotificationInterface
	{
		Default = 0,
		IEditableObjectOrICancelAddNew = 1
	}

	/// <summary>
	/// No is zero, so an unassigned field holds No. Top and bottom variants are not paired by
	/// number (FixedAddRowOnTop is 1 but FixedAddRowOnBottom is 4), so test for these members by
	/// name rather than by a numeric range.
	/// </summary>
	public enum AllowAddNew
	{
		No = 0,
		FixedAddRowOnTop = 1,
		TemplateOnTop = 2,
		TemplateOnTopWithTabRepeat = 3,
		FixedAddRowOnBottom = 4,
		TemplateOnBottom = 5,
		Yes = 6,
		TabRepeat = 7
	}

	/// <summary>
	/// WithinBand, not NotAllowed, is the zero member here.
	/// </summary>
	public enum AllowColMoving
	{
		WithinBand = 0,
		WithinGroup = 1,
		NotAllowed = 2
	}

	public enum AllowColSizing
	{
		None = 0,
		Synchronized = 1
	}

	public enum AllowColSwapping
	{
		NotAllowed = 0,
		WithinGroup = 1
	}

	/// <summary>
	/// Here Default takes zero, so same-named members are numbered differently from AllowColMoving:
	/// NotAllowed is 1 here and 2 there, and WithinBand is 2 here and 0 there. A direct cast
	/// between the two enums would therefore pick a different choice.
	/// </summary>
	public enum AllowGroupMoving
	{
		Default = 0,
		NotAllowed = 1,
		WithinBand = 2,
		WithinGroup = 3
	}

	public enum AllowGroupSwapping
	{
		NotAllowed = 0
	}

	public enum AllowHeaderEditing
	{
		Default = 0,
		None = 1,
		OnDoubleClick = 2,
		Manual = 3
	}

	/// <summary>
	/// Default (0) sets no bit. None has its own high bit, so a value explicitly set to None stays
	/// distinct from one left unset. Both still give zero for a test such as (value &amp; Copy).
	/// </summary>
	[Flags]
	public enum AllowMultiCellOperation
	{
		Default = 0,
		/// <summary>
		/// None lies outside All, so (All &amp; None) is 0. OR-ing None with an operation bit gives
		/// a mixed value, for example None | Copy = 0x40000001.
		/// </summary>
		None = 0x40000000,
		Copy = 0x1,
		CopyWithHeaders = 0x2,
		Cut = 0x4,
		Delete = 0x8,
		Paste = 0x10,
		Redo = 0x20,
		Undo = 0x40,
		/// <summary>
		/// All is the OR of the seven operation bits: 0x1 + 0x2 + 0x4 + 0x8 + 0x10 + 0x20 + 0x40 =
		/// 0x7F.
		/// </summary>
		All = 0x7F
	}

	public enum AllowRowSummaries
	{
		Default = 0,
		SingleSummary = 1,
		SingleSummaryBasedOnDataType = 2,
		True = 3,
		False = 4,
		BasedOnDataType = 5
	}

	public enum AutoFitStyle
	{
		ResizeAllColumns = 0,
		None = 1,
		ExtendLastColumn = 2
	}

	/// <summary>
	/// All (0x7) is IncludeSummaryRows | IncludeCells | IncludeHeader. Default (0) sets none of the
	/// three bits.
	/// </summary>
	[Flags]
	public enum AutoResizeColumnWidthOptions
	{
		Default = 0,
		IncludeSummaryRows = 0x1,
		IncludeCells = 0x2,
		IncludeHeader = 0x4,
		All = 0x7
	}

	public enum BandExpansionIndicators
	{
		None = 0,
		ShowOnChildBands = 1
	}

	public enum BandOrigin
	{
		RowSelector = 0,
		PreRowArea = 1,
		RowCellArea = 2
	}

	public enum CardScrollbars
	{
		None = 0,
		Horizontal = 1
	}

	public enum CardStyle
	{
		MergedLabels = 0,
		VariableHeight = 1,
		Compressed = 2,
		StandardLabels = 3
	}

	/// <summary>
	/// Lower is the zero member, so a field of this type that is never assigned holds Lower, not
	/// Unchanged.
	/// </summary>
	public enum Case
	{
		Lower = 0,
		Upper = 1,
		Unchanged = 2
	}

	/// <summary>
	/// RowSelect is the zero member, so that is what an unassigned field holds.
	/// </summary>
	public enum CellClickAction
	{
		RowSelect = 0,
		Edit = 1,
		EditAndSelectText = 2,
		CellSelect = 3
	}

	public enum CellDisplayStyle
	{
		FullEditorDisplay = 0,
		PlainText = 1
	}

	public enum CellHottrackInvalidationStyle
	{
		Default = 0,
		Never = 1,
		OnlyIfHottrackAppearance = 2,
		Always = 3
	}

	/// <summary>
	/// Several states can hold at once. For example, a selected cell in the active row that is also
	/// hot-tracked is Selected | ActiveRow | HotTrackedCell = 0x4 + 0x20 + 0x100 = 0x124.
	/// HottrackCell (0x8) and HotTrackedCell (0x100) are separate bits, so setting one leaves the
	/// other unset, and the same holds for HottrackRow and HotTrackedRow.
	/// </summary>
	[Flags]
	public enum CellState
	{
		None = 0,
		/// <summary>
		/// ForceActiveCell (0x1) and ForceActiveRow (0x2) have the same numbers as ForceActive.Cell
		/// and ForceActive.Row.
		/// </summary>
		ForceActiveCell = 0x1,
		ForceActiveRow = 0x2,
		Selected = 0x4,
		HottrackCell = 0x8,
		HottrackRow = 0x10,
		ActiveRow = 0x20,
		ActiveCell = 0x40,
		HotTrackedRow = 0x80,
		HotTrackedCell = 0x100
	}

	public enum ChildRow
	{
		First = 0,
		Last = 1
	}

	public enum ClipRowBehavior
	{
		Default = 0,
		PixelBased = 1,
		CellBased = 2
	}

	public enum ClippingOverride
	{
		Default = 0,
		Yes = 1,
		Auto = 2
	}

	public enum ColScrollAction
	{
		LineLeft = 0,
		LineRight = 1,
		PageLeft = 2,
		PageRight = 3,
		Left = 4,
		Right = 5
	}

	public enum ColumnAutoSizeMode
	{
		Default = 0,
		None = 1,
		VisibleRows = 2,
		SiblingRowsOnly = 3,
		AllRowsInBand = 4
	}

	public enum ColumnClipMode
	{
		Default = 0,
		PartialColumns = 1,
		RepeatClippedColumns = 2
	}

	public enum ColumnSizingArea
	{
		Default = 0,
		HeadersOnly = 1,
		CellsOnly = 2,
		EntireColumn = 3
	}

	/// <summary>
	/// The members run from 0 to 43 without gaps. Only the Double and Integer forms place each
	/// WithSpin variant one above its plain form (Double 21 and DoubleWithSpin 22, Integer 27 and
	/// IntegerWithSpin 28). The date and time forms do not follow this: Date 13 pairs with
	/// DateWithSpin 15 and DateTime 16 with DateTimeWithSpin 18. So a spin variant cannot be found
	/// by adding one.
	/// </summary>
	public enum ColumnStyle
	{
		Default = 0,
		RadioButtonByBand = 1,
		RadioButtonByRowsCollection = 2,
		TriStateCheckBox = 3,
		Edit = 4,
		DropDownList = 5,
		DropDownValidate = 6,
		DropDown = 7,
		DropDownCalendar = 8,
		CheckBox = 9,
		EditButton = 10,
		Button = 11,
		FormattedTextEditor = 12,
		Date = 13,
		DateWithoutDropDown = 14,
		DateWithSpin = 15,
		DateTime = 16,
		DateTimeWithoutDropDown = 17,
		DateTimeWithSpin = 18,
		Time = 19,
		TimeWithSpin = 20,
		Double = 21,
		DoubleWithSpin = 22,
		DoubleNonNegative = 23,
		DoubleNonNegativeWithSpin = 24,
		DoublePositive = 25,
		DoublePositiveWithSpin = 26,
		Integer = 27,
		IntegerWithSpin = 28,
		IntegerPositive = 29,
		IntegerPositiveWithSpin = 30,
		IntegerNonNegative = 31,
		IntegerNonNegativeWithSpin = 32,
		Currency = 33,
		CurrencyNonNegative = 34,
		CurrencyPositive = 35,
		Color = 36,
		Image = 37,
		ImageWithShadow = 38,
		TimeZone = 39,
		Font = 40,
		URL = 41,
		FormattedText = 42,
		TrackBar = 43
	}

	/// <summary>
	/// The ids run from 0 to 45 without gaps, and ComboEventManager uses each one as a slot index.
	/// Its constructor passes (int)MouseLeaveElement + 1 = 46 as the slot count. A member numbered
	/// above 45 would therefore fall outside that count unless the constructor's bound names the
	/// new last member.
	/// </summary>
	public enum ComboEventIds
	{
		InitializeLayout = 0,
		GestureQueryStatus = 1,
		GestureStarting = 2,
		GestureCompleted = 3,
		PanGesture = 4,
		ZoomGesture = 5,
		RotateGesture = 6,
		PressAndTapGesture = 7,
		TwoFingerTapGesture = 8,
		PressAndHoldGesture = 9,
		ValueChanged = 10,
		AfterDropDown = 11,
		AfterCloseUp = 12,
		BeforeDropDown = 13,
		InitializeRow = 14,
		RowSelected = 15,
		ItemNotInList = 16,
		FilterRow = 17,
		AfterSortChange = 18,
		BeforeSortChange = 19,
		AfterColPosChanged = 20,
		BeforeColPosChanged = 21,
		BeforeRowFilterDropDown = 22,
		BeforeRowFilterChanged = 23,
		AfterRowFilterChanged = 24,
		BeforeCustomRowFilterDialog = 25,
		BeforeRowFilterDropDownPopulate = 26,
		InitializeEditorButtonCheckState = 27,
		EditorButtonClick = 28,
		BeforeEditorButtonDropDown = 29,
		AfterEditorButtonCloseUp = 30,
		EditorSpinButtonClick = 31,
		BeforeEditorButtonCheckStateChanged = 32,
		AfterEditorButtonCheckStateChanged = 33,
		FilterCellValueChanged = 34,
		InitializeRowsCollection = 35,
		BeforeColumnChooserDisplayed = 36,
		BeforeBandHiddenChanged = 37,
		AfterBandHiddenChanged = 38,
		BeforeHeaderCheckStateChanged = 39,
		AfterHeaderCheckStateChanged = 40,
		AfterRowFilterDropDownPopulate = 41,
		BeforeAutoSizeColumn = 42,
		AfterAutoSizeColumn = 43,
		MouseEnterElement = 44,
		/// <summary>
		/// This is the highest id, and the bound that ComboEventManager's constructor uses to size
		/// its tracking.
		/// </summary>
		MouseLeaveElement = 45
	}

	public enum ComboSelectedItemChangeContext
	{
		Value = 0,
		Text = 1,
		SelectedIndex = 2,
		SelectedRow = 3,
		ListChangedText = 4,
		ListChangedValue = 5
	}

	/// <summary>
	/// Every name here also appears in ComboEventIds, between 17 and 43, but the numbers and the
	/// order differ. For example, AfterSortChange is 0 here and 18 there, and FilterRow is 2 here
	/// and 17 there. Map between the two enums by name.
	/// </summary>
	public enum CommonEventIds
	{
		AfterSortChange = 0,
		BeforeSortChange = 1,
		FilterRow = 2,
		BeforeColPosChanged = 3,
		AfterColPosChanged = 4,
		BeforeRowFilterDropDown = 5,
		AfterRowFilterChanged = 6,
		BeforeRowFilterChanged = 7,
		BeforeCustomRowFilterDialog = 8,
		BeforeRowFilterDropDownPopulate = 9,
		FilterCellValueChanged = 10,
		InitializeRowsCollection = 11,
		BeforeColumnChooserDisplayed = 12,
		BeforeBandHiddenChanged = 13,
		AfterBandHiddenChanged = 14,
		BeforeHeaderCheckStateChanged = 15,
		AfterHeaderCheckStateChanged = 16,
		AfterRowFilterDropDownPopulate = 17,
		BeforeAutoSizeColumn = 18,
		AfterAutoSizeColumn = 19
	}

	public enum CurrentCursor
	{
		Default = 0,
		Valid = 1,
		Invalid = 2,
		HideColumnCursor = 3,
		None = 4
	}

	/// <summary>
	/// This is the type of DataErrorInfo.Source. CellUpdate is the zero member, so a default value
	/// reads as CellUpdate, not Unspecified (2).
	/// </summary>
	public enum DataErrorSource
	{
		CellUpdate = 0,
		RowAdd = 1,
		Unspecified = 2
	}

	public enum DimOriginBase
	{
		Normalized = 0,
		Relative = 1,
		OnScreen = 2,
		Absolute = 3
	}

	public enum DropLocation
	{
		Before = 0,
		After = 1
	}

	/// <summary>
	/// These ids share some names with ComboEventIds but not their numbers: InitializeLayout is 0
	/// in both, while InitializeRow is 1 here and 14 there.
	/// </summary>
	public enum DropDownEventIds
	{
		InitializeLayout = 0,
		InitializeRow = 1,
		RowSelected = 2,
		BeforeDropDown = 3,
		AfterDropDown = 4,
		AfterCloseUp = 5
	}

	/// <summary>
	/// EmptyRowSettings starts its Style at PrefixWithEmptyCell (1), not at the zero member
	/// ExtendFirstCell. Its ShouldSerialize treats 1 as the default and its Reset returns to 1, so
	/// all three places must agree on the default.
	/// </summary>
	public enum EmptyRowStyle
	{
		ExtendFirstCell = 0,
		PrefixWithEmptyCell = 1,
		HideRowSelector = 2
	}

	public enum ExcludeFromColumnChooser
	{
		Default = 0,
		False = 1,
		True = 2
	}

	public enum FilterClearButtonLocation
	{
		Row = 0,
		RowAndCell = 1
	}

	/// <summary>
	/// Equals through DoesNotEndWith (0 to 15) match the bit positions in
	/// FilterOperatorDropDownItems, where the bit is 1 &lt;&lt; value. For example, Match (8)
	/// corresponds to 0x100 and DoesNotEndWith (15) to 0x8000. Custom (16) would shift to 0x10000,
	/// which lies outside that enum's All.
	/// </summary>
	public enum FilterComparisionOperator
	{
		Equals = 0,
		NotEquals = 1,
		LessThan = 2,
		LessThanOrEqualTo = 3,
		GreaterThan = 4,
		GreaterThanOrEqualTo = 5,
		Like = 6,
		NotLike = 7,
		Match = 8,
		DoesNotMatch = 9,
		StartsWith = 10,
		DoesNotStartWith = 11,
		Contains = 12,
		DoesNotContain = 13,
		EndsWith = 14,
		DoesNotEndWith = 15,
		Custom = 16
	}

	public enum FilterComparisonStyle
	{
		DisplayTextOnly = 0,
		ValueOnly = 1
	}

	public enum FilterComparisonType
	{
		CaseInsensitive = 0
	}

	public enum FilterEvaluationTrigger
	{
		OnCellValueChange = 0,
		OnEnterKeyOrLeaveCell = 1,
		OnLeaveRow = 2,
		OnEnterKeyOrLeaveRow = 3,
		OnLeaveCell = 4
	}

	public enum FilterLogicalOperator
	{
		Or = 0,
		And = 1
	}

	/// <summary>
	/// All (0xFF) is the OR of the eight bits from CellValues to NonErrors. Errors (0x8) and
	/// NonErrors (0x80) are independent bits, so both can be set together.
	/// </summary>
	[Flags]
	public enum FilterOperandDropDownItems
	{
		Default = 0,
		CellValues = 0x1,
		Columns = 0x2,
		RegExExamples = 0x4,
		Errors = 0x8,
		Blanks = 0x10,
		NonBlanks = 0x20,
		Custom = 0x40,
		NonErrors = 0x80,
		All = 0xFF
	}

	public enum FilterOperandStyle
	{
		UseColumnEditor = 0,
		DropDownList = 1,
		Combo = 2,
		Disabled = 3,
		None = 4
	}

	/// <summary>
	/// Default takes zero here, so each operator is one higher than the member of the same name in
	/// FilterComparisionOperator: Equals is 1 here and 0 there, and DoesNotEndWith is 16 here and
	/// 15 there. A direct cast lands on a neighbouring operator: LessThan (3) cast across becomes
	/// LessThanOrEqualTo, and DoesNotEndWith (16) becomes Custom.
	/// </summary>
	public enum FilterOperatorDefaultValue
	{
		Default = 0,
		Equals = 1,
		NotEquals = 2,
		LessThan = 3,
		LessThanOrEqualTo = 4,
		GreaterThan = 5,
		GreaterThanOrEqualTo = 6,
		Like = 7,
		NotLike = 8,
		Match = 9,
		DoesNotMatch = 10,
		StartsWith = 11,
		DoesNotStartWith = 12,
		Contains = 13,
		DoesNotContain = 14,
		EndsWith = 15,
		DoesNotEndWith = 16
	}

	/// <summary>
	/// All (0xFFFF) is the OR of the sixteen operator bits, from 0x1 to 0x8000. Default (0) sets
	/// none of them.
	/// </summary>
	[Flags]
	public enum FilterOperatorDropDownItems
	{
		Default = 0,
		Equals = 0x1,
		NotEquals = 0x2,
		LessThan = 0x4,
		LessThanOrEqualTo = 0x8,
		GreaterThan = 0x10,
		GreaterThanOrEqualTo = 0x20,
		Like = 0x40,
		NotLike = 0x80,
		Match = 0x100,
		DoesNotMatch = 0x200,
		StartsWith = 0x400,
		DoesNotStartWith = 0x800,
		Contains = 0x1000,
		DoesNotContain = 0x2000,
		EndsWith = 0x4000,
		DoesNotEndWith = 0x8000,
		All = 0xFFFF
	}

	public enum FilterOperatorLocation
	{
		WithOperand = 0,
		AboveOperand = 1,
		Hidden = 2
	}

	public enum FilterUIType
	{
		Default = 0,
		FilterRow = 1,
		HeaderIcons = 2
	}

	public enum FilterValueListOptions
	{
		CellValuesOnly = 0,
		None = 1,
		FilterUIProvider = 2,
		IncludeOperands = 3,
		Empty = 4
	}

	public enum FixedHeaderIndicator
	{
		Default = 0,
		None = 1,
		Button = 2,
		InSwapDropDown = 3
	}

	public enum FixedRowIndicator
	{
		None = 0,
		Button = 1
	}

	public enum FixedRowSortOrder
	{
		Sorted = 0
	}

	public enum FixedRowStyle
	{
		Default = 0,
		Top = 1,
		Bottom = 2
	}

	/// <summary>
	/// None is the zero member, so a field of this type that is never assigned holds None.
	/// </summary>
	public enum FixedState
	{
		None = 0,
		Right = 1,
		Left = 2
	}

	/// <summary>
	/// Cell | Row = 0x3. The same two numbers appear as CellState.ForceActiveCell and
	/// CellState.ForceActiveRow.
	/// </summary>
	[Flags]
	public enum ForceActive
	{
		None = 0,
		Cell = 0x1,
		Row = 0x2
	}

	public enum FormulaRowIndexSource
	{
		ListIndex = 0,
		RowIndex = 1
	}

	/// <summary>
	/// The ids run from 0 to 61 without gaps, which makes 62 slots. Events that share a name with
	/// ComboEventIds carry different numbers here (InitializeLayout is 7 here and 0 there), so an
	/// id from one manager cannot be used in another.
	/// </summary>
	public enum GridEventIds
	{
		DoubleClickRow = 0,
		Error = 1,
		InitializeLogicalPrintPage = 2,
		BeforePrint = 3,
		BeforeRowLayoutItemResized = 4,
		AfterRowLayoutItemResized = 5,
		BeforeDisplayDataErrorTooltip = 6,
		InitializeLayout = 7,
		BeforeSortChange = 8,
		AfterSortChange = 9,
		BeforeGroupExpanded = 10,
		BeforeGroupCollapsed = 11,
		AfterGroupExpanded = 12,
		AfterGroupCollapsed = 13,
		DoubleClickCell = 14,
		ClickCell = 15,
		BeforeColRegionScroll = 16,
		AfterColRegionScroll = 17,
		AfterColRegionSize = 18,
		BeforeColRegionSplit = 19,
		CellDataError = 20,
		BeforeRowResize = 21,
		AfterRowResize = 22,
		BeforeMultiCellOperation = 23,
		BeforeChildBandExpanded = 24,
		BeforeChildBandCollapsed = 25,
		AfterChildBandExpanded = 26,
		AfterChildBandCollapsed = 27,
		BeforeRowInsert = 28,
		AfterRowInsert = 29,
		BeforeClearAllFilterButtonClicked = 30,
		AfterClearAllFilterButtonClicked = 31,
		BeforeColRegionSize = 32,
		BeforeColRegionRemoved = 33,
		BeforeSelectChange = 34,
		AfterSelectChange = 35,
		AfterCardsScroll = 36,
		DoubleClickHeader = 37,
		BeforeSummaryDialog = 38,
		AfterSummaryDialog = 39,
		MouseEnterElement = 40,
		GestureQueryStatus = 41,
		GestureStarting = 42,
		GestureCompleted = 43,
		PanGesture = 44,
		ZoomGesture = 45,
		RotateGesture = 46,
		TwoFingerTapGesture = 47,
		PressAndTapGesture = 48,
		PressAndHoldGesture = 49,
		InitializeRow = 50,
		InitializeGroupByRow = 51,
		BeforeEnterEditMode = 52,
		AfterEnterEditMode = 53,
		BeforeExitEditMode = 54,
		AfterExitEditMode = 55,
		CellChange = 56,
		CellListSelect = 57,
		BeforeRowUpdate = 58,
		AfterRowUpdate = 59,
		BeforeRowsDeleted = 60,
		AfterRowsDeleted = 61
	}

	public enum GridRowType
	{
		DataRow = 0,
		GroupByRow = 1
	}

	public enum GroupByBoxStyle
	{
		Full = 0
	}

	public enum GroupByMode
	{
		Value = 0,
		Date = 1,
		FirstCharacter = 2,
		First2Characters = 3,
		First3Characters = 4,
		First4Characters = 5,
		Hour = 6,
		Minute = 7,
		Month = 8,
		Text = 9,
		OutlookDate = 10,
		Quarter = 11,
		Second = 12,
		Year = 13
	}

	public enum GroupByRowExpansionStyle
	{
		Default = 0,
		ExpansionIndicator = 1,
		ExpansionIndicatorAndDoubleClick = 2,
		DoubleClick = 3,
		Disabled = 4,
		AlwaysExpanded = 5
	}

	public enum GroupByRowInitialExpansionState
	{
		Default = 0,
		Collapsed = 1,
		Expanded = 2
	}

	public enum GroupBySummaryDisplayStyle
	{
		SummaryCells = 0,
		SummaryCellsAlwaysBelowDescription = 1,
		Text = 2
	}

	public enum HeaderCheckBoxAlignment
	{
		Default = 0,
		Top = 1,
		Bottom = 2,
		Left = 3,
		Right = 4,
		Center = 5
	}

	public enum HeaderCheckBoxEventFiring
	{
		Default = 0,
		OnHeaderCheckboxValueChange = 1
	}

	public enum HeaderCheckBoxSynchronization
	{
		Default = 0,
		Band = 1,
		None = 2,
		RowsCollection = 3
	}

	public enum HeaderCheckBoxVisibility
	{
		Default = 0,
		Never = 1,
		Always = 2,
		WhenUsingCheckEditor = 3
	}

	public enum HeaderClickAction
	{
		SortMulti = 0,
		SortSingle = 1,
		Select = 2
	}

	public enum HeaderPlacement
	{
		Default = 0,
		OncePerGroupedRowIsland = 1,
		FixedOnTop = 2,
		RepeatOnBreak = 3,
		OncePerRowIsland = 4
	}

	public enum IncludeRowTypes
	{
		SpecialRows = 0,
		DataRowsOnly = 1
	}

	public enum InvalidValueBehavior
	{
	}

	public enum LabelPosition
	{
		Default = 0,
		Left = 1,
		Right = 2,
		Top = 3,
		Bottom = 4,
		LabelOnly = 5,
		None = 6
	}

	public enum LoadStyle
	{
		LoadOnDemand = 0
	}

	public enum MergedCellContentArea
	{
		VisibleRect = 0
	}

	public enum MergedCellEvaluationType
	{
	}

	public enum MergedCellStyle
	{
	}

	public enum MultiCellOperation
	{
		Copy = 0,
		Cut = 1,
		Delete = 2,
		Paste = 3,
		Redo = 4,
		Undo = 5
	}

	public enum MultiCellSelectionMode
	{
		Default = 0,
		Standard = 1,
		Snaking = 2
	}

	public enum MultipleBandSupport
	{
		AllowSelection = 0,
		NotSupported = 1,
		DefaultToCurrentBand = 2
	}

	/// <summary>
	/// Inside this namespace the simple name Nullable resolves to this enum before any type that a
	/// using directive imports. Code here that means System.Nullable has to qualify it; the T?
	/// syntax is not affected.
	/// </summary>
	public enum Nullable
	{
		Automatic = 0,
		Null = 1,
		EmptyString = 2,
		Nothing = 3,
		Disallow = 4
	}

	public enum NavigateType
	{
		First = 0,
		Next = 1,
		Topmost = 2,
		Last = 3,
		Bottommost = 4,
		Below = 5,
		Prev = 6,
		Above = 7
	}

	public enum NewBandLoadStyle
	{
		Hide = 0,
		Show = 1
	}

	public enum NewColumnLoadStyle
	{
		Hide = 0,
		Show = 1
	}

	public enum OperandListFilterBehavior
	{
		ShowAllItems = 0
	}

	public enum PerformAutoSizeType
	{
		AllRowsInBand = 0,
		None = 1,
		VisibleRows = 2
	}

	/// <summary>
	/// PosChanged numbers its members one after another, while PosChangedType gives them bits. For
	/// example, Sized is 1 here and 0x4 in PosChangedType, so the two enums cannot be cast into
	/// each other.
	/// </summary>
	public enum PosChanged
	{
		Moved = 0,
		Sized = 1,
		Swapped = 2,
		HiddenStateChanged = 3
	}

	/// <summary>
	/// No member is zero, so a value with no change set has no name. Changes combine, for example
	/// Moved | Sized = 0x5. FixedStateChanged (0x2) has no counterpart in PosChanged.
	/// </summary>
	[Flags]
	public enum PosChangedType
	{
		Moved = 0x1,
		FixedStateChanged = 0x2,
		Sized = 0x4,
		Swapped = 0x8,
		HiddenStateChanged = 0x10
	}

	public enum PositionDimensions
	{
		Outside = 0,
		PreRowSelectors = 1,
		InsidePreRowSelectors = 2,
		RowSelectors = 3,
		InsideRowSelectors = 4,
		RowBorders = 5,
		CellSpacing = 6,
		CellBorders = 7,
		CellPadding = 8,
		CellPicture = 9
	}

	public enum PrimaryContext
	{
	}

	public enum ProcessMode
	{
		Lazy = 0
	}

	/// <summary>
	/// All (0x3F) is the OR of the six categories, 0x1 through 0x20.
	/// </summary>
	[Flags]
	public enum PropertyCategories
	{
		SortedColumns = 0x1,
		Groups = 0x2,
		ValueLists = 0x4,
		ColScrollRegions = 0x8,
		Bands = 0x10,
		General = 0x20,
		All = 0x3F
	}

	/// <summary>
	/// The ids jump from 282 (Expanded) to 400 (AutoSizeEdit), and the highest is 437. There are
	/// 321 named ids, but a table indexed by id needs 438 slots.
	/// </summary>
	public enum PropertyIds
	{
		Grid = 0,
		RowProperties = 1,
		ColumnClipMode = 2,
		FitWidthToPages = 3,
		Add = 4,
		Layouts = 5,
		IndentationGroupByRow = 6,
		IndentationGroupByRowExpansionIndicator = 7,
		MinRows = 8,
		MaxRows = 9,
		ExcludeFromColumnChooser = 10,
		RowEditTemplate = 11,
		AlwaysInEditMode = 12,
		/// <summary>
		/// EmptyRowSettings.OnChanged sends this id on every change it reports. That includes
		/// changes to Style, not only changes to its appearances.
		/// </summary>
		Appearance = 13,
		AutoCompleteMode = 14,
		AutoSuggestFilterMode = 15,
		AutoSize = 16,
		BorderStyle = 17,
		ButtonAppearance = 18,
		DisplayStyle = 19,
		DropDownStyle = 20,
		DropDownButtonDisplayStyle = 21,
		Padding = 22,
		ReadOnly = 23,
		CharacterCasing = 24,
		CheckedListSettings = 25,
		MaxLength = 26,
		LimitToList = 27,
		SyncWithCurrencyManager = 28,
		AllowNull = 29,
		NullText = 30,
		GesturesEnabled = 31,
		KeyboardSearchInterval = 32,
		AutoCompleteIgnoreDiacritics = 33,
		ColScrollRegions = 34,
		RowScrollRegions = 35,
		Hidden = 36,
		Scrollbar = 37,
		Remove = 38,
		CaptionAppearance = 39,
		AlphaBlendEnabled = 40,
		RowConnectorColor = 41,
		RowConnectorStyle = 42,
		Caption = 43,
		Scrollbars = 44,
		DisplayMember = 45,
		ValueMember = 46,
		DataSource = 47,
		DataMember = 48,
		ColumnFilters = 49,
		MaxWidth = 50,
		CellMultiLine = 51,
		Activation = 52,
		Fixed = 53,
		ExclusiveColScrollRegion = 54,
		FixedHeaderIndicator = 55,
		HeaderCheckBoxVisibility = 56,
		HeaderCheckBoxAlignment = 57,
		HeaderCheckBoxSynchronization = 58,
		Header = 59,
		ValueList = 60,
		CellAppearance = 61,
		CellButtonAppearance = 62,
		MaskLiteralsAppearance = 63,
		RowLayoutColumnInfo = 64,
		MergedCellAppearance = 65,
		FormulaErrorAppearance = 66,
		FilterCellAppearance = 67,
		FilterOperatorAppearance = 68,
		GroupByRowConnectorAppearance = 69,
		GroupByRowAppearance = 70,
		VisiblePosition = 71,
		Width = 72,
		Group = 73,
		Level = 74,
		AllowRowFiltering = 75,
		AllowRowSummaries = 76,
		AllowGroupBy = 77,
		IsGroupByColumn = 78,
		Column = 79,
		Columns = 80,
		AllowGroupCollapsing = 81,
		GroupExpanded = 82,
		HiddenWhenParentGroupCollapsed = 83,
		CheckStateMember = 84,
		HeaderCheckBoxEventFiring = 85,
		Position = 86,
		Selected = 87,
		Enabled = 88,
		ToolTipText = 89,
		TextOrientation = 90,
		FixOnRight = 91,
		AllowEditing = 92,
		HeaderAppearance = 93,
		GroupByColumnHeaderAppearance = 94,
		CardCaptionAppearance = 95,
		ActiveCardCaptionAppearance = 96,
		SelectedCardCaptionAppearance = 97,
		CellPadding = 98,
		CellSpacing = 99,
		Override = 100,
		ClearUnbound = 101,
		HiddenWhenGroupBy = 102,
		ColSpan = 103,
		Style = 104,
		ButtonDisplayStyle = 105,
		CellDisplayStyle = 106,
		Case = 107,
		UseEditorMaskSettings = 108,
		ShowInkButton = 109,
		ActiveAppearancesEnabled = 110,
		SelectedAppearancesEnabled = 111,
		MergedCellStyle = 112,
		MergedCellEvaluationType = 113,
		MergedCellContentArea = 114,
		MergedCellEvaluator = 115,
		FilterOperandStyle = 116,
		FilterOperatorLocation = 117,
		FilterOperatorDefaultValue = 118,
		FilterOperatorDropDownItems = 119,
		GroupByMode = 120,
		SortComparisonType = 121,
		Editor = 122,
		Band = 123,
		Groups = 124,
		CardSettings = 125,
		Summaries = 126,
		UseRowLayout = 127,
		LabelPosition = 128,
		RowLayoutLabelStyle = 129,
		Cells = 130,
		RowSelectorAppearance = 131,
		RowPreviewAppearance = 132,
		DataErrorInfo = 133,
		Height = 134,
		ChildBandExpanded = 135,
		AddNewBox = 136,
		AddNewBoxStyle = 137,
		ButtonStyle = 138,
		RowLayoutStyle = 139,
		ComparisionOperator = 140,
		CompareValue = 141,
		FilterConditions = 142,
		Clear = 143,
		FilterOperandDropDownItems = 144,
		TipStyleCell = 145,
		CustomFilterDialogCaption = 146,
		AutoEditMode = 147,
		DataErrorInfoRowError = 148,
		DataErrorInfoColumnError = 149,
		BorderStyleCaption = 150,
		DisplayLayout = 151,
		ImageList = 152,
		SummaryFooterCaption = 153,
		SpecialRowPromptField = 154,
		DataChanged = 155,
		Value = 156,
		Prompt = 157,
		PromptAppearance = 158,
		ActiveAppearance = 159,
		SelectedAppearance = 160,
		EditorComponent = 161,
		IgnoreRowColActivation = 162,
		CellInsets = 163,
		LabelInsets = 164,
		AllowCellSizing = 165,
		AllowLabelSizing = 166,
		MinimumCellSize = 167,
		MinimumLabelSize = 168,
		PreferredCellSize = 169,
		PreferredLabelSize = 170,
		LabelSpan = 171,
		OriginX = 172,
		OriginY = 173,
		SpanX = 174,
		SpanY = 175,
		WeightX = 176,
		WeightY = 177,
		ParentGroup = 178,
		ActiveCellBorderThickness = 179,
		AddRowEditNotificationInterface = 180,
		AllowAddNew = 181,
		AllowColMoving = 182,
		AllowColSizing = 183,
		AllowColSwapping = 184,
		AllowDelete = 185,
		AllowEditingBandHeaders = 186,
		AllowEditingColumnHeaders = 187,
		AllowEditingGroupHeaders = 188,
		AllowMultiCellOperations = 189,
		AllowRowLayoutCellSizing = 190,
		AllowRowLayoutCellSpanSizing = 191,
		AllowRowLayoutColMoving = 192,
		AllowRowLayoutLabelSizing = 193,
		AllowRowLayoutLabelSpanSizing = 194,
		AllowUpdate = 195,
		AutoResizeColumnWidthOptions = 196,
		BorderStyleCell = 197,
		BorderStyleEmptyMessageRow = 198,
		BorderStyleFilterCell = 199,
		BorderStyleFilterOperator = 200,
		BorderStyleFilterRow = 201,
		BorderStyleRow = 202,
		BorderStyleSpecialRowSeparator = 203,
		BorderStyleTemplateAddRow = 204,
		CellClickAction = 205,
		ColumnHeaderTextOrientation = 206,
		ColumnSizingArea = 207,
		DragDropIndicatorSettings = 208,
		FilterClearButtonLocation = 209,
		FilterIgnoreDiacritics = 210,
		FilterRowPrompt = 211,
		FilterRowSpacingAfter = 212,
		FilterRowSpacingBefore = 213,
		FilterUIProvider = 214,
		FilterUIType = 215,
		FixedCellSeparatorColor = 216,
		FixedRowIndicator = 217,
		FixedRowSortOrder = 218,
		FixedRowStyle = 219,
		FixedRowsLimit = 220,
		FixHeadersOnRight = 221,
		FormulaRowIndexSource = 222,
		GroupByRowDescriptionMask = 223,
		GroupByRowExpansionStyle = 224,
		GroupByRowInitialExpansionState = 225,
		GroupBySummaryDisplayStyle = 226,
		GroupHeaderTextOrientation = 227,
		HeaderClickAction = 228,
		HeaderPlacement = 229,
		HeaderStyle = 230,
		InitialSortDirection = 231,
		MinRowHeight = 232,
		MultiCellSelectionMode = 233,
		NoRowsInDataSourceMessageEnabled = 234,
		NoRowsInDataSourceMessageText = 235,
		NoVisibleRowsMessageEnabled = 236,
		NoVisibleRowsMessageText = 237,
		ReserveSortIndicatorSpaceWhenAutoSizing = 238,
		RowEditTemplateRowSelectorImage = 239,
		RowEditTemplateUIType = 240,
		RowFilterAction = 241,
		RowFilterMode = 242,
		RowLayoutCellNavigationVertical = 243,
		RowSelectorNumberStyle = 244,
		RowSelectors = 245,
		RowSelectorStyle = 246,
		RowSelectorWidth = 247,
		RowSizing = 248,
		RowSizingArea = 249,
		RowSpacingAfter = 250,
		RowSpacingBefore = 251,
		SelectTypeCell = 252,
		SelectTypeCol = 253,
		SelectTypeGroupByRow = 254,
		SelectTypeRow = 255,
		SequenceEmptyMessageRow = 256,
		SequenceFilterRow = 257,
		SequenceFixedAddRow = 258,
		SequenceSummaryRow = 259,
		SpecialRowSeparator = 260,
		SpecialRowSeparatorHeight = 261,
		SummaryFooterCaptionVisible = 262,
		SupportDataErrorInfo = 263,
		TemplateAddRowPrompt = 264,
		TemplateAddRowSpacingAfter = 265,
		TemplateAddRowSpacingBefore = 266,
		UseExternalSummaryCalculator = 267,
		WrapHeaderText = 268,
		BandLabelAppearance = 269,
		Layout = 270,
		ViewStyle = 271,
		ViewStyleBand = 272,
		AutoFitStyle = 273,
		InterBandSpacing = 274,
		MaxBandDepth = 275,
		NewColumnLoadStyle = 276,
		NewBandLoadStyle = 277,
		MaxColScrollRegions = 278,
		MaxRowScrollRegions = 279,
		ScrollBounds = 280,
		Description = 281,
		Expanded = 282,
		AutoSizeEdit = 400,
		AutoSizeMode = 401,
		CellActivation = 402,
		ColumnChooserCaption = 403,
		FilterClearButtonVisible = 404,
		FilterComparisonStyle = 405,
		FilterComparisonType = 406,
		FilterEvaluationTrigger = 407,
		HiddenWhenGroupByOverride = 408,
		IgnoreMultiCellOperation = 409,
		ImeMode = 410,
		InvalidValueBehavior = 411,
		LockedWidth = 412,
		MaskClipMode = 413,
		MaskDataMode = 414,
		MaskDisplayMode = 415,
		Nullable = 416,
		PadChar = 417,
		PromptChar = 418,
		ProportionalResize = 419,
		ShowCalculatingText = 420,
		SortComparer = 421,
		RowFilterComparer = 422,
		GroupByComparer = 423,
		GroupByEvaluator = 424,
		TabIndex = 425,
		TabStop = 426,
		VertScrollBar = 427,
		CardView = 428,
		ColHeadersVisible = 429,
		GroupHeadersVisible = 430,
		HeaderVisible = 431,
		Expandable = 432,
		AutoPreviewEnabled = 433,
		AutoPreviewMaxLines = 434,
		AutoPreviewIndentation = 435,
		AddButtonToolTipText = 436,
		GroupHeaderLines = 437
	}

	public enum RefreshRow
	{
		RefreshDisplay = 0
	}

	public enum ReserveSortIndicatorSpaceWhenAutoSizing
	{
		WhenVisible = 0,
		WhenColumnIsSortable = 1
	}

	public enum RowArea
	{
		GroupByRowArea = 0,
		RowSelectorArea = 1,
		RowPreviewArea = 2,
		Cell = 3,
		CellArea = 4
	}

	public enum RowConnectorStyle
	{
		Default = 0,
		Inset = 1,
		Raised = 2,
		Solid = 3,
		None = 4
	}

	public enum RowEditTemplateDisplayMode
	{
		Modeless = 0
	}

	/// <summary>
	/// This follows the same scheme as AllowMultiCellOperation. Default (0) sets no bit, and None
	/// is the separate bit 0x40000000, so an explicit None stays distinct from unset. The three UI
	/// bits combine, for example OnDoubleClickRow | RowSelectorImage = 0x5.
	/// </summary>
	[Flags]
	public enum RowEditTemplateUIType
	{
		Default = 0,
		None = 0x40000000,
		OnDoubleClickRow = 0x1,
		OnEnterEditMode = 0x2,
		RowSelectorImage = 0x4
	}

	/// <summary>
	/// DisableFilteredOutRows, not None, is the zero member here.
	/// </summary>
	public enum RowFilterAction
	{
		DisableFilteredOutRows = 0,
		None = 1,
		HideFilteredOutRows = 2
	}

	public enum RowFilterMode
	{
		AllRowsInBand = 0,
		SiblingRowsOnly = 1
	}

	public enum RowLayoutCellNavigation
	{
		Default = 0,
		Snaking = 1
	}

	public enum RowLayoutColumnInfoContext
	{
		Group = 0,
		Column = 1
	}

	public enum RowLayoutItemResizeType
	{
		SizeChange = 0,
		SpanXChange = 1,
		SpanYChange = 2,
		LabelSpanChange = 3
	}

	public enum RowLayoutLabelStyle
	{
		WithCellData = 0,
		Separate = 1
	}

	public enum RowLayoutSizing
	{
		None = 0,
		Vertical = 1,
		Horizontal = 2,
		Both = 3
	}

	public enum RowLayoutStyle
	{
		None = 0,
		GroupLayout = 1,
		ColumnLayout = 2
	}

	/// <summary>
	/// All (0x7FF) is the OR of the eleven category bits, from Appearance (0x1) to Description
	/// (0x400).
	/// </summary>
	[Flags]
	public enum RowPropertyCategories
	{
		Appearance = 0x1,
		Expanded = 0x2,
		CardCompression = 0x4,
		Hidden = 0x8,
		RowSpacing = 0x10,
		Height = 0x20,
		Values = 0x40,
		Editors = 0x80,
		CellTag = 0x100,
		Activation = 0x200,
		Description = 0x400,
		All = 0x7FF
	}

	public enum RowScrollAction
	{
		LineDown = 0,
		LineUp = 1
	}

	public enum RowSelectorHeaderStyle
	{
		Default = 0,
		SeparateElement = 1,
		ExtendFirstColumn = 2,
		None = 3,
		ColumnChooserButton = 4,
		ColumnChooserButtonFixedSize = 5,
		SeparateWithColumnLabels = 6,
		ColumnLabelsOnly = 7,
		ColumnChooserWithSortIndicators = 8,
		ColumnChooserOnly = 9
	}

	public enum RowSelectorNumberStyle
	{
		Default = 0,
		None = 1
	}

	public enum RowSizing
	{
		Default = 0,
		Sychronized = 1,
		Fixed = 2,
		AutoFixed = 3,
		Free = 4,
		AutoFree = 5
	}

	public enum RowSizingArea
	{
		RowSelectorsOnly = 0,
		RowBordersOnly = 1
	}

	public enum RowUpdateCancelAction
	{
		RetainDataAndActivation = 0
	}

	public enum ScrollBounds
	{
		ScrollToLastItem = 0,
		ScrollToFill = 1
	}

	public enum ScrollStyle
	{
		Immediate = 0
	}

	/// <summary>
	/// This enum and ScrollbarVisibility number their choices differently: Hide is 3 here and
	/// Hidden is 2 there. Convert between them by name.
	/// </summary>
	public enum Scrollbar
	{
		Default = 0,
		Show = 1,
		ShowIfNeeded = 2,
		Hide = 3
	}

	public enum ScrollbarVisibility
	{
		Check = 0,
		Visible = 1,
		Hidden = 2
	}

	/// <summary>
	/// The direction a column is sorted in when it is first sorted.
	/// </summary>
	public enum SortDirection
	{
		/// <summary>Not set: the next level's setting is used.</summary>
		Default = 0,
		/// <summary>Not set (the same as Default).</summary>
		NotSet = Default,
		/// <summary>Ascending.</summary>
		Ascending = 1,
		/// <summary>Descending.</summary>
		Descending = 2
	}

	public enum SelectChange
	{
		Group = 0,
		Band = 1,
		Row = 2,
		Col = 3,
		Cell = 4
	}

	/// <summary>
	/// None is the zero member, so an unassigned field allows no selection.
	/// </summary>
	public enum SelectType
	{
		None = 0,
		Single = 1,
		SingleAutoDrag = 2,
		Extended = 3,
		ExtendedAutoDrag = 4
	}

	public enum SizingMode
	{
		Standard = 0,
		Fixed = 1
	}

	public enum SiblingRow
	{
		Last = 0,
		Next = 1,
		Previous = 2
	}

	public enum SortComparisonType
	{
		CaseInsensitive = 0
	}

	/// <summary>
	/// Disabled, not None, is the zero member here.
	/// </summary>
	public enum SortIndicator
	{
		Disabled = 0,
		None = 1,
		Ascending = 2,
		Descending = 3
	}

	/// <summary>
	/// None is 0, and the three separator bits combine up to Headers | FilterRow | TemplateAddRow =
	/// 0x7. No All member is defined.
	/// </summary>
	[Flags]
	public enum SpecialRowSeparator
	{
		None = 0,
		Headers = 0x1,
		FilterRow = 0x2,
		TemplateAddRow = 0x4
	}

	/// <summary>
	/// No member is zero, so an empty set of areas has no name. Areas combine, for example Top |
	/// Bottom = 0x5.
	/// </summary>
	[Flags]
	public enum SummaryDisplayAreas
	{
		Top = 0x1,
		TopFixed = 0x2,
		Bottom = 0x4,
		BottomFixed = 0x8,
		InGroupByRows = 0x10,
		GroupByRowsFooter = 0x20,
		RootRowsFootersOnly = 0x40
	}

	public enum SummaryPosition
	{
		Left = 0,
		Center = 1,
		Right = 2,
		UseSummaryPositionColumn = 3
	}

	/// <summary>
	/// Average is the zero member, so an unassigned field holds Average.
	/// </summary>
	public enum SummaryType
	{
		Average = 0,
		Sum = 1,
		Minimum = 2,
		Maximum = 3,
		Count = 4
	}

	public enum SupportDataErrorInfo
	{
		None = 0,
		RowsAndCells = 1,
		RowsOnly = 2,
		CellsOnly = 3
	}

	/// <summary>
	/// None is 2, so a field of this type that is never assigned holds Top.
	/// </summary>
	public enum TemplateAddRowLocation
	{
		Top = 0,
		Bottom = 1,
		None = 2
	}

	public enum TemplateDisplaySource
	{
		OnRowDoubleClick = 0,
		RowSelectorImage = 1
	}

	public enum TabNavigation
	{
		NextCell = 0,
		NextControl = 1,
		NextControlOnLastCell = 2
	}

	public enum TipStyle
	{
		Default = 0,
		Hide = 1,
		Show = 2
	}

	/// <summary>
	/// NextRow is 6 here but 0 in UltraGridAction, so the combo's and the grid's action numbers
	/// cannot be used for each other.
	/// </summary>
	public enum UltraComboAction
	{
		ToggleDropdown = 0,
		Dropdown = 1,
		CloseDropdown = 2,
		CommitSelectionForSuggestMode = 3,
		FirstRow = 4,
		LastRow = 5,
		NextRow = 6,
		PrevRow = 7,
		PageDown = 8,
		PageUp = 9
	}

	/// <summary>
	/// Several states combine, for example RowActive | DroppedDown = 0x3. DroppedDown (0x2) and
	/// IsDroppedDown (0x80) are separate bits, and so is IsDroppedDownInSuggestMode (0x200), so
	/// setting one does not set the others.
	/// </summary>
	[Flags]
	public enum UltraComboState
	{
		None = 0,
		RowActive = 0x1,
		DroppedDown = 0x2,
		TextBoxVisible = 0x4,
		IsCheckedList = 0x8,
		FilteredList = 0x10,
		Row = 0x20,
		HasEdit = 0x40,
		IsDroppedDown = 0x80,
		ValueProvidedByCheckedItemList = 0x100,
		IsDroppedDownInSuggestMode = 0x200
	}

	public enum UltraComboStyle
	{
		DropDownList = 0,
		DropDown = 1
	}

	public enum UltraGridAction
	{
		NextRow = 0,
		FirstRowInGrid = 1,
		LastRowInGrid = 2,
		PrevRow = 3,
		PageDownRow = 4,
		PageUpRow = 5,
		EnterEditMode = 6,
		ExitEditMode = 7,
		LeaveModeAndMoveToNextCell = 8
	}

	/// <summary>
	/// No member is zero. InEdit (0x40) sits alongside the six capability bits, so CanCopy | InEdit
	/// = 0x41 is a valid combination.
	/// </summary>
	[Flags]
	public enum UltraGridState
	{
		CanCopy = 0x1,
		CanCut = 0x2,
		CanDeleteCells = 0x4,
		CanPaste = 0x8,
		CanRedo = 0x10,
		CanUndo = 0x20,
		InEdit = 0x40
	}

	/// <summary>
	/// Default takes zero, so an unassigned field holds Default.
	/// </summary>
	public enum UpdateMode
	{
		Default = 0,
		OnCellChangeOrLostFocus = 1,
		OnCellChange = 2,
		OnRowChange = 3,
		OnUpdate = 4
	}

	public enum UseScrollWindow
	{
		VerticalOnly = 0,
		Both = 1
	}

	public enum ViewStyle
	{
		SingleBand = 0,
		Office2000 = 1,
		Office2003 = 2,
		OfficeXP = 3,
		Office2007 = 4,
		VisualStudio2005 = 5,
		WindowsVista = 6,
		Office2010 = 7,
		Office2013 = 8,
		VisualStudio2013 = 9,
		MultiBand = 10
	}

	public enum ViewStyleBand
	{
		OutlookGroupBy = 0,
		Vertical = 1
	}

	/// <summary>
	/// These bits combine, for example BandRowWithLabel | SkipTopBorder = 0x5.
	/// </summary>
	[Flags]
	public enum ViewStyleSpecialFlags
	{
		BandRowWithLabel = 0x1,
		DrawLongParentConnector = 0x2,
		SkipTopBorder = 0x4
	}

	public enum VisibleRelation
	{
		First = 0,
		Last = 1,
		Next = 2,
		Previous = 3
	}

	public enum VisibleRowDimensions
	{
		OutsideRow = 0
	}

	/// <summary>
	/// No member is zero, so a value with no constraint set has no name. MinRows | MaxRows = 0x3.
	/// </summary>
	[Flags]
	public enum XsdConstraintFlags
	{
		MinRows = 0x1,
		MaxRows = 0x2,
		Enumeration = 0x4
	}
}
