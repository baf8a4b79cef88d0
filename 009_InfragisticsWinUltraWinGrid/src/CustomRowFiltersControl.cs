/*
 * Lets the user edit one column's custom row filter as a list of conditions, each an operator and
 * an operand, shown in a child UltraGrid bound to an ArrayList of FilterConditionRow objects.
 * InitializeDialog must run first: it binds the grid, configures its columns and uses PopulateGrid
 * to turn the ColumnFilter's conditions into rows, merging a null, DBNull and empty-string trio
 * into one Blanks row. Grid events route to UpdateConditionLabelText, which enables the OK, Add
 * and Delete buttons and keeps the All/Any combo in step with any Blanks row. Before each cell
 * edit the operand dropdown is rebuilt to suit that row's operator, with cell values cached per
 * InitializeDialog call. GetColumnFilters writes the rows back into the same ColumnFilter, and
 * okButton_Click and cancelButton_Click set the CancellingDialog flag that the host reads.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using System.Drawing;
using Infragistics.Win.Touch;
using System.Security.Permissions;
using System.Data;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// CustomRowFiltersControl (control)
	/// </summary>
	internal class CustomRowFiltersControl : System.Windows.Forms.UserControl
	{
		#region Instance Variables

		/// <summary>
		/// Column cell values from the band helper's load with its flag set to true; offered when
		/// Shift alone is held while the operand list is rebuilt. Reset to null by
		/// InitializeDialog.
		/// </summary>
		private ValueListItem[] cachedAllCellValues;
		/// <summary>
		/// Column cell values from the helper's load with its flag set to false; offered whenever
		/// Shift is not held. Both caches are reloaded if either one is null.
		/// </summary>
		private ValueListItem[] cachedFilteredInCellValues;
		/// <summary>
		/// The filter being edited; assigned at the end of InitializeDialog, and its conditions are
		/// replaced wholesale by GetColumnFilters.
		/// </summary>
		private ColumnFilter columnFilter;
		private CustomRowFiltersDialogSettings dialogSettings;
		private UltraGrid grid;
		/// <summary>
		/// Starts true, so the dialog counts as cancelled unless okButton_Click clears it.
		/// </summary>
		private bool cancellingDialog = true;
		/// <summary>
		/// The column being filtered; its band's other visible columns become operands and its
		/// layout loads the operator list.
		/// </summary>
		private UltraGridColumn internalColumn;
		private ValueList operatorsValueList;
		private ValueList operandsValueList;
		/// <summary>
		/// Regex operand objects built once and reused, so the same instances are offered every
		/// time the operand list is rebuilt.
		/// </summary>
		private System.Collections.ArrayList regexExamples;
		/// <summary>
		/// Rows passed to InitializeDialog; handed to the dropdown-populate events and used as the
		/// scope for cell values unless the band filters all rows in the band.
		/// </summary>
		private RowsCollection rows;
		private Image rowSelectorImage;
		private string styleLibraryName;
		private string styleSetName;
		private bool useAppStyling = true;
		/// <summary>
		/// Supplies the layout for DialogSettings and the touch setting read by AdjustForTouchMode;
		/// cleared in Dispose.
		/// </summary>
		private UltraGridBase owningGrid;

		#endregion //Instance Variables

		#region Constructor
		/// <summary>
		/// Order matters: the designer controls must exist before their strings and the combo are
		/// set, and owningGrid must be stored before AdjustForTouchMode or anything touching
		/// DialogSettings, since both read it.
		/// </summary>
		public CustomRowFiltersControl(UltraGridBase owningGrid)
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			this.InitializeDialogStrings();

			this.InitializeCombo();

            this.owningGrid = owningGrid;

			this.AdjustForTouchMode();
		}
		#endregion //Constructor

		#region OnVisibleChanged

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);

			// Nothing is done in the designer or when the control is being hidden.
			if (this.DesignMode || !this.Visible)
				return;

			// We need to reattach the images, since that seems to get dropped.
			//
			if (null != this.addConditionButton)
				this.addConditionButton.Image = this.ImageAddButton;

			if (null != this.deleteButton)
				this.deleteButton.Image = this.ImageDeleteButton;

			// Runs after the images are set, so the preferred button widths measured there include
			// them.
			this.ArrangeControls();
		}

		#endregion //OnVisibleChanged

		#region ProcessDialogKey

		[UIPermission(SecurityAction.LinkDemand, Window = UIPermissionWindow.AllWindows)]
		protected override bool ProcessDialogKey(Keys keyData)
		{
			bool retval = base.ProcessDialogKey(keyData);

			// Keys.Back is 8 and Keys.Tab is 9, so Tab | Back is still 9 and the second test is
			// simply Shift+Tab.
			if (Keys.Tab == keyData || (Keys.Tab | Keys.Back | Keys.Shift) == keyData)
			{
				// ContainsFocus is read after the base call, so this tests where focus ended up;
				// an empty grid has no cell to activate.
				if (this.grid != null && this.grid.ContainsFocus && !this.grid.IsDisposed && this.grid.Rows.Count > 0)
				{
					RowsCollection rows = this.grid.Rows;

					UltraGridCell cell;
					// Shift+Tab enters from the end, at the last row's Operand cell, while Tab
					// enters at the first row's Operator cell.
					if ((int)Keys.Shift == ((int)keyData & (int)Keys.Shift))
						cell = rows[rows.Count - 1].Cells["Operand"];
					else
						cell = rows[0].Cells["Operator"];

					this.grid.ActiveCell = cell;

					this.EnterEditMode();
				}
			}

			return retval;
		}

		#endregion //ProcessDialogKey

		#region DialogSettings

		/// <summary>
		/// Created lazily from owningGrid's DisplayLayout, so it must not be read before the
		/// constructor stores owningGrid; Dispose disposes it.
		/// </summary>
		private CustomRowFiltersDialogSettings DialogSettings
		{
			get
			{
				if (this.dialogSettings == null)
				{
					this.dialogSettings = new CustomRowFiltersDialogSettings(this.owningGrid.DisplayLayout);
				}

				return this.dialogSettings;
			}
		}

		#endregion // DialogSettings

		#region CancelButton

		internal virtual System.Windows.Forms.Control CancelButton
		{ 
			get { return this.cancelButton; }
		}
		#endregion //CancelButton
	
		#region CancellingDialog

		internal bool CancellingDialog
		{
			get { return this.cancellingDialog; }
			set { this.cancellingDialog = value; }
		}

		#endregion //CancellingDialog
	
		#region Grid

		/// <summary>
		/// Creates the inner grid on first use, docked in gridPanel, and never returns null. The
		/// style settings are copied from the styler once at creation, so later AssignStyle calls
		/// reach the styler but not this grid.
		/// </summary>
		public UltraGrid Grid
		{
			get
			{
				if (this.grid == null)
				{
					UltraGrid newGrid = new UltraGrid();
					gridPanel.Controls.Add(newGrid);
					newGrid.Dock = DockStyle.Fill;
					newGrid.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Vertical;
					newGrid.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
					newGrid.Visible = true;
					newGrid.TabIndex = 2;

                    if (this.inboxControlStyler1 != null)
                    {
                        newGrid.StyleLibraryName = this.inboxControlStyler1.DefaultStyleLibraryName;
                        newGrid.StyleSetName = this.inboxControlStyler1.DefaultStyleSetName;
                        newGrid.UseAppStyling = this.inboxControlStyler1.ApplyAppStyling != Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.DoNotApply;
                    }

					// These handlers drive all button state: inserts, updates, deletes, list picks
					// and edits call UpdateConditionLabelText, and selection changes refresh the
					// Delete button.
					newGrid.AfterRowInsert += this.OnGrid_AfterRowInsert;
					newGrid.AfterRowsDeleted += this.OnGrid_AfterRowsDeleted;
					newGrid.BeforeSelectChange += this.OnGrid_BeforeSelectChange;
					newGrid.BeforeRowsDeleted += this.OnGrid_BeforeRowsDeleted;
					newGrid.CellListSelect += this.OnGrid_CellListSelect;
					newGrid.AfterRowUpdate += this.OnGrid_AfterRowUpdate;
					newGrid.CellChange += this.OnGrid_CellChange;
					newGrid.AfterSelectChange += this.OnGrid_AfterSelectChange;
					newGrid.BeforeEnterEditMode += this.OnGrid_BeforeEnterEditMode;					

					this.grid = newGrid;
				}

				return this.grid;
			}
		}

		#endregion //Grid

		#region IconDialog

		/// <summary>
		/// Reads go through the settings' resolved value while writes set the unresolved one, so a
		/// read need not return what was last assigned.
		/// </summary>
		internal Icon IconDialog
		{
			get
			{
				return this.DialogSettings.IconDialogResolved;
			}
			set
			{
				this.DialogSettings.IconDialog = value;
			}
		}

		#endregion // IconDialog

		#region ImageAddButton

		/// <summary>
		/// Used by OnVisibleChanged to put the image back on the Add button each time the control
		/// is shown.
		/// </summary>
		internal Image ImageAddButton
		{
			get
			{
				return this.DialogSettings.ImageAddButtonResolved;
			}
			set
			{
				this.DialogSettings.ImageAddButton = value;
			}
		}

		#endregion // ImageAddButton

		#region ImageDeleteButton

		/// <summary>
		/// Used by OnVisibleChanged for the Delete button in the same way.
		/// </summary>
		internal Image ImageDeleteButton
		{
			get
			{
				return this.DialogSettings.ImageDeleteButtonResolved;
			}
			set
			{
				this.DialogSettings.ImageDeleteButton = value;
			}
		}

		#endregion // ImageDeleteButton

		#region OKButton

		internal virtual System.Windows.Forms.Control OKButton
		{ 
			get { return this.okButton; }
		}
		#endregion //OKButton

		#region StyleLibraryName

		/// <summary>
		/// Name of the style library from which to apply styles.
		/// </summary>
		internal string StyleLibraryName
		{
			get
			{
				return this.styleLibraryName;
			}
			set
			{
				// Only a changed name is forwarded to the overridable AssignStyleLibraryName, so
				// setting the same value again does nothing.
				if (value != this.styleLibraryName)
				{
					this.styleLibraryName = value;

					this.AssignStyleLibraryName(this.styleLibraryName);
					
				}
			}
		}

		#endregion // StyleLibraryName
	
		#region StyleSetName

		/// <summary>
		/// Name of the style set from which to apply styles.
		/// </summary>
		internal string StyleSetName
		{
			get
			{
				return this.styleSetName;
			}
			set
			{
				// As with the library name, only a change reaches AssignStyleSetName.
				if (value != this.styleSetName)
				{
					this.styleSetName = value;

					this.AssignStyleSetName(this.styleSetName);
					
				}
			}
		}

		#endregion // StyleSetName
	
		#region UseAppStyling

		/// <summary>
		/// Indicates if the
		/// control will participate in app-styling.
		/// </summary>
		internal bool UseAppStyling
		{
			get
			{
				return this.useAppStyling;
			}
			set
			{
				// A changed value is turned into the styler's Apply or DoNotApply setting by
				// AssignUseAppStyling.
				if (value != this.useAppStyling)
				{
					this.useAppStyling = value;
					this.AssignUseAppStyling(this.useAppStyling);
				}
			}
		}

		#endregion // UseAppStyling

		#region AddButton

		protected virtual System.Windows.Forms.Control AddButton
		{
			get { return this.addConditionButton; }			
		}

		#endregion //AddButton
	
		#region DeleteButton

		protected virtual System.Windows.Forms.Control DeleteButton
		{
			get { return this.deleteButton; }			
		}

		#endregion //DeleteButton
	
		#region ArrangeControls

		/// <summary>
		/// Gives each button pair a common width and places the grid panel and OK/Cancel from it.
		/// For example, preferred widths 70 and 82 give both Add and Delete a width of 86, using
		/// the 4-pixel padding.
		/// </summary>
		internal virtual void ArrangeControls()
		{
			const int MARGIN = 12;
			const int PADDING = 4;

			if (this.AddButton != null)
			{
				// Size button widths to equal widths
				//
				Size preferredAddSize = this.AddButton.GetPreferredSize(new Size(Int32.MaxValue, 0));
				Size preferredDeleteSize = this.DeleteButton.GetPreferredSize(new Size(Int32.MaxValue, 0));
				int width = Math.Max(preferredAddSize.Width, preferredDeleteSize.Width);
				this.AddButton.Width = width + PADDING;
				this.DeleteButton.Width = width + PADDING;

				// The grid panel starts 12 pixels right of Delete and ends 12 pixels from the
				// right edge: with Width 575 and Delete spanning 12 to 98, it is placed at 110
				// with width 575 - 122 = 453.
				this.gridPanel.SetBounds(this.DeleteButton.Bounds.Right + MARGIN,
					this.gridPanel.Bounds.Y,
					this.Width - (this.DeleteButton.Bounds.Right + (MARGIN * 2)),
					this.gridPanel.Bounds.Height);
			}

			if (this.OKButton != null)
			{
				Size preferredOKSize = this.OKButton.GetPreferredSize(new Size(Int32.MaxValue, 0));
				Size preferredCancelSize = this.CancelButton.GetPreferredSize(new Size(Int32.MaxValue, 0));
				int okButtonWidth = Math.Max(preferredOKSize.Width, preferredCancelSize.Width);
				this.OKButton.Width = okButtonWidth + PADDING;
				this.CancelButton.Width = okButtonWidth + PADDING;
				// Cancel is right-aligned with a 12-pixel margin and OK sits to its left; since OK
				// is padded by 4, the gap is 8. With okButtonWidth 80 and Width 575, Cancel starts
				// at 479 and OK spans 387 to 471.
				this.CancelButton.SetBounds(this.Width - (CancelButton.Width + MARGIN),
					this.CancelButton.Bounds.Y,
					okButtonWidth + PADDING,
					this.CancelButton.Height);
				this.OKButton.SetBounds(this.CancelButton.Left - (okButtonWidth + MARGIN),
					this.OKButton.Bounds.Y,
					okButtonWidth + PADDING,
					this.OKButton.Height);
			}
		}
		#endregion //ArrangeControls

		#region GetColumnFilters

		/// <summary>
		/// The conditions are cleared before the rows are read, so rows whose Operator is not a
		/// defined FilterComparisionOperator are simply dropped. With no rows the filter ends with
		/// no conditions, only the combo's logical operator.
		/// </summary>
		internal void GetColumnFilters()
		{
			// A DataSource that is not an ArrayList is treated like an empty list.
			ArrayList gridData = this.Grid.DataSource as ArrayList;

			this.columnFilter.ClearFilterConditions();

			if (gridData != null &&
				gridData.Count > 0)
			{
				for (int i = 0; i < gridData.Count; i++)
				{
					FilterConditionRow dataRow = (FilterConditionRow)gridData[i];

					object valueOperator = dataRow.Operator;

					if (valueOperator is FilterComparisionOperator &&
						  System.Enum.IsDefined(typeof(FilterComparisionOperator), valueOperator))
					{
						FilterComparisionOperator comparisonOperator = (FilterComparisionOperator)valueOperator;

						object operand = dataRow.Operand;
						// One Blanks row becomes three conditions on the same operator, DBNull,
						// empty string and a null special operand, which is the trio PopulateGrid
						// merges back into a single Blanks row.
						if (operand is BlanksClass)
						{
							// Note that adding a *single* blank operand is equivalent to checking for an error condition.
							//
							this.columnFilter.FilterConditions.Add(comparisonOperator, DBNull.Value);
							this.columnFilter.FilterConditions.Add(comparisonOperator, "");
							this.columnFilter.FilterConditions.Add(comparisonOperator, (SpecialFilterOperand)null);

							continue;
						}
						else if (operand is SpecialOperandClass)
						{
							SpecialOperandClass specialOperand = (SpecialOperandClass)operand;
							
							// Regex and wildcard operands are stored as their string form; other
							// special types add nothing but still skip the generic branch.
							switch (specialOperand.OperandType)
							{
								case SpecialOperandClass.SpecialOperandType.Regex:
									this.columnFilter.FilterConditions.Add(comparisonOperator, specialOperand.ToString());
									break;
								case Infragistics.Win.UltraWinGrid.SpecialOperandClass.SpecialOperandType.Wildcard:
									this.columnFilter.FilterConditions.Add(comparisonOperator, specialOperand.ToString());
									break;
							}
							continue;
						}
						else if (operand is ErrorsClass)
						{
							// The Equals operator gives a DataErrorFilterCondition built with
							// true; every other operator gives one built with false.
							bool isEqualsOperator = ( comparisonOperator == FilterComparisionOperator.Equals );

							this.columnFilter.FilterConditions.Add( new DataErrorFilterCondition( isEqualsOperator ) );

							continue;
						}
						else
						{
							// The placeholder operand objects are mapped back to the values they
							// stand for, and a column operand is replaced by the column object it
							// wraps.
							if (operand is EmptyStringClass)
								operand = "";
							else if (operand is DBNullClass)
								operand = DBNull.Value;
							else if (operand is ColumnValueListDataValue)
								operand = ((ColumnValueListDataValue)operand).column;
								
							this.columnFilter.FilterConditions.Add(comparisonOperator, operand);
						}
					}
				}
			}

			// The combo's SelectedValue is unboxed to the enum, so the combo must have a selection
			// when this runs.
			this.columnFilter.LogicalOperator = (FilterLogicalOperator)this.logicalOperatorCombo.SelectedValue;			
		}

		#endregion //GetColumnFilters
	
		#region InitializeDialog

		/// <summary>
		/// Returns false, with the caches cleared, when the column is null or not in its band's
		/// columns; otherwise binds and configures the grid and returns true. PopulateGrid reads
		/// columnFilter's logical operator and conditions, so columnFilter must not be null here.
		/// </summary>
		internal bool InitializeDialog(UltraGridColumn column, ColumnFilter columnFilter, RowsCollection rows)
		{
			this.cachedAllCellValues = this.cachedFilteredInCellValues = null;

			if (column == null)
				return false;

			if (column.Band == null ||
				!column.Band.Columns.Contains(column))
			{
				return false;
			}

			this.internalColumn = column;
			this.rows = rows;

			string columName = ColumnValueListDataValue.GetCaptionAsSingleLine(column);
			// The title is the localized prefix, a space and the column caption flattened to one
			// line.
			this.Text = SR.GetString("RowFilterDialogTitlePrefix") + " " + columName;

			ArrayList lst = new ArrayList();
			// A one-row list is bound first so the band gets its Operator and Operand columns;
			// PopulateGrid then clears and refills this same list in place.
			lst.Add(new FilterConditionRow());

			this.Grid.DataSource = lst;

			this.PopulateGrid(columnFilter);

            // OK stays disabled until UpdateConditionLabelText finds a row with an operator.
            this.OKButton.Enabled = false;

			this.Grid.Text = string.Empty;
			this.Grid.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChangeOrLostFocus;

			// The field is safe to use here because the Grid getter above has already created the
			// grid.
			UltraGridLayout layout = this.grid.DisplayLayout;

			layout.Override.AllowColSizing = AllowColSizing.None;
			layout.Override.RowSpacingAfter = 2;
			layout.MaxColScrollRegions = 1;
			layout.MaxRowScrollRegions = 1;
			layout.Bands[0].ColHeadersVisible = false;
			layout.ScrollBounds = ScrollBounds.ScrollToFill;

			// An unbound column shows the filtered column's name in every row through its
			// NullText; it cannot be edited, and clicking it selects the row.
			UltraGridColumn columnColumn = layout.SortedBands[0].Columns.Add("FilterColumn", columName);
			columnColumn.Header.Caption = SR.GetString("RowFilterDialogFilterColumnCaptionText");
			columnColumn.NullText = columName;
			columnColumn.CellActivation = Activation.NoEdit;
			columnColumn.CellClickAction = CellClickAction.RowSelect;
			columnColumn.Header.VisiblePosition = 0;
			columnColumn.CellAppearance.TextHAlign = HAlign.Center;
			columnColumn.CellAppearance.TextVAlign = VAlign.Middle;
			columnColumn.CellAppearance.TextTrimming = TextTrimming.EllipsisWord;

			UltraGridColumn operatorColumn = layout.SortedBands[0].Columns["Operator"];
			operatorColumn.Header.Caption = SR.GetString("RowFilterDialogOperatorColumnCaptionText");
			operatorColumn.ValueList = GetOperatorsValueList();
			operatorColumn.Style = ColumnStyle.DropDownList;
			operatorColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			operatorColumn.CellAppearance.TextVAlign = VAlign.Middle;
			operatorColumn.CellAppearance.TextTrimming = TextTrimming.EllipsisWord;

			UltraGridColumn operandColumn = layout.SortedBands[0].Columns["Operand"];
			operandColumn.Header.Caption = SR.GetString("RowFilterDialogOperandColumnCaptionText");
			operandColumn.ValueList = GetOperandsValueLists();

			// this.columnFilter is assigned only at the end of this method, so the operand
			// population here still sees the previous value, or null on first use.
			UltraGridColumn referenceColumn = columnFilter != null ? columnFilter.Column : null;
			EmbeddableEditorBase referenceEditor = referenceColumn != null ? referenceColumn.Editor : null;
			// When the filtered column's editor has a DataFilter, only cell values are offered;
			// otherwise the list is built for the first row's operator.
			if (referenceEditor != null && referenceEditor.DataFilter != null)
			{
				this.PopulateOperandsValueList(false, false, false, false, false, true, false);
			}
			else if (this.Grid.Rows.Count > 0)
			{
				this.PopulateOperandsCellHelper( this.Grid.Rows[0].Cells[operandColumn] );
			}

            Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings settings = new Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings();
            // The editor's data type is object, matching operands that may be strings, placeholder
            // objects or column wrappers.
            settings.DataType = typeof(object);

            operandColumn.Editor = new EditorWithCombo(new UltraWinEditors.DefaultEditorOwner(settings));
			operandColumn.ButtonDisplayStyle = ButtonDisplayStyle.Always;
			// Empty operand cells show the DBNull item text in parentheses.
			operandColumn.NullText = string.Format("({0})", SR.GetString("RowFilterDialogDBNullItem"));
			operandColumn.CellAppearance.TextTrimming = TextTrimming.EllipsisWord;

			layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			columnColumn.PerformAutoResize();
			// The filter-name column is fixed at its auto-sized width plus 5, so a preferred width
			// of 80 gives 85, and ResizeAllColumns gives the rest to Operator and Operand.
			columnColumn.MinWidth = columnColumn.MaxWidth = columnColumn.PreferredSize.Width + 5;

			layout.BorderStyle = UIElementBorderStyle.Solid;
			layout.Override.BorderStyleRow = UIElementBorderStyle.Dotted;
			layout.Override.BorderStyleCell = UIElementBorderStyle.Dotted;
			layout.Override.RowSizing = RowSizing.Fixed;
			layout.Override.CellAppearance.TextVAlign = VAlign.Middle;
			// Tab leaves the grid from its last cell, and ProcessDialogKey handles moving back in.
			layout.TabNavigation = TabNavigation.NextControlOnLastCell;
			layout.Override.RowSelectors = DefaultableBoolean.True;

			this.columnFilter = columnFilter;
			return true;
		}

		#endregion //InitializeDialog

		#region PopulateGrid

		/// <summary>
		/// Reuses the grid's bound ArrayList when there is one and rebuilds its rows from
		/// columnFilter, always leaving at least one row.
		/// </summary>
		internal void PopulateGrid(ColumnFilter columnFilter)
		{
			ArrayList gridData = this.Grid.DataSource as ArrayList;

			if (gridData == null)
				gridData = new ArrayList();

			gridData.Clear();

			this.logicalOperatorCombo.SelectedValue = columnFilter.LogicalOperator;

			// Holds the condition indexes of the null, DBNull and empty trio, in that order; -1
			// means not found.
			int[] comboBoxIndexes = new int[] { -1, -1, -1 };

			// First we convert Null and DBNull to to Blanks, also
			// convert an empty string to empty string however.
			// Null considered as "Equals Blanks", DBNull considered as 
			// "Does not equal Blanks", and Empty String considered as
			// "Equals EmptyString" 
			//
			for (int i = 0; i < columnFilter.FilterConditions.Count; i++)
			{
				FilterCondition condition = columnFilter.FilterConditions[i];

				// The trio counts only with NotEquals under And or Equals under Or, the pairs
				// GetColumnFilters produces for a Blanks row. If a kind repeats, the later index
				// wins and the earlier condition gets its own row.
				if (FilterLogicalOperator.And == columnFilter.LogicalOperator)
				{
					if (FilterComparisionOperator.NotEquals == condition.ComparisionOperator)
					{
						if (condition.CompareValue == null)
							comboBoxIndexes[0] = i;
						else if (condition.CompareValue is System.DBNull)
							comboBoxIndexes[1] = i;
						else if (condition.CompareValue.ToString().Length <= 0)
							comboBoxIndexes[2] = i;
					}
				}
				else
				{
					if (FilterComparisionOperator.Equals == condition.ComparisionOperator)
					{
						if (condition.CompareValue == null)
							comboBoxIndexes[0] = i;
						else if (condition.CompareValue is System.DBNull)
							comboBoxIndexes[1] = i;
						else if (condition.CompareValue.ToString().Length <= 0)
							comboBoxIndexes[2] = i;
					}
				}
			}

            // Only a full trio becomes one Blanks row; for example, under Or, Equals null, Equals
            // DBNull, Equals "" and Equals 5 give a Blanks row and a row for 5.
            if (comboBoxIndexes[0] >= 0 &&
				comboBoxIndexes[1] >= 0 &&
				comboBoxIndexes[2] >= 0)
			{
				FilterConditionRow gridRow = new FilterConditionRow();
				gridRow.Operator = (FilterLogicalOperator.Or == columnFilter.LogicalOperator) ?
					FilterComparisionOperator.Equals : FilterComparisionOperator.NotEquals;
				gridRow.Operand = new BlanksClass();
				gridData.Add(gridRow);
			}
			else
			{
				// A partial trio is forgotten, so each of its conditions is shown as its own row.
				comboBoxIndexes[0] = comboBoxIndexes[1] = comboBoxIndexes[2] = -1;
			}

			for (int i = 0; i < columnFilter.FilterConditions.Count; i++)
			{
				if (Array.IndexOf(comboBoxIndexes, i) < 0)
				{
					FilterCondition condition = columnFilter.FilterConditions[i];

					FilterConditionRow gridRow = new FilterConditionRow();
					gridRow.Operator = condition.ComparisionOperator;

					object value = condition.CompareValue;
					// Empty strings and DBNull are wrapped in placeholder objects so the operand
					// dropdown can show them as distinct items.
					if (value != null &&
						value is string &&
						((string)value).Length == 0)
					{
						value = new EmptyStringClass();
					}

					else if (value != null &&
						value is DBNull)
					{
						value = new DBNullClass();
					}
					else if (value is SpecialFilterOperand)
					{
						// Undo since we can't convert SpecialFilterOperand in the dialog
						gridData.Clear();
						// A SpecialFilterOperand discards every row built so far, including a
						// Blanks row, and the blank row added below is all that remains.
						break;
					}

					gridRow.Operand = value;

					gridData.Add(gridRow);

				}
			}

			if (gridData.Count <= 0)
			{
				gridData.Add(new FilterConditionRow());
			}

			this.Grid.DataSource = gridData;

			if (this.Grid.Rows != null)
				this.Grid.Rows.Refresh(Infragistics.Win.UltraWinGrid.RefreshRow.RefreshDisplay);
		}

		#endregion //PopulateGrid
	
		#region UpdateConditionLabelText

		/// <summary>
		/// Besides its name, refreshes the OK, Add and Delete buttons and the All/Any combo from
		/// the rows, then the Delete state. OK is enabled when any row's operator, read through
		/// GetCellValue so pending edits count, is not null, DBNull or empty.
		/// </summary>
		internal void UpdateConditionLabelText()
		{
			bool buttonEnabled = false;
			if (this.internalColumn != null && this.Grid.Rows.Count > 0)
			{
				for (int i = 0; i < this.Grid.Rows.Count; i++)
				{
					UltraGridRow row = this.Grid.Rows[i];
					object valueOperator = this.GetCellValue(row.Cells["Operator"]);					

					if (valueOperator != null &&
						!( valueOperator is DBNull ) &&
						( !( valueOperator is string ) || ((string)valueOperator).Length != 0 ) )
					{
                        buttonEnabled = true;
                        break;
					}
				}
			}

			this.OKButton.Enabled = buttonEnabled;

            // With no rows OK shows its no-filters text and is always enabled, since confirming
            // then leaves the filter with no conditions.
            if (this.Grid.Rows.Count <= 0)
            {
                this.OKButton.Text = SR.GetString("FilterDialogOkButtonNoFiltersText");
                this.OKButton.Enabled = true;
            }
            else
            {
                this.OKButton.Text = SR.GetString("FilterDialogOkButtonText");
            }

			if (this.Grid.Rows.Count <= 1)
			{
				this.AddButton.Enabled = true;

				if (1 == this.Grid.Rows.Count)
				{
					UltraGridColumn operandColumn = this.Grid.DisplayLayout.SortedBands[0].Columns["Operand"];
					UltraGridColumn operatorColumn = this.Grid.DisplayLayout.SortedBands[0].Columns["Operator"];

					object valueOperator = this.GetCellValue(this.Grid.Rows[0].Cells[operatorColumn]);
					object valueOperand = this.GetCellValue(this.Grid.Rows[0].Cells[operandColumn]);

					if (valueOperator is FilterComparisionOperator &&
						System.Enum.IsDefined(typeof(FilterComparisionOperator), valueOperator))
					{
						FilterComparisionOperator comparisonOperator = (FilterComparisionOperator)valueOperator;
						// A lone Blanks operand is kept only with Equals or NotEquals; any other
						// operator turns it into DBNull.
						if (valueOperand is BlanksClass)
						{
							if (comparisonOperator != FilterComparisionOperator.Equals &&
								comparisonOperator != FilterComparisionOperator.NotEquals)
							{
								this.Grid.Rows[0].Cells[operandColumn].Value = new DBNullClass();
							}
							else
							{
								this.AddButton.Enabled = true;
								if (comparisonOperator == FilterComparisionOperator.Equals)
								{
									// The combo is forced to match the Blanks operator, Or for
									// Equals and And for NotEquals, since PopulateGrid recognizes
									// the written trio only under those pairs.
									this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.Or;
								}
								else if (FilterComparisionOperator.NotEquals == comparisonOperator)
								{
									this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.And;
								}
							}
						}
					}
				}
			}
			else
			{
				this.AddButton.Enabled = true;

				// With several rows the first Blanks row sets the combo the same way, and the scan
				// stops there whichever operator it has.
				for (int i = 0; i < this.Grid.Rows.Count; i++)
				{
					if (this.Grid.Rows[i].Cells["Operand"].Value is BlanksClass)
					{
						object valueOperator = this.Grid.Rows[i].Cells["Operator"].Value;
						if (valueOperator is FilterComparisionOperator)
						{
							if ((FilterComparisionOperator)valueOperator == FilterComparisionOperator.Equals)
							{
								this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.Or;
							}
							else if ((FilterComparisionOperator)valueOperator == FilterComparisionOperator.NotEquals)
							{
								this.logicalOperatorCombo.SelectedValue = FilterLogicalOperator.And;
							}
							else
							{
								break;
							}
						}
						break;
					}
				}
			}

			this.RefreshDeleteButtonEnabled();
		}

		#endregion //UpdateConditionLabelText
	
		#region AssignStyleLibraryName

		/// <summary>
		/// Overridable hook that forwards the library name to the styler.
		/// </summary>
		protected virtual void AssignStyleLibraryName(string libraryName)
		{
			this.inboxControlStyler1.DefaultStyleLibraryName = libraryName;
		}

		#endregion // AssignStyleLibraryName

		#region AssignStyleSetName

		/// <summary>
		/// Overridable hook that forwards the style set name to the styler.
		/// </summary>
		protected virtual void AssignStyleSetName(string styleSetName)
		{
			this.inboxControlStyler1.DefaultStyleSetName = styleSetName;
		}

		#endregion // AssignStyleSetName
	
		#region AssignUseAppStyling

		/// <summary>
		/// Overridable hook that maps the flag to the styler's Apply or DoNotApply value.
		/// </summary>
		protected virtual void AssignUseAppStyling(bool useAppStyling)
		{
			this.inboxControlStyler1.ApplyAppStyling = useAppStyling ?
				Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Apply : 
				Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.DoNotApply;
		}

		#endregion // AssignUseAppStyling
	
		#region FindValueListItem

		/// <summary>
		/// Returns the first item whose DataValue is the same object, compared by reference since
		/// both sides are typed object, or null for a null or empty list.
		/// </summary>
		protected static Infragistics.Win.ValueListItem FindValueListItem(Infragistics.Win.ValueList valueList, object dataValue)
		{
			if (valueList == null ||
				valueList.ValueListItems == null ||
				valueList.ValueListItems.Count <= 0)
			{
				return null;
			}

			for (int i = 0; i < valueList.ValueListItems.Count; i++)
			{
				if (dataValue == valueList.ValueListItems[i].DataValue)
					return valueList.ValueListItems[i];
			}

			return null;
		}

		#endregion //FindValueListItem
	
		#region InitializeDialogStrings

		/// <summary>
		/// Sets the localized button and label texts and copies them into the accessible names.
		/// Overridable.
		/// </summary>
		protected virtual void InitializeDialogStrings()
		{
            this.addConditionButton.Text = SR.GetString("FilterDialogConditionAddButtonText");
            this.cancelButton.Text = SR.GetString("FilterDialogCancelButtonText");
            this.okButton.Text = SR.GetString("FilterDialogOkButtonText");
            this.deleteButton.Text = SR.GetString("FilterDialogConditionDeleteButtonText");

			string applyText = SR.GetString("FilterDialogApplyLabelText");

			// The apply text is split at its placeholder so the combo sits between the two labels:
			// "A {0} B" gives "A " and " B". Text without the placeholder all goes to the first
			// label.
			string[] applyTexts = applyText.Split(new string[] { "{0}" }, System.StringSplitOptions.None);

			int len = applyTexts.Length;
			if (len > 0)
				this.applyLabel1.Text = applyTexts[0];

			if (len > 1)
				this.applyLabel2.Text = applyTexts[1];

			this.AccessibleName = this.Text;					

			this.addConditionButton.AccessibleName = this.addConditionButton.Text;
			this.cancelButton.AccessibleName = this.cancelButton.Text;
            this.okButton.AccessibleName = this.okButton.Text;

            this.deleteButton.AccessibleName = this.deleteButton.Text;
            this.deleteButton.AccessibleDescription = SR.GetString("FilterDialogDeleteButton_AccessibleDescription");

			this.applyLabel1.AccessibleName = this.applyLabel1.Text;
			this.applyLabel2.AccessibleName = this.applyLabel2.Text;
		}

		#endregion //InitializeDialogStrings

		#region RefreshDeleteButtonEnabled

		/// <summary>
		/// Enables Delete when any selected row is still valid.
		/// </summary>
		protected virtual void RefreshDeleteButtonEnabled()
		{
			bool enabled = false;
			if (this.Grid != null)
			{
				// The empty-bodied loop does its work in the increment: each step stores row i's
				// IsStillValid and advances, stopping at the first valid row or the end.
				for (int i = 0;
					!enabled && i < this.Grid.Selected.Rows.Count;
					enabled = this.Grid.Selected.Rows[i].IsStillValid, i++) ;
			}

			this.DeleteButton.Enabled = enabled;
		}

		#endregion //RefreshDeleteButtonEnabled

		#region AddColumnOperands

		/// <summary>
		/// Adds an item for every other visible column in the filtered column's band, wrapped in a
		/// ColumnValueListDataValue, which GetColumnFilters turns back into that column.
		/// </summary>
		private void AddColumnOperands(Infragistics.Win.ValueList valueList)
		{
            if (this.internalColumn != null &&
				this.internalColumn.Band != null &&
			    this.internalColumn.Band.Columns != null)
			{
				// Column operands should be populated first so they are near the
				// top of the list.
				//
				for (int i = 0; i < this.internalColumn.Band.Columns.Count; i++)
				{
					UltraGridColumn column = this.internalColumn.Band.Columns[i];

					if (column == this.internalColumn ||
						column.HiddenResolved)
						continue;

					ColumnValueListDataValue columnDataValue = new ColumnValueListDataValue(column);

					if (FindValueListItem(valueList, columnDataValue) != null)
						continue;
					
					Infragistics.Win.ValueListItem valueListItem = new Infragistics.Win.ValueListItem(columnDataValue);
					valueList.ValueListItems.Add(valueListItem);
					valueList.BumpContentsVersion();
				}
			}
		}

		#endregion //AddColumnOperands

		#region AddRegexExamples

		/// <summary>
		/// Builds the seven regex example operands on first use and appends any not already in the
		/// list, using each one's string form as display text.
		/// </summary>
		private void AddRegexExamples(Infragistics.Win.ValueList valueList)
		{
			if (this.regexExamples == null)
			{
				this.regexExamples = new System.Collections.ArrayList();

				string[] initArray = new string[]
					{
						"^[A-Z]",
						"^[a-z]",
						"^[0-9]",
						"^[A-Za-z]",
						"^[^A-Za-z]",
						"^[^0-9]+$",
						"^[A-Za-z0-9][A-Za-z0-9_]*$"
					};

				for (int i = 0; i < initArray.Length; i++)
				{
					this.regexExamples.Add(new SpecialOperandClass(SpecialOperandClass.SpecialOperandType.Regex, initArray[i]));
				}
			}

			for (int i = 0; i < this.regexExamples.Count; i++)
			{
				if (CustomRowFiltersControl.FindValueListItem(valueList, this.regexExamples[i]) != null)
					continue;

				valueList.ValueListItems.Add(this.regexExamples[i], this.regexExamples[i].ToString());
				valueList.BumpContentsVersion();
			}
		}

		#endregion //AddRegexExamples

		#region DelayedEnterEditMode

		/// <summary>
		/// Posts EnterEditMode to the message queue with BeginInvoke, so it runs after the current
		/// handler returns; skipped once the control or grid is disposed.
		/// </summary>
		private void DelayedEnterEditMode()
		{
			if ( !this.IsDisposed && this.grid != null && !this.grid.IsDisposed )
				this.BeginInvoke( new MethodInvoker( this.EnterEditMode ) );
		}

		#endregion // DelayedEnterEditMode

		#region EnterEditMode

		/// <summary>
		/// Makes sure a row is active, activates its Operator cell when no cell is active, and
		/// enters edit mode unless the cell is already editing.
		/// </summary>
		private void EnterEditMode()
		{
			if (this.grid != null && !this.grid.IsDisposed)
			{
				this.Grid.EnsureTempActiveRowAssigned();

				UltraGridCell cell = this.grid.ActiveCell;

				if (cell == null)
				{
					UltraGridRow row = this.Grid.ActiveRow;

					if (row != null && row.Band.Columns.Exists("Operator"))
					{
						row.Cells["Operator"].Activate();
						cell = this.grid.ActiveCell;
					}
				}

				if (cell != null && !cell.IsInEditMode)
					this.grid.PerformAction(UltraGridAction.EnterEditMode);
			}
		}

		#endregion //EnterEditMode
	
		#region GetCellValue

		/// <summary>
		/// Returns the value the user sees: the editor's pending value for the active cell being
		/// edited, falling back to the stored value if reading it throws. Strings are mapped
		/// through the column's value list, first as display text and then as a data value, so an
		/// operator's display text yields its data value; unmatched strings are returned as they
		/// are.
		/// </summary>
		private object GetCellValue(UltraGridCell cell)
		{
			object cellValue = cell.Value;
			if (cell == this.Grid.ActiveCell &&
				cell.IsInEditMode &&
				cell.DataChanged)
			{
				try
				{
					object newValue = cell.Column.Editor.Value;

					cellValue = newValue;
				}
				catch (System.Exception)
				{
				}
			}

			if (cellValue is string)
			{
				IValueList valueList = cell.Column.ValueList;
				if (valueList != null)
				{
					int index = -1;
					object valueFromValueList = valueList.GetValue((string)cellValue, ref index);

					// If the item was not found in the value list then
					// the cell value may be a display text instead of a data value.
					//
					if (index < 0)
					{
						valueList.GetText(cellValue, ref index);
						if (index >= 0)
							valueFromValueList = valueList.GetValue(index);
					}

					if (valueFromValueList != null)
						cellValue = valueFromValueList;
				}
			}

			return cellValue;
		}

		#endregion //GetCellValue

		#region GetOperandsValueLists

		/// <summary>
		/// Only one operand list exists and it is cleared on every call, so each caller rebuilds
		/// its items from scratch.
		/// </summary>
		private ValueList GetOperandsValueLists()
		{
			if (this.operandsValueList == null)
			{
				this.operandsValueList = new Infragistics.Win.ValueList();
				this.operandsValueList.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
			}

			this.operandsValueList.ValueListItems.Clear();

			return this.operandsValueList;
		}

		#endregion //GetOperandsValueLists
	
		#region GetOperatorsValueList

		/// <summary>
		/// Built once from the filtered column's layout and its operator dropdown setting, so
		/// internalColumn must already be set, and later InitializeDialog calls reuse this list.
		/// </summary>
		private ValueList GetOperatorsValueList()
		{
			if (this.operatorsValueList == null)
			{
				this.operatorsValueList = new FilterOperatorValueList();
				this.internalColumn.Layout.LoadFilterOperatorValueList(this.operatorsValueList, 
					this.internalColumn.FilterOperatorDropDownItemsResolved);

				this.operatorsValueList.DropDownResizeHandleStyle = Infragistics.Win.DropDownResizeHandleStyle.Default;
			}

			return this.operatorsValueList;
		}

		#endregion //GetOperatorsValueList
	
		#region PopulateOperandsCellHelper

		// Called explicitly since populating the operands is a somewhat expensive operation.
		private void PopulateOperandsCellHelper(UltraGridCell operandsCell)
		{
			UltraGridCell cell = operandsCell;

			if (cell != null &&
				"Operand".Equals(cell.Column.Key))
			{
				object _operator = this.GetCellValue(cell.Row.Cells["Operator"]);

				Infragistics.Win.ValueList vl = cell.Column.ValueList as Infragistics.Win.ValueList;

				if (vl == null)
					return;

				bool hasBlanksItem = false;
				bool hasEmptyTextItem = false;
				bool hasDBNullItem = false;
				bool hasColumns = false;
				bool hasRegExExamples = false;
				bool hasCellValues = false;
				bool hasErrors = false;

				// Without a column filter the defaults are cell values, columns and regex
				// examples, so Blanks and Errors are not offered.
				FilterOperandDropDownItems filterOperandDropDownItems =
					(FilterOperandDropDownItems)
						(this.columnFilter != null && this.columnFilter.Column != null
							? this.columnFilter.Column.FilterOperandDropDownItemsResolved
							: FilterOperandDropDownItems.CellValues | FilterOperandDropDownItems.Columns | FilterOperandDropDownItems.RegExExamples);

				if (_operator is FilterComparisionOperator &&
					System.Enum.IsDefined(typeof(FilterComparisionOperator), _operator))
				{
					switch ((FilterComparisionOperator)_operator)
					{
						// Pattern operators offer only regex examples.
						case FilterComparisionOperator.Match:
						case FilterComparisionOperator.DoesNotMatch:
							{
								hasRegExExamples = true;
								break;
							}

						case FilterComparisionOperator.Equals:
							{
								hasBlanksItem = true;
								hasEmptyTextItem = true;
								hasDBNullItem = true;
								hasCellValues = true;
								hasColumns = true;
								hasErrors = ( filterOperandDropDownItems & FilterOperandDropDownItems.Errors ) == FilterOperandDropDownItems.Errors;
								break;
							}
						case FilterComparisionOperator.NotEquals:
							{
								hasBlanksItem = true;
								hasEmptyTextItem = true;
								hasDBNullItem = true;
								hasCellValues = true;
								hasColumns = true;
								hasErrors = (filterOperandDropDownItems & FilterOperandDropDownItems.Errors) == FilterOperandDropDownItems.Errors;
								break;
							}

						case FilterComparisionOperator.LessThan:
						case FilterComparisionOperator.LessThanOrEqualTo:
							{
								hasCellValues = true;
								hasColumns = true;
								break;
							}
						// GreaterThan offers DBNull and empty text, while GreaterThanOrEqualTo
						// offers only empty text, and the less-than operators offer neither.
						case FilterComparisionOperator.GreaterThan:
							{
								hasDBNullItem = true;
								hasEmptyTextItem = true;
								hasCellValues = true;
								hasColumns = true;
								break;
							}

						case FilterComparisionOperator.GreaterThanOrEqualTo:
							{
								hasEmptyTextItem = true;
								hasCellValues = true;
								hasColumns = true;
								break;
							}
					}
				}


                // Of the chosen kinds, only Blanks and cell values are masked here by the dropdown
                // flags; Errors was masked inside the switch.
                hasBlanksItem = hasBlanksItem && ((int)(filterOperandDropDownItems & FilterOperandDropDownItems.Blanks) == (int)FilterOperandDropDownItems.Blanks);
                hasCellValues = hasCellValues && ((int)(filterOperandDropDownItems & FilterOperandDropDownItems.CellValues) == (int)FilterOperandDropDownItems.CellValues);

				// Blanks is offered in at most one row: if another row already holds it, this
				// row's list leaves it out.
				if (hasBlanksItem)
				{
					for (int i = 0; i < this.Grid.Rows.Count; i++)
					{
						if (cell.Row != this.Grid.Rows[i] &&
							this.Grid.Rows[i].Cells["Operand"].Value is BlanksClass)
						{
							hasBlanksItem = false;
							break;
						}
					}
				}

				this.PopulateOperandsValueList(hasBlanksItem, hasEmptyTextItem, 
					hasDBNullItem, hasColumns, hasRegExExamples, hasCellValues, hasErrors);
			}
		}



		#endregion //PopulateOperandsCellHelper

		#region PopulateOperandsValueList

		/// <summary>
		/// Each Insert(0) pushes earlier items down, so the list starts Blanks, DBNull, empty text,
		/// Errors, followed by column operands, regex examples and then cell values.
		/// </summary>
		private void PopulateOperandsValueList(bool hasBlanksItem, 
			bool hasEmptyTextItem,
			bool hasDBNullItem,
			bool hasColumns,
			bool hasRegExExamples,
			bool hasCellValues,
			bool hasErrors)
		{
			ValueList valueList = this.GetOperandsValueLists();

			if (hasErrors)
				valueList.ValueListItems.Insert(0, ErrorsClass.Value, ErrorsClass.Value.ToString());

			if (hasEmptyTextItem)
				valueList.ValueListItems.Insert(0, EmptyStringClass.Value, EmptyStringClass.Value.ToString());

			if (hasDBNullItem)
				valueList.ValueListItems.Insert(0, DBNullClass.Value, DBNullClass.Value.ToString());

			if (hasBlanksItem)
				valueList.ValueListItems.Insert(0, BlanksClass.Value, BlanksClass.Value.ToString());

			if (hasColumns)
				this.AddColumnOperands(valueList);

			if (hasRegExExamples)
				this.AddRegexExamples(valueList);

			// Both populate events go to the grid that owns the filtered column; with no such grid
			// neither event fires.
			var column = this.internalColumn;
			var band = column?.Band;
			var layout = band?.Layout;
			var grid = layout?.Grid;
			if (grid != null)
			{
				var e = new BeforeRowFilterDropDownPopulateEventArgs(column, this.rows, valueList);

				// Cancel the cell values population if it is not going to be
				// used due to the band's filter action.
				//
				if (band.RowFilterActionResolved == RowFilterAction.None)
					e.Handled = true;

				grid.FireCommonEvent(CommonEventIds.BeforeRowFilterDropDownPopulate, e);

				// if the event was handled, then we won't populate the cell values - so we're going to 
				// force it to false
				if (e.Handled)
					hasCellValues = false;
			}

			if (hasCellValues)
			{
				// Cache the cell values since populating the value lists is an expensive operation especially 
				// for grids with lots of rows.
				//
				if (null == this.cachedAllCellValues || null == this.cachedFilteredInCellValues)
				{
					if (band != null)
					{
						// The temporary list is loaded twice with the same scope and options and
						// only the true/false flag changed, and its items are copied into the two
						// caches before it is cleared and disposed.
						using (ValueList tmpVL = new ValueList())
						{
							band.LoadFilterValueListHelper(tmpVL,
								RowFilterMode.AllRowsInBand == band.RowFilterModeResolved ? null : this.rows, this.internalColumn, true, FilterValueListOptions.CellValuesOnly, false);
							ValueListItemsCollection lst = tmpVL.ValueListItems;
							this.cachedAllCellValues = new ValueListItem[lst.Count];
							for (int i = 0; i < lst.Count; i++)
								this.cachedAllCellValues[i] = lst[i];
							tmpVL.ValueListItems.Clear();
							band.LoadFilterValueListHelper(tmpVL,
								RowFilterMode.AllRowsInBand == band.RowFilterModeResolved ? null : this.rows, this.internalColumn, false, FilterValueListOptions.CellValuesOnly, false);
							lst = tmpVL.ValueListItems;
							this.cachedFilteredInCellValues = new ValueListItem[lst.Count];
							for (int i = 0; i < lst.Count; i++)
								this.cachedFilteredInCellValues[i] = lst[i];
							tmpVL.ValueListItems.Clear();
						}
					}
				}
			}

			// Add the cached cell values.
			//
			if (hasCellValues)
			{
				ValueListItemsCollection valueListItems = valueList.ValueListItems;
				// Shift must be the only modifier held, so Ctrl+Shift selects the other cache.
				object[] cachedValues = Keys.Shift == Control.ModifierKeys ? this.cachedAllCellValues : this.cachedFilteredInCellValues;
				if (null != cachedValues)
					for (int i = 0; i < cachedValues.Length; i++)
						valueListItems.Add(cachedValues[i]);
			}

			if (grid != null)
			{
				// Fires after all items are in place, so handlers see the finished list.
				var e = new AfterRowFilterDropDownPopulateEventArgs(column, this.rows, valueList);
				grid.FireCommonEvent(CommonEventIds.AfterRowFilterDropDownPopulate, e);
			}
		}

		#endregion //PopulateOperandsValueList

		#region InitializeCombo

		/// <summary>
		/// Binds the All/Any combo to a two-row table mapping its texts to And and Or, so
		/// SelectedValue is a FilterLogicalOperator, then pads the labels to centre them beside the
		/// combo.
		/// </summary>
		private void InitializeCombo()
		{
			DataTable dt = new DataTable();
			dt.Columns.Add("DisplayText");
			dt.Columns.Add("Value", typeof(FilterLogicalOperator));

			string allItemText = SR.GetString("FilterDialogAllComboItem");
							
			dt.Rows.Add(new object[] { allItemText, FilterLogicalOperator.And });
			dt.Rows.Add(new object[] { SR.GetString("FilterDialogAnyComboItem"), FilterLogicalOperator.Or });			
			
			this.logicalOperatorCombo.DisplayMember = "DisplayText";
			this.logicalOperatorCombo.ValueMember = "Value";
			this.logicalOperatorCombo.DataSource = dt;

            // Adjust applyLabels padding so they are vertical centered
            //
            Padding oldPadding = this.applyLabel1.Padding;

            // With combo height 21, label height 13 and no old padding: (21 - 13 - 0) / 2 = 4,
            // plus 2 gives 6 pixels top and bottom; integer division drops any odd pixel.
            int padding = (this.logicalOperatorCombo.Height - this.applyLabel1.Height - oldPadding.Vertical) / 2;
            padding += 2;

            Padding newPadding = new Padding(0, padding, 0, padding);
            this.applyLabel1.Padding = newPadding;
            this.applyLabel2.Padding = newPadding;
		}

		#endregion //InitializeCombo

		#region AdjustForTouchMode

		/// <summary>
		/// In touch mode the top panel grows to the combo's item height plus 4, and every
		/// Top-anchored control below its top moves down by the growth. A control also anchored
		/// Bottom shrinks by the same amount, so panel 25 to 45 moves the grid panel from 43 to 63
		/// and cuts 79 to 59; the Bottom|Right OK and Cancel stay put.
		/// </summary>
		private void AdjustForTouchMode()
        {
            bool bAreTouchMetricsEnabled = TouchProviderManager.AreTouchMetricsEnabled(this.owningGrid);

            if (bAreTouchMetricsEnabled)
            {
                this.logicalOperatorCombo.AreTouchMetricsEnabled = true;

                int originalPanelHeight = this.flowLayoutPanel1.Height;

                this.flowLayoutPanel1.Height = this.logicalOperatorCombo.ItemHeight + 4;

                int heightDelta = this.flowLayoutPanel1.Height - originalPanelHeight;

                foreach (Control control in this.controlsPanel.Controls)
                {
                    bool bAnchoredTop = ((control.Anchor & AnchorStyles.Top) == AnchorStyles.Top);

                    if (bAnchoredTop && control.Top > this.flowLayoutPanel1.Top)
                    {
                        control.Top += heightDelta;

                        bool bAnchoredBottom = ((control.Anchor & AnchorStyles.Bottom) == AnchorStyles.Bottom);

                        if (bAnchoredBottom)
                            control.Height -= heightDelta;
                    }
                }
            }
        }

        #endregion // AdjustForTouchMode

		#region Event Handlers

		#region addConditionButton_Click
		/// <summary>
		/// Appends an empty condition row and moves to the last row; without a bound list a new
		/// one-row list is bound first.
		/// </summary>
		protected void addConditionButton_Click(object sender, System.EventArgs e)
		{
			ArrayList lst = this.Grid.DataSource as ArrayList;

			if (lst != null)
			{
				lst.Add(new FilterConditionRow());
				this.Grid.Rows.Refresh(RefreshRow.RefreshDisplay);
				this.Grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.LastRowInGrid);
			}
			else
			{
				lst = new ArrayList();
				lst.Add(new FilterConditionRow());
				this.Grid.DataSource = lst;
				this.Grid.PerformAction(Infragistics.Win.UltraWinGrid.UltraGridAction.LastRowInGrid);
			}

			this.UpdateConditionLabelText();
		}
		#endregion // addConditionButton_Click

		#region cancelButton_Click
		/// <summary>
		/// Marks the dialog as cancelled for the host reading CancellingDialog.
		/// </summary>
		protected void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.cancellingDialog = true;
		}
		#endregion // cancelButton_Click
	
		#region CustomRowFiltersControl_Load
		/// <summary>
		/// Deferred, so edit mode starts once loading has finished.
		/// </summary>
		private void CustomRowFiltersControl_Load(object sender, System.EventArgs e)
		{	
			this.DelayedEnterEditMode();
		}
		#endregion // CustomRowFiltersControl_Load
	
		#region deleteButton_Click
		/// <summary>
		/// Deletes the selected rows without a prompt, then clears the selection; the
		/// AfterRowsDeleted handler refreshes the other buttons.
		/// </summary>
		protected void deleteButton_Click(object sender, System.EventArgs e)
		{
			this.Grid.DeleteSelectedRows(false);
			this.Grid.ClearSelectedRows();
			this.RefreshDeleteButtonEnabled();
		}
		#endregion // deleteButton_Click
	
		#region okButton_Click
		/// <summary>
		/// Marks the dialog as accepted for the host reading CancellingDialog.
		/// </summary>
		protected void okButton_Click(object sender, System.EventArgs e)
		{
			this.cancellingDialog = false;
		}
		#endregion //okButton_Click

		#region OnGrid_AfterRowsDeleted
		private void OnGrid_AfterRowsDeleted(object sender, System.EventArgs e)
		{
			this.UpdateConditionLabelText();
		}
		#endregion //OnGrid_AfterRowsDeleted
	
		#region OnGrid_AfterRowInsert
		private void OnGrid_AfterRowInsert(object sender, RowEventArgs e)
		{
			this.UpdateConditionLabelText();
		}
		#endregion //OnGrid_AfterRowInsert

		#region OnGrid_AfterRowUpdate
		private void OnGrid_AfterRowUpdate(object sender, RowEventArgs e)
		{
			this.UpdateConditionLabelText();
		}
		#endregion //OnGrid_AfterRowUpdate

		#region OnGrid_AfterSelectChange
		private void OnGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
		{
			this.RefreshDeleteButtonEnabled();
		}
		#endregion //OnGrid_AfterSelectChange

		#region OnGrid_BeforeEnterEditMode

		/// <summary>
		/// Rebuilds the operand list just before a cell starts editing, so the dropdown matches the
		/// row's current operator; cells other than Operand are ignored by the helper.
		/// </summary>
		private void OnGrid_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (this.grid != null && !this.grid.IsDisposed)
				this.PopulateOperandsCellHelper(this.grid.ActiveCell);
		}

		#endregion //OnGrid_BeforeEnterEditMode

		#region OnGrid_BeforeRowsDeleted

		private void OnGrid_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			// Deletion never asks for confirmation.
			e.DisplayPromptMsg = false;
		}

		#endregion //OnGrid_BeforeRowsDeleted
	
		#region OnGrid_BeforeSelectChange
		private void OnGrid_BeforeSelectChange(object sender, BeforeSelectChangeEventArgs e)
		{
			if (e != null && e.NewSelections.Columns != null && e.NewSelections.Columns.Count > 0)
			{
				// Column selection is refused, so only rows or cells can be selected and Delete
				// works on selected rows.
				e.Cancel = true;
			}
		}
		#endregion // OnGrid_BeforeSelectChange

		#region OnGrid_CellChange

		private void OnGrid_CellChange(object sender, CellEventArgs e)
		{
			if (e.Cell != null &&
				"Operand".Equals(e.Cell.Column.Key) 
				&& e.Cell.IsInEditMode)
			{
				UltraGrid grid = e.Cell.Layout.Grid as UltraGrid;

				if (grid != null)
				{
					EmbeddableEditorBase editor = e.Cell.Column.Editor;

					if (editor != null && editor.IsInEditMode)
					{
						string editText = null;

						try
						{
							editText = editor.CurrentEditText;
						}
						catch (System.Exception)
						{
						}

						// Typing a non-empty operand other than the Blanks text enables Add at
						// once, before the general refresh below.
						if (editText != null &&
							editText.Length > 0 &&
							BlanksClass.Value.ToString() != editText &&
							!this.AddButton.Enabled)
						{
							this.AddButton.Enabled = true;
						}
					}
				}
			}
			this.UpdateConditionLabelText();
		}

		#endregion // OnGrid_CellChange

		#region OnGrid_CellListSelect
		private void OnGrid_CellListSelect(object sender, CellEventArgs e)
		{			
			this.UpdateConditionLabelText();
		}
		#endregion // OnGrid_CellListSelect

		#region radioButton_CheckedChanged
		private void radioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			// Treated like any other change: the button and combo state is recomputed.
			this.UpdateConditionLabelText();
		}
		#endregion radioButton_CheckedChanged

		#endregion // Event handlers

		#region Disposed

		/// <summary>
		/// Releases the designer components, detaches the grid handlers and disposes the inner grid
		/// and both value lists. It then drops the button images before disposing the dialog
		/// settings that supplied them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Clean up any resources being used.
			if(disposing && this.components != null)
			{
				components.Dispose();
			}

			if (this.grid != null)
			{
				this.grid.AfterRowInsert -= new RowEventHandler(this.OnGrid_AfterRowInsert);
				this.grid.AfterRowsDeleted -= new EventHandler(this.OnGrid_AfterRowsDeleted);
				this.grid.BeforeSelectChange -= new BeforeSelectChangeEventHandler(this.OnGrid_BeforeSelectChange);
				this.grid.BeforeRowsDeleted -= new BeforeRowsDeletedEventHandler(this.OnGrid_BeforeRowsDeleted);
				this.grid.CellListSelect -= new CellEventHandler(this.OnGrid_CellListSelect);
				this.grid.AfterRowUpdate -= new RowEventHandler(this.OnGrid_AfterRowUpdate);
				this.grid.CellChange -= new CellEventHandler(this.OnGrid_CellChange);

				this.grid.Dispose();
				this.grid = null;

				if (this.rowSelectorImage != null)
				{
					this.rowSelectorImage.Dispose();
					this.rowSelectorImage = null;
				}
			}

			if (this.operandsValueList != null)
				this.operandsValueList.Dispose();

			if (this.operatorsValueList != null)
				this.operatorsValueList.Dispose();

			if (this.addConditionButton != null)
				this.addConditionButton.Image = null;
			
			if (this.deleteButton != null)
				this.deleteButton.Image = null;

			this.internalColumn = null;

			if (this.dialogSettings != null)
			{
				this.dialogSettings.Dispose();
				this.dialogSettings = null;
			}

            this.owningGrid = null;

			base.Dispose( disposing );
		}

		#endregion //Disposed

		#region Windows Form Designer generated code

		/// <summary>
		/// Owns the styler, which is created with this container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		protected System.Windows.Forms.Panel backgroundPanel;

		/// <summary>
		/// Applies app styling to the panels and buttons; its defaults are copied to the inner grid
		/// when that grid is created.
		/// </summary>
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		protected System.Windows.Forms.Button cancelButton;
		protected System.Windows.Forms.Button deleteButton;
		protected System.Windows.Forms.Button okButton;
		/// <summary>
		/// Empty at design time; the Grid getter adds the inner grid here docked to fill.
		/// </summary>
		private System.Windows.Forms.Panel gridPanel;
		protected System.Windows.Forms.Button addConditionButton;
		protected System.Windows.Forms.Panel controlsPanel;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label applyLabel1;
        /// <summary>
        /// The All/Any selector; its value becomes the filter's logical operator.
        /// </summary>
        private ComboBoxWithTouchMetrics logicalOperatorCombo;
        private System.Windows.Forms.Label applyLabel2;
		
		/// <summary>
		/// Lays out the controls: a flow panel at the top holding label, combo and label, Add and
		/// Delete on the left, the grid panel to their right, and OK and Cancel anchored
		/// bottom-right with their DialogResult values set. OK starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.backgroundPanel = new System.Windows.Forms.Panel();
            this.controlsPanel = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.applyLabel1 = new System.Windows.Forms.Label();
            this.logicalOperatorCombo = new Infragistics.Win.UltraWinGrid.ComboBoxWithTouchMetrics();
            this.applyLabel2 = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.addConditionButton = new System.Windows.Forms.Button();
            this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
            this.backgroundPanel.SuspendLayout();
            this.controlsPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
            this.SuspendLayout();
            // 
            // backgroundPanel
            // 
            this.backgroundPanel.Controls.Add(this.controlsPanel);
            this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
            this.backgroundPanel.Name = "backgroundPanel";
            this.backgroundPanel.Size = new System.Drawing.Size(575, 164);
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.backgroundPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.backgroundPanel.TabIndex = 10;
            // 
            // controlsPanel
            // 
            this.controlsPanel.BackColor = System.Drawing.Color.Transparent;
            this.controlsPanel.Controls.Add(this.flowLayoutPanel1);
            this.controlsPanel.Controls.Add(this.okButton);
            this.controlsPanel.Controls.Add(this.cancelButton);
            this.controlsPanel.Controls.Add(this.deleteButton);
            this.controlsPanel.Controls.Add(this.gridPanel);
            this.controlsPanel.Controls.Add(this.addConditionButton);
            this.controlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlsPanel.Location = new System.Drawing.Point(0, 0);
            this.controlsPanel.Name = "controlsPanel";
            this.controlsPanel.Size = new System.Drawing.Size(575, 164);
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.controlsPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.True));
            this.controlsPanel.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.Controls.Add(this.applyLabel1);
            this.flowLayoutPanel1.Controls.Add(this.logicalOperatorCombo);
            this.flowLayoutPanel1.Controls.Add(this.applyLabel2);
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.flowLayoutPanel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.True));
            this.flowLayoutPanel1.Location = new System.Drawing.Point(13, 12);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(549, 25);
            this.flowLayoutPanel1.TabIndex = 19;
            // 
            // applyLabel1
            // 
            this.applyLabel1.AutoSize = true;
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.applyLabel1, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.applyLabel1.Location = new System.Drawing.Point(3, 0);
            this.applyLabel1.Name = "applyLabel1";
            this.applyLabel1.Size = new System.Drawing.Size(0, 13);
            this.applyLabel1.TabIndex = 3;
            // 
            // logicalOperatorCombo
            // 
            this.logicalOperatorCombo.AreTouchMetricsEnabled = false;
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.logicalOperatorCombo, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.logicalOperatorCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.logicalOperatorCombo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.logicalOperatorCombo.Location = new System.Drawing.Point(9, 3);
            this.logicalOperatorCombo.Name = "logicalOperatorCombo";
            this.logicalOperatorCombo.Size = new System.Drawing.Size(150, 21);
            this.logicalOperatorCombo.TabIndex = 1;
            // 
            // applyLabel2
            // 
            this.applyLabel2.AutoSize = true;
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.applyLabel2, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.applyLabel2.Location = new System.Drawing.Point(165, 0);
            this.applyLabel2.Name = "applyLabel2";
            this.applyLabel2.Size = new System.Drawing.Size(0, 13);
            this.applyLabel2.TabIndex = 5;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.okButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Enabled = false;
            this.okButton.Location = new System.Drawing.Point(388, 128);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(84, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.cancelButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(478, 128);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(84, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // deleteButton
            // 
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.deleteButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.deleteButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.deleteButton.Location = new System.Drawing.Point(12, 72);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(75, 23);
            this.deleteButton.TabIndex = 4;
            this.deleteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // gridPanel
            // 
            this.gridPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPanel.BackColor = System.Drawing.Color.Transparent;
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.gridPanel, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.True));
            this.gridPanel.Location = new System.Drawing.Point(99, 43);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(463, 79);
            this.gridPanel.TabIndex = 10;
            this.gridPanel.Tag = "";
            // 
            // addConditionButton
            // 
            this.inboxControlStyler1.SetInboxControlStyleSettings(this.addConditionButton, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.addConditionButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.addConditionButton.Location = new System.Drawing.Point(12, 43);
            this.addConditionButton.Name = "addConditionButton";
            this.addConditionButton.Size = new System.Drawing.Size(75, 23);
            this.addConditionButton.TabIndex = 3;
            this.addConditionButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addConditionButton.Click += new System.EventHandler(this.addConditionButton_Click);
            // 
            // inboxControlStyler1
            // 
            this.inboxControlStyler1.ContainingControl = this;
            this.inboxControlStyler1.SharedStyleSettings.ApplyAppStylingOnBackground = Infragistics.Win.AppStyling.Runtime.ApplyAppStyling.Apply;
            // 
            // CustomRowFiltersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.backgroundPanel);
            this.inboxControlStyler1.SetInboxControlStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
            this.Name = "CustomRowFiltersControl";
            this.Size = new System.Drawing.Size(575, 164);
            this.backgroundPanel.ResumeLayout(false);
            this.controlsPanel.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
            this.ResumeLayout(false);
        }

		#endregion //Windows Form Designer generated code
	}
}
