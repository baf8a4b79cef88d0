/*
 * Builds a small fixed-size dialog around a text box that holds a program path. The caller sets
 * TextEditor before showing the dialog and reads it back after an OK result. The browse button
 * opens a file dialog that starts at the current path, and it writes the chosen file into the box
 * only when that dialog is confirmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ALDATO.Dialogs
{
    /// <summary>
    /// Asks for the program that opens text files: a path typed in or chosen with the browse button.
    /// </summary>
    public class SelectTextEditor : Form
    {
        private readonly TextBox tbPath = new TextBox();

        public SelectTextEditor()
        {
            Text = "Text editor";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 76);

            tbPath.SetBounds(12, 12, 360, 23);
            var btBrowse = new Button { Text = "...", Bounds = new Rectangle(378, 11, 30, 25) };
            btBrowse.Click += btBrowse_Click;
            var btOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(252, 44, 75, 25) };
            var btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(333, 44, 75, 25) };
            Controls.AddRange(new Control[] { tbPath, btBrowse, btOk, btCancel });
            // Enter presses OK and Escape presses Cancel; each button closes the form with its
            // DialogResult.
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        /// <summary>
        /// The path of the text editor program.
        /// </summary>
        public string TextEditor
        {
            get { return tbPath.Text; }
            set { tbPath.Text = value; }
        }

        private void btBrowse_Click(object sender, EventArgs e)
        {
            // The filter lists executables first and offers all files as the second choice.
            using (var dlg = new OpenFileDialog { Filter = "*.exe|*.exe|*.*|*.*", FileName = TextEditor })
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                    TextEditor = dlg.FileName;
            }
        }
    }
}
