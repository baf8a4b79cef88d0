/*
 * Runs the grid shown inside an UltraGridColumnChooser, where each row's "Value" cell holds a
 * ColumnBandHolder wrapping a column or band of another grid, and a "Visible" cell holds a bool.
 * ColumnChooserGridCreationFilter swaps each row's Value cell element for a GridHeaderElement
 * drawn like that source header, and places a VisibleColumnGridHeaderElement behind the Visible
 * cell's checkbox. For each parent, BeforeCreateChildElements stores an existing header element in
 * a field, and AfterCreateChildElements hands it back through CreateNewGridHeaderElement for
 * reuse. When the chooser allows multi-select, ColumnChooserGrid lets several rows be selected,
 * toggles their Visible cells together, and drags their column headers as one group.
 * ColumnChooserGridDrawFilter draws a red border while the chooser is flagged active and takes
 * over the drawing of embedded checkboxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Security;

namespace Infragistics.Win.UltraWinGrid
{
	[ToolboxItem(false)]
	public class ColumnChooserGrid : UltraGrid, ISelectionManager
	{
		public ColumnChooserGrid()
		{
		}

		/// <summary>
		/// Null when this grid is not hosted directly in an UltraGridColumnChooser; every
		/// multi-select check then behaves as if multi-select were off.
		/// </summary>
		private UltraGridColumnChooser ParentControl
		{
			get
			{
				return Utilities.GetParent(this) as UltraGridColumnChooser;
			}
		}

		internal bool MultiSelect
		{
			get
			{
				UltraGridColumnChooser p = this.ParentControl;
				if (p == null)
					return false;

				return p.MultiSelectEnabled;
			}
		}

		/// <summary>
		/// Follows the first row's band to its layout and then to that layout's grid. Returns null
		/// when there are no rows or when that grid is not an UltraGrid. OnDragStart uses it only
		/// as a guard.
		/// </summary>
		private UltraGrid SourceGrid
		{
			get
			{
				if (this.Rows.Count == 0)
					return null;

				UltraGridBand band = this.Rows.Count > 0 ? this.Rows[0].Band : null;
				UltraGridLayout layout = band != null ? band.Layout : null;
				return layout != null ? layout.Grid as UltraGrid : null;
			}
		}

		/// <summary>
		/// Acts only in multi-select mode, and only when the press lands on a GridHeaderElement. It
		/// first prepares this grid's own DragEffect, then captures the mouse for the header
		/// element. It then starts a column drag for the headers of every selected row and marks
		/// the header element as dragging. It returns false on every path, including after a drag
		/// has started.
		/// </summary>
		bool ISelectionManager.OnDragStart(ISelectableItem item, Point location)
		{
			UltraGridColumnChooser p = this.ParentControl;
			if (p == null || !p.MultiSelectEnabled)
				return false;

			UltraGrid sourceGrid = this.SourceGrid;
			if (sourceGrid == null)
				return false;

			UltraGridRow row = item as UltraGridRow;
			if (row == null)
				return false;

			ColumnChooserGridCreationFilter.GridHeaderElement headerElem = null;

			// Walks up from the element under the point, so a press on the header's text or image
			// child still finds the header itself.
			for (UIElement element = this.ControlUIElement.ElementFromPoint(location); element != null; element = element.Parent)
			{
				headerElem = element as ColumnChooserGridCreationFilter.GridHeaderElement;
				if (headerElem != null)
					break;
			}

			if (headerElem == null)
				return false;

			if (!this.InitializeColumnDrag(row))
				return false;

			ColumnHeader header = headerElem.Header as ColumnHeader;
			this.ControlUIElement.CaptureMouseForElement(headerElem);

			// The dragged headers come from the whole selection, not only the pressed row; rows
			// that wrap a band add nothing.
			ColumnHeader[] dragHeaders = this.GetDragColumns(this.Selected.Rows);

			this.StartDrag(dragHeaders);
			headerElem.StartDragging();
			return false;
		}

		/// <summary>
		/// The band and the target grid are read from the first header only, so the strategy is
		/// built for that band. Returns false for a null or empty array, or when that grid has no
		/// DragEffect. Otherwise it shows the effect and tells the grid through
		/// ColumnChooser_OnDragStart.
		/// </summary>
		internal bool StartDrag(ColumnHeader[] headers)
		{
			UltraGridColumn column = headers != null && headers.Length > 0 ? headers[0].Column : null;
			UltraGridBand band = column != null ? column.Band : null;
			UltraGridLayout layout = band != null ? band.Layout : null;
			UltraGrid grid = layout != null ? layout.Grid as UltraGrid : null;

			if (grid == null)
				return false;

			DragStrategyColumn dragStrategy = new DragStrategyColumn(band, grid);

			dragStrategy.DragItems.Clear();
			dragStrategy.DragItems.AddRange(headers);

			// Setup the column drag-drop effects
			DragEffect dragEffect = grid.DragEffect;
			if (dragEffect != null)
			{
				dragEffect.Setup(dragStrategy);
				dragEffect.Display();

				grid.ColumnChooser_OnDragStart();

				return true;
			}

			return false;
		}

		/// <summary>
		/// Fails when nothing is selected, when this grid has no DragEffect, or when the pressed
		/// row wraps a band instead of a column.
		/// </summary>
		private bool InitializeColumnDrag(UltraGridRow columnChooserRow)
		{
			SelectedRowsCollection src = this.HasSelectedBeenAllocated && this.Selected.HasRows ? this.Selected.Rows : null;
			if (src == null || src.Count == 0)
				return false;

			if (columnChooserRow == null)
				return false;

			if (this.DragEffect == null)
				return false;

			// The Value cell's holder wraps either an UltraGridColumn or an UltraGridBand. For a
			// band, column is null, which stops the drag here.
			UltraGridColumnChooser.ColumnBandHolder wrapper = columnChooserRow.Cells["Value"].Value as UltraGridColumnChooser.ColumnBandHolder;
			UltraGridColumn column = wrapper != null ? wrapper.Value as UltraGridColumn : null;
			UltraGridBand band = column != null ? column.Band : null;
			if (band == null)
				return false;

			UltraGridLayout layout = band != null ? band.Layout : null;
			UltraGrid grid = layout != null ? layout.Grid as UltraGrid : null;
			if (grid == null)
				return false;

            // Get columns
            ColumnHeader[] dragColumns = GetDragColumns(src);

			DragStrategyColumn dragStrategy = new DragStrategyColumn(band, grid);
			dragStrategy.DragItems.AddRange(dragColumns);

			// Sets up the chooser grid's own DragEffect; StartDrag later sets up the source grid's
			// effect separately.
			this.DragEffect.Setup(dragStrategy);

			return true;
		}

		/// <summary>
		/// An entry whose row wraps a band, or nothing, is left out of the array.
		/// </summary>
		private ColumnHeader[] GetDragColumns(SelectedRowsCollection selectedRows)
		{
			// The capacity is the selection count. For example, with three selected rows of which
			// one wraps a band, the result holds two headers.
			List<ColumnHeader> dragColumns = new List<ColumnHeader>(selectedRows.Count);

			for (int i = 0, count = selectedRows.Count; i < count; ++i)
			{
				UltraGridRow row = selectedRows[i];
				UltraGridColumnChooser.ColumnBandHolder wrapper = row.Cells["Value"].Value as UltraGridColumnChooser.ColumnBandHolder;
				UltraGridColumn column = wrapper != null ? wrapper.Value as UltraGridColumn : null;

				if (column != null)
					dragColumns.Add(column.Header);
			}

			return dragColumns.ToArray();
		}


		/// <summary>
		/// Lets the base handle the key first, and does nothing more if the base handled it or if
		/// multi-select is off.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.Handled)
				return;

			UltraGridColumnChooser p = this.ParentControl;
			if (p == null || !p.MultiSelectEnabled)
				return;

			UltraGridRow activeRow = this.ActiveRow;

			// Plain Space is taken only on an active row that is also selected, so the whole
			// selection is toggled together. Any other Space press is left to the base.
			if (e.KeyCode == Keys.Space && !e.Control && !e.Shift && !e.Alt && activeRow != null && activeRow.Selected)
			{
				this.ToggleCheckState();
				e.Handled = true;
			}

			if (e.KeyCode == Keys.A && e.Control && activeRow != null)
			{
				// select all rows
				List<UltraGridRow> rows = new List<UltraGridRow>();

				// Collects the data rows of the active row's band. Clearing first, then calling
				// AddRange, replaces the selection rather than adding to it.
				IEnumerable rowEnum = activeRow.Band.GetRowEnumerator(GridRowType.DataRow);
				foreach (object item in rowEnum)
				{
					UltraGridRow row = item as UltraGridRow;
					rows.Add(row);
				}

				this.Selected.Rows.InternalClear();
				this.Selected.Rows.AddRange(rows.ToArray());
				e.Handled = true;
			}
		}

		/// <summary>
		/// In multi-select mode, looks for a checkbox under the click by walking up from the hit
		/// element. A click on a selected row's checkbox toggles every selected row; a click on an
		/// unselected row toggles only that row's Visible cell.
		/// </summary>
		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			UltraGridColumnChooser p = this.ParentControl;
			if (p == null || !p.MultiSelectEnabled)
				return;

			// check to see if the user clicked on the checkbox of a selected row
			UIElement elem = this.DisplayLayout.UIElement;
			CheckBoxUIElement checkArea = null;
			for (UIElement child = elem.ElementFromPoint(e.Location); child != null; child = child.Parent)
			{
				checkArea = child as CheckBoxUIElement;
				if (checkArea != null)
					break;
			}

			if (checkArea != null)
			{
				RowUIElementBase rowUIElement = checkArea.GetAncestor(typeof(RowUIElementBase)) as RowUIElementBase;
				UltraGridRow row = rowUIElement != null ? rowUIElement.Row : null;
				if (row != null)
				{
					if (row.Selected)
						this.ToggleCheckState();
					else
						UltraGridColumnChooser.ToggleVisibleCellCheckState(row.Cells["Visible"]);
				}
			}
		}

		/// <summary>
		/// The first selected row's Visible value, negated, becomes the target for all selected
		/// rows. For example, if the first row is false, the target is true: rows already true are
		/// left alone and false ones are toggled. Every Visible value must be a bool for the casts
		/// to succeed.
		/// </summary>
		internal void ToggleCheckState()
		{
			if (!this.Selected.HasRows)
				return;

			// set the checked state of the cell that the user checked as the guide for the entire group.
			UltraGridCell modifiedVisibleCell = this.Selected.Rows[0].Cells["Visible"];
			bool newChecked = !(bool)modifiedVisibleCell.Value;

			try
			{
				// BeginUpdate pairs with EndUpdate(true) in the finally block, so painting resumes
				// even if a toggle throws.
				this.BeginUpdate();
				foreach (UltraGridRow row in this.Selected.Rows)
				{
					modifiedVisibleCell = row.Cells["Visible"];

					bool oldChecked = (bool)modifiedVisibleCell.Value;

					// only toggle the check state of cells whose state disagrees with our guide
					if (oldChecked != newChecked)
						UltraGridColumnChooser.ToggleVisibleCellCheckState(modifiedVisibleCell);
				}
			}
			finally
			{
				this.EndUpdate(true);
			}
		}

		/// <summary>
		/// Any cell element holding a checkbox maps to a selectable item that refuses selection, so
		/// clicking the checkbox does not change which rows are selected. Every other element
		/// yields null.
		/// </summary>
		internal override ISelectableItem OverrideSelectableItem(UIElement element)
		{
			CellUIElement cellElement = element as CellUIElement;

			// does this cell element contain a checkbox element?
			if (cellElement != null && cellElement.GetDescendant(typeof(CheckBoxUIElement)) != null)
				return this.NonSelectableItem;

			return null;
		}

		/// <summary>
		/// Created on first use and then shared by every checkbox cell.
		/// </summary>
		private ISelectableItem NonSelectableItem
		{
			get
			{
				if (this.nonSelectableItem == null)
					this.nonSelectableItem = new NonSelectableItem();

				return this.nonSelectableItem;
			}
		}


	   

		private NonSelectableItem nonSelectableItem;


	}


	/// <summary>
	/// Each pass over a parent runs BeforeCreateChildElements and then AfterCreateChildElements.
	/// The two fields carry elements from the first call to the second.
	/// </summary>
	internal class ColumnChooserGridCreationFilter : IUIElementCreationFilter
	{
		private UltraGridColumnChooser ultraGridColumnChooser;
		private GridHeaderElement extractedGridHeaderElem;
		private VisibleColumnGridHeaderElement visibleColumnGridHeaderElement;

		internal ColumnChooserGridCreationFilter(UltraGridColumnChooser ultraGridColumnChooser)
		{
			this.ultraGridColumnChooser = ultraGridColumnChooser;
		}

		/// <summary>
		/// On the grid's top element it makes the chooser verify it is initialized. On a row cell
		/// area it pulls out an existing GridHeaderElement so it can be reused. On a Visible cell
		/// it reuses, or builds, the element that stands behind the checkbox. It always returns
		/// false, so the grid still creates its default children.
		/// </summary>
		public virtual bool BeforeCreateChildElements(UIElement parent)
		{
			if (parent is UltraGridUIElement
				&& this.ultraGridColumnChooser != null)
			{

				// The element being created is a UltraGridUIElement and
				// we have a valid UltraGridColumnChooser so call VerifyInitialized
				// on the ultraGridColumnChooser
				// 
				this.ultraGridColumnChooser.VerifyInitialized();
			}

			RowCellAreaUIElement rowCellAreaElement = parent as RowCellAreaUIElement;
			if (rowCellAreaElement != null)
			{
				// when iterating over the rows in the UltraGridColumnChooser.dataSource row collection,
				// we will create new GridHeaderElements for each row.
				this.extractedGridHeaderElem = GridUtils.ExtractExistingElement(rowCellAreaElement.ChildElements, typeof(GridHeaderElement), true) as GridHeaderElement;
			}
			else
			{
				// We need to draw our own checkbox to fake having an element in the visible cell.
				CellUIElement cellElem = parent as CellUIElement;
				if (cellElem != null && cellElem.Column != null && cellElem.Column.Key == "Visible")
				{
					this.visibleColumnGridHeaderElement = GridUtils.ExtractExistingElement(cellElem.ChildElements, typeof(VisibleColumnGridHeaderElement), true) as VisibleColumnGridHeaderElement;

					if (this.visibleColumnGridHeaderElement == null)
					{
						rowCellAreaElement = cellElem.GetAncestor(typeof(RowCellAreaUIElement)) as RowCellAreaUIElement;
						UltraGridRow row = rowCellAreaElement != null ? rowCellAreaElement.Row : null;
						UltraGridColumnChooser.ColumnBandHolder cbh = row != null && row.Cells.Exists("Value") ? row.Cells["Value"].Value as UltraGridColumnChooser.ColumnBandHolder : null;
						UltraGridColumn column = cbh != null ? cbh.Value as UltraGridColumn : null;

						// When the Value cell wraps a band, or nothing, this falls back to the
						// chooser grid's own Value column. That way band rows still get an element
						// behind their checkbox.
						if (column == null)
							column = row != null && row.Cells.Exists("Value") ? rowCellAreaElement.Row.Cells["Value"].Column : null;

						if (column != null)
							this.visibleColumnGridHeaderElement = new VisibleColumnGridHeaderElement(cellElem, column.Header);
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Reuses the extracted element only if it is not disposed, has the same parent and shows
		/// the same header. The field is then cleared, so one element is reused at most once; any
		/// other case gets a new element.
		/// </summary>
		private GridHeaderElement CreateNewGridHeaderElement(UIElement parent, HeaderBase header)
		{
			GridHeaderElement headerElem = null;

			if (this.extractedGridHeaderElem != null &&
				!this.extractedGridHeaderElem.Disposed &&
				parent == this.extractedGridHeaderElem.Parent &&
				this.extractedGridHeaderElem.Header == header)
			{
				headerElem = this.extractedGridHeaderElem;
				this.extractedGridHeaderElem = null;
			}

			if (headerElem == null)
				headerElem = new GridHeaderElement(parent, header);

			return headerElem;
		}

		public virtual void AfterCreateChildElements(UIElement parent)
		{
			RowCellAreaUIElement rowCellAreaElement = parent as RowCellAreaUIElement;
			CellUIElement visibleCellElem = rowCellAreaElement == null ? parent as CellUIElement : null;

			if (rowCellAreaElement != null)
			{	
				// Scans backward for the Value cell and replaces only the first one found. The
				// header element takes over that cell's rectangle.
				for (int j = rowCellAreaElement.ChildElements.Count - 1; 0 <= j; j--)
				{	
					CellUIElement cellElem = rowCellAreaElement.ChildElements[j] as CellUIElement;

					if (cellElem != null && cellElem.Column != null && "Value" == cellElem.Column.Key)
					{
						Rectangle rect = cellElem.Rect;
						rowCellAreaElement.ChildElements.RemoveAt(j);

						UIElement hue = null;
						UltraGridRow row = rowCellAreaElement.Row;
						UltraGridCell valueCell = row.Cells["Value"];
						UltraGridCell visibleCell = row.Cells.Exists("Visible") ? row.Cells["Visible"] : null;
						object dataItem = UltraGridColumnChooser.ColumnBandHolder.GetWrappedValue(valueCell);

						UltraGridColumn column = dataItem as UltraGridColumn;
						if (column != null)
						{
							hue = this.CreateNewGridHeaderElement(rowCellAreaElement, column.Header);
							// A column header element is enabled unless the Value cell's resolved
							// activation is Disabled.
							hue.Enabled = Activation.Disabled != valueCell.ActivationResolvedInternal;
						}
						else
						{
							UltraGridBand band = dataItem as UltraGridBand;
							if (band != null)
							{
								hue = this.CreateNewGridHeaderElement(rowCellAreaElement, band.Header);
								// Band header elements are always disabled; OnDoubleClick handles
								// them through the Visible cell instead.
								hue.Enabled = false;

								// Since the band checkbox can be hidden, and since the band value cell is spanning
								// the Visible column, it will not have an embeddable element.
								if (visibleCell.InternalHidden)
								{
									// With the band checkbox hidden, every other child is removed
									// and the band header covers the whole row cell area.
									rowCellAreaElement.ChildElements.Clear();
									rect = rowCellAreaElement.Rect;
								}
							}
						}

						if (hue == null)
							return;

						hue.Rect = rect;
						rowCellAreaElement.ChildElements.Add(hue);
						return;
					}
				}

				// if we didn't find it, return;
				return;	
			}
			else if (visibleCellElem != null && this.visibleColumnGridHeaderElement != null)
			{
				this.visibleColumnGridHeaderElement.Rect = visibleCellElem.Rect;
				// Inserted at index 0 and sized to the whole Visible cell, so it sits at the front
				// of the cell's children, beneath the checkbox.
				visibleCellElem.ChildElements.Insert(0, this.visibleColumnGridHeaderElement);
			}
		}

		/// <summary>
		/// A header element placed in a chooser row. It looks like the source grid's header but is
		/// not resizable, not editable and not exposed to UI Automation.
		/// </summary>
		internal class GridHeaderElement : HeaderUIElement
		{
			protected HeaderBase sourceGridHeader;

			internal GridHeaderElement(UIElement parent, HeaderBase sourceGridHeader)
				: base(parent, sourceGridHeader)
			{
				this.sourceGridHeader = sourceGridHeader;
			}

			/// <summary>
			/// On the active row, when the header is not pressed and the header style is not
			/// ColumnChooser, the Value cell's resolved back and fore colors are merged in. Text is
			/// then left-aligned, and band headers are made bold. Those flag bits are cleared
			/// before the base runs, so the base keeps these values.
			/// </summary>
			protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
			{
				HeaderBase header = this.Header;
				if (header == null)
					return;

				UltraGridRow row = (UltraGridRow)this.GetContext(typeof(UltraGridRow), true);
				UltraGridCell valueCell = row != null ? row.Cells["Value"] : null;

				
				if (header.Column != null && row != null && row.IsActiveRow && !this.IsMouseDownOverElem && HeaderStyle.ColumnChooser != this.HeaderStyle)
				{
					// merge the appearance with the hot tracking appearance
					AppearanceData hotTrackAppData = new AppearanceData();
					AppearancePropFlags hotTrackFlags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;
					row.ResolveCellAppearance(
						valueCell.Column,
						ref hotTrackAppData,
						ref hotTrackFlags,
						false,
						true,
						ForceActive.None,
						false,
						false,
						false,
						false);


					AppearanceData.Merge(ref appData, ref hotTrackAppData, ref flags);
				}

				appData.TextHAlign = Infragistics.Win.HAlign.Left;
				flags &= ~AppearancePropFlags.TextHAlign;

				if (header is BandHeader)
				{
					appData.FontData.Bold = DefaultableBoolean.True;
					flags &= ~AppearancePropFlags.FontBold;
				}

				base.InitAppearance(ref appData, ref flags);
			}

			/// <summary>
			/// Returns early when there is no header or no foreground. Otherwise it keeps only the
			/// text and image children and sets the caption to ColumnChooserCaptionResolved. It
			/// then narrows the text so it does not overlap the image. For example, with an image
			/// spanning 2–18, text at X 20 and the area ending at 100, the text becomes X 18, width
			/// 82. Text that lies left of the image ends where the image begins. Without an image,
			/// or when the two overlap, the text fills the area.
			/// </summary>
			protected override void PositionChildElements()
			{
				HeaderBase header = this.Header;
				if (header == null)
					return;

				if (!this.HasForeground)
					return;

				base.PositionChildElements();

				TextUIElementBase textUIElem = null;
				ImageUIElementBase imageUIElem = null;
				for (int i = ChildElements.Count - 1; 0 <= i; i--)
				{
					UIElement child = ChildElements[i];

					TextUIElementBase textChild = child as TextUIElementBase;
					if (textChild != null)
					{
						textUIElem = textChild;
						continue;

					}

					if (child is ImageUIElementBase)
					{
						imageUIElem = (ImageUIElementBase)child;
						continue;

					}

					ChildElements.RemoveAt(i);
				}

				Rectangle area = this.RectInsideBorders;

				if (textUIElem != null)
				{
					textUIElem.TextOrientation = null;

					ColumnHeader colHeader = this.Header as ColumnHeader;
					if (colHeader != null)
					{
						UltraGridColumn col = colHeader.Column;
						if (col != null)
							textUIElem.Text = col.ColumnChooserCaptionResolved;
					}

					if (imageUIElem != null && !imageUIElem.Rect.IntersectsWith(textUIElem.Rect))
					{
						Rectangle imageRect = imageUIElem.Rect;
						Rectangle textUIElemRect = textUIElem.Rect;

						if (textUIElemRect.X > imageRect.X)
						{
							textUIElemRect.X = imageRect.Right;
							textUIElemRect.Width = area.Right - textUIElemRect.X;
						}
						else
						{
							textUIElemRect.Width = imageRect.X - textUIElemRect.X;
						}

						textUIElem.Rect = textUIElemRect;
					}
					else
					{
						textUIElem.Rect = area;
					}
				}
			}

			/// <summary>
			/// Having mouse capture counts as being pressed, which turns off the hot-track merge in
			/// InitAppearance.
			/// </summary>
			private bool IsMouseDownOverElem
			{
				get
				{
					return this.HasCapture;
				}
			}

			/// <summary>
			/// Activates the row and clears the selected columns of the header's grid. In
			/// multi-select mode it returns false without calling the base. Otherwise a disabled
			/// element returns true without calling the base, and an enabled one defers to the
			/// base.
			/// </summary>
			protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
			{
				UltraGridRow row = (UltraGridRow)this.GetContext(typeof(UltraGridRow), true);

				if (row != null)
					row.Activate();

				UltraGrid grid = this.Header != null ? this.Header.Band.Layout.Grid as UltraGrid : null;
				if (grid != null)
					grid.ClearSelectedColumns();

				ColumnChooserGrid chooserGrid = this.Control as ColumnChooserGrid;
				bool multiSelect = chooserGrid != null && chooserGrid.MultiSelect;

				return !multiSelect && (!this.Enabled || base.OnMouseDown(e, adjustableArea, ref captureMouseForElement));
			}

			/// <summary>
			/// The inherited sort-click flag is cleared before the base handles the release.
			/// Dirtying the grid element afterwards repaints the active row, because the pressed
			/// state used by InitAppearance has changed.
			/// </summary>
			protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
			{
				this.sortClickPending = false;

				bool ret = base.OnMouseUp(e);

				UltraGridRow row = (UltraGridRow)this.GetContext(typeof(UltraGridRow), true);
				if (row != null && row.IsActiveRow && !row.Layout.Disposed)
					row.Layout.DirtyGridElement();

				return ret;
			}

			/// <summary>
			/// A double-click on a column header flips the column's Hidden state if the element is
			/// enabled. Band header elements are always disabled, so for them the row's Visible
			/// cell must be enabled and must show an embeddable checkbox.
			/// </summary>
			protected internal override void OnDoubleClick(bool adjustableArea)
			{
				if (this.sourceGridHeader is ColumnHeader)
				{
					UltraGridColumn column = this.sourceGridHeader.Column;
					if (column != null && this.Enabled)
						column.Layout.Grid.ColumnChooser_SetHidden(column, !column.Hidden);
				}
				else if (this.sourceGridHeader is BandHeader)
				{
					bool enabled = false;
					RowCellAreaUIElement rowCellArea = (RowCellAreaUIElement)this.GetAncestor(typeof(RowCellAreaUIElement));
					if (rowCellArea != null && rowCellArea.Row != null && rowCellArea.Row.Cells.Exists("Visible"))
					{
						CellUIElementBase cellUIElem = (CellUIElementBase)rowCellArea.GetDescendant(typeof(CellUIElementBase), rowCellArea.Row.Cells["Visible"]);
						enabled = (cellUIElem != null && cellUIElem.Enabled && cellUIElem.FindEmbeddableUIElement() != null);
					}

					UltraGridBand band = this.sourceGridHeader.Band;
					if (enabled && band != null)
						band.Layout.Grid.ColumnChooser_SetHidden(band, !band.Hidden);
				}
			}

			public override bool Adjustable
			{
				get
				{
					return false;
				}
			}

			internal override bool IsColumnChooserHeader
			{
				get
				{
					return true;
				}
			}

			internal override bool IsMultiSelectColumnChooserHeader
			{
				get
				{
					ColumnChooserGrid chooserGrid = this.Control as ColumnChooserGrid;
					return chooserGrid != null && chooserGrid.MultiSelect;
				}
			}

			/// <summary>
			/// Gets the state of the header.
			/// </summary>
            protected override UIElementButtonState HeaderState
			{
				// A disabled element reports MouseOver instead of its usual state.
				get
				{
					if (!this.Enabled)
						return UIElementButtonState.MouseOver;

					return base.HeaderState;
				}
			}

			protected virtual bool HasForeground
			{
				get
				{
					return true;
				}
			}

			public override Border3DSide BorderSides
			{
				get
				{
					// Drops only the left edge from whatever sides the base would draw.
					Border3DSide border3DSide = base.BorderSides;

					// remove the left border
					border3DSide &= ~Border3DSide.Left;

					return border3DSide;
				}
			}

			internal UIElementButtonState InternalHeaderState 
			{ 
				get { return this.HeaderState; } 
			}

			public override bool IsUiaElement
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// In multi-select mode the row itself is the selectable item, so pressing a header
			/// selects chooser rows rather than source columns.
			/// </summary>
			public override Infragistics.Shared.ISelectableItem SelectableItem
			{
				get
				{
					ColumnChooserGrid chooserGrid = this.Control as ColumnChooserGrid;
					if (chooserGrid != null && chooserGrid.MultiSelect)
					{
						UltraGridRow row = this.GetContext(typeof(UltraGridRow)) as UltraGridRow;
						if (row != null)
							return row;
					}
					return base.SelectableItem;
				}
			}


			#region ColumnChooserGrid Drag Drop Support

			internal void DoDragMove( Point clientPos )
			{
				// Builds a left-button move at the given client point and feeds it through the
				// normal mouse-move handling.
				MouseEventArgs mouseArgs = new MouseEventArgs( MouseButtons.Left, 0, clientPos.X, clientPos.Y, 0 );
				this.OnMouseMove( mouseArgs );
			}

			internal void StartDragging()
			{
				this.startDragging = true;
			}


			/// <summary>
			/// Clearing the source grid's column selection is skipped only when the element is in a
			/// ColumnChooserGrid that is single-select.
			/// </summary>
			internal override bool EndDragHelper(bool canceled)
			{
				bool ret = base.EndDragHelper(canceled);

				ColumnChooserGrid chooserGrid = this.Control as ColumnChooserGrid;

				if (chooserGrid != null && !chooserGrid.MultiSelect)
					return ret;

				// clear the column selection from the grid that is the source of the columns to present in the column chooser
				UltraGrid grid = this.sourceGridHeader.Band.Layout.Grid as UltraGrid;
				SelectedColsCollection selectedCols = grid != null ? grid.Selected.Columns : null;

				if (selectedCols != null)
					selectedCols.Clear();

				return ret;
			}


			#endregion ColumnChooserGrid Drag Drop Support

			protected override bool CanEnterEditMode
			{
				get
				{
					// the header elements can raise BeforeEnterEditMode but shouldn't have the grid put into
					// edit mode if the event handler sets the Cancel flag.
					return false;
				}
			}

			protected override bool ShouldUseEditor
			{
				get
				{
					return false;
				}
			}
		}

		// represents the CheckBoxUIElement in the visible column on the band and value rows
		internal class VisibleColumnGridHeaderElement : GridHeaderElement
		{
			internal VisibleColumnGridHeaderElement(CellUIElement parent, HeaderBase sourceGridHeader)
				: base(parent, sourceGridHeader)
			{
			}

			/// <summary>
			/// False makes PositionChildElements return before creating children, so this element
			/// adds no text or image of its own.
			/// </summary>
			protected override bool HasForeground
			{
				get
				{
					return false;
				}
			}

			/// <summary>
			/// Borrows the appearance of the Value header element in the same row, so the area
			/// behind the checkbox matches it. Without such an element, appData is left unchanged.
			/// </summary>
			protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
			{
				GridHeaderElement valueElem = this.ValueColumnElement;

				if (valueElem != null)
					valueElem.InternalInitAppearance(ref appData, ref flags);
			}

			/// <summary>
			/// Returns the last GridHeaderElement among the row cell area's direct children. This
			/// element sits inside the Visible cell, so the search never finds it.
			/// </summary>
			private GridHeaderElement ValueColumnElement
			{
				get
				{
					GridHeaderElement valueGridHeaderElem = null;
					RowCellAreaUIElement parent = this.GetAncestor(typeof(RowCellAreaUIElement)) as RowCellAreaUIElement;
					if (parent != null)
					{
						for (int i = parent.ChildElements.Count - 1; 0 <= i; i--)
						{
							valueGridHeaderElem = parent.ChildElements[i] as GridHeaderElement;
							if (valueGridHeaderElem != null)
								return valueGridHeaderElem;
						}
					}
					return null;
				}
			}

			/// <summary>
			/// Gets the state of the header.
			/// </summary>
            protected override UIElementButtonState HeaderState
			{
				// Always Normal, so pressing or hovering never changes how it is drawn.
				get
				{
					return UIElementButtonState.Normal;
				}
			}

			public override object GetContext(Type type, bool checkParentElementContexts)
			{
				// Hides the column context from callers: UltraGridColumn lookups return null, and
				// all other types go to the base.
				if (type == typeof(UltraGridColumn))
					return null;

				return base.GetContext(type, checkParentElementContexts);
			}
		}
	}

	internal class ColumnChooserGridDrawFilter : IUIElementDrawFilter
	{
		private UltraGridColumnChooser ultraGridColumnChooser;

		internal ColumnChooserGridDrawFilter(UltraGridColumnChooser ultraGridColumnChooser)
		{
			GridUtils.ValidateNull( ultraGridColumnChooser );
			this.ultraGridColumnChooser = ultraGridColumnChooser;
		}

		/// <summary>
		/// Filters only the grid's top element, before its borders are drawn, and embedded
		/// checkboxes, before they are drawn.
		/// </summary>
		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Element is UltraGridUIElement)
				return DrawPhase.BeforeDrawBorders;
			else if (drawParams.Element is EmbeddableCheckUIElement)
				return DrawPhase.BeforeDrawElement;

			return DrawPhase.None;
		}

		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			UIElement element = drawParams.Element;

			if (DrawPhase.BeforeDrawBorders == drawPhase &&
				element is UltraGridUIElement &&
				this.ultraGridColumnChooser.drawAsActive)
			{
				// While the chooser's drawAsActive flag is set, two rounded red borders are drawn,
				// the second one pixel inside the first, giving a two-pixel border.
				drawParams.AppearanceData.BorderColor = Color.Red;
				Rectangle rect = element.Rect;
				drawParams.AdjustForDrawing(ref rect);
				drawParams.DrawBorders(UIElementBorderStyle.Rounded4, Border3DSide.All, rect);
				rect.Inflate(-1, -1);
				drawParams.DrawBorders(UIElementBorderStyle.Rounded4, Border3DSide.All, rect);
			}

			// Returning true for embedded checkboxes takes over their default drawing.
			if (drawPhase == DrawPhase.BeforeDrawElement && drawParams.Element is EmbeddableCheckUIElement)
				return true;

			return false;
		}
	}
}
