namespace Infragistics.Win.UltraMessageBox
{
	/// <summary>
	/// CANCEL is 0 and Cancel is 8. Names that differ only in case are separate members with
	/// separate values.
	/// </summary>
	public enum MessageBoxButtonType
	{
		CANCEL,
		HELP,
		OK,
		RETRY,
		ABORT,
		IGNORE,
		NO,
		YES,
		Cancel
	}
}
