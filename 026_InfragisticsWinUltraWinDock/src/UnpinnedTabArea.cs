using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;			// resourceManager
using System.Collections;			// SubObjectCollectionBase
using System.ComponentModel.Design;			// DesignerCollection

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock.Design;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Control that represents an unpinned dock area.
	/// </summary>	
	[ToolboxItem(false)]
	[Designer("Infragistics.Win.UltraWinDock.Design.UnpinnedTabAreaControlDesigner, " + AssemblyRef.InfragisticsWinUltraWinDockDesign, typeof(IDesigner))]
	public class UnpinnedTabArea : DockControlBase, IDockingArea, IUltraControlElement
	{
		#region Member Variables
		private UnpinnedTabAreaUIElement controlElement = null;
		private TabGroupsCollection tabGroups = null;
		internal const int ExtraSpace = 2;

		/// <summary>
		/// The minimum space (in pixels) between two tab groups.
		/// </summary>
		internal const int InterGroupSpace = 11;
		#endregion

		#region Constructor
		/// <summary>
		/// Public constructor.
		/// </summary>
		public UnpinnedTabArea()
		{
			// Fixed width and height stop the control from resizing itself; UpdateSize sets the
			// size explicitly from the tab extent.
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);

			//We don't want this control selectable.
			//
			this.SetStyle(ControlStyles.Selectable, false);
			
			#region ClickEvent
			// Standard click is kept but double-click is turned off, so two quick clicks on a tab
			// arrive as two separate clicks.
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, false);
			#endregion ClickEvent

			this.UpdateStyles();
		}
		#endregion

		#region ControlUIElement

		/// <summary>
		/// Returns the main UIElement for the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if (this.controlElement == null) 
				{
					// The element is created lazily and only once an owner exists; before that
					// this returns null.
					if (this.Owner != null)
						this.controlElement = new UnpinnedTabAreaUIElement(this, this.Owner as UltraDockManager);
				}

				return this.controlElement;
			}
		}
		#endregion //ControlUIElement

		#region TabGroups
		internal TabGroupsCollection TabGroups
		{
			get {
				if (this.tabGroups == null)
					this.tabGroups = new TabGroupsCollection();
				return this.tabGroups;
			}
		}
		#endregion

		#region IsVertical
		internal bool IsVertical
		{ 
			get 
			{ 
				return this.Dock == DockStyle.Left || this.Dock == DockStyle.Right;
			}
		}
		#endregion

		#region Manager
		[Browsable(false)]
		public UltraDockManager Manager
		{
			get 
			{
				return this.Owner as UltraDockManager;
			}
		}
		#endregion

		#region HasControlUIElement
		/// <summary>
		/// Indicates if the control has a control element.
		/// </summary>
		protected internal override bool HasControlUIElement
		{
			get
			{ 
				// Checks the field first so that this query never creates the element as a side
				// effect.
				return this.controlElement != null && this.ControlUIElement != null;
			}
		}
		#endregion

		#region OnSubObjectPropertyChanged
		/// <summary>
		/// Method invoked when a property of a subobject has been changed.
		/// </summary>
		/// <param name="propChange">Provides the information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// mark the child elements dirty so the changes in properties will 
			// be picked up.
			//
			this.ControlUIElement.DirtyChildElements(true);
		}
		#endregion //OnSubObjectPropertyChanged

		#region AddUnpinnedPane
		internal void AddUnpinnedPane(DockableControlPane pane)
		{
			// While a pane is being promoted to its parent group its tab is left where it is; the
			// promotion handles the move.
			if (pane.IsPromotingToParentGroup == true)
				return;

			DockableGroupPane group = pane.Parent;
			UnpinnedTabManager info = this.TabGroups.TabInfoFromPane(group);

			// There is one tab manager per group pane in this area; the first unpinned pane of a
			// group creates it and hooks up its change notifications.
			if (info == null)
			{
				info = new UnpinnedTabManager(group);
				info.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.TabGroups.Add(info);
			}
			// The tab moves from the group's docked tab strip to the unpinned strip, so it is
			// never in both at once.
			group.TabInfo.Tabs.Remove(pane.Tab);
			pane.ResetTabItemTag();
			// The Contains check keeps the tab from being added twice and the change handler from
			// being attached twice when the same pane is unpinned again.
			if (info.Tabs.Contains(pane.Tab) == false)
			{
				info.Tabs.Add(pane.Tab);
				pane.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			info.SelectedTabItem = pane;

			// Make sure the first visible tab is the first one displayed.
			//
			if (info.FirstVisibleTabItem != null)
				info.FirstDisplayedTabItem = info.FirstVisibleTabItem;

			// The TabInfo will claim that the size is the same as when the tabs
			// were in the control area even though the client area would be
			// different.
			//
			info.Dirty(true, false, true);

			this.UpdateSize();
		}
		#endregion //AddUnpinnedPane

		#region RemoveUnpinnedPane

		internal void RemoveUnpinnedPane(DockableControlPane pane)
		{
			if (pane.IsPromotingToParentGroup == true)
				return;

			DockableGroupPane group = pane.Parent; 
			UnpinnedTabManager info = this.TabGroups.TabInfoFromPane(group);

			// Assumes the group already has a tab manager in this area; a pane whose group was
			// never unpinned here would make info null.
			info.Tabs.Remove(pane.Tab);
			pane.ResetTabItemTag();

			// When the last tab of a group leaves, its manager is removed, unhooked and disposed,
			// so at most one manager per group remains.
			if (info.Tabs.Count == 0)
			{
				this.TabGroups.Remove(info);
				info.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				info.Dispose();
			}
			else
			{
				// The TabInfo will claim that the size is the same as when the tabs
				// were in the control area even though the client area would be
				// different.
				//
				info.Dirty(true, true, false);
			}

			pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			int index = -1;
			// The pane's visible index in the group decides where its tab goes back in the docked
			// strip, clamped to the current tab count.
			index = group.GetVisibleIndexOf(pane);
			if (group.TabInfo.Tabs.Contains(pane.Tab) == false)
				group.TabInfo.Tabs.Insert(Math.Min(index, group.TabInfo.Tabs.Count), pane.Tab);

			//note - called this because Dirty only calls UpdateSize if visible
			this.UpdateSize();
		}
		#endregion //RemoveUnpinnedPane

		#region UpdateSize
		internal void UpdateSize()
		{
			// With no groups the area collapses to zero along its docked axis and hides itself.
			if (this.TabGroups.Count == 0)
			{
				if (this.IsVertical)
					this.Width = 0;
				else
					this.Height = 0;
				this.Visible = false;
				return;
			}

			int largestSizeOfTabGroup = 0;
			// The TabInfo will claim that the size is the same as when the tabs
			// were in the control area even though the client area would be
			// different. It will need the available size to determine how 
			// many tabs it can fit.
			//
			// get the min required extent of the tab group with the most number of
			// tabs or largest desired size along its scrolling axes
			foreach (UnpinnedTabManager info in this.TabGroups)
			{
				// First pass: each group measures its required extent against the whole virtual
				// screen with an automatic tab height, so the result does not depend on the
				// current client size.
				info.AvailableSize = SystemInformation.VirtualScreen.Size;
				info.TabHeight = -1;
				largestSizeOfTabGroup = Math.Max(info.GetRequiredExtent(), largestSizeOfTabGroup);
			}
			// set each group's tab height to the exact height
			// Note: the y coord of the SizingRectangle (which will be used
			// in the calc of the size of the tab area) is the same
			// for all tab groups, so all the tab groups will have the same
			// height
			foreach (UnpinnedTabManager info in this.TabGroups)
			{
				// Second pass: every group gets the largest extent as its tab height, so all
				// groups line up at one thickness.
				info.AvailableSize = info.GetRequiredSize();
				info.TabHeight = largestSizeOfTabGroup;
			}
			
			// calculate size
			largestSizeOfTabGroup += UnpinnedTabArea.ExtraSpace;
			
			UIElementBorderWidths borders = Infragistics.Win.DrawUtility.CalculateBorderWidths(this.Manager.BorderStyleUnpinnedTabAreaResolved, 
				Border3DSide.All, 
				this.ControlUIElement);
			if (this.IsVertical)
			{
				largestSizeOfTabGroup += borders.Left + borders.Right;
				this.Width = largestSizeOfTabGroup;
			}
			else
			{
				largestSizeOfTabGroup += borders.Top + borders.Bottom;
				this.Height = largestSizeOfTabGroup;
			}

			// The area is sized even when the manager keeps it hidden, so making it visible later
			// needs no resize.
			this.Visible = this.Manager.IsUnpinnedTabAreaVisible(this);
			
			// mark the child elements dirty so they are repositioned
			this.ControlUIElement.DirtyChildElements();
		}
		#endregion

		#region ContainsPane
		internal bool ContainsPane(DockableControlPane pane)
		{
			DockableGroupPane group = pane.Parent; 
			UnpinnedTabManager info = this.TabGroups.TabInfoFromPane(group);

			return info != null;
		}
		#endregion

		#region ProcessRemovedGroupPane
		internal bool ProcessRemovedGroupPane(DockableGroupPane group)
		{
			UnpinnedTabManager info = this.TabGroups.TabInfoFromPane(group);

			if (info == null)
				return false;

			// When a on-demand pane is removed it will be removed from the unpinned
			// tab groups. The selected pane is determined by getting the SelectedTabItem
			// from the group but it was being done after the tabs were changed. Therefore
			// the group would be the active group losing the selected pane. When a
			// unpinned pane is removed, we need to check the removed groups tab info.
			//
			DockableControlPane selectedPane = null;
			// While SelectedTabItem is read, the first tab's parent briefly points at the removed
			// tab manager, so the selection comes from that manager and not from the group's
			// current tabs.
			if (info.Tabs.Count > 0)
			{
				DockablePaneBase tabItem = info.Tabs[0] as DockablePaneBase;
				tabItem.Parent.TemporaryUnpinnedTabInfo = info;
				selectedPane = info.SelectedTabItem as DockableControlPane;
				tabItem.Parent.TemporaryUnpinnedTabInfo = null;
			}

			// The manager is removed before its tabs are added again, so AddUnpinnedPane builds a
			// new manager for the panes' current parent group.
			this.TabGroups.Remove(info);

			// this is quite limited because we only support a single unpinned group
			// per group, but, that is precisely because we remove the tab group
			// anytime the unpinned count goes to zero within a group. 
			foreach (ITabItem tab in info.Tabs)
			{
				DockableControlPane pane = tab as DockableControlPane;
				pane.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// Each pane is unhooked before it is added again, because AddUnpinnedPane attaches
				// the handler again and that would otherwise fire twice.
				this.AddUnpinnedPane(pane);
			}

			if (selectedPane != null)
				this.VerifyPaneIsSelected(selectedPane);

			info.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			info.Dispose();

			return true;
		}

		#endregion //ProcessRemovedGroupPane

		#region VerifyPaneIsSelected

		internal void VerifyPaneIsSelected(DockableControlPane pane)
		{
			// Panes that are pinned and not in the middle of unpinning are ignored, so this cannot
			// select a docked pane in the unpinned strip.
			if (pane == null || (!pane.IsUnpinned && !pane.IsUnpinning))
				return;

			UnpinnedTabManager info = this.TabGroups.TabInfoFromPane(pane.Parent);
			if (info == null)
				return;

			info.SelectedTabItem = pane;
		}
		#endregion //VerifyPaneIsSelected

		#region IDockingArea implementation

		int IDockingArea.PriorityLevel  
		{
			get
			{
				// Left and right areas rank above top and bottom; any other dock style gives
				// priority 0.
				switch (this.Dock)
				{
					case DockStyle.Left:
					case DockStyle.Right:
						return 300;
					case DockStyle.Top:
					case DockStyle.Bottom:
						return 200;
				}
				return 0;
			}
		}
		#endregion

		#region IUltraControlElement Members

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		#endregion
	}
}
