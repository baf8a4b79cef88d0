namespace Infragistics.Win
{
	public enum IMETextStyle
	{
		Default,
		IMENotConverted,
		IMEConverted
	}
}
