/*
 * Editor state flags; each member takes its own bit, so members combine with bitwise OR.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	[System.Flags]
	public enum FormattedLinkEditorState
	{
		Selected = 0x1,
		CanRedo = 0x2,
		CanUndo = 0x4,
		Initial = 0x8
	}
}
