using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ALDATO.Dialogs
{
    /// <summary>
    /// The Help-About window: hosts the WPF about view with its view model (versions, build,
    /// licence data, links) and closes when the view model asks.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            var viewModel = new AboutBoxViewModel();
            viewModel.CloseAboutBox += (sender, e) => Close();
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = new AboutBoxView { DataContext = viewModel } });
            Text = Properties.Resources.AppName;
            ClientSize = new Size(520, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
