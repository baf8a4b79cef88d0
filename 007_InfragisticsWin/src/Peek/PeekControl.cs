/*
 * Shows a callout-shaped popup next to an item that an IPeekOwner describes: an optional caption
 * row rendered by an embedded formatted-link editor, a content control, and a tail pointing at the
 * owner's exclusion rectangle. Assigning PeekOwner subscribes to the owner's UpdatePeek and the
 * content's SizeChanged events, then UpdateSize derives the control size from caption, content,
 * margins and tail allowance. ShowPeek opens the control through DropDownManager. Each resize then
 * rebuilds the outline path, caption and content rectangles, and the clipping region. Optional
 * auto-hide pairs a 100 ms polling timer with a close-up timer that hides the peek once the cursor
 * has left the watched areas for AutoHideDelay milliseconds.
 */
#region Using directives

using Infragistics.Win.FormattedLinkLabel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Peek.UIElements;

#endregion // Using directives

namespace Infragistics.Win.Peek
{
	/// <summary>
	/// A PeekOwner must be assigned before ShowPeek() or HidePeek() can act. Most sizing and layout
	/// methods read peekOwner without checking it, so they are only reached from paths that have
	/// already tested it.
	/// </summary>
	[ToolboxItem(false)]
	public class PeekControl : EditorButtonControlBase, IUltraControl, IProvidesEmbeddableEditor
	{

        #region Fields declarations

        /// <summary>
        /// Pixels reserved for the tail on each side of the axis that faces the item. UpdateSize
        /// adds 2 * 11 = 22 to the height for Above/Below, or to the width for Left/Right, and
        /// CreateRegionPathAndRects removes the same 22 before laying out the caption and content.
        /// </summary>
        private const int TAILDSIZE = 11;
        private const float SHORTEXTENT = 16;
        /// <summary>
        /// Created on first read of ControlUIElement and kept for the control's lifetime.
        /// </summary>
        private ControlUIElementBase mainElement;
        /// <summary>
        /// Changed only through the PeekOwner setter, so the unhook, hook and resize steps always
        /// run around a change.
        /// </summary>
        private IPeekOwner peekOwner;
        /// <summary>
        /// Screen rectangles in which the cursor keeps the peek open. AddAutoHideHook rebuilds the
        /// list on every show, with the exclusion rect first and the drop-down's screen rect
        /// second.
        /// </summary>
        private List<Rectangle> autoHideRects = new List<Rectangle>();
        private bool autoHideEnabled;
        /// <summary>
        /// Ticks every 100 ms while auto-hide is active and turns closeUpTimer on or off. Both
        /// timers are created in AddAutoHideHook and released together in RemoveAutoHideHook.
        /// </summary>
        private Timer pollingTimer;
        private Timer closeUpTimer;
        /// <summary>
        /// Host form found lazily by GetTimerState and cached until RemoveAutoHideHook clears it.
        /// </summary>
        private Form form;
        /// <summary>
        /// The content control whose SizeChanged event is subscribed. It is stored separately from
        /// peekOwner.Content so that UnhookEvents detaches from the same instance even if the owner
        /// later returns a different control.
        /// </summary>
        private Control hookedContent;
        /// <summary>
        /// Outline used for painting. This control owns it: the RenderPath setter disposes the
        /// previous path, and Dispose releases the last one.
        /// </summary>
        private GraphicsPath renderPath;
        private Region formRegion;
        /// <summary>
        /// Side of the exclusion rect that DropDownManager actually chose. It can differ from the
        /// preferred location and decides which edge carries the tail.
        /// </summary>
        private DropDownPosition actualDropDownPosition;
        /// <summary>
        /// Screen rectangle returned by DropDownManager.CalculateDropRect. It stays empty until the
        /// first show, and UpdateUI does nothing while it is empty.
        /// </summary>
        private Rectangle actualDropRect;
        /// <summary>
        /// Client-coordinate area for the hosted content, computed by CreateRegionPathAndRects
        /// after margins and caption are subtracted.
        /// </summary>
        private Rectangle contentRect;
        /// <summary>
        /// Client-coordinate caption area. It is Rectangle.Empty when OwnerHasCaption returns
        /// false.
        /// </summary>
        private Rectangle captionRect;
        private PeekCaptionEditor editor;
        private PeekEditorOwner editorOwner;
        /// <summary>
        /// Position requested before DropDownManager adjusted it. ShowHelper uses its location when
        /// opening or repositioning the drop-down.
        /// </summary>
        private Rectangle requestedRect;
        /// <summary>
        /// Optional role names. A null or empty value falls back to "PeekControl" or "PeekCaption"
        /// in PeekUIRole and PeekCaptionUIRole.
        /// </summary>
        private string peekRoleName, captionRoleName;
        /// <summary>
        /// Role supplied by the three-argument constructor. When it is null, CreateComponentRole
        /// builds a PeekControlRole instead.
        /// </summary>
        private ComponentRole componentRole;
        /// <summary>
        /// Preferred location seen by the last UpdateSize. CalculateActualDropRect compares it with
        /// the owner's current value to detect that the tail allowance has moved to the other axis.
        /// </summary>
        private PeekLocation lastPeekLocation;
        #endregion // Fields declarations

        #region Constructor

        /// <summary>
        /// Leaves the role fields null, so the default role and the default role names apply.
        /// </summary>
        public PeekControl()
        {
        }

        /// <summary>
        /// Lets a host share its own component role and role names. Any argument may be null; the
        /// getters and CreateComponentRole then fall back to the defaults.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public PeekControl(ComponentRole componentRole, string peekRoleName, string captionRoleName)
        {
            this.componentRole = componentRole;
            this.peekRoleName = peekRoleName;
            this.captionRoleName = captionRoleName;
        }

        #endregion

        #region ControlUIElement

        /// <summary>
        /// Creates the PeekUIElement on first access, so every caller shares one element tree.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
			get
			{
				if (this.mainElement == null)
				{
					this.mainElement = new PeekUIElement(this);
				}

				return this.mainElement;
			}
		}

        #endregion // ControlUIElement

        #region Accessibility

        /// <summary>
        /// Returns the accessible object that exposes the control and its UI element tree.
        /// </summary>
        protected override AccessibleObject CreateAccessibilityInstance()
        {
            return new PeekControlAccessibleObject(this);
        }

        /// <summary>
        /// Accessiblity class for the <see cref="PeekControl"/> class.
        /// </summary>
        private class PeekControlAccessibleObject : Control.ControlAccessibleObject
        {
            /// <summary>
            /// Accessible object for the main UI element. It answers hit tests that the
            /// control-level object cannot resolve.
            /// </summary>
            private AccessibleObject mainElementAccessibleObject;

