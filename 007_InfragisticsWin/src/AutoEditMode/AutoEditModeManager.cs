/*
 * Puts editable controls into edit mode as soon as the user types a printable character or starts
 * IME composition, by subclassing each control's window handle. VerifyNativeWindowWasCreated is
 * the entry point; it works through one lazily created manager, which attaches an
 * AutoEditModeNativeWindow to the control and records it in a per-control dictionary. When a
 * handle is destroyed, the control moves to a pending list and waits for HandleCreated, after
 * which it is subclassed again. Disposed removes the control from both lists and unhooks its
 * events. Without unmanaged-code permission, a control is left without a subclasser instead of
 * failing.
 */
using System;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;


namespace Infragistics.Win.AutoEditMode
{
    internal class AutoEditModeManager
    {
        #region Nested types

        /// <summary>
        /// The link demand requires callers to hold unmanaged-code permission, since assigning a
        /// window handle hooks the control's native messages.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private sealed class AutoEditModeNativeWindow : NativeWindow
        {
            private const int WM_CHAR = 0x0102;
            private const int WM_IME_STARTCOMPOSITION = 0x010D;

            private IAutoEditMode control;
            private Queue<Message> queue = new Queue<Message>();

            public AutoEditModeNativeWindow(IAutoEditMode control)
            {
                this.control = control;
            }

            /// <summary>
            /// Only the two intercepted messages can be consumed; every other message, and any
            /// intercepted one the control or editor declines, falls through to the base procedure.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                switch ( m.Msg )
                {
                    case WM_CHAR:
                        {
                            // WParam carries the character code. Control characters such as
                            // backspace (0x08) or Enter (0x0D) are excluded, so only a printable
                            // key like 'a' starts edit mode.
                            char c = (char)(int) m.WParam;
                            if (char.IsControl(c) == false)
                            {
                                EmbeddableEditorBase editor;
                                bool success = control.EnterEditMode(out editor);
                                // Returning without calling base consumes the message once the
                                // editor has handled it, so the control does not process the same
                                // keystroke as well.
                                if (success && editor.ProcessForwardedKeyMessage(ref m))
                                    return;
                            }                        
                        }
                        break;
                    case WM_IME_STARTCOMPOSITION:
                        {                         
                            EmbeddableEditorBase editor;
                            // IME composition starts edit mode with no character check, so the
                            // editor is already active for the composition that follows.
                            bool success = control.EnterEditMode(out editor);
                            if (success && editor.ProcessForwardedKeyMessage(ref m))
                                return;                            
                        }
                        break;
                    default:
                        break;
                }

                base.WndProc(ref m);
            }
        }

        #endregion Nested types

        #region Instance

        /// <summary>
        /// The single shared manager, created on first use by the Instance property; the static
        /// entry point does all its work through it.
        /// </summary>
        private static AutoEditModeManager instance;

        #endregion Instance

        #region List of Controls the subclasser is monitoring 

        // We're using this list as a list of all the controls we subclassed. 
        // When the control disposeds we'll remove the control from this list
        private Dictionary<Control, AutoEditModeNativeWindow> subclassList;

        // These are control we wanted to subclass, but their handle was not created yet.
        // When the control's handle is created, we'll subclass them
        private ListDictionary pendingHandleCreationList;

        #endregion List of Controls the subclasser is monitoring 

        #region Private Instance methods

        #region Subclass and UnSubclass

        /// <summary>
        /// The pending list stores the control as both key and value, so it acts as a set; the
        /// indexer replaces an existing entry rather than throwing, so a control registered twice
        /// still has one entry.
        /// </summary>
        private void AddWaitForHandleCreated(Control control)
        {
            control.HandleCreated += new EventHandler(OnControlHandleCreated);
            PendingHandleCreationList[control] = control;
        }

        private void CreateSubclasser(Control control)
        {
            // Throws ArgumentException when the control does not implement IAutoEditMode, before
            // anything is recorded.
            IAutoEditMode currentControl = VerifyControlIsIAutoEditMode(control);

            // Protect against control calling this twice on the same handle!
            AutoEditModeNativeWindow currentSubclasser;
            // A control already in SubclassList keeps its existing window, so repeated calls for
            // the same handle do not attach a second subclasser.
            bool isSubclassed = SubclassList.TryGetValue(control,out currentSubclasser);

            if (isSubclassed == false)
            {
                try
                {
                    SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                    // The assert is made only when Utilities.CanAssert allows it; otherwise the
                    // permission check runs unasserted and may raise the SecurityException caught
                    // below.
                    if (Utilities.CanAssert)
                        perm.Assert();

                    currentSubclasser = CreateSubclasserUnsafe(control);
                    // Hooking HandleDestroyed lets the manager drop the subclasser tied to the old
                    // handle and resubclass once the handle is recreated.
                    control.HandleDestroyed += new EventHandler(OnControlHandleDestroyed);
                }
                catch (SecurityException)
                {
                    // If we don't have unmanaged permissions, just ignore it and don't have a
                    // subclasser on the control.
                    return;
                }
            }
        }

