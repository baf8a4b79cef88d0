using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace ALDATO
{
    /// <summary>
    /// The About window: hosts the about view (WPF) with its view model, and closes when the view
    /// model asks to.
    /// </summary>
    public class AboutBox : Form
    {
        public AboutBox()
        {
            var viewModel = new Dialogs.AboutBoxViewModel();
            viewModel.CloseAboutBox += (sender, e) => Close();
            Text = Properties.Resources.AppName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 420);
            Controls.Add(new ElementHost { Dock = DockStyle.Fill, Child = new Dialogs.AboutBoxView { DataContext = viewModel } });
        }
    }
}