            #region Constructor

            /// <summary>
            /// Reports the peek as a Window, both on the control and on the element-level
            /// accessible object.
            /// </summary>
            internal PeekControlAccessibleObject(PeekControl peekControl)
                : base(peekControl)
            {
                peekControl.AccessibleRole = AccessibleRole.Window;
                this.mainElementAccessibleObject = new UIElementAccessibleObject(peekControl.ControlUIElement, AccessibleRole.Window).AccessibleObject;
            }

            #endregion Constructor

            #region HitTest

            /// <summary>
            /// When the standard hit test finds only this object or nothing, the query is passed to
            /// the UI element tree, so elements drawn inside the control can be reached by
            /// accessibility tools.
            /// </summary>
            public override AccessibleObject HitTest(int x, int y)
            {
                AccessibleObject ao = base.HitTest(x, y);

                if (ao == this || ao == null)
                    ao = this.mainElementAccessibleObject.HitTest(x, y);

                return ao;
            }

            #endregion //HitTest
        }

        #endregion // Accessibility

        #region Appearance

        /// <summary>
        /// Returns the injected role when there is one, otherwise a new PeekControlRole bound to
        /// this control.
        /// </summary>
        protected override ComponentRole CreateComponentRole()
        {
            if (componentRole != null)
                return componentRole;
            
            return new PeekControlRole(this);
        }

        /// <summary>
        /// Component role for the <see cref="PeekControl"/> class.
        /// </summary>
        protected internal class PeekControlRole : UltraControlRole
        {
            /// <summary>
            /// Index of the main role among those listed by GetRoleNames.
            /// </summary>
            internal const int MainRoleIndex = 0;
            internal const int PropertyBorderStyle = 0;

            /// <summary>
            /// Reserves two cache slots, one for each role name returned by GetRoleNames.
            /// </summary>
            public PeekControlRole(UltraControlBase control)
                : base(control, "PeekControl")
            {
                this.PropertiesCacheCount = 2;
            }

            /// <summary>
            /// The two names listed here are the defaults that PeekUIRole and PeekCaptionUIRole
            /// look up when no custom role names were passed in.
            /// </summary>
            protected override string[] GetRoleNames()
            {
                return new string[] { "PeekControl", "PeekCaption" };
            }
        }

        #endregion // Appearance

        #region CreateParams

        protected override CreateParams CreateParams
        {
            get
            {
                // Starts from the base styles and clears a single bit before returning them, so
                // child windows are no longer excluded from this control's paint area.
                CreateParams cp = base.CreateParams;

                // Turns off the clip-children window style bit.
                cp.Style &= ~0x2000000;

                return cp;
            }
        }

        #endregion // CreateParams

        #region Dispose

        /// <summary>
        /// Disposes the base first, then detaches from the owner and content events, releases the
        /// render path and the editor. When formRegion is set, the host form's Region is cleared
        /// before that region is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                UnhookEvents();

                if (this.renderPath != null)
                {
                    this.renderPath.Dispose();
                    this.renderPath = null;
                }

                if (formRegion != null)
                {
                    Form form = this.FindForm();
                    if (null != form)
                        form.Region = null;

                    this.formRegion.Dispose();
                    this.formRegion = null;
                }

