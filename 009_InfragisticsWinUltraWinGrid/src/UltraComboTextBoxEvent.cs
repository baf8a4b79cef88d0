namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraCombo
	{
		/// <summary>
		/// The events of the combo's edit portion that InvokeTextBoxEvent passes on as the
		/// combo's own.
		/// </summary>
		internal enum TextBoxEvent
		{
			Click,
			DoubleClick,
			MouseDown,
			MouseHover,
			MouseMove,
			MouseUp,
			MouseWheel
		}
	}
}
