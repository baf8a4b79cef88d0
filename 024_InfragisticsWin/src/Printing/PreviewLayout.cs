using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Printing
{
	#region PreviewRow

	/// <summary>
	/// A row of preview pages: its first and last page, its size in pixels and its vertical
	/// position in the layout.
	/// </summary>
	internal class PreviewRow
	{
		internal readonly int FirstPage;
		internal readonly int LastPage;
		internal readonly int PixelWidth;
		internal readonly int PixelHeight;
		internal readonly int FixedRowOriginY;

		internal PreviewRow(int firstPage, int lastPage, int pixelWidth, int pixelHeight, int fixedRowOriginY)
		{
			this.FirstPage = firstPage;
			this.LastPage = lastPage;
			this.PixelWidth = pixelWidth;
			this.PixelHeight = pixelHeight;
			this.FixedRowOriginY = fixedRowOriginY;
		}
	}

	#endregion // PreviewRow

	#region FixedPreviewRow

	/// <summary>
	/// The preview rows shown together at one zoom, and the range of vertical scroll positions
	/// that shows them.
	/// </summary>
	internal class FixedPreviewRow
	{
		internal readonly int FirstPreviewRow;
		internal readonly int LastPreviewRow;
		internal readonly double Zoom;
		internal readonly int PixelWidth;
		internal readonly int PixelHeight;
		internal int VerticalScrollOrigin;
		internal int VerticalScrollExtent;

		internal FixedPreviewRow(int firstPreviewRow, int lastPreviewRow, double zoom, int pixelWidth, int pixelHeight)
		{
			this.FirstPreviewRow = firstPreviewRow;
			this.LastPreviewRow = lastPreviewRow;
			this.Zoom = zoom;
			this.PixelWidth = pixelWidth;
			this.PixelHeight = pixelHeight;
		}

		/// <summary>
		/// The last vertical scroll position of the fixed row.
		/// </summary>
		internal int VerticalScrollBottom
		{
			get { return this.VerticalScrollOrigin + Math.Max(0, this.VerticalScrollExtent - 1); }
		}
	}

	#endregion // FixedPreviewRow

	#region PageRect

	/// <summary>
	/// A page and its rectangle in the layout.
	/// </summary>
	internal class PageRect
	{
		internal readonly int PageNumber;
		internal readonly Rectangle Rect;

		internal PageRect(int pageNumber, Rectangle rect)
		{
			this.PageNumber = pageNumber;
			this.Rect = rect;
		}
	}

	#endregion // PageRect

	#region ScrollRange

	/// <summary>
	/// The smallest and largest horizontal and vertical scroll positions allowed.
	/// </summary>
	internal struct ScrollRange
	{
		internal static readonly ScrollRange Empty = new ScrollRange();

		internal readonly int MinimumHorizontalValue;
		internal readonly int MinimumVerticalValue;
		internal readonly int MaximumHorizontalValue;
		internal readonly int MaximumVerticalValue;
		private readonly bool isSet;

		internal ScrollRange(int minimumHorizontalValue, int minimumVerticalValue, int maximumHorizontalValue, int maximumVerticalValue)
		{
			this.MinimumHorizontalValue = minimumHorizontalValue;
			this.MinimumVerticalValue = minimumVerticalValue;
			this.MaximumHorizontalValue = maximumHorizontalValue;
			this.MaximumVerticalValue = maximumVerticalValue;
			this.isSet = true;
		}

		internal bool IsEmpty
		{
			get { return !this.isSet; }
		}
	}

	#endregion // ScrollRange

	#region PageOffsetInfo

	/// <summary>
	/// A position within a page, kept across a change of zoom: the part of the offset that scales
	/// with the zoom, the part that does not, and the zoom it was taken at.
	/// </summary>
	internal class PageOffsetInfo
	{
		/// <summary>
		/// The top left of the first page: the view scrolled to the start.
		/// </summary>
		internal static readonly PageOffsetInfo UpperLeftOrigin = new PageOffsetInfo(0, Point.Empty, Point.Empty, 1.0);

		internal readonly int PageNumber;
		internal readonly Point ScaleableOffset;
		internal readonly Point NonScalableOffset;
		internal readonly double OriginalZoom;

		internal PageOffsetInfo(int pageNumber, Point scaleableOffset, Point nonScalableOffset, double originalZoom)
		{
			this.PageNumber = pageNumber;
			this.ScaleableOffset = scaleableOffset;
			this.NonScalableOffset = nonScalableOffset;
			this.OriginalZoom = originalZoom;
		}
	}

	#endregion // PageOffsetInfo

	#region SnapshotInfo

	/// <summary>
	/// The pages under a snapshot selection, the scroll range they allow and their fixed row.
	/// </summary>
	internal class SnapshotInfo
	{
		internal readonly PageRect[] PageRects;
		internal readonly ScrollRange ScrollRange;
		internal readonly int FixedRow;

		internal SnapshotInfo(PageRect[] pageRects, ScrollRange scrollRange, int fixedRow)
		{
			this.PageRects = pageRects;
			this.ScrollRange = scrollRange;
			this.FixedRow = fixedRow;
		}
	}

	#endregion // SnapshotInfo

	#region PageHistoryItem

	/// <summary>
	/// A view of the preview that the history can go back to.
	/// </summary>
	internal class PageHistoryItem
	{
		internal readonly int HorizontalScrollPos;
		internal readonly int VerticalScrollPos;
		internal readonly double Zoom;
		internal readonly ZoomMode ZoomMode;
		internal readonly int FixedRow;
		internal readonly int Rows;
		internal readonly int Columns;

		internal PageHistoryItem(int horizontalScrollPos, int verticalScrollPos, double zoom, ZoomMode zoomMode, int fixedRow, int rows, int columns)
		{
			this.HorizontalScrollPos = horizontalScrollPos;
			this.VerticalScrollPos = verticalScrollPos;
			this.Zoom = zoom;
			this.ZoomMode = zoomMode;
			this.FixedRow = fixedRow;
			this.Rows = rows;
			this.Columns = columns;
		}
	}

	#endregion // PageHistoryItem

	#region HistoryList

	/// <summary>
	/// A back and forward history of at most MaxDepth items. Adding an item drops the items
	/// after the current one.
	/// </summary>
	internal class HistoryList
	{
		private List<object> items = new List<object>();
		private int current = -1;
		private int maxDepth;

		internal HistoryList(int maxDepth)
		{
			this.maxDepth = maxDepth;
		}

		internal int MaxDepth
		{
			get { return this.maxDepth; }
			set
			{
				this.maxDepth = Math.Max(1, value);
				while (this.items.Count > this.maxDepth)
				{
					this.items.RemoveAt(0);
					this.current--;
				}

				if (this.current < 0 && this.items.Count > 0)
					this.current = 0;
			}
		}

		internal object Current
		{
			get { return this.current >= 0 ? this.items[this.current] : null; }
		}

		internal bool CanMoveBack
		{
			get { return this.current > 0; }
		}

		internal bool CanMoveForward
		{
			get { return this.current >= 0 && this.current < this.items.Count - 1; }
		}

		internal void AddItem(object item)
		{
			if (this.current < this.items.Count - 1)
				this.items.RemoveRange(this.current + 1, this.items.Count - this.current - 1);

			this.items.Add(item);
			if (this.items.Count > this.maxDepth)
				this.items.RemoveAt(0);

			this.current = this.items.Count - 1;
		}

		internal void MoveBack()
		{
			if (this.CanMoveBack)
				this.current--;
		}

		internal void MoveForward()
		{
			if (this.CanMoveForward)
				this.current++;
		}

		internal void Clear()
		{
			this.items.Clear();
			this.current = -1;
		}
	}

	#endregion // HistoryList
}
