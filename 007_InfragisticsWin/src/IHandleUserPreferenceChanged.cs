/*
 * Handler for Microsoft.Win32 user preference changes, with the same sender and args shape as
 * SystemEvents.UserPreferenceChanged.
 */
using Microsoft.Win32;

namespace Infragistics.Win
{
	public interface IHandleUserPreferenceChanged
	{
		void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e);
	}
}
