using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using View = gdml.Nodes.V01_00.View;

namespace gdml.Dialogs
{
    /// <summary>
    /// Asks for the name of a new camera (view): OK is enabled for a name that no view of the
    /// list has yet.
    /// </summary>
    public class NewCameraDialog : Form
    {
        private readonly TextBox tbName = new TextBox();
        private readonly Button btOk;
        private IEnumerable<View> views = Enumerable.Empty<View>();

        public NewCameraDialog()
        {
            Text = "New camera";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(300, 76);

            tbName.SetBounds(12, 12, 276, 23);
            tbName.TextChanged += (s, e) => btOk.Enabled = IsNewName(NewName);
            btOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(132, 44, 75, 25), Enabled = false };
            var btCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(213, 44, 75, 25) };
            Controls.AddRange(new Control[] { tbName, btOk, btCancel });
            AcceptButton = btOk;
            CancelButton = btCancel;
        }

        /// <summary>The name typed in, without surrounding blanks.</summary>
        public string NewName => tbName.Text.Trim();

        /// <summary>The views whose names are taken.</summary>
        public void SetViewList(IEnumerable<View> views)
        {
            this.views = views ?? Enumerable.Empty<View>();
            btOk.Enabled = IsNewName(NewName);
        }

        private bool IsNewName(string name)
        {
            return name.Length > 0 && !views.Any(v => string.Equals(v.ViewName, name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
