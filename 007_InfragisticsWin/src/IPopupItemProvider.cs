using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Peek;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
	public interface IPopupItemProvider
	{
		IPopupItem GetPopupItem(string key);
		string[] GetPopupList();
		string VerifyPopupItemKey(string key);
	}
}
