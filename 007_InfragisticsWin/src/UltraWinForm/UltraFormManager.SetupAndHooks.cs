/*
 * Sets up and tears down what an UltraFormManager attaches to its host form or user control: event
 * handlers on the form, its MDI parent and its active MDI child, window subclassers, four docking
 * areas, designer service handlers and lazily loaded caption button images. InitializeForm stores
 * the form, registers it as a docking-area parent, then hooks the component change service and the
 * form events. The control hook methods call their matching Unhook before attaching, and the
 * designer hook uses a flag instead. Embedded images are kept with their source streams until
 * ClearBitmapCache or a Dispose helper releases both. MDI child activation runs through
 * InternalSetActiveMdiChildManager, which links the child's manager to this one, merges style
 * settings and resumes redraw.
 */
namespace Infragistics.Win.UltraWinForm
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public partial class UltraFormManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
    {
        /// <summary>
        /// Releases cached caption images together with the streams they were read from. With
        /// disposing false, the five plain caption images (close, restore, minimize, maximize,
        /// context help) stay cached and every styled variant is released; with disposing true
        /// every slot is cleared.
        /// </summary>
        private void ClearBitmapCache(bool disposing)
        {
            // Walks every slot index from 0 to 44 of the parallel cachedBitmaps and
            // cachedBitmapStreams arrays.
            for (int i = 0; i < 45; i++)
            {
                if (disposing ||
                    (CachedBitmapIndex.CloseWindow != ((CachedBitmapIndex)(i))) &&
                    (CachedBitmapIndex.RestoreWindow != ((CachedBitmapIndex)(i))) &&
                    (CachedBitmapIndex.MinimizeWindow != ((CachedBitmapIndex)(i))) &&
                    (CachedBitmapIndex.MaximizeWindow != ((CachedBitmapIndex)(i))) &&
                    (CachedBitmapIndex.ContextHelp != ((CachedBitmapIndex)(i))))
                {
                    if (cachedBitmaps[i] != null)
                    {
                        // The image is disposed before its stream is closed, because an image read
                        // by Image.FromStream needs its stream open for as long as the image is
                        // used.
                        cachedBitmaps[i].Dispose();
                        cachedBitmaps[i] = null;
                    }

                    if (cachedBitmapStreams[i] != null)
                    {
                        cachedBitmapStreams[i].Close();
                        cachedBitmapStreams[i] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Removes every tracked maximized MDI child and then drops the dictionary, so later checks
        /// see null and return early.
        /// </summary>
        private void ClearMaximizedMdiChildren()
        {
            if (this.maximizedMdiChildren == null)
                return;

            // The keys are copied first so the loop stays valid even if
            // RemoveMaximizedMdiChildForm changes the dictionary.
            List<Form> keys = new List<Form>(this.maximizedMdiChildren.Keys);

            foreach (Form form in keys)
                this.RemoveMaximizedMdiChildForm(form);

            this.maximizedMdiChildren = null;
        }

        /// <summary>
        /// Acts only when the parent's active MDI child is one of the tracked maximized children.
        /// It stops tracking that child and sends a message carrying the current size to the
        /// child's parent window.
        /// </summary>
        private void CorrectMaximizedMdiChildSize(Form mdiParent)
        {
            if (this.maximizedMdiChildren == null)
                return;

            Form theMdiChild = mdiParent.ActiveMdiChild;
            if (theMdiChild == null)
                return;

            if (!this.maximizedMdiChildren.ContainsKey(theMdiChild))
                return;

            // Tracking ends here, before the parent lookup, so the child is untracked even when no
            // parent is found or the message cannot be sent.
            this.RemoveMaximizedMdiChildForm(theMdiChild);

            Control control = FormManagerUtilities.GetParent(theMdiChild);
            if (control == null)
                return;

            try
            {
                // EncodeSize packs control.Size into the message's last argument; the message is
                // sent to the parent control's handle, not to the child form.
                NativeWindowMethods.SendMessageApi(
                                control.Handle,
                                5,
                                IntPtr.Zero,
                                NativeWindowMethods.EncodeSize(control.Size));
            }
            catch (System.Security.SecurityException)
            {
                // doesn't have unmanaged code security permission
            }
        }

        private void CreateFormSubClasser()
        {
            // Reading f.Handle creates the window handle if it does not exist yet, so the
            // subclasser always gets a live handle.
            Form f = this.form;
            // Mono's forms find their control by the handle's window, so a second window on the
            // form's handle breaks them: there the form is not subclassed.
            if (f != null && Type.GetType("Mono.Runtime") == null)
            {
                this.formSubClasser =
                    new FormSubClasser(this, f, f.Handle);
            }
        }

        /// <summary>
        /// Creates at most one subclasser for the form's MdiClient and one for the MDI parent form.
        /// The parent subclasser is only made once a client subclasser exists, so a form with no
        /// MdiClient among its direct controls gets neither.
        /// </summary>
        private void CreateMdiSubClassers(Form form)
        {
            if (this.mdiClientSubClasser == null)
            {
                foreach (Control control in form.Controls)
                {
                    // Only the first MdiClient found is used; the loop stops there.
                    if (control is MdiClient)
                    {
                        this.mdiClientSubClasser = new MdiClientSubClasser(this, control as MdiClient);
                        break;
                    }
                }
            }

            if (this.mdiClientSubClasser != null && this.mdiParentSubClasser == null)
            {
                this.mdiParentSubClasser = new MdiParentSubClasser(this, form);
            }
        }

        private void DeactivateFormSubClasser()
        {
            this.DeactivateFormSubClasser(false);
        }

        /// <summary>
        /// The field keeps its reference after deactivation here, unlike the MDI subclassers, which
        /// are cleared.
        /// </summary>
        private void DeactivateFormSubClasser(bool delay)
        {
            FormSubClasser classer = this.formSubClasser as FormSubClasser;
            if (classer != null)
                classer.Deactivate(delay);
        }

        private void DeactivateMdiSubClassers()
        {
            MdiClientSubClasser classer = this.mdiClientSubClasser as MdiClientSubClasser;
            if (classer != null)
            {
                // The field is cleared before Deactivate runs, so any call made while deactivation
                // is in progress finds null and does not deactivate the same subclasser twice.
                this.mdiClientSubClasser = null;
                classer.Deactivate();
            }
            MdiParentSubClasser classer2 = this.mdiParentSubClasser as MdiParentSubClasser;
            if (classer2 != null)
            {
                this.mdiParentSubClasser = null;
                classer2.Deactivate();
            }
        }

        private static void DisposeToolTipHelper(Infragistics.Win.ToolTip toolTip)
        {
            if (toolTip != null)
                toolTip.Dispose();
        }

        /// <summary>
        /// Disposes the control box image before closing the stream it was loaded from, then nulls
        /// both so repeated calls do nothing.
        /// </summary>
        private void DisposeControlBoxImage()
        {
            if (this.controlBoxImage != null)
            {
                this.controlBoxImage.Dispose();
                this.controlBoxImage = null;
            }
            if (this.controlBoxImageStream != null)
            {
                this.controlBoxImageStream.Close();
                this.controlBoxImageStream = null;
            }
        }

        /// <summary>
        /// Same pattern as DisposeControlBoxImage, for the MDI child's control box image and its
        /// stream.
        /// </summary>
        private void DisposeMdiChildControlBoxImage()
        {
            if (this.mdiChildControlBoxImage != null)
            {
                this.mdiChildControlBoxImage.Dispose();
                this.mdiChildControlBoxImage = null;
            }
            if (this.mdiChildControlBoxImageStream != null)
            {
                this.mdiChildControlBoxImageStream.Close();
                this.mdiChildControlBoxImageStream = null;
            }
        }

        /// <summary>
        /// Adds a dock area for each of the four sides of the control that lacks a valid one. In
        /// the designer each area is created through the designer host under a unique name; at run
        /// time it is simply constructed.
        /// </summary>
        private void CreateDockingAreas(Control control)
        {
            System.ComponentModel.Design.IDesignerHost designerHost = this.DesignerHost;
            UltraFormDockArea[] newDockAreas = new UltraFormDockArea[4];

            string dockAreaPrefix = "_" + control.Name + DOCK_AREA_NAME_SUFFIX;

            if (designerHost != null)
            {
                System.ComponentModel.ComponentCollection components =
                    designerHost.Container.Components;

                string dockAreaName = dockAreaPrefix;
                int i = 1;

                // Searches for a free name prefix. With a control named Form1, the first try is
                // "_Form1" plus the suffix plus a side name; if any side name is taken, the next
                // prefix is the base plus "1_", then "2_", and so on, until all four side names
                // are free.
                while (
                    components[dockAreaPrefix + "Left"] != null ||
                    components[dockAreaPrefix + "Right"] != null ||
                    components[dockAreaPrefix + "Top"] != null ||
                    components[dockAreaPrefix + "Bottom"] != null
                    )
                {
                    dockAreaPrefix = dockAreaName + (i++) + "_";
                }
            }

            // IsDockAreaValid may reparent an existing area back onto the control; it is only
            // replaced when it is missing, disposed or owned by another manager.
            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Left], control))
            {
                if (designerHost != null)
                {
                    newDockAreas[0] = designerHost.CreateComponent(typeof(UltraFormDockArea), dockAreaPrefix + "Left") as UltraFormDockArea;
                }
                else
                {
                    newDockAreas[0] = new UltraFormDockArea();
                }

                // Each new area is told its side before it is linked to this manager.
                newDockAreas[0].Initialize(DockedPosition.Left);
                newDockAreas[0].FormManager = this;
            }

            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Right], control))
            {
                if (designerHost != null)
                {
                    newDockAreas[1] = designerHost.CreateComponent(typeof(UltraFormDockArea), dockAreaPrefix + "Right") as UltraFormDockArea;
                }
                else
                {
                    newDockAreas[1] = new UltraFormDockArea();
                }

                newDockAreas[1].Initialize(DockedPosition.Right);
                newDockAreas[1].FormManager = this;
            }

            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Top], control))
            {
                if (designerHost != null)
                {
                    newDockAreas[2] = designerHost.CreateComponent(typeof(UltraFormDockArea), dockAreaPrefix + "Top") as UltraFormDockArea;
                }
                else
                {
                    newDockAreas[2] = new UltraFormDockArea();
                }

                newDockAreas[2].Initialize(DockedPosition.Top);
                newDockAreas[2].FormManager = this;
            }

            if (!IsDockAreaValid(this.dockAreas[(int)DockedPosition.Bottom], control))
            {
                if (designerHost != null)
                {
                    newDockAreas[3] = designerHost.CreateComponent(typeof(UltraFormDockArea), dockAreaPrefix + "Bottom") as UltraFormDockArea;
                }
                else
                {
                    newDockAreas[3] = new UltraFormDockArea();
                }

                newDockAreas[3].Initialize(DockedPosition.Bottom);
                newDockAreas[3].FormManager = this;
            }

            // Every entry of the array is passed, including the entries for sides that already had
            // a valid area.
            control.Controls.AddRange(newDockAreas);
        }

        /// <summary>
        /// Runs the glass refresh once for a pending request. The flag is cleared only after
        /// RefreshGlass returns, so if it throws the request stays pending for the next call.
        /// </summary>
        private void DelayedRefreshGlass()
        {
            if (!this.delayedRefreshGlassRequired)
                return;

            this.RefreshGlass();

            this.delayedRefreshGlassRequired = false;
        }

        /// <summary>
        /// Removes and disposes all four dock areas. In the designer the work runs in one designer
        /// transaction, which is committed on success and cancelled if any step throws; the
        /// exception is not rethrown.
        /// </summary>
        private void DestroyDockingAreas()
        {
            System.ComponentModel.Design.IDesignerHost designerHost = this.DesignerHost;
            UltraFormDockArea dockingArea;
            System.ComponentModel.Design.DesignerTransaction transaction = null;

            if (designerHost != null)
            {
                transaction = designerHost.CreateTransaction();
            }

            try
            {
                // dispose all docking areas
                for (int i = 0; i < 4; i++)
                {
                    dockingArea = this.dockAreas[i];
                    if (dockingArea != null)
                    {
                        if (designerHost != null)
                        {
                            // The area is unlinked from this manager before the designer destroys
                            // it.
                            dockingArea.FormManager = null;

                            designerHost.DestroyComponent(dockingArea);
                        }
                        else
                        {
                            // At run time the area is taken off the form's controls, unlinked from
                            // the manager, then disposed, in that order.
                            this.form.Controls.Remove(dockingArea);
                            dockingArea.FormManager = null;
                            dockingArea.Dispose();
                        }
                        // The slot is cleared only after the area is destroyed, so a failure
                        // partway leaves the remaining slots filled.
                        this.dockAreas[i] = null;
                    }
                }

                if (transaction != null)
                    transaction.Commit();
            }
            catch
            {
                if (transaction != null)
                    transaction.Cancel();
            }
        }

        /// <summary>
        /// Disposes the user preference tracker and clears the field, so calling this again, or
        /// when Initialize could not create the tracker, does nothing.
        /// </summary>
        private void DisposeUserPrefChanged()
        {
            if (userPreferenceChangedTracker != null)
            {
                userPreferenceChangedTracker.Dispose();
                userPreferenceChangedTracker = null;
            }
        }

        /// <summary>
        /// Extends the desktop window manager frame down from the top of the client area by height
        /// pixels. Skipped in design mode or for a missing handle.
        /// </summary>
        private void ExtendGlass(IntPtr handle, int height)
        {
            if (handle == IntPtr.Zero)
                return;

            if (this.IsDesignMode)
                return;

            NativeWindowMethods.MARGINS margins =
                new NativeWindowMethods.MARGINS(0, 0, height, 0);

            int retVal = NativeWindowMethods.DwmExtendFrameIntoClientAreaApi(handle, ref margins);

            // DwmExtendFrameIntoClientArea returns an HRESULT, and zero means success;
            // haveExtendedGlass records whether the call worked, while the height is recorded
            // either way.
            haveExtendedGlass = (retVal == 0);
            lastGlassExtensionHeight = margins.Top;
        }

        /// <summary>
        /// Extends glass over the caption height only when the resolved display style calls for a
        /// custom glass area.
        /// </summary>
        private void ExtendGlassIntoCaption(IntPtr handle)
        {
            if (handle == IntPtr.Zero)
                return;

            if (this.IsDesignMode)
                return;

            if (!FormManagerUtilities.ShouldFormManagerRenderCustomGlassArea(this.FormStyleSettings.FormDisplayStyleResolved))
                return;

            this.ExtendGlass(handle, this.FormStyleSettings.Metrics.CaptionAreaHeight);
        }

        /// <summary>
        /// Makes the form create a new window handle. It first invokes the non-public
        /// RecreateHandle method through reflection and returns true; if reflection is denied or
        /// the method is absent, it uses the fallback below and returns false.
        /// </summary>
        internal static bool ForceRecreateHandle(Form form)
        {
            try
            {
                System.Reflection.BindingFlags bindingAttr =
                  System.Reflection.BindingFlags.Instance |
                  System.Reflection.BindingFlags.NonPublic |
                  System.Reflection.BindingFlags.InvokeMethod;

                form.GetType().InvokeMember("RecreateHandle", bindingAttr, null, form, null);
                return true;
            }
            catch (System.Security.SecurityException)
            {
            }
            catch (System.MissingMethodException)
            {
            }

            // Flipping ShowInTaskbar twice leaves its value unchanged; the flips themselves are
            // the fallback way to get a new handle.
            form.ShowInTaskbar = !form.ShowInTaskbar;
            form.ShowInTaskbar = !form.ShowInTaskbar;

            return false;
        }

        /// <summary>
        /// Loads a caption image on first use and caches it in its slot. An index with no file
        /// mapping returns null and nothing is cached; if the resource stream is missing the slot
        /// stays null and the load is retried on the next call.
        /// </summary>
        private System.Drawing.Image GetCachedBitmap(CachedBitmapIndex index)
        {
            if (this.cachedBitmaps[(int)index] == null)
            {
                string fileName;
                switch (index)
                {
                    case CachedBitmapIndex.CloseWindow: fileName = "CloseWindow.ico"; break;
                    case CachedBitmapIndex.RestoreWindow: fileName = "RestoreWindow.ico"; break;
                    case CachedBitmapIndex.MaximizeWindow: fileName = "MaximizeWindow.ico"; break;
                    case CachedBitmapIndex.MinimizeWindow: fileName = "MinimizeWindow.ico"; break;
                    case CachedBitmapIndex.CloseWindow2007Blue: fileName = "CaptionClose2007Blue.png"; break;
                    case CachedBitmapIndex.MinimizeWindow2007Blue: fileName = "CaptionMinimize2007Blue.png"; break;
                    case CachedBitmapIndex.RestoreWindow2007Blue: fileName = "CaptionRestore2007Blue.png"; break;
                    case CachedBitmapIndex.MinimizeWindowMdi2007Blue: fileName = "MdiCaptionMinimize2007Blue.png"; break;
                    case CachedBitmapIndex.MaximizeWindow2007Blue: fileName = "CaptionMaximize2007Blue.png"; break;
                    case CachedBitmapIndex.MaximizeWindowMdi2007Blue: fileName = "MdiCaptionMaximize2007Blue.png"; break;
                    case CachedBitmapIndex.RestoreWindowMdi2007Blue: fileName = "MdiCaptionRestore2007Blue.png"; break;
                    case CachedBitmapIndex.CloseWindowMdi2007Blue: fileName = "MdiCaptionClose2007Blue.png"; break;
                    case CachedBitmapIndex.CloseWindow2007Black: fileName = "CaptionClose2007Black.png"; break;
                    case CachedBitmapIndex.MinimizeWindow2007Black: fileName = "CaptionMinimize2007Black.png"; break;
                    case CachedBitmapIndex.RestoreWindow2007Black: fileName = "CaptionRestore2007Black.png"; break;
                    case CachedBitmapIndex.MinimizeWindowMdi2007Black: fileName = "MdiCaptionMinimize2007Black.png"; break;
                    case CachedBitmapIndex.MaximizeWindow2007Black: fileName = "CaptionMaximize2007Black.png"; break;
                    case CachedBitmapIndex.MaximizeWindowMdi2007Black: fileName = "MdiCaptionMaximize2007Black.png"; break;
                    case CachedBitmapIndex.RestoreWindowMdi2007Black: fileName = "MdiCaptionRestore2007Black.png"; break;
                    case CachedBitmapIndex.CloseWindowMdi2007Black: fileName = "MdiCaptionClose2007Black.png"; break;
                    case CachedBitmapIndex.CloseWindow2007Silver: fileName = "CaptionClose2007Silver.png"; break;
                    case CachedBitmapIndex.MinimizeWindow2007Silver: fileName = "CaptionMinimize2007Silver.png"; break;
                    case CachedBitmapIndex.RestoreWindow2007Silver: fileName = "CaptionRestore2007Silver.png"; break;
                    case CachedBitmapIndex.MinimizeWindowMdi2007Silver: fileName = "MdiCaptionMinimize2007Silver.png"; break;
                    case CachedBitmapIndex.MaximizeWindow2007Silver: fileName = "CaptionMaximize2007Silver.png"; break;
                    case CachedBitmapIndex.MaximizeWindowMdi2007Silver: fileName = "MdiCaptionMaximize2007Silver.png"; break;
                    case CachedBitmapIndex.RestoreWindowMdi2007Silver: fileName = "MdiCaptionRestore2007Silver.png"; break;
                    case CachedBitmapIndex.CloseWindowMdi2007Silver: fileName = "MdiCaptionClose2007Silver.png"; break;
                    case CachedBitmapIndex.ContextHelp2007Blue: fileName = "ContextHelp2007Blue.png"; break;
                    case CachedBitmapIndex.ContextHelp2007Black: fileName = "ContextHelp2007Black.png"; break;
                    case CachedBitmapIndex.ContextHelp2007Silver: fileName = "ContextHelp2007Silver.png"; break;
                    case CachedBitmapIndex.ContextHelp2010: fileName = "ContextHelp2010.png"; break;
                    case CachedBitmapIndex.ContextHelp: fileName = "ContextHelp.png"; break;
                    case CachedBitmapIndex.MdiCaptionCloseButton: fileName = "MdiCaptionCloseRibbon.png"; break;
                    case CachedBitmapIndex.MdiCaptionMinimizeButton: fileName = "MdiCaptionMinimizeRibbon.png"; break;
                    case CachedBitmapIndex.MdiCaptionRestoreButton: fileName = "MdiCaptionRestoreRibbon.png"; break;
                    case CachedBitmapIndex.CloseWindow2010: fileName = "CaptionClose2010.png"; break;
                    case CachedBitmapIndex.MinimizeWindow2010: fileName = "CaptionMinimize2010.png"; break;
                    case CachedBitmapIndex.RestoreWindow2010: fileName = "CaptionRestore2010.png"; break;
                    case CachedBitmapIndex.MaximizeWindow2010: fileName = "CaptionMaximize2010.png"; break;
                    case CachedBitmapIndex.CloseWindow2013: fileName = "CaptionClose2013.png"; break;
                    case CachedBitmapIndex.MinimizeWindow2013: fileName = "CaptionMinimize2013.png"; break;
                    case CachedBitmapIndex.RestoreWindow2013: fileName = "CaptionRestore2013.png"; break;
                    case CachedBitmapIndex.MaximizeWindow2013: fileName = "CaptionMaximize2013.png"; break;
                    case CachedBitmapIndex.ContextHelp2013: fileName = "ContextHelp2013.png"; break;
                    default:
                        return null;
                }

                Type type = typeof(UltraComponentBase);
                // With GetManifestResourceStream(Type, string) the resource name is resolved
                // inside the namespace of UltraComponentBase, so the full name is that namespace,
                // then this folder prefix, then the file name.
                fileName = "UltraWinForm.Images." + fileName;
                // The stream is stored and not closed, because the image built from it needs it
                // open; ClearBitmapCache closes it later.
                this.cachedBitmapStreams[(int)index] = type.Module.Assembly.GetManifestResourceStream(type, fileName);
                System.IO.Stream stream = this.cachedBitmapStreams[(int)index];
                if (stream != null)
                    this.cachedBitmaps[(int)index] = System.Drawing.Image.FromStream(stream);
            }

            return this.cachedBitmaps[(int)index];
        }

        /// <summary>
        /// Picks the control that should host hidden contained controls. The dock areas are tried
        /// in the order Top, Left, Bottom, Right and the first live one decides; while this manager
        /// is disposed or disposing, or when no live area exists, the container from FindContainer
        /// is used.
        /// </summary>
        private System.Windows.Forms.Control GetParentForHiddenContainedControls()
        {
            if (this.IsDisposed || this.IsDisposing)
                return this.FindContainer();

            System.Windows.Forms.Control result;

            if (this.GetParentForHiddenContainedControlsHelper(
                DockedPosition.Top, out result))
                return result;

            if (this.GetParentForHiddenContainedControlsHelper(
                DockedPosition.Left, out result))
                return result;

            if (this.GetParentForHiddenContainedControlsHelper(
                DockedPosition.Bottom, out result))
                return result;

            if (this.GetParentForHiddenContainedControlsHelper(
                DockedPosition.Right, out result))
                return result;

            return this.FindContainer();
        }

        /// <summary>
        /// Returns true for any dock area that exists and is not disposed or disposing, so the
        /// caller stops at that area whatever parent it reports.
        /// </summary>
        private bool GetParentForHiddenContainedControlsHelper(
            DockedPosition dockedPosition, out System.Windows.Forms.Control parent)
        {
            parent = null;
            UltraFormDockArea dock = this.dockAreas[(int)dockedPosition];
            if (dock == null)
                return false;

            if (dock.IsDisposed || dock.Disposing)
                return false;

            parent = dock.GetParentForHiddenContainedControls(true);
            return true;
        }

        /// <summary>
        /// Subscribes once to the designer's component change events. The flag is set only when the
        /// service is found, so calls made before the service is available retry later.
        /// </summary>
        private void HookComponentChangeService()
        {
            if (this.hookedIntoComponentChangeService)
                return;

            System.ComponentModel.Design.IComponentChangeService componentChange =
                this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService))
                as System.ComponentModel.Design.IComponentChangeService;

            if (componentChange != null)
            {
                this.hookedIntoComponentChangeService = true;
                componentChange.ComponentRemoving +=
                    new System.ComponentModel.Design.ComponentEventHandler(this.OnComponentRemoving);
                componentChange.ComponentRename +=
                    new System.ComponentModel.Design.ComponentRenameEventHandler(this.OnComponentRename);
                componentChange.ComponentAdded +=
                    new System.ComponentModel.Design.ComponentEventHandler(this.OnComponentAdded);
                componentChange.ComponentChanged +=
                    new System.ComponentModel.Design.ComponentChangedEventHandler(this.OnComponentChanged);
                componentChange.ComponentChanging +=
                    new System.ComponentModel.Design.ComponentChangingEventHandler(this.OnComponentChanging);
            }
        }

        /// <summary>
        /// Attaches this manager to its container's layout, size, parent and padding events, plus
        /// form-only events when the container is a Form. Skipped while initializing; the previous
        /// container is unhooked first and the new one recorded even when it is null.
        /// </summary>
        private void HookFormEvents()
        {
            if (this.initializing)
                return;

            ContainerControl form = this.FindContainer();
            this.UnhookFormEvents();

            this.hookedContainerControl = form;

            if (form != null)
            {
                form.Layout += new LayoutEventHandler(this.OnFormLayout);
                form.Resize += new EventHandler(this.OnFormResize);
                form.ParentChanged += new EventHandler(this.OnFormParentChanged);
                form.PaddingChanged += new EventHandler(this.OnFormPaddingChanged);

            }

            if (form is System.Windows.Forms.Form formAsForm)
            {
                formAsForm.Activated += new EventHandler(this.OnFormActivated);
                formAsForm.Closed += new EventHandler(this.OnFormClosed);
                formAsForm.Deactivate += new EventHandler(this.OnFormDeactivate);
                formAsForm.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);
                formAsForm.SizeChanged += new EventHandler(this.OnFormSizeChanged);
                formAsForm.TextChanged += new EventHandler(this.OnFormTextChanged);

                try
                {
                    // Asserts UI permission, when asserting is allowed, so that reading MdiParent
                    // succeeds; a SecurityException only skips the MDI parent hookup.
                    System.Security.Permissions.UIPermission uiperm =
                        new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
                    if (Utilities.CanAssert)
                        uiperm.Assert();

                    if (formAsForm.MdiParent != null)
                        this.HookMdiParentEvents(formAsForm.MdiParent);

                    System.Security.CodeAccessPermission.RevertAssert();
                }
                catch (System.Security.SecurityException)
                {
                }
                // The window state is cached here so later events can compare against it.
                this.cachedFormWindowState = formAsForm.WindowState;

                // Runs the text handler once now so the current form text is applied without
                // waiting for a change.
                this.OnFormTextChanged(formAsForm, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Moves the resize, dispose, close and text handlers onto the given MDI child after
        /// removing them from the previous one; null only unhooks.
        /// </summary>
        private void HookActiveMdiChildEvents(Form activeMdiChild)
        {
            this.UnhookActiveMdiChildEvents();
            if (activeMdiChild != null)
            {
                activeMdiChild.Resize += new EventHandler(this.OnActiveMdiChildResize);
                activeMdiChild.Disposed += new EventHandler(this.OnActiveMdiChildDisposed);
                activeMdiChild.Closed += new EventHandler(this.OnActiveMdiChildClosed);
                activeMdiChild.TextChanged += new EventHandler(this.OnActiveMdiChildTextChanged);
                this.hookedActiveMdiChild = activeMdiChild;
            }
        }

        /// <summary>
        /// Hooks the form events needed after EndInit: Load, HandleCreated and MDI child
        /// activation, plus the MDI parent's events. A null MdiParent is handled by
        /// HookMdiParentEvents, which then only unhooks.
        /// </summary>
        private void HookEndInitForm(Form form)
        {
            this.UnhookEndInitForm();

            this.hookedEndInitForm = form;

            if (form != null)
            {
                form.Load += new EventHandler(this.OnFormLoad);
                form.HandleCreated += new EventHandler(this.OnFormHandleCreated);
                form.MdiChildActivate += new EventHandler(this.OnFormMdiChildActivated);

                try
                {
                    System.Security.Permissions.UIPermission uiperm =
                        new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
                    if (Utilities.CanAssert)
                        uiperm.Assert();

                    this.HookMdiParentEvents(form.MdiParent);
                }
                catch (System.Security.SecurityException)
                {
                }
            }
        }

        /// <summary>
        /// The user control variant of HookEndInitForm: its Load and HandleCreated go to the same
        /// handlers used for forms, and no MDI events apply.
        /// </summary>
        private void HookEndInitUserControl(System.Windows.Forms.UserControl userControl)
        {
            this.UnhookEndInitUserControl();

            this.hookedUserControl = userControl;

            if (userControl != null)
            {
                userControl.Load += new EventHandler(this.OnFormLoad);
                userControl.HandleCreated += new EventHandler(this.OnFormHandleCreated);
            }
        }

        /// <summary>
        /// Routes the MDI parent's child activation, activation and deactivation all to one
        /// handler; null just unhooks the previous parent.
        /// </summary>
        private void HookMdiParentEvents(Form mdiParent)
        {
            this.UnhookMdiParentEvents();

            if (mdiParent != null)
            {
                this.hookedMdiParent = mdiParent;
                this.hookedMdiParent.MdiChildActivate += new EventHandler(this.OnMdiParentFormActivationChanged);
                this.hookedMdiParent.Activated += new EventHandler(this.OnMdiParentFormActivationChanged);
                this.hookedMdiParent.Deactivate += new EventHandler(this.OnMdiParentFormActivationChanged);
            }
        }

        /// <summary>
        /// Connects style settings restored by deserialization back to this manager and forwards
        /// their sub-object changes.
        /// </summary>
        private void HookupDeserializedObjects()
        {
            if (this.formStyleSettings != null)
            {
                this.formStyleSettings.Initialize(this);
                this.formStyleSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            if (this.formStyleSettings != null)
                this.formStyleSettings.Initialize(this);
        }

        /// <summary>
        /// Creates the user preference tracker; any failure is swallowed, leaving the tracker null.
        /// </summary>
        private void Initialize()
        {
            try
            {
                this.InitUserPreferenceChanged();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Switches the manager to a new form. Calling it with the current form returns early, so
        /// registration and hooks are not repeated.
        /// </summary>
        private void InitializeForm(Form newForm)
        {
            if (this.form == newForm)
                return;

            this.form = newForm;

            // The form's type is only recorded in design mode; at run time formBaseType keeps its
            // previous value.
            if (this.IsDesignMode)
                this.formBaseType = newForm == null ? null : newForm.GetType();

            Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent(this.form);

            this.HookComponentChangeService();
            this.HookFormEvents();
        }

        private void InitUserPreferenceChanged()
        {
            this.userPreferenceChangedTracker = new UserPreferenceChangedTracker(this);
        }

        private void InternalSetActiveMdiChildManager(UltraFormManager newActiveMdiChildManager, bool calledFromMdiChildActivate)
        {
            this.InternalSetActiveMdiChildManager(newActiveMdiChildManager, calledFromMdiChildActivate, false);
        }

        /// <summary>
        /// Points this MDI parent manager at the manager of its active child. When called from MDI
        /// child activation, newActiveMdiChildManager is ignored and the stored manager is kept;
        /// otherwise it replaces the stored one. A child without a manager is only tracked as
        /// non-managed.
        /// </summary>
        private void InternalSetActiveMdiChildManager(UltraFormManager newActiveMdiChildManager, bool calledFromMdiChildActivate, bool remergeIfUnchanged)
        {
            UltraFormManager currentActiveMdiChildManager = this.activeMdiChildManager;
            bool resetRedrawState = false;

            System.Windows.Forms.Form form = this.Form;
            System.Windows.Forms.Form activeMdiChild = null;
            if (form != null && form.IsMdiContainer)
            {
                activeMdiChild = form.ActiveMdiChild;

                // If the MDI child activates before Load processing has run on the parent, that
                // processing is forced now so merging sees an initialized parent.
                if (!this.formLoadProcessingDone)
                {
                    this.OnFormLoad(form, EventArgs.Empty);
                }
            }

            // The changing flag is saved and restored instead of reset to false, so nested calls
            // leave an outer call's flag in place.
            bool savedIsActiveMdiChildManagerChanging = this.isActiveMdiChildManagerChanging;
            try
            {
                this.isActiveMdiChildManagerChanging = true;

                if (!calledFromMdiChildActivate)
                    this.activeMdiChildManager = newActiveMdiChildManager;
                else if (activeMdiChild == null)
                {
                    this.SetNonManagedActiveMdiChildForm(null);
                    this.RestoreMenus();
                    // Every early return still passes through the finally block, so
                    // newMdiChildInitializing is cleared, but redraw is not resumed because
                    // resetRedrawState is still false.
                    return;
                }

                if (this.activeMdiChildManager == null)
                {
                    this.SetNonManagedActiveMdiChildForm(activeMdiChild);
                    this.CheckMdiChildWindowState();
                    return;
                }

                if (calledFromMdiChildActivate)
                {
                    this.SetNonManagedActiveMdiChildForm(activeMdiChild);
                }
                else
                {
                    this.HookActiveMdiChildEvents(activeMdiChild);
                }

                // With the same manager as before, only the window state is rechecked unless
                // remergeIfUnchanged asks for a full remerge.
                if (this.activeMdiChildManager == currentActiveMdiChildManager &&
                    !remergeIfUnchanged)
                {
                    this.CheckMdiChildWindowState();
                    return;
                }

                // The child manager is linked to this parent before merging, then the child's
                // elements are dirtied so they draw with the merged settings.
                this.activeMdiChildManager.InternalSetMdiParentManager(this);
                this.CheckMdiChildWindowState();
                this.MergeMdiChild(this.activeMdiChildManager);
                this.activeMdiChildManager.DirtyChildElements();
                resetRedrawState = true;
            }
            finally
            {
                this.isActiveMdiChildManagerChanging = savedIsActiveMdiChildManagerChanging;

                if (resetRedrawState)
                {
                    this.DirtyChildElements();

                    if (this.newMdiChildInitializing != null &&
                        this.newMdiChildInitializing.Form != null)
                    {
                        // The new child's layout is resumed before redraw is turned back on.
                        this.newMdiChildInitializing.Form.ResumeLayout(true);

                        System.Windows.Forms.Form mdiParentForm = this.Form;
                        Infragistics.Win.UltraWinTabs.ITabbedMdiManager tabbedMdiManager =
                            mdiParentForm == null ? null : Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager(mdiParentForm);

                        if (tabbedMdiManager != null && tabbedMdiManager.Enabled)
                        {
                            // Resuming redraw immediately to draw the captions
                            // with incorrect parent info doesn't work.
                            //
                            this.Form.BeginInvoke(new MethodInvoker(this.ResetDockContainerRedrawState));
                        }
                        else
                        {
                            this.SetRedraw(true);
                        }
                    }
                }

                // Cleared on every path, so the pending child is handled at most once.
                this.newMdiChildInitializing = null;
            }
        }

        /// <summary>
        /// For non-standard display styles, each existing dock area invalidates its non-client
        /// area; for the standard style, only the caption area element of the style settings is
        /// dirtied. Nothing happens for a non-standard style when the dock area array is null.
        /// </summary>
        internal void InvalidateNonClientAreas()
        {
            if (this.currentFormDisplayStyle != Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard)
            {
                if (this.dockAreas != null)
                {
                    for (int i = 0; i < this.dockAreas.Length; i++)
                    {
                        if (this.dockAreas[i] != null)
                            this.dockAreas[i].InvalidateNonClientAreas();
                    }

                    return;
                }
            }
            else if (this.HasFormStyleSettings)
            {
                this.FormStyleSettings.DirtyUltraFormCaptionAreaElement();
            }
        }

        /// <summary>
        /// Design-time only: resyncs the designer's selection glyphs through SyncSelection, found
        /// by reflection, swallowing any error it raises.
        /// </summary>
        private void InvalidateOverlayControl()
        {
            if (!this.IsDesignMode)
                return;

            try
            {
                // Call internal method of ISelectionUIService to ensure no more errors
                // Ideally we would call invalidate, but then we lose the glyphs for the control
                // we selected. So we call this method to make sure it adds and positions new glyphs (if needed)
                //
                System.Type selectionUIType = System.Type.GetType("System.Windows.Forms.Design.ISelectionUIService, System.Design");

                if (selectionUIType == null)
                    return;

                object service = this.GetService(selectionUIType);

                if (service == null)
                    return;

                try
                {
                    System.Reflection.MethodInfo syncMethod = selectionUIType.GetMethod("SyncSelection");

                    if (syncMethod != null)
                        syncMethod.Invoke(service, new object[0]);
                }
                catch
                {
                }
            }
            finally
            {
                // Call SelectionService.SetSelectedComponents. Otherwise at design time trying
                // to click on another control will fail. Similarly, the Size property won't
                // get resynced correctly.
                //
                System.ComponentModel.Design.ISelectionService selService =
                    this.GetService(typeof(System.ComponentModel.Design.ISelectionService)) as System.ComponentModel.Design.ISelectionService;



                // Runs even when the service type or service is missing, since those returns are
                // inside the try. If the form is selected it is removed and added back, and
                // clicked again when it was the primary selection, so the designer rebuilds its
                // selection state.
                if (selService != null && selService.GetComponentSelected(this.Form))
                {
                    object[] selectedComponents = new object[] { this.Form };
                    bool primarySelection = selService.PrimarySelection == this.Form;

                    selService.SetSelectedComponents(selectedComponents, System.ComponentModel.Design.SelectionTypes.Remove);
                    selService.SetSelectedComponents(selectedComponents, System.ComponentModel.Design.SelectionTypes.Add);

                    if (primarySelection)
                        selService.SetSelectedComponents(selectedComponents, System.ComponentModel.Design.SelectionTypes.Click);
                }
            }
        }

        /// <summary>
        /// Accepts a dock area that exists, belongs to this manager and is not disposed. As a side
        /// effect, a valid area that has fallen out of the parent's controls is attached to that
        /// parent again.
        /// </summary>
        private bool IsDockAreaValid(UltraFormDockArea dockArea, System.Windows.Forms.Control parent)
        {
            if (dockArea == null)
                return false;

            if (dockArea.FormManager != this)
                return false;

            if (dockArea.IsDisposed)
                return false;

            // Check if the dock area is still in the controls collection, since the code editor
            // wipes out all the controls and re-adds them.
            //
            if (!parent.Controls.Contains(dockArea))
                dockArea.Parent = parent;

            return true;
        }

        /// <summary>
        /// True when the rectangle covers the full height of the screen it is mostly on; width is
        /// ignored. For a screen 1080 high, a rectangle from Y -8 with height 1100 clips to 1080
        /// and counts as full screen, while height 1000 does not.
        /// </summary>
        private static bool IsFullScreen(System.Drawing.Rectangle clientRect)
        {
            System.Windows.Forms.Screen screen = Utilities.ScreenFromRectangle(clientRect);
            System.Drawing.Rectangle rect = System.Drawing.Rectangle.Intersect(screen.Bounds, clientRect);
            return rect.Height == screen.Bounds.Height;
        }

        /// <summary>
        /// Merges the child's style settings into this manager inside one update batch. BeginUpdate
        /// and EndUpdate are only called when no batch is already open, so an outer batch is not
        /// ended early.
        /// </summary>
        private void MergeMdiChild(UltraFormManager childFormManager)
        {
            bool wasUpdating = this.IsUpdating;

            if (!wasUpdating)
                this.BeginUpdate();

            bool savedIsMergingMdiChild = this.isMergingMdiChild;
            this.isMergingMdiChild = true;

            try
            {
                // The merge runs on this manager's settings when either side has style settings,
                // even if only the child does.
                if (this.HasFormStyleSettings || childFormManager.HasFormStyleSettings)
                    this.FormStyleSettings.MergeMdiChild();
            }
            finally
            {
                this.isMergingMdiChild = savedIsMergingMdiChild;

                if (!wasUpdating)
                    this.EndUpdate();
            }
        }

        /// <summary>
        /// Tells the designer that the component is about to change, with no member given; outside
        /// the designer no service is found and nothing happens.
        /// </summary>
        private void NotifyDesignEnvironmentOfComponentChanging(Object changingValue)
        {
            System.ComponentModel.Design.IComponentChangeService componentChange =
                this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService))
                as System.ComponentModel.Design.IComponentChangeService;

            if (null != componentChange)
                componentChange.OnComponentChanging(changingValue, null);
        }

        /// <summary>
        /// The matching change notice, again with no member and no old or new values; a no-op when
        /// the service is absent.
        /// </summary>
        private void NotifyDesignEnvironmentOfComponentChanged(Object changedValue)
        {
            System.ComponentModel.Design.IComponentChangeService componentChange =
                this.GetService(typeof(System.ComponentModel.Design.IComponentChangeService))
                as System.ComponentModel.Design.IComponentChangeService;

            if (null != componentChange)
                componentChange.OnComponentChanged(changedValue, null, null, null);
        }

        /// <summary>
        /// A resize of the active MDI child can mean its window state changed, so the state is
        /// rechecked.
        /// </summary>
        private void OnActiveMdiChildResize(object sender, EventArgs e)
        {
            this.CheckMdiChildWindowState();
        }
    }
}
