/*
 * Tracks where docked content may sit inside the host control and keeps the manager in step with
 * the host, its form and that form's parent form. Layout rectangles are found by shrinking the
 * host's DisplayRectangle by its visible docked children, filtered by a DockingAreaManager
 * priority threshold or taken at their innermost edges. HookHostControl, HookHostControlForm and
 * HookHostFormParent attach handlers in layers, and each hook method unhooks first so that only
 * one form and one parent form are recorded. Those handlers lead into
 * ResetFloatingWindowVisibility and NotifyPossibleActivePaneChange. These share the
 * hookedHostControlForm, hookedHostFormParent, isHostFormActive and activePane fields. The
 * active-pane check keeps the cached activePane current and raises PaneDeactivate and PaneActivate
 * as focus moves.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Collections.Generic;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using LDRResources = Infragistics.Win.Resources;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinDock
{
	public partial class UltraDockManager : Infragistics.Win.UltraComponentControlManagerBase, 
                                    System.ComponentModel.ISupportInitialize, 
                                    System.Runtime.Serialization.ISerializable,
									System.Runtime.Serialization.IDeserializationCallback,
                                    Infragistics.Shared.IUltraLicensedComponent,
                                    Infragistics.Win.IImageListProvider,
                                    IPersistComponentSettings
	{
		#region HostControl / UnpinnedTabArea Relationships

		/// <summary>
		/// Gets the area which will contain all <see cref="UnpinnedTabArea"/> instances.
		/// </summary>
		internal Rectangle OuterUnpinnedTabAreaBounds
		{
			get
			{
                // Passes the largest threshold of the three area properties to ContainingRect, so
                // the fewest docked children are subtracted. For the same host, the result is
                // therefore at least as large as InnerUnpinnedTabAreaBounds.
                return this.ContainingRect(301); 
			}
		}

		/// <summary>
		/// Same computation as OuterUnpinnedTabAreaBounds with a lower threshold: every visible
		/// docked child with priority 199 or more is subtracted, including children the outer
		/// bounds leave in.
		/// </summary>
		internal Rectangle InnerUnpinnedTabAreaBounds
		{
			get
			{
				return this.ContainingRect(199);
			}
		}

		/// <summary>
		/// The threshold drops as docking areas are added. With 3 entries in WindowDockingAreas it
		/// is 97, so children of priority 97 and above are removed from the rectangle. With an
		/// empty list it is 100.
		/// </summary>
		internal Rectangle InnerDockAreaBounds
		{
			get 
			{
				return this.ContainingRect(100 - this.WindowDockingAreas.Count);
			}
		}
        
        /// <summary>
        /// Walks host.Controls in collection order, starting from the host's DisplayRectangle. Each
        /// visible child whose DockingAreaManager priority is at least lowestDockAreaValue shrinks
        /// the rectangle. Left and Top children also move the origin, Right and Bottom children
        /// only reduce the size, and Fill or None children change nothing. Example: an 800x600
        /// display with a 150-wide Left child and a 40-high Bottom child, both qualifying, gives X
        /// 150, width 650, height 560. With no host the result is Rectangle.Empty.
        /// </summary>
        internal Rectangle ContainingRect(int lowestDockAreaValue)
        {
            System.Windows.Forms.Control hostControl = this.HostControl;
            if ( null == hostControl )
                return Rectangle.Empty;

            Rectangle displayRect = hostControl.DisplayRectangle;
            int controlCount = hostControl.Controls.Count;

            for ( int i = 0; i < controlCount; i++ )
            {
                System.Windows.Forms.Control control = hostControl.Controls[i];

                if (control.Visible == false)
                    continue;

                int actualHostedControlPriority = DockingAreaManager.GetPriorityLevel(control);

                // Children below the threshold are left out of the subtraction, so the returned
                // rectangle still covers them.
                if (actualHostedControlPriority < lowestDockAreaValue)
                    continue;

                Rectangle bounds = control.Bounds;

                switch (control.Dock)
                {
                    case DockStyle.Left:
                        displayRect.Width -= bounds.Width;
                        displayRect.X += bounds.Width;
                        continue;
                    case DockStyle.Right:
                        displayRect.Width -= bounds.Width;
                        continue;
                    case DockStyle.Top:
                        displayRect.Height -= bounds.Height;
                        displayRect.Y += bounds.Height;
                        continue;
                    case DockStyle.Bottom:
                        displayRect.Height -= bounds.Height;
                        continue;
                }
            }
            return displayRect;
        }

        /// <summary>
        /// Returns the inner display rect that allows for all
        /// docked controls. This is used by AutoHide.
        /// </summary>
        internal Rectangle InnerDockedControlsBounds
        {
            // Takes the innermost edge reached on each side and applies no priority filter, unlike
            // ContainingRect. left becomes the largest Right among Left-docked children and right
            // the smallest Left among Right-docked ones; Top and Bottom work the same way.
            // Example: Left children ending at 100 and 250 give left 250. A side with no visible
            // docked child falls back to the matching DisplayRectangle edge. Reads the hostControl
            // field directly.
            get
            {
                if (hostControl == null)
                    return Rectangle.Empty;

                Control parent = this.hostControl;

                Rectangle displayRect = parent.DisplayRectangle;
                int controlCount = parent.Controls.Count;

                // -1 marks a side that no docked child has set yet; the first visible child on
                // that side always replaces it.
                int bottom = -1;
                int left = -1;
                int right = -1;
                int top = -1;

                for (int i = 0; i < controlCount; i++)
                {
                    Control control = parent.Controls[i];

                    if (control.Visible == false)
                        continue;

                    switch (control.Dock)
                    {
                        case DockStyle.Left:
                            if ( left != -1 &&
                                 left >= control.Right )
                                continue;
                            left = control.Right;
                            continue;
                        case DockStyle.Right:
                            if ( right != -1 &&
                                 right <= control.Left )
                                continue;
                            right = control.Left;
                            continue;
                        case DockStyle.Top:
                            if ( top != -1 &&
                                 top >= control.Bottom )
                                continue;
                            top = control.Bottom;
                            continue;
                        case DockStyle.Bottom:
                            if ( bottom != -1 &&
                                 bottom <= control.Top )
                                continue;
                            bottom = control.Top;
                            continue;
                    }
                }


                // Convert values that remain -1 to be the corresponding value for displayRect
                //
                if (left == -1)
                    left = displayRect.Left;

                if (right == -1)
                    right = displayRect.Right;

                if (top == -1)
                    top = displayRect.Top;
                
                if (bottom == -1)
                    bottom = displayRect.Bottom;

                return Rectangle.FromLTRB(left, top, right, bottom);
            }
        }

		internal UnpinnedTabArea GetTabArea(DockedSide side)
		{
			// tabAreas holds one slot per DockedSide value, indexed by the enum's integer value.
			// The loops below skip null entries, so a slot may be empty.
			return this.tabAreas[(int)side];
		}

		private void SetTabArea(UnpinnedTabArea tabArea)
		{
			// The slot comes from the tab area's own Dock, so Dock must be set before the area is
			// stored. A Dock of Fill or None maps to the Left slot through DockStyleToDockedSide
			// and replaces whatever is stored there.
			DockedSide side = DockStyleToDockedSide(tabArea.Dock);

			int index = (int)side;

			this.tabAreas[index] = tabArea;
		}

		/// <summary>
		/// Converts the pane's area DockedLocation to a DockStyle and returns the first stored tab
		/// area with that Dock. Returns null when the pane has no DockAreaPane or when no tab area
		/// matches.
		/// </summary>
		internal UnpinnedTabArea GetUnpinnedAreaForPane(DockableControlPane pane)
		{
			DockAreaPane areaPane = pane.DockAreaPane;

			if (areaPane == null)
				return null;

			DockStyle dock = DockAreaPane.DockedLocationToDockStyle(areaPane.DockedLocation);

			foreach (UnpinnedTabArea ta in this.UnpinnedTabAreas)
			{
				if (ta != null && ta.Dock == dock)
					return ta;
			}

			return null;
		}

		private void ResetUnpinnedTabAreaVisibility()
		{
			// Recomputes Visible for each stored tab area through IsUnpinnedTabAreaVisible,
			// skipping empty slots.
			foreach (UnpinnedTabArea ta in this.UnpinnedTabAreas)
			{
				if (ta == null)
					continue;

				ta.Visible = this.IsUnpinnedTabAreaVisible(ta);
			}
		}

		/// <summary>
		/// Hides a floating window when show is false, when it has no DockAreaPane, when that pane
		/// is not visible, or when the hooked host form or its hooked parent form is minimized.
		/// Otherwise the window is shown only while the manager is Visible and ShowFloatingWindows
		/// is on; at design time HideFloatingWindowsAtDesignTime must also be off. Graphics caching
		/// is ended in finally, so it closes even when a visibility change throws.
		/// </summary>
		private void ResetFloatingWindowVisibility(bool show)
		{
			try
			{
				DrawUtility.BeginGraphicsCaching();
				bool isHostMinimized = false;

				if (this.hookedHostControlForm != null
                    && this.hookedHostControlForm.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				{
					isHostMinimized = true;
				}
				else if (this.hookedHostFormParent != null
							&& this.hookedHostFormParent.WindowState == System.Windows.Forms.FormWindowState.Minimized)
				{
					isHostMinimized = true;
				}

				foreach (FloatingWindowContainer fwc in this.FloatingWindows)
				{
					// Disposed or disposing containers are passed over, so Visible is only set on
					// live windows.
					if (null == fwc || fwc.IsDisposed || fwc.Disposing)
						continue;

					if ( false == show ||
						null == fwc.DockAreaPane || 
						isHostMinimized               || 
						false == fwc.DockAreaPane.IsVisible )
						fwc.Visible = false;
					else if (this.IsDesignMode)
					{
						// Show is already true inside this branch, so the result depends only on
						// the three manager flags.
						fwc.Visible = show && this.Visible && this.ShowFloatingWindows && !this.HideFloatingWindowsAtDesignTime;
					}               
					else
						fwc.Visible = show && this.Visible && this.ShowFloatingWindows;                
				}
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();
			}
		}

		#endregion // HostControl / UnpinnedTabArea Relationships

		#region AutoHideControl

		internal AutoHideControl AutoHideControl
		{
			get { return this.autoHideControl; }
		}

		#endregion // AutoHideControl

		#region Collections

		internal System.Collections.ArrayList WindowDockingAreas
		{
			get 
			{
				// Each collection getter creates its ArrayList on first access, so callers never
				// get null. The capacities passed in are only initial sizes.
				if (this.windowDockingAreas == null)
					this.windowDockingAreas = new ArrayList(4);

				return this.windowDockingAreas;
			}
		}

		internal System.Collections.ArrayList DockableWindows
		{
			get 
			{ 
				if (this.dockableWindows == null)
					this.dockableWindows = new ArrayList(5);

				return this.dockableWindows;
			}
		}

		internal System.Collections.ArrayList FloatingWindows
		{
			get 
			{ 
				if (this.floatingWindows == null)
					this.floatingWindows = new ArrayList(5);

				return this.floatingWindows;
			}
		}

		internal System.Collections.ArrayList MdiChildForms
		{
			get 
			{ 
				if (this.mdiChildForms == null)
					this.mdiChildForms = new ArrayList(5);

				return this.mdiChildForms;
			}
		}

		internal UnpinnedTabArea[] UnpinnedTabAreas
		{
			get
			{
				// Returns the stored array itself, so writes through it change the manager's tab
				// areas.
				return this.tabAreas;
			}
		}

		internal ArrayList UnusedDockableWindows
		{
			get 
			{  
				if (this.unusedDockableWindows == null)
					this.unusedDockableWindows = new ArrayList(3);

				return this.unusedDockableWindows;
			}
		}

		internal ArrayList UnusedWindowDockingAreas
		{
			get 
			{  
				if (this.unusedWindowDockingAreas == null)
					this.unusedWindowDockingAreas = new ArrayList(3);

				return this.unusedWindowDockingAreas;
			}
		}

		internal ArrayList UnusedFloatingWindows
		{
			get 
			{  
				if (this.unusedFloatingWindows == null)
					this.unusedFloatingWindows = new ArrayList(3);

				return this.unusedFloatingWindows;
			}
		}

		/// <summary>
		/// Returns a collection of <see cref="UnpinnedTabArea"/> instances which is used
		/// to temporarily hold the designers and the manager whilee they are being deserialized. 
		/// </summary>
		internal ArrayList UnusedUnpinnedTabAreas
		{
			get 
			{  
				if (this.uninitializedTabAreas == null)
					this.uninitializedTabAreas = new ArrayList(4);

				return this.uninitializedTabAreas;
			}
		}

		#endregion // Collections
		
		#region Control Navigation

		/// <summary>
		/// Removes the first control in list that meets the inherited rule and returns it, so
		/// repeated calls hand out each control once. A disposed or disposing match is removed too,
		/// and the search restarts by recursion on the shorter list. Returning or recursing right
		/// after Remove means the foreach never continues over a list it has just modified. Returns
		/// null when nothing matches.
		/// </summary>
		private System.Windows.Forms.Control GetControl(IList list, bool inherited)
		{
			foreach (System.Windows.Forms.Control control in list)
			{
				// During design time only return inherited controls when
				// inherited is true. At run time inherited is always false
				// so it should always work.
				//
				if (this.IsDesignMode == false || this.IsInheritedDesignComponent(control) == inherited)
				{
					list.Remove(control);

					if (control.IsDisposed || control.Disposing)
						return this.GetControl(list, inherited);

					return control;
				}
			}

			return null;
		}

		internal System.Windows.Forms.Control GetControlFromName(string name, bool allowInternal)
		{
			// The first pass does not enter nested UserControls and the second pass does, so a
			// match outside any UserControl wins over one inside.
			System.Windows.Forms.Control control = this.FindControlWithName(name, true);

			if (control == null)
				control = this.FindControlWithName(name, false);

			if (allowInternal || control == null)
				return control;

			// With allowInternal false, a hit on one of the manager's own container types gives
			// null; the search does not go on for another control with that name.
			if (control is WindowDockingArea ||
				control is FloatingWindowContainer ||
				control is AutoHideControl ||
				control is DockableWindow ||
				control is UnpinnedTabArea)
				return null;

			return control;
		}
	
		/// <summary>
		/// Finds a control with the name provided.
		/// </summary>
		/// <param name="skipNestedUserControls">Indicate whether or not to skip userControls when searching for the control.</param>
		private System.Windows.Forms.Control FindControlWithName(string name, bool skipNestedUserControls)
		{
			// Searches the host's tree first, then each floating window, then each window docking
			// area, then the auto-hide control. The first hit ends the search.
			if (hostControl == null) 
				return null;

			System.Windows.Forms.Control control = this.FindControlWithName(hostControl, name, skipNestedUserControls);

			if (control != null)
				return control;

			foreach (System.Windows.Forms.Control floatingControl in this.FloatingWindows)
			{
				control = this.FindControlWithName(floatingControl, name, skipNestedUserControls);

				if (control != null)
					return control;

			}


			foreach (System.Windows.Forms.Control wdArea in this.WindowDockingAreas)
			{
				control = this.FindControlWithName(wdArea, name, skipNestedUserControls);

				if (control != null)
					return control;
			}

			return this.FindControlWithName(this.AutoHideControl, name, skipNestedUserControls);
		}

		/// <param name="skipNestedUserControls">Indicate whether or not to skip userControls when searching for the selected control.</param>
		private System.Windows.Forms.Control FindControlWithName(System.Windows.Forms.Control control, string name, bool skipNestedUserControls)
		{
			// Searches the child tree depth first. A child matches on its Name or, when sited, on
			// its Site.Name. Disposed or disposing children are skipped along with their subtrees.
			// When skipNestedUserControls is true, a UserControl can still match by name, but its
			// own children are not searched.
			foreach (System.Windows.Forms.Control child in control.Controls)
			{
				if (child == null ||
					child.Disposing ||
					child.IsDisposed)
					continue;

				if (child.Name == name ||
					(child.Site != null && child.Site.Name == name))
					return child;

				if ((child is System.Windows.Forms.UserControl) && skipNestedUserControls) 
					continue;

				System.Windows.Forms.Control otherControl = this.FindControlWithName(child, name, skipNestedUserControls);

				if (otherControl != null)
					return otherControl;
			}

			return null;
		}
		#endregion // Control Navigation		

		#region Dock / Tab Get/Set calls

		/// <summary>
		/// Any value other than the four sides maps to DockStyle.None.
		/// </summary>
		internal static System.Windows.Forms.DockStyle DockedSideToDockStyle(DockedSide side)
		{
			switch (side)
			{
				case DockedSide.Left:
					return DockStyle.Left;
				case DockedSide.Right:
					return DockStyle.Right;
				case DockedSide.Top:
					return DockStyle.Top;
				case DockedSide.Bottom:
					return DockStyle.Bottom;				
			}
			return DockStyle.None;
		}

		/// <summary>
		/// Fill and None have no side and fall back to DockedSide.Left. Converting DockStyle.Fill
		/// to a side and back therefore gives DockStyle.Left.
		/// </summary>
		internal static DockedSide DockStyleToDockedSide(System.Windows.Forms.DockStyle dock)
		{
			switch (dock)
			{
				case System.Windows.Forms.DockStyle.Left:
					return DockedSide.Left;
				case System.Windows.Forms.DockStyle.Right:
					return DockedSide.Right;
				case System.Windows.Forms.DockStyle.Top:
					return DockedSide.Top;
				case System.Windows.Forms.DockStyle.Bottom:
					return DockedSide.Bottom;
			}
			return DockedSide.Left;
		}
		#endregion // Dock / Tab Get/Set calls

        internal static void ResetCursorPosition()
        {
            // Writes the cursor's current position back through Utilities.SetCursorPosition, so
            // the pointer does not move.
            Utilities.SetCursorPosition(Cursor.Position);
        }

        internal void DesignerActivated()
        {
            // Activating the designer shows floating windows, subject to the checks in
            // ResetFloatingWindowVisibility. Deactivating it hides every live one.
            this.ResetFloatingWindowVisibility(true);
        }

        internal void DesignerDeactivated()
        {
            this.ResetFloatingWindowVisibility(false);
        }

        /// <summary>
        /// Returns the verified state. As a side effect, a cached activePane that no longer
        /// verifies is cleared, PaneDeactivate is raised for it, and it is repainted. A true result
        /// does not set activePane; NotifyPossibleActivePaneChange does that.
        /// </summary>
        internal bool IsActivePane(DockableControlPane pane)
        {
            // Note: an active pane is one that has the form's active focus.
            bool paneIsActive = this.VerifyActivePane(pane);

            if (pane == this.activePane &&
                paneIsActive == false)
            {
                this.activePane = null;

                if (null != pane)
                {
                    ControlPaneEventArgs releaseArgs = new ControlPaneEventArgs(pane);
                    this.FireEvent(DockManagerEventIds.PaneDeactivate, releaseArgs);
                }

                this.InvalidatePaneAndAncestors(pane);
            }

            return paneIsActive;
        }

        /// <summary>
        /// Checks run in a fixed order. No pane is active while initializing. During a drag or
        /// pending drag, the drag, source and previously active panes count as active. At design
        /// time the designer selection decides. At run time a group drag compares against the
        /// cached activePane, any other drag in progress makes every pane inactive, and a pane
        /// without a container or control is inactive. Anything left is decided by
        /// IsPaneOnActiveWindow.
        /// </summary>
        private bool VerifyActivePane(DockableControlPane pane)
        {
            if (this.IsInitializing)
                return false;

            if (this.DragManager.IsDragging == true || this.DragManager.IsDragPending == true)
            {
                if (this.DragManager.DragPane == pane)
                    return true;
                else if (this.DragManager.SourcePane == pane)
                    return true;
                else if (this.DragManager.PreviousActivePane == pane)
                    return true;
            }

            if (this.IsDesignMode)
                return ContainsDesignTimeSelectedControl(pane);
            else
            {
				// Don't treat any pane as active while we are dragging
					if ( this.DragManager.DragPane is DockableGroupPane )
					{
						// When dragging a group, all children will not recognize themselves as active, so compare the
						// active pane with the one found in the Invalidation region.
						return pane == this.activePane;
					}

					// Only reached when the dragged pane is not a group pane, so while a single
					// pane is dragged every pane not accepted by the drag checks above reports
					// inactive.
					if ( this.DragManager.IsDragging && this.DragManager.DragPane != null )
						return false;
				
                // during analysis, PaneContainerControl could be null
                // so don't bother checking for IsActive since it's pointless
                if (pane.Container == null || pane.Control == null)
                    return false;

                return this.IsPaneOnActiveWindow(pane);
            }
        }

        /// <summary>
        /// A pane counts as selected when any selected component is a Control that is its Container
        /// or lies inside it; Control.Contains tests all descendants. A missing selection service
        /// or selection collection gives false.
        /// </summary>
        private bool ContainsDesignTimeSelectedControl(DockableControlPane pane)
        {
            // we should never get to this code when we're at runtime
            //
            if (false == this.IsDesignMode ||
                null == pane.Container)
                return false;

            ISelectionService selectionService = this.GetService(typeof(ISelectionService)) as ISelectionService;
            if (null == selectionService)
                return false;

            ICollection selectedComponents = selectionService.GetSelectedComponents();

            if (null == selectedComponents)
                return false;

            foreach (object selected in selectedComponents)
            {
                System.Windows.Forms.Control selectedControl = selected as System.Windows.Forms.Control;
                if (null != selectedControl)
                {

                    if (pane.Container.Contains(selectedControl) ||
                        pane.Container == selectedControl)
                        return true;
                }
            }

            return false;
        }

        internal void DesignTimeSelectionChanged()
        {
            // Sends designer selection changes through the same active-pane check, which at design
            // time only repaints pane controls.
            this.NotifyPossibleActivePaneChange();
        }

        /// <summary>
        /// Repaints every place that shows the pane's active state. That covers its UI element and
        /// the whole floating window when its dock area sits in one. It also covers the dock area
        /// container's UI elements, its tab item when unpinned, and the auto-hide control. A null
        /// pane does nothing.
        /// </summary>
        private void InvalidatePaneAndAncestors(DockablePaneBase pane)
        {
            if (pane == null)
                return;

            UIElement element = this.GetPaneUIElement(pane, false);

            if (null != element)
                element.Invalidate();

            DockAreaPane areaPane = pane.DockAreaPane;
            if (areaPane != null && areaPane.Container != null)
            {
                Control parentControl = Utilities.GetParent(areaPane.Container);

                // if parented in a floating window, invalidate the whole window
                //
                if (parentControl is FloatingWindowContainer)
                    parentControl.Invalidate();

                this.InvalidateUIElements(areaPane.Container, true, true, true);
            }

            // now invalidate the tab item
            if (pane.IsUnpinned == true)
            {
                TabManagerBase tabInfo = this.GetOwningTabInfo(pane);

                if (tabInfo != null)
                    tabInfo.InvalidateTabItem(pane);
            }

            this.InvalidateAutoHideControl(true, false);
        }


        /// <summary>
		/// called to notify the manager that the host's active control may have changed
		/// so that it can try to find out whether some pane has become active.
		/// This is called when a control is selected in the designer or when any control
		/// in the host's hierarchy gets a SetFocus or LostFocus
		/// </summary>
		internal void NotifyPossibleActivePaneChange()
		{
            // Floating pane visibility is synced before any early return, so it runs on every
            // notification.
            this.SyncFloatingPaneVisibilityWithFormActive();

            // Skipped while a pane is being activated, except when Utilities.IsClr1 is true.
            if (this.isActivatingPane && !Utilities.IsClr1)
                return;

            if ( this.IsDesignMode )
            {
                // At design time the active state comes from the selection, so the pane controls
                // are only repainted and no activation events fire.
                InvalidatePaneControls(false, false, true);
                return;
            }

            if (this.isCheckingActivePane == true)
                return;

            // Guards against re-entry from the events raised below. The finally block clears the
            // flag on every exit, including the early return when the current pane is still
            // active.
            this.isCheckingActivePane = true;
            try
            {
                if (this.activePane != null)
                {
                    DockableControlPane currentlyActivePane = this.activePane;

                    // A pane that is still active keeps its place and no events fire, so repeated
                    // notifications do not raise PaneActivate again.
                    if (currentlyActivePane.IsActive == true)
                        return;

                    if (null != this.activePane)
                    {
                        ControlPaneEventArgs releaseArgs = new ControlPaneEventArgs(currentlyActivePane);
                        this.FireEvent(DockManagerEventIds.PaneDeactivate, releaseArgs);

                        // we are doing this here because we have the invalidated pane directly
                        // and in the end of this method we invalidate again (probably in cases when we do not need to)
                        //
                        this.InvalidatePaneAndAncestors(currentlyActivePane);

                        this.activePane = null;
                    }
                }

                // Takes the first control pane reported by FindPaneWithCriteria whose IsActive is
                // true, or null when none is.
                this.activePane = this.FindPaneWithCriteria(null, new DoesPaneMeetCriteria(this.IsControlPaneActive)) as DockableControlPane;

                if (this.activePane != null)
                {
                    // Starts at the active pane itself and walks up the Parent chain. Every pane
                    // whose PaneStyle is TabGroup or SlidingGroup gets IsSelectedTab set; the
                    // TabGroup label falls through to the same statement.
                    for (DockablePaneBase tabGroup = this.activePane; tabGroup != null; tabGroup = tabGroup.Parent)
                    {
                        switch (tabGroup.PaneStyle)
                        {
                            case ChildPaneStyle.TabGroup:

                            case ChildPaneStyle.SlidingGroup:
                                tabGroup.IsSelectedTab = true;
                                break;
                        }
                    }
                }

                // PaneActivate is raised after the repaint, and only when an active pane was
                // found.
                if (null != this.activePane)
                {
                    this.InvalidatePaneAndAncestors(this.activePane);

                    ControlPaneEventArgs activatedArgs = new ControlPaneEventArgs(this.activePane);
                    this.FireEvent(DockManagerEventIds.PaneActivate, activatedArgs);
                }
            }
            finally
            {
                this.isCheckingActivePane = false;
            }
		}

        private bool IsControlPaneActive(DockablePaneBase pane, object criteria)
        {
            // Predicate for FindPaneWithCriteria. The criteria argument is ignored, and panes that
            // are not DockableControlPane never match.
            return (pane is DockableControlPane) && ((DockableControlPane)pane).IsActive;
        }

		/// <summary>
		/// Sets isHostFormActive from whether the host's form currently contains focus, asserting
		/// the window permission first where Utilities.CanAssert allows. No host, no form, or any
		/// exception leaves the flag false.
		/// </summary>
		private void InitializeHostFormActivationState()
		{
			try
			{
				UIPermission permission1 = new UIPermission(UIPermissionWindow.AllWindows);
                if (Infragistics.Win.Utilities.CanAssert)
                    permission1.Assert();

				Form form = this.HostControl == null ? null : this.HostControl.FindForm();
				bool contains = form != null && form.ContainsFocus;
				this.isHostFormActive = contains;
			}
			catch
			{
				this.isHostFormActive = false;
			}
		}

		#region HostControl & Parent Events

		private ControlParentManager ParentManager
		{ 
			get
			{
				// Created on first use with its three chain events wired once; later Initialize
				// and Clear calls reuse these subscriptions.
				if (this.parentManager == null)
				{
					this.parentManager = new ControlParentManager();
					this.parentManager.ParentChainChanged += new ControlEventHandler(this.OnHostParentChainChanged);
					this.parentManager.ParentChainVisibleChanged += new ControlEventHandler(this.OnHostParentVisibleChanged);
					this.parentManager.ParentChainActivationChanged += new EventHandler(this.OnHostParentActivationChanged);
				}

				return this.parentManager;
			}
		}

        /// <summary>
        /// A new parent chain can mean a different form, so the form hooks are rebuilt before
        /// visibility and the active pane are checked again. Nothing happens once the host or the
        /// manager is being torn down.
        /// </summary>
        private void OnHostParentChainChanged(object sender, ControlEventArgs e)
        {
            // If the host control is still valid and the dock manager has 
            // not been disposed then process this notification
            //
            if (null != this.HostControl &&
                  false == this.HostControl.Disposing &&
                  false == this.HostControl.IsDisposed &&
                  false == this.IsDisposing)
            {
                this.HookHostControlForm();
                this.ResetFloatingWindowVisibility(this.IsHostControlVisible);
                this.NotifyPossibleActivePaneChange();
            }
        }

        /// <summary>
        /// Subscribes in layers: first the host's form and that form's parent form, then the parent
        /// chain through ParentManager, then the host's own events. Children other than
        /// DockControlBase get a DockChanged handler, and ControlAdded and ControlRemoved keep
        /// those subscriptions in step with later changes. Host handlers are added, not replaced,
        /// so each call must be paired with UnhookHostControl.
        /// </summary>
        private void HookHostControl()
		{
			this.HookHostControlForm();

			if (this.hostControl != null)
			{
				this.ParentManager.Initialize(this.hostControl);

				this.hostControl.FontChanged += new EventHandler(this.OnHostControlFontChanged);

				// attach to dock changed of each child control that
				// we do not manage
				//
				foreach (System.Windows.Forms.Control control in this.hostControl.Controls)
				{
					if ((control is DockControlBase) == false)
						control.DockChanged += new EventHandler(this.OnHostChildDockChanged);
				}

				this.hostControl.ControlAdded += new ControlEventHandler(this.OnHostControlControlAdded);
				this.hostControl.ControlRemoved += new ControlEventHandler(this.OnHostControlControlRemoved);

				this.hostControl.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);
				this.hostControl.BindingContextChanged += new EventHandler(this.OnHostBindingContextChanged);
			}
		}

		/// <summary>
		/// Undoes HookHostControl using the hostControl field, so it must run before that field
		/// changes. DockChanged is removed from every child, including DockControlBase children
		/// that never had it. Removing a handler that was never added has no effect, and a new
		/// delegate for the same method and target removes the one added earlier.
		/// </summary>
		private void UnhookHostControl()
		{
			this.UnhookHostControlForm();

			if (this.hostControl != null)
			{
				this.ParentManager.Clear();

				this.hostControl.FontChanged -= new EventHandler(this.OnHostControlFontChanged);

				foreach (System.Windows.Forms.Control control in this.hostControl.Controls)
					control.DockChanged -= new EventHandler(this.OnHostChildDockChanged);

				this.hostControl.ControlAdded -= new ControlEventHandler(this.OnHostControlControlAdded);
				this.hostControl.ControlRemoved -= new ControlEventHandler(this.OnHostControlControlRemoved);

				this.hostControl.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);
				this.hostControl.BindingContextChanged -= new EventHandler(this.OnHostBindingContextChanged);
			}
		}

		private void OnHostBindingContextChanged(object sender, EventArgs e)
		{
			// Copies the host's BindingContext to every live DockableWindow so they share the
			// host's context.
			if ((sender is System.Windows.Forms.Control) == false)
				return;

			// Don't reset the bindings on the DockableWindow
			// controls while we are at design time since they aren't
			// actually visible to begin with.
			//
			if (this.IsDesignMode == true)		
				return;

			BindingContext bindingContext = ((System.Windows.Forms.Control)sender).BindingContext;

			foreach (DockableWindow dockableWindow in this.DockableWindows)
			{
				if (dockableWindow.Disposing == false &&
					dockableWindow.IsDisposed == false)
					dockableWindow.BindingContext = bindingContext;
			}
		}

		private void OnHostParentActivationChanged(object sender, EventArgs e)
		{
			// Parent-chain activation changes only resync floating pane visibility; this handler
			// does not call NotifyPossibleActivePaneChange.
			this.SyncFloatingPaneVisibilityWithFormActive();
		}

		private void OnHostParentVisibleChanged(object sender, ControlEventArgs e)
		{
			// If a parent control in the chain is hidden then
			// we need to treat it like the host control has become hidden
			// and do any action that we would normally take when
			// our host hides (eg. making the floating windows hidden).
			//
			if (e.Control.Visible == false)
				this.OnHostVisibleChanged(e.Control, EventArgs.Empty);
		}
		
		/// <summary>
		/// Handles Visible changes of the host, its form and that form's parent form. Floating
		/// windows follow IsHostControlVisible. When the sender and the host are visible and the
		/// hooked form is an MDI child, each floating window's Owner is cleared and then set back
		/// to that form.
		/// </summary>
		private void OnHostVisibleChanged(object sender, EventArgs e)
		{
			// If there is no host control or the dock manager has 
			// been disposed then don't continue
			if ( null != this.HostControl  &&
				 false == this.HostControl.Disposing &&
				 false == this.HostControl.IsDisposed &&
				 false == this.IsDisposing)
			{
				this.ResetFloatingWindowVisibility(this.IsHostControlVisible);

				// Updating the Owner of the floating windows
				// on an MdiChild form.
				//
				if (((System.Windows.Forms.Control)sender).Visible == true &&
					this.hookedHostControlForm != null &&
					this.hookedHostControlForm.IsMdiChild &&
					null != this.HostControl &&
					this.HostControl.Visible == true)
				{
					foreach (FloatingWindowContainer fwgrp in this.FloatingWindows)
					{
						fwgrp.Owner = null;
						fwgrp.Owner = this.hookedHostControlForm;
					}
				}
			}
		}

		private void OnHostControlControlAdded(object sender, ControlEventArgs e)
		{
			// Mirrors the child loop in HookHostControl for controls added later; the manager's
			// own DockControlBase children get no handler.
			if (e.Control is DockControlBase)
				return;

			e.Control.DockChanged += new EventHandler(this.OnHostChildDockChanged);
		}

		private void OnHostControlControlRemoved(object sender, ControlEventArgs e)
		{
			// Removes the handler without checking the control type; for DockControlBase children
			// this has no effect.
			e.Control.DockChanged-=new EventHandler(this.OnHostChildDockChanged);
		}
		private void OnHostChildDockChanged(object sender, EventArgs e)
		{
			// A Dock change on any child the manager does not own runs VerifyFillPane(false)
			// again.
			this.VerifyFillPane( false );
		}

		#endregion // HostControl Events

		#region FormEvents
		private void OnHostFormHandleCreated(object sender, EventArgs e)
		{
			// HookHostControlForm registers this when the form's handle does not exist yet, so
			// owner assignment waits for the handle.
			this.InitializeFloatingWindowOwnerForm();
		}

		/// <summary>
		/// Moves every floating window to the hooked form. Each window's FormClosedHandler is first
		/// detached from its current owner, so that form's FormClosed no longer reaches it; then
		/// Owner is set. With no hooked form, every Owner becomes null.
		/// </summary>
		private void InitializeFloatingWindowOwnerForm()
		{
			foreach (FloatingWindowContainer fwcontainer in this.FloatingWindows)
			{
				Form form = Utilities.GetOwner(fwcontainer);
				if (form != null)
					form.FormClosed -= fwcontainer.FormClosedHandler;

				fwcontainer.Owner = this.hookedHostControlForm;
			}
		}

		/// <summary>
		/// Always unhooks first, so each call leaves at most one form recorded. The host's form
		/// gets activation, parent, visibility and size handlers. A created modal form resets the
		/// floating windows at once, and a form not yet created defers to its Load event. Any
		/// exception ends the method and keeps whatever hooks were already made.
		/// </summary>
		private void HookHostControlForm()
		{
			this.UnhookHostControlForm();

			if (this.HostControl == null)
				return;

			try
			{
				// some host controls are not in a form hierarchy because they're
				// somehow getting ActiveX reparented (not to activeform though)
				// and the reparenting may happen any time and with any type of parent.
				// So it gets disconnected and querying for its parent form never succeeds.
				// In this scenario we should remain hooked to whatever form we were last connected to
				//
				Form parForm = Utilities.FindForm(this.hostControl);

				if (null != parForm)
				{
					this.hookedHostControlForm = parForm;						
				
					parForm.Activated += this.FormActivateHandler;
					parForm.Deactivate += this.FormDeactivateHandler;
					parForm.ParentChanged += new EventHandler(this.OnFormParentChanged);
					parForm.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);
					parForm.SizeChanged += new EventHandler(this.OnFormSizeChanged);

					// Assume that the floating windows are opened after the form is loaded
					// and give them the correct owner, otherwise they would still have the last set owner,
					// which may be a different form. If the form is not loaded yet, then register
					// to the OnLoad Event.
					if (parForm.Created == true)
					{
						// do modal check
						if (parForm.Modal == true)
						{
							this.ResetOwnedFloatingWindows();
						}
					}
					else
						parForm.Load += this.FormLoadHandler;
				}

				// hookedHostControlForm is null here when no form was found, so the else branch
				// runs and sets each floating window's Owner to null.
				if (null != this.hookedHostControlForm && false == this.hookedHostControlForm.IsHandleCreated)
					this.hookedHostControlForm.HandleCreated += new EventHandler(this.OnHostFormHandleCreated);
				else
					this.InitializeFloatingWindowOwnerForm();

				// Called even when no form was found; HookHostFormParent then returns with nothing
				// hooked.
				this.HookHostFormParent();

			}
			catch
			{
				return;
			}
		}

		/// <summary>
		/// Unhooks the parent form first, then clears the field before detaching. A throw while
		/// detaching therefore still leaves no form recorded. Load and HandleCreated are removed
		/// whether or not they were ever added.
		/// </summary>
		private void UnhookHostControlForm()
		{
			if (this.hookedHostControlForm == null)
				return;

			this.UnhookHostFormParent();

			try
			{
				Form form = this.hookedHostControlForm;

				if (null != form)
				{
					this.hookedHostControlForm = null;

					form.Activated -= this.FormActivateHandler;
					form.Deactivate -= this.FormDeactivateHandler;
					form.ParentChanged -= new EventHandler(this.OnFormParentChanged);
					form.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);
					form.SizeChanged -= new EventHandler(this.OnFormSizeChanged);                    
					form.Load -= this.FormLoadHandler;
					form.HandleCreated -= new EventHandler(this.OnHostFormHandleCreated);
				}
			}
			catch
			{
				return;
			}
		}

		private void DelayedHostFormHook()
		{
			this.HookHostControlForm();
		}

		private void OnFormParentChanged(object sender, EventArgs e)
		{
            // The form has moved to a new parent, so the parent form hooks are rebuilt;
            // HookHostFormParent drops the old ones itself.
            this.NotifyPossibleActivePaneChange();

			this.HookHostFormParent();
		}

        private void OnFormMdiChildActivated(object sender, EventArgs e)
        {
            // Switching MDI children in the parent form can change which pane holds focus.
            this.NotifyPossibleActivePaneChange();
        }

        private void OnFormSizeChanged(object sender, EventArgs e)
        {
            // BeginInvoke so floating window is not shown
            // while the form is being maximized from the
            // floating window
            //
            if (null != this.HostControl &&
                  false == this.HostControl.Disposing &&
                  false == this.HostControl.IsDisposed &&
                  false == this.IsDisposing)
            {
                // Control.BeginInvoke needs a window handle, so without one the reset runs
                // synchronously instead of being posted.
                if (this.HostControl.IsHandleCreated == true)
                    this.HostControl.BeginInvoke(new MethodInvoker(this.DelayResetFloatingWindowVisibility));
                else
                    this.ResetFloatingWindowVisibility(this.IsHostControlVisible);
            }
        }

        /// <summary>
        /// Checks validity again because the host or the manager may have been disposed between
        /// posting and running.
        /// </summary>
        private void DelayResetFloatingWindowVisibility()
        {
            // If the host control is still valid and the dock
            // manager has not been disposed then call the
            // ResetFloatingWindowVisibility method
            //
            if (null != this.HostControl &&
                  false == this.HostControl.Disposing &&
                  false == this.HostControl.IsDisposed &&
                  false == this.IsDisposing)
                this.ResetFloatingWindowVisibility(this.IsHostControlVisible);
        }

		/// <summary>
		/// Hooks the form that contains the host form's parent control. For an MDI child, whose
		/// Parent is the MdiClient, that is the MDI parent form. Its Activated and Deactivate
		/// events use the same handlers as the host form, and MdiChildActivate runs the active-pane
		/// check again. Visibility and size changes reset the floating windows. A host form with no
		/// parent leaves nothing hooked.
		/// </summary>
		private void HookHostFormParent()
		{
			this.UnhookHostFormParent();

			// If the host control doesn't have a form or the form doesn't
			// have a parent then bail
			//
			if (null == this.hookedHostControlForm)
				return;

			try
			{
				UIPermission permission1 = new UIPermission(UIPermissionWindow.AllWindows);
                if (Infragistics.Win.Utilities.CanAssert)
                    permission1.Assert();

				// find the parent of the host control's form
				System.Windows.Forms.Control parent = this.hookedHostControlForm.Parent;

                if (null == parent)
                    return;

				Form form = parent.FindForm();

				if (null != form)
				{
					this.hookedHostFormParent = form;
					this.hookedHostFormParent.Activated += this.FormActivateHandler;
					this.hookedHostFormParent.Deactivate += this.FormDeactivateHandler;
					this.hookedHostFormParent.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);
					this.hookedHostFormParent.VisibleChanged += new EventHandler(this.OnHostVisibleChanged);
					this.hookedHostFormParent.SizeChanged += new EventHandler(this.OnFormSizeChanged);
				}
			}
			catch
			{
				return;
			}
		}

		private void UnhookHostFormParent()
		{
			if (null == this.hookedHostFormParent)
				return;

			// Detaches with the same cached delegates used when hooking, then clears the field so
			// a second call returns at once.
			this.hookedHostFormParent.Activated -= this.FormActivateHandler;
			this.hookedHostFormParent.Deactivate -= this.FormDeactivateHandler;
			this.hookedHostFormParent.MdiChildActivate -= new EventHandler(this.OnFormMdiChildActivated);
			this.hookedHostFormParent.VisibleChanged -= new EventHandler(this.OnHostVisibleChanged);
			this.hookedHostFormParent.SizeChanged -= new EventHandler(this.OnFormSizeChanged);
			this.hookedHostFormParent = null;
		}

		private void OnFormDeactivated(object sender, EventArgs e)
		{
			// Raised by both the host form and its parent form, so either one deactivating clears
			// the flag before the active pane is checked again.
			this.isHostFormActive = false;
            this.NotifyPossibleActivePaneChange();
        }

		private void OnFormActivated(object sender, EventArgs e)
		{
			// Sets the flag before the active-pane check runs, for the host form or its parent
			// form alike.
			this.isHostFormActive = true;
            this.NotifyPossibleActivePaneChange();
		}

		private EventHandler FormLoadHandler
		{
			get
			{
				// One cached delegate per handler is used for both += and -=, so unsubscribing
				// matches the earlier subscription exactly.
				if (this.formLoadHandler == null)
					this.formLoadHandler = new EventHandler(this.OnFormLoad);

				return this.formLoadHandler;
			}
		}

        // The owned floating windows are only reset if the new
        // window owner is modal.
        private void ResetOwnedFloatingWindows()
        {
            // The enable operation below is causing the Dock Area to be
            // invalidated somehow. In order to avoid that we are going
            // to Suspend the BroadcastMessage logic while this is happening
            //
            BeginUpdate();

            // Every floating window ends with Enabled true, whatever its state was before.
            foreach (FloatingWindowContainer floatingWindow in this.FloatingWindows)
            {
                floatingWindow.Enabled = false;
                floatingWindow.Enabled = true;
            }

            this.EndUpdate();
        }

        // The owned floating windows are only reset if the new
        // window owner is modal.
		private void OnFormLoad(object sender, EventArgs e)
		{
            // A sender that is not a Form skips the modal test and goes on to schedule the reset.
            Form form = sender as Form;

            if (form != null && form.Modal == false)
                return;
            else
            {
                // If the host control is still valid then process
                //
                if (null != this.HostControl &&
                      false == this.HostControl.Disposing &&
                      false == this.HostControl.IsDisposed)
                {
                    // Defer the reset to the end of the event queue, or until
                    // the host's handle has been created.
                    //
					if (!this.HostControl.IsHandleCreated)
                    {
						// BeginInvoke cannot be used without a handle, so the reset waits for
						// HandleCreated. Disposed is hooked too, so both handlers are removed if
						// the host is disposed first.
						this.HostControl.HandleCreated    += this.OnHostHandleCreatedAfterLoad;
                        this.HostControl.Disposed         += this.OnHostDisposedAfterLoad;
                    }
                    else
                        this.HostControl.BeginInvoke(new MethodInvoker(this.ResetOwnedFloatingWindows));
                }
            }
		}

		/// <summary>
		/// Handles the event once: both subscriptions are removed first. The reset is posted only
		/// when the sender is still the current HostControl, which may have changed since Load. A
		/// modal Form as sender returns without posting.
		/// </summary>
		private void OnHostHandleCreatedAfterLoad(object sender, System.EventArgs e)
		{
			// Make sure the ownership setup happens on the UI thread.
			(sender as Control).HandleCreated -= new EventHandler(this.OnHostHandleCreatedAfterLoad);
			(sender as Control).Disposed      -= new EventHandler(this.OnHostDisposedAfterLoad);

            if ( sender is Form && ((Form)sender).Modal )
                return;

            Control hostControl = this.HostControl;
			if (sender == hostControl)
				hostControl.BeginInvoke(new MethodInvoker(this.ResetOwnedFloatingWindows));
		}

		/// <summary>
		/// Removes both handlers when the host is disposed before its handle was ever created.
		/// </summary>
		private void OnHostDisposedAfterLoad(object sender, System.EventArgs e)
		{
			(sender as Control).HandleCreated -= new EventHandler(this.OnHostHandleCreatedAfterLoad);
			(sender as Control).Disposed      -= new EventHandler(this.OnHostDisposedAfterLoad);
		}

		private EventHandler FormDeactivateHandler
		{
			get
			{
				// Cached like FormLoadHandler so the same instance is attached to and detached
				// from both hooked forms.
				if (this.formDeactivateHandler == null)
					this.formDeactivateHandler = new EventHandler(this.OnFormDeactivated);

				return this.formDeactivateHandler;
			}
		}

		private EventHandler FormActivateHandler
		{
			get
			{
				if (this.formActivateHandler == null)
					this.formActivateHandler = new EventHandler(this.OnFormActivated);

				return this.formActivateHandler;
			}
		}

		#endregion // FormEvents
	}
}
