namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
    using System.Configuration;
	using System.Diagnostics;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
    using Microsoft.Win32;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars.Design;

    using Infragistics.Win.Notifications;
    using NativeWindowMethods = Infragistics.Win.NativeWindowMethods;

    /// <summary>
    /// <p class="body">Component responsible for creating and managing a collection of <see cref="UltraToolbar"/> objects, that appear as menu bars, toolbars, context menus, task panes, or menu items within a ribbon tab. The individual <see cref="UltraToolbar"/> objects contain tools which provide interactivity.</p>
    ///	<p class="body">You can simply drop the UltraToolbarsManager onto the form at design-time which does the basic wiring-up for you and allows you to focus on selecting which tools you want on which toolbars.</p>
    /// </summary>
    /// <remarks>
    /// <p class="body">Many properties of UltraToolbarsManager may be set via the Infragistics Toolbars Component ToolsEditor. Use the form designer to create an instance of a UltraToolbarsManager on a form. Right click on the UltraToolbarsManager in the designer and select the Tools menu. Click on the Tools menu item to bring up the Tools editor. In the tools editor, right-click on the text area. You will see a menu menu item labeled Add Tools. Click Add Tools and select the desired Tool Type to add your first Tool.</p>
    /// <p class="note"><b>Note</b> the recommended way to associate an UltraToolbarsManager with an MdiParent form to allow for cross-instance docking is to use the MdiParentManager property of the parent form's UltraToolbarsManager instance. Since the MdiParentManager property is not exposed on the parent form's UltraToolbarsManager, you need to set it in code. For example, in the Form.Load event of the parent form, you could set it as follows: UltraToolbarsManager1.MdiParentManager = this.ultraToolbarsManager2; where this is the parent form, and references to the instance of the ultraToolbarsManager are the default names, UltraToolbarsManager1 and ultraToolbarsManager2, that the designer gives to the control.</p>
    /// </remarks>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, IValidatorClient, IPersistComponentSettings, IHandleUserPreferenceChanged, INotificationBadgeSettingsOwner
    {
		/// <summary>
		/// Called when a mouse mesage hook event has been detected.
		/// </summary>
		private void OnMouseHookMessageReceived( Object sender, MouseHookEventArgs e )
		{
			// While an in-place customizer is active, only HC_ACTION hook calls are processed; any
			// other hook code is ignored so the same mouse message is not acted on twice.
			InPlaceCustomizerBase inPlaceCustomizer = this.CustomizeDialog as InPlaceCustomizerBase;

			if ( inPlaceCustomizer != null && e.HookCode != NativeWindowMethods.HC_ACTION )
				return;

            if (this.customizeDialog != null && !this.customizeDialog.IsEnabled)
                return;

            // When customizing at run time, mouse messages aimed directly at the hosting form are
            // eaten and the cursor is forced to an arrow, so the form does not react to clicks
            // meant for customization.
            if (this.customizeDialog != null && !this.DesignMode)
            {
                Form f = this.FindForm();
                if (f != null && !this.DesignMode && f.Handle == e.Hwnd)
                {
                    e.EatMessage = true;
                    Cursor.Current = Cursors.Arrow;
                }
            }
            
            // Tool moves, tool resizes and toolbar drags are handled by their own capture logic,
            // so the hook stays out of the way while any of them is in progress or when no
            // customize dialog exists.
            if (this.toolBeingDragged != null || this.toolBeingResized != null || this.toolbarBeingDragged != null || this.customizeDialog == null )
				return;

            // A ribbon tab drag owns the mouse, and customizer processing here would fight it.
            if (this.ribbon != null && this.Ribbon.TabManager.IsDragging)
            {
                return;
            }
            
            MouseAction mouseAction = UltraToolbarsManager.GetMouseActionFromMouseMessage( e );

			ControlUIElementBase dockAreaElement = this.DockAreaElementFromScreenPoint( e.Point );

			IntPtr windowFromPointHandle = WindowFromPoint( e.Point );

			MouseButtons mouseButton = GetMouseButtonFromMouseMessage( e.MessageId );

			// A mouse down over one of the customizer's popup menus belongs to that menu and must
			// not close it or start a toolbar drag.
			if ( mouseAction == MouseAction.MouseDown && this.CustomizeDialog.IsPointOverPopupMenu( e.Point ) )
				return;

			// Close any active tool context menus.
			// 
            if (mouseAction == MouseAction.MouseDown)
				this.CustomizeDialog.CloseToolContextMenus();
            
			// Messages over the customize dialog, its quick customizer or an open sub form are
			// left to those windows, which handle them in their own WndProc.
			if ( this.customizeDialog != null )
			{
				// Don't pass the messages thru if this is one of our forms or if it's over our
				// customizer (it overrides the WndProc to handle the quick customize) since it would
				// give them to the form.
				// 
				if ( this.customizeDialog.IsCustomizeDialogHandle( windowFromPointHandle )
					|| this.customizeDialog.IsPointOverCustomizer( e.Point  ) )
					return;
                
                if (this.customizeDialog.IsPointInCurrentOpenSubForm(e.Point))
                    return;
			}            

			// prepare for resizing
			if ( mouseAction == MouseAction.MouseMove &&
				this.ToolBeingDragged == null && 
                this.ToolBeingResized == null && 
                dockAreaElement != null )
			{
                // The dock area's control can be torn down while hook messages are still arriving,
                // and PointToClient on a disposed control would throw.
                Control control = dockAreaElement.Control;

                if (control == null || control.IsDisposed || control.Disposing)
                    return;

                UIElement elementMouseWasOver = dockAreaElement.ElementFromPoint(control.PointToClient(e.Point));                
                
                Point mouseClientPoint = control.PointToClient( e.Point );

				// A left-button move over a grab handle takes capture so the following drag is
				// routed to the customizer, and shows the grab handle's cursor.
				if ( elementMouseWasOver is GrabHandleUIElement && mouseButton == MouseButtons.Left )
				{
					this.SetCustomizeDialogCapture(true);
                    Cursor.Current = elementMouseWasOver.Cursor;
					return;
				}

                // Walks up from the hit element toward the dock area element until some element
                // supplies a ToolBase context; that element is then hit-tested for the resize
                // area.
                ToolBase spottedBeforeAdjustableTool = null;

                UIElement myElement = elementMouseWasOver;

                while (myElement != dockAreaElement)
                {
                    spottedBeforeAdjustableTool = myElement.GetContext(typeof(ToolBase), false) as ToolBase;
                    
                    if (spottedBeforeAdjustableTool != null)
                        break;                    

                    myElement = myElement.Parent;                    
                }

                // Over the resizable edge of a tool whose width may be set, capture is taken and a
                // resize cursor shown so the next mouse down starts a width change.
                if (spottedBeforeAdjustableTool != null &&
                    this.CustomizingTool(spottedBeforeAdjustableTool) &&
                    spottedBeforeAdjustableTool.CanSetToolWidth && 
                    myElement.PointInAdjustableArea(mouseClientPoint))
                {
                    this.SetCustomizeDialogCapture(true);
                    Cursor.Current = this.GetAppropriateResizeCursor(myElement, mouseClientPoint);
                    return;
                }
                else if (this.CustomizeDialogHasCapture &&
                    ( Control.MouseButtons & MouseButtons.Left ) != MouseButtons.Left)
                {
                    this.SetCustomizeDialogCapture(false);
                }
            }

			// only check for move, drag, resize if not in preview mode
			if ( dockAreaElement != null &&
				this.Customizing &&
				this.CustomizeDialog != null )
			{
                    // The control is checked again here because this block also runs when the
                    // resize block above was skipped, for example on mouse down or double click.
                    Control control = dockAreaElement.Control;

                    if (control != null && !control.IsDisposed && !control.Disposing)
                    {
                    UIElement elementMouseWasOver = dockAreaElement.ElementFromPoint(control.PointToClient(e.Point));

                    // Walks from the hit element up through its parents, so a click anywhere
                    // inside a toolbar, caption or ribbon part selects the nearest owning object;
                    // the first recognized element ends the walk.
                    for (UIElement currentElement = elementMouseWasOver; currentElement != null; currentElement = currentElement.Parent)
                    {
                        // check toolbar ui element
                        // 
                        if (currentElement is ToolbarUIElement)
						{
							switch ( mouseAction )
							{
								case MouseAction.MouseDown:
                                    
                                    // A toolbar hosted inside a task pane is selected as its
                                    // owning task pane toolbar, so the customizer shows the object
                                    // the user can actually edit.
                                    UltraToolbarBase toolbarFromControl = ((ToolbarUIElement)currentElement).ToolbarInternal;
                        
                                    // get the task pane toolbar out of the UltraTaskPane
                                    // 
                                    if (toolbarFromControl != null && toolbarFromControl.OwningTaskPaneToolbar != null)
                                        toolbarFromControl = toolbarFromControl.OwningTaskPaneToolbar;

                                    // The bumped tools toolbar cannot be selected in the
                                    // customizer.
                                    if (toolbarFromControl == null || toolbarFromControl.IsBumpedToolsToolbar)
                                        break;
								    
                                    this.CustomizeDialog.OnToolbarClicked(toolbarFromControl);
                                    break;

								case MouseAction.MouseDoubleClick:
								    ( ( ToolbarUIElement ) currentElement ).ProcessDoubleClick();
									break;
							}
							break;
						}
                        else if (currentElement is FloatingToolbarCaptionAreaUIElement)
						{
							switch ( mouseAction )
							{
								case MouseAction.MouseDown:
									// The caption area lives only in a floating toolbar window, so
									// the dock area's control is cast to that window type to reach
									// its toolbar.
									this.CustomizeDialog.OnToolbarClicked( ( ( FloatingToolbarWindow )control ).Toolbar );
									break;

								case MouseAction.MouseDoubleClick:
                                    // Only a left-button double click on a floating caption acts
                                    // on it; other buttons leave the toolbar floating.
                                    if ( mouseButton != MouseButtons.Left )
										break;

									( ( FloatingToolbarCaptionAreaUIElement ) currentElement ).ProcessDoubleClick();
									break;
							}
							break;
						}
                        else if (currentElement is TaskPaneToolbarUIElement)
						{
							switch ( mouseAction )
							{
								case MouseAction.MouseDown:
									this.CustomizeDialog.OnToolbarClicked( ( ( TaskPaneToolbarUIElement )currentElement ).Toolbar );
									break;

								case MouseAction.MouseDoubleClick:
                                    ( ( TaskPaneToolbarUIElement )currentElement).ToolbarElement.ProcessDoubleClick();
									break;
							}
							break;
						}
                        else if (currentElement is RibbonTabItemUIElement && this.CanCustomizerAffectRibbon)
                        {
                            switch (mouseAction)
                            {
                                case MouseAction.MouseDown:
                                    this.CustomizeDialog.OnTabClicked(((RibbonTabItemUIElement)currentElement).TabItem as RibbonTab);
                                    break;
                            }

                            break;
                        }
                        else if (currentElement is RibbonGroupUIElement && this.CanCustomizerAffectRibbon)
                        {
                            switch (mouseAction)
                            {
                                case MouseAction.MouseDown:
                                    this.CustomizeDialog.OnRibbonGroupClicked(((RibbonGroupUIElement)currentElement).Group);
                                    break;
                            }

                            break;
                        }
                        else if (currentElement is RibbonGroupButtonUIElement && this.CanCustomizerAffectRibbon)
                        {
                            switch (mouseAction)
                            {
                                case MouseAction.MouseDown:
                                    this.CustomizeDialog.OnRibbonGroupClicked(((RibbonGroupButtonUIElement)currentElement).Group);
                                    break;
                            }

                            break;
                        }
                        else if (currentElement is ContextualTabGroupCaptionUIElement && this.CanCustomizerAffectRibbon)
                        {
                            switch (mouseAction)
                            {
                                case MouseAction.MouseDown:
                                    this.CustomizeDialog.OnContextualTabGroupClicked(((ContextualTabGroupCaptionUIElement)currentElement).ContextualTabGroup);
                                    break;
                            }

                            break;
                        }
                        else if (currentElement is ApplicationMenuButtonUIElementBase && this.CanCustomizerAffectRibbon)
                        {
                            switch (mouseAction)
                            {
                                case MouseAction.MouseDown:
                                    this.CustomizeDialog.OnApplicationMenuButtonClicked();
                                    break;
                            }

                            break;
                        }
					}
                    }
				}

			// The in-place customizer acts only on a tool's adjustable area; a point anywhere else
			// is passed through untouched.
			if ( this.CustomizeDialog is InPlaceCustomizerBase )
			{
				// Make sure the point is over a tool's adjustable area.
				// 
				bool pointOverToolAdjArea = false;

				if ( dockAreaElement != null && dockAreaElement.Control != null && dockAreaElement.Control.IsHandleCreated )
				{
					Point mouseClientPoint = dockAreaElement.Control.PointToClient( e.Point );

					UIElement elementMouseWasOver = dockAreaElement.ElementFromPoint( mouseClientPoint );

					// Climbs until an element with a ToolBase context is found, so the
					// adjustable-area test runs against the tool's own element rather than a child
					// part.
					for ( ; elementMouseWasOver != null; elementMouseWasOver = elementMouseWasOver.Parent )
					{
						ToolBase tool = elementMouseWasOver.GetContext( typeof( ToolBase ), false ) as ToolBase;
						if ( tool != null )
							break;
					}

					pointOverToolAdjArea = elementMouseWasOver != null && elementMouseWasOver.PointInAdjustableArea( mouseClientPoint );
				}

				if ( !pointOverToolAdjArea )
					return;
			}

            // The dock area's control can be torn down while hook messages are still arriving, so
            // it is checked before use. The synthesized args carry a click count of one and no
            // wheel delta.
            if (mouseAction == MouseAction.MouseDown && dockAreaElement != null &&
                dockAreaElement.Control != null && !dockAreaElement.Control.IsDisposed && !dockAreaElement.Control.Disposing)
            {
                Point mouseClientPoint = dockAreaElement.Control.PointToClient(e.Point);

                this.ProcessToolbarMouseDownWhileCustomizing( dockAreaElement, new MouseEventArgs( mouseButton, 1, mouseClientPoint.X, mouseClientPoint.Y, 0 ) );
            }
		}

		/// <summary>
		/// Clears the cached non-managed active child only if it is the form that closed, so the
		/// manager keeps no reference to a closed form.
		/// </summary>
		private void OnMdiChildFormClosed( object sender, EventArgs e )
		{
			if ( sender == this.nonManagedActiveMdiChildForm )
			{
				this.SetNonManagedActiveMdiChildForm( null );
			}
		}

		private void OnMdiParentFormActivationChanged( object sender, System.EventArgs e )
		{
			// If our display style is not a proxy, we need to make
			//	sure to invalidate our client area since even if we have no
			//	tools docked in the client area, we could still be displaying
			//	the minimized child form icons
			//	
			if ( this.currentFormDisplayStyle != FormDisplayStyle.StandardMdiChildForm )
				this.InvalidateNonClientAreas();

			// If we have a MdiParentManager, don't respond to this event
			// because we will only be managing the child forms
			if ( this.MdiParentManagerInternal != null )
				return;

			// If we are ending edit mode and we haven't disabled setting the Form.Focus then
			// don't activate the MDI parent form.
			if ( this.IsToolExitingEditMode && !this.IsInBeforeExitEditMode )
				return;

			// Only a child form inside an MDI parent goes on to update ribbon captions and
			// floating windows.
			Form parentForm = this.FindForm();
			if ( parentForm == null || parentForm.MdiParent == null )
				return;

            if (this.HasRibbon)
                this.Ribbon.DirtyRibbonCaptionElement();

			// While the form is active its floating toolbars follow the manager's visibility; when
			// it is not active, the active form is re-evaluated, which may hide them.
			if ( this.IsFormActiveInternal )
			{
				this.ShowFloatingWindows( this.Visible );                
			}
			else
			{
                this.CheckActiveForm();
			}
		}

        /// <summary>
        /// Redraw stays off until VerifyRedrawOn runs from the posted message, after layout caused
        /// by the handle recreation has settled.
        /// </summary>
        private void OnNewMdiChildInitializing( UltraToolbarsManager childManager, IntPtr mdiClientHandle )
		{
			// store this away to avoid invalidations
			// initiated from the RecreateHandle() call
			//
			this.newMdiChildInitializing = childManager;

			// Stop redrawing, since if currently the sizes of the docked
			// toolbars are not valid (or settle after setting RecreatingHandle=false)
			// then we will be invalidating in the wrong place
			//
			this.SetRedraw( false );

			// Double check that we have a mdiclient subclasser
			// for this new parent
			//
			if ( this.mdiClientSubClasser == null )
				this.CheckIfMdiClientSubclasserNeeded( this.FindForm() );

			// turn redraw off on the control
			// on which we are going to be docking
			// toolbars to.
			//
			if ( this.dockWithinContainer != null
				&& !this.dockWithinContainer.IsDisposed
				&& !this.dockWithinContainer.Disposing )
			{
				// Reading Handle forces the handle to be created, since BeginInvoke needs a handle
				// on the control.
				if ( !this.dockWithinContainer.IsHandleCreated )
				{
                    IntPtr handle = this.dockWithinContainer.Handle;
				}

				this.dockWithinContainer.BeginInvoke( new MethodInvoker( this.VerifyRedrawOn ) );
			}
		}

		/// <summary>
		/// Color scheme notifications may come from another thread, so the call is marshalled to
		/// the container's UI thread. Errors there, such as the handle already being gone, are
		/// ignored.
		/// </summary>
		private void OnOffice2007ColorSchemeChanged( object sender, EventArgs e )
		{
			// if not on the same thread, invoke
			//
			Control ctl = this.DockWithinContainer;

			if ( ctl != null && ctl.InvokeRequired )
			{
				try
				{
					ctl.Invoke( new EventHandler( this.OnOffice2007ColorSchemeChanged ) );
				}
				catch
				{
				}
                finally { }

				return;
			}

			// The Office 2003 menu expand button is a cached resource whose look depends on the
			// scheme, so it is dropped and rebuilt lazily.
			if ( this.StyleResolved == ToolbarStyle.Office2007 
                || this.StyleResolved == ToolbarStyle.WindowsVista )
			{
				if ( this.menuExpandButton2003 != null )
				{
                    this.menuExpandButton2003.Dispose();
					this.menuExpandButton2003 = null;
				}

				// Dirty all of the elements
				// 
				this.DirtyAllElements();
			}
		}

		/// <summary>
		/// Each subscription is removed as it fires, so an owned form is hooked at most once and
		/// the handler does not fire again for the same form.
		/// </summary>
		private void OnOwnedFormDeactivate( object sender, EventArgs e )
		{
            // Unhook from the event.
            //
            Form owned = sender as Form;

            if ( owned != null )
                owned.Deactivate -= new EventHandler( this.OnOwnedFormDeactivate );

			this.activeOwnedForm = null;

			// Make sure the active task pane toolbar is removed.
			// 
			this.InvalidateActiveTaskPaneToolbar();

			// If focus moved back to our form, the handler is hooked again on whichever owned form
			// is now active; otherwise the form's active state is re-checked.
			if ( this.IsFormActiveInternal )
				this.HookOwnedFormDeactivateEvent();
			else
                this.CheckActiveForm();
		}

		/// <summary>
		/// Theme changes are marshalled to the UI thread the same way as scheme changes. Glass
		/// rendering of a top-level form needs its handle recreated to pick up the new non-client
		/// frame; MDI children are skipped.
		/// </summary>
		private void OnThemeChanged( object sender, EventArgs e )
		{
			if ( this.DockWithinContainer != null && this.DockWithinContainer.InvokeRequired )
			{
				try
				{
					this.DockWithinContainer.Invoke( new EventHandler( this.OnThemeChanged ) );
				}
				catch
				{
				}
                finally { }

				return;
			}

			// this may have changed
			// 
			if ( this.menuExpandButton2003 != null )
			{
                this.menuExpandButton2003.Dispose();
				this.menuExpandButton2003 = null;
			}

			if ( !this.DesignMode )
			{
				if ( IsGlassSupported && ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea( this.CurrentFormDisplayStyle ) )
				{
					Form f = this.dockWithinContainer as Form;

					if ( f != null && ! f.IsMdiChild )
						UltraToolbarsManager.ForceRecreateHandle( f );
				}
			}
		}

		/// <summary>
		/// Only Window-category changes affect menu fonts and metrics. Work is marshalled to the UI
		/// thread, and exceptions from Invoke are ignored.
		/// </summary>
		private void OnUserPreferenceChanged( object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e )
		{
			if ( e.Category != UserPreferenceCategory.Window )
				return;

			// if not on the same thread, invoke
			//
			Control ctl = this.DockWithinContainer;

			if ( ctl != null )
			{
				if ( ctl.InvokeRequired )
				{
					try
					{
						Microsoft.Win32.UserPreferenceChangedEventHandler handler = new Microsoft.Win32.UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );

						ctl.Invoke( handler, new object[] { sender, e } );
					}
					catch
					{
					}
                    finally { }

					return;
				}
				else
				{
					// force the menu font to be reset
					this.menuFont = null;

					if ( this.ribbon != null )
					{
						this.ribbon.Metrics.Dirty( Infragistics.Win.UltraWinToolbars.Ribbon.RibbonMetricsFlags.UserPreferenceChanged );

                        // Refresh metrics stored at tab-level.
                        // 
                        this.ribbon.DirtyTabManager(Infragistics.Win.UltraWinToolbars.Ribbon.TabManagerChangeType.Font);
                        // Each tab stores its own metrics, so dirtying the ribbon alone would
                        // leave tabs with stale font sizes.
                        for (int i = 0; i < this.ribbon.Tabs.Count; i++)
                        {
                            this.ribbon.Tabs[i].DirtyAllMetrics();
                        }
                    }

                    this.DirtyAllElements();

					this.SynchronizeToolbarFormBorderStyle();
				}
			}
			else
			{
				// Cache the menu font (since it is static)
				// 
				this.menuFont = SystemInformation.MenuFont;
			}
		}

		/// <summary>
		/// Static handler shared by all instances, since the access key underline setting is
		/// process-wide; resetting to null forces the next read to query the system again.
		/// </summary>
		private static void OnUserPreferenceChanging( object obj, Microsoft.Win32.UserPreferenceChangingEventArgs e )
		{
			// Reset the cache for UltraMenuBar.MenuAccessKeysUnderlined.
			// 
			if ( e.Category == UserPreferenceCategory.General )
				menuAccessKeysUnderlinedCache = null;
		}

		/// <summary>
		/// Overload that always requires the form to be active.
		/// </summary>
		internal bool ProcessEscapeKey( bool passToPopupContainer )
		{
			return this.ProcessEscapeKey(passToPopupContainer, true);
		}

		/// <summary>
		/// Handles the escape key.
		/// </summary>
		/// <returns>True if we wanted to handle it.</returns>
		internal bool ProcessEscapeKey( bool passToPopupContainer, bool ensureFormIsActive )
		{
			if ( ensureFormIsActive && !this.IsFormActiveInternal )
				return false;

			if ( this.toolbarBeingDragged != null )
				return false;

			// Check the edit first.
			// 
			if ( this.toolBeingEdited != null )
			{
				EmbeddableEditorBase editor = this.toolBeingEdited.Editor;

				if ( editor != null )
				{
					// An editor that consumes Escape itself, for example to undo typing, gets the
					// key first.
					if ( editor.IsInputKey( Keys.Escape ) )
						return false;

					if ( passToPopupContainer )
						return false;
					
					if ( editor.IsInEditMode )
					{
						this.OnProcessEscapeKey();

                        // The first Escape only closes an open dropdown; a second one leaves edit
                        // mode without committing.
                        if ( editor.IsDroppedDown )
						{
							editor.CloseUp();
							return true;
						}

						this.toolBeingEdited.ExitEditMode( false, false );
						return true;
					}
				}
			}

			// Check for the pop down pop-ups now.
			// 
			PopupControlBase popup = this.CurrentPopupControl;

            if ( popup != null )
			{
				PopupControlContainerAgent pcca = popup.MenuAgent as PopupControlContainerAgent;

				// Focus inside a popup control container keeps the key there; otherwise the
				// topmost popup closes one level.
				if ( ! passToPopupContainer || ! ToolbarsManagerUtilities.ContainsFocus( pcca ) )
				{
					this.OnProcessEscapeKey();

					MenuAgentBase agent = popup.MenuAgent;

					PopupToolBase popTool = agent is PopupToolAgentBase ? ( ( PopupToolAgentBase )agent).PopupTool : null;

					// Capture release is blocked while the dropdown closes, so the owning toolbar
					// keeps keyboard capture and focus can return to the tool.
					this.allowToolbarCaptureRelease = false;
					try
					{
						agent.CloseDropDown( false );
					}
					finally
					{
						this.allowToolbarCaptureRelease = true;
					}

					// After closing, focus goes back to the tool that opened the popup, whether on
					// a toolbar, a menu or the application menu; otherwise keyboard mode ends.
					if ( popTool != null && popTool.OwnerIsToolbarInternal )
					{
						popTool.OwningToolbarInternal.AutoDropDownMode = false;

						this.InternalSetActiveTool( popTool.ToolBeingDisplayed, true, false );

						// A hidden toolbar must not keep keyboard capture after its popup closes.
						if ( ! popTool.OwningToolbarInternal.VisibleResolved && this.ToolOwnerWithCapture == popTool.OwningToolbarInternal )
							this.ToolOwnerWithCapture = null;
					}
					else if ( popTool != null && popTool.OwnerIsMenu && popTool.OwningMenu.IsOpen )
					{
						MenuAgentBase owningAgent = popTool.OwningMenu.MenuAgent;
						MenuItemBase menuItem = owningAgent == null ? null : owningAgent.GetMenuItemFromTool( popTool );

						if ( menuItem != null )
							menuItem.Activate();
					}
					else if ( popTool != null && popTool.OwnerIsApplicationMenuArea && popTool.OwningApplicationMenuArea.ApplicationMenu.IsOpen )
					{
						MenuAgentBase owningAgent = popTool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent;
						MenuItemBase menuItem = owningAgent == null ? null : owningAgent.GetMenuItemFromTool( popTool );

						if ( menuItem != null )
							menuItem.Activate();
					}
					else
						this.InternalSetActiveTool( null, false, true );

					return true;
				}
			}
			else if ( this.ToolOwnerWithCapture != null )
			{
				this.OnProcessEscapeKey();

				this.toolOwnerWithCapture = null;

				if ( this.activeTool != null )
					this.InternalSetActiveTool( null, false, false );

				ExitHotkeyMode( false );

				return true;
			}

			// Escape while the ribbon has keyboard focus clears that focus.
			if ( ( this.ObjectWithFocus as Ribbon ) != null)
			{
				this.OnProcessEscapeKey();
				this.ClearRibbonItemWithFocus();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Handles the mnemonic character.
		/// </summary>
		/// <param name="charCode">The char code.</param>
		/// <returns>True if we wanted to handle it.</returns>
		internal bool ProcessMnemonic( char charCode )
		{
			if ( !this.IsFormActiveInternal )
				return false;

			// While key tips are shown, don't activate tool mnemonics
			// 			
			if ( this.AreKeyTipsShown )
				return false;

			// If the user is editing, don't respond to the mnemonic
			if ( this.toolBeingEdited != null )
			{
				EmbeddableEditorBase editor = this.toolBeingEdited.Editor;

				// With Alt held, access keys still work while editing; plain characters belong to
				// the editor.
				if ( editor != null && editor.IsInEditMode && Control.ModifierKeys != Keys.Alt )
					return false;
			}

			// Check for the pop down pop-ups now.
			// 
			PopupControlBase popup = this.CurrentPopupControl;

			if ( popup != null )
				return ( popup.MenuAgent.ProcessMnemonic( charCode ) );

			List<IProcessMnemonic> allMatchingToolsForThisMnemonic = null;
			List<RibbonGroup> allMatchingGroupsForThisMnemonic = null;
			List<RibbonTab> allMatchingTabsForThisMnemonic = null;

            // If Alt is pressed apply the LookOnPrompt mode.
			// 
			// In Microsoft Access, shift+alt results in the access keys 
			// so they can press alt and then s for send.
			//
			if ( Control.ModifierKeys != Keys.Alt &&
				! Control.ModifierKeys.Equals( Keys.Alt | Keys.Shift ) )
			{
				if ( this.ToolOwnerWithCapture == null && this.CurrentPopupControl == null )
					return false;
				
				allMatchingToolsForThisMnemonic = new List<IProcessMnemonic>();

				if ( this.ToolbarWithCapture != null )
					this.ToolbarWithCapture.GetToolsThatMatchMnemonic( charCode, allMatchingToolsForThisMnemonic );
				else if ( this.RibbonGroupWithCapture != null )
					this.RibbonGroupWithCapture.GetToolsThatMatchMnemonic( charCode, allMatchingToolsForThisMnemonic );
				else if ( this.ToolOwnerWithCapture is RibbonTab )
					( ( RibbonTab )this.ToolOwnerWithCapture ).GetToolsThatMatchMnemonic( charCode, allMatchingToolsForThisMnemonic );
			}
			else
			{
				allMatchingToolsForThisMnemonic = new List<IProcessMnemonic>();

				// Process Alternate Keys
				// 
                foreach (UltraToolbar toolbar in this.Toolbars)
				{
					toolbar.GetToolsThatMatchMnemonic(charCode, allMatchingToolsForThisMnemonic);
				}

				if ( this.ribbon != null )
				{
					this.ribbon.GetToolsThatMatchMnemonic( charCode, allMatchingToolsForThisMnemonic );

                    allMatchingGroupsForThisMnemonic = new List<RibbonGroup>();
                    allMatchingTabsForThisMnemonic = new List<RibbonTab>();

					this.ribbon.GetGroupsThatMatchMnemonic( charCode, allMatchingGroupsForThisMnemonic );
					this.ribbon.GetTabsThatMatchMnemonic( charCode, allMatchingTabsForThisMnemonic );
				}
			}

			// The total covers tools, groups and tabs. A tool runs directly only when it is the
			// single match across all three; otherwise repeated presses cycle through the matches.
			int totalMatchingItems = allMatchingToolsForThisMnemonic.Count +
									( allMatchingGroupsForThisMnemonic == null ? 0 : allMatchingGroupsForThisMnemonic.Count ) + 
									( allMatchingTabsForThisMnemonic == null ? 0 : allMatchingTabsForThisMnemonic.Count );

			// Process Tools Mnemonics before Groups
			// 
			if ( this.ProcessMnemonicForTools( allMatchingToolsForThisMnemonic, totalMatchingItems ) )
				return true;

			// Process Groups
			// 
			if ( this.ProcessMnemonicForGroups( allMatchingGroupsForThisMnemonic ) )
				return true;

			if ( this.ProcessMnemonicForTabs( allMatchingTabsForThisMnemonic ) )
				return true;

			return false;
		}

		internal bool ProcessMnemonicForGroups( List<RibbonGroup> groupsForThisMnemonic )
		{
			// Only the first matching group is used; it takes capture before handling the press.
			if ( groupsForThisMnemonic != null && groupsForThisMnemonic.Count > 0 )
			{
				RibbonGroup match = groupsForThisMnemonic[ 0 ];

				this.ToolOwnerWithCapture = match;

				return match.OnMnemonicPressed();
			}

			return false;
		}

		internal bool ProcessMnemonicForTabs( List<RibbonTab> tabsForThisMnemonic )
		{
			if ( this.ribbon != null && tabsForThisMnemonic != null && tabsForThisMnemonic.Count > 0 )
			{
				// Repeated presses cycle through matching tabs. For example, with matches A, B, C
				// and B selected, C is chosen; with C selected, the loop skips the last entry and
				// index 0 gives A.
				int index = 0;

				if ( this.ribbon.SelectedTab != null )
				{
					// Loop thru all tabs but the last to find the current selected tab
					// 
					for ( int i = 0; i < tabsForThisMnemonic.Count - 1; i++ )
					{
						if ( tabsForThisMnemonic[ i ] == this.ribbon.SelectedTab )
						{
							index = i + 1;
							break;
						}
					}
				}

				RibbonTab tab = tabsForThisMnemonic[ index ];

				this.ribbon.SetSelectedTab( tab, true );

				return true;
			}

			return false;
		}

		internal bool ProcessMnemonicForTools( List<IProcessMnemonic> toolsForThisMnemonic, int totalMatchingItems )
		{
			if ( toolsForThisMnemonic.Count > 0 )
			{
				// if there is only one tool, execute that tool
				// 
				if ( totalMatchingItems == 1 )
				{
					return toolsForThisMnemonic[ 0 ].ProcessMnemonic();
				}
				else
				{
					this.EnterHotkeyMode();

					// otherwise, we need to find the currently active tool
					// so we can determine which tool to be active next
					// 
					int indexOfDesiredTool = 0;

					for ( int i = 0; i < toolsForThisMnemonic.Count; i++ )
					{
						if ( toolsForThisMnemonic[ i ].IsActive )
						{
							indexOfDesiredTool = i + 1;
							break;
						}
					}

					// The index is compared with the total of all matches, not just tools. Past
					// the last tool and before any group the index falls through and returns
					// false, leaving the groups or tabs to take the mnemonic.
					if ( indexOfDesiredTool == totalMatchingItems )
						indexOfDesiredTool = 0;

					// If it's not the last tool in the collection ...
					// 
					if ( indexOfDesiredTool < toolsForThisMnemonic.Count )
						return toolsForThisMnemonic[ indexOfDesiredTool ].Activate();
				}
			}

			return false;
		}

		/// <summary>
		/// Overload that always requires the form to be active.
		/// </summary>
		internal bool ProcessNavigationKey(Keys keyCode, bool passToPopupContainer)
		{
			return this.ProcessNavigationKey(keyCode, passToPopupContainer, true);
		}

		/// <summary>
		/// Processes navigation keys and returns true is the key was handled.
		/// </summary>
		/// <param name="keyCode">key pressed</param>
		/// <returns>True is the key was handled, false if it should be passed on.</returns>
		internal bool ProcessNavigationKey( Keys keyCode, bool passToPopupContainer, bool ensureFormIsActive )
		{
			if ( ensureFormIsActive && !this.IsFormActiveInternal )
				return false;

			if ( this.toolBeingEdited != null )
			{
				EmbeddableEditorBase editor = this.toolBeingEdited.Editor;

				if ( editor != null )
				{
					// Allow the editor to first see if it handles the key.
					//
					Keys keyEvent = keyCode | Control.ModifierKeys;
					if ( editor.IsInputKey( keyEvent ) )
					{
						// Only if it doesn't handle it and cannot get focus - even in the case where
						// IsInputKey returns true for all keys - should we handle it.
						//
						if ( !editor.CanFocus )
						{
							KeyEventArgs keyEventArgs = new KeyEventArgs(keyEvent);
							this.ForwardKeyDownToEditor(keyEventArgs);
							return keyEventArgs.Handled;
						}
						else
							return false;
					}
					else if ( keyCode == Keys.Space || keyCode == Keys.Return )
						return false;
					else if ( keyCode == Keys.Tab && this.toolBeingEdited.OwnerIsRibbonGroup
						&& this.ObjectWithFocus == null )
					{
						// If the tool being edited is on a ribbon and the ribbon group does
						// not have focus, don't handle the tab key because we don't want to
						// steal it from the editor.
						// 
						return false;
					}
				}
			}

			// Check for the pop down pop-ups now.
			// 
			PopupControlBase popup = this.CurrentPopupControl;
			ToolBase tool = this.ToolWithFocus;

			if ( popup != null )
			{
				// If the popup container is open (e.g. date time chooser) and has focus,
				// we don't handle the navigation keys.
				// 
                if (passToPopupContainer)
                {
                    PopupControlContainerToolBase tppc = null;

                    if (tool != null)
                        tppc = tool.UnderlyingTool as PopupControlContainerToolBase;

                    if (tppc == null && popup.MenuAgent != null)
                    {
                        PopupToolBase popTool = popup.MenuAgent.PopupTool;

                        if (popTool != null && popTool.IsControlContainer)
                            tppc = popTool.UnderlyingTool as PopupControlContainerToolBase;
                    }

                    if (tppc != null && tppc.IsOpen)
                    {
                        PopupControlContainerAgent pcca = popup.MenuAgent as PopupControlContainerAgent;

                        if (ToolbarsManagerUtilities.ContainsFocus(pcca))
                            return false;
                    }
                }

				QuickCustomizeAgentBase qca = popup.MenuAgent as QuickCustomizeAgentBase;

				bool bHandled = true;

				// In quick customize, keys go to the bumped tools toolbar until a menu item is
				// active.
				if ( qca != null && qca.BumpedToolsToolbar != null && qca.ActiveMenuItem == null )
					bHandled = qca.BumpedToolsToolbar.ProcessNavigationKey( tool, keyCode );
				else
				{
					bool passToButtonToolbar = false;

					if ( qca == null && popup.MenuAgent.PopupStyle == PopupStyle.Toolbar && popup.MenuAgent.PopupTool != null && popup.MenuAgent.PopupTool.PopupToolbar != null)
					{
						// When the popup is opened below a tool on a horizontal toolbar, some
						// navigation keys need to go to the popup toolbar rather than to the
						// item within a menu.
						//
						PopupToolBase owningPopupTool = popup.MenuAgent.PopupTool;
						bool popupUnderPopupTool = true;

						// If the popup tool owner is an open menu (e.g. a color picker tool within a menu),
						// the keys need to go to the menu item rather than the popup tool's toolbar.
						//
						if ( owningPopupTool.OwnerIsMenuInternal && owningPopupTool.OwningMenuInternal.IsMenuAgentCreated && owningPopupTool.OwningMenuInternal.IsOpen && owningPopupTool.OwningMenuInternal.MenuAgent.PopupStyle != PopupStyle.Toolbar )
                            popupUnderPopupTool = false;
						// Likewise within an opened application menu.
						// 
						else if ( owningPopupTool.OwnerIsApplicationMenuArea && owningPopupTool.OwningApplicationMenuArea.ApplicationMenu.IsOpen )
							popupUnderPopupTool = false;

						if ( popupUnderPopupTool )
						{						
							if ( null != tool && owningPopupTool == tool.UnderlyingTool )
							{
								// Under a tool on a toolbar, Up, Down and Tab move within the
								// popup toolbar while the popup's own tool has focus; with any
								// other focus, every key goes there.
								passToButtonToolbar = keyCode == Keys.Down || keyCode == Keys.Up || keyCode == Keys.Tab;
							}
							else
								passToButtonToolbar = true;
						}
						else
						{
							// Inside an open menu, only Right, plus Tab when on the popup tool,
							// enters the popup toolbar; other keys stay with the menu item.
							if ( null != tool && owningPopupTool == tool.UnderlyingTool )
								passToButtonToolbar = keyCode == Keys.Right || keyCode == Keys.Tab;
							else
								passToButtonToolbar = keyCode == Keys.Right;
						}
					}

					if ( passToButtonToolbar )
						bHandled = popup.MenuAgent.PopupTool.PopupToolbar.ProcessNavigationKey( tool, keyCode );
					else
						bHandled = popup.MenuAgent.ProcessNavigationKey( keyCode );
				}

                // A key the popup did not handle is left for a focused popup control container.
                if ( ! bHandled && ! passToPopupContainer && popup != null )
                {
                    PopupControlContainerToolBase tppc = null;

                    if ( tool != null )
                        tppc = tool.UnderlyingTool as PopupControlContainerToolBase;
                    else if ( popup.MenuAgent != null )
                    {
                        PopupToolBase popTool = popup.MenuAgent.PopupTool;

                        if ( popTool != null && popTool.IsControlContainer )
                            tppc = popTool.UnderlyingTool as PopupControlContainerToolBase;
                    }

                    if ( tppc != null && tppc.IsOpen )
                    {
                        PopupControlContainerAgent pcca = popup.MenuAgent as PopupControlContainerAgent;

                        if ( ToolbarsManagerUtilities.ContainsFocus( pcca ) )
                            return false;
                    }
                }

				// If the popup tool agent didn't handle the key, then handle it here in some cases.
				// 
				bool retValue = true;
				// Unhandled keys are still reported handled unless the menu agent says otherwise,
				// so they do not leak to the form while a popup is open.
				if ( ! bHandled && null != popup && null != popup.MenuAgent )
					retValue = popup.MenuAgent.ShouldHandleNavigationKey( keyCode );

				return retValue;
			}
			else
			{
				// If the tool that has focus is on a toolbar that is visible, it means that the tool is on a multi-row or docked
				// in the client area and is visible because we don't have to worry about floating toolbars being embedded here since
				// we're processing a navigation key which would only happen if the floating toolbar is the active window.
				// 
				if ( keyCode == Keys.Tab )
				{
					// Ctrl+Tab and Ctrl+Shift+Tab cycle between toolbars and the ribbon before
					// normal navigation.
					if ( Control.ModifierKeys.Equals( Keys.Control ) || Control.ModifierKeys.Equals( Keys.Shift | Keys.Control ) )
					{
						if ( this.ProcessCtrlTabNavigation() )
							return true;
					}
				}

				if ( this.ObjectWithFocus is Ribbon )
					return this.Ribbon.ProcessNavigationKey(keyCode);
				else
				{
					if ( null != tool && tool.OwnerIsToolbarInternal )
					{
						PopupToolBase popupTool = tool.PopupTool;
						// A toolbar tool whose popup is open does not navigate, so keys are not
						// handled twice.
						return ( null == popupTool || ! popupTool.IsOpen ) && tool.OwningToolbarInternal.ProcessNavigationKey( tool, keyCode );
					}
				}
			}

			return false;
		}

		private void ProcessPendingInvalidation()
		{
			if ( this.mdiParentInvalidateFlags != WmPaintEvents.None && !this.PreventMdiParentPaintProcessing )
			{
				// The flags are cleared before the redraw, so any invalidation requested during it
				// is queued again rather than lost.
				WmPaintEvents flags = this.mdiParentInvalidateFlags;
				this.mdiParentInvalidateFlags = WmPaintEvents.None;

				// We assume that we only get here if the clienttoolbarsmanager
				// still wants to process the wm_nc* messages
				//
				if ( this.mdiClientSubClasser != null && this.DockWithinContainer != null )
				{
					try
					{
                        IntPtr hwnd = this.MdiParentHandle;

						if ( IntPtr.Zero != hwnd )
						{
							// Non-client paint adds RDW_FRAME and background erase adds RDW_ERASE;
							// both flags cause one RedrawWindow call with all three bits.
							uint invalidateFrame = NativeWindowMethods.RDW_INVALIDATE;

							if ( ( flags & WmPaintEvents.WM_NCPAINT ) == WmPaintEvents.WM_NCPAINT )
								invalidateFrame |= NativeWindowMethods.RDW_FRAME;

							if ( ( flags & WmPaintEvents.WM_ERASEBKGND ) == WmPaintEvents.WM_ERASEBKGND )
								invalidateFrame |= NativeWindowMethods.RDW_ERASE;

							NativeWindowMethods.RedrawWindowApi( hwnd, IntPtr.Zero, IntPtr.Zero, invalidateFrame );
						}
					}
					catch ( System.Security.SecurityException )
					{
					}
				}
			}
		}
	}
}
