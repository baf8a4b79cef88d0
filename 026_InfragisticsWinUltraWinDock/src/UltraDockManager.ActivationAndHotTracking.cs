using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
        public partial class UltraDockManager : Infragistics.Win.UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, ISupportInitialize, ISerializable, IDeserializationCallback, Infragistics.Win.IImageListProvider, System.Configuration.IPersistComponentSettings
    {

		/// <summary>
		/// Returns the first selectable tab-stop control after the container in tab order, but only
		/// when it lies inside the container. Otherwise it returns null, and also when the walk is
		/// refused for security reasons.
		/// </summary>
		static
		private Control GetContainedSelectableControl(Control container)
		{
			Control candidate = container.GetNextControl(container, true);
			try
			{
				// The AllWindows permission is asserted only where the platform allows asserts. A
				// SecurityException is swallowed and gives null.
				UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
				if (Infragistics.Win.Utilities.CanAssert)
					permission.Assert();

				while (candidate != null && candidate.Parent != null)
				{
					if (candidate.CanSelect && candidate.TabStop)
						break;
					// The walk moves through the candidate's parent so nested controls are visited
					// in tab order. It ends when it reaches a control that has no parent.
					candidate = candidate.Parent.GetNextControl(candidate, true);
				}

				// GetNextControl may leave the container, so a candidate outside it is rejected by
				// walking up its ancestors.
				if (candidate != null)
					for (Control ancestor = candidate; ancestor != null; ancestor = ancestor.Parent)
						if (ancestor == container)
							return candidate;
			}
			catch (SecurityException) {}

			return null;
		}

        #region Auto Hide Methods

        /// <summary>
        /// Returns false when the pane cannot be activated: it has no control, it is closed, it is
        /// an MDI child not yet shown, or a docked ancestor is closed. Unpinned and MDI panes skip
        /// the ancestor check.
        /// </summary>
        internal bool ActivatePane(DockableControlPane pane, bool force)
        {
            // can't activate a pane without a control
            if (pane.Control == null)
                return false;

			// If the pane is closed then we can't activate it.
			//
			if (pane.Closed)
				return false;

            // If we're in MDI and the pane has not been displayed yet 
			// it can't be activated.
			if (pane.IsMdiChild && !pane.IsVisibleInMdiChild)
				return false;

            // Make sure none of the ancestors are closed.
			if ( !pane.IsMdiChild && !pane.IsUnpinned && pane.IsAncestorClosed )
				return false;

            // Unless force is set, an already active pane is left as it is so focus is not moved
            // again.
            if (pane.IsActive && !force)
                return true;

            // At design time, activating only selects the pane's control in the designer. Nothing
            // is focused or shown.
            if (this.IsDesignMode)
            {
                ISelectionService selectionService =
                    GetService(typeof(ISelectionService)) as ISelectionService;
                selectionService.SetSelectedComponents(new Component[] { pane.Control },
                    SelectionTypes.Replace);
                return true;
            }

            // The previous flag value is saved and restored rather than reset to false, so a
            // nested activation does not clear an outer one's flag.
            bool saveIsActivating = this.isActivatingPane;

            try
            {
                // set the flag to avoid re-entrancy
                //
                this.isActivatingPane = true;

                // an unpinned pane has to be activated using the flyout control
                //
                if (pane.IsUnpinned)
                {
                    // Don't fly out the pane again if it is already the flyout pane
                    if (!this.IsFlyoutPane(pane))
                        this.ShowFlyoutPane(pane,true,true);
                }
			    else if (!pane.IsMdiChild)
				{
					// activate all the parents of this pane, starting from
					// the closest one. setting the selected tab pane of the parent
					// will result in the pane being activated.
					//
                    DockableGroupPane parent = pane.Parent;
                    // Each group selects the child on the path, working outward, so every level of
                    // nesting shows the pane's branch.
                    DockablePaneBase child = pane;
                    while (parent != null)
                    {
                        parent.SelectedTabPane = child;

                        child = parent;
                        parent = parent.Parent;
                    }
				}

                // Focus goes to the first tab-stop control inside the container, and falls back to
                // the pane's own control.
                Control subControl = 
                    GetContainedSelectableControl(pane.Container);
                if (subControl == null) 
                    subControl = pane.Control;

                Form form = Utilities.FindForm(pane.Container);
                if (form != null)
                {
                    // An MDI child form is activated first so that setting its active control
                    // takes effect.
                    if (form.IsMdiChild)
                        Utilities.ActivateForm(form);

                    // A form cannot be its own active control, so that call is skipped when the
                    // sub control is the form.
                    if (form != subControl)
                        Utilities.SetActiveControl(form, subControl);
                } else {
                    // When not contained in a form, set the active control
                    // of the containing container control instead.
                    //
                    IContainerControl iContainerControl = 
                        Utilities.GetContainerControl(pane.Container);

                    if (iContainerControl != null)
                    {
                        Utilities.SetActiveControl(iContainerControl, subControl);
                    }
                    else
                    {
                        Utilities.SetActiveControl(pane.Container, subControl);
                    }
                }

                // The container must be visible before focusing, since a hidden control cannot
                // take focus.
                pane.Container.Visible = true;

				// Focus the subcontrol after showing the container (and hence
				// the control) because we can't give focus to a control until it's
				// visible.
                //
                Utilities.FocusControl( subControl );

                return true;
            }
            catch {
                // Any failure during activation is reported as false instead of being thrown. The
                // finally block still restores the flag.
                return false;
            }
            finally
            {
                // reset the flag
                //
                this.isActivatingPane = saveIsActivating;

                // Check to see whether the active pane may have changed
                //
                if (!Utilities.IsClr1)
                    NotifyPossibleActivePaneChange();
            }
        }
        #endregion // Auto Hide Methods

        #region HostControl Member Related

        /// <summary>
        /// Fonts are pushed to the child areas first, then the tab managers are dirtied so they
        /// re-measure with the new font.
        /// </summary>
        private void OnHostControlFontChanged(object sender, System.EventArgs e)
        {
            InitializeControlFonts();
            DirtyTabManagers(Utilities.TabManagerChangeType.Font);
        }
        #endregion //HostControl Member Related

        #region ControlStyle
        /// <summary>
        /// Every unpinned tab area, docking area and the auto-hide control take the host control's
        /// font. Nothing changes without a host control.
        /// </summary>
        private void InitializeControlFonts()
        {
            if (this.HostControl == null)
                return;

            Font hostFont = this.HostControl.Font;

            UnpinnedTabArea[] areas = this.UnpinnedTabAreas;
            for (int i = 0; i < areas.Length; i++)
            {
                UnpinnedTabArea area = areas[i];

                if (null != area)
                    area.Font = hostFont;
            }

            foreach (WindowDockingArea area in this.WindowDockingAreas)
            {
                if (null != area)
                    area.Font = hostFont;
            }

            if (null != this.AutoHideControl)
                this.AutoHideControl.Font = hostFont;
        }

        #endregion //ControlStyle

        #region CanUseWorkspace

        /// <summary>
        /// Walks up from the deepest active control of the active form. It follows Owner links for
        /// owned forms and Parent links otherwise. Returns true when the walk reaches
        /// potentialOwner, and false for null, for no active form, or when access is refused.
        /// </summary>
        internal static bool ContainsOwnedForm(Control potentialOwner)
        {
            if (potentialOwner != null)
            {
                try
                {
                    // use asserts here since accessing the active form
                    // requires the AllWindows permission
                    UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                    if (Infragistics.Win.Utilities.CanAssert)
                        permission.Assert();

                    Form activeForm = Form.ActiveForm;

                    if (activeForm != null)
                    {
                        Control activeControl = GetActiveControlResolved(activeForm);

                        while (activeControl != null)
                        {
                            // is this the control we are looking for?
                            if (activeControl == potentialOwner)
                                return true;

                            // determine the next parent - if its an owned form
                            // then use the Owner otherwise get the parent chain
                            if (activeControl is IOwnedForm)
                                activeControl = ((IOwnedForm)activeControl).Owner;
                            else
                                activeControl = activeControl.Parent;
                        }
                    }
                }
                catch (SecurityException) {}
            }

            return false;
        }

        /// <summary>
        /// Follows ActiveControl down through nested container controls and returns the innermost
        /// one. If parent has no active control, parent itself is returned.
        /// </summary>
        private static Control GetActiveControlResolved( Control parent )
        {
            IContainerControl container = parent as IContainerControl;

            if ( null != container && null != container.ActiveControl )
                return GetActiveControlResolved( container.ActiveControl );

            return parent;
        }

        /// <summary>
        /// Determines whether the pane has input focus. Generally Form.ContainsFocus is used to
        /// determine if the parent form contains input focus. Additionally if Form.ActiveForm
        /// is different from pane.Container.Form, Form.ContainsFocus returns true if set
        /// focus to control on the inactive form. Your overridden method should determine if
        /// the specified pane is on the input focus strictly by examining the pane. This method
        /// may get called by the DockManager.
        /// </summary>
        /// <param name="pane">The pane to examine.</param>
        /// <returns>True if the pane is on the active window and contains the focused control.</returns>
        protected virtual bool IsPaneOnActiveWindow(DockableControlPane pane)
        {
            Form parentForm = null;

            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Infragistics.Win.Utilities.CanAssert)
                    permission.Assert();

                // The form is looked up from the pane's control. If the control is itself that
                // form, the search continues from its parent form.
                parentForm = pane.Control.FindForm( );
                
                if ( null == parentForm || parentForm != pane.Control )
                    parentForm = pane.Control.FindForm( );
                else
                    parentForm = parentForm.ParentForm;

                // The search climbs to the nearest top-level form, because ContainsFocus and
                // ActiveForm are only meaningful at top level.
                while ( null != parentForm && !parentForm.TopLevel )
                    parentForm = parentForm.ParentForm;

                if ( null == parentForm || !parentForm.ContainsFocus )
                    return false;

                Form activeForm = Form.ActiveForm;

                // If parent form is MDI child, then it's not active unless both the MDI form and the
                // MDI child form are active.
                if ( parentForm.IsMdiChild )
                {
                    Form mdiForm = parentForm.MdiParent;
                    // An MDI child counts only when its MDI parent is the active form and it is
                    // that parent's active child.
                    if ( mdiForm != activeForm || mdiForm.ActiveMdiChild != parentForm )
                        return false;
                }
                else if ( parentForm != activeForm )
                    return false;

                Control activeControl = parentForm.ActiveControl;

                // If the active control is null, then check the float window's 'last' control for
                // which we use the DockAreaPane.FirstVisibleControlPane object.
                if ( null == activeControl && activeForm is FloatingWindowContainerEx )
                {
                    FloatingWindowContainerEx fwc = (FloatingWindowContainerEx)activeForm;
                    if ( fwc.Manager == this && fwc.DockAreaPane.FirstVisibleControlPane == pane )
                        return true;
                }

                // Scenario 1: The active control or one of its parents is in the pane's container.
                for ( Control c = activeControl; null != c; c = c.Parent )
                {
                    if ( pane.Container == c || pane.Container.Contains( c ) )
                        return true;
                }

                // Scenario 2: InfoPath XDesigner scenario.
                //			   When an inactive InfoPath XDesigner MDI child form with a floating pane contains input focus,
                //			   Form.ContainsFocus and Form.ActiveForm.ContainsFocus both return true even though MDI child
                //			   forms are not regarded as active forms and Form.ActiveForm is not same as Form.ContainsFocus.
                for ( ; null != activeControl; activeControl = ((IContainerControl)activeControl).ActiveControl )
                {
                    if ( activeControl == pane.Container )
                        return true;
                    if ( pane.Container.Contains( activeControl ) )
                        return true;

                    if ( !(activeControl is IContainerControl) )
                        return false;
                }
            }
            catch 
            { 
            }

            // Any exception during these checks gives false.
            return false;
        }

        #endregion //CanUseWorkspace

        #region Hot Tracking Methods

        /// <summary>
        /// Hot tracking is suppressed during drags and batched updates so highlight repaints do not
        /// run during those operations.
        /// </summary>
        internal bool CanHotTrack
        {
            get
            {
                return this.HotTracking && 
                    false == this.DragManager.IsDragging &&
                    false == this.IsUpdating; 
            }
        }

        internal bool IsHotTracking(DockablePaneBase pane, HotTrackPaneArea area)
        {
            if (false == this.CanHotTrack)
                return false;

            // Only one pane and area pair is tracked at a time, so this is true for exactly that
            // pair and only while tracking is allowed.
            return pane == this.hotTrackingPane &&
                area == this.hotTrackingArea;
        }

        /// <summary>
		/// Handles the MouseEnter for a caption element
		/// </summary>
		/// <param name="e">Event parameters</param>
		internal void InternalMouseEnterElement(UIElementEventArgs e)
		{
            // The last entered element is recorded for every element, before the filtering below.
            this.lastEnteredElement = e.Element;

			// based on the type of element, see whether it is one of
			// the types of elements that we care about
			//
            UIElement element = e.Element;

            if (element is PaneCaptionUIElement ||
                element is TabItemUIElement ||
                element is PaneSlidingGroupUIElement
                )
            {
                // The pane is taken from the element's context, so it can be null when the element
                // carries no pane.
                this.hotTrackingPane = element.GetContext(typeof(DockablePaneBase), true) as DockablePaneBase;
            }
            else
                // we don't care any more
                return;


            // determine the hot track area
            //
            if (element is PaneCaptionUIElement)
                this.hotTrackingArea = HotTrackPaneArea.Caption;
            else if ( element is TabItemUIElement )
                this.hotTrackingArea = HotTrackPaneArea.Tab;
            else if ( element is PaneSlidingGroupUIElement )
                this.hotTrackingArea = HotTrackPaneArea.SlidingGroup;


			// if we are going to track, invalidate our element
			//
            if (this.CanHotTrack)
            {
                // Only the entered element is invalidated, and only when tracking is allowed. With
                // hot tracking off, the state is still recorded but nothing repaints.
                element.Invalidate();
            }

		}

        /// <summary>
        /// Handles the MouseLeave for a caption element
        /// </summary>
        /// <param name="e">Event parameters</param>
        internal void InternalMouseLeaveElement(UIElementEventArgs e)
        {
            this.lastEnteredElement = null;
            UIElement element = e.Element;

            if (element is PaneCaptionUIElement ||
                element is TabItemUIElement ||
                element is PaneSlidingGroupUIElement )
            {
                // The tracked state is cleared on leaving any tracked element, even one that was
                // entered while tracking was suppressed.
                this.hotTrackingPane = null;
                this.hotTrackingArea = HotTrackPaneArea.None;

                
                if (this.CanHotTrack)
                {
                    element.Invalidate();
                }
                // Clear the tip if we are leaving a tracked element
                //
                this.HideToolTip();
            }
        }
        #endregion // Hot Tracking Methods

        #region UnpinnedTab Methods

        /// <summary>
        /// Gets the flyout pane
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DockableControlPane FlyoutPane
        {
            get
            {
                return this.AutoHideControl == null
                    ? null
                    : this.AutoHideControl.FlyoutPane;
            }
        }

        #endregion // UnpinnedTab Methods

        #region Invalidate Methods

        /// <summary>
        /// Dirtying child elements makes the element tree rebuild on the next paint, while
        /// Invalidate only schedules the repaint. Recursion only reaches child controls that are
        /// dock controls.
        /// </summary>
        private void InvalidateUIElements( IUltraControlElement provider, bool dirtyChildElements, bool recursive, bool invalidateChildControls )
        {
            if ( null == provider )
                return;

            // Dock controls without a control element are skipped so that
            // invalidating them does not re-initialize their element tree.
            // 
            if ( provider is DockControlBase )
            {
                if ( !((DockControlBase)provider).HasControlUIElement )
                    return;
            }

            // A provider without a main element has nothing to repaint.
            ControlUIElementBase eMain = provider.MainUIElement;

            if ( null == eMain )
                return;

            if ( dirtyChildElements )
                eMain.DirtyChildElements( );

            eMain.Control.Invalidate( );

            if ( recursive )
                foreach ( Control childCtrl in eMain.Control.Controls )
                {
                    if ( childCtrl is IUltraControlElement && childCtrl is DockControlBase )
                        this.InvalidateUIElements( childCtrl as IUltraControlElement, dirtyChildElements, recursive, invalidateChildControls );
                }
        }

        private void InvalidateAutoHideControl( bool dirtyChildElements, bool recalculateSize )
        {
            if ( null == this.AutoHideControl )
                return;

            // The bounds are synchronized before invalidating so that the repaint uses the new
            // size.
            if ( recalculateSize )
                this.AutoHideControl.SyncControlBounds( );

            this.InvalidateUIElements( this.AutoHideControl, dirtyChildElements, false, true );
        }

        private void InvalidateUnpinnedTabAreas( bool dirtyChildElements, bool recalculateSize)
        {
            // Nothing is invalidated or resized while the manager is initializing.
            if ( this.IsInitializing )
                return;

			UnpinnedTabArea[] areas = this.UnpinnedTabAreas;
			foreach ( UnpinnedTabArea area in areas )
			{
				if ( recalculateSize )
				{
					// The tab managers are dirtied before UpdateSize so the area sizes itself from
					// fresh tab metrics.
					foreach ( UnpinnedTabManager tabManager in area.TabGroups )
						tabManager.Dirty( true, false, true );

					area.UpdateSize( );
				}

				this.InvalidateUIElements( area, dirtyChildElements, false, false );
			}
        }

        private void InvalidatePaneControls( bool dirtyChildElements, bool invalidateChildControls, bool includeDockableWindows )
        {
            if ( this.IsInitializing )
                return;

			foreach ( WindowDockingArea area in this.WindowDockingAreas )
                this.InvalidateUIElements( area, dirtyChildElements, false, invalidateChildControls);

            foreach ( FloatingWindowContainer window  in this.FloatingWindows )
                this.InvalidateUIElements( window, dirtyChildElements, false, invalidateChildControls);
            
            // Dockable windows are repainted only when the caller asks for them.
            if ( includeDockableWindows )
    			foreach ( DockableWindow window in this.DockableWindows )
                this.InvalidateUIElements(window, dirtyChildElements, false, invalidateChildControls);
        }
        #endregion //Invalidate Methods

        #region Panes Collection

        /// <summary>
        /// Called to increment the pane collection version.
        /// </summary>
        private void IncrementPanesCollectionVersion()
        {
            // overflow case
            //
            if (this.panesCollectionVersion == int.MaxValue)
                this.panesCollectionVersion = int.MinValue;
            else
                this.panesCollectionVersion++;

            if (this.panesCollection != null)
                this.panesCollection.Clear();
        }

        private void UpdatePanesCollection()
        {
            // Nothing is rebuilt while the manager is unhooking, so the lookup keeps whatever
            // contents it last had.
            if (this.IsUnhooking)
                return;

            // see if we've already updated the collection since it last changed
            //
            if (this.lastCheckedPanesCollectionVersion == panesCollectionVersion)
                return;

            // update the last known collection version
            //
            this.lastCheckedPanesCollectionVersion = this.panesCollectionVersion;

            // create a new hashtable where we will save all the panes
            //
            if (panesCollection == null)
                panesCollection = new HybridDictionary(10, false);
            else
                panesCollection.Clear();


            // add all the parent dock areas - there are always 4 of them
            // regardless of whether they have any children
            //
            if (null != this.dockAreas)
            {
                foreach (DockAreaPane area in this.DockAreas)
                {
                    panesCollection.Add(area.InternalIdString, area);

                    // add the child panes recursively
                    //
                    if (area.HasChildPanes())
                        this.AddChildPanes(area);
                }
            }

            // add the float window control panes
            //
            if ( null != this.controlPanes )
            {
				// Control panes already added through a dock area are skipped by id. Only panes
				// reached solely through controlPanes, such as those in floating windows, are
				// added here.
				foreach (DockableControlPane pane in this.controlPanes)
				{
					if (false == panesCollection.Contains(pane.InternalIdString))
						panesCollection.Add(pane.InternalIdString, pane);
				}
            }


            // verify that the panes aware of the parents exist in the collection
            //
            foreach (DictionaryEntry d in panesCollection)
            {
                DockablePaneBase pane = d.Value as DockablePaneBase;

                // Dock area panes are roots and have no parent ids to verify.
                if (pane is DockAreaPane)
                    continue;

                // Panes that are not contained in a dock area pane are skipped.
                //
                DockAreaPane dap = pane.DockAreaPane;
                if (dap == null)
                    continue;

                if (dap.DockedState == DockedState.Docked)
                {
                    if (pane.ParentDockedId != Guid.Empty)
                        if (!panesCollection.Contains(pane.ParentDockedId.ToString()))
                            pane.SetParentDocked(null);
                }
                else
                {
                    if (pane.ParentFloatingId != Guid.Empty)
                        if (!panesCollection.Contains(pane.ParentFloatingId.ToString()))
                            pane.SetParentFloating(null);
                }
            }
        }

        /// <summary>
        /// Recurses depth-first through nested group panes. A null group adds nothing.
        /// </summary>
        private void AddChildPanes(DockableGroupPane group)
        {
            if (group == null)
                return;

            foreach (DockablePaneBase pane in group.Panes)
            {
                panesCollection.Add(pane.InternalIdString, pane);

                if (pane is DockableGroupPane)
                    AddChildPanes((DockableGroupPane)pane);
            }
        }

        private int PanesCollectionVersion
        {
            get
            {
                return this.panesCollectionVersion;
            }
        }

        private int LastCheckedPanesCollectionVersion
        {
            get
            {
                return this.lastCheckedPanesCollectionVersion;
            }
        }

        #endregion // Panes Collection

        #region Overrides

        internal void ShowUnpinnedToolTip(DockableControlPane pane, string tooltip)
        {
            if (pane == null || !pane.IsUnpinned)
                return;

            UnpinnedTabArea area = this.GetUnpinnedAreaForPane(pane);

            if (area == null)
                return;

            this.ShowToolTip(area, tooltip, true);
        }

        internal void ShowToolTip(UIElement element, string tooltip, bool showAlways)
        {
            // A null element is rejected here, so the Control overload always receives the
            // element's control.
            if (element == null)
                throw new ArgumentNullException( SR.GetString("LE_V2_Exception_49") );

            this.ShowToolTip(element == null ? null : element.Control, tooltip, showAlways);
        }

        internal void ShowToolTip(Control control, string tooltip, bool showAlways)
        {
            if (this.IsDesignMode)
                return;

            if (control == null)
                return;

            // Any tooltip currently shown is disposed before the new one is checked, so a call
            // that ends up showing nothing still clears the old tip.
            this.HideToolTip();

            if (false == this.ShowToolTips)
                return;

            if (tooltip == null || tooltip.Length == 0)
                return;

            // With showAlways set, the tip is shown only while the application has an active form.
            // If the check is refused for security reasons, the tip is shown anyway.
            if (showAlways)
            {
                UIPermission perm =
                    new UIPermission(UIPermissionWindow.AllWindows);
                try
                {
                    if (Infragistics.Win.Utilities.CanAssert)
                        perm.Assert();

                    // the host app had asked us to show always so check to see whether
                    // there is an activeform
                    if (Form.ActiveForm == null)
                        return;

                    // revert the assert
                    //
                    CodeAccessPermission.RevertAssert();
                }
                catch (SecurityException)
                {
                }
            }


            // The tooltip is created against the first control it is shown for and is reused until
            // HideToolTip disposes it.
            if (this.tooltip == null)
                this.tooltip = new Infragistics.Win.ToolTip( control, this.ComponentRole );

            this.tooltip.ToolTipText = tooltip;
            this.tooltip.Show();
            // The cursor position is reset after showing the tip.
            UltraDockManager.ResetCursorPosition();
        }

        internal void HideToolTip()
        {
            if (this.IsDesignMode)
                return;

            if (this.tooltip == null)
                return;

            // Hiding also disposes the tooltip and drops the reference, so the next ShowToolTip
            // call creates a new one.
            this.tooltip.Hide();
            // make sure to dispose of the tooltip since it holds on to the runtime
            //
            this.tooltip.Dispose();
            this.tooltip = null;
        }

        /// <summary>
        /// The menu is created once with its Popup handler attached. Touch metrics and the menu
        /// style are refreshed on every access so they follow the current window style. Unlisted
        /// styles use the OfficeXP menu style.
        /// </summary>
        internal Infragistics.Win.IGControls.IGContextMenu ContextMenu
        {
            get
            {
                if (this.contextMenuManager == null)
                {
                    this.contextMenuManager = new Infragistics.Win.IGControls.IGContextMenu();
                    this.contextMenuManager.Popup += new EventHandler(this.OnMenuPopup);
                }
                this.contextMenuManager.TouchMetricsEnabled = this.AreTouchMetricsEnabled;
                WindowStyle windowStyle = this.WindowStyleResolved;

                if (windowStyle == WindowStyle.Office2003)
                {
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.Office2003;
                }
                else if (windowStyle == WindowStyle.VisualStudio2005)
                {
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.VisualStudio2005;
                }
                else if (windowStyle == WindowStyle.Office2007)
                {
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.Office2007;
                }
                else if (windowStyle == WindowStyle.VisualStudio2008)
                {
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.VisualStudio2008;
                }
                else
                {
                    this.contextMenuManager.Style = Infragistics.Win.IGControls.MenuStyle.OfficeXP;
                }

                return this.contextMenuManager;
            }
        }

        private void AddContextMenu(Control control)
        {
            if (this.IsDesignMode)
                return;

            if (control == null)
                return;

			control.ContextMenu = this.ContextMenu;
        }

        private void RemoveContextMenu(Control control)
        {
            if (this.IsDesignMode)
                return;

            // Only this manager's menu is removed, so a menu the application assigned itself is
            // left in place.
            if ( control != null && control.ContextMenu == this.ContextMenu )
				control.ContextMenu = null;
        }

        private void InitializeContextMenu(Control control)
        {
            if (this.useDefaultContextMenus)
                AddContextMenu(control);
            else
                RemoveContextMenu(control);
        }

        /// <summary>
        /// Design mode is excluded because the menu is only for the running application.
        /// </summary>
        private void InitializeContextMenus()
        {
            if (this.IsDesignMode)
                return;

            foreach (UnpinnedTabArea area in this.UnpinnedTabAreas)
                this.InitializeContextMenu(area);

            foreach (DockableWindow window in this.DockableWindows)
                this.InitializeContextMenu(window);

            foreach (WindowDockingArea area in this.WindowDockingAreas)
                this.InitializeContextMenu(area);

            foreach (MdiChildFormBase form in this.MdiChildForms)
                this.InitializeContextMenu(form);

        }

        /// <summary>
        /// One delegate instance is cached so the same handler can be both attached and detached.
        /// </summary>
        private EventHandler MenuItemClickHandler
        {
            get
            {
                if (this.menuItemClickHandler == null)
                    this.menuItemClickHandler = new EventHandler(this.OnMenuItemClick);

                return this.menuItemClickHandler;
            }
        }

        private void OnMenuItemClick(Object sender, EventArgs e)
        {
            Infragistics.Win.IGControls.IGMenuItem menuItem = sender as Infragistics.Win.IGControls.IGMenuItem;
            if (menuItem == null)
                return;

            // Resuming in the finally block keeps suspend and resume paired even when the action
            // throws, and exceptions from the action are discarded. A menu item without a
            // MenuItemInfo tag also ends up in the catch.
            try
            {
                // Suspend the IsInViewChanged events on the related
                // ManagedContentPane instances.
                // 
                this.SuspendIsInViewEvents( );

                UltraDockManager.MenuItemInfo info = (UltraDockManager.MenuItemInfo)menuItem.Tag;
                DockablePaneBase pane = info.pane;
                UltraDockManager.MenuItemAction action = info.action;

                switch (action)
                {
                    case UltraDockManager.MenuItemAction.MdiChild:
                        {
                            DockableControlPane cpane = pane as DockableControlPane;
                            if ( null != cpane )
                                cpane.IsMdiChild = !cpane.IsMdiChild;

                            break;
                        }
                    case UltraDockManager.MenuItemAction.Activate:
                        {
                            // If the pane is unpinned call Flyout method instead of Activate. 
                            DockableControlPane cpane = pane as DockableControlPane;
                            // An unpinned pane is flown out instead of activated, so it appears
                            // without being pinned.
                            if ( null != cpane && cpane.IsUnpinned )
                                cpane.Flyout( true, true );
                            else
                                pane.Activate();
                            break;
                        }
                    case UltraDockManager.MenuItemAction.AutoHide:
                        {
                            // Auto-hide and hide go through the same button handling as the
                            // caption's pin and close buttons.
                            pane.ProcessButtonClick(PaneButton.Pin, null);
                            break;
                        }
                    case UltraDockManager.MenuItemAction.Float:
                        {
                            pane.ToggleDockState();
                            break;
                        }
                    case UltraDockManager.MenuItemAction.Hide:
                        {
                            pane.ProcessButtonClick(PaneButton.Close, null);
                            break;
                        }
                }
            }
            catch
            {
            }
            finally
            {
                // Resume the IsInViewChanged events without notifying the mdi children.
                // 
                this.ResumeIsInViewEvents(true);
            }
        }
        #endregion // Overrides
    }
}
