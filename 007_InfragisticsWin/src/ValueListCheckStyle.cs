namespace Infragistics.Win
{
	public enum ValueListCheckStyle
	{
		None
	}
}
