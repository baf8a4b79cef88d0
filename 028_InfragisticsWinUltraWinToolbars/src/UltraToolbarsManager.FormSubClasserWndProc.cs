/*
 * Intercepts the window messages of a form whose frame the toolbars manager draws, and adjusts
 * sizes, hit tests, painting and style bits before or after passing each message to the default
 * window procedure. WndProcImpl switches on the message id: a case either handles the message and
 * returns, having called base.WndProc at most once, or breaks to the single base.WndProc call at
 * the end. Flags on the subclasser carry state between messages. correctFormSizeInNCCalcSize is
 * set in WM_CREATE and used up by the next WM_NCCALCSIZE, and restoringFromMinimizedState and
 * processingWM_WINDOWPOSCHANGED are seen by messages nested inside a default call.
 * CallWndProcBaseWithoutBits removes style bits such as WS_CAPTION around default processing and
 * raises guard flags that make WM_STYLECHANGED ignore those changes. CalculateMinSize supplies the
 * minimum tracking size for WM_GETMINMAXINFO.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Infragistics.Win;
using static Infragistics.Win.UltraWinToolbars.Ribbon;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraToolbarsManager
	{
        #region FormSubClasser Class
        
        private partial class FormSubClasser : NativeWindow
        {
            #region Methods
            /// <summary>
            /// Central dispatcher for the subclassed form. When the subclasser is inactive, every
            /// message skips the switch and reaches the final base.WndProc unchanged. Each case
            /// that calls base.WndProc itself must return afterwards, because a break would pass
            /// the same message to the default procedure a second time.
            /// </summary>
            private void WndProcImpl(ref Message m)
            {
                // Make sure we are still active - the form may be closing
                // while there are still messages to process (we don't want to
                // remove the subclass just because a user canceled a form
                // close request)
                if (this.active)
                {
                    switch (m.Msg)
                    {
                        case NativeWindowMethods.WM_CREATE:
                            {
                                // The next WM_NCCALCSIZE should be corrected so the layout reflects
                                // the size of the form without the standard borders.
                                this.correctFormSizeInNCCalcSize = true;

                                // Record our state, set inWMCreate to true for the duration of our
                                // processing, and then indicate that we're no longer processing it.
                                bool oldInWndCreate = this.inWMCreate;
                                // The previous value is saved and restored in finally, so a nested
                                // WM_CREATE or an exception thrown from default processing cannot
                                // leave inWMCreate stuck at true.
                                try
                                {
                                    this.inWMCreate = true;
                                    base.WndProc(ref m);
                                }
                                finally
                                {
                                    this.inWMCreate = oldInWndCreate;
                                }
                            }
                            // Returns because default processing already ran inside the try block.
                            return;

                        case NativeWindowMethods.WM_DESTROY:
                            {
                                // Clears any pending size corrections so that no later
                                // WM_NCCALCSIZE or WM_WINDOWPOSCHANGING trims the size of a window
                                // that is being torn down.
                                this.correctFormSizeInNCCalcSize = false;
                                this.correctFormSizeInWindowPosChanging = false;

                                // With delayed deactivation, the default destroy processing runs
                                // while the form is still subclassed, and only then is the
                                // subclass removed through Deactivate(false). The return keeps the
                                // final base call from running a second time.
                                if (this.delayDeactiveUntilDestroyed)
                                {
                                    base.WndProc(ref m);
                                    this.Deactivate(false);
                                    return;
                                }
                            }
                            // Without delayed deactivation, WM_DESTROY falls through to the
                            // ordinary default call at the end.
                            break;

                        case NativeWindowMethods.WM_SETTEXT:
                            {
                                // Only a maximized MDI child takes a special path. Every other
                                // form sets its text with WS_CAPTION temporarily removed from its
                                // own style.
                                if (this.form.IsMdiChild)
                                {
                                    FormWindowState windowState = NativeWindowMethods.GetWindowState(this.form);

                                    if (windowState == FormWindowState.Maximized)
                                    {
                                        // A maximized mdi child shows its caption in the mdi parent, so strip
                                        // the caption from the parent if that one draws its own borders
                                        Form parentMdi = ToolbarsManagerUtilities.GetMdiParent(this.form);
                                        // FromForm can return null when the MDI parent has no
                                        // manager of its own, and then the text is set with normal
                                        // default processing.
                                        UltraToolbarsManager parentManager = UltraToolbarsManager.FromForm(parentMdi);

                                        if (parentManager != null && parentManager.IsFormRounded)
                                        {
                                            // The caption bit is removed from the MDI parent's
                                            // window handle rather than from this form, because a
                                            // maximized child's caption appears in the parent.
                                            this.CallWndProcBaseWithoutBits(ref m, parentMdi.Handle, NativeWindowMethods.WS_CAPTION);
                                            return;
                                        }

                                        // A maximized child whose parent isn't rounded keeps its
                                        // caption bits and gets plain default processing.
                                        base.WndProc(ref m);
                                        return;
                                    }
                                }

                                this.CallWndProcBaseWithoutCaption(ref m);
                            }
                            return;

                        case NativeWindowMethods.WM_PAINT:
                            {
                                // While MDI parent painting is suppressed, the paint message is
                                // answered with zero and never reaches the default procedure.
                                if (this.toolbarsManager.PreventMdiParentPaintProcessing)
                                {
                                    m.Result = IntPtr.Zero;
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_ERASEBKGND:
                            {
                                if (this.toolbarsManager.PreventMdiParentPaintProcessing)
                                {
                                    // Unlike WM_PAINT, a suppressed erase is recorded in the
                                    // manager's invalidation flags before it is answered with
                                    // zero.
                                    this.toolbarsManager.UpdateMdiParentInvalidationFlags(WmPaintEvents.WM_ERASEBKGND);
                                    m.Result = IntPtr.Zero;
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_SHOWWINDOW:
                            {
                                // A nonzero WParam means the window is being shown. Only in design
                                // mode, with the manager defined on a base form, is the size
                                // correction for the next WM_WINDOWPOSCHANGING armed.
                                if (m.WParam != IntPtr.Zero &&
                                    this.DesignMode &&
                                    this.IsManagerDefinedOnBaseForm)
                                {
                                    this.correctFormSizeInWindowPosChanging = true;

                                    if (this.IsDesignerLoading)
                                    {
                                        // During designer loading both counters start at 1.
                                        // ShouldFixSizeOnNextWindowPosChanging is read later in
                                        // WM_WINDOWPOSCHANGING to decide whether the correction
                                        // stays armed.
                                        this.correctFormSizeInWindowPosChangingCount = 1;
                                        this.performAutoScaleBaseSizeCheckCount = 1;
                                    }
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_SETCURSOR:
                            {
                                // The low word of LParam holds the hit-test code. The cast to
                                // short keeps the sign, so a low word of 0xFFFE becomes -2
                                // (HTERROR) rather than 65534.
                                int hitTest = (short)(m.LParam.ToInt32() & 0xFFFF);

                                // WParam equal to HWnd means the cursor is over this window itself
                                // and not over a child. Only for non-client hits on a normal-state
                                // form whose frame is not themed does cursor handling run without
                                // the caption bit.
                                if (m.WParam == m.HWnd &&
                                    hitTest != NativeWindowMethods.HTCLIENT &&
                                    this.form.WindowState == FormWindowState.Normal &&
                                    !(Infragistics.Win.XPThemes.IsThemeActive && Infragistics.Win.XPThemes.NonClientAreaThemed))
                                {
                                    this.CallWndProcBaseWithoutCaption(ref m);
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_GETMINMAXINFO:
                            {
                                // call the base class
                                base.WndProc(ref m);

                                // We need to make sure that our form's cannot be resized smaller than our form's contents
                                Form parentForm = this.toolbarsManager.DockWithinContainer as Form;

                                if (parentForm != null)
                                {
                                    // The structure is read after default processing has filled in
                                    // the system defaults, so the code can only raise the minimum
                                    // tracking size and never lower it.
                                    NativeWindowMethods.MINMAXINFO mmi = (NativeWindowMethods.MINMAXINFO)Marshal.PtrToStructure(m.LParam, typeof(NativeWindowMethods.MINMAXINFO));

                                    // Only the normal state enforces the content minimum. For
                                    // example, a default minimum width of 136 and a calculated
                                    // width of 300 give 300. In other states the structure is
                                    // still written back unchanged.
                                    if (NativeWindowMethods.GetWindowState(parentForm) == FormWindowState.Normal)
                                    {
                                        Size minSize = this.CalculateMinSize();
                                        mmi.ptMinTrackSize.X = Math.Max(mmi.ptMinTrackSize.X, minSize.Width);
                                        mmi.ptMinTrackSize.Y = Math.Max(mmi.ptMinTrackSize.Y, minSize.Height);
                                    }
                        
                                    // Push modified struct into m.LParam
                                    Marshal.StructureToPtr(mmi, m.LParam, false); 
                                }
                            }
                            // Returns because default processing was already called at the top of
                            // this case.
                            return;

                        case NativeWindowMethods.WM_WINDOWPOSCHANGING:
                            {
                                // The correction applies only while it is armed, while no form
                                // region update is in progress, and while the resolved display
                                // style draws a custom frame.
                                if (this.correctFormSizeInWindowPosChanging &&
                                    !this.toolbarsManager.updatingFormRegion &&
                                    this.toolbarsManager.FormDisplayStyleResolved != FormDisplayStyle.Standard)
                                {
                                    // The flag is re-armed only when
                                    // ShouldFixSizeOnNextWindowPosChanging says so. Otherwise this
                                    // correction happens once.
                                    this.correctFormSizeInWindowPosChanging = this.ShouldFixSizeOnNextWindowPosChanging;

                                    NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

                                    // SWP_NOSIZE
                                    if ((windowPos.flags & 0x0001) == 0)
                                    {
                                        // Strips the standard non-client size from the requested
                                        // size. For example, 800x600 with a non-client size of
                                        // 16x39 becomes 784x561. Requests that carry SWP_NOSIZE
                                        // are left alone.
                                        Size nonClientSize = this.GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                        windowPos.cx -= nonClientSize.Width;
                                        windowPos.cy -= nonClientSize.Height;

                                        Marshal.StructureToPtr(windowPos, m.LParam, false);
                                    }
                                }

                                // The window state is captured before default processing so that
                                // it can be stored as the last seen state once the message is
                                // done.
                                FormWindowState windowState = NativeWindowMethods.GetWindowState(this.form);

                                // Restoring a glass form takes two messages. The first message
                                // seen in the normal state after another state sets
                                // nextSizeChangeIndicatesFormRestoringWindowBounds. A later
                                // message with a positive height then removes the height
                                // correction cached in WM_NCCALCSIZE.
                                if (this.toolbarsManager.HasGlassArea)
                                {
                                    // The size correction cached when the form was restored has to be applied
                                    // once the form restores its window bounds
                                    NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

                                    // Example: when the restored height cy is 700 and the cached
                                    // correction is 30, cy becomes 670. A correction of 0, or one
                                    // not smaller than cy, leaves the height untouched but still
                                    // clears the pending flag.
                                    if (windowPos.cy > 0 && this.nextSizeChangeIndicatesFormRestoringWindowBounds)
                                    {
                                        this.nextSizeChangeIndicatesFormRestoringWindowBounds = false;

                                        if (this.windowHeightCorrectionAfterRestore > 0 &&
                                            windowPos.cy > this.windowHeightCorrectionAfterRestore)
                                        {
                                            windowPos.cy -= this.windowHeightCorrectionAfterRestore;
                                            Marshal.StructureToPtr(windowPos, m.LParam, false);
                                        }
                                    }
                                    else if (windowState == FormWindowState.Normal &&
                                        this.lastWindowStateInWM_WINDOWPOSCHANGING != FormWindowState.Normal)
                                    {
                                        this.nextSizeChangeIndicatesFormRestoringWindowBounds = true;
                                    }
                                }

                                // While the form region is being rebuilt, SWP_NOSIZE is forced on,
                                // so the window may still move or change z-order but keeps its
                                // size.
                                if (this.toolbarsManager.updatingFormRegion)
                                {
                                    // Don't let the size change while the form region is being updated
                                    NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

                                    // SWP_NOSIZE
                                    if ((windowPos.flags & 0x0001) == 0)
                                    {
                                        windowPos.flags |= 0x0001;
                                        Marshal.StructureToPtr(windowPos, m.LParam, false);
                                    }
                                }

                                // Both flags are set by other cases around their own default
                                // calls, so this applies only to a WM_WINDOWPOSCHANGING nested
                                // inside WM_WINDOWPOSCHANGED processing after an SC_RESTORE from
                                // minimized. Glass forms use the cached height correction instead.
                                if (this.restoringFromMinimizedState &&
                                    this.processingWM_WINDOWPOSCHANGED &&
                                    !this.toolbarsManager.HasGlassArea)
                                {
                                    NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

                                    Size nonClientSize = this.GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                    windowPos.cx -= nonClientSize.Width;
                                    windowPos.cy -= nonClientSize.Height;

                                    Marshal.StructureToPtr(windowPos, m.LParam, false);
                                }

                                // The default procedure receives whichever WINDOWPOS changes the
                                // steps above wrote back into LParam.
                                base.WndProc(ref m);

                                // Stored after the default call so that the next
                                // WM_WINDOWPOSCHANGING compares its state with this message's
                                // state.
                                this.lastWindowStateInWM_WINDOWPOSCHANGING = windowState;
                            }
                            return;

                        case NativeWindowMethods.WM_WINDOWPOSCHANGED:
                            {
                                // The saved value is restored in finally. Messages nested inside
                                // the default call, such as WM_WINDOWPOSCHANGING, see the flag as
                                // true, and it returns to its earlier value even on an exception.
                                bool originalProcessingWM_WINDOWPOSCHANGED = this.processingWM_WINDOWPOSCHANGED;
                                try
                                {
                                    this.processingWM_WINDOWPOSCHANGED = true;
                                    base.WndProc(ref m);
                                }
                                finally
                                {
                                    this.processingWM_WINDOWPOSCHANGED = originalProcessingWM_WINDOWPOSCHANGED;
                                }

                                // In design mode the form region is rebuilt only when the size
                                // actually changed, that is, when SWP_NOSIZE is not set.
                                if (this.toolbarsManager.IsDesignMode)
                                {
                                    NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)m.GetLParam(typeof(NativeWindowMethods.WINDOWPOS));

                                    // SWP_NOSIZE
                                    if ((windowPos.flags & 0x0001) == 0)
                                        this.toolbarsManager.UpdateFormRegion();
                                }

                                // A deferred layout runs once the form is no longer minimized. The
                                // flag is cleared before PerformLayout, so a layout that causes
                                // another position change does not start it again.
                                if (this.needsLayoutWhenRestored && this.form.WindowState != FormWindowState.Minimized)
                                {
                                    this.needsLayoutWhenRestored = false;
                                    this.form.PerformLayout();
                                }
                            }
                            return;

                        case NativeWindowMethods.WM_STYLECHANGED:
                            {
                                // Style changes made by CallWndProcBaseWithoutBits while it strips
                                // or restores bits are passed to default processing without
                                // dirtying the ribbon.
                                if (this.areStyleBitsBeingReAdded || this.areStyleBitsBeingRemoved)
                                    break;

                                NativeWindowMethods.STYLESTRUCT styleStruct = (NativeWindowMethods.STYLESTRUCT)m.GetLParam(typeof(NativeWindowMethods.STYLESTRUCT));

                                // Mask of the style bits that decide which caption buttons appear.
                                int captionButtonStyles = NativeWindowMethods.WS_SYSMENU | NativeWindowMethods.WS_MINIMIZEBOX | NativeWindowMethods.WS_MAXIMIZEBOX;

                                // Leaves early unless WParam indicates the GWL_STYLE case and the
                                // caption button bits actually differ between the old and the new
                                // style.
                                if (!NativeWindowMethods.AreBitsPresent(m.WParam, NativeWindowMethods.GWL_STYLE) ||
                                    (styleStruct.styleOld & captionButtonStyles) == (styleStruct.styleNew & captionButtonStyles))
                                    break;

                                // The caption buttons have changed
                                this.toolbarsManager.Ribbon.DirtyCaptionArea();
                                // Any change to the caption buttons dirties both the caption area
                                // and the ribbon caption element so that they are laid out and
                                // drawn again.
                                this.toolbarsManager.Ribbon.DirtyRibbonCaptionElement();

                                // If caption buttons exist before and after the change and
                                // WS_SYSMENU stays set, the caption height metric is kept. For
                                // example, dropping only WS_MAXIMIZEBOX stops here, while dropping
                                // WS_SYSMENU continues on to dirty the height.
                                if ((styleStruct.styleOld & captionButtonStyles) != 0 &&
                                    (styleStruct.styleNew & captionButtonStyles) != 0 &&
                                    (styleStruct.styleOld & NativeWindowMethods.WS_SYSMENU) != 0 &&
                                    (styleStruct.styleNew & NativeWindowMethods.WS_SYSMENU) != 0)
                                    break;

                                this.toolbarsManager.Ribbon.Metrics.Dirty(RibbonMetricsFlags.CaptionAreaHeight);

                                UltraToolbarsDockArea ribbonContainer = this.toolbarsManager.Ribbon.RibbonContainer;

                                // Child elements of the ribbon container are dirtied only when the
                                // container exists and the manager is not inside an update batch.
                                if (ribbonContainer != null && !this.toolbarsManager.IsUpdating)
                                    ribbonContainer.DirtyChildElements();
                            }
                            break;

                        case NativeWindowMethods.WM_SETICON:
                            {
                                // The icon is always set with the caption bit stripped. When a
                                // caption system menu exists, that menu is flagged dirty and the
                                // caption area is dirtied too, so the menu and caption pick up the
                                // new icon.
                                if (this.toolbarsManager.captionSystemMenu != null)
                                {
                                    this.CallWndProcBaseWithoutCaption(ref m);

                                    // The icon of the system menu has to be refreshed
                                    this.toolbarsManager.isCaptionSystemMenuDirty = true;
                                    this.toolbarsManager.Ribbon.DirtyCaptionArea();
                                    this.toolbarsManager.Ribbon.DirtyRibbonCaptionElement();
                                    return;
                                }

                                this.CallWndProcBaseWithoutCaption(ref m);
                            }
                            return;

                        case NativeWindowMethods.WM_NCCALCSIZE:
                            {
                                // A one-shot correction armed in WM_CREATE. It is cleared on the
                                // first message that meets the display style condition, so later
                                // calculations use the normal path below.
                                if (this.correctFormSizeInNCCalcSize && this.toolbarsManager.FormDisplayStyleResolved != FormDisplayStyle.Standard)
                                {
                                    this.correctFormSizeInNCCalcSize = false;

                                    // With a zero WParam, LParam points to a single RECT holding
                                    // the window rectangle instead of an NCCALCSIZE_PARAMS block.
                                    if (m.WParam == IntPtr.Zero)
                                    {
                                        // We need the actual pointer to the rect so we can marshal it back out to use it when
                                        // we want to correct the rect to not include the borders.
                                        NativeWindowMethods.RECT rect = (NativeWindowMethods.RECT)m.GetLParam(typeof(NativeWindowMethods.RECT));
                                        // The non-client size is subtracted from the right and
                                        // bottom edges only, so the rectangle keeps its top-left
                                        // corner and loses the standard border size.
                                        Size nonClientSize = this.GetNonClientSize(rect.Rect.Size);
                                        rect.right -= nonClientSize.Width;
                                        rect.bottom -= nonClientSize.Height;

                                        Marshal.StructureToPtr(rect, m.LParam, false);

                                        // Setting form.Size raises WM_WINDOWPOSCHANGING. That
                                        // correction is disabled for the call so the size, which
                                        // has already been trimmed, is not trimmed a second time,
                                        // and finally restores the previous flag value.
                                        bool originalCorrectFormSizeInWindowPosChangingValue = this.correctFormSizeInWindowPosChanging;
                                        try
                                        {
                                            this.correctFormSizeInWindowPosChanging = false;
                                            
                                            this.form.Size = rect.Rect.Size;

                                            // The form hasn't applied its start position yet, so shift the location
                                            // by half of the removed borders to keep the form centered.
                                            if (form.StartPosition == FormStartPosition.CenterScreen &&
                                                !form.Created)
                                            {
                                                // Example: a non-client size of 16x38 moves the
                                                // location by (8, 19). Half of the removed size
                                                // moves the top-left corner, so the smaller window
                                                // stays centered where the larger one would have
                                                // been.
                                                Point loc = form.Location;
                                                loc.X += nonClientSize.Width / 2;
                                                loc.Y += nonClientSize.Height / 2;
                                                form.Location = loc;
                                            }
                                        }
                                        finally
                                        {
                                            this.correctFormSizeInWindowPosChanging = originalCorrectFormSizeInWindowPosChangingValue; 
                                        }
                                    }
                                    else if (this.DesignMode == false)
                                    {
                                        // The layout engine uses the windowPos structure, so it needs to be corrected here.
                                        NativeWindowMethods.NCCALCSIZE_PARAMS calcSizeParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                        // Here the WINDOWPOS is reached through the pointer inside
                                        // NCCALCSIZE_PARAMS and is written back through that same
                                        // pointer rather than through LParam. This path is skipped
                                        // in design mode.
                                        NativeWindowMethods.WINDOWPOS windowPos = (NativeWindowMethods.WINDOWPOS)Marshal.PtrToStructure(calcSizeParams.ptrWindowPos, typeof(NativeWindowMethods.WINDOWPOS));

                                        Size nonClientSize = this.GetNonClientSize(new Size(windowPos.cx, windowPos.cy));
                                        windowPos.cx -= nonClientSize.Width;
                                        windowPos.cy -= nonClientSize.Height;

                                        Marshal.StructureToPtr(windowPos, calcSizeParams.ptrWindowPos, false);
                                    }
                                }

                                // This stage runs on every WM_NCCALCSIZE while the current display
                                // style is custom, including the message just corrected above.
                                if (this.toolbarsManager.currentFormDisplayStyle != FormDisplayStyle.Standard)
                                {
                                    Form parentForm = this.toolbarsManager.DockWithinContainer as Form;
                                    FormWindowState windowState = NativeWindowMethods.GetWindowState(parentForm);

                                    // Without a hosting form the message breaks to the final
                                    // default call.
                                    if (parentForm == null)
                                        break;

                                    // Only the WParam value 1 form, where LParam holds
                                    // NCCALCSIZE_PARAMS, is adjusted, and never while minimized.
                                    // Anything else gets plain default processing.
                                    if (m.WParam.ToInt64() != 1 || windowState == FormWindowState.Minimized)
                                        break;

                                    // This copy is taken before default processing, so
                                    // rectProposed still holds the proposed window rectangle. The
                                    // branches below use its top edge to extend the client area up
                                    // over the caption.
                                    NativeWindowMethods.NCCALCSIZE_PARAMS nccalcsize_params =
                                        (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                    // Without glass, and with themes off for the application or
                                    // its controls, some cases compute the client area with the
                                    // caption bit stripped.
                                    if (this.toolbarsManager.HasGlassArea == false &&
                                        (Infragistics.Win.XPThemes.IsAppThemed == false || Infragistics.Win.XPThemes.AppControlsThemeThemed == false))
                                    {
                                        // An MDI container that has children always calculates
                                        // without the caption.
                                        if (parentForm.IsMdiContainer && parentForm.MdiChildren.Length != 0)
                                        {
                                            this.CallWndProcBaseWithoutCaption(ref m);
                                        }
                                        else if (windowState == FormWindowState.Normal &&
                                            !parentForm.IsMdiChild &&
                                            !this.restoringFromMinimizedState &&
                                            !NativeWindowMethods.IsDWMCompositionEnabled &&
                                            !Infragistics.Win.XPThemes.IsAppThemed)
                                        {
                                            // A plain top-level form in the normal state, not
                                            // being restored from minimized, with desktop
                                            // composition off and the application unthemed, also
                                            // calculates without the caption.
                                            this.CallWndProcBaseWithoutCaption(ref m);
                                        }
                                        else
                                        {
                                            // Otherwise the default calculation runs with all
                                            // style bits in place.
                                            base.WndProc(ref m);
                                        }
                                    }
                                    else
                                    {
                                        base.WndProc(ref m);
                                    }

                                    // For a maximized MDI child the result is re-read after
                                    // default processing. If the caption bit was stripped, the
                                    // client rectangle falls back to rectClientBeforeMove.
                                    // Otherwise it is widened by the rounded border width on the
                                    // left, right and bottom, so a width of 4 gives left -4, right
                                    // +4 and bottom +4. This struct is written back further down.
                                    if (parentForm.IsMdiChild && windowState == FormWindowState.Maximized)
                                    {
                                        nccalcsize_params = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                        if (this.isCaptionBitStrippedFromStyle)
                                        {
                                            nccalcsize_params.rectProposed = nccalcsize_params.rectClientBeforeMove;
                                        }
                                        else
                                        {
                                            int adjustment = this.toolbarsManager.RoundedFormBorderWidth;
                                            nccalcsize_params.rectProposed.left -= adjustment;
                                            nccalcsize_params.rectProposed.right += adjustment;
                                            nccalcsize_params.rectProposed.bottom += adjustment;
                                        }
                                    }
                                    else if (this.toolbarsManager.HasGlassArea)
                                    {
                                        // For glass the top of the client rectangle is moved back
                                        // to the pre-default top, so the client area covers the
                                        // caption. In the normal state the gap is cached: a
                                        // default top of 130 and an original top of 100 store 30,
                                        // which WM_WINDOWPOSCHANGING later removes after a
                                        // restore.
                                        NativeWindowMethods.NCCALCSIZE_PARAMS glassParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                        // We need to cache off the size correction that occurs when the form is restored because we need to correct the
                                        // size of the window after it is restored in the WM_WINDOWPOSCHANGING
                                        if (windowState == FormWindowState.Normal)
                                            this.windowHeightCorrectionAfterRestore = glassParams.rectProposed.top - nccalcsize_params.rectProposed.top;

                                        glassParams.rectProposed.top = nccalcsize_params.rectProposed.top;

                                        // A maximized glass window that fills the whole screen has
                                        // its client bottom pulled up by one pixel.
                                        if (windowState == FormWindowState.Maximized && UltraToolbarsManager.IsFullScreen(glassParams.rectProposed.Rect))
                                            glassParams.rectProposed.bottom--;

                                        Marshal.StructureToPtr(glassParams, m.LParam, false);
                                        // Returns with the glass result written back. The
                                        // remaining branches are skipped.
                                        return;
                                    }

                                    // A maximized top-level form is widened by half of the
                                    // non-client width on the left, right and bottom, and its top
                                    // is reset to the original top. For example, a non-client
                                    // width of 16 moves each of those edges out by 8.
                                    if (windowState == FormWindowState.Maximized && !parentForm.IsMdiChild)
                                    {
                                        NativeWindowMethods.NCCALCSIZE_PARAMS maximizedParams = (NativeWindowMethods.NCCALCSIZE_PARAMS)m.GetLParam(typeof(NativeWindowMethods.NCCALCSIZE_PARAMS));

                                        Size nonClientSize = this.GetNonClientSize(maximizedParams.rectProposed.Rect.Size);
                                        int widthAdjustment = nonClientSize.Width / 2;
                                        maximizedParams.rectProposed.left -= widthAdjustment;
                                        maximizedParams.rectProposed.right += widthAdjustment;
                                        maximizedParams.rectProposed.bottom += widthAdjustment;
                                        maximizedParams.rectProposed.top = nccalcsize_params.rectProposed.top;

                                        if (UltraToolbarsManager.IsFullScreen(maximizedParams.rectProposed.Rect))
                                        {
                                            // When the widened rectangle counts as full screen,
                                            // the bottom edge is clamped to one pixel above the
                                            // bottom of the screen that contains the rectangle.
                                            Screen screen = Infragistics.Win.Utilities.ScreenFromRectangle(maximizedParams.rectProposed.Rect);
                                            maximizedParams.rectProposed.bottom = screen.Bounds.Bottom - 1;
                                        }

                                        // Push the modified structure into the m.LParam
                                        Marshal.StructureToPtr(maximizedParams, m.LParam, false);
                                        return;
                                    }

                                    // Writes the struct back. Outside the maximized MDI child case
                                    // this is the copy taken before default processing, so the
                                    // reported client rectangle equals the proposed window
                                    // rectangle.
                                    Marshal.StructureToPtr(nccalcsize_params, m.LParam, false);
                                    return;
                                }
                            }
                            return;

                        case NativeWindowMethods.WM_NCHITTEST:
                            {
                                // Default processing runs first so that m.Result holds the system
                                // hit-test code before it is refined.
                                base.WndProc(ref m);

                                Form parentForm = this.toolbarsManager.DockWithinContainer as Form;

                                if (this.toolbarsManager.HasGlassArea)
                                {
                                    int result;
                                    // The DwmDefWindowProc will tell whether the point is over a caption button
                                    NativeWindowMethods.DwmDefWindowProc(this.Handle, (uint)m.Msg, m.WParam, m.LParam, out result);

                                    int hitTest = result;

                                    // Use the sizing border hit test of the default processing
                                    if (hitTest == 0 && m.Result != IntPtr.Zero)
                                    {
                                        int defaultHitTest = m.Result.ToInt32();

                                        if (defaultHitTest >= NativeWindowMethods.HTLEFT &&
                                            defaultHitTest <= NativeWindowMethods.HTBOTTOMRIGHT)
                                            hitTest = defaultHitTest;
                                    }

                                    // Caption button codes are returned at once. Border codes on a
                                    // fixed-border StandardWithRibbon form become HTBORDER, so no
                                    // resize cursor appears. All other codes continue to the
                                    // stored hit-test logic below.
                                    switch (hitTest)
                                    {
                                        case NativeWindowMethods.HTMINBUTTON:
                                        case NativeWindowMethods.HTMAXBUTTON:
                                        case NativeWindowMethods.HTCLOSE:
                                        case NativeWindowMethods.HTHELP:
                                            m.Result = new IntPtr(hitTest);
                                            return;

                                        case NativeWindowMethods.HTLEFT:
                                        case NativeWindowMethods.HTRIGHT:
                                        case NativeWindowMethods.HTTOP:
                                        case NativeWindowMethods.HTTOPLEFT:
                                        case NativeWindowMethods.HTTOPRIGHT:
                                        case NativeWindowMethods.HTBOTTOM:
                                        case NativeWindowMethods.HTBOTTOMLEFT:
                                        case NativeWindowMethods.HTBOTTOMRIGHT:
                                            // A fixed form must not be resized through its borders
                                            if (this.toolbarsManager.currentFormDisplayStyle == FormDisplayStyle.StandardWithRibbon)
                                            {
                                                switch (parentForm.FormBorderStyle)
                                                {
                                                    case FormBorderStyle.FixedSingle:
                                                    case FormBorderStyle.Fixed3D:
                                                    case FormBorderStyle.FixedDialog:
                                                    case FormBorderStyle.FixedToolWindow:
                                                        m.Result = new IntPtr(NativeWindowMethods.HTBORDER);
                                                        return;
                                                }
                                            }
                                            break;
                                    }
                                }

                                // The code stored on the manager is read and reset to HTNOWHERE
                                // straight away, so each stored code affects only one hit test.
                                int nchitTestResults = this.toolbarsManager.LastNCHitTestCode;
                                this.toolbarsManager.LastNCHitTestCode = NativeWindowMethods.HTNOWHERE;

                                FormDisplayStyle displayStyleToUse = this.toolbarsManager.currentFormDisplayStyle;

                                // The default hit-test result stands when the display style is
                                // standard, when no code was stored, when the form is a tabbed MDI
                                // child, or when there is no hosting form.
                                if (displayStyleToUse == FormDisplayStyle.Standard ||
                                    nchitTestResults == NativeWindowMethods.HTNOWHERE ||
                                    this.toolbarsManager.IsTabbedMdiChild)
                                    return;

                                if (parentForm == null)
                                    return;

                                // Otherwise the stored code replaces the system result.
                                m.Result = new IntPtr(nchitTestResults);
                            }
                            return;

                        case NativeWindowMethods.WM_NCPAINT:
                            {
                                // Default non-client painting is suppressed for tabbed MDI
                                // children and for rounded forms without glass, unless the form is
                                // minimized, where the system frame is left to draw.
                                if ((this.toolbarsManager.IsTabbedMdiChild ||
                                    (this.toolbarsManager.IsFormRounded && !this.toolbarsManager.HasGlassArea)) &&
                                    NativeWindowMethods.GetWindowState(this.form) != FormWindowState.Minimized)
                                {
                                    m.Result = IntPtr.Zero;
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_NCACTIVATE:
                            {
                                // Cache this off since we can use it elsewhere
                                this.toolbarsManager.IsApplicationActive = m.WParam != IntPtr.Zero;

                                // Prevent the default processing from repainting the non-client area
                                if (this.form.WindowState != FormWindowState.Minimized &&
                                    !this.toolbarsManager.HasGlassArea)
                                {
                                    // The changed LParam travels on to the final default call, so
                                    // activation state is still processed normally.
                                    m.LParam = new IntPtr(-1);
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_NCLBUTTONDOWN:
                        case 0x0313: // undocumented system menu popup message
                            {
                                // On systems before Windows 7, non-client mouse downs and the
                                // system menu popup message on a non-minimized top-level form are
                                // processed with the caption bit stripped.
                                if (!this.form.IsMdiChild &&
                                    !ToolbarsManagerUtilities.IsWindows7OrLater &&
                                    NativeWindowMethods.GetWindowState(this.form) != FormWindowState.Minimized)
                                {
                                    this.CallWndProcBaseWithoutCaption(ref m);
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_NCRBUTTONUP:
                            {
                                // Default processing runs first. Then a right-click release on the
                                // caption or the system menu icon opens the ribbon's own system
                                // menu at the point taken from LParam, but only when the caption
                                // area is visible and a caption system menu exists.
                                base.WndProc(ref m);

                                int hitTest = m.WParam.ToInt32();

                                if (hitTest == NativeWindowMethods.HTCAPTION || hitTest == NativeWindowMethods.HTSYSMENU)
                                {
                                    if (this.toolbarsManager.Ribbon.IsCaptionAreaVisible &&
                                        this.toolbarsManager.CaptionSystemMenu != null)
                                    {
                                        Point location = ToolbarsManagerUtilities.PointFromLParam(m.LParam);
                                        SystemMenuTool systemMenu = this.toolbarsManager.CaptionSystemMenu;

                                        systemMenu.DropDown(
                                            this.toolbarsManager.Ribbon.RibbonContainer,
                                            location,
                                            Rectangle.Empty,
                                            DropDownPosition.BelowExclusionRect,
                                            false,
                                            true,
                                            this.toolbarsManager.RightAlignedMenusResolved,
                                            true,
                                            null);
                                    }
                                }
                            }
                            return;

                        case 0x00AE: // undocumented caption drawing message
                        case 0x00AF: // undocumented frame drawing message
                            // These two messages are answered with zero and never reach the
                            // default procedure.
                            m.Result = IntPtr.Zero;
                            return;

                        case NativeWindowMethods.WM_SYSCOMMAND:
                            {
                                // SC_RESTORE
                                if (NativeWindowMethods.GetWindowState(this.form) == FormWindowState.Minimized &&
                                    m.WParam.ToInt32() == 0xF120)
                                {
                                    bool originalRestoringFromMinimizedState = this.restoringFromMinimizedState;
                                    try
                                    {
                                        this.restoringFromMinimizedState = true;
                                        base.WndProc(ref m);
                                    }
                                    finally
                                    {
                                        this.restoringFromMinimizedState = originalRestoringFromMinimizedState;
                                    }
                                    return;
                                }

                                // The low four bits of the command are system-defined and are
                                // masked off before comparing. For example, 0xF093 becomes 0xF090.
                                int command = m.WParam.ToInt32() & 0xFFF0;

                                // SC_KEYMENU or SC_MOUSEMENU
                                if ((command == 0xF100 || command == 0xF090) &&
                                    this.toolbarsManager.ShowSystemMenu(false, this.form))
                                {
                                    // The keyboard or mouse system menu command counts as handled
                                    // only when ShowSystemMenu returns true. Otherwise it goes on
                                    // to default processing.
                                    m.Result = IntPtr.Zero;
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_INITMENUPOPUP:
                        case NativeWindowMethods.WM_UNINITMENUPOPUP:
                            {
                                // Takes the high word of LParam. For the two flag values compared
                                // below, menu initialization runs with the caption bit stripped.
                                int menuFlags = (m.LParam.ToInt32() >> 16) & 0xFFFF;

                                if (menuFlags == 0x2000 || menuFlags == 0x1000)
                                {
                                    this.CallWndProcBaseWithoutCaption(ref m);
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_QUERYUISTATE:
                            {
                                // While the designer loads a manager defined on a base form, this
                                // message also arms the size correction for the next
                                // WM_WINDOWPOSCHANGING.
                                if (this.DesignMode && this.IsDesignerLoading && this.IsManagerDefinedOnBaseForm)
                                    this.correctFormSizeInWindowPosChanging = true;
                            }
                            break;

                        case NativeWindowMethods.WM_MDIACTIVATE:
                            {
                                // Activation of a tabbed MDI child, where WParam is this window,
                                // is processed without the caption bit.
                                if (this.toolbarsManager.IsTabbedMdiChild && m.WParam == m.HWnd)
                                {
                                    this.CallWndProcBaseWithoutCaption(ref m);
                                    return;
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_ENTERSIZEMOVE:
                            // Entering and leaving a move or resize loop toggles isInResize and
                            // refreshes the entered state of the dock area elements. Both messages
                            // then reach default processing.
                            this.toolbarsManager.isInResize = true;
                            this.toolbarsManager.RefreshEnteredElementsOnDockAreas();
                            break;

                        case NativeWindowMethods.WM_EXITSIZEMOVE:
                            this.toolbarsManager.isInResize = false;
                            this.toolbarsManager.RefreshEnteredElementsOnDockAreas();
                            break;

                        case NativeWindowMethods.WM_PRINT:
                            {
                                // PRF_NONCLIENT
                                if (NativeWindowMethods.AreBitsPresent(m.LParam, 0x0002) &&
                                    this.form.WindowState != FormWindowState.Minimized)
                                {
                                    // Removing PRF_NONCLIENT keeps default printing from rendering
                                    // the system frame, except for a minimized form.
                                    m.LParam = NativeWindowMethods.RemoveBits(m.LParam, 0x0002);
                                }
                            }
                            break;

                        case NativeWindowMethods.WM_DWMCOMPOSITIONCHANGED:
                            {
                                // The frame is refreshed by dirtying elements and then hiding and
                                // showing the window through SetWindowPos, but only outside design
                                // mode, when glass is supported, when custom glass rendering
                                // applies and the window handle exists and is visible.
                                if (!this.toolbarsManager.DesignMode &&
                                    this.toolbarsManager.IsGlassSupportedResolved &&
                                    ToolbarsManagerUtilities.ShouldToolbarsManagerRenderCustomGlassArea(this.toolbarsManager.CurrentFormDisplayStyle))
                                {
                                    if (this.form != null && this.form.IsHandleCreated)
                                    {
                                        IntPtr handle = this.form.Handle;

                                        if (handle != IntPtr.Zero && NativeWindowMethods.IsWindowVisibleApi(handle))
                                        {
                                            this.toolbarsManager.DirtyChildElements();

                                            // SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_NOACTIVATE | SWP_NOOWNERZORDER
                                            int flags = 0x0217;

                                            // Hide and show the window so it picks up the new frame
                                            NativeWindowMethods.SetWindowPosApi(handle, IntPtr.Zero, 0, 0, 0, 0, flags | 0x0080);
                                            // Both calls share the base flags, so the window
                                            // neither moves, resizes, nor changes z-order or
                                            // activation. Only the hide and show bits differ
                                            // between the two calls.
                                            NativeWindowMethods.SetWindowPosApi(handle, IntPtr.Zero, 0, 0, 0, 0, flags | 0x0040);
                                        }
                                    }
                                }
                                else
                                {
                                    // In every other case UpdateWindowFrame refreshes the frame
                                    // instead.
                                    this.UpdateWindowFrame();
                                }

                                // Glass is refreshed whichever branch ran, and the message then
                                // continues to default processing.
                                this.toolbarsManager.RefreshGlass();
                            }
                            break;

                        default:
                            break;
                    }
                }

                // The single default call for breaking cases, unhandled messages and an inactive
                // subclasser.
                base.WndProc(ref m);
            }

            /// <summary>
            /// Convenience overload that strips the bits from the style of the window the message
            /// was sent to.
            /// </summary>
            private void CallWndProcBaseWithoutBits(ref Message m, int excludedBits)
            {
                this.CallWndProcBaseWithoutBits(ref m, m.HWnd, excludedBits);
            }

            private void CallWndProcBaseWithoutBits(ref Message m, IntPtr hwnd, int excludedBits)
            {
                // With glass, default processing runs with the style left untouched. The caller's
                // own flags, such as isCaptionBitStrippedFromStyle, are still set around this
                // call.
                if (this.toolbarsManager.HasGlassArea)
                {
                    base.WndProc(ref m);
                    return;
                }

                // We need to hide bits with this window before processing and restore them afterwards
                IntPtr style = NativeWindowMethods.GetWindowLong(hwnd, NativeWindowMethods.GWL_STYLE);
                // The stripped style is compared with the original below. If none of the excluded
                // bits were set, the two are equal and no SetWindowLong calls are made.
                IntPtr styleWithoutBits = NativeWindowMethods.RemoveBits(style, excludedBits);

                // We need to know which of the excluded bits were actually present so we can reapply
                // only those bits.
                int bitsPresent = Convert.ToInt32(NativeWindowMethods.FindBitsInType(style, excludedBits));

                // areStyleBitsBeingRemoved is raised during SetWindowLong so that the
                // WM_STYLECHANGED this causes is ignored by this subclasser. The earlier value is
                // restored in finally to allow nesting.
                if (styleWithoutBits != style)
                {
                    bool originalAreStyleBitsBeingRemoved = this.areStyleBitsBeingRemoved;
                    try
                    {
                        this.areStyleBitsBeingRemoved = true;
                        NativeWindowMethods.SetWindowLong(hwnd, NativeWindowMethods.GWL_STYLE, styleWithoutBits);
                    }
                    finally
                    {
                        this.areStyleBitsBeingRemoved = originalAreStyleBitsBeingRemoved;
                    }
                }

                // Default processing runs while the excluded bits are absent from the style.
                base.WndProc(ref m);

                if (styleWithoutBits != style)
                {
                    // On Windows 7 and later, only the bits that were originally present are ORed
                    // into the style as it is now, which keeps any change made during default
                    // processing, and no write happens if they are already set. Earlier systems
                    // write the whole saved style back.
                    System.Version ver = Environment.OSVersion.Version;

                    // Starting with Windows 7, reapply the removed bits to the current style and
                    // skip the update when they are already present.
                    if (ver.Major > 6 || (ver.Major == 6 && ver.Minor >= 1))
                    {
                        IntPtr currentStyle = NativeWindowMethods.GetWindowLong(hwnd, NativeWindowMethods.GWL_STYLE);
                        style = NativeWindowMethods.AddBits(currentStyle, bitsPresent);

                        if (currentStyle == style)
                            return;
                    }

                    // The re-add is guarded the same way, so WM_STYLECHANGED ignores it too.
                    bool originalAreStylebitsBeingReAdded = this.areStyleBitsBeingReAdded;
                    try
                    {
                        this.areStyleBitsBeingReAdded = true;
                        NativeWindowMethods.SetWindowLong(hwnd, NativeWindowMethods.GWL_STYLE, style);
                    }
                    finally
                    {
                        this.areStyleBitsBeingReAdded = originalAreStylebitsBeingReAdded;
                    }
                }
            }

            /// <summary>
            /// Calls WNDPROC without the WS_CAPTION bit
            /// </summary>
            /// <param name="m"></param>
            private void CallWndProcBaseWithoutCaption(ref Message m)
            {
                // isCaptionBitStrippedFromStyle is true for the length of the call, so a nested
                // WM_NCCALCSIZE for a maximized MDI child uses rectClientBeforeMove. The earlier
                // value is restored in finally.
                bool originalIsCaptionBitStrippedFromStyle = this.isCaptionBitStrippedFromStyle;
                try
                {
                    this.isCaptionBitStrippedFromStyle = true;
                    this.CallWndProcBaseWithoutBits(ref m, NativeWindowMethods.WS_CAPTION);
                }
                finally
                {
                    this.isCaptionBitStrippedFromStyle = originalIsCaptionBitStrippedFromStyle;
                }
            }

            /// <summary>
            /// Gets the minimum size of the form based on the docked elements and defined Rounded borders
            /// </summary>
            /// <returns>The minimum size to maintain for the form</returns>
            private Size CalculateMinSize()
            {
                // Size of all docked controls
                Size dockSize = new Size();
                // Size of right docked controls
                Size rightDockSize = new Size();

                // We need to take the DockStyles into account when calculating the minimum bounds
                Control.ControlCollection controls = this.form.Controls;
                // Only visible children are counted, and each one adds its full width or height
                // according to its dock side.
                int count = controls.Count;

                for (int i = 0; i < count; i++)
                {
                    Control child = controls[i];

                    // Child needs to be visible
                    if (child.Visible)
                    {
                        // Left widths and top heights build up in dockSize, and right widths and
                        // bottom heights in rightDockSize. Fill and None children add nothing.
                        switch (child.Dock)
                        {
                            case DockStyle.Left:
                                dockSize.Width += child.Size.Width;
                                break;
                            case DockStyle.Right:
                                rightDockSize.Width += child.Size.Width;
                                break;
                            case DockStyle.Top:
                                dockSize.Height += child.Size.Height;
                                break;
                            case DockStyle.Bottom:
                                rightDockSize.Height += child.Size.Height;
                                break;
                            default:
                                break;
                        }
                    }
                }

                Size minSize = new Size();

                // Gain the border width for adding into the minsize
                int borderWidth = this.toolbarsManager.RoundedFormBorderWidth;

                // Each dimension takes the larger of its two sums plus the rounded border width.
                // For example, left 200 and right 150 with a border of 4 give a width of 204, and
                // top 120 and bottom 30 give a height of 124.
                minSize.Width = Math.Max(dockSize.Width, rightDockSize.Width) + borderWidth;
                minSize.Height = Math.Max(dockSize.Height, rightDockSize.Height) + borderWidth;

                // Now, our minimum size must have room for our caption area
                int minCaptionAreaWidth = this.toolbarsManager.Ribbon.Metrics.MinimumCaptionAreaWidth;

                // Confirm that the minsize includes the extent of the caption area
                minSize.Width = Math.Max(minSize.Width, minCaptionAreaWidth);

                // The width is then raised to at least the ribbon's minimum caption area width.
                // The height has no such floor.
                return minSize;
            }

            /// <summary>
            /// If the next WM_WINDOWPOSCHANGING correction is already armed, this adds one to its
            /// count. Otherwise it arms the correction and leaves the count as it is.
            /// </summary>
            private void FixSizeOnNextWindowPosChanging()
            {
                if (this.correctFormSizeInWindowPosChanging)
                    this.correctFormSizeInWindowPosChangingCount++;
                else
                    this.correctFormSizeInWindowPosChanging = true;
            }
            #endregion //Methods
        }		
		#endregion FormSubClasser Class
	}
}
