namespace Infragistics.Win.UltraWinMaskedEdit
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using System.Security.Permissions;

	using Infragistics.Shared;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.Layout;

	/// <summary>
	/// UltraMaskedEdit provides support for masked based editing of strings and numbers.
	/// </summary>
	[DefaultEvent("MaskChanged")]
	[DefaultProperty( "EditAs" )]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Infragistics.Shared.UltraLicense("UltraMaskedEdit")]
	[ToolboxBitmap(typeof(Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit), "ToolboxBitmaps.CLR2.UltraMaskedEdit.png" )]
	[Designer("Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEditDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [LocalizedDescription("LD_UltraMaskedEdit")]
	[DefaultBindingProperty("Value")]
	public class UltraMaskedEdit : UltraWinEditors.EditorButtonControlBase, Infragistics.Shared.IUltraLicensedComponent, IProvidesEmbeddableEditor, IEditType
	{
		#region Delegates

		/// <summary>
		/// Fires after data type has changed
		/// </summary>
		public delegate void DataTypeChangedEventHandler(object sender, DataTypeChangedEventArgs e);

		/// <summary>
		/// Fires after mask is changed
		/// </summary>
		public delegate void MaskChangedEventHandler(object sender, MaskChangedEventArgs e);

		/// <summary>
		/// Fires when an invalid operation was attempted
		/// </summary>
		public delegate void InvalidOperationEventHandler(object sender, InvalidOperationEventArgs e);

		/// <summary>
		/// Fires when an invalid character was input
		/// </summary>
		public delegate void InvalidCharEventHandler(object sender, InvalidCharEventArgs e);

		/// <summary>
		/// Fires when the process of masking the data failed
		/// </summary>
		public delegate void MaskValidationErrorEventHandler(object sender, MaskValidationErrorEventArgs e);

		#endregion Delegates

		#region Constants

		internal const int DEFAULT_PADDING		= 1;
		internal const char DEFAULT_PROMPT_CHAR	= '_';
		internal const char DEFAULT_PAD_CHAR	= ' ';
        internal const MaskMode DEFAULT_DISPLAY_MODE = MaskMode.IncludeBoth;
        internal const MaskMode DEFAULT_DATA_MODE = MaskMode.IncludeLiterals;
        internal const MaskMode DEFAULT_CLIP_MODE = MaskMode.IncludeLiterals;

		private const AutoFillDate DEFAULT_AUTOFILL_DATE = AutoFillDate.None;

		internal const int defaultTextPadding = 4;

		#endregion Constants

		#region Member variables 

		/// <summary>
		/// The response captured by a successful call to  LicenseManager.Validate(type,this) 
		/// </summary>
		Infragistics.Shared.UltraLicense license;

		private EditorWithMask					externalEditor;
		private EditorWithMask					internalEditor;
		private EmbeddableEditorOwnerBase 		editorOwnerInfo;
		private MaskedEditControlUIElement		element;

		private UIElementBorderStyle			borderStyle			= UIElementBorderStyle.Default;

		private AppearanceHolder				appearanceHolder;
		private AppearanceHolder				maskLiteralsAppearanceHolder;
		private AppearanceHolder				promptCharacterAppearanceHolder;

		private bool							autoSize			= true;

		private char							promptChar			= DEFAULT_PROMPT_CHAR;
		private char							padChar				= DEFAULT_PAD_CHAR;
        private MaskMode                        displayMode         = DEFAULT_DISPLAY_MODE;
        private MaskMode                        dataMode            = DEFAULT_DATA_MODE;
        private MaskMode                        clipMode            = DEFAULT_CLIP_MODE;

		private EventManager					eventManager;

		private System.Globalization.CultureInfo		cultureInfo;
		private string						formatString;
		private string						inputMask;
		private EditAsType					editAs				= EditAsType.AutoSense;
		private EditAsType					cachedAutoSensedType = EditAsType.AutoSense;
		private string						cachedInputMask;
		private bool						nullable			= true;

		// variables to hold original inputs
		//
		private object						origData;
		private string						origText;
		private bool						textModifiedFlag;
		private	bool						selectAllInGotFocus = true;

		// variables used to control behavior of validation on lost focus
		//
		private System.Windows.Forms.Timer	lostFocusTimer;

		private bool						readOnly;

		private bool						ignoreOnLeave;
		private int							padding = DEFAULT_PADDING;

		/// <summary>
		/// Event notification object used by control.
		/// </summary>
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private EmbeddableElementDisplayStyle displayStyle = EmbeddableElementDisplayStyle.Default;
		private UIElementButtonStyle		  spinButtonStyle  = UIElementButtonStyle.Default;
		
		private object						minValue;
		private object						maxValue;

		private System.Type					currentAutoSensedDataType;

		private string						nullText;

		private MaskedEditTabNavigation		tabNavigation = MaskedEditTabNavigation.NextControl;

		private Color						backColorInternal = Color.Empty;
		
		private bool						inMouseDown;

		private object						nativeWindow;

		private SpinButtonIntervalSettings	spinButtonIntervalSettings;

		private static UltraMaskedEdit		maskedEditCurrentlyBeingValidated = null;

		#endregion Member variables
	
		#region Events

		/// <summary>
		/// Occurs when the DataType of the data has changed
		/// Note, this may change even though the data didn't since
		/// if the data is an object we 'autosense' the 'best 
		/// type' based upon the data and the current mask.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_E_DataTypeChanged")]
		public event DataTypeChangedEventHandler DataTypeChanged
		{
			add
			{
				this.Events.AddHandler(UltraMaskedEdit.EVENT_DATATYPECHANGED, value);
			}

			remove
			{
				this.Events.RemoveHandler(UltraMaskedEdit.EVENT_DATATYPECHANGED, value);
			}
		}

		/// <summary>
		/// Occurs after the mask is changed
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_E_MaskChanged")]
		public event MaskChangedEventHandler MaskChanged
		{
			add
			{
				this.Events.AddHandler(UltraMaskedEdit.EVENT_MASKCHANGED, value);
			}

			remove
			{
				this.Events.RemoveHandler(UltraMaskedEdit.EVENT_MASKCHANGED, value);
			}
		}

		/// <summary>
		/// Occurs when an invalid operation was attempted
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_E_InvalidOperation")]
		public event InvalidOperationEventHandler InvalidOperation
		{
			add
			{
				this.Events.AddHandler(UltraMaskedEdit.EVENT_INVALIDOPERATION, value);
			}

			remove
			{
				this.Events.RemoveHandler(UltraMaskedEdit.EVENT_INVALIDOPERATION, value);
			}
		}

		/// <summary>
		/// Occurs when an invalid character was input
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_E_InvalidChar")]
		public event InvalidCharEventHandler InvalidChar
		{
			add
			{
				this.Events.AddHandler(UltraMaskedEdit.EVENT_INVALIDCHAR, value);
			}

			remove
			{
				this.Events.RemoveHandler(UltraMaskedEdit.EVENT_INVALIDCHAR, value);
			}
		}

		/// <summary>
		/// Occurs when the process of masking the data failed
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_E_MaskValidationError")]
		public event MaskValidationErrorEventHandler MaskValidationError
		{
			add
			{
				this.Events.AddHandler(UltraMaskedEdit.EVENT_MASKVALIDATIONERROR, value);
			}

			remove
			{
				this.Events.RemoveHandler(UltraMaskedEdit.EVENT_MASKVALIDATIONERROR, value);
			}
		}

		/// <summary>
		/// Occurs when the value as changed.
		/// </summary>
		[LocalizedDescription("LDR_UltraMaskedEdit_E_ValueChanged")]
		public event System.EventHandler ValueChanged
		{
			add
			{
				this.Events.AddHandler(UltraMaskedEdit.EVENT_VALUECHANGED, value);
			}

			remove
			{
				this.Events.RemoveHandler(UltraMaskedEdit.EVENT_VALUECHANGED, value);
			}
		}

		private static readonly object EVENT_DATATYPECHANGED		= new object();
		private static readonly object EVENT_MASKCHANGED			= new object();
		private static readonly object EVENT_INVALIDOPERATION		= new object();
		private static readonly object EVENT_INVALIDCHAR			= new object();
		private static readonly object EVENT_MASKVALIDATIONERROR	= new object();
		private static readonly object EVENT_VALUECHANGED			= new object();

		#endregion Events

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraMaskedEdit"/>
		/// </summary>
		public UltraMaskedEdit()
		{
			try
			{
				// A missing license file is ignored, leaving license null. Other validation
				// failures still propagate from the constructor.
				this.license = LicenseManager.Validate(typeof(Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit), this) as Infragistics.Shared.UltraLicense;
			}	
			catch (System.IO.FileNotFoundException){}

			this.Initialize();
		}

		/// <summary>
		/// Initializes a new <see cref="UltraMaskedEdit"/>
		/// </summary>
		/// <param name="owner"></param>
		public UltraMaskedEdit( object owner )
		{
			if ( owner != null )
			{					
				Type type = owner.GetType( );

				// The owner's type chain is walked upward until a type shares this assembly's
				// public key. Passing Control itself, or a type not derived from Control, ends the
				// walk with an exception, as does a null owner.
				while( !DisposableObject.HasSamePublicKey( type ) )
				{
					if ( typeof( System.Windows.Forms.Control ) != type && type.IsSubclassOf( typeof( System.Windows.Forms.Control ) ) )
						type = type.BaseType;
					else
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_5" ), 
							SR.GetString( "LE_V2_Exception_37" ) );					 
				}
			}
			else
				throw new ArgumentException( SR.GetString( "LE_ArgumentException_5" ),
					SR.GetString( "LE_V2_Exception_37" ) );

			this.Initialize();
		}

		private bool isInitializing = false;
		private void Initialize()
		{
			try
			{
				// While initializing, setting BackColor does not create or write the Appearance.
				// The flag is cleared in finally even if setup throws.
				this.isInitializing = true;

				// Double buffering is turned off, so painting goes straight to the control
				// surface.
				this.SetStyle(ControlStyles.OptimizedDoubleBuffer, false);

				this.SetStyle(ControlStyles.Selectable, true );
				// Reset runs before the mask is cleared. Its reset methods write fields, so no
				// events are raised during construction.
				Reset();

                inputMask = null;

				this.SetStyle( System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true );

				this.BackColor = SystemColors.Window;
			}
			finally
			{
				this.isInitializing = false;
			}
		}

		#endregion Constructors

		#region Public Overrides

		/// <summary>
		/// Override base to hide the property and sync the save colors.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;

				// During initialization, the default window color stays out of Appearance.
				// Otherwise it would count as a user setting and be serialized.
				if ( !this.isInitializing )
					this.Appearance.BackColor = value;
			}
		}
		
		/// <summary>
		/// Override base to hide the property and sync the save colors.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor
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
		/// Override base to hide the property and sync the save colors.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
		
		/// <summary>
		/// Override base to hide the property and sync the save colors.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

		/// <summary>
		/// Override to hide from code editor designer.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override System.Drawing.Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

        /// <summary>
        /// Gets the editor object.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public EmbeddableEditorBase Editor
        {
            get
            {
                // The external editor is cloned once from the internal editor, with this control's
                // owner. Property setters below copy changes to it only after it exists.
                if (this.externalEditor == null)
                {
                    this.externalEditor = this.MaskEditor.Clone(this.EditorOwnerInfo) as EditorWithMask;

                    this.OnEditorCreated(this.externalEditor, false);
                }

                return this.externalEditor;
            }
        }
				
		#endregion // End Public Overrides

		#region Private Properties

		internal EmbeddableEditorOwnerBase EditorOwnerInfo
		{
		    get
		    {
			    if (this.editorOwnerInfo == null)
				    this.editorOwnerInfo = new MaskedEditEmbeddableEditorOwner(this);

			    return this.editorOwnerInfo;
		    }
		}

		internal EditorWithMask MaskEditor
		{
			get 
			{
				// The internal editor is created on first use, and the control subscribes to its
				// events. Dispose removes the same handlers.
				if (null == this.internalEditor)
				{
					this.internalEditor = new EditorWithMask();
					this.internalEditor.InvalidChar += new EditorWithMask.InvalidCharEventHandler(this.MaskEditor_OnInvalidChar);
					this.internalEditor.InvalidOperation += new EditorWithMask.InvalidOperationEventHandler(this.MaskEditor_OnInvalidOperation);
					this.internalEditor.ValueChanged += new EventHandler(this.MaskEditor_OnTextChanged);

					// Null text and formatted text are shown only while unfocused. While focused,
					// the raw mask is edited.
					this.internalEditor.DisplayNullTextWhenNotFocused = true;

					this.internalEditor.DisplayFormattedTextWhenNotFocused = true;

					EditorWithMaskEmbeddableUIElement maskedEdit	= (EditorWithMaskEmbeddableUIElement)this.ControlUIElement.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement));

					// Tab navigation is copied at creation. Later changes reach it through the
					// TabNavigation setter.
					this.internalEditor.TabNavigation = this.TabNavigation;

					this.OnEditorCreated(this.internalEditor, true);
				}

				return this.internalEditor;
			}
		}

		// handle the ValueChanged event for the internal editor and set the modified flag
		//
		private void MaskEditor_OnTextChanged(object sender, EventArgs e)
		{
			// Any change from the editor marks the text as modified. Text and Value then read from
			// the editor instead of the stored originals.
			this.textModifiedFlag = true;

			// While null text is showing, the elements are rebuilt so the typed content replaces
			// the placeholder.
			if (this.IsShowingNullText && this.UIElement != null)
			{
				this.UIElement.DirtyChildElements();
			}

			// TextChanged is raised before ValueChanged for each editor change.
			this.OnTextChanged(e);

			this.OnValueChanged(e);
		}

		private void MaskEditor_OnInvalidChar(object sender, InvalidCharEventArgs e)
		{
			this.OnInvalidChar(e);
		}

		private void MaskEditor_OnInvalidOperation(object sender, InvalidOperationEventArgs e)
		{
			this.OnInvalidOperation(e);
		}

		/// <summary>
		/// Called by Dispose.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{	
				if (this.spinButtonIntervalSettings != null)
				{
					this.spinButtonIntervalSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
					this.spinButtonIntervalSettings = null;
				}

				// An editor still in edit mode leaves it before being disposed, so pending state
				// is settled first.
				if ( null != this.internalEditor )
				{
					if ( this.internalEditor.IsInEditMode )
						this.internalEditor.ExitEditMode(true, false);
					
					this.internalEditor.InvalidChar -= new EditorWithMask.InvalidCharEventHandler(this.MaskEditor_OnInvalidChar);
					this.internalEditor.InvalidOperation -= new EditorWithMask.InvalidOperationEventHandler(this.MaskEditor_OnInvalidOperation);
					this.internalEditor.ValueChanged -= new EventHandler(this.MaskEditor_OnTextChanged);

					this.internalEditor.Dispose();
				}
				this.internalEditor = null;

				if ( null != this.element )
					this.element.Dispose();
				this.element = null;

				if ( null != this.externalEditor )
					this.externalEditor.Dispose();
				this.externalEditor = null;
				
				// A disposed control must not stay as the static validation marker, or every other
				// masked edit would skip its leave check.
				if ( UltraMaskedEdit.maskedEditCurrentlyBeingValidated == this )
					UltraMaskedEdit.maskedEditCurrentlyBeingValidated = null;

				// The tick handler is removed before the timer is disposed, so a queued tick
				// cannot reach a disposed control.
				if ( null != this.lostFocusTimer  )
				{
					this.lostFocusTimer.Tick -= new EventHandler(this.LostFocusTimerTick);
					this.lostFocusTimer.Dispose();
					this.lostFocusTimer = null;
				}

				// Each holder is unhooked before being reset, so the reset does not call back into
				// a control that is being disposed.
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder.Reset();
					this.appearanceHolder = null;
				}

				if ( null != this.maskLiteralsAppearanceHolder )
				{
					this.maskLiteralsAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.maskLiteralsAppearanceHolder.Reset();
					this.maskLiteralsAppearanceHolder = null;
				}

				if ( null != this.promptCharacterAppearanceHolder )
				{
					this.promptCharacterAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.promptCharacterAppearanceHolder.Reset();
					this.promptCharacterAppearanceHolder = null;
				}

				// dispose the license object
				if ( this.license != null )
				{
					this.license.Dispose();
					this.license = null;
				}
			}
			
			// Always call the base class' dispose method from within this method.
			base.Dispose( disposing );
		}
    
		#endregion // Private Properties

		#region OnXXXX methods

			#region OnMaskValidationError

		/// <summary>Raises the <see cref="MaskValidationError"/> event.</summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnMaskValidationError( MaskValidationErrorEventArgs e )
		{
			// The lookup in the handler list comes first, so the event manager is never touched
			// when nobody is listening.
			MaskValidationErrorEventHandler handler = (MaskValidationErrorEventHandler) this.Events[UltraMaskedEdit.EVENT_MASKVALIDATIONERROR];
			if (null == handler) 
				return;

			// check and see if the event can be fired, based on the event flag
			if ( !this.EventManager.CanFireEvent(EventIds.MaskValidationError) )
				return;

			// increment the flag for this event
			this.EventManager.IncrementInProgress(EventIds.MaskValidationError);

			// ignoreOnLeave stays set while handlers run, so a handler that moves focus (for
			// example by showing a message box) does not re-enter leave validation. The earlier
			// value is restored in finally, so nested raises keep their state.
			bool prevIgnoreOnLeave = this.ignoreOnLeave;
			this.ignoreOnLeave = true;

			try
			{                        
				handler( this, e );
			}
			finally
			{
				// decrement the flag for this event
				this.EventManager.DecrementInProgress(EventIds.MaskValidationError);

				this.ignoreOnLeave = prevIgnoreOnLeave;
			}
		}
			
			#endregion // OnMaskValidationError

			#region OnValueChanged

		/// <summary>Raises the <see cref="ValueChanged"/> event.</summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnValueChanged(System.EventArgs e)
		{
			System.EventHandler handler = (System.EventHandler) this.Events[UltraMaskedEdit.EVENT_VALUECHANGED];
			if (null == handler) 
				return;

			// check and see if the event can be fired, based on the event flag
			if ( !this.EventManager.CanFireEvent(EventIds.ValueChanged) )
				return;

			// increment the flag for this event
			this.EventManager.IncrementInProgress(EventIds.ValueChanged);

			try
			{                        
				handler( this, e );
			}
			finally
			{
				// decrement the flag for this event
				this.EventManager.DecrementInProgress(EventIds.ValueChanged);
			}
		}

			#endregion // OnValueChanged

			#region OnInvalidOperation

		/// <summary>Raises the <see cref="InvalidOperation"/> event.</summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnInvalidOperation( InvalidOperationEventArgs e )
		{
			InvalidOperationEventHandler handler = (InvalidOperationEventHandler) this.Events[UltraMaskedEdit.EVENT_INVALIDOPERATION];
			if (null == handler) 
				return;

			// check and see if the event can be fired, based on the event flag
			if ( !this.EventManager.CanFireEvent(EventIds.InvalidOperation) )
				return;

			// increment the flag for this event
			this.EventManager.IncrementInProgress(EventIds.InvalidOperation);

			try
			{                        
				handler( this, e );
			}
			finally
			{
				// decrement the flag for this event
				this.EventManager.DecrementInProgress(EventIds.InvalidOperation);
			}
		}
			#endregion // OnInvalidOperation

			#region OnInvalidChar

		/// <summary>Raises the <see cref="InvalidChar"/> event.</summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnInvalidChar(InvalidCharEventArgs e)
		{
			InvalidCharEventHandler handler = (InvalidCharEventHandler) this.Events[UltraMaskedEdit.EVENT_INVALIDCHAR];
			if (null == handler) 
				return;

			// check and see if the event can be fired, based on the event flag
			if ( !this.EventManager.CanFireEvent(EventIds.InvalidChar) )
				return;

			// increment the flag for this event
			this.EventManager.IncrementInProgress(EventIds.InvalidChar);

			try
			{                        
				handler( this, e );
			}
			finally
			{
				// decrement the flag for this event
				this.EventManager.DecrementInProgress(EventIds.InvalidChar);
			}
		}
			#endregion // OnInvalidChar

			#region OnMaskChanged

		/// <summary>Raises the <see cref="MaskChanged"/> event.</summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnMaskChanged(MaskChangedEventArgs e)
		{
			MaskChangedEventHandler handler = (MaskChangedEventHandler) this.Events[UltraMaskedEdit.EVENT_MASKCHANGED];
			if (null == handler) 
				return;

			// check and see if the event can be fired, based on the event flag
			if ( !this.EventManager.CanFireEvent(EventIds.MaskChanged) )
				return;

			// increment the flag for this event
			this.EventManager.IncrementInProgress(EventIds.MaskChanged);

			try
			{                        
				handler( this, e );
			}
			finally
			{
				// decrement the flag for this event
				this.EventManager.DecrementInProgress(EventIds.MaskChanged);
			}
		}

			#endregion // OnMaskChanged

			#region OnDataTypeChanged

		/// <summary>Raises the <see cref="DataTypeChanged"/> event.</summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnDataTypeChanged(DataTypeChangedEventArgs e)
		{
			DataTypeChangedEventHandler handler = (DataTypeChangedEventHandler) this.Events[UltraMaskedEdit.EVENT_DATATYPECHANGED];
			if (null == handler) 
				return;

			// check and see if the event can be fired, based on the event flag
			if ( !this.EventManager.CanFireEvent(EventIds.DataTypeChanged) )
				return;

			// increment the flag for this event
			this.EventManager.IncrementInProgress(EventIds.DataTypeChanged);

			try
			{                        
				handler( this, e );
			}
			finally
			{
				// decrement the flag for this event
				this.EventManager.DecrementInProgress(EventIds.DataTypeChanged);
			}
		}
			#endregion // OnDataTypeChanged
		
		#endregion // OnXXXX methods

		#region Appearance related properties and methods

		/// <summary>
		/// The default appearance object to use when rendering the control (read/write).
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> holds the visual characteristics of an object. The control-level Appearance property controls the look of the 
		/// control. The appearance objects are a powerful way to control the look of the controls.</p>
		/// <p class="body"><v8.3>This property will automatically create an Appearance object, so to check if one exists, use the <see cref="HasAppearance"/> property.</v8.3></p>
		/// <seealso cref="HasAppearance"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get 
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;				
				}

				// The holder is pointed at the current collection on every access, because the
				// collection may have changed since the holder was created.
				this.appearanceHolder.Collection = this.Appearances;
			
				return this.appearanceHolder.Appearance;
			}

			set
			{
				// A setter with the same appearance does nothing unless the holder was missing or
				// empty. This avoids redundant notifications.
				if ( null == this.appearanceHolder ||
					 !this.appearanceHolder.HasAppearance ||
					 value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.appearanceHolder.Collection = this.Appearances;
					
					this.appearanceHolder.Appearance = value;
					
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// The default appearance object to use when displaying the mask's preset text.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> holds the visual characteristics of an object. The control-level Appearance property controls the look of the 
		/// control. The appearance objects are a powerful way to control the look of the controls.</p>
		/// <p class="body"><v8.3>This property will automatically create an Appearance object, so to check if one exists, use the <see cref="HasMaskLiteralsAppearance"/> property.</v8.3></p>
		/// <seealso cref="HasMaskLiteralsAppearance"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_MaskLiteralsAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase MaskLiteralsAppearance
		{
			get 
			{
				if ( null == this.maskLiteralsAppearanceHolder )
				{
					this.maskLiteralsAppearanceHolder = new AppearanceHolder();
					this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;				
				}

				this.maskLiteralsAppearanceHolder.Collection = this.Appearances;
			
				return this.maskLiteralsAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.maskLiteralsAppearanceHolder ||
					 !this.maskLiteralsAppearanceHolder.HasAppearance ||
					 value != this.maskLiteralsAppearanceHolder.Appearance )
				{
					if ( null == this.maskLiteralsAppearanceHolder )
					{
						this.maskLiteralsAppearanceHolder = new AppearanceHolder();
						this.maskLiteralsAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.maskLiteralsAppearanceHolder.Collection = this.Appearances;
					
					this.maskLiteralsAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.MaskLiteralsAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if this element has an associated MaskLiterals appearance.  Using this 
		/// property eliminates the side effect of causing an appearance object
		/// to be created when the user tests to see if the element has an associated 
		/// appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>MaskLiteralsAppearance</b> holds the visual characteristics of an object. The control-level MaskLiteralsAppearance property controls the look of the 
		/// control. The appearance objects are a powerful way to control the look of the controls.</p>
		/// <p class="body"><v8.3>This property may return false until the MaskLiteralsAppearance object has been used for the first time.</v8.3></p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasMaskLiteralsAppearance
		{
			get { return null != this.maskLiteralsAppearanceHolder && this.maskLiteralsAppearanceHolder.HasAppearance; }
		}


		/// <summary>
		/// Indicates whether the <see cref="MaskLiteralsAppearance"/> should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="MaskLiteralsAppearance"/> should be persisted otherwise False</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeMaskLiteralsAppearance()
		{
			return (this.HasMaskLiteralsAppearance && this.maskLiteralsAppearanceHolder.ShouldSerialize());
		}

		/// <summary>
		/// Resets the <see cref="MaskLiteralsAppearance"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskLiteralsAppearance()
		{
			if ( this.HasMaskLiteralsAppearance )
			{
				this.maskLiteralsAppearanceHolder.Reset();
				this.ControlUIElement.Invalidate();
				this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.MaskLiteralsAppearance );

				// We may need to adjust the height since the size of
				// the font may impact our ideal height.
				//
				this.SetIdealHeight();
			}
		}
		
		/// <summary>
		/// The default appearance object to use when displaying the prompt character.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> holds the visual characteristics of an object. The control-level Appearance property controls the look of the 
		/// control. The appearance objects are a powerful way to control the look of the controls.</p>
		/// <p class="body"><v8.3>This property will automatically create an Appearance object, so to check if one exists, use the <see cref="HasPromptCharacterAppearance"/> property.</v8.3></p>
		/// <seealso cref="HasPromptCharacterAppearance"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_PromptCharacterAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase PromptCharacterAppearance
		{
			get 
			{
				if ( null == this.promptCharacterAppearanceHolder )
				{
					this.promptCharacterAppearanceHolder = new AppearanceHolder();
					this.promptCharacterAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;				
				}

				this.promptCharacterAppearanceHolder.Collection = this.Appearances;
			
				return this.promptCharacterAppearanceHolder.Appearance;
			}

			set
			{
				if ( null == this.promptCharacterAppearanceHolder ||
					 !this.promptCharacterAppearanceHolder.HasAppearance ||
					 value != this.promptCharacterAppearanceHolder.Appearance )
				{
					if ( null == this.promptCharacterAppearanceHolder )
					{
						this.promptCharacterAppearanceHolder = new AppearanceHolder();
						this.promptCharacterAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.promptCharacterAppearanceHolder.Collection = this.Appearances;
					
					this.promptCharacterAppearanceHolder.Appearance = value;
					
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.PromptCharacterAppearance );
				}
			}
		}

		/// <summary>
		///  Returns true if this element has an associated PromptCharacter appearance.  Using this 
		///  property eliminates the side effect of causing an appearance object
		///  to be created when the user tests to see if the element has an associated 
		///  appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>PromptCharacterAppearance</b> holds the visual characteristics of an object. The control-level PromptCharacterAppearance property controls the look of the 
		/// control. The appearance objects are a powerful way to control the look of the controls.</p>
		/// <p class="body"><v8.3>This property may return false until the PromptCharacterAppearance object has been used for the first time.</v8.3></p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPromptCharacterAppearance
		{
			get { return null != this.promptCharacterAppearanceHolder && this.promptCharacterAppearanceHolder.HasAppearance; }
		}


		/// <summary>
		/// Indicates whether the <see cref="PromptCharacterAppearance"/> should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="PromptCharacterAppearance"/> should be persisted otherwise False</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializePromptCharacterAppearance()
		{
			return (this.HasPromptCharacterAppearance && this.promptCharacterAppearanceHolder.ShouldSerialize());
		}

		/// <summary>
		/// Resets the <see cref="PromptCharacterAppearance"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPromptCharacterAppearance()
		{
			if ( this.HasPromptCharacterAppearance )
			{
				this.promptCharacterAppearanceHolder.Reset();
				this.ControlUIElement.Invalidate();
				this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.PromptCharacterAppearance );

				// We may need to adjust the height since the size of
				// the font may impact our ideal height.
				//
				this.SetIdealHeight();
			}
		}
		
		/// <summary>
		/// Returns true if this element has an associated  appearance.  Using this 
		/// property eliminates the side effect of causing an appearance object
		/// to be created when the user tests to see if the element has an associated 
		/// appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Appearance</b> holds the visual characteristics of an object. The control-level Appearance property controls the look of the 
		/// control. The appearance objects are a powerful way to control the look of the controls.</p>
		/// <p class="body"><v8.3>This property may return false until the Appearance object has been used for the first time.</v8.3></p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Indicates whether the <see cref="Appearance"/> should be persisted.
		/// </summary>
		/// <returns>True if the <see cref="Appearance"/> should be persisted otherwise False</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
		{
			return (this.HasAppearance && this.appearanceHolder.ShouldSerialize());
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.ControlUIElement.Invalidate();
				this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.Appearance );

				// We may need to adjust the height since the size of
				// the font may impact our ideal height.
				//
				this.SetIdealHeight();
			}
		}

		/// <summary>
		/// Checks to see if any appearance properties need to be serialized
		/// </summary>
		/// <returns>True if any appearance properties should be serialized</returns>
		public bool ShouldSerialize()
		{
			// True if any listed appearance or mode setting differs from its default.
			return ( this.ShouldSerializeAppearance() ||
					 this.ShouldSerializeMaskLiteralsAppearance() ||
					 this.ShouldSerializePromptCharacterAppearance() ||
					 this.ShouldSerializeBorderStyle() ||
					 this.ShouldSerializeClipMode() ||
					 this.ShouldSerializeDataMode() ||
					 this.ShouldSerializeDisplayMode() ||
					 this.ShouldSerializeEditAs() ||
					 this.ShouldSerializePadChar() ||
					 this.ShouldSerializePromptChar() ||
					 this.ShouldSerializePromptChar() ||
					 this.ShouldSerializeSelectedTextBackColor() ||
					 this.ShouldSerializeSelectedTextForeColor() );
		}

		/// <summary>
		/// Resets all appearance properties
		/// </summary>
		public void Reset()
		{
			// Each reset writes defaults, and most write fields directly, so no per-property
			// events are raised here.
			this.ResetAppearance();
			this.ResetMaskLiteralsAppearance();
			this.ResetPromptCharacterAppearance();
			this.ResetBorderStyle();
			this.ResetClipMode();
			this.ResetDataMode();
			this.ResetDisplayMode();
			this.ResetEditAs();
			this.ResetInputMask();
			this.ResetPadChar();
			this.ResetPromptChar();
			this.ResetSelectedTextBackColor();
			this.ResetSelectedTextForeColor();
		}

		/// <summary>
		/// Resolves the specified appearance data using the specified appearance
		/// data object.
		/// </summary>
		/// <param name="appData">A reference to the <see cref="AppearanceData"/> structure to update.</param>
		/// <param name="requestedProps">The flags of the requested settings.</param>
		public void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			AppStyling.ResolutionOrderInfo orderInfo;
			AppStyling.UIRole role = StyleUtils.GetRole( this, "UltraMaskedEdit", out orderInfo );

			// Hot, read-only and focused role states are merged before normal. Values merged
			// earlier take precedence, so focus styling sits below hot tracking.
			if ( orderInfo.UseStyleBefore || orderInfo.UseStyleAfter )
			{
				if ( StyleUtils.IsHottracking( this ) )
					role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.MouseEntered );

				if ( this.ReadOnly )
					role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.ReadOnly );

				// Also check for focus in addition to control.Focused.
				// 
				if ( this.ContainsFocus )
					role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Focused );
			}

			if ( orderInfo.UseStyleBefore )
				role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );
			
			// Control appearance sits between the before and after style layers. Resolution stops
			// as soon as every requested property has been filled.
			if ( orderInfo.UseControlInfo && this.HasAppearance )
			{
				this.Appearance.MergeData(ref appData, ref requestedProps);

				if (requestedProps == AppearancePropFlags.None)
					return;
			}
			
			if ( orderInfo.UseStyleAfter )
				role.ResolveAppearance( ref appData, ref requestedProps, AppStyling.RoleState.Normal );

			if (requestedProps == AppearancePropFlags.None)
				return;

			// If the BackColor3DBase is not set then default it to
			// SystemColors.Control.
			// 
            if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != AppearancePropFlags.None
                && !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
            {
                appData.BorderColor3DBase = SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
            }

			// An unset alpha level of zero would make content invisible, so it defaults to 255
			// (opaque). XOR clears the flag because it is known to be set.
			if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 && !appData.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) && appData.AlphaLevel == 0)
			{
				appData.AlphaLevel = 255;
				requestedProps ^= AppearancePropFlags.AlphaLevel;
			}

			// Defaults for unset properties: image left and middle, text left and middle,
			// background image centred. Each clears its request flag once filled.
			if ( 0 != ( ( int )requestedProps & ( int )AppearancePropFlags.ImageHAlign ) 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appData.ImageHAlign = Infragistics.Win.HAlign.Left;

				//remove the ImageHAlign flag
				requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( ( int )requestedProps & ( int )AppearancePropFlags.ImageVAlign ) 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appData.ImageVAlign = Infragistics.Win.VAlign.Middle;

				//remove the ImageVAlign flag
				requestedProps = requestedProps ^ AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != ( ( int )requestedProps & ( int )AppearancePropFlags.TextHAlign ) 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appData.TextHAlign = Infragistics.Win.HAlign.Left;

				//remove the TextHAlign flag
				requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( ( int )requestedProps & ( int )AppearancePropFlags.TextVAlign ) 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appData.TextVAlign = Infragistics.Win.VAlign.Middle;

				//remove the TextVAlign flag
				requestedProps = requestedProps ^ AppearancePropFlags.TextVAlign;
			}

			// Take care of ImageBackgroundStyle.
			//
			if ( 0 != ( ( int )requestedProps & ( int )AppearancePropFlags.ImageBackgroundStyle ) 
				&& !appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
			{
				appData.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Centered;

				//remove the flag
				requestedProps = requestedProps ^ AppearancePropFlags.ImageBackgroundStyle;
			}
		}
        #endregion

		#region Button related properties

		#region SpinButtonDisplayStyle
		/// <summary>
		/// DisplayStyle to use when displaying the spinner. This property can be used to hide the spin buttons altogether,
		/// display a buttons only, use different color when the spinner is hottracking, etc... There is no inherent buttondisplaystyle
		/// in the Windows API. Rather buttondisplaystyle has been just a common operation.
		/// </summary>
		/// <remarks>
		/// <p class="body">Automatic compliance to themed and non themed border styles can be achieved by setting BorderStyle and DisplayStyle to default. 
		/// Default BorderStyles are FixedSolid when themes are used at the app level, 
		/// Single Solid when themes are not used. Default  DisplayStyles are Office2003 when themes 
		/// are used and Windows Vista if the OS supports theming. Default DisplayStyle without theming is WindowsForms</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_SpinButtonDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public SpinButtonDisplayStyle SpinButtonDisplayStyle
		{
			get 
			{ 
				return this.MaskEditor.SpinButtonDisplayStyle; 
			}

			set 
			{
				this.MaskEditor.SpinButtonDisplayStyle = value;

				if (null != this.externalEditor)
					((EditorWithMask)this.Editor).SpinButtonDisplayStyle = value;

				if (null != this.UIElement)
					this.UIElement.DirtyChildElements();
				
				this.NotifyPropChange(PropertyIds.SpinButtonDisplayStyle);
			}
		}
		#endregion //SpinButtonDisplayStyle

		#region SpinButtonStyle
		/// <summary>
		/// Button style to use when displaying the spin buttons. This property can be used to flat, 3D, Windows Vista etc... buttons.
		/// </summary>
		/// <remarks>
		/// <p class="body">Automatic compliance to themed and non themed border styles can be achieved by setting BorderStyle and DisplayStyle to default. 
		/// Default BorderStyles are FixedSolid when themes are used at the app level, 
		/// Single Solid when themes are not used. Default  DisplayStyles are Office2003 when themes 
		/// are used and Windows Vista if the OS supports theming. Default DisplayStyle without theming is WindowsForms</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_SpinButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle SpinButtonStyle
		{
			get { return this.spinButtonStyle; }
			set
			{
				if (this.spinButtonStyle != value)
				{
					this.spinButtonStyle = value;

					// re-position the buttons
					//
					if (null != this.UIElement)
						this.UIElement.DirtyChildElements();

					StyleUtils.DirtyCachedPropertyVals( this );

					this.NotifyPropChange(PropertyIds.SpinButtonStyle);
				}
			}
		}

		internal UIElementButtonStyle SpinButtonStyleResolved
		{
			get
			{
				object value;

				// The resolved button style is cached per control. Setters call
				// DirtyCachedPropertyVals so a change is picked up. A Default style falls back to
				// the role's view style, then to Button.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.SpinButtonStyle, out value ) )
				{
					UIElementButtonStyle realDisplayStyle = StyleUtils.GetComponentRoleButtonStyle( this );

					if ( UIElementButtonStyle.Default == realDisplayStyle )
						realDisplayStyle = StyleUtils.ViewStyleToButtonStyle( this.ComponentRole.ViewStyle );
					
					value = StyleUtils.CachePropertyValue(
						this, 
						StyleUtils.CachedProperty.SpinButtonStyle,
						realDisplayStyle, this.SpinButtonStyle, UIElementButtonStyle.Default, UIElementButtonStyle.Button );
				}

				return (UIElementButtonStyle)value;
			}
		}

		/// <summary>
		/// This method is used by the PropertyGrid to determine if the property should be serialized.
		/// </summary>
		public bool ShouldSerializeSpinButtonStyle()
		{
			return UIElementButtonStyle.Default != this.SpinButtonStyle;
		}

		/// <summary>
		/// This method is used by the PropertyGrid to reset the property to its default value.
		/// </summary>
		public void ResetSpinButtonStyle()
		{
			this.SpinButtonStyle = UIElementButtonStyle.Default;
		}
		#endregion //SpinButtonStyle

		#region ShouldSerialize/ResetSpinButtonDisplayStyle
		/// <summary>
		/// Returns true if the <see cref="SpinButtonDisplayStyle"/> should be serialized.
		/// </summary>
		public bool ShouldSerializeSpinButtonDisplayStyle()
		{
			return this.SpinButtonDisplayStyle != Infragistics.Win.SpinButtonDisplayStyle.Default;
		}

		/// <summary>
		/// Resets <see cref="SpinButtonDisplayStyle"/> to its default value.
		/// </summary>
		public void ResetSpinButtonDisplayStyle()
		{
			this.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.Default;
		}
		#endregion //ShouldSerialize/ResetSpinButtonDisplayStyle

		#region [Obsolete] SpinWrap

		/// <summary>
		/// Gets or sets whether a spin (increment or decrement) should wrap around if a value is spun in the spinner
		/// beyond its minimum or maximum value.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_SpinWrap")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Obsolete("This property is obsolete. Use SpinWrapBehavior, instead")]
		public bool SpinWrap
		{
			get
			{
				return this.MaskEditor.SpinWrap;
			}
			set
			{
				// The obsolete flag is mapped onto the newer setting: true maps to wrapping
				// normally, false to restrict.
				if (value != this.MaskEditor.SpinWrap)
				{
					this.MaskEditor.SpinWrap = value;

					if (null != this.externalEditor)
						((EditorWithMask)this.Editor).SpinWrap = value;

                    // Keep the SpinWrapBehavior in sync with this setting.
                    //
					if (value)
					{
						this.SpinWrapBehavior	= Infragistics.Win.SpinWrapBehavior.WrapNormally;
					}
					else
					{
						this.SpinWrapBehavior	= Infragistics.Win.SpinWrapBehavior.Restrict;
					}

					this.NotifyPropChange( PropertyIds.SpinWrap );
				}
			}
		}

		#endregion [Obsolete] SpinWrap

		#region SpinWrapBehavior

		/// <summary>
		/// Gets or sets whether a spin (increment or decrement) should wrap around if a value is spun in the spinner
		/// beyond its minimum or maximum value.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_SpinWrapBehavior")]
		[LocalizedCategory("LC_Behavior")]	
		[DefaultValue(Infragistics.Win.SpinWrapBehavior.Default)]
		public Infragistics.Win.SpinWrapBehavior SpinWrapBehavior
		{
			get
			{
				return this.MaskEditor.SpinWrapBehavior;
			}
			set
			{
                Infragistics.Win.EditorWithMask editorCached = this.MaskEditor;

				if ( value != editorCached.SpinWrapBehavior )
				{
                    editorCached.SpinWrapBehavior = value;

					if ( this.HasExternalEditor )
						((EditorWithMask)this.ExternalEditor).SpinWrapBehavior = value;

					this.NotifyPropChange( Infragistics.Win.UltraWinEditors.PropertyID.SpinWrapBehavior );
				}
			}
		}

		#endregion SpinWrapBehavior

		#endregion Button related properties

		#region DisplayStyle

		/// <summary>
		/// Returns or sets the DisplayStyle of the UltraMaskedEdit
		/// </summary>
		/// <remarks>
		/// <p class="body">Automatic compliance to themed and non themed border styles can be achieved by setting BorderStyle and DisplayStyle to default. 
		/// Default BorderStyles are FixedSolid when themes are used at the app level, 
		/// Single Solid when themes are not used. Default  DisplayStyles are Office2003 when themes 
		/// are used and Windows Vista if the OS supports theming. Default DisplayStyle without theming is WindowsForms</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_DisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.displayStyle; }
			set
			{
				if (value != this.displayStyle)
				{
					this.displayStyle = value;

					// re-position the buttons
					//
					if ( null != this.UIElement )
					{
						// The button display style was changed, we may need to resize the control.
						// We also need to set a flag on the embeddable elements so they recalculate
						// their sizes.
						// 
						this.SetIdealHeight();

						this.UIElement.DirtyChildElements();
					}

					StyleUtils.DirtyCachedPropertyVals( this );

					this.NotifyPropChange( PropertyIds.DisplayStyle );
				}
			}
		}

		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get
			{
				object value;

				// Resolution is cached. Default falls back to the role's view style and then to
				// Windows.
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.DisplayStyle, out value ) )
				{
					// Use the styling based determination routine.
					//
					value = StyleUtils.CachePropertyValue(
						this, 
						StyleUtils.CachedProperty.DisplayStyle,
						AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle(this.ComponentRole),
						this.DisplayStyle, EmbeddableElementDisplayStyle.Default, EmbeddableElementDisplayStyle.Standard);
				}

				return (EmbeddableElementDisplayStyle)value;
			}
		}

		/// <summary>
		/// This method is used by the PropertyGrid to determine if the property should be serialized.
		/// </summary>
		public bool ShouldSerializeDisplayStyle()
		{
			return EmbeddableElementDisplayStyle.Default != this.displayStyle;
		}

		/// <summary>
		/// This method is used by the PropertyGrid to reset the property to its default value.
		/// </summary>
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = EmbeddableElementDisplayStyle.Default;
		}

		#endregion

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style of UltraMaskedEdit
		/// </summary>
		/// <remarks>
		/// <p class="body">Automatic compliance to themed and non themed border styles can be achieved by setting BorderStyle and DisplayStyle to default. 
		/// Default BorderStyles are FixedSolid when themes are used at the app level, 
		/// Single Solid when themes are not used. Default  DisplayStyles are Office2003 when themes 
		/// are used and Windows Vista if the OS supports theming. Default DisplayStyle without theming is WindowsForms</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				// Undefined enum values are refused before any state changes.
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LER_Exception_28"), (int)value, typeof(UIElementBorderStyle));

				if ( value != this.borderStyle )
				{
					this.borderStyle	= value;

					// Border width affects the ideal height, so the height is recomputed before
					// the layout is dirtied.
					this.SetIdealHeight( );

					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements();

					StyleUtils.DirtyCachedPropertyVals( this );

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		internal UIElementBorderStyle BorderStyleResolved 
		{ 
			get
			{
				object value;

				// If themes are used at the app level, then the default BorderStyle is Solid.
				// 
				// ----------------------------------------------------------------------------------
				if ( this.ThemesBeingUsed )
				{
					// Check the role appearance itself (not the one in AppStyling namespace) to see if
					// themed elements alpha property is set to use themes.
					// 
					Infragistics.Win.AppearancePropFlags requestedProps = AppearancePropFlags.ThemedElementAlpha;
					AppearanceData appData = new AppearanceData( );
					StyleUtils.ResolveAppearance( this, this.HasAppearance ? this.Appearance : null, "UltraMaskedEdit", AppStyling.RoleState.Normal, ref appData, ref requestedProps );
					if ( appData.ThemedElementAlpha != Alpha.UseAlphaLevel )
						return UIElementBorderStyle.Solid;
				}

				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.BorderStyle, out value ) )
				{
					// Otherwise the role border style is used, then this property, and finally
					// Inset when both are Default.
					UIElementBorderStyle realBorderStyle = StyleUtils.GetRoleBorderStyle( this, "UltraMaskedEdit" );

					value = StyleUtils.CachePropertyValue(
						this, 
						StyleUtils.CachedProperty.BorderStyle,
						realBorderStyle,
						this.BorderStyle, UIElementBorderStyle.Default, UIElementBorderStyle.Inset );

				}
				// -----------------------------------------------------------------------------

				return (UIElementBorderStyle)value;
			}
		}

		/// <summary>
		/// Indicates whether <see cref="BorderStyle"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeBorderStyle()
		{
			return UIElementBorderStyle.Default != this.borderStyle;
		}

		/// <summary>
		/// Resets <see cref="BorderStyle"/>.
		/// </summary>
		public void ResetBorderStyle()
		{
			this.borderStyle = UIElementBorderStyle.Default;
		}

		#endregion

		#region EditAs

		/// <summary>
		/// Determines how to edit <see cref="Value"/> of the control
		/// </summary>
		/// <remarks>
		/// <p class="body">If the object passed into the control does not resolve to a valid value then the Text property
		/// will overwrite all other properties.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_EditAs")]
		[LocalizedCategory("LC_Behavior")]
		public EditAsType EditAs
		{
			get { return this.editAs; }
			set
			{
				if (!Enum.IsDefined(typeof(EditAsType), value))
					throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LER_Exception_27"), (int)value, typeof(EditAsType));

				if (value != this.editAs)
				{
					// Changing to a concrete type is refused when the existing non-empty mask does
					// not fit it. The field stays unchanged when the exception is thrown.
					if ( 
						EditAsType.UseSpecifiedMask != value && 
						EditAsType.AutoSense != value && 
						this.InputMask != null &&
						!System.String.Empty.Equals(this.InputMask) && 
						!this.IsMaskValidForEditAsType( value, this.InputMask ) )
					{
						throw new ArgumentException(SR.GetString("LER_ArgumentException1", value, this.InputMask)); 
					}

					this.editAs = value;

					// force the mask to be rebuilt
					//
					this.UIElement.DirtyChildElements();

					// fire the mask changed event since the we are effectively changing the mask
					//
					MaskChangedEventArgs e = new MaskChangedEventArgs(this.ResolvedInputMask);
					this.OnMaskChanged(e);

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.EditAs);
				}
			}
		}

		/// <summary>
		/// Event notification object used by control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EventManager EventManager
		{
			get 
			{
				if (null == this.eventManager)
					this.eventManager = new EventManager(this);

				return this.eventManager; 
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="EditAs"/> should be persisted in code
		/// </summary>
		public bool ShouldSerializeEditAs()
		{
			return EditAsType.AutoSense != this.editAs;
		}

		/// <summary>
		/// Resets the <see cref="EditAs"/>.
		/// </summary>
		public void ResetEditAs()
		{
			this.editAs = EditAsType.AutoSense;
		}

		#endregion EditAs
          
		#region InputMask

		/// <summary>
		/// Specifies the input mask. Note, if not specified, the mask is derived based upon the data
		/// contained in the <see cref="Value"/> property.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_InputMask")]
		[RefreshProperties( RefreshProperties.All )]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(Infragistics.Win.MaskTypeConverter))]
		[Editor(typeof(Infragistics.Win.MaskUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string InputMask
		{
			get { return this.inputMask; }

			set
			{
				if (!System.String.Equals(value, this.inputMask))
				{
					// A non-empty mask must suit a concrete EditAs type. Under AutoSense or
					// UseSpecifiedMask any mask is accepted.
					if ( 
						null != value &&
						!System.String.Empty.Equals(value) && 
						EditAsType.UseSpecifiedMask != this.EditAs &&
						EditAsType.AutoSense != this.EditAs &&
						!this.IsMaskValidForEditAsType(this.EditAs, value) )
					{
						throw new ArgumentException(SR.GetString("LER_ArgumentException2", value, this.EditAs)); 
					}

					this.inputMask = value;

					// Setting a non-empty mask while sensing switches EditAs to UseSpecifiedMask.
					// This bypasses the EditAs setter, so no check or MaskChanged is raised from
					// there.
					if ( 
						null != this.inputMask &&
						!System.String.Empty.Equals(this.inputMask) && 
						EditAsType.AutoSense == this.editAs
						)
					{
						this.editAs = EditAsType.UseSpecifiedMask;
						this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.EditAs);
					}

					// The child elements are rebuilt immediately, so the new mask is in place
					// before MaskChanged is raised.
					if (null != this.UIElement)
					{
						this.UIElement.DirtyChildElements();
						this.UIElement.VerifyChildElements(true);
					}

					// fire the mask changed event 
					//
					MaskChangedEventArgs e = new MaskChangedEventArgs(this.ResolvedInputMask);
					this.OnMaskChanged(e);


					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.InputMask);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="InputMask"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeInputMask()
		{
			return null != this.InputMask && !System.String.Empty.Equals(this.inputMask);
		}

		/// <summary>
		/// Resets the <see cref="InputMask"/>.
		/// </summary>
		public void ResetInputMask()
		{
			// Resetting writes the field directly. No MaskChanged or property notification is
			// raised.
			this.inputMask = null;
		}

		#endregion InputMask

		#region CultureInfo

		/// <summary>
		/// Returns or sets the CultureInfo setting.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>CultureInfo</b> informs the Masked editor what Culture settings are being used. 
		/// If not set, the editor will use the regional settings from the operating system. Note that these settings 
		/// affect currency, dates, times, and numerics that are masked using numeric edit operators, and also literal 
		/// characters used in the mask itself.</p>
		/// </remarks>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Globalization.CultureInfo CultureInfo
		{
			get 
			{ 
				// With no culture assigned, the current thread culture is used on every read. It
				// is not captured.
				if (null == this.cultureInfo)
					return System.Globalization.CultureInfo.CurrentCulture;

				return this.cultureInfo;
			}

			set
			{
				if (this.cultureInfo != value)
				{
					this.cultureInfo = value;

					this.UIElement.DirtyChildElements();
				}
			}
		}

		#endregion CultureInfo

		#region FormatString

		/// <summary>
		/// Specifies the string containing format characters which are applied against Date, Numeric and
		/// Currency types.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_FormatString")]
		[LocalizedCategory("LC_Behavior")]
		public string FormatString
		{
			get { return this.formatString; }

			set 
			{ 
				if (this.formatString != value)
				{
					this.formatString = value;

					if (null != this.UIElement)
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.FormatString);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="FormatString"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeFormatString()
		{
			return null != this.formatString && 0 < this.formatString.Length;
		}

		/// <summary>
		/// Resets the <see cref="FormatString"/>.
		/// </summary>
		public void ResetFormatString()
		{
			this.FormatString = null;
		}

		#endregion FormatString

		/// <summary> Returns the text of the editor using the specified mask mode.
		/// </summary>
		/// <param name="maskMode"></param>
		public string GetText(MaskMode maskMode)
		{
			
			string text = this.MaskEditor.GetText(maskMode);
			
			return text;
		}

		internal bool IsTextModified
		{
			get { return this.textModifiedFlag; }
		}

		/// <summary>
		/// Returns or sets the text in the Masked edit
		/// </summary>
		/// <remarks>
		/// <p class="body">The value of the text may or may not include prompt characters.
		/// This depends on the setting for the connected editor's <see cref="MaskMode"/>
		/// </p>
		/// </remarks>
		public override string Text
		{
			get 
			{ 
				// Text assigned but not yet edited is returned verbatim. Otherwise the editor text
				// in DataMode is returned, falling back to the stored text and then to an empty
				// string if the editor throws.
				if (!this.IsTextModified && null != this.origText)
					return this.origText;

				try
				{					
					string text = this.GetText(this.DataMode);
					
					return text;
				}	
				catch (System.Exception)
				{
				}

				if (null != this.origText)
					return this.origText;

				return ""; 
			}

			set 
			{
				try
				{
					// The previous stored text is captured before it is overwritten, so the
					// comparison below uses the old value.
					string currentText = this.origText;

					this.origText						= value;
					// Assigning Text discards any stored data object, so Value and Revert then
					// rely on the text.
					this.origData						= null;

					this.textModifiedFlag				= System.String.Equals(value, currentText, System.StringComparison.CurrentCulture);
					this.selectAllInGotFocus			= true;

					// If the editor rejects the text, the exception is swallowed. The stored
					// fields have already been updated by then.
					this.MaskEditor.SetText(value);
				}
				catch (System.Exception)
				{
					// if there any issues then the above will throw and exception
					// and we won't change any values
				}
			}
		}

		#region ResolvedInputMask
		/// <summary>
		/// Every character is escaped so the mask treats it as a literal. "ab" becomes "\a\b",
		/// doubling the length. An empty string gives an empty mask. The 1 + length capacity is
		/// only a starting size.
		/// </summary>
		static internal string AddSlashes(string str)
		{
			System.Text.StringBuilder s		= new System.Text.StringBuilder(1 + str.Length);
			int len							= str.Length;
			int i;
 
			for (i = 0; i < len; i++)
			{
				s.Append('\\');
				s.Append(str[i]);
			}
  
			return s.ToString();
		}

		internal string ResolvedInputMask
		{
			get
			{
				string mask = this.InputMask;

				// An explicit mask always wins. Otherwise a date, time or date-time mask is built
				// from the culture, with date-time being the date mask, a space and the time mask.
				// For any other type the result stays null or empty, or it is the escaped original
				// data when the mask is specified that way.
				if (null == mask || mask.Length == 0)
				{
					if (EditAsType.UseSpecifiedMask == this.EditAs && null != this.origData)
					{
						mask = UltraMaskedEdit.AddSlashes(this.origData.ToString());
					}

					EditAsType actObjectAs = this.EditAs;

					// Under AutoSense, the type sensed from the last Value is used only once one
					// has been cached. Before that, no date or time mask is produced.
					if (EditAsType.AutoSense == this.EditAs && EditAsType.AutoSense != this.cachedAutoSensedType)
						actObjectAs = this.cachedAutoSensedType;

					if (EditAsType.Date == actObjectAs)
						mask = this.MaskEditor.CalcDefaultDateMask(this.CultureInfo);
					else if (EditAsType.Time == actObjectAs)
						mask = this.MaskEditor.CalcDefaultTimeMask(this.CultureInfo);
					else if (EditAsType.DateTime == actObjectAs)
						mask = this.MaskEditor.CalcDefaultDateMask(this.CultureInfo) + " " + this.MaskEditor.CalcDefaultTimeMask(this.CultureInfo);
				}

				return mask;
			}
		}
		#endregion ResolvedInputMask

		#region IsMaskValidForEditAsType

		internal bool IsMaskValidForEditAsType(EditAsType editAs, string mask)
		{
			// AutoSense and UseSpecifiedMask never validate against a type. Callers exclude them
			// before calling, so false here is not a rejection.
			if (EditAsType.AutoSense == editAs || EditAsType.UseSpecifiedMask == editAs)
				return false;

			System.Type dataType = this.GetDataTypeFor(editAs);
			return Infragistics.Win.EditorWithMask.IsMaskValidForDataType(dataType, mask, this.CultureInfo);
		}

		#endregion IsMaskValidForEditAsType
         
		#region AutoSense

		internal bool AutoSense(object data, out EditAsType editAs)
		{
			// The out value is UseSpecifiedMask whenever this returns false. This covers null and
			// any type not listed below.
			editAs = EditAsType.UseSpecifiedMask;

			if (null == data)
				return false;

			if (data is System.DateTime)
			{
				editAs = EditAsType.Date;

				System.DateTime dt = (System.DateTime)data;

				// A DateTime with a zero time of day is sensed as Date, and any other DateTime as
				// DateTime. Midnight values therefore get a date-only mask.
				if (dt.Date != dt)
					editAs = EditAsType.DateTime;
			}
				
			else if (data is short || data is System.UInt16) 
				editAs = EditAsType.Integer; 

			else if (data is System.Int32 || data is System.UInt32) 
				editAs = EditAsType.Integer; 
                
			else if (data is System.Int64 || data is System.UInt64)
				editAs = EditAsType.Long;
				
			else if (data is System.Byte || data is System.SByte) 
				editAs = EditAsType.Integer; 

			else if (data is System.Decimal)
				editAs = EditAsType.Currency; 

			else if (data is System.String)
				editAs = EditAsType.String; 

			else if (data is System.Double)
				editAs = EditAsType.Double;

			else
				return false;
			
			return true;
		}

		#endregion AutoSense

		#region GetValue

		internal object GetValue()
		{
			return this.origData;
		}

		#endregion GetValue

		#region GetOriginalValue

		internal object GetOriginalValue()
		{
			// When the stored object's type differs from the current data type, a conversion is
			// attempted. For example, an Int32 5 with EditAs Double returns 5.0. On failure or
			// null the original object is returned unchanged.
			if ( null != this.origData )
			{
				System.Type t = this.GetDataType( );

				if ( this.origData.GetType( ) != t )
				{
                    try
                    {
                        object converted = System.Convert.ChangeType( this.origData, t );
                        if ( null != converted )
                            return converted;
                    }
                    catch ( System.Exception )
                    {
                    }
				}
			}

			return this.origData;
		}

		#endregion GetOriginalValue

		#region GetMaskForEditAsType

		internal string GetMaskForEditAsType(EditAsType editAs)
		{
			string mask = null;

			if (EditAsType.Date == editAs)
				mask = this.MaskEditor.CalcDefaultDateMask(this.CultureInfo);

			else if (EditAsType.Time == editAs)
				mask = this.MaskEditor.CalcDefaultTimeMask(this.CultureInfo);

			else if (EditAsType.DateTime == editAs)
				mask = this.MaskEditor.CalcDefaultDateMask(this.CultureInfo) + " " + this.MaskEditor.CalcDefaultTimeMask(this.CultureInfo);

			else
			{
				Type dataType = this.GetDataTypeFor(editAs);

				mask = this.MaskEditor.GetMaskForType(dataType, this.CultureInfo);
			}

			return mask;
		}

		#endregion GetMaskForEditAsType

		#region GetDataTypeFor

		/// <summary>
		/// Returns null for AutoSense, UseSpecifiedMask and any value not listed. Callers must
		/// allow for a null type.
		/// </summary>
		private Type GetDataTypeFor(EditAsType editAs)
		{
			if (EditAsType.Currency == editAs)
				return typeof(System.Decimal);
			
			if ( EditAsType.Date == editAs ||
				 EditAsType.Time == editAs ||
				 EditAsType.DateTime == editAs )
				return typeof(System.DateTime);
			
			if (EditAsType.Double == editAs)
				return typeof(System.Double);

			if (EditAsType.Integer == editAs)
				return typeof(System.Int32);

			if (EditAsType.String == editAs)
				return typeof(String);

			if (EditAsType.Long == editAs)
				return typeof(System.Int64);

			return null;
		}

		#endregion GetDataTypeFor

		#region GetDataType

		internal System.Type GetDataType()
		{
			// A specified mask is always edited as text.
			if (EditAsType.UseSpecifiedMask == this.EditAs)
				return typeof(System.String);

			if (EditAsType.AutoSense == this.EditAs)
			{
				// The runtime type of the last sensed value takes priority, for example Int16
				// rather than the Int32 that Integer maps to. If nothing has been sensed yet,
				// origData is sensed on the fly, and the fallback is String.
				if (null != this.currentAutoSensedDataType)
					return this.currentAutoSensedDataType;

				EditAsType editAs;

				if (this.AutoSense(this.origData, out editAs))
					return this.GetDataTypeFor(editAs);

				return typeof(System.String);
			}

			return this.GetDataTypeFor(this.EditAs);
		}

		#endregion GetDataType

		#region EditAsValue

		/// <summary>
		/// Returns the contents of the control as the type that <see cref="EditAs"/> edits, for a
		/// validator that checks the number rather than the text; DBNull when it is no such value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public object EditAsValue
		{
			get
			{
				object value = this.Value;
				if (null == value || value is DBNull)
					return DBNull.Value;
				try
				{
					return System.Convert.ChangeType(value, this.GetDataType(), System.Globalization.CultureInfo.CurrentCulture);
				}
				catch (System.Exception)
				{
					return DBNull.Value;
				}
			}
		}

		#endregion EditAsValue

		#region Value

		/// <summary>
		/// Returns or set the contents of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(true)]
		public object Value
		{
			get 
			{ 
				// Until the user edits, the assigned object is returned as it is. After an edit,
				// the editor's parsed value is returned. If parsing throws, the converted original
				// is returned, or DBNull when there is none.
				if (!this.IsTextModified && null != this.origData)
					return this.origData;

				try
				{
					return this.MaskEditor.Value;
				}
				catch (System.Exception)
				{
					object originalValue = this.GetOriginalValue();
					return null != originalValue ? originalValue : DBNull.Value;
				}
			}
				
			set 
			{
				// Assigning Value clears the stored text and the modified flag and re-arms
				// select-all on focus. Any later Text getter then goes through the editor.
				this.origData						= value;
				this.origText						= null;
				this.textModifiedFlag				= false;
				this.selectAllInGotFocus			= true;

				this.MaskEditor.Value				= value;

				EditAsType currentAutoSensedType;
				// Sensing happens only under AutoSense and only for a recognised non-null type.
				// Otherwise the cached sensed type and DataTypeChanged stay as they were.
				if (EditAsType.AutoSense == this.EditAs && this.AutoSense(this.origData, out currentAutoSensedType))
				{
					// The exact runtime type is stored, not the one mapped from the EditAs value.
					this.currentAutoSensedDataType = this.origData.GetType();
					this.cachedAutoSensedType		= currentAutoSensedType;

					// if input mask is not set, use the editAs field to determine
					// the APPROPRIATE mask
					//
					// If Auto Sense = datetime, we must set the mask by Date.  Otherwise 
					// only the Time mask will appear.
					string mask						= null;

					if (EditAsType.DateTime != currentAutoSensedType)
						this.MaskEditor.GetMaskForType(this.currentAutoSensedDataType, this.CultureInfo);

					// When no mask has been obtained, the mask is derived from the sensed EditAs
					// value before the event carries it.
					if (null == mask || mask.Length <= 0)
						mask = this.GetMaskForEditAsType(currentAutoSensedType);
				
					DataTypeChangedEventArgs e = new DataTypeChangedEventArgs( this.currentAutoSensedDataType, currentAutoSensedType, mask );
					this.OnDataTypeChanged( e );
				}
			}
		}

		#endregion Value

		#region Nullable

		/// <summary>
		/// Determines whether the editor will display a null of empty value if the provided input doesn't validate
		/// </summary>
		/// <remarks>
		/// <p>If <b>True</b> then input that doesn't match the data type that the edit field is expecting will be ignored and the editor will be blank (or show the NullText if provided).
		/// </p>
		/// <p>If <b>False</b> then input that doesn't match, perhaps decimal instead of dollars, will be shown with default values.  (i.e. $0.00) 
		/// </p>
		/// This property only applies to editors that are automatically sensing their data type, so if EditAs is set to any other value this property is ignored.
		/// </remarks>
		[LocalizedDescription("LDR_Nullable")]
		[LocalizedCategory("LC_Behavior")]
		public bool Nullable
		{
			get
			{
				return nullable;
			}

			set
			{
				if ( value != this.nullable )
				{
					this.nullable		= value;

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.Nullable);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Nullable"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeNullable()
		{
			return !this.nullable;
		}

		/// <summary>
		/// Resets the <see cref="Nullable"/>.
		/// </summary>
		public void ResetNullable()
		{
			this.nullable = true;
		}

		#endregion // Nullable

		#region NullText

		/// <summary>
		/// Text to display when there is no underlying value
		/// </summary>
		/// <remarks>
		/// <p>Use this property to display text in the editor when the underlying editor
		/// does not have a valid value.</p>
		/// </remarks>
		[LocalizedDescription("LDR_NullText")]
		[LocalizedCategory("LC_Behavior")]
		public string NullText
		{
			get
			{
				return nullText;
			}

			set
			{
				if (this.nullText != value)
				{
					this.nullText = value;

					if (this.UIElement != null)
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.NullText);
				}
			}
		}

		#endregion // NullText

		#region PromptChar

        /// <summary>Determines the character used as the prompt character for required editing.</summary>
        /// <remarks>
        /// <p class="body">PromptChar is used as a 'place holder' for each required characters in the editable site of user input.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraMaskedEdit_P_PromptChar")]
		[LocalizedCategory("LC_Behavior")]
		public char PromptChar
		{
			get { return this.promptChar; }
			set
			{
				if (value != this.promptChar)
				{
					// A NUL prompt character is turned into a space before it is validated.
					if (0 == value)
						value = ' ';

                    if ( !EditorWithMask.IsValidPromptChar(value) )
						throw new Exception(SR.GetString("LE_V2_Exception_39"));

					this.promptChar = value;
					this.UIElement.DirtyChildElements();

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.PromptChar);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="NullText"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeNullText()
		{
			return this.nullText != null;
		}

		/// <summary>
		/// Resets the <see cref="NullText"/>.
		/// </summary>
		public void ResetNullText()
		{
			this.NullText = null;
		}

		/// <summary>
		/// Indicates whether the <see cref="PromptChar"/> should be persisted.
		/// </summary>
		public bool ShouldSerializePromptChar()
		{
			return (UltraMaskedEdit.DEFAULT_PROMPT_CHAR != this.promptChar);
		}

		/// <summary>
		/// Resets the <see cref="PromptChar"/>.
		/// </summary>
		public void ResetPromptChar()
		{
			this.promptChar = UltraMaskedEdit.DEFAULT_PROMPT_CHAR;
		}

		#endregion 

		#region SelectedTextBackColor

		/// <summary>
		/// Returns or sets the background color to use when drawing selected text.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_SelectedTextBackColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color SelectedTextBackColor
		{
			get { return this.MaskEditor.SelectedTextBackColor; }
			set 
			{ 
				this.MaskEditor.SelectedTextBackColor = value; 

				if (null != this.externalEditor)
					((EditorWithMask)this.Editor).SelectedTextBackColor = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="SelectedTextBackColor"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeSelectedTextBackColor()
		{
			return SystemColors.Highlight != this.SelectedTextBackColor;
		}

		/// <summary>
		/// Resets the <see cref="SelectedTextBackColor"/>.
		/// </summary>
		public void ResetSelectedTextBackColor()
		{
			this.SelectedTextBackColor = SELECTED_TEXT_BACKCOLOR;
		}

		/// <summary>
		/// Returns or sets the foreground color to use when drawing selected text.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_SelectedTextForeColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color SelectedTextForeColor
		{
			get { return this.MaskEditor.SelectedTextForeColor; }
			set 
			{ 
				this.MaskEditor.SelectedTextForeColor = value; 

				if (null != this.externalEditor)
					((EditorWithMask)this.Editor).SelectedTextForeColor = value;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="SelectedTextForeColor"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeSelectedTextForeColor()
		{
			return SystemColors.HighlightText != this.SelectedTextForeColor;
		}

		/// <summary>
		/// Resets the <see cref="SelectedTextForeColor"/>.
		/// </summary>
		public void ResetSelectedTextForeColor()
		{
			this.SelectedTextForeColor = SELECTED_TEXT_FORECOLOR;
		}

		internal static readonly Color SELECTED_TEXT_BACKCOLOR	= Color.Empty;
		internal static readonly Color SELECTED_TEXT_FORECOLOR	= Color.Empty;

		#endregion SelectedTextForeColor

		#region PadChar

		/// <summary>
		/// Returns or sets the padding character that will be displayed in the edit field when in display modes 0, 1, or 2.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_PadChar")]
		[LocalizedCategory("LC_Behavior")]
		[TypeConverter(typeof(CharTypeConverter))]
		public char PadChar
		{
			get { return this.padChar; }
			set
			{
				if (value != this.padChar)
				{
					if (0 == value)
						throw new Exception(SR.GetString("LE_Exception_5"));

					if (0 <= "\b\t\u0013".IndexOf(value))
						throw new Exception(SR.GetString("LE_Exception_6"));

					this.padChar = value;
					this.UIElement.DirtyChildElements();

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.PadChar);
				}
			}
		}

		/// <summary>
		/// Returns or sets the padding around the text of the editor.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_Padding")]
		[LocalizedCategory("LC_Appearance")]
		public new int Padding
		{
			get { return this.padding; }
			set
			{
				if (value != this.padding)
				{
					// Negative padding is refused. Zero is allowed.
					if (value < 0)
						throw new ArgumentOutOfRangeException(SR.GetString("LER_Exception_29"), value, SR.GetString("LER_Exception_30"));

					this.padding = value;

					this.SetIdealHeight();

					if (null != this.UIElement)
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.Padding);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Padding"/> should be persisted.
		/// </summary>
		public bool ShouldSerializePadding()
		{
			return UltraMaskedEdit.DEFAULT_PADDING != this.padding;
		}

		/// <summary>
		/// Resets the <see cref="Padding"/>.
		/// </summary>
		public void ResetPadding()
		{
			this.padding = UltraMaskedEdit.DEFAULT_PADDING;
		}

		/// <summary>
		/// Indicates whether the <see cref="PadChar"/> should be persisted.
		/// </summary>
		public bool ShouldSerializePadChar()
		{
			return UltraMaskedEdit.DEFAULT_PAD_CHAR != this.padChar;
		}

		/// <summary>
		/// Resets the <see cref="PadChar"/>.
		/// </summary>
		public void ResetPadChar()
		{
			this.padChar = UltraMaskedEdit.DEFAULT_PAD_CHAR;
		}
		#endregion PadChar

		/// <summary>
		/// Returns the Collection of Sections
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Sections</b> property returns a collection of <see cref="SectionsCollection"/> that exist in the editor control.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public SectionsCollection Sections
		{
			get 
			{ 
				return this.MaskEditor.Sections; 
			}
		}

		/// <summary>
		/// Returns the collection of display characters of the editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public DisplayCharsCollection DisplayChars
		{
			get 
			{ 
                // Design mode returns null, so the designer does not create or read editor display
                // characters.
                if ( this.DesignMode )
                    return null;
                
                return this.MaskEditor.DisplayChars; 
			}
		}

		internal new bool DesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		#region ReadOnly

		/// <summary>
		/// Returns or sets a value indicating whether the editor is read only.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_ReadOnly")]
		[DefaultValue( false )]
		public bool ReadOnly
		{
			get
			{
				return this.readOnly;
			}

			set
			{
				if ( this.readOnly != value )
				{
					this.readOnly = value;

					this.UIElement.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.ReadOnly);
				}
			}
		}
		#endregion ReadOnly

		#region DisplayMode

		/// <summary>
		/// Determines what the 'Display' property reports.
		/// </summary>
		/// <remarks>
        /// <p class="body">Note that for any Masked editor, the characters that are displayed on the screen will exactly
        /// match the text found in the 'Display' property.  This setting however will determine how the text is
        /// displayed on screen and what text will be reported in the 'Display' property.</p>
		/// </remarks>
        [LocalizedDescription("LD_UltraMaskedEdit_P_DisplayMode")]
		[LocalizedCategory("LC_Behavior")]
		public MaskMode DisplayMode
		{
			get
			{
				return this.displayMode;
			}

			set
			{
				if (!Enum.IsDefined(typeof(MaskMode), value))
					throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LER_Exception_31"), (int)value, typeof(MaskMode));

				if (this.displayMode != value)
				{
					this.displayMode = value;

					// While focused, the element is not rebuilt, so the display mode takes effect
					// after focus leaves.
					if ( ! this.Focused ) 
						this.UIElement.DirtyChildElements();

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.DisplayMode);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="DisplayMode"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeDisplayMode()
		{
			return (UltraMaskedEdit.DEFAULT_DISPLAY_MODE != this.displayMode);
		}

		/// <summary>
		/// Resets the <see cref="DisplayMode"/>.
		/// </summary>
		public void ResetDisplayMode()
		{
			this.displayMode = UltraMaskedEdit.DEFAULT_DISPLAY_MODE;
		}
		#endregion DisplayMode

		#region DataMode

        /// <summary>
        /// Determines what the 'Data' property reports.
        /// </summary>
        /// <remarks>
        /// <p class="body">Note that for any Masked editor, the characters that are displayed on the screen may
        /// not match the text found in the 'Data' property.  The characters displayed on the screen will always
        /// match the text of the 'Display' property.  This setting however determines what text is displayed
        /// in the 'Data' property.</p>
        /// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_DataMode")]
		[LocalizedCategory("LC_Behavior")]
		public MaskMode DataMode
		{
			get
			{
				return this.dataMode;
			}

			set
			{
				if (!Enum.IsDefined(typeof(MaskMode), value))
					throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LER_Exception_32"), (int)value, typeof(MaskMode));

				if (this.dataMode != value)
				{
					this.dataMode = value;

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.DataMode);
				}
			}
		}

		#endregion DataModes

		#region ClipMode

		/// <summary>
		/// Determines what the 'Clip' property reports.
		/// </summary>
        /// <remarks>
        /// <p class="body">Note that for any Masked editor, the characters that are displayed on the screen may
        /// not match the text found in the 'Clip' property.  The characters displayed on the screen will always
        /// match the text of the 'Display' property.  This setting however determines what text is displayed
        /// in the 'Clip' property.</p>
        /// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_ClipMode")]
		[LocalizedCategory("LC_Behavior")]
		public MaskMode ClipMode
		{
			get
			{
				return this.clipMode;
			}

			set
			{
				if (!Enum.IsDefined(typeof(MaskMode), value))
					throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LER_Exception_33"), (int)value, typeof(MaskMode));

				if (this.clipMode != value)
				{
					this.clipMode = value;

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.ClipMode);
				}
			}		
		}

		/// <summary>
		/// Indicates whether the <see cref="DataMode"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeDataMode()
		{
			return (UltraMaskedEdit.DEFAULT_DATA_MODE != this.dataMode);
		}

		/// <summary>
		/// Resets the <see cref="DataMode"/>.
		/// </summary>
		public void ResetDataMode()
		{
			this.dataMode = UltraMaskedEdit.DEFAULT_DATA_MODE;
		}

		/// <summary>
		/// Indicates whether the <see cref="ClipMode"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeClipMode()
		{
			return (UltraMaskedEdit.DEFAULT_CLIP_MODE != this.clipMode);
		}

		/// <summary>
		/// Resets the <see cref="ClipMode"/>.
		/// </summary>
		public void ResetClipMode()
		{
			this.clipMode = UltraMaskedEdit.DEFAULT_CLIP_MODE;
		}

		#endregion ClipMode

		#region CurrentState

		/// <summary>
		/// EditorState of tabElement.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public MaskedEditState CurrentState
		{
			get
			{
				return this.MaskEditor.CurrentState;
			}
		}

		#endregion CurrentState

		#region KeyActionMappings

		/// <summary>
		/// Returns the KeyActionMappings collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">The mapping of input keys and fonctionality can be achieved with the <b>KeyActionMappings</b>.
		/// <b>KeyActionMappings</b> are determined by <see cref="KeyActionMapping"/> objects. A mapping represents
		/// these elements:</p>
		/// <ul>
		/// <li><b>Action</b> are reprensented in the <see cref="UltraWinMaskedEdit.MaskedEditAction"/> enumeration, 
		/// and represent a specific task taken against the key strokes.</li>
		/// <li><b>Shift</b> indicate if the keys combinaison required <b>SHIFT</b> key to be pressed.</li>
		/// <li><b>Control</b> indicate if the keys combinaison required <b>CTRL</b> key to be pressed.</li>
		/// <li><b>Keys</b> indicate wath keys pressed will execute the specified action. List of available keys
		/// can be found in the <see cref="KeyEventArgs.KeyData"/> property.</li>
		/// </ul>
		/// </remarks>
		/// <seealso cref="KeyActionMappings"/>
		/// <seealso cref="KeyActionMapping"/>
		/// <seealso cref="MaskedEditAction"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				return this.MaskEditor.KeyActionMappings;
			}
		}

		/// <summary>
		/// Performs the specified action
		/// </summary>
		/// <param name="actionCode">Code of the action to perform</param>
		/// <param name="shift">Indicates whether the shift key is pressed</param>
		/// <param name="control">Indicates whether the control key is pressed</param>
		/// <returns></returns>
		public virtual bool PerformAction( MaskedEditAction actionCode, bool shift, bool control )
		{
			return this.MaskEditor.PerformAction(actionCode, shift, control);
		}

		#endregion KeyActionMappings

		#region OnPaint

		/// <summary>
		/// Overridden. <see cref="System.Windows.Forms.Control.OnVisibleChanged"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(System.EventArgs e)
		{
			base.OnVisibleChanged (e);

			if ( this.IsDisposed || this.Disposing )
				return;
 
			// since we don't know when the control is first shown we need to 
			// reset the flag that indicates that we select all text in OnGotFocus
			//
			this.selectAllInGotFocus = true;

			// Update our selection/caret info if we're in edit mode.
			//
			if (this.MaskEditor.IsInEditMode)
			{
				this.MaskEditor.SelectionStart = 0;
				this.MaskEditor.SelectionLength = 0;
				this.MaskEditor.EnsureCaretPositionForNumericSections();
				this.MaskEditor.ScrollFirstFilledCharacterIntoView();
			}
		}

		#endregion  //OnPaint

		#region Beep

		internal void Beep()
		{
			this.MaskEditor.Beep();
		}

		#endregion Beep

		#region AllowShiftingAcrossSections

		/// <summary>
		/// Indicates whether it is ok to shift editing across sections
		/// </summary>
		/// <remarks>
		/// <p class="body">The user can move and select characters from the next or previous field when <b>True</b>.
		/// When <b>False</b> the editable position will rotate back to the start/end of the current field.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LDR_UltraMaskedEdit_P_AllowShiftingAcrossSections")]
		[DefaultValue(true)]
		public bool AllowShiftingAcrossSections
		{
			get
			{
				return this.MaskEditor.AllowShiftingAcrossSections;
			}

			set
			{
				// The external editor is updated even when the internal value is unchanged,
				// because it may have been created with a different value.
				if (null != this.externalEditor)
					this.externalEditor.AllowShiftingAcrossSections = value;

				if (this.MaskEditor.AllowShiftingAcrossSections != value)
				{
					this.MaskEditor.AllowShiftingAcrossSections = value;

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.AllowShiftingAcrossSections);
				}
			}
		}

		#endregion AllowShiftingAcrossSections

		#region IsFullyInput

		/// <summary>
		/// Returns a value indicating whether the mask is fully input
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns True when all required fields in the mask have input.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsFullyInput
		{
			get
			{
				return MaskEditor.IsValid;
			}
		}

		#endregion IsFullyInput

		#region "OnLeave related methods"
		
		#region LostFocusTimerTick

		// evethandler for the timer. We are going to wait to see if we get the focus back quickly, we know
		// it's an invalid input if we didn't. Raised when the Interval has elapsed.
		//
		private void LostFocusTimerTick(object sender, EventArgs e)
		{
			// The timer is stopped first, so the focus grab happens once per lost focus.
			if ( null != this.lostFocusTimer )
				this.lostFocusTimer.Stop();

			try
			{
				// Setting ActiveControl needs window permission. It is asserted where allowed, and
				// any failure is ignored so the marker below is still cleared.
				System.Security.Permissions.UIPermission permision = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
				if ( Utilities.CanAssert )
					permision.Assert();

				System.Windows.Forms.IContainerControl container = this.GetContainerControl();
				if ( null != container )
					container.ActiveControl = this;

				System.Security.CodeAccessPermission.RevertAssert();
				
			}	
			catch 
			{
			}
			// The static marker is cleared whether or not the focus grab succeeded, so other
			// controls can run their own leave validation again.
			UltraMaskedEdit.maskedEditCurrentlyBeingValidated = null;
		}

		#endregion LostFocusTimerTick

		#region StartLostFocusTimer

		// start the timer that waits to see if we get the focus back quickly
		//
		internal void StartLostFocusTimer()
		{
			if ( null == this.lostFocusTimer )
			{
				this.lostFocusTimer = Utilities.CreateTimer();
				// The 5 ms interval gives focus a short chance to return before the control takes
				// it back. The handler runs on the UI thread, as this is a Windows Forms timer.
				this.lostFocusTimer.Interval = 5;
				this.lostFocusTimer.Tick += new EventHandler(this.LostFocusTimerTick);
			}
			// Only one control at a time can be marked as being validated, because the marker is
			// static. OnLeave and OnValidating on other instances consult it.
			UltraMaskedEdit.maskedEditCurrentlyBeingValidated = this;
			this.lostFocusTimer.Start();
		}
		#endregion StartLostFocusTimer

		#region OnEnter

		/// <summary>
		/// Overridden. <see cref="System.Windows.Forms.Control.OnEnter"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnter(System.EventArgs e)
		{
			// Select-all on Enter is skipped during a mouse click, so the click can place the
			// caret. It is cleared after one use.
			if ( this.selectAllInGotFocus && ! this.inMouseDown )
				this.SelectAll();

			this.selectAllInGotFocus = false;
			base.OnEnter (e);
		}

		#endregion OnEnter

		#region OnLeave

		/// <summary>
		/// OnValidating is raised just before OnValidated and after OnEnter, OnLeave, and GotFocus.
		/// This allows validation of the input that is entered or canceling the editor having focus and returning to the previous control.
		/// We are going to wait to see if we get the focus back quickly, we know
		/// it's an invalid input if we didn't 
		/// <seealso cref="System.Windows.Forms.Control.OnValidating"/>
		/// </summary>
		protected override void OnLeave(System.EventArgs e)
		{
			// While another masked edit holds the static validation marker, this control skips its
			// own check. This stops two controls from fighting over focus.
			if ( this.ignoreOnLeave || this.DesignMode ||
				
				// Don't process the ontext if we're busy validating.
				//
				(UltraMaskedEdit.maskedEditCurrentlyBeingValidated != null && this != UltraMaskedEdit.maskedEditCurrentlyBeingValidated) )
			{
				base.OnLeave(e);
				return;
			}

			// Validation runs only after sections exist. A control that has not been laid out yet
			// never reports a mask error on leave.
			if ( this.IsInitialized && ! this.IsFullyInput )
			{
				string failureMessage = this.GetValidationFailureMessage();

				MaskValidationErrorEventArgs eValidation = this.ValidationFailedHelper( failureMessage );

				// Retaining focus skips base.OnLeave and hands off to the timer, which pulls focus
				// back shortly afterwards.
				if (eValidation.RetainFocus)
				{

					// start the timer that waits to see if we get the focus back quickly
					//
					this.StartLostFocusTimer();
					this.UIElement.DirtyChildElements();
					return;
				}
			}

			base.OnLeave(e);
		}
		#endregion OnLeave

		#endregion "OnLeave related methods"

		#region ToggleInsertMode

		/// <summary>
		/// Toggle's the current insert mode
		/// </summary>
		public void ToggleInsertMode()
		{
			this.MaskEditor.ToggleInsertMode();
		}

		#endregion ToggleInsertMode

		#region OnCreateControl

		/// <summary>
		/// Overridden; Raises the <see cref="System.Windows.Forms.Control.CreateControl"/> event.
		/// </summary>
		protected override void OnCreateControl()
		{
			// Make sure that we size the control so it's optimal and
			// cache the non-auto size height.
			//
			if (this.AutoSize)
			{
				// A stored height of zero means no manual height has been captured yet. The first
				// creation records the designer height before autosize replaces it.
				if (this.NonAutoSizeHeight == 0)
					this.NonAutoSizeHeight = this.Height;

				this.Height = this.IdealHeight;
			}

			base.OnCreateControl ();

			// The data type and mask events are raised again at creation, so handlers attached
			// after the values were set still see them.
			if (EditAsType.AutoSense != this.cachedAutoSensedType)
			{
				DataTypeChangedEventArgs e = new DataTypeChangedEventArgs(null != this.origData ? this.origData.GetType() : null, this.cachedAutoSensedType, this.cachedInputMask);
				this.OnDataTypeChanged( e );
			}

			if ( null != this.cachedInputMask && !System.String.Empty.Equals(this.cachedInputMask) )
			{
                // fire the mask changed event 
                //
                MaskChangedEventArgs e = new MaskChangedEventArgs(this.cachedInputMask);
                this.OnMaskChanged(e);
			}

			// The back color is resolved only now, because styling and the role may not be
			// available earlier.
			this.SyncBackColor();

			if ( null != this.UIElement )
			{
				// The elements are dirtied without invalidating and then verified at once, so the
				// first paint has a built layout.
				this.UIElement.DirtyChildElements( false );
				this.UIElement.VerifyChildElements( true );
			}
		}

		#endregion OnCreateControl

		#region OnKeyDown

		/// <summary>
		/// Overridden. <see cref="System.Windows.Forms.Control.OnKeyDown"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyDown (e);

			if ( e.Handled )
				return;

			// Only keys the editor accepts as input are forwarded, after base handlers had the
			// chance to handle them.
			if ( this.IsInputKey( e.KeyData ) )
				this.EditorOwnerInfo.RaiseKeyDown( e );
		}

		#endregion OnKeyDown

		#region OnKeyUp

		/// <summary>
		/// Overridden. <see cref="System.Windows.Forms.Control.OnKeyUp"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyUp( System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyUp( e );
			if ( e.Handled )
				return;

			if ( this.IsInputKey( e.KeyData ) )
				this.EditorOwnerInfo.RaiseKeyUp( e );
		}

		#endregion OnKeyUp
		
		#region OnKeyPress

		/// <summary>
		/// Overridden. <see cref="System.Windows.Forms.Control.OnKeyPress"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);

			if ( e.Handled )
				return;

			this.EditorOwnerInfo.RaiseKeyPress( e );
		}

		#endregion OnKeyPress

		#region IsInputChar

		/// <summary>
		/// Returns whether or not the specified character requires a precedeing WM_CHAR to follow
		/// a WM_KEYDOWN.
		/// </summary>
		/// <param name="charCode"></param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">The <b>IsInputChar</b> method is called by UltraGrid to determine if an input should be interpreted as an input for it to render itself, or simply ignored
		/// as with the ALT + character combination which is used in US Internation English keyboard mapping for numbers, or ctrl can which is used to create new lines.</p>
		/// </remarks>
		protected override bool IsInputChar(char charCode)
		{
			// If the alt key is pressed, then always return false so we can
			// handle the alt + key which is used for the 191 key on the us international keyboard layout
			// (which is a valid numeric char '}').
			//
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			// always interpret the key as an input key
			//
			return true;
		}

		#endregion IsInputChar

		#region IsInputKey

		/// <summary>
		/// Returns whether or not the specified key is required to be processed in OnKeyDown
		/// </summary>
		/// <param name="keyData"></param>
		/// <remarks>
		/// <p class="body">The <b>IsInputKey</b> method is called by UltraGrid to determine if a key value is an input key that the control will want to process. 
		/// The method is used by the grid to determine if function keys are intended to be input keys, or if they should fall into the rest of the key processing hierarchy.</p>
		/// </remarks>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			return this.MaskEditor.IsInputKey(keyData);
		}

		#endregion IsInputKey

		#region Misc Properties

		/// <summary>
		/// Gets or sets whether the editor is currently in insert mode
		/// Sets current insert mode
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool InsertMode
		{
			get
			{
				return this.MaskEditor.InsertMode;
			}
			set
			{
				this.MaskEditor.InsertMode = value;

				this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.InsertMode);
			}
		}

		#endregion Misc Properties

		#region Overrides

		#region ControlUIElement

		/// <summary>
		/// Creates a new UIElement derivative representing the root element of the class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.element )
				{
					this.element = new MaskedEditControlUIElement(this);
					this.element.Rect = this.Bounds;
				}

				return this.element;
			}
		}
		
		#endregion ControlUIElement

		#region UIElement

		/// <summary>
		/// Returns the root UIElement for UltraMaskedEdit. Normally the value returned is the same as ControlUIElement. It
		/// returns null if the control has not been drawn yet. Normally, UltraMaskedEdit does not have a container element.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ControlUIElementBase UIElement
		{
			get
			{
				return this.element;
			}
		}

		#endregion UIElement

		#region IsInitialized

		/// <summary>
		/// Returns True when the control has been initialized. Otherwise returns false
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInitialized
		{
			get
			{
				// Initialized means an element exists and the mask has at least one section. An
				// empty mask never counts as initialized.
				return null != this.UIElement && null != this.Sections && this.Sections.Count > 0;
			}
		}

		#endregion IsInitialized

		#region Selection Properties

		#region SelectionStart

		/// <summary>
		/// Gets or sets the character offset of the start of the selection
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionStart
		{
			get
			{
				return this.MaskEditor.SelectionStart;
			}

			set
			{
				// If the selection was changed in code then don't select all the text on focus.
				if ( this.MaskEditor.SelectionStart != value )
					this.selectAllInGotFocus = false;

				this.MaskEditor.SelectionStart = value;
			}
		}

		#endregion SelectionStart
		
		#region SelectionLength
		/// <summary>
		/// Gets or sets the length of the selected section of text
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionLength
		{
			get
			{
				return this.MaskEditor.SelectionLength;
			}

			set
			{
				// If the selection was changed in code then don't select all the text on focus.
				if ( this.MaskEditor.SelectionLength != value )
					this.selectAllInGotFocus = false;

				this.MaskEditor.SelectionLength = value;
			}
		}
		#endregion SelectionLength

		#endregion Selection Properties

		#region Text Manipulation Methods

		#region Delete
		/// <summary>
		/// Deletes the currently selected text.
		/// </summary>
		/// <seealso cref="EditorWithMask.Delete"/>
		public virtual bool Delete()
		{
			return this.MaskEditor.Delete();
		}
		#endregion Delete

		#region Cut
		/// <summary>
		/// Deletes the currently selected text after copying it to the clipboard.
		/// </summary>
		public void Cut()
		{
			this.PerformAction(MaskedEditAction.Cut, false, false);
		}
		#endregion Cut

		#region Paste
		/// <summary>
		/// Replaces the currently selected text in the editor with the contents of the clipboard.
		/// </summary>
		public void Paste()
		{
			this.PerformAction(MaskedEditAction.Paste, false, false);
		}
		#endregion Paste

		#region SelectAll
		/// <summary>
		/// Select all text
		/// </summary>
		public void SelectAll()
		{
			this.MaskEditor.SelectAll();
		}
		#endregion SelectAll

		#region Select
		/// <summary>
		/// Selects a range of text or characters
		/// </summary>
		/// <param name="start">The character offset of the start of the selection</param>
		/// <param name="length">The length of the selection</param>
		public void Select(int start, int length)
		{
			this.SelectionStart = start;
			this.SelectionLength = length;
		}
		#endregion Select

        #region Copy
        /// <summary>
		/// Copies the currently selected text to the clipboard.
        /// </summary>
        public void Copy()
        {
            this.PerformAction(MaskedEditAction.Copy, false, false);
        }
        #endregion Copy

		/// <summary>
		/// Returns a string representing the currently selected text.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedText
		{
			get
			{
				return this.MaskEditor.SelectedText;
			}

			set
			{
				this.MaskEditor.SelectedText = value;

				this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.SelectedText);
			}
		}

		#endregion Text Manipulation Methods

		#region DefaultSize

		/// <summary>
		/// Returns the default size of control
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new System.Drawing.Size( 100, this.IdealHeight );
			}
		}

		private void SetIdealHeight()
		{
			if (this.AutoSize)
			{
				this.Height = this.IdealHeight;
			}
		}
		#endregion DefaultSize

		#region AutoSize

		/// <summary>
		/// Returns indicates whether the height automatically adjusted. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// <b>AutoSize</b> determines whether a control should automatically resize
		/// to fit its contents. If this property is true, when the contents of the
		/// control causes it to grow or shrink (for example, by increasing the point
		/// size or entering different text), the control is resized so that its borders
		/// tightly encompass its contents. If the property is false, the control will
		/// not resize, and portions of the control's contents may be clipped.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_AutoSize")]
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
				if ( value != this.autoSize )
				{
					this.autoSize		= value;

					// Turning autosize on saves the current height so turning it off can restore
					// it. FixedHeight stops the user from resizing while autosize is on.
					if ( value )
					{
						this.SetStyle( ControlStyles.FixedHeight, true );
						this.NonAutoSizeHeight = this.Height;
						this.Height = this.IdealHeight;
					}
					else
					{
						this.SetStyle( ControlStyles.FixedHeight, false );
						this.Height = this.NonAutoSizeHeight;
					}

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.AutoSize );
					this.OnAutoSizeChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Use this method to determine if the value of the AutoSize property has changed from its default value.
		/// Called by the designer host to determine whether to persist the value of this property.
		/// </summary>
		public bool ShouldSerializeAutoSize()
		{
			return !this.autoSize;
		}

		/// <summary>
		/// Use this method to reset the value of the property to its default.
		/// </summary>
		public bool ResetAutoSize()
		{
			// This returns the assigned value, so it always returns true. It writes the field
			// directly without resizing.
			return this.autoSize = true;
		}

		#endregion AutoSize

		#region IdealHeight

		// Calculates the 'default' height of the control
		//
		private int IdealHeight
		{						
			get
			{ 
				// The ideal height is the editor's measured size for this owner. Zoom scales it,
				// for example 20 × 1.5 = 30.
				System.Drawing.Size size = this.MaskEditor.GetSize( this.EditorOwnerInfo, null, true, false, true );

				if ( this.SupportsZooming )
					size.Height = (int)Math.Round( (double)( size.Height * this.ZoomFactor ) );

				return size.Height; 
			}
		}

		#endregion IdealHeight

		#region SectionPropChange (Internal for Sections)

		// Section calls NotifyPropChange on us when one of it's properties
		// change such as AllowEdit. So need to deal with the change.
		//
		internal void SectionPropChanged( Shared.PropChangeInfo info )
		{
			this.SetIdealHeight( );			
			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( );
		}

		#endregion // SectionPropChange (Internal for Sections)

		#region SubObjectPropChange

		/// <summary>
		/// Returns the handler used to listen for property changes of sub objects.
		/// </summary>
		protected Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;		 
			}
		}

		internal void OnSubObjectPropChanged( Shared.PropChangeInfo info )
		{
			// A change in any sub-object may change the font or border, so the height and layout
			// are refreshed before the source is identified.
			this.SetIdealHeight();			
			
			if ( null != this.UIElement )
			    this.UIElement.DirtyChildElements();

			PropertyIds prop;

			// Determine which appearance object changed
			//
			if ( this.HasAppearance && info.Source == this.appearanceHolder.RootAppearance )
			{
				prop = PropertyIds.Appearance;

				// The fore color may be empty causing
				// the text area on empty editors to 
				// change.
				this.SyncBackColor();
			}
			else if ( this.HasMaskLiteralsAppearance && info.Source == this.maskLiteralsAppearanceHolder.RootAppearance )
				prop = PropertyIds.MaskLiteralsAppearance;
			else if ( this.HasPromptCharacterAppearance && info.Source == this.promptCharacterAppearanceHolder.RootAppearance )
				prop = PropertyIds.PromptCharacterAppearance;
			else if ( info.Source == this.Sections )
			{
				prop = PropertyIds.Sections;
			}
			else if ( this.spinButtonIntervalSettings != null && info.Source == this.spinButtonIntervalSettings )
			{
				// The spin intervals are copied into the internal editor, and into the external
				// one if it exists. The settings object itself is not shared.
				this.MaskEditor.SpinButtonIntervalSettings.InitializeFrom(this.spinButtonIntervalSettings);
				
				if ( this.HasExternalEditor )
					((EditorWithMask)this.ExternalEditor).SpinButtonIntervalSettings.InitializeFrom( this.spinButtonIntervalSettings );

				prop = PropertyIds.SpinButtonIntervalSettings;
			}
			else
				return;

			this.NotifyPropChange(prop, info ); 
		}


		#endregion SubObjectPropChange

		#region OnFontChanged

		/// <summary>
		/// Ovverridden.  Raises the FontChanged event when the Font property value changes.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged (e);

			this.SetIdealHeight();
		}

		#endregion OnFontChanged

		#endregion Overrides

		#region IUltraLicensedComponent Members

		/// <summary>
		/// Indicates whether this control is legally licensed to run
		/// </summary>
		/// <remarks>
		/// <p><b>About</b> is provided for two purposes. First, it allows  control users to see what assemblies are loaded and where they are located. Advanced users 
		/// might find this useful in diagnosing deployment issues. Second, typing About in the property builder displays the Ultra Licensing Utility dialog box.</p>
		/// </remarks>
        [DesignOnly(true)]
		[LocalizedDescription("LD_UltraMaskedEdit_P_About")]
		[LocalizedCategory("LC_Design")]
        [EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor) )]
		public object About
		{
			get{ return null; }
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion

		#region OnResize

		/// <summary>
		/// Called after the control is resized, so update the positions of the elements to the edges.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// Height is fixed before the base resize runs, so layout sees the final size. The root
			// element then takes the client area.
			this.SetIdealHeight();

			base.OnResize (e);

			if (null != this.element)
			{
				this.element.Rect = this.ClientRectangle;
			}
		}
		#endregion OnResize

		#region OnValidating

		/// <summary>
		/// Called when the control is about to validate its contents
		/// </summary>
		/// <param name="e"></param>
		protected override void OnValidating(CancelEventArgs e)
		{
			// If we are currently busy firing the validation error, then simply cancel the event and return.
			//
			if ( null != this.lostFocusTimer && this.lostFocusTimer.Enabled )
			{
				if ( this == UltraMaskedEdit.maskedEditCurrentlyBeingValidated )
					UltraMaskedEdit.maskedEditCurrentlyBeingValidated = null;

				this.lostFocusTimer.Stop( );

				e.Cancel = true;
				return;
			}

			if ( this.IsInitialized && ! this.IsFullyInput )
			{
				string failureMessage = this.GetValidationFailureMessage();

				MaskValidationErrorEventArgs eValidation = this.ValidationFailedHelper( failureMessage );

				// Cancelling Validating keeps focus here, in the same way the timer path does on
				// leave.
				if (eValidation.RetainFocus)
				{
					e.Cancel = true;
					return;
				}
			}
		
			base.OnValidating (e);
		}


		#endregion OnValidating

		#region Serialization

		#region MinValue
		/// <summary>
		/// Gets or sets the minimum numeric value that can be input into the editor. Used in conjunction with MaxValue, this provides a range for the editors data.
		/// </summary>
		[LocalizedDescription("LDR_MinValue")]
		[LocalizedCategory("LC_Behavior")]
		[Editor(typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
		public object MinValue
		{
			get { return this.minValue; }
			set
			{
				// Reference comparison: an equal value boxed again still raises a notification.
				if (this.minValue != value)
				{
					this.minValue = value;

					this.NotifyPropChange(PropertyIds.MinValue);
				}
			}
		}
		#endregion MinValue

		#region MaxValue
		/// <summary>
		/// Gets or sets the maximum numeric value that can be input into the editor. Used in conjunction with MinValue, this provides a range for the editors data.
		/// </summary>
		[LocalizedDescription("LDR_MaxValue")]
		[LocalizedCategory("LC_Behavior")]
		[Editor(typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
		public object MaxValue
		{
			get { return this.maxValue; }
			set
			{
				if (this.maxValue != value)
				{
					this.maxValue = value;

					this.NotifyPropChange(PropertyIds.MaxValue);
				}
			}
		}

		/// <summary>
		/// Indicates whether the property needs to be serialized
		/// </summary>
		public bool ShouldSerializeMinValue()
		{
			return null != this.minValue;
		}

		/// <summary>
		/// Indicates whether the property needs to be serialized
		/// </summary>
		public bool ShouldSerializeMaxValue()
		{
			return null != this.maxValue;
		}

		/// <summary>
		/// Resets the property
		/// </summary>
		public void ResetMinValue()
		{
			this.MinValue = null;
		}

		/// <summary>
		/// Resets the property
		/// </summary>
		public void ResetMaxValue()
		{
			this.MaxValue = null;
		}

		#endregion MaxValue
		#endregion Serialization

		#region Mouse Event handling

		internal bool IsShowingNullText
		{
			get
			{
                if (this.UIElement != null)
                {
				    // Null text counts as showing when there is no root element, or when the root
				    // has no embedded editor element.
				    EditorWithMaskEmbeddableUIElement internalUIElement = (EditorWithMaskEmbeddableUIElement)this.UIElement.GetDescendant(typeof(EditorWithMaskEmbeddableUIElement));

				    if (null != internalUIElement)
					    return false;
                }

				return true;
			}
		}


		/// <summary>
		/// Raises the MouseDown event when a mouse button is pressed while the pointer is over the control. 
		/// </summary>
		/// <param name="e">A MouseEventArgs that contains the event data</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			try
			{
				this.inMouseDown = true;

				if (this.IsShowingNullText)
				{
					base.OnMouseDown (e);

					// Clicking on null text focuses the control explicitly and rebuilds the
					// elements, so the mask replaces the placeholder.
					this.Focus();

					if (null != this.UIElement)
						this.UIElement.DirtyChildElements();
				}
				else
					base.OnMouseDown (e);
			}
			finally
			{
				// The mouse flag is cleared in finally, so an exception cannot leave select-all
				// suppressed.
				this.inMouseDown = false;
			}
		}
		#endregion //Mouse Event Handling

		#region Focus Event handling

		/// <summary>
		/// Called only when control loses focus.  Use this to get rid of the NullText 
		/// placeholder.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus (e);

			if (null != this.UIElement)
				this.UIElement.DirtyChildElements();
		}

		/// <summary>
		/// Called only when control gets focus.  Use this to clear the NullText 
		/// placeholder. 
		/// </summary>
		/// <param name="e"></param>
		protected override void OnGotFocus(EventArgs e)
		{
			if (this.IsShowingNullText)
			{
				// On focus from null text, the elements are rebuilt and the caret moves to the
				// start.
				if (null != this.UIElement)
					this.UIElement.DirtyChildElements(true);
				
				this.SelectionStart = 0;	
			}

			base.OnGotFocus (e);
		}

		#endregion //Focus Event handling

		#region IProvidesEmbeddableEditor Implementation

		#region ThemesBeingUsed

		internal bool ThemesBeingUsed
		{
			get
			{
				bool retVal	=	this.UseOsThemesResolved && XPThemes.ThemesSupported && XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;

				return retVal;
			}
		}

		#endregion // ThemesBeingUsed

		#region UltraWinEditors.EditorButtonControlBase Implementation
		#region InternalEditor

		/// <summary>
		/// Returns the internal editor object.
		/// </summary>
		protected override Infragistics.Win.UltraWinEditors.EmbeddableEditorButtonBase InternalEditor
		{
			get { return this.MaskEditor; }
		}

		#endregion // InternalEditor

		#region HasInternalEditor

		/// <summary>
		/// Indiciates whether InternalEditor has been allocated.
		/// <see cref="InternalEditor"/>
		/// </summary>
		protected override bool HasInternalEditor
		{
			get { return null != this.internalEditor; }
		}

		#endregion // HasInternalEditor

		#region ExternalEditor

		/// <summary>
		/// Returns the external editor object.
		/// </summary>
		protected override UltraWinEditors.EmbeddableEditorButtonBase ExternalEditor
		{
			get { return this.Editor as UltraWinEditors.EmbeddableEditorButtonBase; }
		}

		#endregion // ExternalEditor

		#region HasExternalEditor

		/// <summary>
		/// Indiciates whether ExternalEditor has been allocated.
		/// <see cref="ExternalEditor"/>
		/// </summary>
		protected override bool HasExternalEditor
		{
			get { return null != this.externalEditor; }
		}

		#endregion // HasExternalEditor

		#region EditorOwner

		/// <summary>
		/// Returns the editor owner.
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner
		{
			get { return this.EditorOwnerInfo; }
		}

		#endregion // EditorOwner

		#endregion // UltraWinEditors EditorButtonControlBaseImplementation

		#endregion IProvidesEmbeddableEditor Implementation

		#region IEditType interface implementation

		System.Type IEditType.EditType
		{
			get { return this.GetDataType(); }
		}

		#endregion // IEditType interface implementation

		#region TabNavigation

		/// <summary>
		/// Returns the default value of the <see cref="TabNavigation"/> property.
		/// </summary>
		protected virtual MaskedEditTabNavigation DefaultTabNavigation
		{
			get { return MaskedEditTabNavigation.NextControl; }
		}

		/// <summary>
		/// Determines what happens when user pressed tab key
		/// </summary>
		/// <remarks>
		/// <p class="body">This property provides a method for getting and setting the behavior for navigating to next/previous control 
		/// or between editable fields within the editor.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskedEdit_P_TabNavigation")]
		[LocalizedCategory("LC_Behavior")]
		public MaskedEditTabNavigation TabNavigation
		{
			get { return this.tabNavigation; }
			set
			{
				if (this.tabNavigation != value)
				{
					this.tabNavigation = value;

					if ( this.HasInternalEditor )
						this.internalEditor.TabNavigation = value;

					this.NotifyPropChange(UltraWinMaskedEdit.PropertyIds.TabNavigation);
				}
			}
		}


		/// <summary>
		/// Returns the TabNavigation back to its default value
		/// </summary>
		/// <seealso cref="TabNavigation" />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTabNavigation()
		{
			this.TabNavigation = this.DefaultTabNavigation;
		}

		/// <summary>
		/// Returns a boolean indicated whether the 
		/// TabNavigation should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeTabNavigation()
		{
			return this.TabNavigation != this.DefaultTabNavigation;
		}

		#endregion // TabNavigation

		#region SupportsEditorWithMask

		/// <summary>
		/// Used to indicate whether this editor uses a mask.
		/// </summary>
		protected override bool SupportsEditorWithMask
		{
			get
			{
				return true;
			}
		}

		#endregion // SupportsEditorWithMask

		#region SelectAllBehavior

		/// <summary>
		/// Determines which characters are selected when all the text of the editor is selected.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_SelectAllBehavior")]
		[LocalizedCategory("LC_Behavior")]
		public MaskSelectAllBehavior SelectAllBehavior
		{
			get { return this.MaskEditor.SelectAllBehavior; }
			set
			{
				if ( null != this.externalEditor )
					this.externalEditor.SelectAllBehavior = value;

				if ( value != this.MaskEditor.SelectAllBehavior )
				{
					this.MaskEditor.SelectAllBehavior = value;

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SelectAllBehavior );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="SelectAllBehavior"/> should be persisted.
		/// </summary>
		public bool ShouldSerializeSelectAllBehavior()
		{
			// Checking the field avoids creating the editor just to decide serialization.
			return null != this.internalEditor && MaskSelectAllBehavior.AllCharacters != this.SelectAllBehavior;
		}

		/// <summary>
		/// Resets the <see cref="SelectAllBehavior"/>.
		/// </summary>
		public void ResetSelectAllBehavior()
		{
			this.SelectAllBehavior = MaskSelectAllBehavior.AllCharacters;
		}

		#endregion // SelectAllBehavior

		#region CreateComponentRole

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override AppStyling.ComponentRole CreateComponentRole()
		{
			AppStyling.UltraControlRole role = new AppStyling.UltraControlRole( this, "UltraMaskedEdit" );
			// The role caches three styled properties, matching the three cached lookups above:
			// spin button style, display style and border style.
			role.PropertiesCacheCount = 3;
			return role;
		}

		#endregion // CreateComponentRole

		#region AutoFillDate

		/// <summary>
		/// Determines how to autofill any missing data items passed in the value.
		/// </summary>
		[LocalizedDescription("LD_UltraMaskedEdit_P_AutoFillDate")]
		[LocalizedCategory("LC_Behavior")]
		public AutoFillDate AutoFillDate
		{
			get { return this.MaskEditor.AutoFillDate; }
			set
			{
				if (this.MaskEditor.AutoFillDate != value)
				{

					// The check runs only when the value differs, so setting the same value never
					// throws.
					if (!Enum.IsDefined(typeof(AutoFillDate), value))
						throw new System.ComponentModel.InvalidEnumArgumentException("AutoFillDate", (int)value, typeof(AutoFillDate));

					this.MaskEditor.AutoFillDate = value;

					if ( null != this.externalEditor )
						this.externalEditor.AutoFillDate = value;
				}
			}
		}

		/// <summary>
		/// Returns a boolean indicated whether the 
		/// AutoFillDate should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted.</returns>
		protected bool ShouldSerializeAutoFillDate()
		{
			return this.AutoFillDate != UltraMaskedEdit.DEFAULT_AUTOFILL_DATE;
		}

		/// <summary>
		/// Returns the AutoFillDate value to its default value.
		/// </summary>
		/// <seealso cref="AutoFillDate" />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoFillDate()
		{
			this.AutoFillDate = UltraMaskedEdit.DEFAULT_AUTOFILL_DATE;
		}

		#endregion // AutoFillDate

		#region SyncBackColor

		private void SyncBackColor()
		{
            // The effective back color comes from the role, resolution order, appearance and
            // serialized color. It is written to the base property, so it does not go back into
            // Appearance.
            base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor(StyleUtils.GetRole(this, "UltraMaskedEdit"),
                StyleUtils.GetResolutionOrder(this), this.HasAppearance ? this.Appearance : null, this.backColorInternal);
		}

		/// <summary>
		/// Gets the BackColor for serialization.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(typeof(Color), "")]
		public Color BackColorInternal
		{
			get { return this.backColorInternal; }
			set
			{
				if (value != this.backColorInternal)
				{
					this.backColorInternal = value;
                    this.SyncBackColor();
				}
			}
		}
		#endregion // SyncBackColor

		#region SpinIncrement
        /// <summary>
		/// A value that will determine the amount added or subtracted to the
		/// numeric field based upon the spin type that is generated.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("LD_UltraMaskedEdit_P_SpinIncrement")]
        [Editor( typeof( Infragistics.Win.UltraWinMaskedEdit.SpinIncrementUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		[TypeConverter(typeof(Infragistics.Shared.PrimitiveTypeConverter))]
		[LocalizedCategory("LC_Behavior")]
		public object SpinIncrement
		{
			get
			{
				return this.MaskEditor.SpinIncrement;
			}
			set
			{
                Infragistics.Win.EditorWithMask editor = this.MaskEditor;

				// Reference comparison on boxed values: an equal number boxed separately still
				// counts as a change.
				if ( value != editor.SpinIncrement )
				{
					editor.SpinIncrement = value;

					if ( this.HasExternalEditor )
						((EditorWithMask)this.Editor).SpinIncrement = value;

					this.NotifyPropChange( PropertyIds.SpinIncrement );
				}
			}
		}
		#endregion //SpinIncrement

		#region GetValidationFailureMessage

		/// <summary>
		/// This returns null when the value parses and all required positions are filled. A parse
		/// exception puts the exception text under the base message, and an incomplete mask gives
		/// the base message alone.
		/// </summary>
		private string GetValidationFailureMessage()
		{
            string message = null;

            bool isValid = true;

            try
            {
                // try and get a valid parse from the masked edit
                //
                object testObj = null;

                // Reading Value is used only to test parsing. The result is discarded.
                testObj = this.MaskEditor.Value;
            }	
            catch ( Exception e )
            {
                isValid = false;

                message = Infragistics.Shared.SR.GetString("LDR_InvalidTextForMask") + "\n" +
                    e.Message;
            }

            if ( isValid && !this.IsFullyInput )
            {
                isValid = false;

                message = Infragistics.Shared.SR.GetString("LDR_InvalidTextForMask");
            }

			return message;
		}

		#endregion // GetValidationFailureMessage

		#region ValidationFailedHelper

		/// <summary>
		/// Handlers may set Beep and Revert on the arguments. Both are applied after the event
		/// returns, and Revert restores the value or text that was last assigned.
		/// </summary>
		private MaskValidationErrorEventArgs ValidationFailedHelper( string failureMessage )
		{
			MaskValidationErrorEventArgs eValidation = new MaskValidationErrorEventArgs( failureMessage );
						
			this.OnMaskValidationError(eValidation);
						
			if (eValidation.Beep) 
				this.Beep();

			if ( eValidation.Revert )
			{
				// If the orignal data exists then set the Value to the orgData and display the origData.
				// Otherwise change the display to the orgText
				if ( null != this.origData )
					this.Value = this.origData;
				else 
				{
					if ( null != this.origText )
						this.Text = this.origText;
				}
			}

			return eValidation;
		}

		#endregion // ValidationFailedHelper

		#region Native window related

		#region OnHandleCreated

		/// <summary>
		/// Overridden. See <see cref="Control.OnHandleCreated"/>
		/// </summary>
		/// <param name="e"></param>
		protected override void OnHandleCreated(System.EventArgs e)
		{
            // The subclasser is created only for the first handle. During a handle recreation the
            // existing native window is kept.
            if (!this.RecreatingHandle)
                this.CreateSubclasser();

			base.OnHandleCreated (e);
		}

		#endregion // OnHandleCreated

		#region CreateSubclasser

		/// <summary>
		/// Function used to create subclasser object that was added for V2 of this control.
		/// </summary>
		private void CreateSubclasser()
		{
            // No data is lost when a SecurityException occurs, so it is ignored.
			try
			{
				// The unmanaged-code right is asserted only where asserts are allowed. If the
				// assert is refused, the SecurityException is swallowed and the control runs
				// without the message subclasser.
				SecurityPermission perm = new SecurityPermission(System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode);
				if ( Utilities.CanAssert )
					perm.Assert();
	
				this.CreateSubclasserUnsafe();
			}
            catch (System.Security.SecurityException)
            {
            }
		}

		#endregion // CreateSubclasser

		#region CreateSubclasserUnsafe

		/// <summary>
		/// Unsafe route - called from CreateSubClasser that is safe for the caller (ie. we Assert() our rights).
		/// </summary>
		private void CreateSubclasserUnsafe()
		{
			this.nativeWindow		= new UltraMaskedEditNativeWindow(this);
		}

		#endregion // CreateSubclasserUnsafe

		/// <summary>
		/// Linking to or deriving from this window class requires unmanaged-code permission,
		/// because it handles raw window messages.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		[SecurityPermission(SecurityAction.InheritanceDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		private class UltraMaskedEditNativeWindow : System.Windows.Forms.NativeWindow
		{
			UltraMaskedEdit	control;

			/// <summary>
			/// The native window attaches to the handle now if it exists. Otherwise it waits for
			/// HandleCreated, and that handler unsubscribes itself after attaching once.
			/// </summary>
			internal UltraMaskedEditNativeWindow(UltraMaskedEdit control)
			{
				this.control = control;
				
				if (control.IsHandleCreated)
					this.AssignHandle(control.Handle);
				else
					control.HandleCreated += new EventHandler(control_HandleCreated);
			}

			protected override void WndProc(ref System.Windows.Forms.Message msg)
			{                            
				// Only messages listed in the window message enumeration are inspected. All others
				// go straight to the base procedure.
				if (Enum.IsDefined(typeof(Infragistics.Win.NativeWindowMethods.WindowMessages), msg.Msg))
				{
					Infragistics.Win.NativeWindowMethods.WindowMessages wm = (Infragistics.Win.NativeWindowMethods.WindowMessages)msg.Msg;
					switch (wm)
					{
						// No text is supplied here, so the message falls through to the default
						// handling.
						case Infragistics.Win.NativeWindowMethods.WindowMessages.WM_GETTEXTLENGTH:
						{
							// IntPtr.Zero is wparam (unused)
							// IntPtr.Zeor is lparam (unused)
							// Result is the length in characters of the text.
							
							// Its very likely this control just derives from the editors which don't actually
							// deploy a child window so we don't really have anything to respond...

							break;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.WM_GETTEXT:
						{
							// wParam is max chars to write
							
							// lParam is a pointer to a buffer.
							
							// Result is the number of bytes placed into the buffer            
							break;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETSEL:
						{
							// When the editor cannot select text, both offsets are reported as
							// zero. The caller then sees an empty selection at the start.
							int start, end;

							// only return a valid selection is the editor is in an appropriate state
							if (control.InternalEditor.SupportsSelectableText)
							{
								start = control.SelectionStart;
								end = start + control.SelectionLength;
							}
							else
								start = end = 0;

							// start is wParam
							if (msg.WParam != IntPtr.Zero)
								Marshal.WriteInt32(msg.WParam, start);
                            
							// end is lParam
							if (msg.LParam != IntPtr.Zero)
								Marshal.WriteInt32(msg.LParam, end);
                            
							// result is a little packed word, loword==start, hiword==end
							msg.Result = new System.IntPtr(start +(end << 16));
							// The result packs both offsets into one word, start in the low 16
							// bits and end in the high 16 bits. For start 2 and end 5 this gives 2
							// + (5 << 16) = 2 + 327680 = 327682. Offsets above 65535 would not fit
							// in their half.
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_SETSEL:
						{
							// The start parameter specifies the character position at which to begin the selection,
							// The end parameter specifies the position of the first non-selected character
							// after the end of the selection.
							// If the start parameter contains zero and the end parameter contains -1, all text is selected.
							// If the start parameter contains -1, any current selection is deselected.

							// b/c start can contain -1, we need to default it to a safe value - 0
							int start = 0, end = 0;

							if (msg.WParam != IntPtr.Zero)
								start = (int)msg.WParam.ToInt64();

							// this one doesn't have to be safed - lparam will tell us the orig. state
							if (msg.LParam != IntPtr.Zero)
								end = (int)msg.LParam.ToInt64();

							// Win32 edit rules: (0, -1) selects everything, and a start of -1 only
							// clears the length. Any other pair becomes a start and a length.
							if ((start == 0) && (end == -1))
								control.SelectAll();
							else if (start == -1)
								control.SelectionLength = 0;
							else
							{
								// If Start is beyond the point where the mask ends, then after doing the swap,
								// New start would be equal to which is not right.
								//
								if (start > end)
								{
									int tmp = start;
									start = end;
									end = tmp;
								}

								// Start is set before length, so the length applies from the new
								// start.
								control.SelectionStart = start;
								control.SelectionLength = end - start;
							}

							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.WM_CLEAR:
						{
							// Clearing the selected text deletes the selection. It does not put
							// anything on the clipboard.
							control.SelectedText = null;
							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_REPLACESEL:
						{
							// wParam - application-defined value. Not used.
							// lParam - pointer to a string.
							IntPtr lpstr = msg.LParam;                            

							// recast this property to a string.
							string strReplacement = Marshal.PtrToStringAuto(lpstr);

							// set the selected text.
							control.SelectedText = strReplacement;

							return;
						}

						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_GETLINECOUNT:
						{
							// result is # of lines in the text
							// we don't support multiline editing, so the result
							// is always one.
							msg.Result = new System.IntPtr(1);
							return;
						}
                        
						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_LINEINDEX:
						{
							// WPARAM (unused) - LParam specifies the zero-based line number.
							
							// RETURN 
							// If specified line is greater than the number of lines, 
							// the return value is -1. Otherwise, the return value is the character 
							// index of the first character in the line.

							// since we only support single line editing, this value is always
							// zero unless the # is larger than 0.
							IntPtr wP = msg.WParam;
							// Only line 0 exists. It begins at character 0, and every other line
							// number answers -1. This case uses break rather than return, so the
							// message still goes on to the base window procedure.
							int line = (int)wP.ToInt64();

							if (line == 0)
								msg.Result = System.IntPtr.Zero;
							else
								msg.Result = new System.IntPtr(-1);
							break;
						}
                        
						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_LINELENGTH:
						{
							// WPARAM contains character index
							// RETURN - the length in chars

							IntPtr wP = msg.WParam;
							// For an index past the end of Text the answer is 0. An index of -1
							// gives the length minus the selection, so with 10 characters and 3
							// selected the result is 7. Any other index gives the full length.
							int index = (int)wP.ToInt64();
							int maxLen = control.Text.Length;
							if (index > maxLen)
								msg.Result = System.IntPtr.Zero;
							else if (index == -1)
								msg.Result = new System.IntPtr(maxLen - control.SelectionLength);
							else
								msg.Result = new System.IntPtr(maxLen);
							break;
						}
                        
						case Infragistics.Win.NativeWindowMethods.WindowMessages.EM_LINEFROMCHAR:
						{
							// result is the zero based index of the line number
							msg.Result = new System.IntPtr(0);
							return;
						}
					}
				}

				base.WndProc(ref msg);
			}

			private void control_HandleCreated(object sender, EventArgs e)
			{
				this.control.HandleCreated -= new System.EventHandler(this.control_HandleCreated);
				this.AssignHandle(control.Handle);
			}
		}

		#endregion // Native window related

		#region GetPreferredSize

		/// <summary>
		/// Determines the preferred size of the UltraMaskedEdit editor.
		/// </summary>
		/// <param name="proposedSize">The target size</param>
		/// <returns>The preferred size of the editor</returns>
		public override Size GetPreferredSize(Size proposedSize)
		{         
			bool proposedWidthSpecified = true;
			bool proposedHeightSpecified = true;

            // A proposed width or height of 0 or 1 is treated as unspecified. It is replaced by a
            // very large number so only the min and max limits apply.
            if ( proposedSize.Width == 0 || proposedSize.Width == 1 )
			{
				proposedSize.Width = 2000000000;
				proposedWidthSpecified = false;
			}

            if ( proposedSize.Height == 0 || proposedSize.Height == 1 )
			{
				proposedSize.Height = 2000000000;
				proposedHeightSpecified = false;
			}

			// Apply min and max size contraints.
			//
			this.ApplyBoundsConstraints( ref proposedSize );
            
			Size retVal	= proposedSize;

			Control parent = Infragistics.Win.Utilities.GetParent(this);

			// With no width given, or when hosted in a tool strip, the current width is kept.
			if ( !proposedWidthSpecified || parent is ToolStrip || parent is ToolStripOverflow )
				retVal.Width = this.Width;

			int idealHeight;

			if ( this.ShouldAutoSizeHeight( out idealHeight ) )
			{
				// Autosize height can shrink the proposal but never grow it beyond the proposed
				// height.
				retVal.Height = Math.Min( retVal.Height, idealHeight );
			}
			else if ( ! proposedHeightSpecified )
				retVal.Height = this.Height;

			// Do the bounds checking before stashing away the value.
			//
			this.ApplyBoundsConstraints( ref retVal );

			return retVal;
		}

		/// <summary>
		/// Determines if the editor should calculate the preferred height when autosizing
		/// </summary>
		/// <param name="height">The height of the editor</param>
		/// <returns>True if the height should be calculated</returns>
		internal virtual bool ShouldAutoSizeHeight( out int height )
		{
			height = 0;
            
			if ( ! this.AutoSize )
				return false;

			Font font = this.Font;
            Font appearanceFont = null;

            if ( this.HasAppearance && this.Appearance.HasFontData )
            {
                appearanceFont = this.Appearance.CreateFont(font); 

                if ( null != appearanceFont )
                    font = appearanceFont;
            }

			int  imageHeight    = 0;     
            Image image     = this.HasAppearance ? this.Appearance.GetImage( this.ImageList ) : null;

			if (image != null)
				imageHeight = image.Height + 2;


			Graphics graphics = this.EditorOwner.GetCachedGraphics( this );
			
			try
			{
				// Use the normal font height for the minHeight and then add
				// the borders
				//
				height = DrawUtility.MeasureString( graphics, "Wj", font ).ToSize().Height;
				// The height is the height of "Wj" in the resolved font plus 4 points of padding.
				// It is at least the image height plus 2, and then the borders are added. For a
				// 13-point measure with 1-point borders: 13 + 4 = 17, then 17 + 1 + 1 = 19.
				height = height + UltraMaskedEdit.defaultTextPadding;

				height = Math.Max( height, imageHeight );

				// Factor in the borders.
				UIElementBorderWidths borderWidths = 
					DrawUtility.CalculateBorderWidths(this.BorderStyleResolved, Border3DSide.All, this.element);

				height += borderWidths.Bottom + borderWidths.Top;

				// With touch metrics on, the height is raised to the editor's touch-friendly
				// minimum.
				bool touchRequested = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( this );
				if ( touchRequested )
				{
					int touchHeight = this.InternalEditor.GetMinimumTouchFriendlyHeight( this.EditorOwner, null );
					height = Math.Max( height, touchHeight );
				}

				return true;
			}
			finally
			{
                // Only a font created from the appearance is disposed. The control's own Font is
                // left alone.
                if (appearanceFont != null)
                    appearanceFont.Dispose();
                
                this.EditorOwner.ReleaseCachedGraphics( graphics );
			}
		}

		/// <summary>
		/// Applies the Min/MaxWidth and Min/MaxHeight constraints to the proposed size
		/// </summary>
		/// <param name="proposedSize">The target size</param>
		private void ApplyBoundsConstraints( ref Size proposedSize )
		{
			Size minSize = this.MinimumSize;
			Size maxSize = this.MaximumSize;

			// A maximum of 0 means no limit, so it is widened to int.MaxValue before clamping. The
			// minimum wins over the maximum when they conflict.
			if (maxSize.Width == 0)
				maxSize.Width = int.MaxValue;

			if (maxSize.Height == 0)
				maxSize.Height = int.MaxValue;

			proposedSize.Width = Math.Max( minSize.Width, Math.Min( proposedSize.Width, maxSize.Width ) );
			proposedSize.Height = Math.Max( minSize.Height, Math.Min( proposedSize.Height, maxSize.Height ) );
		}

		#endregion

		internal void AutoSizeControl( )
		{
			// Outside autosize the saved manual height is restored.
			if ( this.autoSize )
				this.SetIdealHeight( );
			else
				this.Height = this.NonAutoSizeHeight;
		}

		
		#region NonAutoSizeHeight

		private int nonAutoSizeHeight;

		/// <summary>
		/// Gets or sets the height of the control when <see cref="AutoSize"/> is <b>False</b>.
		/// </summary>
		[LocalizedDescription("LD_UltraCalendarCombo_P_NonAutoSizeHeight")]        
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int NonAutoSizeHeight
		{
			get { return this.nonAutoSizeHeight; }
			set
			{
				// Negative heights are refused. Zero is accepted and later read as not yet
				// captured.
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( );

				this.nonAutoSizeHeight = value;

				this.NotifyPropChange( PropertyIds.NonAutoSizeHeight );
			}
		}

		/// <summary>
		/// Returns whether <see cref="NonAutoSizeHeight"/> should be serialized within code generation.
		/// </summary>
		/// <returns>Always returns True.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNonAutoSizeHeight( )
		{
			// Always serialized, so the manual height survives a round trip while autosize is on.
			return true;
		}

		#endregion //NonAutoSizeHeight

		#region OnTouchProviderRegistrationChanged

		/// <summary>
		/// Called when a touch provider is added or removed.
		/// </summary>
		/// <param name="touchProvider">The touch provider that was added or removed</param>
		/// <param name="touchProviderListVersion">The version index corresponding to the time that the provider was added or removed.</param>
		protected internal override void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
		{
			// Size is adjusted before editors are told about touch metrics on registration, and
			// after on state change. The base handler runs between them in the latter case.
			this.AutoSizeControl();

			bool touchRequested = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( this );

			this.InternalEditor.OnTouchMetricsChanged( touchRequested );
			this.Editor.OnTouchMetricsChanged( touchRequested );
			
			base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
		}

		#endregion

		#region OnTouchProviderStateChange

		/// <summary>
		/// Called when the enabled state of one or more touch providers is changed.
		/// </summary>
		/// <param name="invalidate">If true and a visual change is expected, invalidates the control</param>
		protected internal override void OnTouchProviderStateChange(bool invalidate)
		{
			bool touchRequested = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled( this );

			this.InternalEditor.OnTouchMetricsChanged( touchRequested );
			this.Editor.OnTouchMetricsChanged( touchRequested );

			base.OnTouchProviderStateChange(invalidate);

			this.AutoSizeControl();
		}

		#endregion

		#region SpinButtonIntervalSettings

		/// <summary>
		/// A collection of SpinButtonInterval objects that is used to determine the SpinIncrement for the
		/// numeric field dependent upon the Value.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraNumericEditorBase_P_SpinButtonIntervalSettings")]
		[LocalizedCategory("LC_Behavior")]
		public SpinButtonIntervalSettings SpinButtonIntervalSettings
		{
			get
			{
				// The settings are created on first access and listened to, and Dispose removes
				// the listener.
				if (this.spinButtonIntervalSettings == null)
				{
					this.spinButtonIntervalSettings = new SpinButtonIntervalSettings();
					this.spinButtonIntervalSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				}

				return this.spinButtonIntervalSettings;
			}
		}


		/// <summary>
		/// Returns a boolean indicated whether the 
		/// SpinButtonIntervalSettings should be persisted.
		/// </summary>
		/// <returns>True if the collection should be persisted.</returns>
		protected bool ShouldSerializeSpinButtonIntervalSettings()
		{
			return
				this.spinButtonIntervalSettings != null &&
				spinButtonIntervalSettings.ShouldSerialize()	;
		}

		/// <summary>
		/// Returns the SpinButtonIntervalSettings back to its default value
		/// </summary>
		/// <seealso cref="SpinButtonIntervalSettings" />
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonIntervalSettings()
		{
			if (this.spinButtonIntervalSettings != null)
				this.spinButtonIntervalSettings.Reset();
		}
        
		#endregion //SpinButtonIntervalSettings
    }
}
