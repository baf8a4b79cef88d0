/*
 * Moves the caret of a rich text box to a line the user picks. The caller must call
 * InitializeDialog before showing the form, because OnOkClick reads the stored box and the numeric
 * field's bounds come from it. On OK, the one-based line is turned into that line's first
 * character index, and an empty selection is placed there and scrolled into view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// The dialog of a CharacterPosition panel: it asks for a line number and moves the caret of the rich text box to that line.
	/// </summary>
	internal class CaretPositionDialog : Form
	{
		#region Private Vars

		private RichTextBox richText;
		private Label lineLabel;
		private NumericUpDown lineNumber;
		private Button okButton;
		private Button cancelButton;

		#endregion Private Vars

		#region Constructor

		internal CaretPositionDialog()
		{
			this.lineLabel = new Label();
			this.lineNumber = new NumericUpDown();
			this.okButton = new Button();
			this.cancelButton = new Button();

			this.lineLabel.AutoSize = true;
			this.lineLabel.Location = new Point(12, 15);

			this.lineNumber.Location = new Point(12, 35);
			this.lineNumber.Size = new Size(226, 20);

			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(82, 68);
			this.okButton.Text = SR.GetString("CaretPositionDialog_OK");
			this.okButton.Click += new EventHandler(this.OnOkClick);

			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(163, 68);
			this.cancelButton.Text = SR.GetString("CaretPositionDialog_Cancel");

			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(250, 102);
			this.Controls.AddRange(new Control[] { this.lineLabel, this.lineNumber, this.okButton, this.cancelButton });
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = SR.GetString("CaretPositionDialog_Title");
		}

		#endregion Constructor

		#region InitializeDialog

		/// <summary>
		/// Offers the lines of the rich text box, starting at the line of its caret.
		/// </summary>
		internal void InitializeDialog(RichTextBox richText)
		{
			this.richText = richText;

			// Math.Max keeps Maximum at least 1, so it never falls below Minimum; for example, a
			// count of 0 gives the range 1..1.
			int lineCount = Math.Max(1, UltraStatusPanel.GetLineCount(richText));
			// GetLineFromCharIndex is zero-based, so adding one gives the line number shown to the
			// user.
			int currentLine = richText.GetLineFromCharIndex(richText.SelectionStart) + 1;

			this.lineNumber.Minimum = 1;
			this.lineNumber.Maximum = lineCount;
			this.lineNumber.Value = Math.Min(Math.Max(1, currentLine), lineCount);
			this.lineLabel.Text = SR.GetString("CaretPositionDialog_LineNumber", 1, lineCount);
		}

		#endregion InitializeDialog

		#region OnOkClick

		private void OnOkClick(object sender, EventArgs e)
		{
			// Subtracting one gives the zero-based line; a line index that
			// GetFirstCharIndexFromLine cannot place returns -1, which the check skips.
			int index = this.richText.GetFirstCharIndexFromLine((int)this.lineNumber.Value - 1);

			if (index >= 0)
			{
				this.richText.SelectionStart = index;
				this.richText.SelectionLength = 0;
				this.richText.ScrollToCaret();
			}
		}

		#endregion OnOkClick
	}
}
