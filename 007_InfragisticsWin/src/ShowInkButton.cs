/*
 * Choices for the ink button; Default is value 0, so an unset field holds Default.
 */
namespace Infragistics.Win
{
	public enum ShowInkButton
	{
		Default,
		Never,
		Always,
		WhenInkAvailable
	}
}
