/*
 * A group of layout items: its own item, visible children, resolved constraints, label span size,
 * and origin conversion between client and absolute coordinates.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	public interface ILayoutGroup
	{
		ILayoutItem GetLayoutItem();
		Hashtable GetResolvedGCs(Hashtable allConstraints);
		List<ILayoutItem> GetVisibleLayoutItems();
		Size LabelSpanSize { get; }
		Point OriginToAbsolute(Point clientOrigin, UIElement containerElement);
		Point OriginToClient(Point absoluteOrigin, UIElement containerElement);
	}
}
