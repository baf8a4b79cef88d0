/*
 * Places typed text on the image as a floating selection. KeyPress edits the string, and
 * CreateSelection turns the string into a transparent-backed pixel block filled with a
 * fore-to-back gradient. That block is composited over workingImage, a snapshot of the image taken
 * when the first character starts the selection. Undo and redo carry the text and font through
 * DTSEditInfo. BeforeEditInfoApplied and CommitChanges record the current values as originalText
 * and originalFont, PopulateEditInfo stores those values, and AfterEditInfoApplied restores them.
 */
using System;
using Infragistics.Win.UltraMessageBox;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraImageEditor;

namespace Infragistics.Win.UltraImageEditor
{
    /// <summary>
    /// State associated with drawing a string. Derives from <see cref="SelectRectangleState"/>.
    /// </summary>

    internal class DrawTextState : SelectRectangleState
    {
        /// <summary>
        /// Extends the selection snapshot with the text and font, so that restoring an edit step
        /// also restores what was typed and in which font.
        /// </summary>
        protected class DTSEditInfo : SRSEditInfo
        {
            private string text;
            private Font font;

            public DTSEditInfo(int[,] copyImage, int[,] workingImage, Rectangle selectRect, string text, Font font)
                : base(copyImage, workingImage, selectRect)
            {
                this.text = text;
                this.font = font;
            }

            public Font Font
            {
                get
                {
                    return font;
                }
            }

            public string Text
            {
                get
                {
                    return text;
                }
            }
        }

        public DrawTextState(UltraImageEditor owner)
            : base(owner)
        {
            // Both the current font and the original font start as the same 8-point Courier New
            // instance.
            originalFont = font = new Font("Courier New", 8.0f);
            originalText = text = "";
            pauseUpdate = false;
        }

        /// <summary>
        /// Acts only when the step carries text data. For any other step, both the text fields and
        /// the base handling are left unchanged.
        /// </summary>
        public override void AfterEditInfoApplied(EditInfo ei)
        {
            DTSEditInfo info = ei.AdditionInfo as DTSEditInfo;
            if (info != null)
            {
                originalText = text = info.Text;
                originalFont = font = info.Font;
                base.AfterEditInfoApplied(ei);
            }
        }

        public override void BeforeEditInfoApplied()
        {
            originalText = text;
            originalFont = font;
            base.BeforeEditInfoApplied();
        }

        public override void CommitChanges()
        {
            base.CommitChanges();
            originalFont = font;
            originalText = text;
        }

        /// <summary>
        /// Rebuilds every pixel of EditImage from workingImage, with non-transparent copy pixels
        /// taking priority inside the shifted selection. For example, with selectRect at (10,5) and
        /// offset (0,0), EditImage[12,7] takes copyImage[2,2] unless that pixel is transparent. In
        /// resize mode, the copy is first stretched to the selection size.
        /// </summary>
        protected override void DrawCopyOnEditImage(Point offsetFromSelectRect)
        {
            if (mode == SelectionMode.ResizeSelection)
            {
                int[,] newCopyImage = StretchImage(selectRect.Size, copyImage);

                for (int x = 0; x < workingImage.GetLength(0); x++)
                {
                    for (int y = 0; y < workingImage.GetLength(1); y++)
                    {
                        if (selectRect.Contains(x - offsetFromSelectRect.X, y - offsetFromSelectRect.Y) &&
                            newCopyImage[x - selectRect.X - offsetFromSelectRect.X, y - selectRect.Y - offsetFromSelectRect.Y] != Color.Transparent.ToArgb())
                            owner.EditImage[x, y] = newCopyImage[x - selectRect.X - offsetFromSelectRect.X, y - selectRect.Y - offsetFromSelectRect.Y];
                        else
                            owner.EditImage[x, y] = workingImage[x, y];
                    }
                }
            }
            else
            {
                for (int x = 0; x < workingImage.GetLength(0); x++)
                {
                    for (int y = 0; y < workingImage.GetLength(1); y++)
                    {
                        if (selectRect.Contains(x - offsetFromSelectRect.X, y - offsetFromSelectRect.Y) &&
                            copyImage[x - selectRect.X - offsetFromSelectRect.X, y - selectRect.Y - offsetFromSelectRect.Y] != Color.Transparent.ToArgb())
                            owner.EditImage[x, y] = copyImage[x - selectRect.X - offsetFromSelectRect.X, y - selectRect.Y - offsetFromSelectRect.Y];
                        else
                            owner.EditImage[x, y] = workingImage[x, y];
                    }
                }
            }
        }

