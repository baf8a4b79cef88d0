namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.ComponentModel;
    using Infragistics.Shared;
	using System.Windows.Forms;
    using Infragistics.Win.AppStyling;
    using System.Globalization;
    using Infragistics.Win.AppStyling.Runtime;
    using System.Drawing;
    using Infragistics.Win.Serialization;
	using Infragistics.Win.CalcEngine;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.ComponentModel.Design;
	using System.Security;
	using System.Security.Permissions;
	using Infragistics.Win.Touch;

	/// <summary>
	/// Base class for editor controls that can be edited and that have a text element.
	/// </summary>
	[DefaultBindingProperty("Text")]
	[System.ComponentModel.Design.Serialization.DesignerSerializer("Infragistics.Win.UltraWinEditors.TextEditorControlBaseCodeDomSerializer, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
	public abstract class TextEditorControlBase : EditorButtonControlBase,
        IProvidesEmbeddableEditor,
        ISupportInitialize
	{
		#region Constants

		internal static readonly int defaultTextBasedControlWidth = 100;
		internal static readonly int defaultTextBasedControlHeight = 20;

		private const UIElementBorderStyle defaultBorderStyle		= UIElementBorderStyle.Default;

        private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;

		private const bool defaultAcceptsTab = false;

		private const bool defaultAcceptsReturn = false;

		private const bool defaultAutoSize = true;

		private const CharacterCasing defaultCharacterCasing = System.Windows.Forms.CharacterCasing.Normal;

		private const bool defaultHideSelection = true;

		private const int defaultMaxLength = 32767;

		private const bool defaultAlwaysInEditMode = false;

		/// <summary>
		/// The default Nullable value.
		/// </summary>
		private const bool defaultNullable = true;

        /// <summary>
        /// The default text padding (top, left, right, bottom) in pixels.
        /// </summary>
        internal const int defaultTextPadding = 4;

		#endregion // Constants

		#region Event Keys

		private static readonly object EVENT_VALUECHANGED = new object( );
		private static readonly object EVENT_BEFOREENTEREDITMODE = new object( );
		private static readonly object EVENT_BEFOREEXITEDITMODE = new object( );
		private static readonly object EVENT_AFTERENTEREDITMODE = new object( );
		private static readonly object EVENT_AFTEREXITEDITMODE = new object( );

		#endregion // Event Keys
		
		#region Data Members

        #region Properties Data Members

		private bool autoSize = defaultAutoSize;

		private UIElementBorderStyle borderStyle = defaultBorderStyle;

        private EmbeddableElementDisplayStyle displayStyle = defaultDisplayStyle;

		/// <summary>
		/// Recent text. 
		/// </summary>
		protected string textValue = string.Empty;

		/// <summary>
		/// Holds the text to display when the editor is null, if HasNullText is true.
		/// </summary>
		protected string nullTextValue = string.Empty;

		private CharacterCasing characterCasing = defaultCharacterCasing;

		private bool hideSelection = defaultHideSelection;

		private int maxLength = defaultMaxLength;

		/// <summary>
		/// Set while the editor's mouse events are being processed.
		/// </summary>
		protected bool bypassMouseHandlingValue = false;

		private bool alwaysInEditMode = defaultAlwaysInEditMode;

		/// <summary>
		/// The nullable value. If this is set to true and the text is empty, Value will return DBNull.Value.
		/// </summary>
		private bool nullable = defaultNullable;

		private Color backColorInternal = Color.Empty;

        #endregion // Properties Data Members

        #region Non-Properties Data Members

		#region Element

		/// <summary>
		/// Temporary flag that prevents entering edit mode when the control gets the focus.
		/// </summary>
		protected bool dontEnterEditModeOnFocus;

		/// <summary>
		/// The main element used for drawing the control.
		/// </summary>
		protected UIElement mainElement;

		#endregion // Element

		#region EmbeddableEditorOwnerBase

		private EmbeddableEditorOwnerBase embeddableOwner;

		#endregion // EmbeddableEditorOwnerBase

		#region Misc

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		private Infragistics.Win.PropertyChangedEventHandler propChangedEventHandler;

		/// <summary>
		/// Tracks if the Text property is being set.
		/// </summary>
		private bool modified;

		/// <summary>
		/// Retreives a current value. Equals to true if we are in get in GetValue.
		/// </summary>
		internal bool		isInGetValue;

		private MethodInProgressFlags methodInProgressFlags = new MethodInProgressFlags();

		/// <summary>
		/// Initialization flag.
		/// </summary>
		internal bool isInitializing;

		/// <summary>
		/// The parent form.
		/// </summary>
		private Form parentForm;

		/// <summary>
		/// Cached selection information that is used in unbound and virtual mode.
		/// </summary>
		private int cachedSelStart, cachedSelLength;

		/// <summary>
		/// True when the last validation was cancelled.
		/// </summary>
		internal bool wasLastValidationCancelled;

		private bool hasCancelledEnterEditMode;

		private bool hasProcessedEnter;

		// Flag used to force layout of the toolstrip owning overflow 
		// when the handle is created.
		//
		private bool layoutToolStripOnHandleCreate;

		private object nativeWindow = null;

		private bool didTextChangedEventFireWhenSettingTheEditorValue;

		private bool firstDraw = true;

		private bool useBaseFocused;

		#endregion Misc

        #region Non-Serialized Data Members

        /// <summary>
        /// True when SetText was called prior to being initialized (still in init phase)
        /// </summary>
		private bool initialTextSet = false;
        
	    /// <summary>
	    /// The text to be set when not initializing Initialized by SetText when called before
	    /// initialization
	    /// </summary>
		private string initialText;

        #endregion Non-Serialized Data Members

        #region CustomSerializable

        /// <summary>
        /// Holds all the appereance related properties.
        /// </summary>
		protected AppearanceHolder controlAppearance;

		/// <summary>
		/// The NullText appearance which is displayed when the editor's Value is null and 
		/// the NullText property is not empty and NullPromptAppearance is not set.
		/// </summary>
		protected AppearanceHolder controlNullTextAppearance;

        #endregion // CustomSerializable

		#endregion // Non-Properties Data Members
		
		#region Editor

		private EditorWithText controlEditor;

		private EditorWithText providedEditor;

		#endregion // Editor
		
		#region Event Handlers

		private EventHandler valueChangedEventHandler;

		private CancelEventHandler beforeEnterEditModeEventHandler;

		private BeforeExitEditModeEventHandler beforeExitEditModeEventHandler;

		private EventHandler afterEnterEditModeEventHandler;

		private EventHandler afterExitEditModeEventHandler;

		private KeyEventHandler editorKeyDownEventHandler;

		private KeyPressEventHandler editorKeyPressEventHandler;

		private KeyEventHandler editorKeyUpEventHandler;

		private EmbeddableMouseDownEventHandler		editorMouseDownEventHandler;

		private EmbeddableMouseEventHandler			editorMouseUpEventHandler;

		#endregion // Event Handlers

		#endregion // Data Members

		#region Abstract Methods

		/// <summary>
		/// Creates an owner to attach to the editor created by this control.
		/// </summary>
		/// <returns>A new owner for the editor created by this control.</returns>
		protected abstract EmbeddableEditorOwnerBase CreateOwner();

		/// <summary>
		/// Creates the editor by this control.
		/// </summary>
		/// <returns>The editor used by this control.</returns>
		protected abstract EditorWithText CreateEditorWithText();

		/// <summary>
		/// Used by ProvidedEditor to create a new editor. The provided editor shares the owner of the control.
		/// </summary>
		/// <param name="owner">Owner for the editor.</param>
		/// <returns>The editor whose text is editable.</returns>
		protected abstract EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner );

		#endregion // Abstract Methods

		#region SetText / GetText

		/// <summary>
		/// Sets the text value, applying the character casing.
		/// </summary>
		/// <param name="text">The new text.</param>
		protected void SetText( string text )
		{
			// Null is stored as empty. Any casing other than Normal or Upper is treated as lower
			// case.
			if ( null == text )
				text = string.Empty;

			switch ( this.CharacterCasing )
			{
				case CharacterCasing.Normal:
					break;
				case CharacterCasing.Upper:
					text = text.ToUpper( );
					break;
				default:
					text = text.ToLower( );
					break;
			}

			this.textValue = text;

			// The text set during initialization is applied at the end of the initialization phase.
			//
			if ( this.isInitializing && this.CanSetText )
			{
				this.initialTextSet = true;
				this.initialText = this.textValue;
			}
		}

		/// <summary>
		/// Returns the text value.
		/// </summary>
		/// <returns>The current text value.</returns>
		protected virtual string GetText( )
		{
			return this.textValue;
		}

		#endregion // SetText / GetText

		#region Events

		/// <summary>
		/// Occurs when the value of the editor changes.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_E_ValueChanged")]
		public event EventHandler ValueChanged
		{
			add { this.Events.AddHandler( EVENT_VALUECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_VALUECHANGED, value ); }
		}

		/// <summary>
		/// Occurs before the editor enters edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_E_BeforeEnterEditMode")]
		public event CancelEventHandler BeforeEnterEditMode
		{
			add { this.Events.AddHandler( EVENT_BEFOREENTEREDITMODE, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREENTEREDITMODE, value ); }
		}

		/// <summary>
		/// Occurs before the editor exits edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_E_BeforeExitEditMode")]
		public event BeforeExitEditModeEventHandler BeforeExitEditMode
		{
			add { this.Events.AddHandler( EVENT_BEFOREEXITEDITMODE, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREEXITEDITMODE, value ); }
		}

		/// <summary>
		/// Occurs after the editor enters edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_E_AfterEnterEditMode")]
		public event EventHandler AfterEnterEditMode
		{
			add { this.Events.AddHandler( EVENT_AFTERENTEREDITMODE, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERENTEREDITMODE, value ); }
		}

		/// <summary>
		/// Occurs after the editor exits edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_E_AfterExitEditMode")]
		public event EventHandler AfterExitEditMode
		{
			add { this.Events.AddHandler( EVENT_AFTEREXITEDITMODE, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTEREXITEDITMODE, value ); }
		}

		#endregion // Events

		#region Constructor

		/// <summary>
		/// Creates a new instance of TextEditorBaseControl.
		/// </summary>
		protected TextEditorControlBase()
		{
			this.embeddableOwner = this.CreateOwner( );

			#region Hook Editor Events

			this.ControlEditor.ValueChanged						+= this.ValueChangedEventHandler;
			this.ControlEditor.BeforeEnterEditMode				+= this.BeforeEnterEditModeEventHandler;
			this.ControlEditor.BeforeExitEditMode				+= this.BeforeExitEditModeEventHandler;
			this.ControlEditor.AfterEnterEditMode				+= this.AfterEnterEditModeEventHandler;
			this.ControlEditor.AfterExitEditMode				+= this.AfterExitEditModeEventHandler;

			this.ControlEditor.KeyDown							+= this.EditorKeyDownEventHandler;
			this.ControlEditor.KeyPress							+= this.EditorKeyPressEventHandler;
			this.ControlEditor.KeyUp							+= this.EditorKeyUpEventHandler;

			#endregion // Hook Editor Events

			#region Control Styles

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			// Leave this set to the base class default. This will allow accessibility to get the text of other controls.
			// This effects the name of the window in the UIAVerify tool.
			this.SetStyle(ControlStyles.UseTextForAccessibility, false);

			#endregion // Control Styles
		}

		#endregion // Constructor

		#region ControlEditor

		internal EditorWithText ControlEditor
		{
			get
			{
				// The editor is created lazily on first use and is never created while the control
				// is disposing. During disposal this can return null.
				if ( null == this.controlEditor && ( ! this.Disposing ))
				{
					this.controlEditor = this.CreateEditorWithText( );
					// Length is not checked by the editor. MaxLength is copied to the text box
					// instead.
					this.controlEditor.ValidateMaxLength = false;

					#region GotFocus event on TextBox

					// OnEditorTextBoxGotFocus is called in response to
					// getting focus on the internal TextBox object.
					//
					((Control)this.controlEditor.TextBox).GotFocus += new EventHandler( this.OnEditorTextBoxGotFocus );

					#endregion // GotFocus event on TextBox

					// Use virtual method so we don't call a virtual method in the constructor.
					//
					this.OnEditorCreated(this.controlEditor, true);
				}

				return this.controlEditor;
			}
		}

		#endregion // ControlEditor

		#region ProvidedEditor

		internal EditorWithText ProvidedEditor
		{
			get
			{
				if ( this.Disposing )
					return null;

				if ( null == this.providedEditor )
				{
					// The provided editor is a clone of the control editor that shares this
					// control's owner. Returns null while disposing.
					this.providedEditor = this.ControlEditor.Clone( this.Owner ) as EditorWithText;

					// Use virtual method so we don't call a virtual method in the constructor.
					//
					this.OnEditorCreated(this.providedEditor, false);
				}
				return this.providedEditor;
			}
		}

		#endregion // ProvidedEditor

		#region GetControlUIElement

		internal UIElement GetControlUIElement()
		{
			return this.ControlUIElement;
		}

		#endregion // GetControlUIElement

		#region Owner

		internal EmbeddableEditorOwnerBase Owner
		{
			get
			{
				if ( null == this.embeddableOwner )
					this.embeddableOwner = this.CreateOwner( );

				return this.embeddableOwner;
			}
		}

		#endregion // Owner

		#region ParentForm

		internal Form ParentForm 
		{
			get 
			{
				if ( null == this.parentForm )
				{
					this.parentForm = GetParentForm( this );
				}

				return this.parentForm;
			}
		}

		#endregion // ParentForm

		#region ImageTransparentColorResolved

		internal Color ImageTransparentColorResolved
		{
			get
			{
				object cachedVal;

				if ( StyleUtils.GetCachedPropertyVal( this, 
					StyleUtils.CachedProperty.ImageTransparentColor, out cachedVal ) )
					return (Color)cachedVal;

				// The color is resolved once and cached. Transparent is used when nothing is set.
				return (Color)StyleUtils.CachePropertyValue( this, 
					StyleUtils.CachedProperty.ImageTransparentColor, 
					this.ImageTransparentColor, Color.Transparent, Color.Transparent );
			}
		}

		#endregion // ImageTransparentColorResolved

		#region Properties

		#region OverflowIndicatorImage

		private Image overflowIndicatorImage;

		/// <summary>
		/// Specifies the image to use when drawing the overflow indication.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_OverflowIndicatorImage")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( null )]
		public Image OverflowIndicatorImage
		{
			get
			{
				return this.overflowIndicatorImage;
			}
			set
			{
				if ( value != this.overflowIndicatorImage )
				{
					this.overflowIndicatorImage = value;

					if ( this.IsHandleCreated && this.ControlUIElement != null )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.OverflowIndicatorImage );
				}
			}
		}

		#endregion // OverflowIndicatorImage

		#region HasOverflowIndicatorImage

		/// <summary>
		/// Returns true if the OverflowIndicator image is non-null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool HasOverflowIndicatorImage 
		{
			get
			{
				return this.overflowIndicatorImage != null;
			}
		}

		#endregion // HasOverflowIndicatorImage

        #region ShouldSerializeOverflowIndicatorImage

        /// <summary>
        /// Returns true if the OverflowIndicatorImage needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeOverflowIndicatorImage()
		{
			return this.HasOverflowIndicatorImage;
		}

        #endregion // ShouldSerializeOverflowIndicatorImage

        #region ResetOverflowIndicatorImage

        /// <summary>
        /// Resets the OverflowIndicatorImage.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOverflowIndicatorImage()
		{
			if ( this.HasOverflowIndicatorImage )
			{
				this.overflowIndicatorImage = null;

				if ( this.ControlUIElement != null )
					this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.OverflowIndicatorImage );
			}
		}

        #endregion // ResetOverflowIndicatorImage

        #region ShowOverflowIndicator

        private bool showOverflowIndicator;

		/// <summary>
		/// Indicates if we should show the overflow indicator image when the text has been char limited.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_ShowExpansionIndicator")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool ShowOverflowIndicator
		{
			get
			{
				return this.showOverflowIndicator;
			}
			set
			{
				if ( value != this.showOverflowIndicator )
				{
					this.showOverflowIndicator = value;

					if ( this.IsHandleCreated && this.ControlUIElement != null )
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ShowOverflowIndicator );
				}
			}
		}

        #endregion // ShowOverflowIndicator

		#region CharacterCasing

		/// <summary>
		/// Gets/sets how the text will be displayed
		/// </summary>
		/// <remarks>
		/// <p class="body">This particular property is intended in case the user wants to intentionally force the text inputed to be all lower cased, for example, regardless of how the user types. This does not enforce the text of the string to be lower cased but just visually displays all characters to be lower cased.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_P_CharacterCasing")]
		[LocalizedCategory("LC_Behavior")]
		public CharacterCasing CharacterCasing
		{
			get
			{
				return this.characterCasing;
			}
			set
			{
				if ( value != this.characterCasing )
				{
					if ( ! Enum.IsDefined( typeof( System.Windows.Forms.CharacterCasing ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "CharacterCasing",  (int)value, typeof( System.Windows.Forms.CharacterCasing ) );

					this.characterCasing = value;

					this.NotifyPropChange( PropertyID.CharacterCasing );

					// In edit mode the live TextBox gets the new casing. Otherwise the display
					// elements are marked dirty so they draw again.
					if ( this.ControlEditor.IsInEditMode )
						((System.Windows.Forms.TextBox)this.ControlEditor.TextBox).CharacterCasing = value;
					else
						this.ControlUIElement.DirtyChildElements( );
				}
			}
		}

		#endregion // CharacterCasing

		#region MaxLength

		/// <summary>
		/// Gets/sets the maximum number of characters the editor can hold.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_MaxLength")]
		[LocalizedCategory("LC_Behavior")]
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
					// Negative values are rejected. A value of 0 is accepted.
					if ( value < 0 )
						throw new ArgumentException( "MaxLength", SR.GetString("LER_TextEditorControlBase_MaxLength_Exception") );

					this.maxLength = value;

					this.NotifyPropChange( PropertyID.MaxLength );

					if ( this.ControlEditor.IsInEditMode )
						((TextBoxBase)this.ControlEditor.TextBox).MaxLength = value;
				}
			}
		}

		#endregion // MaxLength

		#region NullText

		/// <summary>
		/// Determines the string displayed when no value or DBNull is returned by the Value property.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_NullText")]
		[LocalizedCategory("LC_Appearance")]		
		[Localizable( true )]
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
					if (this.IsHandleCreated)
						this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.NullText );   
				}
			}
		}
		#endregion // NullText

		#region SelectedText

		/// <summary>
		/// Gets/sets the selected text.
		/// </summary>
		[Browsable(false)]	
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]		
		public string SelectedText 
		{
			get 
			{
				if ( this.ControlEditor.IsInEditMode )
				{
					return this.ControlEditor.SelectedText;
				}

				string currText = this.Text;
				int selStart = this.SelectionStart;
				int selLength = this.SelectionLength;

				Infragistics.Win.Utilities.VerifySelStartAndSelLength( currText, ref selStart, ref selLength );

				// The offsets are checked against the text first, so Substring does not throw on
				// stale cached values.
				return currText.Substring( selStart, selLength );
			}
			set 
			{
				bool isInEditMode = this.ControlEditor.IsInEditMode;
				string currSelection = this.SelectedText;

				if ( value != currSelection )
				{
					if ( isInEditMode )
					{
						this.ControlEditor.SelectedText = value;
					}
					else
					{
						// Out of edit mode the selection is replaced in Text and the caret goes to
						// the end of the inserted text. Example: "abcdef" with start 2 and length
						// 2, replaced by "XY", gives "abXYef" with start 4.
						this.Text = Infragistics.Win.Utilities.ReplaceSubString(
							this.Text, this.SelectionStart, this.SelectionLength, value );

						this.cachedSelStart += value != null ? value.Length : 0;
						this.cachedSelLength = 0;
					}

					this.NotifyPropChange( PropertyID.SelectionStart );
				}
			}
		}

		#endregion // SelectedText

		#region SelectionStart

		/// <summary>
		/// Gets/sets the starting position of the selection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SelectionStart 
		{
			get 
			{
				return ! this.ControlEditor.IsInEditMode ? this.cachedSelStart : this.ControlEditor.SelectionStart;
			}
			set 
			{
				bool isInEditMode = this.ControlEditor.IsInEditMode;
				int currValue = isInEditMode ? 
					this.ControlEditor.SelectionStart : this.cachedSelStart;

				// Negative positions and unchanged values are ignored, and no notification is
				// sent.
				if (value != currValue && value >= 0) 
				{
					if ( isInEditMode )
						this.ControlEditor.SelectionStart = value;
					else
					{
						// When not in edit mode, we should save the selection info to the cached
						// selection info instead of actually setting it in the text box. This is 
						// most useful for unbound mode and virtual mode.
						//
						this.cachedSelStart = value;

						// Mark the flag so that the selection gets restored when the control
						// enters edit mode.
						//
						this.hasProcessedEnter = true;
					}

					this.NotifyPropChange( PropertyID.SelectionStart );
				}
			}
		}

		#endregion // SelectionStart

		#region SelectionLength

		/// <summary>
		/// Gets/sets the number of characters selected in the editor.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SelectionLength 
		{
			get 
			{
				return ! this.ControlEditor.IsInEditMode ? this.cachedSelLength : this.ControlEditor.SelectionLength;
			}
			set 
			{
				bool isInEditMode = this.ControlEditor.IsInEditMode;
				int currValue = isInEditMode ? 
					this.ControlEditor.SelectionLength : this.cachedSelLength;

				// Negative lengths and unchanged values are ignored.
				if (value != currValue && value >= 0) 
				{
					if ( isInEditMode ) 
						this.ControlEditor.SelectionLength = value;
					else 
					{
						// When not in edit mode, we should save the selection info to the cached
						// selection info instead of actually setting it in the text box. This is 
						// most useful for unbound mode and virtual mode.
						//
						this.cachedSelLength = value;

						// Mark the flag so that the selection gets restored when the control
						// enters edit mode.
						//
						this.hasProcessedEnter = true;
					}

					this.NotifyPropChange( PropertyID.SelectionLength );
				}
			}
		}

        #endregion // SelectionLength

		#region EditorInterfaces

		#region IProvidesEmbeddableEditor

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			// This cast is always non-null, so the property always returns ProvidedEditor.
			get { return ( this as IProvidesEmbeddableEditor ) != null ? this.ProvidedEditor : null; }
		}

		#endregion IProvidesEmbeddableEditor

        #endregion // EditorInterfaces

		#endregion // Properties

        #region Methods

		#region ISupportInitialize Interface Methods

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
			this.OnBeginInit( );
		}

		void ISupportInitialize.EndInit()
		{
			this.OnEndInit( );

			// AlwaysInEditMode set during initialization does not enter edit mode. Edit mode is
			// entered here instead.
			if ( this.alwaysInEditMode  && ! this.IsInEditMode )
				this.EnterEditMode( false );

			// Initialization is cleared before the saved text is applied, so this SetText call
			// does not record it as initial text again.
			this.isInitializing = false;

			// We need to set the text value that was set during initialization at the end of 
			// the initialization phase.
			//
			if ( this.initialTextSet )
			{
				this.initialTextSet = false;
				this.Text = this.initialText;
			}
		}

		/// <summary>
		/// Called at the begining of the initialization phase (BeginInit is called).
		/// </summary>
		protected virtual void OnBeginInit()
		{
		}

		/// <summary>
		/// Called when EndInit is called and hte control is out of the initialization phase.
		/// </summary>
		protected virtual void OnEndInit()
		{
		}

		#endregion // ISupportInitialize Interface Methods

		#region OnCreateControl

		/// <summary>
		/// Initializes the control.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// The handler for this control's own property changes is added on creation and removed
			// in Dispose.
			this.PropertyChanged += this.PropertyChangedHandler;

			// AutoSize the control so that the Height is set when the control is created.
			//
			if ( this.AutoSize )
				this.AutoSizeControl( );

			Form parentForm = this.ParentForm;
			if ( null != parentForm )
			{
				parentForm.Activated   += new EventHandler( this.OnFormActivate   );
				parentForm.Deactivate  += new EventHandler( this.OnFormDeactivate );
			}
			
			// Edit mode may still fail here because elements may not exist yet. OnPaint tries
			// again.
			if ( this.AlwaysInEditMode )
				this.EnterEditMode( false );

			// Sync the backcolor of the control here so the BackColor of the underlying
			// win control is exactly the same.
			//
			this.SyncBackColor( );
		}

		#endregion // OnCreateControl

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{ 
			if ( !disposing )
				return;

			Form parentForm = this.ParentForm;
			if ( null != parentForm && ! parentForm.IsDisposed )
			{
				// Handlers are removed before disposing so the form holds no references to this
				// control.
				parentForm.Activated   -= new EventHandler( this.OnFormActivate );
				parentForm.Deactivate  -= new EventHandler( this.OnFormDeactivate );
			}

			// This is done before base.Dispose since it needs to access some
			// native window style properties of the underlying native window.
			//
			if ( null != this.controlEditor && ! this.controlEditor.Disposed )
			{
				// We need to undo the effects of hooking into the GotFocus event for the
				// TextBox. Otherwise, the TextBox will not be garbage collected.
				//
				((Control)this.controlEditor.TextBox).GotFocus -= new EventHandler( this.OnEditorTextBoxGotFocus );

				this.controlEditor.Dispose( );
			}

			if ( null != this.providedEditor && ! this.providedEditor.Disposed )
				this.providedEditor.Dispose( );

			if ( ! this.ControlUIElement.Disposed )
				this.ControlUIElement.Dispose( );

			this.PropertyChanged -= this.PropertyChangedHandler;

			base.Dispose (disposing);
		}

		#endregion // Dispose

		#region OnPaint

		/// <summary>
		/// Handles the painting.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint( e );

			// Call EnterEditMode if AlwaysInEditMode is true on the first paint.
			//
			if ( this.firstDraw )
			{
				// Entering edit mode is attempted on the first paint only, once the elements
				// exist.
				this.firstDraw = false;
				
				if ( this.AlwaysInEditMode && null != this.ControlEditor 
					&& ! this.ControlEditor.IsInEditMode )
					this.EnterEditMode( false );
			}
		}

		#endregion // OnPaint

		#region IsInputKey, IsInputChar

		internal bool InternalIsInputKey( Keys keyData )
		{
			return this.IsInputKey( keyData );
		}

		/// <summary>
		/// Determines whether the specified key is a regular input key.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>True if the key is an input key.</returns>
		protected override bool IsInputKey( Keys keyData )
		{
			// Tab and Shift+Tab are claimed as input keys so that OnEditorKeyDown can decide
			// whether the editor keeps them or moves focus. The Shift+Tab combination is written
			// as LButton | Back | Shift.
			if ( keyData == Keys.Tab || keyData == ( Keys.LButton | Keys.Back | Keys.Shift ) )
				return true;

			return this.ControlEditor.IsInputKey( keyData );
		}

		/// <summary>
		/// Determines whether the specified character is an input character.
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>False when the Alt key is pressed, otherwise true.</returns>
		protected override bool IsInputChar( char charCode )
		{
			// Characters typed with Alt held are not input characters, so the key can reach
			// mnemonic and menu processing.
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}

		#endregion // IsInputKey, IsInputChar

		#region OnGotFocus

		/// <summary>
		/// Raises the <see cref="Control.GotFocus"/> event.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the control gets focus, we enter the Edit mode so that the underlying edit control gets the focus.</p>
		/// </remarks>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);

			// The dontEnterEditModeOnFocus is a temporary flag. The inOnLeave flag
			// determines whether the control is in OnLeave method in which
			// case we shouldn't enter edit mode.
			//
			if ( this.dontEnterEditModeOnFocus )
				return;

			// Getting focus is part of entering edit mode in this case, and entering again would
			// recurse.
			if ( this.ControlEditor.IsEnteringEditMode )
				return;

			if ( this.methodInProgressFlags.inOnLeave )
				return;

			this.OnGotFocusHelper( );
		}

		private void OnGotFocusHelper( )
		{
			if ( this.CanFocus )
			{
				if ( ! this.ControlEditor.IsInEditMode )
				{
					EmbeddableUIElementBase focusableUIElement =
						this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

					if ( null != focusableUIElement )
						this.ControlEditor.EnterEditMode( focusableUIElement );

					// Exit edit mode if the editor doesn't have focus after calling EnterEditMode on it.
					//
					if ( this.ControlEditor.CanFocus )
					{
						if ( ! this.ControlEditor.Focused )
							this.ControlEditor.ExitEditMode( false, true );
					}
				}
				else
				{
					// Check the editor's CanFocus since the editor may fail to enter edit mode.
					//
					if ( this.ControlEditor.CanFocus && ! this.ControlEditor.Focused )
						this.ControlEditor.Focus( );
				}
			}
			
			// If we still have focus, then delay focusing underlying native edit control through
			// the call to BeginInvoke.
			//
			if ( this.IsFocused )
			{
				// The delayed focus is skipped only while Focus() is running after entering edit
				// mode was cancelled. This stops a loop of repeated cancelled attempts.
				if ( !this.useBaseFocused || !this.hasCancelledEnterEditMode )
					this.BeginInvoke(new MethodInvoker(this.DelayedInvokeEditorFocus));
			}
		}

		#endregion // OnGotFocus

		#region OnEnter

		/// <summary>
		/// Called when the control is entered on the screen.
		/// </summary>
		protected override void OnEnter( EventArgs e )
		{
            // The following lines can end up triggering OnEnter/OnGotFocus again.
            //
            if (this.methodInProgressFlags.inOnEnter)
					return;
			
            // The re-entry guard is set inside the try, so the finally always clears it even if
            // the base OnEnter or entering edit mode throws.
            try
			{
                // Captured before anything below can move focus. Cached selection is restored only
                // when focus arrives from outside.
                bool oldHasFocus = this.Focused;

                this.methodInProgressFlags.inOnEnter = true;
				
				base.OnEnter( e );

				this.ControlUIElement.DirtyChildElements(true);
				this.ControlUIElement.VerifyChildElements(true);
				
				// With no child elements after verification the control is painted now, so the
				// embeddable element below can be found.
				if ( this.ControlUIElement.ChildElements.Count == 0 )
					this.Update();
				
				EmbeddableUIElementBase focusableUIElement =
					this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				if ( null != focusableUIElement && this.CanFocus && ! this.ControlEditor.IsInEditMode )
				{
					this.ControlEditor.EnterEditMode( focusableUIElement );

					// Validation may have been cancelled and we may need to restore the
					// previous selection.
					//
					if (this.wasLastValidationCancelled || (this.hasProcessedEnter && !oldHasFocus))
					{
						this.RestorePreviousSelection();
					}
				}
				else if (this.wasLastValidationCancelled || this.alwaysInEditMode)
				{
					if ( this.IsHandleCreated && this.ControlEditor.CanFocus && ! this.ControlEditor.Focused )
						this.BeginInvoke( new MethodInvoker( this.DelayedInvokeEditorFocus ) );
				}
				
				this.wasLastValidationCancelled = false;
			}
			finally
			{
				this.methodInProgressFlags.inOnEnter = false;
                // Clear the pending cancelled edit-mode marker that FireBeforeExitEditMode set for
                // this control.
                if (object.ReferenceEquals(EmbeddableEditorBase.pendingCanceledEditModeControl, this))
                    EmbeddableEditorBase.pendingCanceledEditModeControl = null;

                // Set it to true after we process OnEnter since when tabbing, we need to
                // restore selection too, in which case OnGotFocus doesn't fire.
                //
                this.hasProcessedEnter = true;
			}
		}

		private void DelayedInvokeEditorFocus( )
		{
			// This runs later through BeginInvoke, so the control may already be disposed or may
			// have lost focus.
			if ( this.IsDisposed || this.Disposing )
				return;

			if ( ! this.ContainsFocus )
				return;

			if ( ! this.ControlEditor.IsInEditMode )
			{
				EmbeddableUIElementBase focusableUIElement =
					this.ControlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

				if ( null != focusableUIElement )
					this.ControlEditor.EnterEditMode( focusableUIElement );
				
				this.RestorePreviousSelection( );
			}
			else
			{
				if ( this.ControlEditor.CanFocus && ! this.ControlEditor.Focused )
					this.ControlEditor.Focus( );
			}
		}

		#endregion // OnEnter

		#region OnLeave

		/// <summary>
		/// Handles loosing the focus.
		/// </summary>
		protected override void OnLeave( EventArgs e )
		{
			// Leaving edit mode can move focus and call OnLeave again. The flag stops that second
			// call, and OnGotFocus also checks it so edit mode is not entered again while leaving.
			if ( this.methodInProgressFlags.inOnLeave )
				return;

			try
			{
				this.methodInProgressFlags.inOnLeave = true;

				// Only exit edit mode if alwaysInEditMode flag is off.
				//
				if ( this.ControlEditor.IsInEditMode && ! this.alwaysInEditMode )
					this.ControlEditor.ExitEditMode( false, true );

				// We have to dirty the UIElement after exiting edit mode so we don't get
				// two text boxes.
				this.ControlUIElement.DirtyChildElements( true );
				
				base.OnLeave (e);
			}
			finally
			{
				this.methodInProgressFlags.inOnLeave = false;
			}
		}

		#endregion // OnLeave

		#region OnValidating
		
		/// <summary>
		/// Raises the <see cref="Control.OnValidating"/> event.
		/// </summary>
		/// <param name="e">A <see cref="CancelEventArgs"/> value.</param>
		protected override void OnValidating(CancelEventArgs e)
		{
			this.OnValidatingHelper( e, true );
		}

		internal void OnValidatingHelper( CancelEventArgs e, bool callBase )
		{
			if ( callBase )
				base.OnValidating( e );

			// Remembered so the next OnEnter can restore the selection and refocus the editor
			// after a cancelled validation.
			this.wasLastValidationCancelled = e.Cancel;
			// After a cancelled validation focus stays here, so the flag that blocks entering edit
			// mode is cleared.
			if ( e.Cancel )
				this.dontEnterEditModeOnFocus = false;	
		}

		#endregion // OnValidating
		
		#region OnEnabledChanged

		/// <summary> 
		/// Raises the <see cref="Control.EnabledChanged"/> event.
		/// </summary>
		/// <param name="e">An <v>EventArgs</v> that contains the event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged( e );

			// We have to exit out of edit mode if disabled.
			//
			if ( ! this.Enabled && this.IsInEditMode )
				this.ControlEditor.ExitEditMode( false, true );
			// Enter edit mode when enabled and AlwaysInEditMode is set.
			//
			else if ( this.Enabled && this.AlwaysInEditMode && ! this.IsInEditMode )
				this.EnterEditMode( false );
			else if ( this.Enabled && ! this.IsInEditMode && null != this.controlEditor.TextBox 
				&& ! this.controlEditor.TextBox.Visible
				&& Infragistics.Win.Utilities.IsActiveControl( this.controlEditor.TextBox ) )
				this.EnterEditMode( false );
		}

		#endregion // OnEnabledChanged

		#region OnFontChanged

		/// <summary>
		/// Called when the text font has changed.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnFontChanged( EventArgs e )
		{
			// Also resize the control if AutoSize is set to true.
			//
			this.AutoSizeControl( );

			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
			base.OnFontChanged (e);
		}
		#endregion

		#region OnParentFontChanged
		/// <summary>
		/// Called when the text parent font has changed.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnParentFontChanged( EventArgs e )
		{
			// Also resize the control if AutoSize is set to true.
			//
			this.AutoSizeControl( );

			if ( null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
			base.OnParentFontChanged (e);
		}
		#endregion

		#region OnControlAdded
		/// <summary>
		/// Called when a Control object is added to this container.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnControlAdded( ControlEventArgs e )
		{
			// Accessibility tools only work if the attached edit control's name matches our
			// accessibility object's name, so assign it whenever the edit control is added.
			if (e.Control == this.ControlEditor.TextBox)
				e.Control.AccessibleName = this.AccessibilityObject.Name;

			base.OnControlAdded (e);
		}
		#endregion OnControlAdded

		#region Public

		#region Focused

		/// <summary>
		/// Returns true if this control has the focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				// When useBaseFocused is true, return the default base implementation.
				//
				if ( this.useBaseFocused )
					return base.Focused;
				
				if ( base.Focused )
					return true;

				if ( this.HasInternalEditor && this.InternalEditor is EditorWithText &&
					null != ((EditorWithText)this.InternalEditor).TextBox &&
					((EditorWithText)this.InternalEditor).TextBox.Focused )
					return true;

				return false;
			}
		}

		#endregion // Focused

		#region Focus

		/// <summary>
		///  Sets the input focus to the control.
		/// </summary>
		/// <returns>
		/// true if the input focus request was successful; otherwise, false.
		/// </returns>
		/// <exception cref="InvalidOperationException">The control could not be focused.</exception>
		/// <exception cref="System.Security.SecurityException">The immediate caller does not have unmanaged code permission to call this API.</exception>
		/// <exception cref="System.Security.Permissions.SecurityPermission" demand="true"><see cref="System.Security.Permissions.SecurityPermissionFlag">SecurityPermissionFlag</see>.<see cref="System.Security.Permissions.SecurityPermissionFlag">UnmanagedCode</see> </exception>
		public new bool Focus()
		{
			// Set the useBaseFocused to true while calling the base method.
			//
			bool prevUseBaseFocused = this.useBaseFocused;
			// Resets the cancel latch so each explicit Focus() gets a fresh chance to enter edit
			// mode.
			this.useBaseFocused = true;
            this.hasCancelledEnterEditMode = false;

			try
			{
				return base.Focus( );
			}
			finally
			{
				this.useBaseFocused = prevUseBaseFocused;
			}
		}

		/// <summary>
		/// This function is a short-term workaround to avoid a security problem until we actually have
		/// the means of checking for the security permission in revertable way. Given a way it'll
		/// become FocusInternal.
		/// </summary>
		/// <returns>True if this function succeeds, otherwise false.</returns>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal override bool FocusInternal( )
		{
			return this.Focus( );
		}

		#endregion // Focus

		#region AppendText

		/// <summary>
		/// Appends the specified text string to the current contents of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method appends the content to the existing text in the editor.</p>
		/// </remarks>
		/// <param name="text">The string to append to the text field.</param>
		public void AppendText(string text)
		{
			if ( text == null || text.Length == 0 )
				return;

			// The true branch assigns the concatenation to Text before clipping it. Text may
			// therefore briefly hold more than MaxLength characters before the clipped value is
			// set below.
			string newText = this.Text != null
				? this.Text = this.Text + text
				: text;

			// Make sure the string doesn't exceed the MaxLength
			if ( newText.Length > this.MaxLength )
				newText = newText.Substring( 0, this.MaxLength );

			this.Text = newText;

			if ( this.ControlEditor.SupportsSelectableText )
			{
				// Set selection at the end of the string
				//
				if ( this.ControlEditor.IsInEditMode )
				{
					this.SelectionStart  = this.Text.Length;
					this.SelectionLength = 0;
				}
				else
				{
					// Out of edit mode the caret goes to the cached selection, which is restored
					// when editing starts.
					this.cachedSelStart = this.Text.Length;
					this.cachedSelLength = 0;
				}
			}
		}

		#endregion

		#region Clear

		/// <summary>
		/// Removes all text from the editor and clears it.
		/// </summary>
		public void Clear()
		{
			this.Text = string.Empty;

			if ( this.ControlEditor.IsInEditMode )
				((TextBoxBase)this.ControlEditor.TextBox).Clear();
		}

		#endregion

		#region ClearUndo

		/// <summary>
		/// Clears the undo buffer.
		/// </summary>
		/// <remarks>
		/// <p class="body">this method removes undo information for operations such as paste and text; enter. This method can be used to let the users know that the edited field has been commited.</p>
		/// </remarks>
		public void ClearUndo()
		{
			((TextBoxBase)this.ControlEditor.TextBox).ClearUndo();
		}

		#endregion

		#region Copy

		/// <summary>
		/// Copies the current selection in the text box to the Clipboard.
		/// </summary>
		public void Copy()
		{
			((TextBoxBase)this.ControlEditor.TextBox).Copy();
		}

		#endregion

		#region Cut

		/// <summary>
		/// Clears control and moves the Text property to the Clipboard.
		/// </summary>
		public void Cut()
		{
			((TextBoxBase)this.ControlEditor.TextBox).Cut();
		}

		#endregion

		#region Paste

		/// <summary>
		/// Replaces the current selection in the text box with the contents of the Clipboard.
		/// </summary>
		public void Paste()
		{
			((TextBoxBase)this.ControlEditor.TextBox).Paste();
		}

		#endregion

		#region Select

		/// <summary>
		/// Selects text in the editor.
		/// </summary>
		public void Select(int start, int length)
		{
			((TextBoxBase)this.ControlEditor.TextBox).Select(start, length);
		}

		#endregion

		#region SelectAll

		/// <summary>
		/// Selects all text in the editor.
		/// </summary>
		public void SelectAll()
		{
			// Update the cached selection information so that it is up to date
			// since it's used later on.
			//
			this.cachedSelStart = 0;
			// The cache is updated even when not in edit mode, so the full selection is applied on
			// the next entry.
			string currText = this.Text;
			this.cachedSelLength = null != currText ? currText.Length : 0;

			if ( this.IsInEditMode )
				this.ControlEditor.SelectAll( );
		}

		#endregion

		#region Undo

		/// <summary>
		/// Undoes the last edit operation that occurred in the text box.
		/// </summary>
		public void Undo()
		{
			((TextBoxBase)this.ControlEditor.TextBox).Undo();
		}

		#endregion

		#region EnterEditMode

		/// <summary>
		/// Returns false in design mode, before the main element exists, or when no embeddable
		/// element is found. Child elements are verified first so the search sees current elements.
		/// </summary>
		internal bool EnterEditMode( bool takeFocus ) 
		{
			if ( this.IsDesignMode )
				return false;

			if ( null == this.mainElement || null == this.ControlEditor )
				return false;

			// Make sure the child elements are initialized before looking for the
			// embeddable element.
			this.mainElement.VerifyChildElements();

			EmbeddableUIElementBase focusableUIElement =
				this.mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( null == focusableUIElement )
				return false;

			return this.ControlEditor.EnterEditMode( focusableUIElement, takeFocus );
		}

		#endregion EnterEditMode

		#region GetAcceptsTab

		internal virtual bool GetAcceptsTab( )
		{
			return false;
		}

		#endregion // GetAcceptsTab

		#endregion // Public

		#region Non-Public

		/// <summary>
		/// Called when AppStyling engine has been refreshed.
		/// </summary>
		internal void OnAppStyleChanged( )
		{
			this.SyncBackColor( );
			this.AutoSizeControl( );
		}

		/// <summary>
		/// SyncBackColor
		/// </summary>
		internal void SyncBackColor( )
		{
			base.BackColor = 
				Infragistics.Win.Utilities.ResolveControlBackColor( StyleUtils.GetMainRole( this ), StyleUtils.GetResolutionOrder( this ), this.HasAppearance ? this.Appearance : null, this.backColorInternal );
		}

		#endregion // Non-Public

		#region Virtual Properties

		#region AutoSize

		/// <summary>
		/// Gets/sets whether the editor will return its default size on SizeChange.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify whether the UltraTextEditor will return its default size when its size is changed, or if the UltraTextEditor will use the specified size of the control.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraTextEditor_P_AutoSize")]
		[ LocalizedCategory("LC_Behavior") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ DefaultValue( true ) ]
		[Browsable( true )]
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
					
					// Immediately resize the control.
					//
					this.AutoSizeControl( );

					this.NotifyPropChange( PropertyID.AutoSize );
				}    
			}
		}

		#endregion // AutoSize

		#region BorderStyle

		/// <summary>
		/// Gets/sets the border style for the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_BorderStyle")]
		[ LocalizedCategory("LC_Appearance") ]
		public UIElementBorderStyle BorderStyle
		{  
			get 
			{ 
				return this.borderStyle; 
			}
			set  
			{
				if ( this.borderStyle != value )
				{
					if ( ! Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
						throw new InvalidEnumArgumentException( "BorderStyle",
							(int)value, typeof( UIElementBorderStyle ) );

					this.borderStyle = value;

					this.AutoSizeControl( );

					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}

		#endregion // BorderStyle

        #region DisplayStyle

        /// <summary>
        /// Gets/sets the display style that determines how the editor shows a different border when afocused/unfocused. 
        /// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_DisplayStyle")]
		[ LocalizedCategory("LC_Appearance") ]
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
                    if ( !Enum.IsDefined( typeof( EmbeddableElementDisplayStyle ), value ) )
                        throw new InvalidEnumArgumentException( "DisplayStyle", (int)value, typeof( EmbeddableElementDisplayStyle ) );

                    this.displayStyle = value;
                    this.ControlUIElement.DirtyChildElements(true);
                    
                    // notify  the change
                    this.NotifyPropChange(PropertyID.DisplayStyle);
                }
            }
        }

        #endregion // DisplayStyle

		#region CanUndo

		/// <summary>
		/// Determines whether the undo buffer is empty.
		/// </summary>
		/// <returns>True if there is not content in the undo buffer; otherwise, false.</returns>
		/// <remarks>
		/// <p class="body">Use this property to determine if it is possible to undo changes in the UltraTextEditor. This propertywill retrieve the value of the editing control whether it is in edit mode or not.</p>
		/// </remarks>
		public bool CanUndo()
		{
			return ((TextBoxBase)this.ControlEditor.TextBox).CanUndo;
		}

		#endregion

		#region HideSelection

		/// <summary>
		/// Determines if the selected text will still be indicated when the editor loses focus.
		/// </summary>
		/// <remarks>
		///  <p class="body">If this property is set to true, the current selection in the UltraTextEditor will not be indicated when the editor does not have focus. If this property is set to false, the current selection will still be indicated as when the UltraTextEditor has focus.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraTextEditor_P_HideSelection") ]
		[ LocalizedCategory("LC_Appearance") ]
		public bool HideSelection 
		{
			get 
			{ 
				return this.hideSelection; 
			}
			set 
			{
				if (value != this.hideSelection) 
				{
					this.hideSelection = value;

					if ( this.ControlEditor.IsInEditMode )
						((TextBoxBase)this.ControlEditor.TextBox).HideSelection = value;

                    this.ControlUIElement.DirtyChildElements(true);

					this.NotifyPropChange( PropertyID.HideSelection );
				}
			}
		}

		#endregion HideSelection

		#region Modified

		/// <summary>
		/// Indicates whether the value of the editor has been modified.
		/// </summary>
		[ Browsable (false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool Modified 
		{
			get 
			{
				return this.modified;
			}
			set 
			{
				if ( value != this.modified ) 
				{
					this.modified = value;

					this.NotifyPropChange( PropertyID.Modified );
				}
			}
		}

		#endregion // Modified

		#region Text

		/// <summary>
		/// Get/sets the text for the UltraTextEditor.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_Text") ]
		[ LocalizedCategory("LC_Data") ]
		[Bindable( BindableSupport.Yes )]
		public override string Text
		{
			get 
			{
				EditorWithText controlEditor = this.ControlEditor;

				// The stored text is returned when not editing or while edit mode is still being
				// entered, because the editor's value may not be set up yet. Casing is applied to
				// the stored text here.
				if (controlEditor.IsInEditMode == false || controlEditor.IsEnteringEditMode == true) 
				{
					// Capitalize or title case the text, if necessary.
					if ( this.textValue != null && this.textValue.Length > 0 )
					{
						switch ( this.CharacterCasing )
						{
							case CharacterCasing.Lower:
								this.textValue = this.textValue.ToLower( CultureInfo.CurrentCulture );
								break;
							case CharacterCasing.Upper:
								this.textValue = this.textValue.ToUpper( CultureInfo.CurrentCulture );
								break;
						}
					}

					return this.textValue != null ? this.textValue : string.Empty;
				}

				// Get the value from the edit control to ensure that we retrieve any
				// newly typed text.
				//
				object val = controlEditor.Value;

				// Cache the value as textValue.
				//
				if ( null != val )
				{
					this.textValue = val.ToString( );
				}
					// Show the NullText if not empty.
				else if ( textValue == null )
					textValue = this.NullText;

				return this.textValue;
			}
			set 
			{
				// Setting the same text again does nothing and raises no events.
				if ( value != this.textValue )
				{
					try 
					{
						this.methodInProgressFlags.inTextPropertySet = true;
						this.Modified = false;

						// Bypass setting the Text in the ControlEditor if not in edit mode.
						//
						if ( ! this.ControlEditor.IsInEditMode )
						{
							this.textValue = value;

							this.ControlUIElement.DirtyChildElements( true );

							this.NotifyPropChange( PropertyID.Text );

							// Raise explicit value changed event.
							//
							this.FireValueChanged( new EventArgs( ) );

							// Update the underlying win control as well.
							//
							this.OnTextChanged( EventArgs.Empty );
						}
						else
						{
							// Assigning the editor value may already raise TextChanged through
							// OnValueChanged. The flag stops it from being raised a second time.
							this.didTextChangedEventFireWhenSettingTheEditorValue = false;

							this.ControlEditor.Value = value;

                            // Added the dirtying code for cases where the collection has been cleared
                            //
							this.ControlUIElement.DirtyChildElements(true);

							this.NotifyPropChange( PropertyID.Text );

							if ( ! this.didTextChangedEventFireWhenSettingTheEditorValue )
								this.OnTextChanged( new EventArgs( ) );
						}
					}
					finally
					{
						this.methodInProgressFlags.inTextPropertySet = false;
					}
				}
			}
		}

		#endregion // Text
	
		#region Value

		/// <summary>
		/// The underlying value of the editor.
		/// </summary>
		/// <remarks>
		/// This property is used when the value is set programmatically.  In this way, the value can be either
		/// DBNull or null for a null value.
		/// </remarks>
		[LocalizedDescription("LD_TextEditorControlBase_P_Value")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		[Bindable(BindableSupport.Yes)]
		public virtual object Value
		{
			get
			{
				// With Nullable on, empty text reads as null. Example: "" gives null, while " "
				// gives " ".
				if ( this.Nullable && this.Text.Length == 0 )
					return null;

				return this.Text;
			}
			set
			{
				// Null and DBNull both store empty text. Every other value is stored as its
				// ToString().
				if ( null == value || DBNull.Value == value )
					this.Text = string.Empty;
				else
					this.Text = value.ToString( );
			}
		}

		#endregion // Value

		#region TextLength

		/// <summary>
		/// Returns the current text length in edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This function uses the CurrentEditText to determine the length.</p>
		/// </remarks>
		[ Browsable (false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int TextLength 
		{
			get 
			{
				// if editing get the text from the edit control 
				if (this.ControlEditor.IsInEditMode) 
				{
					if (this.ControlEditor.CurrentEditText == null)
						return 0;
					else
						return this.ControlEditor.CurrentEditText.Length;
				}
				// else return the text of the control
				else 
				{
					if ( this.Text == null )
						return 0;
					else
						return this.Text.Length;
				}
			}
		}

		#endregion // TextLength

		#region AlwaysInEditMode

		/// <summary>
		/// Gets/sets a value indicating if the editor should always be in edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">When enabled this causes the editor to always be in edit mode and have its blinking caret visible.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraTextEditor_P_AlwaysInEditMode") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool AlwaysInEditMode 
		{
			get
			{
				return this.alwaysInEditMode;
			}
			set
			{
				if ( this.alwaysInEditMode != value )
				{
					this.alwaysInEditMode = value;

					this.NotifyPropChange( PropertyID.AlwaysInEditMode );

					// Only enter edit mode if not initializing.
					//
					if ( this.alwaysInEditMode && ! this.isInitializing )
						this.EnterEditMode( false );
					else if ( ! this.ContainsFocus )
						this.Editor.ExitEditMode( false, true );
				}
			}
		}

		#endregion // AlwaysInEditMode

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		[Browsable( false ) ]
		protected override Size DefaultSize
		{
			get
			{
				// Return the default size of a textBox control
				return new Size( defaultTextBasedControlWidth, 
					defaultTextBasedControlHeight );
			}
		}

		#endregion // DefaultSize

		#region Nullable

		/// <summary>
		/// Gets/sets a value indicating if the editor allows null values.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this is set to true, the UltraTextEditor allows null values to be entered. When the property is set to false, the .NET System.Windows.Forms.TextBox.Text property is returned and NullText is not used. </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTextEditor_P_Nullable")]
		[LocalizedCategory("LC_Behavior")]
		public virtual bool Nullable
		{
			get
			{
				return this.nullable;
			}
			set
			{
				if ( value != this.nullable )
				{
					this.nullable = value;

                    // Added the dirtying code for cases where the selected item has been set to nothing
                    //
					this.ControlUIElement.DirtyChildElements(true);

					this.NotifyPropChange( PropertyID.Nullable );
				}
			}
		}
		#endregion // Nullable

		#region IsInEditMode

		/// <summary>
		/// Indicates if the editor is in edit mode.
		/// </summary>
		[Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsInEditMode 
		{
			get 
			{ 
				if ( this.IsDesignMode )
					return false;

				return null != this.ControlEditor && this.ControlEditor.IsInEditMode;
			}
		}

		#endregion IsInEditMode

		#region Editor

		/// <summary>
		/// Returns the concrete editor used by the control.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public virtual EmbeddableEditorBase Editor
		{
			get 
			{
				return this.ControlEditor;			
			}
		}

        #endregion // Editor

		#region BackColorInternal

		/// <summary>
		/// The back color of the control that is used when resolving the control's BackColor.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( typeof( Color ), "" )]
		public Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}
			set
			{
				if ( value != this.backColorInternal )
				{
					this.backColorInternal = value;
					this.SyncBackColor( );
				}
			}
		}

		#endregion // BackColorInternal

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}

		#endregion // IsDesignMode

		#region BorderStyleResolved

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// Falls back to Inset when the style and the property give no border.
				return StyleUtils.GetResolvedBorderStyle( this, StyleUtils.GetMainRole( this ), this.borderStyle, UIElementBorderStyle.Inset );
			}
		}

		#endregion // BorderStyleResolved

		#region IsFocused

		internal bool IsFocused
		{
			get
			{
				return base.Focused;
			}
		}

		#endregion // IsFocused

		#region DisplayStyleResolved

		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get
			{
				object cachedVal;

				if ( StyleUtils.GetCachedPropertyVal( this, 
					StyleUtils.CachedProperty.DisplayStyle, out cachedVal ) )
					return (EmbeddableElementDisplayStyle)cachedVal;

				// The resolved display style is cached. PropertyID.DisplayStyle and ColorModel
				// changes clear the cache in OnPropChanged.
				return (EmbeddableElementDisplayStyle)StyleUtils.CachePropertyValue( this, 
					StyleUtils.CachedProperty.DisplayStyle,
					StyleUtilities.ViewStyleToEditorDisplayStyle( this.ComponentRole ),
					this.DisplayStyle, EmbeddableElementDisplayStyle.Default, EmbeddableElementDisplayStyle.VisualStudio2005 );
			}
		}

		#endregion // DisplayStyleResolved

		#region IsMultiline

		/// <summary>
		/// Indicates whether the editor is multiline.
		/// </summary>
		protected internal virtual bool IsMultiline
		{
			get
			{
				return false;
			}
		}

		#endregion // IsMultiline

		#region CanSetText

		internal virtual bool CanSetText
		{
			get
			{
				return true;
			}
		}

		#endregion // CanSetText

		#endregion // Virtual Properties

		#region Reset / ShouldSerialize Methods

		/// <summary>
		/// Resets the BorderStyle to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyle( )
		{
			this.BorderStyle = defaultBorderStyle;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the DisplayStyle to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDisplayStyle( )
		{
			this.DisplayStyle = defaultDisplayStyle;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the AutoSize to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoSize( )
		{
			this.AutoSize = defaultAutoSize;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the CharacterCasing to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCharacterCasing( )
		{
			this.CharacterCasing = defaultCharacterCasing;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the HideSelection to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHideSelection( )
		{
			this.HideSelection = defaultHideSelection;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the MaxLength to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxLength( )
		{
			this.MaxLength = defaultMaxLength;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the AlwaysInEditMode to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAlwaysInEditMode( )
		{
			this.AlwaysInEditMode = defaultAlwaysInEditMode;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the Nullable to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNullable( )
		{
			this.Nullable = defaultNullable;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Resets the NullText to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNullText( )
		{
			this.NullText = string.Empty;
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Returns true if the BorderStyle needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeBorderStyle( )
		{
			return this.borderStyle != defaultBorderStyle;
		}

		/// <summary>
		/// Returns true if the DisplayStyle needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDisplayStyle( )
		{
			return this.displayStyle != defaultDisplayStyle;
		}

		/// <summary>
		/// Returns true if the AutoSize needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoSize( )
		{
			// AutoSize is serialized only when it differs from the default of true.
			return ! this.autoSize;
		}

		/// <summary>
		/// Returns true if the CharacterCasing needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeCharacterCasing( )
		{
			return this.CharacterCasing != CharacterCasing.Normal;
		}

		/// <summary>
		/// Returns true if the HideSelection needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHideSelection( )
		{
			return ! this.HideSelection;
		}

		/// <summary>
		/// Returns true if the MaxLength needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeMaxLength( )
		{
			return this.MaxLength != defaultMaxLength;
		}

		/// <summary>
		/// Returns true if the AlwaysInEditMode needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAlwaysInEditMode( )
		{
			return this.alwaysInEditMode;
		}

		/// <summary>
		/// Returns true if the Nullable needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeNullable( )
		{
			return ! this.nullable;
		}

		/// <summary>
		/// Returns true if the NullText needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeNullText( )
		{
			return this.nullTextValue != string.Empty;
		}

		#endregion // Reset / ShouldSerialize Methods

		#region GetHorizontalAlignmentFromHAlign

		internal static HorizontalAlignment GetHorizontalAlignmentFromHAlign( HAlign alignment )
		{
			// Default and any unknown value both map to Left.
			if ( alignment == HAlign.Default || alignment == HAlign.Left )
				return HorizontalAlignment.Left;

			if ( alignment == HAlign.Center )
				return HorizontalAlignment.Center;

			if ( alignment == HAlign.Right )
				return HorizontalAlignment.Right;

			return HorizontalAlignment.Left;
		}

		#endregion // GetHorizontalAlignmentFromHAlign

		#region AutoSizeControl

		internal bool AutoSizeControl( )
		{
			int height;
			// Changes only the height, and only when auto sizing applies. Returns whether a resize
			// was requested.
			if ( this.ShouldAutoSizeHeightWithZoom( out height ) )
			{
				this.SetBounds( this.Left, this.Top, this.Width, height, BoundsSpecified.Height );
				return true;
			}

			return false;
		}

		private bool ShouldAutoSizeHeight( out int height )
		{
			// Returns false with height -1 when auto size is off or the control is multiline.
			// Callers then leave the height alone.
			height = -1;

			if ( ! this.AutoSize )
				return false;

			if ( this.IsMultiline )
				return false;

			Font font = this.Font;
			Font createdFont = null;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = AppearancePropFlags.FontData | AppearancePropFlags.FontBold
				| AppearancePropFlags.FontItalic | AppearancePropFlags.FontStrikeout
				| AppearancePropFlags.FontUnderline | AppearancePropFlags.FontSizeDelta
				| AppearancePropFlags.Image;
			this.ResolveAppearance( ref appData, ref flags );

			createdFont = appData.CreateFont( font );
			if ( null != createdFont )
				font = createdFont;

			int imageHeight = 0;
			Image image = appData.GetImage( this.ImageList );
			if ( null != image )
				imageHeight = image.Height + 2;

			Graphics graphics = this.EditorOwner.GetCachedGraphics( this );
			try
			{
				// Height is measured with "Wj", which has both a capital letter and a descender,
				// so it covers the full text height. Example: a 13 px measurement plus 4 px
				// padding gives 17. That is raised to the image height plus 2 if larger, then the
				// top and bottom border widths and the marker height are added.
				height = DrawUtility.MeasureString( graphics, "Wj", font, this.Owner, this ).ToSize( ).Height;
				height += defaultTextPadding;
				height = Math.Max( height, imageHeight );

				if ( TouchProviderManager.AreTouchMetricsEnabled( this ) )
				{
					int minTouchHeight = this.InternalEditor.GetMinimumTouchFriendlyHeight( this.Owner, null );
					height = Math.Max( height, minTouchHeight );
				}

				UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, Border3DSide.All, this.mainElement );
				height += borderWidths.Bottom + borderWidths.Top;
				height += this.SpellCheckerErrorMarkerHeight;

				return true;
			}
			finally
			{
				// Only a font created from the appearance is disposed. The control's own Font is
				// still in use.
				if ( null != createdFont )
					createdFont.Dispose( );

				this.EditorOwner.ReleaseCachedGraphics( graphics );
			}
		}

		private bool ShouldAutoSizeHeightWithZoom( out int height )
		{
			bool shouldAutoSize = this.ShouldAutoSizeHeight( out height );

			// Zoom scales the final height, borders included, and rounds it. Example: 21 × 1.25 =
			// 26.25 becomes 26. The -1 that means no auto size is scaled too, but callers ignore
			// it because the method returns false.
			if ( this.SupportsZooming )
				height = (int)Math.Round( (double)( this.ZoomFactor * height ) );

			return shouldAutoSize;
		}

		#endregion // AutoSizeControl

		#region ApplyTextBoxAppearance

		internal void ApplyTextBoxAppearance( PropChangeInfo propChangeInfo )
		{
			if ( ! this.IsInEditMode )
				return;

			AppearanceData appData = new AppearanceData( );
			AppearancePropFlags flags = 0;

			if ( propChangeInfo.FindPropId( AppearancePropIds.FontData ) != null
				|| propChangeInfo.FindPropId( AppearancePropIds.BackColor ) != null
				|| propChangeInfo.FindPropId( AppearancePropIds.ForeColor ) != null
				|| propChangeInfo.FindPropId( AppearancePropIds.Cursor ) != null
				|| propChangeInfo.FindPropId( AppearancePropIds.TextHAlign ) != null
				|| propChangeInfo.FindPropId( AppearancePropIds.TextVAlign ) != null
				|| propChangeInfo.FindPropId( PropertyID.Appearance ) != null )
			{
				flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor
					| AppearancePropFlags.FontData | AppearancePropFlags.FontBold
					| AppearancePropFlags.FontItalic | AppearancePropFlags.FontStrikeout
					| AppearancePropFlags.FontUnderline | AppearancePropFlags.FontSizeDelta
					| AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign
					| AppearancePropFlags.Cursor;

				this.ResolveAppearance( ref appData, ref flags );
				this.ControlEditor.TextBox.ApplyAppearance( appData );
			}
		}

		#endregion // ApplyTextBoxAppearance

		#region Overridden Hidden Properties

		#region BackColor

		/// <summary>
		/// This property is not relevant for this class
		/// </summary>
		/// <seealso cref="BackColorInternal"/>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable (false) ]
		public override Color BackColor 
		{
			get 
			{
				return base.BackColor;
			}
			set 
			{
				// As part of the auto-sync mechanism, we need to sync appearance from the
				// control to the underlying native window or control and vice versa.
				//
				base.BackColor = value;
				// During initialization the appearance is not written, so back colors loaded from
				// the designer do not create or change the appearance.
				if ( ! this.isInitializing )
					this.Appearance.BackColor = value;
			}
		}

		#endregion // BackColor

		#region BackgroundImage

		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable (false) ]
		public override System.Drawing.Image BackgroundImage 
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
				this.Appearance.ImageBackground = value;
			}
		}

        #endregion // BackgroundImage

		#region ForeColor

		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never), Browsable (false) ]
		public override Color ForeColor 
		{
			get
			{
				return base.ForeColor;
			}
			set 
			{
				base.ForeColor = value;
				
				// Set the ForeColor of the appearance.
				//
				this.Appearance.ForeColor = value;
			}
		}

        #endregion // ForeColor

		#region Cursor

		/// <summary>
		/// This property is not relevant for this class.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ), Browsable( false ) ]
		public override Cursor Cursor
		{
			get
			{
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
				this.Appearance.Cursor = value;
			}
		}

		#endregion // Cursor

		#endregion Overridden Hidden Properties

		#region Overridden Win.Control methods

		#region OnHandleCreated

		/// <summary>
		/// Called when the window handle for the control is created.
		/// </summary>
		protected override void OnHandleCreated( EventArgs e )
		{
			// The layout is postponed with BeginInvoke so the owning tool strip is not laid out
			// while this handle is still being created.
			if ( this.layoutToolStripOnHandleCreate )
			{
				// Use a method invoker so we don't have to call lay out on the toolstrip owning 
				// overflow while the handle is being created.
				//
				this.BeginInvoke( new MethodInvoker( this.LayoutToolStripOwningOverflow ) );

				this.layoutToolStripOnHandleCreate = false;
			}

			// A recreated handle keeps the existing subclasser. The native window reattaches when
			// the handle is created, so a second one is not built.
			if ( ! this.RecreatingHandle )
				this.CreateSubclasser( );

			base.OnHandleCreated( e );
		}

		#endregion // OnHandleCreated

		#region OnParentChanged

		/// <summary>
		/// Called when the parent is changed.
		/// </summary>
		protected override void OnParentChanged( EventArgs e )
		{
			this.layoutToolStripOnHandleCreate = false;

			// A control inside a tool strip overflow must make the owning tool strip lay out
			// again. Without a handle, BeginInvoke cannot be used, so the request is deferred to
			// OnHandleCreated.
			ToolStripOverflow overflow = Infragistics.Win.Utilities.GetParent( this ) as ToolStripOverflow;
			if ( null != overflow )
			{
				if ( this.IsHandleCreated )
				{
					// Use a method invoker so we don't accidentally layout ourselves while
					// the handle is being created.
					//
					this.BeginInvoke( new MethodInvoker( this.LayoutToolStripOwningOverflow ) );
				}
				else
					this.layoutToolStripOnHandleCreate = true;
			}

			base.OnParentChanged( e );
		}

        #endregion // OnParentChanged

		#region LayoutToolStripOwningOverflow
		
		private void LayoutToolStripOwningOverflow( )
		{
			ToolStripOverflow overflow = Infragistics.Win.Utilities.GetParent( this ) as ToolStripOverflow;
			
			if ( null == overflow )
				return;

			try
			{
				// Reads the non-public ParentToolStrip property through reflection. If the
				// property is missing, returns null or the permission is refused, no layout is
				// done.
				new ReflectionPermission( ReflectionPermissionFlag.MemberAccess ).Assert( );

				PropertyInfo parentToolStripProp = typeof( ToolStripOverflow ).GetProperty(
					"ParentToolStrip", BindingFlags.Instance | BindingFlags.NonPublic );

				if ( null == parentToolStripProp )
					return;

				ToolStrip toolStrip = parentToolStripProp.GetValue( overflow, 
					BindingFlags.Instance | BindingFlags.NonPublic, null, null, System.Globalization.CultureInfo.CurrentCulture ) as ToolStrip;

				if ( null == toolStrip )
					return;

				toolStrip.PerformLayout( );
			}
			catch ( SecurityException ) {}
		}
		
		#endregion // LayoutToolStripOwningOverflow

		#region SelectNextControl

		/// <summary>
		/// Activates the next or previous control located in the tab order of this control.
		/// </summary>
		/// <param name="control">The control to start from.</param>
		/// <param name="forward">true to cycle forward through the tab order; false to cycle backwards.</param>
		/// <returns>True if a control is selected; otherwise, false.</returns>
		internal static bool SelectNextControl( Control control, bool forward )
		{
			Control parent = null;

			try
			{
				Form form = GetParentForm( control );
				if ( null != form )
					parent = form;
				else
					// Use the Control's Parent property when no form is found.
					//
					parent = control.Parent;
			}
			catch
			{
				parent = control.Parent;
			}

			if ( null == parent )
				return false;

			return parent.SelectNextControl( control, forward, true, true, true );
		}

		#endregion // SelectNextControl

        #region GetParentForm

        internal static Form GetParentForm(Control control)
		{
			if ( null == control )
				return null;

			try
			{
				return control.FindForm( );
			}
			catch
			{
				return null;
			}
		}

        #endregion // GetParentForm

        #region IsActiveForm

        internal static bool IsActiveForm( Form form ) 
		{
			if ( null == form )
				return false;

			if ( form == Form.ActiveForm )
				return true;

			if ( null != form.MdiParent && form == form.MdiParent.ActiveMdiChild )
				return true;

			return false;
		}

        #endregion // IsActiveForm

        #region IsOnUserControl

        internal static bool IsOnUserControl( Control control )
		{
			if ( null == control )
				return false;

			try
			{
				for ( Control parent = control.Parent;
					null != parent; parent = parent.Parent )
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

        #endregion // IsOnUserControl

		#region OnEditorTextBoxGotFocus

		private void OnEditorTextBoxGotFocus( object sender, EventArgs e )
		{
			// Scroll the control into view in the first auto-scrolling parent.
			//
			for ( Control parent = Infragistics.Win.Utilities.GetParent( this ); null != parent; parent = Infragistics.Win.Utilities.GetParent( parent ) )
			{
				ScrollableControl scrollableControl = parent as ScrollableControl;
				if ( null != scrollableControl && scrollableControl.AutoScroll )
				{
					scrollableControl.ScrollControlIntoView( this );
					return;
				}
			}
		}

		#endregion // OnEditorTextBoxGotFocus

		#region GetPreferredSize

		private void ApplyBoundsConstraints( ref Size proposedSize )
		{
			Size minSize = this.MinimumSize;
			Size maxSize = this.MaximumSize;

			// A maximum of 0 means no limit, so it is turned into int.MaxValue before clamping.
			if ( maxSize.Width == 0 )
				maxSize.Width = int.MaxValue;

			if ( maxSize.Height == 0 )
				maxSize.Height = int.MaxValue;

			proposedSize.Width = Math.Max( minSize.Width, Math.Min( proposedSize.Width, maxSize.Width ) );
			proposedSize.Height = Math.Max( minSize.Height, Math.Min( proposedSize.Height, maxSize.Height ) );
		}

		/// <summary>
		/// Retrieves the size of a rectangular area into which the control can be fitted.
		/// </summary>
		/// <param name="proposedSize">The custom-sized area for the control.</param>
		/// <returns>The preferred size of the control.</returns>
		public override Size GetPreferredSize( Size proposedSize )
		{
			bool hasProposedWidth = true;
			bool hasProposedHeight = true;

			// A proposed width or height of 0 or 1 means no constraint. It is replaced by a very
			// large value and marked as not proposed, so the current size is kept.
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

			Size preferredSize = proposedSize;

			Control parent = Infragistics.Win.Utilities.GetParent( this );
			// Width never follows the proposal when there is no proposed width or when the parent
			// is a ToolStrip or ToolStripOverflow. The current width is used instead.
			if ( ! hasProposedWidth || parent is ToolStrip || parent is ToolStripOverflow )
				preferredSize.Width = this.Width;

			int autoSizeHeight;
			// With auto size on, height is the measured auto-size height, limited by the proposed
			// height. Without it, height follows the proposal or, when none was given, the current
			// height.
			if ( this.ShouldAutoSizeHeightWithZoom( out autoSizeHeight ) )
				preferredSize.Height = Math.Min( preferredSize.Height, autoSizeHeight );
			else if ( ! hasProposedHeight )
				preferredSize.Height = this.Height;

			// Apply the bounds again, because the width and height chosen above may fall outside
			// MinimumSize and MaximumSize.
			this.ApplyBoundsConstraints( ref preferredSize );

			return preferredSize;
		}

		#endregion // GetPreferredSize

		#region SetBoundsCore

		/// <summary>
		/// Performs the work of setting the specified bounds of this control.
		/// </summary>
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			int autoSizeHeight;
			// While auto sizing applies, every bounds change is forced to the measured height,
			// whatever height the caller passed in.
			if ( this.ShouldAutoSizeHeightWithZoom( out autoSizeHeight ) )
				height = autoSizeHeight;

			base.SetBoundsCore( x, y, width, height, specified );
		}

		#endregion // SetBoundsCore

		#region OnTextChanged

		/// <summary>
		/// Raises the TextChanged event.
		/// </summary>
		protected override void OnTextChanged( EventArgs e )
		{
			this.didTextChangedEventFireWhenSettingTheEditorValue = true;
			base.OnTextChanged( e );
		}

		#endregion // OnTextChanged

        #endregion // Overridden Win.Control methods
        
		#region EditorButtonControlBase
			
		/// <summary>
		/// Returns the internal editor used by the control.
		/// </summary>
		protected override EmbeddableEditorButtonBase InternalEditor
		{
			get 
			{
				return this.ControlEditor;
			}
		}

		/// <summary>
		/// Indicates if the control has an internal editor created.
		/// </summary>
		protected override bool HasInternalEditor
		{
			get 
			{
				return null != this.controlEditor;
			}
		}

		/// <summary>
		/// Returns the External editor used by the control.
		/// </summary>
		protected override EmbeddableEditorButtonBase ExternalEditor
		{
			get
			{
				return this.ProvidedEditor;
			}
		}

		/// <summary>
		/// Indicates if the control has an editor provided to external items.
		/// </summary>
		protected override bool HasExternalEditor
		{
			get 
			{
				return null != this.providedEditor;
			}
		}

		/// <summary>
		/// Returns the associated editor owner.
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner
		{
			get 
			{
				return this.Owner;
			}
		}

		/// <summary>
		/// Called when a property of the editor has changed.
		/// </summary>
		/// <param name="propChangeInfo">Change information.</param>
		protected override void OnEditorPropertyChanged( PropChangeInfo propChangeInfo )
		{
			// Changes to editor buttons can change the height, so the control is auto sized again.
			PropChangeInfo trigger = propChangeInfo.FindTrigger( null );
			if ( trigger.PropId is EditorButtonPropertyId )
				this.AutoSizeControl( );

			base.OnEditorPropertyChanged( propChangeInfo );
		}

		/// <summary>
		/// Called when the registration of a touch provider has changed.
		/// </summary>
		protected internal override void OnTouchProviderRegistrationChanged( ITouchProvider touchProvider, int touchProviderListVersion )
		{
			base.OnTouchProviderRegistrationChanged( touchProvider, touchProviderListVersion );
			this.AutoSizeControl( );
		}

		/// <summary>
		/// Called when the state of the touch provider has changed.
		/// </summary>
		protected internal override void OnTouchProviderStateChange( bool invalidate )
		{
			base.OnTouchProviderStateChange( invalidate );
			this.AutoSizeControl( );
		}

		#endregion EditorButtonControlBase

        #region InternalSpellCheck

        #region SpellCheckerErrorMarkerHeight

		/// <summary>
		/// Height of the error marker relevant only in multiline editor.
		/// </summary>
		protected internal virtual int SpellCheckerErrorMarkerHeight
		{
			get
			{
				return 0;
			}
		}

        #endregion SpellCheckerErrorMarkerHeight
        
        #endregion // InternalSpellCheck

        #region OnFormActivate

        /// <summary>
		/// Invokes OnFormActivate.
		/// </summary>
		private void OnFormActivate( object sender, EventArgs e )
		{
			this.OnFormActivate( e );
		}

		/// <summary>
		/// Called when the parent form is activated.
		/// </summary>
		/// <param name="e"></param>
		protected internal void OnFormActivate( EventArgs e )
		{
			// mainElement is checked here, but ControlUIElement is the one marked dirty, matching
			// the EnterEditMode check.
			if ( null != this.mainElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // OnFormActivate

		#region OnFormDeactivate

		/// <summary>
		/// Invokes OnFormDeactivate.
		/// </summary>
		private void OnFormDeactivate( object sender, EventArgs e )
		{
			this.OnFormDeactivate( e );
		}

		/// <summary>
		/// Called when the parent form is deactivated.
		/// </summary>
		/// <param name="e"></param>
		protected internal void OnFormDeactivate( EventArgs e )
		{
			if ( null != this.mainElement )
				this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // OnFormDeactivate

		#region Appearance

		/// <summary>
		/// Specifies appearance for the UltraTextEditor.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use the Appearance object to customize the look of your UltraTextEditor.</p>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_UltraTextEditor_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.controlAppearance )
				{
					this.controlAppearance = new AppearanceHolder( );
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every access so the holder follows the current
				// Appearances collection.
				this.controlAppearance.Collection = this.Appearances;

				return this.controlAppearance.Appearance;
			}
			set
			{
				if ( null == this.controlAppearance ||
					! this.controlAppearance.HasAppearance || 
					value != this.controlAppearance.Appearance )
				{
					if ( null == this.controlAppearance )
					{
						this.controlAppearance = new AppearanceHolder( );
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlAppearance.Collection = this.Appearances;

					this.controlAppearance.Appearance = value;					

					// This notification is used for serialization.
					//
					this.NotifyPropChange( PropertyID.Appearance );

					this.ControlUIElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns true if an instance of <see cref="Appearance"/> has been created.
		/// </summary>
		/// <remarks>
		/// <p class="body">When JITA is in use, all level objects and the main Appearance object are immediately instantiated since creation is required in order to track changes made in the Appearance property pages.</p>
		/// </remarks>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance 
		{
			get
			{ 
				return null != this.controlAppearance; 
			}
		}

		/// <summary>
		/// Returns a boolean if anything has changed in the appearance collection.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.controlAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance to the default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				// Checked before the reset, while the font and image settings can still be read,
				// to decide whether the height must be measured again.
				bool requireAutoSizeControl = this.Appearance.ShouldSerializeFontData( )
					|| null != this.Appearance.Image;

				// reset the key
				this.controlAppearance.Reset( );

				if ( requireAutoSizeControl )
					this.AutoSizeControl( );

				this.ControlUIElement.DirtyChildElements( );
				// notify the change
				this.NotifyPropChange( PropertyID.Appearance );
			}
		}

		/// <summary>
		/// Returns the object that implements the PropChangeEventHandler corresponding to the appearance object. This is required for JITA.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{ 
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Resolves the appearance and the requested properties
		/// </summary>
		/// <param name="appearance">The Appearance to resolve</param>
		/// <param name="requestedProps">The Appearance Properties to resolve</param>
		public void ResolveAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, false );
		}

		/// <summary>
		/// Resolves the appearance and the requested properties
		/// </summary>
		/// <param name="appearance">The Appearance to resolve</param>
		/// <param name="requestedProps">The Appearance Properties to resolve</param>
		/// <param name="includeNullTextAppearance">True to include the NullTextAppearance.</param>
		public void ResolveAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, bool includeNullTextAppearance )
		{
			if ( includeNullTextAppearance && this.HasNullTextAppearance )
				this.NullTextAppearance.MergeData( ref appearance, ref requestedProps );

			ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );
			UIRole role = StyleUtils.GetMainRole( this );

			// Use the highlight role state for hottracking and the ReadOnlyAppearance
			// role state when ReadOnly.
			//
			if ( ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter ) && null != role )
			{
				if ( StyleUtils.IsHottracking( this ) )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Highlight );

				if ( this.ReadOnly )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.ReadOnlyAppearance );
			}

			if ( resolutionOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );	

			if ( this.HasAppearance && resolutionOrder.UseControlInfo )
				this.Appearance.MergeData( ref appearance, ref requestedProps);

			if ( resolutionOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			// The defaults below are used only for properties that are requested and still unset.
			// Each one is removed from the request once filled.
			if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0
				&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
			if ( ( requestedProps & AppearancePropFlags.TextHAlign )  != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left ;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.TextVAlign )  != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle ;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageHAlign )  != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left ;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageVAlign )  != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle ;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}		

		internal void ResolveRemainingFontSettings( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Each font part still unresolved is resolved separately from the control level, so a
			// partly set font keeps the values it already has.
			if ( ( requestedProps & AppearancePropFlags.FontData )  != 0
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.FontData ) )
			{
				AppearancePropFlags tempFontFlag = AppearancePropFlags.FontData;
				this.ResolveControlAppearance( ref appData, ref tempFontFlag );
				requestedProps &= ~AppearancePropFlags.FontData;
			}
			if ( ( requestedProps & AppearancePropFlags.FontBold )  != 0
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.FontBold ) )
			{
				AppearancePropFlags tempFontFlag = AppearancePropFlags.FontBold;
				this.ResolveControlAppearance( ref appData, ref tempFontFlag );
				requestedProps &= ~AppearancePropFlags.FontBold;
			}
			if ( ( requestedProps & AppearancePropFlags.FontItalic )  != 0
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.FontItalic ) )
			{
				AppearancePropFlags tempFontFlag = AppearancePropFlags.FontItalic;
				this.ResolveControlAppearance( ref appData, ref tempFontFlag );
				requestedProps &= ~AppearancePropFlags.FontItalic;
			}
			if ( ( requestedProps & AppearancePropFlags.FontStrikeout )  != 0
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ) )
			{
				AppearancePropFlags tempFontFlag = AppearancePropFlags.FontStrikeout;
				this.ResolveControlAppearance( ref appData, ref tempFontFlag );
				requestedProps &= ~AppearancePropFlags.FontStrikeout;
			}
			if ( ( requestedProps & AppearancePropFlags.FontUnderline )  != 0
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
			{
				AppearancePropFlags tempFontFlag = AppearancePropFlags.FontUnderline;
				this.ResolveControlAppearance( ref appData, ref tempFontFlag );
				requestedProps &= ~AppearancePropFlags.FontUnderline;
			}
			if ( ( requestedProps & AppearancePropFlags.FontSizeDelta )  != 0
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.FontSizeDelta ) )
			{
				AppearancePropFlags tempFontFlag = AppearancePropFlags.FontSizeDelta;
				this.ResolveControlAppearance( ref appData, ref tempFontFlag );
				requestedProps &= ~AppearancePropFlags.FontSizeDelta;
			}
		}

		/// <summary>
		/// Resolves the appearance and the requested properties
		/// </summary>
		/// <param name="appData">The Appearance to resolve</param>
		/// <param name="requestedProps">The Appearance Properties to resolve</param>
		protected internal virtual void ResolveControlAppearance( ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			this.MergeAppearance( ref appData, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = this.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				// ForeColorDisabled gets the disabled color and is cleared from the request.
				appData.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0
				&& false == appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageBackground ) != 0
				&& false == appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
			{
				// Only update if the appearance didn't set the value.
				//
				if ( null == appData.ImageBackground )
					appData.ImageBackground = this.BackgroundImage;

				requestedProps &= ~AppearancePropFlags.ImageBackground;
			}

			// Unlike the branches above, this one runs only when Cursor has been set. It fills a
			// null cursor from the control.
			if ( ( requestedProps & AppearancePropFlags.Cursor ) != 0
				&& appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				if ( null == appData.Cursor )
					appData.Cursor = this.Cursor;

				requestedProps &= ~AppearancePropFlags.Cursor;
			}
		}

		internal void MergeAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolutionOrderInfo resolutionOrder = StyleUtils.GetResolutionOrder( this );
			UIRole role = StyleUtils.GetMainRole( this );

			if ( ( resolutionOrder.UseStyleBefore || resolutionOrder.UseStyleAfter ) && null != role )
			{
				if ( StyleUtils.IsHottracking( this ) )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Highlight );

				if ( this.ReadOnly )
					role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.ReadOnlyAppearance );
			}

			if ( resolutionOrder.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( this.HasAppearance && resolutionOrder.UseControlInfo )
				this.Appearance.MergeData( ref appearance, ref requestedProps );

			if ( resolutionOrder.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		}

		#endregion

        #region NullTextAppearance

		/// <summary>
		/// The NullText appearance which is displayed when the editor's Value is null and 
		/// the NullText property is not empty and NullPromptAppearance is not set.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_UltraTextEditor_P_NullTextAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase NullTextAppearance
		{
			get
			{
				if ( null == this.controlNullTextAppearance )
				{
					this.controlNullTextAppearance = new AppearanceHolder( );
					this.controlNullTextAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.controlNullTextAppearance.Collection = this.Appearances;
				}

				this.controlNullTextAppearance.Collection = this.Appearances;

				return this.controlNullTextAppearance.Appearance;
			}
			set
			{
				if ( null == this.controlNullTextAppearance ||
					! this.controlNullTextAppearance.HasAppearance || 
					value != this.controlNullTextAppearance.Appearance )
				{
					if ( null == this.controlNullTextAppearance )
					{
						this.controlNullTextAppearance = new AppearanceHolder( );
						this.controlNullTextAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlNullTextAppearance.Collection = this.Appearances;

					this.controlNullTextAppearance.Appearance = value;					

					// This notification is used for serialization.
					//
					this.NotifyPropChange( PropertyID.NullTextAppearance );

					this.ControlUIElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns true if NullTextAppearance property was set so a NullTextAppearance object was created.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasNullTextAppearance 
		{
			get { return null != this.controlNullTextAppearance; }
		}

		/// <summary>
		/// Returns a boolean if anything has changed in the appearance collection.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNullTextAppearance()
		{
			return this.HasNullTextAppearance && this.controlNullTextAppearance.ShouldSerialize( );
		}
        
		/// <summary>
		/// Resets the appearance to the default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullTextAppearance( )
		{
			if ( this.HasNullTextAppearance )
			{
				bool requireAutoSizeControl = this.NullTextAppearance.ShouldSerializeFontData( )
					|| null != this.NullTextAppearance.Image;

				// reset the key
				this.controlNullTextAppearance.Reset( );

				if ( requireAutoSizeControl )
					this.AutoSizeControl( );

				this.ControlUIElement.DirtyChildElements( );
				// notify the change
				this.NotifyPropChange( PropertyID.NullTextAppearance );
			}
		}

		#endregion NullTextAppearance

        #region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when an attribute of the nested subobject of this object has been changed.
		/// </summary>
		/// <param name="propChangeInfo">Change information, including the object that fired the notification and the property that changed.</param>
		/// <remarks>
		/// <p class="body">OnSubObjectPropChanged, when overridden in a derived class, should be called by the derived class when a subobject’s attribute changes through the PropChange notification. The method's information is passed to the PropChange event handler. </p>
		/// </remarks>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Changes are ignored until the control has been created.
			if ( base.Created )
			{
				// Apply changes to the text box if it's already in edit mode.
				//
				if ( this.IsInEditMode )
					this.ApplyTextBoxAppearance( propChangeInfo );

				if ( propChangeInfo.FindPropId( AppearancePropIds.FontData ) != null 
					|| propChangeInfo.FindPropId( AppearancePropIds.Image ) != null )
					this.AutoSizeControl( );

				this.ControlUIElement.DirtyChildElements( true );

				// If AutoSize is turned on, then size the control according to the new font.
				//
				if ( this.autoSize )
				{
					// The cast assumes the changed property is an appearance id. Together with the
					// check above, auto sizing can run twice for one change.
					if ( (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData 
						|| (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.Image )
						this.AutoSizeControl( );
				}

				if ( propChangeInfo.PropId is AppearancePropIds )
				{
					if ( propChangeInfo.Source == this.Appearance )
						this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );
					else if ( propChangeInfo.Source == this.NullTextAppearance )
						this.NotifyPropChange( PropertyID.NullTextAppearance, propChangeInfo );
				}

				// Synchronize the backcolor with any appearance backcolor changes.
				//
				if ( this.HasAppearance && this.controlAppearance.RootAppearance == propChangeInfo.Source )
					this.SyncBackColor( );
			}
		}

		#endregion // OnSubObjectPropChanged

        #region PropChange Notifications

		/// <summary>
		/// Event handler for PropChange notifications.
		/// </summary>
		protected Infragistics.Win.PropertyChangedEventHandler PropertyChangedHandler
		{
			get
			{
				if ( null == this.propChangedEventHandler )
					this.propChangedEventHandler = new Infragistics.Win.PropertyChangedEventHandler( this.OnPropChanged );

				return this.propChangedEventHandler;
			}
		}

		private void OnPropChanged( object sender, Infragistics.Win.PropertyChangedEventArgs args )
		{
			this.OnPropChanged( args );
		}

		/// <summary>
		/// Raises the <see cref="PropChangeNotification"/> event.
		/// </summary>
		/// <param name="args">A <see cref="PropertyChangedEventArgs"/> instance that contains the event data</param>
		protected virtual void OnPropChanged( Infragistics.Win.PropertyChangedEventArgs args )
		{
			PropertyID propId = (PropertyID)args.ChangeInfo.PropId;

			// If it's appearance, apply the appearance changed to our editor control.
			//
			if ( this.IsInEditMode && PropertyID.Appearance == propId )
				this.ApplyTextBoxAppearance( args.ChangeInfo );
			
			// Any of these properties can change what is drawn, so the child elements are rebuilt.
			if ( PropertyID.CharacterCasing == propId
				|| PropertyID.HideSelection == propId
				|| PropertyID.MaxLength == propId
				|| PropertyID.ReadOnly == propId
				|| PropertyID.AcceptsTab    == propId
				|| PropertyID.SelectionLength == propId
				|| PropertyID.SelectionStart == propId
				|| PropertyID.Value == propId
				|| PropertyID.Text == propId
				)
			{
				this.ControlUIElement.DirtyChildElements( true );
			}
			
			// Color model and display style are used in cached style values, which are discarded.
			if ( PropertyID.ColorModel == propId || PropertyID.DisplayStyle == propId )
				StyleUtils.DirtyCachedPropertyVals( this );

			if ( PropertyID.ReadOnly == propId && this.ControlEditor.IsInEditMode )
				((TextBoxBase)this.ControlEditor.TextBox).ReadOnly = this.ReadOnly;
		}

		#endregion // PropChange Notifications

        #region Event Raising Methods

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
		protected internal virtual void FireValueChanged( EventArgs e ) 
		{
			EventHandler handler = (EventHandler)this.Events[ EVENT_VALUECHANGED ];
			
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the BeforeEnterEditMode event.
		/// </summary>
		/// <param name="e">A <see cref="CancelEventArgs"/> instance that contains the event data.</param>
		protected internal virtual void FireBeforeEnterEditMode( CancelEventArgs e ) 
		{
			CancelEventHandler handler = (CancelEventHandler)this.Events[ EVENT_BEFOREENTEREDITMODE ];
			
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the BeforeExitEditMode event.
		/// </summary>
		/// <param name="e">A <see cref="BeforeExitEditModeEventArgs"/> instance that contains the event data.</param>
		protected internal virtual void FireBeforeExitEditMode( BeforeExitEditModeEventArgs e ) 
		{
			BeforeExitEditModeEventHandler handler = (BeforeExitEditModeEventHandler)this.Events[ EVENT_BEFOREEXITEDITMODE ];
			
			if ( null == handler )
				return;

			handler( this, e );

			if ( ! e.Cancel )
				return;

			// For custom focus implementations, the OnLeave method may not get called
			// when the focus is taken off the control.
			//
			if ( null != EmbeddableEditorBase.pendingCanceledEditModeControl 
				&& EmbeddableEditorBase.pendingCanceledEditModeControl != this )
			{
				e.Cancel = false;
				return;
			}

			EmbeddableEditorBase.pendingCanceledEditModeControl = this;
			// Select is posted so focus returns to this control after the focus change under way
			// finishes.
			if ( ! this.Disposing && ! this.IsDisposed && this.IsHandleCreated )
				this.BeginInvoke( new MethodInvoker( this.Select ) );
		}

		/// <summary>
		/// Raises the AfterEnterEditMode event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
		protected internal virtual void FireAfterEnterEditMode( EventArgs e ) 
		{
			EventHandler handler = (EventHandler)this.Events[ EVENT_AFTERENTEREDITMODE ];
			
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the AfterExitEditMode event.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> instance that contains the event data.</param>
		protected internal virtual void FireAfterExitEditMode( EventArgs e ) 
		{
			EventHandler handler = (EventHandler)this.Events[ EVENT_AFTEREXITEDITMODE ];
			
			if ( null != handler )
				handler( this, e );
		}
        
        #endregion // Event Raising Methods
        
        #region Event Handlers and Handler Properties

        #region Event Handler properties

		/// <summary>
		/// Returns the EventHandler corresponding to the Value Changed event. This property is required for enabling JITA of event firing.
		/// </summary>
		protected EventHandler ValueChangedEventHandler
		{
			get
			{
				if (this.valueChangedEventHandler == null)
					this.valueChangedEventHandler = new EventHandler (this.OnValueChanged);

				return this.valueChangedEventHandler;
			}
		}
		/// <summary>
		/// Returns the EventHandler corresponding to the Before Enter Edit Mode event. This property is required for enabling JITA of event firing.
		/// </summary>
		protected CancelEventHandler BeforeEnterEditModeEventHandler
		{
			get
			{
				if (this.beforeEnterEditModeEventHandler == null)
					this.beforeEnterEditModeEventHandler = new CancelEventHandler (this.OnBeforeEnterEditMode);

				return this.beforeEnterEditModeEventHandler;
			}
		}
		/// <summary>
		/// Returns the EventHandler corresponding to the Before Exit Edit Mode event. This property is required for enabling JITA of event firing.
		/// </summary>
		protected BeforeExitEditModeEventHandler BeforeExitEditModeEventHandler
		{
			get
			{
				if ( null == this.beforeExitEditModeEventHandler )
					this.beforeExitEditModeEventHandler = new Infragistics.Win.BeforeExitEditModeEventHandler (this.OnBeforeExitEditMode);

				return this.beforeExitEditModeEventHandler;
			}
		}

		/// <summary>
		/// Returns the EventHandler corresponding to the After Enter Edit Mode event. This property is required for enabling JITA of event firing.
		/// </summary>
		protected EventHandler AfterEnterEditModeEventHandler
		{
			get
			{
				if ( null == this.afterEnterEditModeEventHandler )
					this.afterEnterEditModeEventHandler = new EventHandler (this.OnAfterEnterEditMode);

				return this.afterEnterEditModeEventHandler;
			}
		}

		/// <summary>
		/// Returns the EventHandler corresponding to the After Exit Edit Mode event. This property is required for enabling JITA of event firing.
		/// </summary>
		protected EventHandler AfterExitEditModeEventHandler
		{
			get
			{
				if ( null == this.afterExitEditModeEventHandler )
					this.afterExitEditModeEventHandler = new EventHandler( this.OnAfterExitEditMode);

				return this.afterExitEditModeEventHandler;
			}
		}

		#endregion // Event Handler properties

        #region Event Handlers

		private void OnValueChanged( object sender, EventArgs args )
		{
			this.OnValueChanged( args );
		}

		/// <summary>
		/// Invoked when the value is changed
		/// </summary>
		protected virtual void OnValueChanged( EventArgs args )
		{
			string currDisplayText = this.ControlEditor.CurrentEditText;

			object val = this.ControlEditor.Value;
			string str = this.GetText( );

			try
			{
				if ( null != val )
				{
					// If the editor returned and empty string and its allowed 
					// mark the value as null
					if ( val.ToString() == string.Empty && this.Nullable )
						this.SetText( null);
					else
						this.SetText(val.ToString());
				}
				else
				{
					this.SetText(NullText);
				}
			}
			finally
			{
				// Notify text values that the text has changed.
				if ( null != val && val.ToString() != str )
				{
					// Changes made by setting Text do not count as user changes.
					if ( ! this.methodInProgressFlags.inTextPropertySet )
						this.Modified = true;

					// Update the underlying win control as well.
					//
					this.OnTextChanged( EventArgs.Empty );

					this.FireValueChanged( args );
				}
			}
		}

		private void OnBeforeEnterEditMode( object sender, CancelEventArgs args )
		{
			this.OnBeforeEnterEditMode( args );
		}

		/// <summary>
		/// Invoked before entering the edit mode.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnBeforeEnterEditMode( CancelEventArgs args )
		{
            // Don't enter edit mode if the previous enter edit mode got canceled.
            //
            if ( this.useBaseFocused && this.hasCancelledEnterEditMode )
            {
                args.Cancel = true;
                return;
            }

			this.FireBeforeEnterEditMode( args );

            // Set the hasCancelledEnterEditMode flag if the enter edit mode it canceled.
            //
            if ( args.Cancel )
                this.hasCancelledEnterEditMode = true;
		}

		private void OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs args )
		{
			this.OnBeforeExitEditMode( args );
		}

		/// <summary>
		/// Invoked before exiting edit mode
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnBeforeExitEditMode( BeforeExitEditModeEventArgs args )
		{
			// If we are always in edit mode then don't allow it to exit.
			//
			if ( this.AlwaysInEditMode )
			{
				args.Cancel = true;
				return;
			}
			
			// Cache the selection information so we can use it later. Otherwise selection information
			// will be lost for virtual mode.
			//
			if ( this.ControlEditor.SupportsSelectableText )
			{
				this.cachedSelStart = this.ControlEditor.SelectionStart;
				this.cachedSelLength = this.ControlEditor.SelectionLength;
			}

			this.FireBeforeExitEditMode( args );
		}

		private void OnAfterEnterEditMode( object sender, EventArgs args )
		{
			this.OnAfterEnterEditMode( args );
		}

		/// <summary>
		/// Invoked after entering edit mode
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnAfterEnterEditMode( EventArgs args )
		{
			// The text box uses the control's HideSelection only when AlwaysInEditMode is on. In
			// other cases it is set elsewhere.
			if ( this.AlwaysInEditMode  &&  ( ((TextBoxBase)this.ControlEditor.TextBox).HideSelection != this.hideSelection ) )
				((TextBoxBase)this.ControlEditor.TextBox).HideSelection = this.hideSelection;

			// Update the accessible name of the editor to match the control's name.
			//
			((Control)this.ControlEditor.TextBox).AccessibleName = this.AccessibilityObject.Name;

            this.Update();

			this.FireAfterEnterEditMode( args );
		}

		private void OnAfterExitEditMode( object sender, EventArgs args )
		{
			this.OnAfterExitEditMode( args );
		}

		/// <summary>
		/// Invoked after exiting edit mode
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnAfterExitEditMode( EventArgs args )
		{
			this.FireAfterExitEditMode( args );
		}

        #endregion // Event Handlers

        #endregion // Event Handlers and Handler Properties
        
        #region Key Event Handling

		#region EditorKeyDownEventHandler Property

		/// <summary>
		/// KeyDownEventHandler for editor.
		/// </summary>
		protected KeyEventHandler EditorKeyDownEventHandler
		{
			get
			{
				if ( null == this.editorKeyDownEventHandler )
					this.editorKeyDownEventHandler = new KeyEventHandler( this.OnEditorKeyDown );

				return this.editorKeyDownEventHandler;
			}
		}

		#endregion // EditorKeyDownEventHandler Property

		#region EditorKeyPressEventHandler Property

		/// <summary>
		/// KeyPressEventHandler for editor.
		/// </summary>
		protected KeyPressEventHandler EditorKeyPressEventHandler
		{
			get
			{
				if ( null == this.editorKeyPressEventHandler )
					this.editorKeyPressEventHandler = new KeyPressEventHandler( this.OnEditorKeyPress );

				return this.editorKeyPressEventHandler;
			}
		}

		#endregion // EditorKeyPressEventHandler Property

		#region EditorKeyUpEventHandler Property

		/// <summary>
		/// KeyUpEventHandler for editor.
		/// </summary>
		protected KeyEventHandler EditorKeyUpEventHandler
		{
			get
			{
				if ( null == this.editorKeyUpEventHandler )
					this.editorKeyUpEventHandler = new KeyEventHandler( this.OnEditorKeyUp );

				return this.editorKeyUpEventHandler;
			}
		}

		#endregion // EditorKeyUpEventHandler Property

		#region OnEditorKeyDown

		private void OnEditorKeyDown( object sender, KeyEventArgs args )
		{
			this.OnEditorKeyDown( args );
		}

		/// <summary>
		/// Invoked keys are pressed down in editor.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnEditorKeyDown( KeyEventArgs args )
		{
			// First call the user's key down event handler if they have one
			this.OnKeyDown( args );

			if ( args.Handled )
				return;

			// Tab key passes through
			//
			bool isTab = args.KeyData == Keys.Tab 
				|| ( args.KeyData == (Keys.LButton | Keys.Back | Keys.Shift) );

			if( isTab )
			{
				EditorWithText editControl = this.ControlEditor;
				if ( this.IsMultiline && this.GetAcceptsTab( ) )
				{
					// Multiline editors that accept tabs keep the key.
					//
					return;
				}

				// If we are in edit mode we have to attempt to exit it first.
				// Only bother do this if we are not AlwaysInEditMode
				//
				if ( editControl.IsInEditMode && ! this.alwaysInEditMode  && ! this.ControlEditor.ExitEditMode( false, true ) )
					return;

				// Avoid entering edit mode when the user wants to set the focus to another control.
				this.dontEnterEditModeOnFocus = true;
				try
				{
					// focus the wrapper object
					bool suceeded = this.Focus( );

					if ( ! suceeded )
						return;

					// We want to try and take focus away from the control to try to trigger validating event
					// so let the wrapper control process the dialog key
					//
					args.Handled = this.ProcessDialogKey( args.KeyData );

					// If the focus did not get taken off of us, try to focus
					// our embedded control like we do when we get focus.
					//
					if ( this.Focused )
						this.OnGotFocusHelper( );
				}
				finally
				{
					this.dontEnterEditModeOnFocus = false;
				}
			}
			else
			{	
				// Otherwise forward the keys to the editor.
				IEmbeddableTextBoxListener editor = this.ControlEditor;
				// Every key other than Tab and Shift+Tab is passed on to the editor's text box
				// listener.
				editor.OnKeyDown( args );
			}
		}

		#endregion // OnEditorKeyDown

		#region OnEditorKeyPress

		private void OnEditorKeyPress( object sender, KeyPressEventArgs args )
		{
			this.OnEditorKeyPress( args );
		}

		/// <summary>
		/// Invoked when editor's key pressed event fires.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnEditorKeyPress( KeyPressEventArgs args )
		{
			// First call the user's key event handler if they have one
			this.OnKeyPress( args );
		}

		#endregion // OnEditorKeyPress

		#region OnEditorKeyUp

		private void OnEditorKeyUp( object sender, KeyEventArgs args )
		{
			this.OnEditorKeyUp( args );
		}

		/// <summary>
		/// Invoked when editor's key up event fires.
		/// </summary>
		/// <param name="args"></param>
		protected virtual void OnEditorKeyUp( KeyEventArgs args )
		{
			// First call the user's key event handler if they have one
			this.OnKeyUp( args );
		}

		#endregion // OnEditorKeyUp

		#endregion

		#region Editor Mouse Events

		#region EditorMouseDownEventHandler property

		/// <summary>
		/// Event handler property for editor mouse down event.
		/// </summary>
		protected EmbeddableMouseDownEventHandler EditorMouseDownEventHandler
		{
			get
			{
				if ( null == this.editorMouseDownEventHandler )
					this.editorMouseDownEventHandler = new EmbeddableMouseDownEventHandler( this.OnEditorMouseDown );

				return this.editorMouseDownEventHandler;
			}
		}

		#endregion // EditorMouseDownEventHandler property

		#region EditorMouseUpEventHandler property

		/// <summary>
		/// Event handler property for editor mouse up event.
		/// </summary>
		protected EmbeddableMouseEventHandler EditorMouseUpEventHandler
		{
			get
			{
				if ( null == this.editorMouseUpEventHandler )
					this.editorMouseUpEventHandler = new EmbeddableMouseEventHandler( this.OnEditorMouseUp );

				return this.editorMouseUpEventHandler;
			}
		}

		#endregion // EditorMouseUpEventHandler property

		#region OnEditorMouseDown

		private void OnEditorMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			try
			{
				// Set this flag here otherwise the base (EmbeddableUIElementBase) will launch into its mouse processing.
				//
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				// Reset this.
				//
				this.bypassMouseHandlingValue = false;
			}
		}

		#endregion // OnEditorMouseDown

		#region OnEditorMouseUp

		private void OnEditorMouseUp( object sender, EmbeddableMouseEventArgs e )
		{
			try
			{
				// Set this flag here otherwise the base (EmbeddableUIElementBase) will launch into its mouse processing.
				//
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				// Reset this.
				//
				this.bypassMouseHandlingValue = false;
			}
		}

		#endregion OnEditorMouseUp

		#region HookIntoEditorMouseEvents

		internal void HookIntoEditorMouseEvents( EmbeddableUIElementBase element )
		{
			element.MouseDown += this.EditorMouseDownEventHandler;
			element.MouseUp   += this.EditorMouseUpEventHandler;
		}

		#endregion // HookIntoEditorMouseEvents

		#region UnhookFromEditorMouseEvents

		internal void UnhookFromEditorMouseEvents( EmbeddableUIElementBase element )
		{
			element.MouseDown -= this.EditorMouseDownEventHandler;
			element.MouseUp   -= this.EditorMouseUpEventHandler;
		}

		#endregion // UnhookFromEditorMouseEvents

		#region BypassMouseHandling

		internal bool BypassMouseHandling
		{
			get { return this.bypassMouseHandlingValue; }
		}

		#endregion // BypassMouseHandling

        #endregion // Editor Mouse Events

		#region Selection Restoring

		internal virtual void RestorePreviousSelection( )
		{
			if ( this.ControlEditor.SupportsSelectableText && this.ControlEditor.IsInEditMode )
			{
				// The cached values are read into the setters, which skip negative or unchanged
				// values.
				this.SelectionStart = this.cachedSelStart;
				this.SelectionLength = this.cachedSelLength;
			}
		}

		#endregion // Selection Restoring

		#region Native Win Messages Interception

		#region CreateSubclasser

		/// <summary>
		/// Creating the subclasser needs unmanaged-code permission. If the assert is refused, the
		/// SecurityException is swallowed and the control runs without answering edit-box messages.
		/// </summary>
		private void CreateSubclasser( )
		{
			try
			{
				SecurityPermission permission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				if ( Infragistics.Win.Utilities.CanAssert )
					permission.Assert( );

				this.CreateSubclasserUnsafe( );
			}
			catch ( SecurityException )
			{
			}
		}

		private void CreateSubclasserUnsafe( )
		{
			this.nativeWindow = new TextEditorControlBaseNativeWindow( this );
		}

		#endregion // CreateSubclasser
        
		#region TextEditorControlBaseNativeWindow

		[SecurityPermission( SecurityAction.LinkDemand,  Flags = SecurityPermissionFlag.UnmanagedCode )]
		[SecurityPermission( SecurityAction.InheritanceDemand,  Flags = SecurityPermissionFlag.UnmanagedCode )]
		private class TextEditorControlBaseNativeWindow : NativeWindow
		{
			private TextEditorControlBase control;

			internal TextEditorControlBaseNativeWindow( TextEditorControlBase control )
			{
				this.control = control;

				// If the handle already exists, attach to it now. Otherwise wait for HandleCreated
				// to fire.
				if ( control.IsHandleCreated )
					this.AssignHandle( control.Handle );
				else
					control.HandleCreated += new EventHandler( this.control_HandleCreated );
			}

			private Message ForwardMessageToTextBox( Message msg )
			{
				EditorWithText editor = this.control.InternalEditor as EditorWithText;
				TextBox tbox = editor.TextBox;

				msg.Result = Infragistics.Win.NativeWindowMethods.SendMessageApi( tbox.Handle, msg.Msg, msg.WParam, msg.LParam );

				return msg;
			}

			private TextUIElement GetTextUIElement( )
			{
				UIElement controlUIElement = this.control.ControlUIElement;
				EmbeddableUIElementBase focusableUIElement 
					= null != controlUIElement ? controlUIElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase : null;

				TextUIElement textUIElement = null != focusableUIElement
					? focusableUIElement.GetDescendant( typeof( TextUIElement ) ) as TextUIElement : null;

				return textUIElement;
			}

			private int GetFirstLastLineCaretPosition( TextUIElement textUIElement, int caretPosition, bool first )
			{
				int lineNumber = textUIElement.GetLineNumber( caretPosition );
				return this.GetFirstLastLineCaretPosition( textUIElement, caretPosition, lineNumber, first );
			}

			private int GetFirstLastLineCaretPosition( TextUIElement textUIElement, int caretPosition, int targetLineNumber, bool first )
			{
				int ret = caretPosition;

				// Walk the caret one position at a time while it stays on the target line. Going
				// backwards finds the first position on the line, going forwards finds one past
				// the last.
				for ( int i = targetLineNumber; i == targetLineNumber && caretPosition >= 0; i = textUIElement.GetLineNumber( caretPosition ) )
				{
					if ( first )
					{
						ret = caretPosition;
						caretPosition--;
					}
					else
					{
						caretPosition++;
						ret = caretPosition;
					}

					// Stop at either end of the text so that GetLineNumber is never asked about a
					// position outside it.
					if ( caretPosition < 0 || caretPosition >= textUIElement.Text.Length )
						break;
				}

				// Clamp the result into [0, text length]. The forward walk can step one position
				// past the end.
				if ( first )
					ret = Math.Max( ret, 0 );
				else
					ret = Math.Min( ret, textUIElement.Text.Length );

				return ret;
			}

			private int GetLineLength( TextUIElement textUIElement, int caretPosition, int lineNumber )
			{
				int startOfLine, endOfLine;
				return this.GetLineLength( textUIElement, caretPosition, lineNumber, out startOfLine, out endOfLine );
			}

			private int GetLineLength( TextUIElement textUIElement, int caretPosition, int lineNumber, out int startOfLine, out int endOfLine )
			{
				startOfLine = this.GetFirstLastLineCaretPosition( textUIElement, caretPosition, lineNumber, true );
				endOfLine = this.GetFirstLastLineCaretPosition( textUIElement, caretPosition, lineNumber, false );

				// The length is end minus start, so it includes any line-break characters that end
				// the line. The EM_LINELENGTH case removes them where it needs to.
				return endOfLine - startOfLine;
			}

			protected override void WndProc( ref Message msg )
			{
				// Only message ids that appear in the WindowMessages enumeration are looked at
				// here. Every other message goes straight to the base WndProc at the end of the
				// method.
				if ( Enum.IsDefined( typeof( Infragistics.Win.NativeWindowMethods.WindowMessages ), msg.Msg ) )
				{
					// When in edit mode forward all messages to the internal TextBox object.
					// 
					if ( this.control.IsInEditMode )
					{
						msg = this.ForwardMessageToTextBox( msg );

						// Bail out as we've handled it.
						// 
						return;
					}

					switch ( (Infragistics.Win.NativeWindowMethods.WindowMessages)msg.Msg )
					{
                        case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETSEL:
						{
							int startPos, endPos;
							if ( this.control.ControlEditor.SupportsSelectableText )
							{
								startPos = this.control.SelectionStart;
								endPos = startPos + this.control.SelectionLength;
							}
							else
								startPos = endPos = 0;

							if ( IntPtr.Zero != msg.WParam )
								Marshal.WriteInt32( msg.WParam, startPos );

							if ( IntPtr.Zero != msg.LParam )
								Marshal.WriteInt32( msg.LParam, endPos );

							// Packs both positions into one result, start in the low 16 bits and
							// end in the high 16 bits, the way an edit box answers this message.
							// Example: start 3, end 7 gives 3 + (7 << 16) = 458755. Positions
							// above 65535 do not fit in their half of the packed value; the
							// pointer outputs written above still carry the full values.
							msg.Result = new IntPtr( startPos + ( endPos << 16 ) );

							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_SETSEL:
						{
							int nStart = (int)msg.WParam.ToInt64( );
							int nEnd = (int)msg.LParam.ToInt64( );

							// Start 0 with end -1 means select everything, and a start of -1 means
							// remove the selection. Any other pair is treated as a range whose
							// ends may come in either order.
							if ( 0 == nStart && -1 == nEnd )
								this.control.SelectAll( );
							else if ( -1 == nStart )
								this.control.SelectionLength = 0;
							else
							{
								// Swap the ends so the length below is never negative. Example:
								// (8, 2) becomes start 2 with length 6.
								if ( nStart > nEnd )
								{
									int col = nStart;
									nStart = nEnd;
									nEnd = col;
								}

								this.control.SelectionStart = nStart;
								this.control.SelectionLength = nEnd - nStart;
							}
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.WM_CLEAR:
						{
							// Setting SelectedText to null deletes the selection. The setter
							// replaces the selected range with nothing and adds nothing to the
							// cached start.
							if ( this.control.CanSetText )
								this.control.SelectedText = null;
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_REPLACESEL:
						{
							// When text cannot be set, or the editor has no selectable text, break
							// lets the base WndProc handle the message.
							if ( !this.control.CanSetText )
								break;

							// Only support for single line editors.
							EditorWithText editorWithText = this.control.InternalEditor as EditorWithText;
							if ( !editorWithText.SupportsSelectableText )
								break;

							IntPtr pStr = msg.LParam;

							// The replacement string is read from the pointer in LParam using the
							// platform's default character set.
							string str = Marshal.PtrToStringAuto( pStr );

							this.control.SelectedText = str;
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_LINEFROMCHAR:
						{
							TextUIElement textUIElement = this.GetTextUIElement( );
							if ( null == textUIElement )
								break;

							IntPtr p = msg.WParam;
							int caretPosition = (int)p.ToInt64( );
							if ( -1 == caretPosition )
								caretPosition = this.control.SelectionStart;

							msg.Result = new IntPtr( textUIElement.GetLineNumber( caretPosition ) );
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_LINELENGTH:
						{
							IntPtr p = msg.WParam;
							int caretPosition = (int)p.ToInt64( );

							int textLength = this.control.Text.Length;
							// A position past the end of the text gives a length of 0, and no text
							// element is needed for that answer.
							if ( caretPosition > textLength )
							{
								msg.Result = IntPtr.Zero;
								return;
							}

							TextUIElement textUIElement = this.GetTextUIElement( );
							if ( null == textUIElement )
								break;

							int lineLength = 0;
							int startOfLine = -1, endOfLine = -1;
							// With a position of -1 the answer comes from the current selection
							// instead. It adds up the lengths of every line the selection touches,
							// then takes away the selected characters and the trailing line break.
							if ( -1 != caretPosition )
							{
								int lineNumber = textUIElement.GetLineNumber( caretPosition );
								lineLength = this.GetLineLength( textUIElement, caretPosition, lineNumber, out startOfLine, out endOfLine );
							}
							else
							{
								int selStart = this.control.SelectionStart;
								int selLength = this.control.SelectionLength;

								int selStartLineNumber = textUIElement.GetLineNumber( selStart );
								int selEndLineNumber = 0 == selLength ? selStartLineNumber 
									: textUIElement.GetLineNumber( selStart + selLength );

								int curPos = selStart;
								for ( int lineNumber = selStartLineNumber; lineNumber <= selEndLineNumber; lineNumber++ )
								{
									int curLineLength = this.GetLineLength( textUIElement, curPos, lineNumber, out startOfLine, out endOfLine );
									lineLength += curLineLength;
									// Move to the first position of the next line, which is one
									// past the end of the line just measured.
									curPos = this.GetFirstLastLineCaretPosition( textUIElement, curPos, lineNumber, false ) + 1;
								}

								// Subtract of the selection length we added accidentally in the previous loop.
								//
								lineLength -= selLength;

								// This is reached only after the loop has run at least once. The
								// out values then hold the bounds of the last line, which is
								// checked for a trailing line break.
								if ( startOfLine > -1 || endOfLine > -1 )
								{
									string endOfLineText = textUIElement.Text.Substring( startOfLine, endOfLine - startOfLine );
									if ( endOfLineText.EndsWith( System.Environment.NewLine ) )
										lineLength -= System.Environment.NewLine.Length;
									else if ( endOfLineText.EndsWith( "\r" ) 
										|| endOfLineText.EndsWith( "\n" ) )
										lineLength--;
								}
							}

							msg.Result = new IntPtr( lineLength );
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETLINECOUNT:
						{
							TextUIElement textUIElement = this.GetTextUIElement( );
							if ( null == textUIElement )
								break;

							msg.Result = new IntPtr( textUIElement.GetLineCount( ) );
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_LINEINDEX:
						{
							UltraTextEditor utb = this.control as UltraTextEditor;
							// Only a multiline UltraTextEditor answers with a line start. Every
							// other control reports 0.
							if ( null == utb || ! utb.Multiline )
							{
								msg.Result = IntPtr.Zero;
								return;
							}

							IntPtr p = msg.WParam;
							int lineNumber = (int)p.ToInt64( );
							int caretPositionToSearch = -1;

							TextUIElement textUIElement = this.GetTextUIElement( );
							if ( null != textUIElement )
							{
								if ( -1 == lineNumber )
									lineNumber = textUIElement.GetLineNumber( this.control.SelectionStart );

								int lineCount = textUIElement.GetLineCount( );
								// A line number at or beyond the line count gives -1.
								if ( lineNumber >= lineCount )
								{
									msg.Result = new IntPtr( -1 );
									return;
								}

								int lowerBound = 0;
								int textLength = this.control.Text.Length;
								int upperBound = textLength - 1;
								int curLineNumber = -1;

								int searchPos = -1;
								// Binary search over character positions for any position on the
								// wanted line. This depends on line numbers never decreasing as
								// the position increases.
								while ( curLineNumber != lineNumber && lowerBound <= upperBound )
								{
									// Binary search.
									// 
									searchPos = lowerBound + ( upperBound - lowerBound ) / 2;
									curLineNumber = textUIElement.GetLineNumber( searchPos );

									if ( curLineNumber == lineNumber )
										break;
									else if ( curLineNumber < lineNumber )
										lowerBound = searchPos + 1;
									else
										upperBound = searchPos - 1;
								}

								// If the search ends without a match, or the text is empty,
								// control falls through to the base WndProc.
								if ( curLineNumber == lineNumber && searchPos >= 0 && searchPos < textLength )
								{
									// Once we find a char position that is on the line
									// we want, we search backwards until we find the 
									// first position on that line.
									// 
									caretPositionToSearch = this.GetFirstLastLineCaretPosition( textUIElement, searchPos, lineNumber, true );
									msg.Result = new IntPtr( caretPositionToSearch );

									return;
								}
							}

							break;
						}

						default:
						{
							break;
						}
					}
				}

				base.WndProc (ref msg);
			}

			private void control_HandleCreated( object sender, EventArgs e )
			{
                // Unhook after the first handle creation so the window is assigned only once and
                // this object is not kept alive by the control's event.
                this.control.HandleCreated -= new EventHandler(this.control_HandleCreated);
                this.AssignHandle(this.control.Handle);
			}
		}

		#endregion // TextEditorControlBaseNativeWindow
        
		#endregion // Native Win Messages Interception

		#endregion // Methods
	}
}
