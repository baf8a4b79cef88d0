using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds the settings a band, or the whole layout, overrides: the Allow... settings, the
	/// selection, sizing, filtering and special-row settings, and the appearances of the grid's
	/// items.
	/// </summary>
	/// <remarks>
	/// <p class="body">A setting that is not set (its ShouldSerialize method returns false) is left
	/// to the next level: the band's override first, then the layout's override, then the grid's
	/// default.</p>
	/// </remarks>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class UltraGridOverride : SubObjectBase
	{
		#region OverrideAppearanceIndex

		/// <summary>
		/// Identifies the appearances an override holds.
		/// </summary>
		public enum OverrideAppearanceIndex
		{
			/// <summary>The ActiveCardCaptionAppearance.</summary>
			ActiveCardCaption = 0,
			/// <summary>The ActiveCellAppearance.</summary>
			ActiveCell = 1,
			/// <summary>The ActiveCellColumnHeaderAppearance.</summary>
			ActiveCellColumnHeaderAppearance = 2,
			/// <summary>The ActiveRowAppearance.</summary>
			ActiveRow = 3,
			/// <summary>The AddRowAppearance.</summary>
			AddRowAppearance = 4,
			/// <summary>The AddRowCellAppearance.</summary>
			AddRowCellAppearance = 5,
			/// <summary>The CardAreaAppearance.</summary>
			CardArea = 6,
			/// <summary>The CardCaptionAppearance.</summary>
			CardCaption = 7,
			/// <summary>The CellAppearance.</summary>
			Cell = 8,
			/// <summary>The CellButtonAppearance.</summary>
			CellButton = 9,
			/// <summary>The ChildBandExpansionIndicatorHeaderAppearance.</summary>
			ChildBandExpansionIndicatorHeaderAppearance = 10,
			/// <summary>The DataErrorCellAppearance.</summary>
			DataErrorCellAppearance = 11,
			/// <summary>The DataErrorRowAppearance.</summary>
			DataErrorRowAppearance = 12,
			/// <summary>The EditCellAppearance.</summary>
			EditCell = 13,
			/// <summary>The FilterCellAppearance.</summary>
			FilterCellAppearance = 14,
			/// <summary>The FilterCellAppearanceActive.</summary>
			FilterCellAppearanceActive = 15,
			/// <summary>The FilterClearButtonAppearance.</summary>
			FilterClearButtonAppearance = 16,
			/// <summary>The FilterOperatorAppearance.</summary>
			FilterOperatorAppearance = 17,
			/// <summary>The FilterRowAppearance.</summary>
			FilterRowAppearance = 18,
			/// <summary>The FilterRowAppearanceActive.</summary>
			FilterRowAppearanceActive = 19,
			/// <summary>The FilteredInCellAppearance.</summary>
			FilteredInCellAppearance = 20,
			/// <summary>The FilteredInRowAppearance.</summary>
			FilteredInRowAppearance = 21,
			/// <summary>The FilteredOutCellAppearance.</summary>
			FilteredOutCellAppearance = 22,
			/// <summary>The FilteredOutRowAppearance.</summary>
			FilteredOutRowAppearance = 23,
			/// <summary>The FixedRowAppearance.</summary>
			FixedRowAppearance = 24,
			/// <summary>The FixedRowCellAppearance.</summary>
			FixedRowCellAppearance = 25,
			/// <summary>The GroupByRowAppearance.</summary>
			GroupByRow = 26,
			/// <summary>The HeaderAppearance.</summary>
			Header = 27,
			/// <summary>The HotTrackCellAppearance.</summary>
			HotTrackCellAppearance = 28,
			/// <summary>The HotTrackHeaderAppearance.</summary>
			HotTrackHeaderAppearance = 29,
			/// <summary>The HotTrackRowAppearance.</summary>
			HotTrackRowAppearance = 30,
			/// <summary>The HotTrackRowCellAppearance.</summary>
			HotTrackRowCellAppearance = 31,
			/// <summary>The MergedCellAppearance.</summary>
			MergedCellAppearance = 32,
			/// <summary>The ReadOnlyCellAppearance.</summary>
			ReadOnlyCellAppearance = 33,
			/// <summary>The RowAppearance.</summary>
			Row = 34,
			/// <summary>The RowAlternateAppearance.</summary>
			RowAlternate = 35,
			/// <summary>The RowSelectorAppearance.</summary>
			RowSelector = 36,
			/// <summary>The RowSelectorHeaderAppearance.</summary>
			RowSelectorHeaderAppearance = 37,
			/// <summary>The SelectedCardCaptionAppearance.</summary>
			SelectedCardCaption = 38,
			/// <summary>The SelectedCellAppearance.</summary>
			SelectedCell = 39,
			/// <summary>The SelectedRowAppearance.</summary>
			SelectedRow = 40,
			/// <summary>The SpecialRowSeparatorAppearance.</summary>
			SpecialRowSeparatorAppearance = 41,
			/// <summary>The TemplateAddRowAppearance.</summary>
			TemplateAddRowAppearance = 42,
			/// <summary>The TemplateAddRowCellAppearance.</summary>
			TemplateAddRowCellAppearance = 43
		}

		#endregion // OverrideAppearanceIndex

		#region Private Members

		private UltraGridLayout layout;
		private AppearanceHolder[] appearanceHolders;

		private DefaultableBoolean activeAppearancesEnabled = DefaultableBoolean.Default;
		private int activeCellBorderThickness = -1;
		private AddRowEditNotificationInterface addRowEditNotificationInterface = AddRowEditNotificationInterface.Default;
		private AllowAddNew? allowAddNew;
		private AllowColMoving? allowColMoving;
		private AllowColSizing? allowColSizing;
		private AllowColSwapping? allowColSwapping;
		private DefaultableBoolean allowDelete = DefaultableBoolean.Default;
		private AllowHeaderEditing allowEditingBandHeaders = AllowHeaderEditing.Default;
		private AllowHeaderEditing allowEditingColumnHeaders = AllowHeaderEditing.Default;
		private AllowHeaderEditing allowEditingGroupHeaders = AllowHeaderEditing.Default;
		private DefaultableBoolean allowGroupBy = DefaultableBoolean.Default;
		private DefaultableBoolean allowGroupCollapsing = DefaultableBoolean.Default;
		private AllowMultiCellOperation allowMultiCellOperations = AllowMultiCellOperation.Default;
		private DefaultableBoolean allowRowFiltering = DefaultableBoolean.Default;
		private RowLayoutSizing? allowRowLayoutCellSizing;
		private GridBagLayoutAllowSpanSizing? allowRowLayoutCellSpanSizing;
		private GridBagLayoutAllowMoving? allowRowLayoutColMoving;
		private RowLayoutSizing? allowRowLayoutLabelSizing;
		private GridBagLayoutAllowSpanSizing? allowRowLayoutLabelSpanSizing;
		private AllowRowSummaries allowRowSummaries = AllowRowSummaries.Default;
		private DefaultableBoolean allowUpdate = DefaultableBoolean.Default;
		private DefaultableBoolean autoEditMode = DefaultableBoolean.Default;
		private AutoResizeColumnWidthOptions autoResizeColumnWidthOptions = AutoResizeColumnWidthOptions.Default;
		private UIElementBorderStyle borderStyleCell = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleEmptyMessageRow = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleFilterCell = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleFilterOperator = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleFilterRow = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleRow = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleSpecialRowSeparator = UIElementBorderStyle.Default;
		private UIElementBorderStyle borderStyleTemplateAddRow = UIElementBorderStyle.Default;
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
		private CellClickAction? cellClickAction;
		private CellDisplayStyle? cellDisplayStyle;
		private int cellPadding = -1;
		private TextOrientationInfo columnHeaderTextOrientation;
		private ColumnSizingArea columnSizingArea = ColumnSizingArea.Default;
		private DragDropIndicatorSettings dragDropIndicatorSettings;
		private FilterClearButtonLocation? filterClearButtonLocation;
		private DefaultableBoolean filterIgnoreDiacritics = DefaultableBoolean.Default;
		private string filterRowPrompt;
		private int filterRowSpacingAfter = -1;
		private int filterRowSpacingBefore = -1;
		private IFilterUIProvider filterUIProvider;
		private FilterUIType filterUIType = FilterUIType.Default;
		private FilterOperandDropDownItems filterOperandDropDownItems = FilterOperandDropDownItems.Default;
		private Color fixedCellSeparatorColor = Color.Empty;
		private FixedHeaderIndicator fixedHeaderIndicator = FixedHeaderIndicator.Default;
		private FixedRowIndicator? fixedRowIndicator;
		private FixedRowSortOrder? fixedRowSortOrder;
		private FixedRowStyle fixedRowStyle = FixedRowStyle.Default;
		private int fixedRowsLimit = -1;
		private DefaultableBoolean fixHeadersOnRight = DefaultableBoolean.Default;
		private FormulaRowIndexSource? formulaRowIndexSource;
		private string groupByRowDescriptionMask;
		private GroupByRowExpansionStyle groupByRowExpansionStyle = GroupByRowExpansionStyle.Default;
		private GroupByRowInitialExpansionState groupByRowInitialExpansionState = GroupByRowInitialExpansionState.Default;
		private GroupBySummaryDisplayStyle? groupBySummaryDisplayStyle;
		private TextOrientationInfo groupHeaderTextOrientation;
		private HeaderCheckBoxAlignment headerCheckBoxAlignment = HeaderCheckBoxAlignment.Default;
		private HeaderCheckBoxSynchronization headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
		private HeaderCheckBoxVisibility headerCheckBoxVisibility = HeaderCheckBoxVisibility.Default;
		private HeaderClickAction? headerClickAction;
		private HeaderPlacement headerPlacement = HeaderPlacement.Default;
		private HeaderStyle headerStyle = HeaderStyle.Default;
		private SortDirection initialSortDirection = SortDirection.Default;
		private int minRowHeight = -1;
		private MultiCellSelectionMode multiCellSelectionMode = MultiCellSelectionMode.Default;
		private DefaultableBoolean noRowsInDataSourceMessageEnabled = DefaultableBoolean.Default;
		private string noRowsInDataSourceMessageText;
		private DefaultableBoolean noVisibleRowsMessageEnabled = DefaultableBoolean.Default;
		private string noVisibleRowsMessageText;
		private ReserveSortIndicatorSpaceWhenAutoSizing? reserveSortIndicatorSpaceWhenAutoSizing;
		private Image rowEditTemplateRowSelectorImage;
		private RowEditTemplateUIType rowEditTemplateUIType = RowEditTemplateUIType.Default;
		private RowFilterAction? rowFilterAction;
		private RowFilterMode? rowFilterMode;
		private RowLayoutCellNavigation rowLayoutCellNavigationVertical = RowLayoutCellNavigation.Default;
		private RowSelectorNumberStyle rowSelectorNumberStyle = RowSelectorNumberStyle.Default;
		private DefaultableBoolean rowSelectors = DefaultableBoolean.Default;
		private HeaderStyle rowSelectorStyle = HeaderStyle.Default;
		private int rowSelectorWidth = -1;
		private RowSizing rowSizing = RowSizing.Default;
		private RowSizingArea? rowSizingArea;
		private int rowSpacingAfter = -1;
		private int rowSpacingBefore = -1;
		private DefaultableBoolean selectedAppearancesEnabled = DefaultableBoolean.Default;
		private SelectType? selectTypeCell;
		private SelectType? selectTypeCol;
		private SelectType? selectTypeGroupByRow;
		private SelectType? selectTypeRow;
		private int sequenceEmptyMessageRow = -1;
		private int sequenceFilterRow = -1;
		private int sequenceFixedAddRow = -1;
		private int sequenceSummaryRow = -1;
		private SpecialRowSeparator? specialRowSeparator;
		private int specialRowSeparatorHeight = -1;
		private DefaultableBoolean summaryFooterCaptionVisible = DefaultableBoolean.Default;
		private SupportDataErrorInfo? supportDataErrorInfo;
		private string templateAddRowPrompt;
		private int templateAddRowSpacingAfter = -1;
		private int templateAddRowSpacingBefore = -1;
		private DefaultableBoolean useExternalSummaryCalculator = DefaultableBoolean.Default;
		private DefaultableBoolean wrapHeaderText = DefaultableBoolean.Default;

		#endregion // Private Members

		#region Constructor

		internal UltraGridOverride( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		#endregion // Constructor

		#region Settings

		/// <summary>
		/// Returns or sets whether the active row and cell appearances are applied.
		/// </summary>
		public DefaultableBoolean ActiveAppearancesEnabled
		{
			get { return this.activeAppearancesEnabled; }
			set
			{
				if ( this.activeAppearancesEnabled == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.activeAppearancesEnabled = value;
				this.NotifyPropChange( PropertyIds.ActiveAppearancesEnabled );
			}
		}

		/// <summary>
		/// Returns true when ActiveAppearancesEnabled is set.
		/// </summary>
		public bool ShouldSerializeActiveAppearancesEnabled( )
		{
			return DefaultableBoolean.Default != this.activeAppearancesEnabled;
		}

		/// <summary>
		/// Resets ActiveAppearancesEnabled.
		/// </summary>
		public void ResetActiveAppearancesEnabled( )
		{
			if ( ! this.ShouldSerializeActiveAppearancesEnabled( ) )
				return;

			this.activeAppearancesEnabled = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.ActiveAppearancesEnabled );
		}

		/// <summary>
		/// Returns or sets the thickness of the border drawn around the active cell.
		/// </summary>
		public int ActiveCellBorderThickness
		{
			get { return this.activeCellBorderThickness; }
			set
			{
				if ( this.activeCellBorderThickness == value )
					return;

				this.activeCellBorderThickness = value;
				this.NotifyPropChange( PropertyIds.ActiveCellBorderThickness );
			}
		}

		/// <summary>
		/// Returns true when ActiveCellBorderThickness is set.
		/// </summary>
		public bool ShouldSerializeActiveCellBorderThickness( )
		{
			return this.activeCellBorderThickness >= 0;
		}

		/// <summary>
		/// Resets ActiveCellBorderThickness.
		/// </summary>
		public void ResetActiveCellBorderThickness( )
		{
			if ( ! this.ShouldSerializeActiveCellBorderThickness( ) )
				return;

			this.activeCellBorderThickness = -1;
			this.NotifyPropChange( PropertyIds.ActiveCellBorderThickness );
		}

		/// <summary>
		/// Returns or sets which interface the grid uses to tell the data source about editing the add row.
		/// </summary>
		public AddRowEditNotificationInterface AddRowEditNotificationInterface
		{
			get { return this.addRowEditNotificationInterface; }
			set
			{
				if ( this.addRowEditNotificationInterface == value )
					return;

				GridUtils.ValidateEnum( typeof( AddRowEditNotificationInterface ), value );

				this.addRowEditNotificationInterface = value;
				this.NotifyPropChange( PropertyIds.AddRowEditNotificationInterface );
			}
		}

		/// <summary>
		/// Returns true when AddRowEditNotificationInterface is set.
		/// </summary>
		public bool ShouldSerializeAddRowEditNotificationInterface( )
		{
			return AddRowEditNotificationInterface.Default != this.addRowEditNotificationInterface;
		}

		/// <summary>
		/// Resets AddRowEditNotificationInterface.
		/// </summary>
		public void ResetAddRowEditNotificationInterface( )
		{
			if ( ! this.ShouldSerializeAddRowEditNotificationInterface( ) )
				return;

			this.addRowEditNotificationInterface = AddRowEditNotificationInterface.Default;
			this.NotifyPropChange( PropertyIds.AddRowEditNotificationInterface );
		}

		/// <summary>
		/// Returns or sets whether and where the user can add rows.
		/// </summary>
		public AllowAddNew AllowAddNew
		{
			get { return this.allowAddNew ?? default( AllowAddNew ); }
			set
			{
				if ( null != this.allowAddNew && this.allowAddNew.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowAddNew ), value );

				this.allowAddNew = value;
				this.NotifyPropChange( PropertyIds.AllowAddNew );
			}
		}

		/// <summary>
		/// Returns true when AllowAddNew is set.
		/// </summary>
		public bool ShouldSerializeAllowAddNew( )
		{
			return null != this.allowAddNew;
		}

		/// <summary>
		/// Resets AllowAddNew.
		/// </summary>
		public void ResetAllowAddNew( )
		{
			if ( ! this.ShouldSerializeAllowAddNew( ) )
				return;

			this.allowAddNew = null;
			this.NotifyPropChange( PropertyIds.AllowAddNew );
		}

		/// <summary>
		/// Returns or sets whether the user can move columns.
		/// </summary>
		public AllowColMoving AllowColMoving
		{
			get { return this.allowColMoving ?? default( AllowColMoving ); }
			set
			{
				if ( null != this.allowColMoving && this.allowColMoving.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowColMoving ), value );

				this.allowColMoving = value;
				this.NotifyPropChange( PropertyIds.AllowColMoving );
			}
		}

		/// <summary>
		/// Returns true when AllowColMoving is set.
		/// </summary>
		public bool ShouldSerializeAllowColMoving( )
		{
			return null != this.allowColMoving;
		}

		/// <summary>
		/// Resets AllowColMoving.
		/// </summary>
		public void ResetAllowColMoving( )
		{
			if ( ! this.ShouldSerializeAllowColMoving( ) )
				return;

			this.allowColMoving = null;
			this.NotifyPropChange( PropertyIds.AllowColMoving );
		}

		/// <summary>
		/// Returns or sets whether the user can size columns.
		/// </summary>
		public AllowColSizing AllowColSizing
		{
			get { return this.allowColSizing ?? default( AllowColSizing ); }
			set
			{
				if ( null != this.allowColSizing && this.allowColSizing.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowColSizing ), value );

				this.allowColSizing = value;
				this.NotifyPropChange( PropertyIds.AllowColSizing );
			}
		}

		/// <summary>
		/// Returns true when AllowColSizing is set.
		/// </summary>
		public bool ShouldSerializeAllowColSizing( )
		{
			return null != this.allowColSizing;
		}

		/// <summary>
		/// Resets AllowColSizing.
		/// </summary>
		public void ResetAllowColSizing( )
		{
			if ( ! this.ShouldSerializeAllowColSizing( ) )
				return;

			this.allowColSizing = null;
			this.NotifyPropChange( PropertyIds.AllowColSizing );
		}

		/// <summary>
		/// Returns or sets whether the user can swap columns.
		/// </summary>
		public AllowColSwapping AllowColSwapping
		{
			get { return this.allowColSwapping ?? default( AllowColSwapping ); }
			set
			{
				if ( null != this.allowColSwapping && this.allowColSwapping.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowColSwapping ), value );

				this.allowColSwapping = value;
				this.NotifyPropChange( PropertyIds.AllowColSwapping );
			}
		}

		/// <summary>
		/// Returns true when AllowColSwapping is set.
		/// </summary>
		public bool ShouldSerializeAllowColSwapping( )
		{
			return null != this.allowColSwapping;
		}

		/// <summary>
		/// Resets AllowColSwapping.
		/// </summary>
		public void ResetAllowColSwapping( )
		{
			if ( ! this.ShouldSerializeAllowColSwapping( ) )
				return;

			this.allowColSwapping = null;
			this.NotifyPropChange( PropertyIds.AllowColSwapping );
		}

		/// <summary>
		/// Returns or sets whether the user can delete rows.
		/// </summary>
		public DefaultableBoolean AllowDelete
		{
			get { return this.allowDelete; }
			set
			{
				if ( this.allowDelete == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.allowDelete = value;
				this.NotifyPropChange( PropertyIds.AllowDelete );
			}
		}

		/// <summary>
		/// Returns true when AllowDelete is set.
		/// </summary>
		public bool ShouldSerializeAllowDelete( )
		{
			return DefaultableBoolean.Default != this.allowDelete;
		}

		/// <summary>
		/// Resets AllowDelete.
		/// </summary>
		public void ResetAllowDelete( )
		{
			if ( ! this.ShouldSerializeAllowDelete( ) )
				return;

			this.allowDelete = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.AllowDelete );
		}

		/// <summary>
		/// Returns or sets whether the user can edit band header captions.
		/// </summary>
		public AllowHeaderEditing AllowEditingBandHeaders
		{
			get { return this.allowEditingBandHeaders; }
			set
			{
				if ( this.allowEditingBandHeaders == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowHeaderEditing ), value );

				this.allowEditingBandHeaders = value;
				this.NotifyPropChange( PropertyIds.AllowEditingBandHeaders );
			}
		}

		/// <summary>
		/// Returns true when AllowEditingBandHeaders is set.
		/// </summary>
		public bool ShouldSerializeAllowEditingBandHeaders( )
		{
			return AllowHeaderEditing.Default != this.allowEditingBandHeaders;
		}

		/// <summary>
		/// Resets AllowEditingBandHeaders.
		/// </summary>
		public void ResetAllowEditingBandHeaders( )
		{
			if ( ! this.ShouldSerializeAllowEditingBandHeaders( ) )
				return;

			this.allowEditingBandHeaders = AllowHeaderEditing.Default;
			this.NotifyPropChange( PropertyIds.AllowEditingBandHeaders );
		}

		/// <summary>
		/// Returns or sets whether the user can edit column header captions.
		/// </summary>
		public AllowHeaderEditing AllowEditingColumnHeaders
		{
			get { return this.allowEditingColumnHeaders; }
			set
			{
				if ( this.allowEditingColumnHeaders == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowHeaderEditing ), value );

				this.allowEditingColumnHeaders = value;
				this.NotifyPropChange( PropertyIds.AllowEditingColumnHeaders );
			}
		}

		/// <summary>
		/// Returns true when AllowEditingColumnHeaders is set.
		/// </summary>
		public bool ShouldSerializeAllowEditingColumnHeaders( )
		{
			return AllowHeaderEditing.Default != this.allowEditingColumnHeaders;
		}

		/// <summary>
		/// Resets AllowEditingColumnHeaders.
		/// </summary>
		public void ResetAllowEditingColumnHeaders( )
		{
			if ( ! this.ShouldSerializeAllowEditingColumnHeaders( ) )
				return;

			this.allowEditingColumnHeaders = AllowHeaderEditing.Default;
			this.NotifyPropChange( PropertyIds.AllowEditingColumnHeaders );
		}

		/// <summary>
		/// Returns or sets whether the user can edit group header captions.
		/// </summary>
		public AllowHeaderEditing AllowEditingGroupHeaders
		{
			get { return this.allowEditingGroupHeaders; }
			set
			{
				if ( this.allowEditingGroupHeaders == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowHeaderEditing ), value );

				this.allowEditingGroupHeaders = value;
				this.NotifyPropChange( PropertyIds.AllowEditingGroupHeaders );
			}
		}

		/// <summary>
		/// Returns true when AllowEditingGroupHeaders is set.
		/// </summary>
		public bool ShouldSerializeAllowEditingGroupHeaders( )
		{
			return AllowHeaderEditing.Default != this.allowEditingGroupHeaders;
		}

		/// <summary>
		/// Resets AllowEditingGroupHeaders.
		/// </summary>
		public void ResetAllowEditingGroupHeaders( )
		{
			if ( ! this.ShouldSerializeAllowEditingGroupHeaders( ) )
				return;

			this.allowEditingGroupHeaders = AllowHeaderEditing.Default;
			this.NotifyPropChange( PropertyIds.AllowEditingGroupHeaders );
		}

		/// <summary>
		/// Returns or sets whether the user can group rows by a column.
		/// </summary>
		public DefaultableBoolean AllowGroupBy
		{
			get { return this.allowGroupBy; }
			set
			{
				if ( this.allowGroupBy == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.allowGroupBy = value;
				this.NotifyPropChange( PropertyIds.AllowGroupBy );
			}
		}

		/// <summary>
		/// Returns true when AllowGroupBy is set.
		/// </summary>
		public bool ShouldSerializeAllowGroupBy( )
		{
			return DefaultableBoolean.Default != this.allowGroupBy;
		}

		/// <summary>
		/// Resets AllowGroupBy.
		/// </summary>
		public void ResetAllowGroupBy( )
		{
			if ( ! this.ShouldSerializeAllowGroupBy( ) )
				return;

			this.allowGroupBy = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.AllowGroupBy );
		}

		/// <summary>
		/// Returns or sets whether the user can collapse groups.
		/// </summary>
		public DefaultableBoolean AllowGroupCollapsing
		{
			get { return this.allowGroupCollapsing; }
			set
			{
				if ( this.allowGroupCollapsing == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.allowGroupCollapsing = value;
				this.NotifyPropChange( PropertyIds.AllowGroupCollapsing );
			}
		}

		/// <summary>
		/// Returns true when AllowGroupCollapsing is set.
		/// </summary>
		public bool ShouldSerializeAllowGroupCollapsing( )
		{
			return DefaultableBoolean.Default != this.allowGroupCollapsing;
		}

		/// <summary>
		/// Resets AllowGroupCollapsing.
		/// </summary>
		public void ResetAllowGroupCollapsing( )
		{
			if ( ! this.ShouldSerializeAllowGroupCollapsing( ) )
				return;

			this.allowGroupCollapsing = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.AllowGroupCollapsing );
		}

		/// <summary>
		/// Returns or sets which multi-cell operations (copy, cut, paste, undo...) the user can perform.
		/// </summary>
		public AllowMultiCellOperation AllowMultiCellOperations
		{
			get { return this.allowMultiCellOperations; }
			set
			{
				if ( this.allowMultiCellOperations == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowMultiCellOperation ), value );

				this.allowMultiCellOperations = value;
				this.NotifyPropChange( PropertyIds.AllowMultiCellOperations );
			}
		}

		/// <summary>
		/// Returns true when AllowMultiCellOperations is set.
		/// </summary>
		public bool ShouldSerializeAllowMultiCellOperations( )
		{
			return AllowMultiCellOperation.Default != this.allowMultiCellOperations;
		}

		/// <summary>
		/// Resets AllowMultiCellOperations.
		/// </summary>
		public void ResetAllowMultiCellOperations( )
		{
			if ( ! this.ShouldSerializeAllowMultiCellOperations( ) )
				return;

			this.allowMultiCellOperations = AllowMultiCellOperation.Default;
			this.NotifyPropChange( PropertyIds.AllowMultiCellOperations );
		}

		/// <summary>
		/// Returns or sets whether the user can filter rows.
		/// </summary>
		public DefaultableBoolean AllowRowFiltering
		{
			get { return this.allowRowFiltering; }
			set
			{
				if ( this.allowRowFiltering == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.allowRowFiltering = value;
				this.NotifyPropChange( PropertyIds.AllowRowFiltering );
			}
		}

		/// <summary>
		/// Returns true when AllowRowFiltering is set.
		/// </summary>
		public bool ShouldSerializeAllowRowFiltering( )
		{
			return DefaultableBoolean.Default != this.allowRowFiltering;
		}

		/// <summary>
		/// Resets AllowRowFiltering.
		/// </summary>
		public void ResetAllowRowFiltering( )
		{
			if ( ! this.ShouldSerializeAllowRowFiltering( ) )
				return;

			this.allowRowFiltering = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.AllowRowFiltering );
		}

		/// <summary>
		/// Returns or sets how the user can size cells in a row layout.
		/// </summary>
		public RowLayoutSizing AllowRowLayoutCellSizing
		{
			get { return this.allowRowLayoutCellSizing ?? default( RowLayoutSizing ); }
			set
			{
				if ( null != this.allowRowLayoutCellSizing && this.allowRowLayoutCellSizing.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( RowLayoutSizing ), value );

				this.allowRowLayoutCellSizing = value;
				this.NotifyPropChange( PropertyIds.AllowRowLayoutCellSizing );
			}
		}

		/// <summary>
		/// Returns true when AllowRowLayoutCellSizing is set.
		/// </summary>
		public bool ShouldSerializeAllowRowLayoutCellSizing( )
		{
			return null != this.allowRowLayoutCellSizing;
		}

		/// <summary>
		/// Resets AllowRowLayoutCellSizing.
		/// </summary>
		public void ResetAllowRowLayoutCellSizing( )
		{
			if ( ! this.ShouldSerializeAllowRowLayoutCellSizing( ) )
				return;

			this.allowRowLayoutCellSizing = null;
			this.NotifyPropChange( PropertyIds.AllowRowLayoutCellSizing );
		}

		/// <summary>
		/// Returns or sets whether the user can change cell spans in a row layout.
		/// </summary>
		public GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizing
		{
			get { return this.allowRowLayoutCellSpanSizing ?? default( GridBagLayoutAllowSpanSizing ); }
			set
			{
				if ( null != this.allowRowLayoutCellSpanSizing && this.allowRowLayoutCellSpanSizing.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( GridBagLayoutAllowSpanSizing ), value );

				this.allowRowLayoutCellSpanSizing = value;
				this.NotifyPropChange( PropertyIds.AllowRowLayoutCellSpanSizing );
			}
		}

		/// <summary>
		/// Returns true when AllowRowLayoutCellSpanSizing is set.
		/// </summary>
		public bool ShouldSerializeAllowRowLayoutCellSpanSizing( )
		{
			return null != this.allowRowLayoutCellSpanSizing;
		}

		/// <summary>
		/// Resets AllowRowLayoutCellSpanSizing.
		/// </summary>
		public void ResetAllowRowLayoutCellSpanSizing( )
		{
			if ( ! this.ShouldSerializeAllowRowLayoutCellSpanSizing( ) )
				return;

			this.allowRowLayoutCellSpanSizing = null;
			this.NotifyPropChange( PropertyIds.AllowRowLayoutCellSpanSizing );
		}

		/// <summary>
		/// Returns or sets whether the user can move items in a row layout.
		/// </summary>
		public GridBagLayoutAllowMoving AllowRowLayoutColMoving
		{
			get { return this.allowRowLayoutColMoving ?? default( GridBagLayoutAllowMoving ); }
			set
			{
				if ( null != this.allowRowLayoutColMoving && this.allowRowLayoutColMoving.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( GridBagLayoutAllowMoving ), value );

				this.allowRowLayoutColMoving = value;
				this.NotifyPropChange( PropertyIds.AllowRowLayoutColMoving );
			}
		}

		/// <summary>
		/// Returns true when AllowRowLayoutColMoving is set.
		/// </summary>
		public bool ShouldSerializeAllowRowLayoutColMoving( )
		{
			return null != this.allowRowLayoutColMoving;
		}

		/// <summary>
		/// Resets AllowRowLayoutColMoving.
		/// </summary>
		public void ResetAllowRowLayoutColMoving( )
		{
			if ( ! this.ShouldSerializeAllowRowLayoutColMoving( ) )
				return;

			this.allowRowLayoutColMoving = null;
			this.NotifyPropChange( PropertyIds.AllowRowLayoutColMoving );
		}

		/// <summary>
		/// Returns or sets how the user can size labels in a row layout.
		/// </summary>
		public RowLayoutSizing AllowRowLayoutLabelSizing
		{
			get { return this.allowRowLayoutLabelSizing ?? default( RowLayoutSizing ); }
			set
			{
				if ( null != this.allowRowLayoutLabelSizing && this.allowRowLayoutLabelSizing.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( RowLayoutSizing ), value );

				this.allowRowLayoutLabelSizing = value;
				this.NotifyPropChange( PropertyIds.AllowRowLayoutLabelSizing );
			}
		}

		/// <summary>
		/// Returns true when AllowRowLayoutLabelSizing is set.
		/// </summary>
		public bool ShouldSerializeAllowRowLayoutLabelSizing( )
		{
			return null != this.allowRowLayoutLabelSizing;
		}

		/// <summary>
		/// Resets AllowRowLayoutLabelSizing.
		/// </summary>
		public void ResetAllowRowLayoutLabelSizing( )
		{
			if ( ! this.ShouldSerializeAllowRowLayoutLabelSizing( ) )
				return;

			this.allowRowLayoutLabelSizing = null;
			this.NotifyPropChange( PropertyIds.AllowRowLayoutLabelSizing );
		}

		/// <summary>
		/// Returns or sets whether the user can change label spans in a row layout.
		/// </summary>
		public GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizing
		{
			get { return this.allowRowLayoutLabelSpanSizing ?? default( GridBagLayoutAllowSpanSizing ); }
			set
			{
				if ( null != this.allowRowLayoutLabelSpanSizing && this.allowRowLayoutLabelSpanSizing.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( GridBagLayoutAllowSpanSizing ), value );

				this.allowRowLayoutLabelSpanSizing = value;
				this.NotifyPropChange( PropertyIds.AllowRowLayoutLabelSpanSizing );
			}
		}

		/// <summary>
		/// Returns true when AllowRowLayoutLabelSpanSizing is set.
		/// </summary>
		public bool ShouldSerializeAllowRowLayoutLabelSpanSizing( )
		{
			return null != this.allowRowLayoutLabelSpanSizing;
		}

		/// <summary>
		/// Resets AllowRowLayoutLabelSpanSizing.
		/// </summary>
		public void ResetAllowRowLayoutLabelSpanSizing( )
		{
			if ( ! this.ShouldSerializeAllowRowLayoutLabelSpanSizing( ) )
				return;

			this.allowRowLayoutLabelSpanSizing = null;
			this.NotifyPropChange( PropertyIds.AllowRowLayoutLabelSpanSizing );
		}

		/// <summary>
		/// Returns or sets whether and how the user can add summaries.
		/// </summary>
		public AllowRowSummaries AllowRowSummaries
		{
			get { return this.allowRowSummaries; }
			set
			{
				if ( this.allowRowSummaries == value )
					return;

				GridUtils.ValidateEnum( typeof( AllowRowSummaries ), value );

				this.allowRowSummaries = value;
				this.NotifyPropChange( PropertyIds.AllowRowSummaries );
			}
		}

		/// <summary>
		/// Returns true when AllowRowSummaries is set.
		/// </summary>
		public bool ShouldSerializeAllowRowSummaries( )
		{
			return AllowRowSummaries.Default != this.allowRowSummaries;
		}

		/// <summary>
		/// Resets AllowRowSummaries.
		/// </summary>
		public void ResetAllowRowSummaries( )
		{
			if ( ! this.ShouldSerializeAllowRowSummaries( ) )
				return;

			this.allowRowSummaries = AllowRowSummaries.Default;
			this.NotifyPropChange( PropertyIds.AllowRowSummaries );
		}

		/// <summary>
		/// Returns or sets whether the user can change cell values.
		/// </summary>
		public DefaultableBoolean AllowUpdate
		{
			get { return this.allowUpdate; }
			set
			{
				if ( this.allowUpdate == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.allowUpdate = value;
				this.NotifyPropChange( PropertyIds.AllowUpdate );
			}
		}

		/// <summary>
		/// Returns true when AllowUpdate is set.
		/// </summary>
		public bool ShouldSerializeAllowUpdate( )
		{
			return DefaultableBoolean.Default != this.allowUpdate;
		}

		/// <summary>
		/// Resets AllowUpdate.
		/// </summary>
		public void ResetAllowUpdate( )
		{
			if ( ! this.ShouldSerializeAllowUpdate( ) )
				return;

			this.allowUpdate = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.AllowUpdate );
		}

		/// <summary>
		/// Returns or sets whether the cell's editor completes typed text from its value list.
		/// </summary>
		public DefaultableBoolean AutoEditMode
		{
			get { return this.autoEditMode; }
			set
			{
				if ( this.autoEditMode == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.autoEditMode = value;
				this.NotifyPropChange( PropertyIds.AutoEditMode );
			}
		}

		/// <summary>
		/// Returns true when AutoEditMode is set.
		/// </summary>
		public bool ShouldSerializeAutoEditMode( )
		{
			return DefaultableBoolean.Default != this.autoEditMode;
		}

		/// <summary>
		/// Resets AutoEditMode.
		/// </summary>
		public void ResetAutoEditMode( )
		{
			if ( ! this.ShouldSerializeAutoEditMode( ) )
				return;

			this.autoEditMode = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.AutoEditMode );
		}

		/// <summary>
		/// Returns or sets what is measured when a column is sized to its contents.
		/// </summary>
		public AutoResizeColumnWidthOptions AutoResizeColumnWidthOptions
		{
			get { return this.autoResizeColumnWidthOptions; }
			set
			{
				if ( this.autoResizeColumnWidthOptions == value )
					return;

				GridUtils.ValidateEnum( typeof( AutoResizeColumnWidthOptions ), value );

				this.autoResizeColumnWidthOptions = value;
				this.NotifyPropChange( PropertyIds.AutoResizeColumnWidthOptions );
			}
		}

		/// <summary>
		/// Returns true when AutoResizeColumnWidthOptions is set.
		/// </summary>
		public bool ShouldSerializeAutoResizeColumnWidthOptions( )
		{
			return AutoResizeColumnWidthOptions.Default != this.autoResizeColumnWidthOptions;
		}

		/// <summary>
		/// Resets AutoResizeColumnWidthOptions.
		/// </summary>
		public void ResetAutoResizeColumnWidthOptions( )
		{
			if ( ! this.ShouldSerializeAutoResizeColumnWidthOptions( ) )
				return;

			this.autoResizeColumnWidthOptions = AutoResizeColumnWidthOptions.Default;
			this.NotifyPropChange( PropertyIds.AutoResizeColumnWidthOptions );
		}

		/// <summary>
		/// Returns or sets the border style of cells.
		/// </summary>
		public UIElementBorderStyle BorderStyleCell
		{
			get { return this.borderStyleCell; }
			set
			{
				if ( this.borderStyleCell == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleCell = value;
				this.NotifyPropChange( PropertyIds.BorderStyleCell );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleCell is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleCell( )
		{
			return UIElementBorderStyle.Default != this.borderStyleCell;
		}

		/// <summary>
		/// Resets BorderStyleCell.
		/// </summary>
		public void ResetBorderStyleCell( )
		{
			if ( ! this.ShouldSerializeBorderStyleCell( ) )
				return;

			this.borderStyleCell = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleCell );
		}

		/// <summary>
		/// Returns or sets the border style of the empty-message row.
		/// </summary>
		public UIElementBorderStyle BorderStyleEmptyMessageRow
		{
			get { return this.borderStyleEmptyMessageRow; }
			set
			{
				if ( this.borderStyleEmptyMessageRow == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleEmptyMessageRow = value;
				this.NotifyPropChange( PropertyIds.BorderStyleEmptyMessageRow );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleEmptyMessageRow is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleEmptyMessageRow( )
		{
			return UIElementBorderStyle.Default != this.borderStyleEmptyMessageRow;
		}

		/// <summary>
		/// Resets BorderStyleEmptyMessageRow.
		/// </summary>
		public void ResetBorderStyleEmptyMessageRow( )
		{
			if ( ! this.ShouldSerializeBorderStyleEmptyMessageRow( ) )
				return;

			this.borderStyleEmptyMessageRow = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleEmptyMessageRow );
		}

		/// <summary>
		/// Returns or sets the border style of filter row cells.
		/// </summary>
		public UIElementBorderStyle BorderStyleFilterCell
		{
			get { return this.borderStyleFilterCell; }
			set
			{
				if ( this.borderStyleFilterCell == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleFilterCell = value;
				this.NotifyPropChange( PropertyIds.BorderStyleFilterCell );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleFilterCell is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleFilterCell( )
		{
			return UIElementBorderStyle.Default != this.borderStyleFilterCell;
		}

		/// <summary>
		/// Resets BorderStyleFilterCell.
		/// </summary>
		public void ResetBorderStyleFilterCell( )
		{
			if ( ! this.ShouldSerializeBorderStyleFilterCell( ) )
				return;

			this.borderStyleFilterCell = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleFilterCell );
		}

		/// <summary>
		/// Returns or sets the border style of filter operators.
		/// </summary>
		public UIElementBorderStyle BorderStyleFilterOperator
		{
			get { return this.borderStyleFilterOperator; }
			set
			{
				if ( this.borderStyleFilterOperator == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleFilterOperator = value;
				this.NotifyPropChange( PropertyIds.BorderStyleFilterOperator );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleFilterOperator is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleFilterOperator( )
		{
			return UIElementBorderStyle.Default != this.borderStyleFilterOperator;
		}

		/// <summary>
		/// Resets BorderStyleFilterOperator.
		/// </summary>
		public void ResetBorderStyleFilterOperator( )
		{
			if ( ! this.ShouldSerializeBorderStyleFilterOperator( ) )
				return;

			this.borderStyleFilterOperator = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleFilterOperator );
		}

		/// <summary>
		/// Returns or sets the border style of the filter row.
		/// </summary>
		public UIElementBorderStyle BorderStyleFilterRow
		{
			get { return this.borderStyleFilterRow; }
			set
			{
				if ( this.borderStyleFilterRow == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleFilterRow = value;
				this.NotifyPropChange( PropertyIds.BorderStyleFilterRow );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleFilterRow is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleFilterRow( )
		{
			return UIElementBorderStyle.Default != this.borderStyleFilterRow;
		}

		/// <summary>
		/// Resets BorderStyleFilterRow.
		/// </summary>
		public void ResetBorderStyleFilterRow( )
		{
			if ( ! this.ShouldSerializeBorderStyleFilterRow( ) )
				return;

			this.borderStyleFilterRow = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleFilterRow );
		}

		/// <summary>
		/// Returns or sets the border style of rows.
		/// </summary>
		public UIElementBorderStyle BorderStyleRow
		{
			get { return this.borderStyleRow; }
			set
			{
				if ( this.borderStyleRow == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleRow = value;
				this.NotifyPropChange( PropertyIds.BorderStyleRow );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleRow is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleRow( )
		{
			return UIElementBorderStyle.Default != this.borderStyleRow;
		}

		/// <summary>
		/// Resets BorderStyleRow.
		/// </summary>
		public void ResetBorderStyleRow( )
		{
			if ( ! this.ShouldSerializeBorderStyleRow( ) )
				return;

			this.borderStyleRow = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleRow );
		}

		/// <summary>
		/// Returns or sets the border style of the special row separator.
		/// </summary>
		public UIElementBorderStyle BorderStyleSpecialRowSeparator
		{
			get { return this.borderStyleSpecialRowSeparator; }
			set
			{
				if ( this.borderStyleSpecialRowSeparator == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleSpecialRowSeparator = value;
				this.NotifyPropChange( PropertyIds.BorderStyleSpecialRowSeparator );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleSpecialRowSeparator is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleSpecialRowSeparator( )
		{
			return UIElementBorderStyle.Default != this.borderStyleSpecialRowSeparator;
		}

		/// <summary>
		/// Resets BorderStyleSpecialRowSeparator.
		/// </summary>
		public void ResetBorderStyleSpecialRowSeparator( )
		{
			if ( ! this.ShouldSerializeBorderStyleSpecialRowSeparator( ) )
				return;

			this.borderStyleSpecialRowSeparator = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleSpecialRowSeparator );
		}

		/// <summary>
		/// Returns or sets the border style of the template add row.
		/// </summary>
		public UIElementBorderStyle BorderStyleTemplateAddRow
		{
			get { return this.borderStyleTemplateAddRow; }
			set
			{
				if ( this.borderStyleTemplateAddRow == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementBorderStyle ), value );

				this.borderStyleTemplateAddRow = value;
				this.NotifyPropChange( PropertyIds.BorderStyleTemplateAddRow );
			}
		}

		/// <summary>
		/// Returns true when BorderStyleTemplateAddRow is set.
		/// </summary>
		public bool ShouldSerializeBorderStyleTemplateAddRow( )
		{
			return UIElementBorderStyle.Default != this.borderStyleTemplateAddRow;
		}

		/// <summary>
		/// Resets BorderStyleTemplateAddRow.
		/// </summary>
		public void ResetBorderStyleTemplateAddRow( )
		{
			if ( ! this.ShouldSerializeBorderStyleTemplateAddRow( ) )
				return;

			this.borderStyleTemplateAddRow = UIElementBorderStyle.Default;
			this.NotifyPropChange( PropertyIds.BorderStyleTemplateAddRow );
		}

		/// <summary>
		/// Returns or sets the style of buttons.
		/// </summary>
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set
			{
				if ( this.buttonStyle == value )
					return;

				GridUtils.ValidateEnum( typeof( UIElementButtonStyle ), value );

				this.buttonStyle = value;
				this.NotifyPropChange( PropertyIds.ButtonStyle );
			}
		}

		/// <summary>
		/// Returns true when ButtonStyle is set.
		/// </summary>
		public bool ShouldSerializeButtonStyle( )
		{
			return UIElementButtonStyle.Default != this.buttonStyle;
		}

		/// <summary>
		/// Resets ButtonStyle.
		/// </summary>
		public void ResetButtonStyle( )
		{
			if ( ! this.ShouldSerializeButtonStyle( ) )
				return;

			this.buttonStyle = UIElementButtonStyle.Default;
			this.NotifyPropChange( PropertyIds.ButtonStyle );
		}

		/// <summary>
		/// Returns or sets what a click on a cell does.
		/// </summary>
		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction ?? default( CellClickAction ); }
			set
			{
				if ( null != this.cellClickAction && this.cellClickAction.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( CellClickAction ), value );

				this.cellClickAction = value;
				this.NotifyPropChange( PropertyIds.CellClickAction );
			}
		}

		/// <summary>
		/// Returns true when CellClickAction is set.
		/// </summary>
		public bool ShouldSerializeCellClickAction( )
		{
			return null != this.cellClickAction;
		}

		/// <summary>
		/// Resets CellClickAction.
		/// </summary>
		public void ResetCellClickAction( )
		{
			if ( ! this.ShouldSerializeCellClickAction( ) )
				return;

			this.cellClickAction = null;
			this.NotifyPropChange( PropertyIds.CellClickAction );
		}

		/// <summary>
		/// Returns or sets how cells that are not edited are drawn.
		/// </summary>
		public CellDisplayStyle CellDisplayStyle
		{
			get { return this.cellDisplayStyle ?? default( CellDisplayStyle ); }
			set
			{
				if ( null != this.cellDisplayStyle && this.cellDisplayStyle.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( CellDisplayStyle ), value );

				this.cellDisplayStyle = value;
				this.NotifyPropChange( PropertyIds.CellDisplayStyle );
			}
		}

		/// <summary>
		/// Returns true when CellDisplayStyle is set.
		/// </summary>
		public bool ShouldSerializeCellDisplayStyle( )
		{
			return null != this.cellDisplayStyle;
		}

		/// <summary>
		/// Resets CellDisplayStyle.
		/// </summary>
		public void ResetCellDisplayStyle( )
		{
			if ( ! this.ShouldSerializeCellDisplayStyle( ) )
				return;

			this.cellDisplayStyle = null;
			this.NotifyPropChange( PropertyIds.CellDisplayStyle );
		}

		/// <summary>
		/// Returns or sets the space between a cell's border and its content.
		/// </summary>
		public int CellPadding
		{
			get { return this.cellPadding; }
			set
			{
				if ( this.cellPadding == value )
					return;

				this.cellPadding = value;
				this.NotifyPropChange( PropertyIds.CellPadding );
			}
		}

		/// <summary>
		/// Returns true when CellPadding is set.
		/// </summary>
		public bool ShouldSerializeCellPadding( )
		{
			return this.cellPadding >= 0;
		}

		/// <summary>
		/// Resets CellPadding.
		/// </summary>
		public void ResetCellPadding( )
		{
			if ( ! this.ShouldSerializeCellPadding( ) )
				return;

			this.cellPadding = -1;
			this.NotifyPropChange( PropertyIds.CellPadding );
		}

		/// <summary>
		/// Returns or sets the orientation of column header text.
		/// </summary>
		public TextOrientationInfo ColumnHeaderTextOrientation
		{
			get { return this.columnHeaderTextOrientation; }
			set
			{
				if ( this.columnHeaderTextOrientation == value )
					return;

				this.columnHeaderTextOrientation = value;
				this.NotifyPropChange( PropertyIds.ColumnHeaderTextOrientation );
			}
		}

		/// <summary>
		/// Returns true when ColumnHeaderTextOrientation is set.
		/// </summary>
		public bool ShouldSerializeColumnHeaderTextOrientation( )
		{
			return null != this.columnHeaderTextOrientation;
		}

		/// <summary>
		/// Resets ColumnHeaderTextOrientation.
		/// </summary>
		public void ResetColumnHeaderTextOrientation( )
		{
			if ( ! this.ShouldSerializeColumnHeaderTextOrientation( ) )
				return;

			this.columnHeaderTextOrientation = null;
			this.NotifyPropChange( PropertyIds.ColumnHeaderTextOrientation );
		}

		/// <summary>
		/// Returns or sets where the user can grab a column to size it.
		/// </summary>
		public ColumnSizingArea ColumnSizingArea
		{
			get { return this.columnSizingArea; }
			set
			{
				if ( this.columnSizingArea == value )
					return;

				GridUtils.ValidateEnum( typeof( ColumnSizingArea ), value );

				this.columnSizingArea = value;
				this.NotifyPropChange( PropertyIds.ColumnSizingArea );
			}
		}

		/// <summary>
		/// Returns true when ColumnSizingArea is set.
		/// </summary>
		public bool ShouldSerializeColumnSizingArea( )
		{
			return ColumnSizingArea.Default != this.columnSizingArea;
		}

		/// <summary>
		/// Resets ColumnSizingArea.
		/// </summary>
		public void ResetColumnSizingArea( )
		{
			if ( ! this.ShouldSerializeColumnSizingArea( ) )
				return;

			this.columnSizingArea = ColumnSizingArea.Default;
			this.NotifyPropChange( PropertyIds.ColumnSizingArea );
		}

		/// <summary>
		/// Returns the look of the drop indicators shown while dragging.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DragDropIndicatorSettings DragDropIndicatorSettings
		{
			get
			{
				if ( null == this.dragDropIndicatorSettings )
				{
					this.dragDropIndicatorSettings = new DragDropIndicatorSettings( );
					this.dragDropIndicatorSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dragDropIndicatorSettings;
			}
		}

		internal bool HasDragDropIndicatorSettings
		{
			get { return null != this.dragDropIndicatorSettings; }
		}

		/// <summary>
		/// Returns true when the look of the drop indicators shown while dragging differ from the defaults.
		/// </summary>
		protected bool ShouldSerializeDragDropIndicatorSettings( )
		{
			return null != this.dragDropIndicatorSettings && this.dragDropIndicatorSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the look of the drop indicators shown while dragging to the defaults.
		/// </summary>
		public void ResetDragDropIndicatorSettings( )
		{
			if ( null != this.dragDropIndicatorSettings )
				this.dragDropIndicatorSettings.Reset( );
		}

		/// <summary>
		/// Returns or sets where the filter clear buttons show.
		/// </summary>
		public FilterClearButtonLocation FilterClearButtonLocation
		{
			get { return this.filterClearButtonLocation ?? default( FilterClearButtonLocation ); }
			set
			{
				if ( null != this.filterClearButtonLocation && this.filterClearButtonLocation.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( FilterClearButtonLocation ), value );

				this.filterClearButtonLocation = value;
				this.NotifyPropChange( PropertyIds.FilterClearButtonLocation );
			}
		}

		/// <summary>
		/// Returns true when FilterClearButtonLocation is set.
		/// </summary>
		public bool ShouldSerializeFilterClearButtonLocation( )
		{
			return null != this.filterClearButtonLocation;
		}

		/// <summary>
		/// Resets FilterClearButtonLocation.
		/// </summary>
		public void ResetFilterClearButtonLocation( )
		{
			if ( ! this.ShouldSerializeFilterClearButtonLocation( ) )
				return;

			this.filterClearButtonLocation = null;
			this.NotifyPropChange( PropertyIds.FilterClearButtonLocation );
		}

		/// <summary>
		/// Returns or sets whether filters ignore diacritics.
		/// </summary>
		public DefaultableBoolean FilterIgnoreDiacritics
		{
			get { return this.filterIgnoreDiacritics; }
			set
			{
				if ( this.filterIgnoreDiacritics == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.filterIgnoreDiacritics = value;
				this.NotifyPropChange( PropertyIds.FilterIgnoreDiacritics );
			}
		}

		/// <summary>
		/// Returns true when FilterIgnoreDiacritics is set.
		/// </summary>
		public bool ShouldSerializeFilterIgnoreDiacritics( )
		{
			return DefaultableBoolean.Default != this.filterIgnoreDiacritics;
		}

		/// <summary>
		/// Resets FilterIgnoreDiacritics.
		/// </summary>
		public void ResetFilterIgnoreDiacritics( )
		{
			if ( ! this.ShouldSerializeFilterIgnoreDiacritics( ) )
				return;

			this.filterIgnoreDiacritics = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.FilterIgnoreDiacritics );
		}

		/// <summary>
		/// Returns or sets the prompt the filter row shows.
		/// </summary>
		public string FilterRowPrompt
		{
			get { return this.filterRowPrompt; }
			set
			{
				if ( this.filterRowPrompt == value )
					return;

				this.filterRowPrompt = value;
				this.NotifyPropChange( PropertyIds.FilterRowPrompt );
			}
		}

		/// <summary>
		/// Returns true when FilterRowPrompt is set.
		/// </summary>
		public bool ShouldSerializeFilterRowPrompt( )
		{
			return null != this.filterRowPrompt;
		}

		/// <summary>
		/// Resets FilterRowPrompt.
		/// </summary>
		public void ResetFilterRowPrompt( )
		{
			if ( ! this.ShouldSerializeFilterRowPrompt( ) )
				return;

			this.filterRowPrompt = null;
			this.NotifyPropChange( PropertyIds.FilterRowPrompt );
		}

		/// <summary>
		/// Returns or sets the space after the filter row.
		/// </summary>
		public int FilterRowSpacingAfter
		{
			get { return this.filterRowSpacingAfter; }
			set
			{
				if ( this.filterRowSpacingAfter == value )
					return;

				this.filterRowSpacingAfter = value;
				this.NotifyPropChange( PropertyIds.FilterRowSpacingAfter );
			}
		}

		/// <summary>
		/// Returns true when FilterRowSpacingAfter is set.
		/// </summary>
		public bool ShouldSerializeFilterRowSpacingAfter( )
		{
			return this.filterRowSpacingAfter >= 0;
		}

		/// <summary>
		/// Resets FilterRowSpacingAfter.
		/// </summary>
		public void ResetFilterRowSpacingAfter( )
		{
			if ( ! this.ShouldSerializeFilterRowSpacingAfter( ) )
				return;

			this.filterRowSpacingAfter = -1;
			this.NotifyPropChange( PropertyIds.FilterRowSpacingAfter );
		}

		/// <summary>
		/// Returns or sets the space before the filter row.
		/// </summary>
		public int FilterRowSpacingBefore
		{
			get { return this.filterRowSpacingBefore; }
			set
			{
				if ( this.filterRowSpacingBefore == value )
					return;

				this.filterRowSpacingBefore = value;
				this.NotifyPropChange( PropertyIds.FilterRowSpacingBefore );
			}
		}

		/// <summary>
		/// Returns true when FilterRowSpacingBefore is set.
		/// </summary>
		public bool ShouldSerializeFilterRowSpacingBefore( )
		{
			return this.filterRowSpacingBefore >= 0;
		}

		/// <summary>
		/// Resets FilterRowSpacingBefore.
		/// </summary>
		public void ResetFilterRowSpacingBefore( )
		{
			if ( ! this.ShouldSerializeFilterRowSpacingBefore( ) )
				return;

			this.filterRowSpacingBefore = -1;
			this.NotifyPropChange( PropertyIds.FilterRowSpacingBefore );
		}

		/// <summary>
		/// Returns or sets a custom filter user interface.
		/// </summary>
		public IFilterUIProvider FilterUIProvider
		{
			get { return this.filterUIProvider; }
			set
			{
				if ( this.filterUIProvider == value )
					return;

				this.filterUIProvider = value;
				this.NotifyPropChange( PropertyIds.FilterUIProvider );
			}
		}

		/// <summary>
		/// Returns true when FilterUIProvider is set.
		/// </summary>
		public bool ShouldSerializeFilterUIProvider( )
		{
			return null != this.filterUIProvider;
		}

		/// <summary>
		/// Resets FilterUIProvider.
		/// </summary>
		public void ResetFilterUIProvider( )
		{
			if ( ! this.ShouldSerializeFilterUIProvider( ) )
				return;

			this.filterUIProvider = null;
			this.NotifyPropChange( PropertyIds.FilterUIProvider );
		}

		/// <summary>
		/// Returns or sets how the user filters rows.
		/// </summary>
		public FilterUIType FilterUIType
		{
			get { return this.filterUIType; }
			set
			{
				if ( this.filterUIType == value )
					return;

				GridUtils.ValidateEnum( typeof( FilterUIType ), value );

				this.filterUIType = value;
				this.NotifyPropChange( PropertyIds.FilterUIType );
			}
		}

		/// <summary>
		/// Returns true when FilterUIType is set.
		/// </summary>
		public bool ShouldSerializeFilterUIType( )
		{
			return FilterUIType.Default != this.filterUIType;
		}

		/// <summary>
		/// Resets FilterUIType.
		/// </summary>
		public void ResetFilterUIType( )
		{
			if ( ! this.ShouldSerializeFilterUIType( ) )
				return;

			this.filterUIType = FilterUIType.Default;
			this.NotifyPropChange( PropertyIds.FilterUIType );
		}

		/// <summary>
		/// Returns or sets which items the filter cells' operand lists offer.
		/// </summary>
		public FilterOperandDropDownItems FilterOperandDropDownItems
		{
			get { return this.filterOperandDropDownItems; }
			set
			{
				if ( this.filterOperandDropDownItems == value )
					return;

				this.filterOperandDropDownItems = value;
				this.NotifyPropChange( PropertyIds.FilterOperandDropDownItems );
			}
		}

		/// <summary>
		/// Returns true when FilterOperandDropDownItems is set.
		/// </summary>
		public bool ShouldSerializeFilterOperandDropDownItems( )
		{
			return FilterOperandDropDownItems.Default != this.filterOperandDropDownItems;
		}

		/// <summary>
		/// Resets FilterOperandDropDownItems.
		/// </summary>
		public void ResetFilterOperandDropDownItems( )
		{
			if ( ! this.ShouldSerializeFilterOperandDropDownItems( ) )
				return;

			this.filterOperandDropDownItems = FilterOperandDropDownItems.Default;
			this.NotifyPropChange( PropertyIds.FilterOperandDropDownItems );
		}

		/// <summary>
		/// Returns or sets the color of the line after fixed cells.
		/// </summary>
		public Color FixedCellSeparatorColor
		{
			get { return this.fixedCellSeparatorColor; }
			set
			{
				if ( this.fixedCellSeparatorColor == value )
					return;

				this.fixedCellSeparatorColor = value;
				this.NotifyPropChange( PropertyIds.FixedCellSeparatorColor );
			}
		}

		/// <summary>
		/// Returns true when FixedCellSeparatorColor is set.
		/// </summary>
		public bool ShouldSerializeFixedCellSeparatorColor( )
		{
			return ! this.fixedCellSeparatorColor.IsEmpty;
		}

		/// <summary>
		/// Resets FixedCellSeparatorColor.
		/// </summary>
		public void ResetFixedCellSeparatorColor( )
		{
			if ( ! this.ShouldSerializeFixedCellSeparatorColor( ) )
				return;

			this.fixedCellSeparatorColor = Color.Empty;
			this.NotifyPropChange( PropertyIds.FixedCellSeparatorColor );
		}

		/// <summary>
		/// Returns or sets how headers show that they can be fixed.
		/// </summary>
		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get { return this.fixedHeaderIndicator; }
			set
			{
				if ( this.fixedHeaderIndicator == value )
					return;

				GridUtils.ValidateEnum( typeof( FixedHeaderIndicator ), value );

				this.fixedHeaderIndicator = value;
				this.NotifyPropChange( PropertyIds.FixedHeaderIndicator );
			}
		}

		/// <summary>
		/// Returns true when FixedHeaderIndicator is set.
		/// </summary>
		public bool ShouldSerializeFixedHeaderIndicator( )
		{
			return FixedHeaderIndicator.Default != this.fixedHeaderIndicator;
		}

		/// <summary>
		/// Resets FixedHeaderIndicator.
		/// </summary>
		public void ResetFixedHeaderIndicator( )
		{
			if ( ! this.ShouldSerializeFixedHeaderIndicator( ) )
				return;

			this.fixedHeaderIndicator = FixedHeaderIndicator.Default;
			this.NotifyPropChange( PropertyIds.FixedHeaderIndicator );
		}

		/// <summary>
		/// Returns or sets how rows show that they can be fixed.
		/// </summary>
		public FixedRowIndicator FixedRowIndicator
		{
			get { return this.fixedRowIndicator ?? default( FixedRowIndicator ); }
			set
			{
				if ( null != this.fixedRowIndicator && this.fixedRowIndicator.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( FixedRowIndicator ), value );

				this.fixedRowIndicator = value;
				this.NotifyPropChange( PropertyIds.FixedRowIndicator );
			}
		}

		/// <summary>
		/// Returns true when FixedRowIndicator is set.
		/// </summary>
		public bool ShouldSerializeFixedRowIndicator( )
		{
			return null != this.fixedRowIndicator;
		}

		/// <summary>
		/// Resets FixedRowIndicator.
		/// </summary>
		public void ResetFixedRowIndicator( )
		{
			if ( ! this.ShouldSerializeFixedRowIndicator( ) )
				return;

			this.fixedRowIndicator = null;
			this.NotifyPropChange( PropertyIds.FixedRowIndicator );
		}

		/// <summary>
		/// Returns or sets how fixed rows are ordered.
		/// </summary>
		public FixedRowSortOrder FixedRowSortOrder
		{
			get { return this.fixedRowSortOrder ?? default( FixedRowSortOrder ); }
			set
			{
				if ( null != this.fixedRowSortOrder && this.fixedRowSortOrder.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( FixedRowSortOrder ), value );

				this.fixedRowSortOrder = value;
				this.NotifyPropChange( PropertyIds.FixedRowSortOrder );
			}
		}

		/// <summary>
		/// Returns true when FixedRowSortOrder is set.
		/// </summary>
		public bool ShouldSerializeFixedRowSortOrder( )
		{
			return null != this.fixedRowSortOrder;
		}

		/// <summary>
		/// Resets FixedRowSortOrder.
		/// </summary>
		public void ResetFixedRowSortOrder( )
		{
			if ( ! this.ShouldSerializeFixedRowSortOrder( ) )
				return;

			this.fixedRowSortOrder = null;
			this.NotifyPropChange( PropertyIds.FixedRowSortOrder );
		}

		/// <summary>
		/// Returns or sets where fixed rows show.
		/// </summary>
		public FixedRowStyle FixedRowStyle
		{
			get { return this.fixedRowStyle; }
			set
			{
				if ( this.fixedRowStyle == value )
					return;

				GridUtils.ValidateEnum( typeof( FixedRowStyle ), value );

				this.fixedRowStyle = value;
				this.NotifyPropChange( PropertyIds.FixedRowStyle );
			}
		}

		/// <summary>
		/// Returns true when FixedRowStyle is set.
		/// </summary>
		public bool ShouldSerializeFixedRowStyle( )
		{
			return FixedRowStyle.Default != this.fixedRowStyle;
		}

		/// <summary>
		/// Resets FixedRowStyle.
		/// </summary>
		public void ResetFixedRowStyle( )
		{
			if ( ! this.ShouldSerializeFixedRowStyle( ) )
				return;

			this.fixedRowStyle = FixedRowStyle.Default;
			this.NotifyPropChange( PropertyIds.FixedRowStyle );
		}

		/// <summary>
		/// Returns or sets the most rows that can be fixed.
		/// </summary>
		public int FixedRowsLimit
		{
			get { return this.fixedRowsLimit; }
			set
			{
				if ( this.fixedRowsLimit == value )
					return;

				this.fixedRowsLimit = value;
				this.NotifyPropChange( PropertyIds.FixedRowsLimit );
			}
		}

		/// <summary>
		/// Returns true when FixedRowsLimit is set.
		/// </summary>
		public bool ShouldSerializeFixedRowsLimit( )
		{
			return this.fixedRowsLimit >= 0;
		}

		/// <summary>
		/// Resets FixedRowsLimit.
		/// </summary>
		public void ResetFixedRowsLimit( )
		{
			if ( ! this.ShouldSerializeFixedRowsLimit( ) )
				return;

			this.fixedRowsLimit = -1;
			this.NotifyPropChange( PropertyIds.FixedRowsLimit );
		}

		/// <summary>
		/// Returns or sets whether fixed headers show on the right.
		/// </summary>
		public DefaultableBoolean FixHeadersOnRight
		{
			get { return this.fixHeadersOnRight; }
			set
			{
				if ( this.fixHeadersOnRight == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.fixHeadersOnRight = value;
				this.NotifyPropChange( PropertyIds.FixHeadersOnRight );
			}
		}

		/// <summary>
		/// Returns true when FixHeadersOnRight is set.
		/// </summary>
		public bool ShouldSerializeFixHeadersOnRight( )
		{
			return DefaultableBoolean.Default != this.fixHeadersOnRight;
		}

		/// <summary>
		/// Resets FixHeadersOnRight.
		/// </summary>
		public void ResetFixHeadersOnRight( )
		{
			if ( ! this.ShouldSerializeFixHeadersOnRight( ) )
				return;

			this.fixHeadersOnRight = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.FixHeadersOnRight );
		}

		/// <summary>
		/// Returns or sets which row index formulas use.
		/// </summary>
		public FormulaRowIndexSource FormulaRowIndexSource
		{
			get { return this.formulaRowIndexSource ?? default( FormulaRowIndexSource ); }
			set
			{
				if ( null != this.formulaRowIndexSource && this.formulaRowIndexSource.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( FormulaRowIndexSource ), value );

				this.formulaRowIndexSource = value;
				this.NotifyPropChange( PropertyIds.FormulaRowIndexSource );
			}
		}

		/// <summary>
		/// Returns true when FormulaRowIndexSource is set.
		/// </summary>
		public bool ShouldSerializeFormulaRowIndexSource( )
		{
			return null != this.formulaRowIndexSource;
		}

		/// <summary>
		/// Resets FormulaRowIndexSource.
		/// </summary>
		public void ResetFormulaRowIndexSource( )
		{
			if ( ! this.ShouldSerializeFormulaRowIndexSource( ) )
				return;

			this.formulaRowIndexSource = null;
			this.NotifyPropChange( PropertyIds.FormulaRowIndexSource );
		}

		/// <summary>
		/// Returns or sets the mask of group-by row descriptions.
		/// </summary>
		public string GroupByRowDescriptionMask
		{
			get { return this.groupByRowDescriptionMask; }
			set
			{
				if ( this.groupByRowDescriptionMask == value )
					return;

				this.groupByRowDescriptionMask = value;
				this.NotifyPropChange( PropertyIds.GroupByRowDescriptionMask );
			}
		}

		/// <summary>
		/// Returns true when GroupByRowDescriptionMask is set.
		/// </summary>
		public bool ShouldSerializeGroupByRowDescriptionMask( )
		{
			return null != this.groupByRowDescriptionMask;
		}

		/// <summary>
		/// Resets GroupByRowDescriptionMask.
		/// </summary>
		public void ResetGroupByRowDescriptionMask( )
		{
			if ( ! this.ShouldSerializeGroupByRowDescriptionMask( ) )
				return;

			this.groupByRowDescriptionMask = null;
			this.NotifyPropChange( PropertyIds.GroupByRowDescriptionMask );
		}

		/// <summary>
		/// Returns or sets how group-by rows are expanded.
		/// </summary>
		public GroupByRowExpansionStyle GroupByRowExpansionStyle
		{
			get { return this.groupByRowExpansionStyle; }
			set
			{
				if ( this.groupByRowExpansionStyle == value )
					return;

				GridUtils.ValidateEnum( typeof( GroupByRowExpansionStyle ), value );

				this.groupByRowExpansionStyle = value;
				this.NotifyPropChange( PropertyIds.GroupByRowExpansionStyle );
			}
		}

		/// <summary>
		/// Returns true when GroupByRowExpansionStyle is set.
		/// </summary>
		public bool ShouldSerializeGroupByRowExpansionStyle( )
		{
			return GroupByRowExpansionStyle.Default != this.groupByRowExpansionStyle;
		}

		/// <summary>
		/// Resets GroupByRowExpansionStyle.
		/// </summary>
		public void ResetGroupByRowExpansionStyle( )
		{
			if ( ! this.ShouldSerializeGroupByRowExpansionStyle( ) )
				return;

			this.groupByRowExpansionStyle = GroupByRowExpansionStyle.Default;
			this.NotifyPropChange( PropertyIds.GroupByRowExpansionStyle );
		}

		/// <summary>
		/// Returns or sets whether group-by rows start expanded.
		/// </summary>
		public GroupByRowInitialExpansionState GroupByRowInitialExpansionState
		{
			get { return this.groupByRowInitialExpansionState; }
			set
			{
				if ( this.groupByRowInitialExpansionState == value )
					return;

				GridUtils.ValidateEnum( typeof( GroupByRowInitialExpansionState ), value );

				this.groupByRowInitialExpansionState = value;
				this.NotifyPropChange( PropertyIds.GroupByRowInitialExpansionState );
			}
		}

		/// <summary>
		/// Returns true when GroupByRowInitialExpansionState is set.
		/// </summary>
		public bool ShouldSerializeGroupByRowInitialExpansionState( )
		{
			return GroupByRowInitialExpansionState.Default != this.groupByRowInitialExpansionState;
		}

		/// <summary>
		/// Resets GroupByRowInitialExpansionState.
		/// </summary>
		public void ResetGroupByRowInitialExpansionState( )
		{
			if ( ! this.ShouldSerializeGroupByRowInitialExpansionState( ) )
				return;

			this.groupByRowInitialExpansionState = GroupByRowInitialExpansionState.Default;
			this.NotifyPropChange( PropertyIds.GroupByRowInitialExpansionState );
		}

		/// <summary>
		/// Returns or sets how summaries show in group-by rows.
		/// </summary>
		public GroupBySummaryDisplayStyle GroupBySummaryDisplayStyle
		{
			get { return this.groupBySummaryDisplayStyle ?? default( GroupBySummaryDisplayStyle ); }
			set
			{
				if ( null != this.groupBySummaryDisplayStyle && this.groupBySummaryDisplayStyle.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( GroupBySummaryDisplayStyle ), value );

				this.groupBySummaryDisplayStyle = value;
				this.NotifyPropChange( PropertyIds.GroupBySummaryDisplayStyle );
			}
		}

		/// <summary>
		/// Returns true when GroupBySummaryDisplayStyle is set.
		/// </summary>
		public bool ShouldSerializeGroupBySummaryDisplayStyle( )
		{
			return null != this.groupBySummaryDisplayStyle;
		}

		/// <summary>
		/// Resets GroupBySummaryDisplayStyle.
		/// </summary>
		public void ResetGroupBySummaryDisplayStyle( )
		{
			if ( ! this.ShouldSerializeGroupBySummaryDisplayStyle( ) )
				return;

			this.groupBySummaryDisplayStyle = null;
			this.NotifyPropChange( PropertyIds.GroupBySummaryDisplayStyle );
		}

		/// <summary>
		/// Returns or sets the orientation of group header text.
		/// </summary>
		public TextOrientationInfo GroupHeaderTextOrientation
		{
			get { return this.groupHeaderTextOrientation; }
			set
			{
				if ( this.groupHeaderTextOrientation == value )
					return;

				this.groupHeaderTextOrientation = value;
				this.NotifyPropChange( PropertyIds.GroupHeaderTextOrientation );
			}
		}

		/// <summary>
		/// Returns true when GroupHeaderTextOrientation is set.
		/// </summary>
		public bool ShouldSerializeGroupHeaderTextOrientation( )
		{
			return null != this.groupHeaderTextOrientation;
		}

		/// <summary>
		/// Resets GroupHeaderTextOrientation.
		/// </summary>
		public void ResetGroupHeaderTextOrientation( )
		{
			if ( ! this.ShouldSerializeGroupHeaderTextOrientation( ) )
				return;

			this.groupHeaderTextOrientation = null;
			this.NotifyPropChange( PropertyIds.GroupHeaderTextOrientation );
		}

		/// <summary>
		/// Returns or sets where the header check box sits.
		/// </summary>
		public HeaderCheckBoxAlignment HeaderCheckBoxAlignment
		{
			get { return this.headerCheckBoxAlignment; }
			set
			{
				if ( this.headerCheckBoxAlignment == value )
					return;

				GridUtils.ValidateEnum( typeof( HeaderCheckBoxAlignment ), value );

				this.headerCheckBoxAlignment = value;
				this.NotifyPropChange( PropertyIds.HeaderCheckBoxAlignment );
			}
		}

		/// <summary>
		/// Returns true when HeaderCheckBoxAlignment is set.
		/// </summary>
		public bool ShouldSerializeHeaderCheckBoxAlignment( )
		{
			return HeaderCheckBoxAlignment.Default != this.headerCheckBoxAlignment;
		}

		/// <summary>
		/// Resets HeaderCheckBoxAlignment.
		/// </summary>
		public void ResetHeaderCheckBoxAlignment( )
		{
			if ( ! this.ShouldSerializeHeaderCheckBoxAlignment( ) )
				return;

			this.headerCheckBoxAlignment = HeaderCheckBoxAlignment.Default;
			this.NotifyPropChange( PropertyIds.HeaderCheckBoxAlignment );
		}

		/// <summary>
		/// Returns or sets which cells the header check box follows.
		/// </summary>
		public HeaderCheckBoxSynchronization HeaderCheckBoxSynchronization
		{
			get { return this.headerCheckBoxSynchronization; }
			set
			{
				if ( this.headerCheckBoxSynchronization == value )
					return;

				GridUtils.ValidateEnum( typeof( HeaderCheckBoxSynchronization ), value );

				this.headerCheckBoxSynchronization = value;
				this.NotifyPropChange( PropertyIds.HeaderCheckBoxSynchronization );
			}
		}

		/// <summary>
		/// Returns true when HeaderCheckBoxSynchronization is set.
		/// </summary>
		public bool ShouldSerializeHeaderCheckBoxSynchronization( )
		{
			return HeaderCheckBoxSynchronization.Default != this.headerCheckBoxSynchronization;
		}

		/// <summary>
		/// Resets HeaderCheckBoxSynchronization.
		/// </summary>
		public void ResetHeaderCheckBoxSynchronization( )
		{
			if ( ! this.ShouldSerializeHeaderCheckBoxSynchronization( ) )
				return;

			this.headerCheckBoxSynchronization = HeaderCheckBoxSynchronization.Default;
			this.NotifyPropChange( PropertyIds.HeaderCheckBoxSynchronization );
		}

		/// <summary>
		/// Returns or sets when headers show a check box.
		/// </summary>
		public HeaderCheckBoxVisibility HeaderCheckBoxVisibility
		{
			get { return this.headerCheckBoxVisibility; }
			set
			{
				if ( this.headerCheckBoxVisibility == value )
					return;

				GridUtils.ValidateEnum( typeof( HeaderCheckBoxVisibility ), value );

				this.headerCheckBoxVisibility = value;
				this.NotifyPropChange( PropertyIds.HeaderCheckBoxVisibility );
			}
		}

		/// <summary>
		/// Returns true when HeaderCheckBoxVisibility is set.
		/// </summary>
		public bool ShouldSerializeHeaderCheckBoxVisibility( )
		{
			return HeaderCheckBoxVisibility.Default != this.headerCheckBoxVisibility;
		}

		/// <summary>
		/// Resets HeaderCheckBoxVisibility.
		/// </summary>
		public void ResetHeaderCheckBoxVisibility( )
		{
			if ( ! this.ShouldSerializeHeaderCheckBoxVisibility( ) )
				return;

			this.headerCheckBoxVisibility = HeaderCheckBoxVisibility.Default;
			this.NotifyPropChange( PropertyIds.HeaderCheckBoxVisibility );
		}

		/// <summary>
		/// Returns or sets what a click on a column header does.
		/// </summary>
		public HeaderClickAction HeaderClickAction
		{
			get { return this.headerClickAction ?? default( HeaderClickAction ); }
			set
			{
				if ( null != this.headerClickAction && this.headerClickAction.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( HeaderClickAction ), value );

				this.headerClickAction = value;
				this.NotifyPropChange( PropertyIds.HeaderClickAction );
			}
		}

		/// <summary>
		/// Returns true when HeaderClickAction is set.
		/// </summary>
		public bool ShouldSerializeHeaderClickAction( )
		{
			return null != this.headerClickAction;
		}

		/// <summary>
		/// Resets HeaderClickAction.
		/// </summary>
		public void ResetHeaderClickAction( )
		{
			if ( ! this.ShouldSerializeHeaderClickAction( ) )
				return;

			this.headerClickAction = null;
			this.NotifyPropChange( PropertyIds.HeaderClickAction );
		}

		/// <summary>
		/// Returns or sets where headers show.
		/// </summary>
		public HeaderPlacement HeaderPlacement
		{
			get { return this.headerPlacement; }
			set
			{
				if ( this.headerPlacement == value )
					return;

				GridUtils.ValidateEnum( typeof( HeaderPlacement ), value );

				this.headerPlacement = value;
				this.NotifyPropChange( PropertyIds.HeaderPlacement );
			}
		}

		/// <summary>
		/// Returns true when HeaderPlacement is set.
		/// </summary>
		public bool ShouldSerializeHeaderPlacement( )
		{
			return HeaderPlacement.Default != this.headerPlacement;
		}

		/// <summary>
		/// Resets HeaderPlacement.
		/// </summary>
		public void ResetHeaderPlacement( )
		{
			if ( ! this.ShouldSerializeHeaderPlacement( ) )
				return;

			this.headerPlacement = HeaderPlacement.Default;
			this.NotifyPropChange( PropertyIds.HeaderPlacement );
		}

		/// <summary>
		/// Returns or sets the style of headers.
		/// </summary>
		public HeaderStyle HeaderStyle
		{
			get { return this.headerStyle; }
			set
			{
				if ( this.headerStyle == value )
					return;

				GridUtils.ValidateEnum( typeof( HeaderStyle ), value );

				this.headerStyle = value;
				this.NotifyPropChange( PropertyIds.HeaderStyle );
			}
		}

		/// <summary>
		/// Returns true when HeaderStyle is set.
		/// </summary>
		public bool ShouldSerializeHeaderStyle( )
		{
			return HeaderStyle.Default != this.headerStyle;
		}

		/// <summary>
		/// Resets HeaderStyle.
		/// </summary>
		public void ResetHeaderStyle( )
		{
			if ( ! this.ShouldSerializeHeaderStyle( ) )
				return;

			this.headerStyle = HeaderStyle.Default;
			this.NotifyPropChange( PropertyIds.HeaderStyle );
		}

		/// <summary>
		/// Returns or sets the direction of the first sort by a column.
		/// </summary>
		public SortDirection InitialSortDirection
		{
			get { return this.initialSortDirection; }
			set
			{
				if ( this.initialSortDirection == value )
					return;

				GridUtils.ValidateEnum( typeof( SortDirection ), value );

				this.initialSortDirection = value;
				this.NotifyPropChange( PropertyIds.InitialSortDirection );
			}
		}

		/// <summary>
		/// Returns true when InitialSortDirection is set.
		/// </summary>
		public bool ShouldSerializeInitialSortDirection( )
		{
			return SortDirection.Default != this.initialSortDirection;
		}

		/// <summary>
		/// Resets InitialSortDirection.
		/// </summary>
		public void ResetInitialSortDirection( )
		{
			if ( ! this.ShouldSerializeInitialSortDirection( ) )
				return;

			this.initialSortDirection = SortDirection.Default;
			this.NotifyPropChange( PropertyIds.InitialSortDirection );
		}

		/// <summary>
		/// Returns or sets the least row height.
		/// </summary>
		public int MinRowHeight
		{
			get { return this.minRowHeight; }
			set
			{
				if ( this.minRowHeight == value )
					return;

				this.minRowHeight = value;
				this.NotifyPropChange( PropertyIds.MinRowHeight );
			}
		}

		/// <summary>
		/// Returns true when MinRowHeight is set.
		/// </summary>
		public bool ShouldSerializeMinRowHeight( )
		{
			return this.minRowHeight >= 0;
		}

		/// <summary>
		/// Resets MinRowHeight.
		/// </summary>
		public void ResetMinRowHeight( )
		{
			if ( ! this.ShouldSerializeMinRowHeight( ) )
				return;

			this.minRowHeight = -1;
			this.NotifyPropChange( PropertyIds.MinRowHeight );
		}

		/// <summary>
		/// Returns or sets how the user selects a range of cells.
		/// </summary>
		public MultiCellSelectionMode MultiCellSelectionMode
		{
			get { return this.multiCellSelectionMode; }
			set
			{
				if ( this.multiCellSelectionMode == value )
					return;

				GridUtils.ValidateEnum( typeof( MultiCellSelectionMode ), value );

				this.multiCellSelectionMode = value;
				this.NotifyPropChange( PropertyIds.MultiCellSelectionMode );
			}
		}

		/// <summary>
		/// Returns true when MultiCellSelectionMode is set.
		/// </summary>
		public bool ShouldSerializeMultiCellSelectionMode( )
		{
			return MultiCellSelectionMode.Default != this.multiCellSelectionMode;
		}

		/// <summary>
		/// Resets MultiCellSelectionMode.
		/// </summary>
		public void ResetMultiCellSelectionMode( )
		{
			if ( ! this.ShouldSerializeMultiCellSelectionMode( ) )
				return;

			this.multiCellSelectionMode = MultiCellSelectionMode.Default;
			this.NotifyPropChange( PropertyIds.MultiCellSelectionMode );
		}

		/// <summary>
		/// Returns or sets whether a message shows when the data source has no rows.
		/// </summary>
		public DefaultableBoolean NoRowsInDataSourceMessageEnabled
		{
			get { return this.noRowsInDataSourceMessageEnabled; }
			set
			{
				if ( this.noRowsInDataSourceMessageEnabled == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.noRowsInDataSourceMessageEnabled = value;
				this.NotifyPropChange( PropertyIds.NoRowsInDataSourceMessageEnabled );
			}
		}

		/// <summary>
		/// Returns true when NoRowsInDataSourceMessageEnabled is set.
		/// </summary>
		public bool ShouldSerializeNoRowsInDataSourceMessageEnabled( )
		{
			return DefaultableBoolean.Default != this.noRowsInDataSourceMessageEnabled;
		}

		/// <summary>
		/// Resets NoRowsInDataSourceMessageEnabled.
		/// </summary>
		public void ResetNoRowsInDataSourceMessageEnabled( )
		{
			if ( ! this.ShouldSerializeNoRowsInDataSourceMessageEnabled( ) )
				return;

			this.noRowsInDataSourceMessageEnabled = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.NoRowsInDataSourceMessageEnabled );
		}

		/// <summary>
		/// Returns or sets the message shown when the data source has no rows.
		/// </summary>
		public string NoRowsInDataSourceMessageText
		{
			get { return this.noRowsInDataSourceMessageText; }
			set
			{
				if ( this.noRowsInDataSourceMessageText == value )
					return;

				this.noRowsInDataSourceMessageText = value;
				this.NotifyPropChange( PropertyIds.NoRowsInDataSourceMessageText );
			}
		}

		/// <summary>
		/// Returns true when NoRowsInDataSourceMessageText is set.
		/// </summary>
		public bool ShouldSerializeNoRowsInDataSourceMessageText( )
		{
			return null != this.noRowsInDataSourceMessageText;
		}

		/// <summary>
		/// Resets NoRowsInDataSourceMessageText.
		/// </summary>
		public void ResetNoRowsInDataSourceMessageText( )
		{
			if ( ! this.ShouldSerializeNoRowsInDataSourceMessageText( ) )
				return;

			this.noRowsInDataSourceMessageText = null;
			this.NotifyPropChange( PropertyIds.NoRowsInDataSourceMessageText );
		}

		/// <summary>
		/// Returns or sets whether a message shows when no row is visible.
		/// </summary>
		public DefaultableBoolean NoVisibleRowsMessageEnabled
		{
			get { return this.noVisibleRowsMessageEnabled; }
			set
			{
				if ( this.noVisibleRowsMessageEnabled == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.noVisibleRowsMessageEnabled = value;
				this.NotifyPropChange( PropertyIds.NoVisibleRowsMessageEnabled );
			}
		}

		/// <summary>
		/// Returns true when NoVisibleRowsMessageEnabled is set.
		/// </summary>
		public bool ShouldSerializeNoVisibleRowsMessageEnabled( )
		{
			return DefaultableBoolean.Default != this.noVisibleRowsMessageEnabled;
		}

		/// <summary>
		/// Resets NoVisibleRowsMessageEnabled.
		/// </summary>
		public void ResetNoVisibleRowsMessageEnabled( )
		{
			if ( ! this.ShouldSerializeNoVisibleRowsMessageEnabled( ) )
				return;

			this.noVisibleRowsMessageEnabled = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.NoVisibleRowsMessageEnabled );
		}

		/// <summary>
		/// Returns or sets the message shown when no row is visible.
		/// </summary>
		public string NoVisibleRowsMessageText
		{
			get { return this.noVisibleRowsMessageText; }
			set
			{
				if ( this.noVisibleRowsMessageText == value )
					return;

				this.noVisibleRowsMessageText = value;
				this.NotifyPropChange( PropertyIds.NoVisibleRowsMessageText );
			}
		}

		/// <summary>
		/// Returns true when NoVisibleRowsMessageText is set.
		/// </summary>
		public bool ShouldSerializeNoVisibleRowsMessageText( )
		{
			return null != this.noVisibleRowsMessageText;
		}

		/// <summary>
		/// Resets NoVisibleRowsMessageText.
		/// </summary>
		public void ResetNoVisibleRowsMessageText( )
		{
			if ( ! this.ShouldSerializeNoVisibleRowsMessageText( ) )
				return;

			this.noVisibleRowsMessageText = null;
			this.NotifyPropChange( PropertyIds.NoVisibleRowsMessageText );
		}

		/// <summary>
		/// Returns or sets whether auto-sizing leaves room for the sort indicator.
		/// </summary>
		public ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizing
		{
			get { return this.reserveSortIndicatorSpaceWhenAutoSizing ?? default( ReserveSortIndicatorSpaceWhenAutoSizing ); }
			set
			{
				if ( null != this.reserveSortIndicatorSpaceWhenAutoSizing && this.reserveSortIndicatorSpaceWhenAutoSizing.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( ReserveSortIndicatorSpaceWhenAutoSizing ), value );

				this.reserveSortIndicatorSpaceWhenAutoSizing = value;
				this.NotifyPropChange( PropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing );
			}
		}

		/// <summary>
		/// Returns true when ReserveSortIndicatorSpaceWhenAutoSizing is set.
		/// </summary>
		public bool ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( )
		{
			return null != this.reserveSortIndicatorSpaceWhenAutoSizing;
		}

		/// <summary>
		/// Resets ReserveSortIndicatorSpaceWhenAutoSizing.
		/// </summary>
		public void ResetReserveSortIndicatorSpaceWhenAutoSizing( )
		{
			if ( ! this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
				return;

			this.reserveSortIndicatorSpaceWhenAutoSizing = null;
			this.NotifyPropChange( PropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing );
		}

		/// <summary>
		/// Returns or sets the image of the row selector that opens the row edit template.
		/// </summary>
		public Image RowEditTemplateRowSelectorImage
		{
			get { return this.rowEditTemplateRowSelectorImage; }
			set
			{
				if ( this.rowEditTemplateRowSelectorImage == value )
					return;

				this.rowEditTemplateRowSelectorImage = value;
				this.NotifyPropChange( PropertyIds.RowEditTemplateRowSelectorImage );
			}
		}

		/// <summary>
		/// Returns true when RowEditTemplateRowSelectorImage is set.
		/// </summary>
		public bool ShouldSerializeRowEditTemplateRowSelectorImage( )
		{
			return null != this.rowEditTemplateRowSelectorImage;
		}

		/// <summary>
		/// Resets RowEditTemplateRowSelectorImage.
		/// </summary>
		public void ResetRowEditTemplateRowSelectorImage( )
		{
			if ( ! this.ShouldSerializeRowEditTemplateRowSelectorImage( ) )
				return;

			this.rowEditTemplateRowSelectorImage = null;
			this.NotifyPropChange( PropertyIds.RowEditTemplateRowSelectorImage );
		}

		/// <summary>
		/// Returns or sets when the row edit template shows.
		/// </summary>
		public RowEditTemplateUIType RowEditTemplateUIType
		{
			get { return this.rowEditTemplateUIType; }
			set
			{
				if ( this.rowEditTemplateUIType == value )
					return;

				GridUtils.ValidateEnum( typeof( RowEditTemplateUIType ), value );

				this.rowEditTemplateUIType = value;
				this.NotifyPropChange( PropertyIds.RowEditTemplateUIType );
			}
		}

		/// <summary>
		/// Returns true when RowEditTemplateUIType is set.
		/// </summary>
		public bool ShouldSerializeRowEditTemplateUIType( )
		{
			return RowEditTemplateUIType.Default != this.rowEditTemplateUIType;
		}

		/// <summary>
		/// Resets RowEditTemplateUIType.
		/// </summary>
		public void ResetRowEditTemplateUIType( )
		{
			if ( ! this.ShouldSerializeRowEditTemplateUIType( ) )
				return;

			this.rowEditTemplateUIType = RowEditTemplateUIType.Default;
			this.NotifyPropChange( PropertyIds.RowEditTemplateUIType );
		}

		/// <summary>
		/// Returns or sets what happens to rows that are filtered out.
		/// </summary>
		public RowFilterAction RowFilterAction
		{
			get { return this.rowFilterAction ?? default( RowFilterAction ); }
			set
			{
				if ( null != this.rowFilterAction && this.rowFilterAction.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( RowFilterAction ), value );

				this.rowFilterAction = value;
				this.NotifyPropChange( PropertyIds.RowFilterAction );
			}
		}

		/// <summary>
		/// Returns true when RowFilterAction is set.
		/// </summary>
		public bool ShouldSerializeRowFilterAction( )
		{
			return null != this.rowFilterAction;
		}

		/// <summary>
		/// Resets RowFilterAction.
		/// </summary>
		public void ResetRowFilterAction( )
		{
			if ( ! this.ShouldSerializeRowFilterAction( ) )
				return;

			this.rowFilterAction = null;
			this.NotifyPropChange( PropertyIds.RowFilterAction );
		}

		/// <summary>
		/// Returns or sets which rows a filter applies to.
		/// </summary>
		public RowFilterMode RowFilterMode
		{
			get { return this.rowFilterMode ?? default( RowFilterMode ); }
			set
			{
				if ( null != this.rowFilterMode && this.rowFilterMode.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( RowFilterMode ), value );

				this.rowFilterMode = value;
				this.NotifyPropChange( PropertyIds.RowFilterMode );
			}
		}

		/// <summary>
		/// Returns true when RowFilterMode is set.
		/// </summary>
		public bool ShouldSerializeRowFilterMode( )
		{
			return null != this.rowFilterMode;
		}

		/// <summary>
		/// Resets RowFilterMode.
		/// </summary>
		public void ResetRowFilterMode( )
		{
			if ( ! this.ShouldSerializeRowFilterMode( ) )
				return;

			this.rowFilterMode = null;
			this.NotifyPropChange( PropertyIds.RowFilterMode );
		}

		/// <summary>
		/// Returns or sets how the up and down keys move between cells of a row layout.
		/// </summary>
		public RowLayoutCellNavigation RowLayoutCellNavigationVertical
		{
			get { return this.rowLayoutCellNavigationVertical; }
			set
			{
				if ( this.rowLayoutCellNavigationVertical == value )
					return;

				GridUtils.ValidateEnum( typeof( RowLayoutCellNavigation ), value );

				this.rowLayoutCellNavigationVertical = value;
				this.NotifyPropChange( PropertyIds.RowLayoutCellNavigationVertical );
			}
		}

		/// <summary>
		/// Returns true when RowLayoutCellNavigationVertical is set.
		/// </summary>
		public bool ShouldSerializeRowLayoutCellNavigationVertical( )
		{
			return RowLayoutCellNavigation.Default != this.rowLayoutCellNavigationVertical;
		}

		/// <summary>
		/// Resets RowLayoutCellNavigationVertical.
		/// </summary>
		public void ResetRowLayoutCellNavigationVertical( )
		{
			if ( ! this.ShouldSerializeRowLayoutCellNavigationVertical( ) )
				return;

			this.rowLayoutCellNavigationVertical = RowLayoutCellNavigation.Default;
			this.NotifyPropChange( PropertyIds.RowLayoutCellNavigationVertical );
		}

		/// <summary>
		/// Returns or sets whether and how row selectors show row numbers.
		/// </summary>
		public RowSelectorNumberStyle RowSelectorNumberStyle
		{
			get { return this.rowSelectorNumberStyle; }
			set
			{
				if ( this.rowSelectorNumberStyle == value )
					return;

				GridUtils.ValidateEnum( typeof( RowSelectorNumberStyle ), value );

				this.rowSelectorNumberStyle = value;
				this.NotifyPropChange( PropertyIds.RowSelectorNumberStyle );
			}
		}

		/// <summary>
		/// Returns true when RowSelectorNumberStyle is set.
		/// </summary>
		public bool ShouldSerializeRowSelectorNumberStyle( )
		{
			return RowSelectorNumberStyle.Default != this.rowSelectorNumberStyle;
		}

		/// <summary>
		/// Resets RowSelectorNumberStyle.
		/// </summary>
		public void ResetRowSelectorNumberStyle( )
		{
			if ( ! this.ShouldSerializeRowSelectorNumberStyle( ) )
				return;

			this.rowSelectorNumberStyle = RowSelectorNumberStyle.Default;
			this.NotifyPropChange( PropertyIds.RowSelectorNumberStyle );
		}

		/// <summary>
		/// Returns or sets whether rows show row selectors.
		/// </summary>
		public DefaultableBoolean RowSelectors
		{
			get { return this.rowSelectors; }
			set
			{
				if ( this.rowSelectors == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.rowSelectors = value;
				this.NotifyPropChange( PropertyIds.RowSelectors );
			}
		}

		/// <summary>
		/// Returns true when RowSelectors is set.
		/// </summary>
		public bool ShouldSerializeRowSelectors( )
		{
			return DefaultableBoolean.Default != this.rowSelectors;
		}

		/// <summary>
		/// Resets RowSelectors.
		/// </summary>
		public void ResetRowSelectors( )
		{
			if ( ! this.ShouldSerializeRowSelectors( ) )
				return;

			this.rowSelectors = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.RowSelectors );
		}

		/// <summary>
		/// Returns or sets the style of row selectors.
		/// </summary>
		public HeaderStyle RowSelectorStyle
		{
			get { return this.rowSelectorStyle; }
			set
			{
				if ( this.rowSelectorStyle == value )
					return;

				GridUtils.ValidateEnum( typeof( HeaderStyle ), value );

				this.rowSelectorStyle = value;
				this.NotifyPropChange( PropertyIds.RowSelectorStyle );
			}
		}

		/// <summary>
		/// Returns true when RowSelectorStyle is set.
		/// </summary>
		public bool ShouldSerializeRowSelectorStyle( )
		{
			return HeaderStyle.Default != this.rowSelectorStyle;
		}

		/// <summary>
		/// Resets RowSelectorStyle.
		/// </summary>
		public void ResetRowSelectorStyle( )
		{
			if ( ! this.ShouldSerializeRowSelectorStyle( ) )
				return;

			this.rowSelectorStyle = HeaderStyle.Default;
			this.NotifyPropChange( PropertyIds.RowSelectorStyle );
		}

		/// <summary>
		/// Returns or sets the width of row selectors.
		/// </summary>
		public int RowSelectorWidth
		{
			get { return this.rowSelectorWidth; }
			set
			{
				if ( this.rowSelectorWidth == value )
					return;

				this.rowSelectorWidth = value;
				this.NotifyPropChange( PropertyIds.RowSelectorWidth );
			}
		}

		/// <summary>
		/// Returns true when RowSelectorWidth is set.
		/// </summary>
		public bool ShouldSerializeRowSelectorWidth( )
		{
			return this.rowSelectorWidth >= 0;
		}

		/// <summary>
		/// Resets RowSelectorWidth.
		/// </summary>
		public void ResetRowSelectorWidth( )
		{
			if ( ! this.ShouldSerializeRowSelectorWidth( ) )
				return;

			this.rowSelectorWidth = -1;
			this.NotifyPropChange( PropertyIds.RowSelectorWidth );
		}

		/// <summary>
		/// Returns or sets how rows are sized.
		/// </summary>
		public RowSizing RowSizing
		{
			get { return this.rowSizing; }
			set
			{
				if ( this.rowSizing == value )
					return;

				GridUtils.ValidateEnum( typeof( RowSizing ), value );

				this.rowSizing = value;
				this.NotifyPropChange( PropertyIds.RowSizing );
			}
		}

		/// <summary>
		/// Returns true when RowSizing is set.
		/// </summary>
		public bool ShouldSerializeRowSizing( )
		{
			return RowSizing.Default != this.rowSizing;
		}

		/// <summary>
		/// Resets RowSizing.
		/// </summary>
		public void ResetRowSizing( )
		{
			if ( ! this.ShouldSerializeRowSizing( ) )
				return;

			this.rowSizing = RowSizing.Default;
			this.NotifyPropChange( PropertyIds.RowSizing );
		}

		/// <summary>
		/// Returns or sets where the user can grab a row to size it.
		/// </summary>
		public RowSizingArea RowSizingArea
		{
			get { return this.rowSizingArea ?? default( RowSizingArea ); }
			set
			{
				if ( null != this.rowSizingArea && this.rowSizingArea.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( RowSizingArea ), value );

				this.rowSizingArea = value;
				this.NotifyPropChange( PropertyIds.RowSizingArea );
			}
		}

		/// <summary>
		/// Returns true when RowSizingArea is set.
		/// </summary>
		public bool ShouldSerializeRowSizingArea( )
		{
			return null != this.rowSizingArea;
		}

		/// <summary>
		/// Resets RowSizingArea.
		/// </summary>
		public void ResetRowSizingArea( )
		{
			if ( ! this.ShouldSerializeRowSizingArea( ) )
				return;

			this.rowSizingArea = null;
			this.NotifyPropChange( PropertyIds.RowSizingArea );
		}

		/// <summary>
		/// Returns or sets the space after rows.
		/// </summary>
		public int RowSpacingAfter
		{
			get { return this.rowSpacingAfter; }
			set
			{
				if ( this.rowSpacingAfter == value )
					return;

				this.rowSpacingAfter = value;
				this.NotifyPropChange( PropertyIds.RowSpacingAfter );
			}
		}

		/// <summary>
		/// Returns true when RowSpacingAfter is set.
		/// </summary>
		public bool ShouldSerializeRowSpacingAfter( )
		{
			return this.rowSpacingAfter >= 0;
		}

		/// <summary>
		/// Resets RowSpacingAfter.
		/// </summary>
		public void ResetRowSpacingAfter( )
		{
			if ( ! this.ShouldSerializeRowSpacingAfter( ) )
				return;

			this.rowSpacingAfter = -1;
			this.NotifyPropChange( PropertyIds.RowSpacingAfter );
		}

		/// <summary>
		/// Returns or sets the space before rows.
		/// </summary>
		public int RowSpacingBefore
		{
			get { return this.rowSpacingBefore; }
			set
			{
				if ( this.rowSpacingBefore == value )
					return;

				this.rowSpacingBefore = value;
				this.NotifyPropChange( PropertyIds.RowSpacingBefore );
			}
		}

		/// <summary>
		/// Returns true when RowSpacingBefore is set.
		/// </summary>
		public bool ShouldSerializeRowSpacingBefore( )
		{
			return this.rowSpacingBefore >= 0;
		}

		/// <summary>
		/// Resets RowSpacingBefore.
		/// </summary>
		public void ResetRowSpacingBefore( )
		{
			if ( ! this.ShouldSerializeRowSpacingBefore( ) )
				return;

			this.rowSpacingBefore = -1;
			this.NotifyPropChange( PropertyIds.RowSpacingBefore );
		}

		/// <summary>
		/// Returns or sets whether the selected appearances are applied.
		/// </summary>
		public DefaultableBoolean SelectedAppearancesEnabled
		{
			get { return this.selectedAppearancesEnabled; }
			set
			{
				if ( this.selectedAppearancesEnabled == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.selectedAppearancesEnabled = value;
				this.NotifyPropChange( PropertyIds.SelectedAppearancesEnabled );
			}
		}

		/// <summary>
		/// Returns true when SelectedAppearancesEnabled is set.
		/// </summary>
		public bool ShouldSerializeSelectedAppearancesEnabled( )
		{
			return DefaultableBoolean.Default != this.selectedAppearancesEnabled;
		}

		/// <summary>
		/// Resets SelectedAppearancesEnabled.
		/// </summary>
		public void ResetSelectedAppearancesEnabled( )
		{
			if ( ! this.ShouldSerializeSelectedAppearancesEnabled( ) )
				return;

			this.selectedAppearancesEnabled = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.SelectedAppearancesEnabled );
		}

		/// <summary>
		/// Returns or sets how cells are selected.
		/// </summary>
		public SelectType SelectTypeCell
		{
			get { return this.selectTypeCell ?? default( SelectType ); }
			set
			{
				if ( null != this.selectTypeCell && this.selectTypeCell.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( SelectType ), value );

				this.selectTypeCell = value;
				this.NotifyPropChange( PropertyIds.SelectTypeCell );
			}
		}

		/// <summary>
		/// Returns true when SelectTypeCell is set.
		/// </summary>
		public bool ShouldSerializeSelectTypeCell( )
		{
			return null != this.selectTypeCell;
		}

		/// <summary>
		/// Resets SelectTypeCell.
		/// </summary>
		public void ResetSelectTypeCell( )
		{
			if ( ! this.ShouldSerializeSelectTypeCell( ) )
				return;

			this.selectTypeCell = null;
			this.NotifyPropChange( PropertyIds.SelectTypeCell );
		}

		/// <summary>
		/// Returns or sets how columns are selected.
		/// </summary>
		public SelectType SelectTypeCol
		{
			get { return this.selectTypeCol ?? default( SelectType ); }
			set
			{
				if ( null != this.selectTypeCol && this.selectTypeCol.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( SelectType ), value );

				this.selectTypeCol = value;
				this.NotifyPropChange( PropertyIds.SelectTypeCol );
			}
		}

		/// <summary>
		/// Returns true when SelectTypeCol is set.
		/// </summary>
		public bool ShouldSerializeSelectTypeCol( )
		{
			return null != this.selectTypeCol;
		}

		/// <summary>
		/// Resets SelectTypeCol.
		/// </summary>
		public void ResetSelectTypeCol( )
		{
			if ( ! this.ShouldSerializeSelectTypeCol( ) )
				return;

			this.selectTypeCol = null;
			this.NotifyPropChange( PropertyIds.SelectTypeCol );
		}

		/// <summary>
		/// Returns or sets how group-by rows are selected.
		/// </summary>
		public SelectType SelectTypeGroupByRow
		{
			get { return this.selectTypeGroupByRow ?? default( SelectType ); }
			set
			{
				if ( null != this.selectTypeGroupByRow && this.selectTypeGroupByRow.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( SelectType ), value );

				this.selectTypeGroupByRow = value;
				this.NotifyPropChange( PropertyIds.SelectTypeGroupByRow );
			}
		}

		/// <summary>
		/// Returns true when SelectTypeGroupByRow is set.
		/// </summary>
		public bool ShouldSerializeSelectTypeGroupByRow( )
		{
			return null != this.selectTypeGroupByRow;
		}

		/// <summary>
		/// Resets SelectTypeGroupByRow.
		/// </summary>
		public void ResetSelectTypeGroupByRow( )
		{
			if ( ! this.ShouldSerializeSelectTypeGroupByRow( ) )
				return;

			this.selectTypeGroupByRow = null;
			this.NotifyPropChange( PropertyIds.SelectTypeGroupByRow );
		}

		/// <summary>
		/// Returns or sets how rows are selected.
		/// </summary>
		public SelectType SelectTypeRow
		{
			get { return this.selectTypeRow ?? default( SelectType ); }
			set
			{
				if ( null != this.selectTypeRow && this.selectTypeRow.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( SelectType ), value );

				this.selectTypeRow = value;
				this.NotifyPropChange( PropertyIds.SelectTypeRow );
			}
		}

		/// <summary>
		/// Returns true when SelectTypeRow is set.
		/// </summary>
		public bool ShouldSerializeSelectTypeRow( )
		{
			return null != this.selectTypeRow;
		}

		/// <summary>
		/// Resets SelectTypeRow.
		/// </summary>
		public void ResetSelectTypeRow( )
		{
			if ( ! this.ShouldSerializeSelectTypeRow( ) )
				return;

			this.selectTypeRow = null;
			this.NotifyPropChange( PropertyIds.SelectTypeRow );
		}

		/// <summary>
		/// Returns or sets the order of the empty-message row among the special rows.
		/// </summary>
		public int SequenceEmptyMessageRow
		{
			get { return this.sequenceEmptyMessageRow; }
			set
			{
				if ( this.sequenceEmptyMessageRow == value )
					return;

				this.sequenceEmptyMessageRow = value;
				this.NotifyPropChange( PropertyIds.SequenceEmptyMessageRow );
			}
		}

		/// <summary>
		/// Returns true when SequenceEmptyMessageRow is set.
		/// </summary>
		public bool ShouldSerializeSequenceEmptyMessageRow( )
		{
			return this.sequenceEmptyMessageRow >= 0;
		}

		/// <summary>
		/// Resets SequenceEmptyMessageRow.
		/// </summary>
		public void ResetSequenceEmptyMessageRow( )
		{
			if ( ! this.ShouldSerializeSequenceEmptyMessageRow( ) )
				return;

			this.sequenceEmptyMessageRow = -1;
			this.NotifyPropChange( PropertyIds.SequenceEmptyMessageRow );
		}

		/// <summary>
		/// Returns or sets the order of the filter row among the special rows.
		/// </summary>
		public int SequenceFilterRow
		{
			get { return this.sequenceFilterRow; }
			set
			{
				if ( this.sequenceFilterRow == value )
					return;

				this.sequenceFilterRow = value;
				this.NotifyPropChange( PropertyIds.SequenceFilterRow );
			}
		}

		/// <summary>
		/// Returns true when SequenceFilterRow is set.
		/// </summary>
		public bool ShouldSerializeSequenceFilterRow( )
		{
			return this.sequenceFilterRow >= 0;
		}

		/// <summary>
		/// Resets SequenceFilterRow.
		/// </summary>
		public void ResetSequenceFilterRow( )
		{
			if ( ! this.ShouldSerializeSequenceFilterRow( ) )
				return;

			this.sequenceFilterRow = -1;
			this.NotifyPropChange( PropertyIds.SequenceFilterRow );
		}

		/// <summary>
		/// Returns or sets the order of the fixed add row among the special rows.
		/// </summary>
		public int SequenceFixedAddRow
		{
			get { return this.sequenceFixedAddRow; }
			set
			{
				if ( this.sequenceFixedAddRow == value )
					return;

				this.sequenceFixedAddRow = value;
				this.NotifyPropChange( PropertyIds.SequenceFixedAddRow );
			}
		}

		/// <summary>
		/// Returns true when SequenceFixedAddRow is set.
		/// </summary>
		public bool ShouldSerializeSequenceFixedAddRow( )
		{
			return this.sequenceFixedAddRow >= 0;
		}

		/// <summary>
		/// Resets SequenceFixedAddRow.
		/// </summary>
		public void ResetSequenceFixedAddRow( )
		{
			if ( ! this.ShouldSerializeSequenceFixedAddRow( ) )
				return;

			this.sequenceFixedAddRow = -1;
			this.NotifyPropChange( PropertyIds.SequenceFixedAddRow );
		}

		/// <summary>
		/// Returns or sets the order of the summary row among the special rows.
		/// </summary>
		public int SequenceSummaryRow
		{
			get { return this.sequenceSummaryRow; }
			set
			{
				if ( this.sequenceSummaryRow == value )
					return;

				this.sequenceSummaryRow = value;
				this.NotifyPropChange( PropertyIds.SequenceSummaryRow );
			}
		}

		/// <summary>
		/// Returns true when SequenceSummaryRow is set.
		/// </summary>
		public bool ShouldSerializeSequenceSummaryRow( )
		{
			return this.sequenceSummaryRow >= 0;
		}

		/// <summary>
		/// Resets SequenceSummaryRow.
		/// </summary>
		public void ResetSequenceSummaryRow( )
		{
			if ( ! this.ShouldSerializeSequenceSummaryRow( ) )
				return;

			this.sequenceSummaryRow = -1;
			this.NotifyPropChange( PropertyIds.SequenceSummaryRow );
		}

		/// <summary>
		/// Returns or sets which special rows are followed by a separator.
		/// </summary>
		public SpecialRowSeparator SpecialRowSeparator
		{
			get { return this.specialRowSeparator ?? default( SpecialRowSeparator ); }
			set
			{
				if ( null != this.specialRowSeparator && this.specialRowSeparator.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( SpecialRowSeparator ), value );

				this.specialRowSeparator = value;
				this.NotifyPropChange( PropertyIds.SpecialRowSeparator );
			}
		}

		/// <summary>
		/// Returns true when SpecialRowSeparator is set.
		/// </summary>
		public bool ShouldSerializeSpecialRowSeparator( )
		{
			return null != this.specialRowSeparator;
		}

		/// <summary>
		/// Resets SpecialRowSeparator.
		/// </summary>
		public void ResetSpecialRowSeparator( )
		{
			if ( ! this.ShouldSerializeSpecialRowSeparator( ) )
				return;

			this.specialRowSeparator = null;
			this.NotifyPropChange( PropertyIds.SpecialRowSeparator );
		}

		/// <summary>
		/// Returns or sets the height of the special row separator.
		/// </summary>
		public int SpecialRowSeparatorHeight
		{
			get { return this.specialRowSeparatorHeight; }
			set
			{
				if ( this.specialRowSeparatorHeight == value )
					return;

				this.specialRowSeparatorHeight = value;
				this.NotifyPropChange( PropertyIds.SpecialRowSeparatorHeight );
			}
		}

		/// <summary>
		/// Returns true when SpecialRowSeparatorHeight is set.
		/// </summary>
		public bool ShouldSerializeSpecialRowSeparatorHeight( )
		{
			return this.specialRowSeparatorHeight >= 0;
		}

		/// <summary>
		/// Resets SpecialRowSeparatorHeight.
		/// </summary>
		public void ResetSpecialRowSeparatorHeight( )
		{
			if ( ! this.ShouldSerializeSpecialRowSeparatorHeight( ) )
				return;

			this.specialRowSeparatorHeight = -1;
			this.NotifyPropChange( PropertyIds.SpecialRowSeparatorHeight );
		}

		/// <summary>
		/// Returns or sets whether summary footers show a caption.
		/// </summary>
		public DefaultableBoolean SummaryFooterCaptionVisible
		{
			get { return this.summaryFooterCaptionVisible; }
			set
			{
				if ( this.summaryFooterCaptionVisible == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.summaryFooterCaptionVisible = value;
				this.NotifyPropChange( PropertyIds.SummaryFooterCaptionVisible );
			}
		}

		/// <summary>
		/// Returns true when SummaryFooterCaptionVisible is set.
		/// </summary>
		public bool ShouldSerializeSummaryFooterCaptionVisible( )
		{
			return DefaultableBoolean.Default != this.summaryFooterCaptionVisible;
		}

		/// <summary>
		/// Resets SummaryFooterCaptionVisible.
		/// </summary>
		public void ResetSummaryFooterCaptionVisible( )
		{
			if ( ! this.ShouldSerializeSummaryFooterCaptionVisible( ) )
				return;

			this.summaryFooterCaptionVisible = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.SummaryFooterCaptionVisible );
		}

		/// <summary>
		/// Returns or sets whether rows and cells show the data source's error info.
		/// </summary>
		public SupportDataErrorInfo SupportDataErrorInfo
		{
			get { return this.supportDataErrorInfo ?? default( SupportDataErrorInfo ); }
			set
			{
				if ( null != this.supportDataErrorInfo && this.supportDataErrorInfo.Value == value )
					return;

				GridUtils.ValidateEnum( typeof( SupportDataErrorInfo ), value );

				this.supportDataErrorInfo = value;
				this.NotifyPropChange( PropertyIds.SupportDataErrorInfo );
			}
		}

		/// <summary>
		/// Returns true when SupportDataErrorInfo is set.
		/// </summary>
		public bool ShouldSerializeSupportDataErrorInfo( )
		{
			return null != this.supportDataErrorInfo;
		}

		/// <summary>
		/// Resets SupportDataErrorInfo.
		/// </summary>
		public void ResetSupportDataErrorInfo( )
		{
			if ( ! this.ShouldSerializeSupportDataErrorInfo( ) )
				return;

			this.supportDataErrorInfo = null;
			this.NotifyPropChange( PropertyIds.SupportDataErrorInfo );
		}

		/// <summary>
		/// Returns or sets the prompt the template add row shows.
		/// </summary>
		public string TemplateAddRowPrompt
		{
			get { return this.templateAddRowPrompt; }
			set
			{
				if ( this.templateAddRowPrompt == value )
					return;

				this.templateAddRowPrompt = value;
				this.NotifyPropChange( PropertyIds.TemplateAddRowPrompt );
			}
		}

		/// <summary>
		/// Returns true when TemplateAddRowPrompt is set.
		/// </summary>
		public bool ShouldSerializeTemplateAddRowPrompt( )
		{
			return null != this.templateAddRowPrompt;
		}

		/// <summary>
		/// Resets TemplateAddRowPrompt.
		/// </summary>
		public void ResetTemplateAddRowPrompt( )
		{
			if ( ! this.ShouldSerializeTemplateAddRowPrompt( ) )
				return;

			this.templateAddRowPrompt = null;
			this.NotifyPropChange( PropertyIds.TemplateAddRowPrompt );
		}

		/// <summary>
		/// Returns or sets the space after the template add row.
		/// </summary>
		public int TemplateAddRowSpacingAfter
		{
			get { return this.templateAddRowSpacingAfter; }
			set
			{
				if ( this.templateAddRowSpacingAfter == value )
					return;

				this.templateAddRowSpacingAfter = value;
				this.NotifyPropChange( PropertyIds.TemplateAddRowSpacingAfter );
			}
		}

		/// <summary>
		/// Returns true when TemplateAddRowSpacingAfter is set.
		/// </summary>
		public bool ShouldSerializeTemplateAddRowSpacingAfter( )
		{
			return this.templateAddRowSpacingAfter >= 0;
		}

		/// <summary>
		/// Resets TemplateAddRowSpacingAfter.
		/// </summary>
		public void ResetTemplateAddRowSpacingAfter( )
		{
			if ( ! this.ShouldSerializeTemplateAddRowSpacingAfter( ) )
				return;

			this.templateAddRowSpacingAfter = -1;
			this.NotifyPropChange( PropertyIds.TemplateAddRowSpacingAfter );
		}

		/// <summary>
		/// Returns or sets the space before the template add row.
		/// </summary>
		public int TemplateAddRowSpacingBefore
		{
			get { return this.templateAddRowSpacingBefore; }
			set
			{
				if ( this.templateAddRowSpacingBefore == value )
					return;

				this.templateAddRowSpacingBefore = value;
				this.NotifyPropChange( PropertyIds.TemplateAddRowSpacingBefore );
			}
		}

		/// <summary>
		/// Returns true when TemplateAddRowSpacingBefore is set.
		/// </summary>
		public bool ShouldSerializeTemplateAddRowSpacingBefore( )
		{
			return this.templateAddRowSpacingBefore >= 0;
		}

		/// <summary>
		/// Resets TemplateAddRowSpacingBefore.
		/// </summary>
		public void ResetTemplateAddRowSpacingBefore( )
		{
			if ( ! this.ShouldSerializeTemplateAddRowSpacingBefore( ) )
				return;

			this.templateAddRowSpacingBefore = -1;
			this.NotifyPropChange( PropertyIds.TemplateAddRowSpacingBefore );
		}

		/// <summary>
		/// Returns or sets whether summaries are calculated outside the grid.
		/// </summary>
		public DefaultableBoolean UseExternalSummaryCalculator
		{
			get { return this.useExternalSummaryCalculator; }
			set
			{
				if ( this.useExternalSummaryCalculator == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.useExternalSummaryCalculator = value;
				this.NotifyPropChange( PropertyIds.UseExternalSummaryCalculator );
			}
		}

		/// <summary>
		/// Returns true when UseExternalSummaryCalculator is set.
		/// </summary>
		public bool ShouldSerializeUseExternalSummaryCalculator( )
		{
			return DefaultableBoolean.Default != this.useExternalSummaryCalculator;
		}

		/// <summary>
		/// Resets UseExternalSummaryCalculator.
		/// </summary>
		public void ResetUseExternalSummaryCalculator( )
		{
			if ( ! this.ShouldSerializeUseExternalSummaryCalculator( ) )
				return;

			this.useExternalSummaryCalculator = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.UseExternalSummaryCalculator );
		}

		/// <summary>
		/// Returns or sets whether header text wraps.
		/// </summary>
		public DefaultableBoolean WrapHeaderText
		{
			get { return this.wrapHeaderText; }
			set
			{
				if ( this.wrapHeaderText == value )
					return;

				GridUtils.ValidateEnum( typeof( DefaultableBoolean ), value );

				this.wrapHeaderText = value;
				this.NotifyPropChange( PropertyIds.WrapHeaderText );
			}
		}

		/// <summary>
		/// Returns true when WrapHeaderText is set.
		/// </summary>
		public bool ShouldSerializeWrapHeaderText( )
		{
			return DefaultableBoolean.Default != this.wrapHeaderText;
		}

		/// <summary>
		/// Resets WrapHeaderText.
		/// </summary>
		public void ResetWrapHeaderText( )
		{
			if ( ! this.ShouldSerializeWrapHeaderText( ) )
				return;

			this.wrapHeaderText = DefaultableBoolean.Default;
			this.NotifyPropChange( PropertyIds.WrapHeaderText );
		}

		#endregion // Settings

		#region Appearances

		/// <summary>
		/// Returns the appearance at the index, creating it on first use.
		/// </summary>
		internal AppearanceBase GetAppearance( OverrideAppearanceIndex index )
		{
			if ( null == this.appearanceHolders )
				this.appearanceHolders = new AppearanceHolder[ Enum.GetValues( typeof( OverrideAppearanceIndex ) ).Length ];

			AppearanceHolder holder = this.appearanceHolders[ (int)index ];

			if ( null == holder )
			{
				holder = new AppearanceHolder( );
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.appearanceHolders[ (int)index ] = holder;
			}

			if ( null != this.layout )
				holder.Collection = this.layout.Appearances;

			return holder.Appearance;
		}

		internal void SetAppearance( OverrideAppearanceIndex index, AppearanceBase value )
		{
			if ( this.HasAppearance( index ) && this.appearanceHolders[ (int)index ].Appearance == value )
				return;

			this.GetAppearance( index );
			this.appearanceHolders[ (int)index ].Appearance = value;

			this.NotifyPropChange( PropertyIds.Appearance );
		}

		/// <summary>
		/// Returns true when an appearance was created at the index.
		/// </summary>
		internal bool HasAppearance( OverrideAppearanceIndex index )
		{
			return null != this.appearanceHolders
				&& null != this.appearanceHolders[ (int)index ]
				&& this.appearanceHolders[ (int)index ].HasAppearance;
		}

		/// <summary>
		/// Merges the appearance at the index into appData, for the properties still requested.
		/// </summary>
		internal void MergeAppearance( OverrideAppearanceIndex index, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasAppearance( index ) )
				this.appearanceHolders[ (int)index ].Appearance.MergeData( ref appData, ref requestedProps );
		}

		private bool ShouldSerializeAppearance( OverrideAppearanceIndex index )
		{
			return this.HasAppearance( index ) && this.appearanceHolders[ (int)index ].ShouldSerialize( );
		}

		private void ResetAppearance( OverrideAppearanceIndex index )
		{
			if ( ! this.HasAppearance( index ) )
				return;

			this.appearanceHolders[ (int)index ].Reset( );
			this.NotifyPropChange( PropertyIds.Appearance );
		}

		/// <summary>
		/// Returns or sets the ActiveCardCaptionAppearance.
		/// </summary>
		public AppearanceBase ActiveCardCaptionAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.ActiveCardCaption ); }
			set { this.SetAppearance( OverrideAppearanceIndex.ActiveCardCaption, value ); }
		}

		/// <summary>
		/// Returns or sets the ActiveCellAppearance.
		/// </summary>
		public AppearanceBase ActiveCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.ActiveCell ); }
			set { this.SetAppearance( OverrideAppearanceIndex.ActiveCell, value ); }
		}

		/// <summary>
		/// Returns or sets the ActiveCellColumnHeaderAppearance.
		/// </summary>
		public AppearanceBase ActiveCellColumnHeaderAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.ActiveCellColumnHeaderAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.ActiveCellColumnHeaderAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the ActiveRowAppearance.
		/// </summary>
		public AppearanceBase ActiveRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.ActiveRow ); }
			set { this.SetAppearance( OverrideAppearanceIndex.ActiveRow, value ); }
		}

		/// <summary>
		/// Returns or sets the AddRowAppearance.
		/// </summary>
		public AppearanceBase AddRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.AddRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.AddRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the AddRowCellAppearance.
		/// </summary>
		public AppearanceBase AddRowCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.AddRowCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.AddRowCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the CardAreaAppearance.
		/// </summary>
		public AppearanceBase CardAreaAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.CardArea ); }
			set { this.SetAppearance( OverrideAppearanceIndex.CardArea, value ); }
		}

		/// <summary>
		/// Returns or sets the CardCaptionAppearance.
		/// </summary>
		public AppearanceBase CardCaptionAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.CardCaption ); }
			set { this.SetAppearance( OverrideAppearanceIndex.CardCaption, value ); }
		}

		/// <summary>
		/// Returns or sets the CellAppearance.
		/// </summary>
		public AppearanceBase CellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.Cell ); }
			set { this.SetAppearance( OverrideAppearanceIndex.Cell, value ); }
		}

		/// <summary>
		/// Returns or sets the CellButtonAppearance.
		/// </summary>
		public AppearanceBase CellButtonAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.CellButton ); }
			set { this.SetAppearance( OverrideAppearanceIndex.CellButton, value ); }
		}

		/// <summary>
		/// Returns or sets the ChildBandExpansionIndicatorHeaderAppearance.
		/// </summary>
		public AppearanceBase ChildBandExpansionIndicatorHeaderAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.ChildBandExpansionIndicatorHeaderAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.ChildBandExpansionIndicatorHeaderAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the DataErrorCellAppearance.
		/// </summary>
		public AppearanceBase DataErrorCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.DataErrorCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.DataErrorCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the DataErrorRowAppearance.
		/// </summary>
		public AppearanceBase DataErrorRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.DataErrorRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.DataErrorRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the EditCellAppearance.
		/// </summary>
		public AppearanceBase EditCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.EditCell ); }
			set { this.SetAppearance( OverrideAppearanceIndex.EditCell, value ); }
		}

		/// <summary>
		/// Returns or sets the FilterCellAppearance.
		/// </summary>
		public AppearanceBase FilterCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilterCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilterCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FilterCellAppearanceActive.
		/// </summary>
		public AppearanceBase FilterCellAppearanceActive
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilterCellAppearanceActive ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilterCellAppearanceActive, value ); }
		}

		/// <summary>
		/// Returns or sets the FilterClearButtonAppearance.
		/// </summary>
		public AppearanceBase FilterClearButtonAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilterClearButtonAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilterClearButtonAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FilterOperatorAppearance.
		/// </summary>
		public AppearanceBase FilterOperatorAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilterOperatorAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilterOperatorAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FilterRowAppearance.
		/// </summary>
		public AppearanceBase FilterRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilterRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilterRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FilterRowAppearanceActive.
		/// </summary>
		public AppearanceBase FilterRowAppearanceActive
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilterRowAppearanceActive ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilterRowAppearanceActive, value ); }
		}

		/// <summary>
		/// Returns or sets the FilteredInCellAppearance.
		/// </summary>
		public AppearanceBase FilteredInCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilteredInCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilteredInCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FilteredInRowAppearance.
		/// </summary>
		public AppearanceBase FilteredInRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilteredInRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilteredInRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FilteredOutCellAppearance.
		/// </summary>
		public AppearanceBase FilteredOutCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilteredOutCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilteredOutCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FilteredOutRowAppearance.
		/// </summary>
		public AppearanceBase FilteredOutRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FilteredOutRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FilteredOutRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FixedRowAppearance.
		/// </summary>
		public AppearanceBase FixedRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FixedRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FixedRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the FixedRowCellAppearance.
		/// </summary>
		public AppearanceBase FixedRowCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.FixedRowCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.FixedRowCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the GroupByRowAppearance.
		/// </summary>
		public AppearanceBase GroupByRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.GroupByRow ); }
			set { this.SetAppearance( OverrideAppearanceIndex.GroupByRow, value ); }
		}

		/// <summary>
		/// Returns or sets the HeaderAppearance.
		/// </summary>
		public AppearanceBase HeaderAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.Header ); }
			set { this.SetAppearance( OverrideAppearanceIndex.Header, value ); }
		}

		/// <summary>
		/// Returns or sets the HotTrackCellAppearance.
		/// </summary>
		public AppearanceBase HotTrackCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.HotTrackCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.HotTrackCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the HotTrackHeaderAppearance.
		/// </summary>
		public AppearanceBase HotTrackHeaderAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.HotTrackHeaderAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.HotTrackHeaderAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the HotTrackRowAppearance.
		/// </summary>
		public AppearanceBase HotTrackRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.HotTrackRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.HotTrackRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the HotTrackRowCellAppearance.
		/// </summary>
		public AppearanceBase HotTrackRowCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.HotTrackRowCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.HotTrackRowCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the MergedCellAppearance.
		/// </summary>
		public AppearanceBase MergedCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.MergedCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.MergedCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the ReadOnlyCellAppearance.
		/// </summary>
		public AppearanceBase ReadOnlyCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.ReadOnlyCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.ReadOnlyCellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the RowAppearance.
		/// </summary>
		public AppearanceBase RowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.Row ); }
			set { this.SetAppearance( OverrideAppearanceIndex.Row, value ); }
		}

		/// <summary>
		/// Returns or sets the RowAlternateAppearance.
		/// </summary>
		public AppearanceBase RowAlternateAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.RowAlternate ); }
			set { this.SetAppearance( OverrideAppearanceIndex.RowAlternate, value ); }
		}

		internal bool HasRowAlternateAppearance
		{
			get { return this.HasAppearance( OverrideAppearanceIndex.RowAlternate ); }
		}

		/// <summary>
		/// Returns or sets the RowSelectorAppearance.
		/// </summary>
		public AppearanceBase RowSelectorAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.RowSelector ); }
			set { this.SetAppearance( OverrideAppearanceIndex.RowSelector, value ); }
		}

		/// <summary>
		/// Returns or sets the RowSelectorHeaderAppearance.
		/// </summary>
		public AppearanceBase RowSelectorHeaderAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.RowSelectorHeaderAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.RowSelectorHeaderAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the SelectedCardCaptionAppearance.
		/// </summary>
		public AppearanceBase SelectedCardCaptionAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.SelectedCardCaption ); }
			set { this.SetAppearance( OverrideAppearanceIndex.SelectedCardCaption, value ); }
		}

		/// <summary>
		/// Returns or sets the SelectedCellAppearance.
		/// </summary>
		public AppearanceBase SelectedCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.SelectedCell ); }
			set { this.SetAppearance( OverrideAppearanceIndex.SelectedCell, value ); }
		}

		/// <summary>
		/// Returns or sets the SelectedRowAppearance.
		/// </summary>
		public AppearanceBase SelectedRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.SelectedRow ); }
			set { this.SetAppearance( OverrideAppearanceIndex.SelectedRow, value ); }
		}

		internal bool HasSelectedRowAppearance
		{
			get { return this.HasAppearance( OverrideAppearanceIndex.SelectedRow ); }
		}

		/// <summary>
		/// Returns or sets the SpecialRowSeparatorAppearance.
		/// </summary>
		public AppearanceBase SpecialRowSeparatorAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.SpecialRowSeparatorAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.SpecialRowSeparatorAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the TemplateAddRowAppearance.
		/// </summary>
		public AppearanceBase TemplateAddRowAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.TemplateAddRowAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.TemplateAddRowAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the TemplateAddRowCellAppearance.
		/// </summary>
		public AppearanceBase TemplateAddRowCellAppearance
		{
			get { return this.GetAppearance( OverrideAppearanceIndex.TemplateAddRowCellAppearance ); }
			set { this.SetAppearance( OverrideAppearanceIndex.TemplateAddRowCellAppearance, value ); }
		}

		#endregion // Appearances

		#region ShouldSerialize, Reset

		/// <summary>
		/// Returns true when any setting or appearance of the override is set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( this.ShouldSerializeAppearance( (OverrideAppearanceIndex)i ) )
						return true;
				}
			}

			return this.ShouldSerializeActiveAppearancesEnabled( )
				|| this.ShouldSerializeActiveCellBorderThickness( )
				|| this.ShouldSerializeAddRowEditNotificationInterface( )
				|| this.ShouldSerializeAllowAddNew( )
				|| this.ShouldSerializeAllowColMoving( )
				|| this.ShouldSerializeAllowColSizing( )
				|| this.ShouldSerializeAllowColSwapping( )
				|| this.ShouldSerializeAllowDelete( )
				|| this.ShouldSerializeAllowEditingBandHeaders( )
				|| this.ShouldSerializeAllowEditingColumnHeaders( )
				|| this.ShouldSerializeAllowEditingGroupHeaders( )
				|| this.ShouldSerializeAllowGroupBy( )
				|| this.ShouldSerializeAllowGroupCollapsing( )
				|| this.ShouldSerializeAllowMultiCellOperations( )
				|| this.ShouldSerializeAllowRowFiltering( )
				|| this.ShouldSerializeAllowRowLayoutCellSizing( )
				|| this.ShouldSerializeAllowRowLayoutCellSpanSizing( )
				|| this.ShouldSerializeAllowRowLayoutColMoving( )
				|| this.ShouldSerializeAllowRowLayoutLabelSizing( )
				|| this.ShouldSerializeAllowRowLayoutLabelSpanSizing( )
				|| this.ShouldSerializeAllowRowSummaries( )
				|| this.ShouldSerializeAllowUpdate( )
				|| this.ShouldSerializeAutoEditMode( )
				|| this.ShouldSerializeAutoResizeColumnWidthOptions( )
				|| this.ShouldSerializeBorderStyleCell( )
				|| this.ShouldSerializeBorderStyleEmptyMessageRow( )
				|| this.ShouldSerializeBorderStyleFilterCell( )
				|| this.ShouldSerializeBorderStyleFilterOperator( )
				|| this.ShouldSerializeBorderStyleFilterRow( )
				|| this.ShouldSerializeBorderStyleRow( )
				|| this.ShouldSerializeBorderStyleSpecialRowSeparator( )
				|| this.ShouldSerializeBorderStyleTemplateAddRow( )
				|| this.ShouldSerializeButtonStyle( )
				|| this.ShouldSerializeCellClickAction( )
				|| this.ShouldSerializeCellDisplayStyle( )
				|| this.ShouldSerializeCellPadding( )
				|| this.ShouldSerializeColumnHeaderTextOrientation( )
				|| this.ShouldSerializeColumnSizingArea( )
				|| this.ShouldSerializeDragDropIndicatorSettings( )
				|| this.ShouldSerializeFilterClearButtonLocation( )
				|| this.ShouldSerializeFilterIgnoreDiacritics( )
				|| this.ShouldSerializeFilterRowPrompt( )
				|| this.ShouldSerializeFilterRowSpacingAfter( )
				|| this.ShouldSerializeFilterRowSpacingBefore( )
				|| this.ShouldSerializeFilterUIProvider( )
				|| this.ShouldSerializeFilterUIType( )
				|| this.ShouldSerializeFilterOperandDropDownItems( )
				|| this.ShouldSerializeFixedCellSeparatorColor( )
				|| this.ShouldSerializeFixedHeaderIndicator( )
				|| this.ShouldSerializeFixedRowIndicator( )
				|| this.ShouldSerializeFixedRowSortOrder( )
				|| this.ShouldSerializeFixedRowStyle( )
				|| this.ShouldSerializeFixedRowsLimit( )
				|| this.ShouldSerializeFixHeadersOnRight( )
				|| this.ShouldSerializeFormulaRowIndexSource( )
				|| this.ShouldSerializeGroupByRowDescriptionMask( )
				|| this.ShouldSerializeGroupByRowExpansionStyle( )
				|| this.ShouldSerializeGroupByRowInitialExpansionState( )
				|| this.ShouldSerializeGroupBySummaryDisplayStyle( )
				|| this.ShouldSerializeGroupHeaderTextOrientation( )
				|| this.ShouldSerializeHeaderCheckBoxAlignment( )
				|| this.ShouldSerializeHeaderCheckBoxSynchronization( )
				|| this.ShouldSerializeHeaderCheckBoxVisibility( )
				|| this.ShouldSerializeHeaderClickAction( )
				|| this.ShouldSerializeHeaderPlacement( )
				|| this.ShouldSerializeHeaderStyle( )
				|| this.ShouldSerializeInitialSortDirection( )
				|| this.ShouldSerializeMinRowHeight( )
				|| this.ShouldSerializeMultiCellSelectionMode( )
				|| this.ShouldSerializeNoRowsInDataSourceMessageEnabled( )
				|| this.ShouldSerializeNoRowsInDataSourceMessageText( )
				|| this.ShouldSerializeNoVisibleRowsMessageEnabled( )
				|| this.ShouldSerializeNoVisibleRowsMessageText( )
				|| this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( )
				|| this.ShouldSerializeRowEditTemplateRowSelectorImage( )
				|| this.ShouldSerializeRowEditTemplateUIType( )
				|| this.ShouldSerializeRowFilterAction( )
				|| this.ShouldSerializeRowFilterMode( )
				|| this.ShouldSerializeRowLayoutCellNavigationVertical( )
				|| this.ShouldSerializeRowSelectorNumberStyle( )
				|| this.ShouldSerializeRowSelectors( )
				|| this.ShouldSerializeRowSelectorStyle( )
				|| this.ShouldSerializeRowSelectorWidth( )
				|| this.ShouldSerializeRowSizing( )
				|| this.ShouldSerializeRowSizingArea( )
				|| this.ShouldSerializeRowSpacingAfter( )
				|| this.ShouldSerializeRowSpacingBefore( )
				|| this.ShouldSerializeSelectedAppearancesEnabled( )
				|| this.ShouldSerializeSelectTypeCell( )
				|| this.ShouldSerializeSelectTypeCol( )
				|| this.ShouldSerializeSelectTypeGroupByRow( )
				|| this.ShouldSerializeSelectTypeRow( )
				|| this.ShouldSerializeSequenceEmptyMessageRow( )
				|| this.ShouldSerializeSequenceFilterRow( )
				|| this.ShouldSerializeSequenceFixedAddRow( )
				|| this.ShouldSerializeSequenceSummaryRow( )
				|| this.ShouldSerializeSpecialRowSeparator( )
				|| this.ShouldSerializeSpecialRowSeparatorHeight( )
				|| this.ShouldSerializeSummaryFooterCaptionVisible( )
				|| this.ShouldSerializeSupportDataErrorInfo( )
				|| this.ShouldSerializeTemplateAddRowPrompt( )
				|| this.ShouldSerializeTemplateAddRowSpacingAfter( )
				|| this.ShouldSerializeTemplateAddRowSpacingBefore( )
				|| this.ShouldSerializeUseExternalSummaryCalculator( )
				|| this.ShouldSerializeWrapHeaderText( );
		}

		/// <summary>
		/// Takes the settings and appearances of another override.
		/// </summary>
		internal void InitializeFrom( UltraGridOverride source, PropertyCategories categories )
		{
			// Every setting is a value, a string or a shared settings object; the layout and the
			// appearance holders stay this override's own.
			foreach ( System.Reflection.FieldInfo field in typeof( UltraGridOverride ).GetFields(
				System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly ) )
			{
				if ( field.Name != "layout" && field.Name != "appearanceHolders" )
					field.SetValue( this, field.GetValue( source ) );
			}

			foreach ( OverrideAppearanceIndex index in Enum.GetValues( typeof( OverrideAppearanceIndex ) ) )
			{
				if ( source.HasAppearance( index ) )
				{
					this.GetAppearance( index );
					this.appearanceHolders[ (int)index ].InitializeFrom( source.appearanceHolders[ (int)index ] );
				}
				else if ( this.HasAppearance( index ) )
					this.appearanceHolders[ (int)index ].Reset( );
			}

			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.Tag;

			this.NotifyPropChange( PropertyIds.Override );
		}

		/// <summary>
		/// Resets every setting and appearance of the override.
		/// </summary>
		public void Reset( )
		{
			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
					this.ResetAppearance( (OverrideAppearanceIndex)i );
			}

			this.ResetActiveAppearancesEnabled( );
			this.ResetActiveCellBorderThickness( );
			this.ResetAddRowEditNotificationInterface( );
			this.ResetAllowAddNew( );
			this.ResetAllowColMoving( );
			this.ResetAllowColSizing( );
			this.ResetAllowColSwapping( );
			this.ResetAllowDelete( );
			this.ResetAllowEditingBandHeaders( );
			this.ResetAllowEditingColumnHeaders( );
			this.ResetAllowEditingGroupHeaders( );
			this.ResetAllowGroupBy( );
			this.ResetAllowGroupCollapsing( );
			this.ResetAllowMultiCellOperations( );
			this.ResetAllowRowFiltering( );
			this.ResetAllowRowLayoutCellSizing( );
			this.ResetAllowRowLayoutCellSpanSizing( );
			this.ResetAllowRowLayoutColMoving( );
			this.ResetAllowRowLayoutLabelSizing( );
			this.ResetAllowRowLayoutLabelSpanSizing( );
			this.ResetAllowRowSummaries( );
			this.ResetAllowUpdate( );
			this.ResetAutoEditMode( );
			this.ResetAutoResizeColumnWidthOptions( );
			this.ResetBorderStyleCell( );
			this.ResetBorderStyleEmptyMessageRow( );
			this.ResetBorderStyleFilterCell( );
			this.ResetBorderStyleFilterOperator( );
			this.ResetBorderStyleFilterRow( );
			this.ResetBorderStyleRow( );
			this.ResetBorderStyleSpecialRowSeparator( );
			this.ResetBorderStyleTemplateAddRow( );
			this.ResetButtonStyle( );
			this.ResetCellClickAction( );
			this.ResetCellDisplayStyle( );
			this.ResetCellPadding( );
			this.ResetColumnHeaderTextOrientation( );
			this.ResetColumnSizingArea( );
			this.ResetDragDropIndicatorSettings( );
			this.ResetFilterClearButtonLocation( );
			this.ResetFilterIgnoreDiacritics( );
			this.ResetFilterRowPrompt( );
			this.ResetFilterRowSpacingAfter( );
			this.ResetFilterRowSpacingBefore( );
			this.ResetFilterUIProvider( );
			this.ResetFilterUIType( );
			this.ResetFilterOperandDropDownItems( );
			this.ResetFixedCellSeparatorColor( );
			this.ResetFixedHeaderIndicator( );
			this.ResetFixedRowIndicator( );
			this.ResetFixedRowSortOrder( );
			this.ResetFixedRowStyle( );
			this.ResetFixedRowsLimit( );
			this.ResetFixHeadersOnRight( );
			this.ResetFormulaRowIndexSource( );
			this.ResetGroupByRowDescriptionMask( );
			this.ResetGroupByRowExpansionStyle( );
			this.ResetGroupByRowInitialExpansionState( );
			this.ResetGroupBySummaryDisplayStyle( );
			this.ResetGroupHeaderTextOrientation( );
			this.ResetHeaderCheckBoxAlignment( );
			this.ResetHeaderCheckBoxSynchronization( );
			this.ResetHeaderCheckBoxVisibility( );
			this.ResetHeaderClickAction( );
			this.ResetHeaderPlacement( );
			this.ResetHeaderStyle( );
			this.ResetInitialSortDirection( );
			this.ResetMinRowHeight( );
			this.ResetMultiCellSelectionMode( );
			this.ResetNoRowsInDataSourceMessageEnabled( );
			this.ResetNoRowsInDataSourceMessageText( );
			this.ResetNoVisibleRowsMessageEnabled( );
			this.ResetNoVisibleRowsMessageText( );
			this.ResetReserveSortIndicatorSpaceWhenAutoSizing( );
			this.ResetRowEditTemplateRowSelectorImage( );
			this.ResetRowEditTemplateUIType( );
			this.ResetRowFilterAction( );
			this.ResetRowFilterMode( );
			this.ResetRowLayoutCellNavigationVertical( );
			this.ResetRowSelectorNumberStyle( );
			this.ResetRowSelectors( );
			this.ResetRowSelectorStyle( );
			this.ResetRowSelectorWidth( );
			this.ResetRowSizing( );
			this.ResetRowSizingArea( );
			this.ResetRowSpacingAfter( );
			this.ResetRowSpacingBefore( );
			this.ResetSelectedAppearancesEnabled( );
			this.ResetSelectTypeCell( );
			this.ResetSelectTypeCol( );
			this.ResetSelectTypeGroupByRow( );
			this.ResetSelectTypeRow( );
			this.ResetSequenceEmptyMessageRow( );
			this.ResetSequenceFilterRow( );
			this.ResetSequenceFixedAddRow( );
			this.ResetSequenceSummaryRow( );
			this.ResetSpecialRowSeparator( );
			this.ResetSpecialRowSeparatorHeight( );
			this.ResetSummaryFooterCaptionVisible( );
			this.ResetSupportDataErrorInfo( );
			this.ResetTemplateAddRowPrompt( );
			this.ResetTemplateAddRowSpacingAfter( );
			this.ResetTemplateAddRowSpacingBefore( );
			this.ResetUseExternalSummaryCalculator( );
			this.ResetWrapHeaderText( );
		}

		#endregion // ShouldSerialize, Reset

		#region OnSubObjectPropChanged

		/// <summary>
		/// Passes a change of an appearance or of the drag-drop indicator settings on to the
		/// override's listeners.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( propChange.Source == this.dragDropIndicatorSettings )
				this.NotifyPropChange( PropertyIds.DragDropIndicatorSettings, propChange );
			else
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Unhooks the appearances when the override is disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.appearanceHolders )
			{
				foreach ( AppearanceHolder holder in this.appearanceHolders )
				{
					if ( null != holder )
						holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

				this.appearanceHolders = null;
			}

			if ( null != this.dragDropIndicatorSettings )
				this.dragDropIndicatorSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.OnDispose( );
		}

		#endregion // OnDispose
	}
}
