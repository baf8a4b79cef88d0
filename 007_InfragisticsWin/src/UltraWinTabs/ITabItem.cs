using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTabs
{
	public interface ITabItem
	{
		AccessibleObject AccessibilityObject { get; }
		bool AllowMoving { get; }
		bool Enabled { get; }
		int FixedWidth { get; }
		bool HotTrack { get; }
		Size ImageSize { get; }
		int Index { get; }
		void ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		object Tag { get; set; }
		string Text { get; }
		string ToolTipText { get; }
		bool Visible { get; }
	}
}
