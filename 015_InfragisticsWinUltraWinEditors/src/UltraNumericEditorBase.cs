using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	// ValidationErrorEventArgs is the one in Infragistics.Win (UltraWinEditors/ValidationErrorEventArgs.cs).

	#region UltraNumericEditorBase class

	/// <summary>
	/// Control used for editing numeric values.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraNumericEditorBase : 
		UltraWinEditorMaskedControlBase,
		IProvidesEmbeddableEditor
	{

		#region Member Variables

		private const UIElementBorderStyle defaultBorderStyle = UIElementBorderStyle.Default;
		private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const ButtonAlignment defaultSpinButtonAlignment = ButtonAlignment.Right;
		private const ButtonDisplayStyle defaultSpinButtonDisplayStyle = ButtonDisplayStyle.Never;
		private const UltraWinMaskedEdit.MaskMode defaultDataMode = UltraWinMaskedEdit.MaskMode.Raw;
		private const UltraWinMaskedEdit.MaskMode defaultDisplayMode = UltraWinMaskedEdit.MaskMode.IncludeBoth;
		private const UltraWinMaskedEdit.MaskMode defaultClipMode = UltraWinMaskedEdit.MaskMode.IncludeLiterals;
		private const UIElementButtonStyle defaultButtonStyle = UIElementButtonStyle.Default;
		private const char defaultPromptChar = '_';
		internal const int defaultTextPadding = 4;
		private static bool isValidating = false;

		/// <summary>
		/// The main element.
		/// </summary>
		protected UIElement mainElement;

		/// <summary>
		/// The embeddable editor owner used by this control.
		/// </summary>
		protected NumericEditorOwnerBase embeddableOwner;
		
		/// <summary>
		/// The border style of the control.
		/// </summary>
		private UIElementBorderStyle borderStyle;

		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private PropertyChangedEventHandler propChangedEventHandler;

		private EmbeddableElementDisplayStyle displayStyle;

		private ButtonAlignment spinButtonAlignment;

		private ButtonDisplayStyle spinButtonDisplayStyle;

		private UltraWinMaskedEdit.MaskMode   dataMode;

		private UltraWinMaskedEdit.MaskMode   displayMode          = defaultDisplayMode;
		private UltraWinMaskedEdit.MaskMode   clipMode             = defaultClipMode;
		private string	inputMask;

		/// <summary>
		/// The final value resulting from the current edit operation, which could be an invalid value.
		/// </summary>
		protected Object editorValue = 0;

		/// <summary>
		/// The last valid value that was discernible from the EditorWithMask.
		/// </summary>
		protected Object lastValidValue = 0;

		private IFormatProvider		formatProvider;
		private string				formatString;
		private char				promptChar = defaultPromptChar;
		
		private AppearanceHolder				controlAppearance;
		private AppearanceHolder				buttonAppearance;
		private UIElementButtonStyle			buttonStyle;
		private bool							firstDraw = true;


		private Color							backColorInternal = Color.Empty;
		private static readonly Object EVENT_VALUECHANGED           = new object();
		private static readonly Object EVENT_BEFOREENTEREDITMODE	= new object();
		private static readonly Object EVENT_BEFOREEXITEDITMODE		= new object();
		private static readonly Object EVENT_AFTERENTEREDITMODE		= new object();
		private static readonly Object EVENT_AFTEREXITEDITMODE		= new object();
		private static readonly Object EVENT_VALIDATIONFAILED		= new object();

		private Timer takeFocusTimer;		

		internal bool isProcessingEditorValueChanged;

		private Form parentForm;

		internal bool isMinValueExplicitlySet;

		/// <summary>
		/// True to tell OnLeave to ignore the LeaveEditingMode while the ValidationError event is being raised.
		/// </summary>
		private bool ignoreOnLeave; 

		private SpinButtonIntervalSettings spinButtonIntervalSettings;

		/// <summary>
		/// This is that Editor that will be used by this control.
		/// </summary>
		protected EmbeddableEditorBase embeddableEditor;

		/// <summary>
		/// Holds an editor instance used for editing when the control doesn't have 
		/// focus or to provide editing for an element in a grid.
		/// </summary>
		protected EmbeddableEditorBase embeddableEditorCopy;

		private EventHandler valueChangedEventHandler;

		#endregion Member Variables

		#region Events

        /// <summary>
        /// Occurs when the Value is changed.
        /// </summary>
        /// <seealso cref="UltraNumericEditorBase.ValidationError"/>
        [LocalizedDescription("LD_UltraNumericEditorBase_E_ValueChanged")]
        public event EventHandler ValueChanged
        {
            add { this.Events.AddHandler(EVENT_VALUECHANGED, value); }
            remove { this.Events.RemoveHandler(EVENT_VALUECHANGED, value); }
        }

		/// <summary>
		/// Occurs before the control enters edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_BeforeEnterEditMode")]
		public event CancelEventHandler BeforeEnterEditMode
		{
			add { this.Events.AddHandler(EVENT_BEFOREENTEREDITMODE, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREENTEREDITMODE, value); }
		}

		/// <summary>
		/// Occurs before the control exits edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_BeforeExitEditMode")]
		public event BeforeExitEditModeEventHandler BeforeExitEditMode
		{
			add { this.Events.AddHandler(EVENT_BEFOREEXITEDITMODE, value); }
			remove { this.Events.RemoveHandler(EVENT_BEFOREEXITEDITMODE, value); }
		}

		/// <summary>
		/// Occurs after the control has entered edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_AfterEnterEditMode")]
		public event EventHandler AfterEnterEditMode
		{
			add { this.Events.AddHandler(EVENT_AFTERENTEREDITMODE, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTERENTEREDITMODE, value); }
		}

		/// <summary>
		/// Occurs after the control has exited edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_AfterExitEditMode")]
		public event EventHandler AfterExitEditMode
		{
			add { this.Events.AddHandler(EVENT_AFTEREXITEDITMODE, value); }
			remove { this.Events.RemoveHandler(EVENT_AFTEREXITEDITMODE, value); }
		}

		/// <summary>
		/// Event handler for the ValidationError event.
		/// </summary>
		/// <seealso cref="UltraNumericEditorBase.ValidationError"/>
		public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);



		/// <summary>
		/// Occurs when the user attempts to leave the control if the Value does not fall within the MaxValue and MinValue.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This event will occur every time the control validates.
		/// By default, leaving the control will force validation.
		/// This means when the user attempts to leave the control this event will be fired.
		/// </para>
		/// <para class="body">
		/// The application can control the focus behavior by setting the RetainFocus 
		/// property of the
		/// ValidationErrorEventArgs argument to true to prevent the control from losing focus.
		/// </para>
		/// </remarks>
		[LocalizedDescription("LD_UltraNumericEditorBase_E_ValidationError")]
		public event ValidationErrorEventHandler ValidationError
		{
			add { this.Events.AddHandler(EVENT_VALIDATIONFAILED, value); }
			remove { this.Events.RemoveHandler(EVENT_VALIDATIONFAILED, value); }
		}

		#endregion Events

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>		
		[ToolboxItem(false)]
		public UltraNumericEditorBase()
		{
			this.SetStyle( ControlStyles.Selectable, true );

			this.mainElement = new UltraNumericEditorUIElement( this );

			this.CreateEmbeddableEditorOwner();

			// Set up the event handler for the value changed event
			this.Editor.ValueChanged += this.ValueChangedEventHandler;

			// Setup the event handlers for the enter/exit edit mode
			this.Editor.BeforeEnterEditMode += this.BeforeEnterEditModeEventHandler;
			this.Editor.BeforeExitEditMode += this.BeforeExitEditModeEventHandler;
			this.Editor.AfterEnterEditMode += this.AfterEnterEditModeEventHandler;
			this.Editor.AfterExitEditMode += this.AfterExitEditModeEventHandler;

			// We should not paint the background if our backcolor has no alpha.
			//
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
		}

		#endregion Constructor

		#region Infrastructure
        /// <summary>
        /// This property returns the IUIElementControl reference. It will be implemented appropriately in derived
        /// controls to provide the internal reference to the members of UIElementControl that are internal.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                return (UltraNumericEditorUIElement)this.mainElement;
            }
        }

		/// <summary>
		/// This property returns the Editor with the applicable Owner for the embeddable editor.
		/// </summary>
		protected internal virtual EditorWithMask EditorCopy
		{
			get
			{
                // Returns null while the control is disposing, so a copy is never created during
                // teardown.
                if ( base.Disposing == true )
                    return null;

                if (this.embeddableEditorCopy == null)
                {
                    this.embeddableEditorCopy = this.Editor.Clone(this.Owner);

                    this.OnEditorCreated(this.embeddableEditorCopy, false);
                }

				return this.embeddableEditorCopy as EditorWithMask;
			}
		}

		/// <summary>
		/// This property returns the EmbeddeableEditorOwner for this editor associatated with
		/// this instance of the control.
		/// </summary>
		protected internal virtual NumericEditorOwnerBase Owner
		{
			get
			{
				if (this.embeddableOwner == null)
					this.embeddableOwner = new NumericEditorOwnerBase( this );

				return this.embeddableOwner;
			}
		}

		/// <summary>
		/// Initializes the EmbeddableEditorOwnerBase for this instance of the control.
		/// </summary>
		/// <returns>An Owner instance.</returns>
		protected internal override EmbeddableEditorOwnerBase GetOwner()
		{
			return this.Owner;
		}

		internal UltraNumericEditorUIElement ControlElement
		{
			get { return this.mainElement as UltraNumericEditorUIElement; }
		}

		/// <summary>
		/// Gets or sets the string value of the numeric value.  This is a transient property and
		/// the value in it may not be the value that is held by the control.
		/// </summary>
		protected internal virtual object InternalValue
		{
			get
			{
				return this.editorValue;
			}
			set
			{
				this.editorValue = value;
			}
		}

		/// <summary>
		/// Returns the minimum value for the editor if one has been set or null
		/// </summary>
		protected internal virtual object InternalMinValue
		{
			get { return null; }
		}

		/// <summary>
		/// Returns the maximum value for the editor if one has been set or null
		/// </summary>
		protected internal virtual object InternalMaxValue
		{
			get { return null; }
		}

		internal EditorWithMask EditorWithMask
		{
			get
			{
				return this.Editor as EditorWithMask;
			}
		}

		/// <summary>
		/// The main element of the control.
		/// </summary>
		[Browsable( false )]
		public UltraNumericEditorUIElement UIElement
		{
			get
			{
				return this.mainElement as UltraNumericEditorUIElement;
			}
		}

		#endregion Infrastructure
		
		#region Properties

		#region DisplayStyle

		/// <summary>
		/// Returns/sets a value that determines whether the embeddable host control is displayed as an Office2007-style embeddable control or as the control.
		/// </summary>
		/// <Property Category="Appearance"/>
		/// <Property ShortDescription="Returns/sets a value that determines whether the embeddable host control is displayed as an Office2007-style embeddable control or as the control."/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_DisplayStyle") ]
		[ LocalizedCategory("LC_Appearance")]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }

			set 
			{
				if ( value != this.displayStyle )
				{
					this.displayStyle = value;

					StyleUtils.DirtyCachedPropertyVals(this);
					
					this.NotifyPropChange( PropertyID.DisplayStyle );
				}
			}
		}
		#endregion DisplayStyle

		#region SpinButtonDisplayStyle

		/// <summary>
		/// Specifies the embedded spin buttons display characteristics.
		/// </summary>
		/// <Property Category="Appearance"/>
		/// <Property ShortDescription="Specifies the nemeddable spin buttons display characteristics."/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_SpinButtonDisplayStyle") ]
		[ LocalizedCategory("LC_Appearance")]
		public ButtonDisplayStyle SpinButtonDisplayStyle
		{
			get { return this.spinButtonDisplayStyle; }

			set 
			{
				if ( this.spinButtonDisplayStyle != value )
				{
					this.spinButtonDisplayStyle = value;

					this.ResetEditorSpinButtonDisplayStyle();

					this.mainElement.DirtyChildElements(true);

					this.NotifyPropChange( PropertyID.SpinButtonDisplayStyle );
				}
			}
		}
		#endregion SpinButtonDisplayStyle

		#region ButtonStyle

		/// <summary>
		/// Gets or sets the style of the buttons within the control.
		/// </summary>
		/// <Property Category="Appearance"/>
		/// <Property ShortDescription="Specifies the style of the buttons within the control." />
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_ButtonStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public UIElementButtonStyle ButtonStyle
		{
			get { return this.buttonStyle; }
			set	
			{	
				if ( this.buttonStyle != value )
				{
					this.buttonStyle = value;
                    this.mainElement.DirtyChildElements(true);
					this.NotifyPropChange( PropertyID.ButtonStyle );
				}
			}
		}
		#endregion ButtonStyle

		#region SpinButtonAlignment

		/// <summary>
		/// Specifies Where the spin buttons should be located.
		/// </summary>
		/// <Property Category="Appearance"/>
		/// <Property ShortDescription="Specifies Where the spin buttons should be located."/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_SpinButtonAlignment") ]
		[ LocalizedCategory("LC_Appearance")]
		public ButtonAlignment SpinButtonAlignment
		{
			get { return this.spinButtonAlignment; }
			set	
			{	
				if ( this.spinButtonAlignment != value )
				{
					this.spinButtonAlignment = value;

					this.ResetEditorSpinButtonDisplayStyle();

                    this.mainElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.SpinButtonAlignment );
				}
			}
		}
		#endregion SpinButtonAlignment

		#region MaskInput

		/// <summary>
		/// Determines the structure of
		/// the value being edited by specifying exactly what that value should look like.
		/// </summary>
		/// <remarks>
		/// <para class="body">The MaskInput is composed of string-literals and mask-literals. Each individual character in the text box represents a numeric value.  Group separators and decimals are also stored.  As the user edits text in the control, it will automatically update those values stored in the control.</para>
		/// </remarks>
		/// <Property Category="Behavior"/>
		/// <Property ShortDescription="Determines the structure of the value being edited."/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput") ]
		[ LocalizedCategory("LC_Behavior")]
		[ TypeConverter(typeof(MaskTypeConverter)) ]
		[ Editor(typeof(Infragistics.Win.MaskUITypeEditor), typeof(UITypeEditor)) ]  
		public virtual string MaskInput
		{
			get { return this.inputMask; }
			set 
			{
				if ( this.inputMask != value )
				{
					this.inputMask = value;
                    this.mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.MaskInput );
				}
			}
		}

		#endregion MaskInput

		#region MaskDataMode (deprecated)

		/// <summary>
		/// Removed - This property is going away.  Use the new MaskDisplayMode instead.
		/// </summary>		
		[ Obsolete("This property is no longer supported and will be removed in a future version of control.", false) ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]	
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraWinMaskedEdit.MaskMode MaskDataMode 
		{
			get { return this.dataMode; }
			set 
			{
				if ( this.dataMode != value )
				{
					this.dataMode = value;
					this.mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.MaskDataMode );
				}
			}
		}

		#endregion MaskDataMode

		#region MaskDisplayMode

		/// <summary>
		/// Used to determine how the control data is displayed in the control.
		/// </summary>
		/// <Property Category="Behavior"/>
		/// <Property ShortDescription="Used to determine how the control data is displayed in the control."/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_MaskDisplayMode") ]
		[ LocalizedCategory("LC_Behavior")]
		public UltraWinMaskedEdit.MaskMode MaskDisplayMode
		{
			get { return this.displayMode; }
			set 
			{
				if ( this.displayMode != value )
				{
					this.displayMode = value;
					this.mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.MaskDisplayMode );
				}
			}
		}

		#endregion MaskDisplayMode	
	
		#region MaskClipMode

		/// <summary>
		/// Used to determine how the value is returned from this control.
		/// </summary>
		/// <Property Category="Behavior"/>
		/// <Property ShortDescription="Used to determine how the value is returned from this control"/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_MaskClipMode") ]
		[ LocalizedCategory("LC_Behavior")]
		public UltraWinMaskedEdit.MaskMode MaskClipMode
		{
			get { return this.clipMode; }
			set	
			{	
				if ( this.clipMode != value )
				{
					this.clipMode = value;						
					this.mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.MaskClipMode );
				}
			}
		}

		#endregion MaskClipMode	
		
		#region FormatProvider

		/// <summary>
		/// Returns or sets a value specifying the IFormatProvider instance to use for 
		/// format specifiers if the IFormatProvider argument is null.
		/// </summary>
		/// <Property Category="Behavior"/>
		/// <Property ShortDescription="Returns or sets a value specifying the IFormatProvider instance to use for format specifiers if the IFormatProvider argument is null."/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_FormatProvider") ]
		[ LocalizedCategory("LC_Behavior")]
		[ TypeConverter(typeof(FormatProviderTypeConverter)) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Editor(typeof(Infragistics.Win.FormatProviderEditor), typeof(UITypeEditor)) ]  
		public IFormatProvider FormatProvider
		{
			get { return this.formatProvider; }
			set 
			{
				if ( this.formatProvider != value )
				{
					this.formatProvider = value;

					this.mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.FormatProvider );						
				} 
			}
		}

		#endregion FormatProvider
	
		#region FormatString
		
		/// <summary>
		/// Returns or sets the String specifying the format to apply for subsequent 
		/// calls to the Value property.
		/// </summary>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_FormatString") ]
		[ LocalizedCategory("LC_Behavior")]
		public string FormatString
		{
			get { return this.formatString; }
			set 
			{
				if ( this.formatString != value )
				{
					this.formatString = value;

					this.mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.FormatString );	
				}
			}
		}

		#endregion FormatString

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		[Browsable(false)]
		protected override Size DefaultSize
		{
			get 
			{
				return new Size( TextEditorControlBase.defaultTextBasedControlWidth, TextEditorControlBase.defaultTextBasedControlHeight );
			}
		}
		#endregion DefaultSize

		#region PromptChar

		/// <summary>
		/// Gets or sets the char to be used to indicate a prospective field is awaiting user input.
		/// </summary>
		/// <Property Category="Appearance"/>
		/// <Property ShortDescription="Indicates a prospective field is awaiting user input."/>
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_PromptChar") ]
		[ LocalizedCategory("Appearance")]
		public char PromptChar
		{
			get { return this.promptChar; }
			set 
			{
				if ( value != this.promptChar )
				{
					// A zero char is replaced with a space before validation, so assigning '\0'
					// never throws.
					if ( value == (char)0 ) 
						value = ' ';
					// An invalid prompt char throws before the field changes, so the previous
					// prompt char stays in effect.
					if ( !EditorWithMask.IsValidPromptChar(value) )
						throw new Exception( Infragistics.Shared.SR.GetString("LE_V2_Exception_16") );

					this.promptChar = value;
					this.UIElement.DirtyChildElements();
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.PromptChar );
				}
			}
		}
		#endregion PromptChar

		#region IsInEditMode

		/// <summary>
		/// Returns true if the control is in edit mode.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsInEditMode
		{
			get 
			{ 
				if ( this.IsDesignMode )
					return false;

				return this.Editor.IsInEditMode;
			}
		}
		#endregion IsInEditMode

		#region Editor

		/// <summary>
		/// Returns the control's internal editor.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable(false) ]
		public virtual EmbeddableEditorBase Editor
		{
			get 
			{ 
				// The editor is created lazily, and never while disposing; after disposal starts
				// this may return null.
				if ( this.embeddableEditor == null && !this.Disposing )
				{
					this.embeddableEditor = new EditorWithMask();

					this.OnEditorCreated(this.embeddableEditor, true);
				}

				return this.embeddableEditor as EditorWithMask; 
			}
		}

		/// <summary>
		/// Returns Editor copy for external use, not for internal usage
		/// </summary>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				IProvidesEmbeddableEditor i = this;
				
				// External callers get the cloned editor that the Owner uses, never the control's
				// own editor.
				return i != null? this.EditorCopy : null;
			}
		}

		#endregion Editor

		#endregion Properties

		#region Overridden Methods

		#region OnCreateControl

		/// <summary>
		/// Called after the control has been created.
		/// </summary>
		protected override void OnCreateControl()
		{
			// OnCreateControl can run again when the handle is recreated, which would subscribe
			// this handler more than once.
			this.PropertyChanged += this.PropertyChangedHandler;

			this.AutoSizeControl();

			// We need to hook into the containing form for this control
			// so we can compare the active form.
			this.HookParentForm();

			base.OnCreateControl();

            this.SyncBackColor();

		}

		#endregion OnCreateControl	
	
		#region Dispose
		/// <summary>
		/// Disposes this object.
		/// </summary>
		/// <param name="disposing">True if the object is being disposed and false if it is being finalized.</param>
		protected override void Dispose( bool disposing )
		{
			// On finalization nothing is released, because the editors, elements and form hooks
			// are managed objects.
			if ( disposing == false )
			{
				return;
			}
				

			if (this.spinButtonIntervalSettings != null)
			{
				this.spinButtonIntervalSettings.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				this.spinButtonIntervalSettings = null;
			}

			// Unhooking removes this control's handlers from the parent form's events, so the form
			// no longer holds a reference to this control.
			this.UnhookParentForm();

			if (this.embeddableEditor != null && !this.embeddableEditor.Disposed)
			{
				this.embeddableEditor.Dispose();
			}

			if (this.embeddableEditorCopy != null && !this.embeddableEditorCopy.Disposed)
			{
				this.embeddableEditorCopy.Dispose();
			}

			// deallocate this object
			if (!this.mainElement.Disposed)
			{
				this.mainElement.Dispose();
			}

			this.PropertyChanged -= this.PropertyChangedHandler;
			this.propChangedEventHandler = null;

			base.Dispose( disposing );
		}
		#endregion Dispose

		#region OnPaint

		/// <summary>
		/// Paints the <see cref="UltraNumericEditorBase"/>.
		/// </summary>
		/// <param name="e">An object that contains the event data.</param>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e )
		{
			base.OnPaint( e );

			if ( this.firstDraw )
			{
				this.firstDraw = false;

				// AlwaysInEditMode is applied on the first paint, when the child elements exist
				// for EnterEditMode to find.
				if ( this.AlwaysInEditMode && !this.Editor.IsInEditMode )
				{
					this.EnterEditMode();
				}
			}
		}
		#endregion OnPaint

		#region IsInputKey

		/// <summary>
		/// Determines whether the specified key is a regular input key or a special key that requires pre-processing.		
		/// </summary>
		/// <param name="keyData">The <see cref="Keys"/> value representing the key to example.</param>
		/// <returns>true if the key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			return this.Editor.IsInputKey( keyData );
		}

		#endregion IsInputKey

		#region IsInputChar

		/// <summary>
		/// Determines whether a character is an input character that the control recognizes.
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>true if the character should be sent directly to the control and not preprocessed; otherwise, false.</returns>
		protected override bool IsInputChar(char charCode)
		{
			// Characters typed with Alt held are left to normal preprocessing, for mnemonics.
			if ( (Control.ModifierKeys & Keys.Alt) == Keys.Alt ) 
				return false;

			return true;
		}
		#endregion IsInputChar

		#region OnEnabledChanged

		/// <summary>
		/// Occurs when the <see cref="Control.Enabled"/> property value has changed.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged( e );

			if ( this.spinButtonDisplayStyle == ButtonDisplayStyle.Always || 
				 this.spinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter )	
			{
                this.UIElement.DirtyChildElements();
			}
		}

		#endregion OnEnabledChanged

		#region OnEnter

		/// <summary>
		/// Occurs when the control is entered.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnEnter(System.EventArgs e)
		{
			// Don't cancel edit mode when switching between instances of
			// the same cell type (which uses this same control impl).
			if (EmbeddableEditorBase.pendingCanceledEditModeControl == this)
				EmbeddableEditorBase.pendingCanceledEditModeControl = null;

			if (isValidating)
			{
				base.OnEnter( e );
				return;
			}


			// grab embeddable element	
			EditorWithMaskEmbeddableUIElement editorElement = this.mainElement.GetDescendant( typeof(EditorWithMaskEmbeddableUIElement) ) as EditorWithMaskEmbeddableUIElement;

			if (editorElement != null)
				this.Editor.EnterEditMode( editorElement );
			else
			{
				// If there is no editor element, do the verify child elements and look again.
				//
				this.mainElement.VerifyChildElements( true );

				editorElement = this.mainElement.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;

				if ( null != editorElement )
					this.Editor.EnterEditMode( editorElement );
			}

			// Only a valid value at entry becomes the value that ValidationError reports when the
			// user later leaves with invalid input.
			if ( this.Editor.IsInEditMode && this.Editor.IsValid ) 
				this.lastValidValue = this.editorValue;

			base.OnEnter ( e );
		}

		#endregion OnEnter

		#region OnLeave

		/// <summary>
		/// Occurs when the control is left.
		/// </summary>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		protected override void OnLeave(System.EventArgs e)
		{
			if ( isValidating || this.ignoreOnLeave )
			{
				base.OnLeave ( e );
				return;
			}

			bool retainFocus = false;

			if (this.Editor.IsInEditMode)
			{
				string newText = null;

                // The error is reported only while the editor holds an invalid value; a valid edit
                // leaves normally.
                if (!this.Editor.IsValid)
                {
                
                    ValidationErrorEventArgs args = ValidationFailedHelper();

                    // If the client has indicated that focus should be retained, 
                    // then a flag is set so the leave editing mode will not complete its processing,
                    // leaving the value available so it may be changed to a valid value.
                    if (args.RetainFocus)
                        retainFocus = true;
                    
                    newText = this.Editor.CurrentEditText;

                }
				

				// Edit mode is kept while AlwaysInEditMode is set or focus will be taken back, so
				// the invalid text stays available to correct.
				if (!this.AlwaysInEditMode && !retainFocus)
					this.Editor.ExitEditMode(false, true);

				// newText is captured before ExitEditMode, so TextChanged is raised when leaving
				// changed the displayed text, for example when an invalid entry was reverted.
				if (newText != null && !newText.Equals(this.Text) )
					base.OnTextChanged( new EventArgs()); 
			}

			if (!retainFocus)
				this.mainElement.DirtyChildElements(true);

			// Just do this regardless since it's important to check the value even
			// if we didn't exit editmode.
			//
			this.lastValidValue = this.editorValue;

			base.OnLeave( e );

			// Focus is taken back on a short timer after base.OnLeave rather than inside it,
			// because moving focus from within Leave processing does not stick; the static
			// isValidating flag makes OnEnter and OnLeave pass straight to the base while the
			// timer is pending.
			if (retainFocus)
			{
				this.takeFocusTimer = Utilities.CreateTimer();
				this.takeFocusTimer.Tick += new EventHandler(this.OnTakeFocusTimerTick);
				this.takeFocusTimer.Interval = 50;
				this.takeFocusTimer.Enabled = true;

				// isValidating is static, so while any instance has a pending focus timer, every
				// instance of this control skips its enter and leave editing logic until
				// OnTakeFocusTimerTick or OnValidating clears it.
				isValidating = true;
			}
		}

		/// <summary>
		/// Runs once per failed leave: it unhooks itself and nulls the timer first, so a second
		/// tick returns at the null check. Focus is only taken back when this control's own form is
		/// still the active form, so switching to another window is not overridden.
		/// </summary>
		private void OnTakeFocusTimerTick(object sender, EventArgs e)
		{
			if (this.takeFocusTimer == null)
				return;

			this.takeFocusTimer.Tick -= new EventHandler(this.OnTakeFocusTimerTick);
			this.takeFocusTimer = null;

			try
			{
				// We are doing this in thiw tick event so we need to make sure the
				// active form is in fact ourselves otherwise we shouldn't get focus.
				// 
				// We need to use the parentform ourselves or else if this is
				// used as a topcontrol ourselves, it'll look up the chain and 
				// just return ourselves in which case we wouldn't have known the
				// active form was someone else.
				//
				Form parentForm = TextEditorControlBase.GetParentForm(this);
				bool useFocus = parentForm != null && parentForm == Form.ActiveForm;

				if (useFocus)
					this.Focus();
			}
			catch
			{
			}
			finally
			{
				// Cleared in finally so that a failing Focus call cannot leave the shared flag set
				// and disable enter and leave handling for all instances.
				isValidating = false;
			}
		}
		#endregion OnLeave

		#region OnKeyDown

		/// <summary>
		/// Occurs when a key is pressed while the control has focus.
		/// </summary>
		/// <param name="e">An <see cref="KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown( e );

			if ( e.Handled )
				return;

			// The owner gets only keys the editor accepts as input keys, and only when a handler
			// has not already set Handled.
			if(this.IsInputKey(e.KeyData))
				this.Owner.RaiseKeyDown(e);
		}

		#endregion OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Occurs when a key is released while the control has focus.
		/// </summary>
		/// <param name="e">An <see cref="KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp( e );

			if(this.IsInputKey(e.KeyData))
				this.Owner.RaiseKeyUp(e);
		}

		#endregion OnKeyUp

		#region OnKeyPress

		/// <summary>
		/// Occurs when a key is pressed and released while the control has focus.
		/// </summary>
		/// <param name="e">An <see cref="KeyPressEventArgs"/> that contains the event data.</param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);

			if ( e.Handled )
				return;

			this.Owner.RaiseKeyPress( e );
		}

		#endregion OnKeyPress
	
		#region OnValidating

		///	<summary>
		///	Occurs when the <see cref="UltraNumericEditorBase "/> is validating.
		///	</summary>
		protected override void OnValidating(CancelEventArgs e)
		{
			// If focus is about to be taken back after a failed validation in OnLeave,
			// stop the pending timer and cancel this validation.
			if (this.takeFocusTimer != null && this.takeFocusTimer.Enabled)
			{
				// If the timer is still running, the earlier OnLeave already reported the error
				// and asked to keep focus; this path stops the timer and cancels validation
				// instead of raising ValidationError a second time.
				if (this.takeFocusTimer != null)
				{
					if (isValidating)
						isValidating = false;

					this.takeFocusTimer.Stop();
				}

				e.Cancel = true;
				return;
			}

			// Since we're in edit mode, lets check the value.
			if (this.Editor.IsInEditMode && !this.Editor.IsValid)
			{
				ValidationErrorEventArgs args = this.ValidationFailedHelper();

				if (args.RetainFocus)
				{
					// Canceling the event will keep the focus in the control.
					e.Cancel = true;
					return;
				}
			}

			// The base call raises the Validating event, so it runs only after the range check,
			// and only when no handler asked to keep focus.
			base.OnValidating( e );  // This would have fired the CausesValidation error, but we need to do it after the value test.
		}
		#endregion OnValidating  
	
		#region BorderStyle
		/// <summary>
		/// Returns/sets the border style of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the BorderStyle property to specify the visual appearance of the border of an 
		/// <see cref="UltraNumericEditorBase"/>.
		/// </p>
		/// </remarks>
		/// <seealso cref="UIElementBorderStyle"/>
		/// <Property Category="Appearance"/>
		/// <Property ShortDescription="Specifies the style of the control's border."/> 	
		[ LocalizedDescription("LD_UltraNumericEditorBase_P_BorderStyle") ]
		[ LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get{ return this.borderStyle; }
			set
			{
				if ( value != this.borderStyle )
				{
					this.borderStyle = value;
					this.mainElement.DirtyChildElements();
					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get 
			{
				return StyleUtils.GetResolvedBorderStyle(this, StyleUtils.GetMainRole(this), this.borderStyle, UIElementBorderStyle.Inset);
			}
		}
		
		internal UIElementButtonStyle ButtonStyleResolved
		{
			get 
			{
				return StyleUtils.GetResolvedButtonStyle(this, StyleUtils.GetMainRole(this), this.buttonStyle, UIElementButtonStyle.WindowsXPCommandButton);
			}
		}
		#endregion BorderStyle
		
		#region DisplayStyleResolved


		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
            get
            {				
				object propVal;
				// The resolved display style is cached. The DisplayStyle setter and OnPropChanged,
				// for DisplayStyle or Role, dirty the cache so that it is resolved again.
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.DisplayStyle, out propVal) )
					propVal = StyleUtils.CachePropertyValue(this, 
                        StyleUtils.CachedProperty.DisplayStyle, 
                        Infragistics.Win.AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle(this.ComponentRole), 
                        this.displayStyle, defaultDisplayStyle, EmbeddableElementDisplayStyle.Standard);

				return (EmbeddableElementDisplayStyle)propVal;
			}
        }
		#endregion DisplayStyleResolved

		#region EnterEditMode

		/// <summary>
		/// Returns false in design mode, or when no editor element exists after the children are
		/// verified.
		/// </summary>
		internal override bool EnterEditMode()
		{
			if ( this.IsDesignMode )
				return false;

            if (this.UIElement == null)
                return false;

            this.UIElement.VerifyChildElements();
            EditorWithMaskEmbeddableUIElement editorElement = this.UIElement.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement)) as EditorWithMaskEmbeddableUIElement;
            if (editorElement == null)
				return false;

			return this.Editor.EnterEditMode( editorElement );
		}
		#endregion EnterEditMode

		#region OnAppStyleChanged
		internal void OnAppStyleChanged()
		{
			this.SyncBackColor();
			this.AutoSizeControl();
		}

		/// <summary>
		/// Synchronizes the contol's BackColor to the appearance
		/// </summary>
		private void SyncBackColor()
		{
			// base.BackColor is set directly because the overridden BackColor setter would also
			// write to the Appearance.
			base.BackColor = Utilities.ResolveControlBackColor(StyleUtils.GetMainRole(this), StyleUtils.GetResolutionOrder(this), this.HasAppearance ? this.Appearance : null, this.backColorInternal);
		}
		#endregion //OnAppStyleChanged
		#endregion Overridden Methods	
	
		#region Methods

		#region ShouldSerialize/Reset properties
		/// <summary>
		/// Call this method to reset the <b>BorderStyle</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.borderStyle = defaultBorderStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>DisplayStyle</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.displayStyle = defaultDisplayStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>SpinButtonDisplayStyle</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonDisplayStyle()
		{
			this.spinButtonDisplayStyle = defaultSpinButtonDisplayStyle;
			this.ResetEditorSpinButtonDisplayStyle();
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>ButtonStyle</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonStyle()
		{
			this.buttonStyle = defaultButtonStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>SpinButtonAlignment</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonAlignment()
		{
			this.spinButtonAlignment = defaultSpinButtonAlignment;
			this.ResetEditorSpinButtonDisplayStyle();
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>MaskInput</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskInput()
		{
			this.inputMask = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>MaskDataMode</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskDataMode()
		{
			this.dataMode = defaultDataMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>MaskDisplayMode</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskDisplayMode()
		{
			this.displayMode = defaultDisplayMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>MaskClipMode</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskClipMode()
		{
			this.clipMode = defaultClipMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>FormatProvider</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatProvider()
		{
			this.formatProvider = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>FormatString</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatString()
		{
			this.formatString = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Call this method to reset the <b>PromptChar</b> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPromptChar()
		{
			this.promptChar = defaultPromptChar;
			this.UIElement.DirtyChildElements();
		}


		/// <summary>
		/// Used to determine if the BorderStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			return (int)this.borderStyle != (int)defaultBorderStyle;
		}

		/// <summary>
		/// Used to determine if the DisplayStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayStyle()
		{
			return (int)this.displayStyle != (int)defaultDisplayStyle;
		}

		/// <summary>
		/// Used to determine if the SpinButtonDisplayStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSpinButtonDisplayStyle()
		{
			return (int)this.spinButtonDisplayStyle != (int)defaultSpinButtonDisplayStyle;
		}

		/// <summary>
		/// Used to determine if the ButtonStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeButtonStyle()
		{
			return (int)this.buttonStyle != (int)defaultButtonStyle;
		}

		/// <summary>
		/// Used to determine if the SpinButtonAlignment property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSpinButtonAlignment()
		{
			return (int)this.spinButtonAlignment != (int)defaultSpinButtonAlignment;
		}
	
		/// <summary>
		/// Used to determine if the MaskInput property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskInput()
		{
			return this.inputMask != null;
		}

		/// <summary>
		/// Used to determine if the MaskDataMode property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskDataMode()
		{
			return (int)this.dataMode != (int)defaultDataMode;
		}

		/// <summary>
		/// Used to determine if the MaskDisplayMode property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskDisplayMode()
		{
			return (int)this.MaskDisplayMode != (int)defaultDisplayMode;
		}

		/// <summary>
		/// Used to determine if the MaskClipMode property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskClipMode()
		{
			return (int)this.MaskClipMode != (int)defaultClipMode;
		}

		/// <summary>
		/// Used to determine if the FormatProvider property should be persisted.
		/// </summary>
		protected bool ShouldSerializeFormatProvider()
		{
			return this.formatProvider != null;
	
		}

		/// <summary>
		/// Used to determine if the FormatString property should be persisted.
		/// </summary>
		protected bool ShouldSerializeFormatString()
		{
			return this.formatString != null;
	
		}

		/// <summary>
		/// Used to determine if the PromptChar property should be persisted.
		/// </summary>
		protected bool ShouldSerializePromptChar()
		{
			return this.PromptChar != defaultPromptChar;
		}

		#endregion
		#region ShouldAutoSizeHeight
		internal override bool ShouldAutoSizeHeight( out int height )
		{
			height = 0;

			if ( !AutoSize )
				return false;

			Font useFont = this.Font;
			Font appFont = null;
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData | AppearancePropFlags.Image |
				AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic |
				AppearancePropFlags.FontSize | AppearancePropFlags.FontName |
				AppearancePropFlags.FontStrikeout;
			this.ResolveAppearance( ref appData, ref requestedProps );
			appFont = appData.CreateFont( useFont );
			if ( appFont != null )
				useFont = appFont;

			int	buttonHeight = 0;
			Image image = appData.GetImage( this.ImageList );
            
			// The cached graphics is released in finally even when measuring throws.
			Graphics gr = this.EditorOwner.GetCachedGraphics( this );
			try
			{
				// The height of "Wj" covers both ascender and descender, and 4 is added for
				// padding. Example: 13 pixels of text plus 4 gives 17, then the top and bottom
				// border widths are added.
				height = (int) Infragistics.Win.DrawUtility.MeasureString( gr, "Wj", useFont ).Height + 4;
				// buttonHeight is always 0, so this Max never raises the height.
				height = Math.Max( height, buttonHeight );

                // use the minimum touch height if touch metrics are enabled
                if (Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this))
                {
                    int minHeight = InternalEditor.GetMinimumTouchFriendlyHeight(this.Owner, null);
                    height = Math.Max(height, minHeight);
                }

				UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths(this.BorderStyleResolved, Border3DSide.All, this.mainElement );
				height += borders.Bottom + borders.Top;
				return true;
			}
			finally
			{
				// Only a font created from the appearance is disposed; the control's own Font is
				// not.
				if ( appFont != null )
					appFont.Dispose();

				this.EditorOwner.ReleaseCachedGraphics( gr );
			}
		}
		#endregion //ShouldAutoSizeHeight

		#region ResetEditorSpinButtonDisplayStyle
		internal void ResetEditorSpinButtonDisplayStyle()
		{
			// The design surface, keyboard focus and edit mode each count as being in edit mode,
			// so OnMouseEnter buttons stay visible while the user is typing.
			bool isInEM = this.DesignMode || this.ContainsFocus || this.Editor.IsInEditMode;
			ButtonAlignment alignment = this.SpinButtonAlignment;

			// With OnMouseEnter, the buttons hide only when the mouse is away and the control is
			// not in edit mode; otherwise they show at the chosen side. The editor copy is updated
			// only when it exists, and for showing only when it is not itself editing.
			if (this.spinButtonDisplayStyle == ButtonDisplayStyle.Never ||						// Hide if we never show
				// Hide if we're in onmouseenter style but the mouse is not over
				// the control's child elements and the control is not in edit mode.
				(this.spinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter 
				&& !this.ControlElement.IsMouseOverElement && !isInEM ))
			{
				this.EditorWithMask.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;
				if (this.HasExternalEditor)
					this.EditorCopy.SpinButtonDisplayStyle =
						this.EditorWithMask.SpinButtonDisplayStyle;
			}
			else if (this.spinButtonDisplayStyle == ButtonDisplayStyle.Always ||									// or Always show
				(this.spinButtonDisplayStyle == ButtonDisplayStyle.OnMouseEnter 
				&& (this.ControlElement.IsMouseOverElement || isInEM )))
			{
				if (alignment == ButtonAlignment.Left)
				{
					this.EditorWithMask.SpinButtonDisplayStyle =
						Infragistics.Win.SpinButtonDisplayStyle.OnLeft;

					if (this.HasExternalEditor && !this.EditorCopy.IsInEditMode)
						this.EditorCopy.SpinButtonDisplayStyle =
							this.EditorWithMask.SpinButtonDisplayStyle;
				}
				else if (alignment == ButtonAlignment.Right)
				{
					this.EditorWithMask.SpinButtonDisplayStyle = 
						Infragistics.Win.SpinButtonDisplayStyle.OnRight;

					if (this.HasExternalEditor && !this.EditorCopy.IsInEditMode)
						this.EditorCopy.SpinButtonDisplayStyle =
							this.EditorWithMask.SpinButtonDisplayStyle;
				}
			}
		}
		#endregion //ResetEditorSpinButtonDisplayStyle

		#region ConvertStringToNumericValue
		/// <summary>
		/// Returns true if the text was successfully converted into an numeric value.
		/// </summary>
		/// <param name="stringVal">Text string to convert to an numeric value</param>
		/// <param name="objectValue">The ref'd new numeric value</param>
		/// <returns>True if the conversion was successful.</returns>
		protected internal virtual bool ConvertStringToNumericValue( string stringVal, out object objectValue )
		{
			objectValue = null;
			return false;
		}
		#endregion //ConvertStringToNumericValue
		#region IsValueWithinMinMaxRange

		/// <summary>
		/// Determines whether the specified value falls within the minimum and maximum values inclusively.
		/// </summary>
		/// <returns>True if the value is within the range or no bounds have been set.</returns>
		protected internal virtual bool IsValueWithinMinMaxRange(object val)
		{
			// Determine if val falls within the MinValue and MaxValue inclusively
			IComparable minValue = this.InternalMinValue as IComparable;
			IComparable maxValue = this.InternalMaxValue as IComparable;
			IComparable val2 = val as IComparable;

			// If no bounds have been set don't worry about verifying the value.
			//
			if (minValue == null && maxValue == null)
				return true;

			// When only one bound is set, the other is compared as null; the result then depends
			// on how the value type's CompareTo treats null. val must implement IComparable here,
			// or this line throws.
			if (val2.CompareTo(minValue) >= 0 &&
				val2.CompareTo(maxValue) <= 0)
				return true;

			return false;
		}
		#endregion IsValueWithinMinMaxRange

		#region CreateEmbeddableEditorOwner
		/// <summary>
		/// Performs any necessary initialization before Value property is used in the control.
		/// </summary>
		protected internal virtual void CreateEmbeddableEditorOwner()
		{
		}
		#endregion CreateEmbeddableEditorOwner

		#region Event Handlers/Firers
		private void OnFormActivate(object sender, EventArgs e)
		{
			this.OnFormActivate(e);
		}

		internal protected void OnFormActivate(EventArgs e)
		{
			if (this.mainElement != null)
				this.mainElement.DirtyChildElements(true);
		}

		private void OnFormDeactivate(object sender, EventArgs e)
		{
			this.OnFormDeactivate(e);
		}

		internal protected void OnFormDeactivate(EventArgs e)
		{
			if (this.mainElement != null)
				this.mainElement.DirtyChildElements(true);
		}

		#endregion Event Handlers/Firers

		#endregion Methods

		#region IAppearanceSettings interface implementation

		/// <summary>
		/// Returns/sets appearance settings associated with the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraNumericEditorBase_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.controlAppearance == null)
				{
					this.controlAppearance = new AppearanceHolder();
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.controlAppearance.Collection = this.Appearances;
				return this.controlAppearance.Appearance;
			}

			set
			{
				// Assignment is also forced when the holder has no appearance, even if value
				// equals the current Appearance, so that the appearance is actually set in that
				// case.
				if (this.controlAppearance == null ||
					!this.controlAppearance.HasAppearance ||
					value != this.controlAppearance.Appearance)
				{
					if (this.controlAppearance == null)
					{
						this.controlAppearance = new AppearanceHolder();
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlAppearance.Collection = this.Appearances;
					this.controlAppearance.Appearance = value;
					this.mainElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns true if the Appearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance 
		{
			get { return this.controlAppearance != null; }
		}

		/// <summary>
		/// Indicates if Appearance object should be persisted.
		/// </summary>
		/// <returns>True if object should be persisted.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.controlAppearance.ShouldSerialize();
		}
	
		/// <summary>
		/// Removes the Appearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if (this.HasAppearance)
			{
				// Font and image settings are read before Reset, since afterwards it can no longer
				// be told whether auto sizing must run again.
				bool sizeAffectingPropsSet = 
					this.Appearance.ShouldSerializeFontData() || this.Appearance.Image != null;

				this.controlAppearance.Reset();

				if (sizeAffectingPropsSet)
					this.AutoSizeControl();

				this.ControlUIElement.DirtyChildElements();
			}
		}

		/// <summary>
		/// Events wired to the SubObjectPropChange (AppearanceChanged) event of the control's appearance
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (null == this.subObjectPropChangeHandler)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}	
		}

		#region ResolveButtonAppearance
		/// <summary>
		/// Resolves the specified Appearance for the button using the <see cref="ButtonAppearance"/> and then the <see cref="Appearance"/> properties.
		/// </summary>
		/// <param name="appearance">The appearance that should be modifed by the resolution process</param>
		/// <param name="requestedProps">The property flags indicating the request properties</param>
		/// <remarks>
		/// <para class="body">This method will typically be called from a pseudo element, or custom draw or other UIElement-related object and is used to gather together the right properties dictated by the relevant appearance objects used by the control and its UIElements. This method merges the properties of the ButtonAppearance and then the owner's appearance into the specified appearance until all of the requestedProps are resolved or there are no more appearance objects to check.</para>
		/// </remarks>
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.HasButtonAppearance)
				this.ButtonAppearance.MergeData(ref appearance, ref requestedProps);

			if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
				{
					appearance.TextHAlign = Infragistics.Win.HAlign.Center;
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}
			}

			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
				{
					appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.TextVAlign;
				}
			}

			if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
				{
					appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
					requestedProps &= ~AppearancePropFlags.ImageHAlign;
				}
			}

			if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
				{
					appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.ImageVAlign;
				}
			}

			this.ResolveRemainingFontSettings(ref appearance, ref requestedProps);
		}
		#endregion //ResolveButtonAppearance

		#region ResolveAppearance
		/// <summary>
		/// Resolves the specified Appearance for the button using the <see cref="Appearance"/> properties.
		/// </summary>
		/// <param name="appearance">The appearance that should be modifed by the resolution process</param>
		/// <param name="requestedProps">The property flags indicating the request properties</param>
		/// <remarks>
		/// <para class="body">This method will typically be called from a pseudo element, or custom draw or other UIElement-related object and is used to gather together the right properties dictated by the relevant appearance objects used by the control and its UIElements. This method merges the properties of the owner's appearance into the specified appearance until all of the requestedProps are resolved or there are no more appearance objects to check.</para>
		/// </remarks>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// We will use the StyleUtils.ResolutionOrder.
			//
			AppStyling.ResolutionOrderInfo ro = StyleUtils.GetResolutionOrder(this);
			AppStyling.UIRole role = StyleUtils.GetMainRole(this);

			// Hot-tracked and read-only role states are merged before Normal, so they take
			// precedence over the normal state.
			if ((ro.UseStyleBefore || ro.UseStyleAfter) && role != null)
			{
				if (StyleUtils.IsHottracking(this))
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.HotTracked);

				if (this.ReadOnly)
					role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.ReadOnly);
			}


			if (ro.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			if (this.HasAppearance && ro.UseControlInfo)
				this.Appearance.MergeData(ref appearance, ref requestedProps);

			if (ro.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);


			if ( (requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor3DBase))
				{
					appearance.BorderColor3DBase = SystemColors.Control;

					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}
			}

			if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
				{
					appearance.TextHAlign = Infragistics.Win.HAlign.Right;
					requestedProps &= ~AppearancePropFlags.TextHAlign;
				}
			}

			if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
				{
					appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.TextVAlign;
				}
			}

			if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
				{
					appearance.ImageHAlign = Infragistics.Win.HAlign.Left;
					requestedProps &= ~AppearancePropFlags.ImageHAlign;
				}
			}

			if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 )
			{
				if (!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
				{
					appearance.ImageVAlign = Infragistics.Win.VAlign.Middle;
					requestedProps &= ~AppearancePropFlags.ImageVAlign;
				}
			}

			this.ResolveRemainingFontSettings(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Resolves the remaining font related settings - FontData, FontDataBold, FontDataItalic and FontStrikeout.
		/// </summary>
		/// <param name="appData">The appearance that should be modified by the resolution process</param>
		/// <param name="requestedProps">The property flags indicating the requested properties</param>
		internal void ResolveRemainingFontSettings( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ((requestedProps & AppearancePropFlags.FontStrikeout) != 0)
			{
                if (!appData.HasPropertyBeenSet(AppearancePropFlags.FontStrikeout))
				{
	                // A fresh flag set is passed for each font property, so resolving through the
	                // control's appearance cannot clear other bits of requestedProps; the bit is
	                // then cleared here.
	                AppearancePropFlags flags = AppearancePropFlags.FontStrikeout;

					this.ResolveControlAppearance(ref appData, ref flags);					
                    requestedProps &= ~AppearancePropFlags.FontStrikeout;
				}
			}

            if ((requestedProps & AppearancePropFlags.FontData) != 0)
            {
                if (!appData.HasPropertyBeenSet(AppearancePropFlags.FontData))
                {
                    AppearancePropFlags flags = AppearancePropFlags.FontData;

                    this.ResolveControlAppearance(ref appData, ref flags);
                    requestedProps &= ~AppearancePropFlags.FontData;
                }
            }

			if ((requestedProps & AppearancePropFlags.FontBold) != 0)
			{
                if (!appData.HasPropertyBeenSet(AppearancePropFlags.FontBold))
				{
                    AppearancePropFlags flags = AppearancePropFlags.FontBold;

                    this.ResolveControlAppearance(ref appData, ref flags);
                    requestedProps &= ~AppearancePropFlags.FontBold;
				}
			}

			if ((requestedProps & AppearancePropFlags.FontItalic) != 0)
			{
                if (!appData.HasPropertyBeenSet(AppearancePropFlags.FontItalic))
				{
                    AppearancePropFlags flags = AppearancePropFlags.FontItalic;

                    this.ResolveControlAppearance(ref appData, ref flags);
                    requestedProps &= ~AppearancePropFlags.FontItalic;
				}
			}

			if ((requestedProps & AppearancePropFlags.FontName) != 0)
			{
                if (!appData.HasPropertyBeenSet(AppearancePropFlags.FontName))
				{
                    AppearancePropFlags flags = AppearancePropFlags.FontName;

                    this.ResolveControlAppearance(ref appData, ref flags);
                    requestedProps &= ~AppearancePropFlags.FontName;
				}
			}

			if ((requestedProps & AppearancePropFlags.FontSize) != 0)
			{
                if (!appData.HasPropertyBeenSet(AppearancePropFlags.FontSize))
				{
                    AppearancePropFlags flags = AppearancePropFlags.FontSize;

                    this.ResolveControlAppearance(ref appData, ref flags);
                    requestedProps &= ~AppearancePropFlags.FontSize;
				}
			}
		}

		internal void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{			
			// We will use the StyleUtils.ResolutionOrder.
			//
			AppStyling.ResolutionOrderInfo ro = StyleUtils.GetResolutionOrder(this);
			AppStyling.UIRole role = StyleUtils.GetMainRole(this);


			if (ro.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.Normal);

			if (this.HasAppearance && ro.UseControlInfo)
                this.Appearance.MergeData(ref appData, ref requestedProps);

			if (ro.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appData, ref requestedProps, AppStyling.RoleState.Normal);

			if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				{
                    // The default back colour depends on ReadOnly: the Control colour when
                    // read-only, otherwise the Window colour.
                    if (this.ReadOnly)
                        appData.BackColor = SystemColors.Control;
                    else
                        appData.BackColor = SystemColors.Window;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}
			}
			if ( (requestedProps & AppearancePropFlags.BackColorDisabled) != 0 )
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
				{
					appData.BackColorDisabled = SystemColors.Control;

					requestedProps &= ~AppearancePropFlags.BackColorDisabled;
				}
			}
			if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 )
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
				{
					appData.BorderColor = this.ForeColor;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
			
			if ( (requestedProps & AppearancePropFlags.ImageBackground) != 0 )
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.ImageBackground))
				{
					if ( appData.ImageBackground == null )
						appData.ImageBackground = this.BackgroundImage;

					requestedProps &= ~AppearancePropFlags.ImageBackground;
				}
			}

 			if ( (requestedProps & AppearancePropFlags.Cursor) != 0 )
			{
				if (!appData.HasPropertyBeenSet(AppearancePropFlags.Cursor))
				{
					if (appData.Cursor == null)
						appData.Cursor = this.Cursor;

					requestedProps &= ~AppearancePropFlags.Cursor;
				}
			}
		}
		#endregion //ResolveAppearance
		#endregion //IAppearanceSettings interface implementation

		#region ButtonAppearance

		/// <summary>
		/// Returns/sets appearance settings used for the embedded buttons.
		/// </summary>
		/// <Property Category="Appearance"/>
		/// <Property ShortDescription="Returns/sets appearance settings used for the embedded buttons."/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraNumericEditorBase_P_ButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if (this.buttonAppearance == null)
				{
					this.buttonAppearance = new AppearanceHolder();
					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonAppearance.Collection = this.Appearances;
				return this.buttonAppearance.Appearance;
			}

			set
			{
				if (this.buttonAppearance == null ||
					!this.buttonAppearance.HasAppearance ||
					value != this.buttonAppearance.Appearance)
				{
					if (this.buttonAppearance == null)
					{
						this.buttonAppearance = new AppearanceHolder();
						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearance.Collection = this.Appearances;
					this.buttonAppearance.Appearance = value;
					this.mainElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Returns true if the ButtonAppearance property has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasButtonAppearance 
		{
			get { return this.buttonAppearance != null; }
		}

		/// <summary>
		/// Indicates if ButtonAppearance object should be persisted.
		/// </summary>
		/// <returns>True if object should be persisted.</returns>
		protected bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearance.ShouldSerialize();
		}
	
		/// <summary>
		/// Removes the ButtonAppearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance()
		{
			if (this.HasButtonAppearance)
			{
				this.buttonAppearance.Reset();
				this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion ButtonAppearance

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when the control's appearance's notifies
		/// the control of a property change.
		/// </summary>
		/// <param name="propChangeInfo">Information about the change.</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if (this.Created)
			{
				// determine if the change was for a property that
				// affects the size of the control
				if (propChangeInfo.FindPropId(AppearancePropIds.FontData) != null
					|| propChangeInfo.FindPropId(AppearancePropIds.Image) != null)
				{
					this.AutoSizeControl();
				}

				this.mainElement.DirtyChildElements(true);

				// AutoSizeControl can run twice for a single FontData or Image change, once from
				// the FindPropId check above and once from this direct check.
				if ( propChangeInfo.PropId is AppearancePropIds &&
					((AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData ||
					(AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.Image ) )
				{
					this.AutoSizeControl();
				}

				// if the change originated from the appearance, then
				// notify of a prop change
				if (propChangeInfo.Source == this.Appearance ||
					propChangeInfo.Source == this.ButtonAppearance)
				{
					if (propChangeInfo.PropId is AppearancePropIds)
						this.NotifyPropChange(propChangeInfo.PropId);
				}
			}

			// Interval settings are copied into both editors on every change. This is done outside
			// the Created check, so changes made before the handle exists still reach the editors.
			if (null != this.spinButtonIntervalSettings && 
				propChangeInfo.Source == this.spinButtonIntervalSettings)
			{
				this.EditorWithMask.SpinButtonIntervalSettings.InitializeFrom(this.spinButtonIntervalSettings);

				if (this.HasExternalEditor)
					this.EditorCopy.SpinButtonIntervalSettings.InitializeFrom(this.spinButtonIntervalSettings);

                if ( this.ControlUIElement != null )
                    this.ControlUIElement.DirtyChildElements();
            }
		}
		#endregion OnSubObjectPropChanged

		#region PropertyChangedHandler

		/// <summary>
		/// Events wired to the Property changed events.
		/// </summary>
		protected PropertyChangedEventHandler PropertyChangedHandler
		{
			get
			{
				if (null == this.propChangedEventHandler)
					this.propChangedEventHandler = new PropertyChangedEventHandler(this.OnPropChanged);
				return this.propChangedEventHandler;
			}	
		}
		#endregion //PropertyChangedHandler

		#region OnPropChanged

		private void OnPropChanged(object sender, PropertyChangedEventArgs args)
		{
			this.OnPropChanged(args);
		}

		/// <summary>
		/// Overridable method that is called in response to a property change of the control.
		/// </summary>
		/// <param name="args">Args of the event</param>
		protected virtual void OnPropChanged(PropertyChangedEventArgs args)
		{
			if (args.ChangeInfo.PropId is PropertyID)
			{
				PropertyID id = (PropertyID)args.ChangeInfo.PropId;
				if (id == PropertyID.DisplayStyle || id == PropertyID.Role)
					StyleUtils.DirtyCachedPropertyVals(this);
			}
			
			this.mainElement.DirtyChildElements(true);
		}

		#endregion //OnPropChanged

		/// <summary>
		/// Events wired to the ValueChanged event.
		/// </summary>
		protected EventHandler ValueChangedEventHandler
		{
			get
			{
				if (this.valueChangedEventHandler == null)
				{
					this.valueChangedEventHandler = new EventHandler(this.OnValueChanged);
				}

				return this.valueChangedEventHandler;
			}
		}

		private void OnValueChanged(object sender, EventArgs args)
		{
			this.OnValueChanged(args);
		}
		
		/// <summary>
		/// Called when the value of the text box has changed.
		/// </summary>
		/// <param name="args">Event arguments</param>
		protected virtual void OnValueChanged(EventArgs args)
		{
			try
			{
				// isProcessingEditorValueChanged is cleared in finally, so an exception from a
				// ValueChanged handler cannot leave it set.
				this.isProcessingEditorValueChanged = true;

				// Raise the OnTextChanged here so it's raised from editors embedded
				// in the grid cells also.
				// 
				base.OnTextChanged( new EventArgs() );

				// InternalValue and ValueChanged follow only valid editor values, while
				// TextChanged is raised for every edit so that embedded grid editors see text
				// changes too.
				if ( this.Editor.IsValid )
				{
					this.InternalValue = this.Editor.Value;
					this.FireValueChanged(args);					
				} 
			}
			finally
			{
				this.isProcessingEditorValueChanged = false;
			}
				
        }

		/// <summary>
		/// Widely available method to fire the ValueChanged event. Virtual so it can be overridden
		/// to prevent the ValueChanged event from firing.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected internal virtual void FireValueChanged(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler) this.Events[ EVENT_VALUECHANGED ];

			if (eventHandler != null)
				eventHandler( this, e );
		}

		private void OnBeforeEnterEditMode(object sender, CancelEventArgs args)
		{
			this.OnBeforeEnterEditMode(args);
		}

		/// <summary>
		/// Called before the control has entered edit mode.
		/// </summary>
		/// <param name="args">Event arguments</param>
		protected virtual void OnBeforeEnterEditMode(CancelEventArgs args)
		{
			this.FireBeforeEnterEditMode(args);
		}

		private void OnBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs args)
		{
			this.OnBeforeExitEditMode(args);

			// The text selection is cached only when exit will really happen, so that it can be
			// restored on the next entry.
			if (!args.Cancel && this.IsInEditMode)
			{
				this.ApplyCachedTextSelection(sender as EmbeddableEditorBase, false);
			}
		}

		/// <summary>
		/// Called before the control has exited edit mode.
		/// </summary>
		/// <param name="args">Event arguments</param>
		protected virtual void OnBeforeExitEditMode(BeforeExitEditModeEventArgs args)
		{
			// With AlwaysInEditMode set, exit is always cancelled here, and BeforeExitEditMode is
			// never raised.
			if (this.AlwaysInEditMode)
			{
				args.Cancel = true;
				return;
			}

			this.FireBeforeExitEditMode(args);
		}

		private void OnAfterEnterEditMode(object sender, EventArgs args)
		{
			this.ApplyCachedTextSelection(sender as EmbeddableEditorBase, true);
			this.OnAfterEnterEditMode(args);
		}

		/// <summary>
		/// Called after the control has entered edit mode.
		/// </summary>
		/// <param name="args">Event arguments</param>
		protected virtual void OnAfterEnterEditMode(EventArgs args)
		{
			this.FireAfterEnterEditMode(args);
		}

		private void OnAfterExitEditMode(object sender, EventArgs args)
		{
			this.OnAfterExitEditMode(args);
		}

		/// <summary>
		/// Called after the control has exited edit mode.
		/// </summary>
		/// <param name="args">Event arguments</param>
		protected virtual void OnAfterExitEditMode(EventArgs args)
		{
			this.FireAfterExitEditMode(args);
		}

		/// <summary>
		/// Fires the BeforeEnterEditMode event.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note:</p> 
		/// <p class="body">This event is fired whenever the control is about to enter edit mode.  The operation can be cancelled.</p>
		/// </remarks>
		/// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
		/// <seealso cref="UltraNumericEditorBase.BeforeEnterEditMode"/>
		protected internal virtual void FireBeforeEnterEditMode(CancelEventArgs e)
		{
			CancelEventHandler eventHandler = (CancelEventHandler) this.Events[ EVENT_BEFOREENTEREDITMODE ];

			if (eventHandler != null)
				eventHandler( this, e );
		}

		/// <summary>
		/// Fires the BeforeExitEditMode event.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note:</p> 
		/// <p class="body">This event is fired whenever the control is about to exit edit mode.  The operation can be cancelled.</p>
		/// </remarks>
		/// <param name="e">A <see cref="CancelEventArgs"/> that contains the event data.</param>
		/// <seealso cref="UltraNumericEditorBase.BeforeExitEditMode"/>
		protected internal virtual void FireBeforeExitEditMode(BeforeExitEditModeEventArgs e)
		{
			BeforeExitEditModeEventHandler eventHandler = (BeforeExitEditModeEventHandler) this.Events[ EVENT_BEFOREEXITEDITMODE ];
            if (eventHandler == null)
                return;

			eventHandler( this, e );

            // If the user cancels the event, then we have to make sure that we don't
            // end up firing this event again without the user noticing because when
            // the control looses focus, we exit edit mode, which raises this event.
            // 
            if ( e.Cancel )
            {
                // Only one control may hold a pending cancelled exit at a time. If another control
                // already holds it, this cancel is overridden so that two controls do not keep
                // pulling focus back from each other.
                if ( EmbeddableEditorBase.pendingCanceledEditModeControl != null 
                    && EmbeddableEditorBase.pendingCanceledEditModeControl != this )
                {
                    e.Cancel = false;
                }
                else
                {
                    // The Select is posted with BeginInvoke, so focus returns after the current
                    // focus change has finished. BeginInvoke needs a live handle, which is why the
                    // disposal and handle checks come first.
                    EmbeddableEditorBase.pendingCanceledEditModeControl = this;

					// if we are disposing don't call BeginInvoke 
                    if ( !this.Disposing && !this.IsDisposed && this.IsHandleCreated )
						this.BeginInvoke( new MethodInvoker( this.Select ) );
                }
            }
		}
        
		/// <summary>
		/// Fires the AfterEnterEditMode event.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note:</p> 
		/// <p class="body">This event is fired after the control has entered edit mode.</p>
		/// </remarks>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		/// <seealso cref="UltraNumericEditorBase.AfterEnterEditMode"/>
		protected internal virtual void FireAfterEnterEditMode(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler) this.Events[ EVENT_AFTERENTEREDITMODE ];

			if (eventHandler != null)
				eventHandler( this, e );
		}

		/// <summary>
		/// Fires the AfterExitEditMode event.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note:</p> 
		/// <p class="body">This event is fired after the control has left edit mode.</p>
		/// </remarks>
		/// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
		/// <seealso cref="UltraNumericEditorBase.AfterExitEditMode"/>
		protected internal virtual void FireAfterExitEditMode(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler) this.Events[ EVENT_AFTEREXITEDITMODE ];

			if (eventHandler != null)
				eventHandler( this, e );
		}

		/// <summary>
		/// Events wired to the BeforeEnterEditMode event.
		/// </summary>
		protected CancelEventHandler BeforeEnterEditModeEventHandler
		{
			get
			{
				if (this.beforeEnterEditModeEventHandler == null)
				{
					this.beforeEnterEditModeEventHandler = new CancelEventHandler(this.OnBeforeEnterEditMode);
				}

				return this.beforeEnterEditModeEventHandler;
			}
		}

		private CancelEventHandler beforeEnterEditModeEventHandler;

		/// <summary>
		/// Events wired to the BeforeExitEditMode event.
		/// </summary>
		protected BeforeExitEditModeEventHandler BeforeExitEditModeEventHandler
		{
			get
			{
				if ( this.beforeExitEditModeEventHandler == null)
				{
					this.beforeExitEditModeEventHandler = new BeforeExitEditModeEventHandler(this.OnBeforeExitEditMode);
				}

				return this.beforeExitEditModeEventHandler;
			}
		}

		private BeforeExitEditModeEventHandler beforeExitEditModeEventHandler;

		/// <summary>
		/// Events wired to the AfterEnterEditMode event.
		/// </summary>
		protected EventHandler AfterEnterEditModeEventHandler
		{
			get
			{
				if ( this.afterEnterEditModeEventHandler == null)
				{
					this.afterEnterEditModeEventHandler = new EventHandler(this.OnAfterEnterEditMode);
				}

				return this.afterEnterEditModeEventHandler;
			}
		}

		private EventHandler afterEnterEditModeEventHandler;

		/// <summary>
		/// Events wired to the AfterExitEditMode event.
		/// </summary>
		protected EventHandler AfterExitEditModeEventHandler
		{
			get
			{
				if ( this.afterExitEditModeEventHandler == null)
				{
					this.afterExitEditModeEventHandler = new EventHandler(this.OnAfterExitEditMode);
				}

				return this.afterExitEditModeEventHandler;
			}
		}

		private EventHandler afterExitEditModeEventHandler;

		/// <summary>
		/// Invokes the ValidationError event for this control.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note:</p> 
		/// <p class="body">This event is invoked when the client has entered an illegal value – i.e., a value outside the range between the MaxValue and MinValue.</p>
		/// </remarks>
		/// <param name="e">The event data associated with this event.</param>
		protected internal virtual void FireValidationError(ValidationErrorEventArgs e)
		{
			ValidationErrorEventHandler eventHandler = (ValidationErrorEventHandler)Events[EVENT_VALIDATIONFAILED];
			
			if (eventHandler != null)
				eventHandler(this, e);
		}

		#region //Unsupported Properties and Events.
		/// <summary>
		/// Removed- Background color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override Color BackColor
		{
			
			get
			{
				return base.BackColor;
			}

			set
			{
				base.BackColor = value;
				// Setting BackColor creates the Appearance on demand and copies the value into it,
				// so HasAppearance becomes true. The same applies to BackgroundImage, ForeColor
				// and Cursor.
				this.Appearance.BackColor = value;
				
			}
		}

		/// <summary>
		/// Removed- Background image.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override Image BackgroundImage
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

		/// <summary>
		/// Removed - Foreground color.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			
			get
			{
				return base.ForeColor;
			}

			set
			{
				base.ForeColor = value;
				this.Appearance.ForeColor = value;
			}
		}

		/// <summary>
		/// Removed - Cursor to be used when the mouse is over the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override System.Windows.Forms.Cursor Cursor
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
		#endregion //Unsupported Properties and Events.   

		#region Overrides of UltraWinEditorMaskedControlBase
		/// <summary>
		/// Returns an instance of an editor.
		/// </summary>
		/// <returns>An editor instance.</returns>
		protected internal override EditorWithMask GetEditor()
		{
			return this.EditorWithMask;
		}

		/// <summary>
		/// Returns the display mode of the editor.
		/// </summary>
		protected internal override UltraWinMaskedEdit.MaskMode GetMaskDisplayMode()
		{
			return this.MaskDisplayMode;
		}

		/// <summary>
		/// Returns whether the control should accept NULL values.
		/// </summary>
		protected internal override bool GetNullable()
		{
			return false;
		}

		/// <summary>
		/// Returns the text to represent NULL values.
		/// </summary>
		protected internal override string GetNullText()
		{
			return string.Empty;
		}

		/// <summary>
		/// Returns the value of the EditorWithMask.
		/// </summary>
		/// <returns>The value of the editor.</returns>
		protected internal override object GetValue()
		{
			return this.InternalValue;
		}

		/// <summary>
		/// Sets the Value property of the contained editor.
		/// </summary>
		/// <param name="newVal">The new value.</param>
		protected internal override void SetValue(object newVal)
		{
			this.InternalValue = newVal;
		}

		/// <summary>
		/// Returns the UIElement providing the user interface for this control.
		/// </summary>
		/// <returns>The main element of the control.</returns>
		protected internal override UIElement GetUIElement()
		{
			return this.UIElement;
		}

		#endregion   

        #region TextChanged Event

        /// <summary>
        /// Occurs when the <see cref="Control.Text"/> property value has changed.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new event EventHandler TextChanged
        {
            add
            {
                base.TextChanged += value;
            }
            remove
            {
                base.TextChanged -= value;
            }
        }
        #endregion // TextChanged Event

        #region HasInternalEditor

        /// <summary>
        /// When overridden in a derived class, this property specifies whether control has its own internal editor.
        /// If false, the control dirties its Value property to force re-synchronization of the value. If an internal
        /// editor is present, the control does not synchonrize the Value property.
        /// </summary>
        protected override bool HasInternalEditor { get { return this.embeddableEditor != null; } }
        #endregion // HasInternalEditor

        #region ExternalEditor

        /// <summary>
        /// When overridden in a derived class, returns the external editor to use for editing.
        /// </summary>
        protected override EmbeddableEditorButtonBase ExternalEditor { get { return this.EditorCopy; } }
        #endregion // ExternalEditor

        #region HasExternalEditor

        /// <summary>
        /// When overridden in a derived class, this property specifies whether control has its external editor.
        /// </summary>
        protected override bool HasExternalEditor { get { return this.embeddableEditorCopy != null; } }

        #endregion // HasExternalEditor

        #region HookParentForm

        private void HookParentForm()
        {
            // Unhooking first keeps handlers from being added twice when the handle, and so
            // OnCreateControl, is created again.
            this.UnhookParentForm();

            // we can't hook into control's we are disposing
            // or already dispose of. this can happen if the 
            // handle for the control is recreated
            //
            if (this.Disposing || this.IsDisposed)
                return;

            Form parentForm = TextEditorControlBase.GetParentForm(this);

            if (parentForm != null)
            {
                this.parentForm = parentForm;
                parentForm.Activated += new EventHandler(this.OnFormActivate);
                parentForm.Deactivate += new EventHandler(this.OnFormDeactivate);
                parentForm.Disposed += new EventHandler(this.OnFormDisposed);
            }
        }

        #endregion //HookParentForm

        #region UnhookParentForm
        private void UnhookParentForm()
        {
            if (this.parentForm != null)
            {
                this.parentForm.Activated -= new EventHandler(this.OnFormActivate);
                this.parentForm.Deactivate -= new EventHandler(this.OnFormDeactivate);
                this.parentForm.Disposed -= new EventHandler(this.OnFormDisposed);

                // Null out parentForm reference now that we've unhooked from it.
                this.parentForm = null;
            }
        }
        #endregion //UnhookParentForm

        #region OnFormDisposed
        private void OnFormDisposed(object sender, EventArgs e)
        {
            this.UnhookParentForm();
        }
        #endregion //OnFormDisposed

        #region ValidationFailedHelper
        /// <summary>
        /// The event args carry lastValidValue, not the current invalid value, together with the
        /// text the user is editing. ignoreOnLeave is set during the handler, so a focus change
        /// caused by the handler does not run OnLeave and exit edit mode. The previous value is
        /// restored afterwards rather than set to false, which keeps nested calls correct.
        /// </summary>
        private ValidationErrorEventArgs ValidationFailedHelper()
        {
            ValidationErrorEventArgs args = new ValidationErrorEventArgs(this.lastValidValue, this.Editor.CurrentEditText);

            // Don't let a leave triggered from within the event handler exit edit mode.
            bool wasIgnoringLeave = this.ignoreOnLeave;
            try
            {
                this.ignoreOnLeave = true;
                this.FireValidationError(args);
            }
            finally
            {
                this.ignoreOnLeave = wasIgnoringLeave;
            }

            if (args.Beep)
                Microsoft.VisualBasic.Interaction.Beep();

            return args;
        }
        #endregion //ValidationFailedHelper

        #region SpinButtonIntervalSettings
        /// <summary>
        /// Settings to control the value that will be incremented/decremented when the user clicks on the spin buttons.
        /// </summary>
		/// <Property Category="Behavior"/>
		/// <Property ShortDescription="Settings to control the value that will be incremented/decremented when the user clicks on the spin buttons."/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_UltraNumericEditorBase_P_SpinButtonIntervalSettings")]
        [LocalizedCategory("LC_Behavior")]
        public SpinButtonIntervalSettings SpinButtonIntervalSettings
        {
            get
            {
                if (null == this.spinButtonIntervalSettings)
                {
                    this.spinButtonIntervalSettings = new SpinButtonIntervalSettings();
                    this.spinButtonIntervalSettings.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                }
                return this.spinButtonIntervalSettings;
            }
        }
        #endregion //SpinButtonIntervalSettings
        
        #region ShouldSerializeSpinButtonIntervalSettings
        /// <summary>
        /// Indicates if SpinButtonIntervalSettings object should be persisted.
        /// </summary>
        /// <returns>True if object should be persisted.</returns>
        protected bool ShouldSerializeSpinButtonIntervalSettings()
        {
            return null != this.spinButtonIntervalSettings && this.spinButtonIntervalSettings.ShouldSerialize();
        }
        #endregion //ShouldSerializeSpinButtonIntervalSettings

        #region ResetSpinButtonIntervalSettings
        /// <summary>
        /// Removes the SpinButtonIntervalSettings object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSpinButtonIntervalSettings()
        {
            if (null != this.spinButtonIntervalSettings)
                this.spinButtonIntervalSettings.Reset();
        }
        #endregion //ResetSpinButtonIntervalSettings

        #region OnEditorCreated

        /// <summary>
        /// Called when an editor is created.
        /// </summary>
        /// <param name="editor">New editor.</param>
        /// <param name="controlEditor">True if it is the control's internal editor.</param>
		protected override void OnEditorCreated(EmbeddableEditorBase editor, bool controlEditor)
        {
            base.OnEditorCreated(editor, controlEditor);

            EditorWithMask editorWithMask = editor as EditorWithMask;
            // Settings are copied only when they have been created, so a new editor keeps its own
            // defaults until SpinButtonIntervalSettings is used.
            if (null != editorWithMask && null != this.spinButtonIntervalSettings)
                editorWithMask.SpinButtonIntervalSettings.InitializeFrom(this.spinButtonIntervalSettings);
        }
        #endregion //OnEditorCreated
	}

	#endregion UltraNumericEditorBase class
}
