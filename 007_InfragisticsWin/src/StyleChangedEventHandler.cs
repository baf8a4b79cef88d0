namespace Infragistics.Win
{
	public delegate void StyleChangedEventHandler(object sender, StyleChangedEventArgs e);
}
