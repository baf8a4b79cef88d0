using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	/// <summary>
	/// The control that shows the tab strip of one tab group on the MDI parent, above its MDI client area.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class MdiTabGroupControl : UltraControlBase
	{
		#region Private Vars

		private MdiTabGroup tabGroup;
		private MdiTabGroupControlUIElement controlElement;

		#endregion Private Vars

		#region Constructor

		/// <summary>Creates the tab strip of the group.</summary>
		public MdiTabGroupControl(MdiTabGroup tabGroup)
		{
			this.tabGroup = tabGroup;
			this.SetStyle(ControlStyles.Selectable, false);
			this.TabStop = false;
			this.Dock = DockStyle.Top;
			this.Height = 24;
		}

		#endregion Constructor

		#region Properties

		/// <summary>The tab group of the strip.</summary>
		public MdiTabGroup TabGroup
		{
			get { return this.tabGroup; }
		}

		/// <summary>The UI element of the strip.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null)
					this.controlElement = new MdiTabGroupControlUIElement(this);

				return this.controlElement;
			}
		}

		#endregion Properties

		#region Methods

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childId)
		{
			this.AccessibilityNotifyClients(accEvent, childId);
		}

		/// <summary>Shows the context menu of the tab under the mouse on a right click.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

			if (e.Button != MouseButtons.Right || this.tabGroup.Manager == null || !this.tabGroup.HasTabManager)
				return;

			UIElement element = this.tabGroup.TabManager.TabElementFromPoint(new Point(e.X, e.Y));
			MdiTab tab = element != null ? element.GetContext(typeof(ITabItem), true) as MdiTab : null;

			if (tab != null)
				this.tabGroup.Manager.ShowContextMenu(tab, this, new Point(e.X, e.Y));
		}

		/// <summary>Lays the tabs out again for the new size.</summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);

			if (this.tabGroup.HasTabManager)
				this.tabGroup.DirtyTabManager(MdiTabGroup.TabManagerChangeType.AllMetrics | MdiTabGroup.TabManagerChangeType.Invalidate);
		}

		#endregion Methods

		#region MdiTabGroupControlUIElement

		/// <summary>
		/// The main element of the strip: it holds the tab area element of the group's tab manager.
		/// </summary>
		public class MdiTabGroupControlUIElement : ControlUIElementBase
		{
			/// <summary>Creates the element of the strip.</summary>
			public MdiTabGroupControlUIElement(MdiTabGroupControl control) : base(control, control)
			{
			}

			/// <summary>Places the tab area over the whole strip.</summary>
			protected override void PositionChildElements()
			{
				MdiTabGroupControl control = (MdiTabGroupControl)this.Control;
				UIElement tabArea = control.TabGroup.TabManager.CreateTabAreaUIElement(this);

				this.ChildElements.Clear();
				tabArea.Rect = this.RectInsideBorders;
				this.ChildElements.Add(tabArea);
			}
		}

		#endregion MdiTabGroupControlUIElement
	}
}
