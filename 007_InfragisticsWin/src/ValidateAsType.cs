namespace Infragistics.Win
{
	public enum ValidateAsType
	{
		None,
		Unknown
	}
}