                if (editor != null)
                {
                    this.editor.Dispose();
                    this.editor = null;
                }
            }
        }

        #endregion // Dispose

        #region Text

        /// <summary>
        /// While an owner is assigned, the getter returns the owner's Caption and ignores the
        /// stored base text. The setter still stores its value, which the getter shows again only
        /// when no owner is assigned.
        /// </summary>
        public override string Text
        {
            get
            {
                if (peekOwner != null)
                    return peekOwner.Caption;

                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        #endregion // Text

        #region EditorControlBase

        /// <summary>
        /// Only the internal caption editor is used. The external-editor members below report none.
        /// </summary>
        protected override EmbeddableEditorButtonBase InternalEditor
        {
            get { return this.Editor; }
        }

        protected override bool HasInternalEditor
        {
            get { return this.editor != null; }
        }

        protected override EmbeddableEditorButtonBase ExternalEditor
        {
            get { return null; }
        }

        protected override bool HasExternalEditor
        {
            get { return false; }
        }

        /// <summary>
        /// Supplies the lazily created PeekEditorOwner to the editor base.
        /// </summary>
        protected override EmbeddableEditorOwnerBase EditorOwner
        {
            get { return this.EditorOwnerInternal; }
        }

        #endregion // EditorControlBase

        #region Events

        /// <summary>
        /// Each of these overrides forwards the event to the UI element tree through
        /// Utilities.ProcessEvent before the base class raises the public event, so elements see
        /// the event first.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.Click,
                e);

            base.OnClick(e);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.DoubleClick,
                e);

            base.OnDoubleClick(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.FontChanged,
                e);

            base.OnFontChanged(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.GotFocus,
                e);

            base.OnGotFocus(e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.LostFocus,
                e);

            base.OnLostFocus(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.MouseDown,
                e);

            base.OnMouseDown(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.MouseEnter,
                e);

            base.OnMouseEnter(e);
        }

        protected override void OnMouseHover(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.MouseHover,
                e);

            base.OnMouseHover(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.MouseLeave,
                e);

            base.OnMouseLeave(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.MouseMove,
                e);

            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.MouseUp,
                e);

            base.OnMouseUp(e);
        }

        protected override void OnResize(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.Resize,
                e);

            base.OnResize(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.VisibleChanged,
                e);

            base.OnVisibleChanged(e);
        }

        #endregion

        #region HidePeek

        /// <summary>
        /// Hides the dropdown's Peek.
        /// </summary>
        public void HidePeek()
        {
            // Closes the drop-down registered for the owner's Owner control. The OnPeekClosed
            // callback registered in ShowHelper then removes the auto-hide timers. This does
            // nothing when no owner is set.
            if (this.peekOwner != null)
                DropDownManager.CloseDropDown(peekOwner.Owner);
        }

        #endregion // HidePeek

        #region ShowPeek

        /// <summary>
        /// Shows the peek for the current <see cref="PeekOwner"/>.
        /// </summary>
        public void ShowPeek()
        {
            // Re-shows for the current owner. The overload throws when PeekOwner is null.
            this.ShowPeek(this.PeekOwner);
        }

        /// <summary>
        /// Shows the peek for the specified owner.
        /// </summary>
        public void ShowPeek(IPeekOwner peekOwner)
        {
            // A null owner is rejected here, before any state changes.
            if (peekOwner == null)
                throw new NullReferenceException("PeekOwner cannot be null");

            // The owner is assigned first so that the events are hooked and the size is recomputed
            // (through OnPeekOwnerChanged) before ShowHelper measures and positions the control.
            this.PeekOwner = peekOwner;
            // false opens a new drop-down instead of repositioning an existing one.
            this.ShowHelper(false);
        }

        #endregion // ShowPeek

        #region Editor

        /// <summary>
        /// Both caption button properties return the editor's collections. While an owner is
        /// assigned, PeekCaptionEditor routes these to the owner's caption button collections.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public EditorButtonsCollection ActualCaptionButtonsLeft
        {
            get { return this.Editor.ButtonsLeftInternal; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public EditorButtonsCollection ActualCaptionButtonsRight
        {
            get { return this.Editor.ButtonsRightInternal; }
        }

        /// <summary>
        /// Creates the caption editor on first use, attached to EditorOwner, and announces it
        /// through OnEditorCreated. Later calls return the same instance until Dispose clears it.
        /// </summary>
        internal PeekCaptionEditor Editor
        {
            get
            {
                if (this.editor == null)
                {
                    this.editor = new PeekCaptionEditor(this.EditorOwner);
                    this.OnEditorCreated(this.editor, true);
                }

                return this.editor;
            }
        }

        /// <summary>
        /// Created once and kept, so the editor and the control always share one owner adapter.
        /// </summary>
        internal PeekEditorOwner EditorOwnerInternal
        {
            get
            {
                if (this.editorOwner == null)
                    this.editorOwner = new PeekEditorOwner(this);

                return this.editorOwner;
            }
        }

        #endregion // Editor

        #region Properties

        internal Rectangle CaptionRect
        {
            get { return this.captionRect; }
        }

        internal Rectangle ContentRect
        {
            get { return this.contentRect; }
        }

        /// <summary>
        /// The object that supplies the content, caption and placement of the peek.
        /// </summary>
        public IPeekOwner PeekOwner
        {
            get { return this.peekOwner; }
            set
            {
                // Assigning the same owner again does nothing. Otherwise OnPeekOwnerChanging runs
                // while the field still holds the old owner, so UnhookEvents detaches from it;
                // OnPeekOwnerChanged runs after the new one is stored.
                if (this.peekOwner != value)
                {
                    this.OnPeekOwnerChanging(value);
                    this.peekOwner = value;
                    this.OnPeekOwnerChanged();
                }
            }
        }

        /// <summary>
        /// Uses the custom caption role name when one was given, otherwise "PeekCaption".
        /// </summary>
        internal UIRole PeekCaptionUIRole
        {
            get { return this.ComponentRole.GetRole(string.IsNullOrEmpty(this.captionRoleName) ? "PeekCaption" : this.captionRoleName); }
        }

        /// <summary>
        /// Uses the custom peek role name when one was given, otherwise "PeekControl".
        /// </summary>
        internal UIRole PeekUIRole
        {
            get { return this.ComponentRole.GetRole(string.IsNullOrEmpty(this.peekRoleName) ? "PeekControl" : this.peekRoleName); }
        }

        /// <summary>
        /// The setter takes ownership of the new path and requests a repaint only for a non-null
        /// value. The previous path is disposed after the field already points at its replacement,
        /// so the field never refers to a disposed path.
        /// </summary>
        internal GraphicsPath RenderPath
        {
            get { return this.renderPath; }
            private set
            {
                GraphicsPath oldPath = this.renderPath;
                this.renderPath = value;

                if (value != null)
                    this.Invalidate();

                if (oldPath != null)
                    oldPath.Dispose();
            }
        }

        #endregion // Properties

        #region Methods

        #region HookEvents

        /// <summary>
        /// Unhooks first so that repeated calls never subscribe the same handlers twice. The
        /// content is captured in hookedContent so that UpdateSize and UnhookEvents work on the
        /// same instance.
        /// </summary>
        private void HookEvents()
        {
            UnhookEvents();

            if (this.peekOwner != null)
            {
                this.peekOwner.UpdatePeek += new EventHandler(OnPeekOwnerUpdatePeek);

                //subscribe to content size changed event
                this.hookedContent = this.peekOwner.Content;
                if (hookedContent != null)
                    this.hookedContent.SizeChanged += new EventHandler(OnContentSizeChanged);
            }
        }

        #endregion // HookEvents

        #region InitializeEditorButtons

        /// <summary>
        /// Attaches every button in the owner's left and right caption collections to this
        /// control's caption editor. A button that belongs to another editor is detached from it
        /// first; an unattached button is registered here; a button already on this editor is left
        /// alone. Returns true when either collection holds at least one button, visible or not.
        /// </summary>
        private bool InitializeEditorButtons()
        {
            PeekCaptionEditor captionEditor = this.Editor;
            bool hasButtons = false;

            PeekCaptionButtonsCollection buttons = this.peekOwner.CaptionButtonsLeft;
            foreach (EditorButtonBase button in buttons)
            {
                if (button.Editor != null && button.Editor != captionEditor)
                    ((PeekCaptionEditor)button.Editor).EditorButtonRemoved(button);

                if (button.Editor == null)
                    captionEditor.OnEditorButtonItemAdded(buttons, new EditorButtonEventArgs(button, null));

                hasButtons = true;
            }

            buttons = this.peekOwner.CaptionButtonsRight;
            foreach (EditorButtonBase button in buttons)
            {
                if (button.Editor != null && button.Editor != captionEditor)
                    ((PeekCaptionEditor)button.Editor).EditorButtonRemoved(button);

                if (button.Editor == null)
                    captionEditor.OnEditorButtonItemAdded(buttons, new EditorButtonEventArgs(button, null));

                hasButtons = true;
            }

            return hasButtons;
        }

        #endregion // InitializeEditorButtons

        #region AutoHide

        /// <summary>
        /// Auto-hide is set up only when AutoHideDelay is positive; a zero or negative delay leaves
        /// the peek open until it is hidden some other way. The close-up timer is created disabled,
        /// with the delay read only when the timer is created, so a changed delay applies only
        /// after RemoveAutoHideHook has released the timer.
        /// </summary>
        private void AddAutoHideHook()
        {
            if (this.peekOwner.AutoHideDelay > 0)
            {
                // Rebuilt on every show so the watched areas follow the current exclusion rect and
                // drop-down position.
                this.autoHideRects.Clear();
                this.autoHideRects.Add(this.peekOwner.ExclusionRect);
                this.autoHideRects.Add(DropDownManager.GetDropDownScreenRect(this.peekOwner.Owner));

                if (this.closeUpTimer == null)
                {
                    this.closeUpTimer = new Timer();
                    this.closeUpTimer.Interval = this.peekOwner.AutoHideDelay;
                    this.closeUpTimer.Tick += new EventHandler(OnCloseUpTimerTick);
                }

                if (this.pollingTimer == null)
                {
                    this.pollingTimer = new Timer();
                    // The polling timer starts at once with a fixed 100 ms interval, independent
                    // of the owner's delay.
                    this.pollingTimer.Interval = 100;
                    this.pollingTimer.Tick += new EventHandler(OnPollingTimerTick);
                    this.pollingTimer.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Stops and releases both timers and forgets the cached form. It runs when the peek
        /// closes, so the next show starts with fresh timers.
        /// </summary>
        private void RemoveAutoHideHook()
        {
            if (this.pollingTimer != null)
            {
                this.pollingTimer.Enabled = false;
                this.pollingTimer.Tick -= new EventHandler(OnPollingTimerTick);
                this.pollingTimer = null;
            }

            if (this.closeUpTimer != null)
            {
                this.closeUpTimer.Enabled = false;
                this.closeUpTimer.Tick -= new EventHandler(OnCloseUpTimerTick);
                this.closeUpTimer = null;
            }

            this.form = null;
        }

        /// <summary>
        /// The close-up countdown runs only while the peek should not stay open. With a 500 ms
        /// delay, the cursor outside both rects and the form inactive, the peek hides about 500 ms
        /// later. Moving back inside disables the timer, and leaving again starts a full 500 ms
        /// wait.
        /// </summary>
        private void OnPollingTimerTick(object sender, EventArgs args)
        {
            this.closeUpTimer.Enabled = !this.GetTimerState();
        }

        /// <summary>
        /// Returns true while the peek should stay open.
        /// </summary>
        private bool GetTimerState()
        {
            // The form lookup is repeated on each tick until it succeeds, and the result is then
            // cached.
            if (this.form == null)
                this.form = Utilities.FindForm(this);

            if (this.form != null && Utilities.IsFormActive(this.form))
                return true;

            Point mousePosition = Control.MousePosition;
            foreach (Rectangle rect in this.autoHideRects)
            {
                if (rect.Contains(mousePosition))
                    return true;
            }

            return false;
        }

        #endregion // AutoHide

        #region OnCloseUpTimer_Tick

        /// <summary>
        /// Fires once the close-up delay has passed with no reason to stay open.
        /// </summary>
        private void OnCloseUpTimerTick(object sender, EventArgs args)
        {
            this.HidePeek();
        }

        #endregion // OnCloseUpTimer_Tick

        #region OnContentSizeChanged

        /// <summary>
        /// A content resize can change the peek's size, and UpdateSize then repositions the
        /// drop-down when the size really changed.
        /// </summary>
        private void OnContentSizeChanged(object sender, EventArgs e)
        {
            this.UpdateSize();
        }

        #endregion // OnContentSizeChanged

        #region OnParentChanged

        /// <summary>
        /// The outline is rebuilt once the control is placed in a parent, so the host form gets its
        /// region. Nothing is rebuilt while PeekOwner is not set.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            Utilities.ProcessEvent(
                this,
                ControlUIElementBase.ProcessEvent.ParentChanged,
                e);

            base.OnParentChanged(e);

            // Unlike UpdateUI, this rebuild does not wait for a calculated drop rect, so the
            // region exists as soon as the control is parented.
            if (Parent != null && this.peekOwner != null)
            {
                this.CreateRegionPathAndRects();
            }
        }

        #endregion // OnParentChanged

        #region OnPeekOwnerChanged

        /// <summary>
        /// HookEvents must run first: UpdateSize does nothing unless hookedContent has been set.
        /// </summary>
        protected virtual void OnPeekOwnerChanged()
        {
            this.HookEvents();

            this.UpdateSize();
        }

        #endregion // OnPeekOwnerChanged

        #region OnPeekOwnerChanging

        /// <summary>
        /// Ends any caption editing and detaches from the old owner while peekOwner still refers to
        /// it.
        /// </summary>
        protected virtual void OnPeekOwnerChanging(IPeekOwner newOwner)
        {
            Editor.ExitEditMode(true, false);
            this.UnhookEvents();
        }
        #endregion // OnPeekOwnerChanging

        #region OnPeekOwnerUpdatePeek

        /// <summary>
        /// The owner signals changed content or caption: editing ends, the size is recomputed, and
        /// the control and its children are repainted.
        /// </summary>
        private void OnPeekOwnerUpdatePeek(object sender, EventArgs e)
        {
            Editor.ExitEditMode(true, false);
            this.UpdateSize();

            this.Invalidate(true);
        }

        #endregion // OnPeekOwnerUpdatePeek

        #region OnPeekClosed

        /// <summary>
        /// Callback registered with DropDownManager in ShowHelper. The timers are removed before
        /// the owner is told the peek has closed.
        /// </summary>
        private void OnPeekClosed(object sender, EventArgs args)
        {
            RemoveAutoHideHook();
            this.PeekOwner.OnPeekClosed();
        }

        #endregion // OnPeekClosed

        #region OnSizeChanged
        
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Layout and region rebuilding need an owner, so a resize without one only updates the
            // base.
            if (this.peekOwner != null)
            {
                 this.UpdateUI();
            }
        }

        #endregion // OnSizeChanged

        #region ResolveAppearance

        /// <summary>
        /// Resolves the appearance of the peek control.
        /// </summary>
        /// <remarks>
        /// <para class="body">If there is not a <see cref="PeekOwner"/> or the owner has not set a particular appearance property 
        /// then this method will return appearance based upon the current theme and look of the application.</para>
        /// </remarks>
        /// <param name="appearance">Resolved appearance will be populated in this parameter.</param>
        internal void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole)
        {
            // The owner resolves first so its values win. The defaults then fill only what is
            // still requested and unset.
            if (this.peekOwner != null)
            {
                this.peekOwner.ResolvePeekAppearance(ref appearance, ref requestedProps, uiRole);
            }

            this.ResolveAppearanceDefaults(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Resolves the appearance defaults.
        /// </summary>
        /// <param name="appearance">Appearance data structure.</param>
        /// <param name="requestedProps">Properties being resolved.</param>
        private void ResolveAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // Each default is applied only when the property is requested and not yet set, and its
            // flag is then cleared so later resolvers skip it. The peek body resolves to a white
            // background, black text and a black border.
            AppearancePropFlags flags;

            flags = AppearancePropFlags.BackColor;
            if (requestedProps.HasFlag(flags) && !appearance.HasPropertyBeenSet(flags))
            {
                appearance.BackColor = Color.White;
                requestedProps = requestedProps & ~flags;
            }

            flags = AppearancePropFlags.ForeColor;
            if (requestedProps.HasFlag(flags) && !appearance.HasPropertyBeenSet(flags))
            {
                appearance.ForeColor = Color.Black;
                requestedProps = requestedProps & ~flags;
            }

            flags = AppearancePropFlags.BorderColor;
            if (requestedProps.HasFlag(flags) && !appearance.HasPropertyBeenSet(flags))
            {
                appearance.BorderColor = Color.Black;
                requestedProps = requestedProps & ~flags;
            }
        }

        internal void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole uiRole)
        {
            // The caption-specific appearance is resolved before the general peek appearance, so
            // caption settings take precedence and the peek settings fill the gaps.
            if (this.peekOwner != null)
            {
                this.peekOwner.ResolvePeekCaptionAppearance(ref appearance, ref requestedProps, uiRole);
                this.peekOwner.ResolvePeekAppearance(ref appearance, ref requestedProps, uiRole);
            }

            this.ResolveCaptionAppearanceDefaults(ref appearance, ref requestedProps);
        }

        /// <summary>
        /// Same rules as the peek defaults, except that the caption border defaults to Transparent,
        /// so no caption frame shows unless someone sets one.
        /// </summary>
        private void ResolveCaptionAppearanceDefaults(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            AppearancePropFlags flags;

            flags = AppearancePropFlags.BackColor;
            if (requestedProps.HasFlag(flags) && !appearance.HasPropertyBeenSet(flags))
            {
                appearance.BackColor = Color.White;
                requestedProps = requestedProps & ~flags;
            }

            flags = AppearancePropFlags.ForeColor;
            if (requestedProps.HasFlag(flags) && !appearance.HasPropertyBeenSet(flags))
            {
                appearance.ForeColor = Color.Black;
                requestedProps = requestedProps & ~flags;
            }

            flags = AppearancePropFlags.BorderColor;
            if (requestedProps.HasFlag(flags) && !appearance.HasPropertyBeenSet(flags))
            {
                appearance.BorderColor = Color.Transparent;
                requestedProps = requestedProps & ~flags;
            }
        }
        #endregion // ResolveAppearance

        #region CalculateActualDropRect and CreateRegionAndPath

        private DropDownPosition CalculateActualDropRect(Rectangle exclusionRect)
        {
            // If the preferred location changed since the last sizing, the tail allowance must
            // move to the other axis, so the size is recomputed before PreferredSize is read.
            if (peekOwner.PreferredLocation != lastPeekLocation)
                UpdateSize();

            Size dropDownSize = this.PreferredSize;

            // Fallback side for any preferred location the switch below does not list.
            DropDownPosition requestedDropDownPosition = DropDownPosition.AboveExclusionRect;

            // MinimumSize is the full preferred size, so DropDownManager should not shrink the
            // peek while fitting it on screen.
            DropDownRepositionInfo repositionInfo = new DropDownRepositionInfo
            {
                GrabHandleLocation = GrabHandleLocation.None,
                LeaveRoomForShadows = false,
                MinimumSize = dropDownSize,
                SplitMonitorAction = SplitMonitorAction.ShiftToMonitorWithExclusionRect
            };

            // The request starts at the exclusion rect's corner and is centred on it along the
            // edge that faces it. For an item at X=200 with width 100 and a peek 180 wide, X
            // becomes 200 + (100 - 180) / 2 = 160. Integer division truncates, so a width of 181
            // also gives -40.
            this.requestedRect = new Rectangle(exclusionRect.Location, dropDownSize);
            switch (peekOwner.PreferredLocation)
            {
                case PeekLocation.AboveItem:
                    requestedDropDownPosition = DropDownPosition.AboveExclusionRect;
                    requestedRect.X += ((exclusionRect.Width - dropDownSize.Width) / 2);
                    break;

                case PeekLocation.BelowItem:
                    requestedDropDownPosition = DropDownPosition.BelowExclusionRect;
                    requestedRect.X += ((exclusionRect.Width - dropDownSize.Width) / 2);
                    requestedRect.Y = exclusionRect.Bottom;
                    break;

                case PeekLocation.LeftOfItem:
                    requestedDropDownPosition = DropDownPosition.LeftOfExclusionRect;
                    requestedRect.Y += ((exclusionRect.Height - dropDownSize.Height) / 2);
                    break;

                case PeekLocation.RightOfItem:
                    requestedDropDownPosition = DropDownPosition.RightOfExclusionRect;
                    requestedRect.X = exclusionRect.Right;
                    requestedRect.Y += ((exclusionRect.Height - dropDownSize.Height) / 2);
                    break;
            }
            DropDownPosition actualDropDownPosition;

            // The adjusted rectangle is stored in actualDropRect, and the side actually used is
            // returned through the out parameter.
            actualDropRect = DropDownManager.CalculateDropRect(exclusionRect, requestedRect, peekOwner.Owner, false, requestedDropDownPosition, repositionInfo, out actualDropDownPosition);
            return actualDropDownPosition;
        }

        /// <summary>
        /// Lays out the caption and content rectangles inside the client area, builds the
        /// tail-shaped outline from actualDropDownPosition and actualDropRect, and applies a
        /// matching region to the control and, when present, to its drop-down form. Callers must
        /// have a PeekOwner set, because the owner is read without a check.
        /// </summary>
        private void CreateRegionPathAndRects()
        {
            IPeekOwner owner = this.PeekOwner;
            
            // Measuring the caption also synchronizes the caption buttons, so the height reflects
            // them.
            Size captionSize = this.CalculateCaptionSize();

            //control bounds
            Rectangle controlRectangle = this.ClientRectangle;

            switch (owner.PreferredLocation)
            {
                case PeekLocation.AboveItem:
                case PeekLocation.BelowItem:
                    // Removes the tail allowance from both ends of the axis. For a 200x150 client
                    // area with AboveItem, the result is Y=11 and Height=150-22=128.
                    controlRectangle.Y += PeekControl.TAILDSIZE;
                    controlRectangle.Height -= PeekControl.TAILDSIZE * 2;
                    break;

                case PeekLocation.LeftOfItem:
                case PeekLocation.RightOfItem:
                    controlRectangle.X += PeekControl.TAILDSIZE;
                    controlRectangle.Width -= PeekControl.TAILDSIZE * 2;
                    break;
            }

            // Tail depth in pixels, one less than the 11-pixel allowance, so the tail tip stays
            // inside the client area.
            int taildSize = 10;  //10 becasue we need the tail to look pretty

            bool hasCaption = OwnerHasCaption(peekOwner);

            // Without a caption, the caption margin is ignored entirely, and the content starts at
            // the top plus the content margin alone.
            Padding captionMargin = hasCaption ? owner.CaptionMargin : Padding.Empty;
            Padding contentMargin = owner.ContentMargin;

            //caption bounds minus margins
            int bottom = controlRectangle.Top;
            // Example: top 11, caption margin 4 on all sides and caption height 16 give a caption
            // rect at Y=15 with Bottom=31. With a content top margin of 2, the content then starts
            // at 31 + 4 + 2 = 37.
            if (hasCaption)
            {
                Rectangle rect = controlRectangle;
                rect.X += captionMargin.Left;
                rect.Width -= captionMargin.Horizontal;
                rect.Y += captionMargin.Top;
                rect.Height = captionSize.Height;

                this.captionRect = rect;
                bottom = rect.Bottom;
            }
            else
            {
                this.captionRect = Rectangle.Empty;
            }

            //content bounds
            Rectangle contentRect = controlRectangle;
            contentRect.X += contentMargin.Left;
            contentRect.Width -= contentMargin.Horizontal;
            contentRect.Y = bottom + captionMargin.Bottom + contentMargin.Top;
            // The content fills everything down to the bottom of the shrunken rect, minus the
            // content bottom margin.
            contentRect.Height = controlRectangle.Bottom - contentRect.Top - contentMargin.Bottom;
            this.contentRect = contentRect;

            // Trims one pixel from the axis that was not reduced for the tail, so edges drawn at
            // Right or Bottom fall on the last pixel column or row instead of one past it.
            switch (owner.PreferredLocation)
            {
                case PeekLocation.AboveItem:
                case PeekLocation.BelowItem:
                    controlRectangle.Width -= 1;
                    break;

                case PeekLocation.LeftOfItem:
                case PeekLocation.RightOfItem:
                    controlRectangle.Height -= 1;
                    break;
            }
            //create the render path

            GraphicsPath gPath = new GraphicsPath();
            // Distances from each end of the tail-bearing edge to the tail's base, measured so the
            // tail points at the centre of the exclusion rect.
            float[] lengths = GetSegmentLengths(actualDropDownPosition, owner.ExclusionRect, this.actualDropRect);

            // The tail sits on the edge that faces the item: the top edge pointing up for Below,
            // the right edge for Left, the left edge for Right, and the bottom edge pointing down
            // for Above and any other position.
            switch (actualDropDownPosition)
            {
                case DropDownPosition.BelowExclusionRect:
                    // The points run clockwise from the top-left corner. The tail base spans 20
                    // pixels and its tip is 10 pixels above the top edge, at the exclusion rect's
                    // centre.
                    gPath.AddLines(new PointF[]{controlRectangle.Location,

                                                new PointF(controlRectangle.Left + lengths[0], controlRectangle.Top),
                                                new PointF(controlRectangle.Left + lengths[0] + taildSize, controlRectangle.Top - taildSize),
                                                new PointF(controlRectangle.Right - lengths[1], controlRectangle.Top),
                                                
                                                 new PointF(controlRectangle.Right,controlRectangle.Top),
                                                 new PointF(controlRectangle.Right,controlRectangle.Bottom),
                                                 new PointF(controlRectangle.Left,controlRectangle.Bottom),

                                                 controlRectangle.Location});
                    break;
                case DropDownPosition.LeftOfExclusionRect:
                    gPath.AddLines(new PointF[]{controlRectangle.Location,

                                                 new PointF(controlRectangle.Right, controlRectangle.Top),
                                                 new PointF(controlRectangle.Right, controlRectangle.Top + lengths[0]),
                                                 new PointF(controlRectangle.Right + taildSize, controlRectangle.Top + lengths[0] + taildSize),
                                                 new PointF(controlRectangle.Right, controlRectangle.Bottom - lengths[1]),
                                                
                                                 new PointF(controlRectangle.Right,controlRectangle.Bottom),
                                                 new PointF(controlRectangle.Left,controlRectangle.Bottom),                                                

                                                 controlRectangle.Location});
                    break;

                case DropDownPosition.RightOfExclusionRect:
                    gPath.AddLines(new PointF[]{controlRectangle.Location,
                                                
                                                 new PointF(controlRectangle.Right, controlRectangle.Top),
                                                 new PointF(controlRectangle.Right,controlRectangle.Bottom),
                                                 new PointF(controlRectangle.Left,controlRectangle.Bottom),
                                                
                                                 new PointF(controlRectangle.Left,controlRectangle.Bottom- lengths[1]),
                                                 new PointF(controlRectangle.Left - taildSize,controlRectangle.Bottom-lengths[1] - taildSize),
                                                 new PointF(controlRectangle.Left, controlRectangle.Top + lengths[0]),                                                

                                                 controlRectangle.Location});
                    break;

                default:

                    gPath.AddLines(new PointF[]{controlRectangle.Location,
                                                 new PointF(controlRectangle.Right, controlRectangle.Top),
                                                 new PointF(controlRectangle.Right,controlRectangle.Bottom),
                                                 new PointF(controlRectangle.Right - lengths[1], controlRectangle.Bottom),
                                                 new PointF(controlRectangle.Right - lengths[1] - taildSize, controlRectangle.Bottom + taildSize),
                                                 new PointF(controlRectangle.Left + lengths[0], controlRectangle.Bottom),                                                
                                                 new PointF(controlRectangle.Left,controlRectangle.Bottom),
                                                 controlRectangle.Location});
                    break;
            }
            // Closes the polygon back to its starting corner.
            gPath.CloseFigure();

            gPath.Flatten();

            // Ownership of gPath passes to RenderPath, so it is not disposed here.
            this.RenderPath = gPath;

            // Get the path used for rounding off corners.
            List<PointF> points = new List<PointF>();
            List<byte> pointTypes = new List<byte>();

            // The outline is widened with a one-pixel pen on a clone, so the painting path is left
            // unchanged.
            using (GraphicsPath widenPath = (GraphicsPath)gPath.Clone())
            {
                widenPath.Widen(Pens.Black);
                widenPath.CloseAllFigures();
                // Points are copied only up to the first point marked as a closed line, so only
                // the first closed figure of the widened outline becomes the region.
                for (int i = 0, count = widenPath.PointCount; i < count; i++)
                {
                    points.Add(widenPath.PathPoints[i]);
                    byte pointType = widenPath.PathTypes[i];
                    pointTypes.Add(pointType);
                    if (pointType == (byte)(PathPointType.Line | PathPointType.CloseSubpath))
                        break;
                }
            }

            // Set a region to make that shape outline.
            using (GraphicsPath path = new GraphicsPath(points.ToArray(), pointTypes.ToArray()))
            {
                Region region = new Region(path);
                // Change peek form shape
                Form f = FindForm();

                // Only a DropDownManager drop-down form is reshaped. Its previous region is
                // disposed after the new one is in place.
                if ((f != null) && (f is DropDownManager.DropDownForm))
                {
                    Region r = f.Region;

                    f.Region = region;

                    if (null != r)
                        r.Dispose();
                }

                // The control gets the same shape. Its previous region is disposed only after the
                // replacement has been assigned.
                Region oldRegion = this.Region;

                this.Region = region;

                if (null != oldRegion)
                    oldRegion.Dispose();
            }
        }

        /// <summary>
        /// An owner has a caption when its Caption text is non-empty or either caption button
        /// collection has a visible button; the right collection is checked first. A null owner has
        /// no caption.
        /// </summary>
        internal static bool OwnerHasCaption(IPeekOwner peekOwner)
        {
            if (peekOwner == null)
                return false;

            if (!string.IsNullOrEmpty(peekOwner.Caption))
                return true;

            PeekCaptionButtonsCollection buttons = peekOwner.CaptionButtonsRight;
            if (buttons != null && buttons.HasVisibleButtons())
                return true;

            buttons = peekOwner.CaptionButtonsLeft;
            if (buttons != null && buttons.HasVisibleButtons())
                return true;

            return false;
        }

        /// <summary>
        /// Returns two lengths: from the start of the tail edge to the tail base, and from the tail
        /// base to the end. The base spans the item's centre minus 10 to the centre plus 11.
        /// Example: item X=200, width 100 gives a centre of 250. With a drop rect from 160 to 340,
        /// the lengths are 250 - 10 - 160 = 80 and 340 - 261 = 79.
        /// </summary>
        private static float[] GetSegmentLengths(DropDownPosition dropDownPosition, Rectangle exclusionRect, Rectangle actualDropRect)
        {
            float tailSize = 10;   //default tail sixe is 10
            // The width and height are halved with integer division before the conversion to
            // float, so a width of 101 gives a centre offset of 50.
            float cntrX = exclusionRect.X + exclusionRect.Width / 2;
            float cntrY = exclusionRect.Y + exclusionRect.Height / 2;

            switch (dropDownPosition)
            {
                case DropDownPosition.LeftOfExclusionRect:
                case DropDownPosition.RightOfExclusionRect:
                    return new float[] { ((cntrY - tailSize) - actualDropRect.Y),
					                     ((actualDropRect.Bottom) - (cntrY + tailSize + 1)) };

                default:
                    return new float[]{((cntrX - tailSize) - actualDropRect.X),
                                            ((actualDropRect.Right) - (cntrX + tailSize + 1))};
            }
        }

        #endregion

        #region CalculateCaptionSize
        /// <summary>
        /// Synchronizes the buttons, measures the caption through the editor, and raises the height
        /// to at least the system small-icon height.
        /// </summary>
        private Size CalculateCaptionSize()
        {
            this.InitializeEditorButtons();

            Size size = this.Editor.GetSize(this.EditorOwner, this, false, true, true);
            size.Height = Math.Max(size.Height, SystemInformation.SmallIconSize.Height);
            return size;
        }

        #endregion

        #region ShowHelper

        /// <summary>
        /// Names the control, calculates the drop position, then either repositions an open
        /// drop-down or opens a new one. The auto-hide hook is refreshed in both cases. A PeekOwner
        /// must be set beforehand.
        /// </summary>
        private void ShowHelper(bool alreadyShown = false)
        {
            IPeekOwner owner = this.PeekOwner;
            this.InitializeEditorButtons();

            string ownerName = string.Empty;
            Control ownerControl = owner.Owner;
            if (ownerControl != null)
            {
                if (!string.IsNullOrEmpty(ownerControl.Name))
                    ownerName = ownerControl.Name;
                else
                    ownerName = ownerControl.GetType().Name;
            }

            // The name is based on the owner control's Name, or its type name when Name is empty.
            // An owner named grid1 gives grid1_Peek, and no owner control gives _Peek.
            this.Name = string.Format("{0}_Peek", ownerName);

            Rectangle exclusionRect = owner.ExclusionRect;
            this.actualDropDownPosition = this.CalculateActualDropRect(exclusionRect);

            if (alreadyShown)
            {
                // Repositions the drop-down that is already open, at the requested location and
                // the current preferred size.
                DropDownManager.ResetDropDownPositionAndSize(owner.Owner, new Rectangle(this.requestedRect.Location, this.PreferredSize), exclusionRect, true);
            }
            else
            {
                // Opens a new drop-down for the owner control, registering OnPeekClosed as the
                // close callback.
                DropDownManager.DropDown(owner.Owner, this, owner.Owner, new EventHandler(OnPeekClosed), exclusionRect, this.Size, this.requestedRect.Location, false, true, true, true, this.actualDropDownPosition);
            }

            this.AddAutoHideHook();
        }

        #endregion // ShowHelper

        #region UpdateUI

        /// <summary>
        /// The outline depends on the drop rect, so nothing is rebuilt until a show has calculated
        /// one. Marking the child elements dirty makes them lay out again against the new caption
        /// and content rectangles.
        /// </summary>
        private void UpdateUI()
        {
            if (!actualDropRect.IsEmpty)
            {
                this.CreateRegionPathAndRects();
                this.ControlUIElement.DirtyChildElements();
            }
        }

        #endregion

        #region UnhookEvents

        /// <summary>
        /// Detaches from the current owner's UpdatePeek and from the stored content control, then
        /// forgets the content.
        /// </summary>
        private void UnhookEvents()
        {
            if (this.peekOwner != null)
            {
                this.peekOwner.UpdatePeek -= new EventHandler(OnPeekOwnerUpdatePeek);
            }

            if (this.hookedContent != null)
            {
                this.hookedContent.SizeChanged -= new EventHandler(OnContentSizeChanged);

                this.hookedContent = null;
            }
        }

        #endregion // UnhookEvents

        #region UpdateSize

        /// <summary>
        /// Sizes the control to its caption and content plus the margins and the tail allowance. It
        /// does nothing until the content has been hooked.
        /// </summary>
        private void UpdateSize()
        {
            if (this.hookedContent != null)
            {
                // Recorded first so that the CalculateActualDropRect call made through ShowHelper
                // below sees no location change and does not call back into UpdateSize.
                lastPeekLocation = peekOwner.PreferredLocation;
                Padding captionMargin = peekOwner.CaptionMargin;
                Padding contentMargin = peekOwner.ContentMargin;

                Size captionSize = this.CalculateCaptionSize();

                Size contentSize = this.hookedContent.Size;
                Size controlSize = System.Drawing.Size.Empty;
                if (OwnerHasCaption(peekOwner))
                {
                    // Example: a 120x16 caption with margins of 4 and a 200x100 content with
                    // margins of 2 give a width of max(128, 204) = 204 and a height of 16 + 100 +
                    // 8 + 4 = 128.
                    controlSize.Width = Math.Max(captionSize.Width + captionMargin.Horizontal, contentSize.Width + contentMargin.Horizontal);
                    controlSize.Height = captionSize.Height + contentSize.Height + captionMargin.Vertical + contentMargin.Vertical;
                }
                else
                {
                    controlSize = new Size(contentSize.Width + contentMargin.Horizontal, contentSize.Height + contentMargin.Vertical);
                }

                switch (peekOwner.PreferredLocation)
                {
                    case PeekLocation.AboveItem:
                    case PeekLocation.BelowItem:
                        // With AboveItem, the 128 from the example grows by 22 to 150.
                        controlSize.Height += PeekControl.TAILDSIZE * 2;
                        break;

                    case PeekLocation.LeftOfItem:
                    case PeekLocation.RightOfItem:
                        controlSize.Width += PeekControl.TAILDSIZE * 2;
                        break;
                }
                Size oldSize = this.Size;
                this.Size = controlSize;

                // An open peek is repositioned only when the size really changed, which avoids an
                // endless loop of resize and reposition.
                if (oldSize != controlSize && DropDownManager.IsDropDownControl(this))
                {
                    this.ShowHelper(alreadyShown: true);
                }
            }
        }

        #endregion // UpdateSize

        #endregion // Methods

        #region Private Classes

        #region PeekEditorOwner

        /// <summary>
        /// Adapter that feeds the caption editor from the peek control: the control, its caption
        /// text, its appearance and its button style.
        /// </summary>
        internal class PeekEditorOwner : EmbeddableEditorOwnerBase
        {
            private PeekControl peekControl;
            public PeekEditorOwner(PeekControl peekControl)
                : base()
            {
                // A null control is rejected here, so every member below may use peekControl
                // freely.
                if (peekControl == null)
                    throw new ArgumentNullException("peekControl");

                this.peekControl = peekControl;
            }
            public override bool DesignMode
            {
                get
                {
                    return peekControl.DesignMode;
                }
            }
            /// <summary>
            /// Returns the peek control whatever context is passed in.
            /// </summary>
            public override Control GetControl(object ownerContext)
            {
                return peekControl;
            }
            public override EmbeddableEditorBase GetEditor(object ownerContext)
            {
                return this.peekControl.Editor;
            }
            public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
            {
                return null;
            }
            /// <summary>
            /// The editor's value is the owner's caption, or an empty string when no owner is
            /// assigned.
            /// </summary>
            public override object GetValue(object ownerContext)
            {
                IPeekOwner owner = this.peekControl.PeekOwner;
                if (owner != null)
                {
                    return owner.Caption;
                }
                return string.Empty;
            }

            /// <summary>
            /// Resolves through the caption chain using the role literally named "PeekCaption" and
            /// reports the appearance as handled.
            /// </summary>
            public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
            {
                if (peekControl != null)
                {
                    this.peekControl.ResolveCaptionAppearance(ref appearance, ref requestedProps, this.peekControl.ComponentRole.GetRole("PeekCaption"));
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Uses the owner's button style, with Default mapped to Office2013Button, and always
            /// reports a style as provided.
            /// </summary>
            public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
            {
                buttonStyle = UIElementButtonStyle.Default;

                IPeekOwner owner = this.peekControl.PeekOwner;
                if (owner != null)
                {
                    buttonStyle = owner.ButtonStyle;
                }

                if(buttonStyle == UIElementButtonStyle.Default)
                {
                    buttonStyle = UIElementButtonStyle.Office2013Button;
                }

                return true;
            }

            /// <summary>
            /// Returns the owner's left caption buttons, or null without an owner, which makes the
            /// editor fall back to its own collection.
            /// </summary>
            internal EditorButtonsCollection ButtonsLeft
            {
                get
                {
                    IPeekOwner peekOwner = this.peekControl.PeekOwner;
                    if (peekOwner != null)
                    {
                        return peekOwner.CaptionButtonsLeft;
                    }
                    return null;
                }
            }

            internal EditorButtonsCollection ButtonsRight
            {
                get
                {
                    IPeekOwner peekOwner = this.peekControl.PeekOwner;
                    if (peekOwner != null)
                    {
                        return peekOwner.CaptionButtonsRight;
                    }
                    return null;
                }
            }
        }
        #endregion //PeekEditorOwner

        #region PeekCaptionEditor

        /// <summary>
        /// Caption editor whose button collections come from the peek owner instead of the editor
        /// itself.
        /// </summary>
        internal class PeekCaptionEditor : FormattedLinkEditor
        {
            #region Constructor

            public PeekCaptionEditor(EmbeddableEditorOwnerBase defaultOwner)
                : base(false, defaultOwner)
            {
                
            }

            #endregion Constructor

            #region Base Overrides...

            /// <summary>
            /// Uses the owner's left buttons when the default owner is a PeekEditorOwner that has
            /// them, otherwise the editor's own collection.
            /// </summary>
            internal override EditorButtonsCollection ButtonsLeftInternal
            {
                get
                {
                    PeekEditorOwner peekOwner = this.DefaultOwner as PeekEditorOwner;
                    if (peekOwner != null)
                    {
                        EditorButtonsCollection peekButtonsLeft = peekOwner.ButtonsLeft;
                        if (peekButtonsLeft != null)
                        {
                            return peekButtonsLeft;
                        }
                    }
                    return base.ButtonsLeftInternal;
                }
            }

            /// <summary>
            /// Same rule as the left buttons, applied to the right side.
            /// </summary>
            internal override EditorButtonsCollection ButtonsRightInternal
            {
                get
                {
                    PeekEditorOwner peekOwner = this.DefaultOwner as PeekEditorOwner;
                    if (peekOwner != null)
                    {
                        EditorButtonsCollection peekButtonsRight = peekOwner.ButtonsRight;
                        if (peekButtonsRight != null)
                        {
                            return peekButtonsRight;
                        }
                    }
                    return base.ButtonsRightInternal;
                }
            }

            #endregion Base Overrides...
        }

        #endregion //PeekCaptionEditor

        #endregion //Private Classes

        #region IProvideEmbeddableEditor Implementation

        /// <summary>
        /// Exposes the same lazily created caption editor through the interface.
        /// </summary>
        EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
        {
            get { return this.Editor; }
        }
        #endregion // IProvideEmbeddableEditor Implementation

    }
}
