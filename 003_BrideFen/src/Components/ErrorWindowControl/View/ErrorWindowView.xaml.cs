/*
 * WPF code-behind that loads its XAML and counts the items its log view displays.
 */
using System.Windows.Controls;

namespace BrideFen.Components.ErrorWindowControl.View {
    public partial class ErrorWindowView : UserControl {
        public ErrorWindowView() {
            // Assigns logEventView, which GetNumberDisplayedItems reads.
            InitializeComponent();
        }


        public int GetNumberDisplayedItems() {
            return logEventView.DisplayItemCollection.Count;
        }
    }
}
