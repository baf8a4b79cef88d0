/*
 * Builds the preview area of a popup gallery: arrow buttons for dropping down and scrolling, the
 * area that places the visible items, and the GalleryPreviewInfo object that decides which items
 * those are. GalleryPreviewInfo keeps a snapshot of the gallery's item, group and filter versions,
 * its selected filter key and its tool size. When any of these differ, it rebuilds its key list
 * from the visible groups and packs items into rows by ColumnSpan. The item area reads
 * FirstVisibleItemIndex and AvailableColumns from it and lays out item elements from that index
 * onward. The scroll buttons change CurrentRow, which lays the items out again. Property changes
 * on the root gallery tool dirty the preview element, so the next layout pass picks up the rebuilt
 * list.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Inner area of a gallery preview button that holds the arrows.
	/// </summary>
	public class GalleryPreviewButtonInnerUIElement : UIElement
	{
		/// <summary>
		/// The button that hosts this inner area; its pressed and hot-tracked state chooses the
		/// colors, and its ArrowOrientation sets the direction of both arrows.
		/// </summary>
		GalleryPreviewButtonUIElement parent;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent GalleryPreviewButtonUIElement</param>
		public GalleryPreviewButtonInnerUIElement(GalleryPreviewButtonUIElement parent)
			: base(parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Implements abstract method called when element initialized the appearance.
		/// </summary>
		/// <param name="appearance">Appearance structure with data members set to 
		/// their default values</param>
		/// <param name="requestedProps">Out parameter containing the 
		/// appearance properties requested</param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			// App-style role colors are applied first, so the Office2007 block below only fills
			// properties that are still requested afterward.
			UIRole role = this.UIRole;
			
			if (role != null)
			{
				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this.parent.GalleryTool.ToolbarsManager);
				// Role styling is used only when the manager's resolution order puts app styling
				// before or after the control's own settings.
				if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
				{
					// Pressed and hot-tracked states are resolved before Normal, so any flags they
					// clear take precedence over the Normal state values.
					if (this.parent.IsPressed)
						role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Pressed);

					// Hot tracking counts only when the ribbon allows it for the gallery's owning
					// ribbon group; otherwise the Normal colors apply on hover.
					if (this.parent.IsHotTracked && ToolbarsManager.Ribbon.CanHotTrack(parent.GalleryTool.OwningRibbonGroup))
						role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.HotTracked);

					role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
				}
			}

			// Office2007 uses built-in color-table gradients per state, checked in the order
			// disabled, pressed, hot-tracked, normal.
			ToolbarStyle toolbarStyle = this.ToolbarsManager.StyleResolved;
			
			if (toolbarStyle == ToolbarStyle.Office2007)
			{
				if (!this.Enabled)
				{
					// Each color is set only if it is still requested, and its flag is then
					// cleared so later resolution steps do not overwrite it.
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledInnerGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonDisabledInnerGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
				}
				else if (this.parent.IsPressed)
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonPressedInnerGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonPressedInnerGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
				}
				else if (this.parent.IsHotTracked && ToolbarsManager.Ribbon.CanHotTrack(parent.GalleryTool.OwningRibbonGroup))
				{
					// In the hot-tracked branch BackColor takes the light color and BackColor2 the
					// dark one, which is the reverse of the other three branches.
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedInnerGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonHotTrackedInnerGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
				}
				else
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					{
						appearance.BackColor = Office2007ColorTable.Colors.GalleryPreviewButtonInnerGradientDark;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0)
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.GalleryPreviewButtonInnerGradientLight;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor2;
					}
				}

                // Every Office2007 state draws with a VerticalBump gradient between the two colors
                // set above.
                if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
				{
					appearance.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
					requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
				}
			}
			else if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor)
			{
				appearance.BackColor = Color.Transparent;
				requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// Positions child elements of this UIElement
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so their arrow elements can be reused; nulling the field
			// gives a fresh collection without dirtying the element.
			UIElementsCollection oldCollection = this.ChildElements;
			// Clear the collection without calling DirtyChildElements
			this.childElementsCollection = null;


			// Reuses an existing medium arrow if one is found, so the arrow is only created on the
			// first layout.
			ArrowUIElement mediumArrow = (ArrowUIElement)UIElement.ExtractExistingElement(oldCollection, typeof(GalleryPreviewMediumArrowUIElement), true);

			if (mediumArrow == null)
                mediumArrow = new GalleryPreviewMediumArrowUIElement(this, this.parent.ArrowOrientation);

			// The medium arrow covers the whole inner rect; its appearance centers the glyph.
			mediumArrow.Rect = this.Rect;
			this.ChildElements.Add(mediumArrow);

            // Office2013 shows only the medium arrow; no small arrow is added, so any small arrow
            // left in the old collection is dropped.
            if (this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2013)
                return;

            ArrowUIElement smallArrow = 
                (ArrowUIElement)UIElement.ExtractExistingElement(oldCollection, typeof(GalleryPreviewSmallArrowUIElement), true);

			if (smallArrow == null)
                smallArrow = new GalleryPreviewSmallArrowUIElement(this, this.parent.ArrowOrientation);

			// The small arrow shares the inner rect. For an up arrow it is moved down one pixel,
			// for example Y 10 becomes 11, so the two arrows overlap slightly offset.
			Rectangle smallArrowRect = this.Rect;

            if (this.parent.ArrowOrientation == ArrowUIElement.ArrowOrientation.Up)
				smallArrowRect.Y++;

			smallArrow.Rect = smallArrowRect;
			this.ChildElements.Add(smallArrow);
		}

		/// <summary>
		/// Returns the parent's ToolbarsManager.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
            get 
            {
                // Reads the manager from the Parent element, which must be a
                // GalleryPreviewButtonUIElement or the cast throws.
                return ((GalleryPreviewButtonUIElement)this.Parent).ToolbarsManager;
            }            
		}
	}

	/// <summary>
	/// Draws the medium arrow of a gallery preview button.
	/// </summary>
	internal class GalleryPreviewMediumArrowUIElement : ArrowUIElement
	{
        /// <summary>
        /// The button two levels up, which supplies the light arrow color.
        /// </summary>
        private GalleryPreviewButtonUIElement buttonElement = null;

        public GalleryPreviewMediumArrowUIElement(GalleryPreviewButtonInnerUIElement parentElement, ArrowOrientation orientation)
			: base(parentElement, parentElement.ToolbarsManager, orientation, ArrowSize.Medium)
		{
            this.buttonElement = parentElement.Parent as GalleryPreviewButtonUIElement;
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Enabled and disabled foreground both use the light color. The medium arrow is light
			// and the small arrow is dark, which gives the layered arrow look.
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
				appearance.ForeColor = this.buttonElement.GetArrowColorLight();

				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0)
			{
				appearance.ForeColorDisabled = this.buttonElement.GetArrowColorLight();

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}

			// Centers the arrow glyph in the full inner rect given to it by the parent's layout.
			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0)
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}
	}

	/// <summary>
	/// Draws the small arrow of a gallery preview button.
	/// </summary>
	internal class GalleryPreviewSmallArrowUIElement : ArrowUIElement
	{
        /// <summary>
        /// The button two levels up, which supplies the dark arrow color.
        /// </summary>
        private GalleryPreviewButtonUIElement buttonElement = null;

		public GalleryPreviewSmallArrowUIElement(GalleryPreviewButtonInnerUIElement parentElement, ArrowOrientation orientation)
			: base(parentElement, parentElement.ToolbarsManager, orientation, ArrowSize.Small)
        {
            this.buttonElement = parentElement.Parent as GalleryPreviewButtonUIElement;
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
			{
                // The small arrow uses the dark color in both enabled and disabled states, the
                // opposite of the medium arrow.
                appearance.ForeColor = this.buttonElement.GetArrowColorDark();

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0)
			{
                appearance.ForeColorDisabled = this.buttonElement.GetArrowColorDark();

                requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
            }

			if ((requestedProps & AppearancePropFlags.ImageHAlign) != 0)
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
			}

			if ((requestedProps & AppearancePropFlags.ImageVAlign) != 0)
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
			}
		}
	}

	/// <summary>
	/// Used for the drop down button in the Preview Area.
	/// </summary>
	public class GalleryPreviewDropDownButtonUIElement : GalleryPreviewButtonUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public GalleryPreviewDropDownButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

        /// <summary>
        /// The drop-down button always points down, whatever state the preview is in.
        /// </summary>
        protected internal override ArrowUIElement.ArrowOrientation ArrowOrientation
		{
			get { return ArrowUIElement.ArrowOrientation.Down; }
		}

		/// <summary>
		/// Opens the gallery's dropdown and returns true to report that the click was handled.
		/// </summary>
		protected override bool ButtonClick()
		{
			this.GalleryTool.DropDown();
			return true;
		}

		protected override void DrawChildElements(ref UIElementDrawParams drawParams)
		{
            // Children are drawn first, so the lines below are painted over the arrows.
            base.DrawChildElements(ref drawParams);

            AppearanceData appData = new AppearanceData();

            // Draws a 7-pixel-wide dark line centered horizontally above the arrow. For Rect
            // (0,0,15,20): X = (15-7)/2 = 4 and Y = 20/2-5 = 5.
            appData.BackColor = this.GetArrowColorDark();

            Rectangle selectionRect = new Rectangle(this.Rect.X + ((this.Rect.Width - 7) / 2),
                this.Rect.Y + (this.Rect.Height / 2 - 5), 7, 1);

            drawParams.DrawBackColor(ref appData, selectionRect, drawParams.InvalidRect, true);

            // Outside Office2013 a light line is added one pixel below the dark one (Y 6 in the
            // example), matching the two-arrow look.
            if (ToolbarsManager.StyleResolved != ToolbarStyle.Office2013)
            {
                appData.BackColor = this.GetArrowColorLight();

                Rectangle selectionRect2 = new Rectangle(this.Rect.X + ((this.Rect.Width - 7) / 2),
                    this.Rect.Y + (this.Rect.Height / 2 - 4), 7, 1);

                drawParams.DrawBackColor(ref appData, selectionRect2, drawParams.InvalidRect, true);
            }
        }

		/// <summary>
        /// Returns the corners that should be rounded.
		/// </summary>
        protected override Corners RoundedCorners
		{
			// Only the bottom-right corner is rounded, except for the Scenic Ribbon, Office2010
			// and Office2013 styles. With no manager the corner stays rounded.
			get
			{
                UltraToolbarsManager tbm = this.ToolbarsManager;

                if (tbm != null)
                {
                    switch (tbm.StyleResolved)
                    {
                        case ToolbarStyle.ScenicRibbon:
                        case ToolbarStyle.Office2010:
                        case ToolbarStyle.Office2013:
                            return Corners.None;
                    }
                }

                return Corners.BottomRight;
			}
		}

		/// <summary>
		/// The tooltip title comes from the resource string table.
		/// </summary>
		protected override string ToolTipTitle
		{
			get { return SR.GetString("GalleryPreviewDropDown_ToolTipTitle"); }
		}

		/// <summary>
		/// Gets the current UIRole of the element.
		/// </summary>
		public override UIRole UIRole
		{
			// Returns the drop-down button role from the gallery's manager, or null when the
			// gallery has no manager.
			get
			{
				UltraToolbarsManager tbm = this.GalleryTool.ToolbarsManager;

				if (tbm != null)
					return StyleUtils.GetRole(tbm, StyleUtils.Role.PopupGalleryPreviewDropDownButton);

				return null;
			}
		}
	}

    #region GalleryPreviewInfo
    /// <summary>
    /// Tracks which gallery items appear in the preview and which row is scrolled to the top. It
    /// refreshes itself lazily: most getters call VerifyPreviewItems first, while LayoutItems reads
    /// the fields directly and so never re-enters that check.
    /// </summary>
    internal class GalleryPreviewInfo : SubObjectBase
    {
        #region Member Variables

        /// <summary>
        /// The gallery whose items are previewed; every version and size check reads from it.
        /// </summary>
        private PopupGalleryTool gallery = null;
        /// <summary>
        /// Keys of the previewed items in display order; it stays null when the root tool is not a
        /// PopupGalleryTool, which turns VerifyPreviewItems into a no-op.
        /// </summary>
        private GalleryToolItemKeysCollection items = null;
        /// <summary>
        /// Column count taken from the gallery's preview size info. Until that is set, the value 0
        /// makes every item wrap onto its own row.
        /// </summary>
        private int availableColumns = 0;
        private int availableHeight = 0;
        private int currentRow = 0;
        /// <summary>
        /// Starts at 1, and LayoutItems never lets it drop below 1.
        /// </summary>
        private int fullyVisibleRows = 1;
        private int totalRows = 0;
        private int firstVisibleItemIndex = 0;

        /// <summary>
        /// Snapshot of the gallery state used for the last rebuild. galleryItems starts null, so
        /// the first check rebuilds whenever the gallery has an Items collection.
        /// </summary>
        private GalleryToolItemCollection galleryItems = null;
        private int galleryItemsVersion = -1;
        private int galleryGroupsVersion = -1;
        private int galleryFiltersVersion = -1;
        private string gallerySelectedFilterKey = null;
        /// <summary>
        /// The tool size at the last layout; a change here alone triggers a new layout without
        /// rebuilding the items.
        /// </summary>
        private ToolBase.ToolSizeInfo galleryToolSize = null;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Listens on the root tool, not on this instance, for property changes; the matching
        /// unsubscribe is in OnDispose. The items are built once here.
        /// </summary>
        public GalleryPreviewInfo(PopupGalleryTool galleryInstance)
        { 
            this.gallery = galleryInstance;

            if (this.gallery.SharedProps.RootTool is PopupGalleryTool rootCast)
            {
                rootCast.SubObjectPropChanged += this.gallery_SubObjectPropChanged;
                this.items = new GalleryToolItemKeysCollection(rootCast);

                this.VerifyPreviewItems();
            }
        }

        #endregion //Constructor

        #region Properties

        #region AvailableColumns

        /// <summary>
        /// Returns the number of items that can fit across the available area.
        /// </summary>
        public int AvailableColumns
        {
            get
            {
                // Verifying first makes the column count reflect the current tool size info.
                this.VerifyPreviewItems();
                return this.availableColumns;
            }
        }

        #endregion //AvailableColumns

        #region AvailableHeight

        /// <summary>
        /// Returns or sets the available height for the preview area in pixels.
        /// </summary>
        public int AvailableHeight
        {
            get
            {
                return this.availableHeight;
            }

            // Setting the height verifies the items first, then forces a column check even if the
            // column count is unchanged. That check runs LayoutItems and recomputes
            // FullyVisibleRows for the new height.
            set
            {
                this.VerifyPreviewItems();

                if (this.availableHeight != value)
                {
                    this.availableHeight = value;
                    this.VerifyAvailableColumns(true);

                    this.NotifyPropChange(GalleryPreviewInfoPropertyIds.AvailableHeight);
                }
            }
        }

        #endregion //AvailableHeight		

        #region CanScrollDown

        /// <summary>
        /// Returns true if the preview can scroll down to show additional items.
        /// </summary>
        public bool CanScrollDown
        {
            get
            {
                // Example: CurrentRow 2, FullyVisibleRows 3 and TotalRows 6 give 5 < 6, so
                // scrolling down is allowed.
                return this.CurrentRow + this.FullyVisibleRows < this.TotalRows;
            }
        }

        #endregion //CanScrollDown

        #region CanScrollUp

        /// <summary>
        /// Returns true if the preview can scroll up to show additional items.
        /// </summary>
        public bool CanScrollUp
        {
            get
            {
                return this.CurrentRow > 0;
            }
        }

        #endregion //CanScrollUp 

        #region CurrentRow

        /// <summary>
        /// Returns or sets the current row to be displayed in the preview area.
        /// </summary>
        public int CurrentRow
        {
            get
            {
                this.VerifyPreviewItems();
                return this.currentRow;
            }

            // Clamps the value to the range 0 to TotalRows-1, so 7 becomes 3 when there are 4
            // rows; the lower check also covers TotalRows 0 before any layout.
            set
            {
                this.VerifyPreviewItems();

                if (value >= this.TotalRows)
                    value = this.TotalRows - 1;

                if (value < 0)
                    value = 0;

                if (this.currentRow != value)
                {
                    // LayoutItems(true) keeps this row and works out the item index that starts
                    // it, which the item area uses as its starting point.
                    this.currentRow = value;
                    this.LayoutItems(true);

                    this.NotifyPropChange(GalleryPreviewInfoPropertyIds.CurrentRow);
                }
            }
        }

        #endregion //CurrentRow

        #region FirstVisibleItemIndex

        /// <summary>
        /// Returns the index of the first visible item in the preview area.
        /// </summary>
        public int FirstVisibleItemIndex
        {
            get
            {
                this.VerifyPreviewItems();
                return this.firstVisibleItemIndex;
            }
        }

        #endregion //FirstVisibleItemIndex 

        #region FullyVisibleRows

        /// <summary>
        /// Returns the number of fully visible rows in the preview area (since rows may be partially visible).
        /// </summary>
        public int FullyVisibleRows
        {
            get
            {
                this.VerifyPreviewItems();
                return this.fullyVisibleRows;
            }
        }

        #endregion //FullyVisibleRows 

        #region Items

        /// <summary>
        /// Returns the collection of items currently displayed in the preview area.
        /// </summary>
        public GalleryToolItemKeysCollection Items
        {
            get
            {
                this.VerifyPreviewItems();
                return this.items;
            }
        }

        #endregion //Items

        #region TotalRows

        /// <summary>
        /// Returns the number of rows needed to display all the items.
        /// </summary>
        public int TotalRows
        {
            get
            {
                this.VerifyPreviewItems();
                return this.totalRows;
            }
        } 

        #endregion //TotalRows 

        #endregion //Properties

        #region Methods

        #region BringIntoView

        internal void BringIntoView(GalleryToolItem item)
        {
            // The item must already be among the preview keys; otherwise an
            // InvalidOperationException is thrown.
            if (!this.items.Contains(item))
                throw new InvalidOperationException(SR.GetString("BringIntoViewItemNotInPreview"));

            this.VerifyPreviewItems();

            // figure out which row the item is on
            int cols = 0;
            int row = 0;

            // Uses the same packing as LayoutItems: a row wraps when it already has columns and
            // the next span would exceed availableColumns. With 3 columns and spans 2, 2, 1, the
            // items land on rows 0, 1, 1.
            foreach (GalleryToolItem scan in this.items)
            {
                if (cols > 0 && cols + scan.ColumnSpan > this.availableColumns)
                {
                    row++;
                    cols = 0;
                }

                if (scan == item)
                {
                    this.BringIntoView(row);
                    return;
                }

                cols += scan.ColumnSpan;
            }
        }

        /// <summary>
        /// Scrolls as little as possible: a row above the view becomes the top row, and a row below
        /// becomes the bottom fully visible row.
        /// </summary>
        private void BringIntoView(int row)
        {
            if (row < this.CurrentRow)
            {
                this.CurrentRow = row;
            }
            else if (row >= this.CurrentRow + this.FullyVisibleRows)
            {
                // Example: CurrentRow 2 and FullyVisibleRows 3 show rows 2 to 4; target row 6
                // gives CurrentRow 6 - 3 + 1 = 4, showing rows 4 to 6.
                this.CurrentRow = row - this.FullyVisibleRows + 1;
            }
        }

        #endregion //BringIntoView

        #region GetMaxColumnsInPreview

        /// <summary>
        /// Sums every item's ColumnSpan, which is the width needed to fit all preview items on one
        /// row.
        /// </summary>
        internal int GetMaxColumnsInPreview()
        {
            this.VerifyPreviewItems();

            int retValue = 0;
            foreach (GalleryToolItem item in this.items)
            {
                retValue += item.ColumnSpan;
            }
            return retValue;
        }

        #endregion //GetMaxColumnsInPreview

        #region LayoutItems

        /// <summary>
        /// Packs the items into rows, then either keeps CurrentRow fixed (maintainCurrentRow) or
        /// keeps the old first visible item in view and derives CurrentRow from it.
        /// </summary>
        private void LayoutItems(bool maintainCurrentRow)
        {
            // If the column count changed, VerifyAvailableColumns has already run a full layout
            // with the new count. That nested call sees matching columns and does not recurse
            // again.
            if (this.VerifyAvailableColumns(false))
                return; // we're already doing this since it will cause the gallery to be relayed out

            int cols = 0;
            int row = 0;
            // Holds the index of the item that starts the current row, not a column count.
            int colsAtStartOfRow = 0;
            int index = -1;
            int itemsPerRow = this.availableColumns;

            for (int i = 0, count = this.items.Count; i < count; i++)
            {
                GalleryToolItem item = this.items[i];
                index++;

                // The same wrap rule as BringIntoView and the item area. The cols > 0 test puts an
                // item wider than the row on a row of its own instead of looping.
                if (cols > 0 && cols + item.ColumnSpan > itemsPerRow)
                {
                    colsAtStartOfRow = index;
                    row++;
                    cols = 0;
                }

                // When keeping the row, FirstVisibleItemIndex becomes the first item of
                // CurrentRow. If CurrentRow is past the last row, the index stays as it was.
                if (maintainCurrentRow && this.currentRow == row)
                {
                    this.firstVisibleItemIndex = colsAtStartOfRow;
                }

                // When not keeping the row, the row that holds the old first visible item becomes
                // CurrentRow, and the index snaps back to that row's first item.
                if (!maintainCurrentRow && index == this.firstVisibleItemIndex)
                {
                    this.firstVisibleItemIndex = colsAtStartOfRow;
                    this.currentRow = row;
                }

                cols += item.ColumnSpan;
            }

            // There is always at least one row, even with no items.
            this.totalRows = row + 1;

            // Adds the bottom padding back because the last row does not need space after it. With
            // availableHeight 100, Bottom 2, item height 40 and padding Height 4, the result is
            // 102 / 44 = 2 rows.
            int availHeightForPaddingCalc = this.availableHeight + this.gallery.ItemPadding.Bottom;

            // Max(1, ...) prevents a divide by zero when the item size and padding add up to zero
            // or less.
            int itemHeightWithPadding = Math.Max(1, this.gallery.ItemSizeInPreviewResolved.Height + this.gallery.ItemPadding.Height);

            int fullyVisibleRows = availHeightForPaddingCalc / itemHeightWithPadding;
            // Clamped to the range 1 to totalRows, so a short list never reports more visible rows
            // than it has.
            this.fullyVisibleRows = Math.Max(1, Math.Min(fullyVisibleRows, this.totalRows));
        }

        #endregion //LayoutItems

        #region VerifyPreviewItems

        /// <summary>
        /// Rebuilds the keys when the Items collection instance, any version, or the selected
        /// filter key differs from the snapshot. Otherwise it only lays out again when the tool
        /// size info changed.
        /// </summary>
        private void VerifyPreviewItems()
        {
            if (null == this.items)
                return;

            GalleryToolItemCollection newItems = this.gallery.Items;
            int newItemsVersion = this.gallery.Items.Version;
            int newGroupsVersion = this.gallery.Groups.Version;
            int newFiltersVersion = this.gallery.GroupFilters.Version;
            string newFilterKey = this.gallery.SelectedGroupFilterKey;

            if (this.galleryItems != newItems ||
                this.galleryItemsVersion != newItemsVersion ||
                this.galleryGroupsVersion != newGroupsVersion ||
                this.galleryFiltersVersion != newFiltersVersion ||
                this.gallerySelectedFilterKey != newFilterKey)
            {
                // The snapshot is stored before LayoutItems runs, so a nested call sees current
                // values.
                this.galleryItems = newItems;
                this.galleryItemsVersion = newItemsVersion;
                this.galleryGroupsVersion = newGroupsVersion;
                this.galleryFiltersVersion = newFiltersVersion;
                this.gallerySelectedFilterKey = newFilterKey;
                this.galleryToolSize = this.gallery.CurrentToolSizeInfo;

                this.items.Clear();

                // Visible groups are walked in order, and a key already added is skipped, so an
                // item in several groups appears once, at its first position.
                foreach (GalleryToolItemGroup group in this.gallery.GetAllVisibleGroups())
                {
                    foreach (GalleryToolItem item in group.Items)
                    {
                        if (!this.items.Exists(item.Key))
                            this.items.Add(item.Key);
                    }
                }

                // Passing false keeps the previously first visible item in view rather than the
                // row number.
                this.LayoutItems(false);
            }
            else if (!object.Equals(this.galleryToolSize, this.gallery.CurrentToolSizeInfo))
            {
                this.galleryToolSize = this.gallery.CurrentToolSizeInfo;
                this.LayoutItems(false);
            }
        }

        #endregion //VerifyPreviewItems

        #region VerifyAvailableColumns

        /// <summary>
        /// Returns true only when it ran LayoutItems itself. Nothing happens unless the current
        /// size info is a GalleryPreviewToolSizeInfo, so availableColumns keeps its last value
        /// otherwise.
        /// </summary>
        private bool VerifyAvailableColumns(bool forceVerify)
        {
            PopupGalleryTool.GalleryPreviewToolSizeInfo galleryPreviewToolSizeInfo = this.gallery.CurrentToolSizeInfo as PopupGalleryTool.GalleryPreviewToolSizeInfo;

            if (galleryPreviewToolSizeInfo != null)
            {
                if (forceVerify || galleryPreviewToolSizeInfo.PreviewColumns != this.availableColumns)
                {
                    this.availableColumns = galleryPreviewToolSizeInfo.PreviewColumns;
                    this.LayoutItems(false);
                    return true;
                }
            }

            return false;
        }

        #endregion //VerifyAvailableColumns

        /// <summary>
        /// Returns null for an empty preview; otherwise the key collection navigates using the
        /// current column count for up and down moves.
        /// </summary>
        internal GalleryToolItem NavigateFromItem(GalleryToolItem startItem, NavigationAction direction, bool wrapAround)
        {
            if (this.Items.Count == 0)
                return null;

            return this.Items.NavigateFromItem(startItem, direction, wrapAround, this.AvailableColumns);
        }

        /// <summary>
        /// The caller passes its own cached values. If any differs from the last snapshot, they are
        /// overwritten and true is returned, so each change is reported once per caller. The Items
        /// instance and tool size are not compared.
        /// </summary>
        internal bool HasPreviewInfoChanged(ref int itemsVersion, ref int groupsVersion, ref int filtersVersion, ref string filterKey)
        {
            if (itemsVersion != this.galleryItemsVersion ||
                groupsVersion != this.galleryGroupsVersion ||
                filtersVersion != this.galleryFiltersVersion ||
                filterKey != this.gallerySelectedFilterKey)
            {
                itemsVersion = this.galleryItemsVersion;
                groupsVersion = this.galleryGroupsVersion;
                filtersVersion = this.galleryFiltersVersion;
                filterKey = this.gallerySelectedFilterKey;
                return true;
            }

            return false;
        }

        #endregion //Methods

        #region Base Overrides

        #region OnDispose

        protected override void OnDispose()
        {
            // Disposes the key collection and nulls it, which makes any later VerifyPreviewItems
            // call return early.
            if (this.items != null)
            {
                this.items.Dispose();
                this.items = null;
            }

            if (this.gallery.SharedProps.RootTool is PopupGalleryTool rootCast)
            {
                // A new delegate instance still removes the handler, because delegates compare
                // equal by target and method.
                rootCast.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.gallery_SubObjectPropChanged);
            }

            base.OnDispose();
        }

        #endregion //OnDispose

        #endregion //Base Overrides

        #region Event Handlers

        #region gallery_SubObjectPropChanged

        /// <summary>
        /// Changes to items, groups, filters or the selected filter only dirty the preview element.
        /// The rebuild itself happens lazily when layout next reads PreviewInfo.
        /// </summary>
        private void gallery_SubObjectPropChanged(PropChangeInfo propChange)
        {
            if (propChange.PropId.Equals(PropertyIds.Items) ||
                propChange.PropId.Equals(PropertyIds.Groups) ||
                propChange.PropId.Equals(PropertyIds.GroupFilters) ||
                propChange.PropId.Equals(PropertyIds.SelectedGroupFilter))
            {
                if (this.gallery.PreviewUIElement != null)
                    this.gallery.PreviewUIElement.DirtyChildElements();
            }

            // A new preview item size can change the column count, so columns are re-read and the
            // items laid out before the element is dirtied.
            if (propChange.PropId.Equals(PropertyIds.ItemSizeInPreview))
            {
                VerifyAvailableColumns(true);

                if (this.gallery.PreviewUIElement != null)
                    this.gallery.PreviewUIElement.DirtyChildElements();
            }
        }

        #endregion //gallery_SubObjectPropChanged

        #endregion //Event Handlers
    }
    #endregion //GalleryPreviewInfo

    /// <summary>
    /// Used for the Preview Item Area.
    /// </summary>
    public class GalleryPreviewItemAreaUIElement : UIElement
    {
        /// <summary>
        /// The gallery this area shows; it is also set as the primary context.
        /// </summary>
        private PopupGalleryTool gallery;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent UIElement</param>
        public GalleryPreviewItemAreaUIElement(UIElement parent, PopupGalleryTool gallery)
            : base(parent)
        {
            this.gallery = gallery;
            this.PrimaryContext = this.gallery;
        }

        /// <summary>
        /// Returns true to indicate that child elements should be clipped to the bounds of this element.
        /// </summary>
        protected override bool ClipChildren
        {
            // Clipping cuts off items that extend past the area's inner bounds.
            get { return true; }
        }

        /// <summary>
        /// Implements abstract method called when element initialized the appearance.
        /// </summary>
        /// <param name="appearance">Appearance structure with data members set to 
        /// their default values</param>
        /// <param name="requestedProps">Out parameter containing the 
        /// appearance properties requested</param>
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            // The hot-track appearance applies only while the gallery draws as active, its ribbon
            // group (if any) allows hot tracking, and a manager exists that is not customizing.
            bool isActive = this.GalleryTool.DrawAsActive;

            if (isActive && this.GalleryTool.OwnerIsRibbonGroup == true && this.GalleryTool.OwningRibbonGroup.CanHotTrack == false)
                isActive = false;

            if (this.ToolbarsManager == null || this.ToolbarsManager.Customizing)
                isActive = false;

            // Hot-track values are resolved before the normal preview area appearance, so they
            // take precedence for the flags they fill.
            if (isActive)
                this.GalleryTool.ResolveHotTrackPreviewItemAreaAppearance(ref appearance, ref requestedProps, this.UIRole);

            this.GalleryTool.ResolvePreviewItemAreaAppearance(ref appearance, ref requestedProps, this.UIRole);
        }

        /// <summary>
        /// Raised when the mouse leaves the element.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // Leaving the area clears the active item for the preview area only.
            this.GalleryTool.ClearActiveItem(true, GalleryArea.Preview);
        }

        /// <summary>
        /// Gets the current UIRole of the element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // Returns the preview area role from the gallery's manager, or null without one.
                UltraToolbarsManager tbm = this.GalleryTool.ToolbarsManager;

                if (tbm != null)
                    return StyleUtils.GetRole(tbm, StyleUtils.Role.PopupGalleryPreviewArea);

                return null;
            }
        }

        /// <summary>
        /// Positions child elements of this UIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            // The old children are kept so item elements can be matched by their item and reused;
            // nulling the field avoids dirtying the element.
            UIElementsCollection oldCollection = this.ChildElements;
            // Clear the collection without calling DirtyChildElements
            this.childElementsCollection = null;

            PopupGalleryTool tool = this.gallery;
            GalleryPreviewInfo preview = tool.PreviewInfo;
            GalleryToolItemKeysCollection items = preview.Items;

            // Reading PreviewInfo properties runs its verification, so items and columns are
            // current before placement.
            int availableColumns = preview.AvailableColumns;
            int itemHeightWithPadding = Math.Max(1, tool.ItemSizeInPreviewResolved.Height + tool.ItemPadding.Height);
			
			Rectangle insideRect = this.RectInsideBorders;
            // The row count here comes from this element's inner height, not from
            // FullyVisibleRows, and is at least 1.
            int availableRows = Math.Max(1, insideRect.Height / itemHeightWithPadding);
            int actualHeight = Math.Min(insideRect.Height, availableRows * itemHeightWithPadding);

            Point itemLocation = insideRect.Location;
            // Whole rows are centered vertically. Inner height 100 with 44 per row gives 2 rows,
            // 88 pixels and a 6-pixel top offset, before the Left and Top padding.
            itemLocation.Offset(0, ((insideRect.Height - actualHeight) / 2));
            itemLocation.Offset(tool.ItemPadding.Left, tool.ItemPadding.Top);

            int col = 0;
            int row = 0;
            Size itemSize = tool.ItemSizeInPreviewResolved;
            // Placement starts at the first visible item and uses the same wrap rule as
            // GalleryPreviewInfo. It stops once the row count or the bottom edge is reached.
            for (int i = preview.FirstVisibleItemIndex, count = items.Count; i < count; i++)
            {
                GalleryToolItem item = items[i];

                if (col > 0 && col + item.ColumnSpan > availableColumns)
                {
                    row++;

                    if (row >= availableRows)
                        break;

                    col = 0;

                    // Each new row restarts at the left padding and moves down by one item height
                    // plus padding Height.
                    itemLocation.X = insideRect.X + tool.ItemPadding.Left;
                    itemLocation.Y += (itemSize.Height + tool.ItemPadding.Height);

                    if (itemLocation.Y >= insideRect.Bottom)
                        return;
                }

                col += item.ColumnSpan;

                // Finds an old element by type and item so that its state is kept across layouts.
                GalleryPreviewItemUIElement itemElement = (GalleryPreviewItemUIElement)UIElement.ExtractExistingElement(
                    oldCollection, typeof(GalleryPreviewItemUIElement), true, item);

                if (itemElement == null)
                    itemElement = new GalleryPreviewItemUIElement(this, item);

                // Width is the item width times its ColumnSpan; height is capped at the inner
                // height for areas shorter than one item.
                Size size = new Size(itemSize.Width * item.ColumnSpan, Math.Min(insideRect.Height, itemSize.Height));
                Rectangle rect = new Rectangle(itemLocation, size);

                itemElement.Rect = rect;
                this.ChildElements.Add(itemElement);

                // The next item starts after this one plus the padding Width.
                itemLocation.X = rect.Right + tool.ItemPadding.Width;
            }
        }

        /// <summary>
        /// Returns the associated gallery tool.
        /// </summary>
        internal PopupGalleryTool GalleryTool
        {
            get { return this.gallery; }
        }

        /// <summary>
        /// Returns the associated toolbars manager.
        /// </summary>
        internal UltraToolbarsManager ToolbarsManager
        {
            get { return this.GalleryTool.ToolbarsManager; }
        }
    }

    /// <summary>
    /// Used for items in the Preview Item Area.
    /// </summary>
    public class GalleryPreviewItemUIElement : GalleryItemUIElementBase
    {
        /// <summary>
        /// Cached GalleryPreviewUIElement ancestor, looked up on first use.
        /// </summary>
        private GalleryPreviewUIElement previewAreaElement;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent">Parent UIElement</param>
        /// <param name="item">The item corresponding to the element</param>
        public GalleryPreviewItemUIElement(UIElement parent, GalleryToolItem item)
            : base(parent, item)
        {
        }

        /// <summary>
        /// Returns the associated gallery tool.
        /// </summary>
        protected internal override PopupGalleryTool GalleryTool
        {
            get
            {
                // The parent at this point is actually the GalleryPreviewItemAreaUIElement. 
                // I didn't add this there since that causes children using this to ignore
                // the SuppressChildContextLookup bit.
                return ((GalleryPreviewItemAreaUIElement)this.Parent).GalleryTool;
            }
        }

        /// <summary>
        /// Returns true if the element should ignore mouse events.
        /// </summary>
        protected internal override bool IgnoreMouseEvents
        {
            // Mouse handling follows the whole preview element rather than this item.
            get { return this.PreviewAreaElement.IgnoreMouseEvents; }
        }

        /// <summary>
        /// Returns the location of the gallery item (either MenuArea or Preview).
        /// </summary>
        public override GalleryArea ItemLocation
        {
            get
            {
                return GalleryArea.Preview;
            }
        }

        /// <summary>
        /// Gets or sets the last position of the mouse within the element.
        /// </summary>
        protected internal override Point LastMousePosition
        {
            // The last mouse position is stored on the preview element, so all preview items share
            // one value. Without that ancestor, the item's own storage is used.
            get
            {
                if (this.PreviewAreaElement == null)
                    return base.LastMousePosition;

                return this.PreviewAreaElement.LastMousePosition;
            }

            set
            {
                if (this.PreviewAreaElement == null)
                {
                    base.LastMousePosition = value;
                    return;
                }

                this.PreviewAreaElement.LastMousePosition = value;
            }
        }

        internal override bool ShowText
        {
            get
            {
                // Item text is shown in the preview only when the gallery's ShowItemTextInPreview
                // says so.
                return this.GalleryTool.ShowItemTextInPreview;
            }
        }

        /// <summary>
        /// Returns the screen coordinates of the area that should be excluded from the tooltip area.
        /// </summary>
        protected override Rectangle ToolTipExclusionRect
        {
            // The first ancestor found among the ribbon area, tab page and ribbon group is
            // excluded from the tooltip, converted to screen coordinates. Otherwise the base rect
            // is used.
            get
            {
                UIElement exclusionElement = this.GetAncestor(typeof(RibbonAreaUIElement));

                if (exclusionElement == null)
                    exclusionElement = this.GetAncestor(typeof(RibbonTabPageUIElement));

                if (exclusionElement == null)
                    exclusionElement = this.GetAncestor(typeof(RibbonGroupUIElement));

                Control control = this.Control;

                if (control != null && exclusionElement != null)
                    return control.RectangleToScreen(exclusionElement.Rect);

                return base.ToolTipExclusionRect;
            }
        }

        /// <summary>
        /// Returns the location at which the tooltip should be displayed.
        /// </summary>
		protected override Point ToolTipLocation
		{
            // With a ribbon ancestor, the tooltip sits at the item's left edge, 5 pixels below
            // that ancestor's bottom. Otherwise it sits at the item's own top-left, in screen
            // coordinates.
            get
            {
                Point tooltipLocation = base.ToolTipLocation;
                Control control = this.Control;

                if (control != null)
                {
                    UIElement exclusionElement = this.GetAncestor(typeof(RibbonAreaUIElement));

                    if (exclusionElement == null)
                        exclusionElement = this.GetAncestor(typeof(RibbonTabPageUIElement));

                    if (exclusionElement == null)
                        exclusionElement = this.GetAncestor(typeof(RibbonGroupUIElement));

                    if (exclusionElement != null)
                        tooltipLocation = control.PointToScreen(new Point(this.Rect.Left, exclusionElement.Rect.Bottom + 5));
                    else
                        tooltipLocation = control.PointToScreen(this.Rect.Location);
                }

                return tooltipLocation;
            }
		}

        /// <summary>
        /// Gets the current UIRole of the element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // Each item supplies its own preview role.
                return this.Item.PreviewUIRole;
            }
        }

        internal GalleryPreviewUIElement PreviewAreaElement
        {
            get
            {
                // A found ancestor stays cached; a null result is searched again on the next
                // access.
                if (this.previewAreaElement == null)
                {
                    this.previewAreaElement = (GalleryPreviewUIElement)this.GetAncestor(typeof(GalleryPreviewUIElement));
                }

                return this.previewAreaElement;
            }
        }
    }

    /// <summary>
    /// Used for the scroll down button in the Preview Area.
    /// </summary>
    public class GalleryPreviewScrollDownButtonUIElement : GalleryPreviewButtonUIElement
    {
        /// <summary>
		/// Constructor
		/// </summary>
		public GalleryPreviewScrollDownButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

        protected internal override ArrowUIElement.ArrowOrientation ArrowOrientation
        {
            // The scroll-down button always points down.
            get { return ArrowUIElement.ArrowOrientation.Down; }
        }

        /// <summary>
        /// Moves down one row; the CurrentRow setter clamps the value and lays the items out again.
        /// Invalidate repaints, and when no scroll is possible the base click handling runs.
        /// </summary>
        protected override bool ButtonClick()
        {
            if (this.GalleryTool.PreviewInfo.CanScrollDown)
            {
                this.GalleryTool.PreviewInfo.CurrentRow++;
                this.Invalidate();
                return true;
            }

            return base.ButtonClick();
        }

        /// <summary>
        /// Returns true if the element is enabled.
        /// </summary>
        public override bool Enabled
        {
            // Enabled only while more rows lie below the fully visible ones.
            get
            {
                return this.GalleryTool.PreviewInfo.CanScrollDown;
            }
        }

        /// <summary>
        /// Gets the current UIRole of the element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // Returns the scroll-down button role from the gallery's manager, or null without
                // one.
                UltraToolbarsManager tbm = this.GalleryTool.ToolbarsManager;

                if (tbm != null)
                    return StyleUtils.GetRole(tbm, StyleUtils.Role.PopupGalleryPreviewScrollDownButton);

                return null;
            }
        }
    }

    /// <summary>
    /// Used for the scroll up button in the Preview Area.
    /// </summary>
    public class GalleryPreviewScrollUpButtonUIElement : GalleryPreviewButtonUIElement
    {
        /// <summary>
		/// Constructor
		/// </summary>
        public GalleryPreviewScrollUpButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

        protected internal override ArrowUIElement.ArrowOrientation ArrowOrientation
        {
            // The scroll-up button always points up, which also moves its small arrow down one
            // pixel in the inner element.
            get { return ArrowUIElement.ArrowOrientation.Up; }
        }

        /// <summary>
        /// Moves up one row when possible; the setter's clamp keeps the row at 0 or above.
        /// </summary>
        protected override bool ButtonClick()
        {
            if (this.GalleryTool.PreviewInfo.CanScrollUp)
            {
                this.GalleryTool.PreviewInfo.CurrentRow--;
                this.Invalidate();
                return true;
            }

            return base.ButtonClick();
        }

        /// <summary>
        /// Returns true if the element is enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Enabled only while CurrentRow is above 0.
                return this.GalleryTool.PreviewInfo.CanScrollUp;
            }
        }

        /// <summary>
        /// Returns the corners that should be rounded.
        /// </summary>
        protected override Corners RoundedCorners
        {
            // The top-right corner is rounded unless the button style is ButtonSoftFloating.
            get
            {
                UIElementButtonStyle style = this.ButtonStyle;

                if (style == UIElementButtonStyle.ButtonSoftFloating)
                    return Corners.None;

                return Corners.TopRight;
            }
        }

        /// <summary>
        /// Gets the current UIRole of the element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // Returns the scroll-up button role from the gallery's manager, or null without
                // one.
                UltraToolbarsManager tbm = this.GalleryTool.ToolbarsManager;

                if (tbm != null)
                    return StyleUtils.GetRole(tbm, StyleUtils.Role.PopupGalleryPreviewScrollUpButton);

                return null;
            }
        }
    }
}
