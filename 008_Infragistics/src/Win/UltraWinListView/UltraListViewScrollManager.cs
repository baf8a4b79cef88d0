using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewScrollManager private class
	/// <summary>
	/// Keeps the pixel scroll position of a list view's items and the two scroll bars that drive
	/// it, recalculating bar ranges and steps lazily while IsDirty is set.
	/// </summary>
	internal class UltraListViewScrollManager
	{
		#region Enums
		internal enum ScrollSource
		{
			None,
			ScrollBar,
			MouseWheel,
			MousePan
		}
		#endregion

		// PRIVATE MEMBERS

		private UltraListView			listView;
		private ScrollBarInfo			vScrollBar;
		private ScrollBarInfo			hScrollBar;
		private System.Drawing.Point	scrollPosition = System.Drawing.Point.Empty;
		private bool					isDirty = true;

		// INTERNAL MEMBERS

		internal UltraListViewScrollManager(UltraListView listView)
		{
			this.listView = listView;
		}

		// INTERNAL PROPERTIES
		internal ScrollBarInfo VScrollBarInfo
		{
			get
			{
				if (this.vScrollBar == null)
				{
					// Each scroll bar is created on first access and wired once to OnScroll and
					// OnScrollValueChanged, so both handlers see the same instance that the field
					// holds.
					this.vScrollBar = new ScrollBarInfo(
						this.listView,
						System.Windows.Forms.Orientation.Vertical,
						this.listView.Appearances);
					this.vScrollBar.Scroll	+= new System.Windows.Forms.ScrollEventHandler(this.OnScroll);
					this.vScrollBar.ValueChanged	+= new System.EventHandler(this.OnScrollValueChanged);
				}

				// Any read of the scroll bar recalculates metrics first while dirty, so callers
				// never see stale Minimum, Maximum or change values.
				if (this.isDirty)
					this.RecalculateMetrics();

				return this.vScrollBar;
			}
		}

		internal ScrollBarInfo HScrollBarInfo
		{
			get
			{
				if (this.hScrollBar == null)
				{
					this.hScrollBar = new ScrollBarInfo(
						this.listView,
						System.Windows.Forms.Orientation.Horizontal,
						this.listView.Appearances);
					this.hScrollBar.Scroll	+= new System.Windows.Forms.ScrollEventHandler(this.OnScroll);
					this.hScrollBar.ValueChanged	+= new System.EventHandler(this.OnScrollValueChanged);
				}

				if (this.isDirty)
					this.RecalculateMetrics();

				return this.hScrollBar;
			}
		}

		internal System.Drawing.Point ScrollPosition
		{
			get
			{
				this.VerifyScrollPosition();
				return this.scrollPosition;
			}
		}

		/// <summary>
		/// Clamps each axis to its bar's MaximumDragValue and forces it to zero when that axis
		/// needs no scroll bar, so a shrunk item area cannot leave the view scrolled past its
		/// content.
		/// </summary>
		internal void VerifyScrollPosition()
		{
			int scrollPosX = this.scrollPosition.X;
			int scrollPosY = this.scrollPosition.Y;
			Size viewableAreaSize = this.listView.Metrics.ItemViewableAreaSize;

			scrollPosX = Math.Min(scrollPosX, this.HScrollBarInfo.MaximumDragValue);
			scrollPosY = Math.Min(scrollPosY, this.VScrollBarInfo.MaximumDragValue);

			// Clear scroll position when the scrollbar is not needed.
			//
			bool needsScrollbarH = this.listView.Metrics.NeedsScrollbarHorizontal;
			bool needsScrollbarV = this.listView.Metrics.NeedsScrollbarVertical;

			if (!needsScrollbarH)
				scrollPosX = 0;
			if(!needsScrollbarV)
				scrollPosY = 0;


			this.scrollPosition = new System.Drawing.Point(scrollPosX, scrollPosY);
		}

		/// <summary>
		/// Icon view scrolls both ways; other views lose the axis their items flow along, with
		/// LeftToRight blocking horizontal and TopToBottom blocking vertical.
		/// </summary>
		internal bool CanScroll(System.Windows.Forms.Orientation orientation)
		{
			if (this.listView.View == UltraListViewStyle.Icons)
				return true;

			ItemSettingsResolved settings = this.listView.ItemSettingsResolved;

			switch (orientation)
			{
				case System.Windows.Forms.Orientation.Horizontal:
				{
					if (settings.Alignment == ItemAlignment.LeftToRight)
						return false;
					
					return true;
				}

				case System.Windows.Forms.Orientation.Vertical:
				{
					if (settings.Alignment == ItemAlignment.TopToBottom)
						return false;
					
					return true;
				}

				default:
					return false;
			}
		}

		private void OnScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			if (sender == this.hScrollBar)
			{
				this.OnHorizontalScroll(e);
			}
			else if (sender == this.vScrollBar)
			{
				this.OnVerticalScroll(e);
			}

		}

		private void OnHorizontalScroll(System.Windows.Forms.ScrollEventArgs args)
		{
			int val = System.Math.Min(args.NewValue, this.HScrollBarInfo.MaximumDragValue);

			// When multicolumn is specified and the ItemAlignment is
			// top to bottom then we need to only support scrolling to
			// column boundaries, since the columns are arranged horizontally
			// So, do an integer divide by the column width, multiply the result
			// by the coulun width and adjust the new value in the ScrollEventArgs
			//
			if ( args.Type == ScrollEventType.ThumbPosition && 
				 this.listView.ItemSettingsResolved.IsMultiColumnList &&
				 val > 0 )
			{
				// Snaps thumb drops to column boundaries; with a column width of 100, a dropped
				// value of 250 becomes 200. The column width is a divisor here, so it must not be
				// zero for a multi-column list.
				int cw = this.listView.ItemSettingsResolved.ColumnWidthList;
				val = val / cw;
				val *= cw;
				args.NewValue = val;
			}

			this.scrollPosition.X =  val;

			// Scrolling on one axis discards any offset left on the axis that can no longer
			// scroll, so the stored position keeps to the current alignment.
			bool resetVertialScroll = this.scrollPosition.Y > 0 && this.CanScroll( Orientation.Vertical ) == false;

			if ( resetVertialScroll )
			{
				this.scrollPosition.Y = 0;
			}

			this.listView.UIElement.DirtyChildElements(true);
		}

		private void OnVerticalScroll(System.Windows.Forms.ScrollEventArgs args)
		{
			int val = System.Math.Min(args.NewValue, this.VScrollBarInfo.MaximumDragValue);
			this.scrollPosition.Y =  val;

			bool resetHorizontalScroll = this.scrollPosition.X > 0 &&  this.CanScroll( Orientation.Horizontal ) == false;
			
			if ( resetHorizontalScroll )
			{
				this.scrollPosition.X = 0;
			}

			this.listView.UIElement.DirtyChildElements(true);
		}

		private void OnScrollValueChanged(object sender, System.EventArgs args)
		{
			// Bar values are clamped before being copied into the scroll position, so the position
			// never exceeds MaximumDragValue.
			this.VerifyScrollValue();

			if (sender == this.HScrollBarInfo)
			{
				this.scrollPosition.X = this.HScrollBarInfo.Value;
			}
			else if (sender == this.VScrollBarInfo)
			{
				this.scrollPosition.Y = this.VScrollBarInfo.Value;
			}

			// Unlike the Scroll handlers, this dirties child elements without the true argument.
			this.listView.UIElement.DirtyChildElements();
		}

		private void VerifyScrollValue()
		{
			ScrollBarInfo sbInfo = this.HScrollBarInfo;
			if (sbInfo.Value > sbInfo.MaximumDragValue)
				sbInfo.Value = sbInfo.MaximumDragValue;

			sbInfo = this.VScrollBarInfo;
			if (sbInfo.Value > sbInfo.MaximumDragValue)
				sbInfo.Value = sbInfo.MaximumDragValue;
		}

		internal void Scroll(Orientation orientation, System.Windows.Forms.ScrollEventType scrollEventType)
		{
			this.Scroll(orientation, scrollEventType, ScrollSource.ScrollBar);
		}

		/// <summary>
		/// Turns a scroll event type into a pixel delta; ThumbTrack, ThumbPosition and other types
		/// give a delta of zero, so the value stays as it is.
		/// </summary>
		internal void Scroll(Orientation orientation, System.Windows.Forms.ScrollEventType scrollEventType, ScrollSource scrollSource)
		{
			int scrollDelta = 0;

			ScrollBarInfo scrollBar = orientation == System.Windows.Forms.Orientation.Horizontal ? this.HScrollBarInfo : this.VScrollBarInfo;
			int smallChange = scrollBar.SmallChange;

			// Special case the behavior when scrolling via the mouse wheel. When scrolling vertically with
			// the mouse wheel, the default behavior is to scroll System.Windows.Forms.SystemInformation.MouseWheelScrollLines
			// down. Therefore factor this value into the equation for setting the small change, unless the ScrollbarSmallChanges
			// properties are set by the user.
			if (scrollSource == ScrollSource.MouseWheel && orientation == Orientation.Vertical && this.listView.ShouldSerializeScrollbarSmallChangeVertical() == false)
			{
				// With the default 3 wheel lines and a 16 pixel small change, one wheel step moves
				// 48 pixels; an explicitly set vertical small change is used as it stands.
				smallChange *= System.Windows.Forms.SystemInformation.MouseWheelScrollLines;
			}

			switch (scrollEventType)
			{
				case System.Windows.Forms.ScrollEventType.SmallIncrement:
					scrollDelta = smallChange;
					break;

				case System.Windows.Forms.ScrollEventType.SmallDecrement:
					scrollDelta = smallChange * -1;
					break;

				case System.Windows.Forms.ScrollEventType.LargeIncrement:
					scrollDelta = scrollBar.LargeChange;
					break;

				case System.Windows.Forms.ScrollEventType.LargeDecrement:
					scrollDelta = scrollBar.LargeChange * -1;
					break;
			}

			this.Scroll(orientation, scrollDelta, scrollSource);
		}

		/// <summary>
		/// The new value is clamped to the range from Minimum to MaximumDragValue, and Value is
		/// assigned only when it changes, so no change event fires for a no-op.
		/// </summary>
		internal void Scroll(Orientation orientation, int pixels, ScrollSource scrollSource)
		{
			// Don't scroll if the active item is in edit mode
			UltraListViewItem activeItem = this.listView.ActiveItem;
			// Scrolling is ignored while the active item is being edited.
			if (null != activeItem && activeItem.IsInEditMode)
				return;

			ScrollBarInfo scrollBar = orientation == System.Windows.Forms.Orientation.Horizontal ? this.HScrollBarInfo : this.VScrollBarInfo;
			int smallChange = scrollBar.SmallChange;
			int oldValue = scrollBar.Value;
			int newValue = oldValue + pixels;
			newValue = Math.Min(newValue, scrollBar.MaximumDragValue);
			newValue = Math.Max(newValue, scrollBar.Minimum);

			if (newValue != oldValue)
				scrollBar.Value = newValue;
		}

		#region MouseWheelDeltaToPixels [static]

		/// <summary>
		/// Converts a wheel delta to signed pixels, with a positive result meaning scroll down.
		/// With a delta of -120, a scroll delta of 120, 3 lines and 20 pixels per item, the result
		/// is 3 × 20 = 60. Any nonzero delta moves at least one line.
		/// </summary>
		internal static int MouseWheelDeltaToPixels( int delta, int linesPerDelta, int pixelsPerItem )
		{
			if ( delta == 0 )
				return 0;

			// Since mouse wheeling down means scrolling down, we want to invert the delta
			// value to make our calculations easier in the code below.
			delta *= -1;

			int deltaSign = delta > 0 ? 1 : -1;
			int deltaMagnitude = Math.Abs( delta );

			// How many lines would the mouse be scrolling using the current delta value?
			double approximateLines = (double) deltaMagnitude / (double) SystemInformation.MouseWheelScrollDelta;

			// Based on the number of approximate lines and the mouse wheel scroll lines value determined
			// from the system settings, how many lines are we actually scrollering? Always scroll at least
			// one line.
			double lines = approximateLines * linesPerDelta;
			int maxLines = (int) Math.Max( lines, 1 );

			int pixels = maxLines * pixelsPerItem * deltaSign;
			return pixels;
		} 

		#endregion //MouseWheelDeltaToPixels [static]

		/// <summary>
		/// Returns/sets whether the scrollbar info and the scroll position is 
		/// dirty and should be validated next time you access them.
		/// </summary>
		internal bool IsDirty
		{
			get { return this.isDirty; }
			set
			{
				this.isDirty = value;
			}
		}

		/// <summary>
		/// The small-change settings are read before the dirty check, although only the dirty
		/// branch uses them.
		/// </summary>
		private void RecalculateMetrics()
		{
			// The ScrollbarSmallChangeHorizontal/Vertical values are retrieved outside of the IsDirty block
			// so that if the user modifies those values, but no other scrollbar related properties,
			// we will properly re-assign the SmallChange.
			//
			int scrollSmallChangeH	= this.listView.ScrollbarSmallChangeHorizontal;
			int scrollSmallChangeV	= this.listView.ScrollbarSmallChangeVertical;

			if (this.isDirty)
			{
				// The flag is cleared before the bars are touched, since the property getters
				// below call back into this method while it is still set.
				this.isDirty = false;

				ItemSettingsResolved itemSettings	= this.listView.ItemSettingsResolved;
				Size itemContainerSize				= this.listView.Metrics.ItemContainerSize;
				Size viewableAreaSize				= this.listView.Metrics.ItemViewableAreaSize;

				if (this.listView.IsViewIconic)
				{
					Size itemSize = Size.Empty;

					itemSize = itemSettings.GetItemSizeIconic(false);

					this.HScrollBarInfo.SmallChange	= scrollSmallChangeH > 0 ? scrollSmallChangeH : 16;
					// This is the count of whole items that fit in the viewable area, kept at
					// least 1 so that the maximum below never grows past the container size.
					int exactItemsH			= itemSize.Width > 0 ? viewableAreaSize.Width / itemSize.Width : 1; 
					exactItemsH				= Math.Max(exactItemsH, 1);
					this.HScrollBarInfo.LargeChange	= itemSize.Width;

					this.VScrollBarInfo.SmallChange	= scrollSmallChangeV > 0 ? scrollSmallChangeV : 16;
					int exactItemsV			= itemSize.Height > 0 ? viewableAreaSize.Height / itemSize.Height : 1; 
					exactItemsV				= Math.Max(exactItemsV, 1);
					this.VScrollBarInfo.LargeChange	= itemSize.Height;

					this.HScrollBarInfo.Minimum	= 0;
					this.VScrollBarInfo.Minimum	= 0;

					// The maximum is the container extent less all but one visible page of items,
					// so the last page can be reached. With a container of 1000, items of 100 and
					// 5 fitting, it is 1000 - 400 = 600.
					int tempMaxH = itemContainerSize.Width - (itemSize.Width * (exactItemsH - 1));
					int maxH = Math.Max(tempMaxH, 1);
					this.HScrollBarInfo.Maximum	= Math.Max(maxH, 1);

					int tempMaxV = itemContainerSize.Height - (itemSize.Height * (exactItemsV - 1));
					int maxV = Math.Max(tempMaxV, 1);
					this.VScrollBarInfo.Maximum	= Math.Max(maxV, 1);
				}
				else
				{
					bool isMultiColumn = this.listView.ItemSettingsResolved.IsMultiColumnList;

					// Cache the Column width if Multicolumn
					//
					int columnWidthList = isMultiColumn ? itemSettings.ColumnWidthList : 0;

					int itemHeight =  this.listView.ItemMetrics.ItemHeightList ;

					// Ensure that the item heights are valid without scaling by 100 %
					itemHeight =  Math.Max(  itemHeight , 1 );

					// Set the SmallChange of the horizontal scrollbar to the
					// column width (if multicolumn).
					//
					if ( scrollSmallChangeH > 0 )
						this.HScrollBarInfo.SmallChange	= scrollSmallChangeH;
					else
						this.HScrollBarInfo.SmallChange	= isMultiColumn ? columnWidthList : 4;

					this.HScrollBarInfo.LargeChange	= viewableAreaSize.Width;

					// There was a problem where if the Large Change was 
					// set to the Small Change, then, the thumb could not get 
					// to the far right/bottom because of the way the scrollbar 
					// was calculating the thumb position.
					// 
					// So, this is a workaround to solve the problem by not letting 
					// the Large Change equal the Small change if the viewable
					// width is less than the column width...There will still be
					// problems if the thumb is dragged past the viewable window
					// and does not land exactly on an even column width, but that
					// is not as common as what was happening without this workaround.
					if ( isMultiColumn )
					{
						if ( viewableAreaSize.Width < columnWidthList )
							hScrollBar.SmallChange = hScrollBar.LargeChange = columnWidthList;
					}

					// Set the LargeChange of the Vertical ScrollBar to 
					// a multiple of the small change
					//
					int scrollSmallChangeVert	= scrollSmallChangeV > 0 ? scrollSmallChangeV : itemHeight;

					// Rounds the page size down to whole small changes; a 250 pixel height with 20
					// pixel rows gives 240.
					int largeChangeV			= viewableAreaSize.Height / scrollSmallChangeVert * scrollSmallChangeVert;

					// because of "integer division" logic, the above may be zero
					// if so, use the small change
					if (largeChangeV == 0)
						largeChangeV = scrollSmallChangeVert;

					this.VScrollBarInfo.LargeChange	=  largeChangeV;
					
					this.VScrollBarInfo.SmallChange		= scrollSmallChangeVert;

					this.HScrollBarInfo.Minimum	= 0;
					this.VScrollBarInfo.Minimum	= 0;

					int maxH = itemContainerSize.Width;

					// If we are multicolumn then we need to adjust the
					// scroll maximum if the viewable area width does not
					// evenly divide by the column width
					//
					if (columnWidthList > 0)
					{
						// Once the width is less than the column width, don't add anything to the scroll
						// max because you can simply view all columns at that point.
						int scrollMaxAdjust = viewableAreaSize.Width < columnWidthList ? 0 : viewableAreaSize.Width % columnWidthList;
						maxH += scrollMaxAdjust;
					}
						
					int maxH2 = Math.Max(maxH,1);
					this.HScrollBarInfo.Maximum	= maxH2;

					int maxV = itemContainerSize.Height;

					// Make sure we never scroll a partial item.
					maxV -= viewableAreaSize.Height % (itemHeight);
						
					int minV = Math.Max(maxV,1);
					this.VScrollBarInfo.Maximum	= minV;
				}
			}
		}
	}
	#endregion

}
