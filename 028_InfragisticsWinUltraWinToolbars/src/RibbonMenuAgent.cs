/*
 * Drives ribbon drop-down menus: the pages of a minimized ribbon's tabs, collapsed or popup-tool
 * ribbon groups, and the auto-hide ribbon. The shared base builds the popup in GetPopupControl. It
 * sizes the popup from the subclass's CalculateRequiredDropDownSize and places a dock area inside
 * it, which takes the ribbon's controls once DropDownBegin runs. On close, on failure and on a
 * cancelled pending drop-down, PerformCleanup resets the focused item, the active tool and the
 * capture, then disposes that dock area. Keyboard navigation tracks a focused RibbonItem per
 * agent. Each subclass supplies its owner, sizing, containment test, events and mnemonic handling.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using System.Collections.Generic;
using Infragistics.Win.AppStyling;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region RibbonMenuAgentBase

	/// <summary>
	/// Holds the popup's dock area and keyboard-focused item, shared by the tab, group and
	/// auto-hide agents.
	/// </summary>
	internal abstract class RibbonMenuAgentBase : MenuAgentBase
	{
		#region Private Members

		/// <summary>
		/// Exists only while a popup is built; GetPopupControl creates it and DisposeDockArea nulls
		/// it again.
		/// </summary>
		private UltraToolbarsDockArea dockArea;
		/// <summary>
		/// The item that keyboard navigation has activated inside this popup, or null when nothing
		/// is focused.
		/// </summary>
		private RibbonItem itemWithFocus;

		#endregion //Private Members

		#region Constructor

		protected RibbonMenuAgentBase(UltraToolbarsManager toolbarsManager)
			: base(toolbarsManager)
		{
		}

		#endregion //Constructor

		#region Abstract/Virtual Methods/Properties

		/// <summary>
		/// Compared with ToolbarsManager.ToolOwnerWithCapture in PerformCleanup, so capture is
		/// released only when this agent's tab, group or ribbon holds it.
		/// </summary>
		protected abstract object RootToolOwner { get; }
		/// <summary>
		/// GetPopupControl clips the popup to a border region only when this style is a rounded
		/// one.
		/// </summary>
		protected internal abstract UIElementBorderStyle BorderStyleRegion { get; }

		#endregion //Abstract/Virtual Methods/Properties

		#region Internal Properties

		internal UltraToolbarsDockArea DockArea { get { return this.dockArea; } }

		internal RibbonItem ItemWithFocus
		{
			get { return this.itemWithFocus; }
			// Deactivates the previous item before activating the new one and invalidates both so
			// each repaints its state. Assigning null just clears focus, and reassigning the same
			// item deactivates and then reactivates it.
			set
			{
				RibbonItem oldValue = this.itemWithFocus;
				this.itemWithFocus = value;

				if (null != oldValue)
				{
					oldValue.Deactivate();
					oldValue.Invalidate();
				}

				if (null != this.itemWithFocus)
				{
					this.itemWithFocus.Activate();
					this.itemWithFocus.Invalidate();
				}
			}
		}

		#endregion Internal Properties

		#region Private Methods

		#region DisposeDockArea

		/// <summary>
		/// Passes false to ReparentContainedControls, the reverse of the true passed in
		/// DropDownBegin, before hiding and disposing. Nulling the field makes repeated calls do
		/// nothing.
		/// </summary>
		private void DisposeDockArea()
		{
			if (null != this.dockArea)
			{
				this.dockArea.ReparentContainedControls(false);
				this.dockArea.Visible = false;
				this.dockArea.Dispose();
				this.dockArea = null;
			}
		}

		#endregion DisposeDockArea

		#endregion //Private Methods

		#region Internal Methods

		/// <summary>
		/// Subclasses call this first, then add their own steps. The focused item is deactivated
		/// without Invalidate, unlike the ItemWithFocus setter. The active tool is cleared only
		/// when ContainsTool says it belongs to this menu, so tools elsewhere keep their state.
		/// </summary>
		internal virtual void PerformCleanup()
		{
			if (null != this.itemWithFocus)
			{
				this.itemWithFocus.Deactivate();
				this.itemWithFocus = null;
			}

			if (null != this.ToolbarsManager.ActiveTool && this.ContainsTool(this.ToolbarsManager.ActiveTool))
				this.ToolbarsManager.InternalSetActiveTool(null, false, false);

			if (this.ToolbarsManager.ToolOwnerWithCapture == this.RootToolOwner)
				this.ToolbarsManager.ToolOwnerWithCapture = null;

			this.DisposeDockArea();
		}

		#endregion //Internal Methods

		#region Base Class Overrides

		#region AfterDropDown

		protected internal override void AfterDropDown()
		{
			// Drop shadows are created before the base class finishes its post-drop-down work.
			this.CreateDropShadows();

			base.AfterDropDown();
		}

		#endregion //AfterDropDown

		#region AreTransitionsEnabled

		internal override bool AreTransitionsEnabled
		{
			get
			{
				// True only when the resolved transition areas include the RibbonTools flag; false
				// when there is no manager.
				return null != this.ToolbarsManager &&
					ToolbarTransitionAreas.None != (this.ToolbarsManager.TransitionAreasResolved & ToolbarTransitionAreas.RibbonTools);
			}
		}

		#endregion //AreTransitionsEnabled

		#region BeforeDropDown

        protected internal override void BeforeDropDown(ref bool cancel)
        {
            // Clears any active tool before the drop-down so that no tool keeps activation while
            // the popup opens.
            this.ToolbarsManager.InternalSetActiveTool(null, false, true);

            // The cancel is set before calling base, so the base class sees a drop-down refused
            // while the manager is in edit mode.
            if (null != this.ToolbarsManager && this.ToolbarsManager.IsInEditMode)
                cancel = true;

            base.BeforeDropDown(ref cancel);
        }

		#endregion //BeforeDropDown

		#region DropDownBegin

		/// <summary>
		/// Called after the <see cref="PopupControl"/> has been shown.
		/// </summary>
		protected override void DropDownBegin()
		{
			base.DropDownBegin();

			// Controls move into the dock area only after the base has shown the popup.
			if (null != this.dockArea)
				this.dockArea.ReparentContainedControls(true);


		}

		#endregion //DropDownBegin

		#region DropDownBorderStyle

		internal override UIElementBorderStyle DropDownBorderStyle
		{
			// The base menu draws no border; the group agent overrides this for the Scenic style.
			get { return UIElementBorderStyle.None; }
		} 

		#endregion //DropDownBorderStyle

		#region DropDownFailed
		/// <summary>
		/// Called when an attempt to dropdown the menu fails.
		/// </summary>
		protected override void DropDownFailed()
		{
			base.DropDownFailed();

			// Runs after base.DropDownFailed so that a failed attempt leaves no dock area, capture
			// or focused item behind.
			this.PerformCleanup();
		} 
		#endregion // FailedDropDown

		#region DropDownRoundedCorners

		internal override Corners DropDownRoundedCorners
		{
			// No rounded corners on the drop-down, independent of BorderStyleRegion, which only
			// drives the clipping region.
			get { return Corners.None; }
		} 

		#endregion //DropDownRoundedCorners

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			// this just to be on the safe side. 
			// we should never reach this point if this is true.
			this.DisposeDockArea();

			// create the popup control that this menu will use
			RibbonMenuControl popup = RibbonMenuControl.Create(this);

			// The size comes from the subclass's CalculateRequiredDropDownSize, so the popup
			// reflects the tab, group or ribbon being shown.
			popup.Size = this.CalculateRequiredDropDownSize();

			// create the dock area that will contain all docked tabs
			// note: even though we do not allow any dockable tabs in ribbon tab dropdowns
			// we still need an area to dock these 
			// controls that we reparent from the toolbars
			this.dockArea = new UltraToolbarsDockArea(this);
			this.dockArea.Name = "DockArea";
			this.dockArea.ToolbarsManager = this.ToolbarsManager;
			
			// size the control
			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.DropDownBorderStyle, DropDownBorderSides, this.ToolbarsManager.UseFlatModeResolved);

			// With zero border widths the dock area fills the client area. Otherwise it is
			// anchored on all sides and inset by each border. For example, a 200x100 client with
			// 1-pixel borders gives bounds (1,1,198,98).
			if (borderWidths.Bottom == 0 && borderWidths.Left == 0 && borderWidths.Right == 0 && borderWidths.Top == 0)
				this.dockArea.Dock = DockStyle.Fill;
			else
			{
				this.dockArea.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
				
				Rectangle clientRect = popup.ClientRectangle;
				Rectangle dockAreaRect = new Rectangle(
					clientRect.X + borderWidths.Left,
					clientRect.Y + borderWidths.Top,
					clientRect.Width - (borderWidths.Left + borderWidths.Right),
					clientRect.Height - (borderWidths.Top + borderWidths.Bottom));

				this.dockArea.Bounds = dockAreaRect;
			}
			
			//anchor/dock the dock area so that it fills the entire popup client 
			// minus the border we draw
			
			// now add the dock area control
			popup.Controls.Add(this.dockArea);

			// always set a region after adding the controls to the popup so that non-client
			// area has time to get set before setting the region
			if (DrawUtility.IsRoundedBorderStyle(this.BorderStyleRegion))
				popup.Region = DrawUtility.CreateBorderRegion(popup.ClientRectangle, this.BorderStyleRegion);

			return popup;
		}
		#endregion // GetPopupControl

		#region OnPendingDropDownCancelled

		protected internal override void OnPendingDropDownCancelled()
		{
			base.OnPendingDropDownCancelled();

			// A pending drop-down that was cancelled still gets the same cleanup as a closed
			// popup.
			this.PerformCleanup();
		} 

		#endregion //OnPendingDropDownCancelled

		#region OnPopupClosed

		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// Cleanup runs before base.OnPopupClosed, so subclasses that call base first raise
			// their close-up events after cleanup.
			this.PerformCleanup();

			base.OnPopupClosed(sender, e);
		}

		#endregion //OnPopupClosed

		#region PopupStyle

		protected internal override PopupStyle PopupStyle
		{
			get { return Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar; }
		} 

		#endregion //PopupStyle

		#region Other

		#region ProcessNavigationKey

		/// <summary>
		/// Enter or Space on a focused tool or dialog box launcher invokes that tool, and the
		/// tool's result is returned. Disabled tools, other item types and other keys go to the
		/// base class.
		/// </summary>
		protected internal override bool ProcessNavigationKey(Keys keyCode)
		{
			switch (keyCode)
			{
				case Keys.Return:
				case Keys.Space:
				{
					if (null != this.ItemWithFocus)
					{
						RibbonItemType itemType = this.ItemWithFocus.ItemType;

						if (itemType == RibbonItemType.RibbonTool ||
							itemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
						
						{
							ToolBase tool = this.ItemWithFocus.Context as ToolBase;

							if (null != tool && tool.EnabledResolved)
								return tool.OnEnterKeyPressed();
						}
					}

					break;
				}
			}

			return base.ProcessNavigationKey(keyCode);
		}

		#endregion // ProcessNavigationKey

		#region ResolveMenuAppearance

        /// <summary>
        /// Left empty, so the menu appearance passed in is returned unchanged.
        /// </summary>
        protected internal override void ResolveMenuAppearance(
            ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object context)
        {
		} 

		#endregion // ResolveMenuAppearance

		#region ShouldFadeOnClose

		protected override bool ShouldFadeOnClose
		{
			// The tab and group menus fade when closing; the auto-hide agent turns this off.
			get { return true; }
		}

		#endregion //ShouldFadeOnClose

		#region ShowSupplementalDropShadows

		protected override bool ShowSupplementalDropShadows
		{
			// Supplemental drop shadows are never shown; only those from CreateDropShadows apply.
			get { return false; }
		}

		#endregion //ShowSupplementalDropShadows

		#endregion Other

		#endregion Base Class Overrides
    }

	#endregion //RibbonMenuAgentBase

	#region RibbonTabMenuAgent

	/// <summary>
	/// Shows the selected tab's page as a drop-down while the ribbon is minimized in legacy mode.
	/// </summary>
	internal class RibbonTabMenuAgent : RibbonMenuAgentBase
	{
		#region Constructors

		internal RibbonTabMenuAgent(Ribbon ribbon)
			: base(ribbon.ToolbarsManager)
		{
			this.ribbon = ribbon;
		}
		#endregion //Constructors

		#region Private Members

		/// <summary>
		/// The ribbon whose selected tab is dropped down; it is set once in the constructor.
		/// </summary>
		Ribbon ribbon;

		#endregion //Private Members

		#region Internal Properties

		internal Ribbon Ribbon { get { return this.ribbon; } }
		/// <summary>
		/// Follows the ribbon's current SelectedTab, so it can change between calls and can be
		/// null.
		/// </summary>
		internal RibbonTab Tab { get { return this.Ribbon.SelectedTab; } }

		#endregion //Internal Properties

		#region Base Class Overrides

		#region AfterDropDown

        protected internal override void AfterDropDown()
        {
            // AfterRibbonTabDropDown fires before the base creates drop shadows and completes the
            // drop-down.
            this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonTabDropDown, new RibbonTabEventArgs(this.Tab));
                
            base.AfterDropDown();
        }

		#endregion //AfterDropDown

		#region BeforeDropDown

        protected internal override void BeforeDropDown(ref bool cancel)
        {
            // event
            BeforeRibbonTabDropDownEventArgs beforeDropDownArgs = new BeforeRibbonTabDropDownEventArgs(this.Tab);
			// The event fires even when cancel is already true.
			this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeRibbonTabDropDown, beforeDropDownArgs);

			// We need to enforce the resolution since the Director can not change the SuspendDropDown
			// property in the before dropdown event.
			if ( !this.ToolbarsManager.EnforceOffice2007Resolution )
				cancel = beforeDropDownArgs.Cancel;

            // if we didnt' get cancelled then proceed...
			if (!cancel)
			{
                // Only a non-cancelled drop-down notifies the legacy-minimized ribbon and scrolls
                // the tab into view.
                if (this.Ribbon.IsMinimized_Legacy)
                    this.Ribbon.OnBeforeTabMenuDropDown();

                // make sure the target tab is visible
				if (null != this.Tab)
					this.Tab.BringIntoView();
			}

            // The base may still set cancel when the manager is in edit mode, after the event has
            // already fired.
            base.BeforeDropDown(ref cancel);
        }

		#endregion //BeforeDropDown

		#region CalculateRequiredDropDownSize

		internal override void CalculateRequiredDropDownSize(out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize)
		{
			// The preferred, preferred-minimum and maximum sizes all equal the ribbon container
			// width by the tab page height, so the popup has one fixed size.
			preferredSize = preferredMinSize = maxSize = new System.Drawing.Size(this.ribbon.RibbonContainerExtent, this.ribbon.Metrics.TabPageHeight);
			minSize = System.Drawing.Size.Empty;
		}

		#endregion //CalculateRequiredDropDownSize

		#region ContainsTool

		/// <summary>
		/// A root tool counts when it is the dialog box launcher of any group on the selected tab.
		/// Any other tool must be owned by a ribbon group within that tab. A null tool gives false.
		/// </summary>
		internal override bool ContainsTool(ToolBase tool)
		{
			// Dialog box launcher tools do not belong to their group.
			if (tool != null && tool.IsRootTool)
			{
                // Any tools that exist in the dialog box launcher of a
                // group should be considered part of the tab.
                for ( int i = 0, count = Tab.Groups.Count; i < count; i++ )
                {
                    if ( Tab.Groups[i].DialogBoxLauncherTool == tool )
                        return true;
                }
			}

			return tool != null &&
				tool.OwnerIsRibbonGroup &&
				tool.IsWithinOwner(this.Tab);
		}

		#endregion //ContainsTool

		#region BorderStyleRegion

		protected internal override UIElementBorderStyle BorderStyleRegion
		{
			get { return this.ribbon.Metrics.TabPageBorderStyle; }
		} 

		#endregion //BorderStyleRegion	

        #region OkToDropDown

        protected internal override bool OkToDropDown
        {
            get
            {
                // Only a selected tab on a legacy-minimized ribbon can drop down.
                return null != this.Tab && this.ribbon.IsMinimized_Legacy;
            }
        }

        #endregion //OkToDropDown	
    
		#region OnPopupClosed

		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// The base closes first, which runs PerformCleanup before the tab area is dirtied and
			// AfterRibbonTabCloseUp fires.
			base.OnPopupClosed(sender, e);

			// invalidate any children to make sure any elements
			// using the state are updated to reflect the change
			UIElement rta = this.Ribbon.GetRibbonElement(typeof(RibbonTabAreaUIElement));
			if (null != rta)
				rta.DirtyChildElements(true);

			if (null != this.ToolbarsManager)
				this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonTabCloseUp, new RibbonTabEventArgs(this.Tab));
		}

		#endregion //OnPopupClosed

		#region PerformCleanup

		internal override void PerformCleanup()
		{
			base.PerformCleanup();

			if (this.ToolbarsManager.ToolOwnerWithCapture == this.Tab)
				this.ToolbarsManager.ToolOwnerWithCapture = null;


            // After the shared cleanup, the ribbon is told that the tab menu closed up.
            this.Ribbon.OnAfterTabMenuCloseUp();
		} 
		#endregion //PerformCleanup

		#region Other

		#region ProcessMnemonic

		protected internal override bool ProcessMnemonic(char charCode)
		{
			// Matches are collected from the whole ribbon, not just the dropped-down tab, so a
			// mnemonic can reach any tool, group or tab.
			List<IProcessMnemonic> tools = new List<IProcessMnemonic>();
			this.Ribbon.GetToolsThatMatchMnemonic(charCode, tools);

			List<RibbonGroup> groups = new List<RibbonGroup>();
			this.Ribbon.GetGroupsThatMatchMnemonic(charCode, groups);

			List<RibbonTab> tabs = new List<RibbonTab>();
			this.Ribbon.GetTabsThatMatchMnemonic(charCode, tabs);

			// Get the total count of tools, groups and tabs that are matching the mnemonic and if there is only 
			// one tool amongst those activate it right away without raising the mnemonic applying events.
			// 
            int totalCount = tools.Count + groups.Count + tabs.Count;

            // Tools take priority, then groups, then tabs; the first handler that returns true
            // ends the search.
            if ( this.ToolbarsManager.ProcessMnemonicForTools( tools, totalCount ) )
                return true;

            if ( this.ToolbarsManager.ProcessMnemonicForGroups( groups ) )
                return true;

            return this.ToolbarsManager.ProcessMnemonicForTabs( tabs );
		} 

		#endregion //ProcessMnemonic

		#region ProcessNavigationKey

		protected internal override bool ProcessNavigationKey(Keys keyCode)
		{
			switch (keyCode)
			{
				case Keys.Tab:
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				{
					// itemWithFocus starts as the current item, so if no branch replaces it the
					// focus is reassigned unchanged.
					RibbonItem itemWithFocusOld = this.ItemWithFocus;
					RibbonItem itemWithFocus = itemWithFocusOld;

					// try not to leave menues that we don't 'own'
					if (null != itemWithFocusOld && 
						itemWithFocusOld.Context is ToolBase &&
						((ToolBase)itemWithFocusOld.Context).IsWithinOwner(this.Tab) == false)
					{
						// A focused tool outside this tab is treated as no focus, so navigation
						// restarts inside the tab.
						itemWithFocusOld = null;
					}

					if (null == itemWithFocusOld)
					{
						// With no usable focus, Tab and Down enter the tab at its first
						// activatable item. Left, Right and Up are left to the ribbon itself.
						if (keyCode == Keys.Tab || keyCode == Keys.Down)
						{
							itemWithFocus = this.Tab.GetFirstActivatableItem(true);
						}
						else
						{
							return this.Ribbon.ProcessNavigationKey(keyCode);
						}
					}
					else
					{
						// GetDirection yields None for the Tab key, which then goes through the
						// ribbon's tab-order traversal. Arrows use spatial lookup from the current
						// item.
						RibbonLayoutItemDirection direction = Ribbon.GetDirection(keyCode);

						// handle tab transitions first
						if (direction == RibbonLayoutItemDirection.None)
						{
							itemWithFocus = this.Ribbon.ProcessTabKey(itemWithFocusOld, this.Tab);
						}
						else
						{
							itemWithFocus = RibbonTab.ProcessArrowKey(keyCode, itemWithFocusOld);
						}
					}

					// set the item with focus within this group and mark 
					// the event as handled regardless of whether a new item
					// is found within 
					this.ItemWithFocus = itemWithFocus;
					// The key is reported as handled even when the lookup returned null, which
					// clears the focus.
					return true;
				}
				case Keys.Return:
				case Keys.Space:
				{
					if (null != this.ItemWithFocus)
					{
						RibbonItemType itemType = this.ItemWithFocus.ItemType;

						// Only a group drop-down button is handled here, by opening that group's
						// own drop-down. Tools and launchers fall through to the base Enter
						// handling.
						if (itemType == RibbonItemType.RibbonGroupDropDownButton)
						{
							RibbonGroup group = this.ItemWithFocus.Context as RibbonGroup;

							if (null != group)
							{
								group.DropDown();
								return true;
							}
						}
					}

					break;
				}
				// Prior, End and Home receive no special handling and go to the base class like
				// any other key.
				case Keys.Prior: case Keys.End: case Keys.Home:
				default:
				{
					break;
				}
			}

			return base.ProcessNavigationKey(keyCode);
		} 

		#endregion //ProcessNavigationKey

		#region RootToolOwner

		protected override object RootToolOwner { get { return this.Tab; } }

		#endregion //RootToolOwner

		#region UIRole

		internal override AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;
				// A null manager yields no role; otherwise the ribbon tab page drop-down role is
				// used.
				return tm == null ? null : StyleUtils.GetRole(tm, StyleUtils.Role.RibbonTabPageDropDown);
			}
		}

		#endregion //UIRole

		#endregion Other

		#endregion Base Class Overrides
	}

	#endregion //RibbonTabMenuAgent

	#region RibbonGroupMenuAgent

	/// <summary>
	/// Drops down either a collapsed ribbon group or the group owned by a PopupRibbonGroupTool;
	/// PopupTool being null or set chooses the events and layout used.
	/// </summary>
	internal class RibbonGroupMenuAgent : RibbonMenuAgentBase
	{
		#region Constructors

		internal RibbonGroupMenuAgent(RibbonGroup group)
			: base(group.ToolbarsManager)
		{
			this.group = group;
		}
		#endregion //Constructors

		#region Private Members

		/// <summary>
		/// Created lazily by GroupLayout and emptied in PerformCleanup so the agent can be shown
		/// again.
		/// </summary>
		private RibbonGroupLayoutItem groupLayout;
		/// <summary>
		/// Created lazily by TabLayout and used for measuring the drop-down; it is emptied in
		/// PerformCleanup.
		/// </summary>
		private RibbonTabPageLayoutItem tabLayout;

		private RibbonGroup group;

		#endregion //Private Members

		#region Internal Properties

		internal RibbonGroup Group { get { return this.group; } }
		internal RibbonGroupLayoutItem GroupLayout
		{
			get
			{
				// The choice between a new layout and the popup tool's group layout is made on
				// first access and then cached, even if PopupTool changes later.
				if (null == this.groupLayout)
				{
					// If we're displaying this menu agent for a popup tool (as opposed to a group
					// displayed in a ribbon tab popup) then we need to use the layout that the
					// child group is actually responsible for so we can keep the sizing info, etc...
					if (this.PopupTool == null)
						this.groupLayout = new RibbonGroupLayoutItem(this.group);
					else
						this.groupLayout = ((PopupRibbonGroupTool)this.PopupTool).Group.Layout;
				}

				return this.groupLayout;
			}
		}
		internal RibbonTabPageLayoutItem TabLayout
		{
			get
			{
				if (null == this.tabLayout)
				{
					// The layout is built for the group's tab with this agent and put in the
					// PreferredSize phase so PreferredSize can be measured from it.
					this.tabLayout = new RibbonTabPageLayoutItem(this.group.Tab, this);
					this.tabLayout.LayoutPhase = RibbonLayoutPhase.PreferredSize;
				}

				return this.tabLayout;
			}
		}

		#endregion //Internal Properties

		#region Base Class Overrides

		#region AfterDropDown

		protected internal override void AfterDropDown()
		{
			// The group's elements are invalidated so they repaint in their dropped-down state.
			this.group.InvalidateElements();

            // A plain group raises AfterRibbonGroupDropDown; a group shown through a popup tool
            // raises AfterToolDropdown for that tool.
            if ( null == this.PopupTool )
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonGroupDropDown, new RibbonGroupEventArgs(this.Group));
            else
                this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs(this.PopupTool, null));

			base.AfterDropDown();
		}

		#endregion //AfterDropDown

        #region AllowCreatePopupToolbar

        internal override bool AllowCreatePopupToolbar
        {
			get
			{
				// Ribbon may not always be available.
				return false;
			}
        }

        #endregion // AllowCreatePopupToolbar

		#region BeforeDropDown

        protected internal override void BeforeDropDown(ref bool cancel)
        {
            // event
			if (null == this.PopupTool)
			{
				BeforeRibbonGroupDropDownEventArgs beforeDropDownArgs = new BeforeRibbonGroupDropDownEventArgs(this.Group);
				this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeRibbonGroupDropDown, beforeDropDownArgs);

				// We need to enforce the resolution since the Director can not change the SuspendDropDown
				// property in the before dropdown event.
				if ( !this.ToolbarsManager.EnforceOffice2007Resolution )
					cancel = beforeDropDownArgs.Cancel;
			}
			else
			{
				BeforeToolDropdownEventArgs beforeDropDownArgs = new BeforeToolDropdownEventArgs(this.PopupTool, null);
                this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeToolDropdown, beforeDropDownArgs);

                // Like the group req'd check above, we need to account for when we're in popup mode if we need to
                // enforce the cancel argument
                if (!this.PopupTool.OwnerIsApplicationMenuArea || !ToolbarsManager.EnforceOffice2007Resolution)
				    cancel = beforeDropDownArgs.Cancel;
			}

			base.BeforeDropDown(ref cancel);
        }

		#endregion //BeforeDropDown

		#region BorderStyleRegion

		protected internal override UIElementBorderStyle BorderStyleRegion
		{
			get
			{
				// Scenic ribbons always clip to Rounded1; other styles use the ribbon's resolved
				// group border style.
				if (this.Group.Ribbon.Style == RibbonStyle.Scenic)
					return UIElementBorderStyle.Rounded1;

				return this.Group.Ribbon.GroupBorderStyleResolved;
			}
		}

		#endregion //BorderStyleRegion

		#region CalculateRequiredDropDownSize

		internal override void CalculateRequiredDropDownSize(out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize)
		{
			// The tab layout is given the width constraint for the default context before its
			// preferred size is read.
			this.TabLayout.SetCurrentExtent(this.GetWidthConstraint(this.DefaultContext));

			Size dropDownSize = ((Infragistics.Win.Layout.ILayoutItem)this.TabLayout).PreferredSize;
			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.DropDownBorderStyle, DropDownBorderSides, this.ToolbarsManager.UseFlatModeResolved);

			// Border widths are added to the layout's preferred size. For example, 300x90 with
			// 2-pixel borders on every side becomes 304x94.
			dropDownSize.Width += borderWidths.Left + borderWidths.Right;
			dropDownSize.Height += borderWidths.Top + borderWidths.Bottom;

			// As in the tab agent, one size serves as preferred, preferred minimum and maximum,
			// with an empty minimum.
			preferredSize = preferredMinSize = maxSize = dropDownSize;
			minSize = System.Drawing.Size.Empty;
		}

		#endregion //CalculateRequiredDropDownSize

		#region ContainsTool

		/// <summary>
		/// A tool belongs to this menu when it is this group's dialog box launcher, or when a
		/// ribbon group owns it and it lies within this group. A null tool gives false.
		/// </summary>
		internal override bool ContainsTool(ToolBase tool)
		{
			// Dialog box launcher tools do not belong to their group.
			if (tool != null && tool.IsRootTool)
			{
				if (this.Group.DialogBoxLauncherTool == tool)
					return true;
			}

			return tool != null &&
				tool.OwnerIsRibbonGroup &&
				tool.IsWithinOwner(this.Group);
		}

		#endregion //ContainsTool

		#region DropDownBorderStyle

		internal override UIElementBorderStyle DropDownBorderStyle
		{
			get
			{
				// The Scenic style gives the drop-down a Rounded1 border; other styles keep the
				// base's None.
				return this.Group.Ribbon.Style == RibbonStyle.Scenic ? UIElementBorderStyle.Rounded1 : base.DropDownBorderStyle;
			}
		}

		#endregion //DropDownBorderStyle

        #region OkToDropDown

        protected internal override bool OkToDropDown
        {
            get
            {
                // A popup-tool drop-down needs both the tool and the group to be visible.
                if (null != this.PopupTool &&
					this.PopupTool.VisibleResolved &&
                    this.group.VisibleResolved)
                    return true;

				// Without a visible popup tool, only a collapsed group that has a ribbon and tab
				// can drop down.
				return null != this.group && this.group.Layout.IsCollapsed && null != this.group.Ribbon && null != this.group.Tab;
            }
        }

        #endregion //OkToDropDown

		#region OnPopupClosed

		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// Cleanup runs inside base.OnPopupClosed, before the group repaints and the close-up
			// event fires.
			base.OnPopupClosed(sender, e);

			this.group.InvalidateElements();

			if (null != this.ToolbarsManager)
			{
                // The event pairs with AfterDropDown: a group close-up for plain groups, a tool
                // close-up for popup tools.
                if ( null == this.PopupTool )
					this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonGroupCloseUp, new RibbonGroupEventArgs(this.Group));
                else
                    this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs(this.PopupTool, null));
			}
		}

		#endregion //OnPopupClosed

		#region PerformCleanup

		internal override void PerformCleanup()
		{
			base.PerformCleanup();

			// Only in popup-tool mode are the ribbon container's controls reparented and its child
			// elements dirtied.
			if (null != this.PopupTool)
			{
				// move the controls back
				UltraToolbarsDockArea ribbonContainer = null != this.Group && null != this.Group.Ribbon ? this.Group.Ribbon.RibbonContainer : null;

				if (null != ribbonContainer)
				{
					ribbonContainer.ReparentContainedControls(true);
					ribbonContainer.DirtyChildElements();
				}
			}

			// reset the layout as it may be reused
			this.TabLayout.InvalidateLayoutItems();
			// Both layouts are invalidated and emptied. Reading them here creates them if they
			// were never used.
			this.TabLayout.Items.Clear();
			this.GroupLayout.InvalidateLayoutItems();
			this.GroupLayout.Items.Clear();
		}


		#endregion //PerformCleanup	
	
		#region PopupTool

		protected internal override PopupToolBase PopupTool
		{
			get { return this.Group.OwningPopupTool; }
		}

		#endregion //PopupTool

		#region Other

		#region ProcessMnemonic

		protected internal override bool ProcessMnemonic(char charCode)
		{
			// Only this group's tools are searched, and their own count is passed, so no group or
			// tab matches affect the result.
			List<IProcessMnemonic> tools = new List<IProcessMnemonic>();
			this.Group.GetToolsThatMatchMnemonic(charCode, tools);
			return this.ToolbarsManager.ProcessMnemonicForTools(tools, tools.Count);
		} 

		#endregion //ProcessMnemonic

		#region ProcessNavigationKey

		protected internal override bool ProcessNavigationKey(Keys keyCode)
		{
			switch (keyCode)
			{
				case Keys.Tab:
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				{
					RibbonItem itemWithFocusOld = this.ItemWithFocus;
					// Starts at null, so a focused item is always replaced by the lookup result
					// below.
					RibbonItem itemWithFocus = null;

					Ribbon itemRibbon = this.Group != null ? this.Group.Ribbon : null;

					if (null == itemWithFocusOld)
					{
						// With nothing focused, Tab and Down focus the group's first activatable
						// item.
						if (keyCode == Keys.Tab || keyCode == Keys.Down)
						{
							itemWithFocus = this.GroupLayout.GetFirstActivatableItem(true);
							this.ItemWithFocus = itemWithFocus;
							return true;
						}

						// Other keys with no focus go to the ribbon when it is not
						// legacy-minimized.
						if (null != itemRibbon && itemRibbon.IsMinimized_Legacy == false)
						{
							return itemRibbon.ProcessNavigationKey(keyCode);
						}
						
						// Otherwise, when the ribbon's tab popup is open, the tab agent handles
						// the key; failing both, the key is unhandled.
						if (itemRibbon != null && itemRibbon.IsTabPopupOpen)
						{
							return itemRibbon.TabMenuAgent.ProcessNavigationKey(keyCode);
						}

						return false;
					}

					RibbonLayoutItemDirection direction = Ribbon.GetDirection(keyCode);
					
						// handle tab transitions first
					if (direction == RibbonLayoutItemDirection.None)
					{
						itemWithFocus = this.Group.Ribbon.ProcessTabKey(itemWithFocusOld, this.Group);
					}
					else
					{
						// Arrow keys search within this group's layout and require a selectable
						// item, with wrapping enabled.
						itemWithFocus = GetRelatedRibbonItem(this.Group, this.GroupLayout, itemWithFocusOld, direction, true, true);
					}

					// set the item with focus within this group and mark 
					// the event as handled regardless of whether a new item
					// is found within 
					this.ItemWithFocus = itemWithFocus;
					// Focus is assigned even when null, and the key is always reported as handled.
					return true;
				}
				case Keys.Return:
				case Keys.Space:
				{
					if (null != this.ItemWithFocus)
					{
						RibbonItemType itemType = this.ItemWithFocus.ItemType;

						if (itemType == RibbonItemType.RibbonTool ||
							itemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
						
						{
							// The same rule as the base class applies: only an enabled tool is
							// invoked; a disabled one falls through to base.
							ToolBase tool = this.ItemWithFocus.Context as ToolBase;

							if (null != tool && tool.EnabledResolved)
								return tool.OnEnterKeyPressed();
						}
					}

					break;
				}
				case Keys.Prior: case Keys.End: case Keys.Home:
				default:
				{
					break;
				}
			}

			return base.ProcessNavigationKey(keyCode);
		} 

		#endregion //ProcessNavigationKey

		#region RootToolOwner

		protected override object RootToolOwner { get { return this.group; } }

		#endregion //RootToolOwner

		#region UIRole

		internal override AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager tm = this.group.ToolbarsManager;
				return tm == null ? null : StyleUtils.GetRole(tm, StyleUtils.Role.RibbonGroupDropDown);
			}
		}

		#endregion //UIRole

		#region Static Methods

		/// <summary>
		/// Expects a non-null ribbonItem. From the dialog box launcher, only Left moves, to the
		/// closest tool or to null; other directions return the launcher. From a tool, the closest
		/// tool in that direction wins. If none exists, Below moves to the launcher when
		/// selectability is not required or the launcher is activatable. If none exists and the
		/// direction is Left, the result is null; otherwise the item is kept. For example, Right at
		/// the last tool with no wrap target returns the same item.
		/// </summary>
		internal static RibbonItem GetRelatedRibbonItem(RibbonGroup ribbonGroup, RibbonGroupLayoutItem ribbonGroupLayoutItem, RibbonItem ribbonItem, RibbonLayoutItemDirection direction, bool requireSelectable, bool wrap)
		{
			if (ribbonItem.ItemType == RibbonItemType.RibbonGroupDialogBoxLauncher)
			{
				// Allow going from the dialog box launcher back to the closest tool.
				if (direction == RibbonLayoutItemDirection.Left)
				{
					// A null start item searches from the group's edge without wrapping, so Left
					// from the launcher reaches the nearest tool.
					RibbonToolLayoutItem closestToolItem = ribbonGroupLayoutItem.FindClosestToolLayoutItem(null, direction, requireSelectable, false);
					if (null != closestToolItem)
					{
						ribbonItem = new RibbonItem(RibbonItemType.RibbonTool, closestToolItem.Tool);
					}
					else
					{
						ribbonItem = null;
					}
				}
			}
			else
			{
				// Items whose context is not a tool, other than the launcher, are returned
				// unchanged.
				ToolBase activeTool = ribbonItem.Context as ToolBase;

				if (null != activeTool)
				{
					// Find the active tool's layout item
					RibbonToolLayoutItem activeToolLayout = ribbonGroupLayoutItem.FindToolLayoutItem(activeTool);

					// Find the next tool in the specified direction.  FindClosestToolLayoutItem will
					// return null if it reaches the end without being able to wrap around.
					RibbonToolLayoutItem closestToolItem = ribbonGroupLayoutItem.FindClosestToolLayoutItem(activeToolLayout, direction, requireSelectable, wrap);

					// If we don't have another tool item in the specified direction,
					// we may need to leave and go to a different item.
					if (null == closestToolItem)
					{
						// If we require selectable items, see if we can go to the next item.
						if (false == requireSelectable || ribbonGroup.IsDialogBoxLauncherActivatable)
						{
							if (direction == RibbonLayoutItemDirection.Below)
							{
								// Get the item below which is the group's bottom-right item (the dialog box launcher)
								ribbonItem = new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, ribbonGroup);
							}
						}
					}

					if (null != closestToolItem)
					{
						// Found a closest tool, use it.
						ribbonItem = new RibbonItem(RibbonItemType.RibbonTool, closestToolItem.Tool);
					}
					else
					{
						// Otherwise, we couldn't wrap around so we shouldn't change the item.
						if (direction == RibbonLayoutItemDirection.Left)
							ribbonItem = null;
					}
				}
			}

			return ribbonItem;
		} 

		#endregion //Static Methods

		#endregion //Other

		#endregion //Base Class Overrides
	}

	#endregion //RibbonGroupMenuAgent

	#region RibbonAutoHideMenuAgent

	/// <summary>
	/// Shows the whole ribbon as a drop-down while its display mode resolves to AutoHide.
	/// </summary>
	internal class RibbonAutoHideMenuAgent : RibbonMenuAgentBase
	{
		#region Constructors

		internal RibbonAutoHideMenuAgent(Ribbon ribbon)
			: base(ribbon.ToolbarsManager)
		{
			this.ribbon = ribbon;
		}
		#endregion //Constructors

		#region Private Members

		/// <summary>
		/// The ribbon shown by this agent, set once in the constructor.
		/// </summary>
		private Ribbon ribbon;

		#endregion //Private Members

		#region Internal Properties

		internal Ribbon Ribbon { get { return this.ribbon; } }

		#endregion //Internal Properties

		#region Base Class Overrides

		#region AfterDropDown

        protected internal override void AfterDropDown()
        {
			UltraToolbarsManager tm = this.ToolbarsManager;

            tm.FireEvent(ToolbarEventIds.AfterAutoHideRibbonDropDown, EventArgs.Empty);

            base.AfterDropDown();

            // When the manager has set a region, the popup form takes the container form's region.
            // OnPopupClosed resets it to null.
            if (tm.RegionSet)
            {
                Form popupForm = UltraToolbarsManager.FindFormHelper(this.PopupControl);

                if (popupForm != null)
                {
                    Form container = tm.DockWithinContainer as Form;

                    if (container != null)
                        popupForm.Region = container.Region;
                }
            }
        }

		#endregion //AfterDropDown

		#region BeforeDropDown

        protected internal override void BeforeDropDown(ref bool cancel)
        {
			// event
			CancelEventArgs beforeDropDownArgs = new CancelEventArgs();
			this.ToolbarsManager.FireEvent(ToolbarEventIds.BeforeAutoHideRibbonDropDown, beforeDropDownArgs);
			// The incoming cancel is always replaced by the handler's value; the base can still
			// cancel in edit mode.
			cancel = beforeDropDownArgs.Cancel;

			base.BeforeDropDown(ref cancel);
        }

		#endregion //BeforeDropDown

		#region BorderStyleRegion

		protected internal override UIElementBorderStyle BorderStyleRegion
		{
			get { return UIElementBorderStyle.None; }
		}

		#endregion //BorderStyleRegion

		#region CalculateRequiredDropDownSize

		internal override void CalculateRequiredDropDownSize(out Size minSize, out Size preferredMinSize, out Size preferredSize, out Size maxSize)
		{
			// The popup is as wide as the ribbon container and as tall as GetRibbonHeight(true).
			preferredSize = preferredMinSize = maxSize = new System.Drawing.Size(this.ribbon.RibbonContainer.Width, this.ribbon.Metrics.GetRibbonHeight(true));
			minSize = System.Drawing.Size.Empty;
		}

		#endregion //CalculateRequiredDropDownSize

		#region ContainsTool

		internal override bool ContainsTool(ToolBase tool)
		{
			// With no selected tab, no tool counts as contained.
			RibbonTab tab = this.Ribbon.SelectedTab;

			if (tab == null)
				return false;

			// Dialog box launcher tools do not belong to their group.
			if (tool != null && tool.IsRootTool)
			{
                // Any tools that exist in the dialog box launcher of a
                // group should be considered part of the tab.
                for ( int i = 0, count = tab.Groups.Count; i < count; i++ )
                {
                    if ( tab.Groups[i].DialogBoxLauncherTool == tool )
                        return true;
                }
			}

			return tool != null &&
				tool.OwnerIsRibbonGroup &&
				tool.IsWithinOwner(tab);
		}

		#endregion //ContainsTool

		#region DropDownBorderStyle

		internal override UIElementBorderStyle DropDownBorderStyle
		{
			get { return UIElementBorderStyle.None;}
		}

		#endregion //DropDownBorderStyle

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			PopupControlBase control = base.GetPopupControl();

			// The base has just created the dock area, so DockArea is non-null here and is set up
			// for the top position.
			this.DockArea.Initialize(DockedPosition.Top);

			return control;
		}

		#endregion //GetPopupControl

        #region OkToDropDown

        protected internal override bool OkToDropDown
        {
            get
            {
                // Only a ribbon whose resolved display mode is AutoHide can drop down.
                return this.Ribbon != null && this.ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide;
            }
        }

        #endregion //OkToDropDown

		#region OnPopupClosed

		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			Form popupForm = UltraToolbarsManager.FindFormHelper(this.PopupControl);

			// The region copied in AfterDropDown is removed before the base closes the popup.
			if (null != popupForm)
				popupForm.Region = null;

			base.OnPopupClosed(sender, e);

            // AfterAutoHideRibbonCloseUp fires after cleanup has run inside the base call.
            this.ToolbarsManager.FireEvent(ToolbarEventIds.AfterAutoHideRibbonCloseUp, EventArgs.Empty);
		}

		#endregion //OnPopupClosed

		#region PerformCleanup

		internal override void PerformCleanup()
		{
			base.PerformCleanup();

			// Capture is released unconditionally here, not only when the ribbon holds it as in
			// the base. The ribbon's tab manager is then disposed.
			this.ToolbarsManager.ToolOwnerWithCapture = null;
			this.ribbon.DisposeTabManager();
		} 

		#endregion //PerformCleanup

		#region Other

		#region ProcessMnemonic

		protected internal override bool ProcessMnemonic(char charCode)
		{
			// Like the tab agent, this gathers matches across the whole ribbon and tries tools,
			// then groups, then tabs.
			List<IProcessMnemonic> tools = new List<IProcessMnemonic>();
			this.Ribbon.GetToolsThatMatchMnemonic(charCode, tools);

			List<RibbonGroup> groups = new List<RibbonGroup>();
			this.Ribbon.GetGroupsThatMatchMnemonic(charCode, groups);

			List<RibbonTab> tabs = new List<RibbonTab>();
			this.Ribbon.GetTabsThatMatchMnemonic(charCode, tabs);

			// Get the total count of tools, groups and tabs that are matching the mnemonic and if there is only 
			// one tool amongst those activate it right away without raising the mnemonic applying events.
			// 
            int totalCount = tools.Count + groups.Count + tabs.Count;

            if ( this.ToolbarsManager.ProcessMnemonicForTools( tools, totalCount ) )
                return true;

            if ( this.ToolbarsManager.ProcessMnemonicForGroups( groups ) )
                return true;

            return this.ToolbarsManager.ProcessMnemonicForTabs( tabs );
		}

		#endregion //ProcessMnemonic

		#region RootToolOwner

		protected override object RootToolOwner { get { return this.Ribbon; } }

		#endregion //RootToolOwner

		#region ShouldFadeOnClose

		protected override bool ShouldFadeOnClose
		{
			// The auto-hide popup closes without fading.
			get { return false; }
		}

		#endregion //ShouldFadeOnClose

		#region ShowDropShadows

        // Don't show drop shadows for RibbonAutoHideMenuAgent
        protected override bool ShowDropShadows
        {
            get { return false; }
        } 

		#endregion //ShowDropShadows

		#region UIRole

		internal override AppStyling.UIRole UIRole
		{
			get
			{
                UltraToolbarsManager tm = this.ToolbarsManager;
                // A null manager yields no role; otherwise the ribbon's own role styles the popup.
                return tm == null ? null : StyleUtils.GetRole(tm, StyleUtils.Role.Ribbon);
			}
		}

		#endregion //UIRole

		#endregion Other

		#endregion //Base Class Overrides

    }

    #endregion //RibbonAutoHideMenuAgent
}
