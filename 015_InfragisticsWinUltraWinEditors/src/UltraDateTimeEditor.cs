using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinMaskedEdit;
using PropertyIds = Infragistics.Win.UltraWinMaskedEdit.PropertyIds;
using Infragistics.Win.Touch;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A control used for the entry of dates and times.
	/// </summary>
	[ LicenseProvider( typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ Designer( "Infragistics.Win.UltraWinEditors.UltraDateTimeEditorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner) )]
	[ DefaultProperty( "DateTime" )]
	[ DefaultEvent( "ValueChanged" )]
	[ LocalizedDescription("LD_UltraDateTimeEditor")]
	[ ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraDateTimeEditor.png") ]
    [Infragistics.Shared.UltraLicense("UltraDateTimeEditor")]
    [DefaultBindingProperty( "Value" )]
	public class UltraDateTimeEditor : UltraWinEditorMaskedControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent, IEditType
	{
		#region Constants

		private const UIElementBorderStyle defaultBorderStyle = UIElementBorderStyle.Default;
		private const ButtonAlignment defaultDropDownButtonAlignment = ButtonAlignment.Right;
		private const ButtonAlignment defaultSpinButtonAlignment = ButtonAlignment.Right;
		private const ButtonDisplayStyle defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private const ButtonDisplayStyle defaultSpinButtonDisplayStyle = ButtonDisplayStyle.Never;
		private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const MaskMode defaultDataMode = MaskMode.Raw;
		private const MaskMode defaultDisplayMode = MaskMode.IncludeBoth;
		private const MaskMode defaultClipMode = MaskMode.IncludeLiterals;
		private const UIElementButtonStyle defaultButtonStyle = UIElementButtonStyle.Default;
		private const DropDownListAlignment defaultDropDownCalendarAlignment = DropDownListAlignment.Left;
		private const bool defaultNullable = true;
		private const char defaultPromptChar = '_';
		private const AutoFillDate defaultAutoFillDate = AutoFillDate.None;
		private const AutoFillTime defaultAutoFillTime = AutoFillTime.None;
		internal const int defaultTextPadding = 4;

		#endregion //Constants

		#region Private Vars

		private UltraLicense license;
		private DateTime minDate;
		private DateTime maxDate;

		private UIElement			   mainElement;

		private DateTimeEditorOwner embeddableOwner;

		// Button Style / Border Style
		private UIElementBorderStyle     borderStyle = defaultBorderStyle;

		// Allocated on demand through the SubObjectPropChangeHandler property.
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		
		// Allocated on demand through the PropertyChangedHandler property.
		private PropertyChangedEventHandler propChangedEventHandler;

		private EmbeddableElementDisplayStyle displayStyle = defaultDisplayStyle;

		// Masked Edit data
		private MaskMode dataMode = defaultDataMode;
		private string inputMask = null;
		private IFormatProvider formatProvider = null;
		private string formatString = null;

		// Appearance by reference data
		private AppearanceHolder controlAppearance;
		private AppearanceHolder buttonAppearance;
		private AppearanceHolder dropdownAppearance;

		// Button Alignment
		private ButtonAlignment dropDownButtonAlignment = defaultDropDownButtonAlignment;
		private ButtonAlignment spinButtonAlignment = defaultSpinButtonAlignment;

		// Button Display Style
		private ButtonDisplayStyle spinButtonDisplayStyle = defaultSpinButtonDisplayStyle;

		// Button Style
		private UIElementButtonStyle buttonStyle = defaultButtonStyle;

		// Editors
		protected EmbeddableEditorBase embeddableEditor;
		protected EmbeddableEditorBase embeddableEditorCopy;

		// A reference to the form the control is in. This is used to repaint the control
		// when the form gets the focus
		private Form parentForm = null;

		// SpinAndDropDown
		private DateTimeIncrement dateTimeIncrement;

		// DropDown style
        private const DropDownStyle defaultDropDownStyle = DropDownStyle.DropDown;
		private DropDownStyle dropdownStyle = defaultDropDownStyle;

		// SpinButtonIntervalSettings
		private SpinButtonIntervalSettings spinButtonIntervalSettings;

		// Used by the NullTextAppearance property
		private AppearanceHolder controlNullTextAppearance;
        #endregion //Private Vars

        #region Events

        private static readonly object EVENT_VALUECHANGED = new object(); 
        private static readonly object EVENT_BEFOREDROPDOWN = new object();
        private static readonly object EVENT_AFTERDROPDOWN = new object();
        private static readonly object EVENT_AFTERCLOSEUP = new object();
        private static readonly object EVENT_BEFOREENTEREDITMODE = new object();
        private static readonly object EVENT_BEFOREEXITEDITMODE = new object();
        private static readonly object EVENT_AFTERENTEREDITMODE = new object();
        private static readonly object EVENT_AFTEREXITEDITMODE = new object();

        /// <summary>
        /// Event is fired when the Value property changes.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_ValueChanged")]
        public event EventHandler ValueChanged
        {
            add
            {
                Events.AddHandler(EVENT_VALUECHANGED, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_VALUECHANGED, value);
            }
        }

        /// <summary>
        /// Event is fired when dropdown is about to occur.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_BeforeDropDown")]
        public event CancelEventHandler BeforeDropDown
        {
            add
            {
                Events.AddHandler(EVENT_BEFOREDROPDOWN, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_BEFOREDROPDOWN, value);
            }
        }

        /// <summary>
        /// Event is fired after the dropdown has been displayed.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterDropDown")]
        public event EventHandler AfterDropDown
        {
            add
            {
                Events.AddHandler(EVENT_AFTERDROPDOWN, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_AFTERDROPDOWN, value);
            }
        }

        /// <summary>
        /// Event is fired after the dropdown is closed.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterCloseUp")]
        public event EventHandler AfterCloseUp
        {
            add
            {
                Events.AddHandler(EVENT_AFTERCLOSEUP, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_AFTERCLOSEUP, value);
            }
        }

        /// <summary>
        /// Event is fired before edit mode is entered.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_BeforeEnterEditMode")]
        public event CancelEventHandler BeforeEnterEditMode
        {
            add
            {
                Events.AddHandler(EVENT_BEFOREENTEREDITMODE, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_BEFOREENTEREDITMODE, value);
            }
        }

        /// <summary>
        /// Event is fired before edit mode is exited.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_BeforeExitEditMode")]
        public event BeforeExitEditModeEventHandler BeforeExitEditMode
        {
            add
            {
                Events.AddHandler(EVENT_BEFOREEXITEDITMODE, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_BEFOREEXITEDITMODE, value);
            }
        }

        /// <summary>
        /// Event is fired after edit mode is entered.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterEnterEditMode")]
        public event EventHandler AfterEnterEditMode
        {
            add
            {
                Events.AddHandler(EVENT_AFTERENTEREDITMODE, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_AFTERENTEREDITMODE, value);
            }
        }

        /// <summary>
        /// Event is fired after edit mode is exited.
        /// AfterExitEditMode is a notification event, and doesn't allow any action to be cancelled.
        /// </summary>
        [ LocalizedDescription("LD_UltraDateTimeEditor_E_AfterExitEditMode")]
        public event EventHandler AfterExitEditMode
        {
            add
            {
                Events.AddHandler(EVENT_AFTEREXITEDITMODE, value);
            }
            remove
            {
                Events.RemoveHandler(EVENT_AFTEREXITEDITMODE, value);
            }
        }

        #endregion //Events
        
        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the UltraDateTimeEditor class
        /// </summary>
        public UltraDateTimeEditor()
		{
            try
            {
                // A missing license file is tolerated, and the license then stays null.
                this.license = LicenseManager.Validate( typeof(UltraDateTimeEditor), this ) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }
            this.TabNavigation = this.DefaultTabNavigation;

			this.SetStyle(ControlStyles.Selectable, true);

			this.minDate = this.defaultMinDate;
			this.maxDate = this.defaultMaxDate;
			// The range is set before the default date is taken, since DefaultDateTime depends on
			// MinDate and MaxDate.
			DateTime newVal = this.DefaultDateTime;
			
			this.dateTime = newVal;
			this.controlValue = this.dateTime;

			this.mainElement = new UltraDateTimeEditorUIElement( this );
		
			// create the embeddable owner and editors
			//

			this.embeddableOwner = new DateTimeEditorOwner(this);

			// All editor events are relayed through cached delegates, so the same instances can
			// later be removed.
			this.DateTimeEditor.ValueChanged += this.ValueChangedEventHandler;
			this.DateTimeEditor.BeforeDropDown += this.BeforeDropDownEventHandler;
			this.DateTimeEditor.AfterCloseUp += this.AfterCloseUpEventHandler;
			this.DateTimeEditor.AfterDropDown += this.AfterDropDownEventHandler;
			this.DateTimeEditor.BeforeEnterEditMode += this.BeforeEnterEditModeEventHandler;
			this.DateTimeEditor.BeforeExitEditMode += this.BeforeExitEditModeEventHandler;
			this.DateTimeEditor.AfterEnterEditMode += this.AfterEnterEditModeEventHandler;
			this.DateTimeEditor.AfterExitEditMode += this.AfterExitEditModeEventHandler;
			this.DateTimeEditor.KeyDown += this.EditorKeyDownEventHandler;
			this.DateTimeEditor.KeyPress += this.EditorKeyPressEventHandler;
			this.DateTimeEditor.KeyUp += this.EditorKeyUpEventHandler;

			
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}
		#endregion //Constructor/Destructor

		#region UIElement

		/// <summary>
		/// Element that represents the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				return this.mainElement as ControlUIElementBase;
			}
		}

		#endregion // UIElement

		#region Editor
 
		/// <summary>
		/// The embedded DateTimeEditor.
		/// </summary>
		protected internal virtual DateTimeEditor DateTimeEditor
		{
			get
			{
				// The editor is created on first access, but never while disposing, so a late
				// access during teardown returns null instead of creating an editor.
				if ( null == this.embeddableEditor && !this.Disposing )
				{
					this.embeddableEditor = new DateTimeEditor();

					// set defaults
					//
					this.DateTimeEditor.TabNavigation = this.TabNavigation;

					// allow baseclass to initialize the editor
					//
					base.OnEditorCreated( this.embeddableEditor, true );
				}

				return this.embeddableEditor as DateTimeEditor;
			}
		}
 
		/// <summary>
		/// The embedded DateTimeEditor used for rendering and hit-tests.
		/// </summary>
		protected internal virtual DateTimeEditor DateTimeEditorCopy
		{
			get 
			{
				// The copy is used for rendering and hit-testing, separate from the editor that
				// does the actual editing. It is cloned from the main editor on first use, so
				// settings made on the main editor before that point are carried over. Later
				// changes must be applied to both editors, guarded by HasExternalEditor.
				if (this.Disposing)
					return null;

				if ( this.embeddableEditorCopy == null )
				{
					// This clone is created only when the copy is first needed.
					this.embeddableEditorCopy = this.DateTimeEditor.Clone(this.Owner) as DateTimeEditor;

					// allow baseclass to initialize the editor
					//
					this.OnEditorCreated( this.embeddableEditorCopy, false );
				}
				return this.embeddableEditorCopy as DateTimeEditor;
			}
		}
		#endregion // Editor
		
		#region Owner
		/// <summary>
		/// Returns the embeddable editor owner object associated with the associated control
		/// </summary>
		internal DateTimeEditorOwner Owner
		{
			get 
			{ 
				if ( this.embeddableOwner == null )
					this.embeddableOwner = new DateTimeEditorOwner(this);

				return this.embeddableOwner; 
			}
		}

		/// <summary>
		/// EmbeddableEditorOwner factory method.
		/// </summary>
		/// <returns>The embeddable editor owner of the control.</returns>
		protected internal override EmbeddableEditorOwnerBase GetOwner()
		{
			return this.Owner;
		}
		#endregion // Owner

		#region Min/Max Dates

		/// <summary>
		/// The minimum date that can be displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_MinDate")]
		[ LocalizedCategory("LC_Behavior")]
		public DateTime MinDate 
		{ 
			get
			{
				return this.minDate; 
			}
			set
			{
				if ( this.minDate != value )
				{
					// The check against MaxDate runs first, so MinDate must stay strictly below
					// MaxDate. Setting both limits to the same day is impossible. To widen the
					// range upward, raise MaxDate first.
					if (value >= this.MaxDate)
						throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_MinDate"));
                    // 1753-01-01 is the lowest accepted date. The current value is not re-checked
                    // against the new limit.
                    if (value < this.defaultMinDate)
                        throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_DateOutOfRange"));
					   
					this.minDate = value;

					// notify the UI element that the display text may change
					//
					this.NotifyPropChange(PropertyID.MinDate);	
				}
			}
		}
		/// <summary>
		/// The maximum date that can be displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_MaxDate")]
		[ LocalizedCategory("LC_Behavior")]
		public DateTime MaxDate  
		{ 
			get
			{
				return this.maxDate; 
			}
			set
			{
				if ( this.maxDate != value )
				{
                    // MaxDate must stay strictly above MinDate and may not go past 9998-12-31.
                    if (value <= this.MinDate)
					    throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_MaxDate"));
                    if (value > this.defaultMaxDate)
                        throw new Exception(SR.GetString("LER_UltraDateTimeEditor_Exception_DateOutOfRange"));
					   
					this.maxDate = value;

					// notify the UI element that the display text may change
					//
					this.NotifyPropChange(PropertyID.MaxDate);	
				}
			}
		}
		#endregion // Min/Max Dates


		#region ButtonDisplayStyles

		/// <summary>
		/// The display style of the dropdown button.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownButtonDisplayStyle")]
		[ LocalizedCategory("LC_Appearance")]
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropDownButtonDisplayStyle;
			}
			set
			{
				if (this.dropDownButtonDisplayStyle != value)
				{
					this.dropDownButtonDisplayStyle = value;
						
					// Set the Editors first so autosize will pick up the right size
					//
					this.DateTimeEditor.DropDownButtonDisplayStyle = this.dropDownButtonDisplayStyle;

					// Also set the copy editor
					//

					if (this.HasExternalEditor)
						this.DateTimeEditorCopy.DropDownButtonDisplayStyle = this.dropDownButtonDisplayStyle;

					// Redo the layout
					//

					this.mainElement.DirtyChildElements( true );
                    
					this.NotifyPropChange( PropertyID.DropDownButtonDisplayStyle );	
				}
			}
		}

		/// <summary>
		/// The display style of the spin button.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_SpinButtonDisplayStyle")]
		[ LocalizedCategory("LC_Appearance")]
		public ButtonDisplayStyle SpinButtonDisplayStyle
		{
			get
			{
				return this.spinButtonDisplayStyle;
			}
			set
			{
				if (this.spinButtonDisplayStyle != value)
				{
					this.spinButtonDisplayStyle = value;
						
					// Set the Editors first so autosize will pick up the right size
					//
                    this.DateTimeEditor.SetSpinButtonDisplayStyle(value);

					// Also set the copy editor
					//

					if (this.HasExternalEditor)
						this.DateTimeEditorCopy.SetSpinButtonDisplayStyle(value);

					// Redo the layout
					//

					this.mainElement.DirtyChildElements( true );
                    
					this.NotifyPropChange( PropertyID.SpinButtonDisplayStyle );	
				}
			}
		}
		#endregion // ButtonDisplayStyles

		#region ButtonStyle

		/// <summary>
		/// Border style of the dropdown button and the spinner buttons.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_ButtonStyle")]
		[ LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if (this.buttonStyle != value)
				{
					this.buttonStyle = value;

					// Reset the UI element structure to account for the change in the button style
					//
					this.mainElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ButtonStyle );	
				}
			}
		}

		#endregion 	// ButtonStyle

		#region ButtonAlignment

		/// <summary>
		/// Gets/sets the dropdown button alignment.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownButtonAlignment")]
		[ LocalizedCategory("LC_Appearance")]
		public ButtonAlignment DropDownButtonAlignment
		{
			get
			{
				return this.dropDownButtonAlignment;
			}
			set
			{
				if (this.dropDownButtonAlignment != value)
				{
					this.dropDownButtonAlignment = value;

					// Set the Editors first so autosize will 
					// pick up the correct size
					//
					this.DateTimeEditor.DropDownButtonAlignment = this.dropDownButtonAlignment;

					//if copy editor is hooked up then set that too
					if (this.HasExternalEditor)
						this.DateTimeEditorCopy.DropDownButtonAlignment = this.dropDownButtonAlignment;

					this.mainElement.DirtyChildElements( true );
                    
					this.NotifyPropChange( PropertyID.DropDownButtonAlignment );	
				}
			}
		}

		/// <summary>
		/// Gets/sets the spin button alignment.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_SpinButtonAlignment")]
		[ LocalizedCategory("LC_Appearance")]
		public ButtonAlignment SpinButtonAlignment
		{
			get
			{
				return this.spinButtonAlignment;
			}
			set
			{
				if (this.spinButtonAlignment != value)
				{
					this.spinButtonAlignment = value;

					// Set the Editors first so autosize will pick up the
					// correct size
					//
					this.DateTimeEditor.SpinButtonAlignment = this.spinButtonAlignment;

					//set the copy editor too
					//
					if (this.HasExternalEditor)
						this.DateTimeEditorCopy.SpinButtonAlignment = this.spinButtonAlignment;

					// Redo the layout
					//
					this.mainElement.DirtyChildElements( true );
                    
					this.NotifyPropChange( PropertyID.SpinButtonAlignment );	
				}
			}
		}

		#endregion ButtonAlignment

		#region UIElement

		/// <summary>
		/// The UI element.
		/// </summary>
		[ Browsable( false ) ]
		public UltraDateTimeEditorUIElement UIElement
		{
			get
			{
				return this.mainElement as UltraDateTimeEditorUIElement;
			}
		}

		#endregion UIElement

		#region DisplayStyle

		/// <summary>
		/// The display style of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_DisplayStyle")]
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
					this.displayStyle = value;
					// Dirty the cached values.
					// 
					StyleUtils.DirtyCachedPropertyVals( this );

					this.AutoSizeControl();

					this.NotifyPropChange( PropertyID.DisplayStyle );
				}
			}
		}
		#endregion DisplayStyle

		#region Masked Edit Properties

		#region MaskInput
		/// <summary>
		/// The input mask the user must conform to when editing.
		/// </summary>

		[ LocalizedDescription("LD_UltraDateTimeEditor_P_MaskInput")]
		[ LocalizedCategory("LC_Behavior")]
		[ Editor( typeof( Infragistics.Win.MaskUITypeEditor ), typeof( UITypeEditor ) ) ]
		[ TypeConverter( typeof( Infragistics.Win.MaskTypeConverter ) ) ]
		public string MaskInput
		{
			get
			{
				return this.inputMask;
			}
			set
			{
				if ( value != this.inputMask )
				{
					this.inputMask = value;
					this.mainElement.DirtyChildElements( );

					this.NotifyPropChange( PropertyID.MaskInput );
				}
			}
		}
		#endregion //MaskInput

		#region MaskDataMode

        /// <summary>
        /// Obsolete. The level of formatting of the data.
        /// </summary>
		[ Browsable(false) ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Obsolete( "This property is no longer supported and will be removed in a future version of control.", false) ]
        public MaskMode MaskDataMode
        {
            get
            {
                return this.dataMode;
            }
            set
            {
                if ( this.dataMode != value )
                {
                    this.dataMode = value;
                    this.mainElement.DirtyChildElements( );

                    this.NotifyPropChange( PropertyID.MaskDataMode );
                }
            }
        }

        #endregion //MaskDataMode

        #region MaskDisplayMode
        /// <summary>
        /// Mask mode for display.
        /// </summary>

        [ LocalizedDescription("LD_UltraDateTimeEditor_P_MaskDisplayMode")]
        [ LocalizedCategory("LC_Behavior")]
        public MaskMode MaskDisplayMode
        {
            get
            {
                return this.displayMode;
            }
            set
            {
                if ( this.displayMode != value )
                {
                    this.displayMode = value;
                    this.mainElement.DirtyChildElements( );

                    this.NotifyPropChange( PropertyID.MaskDisplayMode );
                }
            }
        }

        #endregion //MaskDisplayMode

		#region MaskClipMode

		/// <summary>
		/// The level of formatting which is stored in the Value property.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_MaskClipMode")]
		[ LocalizedCategory("LC_Behavior")]
		public MaskMode MaskClipMode
		{
			get
			{
				return this.clipMode;
			}
			set
			{
				if ( this.clipMode != value )
				{
					this.clipMode = value;
					this.mainElement.DirtyChildElements( );

					this.NotifyPropChange( PropertyID.MaskClipMode );
				}
			}
		}
		#endregion //MaskClipMode

		#endregion //Masked Edit Properties

		#region FormatProvider

		/// <summary>
		/// Gets/sets the format provider.  Equivalent to the MaskedEdit editor's
		/// FormatProvider property.  This property takes precedence over the regional 
		/// settings in WinForms 'International Settings' in the host OS's Control Panel.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_FormatProvider")]
		[ LocalizedCategory("LC_Behavior")]
		[ Editor( typeof( Infragistics.Win.FormatProviderEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		[ TypeConverter( typeof( Infragistics.Win.FormatProviderTypeConverter ) ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public IFormatProvider FormatProvider
		{
			get
			{
				return this.formatProvider;
			}
			set
			{
				if ( this.formatProvider != value )
				{
					this.formatProvider = value;
					this.mainElement.DirtyChildElements( );

					this.NotifyPropChange( PropertyID.FormatProvider );
				}
			}
		}

		#endregion //FormatProvider

        #region FormatString

	    /// <summary>
		/// Gets/sets the format string.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_FormatString")]
		[ LocalizedCategory("LC_Behavior")]
		public string FormatString
		{
			get
			{
				return this.formatString;
			}
			set
			{
				if ( this.formatString != value )
				{
					this.formatString = value;
					this.mainElement.DirtyChildElements( );

					this.NotifyPropChange( PropertyID.FormatString );
				}
			}
		}

		#endregion //FormatString

		#region DefaultSize

		/// <summary>
		/// Gets the default size of the control.
		/// </summary>
		[ Browsable( false ) ]
		protected override Size DefaultSize
		{
			get
			{
				return new Size( EditorWithTextDropDownControlBase.defaultDropDownBasedControlWidth, EditorWithTextDropDownControlBase.defaultDropDownBasedControlHeight );
			}
		}

		#endregion //DefaultSize

        #region BorderStyle

        /// <summary>
        /// Specifies the style of the border.
        /// </summary>
        /// <value>Determines the border style for a Windows-based editor.</value>
        /// <remarks>
        /// <para  class="body">You can set the BorderStyle property of the control at design time or run-time.
		/// To set this property at design time, open the property in the Properties window and select the border style you want to
		/// use.</para>
		/// <para  class="body">To set the border style at run time, select an option from the BorderStyle enumeration values. </para>
	    /// </remarks>
        [ LocalizedDescription("LD_UltraDateTimeEditor_P_BorderStyle")]
        [ LocalizedCategory("LC_Appearance")]
        public UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }
            set
            {
                if (value != this.borderStyle)
                {
                    this.borderStyle = value;

                    this.NotifyPropChange( PropertyID.BorderStyle );	
                }
            }
        }
        #endregion //BorderStyle

        #region Value

		/// <summary>
		/// The date as a string.  
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_Value")]
		[ LocalizedCategory("LC_Data")]
		[ TypeConverter(typeof(System.ComponentModel.StringConverter)) ]
		[Bindable(true)]
		public object Value
		{
			get
			{
				if ( this.controlValue == null || this.controlValue == System.DBNull.Value )
					return null;

				return this.DateTime;
			}
			set
			{
				// While editing, the value goes straight to the editor. The editor's own
				// ValueChanged then drives OnValueChanged, so no event is raised here.
				if ( this.DateTimeEditor.IsInEditMode )
				{
					this.DateTimeEditor.Value = value;
					this.controlValue = value;
				}				
				else
				{
					// Check for validity here
					bool fireEvent = true;

					// Outside edit mode, data filtering is applied before the comparison. An
					// unchanged value therefore does nothing: no event fires and nothing is
					// repainted.
					value = this.DateTimeEditor.GetDataFilteredDestinationValue( value, ConversionDirection.EditorToOwner, this.Owner, this );

					if ( !object.Equals(value, this.controlValue ))
					{
						// After a programmatic change, the next focus selects all the text.
						this.selectAllInGotFocus = true;

                        // The value is boxed to object so that comparing with DBNull.Value is a
                        // reference comparison against the singleton.
                        if (value == null || value == (object)System.DBNull.Value)
						{
							// A null or DBNull value on a non-nullable control throws.
							// controlValue is left unchanged.
							if ( !this.Nullable )
							{
								throw new Exception( SR.GetString("LER_UltraDateTimeEditor_Exception_ValueNotNullable") );
							}

							this.controlValue = value;
							this.NotifyPropChange( PropertyID.Value );
						}
						else
						{
							// A DateTime outside MinDate..MaxDate throws from InternalSetDateTime
							// before controlValue is updated.
							if (value is DateTime)
							{
								this.InternalSetDateTime((DateTime)value);
								this.controlValue = this.dateTime;
								this.NotifyPropChange( PropertyID.Value );
							}

							// Strings are parsed with FormatProvider. An empty string on a
							// nullable control is re-entered as null. A string that fails to parse
							// keeps the old value and suppresses ValueChanged.
							if (value is string)
							{
								if ( ((string)value).Length == 0 && this.nullable)
								{
									this.Value = null;
									return;
								}
								else
								{
									DateTime newVal = this.dateTime;
									try
									{
										newVal = System.DateTime.Parse( (string)value, FormatProvider );
									}
									catch
									{
										fireEvent = false;
									}
									if ( fireEvent )
									{
										this.InternalSetDateTime(newVal);
										this.controlValue = this.dateTime;

										this.NotifyPropChange( PropertyID.Value );
									}
								}
							}
						}

						// The edit-mode check is repeated here because a handler run during this
						// setter could have changed edit mode.
						if ( fireEvent && !this.DateTimeEditor.IsInEditMode )
							this.OnValueChanged( EventArgs.Empty );

						if ( this.mainElement != null )
						{
							this.mainElement.DirtyChildElements( true );

							// Call Update so the currently dropped calendar gets updated to show
							// the correct datetime.
							// 
							this.Update( );
						}
					}
				}
			}
		}

		#endregion //Value

		#region DateTime

		/// <summary>
		/// The date and time value of the control.
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_DateTime")]
		[ LocalizedCategory("LC_Data")]
		[Bindable(true)]
		public DateTime DateTime
		{
			get
			{
				// A null value on a nullable control reports MinDate rather than the stale
				// dateTime. A non-nullable control always reports dateTime.
				if ( this.controlValue == null || this.controlValue == System.DBNull.Value )
				{
					if ( this.Nullable )
						return this.MinDate;
				}

				return this.dateTime;
			}
			set
			{
				if ( this.DateTimeEditor.IsInEditMode )
					this.DateTimeEditor.Value = value;

				// The null check lets assigning the same date still clear a null value and raise
				// ValueChanged.
				if ( this.dateTime != value || this.controlValue == null )
				{
					// The range check happens before any state is changed, so an out-of-range
					// value leaves the control untouched.
					if ( value < this.minDate || value > this.maxDate )
						throw new ArgumentException( SR.GetString( "LE_V2_Exception_5" ) );

					this.InternalSetDateTime( value );
					this.controlValue = this.dateTime;

					if ( this.mainElement != null )
					{
						this.mainElement.DirtyChildElements( true );
						this.Update( );
					}

					if ( !this.DateTimeEditor.IsInEditMode )
						this.FireValueChanged( new EventArgs() );

					this.NotifyPropChange( PropertyID.DateTime );
				}
			}
		}

		#endregion //DateTime

		#region Nullable

        /// <summary>
        /// Indicates whether a null value is allowed as a valid entry.
        /// </summary>
        /// <value>
		/// Determines whether the control allows 'null' as a valid value. 
		/// </value>
		/// <remarks>
		/// <para class="body">Set the <b>Nullable</b> property to <b>true</b> to allow <b>Null</b> as a valid value.</para>
        /// </remarks>
        [ LocalizedDescription("LD_UltraNumericEditor_P_Nullable")]
        [ LocalizedCategory("LC_Behavior")]
        public bool Nullable
        {
            get
            {
                return this.nullable;
            }
            set
            {
                if (value != this.nullable)
                {
                    this.nullable = value;

					// Turning Nullable off replaces a null value with the retained dateTime, so
					// Value is never null afterwards.
					if ( !this.nullable )
						this.controlValue = this.dateTime;
                    
					this.mainElement.DirtyChildElements( true );

                    this.NotifyPropChange( PropertyID.Nullable );	
                }
            }
        }

		#endregion //Nullable

        #region NullText

        /// <summary>
        /// The string to display when there is no value and the control does not have focus.
        /// </summary>
        /// <remarks>
        /// This string will be displayed instead of the Value when the control does not have focus and Value is null.
        /// </remarks>
		[ LocalizedDescription("LD_UltraNumericEditor_P_NullText")]
        [ LocalizedCategory("LC_Appearance")]
        public string NullText
        {
            get
            {
                return this.nullText;
            }
            set
            {
                if (value != this.nullText)
                {
                    this.nullText = value;

                    this.NotifyPropChange( PropertyID.NullText );	
                }
            }
        }
        #endregion //NullText

		#region PromptChar
		/// <summary>
		/// The char that represents a character that still needs to be filled in.  
		/// </summary>
		[ LocalizedDescription("LD_UltraDateTimeEditor_P_PromptChar")]
		[ LocalizedCategory("Appearance")]
		public char PromptChar 
		{ 
			get
			{
				return this.promptChar; 
			}
			set
			{
				if ( this.promptChar != value )
				{
					// A null character is stored as a space before the prompt character is
					// validated.
					if ( value == '\0' )
						value = ' ';

					if ( ! EditorWithMask.IsValidPromptChar( value ) )
						throw new Exception( SR.GetString( "LE_V2_Exception_16" ) );

					this.promptChar = value; 

					this.UIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.PromptChar );
				}
			}
		}

		#endregion //PromptChar

        #region IsInEditMode

        /// <summary>
        /// Indicates whether the editor is in edit mode.
        /// </summary>
        [Browsable( false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]	
		public bool IsInEditMode 
        { 
            get
            {
                // The editor is never in edit mode at design time
                return this.IsDesignMode
                    ? false
                    : this.DateTimeEditor.IsInEditMode;
            }
        }    

		#endregion  IsInEditMode

		#region Editor

		/// <summary>
		/// The embedded editor.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual EmbeddableEditorBase Editor
		{
			get
			{
				return this.DateTimeEditor;
			}
		}
		#endregion Editor

		#region Invalid Text

		#region InvalidTextBehavior

		private InvalidTextBehavior invalidTextBehavior = InvalidTextBehavior.RevertToLastValidValue;
		private const InvalidTextBehavior defaultInvalidTextBehavior = InvalidTextBehavior.RevertToLastValidValue;
		/// <summary>
		/// Returns or sets the InvalidTextBehavior which controls how the UltraDateTimeEditor will handle
		/// invalid text.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_InvalidTextBehavior")]
		public InvalidTextBehavior InvalidTextBehavior
		{
			get
			{
				return this.invalidTextBehavior;
			}
			set
			{
				if ( value != this.invalidTextBehavior )
				{
					this.invalidTextBehavior = value;
				
					this.NotifyPropChange( PropertyID.InvalidTextBehavior );
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="InvalidTextBehavior"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeInvalidTextBehavior()
		{
			return this.invalidTextBehavior != InvalidTextBehavior.RevertToLastValidValue;
		}

		/// <summary>
		/// Resets the <see cref="InvalidTextBehavior"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInvalidTextBehavior()
		{
			this.invalidTextBehavior = InvalidTextBehavior.RevertToLastValidValue;
		}

		#endregion //InvalidTextBehavior

		#region AutoFillDate

		/// <summary>
		/// Gets/sets the behavior of the AutoFillDate function.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_AutoFillDate")]
		public AutoFillDate AutoFillDate
		{
			get
			{
				return this.DateTimeEditor.AutoFillDate;
			}
			set
			{
				if (this.DateTimeEditor.AutoFillDate != value)
				{
					if (!Enum.IsDefined(typeof(AutoFillDate), value))
						throw new System.ComponentModel.InvalidEnumArgumentException( "AutoFillDate", (int)value, typeof(AutoFillDate) );
				
					this.DateTimeEditor.AutoFillDate = value;

					if (this.HasExternalEditor)
						this.DateTimeEditorCopy.AutoFillDate = value;
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="AutoFillDate"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeAutoFillDate()
		{
			return this.AutoFillDate != defaultAutoFillDate;
		}

		/// <summary>
		/// Resets the <see cref="AutoFillDate"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoFillDate()
		{
			this.AutoFillDate = defaultAutoFillDate;
		}

		#endregion //AutoFillDate

		#region AutoFillTime

		/// <summary>
		/// Gets/sets the rounding mode for AutoFillTime.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_AutoFillTime")]
		public AutoFillTime AutoFillTime
		{
			get
			{
				return this.DateTimeEditor.AutoFillTime;
			}
			set
			{
				if (this.DateTimeEditor.AutoFillTime != value)
				{
					if (!Enum.IsDefined(typeof(AutoFillTime), value))
						throw new System.ComponentModel.InvalidEnumArgumentException( "AutoFillTime", (int)value, typeof(AutoFillTime) );
				
					this.DateTimeEditor.AutoFillTime = value;

					if (this.HasExternalEditor)
						this.DateTimeEditorCopy.AutoFillTime = value;
				}
			}
		}

		/// <summary>
		/// Determines whether the <see cref="AutoFillTime"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeAutoFillTime()
		{
			return this.AutoFillTime != defaultAutoFillTime;
		}

		/// <summary>
		/// Resets the <see cref="AutoFillTime"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoFillTime()
		{
			this.AutoFillTime = defaultAutoFillTime;
		}

		#endregion //AutoFillTime

		#endregion //Invalid Text

        #region BackColorInternal

        /// <summary>
        /// Gets or sets of the background color for the control.
        /// </summary>
        [ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DefaultValue( typeof( Color ), "" ) ]
		[ DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible ) ]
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

		private Color backColorInternal = Color.Empty;

        #endregion // BackColorInternal

        #region Methods

		/// <summary>
		/// Drops down the calendar dropdown.
		/// </summary>
		/// <returns>True if ui element found for editor and the dropdown succeeded.</returns>
		public bool DropDown() 
		{
			// Since dropping down will enter edit mode, we need to focus the control
			// so focus isn't forced from the embedded editor to the control.
			//
			this.Focus();

			// Make sure we're in edit mode.
			//
			if ( !this.DateTimeEditor.IsInEditMode )
				return false;

			return this.DateTimeEditor.DropDown();
		}

		/// <summary>
		/// Closes the dropdown calendar.
		/// </summary>
		public void CloseUp()
		{
			// Make sure we're in edit mode.
			//
			if ( !this.DateTimeEditor.IsInEditMode )
				return;

			this.DateTimeEditor.CloseUp();
		}
		#endregion Methods

		#region IProvidesEmbeddableEditor Members

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get 
			{ 
				return this.DateTimeEditorCopy;
			}
		}
		#endregion

		#region HookParentForm/UnhookParentForm

		private void HookParentForm()
		{
			// Any earlier form is unhooked first, so re-parenting never leaves handlers on two
			// forms.
			this.UnhookParentForm();

			if (this.Disposing || this.IsDisposed)
				return;

			Form form = TextEditorControlBase.GetParentForm(this);
			if ( null != form )
			{
				this.parentForm = form;
				form.Activated += new EventHandler(this.OnFormActivate);
				form.Deactivate += new EventHandler(this.OnFormDeactivate);
				// When the form is disposed, the control unhooks itself so it does not keep
				// handlers on a dead form.
				form.Disposed += new EventHandler(this.OnFormDisposed);
			}
		}

		private void UnhookParentForm()
		{
			if ( this.parentForm != null )
			{
				this.parentForm.Activated -= new EventHandler(this.OnFormActivate);
				this.parentForm.Deactivate -= new EventHandler(this.OnFormDeactivate);
				this.parentForm.Disposed -= new EventHandler(this.OnFormDisposed);

				this.parentForm = null;
			}
		}
		#endregion // HookParentForm/UnhookParentForm

		#region OnCreateControl
		/// <summary>
		/// Handles the OnCreateControl event
		/// </summary>
		protected override void OnCreateControl()
		{
            // Subscribes to PropertyChanged once the control is created. Dispose removes this
            // subscription.
            this.PropertyChanged += this.PropertyChangedHandler;

			this.AutoSizeControl();
			
			this.HookParentForm();

			base.OnCreateControl();

			// BackColor is synced after base.OnCreateControl, once styling can resolve.
			this.SyncBackColor();
		}
		#endregion OnCreateControl
		
		#region Dispose(bool)
		/// <summary>
		/// Releases the resources created by this control.
		/// </summary>
		/// <param name="disposing">Indicates whether the object is disposing and therefore released all managed resources.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// The form is unhooked and the interval settings are detached before the editors
				// are disposed, so no handler can reach a disposed editor.
				this.UnhookParentForm( );

                if (null != this.spinButtonIntervalSettings)
                {
                    this.spinButtonIntervalSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                    this.spinButtonIntervalSettings = null;
                }

				if ( null != this.embeddableEditor && !this.embeddableEditor.Disposed )
					this.embeddableEditor.Dispose(); 

				if ( null != this.embeddableEditorCopy && !this.embeddableEditorCopy.Disposed )
					this.embeddableEditorCopy.Dispose(); 

				// Unhook from the elements
				// 
				if ( !this.mainElement.Disposed )
					this.mainElement.Dispose();

                // The cached handler is cleared so a later access builds a new delegate.
                this.PropertyChanged -= this.PropertyChangedHandler;
                this.propChangedEventHandler = null;

				base.Dispose(disposing);
			}
		}
		#endregion Dispose

		#region OnPaint
		/// <summary>
		/// Handles the OnPaint event
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);

			if ( this.firstDraw )
			{
				this.firstDraw = false;
				// AlwaysInEditMode takes effect on the first paint, once the element tree exists.
				if ( this.AlwaysInEditMode && !this.DateTimeEditor.IsInEditMode )
					this.EnterEditMode();
			}
		}
		#endregion OnPaint
		
		#region InternalIsInputKey

        internal bool InternalIsInputKey( Keys keyData )
        {
            return this.IsInputKey( keyData );
        }

		#endregion // InternalIsInputKey

		#region IsInputKey
		/// <summary>
		/// Used to preprocess input keys.
		/// </summary>
		/// <param name="keyData">One of the <b>Keys</b> values that represents the key to process.</param>
		/// <returns>true if the specified key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			// Tab and Shift-Tab are handled by the control while the standard dropdown is dropped down
			if( this.DropDownStyle == DropDownStyle.DropDown && this.DateTimeEditor.IsDroppedDown )
			{
				// While the standard dropdown is open, Tab and Shift+Tab are kept by this control
				// so the dropdown handling can close it first.
				if ( keyData == Keys.Tab || keyData == (Keys.Tab | Keys.Shift) )
					return true;
			}

		    return this.DateTimeEditor.IsInputKey(keyData);
		} 
		#endregion // IsInputKey
		
		#region IsInputChar
		/// <summary>
		/// Defines whether the character is an input character that the control recognizes.
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>false if the Alt key is pressed; otherwise, true.</returns>
		protected override bool IsInputChar(char charCode)
		{
			// Characters typed with Alt held are left for menu mnemonics.
			if ( (System.Windows.Forms.Control.ModifierKeys & Keys.Alt) == Keys.Alt )
				return false;

			return true;
		}
		#endregion IsInputChar

		#region OnGotFocus

		/// <summary>
		/// Called when the control receives input focus.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			if ( !this.DateTimeEditor.IsInEditMode )
			{
				DateTimeEditorUIElement editorElement = mainElement.GetDescendant(typeof(DateTimeEditorUIElement)) as DateTimeEditorUIElement;
				if (editorElement != null)
					this.DateTimeEditor.EnterEditMode(editorElement);
			}

			base.OnGotFocus (e);
		}

		#endregion // OnGotFocus

		#region OnEnter

		/// <summary>
		/// Called when the control is about to become the ActiveControl.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			// Entering the control clears its own pending cancelled-exit marker. Another control's
			// marker is left alone.
			if ( EmbeddableEditorBase.pendingCanceledEditModeControl == this )
				EmbeddableEditorBase.pendingCanceledEditModeControl = null;

			// The elements are rebuilt synchronously so that the editor element exists when edit
			// mode is entered.
			this.mainElement.DirtyChildElements(true);
			this.mainElement.VerifyChildElements(true);

            // If no child elements were produced, a paint is forced, and edit mode is entered only
            // if the editor element can then be found.
            if (this.mainElement.ChildElements.Count == 0)
            {
                this.Update();
            }

			DateTimeEditorUIElement editorElement = mainElement.GetDescendant(typeof(DateTimeEditorUIElement)) as DateTimeEditorUIElement;
			if (editorElement != null)
				this.DateTimeEditor.EnterEditMode(editorElement);

			base.OnEnter (e);
			// These values are recorded after base.OnEnter so they capture the value at entry.
			// They are the targets for RevertToOriginalValue and RevertToLastValidValue.
			lastOnEnterDate = this.Value;
			lastValidValue = this.controlValue;
		}

		#endregion // OnEnter

		#region OnLeave

		/// <summary>
		/// Called when the control loses input focus.
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			// Edit mode is exited before the date is corrected, so AutoCorrectDate reads the
			// validity recorded on exit rather than the editor's live state.
			if (!this.AlwaysInEditMode && this.DateTimeEditor.IsInEditMode)
				this.DateTimeEditor.ExitEditMode(false, true);

			AutoCorrectDate();

			this.mainElement.DirtyChildElements( true );

			base.OnLeave (e);

		}

		/// <summary>
		/// Restores a usable value when the control is left or validated while its text does not
		/// form a valid date. RevertToLastValidValue uses lastValidValue and RevertToOriginalValue
		/// uses lastOnEnterDate. PreserveWhileInEditMode returns without changing anything. Any
		/// other behavior value falls back to today's date.
		/// </summary>
		private void AutoCorrectDate()
		{
			try
			{
				bool check = false;
				// While editing, the editor's live validity decides. After edit mode has been
				// left, the flag recorded in OnBeforeExitEditMode decides instead, because the
				// editor can no longer report on the text that was typed.
				check = this.DateTimeEditor.IsInEditMode ? this.DateTimeEditor.IsValid : wasDateValidWhenLastExitingEditMode;
				if ( !check )
				{
					InvalidTextBehavior invalidTextBehaviorToUse = this.InvalidTextBehavior;

					// Today's date is the value used when the switch below matches no case.
					object newValToSet = DateTime.Today;
					DateTime newDateTime = DateTime.Today;

					switch ( invalidTextBehaviorToUse )
					{
						case InvalidTextBehavior.RevertToLastValidValue:
							newValToSet = lastValidValue;
							break;
						case InvalidTextBehavior.RevertToOriginalValue:
							newValToSet = lastOnEnterDate;
							break;
						case InvalidTextBehavior.PreserveWhileInEditMode:
							return;
					}

					// The stored value may be null, for example after an empty entry on a nullable
					// control. dateTime then keeps today's date, while controlValue becomes null
					// so the control shows empty.
					if ( newValToSet is DateTime )
						newDateTime = (DateTime)newValToSet;
				
					InternalSetDateTime(newDateTime);

					// controlValue is assigned after InternalSetDateTime so that an out-of-range
					// restore throws before the displayed value changes. The exception is
					// swallowed by the catch below.
					controlValue = newValToSet;

					// Pushes the restored value back into the editor so the text in the field
					// matches controlValue.
					if ( this.DateTimeEditor.IsInEditMode )
						this.DateTimeEditor.Value = this.controlValue;
				}
			}
				// we want to wrap this in a try/catch because some apps might call ev.cancel in the
				// ValueChanged event in a way that will give an exception here.

			catch{}
		}
		#endregion OnLeave

		#region OnValidating

		/// <summary>
		/// Triggered before the control is validated.
		/// </summary>
		protected override void OnValidating( CancelEventArgs e )
		{
			// Add any code in the base class.
			base.OnValidating( e );

			//Check for cancel as some controls do that in the base.onvalidating(e).            
			if ( e.Cancel )
			{
				// If a handler in the base class already cancelled validation, the date is not
				// corrected.
				return;
			}
			AutoCorrectDate();
		}
		#endregion OnValidating

		#region KeyDown/Up/Press

		/// <summary>
		/// Fires the KeyDown event
		/// </summary>
		/// <param name="e">Keyboard event arguments</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);

			if (e.Handled)
				return;

			// Only keys this control treats as input are passed on to the owner.
			if (this.IsInputKey(e.KeyData))
				this.Owner.RaiseKeyDown(e);
		}

		/// <summary>
		/// Fires the KeyUp event
		/// </summary>
		/// <param name="e">Keyboard event arguments</param>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyUp (e);

			if (e.Handled)
				return;

			if (this.IsInputKey(e.KeyData))
				this.Owner.RaiseKeyUp(e);
		}

		/// <summary>
		/// Fires the KeyPress event
		/// </summary>
		/// <param name="e">Keyboard event arguments</param>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			base.OnKeyPress (e);
                       
			if (e.Handled)
				return;

			this.Owner.RaiseKeyPress(e);
		}
		#endregion KeyDown/Up/Press

		#region IsDateValid [Public Member]

		/// <summary>
		/// Indicates whether date is currently valid
		/// </summary>
		[Browsable(false) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsDateValid  
		{ 
			get
			{
				return !this.DateTimeEditor.IsInEditMode || this.DateTimeEditor.IsValid;
			}
			
		}

		#endregion IsDateValid

		#region DropDownCalendarAlignment

		/// <summary>
		/// Gets/sets the alignment of the calendar dropdown to the control.
		/// </summary>
		[LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownCalendarAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public DropDownListAlignment DropDownCalendarAlignment
		{
			get
			{
				return this.dropdownCalendarAlignment;
			}
			set
			{
				if (this.dropdownCalendarAlignment != value)
				{
					this.dropdownCalendarAlignment = value;
						
					// Set the Editors first so autosize will pick up the right size
					//
					this.DateTimeEditor.DropDownListAlignment = this.dropdownCalendarAlignment;

					// Also set the copy editor
					//

					if (this.HasExternalEditor)
						this.DateTimeEditorCopy.DropDownListAlignment = this.dropdownCalendarAlignment;

					this.NotifyPropChange( PropertyID.DropDownCalendarAlignment );	
				}
			}
		}

        #endregion //DropDownCalendarAlignment

		#region DateTimeIncrementInternal

		/// <summary>
		/// Gets the increment object used when the editor has no spin increment of its own.
		/// </summary>
		private DateTimeIncrement DateTimeIncrementInternal
		{
			get
			{
				if ( this.dateTimeIncrement == null )
					this.dateTimeIncrement = new DateTimeIncrement();

				return this.dateTimeIncrement;
			}
		}
		#endregion //DateTimeIncrementInternal

		#region SpinIncrement

		/// <summary>
		/// Gets/sets the amount of each increment for the corresponding date time parts.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// <b>SpinIncrement</b> gets/sets the amount of each increment for the corresponding date time parts.  
        /// This includes increment values for:
        ///     MonthIncrement
        ///     WeekIncrement
        ///     DayIncrement
        ///     HourIncrement
        ///     MinuteIncrement
        ///     SecondIncrement
        /// </p>
	    /// </remarks>
		[LocalizedDescription("LD_UltraDateTimeEditor_P_SpinIncrement")]
		[TypeConverter( typeof( Infragistics.Shared.DateTimeIncrementTypeConverter ) )]
		[LocalizedCategory("LC_Behavior")]
		public DateTimeIncrement SpinIncrement
		{
			get
			{
				object currentVal = this.GetEditor().SpinIncrement;

				// When the editor has no increment of its own, a lazily created local object is
				// returned. Changes to that object do not reach the editor.
				if ( currentVal == null )
				{
					return this.DateTimeIncrementInternal;
				}

				return (DateTimeIncrement)currentVal;
			}

			set
			{
				EditorWithMask editor = this.GetEditor();

				object currentVal = editor.SpinIncrement;
				// A new increment is stored when it differs from the current one. When there is no
				// current increment, a null or zero value is ignored so an empty setting is never
				// stored.
				if ( currentVal != null && ! ((DateTimeIncrement)currentVal).Equals( value ) 
					|| currentVal == null && value != null && !value.IsZero ) 
				{
					editor.SpinIncrement = value;

					// Set the SpinIncrement on the copy embeddable editor if it's 
					// been created
					//
					if ( this.HasExternalEditor )
						((EditorWithMask)this.DateTimeEditorCopy).SpinIncrement = value;

					this.NotifyPropChange(PropertyIds.SpinIncrement);
				}
			}
		}

		#endregion //SpinIncrement

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get
			{
                return base.DesignMode;
			}
		}

		#endregion //IsDesignMode

		#region BorderStyleResolved

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedBorderStyle( this, 
					StyleUtils.GetMainRole( this ), this.borderStyle, UIElementBorderStyle.Inset );
			}
		}
		#endregion //BorderStyleResolved

		#region ButtonStyleResolved

		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				return StyleUtils.GetResolvedButtonStyle( this, 
					StyleUtils.GetMainRole( this ), this.ButtonStyle, UIElementButtonStyle.FlatBorderless );
			}
		}
		#endregion //ButtonStyleResolved

		#region DefaultTabNavigation
		
		/// <summary>
		/// Gets the default tab navigation of the control.
		/// </summary>
		protected override MaskedEditTabNavigation DefaultTabNavigation
		{
			get
			{
				return MaskedEditTabNavigation.NextControl;
			}
		}

		#endregion // DefaultTabNavigation
		
		#region DisplayStyleResolved

		internal EmbeddableElementDisplayStyle DisplayStyleResolved
		{
			get
			{
				object val;
				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.DisplayStyle, out val ) )
					val = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.DisplayStyle,
						Infragistics.Win.AppStyling.StyleUtilities.ViewStyleToEditorDisplayStyle( this.ComponentRole ), 
						this.DisplayStyle, EmbeddableElementDisplayStyle.Default, 
						EmbeddableElementDisplayStyle.VisualStudio2005 );

				return (EmbeddableElementDisplayStyle)val;
			}
		}
		#endregion // DisplayStyleResolved

		#region EnterEditMode

		internal override bool EnterEditMode( )
		{
			if ( IsDesignMode )
				return false;
			
			if ( null == this.UIElement )
				return false;
			
			this.UIElement.VerifyChildElements();
			DateTimeEditorUIElement editorElement = this.UIElement.GetDescendant( typeof( DateTimeEditorUIElement ) ) as DateTimeEditorUIElement;
			if ( null == editorElement )
				return false;

			return this.DateTimeEditor.EnterEditMode( editorElement );
		}
		#endregion // EnterEditMode

		#region OnAppStyleChanged

		internal void OnAppStyleChanged( )
		{
			SyncBackColor( );
			this.AutoSizeControl( );
		}
		#endregion // OnAppStyleChanged

		#region SyncBackColor

		private void SyncBackColor( )
		{
			// The effective background is resolved from styling, the Appearance if one was
			// allocated, and BackColorInternal.
			base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor( 
				StyleUtils.GetMainRole( this ), StyleUtils.GetResolutionOrder(this), 
				HasAppearance ? this.Appearance : null, this.backColorInternal );
		}
		#endregion // SyncBackColor	

		#region Reset and ShouldSerialize Methods

		#region ResetBorderStyle

		/// <summary>
		/// Resets the <see cref="BorderStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			this.borderStyle = defaultBorderStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the BorderStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			return this.borderStyle != defaultBorderStyle;
		}

		#endregion //ResetBorderStyle

		#region ResetMinDate/ShouldSerializeMinDate

		/// <summary>
		/// Resets the <see cref="MinDate"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinDate()
		{
			this.MinDate = this.defaultMinDate;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the MinDate property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMinDate()
		{
			return this.minDate != this.defaultMinDate;
		}

		#endregion //ResetMinDate/ShouldSerializeMinDate

		#region ResetDateTime/ShouldSerializeDateTime

		/// <summary>
		/// Resets the <see cref="DateTime"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDateTime()
		{
			DateTime newVal = this.DefaultDateTime;
			
			this.dateTime = newVal;
			this.controlValue = this.dateTime;

			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the DateTime property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDateTime()
		{
			// The default depends on today's date, so whether DateTime is serialized can change
			// from one day to the next.
			return this.dateTime != this.DefaultDateTime;
		}

		#endregion //ResetDateTime/ShouldSerializeDateTime

		#region ResetMaxDate/ShouldSerializeMaxDate

		/// <summary>
		/// Resets the <see cref="MaxDate"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxDate()
		{
			this.MaxDate = this.defaultMaxDate;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the MaxDate property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaxDate()
		{
			return this.maxDate != this.defaultMaxDate;
		}

		#endregion //ResetMaxDate/ShouldSerializeMaxDate

		#region ResetDropDownButtonAlignment/ShouldSerializeDropDownButtonAlignment

		/// <summary>
		/// Resets the <see cref="DropDownButtonAlignment"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonAlignment()
		{
			this.DropDownButtonAlignment = defaultDropDownButtonAlignment;
		}

		/// <summary>
		/// Determines whether the DropDownButtonAlignment property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDropDownButtonAlignment()
		{
			return this.dropDownButtonAlignment != defaultDropDownButtonAlignment;
		}

		#endregion //ResetDropDownButtonAlignment/ShouldSerializeDropDownButtonAlignment

		#region ResetSpinButtonAlignment/ShouldSerializeSpinButtonAlignment

		/// <summary>
		/// Resets the <see cref="SpinButtonAlignment"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonAlignment()
		{
			this.SpinButtonAlignment = defaultSpinButtonAlignment;
		}

		/// <summary>
		/// Determines whether the SpinButtonAlignment property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSpinButtonAlignment()
		{
			return this.spinButtonAlignment != defaultSpinButtonAlignment;
		}

		#endregion //ResetSpinButtonAlignment/ShouldSerializeSpinButtonAlignment

		#region ResetDropDownButtonDisplayStyle/ShouldSerializeDropDownButtonDisplayStyle

		/// <summary>
		/// Resets the <see cref="DropDownButtonDisplayStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonDisplayStyle()
		{
			this.dropDownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;
			this.mainElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Determines whether the DropDownButtonDisplayStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDropDownButtonDisplayStyle()
		{
			return this.dropDownButtonDisplayStyle != defaultDropDownButtonDisplayStyle;
		}

		#endregion //ResetDropDownButtonDisplayStyle/ShouldSerializeDropDownButtonDisplayStyle

		#region ResetSpinButtonDisplayStyle/ShouldSerializeSpinButtonDisplayStyle

		/// <summary>
		/// Resets the <see cref="SpinButtonDisplayStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonDisplayStyle()
		{
			this.spinButtonDisplayStyle = defaultSpinButtonDisplayStyle;
			this.mainElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Determines whether the SpinButtonDisplayStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSpinButtonDisplayStyle()
		{
			return this.spinButtonDisplayStyle != defaultSpinButtonDisplayStyle;
		}

		#endregion //ResetSpinButtonDisplayStyle/ShouldSerializeSpinButtonDisplayStyle

		#region ResetButtonStyle/ShouldSerializeButtonStyle

		/// <summary>
		/// Resets the <see cref="ButtonStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonStyle()
		{
			this.buttonStyle = defaultButtonStyle;
			this.mainElement.DirtyChildElements(true);
		}

		/// <summary>
		/// Determines whether the ButtonStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeButtonStyle()
		{
			return this.buttonStyle != defaultButtonStyle;
		}

		#endregion //ResetButtonStyle/ShouldSerializeButtonStyle

		#region ResetDisplayStyle/ShouldSerializeDisplayStyle

		/// <summary>
		/// Resets the <see cref="DisplayStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.displayStyle = defaultDisplayStyle;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the DisplayStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != defaultDisplayStyle;
		}

		#endregion //ResetDisplayStyle/ShouldSerializeDisplayStyle

		#region ResetMaskInput/ShouldSerializeMaskInput

		/// <summary>
		/// Resets the <see cref="MaskInput"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskInput()
		{
			this.inputMask = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the MaskInput property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskInput()
		{
			return this.inputMask != null;
		}

		#endregion //ResetMaskInput/ShouldSerializeMaskInput

		#region ResetMaskDataMode/ShouldSerializeMaskDataMode

		/// <summary>
		/// Resets the <see cref="MaskDataMode"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskDataMode()
		{
			this.dataMode = defaultDataMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the MaskDataMode property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskDataMode()
		{
			return this.dataMode != defaultDataMode;
		}

		#endregion //ResetMaskDataMode/ShouldSerializeMaskDataMode

		#region ResetMaskDisplayMode/ShouldSerializeMaskDisplayMode

		/// <summary>
		/// Resets the <see cref="MaskDisplayMode"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskDisplayMode()
		{
			this.displayMode = defaultDisplayMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the MaskDisplayMode property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskDisplayMode()
		{
			return this.displayMode != defaultDisplayMode;
		}

		#endregion //ResetMaskDisplayMode/ShouldSerializeMaskDisplayMode

		#region ResetMaskClipMode/ShouldSerializeMaskClipMode
		/// <summary>
		/// Resets the <see cref="MaskClipMode"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskClipMode()
		{
			this.clipMode = defaultClipMode;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the MaskClipMode property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaskClipMode()
		{
			return this.clipMode != defaultClipMode;
		}
		#endregion //ResetMaskClipMode/ShouldSerializeMaskClipMode

		#region ResetFormatProvider/ShouldSerializeFormatProvider
		/// <summary>
		/// Resets the <see cref="FormatProvider"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatProvider()
		{
			this.formatProvider = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the FormatProvider property should be persisted.
		/// </summary>
		protected bool ShouldSerializeFormatProvider()
		{
			return this.formatProvider != null;
		}
		#endregion //ResetFormatProvider/ShouldSerializeFormatProvider

		#region ResetFormatString/ShouldSerializeFormatString
		/// <summary>
		/// Resets the <see cref="FormatString"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatString()
		{
			this.formatString = null;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the FormatString property should be persisted.
		/// </summary>
		protected bool ShouldSerializeFormatString()
		{
			return this.formatString != null;
		}
		#endregion //ResetFormatString/ShouldSerializeFormatString

		#region ResetDropDownCalendarAlignment/ShouldSerializeDropDownCalendarAlignment

		/// <summary>
		/// Resets the <see cref="DropDownCalendarAlignment"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownCalendarAlignment()
		{
			this.dropdownCalendarAlignment = defaultDropDownCalendarAlignment;
		}

		/// <summary>
		/// Determines whether the DropDownCalendarAlignment property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDropDownCalendarAlignment()
		{
			return this.dropdownCalendarAlignment != defaultDropDownCalendarAlignment;
		}

		#endregion //ResetDropDownCalendarAlignment/ShouldSerializeDropDownCalendarAlignment

		#region ResetValue/ShouldSerializeValue

		/// <summary>
		/// Resets the <see cref="Value"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			this.dateTime = DefaultDateTime;
			this.controlValue = this.dateTime;
			
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the Value property should be persisted.
		/// </summary>
		protected bool ShouldSerializeValue()
		{
			// A null value is always persisted, so that empty is restored instead of the default
			// date.
			if ( this.controlValue == null || this.controlValue == System.DBNull.Value )
				return true;

			return this.ShouldSerializeDateTime();
		}

		#endregion //ResetValue/ShouldSerializeValue

		#region ResetNullText

        /// <summary>
        /// Resets the <see cref="NullText"/> property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullText()
		{
			this.nullText = string.Empty;
			if( this.controlValue == null || this.controlValue == System.DBNull.Value)
				this.mainElement.DirtyChildElements( );
		}

		/// <summary>
		/// Determines whether the NullText property should be persisted.
		/// </summary>
		protected bool ShouldSerializeNullText()
		{
			return this.nullText != String.Empty;
		}

		#endregion //ResetNullText

        #region ResetNullable/ShouldSerializeNullable

        /// <summary>
        /// Resets the <see cref="Nullable"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNullable()
        {
            this.nullable = true;
        }

        /// <summary>
        /// Determines whether the Nullable property should be persisted.
        /// </summary>
        protected bool ShouldSerializeNullable()
        {
            return this.nullable != true;
        }

        #endregion //ResetNullable/ShouldSerializeNullable

		#region ResetPromptChar/ShouldSerializePromptChar

		/// <summary>
		/// Resets the <see cref="PromptChar"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPromptChar()
		{
			this.promptChar = defaultPromptChar;
			this.mainElement.DirtyChildElements();
		}

		/// <summary>
		/// Determines whether the PromptChar property should be persisted.
		/// </summary>
		protected bool ShouldSerializePromptChar()
		{
			return this.PromptChar != defaultPromptChar;
		}

		#endregion //ResetPromptChar/ShouldSerializePromptChar

		#region ResetSpinIncrement/ShouldSerializeSpinIncrement

		/// <summary>
		/// Resets the <see cref="SpinIncrement"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinIncrement()
		{
			this.GetEditor().SpinIncrement = null;

			// Set the SpinIncrement on the copy embeddable editor if it's been created.
			//
			if ( this.HasExternalEditor )
				this.DateTimeEditorCopy.SpinIncrement = null;
			
			// The local fallback increment is reset as well, so the getter returns defaults after
			// a reset.
			if (null != this.dateTimeIncrement)
				this.dateTimeIncrement.Reset();
		}

		/// <summary>
		/// Determines whether the SpinIncrement property should be persisted.
		/// </summary>

		protected bool ShouldSerializeSpinIncrement()
		{
			// A zero increment is not persisted, matching the setter that ignores zero.
			if (null == this.SpinIncrement || this.SpinIncrement.IsZero)
				return false;

			return true;
		}

		#endregion //ResetSpinIncrement/ShouldSerializeSpinIncrement


		#endregion // Reset and ShouldSerialize Methods

		#region AutoSizeHeight

		internal override bool ShouldAutoSizeHeight( out int height )
		{
			height = 0;
			// When auto-size is off, the height is reported as 0 and false is returned.
			if ( !this.AutoSize )
				return false;

			Font font = this.Font;
			Font explicitFont = null;
			
			AppearanceData appData = new AppearanceData();
			
			AppearancePropFlags requestedProps = AppearancePropFlags.FontData |
				AppearancePropFlags.FontBold |
				AppearancePropFlags.FontItalic |
				AppearancePropFlags.FontName |
				AppearancePropFlags.FontSize |
				AppearancePropFlags.Image |
				AppearancePropFlags.ImageBackgroundStyle;
			this.ResolveAppearance( ref appData, ref requestedProps );

			// The font is built from the resolved appearance. It is disposed in the finally block,
			// while this.Font is never disposed.
			explicitFont = appData.CreateFont( font );
			if ( null != explicitFont )
				font = explicitFont;

			// If there is an image, add 2 to its height for the one pixel
			// border around the image
			//
			int imageAddVal = 0;
			Image image = appData.GetImage ( this.ImageList );
			if ( image != null )
			{
				imageAddVal = image.Height + 2;
			}
			

			Graphics gr = EditorOwner.GetCachedGraphics( this );

			try
			{
				// Calculate the height
				//
				height = DrawUtility.MeasureString( gr, "Wj", font ).ToSize().Height;

				// Add a little more than the height of string in the font
				// for the border and some spacing
				//
				height += 4;

				if ( this.DisplayStyleResolved == EmbeddableElementDisplayStyle.Standard )
				{
					height += 2;
				}

				// Use addition of 2 from above
				//
				height = Math.Max ( height, imageAddVal );

				bool hasTouchProvider = TouchProviderManager.AreTouchMetricsEnabled( this );

				if ( hasTouchProvider )
				{
					// With touch metrics enabled, the height is at least the editor's
					// touch-friendly minimum.
					int minimumTouchFriendlyHeight = this.InternalEditor.GetMinimumTouchFriendlyHeight( Owner, null );

					height = Math.Max( height, minimumTouchFriendlyHeight );
				}

				// Now add in the vertical borders
				//
				UIElementBorderWidths borders;
				borders = DrawUtility.CalculateBorderWidths( this.BorderStyleResolved, 
					Border3DSide.All, this.mainElement );

				height+= borders.Bottom + borders.Top;

				return true;
			}
			finally
			{
				if ( null != explicitFont )
					explicitFont.Dispose();

				// The cached graphics object is always released, even if measuring throws.
				EditorOwner.ReleaseCachedGraphics( gr );
			}
		}

		#endregion //AutoSizeHeight

		#region OnFormActivate

		private void OnFormActivate(object sender, EventArgs e)
		{
			this.OnFormActivate(e);
		}

		/// <summary>
		/// Gets called when the parent form gets activated
		/// </summary>
		protected internal void OnFormActivate(EventArgs e)
		{
			if ( this.mainElement != null )
				this.mainElement.DirtyChildElements(true);
		}

		#endregion OnFormActivate

		#region OnFormDeactivate
		private void OnFormDeactivate(object sender, EventArgs e)
		{
			this.OnFormDeactivate(e);
		}

		/// <summary>
		/// Gets called when the parent form gets deactivated
		/// </summary>
		protected internal void OnFormDeactivate(EventArgs e)
		{
			if ( this.mainElement != null )
				this.mainElement.DirtyChildElements(true);
		}
		#endregion OnFormDeactivate

		#region OnFormDisposed
		private void OnFormDisposed(object sender, EventArgs e)
		{
			this.UnhookParentForm();
		}
		#endregion OnFormDisposed

        #region Appearance related code

		#region Appearance

        /// <summary>
		/// Object that controls the appearance of the control element.
        /// </summary>
		/// <remarks>Use the Appearance property to change the appearance of the control when in a regular state.</remarks>
		[LocalizedDescription("LD_UltraDateTimeEditor_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        public AppearanceBase Appearance
        {
            get
            {
				if ( this.controlAppearance == null )
				{
					this.controlAppearance = new AppearanceHolder( );
					this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.controlAppearance.Collection = this.Appearances;
				return this.controlAppearance.Appearance;
            }
            set
            {
				if ( this.controlAppearance == null || !this.controlAppearance.HasAppearance || value != this.controlAppearance.Appearance )
				{
					if ( this.controlAppearance == null )
					{
						this.controlAppearance = new AppearanceHolder( );
						this.controlAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlAppearance.Collection = this.Appearances;
					this.controlAppearance.Appearance = value;

					// Dirty the UIElements as well.
					//
					this.mainElement.Invalidate();
				}
            }
        }

		/// <summary>
		/// Indicates whether Appearance has been allocated.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get 
			{
				return this.controlAppearance != null;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="Appearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.controlAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				bool notifyAutoSize = this.Appearance.ShouldSerializeFontData() ||
					this.Appearance.Image != null;

				this.controlAppearance.Reset();

				if (notifyAutoSize)
					this.AutoSizeControl();

				this.ControlUIElement.DirtyChildElements();
			}
		}

		/// <summary>
		/// Method that will be called when a property of an appearance object this control uses has been changed.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion //Appearance

		#region ResolveButtonAppearance

		/// <summary>
		/// Returns the resolved appearance for the buttons (dropdown and spin).
		/// </summary>
		/// <param name="appearance">The appearance data structure to resolve.</param>
		/// <param name="requestedProps">Flags indicating the data that is required</param>
		public void ResolveButtonAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );

			// Provide the default values for the properties that are not taken care of
			// in the method below.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}

		#endregion ResolveButtonAppearance

		#region ResolveDropDownAppearance

		/// <summary>
		/// Returns the resolved appearance for the calendar dropdown.
		/// </summary>
		/// <param name="appearance">The appearance data structure to resolve.</param>
		/// <param name="requestedProps">Flags indicating the data that is required</param>
		public void ResolveDropDownAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.HasDropDownAppearance )
				this.DropDownAppearance.MergeData( ref appearance, ref requestedProps );

            AppearanceData appData = new AppearanceData();
		    AppearancePropFlags requestedProps1 = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.Cursor;

		    ResolveAppearance( ref appData, ref requestedProps1 );

		    // The dropdown takes the control's back color only when the control chain actually
		    // resolved one.
		    if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
		        ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) &&
		        0 == ( requestedProps1 & AppearancePropFlags.BackColor ) )
		    {
		        appearance.BackColor = appData.BackColor;
		        requestedProps &= ~AppearancePropFlags.BackColor;
		    }

		    if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) &&
		        ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
		        0 == ( requestedProps1 & AppearancePropFlags.BackColor ) )
		    {
		        appearance.ForeColor = appData.ForeColor;
		        requestedProps &= ~AppearancePropFlags.ForeColor;
		    }

		    if ( 0 != ( requestedProps & AppearancePropFlags.Cursor ) &&
		        ! appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
		    {
		        appearance.Cursor = appData.Cursor;
		        requestedProps &= ~AppearancePropFlags.Cursor;
		    }

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}
		#endregion ResolveDropDownAppearance

		#region ResolveAppearance

		/// <summary>
		/// Returns the resolved appearance.
		/// </summary>
		/// <param name="appearance">Recipient of the resolved appearance.</param>
		/// <param name="requestedProps">Specifies required properties. On return, is modified to specify properties that were not resolved.</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveAppearance( ref appearance, ref requestedProps, false );
		}

		/// <summary>
		/// Returns the resolved appearance.
		/// </summary>
		/// <remarks>
		/// <P>If any properties are left to be resolved after all objects in the chain have been checked, default values are used to 
		/// finalize the resolution. The RequestedProps parameter is modified to reflect any properties that were not resolved. If no default 
		/// value is available for a property, it is left as not set in the RequestedProps and the values of MinValue
		/// or MaxValue are left untouched so you can determine that the caller did not determine a value for them.</P>
		/// </remarks>
		/// <param name="appearance">Recipient of the resolved appearance.</param>
		/// <param name="requestedProps">Specifies required properties. On return, is modified to specify properties that were not resolved.</param>
		/// <param name="includeNullTextAppearance">True to include the null text appearance in the resolution.</param>
        public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool includeNullTextAppearance)
		{			
			// Resolution order matters because each step only fills properties still listed in
			// requestedProps. Null-text styles come first, then the hot-tracked and read-only role
			// states, then the role and control settings in order, and finally the fixed defaults.
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );
			UIRole c = StyleUtils.GetMainRole( this );

			// For the NullText we need to know the styles for the Null Text FIRST
			//
            if ( includeNullTextAppearance )
			{
				WinEditorsControlRole role = StyleUtils.GetComponentRole( this ) as WinEditorsControlRole;
				UIRole nullTextRole = role.GetRole( "NullText" );

				// A null role is allowed only for the NullText sub-role. The cast result is used
				// without a null check.
				if ( (order.UseStyleBefore | order.UseStyleAfter) && null != nullTextRole )
				{
					nullTextRole.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
				}

                if ( this.HasNullTextAppearance )
                    this.NullTextAppearance.MergeData( ref appearance, ref requestedProps );
            }

			if ( (order.UseStyleBefore || order.UseStyleAfter ) && null != c )
			{
				if ( StyleUtils.IsHottracking( this ) )
				{
					c.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.HotTracked );
				}

				if ( this.ReadOnly )
				{
					c.ResolveAppearance( ref appearance, ref requestedProps, RoleState.SideEffectReadOnly );
				}
			}

			// Call to the role is done before the control's info.
			//
			if ( order.UseStyleBefore && null != c )
                c.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
			if ( this.HasAppearance && order.UseControlInfo )
				this.Appearance.MergeData(ref appearance, ref requestedProps);

			if ( order.UseStyleAfter && null != c )
                c.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

            // Provide the default values for the properties that are not taken care of
			// in ResolveRemainingFontSettings.
			//
			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) &&
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}

		#endregion //ResolveAppearance

		#region ResolveRemainingFontSettings

        /// <summary>
        /// Resolves the font settings that are still requested from the control's appearance.
        /// </summary>
		internal void ResolveRemainingFontSettings( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Each font part is resolved on its own through the control-level chain, so a button
			// or dropdown inherits the control's font for anything it leaves unset.
			if ( 0 != (requestedProps & AppearancePropFlags.FontData) && ! appData.HasPropertyBeenSet(AppearancePropFlags.FontData))
			{
				AppearancePropFlags appearanceFlags = AppearancePropFlags.FontData;
				this.ResolveControlAppearance(ref appData, ref  appearanceFlags );
				requestedProps &= ~AppearancePropFlags.FontData;
            
			}
			if ( 0 != (requestedProps & AppearancePropFlags.Image) && ! appData.HasPropertyBeenSet(AppearancePropFlags.Image) )
			{
				AppearancePropFlags appearanceFlags = AppearancePropFlags.Image;
				this.ResolveControlAppearance(ref appData, ref appearanceFlags );
				requestedProps &= ~AppearancePropFlags.Image;
			}
			if ( 0 != (requestedProps & AppearancePropFlags.FontBold) && ! appData.HasPropertyBeenSet(AppearancePropFlags.FontBold))
			{
				AppearancePropFlags appearanceFlags = AppearancePropFlags.FontBold;
				this.ResolveControlAppearance(ref appData, ref appearanceFlags );
				requestedProps &= ~AppearancePropFlags.FontBold;
			}
			if ( 0 != (requestedProps & AppearancePropFlags.FontItalic) && ! appData.HasPropertyBeenSet(AppearancePropFlags.FontItalic))
			{
				AppearancePropFlags appearanceFlags = AppearancePropFlags.FontItalic;
				this.ResolveControlAppearance(ref appData, ref appearanceFlags );
				requestedProps &= ~AppearancePropFlags.FontItalic;
			}
			if ( 0 != (requestedProps & AppearancePropFlags.FontSize) && ! appData.HasPropertyBeenSet(AppearancePropFlags.FontSize))
			{
				AppearancePropFlags appearanceFlags = AppearancePropFlags.FontSize;
				this.ResolveControlAppearance(ref appData, ref appearanceFlags );
				requestedProps &= ~AppearancePropFlags.FontSize;
			}
			if ( 0 != (requestedProps & AppearancePropFlags.FontName) && ! appData.HasPropertyBeenSet(AppearancePropFlags.FontName))
			{
				AppearancePropFlags appearanceFlags = AppearancePropFlags.FontName;
				this.ResolveControlAppearance(ref appData, ref appearanceFlags );
				requestedProps &= ~AppearancePropFlags.FontName;
			}
		}
        #endregion //ResolveRemainingFontSettings

        #region ResolveControlAppearance

        /// <summary>
		/// Returns the resolved appearance minus any attempts to build the appearance
		/// via the owner's/object's descendants/children.
        /// </summary>
		internal void ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );
			UIRole c = StyleUtils.GetMainRole( this );

			if ( order.UseStyleBefore && null != c )
				c.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			
			if ( this.HasAppearance && order.UseControlInfo )
				this.Appearance.MergeData( ref appData, ref requestedProps );

			if ( order.UseStyleAfter && null != c )
				c.ResolveAppearance( ref appData, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );

			// Fallbacks: the background is SystemColors.Control when read-only, otherwise
			// SystemColors.Window. The border color falls back to ForeColor.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				if ( this.ReadOnly )
					appData.BackColor = SystemColors.Control;
				else
					appData.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = SystemColors.GrayText;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appData.BorderColor = this.ForeColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackground ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
			{
				if ( null == appData.ImageBackground )
					appData.ImageBackground = this.BackgroundImage;

				requestedProps &= ~AppearancePropFlags.ImageBackground;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.Cursor ) &&
				! appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
			{
				if ( null == appData.Cursor )
					appData.Cursor = this.Cursor;

				requestedProps &= ~AppearancePropFlags.Cursor;
			}

		}
		#endregion //ResolveControlAppearance

		#region ButtonAppearance

		/// <summary>
		/// Object that controls the drop down button element's appearance in a regular state.
		/// </summary>
		/// <remarks>Use the ButtonAppearance property to change the appearance of the displayed buttons (spin and dropdown) when in a regular state.</remarks>
		[LocalizedDescription("LD_UltraDateTimeEditor_P_ButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if ( this.buttonAppearance == null )
				{
					this.buttonAppearance = new AppearanceHolder( );
					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.buttonAppearance.Collection = this.Appearances;
				return this.buttonAppearance.Appearance;
			}
			set
			{
				if ( this.buttonAppearance == null || !this.buttonAppearance.HasAppearance || value != this.buttonAppearance.Appearance )
				{
					if ( this.buttonAppearance == null )
					{
						this.buttonAppearance = new AppearanceHolder( );
						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.buttonAppearance.Collection = this.Appearances;
					this.buttonAppearance.Appearance = value;

					// Dirty the UIElements as well.
					//
					this.mainElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Indicates whether the ButtonAppearance property has been set.
		/// </summary>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasButtonAppearance
		{
			get 
			{
				return this.buttonAppearance != null;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ButtonAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ButtonAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				this.buttonAppearance.Reset();

				this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion //ButtonAppearance

		#region DropDownAppearance

		/// <summary>
		/// Object that controls the calendar dropdown element's appearance.
		/// </summary>
		/// <remarks>Use the DropDownAppearance property to change the appearance of the calendar dropdown.</remarks>
		[LocalizedDescription("LD_UltraDateTimeEditor_P_DropDownAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase DropDownAppearance
		{
			get
			{
				if ( this.dropdownAppearance == null )
				{
					this.dropdownAppearance = new AppearanceHolder( );
					this.dropdownAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.dropdownAppearance.Collection = this.Appearances;
				return this.dropdownAppearance.Appearance;
			}
			set
			{
				if ( this.dropdownAppearance == null || !this.dropdownAppearance.HasAppearance || value != this.dropdownAppearance.Appearance )
				{
					if ( this.dropdownAppearance == null )
					{
						this.dropdownAppearance = new AppearanceHolder( );
						this.dropdownAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.dropdownAppearance.Collection = this.Appearances;
					this.dropdownAppearance.Appearance = value;

					// Dirty the UIElements as well.
					//
					this.mainElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Indicates whether DropDownAppearance has been allocated.
		/// </summary>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDropDownAppearance
		{
			get 
			{
				return this.DropDownAppearance != null;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="DropDownAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDropDownAppearance()
		{
			return this.HasDropDownAppearance && this.DropDownAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="DropDownAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownAppearance()
		{
			if ( this.HasDropDownAppearance )
			{
				this.DropDownAppearance.Reset();

				this.ControlUIElement.DirtyChildElements();
			}
		}
		#endregion //DropDownAppearance

		#region NullTextAppearance

		/// <summary>
		/// Object that controls the appearance of the control when it displays the null text.
		/// </summary>
		[LocalizedDescription("LD_UltraDateTimeEditor_P_NullTextAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase NullTextAppearance
		{
			get
			{
				if ( this.controlNullTextAppearance == null )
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
				if ( this.controlNullTextAppearance == null || !this.controlNullTextAppearance.HasAppearance || value != this.controlNullTextAppearance.Appearance )
				{
					if ( this.controlNullTextAppearance == null )
					{
						this.controlNullTextAppearance = new AppearanceHolder( );
						this.controlNullTextAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.controlNullTextAppearance.Collection = this.Appearances;
					this.controlNullTextAppearance.Appearance = value;

					this.NotifyPropChange( PropertyID.NullTextAppearance );

					this.ControlUIElement.Invalidate();
				}
			}
		}

		/// <summary>
		/// Indicates whether NullTextAppearance has been allocated.
		/// </summary>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasNullTextAppearance
		{
			get 
			{
				return this.controlNullTextAppearance != null;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="NullTextAppearance"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeNullTextAppearance()
		{
			return this.HasNullTextAppearance && this.controlNullTextAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="NullTextAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNullTextAppearance()
		{
			if ( this.HasNullTextAppearance )
			{
				bool notifyAutoSize = this.NullTextAppearance.ShouldSerializeFontData() ||
					this.NullTextAppearance.Image != null;

				this.controlNullTextAppearance.Reset();

				if ( notifyAutoSize )
					this.AutoSizeControl();

				this.ControlUIElement.DirtyChildElements();

				this.NotifyPropChange( PropertyID.NullTextAppearance );
			}
		}
		#endregion //NullTextAppearance

		#region OnSubObjectPropChanged

		/// <summary>
		/// Method is called when a property on a subobject (<see cref="Appearance"/>, etc) has been changed.
		/// </summary>
		/// <param name="propChangeInfo">ChangeInfo</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( this.Created )
			{
				// Background image style changes can alter the size, so the control re-sizes for
				// them.
				if ( null != propChangeInfo.FindPropId( AppearancePropIds.ImageBackgroundStyle ) )
				{
					this.AutoSizeControl();
				}

				// SubObject notification changes should only affect render-related data
				this.mainElement.DirtyChildElements( true );

				// Autosize if the ImageBackgroundStyle on the appearance changed.
				//
				if ( propChangeInfo.PropId is AppearancePropIds &&
					(AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.ImageBackgroundStyle )
					this.AutoSizeControl();

				// SubObject notification also means that we should fire notification event
				if ( propChangeInfo.Source == this.Appearance || propChangeInfo.Source == this.ButtonAppearance )
				{
					// this prop id should always be an AppearancePropIds type enum here
					if ( propChangeInfo.PropId is AppearancePropIds )
						this.NotifyPropChange( (Enum)propChangeInfo.PropId );
				}
			}

            // Interval settings are copied into both editors whenever they change, because each
            // editor keeps its own copy.
            if ( null != this.spinButtonIntervalSettings &&
                propChangeInfo.Source == this.spinButtonIntervalSettings )
            {
                this.DateTimeEditor.SpinButtonIntervalSettings.InitializeFrom(
                    this.spinButtonIntervalSettings );

                if ( this.HasExternalEditor )
                    this.DateTimeEditorCopy.SpinButtonIntervalSettings.InitializeFrom(
                        this.spinButtonIntervalSettings );

                if (this.ControlUIElement != null)
                    this.ControlUIElement.DirtyChildElements();
            }
		}

		#endregion //OnSubObjectPropChanged		
		#endregion // Appearance related code

		#region OnPropChanged

		/// <summary>
		/// Event notification fired PropertyChanged events were fired on sub objects that the
		/// control listens to
		/// </summary>
		/// <param name="sender">The object that fired the event</param>
		/// <param name="args">Contains information about what sub object fired the 
		/// event and what the property change was</param>
        private void OnPropChanged(object sender, PropertyChangedEventArgs args)
        {
            this.OnPropChanged(args);
        }

		/// <summary>
		/// Method that will be called when a property of an object this control uses has been changed.
		/// </summary>
        protected PropertyChangedEventHandler PropertyChangedHandler
		{
			get
			{
				if ( null == this.propChangedEventHandler )
					this.propChangedEventHandler = new PropertyChangedEventHandler(this.OnPropChanged);

				return this.propChangedEventHandler;
			}
		}

        /// <summary>
        /// Event notification fired PropertyChanged events were fired on sub objects that the
        /// control listens to
        /// </summary>
        /// <param name="args">Contains information about what sub object fired the 
        /// event and what the property change was</param>
        protected virtual void OnPropChanged(PropertyChangedEventArgs args)
        {
			// Cached style values depend only on DisplayStyle and UseOsThemes, so only those two
			// clear the cache.
			if ( args.ChangeInfo.PropId is PropertyID )
			{
				PropertyID propId = (PropertyID)args.ChangeInfo.PropId;

				// Dirty the cached values.
				// 
				switch ( propId )
				{
					case PropertyID.DisplayStyle:
					case PropertyID.UseOsThemes:
						StyleUtils.DirtyCachedPropertyVals( this );
						break;
				}
			}

			this.mainElement.DirtyChildElements( true );
        }

		#endregion // OnPropChanged

		#region OnValueChanged

		private EventHandler valueChangedEventHandler;
		
		/// <summary>
		/// Lazy-inited event handler for underlying embeddable editor ValueChanged event
		/// </summary>
		protected EventHandler ValueChangedEventHandler
		{
			get
			{
				if ( null == this.valueChangedEventHandler )
					this.valueChangedEventHandler = new EventHandler( this.OnValueChanged );

				return this.valueChangedEventHandler;
			}
		}

		private void OnValueChanged( object sender, EventArgs args )
		{
			this.OnValueChanged( args );
		}

		/// <summary>
		/// Participates in notification that the value of the control has changed
		/// </summary>
		/// <param name="args">EventArgs.</param>
		protected virtual void OnValueChanged(EventArgs args)
		{
			// TextChanged is raised on every editor value change, including partial input that is
			// not yet a valid date.
			base.OnTextChanged(new System.EventArgs());

			// Outside edit mode the value was set in code, so it is forwarded as-is with no mask
			// checks.
			if ( !this.DateTimeEditor.IsInEditMode )
			{
				this.FireValueChanged( args );
				return;
			}
			else
			{
				// Only take over the editor's value when the mask is filled in.
				if (this.DateTimeEditor.IsValid)
				{
					bool fireEvent = true;
					// An emptied editor clears both the value and the last valid value. Reverting
					// after a later invalid entry then restores empty rather than an older date.
					if ( this.DateTimeEditor.Value == null || this.DateTimeEditor.Value == System.DBNull.Value )
					{
						this.controlValue = null;
						this.lastValidValue = null;
					}
					else
					{
						// A year that is not completely typed in is not a valid value.
						YearSection currentYearSection = null;
						// Only the first YearSection is examined. For example, with a "yyyy" mask
						// and "24" typed, the text length 2 is less than 4, so the value is taken
						// over but is not recorded as lastValidValue.
						foreach ( SectionBase section in this.DateTimeEditor.Sections )
						{
							currentYearSection = section as YearSection;
							if ( currentYearSection != null )
							{
								string txt = currentYearSection.GetText( );
								if ( txt != null && txt.Length < this.NumberOfMaskPositionsInYearPortionOfMask   )
								{
									fireEvent = false;
								}
								break;
							}
						}
					
						object newVal = this.DateTimeEditor.Value;
                    
						// A non-DateTime editor value leaves dateTime at the default date and
						// controlValue null, so the two fields stay paired.
						this.dateTime = newVal is DateTime
							? (DateTime)newVal
							: this.DefaultDateTime;

						this.controlValue = newVal is DateTime 
							?  (object)(this.dateTime)
							: null;

						// Only a fully typed year becomes the revert target used by
						// AutoCorrectDate.
						if (fireEvent)
							this.lastValidValue = this.dateTime;
					}
					this.FireValueChanged( args );
				}
			}
		}

		/// <summary>
		/// Returns the year digit count taken from the longest run of 'y' characters found in
		/// MaskInput. If MaskInput is null or empty, the default date mask for FormatProvider is
		/// used instead. Checks go from longest to shortest because "yyyy" also contains "yy". A
		/// mask with no 'y' gives 0, and then no typed year is treated as incomplete.
		/// </summary>
		internal int NumberOfMaskPositionsInYearPortionOfMask
		{
			get
			{
				string currentMask;

				if (this.MaskInput != null && this.MaskInput.Length > 0)
					currentMask = this.MaskInput;
				else
					currentMask = ((EditorWithMask)this.DateTimeEditor).CalcDefaultDateMask( this.FormatProvider );

                if (currentMask.IndexOf("yyyy") >= 0 )
                    return 4;
                else if (currentMask.IndexOf("yyy")>=0)
                    return 3;
                else if (currentMask.IndexOf("yy") >= 0)
					return 2;
				else if (currentMask.IndexOf("y") >= 0)
					return 1;
				else
					return 0;
			}
		}

		/// <summary>
		/// Called to fire the ValueChanged event
		/// </summary>
		/// <param name="e">EventArgs</param>
		protected internal virtual void FireValueChanged( EventArgs e )
		{
			EventHandler handler = (EventHandler)(this.Events[EVENT_VALUECHANGED]);
			if ( null != handler )
			{	
				handler( this, e );				
			}
		}

		#endregion //OnValueChanged

		#region OnBeforeDropDown

        private CancelEventHandler beforeDropDownEventHandler;

		private void OnBeforeDropDown( object sender, CancelEventArgs args )
		{
			this.OnBeforeDropDown( args );
		}

		/// <summary>
		/// Fires the BeforeDropDown event
		/// </summary>
		protected virtual void OnBeforeDropDown( CancelEventArgs args )
		{
			FireBeforeDropDown( args );
		}

        /// <summary>
        /// Lazy inited event handler for underlying embeddable editor's BeforeDropDown event
        /// </summary>
        protected CancelEventHandler BeforeDropDownEventHandler
        {
            get
            {
                if ( beforeDropDownEventHandler == null )
                    beforeDropDownEventHandler = new CancelEventHandler( this.OnBeforeDropDown );

                return beforeDropDownEventHandler;
            }
        }
		#endregion // OnBeforeDropDown

		#region OnAfterDropDown

        private EventHandler afterDropDownEventHandler;

		private void OnAfterDropDown( object sender, EventArgs args )
		{
			this.OnAfterDropDown( args );
		}

		/// <summary>
		/// Fires the AfterDropDown event
		/// </summary>
		protected virtual void OnAfterDropDown( EventArgs args )
		{
			FireAfterDropDown( args );
		}

        /// <summary>
        /// Lazy inited event handler for underlying embeddable editor's AfterDropDown event
        /// </summary>
        protected EventHandler AfterDropDownEventHandler
        {
            get
            {
                if ( afterDropDownEventHandler == null )
                    afterDropDownEventHandler = new EventHandler( this.OnAfterDropDown );

                return afterDropDownEventHandler;
            }
        }
		#endregion // OnAfterDropDown

		#region OnAfterCloseUp

        private EventHandler afterCloseUpEventHandler;

		private void OnAfterCloseUp( object sender, EventArgs args )
		{
			this.OnAfterCloseUp( args );
		}

		/// <summary>
		/// Fires the AfterCloseUp event
		/// </summary>
		protected virtual void OnAfterCloseUp( EventArgs args )
		{
			FireAfterCloseUp( args );
		}

        /// <summary>
        /// Lazy inited event handler for underlying embeddable editor's AfterCloseUp event
        /// </summary>
        protected EventHandler AfterCloseUpEventHandler
        {
            get
            {
                if ( afterCloseUpEventHandler == null )
                    afterCloseUpEventHandler = new EventHandler( this.OnAfterCloseUp );

                return afterCloseUpEventHandler;
            }
        }
		#endregion // OnAfterCloseUp

		#region OnBeforeEnterEditMode

        private CancelEventHandler beforeEnterEditModeEventHandler;

		private void OnBeforeEnterEditMode( object sender, CancelEventArgs args )
		{
			this.OnBeforeEnterEditMode( args );
		}

		/// <summary>
		/// Fires the BeforeEnterEditMode event
		/// </summary>
		protected virtual void OnBeforeEnterEditMode( CancelEventArgs args )
		{
			FireBeforeEnterEditMode( args );
		}

        /// <summary>
        /// Lazy inited event handler for the underlying embeddable editor BeforeEnterEditMode event
        /// </summary>
        protected CancelEventHandler BeforeEnterEditModeEventHandler
        {
            get
            {
                if ( beforeEnterEditModeEventHandler == null )
                    beforeEnterEditModeEventHandler = new CancelEventHandler( this.OnBeforeEnterEditMode );

                return beforeEnterEditModeEventHandler;
            }
        }
		#endregion // OnBeforeEnterEditMode

		#region OnBeforeExitEditMode

        private Infragistics.Win.BeforeExitEditModeEventHandler beforeExitEditModeEventHandler;

		private void OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs args )
		{
			this.OnBeforeExitEditMode( args );

            // The text selection is cached only when the exit actually proceeds.
            if (args.Cancel == false)
                this.ApplyCachedTextSelection(sender as EmbeddableEditorBase, false);
		}

		/// <summary>
		/// Fires the BeforeExitEditMode event.
		/// </summary>
		protected virtual void OnBeforeExitEditMode( BeforeExitEditModeEventArgs args )
		{
			// A control that is always in edit mode refuses to leave it. The user's handler is not
			// consulted, and validity is not recorded.
			if (this.AlwaysInEditMode)
			{
				args.Cancel = true;
				return;
			}

			FireBeforeExitEditMode( args );

			// Remember whether the date was valid for the auto-correct behavior.
			//
			this.wasDateValidWhenLastExitingEditMode = this.DateTimeEditor.IsValid;
		}

        /// <summary>
        /// Lazy inited event handler for the underlying embeddable editor BeforeExitEditMode event
        /// </summary>
        protected Infragistics.Win.BeforeExitEditModeEventHandler BeforeExitEditModeEventHandler
        {
            get
            {
                if ( beforeExitEditModeEventHandler == null )
                    beforeExitEditModeEventHandler = new Infragistics.Win.BeforeExitEditModeEventHandler( this.OnBeforeExitEditMode );

                return beforeExitEditModeEventHandler;
            }
        }
		#endregion // OnBeforeExitEditMode

		#region OnAfterEnterEditMode

        private EventHandler afterEnterEditModeEventHandler;

		private void OnAfterEnterEditMode( object sender, EventArgs args )
		{
			// The cached selection is restored before user handlers run, so they see the restored
			// selection.
			this.ApplyCachedTextSelection(sender as EmbeddableEditorBase, true);
			this.OnAfterEnterEditMode( args );
		}

		/// <summary>
		/// Fires the AfterEnterEditMode event
		/// </summary>
		protected virtual void OnAfterEnterEditMode( EventArgs args )
		{
			FireAfterEnterEditMode( args );
		}

        /// <summary>
        /// Lazy inited event handler for the underlying embeddable editor AfterEnterEditMode event
        /// </summary>
        protected EventHandler AfterEnterEditModeEventHandler
        {
            get
            {
                if ( afterEnterEditModeEventHandler == null )
                    afterEnterEditModeEventHandler = new EventHandler( this.OnAfterEnterEditMode );

                return afterEnterEditModeEventHandler;
            }
        }
		#endregion // OnAfterEnterEditMode

		#region OnAfterExitEditMode

        private EventHandler afterExitEditModeEventHandler;

		private void OnAfterExitEditMode( object sender, EventArgs args )
		{
			this.OnAfterExitEditMode( args );
		}

		/// <summary>
		/// Fires the AfterExitEditMode event
		/// </summary>
		protected virtual void OnAfterExitEditMode( EventArgs args )
		{
			FireAfterExitEditMode( args );
		}

        /// <summary>
        /// Lazy inited event handler for the underlying embeddable editor AfterExitEditMode event
        /// </summary>
        protected EventHandler AfterExitEditModeEventHandler
        {
            get
            {
                if ( afterExitEditModeEventHandler == null )
                    afterExitEditModeEventHandler = new EventHandler( this.OnAfterExitEditMode );

                return afterExitEditModeEventHandler;
            }
        }
        #endregion // OnAfterExitEditMode

        #region FireXXX Methods

        /// <summary>
		/// BeforeDropDown event notification.
		/// </summary>
		/// <param name="e">Event args containing information about the event
		/// including a Cancel variable that can be used to cancel the dropdown</param>
		protected internal virtual void FireBeforeDropDown( CancelEventArgs e ) 
		{
			CancelEventHandler handler = (CancelEventHandler)( Events[EVENT_BEFOREDROPDOWN] );
			if ( null != handler )
			{	
				handler( this, e );
			}	
		}

		/// <summary>
		/// AfterDropDown event firing method.  
		/// </summary>
		/// <param name="e">The EventArgs for this event.</param>
		protected internal virtual void FireAfterDropDown( EventArgs e )
		{
			EventHandler handler = (EventHandler)( Events[EVENT_AFTERDROPDOWN] );
			if ( null != handler )
			{	
				handler( this, e );
			}	
		}

		/// <summary>
		/// AfterCloseUp event firing method.  
		/// </summary>
		/// <param name="e">The EventArgs for this event.</param>
		protected internal virtual void FireAfterCloseUp( EventArgs e )
		{
			EventHandler handler = (EventHandler)( Events[EVENT_AFTERCLOSEUP] );
			if ( null != handler )
			{	
				handler( this, e );
			}	
		}

		/// <summary>
		/// Fires the BeforeEnterEditMode event.
		/// </summary>
		protected internal virtual void FireBeforeEnterEditMode( CancelEventArgs e ) 
		{
			CancelEventHandler handler = (CancelEventHandler)( Events[EVENT_BEFOREENTEREDITMODE] );
			if ( null != handler )
			{	
				handler( this, e );
			}	
		}

		/// <summary>
		/// Fires the BeforeExitEditMode event.
		/// </summary>
		protected internal virtual void FireBeforeExitEditMode( BeforeExitEditModeEventArgs e ) 
		{
			Infragistics.Win.BeforeExitEditModeEventHandler handler = (Infragistics.Win.BeforeExitEditModeEventHandler)( this.Events[EVENT_BEFOREEXITEDITMODE] );

			if ( handler == null )
				return;

			handler( this, e );

			// When the exit is cancelled, focus is returned to this control
			//
			if (e.Cancel)
			{
				// Only one control at a time may hold a cancelled exit. If a different control
				// already holds it, this cancel is overridden so focus cannot bounce between two
				// controls.
				if ( null != EmbeddableEditorBase.pendingCanceledEditModeControl && EmbeddableEditorBase.pendingCanceledEditModeControl != this )
				{
					e.Cancel = false;
					return;
				}

				EmbeddableEditorBase.pendingCanceledEditModeControl = this;
                if (!this.Disposing && !this.IsDisposed && this.IsHandleCreated)
                    this.BeginInvoke(new MethodInvoker(this.Select));
			}
		}

		/// <summary>
		/// Fires the AfterEnterEditMode event
		/// </summary>
		protected internal virtual void FireAfterEnterEditMode( EventArgs e ) 
		{
			EventHandler handler = (EventHandler)( Events[EVENT_AFTERENTEREDITMODE] );
			if ( null != handler )
			{	
				handler( this, e );
			}	
		}

		/// <summary>
		/// Fires the AfterExitEditMode event
		/// </summary>
		protected internal virtual void FireAfterExitEditMode( EventArgs e ) 
		{
			EventHandler handler = (EventHandler)( Events[EVENT_AFTEREXITEDITMODE] );
			if ( null != handler )
			{	
				handler( this, e );
			}	
		}
        #endregion // FireXXX Methods

        #region KeyUp/KeyDown

        private KeyEventHandler editorKeyDownEventHandler;
        private KeyPressEventHandler editorKeyPressEventHandler;
        private KeyEventHandler editorKeyUpEventHandler;

        /// <summary>
        /// Lazy inited event handler for the underlying embeddable editor KeyDown event
        /// </summary>
        protected KeyEventHandler EditorKeyDownEventHandler
        {
            get
            {
                if ( this.editorKeyDownEventHandler == null )
                    this.editorKeyDownEventHandler = new KeyEventHandler( OnEditorKeyDown );

                return this.editorKeyDownEventHandler;
            }
        }

        /// <summary>
        /// Lazy inited event handler for the underlying embeddable editor KeyPress event
        /// </summary>
        protected KeyPressEventHandler EditorKeyPressEventHandler
        {
            get
            {
                if ( this.editorKeyPressEventHandler == null )
                    this.editorKeyPressEventHandler = new KeyPressEventHandler( OnEditorKeyPress );

                return this.editorKeyPressEventHandler;
            }
        }

        /// <summary>
        /// Lazy inited event handler for the underlying embeddable editor KeyUp event
        /// </summary>
        protected KeyEventHandler EditorKeyUpEventHandler
        {
            get
            {
                if ( this.editorKeyUpEventHandler == null )
                    this.editorKeyUpEventHandler = new KeyEventHandler( OnEditorKeyUp );

                return this.editorKeyUpEventHandler;
            }
        }        

		private void OnEditorKeyDown( object sender, KeyEventArgs args )
		{
			this.OnEditorKeyDown( args );
		}

		/// <summary>
		/// Method that fires the KeyDown event from a embeddable editor.
		/// </summary>
		/// <param name="args">Keyboard event arguments</param>
		protected virtual void OnEditorKeyDown( KeyEventArgs args )
		{
            // Tab moves focus out of the control itself: any open dropdown is closed first, and
            // the Shift state decides the direction. Handled is set so the editor does not also
            // act on the key.
            if ( args.KeyData == Keys.Tab || args.KeyData == ( Keys.Tab | Keys.Back | Keys.Shift ) )
			{
                // Close the dropdown before moving focus to another control
                if ( this.DateTimeEditor.IsDroppedDown )
                {
                    this.CloseUp();                    
                }

                bool forward = true;
                if ( ( System.Windows.Forms.Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
                    forward = false;

				this.SetFocusToNextControl( forward );

                args.Handled = true;
			}

			// Editor keys are always forwarded to the control's KeyDown, including a Tab already
			// handled here.
			this.OnKeyDown (args);
		}

		private void OnEditorKeyPress( object sender, KeyPressEventArgs args )
		{
			this.OnEditorKeyPress( args );
		}

		/// <summary>
		/// Method that fires the KeyPress event from a embeddable editor
		/// </summary>
		/// <param name="args">Keyboard event arguments</param>
		protected virtual void OnEditorKeyPress( KeyPressEventArgs args )
		{
			this.OnKeyPress (args);
		}

		private void OnEditorKeyUp( object sender, KeyEventArgs args )
		{
			this.OnEditorKeyUp( args );
		}

		/// <summary>
		/// Method that fires the KeyUp event from a embeddable editor
		/// </summary>
		/// <param name="args">Keyboard event arguments</param>
		protected virtual void OnEditorKeyUp( KeyEventArgs args )
		{
			this.OnKeyUp (args);
		}
		#endregion  KeyUp/KeyDown

		#region DESIGN TIME ONLY

		/// <summary>
		/// Displays an about box if set in design time
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraDateTimeEditor_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorAttribute( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( UITypeEditor ) ) ]
		[ParenthesizePropertyName(true)]
		public object About 
		{ 
			get{ return null; }
		}

		#endregion DESIGN TIME ONLY

		#region EmbeddableEditor

		/// <summary>
		/// Indicates whether the embeddable editor used by the control has been created.
		/// </summary>
		protected override bool HasInternalEditor
		{
			get
			{
				return this.embeddableEditor != null;
			}
		}

		/// <summary>
		/// A reference to the embeddable editor associated with this control.
		/// </summary>
		protected override EmbeddableEditorButtonBase ExternalEditor
		{
			get
			{
				return this.DateTimeEditorCopy;
			}
		}

		/// <summary>
		/// Indicates whether the copy of the embeddable editor has been created.
		/// </summary>
		protected override bool HasExternalEditor
		{
			get
			{
				return this.embeddableEditorCopy != null;
			}
		}

		/// <summary>
		/// Called when an embeddable editor has been created.
		/// </summary>
		/// <param name="editor">The editor that was created.</param>
		/// <param name="controlEditor">True if the editor is the one used by the control.</param>
		protected override void OnEditorCreated( EmbeddableEditorBase editor, bool controlEditor )
		{
			base.OnEditorCreated( editor, controlEditor );

			EditorWithMask maskEditor = editor as EditorWithMask;
			// A copy editor created later picks up the current interval settings.
			if ( maskEditor != null && this.spinButtonIntervalSettings != null )
				maskEditor.SpinButtonIntervalSettings.InitializeFrom( this.spinButtonIntervalSettings );
		}

		#endregion //EmbeddableEditor

		#region IEditType Members

		Type IEditType.EditType
		{
			get
			{
				return typeof( DateTime );
			}
		}

		#endregion //IEditType Members

		#region CreateComponentRole

		/// <summary>
		/// Creates the component role used by the application styling.
		/// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraDateTimeEditor );
		}

		#endregion //CreateComponentRole

		#region DropDownStyle

		/// <summary>
		/// Gets/sets the style of the dropdown.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual DropDownStyle DropDownStyle
		{
			get
			{
				return this.dropdownStyle;
			}
			set
			{
				if ( this.dropdownStyle != value )
				{
					if ( !Enum.IsDefined( typeof( DropDownStyle ), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( "DropDownStyle", (int)value, typeof( DropDownStyle ) );

					this.dropdownStyle = value;

					// Changing the dropdown style leaves edit mode so the editor is rebuilt with
					// the new style.
					if ( this.Editor.IsInEditMode )
						this.Editor.ExitEditMode( true, true );

					if ( this.mainElement != null )
						this.mainElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.DropDownStyle );
				}
			}
		}

		/// <summary>
		/// Resets the <see cref="DropDownStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownStyle()
		{
			this.DropDownStyle = defaultDropDownStyle;
		}

		/// <summary>
		/// Determines whether the DropDownStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDropDownStyle()
		{
			return this.dropdownStyle != defaultDropDownStyle;
		}

		#endregion //DropDownStyle

		#region ResolveSelectedTextAppearance

		internal bool ResolveSelectedTextAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps );

			// The highlight colors apply only when the control is focused, the style is not
			// DropDown, the calendar is closed, and the resolved style is not WindowsVista.
			// Otherwise the normal colors stand and false is returned.
			if ( !this.Focused ||
				this.DropDownStyle == DropDownStyle.DropDown ||
				this.DateTimeEditor.IsDroppedDown ||
				this.DisplayStyleResolved == EmbeddableElementDisplayStyle.WindowsVista )
				return false;

			appearance.BackColor = SystemColors.Highlight;
			requestedProps &= ~AppearancePropFlags.BackColor;

			appearance.ForeColor = SystemColors.HighlightText;
			requestedProps &= ~AppearancePropFlags.ForeColor;

			return true;
		}

		#endregion //ResolveSelectedTextAppearance

		#region SpinButtonIntervalSettings

		/// <summary>
		/// Gets the settings that control the intervals at which the spin buttons repeat.
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_P_SpinButtonIntervalSettings")]
		[LocalizedCategory("LC_Behavior")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public SpinButtonIntervalSettings SpinButtonIntervalSettings
		{
			get
			{
				if ( this.spinButtonIntervalSettings == null )
				{
					this.spinButtonIntervalSettings = new SpinButtonIntervalSettings();
					this.spinButtonIntervalSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );
				}

				return this.spinButtonIntervalSettings;
			}
		}

		/// <summary>
		/// Determines whether the <see cref="SpinButtonIntervalSettings"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSpinButtonIntervalSettings()
		{
			return this.spinButtonIntervalSettings != null && this.spinButtonIntervalSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="SpinButtonIntervalSettings"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonIntervalSettings()
		{
			if ( this.spinButtonIntervalSettings != null )
				this.spinButtonIntervalSettings.Reset();
		}

		#endregion //SpinButtonIntervalSettings

		#region Infragistics.Shared.IUltraLicensedComponent.License Member

		UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion

		#region Shadowed Properties
		#region BackColor [Shadowed Property]

		/// <summary>
		/// The color which this control uses to display its background. 
		/// It will set the BackColor property of the control instead of setting an 
		/// appearance in the Appearances collection so that the BackColor can be set 
		/// when Appearance objects are disabled.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;

				// The color is written to the Appearance as well, so it takes part in appearance
				// resolution. Reading Appearance allocates the holder if it does not exist yet.
				this.Appearance.BackColor = value;

			}
		}
		#endregion // BackColor

		#region BackgroundImage [Shadowed Property]

		/// <summary>
		///The background image shown by this control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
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
		#endregion // BackgroundImage

		#region ForeColor [Shadowed Property]

		/// <summary>
		/// The forecolor used by this control. It will set the ForeColor property
		/// of the control instead of setting an appearance in the Appearances 
		/// collection so that the ForeColor can be set when Appearance objects 
		/// are disabled.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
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
		#endregion // ForeColor

		#region Cursor [Shadowed Property]

		/// <summary>
		/// The mouse Cursor used by this control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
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
        #endregion
        #endregion // Shadowed Properties

		#region Base Overrides
		#region GetEditor [Base Override]

		/// <summary>
		/// Returns the editor associated with the control.
		/// </summary>
		protected internal override EditorWithMask GetEditor()
		{
			return this.DateTimeEditor;
		}
        #endregion // GetEditor

		#region GetMaskDisplayMode [Base Override]

		/// <summary>
		/// Gets the mask display mode for this editor.
		/// </summary>
        /// <returns>Returns the MaskDisplayMode corresponding to this editor.</returns>
		protected internal override MaskMode GetMaskDisplayMode()
		{
			return this.MaskDisplayMode;
		}
        #endregion // GetMaskDisplayMode

		#region GetNullable [Base Override]

		/// <summary>
		/// Used to notify the control whether to accept null values
		/// </summary>
        protected internal override bool GetNullable()
        {
            return this.Nullable;
        }
        #endregion // GetNullable

		#region GetNullText [Base Override]

		/// <summary>
		/// Returns the string to display when the control contains a null value
		/// </summary>
        /// <returns>Returns the NullText string value.</returns>
        protected internal override string GetNullText()
        {
            return this.NullText;
        }
        #endregion // GetNullText

        #region GetValue [Base Override]

        /// <summary>
        /// Get the value of the data in the editor.
        /// </summary>
        /// <returns>Returns the value of the data in the editor</returns>
        protected internal override object GetValue()
		{
			return this.Value;
		}
        #endregion // GetValue

        #region SetValue [Base Override]

        /// <summary>
        /// Set value of the data in the editor
        /// </summary>
        /// <param name="newVal">New value to set</param>
        protected internal override void SetValue(object newVal)
		{
			this.Value = newVal;
		}
        #endregion // SetValue

        #region GetUIElement [Base Override]

        /// <summary>
        /// Used if a custom editor element is needed; causes the element created by this call to be placed on the  
        /// Control's UIElement tree.
        /// </summary>
        /// <returns>The controls ui element or null if editor element can't be created.</returns> 
        protected internal override UIElement GetUIElement()
		{
			return this.UIElement;
		}
        #endregion // GetUIElement

		#region InternalSetDateTime

		/// <summary>
		/// Helper method used to set the datetime value.
		/// </summary>
		/// <param name="newVal">The new date and time.</param>
        internal void InternalSetDateTime(DateTime newVal)
        {
			// Check if the new date is within the range
			//
			if ( newVal < this.MinDate || newVal > this.MaxDate )
				throw new ArgumentException( SR.GetString("LER_UltraDateTimeEditor_DateTimeOutOfRange_Exception"));

			this.dateTime = newVal;

			return;
		}

		/// <summary>
		/// Returns the default date to use as the value for the control.
		/// </summary>
		internal DateTime DefaultDateTime
		{
			get
			{
				// Today's date is used when it falls within MinDate..MaxDate, otherwise MinDate.
				// For example, with MinDate 2030-01-01 the default value is 2030-01-01.
				if ( DateTime.Today >= this.minDate && DateTime.Today <= this.maxDate )
					return DateTime.Today;

				return this.minDate;
			}
		}

		#endregion //InternalSetDateTime		

		#endregion Base Overrides

		#region Member Variables

        /// <summary>
        /// These are the outer limits for MinDate and MaxDate, both inclusive.
        /// </summary>
        private DateTime defaultMinDate = new DateTime(1753, 1, 1);
		private DateTime defaultMaxDate = new DateTime(9998, 12, 31);
		private DateTime	dateTime = DateTime.Today;


		// Masked Edit data

		/// <summary>
		/// Mask mode for display.
		/// </summary>
		private MaskMode		displayMode = defaultDisplayMode;
		/// <summary>
		/// The clipping level mask mode.
		/// </summary>
		private MaskMode		clipMode = defaultClipMode;


		// Button Display Style
		private ButtonDisplayStyle		dropDownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;
	

		// Calendar dropdown
		private DropDownListAlignment dropdownCalendarAlignment = defaultDropDownCalendarAlignment;


		/// <summary>
		/// The control's actual value, which can be a datetime or null
		/// </summary>
		private object controlValue = DateTime.Today;

		private string nullText = string.Empty;

		private bool nullable = true;

		private char promptChar = defaultPromptChar;

		private bool firstDraw = true;

		// Used by the auto correct date logic; persisted between method calls.
		// Also tracks whether the date was valid when edit mode was last exited.
		//
		private object			lastValidValue			 =	DateTime.Today;
		private bool            wasDateValidWhenLastExitingEditMode = true;
		private object			lastOnEnterDate			 =	DateTime.Today;

        #endregion //Member Variables
    }
}
