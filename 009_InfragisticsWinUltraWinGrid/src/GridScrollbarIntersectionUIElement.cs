using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Element filling the square where a row scroll region's vertical scrollbar meets a column
	/// scroll region's horizontal scrollbar.
	/// </summary>
	public class GridScrollbarIntersectionUIElement : ScrollbarIntersectionUIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent UIElement object</param>
		public GridScrollbarIntersectionUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
