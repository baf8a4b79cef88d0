/*
 * Items whose check states are read and set by integer index, with a CheckStateChanged event, an
 * Enabled flag and a settable untyped IList Value. GetText turns a list of values into one string
 * using the separator the caller passes.
 */
using System.Windows.Forms;

namespace Infragistics.Win
{
	public interface ICheckedItemList
	{
		CheckStyle CheckBoxStyle { get; }
		event EditorCheckedListSettings.CheckStateChangedHandler CheckStateChanged;
		bool Enabled { get; }
		CheckState GetCheckState(int index);
		string GetText(System.Collections.IList values, string listSeparator);
		void SetCheckState(int index, CheckState checkState);
		System.Collections.IList Value { get; set; }
	}
}
