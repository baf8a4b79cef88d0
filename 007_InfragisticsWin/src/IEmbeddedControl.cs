using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UltraWinToolTip;

namespace Infragistics.Win
{
	public interface IEmbeddedControl
	{
		UIElement OwningElement { get; }
	}
}
