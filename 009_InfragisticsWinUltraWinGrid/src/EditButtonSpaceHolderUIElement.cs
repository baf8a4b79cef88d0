using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Holds the place of a cell's edit button while the button is not shown, so the cell's text
	/// stays where it is when the button appears. It draws nothing of its own.
	/// </summary>
	public class EditButtonSpaceHolderUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element, the cell element</param>
		public EditButtonSpaceHolderUIElement( UIElement parent ) : base( parent )
		{
		}
	}
}
