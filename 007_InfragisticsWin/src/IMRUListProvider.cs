using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation.Stubs;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	public interface IMRUListProvider
	{
		System.Collections.ArrayList MRUList { get; }
		int MaxItems { get; }
		void OnSelectionChangeCommitted(ValueListItem item);
		bool SupportsMRUList { get; }
	}
}
