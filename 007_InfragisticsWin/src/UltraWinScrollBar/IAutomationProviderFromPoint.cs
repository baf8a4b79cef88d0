using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UltraWinScrollBar
{
	public interface IAutomationProviderFromPoint
	{
		IRawElementProviderFragment AutomationProviderFromPoint(Point clientPoint);
	}
}
