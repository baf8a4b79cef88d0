/*
 * Internal to the assembly: a color picker child takes keys through ProcessKey and holds a
 * settable selection-committed delegate.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	internal interface IColorPickerChildControl
	{
		bool ProcessKey(Keys keyData);
		ColorPickerControlSelectionCommittedDelegate SelectionCommittedDelegate { get; set; }
	}
}
