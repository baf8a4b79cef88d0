using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.Layout
{
	public interface ILayoutItem
	{
		bool IsVisible { get; }
		Size MinimumSize { get; }
		Size PreferredSize { get; }
	}
}
