/*
 * Draws single pixels in the magnified view while a mouse button is held, with the left button
 * painting the foreground color and the right button painting the background color. MouseMove
 * reuses MouseDown, so a drag paints every position it passes over. Pressing any other button
 * cancels the stroke, and so does Undo while a button is down. After cancelling, the edit image is
 * reset, and isCancelled blocks further painting by this state. The pencil cursor comes from an
 * embedded resource and is released by Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

namespace Infragistics.Win.UltraImageEditor
{
    /// <summary>
    /// State associated with drawing a point (one pixel). Implements <see cref="EditStateBase"/>.
    /// </summary>

    internal class DrawPointState : EditStateBase

    {
        public DrawPointState(UltraImageEditor owner)
            : base(owner)
        {
            // The cursor resource is looked up relative to the UltraControlBase type and its
            // assembly.
            Type ctlType = typeof(UltraControlBase);
            System.IO.Stream curStream = ctlType.Module.Assembly.GetManifestResourceStream(ctlType, "UltraImageEditor.Cursors.Pencil.cur");
			pencilCursor = new Cursor(curStream);
			// Close it as we are actually copying the cursor.
			// We can't use the using() statement because 
			// there are ocassions when the cursor image 
			// needs to be displayed.
			curStream.Close();

        }

        /// <summary>
        /// Releases the pencil cursor created in the constructor.
        /// </summary>
        public void Dispose()
        {
            pencilCursor.Dispose();
        }

        // overrides

        public override void MouseDown(Point virtualPosition)
        {
            // Drawing happens only over the magnified view and only while the stroke has not been
            // cancelled.
            if (!isCancelled && owner.IsMouseOverBlowUp)
            {
                if (Control.MouseButtons == MouseButtons.Left)
                {
                    owner.EditImage[virtualPosition.X, virtualPosition.Y] = owner.DrawingForeColor.ToArgb();
                }
                else if (Control.MouseButtons == MouseButtons.Right)
                {
                    owner.EditImage[virtualPosition.X, virtualPosition.Y] = owner.DrawingBackColor.ToArgb();
                }
                else if (Control.MouseButtons != MouseButtons.None)
                {
                    // A middle button or a button combination such as Left plus Right cancels the
                    // stroke.
                    isCancelled = true;
                    owner.ResetEditImage();
                    owner.RepaintMagView();
                    owner.FireDuringImageEdit();
                    return;
                }
                else
                    return;

                // Repaints only the changed pixel. For example, (3,4) gives FromLTRB(3,4,4,5),
                // which is a 1x1 rectangle at (3,4).
                RepaintVirtualRectangle(Rectangle.FromLTRB(virtualPosition.X, virtualPosition.Y, virtualPosition.X + 1, virtualPosition.Y + 1), false);
                owner.FireDuringImageEdit();
            }
        }
        public override void MouseMove(Point virtualPosition)
        {
            // With no button pressed, MouseDown returns without painting, so plain hovering
            // changes nothing.
            MouseDown(virtualPosition);
        }

        /// <summary>
        /// Reverts only during a stroke that is still active. Returns false when no button is held
        /// or the stroke is already cancelled.
        /// </summary>
        public override bool Undo()
        {
            if (!isCancelled && Control.MouseButtons != MouseButtons.None)
            {
                owner.ResetEditImage();
                isCancelled = true;
                return true;
            }
            else
                return false;
        }

		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// The pencil cursor appears only over the magnified view.
				if (owner.IsMouseOverBlowUp)
                    return pencilCursor;
                else
                    return System.Windows.Forms.Cursors.Arrow;
			}
		}

		public override ImageEditMode EditMode
        {
            get
            {
                return ImageEditMode.DrawPoint;
            }
        }

        // members

        private System.Windows.Forms.Cursor pencilCursor;
    }
}
