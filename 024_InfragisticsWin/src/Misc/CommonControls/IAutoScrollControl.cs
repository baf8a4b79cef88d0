using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.Misc.CommonControls
{
	/// <summary>
	/// Implemented by a control whose client area is an <see cref="AutoScrollContainerPanel"/>: the
	/// panel reads the scrolling settings of its owner through it.
	/// </summary>
	public interface IAutoScrollControl
	{
		bool AutoScroll { get; set; }
		AutoSizeMode AutoSizeMode { get; set; }
		Control Control { get; }
		ControlUIElementBase ControlElement { get; }
		bool HasMultipleScrollRegions { get; }
		bool HasScrollBarLook { get; }
		string Name { get; }
		RightToLeft RightToLeft { get; }
		ScrollBarLook ScrollBarLook { get; }
		void DirtyControlElement();
	}

	/// <summary>
	/// Gives the <see cref="AutoScrollContainerPanelUnsafeHelper"/> the panel's protected scrolling and
	/// message handling.
	/// </summary>
	internal interface IAutoScrollContainerPanelUnsafe
	{
		void InternalAdjustFormScrollbars(bool enable);
		System.Drawing.Point InternalScrollToControl(Control activeControl);
		void InternalWndProc(ref Message m);
	}
}
