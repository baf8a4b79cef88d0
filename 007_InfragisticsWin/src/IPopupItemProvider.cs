/*
 * Looks up popup items by string key, lists the popup keys and returns a string from
 * VerifyPopupItemKey.
 */
namespace Infragistics.Win
{
	public interface IPopupItemProvider
	{
		IPopupItem GetPopupItem(string key);
		string[] GetPopupList();
		string VerifyPopupItemKey(string key);
	}
}
