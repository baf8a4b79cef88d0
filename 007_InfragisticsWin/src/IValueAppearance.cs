namespace Infragistics.Win
{
	public interface IValueAppearance
	{
	}
}
