using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.Pager;
using Infragistics.Shared;
using System.ComponentModel.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Configuration;
using Infragistics.Win.Notifications;

namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager Class

    /// <summary>
    ///     A control that provides functionality for adding bars with menus and buttons to a <see cref="Form"/>.
    /// </summary>
    /// <remarks>
    ///     <p class="body">You use this control to add bars with menus and buttons to your form.</p>
    /// </remarks>
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
        IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner,
        IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider,
        IToolbarsManager, ICodeDomSerializableEX, IValidatorClient, IPersistComponentSettings,
        IHandleUserPreferenceChanged,
        INotificationBadgeSettingsOwner
    {
        #region Private Methods

        #region CheckMdiChildWindowState
        private void CheckMdiChildWindowState()
        {
            Form activeMdiChild = this.ActiveMdiChildForm;

            // With no active MDI child, or no system menu toolbar to show its items, the normal
            // menus are restored and the elements are dirtied so they repaint.
            if (activeMdiChild == null ||
                this.SystemMenuToolbar == null)
            {
                this.RestoreMenus();
                this.DirtyChildElements();
            }
            else
            {
                // Nothing is done unless the child's window state changed since the last check.
                if (activeMdiChild.WindowState != this.cachedMdiChildWindowState)
                {
                    // JJD 12/16/08
                    // Dirty the ribbon if we are going in to or out of the maximized state
                    if (this.ribbon != null &&
                        (this.cachedMdiChildWindowState == FormWindowState.Maximized ||
                         activeMdiChild.WindowState == FormWindowState.Maximized))
                        this.ribbon.OnMdiChildMaximizedStateChanged();

                    // The state is cached before acting on it, so a repeated WM_SIZE with the same
                    // state is ignored by the comparison above.
                    this.cachedMdiChildWindowState = activeMdiChild.WindowState;

                    if (activeMdiChild.WindowState != FormWindowState.Maximized)
                    {
                        this.RestoreMenus();

                        // we may be getting a spurious WM_SIZE
                        this.cachedMdiChildWindowState = activeMdiChild.WindowState;
                    }
                    else
                    {
                        // Any failure from the native menu calls is swallowed, leaving the menus
                        // as they were.
                        try
                        {
                            // Passing false returns the existing system menu without resetting it.
                            // A zero handle skips initialising the system menu but still removes
                            // the parent menu.
                            IntPtr hSysMenu = NativeWindowMethods.GetSystemMenuApi(activeMdiChild.Handle, false);

                            if (hSysMenu != IntPtr.Zero)
                                this.InitializeSystemMenu(hSysMenu);

                            Form parentForm = this.FindForm();

                            if (parentForm.Handle != IntPtr.Zero)
                            {
                                // Windows may assert on GetMenu so wrap this call in a try/catch loop
                                this.cachedParentMenu = NativeWindowMethods.GetMenuApi(parentForm.Handle);

                                if (this.cachedParentMenu != IntPtr.Zero)
                                {
                                    // While a system command is being processed, the child is
                                    // treated as not visible, so redraw is never suspended around
                                    // the menu removal.
                                    bool formVisible = this.processingSysCommand == false 
                                        ? NativeWindowMethods.IsWindowVisibleApi(activeMdiChild.Handle) 
                                        : false;
                                    
                                    // Redraw is suspended only when the child is visible. This
                                    // stops the parent repainting in between removing the menu and
                                    // the full redraw that follows.
                                    if (formVisible)
                                        NativeWindowMethods.SendMessageApi(parentForm.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.FALSE, IntPtr.Zero);

                                    // Removing the native menu bar from the parent frame stops it
                                    // from showing alongside the toolbar menus while the child is
                                    // maximized.
                                    NativeWindowMethods.SetMenuApi(parentForm.Handle, IntPtr.Zero);

                                    if (formVisible)
                                    {
                                        NativeWindowMethods.SendMessageApi(parentForm.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero);

                                        // invalidate, internal paint, erase, all children, erase now and frame
                                        NativeWindowMethods.RedrawWindowApi(parentForm.Handle, IntPtr.Zero, IntPtr.Zero, 0x687u);
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }
        #endregion CheckMdiChildWindowState

        #region ClearBitmapCache
        // Abstracted code out of Dispose method
        //
        private void ClearBitmapCache(bool disposing)
        {
            // Clear any cached bitmaps
            //
            for ( int i = 0; i < 140; i++ )
            {
                // When not disposing, the caption button and form icon bitmaps are kept so they
                // survive a cache clear. All 140 slots are released only on dispose.
                if (disposing == false)
                {
                    switch ((CachedBitmapIndex)i)
                    {
                        case CachedBitmapIndex.CloseWindow:
                        case CachedBitmapIndex.RestoreWindow:
                        case CachedBitmapIndex.MinimizeWindow:
                        case CachedBitmapIndex.MaximizeWindow:
                        case CachedBitmapIndex.DefaultForm:
                        case CachedBitmapIndex.ContextHelp:
                            continue;

                    }
                }

                // Each slot is nulled after release, so calling this again does not dispose or
                // close an object twice.
                if (this.cachedBitmaps[i] != null)
                {
                    this.cachedBitmaps[i].Dispose();
                    this.cachedBitmaps[i] = null;
                }

                if (this.cachedBitmapStreams[i] != null)
                {
                    this.cachedBitmapStreams[i].Close();
                    this.cachedBitmapStreams[i] = null;
                }
            }
        }
        #endregion ClearBitmapCache

        #region ClearMaximizedMdiChildren
        // Clear the collection we cache when some child forms are maximized but others aren't
        private void ClearMaximizedMdiChildren()
        {
            if (null == this.maximizedMdiChildren)
                return;

            // The keys are copied first because RemoveMaximizedMdiChildForm changes the
            // dictionary, and enumerating it directly would throw.
            List<Form> children = new List<Form>(this.maximizedMdiChildren.Keys);

            foreach (Form child in children)
                this.RemoveMaximizedMdiChildForm(child);

            this.maximizedMdiChildren = null;
        }
        #endregion ClearMaximizedMdiChildren

        #region ClearRibbonItemWithFocus

        private void ClearRibbonItemWithFocus()
        {
            if (this.ribbon != null)
                this.ribbon.ClearItemWithFocus();
        }
        #endregion ClearRibbonItemWithFocus

        #region CorrectMaximizedMdiChildSize
        // Now that we are directly cachinbg the maximized MDI child forms we
        // can correct the mdi client are size if needed
        private void CorrectMaximizedMdiChildSize(Form mdiParent)
        {
            if (null == this.maximizedMdiChildren)
                return;

            Form form = mdiParent.ActiveMdiChild;

            if ( null == form || 
                false == this.maximizedMdiChildren.ContainsKey(form))
                return;

            // The form is removed from the cache before the resize, so the size correction runs
            // only once per cached maximized child.
            this.RemoveMaximizedMdiChildForm(form);

            Control parent = ToolbarsManagerUtilities.GetParent(form);

            if (null == parent)
                return;

            try
            {
                // Sending WM_SIZE with the parent's current size makes the MDI client re-layout
                // the maximized child. Partial trust rejects the call, and in that case the
                // correction is skipped.
                NativeWindowMethods.SendMessageApi(parent.Handle, NativeWindowMethods.WM_SIZE, IntPtr.Zero, NativeWindowMethods.EncodeSize(parent.Size));
            }
            catch(System.Security.SecurityException)
            {
                return;
            }
        }
        #endregion CorrectMaximizedMdiChildSize

        #region CreateFormSubClasser
        private void CreateFormSubClasser()
        {
            Form formToSubClass = this.dockWithinContainer as Form;

            // Subclassing applies only when the dock container is a Form. Reading Handle creates
            // it if needed.
            if (formToSubClass != null)
                this.formSubClasser = new UltraToolbarsManager.FormSubClasser(this, formToSubClass, formToSubClass.Handle);
        }
        #endregion CreateFormSubClasser

        #region CreateMdiSubClassers

        private void CreateMdiSubClassers(Form form)
        {
            // The MDI client is searched for only once. If the form has no MdiClient child, no
            // subclassers are created.
            if (this.mdiClientSubClasser == null)
            {
                // JJD 5/7/04
                // Optimized the code so that we only try to find the
                // MDI client control if it hasn't already been created
                //
                foreach (Control control in form.Controls)
                {
                    if (control is MdiClient)
                    {
                        this.mdiClientSubClasser = new UltraToolbarsManager.MdiClientSubClasser(this, control as MdiClient);
                        break;
                    }
                }
            }

            // JJD 5/7/04
            // Only create the mdi parent subclasser if the mdi client subclasser
            // was successfully created (control may be have been overriden)
            //
            if (this.mdiClientSubClasser != null && mdiParentSubClasser == null)
                mdiParentSubClasser = new UltraToolbarsManager.MdiParentSubClasser(this, form);
        }
        #endregion CreateMdiSubClassers

        #region DeactivateFormSubClasser
        private void DeactivateFormSubClasser()
        {
            this.DeactivateFormSubClasser(false);
        }

        private void DeactivateFormSubClasser(bool delay)
        {
            UltraToolbarsManager.FormSubClasser subclasser = this.formSubClasser as UltraToolbarsManager.FormSubClasser;

            if (null != subclasser)
                subclasser.Deactivate(delay);
        }
        #endregion DeactivateFormSubClasser

        #region DeactivateMdiSubClassers

        private void DeactivateMdiSubClassers()
        {
            UltraToolbarsManager.MdiClientSubClasser clientSubClasser = this.mdiClientSubClasser as UltraToolbarsManager.MdiClientSubClasser;

            if (clientSubClasser != null)
            {
                // JJD 5/7/04
                // Set the mdiChildSubClasser to null before deactivated
                // it since the call to DeactivateAllToolbars, which is done
                // prior to checking the AllowShowFloatingWindows property,
                // can activate the mdiChildSubClasser again
                //
                this.mdiClientSubClasser = null;
                clientSubClasser.Deactivate();
            }

            UltraToolbarsManager.MdiParentSubClasser parentSubClasser = mdiParentSubClasser as UltraToolbarsManager.MdiParentSubClasser;

            if (parentSubClasser != null)
            {
                // JJD 5/7/04
                // Set the mdiChildSubClasser to null before deactivated
                // it since the call to DeactivateAllToolbars, which is done
                // prior to checking the AllowShowFloatingWindows property,
                // can activate the mdiChildSubClasser again
                //
                mdiParentSubClasser = null;
                parentSubClasser.Deactivate();
            }
        }
        #endregion DeactivateMdiSubClassers

        #region DisposeToolTipHelper
        private static void DisposeToolTipHelper(Infragistics.Win.ToolTip toolTip)
        {
            if (null != toolTip)
            {
                toolTip.Dispose();
            }
        }
        #endregion DisposeToolTipHelper

        #region DockAreaElementFromScreenPoint

        private ControlUIElementBase DockAreaElementFromScreenPoint(Point screenPoint)
        {
            IntPtr hWinUnderMouse = UltraToolbarsManager.WindowFromPoint(screenPoint);

			// A point over the customize dialog never maps to a dock area.
			if ( this.customizeDialog != null &&
				this.customizeDialog.IsPointOverCustomizer(screenPoint))
				return null;

			// check the floating windows
			if (this.FloatingWindows != null)
			{
				foreach (FloatingToolbarWindowBase floatingWindow in this.FloatingWindows)
				{
					if (floatingWindow != null &&
						!floatingWindow.IsDisposed &&
						!floatingWindow.Disposing)
					{
						// A floating window matches only if the window under the point is that
						// window or one of its descendants. This stops an overlapping window from
						// being matched by rectangle alone.
						if (floatingWindow.Handle == hWinUnderMouse ||
							UltraToolbarsManager.IsDescendantOf(hWinUnderMouse, floatingWindow.Handle))
						{
							// The dock area inside the floating window is tested first. The
							// floating window's own element is returned only for points outside
							// that dock area, such as the caption.
							Rectangle floatingDockAreaRect = ((Control)floatingWindow.DockArea).RectangleToScreen(floatingWindow.DockArea.ControlElement.Rect);

							if (floatingDockAreaRect.Contains(screenPoint))
								return floatingWindow.DockArea.ControlElement;

							Rectangle floatingWindowRect = floatingWindow.RectangleToScreen(floatingWindow.UIElement.Rect);

							if (floatingWindowRect.Contains(screenPoint))
								return floatingWindow.UIElement;
						}
					}
				}
			}

			// check the popups that host a single dock area
			foreach (PopupControlBase popupControl in this.PopupControls)
			{
				// Only popups whose single child is exactly UltraToolbarsDockArea are checked.
				// Derived types fail the GetType comparison.
				if (popupControl.Controls.Count == 1 &&
					popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
				{
					UltraToolbarsDockArea popupDockArea = popupControl.Controls[0] as UltraToolbarsDockArea;

					if (popupDockArea != null &&
						!popupDockArea.IsDisposed &&
						!popupDockArea.Disposing)
					{
						Rectangle popupRect = popupControl.Controls[0].RectangleToScreen(popupDockArea.ControlElement.Rect);

						if (popupRect.Contains(screenPoint))
							return popupDockArea.ControlElement;
					}
				}
			}

			// JJD 1/2/06 - NAS 6.1 MDI Painting
			// Optimization - we don't need to check for mdi parent here as that is 
			// alread done in the UltraWindowF function. Also we can combine the two 
			// check for each dock area into one pass
			//
            for (int i = 0; i < 4; i++)
            {
				// RectangleToScreen needs a live handle, so dock areas without a created handle
				// are skipped.
				if (this.dockAreas[i] != null &&
					!this.dockAreas[i].IsDisposed &&
					!this.dockAreas[i].Disposing &&
					this.dockAreas[i].IsHandleCreated)
				{
					// Use RectangleTiScreen instead of client to screen to calculate
					// the dockArea rect since the dock area is mirrored
					Rectangle rect = this.dockAreas[i].RectangleToScreen(this.dockAreas[i].ControlElement.Rect);

					if (rect.Contains(screenPoint))
					{
						// A popup covering the point hides the dock area beneath it, so null is
						// returned rather than the dock area.
						foreach (PopupControlBase c in this.PopupControls)
						{
							if (c.IsDisposed == false)
							{
								if (c.Handle == hWinUnderMouse ||
									UltraToolbarsManager.IsDescendantOf(hWinUnderMouse, c.Handle))
									return null;
							}
						}

						// The point must fall within the rect, and the window under it must also
						// belong to the dock area. Otherwise the dock area is covered by another
						// window.
						if (this.dockAreas[i].Handle == hWinUnderMouse ||
							UltraToolbarsManager.IsDescendantOf(hWinUnderMouse, this.dockAreas[i].Handle))
							return this.dockAreas[i].ControlElement;
					}
				}
            }

            // JJD 10/10/02 - NAS 2.1
            // Since the floating toolbar can't be a owner of the mini toolbar's window (since that
            // window is owned by a window that belongs to another process), we will check to see
            // if its window is a descendant of the window under the mouse
            //
            if ( HasMiniToolbar )
            {
                Form form = miniToolbar.Window;

                if (form != null && form.IsHandleCreated)
                {
                    if (form.Handle == hWinUnderMouse || UltraToolbarsManager.IsDescendantOf(hWinUnderMouse, form.Handle))
                    {
                        // use the DrawRect for calcualting the rect, since the control element's rect is
                        // now based off of the window extent
                        //
                        // Use RectangleTiScreen instead of client to screen to calculate
                        // the dockArea rect since the dock area is mirrored
                        if (((Control)this.miniToolbar.DockArea).RectangleToScreen(this.miniToolbar.DockArea.ControlElement.Rect).Contains(screenPoint))
                            return this.miniToolbar.DockArea.ControlElement;
                    }
                }
            }

            return null;
        }
        #endregion DockAreaElementFromScreenPoint

		#region CreateCustomizeDialog

		private CustomizeDialog CreateCustomizeDialog()
		{
			// Make sure there are unmanaged code permissions before attempting to create 
			// the CustomizeDialogEx since the dialogs use metafile graphics

			// first we need to have unmanaged code permission. If we don't have this 
			// fall back to the plain customize dialog
			SecurityPermission secFullTrust = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

			try
			{
				// With unmanaged code permission, the extended dialog is created. Without it, the
				// plain dialog is used if SafeTopLevelWindows can be verified, and null is
				// returned if neither permission holds.
				ToolbarsManagerUtilities.VerifyPermission(secFullTrust);
			}
			catch 
			{
				// JJD 1/15/07 - Additional Info
				// It was suggested that we look at demanding  UIPermissionWindow.SafeTopLevelWindows permissions
				// instead of full trust for the customize dialogs. If we can verify this permission then 
				// we can try to create the plain Customize Dialog. However it too will throw an exception
				// if the Visual Studio metafile Designer library assembly is not physically in the bin.
				UIPermission secAllWindows = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
				
				try
				{
					ToolbarsManagerUtilities.VerifyPermission(secAllWindows);
				}
				catch
				{
					// if we can't verify this permission then return null
					return null;
				}

				// This is the plain dialog, used when unmanaged code permission is missing but
				// top-level window permission is present.
				return new CustomizeDialog(this, this.DesignMode);
			}

			// next create a new customize dialog ex. The dialog will throw if the Visual Studio 
			// metafile Designer library assembly is not physically in the bin
			return this.CreateCustomizeDialogEx();
		}

		#endregion // CreateCustomizeDialog

		#region CreateCustomizeDialogEx
		// Worker method used isolate the creation of the advanced CustomizeDialogEx from 
		// the CreateCustomizeDialog method
		CustomizeDialog CreateCustomizeDialogEx()
		{
			return new CustomizeDialogEx(this, this.DesignMode);
		}
		#endregion // CreateCustomizeDialogEx

		#region CreateDockingAreas

		private void CreateDockingAreas(Control control)
		{
			IDesignerHost host = this.DesignerHost;

			UltraToolbarsDockArea[] newDockAreas = new UltraToolbarsDockArea[4];

            // The base name is built from the container name plus a fixed suffix. Each dock area
            // then appends its side name.
            string dockAreaName = "_" + control.Name + DOCK_AREA_NAME_SUFFIX;

            if ( host != null )
            {
                string baseDockAreaName = dockAreaName;
                int i = 1;

                // At design time a numeric suffix is appended until none of the four side names is
                // already taken in the container. For example, a base of "_Form1X" becomes
                // "_Form1X1_" and then "_Form1X2_".
                while ( true )
                {
                    if ( host.Container.Components[dockAreaName + "Left"] == null &&
                         host.Container.Components[dockAreaName + "Right"] == null &&
                         host.Container.Components[dockAreaName + "Top"] == null &&
                         host.Container.Components[dockAreaName + "Bottom"] == null )
                        break;

                    dockAreaName = baseDockAreaName + i++ + "_";
                }
            }

			// Only missing or invalid dock areas are recreated. Array slots for valid ones stay
			// null, and AddRange skips null entries.
			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Left], control))
			{
				if (host != null)
				{
					newDockAreas[0] = host.CreateComponent(typeof(UltraToolbarsDockArea), dockAreaName + "Left") as UltraToolbarsDockArea;
				}
				else
				{
					newDockAreas[0] = new UltraToolbarsDockArea();
				}

				// Initialize sets the docked side before the manager is attached.
				newDockAreas[0].Initialize(DockedPosition.Left);
				newDockAreas[0].ToolbarsManager = this;
			}

			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Right], control))
			{
				if (host != null)
				{
				    newDockAreas[1] = host.CreateComponent(typeof(UltraToolbarsDockArea), dockAreaName + "Right") as UltraToolbarsDockArea;
				}
				else
				{
					newDockAreas[1] = new UltraToolbarsDockArea();
				}
				newDockAreas[1].Initialize(DockedPosition.Right);
				newDockAreas[1].ToolbarsManager = this;
			}

			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Top], control))
			{
				if (host != null)
				{
					newDockAreas[2] = host.CreateComponent(typeof(UltraToolbarsDockArea), dockAreaName + "Top") as UltraToolbarsDockArea;
				}
				else
				{
					newDockAreas[2] = new UltraToolbarsDockArea();
				}

				newDockAreas[2].Initialize(DockedPosition.Top);
				newDockAreas[2].ToolbarsManager = this;
			}

			if (!this.IsDockAreaValid(this.dockAreas[(int)DockedPosition.Bottom], control))
			{
				if (host != null)
				{
					newDockAreas[3] = host.CreateComponent(typeof(UltraToolbarsDockArea), dockAreaName + "Bottom") as UltraToolbarsDockArea;
				}
				else
				{
					newDockAreas[3] = new UltraToolbarsDockArea();
				}

				newDockAreas[3].Initialize(DockedPosition.Bottom);
				newDockAreas[3].ToolbarsManager = this;
			}

			// JJD 1/7/02
			// Add the dock areas to the control
			//
			control.Controls.AddRange(newDockAreas);
        }
        #endregion CreateDockingAreas

        #region CreateFloatingToolbarWindow
		private static FloatingToolbarWindowBase CreateFloatingToolbarWindow(UltraToolbar toolbar)
		{
			// JJD 15/10/07 - Localization Perf
			// Instead of checking isFullTrust simply suppress 
			// the UnmanagedCodePermission since our floating 
			// windows don't make any unmanaged calls. 
			// This avoids the security check if IsFullTrust returns 
			// false causing an exception if the license file is 
			// localized (when it probably should not)
			try
			{
				SecurityPermission secFullTrust = new SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);

				// The assert is made only when allowed. If the full window cannot be created, the
				// catch falls back to the base window.
				if (Utilities.CanAssert)
					secFullTrust.Assert();

				// JJD 15/10/07 - Localization Performance
				// Call another static method to avoid generation of license check on full trust code
				return CreateFloatingToolbarWindowFull(toolbar);
			}
			catch (Exception)
			{
				// The fallback window can itself fail, in which case the caller receives null.
				return CreateFloatingToolbarWindowBase(toolbar);
			}

		}

		// JJD 15/10/07 - Localization Performance
		// Break this out into a separate static method to guarantee that the call to 
		// the method is isolated to this class and will only be called if we have verified 
		// unmanaged code permissions.
		private static FloatingToolbarWindowBase CreateFloatingToolbarWindowFull(UltraToolbar toolbar)
		{
			return new FloatingToolbarWindow(toolbar);
		}

		private static FloatingToolbarWindowBase CreateFloatingToolbarWindowBase(UltraToolbar toolbar)
		{
			try
			{
				return new FloatingToolbarWindowBase(toolbar);
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion CreateFloatingToolbarWindow

        #region DefaultableBooleanToBool
        /// <summary>
        /// Default maps to the supplied fallback. Any value other than Default or False is treated
        /// as true.
        /// </summary>
        private static bool DefaultableBooleanToBool(DefaultableBoolean defaultableBoolean, bool defaultValue)
        {
            if (defaultableBoolean == DefaultableBoolean.Default)
                return defaultValue;

            if (defaultableBoolean == DefaultableBoolean.False)
                return false;

            return true;
        }
        #endregion DefaultableBooleanToBool

        #region DelayedRefreshGlass
        
        private void DelayedRefreshGlass()
        {
            // CDS 11/25/09 If not required return and don't reset the flag
            if (this.delayedRefreshGlassRequired == false)
                return;

            this.RefreshGlass();

            this.delayedRefreshGlassRequired = false;
        }

        #endregion  // DelayedRefreshGlass

        #region DestroyDockingAreas

        private void DestroyDockingAreas()
        {
			IDesignerHost host = this.DesignerHost;
			DesignerTransaction tansaction = null;

			if (host != null)
				tansaction = host.CreateTransaction();

			try
			{
			    // At design time the dock areas are destroyed inside one designer transaction, so
			    // a failure cancels the whole batch and is not rethrown.
			    for (int i = 0; i < 4; i++)
			    {
					UltraToolbarsDockArea dockArea = this.dockAreas[i];

				    if (dockArea != null)
				    {
					    // if we are in design mode use the host to destrou the 
						// dockarea
					    if (host != null)
						{
							// We need to null out the ToolbarManager property 
							// on the ockArea otherwise the ToolbarsManager property 
							// in UltraToolbarBase returns null when needed
							// causing the ToolsCollection of form inheritage
							// to return the wrong collecetion
							dockArea.ToolbarsManager = null;

							host.DestroyComponent(dockArea);
						}
					    else
					    {
						    // JJD 1/7/02 - EDT v1.2
						    // remove any toolbars that are also children of the docking areas
						    // from the docking areas
						    dockArea.ReparentContainedControls(false);

						    if (this.dockWithinContainer != null)
							    this.dockWithinContainer.Controls.Remove(dockArea);

                            // MRS - 10/19/2004
                            dockArea.ToolbarsManager = null;

                            dockArea.Dispose();
                        }
                        // Each slot is cleared after destruction, even at design time.
                        this.dockAreas[i] = null;
				    }
			    }

				if (tansaction != null)
					tansaction.Commit();
			}
			catch
			{
				if (tansaction != null)
					tansaction.Cancel();
			}
        }
        #endregion DestroyDockingAreas

        #region DestroyFloatingWindowForToolbar

        internal void DestroyFloatingWindowForToolbar(UltraToolbar toolbar)
        {
            FloatingToolbarWindowBase window = this.GetFloatingWindow(toolbar);

            if (window != null)
            {
                // The floating position is saved on the toolbar before the window closes, so the
                // toolbar can be refloated at the same spot.
                toolbar.InternalSetFloatingLocation(window.Location);

                // The handlers are detached first, so closing and disposing the window here does
                // not fire the manager's closed or disposed callbacks.
                window.Closed -= new EventHandler(this.OnFloatingWindowClosed);
                window.Disposed -= new EventHandler(this.OnFloatingWindowDisposed);
                window.Close();
                window.Dispose();
                floatingWindows.Remove(window);
            }
        }
        #endregion DestroyFloatingWindowForToolbar

        #region DestroyFloatingWindows

        private void DestroyFloatingWindows()
        {
            if (this.floatingWindows != null &&
                this.floatingWindows.Count > 0)
            {
                FloatingToolbarWindowBase[] windows;

                // The list is copied and cleared before closing the windows. This way, any code
                // reached through Close sees no floating windows and cannot change a list that is
                // still being enumerated.
                windows = this.floatingWindows.ToArray();

                this.floatingWindows.Clear();

                foreach (FloatingToolbarWindowBase window in windows)
                {
                    window.Closed -= new EventHandler(this.OnFloatingWindowClosed);
                    window.Disposed -= new EventHandler(this.OnFloatingWindowDisposed);
                    window.Close();

                    // Call Dispose on the form since calling close won't actually dispose
                    // the form and it will leave around a memory leak.
                    //
                    window.Dispose();
                }
            }
        }
        #endregion DestroyFloatingWindows

        #region DestroyPagerControlForToolbar

        internal void DestroyPagerControlForToolbar(UltraToolbar toolbar)
        {
            DestroyPagerControlForToolbar(toolbar, GetToolbarDockArea(toolbar));
        }
        
        internal void DestroyPagerControlForToolbar(UltraToolbar toolbar, UltraToolbarsDockArea dockArea)
        {
            UltraPagerContentControl pagerControl = GetToolbarPagerControl(toolbar);

            if (pagerControl != null)
            {
                pagerControl.Dispose();

                // Remove thepager control from the list since we don't need it.
                //
                this.ToolbarPagerControlList.Remove(toolbar);
            }
        }
        #endregion DestroyPagerControlForToolbar

        #region DestroyToolbarPagerControls

        private void DestroyToolbarPagerControls()
        {
            if (this.toolbarPagerControlsList != null &&
                this.toolbarPagerControlsList.Count > 0)
            {
                UltraPagerContentControl[] pagerControls;

                // The pager controls are copied out and the list is cleared before each one is
                // disposed.
                pagerControls = new UltraPagerContentControl[this.toolbarPagerControlsList.Count];
                this.toolbarPagerControlsList.Values.CopyTo(pagerControls, 0);

                this.toolbarPagerControlsList.Clear();

                foreach (UltraPagerContentControl pagerControl in pagerControls)
                    pagerControl.Dispose();
            }
        }
        #endregion DestroyToolbarPagerControls

        #region DisconnectMergedTools

        // JJD 8/20/01
        // Reset the merged tool instance's UnderlyingTool reference
        //
        private void DisconnectMergedTools()
        {
            // 
            this.Tools.DisconnectMergedTools();

            // Each instance records its position in its owner before the underlying tool is
            // cleared, so a later merge can place it back.
            foreach (ToolBase mergedTool in this.MergedTools)
            {
                foreach (ToolBase mergedToolInstance in mergedTool.SharedProps.ToolInstances)
                {
                    mergedToolInstance.CacheMdiMergeToolPositionInOwner();

                    PopupControlContainerToolBase popup = mergedToolInstance.UnderlyingTool as PopupControlContainerToolBase;
                    if ( popup != null )
                        popup.CleanupForMerge();

                }

                PopupToolBase popupTool = mergedTool as PopupToolBase;
                if (popupTool != null)
                    popupTool.RemoveMenuAgent();

                mergedTool.InternalSetUnderlyingTool(null);

                mergedTool.IsHiddenByMdiMerge = false;
            }

            // All toolbars are notified before any of them is disconnected, and all are notified
            // again after. The three loops must stay separate for that order.
            foreach (UltraToolbar toolbar in this.Toolbars)
            {
                toolbar.OnBeforeMdiMergeDisconnect();
            }

            foreach (UltraToolbar toolbar in this.Toolbars)
            {
                toolbar.InternalSetUnderlyingToolbar(null);
                toolbar.IsHiddenByMdiMerge = false;

                // AS - 8/8/03
                toolbar.DisconnectMergedItems();
            }

            // Added an additional step to each toolbar for disconnecting/reconnecting buttons
            //
            foreach (UltraToolbar toolbar in this.Toolbars)
            {
                toolbar.OnAfterMdiMergeDisconnect();
            }

			// Destroy any floating windows whose toolbars are not visible
			for (int i = 0; i < this.FloatingWindows.Count; i++)
			{
				FloatingToolbarWindowBase window = this.FloatingWindows[i];

				if (window != null && !window.Toolbar.VisibleResolved)
				{
					this.DestroyFloatingWindowForToolbar(window.Toolbar);

					i--;
				}
			}

            if (this.HasRibbon)
            {
                this.Ribbon.DisconnectMergedItems();
            }

            if (this.HasMiniToolbar)
            {
                this.MiniToolbar.DisconnectMergedItems();
            }

            if (this.HasNavigationToolbar)
            {
                this.NavigationToolbar.DisconnectMergedItems();
            }

			// Bumping the layout version makes cached tool layouts be recalculated after the merge
			// is undone.
			this.BumpToolLayoutVersion();
		}
        #endregion DisconnectMergedTools

        #region DisposeUserPrefChanged
        private void DisposeUserPrefChanged()
        {
            if (this.userPreferenceChangedTracker != null)
            {
                this.userPreferenceChangedTracker.Dispose();
                this.userPreferenceChangedTracker = null;
            }
        }
        #endregion DisposeUserPrefChanged

        #region DockAreaFromDragPoint

        private UltraToolbarsDockArea DockAreaFromDragPoint(Point point)
        {
            // When toolbars are locked, no dock area accepts a drag, so dragging cannot dock
            // anything.
            if (this.LockToolbars)
                return null;

			// JJD 1/2/06
			// Optimized this method because it was using a new collection
			// index operator each time through the loop
			//
			int dockPosition = 0;
            // The dock areas are tested in array order. The first one that accepts the drag point
            // wins.
            while (dockPosition < 4)
            {
				UltraToolbarsDockArea dockArea = dockAreas[dockPosition];

				if (dockArea != null && dockArea.IsDragOverPoint(point, this.toolbarBeingDragged))
                    return dockArea;

				dockPosition++;
            }

            return null;
        }
        #endregion DockAreaFromDragPoint

        #region ElementEdgeContainingPoint
        // Moved this method from ToolElement.cs here because we need to start the resize using
        // the mouse hook instead of the mouse enter events over items.
        // <summary>
        // Determines which edge of the element if any that the specified point is over.
        // </summary>
        // <param name="element">Element whose DrawRect determines the area within which to test the point</param>
        // <param name="point">Point in client coordinates</param>
        // <returns></returns>
        internal static ToolResizeEdges ElementEdgeContainingPoint(UIElement element, Point point)
        {
            // NOTE - The element must be IProvideToolElementResizeInfo.
            //
            IProvideToolElementResizeInfo resizeInfoProvider = element as IProvideToolElementResizeInfo;

            if (null == resizeInfoProvider)
                return ToolResizeEdges.Undefined;

            // Edges are tested in the order left, right, top, bottom, so a point inside two resize
            // zones, such as a corner, reports the first match.
            if ( resizeInfoProvider.CanResizeWidth && PointInToolResizeArea( ToolResizeEdges.Left, element.Rect, point ) )
                return ToolResizeEdges.Left;

            if (resizeInfoProvider.CanResizeWidth && PointInToolResizeArea(ToolResizeEdges.Right, element.Rect, point))
                return ToolResizeEdges.Right;

            if (resizeInfoProvider.CanResizeHeight && PointInToolResizeArea(ToolResizeEdges.Top, element.Rect, point))
                return ToolResizeEdges.Top;

            if (resizeInfoProvider.CanResizeHeight && PointInToolResizeArea(ToolResizeEdges.Bottom, element.Rect, point))
                return ToolResizeEdges.Bottom;

            return ToolResizeEdges.Undefined;
        }
		#endregion ElementEdgeContainingPoint

        #region EnterHotkeyMode

        internal bool EnterHotkeyMode()
        {
            // refactored into a separate method so 
            // we can also call it from the KeyNavigator

            if ( this.isInHotkeyMode )
                return true;

            // An active edit must end before entering hotkey mode. If the edit refuses to exit,
            // hotkey mode is not entered.
            if ( this.toolBeingEdited != null &&
                 this.ExitEditMode() == false )
                return false;

            this.isInHotkeyMode = true;

            this.DirtyAllElements();

            return true;
        }

        #endregion EnterHotkeyMode

        #region EvaluateToolbarVisibility
        private void EvaluateToolbarVisibility()
        {
			bool hideToolbarsSetting = this.HideToolbarsResolved;

			// Changes are applied only after initialization and only when the resolved setting
			// differs from the last one applied, so repeated calls do nothing.
			if (this.Initialized && hideToolbarsSetting != this.lastHideToolbarsSetting)
			{
				if (hideToolbarsSetting)
				{
					// JJD 2/03/02
					// Exit edit mode if we are in it since the toolbars
					// are no longer visible
					//
					this.ForceExitEditMode();

					// if hiding toolbars, close all popups
					if ( this.popupManager != null )
						this.popupManager.CloseAllPopups();

					// hide all the floating windows
					this.ShowFloatingWindows(false);
				}
				else
				{
					//  show all the floating windows
					this.ShowFloatingWindows(true);
				}

                // Call RefreshDockAreaSize instead of RedoElements
                //
				for (int i = 0; i < 4; i++)
				{
					UltraToolbarsDockArea dockArea = this.dockAreas[i];

					if (dockArea != null)
						dockArea.RefreshDockAreaSize();
				}

				// The setting is recorded only after the windows and dock areas have been updated.
				this.lastHideToolbarsSetting = hideToolbarsSetting;
			}

		}
        #endregion EvaluateToolbarVisibility

        #region ExtendGlass

        private void ExtendGlass(IntPtr handle, int height)
        {
            if (handle == IntPtr.Zero || this.IsDesignMode)
                return;
            
            // Only the top margin is extended. The left, right and bottom frame edges stay at
            // zero.
            NativeWindowMethods.MARGINS margins = new NativeWindowMethods.MARGINS(0, 0, height, 0);
            
            int hr = NativeWindowMethods.DwmExtendFrameIntoClientAreaApi(handle, ref margins);

            // DwmExtendFrameIntoClientArea returns an HRESULT, so only zero (S_OK) counts as
            // success. The height is recorded even when the call fails.
            this.haveExtendedGlass = (hr == 0);
            this.isInitialGlassExtension = false;
            this.lastGlassExtensionHeight = margins.Top;
        } 

        #endregion  // ExtendGlass

        #region ExtendGlassIntoCaption

        private void ExtendGlassIntoCaption(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;

            if (this.IsDesignMode)
                return;

            if (ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.FormDisplayStyleResolved) == false)
                return;

            // In the caption-only case, the extension height is the ribbon's caption area height.
            this.ExtendGlass(handle, Ribbon.Metrics.CaptionAreaHeight);
        } 

        #endregion // ExtendGlassIntoCaption

        #region ExtendGlassIntoNavigationToolbar

        private void ExtendGlassIntoNavigationToolbar(IntPtr handle)
        {
            if (handle == IntPtr.Zero || this.IsDesignMode || this.HasNavigationToolbar == false)
                return;

            if (this.NavigationToolbar.IsOnGlassArea)
            {
                int height = this.NavigationToolbar.Height;

                // When a ribbon is present, the glass also covers its caption area above the
                // navigation toolbar.
                if (this.HasRibbon)
                    height += this.Ribbon.Metrics.CaptionAreaHeight;

                this.ExtendGlass(handle, height);
            }
        }

        #endregion  // ExtendGlassIntoNavigationToolbar

        #region ExtendGlassIntoRibbon

        private void ExtendGlassIntoRibbon(IntPtr handle)
        {
            if (handle == IntPtr.Zero || this.IsDesignMode || this.HasRibbon == false)
                return;

            int height = this.Ribbon.RibbonContainer.CalculateGlassRect().Height;

            // We only need to extend the frame if there was a change 
            if (height <= this.lastGlassExtensionHeight)
                return;

            if (this.Ribbon.IsOnGlassArea)
            {
                // By default the extension is one pixel shorter than the glass rect. Only on the
                // first extension, for the RibbonWithToolbars and RibbonWithStatusBar display
                // styles, it is one pixel taller instead. For example, a glass rect of 100 gives
                // 99 normally and 101 in that initial case.
                int heightAdjust = -1;

                if (this.isInitialGlassExtension)
                {
                    FormDisplayStyle formDisplayStyle = this.initialFormDisplayStyle;

                    if (formDisplayStyle == FormDisplayStyle.RibbonWithToolbars || formDisplayStyle == FormDisplayStyle.RibbonWithStatusBar)
                        heightAdjust = 1;
                }

                this.ExtendGlass(handle, height + heightAdjust);
            }
        }

        #endregion  // ExtendGlassIntoRibbon

        #region ForceRecreateHandle

        /// <summary>
        /// Returns true only if the non-public RecreateHandle call succeeded. Returns false after
        /// falling back to the ShowInTaskbar toggle.
        /// </summary>
        private static bool ForceRecreateHandle(Form control)
        {
            try
            {
                BindingFlags flags = (BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.InvokeMethod);
                // RecreateHandle is not public, so it is invoked through reflection. This can
                // throw under partial trust or if the method cannot be found.
                control.GetType().InvokeMember("RecreateHandle", flags, null, control, null);

                return true;
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (MissingMethodException)
            {
                // if we couldn't access the method then toggle the ShowInTaskBar
                // to cause the form's handle to be recreated
            }

            // Toggling ShowInTaskbar twice leaves the value unchanged, but each change makes
            // Windows Forms recreate the form's handle. This is the fallback when RecreateHandle
            // cannot be invoked through reflection.
            control.ShowInTaskbar = !control.ShowInTaskbar;
            control.ShowInTaskbar = !control.ShowInTaskbar;

            return false;
        }
        #endregion  // ForceRecreateHandle

		#region ForwardMouseHookMessageToFloatingWindow
        internal static void ForwardMouseHookMessageToFloatingWindow(UltraToolbarsManager.MouseHookEventArgs e, FloatingToolbarWindowBase floatingWindow)
        {
            //
            if (floatingWindow == null || floatingWindow.IsDisposed || floatingWindow.Disposing)
                return;

            // translate the screen point into floting window point coordinate space
            Point point;

            // The hook reports screen coordinates, so the point is converted to the floating
            // window's client space.
            point = floatingWindow.PointToClient(e.Point);

            // build a mousevents collection for the floating window to process
            // Changed the way the IFloatingToolbarWindow.ForwardMouseXXXMessage(..) work. The clicks is
            // not suppressed now so instead of passing System.Windows.Forms.MouseEventArgs here pass
            // just the mouse button.
            //
            //	ClickCount doesn't seem to have any impact for MouseUp as we reset in that case
            System.Windows.Forms.MouseEventArgs mouseEvents =
                new System.Windows.Forms.MouseEventArgs(GetMouseButtonFromMouseMessage(e.MessageId), 1, point.X, point.Y, 0);

            // Mouse actions other than down, up and move are not forwarded.
            switch ( GetMouseActionFromMouseMessage( e ) )
            {
                case MouseAction.MouseDown:
                    floatingWindow.ForwardMouseDownMessage(mouseEvents);
                    break;

                case MouseAction.MouseUp:
                    floatingWindow.ForwardMouseUpMessage(mouseEvents);
                    break;

                case MouseAction.MouseMove:
                    floatingWindow.ForwardMouseMoveMessage(mouseEvents);
                    break;
            }
		}
		#endregion ForwardMouseHookMessageToFloatingWindow

		#region GetAvailableContainers

		internal Control[] GetAvailableContainers()
		{
			IDesignerHost host = this.DesignerHost;

			// Outside the designer there are no containers to offer, so an empty array is
			// returned.
			if (host == null)
				return new Control[]{};

			// first get a list of all the control containers in the collection

			Control control;
			UltraToolbarsManager manager;

			int count = host.Container.Components.Count;

			int containerCount = 0, managerCount = 0;

			Control[] containers = new Control[count];
			UltraToolbarsManager[] managers = new UltraToolbarsManager[count];

			for (int i = 0; i < count; i++)
			{
				control = host.Container.Components[i] as Control;

				if (control == null)
				{
					manager = host.Container.Components[i] as UltraToolbarsManager;

					if (manager != null && manager != this)
					{
						managers[managerCount++] = manager;
					}
				}
				else if (!(control is Infragistics.Win.UltraWinDock.IDockingArea))
				{
					if (control is IContainerControl ||
						control is ContainerControl)
					{
						containers[containerCount++] = control;
					}
				}
			}

			// next remove from the list all the container that are
			// already being used as dock window parents (within
			// previously added Ultra Toolbar managers)
			//
			int duplicateCount = 0;

			for (int i = 0; i < managerCount; i++)
			{
				for (int j = 0; j < containerCount; j++)
				{
					// Containers already used as DockWithinContainer by another toolbars manager
					// are removed, so two managers never share one.
					if (managers[i].DockWithinContainer == containers[j])
					{
						containers[j] = null;
						duplicateCount++;
					}
				}
			}

			// now copy the nonduplicate nulls over
			//
			int ndx = 0;
			// The result array is sized to the remaining non-null containers, and the order of the
			// components is kept.
			int resultCount = containerCount - duplicateCount;
			Control[] validContainers = new Control[resultCount];

			if (resultCount > 0)
			{
				for (int i = 0; i < containerCount; i++)
				{
					if (null != containers[i])
					{
						validContainers[ndx] = containers[i];
						ndx++;
					}
				}
			}

			return validContainers;
		}
		#endregion GetAvailableContainers
		#endregion Private Methods
    }
    #endregion UltraToolbarsManager Class
}
