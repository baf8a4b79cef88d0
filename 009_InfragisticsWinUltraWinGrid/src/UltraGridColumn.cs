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

							this.DirtyHeaderUIElements( );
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

        bool isSynchronized = false;

        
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
    }
}
