/*
 * Hosts an editable formatted-text control that keeps an embedded editor in edit mode and exposes
 * its editing, selection and formatting settings as control properties. Most properties pass
 * straight through to the embedded Editor and are mirrored to an external link editor when one
 * exists; EditInfo, and every edit-control message, goes through EnsureInEditMode first while
 * AlwaysInEditMode is set. Focus, control creation and handle creation drive the edit-mode
 * transitions. A nested NativeWindow subclass is attached when the handle is first created and
 * answers selection, line-count, first-visible-line, character-format and clear messages by
 * reading or changing the editor's EditInfo. Character formats are built from resolved appearances
 * and, for several selected nodes, reduced to the properties they share.
 */
using System;
using System.Collections.Generic;
using Infragistics.Shared;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;
using Infragistics.Win;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.Printing;
using Infragistics.Win.AppStyling;
using System.Security.Permissions;

namespace Infragistics.Win.FormattedLinkLabel
{
    /// <summary>
	/// A control used to display and edit formatted text.
	/// </summary>
    [System.Drawing.ToolboxBitmapAttribute(typeof(Infragistics.Win.Misc.ControlBase), "ToolboxBitmaps.CLR2.UltraFormattedTextEditor.png")]
    [LicenseProvider(typeof(UltraLicenseProvider))]
    [UltraLicense("UltraFormattedTextEditor")]
    [Designer("Infragistics.Win.FormattedLinkLabel.Design.UltraFormattedTextEditorDesigner, " +
        "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [LocalizedDescription("LD_UltraFormattedTextEditor")]
    public class UltraFormattedTextEditor : UltraFormattedTextEditorBase,
        IUltraLicensedComponent
    {
        #region Private Members

        /// <summary>
        /// Result of the license check in the constructor; it stays null when validation throws
        /// FileNotFoundException, and it is what the explicit IUltraLicensedComponent.License
        /// getter returns.
        /// </summary>
        private UltraLicense license;

        private const bool DEFAULT_ALWAYS_IN_EDIT_MODE = true;
        private const bool DEFAULT_HIDE_SELECTION = true;

        private bool readOnly;
        private EmbeddableElementDisplayStyle displayStyle;
        private IUltraSpellChecker spellChecker;

        /// <summary>
        /// Default value that ShouldSerializeTextSectionBreakMode compares against and
        /// ResetTextSectionBreakMode restores.
        /// </summary>
        private const TextSectionBreakMode DEFAULT_TEXTSECTIONBREAKMODE =
            TextSectionBreakMode.NewTag;

        /// <summary>
        /// Holds the subclassing window created by CreateSubclasserUnsafe; it stays null when the
        /// permission assert in CreateSubclasser throws a SecurityException.
        /// </summary>
        private object nativeWindow = null;

        /// <summary>
        /// Starts true, so a new control enters edit mode as soon as OnCreateControl runs or
        /// EditInfo is read.
        /// </summary>
        private bool alwaysInEditMode = true;

        #endregion Private Members

        #region Constructor
        /// <summary>
		/// Creates a new instance of the <see cref="UltraFormattedTextEditor"/> class.
		/// </summary>
		public UltraFormattedTextEditor()
		{

            // Only FileNotFoundException is swallowed here, leaving the license field null; any
            // other exception from LicenseManager.Validate propagates out of the constructor.
            try
			{	
				this.license = LicenseManager.Validate(typeof(UltraFormattedTextEditor), this) as UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
			}
		}
		#endregion

		#region UIElement

		/// <summary>
		/// Creates the control UI element.
		/// </summary>
		/// <returns>A <see cref="FormattedTextEditorControlUIElement"/> instance.</returns>
		internal override FormattedTextEditorControlUIElementBase CreateControlUIElement()
		{
            // UIElement below casts ControlUIElement to FormattedTextEditorControlUIElement, and
            // that cast relies on the element being created by this override.
            return new FormattedTextEditorControlUIElement(this);
        }

		#endregion UIElement

		#region EditorOwner

		/// <summary>
		/// Creates the owner used by the embedded editor.
		/// </summary>
		/// <returns>A <see cref="FormattedTextEditorOwnerInfo"/> instance.</returns>
		protected override EmbeddableEditorOwnerBase CreateEditorOwner()
		{
			return new FormattedTextEditorOwnerInfo( this );
		}

		#endregion EditorOwner

		#region About & Licensing
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("LD_UltraFormattedTextEditor_P_About")]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[DesignOnly(true)]
		[LocalizedCategory("LC_Design")]
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object About
		{ 
			// Always null; the About entry exists only so the property grid can open
			// AboutDialogEditor at design time.
			get { return null; }
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion

		#region ComponentRole

		/// <summary>
		/// Returns the role object associated with this instance.
		/// </summary>
		/// <returns></returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new Misc.MiscControlRole( this, Misc.StyleUtils.ComponentType.UltraFormattedTextEditor ); 
		}

		#endregion ComponentRole

		#region Events
		/// <summary>
		/// Key object under which EditStateChanged handlers are stored in the shared Events list;
		/// OnEditStateChanged reads them back with the same key.
		/// </summary>
		private static readonly object EVENT_EDITSTATECHANGED = new object();

		/// <summary>
		/// Invoked when the editor's state has changed.
		/// </summary>
		/// <seealso cref="FormattedLinkEditorState"/>
		[LocalizedDescription("LD_FormattedLinkEditor_E_EditStateChanged")]
		public event EditStateChangedEventHandler EditStateChanged
		{
			add { this.Events.AddHandler(EVENT_EDITSTATECHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_EDITSTATECHANGED, value); }
		}
		#endregion

		#region Properties
		#region KeyActionMappings

		/// <summary>
		/// Gets the key/action mappings used by the editor.
		/// </summary>
		/// <seealso cref="FormattedLinkLabel.KeyActionMappings"/>
		/// <seealso cref="FormattedLinkLabel.KeyAction"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public KeyActionMappings KeyActionMappings
		{
			// Read from the embedded Editor each time, so changes made on the returned mappings
			// affect the editor directly.
			get { return this.Editor.KeyActionMappings; }
		}
		#endregion KeyActionMappings

		#region CurrentState

		/// <summary>
		/// Indicates the general state of the link editor.
		/// </summary>
		/// <seealso cref="FormattedLinkEditorState"/>
		/// <seealso cref="EditStateChanged"/>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public FormattedLinkEditorState CurrentState { get { return this.Editor.CurrentState; } }
		#endregion CurrentState

		#region DefaultScrollBarDisplayStyle

		internal override Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle DefaultScrollBarDisplayStyle
		{
			get { return Infragistics.Win.UltraWinScrollBar.ScrollBarDisplayStyle.Automatic; }
		}

		#endregion DefaultScrollBarDisplayStyle

		#region SupportsFormattedLinkEditor

		/// <summary>
		/// Indicates whether the control supports the formatted link editor.
		/// </summary>
		protected override bool SupportsFormattedLinkEditor
		{
			get { return true; }
		}

		#endregion SupportsFormattedLinkEditor

		#region DefaultSize

		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			// Width is fixed at 164 while the height comes from the base class default.
			get { return new Size( 164, base.DefaultSize.Height ); }
		}

		#endregion DefaultSize

        /// <summary>
        /// Specifies whether the editor is always in edit mode.
        /// </summary>
        internal bool AlwaysInEditMode
        {
            get { return this.alwaysInEditMode; }
            set
            {
                // Only a real change does work. Turning the flag on enters edit mode at once;
                // turning it off does not leave edit mode here, which instead happens on the next
                // OnLeave.
                if ( this.alwaysInEditMode != value )
                {
                    this.alwaysInEditMode = value;

                    if ( this.alwaysInEditMode )
                        this.EnsureInEditMode( );

                    // notify prop change
                    this.NotifyPropChange( PropertyIds.AlwaysInEditMode );
                }
            }
        }

        /// <summary>
        /// Begins an undo transaction that groups the following edits together.
        /// </summary>
        /// <remarks>
        /// A UndoSnapshot is a collection of the editing statements stored together as a 
        /// sequence in the UndoStack. In practical terms, the TakeUndoSnapshot is the flag 
        /// registered at the final editing step in the sequence.
        /// </remarks>
        /// <param name="takeUndoSnapshot">Indicates whether to take an undo snapshot.</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void BeginUndoTransaction( bool takeUndoSnapshot )
        {
            // Goes through the EditInfo property, so in AlwaysInEditMode it first makes sure the
            // editor is in edit mode. Calls are meant to be paired with EndUndoTransaction so the
            // edits between them are grouped.
            this.EditInfo.BeginUndoTransaction( takeUndoSnapshot );
        }

        /// <summary>
        /// Ends the undo transaction that was started with a call to <see cref="BeginUndoTransaction"/>
        /// </summary>
        /// <param name="storeUndoSnapshot">Indicates whether to store the undo snapshot.</param>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void EndUndoTransaction( bool storeUndoSnapshot )
        {
            // Closes the transaction begun by BeginUndoTransaction on the same EditInfo; the flag
            // chooses whether the grouped edits are stored as one undo snapshot.
            this.EditInfo.EndUndoTransaction( storeUndoSnapshot );
        }

        /// <summary>
		/// Returns the control's UI element.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Use the <see cref="Infragistics.Win.ControlUIElementBase.GetDescendant(System.Type)"/> method to 
        /// access a child element.</p>
        /// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public new FormattedTextEditorControlUIElement UIElement { get { return (FormattedTextEditorControlUIElement)this.ControlUIElement; } }

		/// <summary>
		/// Returns the FormattedTextEditInfo object that provides us with methods and properties that are related to text editing.
		/// </summary>
		/// <seealso cref="FormattedTextEditInfo"/>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FormattedTextEditInfo EditInfo 
		{ 
			// Every caller of EditInfo, including the window message handler below, therefore puts
			// the editor into edit mode as a side effect when AlwaysInEditMode is set.
			get 
			{
				// We need to call EnsureInEditMode in AlwaysInEditMode mode before we return editor.
				// 
				if ( this.AlwaysInEditMode )
					this.EnsureInEditMode( );

				return this.Editor.EditInfo;
			}
		}

		#region ReadOnly

        /// <summary>
        /// Gets or sets a value indicating whether a control's contents can be changed by the user.
        /// </summary>
        /// <seealso cref="FormattedLinkLabel.FormattedTextEditInfo.ReadOnly"/>
        [LocalizedDescription("LD_UltraFormattedTextEditor_P_ReadOnly")]
		[LocalizedCategory("LC_Behavior")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                // Equal values return early, so no repaint or property-change notification
                // happens. The value is read through IsReadOnly, which the editing code checks
                // before inserting or deleting.
                if (this.readOnly != value)
                {
                    this.readOnly = value;

                    // Dirty the element since we changed settings
                    //
                    this.DirtyElement();

                    // Notify property change
                    //
                    this.NotifyPropChange(PropertyIds.ReadOnly);
                }
            }
        }

