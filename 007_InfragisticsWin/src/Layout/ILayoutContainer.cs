/*
 * What a layout manager asks of its host: bounds and item placement.
 */
using System.Drawing;

namespace Infragistics.Win.Layout
{
	public interface ILayoutContainer
	{
		Rectangle GetBounds(object containerContext);
		void PositionItem(ILayoutItem item, Rectangle rect, object containerContext);
	}
}
