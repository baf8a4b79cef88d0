#region Using directives
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraColorPalette;
#endregion // Using directives


namespace Infragistics.Win.UltraWinEditors
{
    #region UltraColorPicker

    /// <summary>
    /// Control which is responsible for color selection.
    /// </summary>
	[Designer("Infragistics.Win.UltraWinEditors.UltraColorPickerDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
    [ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraColorPicker.png")]
    [UltraLicense("UltraColorPicker")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [DefaultEvent("ColorChanged")]
    [DefaultProperty("Color")]
    [LocalizedDescription("LD_UltraColorPicker")]
    public class UltraColorPicker : EditorWithTextDropDownControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
    {
        #region Member Variables

        private static readonly object EVENT_COLORWIN32CHANGED	= new object( );
        private static readonly object EVENT_COLOROLECHANGED	= new object( );
        private static readonly object EVENT_COLORHTMLCHANGED	= new object( );
        private static readonly object EVENT_COLORCOLORCHANGED	= new object( );

		private UltraLicense license = null;
        private System.ComponentModel.Container components = null;
        private Color colorValue             = SystemColors.Control;
        private Color defaultColorValue      = SystemColors.Control;
        private bool  allowEmpty             =  true;

        private ColorPickerEditorStyle style = ColorPickerEditorStyle.Default;

        private Color lastValidColor = SystemColors.Control;

        private UltraPaletteInfo paletteInfo = null;

        private System.ComponentModel.IContainer componentContainer = null;

        #endregion // Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new instance of UltraColorPicker
        /// </summary>
        public UltraColorPicker()
        {
			try
			{
				// A missing license file leaves license null instead of failing construction.
				this.license = LicenseManager.Validate(typeof(UltraColorPicker), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        #endregion // Constructor

        #region Inherited Methods

			#region Dispose
		/// <summary>
		/// Cleans up resources when the control is disposed.
		/// </summary>
		/// <param name="disposing">True if the control is being disposed; false if it is being finalized</param>
		protected override void Dispose(bool disposing)
		{
            // Managed components are disposed only on explicit disposal, not during finalization.
            if(disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
			
			base.Dispose(disposing);
		}
		#endregion // Dispose

			#region CreateEditorWithText

		/// <summary>
		/// Creates an EditorWithText object. This method is called asynchronously in case of 
		/// remote editor.
		/// </summary>
		/// <returns>An EditorWithText object.</returns>
		protected override EditorWithText CreateEditorWithText()
		{
			return new ColorPickerEditor();
		}

		/// <summary>
		/// Creates an EditorWithText object.
		/// </summary>
		/// <param name="owner">Owner of the editor.</param>
		/// <returns>An EditorWithText object.</returns>
		protected override EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner )
		{
			return new ColorPickerEditor( owner );
		}

		#endregion // CreateEditorWithText
			
			#region CreateOwner
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new ColorPickerControlOwnerInfo(this);
		} 
			#endregion //CreateOwner

		#region OnValueChanged

		/// <summary>
		/// Called when Value changes.
		/// </summary>
		/// <param name="args">EventArgs.</param>
		protected override void OnValueChanged(EventArgs args)
		{
			string text = string.Empty;

			// Update the display text and current value if the value is valid
			// and convert it from Color to string.
			//
			if ( ControlEditor.IsValid && null != ControlEditor.Value )
			{
				// A cast failure is swallowed and colorValue keeps its previous value; the cast on
				// the next line is not guarded, though.
				try
				{
					colorValue = (Color)ControlEditor.Value;
				}
				catch ( Exception )
				{
				}
				
				SetText( GetDisplayStrFromColor( (Color)ControlEditor.Value ) );
			}
			
			// Cleared text becomes Color.Empty, or DefaultColor when empties are not allowed.
			// Assigning Value here can cause this method to run again.
			if ( ControlEditor.CurrentEditText.Length == 0 )
			{
                ControlEditor.Value = AllowEmpty ? Color.Empty : DefaultColor;
                if ( null != this.UIElement )
                    this.UIElement.DirtyChildElements( true );
            }

			// The text-changed notification fires on every value change, even when the color
			// itself did not change.
			base.OnTextChanged( new EventArgs( ) );

			this.Modified = true;

			// Value-changed and the four color events fire only when the color differs from the
			// last one reported, so repeated editor notifications with the same color stay silent.
			if ( this.lastValidColor != this.colorValue )
			{
				this.FireValueChanged( args );
				OnAllColorChanged( );

				// This is updated after the events, so a handler that reads lastValidColor
				// indirectly still sees the previous color.
				this.lastValidColor = this.colorValue;
			}
		}

		#endregion // OnValueChngd

			#region InternalSetValue/InternalGetValue

		internal override bool InternalSetValue( object newVal )
		{
			// Anything other than a Color is rejected with false, and nothing changes.
			if ( !( newVal is Color ) )
				return false;

			Color newColor = (Color)newVal;
			
			// While editing, the editor owns the live value, so writes go to it; otherwise the
			// field is the only store.
			if ( this.IsInEditMode )
			{
				ControlEditor.Value = newColor;
			}
			else
			{
				this.colorValue = newColor;
			}

			return true;
		}

		internal override bool InternalGetValue( out object val )
		{
			if ( this.IsInEditMode )
				val = ControlEditor.Value;
			else
				val = this.colorValue;

			return true;
		}

            #region CreateComponentRole
        protected override AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraColorPicker);
        }
            #endregion CreateComponentRole

			#endregion // InternalSetValue/InternalGetValue

        #endregion Inherited Methods

        #region Private Methods

		/// <summary>
		/// Fires in a fixed order: Color, Html, Ole, Win32. All four share one EventArgs instance.
		/// </summary>
		private void OnAllColorChanged( )
		{
			EventArgs eArgs = new EventArgs( );

			OnColorChanged( this, eArgs );
			OnColorHtmlChanged( this, eArgs );
			OnColorOleChanged( this, eArgs );
			OnColorWin32Changed( this, eArgs );
		}

            #region OnColorChanged 
        /// <summary>
        /// Called when Color Changed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected void OnColorChanged(System.EventArgs e)
        {
			System.EventHandler handler = (System.EventHandler)Events[ EVENT_COLORCOLORCHANGED ];
			if ( null != handler )
				handler( this, e );
        }

        private void OnColorChanged(object sender, System.EventArgs e)
        {
            this.OnColorChanged(e);
        } 
            #endregion // OnColorChanged

            #region OnColorHtmlChanged 
        /// <summary>
        /// Called when ColorHtml Changed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected void OnColorHtmlChanged(System.EventArgs e)
        {
			System.EventHandler handler = (System.EventHandler)Events[ EVENT_COLORHTMLCHANGED ];
			if ( null != handler )
				handler( this, e );
        }

        private void OnColorHtmlChanged(object sender, System.EventArgs e)
        {
            this.OnColorHtmlChanged(e);
        } 
            #endregion // OnColorHtmlChanged

            #region OnColorOleChanged 
        /// <summary>
        /// Called when ColorOle Changed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected void OnColorOleChanged(System.EventArgs e)
        {
			System.EventHandler handler = (System.EventHandler)Events[ EVENT_COLOROLECHANGED ];
			if ( null != handler )
				handler( this, e );
        }

        private void OnColorOleChanged(object sender, System.EventArgs e)
        {
            this.OnColorOleChanged(e);
        }
            #endregion // OnColorOleChanged

            #region OnColorWin32Changed 
        /// <summary>
        /// Called when ColorWin32 Changed
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected void OnColorWin32Changed(System.EventArgs e)
        {
			System.EventHandler handler = (System.EventHandler)Events[ EVENT_COLORWIN32CHANGED ];
			if ( null != handler )
				handler( this, e );
        }

        private void OnColorWin32Changed(object sender, System.EventArgs e)
        {
            this.OnColorWin32Changed(e);
        } 
            #endregion // OnColorWin32Changed

        #endregion

        #region Component Designer generated code

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        #endregion // Component Designer generated code

        #region Shortcut Properties

        private ColorPickerEditor ColorPickerEditor { get { return this.ControlEditor as ColorPickerEditor; } }

        #endregion // Shortcut Properties

		// Override the OnAfterEnterEditMode and sync up the editor's properties with the
		// control's.
		// 
		
			#region OnAfterEnterEditMode

		/// <summary>
		/// Called after the editor's has entered edit mode.
		/// </summary>
		/// <param name="args">EventArgs</param>
		protected override void OnAfterEnterEditMode(EventArgs args)
		{
			base.OnAfterEnterEditMode(args);

			// AllowEmpty and DefaultColor are copied into the editor before Value is assigned,
			// because the property getters read the editor's copies while in edit mode.
			this.ColorPickerEditor.AllowEmpty = this.allowEmpty;
			this.ColorPickerEditor.DefaultColor = this.defaultColorValue;

			// Set the style of the editor as well as the control
			this.ColorPickerEditor.Style = this.style;

			Color color;
			// This mirrors the normalization in the Color getter: empty without AllowEmpty, or a
			// system color under Legacy, becomes DefaultColorResolved before it reaches the
			// editor.
			if ( Color.Empty == this.colorValue && ! this.AllowEmpty )
				color = this.DefaultColorResolved;
			else if ( this.colorValue.IsSystemColor
				&& ColorPickerEditorStyle.Legacy == this.StyleResolved )
				color = this.DefaultColorResolved;
			else
				color = this.colorValue;

			this.ColorPickerEditor.Value = color;

			// lastValidColor is seeded with the value handed to the editor, so entering edit mode
			// alone does not raise ColorChanged in OnValueChanged.
			lastValidColor = color;
		}

			#endregion // OnAfterEnterEditMode	
    
		#region Serialization

        [ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		protected bool ShouldSerializeColor( )
		{
			// Since this control provides the editor that is displayed onscreen
			// (as opposed to UltraGrid which provides the embeddable editor) we
			// can just ask the editor whether to serialize this property or not.
			// 
			if ( this.ColorPickerEditor.IsInEditMode )
				return this.ColorPickerEditor.ShouldSerializeColor( );

			// Outside edit mode, Color is serialized only when it differs from DefaultColor,
			// comparing raw fields without normalization.
			return this.colorValue != this.defaultColorValue;
		}

        [ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		protected bool ShouldSerializeDefaultColor( )
		{
			// Since this control provides the editor that is displayed onscreen
			// (as opposed to UltraGrid which provides the embeddable editor) we
			// can just ask the editor whether to serialize this property or not.
			// 
			if ( this.ColorPickerEditor.IsInEditMode )
				return this.ColorPickerEditor.ShouldSerializeDefaultColor( );

			// SystemColors.Control is the design-time baseline for DefaultColor, matching its
			// field initializer.
			return this.defaultColorValue != SystemColors.Control;
		}
		
        [ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		public void ResetColor( )
		{
			// Since this control provides the editor that is displayed onscreen
			// (as opposed to UltraGrid which provides the embeddable editor) we
			// can just ask the editor to reset this property.
			// 
			if ( this.ColorPickerEditor.IsInEditMode )
				this.ColorPickerEditor.ResetColor( );
			else
				this.colorValue = this.defaultColorValue;

            // UIElement is dereferenced without a null check, unlike in OnValueChanged.
            this.UIElement.DirtyChildElements( true );
		}
		
        [ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		public void ResetDefaultColor( )
		{
			// Since this control provides the editor that is displayed onscreen
			// (as opposed to UltraGrid which provides the embeddable editor) we
			// can just ask the editor to reset this property.
			// 
			if ( this.ColorPickerEditor.IsInEditMode )
				this.ColorPickerEditor.ResetDefaultColor( );
			else
				this.defaultColorValue = SystemColors.Control;

            this.UIElement.DirtyChildElements( true );
		}
		
        [ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		protected bool ShouldSerializeAllowEmpty( )
		{
			// AllowEmpty defaults to true, so only false is persisted.
			return ! this.allowEmpty;
		}

        [ EditorBrowsable( EditorBrowsableState.Advanced )  ]
		public void ResetAllowEmpty( )
		{
			this.allowEmpty = true;

            this.UIElement.DirtyChildElements( true );
		}

		#endregion // Serialization

        #region GetDisplayStrFromColor

        /// <summary>
        /// Gets Display string from Color
        /// </summary>
        private string GetDisplayStrFromColor(System.Drawing.Color ownerColor)
        {
            // The editor thinks the color is a Color, so let us give it a Color.             
            // -------------------------------------------------------------------------------
            object editor_ColorVal = ControlEditor.GetDataFilteredDestinationValue(ownerColor, ConversionDirection.EditorToDisplay, this.Owner, this);
            object ourText_ColorVal = ControlEditor.GetDataFilteredDestinationValue(editor_ColorVal, ConversionDirection.OwnerToEditor, this.Owner, this);
            return (string)ourText_ColorVal;
        }
        #endregion // GetDisplayStrFromColor

        /// <summary>
		/// This text which is displayed in the control or editor.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property indicate the text which is displayed inside the control or editor. This is the single value via which the content of associated edit control is tracked.</p>
		/// <p class="note"><b>Note: </b>Only a single line of text may be entered regardless of the setting of <b>Multiline</b> property.</p>
		/// </remarks> 
		public override System.String Text
		{
			get
			{
                // If we are in edit mode, return the CurrentEditText. 
				if ( ControlEditor.IsInEditMode && !ControlEditor.IsEnteringEditMode)
				{
                    string str = ControlEditor.CurrentEditText;
                    // The current edit text is written back through SetText, so reading Text has a
                    // side effect while editing.
                    SetText(str);
                    return str;				
				}
				else
				{
                    return GetDisplayStrFromColor(this.colorValue);					
				}
			}
			set
			{
                // If we are in edit mode, pass the value to the editor. 
				if ( ControlEditor.IsInEditMode && !ControlEditor.IsEnteringEditMode )
				{
					// With a DataFilter present the string is parsed to a Color first; otherwise
					// the raw string goes to the editor to convert.
					if ( null != this.DataFilter )
					{
						ControlEditor.Value = ColorPickerEditor.ColorFromString( value, DefaultColorResolved, AllowEmpty );
						return;
					}

					ControlEditor.Value = value;
					return;
				}

				// Translate the string into a color. Then handle our color value. 
				Color colorVal = ColorPickerEditor.ColorFromString( value, DefaultColorResolved, AllowEmpty );

				// Outside edit mode, events fire only when the parsed color differs from the
				// stored one.
				if ( this.colorValue != colorVal )
				{
					this.colorValue = colorVal;
					this.Modified = false;

					base.OnTextChanged( new EventArgs( ) );
					this.FireValueChanged( new EventArgs( ) );

					OnAllColorChanged( );

					if ( null != this.UIElement )
						this.UIElement.DirtyChildElements( true );
				}
			}
		}

        #region events

        #region ColorWin32Changed

        /// <summary>
        /// Event notification as the <see cref="UltraColorPicker.ColorWin32"/> property has changed
        /// </summary>
        [LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
        public event EventHandler ColorWin32Changed
        {
            add
            {
                Events.AddHandler( EVENT_COLORWIN32CHANGED, value );
            }
            remove
            {
                Events.RemoveHandler( EVENT_COLORWIN32CHANGED, value );
            }
        }
        #endregion ColorWin32Changed
        
        #region ColorOleChanged

        /// <summary>
        /// Event notification as the <see cref="UltraColorPicker.ColorOle"/> property has changed
        /// </summary>
        [LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
        public event EventHandler ColorOleChanged
        {
            add
            {
                Events.AddHandler( EVENT_COLOROLECHANGED, value );
            }
            remove
            {
                Events.RemoveHandler( EVENT_COLOROLECHANGED, value );
            }
        }
        #endregion ColorOleChanged
        
        #region ColorHtmlChanged

        /// <summary>
        /// Event notification as the <see cref="UltraColorPicker.ColorHtml"/> property has changed
        /// </summary>
        [LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
        public event EventHandler ColorHtmlChanged
        {
            add
            {
                Events.AddHandler( EVENT_COLORHTMLCHANGED, value );
            }
            remove
            {
                Events.RemoveHandler( EVENT_COLORHTMLCHANGED, value );
            }
        }
        #endregion ColorHtmlChanged

        #region ColorChanged

        /// <summary>
        /// Event notification as the <see cref="UltraColorPicker.Color"/> property has changed
        /// </summary>
        [LocalizedDescription("LD_UltraColorPicker_E_ColorChanged")]
		[LocalizedCategory("LC_Action")]
        public event EventHandler ColorChanged
        {
            add
            {
                Events.AddHandler( EVENT_COLORCOLORCHANGED, value );
            }
            remove
            {
                Events.RemoveHandler( EVENT_COLORCOLORCHANGED, value );
            }
        }
        #endregion ColorChanged

		/// <summary>
        /// Event is no longer supported.
		/// </summary>
        [Obsolete("This event is no longer supported and will be removed in a future version of control.", false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		public override event System.EventHandler SelectionChangeCommitted; 

		/// <summary>
		/// Event is no longer supported.
		/// </summary>
        [Obsolete("This event is no longer supported and will be removed in a future version of control.", false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		public override event System.EventHandler SelectionChanged; 

		#endregion // events

        #region Properties

        #region License

        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License 
		{
			get { return this.license; }
		}
		#endregion License

		#region About

		/// <summary>
		/// The About property displays information about the control library.
		/// </summary>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [ParenthesizePropertyName(true)]
        [LocalizedDescription("LD_UltraColorPicker_P_About")]
		[LocalizedCategory("LC_Design")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DesignOnly(true)]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public object About 
		{
            get { return null; }
		}
		
		#endregion	//About

		#region Editor

		/// <summary>
		/// Returns an embeddable editor instance.
		/// </summary>
        /// <remarks>
        /// <br /><b>Editor</b> is the embeddable editor that this control utilizes to provide most of its functionality. 
        /// In non-standalong mode, you should use this editor as opposed to the one provided by the <see cref="EditorWithTextDropDownControlBase.InternalEditor"/> property.
        /// </remarks>
        [EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		[Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public override Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				return this.ProvidedEditor;
			}
		} 

		#endregion // Editor

        #region UIElement

        /// <summary>
        /// Returns the primary UIElement of the control.
        /// </summary>
        [LocalizedDescription("LD_UltraTextEditor_P_UIElement")]
        [LocalizedCategory("LC_Misc")]
        [Browsable(false)]
        public new UIElement UIElement { get { return this.ControlUIElement; } }

        #endregion // UIElement

        #region Color

        /// <summary>
		/// Gets or sets the color that can be associated with an object.
		/// </summary>
        [ LocalizedDescription("LD_UltraColorPicker_P_Color") ]
		[LocalizedCategory("LC_Behavior")]
        [ Bindable( true ) ]
        public Color Color
		{
			get
			{
				// With AllowEmpty false an empty stored color reads as DefaultColorResolved, so
				// callers never see Color.Empty in that state.
				if ( Color.Empty == this.colorValue && ! this.AllowEmpty )
					return this.DefaultColorResolved;

                // Under Legacy style a system color is never reported; it is replaced by
                // DefaultColorResolved, so a stored SystemColors.Control reads back as Red when
                // the default is also a system color.
                if ( this.colorValue.IsSystemColor
					&& ColorPickerEditorStyle.Legacy == this.StyleResolved )
					return this.DefaultColorResolved;                
            
				return this.colorValue;
			}
			set
			{
                // The comparison is against the raw stored value before normalization, so setting
                // a value that normalizes to the current color still goes on and raises the change
                // events again.
                if (value == this.colorValue)
                    return;

                Color newVal = value;

                if (Color.Empty == value)
                {
                    if (!this.AllowEmpty)
                        newVal = this.DefaultColorResolved;
                }
                else if (value.IsSystemColor
                    && ColorPickerEditorStyle.Legacy == this.StyleResolved)
                    newVal = this.DefaultColorResolved;                

			    // If in edit mode, then need to pass the value to the editor so it can
			    // update the button states. When in edit mode the editor is the editor
			    // that is displayed on the screen and therefore need to communicate
			    // the value to it.
			    // 
                this.colorValue = newVal;

			    // Outside edit mode the events are raised here. In edit mode they come later
			    // through OnValueChanged once the editor reports the new value.
			    if ( ! this.ColorPickerEditor.IsInEditMode )
			    {
                    // A programmatic change is not a user edit, so Modified is cleared before the
                    // events fire.
                    this.Modified = false;
				    base.OnTextChanged( new EventArgs( ) );
				    this.FireValueChanged( new EventArgs( ) );

				    OnAllColorChanged( );
			    }
			    else
                    this.ColorPickerEditor.Value = newVal;

                this.UIElement.DirtyChildElements(true);
			}
		}

		#endregion // Color

		#region ColorOle

		/// <summary>
		/// Color represented in OLE format, which is BGR (Blue Green Red).
		/// </summary>
        [ Bindable( true ) ]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
        public int ColorOle
        {
            get
            {
                // Reads go through the normalized Color getter, so conversions reflect the
                // resolved color and not the raw field.
                return ColorTranslator.ToOle( this.Color );
            }
            set
            {
                this.Color = ColorTranslator.FromOle( value );
            }
        }

		#endregion // ColorOle

		#region ColorHtml

		/// <summary>
		/// Color represented in HTML format.
		/// </summary>
        [ Bindable( true ) ]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
        public string ColorHtml
        {
            get
            {
                return ColorTranslator.ToHtml( this.Color );
            }
            set
            {
                // Writes route through Color, so normalization and change events apply to these
                // formats too.
                this.Color = ColorTranslator.FromHtml( value );
            }
        }

		#endregion // ColorHtml
				
		#region ColorWin32

		/// <summary>
		/// Color represented in Win32 format, which is BGR (Blue Green Red).
		/// </summary>
        [ Bindable( true ) ]
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
        public int ColorWin32
        {
            get
            {
                return ColorTranslator.ToWin32( this.Color );
            }
            set
            {
                this.Color = ColorTranslator.FromWin32( value );
            }
        }

		#endregion // ColorWin32

		#region DefaultColor

		/// <summary>
		/// Default color to display in the color picker dialog.
		/// </summary>
        [ LocalizedDescription("LD_UltraColorPicker_P_DefaultColor") ]
		[LocalizedCategory("LC_Behavior")]
		public Color DefaultColor
		{
			get
			{
				// In edit mode the editor's copy is authoritative; the field is synced into the
				// editor on entering edit mode.
				return this.ColorPickerEditor.IsInEditMode 
					? this.ColorPickerEditor.DefaultColor
					: this.defaultColorValue;
			}
			set
			{
				if ( ! this.ColorPickerEditor.IsInEditMode )
					this.defaultColorValue = value;
				else
					this.ColorPickerEditor.DefaultColor = value;

                this.UIElement.DirtyChildElements( true );
			}
		}
		
		#endregion // DefaultColor
		
		#region AllowEmpty

		/// <summary>
		/// Indicates whether the control can have empty value.
		/// </summary>
        [ LocalizedDescription("LD_UltraColorPicker_P_AllowEmpty") ]
		[LocalizedCategory("LC_Behavior")]
		public bool AllowEmpty
		{
			get
			{
				return this.ColorPickerEditor.IsInEditMode 
					? this.ColorPickerEditor.AllowEmpty
					: this.allowEmpty;
			}
			set
			{
				if ( ! this.ColorPickerEditor.IsInEditMode )
					this.allowEmpty = value;
				else
					this.ColorPickerEditor.AllowEmpty = value;

                this.UIElement.DirtyChildElements( true );
			}
		}

		#endregion // AllowEmpty

		#region CustomColors

		/// <summary>
		/// Gets or sets array of colors to display in custom colors section of the dialog.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public CustomColor[] CustomColors
		{
			get
			{
				return this.ColorPickerEditor.CustomColors;
			}
			set
			{
				this.ColorPickerEditor.CustomColors = value;
			}
		}

		#endregion // CustomColors

		#region Style

		/// <summary>
		/// Gets or sets the style of the color picker.
		/// </summary>
		[LocalizedDescription("LD_UltraColorPicker_P_Style")]
		[LocalizedCategory("LC_Behavior")]
		public ColorPickerEditorStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				// The style is pushed to the field, the control's editor, and any external editor,
				// so all three agree.
				this.style = value;
				this.ColorPickerEditor.Style = value;
				if ( this.HasExternalEditor )
				{
			
					((ColorPickerEditor)this.ProvidedEditor).Style = value;
				}
                this.UIElement.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Returns true if the Style property needs to be serialized.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeStyle( )
		{
			// Default is the baseline; its effective meaning comes from StyleResolved.
			return this.style != ColorPickerEditorStyle.Default;
		}

		/// <summary>
		/// Resets the Style property.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetStyle( )
		{
			this.Style = ColorPickerEditorStyle.Default;
		}

		#endregion // Style

		#region PaletteInfo

		/// <summary>
		/// Determine if the palette of colors display in the color picker should be modified. 
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraColorPicker_P_PaletteInfo")]
		[TypeConverter(typeof(UltraColorPalette.UltraColorPalette.PaletteInfoConverter))]
		public UltraPaletteInfo PaletteInfo
		{
			get
			{
				// Created lazily: the palette starts from the default palette and is owned by the
				// private container, so the container disposes it.
				if ( null == this.paletteInfo )
				{
					this.paletteInfo = new UltraPaletteInfo();	
					this.paletteInfo.ResetToDefaultPalette();			
					// A palette held by this container counts as internal, and
					// ShouldSerializePaletteInfo skips it.
					this.ComponentContainer.Add( this.paletteInfo );

					this.OnPaletteInfoAttach( this.paletteInfo, null );

				}

				return this.paletteInfo;			
			}
			set
			{
				if ( this.paletteInfo != value )
				{
					UltraPaletteInfo oldPaletteInfo = this.paletteInfo;
					// Only the first UltraPaletteInfo in the container is removed and disposed. An
					// externally supplied palette is never in that container, so it is left alive.
					if ( null != oldPaletteInfo && null != this.componentContainer )
					{
						foreach ( System.ComponentModel.IComponent component 
							in this.componentContainer.Components )
						{
							if ( component is UltraPaletteInfo )
							{
								this.componentContainer.Remove( component );
								component.Dispose( );
								break;
							}
						}
					}

					// Assigning null is allowed; the next get then recreates a default palette.
					this.paletteInfo = value;

					this.OnPaletteInfoAttach( this.paletteInfo, oldPaletteInfo );
				}
			}
		}

		/// <summary>
		/// Returns true if the PaletteInfo needs to be serialized.
		/// </summary>
		protected bool ShouldSerializePaletteInfo()
		{
			// A palette is serialized only when it was supplied from outside, meaning it is not in
			// the private container; a lazily created default is not persisted.
			if ( null != this.paletteInfo )
			{
				if ( null != this.componentContainer )
				{
					foreach ( System.ComponentModel.IComponent cmp in this.componentContainer.Components )
					{
						if ( cmp == this.paletteInfo )
							return false;
					}
				}

				return true;
			}

			return false;			
		}

		/// <summary>
		/// Resets PaletteInfo to its default value.
		/// </summary>
		public void ResetPaletteInfo()
		{
			this.PaletteInfo = null;
		}

		private System.ComponentModel.IContainer ComponentContainer
		{
			get
			{
				if ( null == this.componentContainer )
					this.componentContainer = new System.ComponentModel.Container();

				return this.componentContainer;
			}
		}

		/// <summary>
		/// Event handlers are moved from the old palette to the new one so a disposed or replaced
		/// palette stops notifying this control.
		/// </summary>
		private void OnPaletteInfoAttach( UltraPaletteInfo newPaletteInfo, UltraPaletteInfo oldPaletteInfo )
		{
			if ( null != oldPaletteInfo )
			{
				oldPaletteInfo.Disposed -= new System.EventHandler(PaletteInfo_Disposed);
				oldPaletteInfo.PropertyChanged -= new PropertyChangedEventHandler( PaletteInfo_PropertyChanged );
			}

			if ( null != newPaletteInfo )
			{
				newPaletteInfo.Disposed += new System.EventHandler(PaletteInfo_Disposed);
				newPaletteInfo.PropertyChanged += new PropertyChangedEventHandler( PaletteInfo_PropertyChanged );

				this.NotifyPropChange( ColorPalettePropertyIds.PaletteInfo );
			}

			// The palette goes to both the control editor and ExternalEditor; the cast assumes
			// ExternalEditor is a ColorPickerEditor.
			this.ColorPickerEditor.ColorPalette.PaletteInfo = newPaletteInfo;
			((ColorPickerEditor)this.ExternalEditor).ColorPalette.PaletteInfo = newPaletteInfo;
		}

		private void PaletteInfo_Disposed( object sender, System.EventArgs e )
		{
			// Only the palette currently attached is detached; a dispose notice from an older
			// palette is ignored.
			if ( sender == this.paletteInfo )
			{
				this.OnPaletteInfoAttach( null, this.paletteInfo );
				this.paletteInfo = null;
			}
		}

		/// <summary>
		/// Palette property changes are re-raised as a sub-object change under the PaletteInfo id,
		/// so listeners on this control see them.
		/// </summary>
		private void PaletteInfo_PropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			PropChangeInfo propChange = new PropChangeInfo( sender, 
				ColorPalettePropertyIds.PaletteInfo, e.ChangeInfo );
			this.OnSubObjectPropChanged( propChange );
		}
		#endregion // PaletteInfo

		#endregion // Properties

        #region InternalResolveSelectedTextAppearance 
        
        /// <summary>
        /// The caller's appearance is merged first. Highlight colors override it only when focused,
        /// closed, with a drop-down style, and not in most-recently-used button display.
        /// </summary>
        internal bool ResolveSelectedTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.MergeAppearance(ref appearance, ref requestedProps);

            if (!this.Focused || this.DropDownStyle == DropDownStyle.DropDown 
                || this.InternalEditor.IsDroppedDown
                || this.DisplayStyleResolved == EmbeddableElementDisplayStyle.MostRecentlyUsedButtons)
                return false;

            // change the highlight back color
            appearance.BackColor = System.Drawing.SystemColors.Highlight;
            // The BackColor flag is cleared so later merges do not overwrite the highlight color.
            requestedProps = requestedProps & (~AppearancePropFlags.BackColor);

            // change the text color
            appearance.ForeColor = System.Drawing.SystemColors.HighlightText;
            requestedProps = requestedProps & (~AppearancePropFlags.ForeColor);

            // true means the highlight appearance was applied.
            return true;
        } 
        #endregion //InternalResolveSelectedTextAppearance 
        
		#region StyleResolved

        /// <summary>
        /// Resolution order: an explicit Style wins, then the editor-wide
        /// ColorPickerEditor.DefaultStyle, and Legacy when both are Default. With Style and
        /// DefaultStyle both Default, the result is Legacy.
        /// </summary>
        internal ColorPickerEditorStyle StyleResolved
        {
            get
            {
                if (this.Style != ColorPickerEditorStyle.Default)
                    return this.style;

                if (ColorPickerEditor.DefaultStyle != ColorPickerEditorStyle.Default)
                    return ColorPickerEditor.DefaultStyle;

                return ColorPickerEditorStyle.Legacy;
            }
        }
		#endregion //StyleResolved

		#region DefaultColorResolved

        internal Color DefaultColorResolved
        {
            get
            {
                switch (this.StyleResolved)
                {
                    case ColorPickerEditorStyle.ToolbarTool:
                        return this.DefaultColor;
                    case ColorPickerEditorStyle.Legacy:
                    default:
                        // Legacy style maps a system default color to Red, so a default of
                        // SystemColors.Control resolves to Red; ToolbarTool returns DefaultColor
                        // unchanged, system colors included.
                        return this.DefaultColor.IsSystemColor ? Color.Red : this.DefaultColor;
                }
            }
        }
		#endregion //DefaultColorResolved
	}

	#endregion // UltraColorPicker
}