        internal override bool IsReadOnly
        {
            get
            {
				// We can't wait until we're inserting text to check if we're 
				// readOnly. We also have to check it when we're trying to 
				// delete text - ex. when the backspace key is pressed. 
				// We also can't just check this directly in the 
				// FormattedTextEditInfo/FormattedTextEditor.Insert because then
				// the app developer has to take care of the events himself.
                // We can check it here, however.
                //
                return this.ReadOnly;
            }
        }

        #endregion //ReadOnly

        #region DisplayStyle

        /// <summary>
        /// Gets or sets how embedded elements are displayed when the control is not active.
        /// </summary>
        /// <seealso cref="DisplayStyle"/>
        [LocalizedDescription("LD_UltraFormattedTextEditor_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
        public EmbeddableElementDisplayStyle DisplayStyle
        {
            get 
            { 
                return this.displayStyle;
            }
            set
            {
                // The steps run in order: the ideal size is reset first, then the element is
                // dirtied, then the cached style values are cleared so DisplayStyleResolved
                // computes again instead of returning the old value.
                if (value != this.displayStyle)
                {
                    this.displayStyle = value;

                    // Invalidate the min extent and precached lines.
                    //
                    this.SetIdealSizeHelper();

                    // Dirty the element since we changed settings
                    //
                    this.DirtyElement();

                    // Dirty the cached property values when we change any property value in the control
                    Infragistics.Win.Misc.StyleUtils.DirtyCachedPropertyVals( this );

                    // Notify property change
                    //
                    this.NotifyPropChange( PropertyIds.DisplayStyle );
                }
            }
        }

        #endregion //DisplayStyle

        #region DisplayStyleResolved

        internal EmbeddableElementDisplayStyle DisplayStyleResolved
        {
            get
            {
                object val;
                // The resolved style is cached per control; the DisplayStyle setter clears the
                // cache through StyleUtils.DirtyCachedPropertyVals, so a new value is only
                // computed after a change.
                if ( !Misc.StyleUtils.GetCachedPropertyVal( this, Misc.StyleUtils.CachedProperty.DisplayStyle, out val ) )
                {
                    // The cached value is worked out from the display style implied by the
                    // component role's view style, this control's own DisplayStyle, and the
                    // Standard and Default values passed as extra arguments.
                    val = Misc.StyleUtils.CachePropertyValue( this,
                        Misc.StyleUtils.CachedProperty.DisplayStyle,
                        StyleUtilities.ViewStyleToEditorDisplayStyle( this.ComponentRole ),
                        this.DisplayStyle,
                        EmbeddableElementDisplayStyle.Standard,
                        EmbeddableElementDisplayStyle.Default );
                }

                return (EmbeddableElementDisplayStyle)val;
            }
        }

        #endregion DisplayStyleResolved

        #region BorderStyleResolved

        internal override UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // Under active OS themes the control's appearance is resolved only for the themed
                // element alpha; if that alpha is anything other than transparent the border is
                // forced to Solid. In every other case the base class decides.
                if ( this.ThemesBeingUsed )
                {
                    AppearancePropFlags flags = AppearancePropFlags.ThemedElementAlpha;
                    AppearanceData appData = new AppearanceData( );

                    Misc.StyleUtils.ResolveAppearance( this,
                        this.HasAppearance ? this.Appearance : null,
                        Misc.StyleUtils.Role.UltraFormattedTextEditor,
                        RoleState.Normal,
                        ref appData,
                        ref flags );

                    if ( appData.ThemedElementAlpha != Alpha.Transparent )
                        return UIElementBorderStyle.Solid;
                }

                return base.BorderStyleResolved;
            }
        }

