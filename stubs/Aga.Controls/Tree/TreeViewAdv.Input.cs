// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// mouse, keyboard, in-place editing, tool tips, drag and drop of the TreeViewAdv.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
	public partial class TreeViewAdv
	{
		private TreeNodeAdv currentNode;
		private TreeNodeAdv anchorNode;
		private TreeNodeAdv mouseDownNode;
		private Point mouseDownPoint;
		private bool selectOnMouseUp;
		private EditableControl editOnTimer;
		private Timer editTimer;
		private EditableControl editingControl;
		private bool dragging;
		private TreeColumn resizingColumn;
		private int resizeStartX, resizeStartWidth;
		private ToolTip toolTip;
		private string toolTipText;
		private string searchText = "";
		private DateTime lastSearchKey;

		public event EventHandler<TreeNodeAdvMouseEventArgs> NodeMouseDoubleClick;

		/// <summary>Raised when the mouse drags selected rows; the item is the array of selected rows.</summary>
		public event ItemDragEventHandler ItemDrag;

		private void InitializeInput()
		{
			InitializeScrollBars();
			editTimer = new Timer { Interval = SystemInformation.DoubleClickTime };
			editTimer.Tick += (s, e) =>
			{
				editTimer.Stop();
				editOnTimer?.BeginEdit();
				editOnTimer = null;
			};
		}

		protected virtual void OnItemDrag(ItemDragEventArgs e)
		{
			ItemDrag?.Invoke(this, e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				editTimer.Dispose();
				toolTip?.Dispose();
				selection.Clear();
				Model = null;
			}
			base.Dispose(disposing);
		}

		#region Mouse

		protected override void OnMouseDown(MouseEventArgs e)
		{
			editTimer.Stop();
			EndEditing(true);
			if (!Focused)
				Focus();
			base.OnMouseDown(e);
			mouseDownNode = null;
			selectOnMouseUp = false;
			TreeColumn edge = ColumnEdgeAt(e.Location);
			if (edge != null && e.Button == MouseButtons.Left)
			{
				resizingColumn = edge;
				resizeStartX = e.X;
				resizeStartWidth = edge.Width;
				return;
			}
			NodeControlInfo info = GetNodeControlInfoAt(e.Location);
			TreeNodeAdv node = info.Node;
			if (node == null)
				return;
			if (e.Button == MouseButtons.Left && ShowPlusMinus && !node.IsLeaf && PlusMinusBounds(node, RowTop(Rows.IndexOf(node))).Contains(e.Location))
			{
				node.IsExpanded = !node.IsExpanded;
				return;
			}
			if (info.Control != null)
			{
				var args = new TreeNodeAdvMouseEventArgs(e, node, info.Control);
				info.Control.MouseDown(args);
				if (args.Handled)
					return;
			}
			bool wasOnlySelected = selection.Count == 1 && selection[0] == node;
			if (e.Button == MouseButtons.Left)
			{
				mouseDownNode = node;
				mouseDownPoint = e.Location;
				if (SelectionMode != TreeSelectionMode.Single && (ModifierKeys & Keys.Control) != 0)
					ToggleSelection(node);
				else if (SelectionMode != TreeSelectionMode.Single && (ModifierKeys & Keys.Shift) != 0 && anchorNode != null)
					SelectRange(node);
				else if (node.IsSelected && selection.Count > 1)
					selectOnMouseUp = true;  // the selected rows may be dragged together
				else
					SelectSingle(node);
				if (wasOnlySelected && info.Control is EditableControl editable && (ModifierKeys & (Keys.Control | Keys.Shift)) == 0)
				{
					editOnTimer = editable;
					editTimer.Start();
				}
			}
			else if (!node.IsSelected)
				SelectSingle(node);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (resizingColumn != null)
			{
				resizingColumn.Width = Math.Max(5, resizeStartWidth + e.X - resizeStartX);
				return;
			}
			Cursor cursor = ColumnEdgeAt(e.Location) != null ? Cursors.VSplit : Cursors.Default;
			if (Cursor != cursor)
				Cursor = cursor;
			if (mouseDownNode != null && e.Button == MouseButtons.Left && selection.Count > 0)
			{
				Size drag = SystemInformation.DragSize;
				if (Math.Abs(e.X - mouseDownPoint.X) > drag.Width / 2 || Math.Abs(e.Y - mouseDownPoint.Y) > drag.Height / 2)
				{
					editTimer.Stop();
					mouseDownNode = null;
					selectOnMouseUp = false;
					OnItemDrag(new ItemDragEventArgs(MouseButtons.Left, selection.ToArray()));
				}
				return;
			}
			if (ShowNodeToolTips)
				UpdateToolTip(e.Location);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			resizingColumn = null;
			if (selectOnMouseUp && mouseDownNode != null)
				SelectSingle(mouseDownNode);
			selectOnMouseUp = false;
			mouseDownNode = null;
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			editTimer.Stop();
			editOnTimer = null;
			base.OnMouseDoubleClick(e);
			NodeControlInfo info = GetNodeControlInfoAt(e.Location);
			if (info.Node == null || e.Button != MouseButtons.Left)
				return;
			var args = new TreeNodeAdvMouseEventArgs(e, info.Node, info.Control);
			NodeMouseDoubleClick?.Invoke(this, args);
			if (!args.Handled && !info.Node.IsLeaf && !PlusMinusBounds(info.Node, RowTop(Rows.IndexOf(info.Node))).Contains(e.Location))
				info.Node.IsExpanded = !info.Node.IsExpanded;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			FirstVisibleRow -= e.Delta / 120 * SystemInformation.MouseWheelScrollLines;
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			Invalidate();
		}

		/// <summary>The column whose right edge is under the point in the header, when columns may be resized.</summary>
		private TreeColumn ColumnEdgeAt(Point p)
		{
			if (!UseColumns || !AllowColumnResize || p.Y < RowArea.Y - ColumnHeaderHeight || p.Y >= RowArea.Y)
				return null;
			int i = 0;
			foreach (int x in ColumnEdges())
			{
				if (Math.Abs(p.X - x) <= 3)
					return Columns[i];
				i++;
			}
			return null;
		}

		private void UpdateToolTip(Point p)
		{
			NodeControlInfo info = GetNodeControlInfoAt(p);
			string text = info.Control is BaseTextControl tc ? tc.GetLabel(info.Node) : null;
			if (text == toolTipText)
				return;
			toolTipText = text;
			if (toolTip == null)
				toolTip = new ToolTip();
			toolTip.SetToolTip(this, text);
		}

		#endregion

		#region Selection by mouse and keyboard

		private void SelectSingle(TreeNodeAdv node)
		{
			currentNode = anchorNode = node;
			SetSelection(new[] { node }.ToList());
		}

		private void ToggleSelection(TreeNodeAdv node)
		{
			currentNode = anchorNode = node;
			var nodes = selection.ToList();
			if (SelectionMode == TreeSelectionMode.MultiSameParent && nodes.Count > 0 && nodes[0].Parent != node.Parent)
				nodes.Clear();
			if (!nodes.Remove(node))
				nodes.Add(node);
			SetSelection(nodes);
		}

		private void SelectRange(TreeNodeAdv node)
		{
			currentNode = node;
			int a = Rows.IndexOf(anchorNode), b = Rows.IndexOf(node);
			if (a < 0)
			{
				SelectSingle(node);
				return;
			}
			var nodes = rows.Skip(Math.Min(a, b)).Take(Math.Abs(a - b) + 1)
				.Where(n => SelectionMode != TreeSelectionMode.MultiSameParent || n.Parent == anchorNode.Parent).ToList();
			SetSelection(nodes);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.Home:
				case Keys.End:
				case Keys.PageUp:
				case Keys.PageDown:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || Rows.Count == 0)
				return;
			TreeNodeAdv node = currentNode ?? SelectedNode;
			int row = node != null ? rows.IndexOf(node) : -1;
			TreeNodeAdv target = null;
			switch (e.KeyCode)
			{
				case Keys.Up: target = rows[Math.Max(0, row - 1)]; break;
				case Keys.Down: target = rows[Math.Min(rows.Count - 1, row + 1)]; break;
				case Keys.PageUp: target = rows[Math.Max(0, row - Math.Max(1, VisibleRowCount))]; break;
				case Keys.PageDown: target = rows[Math.Min(rows.Count - 1, row + Math.Max(1, VisibleRowCount))]; break;
				case Keys.Home: target = rows[0]; break;
				case Keys.End: target = rows[rows.Count - 1]; break;
				case Keys.Left:
					if (node == null)
						return;
					if (node.IsExpanded && !node.IsLeaf)
						node.IsExpanded = false;
					else if (node.Parent != root)
						target = node.Parent;
					break;
				case Keys.Right:
					if (node == null || node.IsLeaf)
						return;
					if (!node.IsExpanded)
						node.IsExpanded = true;
					else if (node.Children.Count > 0)
						target = node.Children[0];
					break;
				default:
					return;
			}
			e.Handled = true;
			if (target == null)
				return;
			if (e.Shift && SelectionMode != TreeSelectionMode.Single && anchorNode != null)
				SelectRange(target);
			else
				SelectSingle(target);
			EnsureVisible(target);
		}

		/// <summary>Typing selects the next row whose text starts with the letters typed (controls with IncrementalSearchEnabled).</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (e.Handled || char.IsControl(e.KeyChar))
				return;
			BaseTextControl search = NodeControls.OfType<BaseTextControl>().FirstOrDefault(c => c.IncrementalSearchEnabled);
			if (search == null || Rows.Count == 0)
				return;
			if ((DateTime.Now - lastSearchKey).TotalMilliseconds > 1000)
				searchText = "";
			lastSearchKey = DateTime.Now;
			searchText += e.KeyChar;
			int start = Math.Max(0, rows.IndexOf(currentNode ?? SelectedNode));
			for (int i = 0; i < rows.Count; i++)
			{
				TreeNodeAdv node = rows[(start + i + (searchText.Length == 1 ? 1 : 0)) % rows.Count];
				if (search.GetLabel(node).StartsWith(searchText, StringComparison.CurrentCultureIgnoreCase))
				{
					SelectSingle(node);
					EnsureVisible(node);
					break;
				}
			}
			e.Handled = true;
		}

		#endregion

		#region Editing

		/// <summary>Places the editor of a node control over its bounds in the row and focuses it.</summary>
		internal void ShowEditor(EditableControl owner, Control editor, TreeNodeAdv node)
		{
			EnsureVisible(node);
			Rectangle bounds = GetControlBounds(node, owner);
			editingControl = owner;
			currentNode = node;
			editor.SetBounds(bounds.X, bounds.Y, Math.Max(bounds.Width, editor.PreferredSize.Width), bounds.Height);
			Controls.Add(editor);
			editor.BringToFront();
			editor.Focus();
		}

		internal void HideEditor(Control editor)
		{
			editingControl = null;
			bool hadFocus = editor.ContainsFocus;
			Controls.Remove(editor);
			editor.Dispose();
			if (hadFocus)
				Focus();
			OnLayoutChanged();
		}

		/// <summary>Ends an edit in progress, keeping or dropping what was typed.</summary>
		internal void EndEditing(bool applyChanges)
		{
			editingControl?.EndEdit(applyChanges);
		}

		#endregion

		#region Drag and drop

		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			UpdateDropPosition(drgevent);
			base.OnDragEnter(drgevent);
		}

		protected override void OnDragOver(DragEventArgs drgevent)
		{
			UpdateDropPosition(drgevent);
			base.OnDragOver(drgevent);
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			dragging = false;
			DropPosition = new DropPosition();
			Invalidate();
		}

		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			base.OnDragDrop(drgevent);
			dragging = false;
			DropPosition = new DropPosition();
			Invalidate();
		}

		/// <summary>Works out the row under the mouse and whether the drop goes before, on or after it.</summary>
		private void UpdateDropPosition(DragEventArgs e)
		{
			dragging = true;
			Point p = PointToClient(new Point(e.X, e.Y));
			Rectangle area = RowArea;
			// Near the top or bottom edge the rows scroll.
			if (p.Y < area.Y + RowHeight / 2)
				FirstVisibleRow--;
			else if (p.Y > area.Bottom - RowHeight / 2)
				FirstVisibleRow++;
			TreeNodeAdv node = GetNodeAt(p);
			var position = new DropPosition { Node = node, Position = NodePosition.Inside };
			if (node != null)
			{
				int offset = p.Y - RowTop(Rows.IndexOf(node));
				if (offset < RowHeight / 4)
					position.Position = NodePosition.Before;
				else if (offset >= RowHeight - RowHeight / 4)
					position.Position = NodePosition.After;
			}
			if (position.Node != DropPosition.Node || position.Position != DropPosition.Position)
			{
				DropPosition = position;
				Invalidate();
			}
		}

		#endregion
	}
}
