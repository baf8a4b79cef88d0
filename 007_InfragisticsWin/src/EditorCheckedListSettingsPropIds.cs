/*
 * Checked-list settings ids; Undefined (zero) is hidden from property grids and IntelliSense.
 */
using System.ComponentModel;
namespace Infragistics.Win
{
	public enum EditorCheckedListSettingsPropIds
	{
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		Undefined,
		ItemCheckArea,
		ListSeparator,
		EditorValueSource
	}
}
