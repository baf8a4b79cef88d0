namespace Infragistics.Win
{
	public enum OverlayOrientation
	{
		Vertical
	}
}
