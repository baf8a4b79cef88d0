/*
 * Callback given the chosen color and whether the selection was canceled.
 */
using System.Drawing;
namespace Infragistics.Win
{
	internal delegate void ColorPickerControlSelectionCommittedDelegate(Color color, bool canceled);
}
