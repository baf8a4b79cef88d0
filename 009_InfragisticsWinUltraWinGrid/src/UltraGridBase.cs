#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Automation.Provider;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinGrid.Design;

#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base for classes that participate in connecting to 
	/// data sources.
	/// </summary>
	[LocalizedUltraPropertyPage("PropertyPageCaptionGroupsAndColumns", "Infragistics.Win.UltraWinGrid.Design.UltraGridGroupColumnsPropControl, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[DesignerSerializer("Infragistics.Win.UltraWinGrid.GridControlCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		"System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public abstract class UltraGridBase 
		: 
		UltraControlBase,
		IUIElementTextProvider, 
		IUIElementProvider,
		ISupportInitialize, 
		IGridDesignInfo,
		ICodeDomSerializable,
		ISupportPresets,
		IUltraCalcParticipant
	{

		#region Member Variables

		private UltraGridDisplayLayout layout;
		private LayoutsCollection layouts;
		private bool initializing;

		// Keeps track of whether InitializeLayout has been fired for the currently bound list.
		//
		private bool initializeLayoutFired = false;
		/// <summary>
		/// True until ResetFirstDrawFlag is called.
		/// </summary>
		private bool firstDraw = true;

		protected bool drawingValue = false;

		private object dataSource = null;
		private System.Windows.Forms.BindingManagerBase bindingManager = null;
		private string dataMember = String.Empty;
		/// <summary>
		/// True while Set_ListManager runs; it also blocks nested calls.
		/// </summary>
		internal bool inSet_ListManager = false;

		private ColScrollRegion activeColScrollRegion = null;
		private RowScrollRegion activeRowScrollRegion = null;
		protected UltraGridRow currentActiveRow = null;
		/// <summary>
		/// Row waiting to be activated by the paint timer; see SetTempActiveRow.
		/// </summary>
		private UltraGridRow tempActiveRow = null;

		private System.Windows.Forms.Timer paintTimer = null; 
		
		internal bool tempActiveRow_ScrollIntoView = false;

		private System.Windows.Forms.ImageList imageList = null;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		// Guard against infinite recursion.
		//
		private bool in_getActiveRow = false;
		/// <summary>
		/// Guards VerifyDataSourceAttached against re-entry.
		/// </summary>
		private bool in_VerifyDataSourceAttached	= false;

		private bool isSerializing = false;

		private bool rowSynchronizationSuspended = false;
		private bool summaryUpdatesSuspended = false;

		private IUltraCalcManager calcManager;
		/// <summary>
		/// The manager this grid is actually registered with, or null when it isn't registered. It
		/// differs from calcManager between a change and the next registration.
		/// </summary>
		private IUltraCalcManager lastCalcManagerGridRegisteredTo;

		private bool forceDesignMode;

		// Allows suppressing the loading of the data source.
		//
		internal bool dontLoadDataSource;

		private Cursor hideColumnCursor;

		// Cached so a new dialog doesn't get created every single time.
		//
		private ColumnChooserDialog cachedColumnChooserDialog;

		/// <summary>
		/// Null while no column chooser is registered.
		/// </summary>
		private List<UltraGridColumnChooser> registeredColumnChoosers;
		/// <summary>
		/// Non-null only during a drag that involves a column chooser.
		/// </summary>
		internal UltraGridBase.ColumnChooserCache cachedColumnChooserDragInfo;

		internal bool columnChooserHasBeenDispalyedAtLeastOnce = false;

		// Value list used to display the list of distinct values for a column in the
		// row filter dropdown of the column header.
		//
		protected Infragistics.Win.ValueList filterDropDown = null;

		internal GridBagLayoutDragStrategy gridBagLayoutDragStrategy;
		/// <summary>
		/// Non-null only inside DesignTimeDataSourceInitialization.
		/// </summary>
		internal Dictionary<UltraGridColumn, UltraGridColumn> deserializedColumnsToActualColumnsMap;
		internal int tmp;
		/// <summary>
		/// While true, property change notifications are dropped.
		/// </summary>
		private bool preventPropChangeNotification;
		/// <summary>
		/// True while the designer host is loading or in a transaction; VerifyDataSourceAttached
		/// waits until then.
		/// </summary>
		private bool delayDesignTimeDataSourceInitialization;
		/// <summary>
		/// Starts true so the first BeginInit resets the layout.
		/// </summary>
		private bool endInitDuringDesignModeRecieved = true;

		#endregion // Member Variables

		#region Constants

		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;

		#endregion Constants

		#region Abstracts 

		protected internal abstract KeyActionMappingsBase GetKeyActionMappings( );

		protected internal abstract long GetCurrentState( );

		protected internal abstract bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown );

		protected internal abstract bool OnActiveRowChange( UltraGridRow newActiveRow, bool scrollIntoView );

		protected internal abstract bool OnActiveRowCleared( bool update );

		protected internal abstract void FireInitializeRow( InitializeRowEventArgs e );

		protected internal abstract bool InInitializeLayout
		{
			get;
		}

		protected internal abstract bool IsEventInProgress( Enum eventId );

		[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet=CharSet.Auto)]
		internal static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

		internal abstract bool FireCommonEvent( CommonEventIds id, EventArgs e, bool checkInProgress );

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal abstract HeaderClickAction HeaderClickActionDefault
		{
			get;
		}

		#endregion Abstracts

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates the UI Automation provider for the specified context.
		/// </summary>
		protected override IRawElementProviderFragment CreateUIAutomationProvider( object context )
		{
			// Only the control itself gets the grid stub; every other context goes to the base.
			if ( context == this )
				return ( (FragmentUIAProviderStub)new UltraGridUIAProviderStub( this ) ).Provider;

			return base.CreateUIAutomationProvider( context );
		}

		#endregion // CreateUIAutomationProvider

		#region Constructors

		/// <summary>
		/// Constructor for the UltraGridBase class object
		/// </summary>
		protected UltraGridBase()
		{
			// Paints only in WM_PAINT and repaints the whole control on resize.
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.Selectable, true );
			// The grid manages its own double-buffering.
			//
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );

			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, true );
		}
		#endregion //Constructors
 
		#region Base Class Overrides

		#region BackColor

		/// <summary>
		/// The color of the control's background
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is set or read using the 
		/// <seealso cref="UltraGridLayout.Appearance"/> property of
		/// the <see cref="UltraGridBase.DisplayLayout"/>.</p>
		/// </remarks>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.Drawing.Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		#endregion BackColor

		#region ForeColor
        
		/// <summary>
		/// The color of the control's foreground
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override System.Drawing.Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		#endregion ForeColor

		#region BackgroundImage

		/// <summary>
		/// Returns/sets an image for the control's background.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
		public override System.Drawing.Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		#endregion // BackgroundImage

		#endregion Base Class Overrides 

		#region Drawing

		internal bool Drawing
		{
			get
			{
				return this.drawingValue;
			}
		}

		internal bool FirstDraw
		{
			get
			{
				return this.firstDraw;
			}
		}

		protected void ResetFirstDrawFlag( )
		{
			this.firstDraw = false;
		}

		#endregion // Drawing

		#region BindingManager

		internal System.Windows.Forms.BindingManagerBase BindingManager
		{
			get
			{
				return this.bindingManager;
			}
		}

		/// <summary>
		/// Reacts only to schema changes (a property descriptor added, deleted or changed) and to
		/// Reset. Item-level notifications are ignored here.
		/// </summary>
		private void BindingListChanged( object sender, ListChangedEventArgs e )
		{
			if ( null == this.BindingManager )
				return;

			// Any exception is caught and dropped, so a failing rebind never reaches the list that
			// raised ListChanged.
			try
			{
				ListChangedType changeType = e.ListChangedType;
				bool structureChanged = ListChangedType.PropertyDescriptorAdded == changeType
					|| ListChangedType.PropertyDescriptorDeleted == changeType
					|| ListChangedType.PropertyDescriptorChanged == changeType;

				if ( ! structureChanged && ListChangedType.Reset != changeType )
					return;

				// For a schema change on the root band's list, the grid rebinds only when the root
				// band has no bound columns left besides chaptered ones. With 5 bound and 2
				// chaptered the difference is 3 and the change is ignored; with 2 and 2 it is 0
				// and the grid rebinds.
				if ( structureChanged )
				{
					if ( null != this.DisplayLayout && this.DisplayLayout.SortedBands.Count > 0 
						&& this.BindingManager == this.DisplayLayout.SortedBands[0].BindingManager )
					{
						ColumnsCollection columns = this.DisplayLayout.SortedBands[0].Columns;
						if ( columns.BoundColumnsCount - columns.ChapteredColumnsCount > 0 )
							return;

						this.Set_ListManager( this.DataSource, this.DataMember );
					}

					// Skipped by the early return above, so InitializeLayout doesn't fire again
					// for a schema change that was ignored.
					this.ResetInitializeLayoutFiredFlag( );
				}

				// Also runs for Reset. Rebinding happens only when the root band isn't attached to
				// the current binding manager.
				if ( null == this.DisplayLayout || this.DisplayLayout.SortedBands.Count <= 0 
					|| this.BindingManager != this.DisplayLayout.SortedBands[0].BindingManager )
					this.Set_ListManager( this.DataSource, this.DataMember );
			}
			catch ( Exception )
			{
			}
		}

		#endregion // BindingManager

		#region ActiveColScrollRegion

		/// <summary>
		/// Indicates the column scroll region with which end-user interactions take place.
		/// </summary>
		/// <remarks>
		/// <p class="body">When no column scroll region has been made active, the first visible column scroll region is returned.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ColScrollRegion ActiveColScrollRegion
		{
			get
			{
				// A missing or disposed region is replaced by the first visible one on read, so
				// the getter can return a different region than last time.
				if ( null == this.activeColScrollRegion || activeColScrollRegion.Disposed )
				{
					if ( this.DisplayLayout != null && this.DisplayLayout.ColScrollRegions != null )
						this.activeColScrollRegion = ( ColScrollRegion )this.DisplayLayout.ColScrollRegions.FirstVisibleRegion;
					else
						this.activeColScrollRegion = null;
				}

				return this.activeColScrollRegion;
			}

			set
			{
				if ( this.activeColScrollRegion != value )
				{
					// The region must belong to this grid's display layout; otherwise the setter
					// throws ArgumentException.
					if ( value.Layout != this.DisplayLayout )
						throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_293" ) );

					this.activeColScrollRegion = value;

					// All rows including the active row need to be invalidated so as to
					// sync the focus notification between the row and the cells within it.
					//
					if ( this.currentActiveRow != null && this.ContainsFocus && this.ActiveRow != null )
						this.ActiveRow.InvalidateItemAllRegions( );
				}
			}
		}

		internal void InternalResetActiveColScrollRegion()
		{
			this.activeColScrollRegion = null;
		}

		internal void InternalResetActiveRowScrollRegion()
		{
			this.activeRowScrollRegion = null;
		}
		#endregion // ActiveColScrollRegion

		#region TooltipTool

		/// <summary>
		/// Returns the tooltip instance used by the control.
		/// </summary>
		internal protected virtual Infragistics.Win.ToolTip TooltipTool
		{
			get
			{
				return null;
			}
		}

		#endregion // TooltipTool

		#region InternalScrollControl

		// Exposes all the parameters with which the native ScrollWindow method gets called.
		//
		internal int InternalScrollControl( int xAmount, int yAmount, Rectangle scrollRect,
			Rectangle clipRect, ref Rectangle updateRect, bool erase,
			bool invalidate, bool scrollChildren, short smoothScrollAmount )
		{
			return base.ScrollControl( xAmount, yAmount, scrollRect, clipRect, ref updateRect, 
				erase, invalidate, scrollChildren, smoothScrollAmount );
		}

		#endregion // InternalScrollControl

		#region ActiveRowScrollRegion

		/// <summary>
		/// Indicates the row scroll region with which end-user interactions take place.
		/// </summary>
		/// <remarks>
		/// <p class="body">When no row scroll region has been made active, the first visible row scroll region is returned.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RowScrollRegion ActiveRowScrollRegion
		{
			get
			{
				if ( null == this.activeRowScrollRegion || activeRowScrollRegion.Disposed )
				{
					if ( this.DisplayLayout != null && this.DisplayLayout.RowScrollRegions != null )
						this.activeRowScrollRegion = ( RowScrollRegion )this.DisplayLayout.RowScrollRegions.FirstVisibleRegion;
					else
						this.activeRowScrollRegion = null;
				}

				return this.activeRowScrollRegion;
			}

			set
			{
				if ( this.activeRowScrollRegion != value )
				{
					if ( value.Layout != this.DisplayLayout )
						throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_293" ) );

					this.activeRowScrollRegion = value;

					if ( this.currentActiveRow != null && this.ContainsFocus && this.ActiveRow != null )
						this.ActiveRow.InvalidateItemAllRegions( );
				}
			}
		}
		#endregion // ActiveRowScrollRegion

		/// <summary>
		/// Called when the paint timer ticks. Makes the pending temporary active row the active row.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="e"></param>
		internal void PaintTimer_Tick ( object source, EventArgs e ) 
		{ 
			// A tick that arrives after the layout has been disposed does nothing.
			if ( this.DisplayLayout == null || this.DisplayLayout.Disposed )
				return;
			
			// Disable the timer 
			if ( this.paintTimer != null )
				this.paintTimer.Enabled = false;

			// Disabling the timer first means each SetTempActiveRow produces at most one
			// activation. UltraGrid applies the pending row through its own method. Other grids
			// assign ActiveRow only when it differs, and that assignment clears the temp row
			// again.
			UltraGrid ultraGrid = this as UltraGrid;
			if ( null != ultraGrid )
			{
				ultraGrid.EnsureTempActiveRowAssigned( );
			}
			else
			{
				if ( null != this.TempActiveRow && this.ActiveRow != this.TempActiveRow )
					this.ActiveRow = this.TempActiveRow;
			}
		}

		#region TempActiveRow

		internal UltraGridRow TempActiveRow
		{
			get
			{
				return this.tempActiveRow;
			}

			set
			{
				this.SetTempActiveRow( value, true );
			}
		}

		/// <summary>
		/// Records a row to activate later. Each change restarts a one-shot timer of 1000 ms, so
		/// only the last of several quick changes is activated. Changes at 0, 300 and 600 ms lead
		/// to a single tick at 1600 ms. Passing null stops the timer.
		/// </summary>
		internal void SetTempActiveRow( UltraGridRow tempActiveRow, bool scrollIntoView )
		{
			// The scroll flag is updated even when the row itself doesn't change, and it is always
			// false for a null row.
			this.tempActiveRow_ScrollIntoView = null != tempActiveRow && scrollIntoView;

			if ( this.tempActiveRow != tempActiveRow )
			{
				this.tempActiveRow = tempActiveRow;

				// Don't do any of the below if row synchronization is suspended.
				//
				if ( this.RowSynchronizationSuspended )
					return;
		
				// The timer is created lazily and only for a non-null row, so clearing a row that
				// was never set allocates nothing.
				if ( null == this.paintTimer && null != this.tempActiveRow )
				{
					paintTimer = Utilities.CreateTimer( );
					paintTimer.Tick += new EventHandler( this.PaintTimer_Tick );
				}

				if ( null != paintTimer )
				{
					// Stopping first makes the countdown start over from this change instead of
					// from an earlier one.
					paintTimer.Stop();

					// If TempActiveRow got set to null then we don't have to put the timer on.
					//
					if ( null != this.tempActiveRow )
					{
						paintTimer.Interval = 1000;
						paintTimer.Start();
					}
				}
			}
		}
		#endregion // TempActiveRow

		/// <summary>
		/// Clears an active row that is no longer valid while keeping a pending temp row that is
		/// still valid.
		/// </summary>
		internal void ActiveRowInvalidHelper()
		{
			UltraGridRow tempActiveRow = this.TempActiveRow; 
			bool tempActiveRow_Valid = null != tempActiveRow && tempActiveRow.IsStillValid;
			
			// Nulling the field first turns the base ClearActiveRow's TempActiveRow = null into a
			// no-op, so the pending timer isn't stopped; the row is put back below.
			// SetTempActiveRow still resets the scroll-into-view flag to false.
			if ( tempActiveRow_Valid )
				this.tempActiveRow = null;

			// Verify that the pivot items of all the scroll regions are correct before
			// clearing the active row.
			// 
			if ( null != this.currentActiveRow )
			{
				foreach ( RowScrollRegion scrollRegion in this.DisplayLayout.RowScrollRegions )
					scrollRegion.VerifyPivotItem( );
			}

			this.ClearActiveRow( );

			// Restored through the field, so the timer and the scroll flag are left as they are.
			if ( tempActiveRow_Valid )
				this.tempActiveRow = tempActiveRow;
		}

		#region ActiveRow

		/// <summary>
		/// Indicates the row with which end-user interactions take place.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting the ActiveRow property will set the input focus to the specified row.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridRow ActiveRow
		{
			get
			{
				this.VerifyActiveRowValid( );

				return this.currentActiveRow;
			}
		
			set
			{
				this.VerifyActiveRowValid( );

				// Assigning the row that is already active doesn't run activation again; it only
				// cancels a pending timed activation.
				if ( this.currentActiveRow != value )
					this.SetActiveRow( value, true );
				else
					this.TempActiveRow = null;
			}
		}

		/// <summary>
		/// Called by both ActiveRow accessors. When the current row has gone stale, it ends any
		/// edit and clears the row.
		/// </summary>
		internal void VerifyActiveRowValid( )
		{
			// Exit the edit mode first if the active row is no longer valid.
			//
			if ( this.currentActiveRow != null && ! in_getActiveRow 
				&& !this.currentActiveRow.IsStillValid )
			{
				// The flag stops recursion, since leaving edit mode and clearing the row both read
				// ActiveRow, which calls back here.
				in_getActiveRow = true;
				
				try
				{
					// Errors from leaving edit mode are ignored, so the stale row is cleared
					// regardless.
					UltraGrid ultraGrid = this as UltraGrid;
					if ( null != ultraGrid )
					{
						UltraGridCell activeCell = ultraGrid.ActiveCell;
						if ( null != activeCell && activeCell.IsInEditMode ) 
							activeCell.ExitEditMode( true, true );
					}
				}
				catch ( Exception )
				{}

				ActiveRowInvalidHelper( );
				
				in_getActiveRow = false;
			}
		}

		/// <summary>
		/// Activation happens in stages. An open edit template may veto, then OnActiveRowCleared
		/// may veto, and only then does OnActiveRowChange apply the new row. A null or stale row
		/// clears the active row.
		/// </summary>
		internal void SetActiveRow( UltraGridRow row, bool scrollIntoView )
		{
			// check for stale row
			if ( null != row && !row.IsStillValid )
				row = null;
			
			// Don't allow navigating from an unmodified add-new row to a disabled row.
			//
			if ( null != row && row.IsTemplateAddRow && Activation.Disabled == row.ActivationResolvedInternal )
				return;

			// If the row has changed, close the edit template.
			//
			UltraGridRowEditTemplate previousRowEditTemplate = null;
			// Reading ActiveRow here also validates the current row, which may clear it before the
			// template check.
			if ( null != this.ActiveRow )
			{
				previousRowEditTemplate = this.ActiveRow.RowEditTemplateResolved;

				try
				{
					if ( null != previousRowEditTemplate && previousRowEditTemplate.IsShown )
					{
						// The template closes when the new row is null, uses another template, is
						// disabled or hidden, or its band shows no template UI. A refused Close
						// leaves the active row unchanged.
						if ( ( null == row || row.RowEditTemplateResolved != previousRowEditTemplate
							|| row.IsDisabled || row.HiddenResolved || row.Band.RowEditTemplateUITypeResolved == RowEditTemplateUIType.None ) )
						{
							bool forceClose = this.ActiveRow.forceTemplateCloseOnActionRowChanged;

							if ( ! previousRowEditTemplate.Close( true, forceClose ) )
								return;
						}
					}
				}
				finally
				{
					// Reset on every path, including a refused close, so the force flag applies to
					// one change attempt only.
					this.ActiveRow.forceTemplateCloseOnActionRowChanged = false;
				}
			}
			
			// Get rid of temp active row variants.
			//
			this.TempActiveRow = null;

			// A false result cancels the change and leaves the old row active. The temp row is
			// cleared again inside, so one set during the clear doesn't survive into the new
			// activation.
			if ( this.OnActiveRowCleared( true ) )
			{
				// Get rid of temp active row variants.
				//
				this.TempActiveRow = null;

				this.OnActiveRowChange( row, scrollIntoView );

				// The active row may have changed in one of the event handlers, in
				// which case don't do anything.
				// 
				if ( this.ActiveRow == row )
				{
					// A template that stayed open keeps its row. A closed template is rebound to
					// the new row when that row resolves to the same template, and detached
					// otherwise.
					if ( null != previousRowEditTemplate && null != previousRowEditTemplate.Row && ! previousRowEditTemplate.IsShown )
					{
						UltraGridRowEditTemplate newRowEditTemplate = null != row ? row.RowEditTemplateResolved : null;
						if ( null == newRowEditTemplate || newRowEditTemplate != previousRowEditTemplate )
							previousRowEditTemplate.Row = null;
						else
							previousRowEditTemplate.Row = row;
					}

					// Focus is reported to accessibility clients only while the focus is inside
					// the control.
					if ( this.ContainsFocus )
						this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, 0/*childId*/ );
				}
			}
		}

		// Access to the internal variable without verifying the active row.
		//
		internal UltraGridRow ActiveRowInternal
		{
			get
			{
				return this.currentActiveRow;
			}
		}
		#endregion // ActiveRow

		#region FireXXX Methods

		#region FireAfterColPosChanged
		/// <summary>
		/// Fires the AfterColPosChanged event
		/// </summary>
		/// <param name="e">A AfterColPosChangedEventArgs that contains the event data</param>
		protected internal virtual void FireAfterColPosChanged(
			AfterColPosChangedEventArgs e )
		{

		}
		#endregion // FireAfterColPosChanged

		#region FireAfterGroupPosChanged
		/// <summary>
		/// Fires the AfterGroupPosChanged event
		/// </summary>
		/// <param name="e">A AfterGroupPosChangedEventArgs that contains the event data</param>
		protected internal virtual void FireAfterGroupPosChanged( AfterGroupPosChangedEventArgs e  )
		{

		}		
		#endregion // FireAfterGroupPosChanged

		#region FireAfterRowRegionScroll
		/// <summary>
		/// Fires the AfterRowRegionScroll event
		/// </summary>
		/// <param name="e">A RowScrollRegionEventArgs that contains the event data</param>
		protected internal virtual void FireAfterRowRegionScroll(RowScrollRegionEventArgs e  )
		{

		}

		#endregion // FireAfterRowRegionScroll
		 
		#region FireBeforeColRegionScroll
		/// <summary>
		/// Fires the BeforeColRegionScroll event
		/// </summary>
		/// <param name="e">A BeforeColRegionScrollEventArgs that contains the event data</param>
		protected internal virtual void FireBeforeColRegionScroll( 
			BeforeColRegionScrollEventArgs e  )
		{

		}
		#endregion // FireBeforeColRegionScroll
		
		#region FireBeforeColPosChanged
		/// <summary>
		/// Fires the BeforeColPosChanged event
		/// </summary>
		/// <param name="e">A BeforeColPosChangedEventArgs that contains the event data</param>
		protected internal virtual void FireBeforeColPosChanged( 
			BeforeColPosChangedEventArgs e  )
		{

		}
		#endregion // FireBeforeColPosChanged

		#region FireBeforeGroupPosChanged
		/// <summary>
		/// Fires the BeforeGroupPosChanged event
		/// </summary>
		/// <param name="e">A BeforeGroupPosChangedEventArgs that contains the event data</param>
		protected internal virtual void FireBeforeGroupPosChanged( 
			BeforeGroupPosChangedEventArgs e  )
		{

		}
		#endregion // FireBeforeGroupPosChanged

		#region FireBeforeRowRegionScroll
		/// <summary>
		/// Fires the BeforeRowRegionScroll event
		/// </summary>
		/// <param name="e">A BeforeRowRegionScrollEventArgs that contains the event data</param>
		protected internal virtual void FireBeforeRowRegionScroll( 
			BeforeRowRegionScrollEventArgs e  )
		{

		}

		#endregion // FireBeforeRowRegionScroll
		
		#region FireInitializeLayout

		internal bool InitializeLayoutFired
		{
			get
			{
				return this.initializeLayoutFired;
			}
		}

		internal void ResetInitializeLayoutFiredFlag( )
		{
			this.initializeLayoutFired = false;
		}

		/// <summary>
		/// Fires the InitializeLayout event 
		/// </summary>
		/// <param name="e">A InitializeLayoutEventArgs that contains the event data.</param>
		protected internal virtual void FireInitializeLayout( InitializeLayoutEventArgs e )
		{
			// Overrides must call this base for InitializeLayoutFired to become true.
			this.initializeLayoutFired = true;
		}

		#endregion // FireInitializeLayout

		#endregion FireXXX Methods

		#region Printing

		/// <summary>
		/// Returns the layout used for printing.
		/// </summary>
		protected internal virtual UltraGridLayout PrintLayout
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Indicates whether the control is printing.
		/// </summary>
		protected internal virtual bool IsPrinting
		{
			get
			{
				return false;
			}
			set
			{
			}
		}

		/// <summary>
		/// Indicates whether the control supports printing.
		/// </summary>
		protected internal virtual bool SupportsPrinting
		{
			get
			{
				return false;
			}
		}

		#endregion // Printing

		#region ControlForGridDisplay

		/// <summary>
		/// Returns the control in which the grid is displayed.
		/// </summary>
		protected internal virtual Control ControlForGridDisplay
		{
			get
			{
				return this;
			}
		}

		/// <summary>
		/// Called before the focus moves to the next control.
		/// </summary>
		protected internal virtual void OnSelectingNextControl( )
		{
		}

		#endregion // ControlForGridDisplay

		#region OnPropChanged

		/// <summary>
		/// Provides processing when a property change notification occurs
		/// </summary>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e  )
		{
			// While suppressed, neither this handler nor the base sees the change.
			if ( this.preventPropChangeNotification )
				return;

			// A bounds change invalidates the grid element, the band row heights and the caption
			// height.
			if ( e.ChangeInfo.PropId is UltraControlPropIds &&
				(UltraControlPropIds) e.ChangeInfo.PropId == UltraControlPropIds.Bounds )
			{
				UltraGridLayout layout = this.DisplayLayout;

				if ( layout != null )
				{
					layout.DirtyGridElement( true, true, true );
					layout.ClearBandRowHeightMetrics( );
					layout.ClearCachedCaptionHeight();
				}
			}

			base.OnPropertyChanged( e );
		}
		#endregion OnPropChanged

		#region OnBasePropChanged

		/// <summary>
		/// Called when a property of the display layout or the layouts collection changes.
		/// </summary>
		protected virtual void OnBasePropChanged( PropChangeInfo propChange )
		{
			// Only changes from the display layout or the Layouts collection are forwarded; other
			// sources are ignored.
			UltraGridLayout displayLayout = this.DisplayLayout;

			if ( null != displayLayout && propChange.Source == displayLayout )
			{
				bool dirtyCachedPropertyVals = false;

				if ( propChange.PropId is PropertyIds )
				{
					PropertyIds propId = (PropertyIds)propChange.PropId;

					// Only the two border styles affect the cached style values.
					if ( PropertyIds.BorderStyle == propId || PropertyIds.BorderStyleCaption == propId )
						dirtyCachedPropertyVals = true;

					if ( dirtyCachedPropertyVals )
						StyleUtils.DirtyCachedPropertyVals( displayLayout );
				}

				this.NotifyPropChange( PropertyIds.DisplayLayout, propChange );
				return;
			}

			if ( propChange.Source == this.layouts )
				this.NotifyPropChange( PropertyIds.Layouts, propChange );
		}
		#endregion // OnBasePropChanged

		#region OnSubObjectPropChanged

		/// <summary>
		/// Notifies the owner of changes in properties of a related <see cref="SubObjectBase"/> object.
		/// </summary>
		/// <param name="propChange"></param>
		public void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.OnBasePropChanged( propChange );
		}
		#endregion // OnSubObjectPropChanged

		#region OnFontChanged

		/// <summary>
		/// Called when the font property is changed.
		/// </summary>
		protected override void OnFontChanged( EventArgs e )
		{
			// Caches are cleared before the base raises FontChanged, so handlers measure with the
			// new font.
			this.DisplayLayout.ClearCachedCaptionHeight();

			this.DisplayLayout.OnBaseFontChanged( );

			this.DisplayLayout.DirtyGridElement( );

			base.OnFontChanged( e );
		}
		#endregion // OnFontChanged

		#region OnCreateControl

		/// <summary>
		/// Called when the control is created.
		/// </summary>
		protected override void OnCreateControl( )
		{
			base.OnCreateControl( );

			// The BindingContext may not exist before creation, so attachment is tried again here.
			this.VerifyDataSourceAttached( );
		}

		#endregion // OnCreateControl

		#region Dispose

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The timer is stopped and its handler removed before disposal, so no pending
			// activation runs on a grid that is being torn down.
			if ( disposing && null != this.paintTimer )
			{
				this.paintTimer.Enabled = false;
				this.paintTimer.Tick -= new EventHandler( this.PaintTimer_Tick );
				this.paintTimer.Dispose( );
				this.paintTimer = null;
			}

			// Runs on the finalizer path as well, unregistering from any calc manager.
			this.CalcManager = null;
			
			if ( disposing && null != this.layout )
			{
				this.layout.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( OnSubObjectPropChanged );

				this.layout.Dispose( );
				this.layout = null;
			}

			if ( disposing )
			{
				this.activeColScrollRegion = null;
				this.activeRowScrollRegion = null;
				this.currentActiveRow = null;
				this.tempActiveRow = null;

				// Each release is guarded separately so one failure doesn't skip the rest.
				try
				{
					if (this.dataSource is System.ComponentModel.IComponent)
						((System.ComponentModel.IComponent)this.dataSource).Disposed -= new EventHandler( this.DataSource_Disposed );
				}
				catch ( Exception ) {}

				this.dataSource = null;
				this.dataMember = null;

				try
				{
					this.UnhookFromBindingManager( this.bindingManager );
				}
				catch ( Exception ) { }
				
				this.bindingManager = null;

				try
				{
					if ( null != this.layouts )
						this.layouts.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.layouts = null;
				}
				catch ( Exception ) { }

				// Only a dialog that is still cached is disposed. A dialog shown with
				// disposeOnClose was already dropped from the cache.
				if ( null != this.cachedColumnChooserDialog && ! this.cachedColumnChooserDialog.IsDisposed )
				{
					this.cachedColumnChooserDialog.Dispose( );
					this.cachedColumnChooserDialog = null;
				}
			}

			base.Dispose(disposing);
		}
		#endregion Dispose

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Gets the SubObjectPropChange event handler.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// One cached delegate serves both adding and removing the handler.
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion // SubObjectPropChangeHandler

		#region Layouts
		
		/// <summary>
		/// Used to save or restore the current configuration of the grid's layout.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBase_P_Layouts")]
		[LocalizedCategory("LC_Layout")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public LayoutsCollection Layouts
		{
			get
			{
				// Created lazily and hooked with the shared handler that Dispose removes.
				if ( null == this.layouts )
				{
					this.layouts = new LayoutsCollection( );				

					this.layouts.InitGrid(this);

					this.layouts.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			
				return this.layouts;
			}
		}

		/// <summary>
		/// Returns true if the layouts collection should be serialized (persisted to code dom)
		/// </summary>
		/// <returns>True if the layouts collection should be serialized (persisted to code dom)</returns>
		protected bool ShouldSerializeLayouts()
		{
			// The field is tested first so this check never creates the collection.
			return null != this.layouts && this.Layouts.Count > 0;
		}

		/// <summary>
		/// Resets the layouts collection.
		/// </summary>
		public void ResetLayouts()
		{
			if ( null != this.layouts )
				this.layouts.Clear( );
		}
		
		#endregion // Layouts

		#region ISupportInitialize

		/// <summary>
		/// Sets Initializing, which defers rebinding and calc registration until EndInit.
		/// </summary>
		void ISupportInitialize.BeginInit( )
		{
			this.initializing = true;

			// Restore the display layout's state at design time before the designer
			// re-initializes it.
			//
			if ( this.endInitDuringDesignModeRecieved && null != this.DisplayLayout )
			{
				// The flag starts true, so the first BeginInit always resets the layout. Later
				// calls reset it only if the previous EndInit ran in design mode.
				this.endInitDuringDesignModeRecieved = false;

				bool origProp = this.preventPropChangeNotification;
				// Notifications are suppressed so the reset isn't reported as a change. The
				// previous value is restored in finally.
				this.preventPropChangeNotification = true;
				try
				{
					this.DisplayLayout.InternalClearLoadedBands();
					this.DisplayLayout.Reset( );
					this.UnRegisterFromCalcManager();
					this.DisplayLayout.dataSourceAttachedAtLeastOnce = false;
				}
				finally
				{
					this.preventPropChangeNotification = origProp;
				} 
			}

			this.OnBeginInit( );
		}

		/// <summary>
		/// Order matters here. Deserialized settings and loaded bands are applied while
		/// Initializing is still true, so any Set_ListManager calls they trigger return early.
		/// </summary>
		void ISupportInitialize.EndInit( )
		{
			// Remembers whether this load ran in design mode; that decides whether the next
			// BeginInit resets the layout.
			this.endInitDuringDesignModeRecieved = this.DesignMode;
			
			this.DisplayLayout.OnDeserializationComplete();

			if ( null != this.layouts )
			{
				this.layouts.InitGrid( this );
                
				// Sync the bands of the layouts collection with the loaded bands.
				// 
				for ( int i = 0; i < this.layouts.Count; i++ )
				{
					BandsSerializer lb = this.layouts[ i ].LoadedBandsInternal;

					// Layouts with no loaded bands keep their current bands.
					if ( null != lb && lb.Count > 0 )
						this.layouts[ i ].Bands.InternalCopyFromBandsSerializer( lb, true, true );
				}
			}

			if ( this.DesignMode && null != this.DisplayLayout && this.DisplayLayout.Bands.Count > 0
				&& null != this.DisplayLayout.LoadedBandsInternal && this.DisplayLayout.LoadedBandsInternal.Count > 0 )
			{
				this.DisplayLayout.ApplyLoadedBandsHelper( );
			}
            
			// May defer data source attachment until the designer finishes loading or its
			// transaction closes.
			this.HookDesignerHostLoaded( );

			this.initializing = false;

			this.DisplayLayout.SynchGridBackColor();

			this.OnEndInit( );
		}

		/// <summary>
		/// Outside design mode, or without a host, nothing is deferred. An open transaction takes
		/// precedence over loading. Each handler removes itself after it runs once.
		/// </summary>
		private void HookDesignerHostLoaded( )
		{
			if ( !this.DesignMode )
				return;

			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

			if ( null == host )
				return;
			
			if ( host.InTransaction )
			{
				host.TransactionClosing += new DesignerTransactionCloseEventHandler( this.OnDesignerTransactionClosing );
				this.delayDesignTimeDataSourceInitialization = true;
			}
			else if ( host.Loading )
			{
				host.LoadComplete += new EventHandler( this.OnDesignerHostLoadComplete );
				this.delayDesignTimeDataSourceInitialization = true;
			}
		}

		private void OnDesignerTransactionClosing( object sender, DesignerTransactionCloseEventArgs e )
		{
			this.delayDesignTimeDataSourceInitialization = false;
			this.DesignTimeDataSourceInitialization( );
			
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			if ( null != host )
				host.TransactionClosing -= new DesignerTransactionCloseEventHandler( this.OnDesignerTransactionClosing );
		}

		/// <summary>
		/// During attachment the map collects deserialized columns and their live counterparts, and
		/// the designer then repoints its cached references. The map exists only for this call.
		/// Notifications end up enabled afterwards whatever their earlier state.
		/// </summary>
		private void DesignTimeDataSourceInitialization( )
		{
			// Prevent change notifications to the serializer while attaching to the
			// data source.
			//
			this.preventPropChangeNotification = true;

			try
			{
				this.deserializedColumnsToActualColumnsMap = new Dictionary<UltraGridColumn, UltraGridColumn>( );

				this.VerifyDataSourceAttached( );

				IDesignerHost host = this.DesignerHost;
				if ( null != host )
				{
					IUltraGridDesigner designer = host.GetDesigner( this ) as IUltraGridDesigner;

					if ( null != designer )
						designer.FixUpCachhedSubObjects( this.deserializedColumnsToActualColumnsMap );
				}
			}
			finally
			{
				this.deserializedColumnsToActualColumnsMap = null;
				this.preventPropChangeNotification = false;
			}
		}

		private void OnDesignerHostLoadComplete( object sender, EventArgs e )
		{
			this.delayDesignTimeDataSourceInitialization = false;
			this.DesignTimeDataSourceInitialization( );
			
			IDesignerHost host = this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			if ( null != host )
				host.LoadComplete -= new EventHandler( this.OnDesignerHostLoadComplete );
		}

		#endregion // ISupportInitialize

		#region VerifyDataSourceAttached

		/// <summary>
		/// Attaches the data source once the prerequisites exist. It returns early when there is no
		/// BindingContext, when loading is suppressed, while design-time initialization is
		/// deferred, or when called again from inside itself.
		/// </summary>
		internal void VerifyDataSourceAttached( )
		{
			if ( null == this.BindingContext )
				return;

			if ( this.dontLoadDataSource )
				return;

			if ( this.delayDesignTimeDataSourceInitialization )
				return;

			if ( in_VerifyDataSourceAttached )
				return;

			in_VerifyDataSourceAttached = true;

			try
			{
				// don't set list manager from within it
				//
				if ( ! this.inSet_ListManager ) 
				{
					// Binding is attempted only while the root band is missing or has no binding
					// manager, so a grid that is already bound isn't rebound.
					if ( this.DisplayLayout.Bands.Count < 1 || null == this.DisplayLayout.Bands[0].BindingManager )
					{
						if ( null != this.dataSource )
							this.Set_ListManager( this.dataSource, this.dataMember );
						else if ( null != this.DisplayLayout && null != this.DisplayLayout.LoadedBandsInternal 
							&& this.DisplayLayout.LoadedBandsInternal.Count > 0 )
						{
							this.DisplayLayout.Bands.InternalCopyFromBandsSerializer( this.DisplayLayout.LoadedBandsInternal, false );
							this.DisplayLayout.DisposeRows();

							BandsCollection.InitializeParentBandPointers( this.DisplayLayout.Bands );

							foreach ( UltraGridBand band in this.DisplayLayout.Bands )
							{
								if ( null != band && null != band.ParentColumn )
									band.ParentColumn.InternalSetCachedIsChaptered( true );
							}
						}
					}

					// These steps run on every call made outside Set_ListManager, whether or not
					// anything was bound.
					this.DisplayLayout.ApplyLoadedBands();

					if ( null == this.DisplayLayout.Bands.Layout )
						this.DisplayLayout.Bands.InitLayout( this.DisplayLayout );

					this.RegisterWithCalcManager( );
				}
			}
			finally
			{
				this.in_VerifyDataSourceAttached = false;
			}
		}
		#endregion // VerifyDataSourceAttached

		#region Initializing

		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}

		// Used by the form deserializer.
		//
		internal void InternalSetInitializing( bool value )
		{
			this.initializing = value;
		}
		#endregion // Initializing

		#region ImageList

		/// <summary>
		/// Indicates the images that can be displayed by the hot cell tooltips.
		/// </summary>
		/// 
		/// <remarks>
		/// <p class="body">The images in the image list are indexed starting with 0. These index values are used to identify the images in the list in a flexible way.</p>
		/// </remarks>
		[
		LocalizedDescription("LD_UltraGridBase_P_ImageList"),
		LocalizedCategory("LC_Appearance")
		]
		public System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return this.imageList;
			}
			set
			{
				if ( value != this.imageList )
				{
					this.imageList = value;

					// Child elements are dirtied only after the control has been created.
					if ( this.Created && null != this.DisplayLayout.UIElementInternal )
						this.DisplayLayout.UIElementInternal.DirtyChildElements( true );

					this.NotifyPropChange( PropertyIds.ImageList );
				}
			}
		} 

		/// <summary>
		/// Returns true if the ImageList property should be serialized.
		/// </summary>
		protected bool ShouldSerializeImageList()
		{
			return null != this.imageList;
		}

		/// <summary>
		/// Restores the <see cref="UltraGridBase.ImageList"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageList()
		{
			this.ImageList = null;
		}

		#endregion // ImageList

		#region DisplayLayout

		/// <summary>
		/// Returns the layout being used currently by the grid.
		/// </summary> 
		[ LocalizedDescription("LD_UltraGridBase_P_DisplayLayout") ]
		[ LocalizedCategory("LC_Layout") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public UltraGridLayout DisplayLayout
		{
			get
			{
				// Created lazily, but never while disposing or after disposal. In those states it
				// returns null, which is why callers check it.
				if ( null == this.layout && ! this.Disposing && ! this.IsDisposed )
				{
					this.layout = new UltraGridDisplayLayout();
					this.layout.InitGrid( this );

					this.layout.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( OnSubObjectPropChanged );
				}

				return this.layout;
			}
		}

		/// <summary>
		/// Returns true if DisplayLayout property should be serialized.
		/// </summary>
		/// <returns>Returns true if DisplayLayout's ShouldSerialize method returns
		/// true or the layout is being forced to serialize.</returns>
		protected bool ShouldSerializeDisplayLayout( )
		{
			return this.DisplayLayout.ShouldSerialize( ) || this.DisplayLayout.ForceSerialization;
		}

		/// <summary>
		/// Resets the display layout.
		/// </summary>
		public void ResetDisplayLayout()
		{
			this.DisplayLayout.Reset( );
		}
		#endregion // DisplayLayout

		#region Behaviors

		#region IUIElementProvider methods
		UIElementBorderStyle IUIElementProvider.GetBorderStyle( UIElement element )
		{
			return UIElementBorderStyle.Raised;
		}

		Cursor IUIElementProvider.GetCursor( UIElement element )
		{
			// Uses the cursor of the main element's parent.
			return this.DisplayLayout.UIElementInternal.Parent.Cursor;
		}

		System.Windows.Forms.Border3DSide IUIElementProvider.GetBorderSides( UIElement element )
		{
			return System.Windows.Forms.Border3DSide.All;
		}

		/// <summary>
		/// Initializes the passed in appearance data structure.
		/// </summary>			
		/// <param name="element">UIElement whose appearance structure is being resolved</param>			
		/// <param name="appearance">Initialized with the resolved values.</param>
		/// <param name="requestedProps">A collection of the resolved properties that are requested resolved</param>
		void IUIElementProvider.InitElementAppearance( UIElement element, 
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}
		#endregion // IUIElementProvider methods

		#region IUIElementTextProvider methods

		string IUIElementTextProvider.GetText( DependentTextUIElement element )
		{
			return this.Text;
		}
	
		bool IUIElementTextProvider.IsMultiLine( DependentTextUIElement element )
		{
			return false;
		}

		bool IUIElementTextProvider.WrapText( DependentTextUIElement element )
		{
			// Follows IsMultiLine, which is always false here, so text never wraps.
			return ((IUIElementTextProvider)this).IsMultiLine( element );
		}

		void IUIElementTextProvider.GetTextPadding( DependentTextUIElement element,
			ref System.Drawing.Size padding)
		{
			padding.Width = 2;
			padding.Height =2;
		}

		bool IUIElementTextProvider.IsVertical( DependentTextUIElement element )
		{
			return false;
		}

		void IUIElementTextProvider.AdjustTextDisplayRect( 
			DependentTextUIElement element,
			ref Rectangle displayRect )
		{
		}

		System.Drawing.Text.HotkeyPrefix IUIElementTextProvider.HotkeyPrefix( DependentTextUIElement element )
		{
			return System.Drawing.Text.HotkeyPrefix.None;
		}
		#endregion IUIElementTextProvider methods

		#endregion Behaviors 

		#region Rows

		/// <summary>
		/// Record collection of the control. It provides the end user with access to the visible portion of the collection exposed through the <see cref="RowScrollRegion"/> classes.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowsCollection Rows
		{
			get
			{
				if ( null != this.DisplayLayout )
					return this.DisplayLayout.Rows;

				return null;
			}
		}

		#endregion Rows

		#region Data Binding

		/// <summary>
		/// Specifies the sub-list in the data source the control is bound to.
		/// </summary>
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedDescription("LD_UltraGridBase_P_DataMember")]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				// An equal value returns without rebinding; DataBind forces a rebind. A null value
				// is stored as an empty string.
				if ( null != this.dataMember && this.dataMember.Equals( value ) )
					return;

				this.dataMember = null == value ? string.Empty : value;
				this.ResetInitializeLayoutFiredFlag( );
				this.Set_ListManager( this.dataSource, this.dataMember );
				this.NotifyPropChange( PropertyIds.DataMember );
			}
		}

		/// <summary>
		/// Re-binds the control to its data source.
		/// </summary>
		public void DataBind( )
		{
			// Clearing the flag makes InitializeLayout fire again after the rebind.
			this.ResetInitializeLayoutFiredFlag( );
			this.Set_ListManager( this.dataSource, this.dataMember );
		}

		/// <summary>
		/// Clearing through the properties unbinds the grid and disposes its rows, so no reference
		/// to the disposed source remains.
		/// </summary>
		private void DataSource_Disposed( object sender, EventArgs e )
		{
			this.DataSource = null;
			this.DataMember = null;
		}

		/// <summary>
		/// Specifies the data source the control is bound to.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBase_P_DataSource")]
		[DefaultValue( null )]
		[LocalizedCategory("LC_Data")]
		[RefreshProperties(RefreshProperties.All)]
		[AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				// Only a non-null current source is compared, so assigning null while the source
				// is already null still rebinds.
				if ( null != this.dataSource && this.dataSource.Equals( value ) )
					return;

				// A row edit template used by one of the bands can't be the data source.
				//
				UltraGridRowEditTemplate rowEditTemplate = value as UltraGridRowEditTemplate;
				// Checked before any state changes, so a refused template leaves the binding
				// untouched.
				if ( null != rowEditTemplate && null != this.DisplayLayout && null != this.DisplayLayout.BandsInternal )
				{
					foreach ( UltraGridBand band in this.DisplayLayout.BandsInternal )
					{
						if ( band.RowEditTemplate == rowEditTemplate )
							throw new ArgumentException( Shared.SR.GetString( "Invalid_DataSource_RowEditTemplate" ) );
					}
				}

				// The Disposed handler moves from the old source to the new one before rebinding.
				this.UnhookDataSourceDisposed( );
				this.dataSource = value;
				this.HookDataSourceDisposed( );
				this.ResetInitializeLayoutFiredFlag( );

				// The member is cleared when Utilities reports that it doesn't fit the new source.
				if ( Utilities.IsDataMemberChangeRequired( this, this.dataSource, this.dataMember ) )
					this.dataMember = string.Empty;

				this.Set_ListManager( this.dataSource, this.dataMember );
				this.NotifyPropChange( PropertyIds.DataSource );
			}
		}

		/// <summary>
		/// Only IComponent sources raise Disposed; other sources are not watched.
		/// </summary>
		private void HookDataSourceDisposed( )
		{
			if ( this.dataSource is IComponent )
				( (IComponent)this.dataSource ).Disposed += new EventHandler( this.DataSource_Disposed );
		}

		private void UnhookDataSourceDisposed( )
		{
			if ( null != this.dataSource && this.dataSource is IComponent )
				( (IComponent)this.dataSource ).Disposed -= new EventHandler( this.DataSource_Disposed );
		}

		/// <summary>
		/// Sets the data source and data member of the control.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.SetDataBinding( dataSource, dataMember, NewColumnLoadStyle.Hide == this.DisplayLayout.NewColumnLoadStyle );
		}

		private static string GetBandColumnString( BandsCollection bandsColl, UltraGridBand band, UltraGridColumn column )
		{
			return GetBandString( bandsColl, band ) + "/" + column.Key;
		}

		/// <summary>
		/// The first band in the collection is keyed "/", and every other band by its Key. Root
		/// column Name gives "//Name"; column Total of band Orders gives "Orders/Total".
		/// </summary>
		private static string GetBandString( BandsCollection bandsColl, UltraGridBand band )
		{
			if ( bandsColl.Count <= 0 || band != bandsColl[0] )
				return band.Key;

			return "/";
		}

		/// <summary>
		/// Sets the data source and data member of the control, optionally hiding columns that are new.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember, bool hideNewColumns )
		{
			this.SetDataBinding( dataSource, dataMember, hideNewColumns, NewBandLoadStyle.Hide == this.DisplayLayout.NewBandLoadStyle );
		}

		/// <summary>
		/// Sets the data source and data member of the control, optionally hiding columns and bands that are new.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember, bool hideNewColumns, bool hideNewBands )
		{
			// Both overrides force Show while binding, so hiding is decided only by the flags in
			// the helper. They return to -1 in finally so they never outlive the call.
			this.DisplayLayout.newColumnLoadStyleOverride = NewColumnLoadStyle.Show;
			this.DisplayLayout.newBandLoadStyleOverride = NewBandLoadStyle.Show;

			try
			{
				this.SetDataBindingHelper( dataSource, dataMember, hideNewColumns, hideNewBands );
			}
			finally
			{
				this.DisplayLayout.newColumnLoadStyleOverride = (NewColumnLoadStyle)(-1);
				this.DisplayLayout.newBandLoadStyleOverride = (NewBandLoadStyle)(-1);
			}
		}

		/// <summary>
		/// Hides new items by comparing keys taken before and after binding. Keys come from
		/// GetBandString and GetBandColumnString.
		/// </summary>
		private void SetDataBindingHelper( object dataSource, string dataMember, bool hideNewColumns, bool hideNewBands )
		{
			Hashtable existingColumns = null;
			Hashtable existingBands = null;

			// Remember the bands and columns that exist before binding.
			//
			if ( ( hideNewColumns || hideNewBands ) && null != this.DisplayLayout )
			{
				// When the sorted bands have no root columns yet, the snapshot comes from the
				// deserialized bands instead.
				BandsCollection bands = this.DisplayLayout.SortedBands;
				if ( null == bands || bands.Count <= 0 || bands[0].Columns.Count <= 0 )
					bands = this.DisplayLayout.LoadedBandsInternal;

				if ( null != bands )
				{
					// Only the keys of these tables matter; the values are placeholders.
					existingColumns = new Hashtable( );
					existingBands = new Hashtable( );

					foreach ( UltraGridBand band in bands )
					{
						existingBands[ GetBandString( bands, band ) ] = band;

						if ( null != band.Columns )
						{
							foreach ( UltraGridColumn column in band.Columns )
							{
								// Columns with an empty key are left out of the snapshot, so they
								// always count as new.
								if ( column.Key.Length > 0 )
									existingColumns[ GetBandColumnString( bands, band, column ) ] = new object( );
							}
						}
					}
				}
			}

			this.UnhookDataSourceDisposed( );
			this.dataSource = dataSource;
			this.dataMember = dataMember;
			this.HookDataSourceDisposed( );
			this.ResetInitializeLayoutFiredFlag( );
			this.Set_ListManager( this.dataSource, this.dataMember );

			// Hide the bands and columns that didn't exist before binding.
			//
			if ( ( hideNewColumns || hideNewBands ) && null != existingColumns && null != this.DisplayLayout && null != this.DisplayLayout.SortedBands )
			{
				// Reached only when a snapshot was taken; without one, nothing is hidden.
				BandsCollection bands = this.DisplayLayout.SortedBands;

				foreach ( UltraGridBand band in bands )
				{
					if ( null == band.Columns )
						continue;

					bool hasExistingColumn = false;
					foreach ( UltraGridColumn column in band.Columns )
					{
						hasExistingColumn = existingColumns.ContainsKey( GetBandColumnString( bands, band, column ) );
						if ( hasExistingColumn )
							break;
					}

					// New columns are hidden only in bands that share at least one column with the
					// snapshot, or in every band when NewColumnLoadStyle is Hide. Suppose the
					// snapshot is {"//Id", "//Name"} and the rebound root band has Id, Name and
					// Email: Email is hidden. A new band with no known column keeps its columns
					// visible.
					if ( hasExistingColumn || NewColumnLoadStyle.Hide == this.DisplayLayout.NewColumnLoadStyle )
					{
						foreach ( UltraGridColumn column in band.Columns )
						{
							if ( hideNewColumns && ! existingColumns.ContainsKey( GetBandColumnString( bands, band, column ) ) )
								column.Hidden = true;
						}
					}

					// A band missing from the snapshot is hidden as a whole when hideNewBands is
					// true.
					if ( hideNewBands && null != existingBands && ! existingBands.ContainsKey( GetBandString( bands, band ) ) )
						band.Hidden = true;
				}
			}

			// Open column choosers are rebuilt because column visibility may have changed.
			this.RefreshColumnChoosers( );
		}

		internal CurrencyManager GetCurrencyManager( string dataMember )
		{
			return DataBindingUtils.GetCurrencyManager( this.BindingContext, this.DataSource, dataMember );
		}

		internal bool InternalInSet_ListManager
		{
			get
			{
				return this.inSet_ListManager;
			}
		}

		/// <summary>
		/// A null or non-CurrencyManager argument does nothing, and removing a handler that was
		/// never added has no effect.
		/// </summary>
		private void UnhookFromBindingManager( BindingManagerBase bindingManager )
		{
			CurrencyManager currencyManager = bindingManager as CurrencyManager;
			if ( null != currencyManager )
			{
				IBindingList bindingList = currencyManager.List as IBindingList;
				if ( null != bindingList )
					bindingList.ListChanged -= new ListChangedEventHandler( this.BindingListChanged );
			}
		}

		/// <summary>
		/// Central rebinding routine. It returns at once during initialization (EndInit and
		/// VerifyDataSourceAttached bind later), when loading is suppressed, or when it is already
		/// running. Binding reads the DataSource and DataMember properties; newDataSource only
		/// decides whether rows are disposed at the end.
		/// </summary>
		private void Set_ListManager( object newDataSource, string newDataMember )
		{
			if ( this.Initializing )
				return;

			if ( this.dontLoadDataSource )
				return;

			if ( this.inSet_ListManager )
				return;

			this.inSet_ListManager = true;

			try
			{
				// Selections belong to the old list, so they are cleared before anything else.
				UltraGrid ultraGrid = this as UltraGrid;
				if ( null != ultraGrid )
				{
					ultraGrid.Selected.Rows.Clear( );
					ultraGrid.Selected.Cells.Clear( );
					ultraGrid.Selected.Columns.Clear( );
				}

				// Pending edits are ended against the old manager before it is unhooked.
				this.UpdateListManager( );

				bool hadBindingManager = null != this.bindingManager;

				this.UnhookFromBindingManager( this.bindingManager );

				// Without a BindingContext the manager stays null even for a non-null source, and
				// the layout is marked as never attached.
				if ( null != this.DataSource && null != this.BindingContext )
				{
					this.bindingManager = this.BindingContext[ this.DataSource, this.DataMember ];
				}
				else
				{
					this.bindingManager = null;
					this.DisplayLayout.dataSourceAttachedAtLeastOnce = false;
				}

				// ListChanged is hooked only for CurrencyManager lists that implement
				// IBindingList, the same case UnhookFromBindingManager removes.
				CurrencyManager currencyManager = this.bindingManager as CurrencyManager;
				if ( null != currencyManager )
				{
					IBindingList bindingList = currencyManager.List as IBindingList;
					if ( null != bindingList )
						bindingList.ListChanged += new ListChangedEventHandler( this.BindingListChanged );
				}

				if ( null == this.DisplayLayout )
					return;

				// The main element is cleared only when a previous manager existed.
				if ( hadBindingManager )
					this.DisplayLayout.ClearMainUIElement( );

				this.DisplayLayout.ListManagerUpdated( );
				this.DisplayLayout.UIElementInternal.DirtyChildElements( );
				this.DisplayLayout.SynchronizedColListsDirty = true;
				this.DisplayLayout.ColScrollRegions.DirtyMetrics( );
				this.DisplayLayout.BumpSummariesVersion( );

				if ( null != this.DisplayLayout.BandsInternal )
					this.DisplayLayout.BandsInternal.DirtyCachedContainsCheckboxOnTopOrBottom( );

				this.DisplayLayout.BumpHeaderCheckBoxSynchronizationVersion( null );

				this.OnListManagerSet( );
			}
			finally
			{
				this.inSet_ListManager = false;

				// Rows are disposed whenever the new source is null, including after the early
				// return for a missing layout.
				if ( null == newDataSource && null != this.layout )
					this.layout.DisposeRows( );
			}
		}

		/// <summary>
		/// Called after the control has been bound to a new list.
		/// </summary>
		protected virtual void OnListManagerSet( )
		{
		}

		/// <summary>
		/// Prepares the old list for rebinding. It leaves edit mode, cancels an untouched template
		/// add-row so that row isn't committed, and ends the current edit. Exceptions are discarded
		/// so rebinding always continues.
		/// </summary>
		private void UpdateListManager( )
		{
			try
			{
				UltraGridCell activeCell = null != this.DisplayLayout ? this.DisplayLayout.ActiveCell : null;
				if ( null != activeCell && activeCell.IsInEditMode )
					activeCell.ExitEditMode( false, true );

				UltraGridRow activeRow = null != this.DisplayLayout ? this.DisplayLayout.ActiveRow : null;
				if ( null != activeRow && activeRow.IsUnModifiedAddRowFromTemplate )
					activeRow.CancelUpdate( );

				if ( null != this.bindingManager )
					this.bindingManager.EndCurrentEdit( );
			}
			catch ( Exception )
			{
			}
		}

		#endregion // Data Binding

		#region GetSizeOfImages

		/// <summary>
		/// Gets the size of images as specified by <see cref="System.Windows.Forms.ImageList.ImageSize"/> property.
		/// </summary>
		internal System.Drawing.Size GetSizeOfImages()
		{
			// Without an image list the size is 0×0.
			if ( null != this.ImageList )
				return this.ImageList.ImageSize;

			System.Drawing.Size size = new System.Drawing.Size(0,0);

			return size;
		}
		#endregion // GetSizeOfImages

		#region GetRow

		internal UltraGridRow GetFirstLastRowHelper( bool first )
		{
			// An empty collection gives null. With 5 rows, the last row is index 4.
			if ( 0 == this.Rows.Count )
				return null;

			if ( first )
				return this.Rows[0];

			return this.Rows[ this.Rows.Count - 1 ];
		}

		/// <summary>
		/// Returns the first or the last row of the control.
		/// </summary>
		public UltraGridRow GetRow( ChildRow child )
		{
			UltraGridRow row;

			switch ( child )
			{
				case ChildRow.First:
					row = this.GetFirstLastRowHelper( true );
					break;
				case ChildRow.Last:
					row = this.GetFirstLastRowHelper( false );
					break;
				// Only First and Last are supported; any other value throws ArgumentException.
				default:
					throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_294" ) );
			}

			return row;
		}

		#endregion // GetRow

		#region ClearActiveRow

		/// <summary>
		/// Clears the active row.
		/// </summary>
		protected internal virtual void ClearActiveRow( )
		{
			this.TempActiveRow = null;
			this.currentActiveRow = null;
		}

		#endregion // ClearActiveRow

		#region GetActiveColScrollRegion

		/// <summary>
		/// Returns the active column scroll region, optionally initializing the column scroll region metrics.
		/// </summary>
		public ColScrollRegion GetActiveColScrollRegion( bool initializeMetrics )
		{
			// Unlike the property, this returns a cached region even if it has been disposed, and
			// falls back to DefaultActiveRegion rather than FirstVisibleRegion. Metrics are
			// initialized only when asked.
			if ( null != this.activeColScrollRegion )
			{
				if ( initializeMetrics )
					this.DisplayLayout.GetColScrollRegions( initializeMetrics );

				return this.activeColScrollRegion;
			}

			if ( null == this.DisplayLayout )
				return null;

			ColScrollRegionsCollection colScrollRegions = this.DisplayLayout.GetColScrollRegions( initializeMetrics );
			if ( null == colScrollRegions )
				return null;

			// An empty collection returns null and leaves the field unset.
			if ( colScrollRegions.Count < 1 )
				return null;

			this.activeColScrollRegion = colScrollRegions.DefaultActiveRegion;
			return this.activeColScrollRegion;
		}

		#endregion // GetActiveColScrollRegion

		#region DesignMode

		/// <summary>
		/// Hides Component.DesignMode. It is true when forced through IGridDesignInfo.DesignMode,
		/// even without a designer site. Calls made through a base-typed reference get the base
		/// value.
		/// </summary>
		internal new bool DesignMode
		{
			get
			{
				if ( ( (IGridDesignInfo)this ).DesignMode )
					return true;

				return base.DesignMode;
			}
		}

		#endregion // DesignMode

		#region Keyboard and Mouse

		/// <summary>
		/// Handles keys forwarded from a hosted editor. Tab and Shift+Tab may move focus out of the
		/// grid; every other key goes to EditorContainerControlOnKeyDown.
		/// </summary>
		internal void OnKeyDownForwarded( KeyEventArgs e )
		{
			if ( null == this.DisplayLayout )
			{
				this.OnKeyDown( e );
				return;
			}

			bool isTabKey = Keys.Tab == e.KeyData || ( Keys.Tab | Keys.Shift ) == e.KeyData;
			bool moveToNextControl = false;
			UltraGrid ultraGrid = this as UltraGrid;

			// With NextControlOnLastCell, focus leaves only from the last visible cell on Tab, or
			// from the first on Shift+Tab.
			if ( isTabKey && null != ultraGrid && TabNavigation.NextControlOnLastCell == this.DisplayLayout.TabNavigation )
			{
				if ( Keys.Shift == e.Modifiers )
					moveToNextControl = ultraGrid.IsActiveCellFirstVisibleCell( );
				else
					moveToNextControl = ultraGrid.IsActiveCellLastVisibleCell( );
			}

			if ( moveToNextControl || isTabKey && ( TabNavigation.NextControl == this.DisplayLayout.TabNavigation || this is UltraCombo ) )
			{
				// Leaving edit mode can be refused; the key then stays unhandled and focus stays
				// in the grid.
				if ( ! this.DisplayLayout.ExitEditModeHelper( true, true ) )
					return;

				try
				{
					// Finds the nearest enclosing UserControl, if any.
					Control parent = this.Parent;
					while ( null != parent && ! ( parent is UserControl ) )
						parent = parent.Parent;

					// A combo inside a UserControl focuses itself without its text box, then hands
					// the key to ProcessDialogKey so the container moves focus.
					if ( isTabKey && this is UltraCombo && parent is UserControl )
					{
						UltraCombo combo = (UltraCombo)this;
						bool origDontGiveFocusToTextBox = combo.dontGiveFocusToTextBox;
						combo.dontGiveFocusToTextBox = true;
						try
						{
							combo.Focus( );
						}
						finally
						{
							combo.dontGiveFocusToTextBox = origDontGiveFocusToTextBox;
						}

						this.ProcessDialogKey( e.KeyData );
						this.OnSelectingNextControl( );
						return;
					}

					this.OnSelectingNextControl( );

					// Handled is set only when focus actually moved; exceptions are swallowed.
					if ( this.SetFocusToNextControl( ! e.Shift ) )
						e.Handled = true;
				}
				catch
				{
				}

				return;
			}

			this.EditorContainerControlOnKeyDown( e );
		}

		internal void OnKeyPressForwarded( KeyPressEventArgs e )
		{
			this.OnKeyPress( e );
		}

		internal void OnKeyUpForwarded( KeyEventArgs e )
		{
			this.OnKeyUp( e );
		}

		/// <summary>
		/// Passes a wheel notch to the first thing that can use it: an open combo editor, an open
		/// value list, the swap or filter drop-down, a card area, a row scroll region, and finally
		/// a combo's own list. For HandledMouseEventArgs, Handled is written back in finally.
		/// </summary>
		internal void OnMouseWheelInternal( MouseEventArgs e )
		{
			HandledMouseEventArgs handledArgs = e as HandledMouseEventArgs;
			// Another handler has already consumed the wheel.
			if ( null != handledArgs && handledArgs.Handled )
				return;

			bool handled = false;

			try
			{
				Control displayControl = this.ControlForGridDisplay;
				Point point = new Point( e.X, e.Y );

				// When the grid draws in another control, the point is mapped through screen
				// coordinates into that control's client space.
				if ( displayControl != this && null != displayControl && ! displayControl.IsDisposed && ! this.IsDisposed )
				{
					point = this.EditorContainerControl.PointToScreen( point );
					point = displayControl.PointToClient( point );
				}

				UIElement elementAtPoint = this.DisplayLayout.UIElementInternal.ElementFromPoint( point );
				UltraGridCell activeCell = this.DisplayLayout.ActiveCell;
				IValueList valueList = null != activeCell ? activeCell.ValueListResolved : null;

				// Let a dropped down combo editor handle the wheel.
				//
				if ( null == valueList )
				{
					// An open combo editor without a value list scrolls itself, so the grid stays
					// out.
					EditorWithCombo comboEditor = null != activeCell ? activeCell.EditorResolved as EditorWithCombo : null;
					if ( null != comboEditor && comboEditor.IsInEditMode && comboEditor.SupportsDropDown && comboEditor.IsDroppedDown )
						return;
				}

				// For a filter cell in edit mode, the operator drop-down takes the wheel when it
				// is the list that is open.
				if ( activeCell is UltraGridFilterCell && activeCell.IsInEditMode
					&& ( null == valueList || ! valueList.IsDroppedDown )
					&& FilterOperatorLocation.Hidden != activeCell.Column.FilterOperatorLocationResolved )
				{
					IValueList operatorList = activeCell.Column.FilterOperatorEditorOwnerInfo.GetValueList( activeCell );
					if ( null != operatorList && operatorList.IsDroppedDown )
						valueList = operatorList;
				}

				// An open list scrolls one line per event, whatever the delta. The method returns
				// even when the list can't scroll, so the grid doesn't scroll underneath it.
				if ( null != valueList && valueList.IsDroppedDown )
				{
					UltraDropDownBase dropDown = valueList as UltraDropDownBase;
					if ( null != dropDown && dropDown.ActiveRowScrollRegion.ScrollBarInfo.Visible 
						&& dropDown.ActiveRowScrollRegion.ScrollBarInfo.EnabledResolved )
					{
						if ( e.Delta < 0 )
							dropDown.ActiveRowScrollRegion.Scroll( RowScrollAction.LineDown );
						else
							dropDown.ActiveRowScrollRegion.Scroll( RowScrollAction.LineUp );

						handled = true;
					}

					return;
				}

				UltraGrid ultraGrid = this.DisplayLayout.Grid as UltraGrid;
				if ( null != ultraGrid )
				{
					if ( ultraGrid.HasSwapDropDown && ( (IValueList)ultraGrid.SwapDropDown ).IsDroppedDown )
					{
						ultraGrid.SwapDropDown.ProcessOnMouseWheel( e );
						handled = true;
						return;
					}

					if ( ultraGrid.HasFilterDropDown && ( (IValueList)ultraGrid.FilterDropDown ).IsDroppedDown )
					{
						ultraGrid.FilterDropDown.ProcessOnMouseWheel( e );
						handled = true;
						return;
					}
				}

				if ( null != elementAtPoint )
				{
					CardAreaUIElement cardArea = elementAtPoint.GetAncestor( typeof( CardAreaUIElement ) ) as CardAreaUIElement;
					if ( null != cardArea && cardArea.Rect.Contains( point ) && cardArea.OnMouseWheel( e ) )
					{
						handled = true;
						return;
					}
				}

				RowScrollRegion scrollRegion = null;
				if ( null != elementAtPoint )
					scrollRegion = elementAtPoint.GetContext( typeof( RowScrollRegion ) ) as RowScrollRegion;

				if ( null == scrollRegion )
					scrollRegion = this.ActiveRowScrollRegion;

				if ( null == scrollRegion )
					return;

				// Scrolls only when the scrollbar is visible and enabled and the display control,
				// if there is one, is visible.
				if ( scrollRegion.ScrollBarInfo.Visible && scrollRegion.ScrollBarInfo.EnabledResolved
					&& ( null == scrollRegion.Layout.Grid.ControlForGridDisplay || scrollRegion.Layout.Grid.ControlForGridDisplay.Visible ) )
				{
					// Lines = max(1, system lines) × notches, where notches = max(1, |Delta| /
					// MouseWheelScrollDelta). With 3 lines and a delta of -240 against 120, that
					// is 6 lines down. A delta of 60 still scrolls 3 lines up. A non-positive
					// system setting counts as 1 line.
					int linesToScroll = Math.Max( 1, SystemInformation.MouseWheelScrollLines );
					bool origDontUpdateInOnScroll = scrollRegion.dontUpdateInOnScroll;

					// Multi-line scrolling suppresses updates inside OnScroll; the old value is
					// restored in finally.
					if ( linesToScroll > 1 )
						scrollRegion.dontUpdateInOnScroll = true;

					try
					{
						int notches = Math.Max( 1, Math.Abs( e.Delta ) / SystemInformation.MouseWheelScrollDelta );
						linesToScroll *= notches;

						if ( e.Delta < 0 )
							scrollRegion.ScrollLines( linesToScroll );
						else
							scrollRegion.ScrollLines( -linesToScroll );

						handled = true;
					}
					finally
					{
						scrollRegion.dontUpdateInOnScroll = origDontUpdateInOnScroll;
					}
				}

				UltraDropDownBase dropDownControl = this as UltraDropDownBase;
				if ( null != dropDownControl )
				{
					// An open drop-down consumes the wheel even if nothing scrolled.
					if ( dropDownControl.IsDroppedDown )
					{
						handled = true;
						return;
					}

					UltraCombo combo = dropDownControl as UltraCombo;
					// A DropDownList combo moves its selection by one item, in a direction taken
					// from the sign of the delta; a zero delta does nothing.
					if ( null != combo && UltraComboStyle.DropDownList == combo.DropDownStyle && 0 != e.Delta )
					{
						( (IValueList)combo ).MoveNextItemPreviousItem( e.Delta > 0 );
						handled = true;
					}
				}
			}
			finally
			{
				if ( null != handledArgs )
					handledArgs.Handled = handled;
			}
		}

		/// <summary>
		/// Called when the mouse wheel is rotated.
		/// </summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );

			this.OnMouseWheelInternal( e );
		}

		/// <summary>
		/// Called when the text changes.
		/// </summary>
		protected override void OnTextChanged( EventArgs e )
		{
			// The caption depends on Text, so its cached height is cleared before the base raises
			// TextChanged.
			this.DisplayLayout.DirtyGridElement( );
			this.DisplayLayout.ClearCachedCaptionHeight( );

			base.OnTextChanged( e );
		}

		/// <summary>
		/// Returns true if the point is over an element that reacts to the mouse at design time.
		/// </summary>
		protected internal override bool IsPointDesignTimeActive( Point pt )
		{
			UIElement element = this.DisplayLayout.UIElementInternal.ElementFromPoint( pt );

			if ( null != element )
			{
				if ( null != element.GetAncestor( typeof( BandHeadersUIElement ) )
					|| null != element.GetAncestor( typeof( HeaderUIElement ) )
					|| element is ColSplitBoxUIElement
					|| element is ColSplitterBarUIElement
					|| element is ExpansionIndicatorUIElement
					|| null != element.GetAncestor( typeof( GroupByButtonUIElement ) )
					|| element is GroupByRowExpansionIndicatorUIElement
					|| element is RowSplitBoxUIElement
					|| element is RowSplitterBarUIElement
					|| element is SplitterIntersectionUIElement
					|| element is SwapButtonUIElement )
					return true;
			}

			return base.IsPointDesignTimeActive( pt );
		}

		internal IDesignerHost DesignerHost
		{
			get
			{
				return this.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			}
		}

		/// <summary>
		/// Returns true for all characters unless the Alt key is pressed.
		/// </summary>
		protected override bool IsInputChar( char charCode )
		{
			// Characters typed with Alt are not treated as input, which leaves them to mnemonic
			// and menu processing.
			if ( Keys.Alt == ( Control.ModifierKeys & Keys.Alt ) )
				return false;

			return true;
		}

		/// <summary>
		/// Called when the Enabled property changes.
		/// </summary>
		protected override void OnEnabledChanged( EventArgs e )
		{
			base.OnEnabledChanged( e );

			if ( null != this.DisplayLayout )
			{
				this.DisplayLayout.BumpCellChildElementsCacheVersion( );
				this.DisplayLayout.DirtyGridElement( );
			}
		}

		#endregion // Keyboard and Mouse

		#region OnBeginInit / OnEndInit

		/// <summary>
		/// Called at the beginning of initialization.
		/// </summary>
		protected virtual void OnBeginInit( )
		{
		}

		/// <summary>
		/// Called at the end of initialization.
		/// </summary>
		protected virtual void OnEndInit( )
		{
		}

		#endregion // OnBeginInit / OnEndInit

		#region IGridDesignInfo Interface implementation

		GridBagLayoutManager IGridDesignInfo.GetCellAreaGridBagLayoutManager( UltraGridBand band )
		{
			return band.RowLayoutManager as GridBagLayoutManager;
		}

		GridBagLayoutManager IGridDesignInfo.GetHeaderAreaGridBagLayoutManager( UltraGridBand band )
		{
			return band.HeaderLayoutManager as GridBagLayoutManager;
		}

		GridBagLayoutManager IGridDesignInfo.GetSummaryAreaGridBagLayoutManager( UltraGridBand band )
		{
			return band.SummaryLayoutManager as GridBagLayoutManager;
		}

		void IGridDesignInfo.EnsureColScrollRegionMetricsInitialized( )
		{
			if ( null != this.DisplayLayout && ! this.DisplayLayout.Disposed && this.DisplayLayout.ColScrollRegionsAllocated )
				this.DisplayLayout.ColScrollRegions.InitializeMetrics( );
		}

		/// <summary>
		/// The fields are set directly, with no hooks and no rebinding, for the extraction. They
		/// end up null afterwards, whatever they held before.
		/// </summary>
		void IGridDesignInfo.ExtractDataStructure( object dataSource, string dataMember )
		{
			this.dataSource = dataSource;
			this.dataMember = dataMember;

			try
			{
				this.DisplayLayout.ExtractDataStructure( dataSource, dataMember );
			}
			finally
			{
				this.dataSource = null;
				this.dataMember = null;
			}
		}

		bool IGridDesignInfo.DesignMode
		{
			get
			{
				return this.forceDesignMode;
			}
			set
			{
				this.forceDesignMode = value;
			}
		}

		GridBagLayoutManager IGridDesignInfo.GetCellAreaGridBagLayoutManager( UltraGridRow row )
		{
			return row.LayoutManager as GridBagLayoutManager;
		}

		EmbeddableEditorOwnerBase IGridDesignInfo.GetEditorOwner( UltraGridRow row, UltraGridColumn column )
		{
			return row.GetEditorOwnerInfo( column );
		}

		EmbeddableEditorOwnerBase IGridDesignInfo.GetEditorOwner( HeaderBase header )
		{
			return this.layout.HeaderEditorOwner;
		}

		int IGridDesignInfo.GetSummaryHeight( ILayoutItem summaryLayoutItem, int level )
		{
			SummaryLayoutItem sli = summaryLayoutItem as SummaryLayoutItem;

			if ( null == sli )
				throw new ArgumentException( "summaryLayoutItem must be a SummaryLayoutItem" );

			// level indexes SummaryHeights directly; an out-of-range level throws from the
			// indexer.
			return sli.SummaryHeights[ level ];
		}

		/// <summary>
		/// A group gives its own manager, a band its grouped manager, and anything else null.
		/// </summary>
		GridBagLayoutManager IGridDesignInfo.GetCellAreaHierarchicalGridBagLayoutManager( ILayoutGroup group )
		{
			UltraGridGroup ultraGroup = group as UltraGridGroup;
			if ( null != ultraGroup )
				return ultraGroup.RowLayoutManager as GridBagLayoutManager;

			UltraGridBand ultraBand = group as UltraGridBand;
			if ( null != ultraBand )
				return ultraBand.groupedGridBagRowLayoutManager as GridBagLayoutManager;

			return null;
		}

		GridBagLayoutManager IGridDesignInfo.GetHeaderAreaHierarchicalGridBagLayoutManager( ILayoutGroup group )
		{
			UltraGridGroup ultraGroup = group as UltraGridGroup;
			if ( null != ultraGroup )
				return ultraGroup.HeaderLayoutManager as GridBagLayoutManager;

			UltraGridBand ultraBand = group as UltraGridBand;
			if ( null != ultraBand )
				return ultraBand.groupedGridBagHeaderLayoutManager as GridBagLayoutManager;

			return null;
		}

		GridBagLayoutManager IGridDesignInfo.GetSummaryAreaHierarchicalGridBagLayoutManager( ILayoutGroup group )
		{
			UltraGridGroup ultraGroup = group as UltraGridGroup;
			if ( null != ultraGroup )
				return ultraGroup.SummaryLayoutManager as GridBagLayoutManager;

			UltraGridBand ultraBand = group as UltraGridBand;
			if ( null != ultraBand )
				return ultraBand.groupedGridBagSummaryLayoutManager as GridBagLayoutManager;

			return null;
		}

		GridBagLayoutManager IGridDesignInfo.GetSummaryRowLayoutManager( UltraGridSummaryRow summaryRow )
		{
			return summaryRow.Band.GetSummaryLayoutManager( summaryRow.SummaryDisplayAreaContext ) as GridBagLayoutManager;
		}

		GridBagLayoutDragStrategy IGridDesignInfo.GridBagLayoutDragStrategy
		{
			get
			{
				return this.gridBagLayoutDragStrategy;
			}
			set
			{
				this.gridBagLayoutDragStrategy = value;
			}
		}

		#endregion // IGridDesignInfo Interface implementation

		#region ICodeDomSerializable implementation

		internal bool IsSerializing
		{
			get
			{
				return this.isSerializing;
			}
		}

		void ICodeDomSerializable.BeforeSerialize( CodeDomSerializationInfo serializationInfo )
		{
			this.isSerializing = true;
		}

		void ICodeDomSerializable.AfterSerialize( CodeDomSerializationInfo serializationInfo )
		{
			this.isSerializing = false;
		}

		void ICodeDomSerializable.AfterDeserialize( IDesignerSerializationManager manager )
		{
		}

		#endregion // ICodeDomSerializable implementation

		#region RowSynchronizationSuspended/SummaryUpdatesSuspended

		#region SuspendRowSynchronization, ResumeRowSynchronization, RowSynchronizationSuspended

		/// <summary>
		/// Suspends row synchronization in response to VirtualBindListChanged notifications.
		/// </summary>
		/// <remarks>
		/// To restore row synchornization, call <see cref="UltraGridBase.ResumeRowSynchronization"/> method.
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void SuspendRowSynchronization( )
		{
			this.rowSynchronizationSuspended = true;
		}

		/// <summary>
		/// Restores row synchronization which would get suspeneded if <see cref="UltraGridBase.SuspendRowSynchronization"/> was called.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResumeRowSynchronization( )
		{
			this.rowSynchronizationSuspended = false;
		}

		/// <summary>
		/// Indicates whether row synchornization will take place in response to VirtualBindListChanged notifications.
		/// </summary>
		/// <remarks>
		/// By default row synchornization will take place in response to VirtualBindListChanged notifications. To temporarily 
		/// suspend row synchronization, call <see cref="UltraGridBase.SuspendRowSynchronization"/> method. To resume 
		/// row synchronization, call <see cref="UltraGridBase.ResumeRowSynchronization"/> method.
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool RowSynchronizationSuspended
		{
			get
			{
				return this.rowSynchronizationSuspended;
			}
		}
		
		#endregion // SuspendRowSynchronization, ResumeRowSynchronization, RowSynchronizationSuspended

		#region SuspendSummaryUpdates, ResumeSummaryUpdates, SummaryUpdatesSuspended

		/// <summary>
		/// Suspends the updates to the summaries as the virtual rows' values are fetched.
		/// </summary>
		/// <remarks>
		/// To resume summary updates, call <see cref="UltraGridBase.ResumeSummaryUpdates"/> method.
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void SuspendSummaryUpdates( )
		{
			this.summaryUpdatesSuspended = true;
		}

		/// <summary>
		/// Recalculates the summaries and resumes summary updates.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResumeSummaryUpdates( bool recalculateSummaries )
		{
			// Does nothing unless summary updates are suspended, even when recalculateSummaries is
			// true.
			if ( this.summaryUpdatesSuspended )
			{
				this.summaryUpdatesSuspended = false;
				if ( recalculateSummaries && null != this.DisplayLayout )
				{
					this.DisplayLayout.BumpSummariesVersion( );
					this.DisplayLayout.DirtyGridElement( );
				}
			}
		}

		/// <summary>
		/// Indicates whether summaries will be recalculated as the values of the virtual rows are fetched. Returns true if
		/// summary updates are suspended otherwise returns false.
		/// </summary>
		/// <remarks>
		/// <p class="body">To temporarily suspend summary recalculations call <see cref="UltraGridBase.SuspendSummaryUpdates"/> method.
		/// To resume summary updates call <see cref="UltraGridBase.ResumeSummaryUpdates"/> method.</p>
		/// </remarks>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool SummaryUpdatesSuspended
		{
			get
			{
				return this.summaryUpdatesSuspended;
			}
		}

		#endregion // SuspendSummaryUpdates, ResumeSummaryUpdates, SummaryUpdatesSuspended
		
		#endregion // RowSynchronizationSuspended/SummaryUpdatesSuspended

		#region OnFilterRow

		/// <summary>
		/// Occurs when the grid needs to determine whether a row should be filtered out.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_FilterRow")]
		public event FilterRowEventHandler FilterRow
		{
			add
			{
				this.EventsOptimized.AddHandler(EVENT_FILTERROW, value);
			}
			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_FILTERROW, value);
			}
		}

		/// <summary>
		/// Called when FilterRow event is about to be fired.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnFilterRow( FilterRowEventArgs e ) 
		{			
			FilterRowEventHandler eventDelegate = (FilterRowEventHandler)this.EventsOptimized[ EVENT_FILTERROW ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		#endregion // OnFilterRow

		#region DesignerChangeNotificationsDisabled

		// Used to disable/enable the notifications going to the serializer.
		// 
		internal new bool DesignerChangeNotificationsDisabled
		{
			get
			{
				return base.DesignerChangeNotificationsDisabled;
			}
			set
			{
				base.DesignerChangeNotificationsDisabled = value;
			}
		}

		#endregion // DesignerChangeNotificationsDisabled

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return this.CreateAccessibilityInstance(this);
		}

		/// <summary>
		/// Creates the accessible object for the specified object.
		/// </summary>
		protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject)
		{
			// Returns null for an object of any other type. Header objects arrive already wrapped
			// as accessible objects.
			AccessibleObject accessibleObject = null;

			if ( relatedObject is UltraGridCell ) 
			{
				accessibleObject = new UltraGridCell.CellAccessibleObject( relatedObject as UltraGridCell).AccessibleObject;				
			}
			else if ( relatedObject is UltraGridRow ) 
			{
				accessibleObject = new UltraGridRow.RowAccessibleObject( relatedObject as UltraGridRow).AccessibleObject;				
			}
			else if ( relatedObject is RowColRegionIntersectionUIElement ) 
			{
				accessibleObject = new RowColRegionIntersectionUIElement.RowColRegionAccessibleObject( relatedObject as RowColRegionIntersectionUIElement ).AccessibleObject;				
			}
			else if ( relatedObject is ColumnHeader.ColumnHeaderAccessibleObject ) 
			{
				accessibleObject = ((ColumnHeader.ColumnHeaderAccessibleObject)relatedObject).AccessibleObject;				
			}
			else if ( relatedObject is GroupHeader.GroupHeaderAccessibleObject )
			{
				accessibleObject = ( (GroupHeader.GroupHeaderAccessibleObject)relatedObject ).AccessibleObject;
			}
			else if ( relatedObject is BandHeader.BandHeaderAccessibleObject )
			{
				accessibleObject = ( (BandHeader.BandHeaderAccessibleObject)relatedObject ).AccessibleObject;
			}
			else if ( relatedObject is HeadersCollection.HeadersAccessibleObject )
			{
				accessibleObject = ( (HeadersCollection.HeadersAccessibleObject)relatedObject ).AccessibleObject;
			}
			else if ( relatedObject == this )
			{
				accessibleObject = new UltraGridBaseAccessibleObject( this );
			}
			else if ( relatedObject is CaptionAreaUIElement ) 
			{
				accessibleObject = ( new CaptionAreaUIElement.CaptionAreaAccessibleObject( relatedObject as CaptionAreaUIElement ) ).AccessibleObject;				
			}
			else if (relatedObject is DataAreaUIElement)
			{
				accessibleObject = (new DataAreaUIElement.DataAreaAccessibleObject(relatedObject as DataAreaUIElement)).AccessibleObject;
			}
			else if ( relatedObject is AddNewRowButtonUIElement ) 
			{
				accessibleObject = new AddNewRowButtonUIElement.AddNewButtonAccessibleObject( relatedObject as AddNewRowButtonUIElement).AccessibleObject;				
			}
			else if ( relatedObject is AddNewBoxUIElement ) 
			{
				accessibleObject = new UIElementAccessibleObject( relatedObject as UIElement,
					AccessibleRole.Grouping, Shared.SR.GetString("AccessibleName_AddNewBoxArea") ).AccessibleObject;
			}
			else if ( relatedObject is GroupByButtonUIElement ) 
			{
				accessibleObject = new GroupByButtonUIElement.GroupByButtonAccessibleObject( relatedObject as GroupByButtonUIElement).AccessibleObject;				
			}
			else if ( relatedObject is GroupByBoxUIElement ) 
			{
				accessibleObject = new UIElementAccessibleObject( relatedObject as GroupByBoxUIElement,
					AccessibleRole.Grouping, Shared.SR.GetString( "AccessibleName_GroupByBox" ) ).AccessibleObject;
			}
			else if ( relatedObject is GroupByBandLabelUIElement ) 
			{
				accessibleObject = new GroupByBandLabelUIElement.GroupByBandlLabelAccessibleObject( relatedObject as GroupByBandLabelUIElement).AccessibleObject;				
			}
			else if ( relatedObject is GroupByBoxPromptUIElement ) 
			{
				accessibleObject = new GroupByBoxPromptUIElement.GroupByPromptAccessibleObject( relatedObject as GroupByBoxPromptUIElement).AccessibleObject;				
			}
			else if ( relatedObject is RowsCollection )
			{
				accessibleObject = new RowsCollectionAccessibleObject( relatedObject as RowsCollection ).AccessibleObject;
			}

			return accessibleObject;
		}		
		#endregion //CreateAccessibilityInstance

		#region AccessibilityNotifyClientsInternal
		
		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			// Can't notify after the control has been disposed or before its handle is created.
			//
			if ( this.IsDisposed || this.Disposing || ! this.IsHandleCreated )
				return;

			this.AccessibilityNotifyClients( accEvent, childID );
		}

		#endregion // AccessibilityNotifyClientsInternal

		#region ISupportPresets Stuff
        
		/// <summary>
		/// DisplayLayout is always included. Appearance adds seven names and Behavior one, so both
		/// flags together give nine.
		/// </summary>
		string[] ISupportPresets.GetPresetProperties( PresetType presetType )
		{
			List<string> properties = new List<string>( );

			properties.Add( "DisplayLayout" );

			if ( PresetType.Appearance == ( PresetType.Appearance & presetType ) )
			{
				properties.Add( "BackColor" );
				properties.Add( "BackgroundImage" );
				properties.Add( "ForeColor" );
				properties.Add( "FlatMode" );
				properties.Add( "Font" );
				properties.Add( "SupportThemes" );
				properties.Add( "Text" );
			}
            
			if ( PresetType.Behavior == ( PresetType.Behavior & presetType ) )
			{
				properties.Add( "UpdateMode" );
			}
            
			return properties.ToArray();
		}

		string ISupportPresets.GetPresetTargetTypeName()
		{
			return "UltraGridBase";
		}

		#endregion // ISupportPresets Stuff

		#region Calc Manager

		/// <summary>
		/// Handles dirty notifications from the calc manager, but only for references that belong
		/// to this grid.
		/// </summary>
		internal void OnCalcReferenceDirtied( object sender, UltraCalcReferenceEventArgs e )
		{
			IUltraCalcReference reference = RefUtils.GetUnderlyingReference( e.Reference );
			UltraGridRefBase gridReference = reference as UltraGridRefBase;

			if ( null == gridReference || gridReference.Grid != this )
				return;

			FormulaRefBase formulaReference = reference as FormulaRefBase;
			// Bumping both counters makes the formula's value and visibility count as stale on the
			// next read.
			if ( null != formulaReference )
			{
				formulaReference.valueDirtyCounter++;
				formulaReference.visibleCounter++;
				formulaReference.InvalidateUIElement( );
				return;
			}

			FormulaTargetRefBase targetReference = reference as FormulaTargetRefBase;
			if ( null != targetReference )
			{
				formulaReference = targetReference.ContainingFormulaRef;
				if ( null != formulaReference )
				{
					// Setting the verified counters one below the formula's counters makes the
					// target look outdated. With valueDirtyCounter 7 the target records 6, so the
					// next comparison fails and the value is verified again.
					targetReference.verifiedValueDirtyCounter = formulaReference.valueDirtyCounter - 1;
					targetReference.verifiedRecalcVisibleVersion = formulaReference.visibleCounter - 1;
				}

				targetReference.InvalidateUIElement( );
				return;
			}

			// Not exclusive with the summary check below; both checks run for every reference.
			NestedColumnReference nestedColumnReference = reference as NestedColumnReference;
			if ( null != nestedColumnReference )
			{
				nestedColumnReference.Column.CalcReference.visibleCounter++;

				// The column's value counter changes only for the root rows collection (no parent
				// row). Nested collections change visibility only.
				if ( null == nestedColumnReference.Rows.ParentRow )
					nestedColumnReference.Column.CalcReference.valueDirtyCounter++;

				nestedColumnReference.InvalidateUIElement( );
			}

			NestedSummarySettingsReference nestedSummaryReference = reference as NestedSummarySettingsReference;
			if ( null != nestedSummaryReference )
			{
				nestedSummaryReference.SummaryReference.visibleCounter++;
				nestedSummaryReference.InvalidateUIElement( );
			}
		}

		/// <summary>
		/// Skips when notifications are suspended or the manager hasn't changed since the last
		/// registration. Both being null counts as unchanged.
		/// </summary>
		internal void RegisterWithCalcManager( )
		{
			if ( null == this.DisplayLayout || this.DisplayLayout.CalcManagerNotificationsSuspended )
				return;

			if ( this.lastCalcManagerGridRegisteredTo == this.calcManager )
				return;

			this.UnRegisterFromCalcManager( );

			// A manager requires a non-empty Name; without one, registration throws
			// InvalidOperationException.
			if ( null != this.calcManager )
			{
				string name = this.Name;
				if ( null == name || 0 == name.Length )
					throw new InvalidOperationException( "CalcManager requires that a unique name be given to every control participating with the calc manager." );
			}

			try
			{
				if ( null != this.calcManager )
				{
					this.calcManager.CalcEngineDirtyValue += new UltraCalcReferenceEventHandler( this.OnCalcReferenceDirtied );
					this.calcManager.AddParticipant( this );

					IUltraCalcReference rootReference = ( (IUltraCalcParticipant)this ).RootReference;
					if ( null != rootReference )
						this.calcManager.AddReference( rootReference );
				}

				if ( null != this.DisplayLayout && ! this.DisplayLayout.Disposed )
					this.DisplayLayout.RehookWithCalcManager( this.lastCalcManagerGridRegisteredTo );
			}
			finally
			{
				// Recorded in finally, even after a failed registration, so the same manager isn't
				// registered again on the next call.
				this.lastCalcManagerGridRegisteredTo = this.calcManager;
			}
		}

		/// <summary>
		/// Must run before the calcManager field changes. The event handler is removed from the
		/// current manager, while the reference and participant are removed from the registered
		/// one; the two are the same only before reassignment.
		/// </summary>
		internal void UnRegisterFromCalcManager( )
		{
			if ( null != this.lastCalcManagerGridRegisteredTo )
			{
				IUltraCalcReference rootReference = ( (IUltraCalcParticipant)this ).RootReference;

				try
				{
					this.calcManager.CalcEngineDirtyValue -= new UltraCalcReferenceEventHandler( this.OnCalcReferenceDirtied );

					if ( null != rootReference )
						this.lastCalcManagerGridRegisteredTo.RemoveReference( rootReference );

					this.lastCalcManagerGridRegisteredTo.RemoveParticipant( this );
				}
				finally
				{
					this.lastCalcManagerGridRegisteredTo = null;
				}
			}
		}

		/// <summary>
		/// Specifies the calc manager the control participates with.
		/// </summary>
		[DefaultValue( null )]
		[Browsable( false )]
		public IUltraCalcManager CalcManager
		{
			get
			{
				return this.calcManager;
			}
			set
			{
				if ( this.calcManager != value )
				{
					this.UnRegisterFromCalcManager( );
					this.calcManager = value;

					// During initialization, registration waits for VerifyDataSourceAttached.
					if ( ! this.Initializing )
						this.RegisterWithCalcManager( );
				}
			}
		}

		IUltraCalcReference IUltraCalcParticipant.RootReference
		{
			get
			{
				if ( null == this.DisplayLayout )
					return null;

				return this.DisplayLayout.CalcReference;
			}
		}

		ReferenceNode IUltraCalcParticipant.GetDesignerReferences( IFormulaProvider formulaProvider )
		{
			ReferenceNode node = null != this.DisplayLayout ? this.DisplayLayout.GetDesignerReferences( ) : null;

			// The layout's nodes are nested under a node for the layout's own calc reference.
			if ( null != node && null != this.DisplayLayout.CalcReference )
				node = new ReferenceNode( this.DisplayLayout.CalcReference, new ReferenceNode[] { node }, false );

			return node;
		}

		bool IUltraCalcParticipant.SuppressCalcSettings
		{
			get
			{
				// Calc settings are suppressed for every grid type except UltraCombo.
				return ! ( this is UltraCombo );
			}
		}

		void IUltraCalcParticipant.RecreateReference( )
		{
			if ( null != this.DisplayLayout && ! this.DisplayLayout.Disposed && ! this.Disposing && ! this.IsDisposed )
				this.DisplayLayout.RecreateCalcReference( );
		}

		#endregion // Calc Manager

		#region EndUpdate / Refresh

		/// <summary>
		/// Resumes painting of the control.
		/// </summary>
		public override void EndUpdate( bool invalidate )
		{
			// Cell child caches are invalidated only when a repaint was requested.
			if ( invalidate && null != this.DisplayLayout )
				this.DisplayLayout.BumpCellChildElementsCacheVersion( );

			base.EndUpdate( invalidate );
		}

		/// <summary>
		/// Forces the control to redraw.
		/// </summary>
		public override void Refresh( )
		{
			// Skipped until the main element exists.
			if ( null != this.DisplayLayout && ! this.DisplayLayout.Disposed && this.DisplayLayout.HasUIElement )
			{
				this.DisplayLayout.BumpCellChildElementsCacheVersion( );
				this.DisplayLayout.DirtyGridElement( false, false );
			}

			base.Refresh( );
		}

		#endregion // EndUpdate / Refresh

		#region Events

		internal virtual bool FireCommonEvent( CommonEventIds id, EventArgs e )
		{
			return this.FireCommonEvent( id, e, false );
		}

		// Calls the On method of a common event; returns false for an id without one.
		//
		internal bool RaiseCommonEvent( CommonEventIds id, EventArgs e )
		{
			// Arguments are cast with as, so arguments of the wrong type reach the handler as
			// null. Ids without an On method return false.
			switch ( id )
			{
				case CommonEventIds.AfterSortChange:				this.OnAfterSortChange( e as BandEventArgs ); break;
				case CommonEventIds.BeforeSortChange:				this.OnBeforeSortChange( e as BeforeSortChangeEventArgs ); break;
				case CommonEventIds.FilterRow:						this.OnFilterRow( e as FilterRowEventArgs ); break;
				case CommonEventIds.BeforeColPosChanged:			this.OnBeforeColPosChanged( e as BeforeColPosChangedEventArgs ); break;
				case CommonEventIds.AfterColPosChanged:				this.OnAfterColPosChanged( e as AfterColPosChangedEventArgs ); break;
				case CommonEventIds.BeforeRowFilterDropDown:		this.OnBeforeRowFilterDropDown( e as BeforeRowFilterDropDownEventArgs ); break;
				case CommonEventIds.AfterRowFilterChanged:			this.OnAfterRowFilterChanged( e as AfterRowFilterChangedEventArgs ); break;
				case CommonEventIds.BeforeRowFilterChanged:			this.OnBeforeRowFilterChanged( e as BeforeRowFilterChangedEventArgs ); break;
				case CommonEventIds.BeforeCustomRowFilterDialog:	this.OnBeforeCustomRowFilterDialog( e as BeforeCustomRowFilterDialogEventArgs ); break;
				case CommonEventIds.BeforeRowFilterDropDownPopulate:this.OnBeforeRowFilterDropDownPopulate( e as BeforeRowFilterDropDownPopulateEventArgs ); break;
				case CommonEventIds.FilterCellValueChanged:			this.OnFilterCellValueChanged( e as FilterCellValueChangedEventArgs ); break;
				case CommonEventIds.InitializeRowsCollection:		this.OnInitializeRowsCollection( e as InitializeRowsCollectionEventArgs ); break;
				case CommonEventIds.BeforeColumnChooserDisplayed:	this.OnBeforeColumnChooserDisplayed( e as BeforeColumnChooserDisplayedEventArgs ); break;
				case CommonEventIds.BeforeBandHiddenChanged:		this.OnBeforeBandHiddenChanged( e as BeforeBandHiddenChangedEventArgs ); break;
				case CommonEventIds.AfterBandHiddenChanged:			this.OnAfterBandHiddenChanged( e as AfterBandHiddenChangedEventArgs ); break;
				case CommonEventIds.BeforeHeaderCheckStateChanged:	this.OnBeforeHeaderCheckBoxStateChanged( e as BeforeHeaderCheckStateChangedEventArgs ); break;
				case CommonEventIds.AfterHeaderCheckStateChanged:	this.OnAfterHeaderCheckBoxStateChanged( e as AfterHeaderCheckStateChangedEventArgs ); break;
				case CommonEventIds.AfterRowFilterDropDownPopulate:	this.OnAfterRowFilterDropDownPopulate( e as AfterRowFilterDropDownPopulateEventArgs ); break;
				case CommonEventIds.BeforeAutoSizeColumn:			this.OnBeforeAutoSizeColumn( e as BeforeAutoSizeColumnEventArgs ); break;
				case CommonEventIds.AfterAutoSizeColumn:			this.OnAfterAutoSizeColumn( e as AfterAutoSizeColumnEventArgs ); break;
				default:
					return false;
			}

			return true;
		}

		/// <summary>
		/// Occurs before the sort of a band changes.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_BeforeSortChange")]
		public event BeforeSortChangeEventHandler BeforeSortChange
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFORESORTCHANGE, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFORESORTCHANGE, value ); }
		}

		/// <summary>
		/// Occurs after the sort of a band changes.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_AfterSortChange")]
		public event BandEventHandler AfterSortChange
		{
			add { this.EventsOptimized.AddHandler( EVENT_AFTERSORTCHANGE, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_AFTERSORTCHANGE, value ); }
		}

		/// <summary>
		/// Occurs before a column's position changes.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_BeforeColPosChanged")]
		public event BeforeColPosChangedEventHandler BeforeColPosChanged
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFORECOLPOSCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFORECOLPOSCHANGED, value ); }
		}

		/// <summary>
		/// Occurs after a column's position changes.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_AfterColPosChanged")]
		public event AfterColPosChangedEventHandler AfterColPosChanged
		{
			add { this.EventsOptimized.AddHandler( EVENT_AFTERCOLPOSCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_AFTERCOLPOSCHANGED, value ); }
		}

		/// <summary>
		/// Occurs before a row filter changes.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_BeforeRowFilterChanged")]
		public event BeforeRowFilterChangedEventHandler BeforeRowFilterChanged
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFOREROWFILTERCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFOREROWFILTERCHANGED, value ); }
		}

		/// <summary>
		/// Occurs after a row filter changes.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_AfterRowFilterChanged")]
		public event AfterRowFilterChangedEventHandler AfterRowFilterChanged
		{
			add { this.EventsOptimized.AddHandler( EVENT_AFTERROWFILTERCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_AFTERROWFILTERCHANGED, value ); }
		}

		/// <summary>
		/// Occurs before the row filter dropdown is populated.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_BeforeRowFilterDropDownPopulate")]
		public event BeforeRowFilterDropDownPopulateEventHandler BeforeRowFilterDropDownPopulate
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFOREROWFILTERDROPDOWNPOPULATE, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFOREROWFILTERDROPDOWNPOPULATE, value ); }
		}

		/// <summary>
		/// Occurs before the row filter dropdown is dropped down.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_BeforeRowFilterDropDown")]
		public event BeforeRowFilterDropDownEventHandler BeforeRowFilterDropDown
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFOREROWFILTERDROPDOWN, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFOREROWFILTERDROPDOWN, value ); }
		}

		/// <summary>
		/// Occurs before the custom row filter dialog is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_BeforeCustomRowFilterDialog")]
		public event BeforeCustomRowFilterDialogEventHandler BeforeCustomRowFilterDialog
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFORECUSTOMROWFILTERDIALOG, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFORECUSTOMROWFILTERDIALOG, value ); }
		}

		/// <summary>
		/// Occurs when the value of a filter cell changes.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_FilterCellValueChanged")]
		public event FilterCellValueChangedEventHandler FilterCellValueChanged
		{
			add { this.EventsOptimized.AddHandler( EVENT_FILTERCELLVALUECHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_FILTERCELLVALUECHANGED, value ); }
		}

		/// <summary>
		/// Occurs when a rows collection is initialized.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_InitializeRowsCollection")]
		public event InitializeRowsCollectionEventHandler InitializeRowsCollection
		{
			add { this.EventsOptimized.AddHandler( EVENT_INITIALIZEROWSCOLLECTION, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_INITIALIZEROWSCOLLECTION, value ); }
		}

		/// <summary>
		/// Occurs before the column chooser dialog is displayed.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_BeforeColumnChooserDisplayed")]
		public event BeforeColumnChooserDisplayedEventHandler BeforeColumnChooserDisplayed
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFORECOLUMNCHOOSERDISPLAYED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFORECOLUMNCHOOSERDISPLAYED, value ); }
		}

		/// <summary>
		/// Occurs before a band is hidden or shown.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_BeforeBandHiddenChanged")]
		public event BeforeBandHiddenChangedEventHandler BeforeBandHiddenChanged
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFOREBANDHIDDENCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFOREBANDHIDDENCHANGED, value ); }
		}

		/// <summary>
		/// Occurs after a band is hidden or shown.
		/// </summary>
		[LocalizedDescription("LDR_UltraGrid_E_AfterBandHiddenChanged")]
		public event AfterBandHiddenChangedEventHandler AfterBandHiddenChanged
		{
			add { this.EventsOptimized.AddHandler( EVENT_AFTERBANDHIDDENCHANGED, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_AFTERBANDHIDDENCHANGED, value ); }
		}

		/// <summary>
		/// Called when BeforeSortChange event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeSortChange( BeforeSortChangeEventArgs e )
		{
			BeforeSortChangeEventHandler eventDelegate = (BeforeSortChangeEventHandler)this.EventsOptimized[ EVENT_BEFORESORTCHANGE ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when AfterSortChange event is about to be fired.
		/// </summary>
		protected virtual void OnAfterSortChange( BandEventArgs e )
		{
			BandEventHandler eventDelegate = (BandEventHandler)this.EventsOptimized[ EVENT_AFTERSORTCHANGE ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when AfterColPosChanged event is about to be fired.
		/// </summary>
		protected virtual void OnAfterColPosChanged( AfterColPosChangedEventArgs e )
		{
			AfterColPosChangedEventHandler eventDelegate = (AfterColPosChangedEventHandler)this.EventsOptimized[ EVENT_AFTERCOLPOSCHANGED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when BeforeColPosChanged event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeColPosChanged( BeforeColPosChangedEventArgs e )
		{
			BeforeColPosChangedEventHandler eventDelegate = (BeforeColPosChangedEventHandler)this.EventsOptimized[ EVENT_BEFORECOLPOSCHANGED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when BeforeRowFilterDropDown event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeRowFilterDropDown( BeforeRowFilterDropDownEventArgs e )
		{
			BeforeRowFilterDropDownEventHandler eventDelegate = (BeforeRowFilterDropDownEventHandler)this.EventsOptimized[ EVENT_BEFOREROWFILTERDROPDOWN ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when BeforeRowFilterDropDownPopulate event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeRowFilterDropDownPopulate( BeforeRowFilterDropDownPopulateEventArgs e )
		{
			BeforeRowFilterDropDownPopulateEventHandler eventDelegate = (BeforeRowFilterDropDownPopulateEventHandler)this.EventsOptimized[ EVENT_BEFOREROWFILTERDROPDOWNPOPULATE ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when BeforeCustomRowFilterDialog event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeCustomRowFilterDialog( BeforeCustomRowFilterDialogEventArgs e )
		{
			BeforeCustomRowFilterDialogEventHandler eventDelegate = (BeforeCustomRowFilterDialogEventHandler)this.EventsOptimized[ EVENT_BEFORECUSTOMROWFILTERDIALOG ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when AfterRowFilterChanged event is about to be fired.
		/// </summary>
		protected virtual void OnAfterRowFilterChanged( AfterRowFilterChangedEventArgs e )
		{
			AfterRowFilterChangedEventHandler eventDelegate = (AfterRowFilterChangedEventHandler)this.EventsOptimized[ EVENT_AFTERROWFILTERCHANGED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when BeforeRowFilterChanged event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeRowFilterChanged( BeforeRowFilterChangedEventArgs e )
		{
			BeforeRowFilterChangedEventHandler eventDelegate = (BeforeRowFilterChangedEventHandler)this.EventsOptimized[ EVENT_BEFOREROWFILTERCHANGED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when FilterCellValueChanged event is about to be fired.
		/// </summary>
		protected virtual void OnFilterCellValueChanged( FilterCellValueChangedEventArgs e )
		{
			FilterCellValueChangedEventHandler eventDelegate = (FilterCellValueChangedEventHandler)this.EventsOptimized[ EVENT_FILTERCELLVALUECHANGED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when InitializeRowsCollection event is about to be fired.
		/// </summary>
		protected virtual void OnInitializeRowsCollection( InitializeRowsCollectionEventArgs e )
		{
			InitializeRowsCollectionEventHandler eventDelegate = (InitializeRowsCollectionEventHandler)this.EventsOptimized[ EVENT_INITIALIZEROWSCOLLECTION ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when BeforeColumnChooserDisplayed event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeColumnChooserDisplayed( BeforeColumnChooserDisplayedEventArgs e )
		{
			BeforeColumnChooserDisplayedEventHandler eventDelegate = (BeforeColumnChooserDisplayedEventHandler)this.EventsOptimized[ EVENT_BEFORECOLUMNCHOOSERDISPLAYED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when BeforeBandHiddenChanged event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeBandHiddenChanged( BeforeBandHiddenChangedEventArgs e )
		{
			BeforeBandHiddenChangedEventHandler eventDelegate = (BeforeBandHiddenChangedEventHandler)this.EventsOptimized[ EVENT_BEFOREBANDHIDDENCHANGED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when AfterBandHiddenChanged event is about to be fired.
		/// </summary>
		protected virtual void OnAfterBandHiddenChanged( AfterBandHiddenChangedEventArgs e )
		{
			AfterBandHiddenChangedEventHandler eventDelegate = (AfterBandHiddenChangedEventHandler)this.EventsOptimized[ EVENT_AFTERBANDHIDDENCHANGED ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		#endregion // Events

		#region Check Box Support

		#region BeforeHeaderCheckStateChanged

		/// <summary>
		/// Event fired before the state of the check box in column header changes allowing the user to prevent the change.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_E_BeforeHeaderCheckStateChanged")]
		public event BeforeHeaderCheckStateChangedEventHandler BeforeHeaderCheckStateChanged
		{
			add
			{
				this.EventsOptimized.AddHandler( UltraGridBase.EVENT_BEFOREHEADERCHECKSTATECHANGED, value );
			}
			remove
			{
				this.EventsOptimized.RemoveHandler( UltraGridBase.EVENT_BEFOREHEADERCHECKSTATECHANGED, value );
			}
		}

		/// <summary>
		/// Called when BeforeHeaderCheckStateChanged event is about to be fired.
		/// </summary>
		/// <param name="e">A BeforeHeaderCheckStateChangedEventArgs that contains the event data.</param>
		protected virtual void OnBeforeHeaderCheckBoxStateChanged( BeforeHeaderCheckStateChangedEventArgs e )
		{			
			BeforeHeaderCheckStateChangedEventHandler eventDelegate = 
				(BeforeHeaderCheckStateChangedEventHandler)this.EventsOptimized[ UltraGridBase.EVENT_BEFOREHEADERCHECKSTATECHANGED ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		#endregion // BeforeHeaderCheckStateChanged

		#region AfterHeaderCheckStateChanged

		/// <summary>
		/// Event fired after the state of the check box in column header changes.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_E_AfterHeaderCheckStateChanged")]
		public event AfterHeaderCheckStateChangedEventHandler AfterHeaderCheckStateChanged
		{
			add
			{
				this.EventsOptimized.AddHandler( UltraGridBase.EVENT_AFTERHEADERCHECKSTATECHANGED, value );
			}
			remove
			{
				this.EventsOptimized.RemoveHandler( UltraGridBase.EVENT_AFTERHEADERCHECKSTATECHANGED, value );
			}
		}

		/// <summary>
		/// Called when AfterHeaderCheckStateChanged event is about to be fired.
		/// </summary>
		/// <param name="e">A AfterHeaderCheckStateChangedEventArgs that contains the event data.</param>
		protected virtual void OnAfterHeaderCheckBoxStateChanged( AfterHeaderCheckStateChangedEventArgs e )
		{			
			AfterHeaderCheckStateChangedEventHandler eventDelegate = 
				(AfterHeaderCheckStateChangedEventHandler)this.EventsOptimized[ UltraGridBase.EVENT_AFTERHEADERCHECKSTATECHANGED ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		#endregion // AfterHeaderCheckStateChanged 
		#endregion // Check Box Support

		#region Header Filter UI

		#region FilterDropDown

		internal Infragistics.Win.ValueList FilterDropDown
		{
			get
			{
				// Created on first access; HasFilterDropDown checks without creating one.
				if ( null == this.filterDropDown )
					this.filterDropDown = new Infragistics.Win.ValueList( );

				return this.filterDropDown;
			}
		}

		internal bool HasFilterDropDown 
		{
			get 
			{
				return null != this.filterDropDown;
			}
		}
		#endregion // FilterDropDown

		#region Event Stuff

		/// <summary>
		/// Occurs after the grid populates the row filter dropdown with values for the user to choose from.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event can be used to remove values from the list or to add values that were not present in the rows.</p>
		/// </remarks>
		[LocalizedDescription("LDR_UltraGrid_E_AfterRowFilterDropDownPopulate")]
		public event AfterRowFilterDropDownPopulateEventHandler AfterRowFilterDropDownPopulate
		{
			add
			{
				this.EventsOptimized.AddHandler( UltraGridBase.EVENT_AFTERROWFILTERDROPDOWNPOPULATE, value );
			}
			remove
			{
				this.EventsOptimized.RemoveHandler( UltraGridBase.EVENT_AFTERROWFILTERDROPDOWNPOPULATE, value );
			}
		}

		/// <summary>
		/// Called when AfterRowFilterDropDownPopulate event is about to be fired.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnAfterRowFilterDropDownPopulate( AfterRowFilterDropDownPopulateEventArgs e )
		{			
			AfterRowFilterDropDownPopulateEventHandler eventDelegate = 
				(AfterRowFilterDropDownPopulateEventHandler)this.EventsOptimized[ UltraGridBase.EVENT_AFTERROWFILTERDROPDOWNPOPULATE ];

			if ( null != eventDelegate )
				eventDelegate( this, e );
		}
		#endregion // Event stuff

		#endregion // Header Filter UI

		#region UpdateData

		/// <summary>
		/// Commits the pending modifications of the rows to the data source.
		/// </summary>
		public void UpdateData()
		{
			if ( null == this.DisplayLayout )
				return;

			BandsCollection layoutSortedBands = this.DisplayLayout.SortedBands;
			if ( null == layoutSortedBands )
				return;

			// Walks every row and commits its pending changes; does nothing without a layout or
			// sorted bands.
			this.Rows.InternalTraverseRowsHelper( new CommitRowCallback( ), true, true );
		}

		#endregion // UpdateData

		#region Presets

		/// <summary>
		/// Attempts to apply the <see cref="UltraGridBase.DisplayLayout"/> from an XML file.
		/// </summary>
		/// <param name="fileName">The full path for the file from which to apply the layout.</param>
		/// <param name="clearAllSettings">True to clear out existing settings before applying the settings from the file</param>
		public void ApplyPresetFromXml(string fileName, bool clearAllSettings)
		{
			PresetSerializer.FromXml(fileName).Apply(this, clearAllSettings);
		}

		/// <summary>
		/// Attempts to apply the <see cref="UltraGridBase.DisplayLayout"/> from an XML file and clears any exsiting layout settings before doing so.
		/// </summary>
		/// <param name="fileName">The full path for the file from which to apply the layout.</param>
		public void ApplyPresetFromXml(string fileName)
		{
			this.ApplyPresetFromXml(fileName, true);
		}

		/// <summary>
		/// Attempts to apply the <see cref="UltraGridBase.DisplayLayout"/> from a binary (.DAT) file.
		/// </summary>
		/// <param name="fileName">The full path for the file from which to apply the layout.</param>
		/// <param name="clearAllSettings">True to clear out existing settings before applying the settings from the file</param>
		public void ApplyPresetFromBinary(string fileName, bool clearAllSettings)
		{
			PresetSerializer.FromBinary( fileName ).Apply( this, clearAllSettings );
		}

		/// <summary>
		/// Attempts to apply the <see cref="UltraGridBase.DisplayLayout"/> from a binary (.DAT) file and clears any exsiting layout settings before doing so.
		/// </summary>
		/// <param name="fileName">The full path for the file from which to apply the layout.</param>
		public void ApplyPresetFromBinary(string fileName)
		{
			this.ApplyPresetFromBinary( fileName, true );
		}

		#endregion // Presets

		#region Column Chooser

		#region ShowColumnChooser

		/// <summary>
		/// Shows the column chooser dialog which contains columns that are currently hidden.
		/// </summary>
		public void ShowColumnChooser( )
		{
			this.ShowColumnChooser( null );
		}

		/// <summary>
		/// Shows the column chooser dialog which contains columns that are currently hidden.
		/// </summary>
		/// <param name="dialogCaption">Caption of the form.</param>
		public void ShowColumnChooser( string dialogCaption )
		{
			this.ShowColumnChooser( dialogCaption, false );
		}

		/// <summary>
		/// Shows the column chooser dialog for the specified band which contains columns that are currently hidden.
		/// </summary>
		/// <param name="band">Band whose columns are to displayed in the column chooser. Pass in null for the root band.</param>
		/// <param name="allowBandSelection">When true, user will be able to select any band. When false, only the specified band can be viewed and displayed in the column chooser.</param>
		public void ShowColumnChooser( UltraGridBand band, bool allowBandSelection )
		{
			this.ShowColumnChooser( band, allowBandSelection, null );
		}

		/// <summary>
		/// Shows the column chooser dialog for the specified band which contains columns that are currently hidden.
		/// </summary>
		/// <param name="band">Band whose columns are to displayed in the column chooser. Pass in null for the root band.</param>
		/// <param name="allowBandSelection">When true, user will be able to select any band. When false, only the specified band can be viewed and displayed in the column chooser.</param>
		/// <param name="dialogCaption">Caption of the form.</param>
		public void ShowColumnChooser( UltraGridBand band, bool allowBandSelection, string dialogCaption )
		{
			this.ShowColumnChooser( band, allowBandSelection, dialogCaption, false );
		}

		/// <summary>
		/// Shows the column chooser dialog for the specified band which contains columns that are currently hidden.
		/// </summary>
		/// <param name="band">Band whose columns are to displayed in the column chooser. Pass in null for the root band.</param>
		/// <param name="allowBandSelection">When true, user will be able to select any band. When false, only the specified band can be viewed and displayed in the column chooser.</param>
		/// <param name="dialogCaption">Caption of the form.</param>
		/// <param name="disposeOnClose">Determines whether the underlying dialog will be disposed when it's closed.</param>
		public void ShowColumnChooser( UltraGridBand band, bool allowBandSelection, string dialogCaption, bool disposeOnClose )
		{
			// The rectangle (-1, -1, 0, 0) means keep the dialog's current position and size.
			this.ShowColumnChooser( band, allowBandSelection, dialogCaption, disposeOnClose, new Rectangle( -1, -1, 0, 0 ) );
		}

		/// <summary>
		/// Shows the column chooser dialog which contains columns that are currently hidden.
		/// </summary>
		/// <param name="dialogCaption">Caption of the form.</param>
		/// <param name="disposeOnClose">Determines whether the underlying dialog will be disposed when it's closed.</param>
		public void ShowColumnChooser( string dialogCaption, bool disposeOnClose )
		{
			this.ShowColumnChooser( null, true, dialogCaption, disposeOnClose );
		}

		/// <summary>
		/// Shows the column chooser dialog which contains columns that are currently hidden.
		/// </summary>
		/// <param name="disposeOnClose">Determines whether the underlying dialog will be disposed when it's closed.</param>
		public void ShowColumnChooser( bool disposeOnClose )
		{
			this.ShowColumnChooser( (UltraGridBand)null, disposeOnClose );
		}

		/// <summary>
		/// Shows the column chooser dialog for the specified band which contains columns that are currently hidden.
		/// </summary>
		/// <param name="band">Band whose columns are to displayed in the column chooser. Pass in null for the root band.</param>
		/// <param name="allowBandSelection">When true, user will be able to select any band. When false, only the specified band can be viewed and displayed in the column chooser.</param>
		/// <param name="dialogCaption">Caption of the form.</param>
		/// <param name="disposeOnClose">Determines whether the underlying dialog will be disposed when it's closed.</param>
		/// <param name="dialogRect">Rectangle indicating the desktop position of the the dialog.</param>
		public void ShowColumnChooser( UltraGridBand band, bool allowBandSelection, string dialogCaption, bool disposeOnClose, Rectangle dialogRect )
		{
			// Exit the edit mode in order to be able to set the focus to the column chooser dialog.
			// 
			if ( ! this.DisplayLayout.ExitEditModeHelper( false, true ) )
				return;

			// Falls back to the resource caption, then to an empty string.
			if ( null == dialogCaption )
				dialogCaption = Shared.SR.GetString( "ColumnChooserDialogCaption" );

			if ( null == dialogCaption )
				dialogCaption = string.Empty;

			// The dialog is reused across calls. A new one is made only when none is cached or the
			// cached one was disposed.
			if ( null == this.cachedColumnChooserDialog || this.cachedColumnChooserDialog.IsDisposed )
				this.cachedColumnChooserDialog = new ColumnChooserDialog( this.ZoomFactor );

			ZoomManager.SyncZoomLevels( this.cachedColumnChooserDialog.ColumnChooserControl.DisplayGrid, this );

			ColumnChooserDialog chooser = this.cachedColumnChooserDialog;

			chooser.DisposeOnClose = disposeOnClose ? DefaultableBoolean.True : DefaultableBoolean.False;
			chooser.Text = dialogCaption;
			Form layoutForm = this.DisplayLayout.Form;
			if ( null != layoutForm )
			{
				// The owner needs to be reset before it can be set again.
				//
				chooser.Owner = null;
				chooser.Owner = layoutForm;
			}

			chooser.RightToLeft = this.RightToLeft;

			chooser.ColumnChooserControl.SourceGrid = this;
			chooser.ColumnChooserControl.CurrentBand = band;

			Rectangle newBounds = chooser.DesktopBounds;
			// Each field of dialogRect overrides its counterpart only when it isn't the sentinel:
			// -1 for Left and Top, 0 for Width and Height. Rectangle(100, -1, 0, 300) moves X to
			// 100, keeps Y and the width, sets the height to 300, and switches StartPosition to
			// Manual.
			if ( -1 != dialogRect.Left )
				newBounds.X = dialogRect.Left;
			if ( -1 != dialogRect.Top )
				newBounds.Y = dialogRect.Top;
			if ( 0 != dialogRect.Width )
				newBounds.Width = dialogRect.Width;
			if ( 0 != dialogRect.Height )
				newBounds.Height = dialogRect.Height;
			if ( -1 != dialogRect.Left || -1 != dialogRect.Top )
				chooser.StartPosition = FormStartPosition.Manual;
			chooser.DesktopBounds = newBounds;
					
			// Allowing selection wins. Otherwise a given band is fixed, and a null band defaults
			// to the current band.
			chooser.ColumnChooserControl.MultipleBandSupport = allowBandSelection ? 
				MultipleBandSupport.AllowSelection : ( null != band ? MultipleBandSupport.NotSupported : MultipleBandSupport.DefaultToCurrentBand );

			string styleSetName = this.StyleSetName;
			if ( null != styleSetName && styleSetName.Length > 0 )
				chooser.ColumnChooserControl.DisplayGrid.StyleSetName = styleSetName;
			chooser.ColumnChooserControl.DisplayGrid.StyleLibraryName = this.StyleLibraryName;
			chooser.ColumnChooserControl.DisplayGrid.UseAppStyling = this.UseAppStyling;

			BeforeColumnChooserDisplayedEventArgs eventArgs = new BeforeColumnChooserDisplayedEventArgs( chooser );
			this.FireCommonEvent( CommonEventIds.BeforeColumnChooserDisplayed, eventArgs );
			if ( ! eventArgs.Cancel )
			{
				// A dialog that disposes on close is dropped from the cache before it is shown, so
				// the next call creates a new one.
				if ( DefaultableBoolean.False != chooser.DisposeOnClose )
					this.cachedColumnChooserDialog = null;

				chooser.Show( );
			}
			else if ( disposeOnClose && null != this.cachedColumnChooserDialog )
			{
				// When the event is cancelled, a dialog meant to dispose on close is disposed now,
				// since it was never shown.
				if ( ! this.cachedColumnChooserDialog.IsDisposed )
					this.cachedColumnChooserDialog.Dispose( );
				this.cachedColumnChooserDialog = null;
			}
		}
		#endregion // ShowColumnChooser

		#region Registry Methods

		internal void RegisterColumnChooser( UltraGridColumnChooser cc )
		{
			if ( null == this.registeredColumnChoosers )
				this.registeredColumnChoosers = new List<UltraGridColumnChooser>( );

			// Set on any registration and never reset here.
			this.columnChooserHasBeenDispalyedAtLeastOnce = true;

			// Duplicate registrations are ignored.
			if ( ! this.registeredColumnChoosers.Contains( cc ) )
				this.registeredColumnChoosers.Add( cc );
		}

		internal void UnRegisterColumnChooser( UltraGridColumnChooser cc )
		{
			if ( null != this.registeredColumnChoosers )
				this.registeredColumnChoosers.Remove( cc );
		}

		/// <summary>
		/// Prunes disposed entries, going backwards so RemoveAt doesn't skip any, and drops the
		/// list once it is empty. It always returns a new array, empty when nothing is registered,
		/// so callers may change registrations while iterating.
		/// </summary>
		internal UltraGridColumnChooser[] GetRegisteredColumnChoosers( bool visibleOnly )
		{
			// Remove any disposed column choosers from the list.
			// 
			if ( null != this.registeredColumnChoosers )
			{
				for ( int i = this.registeredColumnChoosers.Count - 1; i >= 0; i-- )
				{
					UltraGridColumnChooser cc = this.registeredColumnChoosers[i];
					if ( null == cc || cc.IsDisposed )
						this.registeredColumnChoosers.RemoveAt( i );					
				}

				if ( 0 == this.registeredColumnChoosers.Count )
					this.registeredColumnChoosers = null;
			}
			
			List<UltraGridColumnChooser> allColumnChoosers = this.registeredColumnChoosers;
			if ( visibleOnly )
			{
				allColumnChoosers = new List<UltraGridColumnChooser>( );
				if ( null != registeredColumnChoosers )
				{
					foreach ( UltraGridColumnChooser columnChooser in this.registeredColumnChoosers )
					{
						if ( columnChooser.Visible )
							allColumnChoosers.Add( columnChooser );
					}
				}
			}

			return null != allColumnChoosers ? allColumnChoosers.ToArray( ) : new UltraGridColumnChooser[ 0 ];
		}

		#endregion // Registry Methods

		#region IsOverColumnChooser

		internal bool IsOverColumnChooser( )
		{
			return this.IsOverColumnChooser( Control.MousePosition, true );
		}

		internal bool IsOverColumnChooser( Point mousePos, bool mousePosInScreenCoordinate )
		{
			return null != this.GetColumnChooserUnder( mousePos, mousePosInScreenCoordinate );
		}
		#endregion // IsOverColumnChooser

		#region ShouldScrollGridOnDragMoveHelper

		/// <summary>
		/// No scrolling over a column chooser. A drag that started in a chooser scrolls the grid
		/// only after the mouse has entered the grid's data area.
		/// </summary>
		internal bool ShouldScrollGridOnDragMoveHelper( Point mouseLocInClient )
		{
			if ( this.IsOverColumnChooser( mouseLocInClient, false ) )
				return false;

			UltraGridColumnChooser draggingColumnChooser = this.GetDraggingColumnChooser( );

			return null == draggingColumnChooser || ( null != this.cachedColumnChooserDragInfo
				&& this.cachedColumnChooserDragInfo.mouseHasBeenInGridWhileDragging );
		}
		#endregion // ShouldScrollGridOnDragMoveHelper

		#region GetColumnChooserUnder

		internal UltraGridColumnChooser GetColumnChooserUnder( Point mousePos, bool mousePosInScreenCoordinate )
		{
			Point posOnScreen = mousePosInScreenCoordinate ? mousePos : this.EditorContainerControl.PointToScreen( mousePos );

			foreach ( UltraGridColumnChooser cc in this.GetRegisteredColumnChoosers( true ) )
			{
				Point posOnColumnChooser = cc.PointToClient( posOnScreen );
				if ( cc.ClientRectangle.Contains( posOnColumnChooser ) )
					return cc;
			}

			return null;
		}
		#endregion // GetColumnChooserUnder

		#region GetItemsBeingDragged

		internal virtual UltraGridColumn[] GetItemsBeingDragged( out bool isDraggingGroupByButton )
		{
			isDraggingGroupByButton = false;
			return null;
		}
		#endregion // GetItemsBeingDragged

		#region GetDraggingColumnChooser

		internal UltraGridColumnChooser GetDraggingColumnChooser( )
		{
			if ( null != this.cachedColumnChooserDragInfo && null != this.cachedColumnChooserDragInfo.draggingColumnChooser )
				return this.cachedColumnChooserDragInfo.draggingColumnChooser;

			foreach ( UltraGridColumnChooser cc in this.GetRegisteredColumnChoosers( true ) )
			{
				if ( cc.IsDraggingFromThisColumnChooser )
					return cc;
			}

			return null;
		}
		#endregion // GetDraggingColumnChooser
		
		#region ColumnChooser_OnDragStart

		/// <summary>
		/// A single dragged column that is excluded from the chooser leaves the cache null, which
		/// disables chooser handling for the whole drag.
		/// </summary>
		internal void ColumnChooser_OnDragStart( )
		{
			this.cachedColumnChooserDragInfo = null;

			bool isDraggingGroupByButton;
			UltraGridColumn[] dragColumns = this.GetItemsBeingDragged( out isDraggingGroupByButton );

			if ( null != dragColumns && dragColumns.Length > 0 )
			{
				foreach ( UltraGridColumn c in dragColumns )
				{
					if ( ExcludeFromColumnChooser.True == c.ExcludeFromColumnChooserResolved )
						return;
				}

				this.cachedColumnChooserDragInfo = new ColumnChooserCache( );
				this.cachedColumnChooserDragInfo.dragColumns = dragColumns;
				this.cachedColumnChooserDragInfo.draggingColumnChooser = this.GetDraggingColumnChooser( );
				this.cachedColumnChooserDragInfo.isDraggingGroupByButton = isDraggingGroupByButton;
			}
		}
		#endregion // ColumnChooser_OnDragStart

		#region ColumnChooser_OnDragMove

		internal bool ColumnChooser_OnDragMove( Point mouseLocInClient, out CurrentCursor cursorToDisplay )			
		{
			bool canDragToDropHere = false;
			cursorToDisplay = CurrentCursor.Default;

			if ( null != this.cachedColumnChooserDragInfo )
			{
				// The flag latches. Once the point falls inside a row/column region intersection,
				// it stays true until the drag ends.
				if ( ! this.cachedColumnChooserDragInfo.mouseHasBeenInGridWhileDragging )
				{
					UIElement uiElement = this.DisplayLayout.UIElementInternal.ElementFromPoint( mouseLocInClient );
					if ( null != uiElement )
						uiElement = uiElement.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );
					if ( null != uiElement )
					{
						if ( uiElement.Rect.Contains( mouseLocInClient ) )
							this.cachedColumnChooserDragInfo.mouseHasBeenInGridWhileDragging = true;
					}
				}

				// Column choosers receive screen coordinates.
				Point mousePosOnScreen = this.EditorContainerControl.PointToScreen( mouseLocInClient );
				foreach ( UltraGridColumnChooser cc in this.GetRegisteredColumnChoosers( true ) )
				{
					cc.OnDragMove( mousePosOnScreen );
				}

				canDragToDropHere = this.ColumnChooser_DragDropHelper( mouseLocInClient, false, out cursorToDisplay );
			}

			return canDragToDropHere;
		}
		#endregion // ColumnChooser_OnDragMove

		#region ColumnChooser_SetHidden

		internal void ColumnChooser_SetHidden( UltraGridColumn column, bool hidden )
		{
			this.ColumnChooser_SetHidden( column, hidden, null );
		}

		internal void ColumnChooser_SetHidden( UltraGridColumn column, bool hidden, ILayoutGroup newParentGroup )
		{
			this.ColumnChooser_SetHidden( column, hidden, newParentGroup, true );
		}

		internal void ColumnChooser_SetHidden( UltraGridColumn column, bool hidden, ILayoutGroup newParentGroup, bool firePosChangedNotifications )
		{
			// Don't fire notifications if actual change is not going to take place.
			// 
			firePosChangedNotifications = firePosChangedNotifications && ! ( column.Hidden == hidden );

			if ( firePosChangedNotifications )
			{
				BeforeColPosChangedEventArgs beforeArgs = new BeforeColPosChangedEventArgs( PosChanged.HiddenStateChanged,
					new ColumnHeader[ ] { column.Header }, PosChangedType.HiddenStateChanged );

				this.FireCommonEvent( CommonEventIds.BeforeColPosChanged, beforeArgs );

				// A cancelled Before event returns before any change, and no After event fires.
				if ( beforeArgs.Cancel )
					return;
			}

			column.Hidden = hidden;

			// If the unhidden column is a group by column, make it visible in the grid.
			//
			if ( !hidden && column.IsGroupByColumn)
				column.HiddenWhenGroupByOverride = DefaultableBoolean.False;

			// If the column is being shown, ensure that it doesn't overlap other items.
			//
			if ( ! column.HiddenResolved && column.Band.UseRowLayoutResolved  )
				this.EnsureItemDoesntOverlap( column, true, newParentGroup );

			// A hidden column's header can't stay selected.
			if ( hidden )
				column.Header.Selected = false;

			if ( firePosChangedNotifications )
			{
				AfterColPosChangedEventArgs afterArgs = new AfterColPosChangedEventArgs( PosChanged.HiddenStateChanged,
					new ColumnHeader[ ] { column.Header }, PosChangedType.HiddenStateChanged );

				this.FireCommonEvent( CommonEventIds.AfterColPosChanged, afterArgs );
			}
		}

		/// <summary>
		/// No events fire when the state already matches, and the Before event can cancel the
		/// change.
		/// </summary>
		internal void ColumnChooser_SetHidden( UltraGridBand band, bool hidden )
		{
			if ( hidden == band.Hidden )
				return;

			BeforeBandHiddenChangedEventArgs beforeArgs = new BeforeBandHiddenChangedEventArgs( band );
			this.FireCommonEvent( CommonEventIds.BeforeBandHiddenChanged, beforeArgs );
			if ( beforeArgs.Cancel )
				return;

			band.Hidden = hidden;

			this.FireCommonEvent( CommonEventIds.AfterBandHiddenChanged, new AfterBandHiddenChangedEventArgs( band ) );
		}

		#endregion // ColumnChooser_SetHidden

		#region ColumnChooser_DragDropHelper

		/// <summary>
		/// Shared by drag move and drop. With performDrop false it only decides the answer and the
		/// cursor; with true it also applies the change. The result is true if any dragged column
		/// can go here.
		/// </summary>
		private bool ColumnChooser_DragDropHelper( Point mouseLocInClient, bool performDrop, out CurrentCursor cursorToDisplay )
		{
			cursorToDisplay = CurrentCursor.Default;

			UltraGridColumn[] dragColumns = null != this.cachedColumnChooserDragInfo ? this.cachedColumnChooserDragInfo.dragColumns : null;

			if ( null == dragColumns )
				return false;

			bool canDragHere = false;

			UltraGridColumnChooser draggingColumnChooser = this.GetDraggingColumnChooser( );
			UltraGridColumnChooser currentColumnChooser = this.GetColumnChooserUnder( mouseLocInClient, false );

			bool overGrid = this.ControlForGridDisplayClientAreaRectangle.Contains( mouseLocInClient );
			bool overColumnChooser = null != currentColumnChooser;

			// In group layout, figure out the group the columns would be dropped into.
			//
			ILayoutGroup newParentGroup = null;
			// Only the first dragged column's band decides whether a drop group is computed.
			if ( dragColumns[ 0 ].Band.RowLayoutStyle == RowLayoutStyle.GroupLayout )
			{
				UIElement rootElement = this.DisplayLayout.UIElementInternal;
				if ( null != rootElement )
					rootElement = rootElement.ElementFromPoint( mouseLocInClient );
				if (null != rootElement)
				{
					HeaderUIElement hdrElement = (HeaderUIElement) rootElement.GetAncestor(typeof(HeaderUIElement));
					CellUIElementBase cellElement = (CellUIElementBase) rootElement.GetAncestor(typeof(CellUIElementBase));
					
					ILayoutChildItem layoutChildItem = null;
					System.Drawing.Rectangle itemRect = System.Drawing.Rectangle.Empty;
					if ( null != cellElement )
					{
						layoutChildItem = cellElement.Column;
						itemRect = cellElement.Rect;
					}
					else if ( null != hdrElement )
					{
						layoutChildItem = hdrElement.Header;
						itemRect = hdrElement.Rect;
					}

					if (null != layoutChildItem)
					{
						ControlUIElementBase controlElement = rootElement.ControlElement;
						bool rightToLeft = controlElement != null ? controlElement.RightToLeftResolved : false;
						// Which side of the cell or header the mouse is on, mirrored for
						// right-to-left, picks the group.
						GridBagLayoutDragStrategy.DropLocation dropLoc = GridBagLayoutDragStrategy.GetDropLocation( mouseLocInClient, itemRect, rightToLeft );
						newParentGroup = layoutChildItem.GetDropGroup( dropLoc );
					}
				}
			}

			foreach ( UltraGridColumn dragColumn in dragColumns )
			{
				// Columns not enabled for the chooser are skipped.
				if ( null == dragColumn || ! dragColumn.ColumnChooserEnabledResolved )
					continue;

				// Dragging from the grid: dropping over a chooser or outside the grid hides the
				// column, or ungroups it for a group-by button.
				if ( null == draggingColumnChooser )
				{
					// Dragging from the grid.
					//
					if ( overColumnChooser || ! overGrid )
					{
						if ( this.cachedColumnChooserDragInfo.isDraggingGroupByButton )
						{
							if ( DefaultableBoolean.True == dragColumn.AllowGroupByResolved )
							{
								if ( performDrop )
								{
									// The column may get unhidden when removed from the group by box.
									// 
									bool dragColumn_Hidden = dragColumn.Hidden;

									// Ungrouping may unhide the column, so a column that was
									// hidden before is hidden again.
									dragColumn.SetGroupByColumnStatus( false );

									if ( dragColumn_Hidden )
										this.ColumnChooser_SetHidden( dragColumn, true );
								}

								canDragHere = true;
							}
						}
						else
						{
							if ( performDrop )
								this.ColumnChooser_SetHidden( dragColumn, true );
									
							canDragHere = true;
						}

						// The hide cursor appears only outside both the grid and every chooser.
						if ( canDragHere && ! performDrop && ! overColumnChooser && ! overGrid )
							cursorToDisplay = CurrentCursor.HideColumnCursor;
					}
					else if ( DefaultableBoolean.True == this.cachedColumnChooserDragInfo.groupByButtonDroppedOverColumnHeaders )
					{
						if ( performDrop )
							this.ColumnChooser_SetHidden( dragColumn, false );

						canDragHere = true;
					}
				}
				else if ( ! overColumnChooser && overGrid )
				{
					// Dragging from a column chooser into the grid.
					//
					if ( performDrop )
					{
						// A drop over the group-by box doesn't unhide the column; it only
						// overrides hiding for a grouped column that isn't itself hidden.
						if ( DefaultableBoolean.True == this.cachedColumnChooserDragInfo.droppedOverGroupByBox )
							dragColumn.HiddenWhenGroupByOverride = ! dragColumn.HiddenInternal ? DefaultableBoolean.False : DefaultableBoolean.Default;
						else
							this.ColumnChooser_SetHidden( dragColumn, false, newParentGroup );
					}

					canDragHere = true;
				}
				else if ( overColumnChooser )
				{
					// Dragging from a chooser over a chooser shows no cursor and isn't a valid
					// target.
					cursorToDisplay = CurrentCursor.None;
				}
			}
				
			// A valid target with no specific cursor gets the Valid cursor.
			if ( canDragHere && ! performDrop && cursorToDisplay == CurrentCursor.Default )
				cursorToDisplay = CurrentCursor.Valid;

			return canDragHere;
		}
		#endregion // ColumnChooser_DragDropHelper

		#region ColumnChooser_ColumnsDropped

		private bool ColumnChooser_ColumnsDropped( Point mouseLocInClient )
		{
			CurrentCursor cursorToDisplay;
			return this.ColumnChooser_DragDropHelper( mouseLocInClient, true, out cursorToDisplay );
		}
		#endregion // ColumnChooser_ColumnsDropped

		#region ColumnChooser_OnDragEnd

		internal void ColumnChooser_OnDragEnd( bool canceled, Point mouseLocInClient )
		{
			if ( null != this.cachedColumnChooserDragInfo )
			{
				try
				{
					if ( ! canceled )
						this.ColumnChooser_ColumnsDropped( mouseLocInClient );

					foreach ( UltraGridColumnChooser cc in this.GetRegisteredColumnChoosers( true ) )
						cc.OnDragEnd( );
				}
				finally
				{
					// Cleared in finally so a failed drop can't leak into the next drag.
					this.cachedColumnChooserDragInfo = null;
				}
			}
		}
		#endregion // ColumnChooser_OnDragEnd

		#region RefreshColumnChoosers

		internal void RefreshColumnChoosers( )
		{
			UltraGridColumnChooser[] columnChoosers = GetRegisteredColumnChoosers( false );
			foreach( UltraGridColumnChooser chooser in columnChoosers )
				chooser.SetNeedsReinitialization();
		}
		#endregion // RefreshColumnChoosers

		#region HideColumnCursor

		internal Cursor HideColumnCursor
		{
			get
			{
				// Loaded once from an embedded resource and cached; the stream is closed once the
				// cursor exists.
				if ( null == this.hideColumnCursor )
				{
					System.IO.Stream stream = typeof( UltraGrid ).Module.Assembly.GetManifestResourceStream( typeof( UltraGrid ), "HideColumn16.cur" );
					this.hideColumnCursor = new Cursor( stream );
					stream.Close( );
				}				

				return this.hideColumnCursor;
			}
		}
		#endregion // HideColumnCursor

		#endregion // Column Chooser

		#region EnsureItemDoesntOverlap

		// Ensures that columns don't overlap visually given their grid bag constraints.
		// Pass in null for newGroup to have the new group determined automatically.
		//
		internal void EnsureItemDoesntOverlap( UltraGridColumn column, bool spanXChanged, ILayoutGroup newGroup )
		{
			// Does nothing for a column of another grid or layout, a hidden column, or a band that
			// doesn't use row layout.
			if ( null == column.Band 
				|| column.Band.Layout != this.DisplayLayout 
				|| column.Band.Layout.Grid != this || column.Hidden )
			{
				return;
			}

			if ( ! column.Band.UseRowLayoutResolved )
				return;
			
			GridBagLayoutDragManager dragManager = new GridBagLayoutDragManager( column, GridBagLayoutDragManager.GridBagLayoutDragType.HeaderReposition );

			// The strategy is published through IGridDesignInfo only for the duration of this
			// call, and the using block disposes it.
			using ( GridBagLayoutDragStrategy dragStrategy = new GridBagLayoutDragStrategy( dragManager ) )
			{
				( (IGridDesignInfo)this ).GridBagLayoutDragStrategy = dragStrategy;

				IGridBagLayoutDragManager lm = dragManager;

				Hashtable resolvedGCs = lm.GetResolvedGCs();

				// Move the items that overlap.
				//
				GridBagLayoutDragStrategy.EnsureItemDoesntOverlap( lm.ItemBeingDragged, lm.GetVisibleLayoutItems(), 
					resolvedGCs, spanXChanged, null );
				
				// Assign the changed constraints back.
				//
				lm.SetResolvedGCs( resolvedGCs, newGroup );

				( (IGridDesignInfo)this ).GridBagLayoutDragStrategy = null;
			}
		}
		#endregion // EnsureItemDoesntOverlap

		#region App Styling

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override ComponentRole CreateComponentRole( )
		{
			return new UltraGridRole( this );
		}

		internal void InitializeInboxControlStyler( InboxControlStyler styler )
		{
			styler.DefaultStyleLibraryName = this.StyleLibraryName;
			styler.DefaultStyleSetName = this.StyleSetName;

			// App styling is set explicitly to Always or Never to match UseAppStyling.
			if ( ! this.UseAppStyling )
			{
				styler.ApplyAppStyling = ApplyAppStyling.Never;
				return;
			}

			styler.ApplyAppStyling = ApplyAppStyling.Always;
		}

		#endregion // App Styling

		#region InternalHandleDataError

		internal void InternalHandleDataError( string errorText, Exception exception, bool defaultCancelValue )
		{
			UltraGrid ultraGrid = this as UltraGrid;
			// Only UltraGrid routes data errors; other grids drop them.
			if ( null != ultraGrid )
			{
				DataErrorInfo dataErrorInfo = new DataErrorInfo( exception, null, null, null, DataErrorSource.Unspecified, errorText );
				ultraGrid.InternalHandleDataError( dataErrorInfo, defaultCancelValue );
			}
		}

		#endregion // InternalHandleDataError

		#region Auto Complete

		internal virtual FilterCondition GetAutoCompleteFilterCondition( AutoSuggestFilterMode filterMode )
		{
			return null;
		}

		internal virtual bool HasAutoCompleteFilterCondition
		{
			get
			{
				return false;
			}
		}

		#endregion // Auto Complete

		#region GetReferenceFromContext

		/// <summary>
		/// Returns the calc reference of the specified cell, row, column, summary settings or summary value.
		/// </summary>
		public static IUltraCalcReference GetReferenceFromContext( object context )
		{
			UltraGridCell cell = context as UltraGridCell;
			if ( null != cell )
				return cell.CalcReference;

			UltraGridRow row = context as UltraGridRow;
			if ( null != row )
				return row.CalcReference;

			UltraGridColumn column = context as UltraGridColumn;
			if ( null != column )
				return column.CalcReference;

			SummarySettings summarySettings = context as SummarySettings;
			if ( null != summarySettings )
				return summarySettings.CalcReference;

			SummaryValue summaryValue = context as SummaryValue;
			if ( null != summaryValue )
				return summaryValue.CalcReference;

			// Any other context, null included, gives null.
			return null;
		}

		#endregion // GetReferenceFromContext

		#region CanEditCell

		internal virtual bool CanEditCell( UltraGridRow row, UltraGridColumn column, bool byMouse )
		{
			// In the base rule, only UltraGrid allows cell editing.
			return this is UltraGrid;
		}

		#endregion // CanEditCell

		#region Layout Groups

		/// <summary>
		/// Returns the layout group at the specified point.
		/// </summary>
		public UltraGridGroup GetLayoutGroupFromPoint( Point point )
		{
			return this.GetLayoutGroupFromPointInternal( point, this.DisplayLayout.UIElementInternal );
		}

		internal UltraGridGroup GetLayoutGroupFromPointInternal( Point point, UIElement mainElement )
		{
			UIElement containerElement = this.GetLayoutGroupContainerElement( point, mainElement );
			return GetLayoutGroupFromPoint( point, containerElement );
		}

		internal UIElement GetLayoutGroupContainerElement( Point point, UIElement mainElement )
		{
			// Walks up from the element at the point to the nearest header area, cell area or card
			// label area, and returns null if there is none.
			UIElement element = mainElement.ElementFromPoint( point );
			if ( null == element )
				return null;

			UIElement containerElement = element;
			while ( null != containerElement
				&& ! ( containerElement is BandHeadersUIElement )
				&& ! ( containerElement is RowCellAreaUIElement )
				&& ! ( containerElement is CardLabelAreaUIElement ) )
				containerElement = containerElement.Parent;

			return containerElement;
		}

		/// <summary>
		/// Returns the layout group at the specified point within the container element.
		/// </summary>
		public static UltraGridGroup GetLayoutGroupFromPoint( Point point, UIElement containerElement )
		{
			return GetLayoutGroupFromPointHelper( point, containerElement, null );
		}

		internal static UltraGridGroup GetLayoutGroupFromPointHelper( Point point, UIElement containerElement, UltraGridGroup group )
		{
			if ( null == containerElement )
				return null;

			UltraGridGroup[] childGroups;
			// Depth-first: a matching child group is returned before its parent, so the innermost
			// group wins. The band itself is never returned.
			if ( null == group )
			{
				UltraGridBand band = containerElement.GetContext( typeof( UltraGridBand ) ) as UltraGridBand;
				childGroups = band.GetLayoutVisibleGroups( true );
			}
			else
			{
				childGroups = group.GetLayoutVisibleGroups( );
			}

			// The innermost group containing the point wins.
			//
			foreach ( UltraGridGroup childGroup in childGroups )
			{
				UltraGridGroup foundGroup = GetLayoutGroupFromPointHelper( point, containerElement, childGroup );
				if ( null != foundGroup )
					return foundGroup;
			}

			if ( null != group && GetLayoutGroupRect( group, containerElement ).Contains( point ) )
				return group;

			return null;
		}

		/// <summary>
		/// Returns the rectangle occupied by the specified group within the containing element.
		/// </summary>
		public static Rectangle GetLayoutGroupRect( UltraGridGroup group, UIElement containingElement )
		{
			if ( null == group )
				throw new ArgumentNullException( "group" );

			if ( null == containingElement )
				throw new ArgumentNullException( "containingElement" );

			UltraGridBand band = group.Band;
			if ( null == band )
				return Rectangle.Empty;

			if ( RowLayoutStyle.GroupLayout != band.RowLayoutStyle )
				throw new ArgumentException( "This method is only valid for groups whose Band's RowLayoutStyle is to set to GroupLayout." );

			// A RowUIElement is replaced by its cell area before validation.
			if ( containingElement is RowUIElement )
				containingElement = containingElement.GetDescendant( typeof( RowCellAreaUIElement ) );

			if ( ! ( containingElement is BandHeadersUIElement ) && ! ( containingElement is CardLabelAreaUIElement ) && ! ( containingElement is RowCellAreaUIElement ) )
				throw new ArgumentException( "containingElement must be a BandHeadersUIElement, RowUIElement, RowCellAreaUIElement, or CardLabelAreaUIElement." );

			List<IProvideRowLayoutColumnInfo> items = UltraGridBand.GetGroupsAndColumns( band );
			List<UIElement> groupElements = new List<UIElement>( );

			foreach ( IProvideRowLayoutColumnInfo item in items )
			{
				if ( ! UltraGridGroup.IsDescendantOfGroup( group, item ) )
					continue;

				foreach ( UIElement childElement in containingElement.ChildElements )
				{
					if ( childElement.HasContext( item.Header ) || childElement.HasContext( item ) )
						groupElements.Add( childElement );
				}
			}

			if ( 0 == groupElements.Count )
				return Rectangle.Empty;

			// The result is the union of the child element rectangles for the group's descendants.
			// (10,0,50,20) and (60,0,40,20) give (10,0,90,20). It is empty when nothing matches.
			Rectangle groupRect = groupElements[0].Rect;
			for ( int i = 1; i < groupElements.Count; i++ )
				groupRect = Rectangle.Union( groupRect, groupElements[i].Rect );

			return groupRect;
		}

		private static bool IsChildItemDescendantOfGroup( ILayoutChildItem layoutItem, ILayoutGroup group )
		{
			if ( group is UltraGridBand )
				return true;

			UltraGridGroup parentGroup;
			GroupHeader groupHeader = layoutItem as GroupHeader;
			if ( null != groupHeader )
				parentGroup = groupHeader.Group;
			else
				parentGroup = layoutItem.ParentGroup as UltraGridGroup;

			bool isDescendant = parentGroup == group;
			while ( ! isDescendant && null != parentGroup )
			{
				isDescendant = parentGroup == group;
				parentGroup = parentGroup.RowLayoutGroupInfo.ParentGroup;
			}

			return isDescendant;
		}

		#endregion // Layout Groups

		#region Custom Filter Dialog

		/// <summary>
		/// Shows the custom filter dialog for the specified column filter.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool ShowCustomFilterDialogHelper( ColumnFilter columnFilter, RowsCollection rows )
		{
			return ColumnHeader.RowFilterDropDownOwner.ShowCustomFilterDialogHelper( columnFilter, rows );
		}

		/// <summary>
		/// Shows the custom filter dialog for the specified column.
		/// </summary>
		public void ShowCustomFilterDialog( UltraGridColumn column, RowsCollection rows )
		{
			if ( null == column )
				return;

			// Prefers the header's filter for these rows and falls back to the band's filter for
			// the column.
			ColumnFilter columnFilter = column.Header.GetColumnFilter( rows, true );
			if ( null == columnFilter )
				columnFilter = column.Band.ColumnFilters[ column ];

			ColumnHeader.RowFilterDropDownOwner.ProcessColumnFilterSelection( columnFilter, rows, UltraGridBand.FilterCustomText, StaticFilterDataObject );
		}

		#endregion // Custom Filter Dialog

		#region Virtual Helpers

		internal virtual Control EditorContainerControl
		{
			get
			{
				return this;
			}
		}

		// Shares one root UIElement among all the display layouts of a grid.
		//
		internal virtual Infragistics.Win.UIElement CreateRootElement( UltraGridLayout layout )
		{
			// Style initialization applies only to the display layout of a grid that is its own
			// editor container.
			bool shouldInitStyle = layout.IsDisplayLayout && this.EditorContainerControl == this;
			return new UltraGridUIElement( this, layout, shouldInitStyle );
		}

		internal virtual Rectangle GridClientAreaRectangle
		{
			get
			{
				return this.ClientRectangle;
			}
		}

		internal virtual Rectangle ControlForGridDisplayClientAreaRectangle
		{
			get
			{
				return this.ControlForGridDisplay.ClientRectangle;
			}
		}

		internal virtual void EditorContainerControlOnKeyDown( KeyEventArgs e )
		{
			this.OnKeyDown( e );
		}

		internal virtual IValueList GetDefaultValueList( UltraGridRow row, UltraGridColumn column )
		{
			return null;
		}

		internal virtual bool DrawSortIndicator( UltraGridColumn column, Rectangle bounds, Size indicatorSize, ref UIElementDrawParams drawParams )
		{
			return false;
		}

		internal virtual Activation? GetCellActivationResolved( UltraGridRow row, UltraGridColumn column )
		{
			return null;
		}

		/// <summary>
		/// Disabled cells never qualify. Otherwise an allocated cell's IsTabStop decides, else the
		/// column's TabStop, so no cell is allocated just for this check.
		/// </summary>
		internal static bool CanBeActivatedAndIsTabStop( UltraGridRow row, UltraGridColumn column )
		{
			Activation activation = row.GetCellActivationResolved( column );
			bool canBeActivated = Activation.Disabled != activation;

			if ( canBeActivated )
			{
				UltraGridCell cell = row.GetCellIfAllocated( column );
				canBeActivated = null != cell ? cell.IsTabStop : column.TabStop;
			}

			return canBeActivated;
		}

		internal virtual bool GetExternalCellAppearance( UltraGridColumn column, UltraGridRow row, out Infragistics.Win.Appearance appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalColumnCellAppearance( UltraGridColumn column, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalColumnHeaderAppearance( UltraGridColumn column, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideCellAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideHeaderAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowSelectorAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowSelectorHeaderAppearance( UltraGridBand band, out AppearanceBase appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalRowAppearance( UltraGridRow row, out Infragistics.Win.Appearance appearance )
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalAllowRowLayoutColMovingResolved( out GridBagLayoutAllowMoving externalGridBagLayoutAllowMoving )
		{
			externalGridBagLayoutAllowMoving = default( GridBagLayoutAllowMoving );
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayColor( out Color externalColor )
		{
			externalColor = Color.Empty;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayBorderColor( out Color externalColor )
		{
			externalColor = Color.Empty;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayBorderThickness( out int externalThickness )
		{
			externalThickness = -1;
			return false;
		}

		internal virtual bool? GetExternalSupportsVerticalMousePanning( ColScrollRegion colScrollRegion )
		{
			return null;
		}

		internal virtual void ResolveExternalCellAppearanceDefaults( UltraGridRow row, UltraGridColumn column, ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, bool cellAppearanceOnly, bool forceSelected, ForceActive forceActive, 
			bool isMergedCell, bool hotTrackingCell, bool hotTrackingRow, bool isProxyResolution )
		{
		}

		internal virtual bool ExternalOnMousePanVertical( int delta )
		{
			return false;
		}

		internal virtual EmbeddableElementDisplayStyle? GetExternalDisplayStyle( )
		{
			return null;
		}

		internal virtual int? GetMinimumBandHeadersHeight( UltraGridBand band )
		{
			return null;
		}

		internal virtual Activation? GetRowActivation( UltraGridRow row )
		{
			return null;
		}

		internal virtual int GetDefaultColumnHeaderVisiblePosition( UltraGridColumn column )
		{
			return column.Index;
		}

		internal virtual void OnHeaderCheckStateChangeComplete( CheckState newValue )
		{
		}

		internal virtual void VerifyRowBorderStyle( ref UIElementBorderStyle value )
		{
		}

		/// <summary>
		/// The print path assumes the control is an UltraGrid. ReleaseCachedGraphics leaves the
		/// printer graphics alone.
		/// </summary>
		internal virtual Graphics GetCachedGraphics( bool isPrint )
		{
			if ( ! isPrint )
				return DrawUtility.GetCachedGraphics( this );

			return ( (UltraGrid)this ).PrintManager.PrinterMetricsGraphics;
		}

		internal virtual void ReleaseCachedGraphics( bool isPrint, Graphics gr )
		{
			if ( ! isPrint )
				DrawUtility.ReleaseCachedGraphics( gr );
		}

		#endregion // Virtual Helpers

		#region Touch

		/// <summary>
		/// Called when a touch provider is registered or unregistered.
		/// </summary>
		protected internal override void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
			UltraGridLayout displayLayout = this.DisplayLayout;

			displayLayout.GetColScrollRegions( false ).DirtyMetrics( );
			displayLayout.ClearBandRowHeightMetrics( (UltraGridBand)null );
			this.DirtyChildElementRecursive( displayLayout.UIElement );

			foreach ( UltraGridBand band in displayLayout.Bands )
				band.DirtyRowLayoutCachedInfo( );

			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
		}

		/// <summary>
		/// Called when the state of the touch provider changes.
		/// </summary>
		protected internal override void OnTouchProviderStateChange( bool invalidate )
		{
			UltraGridLayout displayLayout = this.DisplayLayout;

			displayLayout.GetColScrollRegions( false ).DirtyMetrics( );
			displayLayout.ClearBandRowHeightMetrics( (UltraGridBand)null );

			foreach ( UltraGridBand band in displayLayout.Bands )
				band.DirtyRowLayoutCachedInfo( );

			this.DirtyChildElementRecursive( displayLayout.UIElement );

			base.OnTouchProviderStateChange( invalidate );
		}

		/// <summary>
		/// Recurses into every descendant so cached child layouts are rebuilt at every depth.
		/// </summary>
		private void DirtyChildElementRecursive( UIElement element )
		{
			element.DirtyChildElements( );

			foreach ( UIElement childElement in element.ChildElements )
				this.DirtyChildElementRecursive( childElement );
		}

		internal void RaiseGestureEventInternal( GestureEventIds eventId, EventArgs eventArgs )
		{
			// Event ids not listed here are ignored.
			switch ( eventId )
			{
				case GestureEventIds.GestureQueryStatus:
					this.OnGestureQueryStatus( eventArgs as GestureQueryStatusEventArgs );
					return;
				case GestureEventIds.GestureStarting:
					this.OnGestureStarting( eventArgs as GestureStartingEventArgs );
					return;
				case GestureEventIds.GestureCompleted:
					this.OnGestureCompleted( eventArgs as GestureCompletedEventArgs );
					return;
				case GestureEventIds.PanGesture:
					this.OnPanGesture( eventArgs as PanGestureEventArgs );
					return;
				case GestureEventIds.ZoomGesture:
					this.OnZoomGesture( eventArgs as ZoomGestureEventArgs );
					return;
				case GestureEventIds.RotateGesture:
					this.OnRotateGesture( eventArgs as RotateGestureEventArgs );
					return;
				case GestureEventIds.PressAndTapGesture:
					this.OnPressAndTapGesture( eventArgs as PressAndTapGestureEventArgs );
					return;
				case GestureEventIds.TwoFingerTapGesture:
					this.OnTwoFingerTapGesture( eventArgs as TwoFingerTapGestureEventArgs );
					return;
				case GestureEventIds.PressAndHoldGesture:
					this.OnPressAndHoldGesture( eventArgs as PressAndHoldGestureEventArgs );
					return;
			}
		}

		internal virtual ISelectableItem OverrideSelectableItem( UIElement element )
		{
			return null;
		}

		#endregion // Touch

		#region OnZoomFactorChanged

		/// <summary>
		/// Called when the zoom factor changes. Closes the column chooser dialog if it is visible.
		/// </summary>
		protected override void OnZoomFactorChanged( float previousFactor, float newFactor )
		{
			// A visible column chooser is closed; ShowColumnChooser syncs the zoom the next time
			// it shows.
			if ( null != this.cachedColumnChooserDialog && this.cachedColumnChooserDialog.Visible )
				this.cachedColumnChooserDialog.Close( );
		}

		#endregion // OnZoomFactorChanged

		#region AutoSizeColumn Events

		/// <summary>
		/// Occurs before a column is auto-sized.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_BeforeAutoSizeColumn")]
		public event BeforeAutoSizeColumnEventHandler BeforeAutoSizeColumn
		{
			add { this.EventsOptimized.AddHandler( EVENT_BEFOREAUTOSIZECOLUMN, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_BEFOREAUTOSIZECOLUMN, value ); }
		}

		/// <summary>
		/// Occurs after a column is auto-sized.
		/// </summary>
		[LocalizedDescription("LD_UltraGrid_E_AfterAutoSizeColumn")]
		public event AfterAutoSizeColumnEventHandler AfterAutoSizeColumn
		{
			add { this.EventsOptimized.AddHandler( EVENT_AFTERAUTOSIZECOLUMN, value ); }
			remove { this.EventsOptimized.RemoveHandler( EVENT_AFTERAUTOSIZECOLUMN, value ); }
		}

		/// <summary>
		/// Called when BeforeAutoSizeColumn event is about to be fired.
		/// </summary>
		protected virtual void OnBeforeAutoSizeColumn( BeforeAutoSizeColumnEventArgs e )
		{
			BeforeAutoSizeColumnEventHandler eventDelegate = (BeforeAutoSizeColumnEventHandler)this.EventsOptimized[ EVENT_BEFOREAUTOSIZECOLUMN ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		/// <summary>
		/// Called when AfterAutoSizeColumn event is about to be fired.
		/// </summary>
		protected virtual void OnAfterAutoSizeColumn( AfterAutoSizeColumnEventArgs e )
		{
			AfterAutoSizeColumnEventHandler eventDelegate = (AfterAutoSizeColumnEventHandler)this.EventsOptimized[ EVENT_AFTERAUTOSIZECOLUMN ];
			if ( null != eventDelegate )
				eventDelegate( this, e );
		}

		#endregion // AutoSizeColumn Events

		#region Event Keys

		private static readonly object EVENT_FILTERROW = new object( );
		private static readonly object EVENT_AFTERSORTCHANGE = new object( );
		private static readonly object EVENT_BEFORESORTCHANGE = new object( );
		private static readonly object EVENT_AFTERCOLPOSCHANGED = new object( );
		private static readonly object EVENT_BEFORECOLPOSCHANGED = new object( );
		private static readonly object EVENT_BEFOREROWFILTERCHANGED = new object( );
		private static readonly object EVENT_AFTERROWFILTERCHANGED = new object( );
		private static readonly object EVENT_BEFOREROWFILTERDROPDOWN = new object( );
		private static readonly object EVENT_BEFORECUSTOMROWFILTERDIALOG = new object( );
		private static readonly object EVENT_BEFOREROWFILTERDROPDOWNPOPULATE = new object( );
		private static readonly object EVENT_FILTERCELLVALUECHANGED = new object( );
		private static readonly object EVENT_INITIALIZEROWSCOLLECTION = new object( );
		private static readonly object EVENT_BEFORECOLUMNCHOOSERDISPLAYED = new object( );
		private static readonly object EVENT_BEFOREBANDHIDDENCHANGED = new object( );
		private static readonly object EVENT_AFTERBANDHIDDENCHANGED = new object( );
		private static readonly object EVENT_BEFOREHEADERCHECKSTATECHANGED = new object( );
		private static readonly object EVENT_AFTERHEADERCHECKSTATECHANGED = new object( );
		private static readonly object EVENT_AFTERROWFILTERDROPDOWNPOPULATE = new object( );
		private static readonly object EVENT_BEFOREAUTOSIZECOLUMN = new object( );
		private static readonly object EVENT_AFTERAUTOSIZECOLUMN = new object( );

		/// <summary>
		/// Data object used when showing the custom filter dialog.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static readonly object StaticFilterDataObject = new object( );

		#endregion // Event Keys

		#region UltraGridUIAProviderStub

		/// <summary>
		/// Inner class used to provide base implementation for the UltraControl's IRawElementProviderFragment UIA interface.
		/// </summary>
		protected internal class UltraGridUIAProviderStub : UltraControlUIAProviderStub
		{
			public UltraGridUIAProviderStub( UltraGridBase gridBase ) : base( gridBase )
			{
			}

			public UltraGridUIAProviderStub( UltraGridBase gridBase, IUltraControlElement controlElement )
				: base( gridBase, controlElement )
			{
			}

			/// <summary>
			/// When the point lands on a cell whose editor has its own provider, the editor's
			/// element is returned instead of the cell's.
			/// </summary>
			public override IRawElementProviderFragment ElementProviderFromPoint( Point clientPoint )
			{
				IRawElementProviderFragment fragment = base.ElementProviderFromPoint( clientPoint );
				if ( fragment == null )
					return null;

				// Defer to the cell's editor when it provides the element at the point.
				//
				RowColRegionIntersectionUIElement.CellUiaProviderStub cellStub =
					Infragistics.Win.UIAutomation.Utilities.GetStub( fragment ) as RowColRegionIntersectionUIElement.CellUiaProviderStub;
				if ( cellStub != null && cellStub.EditorUIAProviderStub != null )
				{
					IRawElementProviderFragment editorFragment = cellStub.EditorUIAProviderStub.ElementProviderFromPoint( clientPoint );
					if ( editorFragment != null )
						return editorFragment;
				}

				return fragment;
			}

			public override System.Windows.Automation.ControlType GetControlType()
			{
				return System.Windows.Automation.ControlType.Custom;
			}

			protected internal override string GetDefaultName()
			{
				// With a visible caption, the grid text becomes the name.
				UltraGrid grid = this.Grid;

				// if the caption is visible, use the text as its name
				if ( null != grid && grid.HasCaption )
					return grid.Text;

				return base.GetDefaultName();
			}

			public override IRawElementProviderFragment GetFocus()
			{
				return base.GetFocus();
			}

			protected override bool GetIsKeyboardFocusable()
			{
				return true;
			}

			#region Properties

			/// <summary>
			/// Returns this control's cast to an UltraGridBase.
			/// </summary>
			public UltraGridBase GridBase
			{
				get { return this.Context as UltraGridBase; }
			}

			private ColScrollRegion ActiveColScrollRegion
			{
				get
				{
					UltraGridBase gridBase = this.GridBase;

					if (gridBase == null)
						return null;

					ColScrollRegion scrollRegion = gridBase.ActiveColScrollRegion;

					if (scrollRegion == null)
						return null;

					return scrollRegion;
				}
			}

			private RowScrollRegion ActiveRowScrollRegion
			{
				get
				{
					UltraGridBase gridBase = this.GridBase;

					if (gridBase == null)
						return null;

					RowScrollRegion scrollRegion = gridBase.ActiveRowScrollRegion;

					if (scrollRegion == null)
						return null;

					return scrollRegion;
				}
			}

			private UltraGrid Grid
			{
				get { return this.GridBase as UltraGrid; }
			}

			#endregion // Properties

			#region Private Methods
            
			private IRawElementProviderFragment GetDataAreaUIElementProvider()
			{
				DataAreaUIElement dataAreaElement = this.GridBase.DisplayLayout.DataAreaElement;
				return dataAreaElement.UIAutomationProvider;
			}

			#endregion // Private Methods
		}

		#endregion UltraGridUIAProviderStub

		#region ColumnChooserCache class

		// Cached data used while dragging to or from the column chooser.
		//
		internal class ColumnChooserCache
		{
			internal UltraGridColumn[] dragColumns;
			internal UltraGridColumnChooser draggingColumnChooser;
			internal bool isDraggingGroupByButton;
			internal bool mouseHasBeenInGridWhileDragging;
			internal DefaultableBoolean droppedOverGroupByBox;
			internal DefaultableBoolean groupByButtonDroppedOverColumnHeaders;

			public ColumnChooserCache( )
			{
			}
		}
		#endregion // ColumnChooserCache class

		#region UltraGridBaseAccessibleObject
		/// <summary>
		/// Accessible object for the grid control.
		/// </summary>
		protected class UltraGridBaseAccessibleObject : UltraControlAccessibleObject
		{
			private UltraGridBase grid;

			public UltraGridBaseAccessibleObject( UltraGridBase grid ) : base( grid.ControlForGridDisplay )
			{
				this.grid = grid;
			}

			public override Rectangle Bounds	
			{
				get 
				{
					return base.Bounds;
				}
			}			

			/// <summary>
			/// Returns the accessible object of the root element's child element at the specified index.
			/// </summary>
			/// <param name="index"></param>
			/// <returns></returns>
			public override AccessibleObject GetChild( int index )
			{
				// Child order: the focused child at index 0 while the owner has focus, then the
				// accessible root children, then the rows collection, then the base children. When
				// focused with 3 accessible root children, index 0 is the focused child, 1 to 3
				// are the children, 4 is the rows, and 5 maps to base child 0. GetChildCount must
				// count the same way.
				UIElement root = grid.DisplayLayout.UIElementInternal;
				if ( null == root ) return null;

				if ( this.Owner.Focused )
				{
					AccessibleObject focusedChild = GetFocused( );
					// if focused child was asked for, return that instead of the child at that location.
					if (0 == index) 
					{
						root.VerifyChildElements();
						return focusedChild;
					}		
					index--;
				}

				for ( int i = 0; i < root.ChildElements.Count; i++ ) 
				{
					UIElement child = root.ChildElements[ i ];
					if ( !child.IsAccessibleElement ) 
						continue;
					
					if ( index-- == 0 ) 
						return child.AccessibilityInstance;
				}

				if (index == 0)
					return grid.CreateAccessibilityInstance(grid.Rows);
				else
					index--;

				return base.GetChild(index);
			}

			/// <summary>
			/// Returns the number of accessible children.
			/// </summary>
			public override int GetChildCount()
			{
				int cntr = 0;
				UIElement root = grid.DisplayLayout.UIElementInternal;

				if ( null == root ) return 0;

				if ( this.Owner.Focused )
					cntr++;

				for ( int i = 0; i < root.ChildElements.Count; i++ ) 
				{
					UIElement child = root.ChildElements[ i ];
					if ( !child.IsAccessibleElement ) continue;
					
					cntr++;
				}
				// One slot for the rows collection, matching GetChild.
				cntr++;

				cntr += base.GetChildCount();
                
				return cntr;
			}

			/// <summary>
			/// Returns the focused child if the grid or the grid's controls have focus.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetFocused()
			{
				// A focused grid reports the active cell's focused object, else the active row,
				// else itself. An unfocused grid reports its focused child control, if any.
				if ( this.grid.Focused )
				{
					if ( null != this.grid.ActiveRow )
					{
						if ( this.grid is UltraGrid )
						{
							UltraGridCell activeCell = ( (UltraGrid)this.grid ).ActiveCell;

							if ( null != activeCell )
								return activeCell.AccessibilityObject.GetFocused( );
						}

						return this.grid.ActiveRow.AccessibilityObject;
					}
					else
					{
						return this;
					}
				}
				else
				{
					// pick the appropriate child if it exists
					//
					return base.GetFocusedChildControl();
				}
			}

			/// <summary>
			/// Returns the selected child of the active cell, if any.
			/// </summary>
			public override AccessibleObject GetSelected( )
			{
				if ( this.grid.Focused && null != this.grid.ActiveRow && this.grid is UltraGrid )
				{
					UltraGridCell activeCell = ( (UltraGrid)this.grid ).ActiveCell;
					if ( null != activeCell )
						return activeCell.AccessibilityObject.GetSelected( );
				}

				return null;
			} 

			/// <summary>
			/// Call into the root element's HitTest method.
			/// </summary>
			/// <param name="x"></param>
			/// <param name="y"></param>
			/// <returns></returns>
			public override AccessibleObject HitTest(int x, int y)
			{
				// A hit on anything other than this object is returned unchanged; otherwise the
				// root element resolves the point.
				AccessibleObject childObject = base.HitTest(x, y);
				if ( childObject != this )
					return childObject;

				UIElement root = grid.DisplayLayout.UIElementInternal;
				if ( null == root ) return null;

				return root.HitTest(x, y);
			}

			/// <summary>
			/// Call into the root elements Navigate method.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				UIElement root = grid.DisplayLayout.UIElementInternal;
				if ( null == root ) return null;

				return root.Navigate( navdir );
			}

			/// <summary>
			/// Returns the role of the grid, taking an explicitly set AccessibleRole into account.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// An explicit AccessibleRole wins. Otherwise the role is Client under coded UI
					// testing and Table elsewhere.
					if (this.grid.AccessibleRole != AccessibleRole.Default)
						return base.Role;
					else if (UltraControlBase.UIAutomationForCodedUITestingEnabled)
						return AccessibleRole.Client;
					else
						return AccessibleRole.Table;
				}			
			}

			/// <summary>
			/// Returns the owning control.
			/// </summary>
			public UltraGridBase Grid
			{
				get
				{
					return this.grid;
				}
			}
		}
		#endregion //UltraGridBaseAccessibleObject

		#region CommitRowCallback

		private class CommitRowCallback : IRowCallback
		{
			internal CommitRowCallback( )
			{
			}

			#region IRowCallback Members

			/// <summary>
			/// Rows changed by the user or by calc are updated, except untouched template add-rows.
			/// The return value is true for every row.
			/// </summary>
			public bool ProcessRow( UltraGridRow row )
			{
				if ( null != row )
				{
					if ( row.DataChanged || row.dataChangedViaCalcManager )
						if ( ! row.IsUnModifiedAddRowFromTemplate )
							row.Update( );
				}

				return true;
			}

			#endregion
		}

		#endregion // CommitRowCallback
	}
}
