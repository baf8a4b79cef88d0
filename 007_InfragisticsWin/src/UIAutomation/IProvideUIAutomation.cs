using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UIAutomation
{
	public interface IProvideUIAutomation
	{
		System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider { get; }
	}
}
