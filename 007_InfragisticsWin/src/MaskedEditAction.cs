/*
 * Masked edit actions: caret and section moves, pivot, clipboard, deletion and insert-mode toggle.
 */
namespace Infragistics.Win
{
	public enum MaskedEditAction
	{
		SetPivot,
		AfterLastCharacter,
		Backspace,
		Copy,
		Cut,
		Delete,
		Paste,
		FirstCharacter,
		NextSection,
		SelectSection,
		PrevSection,
		DownKeyAction,
		NextCharacter,
		PrevCharacter,
		ToggleInsertionMode,
		UpKeyAction
	}
}
