/*
 * Reacts to property changes on a band's sub-objects and computes the band's header heights, row
 * sizing and minimum row height. When the override, columns, groups, header, card settings, column
 * filters, summaries or row layouts report a change, OnSubObjectPropChanged clears cached font
 * heights, bumps version counters and dirties the grid element so the next layout pass recomputes;
 * it then re-raises the change under the band's own property id. The header-height methods build
 * their results from those cached font heights, which are refilled on demand. GetTotalHeaderHeight
 * combines the band, column and group header heights with a separator and a grid-imposed minimum,
 * and stores the result per band in the view style when caching is on. ResizeRow fires the before
 * and after resize events and, under synchronized sizing, gives every visible row of the band the
 * same height.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents a band in a Grid.
	/// </summary>
	public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, System.Runtime.Serialization.ISerializable, Infragistics.Win.Layout.ILayoutGroup
	{
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub-object of this object has changed
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			#region Code
			// The whole point of this method is to notify the layout of changes.
			if (this.layout == null)
				return;

			// When this bands prop changes, the cached total header height on the layout must be cleared.
				this.layout.BumpGrandVerifyVersion();

			// The source's identity selects at most one branch below. A change from a source that
			// matches none of them still gets the grand-verify bump above, but nothing is
			// re-raised.
			if (propChange.Source == this.overrideObj)
			{
				#region If Source is overrideObj

				// A PropId that is not a PropertyIds skips the switch, but the override change is
				// still passed to the layout and re-raised below.
				if (propChange.PropId is PropertyIds)
				{
					PropertyIds propId = (PropertyIds)propChange.PropId;

					switch (propId)
					{
						// Header appearance feeds the cached column header, group header and card
						// label font heights. Clearing these flags makes
						// CacheColumnHeaderFontHeight, GetGroupHeaderHeight and
						// CardLabelHeightDefault resolve the fonts again on their next call.
						case PropertyIds.HeaderAppearance:
						case PropertyIds.GroupByColumnHeaderAppearance:

							// The font height of the frozen header simply caches the height of
							// the font not the whole header with padding which is what needs to
							// be cached to get it to resize properly here
							this.isColHdrFontHeightCached = false;
							this.isGroupHdrFontHeightCached = false;
							this.isCardLabelFontHeightCached = false;
							this.isColumnCardFontCacheDirty = true;
							break;

						// Caption appearances reset only the card caption font cache and leave the
						// header caches alone.
						case PropertyIds.CardCaptionAppearance:
						case PropertyIds.ActiveCardCaptionAppearance:
						case PropertyIds.SelectedCardCaptionAppearance:
							this.isCardCaptionFontHeightCached = false;
							break;
						// Padding and spacing clear only the cached minimum row height flag.
						case PropertyIds.CellPadding:
						case PropertyIds.CellSpacing:
							this.isMinRowHeightCached = false;
							break;

						// Alignment moves the header checkbox, so the style caches, row layout
						// info and the top-or-bottom checkbox flag are all dirtied.
						// GetColumnHeaderHeight reads that flag to add the checkbox height.
						case PropertyIds.HeaderCheckBoxAlignment:
							// We need to dirty the style caches.
							StyleUtils.DirtyCachedPropertyVals(this);
							this.DirtyRowLayoutCachedInfo();
							this.DirtyCachedContainsCheckboxOnTopOrBottom();
							break;

						// Visibility changes whether a checkbox is shown, but unlike alignment it
						// leaves the style caches as they are.
						case PropertyIds.HeaderCheckBoxVisibility:
							this.DirtyRowLayoutCachedInfo();
							this.DirtyCachedContainsCheckboxOnTopOrBottom();
							break;
					} 
				}                

				// Runs for every override change, including those whose PropId is not a
				// PropertyIds.
				this.layout.OnOverrideChanged(propChange, this);

				// Re-raises the change under this band's Override id and passes the original
				// change along with it.
				this.NotifyPropChange(PropertyIds.Override, propChange);

				#endregion // If Source is overrideObj
			}
			else if (propChange.Source == this.columns)
			{
				#region - Columns

				#region Columns Added

				// A PropId that is not a PropertyIds only dirties the grid element, in the else
				// branch below.
				if (propChange.PropId is PropertyIds)
				{
					// If a column was added or unbounded columns were cleared just set
					// the initialized property to false

					PropertyIds propId = (PropertyIds)propChange.PropId;

					switch (propId)
					{
						// Structural changes to the column collection itself: a column added or
						// removed, or unbound columns cleared.
						case PropertyIds.Add:
						case PropertyIds.Remove:
						case PropertyIds.ClearUnbound:

							// While the layout is initializing all sub-items, the per-row column
							// refresh and the grid dirtying are skipped. The synchronized column
							// lists are still flagged, so they are rebuilt once initialization
							// ends.
							if (this.layout.InitializingAllSubItems == false)
							{
								this.OnColumnsChanged();
							}

							// We need to dirty the synchronized column lists even when the band is not initialized so
							// they get recreated later when the columns have finished initializing.
							this.layout.SynchronizedColListsDirty = true;

							// Do not dirty this unless the layout has been initialized.
							if (this.layout.InitializingAllSubItems == false)
							{
								this.layout.DirtyGridElement(false);

								// The column scroll regions can be null at this point, so they are
								// checked before their metrics are dirtied.
								if (this.layout.GetColScrollRegions(false) != null)
									this.layout.GetColScrollRegions(false).DirtyMetrics();
							}

							if (this.layout != null)
								this.layout.BumpCellChildElementsCacheVersion();

							this.DirtyRowLayoutCachedInfo();
							this.BumpFixedHeadersVerifyVersion();

							this.DirtyCachedContainsCheckboxOnTopOrBottom();
							break;
						// Any other change from the column collection is sorted by the property
						// that triggered it on a column. The three flags collect work that is done
						// once after the switch.
						default:
							{
								bool dirtyUIElement = false;
								bool dirtyCellAreaVersion = false;
								bool verifyGrandGeometry = false;

								if (propChange.Trigger != null &&
									propChange.Trigger.PropId is PropertyIds)
								{
									PropertyIds triggeringId = (PropertyIds)propChange.Trigger.PropId;

									switch (triggeringId)
									{
										// These column properties change column positions or
										// extents. The column lists and scroll metrics are
										// dirtied, cached heights are cleared, and the row height,
										// cell element and fixed header versions are bumped.
										case PropertyIds.Width:
										case PropertyIds.VisiblePosition:
										case PropertyIds.Group:
										case PropertyIds.HiddenWhenGroupBy:
										case PropertyIds.Hidden:
										case PropertyIds.Fixed:
										case PropertyIds.FixOnRight:
										case PropertyIds.Level:
										case PropertyIds.ColSpan:
										case PropertyIds.Columns:
										case PropertyIds.IsGroupByColumn:
											if (null != this.layout)
											{
												this.layout.SynchronizedColListsDirty = true;
												this.layout.GetColScrollRegions(false).DirtyMetrics();
											}
											this.ClearCachedHeightValues();
											this.BumpMajorRowHeightVersion();

											if (this.layout != null)
												this.layout.BumpCellChildElementsCacheVersion();

											this.DirtyRowLayoutCachedInfo();
											// True is passed only when the change came from Fixed.
											this.BumpFixedHeadersVerifyVersion(PropertyIds.Fixed == triggeringId);
											this.DirtyTabOrderedColumns();

											// Hiding or showing a column can change whether any
											// visible header checkbox sits on top or bottom, so
											// that flag is dirtied too.
											if (triggeringId == PropertyIds.Hidden || triggeringId == PropertyIds.HiddenWhenGroupBy)
												this.DirtyCachedContainsCheckboxOnTopOrBottom();
											break;
										// Editor-related settings change the cell's child elements
										// and the header checkbox state. Setting dirtyUIElement
										// makes the DirtyGridElement call after the switch pass
										// true.
										case PropertyIds.Style:
										case PropertyIds.ButtonDisplayStyle:
										case PropertyIds.ValueList:
										
											this.Layout.BumpCellChildElementsCacheVersion();
											dirtyUIElement = true;
											this.ClearCachedHeightValues();

											BumpHeaderCheckBoxSynchronizationVersion();

											this.DirtyCachedContainsCheckboxOnTopOrBottom();
											break;
										// The grid element is dirtied here with an extra argument.
										// The case does nothing when Layout is null.
										case PropertyIds.CellDisplayStyle:
											{
												if (null == this.Layout)
													break;
												this.Layout.BumpCellChildElementsCacheVersion();
												this.Layout.DirtyGridElement(false, true);
											}
											break;
										// Changing whether filtering is allowed dirties the
										// disallow-filtering version on all columns and asks for
										// the grand geometry to be verified again.
										case PropertyIds.AllowRowFiltering:
											DirtyAllColumnsDisallowFilteringVersion();
											verifyGrandGeometry = true;
											break;
										
										case PropertyIds.CellMultiLine:
											{
												if (null != this.layout)
													this.layout.BumpCellChildElementsCacheVersion();
												verifyGrandGeometry = true;
											}
											break;

										// These properties affect only the verified geometry, so
										// the grand-verify flag is all they set.
										case PropertyIds.Case:
										case PropertyIds.UseEditorMaskSettings:
										case PropertyIds.ShowInkButton:
										case PropertyIds.CharacterCasing:
										case PropertyIds.ActiveAppearancesEnabled:
										case PropertyIds.SelectedAppearancesEnabled:
											verifyGrandGeometry = true;
											break;

										// Merged-cell settings only bump the merged-cell version.
										// The shared code after the switch still dirties the grid
										// element with false.
										case PropertyIds.MergedCellAppearance:
										case PropertyIds.MergedCellStyle:
										case PropertyIds.MergedCellEvaluationType:
										case PropertyIds.MergedCellContentArea:
										case PropertyIds.MergedCellEvaluator:
											BumpMergedCellVersion();
											break;
										// All four filter operator settings make the layout verify
										// this band's filter editors again. Only
										// FilterOperandStyle also dirties the disallow-filtering
										// version.
										case PropertyIds.FilterOperandStyle:
										case PropertyIds.FilterOperatorLocation:
										case PropertyIds.FilterOperatorDefaultValue:
										case PropertyIds.FilterOperatorDropDownItems:

											if (PropertyIds.FilterOperandStyle == triggeringId)
												DirtyAllColumnsDisallowFilteringVersion();

											// Clear Editor and EditorControl collections for Extended editor
											// support for grid filters.
											if(this.Layout != null)
												this.Layout.BumpVerifyEditorVersionNumber(this);
											break;
										// The group-by mode changes how rows are grouped, so the
										// group-by hierarchy version is bumped and the grid
										// element is dirtied with true.
										case PropertyIds.GroupByMode:
											BumpGroupByHierarchyVersion();
											if (this.Layout != null)
												this.Layout.DirtyGridElement(true);
											break;

										// The sort and group-by versions are bumped only if the
										// band has sorted columns; otherwise nothing changes.
										case PropertyIds.SortComparisonType:
											
											if (HasSortedColumns)
											{
												this.SortedColumns.BumpSortVersion();
												dirtyUIElement = true;

												this.BumpGroupByHierarchyVersion();
											}
											
											break;
										// A new editor can change the header checkbox, so its
										// synchronization version and the top-or-bottom flag are
										// refreshed.
										case PropertyIds.Editor:
											this.BumpHeaderCheckBoxSynchronizationVersion();

											this.DirtyCachedContainsCheckboxOnTopOrBottom();
											break;
										// Header changes arrive one level deeper, with the
										// header's own property in Trigger.Trigger. If that level
										// is missing, Band is used, which matches no case. For
										// example, renaming a column caption arrives as Columns,
										// then Header, then Caption, and in card view this clears
										// the draw cache.
										case PropertyIds.Header:
											{
												PropertyIds triggerTrigger = propChange.Trigger.Trigger != null && propChange.Trigger.Trigger.PropId is PropertyIds
													? (PropertyIds)propChange.Trigger.Trigger.PropId
													: PropertyIds.Band;

												switch (triggerTrigger)
												{
													case PropertyIds.Caption:
														if (this.CardView)
															this.ClearDrawCache();
														break;
													case PropertyIds.HeaderCheckBoxAlignment:
													case PropertyIds.HeaderCheckBoxVisibility:
														this.DirtyCachedContainsCheckboxOnTopOrBottom();
														break;
												}
												break;
											}
									}
								}

								// Every change on this default path dirties the grid element.
								// dirtyUIElement decides the argument that is passed.
								if (null != this.layout)
								{
									this.layout.DirtyGridElement(dirtyUIElement);

									if (verifyGrandGeometry)
										this.layout.BumpGrandVerifyVersion();

									if (dirtyCellAreaVersion)
										this.layout.BumpCellChildElementsCacheVersion();
								}
								break;
							}
					}                    
				}
				else
					this.layout.DirtyGridElement(false);

				#endregion // Columns Added

				// Every column change, whatever its kind, is re-raised under the Columns id.
				this.NotifyPropChange(PropertyIds.Columns, propChange);

				#endregion // - Columns
			}
			else if (propChange.Source == this.groups)
			{
				#region - Groups

				#region Groups Added

				// Any group change clears cached heights and dirties the column lists, the grid
				// element and the scroll metrics before its kind is checked.
				this.ClearCachedHeightValues();
				this.layout.SynchronizedColListsDirty = true;
				this.layout.DirtyGridElement(false);

				if (this.layout.GetColScrollRegions(false) != null)
					this.layout.GetColScrollRegions(false).DirtyMetrics();

				// Unlike the other branches, this one unboxes PropId without a type test. Only
				// Add, Remove and Group then dirty the row layout info.
				PropertyIds propId = (PropertyIds)propChange.PropId;

				switch (propId)
				{
					case PropertyIds.Add:
					case PropertyIds.Remove:
					case PropertyIds.Group:

						this.DirtyRowLayoutCachedInfo();
						break;
				}

				// Group changes can move fixed headers and the tab order, so both are refreshed
				// around the re-raised notification.
				this.BumpFixedHeadersVerifyVersion();

				this.NotifyPropChange(PropertyIds.Groups, propChange);

				this.DirtyTabOrderedColumns();

				#endregion // Groups Added

				#endregion // - Groups
			}
			else if (propChange.Source == this.header)
			{
				#region - Header

				#region Set Header

				// If the header caption of the band has a non-horizontal text orientation,
				// the cached caption height has to be recalculated.
				//
				if (propChange.PropId is PropertyIds
					&& (PropertyIds)propChange.PropId == PropertyIds.Caption
					&& this.header.TextOrientationResolved != null
					&& !this.header.TextOrientationResolved.Equals(TextOrientationInfo.Horizontal))
				{
					// A caption rendered in a non-horizontal orientation has a height that depends
					// on its text, so the cached caption height is cleared and the grid element is
					// dirtied with true.
					layout.ClearCachedCaptionHeight();
					layout.DirtyGridElement(true);					
				}
				else
				{
					// A PropId that is not a PropertyIds maps to Band, which matches no case
					// below.
					PropertyIds triggerTrigger = propChange.PropId is PropertyIds
						? (PropertyIds)propChange.PropId
						: PropertyIds.Band;


					switch (triggerTrigger)
					{
						case PropertyIds.HeaderCheckBoxAlignment:
						case PropertyIds.HeaderCheckBoxVisibility:
							this.DirtyCachedContainsCheckboxOnTopOrBottom();
							break;
					}

							// Every other header change dirties the grid element with false.
							this.layout.DirtyGridElement(false);
				}

				this.NotifyPropChange(PropertyIds.Header, propChange);

				#endregion // Set Header

				#endregion // - Header
			}
			else if (propChange.Source == this.cardSettings)
			{
				#region - CardSettings

				// Card settings affect card metrics. Row layout info is dirtied only in card view,
				// while the layout's cached property values are always cleared.
				this.layout.DirtyGridElement(false);
				if (this.layout.GetColScrollRegions(false) != null)
					this.layout.GetColScrollRegions(false).DirtyMetrics();

				// This should only be done for card-view.
				if (this.CardView)
					this.DirtyRowLayoutCachedInfo();

				// We need to clear metric cache for card height etc...
				StyleUtils.DirtyCachedPropertyVals(this.layout);

				this.NotifyPropChange(PropertyIds.CardSettings, propChange);

				#endregion // - CardSettings
			}
			else if (this.columnFilters != null && propChange.Source == this.columnFilters)
			{
				#region - ColumnFilters

				// Only when filters apply to all rows in the band does a filter change recount the
				// scrollable rows, dirty the visible rows and recalculate the geometry. In any
				// other mode the change is only re-raised.
				if (RowFilterMode.AllRowsInBand == this.RowFilterModeResolved)
				{
					BumpRowFiltersVersion();
					this.Layout.BumpScrollableRowCountVersion();

					// Dirty all rows. 
					// 
					this.Layout.RowScrollRegions.DirtyAllVisibleRows();

					// Re-calculate the grid geometry.
					// 
					this.Layout.DirtyGridElement();
				}

				// Re-raised without passing along the original change.
				this.NotifyPropChange(PropertyIds.ColumnFilters);

				#endregion // - ColumnFilters
			}
			else if (null != this.summaries && propChange.Source == this.summaries)
			{
				#region - Summaries

				// Dirty all rows so summary footers are resynchronized with existing groups.
				// 
				this.Layout.RowScrollRegions.DirtyAllVisibleRows();

				// Re-calculate the grid geometry.
				// 
				this.Layout.DirtyGridElement();

				// Summaries can change the footer layout, so row layout info is dirtied in
				// addition to the rows and the grid.
				this.DirtyRowLayoutCachedInfo();

				this.NotifyPropChange(PropertyIds.Summaries);

				#endregion // - Summaries
			}
			else if ( null != this.rowLayouts && propChange.Source == this.RowLayouts )
			{
				// Row layout changes are only re-raised, under the Band id, with no cache work
				// here.
				this.NotifyPropChange( PropertyIds.Band, propChange );
			}
			#endregion Code
		}

		#endregion // OnSubObjectPropChanged

		/// <summary>
		/// Marks the ordered and tab-ordered column lists dirty. For a layout that is not the
		/// display, print or export layout, or while the grid is running InitializeLayout, it only
		/// flags the root rows to re-initialize and returns. Otherwise it checks the sorted columns
		/// again and tells each root row that its columns changed.
		/// </summary>
		private void OnColumnsChanged( )
		{
			#region Code
			this.orderedColumnsDirty = true;
			this.DirtyTabOrderedColumns();

			// Deferred case: a layout that is not displayed, printed or exported, or any layout
			// during InitializeLayout. Rows are not touched now.
			if ( ( !this.Layout.IsDisplayLayout
				&& !this.Layout.IsPrintLayout
				&& !this.Layout.IsExportLayout )
				|| this.Layout.Grid.InInitializeLayout )
			{
				// The flag is set only if the rows collection already exists, so none is allocated
				// just to set it.
				if ( this.Layout.IsRowsCollectionAllocated )
					this.Layout.Rows.fireInitializeRowsOnAllRow = true;	// Force initializing the AddNew rows too

				return;
			}

			// Sorted columns are checked again before the rows refresh, so they are current when
			// the rows use them.
			if ( sortedColumns != null )
				sortedColumns.VerifyColumns( );

			// Initialize the rows of this band
			foreach ( UltraGridRow row in this.Layout.Rows.NonNullItems )
				row.OnColumnsChanged( );
			#endregion Code
		}

		#region ActualColDisplayLevels

		/// <summary>
		/// The number of stacked column header levels. It is 1 when groups are not displayed or the
		/// row layout style is GroupLayout, and levelCount otherwise. With three levels and groups
		/// displayed, a column header height is multiplied by 3.
		/// </summary>
		internal int ActualColDisplayLevels
		{
			get
			{
				if ( !this.GroupsDisplayed || this.RowLayoutStyle == RowLayoutStyle.GroupLayout )
					return 1;

				return this.levelCount;
			}
		}

		#endregion // ActualColDisplayLevels

		#region GetTotalHeaderHeight

		/// <summary>
		/// Counts overlapped borders in the column header part of the height.
		/// </summary>
		internal int GetTotalHeaderHeight( )
		{
			return this.GetTotalHeaderHeight( true );
		}

		// The column header height is expensive to calculate, so the value is cached per band in the view style.
		internal int GetTotalHeaderHeight( bool includeOverlappedBorders )
		{
			// When the view style enables fixed header caching, the first computed value is stored
			// under this band and returned on later calls. The key is the band alone, so the
			// cached value is returned whatever includeOverlappedBorders is.
			ViewStyleBase viewStyle = ( this.layout != null ) ? this.layout.ViewStyleImpl : null;

			if ( viewStyle != null && viewStyle.FixedHeaderHeightCachingEnabled )
			{
				int cachedValue;
				bool foundValue = viewStyle.TotalHeaderHeightCache.TryGetValue( this, out cachedValue );

				if ( foundValue )
					return cachedValue;
			}

			// The total starts from the band header. Column, group and separator heights are added
			// to it, and the grid minimum is applied last.
			int hdrHeight = this.Header.GetBandHeaderHeight( ); 

			// Without row layout, the stacked column header height is added. With row layout, the
			// preferred header layout height is added instead, but only when column or group
			// headers sit in a separate area.
			if ( this.UseRowLayoutResolved == false )
				hdrHeight += this.GetColumnHeaderHeight( includeOverlappedBorders );
			else
			{
				if ( this.ColHeadersVisibleInSeparateAreaResolved || this.GroupHeadersVisibleInSeparateAreaResolved )
				{
					Size layoutSize = this.PreferredHeaderLayoutSize;

					if (layoutSize.Height != 0)
						hdrHeight += layoutSize.Height;

					// We need to account for the column label height when looking at this setting.
					else if ( this.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.SeparateWithColumnLabels ||
							this.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.ColumnLabelsOnly )
					{
						// Fallback used when the layout size is zero but the row selector header
						// shares space with the column labels. One header line plus borders plus 4
						// is added: a 13-pixel font with 1-pixel borders gives 13 + 2 + 4 = 19.
						hdrHeight += this.GetColumnHeaderHeightHelper(1);

						// add in the border to ensure its tall enough
						hdrHeight += 4;
					}
				}
			}

			// The group header height is not added in row layout mode.
			if ( !this.CardView )
			{
				// Group header height is added only outside card view and only when no row layout
				// style is used.
				switch ( this.RowLayoutStyle )
				{
					case RowLayoutStyle.None:
						hdrHeight += this.GroupHeaderHeight; 
						break;
					case RowLayoutStyle.ColumnLayout:
					case RowLayoutStyle.GroupLayout:
						break;
				}
			}

			// The separator after the headers is added only when some header height exists, so a
			// band with no headers stays at 0.
			if (hdrHeight > 0 && this.HasSpecialRowSeparatorAfterHeaders)
				hdrHeight += this.SpecialRowSeparatorHeightResolved;

			// Ask the grid for the minimum header height of this band.
			//
			UltraGridBase grid = null != this.layout ? this.layout.Grid :  null;
			if ( null != grid )
			{
				// The grid's minimum can raise the height but never lower it. A computed 20 with a
				// minimum of 30 gives 30, and a null minimum leaves 20.
				int? val = grid.GetMinimumBandHeadersHeight( this );
				if ( null != val )
					hdrHeight = Math.Max( hdrHeight, val.Value );
			}

			// Now that we are done calculating the value, cache it in the view style
			if ( viewStyle != null && viewStyle.FixedHeaderHeightCachingEnabled )
				viewStyle.TotalHeaderHeightCache[ this ] = hdrHeight;

			return hdrHeight;
		}

		#endregion GetTotalHeaderHeight

		#region HasSpecialRowSeparatorAfterHeaders

		/// <summary>
		/// Tests the Headers bit of the resolved separator flags.
		/// </summary>
		internal bool HasSpecialRowSeparatorAfterHeaders
		{
			get
			{
				return 0 != ( SpecialRowSeparator.Headers & this.GetSpecialRowSeparatorResolved( null ) );
			}
		}

		#endregion // HasSpecialRowSeparatorAfterHeaders

		#region GroupHeaderHeight

		/// <summary>
		/// Honors the band's group header visibility setting.
		/// </summary>
		internal int GroupHeaderHeight
		{
			get
			{
				return this.GetGroupHeaderHeight( false );
			}
		}

		/// <summary>
		/// Returns 0 when there is no visible group list, when the list is empty, or when group
		/// headers are hidden and ignoreHidden is false. The &amp;&amp; binds before the ||, so an
		/// empty list returns 0 even if ignoreHidden is true.
		/// </summary>
		internal int GetGroupHeaderHeight( bool ignoreHidden )
		{
			List<UltraGridGroup> visibleGroups = this.GetVisibleGroupsList( );

			if ( null == visibleGroups )
				return 0;

			if ( !ignoreHidden && !this.groupHeadersVisible || visibleGroups.Count == 0 )
				return 0;

			// The cached font height is the larger of the band-level group header font and the
			// tallest font among the groups' own headers.
			if ( !this.isGroupHdrFontHeightCached )
			{
				int maxGroupsFontHeight = 0;

				if ( null != this.groups )
					maxGroupsFontHeight = this.groups.MaxHeaderFontHeight;

				int bandFontHeight = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.Header, StyleUtils.Role.GroupHeader, AppStyling.RoleState.Normal );
				this.cachedGroupHdrFontHeight = Math.Max( bandFontHeight, maxGroupsFontHeight );
				this.isGroupHdrFontHeightCached = true;
			}

			// The base height is font height times header lines. A rotated or wrapped caption can
			// only raise it.
			int groupHdrHeight = this.cachedGroupHdrFontHeight * this.GroupHeaderLines;

			bool containsAFixedGroup = false;

			// Hidden groups and groups with hidden headers neither raise the height nor count as
			// fixed.
			foreach ( UltraGridGroup group in visibleGroups )
			{
				if ( group.HiddenResolved || group.Header.Hidden )
					continue;

				// A visible fixed-header button on any group triggers the touch-mode adjustment at
				// the end.
				if ( FixedHeaderIndicator.Button == group.Header.FixedHeaderIndicatorResolved && this.UseFixedHeaders )
					containsAFixedGroup = true;

				Infragistics.Win.TextOrientationInfo groupTextOrientation = group.Header.TextOrientationResolved;

				bool hasSpecialOrientation = groupTextOrientation != null && 
					!groupTextOrientation.Equals( Infragistics.Win.TextOrientationInfo.Horizontal );

				bool wrapHeaderText = this.WrapHeaderTextResolved;
				bool specialOrientation = hasSpecialOrientation == true ||
					wrapHeaderText == true;

				if ( specialOrientation )
				{
					AppearanceData groupAppData = new AppearanceData( );
					group.Header.ResolveAppearance( ref groupAppData, AppearancePropFlags.AllButImage );

					// Use the version that passes the textOrientation in, since it must have been different than Horizontal
					// to get into this block.
					if ( hasSpecialOrientation )
					{
						// A rotated caption is measured with its resolved appearance and
						// orientation, and its height competes with the base.
						Size groupSize = this.layout.CalculateFontSize( ref groupAppData, group.Header.Caption, -1, groupTextOrientation );

						groupHdrHeight = Math.Max( groupHdrHeight, groupSize.Height );
					}
					else if ( wrapHeaderText )
					{
						// Use the CardLabelSize - it calculates the wrapped height of the caption.
						int groupSizeHeight = group.CardLabelSize.Height;

						groupHdrHeight = Math.Max( groupHdrHeight, groupSizeHeight );
					}
				} 
			}

			// Adds the top and bottom borders plus 4 pixels of padding. A 13-pixel font on 2 lines
			// with 1-pixel borders gives 26 + 2 + 4 = 32.
			groupHdrHeight += 2 * this.HeaderBorderThickness;

			groupHdrHeight += 4;
			if ( containsAFixedGroup )
				groupHdrHeight = this.layout.AdjustForTouchMode(groupHdrHeight, false, 0);

			return groupHdrHeight;
		}

		#endregion // GroupHeaderHeight

		#region LowestLevelOverride

		/// <summary>
		/// Returns the band's own override first, then the layout's override if it has one, and
		/// otherwise null.
		/// </summary>
		internal UltraGridOverride LowestLevelOverride
		{
			get
			{
				if ( this.overrideObj != null )
					return this.overrideObj;
				else if ( this.layout.HasOverride )
					return this.layout.Override;

				return null;
			}
		}

		#endregion // LowestLevelOverride

		#region GetColumnHeaderHeight

		/// <summary>
		/// Gets the column header height.
		/// </summary>
		/// <returns></returns>
		public int GetColumnHeaderHeight( ) 
		{ 
			return this.GetColumnHeaderHeight( true );
		}

		#endregion // GetColumnHeaderHeight

		#region GetColumnHeaderHeightIgnoreHidden

		/// <summary>
		/// With ignoreHidden true, the height is computed even when column headers are not in a
		/// separate area.
		/// </summary>
		internal int GetColumnHeaderHeightIgnoreHidden( )
		{
			return this.GetColumnHeaderHeight( true, false, true );
		}
		#endregion GetColumnHeaderHeightIgnoreHidden

		#region CardLabelHeightDefault

		/// <summary>
		/// Returns 0 outside card view. Otherwise it returns the column header font height, cached
		/// until a header appearance change clears the flag.
		/// </summary>
		internal int CardLabelHeightDefault
		{
			get
			{
				if ( !this.CardView )
					return 0;

				if ( !this.isCardLabelFontHeightCached )
				{
					int cardLabelFontHeight = 0;

					cardLabelFontHeight = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.Header, StyleUtils.Role.ColumnHeader, AppStyling.RoleState.Normal );

					this.cachedCardLabelFontHeight = cardLabelFontHeight;
					this.isCardLabelFontHeightCached = true;
				}

				return this.cachedCardLabelFontHeight;
			}
		}

		#endregion // CardLabelHeightDefault

		#region GetColumnHeaderHeight

		/// <summary>
		/// Gets the column header height.
		/// </summary>
		/// <param name="includeOverlappedBorders">When true, merged borders are counted against overall height</param>
		/// <returns>The column header height.</returns>
		internal int GetColumnHeaderHeight( bool includeOverlappedBorders )
		{
			// Returns the full stacked height, with hidden headers giving 0.
			return this.GetColumnHeaderHeight( includeOverlappedBorders, false, false );
		}

		#endregion GetColumnHeaderHeight

		#region GetColumnHeaderHeight

		/// <summary>
		/// When singleHeaderHeight is true, it returns one level's height before the row layout
		/// substitution and the level multiply. ignoreHidden skips the check for headers being in a
		/// separate area.
		/// </summary>
		internal int GetColumnHeaderHeight( bool includeOverlappedBorders, bool singleHeaderHeight, bool ignoreHidden )
		{
			if ( !ignoreHidden && !singleHeaderHeight &&  !this.ColHeadersVisibleInSeparateAreaResolved )
				return 0;

			// The cached font height must be filled before the non-wrap path reads
			// cachedColHdrFontHeight.
			this.CacheColumnHeaderFontHeight();

			int maxColumnHeight = 0;

			// With wrapping, the tallest visible column's card label height is used, which holds
			// the wrapped caption height. This path adds no border thickness of its own.
			if ( this.WrapHeaderTextResolved )
			{
				foreach ( UltraGridColumn col in this.Columns )
				{	
					if ( !col.Hidden && !col.Header.HiddenResolved )
                    {
					// Just ask the column for its visible header/card label height.
					//
						maxColumnHeight = Math.Max( maxColumnHeight, col.CardLabelSize.Height );
					}
				}

				// If the row selector header shares the column label area, at least one bordered
				// header line is kept.
				if (this.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.SeparateWithColumnLabels ||
					this.RowSelectorHeaderStyleResolved == RowSelectorHeaderStyle.ColumnLabelsOnly )
					maxColumnHeight = Math.Max(maxColumnHeight, this.GetColumnHeaderHeightHelper(1));
			}
			else
			{
				// Without wrapping, the base is font height times the column header line count.
				// Only captions with a non-horizontal orientation can raise it.
				maxColumnHeight = cachedColHdrFontHeight*colHeaderLines;

				foreach ( UltraGridColumn column in this.Columns )
				{
					TextOrientationInfo textOrientation = column.Header.TextOrientationResolved;

					if ( !column.Header.HiddenResolved &&
						null != textOrientation &&
						!textOrientation.Equals( TextOrientationInfo.Horizontal ) &&
						false == column.Hidden)
					{
						AppearanceData appData = new AppearanceData( );
						column.Header.ResolveAppearance( ref appData, AppearancePropFlags.AllButImage );

						Size colHdrAppSize = this.layout.CalculateFontSize( ref appData, column.Header.Caption, -1, textOrientation );

						int colHdrHeight = colHdrAppSize.Height;

						maxColumnHeight = Math.Max( maxColumnHeight, colHdrHeight );
					}
				}

				maxColumnHeight += 2*this.HeaderBorderThickness;
			}

			// A visible header checkbox above or below the caption adds the height of its
			// unchecked glyph.
			if ( this.ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom )
			{
				Size checkboxSize = this.GetHeaderCheckBoxSize(GlyphType.CheckOff, this.Layout.UIElementInternal);
				maxColumnHeight += checkboxSize.Height;
			}

			// Padding and the touch-mode adjustment apply on both paths, before singleHeaderHeight
			// returns.
			maxColumnHeight += 4;

			maxColumnHeight = this.AdjustForTouchMode(maxColumnHeight, false, 0);
			Size headerLayoutSize;

			if (singleHeaderHeight)
				return maxColumnHeight;

			// In row layout the preferred header layout height replaces the computed value
			// entirely, and the border flag has no effect.
			if ( this.UseRowLayoutResolved )
			{
				headerLayoutSize = this.PreferredHeaderLayoutSize;
				return headerLayoutSize.Height;
			}

			// Multiply the height by the number of levels that should be displayed, not the number of levels total.
			// All levels in the hierarchy might not be displayed (due to header placement options).
			maxColumnHeight *= this.ActualColDisplayLevels;	

			// After the multiply by the displayed level count, shared row borders drop one pixel
			// when overlapped borders are excluded. For example, 21 per level over 2 levels gives
			// 42, and 41 with the border removed.
			if ( !includeOverlappedBorders && this.ShareRowBorders )
				maxColumnHeight--;

			return maxColumnHeight;
		}

		/// <summary>
		/// One header line block of the given count with borders, without padding, checkbox or
		/// touch adjustment.
		/// </summary>
		private int GetColumnHeaderHeightHelper(int colHeaderLines)
		{
			this.CacheColumnHeaderFontHeight();

			int maxColumnHeight = cachedColHdrFontHeight*colHeaderLines;
			maxColumnHeight += 2*this.HeaderBorderThickness;

			return maxColumnHeight;
		}

		/// <summary>
		/// Fills the column header font cache with the larger of the band-level header font and the
		/// tallest column header font. It does nothing while the cache is valid.
		/// </summary>
		private void CacheColumnHeaderFontHeight()
		{
			if ( this.isColHdrFontHeightCached == false )
			{
				int maxColumn = 0;
				if ( null != this.columns )
					maxColumn = this.columns.MaxHeaderFontHeight;

				int colHdrFontHeight = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.Header, StyleUtils.Role.ColumnHeader, AppStyling.RoleState.Normal );

				this.cachedColHdrFontHeight = Math.Max( colHdrFontHeight, maxColumn );
				this.isColHdrFontHeightCached = true;
			}
		}

		#endregion GetColumnHeaderHeight

		#region IsDescendantOfBand

		/// <summary>
		/// Walks up the parent chain recursively. Passing null returns true for a band without a
		/// parent, because both sides are null at the first test.
		/// </summary>
		internal bool IsDescendantOfBand( UltraGridBand ancestorBand )
		{
			if ( ancestorBand == this.parentBand )
				return true;

			if ( null == this.parentBand )
				return false;

			return this.parentBand.IsDescendantOfBand( ancestorBand );
		}

		#endregion // IsDescendantOfBand

		#region IsTrivialDescendantOf

		/// <summary>
		/// A band counts as its own trivial descendant.
		/// </summary>
		internal bool IsTrivialDescendantOf( UltraGridBand band )
		{
			return this == band || this.IsDescendantOfBand( band );
		}

		#endregion // IsTrivialDescendantOf

		#region AdjustOrigin

		/// <summary>
		/// Shifts the band's origin by the given signed amount.
		/// </summary>
		internal void AdjustOrigin( int adjustment )
		{
			this.origin += adjustment;
		}

		#endregion // AdjustOrigin

		#region ShareRowBorders

		/// <summary>
		/// True when the layout allows this band's resolved row border style to merge adjacent
		/// borders.
		/// </summary>
		internal bool ShareRowBorders
		{
			get
			{
				return this.Layout.CanMergeAdjacentBorders( this.BorderStyleRowResolved );
			}
		}

		#endregion // ShareRowBorders

		#region GroupsDisplayed

		/// <summary>
		/// Groups are shown only when the collection exists, is not empty and the style is not
		/// ColumnLayout.
		/// </summary>
		internal bool GroupsDisplayed
		{
			get
			{
				return null != this.groups
					&& this.RowLayoutStyle != RowLayoutStyle.ColumnLayout
					&& this.groups.Count > 0;
			}
		}

		#endregion GroupsDisplayed

		#region HasSiblingBands

		/// <summary>
		/// False outside multi-band display and for a band without a parent. Otherwise it looks for
		/// another visible band with the same parent. Index 0 of the sorted bands is not examined.
		/// </summary>
		internal bool HasSiblingBands
		{
			get
			{
				if ( !this.layout.ViewStyleImpl.IsMultiBandDisplay ||
					null == this.parentBand )
					return false;

				for ( int i = 1; i < this.layout.SortedBands.Count; i++ )
				{
					UltraGridBand otherBand = this.layout.SortedBands[i];
					if ( otherBand != this && !otherBand.HiddenResolved && otherBand.ParentBand == this.parentBand )
						return true;
				}

				return false;
			}
		}

		#endregion // HasSiblingBands

		#region MinHeightRequiredByColumns

		/// <summary>
		/// Returns 0 when the columns collection is not allocated.
		/// </summary>
		internal int MinHeightRequiredByColumns
		{
			get
			{
				if ( null != this.columns )
					return this.columns.MinHeightRequiredByColumns;

				return 0;
			}
		}

		#endregion // MinHeightRequiredByColumns

		#region ResizeRow

		/// <summary>
		/// Changes the row's height. If row sizing is set to Synchronized then other rows are also resized.
		/// </summary>
		/// <param name="row">The row to resize.</param>
		/// <param name="newHeight">The new height of the row.</param>
		/// <param name="fireEvents">True if events should be fired during this operation.</param>
		internal void ResizeRow( UltraGridRow row, int newHeight, bool fireEvents )
		{
			// Events fire only when fireEvents is true and the layout's grid is an UltraGrid.
			UltraGrid grid = this.layout.Grid as UltraGrid;

			if ( fireEvents && null != grid )
			{
				BeforeRowResizeEventArgs eArgs = new BeforeRowResizeEventArgs( row, newHeight );

				grid.FireEvent( GridEventIds.BeforeRowResize, eArgs );

				// A cancelled BeforeRowResize leaves all heights unchanged and fires no
				// AfterRowResize.
				if ( eArgs.Cancel )
					return;
			}

			// The flag stops a nested call during synchronization from starting another pass. Such
			// a call falls through to the single-row branch.
			if ( !this.isSynchronizingRowHeights && this.RowSizingResolved == RowSizing.Sychronized )
			{
				// The stored synchronized height leaves out the resized row's auto-preview area.
				// For example, 40 with a 15-pixel preview stores 25, and a null row stores 40.
				this.synchronizedRowHeight = newHeight - (row != null ? row.AutoPreviewHeight : 0);
				this.synchronizedRowHeightVersion++;
				this.isSynchronizingRowHeights = true;

				try
				{
					if ( this.Layout.RowScrollRegions != null )
					{
				
						for ( int loop = 0; loop < this.Layout.RowScrollRegions.Count; loop++ )
						{
							RowScrollRegion rsr = this.Layout.RowScrollRegions[ loop ];

							if ( rsr != null )
							{
								// Parent-tier synchronization runs once per scroll region, on the
								// first matching visible row. It walks the ancestors of the row
								// that was passed in, not those of the visible row.
								bool firstTime = true;

								for ( int j = 0; j < rsr.VisibleRows.Count; j++ )
								{
									VisibleRow vr = rsr.VisibleRows[ j ];
					
									if ( vr != null && vr.Row != null && this == vr.Band ) 
									{
										// Every visible row of this band gets the full new height,
										// preview included.
										vr.Row.SetHeight( newHeight );

										if ( firstTime )
										{
											// For each tier above the current tier, synch with
											// same band rows
											UltraGridRow synRow = row;
											while ( synRow != null )
											{
												synRow = synRow.ParentRow;

												if ( synRow != null )
												{
													// Pass the new row height in so the passed in row doesn't take a dirty row height into account
													synRow.SynchSameTierParentRows( newHeight );
												}
											}

											firstTime = false;
										}
									}
								}
							}
						}

						// The version is bumped both before and after the pass, so the value read
						// during the loop differs from the one after it.
						this.synchronizedRowHeightVersion++;
						// The scrollbars can change when the heights were synchronized. The cached extent should be cleared.
						this.Layout.BumpGrandVerifyVersion( );
						this.Layout.RowScrollRegions.DirtyAllVisibleRows( false );
						this.Layout.DirtyGridElement( false );
					}
				}
				catch ( Exception )
				{
				}

				// The empty catch swallows any exception from the loop, so this reset always runs.
				this.isSynchronizingRowHeights = false;
			}
			else
				row.SetHeight( newHeight );

			// AfterRowResize fires on both the synchronized and the single-row paths.
			if ( fireEvents && null != grid )
			{
				grid.FireEvent( GridEventIds.AfterRowResize, new RowEventArgs( row ) );
			}

		}


		#endregion // ResizeRow

		#region OverrideMinRowHeight

		/// <summary>
		/// Returns the MinRowHeight of the first override that explicitly sets it, checking the
		/// band first and then the layout. -1 means neither sets one.
		/// </summary>
		internal int OverrideMinRowHeight
		{
			get
			{
				// Check the lowest level override first
				//
				if ( this.HasOverride && this.overrideObj.ShouldSerializeMinRowHeight() )
					return this.overrideObj.MinRowHeight;
				else if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeMinRowHeight() )
					return this.layout.Override.MinRowHeight;

				return -1;
			}
		}

		#endregion // OverrideMinRowHeight

		#region GetMinRowHeight

		/// <summary>
		/// Goes through the helper, passing true.
		/// </summary>
		internal int GetMinRowHeight( )
		{
			return this.GetMinRowHeightHelper( true );
		}
	
		/// <summary>
		/// Gets the minimum row height based on not taking into account cached values.
		/// </summary>
		private int CalcMinRowHeight( )
		{
			// All font heights stay 0 unless some override exists. The result is the largest of
			// the appearance font heights, the row font (or the layout's default font height when
			// it is 0) and the columns' minimum requirement. For example, a cell font of 15, a
			// default row font of 13 and a column requirement of 18 give 18.
			int rowSelAppFontHeight     = 0;
			int cellSelAppFontHeight    = 0;
			int editCellAppFontHeight   = 0;
			int rowActAppFontHeight     = 0;
			int cellActAppFontHeight    = 0;
			int cellAppFontHeight       = 0;	
			int rowAppFontHeight        = 0;	
			int rowAltAppFontHeight		= 0;
			int cellPaddingHeight       = this.MinHeightRequiredByColumns;
			
			UltraGridOverride lowestOverride = this.LowestLevelOverride;
			
			if ( null != lowestOverride )
			{
				rowSelAppFontHeight     = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.SelectedRow   , false, StyleUtils.Role.Row, AppStyling.RoleState.Selected );
                cellSelAppFontHeight    = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.SelectedCell  , false, StyleUtils.Role.Cell, AppStyling.RoleState.Selected );
                editCellAppFontHeight   = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.EditCell      , false, StyleUtils.Role.Cell, AppStyling.RoleState.EditMode );
                rowActAppFontHeight     = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.ActiveRow    , false, StyleUtils.Role.Row, AppStyling.RoleState.Active );
                cellActAppFontHeight    = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.ActiveCell   , false, StyleUtils.Role.Cell, AppStyling.RoleState.Active );
                cellAppFontHeight       = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.Cell         , false, StyleUtils.Role.Cell, AppStyling.RoleState.Normal );
                rowAppFontHeight        = this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.Row          , false, StyleUtils.Role.Row, AppStyling.RoleState.Normal );
				rowAltAppFontHeight		= this.GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex.RowAlternate , false, StyleUtils.Role.Row, AppStyling.RoleState.AlternateItem);
			}

			// A zero row font height, whether no override exists or it resolves to no font, falls
			// back to the layout's default font height.
			if ( 0 == rowAppFontHeight )	
				rowAppFontHeight = this.layout.DefaultFontHeight;

			int actualHeight = 0;
			actualHeight = Math.Max( actualHeight, rowSelAppFontHeight );			
			actualHeight = Math.Max( actualHeight, cellSelAppFontHeight );
			actualHeight = Math.Max( actualHeight, editCellAppFontHeight );		
			actualHeight = Math.Max( actualHeight, rowActAppFontHeight );				
			actualHeight = Math.Max( actualHeight, cellActAppFontHeight );				
			actualHeight = Math.Max( actualHeight, cellAppFontHeight );				
			actualHeight = Math.Max( actualHeight, rowAppFontHeight );
			actualHeight = Math.Max( actualHeight, rowAltAppFontHeight );
			actualHeight = Math.Max( actualHeight, cellPaddingHeight );
			return actualHeight;
		}
		#endregion // GetMinRowHeight
	}
}
