#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;

#endregion Using directives


namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// An object that represents a column in an UltraWinGrid control.
    /// </summary>
    public partial class UltraGridColumn : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable,
        IValueListsCollectionProvider, ILayoutChildItem, IEditType, IFormulaProviderEx, IProvideRowLayoutColumnInfo
    {
        #region Private Vars

		private Infragistics.Win.DefaultableBoolean cellMultiLine = Infragistics.Win.DefaultableBoolean.Default;

		#endregion Private Vars

		private bool hasWidthSet = false;

		#region Private/Internal Properties 

		#region MaxWidth

		private int maxWidth = 0;
		[ LocalizedDescription("LD_AppearanceCache_P_MaxWidth") ]
		[ LocalizedCategory("LC_Behavior") ]
		public int MaxWidth 
		{
			get
			{
				return maxWidth;
			}
			set
			{
				// Check to see if the value passed in is harmonious with the
				// current values of width and minwidth first
				//
				if ( this.maxWidth != value )
				{
					// A zero value on either side means "no limit", so the order of min and max is
					// only checked when both are set.
					if ( value != 0 && 
						 this.minWidth != 0 &&
						 value < this.minWidth )
					{
						throw new ArgumentOutOfRangeException(
							SR.GetString("LE_ArgumentOutOfRangeException_87"));
					}

					// if we're doing a restriction then check for the current width
					//
					if ( this.Width > value && value > 0)
					{
						this.maxWidth = value;
						
						// This branch tests the raw width field, while the outer test uses the
						// Width property. When the column has no explicit width, the group is
						// asked to re-fit instead of the width being clamped.
						if ( this.width > 0 &&
							 this.width > this.maxWidth )
						{
							this.Width = maxWidth;
						}
						else
						{
							UltraGridGroup group = this.GroupResolved;

							// If the column is in a group, then update the group
							//
							if ( group != null )
								group.AdjustAllColumnWidths( true, false, false, false, false, this );
						}

						// dirty the layout
						//
						if ( this.Band != null )
						{
							if ( this.Band.Layout != null )
							{
								// Width limits feed the synchronized column lists, so those lists
								// must be rebuilt as well as repainted.
								this.Band.Layout.SynchronizedColListsDirty = true;
								this.Band.Layout.DirtyGridElement();
							}
						}
					}

					// we set the max width regardless
					//
					this.maxWidth = value;

					// notify about the property change
					//
					NotifyPropChange( PropertyIds.MaxWidth );
				}
			}
		}	

		///<summary>
		///Property: Returns true if the MaxWidth property has been set and therefore needs to be persisted.
		///</summary>
		/// <returns>True if the MaxWidth property is set to a non-default value.</returns>
		protected bool ShouldSerializeMaxWidth()
		{
			return this.maxWidth != 0;
		}

        ///<summary>
        ///Method: Resets the MaxWidth property to it's default value: 0.
        ///</summary>    
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxWidth()
		{
			this.MaxWidth = 0;
		}

		#endregion // MaxWidth

		[ LocalizedDescription("LD_AppearanceCache_P_CellMultiLine") ]
		[ LocalizedCategory("LC_Behavior") ]
		public Infragistics.Win.DefaultableBoolean CellMultiLine
		{
			get
			{
				return this.cellMultiLine;
			}
			set
			{
				if ( this.cellMultiLine != value )
				{
					if ( !System.Enum.IsDefined( typeof( Infragistics.Win.DefaultableBoolean ), value ) )
					{
						throw new InvalidEnumArgumentException( "CellMultiLine",
							(int)value, typeof( Infragistics.Win.DefaultableBoolean ) );
					}

					this.cellMultiLine = value;

					this.NotifyPropChange( PropertyIds.CellMultiLine );
				}
			}
		}

		/// <summary>
		/// Resolved version of <see cref="CellMultiLine"/>. Settings this property doesn't set the <see cref="CellMultiLine"/> 
		/// property as it's read-only.
		/// </summary>
		/// <remarks>Setting this property doesn't set the <see cref="CellMultiLine"/> 
		/// property as it's read-only. Note that this is only the resolved enumerated 
		/// value that is used while the <see cref="CellMultiLine"/> property is 
		/// resolved, or not, settings of the column and band property are not checked. 
		/// This property can be set and will not cause an exception to be thrown, it 
		/// will just not have any effect, the <see cref="CellMultiLine"/> property 
		/// will still control the actual resolved setting and only it can be modified</remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Infragistics.Win.DefaultableBoolean CellMultiLineResolved
		{
			get
			{
				// A Default setting defers to the band; the band must be set for this to be read.
				if ( this.cellMultiLine == Infragistics.Win.DefaultableBoolean.Default )
				{
					return this.band.CellMultiLineResolved;
				}
				return this.cellMultiLine;
			}
		}


		/// <summary>
		/// Serializes the CellMultiLine property
		/// </summary>
        /// <returns>Boolean indicating whether the value is other than the default</returns>
		protected bool ShouldSerializeCellMultiLine()											
		{
			return Infragistics.Win.DefaultableBoolean.Default != this.cellMultiLine;
		}

		/// <summary>
		/// Method: Resets the CellMultiLine property to it's default value: <see cref="DefaultableBoolean.Default"/>.
		/// </summary>   
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCellMultiLine()
		{
            this.CellMultiLine = Infragistics.Win.DefaultableBoolean.Default;
		}

        #endregion Private/Internal Properties 

        #region Overrides

        /// <summary>
        /// Called when a subobject's property changes.
        /// </summary>
        /// <param name="propChange">Contains information about the change.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
            if (this.Layout == null)
                return;

			// Font, caption and checkbox changes invalidate cached header measurements before the
			// change is passed on as a Header change.
			if ( propChange.Source == this.Header )
			{
				if ( null != propChange.FindPropId( AppearancePropIds.FontData ) )
				{
					this.band.ClearCachedHeaderFontHeights();
					this.ClearFontCache();
				}
				else if ( null != ( propChange.FindPropId( PropertyIds.Activation ) ) )
				{
					// When the header's Activation changes, verify the row edit template 
					// proxy enabled states.
					//
					if ( this.Layout != null && null != this.Layout.Grid )
						UltraGrid.VerifyRowEditTemplateProxyEnabledStates( this.Layout.Grid.ActiveRow );
				}
				else if ( propChange.PropId is PropertyIds )
				{
					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.Caption:
							this.ClearFontCache();
                            Infragistics.Win.TextOrientationInfo textOrientation = this.Header.TextOrientationResolved;
                            // Rotated caption text can change row-layout sizing, so the layout
                            // version is bumped; horizontal text is not re-measured here.
                            if ( null != textOrientation && 
                                !textOrientation.Equals( Infragistics.Win.TextOrientationInfo.Horizontal ) )
                                this.Layout.BumpRowLayoutVersion( );
							break;

						case PropertyIds.Fixed:
						case PropertyIds.ExclusiveColScrollRegion:
						case PropertyIds.FixedHeaderIndicator:
							if ( null != this.Band && null != this.Band.Layout )
							{
								this.Band.Layout.SynchronizedColListsDirty = true;

                                // Don't create the scroll regions here if they don't exist yet.
                                // 
								this.band.Layout.GetColScrollRegions( false ).DirtyMetrics( );
							}
							break;

						case PropertyIds.HeaderCheckBoxVisibility:
						case PropertyIds.HeaderCheckBoxAlignment:
							this.ClearFontCache( );
							break;

						case PropertyIds.HeaderCheckBoxSynchronization:
							if ( null != this.Band )
								this.Band.BumpHeaderCheckBoxSynchronizationVersion( );

							this.DirtyHeaderUIElements( null );
							break;
					}
				}

				this.NotifyPropChange( PropertyIds.Header, propChange );
			}
			else if ( propChange.Source == this.ValueList )
			{
				this.NotifyPropChange( PropertyIds.ValueList, propChange );
			}

			else if (this.HasCellAppearance == true && propChange.Source == this.cellAppearanceHolder.RootAppearance)
			{
                // cache version must be bumped due to changes to the appearance that might
                // affect the child elements... especially the text portion of the cell
				this.Layout.BumpCellChildElementsCacheVersion();
				this.band.ClearCachedHeaderFontHeights();
				this.ClearFontCache();
				this.NotifyPropChange( PropertyIds.CellAppearance, propChange );
			}

			else if (this.HasCellButtonAppearance == true && propChange.Source == this.cellButtonAppearanceHolder.RootAppearance)
			{
				// cache version must be bumped due to changes to the appearance that might
				// affect the child elements... especially the text portion of the cell
				//
				this.Layout.BumpCellChildElementsCacheVersion();
				this.NotifyPropChange( PropertyIds.CellButtonAppearance, propChange );
			}

			else if (this.HasMaskLiteralsAppearance == true && propChange.Source == this.maskLiteralsAppearanceHolder.RootAppearance)
			{
				this.NotifyPropChange( PropertyIds.MaskLiteralsAppearance, propChange );
			}

            else if (this.HasRowLayoutColumnInfo == true && propChange.Source == this.RowLayoutColumnInfo)
			{
				if ( this.Band != null )
					this.Band.DirtyRowLayoutCachedInfo( );

                this.NotifyPropChange( PropertyIds.RowLayoutColumnInfo, propChange );
			}

			else if ( this.HasMergedCellAppearance && propChange.Source == this.mergedCellAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );
				this.NotifyPropChange( PropertyIds.MergedCellAppearance, propChange );
			}
			else if ( this.HasFormulaErrorAppearance && propChange.Source == this.formulaErrorAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );
				this.NotifyPropChange( PropertyIds.FormulaErrorAppearance, propChange );
			}
			else if ( this.HasFilterCellAppearance && propChange.Source == this.filterCellAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );
				this.NotifyPropChange( PropertyIds.FilterCellAppearance, propChange );
			}
			else if ( this.HasFilterOperatorAppearance && propChange.Source == this.filterOperatorAppearanceHolder.RootAppearance )
			{
				this.Layout.DirtyDataAreaElement( false, true, true );
				this.NotifyPropChange( PropertyIds.FilterOperatorAppearance, propChange );
			}

			else if (this.HasGroupByRowConnectorAppearance == true && propChange.Source == this.groupByRowConnectorAppearanceHolder.RootAppearance)
			{
                // Dirty the layout
                //
                this.Layout.DirtyDataAreaElement( false, true, true );

				this.NotifyPropChange( PropertyIds.GroupByRowConnectorAppearance, propChange );
			}
			else if ( this.HasGroupByRowAppearance == true && propChange.Source == this.groupByRowAppearanceHolder.RootAppearance )
			{
				// Dirty the layout
				//
				this.Layout.DirtyDataAreaElement( false, true, true );
				this.NotifyPropChange( PropertyIds.GroupByRowAppearance, propChange );
            }
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			// Check the control level appearance first
			// Only do so for Header or Cell
			//
			if ( context.ObjectType == typeof( Infragistics.Win.UltraWinGrid.HeaderBase ) )
			{
				HeaderBase	header = this.Header;

				if ( null != header && context.ResolutionOrder.UseControlInfo)
				{
					UltraGridBase grid = this.Layout != null ? this.Layout.Grid : null;

					if ( null != grid )
					{
						AppearanceBase appearance = null;
						bool testValue = grid.GetExternalColumnHeaderAppearance( this, out appearance );

						if ( testValue )
							appearance.MergeData( ref appData, ref context.UnresolvedProps );
					}

					if ( header.HasAppearance )
						header.Appearance.MergeData( ref appData, ref context.UnresolvedProps );
				}
			}
			else if (context.ResolutionOrder.UseControlInfo)
			{
				UltraGridBase grid = this.Layout != null ? this.Layout.Grid : null;

				if ( null != grid )
				{
					AppearanceBase appearance = null;
					bool testValue = grid.GetExternalColumnCellAppearance( this, out appearance );

					if ( testValue )
						appearance.MergeData( ref appData, ref context.UnresolvedProps );
				}

				if ( this.HasCellAppearance )
					this.cellAppearanceHolder.Appearance.MergeData(ref appData, ref context.UnresolvedProps );
			}
	
			// Control-level and column appearances are merged first; the lookup stops as soon as
			// every property is resolved.
			if ( AppearancePropFlags.None == context.UnresolvedProps )
				return;
		
			// Header appearances will never resolve from row so check the band
			// directly.
			//
			if ( context.ObjectType == typeof( Infragistics.Win.UltraWinGrid.HeaderBase ) )
			{
                this.Band.ResolveAppearance( ref appData, ref context );

				// We need to make sure that we get an appropriate set of
				// default colors if we still don't have any of them 
				this.Band.Layout.ResolveColors( ref appData, ref context, SystemColors.Control, 
					SystemColors.WindowFrame, SystemColors.WindowText, false );
			}
			else
			{
                UltraGridGroup group = this.GroupResolved;

				if ( null != group )
					group.ResolveAppearance( ref appData, ref context );
                else if ( context.ObjectType == typeof( Infragistics.Win.UltraWinGrid.UltraGridCell ) &&
                    context.UnresolvedProps != AppearancePropFlags.None &&
                    context.IsCellOnly )
                {
                    this.Band.ResolveAppearance( ref appData, ref context );
                }
			}
		}

		#endregion Overrides

		#region Layout

		/// <summary>
		/// Returns the layout the column's band belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridLayout Layout
		{
			get
			{
				if ( null != this.band )
					return this.band.Layout;

				return null;
			}
		}

		#endregion // Layout

		#region GetStyleResolved

		// Returns the style of the column taking into account the style and editor of the 
		// cell in the passed in row, the value list and the data type of the column.
		//
		internal ColumnStyle GetStyleResolved( UltraGridRow row )
		{
			if ( null != row )
			{
				UltraGridCell cell = row.GetCellIfAllocated( this );

				if ( null != cell )
				{
					// An explicit cell style overrides everything. A cell editor gives Edit or a
					// dropdown style, and a dropdown keeps the column's DropDownList or
					// DropDownValidate so the cell stays restricted.
					if ( ColumnStyle.Default != cell.Style )
						return cell.Style;

					if ( null != cell.Editor || null != cell.EditorComponent )
					{
						bool hasDropDown = null != cell.ValueList 
							|| ( null != cell.EditorResolved && cell.EditorResolved.SupportsDropDown );

						ColumnStyle cellStyle = ColumnStyle.Edit;
						if ( hasDropDown )
						{
							cellStyle = ColumnStyle.DropDownList == this.style || ColumnStyle.DropDownValidate == this.style
								? this.style : ColumnStyle.DropDown;
						}

						return cellStyle;
					}
				}
			}

			if ( ColumnStyle.Default != this.style )
			{
				// The filter row ignores the column's explicit style and falls through to value
				// list and data type resolution.
				if ( null == row || ! row.IsFilterRow )
					return this.style;
			}

			Infragistics.Win.IValueList valueList = this.GetValueList( row );
			if ( null != valueList )
			{
				Infragistics.Win.ValueList list = valueList as Infragistics.Win.ValueList;
				// Picture value lists cannot accept typed text, so they resolve to DropDownList.
				if ( null != list && Infragistics.Win.ValueListDisplayStyle.Picture == list.DisplayStyle )
					return ColumnStyle.DropDownList;

				return ColumnStyle.DropDown;
			}

			// Columns with an active formula are not given the calendar or checkbox editors.
			if ( ! this.HasActiveFormula )
			{
				if ( typeof( DateTime ) == this.DataType )
					return ColumnStyle.DropDownCalendar;

				if ( typeof( bool ) == this.DataType )
					return ColumnStyle.CheckBox;
			}

			return ColumnStyle.Edit;
		}

		#endregion // GetStyleResolved

        #region BumpGroupByHierarchyVersion

        // Bump the band's group-by hierarchy version when the column's level of the 
        // group-by hierarchy version gets bumped.
        // 
        internal void BumpGroupByHierarchyVersion( )
        {
            // The band's version is bumped before this column's, and the layout is then told to
            // re-verify.
            this.Band.BumpGroupByHierarchyVersion( );

            this.groupByHierarchyVersion++;

            // Invalidate the layout for which the column group-by's are being specified.
            // 
            if ( null != this.Layout )
                this.Layout.BumpGrandVerifyVersion( );
        }

        // Returns the group by hierarchy version for this column.
        internal int GroupByHierarchyVersion
        {
            get
            {
                return this.groupByHierarchyVersion;
            }
        }

        #endregion // BumpGroupByHierarchyVersion

		#region GetDisplayLevel

		// Returns the level the column is displayed in, limited by the number of 
		// display levels of the band.
		//
		internal int GetDisplayLevel( )
		{
			// The level is clamped to the last available display level, and bands with one level
			// always give 0.
			if ( this.band.ActualColDisplayLevels > 1 )
				return Math.Min( this.Level, this.band.ActualColDisplayLevels - 1 );

			return 0;
		}

		#endregion // GetDisplayLevel

        #region Private Vars For Layout Managers

        private bool firstItemInLevel = false;
        private bool lastItemInLevel  = false;

		//Gets or sets a value indicating if this column's header is the first item.
		internal bool FirstItem
		{
			get
			{
				return this.Header.FirstItem;
			}
			set
			{
				this.Header.FirstItem = value;
			}
		}

		//Gets or sets a value indicating if this column's header is the last item.
		internal bool LastItem
		{
			get
			{
				return this.Header.LastItem;
			}
			set
			{
				this.Header.LastItem = value;
			}
		}

        //Gets or sets a value indicating if this column is the first item in its level of the grid hierarchy.
        internal bool FirstItemInLevel
        {
            get
            {
                return this.firstItemInLevel;
            }

            set
            {
                this.firstItemInLevel = value;
            }
        }

        //Gets or sets a value indicating if this column is that last item in its level of the grid hierarchy.
        internal bool LastItemInLevel
        {
            get
            {
                return this.lastItemInLevel;
            }
            set
            {
                this.lastItemInLevel = value;
            }
        }	
		#endregion Private Vars For Layout Managers

        #region Private Vars

        private int relativeOrigin = 0;     // Relative origin for columns in relation to Groups

		// Gets or sets the origin of the column relative to its group.
		internal int RelativeOrigin
		{
			get
			{
				return this.relativeOrigin;
			}
			set
			{
				this.relativeOrigin = value;
			}
		}

        #endregion Private Vars

        #region Private/Internal Methods

		internal void SetWidthDuringDrag( int nNewWidth )
		{
			this.widthDuringDrag = nNewWidth;
		}

        internal int GetActualWidth()
        {
            return this.GetActualWidth( false );
        }

        internal int GetActualWidth( bool bIgnoreDraggingWidth )
        {
            if ( this.Hidden )
                return 0; 

		    UltraGridGroup group = this.GroupResolved;

			// A column is visible only when its header is visible.
			//
			if ( null != group && !group.Expanded && this.HiddenWhenParentGroupCollapsed )
				return 0;
		    
		    if ( this.widthDuringDrag > 0 && !bIgnoreDraggingWidth )
				return this.widthDuringDrag;
        
            return this.Width;
        }

		// Use this property to retrieve the width of the actual column 
		//
		internal int OverallWidth
		{
			get
			{
				// The flag passed in indicates if we're to return the actual width or
				// the width of the column when being dragged - if applicable
				// 
				int retValue = this.GetActualWidth( false );

				// Add in space for the selectable row area if the column is in the first
				// position
				//
				if( this.FirstItem )
					retValue += this.band.RowSelectorExtent;

				if( retValue < 1 )
					return 0;

				// If the column is in a group, then reset the width based on the
				// width of the group
				//
				if ( this.group != null &&
					 this.LastItemInLevel &&
					 this.band.LevelCountResolved > 1 )
				{
					retValue = this.group.OverallWidth - this.RelativeOrigin;
				}

				return retValue;
			}
		}


		// Places this column in a group level
		//
		internal void InternalAdjustLevel( short nLevel )
		{
			// Use the level property to keep things in sync and notify the
			// column of the property change
			//
			this.Level = nLevel;
		}

		
        /// <summary>
        /// Determines is the passed in column is equivalent to this one
        /// </summary>
		internal bool CanInitializeFrom( UltraGridColumn source )
		{
			if ( source == null )
				return false;

			// If this column is not bound and neither column has a key, consider them 
			// equal only if their unbound positions are same.
			//
			if ( ! this.IsBound )
			{
				// Unbound columns with no key on both sides have nothing to compare by name, so
				// position is used. If only one side has a key, the key comparison below decides.
				if ( null == this.Key || 0 == this.Key.Length )
				{
					if ( null == source.Key || 0 == source.Key.Length )
						return source.UnboundRelativePosition == this.UnboundRelativePosition;
				}
			}

            // Keys are matched without regard to case, using the current culture.
            if ( 0 == string.Compare( this.Key, source.Key, true, CultureInfo.CurrentCulture ) )
				return true;

			return false;
		}


		internal UltraGridColumn Clone( )
		{
			// A column that is already a clone cannot be cloned again.
			if ( null != this.cloneData )
				throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_89") );

			UltraGridColumn newCol = (UltraGridColumn)this.MemberwiseClone( );
			// MemberwiseClone copies references, so the editor owner infos are dropped and the
			// header and row layout info are copied to keep the clone from sharing them with the
			// source.
			newCol.editorOwnerInfo = null;
			newCol.filterOperandEditorOwnerInfo = null;
			newCol.filterOperatorEditorOwnerInfo = null;

			newCol.header = this.Header.Clone( );
			newCol.header.InitColumn( newCol );
			
			newCol.cloneData = new ColumnCloneData( );
			// The source width and visible position are recorded at clone time for later
			// comparison with the source.
			newCol.CloneData.clonedFromCol = this;
			newCol.CloneData.width = this.Width;
			newCol.CloneData.visiblePosition = this.Header.VisiblePosition;

			if (null != this.rowLayoutColumnInfo)
				newCol.rowLayoutColumnInfo = this.rowLayoutColumnInfo.Clone();

			return newCol;
		}

        internal bool isSynchronized = false;

        
		internal bool IsColumnStyleEditButton( UltraGridRow row )
		{
			return ColumnStyle.EditButton == this.GetStyleResolved(row);
		}

		internal bool IsColumnStyleButton( UltraGridRow row )
		{
			return ColumnStyle.Button == this.GetStyleResolved(row);
		}


		internal bool IsCellMultiLine
		{
			get
			{
				if ( this.cellMultiLine != Infragistics.Win.DefaultableBoolean.Default )
					return this.cellMultiLine == Infragistics.Win.DefaultableBoolean.True;

				return this.band.CellMultiLineResolved == Infragistics.Win.DefaultableBoolean.True;
			}
		}


        internal void CalculateHeaderRect( ref Rectangle rcHeader, ref Rectangle prcFixedHeaders, 
			BandHeadersUIElement.BandHeaderMetricsCache bandHeaderMetricsCache = null )
		{
			// Initialize header rectangle to offset 0 and size 0
			//
			rcHeader.X = rcHeader.Y = 0;

			// Determine header height
			//
			int columnHeaderHeight = null != bandHeaderMetricsCache 
				? bandHeaderMetricsCache.ColumnHeaderHeight : this.Band.GetColumnHeaderHeight( );
			rcHeader.Height = columnHeaderHeight;

			// Determine header width
			//
			int groupHeaderHeight = null != bandHeaderMetricsCache 
				? bandHeaderMetricsCache.GroupHeaderHeight : this.Band.GroupHeaderHeight;
			UltraGridGroup parentGroup = this.GroupResolved;
			if ( null != parentGroup && this.LastItemInLevel )
			{
				// Determine the parent group's header rectangle
				//
				Rectangle tmpGroupRect = new Rectangle( 0, 0, 0, 0 );
				parentGroup.CalculateHeaderRect( ref tmpGroupRect, ref prcFixedHeaders, bandHeaderMetricsCache );

				// Subtract the relative origin from the parent group's header width
				//
				int relativeOrigin = this.RelativeOrigin;
				rcHeader.Width = tmpGroupRect.Width - relativeOrigin;
			}
			else
			{
				// Column header width is just the OverallWidth
				//
				rcHeader.Width = this.OverallWidth;
			}
			
			// Set header rectangle height and offset, if any column header is in a separate area
			//
			short levelCount = (short)this.Band.ActualColDisplayLevels;
			if ( levelCount > 1 && this.Band.ColHeadersVisibleInSeparateAreaResolved )
			{
				int level = this.LevelResolved;

				// Set header rectangle height and offset for this level
				//
				int newHeight = rcHeader.Bottom / levelCount;
				rcHeader.Y = newHeight * level;
				rcHeader.Height -= newHeight * level;

				// Set header rectangle height for all levels other than the last level
				//
				if ( level < levelCount - 1 ) 
					rcHeader.Height = newHeight;
			}	

			this.AlignHeaderInFixedHeaderArea( ref rcHeader, ref prcFixedHeaders, bandHeaderMetricsCache );
		}

        private void AlignHeaderInFixedHeaderArea( ref Rectangle headerRect, ref Rectangle fixedHeaders,
			BandHeadersUIElement.BandHeaderMetricsCache bandHeaderMetricsCache )
        {
			int fixedHeaderHeight = null != bandHeaderMetricsCache 
				? bandHeaderMetricsCache.TotalHeaderHeight : this.Band.GetTotalHeaderHeight();

			// Bottom align the header.
			// 
			if ( fixedHeaders.Height > fixedHeaderHeight )
                headerRect.Offset( 0, fixedHeaders.Height - fixedHeaderHeight );
        }


		internal Activation ActivationResolved
		{
			get
			{
				UltraGridBase grid = this.Band.Layout.Grid;
				// A disabled grid disables editing, except in design mode. Otherwise the band's
				// update setting caps the column's own activation through MaxActivation.
				Activation bandAllowUpdate = ( ( (System.Windows.Forms.Control)grid ).Enabled || 
					grid.DesignMode ) ?
					( DefaultableBoolean.True == this.Band.AllowUpdateResolved ?
					Activation.AllowEdit : Activation.ActivateOnly ) :
					Activation.Disabled;

				return GridUtils.MaxActivation( this.CellActivation, bandAllowUpdate );
			}
		}


        internal bool IsWidthFixed( bool byMouse, bool duringGroupResize, UltraGridColumn fixedColumn )
        {
			UltraGridBand band = this.Band;

			// A column is visible only when its header is visible.
			//
			if ( null != band && band.GroupsDisplayed )
			{
				UltraGridGroup group = this.GroupResolved;

				if ( null != group && ! group.Expanded )
					return this.HiddenWhenParentGroupCollapsed;
			}

            if ( null != this.Band.Layout.Grid && this.Band.Layout.Grid.DesignMode )
                return false;

            // Must not render if hidden
            if ( this.Hidden )
                return true; 

            // The fixedColumn is the single col parameter that was passed into
            // AdjustColWidths method, so we need to respect that so we are
            // not overwriting a anchored resize
            //
            if ( this == fixedColumn )
                return true; 

			// User isn't allowed to resize the column with mouse at all
			// 
			if ( byMouse && AllowColSizing.None == this.Band.AllowColSizingResolved )
				return true;

			if ( byMouse )
			{
				// Only lock the width if the column has LockedWidth set to true.
				// 
				if ( this.LockedWidth )
					return true;
			}

			return false;
        }

        /// <summary>
        /// Retrieves the min and max width of the column for resizing
        /// </summary>
        /// <param name="byMouse"></param>
        /// <param name="adjustGroupWidthAlso"></param>
        /// <param name="minWidth"></param>
        /// <param name="maxWidth"></param>
		internal void GetColumnWidthRange( bool byMouse, bool adjustGroupWidthAlso,
			ref int minWidth, ref int maxWidth )
        {
            //  Don't do anything if this column is no longer visible _OR_
			// its passed into AdjustColWidths method as a fixed column, in
			// which case its width needs to be respected.
			//            
			if ( this.IsWidthFixed( byMouse, false, null ) )
			{
				minWidth = maxWidth = this.GetActualWidth( );
				return;
			}

			UltraGridGroup group = this.GroupResolved;

            if ( null != group && 
				 null != this.Band && 
				 RowLayoutStyle.None == this.Band.RowLayoutStyle )
            {
				// Temporaries are used because a ref parameter cannot be passed straight through
				// as ref to the group call here; the group then decides the range for grouped
				// columns in non-row-layout bands.
				int tmpVar1 = minWidth;
				int tmpVar2 = maxWidth;
                group.GetColumnWidthRange( byMouse, adjustGroupWidthAlso, this, 
                    ref tmpVar1, ref tmpVar2 );
				minWidth = tmpVar1;
				maxWidth = tmpVar2;
                return;
            }else
			{
				minWidth = this.MinWidthActual ;
				maxWidth = this.MaxWidthActual;
			}            
		}

        /// <summary>
        /// Synchronizes the widths of the other columns in the synchronized column list
        /// with the change in width of this column.
        /// </summary>
		/// <param name="deltaWidth"></param>
		/// <param name="includeSameBandColumns"></param>
		internal void SynchColsOnWidthChange( int deltaWidth, bool includeSameBandColumns )
		{
			// Delta width has to be non zero if we are going to syncronize the widths of the
			// columns.
			//
			if ( 0 != deltaWidth )
			{
				// First col in the linked list
				//
				UltraGridColumn firstCol = this.GetSynchronizedCol( NavigateType.First );

				// Loop over all the widths
				//
				for ( UltraGridColumn col = firstCol; null != col; col = col.GetSynchronizedCol( ) )
				{
					// If this is the same column then don't do anything.
					//
					if ( this == col )
						continue;

					// If this column is not to be updated then continue.
					//
					if ( ! includeSameBandColumns && this.Band == col.Band )
						continue;

					// The delta is applied to each column's displayed width, which is 0 when the
					// column is hidden and is the drag width while dragging. Only the minimum
					// clamps the result; MaxWidth is not enforced here.
					col.width = col.GetActualWidth( ) + deltaWidth;
					col.width = Math.Max( col.width, col.MinWidthActual );
					col.hasWidthSet = true;

					// A synchronizedWidth of 0 means the column is not currently holding a
					// synchronized width, so it is only kept in step when it is already non-zero.
					if ( 0 != col.synchronizedWidth )
						col.synchronizedWidth = col.width;
				}
			}
		}

		/// <summary>
		/// Returns the origin of this column
		/// </summary>
		internal int Origin
		{	
			get
			{
				// Widen the range if row selector is included
				//
				int preRowArea = 0;

				if ( this.Header.FirstItem )
					preRowArea = this.Header.Band.RowSelectorExtent;

				return this.header.Origin - preRowArea;
			}
		}


        /// <summary>
        /// Synchronizes this and other columns in the linked list.
        /// </summary>
        internal void Synchronize()
        {
            // isSynchronized stops a column being processed twice in one pass, because
            // GetSynchedColsRightCoordRange calls AdjustOriginDuringColSynch on every other column
            // in the list, and that sets the flag.
            if (this.isSynchronized || this.HiddenResolved == true)
                return;

            // Used by the layout to reposition and resize the header area 
            // stuff before calling this method
            //
            this.AdjustOriginDuringColSynch(); 

            // if there is only one element in the col list then don't proceed
            //
            if( ( null == this.NextLinkedListItem ) 
                && ( null == this.PrevLinkedListItem ) )
                return ;

            // First get the two points... one part of the convex hull
            // that must be maintained between synchronized columns, then
            // update the elements specified.
			int rightMostCurr = 0;
			int rightMostMin = 0;
			int leftMostMax = 0;
			GetSynchedColsRightCoordRange( ref rightMostCurr, ref rightMostMin, ref leftMostMax );

			// transform back to virtual space - this is the width we'll go for
			//
			UltraGridColumn firstCol = this.GetSynchronizedCol( NavigateType.First );
			// All three values are absolute right edges, not widths. For example, current edges
			// 120 and 150, a max edge of 140 and a min edge of 130 give min(150,140)=140, then
			// max(140,130)=140.
			int newWidth = rightMostCurr;

			// Make sure the new width leaves enough room for all the columns
			//
			if ( leftMostMax > 0 )		
				newWidth = Math.Min( newWidth, leftMostMax );

			// Make sure the new width leaves enough room for all the columns
			//
			newWidth = Math.Max( newWidth, rightMostMin );

			// One more loop to adjust the width based on the newWidth
			//
			for ( UltraGridColumn col = firstCol; 
				  null != col; 
				  col = col.GetSynchronizedCol( ) )
			{
				// get each col in the linked list and update the widths as necessary
				//
				int tmpLeft = newWidth - ( col.Header.OverallOrigin + col.Header.Extent ) ;

				col.AdjustWidthDuringColSynch( tmpLeft );
			}
		}


        /// <summary>
        /// Adjusts the origin before synchronization
        /// </summary>
        internal void AdjustOriginDuringColSynch( )
        {
            // The flag is set before any recursive work so that headers synchronized below cannot
            // re-enter this column.
            this.isSynchronized = true; 

            ColumnHeader colHeader = this.Header;

            UltraGridBand tmpBand = this.Band;

            if ( tmpBand != null &&
                tmpBand.AllowColSizingResolved == AllowColSizing.Synchronized )
            {
                UltraGridLayout tmpLayout = tmpBand.Layout;

                if ( tmpLayout != null &&
					tmpLayout.HasColSpan )
                {
					HeadersCollection orderedHeaders = tmpBand.OrderedHeaders;

					if ( null != orderedHeaders )
					{
						UltraGridGroup group = this.GroupResolved;

						// Headers ordered before this column, or before this column's group, are
						// synchronized first because their positions feed into this header's
						// origin when column spans are in use.
						for ( int i = 0, count = orderedHeaders.Count; i < count; i++ )
						{
							HeaderBase header = orderedHeaders[ i ];

							if ( header.Hidden )
								continue;

							if ( header.IsGroup )
							{
								// Process any prior headers as well since they may end up on 
								// the left once the non synched cols are synchronized.
								if ( header == group.Header )
									break;
							}
							else
							{
								// If we found our header then we are done
								if ( header == colHeader )
									break;
							}

							header.Synchronize( );
						}
					}
                }
            }

			// Only ungrouped columns in the shared scroll region have their origin set here;
			// grouped columns are positioned through their group.
			if ( null == this.GroupResolved && 
				 colHeader.ExclusiveColScrollRegion == null )
				colHeader.SetOrigin( relativeOrigin + this.Band.OriginAdjustmentDuringColSynch );
        }

        /// <summary>
        /// Retrieves the range of widths the column can be resized to.
        /// </summary>
		internal void GetResizeRange( ref int minWidth, ref int maxWidth )
		{
			minWidth = this.MinWidthActual;
			maxWidth = this.MaxWidthActual;

			// Make sure that we're not in the middle of anything
			//
			if ( ( null == this.NextLinkedListItem ) 
				&& ( null == this.PrevLinkedListItem ) )
				return;

			int leftMostMax = 0;
			int rightMostMin = 0;
			int rightMostCurr = 0;

			GetSynchedColsRightCoordRange( 
				ref rightMostCurr, 
				ref rightMostMin, 
				ref leftMostMax ); 

            int extent = this.Header.OverallExtent;
			int rightMostOrigin = this.Header.OverallOrigin + extent;

			// For the first ungrouped column the extent includes the pre-row area, which is not
			// resizable width, so it is removed before the limits are derived.
			if ( this.FirstItem && null == this.GroupResolved )
				extent -= this.Band.PreRowAreaExtent;

			// The minimum width shrinks the column only as far as the furthest minimum right edge
			// allows. For example, with extent 100, right edge 300 and min edge 260, the minimum
			// width is 100-(300-260)=60.
			minWidth = extent - ( rightMostOrigin - rightMostMin );

			if ( leftMostMax > 0 )
			{
				maxWidth = extent + leftMostMax - rightMostOrigin;
				// The maximum is never reported below the current extent, even when another
				// column's limit is already exceeded.
				maxWidth = Math.Max( extent, maxWidth );
			}
		}

		/// <summary>
		/// Computes three right-edge coordinates across every column in this synchronized list:
		/// rightMostCurr is the furthest current right edge, rightMostMin the furthest right edge
		/// any column's minimum width forces, and leftMostMax the nearest right edge any maximum or
		/// locked width allows. leftMostMax comes back as 0 when no column in the list limits it.
		/// </summary>
		private void GetSynchedColsRightCoordRange( ref int rightMostCurr, ref int rightMostMin, ref int leftMostMax )
		{
			UltraGridColumn firstCol = this.GetSynchronizedCol( NavigateType.First );

			bool definedRightMostMax;

			// First calculate the actual and max right-most co-ordinates (relative to 
			// the locked portion of the grid or a scrollable area). Also calculate
			// the min right-most co-ordinate that is permissible for this column if 
			// the column has no maxWidth set.
			//
			// Get the virtual coordinate
			int origin = this.Header.OverallOrigin;
			int preRowArea = this.Header.RowSelectorExtent;

			origin += preRowArea;

			rightMostCurr = origin + Extent;

			// A locked width pins this column's right edge in both directions, except in design
			// mode where locking is ignored for this column.
			if (this.LockedWidth && this.Layout.Grid.DesignMode == false)
			{
				rightMostMin	= rightMostCurr;
				leftMostMax		= rightMostCurr;
				definedRightMostMax = true;
			}
			else
			{
				rightMostMin	= origin + MinWidthActual;
				leftMostMax		= origin + MaxWidthActual;
				definedRightMostMax = (MaxWidthActual != 0);
			}

			UltraGridColumn col;

			// When auto fitting, the right-most co-ordinate of the band with the most
			// synchronized positions is used.
			//
			bool autoFitAllColumns = null != this.Layout && this.Layout.AutoFitAllColumns;
			UltraGridBand widestBand = this.Band;
			int widestRightMost = rightMostCurr;

			for ( col = firstCol; null != col; col = col.GetSynchronizedCol( ) )
			{
				if( this == col )
					continue; 

				// Synchronize this column first.
				//
				col.AdjustOriginDuringColSynch( );

				// Get the virtual coordinate
				origin = col.Header.OverallOrigin;
				preRowArea = col.Header.RowSelectorExtent;

				origin += preRowArea;

				int minRightMost	= origin + col.MinWidthActual;
				int maxRightMost	= origin + col.Extent;

				if (col.LockedWidth)
				{
					// We're going to bump the minimum right-most co-ordinate here, if required
					// because LockWidth is true. As such, the value of the bumped coordinate
					// canot be used to narrow down the calculated maximum.
					//
					minRightMost = maxRightMost;

					// Until some column defines a maximum, leftMostMax holds no real limit, so the
					// first defining column sets it outright rather than taking the minimum
					// against a meaningless value.
					if(definedRightMostMax) 
					{
						leftMostMax = Math.Min(leftMostMax, maxRightMost);
					}
					else 
					{
						leftMostMax = maxRightMost;
						definedRightMostMax = true;
					}
				}
				else
				{
					if (col.MaxWidthActual != 0)
					{
						int RightMostMax;
						RightMostMax = origin + col.MaxWidthActual;


						if (definedRightMostMax)
						{
							leftMostMax = Math.Min(leftMostMax, RightMostMax);
						}
						else
						{
							leftMostMax = RightMostMax;
							definedRightMostMax = true;
						}
					}
				}

				rightMostMin	= Math.Max( rightMostMin,  minRightMost);
				rightMostCurr	= Math.Max( rightMostCurr, maxRightMost);   

				// When auto fitting, the band with the most sync positions wins. Ties keep the
				// earlier band, so this column's band is kept unless another is strictly wider.
				if ( autoFitAllColumns &&
					 col.Band.GetTotalColSyncPositions( null ) > widestBand.GetTotalColSyncPositions( null ) )
				{
					widestBand = col.Band;
					widestRightMost = maxRightMost;
				}
			}

			// We've stepped through all the sync'ed cols and taken care of the
			// LockWidth and MaxWidthvalues. The leftMostMax value is a candidate
			// for this.MaxWidth.
			// 
			if ( ! definedRightMostMax )
				leftMostMax = 0;

			if ( autoFitAllColumns )
				rightMostCurr = widestRightMost;
		}

        /// <summary>
        /// Inserts this column after the existing one in the linked list
        /// </summary>
        internal void InsertAfterLinkedList( UltraGridColumn existing )
		{
			// Remove this column from the linked list to begin with
			//
			this.RemoveFromLinkedList();

			// Inserting is done by removing first, so a column already in a list is unlinked
			// before being relinked and can never appear twice.
			this.prevLinkedColumn = existing;
			this.nextLinkedColumn = existing.nextLinkedColumn;
			
			// This now becomes the next of the given column.
			//
			existing.nextLinkedColumn = this;
			if( null != this.nextLinkedColumn )
				this.nextLinkedColumn.prevLinkedColumn = this;
        }

		/// <summary>
		/// Removes this column from the syhcnronized column list
		/// </summary>
		internal void RemoveFromSynchronizedColList()
		{
			this.RemoveFromLinkedList();
			// A column leaving the list drops its synchronized width, so a later width sync leaves
			// it alone.
			this.synchronizedWidth = 0;
		}

        /// <summary>
        /// Removes the this column from the linked list.
        /// </summary>
        private void RemoveFromLinkedList( )
        {
            if( null != this.nextLinkedColumn )
                this.nextLinkedColumn.prevLinkedColumn = this.prevLinkedColumn ;

            if( null != this.prevLinkedColumn )
                this.prevLinkedColumn.nextLinkedColumn = this.nextLinkedColumn ;

            this.nextLinkedColumn = null;
            this.prevLinkedColumn = null;
        }

		/// <summary>
		/// Retrieves the next item in the linked list.
		/// </summary>
		internal UltraGridColumn NextLinkedListItem
		{
			get
			{
				return this.nextLinkedColumn;
			}
		}

		/// <summary>
		/// Retrieves the prev item in the linked list.
		/// </summary>
		internal UltraGridColumn PrevLinkedListItem
		{
			get
			{
				return this.prevLinkedColumn;
			}
		}

		internal void AdjustWidthDuringColSynch( int adjustment )
		{
			// A zero adjustment leaves the synchronized width unchanged, but the scroll region or
			// band is still notified.
			if ( adjustment != 0 )
				this.synchronizedWidth = this.GetActualWidth() + adjustment;

			UltraGridGroup group = this.GroupResolved;

			if ( null == group )
			{
				ColScrollRegion scrollRegion = this.Header.ExclusiveColScrollRegion;
				if ( null != scrollRegion )
					scrollRegion.AdjustWidthDuringColSynch( this.Header, adjustment );
                else
				    this.Band.AdjustWidthDuringColSynch( adjustment );
			}

        }

        /// <summary>
        /// Retrieves the MaxWidth based on whether it's zero and Min is non zero.
        /// </summary>
        internal int MaxWidthActual
        {
            get
            {
				// A maximum with no minimum is passed through Math.Max against MinWidth, which
				// returns maxWidth when MinWidth is 0.
				if ( this.minWidth == 0 && this.maxWidth != 0 )
					return Math.Max( this.MinWidth, this.maxWidth );

                return this.MaxWidth;
            }
        }

        /// <summary>
        /// Retrieves the MinWidth 
        /// </summary>
        internal int MinWidthActual
        {
            get
            {
                return this.MinWidth;
            }
        }
                
        #endregion Private/Internal Methods
        
		#region Public Methods

		/// <summary>
		/// Returns the column related to the visible column implied by the given relative position off this column.
		/// </summary>
		/// <param name="relation">Specifies the relative position of the related column. If the relative column is not visible,
		/// then the relative column next to it and visible is returned.</param>
		/// <returns>The column having the visible relative position of this column as specified by the passed in relation
		/// parameter. Null if no such column exists.</returns>
		public UltraGridColumn GetRelatedVisibleColumn( VisibleRelation relation )
		{
			if ( null == this.band )
				return null;

			return this.band.GetRelatedVisibleCol( this, UltraGridBand.MapToNavigateType( relation ), true );
		}

		#endregion Public Methods


		#region Private/Internal Methods

        /// <summary>
        /// Gets the next column in the synchronized column list
        /// </summary>
		internal UltraGridColumn GetSynchronizedCol( )
		{
			return this.GetSynchronizedCol( NavigateType.Next );
		}

        /// <summary>
        /// Gets the Column in a position relative to this one using the direction supplied
        /// </summary>
		internal UltraGridColumn GetSynchronizedCol( NavigateType navType )
		{
			// Synchronized lists exist only for display, print and export layouts; any other
			// layout reports no neighbours.
			if ( ! this.Layout.IsDisplayLayout && ! this.Layout.IsPrintLayout && ! Layout.IsExportLayout )
				return null;

			this.Layout.ValidateSynchronizedColLists();

			UltraGridColumn retCol = null;

			switch ( navType )
			{
				case NavigateType.First:
				case NavigateType.Topmost:
					retCol = this.PrevLinkedListItem;

					// First and Last recurse one link per step, so the recursion depth equals the
					// length of the list.
					if ( retCol != null )
						retCol = retCol.GetSynchronizedCol( navType );
					else
						retCol = this;

					break;

				case NavigateType.Last:
				case NavigateType.Bottommost:
					retCol = this.NextLinkedListItem;
					if ( retCol != null )
						retCol = retCol.GetSynchronizedCol( navType );
					else
						retCol = this;

					break;

				case NavigateType.Next:
				case NavigateType.Below:
					retCol = this.NextLinkedListItem;
					break;

				case NavigateType.Prev:
				case NavigateType.Above:
					retCol = this.PrevLinkedListItem;
					break;
			}

			return retCol;
		}


		internal void SetWidth( int newWidth, bool byMouse, bool fireEvents, bool adjustAllColsInGroup, bool adjustGroupWidthAlso, bool syncOtherColumns )
		{
			this.SetWidth( newWidth, byMouse, fireEvents, adjustAllColsInGroup, adjustGroupWidthAlso, syncOtherColumns, false );
		}

        #endregion Private/Internal Methods

		#region Column state

		private UltraGridBand band;
		private ColumnHeader header;
		private UltraGridGroup group;
		private int groupId;
		private int width;
		private int minWidth;
		private int level;
		private bool hidden;
		private bool hiddenWhenParentGroupCollapsed = true;
		private bool bound;
		private bool cachedIsChaptered;
		private Type dataType;
		private PropertyDescriptor propertyDescriptor;
		private object defaultAddRowCellValue;
		private ColumnStyle style = ColumnStyle.Default;
		private string maskInputString;
		private Infragistics.Win.UltraWinMaskedEdit.ParsedMask parsedMask;
		private string format;
		private IFormatProvider formatInfo;
		private FormulaHolder formulaHolder;
		private ColumnReference calcReference;
		private object formulaErrorValue;
		private ValueConstraint constraint;
		private XsdConstraintFlags xsdSuppliedConstraints;
		private IValueList valueList;
		private int valueListId;
		private string valueListControlName;
		private EmbeddableEditorBase embeddableEditor;
		private EmbeddableEditorBase lastEmbeddableEditor;
		private EmbeddableEditorBase lastCachedStyleEditor;
		private ColumnStyle lastCachedStyle;
		private EditorWithCombo defaultEditorWithCombo;
		private bool defaultEditorDirtyFlag = true;
		private int verifyEditorVersionNumber;
		private Control editorControl;
		private string editorControlName;
		private System.ComponentModel.Component editorComponent;
		private string editorComponentName;
		private EmbeddableEditorOwnerInfo editorOwnerInfo;
		private GridEmbeddableEditorOwnerInfoBase filterOperandEditorOwnerInfo;
		private GridEmbeddableEditorOwnerInfoBase filterOperatorEditorOwnerInfo;
		private int cellChildElementsCacheVersion;
		private SortIndicator sortIndicator = SortIndicator.None;
		private SortIndicator tempSortIndicator = SortIndicator.None;
		private bool isGroupByColumn;
		private bool tempIsGroupByColumn;
		private int groupByHierarchyVersion;
		private DefaultableBoolean allowGroupBy = DefaultableBoolean.Default;
		private DefaultableBoolean allowRowFiltering = DefaultableBoolean.Default;
		private AllowRowSummaries allowRowSummaries = AllowRowSummaries.Default;
		private DefaultableBoolean autoEditMode = DefaultableBoolean.Default;
		private TipStyle tipStyleCell = TipStyle.Default;
		private string customFilterDialogCaption;
		private FilterOperandDropDownItems filterOperandDropDownItems = FilterOperandDropDownItems.Default;
		private Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker spellChecker;
		private int unboundRelativePosition;
		private ColumnCloneData cloneData;
		internal bool isCloneForEvents;
		private string forceApplyResources = string.Empty;
		private int pendingSortedIndex = -1;
		private UltraGridColumn nextLinkedColumn;
		private UltraGridColumn prevLinkedColumn;
		internal int synchronizedWidth;
		private int widthDuringDrag;
		private WeakReference lastCheckedRadioButtonCellRef;
		private bool isProcessingHeaderCheckStateChange;
		private AppearanceCache cellAppearanceCache;
		private AppearanceCache selectedCellAppearanceCache;
		private int lastVerifiedCellAppearanceCacheVersion;
		private MergedCellsCollection mergedCells;
		private IValueAppearance valueBasedAppearance;
		private Infragistics.Win.AppearanceHolder groupByRowConnectorAppearanceHolder;
		private Infragistics.Win.AppearanceHolder groupByRowAppearanceHolder;

		// The width the last column gets beyond its own when the columns are fitted to the
		// grid by extending the last one.
		internal int AutoFitExtendLastColumn_WidthDelta;

		private AutoCompleteMode autoCompleteMode = AutoCompleteMode.Default;
		private AutoSuggestFilterMode autoCompleteFilterMode = AutoSuggestFilterMode.Default;
		private DefaultableBoolean autoSizeEdit = DefaultableBoolean.Default;
		private ColumnAutoSizeMode autoSizeMode = ColumnAutoSizeMode.Default;
		private ButtonDisplayStyle? buttonDisplayStyle;
		private Activation activation = Activation.AllowEdit;
		private CellClickAction? cellClickAction;
		private CellDisplayStyle? cellDisplayStyle;
		private CharacterCasing characterCasing = CharacterCasing.Normal;
		private short colSpan = 1;
		private string columnChooserCaption;
		private ExcludeFromColumnChooser excludeFromColumnChooser = ExcludeFromColumnChooser.Default;
		private DefaultableBoolean filterClearButtonVisible = DefaultableBoolean.Default;
		private FilterComparisonStyle? filterComparisonStyle;
		private FilterComparisonType? filterComparisonType;
		private FilterEvaluationTrigger? filterEvaluationTrigger;
		private FilterOperandStyle? filterOperandStyle;
		private FilterOperatorDefaultValue filterOperatorDefaultValue = FilterOperatorDefaultValue.Default;
		private FilterOperatorDropDownItems filterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
		private FilterOperatorLocation? filterOperatorLocation;
		private GroupByMode? groupByMode;
		private DefaultableBoolean hiddenWhenGroupBy = DefaultableBoolean.Default;
		private DefaultableBoolean hiddenWhenGroupByOverride = DefaultableBoolean.Default;
		private DefaultableBoolean ignoreMultiCellOperation = DefaultableBoolean.Default;
		private ImeMode imeMode = ImeMode.Inherit;
		private InvalidValueBehavior? invalidValueBehavior;
		private bool lockedWidth;
		private Infragistics.Win.UltraWinMaskedEdit.MaskMode maskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
		private Infragistics.Win.UltraWinMaskedEdit.MaskMode maskDataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
		private Infragistics.Win.UltraWinMaskedEdit.MaskMode maskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
		private MergedCellContentArea? mergedCellContentArea;
		private MergedCellEvaluationType? mergedCellEvaluationType;
		private IMergedCellEvaluator mergedCellEvaluator;
		private MergedCellStyle? mergedCellStyle;
		private Nullable nullable = Nullable.Automatic;
		private string nullText;
		private char padChar = ' ';
		private char promptChar = '_';
		private bool proportionalResize;
		private ReserveSortIndicatorSpaceWhenAutoSizing? reserveSortIndicatorSpaceWhenAutoSizing;
		private DefaultableBoolean showCalculatingText = DefaultableBoolean.Default;
		private ShowInkButton showInkButton = ShowInkButton.Default;
		private System.Collections.IComparer comparer;
		private System.Collections.IComparer rowFilterComparer;
		private System.Collections.IComparer groupByComparer;
		private IGroupByEvaluator groupByEvaluator;
		private SortComparisonType? sortComparisonType;
		private DefaultableBoolean supportDataErrorInfo = DefaultableBoolean.Default;
		private int tabIndex = -1;
		private bool tabStop = true;
		private bool useEditorMaskSettings;
		private bool vertScrollBar;
		private SortDirection initialSortDirection = SortDirection.Default;
		private Infragistics.Win.AppearanceHolder cellAppearanceHolder;
		private Infragistics.Win.AppearanceHolder cellButtonAppearanceHolder;
		private Infragistics.Win.AppearanceHolder maskLiteralsAppearanceHolder;
		private Infragistics.Win.AppearanceHolder mergedCellAppearanceHolder;
		private Infragistics.Win.AppearanceHolder formulaErrorAppearanceHolder;
		private Infragistics.Win.AppearanceHolder filterCellAppearanceHolder;
		private Infragistics.Win.AppearanceHolder filterOperatorAppearanceHolder;

		#endregion Column state

		#region Constructors

		internal UltraGridColumn( UltraGridBand band ) : this( band, null )
		{
		}

		internal UltraGridColumn( UltraGridBand band, string key ) : base( key )
		{
			this.Reset( );
			this.band = band;
		}

		/// <summary>
		/// Creates a column with the key, as the designer writes it; the band's columns take it in.
		/// </summary>
		/// <param name="key">The key of the column.</param>
		public UltraGridColumn( string key ) : this( key, -1 )
		{
		}

		/// <summary>
		/// Creates a column with the key and, for an unbound column, its position among the bound
		/// columns (-1 for a bound column).
		/// </summary>
		public UltraGridColumn( string key, int unboundRelativePosition ) : this( key, unboundRelativePosition, null )
		{
		}

		/// <summary>
		/// Creates a column with its value list, given by the value list's id or the name of its
		/// drop-down control.
		/// </summary>
		public UltraGridColumn( string key, int unboundRelativePosition, object valueListKey ) : base( key )
		{
			this.Reset( );
			this.unboundRelativePosition = unboundRelativePosition;

			if ( valueListKey is string )
				this.valueListControlName = (string)valueListKey;
			else if ( valueListKey is int )
				this.valueListId = (int)valueListKey;
		}

		/// <summary>
		/// Creates a column that is sorted, or grouped by, at the position among the band's sorted
		/// columns.
		/// </summary>
		public UltraGridColumn( string key, int unboundRelativePosition, object valueListKey, int sortedIndex, SortIndicator sortIndicator, bool isGroupByColumn )
			: this( key, unboundRelativePosition, valueListKey )
		{
			this.pendingSortedIndex = sortedIndex;
			this.sortIndicator = sortIndicator;
			this.isGroupByColumn = isGroupByColumn;
		}

		/// <summary>
		/// Creates a column in the group with the id, at the position and level in it.
		/// </summary>
		public UltraGridColumn( string key, int unboundRelativePosition, object valueListKey, int groupId, int groupIndex, int level )
			: this( key, unboundRelativePosition, valueListKey )
		{
			this.groupId = groupId;
			this.level = level;
		}

		/// <summary>
		/// Creates a column in a group that is also sorted, or grouped by.
		/// </summary>
		public UltraGridColumn( string key, int unboundRelativePosition, object valueListKey, int groupId, int groupIndex, int level,
			int sortedIndex, SortIndicator sortIndicator, bool isGroupByColumn )
			: this( key, unboundRelativePosition, valueListKey, groupId, groupIndex, level )
		{
			this.pendingSortedIndex = sortedIndex;
			this.sortIndicator = sortIndicator;
			this.isGroupByColumn = isGroupByColumn;
		}

		#endregion Constructors

		#region Band, Header, Index

		/// <summary>
		/// Returns the band the column belongs to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridBand Band
		{
			get
			{
				return this.band;
			}
		}

		/// <summary>
		/// Returns the column's header.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ColumnHeader Header
		{
			get
			{
				if ( null == this.header )
				{
					this.header = new ColumnHeader( this );
					this.header.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.header;
			}
		}

		internal bool IsHeaderAllocated
		{
			get
			{
				return null != this.header;
			}
		}

		/// <summary>
		/// Returns true when the header has settings to persist.
		/// </summary>
		protected bool ShouldSerializeHeader( )
		{
			return null != this.header && this.header.ShouldSerialize( );
		}

		/// <summary>
		/// Returns the column's index in its band's columns.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			get
			{
				return null != this.band ? this.band.Columns.IndexOf( this ) : -1;
			}
		}

		#endregion Band, Header, Index

		#region Width, MinWidth

		/// <summary>
		/// The width of the column; an unset width is the cell's default width.
		/// </summary>
		public int Width
		{
			get
			{
				return this.width > 0 ? this.width : this.CellWidthDefault;
			}
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "Width" );

				if ( null == this.band || null == this.band.Layout )
				{
					this.width = value;
					this.hasWidthSet = true;
					this.NotifyPropChange( PropertyIds.Width );
					return;
				}

				this.SetWidth( value, false, false, true, true, true );
			}
		}

		/// <summary>
		/// Returns true when the width was set.
		/// </summary>
		protected bool ShouldSerializeWidth( )
		{
			return this.hasWidthSet && this.width > 0;
		}

		/// <summary>
		/// The width a cell of the column gets when no width is set: the header caption's width
		/// with some room, at least the grid's default.
		/// </summary>
		internal int CellWidthDefault
		{
			get
			{
				return Math.Max( UltraGridColumn.DefaultColumnWidth, this.MinWidthActual );
			}
		}

		internal const int DefaultColumnWidth = 100;

		/// <summary>
		/// The smallest width the user can size the column to; 0 for no limit.
		/// </summary>
		public int MinWidth
		{
			get
			{
				return this.minWidth;
			}
			set
			{
				if ( this.minWidth == value )
					return;

				if ( value < 0 || ( value != 0 && this.maxWidth != 0 && value > this.maxWidth ) )
					throw new ArgumentOutOfRangeException( "MinWidth" );

				this.minWidth = value;

				if ( this.width > 0 && this.width < value )
					this.Width = value;

				this.NotifyPropChange( PropertyIds.Width );
			}
		}

		/// <summary>
		/// Returns true when MinWidth is set.
		/// </summary>
		protected bool ShouldSerializeMinWidth( )
		{
			return 0 != this.minWidth;
		}

		#endregion Width, MinWidth

		#region Hidden

		/// <summary>
		/// Whether the column is hidden.
		/// </summary>
		public bool Hidden
		{
			get
			{
				return this.hidden;
			}
			set
			{
				if ( this.hidden == value )
					return;

				this.hidden = value;

				if ( null != this.band )
				{
					if ( this.band.UseRowLayoutResolved )
						this.band.DirtyRowLayoutCachedInfo( );

					this.band.BumpFixedHeadersVerifyVersion( );
				}

				this.NotifyPropChange( PropertyIds.Hidden );
			}
		}

		/// <summary>
		/// Returns true when Hidden is set.
		/// </summary>
		protected bool ShouldSerializeHidden( )
		{
			return this.hidden;
		}

		internal bool HiddenInternal
		{
			get
			{
				return this.hidden;
			}
		}

		/// <summary>
		/// Whether the column is effectively hidden: hidden itself, chaptered, in a hidden group or
		/// collapsed parent group, or hidden while rows are grouped by it.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HiddenResolved
		{
			get
			{
				if ( this.hidden || null == this.band )
					return true;

				if ( this.IsChaptered )
					return true;

				UltraGridGroup group = this.GroupResolved;

				if ( null != group )
				{
					if ( group.HiddenResolved )
						return true;

					if ( !group.Expanded && this.hiddenWhenParentGroupCollapsed )
						return true;
				}

				if ( this.isGroupByColumn )
				{
					DefaultableBoolean hiddenWhenGroupBy = this.hiddenWhenGroupByOverride != DefaultableBoolean.Default
						? this.hiddenWhenGroupByOverride : this.hiddenWhenGroupBy;

					if ( DefaultableBoolean.True == hiddenWhenGroupBy )
						return true;
				}

				return false;
			}
		}

		#endregion Hidden

		#region Group, Level

		/// <summary>
		/// The group the column is in, or null.
		/// </summary>
		[Browsable( false )]
		public UltraGridGroup Group
		{
			get
			{
				return this.group;
			}
			set
			{
				if ( this.group == value )
					return;

				this.SetGroup( value, -1, this.level );
			}
		}

		internal int GroupId
		{
			get
			{
				return null != this.group ? this.group.InternalID : this.groupId;
			}
		}

		/// <summary>
		/// The group the column shows in: its row layout parent group in a group layout, else its
		/// group while the band shows groups.
		/// </summary>
		[Browsable( false )]
		public UltraGridGroup GroupResolved
		{
			get
			{
				if ( null == this.band )
					return this.group;

				if ( this.band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
					return null != this.rowLayoutColumnInfo ? this.rowLayoutColumnInfo.ParentGroup : null;

				if ( this.band.UseRowLayoutResolved || !this.band.GroupsDisplayed )
					return null;

				return this.group;
			}
		}

		/// <summary>
		/// The level of the column in its group.
		/// </summary>
		public int Level
		{
			get
			{
				return this.level;
			}
			set
			{
				if ( this.level == value )
					return;

				this.level = value;
				this.NotifyPropChange( PropertyIds.Level );
			}
		}

		/// <summary>
		/// Returns true when the column is on a level other than the first.
		/// </summary>
		protected bool ShouldSerializeLevel( )
		{
			return 0 != this.level;
		}

		internal int IndexInGroup
		{
			get
			{
				return null != this.group ? this.group.Columns.IndexOf( this ) : -1;
			}
		}

		#endregion Group, Level

		#region Data binding

		/// <summary>
		/// Returns true when the column is bound to a field of the data source.
		/// </summary>
		[Browsable( false )]
		public bool IsBound
		{
			get
			{
				return this.bound;
			}
		}

		/// <summary>
		/// Returns true when the column holds child rows (a chaptered column).
		/// </summary>
		[Browsable( false )]
		public bool IsChaptered
		{
			get
			{
				return this.cachedIsChaptered;
			}
		}

		/// <summary>
		/// The type of the column's values.
		/// </summary>
		public Type DataType
		{
			get
			{
				return null != this.dataType ? this.dataType : typeof( string );
			}
			set
			{
				if ( this.dataType == value )
					return;

				this.dataType = value;
				this.DirtyDefaultEditor( );
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		/// <summary>
		/// Returns true when an unbound column's data type is other than string.
		/// </summary>
		protected bool ShouldSerializeDataType( )
		{
			return !this.bound && null != this.dataType && typeof( string ) != this.dataType;
		}

		/// <summary>
		/// The property descriptor of the data source field the column is bound to.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public PropertyDescriptor PropertyDescriptor
		{
			get
			{
				return this.propertyDescriptor;
			}
		}

		// Binds the column to a field: its data type comes from the field and the column holds
		// child rows when the field is a list.
		internal void InitPropertyDescriptor( PropertyDescriptor propertyDescriptor, UltraGridBand[] bands )
		{
			this.propertyDescriptor = propertyDescriptor;
			this.bound = null != propertyDescriptor;

			if ( null == propertyDescriptor )
			{
				this.cachedIsChaptered = false;
				return;
			}

			// A bound column is keyed by its field's name.
			this.InternalResetInternedKey( );
			this.dataType = propertyDescriptor.PropertyType;
			this.cachedIsChaptered = typeof( System.Collections.IList ).IsAssignableFrom( propertyDescriptor.PropertyType )
				&& typeof( Array ) != propertyDescriptor.PropertyType && !propertyDescriptor.PropertyType.IsArray;

			this.DirtyDefaultEditor( );

			// A chaptered column loads its child band, bound to the field's list, while the band
			// hierarchy is shallower than the layout allows.
			if ( this.cachedIsChaptered && null != this.band && null != this.Layout
				&& this.band.HierarchicalLevel < this.Layout.MaxBandDepthEnforced - 1 )
			{
				string dataMember;
				System.Windows.Forms.BindingManagerBase bindingManager = this.CreateChildBandBindingManagerHelper( out dataMember );

				if ( null != bindingManager )
				{
					UltraGridBand childBand = this.Layout.Bands.GetChildBand( this );
					bool madeNow = null == childBand;

					if ( madeNow )
					{
						childBand = new UltraGridBand( this.Layout, this );
						this.Layout.Bands.InternalAddBand( childBand );
					}

					if ( childBand.BindingManager != bindingManager )
						childBand.InitListManager( bindingManager, dataMember, bands );

					// A child band made after the layout was loaded (its list had no rows until
					// now) takes the settings of the loaded band of its key, as the bands made at
					// binding do.
					BandsSerializer loadedBands = this.Layout.LoadedBandsInternal;
					if ( madeNow && null != loadedBands && loadedBands.Exists( childBand.Key ) )
						childBand.InitializeFrom( loadedBands[ childBand.Key ], PropertyCategories.All );
				}
			}
		}

		// The binding manager of the child list the column holds, through the grid's binding
		// context and the data member path of the column's band.
		internal System.Windows.Forms.BindingManagerBase CreateChildBandBindingManagerHelper( out string dataMember )
		{
			dataMember = null;

			UltraGridBase grid = null != this.Layout ? this.Layout.Grid : null;

			if ( null == grid || null == this.propertyDescriptor || null == grid.DataSource || null == grid.BindingContext )
				return null;

			string parentMember = this.band.DataMember;
			dataMember = null != parentMember && parentMember.Length > 0 ? parentMember + "." + this.propertyDescriptor.Name : this.propertyDescriptor.Name;

			try
			{
				return grid.BindingContext[ grid.DataSource, dataMember ];
			}
			catch ( ArgumentException )
			{
				return null;
			}
			catch ( IndexOutOfRangeException )
			{
				// Mono's binding context reads the current item of the parent list, which an
				// empty list has not.
				return null;
			}
		}

		internal System.Data.DataColumn GetDataColumn( )
		{
			System.Data.DataTable table = null != this.band ? this.band.List as System.Data.DataTable : null;

			if ( null == table && null != this.band && this.band.List is System.Data.DataView )
				table = ( (System.Data.DataView)this.band.List ).Table;

			if ( null == table || null == this.propertyDescriptor || !table.Columns.Contains( this.propertyDescriptor.Name ) )
				return null;

			return table.Columns[ this.propertyDescriptor.Name ];
		}

		/// <summary>
		/// The value a new row's cell starts with.
		/// </summary>
		public object DefaultCellValue
		{
			get
			{
				return this.defaultAddRowCellValue;
			}
			set
			{
				this.defaultAddRowCellValue = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		/// <summary>
		/// Returns true when DefaultCellValue is set.
		/// </summary>
		protected bool ShouldSerializeDefaultCellValue( )
		{
			return null != this.defaultAddRowCellValue;
		}

		// Converts a value to the column's data type; a value that can't be converted is
		// returned as it is.
		internal object ConvertValueToDataType( object value )
		{
			if ( null == value || value is DBNull )
				return value;

			Type type = Infragistics.Win.Utilities.GetUnderlyingType( this.DataType );

			if ( type.IsInstanceOfType( value ) )
				return value;

			try
			{
				return Convert.ChangeType( value, type, this.FormatInfo );
			}
			catch ( Exception )
			{
				return value;
			}
		}

		internal bool IsNullable
		{
			get
			{
				return Nullable.Disallow != this.nullable;
			}
		}

		internal bool IsReadOnly
		{
			get
			{
				return null != this.propertyDescriptor && this.propertyDescriptor.IsReadOnly;
			}
		}

		internal bool IsStillValid
		{
			get
			{
				return null != this.band && this.band.Columns.Contains( this );
			}
		}

		#endregion Data binding

		#region Editor

		/// <summary>
		/// The editor the column's cells use; when none is set, the column's default editor.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public EmbeddableEditorBase Editor
		{
			get
			{
				return this.GetEditor( null );
			}
			set
			{
				if ( this.embeddableEditor == value )
					return;

				this.embeddableEditor = value;
				this.DirtyDefaultEditor( );
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		// The editor for a row's cell: the one set on the column, else the editor component's or
		// control's, else the default editor for the column's style and data type.
		internal EmbeddableEditorBase GetEditor( UltraGridRow row )
		{
			if ( null != this.embeddableEditor )
				return this.embeddableEditor;

			IProvidesEmbeddableEditor provider = this.EditorComponentResolved as IProvidesEmbeddableEditor;

			if ( null != provider )
			{
				if ( null == this.lastEmbeddableEditor )
					this.lastEmbeddableEditor = provider.Editor;

				if ( null != this.lastEmbeddableEditor )
					return this.lastEmbeddableEditor;
			}

			return this.GetDefaultEditor( row );
		}

		/// <summary>
		/// The control whose editor the column's cells use.
		/// </summary>
		[Browsable( false )]
		public Control EditorControl
		{
			get
			{
				if ( null == this.editorControl && null != this.editorControlName && this.editorControlName.Length > 0
					&& !this.IsInDesigner )
				{
					Control control = Utilities.FindContainedComponentByName( GridUtils.GetRootControlForSearching( null != this.Layout ? this.Layout.Grid : null ), this.editorControlName ) as Control;

					if ( control is IProvidesEmbeddableEditor )
						this.InternalSetEditorControl( control );

					this.editorControlName = null;
				}

				return this.editorControl;
			}
			set
			{
				if ( this.editorControl == value )
					return;

				if ( null != value && !( value is IProvidesEmbeddableEditor ) )
					throw new ArgumentException( SR.GetString( "LE_ArgumentException_316" ), SR.GetString( "LE_ArgumentException_317" ) );

				this.InternalSetEditorControl( value );
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		private void InternalSetEditorControl( Control control )
		{
			this.editorControl = control;
			this.DirtyDefaultEditor( );
		}

		/// <summary>
		/// Returns true when an editor control is set.
		/// </summary>
		protected bool ShouldSerializeEditorControl( )
		{
			return null != this.editorControl;
		}

		internal bool IsInDesigner
		{
			get
			{
				return null != this.Layout && null != this.Layout.Grid && this.Layout.Grid.DesignMode;
			}
		}

		internal GridEmbeddableEditorOwnerInfoBase FilterOperandEditorOwnerInfo
		{
			get
			{
				if ( null == this.filterOperandEditorOwnerInfo )
					this.filterOperandEditorOwnerInfo = new FilterOperandEmbeddableEditorOwnerInfo( this );

				return this.filterOperandEditorOwnerInfo;
			}
		}

		internal GridEmbeddableEditorOwnerInfoBase FilterOperatorEditorOwnerInfo
		{
			get
			{
				if ( null == this.filterOperatorEditorOwnerInfo )
					this.filterOperatorEditorOwnerInfo = new FilterOperatorEmbeddableEditorOwnerInfo( this );

				return this.filterOperatorEditorOwnerInfo;
			}
		}

		internal int CellChildElementsCacheVersion
		{
			get
			{
				return this.cellChildElementsCacheVersion;
			}
		}

		internal void BumpCellChildElementsCacheVersion( )
		{
			this.cellChildElementsCacheVersion++;
		}

		#endregion Editor

		#region Style, mask, format

		/// <summary>
		/// The style of the column's cells, which picks their editor.
		/// </summary>
		public ColumnStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( this.style == value )
					return;

				this.style = value;
				this.DirtyDefaultEditor( );
				this.NotifyPropChange( PropertyIds.Style );
			}
		}

		/// <summary>
		/// Returns true when Style is set.
		/// </summary>
		protected bool ShouldSerializeStyle( )
		{
			return ColumnStyle.Default != this.style;
		}

		/// <summary>
		/// The input mask of the cells.
		/// </summary>
		public string MaskInput
		{
			get
			{
				return this.maskInputString;
			}
			set
			{
				if ( this.maskInputString == value )
					return;

				this.maskInputString = value;
				this.ClearCachedParsedMask( );
				this.DirtyDefaultEditor( );
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		/// <summary>
		/// Returns true when MaskInput is set.
		/// </summary>
		protected bool ShouldSerializeMaskInput( )
		{
			return null != this.maskInputString && this.maskInputString.Length > 0;
		}

		internal bool HasMask
		{
			get
			{
				return null != this.maskInputString && this.maskInputString.Length > 0;
			}
		}

		private void ClearCachedParsedMask( )
		{
			this.parsedMask = null;
		}

		// Applies the column's input mask to a text in the given mask mode; a text is returned as
		// it is when the column has no mask.
		internal string FormatWithMaskMode( string text, Infragistics.Win.UltraWinMaskedEdit.MaskMode maskMode )
		{
			if ( !this.HasMask || null == text )
				return text;

			if ( null == this.parsedMask )
				this.parsedMask = new Infragistics.Win.UltraWinMaskedEdit.ParsedMask( this.maskInputString, this.FormatInfo );

			return this.parsedMask.ApplyMask( text, maskMode, this.promptChar, this.padChar );
		}

		/// <summary>
		/// The format string the cells' values are shown with.
		/// </summary>
		public string Format
		{
			get
			{
				return this.format;
			}
			set
			{
				if ( this.format == value )
					return;

				this.format = value;
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		/// <summary>
		/// Returns true when Format is set.
		/// </summary>
		protected bool ShouldSerializeFormat( )
		{
			return null != this.format && this.format.Length > 0;
		}

		/// <summary>
		/// The format provider the cells' values are shown and parsed with.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IFormatProvider FormatInfo
		{
			get
			{
				return this.formatInfo;
			}
			set
			{
				this.formatInfo = value;
				this.NotifyPropChange( PropertyIds.Editor );
			}
		}

		/// <summary>
		/// The text cells show for a null value: the column's, else the band's.
		/// </summary>
		internal string NullTextResolved
		{
			get
			{
				if ( null != this.nullText )
					return this.nullText;

				return null != this.band ? this.band.NullText : string.Empty;
			}
		}

		// The column's setting, else the band's override, else the layout's, else the full editor.
		internal CellDisplayStyle GetCellDisplayStyleResolved( UltraGridRow row )
		{
			if ( null != this.cellDisplayStyle )
				return this.cellDisplayStyle.Value;

			if ( null != this.band && this.band.HasOverride && this.band.Override.ShouldSerializeCellDisplayStyle( ) )
				return this.band.Override.CellDisplayStyle;

			UltraGridLayout layout = this.Layout;

			if ( null != layout && layout.HasOverride && layout.Override.ShouldSerializeCellDisplayStyle( ) )
				return layout.Override.CellDisplayStyle;

			return CellDisplayStyle.FullEditorDisplay;
		}

		internal CellDisplayStyle GetCellDisplayStyleResolved( UltraGridCell cell )
		{
			return this.GetCellDisplayStyleResolved( null != cell ? cell.Row : null );
		}

		#endregion Style, mask, format

		#region Value constraints

		/// <summary>
		/// The constraint the cells' values are checked against.
		/// </summary>
		internal ValueConstraint Constraint
		{
			get
			{
				if ( null == this.constraint )
					this.constraint = new ValueConstraint( );

				return this.constraint;
			}
		}

		/// <summary>
		/// The most characters a cell takes; 0 for no limit.
		/// </summary>
		public int MaxLength
		{
			get
			{
				return null != this.constraint ? this.constraint.MaxLength : 0;
			}
			set
			{
				this.Constraint.MaxLength = value;
				this.NotifyPropChange( PropertyIds.MaxLength );
			}
		}

		/// <summary>
		/// Returns true when MaxLength is set.
		/// </summary>
		protected bool ShouldSerializeMaxLength( )
		{
			return 0 != this.MaxLength;
		}

		/// <summary>
		/// The fewest characters a cell takes.
		/// </summary>
		public int MinLength
		{
			get
			{
				return null != this.constraint ? this.constraint.MinLength : 0;
			}
			set
			{
				this.Constraint.MinLength = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		/// <summary>
		/// Returns true when MinLength is set.
		/// </summary>
		protected bool ShouldSerializeMinLength( )
		{
			return 0 < this.MinLength;
		}

		/// <summary>
		/// The smallest value a cell takes.
		/// </summary>
		public object MinValue
		{
			get
			{
				return null != this.constraint ? this.constraint.MinInclusive : null;
			}
			set
			{
				this.Constraint.MinInclusive = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		internal bool ShouldSerializeMinValue( )
		{
			return null != this.MinValue;
		}

		/// <summary>
		/// The largest value a cell takes.
		/// </summary>
		public object MaxValue
		{
			get
			{
				return null != this.constraint ? this.constraint.MaxInclusive : null;
			}
			set
			{
				this.Constraint.MaxInclusive = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		internal bool ShouldSerializeMaxValue( )
		{
			return null != this.MaxValue;
		}

		/// <summary>
		/// The value every cell's value must be greater than.
		/// </summary>
		public object MinValueExclusive
		{
			get
			{
				return null != this.constraint ? this.constraint.MinExclusive : null;
			}
			set
			{
				this.Constraint.MinExclusive = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		/// <summary>
		/// Returns true when MinValueExclusive is set.
		/// </summary>
		protected bool ShouldSerializeMinValueExclusive( )
		{
			return null != this.MinValueExclusive;
		}

		/// <summary>
		/// The value every cell's value must be less than.
		/// </summary>
		public object MaxValueExclusive
		{
			get
			{
				return null != this.constraint ? this.constraint.MaxExclusive : null;
			}
			set
			{
				this.Constraint.MaxExclusive = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		/// <summary>
		/// Returns true when MaxValueExclusive is set.
		/// </summary>
		protected bool ShouldSerializeMaxValueExclusive( )
		{
			return null != this.MaxValueExclusive;
		}

		/// <summary>
		/// The regular expression every cell's text must match.
		/// </summary>
		public string RegexPattern
		{
			get
			{
				return null != this.constraint ? this.constraint.RegexPattern : null;
			}
			set
			{
				this.Constraint.RegexPattern = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		/// <summary>
		/// Returns true when RegexPattern is set.
		/// </summary>
		protected bool ShouldSerializeRegexPattern( )
		{
			return null != this.RegexPattern && this.RegexPattern.Length > 0;
		}

		internal XsdConstraintFlags XsdSuppliedConstraints
		{
			get
			{
				return this.xsdSuppliedConstraints;
			}
			set
			{
				this.xsdSuppliedConstraints = value;
			}
		}

		#endregion Value constraints

		#region ValueList

		/// <summary>
		/// The list of values the cells offer; a drop-down named in a loaded layout is found on
		/// first use.
		/// </summary>
		public IValueList ValueList
		{
			get
			{
				if ( null == this.valueList && null != this.valueListControlName && this.valueListControlName.Length > 0
					&& null != this.Layout && !this.IsInDesigner )
				{
					UltraDropDown dropDown = this.FindDropDownFromName( this.valueListControlName );

					if ( null != dropDown )
					{
						this.valueList = dropDown;
						this.valueListControlName = null;
					}
				}

				return this.valueList;
			}
			set
			{
				if ( this.valueList == value )
					return;

				if ( null != this.valueList && this.valueList is Infragistics.Win.ValueList )
					( (Infragistics.Win.ValueList)this.valueList ).SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.valueList = value;

				if ( null != value && value is Infragistics.Win.ValueList )
					( (Infragistics.Win.ValueList)value ).SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( null != value )
				{
					this.valueListId = 0;
					this.valueListControlName = null;
				}

				this.DirtyDefaultEditor( );
				this.NotifyPropChange( PropertyIds.ValueList );
			}
		}

		/// <summary>
		/// Returns true when a value list is set.
		/// </summary>
		protected bool ShouldSerializeValueList( )
		{
			return null != this.valueList || 0 != this.valueListId || null != this.valueListControlName;
		}

		internal bool HasValueList
		{
			get
			{
				return null != this.ValueList;
			}
		}

		// The value list a row's cell uses: the column's.
		internal IValueList GetValueList( UltraGridRow row )
		{
			return this.ValueList;
		}

		#endregion ValueList

		#region Formula

		internal bool HasFormulaHolder
		{
			get
			{
				return null != this.formulaHolder;
			}
		}

		// The column's reference in formulas.
		internal ColumnReference CalcReference
		{
			get
			{
				if ( null == this.calcReference )
					this.calcReference = new ColumnReference( this );

				return this.calcReference;
			}
		}

		internal FormulaHolder FormulaHolder
		{
			get
			{
				if ( null == this.formulaHolder )
					this.formulaHolder = new FormulaHolder( this );

				return this.formulaHolder;
			}
		}

		/// <summary>
		/// The formula the column's cells are calculated with.
		/// </summary>
		public string Formula
		{
			get
			{
				return null != this.formulaHolder ? this.formulaHolder.Formula : null;
			}
			set
			{
				if ( this.Formula == value )
					return;

				this.FormulaHolder.Formula = value;
				this.DirtyDefaultEditor( );
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		/// <summary>
		/// Returns true when Formula is set.
		/// </summary>
		protected bool ShouldSerializeFormula( )
		{
			return null != this.Formula && this.Formula.Length > 0;
		}

		// A column's formula is active when it has one and the grid has a calc manager.
		internal bool HasActiveFormula
		{
			get
			{
				return null != this.formulaHolder && null != this.formulaHolder.Formula && this.formulaHolder.Formula.Length > 0
					&& null != this.Layout && null != this.Layout.Grid && null != this.Layout.Grid.CalcManager;
			}
		}

		/// <summary>
		/// The value cells show when their formula fails.
		/// </summary>
		public object FormulaErrorValue
		{
			get
			{
				return this.formulaErrorValue;
			}
			set
			{
				this.formulaErrorValue = value;
				this.NotifyPropChange( PropertyIds.Value );
			}
		}

		/// <summary>
		/// Returns true when FormulaErrorValue is set.
		/// </summary>
		protected bool ShouldSerializeFormulaErrorValue( )
		{
			return null != this.formulaErrorValue;
		}

		internal object FormulaErrorValueResolved
		{
			get
			{
				return null != this.formulaErrorValue ? this.formulaErrorValue : DBNull.Value;
			}
		}

		#endregion Formula

		#region Sorting and grouping

		/// <summary>
		/// The column's sort order; setting it sorts the band's rows by the column.
		/// </summary>
		public SortIndicator SortIndicator
		{
			get
			{
				return this.sortIndicator;
			}
			set
			{
				if ( this.sortIndicator == value )
					return;

				if ( null == this.band || SortIndicator.Disabled == value )
				{
					if ( null != this.band && this.band.SortedColumns.Contains( this ) )
						this.band.SortedColumns.Remove( this );

					this.InternalSetSortIndicator( value );
					this.NotifyPropChange( PropertyIds.Column );
					return;
				}

				this.band.SortedColumns.SetSortedColumn( this, value, this.isGroupByColumn, false, true );
			}
		}

		/// <summary>
		/// Returns true when the column is sorted or its sorting is disabled.
		/// </summary>
		protected bool ShouldSerializeSortIndicator( )
		{
			return SortIndicator.None != this.sortIndicator;
		}

		internal void InternalSetSortIndicator( SortIndicator sortIndicator )
		{
			this.sortIndicator = sortIndicator;
		}

		internal void InternalSetInitialSortDirection( SortDirection initialSortDirection )
		{
			this.initialSortDirection = initialSortDirection;
		}

		internal bool IsSortable
		{
			get
			{
				return SortIndicator.Disabled != this.sortIndicator && !this.IsChaptered;
			}
		}

		internal GroupByMode GroupByModeResolved
		{
			get
			{
				if ( null != this.groupByMode )
					return this.groupByMode.Value;

				return typeof( DateTime ) == Infragistics.Win.Utilities.GetUnderlyingType( this.DataType ) ? GroupByMode.Date : GroupByMode.Value;
			}
		}

		internal SortComparisonType SortComparisonTypeResolved
		{
			get
			{
				return this.sortComparisonType ?? default( SortComparisonType );
			}
		}

		internal bool ProportionalResizeResolved
		{
			get
			{
				return this.proportionalResize;
			}
		}

		internal AutoCompleteMode AutoCompleteModeResolved
		{
			get
			{
				return AutoCompleteMode.Default != this.autoCompleteMode ? this.autoCompleteMode : AutoCompleteMode.None;
			}
		}

		internal bool AutoEdit_Legacy
		{
			get
			{
				return AutoCompleteMode.None != this.autoCompleteMode;
			}
		}

		internal AutoSuggestFilterMode AutoSuggestFilterModeResolved
		{
			get
			{
				return AutoSuggestFilterMode.Default != this.autoCompleteFilterMode ? this.autoCompleteFilterMode : AutoSuggestFilterMode.StartsWith;
			}
		}

		#endregion Sorting and grouping

		#region Cell appearance cache

		internal bool GetCachedCellAppearance( bool selected, ref AppearanceData appData, ref ResolveAppearanceContext context )
		{
			this.VerifyCellAppearanceCacheVersion( );

			AppearanceCache cache = selected ? this.selectedCellAppearanceCache : this.cellAppearanceCache;

			// The cache answers only a request for properties it resolved.
			if ( null == cache || ( context.UnresolvedProps & ~cache.unresolvedProps ) != 0 )
				return false;

			AppearanceData.Merge( ref appData, ref cache.data, ref context.UnresolvedProps );
			return true;
		}

		internal void SetCachedCellAppearance( bool selected, ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.VerifyCellAppearanceCacheVersion( );
			this.lastVerifiedCellAppearanceCacheVersion = this.band.CellAppearanceCacheVersion;

			AppearanceCache cache = new AppearanceCache( );
			cache.data = appData;
			cache.unresolvedProps = requestedProps;

			if ( selected )
				this.selectedCellAppearanceCache = cache;
			else
				this.cellAppearanceCache = cache;
		}

		internal void ClearFontCache( )
		{
			this.ClearFontCache( false );
		}

		internal void ClearFontCache( bool clearBandCache )
		{
			this.cellAppearanceCache = null;
			this.selectedCellAppearanceCache = null;

			if ( clearBandCache && null != this.band )
				this.band.ClearCachedHeaderFontHeights( );
		}

		#endregion Cell appearance cache

		#region Merged cells

		// Two rows' cells of the column are merged when the column merges cells and the
		// evaluator (or, without one, equal values) says so.
		internal bool AreCellsMerged( UltraGridRow row1, UltraGridRow row2 )
		{
			if ( null == row1 || null == row2 || row1.Band != this.band || row2.Band != this.band )
				return false;

			if ( null != this.mergedCellEvaluator )
				return this.mergedCellEvaluator.ShouldCellsBeMerged( row1, row2, this );

			object value1 = row1.GetCellValue( this );
			object value2 = row2.GetCellValue( this );

			return object.Equals( value1, value2 );
		}

		// The merged cell that holds the row's cell: a run of neighbouring rows whose cells are
		// merged with the row's; null when the row's cell is alone.
		internal MergedCell GetMergedCell( UltraGridRow row )
		{
			RowsCollection rows = row.ParentCollection;

			if ( null == rows )
				return null;

			int index = rows.IndexOf( row );
			int first = index;
			int last = index;

			while ( first > 0 && this.AreCellsMerged( rows[ first - 1 ], row ) )
				first--;

			while ( last + 1 < rows.Count && this.AreCellsMerged( rows[ last + 1 ], row ) )
				last++;

			if ( first == last )
				return null;

			if ( null == this.mergedCells )
				this.mergedCells = new MergedCellsCollection( this );

			return new MergedCell( this.mergedCells, rows[ first ], rows[ last ] );
		}

		#endregion Merged cells

		#region Resolved settings

		internal ColumnAutoSizeMode AutoSizeModeResolved
		{
			get
			{
				if ( ColumnAutoSizeMode.Default != this.autoSizeMode )
					return this.autoSizeMode;

				ColumnAutoSizeMode bandMode = null != this.band ? this.band.ColumnAutoSizeModeResolved : ColumnAutoSizeMode.Default;

				return ColumnAutoSizeMode.Default != bandMode ? bandMode : ColumnAutoSizeMode.VisibleRows;
			}
		}

		internal string ColumnChooserCaptionResolved
		{
			get
			{
				return null != this.columnChooserCaption && this.columnChooserCaption.Length > 0 ? this.columnChooserCaption : this.Header.Caption;
			}
		}

		internal ExcludeFromColumnChooser ExcludeFromColumnChooserResolved
		{
			get
			{
				return ExcludeFromColumnChooser.Default != this.excludeFromColumnChooser ? this.excludeFromColumnChooser : ExcludeFromColumnChooser.False;
			}
		}

		// A column shows in the column chooser unless it is excluded or holds child rows.
		internal bool ColumnChooserEnabledResolved
		{
			get
			{
				return ExcludeFromColumnChooser.True != this.ExcludeFromColumnChooserResolved && !this.IsChaptered;
			}
		}

		internal bool FilterClearButtonVisibleResolved
		{
			get
			{
				return DefaultableBoolean.False != this.filterClearButtonVisible;
			}
		}

		internal FilterComparisonStyle FilterComparisonStyleResolved
		{
			get
			{
				return this.filterComparisonStyle ?? default( FilterComparisonStyle );
			}
		}

		internal FilterComparisonType FilterComparisonTypeResolved
		{
			get
			{
				return this.filterComparisonType ?? default( FilterComparisonType );
			}
		}

		internal FilterEvaluationTrigger FilterEvaluationTriggerResolved
		{
			get
			{
				return this.filterEvaluationTrigger ?? FilterEvaluationTrigger.OnCellValueChange;
			}
		}

		internal FilterOperandStyle FilterOperandStyleResolved
		{
			get
			{
				return this.filterOperandStyle ?? FilterOperandStyle.UseColumnEditor;
			}
		}

		internal FilterOperatorDefaultValue FilterOperatorDefaultValueResolved
		{
			get
			{
				return FilterOperatorDefaultValue.Default != this.filterOperatorDefaultValue ? this.filterOperatorDefaultValue : FilterOperatorDefaultValue.Equals;
			}
		}

		internal FilterOperatorDropDownItems FilterOperatorDropDownItemsResolved
		{
			get
			{
				return this.filterOperatorDropDownItems;
			}
		}

		internal FilterOperatorLocation FilterOperatorLocationResolved
		{
			get
			{
				return this.filterOperatorLocation ?? FilterOperatorLocation.WithOperand;
			}
		}

		internal EmbeddableEditorBase FilterOperandEditor
		{
			get
			{
				return this.FilterOperandEditorOwnerInfo.GetEditor( null );
			}
		}

		internal EmbeddableEditorBase FilterOperatorEditor
		{
			get
			{
				return this.FilterOperatorEditorOwnerInfo.GetEditor( null );
			}
		}

		internal bool IgnoreMultiCellOperationResolved
		{
			get
			{
				return DefaultableBoolean.True == this.ignoreMultiCellOperation;
			}
		}

		internal MergedCellContentArea MergedCellContentAreaResolved
		{
			get
			{
				return this.mergedCellContentArea ?? MergedCellContentArea.VisibleRect;
			}
		}

		internal ShowInkButton ShowInkButtonResolved
		{
			get
			{
				return ShowInkButton.Default != this.showInkButton ? this.showInkButton : ShowInkButton.Never;
			}
		}

		internal void ResolveFilterOperatorAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasFilterOperatorAppearance )
				this.filterOperatorAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.band )
				this.band.MergeBLOverrideAppearances( ref appData, ref requestedProps, UltraGridOverride.OverrideAppearanceIndex.FilterOperatorAppearance );
		}

		internal void ResolveMaskLiteralsAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasMaskLiteralsAppearance )
				this.maskLiteralsAppearanceHolder.Appearance.MergeData( ref appData, ref requestedProps );
		}

		#endregion Resolved settings

		#region Sizes

		// The column's width as it shows.
		internal int Extent
		{
			get
			{
				return this.GetActualWidth( );
			}
		}

		internal Size MaximumSize
		{
			get
			{
				return new Size( this.maxWidth, 0 );
			}
		}

		// The size of the column's label in a card: its caption's text with some room.
		internal Size CardLabelSize
		{
			get
			{
				Font font = null != this.Layout && null != this.Layout.Grid ? this.Layout.Grid.Font : Control.DefaultFont;
				Size textSize = TextRenderer.MeasureText( null != this.Header.Caption ? this.Header.Caption : string.Empty, font );

				return new Size( textSize.Width + 6, textSize.Height + 4 );
			}
		}

		// A card's cell of the column is as high as its label.
		internal int CardCellHeight
		{
			get
			{
				return this.CardLabelSize.Height;
			}
		}

		internal Size CellSizeResolved
		{
			get
			{
				if ( null != this.rowLayoutColumnInfo && null != this.band && this.band.UseRowLayoutResolved
					&& !this.rowLayoutColumnInfo.PreferredCellSize.IsEmpty )
					return this.rowLayoutColumnInfo.PreferredCellSize;

				return new Size( this.Width, null != this.band ? this.band.RowHeightResolved : 0 );
			}
		}

		// The cell borders of neighbouring columns are drawn once when the band has no cell
		// spacing.
		internal bool IsColumnBorderMerged
		{
			get
			{
				return null != this.band && 0 == this.band.CellSpacingResolved;
			}
		}

		internal bool ShouldCheckForImageCellValue
		{
			get
			{
				Type type = this.DataType;

				return typeof( object ) == type || typeof( Image ).IsAssignableFrom( type );
			}
		}

		internal void DirtyHasColSpan( )
		{
			if ( null != this.band )
				this.band.DirtyRowLayoutCachedInfo( );
		}

		#endregion Sizes

		#region Clone data

		internal ColumnCloneData CloneData
		{
			get
			{
				return this.cloneData;
			}
		}

		// The column a clone was made from, or null for a column that is no clone.
		internal UltraGridColumn ClonedFromColumn
		{
			get
			{
				return null != this.cloneData ? this.cloneData.clonedFromCol : null;
			}
		}

		/// <summary>
		/// Names the sub-objects of the column to which the designer applies localized resources;
		/// the designer code sets it.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( "" )]
		public string ForceApplyResources
		{
			get
			{
				return this.forceApplyResources;
			}
			set
			{
				this.forceApplyResources = null == value ? string.Empty : value;
			}
		}

		internal void InternalResetInternedKey( )
		{
			if ( null != this.propertyDescriptor && this.Key != this.propertyDescriptor.Name )
				this.Key = this.propertyDescriptor.Name;
		}

		#endregion Clone data

		#region Reset, ShouldSerialize

		/// <summary>
		/// Returns true when any of the column's properties is set.
		/// </summary>
		internal bool ShouldSerialize( )
		{
			return this.hidden || this.hasWidthSet || 0 != this.level || ColumnStyle.Default != this.style
				|| this.ShouldSerializeHeader( ) || this.ShouldSerializeCellAppearance( ) || this.ShouldSerializeValueList( )
				|| this.ShouldSerializeFormat( ) || this.ShouldSerializeMaskInput( ) || this.ShouldSerializeNullText( )
				|| SortIndicator.None != this.sortIndicator || this.ShouldSerializeFormula( ) || null != this.rowLayoutColumnInfo
				|| !this.bound;
		}

		/// <summary>
		/// Resets the column's properties to their defaults.
		/// </summary>
		public void Reset( )
		{
			this.hidden = false;
			this.width = 0;
			this.hasWidthSet = false;
			this.minWidth = 0;
			this.maxWidth = 0;
			this.level = 0;
			this.style = ColumnStyle.Default;
			this.maskInputString = null;
			this.parsedMask = null;
			this.format = null;
			this.formatInfo = null;
			this.valueList = null;
			this.valueListId = 0;
			this.valueListControlName = null;
			this.embeddableEditor = null;
			this.sortIndicator = SortIndicator.None;
			this.cellMultiLine = DefaultableBoolean.Default;
			this.hiddenWhenParentGroupCollapsed = true;
			this.allowGroupBy = DefaultableBoolean.Default;
			this.allowRowFiltering = DefaultableBoolean.Default;
			this.allowRowSummaries = AllowRowSummaries.Default;
			this.autoEditMode = DefaultableBoolean.Default;
			this.tipStyleCell = TipStyle.Default;
			this.customFilterDialogCaption = null;
			this.filterOperandDropDownItems = FilterOperandDropDownItems.Default;
			this.defaultAddRowCellValue = null;
			this.formulaErrorValue = null;
			this.constraint = null;

			this.autoCompleteMode = AutoCompleteMode.Default;
			this.autoCompleteFilterMode = AutoSuggestFilterMode.Default;
			this.autoSizeEdit = DefaultableBoolean.Default;
			this.autoSizeMode = ColumnAutoSizeMode.Default;
			this.buttonDisplayStyle = null;
			this.activation = Activation.AllowEdit;
			this.cellClickAction = null;
			this.cellDisplayStyle = null;
			this.characterCasing = CharacterCasing.Normal;
			this.colSpan = 1;
			this.columnChooserCaption = null;
			this.excludeFromColumnChooser = ExcludeFromColumnChooser.Default;
			this.filterClearButtonVisible = DefaultableBoolean.Default;
			this.filterComparisonStyle = null;
			this.filterComparisonType = null;
			this.filterEvaluationTrigger = null;
			this.filterOperandStyle = null;
			this.filterOperatorDefaultValue = FilterOperatorDefaultValue.Default;
			this.filterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
			this.filterOperatorLocation = null;
			this.groupByMode = null;
			this.hiddenWhenGroupBy = DefaultableBoolean.Default;
			this.hiddenWhenGroupByOverride = DefaultableBoolean.Default;
			this.ignoreMultiCellOperation = DefaultableBoolean.Default;
			this.imeMode = ImeMode.Inherit;
			this.invalidValueBehavior = null;
			this.lockedWidth = false;
			this.maskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.maskDataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.maskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
			this.mergedCellContentArea = null;
			this.mergedCellEvaluationType = null;
			this.mergedCellEvaluator = null;
			this.mergedCellStyle = null;
			this.nullable = Nullable.Automatic;
			this.nullText = null;
			this.padChar = ' ';
			this.promptChar = '_';
			this.proportionalResize = false;
			this.reserveSortIndicatorSpaceWhenAutoSizing = null;
			this.showCalculatingText = DefaultableBoolean.Default;
			this.showInkButton = ShowInkButton.Default;
			this.comparer = null;
			this.rowFilterComparer = null;
			this.groupByComparer = null;
			this.groupByEvaluator = null;
			this.sortComparisonType = null;
			this.supportDataErrorInfo = DefaultableBoolean.Default;
			this.tabIndex = -1;
			this.tabStop = true;
			this.useEditorMaskSettings = false;
			this.vertScrollBar = false;
			this.initialSortDirection = SortDirection.Default;

			if ( null != this.header )
				this.header.Reset( );

			if ( null != this.rowLayoutColumnInfo )
				this.rowLayoutColumnInfo.Reset( );

			this.ResetCellAppearance( );
			this.ResetCellButtonAppearance( );
			this.ResetMaskLiteralsAppearance( );
			this.ResetMergedCellAppearance( );
			this.ResetFormulaErrorAppearance( );
			this.ResetFilterCellAppearance( );
			this.ResetFilterOperatorAppearance( );

			this.DirtyDefaultEditor( );
		}

		#endregion Reset, ShouldSerialize


		#region Value based appearance, spell checker

		/// <summary>
		/// The appearance the cells take by their values.
		/// </summary>
		public IValueAppearance ValueBasedAppearance
		{
			get
			{
				return this.valueBasedAppearance;
			}
			set
			{
				if ( this.valueBasedAppearance == value )
					return;

				this.valueBasedAppearance = value;
				this.ClearFontCache( );
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}

		/// <summary>
		/// Returns true when ValueBasedAppearance is set.
		/// </summary>
		protected bool ShouldSerializeValueBasedAppearance( )
		{
			return null != this.valueBasedAppearance;
		}

		/// <summary>
		/// The spell checker of the cells' text.
		/// </summary>
		[Browsable( false )]
		public Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker SpellChecker
		{
			get
			{
				return this.spellChecker;
			}
			set
			{
				this.spellChecker = value;
			}
		}

		internal void InternalSetCachedIsChaptered( bool isChaptered )
		{
			this.cachedIsChaptered = isChaptered;
		}

		// An editor suits a data type when it can edit or draw values of it.
		internal static bool IsEditorAppropriate( EmbeddableEditorBase editor, Type dataType )
		{
			return null != editor && ( editor.CanEditType( dataType ) || editor.CanRenderType( dataType ) );
		}

		#endregion Value based appearance, spell checker

		#region Interfaces

		Control IValueListsCollectionProvider.Control
		{
			get
			{
				return null != this.Layout ? this.Layout.Grid : null;
			}
		}

		ValueListsCollection IValueListsCollectionProvider.ValueLists
		{
			get
			{
				return null != this.Layout ? this.Layout.ValueLists : null;
			}
		}

		Type IEditType.EditType
		{
			get
			{
				return this.DataType;
			}
		}

		IUltraCalcReference IFormulaProvider.Reference
		{
			get
			{
				return this.CalcReference;
			}
		}

		IUltraCalcParticipant IFormulaProvider.Participant
		{
			get
			{
				return null != this.Layout ? this.Layout.Grid as IUltraCalcParticipant : null;
			}
		}

		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get
			{
				return null != this.Layout && null != this.Layout.Grid ? this.Layout.Grid.CalcManager : null;
			}
		}

		IUltraCalcReference IFormulaProviderEx.GetReferenceFromContext( object context )
		{
			return UltraGridBase.GetReferenceFromContext( context );
		}

		// The formula dialog shows the grid's references, the column among them.
		ReferenceNode IFormulaProviderEx.FormulaDialogReferenceNode
		{
			get
			{
				IUltraCalcParticipant participant = ( (IFormulaProvider)this ).Participant;

				return null != participant ? participant.GetDesignerReferences( this ) : null;
			}
		}

		#endregion Interfaces

		#region Column settings

		/// <summary>
		/// Whether the cell's editor completes or suggests what is typed from its value list.
		/// </summary>
		public AutoCompleteMode AutoCompleteMode
		{
			get
			{
				return this.autoCompleteMode;
			}
			set
			{
				if ( this.autoCompleteMode == value )
					return;

				this.autoCompleteMode = value;
				this.NotifyPropChange( PropertyIds.AutoCompleteMode );
			}
		}

		/// <summary>
		/// Returns true when the AutoCompleteMode property is set.
		/// </summary>
		protected bool ShouldSerializeAutoCompleteMode( )
		{
			return AutoCompleteMode.Default != this.autoCompleteMode;
		}

		/// <summary>
		/// Resets the AutoCompleteMode property to its default.
		/// </summary>
		public void ResetAutoCompleteMode( )
		{
			this.AutoCompleteMode = AutoCompleteMode.Default;
		}

		/// <summary>
		/// How suggested values are matched against what is typed.
		/// </summary>
		public AutoSuggestFilterMode AutoSuggestFilterMode
		{
			get
			{
				return this.autoCompleteFilterMode;
			}
			set
			{
				if ( this.autoCompleteFilterMode == value )
					return;

				this.autoCompleteFilterMode = value;
				this.NotifyPropChange( PropertyIds.AutoSuggestFilterMode );
			}
		}

		/// <summary>
		/// Returns true when the AutoSuggestFilterMode property is set.
		/// </summary>
		protected bool ShouldSerializeAutoSuggestFilterMode( )
		{
			return AutoSuggestFilterMode.Default != this.autoCompleteFilterMode;
		}

		/// <summary>
		/// Resets the AutoSuggestFilterMode property to its default.
		/// </summary>
		public void ResetAutoSuggestFilterMode( )
		{
			this.AutoSuggestFilterMode = AutoSuggestFilterMode.Default;
		}

		/// <summary>
		/// Whether the cell grows while its text is edited.
		/// </summary>
		public DefaultableBoolean AutoSizeEdit
		{
			get
			{
				return this.autoSizeEdit;
			}
			set
			{
				if ( this.autoSizeEdit == value )
					return;

				this.autoSizeEdit = value;
				this.NotifyPropChange( PropertyIds.AutoSizeEdit );
			}
		}

		/// <summary>
		/// Returns true when the AutoSizeEdit property is set.
		/// </summary>
		protected bool ShouldSerializeAutoSizeEdit( )
		{
			return DefaultableBoolean.Default != this.autoSizeEdit;
		}

		/// <summary>
		/// Resets the AutoSizeEdit property to its default.
		/// </summary>
		public void ResetAutoSizeEdit( )
		{
			this.AutoSizeEdit = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Which rows are measured when the user auto-sizes the column.
		/// </summary>
		public ColumnAutoSizeMode AutoSizeMode
		{
			get
			{
				return this.autoSizeMode;
			}
			set
			{
				if ( this.autoSizeMode == value )
					return;

				this.autoSizeMode = value;
				this.NotifyPropChange( PropertyIds.AutoSizeMode );
			}
		}

		/// <summary>
		/// Returns true when the AutoSizeMode property is set.
		/// </summary>
		protected bool ShouldSerializeAutoSizeMode( )
		{
			return ColumnAutoSizeMode.Default != this.autoSizeMode;
		}

		/// <summary>
		/// Resets the AutoSizeMode property to its default.
		/// </summary>
		public void ResetAutoSizeMode( )
		{
			this.AutoSizeMode = ColumnAutoSizeMode.Default;
		}

		/// <summary>
		/// When the cells' buttons show.
		/// </summary>
		public ButtonDisplayStyle ButtonDisplayStyle
		{
			get
			{
				return this.buttonDisplayStyle ?? ButtonDisplayStyle.OnMouseEnter;
			}
			set
			{
				if ( null != this.buttonDisplayStyle && this.buttonDisplayStyle.Value == value )
					return;

				this.buttonDisplayStyle = value;
				this.NotifyPropChange( PropertyIds.ButtonDisplayStyle );
			}
		}

		/// <summary>
		/// Returns true when the ButtonDisplayStyle property is set.
		/// </summary>
		protected bool ShouldSerializeButtonDisplayStyle( )
		{
			return null != this.buttonDisplayStyle;
		}

		/// <summary>
		/// Resets the ButtonDisplayStyle property to its default.
		/// </summary>
		public void ResetButtonDisplayStyle( )
		{
			if ( ! this.ShouldSerializeButtonDisplayStyle( ) )
				return;

			this.buttonDisplayStyle = null;
			this.NotifyPropChange( PropertyIds.ButtonDisplayStyle );
		}

		/// <summary>
		/// Whether the column's cells can be activated and edited.
		/// </summary>
		public Activation CellActivation
		{
			get
			{
				return this.activation;
			}
			set
			{
				if ( this.activation == value )
					return;

				this.activation = value;
				this.NotifyPropChange( PropertyIds.CellActivation );
			}
		}

		/// <summary>
		/// Returns true when the CellActivation property is set.
		/// </summary>
		protected bool ShouldSerializeCellActivation( )
		{
			return Activation.AllowEdit != this.activation;
		}

		/// <summary>
		/// Resets the CellActivation property to its default.
		/// </summary>
		public void ResetCellActivation( )
		{
			this.CellActivation = Activation.AllowEdit;
		}

		/// <summary>
		/// What a click on one of the column's cells does.
		/// </summary>
		public CellClickAction CellClickAction
		{
			get
			{
				return this.cellClickAction ?? default( CellClickAction );
			}
			set
			{
				if ( null != this.cellClickAction && this.cellClickAction.Value == value )
					return;

				this.cellClickAction = value;
				this.NotifyPropChange( PropertyIds.CellClickAction );
			}
		}

		/// <summary>
		/// Returns true when the CellClickAction property is set.
		/// </summary>
		protected bool ShouldSerializeCellClickAction( )
		{
			return null != this.cellClickAction;
		}

		/// <summary>
		/// Resets the CellClickAction property to its default.
		/// </summary>
		public void ResetCellClickAction( )
		{
			if ( ! this.ShouldSerializeCellClickAction( ) )
				return;

			this.cellClickAction = null;
			this.NotifyPropChange( PropertyIds.CellClickAction );
		}

		/// <summary>
		/// How the cells draw when they are not in edit mode.
		/// </summary>
		public CellDisplayStyle CellDisplayStyle
		{
			get
			{
				return this.cellDisplayStyle ?? default( CellDisplayStyle );
			}
			set
			{
				if ( null != this.cellDisplayStyle && this.cellDisplayStyle.Value == value )
					return;

				this.cellDisplayStyle = value;
				this.NotifyPropChange( PropertyIds.CellDisplayStyle );
			}
		}

		/// <summary>
		/// Returns true when the CellDisplayStyle property is set.
		/// </summary>
		protected bool ShouldSerializeCellDisplayStyle( )
		{
			return null != this.cellDisplayStyle;
		}

		/// <summary>
		/// Resets the CellDisplayStyle property to its default.
		/// </summary>
		public void ResetCellDisplayStyle( )
		{
			if ( ! this.ShouldSerializeCellDisplayStyle( ) )
				return;

			this.cellDisplayStyle = null;
			this.NotifyPropChange( PropertyIds.CellDisplayStyle );
		}

		/// <summary>
		/// The case the cells' text is changed to while typed.
		/// </summary>
		public CharacterCasing CharacterCasing
		{
			get
			{
				return this.characterCasing;
			}
			set
			{
				if ( this.characterCasing == value )
					return;

				this.characterCasing = value;
				this.NotifyPropChange( PropertyIds.CharacterCasing );
			}
		}

		/// <summary>
		/// Returns true when the CharacterCasing property is set.
		/// </summary>
		protected bool ShouldSerializeCharacterCasing( )
		{
			return CharacterCasing.Normal != this.characterCasing;
		}

		/// <summary>
		/// Resets the CharacterCasing property to its default.
		/// </summary>
		public void ResetCharacterCasing( )
		{
			this.CharacterCasing = CharacterCasing.Normal;
		}

		/// <summary>
		/// The number of column positions the column spans in its group level.
		/// </summary>
		public short ColSpan
		{
			get
			{
				return this.colSpan;
			}
			set
			{
				if ( this.colSpan == value )
					return;

				this.colSpan = value;
				this.NotifyPropChange( PropertyIds.ColSpan );
			}
		}

		/// <summary>
		/// Returns true when the ColSpan property is set.
		/// </summary>
		protected bool ShouldSerializeColSpan( )
		{
			return 1 != this.colSpan;
		}

		/// <summary>
		/// Resets the ColSpan property to its default.
		/// </summary>
		public void ResetColSpan( )
		{
			this.ColSpan = 1;
		}

		/// <summary>
		/// The caption the column chooser shows for the column.
		/// </summary>
		public string ColumnChooserCaption
		{
			get
			{
				return this.columnChooserCaption;
			}
			set
			{
				if ( this.columnChooserCaption == value )
					return;

				this.columnChooserCaption = value;
				this.NotifyPropChange( PropertyIds.ColumnChooserCaption );
			}
		}

		/// <summary>
		/// Returns true when the ColumnChooserCaption property is set.
		/// </summary>
		protected bool ShouldSerializeColumnChooserCaption( )
		{
			return null != this.columnChooserCaption && this.columnChooserCaption.Length > 0;
		}

		/// <summary>
		/// Resets the ColumnChooserCaption property to its default.
		/// </summary>
		public void ResetColumnChooserCaption( )
		{
			this.ColumnChooserCaption = null;
		}

		/// <summary>
		/// Whether the column is left out of the column chooser.
		/// </summary>
		public ExcludeFromColumnChooser ExcludeFromColumnChooser
		{
			get
			{
				return this.excludeFromColumnChooser;
			}
			set
			{
				if ( this.excludeFromColumnChooser == value )
					return;

				this.excludeFromColumnChooser = value;
				this.NotifyPropChange( PropertyIds.ExcludeFromColumnChooser );
			}
		}

		/// <summary>
		/// Returns true when the ExcludeFromColumnChooser property is set.
		/// </summary>
		protected bool ShouldSerializeExcludeFromColumnChooser( )
		{
			return ExcludeFromColumnChooser.Default != this.excludeFromColumnChooser;
		}

		/// <summary>
		/// Resets the ExcludeFromColumnChooser property to its default.
		/// </summary>
		public void ResetExcludeFromColumnChooser( )
		{
			this.ExcludeFromColumnChooser = ExcludeFromColumnChooser.Default;
		}

		/// <summary>
		/// Whether the filter cell shows its clear button.
		/// </summary>
		public DefaultableBoolean FilterClearButtonVisible
		{
			get
			{
				return this.filterClearButtonVisible;
			}
			set
			{
				if ( this.filterClearButtonVisible == value )
					return;

				this.filterClearButtonVisible = value;
				this.NotifyPropChange( PropertyIds.FilterClearButtonVisible );
			}
		}

		/// <summary>
		/// Returns true when the FilterClearButtonVisible property is set.
		/// </summary>
		protected bool ShouldSerializeFilterClearButtonVisible( )
		{
			return DefaultableBoolean.Default != this.filterClearButtonVisible;
		}

		/// <summary>
		/// Resets the FilterClearButtonVisible property to its default.
		/// </summary>
		public void ResetFilterClearButtonVisible( )
		{
			this.FilterClearButtonVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Whether filters compare display text or values.
		/// </summary>
		public FilterComparisonStyle FilterComparisonStyle
		{
			get
			{
				return this.filterComparisonStyle ?? default( FilterComparisonStyle );
			}
			set
			{
				if ( null != this.filterComparisonStyle && this.filterComparisonStyle.Value == value )
					return;

				this.filterComparisonStyle = value;
				this.NotifyPropChange( PropertyIds.FilterComparisonStyle );
			}
		}

		/// <summary>
		/// Returns true when the FilterComparisonStyle property is set.
		/// </summary>
		protected bool ShouldSerializeFilterComparisonStyle( )
		{
			return null != this.filterComparisonStyle;
		}

		/// <summary>
		/// Resets the FilterComparisonStyle property to its default.
		/// </summary>
		public void ResetFilterComparisonStyle( )
		{
			if ( ! this.ShouldSerializeFilterComparisonStyle( ) )
				return;

			this.filterComparisonStyle = null;
			this.NotifyPropChange( PropertyIds.FilterComparisonStyle );
		}

		/// <summary>
		/// Whether filters compare text with or without case.
		/// </summary>
		public FilterComparisonType FilterComparisonType
		{
			get
			{
				return this.filterComparisonType ?? default( FilterComparisonType );
			}
			set
			{
				if ( null != this.filterComparisonType && this.filterComparisonType.Value == value )
					return;

				this.filterComparisonType = value;
				this.NotifyPropChange( PropertyIds.FilterComparisonType );
			}
		}

		/// <summary>
		/// Returns true when the FilterComparisonType property is set.
		/// </summary>
		protected bool ShouldSerializeFilterComparisonType( )
		{
			return null != this.filterComparisonType;
		}

		/// <summary>
		/// Resets the FilterComparisonType property to its default.
		/// </summary>
		public void ResetFilterComparisonType( )
		{
			if ( ! this.ShouldSerializeFilterComparisonType( ) )
				return;

			this.filterComparisonType = null;
			this.NotifyPropChange( PropertyIds.FilterComparisonType );
		}

		/// <summary>
		/// When a filter cell's value is applied.
		/// </summary>
		public FilterEvaluationTrigger FilterEvaluationTrigger
		{
			get
			{
				return this.filterEvaluationTrigger ?? default( FilterEvaluationTrigger );
			}
			set
			{
				if ( null != this.filterEvaluationTrigger && this.filterEvaluationTrigger.Value == value )
					return;

				this.filterEvaluationTrigger = value;
				this.NotifyPropChange( PropertyIds.FilterEvaluationTrigger );
			}
		}

		/// <summary>
		/// Returns true when the FilterEvaluationTrigger property is set.
		/// </summary>
		protected bool ShouldSerializeFilterEvaluationTrigger( )
		{
			return null != this.filterEvaluationTrigger;
		}

		/// <summary>
		/// Resets the FilterEvaluationTrigger property to its default.
		/// </summary>
		public void ResetFilterEvaluationTrigger( )
		{
			if ( ! this.ShouldSerializeFilterEvaluationTrigger( ) )
				return;

			this.filterEvaluationTrigger = null;
			this.NotifyPropChange( PropertyIds.FilterEvaluationTrigger );
		}

		/// <summary>
		/// How the filter cell's operand is edited.
		/// </summary>
		public FilterOperandStyle FilterOperandStyle
		{
			get
			{
				return this.filterOperandStyle ?? default( FilterOperandStyle );
			}
			set
			{
				if ( null != this.filterOperandStyle && this.filterOperandStyle.Value == value )
					return;

				this.filterOperandStyle = value;
				this.NotifyPropChange( PropertyIds.FilterOperandStyle );
			}
		}

		/// <summary>
		/// Returns true when the FilterOperandStyle property is set.
		/// </summary>
		protected bool ShouldSerializeFilterOperandStyle( )
		{
			return null != this.filterOperandStyle;
		}

		/// <summary>
		/// Resets the FilterOperandStyle property to its default.
		/// </summary>
		public void ResetFilterOperandStyle( )
		{
			if ( ! this.ShouldSerializeFilterOperandStyle( ) )
				return;

			this.filterOperandStyle = null;
			this.NotifyPropChange( PropertyIds.FilterOperandStyle );
		}

		/// <summary>
		/// The operator a filter cell starts with.
		/// </summary>
		public FilterOperatorDefaultValue FilterOperatorDefaultValue
		{
			get
			{
				return this.filterOperatorDefaultValue;
			}
			set
			{
				if ( this.filterOperatorDefaultValue == value )
					return;

				this.filterOperatorDefaultValue = value;
				this.NotifyPropChange( PropertyIds.FilterOperatorDefaultValue );
			}
		}

		/// <summary>
		/// Returns true when the FilterOperatorDefaultValue property is set.
		/// </summary>
		protected bool ShouldSerializeFilterOperatorDefaultValue( )
		{
			return FilterOperatorDefaultValue.Default != this.filterOperatorDefaultValue;
		}

		/// <summary>
		/// Resets the FilterOperatorDefaultValue property to its default.
		/// </summary>
		public void ResetFilterOperatorDefaultValue( )
		{
			this.FilterOperatorDefaultValue = FilterOperatorDefaultValue.Default;
		}

		/// <summary>
		/// The operators the filter cell's operator list offers.
		/// </summary>
		public FilterOperatorDropDownItems FilterOperatorDropDownItems
		{
			get
			{
				return this.filterOperatorDropDownItems;
			}
			set
			{
				if ( this.filterOperatorDropDownItems == value )
					return;

				this.filterOperatorDropDownItems = value;
				this.NotifyPropChange( PropertyIds.FilterOperatorDropDownItems );
			}
		}

		/// <summary>
		/// Returns true when the FilterOperatorDropDownItems property is set.
		/// </summary>
		protected bool ShouldSerializeFilterOperatorDropDownItems( )
		{
			return FilterOperatorDropDownItems.Default != this.filterOperatorDropDownItems;
		}

		/// <summary>
		/// Resets the FilterOperatorDropDownItems property to its default.
		/// </summary>
		public void ResetFilterOperatorDropDownItems( )
		{
			this.FilterOperatorDropDownItems = FilterOperatorDropDownItems.Default;
		}

		/// <summary>
		/// Where the filter cell's operator shows.
		/// </summary>
		public FilterOperatorLocation FilterOperatorLocation
		{
			get
			{
				return this.filterOperatorLocation ?? default( FilterOperatorLocation );
			}
			set
			{
				if ( null != this.filterOperatorLocation && this.filterOperatorLocation.Value == value )
					return;

				this.filterOperatorLocation = value;
				this.NotifyPropChange( PropertyIds.FilterOperatorLocation );
			}
		}

		/// <summary>
		/// Returns true when the FilterOperatorLocation property is set.
		/// </summary>
		protected bool ShouldSerializeFilterOperatorLocation( )
		{
			return null != this.filterOperatorLocation;
		}

		/// <summary>
		/// Resets the FilterOperatorLocation property to its default.
		/// </summary>
		public void ResetFilterOperatorLocation( )
		{
			if ( ! this.ShouldSerializeFilterOperatorLocation( ) )
				return;

			this.filterOperatorLocation = null;
			this.NotifyPropChange( PropertyIds.FilterOperatorLocation );
		}

		/// <summary>
		/// How rows are grouped by the column's values.
		/// </summary>
		public GroupByMode GroupByMode
		{
			get
			{
				return this.groupByMode ?? default( GroupByMode );
			}
			set
			{
				if ( null != this.groupByMode && this.groupByMode.Value == value )
					return;

				this.groupByMode = value;
				this.NotifyPropChange( PropertyIds.GroupByMode );
			}
		}

		/// <summary>
		/// Returns true when the GroupByMode property is set.
		/// </summary>
		protected bool ShouldSerializeGroupByMode( )
		{
			return null != this.groupByMode;
		}

		/// <summary>
		/// Resets the GroupByMode property to its default.
		/// </summary>
		public void ResetGroupByMode( )
		{
			if ( ! this.ShouldSerializeGroupByMode( ) )
				return;

			this.groupByMode = null;
			this.NotifyPropChange( PropertyIds.GroupByMode );
		}

		/// <summary>
		/// Whether the column hides while rows are grouped by it.
		/// </summary>
		public DefaultableBoolean HiddenWhenGroupBy
		{
			get
			{
				return this.hiddenWhenGroupBy;
			}
			set
			{
				if ( this.hiddenWhenGroupBy == value )
					return;

				this.hiddenWhenGroupBy = value;
				this.NotifyPropChange( PropertyIds.HiddenWhenGroupBy );
			}
		}

		/// <summary>
		/// Returns true when the HiddenWhenGroupBy property is set.
		/// </summary>
		protected bool ShouldSerializeHiddenWhenGroupBy( )
		{
			return DefaultableBoolean.Default != this.hiddenWhenGroupBy;
		}

		/// <summary>
		/// Resets the HiddenWhenGroupBy property to its default.
		/// </summary>
		public void ResetHiddenWhenGroupBy( )
		{
			this.HiddenWhenGroupBy = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Overrides HiddenWhenGroupBy for a column the user grouped by.
		/// </summary>
		public DefaultableBoolean HiddenWhenGroupByOverride
		{
			get
			{
				return this.hiddenWhenGroupByOverride;
			}
			set
			{
				if ( this.hiddenWhenGroupByOverride == value )
					return;

				this.hiddenWhenGroupByOverride = value;
				this.NotifyPropChange( PropertyIds.HiddenWhenGroupByOverride );
			}
		}

		/// <summary>
		/// Returns true when the HiddenWhenGroupByOverride property is set.
		/// </summary>
		protected bool ShouldSerializeHiddenWhenGroupByOverride( )
		{
			return DefaultableBoolean.Default != this.hiddenWhenGroupByOverride;
		}

		/// <summary>
		/// Resets the HiddenWhenGroupByOverride property to its default.
		/// </summary>
		public void ResetHiddenWhenGroupByOverride( )
		{
			this.HiddenWhenGroupByOverride = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Whether copy, cut, paste and the other multi-cell operations skip the column.
		/// </summary>
		public DefaultableBoolean IgnoreMultiCellOperation
		{
			get
			{
				return this.ignoreMultiCellOperation;
			}
			set
			{
				if ( this.ignoreMultiCellOperation == value )
					return;

				this.ignoreMultiCellOperation = value;
				this.NotifyPropChange( PropertyIds.IgnoreMultiCellOperation );
			}
		}

		/// <summary>
		/// Returns true when the IgnoreMultiCellOperation property is set.
		/// </summary>
		protected bool ShouldSerializeIgnoreMultiCellOperation( )
		{
			return DefaultableBoolean.Default != this.ignoreMultiCellOperation;
		}

		/// <summary>
		/// Resets the IgnoreMultiCellOperation property to its default.
		/// </summary>
		public void ResetIgnoreMultiCellOperation( )
		{
			this.IgnoreMultiCellOperation = DefaultableBoolean.Default;
		}

		/// <summary>
		/// The input method editor mode of the cells.
		/// </summary>
		public ImeMode ImeMode
		{
			get
			{
				return this.imeMode;
			}
			set
			{
				if ( this.imeMode == value )
					return;

				this.imeMode = value;
				this.NotifyPropChange( PropertyIds.ImeMode );
			}
		}

		/// <summary>
		/// Returns true when the ImeMode property is set.
		/// </summary>
		protected bool ShouldSerializeImeMode( )
		{
			return ImeMode.Inherit != this.imeMode;
		}

		/// <summary>
		/// Resets the ImeMode property to its default.
		/// </summary>
		public void ResetImeMode( )
		{
			this.ImeMode = ImeMode.Inherit;
		}

		/// <summary>
		/// What happens when an invalid value is entered.
		/// </summary>
		public InvalidValueBehavior InvalidValueBehavior
		{
			get
			{
				return this.invalidValueBehavior ?? default( InvalidValueBehavior );
			}
			set
			{
				if ( null != this.invalidValueBehavior && this.invalidValueBehavior.Value == value )
					return;

				this.invalidValueBehavior = value;
				this.NotifyPropChange( PropertyIds.InvalidValueBehavior );
			}
		}

		/// <summary>
		/// Returns true when the InvalidValueBehavior property is set.
		/// </summary>
		protected bool ShouldSerializeInvalidValueBehavior( )
		{
			return null != this.invalidValueBehavior;
		}

		/// <summary>
		/// Resets the InvalidValueBehavior property to its default.
		/// </summary>
		public void ResetInvalidValueBehavior( )
		{
			if ( ! this.ShouldSerializeInvalidValueBehavior( ) )
				return;

			this.invalidValueBehavior = null;
			this.NotifyPropChange( PropertyIds.InvalidValueBehavior );
		}

		/// <summary>
		/// Whether the column's width is kept when the columns are fitted.
		/// </summary>
		public bool LockedWidth
		{
			get
			{
				return this.lockedWidth;
			}
			set
			{
				if ( this.lockedWidth == value )
					return;

				this.lockedWidth = value;
				this.NotifyPropChange( PropertyIds.LockedWidth );
			}
		}

		/// <summary>
		/// Returns true when the LockedWidth property is set.
		/// </summary>
		protected bool ShouldSerializeLockedWidth( )
		{
			return false != this.lockedWidth;
		}

		/// <summary>
		/// Resets the LockedWidth property to its default.
		/// </summary>
		public void ResetLockedWidth( )
		{
			this.LockedWidth = false;
		}

		/// <summary>
		/// How the masked text is copied to the clipboard.
		/// </summary>
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskClipMode
		{
			get
			{
				return this.maskClipMode;
			}
			set
			{
				if ( this.maskClipMode == value )
					return;

				this.maskClipMode = value;
				this.NotifyPropChange( PropertyIds.MaskClipMode );
			}
		}

		/// <summary>
		/// Returns true when the MaskClipMode property is set.
		/// </summary>
		protected bool ShouldSerializeMaskClipMode( )
		{
			return Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw != this.maskClipMode;
		}

		/// <summary>
		/// Resets the MaskClipMode property to its default.
		/// </summary>
		public void ResetMaskClipMode( )
		{
			this.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
		}

		/// <summary>
		/// How the masked text is stored in the data source.
		/// </summary>
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDataMode
		{
			get
			{
				return this.maskDataMode;
			}
			set
			{
				if ( this.maskDataMode == value )
					return;

				this.maskDataMode = value;
				this.NotifyPropChange( PropertyIds.MaskDataMode );
			}
		}

		/// <summary>
		/// Returns true when the MaskDataMode property is set.
		/// </summary>
		protected bool ShouldSerializeMaskDataMode( )
		{
			return Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw != this.maskDataMode;
		}

		/// <summary>
		/// Resets the MaskDataMode property to its default.
		/// </summary>
		public void ResetMaskDataMode( )
		{
			this.MaskDataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
		}

		/// <summary>
		/// How the masked text shows when the cell is not edited.
		/// </summary>
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode
		{
			get
			{
				return this.maskDisplayMode;
			}
			set
			{
				if ( this.maskDisplayMode == value )
					return;

				this.maskDisplayMode = value;
				this.NotifyPropChange( PropertyIds.MaskDisplayMode );
			}
		}

		/// <summary>
		/// Returns true when the MaskDisplayMode property is set.
		/// </summary>
		protected bool ShouldSerializeMaskDisplayMode( )
		{
			return Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw != this.maskDisplayMode;
		}

		/// <summary>
		/// Resets the MaskDisplayMode property to its default.
		/// </summary>
		public void ResetMaskDisplayMode( )
		{
			this.MaskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
		}

		/// <summary>
		/// Where a merged cell draws its content.
		/// </summary>
		public MergedCellContentArea MergedCellContentArea
		{
			get
			{
				return this.mergedCellContentArea ?? default( MergedCellContentArea );
			}
			set
			{
				if ( null != this.mergedCellContentArea && this.mergedCellContentArea.Value == value )
					return;

				this.mergedCellContentArea = value;
				this.NotifyPropChange( PropertyIds.MergedCellContentArea );
			}
		}

		/// <summary>
		/// Returns true when the MergedCellContentArea property is set.
		/// </summary>
		protected bool ShouldSerializeMergedCellContentArea( )
		{
			return null != this.mergedCellContentArea;
		}

		/// <summary>
		/// Resets the MergedCellContentArea property to its default.
		/// </summary>
		public void ResetMergedCellContentArea( )
		{
			if ( ! this.ShouldSerializeMergedCellContentArea( ) )
				return;

			this.mergedCellContentArea = null;
			this.NotifyPropChange( PropertyIds.MergedCellContentArea );
		}

		/// <summary>
		/// Whether cells are merged by value or by text.
		/// </summary>
		public MergedCellEvaluationType MergedCellEvaluationType
		{
			get
			{
				return this.mergedCellEvaluationType ?? default( MergedCellEvaluationType );
			}
			set
			{
				if ( null != this.mergedCellEvaluationType && this.mergedCellEvaluationType.Value == value )
					return;

				this.mergedCellEvaluationType = value;
				this.NotifyPropChange( PropertyIds.MergedCellEvaluationType );
			}
		}

		/// <summary>
		/// Returns true when the MergedCellEvaluationType property is set.
		/// </summary>
		protected bool ShouldSerializeMergedCellEvaluationType( )
		{
			return null != this.mergedCellEvaluationType;
		}

		/// <summary>
		/// Resets the MergedCellEvaluationType property to its default.
		/// </summary>
		public void ResetMergedCellEvaluationType( )
		{
			if ( ! this.ShouldSerializeMergedCellEvaluationType( ) )
				return;

			this.mergedCellEvaluationType = null;
			this.NotifyPropChange( PropertyIds.MergedCellEvaluationType );
		}

		/// <summary>
		/// Decides which neighbouring cells are merged.
		/// </summary>
		public IMergedCellEvaluator MergedCellEvaluator
		{
			get
			{
				return this.mergedCellEvaluator;
			}
			set
			{
				if ( this.mergedCellEvaluator == value )
					return;

				this.mergedCellEvaluator = value;
				this.NotifyPropChange( PropertyIds.MergedCellEvaluator );
			}
		}

		/// <summary>
		/// Returns true when the MergedCellEvaluator property is set.
		/// </summary>
		protected bool ShouldSerializeMergedCellEvaluator( )
		{
			return null != this.mergedCellEvaluator;
		}

		/// <summary>
		/// Resets the MergedCellEvaluator property to its default.
		/// </summary>
		public void ResetMergedCellEvaluator( )
		{
			this.MergedCellEvaluator = null;
		}

		/// <summary>
		/// Whether and how equal neighbouring cells are merged.
		/// </summary>
		public MergedCellStyle MergedCellStyle
		{
			get
			{
				return this.mergedCellStyle ?? default( MergedCellStyle );
			}
			set
			{
				if ( null != this.mergedCellStyle && this.mergedCellStyle.Value == value )
					return;

				this.mergedCellStyle = value;
				this.NotifyPropChange( PropertyIds.MergedCellStyle );
			}
		}

		/// <summary>
		/// Returns true when the MergedCellStyle property is set.
		/// </summary>
		protected bool ShouldSerializeMergedCellStyle( )
		{
			return null != this.mergedCellStyle;
		}

		/// <summary>
		/// Resets the MergedCellStyle property to its default.
		/// </summary>
		public void ResetMergedCellStyle( )
		{
			if ( ! this.ShouldSerializeMergedCellStyle( ) )
				return;

			this.mergedCellStyle = null;
			this.NotifyPropChange( PropertyIds.MergedCellStyle );
		}

		/// <summary>
		/// What is stored in the data source when a cell is emptied.
		/// </summary>
		public Nullable Nullable
		{
			get
			{
				return this.nullable;
			}
			set
			{
				if ( this.nullable == value )
					return;

				this.nullable = value;
				this.NotifyPropChange( PropertyIds.Nullable );
			}
		}

		/// <summary>
		/// Returns true when the Nullable property is set.
		/// </summary>
		protected bool ShouldSerializeNullable( )
		{
			return Nullable.Automatic != this.nullable;
		}

		/// <summary>
		/// Resets the Nullable property to its default.
		/// </summary>
		public void ResetNullable( )
		{
			this.Nullable = Nullable.Automatic;
		}

		/// <summary>
		/// The text cells show for a null value.
		/// </summary>
		public string NullText
		{
			get
			{
				return this.nullText;
			}
			set
			{
				if ( this.nullText == value )
					return;

				this.nullText = value;
				this.NotifyPropChange( PropertyIds.NullText );
			}
		}

		/// <summary>
		/// Returns true when the NullText property is set.
		/// </summary>
		protected bool ShouldSerializeNullText( )
		{
			return null != this.nullText && this.nullText.Length > 0;
		}

		/// <summary>
		/// Resets the NullText property to its default.
		/// </summary>
		public void ResetNullText( )
		{
			this.NullText = null;
		}

		/// <summary>
		/// The character that pads masked text.
		/// </summary>
		public char PadChar
		{
			get
			{
				return this.padChar;
			}
			set
			{
				if ( this.padChar == value )
					return;

				this.padChar = value;
				this.NotifyPropChange( PropertyIds.PadChar );
			}
		}

		/// <summary>
		/// Returns true when the PadChar property is set.
		/// </summary>
		protected bool ShouldSerializePadChar( )
		{
			return ' ' != this.padChar;
		}

		/// <summary>
		/// Resets the PadChar property to its default.
		/// </summary>
		public void ResetPadChar( )
		{
			this.PadChar = ' ';
		}

		/// <summary>
		/// The character shown for the empty places of a mask.
		/// </summary>
		public char PromptChar
		{
			get
			{
				return this.promptChar;
			}
			set
			{
				if ( this.promptChar == value )
					return;

				this.promptChar = value;
				this.NotifyPropChange( PropertyIds.PromptChar );
			}
		}

		/// <summary>
		/// Returns true when the PromptChar property is set.
		/// </summary>
		protected bool ShouldSerializePromptChar( )
		{
			return '_' != this.promptChar;
		}

		/// <summary>
		/// Resets the PromptChar property to its default.
		/// </summary>
		public void ResetPromptChar( )
		{
			this.PromptChar = '_';
		}

		/// <summary>
		/// Whether the column takes a share of a group's width change.
		/// </summary>
		public bool ProportionalResize
		{
			get
			{
				return this.proportionalResize;
			}
			set
			{
				if ( this.proportionalResize == value )
					return;

				this.proportionalResize = value;
				this.NotifyPropChange( PropertyIds.ProportionalResize );
			}
		}

		/// <summary>
		/// Returns true when the ProportionalResize property is set.
		/// </summary>
		protected bool ShouldSerializeProportionalResize( )
		{
			return false != this.proportionalResize;
		}

		/// <summary>
		/// Resets the ProportionalResize property to its default.
		/// </summary>
		public void ResetProportionalResize( )
		{
			this.ProportionalResize = false;
		}

		/// <summary>
		/// Whether auto-sizing leaves room for the sort indicator.
		/// </summary>
		public ReserveSortIndicatorSpaceWhenAutoSizing ReserveSortIndicatorSpaceWhenAutoSizing
		{
			get
			{
				return this.reserveSortIndicatorSpaceWhenAutoSizing ?? default( ReserveSortIndicatorSpaceWhenAutoSizing );
			}
			set
			{
				if ( null != this.reserveSortIndicatorSpaceWhenAutoSizing && this.reserveSortIndicatorSpaceWhenAutoSizing.Value == value )
					return;

				this.reserveSortIndicatorSpaceWhenAutoSizing = value;
				this.NotifyPropChange( PropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing );
			}
		}

		/// <summary>
		/// Returns true when the ReserveSortIndicatorSpaceWhenAutoSizing property is set.
		/// </summary>
		protected bool ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( )
		{
			return null != this.reserveSortIndicatorSpaceWhenAutoSizing;
		}

		/// <summary>
		/// Resets the ReserveSortIndicatorSpaceWhenAutoSizing property to its default.
		/// </summary>
		public void ResetReserveSortIndicatorSpaceWhenAutoSizing( )
		{
			if ( ! this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
				return;

			this.reserveSortIndicatorSpaceWhenAutoSizing = null;
			this.NotifyPropChange( PropertyIds.ReserveSortIndicatorSpaceWhenAutoSizing );
		}

		/// <summary>
		/// Whether cells show a text while their formula is calculated.
		/// </summary>
		public DefaultableBoolean ShowCalculatingText
		{
			get
			{
				return this.showCalculatingText;
			}
			set
			{
				if ( this.showCalculatingText == value )
					return;

				this.showCalculatingText = value;
				this.NotifyPropChange( PropertyIds.ShowCalculatingText );
			}
		}

		/// <summary>
		/// Returns true when the ShowCalculatingText property is set.
		/// </summary>
		protected bool ShouldSerializeShowCalculatingText( )
		{
			return DefaultableBoolean.Default != this.showCalculatingText;
		}

		/// <summary>
		/// Resets the ShowCalculatingText property to its default.
		/// </summary>
		public void ResetShowCalculatingText( )
		{
			this.ShowCalculatingText = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Whether the cells show an ink button.
		/// </summary>
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
				if ( this.showInkButton == value )
					return;

				this.showInkButton = value;
				this.NotifyPropChange( PropertyIds.ShowInkButton );
			}
		}

		/// <summary>
		/// Returns true when the ShowInkButton property is set.
		/// </summary>
		protected bool ShouldSerializeShowInkButton( )
		{
			return ShowInkButton.Default != this.showInkButton;
		}

		/// <summary>
		/// Resets the ShowInkButton property to its default.
		/// </summary>
		public void ResetShowInkButton( )
		{
			this.ShowInkButton = ShowInkButton.Default;
		}

		/// <summary>
		/// Compares the cells' values when rows are sorted.
		/// </summary>
		public System.Collections.IComparer SortComparer
		{
			get
			{
				return this.comparer;
			}
			set
			{
				if ( this.comparer == value )
					return;

				this.comparer = value;
				this.NotifyPropChange( PropertyIds.SortComparer );
			}
		}

		/// <summary>
		/// Returns true when the SortComparer property is set.
		/// </summary>
		protected bool ShouldSerializeSortComparer( )
		{
			return null != this.comparer;
		}

		/// <summary>
		/// Resets the SortComparer property to its default.
		/// </summary>
		public void ResetSortComparer( )
		{
			this.SortComparer = null;
		}

		/// <summary>
		/// Compares the cells' values when rows are filtered.
		/// </summary>
		public System.Collections.IComparer RowFilterComparer
		{
			get
			{
				return this.rowFilterComparer;
			}
			set
			{
				if ( this.rowFilterComparer == value )
					return;

				this.rowFilterComparer = value;
				this.NotifyPropChange( PropertyIds.RowFilterComparer );
			}
		}

		/// <summary>
		/// Returns true when the RowFilterComparer property is set.
		/// </summary>
		protected bool ShouldSerializeRowFilterComparer( )
		{
			return null != this.rowFilterComparer;
		}

		/// <summary>
		/// Resets the RowFilterComparer property to its default.
		/// </summary>
		public void ResetRowFilterComparer( )
		{
			this.RowFilterComparer = null;
		}

		/// <summary>
		/// Compares group-by rows of the column.
		/// </summary>
		public System.Collections.IComparer GroupByComparer
		{
			get
			{
				return this.groupByComparer;
			}
			set
			{
				if ( this.groupByComparer == value )
					return;

				this.groupByComparer = value;
				this.NotifyPropChange( PropertyIds.GroupByComparer );
			}
		}

		/// <summary>
		/// Returns true when the GroupByComparer property is set.
		/// </summary>
		protected bool ShouldSerializeGroupByComparer( )
		{
			return null != this.groupByComparer;
		}

		/// <summary>
		/// Resets the GroupByComparer property to its default.
		/// </summary>
		public void ResetGroupByComparer( )
		{
			this.GroupByComparer = null;
		}

		/// <summary>
		/// Decides which rows share a group-by row.
		/// </summary>
		public IGroupByEvaluator GroupByEvaluator
		{
			get
			{
				return this.groupByEvaluator;
			}
			set
			{
				if ( this.groupByEvaluator == value )
					return;

				this.groupByEvaluator = value;
				this.NotifyPropChange( PropertyIds.GroupByEvaluator );
			}
		}

		/// <summary>
		/// Returns true when the GroupByEvaluator property is set.
		/// </summary>
		protected bool ShouldSerializeGroupByEvaluator( )
		{
			return null != this.groupByEvaluator;
		}

		/// <summary>
		/// Resets the GroupByEvaluator property to its default.
		/// </summary>
		public void ResetGroupByEvaluator( )
		{
			this.GroupByEvaluator = null;
		}

		/// <summary>
		/// Whether text is sorted with or without case.
		/// </summary>
		public SortComparisonType SortComparisonType
		{
			get
			{
				return this.sortComparisonType ?? default( SortComparisonType );
			}
			set
			{
				if ( null != this.sortComparisonType && this.sortComparisonType.Value == value )
					return;

				this.sortComparisonType = value;
				this.NotifyPropChange( PropertyIds.SortComparisonType );
			}
		}

		/// <summary>
		/// Returns true when the SortComparisonType property is set.
		/// </summary>
		protected bool ShouldSerializeSortComparisonType( )
		{
			return null != this.sortComparisonType;
		}

		/// <summary>
		/// Resets the SortComparisonType property to its default.
		/// </summary>
		public void ResetSortComparisonType( )
		{
			if ( ! this.ShouldSerializeSortComparisonType( ) )
				return;

			this.sortComparisonType = null;
			this.NotifyPropChange( PropertyIds.SortComparisonType );
		}

		/// <summary>
		/// Whether the cells show the data source's error information.
		/// </summary>
		public DefaultableBoolean SupportDataErrorInfo
		{
			get
			{
				return this.supportDataErrorInfo;
			}
			set
			{
				if ( this.supportDataErrorInfo == value )
					return;

				this.supportDataErrorInfo = value;
				this.NotifyPropChange( PropertyIds.SupportDataErrorInfo );
			}
		}

		/// <summary>
		/// Returns true when the SupportDataErrorInfo property is set.
		/// </summary>
		protected bool ShouldSerializeSupportDataErrorInfo( )
		{
			return DefaultableBoolean.Default != this.supportDataErrorInfo;
		}

		/// <summary>
		/// Resets the SupportDataErrorInfo property to its default.
		/// </summary>
		public void ResetSupportDataErrorInfo( )
		{
			this.SupportDataErrorInfo = DefaultableBoolean.Default;
		}

		/// <summary>
		/// The column's place in the tab order, -1 for its visible position.
		/// </summary>
		public int TabIndex
		{
			get
			{
				return this.tabIndex;
			}
			set
			{
				if ( this.tabIndex == value )
					return;

				this.tabIndex = value;
				this.NotifyPropChange( PropertyIds.TabIndex );
			}
		}

		/// <summary>
		/// Returns true when the TabIndex property is set.
		/// </summary>
		protected bool ShouldSerializeTabIndex( )
		{
			return -1 != this.tabIndex;
		}

		/// <summary>
		/// Resets the TabIndex property to its default.
		/// </summary>
		public void ResetTabIndex( )
		{
			this.TabIndex = -1;
		}

		/// <summary>
		/// Whether the tab key stops on the cells.
		/// </summary>
		public bool TabStop
		{
			get
			{
				return this.tabStop;
			}
			set
			{
				if ( this.tabStop == value )
					return;

				this.tabStop = value;
				this.NotifyPropChange( PropertyIds.TabStop );
			}
		}

		/// <summary>
		/// Returns true when the TabStop property is set.
		/// </summary>
		protected bool ShouldSerializeTabStop( )
		{
			return true != this.tabStop;
		}

		/// <summary>
		/// Resets the TabStop property to its default.
		/// </summary>
		public void ResetTabStop( )
		{
			this.TabStop = true;
		}

		/// <summary>
		/// Whether the editor's own mask settings are used.
		/// </summary>
		public bool UseEditorMaskSettings
		{
			get
			{
				return this.useEditorMaskSettings;
			}
			set
			{
				if ( this.useEditorMaskSettings == value )
					return;

				this.useEditorMaskSettings = value;
				this.NotifyPropChange( PropertyIds.UseEditorMaskSettings );
			}
		}

		/// <summary>
		/// Returns true when the UseEditorMaskSettings property is set.
		/// </summary>
		protected bool ShouldSerializeUseEditorMaskSettings( )
		{
			return false != this.useEditorMaskSettings;
		}

		/// <summary>
		/// Resets the UseEditorMaskSettings property to its default.
		/// </summary>
		public void ResetUseEditorMaskSettings( )
		{
			this.UseEditorMaskSettings = false;
		}

		/// <summary>
		/// Whether an edited multi-line cell shows a vertical scroll bar.
		/// </summary>
		public bool VertScrollBar
		{
			get
			{
				return this.vertScrollBar;
			}
			set
			{
				if ( this.vertScrollBar == value )
					return;

				this.vertScrollBar = value;
				this.NotifyPropChange( PropertyIds.VertScrollBar );
			}
		}

		/// <summary>
		/// Returns true when the VertScrollBar property is set.
		/// </summary>
		protected bool ShouldSerializeVertScrollBar( )
		{
			return false != this.vertScrollBar;
		}

		/// <summary>
		/// Resets the VertScrollBar property to its default.
		/// </summary>
		public void ResetVertScrollBar( )
		{
			this.VertScrollBar = false;
		}

		/// <summary>
		/// The direction of the column's first sort.
		/// </summary>
		public SortDirection InitialSortDirection
		{
			get
			{
				return this.initialSortDirection;
			}
			set
			{
				if ( this.initialSortDirection == value )
					return;

				this.initialSortDirection = value;
				this.NotifyPropChange( PropertyIds.InitialSortDirection );
			}
		}

		/// <summary>
		/// Returns true when the InitialSortDirection property is set.
		/// </summary>
		protected bool ShouldSerializeInitialSortDirection( )
		{
			return SortDirection.Default != this.initialSortDirection;
		}

		/// <summary>
		/// Resets the InitialSortDirection property to its default.
		/// </summary>
		public void ResetInitialSortDirection( )
		{
			this.InitialSortDirection = SortDirection.Default;
		}

		#endregion Column settings

		#region CellAppearance

		/// <summary>
		/// The appearance of the column's cells.
		/// </summary>
		public Infragistics.Win.AppearanceBase CellAppearance
		{
			get
			{
				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.cellAppearanceHolder.Collection = this.Layout.Appearances;

				return this.cellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.cellAppearanceHolder &&
					this.cellAppearanceHolder.HasAppearance &&
					value == this.cellAppearanceHolder.Appearance )
					return;

				if ( null == this.cellAppearanceHolder )
				{
					this.cellAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.cellAppearanceHolder.Collection = this.Layout.Appearances;

				this.cellAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}

		internal bool HasCellAppearance
		{
			get
			{
				return null != this.cellAppearanceHolder && this.cellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true when CellAppearance is set.
		/// </summary>
		protected bool ShouldSerializeCellAppearance( )
		{
			return this.HasCellAppearance && this.cellAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets CellAppearance.
		/// </summary>
		public void ResetCellAppearance( )
		{
			if ( this.HasCellAppearance )
			{
				this.cellAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}

		#endregion CellAppearance

		#region CellButtonAppearance

		/// <summary>
		/// The appearance of the buttons in the column's cells.
		/// </summary>
		public Infragistics.Win.AppearanceBase CellButtonAppearance
		{
			get
			{
				if ( null == this.cellButtonAppearanceHolder )
				{
					this.cellButtonAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.cellButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.cellButtonAppearanceHolder.Collection = this.Layout.Appearances;

				return this.cellButtonAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.cellButtonAppearanceHolder &&
					this.cellButtonAppearanceHolder.HasAppearance &&
					value == this.cellButtonAppearanceHolder.Appearance )
					return;

				if ( null == this.cellButtonAppearanceHolder )
				{
					this.cellButtonAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.cellButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.cellButtonAppearanceHolder.Collection = this.Layout.Appearances;

				this.cellButtonAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.CellButtonAppearance );
			}
		}

		internal bool HasCellButtonAppearance
		{
			get
			{
				return null != this.cellButtonAppearanceHolder && this.cellButtonAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true when CellButtonAppearance is set.
		/// </summary>
		protected bool ShouldSerializeCellButtonAppearance( )
		{
			return this.HasCellButtonAppearance && this.cellButtonAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets CellButtonAppearance.
		/// </summary>
		public void ResetCellButtonAppearance( )
		{
			if ( this.HasCellButtonAppearance )
			{
				this.cellButtonAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.CellButtonAppearance );
			}
		}

		#endregion CellButtonAppearance

		#region MaskLiteralsAppearance

		/// <summary>
		/// The appearance of the literal characters of the cells' masks.
		/// </summary>
		public Infragistics.Win.AppearanceBase MaskLiteralsAppearance
		{
			get
			{
				if ( null == this.maskLiteralsAppearanceHolder )
				{
					this.maskLiteralsAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.maskLiteralsAppearanceHolder.Collection = this.Layout.Appearances;

				return this.maskLiteralsAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.maskLiteralsAppearanceHolder &&
					this.maskLiteralsAppearanceHolder.HasAppearance &&
					value == this.maskLiteralsAppearanceHolder.Appearance )
					return;

				if ( null == this.maskLiteralsAppearanceHolder )
				{
					this.maskLiteralsAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.maskLiteralsAppearanceHolder.Collection = this.Layout.Appearances;

				this.maskLiteralsAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.MaskLiteralsAppearance );
			}
		}

		internal bool HasMaskLiteralsAppearance
		{
			get
			{
				return null != this.maskLiteralsAppearanceHolder && this.maskLiteralsAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true when MaskLiteralsAppearance is set.
		/// </summary>
		protected bool ShouldSerializeMaskLiteralsAppearance( )
		{
			return this.HasMaskLiteralsAppearance && this.maskLiteralsAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets MaskLiteralsAppearance.
		/// </summary>
		public void ResetMaskLiteralsAppearance( )
		{
			if ( this.HasMaskLiteralsAppearance )
			{
				this.maskLiteralsAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.MaskLiteralsAppearance );
			}
		}

		#endregion MaskLiteralsAppearance

		#region MergedCellAppearance

		/// <summary>
		/// The appearance of the column's merged cells.
		/// </summary>
		public Infragistics.Win.AppearanceBase MergedCellAppearance
		{
			get
			{
				if ( null == this.mergedCellAppearanceHolder )
				{
					this.mergedCellAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.mergedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.mergedCellAppearanceHolder.Collection = this.Layout.Appearances;

				return this.mergedCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.mergedCellAppearanceHolder &&
					this.mergedCellAppearanceHolder.HasAppearance &&
					value == this.mergedCellAppearanceHolder.Appearance )
					return;

				if ( null == this.mergedCellAppearanceHolder )
				{
					this.mergedCellAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.mergedCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.mergedCellAppearanceHolder.Collection = this.Layout.Appearances;

				this.mergedCellAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.MergedCellAppearance );
			}
		}

		internal bool HasMergedCellAppearance
		{
			get
			{
				return null != this.mergedCellAppearanceHolder && this.mergedCellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true when MergedCellAppearance is set.
		/// </summary>
		protected bool ShouldSerializeMergedCellAppearance( )
		{
			return this.HasMergedCellAppearance && this.mergedCellAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets MergedCellAppearance.
		/// </summary>
		public void ResetMergedCellAppearance( )
		{
			if ( this.HasMergedCellAppearance )
			{
				this.mergedCellAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.MergedCellAppearance );
			}
		}

		#endregion MergedCellAppearance

		#region FormulaErrorAppearance

		/// <summary>
		/// The appearance of the cells whose formula failed.
		/// </summary>
		public Infragistics.Win.AppearanceBase FormulaErrorAppearance
		{
			get
			{
				if ( null == this.formulaErrorAppearanceHolder )
				{
					this.formulaErrorAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.formulaErrorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.formulaErrorAppearanceHolder.Collection = this.Layout.Appearances;

				return this.formulaErrorAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.formulaErrorAppearanceHolder &&
					this.formulaErrorAppearanceHolder.HasAppearance &&
					value == this.formulaErrorAppearanceHolder.Appearance )
					return;

				if ( null == this.formulaErrorAppearanceHolder )
				{
					this.formulaErrorAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.formulaErrorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.formulaErrorAppearanceHolder.Collection = this.Layout.Appearances;

				this.formulaErrorAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.FormulaErrorAppearance );
			}
		}

		internal bool HasFormulaErrorAppearance
		{
			get
			{
				return null != this.formulaErrorAppearanceHolder && this.formulaErrorAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true when FormulaErrorAppearance is set.
		/// </summary>
		protected bool ShouldSerializeFormulaErrorAppearance( )
		{
			return this.HasFormulaErrorAppearance && this.formulaErrorAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets FormulaErrorAppearance.
		/// </summary>
		public void ResetFormulaErrorAppearance( )
		{
			if ( this.HasFormulaErrorAppearance )
			{
				this.formulaErrorAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.FormulaErrorAppearance );
			}
		}

		#endregion FormulaErrorAppearance

		#region FilterCellAppearance

		/// <summary>
		/// The appearance of the column's filter row cell.
		/// </summary>
		public Infragistics.Win.AppearanceBase FilterCellAppearance
		{
			get
			{
				if ( null == this.filterCellAppearanceHolder )
				{
					this.filterCellAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.filterCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.filterCellAppearanceHolder.Collection = this.Layout.Appearances;

				return this.filterCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.filterCellAppearanceHolder &&
					this.filterCellAppearanceHolder.HasAppearance &&
					value == this.filterCellAppearanceHolder.Appearance )
					return;

				if ( null == this.filterCellAppearanceHolder )
				{
					this.filterCellAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.filterCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.filterCellAppearanceHolder.Collection = this.Layout.Appearances;

				this.filterCellAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.FilterCellAppearance );
			}
		}

		internal bool HasFilterCellAppearance
		{
			get
			{
				return null != this.filterCellAppearanceHolder && this.filterCellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true when FilterCellAppearance is set.
		/// </summary>
		protected bool ShouldSerializeFilterCellAppearance( )
		{
			return this.HasFilterCellAppearance && this.filterCellAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets FilterCellAppearance.
		/// </summary>
		public void ResetFilterCellAppearance( )
		{
			if ( this.HasFilterCellAppearance )
			{
				this.filterCellAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.FilterCellAppearance );
			}
		}

		#endregion FilterCellAppearance

		#region FilterOperatorAppearance

		/// <summary>
		/// The appearance of the operator of the column's filter row cell.
		/// </summary>
		public Infragistics.Win.AppearanceBase FilterOperatorAppearance
		{
			get
			{
				if ( null == this.filterOperatorAppearanceHolder )
				{
					this.filterOperatorAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.filterOperatorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.filterOperatorAppearanceHolder.Collection = this.Layout.Appearances;

				return this.filterOperatorAppearanceHolder.Appearance;
			}
			set
			{
				if ( null != this.filterOperatorAppearanceHolder &&
					this.filterOperatorAppearanceHolder.HasAppearance &&
					value == this.filterOperatorAppearanceHolder.Appearance )
					return;

				if ( null == this.filterOperatorAppearanceHolder )
				{
					this.filterOperatorAppearanceHolder = new Infragistics.Win.AppearanceHolder( );
					this.filterOperatorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.Layout )
					this.filterOperatorAppearanceHolder.Collection = this.Layout.Appearances;

				this.filterOperatorAppearanceHolder.Appearance = value;
				this.NotifyPropChange( PropertyIds.FilterOperatorAppearance );
			}
		}

		internal bool HasFilterOperatorAppearance
		{
			get
			{
				return null != this.filterOperatorAppearanceHolder && this.filterOperatorAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true when FilterOperatorAppearance is set.
		/// </summary>
		protected bool ShouldSerializeFilterOperatorAppearance( )
		{
			return this.HasFilterOperatorAppearance && this.filterOperatorAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets FilterOperatorAppearance.
		/// </summary>
		public void ResetFilterOperatorAppearance( )
		{
			if ( this.HasFilterOperatorAppearance )
			{
				this.filterOperatorAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.FilterOperatorAppearance );
			}
		}

		#endregion FilterOperatorAppearance
    }
}
