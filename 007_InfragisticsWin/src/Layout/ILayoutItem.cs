/*
 * What FlowLayoutManager reads of an item: visibility, minimum and preferred size.
 */
using System.Drawing;

namespace Infragistics.Win.Layout
{
	public interface ILayoutItem
	{
		bool IsVisible { get; }
		Size MinimumSize { get; }
		Size PreferredSize { get; }
	}
}
