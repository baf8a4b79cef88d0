/*
 * Delegate type for handlers taking a sender and BeforeEditorButtonDropDownEventArgs.
 */
namespace Infragistics.Win.UltraWinEditors
{
	public delegate void BeforeEditorButtonDropDownEventHandler(object sender, BeforeEditorButtonDropDownEventArgs e);
}
