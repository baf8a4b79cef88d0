namespace Infragistics.Win
{
	public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);
}