        #endregion BorderStyleResolved

        #region ThemesBeingUsed

        internal bool ThemesBeingUsed
        {
            get
            {
                // All four conditions must hold: the control resolves to using OS themes, the
                // system supports themes, a theme is active, and application controls are themed.
                return this.UseOsThemesResolved
                    && XPThemes.ThemesSupported
                    && XPThemes.IsThemeActive
                    && XPThemes.AppControlsThemeThemed;
            }
        }

        #endregion ThemesBeingUsed

        #region ContextMenuItems

		/// <summary>
		/// Specifies the standard menu items to included on the context menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>ContextMenuItems</b> property sets the standard menu items to included on the context menu.</p>
		/// </remarks>
		/// <seealso cref="FormattedTextMenuItems">FormattedTextMenuItems Enumeration</seealso>
		[LocalizedDescription("LD_UltraFormattedTextEditor_P_ContextMenuItems")]
		[LocalizedCategory("LC_Behavior")]
		[Editor(typeof(Infragistics.Win.Design.DefaultableFlagsEnumerationUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public FormattedTextMenuItems ContextMenuItems
		{
			get
			{
				return this.Editor.ContextMenuItems;
			}
			set
			{
				// Compares through the getter, so assigning the current value does nothing;
				// otherwise the value is set on the internal editor, copied to the external link
				// editor if there is one, and then announced.
				if ( this.ContextMenuItems != value )
				{
					this.Editor.ContextMenuItems = value;

					if ( this.HasExternalEditor )
						this.ExternalLinkEditor.ContextMenuItems = value;

					this.NotifyPropChange( PropertyIds.ContextMenuItems );
				}
			}
		}

		#endregion ContextMenuItems

        #region IsInEditMode

        /// <summary>
        /// Specifies whether the editor is currently in edit mode or not.
        /// </summary>
        /// <seealso cref="Infragistics.Win.EmbeddableEditorBase.IsInEditMode"/>
        [Browsable(false)]
        public bool IsInEditMode
        {
            get
            {
                // HasInternalEditor is checked first, so asking for the state never creates the
                // editor; with no editor the answer is false.
                return this.HasInternalEditor && this.InternalEditor.IsInEditMode;
            }
        }

        #endregion //IsInEditMode		

        #region HideSelection

        /// <summary>
        /// Gets or sets a value that controls whether the selected text in the control remains highlighted when the control loses focus.
        /// </summary>
        /// <seealso cref="FormattedTextEditHelper.HideSelection"/>
        [LocalizedDescription("LD_FormattedLinkEditor_P_HideSelection")]
        [LocalizedCategory("LC_Behavior")]
        public bool HideSelection
        {
            get { return this.Editor.HideSelection; }
            set
            {
                // Same pattern as ContextMenuItems: the value goes to the internal editor and is
                // mirrored to the external link editor when one exists before the change is
                // announced.
                if (this.HideSelection != value)
                {
                    this.Editor.HideSelection = value;

                    if (this.HasExternalEditor)
                        this.ExternalLinkEditor.HideSelection = value;

                    this.NotifyPropChange(PropertyIds.HideSelection);
                }
            }
        }

		#endregion HideSelection

		#region SpellChecker

		/// <summary>
		/// Gets or sets the spell checker that is responsible for performing spell check on this control.
		/// </summary>
		[LocalizedDescription("LD_UltraFormattedTextEditor_P_SpellChecker")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( null )]
		public IUltraSpellChecker SpellChecker
		{
			get
			{
				return this.spellChecker;
			}
			set
			{
				// When a checker is assigned while the editor is already in edit mode,
				// OnEnterEditMode is called on it right away so it attaches to the current edit
				// session instead of waiting for the next one.
				if ( value != this.spellChecker )
				{
					this.spellChecker = value;

					if ( null != this.spellChecker 
						&& null != this.Editor 
						&& this.Editor.IsInEditMode )
					{
						this.spellChecker.OnEnterEditMode( this.Editor );
					}

					this.NotifyPropChange( PropertyIds.SpellChecker );
				}
			}
		}

		#endregion SpellChecker

        #region TextSectionBreakMode

        /// <summary>
		/// Specifies the method used to translate line breaks when converting the text into HTML.
		/// </summary>
		[LocalizedDescription("LD_FormattedLinkEditor_P_TextSectionBreakMode")]
		[LocalizedCategory("LC_Behavior")]
		public TextSectionBreakMode TextSectionBreakMode
		{
			get
			{
				return this.Editor.TextSectionBreakMode;
			}
			set
			{
                // Compared through the getter, then written to the internal editor and mirrored to
                // the external link editor, so both editors convert line breaks the same way.
                if (this.TextSectionBreakMode != value)
                {
					this.Editor.TextSectionBreakMode = value;

					if ( this.HasExternalEditor )
						this.ExternalLinkEditor.TextSectionBreakMode = value;

					this.NotifyPropChange( PropertyIds.TextSectionBreakMode );
				}
			}
		}

		#endregion TextSectionBreakMode

		#region ShouldSerialize/Reset Methods

        #region ShouldSerialize / Reset Methods (HideSelection)

        /// <summary>
        /// Determines if the property should be persisted.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeHideSelection()
        {
            // DEFAULT_HIDE_SELECTION is true, so the property is persisted only when selection
            // highlighting is set to stay visible after focus is lost.
            return this.HideSelection != UltraFormattedTextEditor.DEFAULT_HIDE_SELECTION;
        }

        /// <summary>
        /// Resets <see cref="FormattedTextEditInfo.HideSelection"/> back to it's default value. 
        /// </summary>
        /// <seealso cref="HideSelection"/>
        public void ResetHideSelection()
        {
            this.HideSelection = UltraFormattedTextEditor.DEFAULT_HIDE_SELECTION;
        }

        #endregion // ShouldSerialize / Reset Methods (HideSelection)

        #region ShouldSerialize / Reset Methods (DisplayStyle)
        
        /// <summary>
        /// Determines if the property should be persisted.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeDisplayStyle()
        {
			// Compares the backing field, not DisplayStyleResolved, so only a value set on this
			// control, and not one coming from a style, decides whether it is persisted.
			return this.displayStyle != EmbeddableElementDisplayStyle.Standard;
        }

        /// <summary>
        /// Resets <see cref="DisplayStyle"/> back to it's default value.
        /// </summary>
        /// <seealso cref="DisplayStyle"/>
        public void ResetDisplayStyle()
        {
            this.DisplayStyle = EmbeddableElementDisplayStyle.Standard;
        }

        #endregion // ShouldSerialize / Reset Methods (DisplayStyle)
		
        #region ShouldSerialize / Reset Methods (ContextMenuItems)
        
        /// <summary>
        /// Determines if the property should be persisted.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeContextMenuItems()
        {
            // Standard is the value ResetContextMenuItems restores, so only other menu sets are
            // written out.
            return FormattedTextMenuItems.Standard != this.ContextMenuItems;
        }

        /// <summary>
        /// Resets <see cref="ContextMenuItems"/> back to it's default value.
        /// </summary>
        /// <seealso cref="ContextMenuItems"/>
        public void ResetContextMenuItems()
        {
            this.ContextMenuItems = FormattedTextMenuItems.Standard;
        }

        #endregion // ShouldSerialize / Reset Methods (ContextMenuItems)

		#region ShouldSerialize/Reset TextSectionBreakMode

        /// <summary>
        /// Determines if the property should be persisted.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeTextSectionBreakMode()
		{
			// NewTag is the default, so only another break mode is written to the designer code.
			return UltraFormattedTextEditor.DEFAULT_TEXTSECTIONBREAKMODE != this.TextSectionBreakMode;
		}

        /// <summary>
        /// Resets <see cref="TextSectionBreakMode"/> back to it's default value.
        /// </summary>
		public void ResetTextSectionBreakMode()
		{
			this.TextSectionBreakMode = UltraFormattedTextEditor.DEFAULT_TEXTSECTIONBREAKMODE;
		}

		#endregion ShouldSerialize/Reset TextSectionBreakMode

		#endregion ShouldSerialize and Reset Methods
        #endregion Properties

        #region Methods

        #region OnEditStateChanged

		/// <summary>
		/// Invokes the EditStateChanged event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected virtual void OnEditStateChanged(EditStateChangedEventArgs e)
		{
			// Handlers are read from the Events list under EVENT_EDITSTATECHANGED; with none
			// attached the event is simply not raised.
			EditStateChangedEventHandler eh = (EditStateChangedEventHandler)this.Events[EVENT_EDITSTATECHANGED];
			if (eh != null)
				eh( this, e );
		}
		#endregion //OnEditStateChanged

		#region OnEnter

		/// <summary>
		/// Called when the component is entered.
		/// </summary>
		protected override void OnEnter(System.EventArgs e)
		{
			// Entering the control always starts edit mode, whether or not AlwaysInEditMode is
			// set; edit mode starts before base.OnEnter raises the Enter event, so handlers
			// already see the editor in edit mode.
			this.EnsureInEditMode( );
			base.OnEnter( e );
		}
		#endregion OnEnter

		#region OnLeave

		/// <summary>
		/// Called when the component is left.
		/// </summary>
		protected override void OnLeave(System.EventArgs e)
		{
			// In AlwaysInEditMode the editor stays in edit mode after focus leaves; otherwise edit
			// mode ends before the Leave event is raised by the base class.
			if ( !this.AlwaysInEditMode )
				this.ExitEditMode( );

			base.OnLeave( e );
		}
		#endregion OnLeave

        #region OnCreateControl

        /// <summary>
        /// Handles any operations that should happen after the control is created or recreateed.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Runs after base creation so the control's UI element is available when edit mode
            // starts; EnsureInEditMode's disposing check covers this method being reached during
            // dispose.
            if (this.AlwaysInEditMode)
                this.EnsureInEditMode();
        }

        #endregion //OnCreateControl

		#region FireControlSpecificEvent

		/// <summary>
		/// Invokes the protected 'OnXXX' (where XXX is the name of the event) event to fire the event so 
		/// that listeners get notified that some event happened.
		/// </summary>
		/// <param name="eventId">Id of the event.</param>
		/// <param name="e">Event arguments.</param>
		internal override void FireControlSpecificEvent( EventIds eventId, System.EventArgs e )
		{
			// Only EditStateChanged is handled here, and its arguments are cast to
			// EditStateChangedEventArgs; every other event id goes to the base class.
			switch ( eventId )
			{
				case EventIds.EditStateChanged:
					this.OnEditStateChanged( (EditStateChangedEventArgs)e );
					break;
				default:
					base.FireControlSpecificEvent( eventId, e );
					break;
			}
		}
		#endregion FireControlSpecificEvent

		#region EnsureInEditMode

		/// <summary>
		/// Does nothing when the editor already exists and is in edit mode, while disposing or
		/// disposed, or at design time; otherwise it starts edit mode on the editor element of this
		/// control's UI element.
		/// </summary>
		private void EnsureInEditMode( )
		{
			// Added HasInternalEditor check to avoid unnecessarily creating the editor.
			// 
			if ( ! this.HasInternalEditor || ! this.Editor.IsInEditMode )
			{
				// Check for Disposing as well. OnCreateControl can be called during dispose and that
				// results in re-entry into EnsureInEditMode. That would leave the editor un-disposed. We
				// don't want that to happen.
				// 
				if ( ! this.Disposing && ! this.IsDisposed )
				{
					if ( ! this.DesignMode )
						this.Editor.EnterEditMode( this.UIElement.EditorElement );
				}
			}
		}

        /// <summary>
        /// Used by OnLeave when AlwaysInEditMode is off; the call is skipped when Editor is null.
        /// </summary>
        internal void ExitEditMode()
        {
            if ( null != this.Editor )
                this.Editor.ExitEditMode(false, true);
		}

		#endregion // EnsureInEditMode

        #region UltraFormattedTextEditorNativeWindow class

        /// <summary>
        /// Class which derives from NativeWindow and answers the standard edit control messages sent to the control's window.
        /// </summary>
		[SecurityPermission(SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]	
		private class UltraFormattedTextEditorNativeWindow : NativeWindow
        {
            #region Member Variables
            /// <summary>
            /// Owning control; every message handled below reads or changes its EditInfo.
            /// </summary>
            private UltraFormattedTextEditor control;
            #endregion Member Variables

            #region Constructor
            internal UltraFormattedTextEditorNativeWindow(UltraFormattedTextEditor control)
            {
                this.control = control;

                // If the control has no handle yet, attachment waits for HandleCreated;
                // control_HandleCreated then assigns the handle and removes itself.
                if (control.IsHandleCreated)
                    this.AssignHandle(control.Handle);
                else
                    control.HandleCreated += new EventHandler(this.control_HandleCreated);
            }
            #endregion Constructor

            #region WndProc

            /// <summary>
            /// NativeWindow override.
            /// </summary>
            /// <param name="msg"></param>
            protected override void WndProc( ref Message msg )
            {
                // Message numbers not defined in WindowMessages, and defined ones without a case
                // below, go straight to base.WndProc at the end.
                if ( System.Enum.IsDefined( typeof( Infragistics.Win.NativeWindowMethods.WindowMessages ), msg.Msg ) )
                {
                    Infragistics.Win.NativeWindowMethods.WindowMessages wmsg = (Infragistics.Win.NativeWindowMethods.WindowMessages)msg.Msg;

                    switch ( wmsg )
                    {
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETSEL:
                        {
                            // The end position is start plus length. For a selection starting at 3
                            // with length 4, end is 7 and the result is 3 + (7 << 16) = 458755,
                            // with 3 in the low word and 7 in the high word.
                            int start = this.control.EditInfo.SelectionStart;
                            int end = start + this.control.EditInfo.SelectionLength;

                            // Each out pointer is written only when the caller supplied it, so
                            // either one can be zero.
                            if ( IntPtr.Zero != msg.WParam )
                                Marshal.WriteInt32( msg.WParam, start );

                            if ( IntPtr.Zero != msg.LParam )
                                Marshal.WriteInt32( msg.LParam, end );;

                            msg.Result = new IntPtr( start + ( end << 16 ) );
                            return;
                        }
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_SETSEL:
                        {
                            // A zero WParam or LParam simply leaves start or end at 0, which is
                            // the same value an explicit 0 would give.
                            int start = 0, end = 0;

                            if ( IntPtr.Zero != msg.WParam )
                            {
                                IntPtr tmp = msg.WParam;
                                start = (int)tmp.ToInt64( );
                            }

                            if ( IntPtr.Zero != msg.LParam )
                            {
                                IntPtr tmp = msg.LParam;
                                end = (int)tmp.ToInt64( );
                            }
                            
							// Start 0 with end -1 selects everything. A start of -1 collapses the
							// selection to its current start. An end of -1 with any other start
							// selects to the end of the text. Any other pair is treated as two
							// character positions in either order.
							if ( 0 == start && -1 == end )
								control.EditInfo.SelectAll( );
                            else if ( -1 == start )
                                control.EditInfo.SelectionLength = 0;
                            else
                            {
                                if ( -1 == end )
                                {
                                    control.EditInfo.SelectAll( );
                                    end = control.EditInfo.SelectionStart + control.EditInfo.SelectionLength;
                                }

                                // Positions given in reverse are swapped before use, so start 5
                                // with end 2 selects from 2 with length 3.
                                if ( start > end )
                                {
                                    int tmp = start;
                                    start = end;
                                    end = tmp;
                                }

                                control.EditInfo.SelectionStart = start;
                                control.EditInfo.SelectionLength = end - start;
                            }
                            return;
                        }
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETLINECOUNT:
                        {
                            // Goes through EditInfo, so with AlwaysInEditMode on it enters edit
                            // mode before counting lines.
                            int count = this.control.EditInfo.GetLineCount( );

                            msg.Result = new IntPtr( count );
                            return;
                        }
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_LINEFROMCHAR:
                        {
                            IntPtr tmp = msg.WParam;
                            int index = (int)tmp.ToInt64( );
                            
                            // An index of -1 means the current selection start; any negative line
                            // number that comes back is clamped to 0.
                            if ( -1 == index )
                                index = this.control.EditInfo.SelectionStart;

                            int lineNumber = this.control.EditInfo.GetLineNumber( index );
                            if ( lineNumber < 0 )
                                lineNumber = 0;

                            msg.Result = new IntPtr( lineNumber );
                            return;
                        }
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETFIRSTVISIBLELINE:
                        {
                            // If there is no UI element or no FormattedTextUIElement under it, the
                            // case breaks and the message goes to base.WndProc.
                            UIElement container = this.control.UIElement;

                            if ( null == container )
                                break;

                            // Build the formatting area.
                            //
                            container.VerifyChildElements( );

                            FormattedTextUIElement section =
                                container.GetDescendant( typeof( FormattedTextUIElement ) ) as FormattedTextUIElement;

                            if ( null == section )
                                break;

                            // Only the first SectionUIElement child is used; the result is its
                            // line number minus one, so a reported 1 returns 0. With no section
                            // child the message falls through to base.WndProc.
                            foreach ( UIElement uie in section.ChildElements )
                            {
                                SectionUIElement sectionUIElement = uie as SectionUIElement;

                                if ( null != sectionUIElement )
                                {
                                    int lineNumber = sectionUIElement.GetLineNumber( );
                                    lineNumber--;
                                    msg.Result = new IntPtr( lineNumber );
                                    return;
                                }
                            }
                            break;
                        }
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETCHARFORMAT:
                        {
                            IntPtr tmp = msg.WParam;
                            int wparam = (int)tmp.ToInt64( );

                            bool selectionOnly;

                            // WParam 0 takes the branch that resolves the editor's default
                            // appearance; 1 takes the branch that resolves each selected node's
                            // appearance; any other value goes to base.WndProc unchanged.
                            switch ( wparam )
                            {
                                case 0:
                                    selectionOnly = true;
                                    break;
                                case 1:
                                    selectionOnly = false;
                                    break;
                                default:
                                    base.WndProc( ref msg );
                                    return;
                            }

                            Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2;
                            // A missing structure pointer goes to base.WndProc; otherwise the
                            // caller's structure is read in first so its cbSize can decide, in
                            // GetCharFormat, whether the extended fields are filled.
                            if ( IntPtr.Zero == msg.LParam )
                            {
                                base.WndProc( ref msg );
                                return;
                            }

                            charFormat2 = (Infragistics.Win.NativeWindowMethods.CHARFORMAT2)Marshal.PtrToStructure( msg.LParam, typeof( Infragistics.Win.NativeWindowMethods.CHARFORMAT2 ) );

                            Font baseFont = this.control.Font;

                            if ( selectionOnly )
                            {
                                AppearanceData appData = new AppearanceData( );
                                AppearancePropFlags appearancePropFlags = (AppearancePropFlags)( (long)0x1fffffffff );
                                this.control.EditInfo.ResolveDefaultAppearance( ref appData, ref appearancePropFlags );
                                this.GetCharFormat( ref charFormat2, ref appData, appearancePropFlags, baseFont );
                            }
                            else
                            {
                                List<AppearanceData> appDatas;
                                List<AppearancePropFlags> appearancePropFlagsList;
                                this.control.EditInfo.ResolveSelectedNodeAppearances( out appDatas, out appearancePropFlagsList );

                                // The first appearance fills charFormat2 directly; each later one
                                // is built into a fresh structure and passed to MergeCharFormats
                                // together with charFormat2.
                                for ( int i = 0, count = appDatas.Count; i < count; i++ )
                                {
                                    AppearanceData appData = appDatas[ i ];
                                    AppearancePropFlags appearancePropFlags = appearancePropFlagsList[ i ];

                                    if ( 0 == i )
                                    {
                                        this.GetCharFormat( ref charFormat2, ref appData, appearancePropFlags, baseFont );
                                    }
                                    else
                                    {
                                        Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2_1 = new Infragistics.Win.NativeWindowMethods.CHARFORMAT2( );
                                        this.GetCharFormat( ref charFormat2_1, ref appData, appearancePropFlags, baseFont );
                                        this.MergeCharFormats( charFormat2, charFormat2_1 );
                                    }
                                }
                            }

                            // The structure is copied back into the caller's buffer, and the mask
                            // of filled properties is also returned as the result.
                            Marshal.StructureToPtr( charFormat2, msg.LParam, false );
                            msg.Result = new IntPtr( charFormat2.dwMask );
                            return;
                        }
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.WM_CLEAR:
                        {
                            // Deletes only when text is selected; with an empty selection the
                            // message is still consumed and does not reach the base window
                            // procedure.
                            if ( 0 < this.control.EditInfo.SelectionLength )
                                this.control.EditInfo.Delete( );

                            return;
                        }
                    }
                }

                base.WndProc( ref msg );
            }
            #endregion WndProc

            #region GetCharFormat

            private static readonly int charFormatSize = Marshal.SizeOf( typeof( Infragistics.Win.NativeWindowMethods.CHARFORMAT ) );
            private static readonly int charFormat2Size = Marshal.SizeOf( typeof( Infragistics.Win.NativeWindowMethods.CHARFORMAT2 ) );

            private void GetCharFormat( ref Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2, ref AppearanceData appData, AppearancePropFlags appearancePropFlags, Font baseFont )
            {
                // Mask and effects start at zero so each property added below is marked
                // explicitly.
                charFormat2.dwMask = 0;
                charFormat2.dwEffects = 0;

                // When it is CHARFORMAT extended, the cbSize will be bigger.
                // 
                bool extended = charFormat2.cbSize == charFormat2Size;

				// The font built from the appearance is disposed at the end; when none is built,
				// the control's own font is used and is not disposed.
				Font tmp = appData.CreateFont( baseFont );
                
                Font font;
                if ( null == tmp )
                {
                    font = this.control.Font;
                    tmp = null;
                }
                else
                    font = tmp;

                Infragistics.Win.NativeWindowMethods.LOGFONT logFont = new Infragistics.Win.NativeWindowMethods.LOGFONT( false );
                font.ToLogFont( logFont );

                // The height is in twentieths of a point: a 9 point font gives 180. The mask bit
                // set next is the one that MergeCharFormats pairs with yHeight.
                charFormat2.yHeight = (int)( font.SizeInPoints * 20f );
                charFormat2.dwMask |= unchecked( (int)0x80000000 );

                charFormat2.yOffset = 0;
                charFormat2.dwMask |= 0x10000000;

                // Made the forecolor the non-system color from the window text color.
                // 
                int defForeColor = ColorTranslator.ToWin32( Utilities.GetNonSystemColor( SystemColors.WindowText ) );

                charFormat2.dwMask |= 0x40000000;

                // Which source is chosen depends on whether the ForeColor bit is set in the
                // resolved flags: appData.ForeColor is used when the bit is clear, the default
                // color when it is set.
                if ( 0 == ( (long)appearancePropFlags & (long)AppearancePropFlags.ForeColor ) )
                {
                    charFormat2.crTextColor = ColorTranslator.ToWin32( appData.ForeColor );
                }
                else
                {
                    charFormat2.crTextColor = defForeColor;
                }

                // Character set and pitch-and-family come from the LOGFONT filled from the chosen
                // font, and the face name comes from the font's name.
                charFormat2.bCharSet = logFont.lfCharSet;
                charFormat2.dwMask |= 0x8000000;

                charFormat2.bPitchAndFamily = logFont.lfPitchAndFamily;

                charFormat2.szFaceName = font.Name;
                charFormat2.dwMask |= 0x20000000;

                if ( charFormat2.crTextColor == defForeColor )
                {
                    charFormat2.dwEffects |= 0x40000000;
                }

                // For bold, italic, strikeout and underline, the mask bit is always set and the
                // matching effects bit is set only when the font has that style, so "not bold" is
                // also reported.
                charFormat2.dwMask |= 0x1;
                if ( font.Bold )
                {
                    charFormat2.dwEffects |= 0x1;
                }

                // A disabled control adds one more effects bit whose mask bit is set only in the
                // extended block.
                if ( !this.control.Enabled )
                    charFormat2.dwEffects |= 0x2000;

                charFormat2.dwMask |= 0x2;
                if ( font.Italic )
                {
                    charFormat2.dwEffects |= 0x2;
                }

                charFormat2.dwMask |= 0x8;
                if ( font.Strikeout )
                {
                    charFormat2.dwEffects |= 0x8;
                }

                charFormat2.dwMask |= 0x4;
                if ( font.Underline )
                {
                    charFormat2.dwEffects |= 0x4;
                }

                charFormat2.dwMask |= 0x10;

                // The extended fields are filled only when the caller's cbSize equals the size of
                // CHARFORMAT2; a smaller structure gets only the basic fields above.
                if ( extended )
                {
                    charFormat2.wWeight = (short)logFont.lfWeight;
                    charFormat2.dwMask |= 0x400000;

                    // Made the backcolor the non-system color from the window color.
                    // 
                    int defBackColor = ColorTranslator.ToWin32( Utilities.GetNonSystemColor( SystemColors.Window ) );

                    charFormat2.dwMask |= 0x4000000;

                    // Same choice as for the text color: appData.BackColor when the BackColor bit
                    // is clear, otherwise the non-system color for the window background.
                    if ( 0 == ( (long)appearancePropFlags & (long)AppearancePropFlags.BackColor ) )
                    {
                        charFormat2.crBackColor = ColorTranslator.ToWin32( appData.BackColor );
                    }
                    else
                    {
                        charFormat2.crBackColor = defBackColor;
                    }

                    charFormat2.dwReserved = 0;
                    // The style holds the font's FontStyle value; underline type is 1 for an
                    // underlined font and 0 otherwise; animation and revision author are always 0.
                    charFormat2.sStyle = (short)font.Style;
                    charFormat2.dwMask |= 0x80000;

                    if ( font.Underline )
                    {
                        charFormat2.bUnderlineType = 1;
                    }
                    else
                    {
                        charFormat2.bUnderlineType = 0;
                    }
                    charFormat2.dwMask |= 0x800000;

                    charFormat2.bAnimation = 0;
                    charFormat2.dwMask |= 0x40000;

                    charFormat2.bRevAuthor = 0;
                    charFormat2.dwMask |= 0x8000;

                    charFormat2.bReserved1 = 0;
                    charFormat2.dwMask |= 0x80;

                    if ( charFormat2.crBackColor == defBackColor )
                    {
                        charFormat2.dwEffects |= 0x4000000;
                    }

                    // The mask bits set from here on have no field assigned in this method. Each
                    // of them is also passed to the mask-only MergeCharFormatProperty overload,
                    // which compares effects bits mapped by GetEffectsFlag.
                    charFormat2.dwMask |= 0x2000;

                    charFormat2.dwMask |= 0x800;

                    charFormat2.dwMask |= 0x100;

                    charFormat2.dwMask |= 0x1000;

                    charFormat2.dwMask |= 0x20;

                    charFormat2.dwMask |= 0x200;

                    charFormat2.dwMask |= 0x4000;

                    charFormat2.dwMask |= 0x400;

                    charFormat2.dwMask |= 0x40;
 
                    charFormat2.dwMask |= 0x30000;
                }

                if (tmp != null)
                    tmp.Dispose();
            }

            /// <summary>
            /// For a property marked in charFormat2's mask, the two values are compared with
            /// object.Equals, and the mask bit is cleared from charFormat2 when they differ. A
            /// property that is not marked is left as it is.
            /// </summary>
            private void MergeCharFormatProperty( Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2, Infragistics.Win.NativeWindowMethods.CHARFORMAT2 mergedCharFormat2, int maskPropFlag, object firstValue, object mergeValue )
            {
                bool containsPropFlag = this.IsMaskPropFlagSet( charFormat2, maskPropFlag );
                bool mergedCharFormatContainsPropFlag = this.IsMaskPropFlagSet( mergedCharFormat2, maskPropFlag );

                if ( containsPropFlag )
                {
                    if ( !object.Equals( firstValue, mergeValue ) )
                    {
                        charFormat2.dwMask &= ~maskPropFlag;
                    }
                }
            }

            /// <summary>
            /// Used for properties held as effects bits: the mask flag is mapped by GetEffectsFlag,
            /// and the mask bit is cleared from charFormat2 when the two structures disagree on
            /// that effects bit.
            /// </summary>
            private void MergeCharFormatProperty( Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2, Infragistics.Win.NativeWindowMethods.CHARFORMAT2 mergedCharFormat2, int maskPropFlag )
            {
                bool containsMaskFlag = this.IsMaskPropFlagSet( charFormat2, maskPropFlag );
                bool mergedCharFormatContainsPrpoFlag = this.IsMaskPropFlagSet( mergedCharFormat2, maskPropFlag );

                int effectsPropFlag = this.GetEffectsFlag( maskPropFlag );

                if ( containsMaskFlag )
                {
                    if ( !CompareEffects( ref charFormat2, ref mergedCharFormat2, effectsPropFlag ) )
                    {
                        charFormat2.dwMask &= ~maskPropFlag;
                    }
                }
            }

            private static bool CompareEffects( ref Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2, ref Infragistics.Win.NativeWindowMethods.CHARFORMAT2 mergedCharFormat2, int effectsPropFlag )
            {
                // Both structures must have the bit set, or both have it clear, for the result to
                // be true; a flag of 0 always compares equal.
                bool firstEffects = ( charFormat2.dwEffects & effectsPropFlag ) == effectsPropFlag;
                bool mergedEffects = ( mergedCharFormat2.dwEffects & effectsPropFlag ) == effectsPropFlag;
                return firstEffects == mergedEffects;
            }

            private int GetEffectsFlag( int maskPropFlag )
            {
                // Every mask flag maps to the effects flag of the same value except 0x30000, which
                // maps to 0x20000; any unlisted flag maps to 0, which CompareEffects treats as
                // equal.
                switch ( maskPropFlag )
                {
                    case 0x80:
                        return 0x80;
                    case 0x1:
                        return 0x1;
                    case 0x2000:
                        return 0x2000;
                    case 0x800:
                        return 0x800;
                    case 0x100:
                        return 0x100;
                    case 0x1000:
                        return 0x1000;
                    case 0x2:
                        return 0x2;
                    case 0x20:
                        return 0x20;
                    case 0x200:
                        return 0x200;
                    case 0x10:
                        return 0x10;
                    case 0x4000:
                        return 0x4000;
                    case 0x400:
                        return 0x400;
                    case 0x40:
                        return 0x40;
                    case 0x8:
                        return 0x8;
                    case 0x30000:
                        return 0x20000;
                    case 0x4:
                        return 0x4;
                    default:
                        return 0;
                }
            }

            private bool IsMaskPropFlagSet( Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2, int maskPropFlag )
            {
                // Requires every bit of the flag to be set, which matters for the multi-bit
                // 0x30000 value.
                return ( charFormat2.dwMask & maskPropFlag ) == maskPropFlag;
            }

            private bool IsEffectsPropFlagSet( Infragistics.Win.NativeWindowMethods.CHARFORMAT2 charFormat2, int effectPropFlag )
            {
                return ( charFormat2.dwEffects & effectPropFlag ) == effectPropFlag;
            }

            private void MergeCharFormats( Infragistics.Win.NativeWindowMethods.CHARFORMAT2 firstCharFormat2, Infragistics.Win.NativeWindowMethods.CHARFORMAT2 mergeCharFormat2 )
            {
                // The first group compares field values for properties that have a field of their
                // own; the second group from 0x80 onward compares only effects bits.
                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x40000,
                    firstCharFormat2.bAnimation,
                    mergeCharFormat2.bAnimation );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x4000000,
                    firstCharFormat2.crBackColor,
                    mergeCharFormat2.crBackColor );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x8000000,
                    firstCharFormat2.bCharSet,
                    mergeCharFormat2.bCharSet );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x40000000,
                    firstCharFormat2.crTextColor,
                    mergeCharFormat2.crTextColor );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x20000000,
                    firstCharFormat2.szFaceName,
                    mergeCharFormat2.szFaceName );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x100000,
                    firstCharFormat2.wKerning,
                    mergeCharFormat2.wKerning );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x2000000,
                    firstCharFormat2.lcid,
                    mergeCharFormat2.lcid );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x10000000,
                    firstCharFormat2.yOffset,
                    mergeCharFormat2.yOffset );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x8000,
                    firstCharFormat2.bRevAuthor,
                    mergeCharFormat2.bRevAuthor );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    unchecked( (int)0x80000000 ),
                    firstCharFormat2.yHeight,
                    mergeCharFormat2.yHeight );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x200000,
                    firstCharFormat2.sSpacing,
                    mergeCharFormat2.sSpacing );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x80000,
                    firstCharFormat2.sStyle,
                    mergeCharFormat2.sStyle );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x800000,
                    firstCharFormat2.bUnderlineType,
                    mergeCharFormat2.bUnderlineType );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x400000,
                    firstCharFormat2.wWeight,
                    mergeCharFormat2.wWeight );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x80 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x1 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x2000 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x800 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x100 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x1000 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x2 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x20 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x200 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x10 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x4000 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x400 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x40 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x8 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x4 );

                this.MergeCharFormatProperty( firstCharFormat2,
                    mergeCharFormat2,
                    0x30000 );
            }
            #endregion GetCharFormat

            #region control_HandleCreated
            private void control_HandleCreated(object sender, EventArgs e)
            {
                // Unsubscribes first so the handle is assigned only once, even though
                // HandleCreated can be raised again later.
                control.HandleCreated -= new EventHandler(control_HandleCreated);
                this.AssignHandle(control.Handle);
            }
            #endregion control_HandleCreated
        }
        #endregion UltraFormattedTextEditorNativeWindow class

        #region CreateSubclasser

        private void CreateSubclasser()
        {
            
            try
            {
                // The UnmanagedCode permission is asserted only when Utilities.CanAssert allows
                // it; if creating the subclasser throws SecurityException, nativeWindow stays null
                // and edit-control messages go to the control's normal window procedure.
                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                if (Utilities.CanAssert)
                    perm.Assert();
                CreateSubclasserUnsafe();
            }
            catch (SecurityException)
            {
            }
        }

        private void CreateSubclasserUnsafe()
        {
            // The constructor assigns the current handle at once or waits for HandleCreated.
            this.nativeWindow = new UltraFormattedTextEditorNativeWindow( this );
        }

        #endregion CreateSubclasser

        #region OnHandleCreated

        /// <summary>
        /// Subclasses the control's window once its handle has been created.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnHandleCreated( EventArgs e )
        {
            // Skipped while the handle is being recreated, so a subclasser is created only when
            // the handle is created fresh and not on every recreation.
            if ( !this.RecreatingHandle )
            {
                this.CreateSubclasser(  );
            }

            base.OnHandleCreated( e );
        }

        #endregion // OnHandleCreated
        #endregion Methods
    }
}
