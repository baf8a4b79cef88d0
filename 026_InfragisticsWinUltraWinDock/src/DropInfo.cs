/*
 * Holds one proposed drop as a value type: its validity, change type, new parent and sibling,
 * point, index and child pane style. Reset restores floating, invalid, new-dock-area defaults, and
 * DockState is derived from DockLocation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Encapsulates the proposed drop layout.
	/// </summary>
	internal struct DropInfo
	{
		private DockedLocation dockLocation;
		public Boolean IsValidLocation;
		public DockChangeType DockType;
		public DockableGroupPane NewParent;
		public DockablePaneBase NewSibling;
		public Point Location;
		public int PaneIndex;
		public ChildPaneStyle PaneStyle;

		/// <summary>
		/// Being a struct, this changes only the instance it is called on, not copies.
		/// </summary>
		public void Reset()
		{
			this.DockLocation = DockedLocation.Floating;
			this.IsValidLocation = false;
			this.DockType = DockChangeType.NewDockArea;
			this.NewParent = null;
			this.NewSibling = null;
			this.PaneIndex = 0;
			this.PaneStyle = ChildPaneStyle.HorizontalSplit;
		}

		public DockedState DockState
		{
			get
			{
				// Every location except Floating, such as a docked edge, yields Docked.
				if (this.dockLocation == DockedLocation.Floating)
					return DockedState.Floating;
				else
					return DockedState.Docked;
			}
		}

		public DockedLocation DockLocation
		{
			get { return this.dockLocation; }
			set
			{
				this.dockLocation = value;
			}
		}
	}
}
