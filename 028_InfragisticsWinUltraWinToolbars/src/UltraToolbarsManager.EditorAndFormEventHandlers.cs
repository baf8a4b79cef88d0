using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Configuration;
using System.Drawing.Design;
using System.Runtime.Remoting;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Microsoft.Win32;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
#region UltraToolbarsManager
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider, IToolbarsManager, ICodeDomSerializableEX, IValidatorClient, IPersistComponentSettings, Infragistics.Win.IHandleUserPreferenceChanged, INotificationBadgeSettingsOwner
    {        
        /// <summary>
        /// Handles an editor leaving edit mode: clears per-edit state, unhooks the editor unless it
        /// is shared, moves focus back and raises AfterToolExitEditMode for the tool that was being
        /// edited.
        /// </summary>
        private void OnEditor_AfterExitEditMode(object sender, EventArgs e)
        {
            // Reset before anything else so a later edit session never sees the key state or
            // original value of this one.
            editorWantedLastKeyDown = false;
            editorOriginalValue = null;

            // A shared tool editor keeps its handlers because other tools still use it; only a
            // non-shared editor is unhooked here.
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			if (editor != null && !this.IsSharedToolEditor(editor))
                this.UnhookEditorEvents(editor);

            // Copied to a local because InternalSetToolBeingEdited(null) below clears the
            // property, yet the tool is still needed for focus, repaint and the event.
            ToolBase toolBeingEdited_Local = this.ToolBeingEdited;

            if (toolBeingEdited_Local != null)
            {
                this.PerformExitEditModeTasks();

                // The tool is cleared only when the editor has really left edit mode; if it is
                // still editing (or is not an editor at all) the reference is kept or dropped
                // accordingly.
                if (null == editor || !editor.IsInEditMode)
                    this.InternalSetToolBeingEdited(null);

                UIElement embeddableElement = toolBeingEdited_Local.UIElement;

                // If there's no popup control set the focus back to the
                // control that was active before edit mode or to the
                // next control within the docking container
                //
                if (toolBeingEdited_Local != null && 
                    this.CurrentPopupControl == null && 
                    this.AllowToolbarCaptureRelease)
                {
                    // Focus is moved only if the tool's own control still holds it; otherwise the
                    // user has already put focus somewhere else and that is left alone.
                    if (embeddableElement != null && embeddableElement.Control.Focused &&
                        DockWithinContainer != null &&
      					DockWithinContainer.IsHandleCreated)
                    {
                        // The stored control is held through a WeakReference, so it may already
                        // have been collected; a dead reference yields null and the fallback
                        // branch runs.
                        Control controlBeforeEditMode = null != this.activeControlBeforeEditMode &&
                            this.activeControlBeforeEditMode.IsAlive
                            ? this.activeControlBeforeEditMode.Target as Control
                            : null;

                        if (null != controlBeforeEditMode &&
                            controlBeforeEditMode.CanSelect)
                        {
                            controlBeforeEditMode.Select();
                        }
                        else
                        {
                            // When the earlier control is gone or cannot take focus, focus goes to
                            // the next tab stop inside the docking container instead.
                            Form dockWithinContainerAsForm = this.DockWithinContainer as Form;

                            try
                            {
                                if (dockWithinContainerAsForm != null && dockWithinContainerAsForm.IsMdiContainer && dockWithinContainerAsForm.ActiveMdiChild != null)
                                {
                                    // When an mdi child is active, let it pass focus
                                    // on to its next control.
                                    //
                                    dockWithinContainerAsForm.ActiveMdiChild.SelectNextControl(null, true, true, true, true);
                                }
                                else
                                    DockWithinContainer.SelectNextControl(null, true, true, true, true);
                            }
                            catch (SecurityException)
                            {
                                // If we cannot get permissions to select that control, that's okay. We just won't do it.
                            }
                        }
                    }
                }
				// If focus was not moved above force a repaint
                else if (embeddableElement != null)
                {
					// The second argument asks for an immediate redraw only when the element is
					// not painting and the control has a handle, which avoids painting during a
					// paint pass or before the handle exists.
					embeddableElement.DirtyChildElements(!embeddableElement.IsDrawing && embeddableElement.Control.IsHandleCreated);
                }

                // A task pane toolbar that is still active only needs a repaint; otherwise its
                // active state is checked again.
                if (IsTaskPaneToolbarActive(this.LastActiveTaskPane))
                    this.InvalidateActiveTaskPaneToolbar();
                else
                    this.VerifyActiveTaskPaneToolbar();

                if (null != toolBeingEdited_Local)
                {
                    this.FireEvent( ToolbarEventIds.AfterToolExitEditMode, 
                                    new AfterToolExitEditModeEventArgs(toolBeingEdited_Local) );
                }
            }
        }

        /// <summary>
        /// Passes an embedded editor's drop-down request on as BeforeToolDropdown, so cancelling
        /// the tool event also cancels the editor's drop-down.
        /// </summary>
        private void OnEditor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            if (null == editor)
                return;

			// ElementBeingEdited is cast without a null check, so this handler assumes the editor
			// has an element while it is dropping down.
			ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext(typeof(ToolBase)) as ToolBase;
		
			if (null == tool)
				return;
			
            // The second argument is null because the drop-down belongs to an embedded editor, not
            // to a popup menu.
            BeforeToolDropdownEventArgs beforeDropdown = new BeforeToolDropdownEventArgs( tool, null );
			this.FireEvent(ToolbarEventIds.BeforeToolDropdown, beforeDropdown );

			e.Cancel = beforeDropdown.Cancel;
		}

        /// <summary>
        /// Runs before an embedded editor enters edit mode: it ends any edit already in progress,
        /// remembers the focused control, makes the tool active, and lets BeforeToolEnterEditMode
        /// cancel; the original value is kept only when edit mode will really begin.
        /// </summary>
        private void OnEditor_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            if (null == editor)
                return;

			ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext(typeof(ToolBase)) as ToolBase;
			if (null == tool)
				return;

            // If we are currently editing a tool and another tool
            // enters edit mode without the other exiting edit mode
            // then we should exit edit mode of the current tool.
            //
            if (null != this.toolBeingEdited)
            {
                // Two tools must never be in edit mode together, so the earlier edit is ended here
                // when it did not end on its own.
                this.PerformExitEditModeTasks();
            }
            
            Control activeCtrl = this.ActiveControlOfActiveForm;

			// Get the actual WinForms control given either a WinForms or a WPF control.
			//
			if ( null == activeCtrl )
			{
				bool isWPFControlNativelyFocused;
				// When the active form reports no active control, focus may be inside a hosted WPF
				// element; this looks for the WinForms control that hosts it.
				activeCtrl = WPFInteropUtilities.GetActiveWinFormsControl( out isWPFControlNativelyFocused );
			}

			// Use the owner of an EmbeddableTextBox instead of the text box.
			//
			if (null != activeCtrl && activeCtrl is EmbeddableTextBox)
			{
				// Focus is later given back to the owner of the text box rather than to the inner
				// text box the editor created.
				activeCtrl = ToolbarsManagerUtilities.GetParent(activeCtrl);
			}

            // Hold onto a WeakReference rather than the control so that
            // the forms are not kept referenced.
            // 
            this.activeControlBeforeEditMode = new WeakReference( activeCtrl );

            // Cleared here and set again only when edit mode actually starts, so a cancelled start
            // never leaves a stale original value.
            editorOriginalValue = null;
            // A forced exit requested during an earlier edit must not carry over into this one.
            isForceExitRequested = false;

            if (tool != this.ActiveTool)
            {
                try
                {
					// The owning menu's popup is repainted so the highlight shown for the
					// previously active tool is updated.
					if (tool != null && tool.OwningMenuInternal != null && tool.OwningMenuInternal.MenuAgent != null && tool.OwningMenuInternal.MenuAgent.PopupControl != null)
						tool.OwningMenuInternal.MenuAgent.PopupControl.Invalidate();

					// Setting ActiveTool may throw; any exception is swallowed, and the comparison
					// below then cancels edit mode because the tool did not become active.
					this.ActiveTool = tool; 
				}
                catch
                {
                }
            }

            // do not allow edit mode if the tool isn't active
            e.Cancel = tool != this.ActiveTool;

            // fire the before enter edit mode event
            //
            if (!e.Cancel)
            {
                BeforeToolEnterEditModeEventArgs beforeEnterEditMode = new BeforeToolEnterEditModeEventArgs(tool);
                this.FireEvent(ToolbarEventIds.BeforeToolEnterEditMode, beforeEnterEditMode);
                e.Cancel = beforeEnterEditMode.Cancel;
            }

            // The click count goes up once per edit session that actually starts, never for a
            // start that was cancelled.
            if (!e.Cancel)
            {
                // Only increment the click counter if we are going to actually enter
                // edit mode.
                tool.IncrementClickCount();

                // store off the original value so it can be restored
                // if edit mode is cancelled
                //
                editorOriginalValue = tool.EditValue;
            }
        }
        /// <summary>
        /// A re-entrant call that arrives while the helper runs (for example from the message box
        /// it shows) is ignored, but a forced exit in it is noted so the outer call can honour it
        /// afterwards.
        /// </summary>
        private void OnEditor_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            if ( this.isInBeforeExitEditMode )
            {
                // Besides just discarding the value, also discard any subsequent exit edit mode
                // requests that are sent.
                //
                if ( e.IsForcingExit )
                    this.isForceExitRequested = true;
                
                return;
            }

            // The flag is reset in finally so that an exception in the helper cannot block every
            // later exit request.
            try
            {
                this.isInBeforeExitEditMode = true;

                this.OnEditor_BeforeExitEditModeHelper( sender, e );
            }
            finally
            {
                this.isInBeforeExitEditMode = false;
            }
        }

        #region Private methods

        // Protected against re-entrancy using the isInBeforeExitEditMode flag.
        //
        private void OnEditor_BeforeExitEditModeHelper( object sender, BeforeExitEditModeEventArgs e )
        {
            // Commits the editor value to the tool, raises BeforeToolExitEditMode and, for an
            // invalid value, ToolEditError, which decides whether to restore the value, stay in
            // edit mode or show a message.
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            if ( null == editor )
                return;

			ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext(typeof(ToolBase)) as ToolBase;
			if (null == tool)
				return;

            // ensure that the validation occurs
            //
            if (editor is EditorWithMask)
            {
                // Every mask section is validated first so that IsValid and Value below reflect
                // the whole masked input.
                EditorWithMask mask = (EditorWithMask)editor;
                for ( int i = 0; i < mask.Sections.Count; i++ )
                {
                    UltraWinMaskedEdit.EditSectionBase section = mask.Sections[i] as UltraWinMaskedEdit.EditSectionBase;
                    if ( null != section )
                        section.ValidateSection( true );
                }
            }

            if (editor.IsValid)
            {
				// The value is written to the tool before the event is raised, so handlers see the
				// edited value in tool.EditValue.
				tool.EditValue = editor.Value;
            }

			// Fire the before exit edit mode event with the canceling bit.
			//
			BeforeToolExitEditModeEventArgs beforeExitEditMode = 
				new BeforeToolExitEditModeEventArgs( tool, e.IsForcingExit, !e.ApplyChanges );
			this.FireEvent(ToolbarEventIds.BeforeToolExitEditMode, beforeExitEditMode);

			e.Cancel = beforeExitEditMode.Cancel;

            // Restoring ends the processing here: no validation runs, and the cancel set by the
            // handler still applies.
            if (beforeExitEditMode.RestoreOriginalValue)
            {
                // Reset the edited value to the original
                // value supplied when edit mode began
                tool.EditValue = editorOriginalValue;
                return;
            }
         
            if (!e.Cancel)
            {
                string errorMessage = null;
                System.Exception error = null;

                // If the editor gives no error text, reading Value is tried so that an exception
                // from the conversion supplies the message and the error object.
                bool isValid = editor.IsValidValue(out errorMessage);
                if (!isValid)
                {
					if (errorMessage == null || errorMessage.Length == 0)
					{
						try
						{
							object value = editor.Value;
						}
						catch (System.Exception ex)
						{
							error = ex;
							errorMessage = ex.Message;
						}
					}
                }

				// A combo box that has nothing selected, allows null and must be chosen from its
				// list counts as valid: an empty choice is allowed there.
				if (tool.UnderlyingTool is ComboBoxTool && 
					((ComboBoxTool)tool.UnderlyingTool).SelectedIndex < 0 && 
					editor.ElementBeingEdited != null &&
					EmbeddableEditorOwner.IsNullable(editor.ElementBeingEdited.OwnerContext) &&
					EmbeddableEditorOwner.MustSelectFromList(editor.ElementBeingEdited.OwnerContext))
					isValid = true;


				if (!isValid)
				{
					// The raw message, possibly null, is wrapped in the localized "invalid value"
					// text.
					errorMessage = SR.GetString("ToolEditErrorInvalidValue", errorMessage);
				}

                if ( !isValid )
                {
                    ToolEditErrorEventArgs args = new ToolEditErrorEventArgs(tool, e.IsForcingExit, error, errorMessage, !e.ApplyChanges);

                    this.OnToolEditError(args);

					if (args.RestoreOriginalValue)
						tool.EditValue = editorOriginalValue;

                    // require that the tool remain in edit mode
                    //
                    if (args.StayInEditMode)
                        e.Cancel = true;

                    // display the error
                    //
                    if ( args.ShowErrorMessage )
                    {
                        // The previous value is saved and restored rather than set to false, so
                        // nested message boxes leave the outer one's flag untouched.
                        bool oldVal = this.isShowingMessageBox;
                        this.isShowingMessageBox = true;
                        try
                        {
							Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( args.ErrorText, SR.GetString("ToolEditErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
						}
                        finally
                        {
                            this.isShowingMessageBox = oldVal;
                        }
                    }
                }

                // Since we got a chance to handle tool edit errors, check the exit
                // requests that were sent during the errors.
                // 
                if ( this.isForceExitRequested )
                {
                    // A forced exit made while the error was being handled wins over any request
                    // to stay in edit mode.
                    this.isForceExitRequested = false;
                    e.Cancel = false;
                }
            }
        }

        /// <summary>
        /// Raises ToolKeyDown for every editor first; if it is handled the editor gets nothing
        /// more. After that Escape cancels edit mode and Return clicks the tool.
        /// </summary>
        private void OnEditor_KeyDown(object sender, KeyEventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            // The tool lookup returns null instead of throwing when there is no editor or no
            // element being edited.
            ToolBase tool = null == editor ? null : null == editor.ElementBeingEdited ? null : 
                editor.ElementBeingEdited.GetContext(typeof(ToolBase)) as ToolBase;

            // Fire the tool keydown event for all editors.
            ToolKeyEventArgs toolKeyDown = new ToolKeyEventArgs(this.ActiveTool, e.KeyData);
            this.FireEvent(ToolbarEventIds.ToolKeyDown, toolKeyDown);
            if (toolKeyDown.Handled)
            {
                e.Handled = true;
                return;
            }

            // call the keydown method on the text box
            //
			IEmbeddableTextBoxListener editorTextBox = editor as IEmbeddableTextBoxListener;
            if ( editorTextBox != null )	
                editorTextBox.OnKeyDown( e );

            // handle escape key to cancel out of edit mode
            //
            if (e.KeyCode == Keys.Escape)
            {
                if (editor == null)
                    return;
 
                // Escape is left to the editor when it is not editing, when its list is open
                // (Escape then closes the list) or when the editor treats the key as input.
                if (!editor.IsInEditMode || editor.IsDroppedDown || editor.IsInputKey(e.KeyData))
                    return;

                // Exiting through the tool when it owns this editor keeps the tool's edit state in
                // step; otherwise the editor exits by itself. Both calls pass false, false, so the
                // changes are discarded.
                if (tool != null && editor == tool.Editor)
                    tool.ExitEditMode(false, false);
                else
                    editor.ExitEditMode(false, false);

                e.Handled = true;
            }

			// Return will cause the tool to execute its code.
			//
			if (e.KeyCode == Keys.Return)
			{
				if (editor == null)
					return;

				if (tool == null)
					return;
				
				// Return behaves like a mouse click: the click count goes up and the tool's click
				// logic runs.
				tool.IncrementClickCount();
				tool.OnToolClick();

				e.Handled = true;

				if (tool.OwnerIsMenuInternal || tool.OwnerIsApplicationMenuArea)
				{
					// Popups are closed after a Return in a menu or application menu, except on
					// the backstage, which stays open.
					if (false == tool.IsOnBackStage)
						this.PopupManager.CloseAllPopups(true);
				}
			}
        }

        private void OnEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
			// Fire the tool keypress event for all editors.
            ToolKeyPressEventArgs toolKeyPress = new ToolKeyPressEventArgs(this.ActiveTool, e.KeyChar);
            this.FireEvent(ToolbarEventIds.ToolKeyPress, toolKeyPress);
            // A handler may change the character; the change is copied back so the editor receives
            // the new one.
            if (toolKeyPress.KeyChar != e.KeyChar)
                e.KeyChar = toolKeyPress.KeyChar;
            if (toolKeyPress.Handled)
            {
                e.Handled = true;
                return;
            }
        }

        private void OnEditor_KeyUp(object sender, KeyEventArgs e)
        {
			// Fire the tool keyup event for all editors.
            ToolKeyEventArgs toolKeyUp = new ToolKeyEventArgs(this.ActiveTool, e.KeyData);
            this.FireEvent(ToolbarEventIds.ToolKeyUp, toolKeyUp);
            if (toolKeyUp.Handled)
            {
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Combo editors raise this before the tool is invoked, so the tool can react to the new
        /// selection first.
        /// </summary>
        private void OnEditor_SelectionChanged(object sender, EventArgs e)
        {
            // if this was fired by combo editor, give end user
            // a chance to change the tool's text before the tool
            // is invoked
            //
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            if (editor == null)
                return;

            if (editor.ElementBeingEdited == null)
                return;

            ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext(typeof(ToolBase)) as ToolBase;
            if (tool == null)
                return;

            tool.OnSelectionChanged();
        }

        private void OnEditor_ValueChanged(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            if (editor == null)
                return;

            // ElementBeingEdited is cast without a null check, unlike the selection handler above.
            ToolBase tool = ((UIElement)editor.ElementBeingEdited).GetContext(typeof(ToolBase)) as ToolBase;
            if (tool == null)
                return;

            tool.OnValueChanged();
        }



		private void OnFloatingWindowClosed(object sender, System.EventArgs e)
		{
			FloatingToolbarWindowBase floatingWindow = sender as FloatingToolbarWindowBase;
			// Removal comes first; the handler is then unhooked so a window that closes again is
			// not handled twice.
			this.FloatingWindows.Remove(floatingWindow);

			if (floatingWindow != null)
				floatingWindow.Closed -= new System.EventHandler(this.OnFloatingWindowClosed);
		}


		private void OnFloatingWindowDisposed(object sender, System.EventArgs e)
		{
			FloatingToolbarWindowBase floatingWindow = sender as FloatingToolbarWindowBase;
			FloatingWindows.Remove(floatingWindow);

			if (floatingWindow != null)
				floatingWindow.Disposed -= new System.EventHandler(this.OnFloatingWindowDisposed);
		}

        private void OnFormActivated(object sender, System.EventArgs e)
        {
			// Exit any edit mode in place when the form focus changes.
			//
				this.ForceExitEditMode(true);

            // We don't want to show floating windows when IsMdiChild.
            // In that case, they will be shown by the top level manager
            // so check for null mdiParentManager in which case we are 
            // top level manager.
            //
            if (this.mdiParentManager == null)
                this.ShowFloatingWindows(this.Visible);

            this.VerifyActiveTaskPaneToolbar();
            this.InvalidateActiveTaskPaneToolbar();

			this.InvalidateNonClientAreas();
        }

        private void OnFormLocationChanged(object sender, System.EventArgs e)
        {
			// Closing popups also destroys the tooltips.
			//
            if ( false == this.messageFilterActive && null == this.mdiParentManager )
                this.PopupManager.CloseAllPopups( );
        }

        private void OnFormSizeChanged(object sender, System.EventArgs e)
        {
            if ( false == this.messageFilterActive && null == this.mdiParentManager )
				this.PopupManager.CloseAllPopups();

			Form form = sender as Form;

			// The window state is cached so that the ribbon and the floating windows react only
			// when the state really changes, not on every resize.
			if (null != form && this.cachedFormWindowState != form.WindowState)
			{
				this.cachedFormWindowState = form.WindowState;

                if (this.ribbon != null)
                    this.ribbon.OnFormWindowStateChanged();

				// Floating windows are hidden while the form is hidden or minimized, and shown
				// again only when the form is active.
				if (false == form.Visible || form.WindowState == FormWindowState.Minimized)
				{
					this.ShowFloatingWindows(false);
					return;
				}

                if (this.IsFormActiveInternal)
                    this.ShowFloatingWindows(true);
			}
        }

        private void OnFormClosed(object sender, System.EventArgs e)
        {
			// A non-managed MDI child that closes only clears the tracked reference; nothing else
			// here belongs to it.
			if (sender == this.nonManagedActiveMdiChildForm)
			{
				SetNonManagedActiveMdiChildForm(null);
				return;
			}

            UltraToolbarsManager manager = this.MdiParentManagerInternal;

            if (manager != null)
                manager.RestoreMenus();

			this.ForceExitEditMode();

			// Don't dispose the floating windows here so that the
			// manager can be shown again; just hide them.
			//
			this.ShowFloatingWindows( false );

            // When the sender is not a Form (for example a user control host), the floating
            // windows are destroyed here instead of waiting for the form's Disposed event.
            if (!(sender is Form))
                this.OnFormDisposedHelper();
        }

        private void OnFormDeactivate(object sender, System.EventArgs e)
        {
            // Key tips stay visible when the deactivation comes from activating the form during
            // reparenting.
            if (this.AreKeyTipsShown && false == this.activatingFormInReparent )
                this.Ribbon.KeyTipManager.HideKeyTips();

			this.InvalidateActiveTaskPaneToolbar();

			this.CheckActiveForm();

            this.HideToolTip(true);

			this.InvalidateNonClientAreas();
        }

        private void OnFormDisposed(object sender, System.EventArgs e)
        {
            this.OnFormDisposedHelper();
        }

        private void OnFormDisposedHelper()
        {
            this.DestroyFloatingWindows();
		}

        private void OnFormHandleCreated(object sender, System.EventArgs e)
        {
			// Rounded regions are blocked while the border style is applied again; the previous
			// flag is restored so a nested call keeps its setting.
			bool previous = this.preventSettingRoundedFormRegion;
			this.preventSettingRoundedFormRegion = true;
			try
			{
				// When the handle is created, the border style resets
				// so we need to re-apply our border style.
				//
				this.SynchronizeFormBorderStyle(true);
			}
			finally
			{
				this.preventSettingRoundedFormRegion = previous;
			}

			this.ResetCachedResolvedStyle();
            this.RefreshPreferredViewStyleOnSiblingComponents();

            this.SynchronizeToolbarFormBorderStyle( );
		}

        private void OnFormHandleCreatedAfterParentChange(object sender, System.EventArgs e)
        {
			Form form = sender as Form;
			// The handler is attached only once per reparent, so it removes itself after running.
			if (null != form)
				form.HandleCreated -= new System.EventHandler(this.OnFormHandleCreatedAfterParentChange);

			this.SynchronizeFormBorderStyle(false);
        }

        private void OnFormLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
        {
			if (sender == this.nonManagedActiveMdiChildForm)
			{
				CheckMdiChildWindowState();
				return;
			}

			if (this.mdiParentManager != null)
			{
				// Only the active child asks the parent to check the window state; a child that is
				// still being set up makes the parent restore its menus.
				if ( null == this.mdiParentManager.NewMdiChildInitializing
					&& this.mdiParentManager.ActiveMdiChildManager == this )
				{
					this.mdiParentManager.CheckMdiChildWindowState();
				}
				else if( this.mdiParentManager.NewMdiChildInitializing == this )
				{
					this.mdiParentManager.RestoreMenus();
				}

				return;
			}

		}

        /// <summary>
        /// Finishes setting up once the host form or user control loads: style, border, form
        /// events, dock areas, message filter and the cached painting of the dock areas.
        /// formLoadProcessingDone is set even when this fails or returns early.
        /// </summary>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
			try
			{
				// Graphics caching wraps all the work below and is always ended in finally,
				// including on the early return for a merged MDI child.
				DrawUtility.BeginGraphicsCaching();

				Form form = sender as Form;

				if (sender is Form)
				{
					// Unhook the endinit event if we hooked it in HookEndInitForm.
					//
					this.UnhookEndInitForm( );

					{
						this.ResetCachedResolvedStyle();
						this.RefreshPreferredViewStyleOnSiblingComponents();

                        // The resolved display style is recorded before the border style is
                        // applied.
                        this.initialFormDisplayStyle = this.FormDisplayStyleResolved;

                        this.SynchronizeFormBorderStyle( true );
					}
				}
                else if (sender is System.Windows.Forms.UserControl)
                {
                    this.UnhookEndInitUserControl();
                }

				if (false == (sender is Form))
				{
					// For a user control the form is found through the control; it can be null if
					// the control is not on a form yet.
					form = this.FindForm();
				}
				else
				{
					if (null != form)
						CheckIfMdiClientSubclasserNeeded(form);
				}
                
                this.HookFormEvents();

				if (null != form && this.MdiMergeable && form == this.dockWithinContainer )
				{
					// If the mdi parent manager is mdi mergeable then the
					// docking areas will be set up when merging.
					//
					bool isWinFromMaximized = false;
					// The assert gives the window access needed to read MdiParent; it is reverted
					// only when it was made.
					try
					{
						UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
						if ( Utilities.CanAssert )
							uiPermission.Assert();

						// Set once the assert has been made, so the finally block reverts it.
						isWinFromMaximized = true;
						
						if ( null != form.MdiParent )
						{
							UltraToolbarsManager toolbarsManager = UltraToolbarsManager.FromForm( form.MdiParent );
							if ( null != toolbarsManager && toolbarsManager.MdiMergeable )
							{
								// A mergeable child of a mergeable parent gets its dock areas from
								// the merge, so toolbar setup here is skipped.
								this.hasBeenMergedAtLeastOnce = true;
								return;
							}
						}
					}
					catch { }
					finally
					{
						if ( isWinFromMaximized )
							System.Security.CodeAccessPermission.RevertAssert();
					}
				}

                this.InitializeDockAreaToolbars( );

                // Make sure that all the control elements are properly
                // resized.
                //
                this.DirtyAllElements();

				this.AddMessageFilter();

				// For modal forms the floating windows' enabled state is changed later through
				// BeginInvoke, after the form is shown.
				if ( null != form && form.Modal && null != this.floatingWindows && this.floatingWindows.Count > 0 )
					this.dockWithinContainer.BeginInvoke( new MethodInvoker( this.ToggleFloatingWindowEnabledSettings ) );
                
                // Make sure all dock areas are cached after load
				for ( int i = 0; i < 4; i++ )
				{
					UltraToolbarsDockArea dockArea = this.dockAreas[i];

					if ( null != dockArea )
						dockArea.CachePaint( );
				}

                // The above CachePaint calls may have dirtied the aero glass region.
                // 
                this.RefreshGlass( );
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();
				this.formLoadProcessingDone = true;
			}
        }

        private void OnFormMdiChildActivated(object sender, System.EventArgs e)
        {
            // Suspend layout while the docking areas are being resized during
            // the mdi child activation so that we don't cause a repaint anomaly
            //
            if ( !(((Control)this.dockWithinContainer) is Form)
				)
                return;

			Control form = (Control)this.dockWithinContainer;

            // Layout is suspended while the dock areas are resized and resumed with a layout pass
            // at the end, so no partial layout is painted.
            form.SuspendLayout();

            this.isInMdiChildActivate = true;
			try
			{
				this.CorrectMaximizedMdiChildSize((Form)this.dockWithinContainer);
				this.InternalSetActiveMdiChildManager(
					null, true /* callsetactivemdichild */, true );

				// Setting the cached state to Normal forces CheckMdiChildWindowState to see a
				// change and handle the maximized child again.
				if (this.cachedMdiChildWindowState == FormWindowState.Maximized)
				{
					this.cachedMdiChildWindowState = FormWindowState.Normal;
					this.CheckMdiChildWindowState();
				}
			}
			finally
			{
				this.isInMdiChildActivate = false;
				// Invalidations held back while isInMdiChildActivate was set are processed once it
				// is cleared.
				this.ProcessPendingInvalidation();
			}

            form.ResumeLayout(true);
        }

        private void OnFormMenuStart(object sender, System.EventArgs e)
        {
			ForceExitEditMode();
        }

        private void OnFormMove(object sender, System.EventArgs e)
        {
            ForceExitEditMode();
        }

        private void OnFormPaddingChanged(object sender, EventArgs e)
        {
            // The form's padding is reset to zero except in the two menus-only display styles,
            // where it is left as set.
            if ( CurrentFormDisplayStyle == FormDisplayStyle.w2003Menus || CurrentFormDisplayStyle == FormDisplayStyle.AllMenus )
                return;

            // No dock area, no work.
            if ( this.DockWithinContainer == null )
                return;

            this.DockWithinContainer.Padding = Padding.Empty;
        }

        private void OnFormPaint(object sender, PaintEventArgs pe)
		{
			this.EvaluateToolbarVisibility();
		}

		private void OnFormParentChanged(object sender, System.EventArgs e)
		{
			// Reparenting is handled only for a form; when the form joins or leaves an MDI parent
			// the manager hooks that parent, merges with it or goes back to standalone.
			if ( false == ( this.dockWithinContainer is Form ) )
				return;

			Form currentForm = sender as Form;

			if (null != currentForm)
			{
				try
				{
					UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
					
					if ( Utilities.CanAssert )
						uiPermission.Assert();

					// If we already have the mdi parent manager set, then watch for
					// when the form gets disconnected from the mdi parent. In that case
					// reset it to a standalone manager.
					//
					if ( null != this.mdiParentManager )
					{
						// A manager that is already merged only checks whether the child has lost
						// its MDI parent.
						if ( this.MdiMergeable )
						{
							if ( null == currentForm.MdiParent )
							{
								// Revert back to the standalone manager since the MDI child form was orphaned.
								//
                                this.InternalSetMdiParentManager(null);
                                
                                this.ResetToStandaloneManager();
							}
						}

						return;
					}

                    Form mdiParent = currentForm.MdiParent;

                    // If the form was disconnected from the mdi parent,
                    // reset it to standalone manager.
                    //
                    if ( this.MdiMergeable && null != this.hookedMdiParent && null == mdiParent )
					{
						this.ResetToStandaloneManager();
					}

                    this.HookMdiParentEvents( mdiParent );

					// The parent is told about the new child only when the child sits in a handled
					// MdiClient; the link is made only if both managers are mergeable.
					if (currentForm.Parent is MdiClient && currentForm.Parent.IsHandleCreated && null != mdiParent )
					{
						UltraToolbarsManager manager = UltraToolbarsManager.FromForm(mdiParent);

						if(null != manager && this.MdiMergeable && manager.MdiMergeable)
						{
							this.mdiParentManager = manager;
							this.hasMdiParentManagerBeenSet = true;
						}

						if (null != manager)
							manager.OnNewMdiChildInitializing(this, currentForm.Parent.Handle);
					}

                    return;
				}
                catch { }
                finally
                {
                    // The border style is synchronized here, or deferred until the handle exists,
                    // unless a pending EndInit will apply it.
                    if ( null == this.hookedEndInitForm )
                    {
                        if ( currentForm.IsHandleCreated )
                            this.SynchronizeFormBorderStyle( false );
                        else
                            currentForm.HandleCreated += new System.EventHandler(this.OnFormHandleCreatedAfterParentChange);
                    }
                }
			}
		}

        private void OnFormResize(object sender, System.EventArgs e)
        {
			this.ForceExitEditMode();

            this.UpdateFormRegion();

            // Refresh the aero glass region when the form resizes.
            // 
            this.RefreshGlass( );
        }

        private void OnFormTextChanged(object sender, System.EventArgs e)
        {
            // When the form text changes, we may need to show or hide the in-place toolbar.
            //
            if ( this.ribbon != null )
                this.ribbon.OnFormCaptionChanged();
        }

		private void OnFloatingToolbarFadeTimer(object sender, System.EventArgs e)
		{
			this.CheckFloatingToolbarFadeTimerState();
			this.NotifyFloatingWindowsOfToolbarFadeTimerChange();
		}

        /// <summary>
        /// Runs at design time when the manager is added after the form loaded: it picks a
        /// container (asking the user when another manager or form manager is already there),
        /// creates the dock areas and records the change in one designer transaction.
        /// </summary>
        private void OnManagerAddedAfterLoad()
        {
            // The pending flag and the initialized flag are both set first, so the early returns
            // below never leave a call pending.
            this.onManagerAddedAfterLoadCallPending = false;

            this.dockAreaToolbarsInitialized = true;

            // If the docking container has already been set up, then don't do anything.
            //
            if ( null != this.dockWithinContainer )
                return;
            
            // If the toolbars manager is not sited, there is no need to ask the user
            // what they would like DockWithinContainer to be.
            //
            if ( null == this.Site )
                return;

            Control control = null;
            IDesignerHost designerHost = this.Site.GetService( typeof( IDesignerHost ) ) as IDesignerHost;

            if ( null != designerHost && !designerHost.Loading )
            {
                designerHost.Activated += new EventHandler( this.OnDesignerHost_Activated );
                designerHost.Deactivated += new EventHandler( this.OnDesignerHost_Deactivated );
            
                // The first ContainerControl among the designer's components is taken as the
                // default host.
                for ( int i = 0; i < designerHost.Container.Components.Count; i++ )
                {
                    control = designerHost.Container.Components[i] as Control;
                    if ( null != control && control is ContainerControl )
                        break;
                }

                // if we could not find the container, do nothing
                //
                if ( null == control || ! ( control is ContainerControl ) )
                    return;

                bool hasManagedUfmAsChild = false;

                if (Infragistics.Win.UltraWinForm.UltraFormManager.GetIToolbarsManagerFromForm(control as Form) != null)
                    hasManagedUfmAsChild = true;

				else if ( null != UltraToolbarsManager.FromContainer( control ) )
					hasManagedUfmAsChild = true;

				if ( hasManagedUfmAsChild )
				{
					bool suppressResolutionDialog = false;
					bool usedReg = false;

					try
					{
						string keyName = Registry.CurrentUser.Name;
						RegistryPermission rp = new RegistryPermission( RegistryPermissionAccess.AllAccess, keyName ); 
						
						if ( Utilities.CanAssert )
							rp.Assert( );

						usedReg = true;

						// Check the Registry for the don't prompt setting
                        // 
						RegistryKey rkTest = Registry.CurrentUser.CreateSubKey( REG_KEY );				
						if ( null != rkTest )
						{
							// A value stored under this name lets the user turn off the container
							// dialog.
							suppressResolutionDialog = Convert.ToBoolean( rkTest.GetValue( "SuppressDockWithinContainerResolutionDialog", false ) );
						}
					}
					catch { }
					finally
					{
						if ( usedReg )
							System.Security.CodeAccessPermission.RevertAssert();
					}
					
					if ( suppressResolutionDialog )
						return;

					// Show the resolution dialog box
					//
					ResolveDockWithinContainerDialog resolutionDialog = new ResolveDockWithinContainerDialog(this);
					resolutionDialog.ShowDialog( );
                    
					if ( null != resolutionDialog.SelectedDockWithinContainer )
					{
						control = resolutionDialog.SelectedDockWithinContainer;
						resolutionDialog.Close( );
					}
					else
					{
						// If the user cancelled out of the dialog then cancel
						// out of this too.
						//
						this.DestroyDockingAreas();
						resolutionDialog.Close( );
						return;
					}
				}

                DesignerTransaction trans = designerHost.CreateTransaction( );
				
                PropertyDescriptor controlsMemberDescriptor = TypeDescriptor.GetProperties( control )["Controls"];
                IComponentChangeService changeSvc = designerHost.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

                // The Controls change is announced so the designer records the dock areas added
                // here for undo and serialization.
                if ( null != changeSvc && null != controlsMemberDescriptor )
                    changeSvc.OnComponentChanging( control, controlsMemberDescriptor );
				
				try
				{
					// Check for fill controls.
					//
					CheckForFillControl( control );

					if ( this.ShouldCreateDockingAreas )
						this.CreateDockingAreas( control );

					// Initialize the appropriate docking control
					//
					this.InitializeDockWithinContainer( control );

					this.InitializeDockAreaToolbars();

					SynchronizeFormBorderStyle( false );

					base.NotifyPropChange( PropertyIds.DockWithinContainer );
				}
				finally
				{
					// OnComponentChanged always follows OnComponentChanging, even after an
					// exception.
					if ( null != changeSvc && null != controlsMemberDescriptor )
						changeSvc.OnComponentChanged( control, controlsMemberDescriptor, null, null );
				}

                if (null != trans)
                    trans.Commit();
            }
        }

        private void OnMaximizedMdiChildFormDisposed( object sender, EventArgs e )
        {
            // When an mdi child is disposed, remove it from the maximized mdi child
            // forms that are tracked.
            //
            this.RemoveMaximizedMdiChildForm( sender as Form );
        }

        private void OnModalFormLoad( object sender, EventArgs e )
        {
            Form form = sender as Form;
            // The sender is taken to be a form; a form that is not modal or is being disposed is
            // skipped.
            if ( ! form.Modal || form.IsDisposed || form.Disposing )
                return;

            if ( form.IsHandleCreated )
                form.BeginInvoke( new MethodInvoker( this.ResetFloatingWindowsEnabledState ) );
            else
            {
                // The reset is deferred until the handle exists, since BeginInvoke needs a handle.
                form.HandleCreated += new EventHandler( this.OnModalFormHandleCreated );

                // Hook the Disposed event so we can unhook the HandleCreated event when 
                // the form gets disposed before its handle gets created.
                //
                form.Disposed += new EventHandler( this.OnModalFormDisposed );
            }
        }

        private void OnModalFormHandleCreated( object sender, EventArgs e )
        {
            Form form = sender as Form;

            // Both one-time handlers are removed together so neither keeps the form referenced.
            form.HandleCreated -= new EventHandler( this.OnModalFormHandleCreated );
            form.Disposed -= new EventHandler( this.OnModalFormDisposed );

            form.BeginInvoke( new MethodInvoker( this.ResetFloatingWindowsEnabledState ) );
        }

        private void OnModalFormDisposed( object sender, EventArgs e )
        {
            Form form = sender as Form;

            form.HandleCreated -= new EventHandler( this.OnModalFormHandleCreated );
            form.Disposed -= new EventHandler( this.OnModalFormDisposed );
        }

        #endregion Private methods
    }
    #endregion UltraToolbarsManager
}
