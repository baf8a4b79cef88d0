namespace Infragistics.Win.UltraImageEditor
{
	/// <summary>
	/// Handlers receive the raising object as sender and the new virtual mouse position data in e.
	/// </summary>
	public delegate void MouseVirtualPositionChangedEventHandler(object sender, MouseVirtualPositionChangedEventArgs e);
}
