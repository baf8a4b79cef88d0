using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinProgressBar
{
	public interface IProgressBarInfoEx : IProgressBarInfo
	{
		PercentSettingsCollection PercentSettings { get; }
	}
}
