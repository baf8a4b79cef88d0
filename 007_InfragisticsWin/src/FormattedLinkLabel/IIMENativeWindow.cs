/*
 * IME window contract tied to a FormattedLinkEditor through SetEditor; the two composition calls
 * each return a bool.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
	public interface IIMENativeWindow
	{
		bool CancelComposition();
		bool CompleteComposition();
		void SetEditor(FormattedLinkEditor editor);
		void VerifySelectionIsInComposition();
	}
}
