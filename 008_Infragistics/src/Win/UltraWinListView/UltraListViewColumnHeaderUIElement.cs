/*
 * Builds the header of one column in a list view's details view. It lays out an optional image, a
 * sort-direction triangle and the header text inside the borders. It resolves appearance from the
 * column's settings or from the control. It turns left/right drags and double-clicks on the
 * adjustable edge into column resizing, raising ColumnResizing before any change and honouring
 * Cancel. The sort indicator child draws a filled triangle and caches its colour until it is
 * reinitialized. A subclass for the header being dragged replaces appearance resolution with a
 * half-transparent version.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using System.Windows.Forms.Design;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared.Serialization;
using System.Windows.Forms.VisualStyles;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewColumnHeaderUIElement Class

    /// <summary>
    /// Represents a column header in an UltraListView.
    /// </summary>
	public class UltraListViewColumnHeaderUIElement : HeaderUIElementBase
	{

        #region Member Variables

        /// <summary>
        /// Filled lazily by the ListView getter from Control. DrawForeground reads this field
        /// directly, not through the getter.
        /// </summary>
        private UltraListView listView;
        /// <summary>
        /// May be null. Most members check it and return a neutral result (false, null or no
        /// children) instead of touching column settings.
        /// </summary>
        private UltraListViewColumnBase column;
        /// <summary>
        /// Three-state cache for IsThemed: Default means not yet resolved. Initialize puts it back
        /// to Default, so a reused element works out theming again.
        /// </summary>
        private DefaultableBoolean     isThemed;
        /// <summary>
        /// Set by OnElementAdjustmentStart and cleared on the first nonzero horizontal delta or on
        /// abort. This makes ColumnResizing fire at most once per drag.
        /// </summary>
        private bool isStartingAdjustment;

		#endregion Member Variables

		#region Constructor

        /// <summary>
        /// Creates a new instance of the UltraListViewColumnHeaderUIElement class.
        /// </summary>
        /// <param name="parent">The parent column header area (auto filter row) area element.</param>
        /// <param name="column">The column the element represents.</param>
        public UltraListViewColumnHeaderUIElement(UltraListViewColumnHeaderAreaUIElement parent, UltraListViewColumnBase column)
			: base(parent, true, true)
		{
            // Construction and reuse go through the same Initialize path, so a recycled element
            // ends up in the same state as a new one.
            this.Initialize(column);
		}

		#endregion Constructor

        #region Initialize

        /// <summary>
        /// Initializes the element for the specified column.
        /// </summary>
        /// <param name="column">The column the element represents.</param>
        public void Initialize(UltraListViewColumnBase column)
        {
            this.column = column;
            // The column becomes the element's primary context, linking this header element to its
            // column object.
            this.PrimaryContext = this.column;
            // Resetting here makes the next IsThemed read recompute from the current control
            // settings rather than from an earlier column's cached answer.
            this.isThemed = DefaultableBoolean.Default;
        }

        #endregion Initialize

        #region Public Properties

        #region Column

        /// <summary>
        /// Gets the <see cref="UltraListViewColumn"/> that is associated with this element.
        /// </summary>
        public UltraListViewColumnBase Column { get { return this.column; } }
        #endregion Column

        #region ListView

        /// <summary>
        /// Gets the control.
        /// </summary>
        public UltraListView ListView
        {
            get
            {
                // The cast gives null when the owning control is not an UltraListView. In that
                // case nothing is cached and the cast is retried on every read.
                if (this.listView == null)
                    this.listView = this.Control as UltraListView;

                return this.listView;
            }
        } 
        #endregion ListView

        #region BorderSides
        /// <summary>
        /// Gets a valid set of border sides for the column header element.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get 
            {
                // Every side is reported regardless of position or style, so BorderStyle alone
                // decides how borders look.
                return Border3DSide.All;
            }
        } 
        #endregion //BorderSides
      
        #region BorderStyle
        /// <summary>
        /// Returns the border style for the column header element.
        /// </summary>
        /// <value>returns ListView.ViewSettingsDetails.ColumnHeaderBorderStyleResolved</value>
        public override UIElementBorderStyle BorderStyle
        {
            // Reads the resolved border style from the control's details view settings, so a
            // header without a resolved ListView cannot supply a border style.
            get { return this.ListView.ViewSettingsDetails.ColumnHeaderBorderStyleResolved; }
        }
        #endregion BorderStyle

        #endregion Public Properties

        #region ActiveThemeMouseTracking
        /// <summary>
        /// Returns a boolean indicating if the header supports mouse tracking for hot tracking when themed.
        /// </summary>
        protected override bool ActiveThemeMouseTracking
        {
            get
            {
                // Hot tracking for themed drawing is enabled only when the header is bound to a
                // column.
                return column != null;
            }
        }
        #endregion //ActiveThemeMouseTracking

        #region Adjustable
        /// <summary>
        /// Indicates whether or not an element is adjustable.
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                // Always reports itself as adjustable. Whether a resize can really begin is
                // decided later by CanStartAdjustment and SupportsLeftRightAdjustmentsFromPoint,
                // both of which check AllowSizing.
                return true;
            }
        }
        #endregion Adjustable

        #region RequiresSeparator
        /// <summary>
        /// Returns a boolean indicating whether the element requires a shared separator with its siblings.
        /// </summary>
        /// <value>Returns true.</value>
        protected override bool RequiresSeparator
        {
            get
            {
                return true;
            }
        }
        #endregion RequiresSeparator

        #region ClipSelf
        /// <summary>
        /// Gets whether the element (or any of its descendants) should be clipped to not overlap sibling elements.
        /// </summary>
        /// <value>Returns <b>true</b>.</value>
        protected override bool ClipSelf
        {
            get
            {
                return true;
            }
        }
        #endregion ClipSelf


        #region AllowSort

        /// <summary>
        /// False when no column is bound; otherwise the column's resolved AllowSorting setting.
        /// </summary>
        private bool AllowSort
        {
            get
            {
                if (this.column == null)
                    return false;

                return this.column.SettingsResolved.AllowSorting;
            }
        }

        #endregion //AllowSort

        #region AllowResize

        /// <summary>
        /// False when no column is bound; otherwise the column's resolved AllowSizing setting.
        /// </summary>
        private bool AllowResize
        {
            get
            {
                if (this.column == null)
                    return false;

                return this.column.SettingsResolved.AllowSizing;
            }
        } 

        #endregion //AllowResize

        #region AllowMoving

        /// <summary>
        /// False when no column is bound; otherwise the column's resolved AllowMoving setting.
        /// </summary>
        private bool AllowMoving
        {
            get
            {
                if (this.column == null)
                    return false;

                return this.column.SettingsResolved.AllowMoving;
            }
        }

        #endregion //AllowMoving  

        #region HeaderStyle
        /// <summary>
        /// Retrieves the current value of the HeaderStyle.HeaderStyle 
        /// </summary>
        /// <remarks>
        /// <para class="body">This value will never be null.</para>
        /// </remarks>
        protected override HeaderStyle HeaderStyle
        {
            get
            {
                // Comes from the details view settings. IsThemed tests it for XPThemed, and
                // PositionChildElements skips the text padding when it is WindowsXPCommand.
                return this.ListView.ViewSettingsDetails.ColumnHeaderStyleResolved;
            }
        }
        #endregion //HeaderStyle

        #region UIRole

        /// <summary>
        /// Returns the resolved <see cref="Infragistics.Win.AppStyling.UIRole"/> for this UI element.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get
            {
                // The null-conditional operators give a null role both when no control is found
                // and when the component role is not an UltraListViewRole.
                UltraListViewRole role = this.ListView?.ComponentRole as UltraListViewRole;

                return role?.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewColumnHeader));
            }
        }

        #endregion // UIRole

        #region IsThemed

        private bool IsThemed
        {
            get
            {
                // Resolved once and then served from the cache. It is True only when the control
                // resolves OS themes as on and the header style is XPThemed; otherwise it is
                // False.
                if (this.isThemed == DefaultableBoolean.Default)
                {
                    bool useThemes = this.ListView != null && this.ListView.UseOsThemesResolved;

                    if (useThemes && this.HeaderStyle == HeaderStyle.XPThemed)
                        this.isThemed = DefaultableBoolean.True;
                    else
                        this.isThemed = DefaultableBoolean.False;
                }

                if (this.isThemed != DefaultableBoolean.True)
                    return false;

                return true;
            }
        }

		#endregion IsThemed

        #region DrawTheme
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // Short-circuits: base theme drawing is not even attempted unless the control resolves
            // OS themes as on.
            return this.ListView.UseOsThemesResolved && base.DrawTheme(ref drawParams);
        }
        #endregion DrawTheme

        #region Methods

        #region Base Class Overrides

        #region InitAppearance
        /// <summary>
        /// Gets the appearance information for the element
        /// </summary>
        /// <param name="appearance"><see cref="AppearanceData"/> class object to be filled in with relevant information</param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/> value specifying which appearance properties should be retrieved</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Resolution runs from the most specific source to the broadest. The column's own
            // settings come first, or the control-level header appearance when no column is bound.
            // Then the base element, and finally the control's last-resort header defaults.
            if ( this.column == null)
				this.ListView.ResolveColumnHeaderAppearance(ref appearance, ref requestedProps, false);
			else
				this.column.SettingsResolved.ResolveColumnHeaderAppearance(ref appearance, ref requestedProps, false);

			base.InitAppearance(ref appearance, ref requestedProps);

			this.ListView.ResolveColumnHeaderAppearanceUltimateDefaults(ref appearance, ref requestedProps);
        }
        #endregion InitAppearance

        #region PositionChildElements
        protected override void PositionChildElements()
        {
            // The old children are kept aside and the collection is dropped, so ChildElements
            // starts empty. The image, sort indicator and text elements are then taken back out of
            // the old set for reuse instead of being recreated.
            UIElementsCollection oldChildElements = this.ChildElements;
            this.childElementsCollection = null;

            // With no column the header is left with no children at all.
            if (this.column == null)
                return; 

            UltraListViewColumnBase   column   = this.Column;
            ColumnSettingsResolved columnSettings = column.SettingsResolved;

            UltraListView listView = this.ListView;

			Rectangle clientRect = this.RectInsideBorders;

            // get the column text
			string headerText = column.SettingsResolved.Text;

            // get sorting information
            Sorting sorting = this.column.Sorting;

            // The triangle is shown only when the column's settings allow it and the column is
            // actually sorted; Sorting.None hides it.
            bool showSortIndicators = columnSettings.ShowSortIndicators &&
                sorting != Sorting.None;            

            AppearanceData appData = new AppearanceData();
			// Only image and alignment properties are requested, because layout needs nothing else
			// from the appearance.
			AppearancePropFlags requestedProps = AppearancePropFlags.Image |
												AppearancePropFlags.ImageHAlign |
												AppearancePropFlags.ImageVAlign |
												AppearancePropFlags.TextHAlign |
												AppearancePropFlags.TextVAlign;

            this.InitAppearance(ref appData, ref requestedProps);

            // Returns null when there is no image or when the configured header image size has a
            // zero side. In that case no space is carved out below.
            ImageUIElement imageUIElement = this.GetImageUIElement(oldChildElements, ref appData);

            Rectangle imageTextRect = clientRect;

            // Space for the image is removed from the text area on the side it is aligned to. The
            // vertical alignment is used only when the horizontal alignment is neither Left nor
            // Right. For example, a 16-pixel-wide left image with 2 pixels of padding moves the
            // text area right by 18 and narrows it by 18.
            if (imageUIElement != null)
            {
                Size textImagePadding = ControlMetrics.columnHeaderImagePadding;

                if (appData.ImageHAlign == HAlign.Left)
                {
                    imageTextRect.X += (imageUIElement.Rect.Width + textImagePadding.Width);
                    imageTextRect.Width -= (imageUIElement.Rect.Width + textImagePadding.Width);
                }
                else if (appData.ImageHAlign == HAlign.Right)
                {
                    imageTextRect.Width -= (imageUIElement.Rect.Width + textImagePadding.Width);
                }
                else if (appData.ImageVAlign == VAlign.Top)
                {
                    imageTextRect.Y += (imageUIElement.Rect.Height + textImagePadding.Height);
                    imageTextRect.Height -= (imageUIElement.Rect.Height + textImagePadding.Height);
                }
                else if (appData.ImageVAlign == VAlign.Bottom)
                {
                    imageTextRect.Height -= (imageUIElement.Rect.Height + textImagePadding.Height);
                }
            }

            // Text padding is applied to every header style except WindowsXPCommand.
            if (this.HeaderStyle != HeaderStyle.WindowsXPCommand)
            {
                Size textInsets = ControlMetrics.columnHeaderTextPadding;
                imageTextRect.Inflate(-textInsets.Width, -textInsets.Height);
            }

            if (showSortIndicators)
            {
                // The padded box is the indicator size plus padding on both sides. It is
                // right-aligned in the text area and centred vertically. For example, an 8x4
                // indicator with 2x2 padding gives 12x8; in a text area with top 0 and height 20
                // its top is 0 + 10 - 4 = 6.
                Size sortIndicatorSize = ControlMetrics.sortIndicatorSize;
                Size sortIndicatorPadding = ControlMetrics.sortIndicatorPadding;
                Size elementPaddedSize = new Size(sortIndicatorSize.Width + sortIndicatorPadding.Width * 2,
                    sortIndicatorSize.Height + sortIndicatorPadding.Height * 2);

                Rectangle sortIndicatorRect = new Rectangle(
                    imageTextRect.Right - elementPaddedSize.Width,
                    imageTextRect.Top + imageTextRect.Height / 2 - elementPaddedSize.Height / 2,
                    elementPaddedSize.Width,
                    elementPaddedSize.Height);

                UltraListViewSortIndicatorUIElement sortIndicator = UIElement.ExtractExistingElement(oldChildElements,
                    typeof(UltraListViewSortIndicatorUIElement),
                    true) as UltraListViewSortIndicatorUIElement;

                // A reused indicator is reinitialized with the current sort direction, which also
                // clears its cached colour.
                if (sortIndicator == null)
                    sortIndicator = new UltraListViewSortIndicatorUIElement(this, sorting);
                else
                    sortIndicator.Initialize(sorting);

                sortIndicator.Rect = sortIndicatorRect;

                this.ChildElements.Add(sortIndicator);

                // The text area gives up the indicator's padded width so the text never runs under
                // the triangle.
                imageTextRect.Width -= elementPaddedSize.Width;
            }

            // The text gets whatever rectangle is left after the image, padding and sort indicator
            // have taken their space.
            TextUIElement textUIElement = this.GetTextUIElement(
                oldChildElements, 
                imageTextRect, 
                ref appData);

            // The sort indicator was added first; the image and then the text follow it in the
            // child collection.
            if (imageUIElement != null)
				this.ChildElements.Add(imageUIElement);

            if (textUIElement != null)
                this.ChildElements.Add(textUIElement);
        }
        #endregion PositionChildElements

        #region SupportsLeftRightAdjustmentsFromPoint
        /// <summary>
        /// Overrides <see cref="UIElement.SupportsLeftRightAdjustmentsFromPoint"/>.
        /// </summary>
        /// <param name="point">The point at which the adjustment starts.</param>
        public override bool SupportsLeftRightAdjustmentsFromPoint(Point point)
        {
            // Resizing from a point needs both the column's AllowSizing setting and the base
            // element's own test at that point.
            if (this.Column == null)
                return false;

            return this.Column.SettingsResolved.AllowSizing && base.SupportsLeftRightAdjustmentsFromPoint(point);
        } 
        #endregion //SupportsLeftRightAdjustmentsFromPoint

        #region SupportsUpDownAdjustmentsFromPoint
        /// <summary>
        /// Overrides <see cref="UIElement.SupportsUpDownAdjustmentsFromPoint"/>.
        /// </summary>
        /// <param name="point">The point at which the adjustment starts.</param>
        public override bool SupportsUpDownAdjustmentsFromPoint(Point point)
        {
            // Header height is never adjustable by dragging.
            return false;
        } 				
        #endregion //SupportsUpDownAdjustmentsFromPoint

        #region ApplyAdjustment
        /// <summary>
        /// Overrides ApplyAdjustment.
        /// </summary>
        /// <param name="delta">The amount of left/right adjusting to do.</param>
        public override void ApplyAdjustment(Point delta)
        {
            if (this.Column == null)
                return;

            // The starting width is taken from the resolved settings, not from the element's
            // rectangle.
            int initialWidth = this.Column.SettingsResolved.Width;

            if (delta.X == 0)
                return;

            // The new width is clamped to the minimum column width. For example, a width of 50
            // dragged by -80 gives -30, so the minimum is used instead.
            int newWidth = System.Math.Max(ControlMetrics.minimumColumnWidth, initialWidth + delta.X);

            // Tags the change as a drag on the adjustable area, the same action passed with
            // ColumnResizing when the drag began.
            this.Column.SetWidth(newWidth, ColumnResizingUIAction.AdjustableAreaDrag);
        }
        #endregion //ApplyAdjustment

        #region GetAdjustmentRange
        /// <summary>
        /// Overrides GetAdjustmentRange.
        /// </summary>
        /// <param name="point">The point at which the adjustment starts.</param>
        /// <param name="range">Receives the adjustment range.</param>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            // initialize out params
            range = new UIElementAdjustmentRangeParams();

            // With no column the range stays at its default values, which allow no movement.
            if (this.Column == null)
                return;

            UltraListViewColumnBase column = this.Column;
            UltraListView listView = this.ListView;
            // The rectangles are taken into screen coordinates to find the work area the control
            // sits on. The adjustment bar is a one-pixel vertical line at the start point's X that
            // spans the control's full client height.
            Rectangle controlRect = listView.ClientRectangle;
            Rectangle extendedDesktopRect = UIElement.GetDeskTopWorkArea(listView.RectangleToScreen(controlRect));
            Rectangle rect = this.Rect;
            Rectangle adjRect = listView.RectangleToScreen(rect);

            // get the minimum column width
            int minWidth = ControlMetrics.minimumColumnWidth;
            
            // set out params
            range.leftRightAdjustmentBar = new Rectangle(point.X, 
                controlRect.Top, 
                1, 
                controlRect.Height);

            // A negative limit that stops the column shrinking below the minimum width. For
            // example, a width of 100 with a minimum of 20 allows a delta of -80.
            range.maxDeltaLeft = (rect.Width - minWidth) * -1;
            // The column may grow until its right edge, in screen coordinates, reaches the right
            // edge of the desktop work area.
            range.maxDeltaRight = extendedDesktopRect.Right - adjRect.Right;
        }
        #endregion //GetAdjustmentRange

        #region OnMouseDown
        protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {			
                        
            // Clicking a header makes its column the selected one before the base class handles
            // the press, including any start of adjustment.
            if (this.column != null)
                this.ListView.SelectionManager.SelectedColumn = this.column;

            return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion //OnMouseDown

        #region OnDoubleClick
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // A double-click on the adjustable edge auto-sizes the column unless its AutoSizeMode
            // is None. ColumnResizing is raised first with the double-click action, and a
            // cancelled event skips the resize. The base handler runs in every case.
            if (adjustableArea)
            {
                ColumnSettingsResolved settings = this.Column?.SettingsResolved;

                ColumnAutoSizeMode autoSizeMode = settings != null 
                    ? settings.AutoSizeMode 
                    : ColumnAutoSizeMode.None;
                
                if (autoSizeMode != ColumnAutoSizeMode.None)
                {
                    UltraListView listView = this.ListView;

                    if (listView != null)
                    {
                        ColumnResizingEventArgs e = new ColumnResizingEventArgs(this.column, ColumnResizingUIAction.AdjustableAreaDoubleClick);
                        listView.EventManager.FireEvent(UltraListViewEventIds.ColumnResizing, e);

                        if (e.Cancel == false)
                            this.Column.PerformAutoResize(autoSizeMode, false);
                    }
                }
            }

            base.OnDoubleClick(adjustableArea);
        }

        /// <summary>
        /// Invokes OnDoubleClick.
        /// </summary>
        /// <param name="adjustableArea">Returns true if the double click occurred in the element's adjustable area.</param>
        internal void OnDoubleClickInternal(bool adjustableArea)
        {
            // Gives other code in the assembly a way to run the protected double-click handling.
            this.OnDoubleClick(adjustableArea);
        }
        #endregion OnDoubleClick

        #region OnElementAdjustmentStart
        protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
        {
            base.OnElementAdjustmentStart(
                isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder,
                isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder);

            // Set after the base call so that the first nonzero delta in OnNewDeltaX knows a new
            // drag has just begun.
            this.isStartingAdjustment = true;
        }
        #endregion //OnElementAdjustmentStart

        #region CanStartAdjustment
        protected override bool CanStartAdjustment(MouseEventArgs e)
        {
            if (this.Column == null)
                return false;

            // Mirrors the AllowSizing check used by SupportsLeftRightAdjustmentsFromPoint, so a
            // drag cannot begin on a column that cannot be sized.
            return this.Column.SettingsResolved.AllowSizing;
        }
        #endregion //CanStartAdjustment

        #region OnNewDeltaX
        protected override void OnNewDeltaX(int newDeltaX)
        {
            base.OnNewDeltaX(newDeltaX);

            // ColumnResizing is raised on the first real horizontal movement, not on mouse down,
            // so a click that never moves raises nothing. The flag is cleared before the event
            // fires. A cancel ends the mouse capture and runs the capture-aborted handling,
            // stopping the drag.
            if (this.isStartingAdjustment && newDeltaX != 0 && this.Column != null)
            {
                this.isStartingAdjustment = false;

                UltraListView listView = this.ListView;

                if (listView != null)
                {
                    ColumnResizingEventArgs e = new ColumnResizingEventArgs(this.column, ColumnResizingUIAction.AdjustableAreaDrag);
                    listView.EventManager.FireEvent(UltraListViewEventIds.ColumnResizing, e);

                    if (e.Cancel)
                    {
                        this.ControlElement.TerminateCapture();
                        this.OnCaptureAborted();
                    }
                }
            }
        }
        #endregion //OnNewDeltaX

        #region GetAdjustableCursor
        public override Cursor GetAdjustableCursor(Point point)
        {
			UltraListViewColumnBase column = this.Column;
            // Shows the vertical split cursor only when the column has an auto-size mode and the
            // point supports left/right adjustment. Otherwise the base cursor is used.
            if ((column == null ? ColumnAutoSizeMode.None : column.SettingsResolved.AutoSizeMode) != ColumnAutoSizeMode.None &&
				this.SupportsLeftRightAdjustmentsFromPoint(point))
				return Cursors.VSplit;

			return base.GetAdjustableCursor(point);
        }
        #endregion //GetAdjustableCursor

        #region OnElementAdjustmentAborted
        public override void OnElementAdjustmentAborted()
        {
            // Clears the pending-start flag so an aborted drag leaves no stale state behind.
            this.isStartingAdjustment = false;
        }
        #endregion //OnElementAdjustmentAborted

        #region DrawImageBackground
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
			// Without a column there is no header appearance to take a background image from.
			if (this.column == null)
				return;

            // The base background-image drawing runs only when the column's own header appearance
            // has a background image for the current enabled state. Background images from
            // elsewhere are therefore not drawn here.
            if (this.column.HasHeaderAppearance && null != this.column.HeaderAppearance.GetImageBackground(this.Enabled))
				base.DrawImageBackground(ref drawParams);
        }
        #endregion DrawImageBackground

        #region DrawForeground
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            base.DrawForeground(ref drawParams);

            // The drag manager tells this header whether it is the current drop target and on
            // which side the column will land.
            UltraListViewColumnDragManager manager = this.listView.ColumnDragManager;

            // Draws a 2-pixel HotTrack bar on the left edge for Before or on the right edge for
            // After. For example, a header at X 100 with width 80 gets its After bar at X 178.
            // With direction None nothing is filled.
            if (manager.IsDragInProgress && manager.DropTargetColumn == this.column)
            {
                Rectangle r = this.Rect;

                switch (manager.DragDirection)
                {
                    case ColumnDragDirection.Before:
                        r.Width = 2;
                        break;

                    case ColumnDragDirection.After:
                        r.X = r.Right - 2;
                        r.Width = 2;
                        break;
                }

                if (manager.DragDirection != ColumnDragDirection.None)
                    drawParams.Graphics.FillRectangle(SystemBrushes.HotTrack, r);
            }
        }
        #endregion DrawForeground
        
        #endregion Base Class Overrides

        #region IntersectInvalidRect
        protected override Rectangle IntersectInvalidRect(Rectangle invalidRect, int rightToLeftOffset, float zoomFactor)
        {
            // When themed, the invalid area is clipped to the control element's inside-border
            // rectangle scaled by the zoom factor, instead of going through the base logic.
            if (this.IsThemed)
            {
                ControlUIElementBase controlElement = this.ControlElement;

                Rectangle visibleRect = controlElement.RectInsideBorders;

                return Rectangle.Intersect(invalidRect, Infragistics.Win.Utilities.GetRectangleForZoomFactor(visibleRect, zoomFactor, false));
            }

            return base.IntersectInvalidRect(invalidRect, rightToLeftOffset, zoomFactor);
        }
        #endregion IntersectInvalidRect

        #region Private Methods

        #region GetImageUIElement
        private ImageUIElement GetImageUIElement(UIElementsCollection oldElements, ref AppearanceData appData)
        {
            UltraListView listView = this.ListView;
            
            // The image comes from the resolved appearance and is looked up in the details view's
            // header image list.
            Image image = appData.GetImage(listView.ViewSettingsDetails.ColumnHeaderImageList);

            if (image == null)
                return null;

            Rectangle clientRect = this.RectInsideBorders;

            Size imagePadding = ControlMetrics.columnHeaderImagePadding;

            // get an UIElement to hold the image
            ImageUIElement imageUIElement = UIElement.ExtractExistingElement(
                oldElements,
                typeof(ImageUIElement),
                true) as ImageUIElement;

            // Reuses an existing image element from the old children when one is found; otherwise
            // a new one is created for this header.
            if (imageUIElement == null)
                imageUIElement = new ImageUIElement(this, image);
            else
                imageUIElement.Image = image;

            Size imageSize = listView.ViewSettingsDetails.ColumnHeaderImageSize;            

            // A configured image size with a zero side means no image element is returned.
            if (imageSize.Width == 0 || imageSize.Height == 0)
                return null;
            
            // The width-to-height ratio is captured before the height is clamped to the client
            // height minus top and bottom padding.
            double aspect = (double)imageSize.Width / imageSize.Height;
            
            // requested image height cannot exceed imageRect height
            imageSize.Height = System.Math.Min(
                imageSize.Height,
                clientRect.Height - (imagePadding.Height * 2));

            // When the clamped height is below the image's own height, the height is recalculated
            // from the unchanged configured width and the saved ratio.
            if (imageSize.Height < image.Height)
                imageSize.Height = (int)(imageSize.Width / aspect);

            Point center = new Point(
                clientRect.Left + clientRect.Width / 2,
                clientRect.Top + clientRect.Height / 2);

            // Left places the image at the padded left edge, Center centres it, and any other
            // value places it at the padded right edge. For example, a client area from 0 to 100
            // with a 16-wide centred image gives X 42. The vertical position follows the same
            // pattern with Top, Middle and the padded bottom.
            int xLocation = appData.ImageHAlign == HAlign.Left ? 
                clientRect.Left + imagePadding.Width :
                appData.ImageHAlign == HAlign.Center ? 
                    center.X - imageSize.Width / 2 :
                    clientRect.Right - imageSize.Width - imagePadding.Width;

            int yLocation = appData.ImageVAlign == VAlign.Top ? 
                clientRect.Top + imagePadding.Height :
                appData.ImageVAlign == VAlign.Middle ? 
                    center.Y  - imageSize.Height / 2 :
                    clientRect.Bottom - imageSize.Height - imagePadding.Height;

            imageUIElement.Rect = new Rectangle(
                new Point(xLocation, yLocation),
                imageSize);

            // Applies the control's resolved transparent colour to the image element.
            UltraListViewItemAppearanceManager.MapImageTransparentColor( imageUIElement, listView.ImageTransparentColorResolved );

			// Marked as scaled whenever the final size differs from the image's natural size in
			// either dimension.
			imageUIElement.Scaled = imageSize.Width != image.Size.Width ||
				imageSize.Height != image.Size.Height;

            return imageUIElement;
        }
        #endregion GetImageUIElement

        #region GetTextUIElement
        private TextUIElement GetTextUIElement(
            UIElementsCollection oldElements, 
            Rectangle containingRect, 
            ref AppearanceData appData)
        {
            // No text element is made without a column or when the resolved text is null or empty.
            // The header then shows only its image and indicator, if any.
            if (this.column == null)
                return null;

            UltraListView listView = this.ListView;
            Rectangle clientRect = this.RectInsideBorders;

            ColumnSettingsResolved columnSettings = this.column.SettingsResolved;
            string text = columnSettings.Text;

            if (text == null || text.Length == 0)
                return null;

            TextUIElement textUIElement = UIElement.ExtractExistingElement(
                oldElements,
                typeof(TextUIElement),
                true) as TextUIElement;

            if (textUIElement == null)
                textUIElement = new TextUIElement(this, text);
            else
                textUIElement.Text = text;

            textUIElement.Rect = containingRect;
            textUIElement.TextHAlign = appData.TextHAlign;
            textUIElement.TextVAlign = appData.TextVAlign;
            // Header text is kept on a single line with no wrapping, so long text is limited to
            // the rectangle given by PositionChildElements.
            textUIElement.MultiLine = false;
            textUIElement.WrapText = false;

            return textUIElement;
        }
        #endregion GetTextUIElement
              
        #endregion Private Methods 

		#endregion Methods

        #region AccessibilityInstance
        /// <summary>
        /// Returns an instance of the accessible object for the UIElement
        /// </summary>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                // Accessibility is delegated to the column's accessible object, which needs a
                // bound column.
                return this.Column.AccessibilityObject;
            }
        }
        #endregion //AccessibilityInstance
        
        #region IsAccessibleElement
        /// <summary>
        /// Returns true if the element is to be considered an 'Accessible' Element
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                // Every header element is reported as accessible, whether or not a column is
                // bound.
                return true;
            }
        }
        #endregion //IsAccessibleElement



		#pragma warning restore 1591
	}

	#endregion UltraListViewColumnHeaderUIElement Class

    #region UltraListViewSortIndicatorUIElement Class

    /// <summary>
    /// Used to render the sort indicator.
    /// </summary>
    public class UltraListViewSortIndicatorUIElement : UIElement
    {
        #region Member Variables

        /// <summary>
        /// The default direction is replaced by the constructor's argument. An Empty colour means
        /// Color has not yet resolved one.
        /// </summary>
        private Sorting sorting = Sorting.Ascending;
		private Color color = Color.Empty;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// Creates a new instance of the UltraListViewSortIndicatorUIElement class.
        /// </summary>
        /// <param name="parent">The parent column header element.</param>
        /// <param name="sorting">The sorting direction.</param>
        public UltraListViewSortIndicatorUIElement(UltraListViewColumnHeaderUIElement parent, Sorting sorting)
            : base(parent)
        {
            this.Initialize(sorting);
        }

        #endregion Constructor         

        #region Methods

        #region Initialize

        /// <summary>
        /// Initializes the element for reuse.
        /// </summary>
        /// <param name="sorting">The sorting direction.</param>
        public void Initialize(Sorting sorting)
        {
            this.sorting = sorting;
			// Clearing the cached colour makes a reused indicator resolve its colour again from
			// the current appearance.
			this.color = Color.Empty;
        }

        #endregion //Initialize 

        #region Overriden Methods

        #region DrawBorders
        /// <summary>
        /// Left empty so the indicator draws no border; only the triangle in DrawForeground is
        /// painted.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // nothing to do here since the sort indicator does not have any borders.
        }
        #endregion //DrawBorders

        #region DrawBackColor
        /// <summary>
        /// Left empty so the header's own background shows through around the triangle.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // nothing to do here since the sort indicator does not have a back color.
        }
        #endregion //DrawBackColor

        #region DrawImageBackground
        /// <summary>
        /// Left empty so no background image is painted beneath the triangle.
        /// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // nothing to do here since the sort indicator does not have an image background.
        }
        #endregion //DrawImageBackground

        #region DrawForeground
        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Size indicatorPadding = ControlMetrics.sortIndicatorPadding;
            // The triangle is fitted into the element's rectangle, inset by the sort indicator
            // padding.
            Rectangle tempRect = this.rectValue;
            Point[] points = new Point[3];

            // for ascending, the triangle should point up
            if (this.sorting == Sorting.Ascending)
            {
                // Ascending gives an apex at top centre and a base along the bottom. For example,
                // a 12x8 rectangle at 0,0 with 2x2 padding gives the points (6,1), (1,6) and
                // (10,6).
                points[0] = new Point(tempRect.Left + tempRect.Width / 2,   tempRect.Top + indicatorPadding.Height - 1);
                points[1] = new Point(tempRect.Left + indicatorPadding.Width - 1, tempRect.Bottom - indicatorPadding.Height);
                points[2] = new Point(tempRect.Right - indicatorPadding.Width, tempRect.Bottom - indicatorPadding.Height);
            }
            // for descending, the triangle should point down
            else
            {
                // Any direction other than Ascending gives a base along the top and an apex at
                // bottom centre. With the same 12x8 rectangle the points are (2,2), (10,2) and
                // (6,6).
                points[0] = new Point(tempRect.Left + indicatorPadding.Width, tempRect.Top + indicatorPadding.Height);
                points[1] = new Point(tempRect.Right - indicatorPadding.Width, tempRect.Top + indicatorPadding.Height);
                points[2] = new Point(tempRect.Left + tempRect.Width / 2,   tempRect.Bottom - indicatorPadding.Height);
            }

            // The brush is disposed once the triangle has been filled.
            using (SolidBrush brush = new SolidBrush(this.Color))
                drawParams.Graphics.FillPolygon(brush, points);
        }
        #endregion //DrawForeground

        #endregion //Overriden Methods 
        
        #endregion //Methods

        #region Properties

		#region Color
		internal Color Color
		{
			get
			{
				// Resolved lazily and cached. If no ancestor header or column is found, the colour
				// stays Empty and resolution is tried again on the next read.
				if (this.color.IsEmpty)
				{
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.BackColor;
					// Finds the owning header element by walking up the ancestors.
					UltraListViewColumnHeaderUIElement headerElement = this.GetAncestor(typeof(UltraListViewColumnHeaderUIElement)) as UltraListViewColumnHeaderUIElement;
					UltraListViewColumnBase column = headerElement != null ? headerElement.Column : null;
					bool useSystemControlDark = false;

					if (column != null)
					{
						// If the control-level header appearance has no BackColor set, the system
						// ControlDark colour is used. Otherwise the column's header back colour is
						// darkened.
						if ( ! headerElement.ListView.ViewSettingsDetails.ColumnHeaderAppearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
						{
							useSystemControlDark = true;
						}
						else
						{
							column.SettingsResolved.ResolveColumnHeaderAppearance(ref appData, ref flags);
							// Each channel is scaled to three quarters, giving a darker opaque
							// shade. For example, a back colour of (200, 100, 40) becomes (150,
							// 75, 30).
							Color backColor = appData.BackColor;

							// use a darker shade (3/4 of each component) of the back color
							int r = System.Math.Max( 0, backColor.R * 3 / 4 );
							int g = System.Math.Max( 0, backColor.G * 3 / 4 );
							int b = System.Math.Max( 0, backColor.B * 3 / 4 );
							this.color = Color.FromArgb( 255, r, g, b );
						}
					}
					
					if ( useSystemControlDark )
						this.color = SystemColors.ControlDark;
				}

				return this.color;
			}
		} 
		#endregion //Color

        #endregion //Properties
    }
    #endregion UltraListViewSortIndicatorUIElement Class

	#region UltraListViewDragColumnHeaderUIElement Class

	/// <summary>
	/// Represents a column header in an UltraListView that is being dragged.
	/// </summary>
	public class UltraListViewDragColumnHeaderUIElement : UltraListViewColumnHeaderUIElement
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the UltraListViewDragColumnHeaderUIElement class.
		/// </summary>
		/// <param name="parent">The parent column header area (auto filter row) area element.</param>
		/// <param name="column">The column the element represents.</param>
		public UltraListViewDragColumnHeaderUIElement(UltraListViewColumnHeaderAreaUIElement parent, UltraListViewColumnBase column)
			: base(parent, column)
		{
		}

		#endregion Constructor

		#region Methods

		#region Base Class Overrides

		#region InitAppearance
		/// <summary>
		/// Gets the appearance information for the element
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> class object to be filled in with relevant information</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> value specifying which appearance properties should be retrieved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{

			// Resolves only the column's header appearance. It does not call the base
			// InitAppearance or the control's header defaults, so nothing is filled in when no
			// column is bound.
			UltraListViewColumnBase column = this.Column;
            UltraListView control = this.ListView;

			if (column != null)
				column.SettingsResolved.ResolveColumnHeaderAppearance(ref appearance, ref requestedProps);

			// The dragged header is drawn at alpha level 128, while the foreground and back colour
			// alpha settings are forced to opaque.
			appearance.AlphaLevel = 128;
			appearance.ForegroundAlpha = Alpha.Opaque;
			appearance.BackColorAlpha = Alpha.Opaque;
		}
		#endregion InitAppearance

		#endregion Base Class Overrides

		#endregion Methods
	}
	#endregion UltraListViewDragColumnHeaderUIElement Class
	
}
