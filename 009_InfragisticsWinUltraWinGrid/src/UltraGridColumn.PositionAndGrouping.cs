/*
 * Manages a grid column's width, its place within groups, bands and levels, its visible position,
 * swapping with another column, and its group-by, row filtering and row summary settings. Width
 * changes and swaps are staged on clones first: the clone carries the proposed width or position
 * into a BeforeColPosChanged event, and only if no handler cancels are values applied to the real
 * column, after which AfterColPosChanged fires with the real headers. Reading or setting the
 * visible position goes through the group's column collection or the band, depending on whether
 * the column has a group and on the band's row layout style. Most setters end with
 * NotifyPropChange, and the resolved properties fall back to the band when the column's own value
 * is Default.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridColumn : KeyedSubObjectBase,
								   ISerializable,
								   IValueListsCollectionProvider,
								   ILayoutChildItem,
								   IGridBagConstraint,
								   IEditType,
								   IFormulaProviderEx,
								   IFormulaProvider,
                                   IProvideRowLayoutColumnInfo
    {
        #region Methods

        #region Width

        /// <summary>
        /// Passes autoFit as false, so the design-mode notification skip in the full overload never
        /// applies to callers of this overload.
        /// </summary>
        internal void SetWidth(int newWidth, bool byMouse, bool fireEvents, bool adjustAllColsInGroup, bool adjustGroupWidthAlso, bool syncOtherColumns, bool enforceColumnMinWidthMaxWidth)
        {
            this.SetWidth(newWidth, byMouse, fireEvents, adjustAllColsInGroup, adjustGroupWidthAlso, syncOtherColumns, enforceColumnMinWidthMaxWidth, false);
        }

        /// <summary>
        /// Clamps the requested width, returns early if nothing changes, then either stages the
        /// change through the before and after position events or applies it directly, and then
        /// propagates it to synchronized columns or to the rest of the group.
        /// </summary>
        internal void SetWidth(int newWidth, bool byMouse, bool fireEvents, bool adjustAllColsInGroup, bool adjustGroupWidthAlso, bool syncOtherColumns, bool enforceColumnMinWidthMaxWidth, bool autoFit)
        {
            // Both bounds start at zero; a maximum that stays zero, or that does not exceed the
            // minimum, means no upper clamp is applied below.
            int minVal = 0;
            int maxVal = 0;

            // if asked to, only enforce the column's own min and max widths
            if (enforceColumnMinWidthMaxWidth)
            {
                minVal = this.MinWidthActual;
                maxVal = this.MaxWidthActual;
            }
            else
            {
                // The range helper takes into account whether the resize comes from the mouse and
                // whether the group width may change too, and writes both bounds through the ref
                // parameters.
                this.GetColumnWidthRange(byMouse, adjustGroupWidthAlso, ref minVal, ref maxVal);
            }

            // Worked example: a request of 5 with min 20 and max 100 becomes 20, while a request
            // of 500 with min 20 and max 0 stays 500 because the upper clamp is skipped.
            newWidth = Math.Max(newWidth, minVal);

            if ( maxVal > minVal )
                newWidth = Math.Min(newWidth, maxVal);

            // An unchanged width returns before any event, flag or notification, so repeated calls
            // with the same value have no side effects.
            if ( newWidth == this.Width )
                return;
            
            // The width before the change, used below to compute the delta handed to synchronized
            // columns, e.g. 100 becoming 130 gives +30.
            int oldWidth = this.GetActualWidth();

            // The grid may be null; events are only raised when one exists and fireEvents is set.
            UltraGridBase grid = this.Band.Layout.Grid;

			if ( fireEvents && null != grid )
			{
				// The event arguments take an array of headers, here holding only this column's
				// header.
				ColumnHeader[] columnHeaders = new ColumnHeader[ 1 ];

				UltraGridColumn cloneSource = null;

				if ( null == columnHeaders )
					throw new System.OutOfMemoryException(SR.GetString("LE_Exception_90"));

				// The clone holds the proposed width so event handlers can see it while the real
				// column still has its old width.
				cloneSource = this.Clone();					// clone the current col into the source of the move

				if ( null == cloneSource )	// outta memory
					throw new System.OutOfMemoryException(SR.GetString("LE_Exception_91"));

				if ( null == cloneSource.CloneData )	// outta memory
					throw new System.OutOfMemoryException(SR.GetString("LE_Exception_92"));

				// The width is written both to the clone's data and to the clone's field so that
				// either read path on the clone returns the new value.
				cloneSource.CloneData.width = newWidth;
				cloneSource.width = newWidth;

				columnHeaders[0] = cloneSource.Header;

				// bubble a BeforeColPosChanged event
				BeforeColPosChangedEventArgs e = 
				    new BeforeColPosChangedEventArgs( PosChanged.Sized, columnHeaders, PosChangedType.Sized);

				// After this call the width is read back from the clone's data, so the value
				// applied is whatever that data holds once the handlers have run, not necessarily
				// newWidth.
				grid.FireCommonEvent(CommonEventIds.BeforeColPosChanged, e);

				// if someone canceled we are done
				//
				if ( e.Cancel )
					return;

				// Applied only after the event passed without cancel.
				this.width = cloneSource.CloneData.width;

				// Marks the width as explicitly set; HasWidthSet exposes this flag.
				this.hasWidthSet = true;

				// see if any synchronzied columns need to be updated
				//
				if ( syncOtherColumns )
				{
					// A column with a previous or next linked item takes part in width
					// synchronization, so the delta goes to the linked columns instead of the
					// group.
					if ( null != this.NextLinkedListItem ||
						 null != this.PrevLinkedListItem )
					{
						this.SynchColsOnWidthChange	( this.width - oldWidth, true );

						// A zero synchronizedWidth is left at zero; only a value that is already
						// non-zero is refreshed to the new width.
						if ( 0 != this.synchronizedWidth )
						    this.synchronizedWidth = this.width;
					}
					else
					{
						// adjust the widths of the other columns in the group
						UltraGridGroup group = this.GroupResolved;

						// In this event path the group is only adjusted when syncOtherColumns is
						// set and the column has no linked neighbours.
						if ( null != group && adjustAllColsInGroup)
							group.AdjustAllColumnWidths(true, false, false, false, false, this);
					}
				}

				this.NotifyPropChange( PropertyIds.Width );

				// bubble an AfterColPosChanged event
				columnHeaders[0] = this.Header;
				grid.FireCommonEvent( CommonEventIds.AfterColPosChanged, 
					new AfterColPosChangedEventArgs(PosChanged.Sized, columnHeaders, PosChangedType.Sized) );
			}
			else
			{
				// Without events the width is applied at once, with no chance to cancel, and the
				// same synchronization and group rules follow.
				this.width = newWidth;

				this.hasWidthSet = true;

				// Here synchronizedWidth is refreshed whenever it is non-zero, whether or not
				// synchronization was requested.
				if ( 0 != this.synchronizedWidth )
					this.synchronizedWidth = this.width;

				// see if any synchronzied columns need to be updated
				//
				if ( syncOtherColumns &&
					 ( null != this.NextLinkedListItem ||
					   null != this.PrevLinkedListItem ) )
				{
					this.SynchColsOnWidthChange	( this.width - oldWidth, false );
				}
				else
				{
					// This branch also runs when syncOtherColumns is false, so the group can still
					// be adjusted if adjustAllColsInGroup is set.
					UltraGridGroup group = this.GroupResolved;

					if ( null != group && adjustAllColsInGroup)
						group.AdjustAllColumnWidths(true, false, false, false, false, this);
				}

				// skip the property change notification when auto fitting in design mode
				//
				if ( !autoFit || null == grid || !grid.DesignMode )
					this.NotifyPropChange( PropertyIds.Width );
			}
        }

        /// <summary>
        /// Indicates if a width has already been set.
        /// </summary>
		[Browsable(false)]
		internal bool HasWidthSet
		{
			get
			{
				return this.hasWidthSet;
			}
			set
			{
				this.hasWidthSet = value;
			}
		}

		#endregion	// Width

        #region Group, Column Order and PositionInfo

        /// <summary>
        /// Builds a new snapshot on each read, narrowing level and visible position to short; Swap
        /// uses two of these to exchange the columns' places.
        /// </summary>
        internal PositionInfo PositionInfo
        { 
            get
            {
                PositionInfo positionInfo = new PositionInfo();

                positionInfo.Level			= (short)this.Level;
                positionInfo.Group			= this.Group;
                // On a clone this returns the position stored in the clone's data rather than
                // asking the group or band.
                positionInfo.VisiblePos		= (short)this.InternalGetVisiblePosition();

                return positionInfo;
            }
        }

        /// <summary>
        /// Only a clone carries CloneData, so on a real column this returns false and does nothing;
        /// only the visible position is copied, the group and level in posInfo are ignored.
        /// </summary>
        internal bool SetPositionInfo(PositionInfo posInfo)
        {
            if (null == this.CloneData)
                return false;

            this.CloneData.visiblePosition = posInfo.VisiblePos;

            return true;
        }

        /// <summary>
        /// Moves the column into a group of its own band, or out of its group when group is null,
        /// at the given visible position and level.
        /// </summary>
        internal void SetGroup(UltraGridGroup group, int visiblePosition, int level)
        {
            // an out of range level is clamped to the last level instead of throwing
            bool throwIfLevelWrong = false;

            // A group from another band is rejected before any state changes.
            if ( null != group &&
                 group.Band != this.Band )
                throw new Exception( SR.GetString("LE_Exception_93") );

            // Worked example: with LevelCount 3, a level of 5 or of -1 both become 2.
            if (level < 0 || level >= this.Band.LevelCount)
            {
                if (throwIfLevelWrong)
                    throw new Exception(SR.GetString("LE_Exception_94"));

                level = this.Band.LevelCount - 1;
            }

            // Moving to the current group returns here, so the level and position arguments have
            // no effect and no notification is raised.
            if (this.Group == group)
                return;

            // Moving into a group uses that group's collection for the add; leaving a group uses
            // the current group's collection for the removal.
            GroupColumnsCollection cols = group != null ? group.Columns : this.Group.Columns;
            if (group != null)
            {
                // The column leaves its old group's collection before the group field is switched
                // and it is added to the new one.
                if (this.group != null)
                    this.group.Columns.InternalRemove(this);

                this.group = group;
                cols.InternalAdd(this, visiblePosition, level);
            }
            else
            {
                cols.InternalRemove(this);
                this.level = 0;
                this.group = group;
            }

			// The stored level is the clamped value in both branches.
			this.level = level;

			// When the group changes, we need to clear this flag.
			this.DirtyHasColSpan();

			this.NotifyPropChange( PropertyIds.Group );
        }

		/// <summary>
		/// Sets the field directly, with no notification and no change to the band's sorted
		/// columns.
		/// </summary>
		internal void InitSortIndicator( SortIndicator sortIndicator )
		{
			this.sortIndicator = sortIndicator;
		}

        /// <summary>
        /// When called from EndInit it resolves the group from the stored group id; otherwise it
        /// binds the cell appearance holder to the layout's appearances and the header to this
        /// column.
        /// </summary>
        internal void InitBand( UltraGridBand band, bool calledFromEndInit )
        {
            this.band = band;

            if (calledFromEndInit)
            {
                // A group id of zero means no group is looked up.
                if (this.band != null && this.groupId != 0)
                    this.group = this.band.Groups.GetGroupFromInternalID(this.groupId);
            }
            else
            {
                if (this.band != null && this.band.Layout != null && this.cellAppearanceHolder != null)
                    this.cellAppearanceHolder.Collection = this.band.Layout.Appearances;

                // initialize the header with this column
                if (this.header != null)
                    this.header.InitColumn( this );
            }

			// The row layout info is bound to this column in both modes.
			if (this.rowLayoutColumnInfo != null)
				this.rowLayoutColumnInfo.InitColumn(this);

			// A column the designer made sorted joins the band's sorted columns; the designer
			// writes the columns in their sorted order.
			if (this.band != null && this.pendingSortedIndex >= 0)
			{
				// The Contains check keeps the column from being added to the sorted columns
				// twice.
				if (!this.band.SortedColumns.Contains(this))
					this.band.SortedColumns.AddSortedColHelper(this);

				// Resetting to -1 makes this step run only once per pending sort.
				this.pendingSortedIndex = -1;
			}
        }

        /// <summary>
        /// Discards the changed flag for callers that do not need it.
        /// </summary>
        internal void InternalSetVisiblePosition(int newVisPos)
        {
            bool dummy;
            this.InternalSetVisiblePosition(newVisPos, out dummy);
        }

        /// <summary>
        /// Clones are rejected with NotSupportedException; positions of a clone go through
        /// SetPositionInfo instead.
        /// </summary>
        internal void InternalSetVisiblePosition(int newVisPos, out bool posChanged)
        {
            if (null != this.cloneData)
                throw new NotSupportedException(SR.GetString("LE_NotSupportedException_95"));

            posChanged = false;

            // Grouped columns are positioned within their group's collection unless the band uses
            // group layout, in which case the band itself positions them.
            if ( this.Group != null &&
                 this.Band != null &&
                this.Band.RowLayoutStyle != RowLayoutStyle.GroupLayout )
            {
                GroupColumnsCollection cols = this.Group.Columns;

                if (cols == null)
                    throw new OutOfMemoryException();

                cols.SetVisiblePosition( this, (short)newVisPos, ref posChanged);
            }
            else
            {
                this.Band.SetVisiblePosition(this, newVisPos, ref posChanged);
            }

            // Listeners are told only when the collection or band reports that the position really
            // moved.
            if ( posChanged )
                this.NotifyPropChange(PropertyIds.VisiblePosition);
        }

        /// <summary>
        /// With notify false only the field is stored; with notify true the group's collection is
        /// updated and the field set only if a group and collection exist. NotifyPropChange runs in
        /// both cases once the level differs.
        /// </summary>
        internal void InternalSetLevel(int level, bool notify)
        {
            if (this.level == level)
                return;

            if (!notify)
            {
                this.level = level;
            }
            else
            {
                UltraGridGroup group = this.Group;

                if (null != group)
                {
                    GroupColumnsCollection cols = group.Columns;

                    if (null != cols)
                    {
                        // The changed flag is passed by reference for the collection to update;
                        // its value is not read afterwards.
                        bool posChanged = true;

                        cols.SetLevel(this, (short)level, ref posChanged);

                        this.level = level;
                    }
                }
            }
            // notify listeners of the level change
            //
            this.NotifyPropChange( PropertyIds.Level );
        }

        /// <summary>
        /// Sets only the field, without touching any collection or raising a notification.
        /// </summary>
        internal void InternalSetGroup(UltraGridGroup group)
        {
            this.group = group;
        }

        /// <summary>
        /// Exchanges the places of two columns using position snapshots taken before the swap,
        /// picking a strategy by layout style and group membership.
        /// </summary>
        internal void InternalSwapPosition( UltraGridColumn swapColumn, 
            PositionInfo			thisColInfo, 
            PositionInfo			swapColInfo)
        {
            if ( this.Band != null &&
                this.Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
            {
                // Under group layout only visible positions are exchanged, through the band, and
                // groups and levels stay as they are.
                this.InternalSetVisiblePosition(swapColInfo.VisiblePos);
                swapColumn.InternalSetVisiblePosition(thisColInfo.VisiblePos);
                return;
            }

            if ( thisColInfo.Group != swapColInfo.Group )
            {
                // The other column is moved into this column's group first, then this column into
                // the other's, each at the partner's position and level.
                swapColumn.SetGroup(thisColInfo.Group, thisColInfo.VisiblePos, thisColInfo.Level);
                this.SetGroup(swapColInfo.Group, swapColInfo.VisiblePos, swapColInfo.Level);
            }
            else if ( null != thisColInfo.Group && null != swapColInfo.Group )
            {
                // When both columns share a group, the group's collection swaps them in one step.
                GroupColumnsCollection cols = this.Group.Columns;

                if (null != cols)
                    cols.Swap(this, swapColumn);
            }
            else
            {
                // With no groups, each column is set separately; the try blocks let the second
                // column still be moved if the first one throws, and any exception is discarded.
                try
                {
                    this.InternalSetVisiblePosition(swapColInfo.VisiblePos);
                    this.InternalSetLevel(swapColInfo.Level, true);
                }
                catch (Exception)
                {
                }

                try
                {
                    swapColumn.InternalSetVisiblePosition(thisColInfo.VisiblePos);
                    swapColumn.InternalSetLevel(thisColInfo.Level, true);
                }
                catch (Exception)
                {
                }
            }
        }

        internal int InternalGetVisiblePosition()
        {
            // A clone answers from its stored data instead of asking the group or band.
            if (null != this.cloneData)
                return this.cloneData.visiblePosition;

            if (null != this.group && this.Band.RowLayoutStyle == RowLayoutStyle.None)
            {
                GroupColumnsCollection cols = this.group.Columns;

                if (cols == null)
                    throw new OutOfMemoryException();

                // Starts at -1 and is passed by reference for the collection to fill in.
                int ret = -1;

                cols.GetVisiblePosition(this, ref ret);

                return ret;
            }
            else
                return this.Band.GetVisiblePosition(this);
        }

        /// <summary>
        /// Swaps this column with another, handling fixed header state and row layout info, and
        /// raising the before and after position events with a chance to cancel.
        /// </summary>
        public void Swap(UltraGridColumn swapColumn)
        {
            UltraGrid grid = this.Band.Layout.Grid as UltraGrid;

            // Only an UltraGrid is supported; this check runs before the null check, so other
            // grids throw even for a null argument.
            if (grid == null)
                throw new NotSupportedException(SR.GetString("LE_NotSupportedException_96"));

            if (null == swapColumn)
                return;

            List<UltraGridColumn> columns = new List<UltraGridColumn>(2);

            UltraGridColumn thisClone = this.Clone();
            UltraGridColumn swapClone = swapColumn.Clone();

            // If cloning fails the swap is abandoned silently.
            if (null == thisClone || null == swapClone ||
                null == thisClone.CloneData || null == swapClone.CloneData)
                return;

            bool fixedStateSwapped = false;

            ColScrollRegion activeRegion =
                this.Band != null && this.Band.Layout != null ? this.Band.Layout.ActiveColScrollRegion : null;

            bool thisFixed = false;
            bool swapFixed = false;
            // Captured before any change so the fixed-state branch can exchange the original
            // positions.
            int thisVisiblePos = this.Header.VisiblePosition;
            int swapVisiblePos = swapColumn.Header.VisiblePosition;

            // swap the fixed states of the headers when they differ
            //
            if (null != activeRegion && this.Band.AreFixedHeadersAllowed(activeRegion) && !this.Band.HasGroups)
            {
                // Only the clones' fixed states are exchanged here; the real headers change only
                // after the before event is not canceled.
                thisFixed = thisClone.Header.FixedResolved;
                swapFixed = swapClone.Header.FixedResolved;

                if (thisFixed != swapFixed)
                {
                    thisClone.Header.InternalSetFixed(swapFixed);
                    swapClone.Header.InternalSetFixed(thisFixed);
                    fixedStateSwapped = true;
                }
            }

            // Snapshots are taken before the clones change, and each clone receives the other
            // column's visible position.
            PositionInfo thisPosInfo = this.PositionInfo;
            PositionInfo swapPosInfo = swapColumn.PositionInfo;

            thisClone.SetPositionInfo(swapPosInfo);
            swapClone.SetPositionInfo(thisPosInfo);

            // Inserting at index 0 twice leaves the list as [swapClone, thisClone].
            columns.Insert(0, thisClone);
            columns.Insert(0, swapClone);

            if (this.Band.UseRowLayoutResolved)
            {
                // thisClone takes swapClone's row layout info, and swapClone takes it from this
                // column itself because thisClone's copy was just overwritten.
                thisClone.RowLayoutColumnInfo.InitializeFrom(swapClone.RowLayoutColumnInfo);
                swapClone.RowLayoutColumnInfo.InitializeFrom(this.RowLayoutColumnInfo);
            }

            // bubble a BeforeColPosChanged event
            BeforeColPosChangedEventArgs e = new BeforeColPosChangedEventArgs(
                PosChanged.Swapped, DragStrategy.ToColumnHeaderArray(columns.ToArray()), PosChangedType.Swapped);

            // Canceling returns before either real column is touched.
            grid.FireBeforeColPosChanged(e);

            // if someone canceled we are done
            //
            if (e.Cancel)
                return;

            if (fixedStateSwapped)
            {
                // The fixed states and visible position values are exchanged directly;
                // InternalSwapPosition is not used in this branch.
                this.Header.InternalSetFixed(swapFixed);
                swapColumn.Header.InternalSetFixed(thisFixed);
                this.Header.InternalSetVisiblePosValue(swapVisiblePos);
                swapColumn.Header.InternalSetVisiblePosValue(thisVisiblePos);
                // The band's fixed headers version is bumped before both headers report their
                // fixed change.
                this.Band.BumpFixedHeadersVerifyVersion(true);
                swapColumn.Header.NotifyFixedChanged();
                this.Header.NotifyFixedChanged();
            }
            else
            {
                // Otherwise the positions are exchanged through the snapshots taken before the
                // event.
                this.InternalSwapPosition(swapColumn, thisPosInfo, swapPosInfo);
            }

            if (this.Band.UseRowLayoutResolved)
            {
                // The clones already hold the exchanged row layout info, so the real columns copy
                // it back from them.
                this.RowLayoutColumnInfo.InitializeFrom(thisClone.RowLayoutColumnInfo);
                swapColumn.RowLayoutColumnInfo.InitializeFrom(swapClone.RowLayoutColumnInfo);
            }

            columns.Clear();
            // The list is reused for the after event with the real columns, in the same order as
            // before: [swapColumn, this].
            columns.Insert(0, this);
            columns.Insert(0, swapColumn);

            // bubble an AfterColPosChanged event
            grid.FireAfterColPosChanged(new AfterColPosChangedEventArgs(
                PosChanged.Swapped, DragStrategy.ToColumnHeaderArray(columns.ToArray()), PosChangedType.Swapped));

            columns.Clear();
        }
        #endregion Group, Column Order & PositionInfo

        internal bool AllowSwapping 
        {
            get
            {
                // Swapping is allowed for every resolved setting except NotAllowed.
                AllowColSwapping swapping = this.Band.AllowColSwappingResolved;

				return AllowColSwapping.NotAllowed != swapping;
            }
        }
	    #region AllowFilering

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowRowFiltering()
		{
			// Goes through the setter, so listeners are notified when the value actually changes.
			this.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.Default;
		}

        protected bool ShouldSerializeAllowRowFiltering()
        {
            // The designer serializes the value only when it differs from Default.
            return (this.allowRowFiltering != DefaultableBoolean.Default);
        }

		/// <summary>
        /// Determines whether a filter drop-down should be shown in the column header.
        /// </summary>
		[LocalizedDescription( "LDR_Column_AllowRowFiltering" )]
		public Infragistics.Win.DefaultableBoolean AllowRowFiltering
		{
			get
			{
				return this.allowRowFiltering;
			}
			set
			{
				if (this.allowRowFiltering != value)
				{
					// Enum.IsDefined rejects integers cast to the enum that have no named member.
					if (!Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_104"), (int)value, typeof(Infragistics.Win.DefaultableBoolean));

					this.allowRowFiltering = value;
					this.NotifyPropChange(PropertyIds.AllowRowFiltering, null);
				}
			}
		}

		internal Infragistics.Win.DefaultableBoolean AllowRowFilteringResolved
		{
			get
			{
				// The column's own value wins unless it is Default, in which case the band's
				// resolved value is used.
				if (this.ShouldSerializeAllowRowFiltering())
					return this.AllowRowFiltering;

				return this.Band.AllowRowFilteringResolved;
			}
		}
        #endregion // AllowFilering

        #region AllowRowSummaries
        internal bool IsColumnNumeric
        {
            get
            {
                // Nullable types are unwrapped first, so an int? column counts as numeric just
                // like an int column.
                Type t = this.DataType;

                // check for nullable types
                Type nullableBaseType = System.Nullable.GetUnderlyingType( t );
                if ( null != nullableBaseType )
                    t = nullableBaseType;

                // Only the integral, float, double and decimal types listed here count as numeric;
                // types such as char, bool or DateTime do not.
                return 
                    typeof ( int ) == t ||
                    typeof ( uint ) == t ||
                    typeof ( short ) == t ||
                    typeof ( ushort ) == t ||
                    typeof ( long ) == t ||
                    typeof ( ulong ) == t ||
                    typeof ( float ) == t ||
					typeof ( double ) == t ||
					typeof ( decimal ) == t ||
                    typeof ( byte ) == t ||
                    typeof ( sbyte ) == t;
            }
        }

        internal bool SingleSummariesOnly
        {
            get
            { 
                // A Default setting on the column falls back to the band's resolved setting.
                AllowRowSummaries allow = this.AllowRowSummaries;
                if ( AllowRowSummaries.Default == allow )
                    allow = this.Band.AllowRowSummariesResolved;

                // True only for the two single-summary settings.
                return AllowRowSummaries.SingleSummary == allow ||
                    AllowRowSummaries.SingleSummaryBasedOnDataType == allow;
            }
        }
  
        internal bool AllowRowSummariesResolved
        {
            get
            {
                // If we don't have a layout or the grid is not an UltraGrid
                // then we don't allow summaries
                //
                if ( null == this.Layout
                    || ! ( this.Layout.Grid is UltraGrid ) )
                    return false;

                AllowRowSummaries allow = this.AllowRowSummaries;
                if ( AllowRowSummaries.Default == allow )
                    allow = this.Band.AllowRowSummariesResolved;
                
                // Worked example: with BasedOnDataType a decimal column yields true and a string
                // column yields false; SingleSummary behaves like True here.
                switch( allow )
                {
                    case AllowRowSummaries.True:
                        return true;
                    case AllowRowSummaries.False:
                        return false;
                    case AllowRowSummaries.BasedOnDataType:
                        return this.IsColumnNumeric;
                    case AllowRowSummaries.SingleSummary:
                        return true;
                    case AllowRowSummaries.SingleSummaryBasedOnDataType:
                        return this.IsColumnNumeric;
                    default:
                        return false;
                }                
                
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowRowSummaries()
        {
            // Goes through the setter, so a change raises the property notification.
            this.AllowRowSummaries = 
                Infragistics.Win.UltraWinGrid.AllowRowSummaries.Default;
        }

        protected bool ShouldSerializeAllowRowSummaries()
        {
            return this.allowRowSummaries != 
                Infragistics.Win.UltraWinGrid.AllowRowSummaries.Default;
        }

        /// <summary>
        /// Returns or sets if column summaries can be calculated
        /// </summary>
        [LocalizedDescription("LDR_Column_AllowRowSummaries")]
        public AllowRowSummaries AllowRowSummaries
        {   
            get
            {
                return this.allowRowSummaries;
            }

            set
            {
                // Validation and notification happen only when the value changes.
                if( this.AllowRowSummaries != value )
                {
                    if( !Enum.IsDefined(typeof(AllowRowSummaries), value) )
                    {
                        throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_314"),
                            (int)value, typeof(AllowRowSummaries));
                    }

                    allowRowSummaries = value;

                    this.NotifyPropChange( PropertyIds.AllowRowSummaries );
                }
                
            }
        }
		#endregion // AllowRowSummaries

		#region AllowGroupBy

		/// <summary>
		/// Resolves in order: a disabled sort indicator forces False, a Default column setting uses
		/// the band's value, a band resolving to False wins over the column, otherwise the column's
		/// own value.
		/// </summary>
		internal Infragistics.Win.DefaultableBoolean AllowGroupByResolved
		{
			get
			{
				// A column with a disabled sort indicator can't be grouped by
				if (Infragistics.Win.UltraWinGrid.SortIndicator.Disabled == this.SortIndicator )
					return DefaultableBoolean.False;

				if (this.allowGroupBy == Infragistics.Win.DefaultableBoolean.Default)
					return this.Band.AllowGroupByResolved;

				// Worked example: a column set to True on a band resolving to False yields False.
				if (Infragistics.Win.DefaultableBoolean.False == this.Band.AllowGroupByResolved)
					return Infragistics.Win.DefaultableBoolean.False;
				else
					return this.allowGroupBy;
			}
		}

		[LocalizedDescription( "LD_AppearanceCache_P_AllowGroupBy" )]
		[LocalizedCategory( "LC_Behavior" )]
		public Infragistics.Win.DefaultableBoolean AllowGroupBy
		{
			get
			{
				// While the field is Default, reading the property yields the band's resolved
				// value; the setter and ShouldSerializeAllowGroupBy compare against the field
				// instead.
				if (this.allowGroupBy == Infragistics.Win.DefaultableBoolean.Default)
					return this.Band.AllowGroupByResolved;
				else
					return this.allowGroupBy;
			}
			set
			{
				if (value != this.allowGroupBy)
				{
					if (!Enum.IsDefined(typeof(Infragistics.Win.DefaultableBoolean), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("AllowGroupBy", (int)value, typeof(Infragistics.Win.DefaultableBoolean));
	
					this.allowGroupBy = value;

					this.NotifyPropChange( PropertyIds.AllowGroupBy );
				}
			}
		}

		[Browsable(false)]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool IsGroupByColumn
		{
			get
			{
				// If the control doesn't support the view style then do not allow a column to be group by'd
				return this.isGroupByColumn && ((this.Layout == null || this.Layout.ViewStyleImpl == null) || this.Layout.ViewStyleImpl.SupportsGroupByRows);
			}
		}

		/// <summary>
		/// Adds the column to the band's sorted columns when grouping starts and removes it when
		/// grouping ends, keeping the existing sort direction where there is one.
		/// </summary>
		internal void SetGroupByColumnStatus(bool groupedBy)
		{
			if (groupedBy != this.isGroupByColumn)
			{
				// Worked example: a Descending indicator is kept; None or Disabled fall back to
				// Ascending.
				SortIndicator sortedDir = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;
				if (this.SortIndicator != SortIndicator.None && this.SortIndicator != Infragistics.Win.UltraWinGrid.SortIndicator.Disabled)
					// keep the current sort direction
					sortedDir = this.SortIndicator;
				// A disabled indicator is cleared to None before the band calls below.
				if (Infragistics.Win.UltraWinGrid.SortIndicator.Disabled == this.sortIndicator)
					this.sortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;
				if (groupedBy)
					this.Band.SetSortedColumn(this, sortedDir, true, false);
				else if (this.Band.HasSortedColumns && this.Band.SortedColumns.Count > 0)
				{
					try
					{
						// Removal goes by index and only happens when the column is in the sorted
						// columns; any exception during removal is discarded.
						int index = this.Band.SortedColumns.GetColumnIndex(this);
						if (index >= 0)
							this.Band.SortedColumns.Remove(index);
					}
					catch (Exception)
					{
					}
				}

				// When the column is no longer a group by column, reset the hidden when
				// group by override so the default resolution applies again
				if (!this.IsGroupByColumn)
					this.hiddenWhenGroupByOverride = Infragistics.Win.DefaultableBoolean.Default;

				// The check above reads the group-by state after the band calls have run.
				this.NotifyPropChange(PropertyIds.IsGroupByColumn);
			}
		}

		/// <summary>
		/// Toggles the column's sort direction, first raising BeforeSortChange with the prospective
		/// direction so handlers can cancel or choose a process mode, then re-sorting and raising
		/// AfterSortChange.
		/// </summary>
		internal void ClickGroupByButton()
		{
			UltraGrid grid = this.Band.Layout.Grid as UltraGrid ;
            // Stays Lazy when there is no UltraGrid, since no event can supply another mode.
            ProcessMode processMode = ProcessMode.Lazy;
			if (grid != null)
			{
				// The field is flipped only for the event so handlers see the new direction, then
				// restored, so a canceled event leaves it unchanged.
				SortIndicator retain = sortIndicator;
				if (Infragistics.Win.UltraWinGrid.SortIndicator.Ascending == this.SortIndicator )
					sortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Descending;
				else
					sortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.Ascending;

				// BeforeSortChange event
				BeforeSortChangeEventArgs e = new BeforeSortChangeEventArgs( this.Band, this.Band.SortedColumns );

				grid.FireEvent( GridEventIds.BeforeSortChange, e );
				sortIndicator = retain;

				// cancel if user set cancel
				if (e.Cancel)
				{
					return;
				}
                // The mode chosen by handlers is used when the rows are sorted and filtered below.
                processMode = e.ProcessMode;
			}

			// toggle the sort direction
			if (Infragistics.Win.UltraWinGrid.SortIndicator.Ascending == this.SortIndicator )
				this.InternalSetSortIndicator(Infragistics.Win.UltraWinGrid.SortIndicator.Descending);
			else
				this.InternalSetSortIndicator(Infragistics.Win.UltraWinGrid.SortIndicator.Ascending);

			// Sort and then notify it's sorted
			this.Band.SortedColumns.OnSortChanged();
			this.band.Layout.DirtyGridElement();
			if (grid != null)
			{
                // Without an UltraGrid the band is marked sorted and the element dirtied, but rows
                // are not re-sorted here and no after event fires.
                grid.Rows.EnsureSortedAndFilteredHelper(processMode, this.Band);
				BandEventArgs bandArg = new BandEventArgs(this.Band);
				grid.FireEvent( GridEventIds.AfterSortChange, bandArg );
			}
		}

		internal bool TempIsGroupByColumn
		{
			// A plain flag with no notification or validation.
			get { return this.tempIsGroupByColumn; }
			set { this.tempIsGroupByColumn = value; }
		}

		#endregion // AllowGroupBy

		
	
    #region IsGroupByColumn and AllowGroupBy

        protected bool ShouldSerializeIsGroupByColumn()
        {
            // Uses the view-style-filtered value, so a grouped column is not serialized when the
            // view style does not support group-by rows.
            return this.IsGroupByColumn;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetIsGroupByColumn()
        {
            // Ends grouping through the normal path, which also removes the column from the sorted
            // columns.
            this.SetGroupByColumnStatus(false);
        }

        internal void InternalSetIsGroupByColumn(bool val)
        {
            if (this.isGroupByColumn != val)
            {
                this.isGroupByColumn = val;

                // Clones made for events get only the field update, with no version bump and no
                // notification.
                if (this.isCloneForEvents)
                    return;

				if (this.Band != null)
					this.Band.BumpFixedHeadersVerifyVersion();

                this.NotifyPropChange(PropertyIds.IsGroupByColumn);
            }
        }

        internal bool InternalGetIsGroupByColumn()
        {
            // Returns the raw field, without the view-style check IsGroupByColumn applies.
            return this.isGroupByColumn;
        }

        protected bool ShouldSerializeAllowGroupBy()
        {
            return DefaultableBoolean.Default != this.allowGroupBy;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowGroupBy()
        {
            this.AllowGroupBy = DefaultableBoolean.Default;
        }

        #endregion	//IsGroupByColumn and AllowGroupBy

        #region Misc

        internal bool IsSwappingAllowed 
        {
            get
            {
                // Same test as AllowSwapping: every resolved setting except NotAllowed permits
                // swapping.
                AllowColSwapping swapping = this.Band.AllowColSwappingResolved;

                return AllowColSwapping.NotAllowed != swapping;
            }
        }

        /// <summary>
        /// Fills the swap drop-down with a fix or unfix item for this header, then one item per
        /// other visible, non-chaptered column this column may be swapped with, captioned by the
        /// column header.
        /// </summary>
        internal void CreateSwapList ( Infragistics.Win.ValueList swapDropDown )
        {
            ColumnsCollection cols = this.Band.Columns;

            if ( cols != null )
            {
                ColScrollRegion act_csr = 
                    this.Band != null && this.Band.Layout != null ? this.Band.Layout.ActiveColScrollRegion : null;

                this.Band.AddSwapDropdownFixUnfixItem( swapDropDown, this.Header );

                UltraGridGroup thisGroup = this.GroupResolved;

                for ( int i = 0; i < cols.Count; i++ )
                {
                    UltraGridColumn col = cols[ i ];

                    if ( col != this && !col.IsChaptered && !col.HiddenResolved )
                    {
                        UltraGridGroup grp = col.GroupResolved;

                        AllowColSwapping swapping = this.Band.AllowColSwappingResolved;

                        // Fixed header rules apply only when the active scroll region allows fixed
                        // headers.
                        if ( null != act_csr &&  this.Band.AreFixedHeadersAllowed( act_csr ) )
                        {
                            if ( null != thisGroup || null != grp )
                            {
                                // A grouped column and an ungrouped one are never offered together
                                // while fixed headers are allowed.
                                if ( null == thisGroup || null == grp )
                                    continue;

                                // Between groups with different fixed states, both group headers
                                // must show a fixed indicator; with the same fixed state, the two
                                // groups must agree on whether the indicator is None.
                                if ( this.Band.IsHeaderFixed( act_csr, this.Header ) != this.Band.IsHeaderFixed( act_csr, col.Header ) )
                                {
                                    if ( FixedHeaderIndicator.None == thisGroup.Header.FixedHeaderIndicatorResolved )
                                        continue;

                                    if ( FixedHeaderIndicator.None == grp.Header.FixedHeaderIndicatorResolved )
                                        continue;
                                }
                                else if ( ( FixedHeaderIndicator.None == thisGroup.Header.FixedHeaderIndicatorResolved ) != 
                                    ( FixedHeaderIndicator.None == grp.Header.FixedHeaderIndicatorResolved ) )
                                {
                                    continue;
                                }
                            }
                            else if ( this.Band.IsHeaderFixed( act_csr, this.Header ) != this.Band.IsHeaderFixed( act_csr, col.Header ) )
                            {
                                if ( FixedHeaderIndicator.None == this.Header.FixedHeaderIndicatorResolved )
                                    continue;

                                if ( FixedHeaderIndicator.None == col.Header.FixedHeaderIndicatorResolved )
                                    continue;
                            }
                        }

                        if ( AllowColSwapping.WithinGroup == swapping )
                        {
                            // Two ungrouped columns count as the same group here, since both
                            // resolve to null.
                            if ( thisGroup == grp )
                                swapDropDown.ValueListItems.Add( col, col.Header.Caption );
                        }
                        else
                        {
                            swapDropDown.ValueListItems.Add( col, col.Header.Caption );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shrinks a cell rectangle so it does not cover the row borders: always at the top when
        /// the borders have thickness, on the left only for the first item, and on the right only
        /// for the last.
        /// </summary>
        internal void AdjustForRowBorders(ref Rectangle rect)
        {
            UIElementBorderStyle borderStyleRow = this.Band.BorderStyleRowResolved;

            int borderThickness = Layout.GetBorderThickness(borderStyleRow);

            if (borderThickness < 1)
                return;

            // Each increment is capped so at least 1 plus the border thickness remains per half;
            // e.g. a 100x20 rect with thickness 1 gives caps of 48 and 8, so both increments are
            // 1.
            int maxhInc = rect.Width / 2 - (1 + borderThickness);
            int maxvInc = rect.Height / 2 - (1 + borderThickness);
            int vInc = Math.Max(0, Math.Min(borderThickness, maxvInc));
            int hInc = Math.Max(0, Math.Min(borderThickness, maxhInc));

            // vertically offset us by the thickness of the top border 
            // and then reduce the height by the same amount.
            rect.Offset(0, vInc);
            rect.Height -= vInc;

            // Worked example: a 4 pixel wide rect with thickness 1 caps hInc at 0, so only the top
            // adjustment is made.
            if (hInc < 1)
                return;

            if (this.FirstItem)
            {
                // only offset on the left for the first item
                // when we don't have a row selector. If we
                // have one, then we want to eliminate the
                // left border of the first col and just let
                // the selector extent draw the border.
                //
				if ( ! this.Layout.CanMergeAdjacentBorders( band.BorderStyleRowResolved ) ||
					band.RowSelectorExtent < 1 )
				{
                    rect.X += hInc;
                    rect.Width -= hInc;
                }
            }

            // Only the width is reduced, since the right border lies past the rect's right edge.
            if (this.LastItem)
            {
                // now shrink the width by the width of the post border
                rect.Width -= hInc;
            }
        }

        /// <summary>
        /// For group by scenarios, cells can span columns by virtue of the group by row occupying more vertical space
        /// and the columns in the subsequent group by row(s) being able to occupy space of columns in the previous rows.
        /// We need to fix the cell rect accordingly.
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="Row"></param>
        internal void AdjustForCellLevel(ref Rectangle rect, UltraGridRow Row)
        {
            // The original bottom limits the height after the offset.
            int bottom = rect.Bottom;

            int level = this.GetDisplayLevel();

            rect.Offset(0, Row.GetLevelOffset(level, true));
            // Worked example: top 10 and height 60 give bottom 70; with offset 20 and level height
            // 25 the top becomes 30 and the height min(40, 25) = 25.
            rect.Height = Math.Min(bottom - rect.Top, Row.GetLevelHeight(level));
        }

        internal void AdjustForCellSpacing(ref Rectangle rect)
        {
            // Zero or negative spacing leaves the rect unchanged.
            int cellSpacing = this.band.CellSpacingResolved;

            if (cellSpacing < 1)
                return;

            int borderThickness = this.Layout.GetBorderThickness(this.band.Layout.BorderStyle);
            // Worked example: spacing 2, a 40x10 rect and border thickness 1 give caps of 18 and
            // 3, so the rect shrinks by 2 on every side to 36x6.
            int maxhInc = rect.Width / 2 - (1 + borderThickness); // make sure there is some part of the element left after increasing the left and right
            int maxvInc = rect.Height / 2 - (1 + borderThickness);
            int vInc = Math.Max(0, Math.Min(cellSpacing, maxvInc));
            int hInc = Math.Max(0, Math.Min(cellSpacing, maxhInc));

            rect.Inflate(-hInc, -vInc);
        }

        /// <summary>
        /// Minimum width for styles that show no edit button or check box.
        /// </summary>
        private const int defaultMinWidth = 8;

        /// <summary>
        /// Used to adjust the columns min width to the style
        /// </summary>
        protected int GetMinWidth()
        {
			// Return the configured min width, even if it's less than the default.
            if (this.minWidth > 0)
                return this.minWidth;

            int minColWidth = 0;

            // Styles with a button, drop-down, check box or radio button need at least an edit
            // button's width.
            switch(this.GetStyleResolved(null))
            {
                case (ColumnStyle.EditButton):
                case (ColumnStyle.CheckBox):
                case (ColumnStyle.TriStateCheckBox):
                case (ColumnStyle.DropDown):
                case (ColumnStyle.DropDownList):
                case (ColumnStyle.DropDownValidate):
                case (ColumnStyle.DropDownCalendar):
                case (ColumnStyle.RadioButtonByBand):
                case (ColumnStyle.RadioButtonByRowsCollection):
                {
                    // make sure it is as wide as an edit button
                    UltraGridLayout layout = this.Layout;
                    // Without a layout the system's vertical scroll bar width stands in for the
                    // edit button width.
                    minColWidth = layout != null ? layout.EditButtonWidth : SystemInformation.VerticalScrollBarWidth;
                    break;
                }
                default:
                {
                    minColWidth = defaultMinWidth;
                    break;
                }
            }

            // Worked example: a default style on an XP themed header gives 8 + 6 = 14.
            if (this.Band != null && this.Band.HeaderStyleResolved == HeaderStyle.XPThemed)
                minColWidth = minColWidth + 6;

            // minWidth is zero or negative here, so the computed style width is returned.
            return Math.Max(this.minWidth, minColWidth);
        }

        /// <summary>
        /// This function tells the column to adjust its width to accomodate the cell value text according to the formatting.
        /// </summary>
        /// <param name="nRows">Positive integer representing the number of rows to consider when calculating the width.</param>
        public void PerformAutoResize( int nRows )
        {
            // Zero or negative row counts throw before any resizing is attempted.
            if ( nRows <= 0 )
                throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString("LER_ArgumentException_3"));

            this.PerformAutoResizeHelper( null, nRows, 0 );
        }

        /// <summary>
        /// Tells the column to adjust its width to accomodate the cell value text according to the formatting.
        /// </summary>
        /// <param name="nRows">Positive integer representing the number of rows to consider when calculating the width.</param>
        /// <param name="maxRowCollectionsToTraverse">Number of RowsCollections to traverse before terminating.  This parameter lets you limit the number of RowsCollections for which the rows are examined when attempting to determine the row with the longest value.</param>
        public void PerformAutoResize( int nRows, int maxRowCollectionsToTraverse )
        {
            if ( nRows <= 0 )
                throw new ArgumentOutOfRangeException( "nRows", nRows, SR.GetString("LER_ArgumentException_3"));

            // Both counts must be positive; unlike the single-argument overload, this one lets the
            // caller limit how many row collections are examined.
            if ( maxRowCollectionsToTraverse <= 0 )
                throw new ArgumentOutOfRangeException( "maxRowCollectionsToTraverse", maxRowCollectionsToTraverse, SR.GetString("LER_ArgumentException_3"));

            this.PerformAutoResizeHelper( null, nRows, maxRowCollectionsToTraverse );
        }

        /// <summary>
        /// Tells the column to adjust its width to accomodate the cell value text according to the formatting.
        /// </summary>
        /// <param name="autoSizeType">Use this to specify what the width calculation should be based on.</param>
		/// <remarks>See Also: <seealso cref="UltraGridColumn.PerformAutoResize( PerformAutoSizeType, bool )"/></remarks>
        public void PerformAutoResize( PerformAutoSizeType autoSizeType )
        {
            // Includes the header width by default.
            this.PerformAutoResize(autoSizeType, true);
        }

        /// <summary>
        /// Tells the column to adjust its width to accomodate the cell value text according to the formatting.
        /// </summary>
        /// <param name="autoSizeType">Use this to specify what the width calculation should be based on.</param>
		/// <param name="includeHeader">Whether the column header width should be considered when performing the auto resize.</param>
        public void PerformAutoResize( PerformAutoSizeType autoSizeType, bool includeHeader )
        {
            // AllRowsInBand maps to a row count of 0; every other size type maps to -1.
            this.PerformAutoResizeHelper( null, PerformAutoSizeType.AllRowsInBand == autoSizeType ? 0 : -1, true, includeHeader, true );
        }

        /// <summary>
        /// Tells the column to automatically adjust its width based on the widths of the cells in the column to fit the cell value.
        /// </summary>
		/// <remarks>See Also: <seealso cref="UltraGridColumn.PerformAutoResize( int )"/></remarks>
        public void PerformAutoResize()
        {
            // Without a band nothing happens; otherwise the band's resolved auto-resize options
            // decide what the width is based on.
            if ( null != band )
            {
                this.PerformAutoResizeHelper( null, -1, true, band.AutoResizeColumnWidthOptionsResolved, 0);
            }
        }

	    #endregion // Misc
        #endregion //Methods
    }
}
