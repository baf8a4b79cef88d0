namespace Infragistics.Win
{
	public delegate void BeforeCheckStateChangedEventHandler(object sender, BeforeCheckStateChangedEventArgs e);
}
