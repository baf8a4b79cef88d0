namespace Infragistics.Win.UltraWinToolbars
{
#pragma warning disable 1591

    using System;
    using System.IO;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.Configuration;

	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using Infragistics.Win.UltraWinToolbars.Design;
	using NativeWindowMethods = Infragistics.Win.NativeWindowMethods;

	public partial class UltraToolbarsManager :
		Infragistics.Win.UltraComponentControlManagerBase,
		Infragistics.Shared.IUltraLicensedComponent,
		System.ComponentModel.ISupportInitialize,
		IToolsCollectionOwner,
		IExtenderProvider,
		System.Windows.Forms.IMessageFilter,
		Infragistics.Win.IImageListProvider,
		Infragistics.Win.IPopupItemProvider,
		IToolbarsManager,
		ICodeDomSerializableEX,
		Infragistics.Win.IValidatorClient,
		System.Configuration.IPersistComponentSettings,
		Infragistics.Win.IHandleUserPreferenceChanged,
        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
        private void ProcessPreMouseDown(ref Message msg)
        {
            // Don't let mouse messages on forms that we don't own do anything, otherwise
            // the active tool would be deactivated when the mouse goes down on another form.
            //
            if (this.ToolOwnerWithCapture == null || this.IsDesignMode)
                return;

            Form ownerForm = this.FindForm();

            if (ownerForm == null)
                return;

            Control control = ToolbarsManagerUtilities.ControlFromChildHandle(msg.HWnd);

            if (control == null || control.InvokeRequired)
                return;

            // The walk up the parent chain stops at the first Form; the first dock area met
            // on the way is remembered.
            Form targetedForm = null;
            UltraToolbarsDockArea dockArea = null;

            // Try to find the form or the toolbar dock area , by getting the target form 
            // and bubling up the hTree
            // 
            while (targetedForm == null && control != null)
            {
                if (dockArea == null)
                    dockArea = control as UltraToolbarsDockArea;

                targetedForm = control as Form;

                if (targetedForm != null)
                    break;

                control = ToolbarsManagerUtilities.GetParent(control);
            }

            if (targetedForm == null)
                return;

            // To reduce flickering use object reference instead of .Equals()
            //
            if (targetedForm != ownerForm && ToolbarsManagerUtilities.GetMdiParent(targetedForm) != ownerForm)
            {
                if (ToolbarsManagerUtilities.GetOwner(targetedForm) == ownerForm)
                {
                    IOwnedFormToolbarsShouldDeactivateActiveTool ownedFormToolbarsMenusShouldBeHid = targetedForm as IOwnedFormToolbarsShouldDeactivateActiveTool;

                    if (ownedFormToolbarsMenusShouldBeHid != null)
                    {
                        if (!ownedFormToolbarsMenusShouldBeHid.ShouldDeactivateActiveTool)
                            return;
                    }
                    else if (DisposableObject.HasSamePublicKey(targetedForm.GetType()))
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }

            // A press on the dock area that holds the toolbar with capture keeps the active tool,
            // so clicking within the same toolbar does not deactivate it. When a ribbon group or
            // the application menu holds the capture, a press on any dock area keeps it.
            if (dockArea != null &&
                (this.ToolbarWithCapture == null || dockArea == this.GetToolbarDockArea(this.ToolbarWithCapture)))
            {
                return;
            }

            // Capture is released before the active tool is cleared, and any tool being edited
            // leaves edit mode first so its edit can end before deactivation.
            this.ToolOwnerWithCapture = null;

            if (activeTool != null)
            {
                if (toolBeingEdited != null)
                    this.ForceExitEditMode();

                InternalSetActiveTool(null, false, true);
            }
        }

		private static void RefreshToolCollectionDropDownContents( ToolsCollectionBase tools)
		{
			if (tools.Owner.GetType().IsSubclassOf(typeof(PopupToolBase)))
				((PopupToolBase)tools.Owner).RefreshDropDownContents();

			if ( tools.OwnerIsApplicationMenuArea )
				tools.OwningApplicationMenuArea.ApplicationMenu.RefreshDropDownContents();

			if ( tools.OwnerIsBackStageMenuArea )
				tools.OwningBackStageArea.ApplicationMenu2010.RefreshDropDownContents( );

			if ( tools.Owner is UltraTaskPaneToolbar )
				( (UltraTaskPaneToolbar)tools.Owner ).NavigationMenuTool.RefreshDropDownContents( );

			if ( tools.Owner.GetType() == typeof(UltraToolbar) && ((UltraToolbar)tools.Owner).ToolbarType == ToolbarType.Popup )
			{
				TearawayToolBase tearawayTool = ((UltraToolbar)tools.Owner).TearawayToolOwner.UnderlyingTool as TearawayToolBase;

				if ( null != tearawayTool )
					tearawayTool.RefreshDropDownContents( );
			}
		}

		private void RegisterDockWithinContainer( )
		{
			// if the dockWithinContainer is specified...
			if ( null != this.dockWithinContainer )
                Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent(this.dockWithinContainer);

		}

		/// <summary>
		/// Registers a tool type under a guid in the shared tool types table. An id already held by
		/// a different provider throws; if the same provider already holds it as a ToolDefinition
		/// the result is true, and if the id maps to something else the result is false. An empty
		/// instance name base also gives false.
		/// </summary>
		private static bool RegisterToolType( IToolProvider toolProvider, System.Guid toolID, 
			string customizerDisplayName, string instanceNameBase, bool isCustom )
		{
			if ( UltraToolbarsManager.ToolTypes.Contains( toolID ) )
			{
				ToolDefinition existingDefinition = UltraToolbarsManager.ToolTypes[ toolID ] as ToolDefinition;

				// If the specified tool id is already registered by another tool provider 
				// then throw an exception.
				//
				if ( null != existingDefinition )
				{
					if ( existingDefinition.ToolProvider != toolProvider )
						throw new System.InvalidOperationException( "Tool ID already registered by another tool provider!" );

					// If the tool id (guid) is already registered as a tool id but not as a
					// tool definition, then return false. Return true if the tool id is already
					// registered as a definition as well.
					//
					return true;
				}
				else
				{
					return false;
				}
			}

			// The null provider check runs only after the duplicate check, so an id that is
			// already registered is answered without looking at the provider.
			if ( null == toolProvider )
				throw new System.ArgumentException( "ToolProvider is null!  You must supply a reference to an object that implemenets IToolProvider." );

			if ( ToolbarsManagerUtilities.IsNullOrEmpty( instanceNameBase ) )
				return false;

			// If there is no customizer display name, then set it to the guid.
			//
			if ( ToolbarsManagerUtilities.IsNullOrEmpty( customizerDisplayName ) )
				customizerDisplayName = toolID.ToString();

			// Multi-thread protect the tool types table.
			// 
			System.Threading.Monitor.Enter( UltraToolbarsManager.ToolTypes );
			// The lock covers only the Add, so two threads registering the same new id can both
			// pass the Contains check, and the second Add then throws on the duplicate key.
			try
			{
				UltraToolbarsManager.ToolTypes.Add(
					toolID, 
					new ToolDefinition( toolProvider, toolID, customizerDisplayName, instanceNameBase.Replace( " ", "" ), isCustom ) );

			}
			finally
			{
				System.Threading.Monitor.Exit( UltraToolbarsManager.ToolTypes );
			}

			return true;
		}

		private void RemoveGlass(System.IntPtr handle)
		{
			// Glass is removed only if it was extended, the handle is valid and the component is
			// not in design mode. Zero margins undo the frame extension, and -1 marks the last
			// extension height as unknown so it is applied again next time.
			if (!this.haveExtendedGlass || handle == System.IntPtr.Zero || base.DesignMode)
				return;

			NativeWindowMethods.MARGINS margins = new NativeWindowMethods.MARGINS(0, 0, 0, 0);
			NativeWindowMethods.DwmExtendFrameIntoClientAreaApi(handle, ref margins);

			this.haveExtendedGlass = false;
			this.lastGlassExtensionHeight = -1;
		}

		private void RemoveMaximizedMdiChildForm( Form form )
		{
			if ( null == form || null == this.maximizedMdiChildren )
				return;

			form.Disposed -= new EventHandler( this.OnMaximizedMdiChildFormDisposed );
			this.maximizedMdiChildren.Remove( form );
		}

        internal void RemoveMessageFilter()
        {
            if (this.messageFilterActive)
            {
                try
                {
                    UltraToolbarsManager.MessageFilterManager.RemoveManager(this);
                    this.messageFilterActive = false;
                }
                catch
                {
                }
            }
        }

		private void ReparentContainedControls(bool takeOwnership)
		{
			// Goes over the four dock area slots, then the floating windows. When taking
			// ownership, child elements are verified before the contained controls are reparented.
			for (int i = 0; i < 4; ++i)
			{
				if (null != dockAreas[i])
				{
					if (takeOwnership)
						((UIElement)dockAreas[i].ControlElement).VerifyChildElements(true);

					dockAreas[i].ReparentContainedControls(takeOwnership);
				}
			}

			if (floatingWindows != null)
				foreach (FloatingToolbarWindowBase window in floatingWindows)
				{
					if (takeOwnership)
						((UIElement)window.DockArea.ControlElement).VerifyChildElements(true);

					window.DockArea.ReparentContainedControls(takeOwnership);
				}
		}

		private void ResetDockContainerRedrawState()
		{
			// Setting SetRedraw to true will actually cause a redraw to happen. All this 
			// makes sure is that the native window's redraw is reinstated.
			//
			SetRedraw(true);
		}

		private void ResetFloatingWindowsEnabledState()
		{
			this.BeginUpdate();
			foreach (FloatingToolbarWindowBase floatingWindow in this.FloatingWindows)
			{
				floatingWindow.Enabled = false;
				// Toggling Enabled off and on makes each floating window refresh itself. The
				// toggles run inside BeginUpdate and EndUpdate.
				floatingWindow.Enabled = true;
			}
			base.EndUpdate();
		}

		/// <summary>
		/// Saves the layout to the stream. The floating windows' current location and size are
		/// copied into their toolbars first, so the stream holds where the windows really are and
		/// not stale values.
		/// </summary>
		private void SaveHelper( System.IO.Stream stream, bool saveAsBinary, bool saveCustomizations )
		{
			UltraToolbarsManager.UsingBinaryFormat = saveAsBinary;

			// Make sure that each floatingwindow has a updated Size and Location values
			//
			if (null != this.floatingWindows)
			{
				foreach (FloatingToolbarWindowBase floatingWindow in this.floatingWindows)
				{
					floatingWindow.Toolbar.InternalSetFloatingLocation(floatingWindow.Location);
					floatingWindow.Toolbar.InternalSetFloatingSize(floatingWindow.DockArea.Size);
				}
			}

			UltraToolbarsStreamer streamer = new UltraToolbarsStreamer(this);
			// Pass in saveCustomizations as the streaming context's additional info.
			// Note: the members of the class that need the scoping info need to make
			// a copy of the scoping info in ISerializable constructor.
			// 

			if ( saveAsBinary )
			{
				// The saveCustomizations flag rides along as the streaming context's additional
				// info so serialized members can read it. The simple assembly style writes
				// assembly names without version details.
				BinaryFormatter formatter = new BinaryFormatter( null, 
					new StreamingContext( StreamingContextStates.Persistence, saveCustomizations ) );
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

				try
				{
					formatter.Serialize(stream, streamer);
				}
				catch (Exception ex)
				{
					// Any serialization failure is rethrown as an ApplicationException with the
					// original exception kept as the inner one.
					throw new ApplicationException( SR.GetString( SR.GetString( "LE_V2_Exception_109" ) ), ex );
				}
			}
			else
			{
				// If the binary format has not been specified, use Simple XML/SOAP serialization
				//
				SoapFormatter formatter = new SoapFormatter( null,
					new StreamingContext( StreamingContextStates.Persistence, saveCustomizations ) );
				formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

				try
				{
					formatter.Serialize(stream, streamer);
				}
				catch (Exception ex)
				{
					throw new ApplicationException( SR.GetString( SR.GetString( "LE_V2_Exception_109" ) ), ex );
				}
			}
		}

		private void SetCustomizeDialogCapture( bool setOn )
		{
			if ( null != this.customizeDialog )
			{
				this.customizeDialogHasCapture = setOn;
				this.customizeDialog.SetCapture( this.customizeDialogHasCapture );
			}
		}

		/// <summary>
		/// HookActiveMdiChildEvents runs even when the child is unchanged; the Layout and Closed
		/// handlers move over only on a real change, and are removed from the old child before the
		/// new one is stored.
		/// </summary>
		private void SetNonManagedActiveMdiChildForm( Form childForm )
		{
			// Hook into events if not previously done.
			//
			this.HookActiveMdiChildEvents( childForm );

			if ( this.nonManagedActiveMdiChildForm == childForm )
				return;

			if ( null != this.nonManagedActiveMdiChildForm )
			{
				this.nonManagedActiveMdiChildForm.Layout -= new LayoutEventHandler( this.OnFormLayout );
				this.nonManagedActiveMdiChildForm.Closed -= new EventHandler( this.OnMdiChildFormClosed );
			}

			this.nonManagedActiveMdiChildForm = childForm;

			if ( null != this.nonManagedActiveMdiChildForm )
			{
				this.nonManagedActiveMdiChildForm.Layout += new LayoutEventHandler( this.OnFormLayout );
				this.nonManagedActiveMdiChildForm.Closed += new EventHandler( this.OnMdiChildFormClosed );
			}
		}

		/// <summary>
		/// Turns redraw on or off for every visible control directly inside DockWithinContainer.
		/// This has no effect when no container is set. Hidden controls are skipped, and touching
		/// their Handle would otherwise force handle creation.
		/// </summary>
		private void SetRedraw(bool setRedrawOn)
		{
			if (this.DockWithinContainer != null)
			{
				try
				{
					// Send the WM_SETREDRAW message so that each control within this window's 
					// redraw state is set, not just this window.
					//
					foreach ( Control control in this.DockWithinContainer.Controls )
					{
						if (control.Visible)
						{
							NativeWindowMethods.SendMessageApi(control.Handle, 0x000B /* WM_SETREDRAW */, 
								setRedrawOn ? NativeWindowMethods.TRUE : NativeWindowMethods.FALSE, IntPtr.Zero);
						}						
					}

					// EntireToolbarAreaInvalidated sets the needsRedraw property, and setting this property to true
					// while redraw is off causes no redraw to occur.
					// The property is checked in UltraToolbarsManager.ProcessPendingInvalidation() and we
					// allow a redraw to occur.
					this.setRedrawPending = !setRedrawOn;
					// setRedrawPending is set before pending invalidation is processed, so
					// invalidations that arrive while redraw is off are held instead of painting.
					this.ProcessPendingInvalidation();

				// Redraw the window as soon this method is called because this 
				// means that we've finishing the seting up the toolbars
				//
				// RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_UPDATENOW | RDW_ERASENOW | RDW_FRAME
				if ( setRedrawOn )
					NativeWindowMethods.RedrawWindowApi( this.DockWithinContainer.Handle, System.IntPtr.Zero, System.IntPtr.Zero, 0x787u );

				}
				catch ( System.Security.SecurityException ) {}
			}
		}

		private void SetToolDragCursor( System.Drawing.Point point )
		{
			if ( null == this.toolBeingDragged )
				return;

			// Picks the drag cursor. Over the dragged tool itself the cursor shows a move; over a
			// no-drop zone or over no tool it shows no-drop. Otherwise it shows a copy only with
			// Ctrl held and when the tool can be duplicated: a root tool, a tool that allows
			// multiple instances, or one with no instances yet.
			if ( this.ToolDragPointInfo.IsOverToolBeingDragged )
			{
                System.Windows.Forms.Cursor.Current = this.CustomizeToolMoveCursor;
            }
			else if ( this.ToolDragPointInfo.IsOverNoDropZone ||
					  ( null == this.ToolDragPointInfo.VToolUnderDragPoint &&
						!this.ToolDragPointInfo.IsOverToolBeingDragged ) )
			{
                System.Windows.Forms.Cursor.Current = CustomizeToolNoDropCursor;

            }
			else
			{
				Keys modifierKeys = Control.ModifierKeys;
				if ( (Keys)(modifierKeys & Keys.Control) == Keys.Control )
				{
					if ( this.toolBeingDragged.IsRootTool )
                        System.Windows.Forms.Cursor.Current = CustomizeToolCopyCursor;
					else if ( this.toolBeingDragged.AllowMultipleInstancesResolved || 
						this.toolBeingDragged.SharedProps.ToolInstances.Count <= 0 )
						System.Windows.Forms.Cursor.Current = CustomizeToolCopyCursor;
					else
                        System.Windows.Forms.Cursor.Current = CustomizeToolMoveCursor;
				}
				else
				{
                    System.Windows.Forms.Cursor.Current = CustomizeToolMoveCursor;

                }
			}
		}


        /// <summary>
        /// Decides whether a key message is swallowed while a popup is showing. With no current
        /// popup control nothing is eaten; otherwise keys are eaten unless an open control
        /// container popup, an editor in edit mode or a hosted control has focus.
        /// </summary>
        private bool ShouldKeyMessageBeEaten()
        {
            if (this.CurrentPopupControl != null)
            {
                // Get the PopupControlContainerToolBase from the active tool or, failing that,
                // from the menu agent of the current popup control.
                // 
                PopupControlContainerToolBase containerTool = this.ActiveTool as PopupControlContainerToolBase;
                if ( containerTool == null )
                {
                    PopupControlContainerAgent agent = this.CurrentPopupControl.MenuAgent as PopupControlContainerAgent;
                    if ( agent != null )
                        containerTool = agent.PopupControlTool;
                }

                // When neither the active tool nor the popup's own agent yields a container tool,
                // fall back to the innermost open backstage menu, which is the last entry in the
                // menu info list.
                if ( containerTool == null )
                {
                    BackStageMenuAgent agent = this.CurrentPopupControl.MenuAgent as BackStageMenuAgent;
                    if ( agent != null )
                    {
                        BackStageManager mgr = agent.ApplicationMenu2010.BackStageManager;
                        if ( mgr.HasMenuInfoList && mgr.MenuInfoList.Count > 0 )
                            containerTool = mgr.MenuInfoList[ mgr.MenuInfoList.Count - 1 ].Tool as PopupControlContainerToolBase;
                    }
                }

                // If any of the control container popup controls have focus, we don't want to 
                // eat the message. We need to let the control container popup control handle 
                // escape on it's own.
                //                
                if ( containerTool != null && containerTool.IsOpen )
                {
                    PopupControlContainerAgent agent = containerTool.MenuAgent as PopupControlContainerAgent;
                    if ( ToolbarsManagerUtilities.ContainsFocus( agent ) )
                        return false;
                }

                if ( null != this.ActiveTool && null != this.ActiveTool.Editor && this.ActiveTool.Editor.IsInEditMode )
                    return false;

                // When the controls hosted within control container tools have focus,
                // let them get the key message.
                // 
                if ( null != this.ActiveTool )
                {
                    ControlContainerTool controlContainerTool = this.ActiveTool.UnderlyingTool as ControlContainerTool;
                    if ( null != controlContainerTool && ToolbarsManagerUtilities.ContainsFocus( controlContainerTool ) )
                        return false;
                }

                return true;
            }

            return false;
        }

        private bool ShouldMdiParentPopupTool(PopupToolBase popupTool)
        {
			return popupTool.IsRootTool && null != this.MdiParentManagerInternal;
        }

		/// <summary>
		/// Shows or hides every floating toolbar window. A call made while a show pass is already
		/// running returns at once, because showing a window can set Visible and re-enter this
		/// method.
		/// </summary>
		private void ShowFloatingWindows(bool show)
		{
			// Check if we already showing the floating windows to avoid a reentrant call.
			// Normally when the floating window is displayed by calling .Show() it will 
			// fire a set the Visible property causing reentrant calls in some situations
			//
			if ( this.showingFloatingWindows )
				return;

			bool showWithEnabledSetting = false;

			if ( show )
			{
				// Floating windows stay hidden whenever an MDI parent manager exists, and at run
				// time also while the form is minimized, inactive or not visible.
				if ( null != this.mdiParentManager )
					show = false;
				else
				#region else if ( !this.DesignMode )
				if ( !base.DesignMode )
				{
					show = 
						this.FormWindowState != FormWindowState.Minimized &&
						this.IsFormActiveInternal;

					Form parentForm = this.FindForm();

					if ( null != parentForm )
					{
						if ( show )
							show = parentForm.Visible;

						showWithEnabledSetting = parentForm.Modal;

					}
				}
				#endregion //else if ( !this.DesignMode )
			}

			// The reentrancy flag is set only when windows are being shown; a hide pass leaves it
			// false, so a nested show request during hiding is still honoured.
			this.showingFloatingWindows = show;

			try
			{
				if (null != this.floatingWindows)
				{
					foreach (FloatingToolbarWindowBase floatingWindow in this.floatingWindows)
					{
						if (show)
						{
							// Only show the floating window if it is not the floating window being dragged.
							// Showing it has the effect of clearing the capture.
							//
							if (this.floatingWindowBeingDragged != floatingWindow)
							{
								// A hidden floating window shown over a modal parent form gets its
								// Enabled state toggled first, so the window syncs its enabled
								// state with the modal loop before it appears.
								if ( !floatingWindow.Visible && showWithEnabledSetting )
								{
									floatingWindow.Enabled = false;
									floatingWindow.Enabled = true;
								}

								floatingWindow.ShowNoActivate();
							}
						}
						else
						{
							// Dismiss any open submenu tools
							//
							floatingWindow.Toolbar.CancelPendingSubmenuDropDowns();
							floatingWindow.Toolbar.CloseOpenSubmenuTools( null );

							floatingWindow.Visible = false;
						}
					}
				}
			}
			finally
			{
				// The flag is always cleared, even if showing a window throws, so later calls are
				// never blocked for good.
				this.showingFloatingWindows = false;
				this.CheckFloatingToolbarFadeTimerState();
			}
		}



		/// <summary>
		/// Copies the base Enabled value to the dock areas and floating windows. The cached flag is
		/// updated even when no container is set, but only the container's dock areas are laid out
		/// in one suspended pass.
		/// </summary>
		private void SyncAssociatedObjectsEnabledState()
		{
			// The enabled property getter logic should never
			// return false if its being synchronized with the
			// value of the contain so it should be safe to just
			// set the flag to the new value. This was done to
			// avoid a toolbar with a hidden parent remaining enabled.
			//
			this.isEnabled = base.Enabled;

			// set the enabled states of the associated controls.
			//
			if (null == this.dockWithinContainer)
				return;

			this.dockWithinContainer.SuspendLayout();

			try
			{
				for (int i = 0; i < 4; ++i)
				{
					if (null != this.dockAreas[i])
						this.dockAreas[i].Enabled = base.Enabled;
				}

				DirtyAllElements();
			}
			finally
			{
				this.dockWithinContainer.ResumeLayout(true);
			}

			if (null != this.floatingWindows)
			{
				foreach (FloatingToolbarWindowBase floatingWindow in this.floatingWindows)
				{
					// Let the floating windows handle the back link to
					// this instance.
					//
					floatingWindow.Enabled = base.Enabled;
				}
			}
		}

		/// <summary>
		/// Copies Visible to the dock areas in one suspended layout pass, then shows or hides the
		/// floating windows. With no container nothing changes, including the floating windows.
		/// </summary>
		internal void SyncAssociatedObjectsVisibleState()
		{
			// set the visible state of the associated controls
			//
			if (this.dockWithinContainer == null)
				return;

			this.dockWithinContainer.SuspendLayout();

			try
			{
				// set the visible state of the dock areas
				//
				for (int i = 0; i < 4; ++i)
				{
					if (null != this.dockAreas[i])
						this.dockAreas[i].Visible = this.Visible;
				}
			}
			finally
			{
				this.dockWithinContainer.ResumeLayout(true);
			}


			// Set the visible state of the floating windows. ShowFloatingWindows also calls
			// CheckFloatingToolbarFadeTimerState which will turn on the transparency timer
			// appropriately.
			//
			this.ShowFloatingWindows(this.Visible);
		}

		/// <summary>
		/// Handles the key that moves focus to the first menu item. It does nothing when a popup
		/// other than a ribbon menu is open. With a visible ribbon the ribbon toggles its own
		/// focus; otherwise pressing again on an already active tool deactivates it.
		/// </summary>
		private bool ToggleFirstMenuItemFocus()
		{
			if ( null != this.CurrentPopupControl && !(this.CurrentPopupControl is RibbonMenuControl ) )
				return false;

			if ( this.HasRibbon && this.Ribbon.VisibleResolved )
			{
				this.Ribbon.ToggleItemWithFocus( );
				return true;
			}

			UltraToolbar toolbarToActivate;
			ToolBase toolToActivate = this.GetToolbarToolToActivate( out	toolbarToActivate );

			if ( null == toolToActivate )
				return false;

			ToolBase currActiveTool = this.ActiveTool;

			// if the specified tool is already active then set the active tool to null
			//
			if ( toolToActivate == currActiveTool )
			{
				this.ToolOwnerWithCapture = null;
				this.InternalSetActiveTool( null, false, false );
			}
			else
			{
				// turn off auto dropdown in case we set the tool active below
				//
				toolbarToActivate.AutoDropDownMode = false;

				// set the toolbar as the tool owner with capture and activate
				// the text edit tool below
				//
				this.ToolOwnerWithCapture = toolbarToActivate;
				this.InternalSetActiveTool( toolToActivate, true, false );
			}

			return true;
		}

        /// <summary>
        /// Toggles the enabled state of the floating windows to make sure they refresh themselves
        /// </summary>
        private void ToggleFloatingWindowEnabledSettings()
        {
            if (this.floatingWindows != null && this.floatingWindows.Count > 0)
            {
                foreach (FloatingToolbarWindowBase floatingWindow in this.floatingWindows)
                {
                    floatingWindow.Enabled = false;
                    floatingWindow.Enabled = true;
                }
            }
        }

		/// <summary>
		/// Runs when the tooltip display mode delay timer fires. A tick that arrives after the
		/// timer was disabled is ignored. Immediate tooltip mode ends only when the mouse is no
		/// longer over a tool that shows tooltips.
		/// </summary>
		private void ToolTipDisplayModeDelayTimerExpired(object source, System.EventArgs e)
		{
			// Stop the timer.
			//
			if (!this.ToolTipDisplayModeDelayTimer.Enabled)
				return;

			this.ToolTipDisplayModeDelayTimer.Enabled = false;

			// If the mouse is still over the underlying tool, there is no need to
			// disable the tooltip display mode.
			//
			ToolBase mouseTool = this.ToolFromPoint(Control.MousePosition);
			if (mouseTool != null && mouseTool.ShouldDisplayToolTip)
				return;

			this.immediateToolTipDisplayMode = false;
			this.HideToolTip(true);
		}

        /// <summary>
        /// Hands toolbar-drag capture from the dock area under the mouse to every other dock area,
        /// but only while a toolbar is being dragged and that area holds the mouse capture.
        /// </summary>
        private void TransferToolbarDragMouseCapture(UltraToolbarsDockArea dockAreaUnderMouse)
        {
            // Only reassign the mouse capture if the current container has the mouse capture.
            //
            if (null == dockAreaUnderMouse || false == dockAreaUnderMouse.Capture)
                return;

			// If we are not dragging a toolbar then return this method as well.
			//
			if ( null == this.ToolbarBeingDragged )
				return;

			UltraToolbarsDockAreaUIElement dockAreaUIElem = 
				dockAreaUnderMouse.ControlElement as UltraToolbarsDockAreaUIElement;

			foreach ( UltraToolbarsDockArea area in this.GetDockAreas() )
			{
				if ( null != area && null != area.ControlElement && area.ControlElement != dockAreaUIElem )
					dockAreaUIElem.TransferToolbarDragCapture( area.ControlElement as UltraToolbarsDockAreaUIElement );
			}
        }

        /// <summary>
        /// Looks up a shortcut in the system menu tools first, then in the user tools, then in the
        /// merged tools, so the first match in that order wins. Only the first match is ever tried.
        /// </summary>
        private bool TryProcessShortcut(int keyCode, Keys modifierKeys)
        {
			// We need to check if the form has focus since we are processing key up event
			// globally.
			//
			if ( !this.IsFormActiveInternal )
			{
				return false;
            }

            ToolBase targetTool = null;

            SystemMenuTool systemMenu = SystemMenu;

            if (null != systemMenu)
            {
				// Support for system menu tool that comes from the main menu within MDI forms.
				//
				targetTool = systemMenu.Tools.GetToolWithShortcut(keyCode, modifierKeys);
            }

			// search within all user added tools
			//
			if ( null == targetTool )
				targetTool = Tools.GetToolWithShortcut( keyCode, modifierKeys );
            
            if ( null == targetTool && null != this.mergedTools )
				targetTool = this.mergedTools.GetToolWithShortcut( keyCode, modifierKeys );

			if (targetTool != null)
			{
				// If there are any popup controls (one exception is the Ribbon) don't give 
				// the toolbars manager a chance to process the shortcuts. Control container
				// popup controls are supposed to process their shortcuts.
				//
				if ( 0 == this.PopupControls.Count || 
					this.CurrentPopupControl is RibbonMenuControl ||
					this.CurrentPopupControl is BackStageViewControl )
				{
					BeforeShortcutKeyProcessedEventArgs e = new BeforeShortcutKeyProcessedEventArgs( targetTool );
					this.FireEvent( ToolbarEventIds.BeforeShortcutKeyProcessed, e );

					if ( ! e.Cancel )
					{
						if ( this.HasRibbon && this.Ribbon.VisibleResolved )
							this.Ribbon.ClearItemWithFocus( );

						targetTool.OnShortcutKeyPressed( );

						return true;
					}
				}
			}
            
            return false;
        }

		private void UnhookActiveMdiChildEvents()
		{
			if ( null == this.hookedActiveMdiChild )
				return;

			this.hookedActiveMdiChild.Resize -= new EventHandler( this.OnActiveMdiChildResize );
			this.hookedActiveMdiChild.Disposed -= new EventHandler( this.OnActiveMdiChildDisposed );
			this.hookedActiveMdiChild.Closed -= new EventHandler( this.OnActiveMdiChildClosed );
			this.hookedActiveMdiChild.TextChanged -= new EventHandler( this.OnActiveMdiChildTextChanged );
			this.hookedActiveMdiChild = null;
		}

		private void UnhookComponentChangeService()
		{
			if ( false == this.hookedIntoComponentChangeService )
				return;

			// See if there is a service.
			//
			IComponentChangeService service =
				this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if ( null != service )
			{
				// The hooked flag is cleared only when the service is found; without a service the
				// flag stays set and a later call will try again.
				this.hookedIntoComponentChangeService = false;

				// Unhook from the events.
				//
				service.ComponentRemoving -= new ComponentEventHandler( this.OnComponentRemoving );
				service.ComponentRename -= new ComponentRenameEventHandler( this.OnComponentRename );
				service.ComponentAdded -= new ComponentEventHandler( this.OnComponentAdded );
				service.ComponentChanged -= new ComponentChangedEventHandler( this.OnComponentChanged );
				service.ComponentChanging -= new ComponentChangingEventHandler( this.OnComponentChanging );
			}
		}
        
		private void UnhookDesignerEvents()
		{
			this.UnhookComponentChangeService();

			if (this.DesignerHost != null)
			{
				this.UnhookDesignerHost();
			}
		}

		private void UnhookDesignerHost()
		{
			if (this.DesignerHost != null)
			{
				this.DesignerHost.Activated -= new EventHandler( this.OnDesignerHost_Activated );
				this.DesignerHost.Deactivated -= new EventHandler( this.OnDesignerHost_Deactivated );
				this.DesignerHost.LoadComplete -= new EventHandler( this.OnDesignerHost_LoadComplete );
			}
		}

		private void UnhookDockAreas()
		{
			for (int i = 0; i < 4; ++i)
			{
				UltraToolbarsDockArea dockArea = this.dockAreas[i];

				if (null != dockArea)
				{
					// Set the toolbars manager to null.
					//
					dockArea.ToolbarsManager = null;

					this.dockAreas[i] = null;
				}
			}
		}

		internal void UnhookEditorEvents(EmbeddableEditorBase editor)
		{
			editor.AfterEnterEditMode -= new EventHandler( this.OnEditor_AfterEnterEditMode );
			editor.AfterExitEditMode -= new EventHandler( this.OnEditor_AfterExitEditMode );
			editor.BeforeEnterEditMode -= new CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
			editor.KeyDown -= new KeyEventHandler( this.OnEditor_KeyDown );
			editor.KeyPress -= new KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp -= new KeyEventHandler( this.OnEditor_KeyUp );
			editor.ValueChanged -= new EventHandler( this.OnEditor_ValueChanged );
			editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnEditor_BeforeExitEditMode );

			if ( editor.SupportsDropDown )
			{
				editor.BeforeDropDown -= new CancelEventHandler( this.OnEditor_BeforeDropDown );
				editor.AfterDropDown -= new EventHandler( this.OnEditor_AfterDropdown );
				editor.AfterCloseUp -= new EventHandler( this.OnEditor_AfterCloseup );
				editor.SelectionChanged -= OnEditor_SelectionChanged;
			}
		}

		private void UnhookFormEvents()
		{
			if ( null != this.onParentChangedForm )
			{
				this.onParentChangedForm.ParentChanged -= new EventHandler( this.OnFormParentChanged );
				this.onParentChangedForm = null;
			}

			// The hooked container is kept in a local before the MDI parent is unhooked, so the
			// handlers below are still removed from it.
			ContainerControl hookedForm = this.hookedContainerControl;

			this.UnhookMdiParentEvents();

			if (this.dockWithinContainer != null)
			{
				this.dockWithinContainer.Resize -= new EventHandler( this.OnDockWithinContainerResized );
			}

			if (hookedForm != null)
			{
				hookedForm.Layout -= new LayoutEventHandler( this.OnFormLayout );
				hookedForm.Move -= new EventHandler( this.OnFormMove );
				hookedForm.Resize -= new EventHandler( this.OnFormResize );
				hookedForm.Paint -= new PaintEventHandler( this.OnFormPaint );
				hookedForm.ParentChanged -= new EventHandler( this.OnFormParentChanged );
				hookedForm.PaddingChanged -= new EventHandler( this.OnFormPaddingChanged );
				hookedForm.SizeChanged -= new EventHandler( this.OnContainerSizeChanged );
			}

			Form hookedWinForm = hookedForm as Form;

			if (null != hookedWinForm)
			{
				hookedWinForm.Activated -= new EventHandler( this.OnFormActivated );
				hookedWinForm.Closed -= new EventHandler( this.OnFormClosed );
				hookedWinForm.Deactivate -= new EventHandler( this.OnFormDeactivate );
				hookedWinForm.MdiChildActivate -= new EventHandler( this.OnFormMdiChildActivated );
				hookedWinForm.MenuStart -=new EventHandler(this.OnFormMenuStart);
				hookedWinForm.SizeChanged -= new EventHandler( this.OnFormSizeChanged );
				hookedWinForm.LocationChanged -= new EventHandler( this.OnFormLocationChanged );
				hookedWinForm.Disposed -= new EventHandler( this.OnFormDisposed );
				hookedWinForm.Load -= new EventHandler( this.OnModalFormLoad );
				hookedWinForm.TextChanged -= new EventHandler( this.OnFormTextChanged );

				// Set the cached variable to Normal so that the next attempt to
				// hook into the form works.
				//
				this.cachedFormWindowState = FormWindowState.Normal;
			}
			// Unhook from the WPF window's events here.
			//
			else
			{
				object wpfWindow = WPFInteropUtilities.GetWpfWindow( hookedForm );
				if ( null != wpfWindow )
				{
					// WPF window handlers are removed by reflection through method names, so
					// renaming any of these handler methods stops them from being unhooked.
					WPFInteropUtilities.RemoveEventHanderViaReflection( wpfWindow, "Activated", this,
						"OnFormActivated", BindingFlags.Instance | BindingFlags.NonPublic, 
						new System.Type[] { typeof( object ), typeof( System.EventArgs ) }, new ParameterModifier[] { } );
					
					WPFInteropUtilities.RemoveEventHanderViaReflection( wpfWindow, "Closed", this,
						"OnFormClosed", BindingFlags.Instance | BindingFlags.NonPublic, 
						new System.Type[] { typeof( object ), typeof( System.EventArgs ) }, new ParameterModifier[] { } );
					
					WPFInteropUtilities.RemoveEventHanderViaReflection( wpfWindow, "Deactivated", this,
						"OnFormDeactivate", BindingFlags.Instance | BindingFlags.NonPublic, 
						new System.Type[] { typeof( object ), typeof( System.EventArgs ) }, new ParameterModifier[] { } );
					
					WPFInteropUtilities.RemoveEventHanderViaReflection( wpfWindow, "Loaded", this,
						"OnFormLoad", BindingFlags.Instance | BindingFlags.NonPublic, 
						new System.Type[] { typeof( object ), typeof( System.EventArgs ) }, new ParameterModifier[] { } );
					
					WPFInteropUtilities.RemoveEventHanderViaReflection( wpfWindow, "LocationChanged", this,
						"OnFormLocationChanged", BindingFlags.Instance | BindingFlags.NonPublic, 
						new System.Type[] { typeof( object ), typeof( System.EventArgs ) }, new ParameterModifier[] { } );
					
					WPFInteropUtilities.RemoveEventHanderViaReflection( wpfWindow, "SizeChanged", this,
						"OnFormSizeChanged", 
						BindingFlags.Instance | BindingFlags.NonPublic, 
						new System.Type[] { typeof( object ), typeof( System.EventArgs ) }, new ParameterModifier[] { } );
				}
			}

			this.hookedContainerControl = null;
		}

		private void UnhookEndInitForm()
		{
			if ( null != this.hookedEndInitForm )
			{
				this.hookedEndInitForm.Load -= new EventHandler( this.OnFormLoad );
				this.hookedEndInitForm.HandleCreated -= new EventHandler( this.OnFormHandleCreated );
				this.hookedEndInitForm.MdiChildActivate -= new EventHandler( this.OnFormMdiChildActivated );
				this.hookedEndInitForm = null;
				this.UnhookMdiParentEvents();

			}
		}

		private void UnhookEndInitUserControl()
		{
			if ( null != this.hookedUserControl )
			{
				this.hookedUserControl.Load -= new EventHandler( this.OnFormLoad );
				this.hookedUserControl.HandleCreated -= new EventHandler( this.OnFormHandleCreated );
			}

			this.hookedUserControl = null;
		}

		private void UnhookMdiParentEvents()
		{
			if ( null == this.hookedMdiParent )
				return;

			this.hookedMdiParent.MdiChildActivate -= new EventHandler( this.OnMdiParentFormActivationChanged );
			this.hookedMdiParent.Activated -= new EventHandler( this.OnMdiParentFormActivationChanged );
			this.hookedMdiParent.Deactivate -= new EventHandler( this.OnMdiParentFormActivationChanged );
			this.hookedMdiParent = null;
		}

		private void UnregisterDockWithinContainer()
		{
			// if the dockWithinContainer is specified...
			if ( null != this.dockWithinContainer )
			{
				try
				{
                    Infragistics.Win.UltraWinDock.DockingAreaManager.UnregisterDockingAreaParent(this.dockWithinContainer);
				}
				catch
				{
				}
			}
		}

		internal void UpdateFormRegion( )
		{
			if ( preventSettingRoundedFormRegion )
				return;

			// The previous updatingFormRegion value is restored instead of false, so nested calls
			// keep the outer call's flag set until it finishes.
			bool oldUpdatingFormRegion = this.updatingFormRegion;
			try
			{
				this.updatingFormRegion = true;
				this.UpdateFormRegionImpl();
			}
			finally
			{
				this.updatingFormRegion = oldUpdatingFormRegion;
			}
		}

	}

#pragma warning restore 1591
}
