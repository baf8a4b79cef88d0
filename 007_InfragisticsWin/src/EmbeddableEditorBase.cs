#region Using directives

using System;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Runtime.InteropServices;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinToolTip;



#endregion  //Using directives

namespace Infragistics.Win
{
    #region EmbeddableEditorBase Class

    /// <summary>
    /// <b>Class Overview:</b>
    /// This class defines the base implementation of an embeddable editor.
    /// </summary>
    /// <remarks>
    /// <p class="body">All embeddable editor classes must derive from this base class.</p>
    /// </remarks>
    /// <seealso cref="EmbeddableEditorOwnerBase"/>
    /// <seealso cref="EmbeddableUIElementBase"/>
    public abstract partial class EmbeddableEditorBase : Infragistics.Shared.SubObjectBase
    {
        #region Member Variables

        /// <summary>
        /// The element currently being edited. EnterEditMode sets it before any before-enter
        /// handler runs, so handlers already see the new element. It is cleared when entry is
        /// cancelled or throws, and at the very end of ExitEditMode after the after-exit event.
        /// IsInEditMode also clears it when the element turns out to be disposed.
        /// </summary>
        private EmbeddableUIElementBase editModeElement;
        /// <summary>
        /// The element whose owner currently has this editor's KeyDown, KeyPress and KeyUp handlers
        /// attached. It is tracked apart from editModeElement so UnhookOwnersKeyEvents detaches
        /// from the same owner it attached to, even after editModeElement has been replaced or
        /// cleared.
        /// </summary>
        private EmbeddableUIElementBase ownerKeyEventsHookedElement;
        /// <summary>
        /// Set by RaiseValueChangedEvent and reset to false whenever edit mode is entered, left, or
        /// found to be gone. GetEditStatus reports it as the changed flag, but only while
        /// IsInEditMode is true.
        /// </summary>
        private bool editValueChanged;
        /// <summary>
        /// Edit mode counts as active only when this flag is true and editModeElement is non-null.
        /// ExitEditMode clears this flag before the after-exit event, while the element reference
        /// survives until the end of exit.
        /// </summary>
        private bool inEditMode;
        /// <summary>
        /// Recorded drop-down state. It means nothing outside edit mode, so IsDroppedDown combines
        /// it with IsInEditMode rather than reading it alone.
        /// </summary>
        private bool droppedDown;
        /// <summary>
        /// Backing delegates for the custom event accessors further down; each event adds to and
        /// removes from its own field, and the matching On or Raise method invokes it with this
        /// editor as the sender.
        /// </summary>
        private EventHandler valueChangedDelegate;
        private CancelEventHandler beforeEnterEditModeDelegate;
        private EventHandler afterEnterEditModeDelegate;
        private BeforeExitEditModeEventHandler beforeExitEditModeDelegate;
        private EventHandler afterExitEditModeDelegate;
        private KeyEventHandler keyDownDelegate;
        private KeyPressEventHandler keyPressDelegate;
        private KeyEventHandler keyUpDelegate;
        private EventHandler selectedChangedDelegate;
        private CancelEventHandler beforeDropDownDelegate;
        private EventHandler afterDropDownDelegate;
        private EventHandler afterCloseUpDelegate;
        /// <summary>
        /// Assigned only by the one-argument constructor. With the parameterless constructor,
        /// DefaultOwner stays null.
        /// </summary>
        private EmbeddableEditorOwnerBase defaultOwner;
        /// <summary>
        /// True for the whole of ExitEditMode; a finally block resets it. While it is true,
        /// ElementBeingEdited still returns the element after inEditMode has been cleared, so exit
        /// handlers and the spell checker can still reach it.
        /// </summary>
        private bool isExitingEditMode;
        /// <summary>
        /// Re-entrancy guard for CloseUp. If DoCloseUp or an AfterCloseUp handler calls CloseUp
        /// again, the nested call returns at once instead of closing twice.
        /// </summary>
        private bool isInCloseUp;
        /// <summary>
        /// True only while the before-enter notifications run inside EnterEditMode. The selection
        /// and text-length properties accept this state as well as full edit mode, so handlers can
        /// read the selection before entry completes.
        /// </summary>
        private bool isEnteringEditMode;

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public static UltraControlBase pendingCanceledEditModeControl;

        private string editorSharedObjectName;
        /// <summary>
        /// Set and cleared around the BeforeEnterEditMode delegate by OnBeforeEnterEditMode,
        /// including when a handler throws, so code within this assembly can tell that it is
        /// running inside that notification.
        /// </summary>
        internal bool isInOnBeforeEnterEditMode;
        /// <summary>
        /// Measured sizes keyed by graphics, text, font and draw flags. The dictionary is created
        /// lazily by the GdiTextMeasurementCache property and dropped whole by
        /// EndGdiTextMeasurementCaching.
        /// </summary>
        private Dictionary<GdiTextMeasurementCacheContext, Size> gdiTextMeasurementCache;
        /// <summary>
        /// Switches GetTextSizeOfValue to the cached single-line measurement path. Only
        /// BeginGdiTextMeasurementCaching and EndGdiTextMeasurementCaching change it.
        /// </summary>
        private bool useGdiTextMeasurementCache;
        /// <summary>
        /// Optional converter that may take over any of the four conversion directions. Assign it
        /// through DataFilter so that dfCache is replaced in step.
        /// </summary>
        private IEditorDataFilter dataFilter;
        /// <summary>
        /// Per-direction memory of the filter's last source, result, validity and whether it
        /// handles that direction. The DataFilter setter sets it to null when the filter is removed
        /// and to a fresh cache otherwise; OnAfterExitEditMode also starts a fresh cache after each
        /// edit session.
        /// </summary>
        internal DataFilterCache dfCache;
        /// <summary>
        /// The host control's IME mode before ManipulateImeMode changed it. RestoreImeMode writes
        /// it back and then resets both fields to Inherit.
        /// </summary>
        private ImeMode originalImeMode = ImeMode.Inherit;
        /// <summary>
        /// The IME mode the control actually reported after ManipulateImeMode applied the owner's
        /// mode. RestoreImeMode restores the original only if the control still reports this value.
        /// </summary>
        private ImeMode resolvedImeMode = ImeMode.Inherit;
        /// <summary>
        /// Upper bound on cached measurements. After 100 entries, new sizes are still measured but
        /// no longer stored, while existing entries continue to be returned.
        /// </summary>
        private readonly int MAX_GdiTextMeasurementCache_ITEMS = 100;

        #endregion //Member Variables

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        protected EmbeddableEditorBase()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="defaultOwner">The default owner of the editor.</param>
        protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner)
        {
            // Only stores the reference; no validation happens here, so a null owner simply leaves
            // DefaultOwner null.
            this.defaultOwner = defaultOwner;
        }

        #endregion //Constructors

        #region Abstract Members

        /// <summary>
        /// Returns whether the editor can receive focus.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract bool CanFocus
        {
            get;
        }

        /// <summary>
        /// Returns whether the editor has focus.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract bool Focused
        {
            get;
        }

        /// <summary>
        /// Returns the current text being edited.
        /// </summary>
        public abstract string CurrentEditText
        {
            // GetTextSizeOfValue, DisplayText and the accessibility Value use this in place of the
            // owner's value whenever the editor is editing the same owner and context, so sizing
            // and screen readers follow unsaved typing.
            get;
        }

        /// <summary>
        /// Determines whether the editor can edit values of the specified type.
        /// </summary>
        public abstract bool CanEditType(Type type);

        /// <summary>
        /// Determines whether the editor can render values of the specified type.
        /// </summary>
        public abstract bool CanRenderType(Type type);

        /// <summary>
        /// Gives focus to the editor.
        /// </summary>
        public abstract bool Focus();

