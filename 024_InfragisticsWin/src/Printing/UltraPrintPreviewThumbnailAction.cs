/*
 * Names the commands a print preview thumbnail runs: scrolling, moving between pages and zooming,
 * numbered from zero in declared order.
 */
namespace Infragistics.Win.Printing
{
	/// <summary>
	/// Ultra Print Preview Thumbnail Action values.
	/// </summary>
	public enum UltraPrintPreviewThumbnailAction
	{
		ScrollPageUp = 0,
		ScrollToTop,
		ScrollPageDown,
		ScrollToBottom,
		ScrollUp,
		ScrollDown,
		ScrollToPreviousPage,
		ScrollToNextPage,
		ScrollPageLeft,
		ScrollPageRight,
		ScrollToLeft,
		ScrollToRight,
		ScrollLeft,
		ScrollRight,
		ScrollToFirstPage,
		ScrollToLastPage,
		ZoomIn,
		ZoomOut
	}
}
