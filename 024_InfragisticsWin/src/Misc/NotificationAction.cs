namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Notification Action values.
	/// </summary>
	public enum NotificationAction
	{
		None = 0,
		Default,
		SoundOnly,
		MessageBox,
		BalloonTip,
		Image
	}
}
