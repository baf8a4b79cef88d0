using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Layout
{
	public interface ILayoutChildItem
	{
		ILayoutGroup AssociatedGroup { get; }
		ILayoutGroup GetDropGroup(GridBagLayoutDragStrategy.DropLocation dropLocation);
		ILayoutGroup ParentGroup { get; }
	}
}
