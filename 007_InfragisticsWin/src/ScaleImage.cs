/*
 * Lists eight image scaling options, numbered 0 to 7, with Default as the zero value.
 */
namespace Infragistics.Win
{
	public enum ScaleImage
	{
		Default,
		OnlyWhenNeeded,
		Never,
		Always,
		No,
		Yes,
		SystemMetrics,
		UpOrDown
	}
}
