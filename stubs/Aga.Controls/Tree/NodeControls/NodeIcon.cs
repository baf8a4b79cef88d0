// Stand-in for the TreeViewAdv control library (Aga.Controls), which no registry serves:
// the node controls that draw a bound image and a bound check box.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Aga.Controls.Tree.NodeControls
{
	/// <summary>Draws the bound Image; takes 16 pixels where there is none.</summary>
	public class NodeIcon : BindableControl
	{
		internal override Size MeasureSize(TreeNodeAdv node, DrawContext context)
		{
			Image image = GetValue(node) as Image;
			return image != null ? image.Size : new Size(16, 16);
		}

		internal override void Draw(TreeNodeAdv node, DrawContext context)
		{
			if (GetValue(node) is Image image)
			{
				Rectangle r = context.Bounds;
				context.Graphics.DrawImage(image, r.X, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
			}
		}
	}

	/// <summary>Draws the bound bool, bool? or CheckState as a check box; a click toggles it.</summary>
	public class NodeCheckBox : BindableControl
	{
		private const int BoxSize = 13;

		/// <summary>Raised after a click wrote the new state, with the row's path.</summary>
		public event EventHandler<TreePathEventArgs> CheckStateChanged;

		private CheckState GetCheckState(TreeNodeAdv node)
		{
			object value = GetValue(node);
			if (value is CheckState state)
				return state;
			if (value is bool b)
				return b ? CheckState.Checked : CheckState.Unchecked;
			return CheckState.Indeterminate;
		}

		internal override Size MeasureSize(TreeNodeAdv node, DrawContext context)
		{
			return new Size(BoxSize, BoxSize);
		}

		internal override void Draw(TreeNodeAdv node, DrawContext context)
		{
			Rectangle r = context.Bounds;
			var box = new Rectangle(r.X, r.Y + (r.Height - BoxSize) / 2, BoxSize, BoxSize);
			CheckState state = GetCheckState(node);
			ButtonState look = state == CheckState.Checked ? ButtonState.Checked : state == CheckState.Indeterminate ? ButtonState.Checked | ButtonState.Inactive : ButtonState.Normal;
			ControlPaint.DrawCheckBox(context.Graphics, box, look | ButtonState.Flat);
		}

		internal override void MouseDown(TreeNodeAdvMouseEventArgs args)
		{
			if (args.Button != MouseButtons.Left)
				return;
			args.Handled = true;
			TreeNodeAdv node = args.Node;
			object value = GetValue(node);
			bool check = GetCheckState(node) != CheckState.Checked;
			if (value is CheckState)
				SetValue(node, check ? CheckState.Checked : CheckState.Unchecked);
			else
				SetValue(node, check);
			Parent.Invalidate();
			CheckStateChanged?.Invoke(this, new TreePathEventArgs(Parent.GetPath(node)));
		}
	}
}
