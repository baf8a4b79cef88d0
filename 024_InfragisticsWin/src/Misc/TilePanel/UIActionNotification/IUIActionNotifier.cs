namespace Infragistics.Win.Misc.TilePanel.UIActionNotification
{
	/// <summary>
	/// Exposes the tile panel's notifications of user interface actions.
	/// </summary>
	public interface IUIActionNotifier
	{
		event TileHeaderButtonClickedHandler TileHeaderButtonClicked;
		event TileHeaderButtonClickingHandler TileHeaderButtonClicking;
	}
}
