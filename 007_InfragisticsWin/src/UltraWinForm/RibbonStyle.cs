/*
 * Seven ribbon styles; Office2013 is 0, so unset fields read Office2013.
 */
namespace Infragistics.Win.UltraWinForm
{
	public enum RibbonStyle
	{
		Office2013,
		Scenic,
		Office2010,
		Fluent,
		Office2007,
		Square,
		InOffice2K3
	}
}
