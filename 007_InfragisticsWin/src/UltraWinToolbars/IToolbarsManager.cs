using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	public interface IToolbarsManager
	{
		event EventHandler Disposed;
		System.Windows.Forms.Control DockWithinContainer { get; }
		event EventHandler FormActivationChanged;
		Infragistics.Win.UltraWinToolbars.FormDisplayStyle FormDisplayStyle { get; }
		event EventHandler FormDisplayStyleChanged;
		Infragistics.Win.UltraWinToolbars.FormDisplayStyle GetFormDisplayStyle(System.Windows.Forms.Form mdiCildForm);
		bool IsFormActive { get; }
		bool IsGlassSupported { get; }
		bool ProcessPreFilterMessage(ref System.Windows.Forms.Message msg);
		void ResolveFormBorderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		int RoundedFormBorderWidth { get; }
		Infragistics.Win.UltraWinToolbars.ToolbarFormBorderStyle ToolbarFormBorderStyle { get; }
		event EventHandler ToolbarFormBorderStyleChanged;
	}
}
