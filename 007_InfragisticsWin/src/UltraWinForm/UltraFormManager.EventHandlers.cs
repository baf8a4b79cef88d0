/*
 * Handles the form, designer, MDI and system events that an UltraFormManager subscribes to, and
 * turns each one into a refresh of the custom-drawn frame: caption updates, border style
 * synchronization, dock area upkeep and repaints. Designer events rename or tear down the docking
 * areas, and they set up the form when the manager is dropped onto a form that has already loaded.
 * Form and MDI events keep the cached window states, the active MDI child manager and the
 * MdiClient redraw state in step, and flags such as isInMdiChildActivate and
 * preventSettingRoundedFormRegion are set around calls and restored in finally blocks. Color
 * scheme, theme and user preference handlers first move themselves onto the form's thread with
 * Invoke and then dirty the elements. Caption button appearances are resolved phase by phase,
 * layering app style roles, FormStyleSettings appearances and defaults.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;


using System.Drawing;
using System.Drawing.Design;

using System.Windows.Forms;

using System.Runtime.InteropServices;

using System.Security;
using System.Security.Permissions;
using System.Reflection;


using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinDock;


using System.Runtime.Versioning;



using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraMessageBox;

using Microsoft.Win32;



using Infragistics.Shared;
using Infragistics.Shared.Serialization;



using Infragistics.Win.UltraWinTabs;




namespace Infragistics.Win.UltraWinForm
{
	#region UltraFormManager

    public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
    {
		#region Methods

		/// <summary>
		/// Style settings are told about a maximized state change only when the cached MDI child
		/// window state says the closing child was maximized.
		/// </summary>
		private void OnActiveMdiChildClosed(object sender, System.EventArgs e)
		{
			if (this.formStyleSettings != null && this.cachedMdiChildWindowState == FormWindowState.Maximized)
			{
				this.formStyleSettings.OnMdiChildMaximizedStateChanged();
			}
		}

		/// <summary>
		/// Passing null clears the active MDI child manager, so the disposed child's manager is no
		/// longer referenced.
		/// </summary>
		private void OnActiveMdiChildDisposed(object sender, System.EventArgs e)
		{
			this.InternalSetActiveMdiChildManager((UltraFormManager)null, true);
		}

		/// <summary>
		/// The caption refresh runs only while the cached child state is Maximized; a normal or
		/// minimized child's text change is ignored here.
		/// </summary>
		private void OnActiveMdiChildTextChanged(object sender, System.EventArgs e)
		{
			if (this.formStyleSettings != null && this.cachedMdiChildWindowState == FormWindowState.Maximized)
			{
				this.formStyleSettings.OnFormCaptionChanged();
			}
		}

		/// <summary>
		/// The refresh is posted with BeginInvoke so it runs after the current add has finished.
		/// BeginInvoke needs a window handle, which is why IsHandleCreated is checked first.
		/// </summary>
		private void OnComponentAdded(object sender, ComponentEventArgs e)
		{
			// IStatusBar is the only control that uses the preferred view style for now
			if (e.Component is IStatusBar && this.form != null && this.form.IsHandleCreated)
				this.form.BeginInvoke(new MethodInvoker(this.RefreshPreferredViewStyleOnSiblingComponents));
			
		}

		/// <summary>
		/// A null Member means the whole component changed, so it is handled the same way as a
		/// change to Text.
		/// </summary>
		private void OnComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Component == this.Form && this.Form != null)
			{
				if (e.Member == null || e.Member.Name == "Text")
				{
					if (this.formStyleSettings != null)
						this.formStyleSettings.OnFormCaptionChanged();
				}
			}
		}

		/// <summary>
		/// The check skips properties whose component type is UltraFormManager, one of its base
		/// types or one of its subclasses. Only a property with an unrelated component type, such
		/// as one that another component supplies, triggers the notification.
		/// </summary>
		private void OnComponentChanging(object sender, ComponentChangingEventArgs e)
		{
			PropertyDescriptor pd = e.Member as PropertyDescriptor;
										
			if (e.Component == this && 
				pd != null &&
				!typeof( UltraFormManager ).IsAssignableFrom( pd.ComponentType ) &&
				!pd.ComponentType.IsAssignableFrom( typeof( UltraFormManager ) ) )
			{
				this.NotifyDesignEnvironmentOfChange();
			}
		}

		/// <summary>
		/// Teardown runs in a fixed order: unhook events, then deal with the dock areas,
		/// unregister, reset the border, and clear the form reference last, because the earlier
		/// steps still read the form.
		/// </summary>
		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			if ( e.Component == this )
			{
				this.UnhookDesignerEvents();
				this.UnhookFormEvents();

				// The flag becomes true only when the undo engine type and service are found and
				// its Enabled property reads false. GetType is called with throwOnError false, and
				// any exception is swallowed, so either failure leaves the flag false.
				bool undoEngineEnabled = false;
				try
				{
					System.Type ueType = System.Type.GetType( "System.ComponentModel.Design.UndoEngine, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", false );

					if ( ueType != null )
					{
						object ueObj = this.GetService( ueType );

						if ( ueObj != null )
						{
							System.Reflection.PropertyInfo propInfo = ueType.GetProperty( "Enabled" );

							if ( propInfo != null && ! (bool)propInfo.GetValue( ueObj, new object[] {} ) )
								undoEngineEnabled = true;
						}
					}
				}
				catch ( System.Exception )
				{
				}

				// When the flag is true, the dock areas are only unhooked and the components stay
				// in place. In every other case, including a failed lookup, they are destroyed.
				if (undoEngineEnabled)
					this.UnhookDockAreas();
				else
					this.DestroyDockingAreas();
				
				this.UnregisterForm();

				// If the form is rounded, make sure the form border styles are properly reset.
				// The standard display style is forced while synchronizing the border style.
				if (this.IsFormRounded && this.Form != null &&
				    this.Form.IsHandleCreated && !this.Form.Disposing)
				{
					// The previous value is restored in finally, so an exception during
					// synchronization cannot leave the standard display style forced on.
					bool origForceStandard = this.forceStandardDisplayStyle;
					this.forceStandardDisplayStyle = true;
					try
					{
						this.SynchronizeFormBorderStyle(false);
					}
					finally
					{
						this.forceStandardDisplayStyle = origForceStandard;
					}
				}

				// Cleared only now, because UnregisterForm and SynchronizeFormBorderStyle above
				// still use the form.
				this.form = null;
			}
		}

		/// <summary>
		/// When the form is renamed, each docking area site is renamed so its name keeps following
		/// the form's name.
		/// </summary>
		private void OnComponentRename(object sender, ComponentRenameEventArgs e)
		{
			if ( e.Component == this.form )
			{
				if (this.dockAreas == null)
					return;

                // The loop expects dockAreas to hold four sited entries. For a form named Form2,
                // the area docked Left becomes "_Form2" followed by DOCK_AREA_NAME_SUFFIX and then
                // "Left".
                for (int i = 0; i < 4; i++)
                {
                    string dockAreaName = string.Format("_{0}{1}{2}", this.form.Name, UltraFormManager.DOCK_AREA_NAME_SUFFIX, dockAreas[i].Dock.ToString());

                    dockAreas[i].Site.Name = dockAreaName;
                }
			}
		}

		/// <summary>
		/// Both activation and deactivation invalidate the non-client areas, so the frame is
		/// redrawn for the new activation state.
		/// </summary>
		private void OnFormActivated(object sender, EventArgs e)
		{
			this.InvalidateNonClientAreas();
		}
 
		/// <summary>
		/// SizeChanged fires on every resize, but style settings are notified only when WindowState
		/// differs from the cached value. For example, going from Normal to Maximized notifies
		/// once, and later size changes while still Maximized do nothing.
		/// </summary>
		private void OnFormSizeChanged(object sender, System.EventArgs e)
		{
			Form form = sender as Form;
			if (form != null && this.cachedFormWindowState != form.WindowState)
			{
				//Update the cached window state
				this.cachedFormWindowState = form.WindowState;
				
				if (this.formStyleSettings != null)
					this.formStyleSettings.OnFormWindowStateChanged();
			}
		}

		/// <summary>
		/// When the closing form is the tracked non-managed MDI child, that reference is cleared.
		/// For any other form, the MDI parent manager, if there is one, restores its menus.
		/// </summary>
		private void OnFormClosed(object sender, EventArgs e)
		{
			if (sender == this.nonManagedActiveMdiChildForm)
			{
				this.SetNonManagedActiveMdiChildForm(null);
			}
			else
			{
				if (this.MdiParentManagerInternal != null)
					this.MdiParentManagerInternal.RestoreMenus();
			}
		}
		
		private void OnFormDeactivate(object sender, EventArgs e)
		{
			this.InvalidateNonClientAreas();
		}

		/// <summary>
		/// Border synchronization runs with preventSettingRoundedFormRegion set to true, so the
		/// rounded region is not applied while the handle is being created. The old value is
		/// restored in finally.
		/// </summary>
		private void OnFormHandleCreated(object sender, System.EventArgs e)
		{
			bool origValue = this.preventSettingRoundedFormRegion;
			this.preventSettingRoundedFormRegion = true;
			try
			{
				this.SynchronizeFormBorderStyle(true);
			}
			finally
			{
				this.preventSettingRoundedFormRegion = origValue;
			}

			// The cached resolved style is reset before the sibling view style and the toolbar
			// border style are refreshed, so both of those read a freshly resolved style.
			this.FormStyleSettings.ResetCachedResolvedStyle();
			this.RefreshPreferredViewStyleOnSiblingComponents();
			this.SynchronizeToolbarFormBorderStyle();
		}

		/// <summary>
		/// This is a one-shot handler. It unsubscribes itself first, so each deferred border sync
		/// set up by OnFormParentChanged runs only once.
		/// </summary>
		private void OnFormHandleCreatedAfterParentChange(object sender, EventArgs e)
		{
			Form form = sender as Form;
			if (form != null)
				form.HandleCreated -= new EventHandler(this.OnFormHandleCreatedAfterParentChange);
			
			this.SynchronizeFormBorderStyle(false);
		}

		/// <summary>
		/// For the tracked non-managed child, the window state is checked here. For a managed
		/// child, the parent checks the state only when no child is initializing and this manager
		/// is the active child; while this manager is the initializing child, the parent restores
		/// its menus instead.
		/// </summary>
		private void OnFormLayout(object sender, LayoutEventArgs e)
		{
			if (sender == this.nonManagedActiveMdiChildForm)
			{
				this.CheckMdiChildWindowState();
			}
			else if (this.mdiParentManager != null)
			{
				if (this.mdiParentManager.NewMdiChildInitializing == null && 
					this.mdiParentManager.ActiveMdiChildManager == this)
				{
					this.mdiParentManager.CheckMdiChildWindowState();
				}
				else if (this.mdiParentManager.NewMdiChildInitializing == this)
				{
					this.mdiParentManager.RestoreMenus();
				}
			}
			
		}

		private void OnFormLoad(object sender, System.EventArgs e)
		{
			try
			{
				// Caching starts before any work and ends in the finally block, so the Begin and
				// End calls always come in pairs.
				DrawUtility.BeginGraphicsCaching();

				// form is null when the sender is a UserControl or a non-form caller. In that case
				// it falls back to this.Form below, and the MdiClient subclasser check is skipped.
				Form form = sender as Form;

                if (sender is Form)
                {
                    this.UnhookEndInitForm();
                    
                    // Don't force the resolution of the style here; it is resolved
                    // the next time it is requested.
                    this.FormStyleSettings.ResetCachedResolvedStyle();
                    
                    this.RefreshPreferredViewStyleOnSiblingComponents();

					this.SynchronizeFormBorderStyle(true);
                }
                else if (sender is UserControl)
                {
                    this.UnhookEndInitUserControl();
                }

                // We may not actually have an event if we are being called after EndInit()
                //
                if (form == null)
                    form = this.Form;
                else
                    this.CheckIfMdiClientSubclasserNeeded(form);

				this.HookFormEvents();

				this.DirtyAllElements();

                // Each of the four dock areas caches its paint. Null slots are skipped.
                for (int i = 0; i < 4; i++)
                {
                    UltraFormDockArea dockArea = this.dockAreas[i];

                    if ( null != dockArea )
                        dockArea.CachePaint();
                }

				this.RefreshGlass();
			}
			finally
			{
				DrawUtility.EndGraphicsCaching();

				// Set in finally, so the load processing counts as done even if a step above
				// throws.
				this.formLoadProcessingDone = true;
			}
		}

		/// <summary>
		/// With no form there is nothing to correct.
		/// </summary>
		private void OnFormMdiChildActivated(System.Object sender, System.EventArgs e)
		{
			if (this.form == null)
				return;
			
			// We want this to be an atomic operation so that we don't have
			// a second event firing while we're correcting the size.
			//
			Control c = (Control)this.form;
			c.SuspendLayout();
			// While isInMdiChildActivate is true, the maximized size is corrected and the active
			// child manager is reset. The flag is cleared in finally before any pending MDI parent
			// invalidation is processed.
			this.isInMdiChildActivate = true;

			try
			{
				this.CorrectMaximizedMdiChildSize(this.form);
				this.InternalSetActiveMdiChildManager((UltraFormManager)null, true, true);
                // The cached state is reset to Normal before CheckMdiChildWindowState runs, so the
                // newly active child is checked from a Normal baseline and not treated as already
                // maximized.
                if (this.cachedMdiChildWindowState == FormWindowState.Maximized)
                {
                    this.cachedMdiChildWindowState = FormWindowState.Normal;
                    this.CheckMdiChildWindowState();
                }
			}
			finally
			{
				this.isInMdiChildActivate = false;
				this.ProcessPendingInvalidation();
			}

			// Layout is resumed only after the maximized child size has been corrected.
			//
			c.ResumeLayout(true);
		}

		/// <summary>
		/// Under any non-Standard, non-Default display style, the form's padding is forced back to
		/// empty every time it changes.
		/// </summary>
		private void OnFormPaddingChanged(System.Object sender, System.EventArgs e)
		{
			if (this.CurrentFormDisplayStyle == FormDisplayStyle.Standard || this.CurrentFormDisplayStyle == FormDisplayStyle.Default)
				return;

			if (this.Form == null)
				return;
			this.Form.Padding = Padding.Empty;
		}

		private void OnFormParentChanged(System.Object sender, System.EventArgs e)
		{
			Form form = sender as Form;

			if (form != null)
			{
				// The empty catch swallows any failure here. The finally block still runs, even
				// after the early return below, so the border sync logic is always reached.
				try
				{
					// We should always have UIPermissionWindow.AllWindows permissions but this should
					// be wrapped in an assert
					UIPermission uiPerm = new UIPermission( UIPermissionWindow.AllWindows );

					if (Utilities.CanAssert)
						uiPerm.Assert();

					// A manager that already has an MDI parent manager returns at this point, but
					// the finally block below still synchronizes its border.
					if (this.mdiParentManager != null)
						return;

					// set the mdiparent of this manager
					Form mdiParent = form.MdiParent;
					this.HookMdiParentEvents(mdiParent);

					// We need to call OnNewMdiChildInitializing when the Parent is set. 
					// Without this, in certain cases the subclasser will not get 
					// hooked up.
					//
					if (form.Parent is MdiClient &&
						form.Parent.IsHandleCreated &&
						mdiParent != null)
					{						
						// The parent form's manager is told about this new child and the MdiClient
						// handle, so it can set up its subclasser.
						UltraFormManager ufm = UltraFormManager.FromForm(mdiParent);

						if (ufm != null)
							ufm.OnNewMdiChildInitializing(this, form.Parent.Handle);
					}
				}
				catch
				{
				} 
				finally
				{
					// This is skipped while the form is still waiting for EndInit. Without a
					// handle, the sync is deferred to the one-shot HandleCreated handler.
					if (this.hookedEndInitForm == null)
					{
						// We may not have a handle yet.
						if (form.IsHandleCreated)
							this.SynchronizeFormBorderStyle(false);
						else
							form.HandleCreated += new EventHandler(OnFormHandleCreatedAfterParentChange);
					}
				}

			}
		}


		/// <summary>
		/// A resize updates the form region first and then the glass area.
		/// </summary>
		private void OnFormResize(object sender, System.EventArgs e)
		{
			this.UpdateFormRegion();
            
            this.RefreshGlass();
		}


		private void OnFormTextChanged(object sender, System.EventArgs e)
		{
			if (this.formStyleSettings != null)
				this.formStyleSettings.OnFormCaptionChanged();
		}
		
		/// <summary>
		/// Runs only for an unsited-form manager that has a Site, and only once the designer has
		/// finished loading. It binds to the first Form found among the container's components.
		/// </summary>
		private void OnManagerAddedAfterLoad()
		{
			if ( null != this.form )
				return;

			// Everything goes through GetService which throws if Site is null so
			// skip the processing when there is no Site.
			//
			if ( null == this.Site )
				return;

			// Check if this is used in a form and if there is no form then don't
			// do anything.
			//
            Form form = null;

			System.ComponentModel.Design.IDesignerHost designerHost = this.DesignerHost;
			if (null != designerHost && designerHost.Loading == false)
			{
				for (int i = 0; i < designerHost.Container.Components.Count; i++)
				{
					form = designerHost.Container.Components[i] as Form;

					if (form != null)
						break;
				}

				if (form == null)
					return;

				bool errorCondition = false;
			
				// A form that already has a toolbars manager or another UltraFormManager counts as
				// an error. The user sees a message box and this component destroys itself, so the
				// drop has no effect.
				errorCondition = null != UltraFormManager.GetIToolbarsManagerFromForm(form);

				if (!errorCondition)
				{
					UltraFormManager otherFM = UltraFormManager.FromForm(form);
					if (otherFM != null)
						errorCondition = true;
				}

				// If the form already has a manager, we need to show a MessageBox and
				// destroy ourselves. This makes the component act like it didn't lay down.
				if (errorCondition)
				{
					Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(SR.GetString("UltraFormManager_Cannot_Be_Added"));
					designerHost.DestroyComponent(this);
					return;
				}
			
				// The setup is grouped in a designer transaction. OnComponentChanging and
				// OnComponentChanged bracket the form's Controls property, and the Changed call
				// sits in finally so the form is repainted even if setup throws.
				DesignerTransaction dt = designerHost.CreateTransaction();

				// Make sure we put the form in change mode.
				PropertyDescriptor propDesc = System.ComponentModel.TypeDescriptor.GetProperties(form)["Controls"];
				System.ComponentModel.Design.IComponentChangeService changeService = designerHost.GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
				if (changeService != null 
					&& propDesc != null)
					changeService.OnComponentChanging( form, propDesc );
				
				try
				{
                    // Make sure we don't have any dock containers 
                    // directly on the form we are added to.
                    this.CheckForFillControl(form);

                    // Fill-control checking runs before the docking areas are created.
                    // InitializeForm and the border sync follow, because both work on a form that
                    // already has its dock areas.
                    if (this.ShouldCreateDockingAreas)
                        this.CreateDockingAreas(form);

                    this.InitializeForm(form);

					SynchronizeFormBorderStyle(false);
				}
				finally
				{
					// The change event needs to be fired here so the form is repainted.
					//
					if (changeService != null
						&& propDesc != null)
						changeService.OnComponentChanged( form, propDesc, null, null );
				}
				
				if ( dt != null )
					dt.Commit();
			}
		}

		/// <summary>
		/// A disposed maximized child is removed from the tracked list, and its Disposed handler is
		/// unhooked.
		/// </summary>
		private void OnMaximizedMdiChildFormDisposed(object sender, EventArgs e)
		{
			this.RemoveMaximizedMdiChildForm(sender as Form);
		}
		
		/// <summary>
		/// Only the tracked non-managed active child clears the reference; other closing children
		/// are ignored.
		/// </summary>
		private void OnMdiChildFormClosed(object sender, EventArgs e)
		{
			if (sender == this.nonManagedActiveMdiChildForm)
			{
				this.SetNonManagedActiveMdiChildForm(null);
			}			
		}

		private void OnMdiParentFormActivationChanged(object sender, EventArgs e)
		{
			// The non-client areas are repainted only for non-Standard display styles.
			if ( this.currentFormDisplayStyle != FormDisplayStyle.Standard )
				this.InvalidateNonClientAreas();

			// No need to do the code below for mdi children
			if (this.MdiParentManagerInternal != null)
				return;

			// Past this point, the caption area is dirtied only when this manager has no MDI
			// parent manager but its form still has an MdiParent.
			Form form = this.Form;
			// Don't do anything for forms that are not mdi child.
			if ( null == form || null == form.MdiParent )
				return;

			if (this.HasFormStyleSettings)
			{
				this.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
			}
		}

		private void OnNewMdiChildInitializing(UltraFormManager childManager, IntPtr mdiClientHandle)
		{
			// Redraw on the MdiClient stays off while the subclasser is being set up. It is
			// switched back on later by VerifyRedrawOn, which is posted to the form's message
			// queue.
			this.newMdiChildInitializing = childManager;

			//Prevent the MdiClient from drawing while the subclasser is being
			//set up.
			this.SetRedraw(false);
			
			if (this.mdiClientSubClasser == null)
				this.CheckIfMdiClientSubclasserNeeded(this.Form); 

			// Redraw is only turned back on once the new child has
			// finished initializing.
			//
			if (this.form != null && !this.form.IsDisposed && !this.form.Disposing)
			{
				if (!this.form.IsHandleCreated)
				{
					// Reading Handle forces the handle to be created, which the BeginInvoke below
					// requires.
					IntPtr h = this.form.Handle;
				}
				
				this.form.BeginInvoke(new MethodInvoker(this.VerifyRedrawOn));
			}
		}

        /// <summary>
        /// When raised on another thread, the handler calls itself again on the form's thread
        /// through Invoke, which runs synchronously, and then returns. Exceptions from the
        /// marshaling are swallowed.
        /// </summary>
        private void OnOffice2007ColorSchemeChanged(object sender, EventArgs e)
        {
            Control control = this.Form;
            if (control != null && control.InvokeRequired)
            {
                try
                {
                    control.Invoke(new EventHandler(OnOffice2007ColorSchemeChanged));
                }
                catch
                {
                }
                return;
            }

            // WindowsVista is a Color Black resolved style. 
            // In this case, we need to dirty that up too.
            //
			if (this.StyleResolved == UltraFormStyle.Office2007 || this.StyleResolved == UltraFormStyle.WindowsVista)
				this.DirtyAllElements();
        }

        /// <summary>
        /// Uses the same thread marshaling as the Office 2007 handler, but only the Office2010
        /// style reacts.
        /// </summary>
        private void OnOffice2010ColorSchemeChanged(object sender, EventArgs e)
        {
            Control control = this.Form;
            if (control != null && control.InvokeRequired)
            {
                try
                {
                    control.Invoke(new EventHandler(OnOffice2010ColorSchemeChanged));
                }
                catch
                {
                }
                return;
            }

			if (this.StyleResolved == UltraFormStyle.Office2010)
                this.DirtyAllElements();
        }

        /// <summary>
        /// Uses the same marshaling pattern; only the Office2013 style dirties its elements.
        /// </summary>
        private void OnOffice2013ColorSchemeChanged(object sender, EventArgs e)
        {
            Control control = this.Form;
            if (control != null && control.InvokeRequired)
            {
                try
                {
                    control.Invoke(new EventHandler(OnOffice2013ColorSchemeChanged));
                }
                catch
                {
                }
                return;
            }

            if (this.StyleResolved == UltraFormStyle.Office2013)
                this.DirtyAllElements();
        }

        /// <summary>
        /// At run time, a theme change recreates the handle of a non-MDI-child form when glass is
        /// supported and the current display style draws a custom glass area. Design mode and MDI
        /// children are left alone.
        /// </summary>
        private void OnThemeChanged(object sender, EventArgs e)
        {
            if (this.Form != null && this.Form.InvokeRequired)
            {
                try
                {
                    this.Form.Invoke(new EventHandler(OnThemeChanged));
                }
                catch
                {
                }
                return;
            }

            if (!this.DesignMode)
            {
                if (this.FormStyleSettings.IsGlassSupportedResolved &&
                    FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.CurrentFormDisplayStyle))
                {
                    Form f = this.form;

                    if (f != null && !f.IsMdiChild)
                        ForceRecreateHandle(f);
                }
            }
        }

		/// <summary>
		/// Only the Window preference category is handled. The delegate is re-invoked on the form's
		/// thread with the original sender and args.
		/// </summary>
		private void OnUserPreferenceChanged(System.Object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
        {
            if (e.Category != UserPreferenceCategory.Window)
                return;

            Control control = this.Form;

            if (control != null)
            {
                if (control.InvokeRequired)
                {
                    try
                    {
                        UserPreferenceChangedEventHandler preferenceChanged =
                            new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
                        
                        control.Invoke(preferenceChanged, new object[] { sender, e });
                    }
                    catch
                    {
                    }
                    return;
                }

                // With a form, the cached menu font is cleared, the metrics are marked dirty with
                // the UserPreferenceChanged flag, and the elements and toolbar border are
                // refreshed. Without a form, the menu font is read from SystemInformation right
                // away.
                this.menuFont = null;

                if (this.formStyleSettings!= null)
                    this.formStyleSettings.Metrics.Dirty(FormStyleSettings.UltraFormMetricsFlags.UserPreferenceChanged);

                this.DirtyAllElements();

                SynchronizeToolbarFormBorderStyle();
            }
            else
            {
                this.menuFont = SystemInformation.MenuFont;
            }
        }

		/// <summary>
		/// Pending paint events are turned into RedrawWindow flags. For example, WM_NCPAINT
		/// together with WM_ERASEBKGND gives RDW_INVALIDATE, RDW_FRAME and RDW_ERASE. Nothing
		/// happens while MDI parent paint processing is prevented.
		/// </summary>
		private void ProcessPendingInvalidation()
		{
			if (this.mdiParentInvalidateFlags != WmPaintEvents.None &&
				PreventMdiParentPaintProcessing == false)
			{
				WmPaintEvents invalidateFlags = this.mdiParentInvalidateFlags;

				// The pending flags are cleared before the redraw call, so invalidations raised by
				// the redraw start from None.
				this.mdiParentInvalidateFlags = WmPaintEvents.None;

				// force a redraw
				if (this.mdiClientSubClasser != null &&
					this.Form != null)
				{
					try
					{
						// If the subclasser is hooked up, our Form will not be null. 
						// However, that doesn't mean that we have an MdiParent. It may
						// be null in some cases - such as when we are being deserialized.
						// If we don't have a MdiParentHandle we should just skip this step.
						//
						IntPtr hWnd = this.MdiParentHandle;

						if (IntPtr.Zero != hWnd)
						{
							// NOTE: We don't specify RDW_UPDATENOW deliberately to avoid an 
							// immediate repaint. We are going to simulate the behavior of 
							// WM_PAINT which defers the update using the QS_PAINT flag.
							// By using RDW_UPDATENOW, we were automatically erasing the
							// background and repainting BEFORE the painting of the child. 
							//
							uint flags = (uint)(
										NativeTextHelpers.RedrawConstants.RDW_INVALIDATE);

							if ((invalidateFlags & WmPaintEvents.WM_NCPAINT) == WmPaintEvents.WM_NCPAINT)
								flags |= (uint)NativeTextHelpers.RedrawConstants.RDW_FRAME;

							if ((invalidateFlags & WmPaintEvents.WM_ERASEBKGND) == WmPaintEvents.WM_ERASEBKGND)
								flags |= (uint)NativeTextHelpers.RedrawConstants.RDW_ERASE;

							NativeWindowMethods.RedrawWindowApi(hWnd, System.IntPtr.Zero, System.IntPtr.Zero, flags);
						}
					}
					catch(System.Security.SecurityException)
					{
					}
				}
			}
		}
		
		/// <summary>
		/// The form is registered with DockingAreaManager as a docking area parent only when a form
		/// is set.
		/// </summary>
		private void RegisterForm()
		{
			if ( this.form != null )
			{
				DockingAreaManager.RegisterDockingAreaParent( this.form );
			}
		}


		internal void RemoveGlass(IntPtr handle)
		{
			// Nothing happens unless glass was extended, the handle is non-zero and the code is
			// not running in design mode.
			if (haveExtendedGlass == false || handle == IntPtr.Zero || this.DesignMode)
				return;

			// Zero margins on every side undo the DWM frame extension into the client area.
			NativeWindowMethods.MARGINS margins = new NativeWindowMethods.MARGINS(0, 0, 0, 0);

			NativeWindowMethods.DwmExtendFrameIntoClientAreaApi(handle, ref margins);

			haveExtendedGlass = false;

			// Setting this to -1 marks that no glass extension height is currently applied.
			this.lastGlassExtensionHeight = -1;
		}


		/// <summary>
		/// A null form, which includes a sender that was not a Form, or a missing list makes this a
		/// no-op.
		/// </summary>
		private void RemoveMaximizedMdiChildForm(Form form)
		{
			if (form == null ||
				this.maximizedMdiChildren == null)
				return;

			form.Disposed -= new EventHandler(OnMaximizedMdiChildFormDisposed);
			this.maximizedMdiChildren.Remove(form);
		}


		private void ResetDockContainerRedrawState()
		{
			this.SetRedraw(true);
		}

		/// <summary>
		/// Caption button appearances are resolved per phase. Style roles are applied before and
		/// after the control settings as ResolutionOrderInfo directs, and the control settings
		/// themselves are layered in order. A maximized MDI child uses the maximized child caption
		/// button appearances instead of the regular ones, and the default caption button
		/// appearances are applied after either set.
		/// </summary>
		private void ResolveCaptionButtonAppearancePhase(
            ref ResolveAppearancePhaseInfo phaseInfo, 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo resolutionOrderInfo = ComponentRole.GetResolutionOrderInfo();

			UIRole currentRole = phaseInfo.UIRole;

			switch (phaseInfo.Phase)
			{
				case AppearanceResolutionPhase.Initial:
					ResolveCaptionButtonAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
                    break;
				// In the HotTrack and Pressed phases the defaults are applied last, so they only
				// add to what the style roles and the settings did not provide.
				case AppearanceResolutionPhase.HotTrack:
					// Before the control info.
					//
					if ( resolutionOrderInfo.UseStyleBefore )
						currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );
					
					// Control info.
					//
					if ( resolutionOrderInfo.UseControlInfo && this.HasFormStyleSettings)
					{
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if (this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances)
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
						}
						else
						{
							if (this.FormStyleSettings.HasCaptionButtonsAppearances)
								this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
						}

						if ( this.FormStyleSettings.HasDefaultCaptionButtonsAppearances )
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.HotTrack, ref appearance, ref requestedProps);
					}
                    
                    // After the control info.
					//
					if ( resolutionOrderInfo.UseStyleAfter )
						currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

                    ResolveCaptionButtonAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
					break;
                case AppearanceResolutionPhase.Pressed:
					// Before the control info.
					//
					if ( resolutionOrderInfo.UseStyleBefore )
						currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );
					
					// Control info.
					//
					if ( resolutionOrderInfo.UseControlInfo && this.HasFormStyleSettings)
					{
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if (this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances)
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
						}
						else
						{
							if (this.FormStyleSettings.HasCaptionButtonsAppearances)
								this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
						}
						
						if ( this.FormStyleSettings.HasDefaultCaptionButtonsAppearances )
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Pressed, ref appearance, ref requestedProps);
					}

                    
                    // After the control info.
					//
					if ( resolutionOrderInfo.UseStyleAfter )
						currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Pressed );

                    ResolveCaptionButtonAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );
					break;
                // When the button is drawn as active, the Active role state is applied before
                // anything else, as long as either style order is used. The defaults follow, and
                // then the Normal state, the control settings and the after-style role.
                case AppearanceResolutionPhase.Tool:
					// Before the control info.
					//
					if ( phaseInfo.DrawAsActive )
					{
						if ( resolutionOrderInfo.UseStyleBefore || resolutionOrderInfo.UseStyleAfter )
							currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Active );
					}

					// Default resolution starts out with the color reflecting the base styles
					//
					ResolveCaptionButtonAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					// Before the control info.
					//
					if ( resolutionOrderInfo.UseStyleBefore )
						currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
					
					// Control info.
					//
					if ( resolutionOrderInfo.UseControlInfo && this.HasFormStyleSettings)
					{
						if (phaseInfo.IsMaximizedMdiChild)
						{
							if (this.FormStyleSettings.HasMaximizedMdiChildFormCaptionButtonsAppearances)
								this.FormStyleSettings.MaximizedMdiChildFormCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
						}
						else
						{
							if (this.FormStyleSettings.HasCaptionButtonsAppearances)
								this.FormStyleSettings.CaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
						}
						
						if ( this.FormStyleSettings.HasDefaultCaptionButtonsAppearances )
							this.FormStyleSettings.DefaultCaptionButtonsAppearances.ResolveCaptionButtonAppearance(phaseInfo.MenuId, AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps);
					}

                    
                    // After the control info.
					//
					if ( resolutionOrderInfo.UseStyleAfter )
						currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
                    break;
                // Background-related flags are masked out of requestedProps while the owner role
                // resolves, so the owner never supplies backgrounds. For example, a request for
                // BackColor and ForeColor lets the owner provide only ForeColor. The masked flags
                // are added back afterwards.
                case AppearanceResolutionPhase.ToolOwner:
					// we need to backup the colors if they are specified by the tool 
					// since they are applicable by any state
					//
					if ( resolutionOrderInfo.UseStyleAfter )
						currentRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					ResolveCaptionButtonAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					// In the tool owner best to reset everything except the stuff that we need
					//
					AppearancePropFlags flags = requestedProps & 
						(AppearancePropFlags.BackColor | 
						  AppearancePropFlags.ImageBackgroundOrigin |
						  AppearancePropFlags.ImageBackgroundStyle |
						  AppearancePropFlags.ImageBackground |
						  AppearancePropFlags.ImageBackgroundAlpha |
						  AppearancePropFlags.BackColorAlpha |
						  AppearancePropFlags.BackColorDisabled |
						  AppearancePropFlags.BackColor2 |
						  AppearancePropFlags.BackColorDisabled2 |
						  AppearancePropFlags.BackGradientStyle |
						  AppearancePropFlags.BackHatchStyle |
						  AppearancePropFlags.BackGradientAlignment |
						  AppearancePropFlags.ImageBackgroundStretchMargins |
						  AppearancePropFlags.ImageBackgroundDisabled);

					requestedProps &= ~flags;

					if ( resolutionOrderInfo.UseStyleBefore )
					{
						if ( phaseInfo.OwnerUIRole != null )
							phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
					}

					if ( resolutionOrderInfo.UseStyleAfter )
					{
						if ( phaseInfo.OwnerUIRole != null )
							phaseInfo.OwnerUIRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
					}

					requestedProps |= flags;
					break;
				// The final phase applies only the defaults.
				case AppearanceResolutionPhase.Final:
					// Default resolution starts out with the color reflecting the base styles
					//
					ResolveCaptionButtonAppearancePhaseDefaults( ref phaseInfo, ref appearance, ref requestedProps );

					break;
			}

		}

		#endregion //Methods
	}
	#endregion

}
