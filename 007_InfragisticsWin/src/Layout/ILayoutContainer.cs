using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Layout
{
	public interface ILayoutContainer
	{
		Rectangle GetBounds(object containerContext);
		void PositionItem(ILayoutItem item, Rectangle rect, object containerContext);
	}
}
