/*
 * Text box that selects all of its text when it is double-clicked.
 */
using System.Windows.Input;

namespace ALDATO.Document_Panels.Measurement
{
    public class TextBoxEx : System.Windows.Controls.TextBox
    {
        protected override void OnMouseDoubleClick(MouseButtonEventArgs e) => SelectAll();
    }
}