        /// <summary>
        /// Returns the embeddable element for the specified owner and context.
        /// </summary>
        public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement);

        /// <summary>
        /// Returns the type of the embeddable element.
        /// </summary>
        public abstract Type GetEmbeddableElementType();

        /// <summary>
        /// Returns the size needed to display the value.
        /// </summary>
        protected abstract Size GetSize(ref EditorSizeInfo sizeInfo);

        /// <summary>
        /// Determines whether the specified key is an input key for the editor.
        /// </summary>
        public abstract bool IsInputKey(Keys keyData);

        /// <summary>
        /// Creates a copy of the editor.
        /// </summary>
        public abstract EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase defaultOwner);

        #endregion //Abstract Members

        #region Properties

        /// <summary>
        /// Returns the default owner of the editor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmbeddableEditorOwnerBase DefaultOwner
        {
            get
            {
                return this.defaultOwner;
            }
        }

        /// <summary>
        /// Returns the element currently in edit mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmbeddableUIElementBase ElementBeingEdited
        {
            get
            {
                // During ExitEditMode inEditMode is already false when the after-exit
                // notifications run; the isExitingEditMode check keeps returning the element in
                // that window. Otherwise a null result means no edit is active.
                if (!this.IsInEditMode && !this.isExitingEditMode)
                    return null;

                return this.editModeElement;
            }
        }

        /// <summary>
        /// Returns whether the editor is dropped down.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsDroppedDown
        {
            get
            {
                // droppedDown may be left true after edit mode ends; combining it with
                // IsInEditMode makes a stale flag read as false.
                return this.droppedDown && this.IsInEditMode;
            }
        }

        /// <summary>
        /// Returns whether the editor is in edit mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsInEditMode
        {
            get
            {
                // Both halves must hold. A non-null element with inEditMode false is the state
                // seen during the tail of ExitEditMode.
                if (this.editModeElement == null || !this.inEditMode)
                    return false;

                // If the host disposed the element without exiting edit mode, this getter cleans
                // up: it detaches the owner key handlers and resets element, flag and change
                // marker. A property read can therefore change state, and no exit events are
                // raised.
                if (this.editModeElement.Disposed)
                {
                    this.UnhookOwnersKeyEvents();
                    this.editModeElement = null;
                    this.inEditMode = false;
                    this.editValueChanged = false;
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns whether the current edit value is valid.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                string errorMessage;
                // The message is discarded. IsValidValue throws ArgumentException when not in edit
                // mode, so this property also throws outside edit mode.
                return this.IsValidValue(out errorMessage);
            }
        }

        /// <summary>
        /// Gets or sets the length of the selected text.
        /// </summary>
        public int SelectionLength
        {
            get
            {
                // Shared guard used by the selection getters: editors without selectable text get
                // NotSupportedException, and selectable editors get InvalidOperationException
                // unless they are in edit mode or in the middle of entering it.
                if (this.SupportsSelectableText)
                {
                    if (!this.IsInEditMode && !this.IsEnteringEditMode)
                        throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_21"));
                }
                else
                    throw new NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

                // The real value comes from the protected virtual, which a selectable-text editor
                // is expected to override. The base version throws for such editors.
                return this.SelectionLengthInternal;
            }
            set
            {
                // The setter skips the public guards and goes straight to the virtual. A
                // non-selectable editor therefore ignores the value silently, and the base
                // implementation throws for a selectable editor that did not override it.
                this.SelectionLengthInternal = value;
            }
        }

        /// <summary>
        /// Gets or sets the start of the selected text.
        /// </summary>
        public int SelectionStart
        {
            get
            {
                if (this.SupportsSelectableText)
                {
                    if (!this.IsInEditMode && !this.IsEnteringEditMode)
                        throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_23"));
                }
                else
                    throw new NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

                return this.SelectionStartInternal;
            }
            set
            {
                // Reading SelectionStart first applies the getter's guards, so setting it outside
                // edit mode throws. Assigning the current value does nothing, so derived setters
                // are not called needlessly.
                if (this.SelectionStart != value)
                    this.SelectionStartInternal = value;
            }
        }

        /// <summary>
        /// Gets or sets the selected text.
        /// </summary>
        public string SelectedText
        {
            get
            {
                if (this.SupportsSelectableText)
                {
                    if (!this.IsInEditMode && !this.IsEnteringEditMode)
                        throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_24"));
                }
                else
                    throw new NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

                return this.SelectedTextInternal;
            }
            set
            {
                // Same pattern as SelectionStart: the getter's guards run first, and the virtual
                // setter is called only for a different string. The comparison is the ordinal
                // string inequality operator.
                if (this.SelectedText != value)
                    this.SelectedTextInternal = value;
            }
        }

        /// <summary>
        /// Returns whether the editor supports dropping down.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SupportsDropDown
        {
            get
            {
                // The base editor has no drop-down. DropDown throws NotSupportedException until a
                // derived editor returns true here and overrides DoDropDown.
                return false;
            }
        }

        /// <summary>
        /// Returns whether the editor supports selectable text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SupportsSelectableText
        {
            get
            {
                // With the default false, every public selection property and TextLength throws
                // NotSupportedException, and SelectAll throws through them.
                return false;
            }
        }

        /// <summary>
        /// Returns whether the editor supports spell checking.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SupportsSpellChecking
        {
            get
            {
                // Only when this returns true do EnterEditMode and ExitEditMode ask the owner for
                // a spell checker and notify it.
                return false;
            }
        }

        /// <summary>
        /// Returns the length of the text being edited.
        /// </summary>
        public int TextLength
        {
            get
            {
                if (this.SupportsSelectableText)
                {
                    if (!this.IsInEditMode && !this.IsEnteringEditMode)
                        throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_25"));
                }
                else
                    throw new NotSupportedException(SR.GetString("LE_NotSupportedException_22"));

                // Guarded like the selection properties. SelectAll uses this as the selection
                // length, so it must report the full length of the edit text.
                return this.TextLengthInternal;
            }
        }

        /// <summary>
        /// Returns whether the editor wants the owner's key events.
        /// </summary>
        protected virtual bool WantsOwnerKeyEvents
        {
            get
            {
                // An editor that cannot take focus itself still needs keystrokes, so by default it
                // takes them from the owner's key events. EnterEditMode hooks those events when
                // this is true.
                return !this.CanFocus;
            }
        }

        /// <summary>
        /// Returns whether the editor supports a value list.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SupportsValueList
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns whether the editor supports auto sizing while editing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool SupportsAutoSizeEdit
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns whether the editor is in the process of entering edit mode.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsEnteringEditMode
        {
            get
            {
                // Read by the selection guards. It is meaningful only inside EnterEditMode,
                // because a finally block there resets it on every path.
                return this.isEnteringEditMode;
            }
        }

        /// <summary>
        /// Gets or sets the name of the shared editor object.
        /// </summary>
        public string EditorSharedObjectName
        {
            get
            {
                return this.editorSharedObjectName;
            }
            set
            {
                this.editorSharedObjectName = value;
            }
        }

        /// <summary>
        /// Returns whether the editor provides its own default context menu.
        /// </summary>
        protected virtual bool HasOwnDefaultContextMenu
        {
            get
            {
                // When true, EnterEditMode gives the host control an empty context menu strip if
                // the control has no menu of either kind. ExitEditMode removes it again,
                // recognising it by its type.
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the length of the selected text.
        /// </summary>
        protected virtual int SelectionLengthInternal
        {
            get
            {
                // Base behaviour for the four Internal members: a non-selectable editor gets a
                // neutral value (0 or null). An editor that reports SupportsSelectableText but
                // does not override these members throws InvalidOperationException, so all four
                // must be overridden together.
                if (this.SupportsSelectableText)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_31"));

                return 0;
            }
            set
            {
                if (this.SupportsSelectableText)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_31"));
            }
        }

        /// <summary>
        /// Gets or sets the start of the selected text.
        /// </summary>
        protected virtual int SelectionStartInternal
        {
            get
            {
                // Same contract as SelectionLengthInternal: 0 for non-selectable editors and an
                // exception for a selectable editor that did not override it.
                if (this.SupportsSelectableText)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_32"));

                return 0;
            }
            set
            {
                if (this.SupportsSelectableText)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_32"));
            }
        }

        /// <summary>
        /// Gets or sets the selected text.
        /// </summary>
        protected virtual string SelectedTextInternal
        {
            get
            {
                // Returns null rather than an empty string for non-selectable editors. As with the
                // other Internal members, a selectable editor must override it.
                if (this.SupportsSelectableText)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_33"));

                return null;
            }
            set
            {
                if (this.SupportsSelectableText)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_33"));
            }
        }

        /// <summary>
        /// Returns the length of the text being edited.
        /// </summary>
        protected virtual int TextLengthInternal
        {
            get
            {
                // Read-only counterpart of the selection members. The base value of 0 means
                // SelectAll on a non-selectable editor would select nothing, but the public guards
                // throw before that point.
                if (this.SupportsSelectableText)
                    throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_34"));

                return 0;
            }
        }

        /// <summary>
        /// Returns whether the editor is in the process of exiting edit mode.
        /// </summary>
        protected internal bool IsExitingEditMode
        {
            get
            {
                // Exposes the flag that ExitEditMode holds for its whole duration, so derived
                // editors can tell a value change made during exit from one made during editing.
                return this.isExitingEditMode;
            }
        }

        #endregion //Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Creates the UI automation provider for the editor.
        /// </summary>
        public virtual EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // The base editor provides no UI automation peer. Derived editors return a subclass of
            // EmbeddableEditorUIAProviderStub.
            return null;
        }

        /// <summary>
        /// Closes the drop down.
        /// </summary>
        public void CloseUp()
        {
            // Closing when nothing is dropped down (or edit mode is over) is a silent no-op, so
            // callers need not check first.
            if (!this.IsDroppedDown)
                return;

            if (this.isInCloseUp)
                return;

            // droppedDown is cleared only after DoCloseUp returns. If DoCloseUp throws, the flag
            // keeps its value and AfterCloseUp is not raised; the finally block still releases the
            // re-entrancy guard.
            try
            {
                this.isInCloseUp = true;
                this.DoCloseUp();
                this.droppedDown = false;
                this.OnAfterCloseUp();
            }
            finally
            {
                this.isInCloseUp = false;
            }
        }

        /// <summary>
        /// Drops down the editor.
        /// </summary>
        /// <returns>True if the editor is dropped down.</returns>
        public bool DropDown()
        {
            // Preconditions are checked in order: support first (NotSupportedException), then edit
            // mode (InvalidOperationException). Calling this on an editor that is not editing is a
            // programming error, not a false result.
            if (!this.SupportsDropDown)
                throw new NotSupportedException(SR.GetString("LE_NotSupportedException_26"));

            if (!this.IsInEditMode)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_141"));

            // Already dropped down counts as success, and neither BeforeDropDown nor AfterDropDown
            // is raised again.
            if (this.IsDroppedDown)
                return true;

            bool cancel = false;
            this.OnBeforeDropDown(ref cancel);
            if (cancel)
                return false;

            // A BeforeDropDown handler may have ended edit mode without cancelling, so the state
            // is checked again before the drop-down is opened.
            if (!this.IsInEditMode)
                return false;

            // DoDropDown returns false in the base class, so droppedDown is set and AfterDropDown
            // raised only when a derived editor reports that its drop-down actually opened.
            if (!this.DoDropDown())
                return false;

            this.droppedDown = true;
            this.OnAfterDropDown();
            return true;
        }

        /// <summary>
        /// Enters edit mode on the specified element.
        /// </summary>
        /// <param name="embeddableElement">The element to edit.</param>
        /// <returns>True if edit mode was entered.</returns>
        public bool EnterEditMode(EmbeddableUIElementBase embeddableElement)
        {
            // A null element throws ArgumentNullException and an element belonging to another
            // editor throws ArgumentException. A disabled owner instead returns false without
            // raising any event.
            if (embeddableElement == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_27"), SR.GetString("LE_ArgumentNullException_29"));

            if (embeddableElement.Editor != this)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_30"), SR.GetString("LE_ArgumentNullException_27"));

            if (!embeddableElement.Owner.IsEnabled(embeddableElement.OwnerContext))
                return false;

            // Re-entering the element already being edited returns true with no events. Moving to
            // another element first exits the current edit without forcing and without applying
            // changes; if a handler vetoes that exit, this call returns false and the old edit
            // stays active.
            if (this.IsInEditMode)
            {
                if (embeddableElement == this.editModeElement)
                    return true;

                this.ExitEditMode(false, false);

                if (this.IsInEditMode)
                    return false;
            }

            // State is committed before any notification, so the element, the owner and
            // BeforeEnterEditMode handlers already see IsInEditMode true and ElementBeingEdited
            // set to the new element, and selection reads pass their guard.
            bool cancel = false;
            this.editModeElement = embeddableElement;
            this.editValueChanged = false;
            this.inEditMode = true;
            this.isEnteringEditMode = true;

            try
            {
                // Notification order: the element itself, then the owner, whose false return
                // cancels, then this editor's BeforeEnterEditMode, which runs only if the owner
                // did not cancel.
                embeddableElement.OnBeforeEnterEditMode();
                cancel = !embeddableElement.Owner.OnEditorBeforeEnterEditMode(this, embeddableElement);

                if (!cancel)
                    this.OnBeforeEnterEditMode(ref cancel);
            }
            catch
            {
                // If any notification throws, the partly committed state is undone and the
                // exception propagates. The finally block below still clears isEnteringEditMode.
                this.editModeElement = null;
                this.inEditMode = false;
                throw;
            }
            finally
            {
                this.isEnteringEditMode = false;
            }

            // A cancel by the owner or a handler leaves the editor as it was before the call,
            // apart from editValueChanged, which has already been reset.
            if (cancel)
            {
                this.editModeElement = null;
                this.inEditMode = false;
                return false;
            }

            // A handler may have ended edit mode, or the element may have been found disposed,
            // during the before-notifications without cancelling. Entry then fails quietly instead
            // of continuing with a missing element.
            if (!this.inEditMode || this.editModeElement == null)
            {
                this.editModeElement = null;
                this.inEditMode = false;
                return false;
            }

            // Owner key events are hooked only after entry is certain, so a cancelled entry leaves
            // no handlers behind.
            if (this.WantsOwnerKeyEvents)
                this.HookOwnersKeyEvents();

            // The IME mode is switched before AfterEnterEditMode so handlers already see the input
            // mode the owner asked for.
            this.ManipulateImeMode(embeddableElement.Owner, embeddableElement.OwnerContext);
            this.OnAfterEnterEditMode();

            // editModeElement is checked again because AfterEnterEditMode handlers may have exited
            // edit mode.
            if (this.SupportsSpellChecking && this.editModeElement != null)
            {
                IUltraSpellChecker spellChecker = this.editModeElement.Owner.GetSpellChecker(this.editModeElement.OwnerContext);
                if (spellChecker != null)
                    spellChecker.OnEnterEditMode(this);
            }

            if (this.HasOwnDefaultContextMenu)
            {
                Control control = this.editModeElement != null && this.editModeElement.Owner != null
                    ? this.editModeElement.Owner.GetControl(this.editModeElement.OwnerContext)
                    : null;

                // The empty strip is added only when the control has neither a ContextMenu nor a
                // ContextMenuStrip, so a menu the application set is never replaced.
                if (control != null && control.ContextMenu == null && control.ContextMenuStrip == null)
                    control.ContextMenuStrip = IGEmptyContextMenuStrip.Instance;
            }

            return true;
        }

        /// <summary>
        /// Exits edit mode.
        /// </summary>
        /// <param name="forceExit">True to force the exit.</param>
        /// <param name="applyChanges">True to apply the changes.</param>
        /// <returns>True if edit mode was exited.</returns>
        public bool ExitEditMode(bool forceExit, bool applyChanges)
        {
            try
            {
                // Set before anything else and cleared in the finally block, so ElementBeingEdited
                // stays available throughout exit, including in after-exit handlers, and every
                // return path resets it.
                this.isExitingEditMode = true;

                // The host control is looked up while the element is still known. It is needed
                // later to remove the placeholder context menu after editModeElement may already
                // have been cleared.
                Control control = this.editModeElement != null && this.editModeElement.Owner != null
                    ? this.editModeElement.Owner.GetControl(this.editModeElement.OwnerContext)
                    : null;

                // Exiting when not editing is treated as success. It still clears any leftover
                // placeholder menu and key hooks, so repeated calls are harmless.
                if (!this.IsInEditMode)
                {
                    if (control != null && control.ContextMenuStrip is IGEmptyContextMenuStrip)
                        control.ContextMenuStrip = null;

                    this.UnhookOwnersKeyEvents();
                    return true;
                }

                // When a control is recorded in pendingCanceledEditModeControl and the exit is not
                // forced, an edit on a different control is not ended: this returns true with
                // inEditMode and editModeElement untouched, and only the placeholder menu is
                // removed.
                if (!forceExit && pendingCanceledEditModeControl != null)
                {
                    EmbeddableUIElementBase element = this.ElementBeingEdited;
                    if (element != null)
                    {
                        Control elementControl = element.Owner.GetControl(element.OwnerContext);
                        if (pendingCanceledEditModeControl != elementControl)
                        {
                            if (control != null && control.ContextMenuStrip is IGEmptyContextMenuStrip)
                                control.ContextMenuStrip = null;

                            return true;
                        }
                    }
                }

                // The spell checker hears about the exit, with its force and apply flags, before
                // BeforeExitEditMode runs, so it is notified even if a handler then cancels.
                if (this.SupportsSpellChecking)
                {
                    EmbeddableUIElementBase element = this.ElementBeingEdited;
                    if (element != null)
                    {
                        IUltraSpellChecker spellChecker = element.Owner.GetSpellChecker(element.OwnerContext);
                        if (spellChecker != null)
                            spellChecker.OnExitEditMode(this, forceExit, applyChanges);
                    }
                }

                // OnBeforeExitEditMode closes any open drop-down first. With forceExit, a
                // handler's cancel is ignored, so only an unforced exit can return false here.
                bool cancel = false;
                this.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
                if (cancel)
                    return false;

                // A handler may already have ended edit mode, for example by a nested exit; that
                // run did the cleanup, so this call just reports success.
                if (!this.IsInEditMode)
                    return true;

                // From here on the exit can no longer be vetoed. The pending control marker is
                // cleared, the edit flag dropped, and owner key events detached before any
                // after-exit work.
                pendingCanceledEditModeControl = null;
                this.inEditMode = false;
                this.UnhookOwnersKeyEvents();

                EmbeddableUIElementBase editedElement = this.ElementBeingEdited;
                if (editedElement != null)
                {
                    ControlUIElementBase controlElement = editedElement.ControlElement;
                    if (controlElement != null)
                    {
                        // If the mouse is captured by the edited element or one of its
                        // descendants, the capture is ended so that a later mouse-up does not
                        // reach an element that is no longer editing.
                        UIElement captureElement = controlElement.ElementWithMouseCapture;
                        if (captureElement != null && captureElement.HasAncestor(editedElement))
                            controlElement.TerminateCaptureInternal(true);
                    }

                    // IME restoration uses the edited element's owner; it only undoes what
                    // ManipulateImeMode set if the control still shows that mode.
                    this.RestoreImeMode(editedElement.Owner, editedElement.OwnerContext);
                }

                if (control != null && control.ContextMenuStrip is IGEmptyContextMenuStrip)
                    control.ContextMenuStrip = null;

                // AfterExitEditMode handlers see IsInEditMode false but can still read
                // ElementBeingEdited. The element and change marker are cleared only after they
                // return.
                this.OnAfterExitEditMode();
                this.editModeElement = null;
                this.editValueChanged = false;
                return true;
            }
            finally
            {
                this.isExitingEditMode = false;
            }
        }

        /// <summary>
        /// Returns the drop down state and the element being edited.
        /// </summary>
        public bool GetDropDownState(out EmbeddableUIElementBase embeddableElement)
        {
            // Both values come from the edit state at call time: the element is null and the
            // result false when the editor is not editing.
            embeddableElement = this.ElementBeingEdited;
            return this.IsDroppedDown;
        }

        /// <summary>
        /// Returns the embeddable element for the specified owner and context.
        /// </summary>
        public EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, EmbeddableUIElementBase previousElement)
        {
            // Convenience overload: include and reserve space for edit elements, draw no outer
            // borders, and not a tooltip.
            return this.GetEmbeddableElement(parentElement, owner, ownerContext, true, true, false, false, previousElement);
        }

        /// <summary>
        /// Returns the embeddable element for the specified owner and context.
        /// </summary>
        public EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement)
        {
            return this.GetEmbeddableElement(parentElement, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false, previousElement);
        }

        /// <summary>
        /// Returns the edit status.
        /// </summary>
        public bool GetEditStatus(out EmbeddableUIElementBase embeddableElement, out bool changed)
        {
            // Reads IsInEditMode, which may clear a disposed element first; in that case the out
            // values are null and false.
            if (this.IsInEditMode)
            {
                embeddableElement = this.editModeElement;
                changed = this.editValueChanged;
                return true;
            }

            embeddableElement = null;
            changed = false;
            return false;
        }

        /// <summary>
        /// Internal overload that also carries the tooltip flag into EditorSizeInfo. The public
        /// overloads always pass false for it.
        /// </summary>
        internal Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth, bool isTooltip)
        {
            EditorSizeInfo sizeInfo = new EditorSizeInfo(owner, ownerContext, valueOnly, full, borders, isTooltip);
            sizeInfo.MaxTextWidth = maxTextWidth;
            return this.GetSize(ref sizeInfo);
        }

        /// <summary>
        /// Returns the size needed to display the value.
        /// </summary>
        public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders)
        {
            // The public GetSize overloads differ only in which limits they copy into
            // EditorSizeInfo. MaxTextWidth and MaxHeight stay 0 unless given.
            EditorSizeInfo sizeInfo = new EditorSizeInfo(owner, ownerContext, valueOnly, full, borders, false);
            return this.GetSize(ref sizeInfo);
        }

        /// <summary>
        /// Returns the size needed to display the value.
        /// </summary>
        public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth)
        {
            EditorSizeInfo sizeInfo = new EditorSizeInfo(owner, ownerContext, valueOnly, full, borders, false);
            sizeInfo.MaxTextWidth = maxTextWidth;
            return this.GetSize(ref sizeInfo);
        }

        /// <summary>
        /// Returns the size needed to display the value.
        /// </summary>
        public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders, int maxTextWidth, int height)
        {
            EditorSizeInfo sizeInfo = new EditorSizeInfo(owner, ownerContext, valueOnly, full, borders, false);
            sizeInfo.MaxTextWidth = maxTextWidth;
            sizeInfo.MaxHeight = height;
            return this.GetSize(ref sizeInfo);
        }

        /// <summary>
        /// Returns the object that is spell checked.
        /// </summary>
        public virtual object GetSpellCheckTarget()
        {
            return null;
        }

        /// <summary>
        /// Converts a data value to text.
        /// </summary>
        public virtual string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Applies the owner's format string by default; pass false to the four-argument
            // overload for raw text.
            return this.DataValueToText(valueToConvert, owner, ownerContext, true);
        }

        /// <summary>
        /// Converts a data value to text.
        /// </summary>
        public virtual string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
        {
            // Tries a chain of conversions, each only while text is still null and each swallowing
            // its own exceptions: null text, string passthrough, then either the type-converter
            // route or a custom formatter, then enum name, IFormattable, and Convert.ChangeType
            // with and without the provider, and finally ValueToString.
            string text = null;
            Type dataType = owner.GetDataType(ownerContext);
            IFormatProvider formatProvider = null;
            string format = null;
            owner.GetFormatInfo(ownerContext, out format, out formatProvider);

            // Dropping the format keeps the format provider, so culture-specific conversions still
            // apply to unformatted text.
            if (!applyFormatString)
                format = null;

            // Null and DBNull take the owner's null text, except for the element currently being
            // edited. For example, with a null text set, a cell that is not being edited shows it
            // while the editing cell gets an empty string, so the user starts typing into a blank
            // field.
            if (valueToConvert == null || valueToConvert is DBNull)
            {
                EmbeddableUIElementBase element = this.ElementBeingEdited;
                bool isBeingEdited = element != null && element.Owner == owner && element.OwnerContext == ownerContext;

                if (isBeingEdited || !owner.GetNullText(ownerContext, out text))
                    text = string.Empty;
            }
            else if (dataType != null)
            {
                if (valueToConvert is string)
                    text = (string)valueToConvert;

                // UseTypeConverterToConvertValue is a static switch that selects this branch for
                // every editor. When it is on, the custom-formatter branch below is skipped.
                if (text == null && ValueConstraint.UseTypeConverterToConvertValue)
                {
                    try
                    {
                        text = Utilities.ToString(valueToConvert, format, formatProvider, true);
                    }
                    catch (Exception)
                    {
                    }

                    if (text == null)
                    {
                        // The owner's type converter is the second chance. The provider is passed
                        // as a CultureInfo, which becomes null when the provider is some other
                        // IFormatProvider.
                        bool isDefaultConverter;
                        TypeConverter typeConverter = owner.GetTypeConverter(ownerContext, out isDefaultConverter);
                        if (typeConverter != null)
                        {
                            try
                            {
                                text = (string)typeConverter.ConvertTo(null, formatProvider as CultureInfo, valueToConvert, typeof(string));
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                else if (text == null && formatProvider != null)
                {
                    // The custom formatter is used only when the provider supplies an
                    // ICustomFormatter for the format. Otherwise text stays null and later steps
                    // try.
                    ICustomFormatter customFormatter = formatProvider.GetFormat(typeof(ICustomFormatter)) as ICustomFormatter;
                    if (customFormatter != null)
                        text = customFormatter.Format(format, valueToConvert, formatProvider);
                }

                // Only defined enum members get their name. For example, 3 in an enum defining
                // only 1 and 2 is not defined, so it falls through to IFormattable formatting. A
                // value of the wrong underlying type makes IsDefined throw, which is swallowed.
                if (text == null && typeof(Enum).IsAssignableFrom(dataType))
                {
                    try
                    {
                        if (Enum.IsDefined(dataType, valueToConvert))
                            text = Enum.GetName(dataType, valueToConvert);
                    }
                    catch (Exception)
                    {
                    }
                }

                if (text == null && valueToConvert is IFormattable)
                {
                    try
                    {
                        text = ((IFormattable)valueToConvert).ToString(format, formatProvider);
                    }
                    catch (Exception)
                    {
                    }
                }

                // Two Convert.ChangeType attempts: with the provider first, then with the current
                // culture if the first threw or returned null.
                if (valueToConvert is IConvertible)
                {
                    if (text == null)
                    {
                        try
                        {
                            object converted = Convert.ChangeType(valueToConvert, typeof(string), formatProvider);
                            if (converted != null)
                                text = converted.ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }

                    if (text == null)
                    {
                        try
                        {
                            object converted = Convert.ChangeType(valueToConvert, typeof(string));
                            if (converted != null)
                                text = converted.ToString();
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }

            // ValueToString is the last resort and returns null for a null value. This is reached,
            // for example, when a null has no owner data type or every converter failed.
            if (text == null)
                return this.ValueToString(valueToConvert);

            return text;
        }

        /// <summary>
        /// Converts a value to a string.
        /// </summary>
        protected internal virtual string ValueToString(object value)
        {
            // Virtual so derived editors can render values their own way when all the conversions
            // above fail.
            if (value == null)
                return null;

            return value.ToString();
        }

        /// <summary>
        /// Converts a value to a data value of the specified type.
        /// </summary>
        public object ValueToDataValue(object valueToConvert, Type convertToType, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // The format and provider are always passed to ValueConstraint, but converter
            // information is built only when the type-converter switch is on, there is a real
            // value, and the owner's converter is not a default one.
            IFormatProvider formatProvider = null;
            string format = null;
            owner.GetFormatInfo(ownerContext, out format, out formatProvider);

            ValueConstraint.TypeConverterInfo typeConverterInfo = null;
            if (ValueConstraint.UseTypeConverterToConvertValue)
            {
                bool isDefaultConverter;
                TypeConverter typeConverter = owner.GetTypeConverter(ownerContext, out isDefaultConverter);
                if (typeConverter != null && valueToConvert != null && DBNull.Value != valueToConvert)
                {
                    Type valueType = valueToConvert.GetType();
                    typeConverterInfo = isDefaultConverter ? null : ValueConstraint.GetTypeConverterInfo(valueType, convertToType);
                    Type dataType = owner.GetDataType(ownerContext);

                    // When converting into the owner's data type, the owner's converter is used
                    // for ConvertFrom and tried first. For example, a string into a Decimal column
                    // on an owner with a custom converter lets that converter parse it.
                    if (typeConverterInfo != null && dataType == convertToType)
                    {
                        typeConverterInfo.convertFromTypeConverter = typeConverter;
                        typeConverterInfo.useConvertFromTypeConverterFirst = true;
                    }

                    // When converting from the owner's data type, the owner's converter is used
                    // for ConvertTo and tried last. If both types equal the data type, this branch
                    // runs second, so ConvertTo order wins.
                    if (typeConverterInfo != null && dataType == valueType)
                    {
                        typeConverterInfo.convertToTypeConverter = typeConverter;
                        typeConverterInfo.useConvertFromTypeConverterFirst = false;
                    }
                }
            }

            return ValueConstraint.ValueToDataValue(valueToConvert, convertToType, formatProvider, format, typeConverterInfo);
        }

        /// <summary>
        /// Converts a value to a data value for the element being edited.
        /// </summary>
        public object ValueToDataValue(object valueToConvert, EmbeddableUIElementBase elementBeingEdited)
        {
            // Uses the element's owner data type as the target and needs a non-null element with
            // an owner.
            return this.ValueToDataValue(valueToConvert, elementBeingEdited.Owner.GetDataType(elementBeingEdited.OwnerContext), elementBeingEdited.Owner, elementBeingEdited.OwnerContext);
        }

        /// <summary>
        /// Converts a value to a data value for the specified owner and context.
        /// </summary>
        public object ValueToDataValue(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            Type dataType = owner.GetDataType(ownerContext);
            return this.ValueToDataValue(valueToConvert, dataType, owner, ownerContext);
        }

        /// <summary>
        /// Returns whether the editor compares values by value.
        /// </summary>
        public virtual bool ComparesByValue(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return true;
        }

        /// <summary>
        /// Applies an appearance based on the value.
        /// </summary>
        public virtual void ApplyValueAppearance(ref AppearanceData appData, ref AppearancePropFlags resolveFlags, object dataVal, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
        }

        /// <summary>
        /// Creates the accessibility object for the editor.
        /// </summary>
        public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return null;
        }

        /// <summary>
        /// Returns whether the ink button is shown.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual bool ResolveShowInkButton(IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return false;
        }

        /// <summary>
        /// Returns whether the current edit value is valid.
        /// </summary>
        public virtual bool IsValidValue(out string errorMessage)
        {
            // Validity is the EditorToOwner conversion of the current editor value, including the
            // data filter, IsDestinationValueValid and the owner's constraints. errorMessage
            // receives the message from whichever check decided.
            if (!this.IsInEditMode)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_14"));

            bool isValid;
            this.GetDataFilteredDestinationValue(ConversionDirection.EditorToOwner, out isValid, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext, out errorMessage);
            return isValid;
        }

        /// <summary>
        /// Selects all the text.
        /// </summary>
        public virtual void SelectAll()
        {
            // Both assignments go through the guarded public setters, so this throws outside edit
            // mode or for non-selectable editors.
            this.SelectionStart = 0;
            this.SelectionLength = this.TextLength;
        }

        /// <summary>
        /// Returns whether touch metrics are enabled.
        /// </summary>
        public bool AreTouchMetricsEnabled(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return owner.AreTouchMetricsEnabled(ownerContext);
        }

        /// <summary>
        /// Invoked when the touch metrics change.
        /// </summary>
        public virtual void OnTouchMetricsChanged(bool touchMetricsEnabled)
        {
        }

        #endregion //Public Methods

        #region Protected Methods

        /// <summary>
        /// Drops down the editor.
        /// </summary>
        protected virtual bool DoDropDown()
        {
            return false;
        }

        /// <summary>
        /// Closes the drop down.
        /// </summary>
        protected virtual void DoCloseUp()
        {
        }

        /// <summary>
        /// Returns the ink provider for the specified owner and context.
        /// </summary>
        protected IInkProvider GetInkProvider(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Ultra host controls supply their ink provider through the main UI element. Any other
            // control falls back to InkProviderManager.
            IInkProvider inkProvider = null;
            Control control = owner.GetControl(ownerContext);
            IUltraControlElement controlElement = control as IUltraControlElement;

            if (controlElement != null)
                inkProvider = controlElement.MainUIElement.GetInkProvider();
            else
                inkProvider = InkProviderManager.GetInkProvider(control);

            return inkProvider;
        }

        /// <summary>
        /// Hooks the key events of the owner.
        /// </summary>
        protected void HookOwnersKeyEvents()
        {
            // Hooking is only legal in edit mode. Asking again for the same element is a no-op, so
            // handlers are never attached twice.
            if (!this.IsInEditMode)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_35"));

            if (this.editModeElement != this.ownerKeyEventsHookedElement)
            {
                // Handlers on a previous owner are removed before new ones are added, so at most
                // one owner forwards keys to this editor at a time.
                this.UnhookOwnersKeyEvents();
                this.ownerKeyEventsHookedElement = this.ElementBeingEdited;
                this.ownerKeyEventsHookedElement.Owner.KeyDown += new KeyEventHandler(this.ProcessOwnerKeyDown);
                this.ownerKeyEventsHookedElement.Owner.KeyPress += new KeyPressEventHandler(this.ProcessOwnerKeyPress);
                this.ownerKeyEventsHookedElement.Owner.KeyUp += new KeyEventHandler(this.ProcessOwnerKeyUp);
            }
        }

        /// <summary>
        /// Raises the AfterDropDown event.
        /// </summary>
        protected virtual void OnAfterDropDown()
        {
            // Each event raiser creates new arguments on every call and returns quietly when
            // nothing is subscribed.
            if (this.afterDropDownDelegate != null)
                this.afterDropDownDelegate(this, new EventArgs());
        }

        /// <summary>
        /// Raises the AfterCloseUp event.
        /// </summary>
        protected virtual void OnAfterCloseUp()
        {
            if (this.afterCloseUpDelegate != null)
                this.afterCloseUpDelegate(this, new EventArgs());
        }

        /// <summary>
        /// Raises the AfterEnterEditMode event.
        /// </summary>
        protected virtual void OnAfterEnterEditMode()
        {
            // Any mouse capture held by the control element is ended before AfterEnterEditMode
            // handlers run.
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            if (element != null)
            {
                ControlUIElementBase controlElement = element.ControlElement;
                if (controlElement != null)
                    controlElement.TerminateCapture();
            }

            if (this.afterEnterEditModeDelegate != null)
                this.afterEnterEditModeDelegate(this, new EventArgs());
        }

        /// <summary>
        /// Raises the AfterExitEditMode event.
        /// </summary>
        protected virtual void OnAfterExitEditMode()
        {
            // A fresh cache means the filter is asked again in the next edit session which
            // directions it handles, instead of reusing what it answered during this one.
            if (this.DataFilter != null)
                this.dfCache = new DataFilterCache();

            if (this.afterExitEditModeDelegate != null)
                this.afterExitEditModeDelegate(this, new EventArgs());
        }

        /// <summary>
        /// Raises the BeforeDropDown event.
        /// </summary>
        protected virtual void OnBeforeDropDown(ref bool cancel)
        {
            // Without subscribers, cancel is forced to false. With subscribers, the last value
            // left in Cancel after all handlers ran decides.
            if (this.beforeDropDownDelegate != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                this.beforeDropDownDelegate(this, args);
                cancel = args.Cancel;
                return;
            }

            cancel = false;
        }

        /// <summary>
        /// Raises the BeforeEnterEditMode event.
        /// </summary>
        protected virtual void OnBeforeEnterEditMode(ref bool cancel)
        {
            // The flag is reset in finally, even though the handler branch returns early from
            // inside the try.
            this.isInOnBeforeEnterEditMode = true;

            try
            {
                if (this.beforeEnterEditModeDelegate != null)
                {
                    CancelEventArgs args = new CancelEventArgs();
                    this.beforeEnterEditModeDelegate(this, args);
                    cancel = args.Cancel;
                    return;
                }

                cancel = false;
            }
            finally
            {
                this.isInOnBeforeEnterEditMode = false;
            }
        }

        /// <summary>
        /// Raises the BeforeExitEditMode event.
        /// </summary>
        protected virtual void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
        {
            // An open drop-down is closed before the exit notifications. CloseUp handlers may
            // themselves end edit mode, which is why the edit state is checked right after.
            if (this.IsDroppedDown)
                this.CloseUp();

            if (!this.IsInEditMode)
                return;

            if (this.beforeExitEditModeDelegate != null)
            {
                BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs(applyChanges, forceExit);
                this.beforeExitEditModeDelegate(this, args);

                // With forceExit, subscribers are still called and can see ForceExit on the
                // arguments, but any Cancel they set is ignored.
                if (forceExit)
                {
                    cancel = false;
                    return;
                }

                cancel = args.Cancel;
                return;
            }

            cancel = false;
        }

        /// <summary>
        /// Invoked when the owner receives a key down.
        /// </summary>
        protected virtual void OnOwnerKeyDown(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Invoked when the owner receives a key press.
        /// </summary>
        protected virtual void OnOwnerKeyPress(KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Invoked when the owner receives a key up.
        /// </summary>
        protected virtual void OnOwnerKeyUp(KeyEventArgs e)
        {
        }

        /// <summary>
        /// Raises the SelectionChanged event.
        /// </summary>
        protected internal void RaiseSelectionChangedEvent()
        {
            if (this.selectedChangedDelegate != null)
                this.selectedChangedDelegate(this, new EventArgs());
        }

        /// <summary>
        /// Raises the ValueChanged event.
        /// </summary>
        protected internal void RaiseValueChangedEvent()
        {
            // The edit is marked changed before subscribers run, so handlers calling GetEditStatus
            // already see the change.
            this.editValueChanged = true;

            if (this.valueChangedDelegate != null)
                this.valueChangedDelegate(this, new EventArgs());

            // Accessibility clients are told of the value change only while editing, because the
            // owner context is taken from the edited element.
            if (this.IsInEditMode)
                this.ElementBeingEdited.Owner.AccessibilityNotifyClients(this.ElementBeingEdited.OwnerContext, AccessibleEvents.ValueChange);
        }

        /// <summary>
        /// Raises the KeyDown event.
        /// </summary>
        protected internal void RaiseKeyDownEvent(KeyEventArgs e)
        {
            if (this.keyDownDelegate != null)
                this.keyDownDelegate(this, e);
        }

        /// <summary>
        /// Raises the KeyPress event.
        /// </summary>
        protected internal void RaiseKeyPressEvent(KeyPressEventArgs e)
        {
            if (this.keyPressDelegate != null)
                this.keyPressDelegate(this, e);
        }

        /// <summary>
        /// Raises the KeyUp event.
        /// </summary>
        protected internal void RaiseKeyUpEvent(KeyEventArgs e)
        {
            if (this.keyUpDelegate != null)
                this.keyUpDelegate(this, e);
        }

        /// <summary>
        /// Invoked when the object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Disposing an editor that is still hooked detaches it from its owner's key events, so
            // the owner stops calling into a disposed editor.
            this.UnhookOwnersKeyEvents();
        }

        /// <summary>
        /// Unhooks the key events of the owner.
        /// </summary>
        protected void UnhookOwnersKeyEvents()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method. The element reference is then cleared so a second call does nothing.
            if (this.ownerKeyEventsHookedElement != null)
            {
                this.ownerKeyEventsHookedElement.Owner.KeyDown -= new KeyEventHandler(this.ProcessOwnerKeyDown);
                this.ownerKeyEventsHookedElement.Owner.KeyPress -= new KeyPressEventHandler(this.ProcessOwnerKeyPress);
                this.ownerKeyEventsHookedElement.Owner.KeyUp -= new KeyEventHandler(this.ProcessOwnerKeyUp);
                this.ownerKeyEventsHookedElement = null;
            }
        }

        /// <summary>
        /// Initializes the editor from another editor.
        /// </summary>
        protected virtual void InitializeFrom(EmbeddableEditorBase source)
        {
            // Going through the DataFilter setter gives the copy its own fresh DataFilterCache
            // rather than sharing the source's cache.
            this.DataFilter = source.DataFilter;
        }

        /// <summary>
        /// Returns the size of the text of the value.
        /// </summary>
        protected virtual Size GetTextSizeOfValue(EmbeddableEditorOwnerBase owner, object ownerContext, bool allowMultiline, int maxWidth)
        {
            // Protected overload that is never for a tooltip. The internal overload further down
            // does the work.
            return this.GetTextSizeOfValue(owner, ownerContext, allowMultiline, maxWidth, false);
        }

        /// <summary>
        /// Adjusts the size for the padding of the owner.
        /// </summary>
        protected void AdjustSizeForOwnerPadding(EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size, Size defaultPadding)
        {
            // Padding is added on both sides. For example, a 50x16 size with owner padding 2x1
            // becomes 54x18; defaultPadding applies only when the owner reports none.
            Size padding;
            if (!owner.GetPadding(ownerContext, out padding))
                padding = defaultPadding;

            size.Width += 2 * padding.Width;
            size.Height += 2 * padding.Height;
        }

        /// <summary>
        /// Adjusts the size for the borders of the owner.
        /// </summary>
        protected void AdjustSizeForOwnerBorders(EmbeddableEditorOwnerBase owner, object ownerContext, ref Size size)
        {
            EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(ownerContext);

            // This display style adds 4 in each dimension, so 100x20 becomes 104x24.
            if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
            {
                size.Height += 4;
                size.Width += 4;
                return;
            }

            // The listed flat styles add 2 in each dimension, so 100x20 becomes 102x22.
            if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP ||
                displayStyle == EmbeddableElementDisplayStyle.Office2003 ||
                displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005 ||
                displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon ||
                displayStyle == EmbeddableElementDisplayStyle.Office2010 ||
                displayStyle == EmbeddableElementDisplayStyle.Office2013)
            {
                size.Height += 2;
                size.Width += 2;
                return;
            }

            // Every other style uses the owner's border style: the widths on all four sides are
            // added, left plus right to the width and top plus bottom to the height.
            UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
            owner.GetBorderStyle(ownerContext, out borderStyle);
            UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(borderStyle, Border3DSide.All);
            size.Width += borderWidths.Left + borderWidths.Right;
            size.Height += borderWidths.Top + borderWidths.Bottom;
        }

        /// <summary>
        /// Processes a key message forwarded to the editor.
        /// </summary>
        protected internal virtual bool ProcessForwardedKeyMessage(ref Message m)
        {
            // The base editor handles no forwarded key messages and returns false so the caller
            // keeps processing the message.
            return false;
        }

        #endregion //Protected Methods

        #region Internal/Private Methods

        /// <summary>
        /// Computes the text extent of the value as the owner would show it. A null owner yields
        /// Size.Empty. Fonts created here and the cached graphics are released before returning.
        /// </summary>
        internal Size GetTextSizeOfValue(EmbeddableEditorOwnerBase owner, object ownerContext, bool allowMultiline, int maxWidth, bool isTooltip)
        {
            if (owner == null)
                return Size.Empty;

            Size size;
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.FontData;
            // Only font data is resolved, from the owner's text-area appearance. The resulting
            // font is built on top of the control's own font.
            owner.ResolveAppearance(ownerContext, ref appearance, ref flags, EmbeddableEditorArea.Text);

            Control control = owner.GetControl(ownerContext);
            Font createdFont = null;
            Font zoomedFont = null;
            Font font = control.Font;

            if (appearance.HasFontData)
            {
                // A font created from appearance data replaces the control font for measuring and
                // is disposed at the end. The control font itself is never disposed here.
                createdFont = appearance.CreateFont(font);
                if (createdFont != null)
                    font = createdFont;
            }

            UltraControlBase ultraControl = control as UltraControlBase;
            float zoomFactor = ultraControl != null ? ultraControl.ZoomFactor : 1f;
            // Zoom is applied only to tooltip measurement. Normal measuring uses the unzoomed
            // font.
            if (zoomFactor != 1f && isTooltip)
            {
                zoomedFont = Utilities.GetFontForZoomFactor(font, zoomFactor, false);
                if (zoomedFont != null)
                    font = zoomedFont;
            }

            Graphics graphics = owner.GetCachedGraphics(ownerContext);
            string text = string.Empty;

            // The live edit text is measured only when this exact owner and context is being
            // edited and entry has finished. Every other case measures the converted stored value.
            if (this.IsInEditMode && !this.IsEnteringEditMode && this.ElementBeingEdited.Owner == owner && this.ElementBeingEdited.OwnerContext == ownerContext)
            {
                text = this.CurrentEditText;
            }
            else
            {
                // The owner's value is run through the OwnerToEditor conversion; an invalid
                // conversion makes that helper throw. With a data filter, its EditorToDisplay
                // result is also computed.
                object editorValue = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);
                object displayValue = null;

                if (this.DataFilter != null)
                    displayValue = this.GetDataFilteredDestinationValue(editorValue, ConversionDirection.EditorToDisplay, owner, ownerContext);

                // If the filter handles EditorToDisplay, its result is taken as the text directly,
                // cast to string.
                if (this.DataFilter != null && this.dfCache.CanHandle[(int)ConversionDirection.EditorToDisplay] == DefaultableBoolean.True)
                {
                    text = (string)displayValue;
                }
                else if (editorValue == null)
                {
                    // A null value takes the owner's null text. GetNullText may also leave text
                    // null, which the placeholder step below covers.
                    owner.GetNullText(ownerContext, out text);
                }
                else
                {
                    // A value-list display text wins over plain conversion, so a coded value is
                    // measured by the text that is actually shown.
                    text = EditorWithCombo.GetValueListItemDisplayTextFromDataValue(editorValue, owner, ownerContext, false);
                    if (text == null)
                        text = this.DataValueToText(editorValue, owner, ownerContext, true);
                }
            }

            // Measuring a short placeholder instead of nothing gives an empty value the height of
            // one line of text rather than zero.
            if (string.IsNullOrEmpty(text))
                text = "Wj";

            // Character casing is applied before measuring because upper-cased text can be wider
            // than the original.
            EditorWithText.ApplyCharacterCasing(owner, ownerContext, ref text);

            bool multiline = allowMultiline && owner.IsMultiLine(ownerContext);
            // Tooltip text is always measured as wrapping text, whatever the owner's multiline
            // setting.
            multiline |= isTooltip;

            // Wrapping measurement needs a positive width. Multiline text with no width limit goes
            // to the single-line path, which keeps all the lines.
            if (multiline && maxWidth > 0)
            {
                // While editing, an extra line break and character are appended, so the measured
                // height covers one more line than the text currently holds.
                if (this.IsInEditMode && !this.IsEnteringEditMode && this.ElementBeingEdited.Owner == owner && this.ElementBeingEdited.OwnerContext == ownerContext)
                {
                    StringBuilder sb = new StringBuilder(text.Length + 2);
                    sb.Append(text);
                    sb.Append(Environment.NewLine);
                    sb.Append("W");
                    text = sb.ToString();
                }

                using (StringFormat stringFormat = new StringFormat())
                {
                    IUltraControlElement controlElement = owner.GetControl(ownerContext) as IUltraControlElement;
                    // Right-to-left layout of the host's main element is passed to the
                    // measurement, so the text is laid out as it will be drawn.
                    if (controlElement != null && RightToLeft.Yes == controlElement.MainUIElement.RightToLeft)
                        stringFormat.FormatFlags |= StringFormatFlags.DirectionRightToLeft;

                    size = Size.Ceiling(DrawUtility.MeasureString(graphics, text, font, maxWidth, stringFormat, owner, ownerContext));
                }
            }
            else
            {
                // In single-line mode only the first line is measured; the rest would not be
                // shown.
                if (!multiline)
                    text = Utilities.GetFirstLineOfString(text);

                GdiDrawStringFlags drawStringFlags = DrawUtility.GetGdiDrawStringFlags(owner, ownerContext);

                // With caching on, the key combines graphics, text, font and GDI flags. Hits skip
                // measurement; misses are measured and stored only while fewer than
                // MAX_GdiTextMeasurementCache_ITEMS entries exist.
                if (this.useGdiTextMeasurementCache)
                {
                    GdiTextMeasurementCacheContext cacheContext = new GdiTextMeasurementCacheContext(graphics, text, font, drawStringFlags);
                    if (!this.TryGetCachedGdiTextMeasurement(cacheContext, out size))
                    {
                        size = Size.Ceiling(DrawUtility.MeasureString(graphics, text, font, drawStringFlags));
                        if (this.GdiTextMeasurementCache.Count < MAX_GdiTextMeasurementCache_ITEMS)
                            this.GdiTextMeasurementCache[cacheContext] = size;
                    }
                }
                else
                {
                    // The uncached path measures through the owner and context rather than through
                    // precomputed flags.
                    size = Size.Ceiling(DrawUtility.MeasureString(graphics, text, font, owner, ownerContext));
                }
            }

            // The width is capped at maxWidth even after measuring without wrapping. For example,
            // a 300-pixel single line with maxWidth 120 reports width 120.
            if (maxWidth > 0)
                size.Width = Math.Min(maxWidth, size.Width);

            int maxLines;
            if (owner.GetMaxLines(ownerContext, out maxLines) && maxLines != 0)
            {
                int lineHeight = (int)Math.Ceiling((double)font.GetHeight(graphics));
                if (maxLines == 1)
                    lineHeight = Math.Max(lineHeight, size.Height);

                int maxHeight = maxLines * lineHeight;
                if (size.Height > maxHeight)
                    size.Height = maxHeight;
            }

            // Only fonts created in this method are disposed. font itself may point at the
            // control's font, which belongs to the control.
            if (createdFont != null)
                createdFont.Dispose();

            if (zoomedFont != null)
                zoomedFont.Dispose();

            owner.ReleaseCachedGraphics(graphics);
            return size;
        }

        /// <summary>
        /// Hook for derived editors to add null-text styling; the base adds nothing.
        /// </summary>
        internal virtual void ResolveOwnerNullTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
        }

        /// <summary>
        /// The three owner key handlers just forward the arguments to the overridable OnOwnerKey
        /// methods, dropping the sender.
        /// </summary>
        private void ProcessOwnerKeyDown(object sender, KeyEventArgs e)
        {
            this.OnOwnerKeyDown(e);
        }

        private void ProcessOwnerKeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnOwnerKeyPress(e);
        }

        private void ProcessOwnerKeyUp(object sender, KeyEventArgs e)
        {
            this.OnOwnerKeyUp(e);
        }

        /// <summary>
        /// The target is the text editor's TextBox if there is one. Otherwise it is the host
        /// control, but only when the owner asks for a specific mode. The original mode is saved
        /// and the new one applied; then the mode the control actually reports is re-read, since
        /// the control may substitute its own value.
        /// </summary>
        private void ManipulateImeMode(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            this.resolvedImeMode = owner.GetImeMode(ownerContext);

            Control control = null;
            EditorWithText editorWithText = this as EditorWithText;

            if (editorWithText != null && editorWithText.TextBox != null)
                control = editorWithText.TextBox;
            else if (this.resolvedImeMode != ImeMode.Inherit)
                control = owner.GetControl(ownerContext);

            if (control == null)
                return;

            this.originalImeMode = control.ImeMode;
            control.ImeMode = this.resolvedImeMode;
            this.resolvedImeMode = control.ImeMode;
        }

        /// <summary>
        /// The saved mode is put back only if the control is alive and still shows what
        /// ManipulateImeMode left, so a mode changed by someone else during editing is kept. Both
        /// fields then return to Inherit.
        /// </summary>
        private void RestoreImeMode(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            EditorWithText editorWithText = this as EditorWithText;
            Control control = editorWithText != null && editorWithText.TextBox != null
                ? editorWithText.TextBox
                : owner.GetControl(ownerContext);

            if (control != null && !control.Disposing && !control.IsDisposed && control.ImeMode == this.resolvedImeMode)
            {
                control.ImeMode = this.originalImeMode;
                this.resolvedImeMode = ImeMode.Inherit;
                this.originalImeMode = ImeMode.Inherit;
            }
        }

        internal static bool AreValuesEqual(object val1, object val2)
        {
            // Two nulls count as equal. Object.Equals then handles one null (unequal) and
            // otherwise uses the first value's Equals, so boxed 5 and boxed 5 compare equal.
            if (val1 == null && val2 == null)
                return true;

            if (val1 == null && val1 != null || val1 != null && val1 == null)
                return false;

            return Object.Equals(val1, val2) || val1 == val2;
        }

        /// <summary>
        /// Applies the default tooltip appearance.
        /// </summary>
        public static void ApplyToolTipAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
        {
            // Public overload without an element: only the fixed system tooltip colors apply, with
            // no tooltip-specific appearance.
            ApplyToolTipAppearance(ref appearance, ref requestedPropFlags, null);
        }

        internal static void ApplyToolTipAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, EmbeddableUIElementBase editorElem)
        {
            if (editorElem != null)
            {
                Control control = editorElem.Control;
                ToolTipForm toolTipForm = control != null ? UltraToolTipManager.GetOwningForm(control) as ToolTipForm : null;
                ToolTip toolTip = toolTipForm != null ? toolTipForm.ToolTip : null;

                // When the element lives on a tooltip form with a ToolTip, that tooltip resolves
                // the color properties that were requested, before the defaults below are applied.
                if (toolTip != null)
                {
                    AppearancePropFlags colorFlags = (AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground |
                        AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColor2 |
                        AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackGradientStyle) & requestedPropFlags;
                    AppearancePropFlags remainingFlags = colorFlags;

                    toolTip.GetResolvedToolTipAppearance(ref appearance, ref remainingFlags);
                    // colorFlags XOR remainingFlags gives the bits the tooltip resolved, and
                    // XORing them out of the request clears them. For example, a request for back,
                    // fore and font with the tooltip resolving back leaves fore and font.
                    requestedPropFlags ^= (colorFlags ^ remainingFlags);
                }
            }

            // Remaining color requests fall back to the system Info colors, which are used for
            // both the enabled and disabled states.
            Color backColor = SystemColors.Info;
            Color foreColor = SystemColors.InfoText;

            if ((requestedPropFlags & AppearancePropFlags.BackColor) != 0)
                appearance.BackColor = backColor;

            if ((requestedPropFlags & AppearancePropFlags.BackColorDisabled) != 0)
                appearance.BackColorDisabled = backColor;

            if ((requestedPropFlags & AppearancePropFlags.ForeColor) != 0)
                appearance.ForeColor = foreColor;

            if ((requestedPropFlags & AppearancePropFlags.ForeColorDisabled) != 0)
                appearance.ForeColorDisabled = foreColor;

            if ((requestedPropFlags & AppearancePropFlags.BackGradientStyle) != 0)
                appearance.BackGradientStyle = GradientStyle.None;

            // All color-related flags, including those not assigned above such as the image
            // background and second back color, are removed from the request so later resolvers
            // cannot override tooltip coloring.
            requestedPropFlags &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.ImageBackground |
                AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.BackColorDisabled | AppearancePropFlags.BackColor2 |
                AppearancePropFlags.BackColorDisabled2 | AppearancePropFlags.BackGradientStyle);
            requestedPropFlags &= ~(AppearancePropFlags.BackColorAlpha | AppearancePropFlags.BackGradientAlignment | AppearancePropFlags.BackHatchStyle);
        }

        internal bool ValueSatisfiesConstraints(object convertedVal, out string errorMsg)
        {
            // Without an edited element the owner is null, and the static overload then accepts
            // any value.
            return ValueSatisfiesConstraints(convertedVal, out errorMsg,
                this.ElementBeingEdited == null ? null : this.ElementBeingEdited.Owner,
                this.ElementBeingEdited == null ? null : this.ElementBeingEdited.OwnerContext);
        }

        /// <summary>
        /// Constraints are checked only when the owner returns a constraint object and either it
        /// defines limits or the data type maps to a known validation type. In every other case the
        /// value passes with a null message.
        /// </summary>
        internal static bool ValueSatisfiesConstraints(object convertedVal, out string errorMsg, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            errorMsg = null;

            if (owner != null)
            {
                ValueConstraint constraint = owner.GetConstraints(ownerContext);
                if (constraint != null)
                {
                    Type dataType = owner.GetDataType(ownerContext);
                    ValidateAsType validateAsType = ValueConstraint.GetValidateAsTypeFromType(dataType);
                    bool hasConstraints = constraint.HasAnyConstraints || validateAsType != ValidateAsType.Unknown;

                    if (hasConstraints)
                    {
                        IFormatProvider formatProvider;
                        string format;
                        owner.GetFormatInfo(ownerContext, out format, out formatProvider);

                        if (!constraint.Validate(convertedVal, dataType, ValueConstraintFlags.All, formatProvider, format, ref errorMsg))
                            return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Fills unresolved appearance properties for an editor element: style border color first,
        /// then the owner's default appearance, then style-specific colors, then system colors.
        /// Each step assigns only properties still requested and not already set, and clears the
        /// flag it served.
        /// </summary>
        internal static void MergeDisplayStyleAppearance(EmbeddableElementDisplayStyle displayStyle, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableUIElementBase editorElement)
        {
            EmbeddableEditorOwnerBase owner = editorElement.Owner;
            object ownerContext = editorElement.OwnerContext;

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
            {
                Color borderColor;
                if (displayStyle == EmbeddableElementDisplayStyle.Office2003)
                    borderColor = Office2003Colors.ToolBorder;
                else if (displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
                    borderColor = VisualStudio2005ColorTable.Colors.ToolBorder;
                else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP)
                    borderColor = Infragistics.Shared.XPItemColor.HighlightBorder;
                else if (displayStyle == EmbeddableElementDisplayStyle.Office2007)
                    borderColor = Office2007ColorTable.Colors.EditorBorder;
                else if (displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
                    borderColor = ScenicRibbonColorTable.Colors.EditorBorder;
                else if (displayStyle == EmbeddableElementDisplayStyle.Office2010)
                    borderColor = Office2010ColorTable.Colors.EditorBorder;
                else
                    borderColor = Color.Empty;

                // An empty color means this style has no special border, so the request stays open
                // for the later steps.
                if (!borderColor.IsEmpty)
                {
                    appearance.BorderColor = borderColor;
                    requestedProps ^= AppearancePropFlags.BorderColor;
                }
            }

            bool drawAsActive = Infragistics.Win.UltraWinEditors.Utilities.DrawAsActive(editorElement);
            bool isInEditMode = editorElement.IsInEditMode;

            bool usesActiveColors = displayStyle == EmbeddableElementDisplayStyle.Office2007 ||
                displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon ||
                displayStyle == EmbeddableElementDisplayStyle.Office2010 ||
                displayStyle == EmbeddableElementDisplayStyle.Office2013;

            // For styles with separate active colors, or when the element is not already drawn as
            // active, edit mode counts only if the owner control actually contains focus.
            if (usesActiveColors || !drawAsActive)
            {
                if (isInEditMode)
                {
                    Control control = editorElement.Owner.GetControl(editorElement.OwnerContext);
                    isInEditMode = control != null && control.ContainsFocus;
                }

                drawAsActive |= isInEditMode;
            }

            // A must-select-from-list editor whose list is open is drawn inactive, even though it
            // is in edit mode.
            if (drawAsActive && isInEditMode)
            {
                bool mustSelectFromList = editorElement.Owner.MustSelectFromList(editorElement.OwnerContext);
                if (mustSelectFromList && editorElement.Editor.IsDroppedDown)
                    drawAsActive = false;
            }

            // Owner defaults are resolved before the style colors, so values from the owner's
            // default appearance win over the style tables.
            owner.ResolveDefaultAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, false, null);

            // The four style branches share one pattern: the back color depends on drawAsActive,
            // and the disabled and fore colors are fixed per style. The last of them also sets an
            // active-dependent border color.
            if (displayStyle == EmbeddableElementDisplayStyle.Office2007)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = drawAsActive ? Office2007ColorTable.Colors.EditorActiveBackColor : Office2007ColorTable.Colors.EditorBackColor;
                    requestedProps ^= AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
                {
                    appearance.BackColorDisabled = Office2007ColorTable.Colors.EditorBackColorDisabled;
                    requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                }

                if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = Office2007ColorTable.Colors.EditorForeColor;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
                {
                    appearance.ForeColorDisabled = Office2007ColorTable.Colors.EditorForeColorDisabled;
                    requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                }
            }
            else if (displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = drawAsActive ? ScenicRibbonColorTable.Colors.EditorActiveBackColor : ScenicRibbonColorTable.Colors.EditorBackColor;
                    requestedProps ^= AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
                {
                    appearance.BackColorDisabled = ScenicRibbonColorTable.Colors.EditorBackColorDisabled;
                    requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                }

                if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = ScenicRibbonColorTable.Colors.EditorForeColor;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
                {
                    appearance.ForeColorDisabled = ScenicRibbonColorTable.Colors.EditorForeColorDisabled;
                    requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                }
            }
            else if (displayStyle == EmbeddableElementDisplayStyle.Office2010)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = drawAsActive ? Office2010ColorTable.Colors.EditorActiveBackColor : Office2010ColorTable.Colors.EditorBackColor;
                    requestedProps ^= AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
                {
                    appearance.BackColorDisabled = Office2010ColorTable.Colors.EditorBackColorDisabled;
                    requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                }

                if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = Office2010ColorTable.Colors.EditorForeColor;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
                {
                    appearance.ForeColorDisabled = Office2010ColorTable.Colors.EditorForeColorDisabled;
                    requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                }
            }
            else if (displayStyle == EmbeddableElementDisplayStyle.Office2013)
            {
                if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                {
                    appearance.BackColor = drawAsActive ? Office2013ColorTable.Colors.EditorActiveBackColor : Office2013ColorTable.Colors.EditorBackColor;
                    requestedProps ^= AppearancePropFlags.BackColor;
                }

                if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
                {
                    appearance.BackColorDisabled = Office2013ColorTable.Colors.EditorBackColorDisabled;
                    requestedProps &= ~AppearancePropFlags.BackColorDisabled;
                }

                if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                {
                    appearance.ForeColor = Office2013ColorTable.Colors.EditorForeColor;
                    requestedProps &= ~AppearancePropFlags.ForeColor;
                }

                if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
                {
                    appearance.ForeColorDisabled = Office2013ColorTable.Colors.EditorForeColorDisabled;
                    requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
                }

                if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
                {
                    appearance.BorderColor = drawAsActive ? Office2013ColorTable.Colors.EditorButtonActiveBorder : Office2013ColorTable.Colors.EditorBorder;
                    requestedProps &= ~AppearancePropFlags.BorderColor;
                }
            }

            // This style gets a special border only when drawn as active. Otherwise the request
            // stays open for the system border color at the end.
            if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista &&
                (requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                if (drawAsActive)
                {
                    appearance.BorderColor = WindowsVistaColorTable.Colors.EditorActiveBorderColor;
                    requestedProps ^= AppearancePropFlags.BorderColor;
                }
            }

            bool isReadOnly = owner.IsReadOnly(ownerContext);

            // Final fallback: read-only editors get the Control back color and editable ones get
            // Window.
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appearance.BackColor = !isReadOnly ? SystemColors.Window : SystemColors.Control;
                requestedProps ^= AppearancePropFlags.BackColor;
            }

            if ((requestedProps & AppearancePropFlags.BackColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
            {
                appearance.BackColorDisabled = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }

            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appearance.ForeColor = SystemColors.ControlText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
            else if (isReadOnly && appearance.BackColor == SystemColors.Control && appearance.ForeColor == SystemColors.Control)
            {
                appearance.ForeColor = SystemColors.ControlText;
            }

            if ((requestedProps & AppearancePropFlags.ForeColorDisabled) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
            {
                appearance.ForeColorDisabled = SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
            }

            if ((requestedProps & AppearancePropFlags.BorderColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
            {
                appearance.BorderColor = SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
        }

        internal static void MergeThemedEditAreaAppearance(EmbeddableUIElementBase editorElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Runs only when OS themes are active. It fills back and fore colors only if they are
            // requested and still unset.
            if (!XPThemes.IsThemeActive)
                return;

            bool resolveBackColor = false;
            bool resolveForeColor = false;

            if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                resolveBackColor = true;

            if ((requestedProps & AppearancePropFlags.ForeColor) == AppearancePropFlags.ForeColor && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                resolveForeColor = true;

            if (resolveBackColor || resolveForeColor)
            {
                EmbeddableUIElementBase highestElement = editorElement.HighestLevelEmbeddableElement;
                // Themed fill colors apply only when the outermost embeddable element draws outer
                // borders and the owning control resolves to using OS themes; read-only status
                // chooses the read-only theme colors.
                if (highestElement.DrawOuterBorders)
                {
                    UltraControlBase control = editorElement.Owner.GetControl(editorElement.OwnerContext) as UltraControlBase;
                    if (control != null && control.UseOsThemesResolved)
                    {
                        bool isReadOnly = editorElement.Owner.IsReadOnly(editorElement.OwnerContext);

                        if (resolveBackColor)
                        {
                            appearance.BackColor = isReadOnly ? XPThemes.Edit.EditFillColorReadOnly : XPThemes.Edit.EditFillColor;
                            requestedProps &= ~AppearancePropFlags.BackColor;
                        }

                        if (resolveForeColor)
                        {
                            appearance.ForeColor = isReadOnly ? XPThemes.Edit.EditTextColorReadOnly : XPThemes.Edit.EditTextColor;
                            requestedProps &= ~AppearancePropFlags.ForeColor;
                        }
                    }
                }
            }
        }

        #endregion //Internal/Private Methods

        #endregion //Methods

        #region Events

        /// <summary>
        /// Occurs when the selection changes.
        /// </summary>
        public event EventHandler SelectionChanged
        {
            // Events use explicit accessors over the private delegate fields: the first handler is
            // stored directly, later ones are combined, and removal from an empty field is
            // skipped.
            add
            {
                if (this.selectedChangedDelegate == null)
                {
                    this.selectedChangedDelegate = value;
                    return;
                }
                this.selectedChangedDelegate += value;
            }
            remove
            {
                if (this.selectedChangedDelegate != null)
                    this.selectedChangedDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs when the value changes.
        /// </summary>
        public event EventHandler ValueChanged
        {
            // Subscribers are invoked by RaiseValueChangedEvent, which marks the edit as changed
            // before calling them.
            add
            {
                if (this.valueChangedDelegate == null)
                {
                    this.valueChangedDelegate = value;
                    return;
                }
                this.valueChangedDelegate += value;
            }
            remove
            {
                if (this.valueChangedDelegate != null)
                    this.valueChangedDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs before the editor drops down.
        /// </summary>
        public event CancelEventHandler BeforeDropDown
        {
            add
            {
                if (this.beforeDropDownDelegate == null)
                {
                    this.beforeDropDownDelegate = value;
                    return;
                }
                this.beforeDropDownDelegate += value;
            }
            remove
            {
                if (this.beforeDropDownDelegate != null)
                    this.beforeDropDownDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs after the editor drops down.
        /// </summary>
        public event EventHandler AfterDropDown
        {
            add
            {
                if (this.afterDropDownDelegate == null)
                {
                    this.afterDropDownDelegate = value;
                    return;
                }
                this.afterDropDownDelegate += value;
            }
            remove
            {
                if (this.afterDropDownDelegate != null)
                    this.afterDropDownDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs after the drop down closes.
        /// </summary>
        public event EventHandler AfterCloseUp
        {
            add
            {
                if (this.afterCloseUpDelegate == null)
                {
                    this.afterCloseUpDelegate = value;
                    return;
                }
                this.afterCloseUpDelegate += value;
            }
            remove
            {
                if (this.afterCloseUpDelegate != null)
                    this.afterCloseUpDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs before the editor enters edit mode.
        /// </summary>
        public event CancelEventHandler BeforeEnterEditMode
        {
            add
            {
                if (this.beforeEnterEditModeDelegate == null)
                {
                    this.beforeEnterEditModeDelegate = value;
                    return;
                }
                this.beforeEnterEditModeDelegate += value;
            }
            remove
            {
                if (this.beforeEnterEditModeDelegate != null)
                    this.beforeEnterEditModeDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs after the editor enters edit mode.
        /// </summary>
        public event EventHandler AfterEnterEditMode
        {
            add
            {
                if (this.afterEnterEditModeDelegate == null)
                {
                    this.afterEnterEditModeDelegate = value;
                    return;
                }
                this.afterEnterEditModeDelegate += value;
            }
            remove
            {
                if (this.afterEnterEditModeDelegate != null)
                    this.afterEnterEditModeDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs before the editor exits edit mode.
        /// </summary>
        public event BeforeExitEditModeEventHandler BeforeExitEditMode
        {
            // Subscribers receive BeforeExitEditModeEventArgs carrying the force and apply flags;
            // their Cancel is honoured only for unforced exits.
            add
            {
                if (this.beforeExitEditModeDelegate == null)
                {
                    this.beforeExitEditModeDelegate = value;
                    return;
                }
                this.beforeExitEditModeDelegate += value;
            }
            remove
            {
                if (this.beforeExitEditModeDelegate != null)
                    this.beforeExitEditModeDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs after the editor exits edit mode.
        /// </summary>
        public event EventHandler AfterExitEditMode
        {
            add
            {
                if (this.afterExitEditModeDelegate == null)
                {
                    this.afterExitEditModeDelegate = value;
                    return;
                }
                this.afterExitEditModeDelegate += value;
            }
            remove
            {
                if (this.afterExitEditModeDelegate != null)
                    this.afterExitEditModeDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs when a key is pressed down.
        /// </summary>
        public event KeyEventHandler KeyDown
        {
            add
            {
                if (this.keyDownDelegate == null)
                {
                    this.keyDownDelegate = value;
                    return;
                }
                this.keyDownDelegate += value;
            }
            remove
            {
                if (this.keyDownDelegate != null)
                    this.keyDownDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs when a key is pressed.
        /// </summary>
        public event KeyPressEventHandler KeyPress
        {
            add
            {
                if (this.keyPressDelegate == null)
                {
                    this.keyPressDelegate = value;
                    return;
                }
                this.keyPressDelegate += value;
            }
            remove
            {
                if (this.keyPressDelegate != null)
                    this.keyPressDelegate -= value;
            }
        }

        /// <summary>
        /// Occurs when a key is released.
        /// </summary>
        public event KeyEventHandler KeyUp
        {
            add
            {
                if (this.keyUpDelegate == null)
                {
                    this.keyUpDelegate = value;
                    return;
                }
                this.keyUpDelegate += value;
            }
            remove
            {
                if (this.keyUpDelegate != null)
                    this.keyUpDelegate -= value;
            }
        }

        #endregion //Events

        #region Data Filter

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DefaultableBoolean CanHandleConversionInternal(ConversionDirection cd)
        {
            // Reads the cached answer for one direction. dfCache exists only while a data filter
            // is assigned, so this requires a filter.
            return this.dfCache.CanHandle[(int)cd];
        }

        /// <summary>
        /// Gets or sets the data filter used to convert values.
        /// </summary>
        public IEditorDataFilter DataFilter
        {
            get
            {
                return this.dataFilter;
            }
            set
            {
                // Assigning the same filter does nothing, not even a change notification. Any real
                // change discards the cached results of the old filter.
                if (this.dataFilter == value)
                    return;

                this.dfCache = null;
                if (value != null)
                    this.dfCache = new DataFilterCache();

                this.dataFilter = value;
                this.NotifyPropChange(EmbeddableEditorPropertyId.DataFilter);
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Throwing wrapper: any invalid conversion becomes a generic Exception, so callers
            // that cannot handle failure should use the overloads with isValidConversion.
            bool isValidConversion = true;
            object destinationValue = this.GetDataFilteredDestinationValue(direction, out isValidConversion, owner, ownerContext);
            if (!isValidConversion)
                throw new Exception("Internal error: can't convert to DestinationValue.");

            return destinationValue;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // The source value is chosen by direction from the display, the editor or the owner
            // before the shared conversion runs.
            object sourceValue = this.GetDataFilterSourceValue(direction, owner, ownerContext);
            return this.GetDataFilteredDestinationValue(sourceValue, direction, out isValidConversion, owner, ownerContext);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext, out string validMessage)
        {
            object sourceValue = this.GetDataFilterSourceValue(direction, owner, ownerContext);
            return this.GetDataFilteredDestinationValue(sourceValue, direction, out isValidConversion, owner, ownerContext, out validMessage);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(object sourceVal, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            bool isValidConversion = true;
            object destinationValue = this.GetDataFilteredDestinationValue(sourceVal, direction, out isValidConversion, owner, ownerContext);
            if (!isValidConversion)
                throw new Exception("Internal error: can't convert to DestinationValue.");

            return destinationValue;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            string validMessage;
            return this.GetDataFilteredDestinationValue(sourceVal, direction, out isValidConversion, owner, ownerContext, out validMessage);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext, out string validMessage)
        {
            // Both automatic conversion and validation are enabled by default in the shorter
            // overloads.
            return this.GetDataFilteredDestinationValue(sourceVal, direction, out isValidConversion, owner, ownerContext, out validMessage, true, true);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext, out string validMessage, bool doAutoConv, bool doIsValid)
        {
            bool convertedWithDataFilter;
            return this.GetDataFilteredDestinationValue(sourceVal, direction, out isValidConversion, owner, ownerContext, out validMessage, doAutoConv, doIsValid, out convertedWithDataFilter);
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public object GetDataFilteredDestinationValue(object sourceVal, ConversionDirection direction, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext, out string validMessage, bool doAutoConv, bool doIsValid, out bool convertedWithDataFilter)
        {
            // A null owner is a caller error and throws rather than returning an invalid result.
            if (owner == null)
                throw new Exception("Internal error: owner arg should never be null.");

            convertedWithDataFilter = false;
            validMessage = string.Empty;

            // Three outcomes: the filter's cached result when it handles this direction, automatic
            // conversion when allowed, or the source passed through unchanged and counted as
            // valid.
            Type destinationType = this.GetDataFilterDestinationType(direction, owner, ownerContext);
            object destinationValue;
            bool isValid;

            if (this.DataFilter != null && this.UpdateDataFilterCache(direction, sourceVal, destinationType, owner, ownerContext))
            {
                destinationValue = this.dfCache.LastConvertedValue[(int)direction];
                isValid = this.dfCache.LastIsValid[(int)direction];
                convertedWithDataFilter = true;
            }
            else if (doAutoConv)
            {
                // The value written here is provisional; isValidConversion is assigned again below
                // from isValid and the optional checks.
                destinationValue = this.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
                isValid = isValidConversion;
            }
            else
            {
                destinationValue = sourceVal;
                isValid = true;
            }

            // An invalid conversion stops checking. Otherwise IsDestinationValueValid runs, and
            // for EditorToOwner the owner's constraints also run; validMessage holds the message
            // of the last check made.
            if (!isValid)
            {
                isValidConversion = false;
            }
            else if (doIsValid)
            {
                isValidConversion = this.IsDestinationValueValid(direction, destinationValue, owner, ownerContext, out validMessage);
                if (isValidConversion && direction == ConversionDirection.EditorToOwner)
                    isValidConversion = this.EditorToOwnerValueSatisfiesConstraints(destinationValue, out validMessage, owner, ownerContext);
            }
            else
            {
                isValidConversion = true;
            }

            return destinationValue;
        }

        /// <summary>
        /// Virtual so derived editors can replace the owner-constraint check that applies to
        /// EditorToOwner conversions.
        /// </summary>
        internal virtual bool EditorToOwnerValueSatisfiesConstraints(object convertedVal, out string errorMsg, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return ValueSatisfiesConstraints(convertedVal, out errorMsg, owner, ownerContext);
        }

        private object GetDataFilterSourceValue(ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // DisplayToEditor starts from the display value, both editor-based directions from the
            // editor's value, and OwnerToEditor from the owner's stored value.
            switch (direction)
            {
                case ConversionDirection.DisplayToEditor:
                    return this.GetDisplayValue();
                case ConversionDirection.EditorToDisplay:
                case ConversionDirection.EditorToOwner:
                    return this.GetEditorValue();
                case ConversionDirection.OwnerToEditor:
                    return owner.GetValue(ownerContext);
                default:
                    throw new Exception("Internal error in GetDataFilterSourceValue()");
            }
        }

        private Type GetDataFilterDestinationType(ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Editor-bound directions target the editor's expected type, display text is always a
            // string, and owner-bound values target the owner's data type.
            switch (direction)
            {
                case ConversionDirection.DisplayToEditor:
                case ConversionDirection.OwnerToEditor:
                    return this.ExpectedType;
                case ConversionDirection.EditorToDisplay:
                    return typeof(string);
                case ConversionDirection.EditorToOwner:
                    return owner.GetDataType(ownerContext);
                default:
                    throw new Exception("Internal error in GetDataFilterDestinationType()");
            }
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetDataFilterCacheSourceValue(ConversionDirection direction)
        {
            // A null marker makes the next non-null source for that direction count as new and be
            // converted again; a null source would still match. Without a filter there is no cache
            // and nothing happens.
            if (this.dfCache != null)
                this.dfCache.LastSourceValue[(int)direction] = null;
        }

        /// <summary>
        /// Outside edit mode the filter is asked on every call. In edit mode it is asked again only
        /// when its capability for this direction is unknown or the source changed. For example,
        /// converting "12" twice in a row calls Convert once.
        /// </summary>
        private bool UpdateDataFilterCache(ConversionDirection direction, object sourceVal, Type destinationType, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            DataFilterCache cache = this.dfCache;
            DefaultableBoolean canHandle;

            if (this.IsInEditMode)
                canHandle = cache.CanHandle[(int)direction];
            else
                canHandle = DefaultableBoolean.Default;

            // Equality uses Object.Equals, so a boxed value equal to the last one counts as the
            // same source and reuses the cached result.
            bool sameSource = Object.Equals(sourceVal, cache.LastSourceValue[(int)direction]);

            if (canHandle == DefaultableBoolean.Default || !sameSource)
            {
                EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(direction, sourceVal, destinationType, this, owner, ownerContext);
                object convertedValue;

                try
                {
                    // Filter failures are wrapped in DataFilterException with the original as the
                    // inner exception, so callers can tell filter errors apart from editor errors.
                    convertedValue = this.DataFilter.Convert(args);
                }
                catch (Exception ex)
                {
                    throw new DataFilterException("Error in custom data filter: Convert(...) throws an exception.", ex);
                }

                // An unhandled conversion is recorded as False, so later calls with the same
                // source skip the filter and fall to automatic conversion; the last converted
                // value is kept from before.
                if (!args.Handled)
                {
                    cache.CanHandle[(int)direction] = DefaultableBoolean.False;
                }
                else
                {
                    cache.CanHandle[(int)direction] = DefaultableBoolean.True;
                    cache.LastIsValid[(int)direction] = args.IsValid;
                    cache.LastConvertedValue[(int)direction] = convertedValue;
                }

                // The source is recorded even when the filter declined, which is what lets the
                // next identical source skip asking.
                cache.LastSourceValue[(int)direction] = sourceVal;
            }

            if (cache.CanHandle[(int)direction] == DefaultableBoolean.True)
                return true;

            if (cache.CanHandle[(int)direction] == DefaultableBoolean.False)
                return false;

            throw new Exception("Internal error: wrong behaviour in UpdateDataFilterCache(...).");
        }

        /// <summary>
        /// Determines whether the destination value is valid.
        /// </summary>
        protected virtual bool IsDestinationValueValid(ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message)
        {
            // Base hook accepts every destination value with an empty message; derived editors can
            // refuse values for a direction.
            message = string.Empty;
            return true;
        }

        /// <summary>
        /// Converts the source value to the destination type.
        /// </summary>
        protected virtual object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // Converts only between IConvertible values and IConvertible target types. Failed
            // conversions return the source unchanged while still reporting success. For example,
            // "12" to Int32 gives 12, and "abc" to Int32 returns "abc" as valid.
            isValidConversion = true;

            try
            {
                if (destinationType != null && sourceVal is IConvertible && typeof(IConvertible).IsAssignableFrom(destinationType))
                {
                    // DBNull going to the owner is passed through untouched, so the owner can
                    // store a database null.
                    if (sourceVal is DBNull && direction == ConversionDirection.EditorToOwner)
                        return sourceVal;

                    string sourceText = sourceVal as string;
                    // An empty string is not converted to a primitive or DateTime target, which
                    // would throw. It is passed through for the constraint and validation steps to
                    // judge.
                    if (sourceText != null && sourceText == string.Empty)
                    {
                        if (destinationType.IsPrimitive || destinationType == typeof(DateTime))
                            return sourceVal;
                    }

                    // DBNull is converted only when the target is string. Other DBNull sources
                    // fall through and are returned unchanged.
                    if (!(sourceVal is DBNull) || destinationType == typeof(string))
                        return Convert.ChangeType(sourceVal, destinationType);
                }
            }
            catch
            {
                return sourceVal;
            }

            return sourceVal;
        }

        #endregion //Data Filter

        #region Gdi Text Measurement Cache

        /// <summary>
        /// For internal use only.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void BeginGdiTextMeasurementCaching()
        {
            // Turns on reuse of single-line measurements; nothing is stored until
            // GetTextSizeOfValue measures something.
            this.useGdiTextMeasurementCache = true;
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void EndGdiTextMeasurementCaching()
        {
            // Stops caching and discards all stored sizes, so a later Begin starts with an empty
            // cache.
            this.useGdiTextMeasurementCache = false;
            this.gdiTextMeasurementCache = null;
        }

        private bool TryGetCachedGdiTextMeasurement(GdiTextMeasurementCacheContext gdiMeasureStringCacheContext, out Size textSize)
        {
            // Before the first store, the dictionary does not exist, which counts as a miss
            // without creating it.
            if (this.gdiTextMeasurementCache == null)
            {
                textSize = Size.Empty;
                return false;
            }

            return this.gdiTextMeasurementCache.TryGetValue(gdiMeasureStringCacheContext, out textSize);
        }

        /// <summary>
        /// Creates the dictionary on first access. Only stores go through here; lookups use the
        /// field directly.
        /// </summary>
        private Dictionary<GdiTextMeasurementCacheContext, Size> GdiTextMeasurementCache
        {
            get
            {
                if (this.gdiTextMeasurementCache == null)
                    this.gdiTextMeasurementCache = new Dictionary<GdiTextMeasurementCacheContext, Size>();

                return this.gdiTextMeasurementCache;
            }
        }

        #endregion //Gdi Text Measurement Cache

        #region UIAutomation classes

        /// <summary>
		/// Base class used to define an accessibility object for embeddable editors.
		/// </summary>
        public abstract class EmbeddableEditorUIAProviderStub : Infragistics.Win.UIAutomation.Stubs.FragmentUIAProviderStubWithParent,
            IValueProvider
        {
            #region Nested Enums

            /// <summary>
            /// Identifies the kind of editor child.
            /// </summary>
            public enum EditorChildType
            {
                /// <summary>
                /// These values are reported through IEditorChild.ChildTypeResolved, and child stub
                /// constructors also pass the value as their context, so automation code can tell
                /// editor parts apart without type checks.
                /// </summary>
                EditorButton,
                SpinEditorButton,
                ButtonsCollection,
                DropDownButton,
                InkButton,
                SpinButton,
                SpinButtonItem,
                ValueList,
                EditArea,
            }

            #endregion // Nested Enums

            #region Member Variables

            /// <summary>
            /// While this count is positive, UIElement returns an element fetched once instead of
            /// asking the owner each time; ReleaseCachedUIElement clears the cached element when
            /// the count drops to zero.
            /// </summary>
            private int cacheUIElementCount;
            private bool isElementCached;
            private EmbeddableUIElementBase cachedUIElement;
            private InkPopupButtonUIAProviderStub inkButton;
            private FragmentRootUIAProviderStub fragmentRoot;

            #endregion  //Member Variables

            #region Constructors

            /// <summary>
            /// EditorContext rejects a null editor or owner, and a null parent throws here, so
            /// every stub has an editor, an owner and a parent.
            /// </summary>
            internal EmbeddableEditorUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                : base(new EditorContext(editor, editorOwner, editorOwnerContext), parent)
            {
                if (parent == null)
                    throw new ArgumentNullException("parent");

                this.fragmentRoot = fragmentRoot;
            }

            #endregion

            #region Properties

            #region Public Properties

            public virtual string DisplayText
            {
                // While this context is being edited, the unsaved edit text is reported; otherwise
                // the owner's value is formatted the way the editor displays it.
                get
                {
                    if (this.IsInEditMode)
                        return this.Editor.CurrentEditText;

                    object dv = this.EditorOwner.GetValue(this.EditorOwnerContext);
                    return this.Editor.DataValueToText(dv, this.EditorOwner, this.EditorOwnerContext);
                }
                set
                {
                    // Setting text first enters edit mode on this context; if that fails, the
                    // assignment is silently dropped.
                    if (this.EnterEditMode() == false) return;

					this.Editor.Value = value;
                }
            }

            public EmbeddableEditorBase Editor
            {
                get
                {
                    return this.EditorContextInst.Editor;
                }
            }

            private EditorContext EditorContextInst
            {
                get
                {
                    return (EditorContext) this.Context;
                }
            }

            /// <summary>
            /// True when this context is already being edited. Types the editor cannot edit return
            /// false; otherwise the owner's element for this context is put into edit mode and the
            /// per-context check is repeated.
            /// </summary>
            public bool EnterEditMode()
            {
                if (this.IsInEditMode) return true;
                if (this.Editor.CanEditType(this.EditorOwner.GetDataType(this.EditorOwnerContext)) == false) return false;

                if (this.IsInEditMode == false)
                {
                    EmbeddableUIElementBase uiElement = this.UIElement;
                    if (uiElement == null || this.Editor.EnterEditMode(uiElement) == false)
                        return false;
                }
                return this.IsInEditMode;
            }

			public EmbeddableEditorOwnerBase EditorOwner
			{
				get
				{
					return this.EditorContextInst.EditorOwner;
				}
			}
			public object EditorOwnerContext
			{
				// An owner context implementing IProvideEditorContext is unwrapped, so the real
				// owner context is passed to owner calls.
				get
				{
					IProvideEditorContext peContext = this.EditorContextInst.EditorOwnerContext as IProvideEditorContext;
					if (null != peContext)
					{
						object oContext = peContext.GetOwnerContext();
						return oContext;
					}

					return this.EditorContextInst.EditorOwnerContext;
				}
			}

            /// <summary>
            /// Edit mode here means the editor is editing, the element belongs to this owner, and
            /// its context matches this stub's, directly or through the owner's external contexts.
            /// </summary>
            public bool IsInEditMode
            {
                get
                {
                    if (this.Editor.IsInEditMode == false)
                        return false;

                    EmbeddableUIElementBase elementBeingEdited = this.Editor.ElementBeingEdited;
                    if (elementBeingEdited == null || elementBeingEdited.Owner != this.EditorOwner)
                        return false;

                    // Compare the external contexts rather than OwnerContext
                    // directly. 
                    // 
                    if (Object.Equals(elementBeingEdited.OwnerContext, this.EditorOwnerContext))
                        return true;

                    object externalContext_ElementBeingEdited = this.EditorOwner.GetExternalContext(elementBeingEdited.OwnerContext);
                    object externalContext_ThisOwnerContext = this.EditorOwner.GetExternalContext(this.EditorOwnerContext);
                    return Object.Equals(externalContext_ElementBeingEdited, externalContext_ThisOwnerContext);                        
                }
            }

            public EmbeddableUIElementBase UIElement
            {
                get
                {
                    // With caching active, the owner is asked only once; the same element then
                    // serves every call until release.
                    if (0 < this.cacheUIElementCount)
                    {
                        if (false == this.isElementCached)
                        {
                            this.isElementCached = true;
                            this.cachedUIElement = this.EditorOwner.GetEditorElement(this.EditorOwnerContext);
                        }
                        return this.cachedUIElement;
                    }
                    else
                        return this.EditorOwner.GetEditorElement(this.EditorOwnerContext);
                }
            }

            public virtual object Value
            {
                // In edit mode the editor's current value is returned, otherwise the owner's
                // stored value, unconverted.
                get
                {
                    if (this.IsInEditMode)
                        return this.Editor.Value;

                    return this.EditorOwner.GetValue(this.EditorOwnerContext);
                }
                set
                {
                    if (this.EnterEditMode() == false) return;

                    this.Editor.Value = value;
                }
            }

            /// <summary>
            /// The ink button stub is created on first use and reused, so automation clients see a
            /// stable object.
            /// </summary>
            protected InkPopupButtonUIAProviderStub InkButton
            {
                get
                {
                    if (this.inkButton == null)
                        this.inkButton = new InkPopupButtonUIAProviderStub(this, this.FragmentRootStub);
                    return this.inkButton;
                }
            }

            protected FragmentRootUIAProviderStub FragmentRootStub
            {
                get
                {
                    return this.fragmentRoot;
                }
            }

            /// <summary>
            /// Asks the editor whether an ink button shows for this owner and context, given the
            /// ink provider found for the host control.
            /// </summary>
            protected bool ShowInkButtonResolved
            {
                get
                {
                    IInkProvider inkProvider = this.GetInkProvider();
                    return this.Editor.ResolveShowInkButton(inkProvider, this.EditorOwner, this.EditorOwnerContext);
                }
            }

            #endregion  //Public Properties

            #endregion  //Properties

            #region Methods

            #region Public Methods

            /// <summary>
            /// Hit-tests inside the editor's element; the base class maps only the ink button, and
            /// points elsewhere return null.
            /// </summary>
            public virtual IRawElementProviderFragment ElementProviderFromPoint(Point clientPoint)
            {
                if (this.UIElement == null)
                    return null;

                UIElement uiElement = this.UIElement.ElementFromPoint(clientPoint);
                if (uiElement != null)
                {
                    FragmentUIAProviderStub stub = this.GetChildProviderFromUIElement(uiElement);
                    return stub == null ? null : stub.Provider;
                }

                return null;
            }

            #endregion //Public Methods

            #region Internal/Protected Methods

            protected void CacheUIElement()
            {
                if (0 < this.cacheUIElementCount)
                    ++this.cacheUIElementCount;
            }

            /// <summary>
            /// Child stubs locate their UI elements through this method; the base only knows the
            /// ink popup button, found as a descendant of the editor element.
            /// </summary>
            protected internal virtual UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                if (child is InkPopupButtonUIAProviderStub)
                {
                    UIElement editorUIElement = this.UIElement;
                    if (editorUIElement != null)
                        return editorUIElement.GetDescendant(typeof(InkEditorPopupButtonUIElement)) as InkEditorPopupButtonUIElement;
                }
                return null;
            }

            protected virtual FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // Any element inside the ink popup button maps to the ink button stub; derived
                // stubs add their own parts.
                if (element.GetAncestor(typeof(InkEditorPopupButtonUIElement)) != null)
                    return this.InkButton;

                return null;
            }

            protected IInkProvider GetInkProvider()
            {
                // Only Ultra host controls supply an ink provider here: through their main element
                // if present, otherwise through InkProviderManager. Other controls yield null.
                Control control = this.GetMarshallingControl();
                if (control != null && control is IUltraControlElement)
				{
					ControlUIElementBase element = ((IUltraControlElement)control).MainUIElement;
					if (element != null)
						return element.GetInkProvider();
					return InkProviderManager.GetInkProvider(control);
				}

                return null;
            }

            /// <summary>
            /// Releasing when nothing is cached is ignored, so unbalanced releases cannot drive the
            /// count negative.
            /// </summary>
            protected void ReleaseCachedUIElement()
            {
                if (this.cacheUIElementCount == 0) return;

                --this.cacheUIElementCount;
                if (this.cacheUIElementCount == 0)
                {
                    this.isElementCached = false;
                    this.cachedUIElement = null;
                }
            }

            #endregion

            #region Private/Internal

            protected virtual bool GetIsReadOnly()
            {
                // The IValueProvider members route through these virtual methods, so derived stubs
                // change read-only status and value handling in one place.
                return this.EditorOwner.IsReadOnly(this.EditorOwnerContext);
            }

            protected virtual string GetValue()
            {
                object value = this.Value;
                // A null value is reported as null rather than an empty string.
                return value == null ? null : value.ToString();
            }

            protected virtual void SetValue(string value)
            {
                // Goes through Value, so setting enters edit mode first and gives up if that
                // fails.
                this.Value = value;
            }

            #endregion //Internal/Private

            #endregion //Methods

            #region Overrides

            #region Methods

            /// <summary>
            /// A fixed automation id that is the same for every editor of this type.
            /// </summary>
            protected override string CreateAutomationId()
            {
                return "Editor";
            }

            #endregion  //Methods

            #region Properties

            public override Rectangle GetBoundingRectangle()
            {
                // Reported in screen coordinates, and empty when the element or its control is
                // gone or being disposed.
                EmbeddableUIElementBase element = this.UIElement;
                if (element != null && !element.Disposed)
                {
                    Control c = element.Control;
                    if (c != null && !c.Disposing && !c.IsDisposed)
                        return c.RectangleToScreen(element.Rect);
                }
                return Rectangle.Empty;
            }

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                return (IRawElementProviderFragmentRoot)this.fragmentRoot.Provider;
            }

            protected override bool GetIsEnabled()
            {
                return this.EditorOwner.IsEnabled(this.EditorOwnerContext);
            }

            /// <summary>
            /// The editor stub itself is not focusable; focus belongs to child parts such as the
            /// edit area.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            public override bool GetIsPassword()
            {
				char passwordChar;
				// A password field is one whose owner supplies a password character other than the
				// null character.
				bool result = this.EditorOwner.GetPasswordChar(this.EditorOwnerContext, out passwordChar) && passwordChar != '\0';
				
				return result;
            }

            protected override Control GetMarshallingControl()
            {
                return this.EditorOwner.GetControl(this.EditorOwnerContext);
            }

            public override bool IsDelegatingProvider
            {
                get
                {
                    // Marks this stub as delegating, so the automation framework treats it as
                    // standing in for the owner's element.
                    return true;
                }
            }

            #endregion  //Properties

            #endregion  //Overrides

            #region IValueProvider Members

            bool IValueProvider.IsReadOnly
            {
                get 
                {
                    return this.GetIsReadOnly();
                }
            }

            void IValueProvider.SetValue(string value)
            {
                this.SetValue(value);
            }

            string IValueProvider.Value
            {
                get 
                {
                    return this.GetValue();
                }
            }

            #endregion

            #region Nested Classes

            /// <summary>
			/// Base class used to define an accessibility object used to represent UIElements 
			/// that belongs to an embeddable editor (i.e. edit area, spin buttons).
			/// </summary>
            public abstract class EditorChildUIAProviderStub : FragmentUIAProviderStubWithParent, IEditorChild
			{
				#region Constructors

                /// <summary>
                /// Initializes a new <see cref="EditorChildUIAProviderStub"/>.
                /// </summary>
                /// <param name="context">The context of the stub.</param>
                /// <param name="parent">The parent stub object.</param>
                /// <param name="fragmentRoot">The fragment root stub for this control.</param>
                public EditorChildUIAProviderStub(object context, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
					: base(context, parent)
                {
                }


				#endregion

                #region Properties

                #region Protected Properties

                /// <summary>
                /// The parent is expected to be the editor stub; a different parent makes this null
                /// and the members below would then fail.
                /// </summary>
                protected virtual EmbeddableEditorUIAProviderStub EditorStub
                {
                    get
                    {
                        return this.GetParentStub() as EmbeddableEditorUIAProviderStub;
                    }
                }

                protected FragmentRootUIAProviderStub FragmentRootStub
                {
                    get
                    {
                        return this.EditorStub.FragmentRootStub;
                    }
                }

				protected UIElement UIElement
				{
					get
					{
						// The editor stub resolves the child's element, so element lookup for
						// every part stays in one place.
						return this.EditorStub.GetChildUIElement(this);
					}
				}

                protected abstract EditorChildType ChildType
                {
                    get;
                }

                #endregion Protected Properties

                #endregion Properties

                #region Methods

                #region Public

                /// <summary>
                /// Bounds are the child element's rectangle in screen coordinates, or empty when
                /// there is no usable control.
                /// </summary>
                public override Rectangle GetBoundingRectangle()
				{
					UIElement elem = this.UIElement;
					if (elem != null)
					{
						Control c = elem.Control;
						if (c != null && !c.IsDisposed && !c.Disposing)
							return c.RectangleToScreen(elem.Rect);
					}
					return Rectangle.Empty;
				}

                public override IRawElementProviderFragmentRoot GetFragmentRoot()
                {
                    return (IRawElementProviderFragmentRoot)this.FragmentRootStub.Provider;
                }

				#endregion Public

				#region Protected/Internal

				/// <summary>
				/// Children marshal calls and report enabled state through the editor stub, so they
				/// follow the owner's enabled state.
				/// </summary>
				protected override Control GetMarshallingControl()
				{
					return this.EditorStub.GetMarshallingControl();
				}

				protected override bool GetIsEnabled()
				{
					return this.EditorStub.GetIsEnabled();
				}

                #endregion Protected/Internal

                #endregion Methods

                #region IEditorChild Members
                EditorChildType IEditorChild.ChildTypeResolved
                {
                    get 
                    {
                        return this.ChildType;
                    }
                }
                #endregion

            }

            /// <summary>
            /// UIA Stub for edit areas.
            /// </summary>
            protected class EditAreaUIAProviderStub : EditorChildUIAProviderStub, IValueProvider
            {

                #region Constructors

                /// <summary>
                /// The child type is passed as the stub context as well as returned by ChildType.
                /// </summary>
                public EditAreaUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                    : base(EditorChildType.EditArea, parent, fragmentRoot)
                {
                }

                #endregion

                #region Properties

                #region Protected Properties

                protected override EditorChildType ChildType
                {
                    get 
                    {
                        return EditorChildType.EditArea;
                    }
                }
                #endregion

                #endregion

                #region Methods


                #region Public/Overrides

                protected override string CreateAutomationId()
                {
                    return "Edit Area";
                }

                public override Rectangle GetBoundingRectangle()
                {
                    // When a text editor shows its TextBox while editing, the edit area is the
                    // TextBox's bounds mapped through the host control; otherwise the element
                    // rectangle is used.
                    if (this.EditorStub.IsInEditMode)
                    {
                        EditorWithText editorWithText = this.EditorStub.Editor as EditorWithText;

                        if (editorWithText != null && this.UIElement != null)
                        {
                            EmbeddableUIElementBase parentElement = this.UIElement.GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

                            if (editorWithText.DisplaysTextBoxWhenInEditMode(parentElement))
                            {
                                TextBox textbox = editorWithText.TextBox;

                                return this.GetMarshallingControl().RectangleToScreen(textbox.Bounds);
                            }
                        }
                    }
                    return base.GetBoundingRectangle();
                }

                public override ControlType GetControlType()
                {
                    return ControlType.Edit;
                }

                protected override bool GetIsKeyboardFocusable()
                {
                    return true;
                }

                /// <summary>
                /// Password status comes from the editor stub, which asks the owner for a password
                /// character.
                /// </summary>
                public override bool GetIsPassword()
                {
                    return this.GetParentStub().GetIsPassword();
                }

                #endregion

                #endregion

                #region IValueProvider Members

                bool IValueProvider.IsReadOnly
                {
                    get 
                    {
                        // The edit area exposes the editor stub's value pattern, so reading or
                        // setting the edit area acts on the editor's value.
                        return this.EditorStub.GetIsReadOnly();
                    }
                }

                void IValueProvider.SetValue(string value)
                {
                    this.EditorStub.SetValue(value);
                }

                string IValueProvider.Value
                {
                    get 
                    {
                        return this.EditorStub.GetValue();
                    }
                }

                #endregion
            }

            /// <summary>
            /// UIA Stub for editor's Drop Down UIElements.
            /// </summary>
            /// <param name="parent">The parent stub object.</param>
            /// <param name="fragmentRoot">The fragment root stub for this control.</param>
            protected class DropDownButtonUIAProviderStub : EditorChildUIAProviderStub, IInvokeProvider
            {
                #region Constructors

                /// <summary>
                /// Lets subclasses such as the ink button reuse the toggle behaviour with their own
                /// child type.
                /// </summary>
                protected DropDownButtonUIAProviderStub(EditorChildType editorChildType, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
					: base(editorChildType, parent, fragmentRoot)
                {
                }
                public DropDownButtonUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                    : base(EditorChildType.DropDownButton, parent, fragmentRoot)
                {
                }

                #endregion

                #region Properties

                #region Protected Properties

                protected override EditorChildType ChildType
                {
                    get
                    {
                        return EditorChildType.DropDownButton;
                    }
                }

                #endregion

                #endregion
                #region Methods

                #region Public/Overrides

                protected override string CreateAutomationId()
                {
                    return "dropdown button";
                }

                public override ControlType GetControlType()
                {
                    return ControlType.Button;
                }

                protected override bool GetIsKeyboardFocusable()
                {
                    return true;
                }

                /// <summary>
                /// Dropped down only while this context is being edited and the editor reports an
                /// open drop-down.
                /// </summary>
                protected virtual bool IsDroppedDown
                {
                    get
                    {
                        EmbeddableEditorBase editor = this.EditorStub.Editor;
                        return editor.IsInEditMode && editor.IsDroppedDown;
                    }
                }

                /// <summary>
                /// Invoking enters edit mode on this context, then toggles: opens the drop-down if
                /// closed, otherwise closes it.
                /// </summary>
                public virtual void DoDefaultAction()
                {
                    if (!this.EditorStub.EnterEditMode())
                        return;

                    EmbeddableEditorBase editor = this.EditorStub.Editor;
                    if (this.IsDroppedDown == false)
                        editor.DropDown();
                    else
                        editor.CloseUp();
                }
                #endregion

                #endregion

                #region IInvokeProvider Members

                void IInvokeProvider.Invoke()
                {
                    this.DoDefaultAction();
                }

                #endregion //IInvokeProvider Members
            }

            /// <summary>
            /// UIA Stub for editor's Ink Drop Down Button.
            /// </summary>
            /// <param name="fragmentRoot">The fragment root stub for this control.</param>
            protected class InkPopupButtonUIAProviderStub : DropDownButtonUIAProviderStub
            {
                public InkPopupButtonUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                    : base(EditorChildType.InkButton, parent, fragmentRoot)
                {
                }

                #region Public/Overrides

                protected override string CreateAutomationId()
                {
                    return "ink button";
                }

                #region IsDroppedDown

                /// <summary>
                /// The ink button counts as open when the ink provider's pen input panel is up for
                /// this same editor, not for another editor sharing the provider.
                /// </summary>
                protected override bool IsDroppedDown
                {
                    get
                    {
                        EmbeddableEditorBase editor = this.EditorStub.Editor;
                        if (editor.IsInEditMode)
                        {
                            IInkProvider inkProvider = this.InkProvider;
                            if (inkProvider != null &&
                                inkProvider.IsUltraPenInputPanelPoppedUp &&
                                inkProvider.CurrentEditor == editor)
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                #endregion

                #region InkProvider

                private IInkProvider InkProvider
                {
                    get
                    {
                        return this.EditorStub.GetInkProvider();
                    }
                }
                #endregion IInkProvider

                protected internal override string GetDefaultName()
                {
                    // The name reflects the action the button would take next, dropping the panel
                    // down or closing it up.
                    if(!this.IsDroppedDown)
                        return SR.GetString("AccessibleActionInkDropDown");
                    else
                        return SR.GetString("AccessibleActionInkCloseUp");
                }

                /// <summary>
                /// Like the base toggle, but it works on the pen input panel: closes it when open,
                /// otherwise pops it up anchored at the ink button element if one is found.
                /// </summary>
                public override void DoDefaultAction()
                {
                    EmbeddableEditorUIAProviderStub editorStub = this.EditorStub;
                    if (!editorStub.EnterEditMode())
                        return;

                    IInkProvider inkProvider = this.InkProvider;
                    if( null == inkProvider)
                        return;

                    if (this.IsDroppedDown)
                    {
                        inkProvider.CloseUltraPenInputPanel(true);
                    }
                    else
                    {
                        InkEditorPopupButtonUIElement element = 
                            editorStub.GetChildUIElement(this) as InkEditorPopupButtonUIElement;

                        if (null != element)
                            inkProvider.PopupUltraPenInputPanel(element);
                    }
                }

                #endregion
            }

			/// <summary>
			/// Represents the UIStub for a ValueList.
			/// </summary>
            public class ValueListUIAProviderStub : ValueList.ValueListBaseUIAProviderStub, IEditorChild
			{

				#region Constructor

				/// <summary>
				/// Creates an instance of a ValueListUIAProviderStub.
				/// </summary>
				/// <param name="valueList">The valuelist controlled by this stub.</param>
				/// <param name="parent">The parent stub.</param>
				public ValueListUIAProviderStub(IValueList valueList, FragmentUIAProviderStub parent)
					: base(valueList, parent)
				{

				}

				#endregion //Constructor

				#region Methods

				#region Public

				/// <summary>
				/// Reports the editor stub's fragment root, so the value list joins the same
				/// automation tree as the editor.
				/// </summary>
				public override IRawElementProviderFragmentRoot GetFragmentRoot()
				{
					return this.EditorStub.GetFragmentRoot();
				}

				#endregion //Public

                #region Protected/Internal

                #region GetIsEnabled

                protected override bool GetIsEnabled()
                {
                    return this.EditorStub.GetIsEnabled();
                }

                #endregion //GetIsEnabled

				#endregion //Private/Internal

				#endregion //Methods

				#region Properties

                #region Protected

                #region SelectedIndex

                protected override int SelectedIndex
                {
                    get
                    {
                        // Outside edit mode the selected index comes from the owner's editor
                        // context when that is an int; otherwise the base value list answer
                        // applies.
                        EmbeddableEditorUIAProviderStub editorStub = this.EditorStub;

                        if (editorStub != null &&
							editorStub != null &&
							!editorStub.IsInEditMode)
                        {
                            object editorContext = editorStub.EditorOwner.GetEditorContext(editorStub.EditorOwnerContext);
                            if (editorContext is int)
                                return (int)editorContext;
                        }

                        return base.SelectedIndex;
                    }
                }

                #endregion //SelectedIndex

                #endregion //Protected

                #region Private/Internal

                #region EditorStub

                private EmbeddableEditorUIAProviderStub EditorStub
                {
                    get
                    {
                        return this.GetParentStub() as EmbeddableEditorUIAProviderStub;
                    }
                }

                #endregion //EditorStub

                #endregion //Private/Internal

				#endregion //Properties

                #region IEditorChild Members

                EmbeddableEditorUIAProviderStub.EditorChildType IEditorChild.ChildTypeResolved
                {
                    get
                    {
                        return EmbeddableEditorUIAProviderStub.EditorChildType.ValueList;
                    }
                }

                #endregion
            }

            internal class SpinButtonUIAProviderStub : EditorChildUIAProviderStub
            {
                private SpinButtonItemUIAProviderStub up;
                private SpinButtonItemUIAProviderStub down;

                #region Constructors

                public SpinButtonUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                    : base(EditorChildType.SpinButton, parent, fragmentRoot)
                {
                }

                #endregion

                #region Properties

                #region Protected Properties

                protected override EditorChildType ChildType
                {
                    get
                    {
                        return EditorChildType.SpinButton;
                    }
                }

                #endregion

                #endregion
                #region Methods

                #region Public

                protected override string CreateAutomationId()
                {
                    return "Spin Button";
                }

                public override ControlType GetControlType()
                {
                    return ControlType.Spinner;
                }

                public override IRawElementProviderFragment GetFirstChild()
                {
                    // The first child is always Up and the last always Down.
                    SpinButtonItemUIAProviderStub stub = this.PerformChildNavigation(null, AccessibleNavigation.FirstChild);
                    return stub != null ? stub.Provider : null;
                }

                protected override bool GetIsKeyboardFocusable()
                {
                    return false;
                }

                public override IRawElementProviderFragment GetLastChild()
                {
                    SpinButtonItemUIAProviderStub stub = this.PerformChildNavigation(null, AccessibleNavigation.LastChild);
                    return stub != null ? stub.Provider : null;
                }

                public override bool IsDelegatingProvider
                {
                    get
                    {
                        return true;
                    }
                }

                /// <summary>
                /// Sibling moves go through PerformChildNavigation, so Next from Up gives Down and
                /// Previous from Down gives Up.
                /// </summary>
                public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
                {
                    SpinButtonItemUIAProviderStub child = childStub as SpinButtonItemUIAProviderStub;
                    SpinButtonItemUIAProviderStub sibling = this.PerformChildNavigation(child, forward ? AccessibleNavigation.Next : AccessibleNavigation.Previous);

                    if (sibling != null)
                        return sibling.Provider;

                    return null;
                }
                #endregion

                #region Private

                #region SpinButtonUIAProviderStub.SpinButtonItemUIAProviderStub Up
                private SpinButtonItemUIAProviderStub Up
                {
                    get
                    {
                        if (this.up == null)
                            this.up = new SpinButtonItemUIAProviderStub(ScrollButton.Up, this, this.FragmentRootStub);

                        return this.up;
                    }
                }
                #endregion

                #region SpinButtonUIAProviderStub.SpinButtonItemUIAProviderStub Down
                private SpinButtonItemUIAProviderStub Down
                {
                    get
                    {
                        if (this.down == null)
                            this.down = new SpinButtonItemUIAProviderStub(ScrollButton.Down, this, this.FragmentRootStub);

                        return this.down;
                    }
                }
                #endregion

                #region DoDefaultAction
                /// <summary>
                /// Spinning enters edit mode first and then works only for masked editors; other
                /// editors ignore the request.
                /// </summary>
                public void DoDefaultAction(ScrollButton direction)
                {
                    EmbeddableEditorUIAProviderStub editorStub = this.EditorStub;
                    if (editorStub.EnterEditMode() == false)
                        return;

                    EditorWithMask editor = editorStub.Editor as EditorWithMask;

                    if (editor != null)
                        editor.EditInfo.Spin(direction == ScrollButton.Up, false, true);
                }
                #endregion
                #endregion

                #region Internal

                /// <summary>
                /// An element inside a spin scroll button maps to the matching Up or Down stub;
                /// anything else maps to the spin button stub itself.
                /// </summary>
                internal FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
                {
                    EditorWithMaskSpinScrollButtonUIElement elem = element.GetAncestor(typeof(EditorWithMaskSpinScrollButtonUIElement)) as EditorWithMaskSpinScrollButtonUIElement;
                    if (elem != null)
                    {
                        return elem.Direction == ScrollButton.Up ? this.Up : this.Down;
                    }

                    return this;
                }

                internal UIElement GetSpinItemElement(ScrollButton item)
                {
                    // The matching spin scroll button is found among the direct children of the
                    // spin button element; a missing element gives null.
                    EditorWithMaskSpinButtonUIElement spinButtonElem = this.UIElement as EditorWithMaskSpinButtonUIElement;
                    if (spinButtonElem == null)
                        return null;

                    foreach (UIElement elem in spinButtonElem.ChildElements)
                    {
                        EditorWithMaskSpinScrollButtonUIElement spinItemElem = elem as EditorWithMaskSpinScrollButtonUIElement;
                        if (spinItemElem != null && item == spinItemElem.Direction)
                            return elem;
                    }

                    return null;
                }

                /// <summary>
                /// A fixed two-item order: Up first, Down last. Moving past either end, or asking
                /// with a null child, returns null.
                /// </summary>
                internal SpinButtonItemUIAProviderStub PerformChildNavigation(SpinButtonItemUIAProviderStub child, AccessibleNavigation direction)
                {
                    switch (direction)
                    {
                        case AccessibleNavigation.FirstChild:
                            return this.Up;
                        case AccessibleNavigation.LastChild:
                            return this.Down;
                        case AccessibleNavigation.Previous:
                            if (child != null)
                                return child.Id == ScrollButton.Up ? null : this.Up;
                            break;
                        case AccessibleNavigation.Next:
                            if (child != null)
                                return child.Id == ScrollButton.Up ? this.Down : null;
                            break;
                    }

                    return null;
                }

                #endregion

                #endregion

                #region SpinButtonItemUIAProviderStub

                internal class SpinButtonItemUIAProviderStub : EditorChildUIAProviderStub, IInvokeProvider
                {
                    private ScrollButton item;

                    public SpinButtonItemUIAProviderStub(ScrollButton item, FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot)
                        : base(item, parent, fragmentRoot)
                    {
                        // The direction doubles as the stub context and identifies which button
                        // this item invokes.
                        this.item = item;
                    }

                    #region Properties

                    #region Protected Properties

                    protected override EditorChildType ChildType
                    {
                        get
                        {
                            return EditorChildType.SpinButtonItem;
                        }
                    }

                    /// <summary>
                    /// The parent of an item is the spin button stub, not the editor stub, so the
                    /// editor stub is reached through that parent.
                    /// </summary>
                    protected override EmbeddableEditorUIAProviderStub EditorStub
                    {
                        get
                        {
                            return this.ParentSpinButtonStub.EditorStub;
                        }
                    }

                    #endregion

                    #region Internal Properties
                    internal ScrollButton Id
                    {
                        get
                        {
                            return this.item;
                        }
                    }

                    internal SpinButtonUIAProviderStub ParentSpinButtonStub
                    {
                        get
                        {
                            return this.GetParentStub() as SpinButtonUIAProviderStub;
                        }
                    }
                    #endregion

                    #endregion

                    #region Methods

                    #region Public
                    protected override string CreateAutomationId()
                    {
                        return this.item == ScrollButton.Up ? "Up" : "Down";
                    }

                    /// <summary>
                    /// Bounds come from the matching spin scroll element, or empty when the element
                    /// or its control is unusable.
                    /// </summary>
                    public override Rectangle GetBoundingRectangle()
                    {
                        UIElement elem = this.ParentSpinButtonStub.GetSpinItemElement(this.item);
                        if (elem != null)
                        {
                            Control control = elem.Control;
                            if (control != null && !control.IsDisposed && !control.Disposing)
                                return control.RectangleToScreen(elem.Rect);
                        }
                        return Rectangle.Empty;
                    }

                    public override ControlType GetControlType()
                    {
                        return ControlType.Button;
                    }
                    #endregion

                    #region Protected/Internal

                    protected override bool GetIsKeyboardFocusable()
                    {
                        return true;
                    }
                    
                    #endregion

                    #endregion

                    #region IInvokeProvider Members

                    void IInvokeProvider.Invoke()
                    {
                        this.DoDefaultAction();
                    }

                    /// <summary>
                    /// Invoking spins through the parent in this item's direction.
                    /// </summary>
                    public void DoDefaultAction()
                    {
                        this.ParentSpinButtonStub.DoDefaultAction(this.item);
                    }
                    #endregion

                }

                #endregion
            }

            #region Private classes

            internal struct EditorContext
            {
				private EmbeddableEditorBase editor;
				private EmbeddableEditorOwnerBase editorOwner;
				private object editorOwnerContext;

                /// <summary>
                /// Null editor or owner throws; the owner context may be null.
                /// </summary>
                internal EditorContext(EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                {
                    if (editor == null)
                        throw new ArgumentNullException("editor");

                    if (editorOwner == null)
                        throw new ArgumentNullException("editorOwner");

                    this.editor = editor;
                    this.editorOwner = editorOwner;
                    this.editorOwnerContext = editorOwnerContext;
				}

                public EmbeddableEditorBase Editor
                {
                    get
                    {
                        return this.editor;
                    }
                }

                public EmbeddableEditorOwnerBase EditorOwner
                {
                    get
                    {
                        return this.editorOwner;
                    }
                }

                public object EditorOwnerContext
                {
                    get
                    {
                        return this.editorOwnerContext;
                    }
                }
            }//end struct EditorContext

            /// <summary>
            /// Implemented by editor child stubs so automation code can read the child kind without
            /// knowing the concrete class.
            /// </summary>
            internal interface IEditorChild
            {
                EmbeddableEditorUIAProviderStub.EditorChildType ChildTypeResolved { get;}
            }

            #endregion

            #endregion //Nested Classes
        }
        #endregion //UIAutomation

        /// <summary>
        /// Base class for editor converters.
        /// </summary>
        public class EmbeddableEditorControlConverter : ReferenceConverter
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public EmbeddableEditorControlConverter(Type type) : base(type) { }

            /// <summary>
            /// Returns true if the specified value is allowed.
            /// </summary>
            /// <param name="context">service provider</param>
            /// <param name="value">value to test</param>
            protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
            {
                // Null is allowed. Otherwise the value must be a Control that implements
                // IProvidesEmbeddableEditor, and a null context rejects it.
                if (value == null)
                    return true;
                Control c = value as Control;
                if (c == null)
                    return false;
                if (context == null)
                    return false;
                IProvidesEmbeddableEditor ped = c as IProvidesEmbeddableEditor;
                if (ped == null)
                    return false;
                return true;
            }
        }

        #region PRIVATE_DATA_FILTER_CACHE

        internal class DataFilterCache
        {
            /// <summary>
            /// A private sentinel that equals no caller value, so the first comparison in
            /// UpdateDataFilterCache fails and the filter is always asked once per direction.
            /// </summary>
            private static object EmptyObject = new Object();
            /// <summary>
            /// Each array holds one slot per conversion direction, indexed by the direction cast to
            /// int. The four slots match the four directions handled in the switches above.
            /// </summary>
            public DefaultableBoolean[] CanHandle;
            public object[] LastSourceValue;
            public object[] LastConvertedValue;
            public bool[] LastIsValid;

            public DataFilterCache()
            {
                CanHandle = new DefaultableBoolean[4];
                LastSourceValue = new object[4];
                LastConvertedValue = new object[4];
                LastIsValid = new bool[4];

                for (int i = 0; i < 4; i++)
                {
                    LastSourceValue[i] = EmptyObject;
                    LastConvertedValue[i] = EmptyObject;
                }
            }
        }
        #endregion //PRIVATE_DATA_FILTER_CACHE

        #region EmbeddableEditorAccessibleObject class
        /// <summary>
        /// Base class used to define an accessibility object for embeddable editors.
        /// </summary>
        public class EmbeddableEditorAccessibleObject : AccessibleObjectWrapper
        {
            #region Member Variables

            private EmbeddableEditorOwnerBase owner;
            private EmbeddableEditorBase editor;
            private Object ownerContext;
            private AccessibleObject parent;

            /// <summary>
            /// While positive, UIElement reuses one fetched element; the count is decremented by
            /// ReleaseCachedUIElement, which clears the element when it reaches zero.
            /// </summary>
            private int cacheUIElementCount;
            private bool isElementCached;
            private EmbeddableUIElementBase cachedUIElement;
            /// <summary>
            /// Set while State asks GetFocused, so a nested State request skips the focus check
            /// instead of recursing.
            /// </summary>
            private bool requestingState;

            #endregion //Member Variables
			
			#region Constructor

			/// <summary>
			/// Creates an instance of an EmbeddableEditorAccessibleObject.
			/// </summary>
			/// <param name="parent">The parent accessibility object.</param>
			/// <param name="editor">The editor that owns this accessibility object.</param>
			/// <param name="owner">The editor owner.</param>
			/// <param name="ownerContext">An opaque reference to the specific portion of the editor owner that this object will represent.</param>
			protected EmbeddableEditorAccessibleObject(AccessibleObject parent, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext)
			{
                // Stores the parts without validation; members later call Owner and Editor
                // directly.
                this.parent = parent;
				this.editor = editor;
				this.owner = owner;
				this.ownerContext = ownerContext;
			}
			#endregion //Constructor

            #region Properties

            /// <summary>
			/// Returns the editor associated with this accessibility object.
			/// </summary>
			public EmbeddableEditorBase Editor
			{
				get 
				{ 
					return this.editor; 
				}
			}

			/// <summary>
			/// Returns the owner associated with this accessibility object.
			/// </summary>
			public EmbeddableEditorOwnerBase Owner
			{
				get 
				{ 
					return this.owner; 
				}
			}

			/// <summary>
			/// Returns the context associated with this accessibility object.
			/// </summary>
			public object OwnerContext
			{
				get 
				{ 
					return this.ownerContext; 
				}
			}

            /// <summary>
            /// Determines if the editor is in edit mode for the associated owner and ownercontext.
            /// </summary>
            public bool IsInEditMode
            {
                get
                {
                    // Same per-context test as the automation stub: the editor is editing, the
                    // element belongs to this owner, and the contexts match directly or through
                    // external contexts.
                    if (this.Editor.IsInEditMode == false)
                        return false;

                    EmbeddableUIElementBase elementBeingEdited = this.Editor.ElementBeingEdited;
                    if (elementBeingEdited == null || elementBeingEdited.Owner != this.Owner)
                        return false;

                    // Compare the external contexts rather than OwnerContext
                    // directly. 
                    // 
                    if (Object.Equals(elementBeingEdited.OwnerContext, this.OwnerContext))
                        return true;

                    object externalContext_ElementBeingEdited = this.Owner.GetExternalContext(elementBeingEdited.OwnerContext);
                    object externalContext_ThisOwnerContext = this.Owner.GetExternalContext(this.OwnerContext);
                    return Object.Equals(externalContext_ElementBeingEdited, externalContext_ThisOwnerContext);
                }
            }

            /// <summary>
            /// Returns the UIElement associated with this accessibility object.
			/// </summary>
            /// <remarks>
            /// <p class="note"><b>Note:</b>This method forces a recalculation of the embeddable UIElement tree.  Use 
            /// with discretion.</p>
            /// </remarks>
            public EmbeddableUIElementBase UIElement
            {
                get
                {
                    // With caching active, the owner is asked once and the same element is reused
                    // until release.
                    if (0 < this.cacheUIElementCount)
                    {
                        if (false == this.isElementCached)
                        {
                            this.isElementCached = true;
                            this.cachedUIElement = this.Owner.GetEditorElement(this.OwnerContext);
                        }
                        return this.cachedUIElement;
                    }
                    else
                        return this.Owner.GetEditorElement(this.OwnerContext);
                }
            }


            /// <summary>
            /// Retrieves the ValueList object from the owner for the current context.
            /// </summary>
            protected virtual IValueList ValueList
            {
                get
                {
                    // Derived objects may override this to supply a different value list.
                    return this.Owner.GetValueList(this.OwnerContext);
                }
            }
            #endregion //Properties

            #region Methods

            #region Overrides

            protected override Control GetMarshallingControl()
            {
                return owner.GetControl(this.ownerContext);
            }

            #region Parent

            /// <summary>
			/// Overridden. Retrieves this accessibility object's parent. In the case of the EmbeddableEditorAccessibleObject, it is 
            /// always the owner control's accessibility object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{
					return this.parent;
				}
			}
			#endregion //Parent

			#region Bounds

			/// <summary>
			/// Overridden. Retrieves the bounding box of the accessibile object.
			/// </summary>
			public override Rectangle Bounds
			{
				get 
				{
					// Screen bounds of the editor element, or empty when the element is disposed
					// or its control is gone.
					EmbeddableUIElementBase element = this.UIElement;
					if (element != null && !element.Disposed)
					{
						Control control = element.Control;
						if (control != null && !control.Disposing && !control.IsDisposed)
							return control.RectangleToScreen(element.Rect);
					}
					return Rectangle.Empty;
				}
			}
			#endregion Bounds

			#region State

			/// <summary>
			/// Overridden. See <see cref="AccessibleObject.State"/> for more information.
			/// </summary>
			public override AccessibleStates State
			{
				get 
				{
                    // Disabled owners report Unavailable; otherwise read-only owners report
                    // ReadOnly. For example, an enabled, read-only, editable owner not in focus
                    // reports ReadOnly and Focusable.
                    AccessibleStates state = AccessibleStates.None;

                    bool isEnabled = this.Owner.IsEnabled(this.ownerContext);
                    if (isEnabled == false)
                        state |= AccessibleStates.Unavailable;
                    else if (this.Owner.IsReadOnly(this.OwnerContext))
                        state |= AccessibleStates.ReadOnly;

                    // Focusable requires an enabled owner and either an active edit or a data type
                    // the editor can edit; the Focused check runs only then.
                    if( isEnabled && (this.IsInEditMode || this.Editor.CanEditType(this.Owner.GetDataType(this.OwnerContext))))
                    {
                        state |= AccessibleStates.Focusable;

                        // We need to protect against infinite recursion here.
                        if (this.requestingState == false)
                        {
                            this.requestingState = true;

                            try
                            {
                                if (this.AccessibleObject == this.GetFocused())
                                    state |= AccessibleStates.Focused;
                            }
                            finally
                            {
                                this.requestingState = false;
                            }
                        }
                    }

                    // Hot tracking takes priority; otherwise a missing, disposed, or zero-size
                    // element marks the object invisible.
                    EmbeddableUIElementBase element = this.UIElement;
                    if (element != null && element.IsHotTracking)
						state |= AccessibleStates.HotTracked;
					// In case the element is gone, return invisible.
					//
					else if (element == null || element.Disposed || element.Rect.Size.IsEmpty || element.ClipRect.Size.IsEmpty)
						state |= AccessibleStates.Invisible;
                    
                    return state;

				}
			}
            #endregion State

            #region Value

            /// <summary>
			/// Overridden. See <see cref="AccessibleObject.Value"/> for more information.
			/// </summary>
			public override string Value
			{
				get	
				{ 
					// In edit mode the unsaved edit text is reported, otherwise the owner's value
					// formatted as the editor displays it.
					if (this.IsInEditMode)
						return this.Editor.CurrentEditText;

					object dv = this.Owner.GetValue(this.OwnerContext);
					return this.Editor.DataValueToText(dv, this.Owner, this.OwnerContext);
                }
				set	
				{ 
					// Setting enters edit mode on this context first and silently gives up if that
					// fails.
					if (this.EnterEditMode() == false) return;

					this.Editor.Value = value;
				}
			}
			#endregion Value

			#region GetChildCount

			/// <summary>
			/// Overridden. See <see cref="AccessibleObject.GetChildCount"/> for more information.
			/// </summary>
			/// <returns>Zero. When this method is overridden in a derived class, it returns the number of child accessible objects associated with this accessible object.</returns>
			public override int GetChildCount()
			{
				// The base editor object has no children; derived objects add parts such as
				// buttons and value lists.
				return 0;
			}

			#endregion GetChildCount
			
			#region HitTest
			/// <summary>
			/// Overridden. See <see cref="AccessibleObject.HitTest"/> for more information.
			/// </summary>			
			public override AccessibleObject HitTest(int x, int y)
			{
				try
				{
					// The cache calls bracket the base hit test, and the finally block releases
					// even when the hit test throws.
					this.CacheUIElement();
					return base.HitTest(x,y);
				}
				finally
				{
					this.ReleaseCachedUIElement();
				}
			}
			#endregion HitTest

			#region GetFocused
			/// <summary>
			/// Overridden. See <see cref="AccessibleObject.GetFocused"/> for more information.
			/// </summary>
			/// <returns>An AccessbilityObject or null. When this method is overridden in a derived class, it returns the accessible object that has the keyboard focus.</returns>
			public override AccessibleObject GetFocused()
			{
				// Focus can only be inside this object while this context is in edit mode and the
				// owner control is focused; otherwise null.
				if (!this.CanContainFocusedItem())
					return null;

				if (!this.IsInEditMode)
					return null;

				Control ownerControl = this.Owner.GetControl(this.OwnerContext);

				//Control does not have the focus so no accesible object has the focus
				if (ownerControl == null || !ownerControl.Focused)
					return null;

				int childCount = this.GetChildCount();

				//This control has no children, so it is focused if the main control has focus				
				if (childCount == 0)
					return this.AccessibleObject;
				
				//Check all the child controls to see if focus most be on our child control
				for (int i = 0; i < childCount; ++i)
				{
					AccessibleObject accessibleObject = this.GetChild(i);

					if ((accessibleObject.State & AccessibleStates.Focused) != 0)
						return accessibleObject;
				}

				//None of our child accessible objects match the current focus, so this object 
				//must have the focus.
				return this.AccessibleObject;
            }
			#endregion GetFocused

			#region Navigate
			/// <summary>
			/// Overridden. See <see cref="AccessibleObject.Navigate"/> for more information.
			/// </summary>	
			/// <param name="direction"><see cref="AccessibleNavigation"/> that identifies the direction to navigate.</param>		
			public override AccessibleObject Navigate(AccessibleNavigation direction)
			{
				// Only first and last child are supported; sibling navigation for children is
				// handled by PerformChildNavigation.
				switch(direction)
				{
					case AccessibleNavigation.FirstChild:
						if (this.GetChildCount() == 0)
							return null;
						
						return this.GetChild(0);
					case AccessibleNavigation.LastChild:

						int childCount = this.GetChildCount();

						if (childCount == 0)
							return null;

						return this.GetChild(childCount - 1);
				}

                return null;
			}
			#endregion Navigate

            #region Misc Overrides

            // This uses the current state of the associated object to 
            // determine if the DefaultAction can be performed.
            //
            protected override bool CanPerformDefaultAction
            {
                get 
                {
                    // A disabled owner blocks the default action whatever the base class would
                    // allow.
                    bool isEnabled = Owner.IsEnabled(OwnerContext);

                    if (!isEnabled)
                        return false;
                    else
                        return base.CanPerformDefaultAction;
                }
            }

            #endregion //Misc Overrides

            #endregion //Overrides
			
            #region Public/Internal Methods

            /// <summary>
			/// This enters the editor into EditMode.
			/// </summary>
			/// <returns>True if in EditMode, otherwise false.</returns>
			public bool EnterEditMode()
			{
				// Already editing this context succeeds; types the editor cannot edit fail;
				// otherwise the owner's element enters edit mode and the per-context state is
				// checked again.
				if (this.IsInEditMode) return true;
				if (this.Editor.CanEditType(this.Owner.GetDataType(this.OwnerContext)) == false) return false;

				if(this.IsInEditMode == false)
				{
					EmbeddableUIElementBase uiElement = this.UIElement;
					if (uiElement == null || this.Editor.EnterEditMode(uiElement) == false)
						return false;
				}

				return this.IsInEditMode;
			}
            #endregion //Public/Internal Methods

            #region Protected/Internal Methods

            /// <summary>
            /// The base only resolves the ink popup button, as a descendant of the editor element.
            /// </summary>
            protected internal virtual UIElement GetChildUIElement(AccessibleObjectWrapper child)
			{
                if (child is InkPopupButtonAccessibleObject)
                {
                    UIElement editorUIElement = this.UIElement;
                    if (editorUIElement != null)
                        return editorUIElement.GetDescendant(typeof(InkEditorPopupButtonUIElement)) as InkEditorPopupButtonUIElement;
                }
				return null;
			}
			
			
			/// <summary>
			/// The button argument is not consulted; the answer depends only on this context being
			/// edited with the editor dropped down.
			/// </summary>
			private bool IsDroppedDown(DropDownButtonAccessibleObject dropdownButton)
			{
                return this.IsInEditMode && this.Editor.IsDroppedDown;
			}

			protected void CacheUIElement()
			{
				if (0 < this.cacheUIElementCount)
					++this.cacheUIElementCount;
			}

			/// <summary>
			/// Releasing at zero is ignored, so the count never goes below zero.
			/// </summary>
			protected void ReleaseCachedUIElement()
			{
                if (this.cacheUIElementCount == 0) return;

                --this.cacheUIElementCount;
                if (this.cacheUIElementCount == 0)
                {
                    this.isElementCached = false;
                    this.cachedUIElement = null;
                }
			}
            
            /// <summary>
            /// First and last child refer to the given child's own children. Sibling moves use its
            /// index among this object's children; for example, with three children, Next from
            /// index 2 gives null and Previous gives index 1.
            /// </summary>
            protected internal virtual AccessibleObject PerformChildNavigation(AccessibleObjectWrapper child, AccessibleNavigation direction)
			{
				switch (direction)
				{
					case AccessibleNavigation.FirstChild:
						int count = child.GetChildCount();
						return count <= 0 ? null : child.GetChild(0);
					case AccessibleNavigation.LastChild:
						int last = child.GetChildCount();
						return last <= 0 ? null : child.GetChild(last - 1);

					//left, right, next, previous
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						bool isLeft = (direction == AccessibleNavigation.Left || direction == AccessibleNavigation.Previous);
						int index = this.IndexOf(child);

						if (index < 0 || (isLeft && index == 0) || (!isLeft && index == this.GetChildCount() - 1))
							return null;

						return isLeft ? this.GetChild(index - 1) : this.GetChild(index + 1);
					
                    //list is only horizontal, and doesn't need to worry about up or down
					case AccessibleNavigation.Up:
					default:
                        return null;
                }
			}
			
			
			protected virtual int IndexOf(AccessibleObjectWrapper child)
			{
				// Children are matched by comparing each GetChild result with the wrapped
				// accessible object, so the scan is linear in the child count.
				for (int count = this.GetChildCount(), i = 0; i < count; i++)
					if (Object.Equals(this.GetChild(i), child.AccessibleObject))
						return i;

				return -1;
			}

            /// <summary>
            /// Same focus precondition as GetFocused, exposed for derived objects that compute
            /// their own focused child.
            /// </summary>
            protected bool CanContainFocusedItem()
            {
                if (!this.IsInEditMode)
                    return false;

                Control ownerControl = this.Owner.GetControl(this.OwnerContext);

                //Control does not have the focus so no accesible object has the focus
                if (ownerControl == null || !ownerControl.Focused)
                    return false;

                return true;
            }

            #endregion //Protected/Internal Methods

            #endregion

            #region Public Abstract Nested Classes

            /// <summary>
			/// Base class used to define an accessibility object used to represent UIElements 
			/// that belongs to an embeddable editor (i.e. edit area, spin buttons).
			/// </summary>
			public abstract class EditorChildAccessibleObject : AccessibleObjectWrapper
			{
				#region Member Variables

				private EmbeddableEditorAccessibleObject parent;

				#endregion //Member Variables

				#region Constructors

				/// <summary>
				/// Initializes a <see cref="EditorChildAccessibleObject"/> instance.
				/// </summary>
				/// <param name="parent">The parent accessibility object.</param>
				public EditorChildAccessibleObject(EmbeddableEditorAccessibleObject parent)
				{
					// The parent is the editor's accessibility object, which supplies elements,
					// marshalling control and navigation.
					this.parent = parent;
				}


				#endregion //Constructors

				#region Properties

				#region Protected Properties

				/// <summary>
				/// Retrieves the associated UIElement.
				/// </summary>
				protected UIElement UIElement
				{
					get
					{
						// The parent resolves this child's element, so only parts the parent knows
						// about have elements.
						return this.InternalParent.GetChildUIElement(this);
					}
				}

				#endregion //Protected Properties

				#region Internal/Private Properties

				/// <summary>
				/// Retrieves the internal parent (EmbeddableEditorAccessibleObject)
				/// </summary>
				internal EmbeddableEditorAccessibleObject InternalParent
				{
					get
					{
						return this.parent;
					}
				}

				#endregion //Internal/Private Properties

				#endregion //Properties					

				#region Methods

				#region Protected/Internal Methods

				protected override Control GetMarshallingControl()
				{
					return this.parent.MarshallingControl;
				}
				#endregion Protected/Internal Methods

				#region Public Methods

				/// <summary>
				/// Overridden. See <see cref="AccessibleObject.Parent"/> for more information.
				/// </summary>
				public override AccessibleObject Parent 
				{
					get 
					{ 
						// Reports the parent's wrapped accessible object, not the wrapper itself,
						// as the accessibility parent.
						return this.parent.AccessibleObject;
					}
				}
				/// <summary>
				/// Overridden. See <see cref="AccessibleObject.Bounds"/> for more information.
				/// </summary>
				public override Rectangle Bounds
				{
					get
					{
						UIElement elem = this.UIElement;

						if (elem != null)
						{
							Control c = elem.Control;
							if (c != null && !c.IsDisposed && !c.Disposing)
								return c.RectangleToScreen(elem.Rect);
						}
                        return Rectangle.Empty;
					}
				}

                /// <summary>
                /// Returns zero
                /// </summary>
                public override int GetChildCount()
                {
                    return 0;
                }

                /// <summary>
                /// Navigates child controls.
                /// </summary>
                /// <param name="direction">The direction to navigate.</param>
                public override AccessibleObject Navigate(AccessibleNavigation direction)
                {
                    // Navigation is handed to the parent, which knows the order of its children.
                    return this.InternalParent.PerformChildNavigation(this, direction);
                }

				#endregion Public Methods

				#endregion //Methods
			}
            #endregion //Public Abstract Nested Classes

            #region Other Nested Classes

            /// <summary>
            /// Accessibility object for embeddable editor's drop-down buttons.
            /// </summary>
            protected class DropDownButtonAccessibleObject : EditorChildAccessibleObject
            {
                public DropDownButtonAccessibleObject(EmbeddableEditorAccessibleObject parent)
                    : base(parent)
                {
                }
                #region Properties

                #region Role

                /// <summary>
				/// Overridden. See <see cref="AccessibleObject.Role"/> for more information.
				/// </summary>
				public override AccessibleRole Role 
				{
					get 
					{
                        return AccessibleRole.ButtonDropDown;
					}
                }

                #endregion //Role
				
				#region State
				
                #region Overrides

				/// <summary>
				/// Overridden. See <see cref="AccessibleObject.State"/> for more information.
				/// </summary>
                /// <remarks>
                /// <p class="note">
                /// <b>Note:</b> This currently looks only at the UIElement state and the embeddable editor state
                /// to determine button state rather than the owner state.  These may be different.
                /// </p>
                /// </remarks>
				public override AccessibleStates State
				{
					get 
					{
						// Visibility and pressed or hot state come from the button element;
						// availability comes from the element if it is disabled, otherwise from
						// the parent's state.
						AccessibleStates state = AccessibleStates.None;
						UIElement elem = this.UIElement;
						
						// Invisible if no element or zero-sized element.
						//
						if(elem == null || elem.Rect.IsEmpty)
							state |= AccessibleStates.Invisible;
                        else
                        {
                            ButtonUIElementBase buttonElem = elem as ButtonUIElementBase;

                            if (buttonElem != null)
                            {

                                if (buttonElem.IsMouseDownAndOver)
                                    state |= AccessibleStates.Pressed;
                                else if (buttonElem.IsMouseOver)
                                    state |= AccessibleStates.HotTracked;
                            }
                        }
						//Make unavailable if element or parentt is unavailable/read-only
                        //
                        if (elem != null && !elem.Enabled)
                            state |= AccessibleStates.Unavailable;
                        else
                        {
                            // The parent's read-only and unavailable states are passed on, so a
                            // read-only editor's button is reported read-only too.
                            AccessibleStates parentStates = this.Parent.State;

                            if ((parentStates & AccessibleStates.ReadOnly) != 0)
                                state |= AccessibleStates.ReadOnly;

                            if ((parentStates & AccessibleStates.Unavailable) != 0)
                                state |= AccessibleStates.Unavailable;
                        }
						
						return state;
                    }
                }

				#endregion

				#endregion //State

                #region Name

                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.Name"/> for more information.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        // An explicit name wins; otherwise the name describes the next action,
                        // dropping down or closing up.
                        string name = base.Name;

                        if (name == null)
                        {
                            bool isDropDown = !this.IsDroppedDown;

                            if (isDropDown)
                                name = SR.GetString("AccessibleActionDropDown");
                            else
                                name = SR.GetString("AccessibleActionCloseUp");
                        }

                        return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }

                #endregion //Name

                #region DefaultAction
                /// <summary>
				/// Overridden. See <see cref="AccessibleObject.DefaultAction"/> for more information.
				/// </summary>
				public override string DefaultAction 
				{
					get	
					{
						bool isDropDown = !this.IsDroppedDown;

                        return isDropDown ? SR.GetString("AccessibleActionDropDown") : SR.GetString("AccessibleActionCloseUp");
					}
				}

				#endregion //DefaultAction

                #region CanPerformDefaultAction

                protected override bool CanPerformDefaultAction
                {
                    get
                    {
                        // The action is blocked for a disabled owner and for a button that is
                        // unavailable or invisible.
                        EmbeddableEditorAccessibleObject parent = this.InternalParent;
                        if (!parent.Owner.IsEnabled(parent.OwnerContext))
                            return false;

                        return (this.State & (AccessibleStates.Unavailable | AccessibleStates.Invisible)) == 0;
                    }
                }

                #endregion //CanPerformDefaultAction

                #endregion //Properties

                #region Methods
				#region Public/Internal Methods

				#region DoDefaultAction

				/// <summary>
				/// Overridden. See <see cref="AccessibleObject.DoDefaultAction"/> for more information.
				/// </summary>
				public override void DoDefaultAction()
				{
                    // Edit mode is entered first; the toggle direction is read after that, from
                    // the editor's current drop-down state.
                    EmbeddableEditorAccessibleObject parent = this.InternalParent;
					//Make sure the editor is in edit mode first
					if (!parent.EnterEditMode())
						return;

					//Attempt to drop down the editor
					bool isDropDown = !this.IsDroppedDown;
					if (isDropDown)
						parent.Editor.DropDown();
					else
                        parent.Editor.CloseUp();

				}
				#endregion DoDefaultAction
				#endregion //Public/Internal Methods

				#region Protected/Internal Methods

                protected virtual bool IsDroppedDown
                {
                    get
                    {
                        // Asks the parent, which checks edit mode for this context and the
                        // editor's drop-down state.
                        return this.InternalParent.IsDroppedDown(this);
                    }
                }
				#endregion //Protected/Internal Methods
                #endregion //Methods
            }

            /// <summary>
            /// Accessibility object for embeddable editor's Ink Drop Down Button.
            /// </summary>
            protected class InkPopupButtonAccessibleObject : DropDownButtonAccessibleObject
            {
                public InkPopupButtonAccessibleObject(EmbeddableEditorAccessibleObject parent)
                    : base(parent)
                {
                }

                #region Methods
                #region Public/Overrides

                #region IsDroppedDown

                protected override bool IsDroppedDown
                {
                    get
                    {
                        // Open means the ink provider's pen input panel is up for this same editor
                        // while this context is being edited.
                        EmbeddableEditorAccessibleObject parent = this.InternalParent;
                        if (parent.IsInEditMode)
                        {
                            IInkProvider inkProvider = this.InkProvider;
                            if (inkProvider != null &&
                                inkProvider.IsUltraPenInputPanelPoppedUp &&
                                inkProvider.CurrentEditor == parent.Editor)
                            {
                                return true;
                            }
                        }
                        return false;
                    }
                }
                #endregion

                #region InkProvider

                private IInkProvider InkProvider
                {
                    get
                    {
                        // Only Ultra host controls with a main element supply an ink provider
                        // here; there is no manager fallback in this object.
                        EmbeddableEditorAccessibleObject parent = this.InternalParent;
                        Control owner = parent.Owner.GetControl(parent.OwnerContext);
                        if (owner != null && owner is IUltraControlElement)
                        {
                            ControlUIElementBase elem = ((IUltraControlElement)owner).MainUIElement;
                            if (elem != null)
                                return elem.GetInkProvider();
                        }

                        return null;
                    }
                }
                #endregion IInkProvider

                #endregion

                #region Public

                #region Name
                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.Name"/> for more information.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        // An explicit name wins; otherwise the name describes the next ink panel
                        // action.
                        string name = base.Name;

                        if (name == null)
                        {
                            bool isDropDown = !this.IsDroppedDown;

                            if (isDropDown)
                                name = SR.GetString("AccessibleActionInkDropDown");
                            else
                                name = SR.GetString("AccessibleActionInkCloseUp");
                        }

                        return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }
                #endregion

                #region DefaultAction
                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.DefaultAction"/> for more information.
                /// </summary>
                public override string DefaultAction
                {
                    get
                    {
                        bool isDropDown = !this.IsDroppedDown;

                        return isDropDown ? SR.GetString("AccessibleActionInkDropDown") : SR.GetString("AccessibleActionInkCloseUp");
                    }
                }
                #endregion

                #region DoDefaultAction
                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.DoDefaultAction"/> for more information.
                /// </summary>
                public override void DoDefaultAction()
                {
                    // Enters edit mode, then closes the pen input panel if open or pops it up at
                    // the ink button element if found.
                    EmbeddableEditorAccessibleObject parent = this.InternalParent;
                    if (!parent.EnterEditMode())
                        return;

                    IInkProvider inkProvider = this.InkProvider;
                    if (inkProvider == null)
                        return;

                    if (this.IsDroppedDown)
                    {
                        inkProvider.CloseUltraPenInputPanel(true);
                    }
                    else
                    {
                        InkEditorPopupButtonUIElement element = 
                            parent.GetChildUIElement(this) as InkEditorPopupButtonUIElement;

                        if (null != element)
                            inkProvider.PopupUltraPenInputPanel(element);
                    }
                }
                #endregion
                #endregion
                #endregion
            }

			/// <summary>
            /// Accessibility object for embeddable editor's SpinButton.  Also contains the
            /// SpinButtonItemAccessibleObject nested class for the increment and decrement
            /// buttons.
			/// </summary>
            protected class SpinButtonAccessibleObject : EditorChildAccessibleObject
			{
				#region Member Variables

				/// <summary>
				/// Item objects for the two spin directions, created on first request and then
				/// reused.
				/// </summary>
				private SpinButtonItemAccessibleObject buttonMore, buttonLess;

				#endregion //Member Variables

				#region Constructor

                public SpinButtonAccessibleObject(EmbeddableEditorAccessibleObject parent)
					: base(parent)
				{
				}

				#endregion //Constructor

                #region Methods

                #region Public/Internal Methods

				#region GetChild, GetChildCount

				/// <summary>
				/// Overridden. See <see cref="AccessibleObject.GetChild"/> for more information.
				/// </summary>
				public override AccessibleObject GetChild(int index)
				{
					// Index 0 is the increment item and index 1 the decrement item; any other
					// index gives null.
					if (index == 0)
						return this.MoreButton;
					else if (index == 1)
						return this.LessButton;

					return null;
				}

				/// <summary>
				/// Overridden. See <see cref="AccessibleObject.GetChildCount"/> for more information.
				/// </summary>
				/// <returns>Two. When this method is overridden in a derived class, it returns the number of child accessible objects associated with this accessible object.</returns>
				public override int GetChildCount()
				{
					return 2;
				}
				#endregion  //GetChild, GetChildCount
				#endregion //Public/Internal Methods

                #region Protected/Internal Methods

                /// <summary>
                /// The base spin object does nothing when invoked, reports that spinning is always
                /// possible and has no element, so its items report invisible until a derived
                /// object overrides these.
                /// </summary>
                protected internal virtual void DoDefaultAction(bool increment)
				{
				}

				protected internal virtual bool CanSpin(bool increment)
				{
					return true;
				}

				protected internal virtual UIElement GetSpinElement(bool increment)
				{
					return null;
				}

				#endregion //Protected/Internal Methods
				#endregion //Methods

				#region Properties

                #region Overrides

				/// <summary>
				/// Overridden. See <see cref="AccessibleObject.Role"/> for more information.
				/// </summary>
				public override AccessibleRole Role 
				{
                    get { return AccessibleRole.SpinButton; }
				}

                #region State

                /// <summary>
				/// Overridden. See <see cref="AccessibleObject.State"/> for more information.
				/// </summary>
				public override AccessibleStates State
				{
					get 
					{
						// Invisible without an element; availability comes from the element if
						// disabled, otherwise from the parent's read-only and unavailable states.
						AccessibleStates state = AccessibleStates.None;
						UIElement elem = this.UIElement;
						
						//Invisible if no element or zero-sized element.
						if (elem == null || elem.Rect.IsEmpty)
							state |= AccessibleStates.Invisible;

						//Make unavailable if element or parentt is unavailable/read-only
						//
						if (elem != null && !elem.Enabled)
							state |= AccessibleStates.Unavailable;
						else
						{
							AccessibleStates parentState = this.Parent.State;

							if ((parentState & AccessibleStates.ReadOnly) != 0)
								state |= AccessibleStates.ReadOnly;

							if ((parentState & AccessibleStates.Unavailable) != 0)
								state |= AccessibleStates.Unavailable;
						}

						return state;
                    }
                }
                #endregion State

                #endregion //Overrides

                #region Private Properties

                /// <summary>
                /// The wrapper is created lazily, but its accessible object is what is returned to
                /// clients.
                /// </summary>
                private AccessibleObject MoreButton
                {
                    get
                    {
                        if (this.buttonMore == null)
                            this.buttonMore = new SpinButtonItemAccessibleObject(this, true);

                        return this.buttonMore.AccessibleObject;
                    }
                }


                private AccessibleObject LessButton
                {
                    get
                    {
                        if (this.buttonLess == null)
                            this.buttonLess = new SpinButtonItemAccessibleObject(this, false);

                        return this.buttonLess.AccessibleObject;
                    }
                }

                #endregion //Private Properties				
                #endregion //Properties

                #region Nested Class for Button Items

				/// <summary>
				/// Accessibility object used to describe UI elements that are portions of the spin button.
				/// (i.e. spin more and spin less).
				/// </summary>
				internal class SpinButtonItemAccessibleObject : AccessibleObjectWrapper
				{
					#region Member Variables

					/// <summary>
					/// Distinguishes the increment item from the decrement item; every query passes
					/// this flag to the parent spin object.
					/// </summary>
					private bool isMoreButton;
					private SpinButtonAccessibleObject parent;

					#endregion //Member Variables

					#region Constructor

					/// <summary>
					/// Creates an instance of a SpinItemAccessibleObject.
					/// </summary>
					/// <param name="parent">The parent accessibility object.</param>
					/// <param name="isMoreButton">True if this represents the MoreButton.</param>
					internal SpinButtonItemAccessibleObject(SpinButtonAccessibleObject parent, bool isMoreButton)
					{
						this.parent = parent;
						this.isMoreButton = isMoreButton;
					}		


					#endregion //Constructor

					#region Methods

					#region Overrides

					protected override Control GetMarshallingControl()
					{
						return this.parent.MarshallingControl;
					}
					#endregion //Overrides

					#endregion

					#region Properties

					#region Overrides

					#region Role

					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.Role"/> for more information.
					/// </summary>
					public override AccessibleRole Role 
					{
						get 
						{
							return AccessibleRole.PushButton;
						}
					}
					#endregion //Role

					#region Parent

					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.Parent"/> for more information.
					/// </summary>
					public override AccessibleObject Parent 
					{
						get 
						{
							return this.parent.AccessibleObject;
						}
					}
					#endregion //Parent

					#region Name
					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.Name"/> for more information.
					/// </summary>
					public override string Name
					{
						get 
						{
							// An explicit name wins; otherwise it names the increment or decrement
							// action.
							string name = base.Name;

							if (name == null)
							{
								if (this.isMoreButton)
									name = SR.GetString("AccessibleActionSpinIncrement");
								else
									name = SR.GetString("AccessibleActionSpinDecrement");
							}
                            return name;
						}
						set
						{
							base.Name = value;
						}
					}
					#endregion Name

					#region Bounds

					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.Bounds"/> for more information.
					/// </summary>
					public override Rectangle Bounds
					{
						get
						{
							// The parent supplies this item's element; without a usable element or
							// control the bounds are empty.
							UIElement elem = this.parent.GetSpinElement(this.isMoreButton);

							if (elem != null)
							{
								Control c = elem.Control;
								if (c != null && !c.IsDisposed && !c.Disposing)
									return c.RectangleToScreen(elem.Rect);
							}
							return Rectangle.Empty;
						}
					}

					#endregion Bounds

					#region State

					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.State"/> for more information.
					/// </summary>
					public override AccessibleStates State
					{
						get 
						{
							// A disabled element or a parent that cannot spin in this direction
							// makes the item unavailable; otherwise it inherits read-only and
							// unavailable from the parent.
							AccessibleStates state = AccessibleStates.None;
							UIElement elem = this.parent.GetSpinElement(this.isMoreButton);

							//Invisible if no element or zero-sized element.
							if (elem == null || elem.Rect.IsEmpty)
								state |= AccessibleStates.Invisible;

							//Make unavailable if element or parentt is unavailable/read-only
							//
							if (elem != null && !elem.Enabled)
								state |= AccessibleStates.Unavailable;
							else if (!this.parent.CanSpin(this.isMoreButton))
								state |= AccessibleStates.Unavailable;
							else
							{
								AccessibleStates parentState = this.parent.State;

								if ((parentState & AccessibleStates.ReadOnly) != 0)
									state |= AccessibleStates.ReadOnly;

								if ((parentState & AccessibleStates.Unavailable) != 0)
									state |= AccessibleStates.Unavailable;
							}

                            return state;
						}
                    }

					#endregion //State

					#region DefaultAction
					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.DefaultAction"/> for more information.
					/// </summary>
					public override string DefaultAction 
					{
						get	
						{
                            return this.isMoreButton ? SR.GetString("AccessibleActionSpinIncrement") : SR.GetString("AccessibleActionSpinDecrement");
                        }
					}
					#endregion //DefaultAction
					#endregion //Overrides

					#endregion //Properties

					#region Methods

					#region Overrides
					#region DoDefaultAction

					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.DoDefaultAction"/> for more information.
					/// </summary>
					public override void DoDefaultAction()
					{
						// Invoking asks the parent spin object to spin in this item's direction.
						this.parent.DoDefaultAction(this.isMoreButton);
					}

					/// <summary>
					/// Overridden. See <see cref="AccessibleObject.Navigate"/> for more information.
					/// </summary>
					/// <param name="direction">A <see cref="AccessibleNavigation"/> value that specifies the direction to navigate.</param>
					public override AccessibleObject Navigate(AccessibleNavigation direction)
					{
						// The increment item comes first: Up or Previous from the decrement item
						// reaches it, and Down or Next from the increment item reaches the
						// decrement item.
						switch(direction)
						{
							case AccessibleNavigation.Up:
							case AccessibleNavigation.Previous:
								return this.isMoreButton ? null : this.parent.GetChild(0);
							case AccessibleNavigation.Down:
							case AccessibleNavigation.Next:
								return this.isMoreButton ? this.parent.GetChild(1) : null;
							case AccessibleNavigation.LastChild:                                
							default:
                                return null;
                        }
                    }
					#endregion //DoDefaultAction

					#region CanPerformDefaultAction

					protected override bool CanPerformDefaultAction
					{
						get 
						{
							// A direction that cannot spin blocks the action before the base
							// check.
							if(!this.parent.CanSpin(this.isMoreButton))
								return false;

							return base.CanPerformDefaultAction;
						}
					}
					#endregion //CanPerformDefaultAction
					#endregion //Overrides

					#endregion //Methods
				}	
				#endregion //Nested Class for Button Items
			}		

			/// <summary>
			/// Accessibility object for editor's value list (i.e. ValueList or DropDown).
			/// </summary>
			protected class ValueListAccessibleObject : EditorChildAccessibleObject
			{
				#region Member Variables

                /// <summary>
                /// Item objects cached by position, so repeated requests return the same object;
                /// entries stay null until first requested.
                /// </summary>
                private System.Collections.Generic.List<ValueListItemAccessibleObject> listItems; 

				#endregion //Member Variables

				#region Constructor

                public ValueListAccessibleObject(EmbeddableEditorAccessibleObject parent)
					: base(parent)
				{
				}
				#endregion //Constructor

                #region Properties


                #region Overrides

                #region Bounds

                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.Bounds"/> for more information.
                /// </summary>
                public override Rectangle Bounds
                {
                    get
                    {
						// The list reports no bounds of its own.
						return Rectangle.Empty;
                    }
                }
                #endregion //Bounds

                #region Role

                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.Role"/> for more information.
                /// </summary>
                public override AccessibleRole Role
                {
                    get
                    {
                        return AccessibleRole.List;
                    }
                }
                #endregion //Role

                #endregion //Overrides

                #endregion //Properties

                #region Methods

                #region Overrides

                #region GetChildCount

                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.GetChildCount"/> for more information.
                /// </summary>
                /// <returns>The number of items in the ValueList or DropDown.</returns>
                public override int GetChildCount()
                {
					EmbeddableEditorAccessibleObject parent =this.InternalParent;
					IValueList valueList = parent.ValueList;

					// Without a value list the count is zero.
					return valueList == null ? 0 : valueList.ItemCount;
                }
                #endregion //GetChildCount

                #region GetSelected, GetFocused

                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.GetFocused"/> for more information.
                /// </summary>
                /// <returns>Null. When this method is overridden in a derived class, it returns the accessible object that has the keyboard focus.</returns>
                public override AccessibleObject GetFocused()
                {
                    return null;
                }

                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.GetSelected"/> for more information.
                /// </summary>
                public override AccessibleObject GetSelected()
                {
					// A selection is reported only while this context is being edited and the
					// value list has a non-negative selected index.
					EmbeddableEditorAccessibleObject parent = this.InternalParent;
					if (parent != null && parent.IsInEditMode)
					{
						IValueList valueList = parent.ValueList;
                        int index = valueList != null ? valueList.SelectedItemIndex : -1;

                        if (valueList != null && index >= 0)
							return this.GetChild(index);
					}

                    return null;
                }

                #endregion //GetSelected, GetFocused

                #region GetChild

                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.GetChild"/> for more information.
                /// </summary>
                public override AccessibleObject GetChild(int index)
                {
                    // For example, with ten cached items and a list that shrank to six, a request
                    // for index 4 trims entries six to nine, then reuses or creates item 4;
                    // out-of-range indexes give null.
                    if (index < 0)
                        return null;

                    //Get the valuelist
					EmbeddableEditorAccessibleObject parent = this.InternalParent;
					if (parent == null)
						return null;

					IValueList valueList = parent.ValueList;
					if (valueList == null)
						return null;

					int itemCount = valueList.ItemCount;
                    if (index >= itemCount)
                        return null;

					//Now get the child accessible object and maintain the cache
                    if (this.listItems == null)
                    {
                        this.listItems = new System.Collections.Generic.List<ValueListItemAccessibleObject>(30);
                    }
                    else if (this.listItems.Count > itemCount)
                    {
                        int offset = this.listItems.Count - itemCount;
                        this.listItems.RemoveRange(itemCount, offset);
                    }

                    // The cache is padded with nulls up to the requested index so the index can be
                    // assigned directly.
                    for (int i = this.listItems.Count; i <= index; ++i)
                        this.listItems.Add(null);

                    if( null == this.listItems[ index ])
                        this.listItems[index] = new ValueListItemAccessibleObject(this, index);

                    return this.listItems[index].AccessibleObject;
                }
                #endregion //GetChild

                #region Name
                /// <summary>
                /// Overridden. See <see cref="AccessibleObject.Name"/> for more information.
                /// </summary>
                public override string Name
                {
                    get
                    {
                        string name = base.Name;

                        if (name == null)
                            name = SR.GetString("AccessibleNameValueList");

                        return name;
                    }
                    set
                    {
                        base.Name = value;
                    }
                }
                #endregion

				#endregion //Overrides

                #region Protected/Internal

                /// <summary>
                /// Item names come from the value list's text, or null when the list or the index
                /// is unavailable.
                /// </summary>
                internal string GetChildItemName(int index)
                {
                    EmbeddableEditorAccessibleObject parent = this.InternalParent;
                    if (parent == null)
                        return null;

                    IValueList valueList = parent.ValueList;
                    if (valueList == null)
                        return null;

                    if (index >= valueList.ItemCount)
                        return null;

                    return valueList.GetText(index);
                }

                /// <summary>
                /// Selecting an item first enters edit mode, then sets the value list's selected
                /// index; an index past the end is ignored.
                /// </summary>
                internal void DoDefaultAction(int index)
                {
                    EmbeddableEditorAccessibleObject parent = this.InternalParent;
                    if (parent == null || !parent.EnterEditMode())
                        return;

                    IValueList valueList = parent.ValueList;
                    if (valueList == null)
                        return;

                    int count = valueList.ItemCount;
                    if (index >= count)
                        return;

                    valueList.SelectedItemIndex = index;
                }

                /// <summary>
                /// Only a ValueList with a check box style other than None counts as showing check
                /// boxes.
                /// </summary>
                internal bool IsDisplayingCheckBoxes()
                {
                    EmbeddableEditorAccessibleObject parent = this.InternalParent;
                    if (parent == null)
                        return false;

                    ValueList valueList = parent.ValueList as ValueList;
                    if (valueList == null)
                        return false;

                    return valueList.CheckBoxStyle != CheckStyle.None;
                }

                #endregion //Protected/Internal

                #endregion //Methods

                #region Internal Classes

                internal class ValueListItemAccessibleObject : AccessibleObjectWrapper
                {
                    #region Constructor

                    /// <summary>
                    /// Each item remembers its position, which drives its name, selection and
                    /// navigation.
                    /// </summary>
                    internal ValueListItemAccessibleObject(ValueListAccessibleObject parent, int index)
                    {
                        this.parent = parent;
                        this.index = index;
                    }

                    #endregion //Constructor

                    #region Properties

                    #region Private/Internal

                    internal int Index
                    {
                        get
                        {
                            return this.index;
                        }
                    }

                    #endregion //Private/Internal

                    #region Public

                    #region Overrides

                    #region GetMarshallingControl

                    protected override Control GetMarshallingControl()
                    {
                        return this.parent.MarshallingControl;
                    }

                    #endregion //GetMarshallingControl

                    #region Parent

                    /// <summary>
                    /// Overridden. See <see cref="AccessibleObject.Parent"/> for more information.
                    /// </summary>
                    public override AccessibleObject Parent
                    {
                        get
                        {
                            return this.parent.AccessibleObject;
                        }
                    }

                    #endregion //Parent

                    #region Bounds

                    /// <summary>
                    /// Overridden. See <see cref="AccessibleObject.Bounds"/> for more information.
                    /// </summary>
                    public override Rectangle Bounds
                    {
                        get
                        {
                            return Rectangle.Empty;
                        }
                    }

                    #endregion //Bounds

                    #region GetChildCount

                    /// <summary>
                    /// Overridden. See <see cref="AccessibleObject.GetChildCount"/> for more information.
                    /// </summary>
                    public override int GetChildCount()
                    {
                        return 0;
                    }

                    #endregion //GetChildCount

                    #region Role

                    /// <summary>
                    /// Overridden. See <see cref="AccessibleObject.Role"/> for more information.
                    /// </summary>
                    public override AccessibleRole Role
                    {
                        get
                        {
                            // Items are reported as check buttons when the list shows check boxes,
                            // otherwise as list items.
                            if (this.parent != null && this.parent.IsDisplayingCheckBoxes())
                                return AccessibleRole.CheckButton;

                            return AccessibleRole.ListItem;
                        }
                    }
                    #endregion //Role

                    #region State

                    /// <summary>
                    /// Overridden. See <see cref="AccessibleObject.State"/> for more information.
                    /// </summary>
                    public override AccessibleStates State
                    {
                        get
                        {
                            // Items always report invisible, selectable and focusable; Selected is
                            // added when the parent's selected object is this one, which works
                            // because the parent reuses cached item objects.
                            AccessibleStates state = AccessibleStates.Invisible;
                            state |= AccessibleStates.Selectable;
                            state |= AccessibleStates.Focusable;

                            if (this.parent.GetSelected() == this.AccessibleObject)
                                state |= AccessibleStates.Selected;

                            return state;
                        }
                    }

                    #endregion //State

                    #region Name

                    /// <summary>
                    /// Overridden. See <see cref="AccessibleObject.Name"/> for more information.
                    /// </summary>
                    public override string Name
                    {
                        get
                        {
                            string name = base.Name;

                            // An explicit name wins; otherwise the value list text at this index.
                            if (name == null)
                                name = this.parent.GetChildItemName(this.index);

                            return name;
                        }
                        set
                        {
                            base.Name = value;
                        }
                    }

                    #endregion //Name

                    #region Navigate

                    /// <summary>
                    /// Overridden, See <see cref="AccessibleObject.Navigate"/> for more information.
                    /// </summary>
                    public override AccessibleObject Navigate(AccessibleNavigation direction)
                    {
                        // Only previous and next move between items; the first item has no
                        // previous and the last has no next.
                        switch (direction)
                        {
                            case AccessibleNavigation.Up:
                            case AccessibleNavigation.Down:
                            case AccessibleNavigation.Left:
                            case AccessibleNavigation.Right:
                            case AccessibleNavigation.FirstChild:
                            case AccessibleNavigation.LastChild:
                                return null;

                            case AccessibleNavigation.Previous:
                                if (this.Index == 0)
                                    return null;

                                return this.Parent.GetChild(this.Index - 1);

                            case AccessibleNavigation.Next:
                                if (this.Index == this.parent.GetChildCount() - 1)
                                    return null;

                                return this.Parent.GetChild(this.Index + 1);

                            default:
                                return base.Navigate(direction);
                        }
                    }
                    #endregion //Navigate

                    #region DefaultAction

                    public override string DefaultAction
                    {
                        get
                        {
                            return SR.GetString("AccessibleActionSelectValueListItem");
                        }
                    }
                    #endregion //DefaultAction
                    #region DoDefaultAction

                    /// <summary>
                    /// Overridden. See <see cref="AccessibleObject.DoDefaultAction"/> for more information.
                    /// </summary>
                    public override void DoDefaultAction()
                    {
                        // Invoking selects this item's index through the parent, which enters edit
                        // mode first.
                        this.parent.DoDefaultAction(this.index);
                    }
                    #endregion //DoDefaultAction

                    #region CanPerformDefaultAction

                    protected override bool CanPerformDefaultAction
                    {
                        get
                        {
                            // The editor's accessibility object must allow its default action
                            // before an item may.
                            if (!this.parent.InternalParent.CanPerformDefaultAction)
                                return false;

                            return base.CanPerformDefaultAction;
                        }
                    }

                    #endregion //CanPerformDefaultAction

                    #endregion //Overrides
                    #endregion //Public
                    #endregion //Properties

                    #region Member Variables

                    private ValueListAccessibleObject parent;
                    private int index;

                    #endregion //Member Variables
                }
                #endregion //Internal Classes
            }
            #endregion //Other Nested Classes
        }
        #endregion //EmbeddableEditorAccessibleObject class

        #region EmbeddableEditorSizeInfo struct

        /// <summary>
        /// EmbeddableEditorSizeInfo
        /// </summary>
        /// <seealso cref="GetSize"/>
        protected internal struct EditorSizeInfo
        {
            private EmbeddableEditorOwnerBase owner;
            private Object ownerContext;
            private bool valueOnly;
            private bool full;
            private bool includeBorders;
            private int maxTextWidth;
            private int maxHeight;
            private bool isToolTip;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="owner"></param>
            /// <param name="ownerContext"></param>
            /// <param name="valueOnly"></param>
            /// <param name="full"></param>
            /// <param name="includeBorders"></param>
            /// <param name="isToolTip"></param>
            public EditorSizeInfo(EmbeddableEditorOwnerBase owner, Object ownerContext, bool valueOnly, bool full, bool includeBorders, bool isToolTip)
            {
                // Limits start at zero; only the GetSize overloads that take them assign
                // MaxTextWidth and MaxHeight afterwards.
                this.ownerContext = ownerContext;
                this.owner = owner;
                this.valueOnly = valueOnly;
                this.full = full;
                this.includeBorders = includeBorders;
                this.isToolTip = isToolTip;

                this.maxHeight = 0;
                this.maxTextWidth = 0;
            }

            /// <summary>
            /// Owner.
            /// </summary>
            public EmbeddableEditorOwnerBase Owner
            {
                get
                {
                    return this.owner;
                }
            }

            /// <summary>
            /// Owner context.
            /// </summary>
            public Object OwnerContext
            {
                get
                {
                    return this.ownerContext;
                }
            }

            /// <summary>
            /// Determines whether the value should be included. True if no value area.
            /// </summary>
            public bool ValueOnly
            {
                get
                {
                    return this.valueOnly;
                }
            }

            /// <summary>
            /// Determines whether the psace for the value should be included.
            /// </summary>
            public bool Full
            {
                get
                {
                    return this.full;
                }
            }

            /// <summary>
            /// Determines whether borders should be included.
            /// </summary>
            public bool IncludeBorders
            {
                get
                {
                    return this.includeBorders;
                }
            }

            /// <summary>
            /// Maximum width for the value to wrap at.  In embedded cases, this is the width of the grid column.
            /// </summary>
            public int MaxTextWidth
            {
                get
                {
                    return this.maxTextWidth;
                }
                // Settable so GetSize overloads can add a width limit after construction.
                set
                {
                    this.maxTextWidth = value;
                }
            }

            /// <summary>
            /// Maximum height for the value to return.  This is used in embedded cases because the calling code doesn't 
            /// know the row height, and so we return the default size and handle cropping.
            /// </summary>
            public int MaxHeight
            {
                get
                {
                    return this.maxHeight;
                }
                set
                {
                    // Settable so the height overload of GetSize can add a limit after
                    // construction.
                    this.maxHeight = value;
                }
            }

            /// <summary>
            /// Determines whether the size is for a tooltip.
            /// </summary>
            public bool IsToolTip
            {
                get
                {
                    return this.isToolTip;
                }
            }
        }

        #endregion EmbeddableEditorSizeInfo struct

        /// <summary>
        /// Base class for editor converters.
        /// </summary>
        public class EmbeddableEditorComponentConverter : ReferenceConverter
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public EmbeddableEditorComponentConverter(Type type) : base(type) { }

            /// <summary>
            /// Returns true if the specified value is allowed.
            /// </summary>
            /// <param name="context">service provider</param>
            /// <param name="value">value to test</param>
            protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
            {
                // Same rule as the control converter but for any Component: null is allowed,
                // otherwise it must implement IProvidesEmbeddableEditor and a context must be
                // present.
                if (value == null)
                    return true;
                Component c = value as Component;
                if (c == null)
                    return false;
                if (context == null)
                    return false;
                IProvidesEmbeddableEditor ped = c as IProvidesEmbeddableEditor;
                if (ped == null)
                    return false;
                return true;
            }
        }

		#region GdiTextMeasurementCacheContext class

        /// <summary>
        /// Dictionary key for cached measurements; two keys match only when text, flags, font and
        /// graphics all compare equal.
        /// </summary>
        private class GdiTextMeasurementCacheContext
        {
            #region Member Variables

            private string text;
            private Font font;
            GdiDrawStringFlags gdiDrawStringFlags;
            Graphics graphics;

            #endregion //Member Variables

            #region Constructor

            internal GdiTextMeasurementCacheContext(Graphics graphics, string text, Font font, GdiDrawStringFlags gdiDrawStringFlags)
            {
                this.text = text;
                this.font = font;
                this.gdiDrawStringFlags = gdiDrawStringFlags;
                this.graphics = graphics;
            }

            #endregion //Constructor

            #region Base class overrides
            /// <summary>
            /// Overridden. Returns a hashcode for this instance.
            /// </summary>
            /// <returns>A hash code.</returns>
            /// <seealso cref="System.Object.GetHashCode()"/>
            public override int GetHashCode()
            {
                // Each field's hash is shifted by a different amount and combined, so equal keys
                // always produce equal hashes.
                return this.text.GetHashCode() |
                       this.font.GetHashCode() << 8 |
                       this.gdiDrawStringFlags.GetHashCode() << 16 |
                       this.graphics.GetHashCode() << 24;
            }

            /// <summary>
            /// Overridden. Determines whether the specified System.Object is equal to the current Infragistics.win.EmbeddableEditorBase.GdiTextMeasurementCacheContext
            /// </summary>
            /// <param name="obj">The System.Object to compare with the current Infragistics.win.EmbeddableEditorBase.GdiTextMeasurementCacheContext.</param>
            /// <returns>true if the specified System.Object is equal to the current Infragistics.win.EmbeddableEditorBase.GdiTextMeasurementCacheContext; otherwise, false.</returns>
            /// <seealso cref="System.Object.Equals(System.Object)"/>
            public override bool Equals(object obj)
            {
                if ((object)this == obj)
                    return true;
                GdiTextMeasurementCacheContext trd = obj as GdiTextMeasurementCacheContext;
                if (trd == null)
                    return false;
                // Text is compared with string.Compare, flags by value, the font with Font.Equals,
                // and the graphics with Equals, so cached sizes are found only for a matching
                // graphics object.
                return string.Compare(this.text, trd.text) == 0 &&
                    this.gdiDrawStringFlags == trd.gdiDrawStringFlags && 
                    this.font.Equals(trd.font) && 
                    this.graphics.Equals(trd.graphics);
            }
            #endregion //Base class overrides
        }
        #endregion
    }
    #endregion EmbeddableEditorBase Class
}