        public override void InvertColors()
        {
            // Clones the array before changing it, so any other holder of the old array keeps the
            // uninverted pixels.
            copyImage = (int[,])copyImage.Clone();
            for (int i = 0; i < copyImage.GetLength(0); i++)
                for (int j = 0; j < copyImage.GetLength(1); j++)
                {
                    //skip transparent pixels
                    Color c = Color.FromArgb(copyImage[i, j]);
                    // Fully transparent pixels stay as they are, so the background keeps showing
                    // through. An opaque (255,200,10,0) becomes (255,55,245,255).
                    if (c.A != 0)
                        copyImage[i, j] = Color.FromArgb(c.A, 255 - c.R, 255 - c.G, 255 - c.B).ToArgb();
                }

            DrawCopyOnEditImage(new Point(0, 0));
            RepaintVirtualRectangle(selectRect, false);
            CommitChanges();
        }

        public override void KeyDown(KeyEventArgs e)
        {
            Keys keyData = e.KeyData;

            // Delete removes the text selection, and every other key goes to the base selection
            // handling.
            if (keyData == Keys.Delete)
                this.DeleteSelection();
            else
                base.KeyDown(e);
        }


        public override void PopulateEditInfo(EditInfo ei)
        {
            // Records the snapshot taken at the last commit, not the current values, and marks the
            // step as a state change.
            ei.AdditionInfo = new DTSEditInfo(originalCopyImage, originalWorkingImage, originalSelectRect, originalText, originalFont);
            ei.ChangeState = true;
        }

        /// <summary>
        /// Clears the text and always commits, whatever value commitChanges has.
        /// </summary>
        public override void ResetSelection(bool commitChanges)
        {
            text = "";
            base.ResetSelection(false);
            CommitChanges();
        }

        /// <summary>
        /// Overrides the base reaction to dragging with no action.
        /// </summary>
        protected override void SelectionDragged(Point virtualPosition)
        {
        }

        public override void ShowMousedOverPixel(Point oldVirtualPosition, Point virtualPosition)
        {
            // Forwards only while a button is held, the edit is not cancelled and the selection is
            // being moved or resized.
            if (Control.MouseButtons != MouseButtons.None && !isCancelled)
                if (mode == SelectionMode.MoveSelection || mode == SelectionMode.ResizeSelection)
                    base.ShowMousedOverPixel(oldVirtualPosition, virtualPosition);
        }


        /// <summary>
        /// Builds the selection from the text. On the first call, it also switches to Selection
        /// mode and snapshots EditImage into workingImage.
        /// </summary>
        private void CreateSelection()
        {
            bool firstSelection = false;

            if (mode == SelectionMode.NoSelection)
            {
                firstSelection = true;
                mode = SelectionMode.Selection;
                workingImage = (int[,])owner.EditImage.Clone();
            }

            using (Graphics g = owner.CreateGraphics())
            {
                SizeF textSize = DrawUtility.MeasureString(g, text, this.font);
                Size sz = textSize.ToSize();
                // Keeps the current location and resizes to the measured text. ToSize truncates,
                // so 40.6 by 13.2 becomes 40 by 13.
                selectRect = new Rectangle(selectRect.Location, sz);

                copyImage = new int[sz.Width, sz.Height];

                // create foreground mask
                Bitmap mask = new Bitmap(sz.Width, sz.Height);
                using (Graphics maskg = Graphics.FromImage(mask))
                {
                    // Draws black text on white. Every pixel that is not pure white, including
                    // antialiased edges, counts as text.
                    maskg.Clear(Color.White);
                    DrawUtility.DrawString(maskg, text, this.font, Brushes.Black as SolidBrush, new Point(0, 0));
                }

                for (int x = 0; x < sz.Width; x++)
                    for (int y = 0; y < sz.Height; y++)
                    {
                        // Text pixels get a gradient color placed by their position within the
                        // text box, and all other pixels become transparent.
                        if (mask.GetPixel(x, y).ToArgb() != Color.White.ToArgb())
                            copyImage[x, y] = owner.GetGradientColor(
                                owner.DrawingForeColor.ToArgb(),
                                owner.DrawingBackColor.ToArgb(), x, y, new Rectangle(new Point(0, 0), sz));
                        else
                            copyImage[x, y] = Color.Transparent.ToArgb();
                    }

                // DrawCopyOnEditImage assumes the selectRect has been set, so this must be done first
                DrawCopyOnEditImage(new Point(0, 0));

                if (firstSelection)
                {
                    owner.ShowMousedOverPixel();
                    owner.RepaintMagView();
                }
                else
                {
                    // Repaints the new area and the previous area with a one-pixel margin, so a
                    // shrinking selection leaves no stale pixels behind.
                    RepaintVirtualRectangle(Rectangle.Inflate(selectRect, 1, 1), false);
                    RepaintVirtualRectangle(Rectangle.Inflate(originalSelectRect, 1, 1), false);
                }
            }
        }

