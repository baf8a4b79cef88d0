/*
 * Names the values a display area setting can take; Default comes first, so it is the zero value.
 */
namespace Infragistics.Win.Notifications
{
	public enum DisplayArea
	{
		Default,
		Text,
		Image,
		ImageArea,
		Automatic,
		TextArea,
		Auto,
		ByPassArea,
		Icon,
		IconArea,
		ImageAreaAndCloseToContent,
		NonItemArea,
		SubTextLeft,
		TopRight,
		Whole
	}
}
