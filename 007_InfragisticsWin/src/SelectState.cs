/*
 * Lists six selection gesture states, numbered 0 to 5; SelectionStrategyBase starts its state
 * field at ExtSelect.
 */
namespace Infragistics.Win
{
	public enum SelectState
	{
		PreDrag,
		ExtSelect,
		PotentialPreDrag,
		CtlClick,
		SingleSelect,
		PreEdit
	}
}
