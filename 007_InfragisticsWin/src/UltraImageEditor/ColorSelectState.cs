/*
 * Picks drawing colors from the edit image. A left press over the blow-up copies the pixel under
 * the pointer into DrawingForeColor, and a right press copies it into DrawingBackColor. Each pick
 * raises the color-selected event with the matching color type. Dragging keeps picking because
 * MouseMove reuses MouseDown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Infragistics.Win;

namespace Infragistics.Win.UltraImageEditor
{
	internal class ColorSelectState : EditStateBase
	{
		private Cursor colorSelectorCursor;

		public ColorSelectState(UltraImageEditor owner) : base(owner)
		{
			System.Type type = typeof(Infragistics.Win.UltraControlBase);
			// The cursor is read from a resource stream in the assembly that holds
			// UltraControlBase, and the stream is closed once the Cursor has been built from it.
			Stream cursor = type.Module.Assembly.GetManifestResourceStream(type, "UltraImageEditor.Cursors.ColorSelector.cur");
			this.colorSelectorCursor = new Cursor(cursor);
			cursor.Close();
		}

		public void Dispose()
		{
			this.colorSelectorCursor.Dispose();
		}

		public override void MouseDown(Point virtualPosition)
		{
			if (this.owner.IsMouseOverBlowUp)
			{
                
				if (Control.MouseButtons == MouseButtons.Left)
				{
					// Each pixel of EditImage is a packed ARGB int, so Color.FromArgb turns it
					// straight back into a color.
					this.owner.DrawingForeColor = Color.FromArgb( this.owner.EditImage[virtualPosition.X, virtualPosition.Y] );
					this.owner.FireColorSelectColorChanged(new ColorSelectedEventArgs(this.owner.DrawingForeColor, ImageEditColorType.ForeColor));
				}
				else if (Control.MouseButtons == MouseButtons.Right)
				{
					this.owner.DrawingBackColor = Color.FromArgb( this.owner.EditImage[virtualPosition.X, virtualPosition.Y] );
					this.owner.FireColorSelectColorChanged(new ColorSelectedEventArgs(this.owner.DrawingBackColor, ImageEditColorType.BackColor));
				}
			}
		}

		public override void MouseMove(Point virtualPosition)
		{
			this.MouseDown(virtualPosition);
		}

		public override void MouseUp(Point virtualPosition)
		{
			//do nothing - don't want to create a history node since the image hasn't changed
		}

		public override bool Undo()
		{
			return false;
		}

		public override Cursor Cursor
		{
			get
			{
				if (this.owner.IsMouseOverBlowUp)
				{
					return colorSelectorCursor;
				}
				return Cursors.Arrow;
			}
		}

		public override ImageEditMode EditMode
		{
			get	{ return ImageEditMode.ColorSelect; }
		}
	}
}
