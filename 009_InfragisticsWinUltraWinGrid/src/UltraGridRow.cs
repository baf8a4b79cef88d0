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

            context.Role = StyleUtils.GetRole( layout, previewArea ? StyleUtils.Role.PreviewRow : StyleUtils.Role.Row, out context.ResolutionOrder );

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

						if ( null != cell && cell.HasActiveAppearance && context.IsActiveRow )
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
	}
	#endregion // UltraGridRow Class
}
