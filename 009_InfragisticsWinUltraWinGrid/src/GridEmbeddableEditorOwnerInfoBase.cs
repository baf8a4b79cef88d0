#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Runtime.InteropServices;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Printing;
using Infragistics.Win.UIAutomation;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
    #region GridEmbeddableEditorOwnerInfoBase
	/// <summary>
	/// Base class for grid-based <see cref="EmbeddableEditorOwnerBase"/> implementations. Internal implementation detail of the grid.
	/// </summary>
	internal abstract class GridEmbeddableEditorOwnerInfoBase : EmbeddableEditorOwnerBase
	{
		#region Private Vars

		protected UltraGridColumn column;
		protected UltraGridBand band;
		protected UltraGridLayout layout;

		/// <summary>
		/// When set, OnEditorBeforeEnterEditMode approves entering edit mode at once without the
		/// activation steps.
		/// </summary>
		internal bool dontHandleOnBeforeEnterEditMode = false;

        // Cached resolved value of IsPrinting (-1 when not resolved yet).
        //
        private int cached_IsPrinting = -1;

        #endregion Private Vars

        #region Constructor
        /// <summary>
		/// Initializes a new <see cref="GridEmbeddableEditorOwnerInfoBase"/>
		/// </summary>
		/// <param name="column"></param>
		internal GridEmbeddableEditorOwnerInfoBase( UltraGridColumn column )
		{
			this.column = column;

			// Band and layout are taken from the column once here; the Band property reads
			// column.Band again on every call.
			this.band = column.Band;

			// Cache the layout.
			//
			this.layout = this.band.Layout;

			GridUtils.ValidateNull( this.layout );
		}
        #endregion Constructor

        #region Properties
        	
        #region Column

		/// <summary>
		/// Returns the <see cref="UltraGridColumn"/> associated with this object.
		/// </summary>
		internal UltraGridColumn Column
		{
			get
			{
				return this.column;
			}
		}

		#endregion Column

		#region Band

		/// <summary>
		/// Returns the <see cref="UltraGridBand"/> that the <see cref="UltraGridColumn"/> associated with this object is in.
		/// </summary>
		internal UltraGridBand Band
		{
			get
			{
				return this.column.Band;
			}
		}

		#endregion Band

		#region Layout

		/// <summary>
		/// Returns the <see cref="UltraGridLayout"/> that the <see cref="UltraGridBand"/> that the <see cref="UltraGridColumn"/> associated with this object is in.
		/// </summary>
		internal UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}
		}

		#endregion Layout

		#region Grid

		/// <summary>
		/// Returns the <see cref="UltraGridBase"/> that the <see cref="UltraGridLayout"/> that the <see cref="UltraGridBand"/> that the <see cref="UltraGridColumn"/> associated with this object is in.
		/// </summary>
		internal UltraGridBase Grid
		{
			get
			{
				return this.layout.Grid;
			}
		}

		#endregion Grid

		#endregion Properties

		#region Methods
		
		#region GetCellIfAllocatedFromOwnerContext

        /// <summary>
        /// Returns null instead of creating a cell when the cell for this column has not been
        /// allocated on the row.
        /// </summary>
        internal static UltraGridCell GetCellIfAllocatedFromOwnerContext(object owner, object ownerContext)
        {
            GridEmbeddableEditorOwnerInfoBase info = owner as GridEmbeddableEditorOwnerInfoBase;
            if (info == null || info.Column == null)
                return null;

            UltraGridRow row = GetRowFromOwnerContext(ownerContext);
            if (row == null)
                return null;

            return row.GetCellIfAllocated(info.Column);
        }
        #endregion //GetCellIfAllocatedFromOwnerContext

        #region GetOwnerContext

		/// <summary>
		/// Converts the <see cref="CellUIElementBase"/> passed in into the <c>ownerContext</c> used when calling methods on this class.
		/// </summary>
		/// <param name="cellElement"></param>
		/// <returns></returns>
		internal static object GetOwnerContext( CellUIElementBase cellElement )
		{
			return cellElement;
		}

		#endregion GetOwnerContext
		
		#region GetRowFromOwnerContext

        /// <summary>
        /// Returns the <see cref="UltraGridRow"/> from the <c>ownerContext</c> passed in.
        /// </summary>
        /// <param name="ownerContext"><c>ownerContext</c> that represents an <see cref="UltraGridRow"/>.</param>
        /// <returns></returns>
		internal static UltraGridRow GetRowFromOwnerContext( object ownerContext )
		{
			// The owner context may be a cell element, a row, a merged cell element, another
			// element or tooltip context that wraps one, or a cell; each form is tried in that
			// order.
			CellUIElementBase cellElem = ownerContext as CellUIElementBase;
			if ( null != cellElem )
				return cellElem.Row;

            UltraGridRow row = ownerContext as UltraGridRow;

            // APP creates one element with UltraGridRow, which is not CellUIElementBase.
            if (null == row)
            {
                // Merged cell elements can be the ownerContext as well.
                MergedCellUIElement mergedCellElem = GetWrappedElement(ownerContext) as MergedCellUIElement;
                if (mergedCellElem != null)
                    row = mergedCellElem.Row;

                if (row == null)
                {
                    UIElement element = GetWrappedElement(ownerContext);
                    if (null != element)
                        row = (UltraGridRow)element.GetContext(typeof(UltraGridRow), true);

                    // Buffer rows return a cell actually.
                    if (null == row)
                    {
                        UltraGridCell cell = ownerContext as UltraGridCell;
                        if (null != cell)
                            row = cell.Row;
                    }
                }
            }

			return row;
		}

		#endregion GetRowFromOwnerContext

		#region GetWrappedElement

		/// <summary>
		/// Tooltip contexts are unwrapped recursively until an element or a non-element is reached.
		/// </summary>
		internal static UIElement GetWrappedElement( object ownerContext )
		{
			UIElement wrapped = ownerContext as UIElement;
			if ( null == wrapped )
			{
				ToolTipOwnerContext toolTipOwnerContext = ownerContext as ToolTipOwnerContext;
				if ( null != toolTipOwnerContext )
					wrapped = GetWrappedElement( toolTipOwnerContext.ownerContext );
			}

			return wrapped;
		}

		#endregion GetWrappedElement
		
		#region GetWrappedCellElement

		internal static CellUIElementBase GetWrappedCellElement( object ownerContext )
		{
			CellUIElementBase cell = ownerContext as CellUIElementBase;
			if ( null == cell )
				cell = GetWrappedElement( ownerContext ) as CellUIElementBase;

			return cell;
		}

		#endregion GetWrappedCellElement
		
		#region GetRCRIntersectionElemHelper

		private static RowColRegionIntersectionUIElement InternalGetRCRIntersectionElemHelper( object ownerContext )
		{
			UIElement element = GetWrappedElement( ownerContext );
			if ( null == element )
				return null;

			return (RowColRegionIntersectionUIElement)element.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );
		}

		#endregion GetRCRIntersectionElemHelper

		#region GetRowScrollRegion

		internal static RowScrollRegion GetRowScrollRegion( object ownerContext )
		{
			RowColRegionIntersectionUIElement element = InternalGetRCRIntersectionElemHelper( ownerContext );

			return null != element ? element.RowScrollRegion : null;
		}

		#endregion GetRowScrollRegion
		
		#region GetColScrollRegion

		internal static ColScrollRegion GetColScrollRegion( object ownerContext )
		{
			RowColRegionIntersectionUIElement element = InternalGetRCRIntersectionElemHelper( ownerContext );

			return null != element ? element.ColScrollRegion : null;
		}

		#endregion GetColScrollRegion

		#region GetRCRIntersectionElem

		/// <summary>
		/// Falls back to the grid's active row and column scroll regions when the context is not
		/// inside a region intersection element.
		/// </summary>
		internal RowColRegionIntersectionUIElement GetRCRIntersectionElem( object ownerContext )
		{
			RowScrollRegion rsr = GetRowScrollRegion( ownerContext );
			ColScrollRegion csr = GetColScrollRegion( ownerContext );

			if ( null == rsr ) rsr = this.Grid.ActiveRowScrollRegion;
			if ( null == csr ) csr = this.Grid.ActiveColScrollRegion;

			UIElement layoutElement = Layout.UIElementInternal;
			if ( null == layoutElement )
				return null;

			return (RowColRegionIntersectionUIElement)layoutElement.GetDescendant( typeof( RowColRegionIntersectionUIElement ), new object[] { rsr, csr } );
		}

		#endregion GetRCRIntersectionElem
		
		#region ReleaseResources
		
		internal virtual void ReleaseResources( )
		{
		}

		#endregion ReleaseResources
		
		#endregion Methods
		
		#region implementation of EmbeddableEditorOwnerBase

		#region DesignMode

		public override bool DesignMode
		{
			get
			{
				UltraGridBase grid = this.Grid;
				return ( null != grid ) && grid.DesignMode;
			}
		}

		#endregion DesignMode

		#region GetControl

		public override Control GetControl( object ownerContext )
		{
			return this.Grid.EditorContainerControl;
		}
		#endregion GetControl

		#region GetPadding

		public override bool GetPadding( object ownerContext, out Size padding )
		{
			int p = this.band.CellPaddingResolved;
			padding		= new Size( p, p );

			return true;
		}

		#endregion GetPadding

		#region IsEnabled
		public override bool IsEnabled( object ownerContext )
		{
			UIElement uiElement = GetWrappedElement( ownerContext );
			return null != uiElement && uiElement.Enabled;
		}

		#endregion IsEnabled

		#region IsReadOnly
		public override bool IsReadOnly( object ownerContext )
		{
			// Read-only simply mirrors disabled, so a context with no element counts as read-only.
			return !this.IsEnabled( ownerContext );
		}

		#endregion IsReadOnly
		#region IsKeyMapped

		public override bool IsKeyMapped(Keys keyDataArg, EmbeddableUIElementBase element)
		{
			if (null == this.Column)
				return false;

			UltraGrid grid = null != this.Column.Layout.Grid ? this.Column.Layout.Grid as UltraGrid : null;
			if (null == grid)
				return false;

			// Any key combination with Alt is never reported as mapped, so the editor keeps it.
			if (0 != (Keys.Alt & keyDataArg))
				return false;

			return grid.KeyActionMappings.IsKeyMapped(keyDataArg, grid.GetCurrentState());
		}

		#endregion // IsKeyMapped

		#region OnEnterEditor/OnLeaveEditor

		public override void OnEnterEditor( EmbeddableEditorBase editor )
		{
			
		}

		public override void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			
		}

		#endregion // OnEnterEditor/OnLeaveEditor

        #region OnEditorMouseDown

        // We need to pass along this notification
        //
        public override void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
        {
            object context = embeddableElem.OwnerContext;

            // Mouse downs are forwarded to the merged cell element, or else to the cell element
            // that contains the editor's element.
            if (context is MergedCellUIElement)
                ((MergedCellUIElement)context).OnEmbeddableElementMouseDown(this, e);
            else
            {
                UIElement element = GetWrappedElement(context);
                CellUIElementBase cellElem = element != null ? (CellUIElementBase)element.GetAncestor(typeof(CellUIElementBase)) : null;

                if (cellElem != null)
                    cellElem.OnEmbeddableElementMouseDown(this, e);
            }
        }

        #endregion //OnEditorMouseDown

        #region OnEditorBeforeEnterEditMode

        protected internal override bool OnEditorBeforeEnterEditMode(
			EmbeddableEditorBase editor,
			EmbeddableUIElementBase embeddableElement )
		{
			// Each check below runs in order; any false stops entering edit mode before ActiveCell
			// is changed.
			if (this.dontHandleOnBeforeEnterEditMode)
				return true;

			// A mismatched editor or owner means the call was routed wrongly, so it throws instead
			// of returning false.
			if ( editor != embeddableElement.Editor )
				throw new InvalidOperationException( "Embeddable element's Editor does not match the editor parameter of OnEditorBeforeEnterEditMode." );

			if ( this != embeddableElement.Owner )
				throw new InvalidOperationException( "Embeddable element's Owner does not match the owner OnEditorBeforeEnterEditMode method is called on." );

			UltraGridRow row = GetRowFromOwnerContext( embeddableElement.OwnerContext );
			if ( null == row )
				throw new InvalidOperationException( "Invalid onwer context on the embeddable element." );

			if ( row.Band != this.Band )
				return false;

			UltraGridCell cell = row.Cells[this.Column];
			if ( null == cell )
				return false;

			UltraGrid grid = Grid as UltraGrid;
			if ( null == grid )
				throw new NotSupportedException( Shared.SR.GetString( "LE_V2_NotSupportedException_309" ));
			
			// Don't enter edit mode in design mode.
			//
			if ( grid.DesignMode )
				return false;

			// Clearing a selection consumes this attempt; edit mode is not entered on the same
			// click.
			bool cleared = grid.ClearAllSelected( );
			if (cleared)
				return false;
			
			// Don't enter edit mode if the can't.
			//
			if ( ! cell.CanEnterEditMode )
				return false;

            // Set the row and cell scroll regions so that they don't change when we do set the
            // active cell below.
            //
            RowScrollRegion rsr = GetRowScrollRegion(embeddableElement.OwnerContext);
            ColScrollRegion csr = GetColScrollRegion(embeddableElement.OwnerContext);
            
            // Scroll regions are set before ActiveCell so activating the cell does not move to
            // another region.
            grid.ActiveRowScrollRegion = rsr;
            grid.ActiveColScrollRegion = csr;
            
            // If the setting of the scroll regions did not work, then it's cuz the grid
            // is quirky, return false cuz we can't make the element active.
            //
            if ( grid.ActiveRowScrollRegion != rsr || grid.ActiveColScrollRegion != csr )
                return false;

            // The filter operator editor belongs to the column, not to the cell, so it is checked
            // against a different editor.
            bool isFilterOperatorEditorOwnerInfo = null != ((UIElement)embeddableElement).GetAncestor(typeof(FilterOperatorUIElement));
            if (isFilterOperatorEditorOwnerInfo)
            {
                // Check to make sure that this is indeed the editor that the column owns.
                //
                if (editor != this.Column.FilterOperatorEditorOwnerInfo.GetEditor(embeddableElement.OwnerContext))
                    return false;
            }
            else
            {
                EmbeddableEditorBase cellEditor = cell.EditorResolved;
                if (cellEditor != editor)
                    return false;
            }

			// After setting the ActiveCell, verify if the ActiveCell has been
			// successfully set. There are several factors which determine
			// whether a cell can become the active cell.
			//
			grid.ActiveCell = cell;

			// Setting ActiveCell may be refused or redirected, so the result is read back.
			if ( grid.ActiveCell != cell )
				return false;

			if (isFilterOperatorEditorOwnerInfo)
			{
				// We need to manully enter the edit mode here.
				// When filter row editor for EmbeddableEditorOwnerInfoColumn is about to
				// be activated up top we need to manually set it up.
				//
				bool cancel = cell.EnterEditMode( false );

				if ( cancel )
					return false;
			}
			else
			{
				// Hook into the editor
                this.layout.HookIntoEditor( editor );
			}

			return true;
		}

		#endregion OnEditorBeforeEnterEditMode

		#region GetImageList

		public override System.Windows.Forms.ImageList GetImageList(object ownerContext)
		{
			UltraGridBase grid = this.Grid;
			if ( grid == null )
				return base.GetImageList( ownerContext );

			return grid.ImageList;
		}
		#endregion GetImageList

		#region ShouldDrawFocus

		public override bool ShouldDrawFocus( object ownerContext )
		{
			return false;
		}
		#endregion ShouldDrawFocus
		#region AccessibilityNotifyClients

		public override void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
		{
            // Only fire the focus notification when the grid is focused.
            //
            if (AccessibleEvents.Focus != eventId || this.Grid.Focused)
                this.Grid.AccessibilityNotifyClientsInternal(eventId, 0);
		}
		#endregion AccessibilityNotifyClients
		#region GetContextMenu

		public override ContextMenu GetContextMenu(object ownerContext)
		{
			if ( null != Grid && null != Grid.ContextMenu )
				return Grid.ContextMenu;
			return base.GetContextMenu(ownerContext);
		}
		#endregion // GetContextMenu

		#region GetContextMenuStrip

		public override ContextMenuStrip GetContextMenuStrip(object ownerContext)
		{
			if ( null != Grid && null != Grid.ContextMenuStrip )
				return Grid.ContextMenuStrip;

			return base.GetContextMenuStrip( ownerContext );
		}
		#endregion GetContextMenuStrip
		#region IsVertical

		public override bool IsVertical( object ownerContext )
		{
			return false;
		}
		#endregion IsVertical

		#region EnterEditModeOnClick
		public override bool EnterEditModeOnClick( object ownerContext )
		{
			return false;
		}

		#endregion EnterEditModeOnClick

		#region GetBorderStyle

		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
		{
			borderStyle = UIElementBorderStyle.None;
			return true;
		}

		#endregion GetBorderStyle
		#region UseDefaultEditorCursor

		public override bool UseDefaultEditorCursor( object ownerContext )
		{
			return false;
		}

		#endregion UseDefaultEditorCursor
		
		#region GetCachedGraphics/ReleaseCachedGraphics

		public override Graphics GetCachedGraphics(object ownerContext)
		{
			return this.Layout.GetCachedGraphics();
		}

		public override void ReleaseCachedGraphics(Graphics gr)
		{
			this.Layout.ReleaseCachedGraphics( gr );
		}

		#endregion GetCachedGraphics/ReleaseCachedGraphics		
		
		#region ShouldShowOverflowIndicator

		public override void ShouldShowOverflowIndicator(object ownerContext, out bool showOverflowIndicator, out bool showToolTip, out Image indicatorImage)
		{
			base.ShouldShowOverflowIndicator(ownerContext, out showOverflowIndicator, out showToolTip, out indicatorImage);
			// The base decision on the indicator is kept, but its tooltip is always turned off.
			showToolTip = false;
		}
		#endregion // ShouldShowOverflowIndicator

        #region ResolveAppearance

        public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, false);
        }

        // Overload that takes in an extra isProxyResolution parameter.
        //
        internal bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, 
            bool hotTracking, string customArea, bool isProxyResolution)
        {
            // If we're passing on the resolution of the appearance to the cell element's
            // style or preset methods, then return true because those methods assume that
            // there is already something in the appearance and the request props.
            //
            if (EmbeddableEditorArea.Default == area || EmbeddableEditorArea.Text == area)
            {
                UltraGridRow row = GetRowFromOwnerContext( ownerContext );

                // Check if tooltip is requesting the Cursor appearance. The tooltip passes along
                // this PropId to everything in the chain. So just ignore it since we have our
                // own Hot Tracking support.
                //
                bool cursorIsRequested = (AppearancePropFlags.Cursor & requestedProps) != 0;

                // Handle the ProxyCell case. Since proxy cells don't have UIElements since they may not
                // have the column in the band they are on (in group by cases)
                //
                CellUIElementBase cellElem = GridEmbeddableEditorOwnerInfoBase.GetWrappedCellElement(ownerContext);
                // We need the check for cellElem being null here, otherwise it would throw
                // a NullReferenceException on the cellElem.MergedCellElement access.
                //
                MergedCellUIElement mergedCellElem = cellElem != null ? ( cellElem is CellUIElement ? ((CellUIElement)cellElem).MergedCellElement : null ) : ownerContext as MergedCellUIElement;

                // A merged cell resolves its own appearance unless the underlying cell element is
                // currently being edited.
                if ((cellElem == null || (mergedCellElem != null && !cellElem.IsInEditMode)) && mergedCellElem != null)
                {
                    mergedCellElem.ResolveAppearance(ref appearance, ref requestedProps);
                }
                else if (isProxyResolution)
                {
                    // Proxy resolution goes straight to the row, since a proxy cell may have no
                    // element.
                    row.ResolveCellAppearance(this.Column, ref appearance, ref requestedProps, 
                        true, false, ForceActive.None, 
                        false, false, false, true);
                }
                else
                {
                    bool rowHotTracking = null != cellElem && GridUtils.IsRowHotTracking(cellElem);

                    bool isHotTrackingColOrCell = rowHotTracking && GridUtils.IsHotTracking(
                        cellElem, cellElem.isMouseOverCell);
                    
                    // A tooltip context drops hot tracking so the tooltip does not show the
                    // hot-tracked look.
                    if (rowHotTracking && ownerContext is ToolTipOwnerContext)
                        isHotTrackingColOrCell = rowHotTracking = false;

                    this.Layout.ResolvedCachedCellAppearance(row, column, ref appearance,
                        ref requestedProps, isHotTrackingColOrCell, rowHotTracking);
                }

                // Do not let anyone else resolve the Cursor PropId since we have to own Hot Tracking
                // and it doesn't work well with the tooltips. Set it back to the Default 
                // cursor here when the grid is not an UltraGrid.
                //
                if (cursorIsRequested)
                {
                    // Only for grids that are not UltraGrid is the cursor forced to Default and
                    // removed from the request so no later resolver sets it.
                    if (this.Column.Layout == null || false == this.Column.Layout.Grid is UltraGrid)
                    {
                        if ((AppearancePropFlags.Cursor & requestedProps) != 0)
                        {
                            appearance.Cursor = Cursors.Default;
                            requestedProps ^= AppearancePropFlags.Cursor;
                        }
                    }
                }

                // True is returned for these areas even when no property was resolved, because the
                // cell element style and preset steps expect it.
                return true;
            }
            else if (EmbeddableEditorArea.MaskLiterals == area)
            {
				this.Column.ResolveMaskLiteralsAppearance( ref appearance, ref requestedProps );
				return true;
			}
            else if ((EmbeddableEditorArea)4 /* CellButton */  == area)
            {
                UltraGridRow row = GetRowFromOwnerContext(ownerContext);
                row.ResolveCellButtonAppearance(this.column, ref appearance, ref requestedProps);
                return true;
            }
            else
            {
                return base.ResolveAppearance(ownerContext,
                    ref appearance, ref requestedProps, area, hotTracking, customArea);
            }
		}
		#endregion ResolveAppearance
		#region DrawAsActive

		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			UIElement element = GetWrappedElement( ownerContext );
			element = null != element ? GridUtils.GetChild( element, typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase : null;
			EmbeddableUIElementBase elemBeingEdited = this.layout.EmbeddableElementBeingEdited;

			// Only the element being edited is drawn active; while any element is being edited,
			// all others are drawn inactive.
			if ( null != element && element == elemBeingEdited )
				return DefaultableBoolean.True;

			if ( null != elemBeingEdited )
				return DefaultableBoolean.False;

			return DefaultableBoolean.Default;
		}

		#endregion DrawAsActive

		#region GetDropDownListOffset

		public override Size GetDropDownListOffset(object ownerContext)
		{
			return base.GetDropDownListOffset( ownerContext );
		}

		#endregion GetDropDownListOffset

		#region WrapText

		public override bool WrapText(object ownerContext)
		{
			return this.IsMultiLine( ownerContext );
		}

		#endregion WrapText

		#region IsPrinting

        /// <summary>
        /// Cached on the first call for the life of this object; if the layout's print state
        /// changes later, the value is not reread.
        /// </summary>
        public override bool IsPrinting(object ownerContext)
        {
            // In some cases this method will get called hundreds or thousands of times, so the
            // result is cached on the presumption that once we are printing, we will never
            // stop until we've completed the print
            if (-1 == cached_IsPrinting)
                cached_IsPrinting = this.Layout.IsPrintLayout ? 1 : 0;

            return 1 == cached_IsPrinting;
        }

        #endregion IsPrinting

        #region GetTextRenderingMode

        public override TextRenderingMode GetTextRenderingMode(object ownerContext)
        {
            // Export layouts always render with GDI+, whatever the grid's setting.
            if (this.Layout.IsExportLayout)
                return TextRenderingMode.GDIPlus;
            return this.Grid.TextRenderingMode;
        }

        #endregion //GetTextRenderingMode

        #region IsActionableAreaSupported

        public override bool IsActionableAreaSupported(object ownerContext, EmbeddableEditorOwnerBase.ActionableArea area)
        {
            // UltraDropdownBase's grid's items should never support Actionable Behavior
            if (this.Grid is UltraDropDownBase)
                return false;

            // Check the merged cell element since that's what controls if it is activated
            CellUIElement cellUIElement = ownerContext as CellUIElement;
            MergedCellUIElement mergedCellElem = cellUIElement != null ? cellUIElement.MergedCellElement : null;

            // A cell within a merged cell has no actionable areas unless it is in edit mode.
            if (mergedCellElem != null && !cellUIElement.IsInEditMode)
                return false;

            return base.IsActionableAreaSupported(ownerContext, area);
        }

        #endregion //IsActionableAreaSupported

        #region GetComponentRole

        public override ComponentRole GetComponentRole(object ownerContext)
        {
            return this.Grid.ComponentRole;
        }

        #endregion //GetComponentRole

		#region GetScrollBarLook

		public override Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object ownerContext)
		{
			UltraGridBase grid = this.Grid;
			if (grid == null)
				return null;

			return grid.DisplayLayout.ScrollBarLook;
		}

		#endregion // GetScrollBarLook

		#region SuppressEnterLeaveInvalidation

		public override bool SuppressEnterLeaveInvalidation(object ownerContext)
		{
			CellHottrackInvalidationStyle resolved = this.Layout.CellHottrackInvalidationStyleResolved;

			if (CellHottrackInvalidationStyle.Never == resolved)
				return true;

			// With OnlyIfHottrackAppearance, invalidation is suppressed only for the Standard and
			// Office2000 display styles.
			if (CellHottrackInvalidationStyle.OnlyIfHottrackAppearance == resolved)
			{
				EmbeddableElementDisplayStyle displayStyle = this.GetDisplayStyle(ownerContext);

                 switch (displayStyle)
                {
                    case EmbeddableElementDisplayStyle.Standard:
                    case EmbeddableElementDisplayStyle.Office2000:
                        return true;
                }
			}

			return false;
		}

		#endregion //SuppressEnterLeaveInvalidation

        #region ResolveDefaultAppearance

        public override bool ResolveDefaultAppearance(object ownerContext, 
            ref Infragistics.Win.AppearanceData appearance, 
            ref Infragistics.Win.AppearancePropFlags requestedProps, 
            Infragistics.Win.EmbeddableEditorArea area, bool hotTracking, string customArea)
        {
            if (area == EmbeddableEditorArea.Default || area == EmbeddableEditorArea.Text)
            {
                // An alpha level that was not set explicitly is removed from the request, so no
                // fallback of 255 is resolved and it can come from elsewhere.
                if (0 != ((long)AppearancePropFlags.AlphaLevel & (long)requestedProps))
                {
                    if (!appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel))
                        // If the property wasn't set, remove it from the requestedProps
                        // We don't want to resolve up the chain and just return the system default of 255
                        requestedProps &= ~AppearancePropFlags.AlphaLevel;
                }
                return true;
            }

            return base.ResolveDefaultAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
        }

        #endregion //ResolveDefaultAppearance

        #region AreTouchMetricsEnabled

        public override bool AreTouchMetricsEnabled(object ownerContext)
        {
            return this.layout.AreTouchMetricsEnabled;
        }

        #endregion // AreTouchMetricsEnabled

		#endregion implementation of EmbeddableEditorOwnerBase
	}
	#endregion GridEmbeddableEditorOwnerInfoBase
}
