namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.ComponentModel;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Security;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.Touch;
	using System.Runtime.InteropServices;

	/// <summary>
	/// A combo drop down with an embeddable editor.
	/// </summary>
	[ DefaultBindingProperty("Value")]
	[ToolboxBitmap( typeof(UltraGridBase), "ToolboxBitmaps.CLR2.UltraCombo.png")]
    [LicenseProvider(typeof(UltraLicenseProvider)), UltraLicense("UltraCombo")]
    [DefaultProperty("DisplayLayout")]
    [Designer("Infragistics.Win.UltraWinGrid.Design.UltraComboDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [DefaultEvent("InitializeLayout")]
    [Infragistics.Win.ValueList.ValueListBindable(false)]
    [LookupBindingProperties( "DataSource", "DisplayMember", "ValueMember", "Value")]
    [LocalizedDescription("LD_UltraCombo")]
    public partial class UltraCombo : Infragistics.Win.UltraWinGrid.UltraDropDownBase, IUltraLicensedComponent, IProvidesEmbeddableEditor, ICheckedItemList
	{
        #region Private Nested Class
        
		/// <summary>
		/// The link and inheritance demands require unmanaged-code permission from callers and
		/// subclasses, because this class subclasses the window handle.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		[SecurityPermission(SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		private class UltraComboNativeWindow : NativeWindow
		{
			#region Constructor
			
			/// <summary>
			/// Wraps the control's window so messages sent to it can be answered on behalf of the
			/// inner text box.
			/// </summary>
			internal UltraComboNativeWindow (UltraCombo control)
			{
				this.control = control;
				
				// If no handle exists yet, attachment is deferred to HandleCreated; attaching at
				// that later point avoids creating the handle early.
				if (control.IsHandleCreated)
					this.AssignHandle (control.Handle);
				else 
					control.HandleCreated += new EventHandler (control_HandleCreated);
			}

		#endregion Constructor
		
			#region ForwardMessageToTextBox
		
        /// <summary>
        /// Sends the message straight to the editor's text box and copies its result back, so
        /// external callers see the text box's answer.
        /// </summary>
        private Message ForwardMessageToTextBox(Message msg)
        {
            EditorWithText editor = this.control.InternalEditor;
            TextBox editTextBox = editor.TextBox;

            // We are being subclassed so call SendMessageApi directly
            msg.Result = NativeWindowMethods.SendMessageApi(editTextBox.Handle, msg.Msg, msg.WParam, msg.LParam);

            return msg;
        }

		#endregion ForwardMessageToTextBox
		
			#region GetTextUIElement
			
		/// <summary>
		/// Walks control element → embeddable element → text element. Returns null when any level
		/// is missing, and callers then fall back to default handling.
		/// </summary>
		private TextUIElement GetTextUIElement ( )
		{
			UIElement controlUIElement = this.control.ControlUIElement;
			EmbeddableUIElementBase embeddable = controlUIElement != null ? controlUIElement.GetDescendant( typeof(EmbeddableUIElementBase ) ) as EmbeddableUIElementBase : null;
			return embeddable != null ? embeddable.GetDescendant ( typeof( TextUIElement ) ) as TextUIElement : null;
		}
            
        #endregion GetTextUIElement
		
			#region WndProc

		/// <summary>
		/// Overrides default message handling
		/// </summary>
		/// <param name="msg">Windows Message</param>
		protected override void WndProc ( ref Message msg )
		{   
			// Messages not in the known enum skip straight to base handling.
			if ( Enum.IsDefined( typeof(NativeWindowMethods.WindowMessages), (NativeWindowMethods.WindowMessages)msg.Msg ) )
			{
				NativeWindowMethods.WindowMessages wm = (NativeWindowMethods.WindowMessages)msg.Msg;

                // While editing, the text box is authoritative for every message except text
                // retrieval. WM_GETTEXT and WM_GETTEXTLENGTH stay here so they report the
                // control's own text.
                if (control.IsInEditMode && 
                    wm != NativeWindowMethods.WindowMessages.WM_GETTEXT && 
                    wm != NativeWindowMethods.WindowMessages.WM_GETTEXTLENGTH)
                {
                    msg = ForwardMessageToTextBox(msg);
                    return;
                }

				// The messages below are emulated for the time when no text box exists (outside
				// edit mode), using the cached selection and Text.
				switch ( wm )
				{
					case NativeWindowMethods.WindowMessages.EM_GETSEL: 
					
						{
							int start,end;

							// Editors without selectable text report an empty selection at 0
							// instead of stale cached values.
							if ( this.control.InternalEditor.SupportsSelectableText )
							{
								start	= this.control.SelectionStart;
								end		= start + this.control.SelectionLength;
							}
							else
							{
								start	= 0;
								end		= 0;
							}

							// Both output pointers are optional, so each is written only when
							// non-zero.
							if ( msg.WParam != IntPtr.Zero )
							{
								Marshal.WriteInt32( msg.WParam, start );
							}
                            
							if ( msg.LParam != IntPtr.Zero )
							{
								Marshal.WriteInt32( msg.LParam, end );
							}

							// The start goes in the low word and the end in the high word. For
							// example, start 2 and end 5 give 2 + (5 << 16) = 327682. Values above
							// 0xFFFF do not fit their word.
							msg.Result = new IntPtr( start + ( end << 16 ) );
						}

						return;
					

					case NativeWindowMethods.WindowMessages.EM_SETSEL:   
					
						// A zero WParam or LParam leaves the matching bound at 0.
						int iStart	= 0;
						int iEnd	= 0;

						if ( msg.WParam != IntPtr.Zero )
							iStart = (int) msg.WParam.ToInt64();

						if ( msg.LParam != IntPtr.Zero )
							iEnd = (int) msg.LParam.ToInt64();
						
						// The pair (0, -1) means "select everything".
						if( iStart == 0 && iEnd == -1 )
						{
							this.control.SelectAll();
						}
						else
						{
							// A start of -1 clears the selection length without moving the caret.
							if ( iStart == -1 )
							{
								this.control.SelectionLength = 0;
							}
							else
							{
								// Reversed ranges are normalised. For example, (7, 3) becomes
								// start 3 and length 4.
								if (iStart > iEnd)
								{
									int iTmp = iStart;

									iStart		= iEnd;
									iEnd		= iTmp;
								}

								this.control.SelectionStart		= iStart;
								this.control.SelectionLength	= iEnd - iStart;
							}
						}

						return;
					

					case NativeWindowMethods.WindowMessages.WM_GETTEXT:
                    case NativeWindowMethods.WindowMessages.WM_GETTEXTLENGTH:
					
						// These fall through to the base window procedure so the control's real
						// text is returned.
						break;
					

						case NativeWindowMethods.WindowMessages.WM_CLEAR:
							// Setting SelectedText to null replaces the current selection with
							// nothing, which clears it.
							this.control.SelectedText = null;
							return;
					

						case NativeWindowMethods.WindowMessages.EM_REPLACESEL:
							EditorWithText combo = this.control.InternalEditor;
                        
							// The replacement text is applied here only when the editor supports
							// selectable text; otherwise the message goes to default handling.
							if ( combo.SupportsSelectableText )
							{
								IntPtr replaceCharsPtr = msg.LParam;
								// LParam is read as a string in the platform's default character
								// set.
								string replaceChars = Marshal.PtrToStringAuto( replaceCharsPtr );
								this.control.SelectedText = replaceChars;
								return;
							}
                        
							break;
    
						case NativeWindowMethods.WindowMessages.EM_GETFIRSTVISIBLELINE:
						case NativeWindowMethods.WindowMessages.EM_POSFROMCHAR:
						case NativeWindowMethods.WindowMessages.EM_GETCHARFORMAT:
							// These are left to default window handling.
							break;
						

						case NativeWindowMethods.WindowMessages.EM_LINEFROMCHAR:

							TextUIElement element = this.GetTextUIElement();

							// Without a rendered text element no line information exists, so
							// default handling answers.
							if ( element == null )
								break;

							int lineCharIndex = -1;

							if ( msg.WParam != IntPtr.Zero )
								lineCharIndex = (int) msg.WParam.ToInt64();                       
                        
							// Both a zero WParam and -1 end up here, so index 0 is treated like -1
							// and uses the caret position.
							if ( lineCharIndex == -1 )
								lineCharIndex = this.control.SelectionStart;        // Get the current lineChar
                      
							msg.Result = new IntPtr( element.GetLineNumber( lineCharIndex ) );
							return;

						
						case NativeWindowMethods.WindowMessages.EM_LINELENGTH:
							
							// Return the total count if given character position is -1. This
							// method ignores the value of wParam -- it always returns the length
							// of the entire control. We can use this to find the length of the
							// entire control if wParam == -1.
							//
							int characterIndex = (int)msg.WParam.ToInt64();
							// The length is taken from Text, so it also works outside edit mode.
							int textLength = this.control.Text.Length;

							// A character index past the end of the text reports length 0.
							if ( characterIndex > textLength )
							{
								msg.Result = IntPtr.Zero;
								return;
							}

							// For -1, selected characters are excluded. For example, text "Hello"
							// with 2 characters selected gives 3.
							if ( characterIndex == -1 )
							{
								// Highlighted text is not counted 
								msg.Result = new IntPtr( textLength - this.control.SelectionLength );
								return;
							}

							// The value of wParam is ignored so we might as well return the entire thing.
							msg.Result = new IntPtr( textLength );

							return;
						


						case NativeWindowMethods.WindowMessages.EM_GETLINECOUNT:

							element = this.GetTextUIElement();
							// Falls back to default handling when there is no rendered text
							// element.
							if ( element == null )
								break;

							msg.Result = new IntPtr( element.GetLineCount() );
							return;
						

					case NativeWindowMethods.WindowMessages.EM_LINEINDEX:
						// The edit portion has a single line, so that line always starts at
						// character 0.
						msg.Result = IntPtr.Zero;
						return;
				}
			}

			// Every message not answered above, and any case that breaks out of the switch,
			// reaches the original window procedure.
			base.WndProc(ref msg); 
		}

		#endregion WndProc
		
			#region Private Variables

		/// <summary>
		/// The combo whose window is wrapped and whose state answers the emulated edit messages.
		/// </summary>
		private UltraCombo control;
			   
		#endregion Private Variables
		
			#region Event Handlers
		
		/// <summary>
		/// One-shot handler: it unsubscribes itself before attaching, so a recreated handle does
		/// not trigger a second AssignHandle from here.
		/// </summary>
		private void control_HandleCreated (object sender, EventArgs e)
		{
			((Control)this.control).HandleCreated -= new EventHandler (this.control_HandleCreated);
			this.AssignHandle (((Control)this.control).Handle);
		}
		
		#endregion Event Handlers
		}

		#endregion Private Nested Class
		
		#region Private Vars

		/// <summary>
		/// Default padding in pixels on each axis. ShouldSerializePadding and ResetPadding compare
		/// against this value.
		/// </summary>
		internal static readonly int DEFAULT_PADDING = 1;

		// initialize events
		static private readonly object EVENT_INTIALIZELAYOUT			= new object();
		/// <summary>
		/// Static keys for the EventsOptimized handler list; one object per public event.
		/// </summary>
		static private readonly object EVENT_INTIALIZEROW				= new object();
		
		// misc
		static private readonly object EVENT_AFTERDROPDOWN				= new object();
		static private readonly object EVENT_AFTERCLOSEUP				= new object();
		static private readonly object EVENT_BEFOREDROPDOWN				= new object();
		static private readonly object EVENT_ROWSELECTED				= new object();
		static private readonly object EVENT_VALUECHANGED				= new object();
		static private readonly object EVENT_ITEMNOTINLIST				= new object();

		// editor button related
		static private readonly object EVENT_EDITORBUTTONCLICK			= new object();
		static private readonly object EVENT_AFTEREDITORBUTTONCLOSEUP	= new object();
		static private readonly object EVENT_BEFOREEDITORBUTTONDROPDOWN	= new object();
		static private readonly object EVENT_EDITORSPINBUTTONCLICK		= new object();
		// events -- CheckState related
		static private readonly object EVENT_INITIALIZEEDITORBUTTONCHECKSTATE		= new object();
		static private readonly object EVENT_BEFORECHECKSTATECHANGED				= new object();
		static private readonly object EVENT_AFTERCHECKSTATECHANGED					= new object();

       
		private bool						autoSize				= true;
        private Color                       backColorInternal       = Color.Empty;
        private Size                        padding                 = new Size(UltraCombo.DEFAULT_PADDING, UltraCombo.DEFAULT_PADDING);
        /// <summary>
        /// Index of the last row activated through OnActiveRowChange, or -1 when none.
        /// InternalDataSourceInitialized also passes it by ref to GetText, which updates it.
        /// </summary>
        private int                         lastIndex				= -1;
		/// <summary>
		/// The value captured on OnEnter when the text matched a list item. It is passed as the
		/// original value when ItemNotInList fires.
		/// </summary>
		private object						lastValidValue;

		/// <summary>
		/// 32767 characters by default. The text box picks up this limit only when MaxLength is
		/// changed while in edit mode.
		/// </summary>
		private int maxLength = defaultMaxLength;
		private const int defaultMaxLength = 32767;

		private UltraComboNativeWindow		nativeWindow;
		private bool						limitToList;

		/// <summary>
		/// Set after each validation. When true, the next OnEnter forces focus back into the editor
		/// and restores the cached selection.
		/// </summary>
		private bool						wasLastValidationCancelled;
		private bool						syncWithCurrencyManager;

        /// <summary>
        /// While true, entering or focusing the control does not push focus into the editor text
        /// box; used while Tab is being processed.
        /// </summary>
        internal bool                       dontGiveFocusToTextBox;

        // Track whether the focus was ever a parent to this so we can 
        // determine if we should enter edit mode when getting the focus. 
        //
        private bool hasOnEnterBeenCalled = false;

		// Save selection so that when we re-enter edit mode, we can restore the selection
		private int cachedSelStart = 0;
		private int cachedSelLength = 0;

		private bool				alwaysInEditMode;

		private CheckedListSettings			checkedListSettings;
		private CheckedRowsCollection		checkedRows;
        
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;

		// The editors, their owner, the element and the drop-down window, each created on first use.
		private UltraGridComboEditor		internalEditor;
		private UltraGridComboEditor		externalEditor;
		private UltraGridComboEditorOwner	editorOwner;
		private UltraComboUIElement			element;
		private ComboDropDownControl		dropDownControl;
		private AppearanceHolder			appearanceHolder;
		private AppearanceHolder			buttonAppearanceHolder;
		private ComboEventManager			eventManager;
		private ComboKeyActionMappings		keyActionMappings;
		private ComboKeyActionMappings		allActionsMappings;
		private UltraLicense				license;

		private UltraComboStyle				dropDownStyle				= UltraComboStyle.DropDown;
		private EmbeddableElementDisplayStyle displayStyle				= EmbeddableElementDisplayStyle.Default;
		private ButtonDisplayStyle			dropdownButtonDisplayStyle	= ButtonDisplayStyle.Always;
		private Infragistics.Win.AutoCompleteMode autoCompleteMode		= Infragistics.Win.AutoCompleteMode.Default;
		private Infragistics.Win.AutoSuggestFilterMode autoCompleteFilterMode	= Infragistics.Win.AutoSuggestFilterMode.Default;
		private Infragistics.Win.AutoSuggestFilterMode lastAutoSuggestFilterMode	= Infragistics.Win.AutoSuggestFilterMode.Default;
		private FilterCondition				autoCompleteFilterCondition;
		private CharacterCasing				characterCasing				= CharacterCasing.Normal;
		private DefaultableBoolean			allowNull					= DefaultableBoolean.Default;
		private DefaultableBoolean			gesturesEnabled				= DefaultableBoolean.Default;
		private Infragistics.Win.ShowInkButton showInkButton			= Infragistics.Win.ShowInkButton.Default;
		private string						nullTextValue;
		private bool						isReadOnly;

		// Re-entrancy guards of the text, focus and editor paths.
		private bool						refreshingEditorValue;
		private bool						preventOnTextChanged;
		private bool						initializingText;
		private bool						useBaseFocused;
		private bool						inOnEnterMethod;
		private bool						inOnLeaveMethod;
		private bool						hasPainted;

		// The text and value given while the data source is not loaded yet.
		private string						dontLoadDataSource_initialDisplayText;
		internal object						dontLoadDataSource_initialDataValue;

		[
		LocalizedCategory("LC_Design"),
		LocalizedDescription("LD_UltraCombo_P_About"),
		ParenthesizePropertyName(true),
		Editor(typeof (AboutDialogEditor), typeof (UITypeEditor)),
		DesignOnly(true),
		EditorBrowsable( EditorBrowsableState.Never ),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public object About { get { return null;} }

		/// <summary>
		/// Exposes the license obtained in the constructor; null if validation found no license
		/// file.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		/// <summary>
		/// Gives collaborators in the assembly access to the protected IsInputKey.
		/// </summary>
		internal bool InternalIsInputKey(Keys keyData)
		{
			return this.IsInputKey( keyData );
		}

		#endregion Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraCombo"/> class.
		/// </summary>
		public UltraCombo() : this( null )
		{
		}

		/// <summary>
		/// When valueListOwner is null, the control's own editor owns the value list. Any other
		/// owner is used instead, and this control acts as that owner's drop-down.
		/// </summary>
		internal UltraCombo( IValueListOwner valueListOwner )
		{
			// The button is always shown by default; this matches ResetDropDownButtonDisplayStyle
			// and ShouldSerializeDropDownButtonDisplayStyle.
			this.dropdownButtonDisplayStyle = ButtonDisplayStyle.Always;

			// A missing license file is ignored and leaves license null; any other licensing
			// exception propagates out of the constructor.
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraCombo ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			// Needed so a transparent BackColor can be resolved without an exception.
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );

			// Reading InternalEditor here creates the editor during construction.
			if ( null == valueListOwner )
				this.valueListOwner = this.InternalEditor;
			else
				this.valueListOwner = valueListOwner;

			((IValueList)this).Activate( this.valueListOwner );
		}

		#endregion Constructors
   
		#region Properties

		#region Public Properties

        #region Editor

			#region EditorOwner

		/// <summary>
		/// Created on first use. After disposal starts it is never recreated and stays null.
		/// </summary>
		internal UltraGridComboEditorOwner EditorOwner
		{
			get
			{
				// The disposal checks prevent a new owner from being created on a control that is
				// being torn down.
				if (null == this.editorOwner && !this.IsDisposed && !this.Disposing)
					this.editorOwner = new UltraGridComboEditorOwner( this );

				return this.editorOwner;
			}
		}
			
			#endregion EditorOwner

			#region InternalEditor

		/// <summary>
		/// Created on first use and wired to forward key, value, edit-mode and drop-down events to
		/// this control. After disposal starts it is not recreated, so this can return null.
		/// </summary>
		internal UltraGridComboEditor InternalEditor
		{
			get
			{
				if ( null == this.internalEditor && !this.IsDisposed && !this.Disposing)
				{
					// Every handler added here is removed in Dispose; adding one here requires
					// removing it there too.
					this.internalEditor = new UltraGridComboEditor(this, false);

					this.internalEditor.KeyDown += new KeyEventHandler(this.OnEditorKeyDown);
					this.internalEditor.KeyPress += new KeyPressEventHandler(this.OnEditorKeyPress);
					this.internalEditor.KeyUp += new KeyEventHandler(this.OnEditorKeyUp);
					this.internalEditor.ValueChanged += new EventHandler(this.OnEditorValueChanged);

					// Passing true also hooks SubObjectPropChanged, which only the internal editor
					// needs.
					this.AttachHandlersToEditorButtonEvents(this.internalEditor, true);

					this.internalEditor.AfterEnterEditMode	+=new EventHandler(this.OnAfterEditorEnterEditMode);
					this.internalEditor.AfterExitEditMode	+=new EventHandler(this.OnAfterEditorExitEditMode);
					this.internalEditor.BeforeExitEditMode	+=new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnBeforeEditorExitEditMode);

					// The internal and external editors share this handler, so the user's
					// BeforeDropDown can cancel either.
					this.internalEditor.BeforeDropDown += new CancelEventHandler(this.internalEditor_BeforeDropDown);
				}

				return this.internalEditor; 
			}
		}

		/// <summary>
		/// Forwards editor-button events to this control's public events. Disposed or null editors
		/// are skipped.
		/// </summary>
		private void AttachHandlersToEditorButtonEvents(UltraGridComboEditor editor, bool isInternalEditor)
		{
			if (editor == null || editor.Disposed)
				return;

			if (isInternalEditor)
				editor.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnEditorPropertyChanged);

            editor.AfterEditorButtonCloseUp += new EditorButtonEventHandler(this.internalOnAfterEditorButtonCloseUp);
            editor.BeforeEditorButtonDropDown += new BeforeEditorButtonDropDownEventHandler(this.internalOnBeforeEditorButtonDropDown);
            editor.EditorButtonClick += new EditorButtonEventHandler(this.internalOnEditorButtonClick);
            editor.EditorSpinButtonClick += new SpinButtonClickEventHandler(this.internalOnEditorButtonSpinClick);
            editor.InitializeEditorButtonCheckState += new InitializeCheckStateEventHandler(this.internalOnInitializeCheckState);
            editor.BeforeEditorButtonCheckStateChanged += new BeforeCheckStateChangedEventHandler(this.internalOnBeforeEditorButtonCheckStateChanged);
            editor.AfterEditorButtonCheckStateChanged += new EditorButtonEventHandler(this.internalOnAfterEditorButtonCheckStateChanged);

			editor.EditorButtonAdded += new EditorButtonEventHandler(this.internalOnEditorButtonAdded);
		}
		
		/// <summary>
		/// Mirror of AttachHandlersToEditorButtonEvents. It must be called with the same
		/// isInternalEditor flag that was used to attach.
		/// </summary>
		private void DetachHandlersFromEditorButtonEvents(UltraGridComboEditor editor, bool isInternalEditor)
		{
			if (editor == null || editor.Disposed)
				return;

			if (isInternalEditor)
				editor.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnEditorPropertyChanged);

            editor.AfterEditorButtonCloseUp -= new EditorButtonEventHandler(this.internalOnAfterEditorButtonCloseUp);
            editor.BeforeEditorButtonDropDown -= new BeforeEditorButtonDropDownEventHandler(this.internalOnBeforeEditorButtonDropDown);
            editor.EditorButtonClick -= new EditorButtonEventHandler(this.internalOnEditorButtonClick);
            editor.EditorSpinButtonClick -= new SpinButtonClickEventHandler(this.internalOnEditorButtonSpinClick);
            editor.InitializeEditorButtonCheckState -= new InitializeCheckStateEventHandler(this.internalOnInitializeCheckState);
            editor.BeforeEditorButtonCheckStateChanged -= new BeforeCheckStateChangedEventHandler(this.internalOnBeforeEditorButtonCheckStateChanged);
            editor.AfterEditorButtonCheckStateChanged -= new EditorButtonEventHandler(this.internalOnAfterEditorButtonCheckStateChanged);
			editor.EditorButtonAdded -= new EditorButtonEventHandler(this.internalOnEditorButtonAdded);
		}

			#endregion	InternalEditor
        
			#region ExternalEditor

		/// <summary>
		/// A clone of the internal editor, owned by EditorOwner, for use as the embeddable editor
		/// in other controls. It is created on first access.
		/// </summary>
		internal UltraGridComboEditor ExternalEditor
		{
			get
			{
				if (null == this.externalEditor && !this.IsDisposed && !this.Disposing)
				{
					// The clone copies settings only at this moment. Later property setters push
					// their changes to it, sometimes only when HasExternalEditor is true.
					this.externalEditor = (UltraGridComboEditor)this.InternalEditor.Clone( this.EditorOwner );

					this.AttachHandlersToEditorButtonEvents(this.externalEditor, false);
					
					// Hook into the BeforeDropDown event of the editor so we can close up the drop
					// down.
					//
					this.externalEditor.BeforeDropDown += new CancelEventHandler( this.internalEditor_BeforeDropDown );
				}

				return this.externalEditor; 
			}
		}

		/// <summary>
		/// Consumers that embed this combo get the external editor, so the internal editor stays
		/// dedicated to this control.
		/// </summary>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get { return this.ExternalEditor; }
		}

		/// <summary>
		/// Indicates whether the external editor has been created.
		/// </summary>
		protected bool HasExternalEditor
		{
			// Lets setters update an existing external editor without creating one.
			get { return null != this.externalEditor; }
		}

		#endregion	ExternalEditor
          
        #endregion  Editor

		#region AlwaysInEditMode

		/// <summary>
		/// Indicates whether the Editor is always in EditMode.
		/// </summary>
		[LocalizedDescription("LD_UltraCombo_P_AlwaysInEditMode")]
		[LocalizedCategory("LC_Behavior")]
		public bool AlwaysInEditMode
		{
			// When this is true, OnBeforeEditorExitEditMode cancels every exit from edit mode.
			get
			{
				return this.alwaysInEditMode;
			}

			set
			{
				// Setting the same value again does nothing.
				if ( this.alwaysInEditMode != value )
				{
					this.alwaysInEditMode = value;

					this.NotifyPropChange( PropertyIds.AlwaysInEditMode );

					// Turning this on enters edit mode without taking focus. Turning it off leaves
					// edit mode only when focus is elsewhere; with focus inside, editing continues
					// until focus leaves.
					if ( this.alwaysInEditMode )
						this.EnterEditMode( false );
					else if ( !base.ContainsFocus )
						this.InternalEditor.ExitEditMode( false, true );
				}
			}
		}

		/// <summary>
		/// Determines whether the Assigned flag on the <b>AlwaysInEditMode</b> property 
		/// </summary>
		/// <returns>Returns a value indicating if the AlwaysInEditMode was assigned</returns>
		protected bool ShouldSerializeAlwaysInEditMode() 
		{
			// Serialized only when true; false is the default.
			return this.AlwaysInEditMode;
		}

		/// <summary>
		/// Resets the <b>AlwaysInEditMode</b> property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ] 
		public void ResetAlwaysInEditMode()
		{
			this.AlwaysInEditMode = false;
		}

		/// <summary>
		/// Enters edit mode on the embeddable element. Returns false in design mode or when the
		/// element tree has not been built yet.
		/// </summary>
		private bool EnterEditMode(bool takeFocus)
		{
			if (this.DesignMode)
				return false;
			
			UIElement           controlElement = this.ControlUIElement;
			EditorWithText      embeddableEditor = this.InternalEditor;
			UIElement           embeddableElement;

			if ((controlElement == null) || (embeddableEditor == null))
				return false;

			// The editor needs the rendered embeddable element to host its text box.
			embeddableElement = controlElement.GetDescendant( typeof(EmbeddableUIElementBase) );

            if ( embeddableElement == null )
                return false;

            return embeddableEditor.EnterEditMode( (EmbeddableUIElementBase)embeddableElement, takeFocus );
		}
		
		#endregion AlwaysInEditMode

		#region Appearance

		/// <summary>
		/// Returns or sets the appearance of the edit portion of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase Appearance
		{
			// The holder is created on first access and its Collection is refreshed from
			// DisplayLayout on every read, so shared appearances resolve against the current
			// layout.
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.DisplayLayout )
					this.appearanceHolder.Collection = this.DisplayLayout.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// Re-applies the value when no appearance exists yet, even if the reference is the
				// same, so the holder becomes populated.
				if ( null == this.appearanceHolder ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.DisplayLayout )
						this.appearanceHolder.Collection = this.DisplayLayout.Appearances;

					this.appearanceHolder.Appearance = value;
					// The edit portion's back color depends on Appearance, so it is synchronised
					// before the change is announced.
					this.SyncBackColor();
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the Appearance has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Determines if the Appearance should be serialized
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected internal bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first so serialization checks do not create an appearance.
			return this.HasAppearance && this.Appearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance
		/// </summary>
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion Appearance

        #region AutoEdit
		
		/// <summary>
		/// Indicates whether the Editor will always display the
        /// next item that matches what has been typed.
		/// </summary>
		[LocalizedDescription("LD_UltraCombo_P_AutoEdit")]
        [LocalizedCategory("LC_Behavior")]
        [Obsolete("This property has been deprecated; use the AutoCompleteMode property instead.", false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AutoEdit 
		{ 
			// Kept only for old code; it maps onto AutoCompleteMode (Append means true).
			get	{ return this.AutoEdit_Legacy; }
			set { this.AutoEdit_Legacy = value; } 
		}

		internal bool AutoEdit_Legacy 
		{ 
			get	{ return this.autoCompleteMode == Infragistics.Win.AutoCompleteMode.Append; }
			// False maps to None, not Default. Clearing AutoEdit therefore turns completion off
			// rather than restoring the default, which resolves to Append.
			set	{ this.AutoCompleteMode = ( value == true ) ? Infragistics.Win.AutoCompleteMode.Append : Infragistics.Win.AutoCompleteMode.None; } 
		}

		/// <summary>
		/// Determines whether the Assigned flag on the <b>AutoEdit</b> property 
		/// </summary>
		/// <returns>Returns a value indicating if the AutoEdit was assigned</returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ] 
		[ Browsable(false) ]
		protected bool ShouldSerializeAutoEdit() 
		{
			// Since this property's visibility was set to hidden we won't
			// be serializing its value anyway so return false
			// 
			return false;
		}

		/// <summary>
		/// Resets the <b>AutoEdit</b> property to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ] 
		[ Browsable(false) ]
		public void ResetAutoEdit()
		{
			// Resetting this deprecated property sets Append, which differs from
			// ResetAutoCompleteMode's Default. Both resolve to Append at run time.
			this.AutoEdit_Legacy = true;
		}
        #endregion  AutoEdit

        #region AutoCompleteMode
        /// <summary>
        /// Indicates how the control should provide auto text completion for the editor.
        /// </summary>
        /// <remarks>
        /// <para class="body">Set the AutoCompleteMode property to determine how the editor will respond 
        /// when support for auto-completion is available and enabled.</para>
        /// <br/>
        /// <seealso cref="UltraCombo.DropDownStyle"/>
        /// </remarks>
        [LocalizedDescription("UltraCombo_P_AutoCompleteMode")]
        [LocalizedCategory("LC_Behavior")]
        public Infragistics.Win.AutoCompleteMode AutoCompleteMode
        {
            get
            {
                return this.autoCompleteMode;
            }
            set
            {
                if (value != this.autoCompleteMode)
                {
                    // Validated only when the value actually changes.
                    GridUtils.ValidateEnum("AutoCompleteMode", typeof(Infragistics.Win.AutoCompleteMode), value);
                    this.autoCompleteMode = value;
                    this.NotifyPropChange(PropertyIds.AutoCompleteMode);
                }
            }
        }

        /// <summary>
        /// Returns the resolved AutoCompleteMode. When AutoCompleteMode.Default is specified as the AutoCompleteMode
        /// this property will return the AutoCompleteMode.Append.
        /// </summary>
        /// <seealso cref="UltraCombo.AutoCompleteMode"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Infragistics.Win.AutoCompleteMode AutoCompleteModeResolved
        {
            get
            {
                // Default resolves to Append.
                if (this.autoCompleteMode == Infragistics.Win.AutoCompleteMode.Default)
                    return Infragistics.Win.AutoCompleteMode.Append;
                else
                    return this.autoCompleteMode;
            }
        }

        /// <summary>
        /// Determines whether the Assigned flag on the <b>AutoCompleteMode</b> property 
        /// </summary>
        /// <returns>Returns a value indicating if the AutoCompleteMode was assigned</returns>
        protected bool ShouldSerializeAutoCompleteMode()
        {
            return this.autoCompleteMode != Infragistics.Win.AutoCompleteMode.Default;
        }

        /// <summary>
        /// Resets the <b>AutoCompleteMode</b> property to its default value.
        /// </summary>
        public void ResetAutoCompleteMode()
        {
            this.AutoCompleteMode = Infragistics.Win.AutoCompleteMode.Default;
        }
        #endregion

        #region AutoSuggestFilterMode
        /// <summary>
        /// Indicates the manner in which filtering will apply the portion of text selected for performing the filter
        /// conditions provided that suggestion is enabled.
        /// </summary>
        /// <seealso cref="AutoCompleteMode"/>
        [LocalizedDescription("LD_UltraCombo_P_AutoSuggestFilterMode")]
        [LocalizedCategory("LC_Behavior")]
        public Infragistics.Win.AutoSuggestFilterMode AutoSuggestFilterMode
        {
            get
            {
                return this.autoCompleteFilterMode;
            }
            set
            {
                if (value != this.autoCompleteFilterMode)
                {
                    if (!Enum.IsDefined(typeof(Infragistics.Win.AutoSuggestFilterMode), value))
                        throw new InvalidEnumArgumentException("AutoSuggestFilterMode", (int)value, typeof(Infragistics.Win.AutoSuggestFilterMode));

                    this.autoCompleteFilterMode = value;

                    // The cached filter condition was built for the old mode, so it is dropped and
                    // rebuilt on the next filter.
                    this.ResetAutoCompleteFilterCondition();

                    this.NotifyPropChange(PropertyIds.AutoSuggestFilterMode);
                }
            }
        }

        /// <summary>
        /// Returns the resolved AutoSuggestFilterMode. When AutoSuggestFilterMode.Default is specified as the AutoSuggestFilterMode
        /// this property will return the AutoSuggestFilterMode.StartsWith.
        /// </summary>
        /// <seealso cref="UltraCombo.AutoSuggestFilterMode"/>
        /// <seealso cref="UltraCombo.AutoCompleteMode"/>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Infragistics.Win.AutoSuggestFilterMode AutoSuggestFilterModeResolved
        {
            get
            {
                // Default resolves to StartsWith.
                if (this.autoCompleteFilterMode == Infragistics.Win.AutoSuggestFilterMode.Default)
                    return Infragistics.Win.AutoSuggestFilterMode.StartsWith;
                else
                    return this.autoCompleteFilterMode;
            }
        }

        /// <summary>
        /// Determines whether the Assigned flag on the <b>AutoSuggestFilterMode</b> property 
        /// </summary>
        /// <returns>Returns a value indicating if the AutoSuggestFilterMode was assigned</returns>
        protected bool ShouldSerializeAutoSuggestFilterMode()
        {
            return this.autoCompleteFilterMode != Infragistics.Win.AutoSuggestFilterMode.Default;
        }

        /// <summary>
        /// Resets the <b>AutoSuggestFilterMode</b> property to its default value.
        /// </summary>
        public void ResetAutoSuggestFilterMode()
        {
            this.AutoSuggestFilterMode = Infragistics.Win.AutoSuggestFilterMode.Default;
        }
        #endregion  AutoSuggestFilterMode
        
        #region AutoSize

        /// <summary>
		/// Indicates whether the height of the UltraCombo will be automatically adjusted when the font changes
		/// </summary>
        [LocalizedDescription("LD_UltraCombo_P_AutoSize")]
        [LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override bool AutoSize
		{
			get
			{
				return this.autoSize;
			}

			set
			{
				if ( value != this.autoSize )
				{
					this.autoSize = value;

					// Height is recalculated only when switching AutoSize on; switching it off
					// keeps the current height.
					if ( this.autoSize )
						this.SetIdealHeight();

					this.NotifyPropChange( PropertyIds.AutoSize );
					this.OnAutoSizeChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Determines whether the Assigned flag on the <b>AutoSize</b> property 
		/// </summary>
		/// <returns>Returns a value indicating if the AutoSize was assigned</returns>
		protected internal bool ShouldSerializeAutoSize() 
		{
			// Serialized only when false, because true is the default.
			return !this.autoSize;
		}

		/// <summary>
		/// Resets the <b>AutoSize</b> property to its default value.
		/// </summary>
		public bool ResetAutoSize()
        {
            // Returns the assigned value, which is always true.
            return this.AutoSize = true;
        }

        #endregion AutoSize

		#region BackColorInternal

        /// <summary>
        /// Returns or sets the backcolor of the control
        /// </summary>
        /// <remarks>
        /// <p class="note"><B>Note:</B> This property is for internal use only. Use the <see cref="System.Windows.Forms.Control.BackColor"/> property or the BackColor object to access this setting.</p>
        /// </remarks>
        [ EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), Browsable(false) ]
        [DefaultValue( typeof( Color ), "")]
        public Color BackColorInternal
        {
            get
            {
                return this.backColorInternal;
            }

            set
            {
                // Stored separately from Control.BackColor; SyncBackColor merges it with the style
                // and the appearance to get the effective color.
                if ( this.backColorInternal != value )
                {
                    this.backColorInternal = value;
                    this.SyncBackColor();
                }
            }            
        }

		#endregion BackColorInternal
        
		#region BorderStyle

		/// <summary>
		/// Indicates the <see cref="UIElementBorderStyle"/> of the combo's edit portion
		/// </summary>
		[LocalizedDescription("LD_UltraCombo_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }

			set
			{
				if ( value != this.borderStyle )
				{
					if ( !System.Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LER_Exception_307"), (int)value, typeof(UIElementBorderStyle));

					this.borderStyle = value;
					// Border widths feed into IdealHeight, so the height is recomputed right away.
					this.SetIdealHeight();

					if ( this.UIElement != null )
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if the BorderStyle is not equal to the default
		/// </summary>
		/// <returns></returns>
		protected internal  bool ShouldSerializeBorderStyle() 
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the BorderStyle to its default value
		/// </summary>
		public void ResetBorderStyle()
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resolved once against the app style, cached on DisplayLayout, and falls back to Inset.
		/// The cache is cleared by StyleUtils.DirtyCachedPropertyVals in OnPropertyChanged.
		/// </summary>
		internal UIElementBorderStyle BorderStyleResolved
		{
			get 
			{
				object val;
				if ( StyleUtils.GetCachedPropertyVal( this.DisplayLayout, StyleUtils.CachedProperty.BorderStyleCombo, out val ) )
					return (UIElementBorderStyle)val;

				return (UIElementBorderStyle)StyleUtils.CacheBorderStylePropertyValue( this.DisplayLayout, StyleUtils.CachedProperty.BorderStyleCombo,
					StyleUtils.Role.UltraComboEditPortion, this.BorderStyle, UIElementBorderStyle.Inset );
			}
		}

		/// <summary>
		/// Resolved and cached the same way as BorderStyleResolved, with Default as the fallback.
		/// </summary>
		internal UIElementButtonStyle ButtonStyleResolved
		{
			get 
			{
				object val;
				if ( StyleUtils.GetCachedPropertyVal( this.DisplayLayout, StyleUtils.CachedProperty.ButtonStyleCombo, out val ) )
					return (UIElementButtonStyle)val;

				return (UIElementButtonStyle)StyleUtils.CacheButtonStylePropertyValue( this.DisplayLayout, StyleUtils.CachedProperty.ButtonStyleCombo,
					UIElementButtonStyle.Default, UIElementButtonStyle.Default );
			}
		}

		#endregion BorderStyle

		#region ButtonAppearance
		
		/// <summary>
		/// Allows to set the appearance of the drop down button of the editor portion when _not_ in edit mode.
		/// </summary>
		/// <remarks>
		/// <para class="body">Allows to set the appearance of the UltraCombo when not in edit mode. When not in edit mode (MouseEnter 
		/// state, active but not in edit mode state and disabled states, the editor displays the button and the 
		/// tag in one UIElement). It does not display a push button for the editor display style.</para>
		/// </remarks>
		[ LocalizedDescription("LD_UltraCombo_P_ButtonAppearance")]
		[ LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if ( null == this.buttonAppearanceHolder )
				{
					this.buttonAppearanceHolder = new AppearanceHolder();
					this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.DisplayLayout )
					this.buttonAppearanceHolder.Collection = this.DisplayLayout.Appearances;

				return this.buttonAppearanceHolder.Appearance;			
			}

			set
			{
				// Same rule as Appearance: an empty holder is always re-assigned.
				if ( null == this.buttonAppearanceHolder ||
					 !this.buttonAppearanceHolder.HasAppearance ||
					 value != this.buttonAppearanceHolder.Appearance )
				{
					if ( null == this.buttonAppearanceHolder )
					{
						this.buttonAppearanceHolder = new AppearanceHolder();
						this.buttonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.DisplayLayout )
						this.buttonAppearanceHolder.Collection = this.DisplayLayout.Appearances;

					this.buttonAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ButtonAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the ButtonAppearance has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonAppearance
		{
			get
			{
				return ( null != this.buttonAppearanceHolder && buttonAppearanceHolder.HasAppearance );
			}
		}

		/// <summary>
		/// Determines if the ButtonAppearance should be serialized
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeButtonAppearance() 
		{
			return this.HasButtonAppearance && this.ButtonAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ButtonAppearance
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.ButtonAppearance );
			}
		}

		#endregion ButtonAppearance

		#region CurrentState

		/// <summary>
		/// Returns the <see cref="UltraComboState"/> of the grid combo. State can be one or more
		/// Uses the <b>operator</b> to indicate multiple selections. 
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraComboState CurrentState
		{
			get
			{
			    // Built as a long and cast to the enum. The value is matched against key mappings,
			    // so each flag added here changes which key actions apply.
			    long state = (long)UltraComboState.None;

				if (this.ActiveRow != null)
					state |= (long)UltraComboState.RowActive;

			    if (this.IsDroppedDown)
			        state |= (long)UltraComboState.DroppedDown;

				// Every style except DropDownList shows a text box.
				if (this.DropDownStyle != UltraComboStyle.DropDownList)
					state |= (long)UltraComboState.TextBoxVisible;

                if (this.CheckedListSettings.IsValueProvidedByCheckedItemList)
                    state |= (long)UltraComboState.IsCheckedList;

				// Null when no editor is in edit mode, so FilteredList is set only while editing.
				EditorWithCombo.AutoCompleteInfo autoCompleteInfo = this.AutoCompleteInfo;
				if (autoCompleteInfo != null && autoCompleteInfo.IsFilteredDropDownVisible)
					state |= (long)UltraComboState.FilteredList;

			    return (UltraComboState) state;
			}
		}
		
		#endregion CurrentState

		#region DisplayStyle

		/// <summary>
		/// Determines the Editor's appearance
		/// </summary>
		[ LocalizedDescription("LDR_UltraCombo_P_DisplayMode")]
		[ LocalizedCategory("LC_Appearance")]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}

			set
			{
				if ( value != this.displayStyle )
				{
					// Validated only when the value changes.
					GridUtils.ValidateEnum( "DisplayStyle", typeof( EmbeddableElementDisplayStyle ), value );

					this.displayStyle = value;

					// The height and child elements are recomputed only once the element exists.
					if ( this.UIElement != null )
					{
						this.SetIdealHeight();
						this.UIElement.DirtyChildElements();
					}

					this.NotifyPropChange( Infragistics.Win.UltraWinMaskedEdit.PropertyIds.DisplayStyle );
				}
			}
		}

		// Runtime resolved display style property
		//
		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get 
			{
				object val;
				if ( StyleUtils.GetCachedPropertyVal( this.DisplayLayout, StyleUtils.CachedProperty.DisplayStyle, out val ) )
					return (EmbeddableElementDisplayStyle)val;

				// If there is no app-style role, the style resolves from DisplayStyle alone;
				// Default finally resolves to Standard.
				AppStyling.ComponentRole role = StyleUtils.GetComponentRole(this.DisplayLayout);
				EmbeddableElementDisplayStyle currentStyle = role != null ? StyleUtils.ViewStyleToDisplayStyle(role.ViewStyle) : EmbeddableElementDisplayStyle.Default;

				return (EmbeddableElementDisplayStyle)StyleUtils.CachePropertyValue( this.DisplayLayout, StyleUtils.CachedProperty.DisplayStyle, 
					currentStyle, this.DisplayStyle, EmbeddableElementDisplayStyle.Default, EmbeddableElementDisplayStyle.Standard );
			}
		}

		/// <summary>
		/// Returns true if the DisplayStyle is not equal to the default
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayStyle() 
		{
			// Serialized when not Default.
			return EmbeddableElementDisplayStyle.Default != this.displayStyle;
		}

		/// <summary>
		/// Resets the DisplayStyle
		/// </summary>
		public void ResetDisplayStyle()
		{
			// Resets to Standard, not Default. ShouldSerializeDisplayStyle therefore stays true
			// after a reset.
			this.DisplayStyle = EmbeddableElementDisplayStyle.Standard;
		}

		#endregion DisplayStyle

		#region DropDownStyle
		/// <summary>
		/// Indicates the style of the combo box.
		/// </summary>
		/// <seealso cref="DropDownButtonDisplayStyle"/>
		[LocalizedDescription("LD_UltraCombo_P_DropDownStyle")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(UltraComboStyle.DropDown)]
		public UltraComboStyle DropDownStyle
		{
			get
			{
				return this.dropDownStyle;
			}

			set
			{
				if (value != this.dropDownStyle)
				{
					// Throws for undefined enum values.
					GridUtils.ValidateEnum( "DropDownStyle", typeof( UltraComboStyle ), value );

					this.dropDownStyle = value;

					// We need to exit edit mode since our editor is coupled with the
					// style
					if (this.InternalEditor.IsInEditMode)
						this.InternalEditor.ExitEditMode(true, true);

					// Uses UIElement, which creates the element if needed, rather than
					// SafeDirtyChildElements.
					this.UIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.DropDownStyle );
				}
			}        
		}

		/// <summary>
		/// Returns the object that allows internal events to be suppressed.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ComboEventManager EventManager
		{
			get
			{
				// Created on first use; Dispose sets it back to null after base disposal.
				if (null == this.eventManager)
					this.eventManager = new ComboEventManager(this);

				return this.eventManager;
			}
		}
		#endregion DropDownStyle

		#region DropDownButtonDisplayStyle

		/// <summary>
		/// Determines when the drop down button is displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_P_ButtonDisplayStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropdownButtonDisplayStyle;
			}
			set
			{
				// Checked before anything else, so an invalid value leaves both editors unchanged.
				if ( !Enum.IsDefined( typeof( ButtonDisplayStyle ), value ) )
					throw new InvalidEnumArgumentException( "DropDownButtonDisplayStyle", (int)value, typeof( ButtonDisplayStyle ) );

				// Compared against the internal editor's own value, not the field, so the editors
				// are resynchronised even when the field already matches.
				if ( value != this.InternalEditor.ButtonDisplayStyle )
				{
					this.InternalEditor.ButtonDisplayStyle = value;

					// An external editor is not created just to receive this value; a clone made
					// later copies it from the internal editor.
					if ( this.HasExternalEditor )
						this.ExternalEditor.ButtonDisplayStyle = value;
				}

				if ( this.dropdownButtonDisplayStyle != value )
				{
					this.dropdownButtonDisplayStyle = value;
					this.SafeDirtyChildElements();
					this.NotifyPropChange( PropertyIds.DropDownButtonDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Resets the DropDownButtonDisplayStyle to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDropDownButtonDisplayStyle()
		{
			this.DropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		}

		/// <summary>
		/// Returns true if the DropDownButtonDisplayStyle is not equal to the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDropDownButtonDisplayStyle()
		{
			return this.dropdownButtonDisplayStyle != ButtonDisplayStyle.Always;
		}

		#endregion DropDownButtonDisplayStyle

		#region KeyActionMappings
		
		/// <summary>
		/// Returns the key action mapping instance to be used by this control. 
		/// </summary>
		/// <remarks>
		/// <para class="body">To create a custom mapping scheme, derive a new class from  
		/// <see cref="ComboKeyActionMappingsBase"/>, place the customized settings into it (starting with a call to <see cref="ComboKeyActionMappingsBase.InternalLoadAllActions"/>), 
		/// and assign an instance of the new class to this property. Once this has been completed, assign an instance of <see cref="ComboKeyActionMappings"/>
		/// that represents the default setting to the grid or combo at design time and then close the dialog box.</para>
		/// <para class="body">This technique will not work if used on the grid or combo directly since Visual Studio does not yet support code serialization 
		/// for a generic base class that's defined in code.</para>
		/// <para class="note"><b>Note:</b> When the UltraCombo’s DropDownStyle is set to DropDown or DropDownList, pressing certain keys will open the drop-down. 
		/// If you don’t intend to allow this behavior, set the Key Actions properties for these mappings to <b>None</b>.</para>
		/// <seealso cref="ComboKeyActionMappingsBase"/>
		/// <seealso cref="KeyActionMappingsBase"/>
		/// </remarks>
        [ Browsable ( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ComboKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null  == this.keyActionMappings )
					this.keyActionMappings = new ComboKeyActionMappings( );

				return this.keyActionMappings;
			}
		}

		/// <summary>
		/// A mapping set with every action loaded, used when PerformAction is called from code so
		/// actions are allowed even if they are not key-mapped.
		/// </summary>
		internal ComboKeyActionMappings AllActionsMappings
		{
			get
			{
				if ( null == this.allActionsMappings )
				{
					this.allActionsMappings = new ComboKeyActionMappings();
					// InternalLoadAllActions fills the set once, when it is created.
					this.allActionsMappings.InternalLoadAllActions();
				}

				return this.allActionsMappings;
			}
		}
			#endregion KeyActionMappings

		#region Padding

        /// <summary>
		/// Specifies the spacing each internal item in the UltraCombo will have.
        /// </summary>
        /// <remarks>
        /// <p class="body">The specified values are draw outside the border specified by the BorderStyle.</p>
        /// </remarks>
		[LocalizedDescription("LD_UltraCombo_P_Padding")]
        [LocalizedCategory("LC_Appearance")]
		public System.Drawing.Size Padding
		{
			get
			{
				return this.padding;
			}

			set
			{
				if ( value != this.padding )
				{
					// Negative padding throws; zero is allowed.
					if ( value.Width < 0 || value.Height < 0 )
                        throw new ArgumentOutOfRangeException(Shared.SR.GetString("LER_Exception_326"), value, Shared.SR.GetString("LER_Exception_327"));

					this.padding = value;

					// Padding is counted twice in IdealHeight, once above and once below.
					this.SetIdealHeight();     

					this.NotifyPropChange( PropertyIds.Padding );
				}
			}
		}

		/// <summary>
		/// Determines whether the Assigned flag on the <b>Padding</b> property 
		/// </summary>
		/// <returns>Returns a value indicating if the Padding was assigned</returns>
		protected bool ShouldSerializePadding() 
		{
			// True if either axis differs from DEFAULT_PADDING.
			return 
				UltraCombo.DEFAULT_PADDING != this.padding.Width ||
				UltraCombo.DEFAULT_PADDING != this.padding.Height;
		}


		/// <summary>
		/// Resets the <b>Padding</b> property to its default value.
		/// </summary>
		public void ResetPadding()
		{
			// Goes through the setter so the height is recalculated.
			this.Padding = new Size( UltraCombo.DEFAULT_PADDING, UltraCombo.DEFAULT_PADDING );
		}

		#endregion Padding

		#region OverriddenProperties

		#region ReadOnly

		/// <summary>
		/// Returns whether the control is read only.
		/// </summary>
		protected override bool IsReadOnly
		{
			// The base class asks through this property; it reflects ReadOnly.
			get { return this.ReadOnly; }
		}

		/// <summary>
		/// Indicates whether the Editor is Read only.It governs whether the user can change the Editor's value.
		/// </summary>
        public bool ReadOnly 
		{ 
			get	{ return this.isReadOnly; }

			set
			{
				if ( value != this.isReadOnly )
				{
					// A text box already in edit mode has copied the old setting, so it is updated
					// directly; outside edit mode the setting is picked up on entry.
					this.isReadOnly = value;

					// If the editor is in edit mode, update its text box.
					//
					EditorWithCombo editor = this.InternalEditor;

					if ( null != editor && editor.IsInEditMode )
					{
						TextBox editTextBox = editor.TextBox;

						if ( null != editTextBox && editTextBox.ReadOnly != this.isReadOnly )
							editTextBox.ReadOnly = this.isReadOnly;
					}

					this.SafeDirtyChildElements();

					this.NotifyPropChange( PropertyIds.ReadOnly );
				}
			} 
		}

		/// <summary>
		/// Determines whether the Assigned flag on the <b>ReadOnly</b> property 
		/// </summary>
		/// <returns>Returns a value indicating if the ReadOnly was assigned</returns>
		protected bool ShouldSerializeReadOnly( )
		{
			return this.isReadOnly;
		}

		/// <summary>
		/// Resets the <b>ReadOnly</b> property to its default value.
		/// </summary>
		public void ResetReadOnly()
		{
			this.ReadOnly = false;
		}
		#endregion ReadOnly

		#endregion OverriddenProperties

        #region Textbox

		/// <summary>
		/// Returns the editor's textbox. 
		/// </summary>
		/// <remarks>Returns null if the control handle has not been created, the DataSource is null or the DropDownStyle property has been set to DropDownList.</remarks>
		[ Browsable ( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TextBox Textbox
		{
			get 
			{
				// Null in DropDownList style, in design mode, or once disposal starts. Reading it
				// in any other state may create the editor.
				if (this.dropDownStyle == UltraComboStyle.DropDownList ||
					this.DesignMode ||
					// If this control has been disposed off, then return null.
					//
					this.IsDisposed || this.Disposing )
					return null;

				return this.InternalEditor.TextBox;                             
			}
		}

		#endregion Textbox

		#region UIElement

		/// <summary>
		/// Retreives the UI elements associated with this control 
		/// </summary>
		[ Browsable ( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraComboUIElement UIElement 
		{
			get
			{
				// Created on first access; HasUIElement reports whether it exists without creating
				// it.
				if ( null == this.element ) 
					this.element = new UltraComboUIElement( this );
    			
				return this.element;
			}
		}

        internal bool HasUIElement { get { return null != this.element;	} }

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			// Base-class code reaches the combo's element through this override.
			get { return this.UIElement; }
		}

		#endregion UIElement

		#region Value

        /// <summary>
        /// Returns or sets the data value of the selected row as determined by the ValueMember
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [ Browsable ( false ) ]
		[ Bindable ( true ) ]
		[DefaultValue(null)]
		public object Value
		{
			get
			{
				// At design time the raw base Text is shown as the value.
				if ( this.DesignMode )
    				return base.Text;
				
				// In checked-list mode the value is the list of checked rows' values, not a single
				// value.
				if (this.checkedListSettings != null && checkedListSettings.IsValueProvidedByCheckedItemList)
					return this.CheckedRows.Values;

				string text;

                // After SetInitialValue, the initial display text is used without loading the data
                // source.
                if (dontLoadDataSource)
                {
                    text = dontLoadDataSource_initialDisplayText;
                }
                else
                {
                    // While editing (after entry finishes), the value follows the text being
                    // typed.
                    text = this.InternalEditor.IsInEditMode && !this.InternalEditor.IsEnteringEditMode
                        ? this.InternalEditor.CurrentEditText
                        : this.Text;
                }

                // A nullable combo with no selected row and empty text reports null.
                if (this.EditorOwner.IsNullable(this) && null == this.SelectedRow)
                {
                    if (null == text || 0 == text.Length)
                        return null;
                }

				// if we are filtering the editor dest value, retrieve the filtered value
				object val = this.InternalEditor.GetDataFilteredDestinationValue(
					this.selectedValue,
					ConversionDirection.DisplayToEditor,
					this.EditorOwner,
					this);
                               
				// text is used only for the null check; the value comes from selectedValue run
				// through the data filter.
				return val;
			}

			set
			{
				if (this.checkedListSettings != null && checkedListSettings.IsValueProvidedByCheckedItemList)
				{
					// listSeparator is not used by the code below.
					string listSeparator = this.checkedListSettings.ListSeparatorResolved;

					ICheckedItemList iCheckedItemList = this;
					// Anything that is not an IList becomes null, which the checked-list setter
					// treats as "uncheck all".
					iCheckedItemList.Value = value as System.Collections.IList;

					return;
				}

				// All single-value changes go through the one helper, so text, row and value stay
				// consistent and fire events in value-first order.
				this.SelectedItemChangeHelper(ComboSelectedItemChangeContext.Value, value);
			}    
		}

		#endregion Value

		#region DataFilter

        /// <summary>
        /// Specifies the IEditorDataFilter to apply to a cell in the UltraGrid.
        /// </summary>
        [ DefaultValue(null) ]
        public IEditorDataFilter DataFilter 
        { 
            get 
            {
                return this.InternalEditor.DataFilter;
            }
            set 
            {
                // The external editor is created here if it does not exist yet.
                if( this.InternalEditor.DataFilter == value && this.ExternalEditor.DataFilter == value )
                    return;

                this.InternalEditor.DataFilter = value;

                this.ExternalEditor.DataFilter = value;

                this.NotifyPropChange( Infragistics.Win.UltraWinEditors.PropertyID.DataFilter );
            }
        }

		#endregion DataFilter

		#region CharacterCasing

		/// <summary>
		/// Specifies whether the UltraCombo will always display in uppercase 
		/// or lowercase regardless of the CapsLock key and assuming a Validatedata event is fired 
		/// and the user gets the input in his own language
		/// </summary>
		[LocalizedDescription("LD_UltraCombo_P_CharacterCasing")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue( CharacterCasing.Normal )]
		public CharacterCasing CharacterCasing 
		{ 
			get	{ return this.characterCasing; }

			set
			{
				if ( this.characterCasing != value )
				{
					// Throws for undefined casing values; the setter does nothing when the value
					// is unchanged.
					if (!Enum.IsDefined(typeof(CharacterCasing), value))
						throw new InvalidEnumArgumentException("CharacterCasing");
            
					this.characterCasing = value;

					this.NotifyPropChange( PropertyIds.CharacterCasing );
				}
			}        
		}

		#endregion CharacterCasing
	
        #region ButtonsLeft

		/// <summary>
		/// Returns the collection of <see cref="UltraCombo"/> buttons displayed on the left side of the editor.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property provides access to the collection of buttons located on the left side of the editor.</para>
		/// <para class="body">The new buttons will be added in the order in which the buttons are added to the ButtonsLeft collection. The first button added to the collection will be displayed closest to the outside border of the editor and subsequent buttons will be added moving toward the inside of the editor.</para>
		/// <p class="body">For more information on setting the attributes of the button, refer to the <see cref="EditorButton"/> Reference Topic.</p>
		/// <para class="note"><B>Note:</B> The spin buttons may not function properly if they are added to the ButtonsLeftcollection. It is recommended to use the spin buttons on the right side of the editor only.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCombo_P_ButtonsLeft")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public EditorButtonsCollection ButtonsLeft
		{
			get 
			{ 
				// This can be null after disposal starts, because InternalEditor is not recreated
				// then.
				EmbeddableEditorButtonBase ee = this.InternalEditor;

				if (ee == null)	return null;

				return ee.ButtonsLeft;
			}
		}

		/// <summary>
		/// Indicates if the ButtonsLeft collection should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeButtonsLeft()
		{
			// The field is checked first so serialization checks do not create the editor.
			return null != this.internalEditor && this.InternalEditor.ButtonsLeft.Count > 0;
		}

		/// <summary>
		/// Clears the customized EditorButtonsCollection and resets to the default empty collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ] 
		public void ResetButtonsLeft( )
		{
			// Nothing to clear when the editor was never created.
			if ( null != this.internalEditor )
				this.InternalEditor.ButtonsLeft.Clear();
		}
		#endregion ButtonsLeft

		#region	ButtonsRight
		
		/// <summary>
		/// Returns the collection of <see cref="UltraCombo"/> buttons displayed on the right side of the editor.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property provides access to the collection of buttons located on the right side of the editor.</para>
		/// <para class="body">The new buttons will be added in the order in which the buttons are added to the ButtonsRight collection. The first button added to the collection will be displayed closest to the outside border of the editor and subsequent buttons will be added moving toward the inside of the editor.</para>
		/// <para class="body">The ButtonsRight collection also provides the Add, Insert, and Remove methods to add and remove buttons from the collection. 
        /// Several overloads of the Add and Insert methods are provided to allow new buttons to be created using the properties of a specified <see cref="IEditorButton"/>.</para>
		/// <para class="body">For more information on setting the attributes of the button, refer to the <see cref="EditorButton"/> Reference Topic.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraCombo_P_ButtonsRight")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[MergableProperty(false)]
		public EditorButtonsCollection ButtonsRight
		{
			get 
			{
				EmbeddableEditorButtonBase ee = this.InternalEditor;

				if (ee == null)	return null;

				return ee.ButtonsRight;
			}
		}

		/// <summary>
		/// Indicates if the ButtonsRight collection should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeButtonsRight()
		{
			return null != this.internalEditor && this.InternalEditor.ButtonsRight.Count > 0;
		}

		/// <summary>
		/// Clears the customized EditorButtonsCollection and resets to the default empty collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ] 
		public void ResetButtonsRight( )
		{
			if ( null != this.internalEditor )
				this.InternalEditor.ButtonsRight.Clear();
		}

		#endregion ButtonsRight

		#region CheckedListSettings

		/// <summary>
		/// Specifies how the combo deals with the checked items.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CheckedListSettings CheckedListSettings
		{
			get 
			{
				// Created on first access, with its property changes forwarded through
				// OnCheckedListSettingsSubObjectPropChanged.
				if ( null == this.checkedListSettings )
				{
					this.checkedListSettings = new CheckedListSettings( this );
					this.checkedListSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnCheckedListSettingsSubObjectPropChanged );
				}

				return this.checkedListSettings;
			}
		}

		#endregion // CheckedListSettings

		#region HasCheckedListSettings

		// Indicates whether CheckedListSettings has any customized settings other than the defaults.
		//
		internal bool HasCheckedListSettings
		{
			get
			{
				// True only when the settings exist and differ from their defaults.
				return null != this.checkedListSettings && this.checkedListSettings.ShouldSerialize( );
			}
		}

		#endregion // HasCheckedListSettings

		#region CheckedRows

		/// <summary>
		/// Returns the collection of checked rows.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public CheckedRowsCollection CheckedRows
		{
			get
			{
				// Created on first access.
				if ( null == this.checkedRows )
					this.checkedRows = new CheckedRowsCollection( this );

				return this.checkedRows;
			}
		}

		internal UltraGridColumn CheckStateColumn
		{
			get
			{
				// Reading the field avoids creating CheckedListSettings just to find out there is
				// no check column.
				string checkStateMember = null != this.checkedListSettings ? this.checkedListSettings.CheckStateMember : string.Empty;

				if ( !string.IsNullOrEmpty( checkStateMember ) )
				{
					UltraGridBand band = this.DisplayLayout.BandZero;

					// Null when the band, its columns, or the named column is missing, so callers
					// treat the control as a normal combo.
					if ( null == band || null == band.columns || !band.columns.Exists( checkStateMember ) )
						return null;

					return band.Columns[checkStateMember];
				}

				return null;
			}
		}

		private bool IsCheckedList
		{
			get
			{
				// True only when the editor's value comes from the checked items.
				return null != this.checkedListSettings && this.checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems;
			}
		}

		private void OnCheckedListSettingsSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Checked-list settings change the layout, so the child elements are rebuilt.
			UIElement element = this.UIElement;

			if ( null != element )
				element.DirtyChildElements( true );

			this.NotifyPropChange( PropertyIds.CheckedListSettings, propChange );
		}

		#endregion CheckedRows

		#region MaxLength

		/// <summary>
		/// Returns or sets the maximum number of characters that can be typed into the edit portion.
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_P_MaxLength") ]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(defaultMaxLength) ]
		public int MaxLength
		{
			get
			{
				return this.maxLength;
			}
			set
			{
				if ( value != this.maxLength )
				{
					// Negative values throw; 0 is accepted.
					if ( value < 0 )
						throw new ArgumentException( "MaxLength", Shared.SR.GetString( "LER_UltraCombo_MaxLength_Exception" ) );

					this.maxLength = value;

					this.NotifyPropChange( PropertyIds.MaxLength );

					// Reads the field, not the property, so a disposed or never-created editor
					// throws here.
					if ( this.internalEditor.IsInEditMode )
						this.internalEditor.TextBox.MaxLength = value;
				}
			}
		}

		#endregion MaxLength

		#region LimitToList

		/// <summary>
		/// Indicates whether the text must match an item in the list when the control loses focus.
		/// </summary>
		[ DefaultValue(false) ]
		[ LocalizedDescription("LD_UltraCombo_P_LimitToList") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool LimitToList
		{
			get
			{
				return this.limitToList;
			}
			set
			{
				if ( value != this.limitToList )
				{
					this.limitToList = value;
					this.NotifyPropChange( PropertyIds.LimitToList );
				}
			}
		}

		#endregion LimitToList

		#region SyncWithCurrencyManager

		/// <summary>
		/// Indicates whether the selected row is kept in sync with the position of the currency manager.
		/// </summary>
		[ DefaultValue(false) ]
		public bool SyncWithCurrencyManager
		{
			get
			{
				return this.syncWithCurrencyManager;
			}
			set
			{
				// Setting the same value does nothing and sends no notification.
				if ( this.syncWithCurrencyManager == value )
					return;

				this.syncWithCurrencyManager = value;
				this.NotifyPropChange( PropertyIds.SyncWithCurrencyManager );
			}
		}

		#endregion SyncWithCurrencyManager

		#region AllowNull

		/// <summary>
		/// Indicates whether an empty value is allowed.
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_P_AllowNull") ]
		[ LocalizedCategory("LC_Behavior") ]
		public DefaultableBoolean AllowNull
		{
			get
			{
				return this.allowNull;
			}
			set
			{
				if ( this.allowNull != value )
				{
					// Validated only when the value changes.
					GridUtils.ValidateEnum( "AllowNull", typeof( DefaultableBoolean ), value );

					this.allowNull = value;
					// Dirties the grid layout element rather than the combo's own element.
					this.DisplayLayout.UIElementInternal.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.AllowNull );
				}
			}
		}

		/// <summary>
		/// Returns true if the AllowNull is not equal to the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAllowNull()
		{
			return this.allowNull != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the AllowNull to its default value.
		/// </summary>
		public void ResetAllowNull()
		{
			this.AllowNull = DefaultableBoolean.Default;
		}

		#endregion AllowNull

		#region NullText

		/// <summary>
		/// Returns or sets the text that represents an empty value.
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_P_NullText") ]
		[ LocalizedCategory("LC_Behavior") ]
		public string NullText
		{
			get
			{
				return this.nullTextValue;
			}
			set
			{
				if ( value != this.nullTextValue )
				{
					this.nullTextValue = value;

					// Before the handle exists nothing has been drawn, so nothing needs to be
					// redrawn.
					if ( this.IsHandleCreated )
						this.UIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}

		/// <summary>
		/// Returns true if the NullText has been set.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNullText()
		{
			// Null and empty both count as unset.
			return null != this.nullTextValue && this.nullTextValue.Length > 0;
		}

		/// <summary>
		/// Resets the NullText to its default value.
		/// </summary>
		public void ResetNullText()
		{
			// Reset to null; ShouldSerializeNullText then returns false.
			this.NullText = null;
		}

		#endregion NullText

		#region Selection

		/// <summary>
		/// Reading this creates the internal editor if it does not exist.
		/// </summary>
		private bool IsInEditMode
		{
			get { return this.InternalEditor.IsInEditMode; }
		}

		/// <summary>
		/// Returns or sets the selected text.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public string SelectedText
		{
			get
			{
				// While editing, the editor holds the live selection.
				if ( this.IsInEditMode )
					return this.InternalEditor.SelectedText;

				string text = this.Text;
				int selStart = this.SelectionStart;
				int selLength = this.SelectionLength;

				// Clamps the cached start and length to the current text so Substring cannot throw
				// on stale values.
				Infragistics.Win.Utilities.VerifySelStartAndSelLength( text, ref selStart, ref selLength );

				return text.Substring( selStart, selLength );
			}
			set
			{
				bool inEditMode = this.IsInEditMode;
				// Read before the change so a no-op assignment sends no notification.
				string selectedText = this.SelectedText;

				if ( value != selectedText )
				{
					if ( inEditMode )
					{
						this.InternalEditor.SelectedText = value;
					}
					else
					{
						// Outside edit mode the text is rewritten directly and the caret moves to
						// the end of the inserted text. For example, start 2 with "ab" inserted
						// gives start 4 and length 0.
						this.Text = Infragistics.Win.Utilities.ReplaceSubString( this.Text, this.SelectionStart, this.SelectionLength, value );
						this.cachedSelStart += value != null ? value.Length : 0;
						this.cachedSelLength = 0;
					}

					this.NotifyPropChange( Infragistics.Win.UltraWinEditors.PropertyID.SelectedText );
				}
			}
		}

		/// <summary>
		/// Returns or sets the start of the selection.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public int SelectionStart
		{
			get
			{
				if ( !this.IsInEditMode )
					return this.cachedSelStart;

				return this.InternalEditor.SelectionStart;
			}
			set
			{
				bool inEditMode = this.IsInEditMode;
				int current = inEditMode ? this.InternalEditor.SelectionStart : this.cachedSelStart;

				// Negative starts are ignored without an error.
				if ( value != current && value >= 0 )
				{
					if ( inEditMode )
						this.InternalEditor.SelectionStart = value;
					else
						this.cachedSelStart = value;

					this.NotifyPropChange( Infragistics.Win.UltraWinEditors.PropertyID.SelectionStart );
				}
			}
		}

		/// <summary>
		/// Returns or sets the length of the selection.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		public int SelectionLength
		{
			get
			{
				if ( !this.IsInEditMode )
					return this.cachedSelLength;

				return this.InternalEditor.SelectionLength;
			}
			set
			{
				bool inEditMode = this.IsInEditMode;
				int current = inEditMode ? this.InternalEditor.SelectionLength : this.cachedSelLength;

				// Negative lengths are ignored without an error.
				if ( value != current && value >= 0 )
				{
					if ( inEditMode )
						this.InternalEditor.SelectionLength = value;
					else
						this.cachedSelLength = value;

					this.NotifyPropChange( Infragistics.Win.UltraWinEditors.PropertyID.SelectionLength );
				}
			}
		}

		/// <summary>
		/// Selects all the text.
		/// </summary>
		public void SelectAll()
		{
			// The cache is updated even in edit mode, so the selection is still right after edit
			// mode ends.
			this.cachedSelStart = 0;
			string text = this.Text;
			this.cachedSelLength = text == null ? 0 : text.Length;

			if ( this.IsInEditMode )
				this.InternalEditor.SelectAll();
		}

		#endregion Selection

		#region Touch and Gestures

		/// <summary>
		/// Indicates whether gestures are enabled for the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraGrid_P_GesturesEnabled") ]
		[ LocalizedCategory("LC_Touch") ]
		public DefaultableBoolean GesturesEnabled
		{
			get
			{
				return this.gesturesEnabled;
			}
			set
			{
				if ( value != this.gesturesEnabled )
				{
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( "GesturesEnabled", (int)value, typeof( DefaultableBoolean ) );

					this.gesturesEnabled = value;
					this.NotifyPropChange( PropertyIds.GesturesEnabled );
				}
			}
		}

		/// <summary>
		/// Returns true if the GesturesEnabled is not equal to the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeGesturesEnabled()
		{
			return this.gesturesEnabled != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the GesturesEnabled to its default value.
		/// </summary>
		public void ResetGesturesEnabled()
		{
			this.GesturesEnabled = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Returns the resolved value of the GesturesEnabled property.
		/// </summary>
		[ Browsable( false ) ]
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool GesturesEnabledResolved
		{
			get
			{
				// An explicit True or False wins; Default defers to the global setting.
				if ( this.gesturesEnabled != DefaultableBoolean.Default )
					return this.gesturesEnabled == DefaultableBoolean.True;

				return Infragistics.Win.UltraControlBase.GesturesEnabled;
			}
		}

		#endregion Touch and Gestures

		#region KeyboardSearchInterval

		/// <summary>
		/// Returns or sets the interval in milliseconds within which typed keys are combined for searching the list.
		/// </summary>
		[ DefaultValue(1000) ]
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraCombo_P_KeyboardSearchInterval") ]
		public int KeyboardSearchInterval
		{
			get
			{
				return this.InternalEditor.KeyboardSearchInterval;
			}
			set
			{
				// Zero and negative intervals throw.
				if ( value <= 0 )
					throw new ArgumentOutOfRangeException( "value", Infragistics.Win.Resources.GetString( "LE_ArgumentOutOfRangeException_KeyboardSearchInterval" ) );

				// The external editor is updated only if it exists, and before the internal
				// editor; the notification fires only for a change on the internal editor.
				if ( this.HasExternalEditor && this.ExternalEditor.KeyboardSearchInterval != value )
					this.ExternalEditor.KeyboardSearchInterval = value;

				if ( this.InternalEditor.KeyboardSearchInterval != value )
				{
					this.InternalEditor.KeyboardSearchInterval = value;
					this.NotifyPropChange( PropertyIds.KeyboardSearchInterval );
				}
			}
		}

		#endregion KeyboardSearchInterval

		#region AutoCompleteIgnoreDiacritics

		/// <summary>
		/// Indicates whether diacritics are ignored when auto-completing.
		/// </summary>
		[ DefaultValue(false) ]
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_UltraCombo_P_AutoCompleteIgnoreDiacritics") ]
		public bool AutoCompleteIgnoreDiacritics
		{
			get
			{
				return this.InternalEditor.AutoCompleteIgnoreDiacritics;
			}
			set
			{
				// Same order as KeyboardSearchInterval: the existing external editor first, then
				// the internal editor, which owns the notification.
				if ( this.HasExternalEditor && this.ExternalEditor.AutoCompleteIgnoreDiacritics != value )
					this.ExternalEditor.AutoCompleteIgnoreDiacritics = value;

				if ( this.InternalEditor.AutoCompleteIgnoreDiacritics != value )
				{
					this.InternalEditor.AutoCompleteIgnoreDiacritics = value;
					this.NotifyPropChange( PropertyIds.AutoCompleteIgnoreDiacritics );
				}
			}
		}

		/// <summary>
		/// Returns true if the AutoCompleteIgnoreDiacritics is not equal to the default.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeIgnoreDiacritics()
		{
			// Serialized only when true.
			return this.AutoCompleteIgnoreDiacritics;
		}

		/// <summary>
		/// Resets the AutoCompleteIgnoreDiacritics to its default value.
		/// </summary>
		public void ResetIgnoreDiacritics()
		{
			this.AutoCompleteIgnoreDiacritics = false;
		}

		#endregion AutoCompleteIgnoreDiacritics

		#region ShowInkButton

		/// <summary>
		/// Determines whether the ink button is displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_P_ShowInkButton") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(Infragistics.Win.ShowInkButton.Default) ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable( false ) ]
		public Infragistics.Win.ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
				// Throws for undefined values; there is no change check, so the elements are
				// dirtied on every assignment.
				if ( !Enum.IsDefined( typeof( Infragistics.Win.ShowInkButton ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( Infragistics.Win.ShowInkButton ) );

				this.showInkButton = value;

				if ( null != this.ControlUIElement )
					this.ControlUIElement.DirtyChildElements();
			}
		}

		#endregion ShowInkButton

		#endregion Public Properties

		#region Internal Properties

		/// <summary>
		/// Returns the control used to display the drop down grid.
		/// </summary>
		protected internal override Control ControlForGridDisplay
		{
			get
			{
				// Created on first use, named for identification, and disposed in Dispose.
				if ( this.dropDownControl == null )
				{
					this.dropDownControl = new ComboDropDownControl( this );
					this.dropDownControl.Name = "ComboDropDownControl";
				}

				return this.dropDownControl;
			}
		}

		/// <summary>
		/// Font height plus padding and borders, scaled by zoom. For example, text 13 px, padding 1
		/// and borders 2+2 give 13+2+2+4 = 21 before zoom.
		/// </summary>
		private int IdealHeight
		{
			get
			{
				Font font = this.Font;
				Font createdFont = null;

				// A font built from the appearance is disposed at the end; the control's own Font
				// is not.
				if ( this.HasAppearance && this.Appearance.HasFontData )
				{
					createdFont = this.Appearance.CreateFont( font );

					if ( createdFont != null )
						font = createdFont;
				}

				int imageHeight = 0;
				Image image = null;

				if ( this.HasAppearance )
					image = this.Appearance.GetImage( this.ImageList );

				// Two pixels are added around the image so it is not clipped.
				if ( image != null )
					imageHeight = image.Height + 2;

				Graphics graphics = DrawUtility.GetCachedGraphics( this );

				// "Wj" is measured to get a height that covers both capitals and descenders.
				int height = this.DisplayLayout.MeasureString( graphics, "Wj", font ).Height;
				height += 2 + this.padding.Height * 2;
				height = Math.Max( height, imageHeight );

				// With touch metrics on, the height never drops below the editor's touch-friendly
				// minimum.
				if ( TouchProviderManager.AreTouchMetricsEnabled( this ) )
				{
					int touchHeight = this.InternalEditor.GetMinimumTouchFriendlyHeight( this.EditorOwner, null );
					height = Math.Max( height, touchHeight );
				}

				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All, this.UIElement );
				height += borderWidths.Bottom + borderWidths.Top;

				if ( createdFont != null )
					createdFont.Dispose();

				// The cached graphics must be released on every path that acquires it.
				DrawUtility.ReleaseCachedGraphics( graphics );

				height = Infragistics.Win.Utilities.GetZoomedValue( height, this, false );

				return height;
			}
		}

		internal int TextHeight
		{
			get
			{
				// Only the font and fore color are resolved; the rest of the appearance is not
				// needed to get a line height.
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;

				this.ResolveAppearance( ref appData, flags );

				Font font = this.Font;
				Font createdFont = appData.CreateFont( this.Font );

				if ( createdFont != null )
					font = createdFont;

				int height = font.Height;

				if ( createdFont != null )
					createdFont.Dispose();

				return height;
			}
		}

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			// 21 px high matches the standard single-line height.
			get { return new Size( 100, 21 ); }
		}

		/// <summary>
		/// Gives direct access to the stored text, bypassing the Text override's edit-mode and
		/// checked-list logic.
		/// </summary>
		internal string BaseText
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		private bool ShouldEnterEditModeOnFocus
		{
			get
			{
				// After OnEnter the editor is always entered on focus. Otherwise the editor is
				// entered only when the parent is a UserControl, which may set focus without
				// calling OnEnter.
				if ( this.hasOnEnterBeenCalled )
					return true;

				// The window permission is asserted so Parent can be read; if that is denied, the
				// combo defaults to entering edit mode.
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

				try
				{
					if ( Infragistics.Win.Utilities.CanAssert )
						permission.Assert();

					return this.Parent != null && this.Parent is UserControl;
				}
				catch ( SecurityException )
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Indicates whether the control or its text box has the focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				// Set by Focus() so a focus call measures only the control itself.
				if ( this.useBaseFocused )
					return base.Focused;

				if ( base.Focused )
					return true;

				// Focus inside the embedded text box counts as focus on the combo.
				if ( null != this.internalEditor && null != this.InternalEditor.TextBox && this.InternalEditor.TextBox.Focused )
					return true;

				return false;
			}
		}

		/// <summary>
		/// Focus on the control window itself, ignoring the text box.
		/// </summary>
		internal bool IsFocused
		{
			get { return base.Focused; }
		}

		internal UltraGridComboEditor EditorInEditMode
		{
			get
			{
				UltraGridComboEditor editor = null;
				IValueListOwner owner = this.Owner;

				// An external owner that is editing wins; otherwise the external editor is checked
				// before the internal one.
				if ( owner is UltraGridComboEditor && ((UltraGridComboEditor)owner).IsInEditMode )
				{
					editor = owner as UltraGridComboEditor;
				}
				else
				{
					UltraGridComboEditor externalEditor = this.ExternalEditor;
					UltraGridComboEditor internalEditor = this.InternalEditor;

					// Reading ExternalEditor and InternalEditor above creates them if they are
					// missing.
					if ( null != externalEditor && externalEditor.IsInEditMode )
						editor = externalEditor;
					else if ( null != internalEditor && internalEditor.IsInEditMode )
						editor = internalEditor;
				}

				return editor;
			}
		}

		internal override EditorWithCombo.AutoCompleteInfo AutoCompleteInfo
		{
			get
			{
				// Reads fields so no editor is created; returns null when neither editor is in
				// edit mode.
				UltraGridComboEditor editor =
					null != this.internalEditor && this.internalEditor.IsInEditMode ? this.internalEditor :
					null != this.externalEditor && this.externalEditor.IsInEditMode ? this.externalEditor : null;

				if ( null == editor )
					return null;

				return editor.AutoCompleteModeInfo;
			}
		}

		#endregion Internal Properties

        #endregion Properties

		#region Methods
		
		#region Protected Methods

		#region Dispose

		/// <summary>
		/// Releases unmanaged resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The value list is released from the editor before the editors are disposed
				// below.
				if ( null != this.internalEditor )
					((IValueList)this).DeActivate( this.internalEditor );

				if ( null != this.license ) 
				{
					this.license.Dispose();
					this.license = null;
				}

                if (this.dropDownControl != null)
                {
					// The gesture manager is disposed before the drop-down control.
					this.dropDownControl.DisposeGestureManager();
                    this.dropDownControl.Dispose();
                    this.dropDownControl = null;
                }

                if (appearanceHolder != null)
                {
                    appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    appearanceHolder.Reset();
                    appearanceHolder = null;
                }

                if (this.buttonAppearanceHolder != null)
                {
                    this.buttonAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.buttonAppearanceHolder.Reset();
                    this.buttonAppearanceHolder = null;
                }

				// The external editor is detached before the internal editor it was cloned from.
				if ( null != this.externalEditor )
				{
					this.DetachHandlersFromEditorButtonEvents(this.externalEditor, false);
					this.externalEditor.BeforeDropDown -= new CancelEventHandler( this.internalEditor_BeforeDropDown );
					this.externalEditor.Dispose();
					this.externalEditor = null;
				}

				// Each handler added in InternalEditor is removed here before disposal.
				if ( this.internalEditor != null )
				{
					this.internalEditor.KeyDown -= new KeyEventHandler(this.OnEditorKeyDown);
					this.internalEditor.KeyPress -= new KeyPressEventHandler(this.OnEditorKeyPress);
					this.internalEditor.KeyUp -= new KeyEventHandler(this.OnEditorKeyUp);
					this.internalEditor.ValueChanged -= new EventHandler(this.OnEditorValueChanged);

					this.internalEditor.AfterEnterEditMode	-=new EventHandler(this.OnAfterEditorEnterEditMode);
					this.internalEditor.AfterExitEditMode	-=new EventHandler(this.OnAfterEditorExitEditMode);
					this.internalEditor.BeforeExitEditMode	-=new Infragistics.Win.BeforeExitEditModeEventHandler(this.OnBeforeEditorExitEditMode);

					this.internalEditor.BeforeDropDown -= new CancelEventHandler( this.internalEditor_BeforeDropDown );

					this.DetachHandlersFromEditorButtonEvents(this.internalEditor, true);
					
					this.internalEditor.Dispose();
					this.internalEditor = null;
				}

				// null out our editorOwner reference
				//
				if ( null != this.editorOwner )
				{
					// Not disposed here, only dropped; EditorOwner does not recreate it while
					// disposing.
					this.editorOwner = null;
				}

                // Reset auto-complete filter condition.
                // 
                this.ResetAutoCompleteFilterCondition( );
			}
            
			// The event manager is cleared after base disposal so events raised during teardown
			// can still consult it.
			base.Dispose (disposing);

			if ( disposing )
				this.eventManager = null;
		}

		#endregion Dispose

		#region IsInputKey

        /// <summary>
        /// Returns true if the argument Keys is a valid input key and can be edited by this control.
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool IsInputKey( Keys keyData )
        {
            { 
                // In DropDown style, Tab and Shift+Tab are handled as input keys; OnEditorKeyDown
                // then processes them as dialog keys after leaving edit mode.
                if( this.DropDownStyle == UltraComboStyle.DropDown )
                {
                    if( keyData == Keys.Tab || keyData == ( Keys.Tab | Keys.Shift ) )
                        return true;
                }
            } 
			
			if ( null != this.InternalEditor && this.InternalEditor.IsInputKey( keyData ) )
                return true;

            // Any key that has an action mapped for the current state is also treated as input.
            return this.KeyActionMappings.IsKeyMapped( keyData, (int)this.CurrentState );
        }

		#endregion IsInputKey

		#region OnCreateControl

		/// <summary>
		/// Called during the create window sequence to provide an opportunity for derived classes to initialize their window.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();

			// The value list is activated again if it was released, for example after the handle
			// was recreated.
			if ( this.Owner == null )
				((IValueList)this).Activate( this.valueListOwner );

			// make sure the height is correct
			//
			this.SetIdealHeight();
			
			// sync the backcolor after reparenting the control
			this.SyncBackColor();
		}
		#endregion OnCreateControl
        
		#region OnEnabledChanged
        /// <summary>
        /// Called when the value of the <see cref="System.Windows.Forms.Control.Enabled"/> property changes.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged (e);
		}
		#endregion OnEnabledChanged

		#region OnEnter

		/// <summary>
		/// Called when the control receives focus
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			// Cache the original state as we may need it later in our OnValidating method
			//
            if (this.IsItemInList())
            {
                // Captured only when the text matches an item, so ItemNotInList reports the last
                // good value.
                this.lastValidValue = this.Value;
            }

            hasOnEnterBeenCalled = true;

            // Re-entry guard: focus changes inside this method can raise Enter again.
            if (inOnEnterMethod)
                return;

            try
			{
                inOnEnterMethod = true;

				// Skipped while Tab is being processed, so focus stays on the control.
				if (this.dontGiveFocusToTextBox == false )
				{
					this.SafeDirtyChildElements();

					// Forces the element tree to exist before looking up the embeddable element.
					this.UIElement.VerifyChildElements(true);

					// Painting synchronously builds children that a layout pass alone may not
					// create.
					if ( this.UIElement.ChildElements.Count == 0 )
						this.Update();

					EmbeddableUIElementBase embeddableElement = this.UIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

					if ( null != embeddableElement && !this.InternalEditor.IsInEditMode ) 
					{
						this.InternalEditor.EnterEditMode( embeddableElement );

                        // Restore the selection since entering edit mode wipes it out
                        if (this.wasLastValidationCancelled &&
                            this.InternalEditor.IsInEditMode && 
                            this.InternalEditor.SupportsSelectableText)
                        {
                            this.InternalEditor.SelectionStart = this.cachedSelStart;
                            this.InternalEditor.SelectionLength = this.cachedSelLength;
                        }
					}
					// If the last validation was canceled or the control is always in edit mode
					// we need to force the focus to go to the editor.
					//
					else if ( this.wasLastValidationCancelled || alwaysInEditMode )
					{
						// Posted with BeginInvoke so focus moves after the current focus sequence
						// completes.
						if ( this.IsHandleCreated && this.InternalEditor.CanFocus && !this.InternalEditor.Focused )
							this.BeginInvoke( new MethodInvoker( this.DelayedInvokeEditorFocus ) );
					}

					// Reset the wasLastValidationCancelled here because if user used the keyboard to change
					// the focus, another cancel will be fired and it will not enter edit mode.
					// 
					this.wasLastValidationCancelled = false;
				}
			}
			finally
			{
				// Raised in finally so Enter fires even when entering edit mode throws.
				base.OnEnter (e);
                inOnEnterMethod = false;
			}
		}
		#endregion OnEnter

		#region OnFontChanged
		
        /// <summary>
        /// Called when the value of the <see cref="System.Windows.Forms.Control.Font"/> property changes.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged (e);

            // The ideal height depends on the font.
            this.SetIdealHeight( );

            this.UIElement.DirtyChildElements( false );
        }
		#endregion OnFontChanged

		#region OnGotFocus

		/// <summary>
        /// Called when the control receives focus
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// While Tab is being processed, focus stays on the control window.
			if (this.dontGiveFocusToTextBox )
				return;

            // The parent control may not call our OnEnter but still call us setting the focus.
            // 
            if (this.ShouldEnterEditModeOnFocus == false)
                return;

			// A focus change during OnLeave must not re-enter edit mode.
			if ( this.inOnLeaveMethod )
				return;

			if ( !this.InternalEditor.IsInEditMode ) 
			{
				EmbeddableUIElementBase embeddableElement = this.UIElement.GetDescendant( typeof( EmbeddableUIElementBase ) )  as EmbeddableUIElementBase;

				if ( null != embeddableElement) 
					this.InternalEditor.EnterEditMode( embeddableElement );
			}
			else if ( this.InternalEditor.CanFocus && !this.InternalEditor.Focused )
				this.InternalEditor.Focus();

			// If the editor still doesn't have the focus exit edit mode
			// to cleanup the control
			if ( this.InternalEditor.CanFocus && 
				!this.InternalEditor.Focused)
				this.InternalEditor.ExitEditMode( true, true );

			if ( null != this.element )
			{
				this.element.DirtyChildElements();
			}

			// If the window itself still holds focus, the hand-off to the editor is retried after
			// the current message is processed.
			if ( this.IsFocused && !this.useBaseFocused )
				this.BeginInvoke( new MethodInvoker( this.DelayedInvokeEditorFocus ) );
		}
		#endregion OnGotFocus

        #region OnKeyPress

        /// <summary>
        /// Called when the control has focus and a key has been pressed
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A handled key is not processed any further.
            base.OnKeyPress(e);

            if (e.Handled)
                return;

            // We need to pass the key to the editor for the dropdown list style
            if (this.DropDownStyle == UltraComboStyle.DropDownList)
            {
                // DropDownList has no text box, so typed characters go to the editor through its
                // owner for searching.
                this.EditorOwner.RaiseKeyPress(e);
            }
        }

        #endregion OnKeyPress

        #region OnKeyDown

        /// <summary>
        /// Called when a key has been pressed. The keystrokes are only sent to the control that has focus.
        /// </summary>
        protected override void OnKeyDown (KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.Handled)
                return;

            // We need to pass the key to the editor for the dropdown list style
            if (this.DropDownStyle == UltraComboStyle.DropDownList && this.IsInputKey(e.KeyData))
            {
                // Only keys the control treats as input reach the editor; this mirrors the
                // editor's own text-box path.
                this.EditorOwner.RaiseKeyDown(e);
            }
        }

		#endregion OnKeyDown

		#region OnLocationChanged

		/// <summary>
		/// Called when the Location property value has changed.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnLocationChanged(System.EventArgs e)
		{
			// The list closes when the control moves so it is not left at the old position.
			this.CloseUpList();

			base.OnLocationChanged (e);
		}

		#endregion // OnLocationChanged

		#region OnLeave

		/// <summary>
        /// Called just before this control loses focus.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			// Cleared first so a later focus without OnEnter does not enter edit mode again.
			hasOnEnterBeenCalled = false;
			
			// Exit if we are already in this method
			//
			if ( this.inOnLeaveMethod )
				return;

			this.inOnLeaveMethod = true;

			try
			{
				// With AlwaysInEditMode the editor stays in edit mode after focus leaves.
				if ( this.InternalEditor != null && this.InternalEditor.IsInEditMode && this.alwaysInEditMode == false )
					this.InternalEditor.ExitEditMode( !this.AlwaysInEditMode, true );

				this.SafeDirtyChildElements();

				base.OnLeave(e);
			}
			finally
			{
				// Reset in finally so one failed leave does not block later ones.
				this.inOnLeaveMethod = false;
			}

		}
		#endregion OnLeave

        #region OnLostFocus

        /// <summary>
        /// Called when the control loses focus
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {        
			if ( null != this.element )
			{
				// Dirty the element every time we lose focus so appropriate positions for 
				// the element are calculated and drawn when we get focus.
				//
                this.element.DirtyChildElements();
			}        

            // Pass the event on to the base class
            //
            base.OnLostFocus( e );
        }
        #endregion OnLostFocus
        
		#region OnPaint
        
		/// <summary>
		/// OnPaint is overridden to enter edit mode if the
        /// AlwaysInEditMode property is true
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

            // Edit mode is entered only on the first paint, when the element tree is guaranteed to
            // exist.
            if ( !this.hasPainted )
            {
                this.hasPainted = true;

                if ( this.AlwaysInEditMode && null != this.InternalEditor && !this.InternalEditor.IsInEditMode )
                    this.EnterEditMode(false);
            }
		}
		
		#endregion OnPaint

		#region OnResize
		
		/// <summary>
        /// Called when the control is resized
		/// </summary>
		protected override void OnResize (EventArgs eventArgs)
		{
			base.OnResize (eventArgs);

			// Reading UIElement creates the element, so the HasUIElement check below is always
			// true.
			this.UIElement.Rect  = new System.Drawing.Rectangle( new Point(0,0), this.Size ); 
                
			if ( this.HasUIElement )
			{
				// During initialization the element is only dirtied; verifying it then would lay
				// it out before its settings are complete.
				if ( this.Initializing )
					this.UIElement.DirtyChildElements();
				else
					this.UIElement.VerifyChildElements ( true );                
			}
		}

		#endregion OnResize
     
        #region SetBoundsCore

        /// <summary>
        /// Overridden so as to set the height to the ideal height if AutoSize is true. This 
        /// generally gets called from the designer's auto layout mechanism. We can ignore other 
        /// calls when AutoSize is true.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="specified"></param>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {

            // When AutoSize is on, any requested height is replaced with the ideal height; other
            // bounds pass through.
            if ( AutoSize && BoundsSpecified.Height == ( specified & BoundsSpecified.Height ) )
                height = this.IdealHeight;

            base.SetBoundsCore(x, y, width, height, specified);
        }

        #endregion SetBoundsCore

		#region GetPreferredSize

		/// <summary>
		/// Clamps to MinimumSize and MaximumSize, where a maximum of 0 means no limit.
		/// </summary>
		private void ApplyBoundsConstraints( ref Size proposedSize )
		{
			Size minimumSize = this.MinimumSize;
			Size maximumSize = this.MaximumSize;

			if ( maximumSize.Width == 0 )
				maximumSize.Width = int.MaxValue;

			if ( maximumSize.Height == 0 )
				maximumSize.Height = int.MaxValue;

			proposedSize.Width = Math.Max( minimumSize.Width, Math.Min( proposedSize.Width, maximumSize.Width ) );
			proposedSize.Height = Math.Max( minimumSize.Height, Math.Min( proposedSize.Height, maximumSize.Height ) );
		}

		/// <summary>
		/// Retrieves the size of a rectangular area into which a control can be fitted.
		/// </summary>
		/// <param name="proposedSize">The custom-sized area for a control.</param>
		/// <returns>The preferred size.</returns>
		public override Size GetPreferredSize( Size proposedSize )
		{
			bool hasProposedWidth = true;
			bool hasProposedHeight = true;

			// A proposed width of 0 or 1 means "no constraint"; 2,000,000,000 is used as an
			// effectively unlimited size.
			if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
			{
				proposedSize.Width = 2000000000;
				hasProposedWidth = false;
			}

			if ( proposedSize.Height == 0 || proposedSize.Height == 1 )
			{
				proposedSize.Height = 2000000000;
				hasProposedHeight = false;
			}

			this.ApplyBoundsConstraints( ref proposedSize );

			Size size = proposedSize;
			Control parent = Infragistics.Win.Utilities.GetParent( this );

			// The current width is kept when no width was proposed and inside tool strips, which
			// would otherwise stretch it.
			if ( !hasProposedWidth || parent is ToolStrip || parent is ToolStripOverflow )
				size.Width = this.Width;

			// When AutoSize is on, the height is capped at IdealHeight.
			if ( this.AutoSize )
				size.Height = Math.Min( size.Height, this.IdealHeight );
			else if ( !hasProposedHeight )
				size.Height = this.Height;

			this.ApplyBoundsConstraints( ref size );

			return size;
		}

		#endregion GetPreferredSize
        
		#region OnTextChanged

        /// <summary>
        /// Called when the value of the <see cref="System.Windows.Forms.Control.Text"/> property changes.
        /// </summary>
        /// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnTextChanged(System.EventArgs e)
		{
			// Suppressed while the helper writes base.Text internally; events are raised
			// separately in the selection-change order.
			if ( this.preventOnTextChanged == true )
				return;

			base.OnTextChanged(e);

			// ensure element gets updated
			//
            this.UIElement.DirtyChildElements();
		}

		/// <summary>
		/// Raises TextChanged directly, bypassing the suppression flag.
		/// </summary>
		internal void RaiseTextChangedEvent()
		{
			base.OnTextChanged( EventArgs.Empty );
		}
		#endregion OnTextChanged

        #region Text

		/// <summary>
		/// Returns or sets the text of the UltraCombo and activates it.
		/// </summary>
		[ Browsable ( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				// In checked-list mode the text is built from the checked values joined by the
				// separator.
				if (this.checkedListSettings != null && checkedListSettings.IsValueProvidedByCheckedItemList)
				{
					ICheckedItemList iCheckedItemList = this;
					return iCheckedItemList.GetText(this.Value as System.Collections.IList, this.checkedListSettings.ListSeparatorResolved);
				}

				// During internal text writes, the stored text is returned so the change logic
				// reads the old text rather than the live edit text.
				if ( this.initializingText )
					return base.Text;

                if (dontLoadDataSource)
                {
                    return dontLoadDataSource_initialDisplayText;
                }

				if (this.DropDownStyle == UltraComboStyle.DropDownList)
				{
					if ( this.DesignMode )
						return string.Empty;

					// In DropDownList style with no selected item, the text is empty.
					if ( ((IValueList)this).SelectedItemIndex < 0 )
						return string.Empty;
				}
                                
				// Return the current edit text always if the editor is in edit mode.
				//
				if ( this.InternalEditor.IsInEditMode )
					return this.InternalEditor.CurrentEditText;

				return base.Text;                
			}

			set
			{
				if (this.checkedListSettings != null && checkedListSettings.IsValueProvidedByCheckedItemList)
				{
					// Defer to the CheckedListSettings.SetControlTextHelper to handle
					// value proving via CheckedItemsList
					this.checkedListSettings.SetControlTextHelper(value);
					return;
				}

				// Plain text goes through the helper, which matches it to a row and a value.
				SelectedItemChangeHelper( ComboSelectedItemChangeContext.Text, value );
			}    
		}
		#endregion Text

		#region OnValidating
        /// <summary>
        /// Called when the control is validating.
        /// </summary>
		protected override void OnValidating( System.ComponentModel.CancelEventArgs e )
		{
			// A control being disposed does no list validation.
			if ( this.Disposing || this.IsDisposed )
			{
				base.OnValidating( e );
				return;
			}

			bool returnedValueNull = false;

			// Treat the value as null when AllowNull is true and the
			// editor text equals the null text
			//
			if ( this.AllowNull == DefaultableBoolean.True )
			{
				string currText = this.Text;

				// Empty text and text equal to NullText both count as a null entry when AllowNull
				// is True.
				if ( currText == null || currText.Length == 0 || currText == this.NullText )
					returnedValueNull = true;
			}

			if ( !returnedValueNull )
			{
				// If ItemMatchingMode is not set to require an exact match
				// we need to ensure the SelectedRow is in sync
				//
				if( this.ItemMatchingMode == ValueListItemMatchingMode.Default )
				{
					object val = this.Value;
					int index;
					// Reads the field directly; this assumes the owner was created earlier.
					object editorContext = this.editorOwner.GetEditorContext( null ); 
					if ( editorContext is int )
						index = (int)editorContext;
					else
						index = -1;

					string text = ((IValueList)this).GetText(val, ref index);

					if ( index != -1 )
						this.SelectedRow = this.Rows[index];
				}

				// this routine will look for a match and return a bool
				//
				if ( !this.IsItemInList() )
				{
					ValidationErrorEventArgs veArgs;
					// The last valid value and the rejected text are passed to handlers.
					veArgs = new ValidationErrorEventArgs( this.lastValidValue, this.Text );

					// No beep unless a handler asks for one.
					veArgs.Beep = false;

					// when LimitToList is true make sure we retain focus
					// when the cell does not have a valid entry.
					//
					if ( this.LimitToList )
						veArgs.RetainFocus = true;
					else
						veArgs.RetainFocus = false;

					this.FireItemNotInList( veArgs );

					if ( veArgs.Beep )
						Microsoft.VisualBasic.Interaction.Beep();

					if ( veArgs.RetainFocus )
						e.Cancel = true;
				}
			}

			// Only call base class' OnValidating if combo has passed
			// internal validation
			if ( !e.Cancel )
			{
				// The base Validating event is skipped when the list check cancelled, so user
				// handlers do not see an invalid value.
				base.OnValidating (e);
			}

			// Remembered so the next OnEnter restores focus and selection.
			this.wasLastValidationCancelled = e.Cancel;

            if (e.Cancel)
                this.dontGiveFocusToTextBox = false;
		}

		/// <summary>
		/// Selects the row whose value matches the typed text, unless a row is already selected and
		/// the text equals that row's text ignoring case.
		/// </summary>
		private void SyncSelectedRow( string currentEditText )
		{
			IValueList valueList = (IValueList) this;

			int i = -1;

			valueList.GetValue( currentEditText, ref i );

			if ( i >= 0 )
			{ 
				// Don't do this if a row with the given index is already
				// selected.
				//
				if ( null == this.selectedRow || this.selectedRow.Index != i )
				{
                    // Don't change the item if the user typed the same
                    // text as the selected item in a different case.
                    bool itemChanged = true;

					if ( null != this.selectedRow && currentEditText != null && currentEditText.Length > 0 )
					{
						string txt = valueList.GetText(this.selectedRow.Index);
						
						if ( string.Equals(currentEditText, txt, StringComparison.InvariantCultureIgnoreCase) )
							itemChanged = false;
					}

                    if ( itemChanged )
					    this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.SelectedIndex, i );
				}
			}
		}

		#endregion OnValidating

		#region Control overrides

		/// <summary>
		/// Returns the current state of the control.
		/// </summary>
		/// <returns></returns>
		protected internal override long GetCurrentState()
		{
			// Cast through int; flags above 32 bits would be lost.
			return (int)this.CurrentState;
		}

		/// <summary>
		/// Returns the key action mappings used by the control.
		/// </summary>
		/// <returns></returns>
		protected internal override KeyActionMappingsBase GetKeyActionMappings()
		{
			return this.KeyActionMappings;
		}

		/// <summary>
		/// Indicates whether the InitializeLayout event is in progress.
		/// </summary>
		protected internal override bool InInitializeLayout
		{
			get { return this.EventManager.InProgress( ComboEventIds.InitializeLayout ); }
		}

		/// <summary>
		/// Indicates whether the specified event is in progress.
		/// </summary>
		/// <param name="eventId">The event id.</param>
		/// <returns></returns>
		protected internal override bool IsEventInProgress( Enum eventId )
		{
			ComboEventIds comboEventId = (ComboEventIds)eventId;
			return this.EventManager.InProgress( comboEventId );
		}

		/// <summary>
		/// Called when the active row changes.
		/// </summary>
		protected internal override bool OnActiveRowChange( UltraGridRow newActiveRow, bool scrollIntoView )
		{
			// Clearing is handled by OnActiveRowCleared; a null row here is rejected.
			if ( null == newActiveRow )
				return false;

			// The old row is told it lost the active state before the new one gains it.
			if ( null != this.currentActiveRow )
				this.currentActiveRow.OnActiveStateChanged( false );

			this.currentActiveRow = newActiveRow;

			if ( null != this.currentActiveRow )
				this.currentActiveRow.OnActiveStateChanged( true );

			this.lastIndex = this.currentActiveRow.Index;

			// Activating a row also selects it, so the value and text follow.
			this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.SelectedIndex, this.lastIndex );

			return true;
		}

		/// <summary>
		/// Called when the active row is cleared.
		/// </summary>
		protected internal override bool OnActiveRowCleared( bool update )
		{
			this.currentActiveRow = null;
			return true;
		}

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected override void OnBasePropChanged( PropChangeInfo propChange )
		{
			try
			{
				// Each appearance has its own handler. A change to the edit-portion appearance
				// also affects the height; a button-appearance change does not.
				if ( this.HasAppearance && propChange.Source == (object)this.appearanceHolder.RootAppearance )
				{
					this.UIElement.DirtyChildElements( true );
					this.UIElement.VerifyChildElements( true );
					this.SetIdealHeight();
					this.NotifyPropChange( PropertyIds.Appearance, propChange );
					return;
				}

				if ( this.HasButtonAppearance && propChange.Source == (object)this.buttonAppearanceHolder.RootAppearance )
				{
					this.UIElement.DirtyChildElements( true );
					this.UIElement.VerifyChildElements( true );
					this.NotifyPropChange( PropertyIds.ButtonAppearance, propChange );
					return;
				}

				// Only DisplayLayout changes are handled below; other sources just reach the base.
				if ( propChange.Source != (object)this.DisplayLayout )
					return;

				// A font change in the layout clears the cached caption height and resizes the
				// edit portion.
				if ( null != propChange.FindPropId( AppearancePropIds.FontData ) )
				{
					this.DisplayLayout.ClearCachedCaptionHeight();
					this.DisplayLayout.OnBaseFontChanged();
					this.DisplayLayout.DirtyGridElement();
					this.SetIdealHeight();
					return;
				}

				switch ( (PropertyIds)propChange.PropId )
				{
					case PropertyIds.ColScrollRegions:
					case PropertyIds.RowScrollRegions:
						// Hiding, scrollbar and removal changes affect layout; anything else only
						// needs a repaint.
						if ( null != propChange.FindPropId( PropertyIds.Hidden ) ||
							null != propChange.FindPropId( PropertyIds.Scrollbar ) ||
							null != propChange.FindPropId( PropertyIds.Remove ) )
							this.DisplayLayout.DirtyGridElement();
						else
							this.Invalidate();
						break;

					case PropertyIds.Appearance:
					case PropertyIds.CaptionAppearance:
					{
						// A direct appearance change, with no trigger, may change the font, so
						// cached font metrics are cleared.
						if ( null == propChange.Trigger )
						{
							this.DisplayLayout.ClearCachedCaptionHeight();
							this.DisplayLayout.OnBaseFontChanged();
						}

						// A cursor-only change needs no re-layout.
						bool dirtyGridElement = null == propChange.FindPropId( AppearancePropIds.Cursor );

						if ( dirtyGridElement )
							this.DisplayLayout.DirtyGridElement( false );
						else
							this.Invalidate();
						break;
					}

					case PropertyIds.AlphaBlendEnabled:
					case PropertyIds.RowConnectorColor:
					case PropertyIds.RowConnectorStyle:
					{
						bool dirtyGridElement = null == propChange.FindPropId( AppearancePropIds.Cursor );

						if ( dirtyGridElement )
							this.DisplayLayout.DirtyGridElement( false );
						else
							this.Invalidate();
						break;
					}

					case PropertyIds.Caption:
					case PropertyIds.BorderStyle:
						this.DisplayLayout.DirtyGridElement();
						break;

					case PropertyIds.Scrollbars:
						this.DisplayLayout.UIElementInternal.DirtyChildElements();
						break;
				}
			}
			finally
			{
				// The base always receives the change, even when a case above returns early.
				base.OnBasePropChanged( propChange );
			}
		}

		/// <summary>
		/// Called when a property has changed.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPropertyChanged( Infragistics.Win.PropertyChangedEventArgs e )
		{
			PropChangeInfo changeInfo = e.ChangeInfo;

			if ( null != changeInfo && changeInfo.PropId is PropertyIds )
			{
				switch ( (PropertyIds)changeInfo.PropId )
				{
					// Display or value member changes invalidate both the filter condition (built
					// on the display column) and the cached checked values.
					case PropertyIds.DisplayMember:
					case PropertyIds.ValueMember:
						this.ResetAutoCompleteFilterCondition();

						if ( null != this.checkedRows )
							this.checkedRows.DirtyAll();
						break;

					case PropertyIds.DataSource:
					case PropertyIds.DataMember:
						this.ResetAutoCompleteFilterCondition();
						break;
				}

				PropChangeInfo trigger = changeInfo.FindTrigger( null );

				// A column-filter change in checked-list mode refreshes the checked data and the
				// text box text so the visible list stays consistent.
				if ( null != trigger && trigger.PropId is PropertyIds &&
					(PropertyIds)trigger.PropId == PropertyIds.ColumnFilters &&
					null != this.checkedListSettings && this.checkedListSettings.IsValueProvidedByCheckedItemList )
				{
					RowsCollection rows = this.Rows;
					CheckedListSettings.DataChangedEventArgs args = new CheckedListSettings.DataChangedEventArgs( null, this.checkedListSettings.CheckStateMember, null );
					rows.FireDataChanged( args );

					UltraGridComboEditor editor = this.EditorInEditMode;

					if ( null != editor && null != editor.TextBox )
						editor.TextBox.Text = this.CheckedRows.ToString( this.checkedListSettings.ListSeparatorResolved );
				}
			}

			// Resolved style values are re-cached after any property change.
			if ( null != this.DisplayLayout )
				StyleUtils.DirtyCachedPropertyVals( this.DisplayLayout );

			// During initialization the element is left alone until setup completes.
			if ( !this.Initializing )
			{
				if ( null != e.ChangeInfo && e.ChangeInfo.PropId is PropertyIds &&
					PropertyIds.Appearance == (PropertyIds)e.ChangeInfo.PropId )
				{
					this.UIElement.DirtyChildElements( true );
					this.UIElement.VerifyChildElements( true );
					this.SetIdealHeight();
				}

				this.UIElement.DirtyChildElements();
			}

			base.OnPropertyChanged( e );
		}

		/// <summary>
		/// Called when the next control is being selected.
		/// </summary>
		protected internal override void OnSelectingNextControl()
		{
			if ( this.IsDroppedDown )
				this.CloseUpList();
		}

		/// <summary>
		/// Performs the action associated with a key.
		/// </summary>
		protected internal override bool PerformKeyAction( Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			// Key-driven actions must pass the key-mapping check; see PerformAction.
			return this.PerformAction( (UltraComboAction)actionCode, shiftKeyDown, ctlKeyDown, true );
		}

		/// <summary>
		/// Returns the child controls that need to be notified of zoom changes.
		/// </summary>
		/// <returns></returns>
		protected override List<IUltraControlElement> GetChildControlsInterestedInZoomChange()
		{
			List<IUltraControlElement> controls = new List<IUltraControlElement>();
			// The drop-down control is added even if it is still null, because this reads the
			// field.
			controls.Add( (IUltraControlElement)this.dropDownControl );
			return controls;
		}

		/// <summary>
		/// Creates the accessible object for the specified object.
		/// </summary>
		/// <param name="relatedObject">The object to create the accessible object for.</param>
		/// <returns></returns>
		protected internal override AccessibleObject CreateAccessibilityInstance( object relatedObject )
		{
			// The combo gets its own accessible object; its drop-down uses the grid one.
			if ( relatedObject == this )
				return new UltraComboAccessibleObject( this );

			if ( relatedObject is ComboDropDownControl )
				return new UltraGridBase.UltraGridBaseAccessibleObject( this );

			return base.CreateAccessibilityInstance( relatedObject );
		}

		/// <summary>
		/// Called when initialization is complete.
		/// </summary>
		protected override void OnEndInit()
		{
			base.OnEndInit();

			// Edit mode requested at design time is entered once initialization ends.
			if ( this.alwaysInEditMode && !this.IsInEditMode )
				this.EnterEditMode( false );

			// The check column is verified against the value member only after all properties are
			// loaded.
			if ( null != this.checkedListSettings )
				this.checkedListSettings.VerifyCheckStateColumn( null, this.ValueMemberResolved );
		}

		/// <summary>
		/// Called when the handle is created.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnHandleCreated( EventArgs e )
		{
			// A recreated handle is already tracked by the existing subclasser through
			// NativeWindow.
			if ( !this.RecreatingHandle )
				this.CreateSubclasser();

			base.OnHandleCreated( e );
		}

		private void CreateSubclasser()
		{
			try
			{
				// The unmanaged-code assert lets the subclasser be created under partial trust; if
				// that is denied, the control runs without message emulation.
				SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

				if ( Infragistics.Win.Utilities.CanAssert )
					permission.Assert();

				this.CreateSubclasserUnsafe();
			}
			catch ( SecurityException )
			{
			}
		}

		/// <summary>
		/// Kept separate so the security-demanding type is touched only after the assert.
		/// </summary>
		private void CreateSubclasserUnsafe()
		{
			this.nativeWindow = new UltraComboNativeWindow( this );
		}

		/// <summary>
		/// Ends the update of the control.
		/// </summary>
		/// <param name="invalidate">Whether the control should be invalidated.</param>
		public override void EndUpdate( bool invalidate )
		{
			base.EndUpdate( invalidate );

			// An open drop-down is repainted together with the control.
			if ( invalidate && this.IsDroppedDown )
				this.ControlForGridDisplay.Invalidate();
		}

		/// <summary>
		/// Sets the focus to the control.
		/// </summary>
		/// <returns></returns>
		public new bool Focus()
		{
			// Makes Focused report only the window itself during the call, restoring the previous
			// mode afterward, even on nested calls.
			bool wasUsingBaseFocused = this.useBaseFocused;
			this.useBaseFocused = true;

			try
			{
				return base.Focus();
			}
			finally
			{
				this.useBaseFocused = wasUsingBaseFocused;
			}
		}

		/// <summary>
		/// Sets the focus to the control.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected internal override bool FocusInternal()
		{
			// Routes internal focus requests through the same Focus override.
			return this.Focus();
		}

		/// <summary>
		/// Called when a touch provider is registered or unregistered.
		/// </summary>
		protected internal override void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );

			// Touch metrics change the ideal height and the editors' sizing.
			this.SetIdealHeight();

			bool touchMetricsEnabled = TouchProviderManager.AreTouchMetricsEnabled( this );
			this.InternalEditor.OnTouchMetricsChanged( touchMetricsEnabled );
			// Reading ExternalEditor creates it here if it was missing.
			this.ExternalEditor.OnTouchMetricsChanged( touchMetricsEnabled );
		}

		/// <summary>
		/// Called when the state of the touch provider changes.
		/// </summary>
		protected internal override void OnTouchProviderStateChange( bool invalidate )
		{
			base.OnTouchProviderStateChange( invalidate );

			this.SetIdealHeight();

			bool touchMetricsEnabled = TouchProviderManager.AreTouchMetricsEnabled( this );
			this.InternalEditor.OnTouchMetricsChanged( touchMetricsEnabled );
			this.ExternalEditor.OnTouchMetricsChanged( touchMetricsEnabled );
		}

		/// <summary>
		/// Raises the GestureQueryStatus event.
		/// </summary>
		protected internal override void OnGestureQueryStatus( GestureQueryStatusEventArgs e )
		{
			// Each gesture is forwarded only when the event manager allows that event.
			if ( this.EventManager.IsEnabled( ComboEventIds.GestureQueryStatus ) )
				base.OnGestureQueryStatus( e );
		}

		/// <summary>
		/// Raises the GestureStarting event.
		/// </summary>
		protected internal override void OnGestureStarting( GestureStartingEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.GestureStarting ) )
				base.OnGestureStarting( e );
		}

		/// <summary>
		/// Raises the GestureCompleted event.
		/// </summary>
		protected internal override void OnGestureCompleted( GestureCompletedEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.GestureCompleted ) )
				base.OnGestureCompleted( e );
		}

		/// <summary>
		/// Raises the PanGesture event.
		/// </summary>
		protected internal override void OnPanGesture( PanGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.PanGesture ) )
				base.OnPanGesture( e );
		}

		/// <summary>
		/// Raises the ZoomGesture event.
		/// </summary>
		protected internal override void OnZoomGesture( ZoomGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.ZoomGesture ) )
				base.OnZoomGesture( e );
		}

		/// <summary>
		/// Raises the RotateGesture event.
		/// </summary>
		protected internal override void OnRotateGesture( RotateGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.RotateGesture ) )
				base.OnRotateGesture( e );
		}

		/// <summary>
		/// Raises the PressAndTapGesture event.
		/// </summary>
		protected internal override void OnPressAndTapGesture( PressAndTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.PressAndTapGesture ) )
				base.OnPressAndTapGesture( e );
		}

		/// <summary>
		/// Raises the TwoFingerTapGesture event.
		/// </summary>
		protected internal override void OnTwoFingerTapGesture( TwoFingerTapGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.TwoFingerTapGesture ) )
				base.OnTwoFingerTapGesture( e );
		}

		/// <summary>
		/// Raises the PressAndHoldGesture event.
		/// </summary>
		protected internal override void OnPressAndHoldGesture( PressAndHoldGestureEventArgs e )
		{
			if ( this.EventManager.IsEnabled( ComboEventIds.PressAndHoldGesture ) )
				base.OnPressAndHoldGesture( e );
		}

		#endregion Control overrides

		#region ResolveAppearance

        /// <summary>
        /// Resolves the properties from all the active appearance objects.
        /// </summary>
        /// <param name="appData"><see cref="AppearanceData"/> instance whose properties need to be resolved.</param>
        /// <param name="requestedProps"><see cref="AppearancePropFlags"/> enumeration which indicates which
        /// properties need to be resolved.</param>
        public void ResolveAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
        {
            // Public wrapper; the ref overload clears the flags it resolves.
            this.ResolveAppearance( ref appData, ref requestedProps );
        }

        /// <summary>
        /// Resolution order: read-only, focus and edit-mode states first, then the style, the
        /// control appearance and the style again (as orderInfo dictates), and finally fixed
        /// defaults.
        /// </summary>
        internal void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
			AppStyling.ResolutionOrderInfo orderInfo;
			UIRole role = StyleUtils.GetRole(this.DisplayLayout, StyleUtils.Role.UltraComboEditPortion, out orderInfo);

			bool isReadOnly  = this.ReadOnly;
			bool containsFocus = this.ContainsFocus;
			bool inEditMode = this.InternalEditor.IsInEditMode;

			// Apply the readonly before the style/control colors so they don't
			// take preference.
			if (isReadOnly)
			{
				StyleUtils.ResolveAppearance(role, RoleState.ReadOnly, ref appData, ref requestedProps);
			}

			if ( containsFocus )
			{
				StyleUtils.ResolveAppearance(role, RoleState.FocusIn, ref appData, ref requestedProps);
			}

			if ( inEditMode )
			{
				StyleUtils.ResolveAppearance(role, RoleState.EditMode, ref appData, ref requestedProps);
			}

			if ( orderInfo.UseStyleBefore )
				StyleUtils.ResolveAppearance(role, RoleState.Normal, ref appData, ref requestedProps);

			if (this.HasAppearance && orderInfo.UseControlInfo)
				this.appearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);

			if ( orderInfo.UseStyleAfter )
				StyleUtils.ResolveAppearance(role, RoleState.Normal, ref appData, ref requestedProps);

			// The 3D border base color falls back to the system control color.
			if ( ( 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appData.BorderColor3DBase = SystemColors.Control;
                
                requestedProps = requestedProps & ~AppearancePropFlags.BorderColor3DBase;
			}

            // Nothing remains to resolve once every requested flag has been satisfied.
            if (requestedProps == AppearancePropFlags.None)
                return;

			if ( 0 != (requestedProps & AppearancePropFlags.ImageHAlign) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
            {
				appData.ImageHAlign = HAlign.Left;

				// clear the requested flag so we don't pass it 
				// down the control chain
				//
				requestedProps ^= AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageVAlign) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appData.ImageVAlign = VAlign.Middle;

				// clear the requested flag so we don't pass it 
				// down the control chain
				//
				requestedProps ^= AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) && ! appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = HAlign.Left;

				// clear the requested flag so we don't pass it 
				// down the control chain
				//
				requestedProps ^= AppearancePropFlags.TextHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign) && ! appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = VAlign.Middle;

				// clear the requested flag so we don't pass it 
				// down the control chain
				//
				requestedProps ^= AppearancePropFlags.TextVAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageBackgroundStyle) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
			{
				appData.ImageBackgroundStyle = ImageBackgroundStyle.Centered;

				// clear the requested flag so we don't pass it 
				// down the control chain
				//
				requestedProps ^= AppearancePropFlags.ImageBackgroundStyle;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextTrimming ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.TextTrimming ) )
			{
				appData.TextTrimming = TextTrimming.None;

				// clear the requested flag so we don't pass it 
				// down the control chain
				//
				requestedProps ^= AppearancePropFlags.TextTrimming;
			}
		}

		#endregion ResolveAppearance

		#region SafeDirtyChildElements

		/// <summary>
		/// Does nothing before the element exists, so it never creates one.
		/// </summary>
		internal void SafeDirtyChildElements()
		{
			if ( this.element != null )
				this.element.DirtyChildElements(true);	
		}

		#endregion SafeDirtyChildElements

		#region SyncBackColor

		/// <summary>
		/// Called when the application style changes so the back color follows it.
		/// </summary>
		internal void OnAppStyleChanged()
		{
			this.SyncBackColor();
		}

		private void SyncBackColor()
		{
			AppStyling.ResolutionOrderInfo orderInfo;
			UIRole role = StyleUtils.GetRole(this.DisplayLayout, StyleUtils.Role.UltraComboEditPortion, out orderInfo);

			// Sets base.BackColor directly with the merged style, appearance and internal color.
			base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor(role, orderInfo, this.HasAppearance ? this.Appearance : null, this.BackColorInternal);
		}
		#endregion SyncBackColor

		#endregion Protected Methods

		#region Public and Internal Methods

		/// <summary>
		/// Toggles the drop down state of the list.
		/// </summary>
		public void ToggleDropdown()
		{
			if ( this.IsDroppedDown )
			{
				this.CloseUpList();
				return;
			}

			this.DropDownList();
		}

		internal void CloseUpList()
		{
			// The list can only be open in edit mode.
			if ( !this.InternalEditor.IsInEditMode )
				return;

			this.InternalEditor.CloseUp();
		}

		internal void DropDownList()
		{
			// Focusing enters edit mode; the list drops down only if that succeeded.
			if ( !this.InternalEditor.IsInEditMode )
				this.Focus();
			else if ( !this.InternalEditor.Focused && this.InternalEditor.CanFocus )
				this.InternalEditor.Focus();

			if ( !this.InternalEditor.IsInEditMode )
				return;

			this.InternalEditor.DropDown();
		}

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <returns>True if the action was performed.</returns>
		public virtual bool PerformAction( UltraComboAction actionCode )
		{
			return this.PerformAction( actionCode, false, false );
		}

		/// <summary>
		/// Performs the specified action.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">Whether the shift key is considered pressed.</param>
		/// <param name="control">Whether the control key is considered pressed.</param>
		/// <returns>True if the action was performed.</returns>
		public virtual bool PerformAction( UltraComboAction actionCode, bool shift, bool control )
		{
			return this.PerformAction( actionCode, shift, control, false );
		}

		internal bool PerformAction( UltraComboAction actionCode, bool shift, bool control, bool checkIfActionIsAllowed )
		{
			// Collected before the switch; the suggest-mode commit needs both values.
			EditorWithCombo.AutoCompleteInfo autoCompleteInfo = this.AutoCompleteInfo;
			bool isFilteredDropDownVisible = null != autoCompleteInfo && autoCompleteInfo.IsFilteredDropDownVisible;
			bool hasSelectedRow = null != this.SelectedRow;

			switch ( actionCode )
			{
				case UltraComboAction.ToggleDropdown:
					this.ToggleDropdown();
					return true;

				case UltraComboAction.Dropdown:
					this.DropDownList();
					return true;

				case UltraComboAction.CloseDropdown:
					this.CloseUpList();
					return true;

				// Commits a suggestion only when a filtered list is showing and a row is selected;
				// it returns true either way.
				case UltraComboAction.CommitSelectionForSuggestMode:
					if ( isFilteredDropDownVisible && hasSelectedRow )
					{
						EditorWithCombo editor = this.EditorInEditMode;

						if ( null != editor )
							this.SyncSelectedRow( editor.CurrentEditText );

						// The same editor is used again, this time as the value-list owner, to
						// notify it of the commit.
						IValueListOwner owner = this.EditorInEditMode;

						if ( null != owner )
							owner.OnSelectionChangeCommitted();
					}
					return true;

				default:
				{
					bool isAllowed;

					// Keyboard-driven calls respect the key mappings; calls from code use the full
					// action set.
					if ( checkIfActionIsAllowed )
						isAllowed = this.KeyActionMappings.IsActionAllowed( actionCode, (int)this.CurrentState );
					else
						isAllowed = this.AllActionsMappings.IsActionAllowed( actionCode, (int)this.CurrentState );

					if ( isAllowed )
					{
						GridItemBase item = this.DisplayLayout.GetSelectableItem( MapToGridAction( actionCode ), ref shift, control );

						if ( null != item )
						{
							ISelectionStrategy strategy = ((ISelectionManager)this).GetSelectionStrategy( (ISelectableItem)item );

							if ( null != strategy )
							{
								bool processed = strategy.ProcessKeyBoardItem( (ISelectableItem)item, shift, control );

								if ( processed )
								{
									// The processed row is scrolled into view in the first scroll
									// region when the list is open.
									if ( this.IsDroppedDown )
										this.DisplayLayout.RowScrollRegions[0].ScrollRowIntoView( item as UltraGridRow );

									this.Update();
								}

								// Returns true once a strategy exists, even if it did not process
								// the key.
								return true;
							}
						}
					}

					return false;
				}
			}
		}

		/// <summary>
		/// Only row-navigation actions map to grid actions; any other action throws.
		/// </summary>
		private static UltraGridAction MapToGridAction( UltraComboAction comboAction )
		{
			UltraGridAction gridAction = UltraGridAction.NextRow;

			switch ( comboAction )
			{
				case UltraComboAction.FirstRow:
					gridAction = UltraGridAction.FirstRowInGrid;
					break;
				case UltraComboAction.LastRow:
					gridAction = UltraGridAction.LastRowInGrid;
					break;
				case UltraComboAction.NextRow:
					gridAction = UltraGridAction.NextRow;
					break;
				case UltraComboAction.PrevRow:
					gridAction = UltraGridAction.PrevRow;
					break;
				case UltraComboAction.PageDown:
					gridAction = UltraGridAction.PageDownRow;
					break;
				case UltraComboAction.PageUp:
					gridAction = UltraGridAction.PageUpRow;
					break;
				default:
					throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_271" ), Shared.SR.GetString( "LE_ArgumentException_362" ) );
			}

			return gridAction;
		}

		internal void InternalDataSourceInitialized()
		{
			// After a data source is attached, a value set earlier is turned into a selected index
			// and a display text.
			if ( null != this.selectedValue && ( this.Text == null || this.Text.Length <= 0 ) )
			{
				((IValueList)this).GetText( this.selectedValue, ref this.lastIndex );
				((IValueList)this).SelectedItemIndex = this.lastIndex;

				// In checked-list mode the text comes from the checked rows, not from the selected
				// value.
				if ( null == this.checkedListSettings || !this.checkedListSettings.IsValueProvidedByCheckedItemList )
				{
					string text = (string)this.InternalEditor.GetDataFilteredDestinationValue( this.selectedValue, ConversionDirection.OwnerToEditor, this.EditorOwner, this );
					this.Text = text;
				}
			}

			// The cached checked rows become stale when the data changes.
			if ( null != this.checkedRows )
				this.checkedRows.DirtyAll();
		}

		internal void SetIdealHeight()
		{
			if ( this.AutoSize )
				this.Height = this.IdealHeight;
		}

		/// <summary>
		/// Runs after focus settles. It does nothing if disposal started or focus went elsewhere,
		/// and restores the cached selection when it enters edit mode.
		/// </summary>
		private void DelayedInvokeEditorFocus()
		{
			if ( this.IsDisposed || this.Disposing )
				return;

			if ( !this.ContainsFocus )
				return;

			if ( !this.InternalEditor.IsInEditMode )
			{
				EmbeddableUIElementBase embeddableElement = this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				if ( null != embeddableElement )
					this.InternalEditor.EnterEditMode( embeddableElement );

				if ( this.InternalEditor.IsInEditMode && this.InternalEditor.SupportsSelectableText )
				{
					this.InternalEditor.SelectionStart = this.cachedSelStart;
					this.InternalEditor.SelectionLength = this.cachedSelLength;
				}
			}
			else if ( this.InternalEditor.CanFocus && !this.InternalEditor.Focused )
			{
				this.InternalEditor.Focus();
			}
		}

		/// <summary>
		/// Indicates whether the current text matches an item in the list.
		/// </summary>
		/// <returns></returns>
		public bool IsItemInList()
		{
			// In checked-list mode "in list" means at least one row is checked.
			if ( this.IsCheckedList )
				return null != this.checkedRows && this.checkedRows.Count > 0;

			return this.IsItemInList( this.Text );
		}

		/// <summary>
		/// Indicates whether the specified text matches an item in the list.
		/// </summary>
		/// <param name="displayText">The text to look for.</param>
		/// <returns></returns>
		public bool IsItemInList( string displayText )
		{
			int index = -1;

			((IValueList)this).GetValue( displayText, ref index );

			// With loose matching, a text that is not a value is also tried as display text.
			if ( index == -1 && this.ItemMatchingMode == ValueListItemMatchingMode.Default )
				((IValueList)this).GetText( displayText, ref index );

			return index != -1;
		}

		/// <summary>
		/// Sets the initial value and display text without loading the data source.
		/// </summary>
		/// <param name="dataValue">The initial value.</param>
		/// <param name="displayText">The initial display text.</param>
		public void SetInitialValue( object dataValue, string displayText )
		{
			// Stored so later reads show this value and text until the data source is loaded.
			this.dontLoadDataSource_initialDataValue = dataValue;
			this.dontLoadDataSource_initialDisplayText = displayText;

			// Passing nulls for both leaves loading enabled.
			if ( null != dataValue || null != displayText )
				this.dontLoadDataSource = true;

			this.Value = dataValue;
		}

		/// <summary>
		/// Walks every ancestor looking for a UserControl; any failure, including a denied
		/// permission, means false.
		/// </summary>
		internal static bool IsOnUserControl( Control control )
		{
			if ( control == null )
				return false;

			try
			{
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Infragistics.Win.Utilities.CanAssert )
					permission.Assert();

				for ( Control parent = control.Parent; parent != null; parent = parent.Parent )
				{
					if ( parent is UserControl )
						return true;
				}
			}
			catch
			{
				return false;
			}

			return false;
		}

		/// <summary>
		/// Re-raises mouse and click events from the text box as this control's events.
		/// </summary>
		internal void InvokeTextBoxEvent( UltraCombo.TextBoxEvent eventId, EventArgs e )
		{
			switch ( eventId )
			{
				case UltraCombo.TextBoxEvent.Click:
					this.OnClick( e );
					break;
				case UltraCombo.TextBoxEvent.DoubleClick:
					this.OnDoubleClick( e );
					break;
				case UltraCombo.TextBoxEvent.MouseDown:
					this.OnMouseDown( (MouseEventArgs)e );
					break;
				case UltraCombo.TextBoxEvent.MouseMove:
					this.OnMouseMove( (MouseEventArgs)e );
					break;
				case UltraCombo.TextBoxEvent.MouseUp:
					this.OnMouseUp( (MouseEventArgs)e );
					break;
				case UltraCombo.TextBoxEvent.MouseHover:
					this.OnMouseHover( e );
					break;
				case UltraCombo.TextBoxEvent.MouseWheel:
					this.OnMouseWheel( (MouseEventArgs)e );
					break;
			}
		}

		/// <summary>
		/// Writes the text through the helper while suppressing this control's TextChanged if
		/// asked; both flags are restored afterward.
		/// </summary>
		private void InitializeText( string text, bool preventTextChangedEvent )
		{
			bool wasPreventingOnTextChanged = this.preventOnTextChanged;
			this.preventOnTextChanged = preventTextChangedEvent;

			bool wasInitializingText = this.initializingText;
			this.initializingText = true;

			try
			{
				this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.Text, text );
			}
			finally
			{
				this.initializingText = wasInitializingText;
				this.preventOnTextChanged = wasPreventingOnTextChanged;
			}
		}

		#endregion Public and Internal Methods

		#region Selection change

		/// <summary>
		/// The one path for text, row, index and value changes. It keeps them consistent and fires
		/// events in an order based on the change's origin.
		/// </summary>
		internal override void SelectedItemChangeHelper( ComboSelectedItemChangeContext context, object newData )
		{
			EditorWithCombo.AutoCompleteInfo autoCompleteInfo = this.AutoCompleteInfo;

			// While typing in suggest mode, text is stored without selecting a row so the filter
			// can keep working.
			if ( null != autoCompleteInfo && autoCompleteInfo.IsProcessingTextChanged )
			{
				if ( autoCompleteInfo.IsFilteredDropDownVisible || autoCompleteInfo.IsClearingSelectedIndexToBeginSuggestMode )
				{
					if ( context == ComboSelectedItemChangeContext.Text )
					{
						base.Text = newData as string;

						IValueList valueList = this;
						int index = null != this.selectedRow ? this.selectedRow.Index : -1;
						valueList.GetValue( base.Text, ref index );

						// Unmatched typed text becomes the value itself.
						if ( index == -1 )
							this.selectedValue = base.Text;
					}

					if ( !autoCompleteInfo.IsClearingSelectedIndexToBeginSuggestMode )
						return;
				}
			}

			if ( null == this.DisplayLayout || this.DisplayLayout.Disposed )
				return;

			// Guards against re-entry while the editor is being refreshed from here.
			if ( this.refreshingEditorValue )
				return;

			int newIndex = -1;
			UltraGridRow newRow = null;
			string newText = string.Empty;
			object newValue = null;

			UltraGridComboEditor editor;

			// The editor that is currently editing is used, so checked-list and event suppression
			// follow the right instance.
			if ( this.Owner is UltraGridComboEditor && ((UltraGridComboEditor)this.Owner).IsInEditMode )
				editor = (UltraGridComboEditor)this.Owner;
			else if ( this.ExternalEditor.IsInEditMode )
				editor = this.ExternalEditor;
			else
				editor = this.InternalEditor;

			bool isValueProvidedByCheckedItems = false;

			if ( null != this.CheckStateColumn )
			{
				isValueProvidedByCheckedItems = null != editor && editor.InternalIsValueProvidedByCheckedItems;

				// In checked-list mode typed text does not change the selection.
				if ( isValueProvidedByCheckedItems && context == ComboSelectedItemChangeContext.Text )
					return;
			}

			switch ( context )
			{
				case ComboSelectedItemChangeContext.SelectedIndex:
					newIndex = (int)newData;

					// Selecting the already selected index does nothing.
					if ( newIndex == ((IValueList)this).SelectedItemIndex )
						return;

					if ( newIndex >= 0 )
					{
						// An index at or past the row count leaves newRow null.
						if ( newIndex < this.Rows.Count )
							newRow = this.Rows[newIndex];

						// The SelectedIndex path uses the cell's Text; the SelectedRow path below
						// uses Value.ToString().
						newText = newRow.Cells[this.DisplayMemberResolved].Value != null ? newRow.Cells[this.DisplayMemberResolved].Text : null;
						newValue = newRow.Cells[this.ValueMemberResolved].Value;
					}
					break;

				case ComboSelectedItemChangeContext.SelectedRow:
					newRow = newData as UltraGridRow;

					if ( newRow == this.selectedRow )
						return;

					if ( null != newRow )
					{
						newIndex = this.Rows.IndexOf( newRow );
						newText = newRow.Cells[this.DisplayMemberResolved].Value != null ? newRow.Cells[this.DisplayMemberResolved].Value.ToString() : null;
						newValue = newRow.Cells[this.ValueMemberResolved].Value;
					}
					break;

				case ComboSelectedItemChangeContext.Text:
				case ComboSelectedItemChangeContext.ListChangedText:
					newText = (string)newData;

					// The same text does nothing, unless the rows are dirty or the list itself
					// changed.
					if ( context != ComboSelectedItemChangeContext.ListChangedText && !this.Rows.IsRowsDirty && string.Compare( this.Text, newText ) == 0 )
						return;

					// Text other than the initial display text means the real list is needed.
					if ( this.dontLoadDataSource && !this.DoesTextMatch( newText, this.dontLoadDataSource_initialDisplayText, false ) )
						this.dontLoadDataSource = false;

					// With a data filter, the typed text is converted to a value first and the row
					// is found from that value.
					if ( null != this.DataFilter && this.InternalEditor.CanHandleConversionInternal( ConversionDirection.EditorToOwner ) == DefaultableBoolean.True )
					{
						newValue = this.InternalEditor.GetDataFilteredDestinationValue( newText, ConversionDirection.EditorToOwner, this.EditorOwner, this );
						((IValueList)this).GetText( newValue, ref newIndex );
					}
					else
					{
						newValue = ((IValueList)this).GetValue( newText, ref newIndex );
					}

					if ( newIndex >= 0 )
					{
						newRow = this.Rows[newIndex];
						// On a match, the display text is normalised to the row's text, for
						// example its casing.
						newText = newRow.Cells[this.DisplayMemberResolved].Text;
					}
					else
					{
						newRow = null;

						// When free text is allowed, unmatched text is kept as the value.
						if ( !this.EditorOwner.MustSelectFromList( this ) )
							newValue = newText;
					}
					break;

				case ComboSelectedItemChangeContext.Value:
				case ComboSelectedItemChangeContext.ListChangedValue:
					newValue = this.InternalEditor.GetDataFilteredDestinationValue( newData, ConversionDirection.EditorToDisplay, this.EditorOwner, this );

					// An unchanged value does nothing unless the list changed; list changes are
					// then treated as ordinary value changes.
					if ( context != ComboSelectedItemChangeContext.ListChangedValue && !this.Rows.IsRowsDirty )
					{
						if ( object.Equals( newValue, this.selectedValue ) )
							return;
					}
					else
					{
						context = ComboSelectedItemChangeContext.Value;
					}

					if ( newValue != null )
					{
						if ( this.dontLoadDataSource && !UltraDropDownBase.DoesDataValueMatch( newValue, this.dontLoadDataSource_initialDataValue, this.ItemMatchingMode ) )
							this.dontLoadDataSource = false;

						newText = ((IValueList)this).GetText( newValue, ref newIndex );

						if ( newIndex >= 0 )
						{
							newRow = this.Rows[newIndex];
						}
						else
						{
							newRow = null;

							// When the value is not in the list, its ToString() is shown unless
							// the initial text should stay.
							if ( newText == null || newText.Length == 0 || !this.dontLoadDataSource )
								newText = newValue.ToString();
						}
					}
					break;
			}

			// In checked-list mode the text is never treated as changed here.
			bool textChanged = !isValueProvidedByCheckedItems && string.Compare( base.Text, newText ) != 0;
			bool valueChanged = !object.Equals( newValue, this.selectedValue );
			bool rowChanged = newIndex != ((IValueList)this).SelectedItemIndex || newRow != this.selectedRow;

			if ( rowChanged )
			{
				// The old row is deselected and its disposal hook removed before the reference is
				// replaced.
				if ( null != this.selectedRow )
				{
					if ( !this.selectedRow.Disposed )
						this.selectedRow.Selected = false;

					this.selectedRow.SubObjectDisposed -= new SubObjectDisposedEventHandler( this.SelectedRow_Disposed );
				}

				this.selectedRow = newRow;

				if ( null != this.selectedRow )
					this.selectedRow.SubObjectDisposed += new SubObjectDisposedEventHandler( this.SelectedRow_Disposed );

				// The row is not scrolled during a mouse activation, which would move it under the
				// pointer.
				if ( !this.IsActivatingRowByMouse )
					this.ScrollSelectedRowIntoView( true );

				this.currentActiveRow = newRow;

				bool wasRefreshingEditorValue = this.refreshingEditorValue;
				// Set so the owner notifications below cannot re-enter this method.
				this.refreshingEditorValue = true;

				try
				{
					// An idle internal editor is just told the new index; an active editor or an
					// external owner is notified for row or index changes.
					if ( object.ReferenceEquals( this.Owner, this.InternalEditor ) && !this.InternalEditor.IsInEditMode )
					{
						this.EditorOwner.SetEditorContext( this, newIndex );
					}
					else if ( ( editor.IsInEditMode || !( this.Owner is UltraGridComboEditorOwner ) ) &&
						null != this.Owner &&
						( context == ComboSelectedItemChangeContext.SelectedRow || context == ComboSelectedItemChangeContext.SelectedIndex ) )
					{
						this.Owner.OnSelectedItemChanged();
					}
					else
					{
						this.EditorOwner.SetEditorContext( this, newIndex );
					}
				}
				finally
				{
					this.refreshingEditorValue = wasRefreshingEditorValue;
				}

				if ( null != this.selectedRow )
					this.selectedRow.Selected = true;
			}

			// Text is not rewritten during IME composition, which would break the composition.
			if ( null != editor && editor.IsInIMEComposition )
				textChanged = false;

			if ( textChanged )
			{
				bool wasPreventingOnTextChanged = this.preventOnTextChanged;
				bool wasInitializingText = this.initializingText;
				// Written without firing OnTextChanged; the event fires later in context order.
				this.preventOnTextChanged = true;
				this.initializingText = true;

				try
				{
					base.Text = newText;
				}
				finally
				{
					this.preventOnTextChanged = wasPreventingOnTextChanged;
					this.initializingText = wasInitializingText;
				}
			}

			if ( valueChanged )
				this.selectedValue = newValue;

			if ( this.InternalEditor.IsInEditMode && textChanged && null != this.InternalEditor.TextBox )
			{
				bool wasRefreshingEditorValue = this.refreshingEditorValue;
				this.refreshingEditorValue = true;

				try
				{
					// In suggest mode the typed text is kept while the selection clears or the
					// list closes.
					bool skipTextBoxUpdate = autoCompleteInfo.IsSuggestMode &&
						( autoCompleteInfo.IsClearingSelectedIndexToBeginSuggestMode || autoCompleteInfo.IsDropDownClosingByNoFilteredItems );

					skipTextBoxUpdate |= isValueProvidedByCheckedItems;

					if ( !skipTextBoxUpdate )
					{
						// The caret position is kept across the text replacement.
						int selectionStart = this.InternalEditor.TextBox.SelectionStart;
						this.InternalEditor.TextBox.Text = newText;
						this.InternalEditor.TextBox.SelectionStart = selectionStart;
					}
				}
				finally
				{
					this.refreshingEditorValue = wasRefreshingEditorValue;
				}
			}

			this.SyncSelectedRowWithCurrencyManager( false );

			bool fireValueChanged = valueChanged && !isValueProvidedByCheckedItems;
			// Suppressed editors fire no RowSelected event.
			rowChanged = rowChanged && !editor.InternalSuppressEventFiring;

			// Clearing the index to start suggest mode fires nothing, except ValueChanged when the
			// text became empty.
			if ( null != autoCompleteInfo && autoCompleteInfo.IsClearingSelectedIndexToBeginSuggestMode )
			{
				rowChanged = false;
				fireValueChanged = false;

				if ( textChanged && string.IsNullOrEmpty( newText ) )
					fireValueChanged = true;
			}

			// Events fire starting with the origin of the change. Each helper stops the sequence
			// if a handler changed the selection again.
			switch ( context )
			{
				case ComboSelectedItemChangeContext.SelectedIndex:
				case ComboSelectedItemChangeContext.SelectedRow:
					if ( this.FireRowSelectedEventHelper( rowChanged, newIndex ) )
						return;
					if ( this.FireValueChangedEventHelper( fireValueChanged, newValue ) )
						return;
					if ( this.FireTextChangedEventHelper( textChanged, newText ) )
						return;
					break;

				case ComboSelectedItemChangeContext.Text:
					if ( this.FireTextChangedEventHelper( textChanged, newText ) )
						return;
					if ( this.FireValueChangedEventHelper( fireValueChanged, newValue ) )
						return;
					if ( this.FireRowSelectedEventHelper( rowChanged, newIndex ) )
						return;
					break;

				case ComboSelectedItemChangeContext.Value:
					if ( this.FireValueChangedEventHelper( fireValueChanged, newValue ) )
						return;
					if ( this.FireTextChangedEventHelper( textChanged, newText ) )
						return;
					if ( this.FireRowSelectedEventHelper( rowChanged, newIndex ) )
						return;
					break;
			}

			this.UIElement.DirtyChildElements( true );
		}

		// Each helper returns true if a handler changed the selection again during the event.
		private bool FireValueChangedEventHelper( bool hasChanged, object newValue )
		{
			// True means a handler replaced the value during the event; this is a reference
			// comparison, so boxed equal values also count as changed.
			if ( !hasChanged )
				return false;

			this.FireEvent( ComboEventIds.ValueChanged, new EventArgs() );

			return this.selectedValue != newValue;
		}

		private bool FireTextChangedEventHelper( bool hasChanged, string newText )
		{
			if ( !hasChanged )
				return false;

			this.OnTextChanged( new EventArgs() );

			// True means a handler changed the text during the event.
			return string.Compare( base.Text, newText ) != 0;
		}

		private bool FireRowSelectedEventHelper( bool hasChanged, int newIndex )
		{
			if ( !hasChanged )
				return false;

			RowSelectedEventArgs args = new RowSelectedEventArgs( this, this.selectedRow );
			this.FireRowSelected( args );

			// True means a handler moved the selection during the event.
			return newIndex != ((IValueList)this).SelectedItemIndex;
		}

		/// <summary>
		/// Keeps the binding position in step with the selected row. With targetSelectedRow the
		/// direction is reversed and the row is read from the binding.
		/// </summary>
		internal void SyncSelectedRowWithCurrencyManager( bool targetSelectedRow )
		{
			if ( !this.SyncWithCurrencyManager )
				return;

			UltraGridLayout layout = this.DisplayLayout;
			UltraGridBand band = null != layout && !layout.Disposed && layout.SortedBands.Count > 0 ? layout.SortedBands[0] : null;
			BindingManagerBase bindingManager = null != band ? band.BindingManager : null;

			if ( null == bindingManager )
				return;

			if ( targetSelectedRow )
			{
				this.SelectedRow = band.GetCurrentRow( false, false );
				return;
			}

			UltraGridRow selectedRow = this.SelectedRow;
			// A missing row sets Position -1.
			int listIndex = null != selectedRow ? selectedRow.ListIndex : -1;

			if ( listIndex != bindingManager.Position )
			{
				bool wasIgnoring = layout.IgnoreDataSourePositionChange;

				try
				{
					// The layout ignores the position change it caused itself, so it does not feed
					// back into the selection.
					layout.IgnoreDataSourePositionChange = true;
					bindingManager.Position = listIndex;
				}
				finally
				{
					layout.IgnoreDataSourePositionChange = wasIgnoring;
				}
			}
		}

		private void SelectedRow_Disposed( SubObjectBase subObjectBase )
		{
			// In DropDownList style a deleted row clears the selection; otherwise only the hook is
			// removed and the text stays.
			if ( this.DropDownStyle == UltraComboStyle.DropDownList )
			{
				this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.SelectedRow, null );
				return;
			}

			UltraGridRow row = subObjectBase as UltraGridRow;
			row.SubObjectDisposed -= new SubObjectDisposedEventHandler( this.SelectedRow_Disposed );
		}

		internal override void FireListChanged()
		{
			// After a list change the selection is re-matched by value when possible, otherwise by
			// text.
			if ( this.DropDownStyle == UltraComboStyle.DropDownList || null != this.selectedValue )
				this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.ListChangedValue, this.selectedValue );
			else
				this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.ListChangedText, this.Text );

			base.FireListChanged();
		}

		internal override void SetSelectedIndexBeforeDroppingDown( string text, ref int index )
		{
			IValueList valueList = this;

			// In checked-list mode the drop-down opens on the current row, not the text.
			if ( null != this.checkedListSettings && this.checkedListSettings.IsValueProvidedByCheckedItemList )
			{
				valueList.SelectedItemIndex = null != this.selectedRow ? this.selectedRow.Index : -1;
				return;
			}

			base.SetSelectedIndexBeforeDroppingDown( text, ref index );
		}

		internal override void VerifyValueMember( string newValue )
		{
			if ( null != this.checkedListSettings )
				this.checkedListSettings.VerifyCheckStateColumn( PropertyIds.ValueMember, newValue );
		}

		#endregion Selection change

		#region Auto complete filtering

		/// <summary>
		/// The condition is built once per mode on the display column. Default reuses the last
		/// mode, or returns null if none was used.
		/// </summary>
		internal override FilterCondition GetAutoCompleteFilterCondition( Infragistics.Win.AutoSuggestFilterMode filterMode )
		{
			if ( this.IsDisposed || this.Disposing )
				return null;

			if ( filterMode == Infragistics.Win.AutoSuggestFilterMode.Default )
			{
				if ( this.lastAutoSuggestFilterMode != Infragistics.Win.AutoSuggestFilterMode.Default )
					filterMode = this.lastAutoSuggestFilterMode;
				else
					return null;
			}

			if ( filterMode != this.lastAutoSuggestFilterMode )
				this.ResetAutoCompleteFilterCondition();

			this.lastAutoSuggestFilterMode = filterMode;

			if ( null == this.autoCompleteFilterCondition )
			{
				string displayMember = this.DisplayMemberResolved;
				BandsCollection bands = this.DisplayLayout.SortedBands;
				UltraGridBand band = bands.Count > 0 ? bands[0] : null;
				ColumnsCollection columns = null != band ? band.Columns : null;
				UltraGridColumn column = null != columns && columns.Exists( displayMember ) ? columns[displayMember] : null;

				if ( null != column )
				{
					this.autoCompleteFilterCondition = filterMode == Infragistics.Win.AutoSuggestFilterMode.Contains
						? new FilterCondition( column, FilterComparisionOperator.Contains, string.Empty )
						: new FilterCondition( column, FilterComparisionOperator.StartsWith, string.Empty );
				}
			}

			// The diacritics setting is refreshed on every call because it can change
			// independently.
			if ( null != this.autoCompleteFilterCondition )
				this.autoCompleteFilterCondition.IgnoreDiacritics = this.AutoCompleteIgnoreDiacritics ? DefaultableBoolean.True : DefaultableBoolean.False;

			return this.autoCompleteFilterCondition;
		}

		internal void ResetAutoCompleteFilterCondition()
		{
			if ( null != this.autoCompleteFilterCondition )
			{
				// The disposed condition is dropped and the filter versions are bumped so rows are
				// filtered again.
				this.autoCompleteFilterCondition.Dispose();
				this.autoCompleteFilterCondition = null;

				BumpLayoutRowFilterVersions( this.DisplayLayout );
			}
		}

		internal override bool HasAutoCompleteFilterCondition
		{
			get { return null != this.autoCompleteFilterCondition; }
		}

		internal void RefreshAutoCompleteFilterCondition( string text, Infragistics.Win.AutoSuggestFilterMode filterMode )
		{
			this.RefreshAutoCompleteFilterCondition( text, filterMode, true );
		}

		internal void RefreshAutoCompleteFilterCondition( string text, Infragistics.Win.AutoSuggestFilterMode filterMode, bool dirtyGridElement )
		{
			FilterCondition condition = this.GetAutoCompleteFilterCondition( filterMode );

			if ( null == condition )
				return;

			// Updating the text and bumping the versions makes the rows re-evaluate the filter.
			condition.CompareValue = text;

			UltraGridLayout layout = this.DisplayLayout;
			BumpLayoutRowFilterVersions( layout );

			if ( dirtyGridElement )
				layout.DirtyGridElement();
		}

		internal static void BumpLayoutRowFilterVersions( UltraGridLayout layout )
		{
			if ( null != layout )
			{
				layout.BumpGrandVerifyVersion();
				layout.BumpRowFiltersVersion();
			}
		}

		internal override int FilterAutoCompleteItems( string text, Infragistics.Win.AutoSuggestFilterMode filterMode, bool apply )
		{
			// -1 means no filter was applied, for example because text was null or apply was
			// false.
			int filteredInRowCount = -1;

			if ( apply )
			{
				if ( text != null )
				{
					this.RefreshAutoCompleteFilterCondition( text, filterMode );
					filteredInRowCount = this.Rows.FilteredInRowCount;
				}
			}
			else
			{
				this.ResetAutoCompleteFilterCondition();
			}

			return filteredInRowCount;
		}

		#endregion Auto complete filtering

		#region ICheckedItemList

		CheckStyle ICheckedItemList.CheckBoxStyle
		{
			get
			{
				UltraGridColumn column = null != this.checkedListSettings ? this.CheckStateColumn : null;

				if ( null != column )
				{
					ColumnStyle style = column.GetStyleResolved( null );

					// Only a TriStateCheckBox column reports tri-state; any other style is a plain
					// check box.
					if ( style != ColumnStyle.TriStateCheckBox )
						return CheckStyle.CheckBox;

					return CheckStyle.TriState;
				}

				return CheckStyle.None;
			}
		}

		event EditorCheckedListSettings.CheckStateChangedHandler ICheckedItemList.CheckStateChanged
		{
			add { this.CheckStateChanged += value; }
			remove { this.CheckStateChanged -= value; }
		}

		internal event EditorCheckedListSettings.CheckStateChangedHandler CheckStateChanged;

		internal void FireCheckStateChanged( UltraGridRow row )
		{
			EditorCheckedListSettings.CheckStateChangedHandler handler = this.CheckStateChanged;

			if ( null != handler )
				handler( this, new EditorCheckedListSettings.CheckStateChangedEventArgs( row ) );
		}

		CheckState ICheckedItemList.GetCheckState( int index )
		{
			RowsCollection rows = this.Rows;

			if ( index >= 0 && index < rows.Count )
			{
				UltraGridColumn column = this.CheckStateColumn;

				if ( null != column )
				{
					UltraGridRow row = rows[index];
					object cellValue = null != row ? row.GetCellValue( column ) : null;
					return Infragistics.Win.UltraWinGrid.CheckedListSettings.ToCheckState( column, cellValue );
				}
			}

			// Out-of-range indexes and a missing column report Unchecked.
			return CheckState.Unchecked;
		}

		string ICheckedItemList.GetText( IList values, string listSeparator )
		{
			return this.CheckedRows.ToString( values, listSeparator );
		}

		void ICheckedItemList.SetCheckState( int index, CheckState checkState )
		{
			UltraGridColumn column = this.CheckStateColumn;

			if ( null == column )
				return;

			RowsCollection rows = this.Rows;

			if ( index >= 0 && index < rows.Count )
			{
				ColumnStyle style = column.GetStyleResolved( null );

				// Indeterminate becomes Unchecked on two-state columns.
				if ( style != ColumnStyle.TriStateCheckBox && checkState == CheckState.Indeterminate )
					checkState = CheckState.Unchecked;

				UltraGridRow row = rows[index];
				object cellValue = row.GetCellValue( column );
				CheckState currentCheckState = Infragistics.Win.UltraWinGrid.CheckedListSettings.ToCheckState( column, cellValue );

				// An unchanged state does no work and raises no events.
				if ( currentCheckState != checkState )
				{
					this.CheckedListSettings.SetCheckState( row, column, checkState, true, true );
					row.InvalidateCellAllRegions( column, true, true );
				}
			}
		}

		IList ICheckedItemList.Value
		{
			get
			{
				return this.CheckedRows.Values;
			}
			set
			{
				UltraGridBand band = this.DisplayLayout.BandZero;
				string valueMember = this.ValueMemberResolved;
				UltraGridColumn valueColumn = null != band && band.Columns.Exists( valueMember ) ? band.Columns[valueMember] : null;
				string checkStateMember = this.CheckedListSettings.CheckStateMember;
				UltraGridColumn checkStateColumn = null != band && band.Columns.Exists( checkStateMember ) ? band.Columns[checkStateMember] : null;

				// Nothing happens without both a value column and a check column.
				if ( null == checkStateColumn || null == valueColumn )
					return;

				CheckedRowsCollection checkedRowsCollection = this.CheckedRows;

				if ( value == null )
					value = new List<object>( 0 );

				Dictionary<object, object> valuesToCheck = new Dictionary<object, object>( value.Count );

				for ( int i = 0, count = value.Count; i < count; i++ )
				{
					object item = value[i];

					// Nulls and duplicates are dropped, so the set holds distinct values.
					if ( item != null && !valuesToCheck.ContainsKey( item ) )
						valuesToCheck.Add( item, null );
				}

				// A count mismatch counts as a change. Duplicates or nulls in the input make
				// counts differ even when the checked set is identical.
				bool hasChanges = value.Count != checkedRowsCollection.Count;

				foreach ( UltraGridRow row in checkedRowsCollection )
				{
					object cellValue = row.GetCellValue( valueColumn );

					if ( cellValue == null || !valuesToCheck.ContainsKey( cellValue ) )
					{
						hasChanges = true;
						break;
					}
				}

				if ( !hasChanges )
					return;

				List<UltraGridRow> rowsToUncheck = new List<UltraGridRow>( checkedRowsCollection.Count );

				foreach ( UltraGridRow row in checkedRowsCollection )
				{
					object cellValue = row.GetCellValue( valueColumn );

					if ( cellValue == null || !valuesToCheck.ContainsKey( cellValue ) )
						rowsToUncheck.Add( row );
				}

				RowsCollection rows = this.Rows;
				List<UltraGridRow> rowsToCheck = new List<UltraGridRow>( rows.Count );

				foreach ( UltraGridRow row in rows )
				{
					object cellValue = row.GetCellValue( valueColumn );

					if ( !object.Equals( cellValue, null ) && valuesToCheck.ContainsKey( cellValue ) )
						rowsToCheck.Add( row );

					// Stops early once every wanted value has a row; with duplicate values in the
					// list, later matching rows stay unchecked.
					if ( rowsToCheck.Count == valuesToCheck.Count )
						break;
				}

				// Rows are unchecked before new ones are checked, and events are suppressed; one
				// DataChanged event is raised at the end.
				foreach ( UltraGridRow row in rowsToUncheck )
					this.CheckedListSettings.SetCheckState( row, checkStateColumn, CheckState.Unchecked, false, false );

				foreach ( UltraGridRow row in rowsToCheck )
					this.CheckedListSettings.SetCheckState( row, checkStateColumn, CheckState.Checked, false, false );

				this.Rows.RaiseDataChangedEvent( checkStateMember );
			}
		}

		bool ICheckedItemList.Enabled
		{
			get
			{
				UltraGridColumn column = this.CheckStateColumn;
				return null != column && column.ActivationResolved != Activation.Disabled;
			}
		}

		internal EditorCheckedListSettings GetCheckedListSettings()
		{
			UltraGridComboEditor editor = this.EditorInEditMode;
			return this.GetCheckedListSettings( editor );
		}

		internal EditorCheckedListSettings GetCheckedListSettings( EmbeddableEditorBase editor )
		{
			EmbeddableUIElementBase elementBeingEdited = null != editor ? editor.ElementBeingEdited : null;

			if ( null == elementBeingEdited )
				return null;

			EmbeddableEditorOwnerBase owner = elementBeingEdited.Owner;
			object ownerContext = elementBeingEdited.OwnerContext;

			// Settings come from the owner of the element being edited, so embedded combos use
			// their host's settings.
			return owner.GetCheckedListSettings( ownerContext );
		}

		internal override void ProcessMouseUp( MouseMessageInfo msgInfo, out bool closeDropDown )
		{
			// By default a click closes the list; only clicks on the check column may keep it
			// open.
			closeDropDown = true;

			UltraGridColumn checkStateColumn = this.CheckStateColumn;

			if ( null == checkStateColumn )
				return;

			EditorCheckedListSettings settings = this.GetCheckedListSettings();

			if ( null == settings )
				return;

			Point point = new Point( msgInfo.X, msgInfo.Y );
			ComboDropDownControl dropDownControl = this.ControlForGridDisplay as ComboDropDownControl;
			UIElement mainElement = dropDownControl != null ? ((IUltraControlElement)dropDownControl).MainUIElement : null;
			UIElement elementAtPoint = null != mainElement ? mainElement.ElementFromPoint( point ) : null;
			CheckBoxUIElement checkBoxElement = null != elementAtPoint ? elementAtPoint.GetAncestor( typeof( CheckBoxUIElement ) ) as CheckBoxUIElement : null;
			UltraGridColumn column = null != checkBoxElement ? checkBoxElement.GetContext( typeof( UltraGridColumn ) ) as UltraGridColumn : null;

			// With ItemCheckArea.CheckBox, only clicks on the check box toggle a row.
			if ( settings.ItemCheckArea == ItemCheckArea.CheckBox && column != checkStateColumn )
				return;

			ICheckedItemList checkedItemList = this;

			if ( !checkedItemList.Enabled )
				return;

			RowUIElement rowElement = null != elementAtPoint ? elementAtPoint.GetAncestor( typeof( RowUIElement ) ) as RowUIElement : null;

			if ( null != rowElement )
			{
				// The list stays open after a check-box toggle; with CheckBox mode a click outside
				// the box closes it.
				closeDropDown = settings.ItemCheckArea == ItemCheckArea.CheckBox && null == checkBoxElement;

				bool toggleCheckState = settings.ItemCheckArea == ItemCheckArea.Item || null != checkBoxElement;

				UltraGridRow row = rowElement.Row;
				UltraGridCell cell = row.Cells[checkStateColumn];

				// Cells that are not editable neither toggle nor close the list.
				if ( cell.ActivationResolved != Activation.AllowEdit )
				{
					toggleCheckState = false;
					closeDropDown = false;
				}

				if ( toggleCheckState )
				{
					CheckState currentCheckState = checkedItemList.GetCheckState( row.Index );
					// Advances the state, cycling through indeterminate only on tri-state columns.
					CheckState nextCheckState = Infragistics.Win.Utilities.GetNextCheckState( currentCheckState, checkedItemList.CheckBoxStyle == CheckStyle.TriState );
					checkedItemList.SetCheckState( row.Index, nextCheckState );
				}
			}
		}

		internal void DirtyCheckedRowsCollection( bool dirtyAll )
		{
			if ( null != this.checkedRows )
			{
				if ( dirtyAll )
					this.checkedRows.DirtyAll();
				else
					this.checkedRows.DirtyCheckedRows();
			}
		}

		internal override void OnHeaderCheckStateChangeComplete( CheckState newValue )
		{
			if ( null != this.checkedListSettings )
				this.checkedListSettings.OnHeaderCheckStateChangeComplete( newValue );
		}

		#endregion ICheckedItemList

		#region Events

		/// <summary>
		/// Occurs when the UltraCombo is initialized.
		/// </summary>
		/// <see cref="InitializeLayoutEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_InitializeLayout") ]
		public event InitializeLayoutEventHandler InitializeLayout
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_INTIALIZELAYOUT, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_INTIALIZELAYOUT, value ); }
		}

		/// <summary>
		/// The InitializeRow event is called when a row is initialized
		/// </summary>
		/// <see cref="InitializeRowEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_InitializeRow") ]
		public event InitializeRowEventHandler InitializeRow
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_INTIALIZEROW, value ); }

			remove	{ base.EventsOptimized.RemoveHandler( EVENT_INTIALIZEROW, value ); }
		}
		
		/// <summary>
		/// The AfterDropDown event is called after the logical drop down portion of the control has dropped down
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_E_AfterDropDown") ]
		public event System.EventHandler AfterDropDown
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_AFTERDROPDOWN, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_AFTERDROPDOWN, value ); }
		}

		/// <summary>
		/// The AfterCloseUp event is called after the logical drop down portion of the control has closed up.
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_E_AfterCloseUp") ]
		public event System.EventHandler AfterCloseUp
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_AFTERCLOSEUP, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_AFTERCLOSEUP, value ); }
		}

		/// <summary>
		/// The BeforeDropDown event is called before the logical drop down portion of the control drops down
		/// </summary>
		[ LocalizedDescription("LD_UltraCombo_E_BeforeDropDown") ]
		public event System.ComponentModel.CancelEventHandler BeforeDropDown
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_BEFOREDROPDOWN, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_BEFOREDROPDOWN, value ); }
		}

		/// <summary>
		/// The RowSelected event is called after a row has been selected
		/// </summary>
		/// <see cref="RowSelectedEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_RowSelected") ]
		public event RowSelectedEventHandler RowSelected
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_ROWSELECTED, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_ROWSELECTED, value ); }
		}

		/// <summary>
		/// Occurs after the Value property of the UltraCombo has been initialized or modified.
		/// </summary>
		[LocalizedDescription("LD_UltraCombo_E_ValueChanged")]
		public event EventHandler ValueChanged
		{
			add		{ base.EventsOptimized.AddHandler(UltraCombo.EVENT_VALUECHANGED, value); }
			remove	{ base.EventsOptimized.RemoveHandler(UltraCombo.EVENT_VALUECHANGED, value); }
		}

		/// <summary>
		/// Event raised when a text entry is not valid item the list and couldn't be committed to the editor.
		/// </summary>
		/// <see cref="ItemNotInListEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_ItemNotInList") ]
		public event ItemNotInListEventHandler ItemNotInList
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_ITEMNOTINLIST, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_ITEMNOTINLIST, value ); }
		}

		// editor button events
		/// <summary>
		/// The EditorButtonClick event is called after the editor button is clicked.
		/// </summary>
		/// <see cref="EditorButtonEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_EditorButtonClick") ]
		[ LocalizedCategory("LC_Action") ]
		public event EditorButtonEventHandler EditorButtonClick
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_EDITORBUTTONCLICK, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_EDITORBUTTONCLICK, value ); }
		}

		/// <summary>
		/// The EditorSpinButtonClick event is called after the editor spinbutton is clicked.
		/// </summary>
		/// <see cref="SpinButtonClickEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_EditorSpinButtonClick") ]
		[ LocalizedCategory("LC_Action") ]
		public event SpinButtonClickEventHandler EditorSpinButtonClick
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_EDITORSPINBUTTONCLICK, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_EDITORSPINBUTTONCLICK, value ); }
		}

		/// <summary>
		/// The AfterEditorButtonCloseUp event is called after the drop down portion of a drop down type editor button has closed up
		/// </summary>
		/// <see cref="EditorButtonEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_AfterEditorButtonCloseUp") ]
		[ LocalizedCategory("LC_Action") ]

		public event EditorButtonEventHandler AfterEditorButtonCloseUp
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_AFTEREDITORBUTTONCLOSEUP, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_AFTEREDITORBUTTONCLOSEUP, value ); }
		}
		
		/// <summary>
		/// The BeforeEditorButtonDropDown event is called before the drop down portion of a drop down type editor button has dropped down
		/// </summary>
		/// <see cref="BeforeEditorButtonDropDownEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_BeforeEditorButtonDropDown") ]
		[ LocalizedCategory("LC_Action") ]
		public event BeforeEditorButtonDropDownEventHandler BeforeEditorButtonDropDown
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_BEFOREEDITORBUTTONDROPDOWN, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_BEFOREEDITORBUTTONDROPDOWN, value ); }
		}

		/// <summary>
		/// The InitializeEditorButtonCheckState event is called to determine the initial checked state of the check type editor button.
		/// </summary>
		/// <see cref="InitializeCheckStateEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_InitializeEditorButtonCheckState") ]
		[ LocalizedCategory("LC_Action") ]
		public event InitializeCheckStateEventHandler InitializeEditorButtonCheckState
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_INITIALIZEEDITORBUTTONCHECKSTATE, value ); }
		}

		/// <summary>
		/// The BeforeEditorButtonCheckStateChanged event occurs before the check state for a CheckButton is changed.
		/// </summary>
		/// <see cref="BeforeCheckStateChangedEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_BeforeEditorButtonCheckStateChanged") ]
		[ LocalizedCategory("LC_Action") ]
		public event BeforeCheckStateChangedEventHandler BeforeEditorButtonCheckStateChanged
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_BEFORECHECKSTATECHANGED, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_BEFORECHECKSTATECHANGED, value ); }
		}

		/// <summary>
		/// The AfterEditorButtonCheckStateChanged event occurs after the check state for a CheckButton is changed.
		/// </summary>
		/// <see cref="EditorButtonEventArgs"/>
		[ LocalizedDescription("LD_UltraCombo_E_AfterEditorButtonCheckStateChanged") ]
		[ LocalizedCategory("LC_Action") ]
		public event EditorButtonEventHandler AfterEditorButtonCheckStateChanged
		{
			add		{ base.EventsOptimized.AddHandler( EVENT_AFTERCHECKSTATECHANGED, value ); }
			remove	{ base.EventsOptimized.RemoveHandler( EVENT_AFTERCHECKSTATECHANGED, value ); }
		}

        #region FireEvent

        internal void FireEvent( ComboEventIds id, EventArgs e )
        {
			// Suppressed or already-running events are skipped, which also blocks re-entry.
			if ( ! this.EventManager.CanFireEvent( id ) )
				return;

			if ( !Enum.IsDefined( typeof( ComboEventIds ), id ) )
				return;

            // Marked in progress so nested firings of the same event are blocked; the finally
            // clause always clears it.
            this.EventManager.IncrementInProgress( id );
			
			try
			{
				switch ( id )
				{
					case ComboEventIds.AfterDropDown:
						this.OnAfterDropDown( e );
						break;
					case ComboEventIds.AfterCloseUp:
						this.OnAfterCloseUp( e );
						break;
					case ComboEventIds.BeforeDropDown:
						this.OnBeforeDropDown( e as CancelEventArgs );
						break;
					case ComboEventIds.InitializeLayout:
						this.OnInitializeLayout( e as InitializeLayoutEventArgs );
						break;
					case ComboEventIds.InitializeRow:
						this.OnInitializeRow( e as InitializeRowEventArgs );
						break;
					case ComboEventIds.RowSelected:
						this.OnRowSelected( e as RowSelectedEventArgs );
						break;
					case ComboEventIds.ValueChanged:
						this.OnValueChanged( e );
						break;
					case ComboEventIds.ItemNotInList:
						this.OnItemNotInList( e as ValidationErrorEventArgs );
						break;
					case ComboEventIds.FilterRow:
						this.OnFilterRow( e as FilterRowEventArgs );
						break;
					case ComboEventIds.AfterSortChange:
						this.OnAfterSortChange( e as BandEventArgs );
						break;
					case ComboEventIds.BeforeSortChange:
						this.OnBeforeSortChange( e as BeforeSortChangeEventArgs );
						break;
					case ComboEventIds.AfterColPosChanged:
						this.OnAfterColPosChanged( e as AfterColPosChangedEventArgs );
						break;
					case ComboEventIds.BeforeColPosChanged:
						this.OnBeforeColPosChanged( e as BeforeColPosChangedEventArgs );
						break;
					case ComboEventIds.BeforeRowFilterDropDown:
						this.OnBeforeRowFilterDropDown( e as BeforeRowFilterDropDownEventArgs );
						break;
					case ComboEventIds.BeforeRowFilterChanged:
						this.OnBeforeRowFilterChanged( e as BeforeRowFilterChangedEventArgs );
						break;
					case ComboEventIds.AfterRowFilterChanged:
						this.OnAfterRowFilterChanged( e as AfterRowFilterChangedEventArgs );
						break;
					case ComboEventIds.BeforeCustomRowFilterDialog:
						this.OnBeforeCustomRowFilterDialog( e as BeforeCustomRowFilterDialogEventArgs );
						break;
					case ComboEventIds.BeforeRowFilterDropDownPopulate:
						this.OnBeforeRowFilterDropDownPopulate( e as BeforeRowFilterDropDownPopulateEventArgs );
						break;

					// Combo editor button events
					case ComboEventIds.InitializeEditorButtonCheckState:
						this.OnInitializeEditorButtonCheckState( e as InitializeCheckStateEventArgs );
						break;
					case ComboEventIds.EditorButtonClick:
						this.OnEditorButtonClick( e as EditorButtonEventArgs );
						break;
					case ComboEventIds.BeforeEditorButtonDropDown:
						this.OnBeforeEditorButtonDropDown( e as BeforeEditorButtonDropDownEventArgs );
						break;
					case ComboEventIds.AfterEditorButtonCloseUp:
						this.OnAfterEditorButtonCloseUp( e as EditorButtonEventArgs );
						break;
					case ComboEventIds.EditorSpinButtonClick:
						this.OnEditorSpinButtonClick( e as SpinButtonClickEventArgs );
						break;
					case ComboEventIds.BeforeEditorButtonCheckStateChanged:
						this.OnBeforeEditorButtonCheckStateChanged( e as BeforeCheckStateChangedEventArgs );
						break;
					case ComboEventIds.AfterEditorButtonCheckStateChanged:
						this.OnAfterEditorButtonCheckStateChanged( e as EditorButtonEventArgs );
						break;

					case ComboEventIds.FilterCellValueChanged:
						this.OnFilterCellValueChanged( e as FilterCellValueChangedEventArgs );
						break;

					case ComboEventIds.InitializeRowsCollection:
						this.OnInitializeRowsCollection( e as InitializeRowsCollectionEventArgs );
						break;

					case ComboEventIds.BeforeColumnChooserDisplayed:
						this.OnBeforeColumnChooserDisplayed( e as BeforeColumnChooserDisplayedEventArgs );
						break;

					case ComboEventIds.BeforeBandHiddenChanged:
						this.OnBeforeBandHiddenChanged( e as BeforeBandHiddenChangedEventArgs );
						break;
					case ComboEventIds.AfterBandHiddenChanged:
						this.OnAfterBandHiddenChanged( e as AfterBandHiddenChangedEventArgs );
						break;

					case ComboEventIds.BeforeHeaderCheckStateChanged:
						this.OnBeforeHeaderCheckBoxStateChanged( e as BeforeHeaderCheckStateChangedEventArgs );
						break;
					case ComboEventIds.AfterHeaderCheckStateChanged:
						this.OnAfterHeaderCheckBoxStateChanged( e as AfterHeaderCheckStateChangedEventArgs );
						break;

					case ComboEventIds.AfterRowFilterDropDownPopulate:
						this.OnAfterRowFilterDropDownPopulate(e as AfterRowFilterDropDownPopulateEventArgs);
						break;

					case ComboEventIds.BeforeAutoSizeColumn:
						this.OnBeforeAutoSizeColumn(e as BeforeAutoSizeColumnEventArgs);
						break;

					case ComboEventIds.AfterAutoSizeColumn:
						this.OnAfterAutoSizeColumn(e as AfterAutoSizeColumnEventArgs);
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}

        // Common events need to be fired reentrantly, so the in-progress check is optional.
        //
		internal override bool FireCommonEvent( CommonEventIds id, EventArgs e, bool checkInProgress )
		{
			// Maps grid events shared with UltraGrid onto combo event ids; anything unmapped is
			// not fired.
			ComboEventIds comboEventId;
			
			switch ( id )
			{
				case CommonEventIds.AfterSortChange:
					comboEventId = ComboEventIds.AfterSortChange;
					break;
				case CommonEventIds.BeforeSortChange:
					comboEventId = ComboEventIds.BeforeSortChange;
					break;
				case CommonEventIds.FilterRow:
					comboEventId = ComboEventIds.FilterRow;
					break;
				case CommonEventIds.BeforeColPosChanged:
					comboEventId = ComboEventIds.BeforeColPosChanged;
					break;
				case CommonEventIds.AfterColPosChanged:
					comboEventId = ComboEventIds.AfterColPosChanged;
					break;
				case CommonEventIds.BeforeRowFilterDropDown:
					comboEventId = ComboEventIds.BeforeRowFilterDropDown;
					break;
				case CommonEventIds.AfterRowFilterChanged:
					comboEventId = ComboEventIds.AfterRowFilterChanged;
					break;
				case CommonEventIds.BeforeRowFilterChanged:
					comboEventId = ComboEventIds.BeforeRowFilterChanged;
					break;
				case CommonEventIds.BeforeCustomRowFilterDialog:
					comboEventId = ComboEventIds.BeforeCustomRowFilterDialog;
					break;
				case CommonEventIds.BeforeRowFilterDropDownPopulate:
					comboEventId = ComboEventIds.BeforeRowFilterDropDownPopulate;
					break;
				case CommonEventIds.FilterCellValueChanged:
					comboEventId = ComboEventIds.FilterCellValueChanged;
					break;
				case CommonEventIds.InitializeRowsCollection:
					comboEventId = ComboEventIds.InitializeRowsCollection;
					break;
				case CommonEventIds.BeforeColumnChooserDisplayed:
					comboEventId = ComboEventIds.BeforeColumnChooserDisplayed;
					break;
				case CommonEventIds.BeforeBandHiddenChanged:
					comboEventId = ComboEventIds.BeforeBandHiddenChanged;
					break;
				case CommonEventIds.AfterBandHiddenChanged:
					comboEventId = ComboEventIds.AfterBandHiddenChanged;
					break;
				case CommonEventIds.BeforeHeaderCheckStateChanged:
					comboEventId = ComboEventIds.BeforeHeaderCheckStateChanged;
					break;
				case CommonEventIds.AfterHeaderCheckStateChanged:
					comboEventId = ComboEventIds.AfterHeaderCheckStateChanged;
					break;
				case CommonEventIds.AfterRowFilterDropDownPopulate:
					comboEventId = ComboEventIds.AfterRowFilterDropDownPopulate;
					break;
				case CommonEventIds.BeforeAutoSizeColumn:
					comboEventId = ComboEventIds.BeforeAutoSizeColumn;
					break;
				case CommonEventIds.AfterAutoSizeColumn:
					comboEventId = ComboEventIds.AfterAutoSizeColumn;
					break;

				default:
					return false;
			}

			// With checkInProgress, an event already running is not fired again.
			if ( checkInProgress && this.EventManager.InProgress( comboEventId ) )
				return false;

			this.FireEvent( comboEventId, e );

			return true;
		}

        #endregion // FireEvent

        /// <summary>
		/// Fires the AfterCloseUp event.
		/// </summary>
		protected override void FireAfterCloseUp()
		{
			this.FireEvent ( ComboEventIds.AfterCloseUp, new System.EventArgs() );
		}

		/// <summary>
		/// Fires the AfterDropDown event
		/// </summary>
		protected override void FireAfterDropDown()
		{
			this.FireEvent ( ComboEventIds.AfterDropDown, new System.EventArgs() );
		}

		/// <summary>
		/// Fires the BeforeDropDown event
		/// </summary>
		protected override bool FireBeforeDropDown()
		{
			CancelEventArgs sArgs = new CancelEventArgs();

			this.FireEvent( ComboEventIds.BeforeDropDown, sArgs );

			bool cancel = sArgs.Cancel;

			// If user didn't cancel the event, then make sure that the data source
			// is initialized so the user is able to drop down the combo's list.
			// 
			if ( !cancel && this.dontLoadDataSource )
			{
				this.dontLoadDataSource = false;
				if ( null != this.DisplayLayout && !this.DisplayLayout.Disposed )
					this.DisplayLayout.EnsureDataSourceAttached( );
			}

			return cancel;
		}

		/// <summary>
		/// Fires the InitializeLayout event
		/// </summary>
		protected internal override void FireInitializeLayout ( InitializeLayoutEventArgs e )
		{
			// The base class fires first, then the public event.
			base.FireInitializeLayout( e );
            this.FireEvent( ComboEventIds.InitializeLayout, e );
		}

		/// <summary>
		/// Fires the RowSelected event
		/// </summary>
		protected override void FireRowSelected(RowSelectedEventArgs e)
		{
			this.FireEvent ( ComboEventIds.RowSelected, e );
		}

		/// <summary>
		/// Fires the InitializeRow event
		/// </summary>
		protected internal override void FireInitializeRow( InitializeRowEventArgs e )
		{
			this.FireEvent ( ComboEventIds.InitializeRow, e );
		}

		#region FireItemNotInList

        /// <summary>
        /// Fires the ItemNotInList event. This event is called when a provided text is not in list
        /// and thus the value could not be committed to the editor.
        /// </summary>
        protected internal virtual void FireItemNotInList( ValidationErrorEventArgs e )
        {
            this.FireEvent ( ComboEventIds.ItemNotInList, e );
        }

		#endregion FireItemNotInList
        
		#region OnMouseEnterElement

		/// <summary>
		/// Called when the mouse cursor enters the boundaries of an <see cref="UIElement"/>.
		/// </summary>
		/// <param name="e">A <see cref="UIElementEventArgs"/> instance containing event data.</param>
		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
            // This increments and decrements manually; an exception is rethrown after the count is
            // restored.
            if (!this.EventManager.CanFireEvent(ComboEventIds.MouseEnterElement))
				return;
            
            this.EventManager.IncrementInProgress(ComboEventIds.MouseEnterElement);

			try
			{
				base.OnMouseEnterElement(e);
			}
			catch (Exception )
			{
				this.EventManager.DecrementInProgress(ComboEventIds.MouseEnterElement);
				throw;
			}
			this.EventManager.DecrementInProgress(ComboEventIds.MouseEnterElement);
		}

		#endregion // OnMouseEnterElement

		#region OnMouseLeaveElement

		/// <summary>
		/// Called when the mouse cursor leaves the boundaries of an <see cref="UIElement"/>.
		/// </summary>
		/// <param name="e">A <see cref="UIElementEventArgs"/> instance containing event data.</param>
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{
            if (!this.EventManager.CanFireEvent( ComboEventIds.MouseLeaveElement))
				return;
            
            this.EventManager.IncrementInProgress(ComboEventIds.MouseLeaveElement);
			try
			{
				base.OnMouseLeaveElement(e);
			}
			catch (Exception )
			{
				this.EventManager.DecrementInProgress(ComboEventIds.MouseLeaveElement);
				throw;
			}
			this.EventManager.DecrementInProgress(ComboEventIds.MouseLeaveElement);
		}

		#endregion // OnMouseLeaveElement

        #region OnValueChanged
		
		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		protected virtual void OnValueChanged(EventArgs e)
		{
			EventHandler eh = (EventHandler)base.EventsOptimized[UltraCombo.EVENT_VALUECHANGED];

			if (eh != null)
				eh(this, e);
		}
		#endregion OnValueChanged

        #region Event Handlers

		#region OnInitializeLayout

		/// <summary>
		/// The InitializeLayout event is called before the first time layout information is exposed to the UltraCombo
		/// </summary>
		protected virtual void OnInitializeLayout( InitializeLayoutEventArgs e )
		{
			InitializeLayoutEventHandler handler = (InitializeLayoutEventHandler)base.EventsOptimized[EVENT_INTIALIZELAYOUT];
			if (handler != null)
				handler( this, e );
		}
		#endregion OnInitializeLayout

		#region OnAfterDropDown

		/// <summary>
		/// The OnAfterDropDown event is called after the logical drop down portion of the control has dropped down
		/// </summary>
		protected virtual void OnAfterDropDown( EventArgs e )
		{
			EventHandler handler = (EventHandler)base.EventsOptimized[EVENT_AFTERDROPDOWN];
			if (handler != null)
				handler( this, e );
		}
		#endregion OnAfterDropDown

		#region OnAfterCloseUp

		/// <summary>
		/// The OnAfterCloseUp event is called after the logical drop down portion of the control has closed up.
		/// </summary>
		protected virtual void OnAfterCloseUp( EventArgs e )
		{
			EventHandler handler = (EventHandler)base.EventsOptimized[EVENT_AFTERCLOSEUP];
			if (handler != null)
				handler( this, e );
		}
		#endregion OnAfterCloseUp

		#region OnBeforeDropDown

		/// <summary>
		/// The OnBeforeDropDown event is called before the logical drop down portion of the control drops down
		/// </summary>
		protected virtual void OnBeforeDropDown( CancelEventArgs e )
		{
			CancelEventHandler handler = (CancelEventHandler)base.EventsOptimized[EVENT_BEFOREDROPDOWN];
			if (handler != null)
				handler( this, e );
		}
		#endregion OnBeforeDropDown

		#region OnRowSelected

		/// <summary>
		/// Raises the RowSelected event.
		/// </summary>
		/// <param name="e">A RowSelectedEventArgs containing event data</param>
		protected virtual void OnRowSelected(Infragistics.Win.UltraWinGrid.RowSelectedEventArgs e)
		{
			RowSelectedEventHandler handler = (RowSelectedEventHandler)base.EventsOptimized[EVENT_ROWSELECTED];
			if (handler != null)
				handler( this, e );
		}
		#endregion OnRowSelected

		#region OnInitializeRow

		/// <summary>
		/// The OnInitializeRow event is called when a row is initialized
		/// </summary>
		/// <param name="e">A InitializeRowEventArgs containing the event data. </param>
		protected virtual void OnInitializeRow(Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e)
		{
			InitializeRowEventHandler handler = (InitializeRowEventHandler)base.EventsOptimized[EVENT_INTIALIZEROW];
			if (handler != null)
				handler( this, e );
		}
		#endregion OnInitializeRow

		#region OnItemNotInList

		/// <summary>
		/// The OnItemNotInList event is fired when the user tries to enter an invalid string that can't be committed to the editor.
		/// </summary>
		protected virtual void OnItemNotInList(ValidationErrorEventArgs e)
		{
			ItemNotInListEventHandler eh = (ItemNotInListEventHandler)base.EventsOptimized[UltraCombo.EVENT_ITEMNOTINLIST];

			if (eh != null)
				eh(this, e);
		}
		#endregion OnItemNotInList

		#region Editor event handlers

		private void internalOnInitializeCheckState(object sender, InitializeCheckStateEventArgs e)
		{
			this.FireEvent( ComboEventIds.InitializeEditorButtonCheckState, e );
		}

		private void internalOnEditorButtonClick(object sender, EditorButtonEventArgs e)
		{
			this.FireEvent( ComboEventIds.EditorButtonClick, e );
		}

		private void internalOnBeforeEditorButtonDropDown(object sender, BeforeEditorButtonDropDownEventArgs e)
		{
			this.FireEvent( ComboEventIds.BeforeEditorButtonDropDown, e );
		}

		private void internalOnAfterEditorButtonCloseUp(object sender, EditorButtonEventArgs e)
		{
			this.FireEvent( ComboEventIds.AfterEditorButtonCloseUp, e );
		}

		private void internalOnEditorButtonSpinClick(object sender, SpinButtonClickEventArgs e)
		{
			this.FireEvent( ComboEventIds.EditorSpinButtonClick, e );
		}

		private void internalOnBeforeEditorButtonCheckStateChanged(object sender, BeforeCheckStateChangedEventArgs e)
		{
			this.FireEvent( ComboEventIds.BeforeEditorButtonCheckStateChanged, e );
		}

		private void internalOnAfterEditorButtonCheckStateChanged(object sender, EditorButtonEventArgs e)
		{
			this.FireEvent( ComboEventIds.AfterEditorButtonCheckStateChanged, e );
		}

		private void internalOnEditorButtonAdded(object sender, EditorButtonEventArgs e)
		{
			// New buttons share the layout's appearance collection.
			e.Button.Appearances = this.DisplayLayout.Appearances;
		}

		private void internalEditor_BeforeDropDown( object sender, CancelEventArgs e )
		{
			// A cancelled BeforeDropDown also cancels the editor's drop-down.
			e.Cancel = this.FireBeforeDropDown();
		}

		internal void OnEditorKeyDown( object sender, KeyEventArgs args )
		{
			// Keys from the editor go through the control's own key handling first.
			this.OnKeyDown( args );

			if ( args.Handled || this.IsDisposed )
				return;

			// Tab leaves edit mode and moves focus through the dialog-key path; the flag keeps
			// focus from bouncing back to the text box.
			if ( args.KeyData == Keys.Tab || args.KeyData == ( Keys.Tab | Keys.Shift ) )
			{
				if ( this.InternalEditor.IsInEditMode && !this.alwaysInEditMode )
					this.InternalEditor.ExitEditMode( true, true );

				bool wasDontGiveFocusToTextBox = this.dontGiveFocusToTextBox;

				try
				{
					this.dontGiveFocusToTextBox = true;

					if ( !this.Focus() )
						return;

					args.Handled = this.ProcessDialogKey( args.KeyData );

					// If focus stayed here, control goes back to the editor.
					if ( this.IsFocused )
						this.DelayedInvokeEditorFocus();
				}
				finally
				{
					this.dontGiveFocusToTextBox = wasDontGiveFocusToTextBox;
				}
			}
			else
			{
				// All other keys go to the editor's listener.
				IEmbeddableTextBoxListener listener = this.InternalEditor;
				listener.OnKeyDown( args );
			}
		}

		internal void OnEditorKeyPress( object sender, KeyPressEventArgs args )
		{
			this.OnKeyPress( args );
		}

		internal void OnEditorKeyUp( object sender, KeyEventArgs args )
		{
			this.OnKeyUp( args );
		}

		internal void OnEditorValueChanged( object sender, EventArgs e )
		{
			if ( null != this.CheckStateColumn )
			{
				UltraGridComboEditor editor = sender as UltraGridComboEditor;

				if ( null != editor )
				{
					CheckedListSettings settings = this.GetCheckedListSettings( editor ) as CheckedListSettings;

					// In checked-list mode ValueChanged fires directly; the text is built from the
					// checked rows.
					if ( null != settings && settings.EditorValueSource == EditorWithComboValueSource.CheckedItems )
					{
						this.FireEvent( ComboEventIds.ValueChanged, EventArgs.Empty );
						return;
					}
				}
			}

			// Editor changes are copied into the control's text, which keeps TextChanged on.
			this.InitializeText( this.InternalEditor.CurrentEditText, false );
		}

		private void OnAfterEditorEnterEditMode( object sender, EventArgs e )
		{
			// The text box takes the control's accessible name so screen readers announce it.
			if ( this.DropDownStyle == UltraComboStyle.DropDown )
				this.InternalEditor.TextBox.AccessibleName = this.AccessibilityObject.Name;

			// Clients are told the children changed, because the editor is inserted or removed.
			this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
		}

		private void OnAfterEditorExitEditMode( object sender, EventArgs e )
		{
			this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
		}

		private void OnBeforeEditorExitEditMode( object sender, Infragistics.Win.BeforeExitEditModeEventArgs e )
		{
			if ( this.AlwaysInEditMode )
			{
				// AlwaysInEditMode blocks every exit.
				e.Cancel = true;
				return;
			}

			// Save the selection so it can be restored when edit mode is re-entered
			if ( this.InternalEditor.SupportsSelectableText )
			{
				this.cachedSelStart = this.InternalEditor.SelectionStart;
				this.cachedSelLength = this.InternalEditor.SelectionLength;
			}
		}

		#endregion Editor event handlers
		
		/// <summary>
		/// Raises the BeforeCheckStateChanged event.
		/// </summary>
		/// <param name="e">A BeforeCheckStateChangedEventArgs that contains the event data</param>
		protected virtual void OnBeforeEditorButtonCheckStateChanged(Infragistics.Win.UltraWinEditors.BeforeCheckStateChangedEventArgs e)
		{
			BeforeCheckStateChangedEventHandler handler = (BeforeCheckStateChangedEventHandler)base.EventsOptimized[ UltraCombo.EVENT_BEFORECHECKSTATECHANGED ];
			if ( handler != null )
				handler( this, e );
		}
		
		/// <summary>
		/// Raises the AfterCheckStateChanged event.
		/// </summary>
		/// <param name="e">A EditorButtonEventArgs that contains the event data</param>
		protected virtual void OnAfterEditorButtonCheckStateChanged(Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler = (EditorButtonEventHandler)base.EventsOptimized[ UltraCombo.EVENT_AFTERCHECKSTATECHANGED ];
			if ( handler != null )
				handler( this, e );
		}
		
		/// <summary>
		/// Raises the InitializeCheckState event.
		/// </summary>
		/// <param name="e">A InitializeCheckStateEventArgs that contains the event data</param>
		protected virtual void OnInitializeEditorButtonCheckState(Infragistics.Win.UltraWinEditors.InitializeCheckStateEventArgs e)
		{
			InitializeCheckStateEventHandler handler = (InitializeCheckStateEventHandler)base.EventsOptimized[ UltraCombo.EVENT_INITIALIZEEDITORBUTTONCHECKSTATE ];
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the EditorButtonClick event.
		/// </summary>
		/// <param name="e">A EditorButtonEventArgs that contains the event data</param>
		protected virtual void OnEditorButtonClick(Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler = (EditorButtonEventHandler)base.EventsOptimized[ UltraCombo.EVENT_EDITORBUTTONCLICK ];
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Raises the EditorSpinButtonClick event.
		/// </summary>
		/// <param name="e">A SpinButtonClickkEventArgs that contains the event data</param>
		protected virtual void OnEditorSpinButtonClick(Infragistics.Win.UltraWinEditors.SpinButtonClickEventArgs e)
		{
			SpinButtonClickEventHandler handler = (SpinButtonClickEventHandler)base.EventsOptimized[ UltraCombo.EVENT_EDITORSPINBUTTONCLICK ];
			if ( handler != null )
				handler( this, e );
		}
		
		/// <summary>
		/// Raises the EditorButtonDropDown event.
		/// </summary>
		/// <param name="e">A EditorButtonDropDownEventArgs that contains the event data</param>
		protected virtual void OnBeforeEditorButtonDropDown(Infragistics.Win.UltraWinEditors.BeforeEditorButtonDropDownEventArgs e)
		{
			BeforeEditorButtonDropDownEventHandler handler = (BeforeEditorButtonDropDownEventHandler)base.EventsOptimized[ UltraCombo.EVENT_BEFOREEDITORBUTTONDROPDOWN ];
			if ( handler != null )
				handler( this, e );
		}
		
		/// <summary>
		/// Raises the BaseEditor.AfterEditorButtonCloseUp event.
		/// </summary>
		/// <param name="e">A EditorButtonEventArgs that contains the event data</param>
		protected virtual void OnAfterEditorButtonCloseUp(Infragistics.Win.UltraWinEditors.EditorButtonEventArgs e)
		{
			EditorButtonEventHandler handler = (EditorButtonEventHandler)base.EventsOptimized[ UltraCombo.EVENT_AFTEREDITORBUTTONCLOSEUP ];
			if ( handler != null )
				handler( this, e );
		}

		#region OnEditorPropertyChanged

        // Invalidates the element if some of the editor
        // button properties changed.
        //
        private void OnEditorPropertyChanged(PropChangeInfo propChangeInfo)
        {
            PropChangeInfo trigger = propChangeInfo.FindTrigger( null );

            // Editor button property changes need a re-layout.
            if (trigger.PropId is EditorButtonPropertyId )
            {
                if ( this.ControlUIElement != null )
                    this.ControlUIElement.DirtyChildElements();
            }

            // Button collection changes are re-announced as this control's ButtonsLeft or
            // ButtonsRight properties.
            PropChangeInfo source = propChangeInfo.Trigger;

            if ( source != null )
            {
                if ( source.Source == this.InternalEditor.ButtonsLeft)
                    this.NotifyPropChange ( EditorButtonPropertyId.ButtonsLeft, source );
                else if ( source.Source == this.InternalEditor.ButtonsRight )
                    this.NotifyPropChange ( EditorButtonPropertyId.ButtonsRight, source );
            }
        }

		#endregion OnEditorPropertyChanged
                
		#endregion Event Handlers

		#endregion Events		

		#endregion Methods
	}
}
