using System.Windows.Forms;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	/// <summary>
	/// Implemented by the navigation bar's elements that its accessible objects describe.
	/// </summary>
	public interface IAccessibleEntity
	{
		AccessibleRole AccessibleRole { get; }
		bool Collapsed { get; }
		string DefaultAction { get; }
		string Description { get; }
		string DisplayName { get; }
		bool Expanded { get; }
		bool Focused { get; }
		bool HotTracked { get; }
		string Name { get; }
		bool Pressed { get; }
		bool Visible { get; }
		void DoDefaultAction();
	}

	/// <summary>
	/// Implemented by the objects that own the navigation bar's settings and appearances.
	/// </summary>
	public interface ISubObjectOwner
	{
		UltraNavigationBar Control { get; }
		void DirtyLocationTextButtonMetrics();
	}
}
