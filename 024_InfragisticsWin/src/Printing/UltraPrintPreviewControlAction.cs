/*
 * Names the commands a print preview control runs: scrolling, page moves, zoom and view history.
 */
namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Ultra Print Preview Control Action values.
	/// </summary>
	public enum UltraPrintPreviewControlAction
	{
		ScrollPageUp = 0,
		ScrollToTop,
		ScrollPageDown,
		ScrollToBottom,
		ScrollUp,
		ScrollDown,
		ZoomIn,
		ZoomOut,
		ScrollToPreviousPage,
		ScrollToNextPage,
		ScrollPageLeft,
		ScrollPageRight,
		ScrollToLeft,
		ScrollToRight,
		ScrollLeft,
		ScrollRight,
		/// <summary>
		/// These three act on the list of earlier views.
		/// </summary>
		PreviousView,
		NextView,
		ClearViewHistory,
		ScrollToFirstPage,
		ScrollToLastPage
	}
}
