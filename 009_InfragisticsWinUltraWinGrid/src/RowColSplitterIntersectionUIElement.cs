using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element where a column scroll region splitter bar crosses a row scroll region splitter bar;
	/// dragging it moves both splitters.
	/// </summary>
	public class RowColSplitterIntersectionUIElement : SplitterIntersectionUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UIElement object</param>
		/// <param name="colSplitter">The column scroll region splitter bar.</param>
		/// <param name="rowSplitter">The row scroll region splitter bar.</param>
		public RowColSplitterIntersectionUIElement( UIElement parent, SplitterUIElement colSplitter, SplitterUIElement rowSplitter )
			: base( parent, colSplitter, rowSplitter )
		{
		}
	}
}
