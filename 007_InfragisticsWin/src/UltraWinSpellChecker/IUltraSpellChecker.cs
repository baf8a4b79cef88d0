/*
 * A spell checker hook with three calls: one draws a target's errors through the shared draw
 * parameters, and the other two follow an editor into and out of edit mode.
 */
using Infragistics.Win.FormattedLinkLabel;
namespace Infragistics.Win.UltraWinSpellChecker
{
	public interface IUltraSpellChecker
	{
		void DrawErrors(ISpellCheckTarget target, ref UIElementDrawParams drawParams);
		void OnEnterEditMode(EmbeddableEditorBase editor);
		void OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges);
	}
}
