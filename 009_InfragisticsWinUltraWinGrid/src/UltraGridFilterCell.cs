using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Diagnostics.CodeAnalysis;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared.Serialization;

using Infragistics.Win.UltraWinGrid;

using Keys = System.Windows.Forms.Keys;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Represents a cell in an <see cref="UltraGridFilterRow"/>.
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// An UltraGridFilterRow consists of an collection of UltraGridFilterCell objects, one cell for each visible column in the row collection. 
    /// The contents of an UltraGridFilterCell depend on the column: the text is a comparison operator, such as "=" or ">=", before the operand and an operand value - for example, "=* Foo* " or ">10". 
    /// You can retrieve and set the row's values for a specific column through the UltraGridFilterCell object for that column.
    /// </p> 
    /// </remarks>
    public class UltraGridFilterCell : UltraGridCell
    {
        #region Private Members
        /// <summary>
        /// This is kept so the exact editor whose events were hooked can be unhooked later, even if
        /// the column's operator editor has changed since.
        /// </summary>
        private Infragistics.Win.EmbeddableEditorBase lastHookedOperatorEditor;
        /// <summary>
        /// A copy of the column filter taken on entering edit mode, used to put the filter back if
        /// the edit is cancelled.
        /// </summary>
        private ColumnFilter initialCellValue;
        #endregion Private Members

        #region Constructor
        internal UltraGridFilterCell( CellsCollection cells, UltraGridColumn column )
            : base( cells, column )
        {
        }
        #endregion Constructor

        #region FilterRow
        internal UltraGridFilterRow FilterRow
        {
            get
            {
                // The cast holds only because filter cells are created for filter rows.
                return (UltraGridFilterRow)this.Row;
            }
        }
        #endregion FilterRow

        #region ColumnFilter
        internal ColumnFilter ColumnFilter
        {
            get
            {
                return this.FilterRow.GetColumnFilter( this.Column );
            }
        }
        #endregion ColumnFilter

        #region ApplyFilters
        /// <summary>
        /// Instantiates a new ColumnFilter object for a cell's associated column with the comparision operator  and operator value currently stored in the cell , and adds it to the column and row filters.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The ColumnFilter object is added to the ColumnFilters collection of both the cell's associated column and the columns' associated band's UltraGridBand.ColumnFilters collection (which is equivalent to calling <see cref="UltraGridBand.ApplyColumnFilters"/>). When that occurs,
        /// the cell's associated row instance as well as all the other rows of the band are re-filtered using the new filter collection and then the grid displays the remaining rows and refreshes (re-draws) the grid.
        /// This method accepts no parameters and has no return value.
        /// </p>
        /// <p class="body"><b>Note:</b> Unlike the the UltraGridRow.ApplyColumnFilters method, which first initializes a ColumnFilter with the comparision operator and operator value of an existing UltraGridFilterRow for a specified column, this method uses the values of the cell's underlying row. 
        /// It's provided to allow you to provide your own user interface for filtering data.</p>
        /// </remarks>
        public void ApplyFilters()
        {
            this.FilterRow.ApplyFilters( this.Column, true );
        }    
        #endregion ApplyFilters

        #region Value
        /// <summary>
        /// Returns or sets the value of the data cell.
        /// </summary>
        [Browsable( false )]
        [SuppressMessage( "Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "value" )]
        [SuppressMessage( "Microsoft.Usage", "CA2233:OperationsShouldNotOverflow", MessageId = "Row.DataChanged" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override Object Value
        {
            get
            {
                return this.Row.GetCellValue( this.Column );
            }

            set
            {
                this.Row.SetCellValue( this.Column, value );
            }
        }    
        #endregion Value

        #region Hidden
        /// <summary>
        /// Returns or sets whether the element is visible or invisible.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Setting this property to <b>true</b> makes the element invisible. You can make a hidden element visible by setting the Hidden property of the element to false.
        /// </p>
        /// </remarks>
        public override bool Hidden
        {
            get
            {
                // A column whose operand style resolves to None shows no filter cell, whatever the
                // Hidden setting says.
                if ( FilterOperandStyle.None == this.Column.FilterOperandStyleResolved )
                    return true;

                return base.Hidden;
            }

            set
            {
                base.Hidden = value;
            }
        }    
        #endregion Hidden

        #region ActivationResolvedInternal
        internal override Activation ActivationResolvedInternal
        {
            get
            {
                // Checks the resolved FilterOperandStyle, the same value that Hidden uses.
                if ( FilterOperandStyle.Disabled == this.Column.FilterOperandStyleResolved )
                    return Activation.Disabled;

                return base.ActivationResolvedInternal;
            }
        }
        #endregion ActivationResolvedInternal

        #region CanBeModified
        internal override bool CanBeModified
        {
            get
            {
                // Only AllowEdit lets a filter cell be modified. Other activations, including one
                // that only allows selecting the text, do not.
                if ( ActivationResolvedInternal != Activation.AllowEdit )
                    return false;

                return true;
            }
        }
        #endregion CanBeModified

        #region NullableResolved
        internal override Nullable NullableResolved
        {
            get
            {
                // Return nothing as we handle the Nothing text here as well here and 
                // as supported by the Editors.
                //
                return Nullable.Nothing;
            }
        }
        #endregion NullableResolved

		#region CellChangeHelper
        /// <summary>
        /// For internal use only, do not use.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal override void CellChangeHelper( object sender, System.EventArgs e )
        {
            if ( this.IsInEditMode )
            {
                // Set the operand on the unerlying filter object just in case the user
                // is using the keyboard to choose the dropdown item.
                //
                EmbeddableEditorBase operatorEditor = this.Column.FilterOperatorEditor;
                // The operator is written first, so the operand set by base.CellChangeHelper is
                // evaluated with the current operator.
                if ( operatorEditor.IsInEditMode && operatorEditor.IsValid )
                    this.FilterRow.SetOperatorValue( this.Column, operatorEditor.Value);

                // After setting the operator, set the value on the row.
                //
                base.CellChangeHelper( sender, e );

                // Mark the row so the filter does automatically reevaluate since our FilterRow overrides
                // RefreshFilteredInRowIndex method and do nothing.
                //
                this.SetDataChanged( true );

                FilterEvaluationTrigger filterEvalTrigger = this.Column.FilterEvaluationTriggerResolved;

                bool needToReapplyFilters = FilterEvaluationTrigger.OnCellValueChange == filterEvalTrigger;

				Infragistics.Win.EmbeddableEditorBase embeddableEditorBase = this.EditorResolved;

				// While the operand dropdown is open, picking the custom item hands control to the
				// custom filter dialog, and the rest of this method is skipped.
				if ( null != embeddableEditorBase && embeddableEditorBase.IsInEditMode
					&& embeddableEditorBase.SupportsDropDown && embeddableEditorBase.IsDroppedDown )
                {
                    bool customItemSelected;

                    // In case the drop down customizes the drop down list, we need to do the appropriate operations.
                    OnOperandSelected( out customItemSelected );

                    // If the custom item was selected, then we are done here as the OnOperandSelected takes the appropriate
                    // action if user selects the custom item.
                    //
                    if ( customItemSelected )
                        return;
                }

                // Handlers of the filter-cell-changed event may decide whether the filters are
                // applied again.
                needToReapplyFilters = this.FilterRow.FireFilterCellValueChangedHelper( this.Column, needToReapplyFilters );

                if ( needToReapplyFilters )
                {
                    bool stayInEditMode = true;

					// Filters are applied again only after the edit value commits. A failed commit
					// leaves the filters as they were.
					if ( null != embeddableEditorBase && embeddableEditorBase.IsInEditMode 
                        
                        // Commit the value if we need to reapply the filter. We need to commit the change below
                        // in CommitEditValue, but we also need to update the filter row since we are reapplying
                        // the filters.
                        //
                        && this.CommitEditValue( ref stayInEditMode, false, true ) )
                    {                        
                        this.FilterRow.ApplyFilters( false );
                    }
                }
            }
        }

		#endregion //CellChangeHelper

		#region AfterCellEnterEditMode/AfterCellExitEditMove

		internal override void OnAfterCellEnterEditMode()
		{
			base.OnAfterCellEnterEditMode();

			ColumnFilter cf = this.FilterRow.GetColumnFilter(this.Column);
			// A clone is kept so later edits to the live filter do not change the saved copy.
			this.initialCellValue = cf == null ? null : cf.Clone();

			// Each step may return null when the cell has no element on screen, and then the
			// operator editor is not entered.
			Infragistics.Win.UIElement element = this.GetUIElement(false);
			element = element == null ? null : element.GetDescendant(typeof(FilterOperatorUIElement));
			element = element == null ? null : CellUIElementBase.FindEmbeddableUIElement(element.ChildElements, false);

			EmbeddableUIElementBase docoi = element as EmbeddableUIElementBase;
			EmbeddableEditorBase filterOperatorEditor = this.Column.FilterOperatorEditor;

			if ( docoi != null && filterOperatorEditor != null && filterOperatorEditor == docoi.Editor ) 
			{
				if ( ! docoi.Disposed )
				{
					GridEmbeddableEditorOwnerInfoBase ownerInfo = this.Column.FilterOperatorEditorOwnerInfo;
					// Stops the owner's before-enter-edit-mode handling while this code starts the
					// operator editor itself.
					ownerInfo.dontHandleOnBeforeEnterEditMode = true;

					try
					{
						filterOperatorEditor.EnterEditMode( docoi );
					}
					finally
					{
						// Events are hooked only if entering edit mode actually worked. The
						// suppress flag is always reset.
						if ( filterOperatorEditor.IsInEditMode )
							this.HookOperatorEditor( filterOperatorEditor );

						ownerInfo.dontHandleOnBeforeEnterEditMode = false;
					}				
				}
			}
		}

		internal override void OnAfterCellExitEditMode()
		{
			base.OnAfterCellExitEditMode();

			EmbeddableEditorBase filterOperatorEditor = this.Column.FilterOperatorEditor;
			// The operator editor leaves edit mode together with the cell, so it is never left
			// active on its own.
			if ( null != filterOperatorEditor && filterOperatorEditor.IsInEditMode )
				filterOperatorEditor.ExitEditMode( true, true );

			ColumnFilter cf = this.FilterRow.GetColumnFilter(this.Column);

			if ( null != this.initialCellValue )
			{
				// The saved filter is put back only when the edit is cancelled. The snapshot is
				// cleared either way.
				if ( this.Layout.CancellingEditOperationFlag && null != cf )
					cf.InitializeFrom( this.initialCellValue );

				this.initialCellValue = null;
			}

			if ( null != cf )
			{
				FilterEvaluationTrigger filterEvalTrigger = this.Column.FilterEvaluationTriggerResolved;

				// With per-keystroke evaluation, the edit-mode info is dropped once editing ends.
				if ( FilterEvaluationTrigger.OnCellValueChange == filterEvalTrigger )
					cf.ClearEditModeInfo();
			}

			UltraGridBase grid = this.Layout.Grid;
			
			// The shared filter dropdown's items are cleared so the next cell fills its own.
			if ( grid.HasFilterDropDown )
				grid.FilterDropDown.ValueListItems.Clear( );
		}

        internal void HookOperatorEditor(EmbeddableEditorBase editor)
        {
            this.lastHookedOperatorEditor = editor;
            // Each += here must have a matching -= in UnhookOperatorEditor, or handlers would pile
            // up on the shared editor.
            lastHookedOperatorEditor.AfterExitEditMode += this.OnOperatorEditorAfterExitEditMode;
            lastHookedOperatorEditor.ValueChanged += this.CellChangeHelper;
            lastHookedOperatorEditor.AfterCloseUp += this.OnOperatorDropDownCloseUp;

            EmbeddableEditorButtonBase db = this.lastHookedOperatorEditor as EmbeddableEditorButtonBase;
            if ( null != db )
                db.EditorButtonClick += this.OnOperatorEditorButtonClicked;
        }

        internal void UnhookOperatorEditor()
        {
            // Safe to call more than once; once the field is cleared, later calls do nothing.
            if ( null != this.lastHookedOperatorEditor )
            {
                lastHookedOperatorEditor.AfterExitEditMode -= this.OnOperatorEditorAfterExitEditMode;
                lastHookedOperatorEditor.ValueChanged -= this.CellChangeHelper;
                lastHookedOperatorEditor.AfterCloseUp -= this.OnOperatorDropDownCloseUp;

                EmbeddableEditorButtonBase db = this.lastHookedOperatorEditor as EmbeddableEditorButtonBase;
                if ( null != db )
                    db.EditorButtonClick -= this.OnOperatorEditorButtonClicked;

                this.lastHookedOperatorEditor = null;
            }
        }

        private void OnOperatorEditorButtonClicked( object sender, EditorButtonEventArgs e )
        {
            if ( null != this.lastHookedOperatorEditor && this.IsInEditMode && this.lastHookedOperatorEditor.IsInEditMode
                && this.lastHookedOperatorEditor.SupportsDropDown )
                this.lastHookedOperatorEditor.DropDown();
        }

        private void OnOperatorEditorAfterExitEditMode( object sender, System.EventArgs e )
        {
            // Handlers are removed as soon as the operator editor leaves edit mode.
            this.UnhookOperatorEditor();
        }

		private void OnOperatorDropDownCloseUp( object sender, System.EventArgs e )
		{
			EmbeddableEditorBase filterEditor = this.EditorResolved;
			// Focus goes back to the operand editor only while the grid still holds focus, so
			// focus is not taken from other controls.
			if ( filterEditor != null && this.IsInEditMode && filterEditor.IsInEditMode && this.Layout.Grid.ContainsFocus )
				filterEditor.Focus();
		}

		internal void OnOperandSelectionChanged(object sender, System.EventArgs e)
        {
            bool customItemSelected;

            this.OnOperandSelected( out customItemSelected );
        }
        
        private void OnOperandSelected( out bool customItemSelected )
        {
            customItemSelected = false;

            EmbeddableEditorBase fe = this.EditorResolved;

            if ( null == fe || !fe.IsInEditMode )
                return;

            // Reacts only when the operand text is the custom item.
            if ( GridUtils.IsSameString( fe.CurrentEditText, UltraGridBand.FilterCustomText )
                 && fe.SupportsDropDown )
			{
				if ( fe.IsDroppedDown )
				{				
					customItemSelected = true;

					// clear the initial cell value so we don't revert the filters when we exit edit mode.
					// 
					this.initialCellValue = null;

					// Exit edit mode so we don't allow the user to enter invalid operand or make any further changes.
					// 
					this.ExitEditMode( true, false );
                    
					// Edit mode can refuse to end; in that case no dialog is shown.
					if ( !this.IsInEditMode )
					{
						ColumnFilter activeColumnFilter = this.FilterRow.GetColumnFilter( this.Column );

						if ( null != activeColumnFilter )
						{
							// The dialog works on a copy, so the live filter is only replaced when
							// the dialog reports a change.
							ColumnFilter clonedFilter   = activeColumnFilter.Clone();

							// Fire the BeforeRowFilterDropDown event and before displaying the dialog.
							//
							bool changed = ColumnHeader.RowFilterDropDownOwner.ShowCustomFilterDialogHelper( clonedFilter, this.Row.ParentCollection );

							if ( changed )
							{
								// For the root collection, or when filtering covers sibling rows
								// only, the filter row's own rows are passed; otherwise null.
								RowsCollection rows = 
									( FilterRow.ParentCollection.IsRootRowsCollection 
									|| this.Band.RowFilterModeResolved == RowFilterMode.SiblingRowsOnly )
									? this.FilterRow.ParentCollection 
									: null;

								bool filtersApplied = UltraGridFilterRow.ApplyNewFiltersHelper( activeColumnFilter, clonedFilter, this.FilterRow, rows );

								if ( filtersApplied )
									activeColumnFilter.ClearEditModeInfo( );
							}
						}
					}
				}
				// Move to the next item if user selected custom since we need to exit edit mode above.
				//
				else
				{
					Infragistics.Win.ValueList vl = this.ValueListResolved as ValueList;

					if ( null != vl )
					{
						Infragistics.Win.ValueListItem vli = vl.SelectedItem as ValueListItem;

						if ( null != vli && GridUtils.IsSameString( UltraGridBand.FilterCustomText, vli.DisplayText ) )
						{
							// With the list closed, the selection moves past the custom item, or
							// to none when it is the last item.
							int originalIndex = vl.SelectedIndex;
							int selectedIndex = originalIndex + 1;

							if ( selectedIndex < vl.ValueListItems.Count )
								vl.SelectedIndex = selectedIndex;
							else
								vl.SelectedIndex = -1;
						}
					}
				}
            }
        }

		#endregion // AfterCellEnterEditMode/AfterCellExitEditMode

		#region OnActiveStateChanged

		internal override void OnActiveStateChanged( bool activated )
		{
			base.OnActiveStateChanged( activated );

			// Leaving the cell applies the filters only for the leave-cell triggers, and never
			// after the cell is disposed.
			if ( !activated && !this.Disposed )
			{
				FilterEvaluationTrigger filterEvalTrigger = this.Column.FilterEvaluationTriggerResolved;

				if ( FilterEvaluationTrigger.OnLeaveCell == filterEvalTrigger
					|| FilterEvaluationTrigger.OnEnterKeyOrLeaveCell == filterEvalTrigger )
					this.ApplyFilters();
			}
		}

		#endregion //OnActiveStateChanged

		#region FilterOperator

		/// <summary>
        /// Gets or sets the ComparisonOperator that will be used to create a ColumnFilter when either UltraGridBand.ApplyColumnFilters or this cell's UltraGridFilterCell.ApplyFilters method is called.
        /// </summary>
        /// <remarks>
        /// <p class="body"><b>Note:s</b> this property is used only when the cell is associated with a band whose <see cref="UltraGridBand.FilterUIType"/> is set to <b>FilterRow</b> and  <see cref="UltraGridBand.FilterEvaluationTrigger"/> property is not set to <i>OnCellValueChange</i>.</p> 
        /// </remarks>
        public FilterComparisionOperator FilterOperator
        {
            get
            {
                Object operatorValue = this.FilterRow.GetOperatorValue( this.Column );
                if ( operatorValue is FilterComparisionOperator )
                    return (FilterComparisionOperator)operatorValue;

                // Any stored operator value that is not a FilterComparisionOperator is reported as
                // Custom.
                return FilterComparisionOperator.Custom;
                
            }
            set
            {
                this.FilterRow.SetOperatorValue( this.Column, value );
            }
        }


		/// <summary>
		/// Resets the cells associated column's <see cref="ColumnHeader.FilterOperator"/> and its corresponding value to the default operator specified in the column's <see cref="ColumnHeader.FilterOperatorDefaultValue"/> property.
		/// </summary>
		/// <remarks>
		/// This method is called if the cell is not entered in to edit mode and the underlining associated column's FilterOperator is not the default value specifed in the FilterOperatorDefaultValue property (i.e user set value from the operator editors dropdown). 
		/// If a user sets the FilterOperatorDefaultValue and the Filters pre exist and the column is bound to a databound recordset you need to call this method on the Databinding event.
		/// <br />
		/// <br />
		/// <b>Note:</b> This only applies to UltraGrids. UltraDataGrids don't support the FilterRow.
		/// </remarks>
		public void ResetFilterOperatorToDefaultValue( )
		{
			this.FilterOperator = this.Layout.GetAssociatedFilterComparisionOperator( this.Column.FilterOperatorDefaultValueResolved );
			return;
		}

        #endregion FilterOperator
    }
}
