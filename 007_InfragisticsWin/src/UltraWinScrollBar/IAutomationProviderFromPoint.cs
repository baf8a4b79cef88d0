using System.Drawing;
using System.Windows.Automation.Provider;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Returns the UI Automation fragment found at a point in client coordinates.
	/// </summary>
	public interface IAutomationProviderFromPoint
	{
		IRawElementProviderFragment AutomationProviderFromPoint(Point clientPoint);
	}
}
