/*
 * Computes and caches the layout of a print preview control: screen DPI, page number label sizes,
 * the client area, rows of pages grouped into fixed rows that each carry their own zoom, and the
 * scroll bar ranges laid over them. Cached values are guarded by dirty flags; Dirty sets flags and
 * cascades to the parts that depend on them, and VerifyMetrics recomputes only the requested dirty
 * parts, in dependency order, when a property reads them. The vertical scroll range is the fixed
 * rows' ranges placed back to back, so most position math subtracts the visible fixed row's
 * VerticalScrollOrigin to get coordinates inside that row. The thumbnail control uses the same
 * class to turn its clicks and drags into scroll positions on the linked preview control's
 * metrics. View history, the current page and the visible zoom are tracked here too, and their
 * change events go to the control only after verification has finished.
 */
#region Infragistics using NAMESPACES

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using Infragistics.Shared;
using System.Security;

#endregion // Infragistics using NAMESPACES

#region Infragistics using


using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.InteropServices;





using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared.Serialization;
using System.Drawing.Drawing2D;
using Infragistics.Win.Misc;
using System.Resources;



#endregion // Infragistics using

namespace Infragistics.Win.Printing
{
	#region Class PreviewMetrics
	
	/// <summary>
	/// One instance belongs to one preview or thumbnail control; the two scroll bar infos are
	/// created lazily by their properties and unhooked and disposed in OnDispose.
	/// </summary>
	internal class PreviewMetrics : DisposableObject
	{
		#region Private Vars

		private UltraPrintPreviewControlBase control;
		/// <summary>
		/// Starts fully dirty, so the first read of any verified property builds every part of the
		/// layout.
		/// </summary>
		private MetricsDirtyStates dirtyState = MetricsDirtyStates.All;
		/// <summary>
		/// Empty until the Dpi property first asks for it; CalculateDpi fills it from the control's
		/// graphics.
		/// </summary>
		private PointF dpi = PointF.Empty;
		/// <summary>
		/// Empty arrays rather than null, so Length checks and binary searches work before any
		/// layout exists.
		/// </summary>
		private PreviewRow[] previewRows = new PreviewRow[ 0 ];
		private FixedPreviewRow[] fixedRows = new FixedPreviewRow[ 0 ];
		/// <summary>
		/// Pixel extents added to a row for page number labels; zero until
		/// CalculatePageNumberSizeInfo runs, and reset to zero whenever page number sizes are
		/// marked dirty.
		/// </summary>
		private int pageNumberExtraRowWidth;
		private int pageNumberExtraRowHeight;
		private Size pageNumberTextSize = Size.Empty;
		/// <summary>
		/// Border style seen at the last client area verification; OnPropertyChanged compares its
		/// widths with the new style's widths to decide whether the client area changed.
		/// </summary>
		private UIElementBorderStyle lastBorderStyle;
		private UIElementBorderWidths borderWidth;
		private UltraWinScrollBar.ScrollBarInfo vertScrollInfo;
		private UltraWinScrollBar.ScrollBarInfo horzScrollInfo;
		/// <summary>
		/// Size.Empty means "not computed"; ActualClientSize recomputes it, and Dirty with
		/// ClientAreaSizeInfo empties it again.
		/// </summary>
		private Size calculatedClientAreaSize = Size.Empty;
		
		/// <summary>
		/// Last vertical value that was applied; AdjustVerticalScrollValueForFixedRows compares it
		/// with a fixed row's edges to decide whether a scroll may cross into the next fixed row.
		/// </summary>
		private int lastHorzScrollValue;
		private int lastVertScrollValue;
		/// <summary>
		/// Vertical value at the start of a thumb drag, reported by VerticalScrollValue while
		/// deferred scrolling leaves the layout unchanged.
		/// </summary>
		private int preScrollTrackMoveValue;
		private bool isScrollTrackValueSet = false;

		/// <summary>
		/// Index into fixedRows of the fixed row being shown; read through VisibleFixedRow, which
		/// clamps it.
		/// </summary>
		private int visibleFixedRow;
		/// <summary>
		/// Set only while VerifyMetrics runs; the change-notification helpers check it and hold
		/// back their events so the control never sees half-computed metrics.
		/// </summary>
		private bool isInVerifyMetrics = false;
		
		/// <summary>
		/// Range of preview row indexes under the viewport, set by ProcessVertScrollPosChanged.
		/// </summary>
		private int firstPreviewRowInView;
		private int lastPreviewRowInView;
		/// <summary>
		/// Records that a visible-pages notification was held back during verification, so
		/// VerifyMetrics can raise it afterwards.
		/// </summary>
		private bool isVisPageChangeEventPending;
		private const double InvalidVisibleZoom = double.NaN;
		/// <summary>
		/// NaN so the first real zoom compared in CheckForCurrentZoomChange counts as a change and
		/// raises the event.
		/// </summary>
		private double lastVisibleZoom = PreviewMetrics.InvalidVisibleZoom;

		/// <summary>
		/// Appearance flags handed to the resolve calls for page number and ruler appearances;
		/// callers reset their copy before each resolve because it is passed by reference.
		/// </summary>
		private const AppearancePropFlags ResolveAppearancePropFlags = (AppearancePropFlags)0x3E00008;

		// View History State
		private HistoryList history;
		/// <summary>
		/// True while GoToView applies a history entry, so the setting changes and scrolling it
		/// causes add no new entries.
		/// </summary>
		private bool changingHistoryItems;
		/// <summary>
		/// Nesting count of SuspendMetricsHistoryAdditions calls; entries that verification would
		/// add are skipped while it is above zero.
		/// </summary>
		private int suspendMetricsHistoryCount;
		private const int DefaultHistoryDepth = 75;

		/// <summary>
		/// Holds an invalid value used internally in the Control.
		/// </summary>
		internal const int InvalidCurrentPage = -1;

		/// <summary>
		/// Last page reported through OnCurrentPageChanged, as a zero-based index or
		/// InvalidCurrentPage.
		/// </summary>
		private int lastCurrentPage = PreviewMetrics.InvalidCurrentPage;
		/// <summary>
		/// Position to restore after the next full verification; UpperLeftOrigin means the
		/// top-left, and null means no position is restored.
		/// </summary>
		private PageOffsetInfo currentPageOffset = PageOffsetInfo.UpperLeftOrigin;
		
		/// <summary>
		/// Guards RestorePageOffsetInfo against re-entry and keeps StoreCurrentPageOffset from
		/// overwriting the offset while it is being applied.
		/// </summary>
		private bool isRestoringPageOffsetInfo = false;

		// Accessibility
		//
		private AccessibleObject[] pageAccessibleObjects;

		/// <summary>
		/// When true, the next verification that leaves every part clean adds a view history entry;
		/// AddToViewHistory(true) consumes it.
		/// </summary>
		private bool verifyMetricsUpdateHistory = true;

		private bool isUpdatingFixedRow = false;

		private RulerInfo rulerInfo;
		internal const int RulerPadding = 3;
		/// <summary>
		/// Height of the horizontal ruler and width of the vertical ruler in pixels, measured
		/// during ruler verification.
		/// </summary>
		private int rulerExtent;

		#endregion // Private Vars

		#region Constructor

		/// <summary>
		/// Only the full preview control gets a view history; for the thumbnail history stays null,
		/// so every history member does nothing and MaxHistoryDepth's setter throws.
		/// </summary>
		internal PreviewMetrics( UltraPrintPreviewControlBase control )
		{
			this.control = control;

			if ( control is UltraPrintPreviewControl )
				this.history = new HistoryList( PreviewMetrics.DefaultHistoryDepth );
		}

		#endregion // Constructor
		
		#region Properties

		#region Private/Internal Properties

		/// <summary>
		/// Computed on first use; if the control is disposed CalculateDpi leaves the value empty,
		/// so the next read tries again.
		/// </summary>
		private PointF Dpi
		{
			get
			{
				if ( this.dpi.IsEmpty )
					this.CalculateDpi( );

				return this.dpi;
			}
		}

		internal UltraPrintPreviewControlBase Control
		{
			get { return this.control; }
		}

		private FixedPreviewRow[] FixedRows
		{
			get { return this.fixedRows; }
		}

		private PreviewRow[] PreviewRows
		{
			get { return this.previewRows; }
		}

		/// <summary>
		/// Returns -1 when there is no layout, and otherwise clamps the stored index to the last
		/// fixed row, so an index kept from a longer layout stays usable.
		/// </summary>
		private int VisibleFixedRow
		{
			get
			{
				if ( this.fixedRows == null || this.fixedRows.Length == 0 )
					return -1;

				return Math.Min( this.fixedRows.Length - 1, this.visibleFixedRow );
			}
			// Marks the horizontal scroll info dirty because the horizontal range depends on the
			// width of the fixed row in view.
			set
			{
				if ( this.visibleFixedRow == value )
					return;

				bool wasUpdatingFixedRow = this.isUpdatingFixedRow;
				this.isUpdatingFixedRow = true;

				try
				{
					// Dirty runs before the new index is stored, so the page offset it may capture
					// is measured against the fixed row still on screen.
					this.Dirty( MetricsDirtyStates.HorzScrollInfo );
					this.visibleFixedRow = value;
				}
				finally
				{
					this.isUpdatingFixedRow = wasUpdatingFixedRow;
				}
			}
		}

