using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Infragistics;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	public interface IZoomProvider
	{
		Point Offsets { get; }
		float ZoomFactor { get; }
	}
}
