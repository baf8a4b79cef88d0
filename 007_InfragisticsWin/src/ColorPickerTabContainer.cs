using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Subclassed TabControl so as to control the keyboard input
	/// </summary>
	internal class ColorPickerTabContainer: TabControl
	{		
		protected override bool IsInputKey(Keys keyData)
		{
			// We have to handle the escape key since we have to know if its pressed
			// and we prevent it from getting to the color editor, this can't be pre processed in
			// the TabbedColorPicker since we never had focus, we had to allow the child control 
			// to get it first.

			if (keyData == Keys.Escape )
				return true;

			// Treating Escape as an input key makes the tab control receive it as a KeyDown
			// instead of letting the dialog consume it.
			return base.IsInputKey(keyData);
		}
	}
}
