using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win
{
	public interface IDockingAreaEx : IDockingArea
	{
		DockingAreaPosition Position { get; }
	}
}
