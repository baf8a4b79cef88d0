using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Security.Permissions;
using System.Windows.Forms;

using AppRes = Infragistics.Shared.SR;
using Infragistics.Shared;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraTextEditor Control

    /// <summary>
    /// The main control that hosts the <see cref="UltraTextEditor"/>.
    /// </summary>
    /// <seealso cref="UltraTextEditor"/>
    ///
   	[ToolboxBitmap(typeof(UltraTextEditor),  "ToolboxBitmaps.CLR2.UltraTextEditor.png")]
    [LicenseProvider( typeof( UltraLicenseProvider ) ), UltraLicense( "UltraTextEditor" )]
    [Designer( "Infragistics.Win.UltraWinEditors.UltraTextEditorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb" )]
    [DefaultProperty("Text")]
    [DefaultEvent("ValueChanged")]
    [LocalizedDescription("LD_UltraTextEditor")]
	[ DefaultBindingProperty( "Value" ) ]
	public class UltraTextEditor : TextEditorControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		private const UIElementBorderStyle			defaultBorderStyle	= UIElementBorderStyle.Default;
		
		private const EmbeddableElementDisplayStyle defaultDisplayStyle	= EmbeddableElementDisplayStyle.Default;

		private const bool							defaultAcceptsTab				= false;
		private const bool							defaultAcceptsReturn			= false;
		private const bool						defaultAutoSize					= true;
		private const CharacterCasing			defaultCharacterCasing			= CharacterCasing.Normal;
		private const bool						defaultHideSelection			= true;
		private const int						defaultMaxLength				= 32767;
		private const bool						defaultMultiline				= false;
		internal const char						defaultPasswordChar				= (char)0;
		private const bool						defaultReadOnly					= false;
		private const ScrollBars					defaultScrollbars				= ScrollBars.None;
		private const bool						defaultWordWrap					= true;
		private const bool						defaultAlwaysInEditMode			= false;
        private const bool                     defaultNullable                 = false;

		
		private UltraLicense license;

		// the editor owner
		//
		private EditorWithTextOwner embeddableOwner = null;

		private ScrollBars scrollBars = ScrollBars.None;		
		private bool multiline = false;

		private bool autoSize = true;
		private char passwordChar;
		private bool wordWrap = true;

		private Color transparentColor = Color.Transparent;

		private IUltraSpellChecker spellChecker = null;

		private EditorWithText editor = null;
		private EditorWithText editorCopy = null;

		#region UIElement

		/// <summary>
		/// Gets the ultra text editor's main UIElement which contains all other elements. For internal use only.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_UIElement") ]
		[ LocalizedCategory("LC_Misc") ]
		[System.ComponentModel.Browsable( false ),
		System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		// The return type is UltraTextEditorUIElement since child classes
		// may want to base their ui element off of UltraTextEditorUIElement.
		//
		public UltraTextEditorUIElement UIElement
		{
			get 
			{
				return this.ControlUIElement as UltraTextEditorUIElement;
			}
		}

		#endregion // UIElement

		#region Constructor

		/// <summary>
		/// Initializes a new UltraTextEditor within the context of a form.
		/// </summary>
		public UltraTextEditor()
		{
			// Validate the license for the extended control
			//
			try
			{
				// A FileNotFoundException during licence validation is ignored, so the control is
				// still built and the licence stays null.
				this.license = LicenseManager.Validate( typeof( UltraTextEditor ), this ) as UltraLicense;
			}
			catch( FileNotFoundException ) // Could not find or load a specified file.
			{
			}

			this.mainElement = new UltraTextEditorUIElement( this );

			this.embeddableOwner = new EditorWithTextOwner( this );
		}

		#endregion

		#region Handling mouse down and up on editor's element

		/// <summary>
		/// The bypass flag is raised and then cleared straight away, so it is set only for the
		/// duration of the handler; the finally block makes sure it is cleared even on an
		/// exception.
		/// </summary>
		private void OnEditorMouseDown( object sender, EmbeddableMouseDownEventArgs e ) 
		{
			try
			{
				// Set the bypass flag. This is for subclasses.
				//
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				// Clear the bypass flag.
				//
				this.bypassMouseHandlingValue = false;
			}
		}

		private void OnEditorMouseUp( object sender, EmbeddableMouseEventArgs e ) 
		{
			try
			{
				// Set the bypass flag. This is for subclasses.
				//
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				// Clear the bypass flag.
				//
				this.bypassMouseHandlingValue = false;
			}
		}

		#endregion // Handling mouse down and up on editor's element

		#region ControlUIElement

		/// <summary>
		/// Gets the ControlUIElement for this control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get	
			{
				return (UltraTextEditorUIElement)this.mainElement;
			}
		}

		#endregion

		#region PasswordChar
		/// <summary>
		/// Gets/sets the character that replaces all text in the textbox; use for password entry.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_PasswordChar") ]
		[LocalizedCategory("LC_Behavior")]
		public virtual char PasswordChar
		{
			get	
			{
				return this.passwordChar;
			}

			set
			{
				if ( value != this.passwordChar )
				{
					this.passwordChar = value;

					this.NotifyPropChange( PropertyID.PasswordChar );

					// While editing, the change is pushed straight to the live text box. Otherwise
					// the elements are dirtied so the next paint picks up the new character.
					if ( this.ControlEditor.IsInEditMode  )
						this.ControlEditor.TextBox.PasswordChar = value;
					else
						// force a redraw of the entire control
						//
						this.UIElement.DirtyChildElements( );
				}
			}
		}
		#endregion PasswordChar

		#region MultiLine
		/// <summary>
		/// Gets/sets a value indicating whether this is a multiline text box.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_Multiline") ]
		[LocalizedCategory("LC_Behavior")]
		[Localizable(true)]
		public virtual bool Multiline
		{
			get	
			{
				return this.multiline;
			}
			set
			{				
				if ( value != this.multiline )
				{
					this.multiline = value;
					
					// Turning Multiline off with AutoSize on sizes the control again, presumably
					// to a single-line height.
					if ( !value && this.autoSize )
						this.AutoSizeControl( );

					this.NotifyPropChange( PropertyID.Multiline );

					if ( this.ControlEditor.IsInEditMode  )
					{
						this.ControlEditor.TextBox.Multiline = value;						
					}
					else
					{
						// force a redraw of the entire control
						//
						this.UIElement.DirtyChildElements( );
					}
				}
			}
		}
		#endregion MultiLine

		#region WordWrap
		/// <summary>
		/// Gets/sets a value indicating whether the text wraps to the next line.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_WordWrap") ]
		[LocalizedCategory("LC_Behavior")]
		public virtual bool WordWrap
		{
			get
			{
				return this.wordWrap;
			}
			set
			{				
				if ( value != this.wordWrap )
				{
					this.wordWrap = value;

					this.NotifyPropChange( PropertyID.WordWrap );

					// Unlike PasswordChar and Multiline, nothing is redrawn here when not in edit
					// mode.
					if ( this.ControlEditor.IsInEditMode  )
					{
						this.ControlEditor.TextBox.WordWrap = value;						
					}
				}
			}
		}
		#endregion WordWrap

		#region IProvidesEmbeddableEditor.Editor

        /// <summary>
        /// Internal property returns the ProvidedEditor if the object implements IProvidesEmbeddableEditor
        /// </summary>
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				IProvidesEmbeddableEditor pee = this as IProvidesEmbeddableEditor;

				return pee != null ? this.ProvidedEditor : null;
			}
		}

		#endregion IProvidesEmbeddableEditor.Editor

		#region IsInputKey

		/// <summary>
		/// Determines if a key is an input key
		/// </summary>
		/// <param name="keyData">key to be checked</param>
		/// <returns></returns>
		protected override bool IsInputKey(Keys keyData)		
		{
			// for the Shell-W form to work correctly
			//
			if ((keyData == Keys.Tab) || (keyData == (Keys.Shift | Keys.Tab)))
				return true;
			
			return this.ControlEditor.IsInputKey( keyData );
		}
		#endregion IsInputKey

		#region IsInputChar

		/// <summary>
		/// Determines whether a character is an input character that the control recognizes.
		/// </summary>
		/// <param name="charCode">Character to test</param>
		/// <returns>True if character should be processed normally; otherwise, False.</returns>
		protected override bool IsInputChar( char charCode )
		{
			// Don't process any input when the user is pressing an ALT key
			//
			if ( (Control.ModifierKeys & Keys.Alt) == Keys.Alt )
				return false;

			return true;
		}
		#endregion IsInputChar

		#region Other Properties
		/// <summary>
		/// Scrolls the contents of the control to the current caret position.
		/// </summary>
		public void ScrollToCaret()
		{
			this.ControlEditor.TextBox.ScrollToCaret();
		}

		internal override bool GetAcceptsTab() 
		{ 
			return this.AcceptsTab; 
		}

		#region SpellChecker
		/// <summary>
		/// Specifies the spellchecker that should be used to spellcheck the text in the editor.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_SpellChecker") ]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( null ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public virtual IUltraSpellChecker SpellChecker 
		{
			get 
			{
				return this.spellChecker; 
			}
			set
			{
				if ( value != this.spellChecker )
				{
					this.spellChecker = value;
					
					// If automatic sizing did not adjust the height, the height is changed by hand
					// by the 3 pixel spell-check marker height, the same value
					// SpellCheckerErrorMarkerHeight returns. For example, 20 becomes 23 when a
					// checker is set and goes back to 20 when it is cleared.
					if ( this.autoSize && ! this.AutoSizeControl( ) )
					{
						if ( this.AutoSize )
						{
							int newHeight = this.Height;
								
							if ( null != this.spellChecker )
								newHeight += 3;
							else
								newHeight -= 3;

							this.SetBounds( this.Left, this.Top, this.Width, newHeight, BoundsSpecified.Height );
						}
					}

					// A checker set while already in edit mode is attached right away, since the
					// owner only asks for it when edit mode is entered.
					if ( null != this.spellChecker && null != this.ControlEditor && this.ControlEditor.IsInEditMode )
						this.spellChecker.OnEnterEditMode( this.ControlEditor );
					
					this.NotifyPropChange( PropertyID.SpellChecker );
				}
			}
		}
		#endregion // SpellChecker

		#region AcceptsReturn
		/// <summary>
		/// Gets/sets a value indicating whether a multiline TextBox control captures the RETURN key.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// If the <b>AcceptsReturn</b> property is set to <b>true</b>, the user can enter multiline text 
		/// and press ENTER to begin a new line. If the property is set to <b>false</b> or the 
		/// <see cref="Multiline"/> property is set to <b>false</b>, the user would be unable to enter 
		/// a new line using the ENTER key.
		/// </para>
		/// <para class="body">
		/// By default, the <b>AcceptsReturn</b> property is set to <b>false</b>.
		/// </para>
		/// </remarks>
		[ LocalizedDescription("LD_UltraTextEditor_P_AcceptsReturn") ]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public virtual bool AcceptsReturn
		{
			get
			{
				return this.ControlEditor.AcceptsReturn;
			}
			set
			{
				// AcceptsReturn is stored on the control's editor and copied to the external
				// editor when one exists, so the two stay in agreement.
				if ( value != this.ControlEditor.AcceptsReturn ) 
				{
                    this.ControlEditor.AcceptsReturn = value;

					if ( this.HasExternalEditor  )
						this.ProvidedEditor.AcceptsReturn = value;

					this.NotifyPropChange( PropertyID.AcceptsReturn );
				}
			}
		}

		#region CodeBlock

		/// <summary>
		/// Resets AcceptsReturn to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAcceptsReturn( )
		{
			this.AcceptsReturn = UltraTextEditor.defaultAcceptsReturn;
		}

		/// <summary>
		/// Returns true is AcceptsReturn has been set to a non-default value.
		/// </summary>
		/// <returns>True if AcceptsReturn has been set to non-default value; False if default value.</returns>
		protected bool ShouldSerializeAcceptsReturn( ) 
		{
			return this.AcceptsReturn != UltraTextEditor.defaultAcceptsReturn;
		}

		#endregion CodeBlock
		#endregion AcceptsReturn

		#region AcceptsTab
		/// <summary>
		/// Gets/sets a value indicating whether a multiline TextBox control captures the TAB key.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_AcceptsTab") ]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public virtual bool AcceptsTab
		{
			get
			{
				return this.ControlEditor.AcceptsTab;
			}
			set
			{
				if ( value != this.ControlEditor.AcceptsTab ) 
				{
					this.ControlEditor.AcceptsTab = value;


					if ( this.HasExternalEditor  )
						this.ProvidedEditor.AcceptsTab = value;

					this.NotifyPropChange( PropertyID.AcceptsTab );
				}
			}
		}

		#region CodeBlock

		/// <summary>
		/// Resets AcceptsTab to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAcceptsTab( )
		{
			this.AcceptsTab = UltraTextEditor.defaultAcceptsTab;
		}

		/// <summary>
		/// Returns true is AcceptsTab has been set to a non-default value.
		/// </summary>
		/// <returns>True if AcceptsTab has been set to non-default value; False if default value.</returns>
		protected bool ShouldSerializeAcceptsTab( ) 
		{
			return this.AcceptsTab != UltraTextEditor.defaultAcceptsTab;
		}

		#endregion CodeBlock
		#endregion AcceptsTab

		#region Scrollbars
		/// <summary>
		/// Indicates which scroll bars to display, if any.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_Scrollbars") ]
		[LocalizedCategory("LC_Behavior")]
		public virtual ScrollBars Scrollbars
		{
			get
			{
				return this.scrollBars;
			}
			set
			{
				if ( value != this.scrollBars ) 
				{
					this.scrollBars = value;

					// The value is copied only if an internal editor exists yet; the field keeps
					// it and the owner also reports it through GetTextBoxScrollBars.
					if ( null != this.InternalEditor )
					    ( (EditorWithText) this.InternalEditor ).ScrollBars = this.scrollBars;

					this.NotifyPropChange( PropertyID.ScrollBars );
				}
			}
		}
		#endregion Scrollbars
		#endregion

		#region Other Properties
		#region EditorWithTextElement
		internal EditorWithTextUIElement EditorWithTextElement
		{
			get
			{
				return this.mainElement.GetDescendant( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;
			}
		}
		#endregion // EditorWithTextElement

		#region Reset Methods

		#region ResetMultiline

        /// <summary>
        /// Resets Multiline to its default value.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMultiline( )
		{
			// The setter only dirties the elements when not in edit mode, so they are dirtied
			// again here unconditionally.
			this.Multiline = UltraTextEditor.defaultMultiline;
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetMultiline

		#region ResetPasswordChar

        /// <summary>
        /// Resets PasswordChar to its default value.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPasswordChar( )
		{
			this.PasswordChar = UltraTextEditor.defaultPasswordChar;
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetPasswordChar

		#region ResetScrollbars

        /// <summary>
        /// Resets Scrollbars to its default value.
        /// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollbars( )
		{
            this.Scrollbars = UltraTextEditor.defaultScrollbars;
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetScrollbars

		#region ResetWordWrap
		/// <summary>
		/// Resets WordWrap to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetWordWrap( )
		{
			this.WordWrap = UltraTextEditor.defaultWordWrap;
			this.mainElement.DirtyChildElements( );
		}
		#endregion ResetWordWrap

        #endregion Reset Methods

		#region ShouldSerialize Methods

        // AcceptsReturn, AcceptsTab, Multiline, PasswordChar, ScrollBars and 
        // WordWrap are serialized so their values are kept when the control is cloned
        // in the designer.
        //
		#region ShouldSerializeMultiline

		/// <summary>
		/// Returns true is Multiline has been set to a non-default value.
		/// </summary>
		/// <returns>True if Multiline has been set to non-default value; False if default value.</returns>
		protected bool ShouldSerializeMultiline( ) 
		{ 
			return this.Multiline != UltraTextEditor.defaultMultiline; 
		}
		#endregion ShouldSerializeMultiline
		
		#region ShouldSerializePasswordChar

		/// <summary>
		/// Returns true is PasswordChar has been set to a non-default value.
		/// </summary>
		/// <returns>True if PasswordChar has been set to non-default value; False if default value.</returns>
		protected bool ShouldSerializePasswordChar( ) 
		{ 
			return this.PasswordChar != UltraTextEditor.defaultPasswordChar; 
		}
		#endregion ShouldSerializePasswordChar

		#region ShouldSerializeScrollbars

		/// <summary>
		/// Returns true is Scrollbars has been set to a non-default value.
		/// </summary>
		/// <returns>True if Scrollbars has been set to non-default value; False if default value.</returns>
		protected bool ShouldSerializeScrollbars( ) 
		{ 
			return this.Scrollbars != UltraTextEditor.defaultScrollbars; 
		}
		#endregion ShouldSerializeScrollbars

		#region ShouldSerializeWordWrap

		/// <summary>
		/// Returns true is WordWrap has been set to a non-default value.
		/// </summary>
		/// <returns>True if WordWrap has been set to non-default value; False if default value.</returns>
		protected bool ShouldSerializeWordWrap( ) 
		{ 
			return this.WordWrap != UltraTextEditor.defaultWordWrap; 
		}
		#endregion ShouldSerializeWordWrap
                
		#endregion ShouldSerialize Methods

		#region SynchronizeEditorProperties

		internal void SynchronizeEditorProperties( )
		{
			// Does nothing until both the editor and its copy exist.
			if ( null == this.editor || null == this.editorCopy )
				return;

			this.editorCopy.AcceptsReturn = this.editor.AcceptsReturn;
			this.editorCopy.AcceptsTab = this.editor.AcceptsTab;
			this.editorCopy.ScrollBars = this.editor.ScrollBars;
		}
		#endregion // SynchronizeEditorProperties

		#endregion
		
		#region Overriden base class methods

		#region IsMultiline
		/// <summary>
		/// Overridden. Indicates whether the editor is multiline or not.
		/// </summary>
		protected internal override bool IsMultiline
		{
			get { return this.Multiline; }
		}

		#endregion IsMultiline

        /// <summary>
        /// Overridden. Used to resolve the appearance associated with this control object.
        /// </summary>
        /// <param name="appData">AppearanceData structure that is passed by reference and initialized with the values from the AppearanceHolder that was set at either the control, band, row levels or all.</param>
        /// <param name="requestedProps">AppearancePropFlags enum specifying which properties the caller requires values for. The caller initializes this value for each property it needs. This method, or nested methods may reset this enum to specify which properties have not be resolved and needs to be resolved by later objects in the resolution order.</param>
        protected internal override void ResolveControlAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
        {
			// The control's own appearance is merged first; the control's colours and images below
			// only fill properties still requested and not yet set.
			this.MergeAppearance( ref appData, ref requestedProps );
            
			if ( 0 != ( AppearancePropFlags.BackColor & requestedProps ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                appData.BackColor = this.BackColor;
                requestedProps &= ~AppearancePropFlags.BackColor;
            } 
            
            if ( 0 != ( AppearancePropFlags.ForeColor & requestedProps ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                appData.ForeColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            } 
            
            // Disabled colours fall back to system colours, not the control's own colours.
            if ( 0 != ( AppearancePropFlags.BackColorDisabled & requestedProps ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
            {
                appData.BackColorDisabled = System.Drawing.SystemColors.Control;
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            } 
            if ( 0 != ( AppearancePropFlags.ForeColorDisabled & requestedProps ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
            {
                appData.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
            }
            
            // With no appearance border colour, the border takes the control's ForeColor.
            if ( 0 != ( AppearancePropFlags.BorderColor & requestedProps ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
            {
                appData.BorderColor = this.ForeColor;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            if ( 0 != ( AppearancePropFlags.ImageBackground & requestedProps ) && ! appData.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) )
            {
                if ( appData.ImageBackground == null )
                    appData.ImageBackground = this.BackgroundImage;
                requestedProps &= ~AppearancePropFlags.ImageBackground;
			}
            // Unlike the checks above, this one applies only when Cursor has already been set in
            // appData, and it fills the cursor only when that set value is null.
            if ( 0 != ( AppearancePropFlags.Cursor & requestedProps ) && appData.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
            {
                if (appData.Cursor == null)
                    appData.Cursor = this.Cursor;
                requestedProps &= ~AppearancePropFlags.Cursor;
			}
        }

		#endregion

		#region Infragistics About UITypeEditor property

		/// <summary>
		/// Returns an object that can be passed to the About UITypeEditor attached to this Control's own About property.
		/// </summary>
		[ DesignOnly( true )]
		[LocalizedDescription("LD_UltraTextEditor_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable( EditorBrowsableState.Never ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ParenthesizePropertyName(true)]
		[Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) )]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion // Infragistics About UITypeEditor property

		#region IUltraLicensedComponent.License

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion // IUltraLicensedComponent.License
		
		#region CreateEditorWithText
		/// <summary>
		/// creates the editor with text sub object
		/// </summary>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText()
		{
			return new EditorWithText();
		}

		/// <summary>
		/// creates the editor with text sub object for the specified owner
		/// </summary>
		/// <returns></returns>
		protected override EditorWithText CreateEditorWithText( EmbeddableEditorOwnerBase owner )
		{
			return new EditorWithText( owner );
		}
		#endregion // CreateEditorWithText

		#region CreateOwner
		/// <summary>
		/// return the object that implements the editor owner interface
		/// </summary>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">Owners thant can originate from the control will handle the 
		/// drawing and processing of mouse and other actions for the elements associated
		/// with that owner</p>
		/// </remarks>
		protected override EmbeddableEditorOwnerBase CreateOwner()
		{
			return new EditorWithTextOwner( this );
		}
		#endregion // CreateOwner

		#region CreateComponentRole
		/// <summary>
		/// Overridden. Creates the component role for this component
		/// </summary>
		/// <returns>ComponentRole</returns>
		protected override ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraTextEditor );
		}
		#endregion CreateComponentRole

		#region SpellCheckerMarkerHeight

		internal protected override int SpellCheckerErrorMarkerHeight
		{
			get
			{
				// Reserves 3 pixels for error markers only while a spell checker is set; this must
				// stay in step with the height change in the SpellChecker setter.
				return null != this.SpellChecker ? 3 : 0;
			}
		}

		#endregion // SpellCheckerMarkerHeight

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object has notified of a change.
		/// </summary>
		/// <param name="propChangeInfo"><see cref="Infragistics.Win.PropChangeInfo"/> that was associated with the change notification.</param>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			base.OnSubObjectPropChanged( propChangeInfo );
		}

		#endregion // OnSubObjectPropChanged
	}

	#endregion // UltraTextEditor Control

	#region EditorWithTextOwner

    /// <summary>
    /// Owner class for <see cref="UltraTextEditor"/>
    /// </summary>
	public class EditorWithTextOwner : TextEditorControlOwnerBase 
	{
		private UltraTextEditor control = null;

		private EditorWithText editor = null;	

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="control"></param>
		public EditorWithTextOwner( UltraTextEditor control ) : base( control )
		{
			// A null control is rejected with ArgumentException, not ArgumentNullException.
			if ( null == control )
				throw new ArgumentException( AppRes.GetString("LE_V2_Exception_3") );
			
			this.control = control;
			this.editor = control.ControlEditor;
		}

		#region GetSpellChecker

		/// <summary>
		/// Overriden. Called before entering edit mode to get the spell check program and set up the editor. 
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>Returns the spellchecker program to use to spell check given editor.</returns>
		public override Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker GetSpellChecker( object ownerContext ) 
		{
			return this.control.SpellChecker;
		}
		#endregion // GetSpellChecker
        
		#region PasswordChar
		/// <summary>
		/// see base class description
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="passwordChar"></param>
		/// <returns></returns>
		public override bool GetPasswordChar (object ownerContext, out char passwordChar)
		{
			passwordChar = this.control.PasswordChar;
			return true;
		}
		#endregion PasswordChar

		#region WordWrap
		/// <summary>
		/// see base class description
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool WrapText( object ownerContext)
		{
			return this.control.WordWrap;
		}
		#endregion WordWrap		

		#region DrawAsActive
		/// <summary>
		/// see base class for description
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			// Design mode always draws as active; a disabled control never does.
			if (this.DesignMode)
				return DefaultableBoolean.True;

			if (!this.control.Enabled)
				return DefaultableBoolean.False;

			// With AlwaysInEditMode, and outside the VisualStudio2005 style, focus or hot tracking
			// decides the active look. If there is no UI element and no focus, the method falls
			// through to the active-form check.
			if ( this.control.AlwaysInEditMode && EmbeddableElementDisplayStyle.VisualStudio2005 != this.control.DisplayStyleResolved )
			{
				if ( this.control.ContainsFocus )
					return DefaultableBoolean.True;
				else if ( null != this.control.UIElement )
				{
					if ( this.control.UIElement.IsMouseOverElement )
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}
			}

			Form form = TextEditorControlBase.GetParentForm( this.control );

			// Draw as inactive when the control is not on the active form.
			//
            if ( EmbeddableElementDisplayStyle.VisualStudio2005 != this.control.DisplayStyleResolved
				&& ! Utilities.IsControlOnActiveForm( this.control ) )
				return DefaultableBoolean.False;

            return DefaultableBoolean.Default;
		}
		#endregion DrawAsActive

		#region GetDefaultTextBoxScrollBars

		/// <summary>
		/// Returns the ScrollBars for the text box of the specified editor.
		/// </summary>
		/// <param name="ownerContext">An object sent from PrepareEditElementContext that the owner can use to identify the editable part of the control</param>
		/// <returns>The ScrollBars for the text box of the specified editor.</returns>
		public override ScrollBars GetTextBoxScrollBars( object ownerContext )
		{
			return this.control.Scrollbars;
		}
		#endregion // GetDefaultTextBoxScrollBars

		#region IsKeyMapped

		/// <summary>
		/// Returns if given key is a key that the IsInputKey will return true for when IsInputKey is false.
		/// </summary>
		/// <param name="keyData">Enum containing the key.</param>
		/// <param name="element">The ui element for the embeddable editor.</param>
		/// <returns>true if the given key is a mapped key.</returns>
		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			// In a multiline editor that accepts tab, Tab goes to the text box as input instead of
			// being mapped; this must be checked before the general Tab rule below, which would
			// otherwise return true.
			if ( keyData == Keys.Tab && control.AcceptsTab && control.Multiline )
				return false;

			// for the Shell-W form to work correctly
			if ( (keyData == Keys.Tab) || (keyData == (Keys.Shift | Keys.Tab)) )
				return true;

			// Enter is left to the text box only when both Multiline and AcceptsReturn are set,
			// matching the AcceptsReturn documentation.
			if ( keyData == Keys.Enter && control.Multiline && control.AcceptsReturn )
				return false;

	    // This is an equality test, so only Space itself
	    // is reported as not mapped.
	    if ( keyData == Keys.Space )
		return false;

			return this.control.InternalIsInputKey( keyData );
		}

		#endregion // IsKeyMapped
	}

	#endregion // EditorWithTextOwner

	#region UltraTextEditorUIElement

    /// <summary>
    /// UIElement for <see cref="UltraTextEditor"/>
    /// </summary>
	public class UltraTextEditorUIElement : ControlUIElementBase
	{
		private bool mouseOver = false;

		/// <summary>
		/// constructor for UltraTextEditorUIElement
		/// </summary>
		/// <param name="ultraTextEditor"></param>
		public UltraTextEditorUIElement( UltraTextEditor ultraTextEditor ) : 
			base( ultraTextEditor, ultraTextEditor )
		{
		}

		#region PositionChildElements

		/// <summary>
		/// Position the editor element in the textbox and the value and chevron button elements
		/// if any.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraTextEditor control = this.Control as UltraTextEditor;

			// we want to make sure we reuse most of the elements in the tree
			// so we save off the pointer for the element
			//
			UIElementsCollection tmp = this.childElementsCollection;

			// Clear the children since we are constructing them freshly
			//
			if ( null != this.childElementsCollection )
				this.childElementsCollection = null; 

			// Reuses the existing editor element from the old children if there is one, so its
			// state survives the relayout.
			EditorWithTextUIElement editorElement = (EditorWithTextUIElement)UIElement.ExtractExistingElement( tmp, typeof( EditorWithTextUIElement ), true );

			// Mouse events are hooked only when a new element was made; hooking a reused element
			// again would attach the handlers twice.
			bool sinkMouse = null == editorElement;
			EditorWithTextUIElement elem = control.ControlEditor.GetEmbeddableElement(
				this, control.Owner, control, true, true, true, editorElement ) as EditorWithTextUIElement;
			elem.Rect = this.RectInsideBorders;
			this.ChildElements.Add( elem );
			if ( sinkMouse )
				control.HookIntoEditorMouseEvents( elem );
		}

		#endregion

		#region InitAppearance

		/// <summary>
		/// Initializes an appearance structure 
		/// </summary>
		/// <param name="appearance">The appearance structure to be initalized</param>
		/// <param name="requestedProps">The appearance properties whose values will be intialized</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraTextEditor textEditor = (UltraTextEditor)(this.Control);

			textEditor.ResolveAppearance( ref appearance, ref requestedProps );
			
			// Call the base (ControlUIElementBase) method
			//
			base.InitAppearance( ref appearance, ref requestedProps );
		}
		
		#endregion InitAppearance

		#region OnPreMouseDown

		/// <summary>
		/// Called on pre mouse down.
		/// </summary>
		/// <param name="msgInfo"></param>
		/// <returns></returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			UltraTextEditor control = (UltraTextEditor)this.Control;
			// While bypass is set, the element reports the event as handled and skips base
			// handling.
			if ( null != control && control.BypassMouseHandling )
				return true;

			return base.OnPreMouseDown( ref msgInfo );
		}

		/// <summary>
		/// Called when mouse up
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			UltraTextEditor control = (UltraTextEditor)this.Control;
			if ( null != control && control.BypassMouseHandling )
				return true;
			
			return base.OnMouseUp (e);
		}

		#endregion // OnMouseUp

		#region BorderSides

		/// <summary>
		/// Gets all four sides of the element's border; otherwise, Default.
		/// </summary>
		public override Border3DSide BorderSides 
		{
			get { return Border3DSide.All; }
		}

		#endregion // BorderSides

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.mouseOver = true;

			UltraTextEditor control = this.Control as UltraTextEditor;

			// redraw so the hot tracked state is reflected
			//
			if ( control.AlwaysInEditMode )
				this.DirtyChildElements( );

			base.OnMouseEnter( );
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Called when the mouse leaves this element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.mouseOver = false;

			UltraTextEditor control = this.Control as UltraTextEditor;

			// redraw so the hot tracked state is reflected
			//
			if ( control.AlwaysInEditMode )
				this.DirtyChildElements( );

			base.OnMouseLeave( );
		}

		#endregion // OnMouseLeave

		#region IsMouseOverElement

		/// <summary>
		/// This property is true if the mouse is currently hovering over element.
		/// </summary>
		internal bool IsMouseOverElement
		{
			get
			{
				// The embedded element's hot-tracking state takes priority over the locally
				// tracked enter/leave flag.
				if ( null != this.EmbeddableElement )
					return this.EmbeddableElement.IsHotTracking;

				return mouseOver;
			}
		}

		#endregion // IsMouseOverElement

		#region EmbeddableElement

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				return this.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
			}
		}

		#endregion // EmbeddableElement

		#region UIRole

		/// <summary>
		/// Returns the ui role for the element
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// Falls back to the base role when the component role is not a
				// WinEditorsControlRole.
				WinEditorsControlRole pceRole = this.GetComponentRole() as WinEditorsControlRole;

				if ( pceRole != null )
				{
					return StyleUtils.GetRole(
						this.GetComponentRole(),
						StyleUtils.GetMainRole( pceRole.ComponentType ) );
				}

				return base.UIRole;
			}
		}
		#endregion //UIRole

		/// <summary>
		/// Overridden. This element does not draw a back color of its own.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}
		
		/// <summary>
		/// RightToLeft property of the <see cref="ControlUIElementBase"/>
		/// </summary>
		public override RightToLeft RightToLeft
		{
			get
			{
				return this.Control.RightToLeft;
			}
		}
	}

	#endregion // UltraTextEditorUIElement
}
