using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	public interface IUIElementTextProvider : IUIElementProvider
	{
		void AdjustTextDisplayRect(DependentTextUIElement element, ref Rectangle displayRect);
		string GetText(DependentTextUIElement element);
		void GetTextPadding(DependentTextUIElement element, ref System.Drawing.Size padding);
		System.Drawing.Text.HotkeyPrefix HotkeyPrefix(DependentTextUIElement element);
		bool IsMultiLine(DependentTextUIElement element);
		bool IsVertical(DependentTextUIElement element);
		bool WrapText(DependentTextUIElement element);
	}
}
