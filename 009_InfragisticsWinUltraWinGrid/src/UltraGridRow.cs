using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Remoting;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridRow Class
	/// <summary>
	/// Defines a row for a specific band of the UltraGrid.
	/// </summary>
	/// <remarks>
	/// <para class="body">The UltraGridRow is usually auto-generated as the user creates the underlying data. It generally represents a data row from a given band.</para>
	/// </remarks>
	public partial class UltraGridRow: ActivateableGridItemBase, IUIElementTextProvider, IUIElementProvider, ISparseArrayMultiItem, ISparseArrayItem
	{
		#region Constants

		// Properties that the data error appearances are not allowed to resolve.
		private const AppearancePropFlags DataErrorExcludedProps = (AppearancePropFlags)0x41C0;

		// Properties that are resolved from the row level only and not from the row appearance
		// while resolving a cell.
		private const AppearancePropFlags RowSpecificProps = (AppearancePropFlags)0x800001000;

		#endregion // Constants

		#region ResolveAppearance

		/// <summary>
		/// See AppearanceResolutionCustomization.
		/// </summary>
		internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool previewArea, bool hotTrackingRow, bool resolveOnlyRowAppearances)
		{
			UltraGridBand band = this.band;
			UltraGridLayout layout = band.Layout;

			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridRow ), requestedProps );

            context.Role = StyleUtils.GetRole( layout, previewArea ? StyleUtils.Role.RowPreview : StyleUtils.Role.Row, out context.ResolutionOrder );

			if ( this.IsCard )
				context.IsCard = true;

			try
			{
				#region Active Row

				if ( band.ActiveAppearancesEnabledResolved && this.IsActiveRowInternal )
				{
					context.IsActiveRow = true;

					band.ResolveAppearance(ref appData, ref context);

					// Every property came from the active appearance, so no lower-priority source
					// may override it. When some remain, clear the flag so band resolution below
					// does not treat the row as active again.
					if ( context.UnresolvedProps == 0 )
						return;
					else
						context.IsActiveRow = false;
				}

				#endregion // Active Row

				#region Selected

				UltraGrid grid = layout.Grid as UltraGrid;

				if ( band.SelectedAppearancesEnabledResolved && this.Selected )
				{
					context.IsSelected = true;

					band.ResolveAppearance(ref appData, ref context);

					if ( context.UnresolvedProps == 0 )
						return;
					else
						context.IsSelected = false;
				}

				#endregion // Selected

				#region RowPreview

				if ( previewArea )
				{
					// Preview appearance is more specific than the app style appearance
					if ( null != this.previewAppearance && context.ResolutionOrder.UseControlInfo )
					{
						this.previewAppearance.MergeData(ref appData, ref context.UnresolvedProps );

						if ( context.UnresolvedProps == 0 )
							return;
					}

                    context.IsRowPreview = true;

					band.ResolveAppearance(ref appData, ref context);

					if ( context.UnresolvedProps == 0 )
						return;
					else
                    {
                        context.IsRowPreview = false;
                    }
				}

				#endregion // RowPreview

				#region Hot Tracking

				if ( hotTrackingRow )
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.HotTrackRowAppearance,
						AppStyling.RoleState.HotTracked );

				#endregion Hot Tracking

				#region DataError

				if ( this.HasDataError( ) )
				{
					// Clear the data-error-excluded properties from the unresolved set so the
					// data-error row appearance cannot supply them. The same mask is XORed back
					// right after the merge, so those bits stay unresolved for later sources. The
					// XOR only touches bits that were set in the unresolved set to begin with, so
					// nothing outside the mask can be added by mistake.
					AppearancePropFlags temp = DataErrorExcludedProps & context.UnresolvedProps;
					context.UnresolvedProps ^= temp;
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorRowAppearance, AppStyling.RoleState.DataError );
					// Restore the excluded bits. XOR with the same temp value gives the original
					// state of those bits, because the merge had no chance to clear them while
					// they were hidden.
					context.UnresolvedProps ^= temp;
				}

				#endregion // DataError
			
				#region RowAppearance

				if( null != this.appearance && context.ResolutionOrder.UseControlInfo )
				{
					this.appearance.MergeData( ref appData, ref context.UnresolvedProps );

					if ( context.UnresolvedProps == 0 )
						return;
				}

				#endregion // RowAppearance
			
				#region AddRow and TemplateAddRow

				bool applyT_AR = this.ShouldApplyTemplateAddRowAppearance( );
				bool applyX_AR = this.ShouldApplyAddRowAppearance( );

				bool applyAlternate = false;
				if (applyT_AR)
				{
					band.MergeBLOverrideAppearances(ref appData, ref context,
						UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowAppearance, AppStyling.RoleState.TemplateAddRow);

					// Alternate shading is applied only when no explicit BackColor came from the
					// template add-row appearance. Otherwise a colour set on purpose would be
					// darkened.
					applyAlternate = !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor);
				}
				else if (applyX_AR)
				{
					band.MergeBLOverrideAppearances(ref appData, ref context,
						UltraGridOverride.OverrideAppearanceIndex.AddRowAppearance, AppStyling.RoleState.AddRow);

					// If there is no template row, don't bother trying to alternate the add-row color.
					if (this.ParentCollection.TemplateRowLocationDefault != TemplateAddRowLocation.None)
						applyAlternate = !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor);
				}

				#endregion // AddRow and TemplateAddRow

				#region FilterRow

				bool isEmptyRow = this.IsEmptyRow;

				bool applyEmptyRow = isEmptyRow;
				bool applyFilterCellAppearance = this.HasFilters && !isEmptyRow;
				bool applyFilterCellAppearanceActive = applyFilterCellAppearance;

				// Add-row and template add-row appearances take precedence over the filtered-in
				// and filtered-out appearances, which are skipped for those rows.
				if ( applyFilterCellAppearance && !applyT_AR && !applyX_AR )
				{
					bool isFilteredOut = IsFilteredOut;

					UltraGridOverride.OverrideAppearanceIndex index = isFilteredOut 
						? UltraGridOverride.OverrideAppearanceIndex.FilteredOutRowAppearance 
						: UltraGridOverride.OverrideAppearanceIndex.FilteredInRowAppearance;
					AppStyling.RoleState state = isFilteredOut ? AppStyling.RoleState.FilteredOut : AppStyling.RoleState.FilteredIn;
					
					band.MergeBLOverrideAppearances( ref appData, ref context, index, state );
				}

				bool applyFixed = this.ShouldApplyFixedAppearance( );

				if (applyFixed)
					band.MergeBLOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedRowAppearance,
						AppStyling.RoleState.FixedRow);

				bool applyFilterRow = this.IsFilterRow;
				if ( applyFilterRow )
				{
					if ( applyFilterCellAppearanceActive )
						band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearanceActive,
							AppStyling.RoleState.FilterRowActive );

					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearance,
						AppStyling.RoleState.FilterRow );
				}

				#endregion // FilterRow

				#region AlternateRow

				// Alternate colouring needs both an alternate override and an alternate row.
				// Checking the override first avoids computing IsAlternate when nothing would be
				// applied.
				bool applyRowAlternate = band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.RowAlternate,
						context.Role, context.ResolutionOrder, AppStyling.RoleState.AlternateItem )
					&& this.IsAlternate;
				
				if ( applyRowAlternate ) 
				{
					context.IsAlternate = true;
					band.ResolveAppearance(ref appData, ref context);

					if ( context.UnresolvedProps == 0 )
						return;
					else
						context.IsAlternate = false;
				}
			
				#endregion // AlternateRow

				#region Empty

				if (applyEmptyRow)
					layout.EmptyRowSettings.ResolveRowAppearance(ref appData, ref context, this.IsAlternateEmptyRow );

				#endregion // Empty

				#region Card

				if ( context.IsCard )
					StyleUtils.ResolveAppearance( AppStyling.RoleState.CardView, ref appData, ref context );

				#endregion // Card

				#region resolveOnlyRowAppearances

				// The caller wants row-level sources only. The plain Row override is merged and
				// band defaults and system colours are skipped.
				if ( resolveOnlyRowAppearances )
				{
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.Row,
						AppStyling.RoleState.Normal );
					return;
				}

				#endregion // resolveOnlyRowAppearances

				#region General Resolution

				band.ResolveAppearance(ref appData, ref context);

				// Resolve system colors here because we don't resolve for cell and this code should match.
				// 
				layout.ResolveColors( ref appData, ref context, 
					SystemColors.Control, SystemColors.WindowFrame, SystemColors.WindowText, false );

				if ( applyAlternate && appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
				{
					// Shade the final resolved back colour. The add-row is shaded by 25 and the
					// template add-row by 50, so the two can be told apart. This runs after
					// ResolveColors so the shade works on the colour that is actually drawn.
					appData.BackColor = UltraGridLayout.GetColorShade( appData.BackColor, applyX_AR ? 25 : 50 );
				}

				#endregion // Resolution

			}
			finally
			{
				// In finally so every early return still hands the remaining unresolved flags back
				// to the caller.
				requestedProps = context.UnresolvedProps;
			}
		}
		#endregion // ResolveAppearance

		#region ResolveCellAppearance

		/// <summary>
		/// See AppearanceResolutionCustomization.
		/// </summary>
		///
		public void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData )
		{
			this.ResolveCellAppearance( column, ref appData, AppearancePropFlags.AllRender );
		}

		/// <summary>
		/// See AppearanceResolutionCustomization.
		/// </summary>
		///
		public void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			this.ResolveCellAppearance( column, ref appData, requestedProps, false );
		}

		internal void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool hotTrackingCell, bool hotTrackingRow )
		{
			this.ResolveCellAppearance( column, ref appData, ref requestedProps,
				false, false, ForceActive.None, false, hotTrackingCell, hotTrackingRow, false );
		}

		internal void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, AppearancePropFlags requestedProps, bool cellAppearanceOnly )
		{
			this.ResolveCellAppearance( column, ref appData, ref requestedProps, 
				cellAppearanceOnly, false, ForceActive.None, false, false, false, false );
		}

		/// <summary>
		/// See AppearanceResolutionCustomization.
		/// </summary>
		///
		public void ResolveMergedCellAppearance(UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.ResolveMergedCellAppearance( column, ref appData, ref requestedProps, CellState.None );
		}

		internal void ResolveMergedCellAppearance(UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps, CellState cellState )
		{
			ForceActive forceActive = ForceActive.None;
			// Each force flag in cellState maps to the matching ForceActive bit. Both may be set
			// at once.
			if ( 0 != ( CellState.ForceActiveCell & cellState ) )
				forceActive |= ForceActive.Cell;
			if ( 0 != ( CellState.ForceActiveRow & cellState ) )
				forceActive |= ForceActive.Row;

			this.ResolveCellAppearance( column, ref appData, ref requestedProps, false, 
				0 != ( CellState.Selected & cellState ),
				forceActive,
				true,
				0 != ( CellState.HottrackCell & cellState ),
				0 != ( CellState.HottrackRow & cellState ),
				false );
		}

		internal void ResolveEditorCellValueAppearance( UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			EmbeddableEditorBase cellEditor = column.GetEditor(this);
			if ( null != cellEditor && cellEditor.SupportsValueList )
			{
				object cellValue = this.GetCellValue( column );

				// If we are in edit mode then check the editor's value rather than the actual cell value.
				// This is because if we are in edit mode and user types in an errant value then, 
				// we want to apply error appearance based on that.
				//
				UltraGridCell cell = this.GetCellIfAllocated( column );
				if ( null != cell && cell.IsInEditMode && cellEditor.IsInEditMode )
				{
					try
					{
						if ( cellEditor.IsValid ) 
							cellValue = cellEditor.Value;
					}
					catch ( Exception )
					{
						// Do nothing. Sometimes, re-getting the value will throw because
						// ValidateEditText keeps state in some cases. For example it 
						// parses out a value out of a valuelist.
						//
					}
				}

				cellEditor.ApplyValueAppearance( ref appData, ref flags, cellValue,
					this.GetEditorOwnerInfo( column ), this );
			}
		}

		internal void ResolveCellAppearance(UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps, 
			bool cellAppearanceOnly, bool forceSelected, ForceActive forceActive, bool isMergedCell, bool hotTrackingCell, bool hotTrackingRow, bool isProxyResolution )
		{
			ResolveAppearanceContext context = new ResolveAppearanceContext( typeof( UltraGridCell ), requestedProps );

			UltraGridBand band = this.band;
			UltraGridLayout layout = band.Layout;

            AppStyling.ResolutionOrderInfo  tmpResolutionOrder;
            AppStyling.UIRole cellUIrole = StyleUtils.GetRole( layout, StyleUtils.Role.Cell, out tmpResolutionOrder );
            AppStyling.UIRole rowUIRole = StyleUtils.GetRole(layout, StyleUtils.Role.Row);

			context.Role = cellUIrole;
			context.ResolutionOrder = tmpResolutionOrder;

			try
			{
				if ( this.IsCard )
					context.IsCard = true;

				bool isEmptyRow = this.IsEmptyRow;

				#region Special Case Fully Resolved Cell Appearance

				// Only cache when ALL of the appearance properties are requested.
				bool shouldCacheCellAppearance = (!cellAppearanceOnly
                    && !forceSelected
					&& !isMergedCell
                    && !isEmptyRow
					&& !hotTrackingRow
					&& !hotTrackingCell
					&& AppearancePropFlags.AllRender == requestedProps );

				#endregion // Special Case Fully Resolved Cell Appearance

				#region External Cell Appearance

				Infragistics.Win.Appearance externalCellAppearance = null;

				if ( null != layout )
				{
					UltraGridBase grid = layout.Grid;
					if ( null != grid )
					{
						if ( ! grid.GetExternalCellAppearance( column, this, out externalCellAppearance ) )
							externalCellAppearance = null;
					}
				}

				#endregion // External Cell Appearance

				#region EditMode

				UltraGridCell cell = null;
				cell = null != column ? this.GetCellIfAllocated( column ) : null;
				if ( null != cell && cell.IsInEditMode && ! isMergedCell )
				{
					context.IsInEdit = true;

					band.ResolveAppearance( ref appData, ref context );

					if ( context.UnresolvedProps == 0 )
						return;

					context.IsInEdit = false;

					// If no gradient style has been resolved for the edit cell, draw it without one.
					if ( 0 != ( AppearancePropFlags.BackGradientStyle & context.UnresolvedProps ) )
					{
						appData.BackGradientStyle = GradientStyle.None;
						context.UnresolvedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					// An edit-mode appearance is transient, so it must not be cached for other
					// cells.
					shouldCacheCellAppearance = false;
				}

				#endregion // EditMode

				#region HotTracking

				if ( hotTrackingCell )
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.HotTrackCellAppearance,
						AppStyling.RoleState.HotTracked );

				if ( hotTrackingRow )
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.HotTrackRowCellAppearance,
						AppStyling.RoleState.RowHotTracked );

				#endregion // HotTracking

				#region Active Cell Or Row

				bool activeAppearanceEnabledAny = band.ActiveAppearancesEnabledResolved;
				bool selectedAppearanceEnabledResolved = band.SelectedAppearancesEnabledResolved;

				bool isActiveRowInternal = this.IsActiveRowInternal;
				if ( activeAppearanceEnabledAny )
				{
					#region activeAppearanceEnabledAny

					// The && binds tighter than ||: a forced active state applies even to merged
					// cells, while the row's own active state applies only to cells that are not
					// merged.
					if ( ! isMergedCell && isActiveRowInternal || ForceActive.None != forceActive )
					{
                        context.IsActiveCell = null != cell && cell.IsActiveCell || 0 != ((int)ForceActive.Cell & (int)forceActive);

						if ( cellAppearanceOnly )
						{
							// Set the cellAppearanceOnly flag to true so
							// Override.RowAppearance is not applied.
							//
							context.IsCellOnly = true;

						}
						else
						{
							// If the cell is part of merged cell, then it will be applied
							// later on.
							//
							if ( ! isProxyResolution )
                                context.IsActiveRow = isActiveRowInternal || ((int)ForceActive.Row & (int)forceActive) != 0;

							context.IsCellOnly = false;
						}

						if ( null != cell && cell.HasActiveAppearance && context.IsActiveCell )
							cell.ActiveAppearance.MergeData( ref appData, ref context.UnresolvedProps );

						band.ResolveAppearance( ref appData, ref context );

						if ( context.UnresolvedProps == 0 )
							return;

						// Reset the active flags so that subsequent resolution doesn't let
						// the active appearances take precedence over things that they shouldn't.
						// 
						context.IsActiveCell = false;
						context.IsActiveRow = false;

						shouldCacheCellAppearance = false;
					}
					#endregion // activeAppearanceEnabledAny
				}

				#endregion // Active Cell Or Row
					
				#region Selected

				bool validSelectCol = false;

                if ( selectedAppearanceEnabledResolved )
				{
					// A selected column header marks the cell as selected even for merged cells.
					// Cell or row selection counts only for cells that are not merged.
					if ( forceSelected || ( ! isMergedCell && ( null != cell && cell.Selected || this.Selected ) || column.Header.Selected ) )
					{
						// Rather than the merged cell's which is proxy for this cell.
						// Added isProxyResolution below.
						//
						if ( ! isEmptyRow && ! isProxyResolution 
							&& layout.SelectionOverlayBorderColorResolved == Color.Empty)
						{
							// Records that the selected appearance was used, so the cache keeps
							// selected and unselected results apart.
							validSelectCol = true;
							if ( null != cell && cell.HasSelectedAppearance )
								cell.SelectedAppearance.MergeData( ref appData, ref context.UnresolvedProps );

							context.IsSelected = true;

							band.ResolveAppearance( ref appData, ref context );

							if ( context.UnresolvedProps == 0 )
								return;
							else
								context.IsSelected = false;
						}
					}
				}

				#endregion // Selected

				#region DataError

				bool hasDataError = this.HasDataError( );
				if ( hasDataError )
					shouldCacheCellAppearance = false;

				if ( !isMergedCell && this.HasDataError( column ) )
				{
					// Hide the data-error-excluded properties from the data-error cell appearance.
					// The second XOR below puts back exactly the bits that were taken out here.
					AppearancePropFlags temp = DataErrorExcludedProps & context.UnresolvedProps;
					context.UnresolvedProps ^= temp;
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorCellAppearance, 
						AppStyling.RoleState.DataError );
					context.UnresolvedProps ^= temp;

					shouldCacheCellAppearance = false;
				}

			    #endregion // DataError

				#region CellAppearance

				if ( null != cell )
				{
					if (   cell.HasAppearance
						|| null != externalCellAppearance )
					{
						if ( context.ResolutionOrder.UseControlInfo )
						{
							if ( null != externalCellAppearance )
								externalCellAppearance.MergeData( ref appData, ref context.UnresolvedProps );

							if ( cell.HasAppearance )
								cell.Appearance.MergeData( ref appData, ref context.UnresolvedProps );

							if ( context.UnresolvedProps == 0 )
								return;

							shouldCacheCellAppearance = false;
						}
					}

				}

				#endregion // CellAppearance

				// Value-list appearances need an allocated cell, so one is created here if it does
				// not already exist.
				if ( null == cell && column.HasValueList )
					cell = this.Cells[column];

				#region ValueAppearance

				// Check if there is any value appearances or overrides
				// If editor has anything that could be set in ValueAppearance,
				// then send comparison value.
				// 
				if ( ! isEmptyRow )
				{
					AppearancePropFlags orgPropFlags = context.UnresolvedProps;
					
					this.ResolveEditorCellValueAppearance( column, ref appData, ref context.UnresolvedProps );

					// Only disable caching if the call to ResolveEditorCellValueAppearance did
					// indeed resolve something.
					//
					if ( orgPropFlags != context.UnresolvedProps )
						shouldCacheCellAppearance = false;
				}

				#endregion // ValueAppearance

				#region Column.ActiveFormulaError

				if ( null != column && column.HasActiveFormula && ! isEmptyRow )
				{
					// Allocates the cell so its formula error state can be read.
					cell = this.Cells[column];

					if ( cell.HasFormulaCalcError )
					{
						shouldCacheCellAppearance = false;
						context.IsFormulaError = true;
						if ( column.HasFormulaErrorAppearance && context.ResolutionOrder.UseControlInfo )
							column.FormulaErrorAppearance.MergeData( ref appData, ref context.UnresolvedProps );
						band.ResolveAppearance( ref appData, ref context );
						context.IsFormulaError = false;

						shouldCacheCellAppearance = false;
					}
				}

				#endregion // Column.ActiveFormulaError
				
				#region ColumnCellAppearance

				if ( this.HasCellAppearance && context.ResolutionOrder.UseControlInfo )
				{
					this.cellAppearance.MergeData( ref appData, ref context.UnresolvedProps );
					if ( context.UnresolvedProps == 0 )
						return;

					shouldCacheCellAppearance = false;
				}

				#endregion // ColumnCellAppearance

				#region ValueBasedAppearance

				if ( null != column.ValueBasedAppearance && this.IsDataRow )
				{
					CellContextProvider cellContextProvider = new CellContextProvider(this, column);
					object value = UltraGridBand.GetValueForFilterComparision(this, column);
					column.ValueBasedAppearance.ResolveAppearance(ref appData, ref context.UnresolvedProps, value, cellContextProvider );

					shouldCacheCellAppearance = false;
				}

				#endregion // ValueBasedAppearance

				#region RowAppearance

				// A row-level appearance makes the result specific to this row, so it cannot be
				// shared through the column cache.
				if ( shouldCacheCellAppearance && this.HasAppearance)
				{
					shouldCacheCellAppearance = false;
				}

				#endregion // RowAppearance

				#region Filter-row/Add-row/Empty-row

				bool applyFilterCellAppearance = this.HasFilters && !isEmptyRow;
				bool applyFilterCellAppearanceActive = applyFilterCellAppearance;

				bool applyTemplateRow = this.ShouldApplyTemplateAddRowAppearance( );
				bool applyAddRow = this.ShouldApplyAddRowAppearance( );

				if ( applyTemplateRow || applyAddRow )
				{
					// On add-rows the add-row appearance takes precedence over filtered-in and
					// filtered-out colours, and the result is not cached.
					shouldCacheCellAppearance = applyFilterCellAppearance = false;
				}

				bool isFilteredOut = this.IsFilteredOut;

				// Caching stays on only if no filter appearance exists for this state at either
				// the row or the cell role.
				if ( applyFilterCellAppearance && shouldCacheCellAppearance )
				{
					AppStyling.RoleState filterState = isFilteredOut ? AppStyling.RoleState.FilteredOut : AppStyling.RoleState.FilteredIn;

					shouldCacheCellAppearance = 
						! band.HasBLOverrideAppearance( 
							isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutRowAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInRowAppearance,
							rowUIRole, tmpResolutionOrder, filterState )
						&& ! band.HasBLOverrideAppearance( 
							isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutCellAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInCellAppearance,
							cellUIrole, tmpResolutionOrder, filterState );
				}

				bool applyFixed = this.ShouldApplyFixedAppearance( );

				if ( applyFixed && shouldCacheCellAppearance )
				{
					shouldCacheCellAppearance = 
						! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FixedRowAppearance, rowUIRole, tmpResolutionOrder, AppStyling.RoleState.FixedRow )
						&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FixedRowCellAppearance, cellUIrole, tmpResolutionOrder, AppStyling.RoleState.FixedRow );
				}

				bool applyFilterRow = this.IsFilterRow;

				if ( applyFilterRow && shouldCacheCellAppearance )
				{
					if ( applyFilterCellAppearanceActive )
					{
						shouldCacheCellAppearance = 
							! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearanceActive, rowUIRole, tmpResolutionOrder, AppStyling.RoleState.FilterRowActive )
							&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearanceActive, cellUIrole, tmpResolutionOrder, AppStyling.RoleState.FilterRowActive );
					}

					// The column's own filter cell appearance only matters when control info is
					// used, so it blocks caching only in that case.
					shouldCacheCellAppearance = shouldCacheCellAppearance
						&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearance, rowUIRole, tmpResolutionOrder, AppStyling.RoleState.FilterRow )
						&& ! band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearance, cellUIrole, tmpResolutionOrder, AppStyling.RoleState.FilterRow )
						&& ( ! column.HasFilterCellAppearance || ! tmpResolutionOrder.UseControlInfo );
				}

				bool applyRowAlternate = band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.RowAlternate,
						rowUIRole, tmpResolutionOrder, AppStyling.RoleState.AlternateItem )
					&& this.IsAlternate;

				if ( shouldCacheCellAppearance && applyRowAlternate )
					shouldCacheCellAppearance = false;

				// The read-only appearance applies only to data rows whose column cannot be
				// modified in this row, and only when such an override exists.
				bool applyReadOnly = band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.ReadOnlyCellAppearance,
						cellUIrole, tmpResolutionOrder, AppStyling.RoleState.ReadOnly )
					&& ! column.CanBeModified( this )
					&& this.IsDataRow;

				if ( applyReadOnly )
				{
					shouldCacheCellAppearance = false;
					band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.ReadOnlyCellAppearance,
						AppStyling.RoleState.ReadOnly );
				}

				// All conditions that could make this cell differ from the column's shared result
				// have been ruled out, so a cached result for this selection state can be
				// returned.
				if ( shouldCacheCellAppearance && column.GetCachedCellAppearance( validSelectCol, ref appData, ref context ) )
					return;

				#endregion // Filter-row/Add-row/Empty-row

				try
				{
                    if (isMergedCell && context.ResolutionOrder.UseControlInfo && column.HasMergedCellAppearance)
						column.MergedCellAppearance.MergeData( ref appData, ref context.UnresolvedProps );

					if ( applyFilterRow && column.HasFilterCellAppearance && context.ResolutionOrder.UseControlInfo )
						column.FilterCellAppearance.MergeData(ref appData, ref context.UnresolvedProps);
					
					column.ResolveAppearance(ref appData, ref context);
					
                    if ( context.UnresolvedProps == 0 )
						return;

					if ( column.Header.FixedResolved )
					{
						context.IsFixedColumn = true;
						band.ResolveAppearance( ref appData, ref context );
						context.IsFixedColumn = false;
					}

					#region GroupByBox, OutlookGroupBy

					if (column.IsGroupByColumn && ViewStyleBand.OutlookGroupBy == layout.ViewStyleBand)
					{
					    context.IsGroupByColumn = true;
					    band.ResolveAppearance(ref appData, ref context);
					    context.IsGroupByColumn = false;
					}

					#endregion //GroupByBox, OutlookGroupBy

					#region FilterRow

					if ( applyFilterCellAppearance )
					{
						band.MergeBLOverrideAppearances( ref appData, ref context,
									isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutCellAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInCellAppearance,
									isFilteredOut ? AppStyling.RoleState.FilteredOut : AppStyling.RoleState.FilteredIn );

						if ( context.UnresolvedProps == 0 )
							return;
					}

					// Tracks whether add-row shading applies. The value is -1 for no shading, 0
					// for an add/template row whose colour is still open, and 1 for shade the
					// resolved BackColor. It moves back to -1 if a BackColor is already set before
					// the cell defaults are merged.
					int bgColorDetermineVal = -1; //0 - Apply Template or Add Row Override Appearances

					if ( applyTemplateRow || applyAddRow )
					{
						bgColorDetermineVal = 0;
						band.MergeBLOverrideAppearances( ref appData, ref context,
											applyTemplateRow ? UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowCellAppearance : UltraGridOverride.OverrideAppearanceIndex.AddRowCellAppearance,
											 applyAddRow ? AppStyling.RoleState.AddRow : AppStyling.RoleState.TemplateAddRow );
					}

					// resolve for cell override Fixed appearance
					if ( applyFixed )
						band.MergeBLOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedRowCellAppearance,
							AppStyling.RoleState.FixedRow );

					// resolve for cell override Filter appearance
					if ( applyFilterRow )
					{
						// The active filter cell appearance is applied only to columns that have
						// active filters on this filter row.
						if ( applyFilterCellAppearanceActive && ((UltraGridFilterRow)this).HasActiveFilters( column ) )
							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearanceActive,
								AppStyling.RoleState.FilterRowActive );

						band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterCellAppearance,
							AppStyling.RoleState.FilterRow );
					}

					// resolve for cell override empty appearance
					if ( isEmptyRow )
						layout.EmptyRowSettings.ResolveCellAppearance( ref appData, ref context );

					#endregion // FilterRow

					// NOTE: Cell is before row, because cell properties should take precedence over row properties

					if ( ! cellAppearanceOnly && context.ResolutionOrder.UseControlInfo )
					{
						// save specific prop flags
						AppearancePropFlags specificAppPropFlags = ( context.UnresolvedProps & RowSpecificProps );

						context.UnresolvedProps &= ~ RowSpecificProps;

						externalCellAppearance = null;
						if ( null != layout )
						{
							UltraGridBase grid = layout.Grid;
							if ( null != grid )
							{
								if ( grid.GetExternalRowAppearance( this, out externalCellAppearance ) )
									externalCellAppearance.MergeData(ref appData, ref context.UnresolvedProps );
							}
						}

						if ( this.HasAppearance )
							this.Appearance.MergeData(ref appData, ref context.UnresolvedProps );

						// restore specific props
						context.UnresolvedProps |= specificAppPropFlags;

						if ( 0 == context.UnresolvedProps )
							return;
					}

					if ( isMergedCell )
						band.MergeBLOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.MergedCellAppearance,
							AppStyling.RoleState.MergedCell );

					// A BackColor set by the add-row cell appearance or anything before it counts
					// as explicit, so it is not shaded.
					if ( bgColorDetermineVal == 0 && appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
						bgColorDetermineVal = -1;

					if ( context.IsCard )
						StyleUtils.ResolveAppearance( AppStyling.RoleState.CardView, ref appData, ref context );

					band.MergeBLOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.Cell,
						AppStyling.RoleState.Normal );

					// The BackColor came from the default cell override, so it is a default colour
					// and may be shaded.
					if ( bgColorDetermineVal == 0 && appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
						bgColorDetermineVal = 1;

					#region RowResolve

					if ( !cellAppearanceOnly )
					{
						if (hotTrackingRow)
						{
							band.MergeBLOverrideAppearances(ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.HotTrackRowAppearance,
								rowUIRole, AppStyling.RoleState.HotTracked);
						}

						if ( hasDataError )
						{
							// Same masking as for the cell: the data-error row appearance may not
							// resolve the excluded properties, which stay unresolved for later
							// steps.
							AppearancePropFlags temp = DataErrorExcludedProps & context.UnresolvedProps;
							context.UnresolvedProps ^= temp;
							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.DataErrorRowAppearance,
								rowUIRole, AppStyling.RoleState.DataError );
							context.UnresolvedProps ^= temp;
						}

						if ( applyFilterCellAppearance )
						{
							band.MergeBLOverrideAppearances( ref appData, ref context,
								isFilteredOut ? UltraGridOverride.OverrideAppearanceIndex.FilteredOutRowAppearance : UltraGridOverride.OverrideAppearanceIndex.FilteredInRowAppearance,
								rowUIRole,
								isFilteredOut ? AppStyling.RoleState.FilteredOut : AppStyling.RoleState.FilteredIn );

							if ( 0 == context.UnresolvedProps )
								return;
						}

						if ( applyTemplateRow || applyAddRow )
						{
							band.MergeBLOverrideAppearances( ref appData, ref context,
								applyTemplateRow ? UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowAppearance : UltraGridOverride.OverrideAppearanceIndex.AddRowAppearance,
								rowUIRole,
								applyTemplateRow ? AppStyling.RoleState.TemplateAddRow : AppStyling.RoleState.AddRow );

							// The add-row row appearance left BackColor open, so whatever default
							// fills it later is shaded.
							if ( bgColorDetermineVal == 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
								bgColorDetermineVal = 1;
						}

						// resolve for override Fixed appearance
						if ( applyFixed )
							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FixedRowAppearance,
								rowUIRole, 
								AppStyling.RoleState.FixedRow );

						// resolve for override Filter appearance
						if ( applyFilterRow )
						{
							if ( applyFilterCellAppearanceActive )
								band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearanceActive,
									rowUIRole, AppStyling.RoleState.FilterRowActive );

							band.MergeBLOverrideAppearances( ref appData, ref context, UltraGridOverride.OverrideAppearanceIndex.FilterRowAppearance,
								rowUIRole, AppStyling.RoleState.FilterRow );
						}

						// resolve for override empty appearance
						if ( isEmptyRow )
							layout.EmptyRowSettings.ResolveRowAppearance( ref appData, ref context, 
								this.IsAlternateEmptyRow );

						if ( applyRowAlternate ) 
						{
							context.IsAlternate = true;
							band.ResolveAppearance(ref appData, ref context);

							if ( context.UnresolvedProps == 0 )
								return;

							context.IsAlternate = false;				
						}

						if ( context.IsCard )
							StyleUtils.ResolveAppearance( rowUIRole,  AppStyling.RoleState.CardView, ref appData, ref context );

						band.ResolveAppearance(ref appData, ref context);

						// Lets the grid fill in external defaults before system colours are
						// applied. It receives the original request flags, not the unresolved
						// ones.
						layout.Grid.ResolveExternalCellAppearanceDefaults( this, column, ref appData, ref requestedProps, cellAppearanceOnly, forceSelected, forceActive, isMergedCell, hotTrackingCell, hotTrackingRow, isProxyResolution );

						// Resolve system colors the same way as for the row.
						// 
						layout.ResolveColors( ref appData, ref context, 
							SystemColors.Window, SystemColors.WindowFrame, SystemColors.WindowText, false );

						// Shading matches the row: it needs a template row location and a resolved
						// BackColor, with 25 for the add-row and 50 for the template row.
						if ( 1 == bgColorDetermineVal && ParentCollection.TemplateRowLocationDefault != TemplateAddRowLocation.None && appData.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
						{
							appData.BackColor = UltraGridLayout.GetColorShade( appData.BackColor, applyAddRow ? 25: 50 );
						}
					}

					#endregion // RowResolve
				}
				finally
				{
					// This runs in finally so that an early return, taken once every property is
					// resolved, still fills the cache. A copy of requestedProps is passed so the
					// cache call cannot alter the caller's value.
					if ( shouldCacheCellAppearance )
					{
						AppearancePropFlags requestedPropsLocal = requestedProps;

						column.SetCachedCellAppearance( validSelectCol, ref appData, ref requestedPropsLocal );
					}
				}

			}
				// restore unresolved
			finally
			{
				// Report back what is still unresolved. The caller's flags are always replaced, on
				// early returns too.
				requestedProps = context.UnresolvedProps;
			}
		}

		#endregion // ResolveCellAppearance

		#region ResolveCellButtonAppearance

        internal void ResolveCellButtonAppearance(UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			UltraGridBand band = this.band;

			UltraGridCell cell = GetCellIfAllocated(column);

			if (null != cell &&
				cell.HasButtonAppearance)
				cell.ButtonAppearance.MergeData(ref appData, ref flags);

			if (null != column &&
				column.HasCellButtonAppearance)
				column.CellButtonAppearance.MergeData(ref appData, ref flags);

			band.MergeBLOverrideAppearances(ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.CellButton);
		}

		#endregion // ResolveCellButtonAppearance

		#region IsAddRow

		/// <summary>
		/// Indicates if this row is for adding new rows to the band.
		/// </summary>
		public bool IsAddRow
		{
			get
			{
                if (this.isAddRow == false)
                    return false;

                // Once editing has ended, the row is no longer considered the add-row.
                if (endEditCalled)
                    return false;

                // While the band is not adding a row, the row still counts as an add-row only if
                // it lies on the current path through its ancestors. Otherwise the flag is cleared
                // for good, which means this getter can change state.
                if (null != this.Band && false == this.Band.inAddNew)
                {
                    // The row may lie in the add-new path of an ancestor rather than the current one.
                    if (this.AreAllAncestorsCurrentRows == false)
                    {
                        this.InternalSetIsAddRow(false);
                        return false;
                    }
                }

                return true;

			}
		}

        internal bool InternalIsAddRow
        {
            get
            {
                return this.isAddRow;
            }
        }

        internal void InternalSetIsAddRow(bool val)
        {
            this.isAddRow = val;
            if (this.isAddRow)
            {
                // Setting the flag also makes this row the band's most recently added row.
                // Clearing it does not update that record.
                this.Band.InternalSetLastAddedRow(this);
            }
        }

		/// <summary>
		/// Indicates if this row is the template row.
		/// </summary>
		/// <remarks><para class="body">The template row is a special row where the user can enter new data. When the data is commited,
		/// it is then made an actual row in the bound list or collection.
        /// <seealso cref="UltraGridBand.AddRowLocation"/>
        /// <seealso cref="UltraGridBand.AddNewRow()"/>
        /// </para>
		///</remarks>
		public bool IsTemplateAddRow
		{
			get
			{
				// False when the row belongs to no collection.
				return null != this.parentCollection && this == this.parentCollection.TemplateAddRowInternal;
			}
		}

        // Unlike IsTemplateAddRow, this is only true for add-rows that were
        // auto-generated from the template.
        internal bool IsAddRowFromTemplate
        {
            get
            {
                return null != this.parentCollection && (this == this.parentCollection.CurrentAddRow);
            }
        }

        internal bool IsModifiedAddRowFromTemplate
        {
            get
            {
                // Holds only for the current add-row of the collection that the user has edited.
                return this.IsAddRowFromTemplate && this.parentCollection.CurrentAddRowModifiedByUser;
            }
        }
        internal bool IsUnModifiedAddRowFromTemplate
		{
            get
            {
                // The add-row that was auto-created from the template and has not been edited yet.
                return this.IsAddRowFromTemplate && false == this.parentCollection.CurrentAddRowModifiedByUser;
            }
		}

		#endregion

		#region Row core

		#region Member Variables

		private UltraGridBand band;
		private RowsCollection parentCollection;
		private object listObject;
		private object listObject_ForComparison;
		private int listIndex = -1;
		private CellsCollection cells;
		internal ChildBandsCollection childBands;
		private Appearance appearance;
		private Appearance cellAppearance;
		private Appearance rowSelectorAppearance;
		private Appearance previewAppearance;
		private UltraGridRowDataErrorInfo dataErrorInfo;
		private ResolvedUltraGridRowDataErrorInfo resolvedUltraGridRowDataErrorInfo;
		private AccessibleObject accessibilityObject;
		private AccessibleObject colHeadersAccessibilityObject;
		private RowReferenceBase calcReference;
		private RowAutoSizeLayoutManagerHolder rowAutoSizeLayoutManagerHolder;
		private Activation activation = Activation.AllowEdit;
		private string description;
		private string toolTipText;
		private bool expanded;
		private bool hidden;
		private bool selectedValue;
		private bool dataChanged;
		internal bool dataChangedViaCalcManager;
		private bool isAddRow;
		private bool endEditCalled;
		internal bool heightSetManually;
		private bool isAutoSized;
		private bool autoPreviewHidden;
		private bool resizing;
		private bool synchronizing;
		private bool cardCompressed;
		private int rootHeight;
		private int synchronizedRowHeightVersion = int.MinValue;
		private int cachedCardHeight = -1;
		private int rowSpacingBefore = -1;
		private int rowSpacingAfter = -1;
		private object sortedRows_SparseArrayOwnerData;
		private object unsortedRows_SparseArrayOwnerData;
		internal bool forceTemplateCloseOnActionRowChanged;

		// The image shown for a data error when the data error appearance has none.
		private static Image defaultDataErrorImage;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a row of the band in the rows collection.
		/// </summary>
		internal UltraGridRow( UltraGridBand band, RowsCollection parentCollection )
		{
			this.band = band;
			this.parentCollection = parentCollection;
		}

		/// <summary>
		/// Creates a data row over the list object at the list index.
		/// </summary>
		internal UltraGridRow( UltraGridBand band, RowsCollection parentCollection, object listObject, int listIndex )
			: this( band, parentCollection )
		{
			this.InternalSetListObject( listObject, listIndex );
		}

		#endregion // Constructor

		#region Band, ParentCollection, ParentRow

		/// <summary>
		/// Returns the band the row belongs to.
		/// </summary>
		public override UltraGridBand Band
		{
			get { return this.band; }
		}

		internal UltraGridBand BandInternal
		{
			get { return this.band; }
		}

		/// <summary>
		/// Returns the rows collection that holds the row.
		/// </summary>
		public RowsCollection ParentCollection
		{
			get { return this.parentCollection; }
		}

		internal void InternalSetParentCollection( RowsCollection rows )
		{
			this.parentCollection = rows;
		}

		/// <summary>
		/// Returns the parent row of this row: the row of the parent band, or the group-by row that holds it. Null for a top-level row of band zero.
		/// </summary>
		public UltraGridRow ParentRow
		{
			get { return null != this.parentCollection ? this.parentCollection.ParentRow : null; }
		}

		internal UltraGridChildBand ParentChildBand
		{
			get { return null != this.parentCollection ? this.parentCollection.ParentChildBand : null; }
		}

		#endregion // Band, ParentCollection, ParentRow

		#region ListObject, ListIndex

		/// <summary>
		/// Returns the object of the data list that the row shows.
		/// </summary>
		public object ListObject
		{
			get { return this.listObject; }
		}

		/// <summary>
		/// Returns the index of the row's object in the data list, or -1.
		/// </summary>
		public int ListIndex
		{
			get
			{
				if ( null == this.listObject || null == this.parentCollection )
					return -1;

				System.Collections.IList list = this.parentCollection.ResolvedDataList;

				// The cached index is checked first; a list that moved its items is searched.
				if ( null != list )
				{
					if ( this.listIndex >= 0 && this.listIndex < list.Count && list[this.listIndex] == this.listObject )
						return this.listIndex;

					this.listIndex = list.IndexOf( this.listObject );
				}

				return this.listIndex;
			}
		}

		internal void InternalSetListObject( object listObject, int listIndex )
		{
			this.listObject = listObject;
			this.listObject_ForComparison = listObject;
			this.listIndex = listIndex;
		}

		#endregion // ListObject, ListIndex

		#region Index, VisibleIndex

		/// <summary>
		/// Returns the index of the row in its parent collection.
		/// </summary>
		public int Index
		{
			get { return null != this.parentCollection ? this.parentCollection.IndexOf( this ) : -1; }
		}

		/// <summary>
		/// Returns the index of the row among the visible rows of its parent collection, or -1 when hidden.
		/// </summary>
		public int VisibleIndex
		{
			get { return null != this.parentCollection ? this.parentCollection.GetVisibleIndex( this ) : -1; }
		}

		internal long OverallSelectionPosition
		{
			get
			{
				// The position of every ancestor's index, so rows sort in the order they show.
				long pos = 0;
				long factor = 1;
				for ( UltraGridRow row = this; null != row; row = row.ParentRow )
				{
					pos += factor * ( row.Index + 1 );
					factor *= 100000;
				}
				return pos;
			}
		}

		internal int RowSelectorNumer
		{
			get { return this.Index + 1; }
		}

		#endregion // Index, VisibleIndex

		#region Cells

		/// <summary>
		/// Returns the cells of the row.
		/// </summary>
		public CellsCollection Cells
		{
			get
			{
				if ( null == this.cells && this.SupportsCells )
				{
					this.cells = new CellsCollection( this );
					this.cells.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.cells;
			}
		}

		internal virtual bool SupportsCells
		{
			get { return null != this.band; }
		}

		internal bool HasCell( UltraGridColumn column )
		{
			return null != this.cells && this.cells.HasCell( column );
		}

		internal UltraGridCell GetCellIfAllocated( UltraGridColumn column )
		{
			return this.HasCell( column ) ? this.cells[column] : null;
		}

		internal virtual UltraGridCell CreateCell( UltraGridColumn column )
		{
			return new UltraGridCell( this.Cells, column );
		}

		#endregion // Cells

		#region Cell values

		/// <summary>
		/// Returns the value of the row's cell in the column.
		/// </summary>
		public virtual object GetCellValue( UltraGridColumn column )
		{
			if ( null == column )
				return null;

			if ( column.IsBound )
			{
				System.ComponentModel.PropertyDescriptor pd = column.PropertyDescriptor;
				return null != pd && null != this.listObject ? pd.GetValue( this.listObject ) : null;
			}

			// An unbound column's value is held by the row's cell.
			return this.SupportsCells ? this.Cells[column].Value : null;
		}

		/// <summary>
		/// Returns the cell's current value: the editor's value while the cell is being edited, else the cell's value.
		/// </summary>
		internal object GetCurrentDataFilteredCellValue( UltraGridColumn column )
		{
			UltraGridCell cell = this.GetCellIfAllocated( column );
			if ( null != cell && cell.IsInEditMode )
			{
				EmbeddableEditorBase editor = this.GetEditorResolved( column );
				if ( null != editor && editor.IsInEditMode )
					return editor.Value;
			}

			return this.GetCellValue( column );
		}

		/// <summary>
		/// Returns the text the row's cell in the column shows.
		/// </summary>
		public string GetCellText( UltraGridColumn column )
		{
			return null != column ? column.GetCellText( this ) : string.Empty;
		}

		internal bool SetCellValue( UltraGridColumn column, object val )
		{
			return this.SetCellValue( column, val, false, false );
		}

		internal virtual bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt, bool throwExceptionOnError )
		{
			return this.SetCellValue( column, val, suppressErrorMessagePrompt, throwExceptionOnError, true );
		}

		internal bool SetCellValue( UltraGridColumn column, object val, bool suppressErrorMessagePrompt, bool throwExceptionOnError, bool fireDataChanged )
		{
			if ( null == column )
				return false;

			try
			{
				if ( column.IsBound )
				{
					System.ComponentModel.PropertyDescriptor pd = column.PropertyDescriptor;
					if ( null == pd || null == this.listObject || pd.IsReadOnly )
						return false;

					object newVal = val;
					if ( null != newVal && DBNull.Value != newVal && !pd.PropertyType.IsInstanceOfType( newVal ) )
					{
						Type type = Nullable.GetUnderlyingType( pd.PropertyType ) ?? pd.PropertyType;
						newVal = Convert.ChangeType( newVal, type, System.Globalization.CultureInfo.CurrentCulture );
					}
					else if ( DBNull.Value == newVal && !( this.listObject is System.Data.DataRowView ) )
						newVal = null;

					if ( this.listObject is System.ComponentModel.IEditableObject )
						( (System.ComponentModel.IEditableObject)this.listObject ).BeginEdit( );

					pd.SetValue( this.listObject, newVal );
				}
				else
				{
					return this.Cells[column].SetValueInternal( val, suppressErrorMessagePrompt, throwExceptionOnError, false, fireDataChanged );
				}
			}
			catch ( Exception e )
			{
				if ( throwExceptionOnError )
					throw;

				// The grid reports the value that could not be written.
				UltraGrid grid = !suppressErrorMessagePrompt && null != this.Layout ? this.Layout.Grid as UltraGrid : null;
				if ( null != grid )
					grid.InternalHandleDataError( new DataErrorInfo( e, val, this, this.GetCellIfAllocated( column ), DataErrorSource.CellUpdate, e.Message ), false );

				return false;
			}

			if ( fireDataChanged )
				this.SetDataChanged( true );

			this.InvalidateCellAllRegions( column, true, true );

			return true;
		}

		internal bool SetCellValueConditionally( UltraGridColumn column, object value )
		{
			// The value is written only when it differs from the current one.
			if ( object.Equals( this.GetCellValue( column ), value ) )
				return false;

			return this.SetCellValue( column, value, true, false );
		}

		#endregion // Cell values

		#region Editing: Update, CancelUpdate, EndEdit

		/// <summary>
		/// Returns true when the row has changes that were not committed to the data source.
		/// </summary>
		public bool DataChanged
		{
			get { return this.dataChanged; }
		}

		/// <summary>
		/// Commits the row's changes to the data source.
		/// </summary>
		public bool Update( )
		{
			DataErrorInfo error;
			return this.Update( out error );
		}

		internal bool Update( out DataErrorInfo dataErrorInfo )
		{
			dataErrorInfo = null;

			if ( !this.dataChanged && !this.IsAddRow )
				return true;

			// A handler of BeforeRowUpdate may still change the row's cells, or keep the row from
			// being written.
			UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;
			if ( null != grid )
			{
				CancelableRowEventArgs before = new CancelableRowEventArgs( this );
				grid.FireEvent( GridEventIds.BeforeRowUpdate, before );
				if ( before.Cancel )
					return false;
			}

			try
			{
				this.EndEdit( );
			}
			catch ( Exception e )
			{
				dataErrorInfo = new DataErrorInfo( e, null, this, null, this.IsAddRow ? DataErrorSource.RowAdd : DataErrorSource.Unspecified, e.Message );
				return false;
			}

			if ( null != grid )
				grid.FireEvent( GridEventIds.AfterRowUpdate, new RowEventArgs( this ) );

			return true;
		}

		internal void EndEdit( )
		{
			System.ComponentModel.IEditableObject editable = this.listObject as System.ComponentModel.IEditableObject;
			if ( null != editable )
				editable.EndEdit( );

			this.endEditCalled = true;
			this.SetDataChanged( false );
			this.SaveOriginalValForUnboundCells( );
		}

		/// <summary>
		/// Cancels the row's changes that were not committed.
		/// </summary>
		public void CancelUpdate( )
		{
			System.ComponentModel.IEditableObject editable = this.listObject as System.ComponentModel.IEditableObject;
			if ( null != editable )
				editable.CancelEdit( );

			this.RestoreAllUnboundCells( );
			this.SetDataChanged( false );
			this.InvalidateItemAllRegions( true, false );
		}

		/// <summary>
		/// Removes the row's object from the data list when the band allows deleting, asking the user first when displayPrompt is true. Returns true when it was removed.
		/// </summary>
		internal bool Delete( bool displayPrompt )
		{
			RowsCollection rows = this.parentCollection;
			if ( !this.IsDataRow || null == rows || null == this.band || !this.band.AllowDelete( this ) )
				return false;

			System.Collections.IList list = rows.Data_List;
			int listIndex = this.ListIndex;
			if ( null == list || listIndex < 0 )
				return false;

			if ( displayPrompt )
			{
				UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
				if ( DialogResult.Yes != MessageBox.Show( grid, SR.GetString( "DeleteRowsMessage", 1 ), SR.GetString( "DeleteRowsMessageTitle" ),
					MessageBoxButtons.YesNo, MessageBoxIcon.Question ) )
					return false;
			}

			// Pending edits of the row are dropped before its object leaves the list.
			System.ComponentModel.IEditableObject editable = this.listObject as System.ComponentModel.IEditableObject;
			if ( null != editable && this.dataChanged )
				editable.CancelEdit( );

			list.RemoveAt( listIndex );

			// A list that reports no change gets its rows rebuilt here.
			if ( !( list is System.ComponentModel.IBindingList ) )
				rows.DirtyRows( );

			return true;
		}

		internal void FireInitializeRow( )
		{
			this.FireInitializeRow( true );
		}

		internal void FireInitializeRow( bool reInitialize )
		{
			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;
			if ( null != grid )
				grid.FireInitializeRow( new InitializeRowEventArgs( this, reInitialize ) );
		}

		#endregion // Editing

		#region Selected, Activation

		/// <summary>
		/// Returns or sets whether the row is selected.
		/// </summary>
		public override bool Selected
		{
			get { return this.selectedValue; }
			set
			{
				if ( this.selectedValue != value )
				{
					UltraGrid grid = null != this.Layout ? this.Layout.Grid as UltraGrid : null;

					if ( null != grid )
						grid.InternalSelectItem( this, true, value );
					else
					{
						this.selectedValue = value;
						this.NotifyPropChange( PropertyIds.Selected );
					}
				}
			}
		}

		internal override void InternalSelect( bool value )
		{
			this.selectedValue = value;
		}

		/// <summary>
		/// Returns or sets whether the row can be activated and edited.
		/// </summary>
		public Activation Activation
		{
			get { return this.activation; }
			set
			{
				if ( this.activation != value )
				{
					this.activation = value;
					this.NotifyPropChange( PropertyIds.Activation );
				}
			}
		}

		/// <summary>
		/// Returns or sets whether this row is the active row of the grid.
		/// </summary>
		public bool Activated
		{
			get { return this.IsActiveRow; }
			set
			{
				if ( null == this.Layout || null == this.Layout.Grid )
					return;

				if ( value )
					this.Layout.Grid.ActiveRow = this;
				else if ( this.IsActiveRow )
					this.Layout.Grid.ActiveRow = null;
			}
		}

		internal bool IsActiveRow
		{
			get { return null != this.Layout && null != this.Layout.Grid && this == this.Layout.Grid.ActiveRow; }
		}

		internal bool IsActiveRowInternal
		{
			get { return null != this.Layout && this == this.Layout.ActiveRowInternal; }
		}

		#endregion // Selected, Activation

		#region Expanded, Hidden

		/// <summary>
		/// Returns or sets whether the row's child rows are shown.
		/// </summary>
		public virtual bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if ( this.expanded == value )
					return;

				this.expanded = value;

				if ( null != this.parentCollection )
					this.parentCollection.NotifyRowScrollCountChanged( this );

				if ( null != this.Layout )
					this.Layout.DirtyGridElement( true );

				this.NotifyPropChange( PropertyIds.Expanded );
			}
		}

		internal bool IsExpanded
		{
			get { return this.Expanded && this.IsExpandable; }
		}

		internal virtual bool ShowAsExpanded
		{
			get { return this.IsExpanded; }
		}

		/// <summary>
		/// Returns true when the row has child rows to expand to.
		/// </summary>
		public virtual bool IsExpandable
		{
			get { return this.HasChildRowsInternal( IncludeRowTypes.SpecialRows ); }
		}

		internal bool HasExpansionIndicator
		{
			get { return this.IsExpandable; }
		}

		/// <summary>
		/// Expands the row and all its descendant rows.
		/// </summary>
		public void ExpandAll( )
		{
			this.Expanded = true;

			ChildBandsCollection childBands = this.ChildBands;
			if ( null != childBands )
			{
				foreach ( UltraGridChildBand childBand in childBands )
				{
					foreach ( UltraGridRow row in childBand.Rows )
						row.ExpandAll( );
				}
			}
		}

		internal bool AllAncestorsExpanded
		{
			get
			{
				for ( UltraGridRow row = this.ParentRow; null != row; row = row.ParentRow )
				{
					if ( !row.Expanded )
						return false;
				}
				return true;
			}
		}

		internal bool AreAllAncestorsCurrentRows
		{
			get
			{
				// Each ancestor must be the current row of its band's binding manager.
				for ( UltraGridRow row = this.ParentRow; null != row; row = row.ParentRow )
				{
					if ( row.IsGroupByRow )
						continue;

					UltraGridRow current = row.Band.GetCurrentRow( false, true );
					if ( current != row )
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Returns or sets whether the row is hidden.
		/// </summary>
		public virtual bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if ( this.hidden != value )
				{
					this.hidden = value;

					if ( null != this.parentCollection )
						this.parentCollection.NotifyRowScrollCountChanged( this );

					this.NotifyPropChange( PropertyIds.Hidden );
				}
			}
		}

		internal bool HiddenInternal
		{
			get { return this.hidden; }
		}

		/// <summary>
		/// Returns true when the row is hidden, filtered out, or its band is hidden.
		/// </summary>
		public virtual bool HiddenResolved
		{
			get
			{
				if ( this.hidden || null == this.band || this.band.HiddenResolved )
					return true;

				return this.IsFilteredOut && !this.IsFilterRow && this.band.RowFilterActionResolved == RowFilterAction.HideFilteredOutRows;
			}
		}

		/// <summary>
		/// Returns true when the row does not meet the column filters of its collection.
		/// </summary>
		public bool IsFilteredOut
		{
			get
			{
				if ( null == this.parentCollection || !this.IsDataRow )
					return false;

				ColumnFiltersCollection filters = this.parentCollection.ActiveColumnFilters;
				return null != filters && !filters.DoesRowPassFilters( this, null );
			}
		}

		internal bool HasFilters
		{
			get
			{
				ColumnFiltersCollection filters = null != this.parentCollection ? this.parentCollection.ActiveColumnFilters : null;
				return null != filters && filters.IsAnyColumnFilterActive;
			}
		}

		internal bool IsStillValid
		{
			get
			{
				return !this.Disposed && null != this.band && !this.band.Disposed
					&& ( null == this.parentCollection || this.parentCollection.Contains( this ) || this.IsSpecialRow );
			}
		}

		#endregion // Expanded, Hidden

		#region Row kinds

		internal bool IsDataRow
		{
			get { return !this.IsGroupByRow && !this.IsSpecialRow; }
		}

		internal bool IsSpecialRow
		{
			get { return this is UltraGridSpecialRowBase; }
		}

		/// <summary>
		/// Returns true for the filter row.
		/// </summary>
		public virtual bool IsFilterRow
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true for a summary row.
		/// </summary>
		public bool IsSummaryRow
		{
			get { return this is UltraGridSummaryRow; }
		}

		/// <summary>
		/// Returns true for the empty-message row.
		/// </summary>
		public virtual bool IsEmptyMessageRow
		{
			get { return false; }
		}

		// An empty row filling the space below the band's last row, drawn as the layout's
		// EmptyRowSettings tell.
		internal bool IsEmptyRow
		{
			get { return this is UltraGridEmptyRow; }
		}

		/// <summary>
		/// Returns true when the row is shown as a card.
		/// </summary>
		public virtual bool IsCard
		{
			get { return null != this.band && this.band.CardView; }
		}

		internal bool IsCardStyleCompressed
		{
			get { return this.IsCard && CardStyle.Compressed == this.band.CardSettings.StyleResolved; }
		}

		internal bool IsCardStyleVariableHeight
		{
			get { return this.IsCard && CardStyle.VariableHeight == this.band.CardSettings.StyleResolved; }
		}

		internal bool IsCardCompressed
		{
			get { return this.IsCardStyleCompressed && this.cardCompressed; }
			set
			{
				if ( this.cardCompressed != value )
					this.ToggleCardCompressedState( false );
			}
		}

		internal void ToggleCardCompressedState( bool invalidate )
		{
			this.cardCompressed = !this.cardCompressed;
			this.cachedCardHeight = -1;

			if ( null != this.parentCollection )
				this.parentCollection.BumpRowHeightVersion( );

			if ( invalidate && null != this.Layout )
				this.Layout.DirtyGridElement( true );
		}

		internal bool IsAlternate
		{
			get
			{
				int index = this.VisibleIndex;
				return index >= 0 && 1 == index % 2;
			}
		}

		internal bool IsFixedTop
		{
			get { return this.FixedResolved && FixedRowStyle.Top == this.FixedResolvedLocation; }
		}

		internal bool IsFixedBottom
		{
			get { return this.FixedResolved && FixedRowStyle.Bottom == this.FixedResolvedLocation; }
		}

		/// <summary>
		/// Returns true when the row is fixed at the top or bottom of its collection.
		/// </summary>
		public bool FixedResolved
		{
			get { return null != this.parentCollection && this.parentCollection.HasFixedRowsBeenAllocated && this.parentCollection.FixedRows.Contains( this ); }
		}

		internal virtual FixedRowStyle FixedResolvedLocation
		{
			get { return null != this.band ? this.band.FixedRowStyleResolved : FixedRowStyle.Top; }
		}

		internal FixedRowIndicator FixedRowIndicatorResolved
		{
			get { return null != this.band && this.IsDataRow ? this.band.FixedRowIndicatorResolved : FixedRowIndicator.None; }
		}

		internal bool ShouldApplyFixedAppearance( )
		{
			return this.FixedResolved;
		}

		internal bool IsFixedHeight
		{
			get { return null != this.band && RowSizing.Fixed == this.band.RowSizingResolved; }
		}

		internal bool UseRowLayoutResolved
		{
			get { return null != this.band && this.band.UseRowLayoutResolved; }
		}

		internal bool IsPotentiallyVisibleOnScreen
		{
			get { return !this.HiddenResolved && this.AllAncestorsExpanded; }
		}

		#endregion // Row kinds

		#region Hierarchy

		/// <summary>
		/// Returns the child bands of the row.
		/// </summary>
		public ChildBandsCollection ChildBands
		{
			get
			{
				if ( null == this.childBands && null != this.band )
				{
					// A group-by row has one child band: its own band, whose rows are the rows of the group.
					if ( this.IsGroupByRow )
					{
						this.childBands = new ChildBandsCollection( this );
						this.childBands.InternalAdd( new UltraGridChildBand( this.childBands, this.band ) );
					}
					else if ( this.band.GetChildBandCount( false ) > 0 )
						this.childBands = new ChildBandsCollection( this );
				}

				return this.childBands;
			}
		}

		internal virtual bool HasChildRowsInternal( IncludeRowTypes includeRowTypes )
		{
			ChildBandsCollection childBands = this.ChildBands;
			return null != childBands && childBands.HasChildRowsInternal( includeRowTypes );
		}

		internal UltraGridRow GetChild( ChildRow child, UltraGridBand band, IncludeRowTypes includeRowTypes )
		{
			return this.GetChild( child, band, true, includeRowTypes );
		}

		internal UltraGridRow GetChild( ChildRow child, IncludeRowTypes includeRowTypes )
		{
			return this.GetChild( child, null, true, includeRowTypes );
		}

		/// <summary>
		/// Returns true when the row has a visible child row.
		/// </summary>
		public bool HasChild( )
		{
			return this.HasChild( null, true, IncludeRowTypes.DataRowsOnly );
		}

		/// <summary>
		/// Returns true when the row has a child row; hidden child rows count when excludeHidden is false.
		/// </summary>
		public bool HasChild( bool excludeHidden )
		{
			return this.HasChild( null, excludeHidden, IncludeRowTypes.DataRowsOnly );
		}

		internal bool HasChild( bool excludeHidden, IncludeRowTypes includeRowTypes )
		{
			return this.HasChild( null, excludeHidden, includeRowTypes );
		}

		internal bool HasChild( UltraGridBand band, bool excludeHidden, IncludeRowTypes includeRowTypes )
		{
			return null != this.GetChild( ChildRow.First, band, excludeHidden, includeRowTypes );
		}

		/// <summary>
		/// Returns the first or last child row.
		/// </summary>
		public UltraGridRow GetChild( ChildRow child )
		{
			return this.GetChild( child, null, true, IncludeRowTypes.DataRowsOnly );
		}

		/// <summary>
		/// Returns the first or last child row of the band.
		/// </summary>
		public UltraGridRow GetChild( ChildRow child, UltraGridBand band )
		{
			return this.GetChild( child, band, true, IncludeRowTypes.DataRowsOnly );
		}

		internal virtual UltraGridRow GetChild( ChildRow child, UltraGridBand band, bool excludeHidden, IncludeRowTypes includeRowTypes )
		{
			ChildBandsCollection childBands = this.ChildBands;
			if ( null == childBands )
				return null;

			int count = childBands.Count;
			for ( int n = 0; n < count; n++ )
			{
				UltraGridChildBand childBand = childBands[ChildRow.First == child ? n : count - 1 - n];

				if ( null != band && childBand.Band != band )
					continue;

				if ( excludeHidden && childBand.Band.HiddenResolved )
					continue;

				RowsCollection rows = childBand.Rows;
				UltraGridRow row = excludeHidden
					? ( ChildRow.First == child ? rows.GetFirstVisibleRow( includeRowTypes ) : rows.GetLastVisibleRow( includeRowTypes ) )
					: ( rows.Count > 0 ? rows[ChildRow.First == child ? 0 : rows.Count - 1] : null );

				if ( null != row )
					return row;
			}

			return null;
		}

		/// <summary>
		/// Returns the first, last, next or previous sibling row.
		/// </summary>
		public UltraGridRow GetSibling( SiblingRow sibling )
		{
			return this.GetSibling( sibling, false, false, IncludeRowTypes.DataRowsOnly );
		}

		/// <summary>
		/// Returns the sibling row, looking into sibling bands when spanBands is true.
		/// </summary>
		public UltraGridRow GetSibling( SiblingRow sibling, bool spanBands )
		{
			return this.GetSibling( sibling, spanBands, false, IncludeRowTypes.DataRowsOnly );
		}

		internal UltraGridRow GetSibling( SiblingRow sibling, bool spanBands, bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			RowsCollection rows = this.parentCollection;
			if ( null == rows )
				return null;

			UltraGridRow row = null;
			switch ( sibling )
			{
				case SiblingRow.Last:
					row = rows.GetLastVisibleRow( includeRowTypes );
					break;
				case SiblingRow.Next:
					row = rows.GetNextVisibleRow( this, includeRowTypes );
					break;
				case SiblingRow.Previous:
					row = rows.GetPrevVisibleRow( this, includeRowTypes );
					break;
			}

			if ( this == row )
				row = null;

			// Past the end of this band's rows, the first or last row of a sibling band follows.
			if ( null == row && spanBands && null != this.ParentChildBand && ( SiblingRow.Next == sibling || SiblingRow.Previous == sibling ) )
			{
				ChildBandsCollection siblingBands = this.ParentRow.ChildBands;
				int index = siblingBands.IndexOf( this.ParentChildBand );
				int step = SiblingRow.Next == sibling ? 1 : -1;
				for ( int i = index + step; null == row && i >= 0 && i < siblingBands.Count; i += step )
				{
					UltraGridChildBand cb = siblingBands[i];
					if ( cb.Band.HiddenResolved || ( excludeCardBands && cb.Band.CardView ) )
						continue;

					row = SiblingRow.Next == sibling ? cb.Rows.GetFirstVisibleRow( includeRowTypes ) : cb.Rows.GetLastVisibleRow( includeRowTypes );
				}
			}

			return row;
		}

		/// <summary>
		/// Returns true when the row has a next sibling row.
		/// </summary>
		public bool HasNextSibling( bool spanBands )
		{
			return this.HasNextSibling( spanBands, false, IncludeRowTypes.DataRowsOnly );
		}

		internal bool HasNextSibling( bool spanBands, IncludeRowTypes includeRowTypes )
		{
			return this.HasNextSibling( spanBands, false, includeRowTypes );
		}

		internal bool HasNextSibling( bool spanBands, bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			return null != this.GetSibling( SiblingRow.Next, spanBands, excludeCardBands, includeRowTypes );
		}

		/// <summary>
		/// Returns true when the row has a previous sibling row.
		/// </summary>
		public bool HasPrevSibling( bool spanBands )
		{
			return this.HasPrevSibling( spanBands, false, IncludeRowTypes.DataRowsOnly );
		}

		internal bool HasPrevSibling( bool spanBands, IncludeRowTypes includeRowTypes )
		{
			return this.HasPrevSibling( spanBands, false, includeRowTypes );
		}

		internal bool HasPrevSibling( bool spanBands, bool excludeCardBands, IncludeRowTypes includeRowTypes )
		{
			return null != this.GetSibling( SiblingRow.Previous, spanBands, excludeCardBands, includeRowTypes );
		}

		internal UltraGridRow GetAncestorRow( UltraGridBand band )
		{
			for ( UltraGridRow row = this; null != row; row = row.ParentRow )
			{
				if ( row.Band == band && !row.IsGroupByRow )
					return row;
			}
			return null;
		}

		internal bool IsDescendantOf( UltraGridRow ancestor )
		{
			for ( UltraGridRow row = this.ParentRow; null != row; row = row.ParentRow )
			{
				if ( row == ancestor )
					return true;
			}
			return false;
		}

		internal bool IsDescendantOf( RowsCollection rows )
		{
			for ( RowsCollection r = this.parentCollection; null != r; r = null != r.ParentRow ? r.ParentRow.ParentCollection : null )
			{
				if ( r == rows )
					return true;
			}
			return false;
		}

		#endregion // Hierarchy

		#region Heights and spacing

		/// <summary>
		/// Returns or sets the height of the row.
		/// </summary>
		public int Height
		{
			get { return this.HeightIncludingPadding; }
			set { this.SetHeight( value ); }
		}

		internal int CardHeight
		{
			get
			{
				if ( null == this.band )
					return 0;

				// A compressed card shows its caption only.
				if ( this.IsCardCompressed )
					return this.band.CardHeightCompressed;

				if ( this.cachedCardHeight < 0 )
					this.cachedCardHeight = this.band.CardHeight;

				return this.cachedCardHeight;
			}
		}

		/// <summary>
		/// Returns or sets the space before the row; -1 uses the band's setting.
		/// </summary>
		public int RowSpacingBefore
		{
			get { return this.rowSpacingBefore; }
			set { this.rowSpacingBefore = value; }
		}

		/// <summary>
		/// Returns or sets the space after the row; -1 uses the band's setting.
		/// </summary>
		public int RowSpacingAfter
		{
			get { return this.rowSpacingAfter; }
			set { this.rowSpacingAfter = value; }
		}

		internal virtual int RowSpacingBeforeResolvedBase
		{
			get
			{
				if ( this.rowSpacingBefore >= 0 || null == this.band )
					return Math.Max( 0, this.rowSpacingBefore );

				return this.IsTemplateAddRow ? this.band.TemplateAddRowSpacingBeforeDefault : this.band.RowSpacingBeforeDefault;
			}
		}

		internal virtual int RowSpacingAfterResolvedBase
		{
			get
			{
				if ( this.rowSpacingAfter >= 0 || null == this.band )
					return Math.Max( 0, this.rowSpacingAfter );

				return this.IsTemplateAddRow ? this.band.TemplateAddRowSpacingAfterDefault : this.band.RowSpacingAfterDefault;
			}
		}

		internal int RowSpacingBeforeResolved
		{
			get { return this.RowSpacingBeforeResolvedBase + ( this.HasSpecialRowSeparatorBefore ? this.band.SpecialRowSeparatorHeightResolved : 0 ); }
		}

		internal int RowSpacingAfterResolved
		{
			get { return this.RowSpacingAfterResolvedBase + ( this.HasSpecialRowSeparatorAfter ? this.band.SpecialRowSeparatorHeightResolved : 0 ); }
		}

		// The template add-row is parted from the data rows by a separator when the band asks for one:
		// after it on top, before it at the bottom.
		internal virtual bool HasSpecialRowSeparatorBefore
		{
			get { return this.HasTemplateAddRowSeparator( TemplateAddRowLocation.Bottom ); }
		}

		internal virtual bool HasSpecialRowSeparatorAfter
		{
			get { return this.HasTemplateAddRowSeparator( TemplateAddRowLocation.Top ); }
		}

		private bool HasTemplateAddRowSeparator( TemplateAddRowLocation location )
		{
			RowsCollection rows = this.parentCollection;
			if ( null == rows || null == this.band || !( this.IsTemplateAddRow || rows.IsFixedAddRow( this ) ) )
				return false;

			return location == rows.TemplateRowLocationDefault
				&& 0 != ( SpecialRowSeparator.TemplateAddRow & this.band.GetSpecialRowSeparatorResolved( this ) );
		}

		internal virtual int RowSelectorExtentResolved
		{
			get { return null != this.band ? this.band.RowSelectorExtent : 0; }
		}

		internal int PreRowAreaExtentResolved
		{
			get { return null != this.band ? this.band.PreRowAreaExtent : 0; }
		}

		#endregion // Heights and spacing

		#region Appearances

		/// <summary>
		/// Returns or sets the appearance of the row.
		/// </summary>
		public Appearance Appearance
		{
			get { return this.GetAppearance( ref this.appearance ); }
			set { this.SetAppearance( ref this.appearance, value ); }
		}

		/// <summary>
		/// Returns or sets the appearance of the row's cells.
		/// </summary>
		public Appearance CellAppearance
		{
			get { return this.GetAppearance( ref this.cellAppearance ); }
			set { this.SetAppearance( ref this.cellAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the appearance of the row selector.
		/// </summary>
		public Appearance RowSelectorAppearance
		{
			get { return this.GetAppearance( ref this.rowSelectorAppearance ); }
			set { this.SetAppearance( ref this.rowSelectorAppearance, value ); }
		}

		/// <summary>
		/// Returns or sets the appearance of the row's preview area.
		/// </summary>
		public Appearance PreviewAppearance
		{
			get { return this.GetAppearance( ref this.previewAppearance ); }
			set { this.SetAppearance( ref this.previewAppearance, value ); }
		}

		private Appearance GetAppearance( ref Appearance field )
		{
			if ( null == field )
			{
				field = new Appearance( );
				field.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			return field;
		}

		private void SetAppearance( ref Appearance field, Appearance value )
		{
			if ( field == value )
				return;

			if ( null != field )
				field.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			field = value;

			if ( null != field )
				field.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InvalidateItemAllRegions( false, false );
		}

		/// <summary>
		/// Returns true when the row's appearance was allocated.
		/// </summary>
		public bool HasAppearance
		{
			get { return null != this.appearance; }
		}

		/// <summary>
		/// Returns true when the row's cell appearance was allocated.
		/// </summary>
		public bool HasCellAppearance
		{
			get { return null != this.cellAppearance; }
		}

		/// <summary>
		/// Returns true when the row selector appearance was allocated.
		/// </summary>
		public bool HasRowSelectorAppearance
		{
			get { return null != this.rowSelectorAppearance; }
		}

		/// <summary>
		/// Returns true when the preview appearance was allocated.
		/// </summary>
		public bool HasPreviewAppearance
		{
			get { return null != this.previewAppearance; }
		}

		/// <summary>
		/// True when the band or layout override sets a hot-tracking appearance of rows.
		/// </summary>
		internal bool HasRowHotTrackingAppearances
		{
			get
			{
				if ( null == this.band || null == this.Layout )
					return false;

				AppStyling.ResolutionOrderInfo order;
				AppStyling.UIRole role = StyleUtils.GetRole( this.band, StyleUtils.Role.Row, out order );
				return this.band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackRowAppearance, role, order, AppStyling.RoleState.HotTracked )
					|| this.band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackRowCellAppearance, role, order, AppStyling.RoleState.HotTracked );
			}
		}

		/// <summary>
		/// The row selector follows the hot-tracking of its row.
		/// </summary>
		internal bool HasRowSelectorHotTrackingAppearances
		{
			get { return this.HasRowHotTrackingAppearances; }
		}

		/// <summary>
		/// True when the band or layout override sets a hot-tracking appearance of cells.
		/// </summary>
		internal bool HasCellHotTrackingAppearances( UltraGridColumn column )
		{
			if ( null == column || null == this.band || null == this.Layout )
				return false;

			AppStyling.ResolutionOrderInfo order;
			AppStyling.UIRole role = StyleUtils.GetRole( this.band, StyleUtils.Role.Cell, out order );
			return this.band.HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex.HotTrackCellAppearance, role, order, AppStyling.RoleState.HotTracked );
		}

		/// <summary>
		/// Resolves the row selector's appearance: first the row's and the overrides' appearances, or,
		/// when roleAppearances is true, the appearance of the row selector's style role.
		/// </summary>
		internal void ResolveRowSelectorAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool roleAppearances, bool hotTracking )
		{
			if ( null == this.band || null == this.Layout )
				return;

			AppStyling.RoleState state = hotTracking ? AppStyling.RoleState.HotTracked : AppStyling.RoleState.Normal;

			if ( !roleAppearances )
			{
				if ( null != this.rowSelectorAppearance )
					this.rowSelectorAppearance.MergeData( ref appData, ref requestedProps );

				this.band.MergeBLOverrideAppearances( ref appData, ref requestedProps, UltraGridOverride.OverrideAppearanceIndex.RowSelector, StyleUtils.Role.RowSelector, state );
				return;
			}

			AppStyling.UIRole role = StyleUtils.GetRole( this.band, StyleUtils.Role.RowSelector );
			if ( null != role )
				role.ResolveAppearance( ref appData, ref requestedProps, state );
		}

		/// <summary>
		/// Returns or sets the border style of the row; resolved from the band.
		/// </summary>
		internal virtual UIElementBorderStyle BorderStyleResolved
		{
			get { return null != this.band ? this.band.BorderStyleRowResolved : UIElementBorderStyle.Solid; }
		}

		/// <summary>
		/// Returns the border style of the row's cells.
		/// </summary>
		public virtual UIElementBorderStyle BorderStyleCellResolved
		{
			get { return null != this.band ? this.band.BorderStyleCellResolved : UIElementBorderStyle.Solid; }
		}

		#endregion // Appearances

		#region Text: Description, ToolTipText, CardCaption, RowScrollTip

		/// <summary>
		/// Returns or sets the text shown in the row's preview area.
		/// </summary>
		public virtual string Description
		{
			get { return this.description; }
			set
			{
				if ( this.description != value )
				{
					this.description = value;
					this.NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// Returns or sets the tool tip shown over the row.
		/// </summary>
		public string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = value; }
		}

		/// <summary>
		/// Returns the caption of the row's card: the text of the band's first shown column, or the row's number.
		/// </summary>
		public string CardCaption
		{
			get
			{
				if ( null != this.band && this.SupportsCells )
				{
					foreach ( UltraGridColumn column in this.band.Columns )
					{
						if ( !column.HiddenResolved )
							return this.GetCellText( column );
					}
				}

				return this.RowSelectorNumer.ToString( );
			}
		}

		internal string RowScrollTip
		{
			get
			{
				UltraGridColumn column = null != this.band ? this.band.ScrollTipCol : null;
				return null != column ? this.GetCellText( column ) : null;
			}
		}

		#endregion // Text

		#region Editors and cells

		internal virtual GridEmbeddableEditorOwnerInfoBase GetEditorOwnerInfo( UltraGridColumn column )
		{
			return column.EditorOwnerInfo;
		}

		/// <summary>
		/// Returns the editor used by the row's cell in the column.
		/// </summary>
		public virtual EmbeddableEditorBase GetEditorResolved( UltraGridColumn column )
		{
			return column.GetEditor( this );
		}

		/// <summary>
		/// Returns the value list used by the row's cell in the column.
		/// </summary>
		public virtual IValueList GetValueListResolved( UltraGridColumn column )
		{
			return column.ValueList;
		}

		internal virtual bool IsCellHidden( UltraGridColumn column )
		{
			return null == column || column.HiddenResolved;
		}

		internal void GetCellRect( UltraGridColumn column, ref Rectangle rect, ref AppearanceData appData )
		{
			// The rect gets the cell's size and the appearance the cell's resolved appearance.
			rect.Size = this.GetCellSizeResolved( column );

			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.ResolveCellAppearance( column, ref appData, ref flags, false, false );
		}

		internal virtual void AdjustUIElementRect( ref Rectangle elemRect )
		{
		}

		internal void AdjustCellUIElementRect( UIElement containerElem, UltraGridColumn column, ref Rectangle rect )
		{
			// Cells of a row spread over levels take the height of their level.
			if ( null != this.band && this.band.LevelCount > 1 && !this.UseRowLayoutResolved )
			{
				int level = column.LevelResolved;
				rect.Y = containerElem.RectInsideBorders.Y + this.GetLevelOffset( level, true );
				rect.Height = this.GetLevelHeight( level );
			}
		}

		internal virtual Infragistics.Win.Layout.LayoutManagerBase LayoutManager
		{
			get
			{
				if ( null == this.band || !this.band.UseRowLayoutResolved )
					return null;

				return RowSizing.Sychronized != this.band.RowSizingResolved && null != this.rowAutoSizeLayoutManagerHolder
					? this.rowAutoSizeLayoutManagerHolder.RowLayoutManager
					: this.band.RowLayoutManager;
			}
		}

		#endregion // Editors and cells

		#region UI elements

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool previewArea, bool hotTrackingRow )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, previewArea, hotTrackingRow, false );
		}

		internal void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps, bool previewArea = false )
		{
			this.ResolveAppearance( ref appData, ref requestedProps, previewArea, false, false );
		}

		internal UltraGridRow GetNextVisibleRelative( bool spanBands, bool skipThisRow )
		{
			return this.GetNextVisibleRelative( spanBands, skipThisRow, true );
		}

		internal void InvalidateItemAllRegions( )
		{
			this.InvalidateItemAllRegions( false );
		}

		/// <summary>
		/// Redraws the row's elements in every scroll region, positioning their children again when recalcRects is true.
		/// </summary>
		internal void InvalidateItemAllRegions( bool recalcRects )
		{
			if ( !this.IsPotentiallyVisibleOnScreen || null == this.Layout )
				return;

			RowScrollRegionsCollection rsrs = this.Layout.RowScrollRegions;
			ColScrollRegionsCollection csrs = this.Layout.ColScrollRegions;

			for ( int i = 0; i < csrs.Count; i++ )
			{
				for ( int j = 0; j < rsrs.Count; j++ )
					this.InvalidateElem( this.GetUIElement( rsrs[j], csrs[i], false ), recalcRects );
			}
		}

		// In card view, inside a scroll region intersection, the rows are drawn by one card area
		// element of their collection instead of row elements; the four methods below agree on that.
		private bool UsesCardAreaElement( UIElement parent )
		{
			return this.IsCard && parent is RowColRegionIntersectionUIElement;
		}

		/// <summary>
		/// Returns the row's element in the given scroll regions, or null when the row is not on
		/// screen there.
		/// </summary>
		public override UIElement GetUIElement( RowScrollRegion rsr, ColScrollRegion csr, bool verifyElements )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout || null == layout.GetUIElement( verifyElements ) )
				return null;

			if ( null == csr )
				csr = layout.GetActiveColScrollRegion( false );

			UIElement intersection = null != csr ? csr.GetUIElement( rsr ) : null;
			if ( null == intersection )
				return null;

			foreach ( UIElement elem in intersection.ChildElements )
			{
				if ( this.HasSameContext( intersection, elem ) )
					return elem;
			}

			return null;
		}

		internal virtual UIElement CreateRowUIElement( UIElement parent )
		{
			if ( this.UsesCardAreaElement( parent ) )
				return new CardAreaUIElement( parent );

			return new RowUIElement( parent, this );
		}

		internal virtual void InitializeUIElement( UIElement elem )
		{
			RowUIElement rowElem = elem as RowUIElement;
			if ( null != rowElem )
			{
				rowElem.InitializeRow( this );
				return;
			}

			CardAreaUIElement cardAreaElem = elem as CardAreaUIElement;
			if ( null != cardAreaElem )
				cardAreaElem.InitializeRow( this );
		}

		internal virtual bool IsUIElementCompatible( UIElement parent, UIElement elem )
		{
			if ( this.UsesCardAreaElement( parent ) )
				return elem is CardAreaUIElement;

			return elem is RowUIElement;
		}

		internal virtual bool HasSameContext( UIElement parent, UIElement elem )
		{
			if ( this.UsesCardAreaElement( parent ) )
			{
				CardAreaUIElement cardAreaElem = elem as CardAreaUIElement;
				return null != cardAreaElem && this.ParentCollection == cardAreaElem.Rows;
			}

			RowUIElement rowElem = elem as RowUIElement;
			return null != rowElem && this == rowElem.Row;
		}

		internal void InvalidateElem( UIElement elem, bool recalcRects )
		{
			if ( null == elem )
				return;

			if ( recalcRects )
				elem.DirtyChildElements( );

			elem.Invalidate( );
		}

		internal virtual string RowPromptResolved
		{
			get { return null; }
		}

		#endregion // UI elements

		#region Data errors

		internal IDataErrorInfo GetDataErrorInfo( )
		{
			return this.DataErrorInfoResolved;
		}

		internal bool HasDataError( )
		{
			return this.HasDataError( null );
		}

		internal bool HasDataError( UltraGridColumn column )
		{
			if ( null == this.band || SupportDataErrorInfo.None == this.band.SupportsDataErrorInfoResolved )
				return false;

			string error = null == column ? this.DataErrorInfoResolved.RowError : this.DataErrorInfoResolved.GetColumnError( column );
			return !string.IsNullOrEmpty( error );
		}

		internal string GetDataError( UltraGridColumn column )
		{
			return null == column ? this.DataErrorInfoResolved.RowError : this.DataErrorInfoResolved.GetColumnError( column );
		}

		internal Image GetDataErrorImage( UltraGridColumn column, out AppearanceData appData )
		{
			appData = new AppearanceData( );

			if ( null == this.band || !this.HasDataError( column ) )
				return null;

			// The image of the data error appearance of the cell or row, or the system's error icon.
			ResolveAppearanceContext context = new ResolveAppearanceContext( null != column ? typeof( UltraGridCell ) : typeof( UltraGridRow ), AppearancePropFlags.Image );
			this.band.MergeBLOverrideAppearances( ref appData, ref context,
				null != column ? UltraGridOverride.OverrideAppearanceIndex.DataErrorCellAppearance : UltraGridOverride.OverrideAppearanceIndex.DataErrorRowAppearance,
				AppStyling.RoleState.DataError );

			Image image = appData.GetImage( null != this.Layout && null != this.Layout.Grid ? this.Layout.Grid.ImageList : null );
			if ( null == image )
			{
				if ( null == defaultDataErrorImage )
					defaultDataErrorImage = SystemIcons.Error.ToBitmap( );
				image = defaultDataErrorImage;
			}
			return image;
		}

		#endregion // Data errors

		#region Row edit template

		internal UltraGridRowEditTemplate RowEditTemplateResolved
		{
			get { return null != this.band && this.IsDataRow ? this.band.RowEditTemplate : null; }
		}

		internal bool ShowEditTemplate( bool activateRow, TemplateDisplaySource source )
		{
			UltraGridRowEditTemplate template = this.RowEditTemplateResolved;
			if ( null == template )
				return false;

			if ( activateRow && !this.IsActiveRow )
			{
				this.Activated = true;
				if ( !this.IsActiveRow )
					return false;
			}

			return template.Show( this );
		}

		#endregion // Row edit template

		#endregion // Row core
	}
	#endregion // UltraGridRow Class
}
