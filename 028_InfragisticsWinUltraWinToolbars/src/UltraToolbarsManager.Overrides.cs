namespace Infragistics.Win.UltraWinToolbars
{
    #region Using directives
    
    using Microsoft.Win32;
    using System;
    using System.Security;
    using System.Security.Permissions;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Runtime.CompilerServices;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Threading;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Diagnostics;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using Infragistics.Win;
	using VisualStyles = System.Windows.Forms.VisualStyles;
    using static Infragistics.Win.UltraWinToolbars.Ribbon;

    #endregion

    /// <summary>
	/// <p class="body">The UltraWinToolbars component (UltraToolbarsManager) provides advanced features for implementing menus and toolbars similar to those found in Microsoft Office. These two constructs work in tandem to maintain consistent behavior and user interface widely recognized by Windows users.</p>
	/// <p class="body">Using this control it is easy to create a variety of toolbars and menus, from simple menu bars without images to complex menus and toolbars with combo boxes, images, dynamic tooltips, accelerators, hot keys, shortcuts, default tools, and toolbar customization capability. When the control is dropped on a form, it adds three toolbar dock areas, one at the top, bottom, and left sides of the container. It also adds a tab to the toolbox providing several toolbar constructs.</p>
	/// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase
											, IToolsCollectionOwner
											, ISupportInitialize, IExtenderProvider
											, IMessageFilter
											, IImageListProvider 
											, IPopupItemProvider
                                            , IValidatorClient
											, IToolbarsManager
											, System.Configuration.IPersistComponentSettings
											, Shared.IUltraLicensedComponent, IHandleUserPreferenceChanged
                                            , Shared.Serialization.ICodeDomSerializableEX
											, Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
	{
        /// <summary>
        /// Releases the resources used by the <b>UltraToolbarsManager</b>.
        /// </summary>
        /// <param name="disposing">Whether the object is disposed or not.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Settings are saved first, while tools, toolbars and dock areas still exist,
                // because later steps tear down the state that would be persisted.
                if (this.saveSettings) // for persistence purposes.
                    this.SaveComponentSettings();                

                // Popups are closed before any tool, editor or timer is disposed so no open
                // dropdown is left pointing at released objects.
                this.PopupManager.CloseAllPopups();

                // Set after popups close and before tools are told the manager is going away, so
                // tool code that reacts to OnToolbarManagerDisposing can see that disposal is
                // under way.
                isDisposing = true;

                if (this.tools != null && tools.Count > 0)
                {
                    foreach (ToolBase toolInstance in this.tools)
                    {
                        toolInstance.OnToolbarManagerDisposing();

                        // Instead of calling OnToolbarManagerDisposing on root button 
                        // tools and letting them propagate to all of their instances, do it
                        // for each tool instance as well directly because some shared
                        // button tools may actually not be connected to any root tools.
                        // 
                        foreach ( ToolBase instance in toolInstance.SharedProps.ToolInstances )
                            instance.OnToolbarManagerDisposing( );
                    }
                }

				if ( null != this.quickToolCustomizer )
				{
					this.quickToolCustomizer.Dispose( );
					this.quickToolCustomizer = null;
				}

                // Dispose the glow manager as well
                //
                if ( null != this.glowManager )
                {
                    this.glowManager.Dispose( ); this.glowManager = null;
                }

                this.DropdownCloseupManager.Dispose();

				// The timer is stopped and its Tick handler removed before it is disposed so a
				// pending tick cannot call back into a manager that is being torn down.
				if ( null != this.floatingToolbarFadeTimer )
				{
					this.floatingToolbarFadeTimer.Enabled = false;
					this.floatingToolbarFadeTimer.Tick -= new EventHandler( this.OnFloatingToolbarFadeTimer );
					this.floatingToolbarFadeTimer.Dispose( );
					this.floatingToolbarFadeTimer = null;
				}

                // Clearing this with null releases the reference to any non-managed MDI child form
                // before the subclassers below are deactivated.
                this.SetNonManagedActiveMdiChildForm( null );

                // remove the message filter if the component has one.  the reference count
                // is maintained there in case multiple UltraToolbarManagers exist in desktop
                // application.
                this.RemoveMessageFilter( );
                              
                // The assert only lasts until RevertAssert; if either deactivate call throws, the
                // exception is swallowed so the rest of the teardown still runs, and RevertAssert
                // is skipped on that path.
                try
                {
                    SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    if (Infragistics.Win.Utilities.CanAssert)
						perm.Assert();

                    this.DeactivateMdiSubClassers();
                    this.DeactivateFormSubClasser(true);
                    CodeAccessPermission.RevertAssert();
                }
                catch (Exception){}


                // A failure while unhooking the user preference notification is ignored so that it
                // cannot stop the remaining resources from being released.
                try
                {
                    this.DisposeUserPrefChanged();
                } catch {}

				// Each context menu loses its Opening handler before it is disposed, then the
				// table is emptied and dropped so no entry keeps a disposed menu reachable.
				if ( null != this.contextMenuUltras )
				{
					foreach ( System.Collections.DictionaryEntry entry in contextMenuUltras )
					{
						ContextMenuUltraData data = entry.Value as ContextMenuUltraData;
						if ( null != data && null != data.Menu )
						{
							data.Menu.Opening -= new System.ComponentModel.CancelEventHandler( this.OnContextMenuPopup );
							data.Menu.Dispose( );
						}
					}

					this.contextMenuUltras.Clear( );
					this.contextMenuUltras = null;
				}

				if ( null != this.toolbarListMenuAgent )
				{
					this.toolbarListMenuAgent.Dispose( );
					this.toolbarListMenuAgent = null;
				}

				// Clear the bitmap cache.
				//
				this.ClearBitmapCache( true );

                // Editor events are unhooked before each editor is disposed so the editors hold no
                // delegates back to this manager.
                if ( null != this.textEditor )
                {
					this.UnhookEditorEvents( this.textEditor );
					
					this.textEditor.Dispose( );
                    this.textEditor = null;
                }

                if ( null != this.editorWithCombo )
                {
					this.UnhookEditorEvents( this.editorWithCombo );

					this.editorWithCombo.Dispose( );
                    this.editorWithCombo = null;
                }

                if ( null != this.fontEditor )
                {
					this.UnhookEditorEvents( this.fontEditor );

					this.fontEditor.Dispose( );
                    this.fontEditor = null;
                }

				if ( null != this.toolTip )
				{
					this.toolTip.Dispose( );
					this.toolTip = null;
				}

				// Since we're using a Timer for tooltips, we need to do this.
				//
				if ( null != this.toolTipDisplayModeDelayTimer )
				{
					this.toolTipDisplayModeDelayTimer.Enabled = false;
					this.toolTipDisplayModeDelayTimer.Tick -= new EventHandler( this.ToolTipDisplayModeDelayTimerExpired );
					this.toolTipDisplayModeDelayTimer.Dispose( );
					this.toolTipDisplayModeDelayTimer = null;
				}

				this.UnhookFormEvents( );
				this.UnhookDesignerEvents( );
				this.UnhookEndInitForm( );
				this.UnhookEndInitUserControl( );
				
				if ( null != this.dockWithinContainer )
				{
					this.UnregisterDockWithinContainer( );
					this.dockWithinContainer = null;
				}

				this.DestroyFloatingWindows( );
				this.DestroyToolbarPagerControls( );

                if (this.customizeToolCopyCursor != null)
                {
                    this.customizeToolCopyCursor.Dispose();
                    this.customizeToolCopyCursor = null;
                }

                if (this.customizeToolMoveCursor != null)
                {
                    this.customizeToolMoveCursor.Dispose();
                    this.customizeToolMoveCursor = null;
                }

                if (this.customizeToolNoDropCursor != null)
                {
                    this.customizeToolNoDropCursor.Dispose();
                    this.customizeToolNoDropCursor = null;
                }

                if (this.customizeToolResizeCursorEW != null)
                {
                    this.customizeToolResizeCursorEW.Dispose();
                    this.customizeToolResizeCursorEW = null;
                }

                if (this.customizeToolResizeCursorNS != null)
                {
                    this.customizeToolResizeCursorNS.Dispose();
                    this.customizeToolResizeCursorNS = null;
                }

				// We have to dispose this image.
				//
				if (this.systemMenuImage != null)
				{
					this.systemMenuImage.Dispose();
					this.systemMenuImage = null;
				}

				// We're storing a stream based on the Icon
				//
				if (this.systemMenuImageStream != null)
				{
					this.systemMenuImageStream.Close();
					this.systemMenuImageStream = null;
				}

				// The designer transaction handlers are removed only if the flag says they were
				// added; without a designer host nothing is unhooked.
				if ( this.designerHostTransactionCloseHooked )
				{
					IDesignerHost dh = this.DesignerHost;
					if ( null != dh )
					{
						dh.TransactionClosing -= new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClosing );
						dh.TransactionClosed -= new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClose );
					}
				}

				
				// These are static events, so leaving the handlers attached would keep this
				// manager alive for the lifetime of the process.
				XPThemes.ThemeChanged -= new EventHandler( this.OnThemeChanged );
				Office2007ColorSchemeChangedNotifier.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );
				WindowsVistaColorTable.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );

				if ( null != this.menuExpandButton2003 )
				{
					this.menuExpandButton2003.Dispose( );
					this.menuExpandButton2003 = null;
				}

				// If this ToolbarsManager is not MdiMergeable, then in disposing we need 
				// to clear the active MDI child manager, or else the MDI parent manager.
				if ( this.IsMdiMerged && !this.MdiMergeable )
				{
					if ( this.ActiveMdiChildManager != null )
					{
						this.ActiveMdiChildManager = null;
					}
					else if ( this.MdiParentManagerInternal != null )
					{
						this.MdiParentManagerInternal = null;
					}
				}

				this.ClearTopLeftCornerRegionCache();

				if ( this.tabbedMdiManager != null )
				{
					this.tabbedMdiManager.EnabledChanging -= this.OnTabbedMdiManagerEnabledChanging;
					this.tabbedMdiManager.EnabledChanged -= this.OnTabbedMdiManagerEnabledChanged;
					this.tabbedMdiManager = null;
				}

				if (this.captionSystemMenuImage != null)
				{
					this.captionSystemMenuImage.Dispose();
					this.captionSystemMenuImage = null;
				}

				if (this.captionSystemMenuStream != null)
				{
					this.captionSystemMenuStream.Close();
					this.captionSystemMenuStream = null;
				}

				// This stream is both closed and disposed, unlike the two image streams above,
				// which are only closed.
				if (this.restorePointStream != null)
				{
					this.restorePointStream.Close();
					this.restorePointStream.Dispose();
					this.restorePointStream = null;
				}

				if ( this.ribbon != null )
					this.ribbon.Metrics.UnhookUserPreferenceChanged();

	            // The hook is removed on both paths, so a finalizer-only pass still releases it,
	            // while managed objects are touched only when disposing is true.
	            this.isDisposed = true;
	            this.RemoveHook();
			}
			else
			{
	            this.RemoveHook();
			}

            base.Dispose (disposing);

            // Runs after base.Dispose so handlers stored under EVENT_DISPOSED see a manager whose
            // base teardown has already completed; it fires only on an explicit dispose, not from
            // finalization.
            if (disposing)
            {
                EventHandler handler = base.Events[EVENT_DISPOSED] as EventHandler;
                if (handler != null)
                    handler(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Overrides the EndUpdate default functionality.
        /// </summary>
        /// <param name="invalidate">Indicates whether control should be invalidated.</param>
        public override void EndUpdate(bool invalidate)
        {
            // The base call comes first; the ribbon metrics and child elements are marked dirty
            // only when an invalidate was requested, and then every dock area ends its own batch.
            base.EndUpdate(invalidate);

            // Force the invalidate from this control's setredraw as well.
            if (invalidate)
            {
				if ( this.ribbon != null)
					this.ribbon.DirtyAllMetrics( );

                this.DirtyChildElements();
            }

            // Loop thru the array and call endupdate on all dockareas.  This 
            // allows the batching of requests to the parent control so new metrics
            // can be calculated.
            if (this.dockAreas != null)
            {
                foreach (UltraToolbarsDockArea dockArea in this.dockAreas)
                {
                    if (dockArea != null)
                        dockArea.EndUpdate(invalidate);
                }
            }
        }
		
        /// <summary>
        /// Invalidates the contained controls.
        /// </summary>
        protected override void InvalidateControls()
        {
            // The loop below assumes dockAreas has four slots once there is a dock container, so
            // with no container nothing is invalidated.
            if (this.dockWithinContainer == null)
                return;

            for (int i = 0; i < 4; i++)
            {
                // Peform invalidate on all the dock areas.
                if (null != this.dockAreas[i])
                    this.dockAreas[i].Invalidate();
            }

            // Invalidate the floating toolbar windows as well as the dock window because
            // the dock window has a zero size when a toolbar is floating.
            // 
            if (null != floatingWindows)
            {
                foreach (FloatingToolbarWindowBase floatingWindow in floatingWindows)
                    floatingWindow.DockArea.Invalidate();
            }

            // Also invalidate the pager controls.
            //
            if (null != toolbarPagerControlsList)
            {
                foreach (Infragistics.Win.Pager.UltraPagerContentControl control in toolbarPagerControlsList.Values)
                    control.Invalidate();
            }
        }

        /// <summary>
        /// Overriden. See <see cref="UltraControlBase.OnMouseEnterElement"/> for more info.
        /// </summary>
        /// <param name="e">Event parameter.</param>
        protected override void OnMouseEnterElement(UIElementEventArgs e)
        {
            // Reentrancy guard: while this event is already in progress it is not raised again.
            // The in-progress count is lowered on both the normal and the exception path so it
            // cannot stay raised.
            if (this.EventManager.CanFireEvent(ToolbarEventIds.MouseEnterElement) == false)
                return;

            this.EventManager.IncrementInProgress(ToolbarEventIds.MouseEnterElement);

            try
            {
                base.OnMouseEnterElement(e);
            }
            catch (Exception)
            {
                this.EventManager.DecrementInProgress(ToolbarEventIds.MouseEnterElement);
                throw;
            }

            this.EventManager.DecrementInProgress(ToolbarEventIds.MouseEnterElement);
        }

        /// <summary>
        /// Overriden. See <see cref="UltraControlBase.OnMouseLeaveElement"/> for more info.
        /// </summary>
        /// <param name="e">Event parameter.</param>
        protected override void OnMouseLeaveElement(UIElementEventArgs e)
        {
            // Same guard as OnMouseEnterElement, with the count lowered on both the normal and the
            // exception path.
            if (this.EventManager.CanFireEvent(ToolbarEventIds.MouseLeaveElement) == false)
                return;

            this.EventManager.IncrementInProgress(ToolbarEventIds.MouseLeaveElement);

            try
            {
                base.OnMouseLeaveElement(e);
            }
            catch (Exception)
            {
                this.EventManager.DecrementInProgress(ToolbarEventIds.MouseLeaveElement);
                throw;
            }

            this.EventManager.DecrementInProgress(ToolbarEventIds.MouseLeaveElement);
        }

        /// <summary>
        /// Method called when one of the object properties is changed.
        /// </summary>
        /// <param name="e">A <b>PropertyChangedEventArgs</b> that contains the event data.</param>
        protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
        {
            // Needed for enabled property set in code not the designer
            if (e.ChangeInfo.Source == this)
            {
                if (this.ribbon != null)
				{
                    this.ribbon.ProcessManagerPropertyChange(e.ChangeInfo);
				}

                #region Switch

                if (e.ChangeInfo.PropId is PropertyIds)
                {
                    // The counter wraps back to 1 before it reaches int.MaxValue, so it never
                    // overflows and never returns to 0. For example, int.MaxValue-1 becomes 1 on
                    // the next change.
                    if (this.settingsSequence < int.MaxValue-1)
                    {
                        this.settingsSequence++;
                    }
                    else
                    {
                        this.settingsSequence = 1;
                    }

                    switch ((PropertyIds)e.ChangeInfo.PropId)
                    {
                        case PropertyIds.Appearance:
                        case PropertyIds.Enabled:
                        case PropertyIds.GrabHandleStyle:
                        case PropertyIds.Style:
                        case PropertyIds.LockToolbars:
                        case PropertyIds.ShowQuickCustomizeButton:
                        case PropertyIds.UseLargeImagesOnToolbar:
                        case PropertyIds.ImageTransparentColor:
                        case PropertyIds.ToolbarSettings:
                        case PropertyIds.DockAreaAppearance:
                        case PropertyIds.DockAreaVerticalAppearance:
                        case PropertyIds.HorizontalToolbarGrabHandleWidth:
                        case PropertyIds.VerticalToolbarGrabHandleHeight:
                            // Cached resolved values are cleared before the child elements are
                            // marked dirty, so the redraw reads the new settings.
                            StyleUtils.DirtyCachedPropertyVals(this);
							this.ForceExitEditMode();
                            this.DirtyChildElements();

							this.RefreshPreferredViewStyleOnSiblingComponents();
                            break;
                        case PropertyIds.ImageSizeLarge:
                        case PropertyIds.ImageSizeSmall:
                        case PropertyIds.HorizontalToolbarGrabHandleAppearance:
                        case PropertyIds.VerticalToolbarGrabHandleAppearance:
                            this.DirtyChildElements();
                            break;
                        case PropertyIds.AlwaysShowFullMenus:
                            StyleUtils.DirtyCachedPropertyVals(this);
                            break;
						
						#region NAS v6.1 Extended Images & Touch Input Support
						
						case PropertyIds.ImageListTouchSmall:
						case PropertyIds.ImageListTouchLarge:
							break;

						case PropertyIds.TouchEnabled:
						case PropertyIds.ImageSizeTouchLarge:
						case PropertyIds.ImageSizeTouchSmall:
							{
								this.OnTouchModeChanged();
							}
							
							break;

						#endregion //NAS v6.1 Extended Images & Touch Input Support
						
						case PropertyIds.Office2007UICompatibility:
							{
								// During initialization the Office 2007 switch is deferred, so a
								// value set while loading does not rebuild metrics or touch the
								// form border too early.
								if ( this.Initializing )
									break;

								this.ResetCachedResolvedStyle();

								this.Ribbon.Metrics.Dirty(RibbonMetricsFlags.AllMetrics);

								this.ForceExitEditMode();

								this.PopupManager.CloseAllPopups();

								this.DirtyChildElements();

								this.SynchronizeFormBorderStyle( false );

								this.RefreshPreferredViewStyleOnSiblingComponents();
							}
							break;
						default:
                            break;
                    }
                }
                else if (e.ChangeInfo.PropId is UltraControlPropIds)
                {
                    this.DirtyChildElements();

                        switch ((UltraControlPropIds)e.ChangeInfo.PropId)
                        {
                            case UltraControlPropIds.BorderStyle:
                            case UltraControlPropIds.UseAppStyling:
								this.SynchronizeToolbarFormBorderStyle( );

                                break;
							default:
                                break;
                        }
                }

                #endregion //Switch
            }

            // At design time, changes caused by SelectedTab or ActiveContentTool are not passed to
            // the base handler, so tab switching in the designer does not go through base change
            // handling.
            if (this.IsDesignMode)
            {
                PropChangeInfo propTrigger = e.ChangeInfo.FindTrigger(null);
                
                if (propTrigger.PropId is PropertyIds &&
                    ((PropertyIds)propTrigger.PropId == PropertyIds.SelectedTab ||
                    (PropertyIds)propTrigger.PropId == PropertyIds.ActiveContentTool))
                {
                    return;
                }
            }

          
            base.OnPropertyChanged (e);
        }

        /// <summary>
        /// Gets or sets the <see cref="System.ComponentModel.ISite"/> associated with the ToolbarsManager.
        /// </summary>
        public override System.ComponentModel.ISite Site
        {
            get
            {
                return base.Site;
            }
            set
            {
                // Unregistering on site removal drops the references that would otherwise keep the
                // parent forms alive after they are disposed.
                if (value == null )
                {
                    this.UnhookDesignerEvents( );

					// Also unregister the UltraToolbarsManager. Otherwise the parent forms can
					// remain alive even after they are disposed.
					// 
					this.UnregisterDockWithinContainer( );
                }

                base.Site = value;

                // When the manager is added after the designer host has loaded, schedule
                // a call to synchronize properties and get the toolbars manager hooked
                // up properly.
                //
                if (null != value && value.DesignMode)
                {
					IDesignerHost dh = value.GetService(typeof(IDesignerHost)) as IDesignerHost;
					// Only the first component of the container is checked, and only when it is a
					// ContainerControl; otherwise the deferred setup is not scheduled.
					if (null != dh && !dh.Loading && null != dh.Container && 0 < dh.Container.Components.Count )
					{
						ContainerControl cc = dh.Container.Components[0] as ContainerControl;
						if (null != cc)
						{
							this.onManagerAddedAfterLoadCallPending = true;

							// Can't call directly since this is called
							// during the site-setting such as when we're in
							// Dispose.
							cc.BeginInvoke( new MethodInvoker( this.OnManagerAddedAfterLoad ) );
						}
					}
                }
            }
        }

        /// <summary>
        /// Determines whether the ToolbarsManager and its descendants will be displayed
        /// </summary>
        [
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_MouseHookEventArgs_P_Visible")
		]
        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                if (value != base.Visible)
                {
                    base.Visible = value;

					this.SynchronizeFormBorderStyle( false );
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="UltraToolbarsManager"/> that is the active MDI child manager.
        /// </summary>
        [
		Browsable( false ), 

		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) 
		]
        public UltraToolbarsManager ActiveMdiChildManager
        {
            get
            {
                return this.activeMdiChildManager;
            }
            set
            {
                // A manager cannot be its own child, and neither side of an active-child link may
                // be mergeable itself.
                if (value == this)
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_119"));

                if (this.mdiMergeable || (value != null && value.MdiMergeable))
                    throw new InvalidOperationException(SR.GetString("LE_V2_Exception_118"));

                // Redraw is turned off for the whole swap and restored in finally, even if the
                // switch throws.
                this.SetRedraw(false);

                try
                {
                    UltraToolbarsManager oldManager = this.activeMdiChildManager;            

					// Need to "Dirty" the metrics of the active mdi child manager since its ribbon
					// may now be visible again since this manager does not have a ribbon.
					bool hadRibbon = null != value && value.HasRibbon && value.Ribbon.VisibleResolved;



                    this.InternalSetActiveMdiChildManager(value, false);

					if (hadRibbon && !value.Ribbon.VisibleResolved)
					{
						value.SynchronizeFormBorderStyle(false);

						for (int i = 0; i < 4; i++)
						{
							UltraToolbarsDockArea dockArea = value.dockAreas[i];
							if (null != dockArea)
								dockArea.RefreshDockAreaSize();
						}
					}

                    
                    // The old child's parent link is cleared only if it still points at this
                    // manager, so a child that has since been moved to another parent keeps its
                    // link.
                    if (oldManager != null)
                    {
                        if (oldManager.MdiParentManagerInternal == this)
                            oldManager.InternalSetMdiParentManager(null);

                        oldManager.DirtyAllElements();
                    }
                }
                finally
                {
                    this.SetRedraw(true);
                }
            }
        }

        /// <summary>
        /// Indicates the active <see cref="ToolBase"/> contained within this <b>UltraToolbarManager</b>.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public ToolBase ActiveTool
        {
            get
            {
                // No tool is reported as active while a gesture is in progress.
                if ( this.GestureInProgress )
                    return null;

                // A tool that belongs to this manager's own control wins even when merged;
                // otherwise a merged child reports the parent's active tool.
                if ( null != this.activeTool && null != this.MdiParentManagerInternal && this.activeTool.ToolbarsManagerInControl == this )
                    return this.activeTool;

                if ( null != this.MdiParentManagerInternal && this.IsMdiMerged )
                    return this.MdiParentManagerInternal.ActiveTool;

                return this.activeTool;
            }
            set
            {
                // While merged, setting the active tool always goes to the parent manager.
                if ( null != this.MdiParentManagerInternal && this.IsMdiMerged )
                {
                    this.MdiParentManagerInternal.ActiveTool = value;
                    return;
                }

                if (this.activeTool != value)
                {
                    if (value != null)
                    {
                        // If the tool is connected to its parent tool and its manager is different
                        // from this manager then use that (parent tool) instead.
                        //
                        if ( null != value.AttachedParentTool && value.AttachedParentTool.ToolbarsManager == this )
                        {
                            this.ActiveTool = value.AttachedParentTool;
                            return;
                        }

                        if (value.ToolbarsManager != this)
                            throw new ArgumentException(SR.GetString("LE_V2_Exception_96"));

                        if (value.IsRootTool || value.InstanceProps == null)
                            throw new ArgumentException(SR.GetString("LE_V2_Exception_114"));

                        if (value.UIElement == null)
                            throw new ArgumentException(SR.GetString("LE_V2_Exception_50"));

                        // Capture is kept only if the new tool has the same owner, a ribbon group
                        // or a toolbar, as the one that currently holds capture.
                        if (value.OwnerIsRibbonGroup)
                        {
                            if (value.OwningRibbonGroup != this.toolOwnerWithCapture)
                                this.toolOwnerWithCapture = null;
                        }
                        else
                        {
                            if (value.OwningToolbarInternal != this.toolOwnerWithCapture)
                                this.toolOwnerWithCapture = null;
                        }
                    }

                    this.InternalSetActiveTool( value, value != null, true );
                }
            }
        }

        /// <summary>
        /// Obsolete.  Use <see cref="AlwaysShowMenusExpanded"/>/><see cref="AlwaysShowMenusExpandedResolved"/> instead.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable( EditorBrowsableState.Never ),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Obsolete( "The property has been deprecated. Use the AlwaysShowMenusExpanded property instead", false )
        ]
        public bool AlwaysShowFullMenus
        {
            get
            {
                return DefaultableBoolean.True == this.alwaysShowMenusExpanded;
            }
            set
            {
                if ( value )
                    this.AlwaysShowMenusExpanded = DefaultableBoolean.True;
                else
                    this.AlwaysShowMenusExpanded = DefaultableBoolean.False;
            }
        }

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Obsolete("The property has been deprecated. Use the AlwaysShowMenusExpanded property instead", false) ]
		protected bool ShouldSerializeAlwaysShowFullMenus( )
        {
            return this.ShouldSerializeAlwaysShowMenusExpanded( );
        }

		[ EditorBrowsable(EditorBrowsableState.Never), Obsolete("The property has been deprecated. Use the AlwaysShowMenusExpanded property instead", false) ]
		public void ResetAlwaysShowFullMenus( )
		{
            this.ResetAlwaysShowMenusExpanded( );
        }

        /// <summary>
        /// Gets or sets a value that determines whether the expandable parts of menus are always visible. Can be set to default, true or false.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is for enabling and disabling the automatic expansion of menus to show the expandable items. If this is true then all the menus will display their expanded parts all the time. Note, this property works for context menus as well.</p>
        /// </remarks>
        /// <seealso cref="AlwaysShowMenusExpanded"/>/><seealso cref="AlwaysShowMenusExpandedResolved"/>
        [
        LocalizedDescription("LD_UltraToolbarsManager_P_AlwaysShowMenusExpanded"),
        LocalizedCategory("LC_Behavior"),
        ]
        public DefaultableBoolean AlwaysShowMenusExpanded
        {
            get
            {
                return this.alwaysShowMenusExpanded;
            }
            set
            {
                if ( value != this.alwaysShowMenusExpanded )
                {
                    this.alwaysShowMenusExpanded = value;                    

                    // This raises the old AlwaysShowFullMenus id, which OnPropertyChanged handles
                    // by clearing the cached resolved value.
                    this.NotifyPropChange( PropertyIds.AlwaysShowFullMenus );
                }
            }
        }

		/// <summary>
        /// Returns true if <see cref="AlwaysShowMenusExpanded"/> property is not default.       
        /// </summary>
        protected bool ShouldSerializeAlwaysShowMenusExpanded( )
        {
            return DefaultableBoolean.Default != this.alwaysShowMenusExpanded;
        }

		/// <summary>
        /// Resets <see cref="AlwaysShowMenusExpanded"/> property to its default value.       
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAlwaysShowMenusExpanded()
        {
            this.AlwaysShowMenusExpanded = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets a value that returns the resolved alwaysShowFullMenus value.
        /// </summary>
        [
        Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public bool AlwaysShowMenusExpandedResolved
        {
            get
            {
                object val;
                // The resolved value is computed once and cached;
                // StyleUtils.DirtyCachedPropertyVals, called for AlwaysShowFullMenus changes,
                // makes it be computed again.
                if ( !StyleUtils.GetCachedPropertyVal( 
                    this, StyleUtils.CustomProperty.AlwaysShowMenusExpanded, out val ) )
                    val = StyleUtils.CachePropertyValue(
                        this, StyleUtils.CustomProperty.AlwaysShowMenusExpanded,
                        this.alwaysShowMenusExpanded,
                        DefaultableBoolean.Default, // do not use off style resolution because a shared add-on might use a different style which could have this turned on.
                        DefaultableBoolean.False );

                // An unset value resolves to false, since the cache is filled with Default before
                // falling back to False.
                return (DefaultableBoolean)val == DefaultableBoolean.True;
            }
        }


		/// <summary>
		/// Provides access to the appearance object and all its properties.
		/// </summary>
		[
		LocalizedDescription("LD_UltraToolbarsManager_P_Appearance"),
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public AppearanceBase Appearance
		{ 
			get
			{ 
                if(this.appearanceHolder == null)
                {
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

                // The holder is pointed at this manager's appearance collection on every read,
                // before its Appearance is returned.
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this);

				return this.appearanceHolder.Appearance;
			}
			set
			{ 
                // The setter always runs when no appearance exists yet, even if value matches the
                // current one, so the holder is created and a change notification is sent.
                if(null == this.appearanceHolder || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance)
				{
                    if(this.appearanceHolder == null)
                    {
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

                    ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.appearanceHolder, this);

                    this.appearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.Appearance); 
				}
			}
		}
			
		/// <summary>
		/// returns whether or not the control has had the appearance attribute set.
		/// </summary>
		[
		Browsable(false), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool HasAppearance
		{ 
			get
			{ 
                if(this.appearanceHolder == null)
                    return false;

                return this.appearanceHolder.HasAppearance;
			} 
		}

		/// <summary>
		/// Used by the PropertyGrid to determine if the property is set to its default value
		/// </summary>
		/// <returns>A boolean indicating whether the property is set to its default value</returns>
		protected bool ShouldSerializeAppearance()
		{
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{	
			if (this.HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);	
			}
		}

		/// <summary>
		/// Returns a collection of appearance objects.
		/// </summary>
		[
		LocalizedDescription("LD_UltraToolbarsManager_P_Appearances"),
		LocalizedCategory("LC_Appearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public AppearancesCollection Appearances
		{
			get
			{

				if(null == this.appearances)
				{
					this.appearances = new AppearancesCollection((IImageListProvider)this);
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.appearances;
			}
			set
			{
				if(value != this.appearances)
				{
					// The handler is moved from the old collection to the new one so exactly one
					// collection notifies this manager, and none when the value is null.
					if(null != this.appearances)
						this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.appearances = value;

					if(null != this.appearances)
						this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>
		/// Returns true if the property should be serialized. For internal use only.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			if(this.appearances != null && this.appearances.Count != 0)
				return true;

			return false;
		}

		/// <summary>
		/// Resets the Appearances collection. For internal use only.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetAppearances()
		{	
			// The handler is removed before the collection is dropped so a collection kept
			// elsewhere no longer notifies this manager.
			if(null != this.appearances)
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearances = null;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the <see cref="UltraToolbarsManager"/> automatically generates key tips.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraToolbarsManager_P_AutoGenerateKeyTips")
		]
		public bool AutoGenerateKeyTips
		{
			get
			{
				return this.autoGenerateKeyTips;
			}
			set
			{
				if ( value != this.autoGenerateKeyTips )
				{
					this.autoGenerateKeyTips = value;
					this.NotifyPropChange(PropertyIds.AutoGenerateKeyTips);
				}
			}
		}

		/// <summary>
		/// Used by the PropertyGrid to determine if the property is set to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoGenerateKeyTips()
		{
			// The default is true, so only false is written out; ResetAutoGenerateKeyTips puts it
			// back to true.
			return this.autoGenerateKeyTips == false;
		}

		/// <summary>
		/// Resets the AutoGenerateKeyTips to its default state. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoGenerateKeyTips()
		{
			this.AutoGenerateKeyTips = true;
		}

		/// <summary>
        /// Gets a value which indicates the resolved <see cref="AutoGenerateKeyTips"/> property.
        /// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool AutoGenerateKeyTipsResolved
		{
			get
			{
				// Office 2007 enforced resolution forces key tips on, whatever AutoGenerateKeyTips
				// holds.
				if ( this.EnforceOffice2007Resolution )
					return true;

				return this.AutoGenerateKeyTips;
			}
		}

		/// <summary>
		/// Designer Only.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		public int DesignerFlags
		{
			get { return this.designerFlags; }
			set { this.designerFlags = value; }
		}
	}
}
