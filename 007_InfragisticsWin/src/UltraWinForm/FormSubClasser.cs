/*
 * Attaches UltraFormManager to the native windows it customizes and watches their messages.
 * FormSubClasser takes over the top-level form's handle and sends every message to WndProcImpl.
 * Its Activate and Deactivate calls switch its active state and then force Windows to recompute
 * the frame. MdiParentSubClasser swallows paint messages on an MDI parent while the manager asks
 * for that. MdiClientSubClasser restores menus around MDI child activation and destruction, then
 * redraws. HookProc watches for the form's first WM_NCCALCSIZE and then removes itself. The
 * subclassers reattach through HandleCreated when their control's handle is recreated.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinForm;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using Infragistics.Shared;
using System.Security;
using System.Security.Permissions;
using System.Threading;
using Infragistics.Win.UltraWinToolbars;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Infragistics.Win.UltraWinForm
{
    public partial class UltraFormManager : UltraComponentControlManagerBase, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolbarsManager, IHandleUserPreferenceChanged
    {
        // We need to subclass to the top level form when the FormStyleSettings.ExperienceSettings
        // is not Standard, so we can process the WM_NCCALCSIZE messages.
        // 
        [SuppressUnmanagedCodeSecurityAttribute, System.Runtime.InteropServices.ComVisible(false), System.Security.SecurityCritical()]
        private partial class FormSubClasser : System.Windows.Forms.NativeWindow
        {
            #region Member Variables

            /// <summary>
            /// Owning manager; UpdateWindowFrame reads its isDisposing flag before touching the
            /// window.
            /// </summary>
            private UltraFormManager formManager;
            private Form form;
            /// <summary>
            /// Set by the constructor and by Activate; cleared only by a Deactivate call that is
            /// not delayed.
            /// </summary>
            private bool active;

            /// <summary>
            /// When true and the form has a live handle, Activate reattaches to form.Handle and
            /// clears this flag.
            /// </summary>
            private bool assignHandleNeeded;

            /// <summary>
            /// Starts true when the form is minimized at the moment the subclasser is created.
            /// </summary>
            private bool needsLayoutWhenRestored;
            private bool correctFormSizeInWindowPosChanging;
            private int performAutoScaleBaseSizeCheckCount;
            private int correctFormSizeInWindowPosChangingCount;
            private System.Windows.Forms.FormWindowState lastWindowStateInWM_WINDOWPOSCHANGING;
            private bool nextSizeChangeIndicatesFormRestoringWindowBounds;
            private int windowHeightCorrectionAfterRestore;
            private bool isCaptionBitStrippedFromStyle;
            private bool areStyleBitsBeingRemoved;
            private bool areStyleBitsBeingReAdded;
            /// <summary>
            /// While true, UpdateWindowFrame returns without calling SetWindowPos.
            /// </summary>
            internal bool inWMCreate;

            private bool restoringFromMinimizedState;

            private bool processingWM_WINDOWPOSCHANGED;

            // Added delayDeactiveUntilDestroyed member variable. See comments on its usage below.
            // 
            private bool delayDeactiveUntilDestroyed;

            /// <summary>
            /// Unlike the other flags, this one starts true.
            /// </summary>
            private bool correctFormSizeInNCCalcSize = true;

            #endregion //Member Variables

            #region Constructor

            /// <summary>
            /// The caller supplies the handle, so the subclasser attaches to exactly that window
            /// rather than reading form.Handle. It starts in the active state.
            /// </summary>
            internal FormSubClasser( UltraFormManager formManager, System.Windows.Forms.Form form, IntPtr handle )
            {
                this.formManager = formManager;
                this.form = form;
                this.AssignHandle( handle );
                this.active = true;
                // For example, a form constructed with WindowState = Minimized gets true here; any
                // other state gets false.
                this.needsLayoutWhenRestored = form.WindowState == FormWindowState.Minimized;

                IComponentChangeService ch = this.ComponentChangeService;

                // ComponentChanging is subscribed only when ComponentChangeService returns a
                // service; with null there is no subscription.
                if ( null != ch )
                    ch.ComponentChanging += new ComponentChangingEventHandler( this.OnComponentChanging );
            }

            #endregion //Constructor

            #region Activate

            /// <summary>
            /// Makes the custom frame apply again. The handle is reattached before the frame update
            /// so that SWP_FRAMECHANGED reaches the current window.
            /// </summary>
            internal void Activate( )
            {
                this.active = true;

                // Re-assign the handle if it was recreated while we were not active.
                // 
                if (this.assignHandleNeeded && this.form.IsHandleCreated)
                {
                    // The flag is cleared first, so a later Activate does not reattach a second
                    // time.
                    this.assignHandleNeeded = false;
                    this.AssignHandle(this.form.Handle);
                }

                this.UpdateWindowFrame();

                // Paired with UnhookDesignSurfaceLoaded in Deactivate.
                this.HookDesignSurfaceLoaded();
            }

			#endregion //Activate
			
			#region Deactivate

            /// <summary>
            /// The design-surface hook is always removed, even when deactivation is delayed. A
            /// delayed call leaves active true and the frame untouched, and only records the
            /// request.
            /// </summary>
            internal void Deactivate( bool delayUntilDestroyed )
			{
                this.UnhookDesignSurfaceLoaded();

                // --------------------------------------------------------------------------------
                if (delayUntilDestroyed)
                {
                    this.delayDeactiveUntilDestroyed = true;
                    return;
                }
                // --------------------------------------------------------------------------------

                this.active = false;
                // Runs after active becomes false, so the recomputed frame reflects the inactive
                // state.
                this.UpdateWindowFrame();

                // A direct deactivation replaces any earlier delayed request.
                this.delayDeactiveUntilDestroyed = false;
            }
			
            #endregion // Deactivate

            #region UpdateWindowFrame

            /// <summary>
            /// SetWindowPos with NOMOVE, NOSIZE, NOZORDER, NOACTIVATE and NOOWNERZORDER keeps
            /// position, size, z-order and activation unchanged. FRAMECHANGED makes Windows send
            /// WM_NCCALCSIZE again, and DRAWFRAME repaints the frame. The method does nothing when
            /// the form is null or disposing, when the manager is disposing, or when the form has
            /// no handle.
            /// </summary>
            private void UpdateWindowFrame( )
            {
                // Dont do anything if the form is being disposed or has no handle.
                if (this.form == null || this.form.Disposing || formManager.isDisposing || !this.form.IsHandleCreated)
                {
                    return;
                }

                // If we are in the middle of a WM_CREATE we dont want to call
                // SetWindowPosApi.
                //
                if (this.inWMCreate)
                {
                    return;
                }

                // Added SWP_DRAWFRAME.
                // 
                NativeWindowMethods.SetWindowPosApi(this.Handle, IntPtr.Zero, 0, 0, 0, 0, (NativeWindowMethods.SWP_NOMOVE | NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOZORDER | NativeWindowMethods.SWP_NOACTIVATE | NativeWindowMethods.SWP_FRAMECHANGED | NativeWindowMethods.SWP_NOOWNERZORDER | NativeWindowMethods.SWP_DRAWFRAME));
            }
            #endregion //UpdateWindowFrame

            #region WndProc

            /// <summary>
            /// Forwards every message unchanged to WndProcImpl. The LinkDemand requires the
            /// immediate caller to hold unmanaged-code permission.
            /// </summary>
            [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
            protected override void WndProc(ref Message m)
            {
                this.WndProcImpl(ref m);
            }
            #endregion //WndProc
        }

        // --------------------------------------------------------------------------------
        internal static readonly string DOCK_AREA_NAME_SUFFIX = SR.GetString( "DockAreaNameSuffix" );

        /// <summary>
        /// A static field shared by every manager instance: 16 by 16 pixels.
        /// </summary>
        internal static Size MdiParentMainMenuBarControlBoxToolSize = new Size( 16, 16 );

        #region MdiParentSubClasser

        /// <summary>
        /// Subclasses an MDI parent so that its paint messages can be suppressed while
        /// PreventMdiParentPaintProcessing is true.
        /// </summary>
        [SuppressUnmanagedCodeSecurityAttribute, System.Runtime.InteropServices.ComVisible(false), System.Security.SecurityCritical()]
        private class MdiParentSubClasser : System.Windows.Forms.NativeWindow
        {
            private UltraFormManager formManager;
            private bool active;
            private Form form;

            internal MdiParentSubClasser( UltraFormManager formManager, Form form )
            {
                // Reading Form.Handle creates the window if it does not exist yet, so AssignHandle
                // always receives a real handle.
                IntPtr handle = form.Handle;


                this.form = form;
                this.formManager = formManager;

                this.AssignHandle( handle );
                this.active = true;
            }

            /// <summary>
            /// Once active is false, WndProc passes everything to the base. The events are unhooked
            /// before form is nulled because UnhookControlEvents dereferences form.
            /// </summary>
            internal void Deactivate( )
            {
                this.active = false;
                this.UnhookControlEvents( );

                // Set the form reference to null as it causes a memory leak...

                this.form = null;
            }

            [SecurityPermissionAttribute( SecurityAction.LinkDemand, UnmanagedCode=true )]
            protected override void WndProc(ref Message m)
            {
                // When inactive, or when suppression is off, every message goes to base.WndProc.
                if ( this.active )
                {
                    switch ( m.Msg )
                    {
                        case NativeWindowMethods.WM_PAINT:
                        case NativeWindowMethods.WM_ERASEBKGND:
                        case NativeWindowMethods.WM_NCPAINT:
                            {
                                if ( this.formManager.PreventMdiParentPaintProcessing )
                                {
                                    if ( m.Msg == NativeWindowMethods.WM_PAINT )
                                    {
                                        // A zero WParam means no device context was supplied. The
                                        // empty BeginPaint/EndPaint pair validates the update
                                        // region, so Windows stops resending WM_PAINT even though
                                        // nothing is drawn.
                                        if ( m.WParam == IntPtr.Zero )
                                        {
                                            NativeWindowMethods.PAINTSTRUCT ps = new NativeWindowMethods.PAINTSTRUCT( );
                                            NativeWindowMethods.BeginPaint( m.HWnd, out ps );
                                            NativeWindowMethods.EndPaint( m.HWnd, ref ps );
                                        }
                                    }
                                    else if ( m.Msg == NativeWindowMethods.WM_NCPAINT )
                                    {
                                        // Records that a non-client paint was skipped so the
                                        // manager can account for it later.
                                        this.formManager.UpdateMdiParentInvalidationFlags( WmPaintEvents.WM_NCPAINT );

										// We can't process the WM_NCPAINT message as we will end up drawing over MDI menu bar.
                                        // Call the DefaultWndProc on DWM enabled systems so Vista visibility issue
                                        // with MDI parent is worked around.
                                        if (NativeWindowMethods.IsDWMCompositionEnabled)
                                            base.WndProc(ref m);
                                    }
                                    else if ( m.Msg == NativeWindowMethods.WM_ERASEBKGND )
                                    {
                                        // Records that a background erase was skipped.
                                        this.formManager.UpdateMdiParentInvalidationFlags( WmPaintEvents.WM_ERASEBKGND );
                                    }

                                    // All three suppressed messages report zero and return without
                                    // the default processing, except WM_NCPAINT when DWM
                                    // composition is on.
                                    m.Result = IntPtr.Zero;

                                    return;
                                }
                                break;
                            }
                    }
                }

                base.WndProc( ref m );
			}

			#region OnHandleChange


			/// <summary>
			/// Called when the NativeWindow's handle changes, including when it is released. If the
			/// form still exists but has no handle, the window is being recreated, so HandleCreated
			/// is hooked to reattach later and Disposed is hooked to stop waiting.
			/// </summary>
			protected override void OnHandleChange()
			{
                if ( this.active && this.form != null && !this.form.IsDisposed && !this.form.IsHandleCreated )
				{
                    this.form.HandleCreated += new EventHandler( this.OnControlHandleCreated );
                    this.form.Disposed += new EventHandler( this.OnControlDisposed );
				}

				base.OnHandleChange();
			}
            #endregion // OnHandleChange

            #region UnhookControlEvents


            private void UnhookControlEvents( )
            {
                // Removing a handler that was never added has no effect on a .NET event, so this
                // is safe to call more than once.
                this.form.HandleCreated -= new EventHandler( this.OnControlHandleCreated );
                this.form.Disposed -= new EventHandler( this.OnControlDisposed );
            }
            #endregion // UnhookControlEvents

            #region OnControlDisposed


            private void OnControlDisposed( object sender, EventArgs e )
            {
                this.UnhookControlEvents( );
            }
            #endregion // OnControlDisposed

            #region OnControlHandleCreated


            /// <summary>
            /// Unhooking first means each handle recreation produces one reattach, before the new
            /// handle is assigned.
            /// </summary>
            private void OnControlHandleCreated( object sender, EventArgs e )
            {
                this.UnhookControlEvents( );

                this.AssignHandle( this.form.Handle );
            }
            #endregion // OnControlHandleCreated
        }

        #endregion // MdiParentSubClasser

        #region MdiClientSubClasser

        /// <summary>
        /// Subclasses the MdiClient so that WM_MDIACTIVATE and WM_MDIDESTROY can be wrapped with
        /// menu restoration and a forced redraw.
        /// </summary>
        [SuppressUnmanagedCodeSecurityAttribute, System.Runtime.InteropServices.ComVisible(false), System.Security.SecurityCritical()]
        private class MdiClientSubClasser : System.Windows.Forms.NativeWindow
        {
            private UltraFormManager formManager;
            private bool active;
            private MdiClient mdiClient;
            // Added flag to indicate we are processing a wm_mdidestroy
            private bool isInMdiDestroy;


            internal MdiClientSubClasser( UltraFormManager formManager, System.Windows.Forms.MdiClient mdiClient )
            {
                this.formManager = formManager;
                this.mdiClient = mdiClient;
                this.AssignHandle( mdiClient.Handle );
                this.active = true;
            }

            /// <summary>
            /// Unlike MdiParentSubClasser.Deactivate, this keeps the mdiClient reference, which
            /// UnhookControlEvents and the event handlers still use.
            /// </summary>
            internal void Deactivate( )
            {
                this.active = false;

                this.UnhookControlEvents( );
            }

            [SecurityPermissionAttribute( SecurityAction.LinkDemand, UnmanagedCode=true )]
            protected override void WndProc(ref Message m)
            {
                if ( this.active )
                {
                    switch (m.Msg)
                    {
                        case NativeWindowMethods.WM_MDIDESTROY:
                        case NativeWindowMethods.WM_MDIACTIVATE:

                            // ProcessingSysCommand acts as a reentrancy guard. Nested MDI messages
                            // raised during RestoreMenus or base processing skip this branch and
                            // go straight to base.WndProc.
                            if ( ! this.formManager.ProcessingSysCommand && this.formManager.IsFormRounded && this.formManager.form != null )                            
                            {
                                // Restore the menus before the mdi child is destroyed or activated
                                // so the maximized child form doesn't flicker.
                                //
                                try  
                                {
                                    IntPtr mdiClientWnd = NativeWindowMethods.GetParentApi( m.HWnd );

                                    // Activating the child that is already active is not
                                    // intercepted. The break leaves the try, the finally runs, and
                                    // the message reaches base.WndProc at the end.
                                    if ( m.Msg == NativeWindowMethods.WM_MDIACTIVATE && this.formManager.ActiveMdiChildForm != null && this.formManager.ActiveMdiChildForm.Handle == m.WParam )
                                        break;

                                    // Destroying a child other than the active one also gets
                                    // normal handling only.
                                    if ( m.Msg == NativeWindowMethods.WM_MDIDESTROY && this.formManager.ActiveMdiChildForm != null && this.formManager.ActiveMdiChildForm.Handle != m.WParam )
                                        break;

                                    this.formManager.ProcessingSysCommand = true;

                                    this.formManager.RestoreMenus( );

                                    // The previous value is saved so that a nested WM_MDIDESTROY
                                    // restores the outer state rather than clearing it.
                                    bool previousIsInMdiDestroy = this.isInMdiDestroy;

                                    if (m.Msg == NativeWindowMethods.WM_MDIDESTROY)
                                        this.isInMdiDestroy = true;
                                    
                                    try
                                    {
                                    	// Default processing happens here, and the return below
                                    	// keeps the message from reaching base.WndProc a second
                                    	// time.
                                    	base.WndProc(ref m);
                                    }
                                    finally
                                    {
                                        this.isInMdiDestroy = previousIsInMdiDestroy;
                                    }	

                                    // Reset the flag...
                                    this.formManager.ProcessingSysCommand = false;										

                                    // 0x000B = WM_SETREDRAW
                                    NativeWindowMethods.SendMessageApi( mdiClientWnd, 0x000B, NativeWindowMethods.TRUE, IntPtr.Zero );
                                    // RDW_INVALIDATE | RDW_INTERNALPAINT | RDW_ERASE | RDW_ALLCHILDREN | RDW_ERASENOW | RDW_FRAME
                                    NativeWindowMethods.RedrawWindowApi( mdiClientWnd, IntPtr.Zero, IntPtr.Zero, 0x687u );

                                    return;
                                }
                                    
                                catch
                                {
                                }

                                finally
                                {
                                    // Runs on every exit from the try, including the early breaks
                                    // and the return. An exception inside the try is swallowed,
                                    // and control then falls through to the final base.WndProc
                                    // call.
                                    this.formManager.ProcessingSysCommand = false;
                                }
                            }
                            break;
                    }
                }

                base.WndProc( ref m );
			}

			#region OnHandleChange


			/// <summary>
			/// Same reattach pattern as MdiParentSubClasser: hooks HandleCreated and Disposed while
			/// the MdiClient exists without a handle.
			/// </summary>
			protected override void OnHandleChange()
			{
                if ( this.active && this.mdiClient != null && !this.mdiClient.IsDisposed && !this.mdiClient.IsHandleCreated )
				{
                    this.mdiClient.HandleCreated += new EventHandler( this.OnControlHandleCreated );
                    this.mdiClient.Disposed += new EventHandler( this.OnControlDisposed );
				}

				base.OnHandleChange();
			}
			#endregion // OnHandleChange 


			#region UnhookControlEvents

            /// <summary>
            /// Also removes the two handlers added by OnMaximizedMdiChildrenCollectionCreated, so
            /// one call clears every subscription this class makes.
            /// </summary>
            private void UnhookControlEvents( )
			{
                this.mdiClient.HandleCreated -= new EventHandler( this.OnControlHandleCreated );
                this.mdiClient.Disposed -= new EventHandler( this.OnControlDisposed );
                this.mdiClient.Disposed -= new EventHandler( this.OnMdiClientDisposed );
                this.mdiClient.ControlRemoved -= new ControlEventHandler( this.OnMdiClientControlRemoved );
			}
			#endregion // UnhookControlEvents


			#region OnControlDisposed

            private void OnControlDisposed( object sender, EventArgs e )
			{
				this.UnhookControlEvents( );
			}
			#endregion // OnControlDisposed


			#region OnControlHandleCreated

			private void OnControlHandleCreated(object sender, EventArgs e)
			{
				this.UnhookControlEvents();

                this.AssignHandle( this.mdiClient.Handle );
			}
            #endregion // OnControlHandleCreated
            
            #region OnMaximizedMdiChildrenCollectionCreated

            /// <summary>
            /// Lets the manager track maximized MDI children. Each call adds another subscription
            /// to Disposed and ControlRemoved, and each UnhookControlEvents call removes one of
            /// each.
            /// </summary>
            internal void OnMaximizedMdiChildrenCollectionCreated()
            {
                this.mdiClient.Disposed += new EventHandler( this.OnMdiClientDisposed );
                this.mdiClient.ControlRemoved += new ControlEventHandler( this.OnMdiClientControlRemoved );
            }
            #endregion // OnMaximizedMdiChildrenCollectionCreated

            #region OnMdiClientControlRemoved

            /// <summary>
            /// A removed control that is not a Form is passed to the manager as null.
            /// </summary>
            private void OnMdiClientControlRemoved( object sender, ControlEventArgs e )
            {
                this.formManager.RemoveMaximizedMdiChildForm( e.Control as Form );
            }
            #endregion // OnMdiClientControlRemoved

            #region OnMdiClientDisposed

            /// <summary>
            /// Detaches all handlers first, then clears the manager's maximized-children state.
            /// </summary>
            private void OnMdiClientDisposed( object sender, EventArgs e )
            {
                this.UnhookControlEvents( );

                this.formManager.ClearMaximizedMdiChildren( );
            }
			#endregion // OnMdiClientDisposed
		}
        #endregion // MdiClientSubClasser

		#region HookSyncObject


        /// <summary>
        /// A single static lock shared by every manager, so hook removal is serialized across
        /// instances and threads.
        /// </summary>
        private static readonly object HookSyncObject = new object();

		#endregion //HookSyncObject		

        #region RemoveHookUnsafe


        /// <summary>
        /// Returns early when hookHandle is zero; the finally still releases the lock. Zeroing
        /// hookHandle after unhooking makes repeated calls do nothing. The ThreadExit handler is
        /// detached at the same time.
        /// </summary>
        private void RemoveHookUnsafe( )
        {
            Monitor.Enter( HookSyncObject );

            try
            {
                if ( this.hookHandle == IntPtr.Zero )
                    return;

                Application.ThreadExit -= new EventHandler(this.OnApplicationThreadExit);

                NativeWindowMethods.UnhookWindowsHookExApi( this.hookHandle );

                this.hookHandle = IntPtr.Zero;
            }
            finally
            {
                Monitor.Exit( HookSyncObject );
            }
        }
        #endregion //RemoveHookUnsafe	
	
        #region HookProc

		/// <summary>
		/// Hook callback whose lParam carries a CWPSTRUCT describing a message about to be
		/// delivered. It acts only on WM_NCCALCSIZE with a zero wParam aimed at this manager's
		/// form, and every other message is passed down the chain.
		/// </summary>
		private IntPtr HookProc( int ncode, IntPtr wParam, IntPtr lParam )
		{
            NativeWindowMethods.CWPSTRUCT parms = (NativeWindowMethods.CWPSTRUCT)Marshal.PtrToStructure(lParam, typeof(NativeWindowMethods.CWPSTRUCT));

			int msg = parms.message;

			if ( msg == NativeWindowMethods.WM_NCCALCSIZE && parms.wParam == IntPtr.Zero )
			{
				Form calcSizeForm = FormManagerUtilities.ControlFromHandle(parms.hwnd) as Form;

				if ( calcSizeForm != null && calcSizeForm == this.form )
				{
					// For a non-Standard display style, the subclasser is ensured now.
					// SynchronizeFormBorderStyle is queued with false through BeginInvoke, so it
					// runs after the current message completes rather than inside the hook.
					if ( this.FormStyleSettings.FormDisplayStyleResolved != FormDisplayStyle.Standard )
					{
						CheckIfFormSubclasserNeeded();
						form.BeginInvoke( new SynchronizeFormDisplayStyleDelegate( SynchronizeFormBorderStyle ), new object[] { false } );
					}

					// The next hook is called while hookHandle is still valid, before RemoveHook
					// clears it. The hook therefore fires once for the form and then takes itself
					// out.
					IntPtr result = NativeWindowMethods.CallNextHookExApi( this.hookHandle, ncode, wParam, lParam );

					this.RemoveHook( );

					return result;
				}
			}

            return NativeWindowMethods.CallNextHookExApi( this.hookHandle, ncode, wParam, lParam );
		}

		#endregion // HookProc	

        #region OnApplicationThreadExit

        /// <summary>
        /// The hook is removed when the application thread exits.
        /// </summary>
        private void OnApplicationThreadExit( object sender, EventArgs e )
        {
            this.RemoveHook( );
        }

		#endregion //OnApplicationThreadExit

		#region EVENT_FORMACTIVATIONCHANGED

		/// <summary>
		/// Static object instances used as unique identity keys for the manager's events; each key
		/// is distinct from every other by reference.
		/// </summary>
		private static readonly object EVENT_FORMACTIVATIONCHANGED = new object();

		#endregion // EVENT_FORMACTIVATIONCHANGED

		#region EVENT_FORMDISPLAYSTYLECHANGED

		private static readonly object EVENT_FORMDISPLAYSTYLECHANGED = new object();

		#endregion // EVENT_FORMDISPLAYSTYLECHANGED

		#region EVENT_DISPOSED

		private static readonly object EVENT_DISPOSED = new object();

		#endregion // EVENT_DISPOSED

		#region IHandleUserPreferenceChanged Members

		/// <summary>
		/// The explicit interface implementation forwards to the class's own
		/// OnUserPreferenceChanged with the same arguments.
		/// </summary>
		void IHandleUserPreferenceChanged.OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			this.OnUserPreferenceChanged( sender, e );
		}

		#endregion

		#region EVENT_TOOLBARFORMBORDERSTYLECHANGED

		private static readonly object EVENT_TOOLBARFORMBORDERSTYLECHANGED = new object();

		#endregion // EVENT_TOOLBARFORMBORDERSTYLECHANGED
	}

}
