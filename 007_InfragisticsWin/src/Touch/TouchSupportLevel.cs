/*
 * Levels of touch support, from None to Gestures to Flicks.
 */
namespace Infragistics.Win.Touch
{
	public enum TouchSupportLevel
	{
		None,
		Gestures,
		Flicks
	}
}