		private UIElementBorderWidths BorderWidth
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.ClientAreaSizeInfo );
				return this.borderWidth;
			}
		}

		/// <summary>
		/// During a deferred thumb drag the scroll bar moves but the layout does not, so the value
		/// from before the drag is reported until the drag ends.
		/// </summary>
		private int VerticalScrollValue
		{
			get
			{
				if ( this.isScrollTrackValueSet && this.Control.ScrollModeResolved == UltraWinScrollBar.ScrollMode.Deferred )
					return this.preScrollTrackMoveValue;

				return this.lastVertScrollValue;
			}
		}

		/// <summary>
		/// The viewport as a rectangle in the coordinates of the visible fixed row: X is the
		/// horizontal value, Y is the vertical value minus the fixed row's scroll origin.
		/// </summary>
		private Rectangle CalculatedClientArea
		{
			get { return this.CalculateClientArea( this.VerticalScrollValue ); }
		}

		/// <summary>
		/// Where the page area starts inside the control: the left and top border widths plus any
		/// ruler extents.
		/// </summary>
		private Point ClientAreaOffset
		{
			get
			{
				Point ptOffset = new Point( this.BorderWidth.Left, this.BorderWidth.Top );

				ptOffset.X += this.VerticalRulerWidth;
				ptOffset.Y += this.HorizontalRulerHeight;
				
				return ptOffset;
			}
		}

		#endregion // Private/Internal Properties

		#region Public/Internal Properties

		#region PageNumberExtraRowWidth

		/// <summary>
		/// Returns the label width only in LeftOfRow style, so layout code can add it without
		/// checking the style.
		/// </summary>
		internal int PageNumberExtraRowWidth
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.PageNumberSizeInfo );

				if ( this.control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
					return this.pageNumberExtraRowWidth;

				return 0;
			}
		}

		#endregion // PageNumberExtraRowWidth

		#region PageNumberExtraRowHeight

		/// <summary>
		/// Returns the label height only in BelowEachPage style.
		/// </summary>
		internal int PageNumberExtraRowHeight
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.PageNumberSizeInfo );

				if ( this.control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.BelowEachPage )
					return this.pageNumberExtraRowHeight;

				return 0;
			}
		}

		#endregion // PageNumberExtraRowHeight

		#region FirstVisibleRow

		internal int FirstVisibleRow
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				return this.firstPreviewRowInView;
			}
		}

		#endregion // FirstVisibleRow
        
		#region MaximumVisibleRow

		internal int MaximumVisibleRow
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				return this.lastPreviewRowInView;
			}
		}

		#endregion // MaximumVisibleRow
        
		#region FirstVisibleRowVerticalOffset

		/// <summary>
		/// Top of the first visible row relative to the viewport; with a vertical value of 120, a
		/// fixed row origin of 100 and a row origin of 30, the result is 30 - 20 = 10.
		/// </summary>
		internal int FirstVisibleRowVerticalOffset
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				int vertScrollOffset = this.VerticalScrollValue - this.FixedRows[ this.VisibleFixedRow ].VerticalScrollOrigin;
				
				return this.previewRows[ this.FirstVisibleRow ].FixedRowOriginY - vertScrollOffset;
			}
		}

		#endregion // FirstVisibleRowVerticalOffset

		#region HorizontalOffset

		/// <summary>
		/// Negative horizontal value shifted by the 4-pixel start offset that layout places before
		/// the first page of a row.
		/// </summary>
		internal int HorizontalOffset
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );
				return -this.HorizontalScrollInfo.Value + 4;
			}
		}

		#endregion // HorizontalOffset

		#region PageNumberTextSize

		internal Size PageNumberTextSize
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.PageNumberSizeInfo );

				return this.pageNumberTextSize;
			}
		}

		#endregion // PageNumberTextSize

		#region VisibleRowAreaSize

		internal Size VisibleRowAreaSize
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				int visibleFixedRow = this.VisibleFixedRow;
				return new Size( this.FixedRows[ visibleFixedRow ].PixelWidth, this.FixedRows[ visibleFixedRow ].PixelHeight );
			}
		}

		#endregion // VisibleRowAreaSize

		#region VisibleZoom

		/// <summary>
		/// Zoom of the fixed row in view, or 0 when no layout exists.
		/// </summary>
		internal double VisibleZoom
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );
				if ( this.FixedRows.Length == 0 )
					return 0;

				return this.FixedRows[ this.VisibleFixedRow ].Zoom;
			}
		}

		#endregion // VisibleZoom

		#region IsVerticalScrollBarRequired

		public bool IsVerticalScrollBarRequired
		{
			get
			{
				if ( this.Control.Settings.ZoomMode != ZoomMode.Standard && this.Control.Settings.ZoomMode != ZoomMode.AutoFlow )
					return true;

				if ( this.Control.Settings.Rows > 0 )
				{
					int totalPages = this.Control.PageCount;
					int previewsPerPage = this.Control.ColumnsResolved * this.Control.Settings.Rows;
					return true;
				}

				return true;
			}
		}

		#endregion // IsVerticalScrollBarRequired

		#region IsHorizontalScrollBarRequired

		public bool IsHorizontalScrollBarRequired
		{
			get
			{
				if ( this.Control.Settings.ZoomMode != ZoomMode.Standard )
				{
					switch ( this.Control.Settings.ZoomMode )
					{
						case ZoomMode.MarginsWidth:
						case ZoomMode.PageWidth:
							return true;
					}
				}

				return true;
			}
		}

		#endregion // IsHorizontalScrollBarRequired

		#region VerticalScrollInfo

		/// <summary>
		/// Created on first use with a placeholder range; verification sets the real range. Both
		/// handlers are hooked here and unhooked in OnDispose.
		/// </summary>
		internal UltraWinScrollBar.ScrollBarInfo VerticalScrollInfo
		{
			get
			{
				if ( this.vertScrollInfo == null )
				{
					this.vertScrollInfo = new UltraWinScrollBar.ScrollBarInfo( this.Control, Orientation.Vertical, null );
					this.vertScrollInfo.AutoDisable = true;
					this.vertScrollInfo.ScrollBarLook = this.Control.Settings.ScrollBarLook;
					this.vertScrollInfo.Initialize( 0, 0, 1, 1 );
					this.vertScrollInfo.SetFocusOnClick = false;

                    this.vertScrollInfo.Scroll += new ScrollEventHandler( this.OnVerticalScroll );
					this.vertScrollInfo.ValueChanged += new EventHandler( this.OnVerticalScrollValueChanged );
				}

				return this.vertScrollInfo;
			}
		}

		#endregion // VerticalScrollInfo

		#region HorizontalScrollInfo

		/// <summary>
		/// Same lazy creation as VerticalScrollInfo, hooked to the horizontal handlers.
		/// </summary>
		internal UltraWinScrollBar.ScrollBarInfo HorizontalScrollInfo
		{
			get
			{
				if ( this.horzScrollInfo == null )
				{
					this.horzScrollInfo = new UltraWinScrollBar.ScrollBarInfo( this.Control, Orientation.Horizontal, null );
					this.horzScrollInfo.AutoDisable = true;
					this.horzScrollInfo.ScrollBarLook = this.Control.Settings.ScrollBarLook;
					this.horzScrollInfo.Initialize( 0, 0, 1, 1 );
					this.horzScrollInfo.SetFocusOnClick = false;
                    
					this.horzScrollInfo.ValueChanged += new EventHandler( this.OnHorizontalScrollValueChanged );
					this.horzScrollInfo.Scroll += new ScrollEventHandler( this.OnHorizontalScroll );
				}

				return this.horzScrollInfo;
			}
		}

		#endregion // HorizontalScrollInfo

		#region ActualClientSize

		/// <summary>
		/// Control size minus visible scroll bars, borders and rulers, cached until the client area
		/// is marked dirty; an empty control size returns Empty without caching.
		/// </summary>
		internal Size ActualClientSize
		{
			get
			{
				if ( this.Control.Size.IsEmpty)
					return Size.Empty;

				if ( this.calculatedClientAreaSize.IsEmpty)
				{
					// Clears the flag first so the BorderWidth read below does not start another
					// client area verification that would call back into this property.
					this.dirtyState &= ~MetricsDirtyStates.ClientAreaSizeInfo;

					// Calculate the size locally and assign it to the member variable at the end.
					Size controlSize = this.Control.Size;
					if ( this.Control.IsVerticalScrollBarVisible )
						controlSize.Width -= this.Control.VerticalScrollBarWidth;

					if ( this.Control.IsHorizontalScrollBarVisible )
						controlSize.Height -= this.Control.HorizontalScrollBarHeight;

					UIElementBorderWidths borderWidths = this.BorderWidth;

					// For example, an 800 x 600 control with both 17-pixel scroll bars shown and
					// 2-pixel borders gives 800 - 17 - 4 = 779 by 600 - 17 - 4 = 579.
					controlSize.Width -= borderWidths.Left + borderWidths.Right;
					controlSize.Height -= borderWidths.Top + borderWidths.Bottom;

					controlSize.Width -= this.VerticalRulerWidth;
					controlSize.Height -= this.HorizontalRulerHeight;

					this.calculatedClientAreaSize = controlSize;
				}

				return this.calculatedClientAreaSize;
			}
		}

		#endregion // ActualClientSize

		#region VisibleFixedRowScrollTop

		/// <summary>
		/// Top and bottom of the visible fixed row's segment of the vertical scroll range.
		/// </summary>
		internal int VisibleFixedRowScrollTop
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );
				return this.fixedRows[ this.VisibleFixedRow ].VerticalScrollOrigin;
			}
		}

		#endregion // VisibleFixedRowScrollTop
        
		#region VisibleFixedRowScrollBottom

		internal int VisibleFixedRowScrollBottom
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );
				return this.fixedRows[ this.VisibleFixedRow ].VerticalScrollBottom;
			}
		}

		#endregion // VisibleFixedRowScrollBottom

		#region FirstPossiblePageInView

		/// <summary>
		/// First page of the first row under the viewport, or -1 when no row is in view.
		/// </summary>
		internal int FirstPossiblePageInView
		{
			get 
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				if ( this.firstPreviewRowInView < 0 )
					return -1;

				return this.PreviewRows[ this.firstPreviewRowInView ].FirstPage;
			}
		}

		#endregion // FirstPossiblePageInView

		#region LastPossiblePageInView

		/// <summary>
		/// Last page of the last row under the viewport, or -1 when no row is in view.
		/// </summary>
		internal int LastPossiblePageInView 
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );

				if ( this.lastPreviewRowInView < 0 )
					return -1;

				return this.PreviewRows[ this.lastPreviewRowInView ].LastPage;
			}
		}

		#endregion // LastPossiblePageInView

		#region PreviewMouseActionResolved

		/// <summary>
		/// Gives None for the thumbnail and whenever the preview control reports that the resolved
		/// action cannot be performed.
		/// </summary>
		internal PreviewMouseAction PreviewMouseActionResolved
		{
			get
			{
				UltraPrintPreviewControl upc = this.Control as UltraPrintPreviewControl;
				if ( null != upc )
				{
					PreviewMouseAction ma = upc.MouseActionResolved;
					if ( ! upc.CanPerformMouseAction( ma ) )
						return PreviewMouseAction.None;

					return ma;
				}

				return PreviewMouseAction.None;
			}
		}

		#endregion // PreviewMouseActionResolved

		#region IsVerifyingMetrics

		internal bool IsVerifyingMetrics
		{
			get { return this.isInVerifyMetrics; }
		}

		#endregion // IsVerifyingMetrics

		#region CurrentZoom

		internal double CurrentZoom
		{
			get
			{
				this.VerifyMetrics( MetricsDirtyStates.All );
				return this.lastVisibleZoom;
			}
		}

		#endregion // CurrentZoom

		#region CanGoToPreviousView

		/// <summary>
		/// False for the thumbnail, which has no history.
		/// </summary>
		internal bool CanGoToPreviousView
		{
			get { return this.history != null && this.history.CanMoveBack; }
		}

		#endregion // CanGoToPreviousView

		#region CanGoToNextView

		internal bool CanGoToNextView
		{
			get { return this.history != null && this.history.CanMoveForward; }
		}

		#endregion // CanGoToNextView

		#region HasPreviousPage

		internal bool HasPreviousPage
		{
			get
			{				
				if ( control.PageCount == 0 )
					return false;

				return( this.GetCurrentPage() > 0 );
			}
		}

		#endregion // HasPreviousPage

		#region HasNextPage

		/// <summary>
		/// False on the last page; true when some later page lies below the viewport; otherwise
		/// true only while the final preview row still has a page that is not fully visible.
		/// </summary>
		internal bool HasNextPage
		{
			get
			{				
				if ( control.PageCount == 0 )
					return false;

				int currentPage = this.GetCurrentPage();
				if ( currentPage == this.control.PageCount - 1 )
					return false;

				if ( this.LastPossiblePageInView < this.control.PageCount - 1 )
					return true;

				// If the last page, or the first page of the last preview row, is not fully
				// visible then there is still a next page to scroll to.
				// 
				int previewRow = this.PreviewRows.Length - 1;
				if ( this.PreviewRows[ previewRow ].FirstPage == this.PreviewRows[ previewRow ].LastPage )
					return ! this.IsPageFullyInView( this.PreviewRows[ previewRow ].LastPage );
				else
					return ! this.IsPageFullyInView( this.PreviewRows[ previewRow ].LastPage ) || ! this.IsPageFullyInView( this.PreviewRows[ previewRow ].FirstPage );
			}
		}

		#endregion // HasNextPage

		#region HorizontalRulerHeight

		internal int HorizontalRulerHeight
		{
			get
			{
				if ( !this.UsesRulerInfo )
					return 0;

				if ( this.control is UltraPrintPreviewControl )
				{
					this.VerifyMetrics( MetricsDirtyStates.RulerInfo );
					return this.rulerExtent;	
				}

				return 0;
			}
		}

		#endregion // HorizontalRulerHeight

		#region VerticalRulerWidth

		internal int VerticalRulerWidth
		{
			get
			{
				if ( !this.UsesRulerInfo )
					return 0;

				if ( this.control is UltraPrintPreviewControl )
				{
					this.VerifyMetrics( MetricsDirtyStates.RulerInfo );
					return this.rulerExtent;	
				}

				return 0;
			}
		}

		#endregion // VerticalRulerWidth

		#region RulerInfo

		internal RulerInfo RulerInfo
		{
			get
			{
				if ( this.rulerInfo == null )
					this.rulerInfo = new RulerInfo( this );

				return this.rulerInfo;
			}
		}

		#endregion // RulerInfo

		#region UsesRulerInfo

		internal bool UsesRulerInfo
		{
			get
			{
				return false;
			}
		}

		#endregion // UsesRulerInfo
		
		#region VerticalScrollInfoExists
		internal bool HasVerticalScrollInfo
		{
			get
			{
				return this.vertScrollInfo != null;
			}
		}
		#endregion //VerticalScrollInfoExists

		#region HasHorizontalScrollInfo

		internal bool HasHorizontalScrollInfo
		{
			get
			{
				return this.horzScrollInfo != null;
			}
		}

		#endregion // HasHorizontalScrollInfo

		#endregion // Public/Internal Properties

		#region Max History Depth

		/// <summary>
		/// The getter reports 0 without a history; the setter throws for the thumbnail, which has
		/// none.
		/// </summary>
		internal int MaxHistoryDepth
		{
			get
			{
				if ( null != this.history )
					return this.history.MaxDepth;
				else
					return 0;
			}
			set
			{
				if ( null == this.history )
					throw new InvalidOperationException( );

				this.history.MaxDepth = value;
			}
		}

		#endregion // Max History Depth

		#endregion // Properties

		#region Methods

		#region Private/Internal Methods

		#region OnFontChanged

		/// <summary>
		/// A font change alters page number label size and ruler size, and through them the layout
		/// and client area.
		/// </summary>
		internal void OnFontChanged( )
		{
			this.Dirty( MetricsDirtyStates.PageNumberSizeInfo );
			this.Dirty( MetricsDirtyStates.RulerInfo );
		}

		#endregion // OnFontChanged

		#region OnClientAreaChanged

		internal void OnClientAreaChanged( )
		{
			this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo );
		}

		#endregion // OnClientAreaChanged

		#region OnPreviewPagesReset

		/// <summary>
		/// New pages invalidate everything: the next verification starts at the top-left, history
		/// is cleared, cached accessible objects are dropped because the page count may differ, and
		/// an entry is recorded once layout is clean.
		/// </summary>
		internal void OnPreviewPagesReset( )
		{
			this.Dirty( MetricsDirtyStates.All );
			this.ResetPageOffsetInfo( true );
			this.ResetViewHistory( false );

			this.pageAccessibleObjects = null;

			this.verifyMetricsUpdateHistory = true;
		}

		#endregion // OnPreviewPagesReset

		#region OnPropertyChanged

		/// <summary>
		/// Maps a property change to the dirty parts it affects; changes during initialization or
		/// disposal are ignored, and properties that do not change geometry return at once.
		/// </summary>
		internal void OnPropertyChanged( PropChangeInfo pci )
		{
			if ( this.control.IsInitializing )
				return;

			if ( this.control.Disposing )
				return;

			if ( pci.PropId is UltraPrintPreviewControlPropertyIds )
			{
				switch ( (UltraPrintPreviewControlPropertyIds)pci.PropId )
				{
					case UltraPrintPreviewControlPropertyIds.ScrollBarLook:
					case UltraPrintPreviewControlPropertyIds.AcceptsFocus:
					case UltraPrintPreviewControlPropertyIds.ScrollMode:
					case UltraPrintPreviewControlPropertyIds.ScrollTipStyle:
					case UltraPrintPreviewControlPropertyIds.MouseAction:
					case UltraPrintPreviewControlPropertyIds.DisplayPreviewStatus:
					case UltraPrintPreviewControlPropertyIds.AutoGeneratePreview:
					case UltraPrintPreviewControlPropertyIds.MousePanning:
					case UltraPrintPreviewControlPropertyIds.MaximumPreviewPages:
					case UltraPrintPreviewControlPropertyIds.ViewBoxAppearance:
						return;
					case UltraPrintPreviewControlPropertyIds.Settings:
						// A nested settings change carries its own trigger, which is handled as if
						// it had been raised directly; replacing the settings object without a
						// trigger invalidates everything.
						if ( null != pci.Trigger )
						{
							this.OnPropertyChanged( pci.Trigger );
						}
						else
						{
							this.Dirty( MetricsDirtyStates.All );

							this.verifyMetricsUpdateHistory = true;
						}
						return;
					case UltraPrintPreviewControlPropertyIds.ShowHorizontalScrollBar:
					case UltraPrintPreviewControlPropertyIds.ShowVerticalScrollBar:
						this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo | MetricsDirtyStates.HorzScrollInfo | MetricsDirtyStates.VertScrollInfo );
						return;
					case UltraPrintPreviewControlPropertyIds.BorderStyle:
						// Border widths are compared rather than styles, since two styles with
						// equal widths leave the client area unchanged.
						UIElementBorderWidths oldBorderWidth = DrawUtility.CalculateBorderWidths( lastBorderStyle, Border3DSide.All, ((IUltraControlElement)this.control).MainUIElement );
						UIElementBorderWidths newBorderWidth = DrawUtility.CalculateBorderWidths( this.control.BorderStyleResolved, Border3DSide.All, ((IUltraControlElement)this.control).MainUIElement );

						if ( oldBorderWidth.Left != newBorderWidth.Left || oldBorderWidth.Top != newBorderWidth.Top ||
							oldBorderWidth.Right != newBorderWidth.Right || oldBorderWidth.Bottom != newBorderWidth.Bottom )
							this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo );

						return;
					case UltraPrintPreviewControlPropertyIds.PageNumberDisplayStyle:
						this.Dirty( MetricsDirtyStates.Layout );
						return;
					case UltraPrintPreviewControlPropertyIds.Appearance:
					case UltraPrintPreviewControlPropertyIds.PageAppearance:
					case UltraPrintPreviewControlPropertyIds.PageNumberAppearance:
					case UltraPrintPreviewControlPropertyIds.CurrentPageNumberAppearance:
					case UltraPrintPreviewControlPropertyIds.CurrentPageAppearance:
						// Only a font change (as opposed to ForeColor, BackColor etc.) affects the metrics.
						// 
						if ( null == pci.Trigger ||
							Infragistics.Win.Misc.Utilities.IsFontDataChange( pci.Trigger ) )	
							this.OnFontChanged( );

						return;

					// In the fit modes the zoom is derived from the client size, so a Zoom value
					// only changes layout in Standard and AutoFlow modes.
					case UltraPrintPreviewControlPropertyIds.Zoom:
						if ( Control.Settings.ZoomMode != ZoomMode.Standard
							&& Control.Settings.ZoomMode != ZoomMode.AutoFlow )
							return;

						this.verifyMetricsUpdateHistory = true;
						this.Dirty( MetricsDirtyStates.Layout );
						break;
					case UltraPrintPreviewControlPropertyIds.ZoomMode:
					case UltraPrintPreviewControlPropertyIds.Columns:
					case UltraPrintPreviewControlPropertyIds.Rows:
						this.verifyMetricsUpdateHistory = true;
						this.Dirty( MetricsDirtyStates.Layout );
						break;
				}
			}
			else if ( pci.PropId is UltraControlPropIds )
			{
				switch( (UltraControlPropIds)pci.PropId )
				{
					case UltraControlPropIds.RightToLeft:
						this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo );
						break;
				}
			}
		}

		#endregion // OnPropertyChanged

		#region OnPreviewPagesGenerated

		/// <summary>
		/// Regenerated pages invalidate all layout; accessible objects are recreated lazily for the
		/// new page count.
		/// </summary>
		internal void OnPreviewPagesGenerated( )
		{
			this.Dirty( MetricsDirtyStates.All );

			this.pageAccessibleObjects = null;
		}

		#endregion // OnPreviewPagesGenerated

		#region ConvertToDisplaySize

		#region Convert Sizes

		#region Convert Display to Actual Size Methods

		#region ConvertToDisplaySize
		
		/// <summary>
		/// Converts hundredths of an inch to pixels as value / 100 * dpi * zoom; 850 hundredths at
		/// 96 dpi and zoom 0.5 gives 8.5 * 96 * 0.5 = 408 pixels.
		/// </summary>
		internal SizeF ConvertToDisplaySize( SizeF sizeInHundredsOfAnInch, float zoom )
		{
			return new SizeF( ConvertToDisplaySize( sizeInHundredsOfAnInch.Width, zoom, this.Dpi.X ), 
				ConvertToDisplaySize( sizeInHundredsOfAnInch.Height, zoom, this.Dpi.Y ) );
		}

		internal Size ConvertToDisplaySize( Size sizeInHundredsOfAnInch, float zoom )
		{
			return new Size( ConvertToDisplaySize( sizeInHundredsOfAnInch.Width, zoom, this.Dpi.X ), 
				ConvertToDisplaySize( sizeInHundredsOfAnInch.Height, zoom, this.Dpi.Y ) );
		}

		internal Point ConvertToDisplaySize( Point ptInHundredsOfAnInch, float zoom )
		{
			return new Point( ConvertToDisplaySize( ptInHundredsOfAnInch.X, zoom, this.Dpi.X ), 
				ConvertToDisplaySize( ptInHundredsOfAnInch.Y, zoom, this.Dpi.Y ) );
		}

		internal PointF ConvertToDisplaySize( PointF ptInHundredsOfAnInch, float zoom )
		{
			return new PointF( ConvertToDisplaySize( ptInHundredsOfAnInch.X, zoom, this.Dpi.X ), 
				ConvertToDisplaySize( ptInHundredsOfAnInch.Y, zoom, this.Dpi.Y ) );
		}

		internal Rectangle ConvertToDisplaySize( Rectangle rectInHundredsOfAnInch, float zoom )
		{
			return new Rectangle( this.ConvertToDisplaySize( rectInHundredsOfAnInch.Location, zoom ),
				this.ConvertToDisplaySize( rectInHundredsOfAnInch.Size, zoom ) );
		}

		internal RectangleF ConvertToDisplaySize( RectangleF rectInHundredsOfAnInch, float zoom )
		{
			return new RectangleF( this.ConvertToDisplaySize( rectInHundredsOfAnInch.Location, zoom ),
				this.ConvertToDisplaySize( rectInHundredsOfAnInch.Size, zoom ) );
		}

		/// <summary>
		/// Re-expresses a rectangle measured at one zoom at another zoom by going back to
		/// hundredths of an inch with the old zoom and forward with the new one.
		/// </summary>
		internal RectangleF ConvertToDisplaySize( RectangleF rectInHundredsOfAnInch, float oldZoom, float newZoom )
		{
			RectangleF rectAtOldZoom = this.ConvertToActualSize( rectInHundredsOfAnInch, oldZoom );
			return this.ConvertToDisplaySize( rectAtOldZoom, newZoom );
		}

		internal PointF ConvertToDisplaySize( PointF value, float oldZoom, float newZoom )
		{
			PointF valueAtOldZoom = this.ConvertToActualSize( value, oldZoom );
			return this.ConvertToDisplaySize( valueAtOldZoom, newZoom );
		}

		static private float ConvertToDisplaySize( float valueInHundredsOfAnInch, float zoom, float dpi )
		{
			return (float)( ( (float)valueInHundredsOfAnInch ) / (float)100 * (float)dpi * (float)zoom );
		}

		/// <summary>
		/// The integer form truncates toward zero, so 407.9 becomes 407.
		/// </summary>
		static private int ConvertToDisplaySize( int valueInHundredsOfAnInch, float zoom, float dpi )
		{
			return (int)ConvertToDisplaySize( (float)valueInHundredsOfAnInch, zoom, dpi );
		}
		
		#endregion // ConvertToDisplaySize

		#endregion // Convert Display to Actual Size Methods

		#region Convert Actual to Display Size Methods

		#region ConvertToActualSize

		internal Size ConvertToActualSize( Size sizeInPixels, float zoom )
		{
			return new Size( ConvertToActualSize( sizeInPixels.Width, zoom, this.Dpi.X ), 
				ConvertToActualSize( sizeInPixels.Height, zoom, this.Dpi.Y ) );
		}

		internal SizeF ConvertToActualSize( SizeF sizeInPixels, float zoom )
		{
			return new SizeF( ConvertToActualSize( sizeInPixels.Width, zoom, this.Dpi.X ), 
				ConvertToActualSize( sizeInPixels.Height, zoom, this.Dpi.Y ) );
		}

		internal Point ConvertToActualSize( Point ptInPixels, float zoom )
		{
			return new Point( ConvertToActualSize( ptInPixels.X, zoom, this.Dpi.X ), 
				ConvertToActualSize( ptInPixels.Y, zoom, this.Dpi.Y ) );
		}

		internal PointF ConvertToActualSize( PointF ptInPixels, float zoom )
		{
			return new PointF( ConvertToActualSize( ptInPixels.X, zoom, this.Dpi.X ), 
				ConvertToActualSize( ptInPixels.Y, zoom, this.Dpi.Y ) );
		}

		internal Rectangle ConvertToActualSize( Rectangle rectInPixels, float zoom )
		{
			return new Rectangle( this.ConvertToActualSize( rectInPixels.Location, zoom ),
				this.ConvertToActualSize( rectInPixels.Size, zoom ) );
		}

		internal RectangleF ConvertToActualSize( RectangleF rectInPixels, float zoom )
		{
			return new RectangleF( this.ConvertToActualSize( rectInPixels.Location, zoom ),
				this.ConvertToActualSize( rectInPixels.Size, zoom ) );
		}

		/// <summary>
		/// Inverse of ConvertToDisplaySize: pixels / zoom / dpi * 100, so 408 pixels at zoom 0.5
		/// and 96 dpi gives 850 hundredths.
		/// </summary>
		static private float ConvertToActualSize( float valueInPixels, float zoom, float dpi )
		{
			return ( ( (float)valueInPixels ) / (float)zoom / (float)dpi * (float)100 );
		}

		static private int ConvertToActualSize( int valueInPixels, float zoom, float dpi )
		{
			return (int)ConvertToActualSize( (float)valueInPixels, zoom, dpi );
		}

		#endregion // ConvertToActualSize

		#endregion // Convert Actual to Display Size Methods

		#endregion // Convert Sizes
        
		#endregion // ConvertToDisplaySize

		#region Page and Preview Row Methods

		#region GetFirstPageInRow

		/// <summary>
		/// Row accessors verify the full layout first; the row index is not range-checked.
		/// </summary>
		internal int GetFirstPageInRow( int rowNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			return this.previewRows[ rowNumber ].FirstPage;
		}

		#endregion // GetFirstPageInRow

		#region GetLastPageInRow

		internal int GetLastPageInRow( int rowNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			return this.previewRows[ rowNumber ].LastPage;
		}

		#endregion // GetLastPageInRow

		#region GetRowSize

		internal Size GetRowSize( int rowNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			return new Size( this.previewRows[ rowNumber ].PixelWidth, this.previewRows[ rowNumber ].PixelHeight );
		}

		#endregion // GetRowSize

		#endregion // Page and Preview Row Methods

		#region ProcessMouseWheelMessage

		/// <summary>
		/// Wheel handling: ignored while the control has capture, changes the zoom in dynamic zoom
		/// mode, and otherwise scrolls vertically.
		/// </summary>
		internal void ProcessMouseWheelMessage( MouseEventArgs e )
		{
			if ( this.Control.Capture )
				return;

			// In dynamic zoom mode the mouse wheel changes the zoom.
			//
			if ( this.Control is UltraPrintPreviewControl
                && ((UltraPrintPreviewControl)this.Control).MouseActionResolved == PreviewMouseAction.DynamicZoom )
			{
				((UltraPrintPreviewControl)this.Control).ChangeZoomUsingIncrements( e.Delta < 0 );	
				return;
			}

			if ( this.VerticalScrollInfo.IsThumbInDrag )
				return;
			
			// One wheel notch is a delta of 120; a delta of -240 with a system setting of 3 lines
			// gives 3 * 2 = 6 ticks downward, and integer division makes a delta under 120 produce
			// no ticks.
			int mouseWheelTicks = SystemInformation.MouseWheelScrollLines;
			mouseWheelTicks *= Math.Abs( e.Delta / 120 );
			
			if ( e.Delta > 0 )
				mouseWheelTicks = -mouseWheelTicks;

			// Moves by SmallChange per tick, clamps to the draggable range, then stops at fixed
			// row boundaries so the wheel does not skip over a fixed row.
			int newScrollValue = this.VerticalScrollValue + this.VerticalScrollInfo.SmallChange * mouseWheelTicks;
			newScrollValue = Math.Max( 0, Math.Min( newScrollValue, this.VerticalScrollInfo.MaximumDragValue ) );
			newScrollValue = this.AdjustVerticalScrollValueForFixedRows( newScrollValue, true );
			this.VerticalScrollInfo.Value = newScrollValue;
		}

		#endregion // ProcessMouseWheelMessage

		#region GetViewBoxRect

		/// <summary>
		/// Thumbnail only: computes the rectangle on a thumbnail page that outlines the part of the
		/// same page visible in the linked preview control, or Empty when nothing applies.
		/// </summary>
		internal Rectangle GetViewBoxRect( UltraPreviewPageInfo page, PreviewPageUIElement thumbnailPageElement )
		{
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null != thumbnail ? thumbnail.PreviewControl : null;
			if ( null == thumbnail || null == previewControl )
				return Rectangle.Empty;

			if ( thumbnail.ViewBoxDisplayStyle == ViewBoxDisplayStyle.None )
				return Rectangle.Empty;

            // If the preview control's metrics are dirty, verifying them here would recursively
            // call back into these metrics, so bail out instead.
            // 
            if (previewControl.Metrics.IsDirty(MetricsDirtyStates.All))
                return Rectangle.Empty;

			if ( page == null || thumbnailPageElement == null )
				return Rectangle.Empty;

			// UltraPreviewPageInfo.PageNumber is one-based, while the metrics use zero-based page
			// indexes.
			int pageIndex = page.PageNumber - 1;
			if ( pageIndex < previewControl.Metrics.FirstPossiblePageInView || 
				pageIndex > previewControl.Metrics.LastPossiblePageInView )
				return Rectangle.Empty;

			ControlUIElementBase thumbControlElement = thumbnailPageElement.ControlElement;
			// In CurrentPreviewPage style only one box is shown: the one being dragged if a view
			// box has capture, otherwise the box on the preview control's current page.
			if ( thumbnail.ViewBoxDisplayStyle == ViewBoxDisplayStyle.CurrentPreviewPage )
			{
				if ( thumbControlElement.ElementWithMouseCapture is PreviewPageViewBoxUIElement )
				{
					if ( thumbControlElement.ElementWithMouseCapture != thumbnailPageElement.ViewBoxElement )
						return Rectangle.Empty;
				}
				else if ( page.PageNumber != previewControl.CurrentPage )
					return Rectangle.Empty;
			}

			ControlUIElementBase previewControlElement = ((IUltraControlElement)previewControl).MainUIElement;
			if ( previewControlElement == null )
				return Rectangle.Empty;

			// Builds the preview control's child elements for its current scroll position, so the
			// page element looked up next exists and has an up-to-date clip rectangle.
			previewControlElement.VerifyChildElements( true );

			PreviewPageUIElement previewPageElement = previewControlElement.GetDescendant( typeof( PreviewPageUIElement ), page ) as PreviewPageUIElement;
			if ( previewPageElement == null )
				return Rectangle.Empty;

			// The visible part of the preview page, moved so its coordinates are relative to the
			// page's own top-left corner.
			Rectangle previewControlPageRect = previewPageElement.RectInsideBorders;
			Rectangle clippedPageRect = Rectangle.Intersect( previewPageElement.ClipRect, previewControlPageRect );
			clippedPageRect.Offset( -previewControlPageRect.Left, -previewControlPageRect.Top );

			int fixedRow = this.GetFixedRowFromPage( pageIndex );
			// Scales that visible part from the preview control's zoom to this thumbnail row's
			// zoom, then places it on the thumbnail page and clips it to the page.
			clippedPageRect = Rectangle.Round( this.ConvertToDisplaySize( (RectangleF)clippedPageRect, (float)previewControl.Metrics.VisibleZoom, (float)this.FixedRows[ fixedRow ].Zoom ) );

			clippedPageRect.Offset( thumbnailPageElement.RectInsideBorders.Location );
			clippedPageRect.Intersect( thumbnailPageElement.RectInsideBorders );
			return clippedPageRect;
		}

		#endregion // GetViewBoxRect

		#region Scroll

		/// <summary>
		/// Vertical first, because a new vertical value can change the visible fixed row and dirty
		/// the horizontal range; verifying between the two lets the horizontal clamp use the new
		/// fixed row's width.
		/// </summary>
		internal void Scroll( int scrollValueX, int scrollValueY, bool update )
		{
			this.ScrollVertical( scrollValueY, false );

			this.VerifyMetrics( MetricsDirtyStates.All );
            
			this.ScrollHorizontal( scrollValueX, update );
		}

		/// <summary>
		/// Same as above but clamps the vertical value to the given fixed row, which is needed when
		/// the target lies in a fixed row other than the one in view.
		/// </summary>
		internal void Scroll( int scrollValueX, int scrollValueY, bool update, int fixedRow )
		{
			this.ScrollVertical( scrollValueY, false, fixedRow );

			this.VerifyMetrics( MetricsDirtyStates.All );
            
			this.ScrollHorizontal( scrollValueX, update );
		}

		#endregion // Scroll

		#region ScrollVertical

		internal void ScrollVertical( int scrollValue, bool update )
		{
			this.ScrollVertical( scrollValue, update, this.VisibleFixedRow );
		}

		/// <summary>
		/// Clamps into the fixed row's scroll segment; setting Value raises ValueChanged, which
		/// moves the viewport.
		/// </summary>
		private void ScrollVertical( int scrollValue, bool update, int fixedRow )
		{
			this.VerticalScrollInfo.Value = Math.Max( this.FixedRows[ fixedRow ].VerticalScrollOrigin, Math.Min( scrollValue, this.FixedRows[ fixedRow ].VerticalScrollBottom ) );
			if ( update && !this.Control.IsUpdating )
				this.Control.Update();
		}

		#endregion // ScrollVertical

		#region ScrollHorizontal

		internal void ScrollHorizontal( int scrollValue, bool update )
		{
			this.HorizontalScrollInfo.Value = Math.Max( 0, Math.Min( scrollValue, this.HorizontalScrollInfo.MaximumDragValue ) );
			if ( update && !this.Control.IsUpdating )
				this.Control.Update();
		}

		#endregion // ScrollHorizontal

		#region ScrollHorizontal

		/// <summary>
		/// Steps by the scroll action, but a step that would leave the given range stops at the
		/// range edge, never moving back past the current position; at 100 with a maximum of 150,
		/// PageDown by 200 gives 300, which is cut to Max(100, 150) = 150.
		/// </summary>
		internal void ScrollHorizontal( ScrollBarAction action, ScrollRange scrollRange )
		{
			if ( scrollRange.IsEmpty )
				return;

			int horzScrollPos = this.HorizontalScrollInfo.Value;
			int newHorzScrollPos = horzScrollPos;

			switch ( action )
			{
				case ScrollBarAction.First:
					newHorzScrollPos = this.HorizontalScrollInfo.Minimum;
					break;
				case ScrollBarAction.Last:
					newHorzScrollPos = this.HorizontalScrollInfo.MaximumDragValue;
					break;
				case ScrollBarAction.LineUp:
					newHorzScrollPos -= this.HorizontalScrollInfo.SmallChange;
					break;
				case ScrollBarAction.LineDown:
					newHorzScrollPos += this.HorizontalScrollInfo.SmallChange;
					break;
				case ScrollBarAction.PageUp:
					newHorzScrollPos -= this.HorizontalScrollInfo.LargeChange;
					break;
				case ScrollBarAction.PageDown:
					newHorzScrollPos += this.HorizontalScrollInfo.LargeChange;
					break;
				default:
					return;
			}

			if ( newHorzScrollPos < horzScrollPos && newHorzScrollPos < scrollRange.MinimumHorizontalValue )
				newHorzScrollPos = Math.Min( horzScrollPos, scrollRange.MinimumHorizontalValue );
			else if ( newHorzScrollPos > horzScrollPos && newHorzScrollPos > scrollRange.MaximumHorizontalValue )
				newHorzScrollPos = Math.Max( horzScrollPos, scrollRange.MaximumHorizontalValue );

			newHorzScrollPos = Math.Max( 0, Math.Min( newHorzScrollPos, this.HorizontalScrollInfo.MaximumDragValue ) );
			this.HorizontalScrollInfo.Value = newHorzScrollPos;
		}

		#endregion // ScrollHorizontal

		#region ScrollVertical

		/// <summary>
		/// Same stepping rule as the horizontal version, followed by the fixed row boundary
		/// adjustment and a clamp to the draggable range.
		/// </summary>
		internal void ScrollVertical( ScrollBarAction action, ScrollRange scrollRange )
		{
			if ( scrollRange.IsEmpty )
				return;

			int vertScrollPos = this.VerticalScrollInfo.Value;
			int newVertScrollPos = vertScrollPos;

			switch ( action )
			{
				case ScrollBarAction.First:
					newVertScrollPos = this.VerticalScrollInfo.Minimum;
					break;
				case ScrollBarAction.Last:
					newVertScrollPos = this.VerticalScrollInfo.MaximumDragValue;
					break;
				case ScrollBarAction.LineUp:
					newVertScrollPos -= this.VerticalScrollInfo.SmallChange;
					break;
				case ScrollBarAction.LineDown:
					newVertScrollPos += this.VerticalScrollInfo.SmallChange;
					break;
				case ScrollBarAction.PageUp:
					newVertScrollPos -= this.VerticalScrollInfo.LargeChange;
					break;
				case ScrollBarAction.PageDown:
					newVertScrollPos += this.VerticalScrollInfo.LargeChange;
					break;
				default:
					return;
			}
			
			if ( newVertScrollPos < vertScrollPos && newVertScrollPos < scrollRange.MinimumVerticalValue )
				newVertScrollPos = Math.Min( vertScrollPos, scrollRange.MinimumVerticalValue );
			else if ( newVertScrollPos > vertScrollPos && newVertScrollPos > scrollRange.MaximumVerticalValue )
				newVertScrollPos = Math.Max( vertScrollPos, scrollRange.MaximumVerticalValue );

			// This must be done after checking the position against the valid scroll range.
			newVertScrollPos = this.AdjustVerticalScrollValueForFixedRows( newVertScrollPos, true );

			newVertScrollPos = Math.Max( 0, Math.Min( newVertScrollPos, this.VerticalScrollInfo.MaximumDragValue ) );
			this.VerticalScrollInfo.Value = newVertScrollPos;
		}

		#endregion // ScrollVertical

		#region ScrollPreviewControl

		/// <summary>
		/// Thumbnail only: turns a view box drag offset in thumbnail pixels into a new scroll
		/// position on the preview control, returning whether that control scrolled.
		/// </summary>
		internal bool ScrollPreviewControl( UltraPreviewPageInfo page, int newOffsetX, int newOffsetY, 
			int origPreviewScrollValueX, int origPreviewScrollValueY, bool restrictToOriginalScrollValue, ScrollRange freeScrollRange )
		{
			// Only the thumbnail control invokes this method.
			// 
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null != thumbnail ? thumbnail.PreviewControl : null;
			if ( null == thumbnail || null == previewControl )
				return false;

			PreviewMetrics pcMetrics = previewControl.Metrics;
			int pageIndex = page.PageNumber - 1;
			int thumbnailFixedRow = this.GetFixedRowFromPage( pageIndex );
			int previewControlFixedRow = pcMetrics.GetFixedRowFromPage( pageIndex );

			float thumbnailZoom = (float)this.FixedRows[ thumbnailFixedRow ].Zoom;
			float previewControlZoom = (float)pcMetrics.FixedRows[ previewControlFixedRow ].Zoom;

			// Convert to page size (hundreds of an inch) from thumbnail's display size.
			// 
			SizeF sizeOfOffsetsInHundredsOfAnInch = this.ConvertToActualSize( new SizeF( newOffsetX, newOffsetY ), thumbnailZoom );

			// Convert to preview control's display size from page size (hundreds of an inch).
			// 
			SizeF sizeOfOffsetsInDisplaySize = pcMetrics.ConvertToDisplaySize( sizeOfOffsetsInHundredsOfAnInch, previewControlZoom );

			// Compute new scroll offsets by adding the offsets to the original positions.
			// 
			int newPCOffsetX = (int)Infragistics.Win.Misc.Utilities.Round( origPreviewScrollValueX + sizeOfOffsetsInDisplaySize.Width );
			int newPCOffsetY = (int)Infragistics.Win.Misc.Utilities.Round( origPreviewScrollValueY + sizeOfOffsetsInDisplaySize.Height );

			// Figure out the scroll range for the page in the preview control's scrolling
			// client area.
			// 
			ScrollRange scrollRange = pcMetrics.GetPageScrollRange( pageIndex );

			if ( scrollRange.IsEmpty )
				return false;

			int pcHorzScrollPos = pcMetrics.HorizontalScrollInfo.Value;
			int pcVertScrollPos = pcMetrics.VerticalScrollInfo.Value;

			// When restricted, movement follows the same edge rule as ScrollVertical; otherwise
			// the result is clamped into the caller's free range.
			if ( restrictToOriginalScrollValue )
			{
				if ( newPCOffsetX < pcHorzScrollPos && newPCOffsetX < scrollRange.MinimumHorizontalValue )
					newPCOffsetX = Math.Min( pcHorzScrollPos, scrollRange.MinimumHorizontalValue );
				else if ( newPCOffsetX > pcHorzScrollPos && newPCOffsetX > scrollRange.MaximumHorizontalValue )
					newPCOffsetX = Math.Max( pcHorzScrollPos, scrollRange.MaximumHorizontalValue );

				if ( newPCOffsetY < pcVertScrollPos && newPCOffsetY < scrollRange.MinimumVerticalValue )
					newPCOffsetY = Math.Min( pcVertScrollPos, scrollRange.MinimumVerticalValue );
				else if ( newPCOffsetY > pcVertScrollPos && newPCOffsetY > scrollRange.MaximumVerticalValue )
					newPCOffsetY = Math.Max( pcVertScrollPos, scrollRange.MaximumVerticalValue );
			}
			else
			{
				newPCOffsetX = Math.Max( freeScrollRange.MinimumHorizontalValue, Math.Min( freeScrollRange.MaximumHorizontalValue, newPCOffsetX ) );
				newPCOffsetY = Math.Max( freeScrollRange.MinimumVerticalValue, Math.Min( freeScrollRange.MaximumVerticalValue, newPCOffsetY ) );
			}

			// Update the preview control with new positions. Only if the position has chanaged.
			// 
			if ( pcHorzScrollPos != newPCOffsetX || pcVertScrollPos != newPCOffsetY )
			{
				pcMetrics.Scroll( newPCOffsetX, newPCOffsetY, true, previewControlFixedRow );
				
				return true;
			}

			return false;
		}

		#endregion // ScrollPreviewControl

		#region CalculatePageScrollRange

		/// <summary>
		/// Range of scroll values for which some part of the page, without its border, overlaps the
		/// viewport; a page spanning 100 to 500 horizontally with a 300-pixel-wide viewport gives
		/// -199 to 499.
		/// </summary>
		internal ScrollRange CalculatePageScrollRange( UltraPreviewPageInfo page )
		{
			int pageIndex = page.PageNumber - 1;
			if ( pageIndex < 0 || pageIndex > this.Control.PageCount - 1 )
				return ScrollRange.Empty;

			Rectangle clientArea = this.CalculatedClientArea;

			// Get the page rect without the border and convert it into the scroll area (i.e.
			// add the fixed row scroll origin).
			//
			Rectangle pageRect = this.GetPageRectangle( pageIndex );
            
			int previewRow = this.GetPreviewRowFromPage( pageIndex );
			int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );
            
			pageRect.Inflate( -this.Control.PageBorderSize.Width, -this.Control.PageBorderSize.Height );
			pageRect.Y += this.FixedRows[ fixedRow ].VerticalScrollOrigin;

			return new ScrollRange( pageRect.Left - clientArea.Width + 1, pageRect.Top - clientArea.Height + 1, 
				pageRect.Right - 1, pageRect.Bottom - 1 );
		}

		#endregion // CalculatePageScrollRange

		#region CalculateVisibleAreaScrollRange

		internal ScrollRange CalculateVisibleAreaScrollRange( )
		{
			return this.CalculateFixedRowScrollRange( this.VisibleFixedRow );
		}

		#endregion // CalculateVisibleAreaScrollRange

		#region CalculateFixedRowScrollRange

		/// <summary>
		/// Whole scroll range of one fixed row: horizontally from 0 to its width minus the client
		/// width, vertically its scroll segment.
		/// </summary>
		internal ScrollRange CalculateFixedRowScrollRange( int fixedRow )
		{
			return new ScrollRange( 0, this.FixedRows[ fixedRow ].VerticalScrollOrigin, 
				this.FixedRows[ fixedRow ].PixelWidth - this.ActualClientSize.Width - 1, 
				this.FixedRows[ fixedRow ].VerticalScrollBottom );
		}

		#endregion // CalculateFixedRowScrollRange

		#region CreateSnapshotInfo

		/// <summary>
		/// Collects the pages a snapshot selection starting at the given page area point may cover,
		/// plus a range that keeps the selection inside the viewport.
		/// </summary>
		internal SnapshotInfo CreateSnapshotInfo( Point pageAreaOffset, UIElement elementAtOffset )
		{
			if ( null == elementAtOffset )
				return null;

			int vpFixedRow = this.VisibleFixedRow;

			UltraPreviewPageInfo pageAtElement = elementAtOffset is PreviewPageUIElement ? ((PreviewPageUIElement)elementAtOffset).Page : null;

			PageRect[] pageRects;
			Rectangle unionOfPageRects;
			Rectangle clientArea = this.CalculatedClientArea;
			Rectangle snapshotRect;
			ScrollRange pageRangeRestrictedByClientArea;

			// If user is inside a page then just snap that page (we won't do page snapping when the
			// user is inside a page). This covers the cases where the client area white space above and/or
			// below the current preview row is taller than the page and the nonscaleable offset from the
			// pages makes it impossible for us to figure out the page under the pageAreaOffset.
			// 
			if ( null != pageAtElement )
			{
				int pageAtElementIndex = pageAtElement.PageNumber - 1;
				unionOfPageRects = this.GetPageRectangle( pageAtElementIndex );
				pageRects = new PageRect[] { new PageRect( pageAtElementIndex, unionOfPageRects ) };
			}
			else
			{
				int vertScrollBarValueAdjustedForFixedRow = this.VerticalScrollValue - this.FixedRows[ vpFixedRow ].VerticalScrollOrigin;

				Point fixedRowOffset = this.GetFixedRowOffset( vpFixedRow );

				int previewRowOffsetAt = this.GetPreviewRowFromScrollPos( vertScrollBarValueAdjustedForFixedRow + pageAreaOffset.Y - fixedRowOffset.Y, vpFixedRow );

				bool isOnFirstRow = this.FixedRows[ vpFixedRow ].FirstPreviewRow == previewRowOffsetAt;
				bool isOnLastRow = this.FixedRows[ vpFixedRow ].LastPreviewRow == previewRowOffsetAt;

				// Returns two pages when the point lies in the gap between them.
				int[] pagesPastersRects = this.GetClosestPagesFromHorizontalOffset( previewRowOffsetAt, 
					this.HorizontalScrollInfo.Value + pageAreaOffset.X - fixedRowOffset.X );

				PageRect[] pageRectsPasters = new PageRect[ pagesPastersRects.Length ];
				for ( int k = 0; k < pagesPastersRects.Length; k++ )
					pageRectsPasters[k] = new PageRect( pagesPastersRects[k], this.GetPageRectangle( pagesPastersRects[ k ] ) );
				
				// If the offset is not within the pages vertically, include the pages of the
				// adjacent preview row on the side of the white space the offset is in.
				// 
				PageRect[] pagesUnderWhiteSpace = null;

                int pasterRectsLength = pageRectsPasters.Length;
                for ( int k = 0; k < pasterRectsLength; k++ )
				{
					PageRect pageRect = pageRectsPasters[ k ];

					// A fixed row with only one preview row has no neighbouring row to add.
					if ( isOnFirstRow && isOnLastRow )
						continue;

					if ( pageAreaOffset.Y + vertScrollBarValueAdjustedForFixedRow >= pageRect.Rect.Y && 
						pageAreaOffset.Y + vertScrollBarValueAdjustedForFixedRow < pageRect.Rect.Bottom )
						continue;

					// Vertical midpoint of the first candidate page, relative to the viewport; the
					// point is compared against it to decide whether the white space lies above or
					// below the row.
					int pastersHeight = pageRectsPasters[ 0 ].Rect.Y + pageRectsPasters[ 0 ].Rect.Height / 2 - vertScrollBarValueAdjustedForFixedRow;

					int whiteSpacePreviewRow;
					// -1 means no neighbour exists on that side: above the first row or below the
					// last row of the fixed row.
					if ( isOnFirstRow )
						whiteSpacePreviewRow = pageAreaOffset.Y < pastersHeight ? -1 : previewRowOffsetAt + 1;
					else if ( isOnLastRow )
						whiteSpacePreviewRow = pageAreaOffset.Y > pastersHeight ? -1 : previewRowOffsetAt - 1;
					else
						whiteSpacePreviewRow = pageAreaOffset.Y < pastersHeight ? previewRowOffsetAt - 1 : previewRowOffsetAt + 1;

					if ( whiteSpacePreviewRow >= 0 )
					{
						int[] pagesUnderWhiteSpacePasters = this.GetClosestPagesFromHorizontalOffset( whiteSpacePreviewRow, 
							this.HorizontalScrollInfo.Value + pageAreaOffset.X - fixedRowOffset.X );
						pagesUnderWhiteSpace = new PageRect[ pagesUnderWhiteSpacePasters.Length ];
						for ( int k2 = 0; k2 < pagesUnderWhiteSpacePasters.Length; k2++ )
							pagesUnderWhiteSpace[k2] = new PageRect( pagesUnderWhiteSpacePasters[ k2 ], this.GetPageRectangle( pagesUnderWhiteSpacePasters[ k2 ] ) );
					}

					// Only the first candidate lying outside the point vertically is examined, so
					// at most one neighbouring row is added.
					break;
				}

				if ( null == pagesUnderWhiteSpace )
					pageRects = pageRectsPasters;
				else
				{
					pageRects = new PageRect[ pageRectsPasters.Length + pagesUnderWhiteSpace.Length ];
					
					int index = 0;
					for ( int k = 0; k < pageRectsPasters.Length; k++, index++ )
						pageRects[ index ] = pageRectsPasters[ k ];

					for ( int k = 0; k < pagesUnderWhiteSpace.Length; k++, index++ )
						pageRects[ index ] = pagesUnderWhiteSpace[ k ];
				}

				unionOfPageRects = pageRects[ 0 ].Rect;
				int pageRectsLength = pageRects.Length;
                for ( int k = 1; k < pageRectsLength; k++ )
				{
					unionOfPageRects = Rectangle.Union( unionOfPageRects, pageRects[ k ].Rect );
				}
			}

			unionOfPageRects.Y += this.FixedRows[ vpFixedRow ].VerticalScrollOrigin;
			snapshotRect = Rectangle.Intersect( clientArea, unionOfPageRects );

			// Calculate the range that snapshot rect needs to be inside of so snapshot rect doesn't go outside
			// of the client area.
			// 
			if ( Rectangle.Intersect( clientArea, unionOfPageRects ) == unionOfPageRects )
				pageRangeRestrictedByClientArea = ScrollRange.Empty;
			else
				pageRangeRestrictedByClientArea = new ScrollRange( unionOfPageRects.Left, unionOfPageRects.Top, 
					unionOfPageRects.Right - clientArea.Width, unionOfPageRects.Bottom - clientArea.Height );

			// Construct the snapshot info and return it.
			// 
			return new SnapshotInfo( pageRects, pageRangeRestrictedByClientArea, vpFixedRow );
		}

		#endregion // CreateSnapshotInfo

		#region GetMaxSelectionRect

		/// <summary>
		/// Union of the snapshot's pages moved into control coordinates: scroll offsets removed,
		/// then border and ruler offset added.
		/// </summary>
		internal Rectangle GetMaxSelectionRect( SnapshotInfo snapShot )
		{
			if ( null == snapShot || null == snapShot.PageRects || 0 == snapShot.PageRects.Length )
				return Rectangle.Empty;
		
			Rectangle unionRect = snapShot.PageRects[ 0 ].Rect;
			for( int k = 1; k < snapShot.PageRects.Length; k++ )
				unionRect = Rectangle.Union( unionRect, snapShot.PageRects[k].Rect );

			unionRect.Offset( -this.HorizontalScrollInfo.Value, -( this.VerticalScrollValue - this.FixedRows[ snapShot.FixedRow ].VerticalScrollOrigin ) );
			unionRect.Offset( this.ClientAreaOffset );

			return unionRect;
		}

		#endregion // GetMaxSelectionRect

		#region ProcessSnapshot

		/// <summary>
		/// Picks the snapshot page with the largest overlap with the selection, ties keeping the
		/// earlier page, and copies that overlap to the clipboard; returns the copied area or
		/// Empty.
		/// </summary>
		internal Rectangle ProcessSnapshot( SnapshotInfo snapshotInfo, Rectangle selectionRect )
		{
			int maxIndex = -1;
			int maxIntersection = 0;
			Point scrollOffset = new Point( -this.HorizontalScrollInfo.Value, -( this.VerticalScrollValue - this.FixedRows[ snapshotInfo.FixedRow ].VerticalScrollOrigin ) );
			Size pageBorder = this.Control.PageBorderSize;
			// Half the page border is added so the page rectangles line up with the drawn page
			// inside its border.
			scrollOffset.X += pageBorder.Width / 2;
			scrollOffset.Y += pageBorder.Height / 2;
			for ( int k = 0; k < snapshotInfo.PageRects.Length; k++ )
			{
				Rectangle pageRect = snapshotInfo.PageRects[ k ].Rect;
				pageRect.Offset( scrollOffset );
				Rectangle intersectingRect = Rectangle.Intersect( selectionRect, pageRect );
				int intersection = intersectingRect.Width * intersectingRect.Height;
				if ( intersection > maxIntersection )
				{
					maxIntersection = intersection;
					maxIndex = k;
				}
			}
            
			if ( maxIndex < 0 )
				return Rectangle.Empty;

			PageRect pageAtIndex = snapshotInfo.PageRects[maxIndex];
			Rectangle rectOfPageAtIndex = pageAtIndex.Rect;
			rectOfPageAtIndex.Offset( scrollOffset );
			int pageNumber = pageAtIndex.PageNumber;

			Rectangle intersectedRect = Rectangle.Intersect( selectionRect, rectOfPageAtIndex );
			Rectangle finalIntersection = intersectedRect;

			// The copy area is moved into the page's own coordinates before it is passed on.
			intersectedRect.Offset( -rectOfPageAtIndex.Left, -rectOfPageAtIndex.Top );

			if ( this.CopyPageToClipboard( pageNumber, intersectedRect, this.FixedRows[ snapshotInfo.FixedRow ].Zoom ) )
				return finalIntersection;

			return Rectangle.Empty;
		}

		#endregion // ProcessSnapshot

		#region CopyPageToClipboard

		/// <summary>
		/// Renders one page at the given zoom into a bitmap holding only the requested area, and
		/// puts it on the clipboard; an empty area means the whole page.
		/// </summary>
		internal bool CopyPageToClipboard( int pageNumber, Rectangle areaOfPageToCopy, double zoom )
		{
			if ( !Infragistics.Win.Misc.Utilities.IsClipboardUsagePossible )
				return false;

			UltraPreviewPageInfo page = this.Control.GetPreviewPage( pageNumber );
			Rectangle pageRect = new Rectangle( Point.Empty, this.ConvertToDisplaySize( page.PhysicalSize, (float)zoom ) );

			if ( areaOfPageToCopy.IsEmpty )
				areaOfPageToCopy = pageRect;

			// A zero-size bitmap cannot be created, so areas under one pixel fail early.
			if ( areaOfPageToCopy.Width < 1 || areaOfPageToCopy.Height < 1 )
				return false;

			using ( Bitmap cbBitmap = new Bitmap( areaOfPageToCopy.Width, areaOfPageToCopy.Height ) )
			{
				AppearanceData pageContextAppData = new AppearanceData( );

				// since we will not use any AppearanceHolders 
				// pass all of the flags
				AppearancePropFlags flags = AppearancePropFlags.AllRender;

				this.Control.ResolvePageAppearance( page, ref pageContextAppData, ref flags );

				Image pagePicture = page.Image;
				using ( Graphics cbGraphics = Graphics.FromImage( cbBitmap ) )
				{
					Rectangle imageRect = new Rectangle( Point.Empty, pagePicture.Size );
					// Shifts drawing so the requested area's corner lands at the bitmap origin;
					// background and image are drawn at full page size and only the requested area
					// ends up in the bitmap.
					cbGraphics.TranslateTransform( -areaOfPageToCopy.Left, -areaOfPageToCopy.Top );
					DrawUtility.DrawBackColor( null, cbGraphics, ref pageContextAppData, pageRect, pageRect, true, AlphaBlendMode.Optimized, ColorRenderMode.Standard, null );
					cbGraphics.DrawImage( pagePicture, pageRect, imageRect.Left, imageRect.Top,
						imageRect.Width, imageRect.Height, GraphicsUnit.Pixel );
				}

				// Set the clipboard
				//
				try
				{
					// Passing true keeps the data on the clipboard after the application exits;
					// any clipboard failure is reported as false rather than thrown.
					Clipboard.SetDataObject( cbBitmap, true );

					// Notify the preview control that a snapshot was created.
					if ( this.Control is UltraPrintPreviewControl )
						((UltraPrintPreviewControl)this.Control).OnSnapshotCreated( EventArgs.Empty );
				}
				catch ( Exception )
				{
					return false;
				}

				return true;
			}
		}

		#endregion // CopyPageToClipboard

		#region CopyElementToClipboard

		/// <summary>
		/// Draws a UI element into a bitmap of its own size and puts it on the clipboard, with the
		/// same failure handling as CopyPageToClipboard.
		/// </summary>
		internal bool CopyElementToClipboard( UIElement element )
		{
			if ( !Infragistics.Win.Misc.Utilities.IsClipboardUsagePossible )
				return false;

			if ( null == element )
				return false;

			Rectangle rect = element.Rect;

			if ( rect.Width < 1 || rect.Height < 1 )
				return false;

			using ( Bitmap cbBitmap = new Bitmap( rect.Width, rect.Height ) )
			{
				using ( Graphics graphics = Graphics.FromImage( cbBitmap ) )
				{
					graphics.TranslateTransform( -rect.Left, -rect.Top );

					element.Draw( graphics, rect, false, AlphaBlendMode.Optimized, false );
				}

				// Set the clipboard
				//
				try
				{
					Clipboard.SetDataObject( cbBitmap, true );

					// Notify the preview control that a snapshot was created.
					if ( this.Control is UltraPrintPreviewControl )
						((UltraPrintPreviewControl)this.Control).OnSnapshotCreated( EventArgs.Empty );
				}
				catch ( Exception )
				{
					return false;
				}

				return true;
			}
		}

		#endregion // CopyElementToClipboard

		#region ProcessPageNumberClick

		/// <summary>
		/// Thumbnail only: a click on a page number scrolls the preview control to that page unless
		/// the page already has an element there, then records the view in history.
		/// </summary>
		internal void ProcessPageNumberClick( PreviewPageNumberUIElement pageNumberElement )
		{
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null != thumbnail ? thumbnail.PreviewControl : null;

			if ( null == previewControl || null == thumbnail || null == pageNumberElement )
				return;

			// Verify the metrics in case some dirty state is pending and we need to verify.
			// 
			previewControl.Metrics.VerifyMetrics( MetricsDirtyStates.All );

			int pageNumber = pageNumberElement.PageNumber - 1;
            
			// Validate the page number.
			// 
			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				return;

			// Don't do anything if the page is already visible.
			// 
			if ( null != ((IUltraControlElement)previewControl).MainUIElement.GetDescendant( 
				typeof( PreviewPageUIElement ), previewControl.GetPreviewPage( pageNumber ) ) )
				return;

			previewControl.Metrics.Scroll( previewControl.Metrics.GetPageHorizontalScrollValue( pageNumber ),
				previewControl.Metrics.GetPageVerticalScrollValue( pageNumber ), false,
				previewControl.Metrics.GetFixedRowFromPage( pageNumber ) );
			
			previewControl.Metrics.AddToViewHistory( );
		}

		#endregion // ProcessPageNumberClick

		#region ProcessPageMouseDown
		
		/// <summary>
		/// Thumbnail only: centres the preview control on the page point that was clicked, then
		/// hands the press to the page's view box so a drag can continue from it.
		/// </summary>
		internal bool ProcessPageMouseDown( PreviewPageUIElement pageElement, MouseEventArgs mouseArgs, ref UIElement captureMouseForElement )
		{
			UltraPrintPreviewThumbnail thumbnail = this.Control as UltraPrintPreviewThumbnail;
			UltraPrintPreviewControl previewControl = null != thumbnail ? thumbnail.PreviewControl : null;

			if ( null == previewControl || null == thumbnail || null == pageElement )
				return false;

			// Verify the metrics in case some dirty state is pending and we need to verify.
			// 
			previewControl.Metrics.VerifyMetrics( MetricsDirtyStates.All );

			// Scroll the preview control based to where user clicked.
			// 
			Rectangle pectPageRect = pageElement.Rect;
			int pcPageNumber = pageElement.Page.PageNumber - 1;
			int pcFixedRow = previewControl.Metrics.GetFixedRowFromPage( pcPageNumber );
			PointF offsetAsCLientAreaOffset = new PointF( mouseArgs.X - pectPageRect.Left, mouseArgs.Y - pectPageRect.Top );
			// Converts the click offset from thumbnail pixels to hundredths of an inch and then to
			// preview pixels at the target fixed row's zoom, rounding up.
			PointF offsetsInPageSizeCoords = this.ConvertToActualSize( offsetAsCLientAreaOffset, (float)this.VisibleZoom );
			
			Point offsetsInPCPageSizeCoords = Point.Ceiling( this.ConvertToDisplaySize( offsetsInPageSizeCoords, 
				(float)previewControl.Metrics.FixedRows[ pcFixedRow ].Zoom ) );

			Rectangle pcPageRect = previewControl.Metrics.GetPageRectangle( pcPageNumber );
			Size pcClientArea = previewControl.Metrics.ActualClientSize;

			// Subtracts the 4-pixel row start offset, then half the client width, so the clicked
			// point ends up in the middle of the preview viewport.
			int newPCHorzOffset = pcPageRect.Left - 4;
			newPCHorzOffset += offsetsInPCPageSizeCoords.X - pcClientArea.Width/2;

			int newPCVertOffset = previewControl.Metrics.FixedRows[ pcFixedRow ].VerticalScrollOrigin;
			newPCVertOffset += pcPageRect.Top + offsetsInPCPageSizeCoords.Y;
			newPCVertOffset -= pcClientArea.Height / 2;
			// Clamped to the target fixed row's segment so the scroll cannot spill into a
			// neighbouring fixed row.
			newPCVertOffset = Math.Max( previewControl.Metrics.FixedRows[ pcFixedRow ].VerticalScrollOrigin, 
				Math.Min( previewControl.Metrics.FixedRows[ pcFixedRow ].VerticalScrollBottom, newPCVertOffset ) );

			previewControl.Metrics.Scroll( newPCHorzOffset, newPCVertOffset, false, pcFixedRow );

			previewControl.Metrics.AddToViewHistory( );

			UIElement thumbnailControlElement = ((IUltraControlElement)thumbnail).MainUIElement;
			if ( null != thumbnailControlElement )
				thumbnailControlElement.VerifyChildElements( true );
            
			// Redirect the mouse event to the viewbox element.
			// 
			if ( pageElement.ChildElements.Contains( pageElement.ViewBoxElement ) )
			{
				// Create a new MouseEventArgs that has the X and Y coords filled in
				// as if we are currently INSIDE the view box rect.
				Rectangle newPageRect = pageElement.Rect;
				MouseEventArgs newMouseArgs = mouseArgs;

				// Scrolling may move the page element inside the thumbnail; the cursor and the
				// event coordinates move by the same amount so the press still lands on the same
				// spot.
				if (newPageRect != pectPageRect )
				{
					try 
					{
						Point newMouseOffset = new Point(newPageRect.X - pectPageRect.X, newPageRect.Y - pectPageRect.Y);
						Point cp = Cursor.Position;
						cp.X += newMouseOffset.X;
						cp.Y += newMouseOffset.Y;

						bool success = Infragistics.Win.Misc.Utilities.SetCursorPosition(cp);
						if (success)
						{
							newMouseArgs = new MouseEventArgs(mouseArgs.Button, mouseArgs.Clicks, mouseArgs.X + newMouseOffset.X, 
								mouseArgs.Y + newMouseOffset.Y, mouseArgs.Delta);
						}

					}
					catch (SecurityException)
					{}
				}


				// This is the same as the mouse logic within ViewBoxUIElement
				pageElement.ViewBoxElement.InternalProcessMouseDown( newMouseArgs, false, ref captureMouseForElement );
			}

			return true;
		}

		#endregion // ProcessPageMouseDown

		#region ProcessZoomIn/ProcessZoomOut

		/// <summary>
		/// Zooms so the selected rectangle fills the viewport; a rectangle 2 pixels or smaller
		/// counts as a click and zooms in by one increment.
		/// </summary>
		internal void ProcessZoomIn( Rectangle selectionRect )
		{
			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );
			if ( selectionRect.Width <= 2 || selectionRect.Height <= 2 )
			{
				this.ZoomUsingIncrement( selectionRect.Location, false );
				return;
			}

			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );
			selectionRect.Inflate( -1, -1 );

			if ( selectionRect.Size.IsEmpty )
				return;

			float visibleZoom = (float)this.VisibleZoom;
			SizeF selectionInActualSize = new SizeF( selectionRect.Width / visibleZoom, selectionRect.Height / visibleZoom );
			// The selection is first brought back to zoom 1; subtracting 0.0005 before rounding to
			// three places rounds down, so 2.3338 gives 2.333 and the selection is not clipped.
			double desiredZoomForWidth = Infragistics.Win.Misc.Utilities.Round( (double)this.ActualClientSize.Width / (double)selectionInActualSize.Width - 0.0005, 3 );
			double desiredZoomForHeight = Infragistics.Win.Misc.Utilities.Round( (double)this.ActualClientSize.Height / (double)selectionInActualSize.Height - 0.0005, 3 );
			double desiredZoom = Math.Min( desiredZoomForWidth, desiredZoomForHeight );

			Point selectionCenter = new Point( selectionRect.X + selectionRect.Width / 2, selectionRect.Y + selectionRect.Height / 2 );
			PageOffsetInfo pageOffsetInfo = this.CreatePageOffsetInfo( selectionCenter );

			// History additions from verification are suspended so the zoom change and scroll
			// produce the single entry added explicitly at the end.
			try
			{
				this.SuspendMetricsHistoryAdditions( );
				this.SetZoom( desiredZoom );
				this.ScrollUsingPageOffsetInfo( pageOffsetInfo );
				this.AddToViewHistory( );
			}
			finally
			{
				this.ResumeMetricsHistoryAdditions( );
			}
		}

		/// <summary>
		/// Zooms out so the current visible area shrinks into the selected rectangle; at zoom 1 an
		/// 800 x 600 viewport and a 400 x 300 selection give 0.5.
		/// </summary>
		internal void ProcessZoomOut( Rectangle selectionRect )
		{
			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );
			if ( selectionRect.Width <= 2 || selectionRect.Height <= 2 )
			{
				this.ZoomUsingIncrement( selectionRect.Location, true );
				return;
			}

			selectionRect = Infragistics.Win.Misc.Utilities.Normalize( selectionRect );
			selectionRect.Inflate( -1, -1 );

			if ( selectionRect.Size.IsEmpty )
				return;

			float visibleZoom = (float)this.VisibleZoom;
			SizeF visibleClientArea = new SizeF( this.ActualClientSize.Width / visibleZoom, this.ActualClientSize.Height / visibleZoom );
			double desiredZoomToFitWidth = Infragistics.Win.Misc.Utilities.Round( (double)selectionRect.Width / (double)visibleClientArea.Width - 0.0005, 3 );
			double desiredZoomToFitHeight = Infragistics.Win.Misc.Utilities.Round( (double)selectionRect.Height / (double)visibleClientArea.Height - 0.0005, 3 );
			double desiredZoom = Math.Max( desiredZoomToFitWidth, desiredZoomToFitHeight );

			Point selectionCenter = new Point( selectionRect.X + selectionRect.Width / 2, selectionRect.Y + selectionRect.Height / 2 );
			PageOffsetInfo pageOffsetInfo = this.CreatePageOffsetInfo( selectionCenter );

			try
			{
				this.SuspendMetricsHistoryAdditions( );
				this.SetZoom( desiredZoom );
				this.ScrollUsingPageOffsetInfo( pageOffsetInfo );
				this.AddToViewHistory( );
			}
			finally
			{
				this.ResumeMetricsHistoryAdditions( );
			}
		}

		#endregion // ProcessZoomIn/ProcessZoomOut

		#region CreatePageOffsetInfo

		/// <summary>
		/// Returns a PageOffsetInfo object that describes the position of the current visible page.
		/// </summary>
		/// <returns></returns>
		internal PageOffsetInfo CreatePageOffsetInfo( )
		{
			Size clientAreaSize = this.ActualClientSize;
			if ( clientAreaSize.Width <= 0 || clientAreaSize.Height <= 0 )
				return null;

			return this.CreatePageOffsetInfo( new Point( clientAreaSize.Width / 2, clientAreaSize.Height / 2 ) );
		}

		/// <summary>
		/// Returns a PageOffsetInfo object that describes the position of the specified location within the area containing the pages.
		/// The location is in the page area not the control.
		/// </summary>
		/// <param name="pageAreaLocation"></param>
		/// <returns></returns>
		internal PageOffsetInfo CreatePageOffsetInfo( Point pageAreaLocation )
		{
			int vpFixedRow = this.VisibleFixedRow;

			if ( vpFixedRow < 0 )
				return null;

			int vertScrollBarValueAdjustedForFixedRow = this.VerticalScrollValue - this.FixedRows[ vpFixedRow ].VerticalScrollOrigin;

			Point fixedRowOffset = this.GetFixedRowOffset( vpFixedRow );

			int previewRowOffsetAt = this.GetPreviewRowFromScrollPos( vertScrollBarValueAdjustedForFixedRow + pageAreaLocation.Y - fixedRowOffset.Y, vpFixedRow );

			int[] closestPages = this.GetClosestPagesFromHorizontalOffset( previewRowOffsetAt,
				this.HorizontalScrollInfo.Value + pageAreaLocation.X - fixedRowOffset.X );

			PageRect[] pageRects = new PageRect[ closestPages.Length ];
			for ( int k = 0; k < closestPages.Length; k++ )
				pageRects[k] = new PageRect( closestPages[ k ], this.GetPageRectangle( closestPages[ k ] ) );
            
			// Among all the pages figure out which page is the closest.
			//
			int shortestDistance = int.MaxValue;
			PageRect closestPageRect = pageRects[ 0 ];

			// Offset the location into the page coordinate system.
			// 
			pageAreaLocation.Offset( this.HorizontalScrollInfo.Value, vertScrollBarValueAdjustedForFixedRow );

            int pageRectsLength = pageRects.Length;
            for ( int k = 0; k < pageRectsLength; k++ )
			{
				Rectangle rectOfPage = pageRects[ k ].Rect;

				// The closest candidate is the one with the smallest distance from the point to
				// either vertical edge.
				if ( Math.Abs( rectOfPage.X - pageAreaLocation.X ) < shortestDistance 
					|| Math.Abs( rectOfPage.Right - pageAreaLocation.X ) < shortestDistance )
				{
					closestPageRect = pageRects[ k ];

					shortestDistance = Math.Min( Math.Abs( rectOfPage.X - pageAreaLocation.X ), Math.Abs( rectOfPage.Right - pageAreaLocation.X ) );
				}
			}

			Point nonScaleableOffset = Point.Empty;
			Point scaleableOffset = Point.Empty;

			Rectangle crossingPageRect = closestPageRect.Rect;

			// Only Y is tested here, since the X passed is the rectangle's own left edge; inside
			// gives a scaleable offset, above or below gives a distance from the nearer edge.
			if ( crossingPageRect.Contains( crossingPageRect.X, pageAreaLocation.Y ) )
				scaleableOffset.Y = pageAreaLocation.Y - crossingPageRect.Y;
			else if ( pageAreaLocation.Y < crossingPageRect.Y )
				nonScaleableOffset.Y = pageAreaLocation.Y - crossingPageRect.Y;
			else
				nonScaleableOffset.Y = pageAreaLocation.Y - crossingPageRect.Bottom;

			if ( crossingPageRect.Contains( pageAreaLocation.X, crossingPageRect.Y ) )
				scaleableOffset.X = pageAreaLocation.X - crossingPageRect.X;
			else if ( pageAreaLocation.X < crossingPageRect.X )
				nonScaleableOffset.X = pageAreaLocation.X - crossingPageRect.X;
			else
				nonScaleableOffset.X = pageAreaLocation.X - crossingPageRect.Right;

			return new PageOffsetInfo( closestPageRect.PageNumber, scaleableOffset, nonScaleableOffset, this.FixedRows[ vpFixedRow ].Zoom );
		}

		#endregion // CreatePageOffsetInfo

		#region ScrollUsingPageOffsetInfo

		/// <summary>
		/// Inverse of CreatePageOffsetInfo: finds the recorded point in the current layout and
		/// scrolls so it sits in the middle of the viewport.
		/// </summary>
		internal void ScrollUsingPageOffsetInfo( PageOffsetInfo offsetInfo )
		{
			if ( null == offsetInfo )
				return;
			
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( this.FixedRows.Length == 0 )
				return;
			
			// Take care of special case where we scroll to the top
			//
			if ( offsetInfo == PageOffsetInfo.UpperLeftOrigin )
			{
				this.Scroll( 0, 0, false, 0 );
				return;
			}

			int fixedRow = this.GetFixedRowFromPage( offsetInfo.PageNumber );

			Rectangle pageRect = this.GetPageRectangle( offsetInfo.PageNumber );
			
			// Convert offset into page coordinate system at the current zoom.
			//
			Point oldOffset = Point.Ceiling( this.ConvertToDisplaySize( (PointF)offsetInfo.ScaleableOffset, 
				(float)offsetInfo.OriginalZoom, (float)this.FixedRows[ fixedRow ].Zoom ) );

			int newScrollX = pageRect.X + oldOffset.X + offsetInfo.NonScalableOffset.X;
			// A positive outside offset was measured from the page's right or bottom edge, so the
			// page extent is added back.
			if ( offsetInfo.NonScalableOffset.X > 0 )
				newScrollX += pageRect.Width;

			int newScrollY = this.FixedRows[ fixedRow ].VerticalScrollOrigin + pageRect.Top + oldOffset.Y + offsetInfo.NonScalableOffset.Y;
			if ( offsetInfo.NonScalableOffset.Y > 0 )
				newScrollY += pageRect.Height;

			newScrollX -= this.ActualClientSize.Width / 2;
			newScrollY -= this.ActualClientSize.Height / 2;

			this.Scroll( newScrollX, newScrollY, false, fixedRow );
		}

		#endregion // ScrollUsingPageOffsetInfo

		#region SetZoom

		/// <summary>
		/// Fit modes ignore Zoom, so they are switched to Standard first; the value is clamped to
		/// the control's allowed range.
		/// </summary>
		internal void SetZoom( double zoom )
		{
			// The zoom only has an effect in the standard and auto flow zoom modes, so switch
			// to the standard zoom mode before applying the zoom.
			//
			if ( this.Control.Settings.ZoomMode != ZoomMode.Standard
				&& this.Control.Settings.ZoomMode != ZoomMode.AutoFlow )
			{
				this.Control.Settings.ZoomMode = ZoomMode.Standard;
			}

			this.Control.Settings.Zoom = this.Control.EnsureZoomIsInRange( zoom );
		}

		#endregion // SetZoom

		#region AddToViewHistory

		internal void AddToViewHistory( )
		{
			this.AddToViewHistory( false );
		}

		#endregion // AddToViewHistory

		#region GoToPreviousView

		internal void GoToPreviousView( )
		{
			if ( !this.CanGoToPreviousView )
				return;

			this.history.MoveBack( );
			this.GoToView( (PageHistoryItem)this.history.Current );
		}

		#endregion // GoToPreviousView

		#region GoToNextView

		internal void GoToNextView( )
		{
			if ( !this.CanGoToNextView )
				return;

			this.history.MoveForward( );
			this.GoToView( (PageHistoryItem)this.history.Current );
		}

		#endregion // GoToNextView

		#region ResetViewHistory

		/// <summary>
		/// Clears history, optionally keeping the current entry as the only one, and notifies the
		/// preview control.
		/// </summary>
		internal void ResetViewHistory( bool keepCurrentEntry )
		{
			if ( this.history == null )
				return;

			object currentItem = this.history.Current;
			this.history.Clear( );

			if ( keepCurrentEntry && currentItem != null )
				this.history.AddItem( currentItem );

			this.OnViewHistoryChangedHelper( );
		}

		#endregion // ResetViewHistory

		#region GetCurrentPage

		/// <summary>
		/// Current page as a zero-based index, or InvalidCurrentPage when there are no pages.
		/// </summary>
		internal int GetCurrentPage()
		{
			this.VerifyMetrics( MetricsDirtyStates.All );
			return this.lastCurrentPage;
		}

		#endregion // CurrentPage

		#region SetCurrentPage

		/// <summary>
		/// Scrolls so the zero-based page's top-left, minus half its border, is at the viewport's
		/// corner, records history, and reports whether the page became current or is fully
		/// visible; out-of-range input throws with the one-based range.
		/// </summary>
		internal bool SetCurrentPage( int newCurrentPage, bool update )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			int newCurrentPageConsideringOffset = newCurrentPage + 1;
			if ( newCurrentPageConsideringOffset > this.Control.PageCount || newCurrentPageConsideringOffset < 1 )
				throw new ArgumentOutOfRangeException( "value", newCurrentPageConsideringOffset, SR.GetString(
					"LE_PropertyValueOutOfRange", "CurrentPage", 1, this.Control.PageCount ) );

			int originalCurrentPage = this.GetCurrentPage();

			int newFixedRow = this.GetFixedRowFromPage( newCurrentPage );
			int newVertScrollPos = this.GetPageVerticalScrollValue( newCurrentPage );
			int newHorzScrollPos = this.GetPageHorizontalScrollValue( newCurrentPage );

			newHorzScrollPos -= this.Control.PageBorderSize.Width / 2;
			newVertScrollPos -= this.Control.PageBorderSize.Height / 2;

			this.Scroll( newHorzScrollPos, newVertScrollPos, update, newFixedRow );
           
			// The scroll changed the viewport, so verification runs again to refresh the current
			// page before it is compared.
			this.VerifyMetrics( MetricsDirtyStates.All );

			this.AddToViewHistory( );
            
			return this.GetCurrentPage() == newCurrentPage || this.IsPageFullyInView( newCurrentPage );
		}

		#endregion // SetCurrentPage

		#region ScrollToPreviousPage

		/// <summary>
		/// Moves to the page before the current page.
		/// </summary>
		internal bool ScrollToPreviousPage( )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );
			if ( !this.HasPreviousPage )
				return false;

			int currentPage = this.GetCurrentPage();
			
			if ( currentPage <= 0 )
				return false;

			int previousPage = currentPage - 1;

			return this.SetCurrentPage( previousPage, true );
		}

		#endregion // ScrollToPreviousPage

		#region ScrollToNextPage

		/// <summary>
		/// Looks for the next page that is not yet fully visible: first later pages in the current
		/// row, then rows further down in the same fixed row, then the next fixed row.
		/// </summary>
		internal bool ScrollToNextPage( )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );
			if ( !this.HasNextPage )
				return false;

			int currentPage = this.GetCurrentPage();
			
			if ( currentPage >= this.Control.PageCount - 1 )
				return false;

			// Following logic is to find a page that will be completely visible.
			//
			int currentPreviewRow = this.GetPreviewRowFromPage( currentPage );
			int nextVisiblePage = -1;

			Size borderSize = this.Control.PageBorderSize;

			// Find the first page in the current row that is either partially visible or invisible.
			// 
			Rectangle clientArea = this.CalculatedClientArea;
			if ( currentPage < this.PreviewRows[ currentPreviewRow ].LastPage )
			{
				PageRect[] pageRects = this.GetPreviewRowPageRects( currentPreviewRow, currentPreviewRow );
                for ( int k = 0; k < pageRects.Length; k++ )
				{
					PageRect pageRect = pageRects[ k ];
					if ( pageRect.PageNumber <= currentPage )
						continue;

					Rectangle rect = pageRect.Rect;
					rect.Inflate( -borderSize.Width / 2, -borderSize.Height / 2 );
					Rectangle origRect = rect;
					rect.Intersect( clientArea );
					// A page is cut off when clipping its border-trimmed rectangle to the viewport
					// changes it.
					if ( origRect != rect )
					{
						nextVisiblePage = pageRect.PageNumber;
						break;
					}
				}
			}

			// If current page is the last page in the row or no page in the current row
			// is truncated then check the next rows.
			//
			if ( nextVisiblePage < 0 )
			{
				// The last preview row has no next row to move to.
				if ( currentPreviewRow >= this.PreviewRows.Length - 1 )
					return false;

				int nextPreviewRow = currentPreviewRow + 1;

				int fixedRow = this.GetFixedRowFromPreviewRow( currentPreviewRow );
				int lastRowInFixedRow = this.FixedRows[ fixedRow ].LastPreviewRow;
				if ( currentPreviewRow == lastRowInFixedRow )
				{
					nextVisiblePage = this.PreviewRows[ nextPreviewRow ].FirstPage;
				}
				else
				{
					// Skip preview rows that can be viewed in their entirety.
					// 
					lastRowInFixedRow = Math.Min( this.lastPreviewRowInView + 1, lastRowInFixedRow );

					PageRect[] pageRects = this.GetPreviewRowPageRects( nextPreviewRow, lastRowInFixedRow );
                    for ( int k = 0; k < pageRects.Length; k++ )
					{
						PageRect pageRect = pageRects[ k ];
						Rectangle rect = pageRect.Rect;
						rect.Inflate( -borderSize.Width / 2, -borderSize.Height / 2 );
						Rectangle origRect = rect;
						rect.Intersect( clientArea );
						if ( origRect != rect )
						{
							nextVisiblePage = pageRect.PageNumber;
							break;
						}
					}
				}

				if ( nextVisiblePage < 0 )
				{
					// Just pick the page that doesn't match with the vertical scroll value of the
					// current page.
					int nextPreviewRowFirstPageVertScrollValue = this.GetPageVerticalScrollValue( this.PreviewRows[ nextPreviewRow ].FirstPage );
					// When the next row's first page would scroll to the same vertical value as
					// the current page, as when both are capped at the fixed row's bottom, the
					// first page of the next fixed row is used.
					if ( nextPreviewRowFirstPageVertScrollValue == this.GetPageVerticalScrollValue( currentPage ) )
					{
						int fixedRowOfCurrentPreviewRow = this.GetFixedRowFromPreviewRow( currentPreviewRow );
						fixedRowOfCurrentPreviewRow++;
						if ( fixedRowOfCurrentPreviewRow >= this.FixedRows.Length )
							return false;
						
						nextVisiblePage = this.PreviewRows[ this.FixedRows[ fixedRowOfCurrentPreviewRow ].FirstPreviewRow ].FirstPage;
					}
				}
			}

			return this.SetCurrentPage( nextVisiblePage, true );
		}

		#endregion // ScrollToNextPage

		#region EnsurePageIsInView

		/// <summary>
		/// Scrolls only when the page is neither current nor already fully visible; out-of-range
		/// pages throw.
		/// </summary>
		internal void EnsurePageIsInView( int pageNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );
			
			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				throw new ArgumentOutOfRangeException( );

			int currentPage = this.GetCurrentPage();
			if ( currentPage == pageNumber )
				return;

			if ( this.IsPageFullyInView( pageNumber ) )
				return;

			this.SetCurrentPage( pageNumber, false );
		}

		#endregion // EnsurePageIsInView

		#region IsPageFullyInView

		/// <summary>
		/// Half the border is trimmed from each side, so a 100 x 100 page rectangle with a 4-pixel
		/// border is tested as 96 x 96 against the viewport.
		/// </summary>
		internal bool IsPageFullyInView( int pageNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				throw new ArgumentOutOfRangeException( );
			
			Rectangle pageRect = this.GetPageRectangle( pageNumber );
			pageRect.Inflate( -this.Control.PageBorderSize.Width / 2, -this.Control.PageBorderSize.Height / 2 );

			Rectangle calculatedClientArea = this.CalculatedClientArea;
			return Rectangle.Intersect( calculatedClientArea, pageRect ) == pageRect;
		}

		#endregion // IsPageFullyInView

		#region IsPageInView
		
		// Returns true if any part of the page is inside the current view.
		// 
		internal bool IsPageInView( int pageNumber )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				throw new ArgumentOutOfRangeException( );

			Rectangle pageRect = this.GetPageRectangle( pageNumber );
			pageRect.Inflate( -this.Control.PageBorderSize.Width / 2, -this.Control.PageBorderSize.Height / 2 );

			Rectangle calculatedClientArea = this.CalculatedClientArea;
			return ! Rectangle.Intersect( calculatedClientArea, pageRect ).Size.IsEmpty;
		}
		
		#endregion // IsPageInView

		#region GetPageAccessibleObject

		/// <summary>
		/// Accessible objects are created on first request and cached in an array sized to the page
		/// count at that time; invalid indexes give null.
		/// </summary>
		internal AccessibleObject GetPageAccessibleObject( int pageIndex )
		{
			if ( pageIndex < 0 || pageIndex > this.Control.PageCount - 1 )
				return null;

			if ( null == this.pageAccessibleObjects )
				this.pageAccessibleObjects = new AccessibleObject[ this.Control.PageCount ];

			if ( null == this.pageAccessibleObjects[ pageIndex ] )
				this.pageAccessibleObjects[ pageIndex ] = this.Control.CreatePageAccessibilityInstance( pageIndex );

			return this.pageAccessibleObjects[ pageIndex ];
		}
		#endregion //GetPageAccessibleObject

		#region Navigate

		/// <summary>
		/// Left and right stay inside the page's preview row; Next and Previous follow page order;
		/// Up and Down pick the overlapping page of the adjacent row.
		/// </summary>
		internal AccessibleObject Navigate( int pageIndex, AccessibleNavigation navdir )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			switch ( navdir )
			{
				case AccessibleNavigation.Up:
				case AccessibleNavigation.Down:
					int newIndex = this.NavigateUpDownHelper( pageIndex, navdir == AccessibleNavigation.Up );
					if ( newIndex < 0 || newIndex >= this.Control.PageCount )
						return null;

					return this.GetPageAccessibleObject( newIndex );
				case AccessibleNavigation.Left:
					int pageRow = this.GetPreviewRowFromPage( pageIndex );
					if ( this.PreviewRows[ pageRow ].FirstPage < pageIndex )
						return this.GetPageAccessibleObject( pageIndex - 1 );

					return null;
				case AccessibleNavigation.Right:
					pageRow = this.GetPreviewRowFromPage( pageIndex );
					if ( this.PreviewRows[ pageRow ].LastPage > pageIndex )
						return this.GetPageAccessibleObject( pageIndex + 1 );

					return null;
				case AccessibleNavigation.Next:
					if ( pageIndex < this.Control.PageCount - 1 )
						return this.GetPageAccessibleObject( pageIndex + 1 );

					return null;
				case AccessibleNavigation.Previous:
					if ( pageIndex > 0 )
						return this.GetPageAccessibleObject( pageIndex - 1 );

					return null;
				default:
					return null;
			}
		}

		#endregion // Navigate

		#region DrawTestPageRects

		/// <summary>
		/// Calls to this method are compiled only when DRAW_TEST_PAGE_RECTS is defined; it outlines
		/// each page frame's computed rectangle in red.
		/// </summary>
		[ Conditional( "DRAW_TEST_PAGE_RECTS" ) ]
		internal void DrawTestPageRects( PreviewPageAreaUIElement pageAreaElement, Graphics g )
		{
			AppearanceData borderAppData = new AppearanceData( );
			borderAppData.BorderColor = Color.Red;

			foreach ( UIElement childElement in pageAreaElement.ChildElements )
			{
				PreviewPageFrameUIElement pageFrameElement = childElement as PreviewPageFrameUIElement;
				if ( null != pageFrameElement )
				{
					int pageIndex = pageFrameElement.Page.PageNumber - 1;
					int previewRowIndex = this.GetPreviewRowFromPage( pageIndex );
					int fixRowIndex = this.GetFixedRowFromPreviewRow( previewRowIndex );
					Rectangle origRect = this.GetPageRectangle( pageIndex );
					PageRect[] pageRects = this.GetPreviewRowPageRects( previewRowIndex, previewRowIndex );

					origRect.Offset( pageAreaElement.Rect.Location );

					Rectangle scrollClientArea = this.CalculatedClientArea;
					origRect.Offset( -scrollClientArea.Left, -scrollClientArea.Top );

					DrawUtility.DrawBorders( g, UIElementBorderStyle.Solid, Border3DSide.All, 
						ref borderAppData, AlphaBlendMode.Optimized, origRect, origRect, ColorRenderMode.Standard );
				}
			}
		}

		#endregion // DrawTestPageRects

		#region GetMarginExtent

		/// <summary>
		/// Margin of the current page in pixels at the current zoom: near is the left or top
		/// margin, far is the page extent minus the right or bottom margin bound.
		/// </summary>
		internal int GetMarginExtent( bool isHorizontal, bool near )
		{
			int currentPage = this.GetCurrentPage();
			if ( currentPage < 0 )
				return 0;

			UltraPreviewPageInfo page = this.Control.GetPreviewPage( currentPage );

			int value;
			if ( isHorizontal )
			{
				if ( near )
					value = page.MarginBounds.Left;
				else
					value = page.PhysicalSize.Width - page.MarginBounds.Right;
			}
			else
			{
				if ( near )
					value = page.MarginBounds.Top;
				else
					value = page.PhysicalSize.Height - page.MarginBounds.Bottom;
			}

			return ConvertToDisplaySize( value, (float)this.CurrentZoom, isHorizontal ? this.Dpi.X : this.Dpi.Y );
		}

		#endregion // GetMarginExtent

		#region GetVisiblePageExtent

		/// <summary>
		/// Width or height of the current page's margin bounds in pixels at the current zoom.
		/// </summary>
		internal int GetVisiblePageExtent( bool isHorizontal )
		{
			int currentPage = this.GetCurrentPage();
			if ( currentPage < 0 )
				return 0;

			UltraPreviewPageInfo page = this.Control.GetPreviewPage( currentPage );

			int value;
			if ( isHorizontal )
				value = page.MarginBounds.Width;
			else
				value = page.MarginBounds.Height;

			return ConvertToDisplaySize( value, (float)this.CurrentZoom, isHorizontal ? this.Dpi.X : this.Dpi.Y );
		}

		#endregion // GetVisiblePageExtent

		#region GetCurrentPageRect
		
		/// <summary>
		/// Current page rectangle in control coordinates: scroll offset removed, border and ruler
		/// offset added; without the border it shrinks by the full border size on each side.
		/// </summary>
		internal Rectangle GetCurrentPageRect( bool includeBorder )
		{
			int currentPage = this.GetCurrentPage();
			if ( currentPage < 0 )
				return Rectangle.Empty;

			Rectangle rect = this.GetPageRectangle( currentPage );

			Rectangle clientArea = this.CalculatedClientArea;
			rect.Offset( -clientArea.Left, -clientArea.Top );
			rect.Offset( this.ClientAreaOffset );

			if ( !includeBorder )
				rect.Inflate( -this.Control.PageBorderSize.Width, -this.Control.PageBorderSize.Height );

			return rect;
		}

		#endregion // GetCurrentPageRect

		#region GetRulerPageExtentInHundredthsOfAnInch

		/// <summary>
		/// Current page's physical width or height in hundredths of an inch, or 0 when there is no
		/// valid current page.
		/// </summary>
		internal int GetRulerPageExtentInHundredthsOfAnInch( bool isHorizontal )
		{
			int currentPage = this.GetCurrentPage();
			if ( currentPage >= 0 && currentPage < this.Control.PageCount )
			{
				Size pageSize = this.Control.GetPreviewPage( currentPage ).PhysicalSize;
				return isHorizontal ? pageSize.Width : pageSize.Height;
			}

			return 0;
		}

		#endregion // GetRulerPageExtentInHundredthsOfAnInch

		#endregion // Private/Internal Methods

		#region Private/Internal Methods

		#region CalculateClientArea

		/// <summary>
		/// Taking the vertical value as a parameter lets CalculateCurrentPage use the last applied
		/// value instead of the pre-drag value.
		/// </summary>
		private Rectangle CalculateClientArea( int verticalScrollValue )
		{
			Rectangle clientAreaRect = new Rectangle( Point.Empty, this.ActualClientSize );
			clientAreaRect.Offset( this.HorizontalScrollInfo.Value, verticalScrollValue - this.FixedRows[ this.VisibleFixedRow ].VerticalScrollOrigin );
			return clientAreaRect;
		}

		#endregion // CalculateClientArea

		#region CalculateRowZoom

		/// <summary>
		/// Computes the zoom at which a group of rows starting at firstPage fits the available
		/// size, for the fit zoom modes; 0 when there are no pages.
		/// </summary>
		private double CalculateRowZoom( Size availableSize, int firstPage, int columnsPerRow, int rows, bool includeHeight, bool useMarginSize )
		{			
			int pageCount = this.control.PageCount;
			if ( pageCount == 0 )
				return 0;

			bool isContinuous = this.Control.Settings.Rows > 0;

			Size pageBorder = this.control.PageBorderSize;

			int totalRowHeights = 0;
			int maxRowWidth = 0;
			int lastPageNumber = rows * columnsPerRow + firstPage;
			int lastPage = Math.Min( pageCount, lastPageNumber );
			bool borderInfluenced = true;

			// Mirrors GeneratePreviewLayout: 6 pixels of outer space and, in LeftOfRow style, the
			// label width; in MarginsWidth mode no space is reserved because the margins are cut
			// off instead.
			if ( ! useMarginSize)
			{
				availableSize.Width -= 6;
				availableSize.Height -= 6;

				if (control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow)
					availableSize.Width -= this.PageNumberExtraRowWidth;
			}

			int maxBaseThickness = 0;
			int totalExtraHeight = 0;

			int singleRowWithPageNumber = pageBorder.Height;
			if ( borderInfluenced )
				singleRowWithPageNumber += 2;

			if ( this.control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.BelowEachPage )
				singleRowWithPageNumber += this.PageNumberExtraRowHeight;

			for ( int k = firstPage; k < lastPage; k += columnsPerRow )
			{
				int currentRowWidth = 0;
				int currentRowHeight = 0;
				int widthOfPageBases = 0;
				for ( int count = 0; count < columnsPerRow && k + count < lastPage; count++ )
				{
					UltraPreviewPageInfo currentPage = this.control.GetPreviewPage( k + count );
					Size pageSize = currentPage.PhysicalSize;
					currentRowWidth += pageSize.Width;

					// In MarginsWidth mode the left margin of a row's first page and the right
					// margin of its last column are removed, so the printable width fills the
					// view.
					if ( useMarginSize )
					{
						if ( count == 0 )
							currentRowWidth -= currentPage.MarginBounds.Left;

						if ( count == columnsPerRow - 1 )
							currentRowWidth -= pageSize.Width - currentPage.MarginBounds.Right;
					}

					// Fixed pixels that do not scale: 2 per page, the page border, and 6 between
					// neighbouring pages.
					if ( borderInfluenced )
						widthOfPageBases += 2;

					widthOfPageBases += pageBorder.Width;

					if ( count > 0 ) widthOfPageBases += 6;
                    
					currentRowHeight = Math.Max( currentRowHeight, pageSize.Height );
				}

				if ( useMarginSize )
				{
					if ( borderInfluenced )
						widthOfPageBases -= 2;

					widthOfPageBases -= pageBorder.Width;
				}

				// With Rows set, the rows' heights and per-row extras add up; otherwise only the
				// tallest row counts, with one set of extras added after the loop.
				if ( isContinuous )
				{
					totalExtraHeight += singleRowWithPageNumber;
					totalRowHeights += currentRowHeight;
				}
				else
					totalRowHeights = Math.Max( totalRowHeights, currentRowHeight );

				if ( isContinuous && k > firstPage )
					totalExtraHeight += 6;

				if ( currentRowWidth > maxRowWidth )
				{
					maxRowWidth = currentRowWidth;
					maxBaseThickness = widthOfPageBases;
				}
			}

			if ( ! isContinuous )
				totalExtraHeight += singleRowWithPageNumber;

			Size totalSize = new Size( maxRowWidth, totalRowHeights );

			availableSize.Width -= maxBaseThickness;
			availableSize.Height -= totalExtraHeight;

			// The content width converted to pixels at zoom 1. Example: 994 pixels available, one
			// 850-wide page at 96 dpi (816 pixels) and 6 fixed pixels give 988 / 816 = 1.2107,
			// rounded down to 1.210.
			int xInches = (int)(totalSize.Width / 100f * this.Dpi.X);
			double desiredZoomBasedOnWidth = Infragistics.Win.Misc.Utilities.Round( (double)availableSize.Width / (double)xInches - 0.0005, 3 );
			double newZoom;
			if ( ! includeHeight )
				newZoom = desiredZoomBasedOnWidth;
			else
			{
				int yInches = (int)(totalSize.Height / 100f * this.Dpi.Y);
				double desiredZoomBasedOnHeight = Infragistics.Win.Misc.Utilities.Round( (double)availableSize.Height / (double)yInches - 0.0005, 3 );
				newZoom = Math.Min( desiredZoomBasedOnWidth, desiredZoomBasedOnHeight );
			}

			return this.Control.EnsureZoomIsInRange( newZoom );
		}
		
		#endregion // CalculateRowZoom

		#region GeneratePreviewLayout

		/// <summary>
		/// Splits all pages into preview rows and groups rows into fixed rows, each with its own
		/// zoom, pixel size and vertical origin inside the fixed row.
		/// </summary>
		private void GeneratePreviewLayout( Size availableSize )
		{
			UltraPrintPreviewControlBase control = this.Control;
			
			bool isAutoFlow = control.Settings.ZoomMode == ZoomMode.AutoFlow;

			int columnsPerRow = control.ColumnsResolved;
			int rows = control.Settings.Rows;
			int cols = control.Settings.Columns;

			// Without a row setting all the pages go into a single fixed row.
			//
			int rowsPerFixedRow = control.Settings.Rows == 0 ? control.PageCount : control.Settings.Rows;

			// In the fit zoom modes the zoom is recalculated for each fixed row.
			// 
			bool isPreviewSizeFit = control.Settings.ZoomMode != ZoomMode.Standard && ! isAutoFlow;

			bool includeHeight = false;
			bool useMarginSize = false;
			switch ( control.Settings.ZoomMode )
			{
				case ZoomMode.MarginsWidth:
					useMarginSize = true;
					break;
				case ZoomMode.WholePage:
					includeHeight = true;
					break;
			}

			int totalPages = control.PageCount;
			if ( totalPages == 0 )
			{
				this.previewRows = new PreviewRow[ 0 ];
				this.fixedRows = new FixedPreviewRow[ 0 ];
				return;
			}

			// Row count rounded up: 10 pages in 3 columns gives 3 rows plus 1 for the remainder, 4
			// rows.
			int rowCount = totalPages / Math.Max(1, columnsPerRow);
			if ( totalPages % columnsPerRow > 0 )
				rowCount++;

			int fixRowCount;
			// In AutoFlow the row count is only an upper bound and the arrays are trimmed later;
			// otherwise 5 rows with Rows = 2 gives 3 fixed rows.
			if ( isAutoFlow )
				fixRowCount = rowCount;
			else
			{
				fixRowCount = rowCount / rowsPerFixedRow;
				if ( rowCount % rowsPerFixedRow > 0 )
					fixRowCount++;
			}
			
			// The arrays are allocated at their maximum possible size. In AutoFlow mode
			// they are trimmed at the end.
			//
			PreviewRow[] allRows = new PreviewRow[ rowCount ];
			FixedPreviewRow[] allFixRows = new FixedPreviewRow[ fixRowCount ];

			double previewZoom = control.Settings.Zoom;
			PageNumberDisplayStyle pageNumberStyle = control.Settings.PageNumberDisplayStyleResolved;

			int previewWidth = availableSize.Width - 6;
			int previewHeight = availableSize.Height - 6;

			// In AutoFlow mode the pages flow into a row until the row is as wide as the client area.
			// 
			int maxPagesPerRow = isAutoFlow ? totalPages : columnsPerRow;
			Size pageBorder = control.PageBorderSize;
			bool borderInfluenced = true;

			int rowIdx = 0;
			int pageIdx = 0;
			int fixRowIdx = 0;
			int largestPhysicalWidthOrHeight = 0;

			while ( pageIdx < totalPages )
			{
				int startPageOffset = 4; // 4 is the margin between rows
				int firstRowInFixedRow = rowIdx;

				// Recalculate the row zoom before flowing each fixed row's pages.
				// 
				if ( isPreviewSizeFit )
					previewZoom = this.CalculateRowZoom( availableSize, pageIdx, 
						columnsPerRow, rowsPerFixedRow, includeHeight, useMarginSize );

				int maxRowWidth = 0;
				int origStartPageOffset = startPageOffset;

				for ( int countRow = 0; countRow < rowsPerFixedRow && pageIdx < totalPages; countRow++ )
				{
					int pagesInRow = 0;
					int currentRowWidth = 0;
					int currentRowHeight = 0;

					if ( pageNumberStyle == PageNumberDisplayStyle.LeftOfRow )
						currentRowWidth += this.PageNumberExtraRowWidth;

					for ( int k = pageIdx; k < totalPages && pagesInRow < maxPagesPerRow; pagesInRow++, k++ )
					{
						UltraPreviewPageInfo pageAtIndex = control.GetPreviewPage( k );
						largestPhysicalWidthOrHeight = Math.Max( largestPhysicalWidthOrHeight, Math.Max( pageAtIndex.PhysicalSize.Width, pageAtIndex.PhysicalSize.Height ) );

						// Each page takes its display size plus 2 pixels and the border, plus a
						// 6-pixel gap before every page after the first, matching the spacing
						// GetPageHorizontalScrollValue walks.
						Size pageSize = this.ConvertToDisplaySize( pageAtIndex.PhysicalSize, (float)previewZoom );
						if ( borderInfluenced )
						{
							pageSize.Width += 2;
							pageSize.Height += 2;
						}
						pageSize += pageBorder;
						if ( k > pageIdx )
							pageSize.Width += 6;

						// In AutoFlow mode wrap to the next row when the page doesn't fit into the
						// available width or when the column count has been reached.
						// 
						if ( isAutoFlow && k > pageIdx && previewWidth < pageSize.Width + currentRowWidth
							|| isAutoFlow && cols > 0 && k - pageIdx > cols - 1 )
							break;

						currentRowWidth += pageSize.Width;
					    
						// Update the row height with the maximum page height.
						//
						currentRowHeight = Math.Max( currentRowHeight, pageSize.Height );
					}

					if ( pageNumberStyle == PageNumberDisplayStyle.BelowEachPage )
						currentRowHeight += this.PageNumberExtraRowHeight;

					// In AutoFlow mode with rows set, a row that doesn't fit into the available
					// height is moved to the next fixed row.
					//
					if ( ! isAutoFlow 
						|| rows <= 0 
						|| rowIdx <= firstRowInFixedRow
						|| previewHeight >= startPageOffset + currentRowHeight + 6 )
					{
						maxRowWidth = Math.Max( currentRowWidth, maxRowWidth );

						allRows[ rowIdx ] = new PreviewRow( pageIdx, pageIdx + ( pagesInRow - 1 ), currentRowWidth, currentRowHeight, startPageOffset );

						// Each accepted row moves the next row's origin down by its height plus
						// the 6-pixel gap.
						startPageOffset += currentRowHeight + 6;

						pageIdx += pagesInRow;
						rowIdx++;
					}
				}

				// Create the fixed row for the rows created so far.
				//
				int fixRowHeight = startPageOffset - origStartPageOffset - 6;

				allFixRows[ fixRowIdx++ ] = new FixedPreviewRow( firstRowInFixedRow, rowIdx - 1, previewZoom, maxRowWidth, fixRowHeight );
			}

			if ( isAutoFlow )
			{
				// Trim the row lists.
				if ( rowIdx < allRows.Length )
				{
					PreviewRow[] newAllRows = new PreviewRow[ rowIdx ];
					Array.Copy( allRows, 0, newAllRows, 0, rowIdx );
					allRows = newAllRows;
				}

				if ( fixRowIdx < allFixRows.Length )
				{
					FixedPreviewRow[] newAllFixRows = new FixedPreviewRow[ fixRowIdx ];
					Array.Copy( allFixRows, 0, newAllFixRows, 0, fixRowIdx );
					allFixRows = newAllFixRows;
				}
			}

			this.previewRows = allRows;
			this.fixedRows = allFixRows;

			// Records the largest page dimension seen and clears the PreviewRows flag, since the
			// arrays now hold the new layout.
			this.RulerInfo.MaxExtentInHundredthsOfInch = largestPhysicalWidthOrHeight;
			this.dirtyState &= ~MetricsDirtyStates.PreviewRows;
		}
		
		#endregion // GeneratePreviewLayout

		#region CalculateDpi

		/// <summary>
		/// Reads DPI from a graphics object created for the control; a disposed or disposing
		/// control is skipped.
		/// </summary>
		private void CalculateDpi()
		{
			if ( this.control.IsDisposed || this.control.Disposing )
				return;

			using ( Graphics graphics = this.control.CreateGraphics( ) )
				this.dpi = new PointF( graphics.DpiX, graphics.DpiY );

			this.RulerInfo.Dpi = this.dpi;
		}

		#endregion // CalculateDpi

		#region CalculatePageNumberSizeInfo

		/// <summary>
		/// Measures the widest page number label across the resolved page number appearances and
		/// derives the extra row width and height that labels need.
		/// </summary>
		private void CalculatePageNumberSizeInfo()
		{
			this.pageNumberExtraRowWidth = 0;
			this.pageNumberExtraRowHeight = 0;
			this.pageNumberTextSize = Size.Empty;

			int totalPages = this.control.PageCount;
			AppearanceData[] pageNumberAppearanceDatas = this.CreatePageNumberAppearances( );

			Font font = this.control.Font;
			Font largestFont = null;
			Graphics graphics = null;
			try
			{
				graphics = DrawUtility.GetCachedGraphics( this.control );
				largestFont = Utilities.CreateLargestFont( pageNumberAppearanceDatas, font, DrawUtility.GetGdiDrawStringFlags( this.Control ) );
				if ( null == largestFont )
					largestFont = font;

				// A run of nines one digit longer than the page count has digits, so 120 pages are
				// measured as "9999", which is at least as wide as any real number.
				string pageNumberString = new string( '9', totalPages.ToString( ).Length + 1 );
				this.pageNumberTextSize = Size.Ceiling( DrawUtility.MeasureString( graphics, pageNumberString, largestFont, DrawUtility.GetGdiDrawStringFlags( this.Control ) ) );

				this.pageNumberTextSize += new Size( 2, 2 );
                
				// Include border around each page when calculating heights.
				//
				this.pageNumberExtraRowHeight = this.pageNumberTextSize.Height + ( 4 * 2 ) + 2;
				this.pageNumberExtraRowWidth = this.pageNumberTextSize.Width + ( 4 * 2 );

			}
			finally
			{
				if ( null != graphics )
					DrawUtility.ReleaseCachedGraphics( graphics );

				// The largest font is disposed only when it was created here rather than being the
				// control's own font.
				if ( !object.ReferenceEquals( largestFont, font ) && null != largestFont )
					largestFont.Dispose( );
			}

			this.dirtyState &= ~MetricsDirtyStates.PageNumberSizeInfo;
		}

		#endregion // CalculatePageNumberSizeInfo

		#region UpdateVerticalScrollInfo

		/// <summary>
		/// Gives every fixed row a segment of the vertical range as long as it overflows the
		/// viewport, so scrolling within a row moves pixels and crossing a segment boundary
		/// switches rows.
		/// </summary>
		private void UpdateVerticalScrollInfo( Size clientSize )
		{
			int maxRange = 0;
			int vertScrollRange = 0;
			int maxRowHeight = int.MinValue;
			int rowsSmallerThanClientSize = 0;
			for ( int k = 0; k < fixedRows.Length; k++ )
			{
				// Overflow of a fixed row: 7 plus its height minus the client height; 1000 pixels
				// in a 500-pixel viewport gives 507.
				int heightAvailableForScrolling = 7 + this.fixedRows[ k ].PixelHeight - clientSize.Height;

				if ( heightAvailableForScrolling > 1 )
				{
					maxRowHeight = Math.Max( maxRowHeight, heightAvailableForScrolling );
					vertScrollRange += heightAvailableForScrolling;
				}
				else
					rowsSmallerThanClientSize++;
			}

			// If all the rows are smaller than the client area then the
			// fixed rows are basically different zooms of the same report
			// with same row and column settings. In such cases we don't want
			// to allow scrolling across the fixed rows and instead we want to
			// setup the vertical scroll info accordingly.
			//
			if ( rowsSmallerThanClientSize >= 1 && rowsSmallerThanClientSize == fixedRows.Length )
			{
				int scrollOrigin = 0;
				for ( int k = 0; k < fixedRows.Length; k++ )
				{
					fixedRows[k].VerticalScrollOrigin = scrollOrigin;
					fixedRows[k].VerticalScrollExtent = 1;
					scrollOrigin += 1;
				}

				this.VerticalScrollInfo.Initialize( 0, rowsSmallerThanClientSize - 1, 1, 1 );
			}
			else
			{
				// Set up the scrollbars to indicate where each row starts and
				// ends in the scrollbar thumb track.
				//
				if ( fixedRows.Length > 0 )
				{
					int minScroll = 1;
					int maxScroll = 0;
					for ( int k = 0; k < fixedRows.Length; k++ )
					{
						fixedRows[ k ].VerticalScrollOrigin = maxScroll;

						// If the fixed row is smaller than the client area then give it
						// the minimum scroll extent.
						//
						int rowOffset = 7 + this.FixedRows[ k ].PixelHeight - clientSize.Height;

						// A non-overflowing row still needs at least one position; the last row
						// may keep a smaller value, raised to at least 1.
						if ( rowOffset <= minScroll )
						{
							// The last row should be allowed to be of minimum height due to the way
							// the scrollbar works.
							//
							if ( k < fixedRows.Length - 1)
								rowOffset = minScroll;
							else
								rowOffset = Math.Max( 1, rowOffset );
						}

						// With overflows 507, -193 and 307, the rows get extents 507, 1 and 307,
						// origins 0, 507 and 508, and a maximum of 814.
						fixedRows[k].VerticalScrollExtent = rowOffset;

						maxScroll += rowOffset;
					}

					maxRange = maxScroll - 1;
				}

				this.VerticalScrollInfo.Initialize( 0, Math.Max(maxRange, 0), 15, Math.Max( Math.Min( maxRowHeight, clientSize.Height ), 0 ) );
			}
			this.VerticalScrollInfo.Enabled = true;
			
			// The minimum scroll value may have changed, so update the visible fixed row.
			this.ProcessVertScrollPosChanged( this.VerticalScrollInfo.Value );

			// We need to ensure that the lastVertScrollValue (the scrolled down value) is reset
			// to something that is still valid.
			//
			this.lastVertScrollValue = Math.Min( this.lastVertScrollValue, this.VerticalScrollInfo.Value );			

			this.dirtyState &= ~MetricsDirtyStates.VertScrollInfo;
		}

		#endregion // UpdateVerticalScrollInfo

		#region UpdateHorizontalScrollInfo

		/// <summary>
		/// Horizontal range runs to 6 plus the visible fixed row's width minus the client width; a
		/// 1200-pixel row in an 800-pixel viewport gives 406, and narrower rows give 0.
		/// </summary>
		private void UpdateHorizontalScrollInfo( Size clientSize )
		{
			int maximum = 0;			

			if ( this.Control.PageCount > 0 )
			{
				int vpFixedRow = this.VisibleFixedRow;
				if ( vpFixedRow >= 0 )
				{
					maximum = 6 + this.FixedRows[ vpFixedRow ].PixelWidth - clientSize.Width;
				}
			}

			this.HorizontalScrollInfo.Initialize( 0, Math.Max( maximum, 0 ), 15, Math.Max( clientSize.Width, 0 ) );
			this.HorizontalScrollInfo.Enabled = true;

			this.dirtyState &= ~MetricsDirtyStates.HorzScrollInfo;
			this.OnVisiblePreviewPagesChangedHelper( );
		}

		#endregion // UpdateHorizontalScrollInfo

		#region OnVisiblePreviewPagesChangedHelper

		/// <summary>
		/// While verifying, the notification is only recorded; otherwise visible pages changed is
		/// raised and the current page is checked.
		/// </summary>
		private void OnVisiblePreviewPagesChangedHelper( )
		{
			if ( this.isInVerifyMetrics )
				this.isVisPageChangeEventPending = true;
			else
			{
				this.control.OnVisiblePreviewPagesChanged( EventArgs.Empty );
				this.CheckForCurrentPageChange( );
			}
		}

		#endregion // OnVisiblePreviewPagesChangedHelper

		#region OnHorizontalScroll

		private void OnHorizontalScroll(object sender, ScrollEventArgs e)
		{
			switch (e.Type)
			{
				case ScrollEventType.EndScroll:
					// Record the new scroll position in the view history.
					//
					this.AddToViewHistory( );
					
					break;
			}
		}

		#endregion // OnHorizontalScroll

		#region OnHorizontalScrollValueChanged

		/// <summary>
		/// Any horizontal move invalidates the child elements so the pages are arranged again, then
		/// notifies about visible pages.
		/// </summary>
		private void OnHorizontalScrollValueChanged( object sender, EventArgs e )
		{
			this.lastHorzScrollValue = this.HorizontalScrollInfo.Value;

			this.control.DirtyChildElements(true);

			this.OnVisiblePreviewPagesChangedHelper( );
		}

		#endregion // OnHorizontalScrollValueChanged

		#region OnVerticalScroll

		/// <summary>
		/// Handles thumb tracking, deferred thumb release, fixed row limits for line and page
		/// steps, and view history on scroll end.
		/// </summary>
		private void OnVerticalScroll(object sender, ScrollEventArgs e)
		{
			switch (e.Type)
			{
				case ScrollEventType.ThumbTrack:
					// The value from before the drag is captured once per drag so
					// VerticalScrollValue can report it while dragging.
					if ( this.isScrollTrackValueSet == false )
					{
						this.isScrollTrackValueSet = true;
						this.preScrollTrackMoveValue = this.VerticalScrollInfo.Value;
					}

					// Show the scroll tip
					// 
					if ( this.Control.ScrollTipStyleResolved == UltraWinScrollBar.ScrollTipStyle.Show )
					{
						// The scroll tip shows the first page of the row that would mostly fill
						// the view at the dragged value.
						int previewRowAt = this.GetPreviewRowFromScrollPos( e.NewValue, true );
						if ( previewRowAt >= 0 )
							this.Control.ShowScrollTip( this.previewRows[ previewRowAt ].FirstPage );
					}
					break;
				case ScrollEventType.ThumbPosition:
					// In deferred mode the layout moves only on release; when the released row
					// lies in another fixed row, the value snaps to that row's first page.
					if ( this.Control.ScrollModeResolved == UltraWinScrollBar.ScrollMode.Deferred )
					{
						// If we are processing deferred scrolling then we don't want to pick a fixed
						// row that is in the middle. In case we picked a row that is in the middle, we
						// want to make sure that thumb position is set to the first page of that row.
						//
						if ( this.Control.ScrollTipStyleResolved == UltraWinScrollBar.ScrollTipStyle.Show )
						{
							int previewRowAt = this.GetPreviewRowFromScrollPos( e.NewValue, true );
							if ( this.GetFixedRowFromPreviewRow( previewRowAt ) != this.VisibleFixedRow )
							{
								e.NewValue = this.GetPageVerticalScrollValue( this.previewRows[ previewRowAt ].FirstPage );
							}
						}
                        
						this.ProcessVertScrollPosChanged( e.NewValue );
						
						this.Control.DirtyChildElements(true);
					}
					this.isScrollTrackValueSet = false;

					this.Control.HideScrollTip( );
					break;
				// Line and page steps are kept from crossing a fixed row boundary unless already
				// at the edge.
				case ScrollEventType.SmallDecrement:
				case ScrollEventType.SmallIncrement:
				case ScrollEventType.LargeDecrement:
				case ScrollEventType.LargeIncrement:
					e.NewValue = this.AdjustVerticalScrollValueForFixedRows( e.NewValue, true );
					break;
				case ScrollEventType.EndScroll:
					this.isScrollTrackValueSet = false;
					// Record the new scroll position in the view history.
					//
					this.AddToViewHistory();
					break;
				case ScrollEventType.First:
				case ScrollEventType.Last:
					break;
			}
		}
        
		#endregion // OnVerticalScroll

		#region OnVerticalScrollValueChanged

		/// <summary>
		/// During a deferred drag the layout is left alone; the last value is recorded in every
		/// case.
		/// </summary>
		private void OnVerticalScrollValueChanged( object sender, EventArgs e )
		{
			if ( this.VerticalScrollInfo.IsThumbInDrag == false || this.Control.ScrollModeResolved != UltraWinScrollBar.ScrollMode.Deferred )
			{
				this.ProcessVertScrollPosChanged( this.VerticalScrollInfo.Value );
						
				this.Control.DirtyChildElements(true);
			}

			this.lastVertScrollValue = this.VerticalScrollInfo.Value;
		}

		#endregion // OnVerticalScrollValueChanged

		#region AdjustVerticalScrollValueForFixedRows

		/// <summary>
		/// Applies the fixed row boundary rule and can also keep a move within one fixed row of the
		/// visible one. With rows A ending at 506, B only at 507 and C from 508, jumping from the
		/// bottom of A toward C lands on B's origin 507.
		/// </summary>
		private int AdjustVerticalScrollValueForFixedRows( int newVertScrollPos, bool ensureSingleFixedRowChange )
		{
			int newScrollValue = this.AdjustVerticalScrollValueForFixedRows( newVertScrollPos );

			if ( ensureSingleFixedRowChange )
			{
				int fixedRowScrolledTo = this.GetFixedRowFromScrollPos( newScrollValue );
				int visibleFixedRow = this.VisibleFixedRow;
				if ( Math.Abs( visibleFixedRow - fixedRowScrolledTo ) > 1 )
				{
					if ( fixedRowScrolledTo < visibleFixedRow )
						newScrollValue = this.FixedRows[ visibleFixedRow - 1 ].VerticalScrollBottom;
					else
						newScrollValue = this.FixedRows[ visibleFixedRow + 1 ].VerticalScrollOrigin;
				}
			}
			return newScrollValue;
		}
		
		/// <summary>
		/// A scroll that would leave the visible fixed row first stops at its edge; only when the
		/// last value already sits on that edge does it enter the fixed row at the new position.
		/// From 400 in A (ending at 506), a move to 600 stops at 506; a move from 506 then enters
		/// the next row at its origin.
		/// </summary>
		private int AdjustVerticalScrollValueForFixedRows( int newVertScrollPos )
		{
			if ( this.fixedRows.Length <= 1 )
			{
				if ( this.fixedRows.Length == 0 )
					return newVertScrollPos;

				return Math.Min( this.FixedRows[ 0 ].VerticalScrollBottom, newVertScrollPos );
			}

			int currentlyVisibleFixedRow = this.VisibleFixedRow;
			int lastRowIndex = this.fixedRows.Length - 1;
			int returnValue;

			if ( newVertScrollPos < this.fixedRows[ currentlyVisibleFixedRow ].VerticalScrollOrigin )
			{
				// If we are scrolling up: when already at the top of the visible fixed row,
				// move to the bottom of the fixed row at the new position. Otherwise stop at
				// the top of the visible fixed row.
				// 
				if ( newVertScrollPos >= 0 && this.lastVertScrollValue == this.fixedRows[ currentlyVisibleFixedRow ].VerticalScrollOrigin )
					returnValue = this.fixedRows[ GetFixedRowFromScrollPos( newVertScrollPos ) ].VerticalScrollBottom;
				else
					returnValue = this.FixedRows[ currentlyVisibleFixedRow ].VerticalScrollOrigin;
			}
			else
			{
				// If we are scrolling down.
				//
				if ( currentlyVisibleFixedRow == lastRowIndex )
				{
					returnValue = Math.Min( this.FixedRows[ currentlyVisibleFixedRow ].VerticalScrollBottom, newVertScrollPos );
				}
				else if ( currentlyVisibleFixedRow != lastRowIndex
					&& newVertScrollPos <= this.fixedRows[ currentlyVisibleFixedRow ].VerticalScrollBottom )
				{
					returnValue = newVertScrollPos;
				}
				else
				{
					// When already at the bottom of the visible fixed row, move to the top of the
					// fixed row at the new position. Otherwise stop at the bottom of the visible
					// fixed row.
					// 
					if ( this.lastVertScrollValue == this.fixedRows[ currentlyVisibleFixedRow ].VerticalScrollBottom )
						returnValue = this.FixedRows[ GetFixedRowFromScrollPos( newVertScrollPos ) ].VerticalScrollOrigin;
					else
						returnValue = this.fixedRows[ currentlyVisibleFixedRow ].VerticalScrollBottom;
				}
			}

			return returnValue;
		}

		#endregion // AdjustVerticalScrollValueForFixedRows

		#region IsDirty

		/// <summary>
		/// True when any of the given flags is set.
		/// </summary>
		private bool IsDirty( MetricsDirtyStates state )
		{
			return ( this.dirtyState & state ) != 0;
		}

		#endregion // IsDirty

		#region Dirty

		/// <summary>
		/// Sets dirty flags and cascades: page number sizes dirty the layout, client area changes
		/// dirty the scroll info or the layout depending on zoom mode, and scroll bars are reset or
		/// disabled until verified.
		/// </summary>
		internal void Dirty( MetricsDirtyStates state )
		{
			// The current page offset is not stored when the client area size changes, since the
			// client area size change resets the page offset.
			//
			if ( ( state & MetricsDirtyStates.ClientAreaSizeInfo ) == 0 )
				this.StoreCurrentPageOffset();
			
			this.dirtyState |= state;

			if ( ( state & MetricsDirtyStates.PageNumberSizeInfo ) !=0 )
			{
				this.pageNumberExtraRowWidth = 0;
				this.pageNumberExtraRowHeight = 0;
				this.pageNumberTextSize = Size.Empty;

				if ( this.Control.Settings.PageNumberDisplayStyleResolved != PageNumberDisplayStyle.None )
					this.Dirty( MetricsDirtyStates.Layout );
			}

			if ( ( state & MetricsDirtyStates.RulerInfo ) != 0 )
			{
				if ( this.UsesRulerInfo )
				{
					this.RulerInfo.DirtyTextSizeInfo();
					this.rulerExtent = 0;

					this.Dirty( MetricsDirtyStates.ClientAreaSizeInfo );
				}
			}

			if ( ( state & MetricsDirtyStates.ClientAreaSizeInfo ) != 0 )
			{
				// After a client area change no position is restored; the offset is cleared.
				this.ResetPageOffsetInfo( false );

				Size lastClientAreaSize = this.calculatedClientAreaSize;

				this.calculatedClientAreaSize = Size.Empty;

				bool genLayout = true;
				// In Standard mode the zoom does not depend on the client size, so only scroll
				// info is redone; in the width modes an unchanged width needs only the vertical
				// scroll info.
				switch( this.Control.Settings.ZoomMode )
				{
					case ZoomMode.Standard:
						this.Dirty( MetricsDirtyStates.ScrollInfo );
						genLayout = false;
						break;
					case ZoomMode.PageWidth:
					case ZoomMode.MarginsWidth:
						// If the client area width is the same as the one before, then don't bother
						// regenerating the layout. If only the height has changed then only update
						// the vert scroll info.
						//
						if ( lastClientAreaSize.Width == this.ActualClientSize.Width )
						{
							this.Dirty( MetricsDirtyStates.VertScrollInfo );
							genLayout = false;
						}
						break;
				}
				if ( genLayout )
					this.Dirty( MetricsDirtyStates.Layout );
				
			}

			if ( ( state & MetricsDirtyStates.PreviewRows ) != 0 )
			{
				this.previewRows = new PreviewRow[ 0 ];
				this.fixedRows = new FixedPreviewRow[ 0 ];
			}

			if ( ( state & MetricsDirtyStates.HorzScrollInfo ) != 0 &&
				!this.Disposed && !this.Control.Disposing && !this.Control.IsDisposed )
			{
				// Reset or disable the scroll bar until the scroll info is updated.
				//
				if ( state == MetricsDirtyStates.All )
					this.HorizontalScrollInfo.Initialize( 0, 0, 1, 1 );	
				else
					this.HorizontalScrollInfo.Enabled = false;
			}

			if ( ( state & MetricsDirtyStates.VertScrollInfo ) != 0 && 
				!this.Disposed && !this.Control.Disposing && !this.Control.IsDisposed )
			{
				// Reset or disable the scroll bar until the scroll info is updated.
				//
				if ( state == MetricsDirtyStates.All )
					this.VerticalScrollInfo.Initialize( 0, 0, 1, 1 );	
				else
					this.VerticalScrollInfo.Enabled = false;
			}

			this.Control.DirtyChildElements(true);
		}

		#endregion // Dirty

		#region VerifyMetrics

		/// <summary>
		/// Recomputes the requested dirty parts in order: page number sizes, rulers, client area,
		/// preview rows, vertical then horizontal scroll info, since each later step reads the
		/// earlier ones.
		/// </summary>
		private void VerifyMetrics( MetricsDirtyStates state )
		{
			// If asked to verify a state that is not dirty then return back.
			if (0 == (this.dirtyState & state) || this.isInVerifyMetrics)
				return;

			bool originalIsInVerifyMetrics = this.isInVerifyMetrics;
			this.isInVerifyMetrics = true;

			// Save off the original dirtyState since we need to know
			// what it was before we cleared it
			MetricsDirtyStates originalDirtyState = this.dirtyState;  

			try
			{
				// ####--- Verify Page Number Size Info ---####
				if ( (state & MetricsDirtyStates.PageNumberSizeInfo) != 0 && this.IsDirty( MetricsDirtyStates.PageNumberSizeInfo ) )
				{
					this.CalculatePageNumberSizeInfo( );
				}

				// ####--- Verify Ruler Info ---####
				if ( (state & MetricsDirtyStates.RulerInfo) != 0 && this.IsDirty( MetricsDirtyStates.RulerInfo ) )
				{
					if ( this.UsesRulerInfo )
					{
						Graphics g = DrawUtility.GetCachedGraphics( control );
						Font font = this.Control.Font;
						Font rulerFont = null;
						try
						{
							AppearanceData appData = new AppearanceData( );
							AppearancePropFlags flags = PreviewMetrics.ResolveAppearancePropFlags;
							((UltraPrintPreviewControl)this.control).ResolveRulerAppearance( ref appData, ref flags );

							rulerFont = appData.CreateFont( font );
							if ( null == rulerFont )
								rulerFont = font;

							this.rulerExtent = Size.Ceiling(DrawUtility.MeasureString( g, "0123456789", rulerFont, DrawUtility.GetGdiDrawStringFlags( this.Control ) )).Height;
							this.rulerExtent += PreviewMetrics.RulerPadding * 2;
						}
						finally
						{
							DrawUtility.ReleaseCachedGraphics( g );

							if ( !Object.ReferenceEquals( rulerFont, font ) )
								rulerFont.Dispose( );
						}
					}

					// Make sure we clear the dirty flag
					this.dirtyState &= ~MetricsDirtyStates.RulerInfo;
				}

				// ####--- Verify Client Area Size Info ---####
				if ( (state & MetricsDirtyStates.ClientAreaSizeInfo) != 0 && this.IsDirty( MetricsDirtyStates.ClientAreaSizeInfo ) )
				{
					this.lastBorderStyle = this.Control.BorderStyleResolved;
					this.borderWidth = DrawUtility.CalculateBorderWidths( this.lastBorderStyle, Border3DSide.All, ((IUltraControlElement)this.Control).MainUIElement );

					Size clientAreaSize = this.ActualClientSize;
					
					this.dirtyState &= ~MetricsDirtyStates.ClientAreaSizeInfo;
				}

				// ####--- Verify Preview Rows and Borders Pages and Zoom Info ---####
				if ( (state & MetricsDirtyStates.PreviewRows) != 0 && this.IsDirty( MetricsDirtyStates.PreviewRows ) )
				{
					// This will also take care of setting the row of pages and zoom per row.
					//
					this.GeneratePreviewLayout( this.ActualClientSize );
				}

				// ####--- Verify Scroll Bar Info ---####
				if ( (state & MetricsDirtyStates.VertScrollInfo) != 0 && this.IsDirty( MetricsDirtyStates.VertScrollInfo ) )
				{
					// Update the scroll bar info based on the row layout.
					//
					this.UpdateVerticalScrollInfo( this.ActualClientSize );
				}
				if ( (state & MetricsDirtyStates.HorzScrollInfo) != 0 && this.IsDirty( MetricsDirtyStates.HorzScrollInfo ) )
				{
					// Set up the horizontal scroll bar depending on the client size
					// and the size of the fixed rows.
					//
					this.UpdateHorizontalScrollInfo( this.ActualClientSize );
				}

			}
			finally
			{
				this.isInVerifyMetrics = originalIsInVerifyMetrics;
				// Requested flags are cleared in finally, so a failing step does not leave
				// verification retrying on every read.
				this.dirtyState &= ~state;
			}

			// If we are now clean then we need to adjust the scroll positions.
			//
			if ( 0 == this.dirtyState )
			{
				// Don't restore the page offset if only the horizontal scroll info was dirty,
				// since that would modify the horizontal scroll position again.
				//
				if ( originalDirtyState != MetricsDirtyStates.HorzScrollInfo )					
					this.RestorePageOffsetInfo( );

				this.AddToViewHistory( true );
			}

			if ( this.isVisPageChangeEventPending && !this.isInVerifyMetrics )
			{
				this.OnVisiblePreviewPagesChangedHelper( );
			}

			this.CheckForCurrentZoomChange( );
		}

		#endregion // VerifyMetrics

		#region ProcessVertScrollPosChanged

		/// <summary>
		/// Maps a vertical value to the visible fixed row and the range of preview rows under the
		/// viewport, then raises visible-pages and zoom notifications.
		/// </summary>
		private void ProcessVertScrollPosChanged( int newVertScrollValue )
		{
			this.VisibleFixedRow = this.GetFixedRowFromScrollPos( newVertScrollValue );
			this.lastVertScrollValue = newVertScrollValue;

			int visibleFixedRow = this.VisibleFixedRow;
			if ( visibleFixedRow > -1 )
			{
				int vertScrollBarValueAdjustedForFixedRow = newVertScrollValue - this.FixedRows[ visibleFixedRow ].VerticalScrollOrigin;

				int firstPlausiblePreviewRow = this.GetPreviewRowFromScrollPos( vertScrollBarValueAdjustedForFixedRow, visibleFixedRow );

				// Bottom edge of the viewport inside the fixed row; rows whose origin lies at or
				// above it count as visible. With 20 into the row and a 500-pixel viewport, rows
				// starting up to 519 are included.
				vertScrollBarValueAdjustedForFixedRow += this.ActualClientSize.Height - 1;
				int lastFixedRowPreviewRowIndex = this.fixedRows[ visibleFixedRow ].LastPreviewRow;
				int lastPlausiblePreviewRow = firstPlausiblePreviewRow;
				for ( int k = firstPlausiblePreviewRow + 1; k <= lastFixedRowPreviewRowIndex; k++ )
				{
					if ( this.PreviewRows[ k ].FixedRowOriginY > vertScrollBarValueAdjustedForFixedRow )
						break;
					else
						lastPlausiblePreviewRow = k;
				}

				this.firstPreviewRowInView = firstPlausiblePreviewRow;
				this.lastPreviewRowInView = lastPlausiblePreviewRow;
			}

			this.OnVisiblePreviewPagesChangedHelper( );
			this.CheckForCurrentZoomChange( );
		}

		#endregion // ProcessVertScrollPosChanged

		#region GetFixedRowFromScrollPos

		/// <summary>
		/// Binary search over the fixed rows' scroll segments; values beyond every segment fall
		/// back to the last fixed row, or -1 when there are none.
		/// </summary>
		private int GetFixedRowFromScrollPos( int vertScrollPos )
		{
			// Normal binary search algorithm.
			//
			int first = 0;
			int rows = fixedRows.Length;
			int last = first + rows - 1;
			while ( first <= last )
			{
				int middle = (first + last) >> 1;
				if ( fixedRows[ middle ].VerticalScrollOrigin > vertScrollPos )
					last = middle - 1;
				else
				{
					if ( this.fixedRows[ middle ].VerticalScrollBottom < vertScrollPos )
						first = middle + 1;
					else
						return middle;
				}
			}

			return this.fixedRows.Length - 1;
		}

		#endregion // GetFixedRowFromScrollPos

		#region GetPreviewRowFromScrollPos

		/// <summary>
		/// Binary search over the rows of one fixed row; the 4-pixel start offset is added, and
		/// every row except the first also claims the 6-pixel gap above it, so gap positions map to
		/// the row below.
		/// </summary>
		private int GetPreviewRowFromScrollPos( int adjustedVertScrollPos, int fixedRow )
		{
			adjustedVertScrollPos += 4;

			// Normal binary search algorithm.
			//
			int firstPreviewRow = this.fixedRows[ fixedRow ].FirstPreviewRow;
			int lastPreviewRow = this.fixedRows[ fixedRow ].LastPreviewRow;

			int lastPreviewRowAtFixedRow = lastPreviewRow;
			int firstPreviewRowAtFixedRow = firstPreviewRow;

			while ( firstPreviewRow <= lastPreviewRow )
			{
				int middle = ( firstPreviewRow + lastPreviewRow ) >> 1;

				if ( middle == firstPreviewRowAtFixedRow && this.PreviewRows[ middle ].FixedRowOriginY > adjustedVertScrollPos )
					lastPreviewRow = middle - 1;
				else if ( middle != firstPreviewRowAtFixedRow && this.PreviewRows[ middle ].FixedRowOriginY - 6 > adjustedVertScrollPos )
					lastPreviewRow = middle - 1;
				else
				{
					if ( this.PreviewRows[ middle ].FixedRowOriginY + this.PreviewRows[ middle ].PixelHeight < adjustedVertScrollPos )
						firstPreviewRow = middle + 1;
					else
						return middle;
				}
			}

			return lastPreviewRowAtFixedRow;
		}

		/// <summary>
		/// When the row is shorter than the viewport and the top edge is past the row's middle, the
		/// next row in the same fixed row is returned, since it fills more of the view.
		/// </summary>
		private int GetPreviewRowFromScrollPos( int vertScrollPos, bool adjustBasedOnPositionWithinRow )
		{
			int fixedRow = this.GetFixedRowFromScrollPos( vertScrollPos );
			int adjustedVertScrollValue = vertScrollPos - this.fixedRows[ fixedRow ].VerticalScrollOrigin;
			int previewRow = this.GetPreviewRowFromScrollPos( adjustedVertScrollValue, fixedRow );

			if ( adjustBasedOnPositionWithinRow )
			{
				if ( this.PreviewRows[ previewRow ].PixelHeight < this.ActualClientSize.Height 
					&& adjustedVertScrollValue > this.PreviewRows[ previewRow ].FixedRowOriginY 
					+ this.PreviewRows[ previewRow ].PixelHeight / 2 )
					previewRow = Math.Min( previewRow + 1, this.FixedRows[ fixedRow ].LastPreviewRow );
			}
			return previewRow;
		}

		#endregion // GetPreviewRowFromScrollPos

		#region GetPageHorizontalScrollValue
		
		/// <summary>
		/// X of a page inside its fixed row: centring space, the 4-pixel start, any label width,
		/// then each earlier page's width plus 6, border and 2. In a 1000-wide fixed row with an
		/// 800-wide row, 400-pixel pages and a 4-pixel border, the second page starts at 104 + 412
		/// = 516.
		/// </summary>
		private int GetPageHorizontalScrollValue( int pageNumber )
		{
			if ( pageNumber < 0 || pageNumber >= this.Control.PageCount )
				return 0;

			int previewRow = this.GetPreviewRowFromPage( pageNumber );
			int fixRow = this.GetFixedRowFromPreviewRow( previewRow );
			if ( fixRow < 0 || previewRow < 0 )
				return 0;

			int horzScrollOffset = (this.FixedRows[ fixRow ].PixelWidth - this.PreviewRows[ previewRow ].PixelWidth ) / 2;
			
			horzScrollOffset += 4;

			if ( this.Control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
				horzScrollOffset += this.PageNumberExtraRowWidth;

			float fixedRowZoom = (float)this.fixedRows[ fixRow ].Zoom;

			int borderSize = this.Control.PageBorderSize.Width;

			for ( int k = this.previewRows[ previewRow ].FirstPage; k < pageNumber; k++ )
			{
				horzScrollOffset += this.ConvertToDisplaySize( this.Control.GetPreviewPage( k ).PhysicalSize, fixedRowZoom ).Width;
				
				// Account for the white space between the pages.
				//
				horzScrollOffset += 6 + borderSize;
                
				// This below has to be 2 because there's a base line that's part of the border
				// which we don't want to consider as being part of the page.
				//
				horzScrollOffset += 2;
			}

			return horzScrollOffset;
		}

		#endregion // GetPageHorizontalScrollValue

		#region GetPageVerticalScrollValue

		/// <summary>
		/// Vertical value that puts the page's top at the viewport top: fixed row origin plus row
		/// origin, plus half the height difference when the page is shorter than the row's tallest
		/// page, capped at the fixed row's bottom.
		/// </summary>
		private int GetPageVerticalScrollValue( int previewPage )
		{
			int idxRow = this.GetPreviewRowFromPage( previewPage );

			if ( idxRow < 0 )
				return 0;

			int fixRow = this.GetFixedRowFromPreviewRow( idxRow );
			if ( fixRow < 0 )
				return 0;

			int vertScrollOffset = this.fixedRows[ fixRow ].VerticalScrollOrigin + this.previewRows[ idxRow ].FixedRowOriginY - 0;

			if ( this.previewRows[ idxRow ].LastPage != this.previewRows[ idxRow ].FirstPage )
			{
				float fixedRowZoom = (float)this.FixedRows[fixRow].Zoom;
				int pageHeight = this.ConvertToDisplaySize( this.Control.GetPreviewPage( previewPage ).PhysicalSize, fixedRowZoom ).Height;
				int maxPageHeightInRow = pageHeight;
				for ( int k = this.previewRows[ idxRow ].FirstPage; k <= this.previewRows[ idxRow ].LastPage; k++ )
				{
					maxPageHeightInRow = Math.Max( maxPageHeightInRow, this.ConvertToDisplaySize( this.Control.GetPreviewPage( k ).PhysicalSize, fixedRowZoom ).Height );
				}

				// Do centering within the row.
				//
				vertScrollOffset += ( maxPageHeightInRow - pageHeight ) / 2;
			}

			// Do not scroll beyond the last page.
			//
			return Math.Min( vertScrollOffset, this.fixedRows[ fixRow ].VerticalScrollBottom );
		}

		#endregion // GetPageVerticalScrollValue

		#region GetFixedRowFromPreviewRow

		/// <summary>
		/// Binary search for the fixed row that contains the preview row; -1 when none does.
		/// </summary>
		private int GetFixedRowFromPreviewRow( int previewRow )
		{
			// Normal binary search algorithm.
			//
			int first = 0;
			int rows = fixedRows.Length;
			int last = first + rows - 1;
			while ( first <= last )
			{
				int middle = (first + last) >> 1;
				if ( fixedRows[ middle ].FirstPreviewRow > previewRow )
					last = middle - 1;
				else
				{
					if ( fixedRows[ middle ].LastPreviewRow < previewRow )
						first = middle + 1;
					else
						return middle;
				}
			}

			return -1;
		}

		#endregion // GetFixedRowFromPreviewRow

		#region GetPreviewRowFromPage

		/// <summary>
		/// Binary search for the preview row that contains the zero-based page; -1 when none does.
		/// </summary>
		private int GetPreviewRowFromPage( int pageIndex )
		{
			// Normal binary search algorithm.
			//
			int first = 0;
			int rows = previewRows.Length;
			int last = first + rows - 1;
			while ( first <= last )
			{
				int middle = (first + last) >> 1;
				if ( previewRows[ middle ].FirstPage > pageIndex )
					last = middle - 1;
				else
				{
					if ( previewRows[ middle ].LastPage < pageIndex )
						first = middle + 1;
					else
						return middle;
				}
			}

			return -1;
		}
		#endregion // GetPreviewRowFromPage

		#region GetFixedRowFromPage

		private int GetFixedRowFromPage( int pageNumber )
		{
			int previewRow = this.GetPreviewRowFromPage( pageNumber );
			if ( previewRow < 0 )
				return -1;

			return this.GetFixedRowFromPreviewRow( previewRow );
		}
		#endregion // GetFixedRowFromPage

		#region GetPageScrollRange

		// Takes the page border into account when calculating the scroll range. A page is
		// considered to be scrolled fully into view only if the border doesn't exceed the
		// client bounds.
		// 
		private ScrollRange GetPageScrollRange( int pageNumber )
		{
			int pageHorzScrollPos = this.GetPageHorizontalScrollValue( pageNumber );
			int pageVertScrollPos = this.GetPageVerticalScrollValue( pageNumber );
			
			int vpFixedRow = this.GetFixedRowFromPage( pageNumber );
			Size pageSize = this.ConvertToDisplaySize( this.Control.GetPreviewPage( pageNumber ).PhysicalSize, (float)this.FixedRows[vpFixedRow].Zoom );
			pageSize.Width -= this.ActualClientSize.Width;
			pageSize.Height -= this.ActualClientSize.Height;

			return new ScrollRange( pageHorzScrollPos, pageVertScrollPos, 
				pageHorzScrollPos + Math.Max( pageSize.Width, 1 ) - 1, pageVertScrollPos + Math.Max( pageSize.Height, 1 ) - 1 );
		}
		#endregion // GetPageScrollRange

		#region GetPageRectangle

		/// <summary>
		/// Page rectangle in fixed row coordinates including the border and the fixed row's
		/// centring offset, moved down to centre it against the row's tallest page.
		/// </summary>
		private Rectangle GetPageRectangle( int pageNumber )
		{
			int previewRow = this.GetPreviewRowFromPage( pageNumber );
			int fixedRowIndex = this.GetFixedRowFromPreviewRow( previewRow );

			float zoom = (float)this.FixedRows[ fixedRowIndex ].Zoom;
			
			Point fixedRowOffset = this.GetFixedRowOffset( fixedRowIndex );
			
			int x = this.GetPageHorizontalScrollValue( pageNumber );
			int y = this.previewRows[ previewRow ].FixedRowOriginY;
			x += fixedRowOffset.X;
			y += fixedRowOffset.Y;

			Size pageSize = this.ConvertToDisplaySize( this.Control.GetPreviewPage( pageNumber ).PhysicalSize, zoom );

			Size borderSize = this.Control.PageBorderSize;

			pageSize += borderSize;

			if ( this.previewRows[ previewRow ].LastPage != this.previewRows[ previewRow ].FirstPage )
			{
				int maxPageHeightInRow = pageSize.Height;
				for ( int k = this.previewRows[ previewRow ].FirstPage; k <= this.previewRows[ previewRow ].LastPage; k++ )
				{
					maxPageHeightInRow = Math.Max( maxPageHeightInRow, 
						( this.ConvertToDisplaySize( this.Control.GetPreviewPage( k ).PhysicalSize, zoom ).Height + borderSize.Height ) );
				}

				// Do centering within the row.
				//
				y += ( maxPageHeightInRow - pageSize.Height ) / 2;
			}

			return new Rectangle( x, y, pageSize.Width, pageSize.Height );
		}

		#endregion // GetPageRectangle

		#region GetClosestPagesFromHorizontalOffset

		// Used during creation of offset info to take into account the case when user clicks
		// in between pages with the client area covered with pages.
		// 
		private int[] GetClosestPagesFromHorizontalOffset( int previewRow, int horizontalOffset )
		{
			int fixedRow = this.GetFixedRowFromPreviewRow( previewRow );
			int currScrollOffset = (this.FixedRows[ fixedRow ].PixelWidth - this.PreviewRows[ previewRow ].PixelWidth ) / 2;
			
			currScrollOffset += 4;
			
			if ( this.Control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
				currScrollOffset += this.PageNumberExtraRowWidth;

			float fixedRowZoom = (float)this.fixedRows[ fixedRow ].Zoom;

			int borderSize = this.Control.PageBorderSize.Width;

			int firstPage = this.previewRows[ previewRow ].FirstPage;
			int lastPage = this.previewRows[ previewRow ].LastPage;
			if ( horizontalOffset <= currScrollOffset || firstPage == lastPage )
				return new int[] { firstPage };

			for ( int k = firstPage; k <= lastPage; k++ )
			{
				currScrollOffset += this.ConvertToDisplaySize( this.Control.GetPreviewPage( k ).PhysicalSize, fixedRowZoom ).Width;
				if ( horizontalOffset <= currScrollOffset )
					return new int[] { k };
				
				// The borderSize, 2 and 6 calculations are from the GetPageHorizontalScrollValue method above.
				currScrollOffset += borderSize;
				currScrollOffset += 2;
				
				currScrollOffset += 6;
				if ( horizontalOffset < currScrollOffset )
				{
					if ( k == lastPage )
						return new int[] { k };
					else
						return new int[] { k, k + 1 };
				}
			}

			return new int[] { lastPage };
		}

		#endregion // GetClosestPagesFromHorizontalOffset

		#region GetFixedRowOffset

		/// <summary>
		/// Space that centres a fixed row smaller than the viewport, after 6 pixels of outer space;
		/// a 500-pixel-tall row in an 806-pixel-tall viewport gives (800 - 500) / 2 = 150 from the
		/// top.
		/// </summary>
		private Point GetFixedRowOffset( int fixedRow )
		{
			// Center the fixed row within the client area when it is smaller than the client area.
			//
			Size clientAreaSize = this.ActualClientSize;
			clientAreaSize.Width -= 6;
			clientAreaSize.Height -= 6;

			int tt = 0, ll = 0;
			if ( this.FixedRows[ fixedRow ].PixelHeight < clientAreaSize.Height )
				tt = ( clientAreaSize.Height - this.FixedRows[ fixedRow ].PixelHeight ) / 2;

			if ( this.FixedRows[ fixedRow ].PixelWidth < clientAreaSize.Width )
				ll = ( clientAreaSize.Width - this.FixedRows[ fixedRow ].PixelWidth ) / 2;

			return new Point( ll, tt );
		}

		#endregion // GetFixedRowOffset

		#region CheckForCurrentZoomChange

		/// <summary>
		/// Compares the visible zoom, or NaN with no pages, with the last reported zoom and raises
		/// the change event when they differ; skipped during verification.
		/// </summary>
		private void CheckForCurrentZoomChange( )
		{
			if ( this.isInVerifyMetrics )
				return;

			double zoom = ( 0 == this.Control.PageCount ? double.NaN : this.VisibleZoom );
			if ( zoom != this.lastVisibleZoom )
			{
				this.RulerInfo.Zoom = zoom;

				this.lastVisibleZoom = zoom;
				this.Control.OnCurrentZoomChanged( EventArgs.Empty );
            }
		}

		#endregion // CheckForCurrentZoomChange

		#region StoreCurrentPageOffset

		/// <summary>
		/// Nothing is stored while any part is dirty, because the position would be computed from a
		/// stale layout, or while a stored position is being applied.
		/// </summary>
		private void StoreCurrentPageOffset( )
		{
			if ( this.IsDirty( MetricsDirtyStates.All ) )
				return;

			if ( this.isRestoringPageOffsetInfo )
				return;

			this.currentPageOffset = this.CreatePageOffsetInfo( );
		}

		#endregion // StoreCurrentPageOffset

		#region RestorePageOffsetInfo

		/// <summary>
		/// The guard stops the scrolling done while applying the position from storing a new
		/// position in its place.
		/// </summary>
		private void RestorePageOffsetInfo( )
		{
			if ( this.isRestoringPageOffsetInfo )
				return;
            
			this.isRestoringPageOffsetInfo = true;
			try
			{
				this.ScrollUsingPageOffsetInfo( this.currentPageOffset );
			}
			finally
			{
				this.isRestoringPageOffsetInfo = false;
			}
		}

		#endregion // RestorePageOffsetInfo

		#region ResetPageOffsetInfo

		/// <summary>
		/// Jumping to the top is used for a new set of pages; null leaves the scroll position where
		/// it is.
		/// </summary>
		private void ResetPageOffsetInfo( bool startAtTop )
		{
			if ( startAtTop )
				this.currentPageOffset = PageOffsetInfo.UpperLeftOrigin;
			else
				this.currentPageOffset = null;
		}

		#endregion // ResetPageOffsetInfo

		#region SuspendMetricsHistoryAdditions

		private void SuspendMetricsHistoryAdditions( )
		{
			++this.suspendMetricsHistoryCount;
		}

		#endregion // SuspendMetricsHistoryAdditions

		#region ResumeMetricsHistoryAdditions

		private void ResumeMetricsHistoryAdditions( )
		{
			--this.suspendMetricsHistoryCount;
		}

		#endregion // ResumeMetricsHistoryAdditions

		#region AddToViewHistory

		/// <summary>
		/// Explicit calls always record; calls from verification record only once per pending flag
		/// and skip while suspended, during capture, or with no pages. An entry equal to the
		/// current one is not added again.
		/// </summary>
		private void AddToViewHistory( bool calledFromVerify )
		{
			if ( null == this.history )
				return;

			if ( this.changingHistoryItems )
				return;

			if ( calledFromVerify )
			{
				if ( !this.verifyMetricsUpdateHistory )
					return;

				this.verifyMetricsUpdateHistory = false;
                
				if ( this.suspendMetricsHistoryCount > 0 )
					return;

				// We don't want to add to the view history when we are in the
				// middle of changing zoom using dynamic magnification.
				//
				if ( this.Control.IsHandleCreated && this.Control.Capture )
					return;

				// No Page Count
				//
				if ( this.Control.PageCount == 0 )
					return;
			}

			PageHistoryItem pageHistoryItem = new PageHistoryItem( this.HorizontalScrollInfo.Value, this.VerticalScrollValue,
				this.VisibleZoom, this.Control.Settings.ZoomMode, this.VisibleFixedRow, this.Control.Settings.Rows, this.Control.Settings.Columns );
            
			if ( pageHistoryItem != null )
			{
				PageHistoryItem oldItem = (PageHistoryItem)this.history.Current;
				if ( oldItem != null )
				{
					if ( oldItem.HorizontalScrollPos == pageHistoryItem.HorizontalScrollPos && oldItem.VerticalScrollPos == pageHistoryItem.VerticalScrollPos 
						&& oldItem.ZoomMode == pageHistoryItem.ZoomMode && oldItem.Zoom == pageHistoryItem.Zoom 
						&& oldItem.FixedRow == pageHistoryItem.FixedRow 
						&& oldItem.Columns == pageHistoryItem.Columns && oldItem.Rows == pageHistoryItem.Rows )
						return;
				}

				this.history.AddItem( pageHistoryItem );
				this.OnViewHistoryChangedHelper( );
			}
		}

		#endregion // AddToViewHistory

		#region GoToView

		/// <summary>
		/// Applies a history entry's settings, verifies so they take effect, then scrolls to the
		/// saved position in the saved fixed row, with history additions blocked throughout.
		/// </summary>
		private void GoToView( PageHistoryItem pageHistoryItem )
		{
			// Set the settings.
			//
			bool origChangingHistoryItems = this.changingHistoryItems;
			this.changingHistoryItems = true;
			try
			{
				this.Control.Settings.ZoomMode = pageHistoryItem.ZoomMode;
				this.Control.Settings.Zoom = pageHistoryItem.Zoom;
				this.Control.Settings.Columns = pageHistoryItem.Columns;
				this.Control.Settings.Rows = pageHistoryItem.Rows;

				// Verify the metrics so the setting changes take effect.
				//
				this.VerifyMetrics( MetricsDirtyStates.All );
                
				// Scroll to the desired positions.
				//
				this.Scroll( pageHistoryItem.HorizontalScrollPos, pageHistoryItem.VerticalScrollPos, false, pageHistoryItem.FixedRow );

				// Syncs the last applied value with where the scroll actually landed, so later
				// fixed row edge checks start from it.
				this.lastVertScrollValue = this.VerticalScrollInfo.Value;
			}
			finally
			{
				this.changingHistoryItems = origChangingHistoryItems;
			}

			this.OnViewHistoryChangedHelper( );
		}

		#endregion // GoToView

		#region OnViewHistoryChangedHelper

		/// <summary>
		/// Only the full preview control has a history event, and it is held back during
		/// verification.
		/// </summary>
		private void OnViewHistoryChangedHelper( )
		{
			if ( this.isInVerifyMetrics )
				return;

			if ( null == this.history )
				return;

			UltraPrintPreviewControl previewControl = this.Control as UltraPrintPreviewControl;
			if ( null != previewControl )
				previewControl.OnViewHistoryChanged( EventArgs.Empty );
		}

		#endregion // OnViewHistoryChangedHelper

		#region GetVisiblePageRects

		private PageRect[] GetVisiblePageRects( )
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			int firstRowInView = this.firstPreviewRowInView;
			int lastRowInView = this.lastPreviewRowInView;
			return this.GetPreviewRowPageRects( this.firstPreviewRowInView, this.lastPreviewRowInView );
		}

		#endregion // GetVisiblePageRects

		#region GetPreviewRowPageRects

		/// <summary>
		/// Builds page rectangles for a span of rows, moving to the next fixed row when a row
		/// passes the current fixed row's last row; returns null when an index is past the last
		/// row.
		/// </summary>
		private PageRect[] GetPreviewRowPageRects(int firstPreviewRow, int lastPreviewRow)
		{
			this.VerifyMetrics( MetricsDirtyStates.All );

			if ( firstPreviewRow >= this.PreviewRows.Length ||lastPreviewRow >= this.PreviewRows.Length)
				return null;

			int fixedRowIndex = this.GetFixedRowFromPreviewRow(firstPreviewRow);
			float zoom = (float)this.FixedRows[fixedRowIndex].Zoom;            
			Point fixedRowOffset = this.GetFixedRowOffset(fixedRowIndex);            
			PageRect[] pageRects = new PageRect[this.PreviewRows[lastPreviewRow].LastPage - this.PreviewRows[firstPreviewRow].FirstPage + 1];            
			int pageRectCurrentCount = 0;

			for ( int rowIndex = firstPreviewRow; rowIndex <= lastPreviewRow; rowIndex++ )
			{
				if(rowIndex > this.FixedRows[fixedRowIndex].LastPreviewRow)
				{
					fixedRowIndex ++;
					zoom = (float)this.FixedRows[fixedRowIndex].Zoom;
					fixedRowOffset = this.GetFixedRowOffset(fixedRowIndex);
				}

				int matchedY = this.PreviewRows[ rowIndex ].FixedRowOriginY;
				matchedY += fixedRowOffset.Y;

				int x = ( this.FixedRows[ fixedRowIndex ].PixelWidth - this.PreviewRows[ rowIndex ].PixelWidth ) / 2;
				x += 4;
				if ( this.Control.Settings.PageNumberDisplayStyleResolved == PageNumberDisplayStyle.LeftOfRow )
					x += this.PageNumberExtraRowWidth;
				x += fixedRowOffset.X;

				int firstPageInRow = this.PreviewRows[ rowIndex ].FirstPage;
				int lastPageInRow = this.PreviewRows[ rowIndex ].LastPage;

				// Get the PageSize and hence determine the matched height
				// to keep all pages in a Row vertically centered.
				Size[] pagesInCurrentRowSize;

				// Sizes are collected first so each page can be centred vertically against the
				// tallest page in its row.
				pagesInCurrentRowSize = new Size[ lastPageInRow - firstPageInRow + 1 ];

				int maxPageHeightInCurrentRow = 0;

				for ( int pageInRow = firstPageInRow; pageInRow <= lastPageInRow; pageInRow++ )
				{
					int index = pageInRow - firstPageInRow;
					pagesInCurrentRowSize[ index ] = this.ConvertToDisplaySize( this.Control.GetPreviewPage( pageInRow ).PhysicalSize, zoom );
					pagesInCurrentRowSize[ index ] += this.Control.PageBorderSize;
					maxPageHeightInCurrentRow = Math.Max( maxPageHeightInCurrentRow, pagesInCurrentRowSize[index].Height );
				}

				for ( int pageInRow = firstPageInRow; pageInRow <= lastPageInRow; pageInRow++ )
				{
					Size newSize = pagesInCurrentRowSize[ pageInRow - firstPageInRow ];

					pageRects[ pageRectCurrentCount++ ] = new PageRect( pageInRow,
						new Rectangle( x, matchedY + ( maxPageHeightInCurrentRow - newSize.Height ) / 2, newSize.Width, newSize.Height ) );

					// Advances by the page width plus the 6-pixel gap and 2, the same spacing used
					// by layout and GetPageHorizontalScrollValue.
					x += newSize.Width + 6;

					x += 2;
				}
			}
			return pageRects;
		}

		#endregion // GetPreviewRowPageRects

		#region CalculateCurrentPage

		/// <summary>
		/// Calculates the current page by analyzing the positions of the pages with respect to
		/// the current client area.
		/// </summary>
		/// <returns></returns>
		private int CalculateCurrentPage( )
		{		
			if ( this.Control.PageCount == 0 )
				return PreviewMetrics.InvalidCurrentPage;

			PageRect[] pageRects = this.GetVisiblePageRects( );
			if ( pageRects == null )
				return PreviewMetrics.InvalidCurrentPage;

			// Calculate the client area with whatever is the latest scrolled down position.
			//
			Rectangle clientAreaRect = this.CalculateClientArea( this.lastVertScrollValue );
			
			int mostIntersectingPage = -1;
			int mostIntersectionArea = 0;

			Size borderSize = this.Control.PageBorderSize;

			for ( int k = 0; k < pageRects.Length; k++ )
			{
				Rectangle rect = pageRects[ k ].Rect;
				rect.Inflate( -borderSize.Width / 2, -borderSize.Height / 2 );
				Rectangle origRect = rect;

				rect.Intersect( clientAreaRect );
				int intersectArea = rect.Width * rect.Height;

				if ( intersectArea > mostIntersectionArea )
				{
					mostIntersectionArea = intersectArea;
					mostIntersectingPage = pageRects[ k ].PageNumber;

					if ( origRect == rect )
						break;
				}
			}
            
			if( mostIntersectingPage >= 0 )
				return mostIntersectingPage;

			// If none of the pages is in the view area then return the page of the top most
			// row that is left of the view area.
			//
			int topMostRow = this.firstPreviewRowInView;
			
			int pagesInTopMostRow = this.PreviewRows[ topMostRow ].LastPage - this.PreviewRows[ topMostRow ].FirstPage + 1;
            for ( int k = 0; k < pagesInTopMostRow; k++ )
			{
				if ( pageRects[ k ].Rect.Right <= clientAreaRect.X )
				{
					return pageRects[ k ].PageNumber;
				}
			}

			return pageRects[ pagesInTopMostRow - 1 ].PageNumber;
		}

		#endregion // CalculateCurrentPage

		#region CheckForCurrentPageChange

		/// <summary>
		/// Checks for the current page change and fires the UltraPrintPreviewControl.CurrentPageChanged event
		/// </summary>
		private void CheckForCurrentPageChange( )
		{
			if ( this.isInVerifyMetrics )
				return;

			int currentPage = this.CalculateCurrentPage( );
			if ( currentPage != this.lastCurrentPage )
			{
				this.lastCurrentPage = currentPage;
				this.Control.OnCurrentPageChanged( EventArgs.Empty );
			}
		}

		#endregion // CheckForCurrentPageChange

		#region CreatePageNumberAppearances

		/// <summary>
		/// The preview control resolves normal and current page number appearances; the thumbnail
		/// resolves four combinations. Flags are reset before each call because the resolve
		/// modifies them.
		/// </summary>
		private AppearanceData[] CreatePageNumberAppearances( )
		{
			// The thumbnail has additional page number appearances for the current page.
			//
			UltraPrintPreviewThumbnail thumbnail = this.control as UltraPrintPreviewThumbnail;
			int length = null != thumbnail ? 4 : 2;
			AppearanceData[] pageNumberAppearanceDatas = new AppearanceData[ length ];
			for ( int k = 0; k < pageNumberAppearanceDatas.Length; k++ )
				pageNumberAppearanceDatas[ k ] = new AppearanceData( );

			AppearancePropFlags flags = PreviewMetrics.ResolveAppearancePropFlags;
            
			if ( null == thumbnail )
			{
				this.control.ResolvePageNumberAppearance( false, ref pageNumberAppearanceDatas[ 0 ], ref flags );
				flags = PreviewMetrics.ResolveAppearancePropFlags;
				this.control.ResolvePageNumberAppearance( true, ref pageNumberAppearanceDatas[ 1 ], ref flags );
			}
			else
			{
				thumbnail.ResolvePageNumberAppearance( false, false, ref pageNumberAppearanceDatas[ 0 ], ref flags );
				flags = PreviewMetrics.ResolveAppearancePropFlags;
				thumbnail.ResolvePageNumberAppearance( false, true, ref pageNumberAppearanceDatas[ 1 ], ref flags );
				flags = PreviewMetrics.ResolveAppearancePropFlags;
				thumbnail.ResolvePageNumberAppearance( true, false, ref pageNumberAppearanceDatas[ 2 ], ref flags );
				flags = PreviewMetrics.ResolveAppearancePropFlags;
				thumbnail.ResolvePageNumberAppearance( true, true, ref pageNumberAppearanceDatas[ 3 ], ref flags );
			}

			return pageNumberAppearanceDatas;
		}

		#endregion // CreatePageNumberAppearances

		#region ZoomUsingIncrement

		/// <summary>
		/// Captures the clicked position, changes the zoom by one increment and, if it changed,
		/// restores the position and records a single history entry.
		/// </summary>
		private bool ZoomUsingIncrement( Point pageOffsetLocation, bool zoomOut )
		{
			bool zoomChanged = false;
			if ( this.Control is UltraPrintPreviewControl )
			{
				PageOffsetInfo pageOffsetInfo = this.CreatePageOffsetInfo( pageOffsetLocation );

				try
				{
					// Suspend the history until we are done with everything. This
					// way we can add one single history item for the new view. Othwerwise
					// adding just the zooming to the view history would add the zoom item
					// and then an item corresponding to the new scroll position.
					//
					this.SuspendMetricsHistoryAdditions( );

					// Change the zoom using normal incremental steps.
					//
					zoomChanged = ((UltraPrintPreviewControl)this.Control).ChangeZoomUsingIncrements( zoomOut );

					if ( zoomChanged )
					{
						// Verify the metrics and then restore the page offset so the position
						// where the user clicked stays in place.
						//
						this.VerifyMetrics( MetricsDirtyStates.All );

						this.ScrollUsingPageOffsetInfo( pageOffsetInfo );

						this.AddToViewHistory( );
					}
				}
				finally
				{
					this.ResumeMetricsHistoryAdditions( );
				}
			}

			return zoomChanged;
		}

		#endregion // ZoomUsingIncrement

		#region NavigateUpDownHelper

		/// <summary>
		/// Finds the page in the row above or below that overlaps the page horizontally; otherwise
		/// the first page when the page lies left of that row, the last when it lies right, or -1.
		/// </summary>
		private int NavigateUpDownHelper( int pageIndex, bool up )
		{
			int currrentPreviewRow = this.GetPreviewRowFromPage( pageIndex );
			int prevRow = up ? currrentPreviewRow - 1 : currrentPreviewRow + 1;

			if ( up && prevRow < 0 )
				return -1;
			if ( !up && prevRow >= this.PreviewRows.Length )
				return -1;

			Rectangle pageRect = this.GetPageRectangle( pageIndex );

			PageRect[] prevPageRow = this.GetPreviewRowPageRects( prevRow, prevRow );

			Rectangle cmp = pageRect;
			cmp.Y = 0;
            for ( int k = 0; k < prevPageRow.Length; k++ )
			{
				Rectangle rowRect = prevPageRow[ k ].Rect;
				rowRect.Y = 0;

				if ( rowRect.IntersectsWith( cmp ) )
					return prevPageRow[ k ].PageNumber;
			}

			if ( pageRect.Left < prevPageRow[ 0 ].Rect.Left )
				return prevPageRow[ 0 ].PageNumber;

			if ( pageRect.Left >= prevPageRow[ prevPageRow.Length - 1 ].Rect.Right )
				return prevPageRow[ prevPageRow.Length - 1 ].PageNumber;

			return -1;
		}

		#endregion // NavigateUpDownHelper

		#region OnDispose

		/// <summary>
		/// Handlers are removed before disposal so the scroll infos hold no references to this
		/// object.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.vertScrollInfo )
			{
                this.vertScrollInfo.Scroll -= new ScrollEventHandler( this.OnVerticalScroll );
				this.vertScrollInfo.ValueChanged -= new EventHandler( this.OnVerticalScrollValueChanged );

				this.vertScrollInfo.Dispose( );
				this.vertScrollInfo = null;
			}

			if ( null != this.horzScrollInfo )
			{
				this.horzScrollInfo.ValueChanged -= new EventHandler( this.OnHorizontalScrollValueChanged );
				this.horzScrollInfo.Scroll -= new ScrollEventHandler( this.OnHorizontalScroll );

				this.horzScrollInfo.Dispose( );
				this.horzScrollInfo = null;
			}
		}

		#endregion // OnDispose
		
		#endregion // Private/Internal Methods

		#endregion // Methods
	}

	#endregion // Class PreviewMetrics
}
