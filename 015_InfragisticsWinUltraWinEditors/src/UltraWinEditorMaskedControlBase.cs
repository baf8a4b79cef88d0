#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.Touch;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Shared base for masked editor controls. Subclasses supply the embeddable editor, its owner
    /// and value through the abstract Get/Set members, and this class adds selection caching,
    /// clipboard actions, spin-wrap, tab navigation, auto-height and handling of text-box messages.
    /// </summary>
    public abstract class UltraWinEditorMaskedControlBase : EditorButtonControlBase, ISupportInitialize
    {
        private const bool defaultAlwaysInEditMode = false;
        private static readonly bool defaultAutoSize = true;

        // This stores the NativeWindow that we will create to subclass the ButtonControl.
        // It is declared as object so when the form is loaded in Design Time in Visual Studio,
        // the NativeWindow class will not get loaded in the AppDomain because it is decorated 
        // with the unmanaged code security attribute.
        private object nativeWindow;
        /// <summary>
        /// True only between ISupportInitialize.BeginInit and EndInit.
        /// </summary>
        private bool isInitializing;

        private bool alwaysInEditMode = defaultAlwaysInEditMode;
        private bool autoSize = defaultAutoSize;

        /// <summary>
        /// Resolved lazily on first use of ParentForm and kept after that; it is never cleared
        /// here, so a later reparent to another form is not picked up.
        /// </summary>
        private System.Windows.Forms.Form parentForm = null;

        // Cache the TabNavigation value because the TabNavigation types
        // do not correlate between MaskedEdit and MaskedEditButtonControl
        //
        private MaskedEditTabNavigation tabNavigation = MaskedEditTabNavigation.NextControl;

		/// <summary>
		/// Both selection fields hold -1 until a selection is cached; ApplyCachedTextSelection
		/// treats a negative value as "nothing cached" and does not restore it.
		/// </summary>
		private int cachedSelectionStart = -1;
		private int cachedSelectionLength = -1;

        // Added flag to track when user clicks on the control
        //
        private bool inMouseDown;

		// flag used to select all character in text box if control was NOT just clicked on in gotFocus
		//
		/// <summary>
		/// Determines whether to select all of the text in the CalcEditor once it gets focus.
		/// </summary>
        protected bool selectAllInGotFocus;

        // Set when the owning tool strip must be laid out once the handle is created
        private bool layoutToolStripOnHandleCreate;

        #region UltraWinEditorMaskedControlBaseNativeWindow

        // Wrap the call to unmanaged code privilages in a NativeWindow which will not load until
        // the UltraMaskedEdit is created in Runtime.
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        [SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private class UltraWinEditorMaskedControlBaseNativeWindow : NativeWindow
        {
            /// <summary>
            /// Answers standard edit-control messages (clear, replace selection, get/set selection,
            /// line queries) against the masked editor, so code that talks to the window as a plain
            /// edit box gets single-line text-box answers.
            /// </summary>
            UltraWinEditorMaskedControlBase control;

            internal UltraWinEditorMaskedControlBaseNativeWindow(UltraWinEditorMaskedControlBase control)
            {
                // Store the control
                this.control = control;

                // If the handle does not exist yet, subclassing is put off until HandleCreated;
                // assigning a handle that does not exist would fail.
                if (control.IsHandleCreated)
                {
                    // If the handle has already been created, just assign it
                    this.AssignHandle(control.Handle);
                }
                else
                {
                    // Otherwise, wait to assign the handle until it has been created 
                    control.HandleCreated += new EventHandler(control_HandleCreated);
                }
            }

            #region WndProc

            protected override void WndProc(ref Message msg)
            {
                // We are only interested in custom edit messages
                if (Enum.IsDefined(typeof(NativeWindowMethods.WindowMessages), msg.Msg))
                {
                    switch ((NativeWindowMethods.WindowMessages)msg.Msg)
                    {
                        case NativeWindowMethods.WindowMessages.WM_CLEAR:
                            // If this edit is in edit mode, we want to clear the selected text to
                            // delete the text that was selected
                            if (control.GetEditor().IsInEditMode)
                                control.SelectedText = null;
                            return;

                        case NativeWindowMethods.WindowMessages.EM_REPLACESEL:
                            // If this edit is in edit mode, we want to replace the selected text
                            if (control.GetEditor().IsInEditMode)
                            {
                                IntPtr s = (IntPtr)msg.LParam;
                                // LParam points to a null-terminated string in the platform's
                                // native character set, which is why PtrToStringAuto is used.
                                string str = System.Runtime.InteropServices.Marshal.PtrToStringAuto(s);
                                control.SelectedText = str;
                            }
                            return;

                            #region Multiline Messages

                        case NativeWindowMethods.WindowMessages.EM_LINEFROMCHAR:
                            // Linefrom char is always 0 since we don't support multiple lines
                            msg.Result = System.IntPtr.Zero;
                            return;

                        case NativeWindowMethods.WindowMessages.EM_LINELENGTH:
                            {
                                // WParam is pointer-sized, so it is widened to Int64 first and
                                // then narrowed, which avoids an overflow on 64-bit processes.
                                int lineIndex = (int)((IntPtr)msg.WParam).ToInt64();
                                int textLength = control.Text.Length;

                                // If the index is out of range, return 0
                                if (lineIndex > textLength)
                                    msg.Result = IntPtr.Zero;

                                // If the index is not valid (equal to -1), return the count of non-selected
                                // characters in the text
                                else if (lineIndex == -1)
                                    msg.Result = (IntPtr)(textLength - control.SelectionLength);

                                // Otherwise return the text length because we are only checking the first 
                                // (and only) line
                                else
                                    msg.Result = (IntPtr)textLength;

                                return;
                            }

                            #endregion //Multiline Messages

                            #region Selection Messages

                        case NativeWindowMethods.WindowMessages.EM_GETSEL:
                            {
                                int start;
                                int end;
                                // An editor without selectable text reports an empty selection at
                                // 0.
                                if (control.InternalEditor.SupportsSelectableText)
                                {
                                    start = control.SelectionStart;
                                    end = start + control.SelectionLength;
                                }
                                else
                                {
                                    start = 0;
                                    end = 0;
                                }

                                // Out parameter for the start index
                                if (msg.WParam != IntPtr.Zero)
                                    System.Runtime.InteropServices.Marshal.WriteInt32(msg.WParam, start);

                                // Out parameter for the end index
                                if (msg.LParam != IntPtr.Zero)
                                    System.Runtime.InteropServices.Marshal.WriteInt32(msg.LParam, end);

                                // This message reutnrs the start and end index packed together into a 32
                                // bit value
                                msg.Result = (IntPtr)(start + (end << 16));
                                return;
                            }
                        case NativeWindowMethods.WindowMessages.EM_SETSEL:
                            {
                                int start = (int)((IntPtr)msg.WParam).ToInt64();
                                int end = (int)((IntPtr)msg.LParam).ToInt64();

                                // A selection start equal to 0 with a selection end of -1 selects the entire
                                // text in the editor
                                if (start == 0 && end == -1)
                                    control.SelectAll();

                                // A selection start equal to -1 always deselects the text
                                else if (start == -1)
                                    control.SelectionLength = 0;
                                else
                                {
                                    // If the start and end values are flipped, swtich them so we are setting
                                    // the beggining of the selection properly
                                    if (start > end)
                                    {
                                        int temp = start;
                                        start = end;
                                        end = temp;
                                    }

                                    // Set the start and length properties
                                    control.SelectionStart = start;
                                    // A negative end other than the 0/-1 pair reaches here, gives
                                    // a negative length, and the SelectionLength setter ignores
                                    // it.
                                    control.SelectionLength = end - start;
                                }
                                return;
                            }
                        case NativeWindowMethods.WindowMessages.EM_POSFROMCHAR:
                            // Returns a point representing the size of the last line in the control. We don't
                        // support this message because we don't support more than one line.
                            break;
                        case NativeWindowMethods.WindowMessages.EM_GETFIRSTVISIBLELINE:
                            // Returns the top line that is visible in the control. Since we don't support
                        // more than one line, we don't support this message.
                            break;
                        case NativeWindowMethods.WindowMessages.EM_GETLINECOUNT:
                            // We do support the EM_GETLINECOUNT message because alot of programs will call
                            // it to test if this edit is a multiline edit, and will get confused if there
                            // are 0 lines in the control.
                            msg.Result = (IntPtr)1;
                            return;
                        case NativeWindowMethods.WindowMessages.EM_LINEINDEX:
                            // Since we only support one line, the return value of this message is always
                            // -1 unless wParam = 0
                            {
                                int result = (int)((IntPtr)msg.WParam).ToInt64();
                                // Line 0 starts at character 0; every other line index is reported
                                // as not existing (-1).
                                if (result != 0)
                                    msg.Result = (IntPtr)(-1);
                                else
                                    msg.Result = (IntPtr)0;
                                return;
                            }
                        case NativeWindowMethods.WindowMessages.EM_GETCHARFORMAT:
                            // We don't support this because it is sent when the control is
                            // in multiline mode
                            break;

                        #endregion //Selection Messages
                    }
                }

                // Otherwise, call the base WndProc
                base.WndProc(ref msg);
            }

            #endregion

            #region Event handlers

            /// <summary>
            /// Runs once: the handler is detached before the handle is assigned, so a handle
            /// recreated later is not picked up by this path.
            /// </summary>
            void control_HandleCreated(object sender, EventArgs e)
            {
                // We only need to assign the handle the first time it is created
                this.control.HandleCreated -= new EventHandler(control_HandleCreated);

                // Assign the Handle now that it has been created
                AssignHandle(this.control.Handle);
            }

            #endregion
        }

        #endregion
        protected UltraWinEditorMaskedControlBase()
            : base()
        {
        }

        protected internal abstract EditorWithMask GetEditor();

        protected internal abstract UltraWinMaskedEdit.MaskMode GetMaskDisplayMode();
        protected internal abstract bool GetNullable();
        protected internal abstract string GetNullText();
        protected internal abstract object GetValue();
        protected internal abstract void SetValue(object newVal);
        protected internal abstract UIElement GetUIElement();
        internal abstract bool ShouldAutoSizeHeight(out int height);
        protected internal abstract EmbeddableEditorOwnerBase GetOwner();
        internal abstract bool EnterEditMode();

        /// <summary>
        /// Gets or sets the selected text in the control.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedText
        {
            get
            {
                return this.GetEditor().SelectedText;
            }
            set
            {
                // The editor is written and a property change is raised only when the text
                // actually differs.
                if (value != this.GetEditor().SelectedText)
                {
                    this.GetEditor().SelectedText = value;
                    this.NotifyPropChange(PropertyID.SelectedText);
                }
            }
        }

		/// <summary>
		/// Determines the starting position of text selected the editor
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionStart
        {
            get
            {
                EditorWithMask editor = this.GetEditor();
                // Outside edit mode the cached value is returned, which may be -1 if nothing was
                // ever cached.
                if (!editor.IsInEditMode)
                    return this.cachedSelectionStart;

                return editor.SelectionStart;
            }
            set
            {
                EditorWithMask editor = this.GetEditor();
                bool isInEditMode = editor.IsInEditMode;

                int oldValue = isInEditMode ? editor.SelectionStart : this.cachedSelectionStart;

                // Negative values are ignored silently, which keeps the cache at either -1 or a
                // valid position.
                if (value != oldValue && value >= 0)
                {
                    // If not in edit mode, then don't enter in edit mode as 
                    // it'll change the text of the editor as the enterin edit
                    // mode causes the text in the embeddable editor to get set.
                    //
                    if (isInEditMode)
                    {
                        editor.SelectionStart = value;
                    }
                    else
                    {
                        this.cachedSelectionStart = value;
                        // An explicit selection cancels the pending select-all on the next Enter,
                        // so OnEnter does not overwrite it.
                        this.selectAllInGotFocus = false;
                    }

                    this.NotifyPropChange(PropertyID.SelectionStart);
                }
            }
        }

		/// <summary>
		/// Determines the number of characters seleced in the edit control.
		/// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionLength
        {
            get
            {
                EditorWithMask editor = this.GetEditor();
                // Mirrors SelectionStart: outside edit mode the cached length is returned.
                if (!editor.IsInEditMode)
                    return this.cachedSelectionLength;

                return editor.SelectionLength;
            }
            set
            {
                EditorWithMask editor = this.GetEditor();
                bool isInEditMode = editor.IsInEditMode;
                
                int oldValue = isInEditMode ? editor.SelectionLength : this.cachedSelectionLength;

                // Same rules as SelectionStart: a negative value or an unchanged value is a no-op.
                if (value != oldValue && value >= 0)
                {
                    // If not in edit mode, then don't enter in edit mode as 
                    // it'll change the text of the editor as the enterin edit
                    // mode causes the text in the embeddable editor to get set.
                    //
                    if (isInEditMode)
                    {
                        editor.SelectionLength = value;
                    }
                    else
                    {
                        this.cachedSelectionLength = value;
                        this.selectAllInGotFocus = false;
                    }

                    this.NotifyPropChange(PropertyID.SelectionLength);
                }
            }
        }

        /// <summary>
        /// Used to SpinWrap property of UltraMaskedEdit
        /// </summary>
        [LocalizedDescription("LD_UltraWinEditorMaskedControlBase_P_SpinWrap")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        [Obsolete("This property is obsolete. Use SpinWrapBehavior, instead")]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool SpinWrap
        {
            get
            {
                return this.GetEditor().SpinWrap;
            }
            set
            {
                EditorWithMask e = this.GetEditor();

                if (value != e.SpinWrap)
                {
                    e.SpinWrap = value;

                    // The value is also pushed to an assigned external editor, so both editors
                    // behave the same way.
                    if (this.HasExternalEditor)
                        ((EditorWithMask)this.ExternalEditor).SpinWrap = value;

                    // Maps the obsolete flag onto SpinWrapBehavior: true becomes RevertValue and false
                    // becomes End. The SpinWrapBehavior setter raises its own property
                    // change as well.
                    if (value)
                        this.SpinWrapBehavior = SpinWrapBehavior.RevertValue;
                    else
                        this.SpinWrapBehavior = SpinWrapBehavior.End;

                    this.NotifyPropChange(PropertyID.SpinWrap);
                }
            }
        }

        /// <summary>
        /// Determines the behavior of UltraMaskedEdit spin mechanism when it reaches the minimum or maximum values
        /// </summary>
        [LocalizedDescription("LD_UltraWinEditorMaskedControlBase_P_SpinWrapBehavior")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(SpinWrapBehavior.Default)]
        public SpinWrapBehavior SpinWrapBehavior
        {
            get
            {
                return this.GetEditor().SpinWrapBehavior;
            }
            set
            {
                EditorWithMask e = this.GetEditor();

                if (value != e.SpinWrapBehavior)
                {
                    e.SpinWrapBehavior = value;

                    // Also set it on the external editor. ExternalEditor member on the embeddable editor
                    // will return the default external editor if none has been assigned so make sure
                    // to check for HasExternalEditor.
                    //
                    if (this.HasExternalEditor)
                        ((EditorWithMask)this.ExternalEditor).SpinWrapBehavior = value;

                    this.NotifyPropChange(PropertyID.SpinWrapBehavior);
                }
            }
        }

        /// <summary>
        /// Used to resolve Text property of editor depending on whether his ubder edit mode or not.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            get
            {
                // In edit mode the text comes from the live buffer, prompts and literals included.
                // Outside edit mode it is formatted from the stored value.
                if (this.GetEditor().IsInEditMode)
                    return this.GetEditor().GetText(MaskMode.IncludeBoth);

                object val = this.GetValue();

                return this.GetEditor().DataValueToText(val, this.GetOwner(), this);
            }
            set
            {
                // Outside edit mode the text is written through SetValue and TextChanged is raised
                // here. In edit mode, raising TextChanged is left to the editor.
                if (this.GetEditor().IsInEditMode)
                {
                    GetEditor().SetText(value);
                }
                else
                {
                    // Added flag to indicate the UltraWinCalcEditor should select the text on focus
                    //
                    selectAllInGotFocus = true;
                    
                    this.SetValue(value);

                    // fire the TextChanged event
                    this.OnTextChanged(new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Determines whether the height of control is automized according to the font size.
        /// </summary>
        [LocalizedDescription("LD_UltraNumericEditorBase_P_AutoSize")]
        [LocalizedCategory("LC_Behavior")]
        [Browsable(true)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override bool AutoSize
        {
            get
            {
                return this.autoSize;
            }
            set
            {
                if (value != this.autoSize)
                {
                    this.autoSize = value;

                    // AutoSize might have been set in the constructor in which 
                    // case we don't have the handle created and or may not be 
                    // in the Controls collection in which case we simply ignore it.
                    //
                    this.AutoSizeControl();

                    this.NotifyPropChange(PropertyID.AutoSize);
                }
            }
        }

        /// <summary>
        /// Resets the <see cref="AutoSize"/> property to its default value 
        /// which is true.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoSize()
        {
            // Unlike the AutoSize setter, this neither resizes nor raises a property change; it
            // only invalidates the child elements.
            this.autoSize = defaultAutoSize;

            UIElement uiElement = this.GetUIElement();

            if (uiElement != null)
                uiElement.DirtyChildElements();
        }

        /// <summary>
        /// Returns true if <see cref="AutoSize"/> property should be serialized. 
        /// </summary>
        /// <returns>Returns true if <see cref="AutoSize"/> is not the same as its default value.</returns>
        protected bool ShouldSerializeAutoSize()
        {
            return this.autoSize != defaultAutoSize;
        }

        /// <summary>
        /// Determines whether the control will remain in Edit state.
        /// </summary>
        [LocalizedDescription("LD_UltraNumericEditorBase_P_AlwaysInEditMode")]
        [LocalizedCategory("LC_Behavior")]
        public bool AlwaysInEditMode
        {
            get
            {
                return this.alwaysInEditMode;
            }
            set
            {
                if (alwaysInEditMode != value)
                {
                    alwaysInEditMode = value;

                    this.NotifyPropChange(PropertyID.AlwaysInEditMode);

                    // Switching the mode on enters edit mode right away. Switching it off does not
                    // leave edit mode.
                    if (this.alwaysInEditMode)
                        EnterEditMode();

                    if (this.GetUIElement() != null)
                        this.GetUIElement().DirtyChildElements();
                }
            }
        }

        /// <summary>
        /// Resets the <see cref="AlwaysInEditMode"/> property to its default value 
        /// which is false.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAlwaysInEditMode()
        {
            this.AlwaysInEditMode = defaultAlwaysInEditMode;
        }

        /// <summary>
        /// Returns true if <see cref="AlwaysInEditMode"/> property should be serialized. 
        /// </summary>
        /// <returns>Returns true if <see cref="AlwaysInEditMode"/> is not the same as its default value.</returns>
        protected bool ShouldSerializeAlwaysInEditMode()
        {
            return this.AlwaysInEditMode != defaultAlwaysInEditMode;
        }

        /// <summary>
        /// Determines how tab characters move the focus to the next control in the TextBox.
        /// </summary>
        [LocalizedDescription("LD_UltraNumericEditorBase_P_TabNavigation")]
        [LocalizedCategory("LC_Behavior")]
        public MaskedEditTabNavigation TabNavigation
        {
            get
            {
                return this.tabNavigation;
            }
            set
            {
                if (this.tabNavigation != value)
                {
                    tabNavigation = value;

                    // The value is always cached, and pushed to the editor only when the editor
                    // exists; this avoids creating an editor just to set it.
                    if (this.HasInternalEditor)
                        this.GetEditor().TabNavigation = value;

                    this.NotifyPropChange(PropertyID.TabNavigation);
                }
            }
        }

        /// <summary>
        /// Resets the <see cref="TabNavigation"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTabNavigation()
        {
            this.TabNavigation = this.DefaultTabNavigation;
        }

        /// <summary>
        /// Returns true if <see cref="TabNavigation"/> property should be serialized. 
        /// </summary>
        /// <returns>Returns true if <see cref="TabNavigation"/> is not the same as its default value.</returns>
        protected bool ShouldSerializeTabNavigation()
        {
            return this.TabNavigation != this.DefaultTabNavigation;
        }

        // Added ParentForm readonly property.
        // 
        internal System.Windows.Forms.Form ParentForm
        {
            get 
            {
				// Only resolve the Form object if we actually need it. 
                if (this.parentForm == null)
                {
                    this.parentForm = TextEditorControlBase.GetParentForm(this);
                }

                return this.parentForm;
            }
        }

        protected virtual MaskedEditTabNavigation DefaultTabNavigation
        {
            get
            {
                return MaskedEditTabNavigation.NextControl;
            }
        }

        /// <summary>
        /// Returns the resolved value of the ImageTransparentColor property based on cached property evaluation.
        /// </summary>
        internal Color ImageTransparentColorResolved
        {
            get 
            {
                object resolvedValue;
                // Resolves ImageTransparentColor once through the style cache, with Transparent as
                // the fallback, and reuses the cached result on later calls.
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out resolvedValue))
				    resolvedValue = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor,
					    this.ImageTransparentColor,
					    Color.Transparent,
					    Color.Transparent);

			    return (Color)resolvedValue;
            }
        }

        // Cut/Copy/Paste/Undo/SelectAll.
        //
        /// <summary>
        /// Selects all of the text in the editor.
        /// </summary>
        public void SelectAll()
        {
            // Focusing is what puts the editor into edit mode. If it still is not in edit mode
            // afterwards, for example because it cannot take focus, nothing is selected.
            if (!this.GetEditor().IsInEditMode)
                this.Focus();

            if (!this.GetEditor().IsInEditMode)
                return;

            string s = this.Text;

            if (s.Length == 0)
                return;

            // Goes through the public setters, so both edits raise property-change notifications.
            this.SelectionStart = 0;
            this.SelectionLength = s.Length;
        }

        /// <summary>
        /// Gets the current internal status of UltraMaskedEdit.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MaskedEditState CurrentState
        {
            get { return this.GetEditor().CurrentState; }
        }

        /// <summary>
        /// Gets the key-action mapping collection.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KeyActionMappings KeyActionMappings
        {
            get { return this.GetEditor().KeyActionMappings; }
        }

        /// <summary>
        /// Indiates whether or not this editor should perform the specified action
        /// </summary>
        /// <param name="actionCode">The associated masked edit action</param>
        /// <param name="shift">Indicates if shift key was also present.</param>
        /// <param name="control">Indicates if control key was also present.</param>
        /// <returns>True if the control should perform the indicated task; otherwise false</returns>
        public virtual bool PerformAction(MaskedEditAction actionCode, bool shift, bool control)
        {
            return this.GetEditor().PerformAction(actionCode, shift, control);
        }

        /// <summary>
        /// Copies the contents of the current selection to the clipboard
        /// </summary>
        public void Copy()
        {
            // Clipboard actions apply only in edit mode; otherwise they are silent no-ops.
            if (!this.GetEditor().IsInEditMode)
                return;

            this.GetEditor().Copy();
        }

        /// <summary>
        /// Moves the contents of the current selection to the clipboard
        /// </summary>
        public void Cut()
        {
            // if allowed and in edit state move the contents of the selection to 
            // the clipboard and then delete the selection
            //
            if (!this.GetEditor().IsInEditMode)
                return;

            this.GetEditor().Cut();
        }

        /// <summary>
        /// Performs the paste operation
        /// </summary>
        public void Paste()
        {
            // if control can be edited and contents of the clipboard are
            // available for paste then paste the clipboard contents into
            // edit buffer 
            //
            if (!this.GetEditor().IsInEditMode)
                return;

            this.GetEditor().Paste();
        }

        #region Overrides

        #region IsInitializing

        void ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;

            this.OnBeginInit();
        }

        void ISupportInitialize.EndInit()
        {
            this.isInitializing = false;

            this.OnEndInit();
        }

        /// <summary>
        /// Called before the control is initialized
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }
        /// <summary>
        /// Called after the control is initialized
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        internal bool IsInitializing
        {
            get
            {
                return this.isInitializing;
            }
        }


        #endregion //IsInitializing

        #region SupportsEditorWithMask

        protected override bool SupportsEditorWithMask
        {
            get
            {
                return true;
            }
        }

        #endregion //SupportsEditorWithMask

        #region OnEnabledChanged

        // If the control was disabled, we need to exit edit mode so the Validating event will be fired. 
        //        
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Leaving edit mode when the control is disabled lets the Validating event fire.
            // Re-enabling it restores edit mode if AlwaysInEditMode is set.
            if (this.Enabled == false && this.GetEditor().IsInEditMode)
            {
                // Pass in a flag which indicates whether focus left the editor or not.
                //
                this.GetEditor().ExitEditMode( false, true );
            }
            else if (this.Enabled == true && this.AlwaysInEditMode == true && this.GetEditor().IsInEditMode == false)
            {
                EnterEditMode();
            }
        }
        #endregion //OnEnabledChanged

        protected override void OnFontChanged(EventArgs e)
        {
            // base.OnFontChanged is called first, so the control's FontChanged event is
            // raised from this override.
            base.OnFontChanged(e);

            this.AutoSizeControl();

            if (this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements(true);
        }


        protected override void OnParentFontChanged(EventArgs e)
        {
            this.AutoSizeControl();

            if (this.ControlUIElement != null)
                this.ControlUIElement.DirtyChildElements(true);

            base.OnParentFontChanged(e);
        }

        protected override void OnCreateControl()
        {
            // re-open edit mode if control is marked to stay in edit mode
            if (alwaysInEditMode)
                this.EnterEditMode();

            base.OnCreateControl();

        }

        #region GetPreferredSize

        /// <summary>
        /// Returns the size the control prefers within the specified constraints.
        /// </summary>
        /// <param name="proposedSize">The proposed size of the control.</param>
        /// <returns>The preferred size of the control.</returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            bool widthSpecified = true;
            bool heightSpecified = true;

            // A dimension of 0 or 1 means the dimension is unconstrained
            if (proposedSize.Width == 0 || proposedSize.Width == 1)
            {
                proposedSize.Width = 2000000000;
                widthSpecified = false;
            }

            if (proposedSize.Height == 0 || proposedSize.Height == 1)
            {
                proposedSize.Height = 2000000000;
                heightSpecified = false;
            }

            this.ApplyBoundsConstraints(ref proposedSize);

            Size preferredSize = proposedSize;

            // Keep the current width when no width was proposed or when hosted in a tool strip
            Control parent = Utilities.GetParent(this);
            // Inside a ToolStrip or its overflow, the current width is kept so the strip's own
            // layout does not stretch the control.
            if (!widthSpecified || parent is ToolStrip || parent is ToolStripOverflow)
                preferredSize.Width = this.Width;

            int autoSizeHeight;
            // An auto-size height takes priority but never exceeds the proposed or maximum height;
            // the second clamp then enforces MinimumSize.
            if (this.ShouldAutoSizeHeightWithZoom(out autoSizeHeight))
                preferredSize.Height = Math.Min(preferredSize.Height, autoSizeHeight);
            else if (!heightSpecified)
                preferredSize.Height = this.Height;

            this.ApplyBoundsConstraints(ref preferredSize);

            return preferredSize;
        }
        #endregion //GetPreferredSize

        #region OnEnter

        /// <summary>
        /// Overridden. Called when the control is entered.
        /// </summary>
        /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
        protected override void OnEnter(EventArgs e)
        {
            // Select the text on entry unless the control was just clicked on by the mouse
            if (this.selectAllInGotFocus && !this.inMouseDown && this.InternalEditor.SupportsSelectableText)
                this.SelectAll();

            // Cleared in every case, so the select-all is consumed by a single Enter.
            this.selectAllInGotFocus = false;

            base.OnEnter(e);
        }
        #endregion //OnEnter

        #region OnMouseDown

        /// <summary>
        /// Overridden. Called when the control is clicked.
        /// </summary>
        /// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The flag is cleared in finally so an exception during the base handler cannot leave
            // it set and suppress later select-all or selection restores.
            try
            {
                // Turn on flag to indicate to gotFocus that
                // we have been clicked on
                //
                this.inMouseDown = true;

                base.OnMouseDown( e );
            }
            finally
            {
                // Turn off flag to indicate to gotFocus that
                // we have been clicked on
                //
                this.inMouseDown = false;
            }

		}
		#endregion //OnMouseDown

		#region OnVisibleChanged

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Set the selectAllInGotFocus flag so that we select the text when we recieve focus. 
            // This will fix the problem where the text is not selected the first time you tab to the control
            this.selectAllInGotFocus = true;
        }

		#endregion //OnVisibleChanged

        #region SetBoundsCore

        /// <summary>
        /// Overridden. Called to set the dimensions of the control.
        /// </summary>
        /// <param name="x">The new x coordinate.</param>
        /// <param name="y">The new y coordinate.</param>
        /// <param name="width">The new width of the control in pixels.</param>
        /// <param name="height">The new height of the control in pixels.</param>
        /// <param name="specified">A bit-mask specifying which dimensions were specified.</param>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            // If we are autosizing then
            // skip any attempt to set the height
            //
            int newHeight;
            // While auto-sizing, any requested height is replaced by the computed (and zoomed)
            // height.
            if (this.ShouldAutoSizeHeightWithZoom(out newHeight))
                height = newHeight;

            base.SetBoundsCore (x, y, width, height, specified);
        }
        #endregion
        
        #region OnHandleCreated

        protected override void OnHandleCreated(EventArgs e)
        {
            if (this.layoutToolStripOnHandleCreate)
            {
                // Deferred with BeginInvoke, which needs a handle; that is why the flag set in
                // OnParentChanged waits until now.
                BeginInvoke(new MethodInvoker(this.LayoutToolStripOwningOverflow));

                this.layoutToolStripOnHandleCreate = false;
            }

            // Wrap the call to unmanaged code privilages in a NativeWindow which will not load until
            // the UltraMaskedEdit is created in Runtime.
            if (!this.RecreatingHandle)
                this.CreateSubclasser();

            base.OnHandleCreated(e);
        }
        #endregion

        #region OnParentChanged

        protected override void OnParentChanged(EventArgs e)
        {
            this.layoutToolStripOnHandleCreate = false;

            ToolStripOverflow parentAsToolStripOverflow = Utilities.GetParent(this) as ToolStripOverflow;
            if (parentAsToolStripOverflow != null)
            {
                // BeginInvoke needs a handle, so when none exists yet the layout request is stored
                // and run in OnHandleCreated.
                if (this.IsHandleCreated)
                    BeginInvoke(new MethodInvoker(this.LayoutToolStripOwningOverflow));
                else
                    this.layoutToolStripOnHandleCreate = true;
            }

            base.OnParentChanged(e);
        }
        #endregion //OnParentChanged


        /// <summary>
        /// Internal editor property
        /// </summary>
        protected override EmbeddableEditorButtonBase InternalEditor
        {
            get
            {
                return this.GetEditor();
            }
        }

        /// <summary>
        /// The editor owner property
        /// </summary>
        protected override Infragistics.Win.EmbeddableEditorOwnerBase EditorOwner
        {
            get
            {
                return this.GetOwner();
            }
        }
        #endregion // Overrides

        /// <summary>
        /// Entering edit mode with a cached selection and no mouse click: the cache is applied to
        /// the editor. In every other case the editor's current selection is copied into the cache,
        /// which lets it survive outside edit mode.
        /// </summary>
        internal void ApplyCachedTextSelection(EmbeddableEditorBase editor, bool enteringEditMode)
        {
            // We need to apply the selection start and length whether we are entering edit mode
            // or not.
            //
            if (null == editor || !editor.SupportsSelectableText)
                return;

            if (enteringEditMode && this.cachedSelectionStart >= 0 && this.cachedSelectionLength >= 0 && !this.inMouseDown)
            {
                editor.SelectionStart = this.cachedSelectionStart;
                editor.SelectionLength = this.cachedSelectionLength;
            }
            else
            {
                this.cachedSelectionStart = editor.SelectionStart;
                this.cachedSelectionLength = editor.SelectionLength;
            }
        }

        #region SubClassControl

        // Wrap the call to unmanaged code privilages in a NativeWindow which will not load until
        // the UltraMaskedEdit is created in Runtime.
        private void CreateSubclasser()
        {
            try
            {
                // Subclassing needs unmanaged-code permission. When it is denied, the
                // SecurityException is swallowed and the control runs without message handling.
                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                if (Utilities.CanAssert)
                    perm.Assert();

                this.CreateSubclasserUnsafe();
            }
            catch (SecurityException)
            {
            }
        }

        /// <summary>
        /// Kept separate so the NativeWindow type is only loaded once this runs, after the
        /// permission assert.
        /// </summary>
        private void CreateSubclasserUnsafe()
        {
            this.nativeWindow = new UltraWinEditorMaskedControlBaseNativeWindow(this);
        }
        #endregion //SubClassControl

        #region OnTouchProviderRegistrationChanged

        protected internal override void OnTouchProviderRegistrationChanged(ITouchProvider touchProvider, int touchProviderListVersion)
        {
            base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
            this.AutoSizeControl();
        }
        #endregion  //OnTouchProviderRegistrationChanged

        #region OnTouchProviderStateChange

        protected internal override void OnTouchProviderStateChange(bool invalidate)
        {
            base.OnTouchProviderStateChange(invalidate);
            this.AutoSizeControl();
        }
        #endregion  //OnTouchProviderStateChange

        #region AutoSizeControl

        /// <summary>
        /// Method used to automatically set control height.
        /// </summary>
        protected internal virtual void AutoSizeControl()
        {
            int newHeight;
            // BoundsSpecified.Height sends the change through SetBoundsCore, so min/max and
            // auto-size rules are applied.
            if (this.ShouldAutoSizeHeightWithZoom(out newHeight))
                // Use SetBounds instead of directly setting Height
                // so the bounds will be verfified.
                // Use BoundsSpecified.Height to force the size.
                this.SetBounds(this.Left, this.Top, this.Width, newHeight, BoundsSpecified.Height);
        }
        #endregion AutoSizeControl

        #region ApplyBoundsConstraints

        private void ApplyBoundsConstraints(ref Size proposedSize)
        {
            Size min = this.MinimumSize;
            Size max = this.MaximumSize;

            // A zero in MaximumSize means no limit. The minimum wins over the maximum because Max
            // is applied last.
            if (max.Width == 0)
                max.Width = int.MaxValue;

            if (max.Height == 0)
                max.Height = int.MaxValue;

            proposedSize.Width = Math.Max(min.Width, Math.Min(proposedSize.Width, max.Width));
            proposedSize.Height = Math.Max(min.Height, Math.Min(proposedSize.Height, max.Height));
        } 
        #endregion //ApplyBoundsConstraints

        #region LayoutToolStripOwningOverflow

        private void LayoutToolStripOwningOverflow()
        {
            // Control could have been removed from the tool strip overflow control.
            // In such a case don't reposition the tool strip.
            // 
            ToolStripOverflow overflow = Utilities.GetParent(this) as ToolStripOverflow;
            // Runs deferred, so the control may have left the overflow by then.
            if (null == overflow)
                return;

            try
            {
                ReflectionPermission perm = new ReflectionPermission(ReflectionPermissionFlag.MemberAccess);
                perm.Assert();

                // ParentToolStrip is a non-public framework member reached by reflection; if it is
                // missing or access is denied, no layout happens.
                PropertyInfo prop = typeof(ToolStripOverflow).GetProperty("ParentToolStrip", BindingFlags.NonPublic | BindingFlags.Instance);
                if (prop == null)
                    return;

                ToolStrip ts = prop.GetValue(overflow, BindingFlags.NonPublic | BindingFlags.Instance, null, null, System.Globalization.CultureInfo.CurrentCulture) as ToolStrip;
                if (ts == null)
                    return;

                ts.PerformLayout();
            }
            catch (SecurityException) { }
        }
        #endregion //LayoutToolStripOwningOverflow

        #region ShouldAutoSizeHeightWithZoom

        private bool ShouldAutoSizeHeightWithZoom(out int height)
        {
            bool result = this.ShouldAutoSizeHeight(out height);

            if (this.SupportsZooming)
            {
                // NOTE: for perfomance sake, don't compare
                // ZoomFactor to 1.0 since this method gets
                // called a lot
                height = (int)Math.Round((double)(this.ZoomFactor * height));
            }

            return result;
        }
        #endregion //ShouldAutoSizeHeightWithZoom
    }

    #region EditorUtilities Class

    /// <summary>
    /// Utility methods for the calc or masked editor.
    /// </summary>
    internal static class EditorUtilities
    {
        #region FocusControl

        internal static bool FocusControl(Control control)
        {
            try
            {
                // When Focus is denied by security, falls back to the Win32 SetFocus. The result
                // is whatever Focused reports afterwards.
                return control.Focus();
            }
            catch (SecurityException)
            {
                try
                {
                    if (control.CanFocus)
                        NativeWindowMethods.SetFocusApi(control.Handle);
                }
                catch (SecurityException)
                {
                }
            }

            return control.Focused;
        }

        #endregion //FocusControl

        #region AreValuesEqual

        internal static bool AreValuesEqual(object val1, object val2)
        {
            if (val1 == null && val2 == null)
                return true;

            if (val1 == null && !(val1 != null) ||
                val1 != null && val1 == null)
                return false;

            // Object.Equals gives value equality for boxed values.
            return Object.Equals(val1, val2) || val1 == val2;
        }
        #endregion // AreValuesEqual

        #region IsActiveControl

        // Let the caller decide if it should display the error.
        internal static bool IsActiveControl(Control control)
        {
            try
            {
                UIPermission perm = new UIPermission(UIPermissionWindow.AllWindows);
                // Asserts UI permission so the check can run with partial trust; if that is
                // denied, false is returned.
                perm.Assert();

                return Utilities.IsActiveControl(control);
            }
            catch (SecurityException)
            {
                return false;
            }
        }
        #endregion //IsActiveControl

        #region IsNullOrDBNull

        /// <summary>
        /// Determines whether an object's value is Null or DBNull. 
        /// </summary>
        /// <param name="value">Object value</param>
        /// <returns>True if the object is Null or DBNull</returns>
        internal static bool IsNullOrDBNull( object value )
        {
            // Treats null and DBNull.Value the same way.
            if (value == null || value == System.DBNull.Value)
                return true;

            return false;
        }
        #endregion //IsNullOrDBNull
    }
    #endregion //EditorUtilities Class
}