        public void KeyPress(KeyPressEventArgs e)
        {
            bool regenerateSelection = false;
            // ConsoleKey.Backspace has the value 8, which is the backspace character.
            if (e.KeyChar == (int)ConsoleKey.Backspace)
            {
                if (text.Length != 0)
                {
                    regenerateSelection = true;
                    text = text.Remove(text.Length - 1, 1);
                }
            }
            else
            {
                regenerateSelection = true;
                // Enter is stored as a newline, so the measured text spans another line.
                if (e.KeyChar == '\r')
                    text += '\n';
                else if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsPunctuation(e.KeyChar) || Char.IsSymbol(e.KeyChar) || Char.IsWhiteSpace(e.KeyChar))
                    text += e.KeyChar;
                else
                    regenerateSelection = false;
            }

            // this is called only if the user has typed a text
            if (text.Length != 0)
            {
                // Rebuilds only when the text actually changed. Unaccepted control characters
                // leave the selection untouched.
                if (regenerateSelection)
                {
                    CreateSelection();
                    CommitChanges();
                }
            }
            else
            {
                // this is called if the text has been deleted back to having nothing
                mode = SelectionMode.NoSelection;
                // Once the text is empty, the image goes back to the snapshot taken before typing
                // and the selection is cleared.
                owner.EditImage = (int[,])workingImage.Clone();
                selectRect = Rectangle.Empty;
                copyImage = null;
                CommitChanges();
                owner.RepaintMagView();
            }
        }

        public void SetFont(Font font)
        {
            // Skipped while updates are paused or when the same Font instance is passed again. The
            // != comparison checks references.
            if (!pauseUpdate && this.font != font)
            {
                this.font = font;
                if (mode != SelectionMode.NoSelection)
                {
                    CreateSelection();
                    CommitChanges();
                }
            }
        }

        /// <summary>
        /// Rebuilds and commits without any condition. This is needed after the Text setter, which
        /// does not redraw.
        /// </summary>
        public void UpdateText()
        {
            CreateSelection();
            CommitChanges();
        }

        public bool WillFontChange(EditInfo ei)
        {
            DTSEditInfo info = ei.AdditionInfo as DTSEditInfo;
            // Compares the stored font with the current one by reference.
            return info != null && info.Font != font;
        }

        public override ImageEditMode EditMode
        {
            get
            {
                return ImageEditMode.DrawText;
            }
        }

        public Font Font
        {
            get
            {
                return font;
            }
            set
            {
                font = value;
                // Unlike SetFont, this rebuilds without committing and does not check pauseUpdate.
                if (mode != SelectionMode.NoSelection)
                    CreateSelection();
            }
        }

        /// <summary>
        /// Only SetFont checks this flag.
        /// </summary>
        public bool PauseUpdate
        {
            get
            {
                return pauseUpdate;
            }
            set
            {
                pauseUpdate = value;
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                // Stores the text without redrawing. Call UpdateText afterwards.
                text = value;
            }
        }

        private Font font;
        private Font originalFont;
        private string text;
        private string originalText;
        private bool pauseUpdate;
    }
}