        private AutoEditModeNativeWindow CreateSubclasserUnsafe(Control control)
        {
            IAutoEditMode currentControl = VerifyControlIsIAutoEditMode(control);
            AutoEditModeNativeWindow currentSubclasser = new AutoEditModeNativeWindow(currentControl);
            SubclassList[control] = currentSubclasser;
            // AssignHandle attaches the native window to the control's current handle; the entry
            // point only reaches here for controls whose handle already exists.
            currentSubclasser.AssignHandle(control.Handle);
            return currentSubclasser;
        }

        #endregion Subclass and UnSubclass

        #region Handle Events

        private void OnControlDisposed(object sender, EventArgs e)
        {
            Control control = sender as Control;

            if (control == null)
            {
                Debug.Assert(false, "Disposed control is not IAutoEditMode?");
                return;
            }

            // Disposal ends tracking: the control leaves the pending list and the subclass map and
            // both handle events are unhooked, so it is never resubclassed.
            RemoveWaitForHandleCreated(control);
            SubclassList.Remove(control);
            control.Disposed -= new EventHandler(OnControlDisposed);
            control.HandleDestroyed -= new EventHandler(OnControlHandleDestroyed);
        }

        private void OnControlHandleCreated(object sender, EventArgs e)
        {
            // The control first leaves the pending list; CreateSubclasser then hooks
            // HandleDestroyed again, which closes the destroy-and-recreate cycle.
            RemoveWaitForHandleCreated(sender as Control);
            CreateSubclasser(sender as Control);
        }

        private void OnControlHandleDestroyed(object sender, EventArgs e)
        {
            Control control = sender as Control;
            if (control == null)
            {
                Debug.Assert(false, "Disposed control is not IAutoEditMode?");
                return;
            }

            SubclassList.Remove(control);
            control.HandleDestroyed -= new EventHandler(OnControlHandleDestroyed);
            SubclassList.Remove(control);
            // Queuing the control for HandleCreated means a recreated handle gets a fresh
            // subclasser.
            AddWaitForHandleCreated(control);
        }

        #endregion Handle Events

        private void RemoveWaitForHandleCreated(Control control)
        {
            control.HandleCreated -= new EventHandler(OnControlHandleCreated);
            if (PendingHandleCreationList.Contains(control))
                PendingHandleCreationList.Remove(control);
        }

        private IAutoEditMode VerifyControlIsIAutoEditMode(Control control)
        {
            IAutoEditMode res = control as IAutoEditMode;
            if (res == null)
                throw new  ArgumentException("Control must implement IAutoEditMode");

            return res;
        }

        #endregion Private Instance methods

        #region Native window creation and lazy members

        /// <summary>
        /// Returns at once for a control with no handle yet; only controls whose handle exists are
        /// subclassed and hooked for disposal here.
        /// </summary>
        internal static void VerifyNativeWindowWasCreated(Control control)
        {
            // If the handle is not created, the HandleCreated event will fire later (when it's created)
            if (control.IsHandleCreated == false)
                return;

            try
            {
                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                if (Utilities.CanAssert) 
                    perm.Assert();

                Instance.CreateSubclasser(control);
                // Disposed is hooked even when CreateSubclasser gave up after its own
                // SecurityException, so OnControlDisposed still clears the control from both
                // lists.
                control.Disposed += new EventHandler(Instance.OnControlDisposed);
            }
            catch (SecurityException)
            {
                // If we don't have unmanaged permissions, just ignore it and don't have a
                // subclasser on the control.
                return;
            }
            
        }

        private static AutoEditModeManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new AutoEditModeManager();

                return instance;
            }
        }

        /// <summary>
        /// Created on first access; maps each subclassed control to the native window attached to
        /// its handle.
        /// </summary>
        private Dictionary<Control, AutoEditModeNativeWindow> SubclassList
        {
            get
            {
                if (subclassList == null)
                    subclassList = new Dictionary<Control, AutoEditModeNativeWindow>();

                return subclassList;
            }
        }

        /// <summary>
        /// Created on first access; holds controls whose handle was destroyed and that are waiting
        /// for HandleCreated.
        /// </summary>
        private ListDictionary PendingHandleCreationList
        {
            get
            {
                if (pendingHandleCreationList == null)
                    pendingHandleCreationList = new ListDictionary();

                return pendingHandleCreationList;
            }
        }
        #endregion Native window creation and lazy members
    }

}
