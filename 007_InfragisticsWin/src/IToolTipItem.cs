/*
 * Builds ToolTipInfo from the mouse position, the current element, the previous tooltip element
 * and the existing info.
 */
using System.Drawing;

namespace Infragistics.Win
{
	public interface IToolTipItem
	{
		ToolTipInfo GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo);
	}
}
