/*
 * Shows a form's native system menu and uses two one-shot timers set to the system double-click
 * time: one tells a second click on the control box from a first, the other delays the menu of a
 * minimized MDI child. It also fills appearance requests for the form, its dock areas, control
 * box, caption buttons and MDI parent menu bar. Each appearance method layers role styles, form
 * style settings and fixed defaults, and each layer clears the flags it filled. It switches the
 * form between standard and custom display styles by creating, activating or deactivating a form
 * subclasser under asserted permissions. For an MDI container it removes the parent's native menu
 * while the active child is maximized, keeping it in cachedParentMenu for RestoreMenus;
 * cachedMdiChildWindowState limits that work to real state changes.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;
using Infragistics.Win.AppStyling;
using System.ComponentModel.Design;
using Infragistics.Win.UltraMessageBox;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinForm
{
    /// <summary>
    /// Manages the appearance of the borders and caption areas of forms.
    /// </summary>
    public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
    {
        /// <summary>
        /// Shows the menu at info.screenPoint through TrackPopupMenuEx in return-command mode, then
        /// sends the chosen item to the form as WM_SYSCOMMAND so the form's own handling carries it
        /// out. Any SecurityException raised along the way is swallowed, and the call then shows
        /// nothing.
        /// </summary>
        internal void ShowSystemMenu(ShowSystemMenuInfo info)
        {
            try
            {
                // Without a created handle there is no window to attach the menu to, and reading
                // Handle would force the handle to be created.
                if (info.form == null || !info.form.IsHandleCreated)
                    return;

                // a click on the control box while the double click timer runs is the second click
                if (info.controlBox && controlBoxTimer != null && controlBoxTimer.Enabled)
                {
                    // The timer runs only after a control-box menu has closed, so a click inside
                    // that window is taken as the second click of a double click and shows no
                    // menu.
                    controlBoxTimer.Stop();
                    return;
                }

                // a minimized mdi child waits for the double click time before showing the menu
                if (!info.force && info.form.IsMdiChild && info.form.WindowState == System.Windows.Forms.FormWindowState.Minimized)
                {
                    // A repeat request during the wait is ignored; the tick handler shows the info
                    // cached by the first request.
                    if (minimizedMdiChildTimer != null && minimizedMdiChildTimer.Enabled)
                        return;

                    // minimizedMdiChildTimer_Tick replays this cached info with force set, and
                    // force skips this branch on the replay.
                    cachedShowSystemMenuInfo = info;
                    StartMinimizedMdiChildDoubleClickTimer();
                    return;
                }

                IntPtr formHandle = info.form.Handle;
                // Passing false to GetSystemMenu returns the menu the window currently uses rather
                // than resetting it.
                IntPtr systemMenu = NativeWindowMethods.GetSystemMenuApi(formHandle, false);

                // TPM_RETURNCMD
                uint flags = 256u;

                // TPM_BOTTOMALIGN
                if (info.showMenuUp)
                    flags |= 32u;

                // Because of the return-command flag, TrackPopupMenuEx returns the chosen item's
                // id, or zero when the menu is dismissed without a choice, so no command is sent
                // in that case.
                uint command;

                // With an empty exclusion rectangle no TPMPARAMS is passed. Otherwise the
                // rectangle goes in rcExclude, and the menu is positioned so that it does not
                // cover that area.
                if (info.exclusionRect.IsEmpty)
                {
                    command = NativeWindowMethods.TrackPopupMenuExApi(systemMenu, flags, info.screenPoint.X, info.screenPoint.Y, formHandle, IntPtr.Zero);
                }
                else
                {
                    NativeWindowMethods.TPMPARAMS tpmParams = new NativeWindowMethods.TPMPARAMS();
                    tpmParams.rcExclude = new NativeWindowMethods.RECT(info.exclusionRect);
                    // cbSize must hold the marshalled size of the structure, or the native call
                    // will not read it.
                    tpmParams.cbSize = Marshal.SizeOf(typeof(NativeWindowMethods.TPMPARAMS));

                    // The structure is copied into unmanaged memory because the call takes a
                    // pointer, and the finally block frees that memory even if the call throws.
                    IntPtr tpmParamsPtr = Marshal.AllocHGlobal(tpmParams.cbSize);

                    try
                    {
                        Marshal.StructureToPtr(tpmParams, tpmParamsPtr, false);
                        command = NativeWindowMethods.TrackPopupMenuExApi(systemMenu, flags, info.screenPoint.X, info.screenPoint.Y, formHandle, tpmParamsPtr);
                    }
                    finally
                    {
                        if (tpmParamsPtr != IntPtr.Zero)
                            Marshal.FreeHGlobal(tpmParamsPtr);
                    }
                }

                // Kept in cachedShowSystemMenuInfo after the menu has closed;
                // minimizedMdiChildTimer_Tick reads this field when it fires.
                cachedShowSystemMenuInfo = info;

                // The timer starts only after TrackPopupMenuEx returns, so the double-click window
                // is measured from the moment the menu closes.
                if (info.controlBox)
                    StartControlBoxDoubleClickTimer();

                // WM_SYSCOMMAND
                if (command != 0u)
                    NativeWindowMethods.SendMessageApi(formHandle, 274, new IntPtr((long)command), IntPtr.Zero);
            }
            catch (SecurityException)
            {
            }
        }

        /// <summary>
        /// Creates the timer on first use with the system double-click time as its interval, and
        /// restarts it on every call. The tick handler stops it, so each start fires at most once.
        /// </summary>
        private void StartControlBoxDoubleClickTimer()
        {
            if (controlBoxTimer == null)
            {
                controlBoxTimer = Utilities.CreateTimer(container);
                controlBoxTimer.Interval = SystemInformation.DoubleClickTime;
                controlBoxTimer.Tick += new EventHandler(controlBoxTimer_Tick);
            }

            controlBoxTimer.Start();
        }

        /// <summary>
        /// Stopping on the first tick makes the timer a one-shot window. While it is Enabled,
        /// ShowSystemMenu treats a control-box click as a second click.
        /// </summary>
        private void controlBoxTimer_Tick(object sender, EventArgs e)
        {
            controlBoxTimer.Stop();
        }

        /// <summary>
        /// Follows the same lazy, one-shot pattern as the control-box timer, but for deferring the
        /// menu of a minimized MDI child.
        /// </summary>
        private void StartMinimizedMdiChildDoubleClickTimer()
        {
            if (minimizedMdiChildTimer == null)
            {
                minimizedMdiChildTimer = Utilities.CreateTimer(container);
                minimizedMdiChildTimer.Interval = SystemInformation.DoubleClickTime;
                minimizedMdiChildTimer.Tick += new EventHandler(minimizedMdiChildTimer_Tick);
            }

            minimizedMdiChildTimer.Start();
        }

        /// <summary>
        /// When the wait ends, the deferred menu is shown only if the form is still a minimized MDI
        /// child. Setting force keeps ShowSystemMenu from deferring it again. In every other case
        /// the cached info is dropped.
        /// </summary>
        private void minimizedMdiChildTimer_Tick(object sender, EventArgs e)
        {
            minimizedMdiChildTimer.Stop();

            // A null cache means no menu was deferred, for example when the tick follows a menu
            // that was already shown.
            if (cachedShowSystemMenuInfo == null)
                return;

            if (cachedShowSystemMenuInfo.form.IsMdiChild && cachedShowSystemMenuInfo.form.WindowState == System.Windows.Forms.FormWindowState.Minimized)
            {
                cachedShowSystemMenuInfo.force = true;
                ShowSystemMenu(cachedShowSystemMenuInfo);
                return;
            }

            cachedShowSystemMenuInfo = null;
        }

        /// <summary>
        /// Applies the resolved display style when it differs from currentFormDisplayStyle. Rounded
        /// and ribbon styles act on the managed form and need a form subclasser. Standard acts on
        /// the form recorded in formDisplayStyleForm and tears the custom style down. The style is
        /// recorded through SetCurrentFormDisplayStyle only when a branch succeeds.
        /// </summary>
        internal void SynchronizeFormBorderStyle(bool initializing)
        {
            if (form == null)
                return;

            if (!CanInitializeRoundedForm)
                return;

            FormDisplayStyle displayStyle = this.FormStyleSettings.FormDisplayStyleResolved;

            // Comparing with the recorded style makes repeated calls cheap, and a failed earlier
            // switch is retried because the recorded style did not change.
            if (displayStyle == currentFormDisplayStyle)
                return;

            // For Standard, the form to restore is the one held by the weak reference. If that
            // form was collected, or no custom style was ever applied, there is nothing to undo
            // and the method returns.
            Form targetForm;
            if (displayStyle != FormDisplayStyle.Standard)
                targetForm = form;
            else
                targetForm = formDisplayStyleForm != null ? formDisplayStyleForm.Target as Form : null;

            if (targetForm == null || !targetForm.IsHandleCreated)
                return;

            // The size is kept only at run time when moving between two non-standard styles. For
            // example, RoundedSizable to RoundedFixed keeps the current size, while Standard to
            // RoundedSizable restores the captured size below.
            bool keepSize = !IsDesignMode &&
                currentFormDisplayStyle != FormDisplayStyle.Standard &&
                displayStyle != FormDisplayStyle.Standard;

            // The client size is captured before the frame changes, so it can be put back once the
            // new style is in place.
            Size clientSize = targetForm.ClientSize;

            // Layout is suspended so that the padding and size changes below cause a single layout
            // at ResumeLayout(true).
            targetForm.SuspendLayout();

            switch (displayStyle)
            {
                case FormDisplayStyle.RoundedSizable:
                case FormDisplayStyle.RoundedFixed:
                case FormDisplayStyle.StandardWithRibbon:
                    {
                        // VerifyPermission checks for unmanaged code and safe top-level window
                        // permissions. Any exception, from that check or from the steps after it,
                        // is swallowed and leaves the recorded style unchanged, so the size is not
                        // restored.
                        PermissionSet permissions = new PermissionSet(null);
                        permissions.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                        permissions.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));

                        try
                        {
                            FormManagerUtilities.VerifyPermission(permissions);

                            // The subclasser is created here if it is missing. When the style
                            // draws its own glass area, an existing subclasser is not activated
                            // yet; the parameterless call at the end of this block activates it
                            // after the style, region and elements have been updated.
                            CheckIfFormSubclasserNeeded(FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(displayStyle));

                            // Without a subclasser the style is not recorded, so a later call will
                            // try the switch again.
                            if (formSubClasser != null)
                            {
                                targetForm.Padding = Padding.Empty;
                                // The form is held through a weak reference so that a later switch
                                // to Standard can find it without keeping it alive.
                                formDisplayStyleForm = new WeakReference(targetForm);
                                SetCurrentFormDisplayStyle(displayStyle);
                                UpdateFormRegion();
                                DirtyAllElements();
                                RefreshStatusBar();
                                RefreshPreferredViewStyleOnSiblingComponents();
                                CheckIfFormSubclasserNeeded();
                            }
                        }
                        catch
                        {
                        }
                        break;
                    }
                case FormDisplayStyle.Standard:
                    {
                        // During initialization the switch to Standard is skipped entirely. The
                        // recorded style keeps its old value, and a later call performs the
                        // switch.
                        if (!initializing)
                        {
                            PermissionSet permissions = new PermissionSet(null);
                            permissions.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                            permissions.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));

                            try
                            {
                                // The assert lets the demand succeed even when callers lack these
                                // permissions, while the demand still fails if this code itself
                                // lacks them. A failure falls into the empty catch.
                                permissions.Assert();
                                permissions.Demand();

                                // This call comes before the style is recorded. The resolved style
                                // is already Standard at this point, so the call deactivates the
                                // form subclasser.
                                CheckIfFormSubclasserNeeded();
                                formDisplayStyleForm = null;
                                SetCurrentFormDisplayStyle(displayStyle);
                                UpdateFormRegion();
                                DirtyAllElements();
                                RefreshStatusBar();
                                // Removes any glass that was extended into the caption while the
                                // custom style was active.
                                RemoveGlass(targetForm.Handle);
                            }
                            catch
                            {
                            }
                        }
                        break;
                    }
            }

            // Only when the switch succeeded is the size restored; a failed switch leaves the form
            // as it was, its layout resumed.
            if (currentFormDisplayStyle == displayStyle)
            {
                // Example: a form with a 400x300 client size that switches to RoundedSizable gets
                // an outer Size of 400x300. Switching back to Standard sets ClientSize to 400x300
                // again, and the standard frame is added around it.
                if (!keepSize)
                {
                    if (displayStyle == FormDisplayStyle.Standard)
                        targetForm.ClientSize = clientSize;
                    else
                        targetForm.Size = clientSize;
                }
            }

            // ResumeLayout runs on every path, including a failed switch, so layout is never left
            // suspended.
            targetForm.ResumeLayout(true);

            // These follow-up steps run whether or not the switch succeeded.
            SynchronizeToolbarFormBorderStyle();
            HookGlowManager();
            InvalidateOverlayControl();
        }

        /// <summary>
        /// Resolves the appearance of the component.
        /// </summary>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // A null role skips both role steps, so only the default back and fore colors can be
            // filled.
            ResolveAppearance(null, ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Fills requested properties from the role, when the resolution order allows it, and then
        /// from the component's defaults. A property counts as filled only if HasPropertyBeenSet
        /// reports it; each default that is applied also clears its flag, telling the caller that
        /// nothing more is needed for it.
        /// </summary>
        internal void ResolveAppearance(UIRole role, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo order = UltraFormStyleUtils.GetResolutionOrder(this);

            if (role != null && order.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (role != null && order.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // Example: if BackColor is requested and neither the caller nor the role set it, it
            // becomes DefaultBackColor and its flag is removed. A BackColor set earlier is left as
            // it is, and its flag stays as the earlier step left it.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = DefaultBackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = DefaultForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        /// <summary>
        /// Only two defaults apply: a transparent back color and ControlBoxImage as the background
        /// image, each used only when not already set. Every other requested flag is left for the
        /// caller.
        /// </summary>
        internal void ResolveControlBoxAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearanceData.BackColor = Color.Transparent;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.ImageBackground) != 0 && !appearanceData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
            {
                appearanceData.ImageBackground = ControlBoxImage;
                requestedProps &= ~AppearancePropFlags.ImageBackground;
            }
        }

        /// <summary>
        /// Resolves through the dock area's own role and docked position.
        /// </summary>
        internal void ResolveDockAreaAppearance(UltraFormDockArea dockArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UIRole role = dockArea.UIRole;
            ResolveDockAreaAppearanceHelper(role, dockArea.DockedPosition, ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Layers, in order: the role when styles come first, the form style settings' background
        /// appearances, the role when styles come after, MSColors gradient defaults, and finally
        /// the general defaults from ResolveAppearance.
        /// </summary>
        private void ResolveDockAreaAppearanceHelper(UIRole role, DockedPosition dockedPosition, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            ResolutionOrderInfo order = UltraFormStyleUtils.GetResolutionOrder(this);

            if (order.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (order.UseControlInfo)
            {
                // Only background properties are offered to the form style settings. Example: with
                // BackColor and ForeColor requested, only BackColor goes to the settings
                // appearances, and ForeColor is held out for the later layers.
                AppearancePropFlags backgroundProps = AppearancePropFlags.BackColor | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle | AppearancePropFlags.BackHatchStyle;
                AppearancePropFlags requestedBackgroundProps = backgroundProps & requestedProps;
                requestedProps &= ~backgroundProps;

                // The border appearance is offered first, then the active caption appearance when
                // the caption is drawn as active, and then the caption appearance.
                if (this.FormStyleSettings.HasFormBorderAppearance)
                    this.FormStyleSettings.FormBorderAppearance.MergeData(ref appearance, ref requestedBackgroundProps);

                if (DrawCaptionAsActive && this.FormStyleSettings.HasCaptionAreaActiveAppearance)
                    this.FormStyleSettings.CaptionAreaActiveAppearance.MergeData(ref appearance, ref requestedBackgroundProps);

                if (this.FormStyleSettings.HasCaptionAreaAppearance)
                    this.FormStyleSettings.CaptionAreaAppearance.MergeData(ref appearance, ref requestedBackgroundProps);

                // Background flags still set after the merges are returned to the request so that
                // the later layers can fill them.
                requestedProps |= requestedBackgroundProps;
            }

            if (order.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            // The gradient defaults are used only when MSColors exists. Without it, BackColor is
            // filled by the final ResolveAppearance call from DefaultBackColor, while BackColor2
            // and the gradient style and alignment stay requested.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) && MSColors != null)
            {
                appearance.BackColor = MSColors.DockAreaGradientDark;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && MSColors != null)
            {
                appearance.BackColor2 = MSColors.DockAreaGradientLight;
                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && MSColors != null)
            {
                appearance.BackGradientStyle = GradientStyle.Horizontal;
                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) && MSColors != null)
            {
                appearance.BackGradientAlignment = GradientAlignment.Form;
                requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
            }

            // The closing call supplies DefaultBackColor and DefaultForeColor for anything still
            // unset.
            ResolveAppearance(role, ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Runs up to six phases on one shared phaseInfo: Initial, Pressed (only when pressed),
        /// HotTrack (only when active), Tool, ToolOwner and Final. A phase runs only while flags
        /// remain, and the method returns at once when nothing is requested.
        /// </summary>
        internal void ResolveCaptionButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role, bool drawAsActive, bool drawAsPressed, bool isActiveTool, bool isMaximizedMdiChild, UIElementButtonStyle buttonStyle, int menuID, object context)
        {
            if (requestedProps == 0)
                return;

            // A null role falls back to the component's Base role; the resolution order from that
            // lookup is not used here.
            if (role == null)
            {
                ResolutionOrderInfo order;
                role = StyleUtilities.GetRole(ComponentRole, "Base", out order);
            }

            UIRole toolRole = null;

            ResolveAppearancePhaseInfo phaseInfo = new ResolveAppearancePhaseInfo(role, toolRole, drawAsActive, drawAsPressed, isActiveTool, isMaximizedMdiChild, (SystemButtonId)menuID, buttonStyle, context);

            // the font size is only resolved from the tool owner on
            AppearancePropFlags fontSizeProps = requestedProps & AppearancePropFlags.FontSize;
            // Example: a request for ForeColor and FontSize shows only ForeColor to the first four
            // phases, while ToolOwner and Final see FontSize together with whatever ForeColor flag
            // remains.
            requestedProps &= ~AppearancePropFlags.FontSize;

            if (requestedProps != 0)
            {
                phaseInfo.SetPhase(AppearanceResolutionPhase.Initial);
                ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            // The Pressed phase runs before HotTrack when a button is both pressed and drawn as
            // active.
            if (drawAsPressed && requestedProps != 0)
            {
                phaseInfo.SetPhase(AppearanceResolutionPhase.Pressed);
                ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            if (drawAsActive && requestedProps != 0)
            {
                phaseInfo.SetPhase(AppearanceResolutionPhase.HotTrack);
                ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            if (requestedProps != 0)
            {
                phaseInfo.SetPhase(AppearanceResolutionPhase.Tool);
                ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            requestedProps |= fontSizeProps;

            if (requestedProps != 0)
            {
                phaseInfo.SetPhase(AppearanceResolutionPhase.ToolOwner);
                ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }

            if (requestedProps != 0)
            {
                phaseInfo.SetPhase(AppearanceResolutionPhase.Final);
                ResolveCaptionButtonAppearancePhase(ref phaseInfo, ref appearance, ref requestedProps);
            }
        }

        /// <summary>
        /// Puts back the parent menu that CheckMdiChildWindowState saved and notes it in
        /// lastRestoredParentMenu. The cache is cleared even if SetMenu throws, so each saved menu
        /// is restored at most once. Resetting the cached child state to Normal makes a maximized
        /// child count as a change on the next check.
        /// </summary>
        internal void RestoreMenus()
        {
            if (cachedParentMenu != IntPtr.Zero)
            {
                try
                {
                    lastRestoredParentMenu = cachedParentMenu;
                    NativeWindowMethods.SetMenuApi(FindContainer().Handle, cachedParentMenu);
                    DirtyChildElements();
                }
                catch
                {
                }

                cachedParentMenu = IntPtr.Zero;
            }

            cachedMdiChildWindowState = System.Windows.Forms.FormWindowState.Normal;
        }

        /// <summary>
        /// Returns false only for the bottom dock area of a maximized form that is not an MDI child
        /// and whose bounds fill the screen. Every other case, including a missing form, returns
        /// true.
        /// </summary>
        internal bool ShouldIncludeResizeArea(DockedPosition position)
        {
            if (position != DockedPosition.Bottom)
                return true;

            if (FormWindowState != System.Windows.Forms.FormWindowState.Maximized)
                return true;

            Form currentForm = Form;

            if (currentForm == null)
                return true;

            if (currentForm.IsMdiChild)
                return true;

            return !IsFullScreen(currentForm.Bounds);
        }

        /// <summary>
        /// While initializing or loading, the refresh is only flagged in
        /// delayedRefreshGlassRequired for a later pass. Otherwise glass is extended into the
        /// caption only when glass is supported and the display style draws its own glass; in every
        /// other case it is removed. The form region is then updated.
        /// </summary>
        internal void RefreshGlass()
        {
            if (Initializing || Loading)
            {
                delayedRefreshGlassRequired = true;
                return;
            }

            Form currentForm = Form;

            if (currentForm == null || !currentForm.IsHandleCreated)
                return;

            if (this.FormStyleSettings.IsGlassSupportedResolved)
            {
                if (FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.FormStyleSettings.FormDisplayStyleResolved))
                    ExtendGlassIntoCaption(currentForm.Handle);
                else
                    RemoveGlass(currentForm.Handle);
            }
            else
            {
                RemoveGlass(currentForm.Handle);
            }

            UpdateFormRegion();
        }

        internal void CloseForm()
        {
            if (Form != null)
                Form.Close();
        }

        /// <summary>
        /// Resolves the appearance of the main menu bar of an mdi parent form.
        /// </summary>
        public void ResolveMdiParentMainMenuBarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Layers, in order: the role when styles come first; the maximized MDI child caption
            // appearance from the form style settings, when control info is used; the role when
            // styles come after; and finally the toolbar defaults.
            ResolutionOrderInfo order = UltraFormStyleUtils.GetResolutionOrder(this);
            UIRole role = UltraFormStyleUtils.GetRole(this, UltraFormStyleUtils.Role.UltraFormMdiParentMenuBar);

            if (order.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (order.UseStyleBefore)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            if (order.UseControlInfo)
            {
                if (HasFormStyleSettings && this.FormStyleSettings.HasMaximizedMdiChildFormCaptionAreaAppearance)
                    this.FormStyleSettings.MaximizedMdiChildFormCaptionAreaAppearance.MergeData(ref appearance, ref requestedProps);

                ResolveToolbarAppearanceManagerSettings(ref appearance, ref requestedProps);
            }

            if (order.UseStyleAfter)
                role.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

            ResolveToolbarAppearanceDefaults(ref appearance, ref requestedProps);
        }

        internal void ResolveToolbarAppearanceManagerSettings(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        /// <summary>
        /// Fills properties that are still unset with values chosen by the resolved style. With
        /// MSColors present, ScenicRibbon starts the gradient with the light color and ends it with
        /// the dark one, and every other style does the reverse. Without MSColors, only BackColor,
        /// BorderColor3DBase and ForeColor are filled.
        /// </summary>
        internal void ResolveToolbarAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraFormStyle style = StyleResolved;

            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                if (MSColors != null)
                {
                    if (style == UltraFormStyle.ScenicRibbon)
                        appearance.BackColor = MSColors.MainMenuBarGradientLight;
                    else
                        appearance.BackColor = MSColors.MainMenuBarGradientDark;
                }
                else
                {
                    appearance.BackColor = DefaultBackColor;
                }

                requestedProps &= ~AppearancePropFlags.BackColor;

                // BorderColor3DBase is defaulted only when BackColor was defaulted in this same
                // call; if BackColor came from an earlier layer, BorderColor3DBase stays
                // requested.
                if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
                {
                    appearance.BorderColor3DBase = DefaultBackColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }
            }

            if ((requestedProps & AppearancePropFlags.BackColor2) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) && MSColors != null)
            {
                if (style == UltraFormStyle.ScenicRibbon)
                    appearance.BackColor2 = MSColors.MainMenuBarGradientDark;
                else
                    appearance.BackColor2 = MSColors.MainMenuBarGradientLight;

                requestedProps &= ~AppearancePropFlags.BackColor2;
            }

            // Example: WindowsVista gets GlassTop37Bright with Element alignment, ScenicRibbon
            // gets Vertical with Element alignment, Office2013 gets no gradient with Client
            // alignment, and any other style gets Horizontal with Client alignment.
            if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) && MSColors != null)
            {
                if (style == UltraFormStyle.WindowsVista)
                    appearance.BackGradientStyle = GradientStyle.GlassTop37Bright;
                else if (style == UltraFormStyle.ScenicRibbon)
                    appearance.BackGradientStyle = GradientStyle.Vertical;
                else if (style == UltraFormStyle.Office2013)
                    appearance.BackGradientStyle = GradientStyle.None;
                else
                    appearance.BackGradientStyle = GradientStyle.Horizontal;

                requestedProps &= ~AppearancePropFlags.BackGradientStyle;
            }

            if ((requestedProps & AppearancePropFlags.BackGradientAlignment) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) && MSColors != null)
            {
                if (style == UltraFormStyle.WindowsVista || style == UltraFormStyle.ScenicRibbon)
                    appearance.BackGradientAlignment = GradientAlignment.Element;
                else
                    appearance.BackGradientAlignment = GradientAlignment.Client;

                requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
            }

            // Only WindowsVista gets white text; every other style gets DefaultForeColor.
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                if (style == UltraFormStyle.WindowsVista)
                    appearance.ForeColor = Color.White;
                else
                    appearance.ForeColor = DefaultForeColor;

                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        /// <summary>
        /// For an MDI container, the window state is rechecked when the previous active child is
        /// still alive and still active, or when no child is active. A change to a different child,
        /// or a first child becoming active, does nothing here.
        /// </summary>
        internal void VerifyActiveMdiChildHasChanged(Form previousActiveMdiChild)
        {
            Form currentForm = Form;

            if (currentForm == null || !currentForm.IsMdiContainer)
                return;

            Form activeMdiChild = currentForm.ActiveMdiChild;

            if (previousActiveMdiChild != null &&
                !previousActiveMdiChild.IsDisposed &&
                !previousActiveMdiChild.Disposing &&
                currentForm.ActiveMdiChild == previousActiveMdiChild)
            {
                CheckMdiChildWindowState();
                return;
            }

            if (activeMdiChild == null)
                CheckMdiChildWindowState();
        }

        /// <summary>
        /// Creates the accessible object for the specified object.
        /// </summary>
        protected internal virtual AccessibleObject CreateAccessibilityInstance(object relatedObject)
        {
            // Chooses the accessible object by the type of relatedObject. An object array is read
            // as a context value, then the settings, then a button index, and the index is read
            // only for CaptionButton. Any other type or context returns null.
            if (relatedObject is UltraFormDockArea)
                return new DockAreaAccessibleObject(relatedObject as UltraFormDockArea);

            if (relatedObject is FormStyleSettings)
                return new FormStyleSettings.UltraFormAreaAccessibleObject(relatedObject as FormStyleSettings).AccessibleObject;

            if (relatedObject is object[])
            {
                object[] contextInfo = relatedObject as object[];

                if (contextInfo[0] is FormStyleSettings.UltraFormAccessibleObjectContext)
                {
                    switch ((FormStyleSettings.UltraFormAccessibleObjectContext)contextInfo[0])
                    {
                        case FormStyleSettings.UltraFormAccessibleObjectContext.CaptionArea:
                            return new FormStyleSettings.UltraFormCaptionAreaAccessibleObject(contextInfo[1] as FormStyleSettings).AccessibleObject;
                        case FormStyleSettings.UltraFormAccessibleObjectContext.CaptionButton:
                            return new FormStyleSettings.UltraFormCaptionButtonAccessibleObject(contextInfo[1] as FormStyleSettings, (int)contextInfo[2]).AccessibleObject;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the window state of the associated form.
        /// </summary>
        protected internal virtual System.Windows.Forms.FormWindowState FormWindowState
        {
            get
            {
                // With no form attached this reports Normal, so callers such as
                // ShouldIncludeResizeArea treat a missing form as not maximized.
                if (form == null)
                    return System.Windows.Forms.FormWindowState.Normal;

                return form.WindowState;
            }
        }

        /// <summary>
        /// Invoked when the initialization of the component begins.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

        /// <summary>
        /// Invoked when the initialization of the component ends.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        private void CheckForFillControl(Control containerControl)
        {
            // Acts only at design time after initialization, and only when the designer for this
            // component implements IFormManagerDesigner; if any of these is missing, the method
            // returns silently.
            if (!DesignMode || !Initialized)
                return;

            IDesignerHost designerHost = DesignerHost;

            if (designerHost == null)
                return;

            IFormManagerDesigner designer = designerHost.GetDesigner(this) as IFormManagerDesigner;

            if (designer == null)
                return;

            designer.CheckForFillControl(containerControl);
        }

        private void CheckIfMdiClientSubclasserNeeded(Form form)
        {
            // Needed only for this manager's own live MDI container with a created handle, outside
            // design mode. The method acts only when that differs from whether subclassers exist:
            // it creates them when needed and absent, and deactivates them when present and not
            // needed. Example: two calls on the same live container create them once, and the
            // second call returns early.
            bool needed = false;

            if (form != null &&
                form == this.form &&
                form.IsMdiContainer &&
                !form.Disposing &&
                !form.IsDisposed &&
                form.IsHandleCreated &&
                !DesignMode)
            {
                needed = true;
            }

            if (!needed)
            {
                if (mdiClientSubClasser == null)
                    return;
            }
            else if (mdiClientSubClasser != null)
            {
                return;
            }

            try
            {
                PermissionSet permissions = new PermissionSet(null);
                permissions.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                permissions.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));

                // The assert is made only when Utilities.CanAssert allows it. Any exception from
                // the subclasser calls is swallowed.
                if (Utilities.CanAssert)
                    permissions.Assert();

                if (!needed)
                    DeactivateMdiSubClassers();
                else
                    CreateMdiSubClassers(form);

                PermissionSet.RevertAssert();
            }
            catch
            {
            }
        }

        private void CheckIfFormSubclasserNeeded()
        {
            // Without skipActivation, an existing subclasser is activated again.
            CheckIfFormSubclasserNeeded(false);
        }

        /// <summary>
        /// Needed whenever a form is attached and the resolved style is not Standard. When it is
        /// needed and a FormSubClasser exists, that subclasser is activated unless skipActivation
        /// is set, and nothing is created. When needed and absent, one is created. When not needed
        /// and present, it is deactivated. A subclasser that is not a FormSubClasser falls through
        /// to creation.
        /// </summary>
        internal void CheckIfFormSubclasserNeeded(bool skipActivation)
        {
            bool needed = false;

            if (form != null && this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard)
                needed = true;

            if (!needed)
            {
                if (formSubClasser == null)
                    return;
            }
            else
            {
                FormSubClasser subClasser = formSubClasser as FormSubClasser;

                if (subClasser != null)
                {
                    if (!skipActivation)
                        subClasser.Activate();

                    return;
                }
            }

            try
            {
                PermissionSet permissions = new PermissionSet(null);
                permissions.AddPermission(new SecurityPermission(SecurityPermissionFlag.UnmanagedCode));
                permissions.AddPermission(new UIPermission(UIPermissionWindow.SafeTopLevelWindows));
                permissions.Assert();

                if (!needed)
                    DeactivateFormSubClasser();
                else
                    CreateFormSubClasser();

                PermissionSet.RevertAssert();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Acts only when the active child's state differs from cachedMdiChildWindowState.
        /// Maximizing the child in a rounded form saves the parent's native menu and removes it;
        /// any other state, no active child, or a form that is not rounded restores the menu
        /// through RestoreMenus.
        /// </summary>
        private void CheckMdiChildWindowState()
        {
            Form activeMdiChild = ActiveMdiChildForm;

            if (activeMdiChild == null || !IsFormRounded)
            {
                RestoreMenus();
                DirtyChildElements();
                return;
            }

            if (activeMdiChild.WindowState == cachedMdiChildWindowState)
                return;

            if (formStyleSettings != null)
            {
                // Example: Normal to Maximized and Maximized to Minimized both notify the
                // settings, while Normal to Minimized does not.
                if (cachedMdiChildWindowState == System.Windows.Forms.FormWindowState.Maximized ||
                    activeMdiChild.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                {
                    formStyleSettings.OnMdiChildMaximizedStateChanged();
                }
            }

            cachedMdiChildWindowState = activeMdiChild.WindowState;

            if (activeMdiChild.WindowState != System.Windows.Forms.FormWindowState.Maximized)
            {
                RestoreMenus();
                cachedMdiChildWindowState = activeMdiChild.WindowState;
                return;
            }

            try
            {
                IntPtr systemMenu = NativeWindowMethods.GetSystemMenuApi(activeMdiChild.Handle, false);

                // The control box image is checked only when the maximized child has a system
                // menu.
                if (systemMenu != IntPtr.Zero)
                {
                    VerifyMdiChildControlBoxImage();
                    DirtyChildElements();
                }

                Form parentForm = Form;

                if (parentForm.Handle != IntPtr.Zero)
                {
                    cachedParentMenu = NativeWindowMethods.GetMenuApi(parentForm.Handle);

                    if (cachedParentMenu != IntPtr.Zero)
                    {
                        // Redraw is suspended only when the child is visible and no system command
                        // is being processed, so removing the menu does not paint in between.
                        // Afterwards redraw is turned back on and RedrawWindow repaints the parent
                        // with the flags given.
                        bool suspendRedraw = !processingSysCommand && NativeWindowMethods.IsWindowVisibleApi(activeMdiChild.Handle);

                        // WM_SETREDRAW
                        if (suspendRedraw)
                            NativeWindowMethods.SendMessageApi(parentForm.Handle, 11, NativeWindowMethods.FALSE, IntPtr.Zero);

                        NativeWindowMethods.SetMenuApi(parentForm.Handle, IntPtr.Zero);

                        if (suspendRedraw)
                        {
                            NativeWindowMethods.SendMessageApi(parentForm.Handle, 11, NativeWindowMethods.TRUE, IntPtr.Zero);
                            NativeWindowMethods.RedrawWindowApi(parentForm.Handle, IntPtr.Zero, IntPtr.Zero, 1671u);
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
