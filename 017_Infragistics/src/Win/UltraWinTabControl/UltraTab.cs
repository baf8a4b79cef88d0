using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTab : KeyedSubObjectBase, ITabItem
	{
		public UltraTab() { }
		internal UltraTab( UltraTabControlBase tabControl ) { }
		internal UltraTab( UltraTabControlBase tabControl, string key ) : base( key ) { }
		internal UltraTab( UltraTabStripControl tabControl, int index ) { }

		AccessibleObject ITabItem.AccessibilityObject { get { return null; } }
		bool ITabItem.AllowMoving { get { return false; } }
		bool ITabItem.Enabled { get { return false; } }
		int ITabItem.FixedWidth { get { return 0; } }
		bool ITabItem.HotTrack { get { return false; } }
		Size ITabItem.ImageSize { get { return Size.Empty; } }
		int ITabItem.Index { get { return 0; } }
		void ITabItem.ResolveAppearance( TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) { }
		string ITabItem.Text { get { return null; } }
		string ITabItem.ToolTipText { get { return null; } }
		bool ITabItem.Visible { get { return false; } }
	}
}
