// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// layout, scroll bars and painting of the TreeViewAdv.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	public partial class TreeViewAdv
	{
		private const int PlusMinusWidth = 16;
		private VScrollBar vScroll;
		private HScrollBar hScroll;
		private int contentWidth;

		/// <summary>
		/// Here the row height is computed from the font (the font height, but at least 16, plus 2)
		/// and cannot be set from outside. In the TreeViewAdv library, RowHeight is a public
		/// property that can be set and defaults to 16.
		/// </summary>
		internal int RowHeight
		{
			get { return Math.Max(Font.Height, 16) + 2; }
		}

		internal int ColumnHeaderHeight
		{
			get { return UseColumns ? Font.Height + 6 : 0; }
		}

		/// <summary>The index of the row shown at the top.</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int FirstVisibleRow
		{
			// An empty tree's bar can end at -1.
			get { return vScroll != null ? Math.Max(0, vScroll.Value) : 0; }
			set
			{
				if (vScroll == null)
					return;
				int max = Math.Max(0, Rows.Count - Math.Max(1, VisibleRowCount));
				int v = Math.Max(0, Math.Min(value, max));
				if (v != vScroll.Value)
				{
					// Before the first layout the bar may not reach that far yet.
					if (v > vScroll.Maximum)
						vScroll.Maximum = v;
					vScroll.Value = v;
					Invalidate();
				}
			}
		}

		private int HorizontalOffset
		{
			get { return hScroll != null && hScroll.Visible ? hScroll.Value : 0; }
		}

		private int BorderWidth
		{
			get { return BorderStyle == BorderStyle.None ? 0 : BorderStyle == BorderStyle.FixedSingle ? 1 : 2; }
		}

		/// <summary>The area the rows are drawn in: inside the border, below the header, beside the scroll bars.</summary>
		private Rectangle RowArea
		{
			get
			{
				int b = BorderWidth;
				int w = ClientSize.Width - 2 * b - (vScroll != null && vScroll.Visible ? vScroll.Width : 0);
				int h = ClientSize.Height - 2 * b - ColumnHeaderHeight - (hScroll != null && hScroll.Visible ? hScroll.Height : 0);
				return new Rectangle(b, b + ColumnHeaderHeight, Math.Max(0, w), Math.Max(0, h));
			}
		}

		internal int VisibleRowCount
		{
			get { return RowArea.Height / RowHeight; }
		}

		private void InitializeScrollBars()
		{
			vScroll = new VScrollBar { Visible = false, SmallChange = 1, TabStop = false };
			hScroll = new HScrollBar { Visible = false, SmallChange = 10, TabStop = false };
			vScroll.ValueChanged += (s, e) => { EndEditing(false); Invalidate(); };
			hScroll.ValueChanged += (s, e) => { EndEditing(false); Invalidate(); };
			Controls.Add(vScroll);
			Controls.Add(hScroll);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			UpdateScrollBars();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			OnLayoutChanged();
		}

		private void UpdateScrollBars()
		{
			if (vScroll == null || !IsHandleCreated)
				return;
			int rowCount = Rows.Count;
			using (Graphics g = CreateGraphics())
				contentWidth = UseColumns ? Columns.Sum(c => c.Width) : (rowCount == 0 ? 0 : rows.Max(n => RowWidth(n, g)));
			int b = BorderWidth;
			int width = ClientSize.Width - 2 * b, height = ClientSize.Height - 2 * b - ColumnHeaderHeight;
			// Each bar takes room from the other, so decide twice.
			bool needV = false, needH = false;
			for (int i = 0; i < 2; i++)
			{
				needV = rowCount * RowHeight > height - (needH ? hScroll.Height : 0);
				needH = contentWidth > width - (needV ? vScroll.Width : 0);
			}
			int visibleRows = Math.Max(1, (height - (needH ? hScroll.Height : 0)) / RowHeight);
			vScroll.Visible = needV;
			if (needV)
			{
				vScroll.SetBounds(ClientSize.Width - b - vScroll.Width, b, vScroll.Width, ClientSize.Height - 2 * b - (needH ? hScroll.Height : 0));
				vScroll.LargeChange = visibleRows;
				vScroll.Maximum = Math.Max(0, rowCount - 1);
				if (vScroll.Value > Math.Max(0, rowCount - visibleRows))
					vScroll.Value = Math.Max(0, rowCount - visibleRows);
			}
			else if (vScroll.Value != 0)
				vScroll.Value = 0;
			hScroll.Visible = needH;
			int visibleWidth = Math.Max(1, width - (needV ? vScroll.Width : 0));
			if (needH)
			{
				hScroll.SetBounds(b, ClientSize.Height - b - hScroll.Height, visibleWidth, hScroll.Height);
				hScroll.LargeChange = visibleWidth;
				hScroll.Maximum = contentWidth;
				if (hScroll.Value > contentWidth - visibleWidth)
					hScroll.Value = Math.Max(0, contentWidth - visibleWidth);
			}
			else if (hScroll.Value != 0)
				hScroll.Value = 0;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			OnLayoutChanged();
		}

		#region Layout of a row

		/// <summary>Left edge of the row's first node control, from the left of the content.</summary>
		private int NodeX(TreeNodeAdv node)
		{
			return node.Level * Indent + (ShowPlusMinus || ShowLines ? PlusMinusWidth : 0);
		}

		private Rectangle PlusMinusBounds(TreeNodeAdv node, int y)
		{
			int x = RowArea.X - HorizontalOffset + NodeX(node) - PlusMinusWidth;
			return new Rectangle(x, y, PlusMinusWidth, RowHeight);
		}

		private int RowWidth(TreeNodeAdv node, Graphics g)
		{
			var context = new DrawContext { Graphics = g, Font = Font };
			int x = NodeX(node);
			foreach (NodeControl nc in NodeControls)
				x += nc.LeftMargin + nc.MeasureSize(node, context).Width;
			return x + 2;
		}

		/// <summary>The bounds of each node control of a row whose top is at <paramref name="y"/>, in client coordinates.</summary>
		internal IEnumerable<KeyValuePair<NodeControl, Rectangle>> GetControlBounds(TreeNodeAdv node, int y, Graphics g)
		{
			var context = new DrawContext { Graphics = g, Font = Font };
			int left = RowArea.X - HorizontalOffset;
			int h = RowHeight;
			if (!UseColumns || Columns.Count == 0)
			{
				int x = left + NodeX(node);
				foreach (NodeControl nc in NodeControls)
				{
					x += nc.LeftMargin;
					int w = nc.MeasureSize(node, context).Width;
					yield return new KeyValuePair<NodeControl, Rectangle>(nc, new Rectangle(x, y, w, h));
					x += w;
				}
				yield break;
			}
			int colLeft = left;
			for (int i = 0; i < Columns.Count; i++)
			{
				TreeColumn column = Columns[i];
				int colRight = colLeft + column.Width;
				int x = colLeft + (i == 0 ? NodeX(node) : 0);
				List<NodeControl> controls = NodeControls.Where(nc => nc.ParentColumn == column || (i == 0 && nc.ParentColumn == null)).ToList();
				for (int j = 0; j < controls.Count; j++)
				{
					NodeControl nc = controls[j];
					x += nc.LeftMargin;
					// The last control of a column reaches to the column's right edge.
					int w = j == controls.Count - 1 ? colRight - x : Math.Min(nc.MeasureSize(node, context).Width, colRight - x);
					yield return new KeyValuePair<NodeControl, Rectangle>(nc, new Rectangle(x, y, Math.Max(0, w), h));
					x += w;
				}
				colLeft = colRight;
			}
		}

		internal int RowTop(int rowIndex)
		{
			return RowArea.Y + (rowIndex - FirstVisibleRow) * RowHeight;
		}

		/// <summary>The rectangle a row's node control takes, in client coordinates; empty if it is not shown.</summary>
		internal Rectangle GetControlBounds(TreeNodeAdv node, NodeControl control)
		{
			int row = Rows.IndexOf(node);
			if (row < 0)
				return Rectangle.Empty;
			using (Graphics g = CreateGraphics())
				return GetControlBounds(node, RowTop(row), g).FirstOrDefault(p => p.Key == control).Value;
		}

		/// <summary>The row and node control under a point of the client area.</summary>
		public NodeControlInfo GetNodeControlInfoAt(Point point)
		{
			TreeNodeAdv node = GetNodeAt(point);
			if (node == null)
				return new NodeControlInfo();
			using (Graphics g = CreateGraphics())
				foreach (KeyValuePair<NodeControl, Rectangle> p in GetControlBounds(node, RowTop(Rows.IndexOf(node)), g))
					if (p.Value.Contains(point))
						return new NodeControlInfo { Node = node, Control = p.Key };
			return new NodeControlInfo { Node = node };
		}

		internal TreeNodeAdv GetNodeAt(Point point)
		{
			Rectangle area = RowArea;
			if (!area.Contains(point))
				return null;
			int row = FirstVisibleRow + (point.Y - area.Y) / RowHeight;
			return row >= 0 && row < Rows.Count ? rows[row] : null;
		}

		#endregion

		#region Painting

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			Rectangle area = RowArea;
			List<TreeNodeAdv> all = Rows;
			int last = Math.Min(all.Count, FirstVisibleRow + VisibleRowCount + 1);
			g.SetClip(area);
			for (int i = FirstVisibleRow; i < last; i++)
				DrawRow(g, all[i], RowTop(i));
			g.ResetClip();
			if (UseColumns)
				DrawColumnHeaders(g);
			if (BorderStyle == BorderStyle.FixedSingle)
				ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
			else if (BorderStyle == BorderStyle.Fixed3D)
				ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
			if (vScroll.Visible && hScroll.Visible)
				g.FillRectangle(SystemBrushes.Control, vScroll.Left, hScroll.Top, vScroll.Width, hScroll.Height);
			base.OnPaint(e);
		}

		private void DrawRow(Graphics g, TreeNodeAdv node, int y)
		{
			Rectangle area = RowArea;
			bool selected = node.IsSelected;
			List<KeyValuePair<NodeControl, Rectangle>> bounds = GetControlBounds(node, y, g).ToList();
			if (selected)
			{
				Brush brush = Focused || AlwaysShowSelection ? SystemBrushes.Highlight : SystemBrushes.ControlLight;
				if (FullRowSelect || UseColumns)
					g.FillRectangle(brush, area.X, y, area.Width, RowHeight);
				else if (bounds.Count > 0)
					g.FillRectangle(brush, Rectangle.FromLTRB(bounds.Min(p => p.Value.Left), y, bounds.Max(p => p.Value.Right), y + RowHeight));
			}
			var context = new DrawContext { Graphics = g, Font = Font, IsSelected = selected && (Focused || AlwaysShowSelection) };
			var colored = node.Tag as IProvideBackgroundColor;
			foreach (KeyValuePair<NodeControl, Rectangle> p in bounds)
			{
				context.Bounds = p.Value;
				Color? back = colored?.ProvideBackgroundColor(node, p.Key, context);
				if (back.HasValue)
					using (var brush = new SolidBrush(back.Value))
						g.FillRectangle(brush, p.Value);
			}
			DrawLinesAndPlusMinus(g, node, y);
			foreach (KeyValuePair<NodeControl, Rectangle> p in bounds)
			{
				context.Bounds = p.Value;
				Region clip = g.Clip;
				g.SetClip(Rectangle.Intersect(p.Value, area));
				p.Key.Draw(node, context);
				g.Clip = clip;
			}
			if (dragging && HighlightDropPosition && DropPosition.Node == node)
				using (var pen = new Pen(DragDropMarkColor, 2))
				{
					if (DropPosition.Position == NodePosition.Inside)
						g.DrawRectangle(pen, area.X + 1, y + 1, area.Width - 2, RowHeight - 2);
					else
					{
						int markY = DropPosition.Position == NodePosition.Before ? y + 1 : y + RowHeight - 1;
						g.DrawLine(pen, area.X, markY, area.Right, markY);
					}
				}
			if ((GridLineStyle & GridLineStyle.Horizontal) != 0)
				g.DrawLine(SystemPens.InactiveBorder, area.X, y + RowHeight - 1, area.Right, y + RowHeight - 1);
			if ((GridLineStyle & GridLineStyle.Vertical) != 0 && UseColumns)
				foreach (int x in ColumnEdges())
					g.DrawLine(SystemPens.InactiveBorder, x - 1, y, x - 1, y + RowHeight);
		}

		private void DrawLinesAndPlusMinus(Graphics g, TreeNodeAdv node, int y)
		{
			Rectangle box = PlusMinusBounds(node, y);
			int midX = box.X + box.Width / 2, midY = y + RowHeight / 2;
			if (ShowLines)
				using (var pen = new Pen(LineColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
				{
					g.DrawLine(pen, midX, midY, box.Right, midY);
					g.DrawLine(pen, midX, node.Index == 0 && node.Parent == root ? midY : y, midX, node.NextNode != null ? y + RowHeight : midY);
					// A line runs past this row for every ancestor that has a later sibling.
					for (TreeNodeAdv p = node.Parent; p != null && p.Parent != null; p = p.Parent)
						if (p.NextNode != null)
						{
							int x = PlusMinusBounds(p, y).X + PlusMinusWidth / 2;
							g.DrawLine(pen, x, y, x, y + RowHeight);
						}
				}
			if (ShowPlusMinus && !node.IsLeaf && (node.IsLoaded ? node.LoadedChildren.Count > 0 : true))
			{
				var r = new Rectangle(midX - 4, midY - 4, 8, 8);
				g.FillRectangle(SystemBrushes.Window, r);
				g.DrawRectangle(SystemPens.ControlDark, r);
				g.DrawLine(SystemPens.ControlText, r.X + 2, midY, r.Right - 2, midY);
				if (!node.IsExpanded)
					g.DrawLine(SystemPens.ControlText, midX, r.Y + 2, midX, r.Bottom - 2);
			}
		}

		/// <summary>The right edges of the columns, in client coordinates.</summary>
		private IEnumerable<int> ColumnEdges()
		{
			int x = RowArea.X - HorizontalOffset;
			foreach (TreeColumn column in Columns)
				yield return x += column.Width;
		}

		private void DrawColumnHeaders(Graphics g)
		{
			Rectangle area = RowArea;
			var header = new Rectangle(area.X, area.Y - ColumnHeaderHeight, area.Width, ColumnHeaderHeight);
			g.FillRectangle(SystemBrushes.Control, header);
			g.SetClip(header);
			int x = area.X - HorizontalOffset;
			foreach (TreeColumn column in Columns)
			{
				var r = new Rectangle(x, header.Y, column.Width, header.Height);
				ControlPaint.DrawBorder3D(g, r, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
				TextRenderer.DrawText(g, column.Header, Font, new Rectangle(r.X + 3, r.Y, r.Width - 14, r.Height), SystemColors.ControlText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
				if (column.SortOrder != SortOrder.None)
				{
					int ax = r.Right - 10, ay = r.Y + r.Height / 2;
					Point[] arrow = column.SortOrder == SortOrder.Ascending
						? new[] { new Point(ax - 4, ay + 2), new Point(ax + 4, ay + 2), new Point(ax, ay - 2) }
						: new[] { new Point(ax - 4, ay - 2), new Point(ax + 4, ay - 2), new Point(ax, ay + 2) };
					g.FillPolygon(SystemBrushes.ControlDark, arrow);
				}
				x += column.Width;
			}
			g.ResetClip();
		}

		#endregion
	}
}
