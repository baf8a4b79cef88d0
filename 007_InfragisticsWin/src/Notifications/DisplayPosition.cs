/*
 * Names the corner positions a display position setting can take, with Default as the zero value.
 */
namespace Infragistics.Win.Notifications
{
	public enum DisplayPosition
	{
		Default,
		TopRight,
		BottomLeft,
		BottomRight,
		TopLeft
	}
}
