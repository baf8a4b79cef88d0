using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;

namespace Infragistics.Win
{
	public interface ISupportGlass
	{
		bool HasTransparentRegion { get; }
		Region TransparentRegion { get; }
		void UpdateTransparentRegion();
	}
}
