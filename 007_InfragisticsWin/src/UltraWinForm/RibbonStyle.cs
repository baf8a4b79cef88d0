namespace Infragistics.Win.UltraWinForm
{
	public enum RibbonStyle
	{
		Office2013,
		Scenic,
		Office2010,
		Fluent
	}
}
