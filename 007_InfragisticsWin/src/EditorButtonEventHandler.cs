namespace Infragistics.Win
{
	public delegate void EditorButtonEventHandler(object sender, Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e);
}
