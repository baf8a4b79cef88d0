/*
 * Fills a region with color when the mouse is pressed over the magnified view, using the
 * foreground color for the left button and the background color for the right button. The fill
 * itself is done by the owner. A fill cursor loaded from an embedded resource marks the magnified
 * area and is released by Dispose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

namespace Infragistics.Win.UltraImageEditor
{
    /// <summary>
    /// State associated with filling a region with color. Derives from <see cref="EditStateBase"/>.
    /// </summary>
    internal class FillState : EditStateBase
    {
        public FillState(UltraImageEditor owner)
            : base(owner)
        {
            Type ctlType = typeof(UltraControlBase);
            // The cursor resource is looked up relative to the UltraControlBase type.
            System.IO.Stream curStream = ctlType.Module.Assembly.GetManifestResourceStream(ctlType, "UltraImageEditor.Cursors.Fill.cur");

            fillCursor = new Cursor(curStream);
            // The stream is closed once the cursor has been created from it.
            curStream.Close();

        }

        public void Dispose()
        {
            fillCursor.Dispose();
        }

        // overrides

        public override void MouseDown(Point virtualPosition)
        {
            // Other buttons and button combinations do nothing.
            if (owner.IsMouseOverBlowUp)
            {
                if (Control.MouseButtons == MouseButtons.Left)
                    owner.Fill(virtualPosition, owner.DrawingForeColor.ToArgb());
                else if (Control.MouseButtons == MouseButtons.Right)
                    owner.Fill(virtualPosition, owner.DrawingBackColor.ToArgb());
            }
        }

        /// <summary>
        /// The fill is completed in MouseDown, so releasing the button needs no work.
        /// </summary>
        public override void MouseUp(Point virtualPosition)
        {
            // do nothing
        }

        public override bool Undo()
        {
            // The fill has no in-progress stroke to cancel, so this always reports false.
            return false;
        }

		public override System.Windows.Forms.Cursor Cursor
		{
            get
            {
                // Shows the fill cursor only over the magnified view.
                if (owner.IsMouseOverBlowUp)
                    return fillCursor;
                else
                    return System.Windows.Forms.Cursors.Arrow;

            }
        }

        public override ImageEditMode EditMode
        {
            get
            {
                return ImageEditMode.Fill;
            }
        }

        // members

        private System.Windows.Forms.Cursor fillCursor;
    }
}
