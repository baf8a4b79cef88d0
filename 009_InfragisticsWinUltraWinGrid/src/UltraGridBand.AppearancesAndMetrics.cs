/*
 * Resolves per-band settings and metrics by checking the band's own override, then the layout's
 * override, then a built-in default, often storing the result through StyleUtils so later reads
 * take a cached fast path. Appearance merging passes a set of unresolved property flags through
 * the application style role, the band and layout overrides and the grid's external appearances,
 * in the order that ResolutionOrderInfo allows. The file also adds or removes the formula
 * references of columns and summaries in the calc network for the bands that IsTrivialDescendantOf
 * selects. Version counters decide when cached filtering and cell appearance data must be
 * recomputed. Touch-mode metric lookups are handed to the layout, with fixed fallbacks when there
 * is no layout.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;



using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.AppStyling;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinGrid.Design;
using Infragistics.Win.CalcEngine;










namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// When an <see cref="UltraGridLayout"/> contains multiple data sources and relationships the grid will display one or more UltraGridBand objects. Each band has a focus on a single data source collection. For example, data bound to an hierarchy band might have a <b>Band Collection</b> containing two <b>Bands</b>: one for the master row collection that compromises the objects or table being represented and one for the relationship that Band Collection represents - in this case UltraGridChildBand. (For detailed information about relationships and their collections please see the <see cref="UltraGridLayout.Bands"/> property). For a basic visual representation of this relationship, please see image under <b>see also</b>.
	/// </summary>
    public partial class UltraGridBand :
		KeyedSubObjectBase,
        ISelectionStrategyProvider,        
		ISerializable,
        ILayoutGroup

	{		
		#region EventIds

		internal static bool binding_debug = false;

		#region DragDrop

        /// <summary>
        /// Each of these is a distinct object instance with no state, so code can tell them apart
        /// only by reference identity.
        /// </summary>
        internal static readonly object SWAP_DROPDOWN_ITEM_FIX_HEADER = new object();
        internal static readonly object SWAP_DROPDOWN_ITEM_UNFIX_HEADER = new object();
        internal static readonly object SWAP_DROPDOWN_ITEM_UNFIX_ALL_HEADERS = new object();

		#endregion DragDrop

		#endregion EventIds

		#region Private Class TraverseRowsCallback
		internal partial class TraverseRowsCallback
			: IRowCallback
		{
			/// <summary>
			/// State the row traversal callback keeps between the rows it visits.
			/// </summary>
			private UltraGridBand		band;
			private UltraGridColumn		column;
			private Hashtable			hashTable;
			
			private bool includeFilteredOutRows;
			private ColumnFiltersCollection columnFilters;

			internal bool hasImagesInTable;
		}
		#endregion Private Class TraverseRowsCallback

		#region Private/Internal Properties

		/// <summary>
		/// On a cache miss the band's override wins if it serializes a thickness, then the layout's
		/// override, else 1. For example, with no band value and a layout value of 3, j is 3. The
		/// getter returns whatever CachePropertyValue hands back rather than j itself, so the
		/// cached value is the one all later reads see.
		/// </summary>
		internal int ActiveCellBorderThicknessResolved
		{
			get
			{
				Object val; 
                if(!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.ActiveCellBorderThickness, out val))
				{
                    int j = 1;

                    if ( this.HasOverride && this.overrideObj.ShouldSerializeActiveCellBorderThickness() )
                        j = (int)this.overrideObj.ActiveCellBorderThickness;
                    else
                    if (this.layout != null &&
                        this.layout.HasOverride &&
                        this.layout.Override.ShouldSerializeActiveCellBorderThickness())
                        j = (int)this.layout.Override.ActiveCellBorderThickness;
                    
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.ActiveCellBorderThickness, j, 1, 1);
				}

				return (int)val;
			}
		}

		/// <summary>
		/// Resolved the same way as the border thickness: cache first, then the band's override
		/// color, then the layout's override color, else DragDropIndicatorSettings.DEFAULT_COLOR,
		/// and the value from CachePropertyValue is returned.
		/// </summary>
		internal System.Drawing.Color DragDropIndicatorBrushColorResolved
		{
			get
			{
				object val;

				if(!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DragDropIndicatorColor, out val))
				{
					Color color = DragDropIndicatorSettings.DEFAULT_COLOR;
					
					if(HasOverride && Override.HasDragDropIndicatorSettings && Override.DragDropIndicatorSettings.ShouldSerializeColor())
					{
						color = Override.DragDropIndicatorSettings.Color;
					}
					else if(this.Layout != null && this.Layout.HasOverride && this.Layout.Override.HasDragDropIndicatorSettings && this.Layout.Override.DragDropIndicatorSettings.ShouldSerializeColor())
					{
						color = this.Layout.Override.DragDropIndicatorSettings.Color;
					}

					val = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DragDropIndicatorColor, color, Color.Empty, Color.Empty);
				}			
	
				return (Color)val;
			}
		}

        // Cached the default drop indicator arrow Images to avoid creating them each time arrows are drawn
        private Image DefaultDropIndicatorArrowImageResolved( Color resolvedColor )
        {
            UltraGrid grid = this.Layout != null ? this.Layout.Grid as UltraGrid : null;
            if ( grid == null )
                return null;

            if ( resolvedColor.IsEmpty )
                return grid.DefaultDropIndicatorDownArrowImage;

            return grid.ColorizableDropIndicatorDownArrowImage;
        }

        /// <summary>
        /// Builds a new settings object on every call. If any of the four images is already cached,
        /// it is rebuilt from the cache. Otherwise the images are resolved from the style and the
        /// overrides and then written into the cache, so the next call takes the fast path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.DragDropIndicatorSettings DragDropIndicatorSettingsResolved
		{
			get
			{
				object imageBottom, imageLeft, imageRight, imageTop;

				imageBottom = imageLeft = imageRight = imageTop = null;
				
				bool hasAnyCachedProperties = false;
				
				// Each line sets the flag once its lookup hits and otherwise keeps the earlier
				// result, so the flag ends up true if any of the four images is cached.
				hasAnyCachedProperties = StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DragDropIndicatorImageBottom, out imageBottom) ? true : hasAnyCachedProperties;
				hasAnyCachedProperties = StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DragDropIndicatorImageLeft, out imageLeft) ? true : hasAnyCachedProperties;
				hasAnyCachedProperties = StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DragDropIndicatorImageRight, out imageRight) ? true : hasAnyCachedProperties;
				hasAnyCachedProperties = StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.DragDropIndicatorImageTop, out imageTop) ? true : hasAnyCachedProperties;
				
				if(hasAnyCachedProperties)
				{
					bool colorize = false;
					UltraGrid grid = this.Layout != null ? this.Layout.Grid as UltraGrid : null;
					if(grid != null )
					{
						// The top image matches the colorizable arrow only when the default arrow
						// was cached for a non-empty color (see the block at the end of this
						// getter), so this rebuilds the ShouldColorizeImage decision from the
						// cache.
						colorize = object.Equals(imageTop, grid.ColorizableDropIndicatorDownArrowImage);
					}
					return new Infragistics.Win.DragDropIndicatorSettings(imageBottom as Image, imageLeft as Image, imageRight as Image, imageTop as Image, this.DragDropIndicatorBrushColorResolved, colorize);
				}

				// Collects the images the application style sets on the layout. They count below
				// only if at least one of them is set, as ShouldSerialize checks.
				DragDropIndicatorSettings settingsLayout = new DragDropIndicatorSettings();
				DragDropIndicatorSettings settingsFinal = null;
				
				settingsLayout.ImageBottom = StyleUtils.GetStylePropertyValue(this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageBottom) as System.Drawing.Image;
				settingsLayout.ImageLeft = StyleUtils.GetStylePropertyValue(this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageLeft) as System.Drawing.Image;
				settingsLayout.ImageRight = StyleUtils.GetStylePropertyValue(this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageRight) as System.Drawing.Image;
				settingsLayout.ImageTop = StyleUtils.GetStylePropertyValue(this.Layout, StyleUtils.CustomProperty.DragDropIndicatorImageTop) as System.Drawing.Image;
					
                // The band's override takes precedence over the layout's, and only when it sets at
                // least one image. It is cloned because the result later has its Color and images
                // reassigned.
                if ( HasOverride && Override.HasDragDropIndicatorSettings && Override.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet )
                    settingsFinal = Override.DragDropIndicatorSettings.Clone();
                else if( this.Layout != null && this.Layout.HasOverride && this.Layout.Override.HasDragDropIndicatorSettings && this.Layout.Override.DragDropIndicatorSettings.IsAnyDropIndicatorImageSet )
                    settingsFinal = this.Layout.Override.DragDropIndicatorSettings.Clone();
                // The resolution order decides whether the style's images or the override's images
                // win. Either argument may be null, and then the other one is used.
                settingsFinal = (DragDropIndicatorSettings)AppStyling.StyleUtilities.CalculateResolvedValue(StyleUtils.GetResolutionOrderEnum(layout), settingsLayout.ShouldSerialize() ? settingsLayout : null, settingsFinal, null, null);

                if ( settingsFinal == null )
				{
					// Nothing resolved, so the result has no images and only the resolved color.
					settingsFinal = new Infragistics.Win.DragDropIndicatorSettings(null, null, null, null, this.DragDropIndicatorBrushColorResolved);
				}
				else
				{
					settingsFinal.Color = this.DragDropIndicatorBrushColorResolved;
				}

				// Each resolved image, including a null one, goes through the cache, so the cache
				// check at the top of the getter hits on the next call.
				settingsFinal.ImageBottom = (System.Drawing.Image)StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DragDropIndicatorImageBottom, null, settingsFinal.ImageBottom);
				settingsFinal.ImageLeft = (System.Drawing.Image)StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DragDropIndicatorImageLeft, null, settingsFinal.ImageLeft);
				settingsFinal.ImageRight = (System.Drawing.Image)StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DragDropIndicatorImageRight, null, settingsFinal.ImageRight);
				settingsFinal.ImageTop = (System.Drawing.Image)StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DragDropIndicatorImageTop, null, settingsFinal.ImageTop);

				// When no direction has an image, a default top arrow is supplied and cached.
				// Which arrow is used depends on the color: the colorizable one for a non-empty
				// color, and colorizing is turned on only in that case.
				if(!settingsFinal.IsAnyDropIndicatorImageSet)
				{
                    // Cached the default Images to avoid creating them each time arrows are drawn
                    settingsFinal.ImageTop = (Image)StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.DragDropIndicatorImageTop, 
                        DefaultDropIndicatorArrowImageResolved( settingsFinal.Color ), null);

                    settingsFinal.ShouldColorizeImage = settingsFinal.Color.IsEmpty ? false : true;
				}

				return settingsFinal;
			}
		}
		#endregion Private/Internal Properties

		#region Private/Internal Methods
		#region AddCalcReferences/RemoveCalcReferences
		/// <summary>
		/// Puts the formula references of this band's columns and summaries, and those of the bands
		/// IsTrivialDescendantOf relates to it, into the grid's calc network.
		/// </summary>
		internal void AddCalcReferences()
		{
			AddCalcReferencesHelper(true);
		}

		/// <summary>
		/// Takes the same references back out of the calc network.
		/// </summary>
		internal void RemoveCalcReferences()
		{
			AddCalcReferencesHelper(false);
		}

		/// <summary>
		/// Does nothing for non-display layouts, while a layout is being applied, without a calc
		/// manager, while the grid is initializing, or while inSet_ListManager is set. Otherwise it
		/// walks every band in the layout and handles those for which IsTrivialDescendantOf(this)
		/// is true. Columns and summaries that have a formula holder get the same add or remove
		/// treatment, and the calc manager's event queue is processed at the end.
		/// </summary>
		private void AddCalcReferencesHelper(bool shouldAdd)
		{
			if ( this.Layout == null || !this.Layout.IsDisplayLayout || this.Layout.IsApplyingLayout )
				return;
            
            UltraGridBase grid = this.Layout.Grid;
            if (grid == null || grid.CalcManager == null || grid.Initializing || grid.inSet_ListManager)
                return;

			// The whole band collection is enumerated and filtered by IsTrivialDescendantOf,
			// rather than only this band's children being walked.
			BandEnumerator enumerator = this.layout.BandsInternal.GetEnumerator( );

			while( enumerator.MoveNext( ) )
			{
				UltraGridBand b = enumerator.Current;

				if ( b.IsTrivialDescendantOf(this) )
				{
					ColumnEnumerator e = b.Columns.GetEnumerator();

					while ( e.MoveNext() )
					{
						UltraGridColumn column = e.Current;


						if ( column.HasFormulaHolder )
						{
							if ( shouldAdd )
							{
								// AddReferenceToCalcNetwork only adds the reference if it was
								// previously valid, so clear the parsed reference first to make
								// sure we get the correct behavior here
								column.CalcReference.ParsedReference = null;
								column.FormulaHolder.AddReferenceToCalcNetwork();
							}
							else
							{
								// first the direct ref of ourself, so we don't need to reparse
								// if it becomes available in the future
								column.FormulaHolder.RemoveReferenceFromCalcNetwork();
                                // The parsed reference is cleared only after the removal, so the
                                // removal still works against the reference as it was.
                                column.CalcReference.ParsedReference = null;
                            }
						}
					}

					// Summaries follow the same add and remove pattern as columns, and those
					// without a formula holder are skipped.
					foreach (SummarySettings summary in b.Summaries)
					{
						if (!summary.HasFormulaHolder)
							continue;

						if (shouldAdd)
						{
                            // AddReferenceToCalcNetwork only adds the reference if it was
                            // previously valid, so clear the parsed reference first to make
                            // sure we get the correct behavior here
                            summary.CalcReference.ParsedReference = null;
                            summary.FormulaHolder.AddReferenceToCalcNetwork();
						}
						else
						{
							// first the direct ref of ourself, so we don't need to reparse
							// if it becomes available in the future
							summary.FormulaHolder.RemoveReferenceFromCalcNetwork();
                            summary.CalcReference.ParsedReference = null;
                        }
					}
				}
			}

            // We may have added some from our peer grids or a linked grid, so we should process
            // the event queue at this point to ensure the formulas get reevaluated right away
            grid.CalcManager.ProcessEventQueue();
		}
		#endregion AddCalcReferences/RemoveCalcReferences

		/// <summary>
		/// A value the band's override serializes wins. Otherwise the layout's resolved value
		/// decides, and only True counts as enabled.
		/// </summary>
		internal bool ActiveAppearancesEnabledResolved
		{
			get
			{
				if(this.HasOverride && this.overrideObj.ShouldSerializeActiveAppearancesEnabled())
					return  this.overrideObj.ActiveAppearancesEnabled == DefaultableBoolean.True;
				return this.layout.ActiveAppearancesEnabledResolved;
			}
		}

		/// <summary>
		/// Same band-then-layout rule as the active appearances flag, applied to selected
		/// appearances.
		/// </summary>
		internal bool SelectedAppearancesEnabledResolved
		{
			get
			{
				if(this.HasOverride && this.overrideObj.ShouldSerializeSelectedAppearancesEnabled())
					return  this.overrideObj.SelectedAppearancesEnabled == DefaultableBoolean.True;
				return this.layout.SelectedAppearancesEnabledResolved;
			}
		}

		/// <summary>
		/// A Default value passes to the layout's override, and a value still Default after that
		/// becomes IEditableObjectOrICancelAddNew, so the result is never Default.
		/// </summary>
		internal AddRowEditNotificationInterface EndEditNotificationInterfacesResolved
		{
			get
			{
				AddRowEditNotificationInterface interfaces = this.HasOverride ? this.overrideObj.AddRowEditNotificationInterface : AddRowEditNotificationInterface.Default;

				if ( interfaces == AddRowEditNotificationInterface.Default &&
					   this.layout.HasOverride )
					interfaces = this.layout.Override.AddRowEditNotificationInterface;

				// if not set used the default value
				if ( interfaces == AddRowEditNotificationInterface.Default )
					interfaces = AddRowEditNotificationInterface.IEditableObjectOrICancelAddNew;

				return interfaces;
				
			}
		}

		
		/// <summary>
		/// A non-Default value on the band's override, and then on the layout's override, is
		/// returned unchanged. Otherwise flags are derived from ColumnAutoSizeModeResolved. For
		/// example, AllRowsInBand gives nRows 0, which yields IncludeCells, IncludeSummaryRows and
		/// IncludeHeader.
		/// </summary>
		internal AutoResizeColumnWidthOptions AutoResizeColumnWidthOptionsResolved
		{
			get
			{
				UltraGridOverride over = this.HasOverride ? this.Override : null;

				AutoResizeColumnWidthOptions options = AutoResizeColumnWidthOptions.Default;

				if ( over != null )
				{
					options = over.AutoResizeColumnWidthOptions;
					if ( options != AutoResizeColumnWidthOptions.Default )
						return options;
				}

				UltraGridLayout layout = this.Layout;

				if ( layout != null )
				{
					UltraGridOverride overBL = layout.HasOverride ? layout.Override : null;
					if ( overBL != null )
					{
						options = overBL.AutoResizeColumnWidthOptions;
						if ( options != AutoResizeColumnWidthOptions.Default )
							return options;
					}
				}

				PerformAutoSizeType autoSizeType = PerformAutoSizeType.VisibleRows;

                // SiblingRowsOnly is treated the same as AllRowsInBand here. Default and any value
                // not listed fall back to VisibleRows.
                switch ( this.ColumnAutoSizeModeResolved )
				{
                    case ColumnAutoSizeMode.Default:
					case ColumnAutoSizeMode.VisibleRows:
						autoSizeType = PerformAutoSizeType.VisibleRows;
						break;
					
                    case ColumnAutoSizeMode.SiblingRowsOnly:
                    case ColumnAutoSizeMode.AllRowsInBand:
						autoSizeType = PerformAutoSizeType.AllRowsInBand;
						break;

                    case ColumnAutoSizeMode.None:
						autoSizeType = PerformAutoSizeType.None;
						break;

					default:
						autoSizeType = PerformAutoSizeType.VisibleRows;
						break;
				}

				return GetAutoResizeColumnWidthOptionsDefault(autoSizeType);
			}
		}

		/// <summary>
		/// nRows is 0 only for AllRowsInBand and -1 otherwise. None turns off cells, which leaves
		/// only IncludeHeader.
		/// </summary>
		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault(PerformAutoSizeType autoSizeType)
		{
			bool includeHeader = true;
			bool includeCells = (autoSizeType != PerformAutoSizeType.None);
			int nRows = (autoSizeType == PerformAutoSizeType.AllRowsInBand) ? 0 : -1;

			return this.GetAutoResizeColumnWidthOptionsDefault(nRows, includeHeader, includeCells);
		}

		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault(int nRows)
		{
			return this.GetAutoResizeColumnWidthOptionsDefault(nRows, true, true);		
		}

		/// <summary>
		/// Builds the flags by OR-ing them onto Default. Summary rows are included only when cells
		/// are included and nRows is 0. For example, nRows -1 with both switches on gives
		/// IncludeCells and IncludeHeader.
		/// </summary>
		internal AutoResizeColumnWidthOptions GetAutoResizeColumnWidthOptionsDefault(
			int nRows, bool includeHeader, bool includeCells)
		{
			AutoResizeColumnWidthOptions options = AutoResizeColumnWidthOptions.Default;

			if ( includeCells )
			{
				options |= AutoResizeColumnWidthOptions.IncludeCells;
				if ( nRows == 0 )
					options |= AutoResizeColumnWidthOptions.IncludeSummaryRows;
			}

			if ( includeHeader )
				options |= AutoResizeColumnWidthOptions.IncludeHeader;

			return options;
		}

		/// <summary>
		/// Asks the grid for an external appearance for five of the indexes. Any other index, and a
		/// false return from the grid, leaves appData and flags unchanged.
		/// </summary>
		private void MergeExternalAppearance(ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index)
		{
			UltraGridLayout layout = this.layout;
			if (layout == null)
				return;

			UltraGridBase grid = this.layout.Grid;
			if (grid == null)
				return;

			AppearanceBase appearance = null;

			bool func = false;

			switch (index)
			{
				case UltraGridOverride.OverrideAppearanceIndex.Cell:
					func = grid.GetExternalOverrideCellAppearance(this, out appearance);
					break;

				case UltraGridOverride.OverrideAppearanceIndex.Header:
					func = grid.GetExternalOverrideHeaderAppearance(this, out appearance);
					break;

				case UltraGridOverride.OverrideAppearanceIndex.Row:
					func = grid.GetExternalOverrideRowAppearance(this, out appearance);
					break;



				case UltraGridOverride.OverrideAppearanceIndex.RowSelector:
					func = grid.GetExternalOverrideRowSelectorAppearance(this, out appearance);
					break;

				case UltraGridOverride.OverrideAppearanceIndex.RowSelectorHeaderAppearance:
					func = grid.GetExternalOverrideRowSelectorHeaderAppearance(this, out appearance);
					break;




				// Edit cell appearances never take an external appearance.
				case UltraGridOverride.OverrideAppearanceIndex.EditCell:
					return;
			}

			if (func)
				appearance.MergeData(ref appData, ref flags);
		}

		#region BL override appearances

		// The band's override comes first, then the layout's override ("BL": band, layout).
		private void MergeBLOverrideAppearance( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index )
		{
			// flags holds the properties still unresolved, so the band's override claims them
			// first and the layout's override is consulted only while some remain.
			if ( this.HasOverride )
				this.overrideObj.MergeAppearance( index, ref appData, ref flags );

			if ( 0 != flags && null != this.layout && this.layout.HasOverride )
				this.layout.Override.MergeAppearance( index, ref appData, ref flags );
		}

		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index )
		{
			this.MergeBLOverrideAppearance( ref appData, ref flags, index );
		}

		/// <summary>
		/// Looks up the UIRole and resolution order for a StyleUtils.Role, then merges with them.
		/// </summary>
		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index, StyleUtils.Role role, RoleState roleState )
		{
			ResolutionOrderInfo resolutionOrder;
			UIRole uiRole = StyleUtils.GetRole( this, role, out resolutionOrder );

			this.MergeBLOverrideAppearances( ref appData, ref flags, index, uiRole, resolutionOrder, roleState );
		}

		/// <summary>
		/// Merges the override appearance at the index, between the style's role appearance
		/// before and after it as the resolution order says.
		/// </summary>
		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref AppearancePropFlags flags,
			UltraGridOverride.OverrideAppearanceIndex index, UIRole role, ResolutionOrderInfo resolutionOrder, RoleState roleState )
		{
			// The style role, the control settings and the style role again are each applied only
			// when the resolution order allows them. Because each step fills only the properties
			// still in flags, earlier steps get first claim.
			if ( null != role && resolutionOrder.UseStyleBefore )
				role.ResolveAppearance( ref appData, ref flags, roleState );

			if ( resolutionOrder.UseControlInfo )
			{
				// The control settings are the band and layout overrides followed by the grid's
				// external appearance for the same index.
				this.MergeBLOverrideAppearance( ref appData, ref flags, index );
				this.MergeExternalAppearance( ref appData, ref flags, index );
			}

			if ( null != role && resolutionOrder.UseStyleAfter )
				role.ResolveAppearance( ref appData, ref flags, roleState );
		}

		/// <summary>
		/// Passes context.UnresolvedProps by reference, so the context's flags show what is still
		/// unresolved after the merge.
		/// </summary>
		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, RoleState roleState )
		{
			this.MergeBLOverrideAppearances( ref appData, ref context, index, context.Role, roleState );
		}

		internal void MergeBLOverrideAppearances( ref AppearanceData appData, ref ResolveAppearanceContext context,
			UltraGridOverride.OverrideAppearanceIndex index, UIRole role, RoleState roleState )
		{
			this.MergeBLOverrideAppearances( ref appData, ref context.UnresolvedProps, index, role, context.ResolutionOrder, roleState );
		}

		/// <summary>
		/// Returns true when the band's or the layout's override, or the style's role for the
		/// state, has an appearance at the index.
		/// </summary>
		internal bool HasBLOverrideAppearance( UltraGridOverride.OverrideAppearanceIndex index,
			UIRole role, ResolutionOrderInfo resolutionOrder, RoleState roleState )
		{
			// Overrides count only when the resolution order uses control settings, which matches
			// how MergeBLOverrideAppearances applies them.
			if ( resolutionOrder.UseControlInfo )
			{
				if ( this.HasOverride && this.overrideObj.HasAppearance( index ) )
					return true;

				if ( null != this.layout && this.layout.HasOverride && this.layout.Override.HasAppearance( index ) )
					return true;
			}

			// The role counts only if the resolution order uses the style before or after the
			// control settings.
			return null != role && ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter )
				&& role.HasAppearance( roleState );
		}

		/// <summary>
		/// Falls back to the layout's font when the override sets no font.
		/// </summary>
		internal int GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex index,
			StyleUtils.Role role, RoleState roleState )
		{
			return this.GetBLOverrideAppearanceFontHeight( index, true, role, roleState );
		}

		/// <summary>
		/// Returns the height of the font the override appearance at the index sets. When it sets
		/// no font, the layout's font height is returned, or 0 if defaultToLayoutFont is false.
		/// </summary>
		internal int GetBLOverrideAppearanceFontHeight( UltraGridOverride.OverrideAppearanceIndex index,
			bool defaultToLayoutFont, StyleUtils.Role role, RoleState roleState )
		{
			// Only the three font properties are requested, so the merge never touches anything
			// else.
			AppearancePropFlags fontFlags = AppearancePropFlags.FontData | AppearancePropFlags.FontName | AppearancePropFlags.FontSize;
			AppearancePropFlags flags = fontFlags;
			AppearanceData appData = new AppearanceData( );

			this.MergeBLOverrideAppearances( ref appData, ref flags, index, role, roleState );

			// flags equal to fontFlags means no source set any font property. CalculateFontHeight
			// then measures appData with no font data in it.
			if ( flags == fontFlags && ! defaultToLayoutFont )
				return 0;

			return this.layout.CalculateFontHeight( ref appData );
		}

		#endregion // BL override appearances

        /// <summary>
        /// Returns the current index and then advances it, wrapping to 0 after int.MaxValue so the
        /// increment never overflows. For example, 5 is returned and the next call gets 6.
        /// </summary>
        internal int GetNextInternalSummaryFormulaNameIndex()
        {
            int ret = nextInternalFormulaSummaryIndex;

            if (this.nextInternalFormulaSummaryIndex < int.MaxValue)
                this.nextInternalFormulaSummaryIndex ++;
            else
                this.nextInternalFormulaSummaryIndex = 0;
            
            return ret;
        }

        /// <summary>
        /// Same counter pattern as the summary index, kept separately for column formulas.
        /// </summary>
        internal int GetNextInternalColumnFormulaNameIndex()
        {
            int ret = nextInternalFormulaColumnIndex;

            if (this.nextInternalFormulaColumnIndex < int.MaxValue)
                this.nextInternalFormulaColumnIndex ++;
            else
                this.nextInternalFormulaColumnIndex = 0;
            
            return ret;
        }

		/// <summary>
		/// Returns true if the band or layout override resolves any render property for this
		/// appearance. Otherwise it checks whether the style role of the first column's header has
		/// an ActiveCol appearance, and returns false when the band has no columns.
		/// </summary>
		internal bool HasActiveCellColumnHeaderAppearance()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			// This overload reads only the overrides, not the style role or external appearances,
			// which is why the role is checked separately below.
			this.MergeBLOverrideAppearances(ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.ActiveCellColumnHeaderAppearance);

			if (flags != AppearancePropFlags.AllRender)
				return true;

			UltraGridColumn col = this.Columns.Count > 0 ?
				this.Columns[0] : null;

			if (col != null)
			{
                ResolutionOrderInfo resolutionOrder;
                UIRole role = StyleUtils.GetRole((HeaderBase)col.Header, StyleUtils.Role.ColumnHeader, out resolutionOrder);
                if (role.HasAppearance(RoleState.ActiveCol))
                    return true;
            }

			return false;
		}

        /// <summary>
        /// A non-Default value on the band's override, and then on the layout's override, wins.
        /// Otherwise the result is False, so it is never Default.
        /// </summary>
        internal DefaultableBoolean UseExternalSummaryCalculatorResolved
        {
            get
            {
                UltraGridOverride over = this.HasOverride ? this.Override : null;

                DefaultableBoolean val = DefaultableBoolean.Default;

                if (over != null)
                {
                    val = over.UseExternalSummaryCalculator;
                    if (val != DefaultableBoolean.Default)
                        return val;
                }

                UltraGridLayout layout = this.Layout;

                if (layout != null)
                {
                    UltraGridOverride overBL = layout.HasOverride ? layout.Override : null;
                    if (overBL != null)
                    {
                        val = overBL.UseExternalSummaryCalculator;
                        if (val != DefaultableBoolean.Default)
                            return val;
                    }
                }

                return DefaultableBoolean.False;
            }
        }

		/// <summary>
		/// Uses the band's override text only when it serializes one, otherwise the layout's
		/// default text.
		/// </summary>
		internal string NoRowsInDataSourceMessageTextResolved
		{
			get
			{
				if ( this.HasOverride )
				{
					if (this.Override.ShouldSerializeNoRowsInDataSourceMessageText())
						return this.Override.NoRowsInDataSourceMessageText;
				}

				return this.layout.NoRowsInDataSourceMessageTextDefault;
			}
		}

		internal string NoVisibleRowsMessageTextResolved
		{
			get
			{
				if ( this.HasOverride )
				{
					if (this.Override.ShouldSerializeNoVisibleRowsMessageText())
						return this.Override.NoVisibleRowsMessageText;
				}

				return this.layout.NoVisibleRowsMessageTextDefault;
			}
		}

		/// <summary>
		/// Once the band's override serializes the no-rows flag, True and False decide the result.
		/// Any other value falls back to the override's no-visible-rows flag, and if that is not
		/// True or False either, to the layout default.
		/// </summary>
		internal bool NoRowsInDataSourceMessageEnabledResolved
		{
			get
			{
				if ( this.HasOverride &&
					this.overrideObj.ShouldSerializeNoRowsInDataSourceMessageEnabled())
				{
					if ( this.overrideObj.NoRowsInDataSourceMessageEnabled == Win.DefaultableBoolean.True )
					{
						return true;
					}
					else if ( this.overrideObj.NoRowsInDataSourceMessageEnabled == Win.DefaultableBoolean.False )
					{
						return false;
					}
					else if ( this.overrideObj.NoVisibleRowsMessageEnabled == Win.DefaultableBoolean.True )
					{
						return true;
					}
					else if ( this.overrideObj.NoVisibleRowsMessageEnabled == Win.DefaultableBoolean.False )
					{
						return false;
					}
				}

				return this.layout.NoRowsInDataSourceMessageEnabledDefault;
			}
		}


		/// <summary>
		/// A serialized True or False on the band's override decides the result. Every other case
		/// uses the layout default.
		/// </summary>
		internal bool NoVisibleRowsMessageEnabledResolved
		{
			get
			{
				if ( this.HasOverride &&
					this.overrideObj.ShouldSerializeNoVisibleRowsMessageEnabled())
				{
					if ( this.overrideObj.NoVisibleRowsMessageEnabled == Win.DefaultableBoolean.True )
					{
						return true;
					}
					if ( this.overrideObj.NoVisibleRowsMessageEnabled == Win.DefaultableBoolean.False )
					{
						return false;
					}

					return this.layout.NoVisibleRowsMessageEnabledDefault;
				}

				return this.layout.NoVisibleRowsMessageEnabledDefault;
			}
		}

		/// <summary>
		/// On a cache miss the band's override border style is used, then the layout's override
		/// when the band's is Default. It is stored through CacheBorderStylePropertyValue with the
		/// style role for the message type and a Solid default. A cache hit skips that step, and in
		/// both cases the grid's VerifyRowBorderStyle may adjust the result before it is returned.
		/// </summary>
		internal UIElementBorderStyle GetBorderStyleEmptyMessageRowResolved(EmptyMessageUIElement.EmptyMessageType emptyMessageType)
		{
			object style;
			
			if(!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.BorderStyleEmptyMessageRow, out style))
			{
				UIElementBorderStyle val = this.overrideObj != null ? this.overrideObj.BorderStyleEmptyMessageRow : UIElementBorderStyle.Default;
			

				if ( val == UIElementBorderStyle.Default &&
				this.layout.HasOverride )
					val = this.layout.Override.BorderStyleEmptyMessageRow;

				if ( emptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoRows )
				{
					style = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleEmptyMessageRow, 
						StyleUtils.Role.NoRowsMessage, val, UIElementBorderStyle.Solid);
					
				}
				else if( emptyMessageType == EmptyMessageUIElement.EmptyMessageType.NoVisibleRows )
				{
					style = StyleUtils.CacheBorderStylePropertyValue(this, StyleUtils.CachedProperty.BorderStyleEmptyMessageRow,
						StyleUtils.Role.NoVisibleRowsMessage, val, UIElementBorderStyle.Solid);
					
				}
			}

			UIElementBorderStyle borderStyle = (UIElementBorderStyle)style;
			UltraGridBase grid = this.layout != null ? this.layout.Grid : null;
			if ( grid != null )
				grid.VerifyRowBorderStyle( ref borderStyle );
			return borderStyle;
		}

       /// <summary>
       /// Without a layout the extent is returned as is. Otherwise the layout applies its
       /// touch-mode sizing.
       /// </summary>
       private int AdjustForTouchMode(int extent, bool adjustByWidth = true, int padding = 0)
       {
           UltraGridLayout layout = this.Layout;
           if (layout == null)
               return extent;
           return layout.AdjustForTouchMode(extent, adjustByWidth, padding);
       }

       /// <summary>
       /// The Size overload follows the same rule as the int overload.
       /// </summary>
       internal Size AdjustForTouchMode(Size size)
        {
           UltraGridLayout layout = this.Layout;
           if (layout == null)
               return size;
           return layout.AdjustForTouchMode(size);
        }

        internal bool AreTouchMetricsEnabled
        {
            get
            {
                UltraGridLayout layout = this.Layout;
                if (layout == null)
                    return false;

                return layout.AreTouchMetricsEnabled;
            }
        }

        /// <summary>
        /// Without a layout the fixed button width constant is used. Otherwise the layout's width
        /// is used, which may reflect touch metrics.
        /// </summary>
        internal int FilterDropdownButtonWidth
        {
            get
            {
                UltraGridLayout layout = this.Layout;
                if (layout == null)
                    return FilterDropDownButtonUIElement.FILTER_DROPDOWN_BUTTON_WIDTH;
                return layout.FilterDropdownButtonWidth;
            }
        }

        internal int FixedHeaderIndicatorWidth
        {
            get
            {
                UltraGridLayout layout = this.Layout;
                // A fixed fallback width for when there is no layout.
                if (layout == null)
                    return 11;
                return layout.FixedHeaderIndicatorWidth;
            }
        }

        /// <summary>
        /// Always measures the CheckBox glyph: glyphType and element are not used. The size is
        /// adjusted for touch mode and then grows by 3 in each direction, so an unadjusted 13x13
        /// glyph gives 16x16.
        /// </summary>
        internal Size GetHeaderCheckBoxSize(Win.GlyphType glyphType, Win.UIElement element)
        {
            Size checkBoxSize = UIElementDrawParams.GetGlyphSize(Win.GlyphType.CheckBox, this.Layout.UIElementInternal);
            checkBoxSize = AdjustForTouchMode(checkBoxSize);
            checkBoxSize.Width += 3;
            checkBoxSize.Height += 3;
            return checkBoxSize;
        }
        /// <summary>
        /// Constant regardless of the layout or touch mode.
        /// </summary>
        internal int ExpansionIndicatorWidth
        {
            get
            {
                return 9;
            }
        }

        internal int PreRowSelectorWidth
        {
            get
            {
                UltraGridLayout layout = this.Layout;
                // A fixed fallback width for when there is no layout, and likewise for the other
                // widths below.
                if (layout == null)
                    return 19;
                return layout.PreRowSelectorWidth;
            }
        }

        internal int RowSummariesButtonWidth
        {
            get
            {
                UltraGridLayout layout = this.Layout;
                if (layout == null)
                    return RowSummariesButtonUIElement.ROW_SUMMARIES_BUTTON_WIDTH;
                return layout.RowSummariesButtonWidth;
            }
        }

        internal int SwapDropDownButtonWidth
        {
            get
            {
                UltraGridLayout layout = this.Layout;
                if (layout == null)
                    return 9;
                return layout.SwapDropDownButtonWidth;
            }
        }

		/// <summary>
		/// Runs its work once per dirtying. It clears the dirty flag, resets the cached card height
		/// to 0, and clears each group's font cache.
		/// </summary>
		internal void ValidateGroupCardFontCache()
		{
			if (this.isGroupCardFontCacheDirty)
			{
				this.isGroupCardFontCacheDirty = false;

				this.cachedCardHeight = 0;

				if (this.groups != null)
				{
					for (int i = 0; i < this.groups.Count; i++)
						this.groups[i].ClearFontCache(false);
				}
			}
		}

		/// <summary>
		/// Computes the header font height once and keeps it until isGroupHdrFontHeightCached is
		/// cleared. The value is the larger of the groups' tallest header font and the override
		/// font height for the group header role.
		/// </summary>
		private void CacheGroupHeaderFontHeight()
		{
			if ( ! this.isGroupHdrFontHeightCached )
			{
                int height = 0;

                if ( this.groups != null )
                    height = this.groups.MaxHeaderFontHeight;
                
                // The override height falls back to the layout font height, so the result is at
                // least that whenever the layout font is measurable.
                int height2 = this.GetBLOverrideAppearanceFontHeight(
                    UltraGridOverride.OverrideAppearanceIndex.Header, StyleUtils.Role.GroupHeader, RoleState.Normal);

                height = Math.Max(height, height2);

				this.cachedGroupHdrFontHeight = height;
				this.isGroupHdrFontHeightCached = true;
			}
		}

		#region ResolveExpansionIndicatorHeaderAppearance

		/// <summary>
		/// Merges the child band expansion indicator appearance from the style and the overrides
		/// first. If asked, the properties still unresolved are then filled from the band's header
		/// appearance under the same role and resolution order.
		/// </summary>
		internal void ResolveChildBandExpansionIndicatorHeaderAppearance(
			ref AppearanceData appData, 
			ref AppearancePropFlags flags,
            bool defaultToHeaderAppearance,
            bool resolveDefaultColors)
		{
            ResolutionOrderInfo resolutionOrder;
            UIRole role = StyleUtils.GetRole(this, StyleUtils.Role.ChildBandExpansionIndicatorHeader, out resolutionOrder);

            this.MergeBLOverrideAppearances(ref appData, ref flags,
				UltraGridOverride.OverrideAppearanceIndex.ChildBandExpansionIndicatorHeaderAppearance,
                role, resolutionOrder, RoleState.Normal);

			// If no properties have been resolve use the header's appearance
			//
			if (defaultToHeaderAppearance)
			{
				// The context starts from the flags left after the first merge, so the header
				// appearance fills only what is still missing.
				ResolveAppearanceContext context = new ResolveAppearanceContext(typeof(HeaderBase),  flags);

                context.Role = role;
                context.ResolutionOrder = resolutionOrder;
				
				context.ResolveDefaultColors = resolveDefaultColors;
				
                this.ResolveAppearance(ref appData, ref context);

				// Copies back what remains unresolved, so the caller sees the combined result.
				flags = context.UnresolvedProps;
			}
		}
		#endregion ResolveExpansionIndicatorHeaderAppearance

        /// <summary>
        /// The band's override decides on True or False. Default falls through to the layout's
        /// override, and anything else on the band gives false. If neither override decides, the
        /// result is false.
        /// </summary>
        internal bool AutoEditModeResolved
        {
            get
            {
				if (this.HasOverride)
				{
					DefaultableBoolean autoEditMode = this.Override.AutoEditMode;
					switch (autoEditMode)
					{
						case DefaultableBoolean.Default:
							// Fall thru to the layout
							break;
						case DefaultableBoolean.True:
							return true;
						case DefaultableBoolean.False:
							return false;
						default:
							return false;
					}
				}

                UltraGridLayout layout;

                layout = this.Layout;

                if (layout != null && layout.HasOverride)
				{
					switch (layout.Override.AutoEditMode)
					{
						case DefaultableBoolean.Default:
							// Fall thru to the default
							break;
						case DefaultableBoolean.True:
							return true;
						case DefaultableBoolean.False:
							return false;
						default:
							break;
					}
				}

                return false;
            }
        }

        /// <summary>
        /// When the parent child band is collapsed, a row is wanted as long as rows or a visible
        /// template add row exist. Otherwise a placeholder is wanted only with special filter code,
        /// a filter UI other than FilterRow, HideFilteredOutRows, a display layout and no card
        /// view, and only when no row is visible but the collection has rows.
        /// </summary>
        internal bool ShouldAddPlaceholderChildRow(ViewStyleBase viewStyle, RowsCollection rows)
        {
            // if the parentRow isn't expanded, we won't ever display the childRow, so there is no reason to populate the collection
            if (rows.ParentChildBand != null && rows.ParentChildBand.CollapsedResolved)
            {
				// We need to make sure the rows collection already has rows so we don't attempt to 
				// generate values for structural rows.
				return rows.Count > 0 || rows.IsTemplateAddRowVisible;
            }

            UltraGridBand band = rows.Band;

            // we only need a placeholder if the filter UI is enabled and the filter UI type isn't FilterRow
            if (viewStyle.ShouldApplySpecialRowFiltersCode()
                && this.IsFilterUIEnabled
                && band.FilterUITypeResolved != FilterUIType.FilterRow
                // don't add a filter row result if all of the child rows are hidden
                //
                && RowFilterAction.HideFilteredOutRows == this.RowFilterActionResolved
                && this.Layout.IsDisplayLayout
                // The placeholder doesn't work in CardView, so we don't need to show it
                && !band.CardView)
            {
                bool shouldShowPlaceholder = false;

                // RepeatOnBreak and OncePerRowIsland always qualify, and OncePerGroupedRowIsland
                // qualifies only for top-level rows. Any other placement gives no placeholder.
                switch(HeaderPlacementResolved)
                {
                    case HeaderPlacement.RepeatOnBreak:
                    case HeaderPlacement.OncePerRowIsland:
                        shouldShowPlaceholder = true;
                        break;

                    case HeaderPlacement.OncePerGroupedRowIsland:
                        if (rows.IsTopLevel)
                            shouldShowPlaceholder = true;
                        break;
                }

                // Only show the placeholder when none of the rows are visible
                if (shouldShowPlaceholder && rows.GetVisibleRowCount(false) == 0)
                    return rows.Count > 0;
            }

            return false;
	    }

        /// <summary>
        /// Only in card view. It is true only for the row ShouldAddFilteredOutFirstCard picks from
        /// the row's own collection, compared by reference.
        /// </summary>
        internal bool ShouldAddFilteredOutCard(ViewStyleBase viewStyle, UltraGridRow row)
        {
            if (this.CardView == false)
                return false;

            UltraGridRow childRowToAdd;
            if (this.ShouldAddFilteredOutFirstCard(viewStyle, row.ParentCollection, out childRowToAdd))
            {
                if (childRowToAdd == row)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// When the filter conditions hold and no row in the collection is visible, it returns the
        /// first row, or null with false for an empty collection. In every other case childRowToAdd
        /// is null.
        /// </summary>
        internal bool ShouldAddFilteredOutFirstCard(ViewStyleBase viewStyle, RowsCollection rows, out UltraGridRow childRowToAdd)
        {
            childRowToAdd = null;
            if ( viewStyle.ShouldApplySpecialRowFiltersCode() && 
				IsFilterUIEnabled &&
                RowFilterAction.HideFilteredOutRows == this.RowFilterActionResolved &&
                this.layout.IsDisplayLayout &&
                rows.HasAnyVisibleRows() == false)
            {
                childRowToAdd = rows.Count > 0 ? rows[0] : null;
                return childRowToAdd != null;
            }

            return false;
        }

		/// <summary>
		/// The cached value is keyed on the sum of the column and row filter versions. For example,
		/// with versions 4 and 2 the key is 6, and it is recomputed only when the sum differs from
		/// the stored key.
		/// </summary>
		internal bool AllColumnsDisallowFilteringResolved
		{
			get
			{
				int version = this.columnsVersion + this.rowFiltersVersion;

				if (allColumnsDisallowFilteringVersion != version)
				{
					allColumnsDisallowFiltering = UltraGridFilterRow.AllColumnsDisallowFilteringHelper(this);
					allColumnsDisallowFilteringVersion = version;
				}

				return allColumnsDisallowFiltering;
			}
		}

		/// <summary>
		/// Moves the stored key away from the current sum so the next read recomputes. For example,
		/// a stored 6 becomes 5, and the getter then sees 6 and refreshes. It wraps from
		/// int.MinValue to int.MaxValue.
		/// </summary>
		internal void DirtyAllColumnsDisallowFilteringVersion()
		{
			if (allColumnsDisallowFilteringVersion > int.MinValue)
				allColumnsDisallowFilteringVersion--;
			else
				allColumnsDisallowFilteringVersion = int.MaxValue;
		}

        #region Cell.AppearanceCaching
        /// <summary>
        /// Wraps to 0 after int.MaxValue instead of overflowing, so any holder of an older number
        /// sees that the value changed.
        /// </summary>
        internal void BumpCellAppearanceCacheVersion()
        {
            if (cellAppearanceCacheVersion < int.MaxValue)
                cellAppearanceCacheVersion++;
            else
                cellAppearanceCacheVersion = 0;
        }
        internal int CellAppearanceCacheVersion
        {
            get { return this.cellAppearanceCacheVersion; }
        }
        #endregion Cell.AppearanceCaching
        #endregion Private/Internal Methods

		#region ILayoutGroup Members

		/// <summary>
		/// The band reports no label span to the layout manager.
		/// </summary>
		Size ILayoutGroup.LabelSpanSize
		{
			get { return Size.Empty; }
		}

		/// <summary>
		/// Both origin conversions return the point unchanged and ignore the container element.
		/// </summary>
		Point ILayoutGroup.OriginToAbsolute(Point clientOrigin, Infragistics.Win.UIElement containerElement)
		{
			return clientOrigin;
		}

		Point ILayoutGroup.OriginToClient(Point absoluteOrigin, Infragistics.Win.UIElement containerElement)
		{
			return absoluteOrigin;
		}

		#endregion
	}
}
