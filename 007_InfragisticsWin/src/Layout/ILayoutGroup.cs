using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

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
