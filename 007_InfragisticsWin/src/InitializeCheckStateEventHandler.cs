namespace Infragistics.Win
{
	public delegate void InitializeCheckStateEventHandler(object sender, InitializeCheckStateEventArgs e);
}
