using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AutoEditMode;
using Infragistics.Win.Touch;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	public interface IUltraControl
	{
		Infragistics.Win.AppStyling.ComponentRole ComponentRole { get; }
		IUIElementCreationFilter CreationFilter { get; }
		IUIElementCursorFilter CursorFilter { get; }
		Cursor DefaultCursor { get; }
		IUIElementDrawFilter DrawFilter { get; }
		void FireMouseEnterElement(UIElementEventArgs e);
		void FireMouseLeaveElement(UIElementEventArgs e);
		bool IsFlatMode { get; }
		ISelectionManager SelectionManager { get; }
		bool SupportThemes { get; }
	}
}
