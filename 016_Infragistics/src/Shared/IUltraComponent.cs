namespace Infragistics.Shared
{
	/// <summary>
	/// Interface implemented by components that can enable or disable designer change notifications.
	/// </summary>
	public interface IUltraComponent
	{
		/// <summary>
		/// Gets/sets whether change notifications are sent to the designer.
		/// </summary>
		bool DesignerChangeNotificationsEnabled { get; set; }
	}
}
