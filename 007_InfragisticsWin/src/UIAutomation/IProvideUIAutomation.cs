/*
 * Lets a type hand out its UI Automation fragment provider through one read-only property.
 */
namespace Infragistics.Win.UIAutomation
{
	public interface IProvideUIAutomation
	{
		System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider { get; }
	}
}
