using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Drawing;


using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Shared;
using System.Security.Permissions;

using Infragistics.Win.Design;
using Infragistics.Win.UltraWinGrid.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridBand Class
	/// <summary>
	/// An object that represents a band in the UltraWinGrid.
	/// </summary>
	public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ILayoutGroup
	{

			#region Internal Methods
		
		#region SearchFor Template

		/// <summary>
		/// Looks first in the direct controls of each ancestor of the grid, nearest first, and only
		/// then does a full recursive search from the root control; any exception yields null.
		/// </summary>
		private UltraGridRowEditTemplate SearchForTemplateWithName(string ctrlName)
		{
			UltraGridRowEditTemplate foundControl = null;
			try
            {
				UltraGridBase tmplmGrid = ((this.Layout != null) ? this.Layout.Grid : null );
				if (tmplmGrid != null)
				{
					// search up the chain of first level parents
					Control parent = tmplmGrid.Parent;
					while (parent != null)
					{
						if (parent.Controls != null) 
						{
							foundControl = SearchForTemplateWithName(parent.Controls, ctrlName, false);
						}

						if (foundControl != null)
							return foundControl;

						parent = parent.Parent;
					}
				}

				Control ctrlParent = GridUtils.GetRootControlForSearching((this.Layout != null) ? this.Layout.Grid : null);
				if (ctrlParent != null)
				{
					foundControl = SearchForTemplateWithName(ctrlParent.Controls, ctrlName, true);
				}
			}
			catch (Exception)
			{
			}

			return foundControl;
		}

		private UltraGridRowEditTemplate SearchForTemplateWithName(Control.ControlCollection controls, string name, bool recursive)
		{
			if (controls == null)
				return null;

			UltraGridRowEditTemplate foundControl = null;

			foreach(Control control in controls)
			{
				// Name matching uses an ordinal, case-sensitive comparison; the first match in
				// collection order wins.
				if (control is UltraGridRowEditTemplate && control.Name.Equals(name))
				{
					return (UltraGridRowEditTemplate)control;
				}

				// Child collections are only descended into when recursive is true, so the
				// ancestor walk above checks siblings only.
				if (control.Controls.Count > 0 && recursive)
				{
					foundControl = SearchForTemplateWithName(control.Controls, name, true);
					if (foundControl != null)
						break;
				}
			}
			return foundControl;
		}

		#endregion SearchFor Template
   

		#region RowEditTemplateRowSelectorImage

		private Image RowEditTemplateRowSelectorImageDefault
		{
			get 
			{
				// Loaded lazily on first use and kept for the life of the band.
				if (this.rowEditTemplateRowSelectorImageDefault == null)
					this.rowEditTemplateRowSelectorImageDefault =  UltraGridLayout.GetImageFromResourse("Images.UltraGridRowEditTemplateLauncher.png");
        
				return this.rowEditTemplateRowSelectorImageDefault;
			}
		}

		internal Image RowEditTemplateRowSelectorImageResolved
		{
			get
			{
				object cachedValue;
				// The resolution is cached through StyleUtils; order is band override, then layout
				// override, then the embedded default image.
				if (!StyleUtils.GetCachedPropertyVal(this,
					StyleUtils.CustomProperty.RowEditTemplateRowSelectorImage,
					out cachedValue))
				{
					Image editImage = this.overrideObj != null ? this.overrideObj.RowEditTemplateRowSelectorImage : null;
					if (editImage == null && layout.HasOverride)
						editImage = layout.Override.RowEditTemplateRowSelectorImage;

					// Cache the value before returning it.
					//
					cachedValue = StyleUtils.CachePropertyValue(
						this, 
						StyleUtils.CustomProperty.RowEditTemplateRowSelectorImage, 
						editImage, 
						null, 
						this.RowEditTemplateRowSelectorImageDefault);

				}
        
				return (Image)cachedValue;
			}
		}
		#endregion RowEditTemplateRowSelectorImage

		#region PerformAutoResizeColumns

		/// <summary>
		/// Automatically resizes columns in a band to fit the values.
		/// </summary>
		/// <param name="sizeHiddenColumns"><b>True</b> to resize hidden columns</param>
		/// <param name="autoSizeType">One of the choices of how UltraGrid determines the autosize width for the columns in the selected band(s).</param>
		public void PerformAutoResizeColumns( bool sizeHiddenColumns, PerformAutoSizeType autoSizeType )
		{
			this.PerformAutoResizeColumns( sizeHiddenColumns, autoSizeType, true );
		}

		/// <summary>
		/// Automatically resizes columns in a <see cref="UltraGridBand"/>.
		/// </summary>
		/// <param name="sizeHiddenColumns"><b>True</b> to resize hidden columns</param>
		/// <param name="autoSizeType">One of the choices of how UltraGrid determines the autosize width for the columns in the selected band(s).</param>
		/// <param name="includeHeader"><b>True</b> to include header widths in calculations.</param>
		public void PerformAutoResizeColumns( bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, bool includeHeader )
		{
			this.PerformAutoResizeHelper( sizeHiddenColumns, autoSizeType, includeHeader );
		}

		/// <summary>
		/// Automatically resizes columns in a <see cref="UltraGridBand"/>
		/// </summary>
		public void PerformAutoResizeColumns( bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWidthOptions ) 
		{
			this.PerformAutoResizeHelper( sizeHiddenColumns, autoSizeType, autoResizeColumnWidthOptions );
		}

		/// <summary>
		/// Card view bands are skipped here; PerformAutoResizeCards covers them. A hidden band is
		/// only sized when hidden columns are requested.
		/// </summary>
		private void PerformAutoResizeHelper( bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, bool includeHeader )
		{
			if ( this.CardView )
				return;

			if ( this.HiddenResolved && ! sizeHiddenColumns )
				return;

			foreach ( UltraGridColumn column in this.Columns ) 
			{
				// Chaptered columns hold child rows, not values, so they have no width to fit.
				if ( column.IsChaptered )
					continue;

				if ( sizeHiddenColumns || ! column.HiddenResolved )
				{
					column.PerformAutoResize( autoSizeType, includeHeader );
				}
			}
		}

		private void PerformAutoResizeHelper( bool sizeHiddenColumns, PerformAutoSizeType autoSizeType, AutoResizeColumnWidthOptions autoResizeColumnWithOptions )
		{
			if ( this.CardView )
				return;

			if ( this.HiddenResolved && ! sizeHiddenColumns )
				return;

			foreach ( UltraGridColumn column in this.Columns ) 
			{
				if ( column.IsChaptered )
					continue;

				if ( sizeHiddenColumns || ! column.HiddenResolved )
				{
					column.PerformAutoResize( autoSizeType, autoResizeColumnWithOptions );
				}
			}
		}

		/// <summary>
		/// Autoresizes cards if in card view else does nothing.
		/// </summary>
		/// <param name="includeHiddenColumns"><b>True</b> to include hidden columns</param>
        public void PerformAutoResizeCards( bool includeHiddenColumns )
		{
			if ( !this.CardView )
				return;

			if ( this.HiddenResolved && ! includeHiddenColumns )
				return;

			// Card width becomes the widest column value; for example columns of 80 and 120 with a
			// 60 label width give 180 when labels are not merged.
			int maxWidth = 0;
	
			// Always true at this point given the early return above.
			if ( includeHiddenColumns || ! this.HiddenResolved )
				foreach ( UltraGridColumn column in this.Columns ) 
				{
					if ( column.IsChaptered )
						continue;

					if ( includeHiddenColumns || ! column.HiddenResolved ) 
					{
                        int width = column.CalculateAutoResizeWidth(PerformAutoSizeType.AllRowsInBand, false);
						maxWidth = Math.Max( maxWidth, width );
					}
				}
							
			// With merged labels the label shares the cell area, so no separate label width is
			// added.
			if ( CardSettings.StyleResolved != CardStyle.MergedLabels ) 
				maxWidth += CardLabelWidthResolvedHelper( false );
			
			this.CardSettings.Width = maxWidth;
		}

        #endregion PerformAutoResizeColumns
 
		
		
		
		
		#region ColumnHeaderTextOrientationResolved

		/// <summary>
		/// Resolved value of the ColumnHeaderTextOrientation. Returns null if neither the band nor the layout has a custom
		/// override object that has ColumnHeaderTextOrientation.
		/// </summary>
		internal TextOrientationInfo ColumnHeaderTextOrientationResolved
		{
			get
			{
				// Only explicitly set values count; a default on the band override falls through
				// to the layout override.
				if ( null != this.overrideObj && this.overrideObj.ShouldSerializeColumnHeaderTextOrientation( ) )
					return this.overrideObj.ColumnHeaderTextOrientation;

				if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeColumnHeaderTextOrientation( ) )
					return this.layout.Override.ColumnHeaderTextOrientation;

				return null;
			}
		}
		#endregion ColumnHeaderTextOrientationResolved
		#region GroupHeaderTextOrientationResolved

		/// <summary>
		/// Resolved value of the GroupHeaderTextOrientation. Returns null if neither the band nor the layout has a custom
		/// override object that has GroupHeaderTextOrientation.
		/// </summary>
		internal TextOrientationInfo GroupHeaderTextOrientationResolved
		{
			get
			{
				if ( null != this.overrideObj && this.overrideObj.ShouldSerializeGroupHeaderTextOrientation( ) )
					return this.overrideObj.GroupHeaderTextOrientation;

				if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeGroupHeaderTextOrientation( ) )
					return this.layout.Override.GroupHeaderTextOrientation;

				return null;
			}
		}
		#endregion GroupHeaderTextOrientationResolved
	
			#endregion Internal Methods

		
		#region VisiblePosition Property	

		/// <summary>
		/// Indicates the relative position of the band in the grid.
		/// </summary>
		/// <remarks>
		/// <p class="body">Type: <see cref="System.Int32"/><br />Default: <b>0</b></p>
		/// <p class="body">Use this property to specify a relative position for columns in the band based on the bands visible in the <see cref="UltraGrid"/>. The specified position is relative to other columns, hidden columns are not considered. For example, you might have 5 bands defined in the <see cref="Layout"/>, but only be displaying 3 of those bands. You could specify  VisiblePosition values as 0 - 2 to make sure that they became the current three bands collections, rather than having to worry about their current positions, such as 1 - 3 as they appear in the Bands property. </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridBand_P_VisiblePosition")]
		[LocalizedCategory("LC_Display")]
		public int VisiblePosition
		{
			get 
			{
				return this.visiblePosition;
			}
			set 
			{
				// Setting an equal value raises no change notification.
				if ( this.visiblePosition != value )
				{
					this.visiblePosition = value;

					// Make sure this value is serialized
					//
					this.NotifyPropChange(PropertyIds.VisiblePosition, null);
				}
			}
		}

		/// <summary>
		/// Called by Infragistics.Win.UltraWinGrid.UltraGridBand.Serialize to determine if the VisiblePositon property should be serialized.
		/// </summary>
		/// <returns>A boolean value if the property should be serialized, as determined by to whether the value is different from the default value.</returns>
		protected bool ShouldSerializeVisiblePosition()
		{
			// Zero is the default, so only non-zero positions are serialized.
			return this.visiblePosition != 0;
		}
		
		/// <summary>
		/// Resets VisiblePosition property to its default value.
		/// </summary>
		public void ResetVisiblePosition()
		{
			this.VisiblePosition = 0;
		}

		#endregion VisiblePosition Property	

        
		#region SortedIndex

		/// <summary>
		/// Returns the relative index of this band in the layout's SortedBands collection. This 
		/// property is read-only and calculated at run-time. If the object is not in a collection, 
		/// this property will return -1.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[MergableProperty( false )]
		[LocalizedDescription( "LD_UltraGridBand_P_SortedIndex" )]
		public int SortedIndex
		{
			get 
			{
				// Returns -1 when the band is not in SortedBands.
				return this.layout.SortedBands.IndexOf( this );
			}
		}

		#endregion // SortedIndex



		#region Private/Internal Methods
		internal void ResetCachedList()
		{
			cachedList = null;
		}


		#endregion // Private/Internal Methods

		#region CheckStateCache
		
		internal CheckState GetHeaderCheckState(UltraGridColumn column)
		{
			CheckState rcCs;

			// On a cache miss the state is computed from cell values and stored without
			// synchronizing, so no cell values are written back and the Before event is raised as
			// not cancelable.
			if (this.IsCachedCheckStateValid(column) == false)
			{
				CheckState cs = column.GetHeaderCheckedStateBasedOnCellValues(null);
				this.SetCheckStateCache(column, cs, false, false); // synchronize shouldn't matter here. no user involved
			}

			// SetCheckStateCache either stores a value or returns early only when cancelable or
			// synchronizing; with both false here, the entry is always present.
			rcCs = this.checkStateCache[column];
            
			return rcCs;
		}

		private bool IsCachedCheckStateValid(UltraGridColumn column)
		{
			// if the version id of the band has changed then clear the cache and set valid to false since we don't know
			if (column.Band != null &&
				this.currentHeaderCheckBoxSynchronizationVersion != column.Band.HeaderCheckBoxSynchronizationVersion && column.HeaderCheckBoxSynchronizationResolved != HeaderCheckBoxSynchronization.None)
			{
				this.currentHeaderCheckBoxSynchronizationVersion = column.Band.HeaderCheckBoxSynchronizationVersion;
				this.DirtyCheckStateCacheValidEntry(null);

				return false; 

			}
			// A column never cached, or dirtied, counts as invalid; a missing key yields false
			// rather than throwing.
			if (this.checkStateCacheValidHashTable.ContainsKey(column) == false)
				return false;

			return this.checkStateCacheValidHashTable[column];
		}

		internal void DirtyCheckStateCacheValidEntry(UltraGridColumn column)
		{
			// A null column clears every validity entry; the cached check states stay in place and
			// are only recomputed once asked for.
			if (column == null)
			{
				this.checkStateCacheValidHashTable.Clear();
				return;
			}
            
			this.checkStateCacheValidHashTable[column] = false;
		}

		internal void SetCheckStateCache(UltraGridColumn column, CheckState state, bool isCancelable, bool synchronize)
		{
			// When synchronizing, a cell still in edit mode is committed first so its pending
			// value is not overwritten by the header change; if the exit is cancelled the whole
			// change is abandoned.
			if ( synchronize )
			{
				UltraGrid grid = this.Layout.Grid as UltraGrid;

				if (null != grid &&
					null != grid.ActiveCell &&
					grid.ActiveCell.IsInEditMode)
				{
					// Cancel this action if the exiteditmode is cancelled
					if ( grid.ActiveCell.ExitEditMode( false, false ) )
						return;
				}
			}

			CheckState valueToSet = state;

			bool dataInCache = this.checkStateCache.ContainsKey(column);
			
            // Events fire only when the state actually changes or nothing was cached yet; a repeat
            // of the same state only marks the entry valid.
            if ( ! dataInCache ||
                  this.checkStateCache[column] != valueToSet ) 
			{
				UltraGridBase grid = this.Layout.Grid;

				// With no prior cached value the old state is reported as Indeterminate.
				BeforeHeaderCheckStateChangedEventArgs e = new BeforeHeaderCheckStateChangedEventArgs( column, null, state, dataInCache ? this.checkStateCache[column] : CheckState.Indeterminate, isCancelable );

				grid.FireCommonEvent( CommonEventIds.BeforeHeaderCheckStateChanged, (System.EventArgs)e );

				// don't update if they cancelled
				if ( e.Cancel && isCancelable) return;

				// Handlers may replace the new state, so the value from the event args is what
				// gets stored and applied.
				valueToSet = e.NewCheckState;

				this.checkStateCache[column] = valueToSet;

				column.DirtyHeaderUIElements(null);

				// Only Band synchronization pushes the state into the cells, and Indeterminate is
				// never pushed, since it has no single cell value.
				if (  HeaderCheckBoxSynchronization.Band == column.HeaderCheckBoxSynchronizationResolved && CheckState.Indeterminate != valueToSet && synchronize)
				{
                    column.SetCellValuesBasedOnCheckState( null, valueToSet );
				}

				grid.FireCommonEvent( CommonEventIds.AfterHeaderCheckStateChanged, (System.EventArgs)new AfterHeaderCheckStateChangedEventArgs( column, null ) );
			}

			// Reached on both the changed and unchanged paths, but not on a cancelled change, so a
			// cancelled entry stays invalid and is recomputed next time.
			this.checkStateCacheValidHashTable[column] = true;
		}
		#endregion CheckStateCache

		#region ContainsCheckboxOnTopOrBottom

		/// <summary>
		/// This cached Boolean property will return true if this band contains a column whose header checkbox
		/// alignment is set to top or bottom and there the checkbox ui element is visible.
		/// </summary>
		internal bool ContainsColumnWithVisibleHeaderCheckBoxOnTopOrBottom
		{
			get
			{
				// Computed once and reused until DirtyCachedContainsCheckboxOnTopOrBottom clears
				// the flag; RowLayoutStyle changes do so.
				if ( !this.isCachedContainsCheckboxOnTopOrBottomValid )
				{
					bool result = false;

					foreach ( UltraGridColumn column in this.Columns  )
					{
						HeaderCheckBoxAlignment align = column.HeaderCheckBoxAlignmentResolved;

						// The column, its header and the checkbox must all be visible; the first
						// match stops the scan.
						if ( !column.HiddenResolved && !column.Header.HiddenResolved && column.IsHeaderCheckBoxVisible )
							if ( align == HeaderCheckBoxAlignment.Top || align == HeaderCheckBoxAlignment.Bottom )
							{
								result = true;
								break;
							}
					}

					this.cachedContainsCheckboxOnTopOrBottom = result;
					this.isCachedContainsCheckboxOnTopOrBottomValid = true;
				}

				return this.cachedContainsCheckboxOnTopOrBottom;
			}
		}

		#endregion

		#region HeaderCheckBoxVisibilityResolved

		internal HeaderCheckBoxVisibility HeaderCheckBoxVisibilityResolved
		{
			get
			{
				if ( this.HasOverride && this.Override.ShouldSerializeHeaderCheckBoxVisibility() )
					return this.Override.HeaderCheckBoxVisibility;

				// Next check the layout's override
				if ( null != this.Layout && this.Layout.HasOverride && this.Layout.Override.ShouldSerializeHeaderCheckBoxVisibility() )
					return this.Layout.Override.HeaderCheckBoxVisibility;

				// With no explicit setting on either override, header checkboxes are never shown.
				return HeaderCheckBoxVisibility.Never;
			}
		}

		#endregion HeaderCheckBoxVisibilityResolved

		#region HeaderCheckBoxAlignmentResolved

		internal HeaderCheckBoxAlignment HeaderCheckBoxAlignmentResolved
		{
			get
			{
				// Implemented caching.
				// 
				object cachedValue;

				// A cached hit skips the override chain entirely, so the cache must be dirtied
				// when either override changes.
				if ( StyleUtils.GetCachedPropertyVal( this, StyleUtils.CustomProperty.HeaderCheckBoxAlignment, out cachedValue ) )
					return (HeaderCheckBoxAlignment)cachedValue;

				HeaderCheckBoxAlignment retValue = HeaderCheckBoxAlignment.Default;

				// first check the band's override
				//
				if ( this.HasOverride && this.Override.ShouldSerializeHeaderCheckBoxAlignment() )
					retValue = this.Override.HeaderCheckBoxAlignment;
				else if ( null != this.Layout && this.Layout.HasOverride && this.Layout.Override.ShouldSerializeHeaderCheckBoxAlignment() )
					// Next check the layout's override
					//
					retValue = this.Layout.Override.HeaderCheckBoxAlignment;

				// Cache the value.
				//
				cachedValue = StyleUtils.CachePropertyValue( this, StyleUtils.CustomProperty.HeaderCheckBoxAlignment,
					retValue, HeaderCheckBoxAlignment.Default, HeaderCheckBoxAlignment.Default );

				return (HeaderCheckBoxAlignment)cachedValue;
			}
		}
		#endregion HeaderCheckBoxAlignmentResolved

		#region HeaderCheckboxSynchronizationResolved

		/// <summary>
		/// Resolved value of HeaderCheckBoxSynchronization. It returns the setting from the band override if it's been overriden. Otherwise it returns the setting in the layout default override.
		/// </summary>
		internal HeaderCheckBoxSynchronization HeaderCheckBoxSynchronizationResolved
		{
			get
			{
				if ( this.HasOverride && this.Override.ShouldSerializeHeaderCheckBoxSynchronization() )
					return this.Override.HeaderCheckBoxSynchronization;

				// Next check the layout's override
				if ( null != this.Layout && this.Layout.HasOverride && this.Layout.Override.ShouldSerializeHeaderCheckBoxSynchronization() )
					return this.Layout.Override.HeaderCheckBoxSynchronization;

				return HeaderCheckBoxSynchronization.Default;
			}
		}
		#endregion HeaderCheckboxSynchronizationResolved

		#region HeaderCheckBoxSynchronizationVersion

		/// <summary>
		/// Used to discover whether the cached value of a particular element is still valid or not. Each time a column is checked or unchecked and synchronization is
		/// enabled for the band, the version is incremented. The overflow value is ignored.
		/// </summary>
		internal int HeaderCheckBoxSynchronizationVersion
		{
			get
			{
				return this.headerCheckBoxSynchronizationVersion;
			}
		}

		internal void BumpHeaderCheckBoxSynchronizationVersion()
		{
			// Wrapping to a negative value is harmless because readers only test for inequality.
			this.headerCheckBoxSynchronizationVersion++;	// overflow is ok
		}

		#endregion HeaderCheckBoxSynchronizationVersion

		#region Private/Internal methods for the Band ContainsCheckboxOnTopOrBottom Cached property

		internal bool IsCachedContainsCheckboxOnTopOrBottomValid
		{
			get
			{
				return this.isCachedContainsCheckboxOnTopOrBottomValid;
			}
		}

		internal void DirtyCachedContainsCheckboxOnTopOrBottom()
		{
			this.isCachedContainsCheckboxOnTopOrBottomValid = false;
		}

		#endregion Private/Internal methods for the Band HeaderCheckBox____ Cached properties
		#region FilterUIProviderResolved
		
		internal IFilterUIProvider FilterUIProviderResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeFilterUIProvider() )
					return this.overrideObj.FilterUIProvider;

				// Next check the layout's override
				if ( this.layout.HasOverride && this.layout.Override.ShouldSerializeFilterUIProvider() )
					return this.layout.Override.FilterUIProvider;

				return null;
			}
		}
		#endregion FilterUIProviderResolved

		#region AllowRowLayoutGroupMovingResolved

		internal Infragistics.Win.Layout.GridBagLayoutAllowMoving AllowRowLayoutGroupMovingResolved
		{
			get
			{
				// At design time everything may be moved regardless of settings; grids other than
				// UltraGrid never allow it at run time.
				if (null != this.Layout && null != this.layout.Grid && layout.Grid.DesignMode)
					return Infragistics.Win.Layout.GridBagLayoutAllowMoving.AllowAll;

				if ( this.Layout != null && !(this.layout.Grid is UltraGrid) )
					return Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;

			
				switch( this.AllowGroupMovingResolved )
				{
					case Infragistics.Win.UltraWinGrid.AllowGroupMoving.NotAllowed:
						return Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;

						// Resolve other allow group moving options appropriately.
						//
					case AllowGroupMoving.WithinBand:
					case AllowGroupMoving.WithinGroup:
						return Infragistics.Win.Layout.GridBagLayoutAllowMoving.AllowAll;
				}

				// Any other resolved value, including default, disallows moving.
				return Infragistics.Win.Layout.GridBagLayoutAllowMoving.None;
			}
		}

		#endregion AllowRowLayoutGroupMovingResolved

		#region GroupsVersion

		internal void BumpGroupsVersion()
		{
			// Wraps to zero instead of overflowing; consumers only compare versions for change.
			if (this.groupsVersion < Int32.MaxValue)
				this.groupsVersion++;
			else
				this.groupsVersion = 0;
		}

		#endregion GroupsVersion
	

		#region RowLayout Code

		private List<HeaderBase> GetAllOrderedHeaders()
		{
			List<HeaderBase> list = new List<HeaderBase>();
			HeadersCollection columnHeaders;
			HeadersCollection groupHeaders = null;
			// Group headers are only gathered in row layout mode, and always after column headers.
			if ( this.UseRowLayoutResolved )
			{
				columnHeaders = this.LayoutOrderedVisibleColumnHeaders;
				groupHeaders = this.LayoutOrderedVisibleGroupHeaders;
			}
			else
			{
				columnHeaders = this.OrderedHeaders;
			}

			if ( columnHeaders != null )
				foreach ( HeaderBase visibleHeader in columnHeaders )
				{
					list.Add( visibleHeader );
				}

			if ( groupHeaders != null )
				foreach ( HeaderBase visibleHeader in groupHeaders )
				{
					list.Add( visibleHeader );
				}

			return list;
		}

		internal static List<IProvideRowLayoutColumnInfo> GetGroupsAndColumns( UltraGridBand band )
		{
			List<IProvideRowLayoutColumnInfo> list = new List<IProvideRowLayoutColumnInfo>( );

			// Groups come before columns in the returned list.
			foreach ( UltraGridGroup group in band.Groups )
			{
				list.Add( group );
			}

			foreach ( UltraGridColumn col in band.Columns )
			{
				list.Add( col );
			}
			return list;
		}

		/// <summary>
		/// Gets the visible groups in this band. If the RowLayoutStyle is ColumnLayout, it returns the
		/// groups that are in GroupLayoutItems. If there are no items in the band, it returns an empty array.
		/// </summary>
		/// <param name="getRootGroupsOnly">If true, only the groups in the root of the band are returned.</param>
		internal UltraGridGroup[] GetLayoutVisibleGroups( bool getRootGroupsOnly )
		{
			// Only GroupLayout shows groups in a row layout; every other style gets an empty
			// array.
			if ( this.RowLayoutStyle != RowLayoutStyle.GroupLayout )
				return new UltraGridGroup[0];

			GroupsCollection groups = this.Groups;
			List<UltraGridGroup> list = new List<UltraGridGroup>( groups.Count );

			// Count is read once; if a group is removed during the loop, later indexes may yield
			// null, which the null check below skips.
			int count = groups.Count;
			// iterate by index as opposed to an enumerator because we may remove
			// an item from the group's collection when it doesn't have a
			// corresponding GroupLayoutItem. This would cause an exception in an
			// enumerator.
			for ( int i = 0; i < count; i++ )
			{
				UltraGridGroup group = groups[i];
				if ( group != null 
					&& group.IsVisibleInLayout
					&& this.ShouldIncludeInLayout( group, getRootGroupsOnly ) )
					list.Add( group );
			}

			return list.ToArray( ); ;
		}

		internal UltraGridGroup GetMatchingGroup( SerializedGroupID serializedGroupId )
		{
			// The key could be a string.Empty (since its being serialized for backwards compatibility),
			// so we must check for a valid key.
			//
			UltraGridGroup matchingGroup = null;
			try
			{
				// A serialized key may be empty, so an empty key falls back to the relative index.
				if (serializedGroupId.Key.Length > 0 && this.Groups.Exists(serializedGroupId.Key))
					matchingGroup = this.Groups[serializedGroupId.Key];
			}
			catch (System.Exception)
			{
			}

			if ( matchingGroup == null )
			{
				int index = serializedGroupId.RelativeIndex;
				// An out-of-range index throws and is swallowed, leaving null.
				try 
				{
					// associate the group header
					matchingGroup = this.Groups[index];
				}
				catch(Exception)
				{}
			}

			return matchingGroup;
		}
	
		internal static RowLayoutColumnInfo GetRowLayoutColumnInfo( ILayoutItem layoutItem )
		{
			IProvideRowLayoutColumnInfo groupHeader = layoutItem as IProvideRowLayoutColumnInfo;

			// A group layout item does not itself supply column info, so its group's info is used.
			if ( groupHeader == null 
				&& layoutItem is GroupLayoutItemBase )
				groupHeader = ( (GroupLayoutItemBase)layoutItem ).Group;


			if ( groupHeader != null )
				return groupHeader.RowLayoutColumnInfo;

			HeaderBase hb = layoutItem as HeaderBase;
			if ( hb != null )
				return hb.RowLayoutColumnInfo;

			return null;
		}

		internal SerializedGroupID GetSerializedGroupId( UltraGridGroup group )
		{
			if ( group == null )
				return null;

			// A group from another band is resolved by its own band so the index is relative to
			// that band's Groups.
			if ( this != group.Band )
				return group.Band.GetSerializedGroupId( group );
			
			int index = group.Index;
			return new SerializedGroupID( index, group.Key );

		}

		// the proper values are bumped in the LM methods, so we don't need to do anything
		private static void GetSummaryLayoutManagerHelper( SummaryDisplayAreaContext context, LayoutManagerBase srcLM, LayoutManagerBase destLM )
		{
            foreach (ILayoutItem item in srcLM.LayoutItems)
			{
				SummaryLayoutItem sli = item as SummaryLayoutItem;
				if ( null != sli)
				{
					// Summary items are recreated for the given context; the original constraint
					// is kept.
					destLM.LayoutItems.Add( new SummaryLayoutItem( sli.Column, context ), srcLM.LayoutItems.GetConstraint( sli ) );
				}
					// If there are group layout items then we should include those too.
					//
				else if ( item is GroupLayoutItemSummaryContent )
				{
					GroupLayoutItemSummaryContent glisc = (GroupLayoutItemSummaryContent)item;
					Infragistics.Win.Layout.LayoutManagerBase srcLMTemp = glisc.LayoutManager;
					Infragistics.Win.Layout.LayoutManagerBase destLMTemp = CreateGridBagLayoutManager( );
					
					//Call this method recursively to retrieve groups and summaries within the group
					UltraGridBand.GetSummaryLayoutManagerHelper(context, srcLMTemp, destLMTemp);

					//Save dest back to item
					GroupLayoutItemSummaryContent item2 = new Infragistics.Win.UltraWinGrid.GroupLayoutItemSummaryContent(glisc.Group, destLMTemp);

					//Add new item to constraint
					object constraint = srcLM.LayoutItems.GetConstraint(item);
					destLM.LayoutItems.Add(item2, constraint);
				}
				else
					destLM.LayoutItems.Add( item, srcLM.LayoutItems.GetConstraint( item ) );
			}
		}

		/// <summary>
		/// Returns the visible groups as a list according to the RowLayoutStyle.
		/// If CardView is true, it returns null.
		/// </summary>
		private List<UltraGridGroup> GetVisibleGroupsList( )
		{
			switch ( this.RowLayoutStyle )
			{
				case RowLayoutStyle.ColumnLayout:
				case RowLayoutStyle.GroupLayout:
					UltraGridGroup[] layoutVisibleGroups = this.GetLayoutVisibleGroups( true );
					return new List<UltraGridGroup>( layoutVisibleGroups );
				default:
				case RowLayoutStyle.None:
					// Card view and bands whose groups are not displayed give null, not an empty
					// list.
					if ( this.CardView )
						return null;

					GroupsCollection groups = this.GroupsDisplayed ? this.Groups : null;
					if ( groups != null )
					{
						List<UltraGridGroup> list = new List<UltraGridGroup>( groups.Count );
						foreach (UltraGridGroup group in groups )
						{
							list.Add( group );
						}
						return list;
					}

					return null;
			}
		}
		
		/// <summary>
		/// Version of the band affecting the layout such as the addition of a new group
		/// </summary>
		internal int GroupsVersion
		{
			get
			{
				return this.groupsVersion;
			}
		}

		/// <summary>
		/// Initializes cached values for all the GroupsAndColumns' RowLayoutColumnInfo objects.
		/// </summary>
		private void InitRowLayoutColumnInfo( )
		{
			if ( columns != null)
				foreach( UltraGridColumn column in this.columns )
				{
					InitRowLayoutColumnInfo( column.RowLayoutColumnInfo );
				}

			if ( this.groups != null)
				foreach( UltraGridGroup group in this.groups )
				{
					InitRowLayoutColumnInfo( group.RowLayoutGroupInfo );
				}
		}

		/// <summary>
		/// Initialized the RowLayoutColumnInfo
		/// </summary>
		/// <param name="rowLayoutColumnInfo">RowLayoutColumnInfo to initialize</param>
		private void InitRowLayoutColumnInfo( RowLayoutColumnInfo rowLayoutColumnInfo )
		{
			UltraGridBand.InitRowLayoutColumnInfo( rowLayoutColumnInfo, this );
		}

		/// <summary>
		/// Resolves the parent group of the specified RowLayoutColumnInfo within the band.
		/// </summary>
		internal static void InitRowLayoutColumnInfo( RowLayoutColumnInfo rowLayoutColumnInfo,
			UltraGridBand band  )
		{
			// first see if the parent group is specifed by key, and the band has a
			// group of the same key.
			if ( rowLayoutColumnInfo.ParentGroupKey != null
				&& band.Groups.Exists( rowLayoutColumnInfo.ParentGroupKey ) )
			{
				rowLayoutColumnInfo.ParentGroup = band.Groups[rowLayoutColumnInfo.ParentGroupKey];
			}
				// If not, make sure the group index makes sense
			else if ( rowLayoutColumnInfo.ParentGroupIndex >= 0 
				&& rowLayoutColumnInfo.ParentGroupIndex < band.Groups.Count )
			{
				rowLayoutColumnInfo.ParentGroup = band.Groups[rowLayoutColumnInfo.ParentGroupIndex];
			}
			else
			{
				rowLayoutColumnInfo.ParentGroup = null;
			}
		}

		/// <summary>
		/// List of sorted group headers. 
		/// </summary>
        internal HeadersCollection LayoutOrderedVisibleGroupHeaders
		{
			get 
			{
                this.VerifyRowLayoutCache();
				return layoutOrderedVisibleGroupHeaders;
			}
		}

		/// <summary>
		/// Resolves the maximum levels of groups in this band.
		/// </summary>
		internal int LevelCountResolved
		{
			get
			{
				// GroupLayout nests groups instead of stacking levels, so one level is reported.
				if ( this.RowLayoutStyle == RowLayoutStyle.GroupLayout )
					return 1; // only one level is supported in GroupLayout

				return this.LevelCount;
			}
		}
		
		internal static bool ShouldAddGroupHeaderToCellArea( UltraGridGroup group )
		{

			// This is a private method that determines whether a group should be added
			// to the cell area of an embedded grid or whether to add it as a label area  
			// the various headers.
			if ( !group.Band.CardView )
			{
				if ( group.RowLayoutGroupInfo.LabelPositionResolved == LabelPosition.Left ||
					group.RowLayoutGroupInfo.LabelPositionResolved == LabelPosition.Right )
				{
					return true;
				}
			}
			else
			{
				if ( group.RowLayoutGroupInfo.LabelPositionResolved == LabelPosition.Top ||
					group.RowLayoutGroupInfo.LabelPositionResolved == LabelPosition.Bottom )
				{
					return true;
				}
			}
			return false;
		}

		private bool ShouldIncludeInLayout(
			IProvideRowLayoutColumnInfo iProvideRowLayoutColumnInfo, 
			bool getRootItemsOnly)
		{
			switch ( this.RowLayoutStyle )
			{
				case RowLayoutStyle.None:
					return false;
				case RowLayoutStyle.ColumnLayout:
					return iProvideRowLayoutColumnInfo is UltraGridColumn;
				case RowLayoutStyle.GroupLayout:
					// Root only means items without a parent group.
					if ( !getRootItemsOnly )
						return true;

					return iProvideRowLayoutColumnInfo.RowLayoutColumnInfo.ParentGroup == null;
				default:
					return true;
			}
		}

		/// <summary>
		/// Indicates whether the UltraGrid will display columns in their own cells as usual, 
		/// or lay out columns according its row layout logic. When row layout is supported, 
		/// columns are arranged using a gridbag (like java gridbaglayout), where each band 
		/// can contain multiple columns in a cell, and each column's position is specified 
		/// by constraints. Column constraints include x, y, gridwidth, gridheight, weightx, 
		/// weighty, etc.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridBand_P_RowLayoutStyle")]
		public RowLayoutStyle RowLayoutStyle
		{
			get
			{
				return this.rowLayoutStyle;
			}

			set
			{
				if ( rowLayoutStyle != value )
				{
					// Checked only after a change, so an undefined value equal to the current one
					// passes silently.
					if ( !Enum.IsDefined( typeof( RowLayoutStyle ), value ) )
						throw new InvalidEnumArgumentException("RowLayoutStyle", (int)value, typeof(RowLayoutStyle));

					this.rowLayoutStyle = value;

					switch ( rowLayoutStyle )
					{
						case RowLayoutStyle.None:
							SetUseRowLayoutNoWarning( false );
							break;
						case RowLayoutStyle.ColumnLayout:
						case RowLayoutStyle.GroupLayout:
							SetUseRowLayoutNoWarning( true );
							DirtyRowLayoutCachedInfo( );
							break;
						default:
							SetUseRowLayoutNoWarning( true );
							DirtyRowLayoutCachedInfo( );
							break;
					}

					// Fixed headers and the checkbox placement cache depend on the layout style,
					// so both are invalidated.
					this.BumpFixedHeadersVerifyVersion(true);
					this.DirtyCachedContainsCheckboxOnTopOrBottom();

					this.NotifyPropChange( PropertyIds.RowLayoutStyle );
				}
			}
		}

		/// <summary>
		/// Resets RowLayoutStyle property to its default value.
		/// </summary>
		public void ResetRowLayoutStyle()
		{
			this.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.None;
		}

		/// <summary>
		/// Returns true if the RowLayoutStyle property is set to a non-default value.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeRowLayoutStyle()
		{
			return this.RowLayoutStyle != Infragistics.Win.UltraWinGrid.RowLayoutStyle.None;
		}

		private void SetUseRowLayoutNoWarning( bool useRowLayout )
		{
			this.UseRowLayout = useRowLayout;
		}

		#endregion // RowLayout Code

		Hashtable ILayoutGroup.GetResolvedGCs( Hashtable allConstraints )
		{

			// get the new constraints
			var layoutItems = ( (ILayoutGroup)this ).GetVisibleLayoutItems( );
			Hashtable ht = new Hashtable( );
			foreach ( var layoutItem in layoutItems )
			{
				// Items with no constraint in the supplied table are left out.
				GridBagConstraint constraint = (GridBagConstraint)allConstraints[ layoutItem ];
				if ( constraint != null )
					ht[ layoutItem ] = constraint;
			}

			return ht;
		}

		List<ILayoutItem> ILayoutGroup.GetVisibleLayoutItems( )
		{
			IGridDesignInfo designInfo = this.Layout.Grid;
			var layoutItems = designInfo.GridBagLayoutDragStrategy.GridBagLayoutDragManager.GetVisibleLayoutItems();
			List<ILayoutItem> list = new List<ILayoutItem>();
			foreach ( var li in layoutItems )
			{
				// Every drag-manager item is cast without a null check, so each must be an
				// ILayoutChildItem.
				ILayoutChildItem layoutItem = li as ILayoutChildItem;
				ILayoutGroup parent = layoutItem.ParentGroup;
				if ( this == parent )
				{
					list.Add( li as ILayoutItem );
				}

			}
			return list;
		}

		ILayoutItem ILayoutGroup.GetLayoutItem( )
		{
            // The band is the root group, so it has no layout item of its own.
            return null;
		}
	
	}
	#endregion UltraGridBand Class

}
