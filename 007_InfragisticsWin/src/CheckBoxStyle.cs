namespace Infragistics.Win
{
	public enum CheckBoxStyle
	{
		None
	}
}
