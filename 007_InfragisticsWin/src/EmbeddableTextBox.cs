using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infragistics.Win;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Infragistics.Shared;
using System.Security.Permissions;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinSpellChecker;
using System.Security.Principal;
using System.Security;


namespace Infragistics.Win
{
	/// <summary>
	/// An embeddable single-line text editor control
	/// </summary>
	[ToolboxItem( false ) ]
	public class EmbeddableTextBox : System.Windows.Forms.TextBox, IEmbeddedControl
	{
		#region Private Vars

		/// <summary>
		/// The extra height reserved for the spell checker error marker.
		/// </summary>
		[Browsable( false )]
		public const int spellCheckerErrorMarkerHeight = 3;

		private EmbeddableUIElementBase		owningElement = null;
		private bool						disableOnLeave = false;
		private bool						disableOwnerOnLeaveNotification = false;
		private bool						disableOnTextChanged = false;

		private EditorWithText owningEditor = null;

		private AutoSizeEditInfo autoSizeEditInfo = null;

		private bool recalcAutoSize = false;

		private bool isAutoCompleteModeAndTabKeyPending = false;

		private VAlign textVAlign = VAlign.Top;
		private HAlign textHAlign = HAlign.Left;
		#endregion // Private Vars

		#region Constructors
		/// <summary>
		/// Initializes a new <b>EmbeddableTextBox</b>
		/// </summary>
		public EmbeddableTextBox()
		{
			InitializeDefaults();
		}

		/// <summary>
		/// Initializes default property values.
		/// </summary>
		/// <param name="owningEditor">The EditorWithText object that owns this text box.</param>
		public EmbeddableTextBox( EditorWithText owningEditor )
		{
			InitializeDefaults();
			this.owningEditor = owningEditor;
		}

		private void InitializeDefaults()
		{
			this.WordWrap		=	false;
			this.ReadOnly		=	false;
			this.AutoSize		=	false;

			// Use our SetBorderStyle method so none of our events fire.
			//
			SetBorderStyle(BorderStyle.None);

			// Initial value
			//
			this.MaxLength		=	0;

			// Initial value
			//
			this.Enabled		=	true;

			TextAlign = HorizontalAlignment.Left;
		}
		#endregion // Constructors
		#region Overrides

		/// <summary>
		/// Specifies whether the given key is an input key
		/// </summary>
		/// <param name="keyData">Key to check</param> 
		/// <returns>
		///		True to specify the given key is an input key, false otherwise.
		/// </returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// If the owning element is null for some reason, just return false.
			//
			if ( null == this.OwningElement )
				return false; 

			// When auto complete is active and the user tabs out, set a flag
			// to ensure that we process the key accordingly.
			//
			if ( AutoCompleteMode != System.Windows.Forms.AutoCompleteMode.None )
			{
				if ( keyData == Keys.Tab 
					|| keyData == ( Keys.Shift | Keys.Tab ) )
				{
					isAutoCompleteModeAndTabKeyPending = true;
				}
			}

			if ( base.IsInputKey( keyData ) )
				return true;

			// We need to allow input keys that are mapped as action actions.
			//
			if ( this.OwningElement.Owner.IsKeyMapped( keyData, this.OwningElement ) )
				return true;

			// Ask the editor whether it wants the key.
			// 
			if ( this.OwningElement.Editor.IsInputKey( keyData ) )
				return true;

			// All checks are done, so the tab key is no longer pending.
			//
			isAutoCompleteModeAndTabKeyPending = false; 

			return false;
		}

		/// <summary>
		/// Called when this control has entered the focus. 
		/// </summary>
		protected override void OnEnter(System.EventArgs e)
		{
			if ( null == this.OwningElement )
				return;

			if (this.OwningElement != null && this.OwningElement.Owner != null)
			{
				// Need to apply the elements appearance.
				// We have to here because we don't
				// know which appearance properties
				// have been set until the control
				// is initialized, which is after
				// the setappearance gets called.
				// If we don't do this then the control will
				// end up using its default appearance which
				// will often mean the back color isn't
				// what the user expects.
				//
				this.ApplyAppearance();
				this.OwningElement.Owner.OnEnterEditor(this.OwningElement.Editor);
			}

			base.OnEnter (e);
		}

		/// <summary>
		/// Disposes of the embeddable textbox
		/// </summary>
		/// <param name="disposing">
		///		A boolean value indicating if the object is being disposed or finalized.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// Notify the owning editor that this text box is being disposed.
			// 
			if ( disposing && null != owningEditor )
				owningEditor.OnEmbeddableTextBoxDisposed( );

			base.Dispose (disposing);

			// The embeddable text box is being cached so we need to dereference the font so we
			// don't keep the control from the TextBoxContainer around.
			if (disposing)
				this.Font = null;
		}
		#endregion // Overrides

		#region Internal/Private Methods

		/// <summary>
		/// Applies the appearance to the element rectangle
		/// </summary>
		/// <param name="appData">Data containing the appearance properties</param>
		public void ApplyAppearance(AppearanceData appData)
		{
			bool readOnly = false;
			bool requiresBorderBlending = false;
			Control owningControl = null;
			EmbeddableElementDisplayStyle displayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Standard;

			if (this.OwningElement != null && this.OwningElement.Owner != null)
			{
				owningControl = this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext);
				readOnly = this.OwningElement.Owner.IsReadOnly(this.OwningElement.OwnerContext);
				displayStyle = this.OwningElement.Owner.GetDisplayStyle(this.OwningElement.OwnerContext);
				requiresBorderBlending = this.OwningElement.DrawOuterBorders;
			}

			// If the appearance properties aren't set we'll adjust the colors
			// (if necessary for xp themes).
			//
			Color? newBackColor = null;
			UltraControlBase ultraControlBase=owningControl as UltraControlBase;

			// Themed edit colours are used only for standard display with outer borders, an active
			// OS theme, a themed Ultra control and a non-transparent themed alpha. Explicitly set
			// colours are made opaque.
			if (requiresBorderBlending && XPThemes.IsThemeActive && ultraControlBase != null && ultraControlBase.UseOsThemesResolved &&
				displayStyle == EmbeddableElementDisplayStyle.Standard &&
				appData.ThemedElementAlpha != Alpha.Transparent)
			{
				if (!appData.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.ForeColor))
					this.ForeColor = readOnly ? XPThemes.Edit.EditTextColorReadOnly : XPThemes.Edit.EditTextColor;
				else
					this.ForeColor = DrawUtility.MakeOpaque( appData.ForeColor );

				if (!appData.HasPropertyBeenSet(Infragistics.Win.AppearancePropFlags.BackColor))
				{
					if (this.GetStyle(ControlStyles.SupportsTransparentBackColor))
						newBackColor = readOnly ? XPThemes.Edit.EditFillColorReadOnly : XPThemes.Edit.EditFillColor;
					else
                        newBackColor = readOnly ? Color.FromArgb(byte.MaxValue, XPThemes.Edit.EditFillColorReadOnly) : Color.FromArgb(byte.MaxValue, XPThemes.Edit.EditFillColor);
				}
				else
				{
					Color targetBackColor = Color.FromArgb( byte.MaxValue, appData.BackColor );

					if (this.BackColor != targetBackColor)
						newBackColor = targetBackColor;
				}
			}
			else
			{
				this.ForeColor = appData.ForeColor;

				// A back colour is made fully opaque unless the control style allows transparency,
				// since a standard text box rejects a transparent BackColor.
				if (this.GetStyle(ControlStyles.SupportsTransparentBackColor))
					newBackColor = appData.BackColor;
				else
					newBackColor = Color.FromArgb( byte.MaxValue, appData.BackColor );
			}

			// If the owner is disabled, we may need to adjust back colors if the disabled
			// back color was set.
			//
			if ( this.OwningElement != null && this.OwningElement.Owner != null)
			{
				bool enabled = this.OwningElement.Owner.IsEnabled(this.OwningElement.OwnerContext);

				if (!enabled)
				{
					if (appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
						newBackColor = DrawUtility.MakeOpaque(appData.BackColorDisabled);
					else
					{
						// If the embeddable ui element didn't have anything set or the appearance passed
						// through until our control, then get the cascaded appearance from the owner and
						// see if it was set there.
						//
						AppearanceData backupAppData = new AppearanceData();

						AppearancePropFlags requestFlags = AppearancePropFlags.BackColorDisabled;
						this.Owner.ResolveAppearance(this.OwnerContext, ref backupAppData, ref requestFlags);

						if (backupAppData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
							newBackColor = DrawUtility.MakeOpaque(backupAppData.BackColorDisabled);
					}
				}
			}

			if (newBackColor != null)
				this.BackColor = newBackColor.Value;

			// Prevent us from firing events when we apply appearance.
			//
			bool prevDisableOldValue = this.disableOnLeave;
			bool prevDisableOwnerOldValue = this.disableOwnerOnLeaveNotification;

			// The alignment setters can change TextAlign, which recreates the window. Leave
			// notifications are muted meanwhile, and the previous flags are restored in finally.
			try
			{
				this.disableOnLeave					=	true;
				this.disableOwnerOnLeaveNotification =	true;

				this.TextHAlign					=	appData.TextHAlign;
				this.TextVAlign					=	appData.TextVAlign;
			}
			finally
			{
				this.disableOnLeave					=	prevDisableOldValue;
				this.disableOwnerOnLeaveNotification =	prevDisableOwnerOldValue;
			}

			// Make the font for the control
			//
			SetFont( ref appData, owningControl );

			Cursor cursor = null;

			if (appData.Cursor != null)
				cursor = appData.Cursor;
			else
				cursor = System.Windows.Forms.Cursors.IBeam;

			if (cursor != this.Cursor)
				this.Cursor = cursor;
		}

		/// <summary>
		/// Applies all appearance to the embeddable text box in order to get the correct
		/// size and text and before display
		/// </summary>
		/// <param name="owningElement">The element which owns the text box</param>
		public void Initialize( EmbeddableUIElementBase owningElement )
		{
			// The owning element is assigned in the finally block so that we won't end up
			// reassigning it after UnInitialize was already called on it.
			// 
			try
			{
				if ( null == owningElement )
					return;

				if ( null != this.OwningElement )
				{
					// We are being moved from one owner to another. Just add this
					// control back into the owner's control.
					//
					try
					{
						if (Utilities.GetParent(this) == null)
							this.Parent = this.OwningElement.Owner.GetControl( this.OwningElement.OwnerContext );
						return;
					}
					catch
					{
						return;
					}
				}

				// Set here as well as in the finally block, so the owner queries below resolve
				// OwningElement, Owner and OwnerContext against the new element.
				this.owningElement = owningElement;

				// Prevent leave processing while the control is being initialized.
				//
				this.disableOnLeave = true;


				// Set the PassWordChar to NULL. The PassWord can now be set on the Editor
				// and this code will make sure that the password char is set to null.
				//
				PasswordChar = '\0';


				this.TabStop = false;

				EmbeddableEditorOwnerBase owner = owningElement.Owner;

				// First make sure that the parent is set.
				//
				try
				{
					this.Parent = owner.GetControl( owningElement.OwnerContext );
				}
				catch 
				{
				}

				object ownerContext = owningElement.OwnerContext;

				// AutoSizeEdit
				// Set a flag that says we need to perform the autosizing.
				// It has to be done at the right time, so we don't do it here.
				//
				recalcAutoSize = true;
				bool autoSize = false;
				Size minSize = Size.Empty;
				Size maxSize = Size.Empty;
				AutoSizeEditInfoParameters info;

				// Get the special autosize edit info if the owner has it.
				object extendedInfo = new AutoSizeEditInfoParameters( );
				// Extended autosize info takes precedence over the plain GetAutoSizeEditInfo
				// query. If neither source supplies it, autosizing is turned off by Reset.
				if ( owner.GetExtendedInfo( ownerContext, ref extendedInfo ) )
				{
					info = (AutoSizeEditInfoParameters)extendedInfo;
					if ( info.autoSize )
						this.AutoSizeEditInfo.Initialize( info );
					else
						this.AutoSizeEditInfo.Reset();
				}  
				else if (owner.GetAutoSizeEditInfo(ownerContext, out autoSize, out minSize, out maxSize))
				{
					if (autoSize)
						this.AutoSizeEditInfo.Initialize(minSize, maxSize);
					else
						this.AutoSizeEditInfo.Reset();

				}
				else
				{
					this.AutoSizeEditInfo.Reset( );
				}

				// Char casing...set only if it has changed
				// since it is a virtual function in the
				// base class.
				//
				System.Windows.Forms.CharacterCasing charCase = owner.GetCharacterCasing(ownerContext);

				if (this.CharacterCasing != charCase)
					this.CharacterCasing = charCase;

				// Handle the maxlength. We do this by setting the maxlength
				// if the owner supports it, and setting to 0 otherwise.
				//
				int maxLength;

				if (owner.GetMaxLength(ownerContext, out maxLength))
				{
					if (this.MaxLength != maxLength)
						this.MaxLength = maxLength;
				}
				else
					this.MaxLength = 0;

				char passwordChar;

				if (owner.GetPasswordChar(ownerContext, out passwordChar))
					this.PasswordChar = passwordChar;
				else
					this.PasswordChar = '\0';

				// Enabled property
				// For some reason setting the .Enabled to the value it already
				// has causes it not to update properly.
				//
				bool newEnable = owner.IsEnabled(ownerContext);

				if (this.Enabled != newEnable)
					this.Enabled = newEnable;

				// Read only property.
				//
				bool newReadOnly = owner.IsReadOnly(ownerContext);

				if (this.ReadOnly != newReadOnly)
					this.ReadOnly = newReadOnly;

				// Both multiline and wordwrap cause an OnPaint, so we need to spend all the effort
				// necessary to avoid those OnPaint calls
				bool owningElementIsMultiLine = owner.IsMultiLine( ownerContext );
				bool owningElementWrapText = owner.WrapText( ownerContext );

				//	The Font property sets a flag in the control's property store which makes
				//	the Font property always serialize.  If we remove this flag, the Font property
				//	will only serialize if it has a non default value, which is the desired behaviour.
				//
				PropertyDescriptor fontPropDesc = TypeDescriptor.GetProperties( typeof(Control) )[ "Font" ];

				// Toggling Multiline or WordWrap on makes the base control rebuild its window.
				// While the Font property is marked as serialized, the font is cleared around that
				// change and put back afterwards, so it serializes only when it has a non-default
				// value. This is skipped while the width is 0.
				bool mergedFontChanged =
					( owningElementIsMultiLine && ! this.Multiline ) ||
					( owningElementWrapText && ! this.WordWrap );

				// Also need to reset the font only when the width is a positive non-zero integer.
				//
				bool needToResetFont = fontPropDesc.ShouldSerializeValue( this ) && mergedFontChanged && this.Width > 0;

				Font oldFont = this.Font;

				if ( needToResetFont )
					this.Font = null;

				// Need to do this trick at a later time, because the properties
				// are tied in with each other.
				//

				if (this.Multiline != owningElementIsMultiLine)
					this.Multiline = owningElementIsMultiLine;

				Control textBoxParentControl =  Utilities.GetParent( this );

				// Set the ImeMode correctly. Otherwise this is set to NoControl
				// and we get badly drawn Ime.
				//
				if ( textBoxParentControl != null )
					this.ImeMode = this.ReadOnly ? ImeMode.Disable : textBoxParentControl.ImeMode;

				if (this.WordWrap != owningElementWrapText)
					this.WordWrap = owningElementWrapText;

				if ( needToResetFont )
					this.Font = oldFont;

				// Set the context menu if the owner
				// provides one.
				//
				System.Windows.Forms.ContextMenu cm = owningElement.Owner.GetContextMenu(owningElement.OwnerContext);

				if (this.ContextMenu != cm)
					this.ContextMenu = cm;

				System.Windows.Forms.ContextMenuStrip cms = owningElement.Owner.GetContextMenuStrip(owningElement.OwnerContext);

				if (this.ContextMenuStrip != cms)
					this.ContextMenuStrip = cms;

				this.ScrollBars = owningElement.Owner.GetTextBoxScrollBars(owningElement.OwnerContext);

				// CausesValidation
				//
				if ( null != textBoxParentControl )
					this.CausesValidation = textBoxParentControl.CausesValidation;

				// Now set the text.
				//
				EditorWithText editorWithText = owningElement.Editor as EditorWithText;

                // The size is collapsed to 0x0 before setting the text, so ProcessAutoSizeEdit
                // skips measuring until PositionControl gives real bounds.
                if (editorWithText != null)
					this.SetBounds( this.Left, this.Top, 0, 0 );


				if ( editorWithText != null )
				{
					this.SetTextWithoutFiringValueChangedEvent( editorWithText.GetElementText( owningElement, true ) );
				}
				else
				{
					object filteredDestinationValue = owningElement.Editor.GetDataFilteredDestinationValue( Infragistics.Win.ConversionDirection.EditorToDisplay, owningElement.Owner, owningElement.OwnerContext );
					string nullText = string.Empty;
					owningElement.Owner.GetNullText(owningElement.OwnerContext, out nullText);

					// A null filtered value shows the owner's null text, while a null result from
					// DataValueToText shows an empty string.
					if (filteredDestinationValue != null)
					{
						string text = string.Empty;

						text = owningElement.Editor.DataValueToText( filteredDestinationValue, owningElement.Owner, owningElement.OwnerContext );

						// Don't fire the value changed since this is being used both
						// from Initialize and ApplyAppearance.
						//
						if (text != null)
							this.SetTextWithoutFiringValueChangedEvent(text);
						else
							this.SetTextWithoutFiringValueChangedEvent(string.Empty);
					}
					else
						this.SetTextWithoutFiringValueChangedEvent(nullText);
				}


				// AutoSize
				ProcessAutoSizeEdit();

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags propFlags = 
					AppearancePropFlags.BackColor
					| AppearancePropFlags.ForeColor
					| AppearancePropFlags.FontName
					| AppearancePropFlags.TextHAlign
					| AppearancePropFlags.TextVAlign
					| AppearancePropFlags.FontBold
					| AppearancePropFlags.FontItalic
					| AppearancePropFlags.FontUnderline
					| AppearancePropFlags.FontStrikeout
					| AppearancePropFlags.FontSize
					| AppearancePropFlags.Cursor;

				owningElement.InitAppearanceInternal(ref appData, ref propFlags);

				// Now Apply the color and font properties
				ApplyAppearance( appData );

				// Select the text if we are in an automatic edit mode.
				//
				if ( null != owningElement && null != editorWithText )
				{
					if ( editorWithText.ShouldSelectAllTextOnFocus )
						this.SelectAll();
				}

				// Only cleared when initialization completes. An exception above leaves leave
				// processing disabled.
				this.disableOnLeave			    =	false;
			}
			finally
			{
				// See the comments before the try statement.
				// 
				if ( null != owningElement )
					this.owningElement = owningElement;
			}

		}

		/// <summary>
		/// "UnInitializes" the EmbeddableTextBox before returning it to the pool
		/// </summary>
		public void UnInitialize()
		{
			// Only the element reference is dropped. Text, bounds and flags are kept until the
			// next Initialize.
			this.owningElement = null;
		}

		/// <summary>
		/// Positions the control and sets its size
		/// </summary>
		/// <param name="bounds">Area in which the control is supposed to be displayed (in client coordinates)</param>
		public void PositionControl(Rectangle bounds)
		{
			// AutoSizeEdit
			//
			if ( AutoSizeEditInfo.AutoSize && !this.recalcAutoSize )
				return;

			this.recalcAutoSize = false;

			// If we've got a valid position and the rect is the same
			// then we can skip repositioning. Also ignore this if we have
			// gotten disassociated from our owner.
			if (this.Bounds.X >= 0 &&
				this.Bounds.Y >= 0 &&
				(this.Bounds == bounds || this.owningElement == null))
				return;


			int top		=	bounds.Top;
			int left	=	bounds.Left;
			int width	=	bounds.Width;
			// The height comes from the measured font line rather than the cell, so single-line
			// text can be vertically aligned within the cell. For example, with a cell height of
			// 30, a text height of 16 and Middle alignment, top = bounds.Top + 15 - 8 = bounds.Top
			// + 7.
			int height	=	this.GetTextHeight();


			// The height is set for multiline textboxes before positioning.
			//
			if (!this.Multiline)
			{
				if (TextVAlign == VAlign.Middle)
					top = top + bounds.Height / 2 - height / 2;		
				else if (TextVAlign == VAlign.Bottom)
					top = bounds.Bottom - height;
			}
			else
			{
				height = bounds.Height;
			}

			Rectangle newRect = new Rectangle(left, top, width, height);

			// If the newRect is the same as the existing rect
			// then we can skip repositioning.
			//
			if (this.Bounds == newRect)
				return;

			// STORE THE CURRENT SELECTION
			int currentSelectionStart	=	0;
			int currentSelectionLength	=	0;
			if ( this.OwningElement != null )
			{
				// Use the actual values from the editor rather than the text box
				// since the textbox may have casing changes applied.
				//
				currentSelectionStart = this.OwningElement.Editor.SelectionStart; 	
				currentSelectionLength = this.OwningElement.Editor.SelectionLength;
			}

			// ----------------------------------------------------------
			if ( currentSelectionLength > 0 && null != this.OwningElement && ! this.AutoSizeEditInfo.AutoSize )
			{
				this.SelectionStart = 0;
				this.SelectionLength = 0;
			}
			// ----------------------------------------------------------


			this.SetBounds( left, top, newRect.Width, newRect.Height );

			// RESTORE THE CURRENT SELECTION
			// ----------------------------------------------------------
			if ( currentSelectionLength > 0 && null != this.OwningElement && ! this.AutoSizeEditInfo.AutoSize )
			{
				this.SelectionStart = currentSelectionStart;
				this.SelectionLength = currentSelectionLength;
			}
			// ----------------------------------------------------------

			// AutoSizeEdit
			//
			ProcessAutoSizeEdit();
		}

		/// <summary>
		/// Initializes the text and calculates the new size of the control
		/// </summary>
		/// <param name="text">The text to display in the control</param>
		public void InitializeText(string text)
		{
			SetTextWithoutFiringValueChangedEvent(text);
		}

		internal void SetTextWithoutFiringValueChangedEvent(string text)
		{
			// Not wrapped in try/finally. If setting Text throws, later text changes stay
			// suppressed.
			this.disableOnTextChanged = true;

			this.Text = text;

			this.disableOnTextChanged = false;
		}
		#endregion // Internal/Private Methods

		#region Properties

		#region Public Properties

		#region (Behavior Properties)



		/// <summary>
		/// Determines the vertical alignment of the text within the textbox
		/// </summary>
		public VAlign TextVAlign
		{
			get
			{
				return this.textVAlign;
			}
			set
			{
				// Assigning Top here is immediately overwritten by the next line, so Default is
				// stored as is. PositionControl then treats it like Top.
				if ( value == VAlign.Default )
				{
					this.textVAlign = VAlign.Top;	
				}

				this.textVAlign = value;
			}
		}

		#endregion (Behavior Properties)

		#region (Appearance Properties)

		/// <summary>
		/// Determines the horizontal alignment of the text within the textbox
		/// </summary>
		public HAlign TextHAlign
		{
			get
			{
				return this.textHAlign;
			}
			set
			{
				this.textHAlign = value;

				// Default maps to left alignment.
				if (value == HAlign.Left || value == HAlign.Default )
					TextAlign =  HorizontalAlignment.Left;
				
				if (value == HAlign.Center )
					TextAlign =  HorizontalAlignment.Center;

				if (value == HAlign.Right )
					TextAlign =  HorizontalAlignment.Right;
			}
		}
		#endregion (Appearance Properties)

		/// <summary>
		/// Returns the element the textbox is supposed to be initialized for
		/// </summary>
		internal EmbeddableUIElementBase OwningElement
		{
			get
			{
				return this.owningElement;
			}
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get
			{
				// If the owning element is null then we don't need to do anymore.
				//
				return this.OwningElement == null ? null : this.OwningElement.Owner;
			}
		}

		internal object OwnerContext
		{
			get
			{
				return this.OwningElement == null ? null : this.OwningElement.OwnerContext;
			}
		}

		/// <summary>
		/// Indicates whether the owner should be notified when to leave edit mode
		/// </summary>
		public bool DisableOwnerOnLeaveNotification
		{
			get
			{
				return this.disableOwnerOnLeaveNotification;
			}
			set
			{
				this.disableOwnerOnLeaveNotification = value;	
			}
		}
		#endregion // Public Properties
		#region Internal Properties

		internal AutoSizeEditInfo AutoSizeEditInfo
		{
			get
			{
				if (this.autoSizeEditInfo == null)
					this.autoSizeEditInfo = new AutoSizeEditInfo(this);

				return this.autoSizeEditInfo;
			}
		}

		internal virtual bool IsFullTrust
		{
			get
			{
				return false;
			}
		}

		internal virtual bool IsHandlingCutMessage { get { return false; } }
		#endregion // Internal Properties
		#endregion // Properties
		
		#region Designer

		private void InitializeComponent()
		{
		}
		#endregion // Designer

		#region TextBox Event Overrides

		// Handle the event overrides to the
		// textbox and ensure that the owning
		// element receives the event.
		//
		#region OnKeyDown
		/// <summary>
		/// Called when a key is pressed down.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Any real KeyDown means the pending-tab replay in OnKeyUp is no longer needed.
			isAutoCompleteModeAndTabKeyPending = false;

			if ( null == this.OwningElement )
				return;

			// Raise our events first. This is needed for Masked Edit
			// because we want our RawTextChanged event to fire 
			// before the base textbox's OnKeyDown handler fires. 
			// That base handler will raise the textchanged event
			// to allow the user to reject the new value. 
			//

			this.OwningElement.Editor.RaiseKeyDownEvent( e );
			
			if ( e.Handled )
				return;

			// The editor's KeyDown handlers may exit edit mode and detach this box, so the owning
			// element is checked again.
			if ( null == this.OwningElement )
				return;

			IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

			if (textBoxListener != null)
			{
				textBoxListener.OnKeyDown(e);

				if (e.Handled)
					return;
			}

			base.OnKeyDown (e);
		}
		#endregion // OnKeyDown
		#region OnKeyUp
		/// <summary>
		/// Called when a key is released.
		/// </summary>
		protected override void OnKeyUp(System.Windows.Forms.KeyEventArgs e)
		{
			// If a tab key was pending while auto complete was active, we
			// need to raise the key down first.
			if ( isAutoCompleteModeAndTabKeyPending )
			{
				isAutoCompleteModeAndTabKeyPending = false;

				if ( e.KeyData == Keys.Tab 
					|| e.KeyData == ( Keys.Shift | Keys.Tab ) )
				{
					OnKeyDown( e );
				}
			}

			if ( null == this.OwningElement )
				return;

			// Raise our events first. This is needed for Masked Edit
			// because we want our RawTextChanged event to fire 
			// before the base textbox's OnKeyDown handler fires. 
			// That base handler will raise the textchanged event
			// to allow the user to reject the new value. 
			//
			this.OwningElement.Editor.RaiseKeyUpEvent( e );
			
			if ( e.Handled )
				return;

			if ( null == this.OwningElement )
				return;

			IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

			if (textBoxListener != null)
			{
				textBoxListener.OnKeyUp(e);

				if (e.Handled)
					return;
			}


			base.OnKeyUp (e);
		}
		#endregion // OnKeyUp
		#region OnKeyPress
		/// <summary>
		/// Called when a key has been pressed down and returned
		/// </summary>
		protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e)
		{
			if ( null == this.OwningElement )
				return;

			// Raise our events first. This is needed for Masked Edit
			// because we want our RawTextChanged event to fire 
			// before the base textbox's OnKeyDown handler fires. 
			// That base handler will raise the textchanged event
			// to allow the user to reject the new value. 
			//
			this.OwningElement.Editor.RaiseKeyPressEvent( e );
			
			if ( e.Handled )
				return;

			if ( null == this.OwningElement )
				return;

			IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

			if (textBoxListener != null)
			{
				textBoxListener.OnKeyPress(e);

				if (e.Handled)
					return;
			}

			base.OnKeyPress (e);

		}
		#endregion // OnKeyPress
		#region OnTextChanged
		/// <summary>
		/// Called when the value of the text property changes.
		/// </summary>
		protected override void OnTextChanged(System.EventArgs e)
		{
			if ( null == this.OwningElement )
				return;

			// Don't process the text changed event if
			// we're ignoring text changes
			//
			if (this.IgnoreTextChanged)
			{
				base.OnTextChanged (e);
				return;
			}		

            // While a tab is pending from autocomplete, text changes from completion are not sent
            // to the editor or resized.
            if ( isAutoCompleteModeAndTabKeyPending == false )
			{
				// The text box will be resized during text changes in process auto size edit.
				// 
				recalcAutoSize = true;				
				this.ProcessAutoSizeEdit( );

				// Text set programmatically through SetTextWithoutFiringValueChangedEvent stops
				// here, so only user edits reach the listener.
				if ( !this.disableOnTextChanged && null != this.OwningElement )
				{
					// Queue up the UI automation notifications while the text change is
					// being processed so that they occur after the text in the editor has
					// been changed.
					//
					object ownerContext = this.OwningElement.OwnerContext;
                    UltraControlBase ultraControl = null != this.Owner ? this.Owner.GetControl( ownerContext ) as UltraControlBase : null;
					bool oldShouldQueueUIANotifications = false;
					// The previous queue setting is restored in finally, so nested text changes
					// and exceptions leave the control's UI automation state as it was.
					try
					{
						if ( null != ultraControl )
						{
							oldShouldQueueUIANotifications = ultraControl.ShouldQueueUIANotifications;
							ultraControl.ShouldQueueUIANotifications = true;
						}

						IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

						if (textBoxListener != null)
							textBoxListener.OnTextChanged();
					}
					finally
					{
						if ( null != ultraControl )
							ultraControl.ShouldQueueUIANotifications = oldShouldQueueUIANotifications;
					}
				}
			}

			base.OnTextChanged (e);
		}
		#endregion // OnTextChanged
		#region OnGotFocus
		/// <summary>
		/// Called when the control gotfocus
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			// Tab key processing will have already occured at this point
			// so the tab key is no longer pending.
			//
			isAutoCompleteModeAndTabKeyPending = false;

			if ( null != this.OwningElement && null != this.OwningElement.Owner )
				this.OwningElement.Owner.OnEditorGotFocus( this.OwningElement.Editor );

			base.OnGotFocus (e);
		}
		#endregion // OnGotFocus
		#region OnLostFocus
		/// <summary>
		/// Called when the control lost focus
		/// </summary>
		protected override void OnLostFocus(System.EventArgs e)
		{
			isAutoCompleteModeAndTabKeyPending = false;

			if ( null == this.OwningElement )
			{
				base.OnLostFocus (e);
				return;
			}

			if ( null != this.OwningElement.Owner )
				this.OwningElement.Owner.OnEditorLostFocus( this.OwningElement.Editor );
		
			// Basically we're going to maintain the previous selection state when the control
			// lost focus.
			//
			if ( null != this.OwningElement && this.OwningElement.IsInEditMode && this.OwningElement.Editor.SupportsSelectableText )
			{
				this.OwningElement.Editor.SelectionStart		=	this.SelectionStart;
				this.OwningElement.Editor.SelectionLength		=	this.SelectionLength;
			}

			// When the parent control is a UserControl, OnLeave can be called 
			// even though the focus went to a control of the same form.
			Form f = UltraControlBase.GetParentForm(this);

			if (f == null)
			{
				this.ProcessOnLeave(EventArgs.Empty);
			}
			else if (f != null && this.IsOnUserControl() == true && 
				Utilities.IsControlOnActiveForm(this) && 
				f.ActiveControl != this)
			{
				this.ProcessOnLeave(EventArgs.Empty);
			}

			base.OnLostFocus (e);
		}
		#endregion // OnLostFocus
		#region OnLeave
		/// <summary>
		/// Called when the control leaves edit mode.
		/// </summary>
		protected override void OnLeave(System.EventArgs e)
		{
			if ( null == this.OwningElement )
			{
				base.OnLeave (e);
				return;
			}
			
			this.ProcessOnLeave( e );

			base.OnLeave (e);
		}
		#endregion // OnLeave

		#region OnMouseDown
		/// <summary>
		/// Overrides OnMouseDown.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			if ( !this.IsSimulatingMouseDown && null != this.OwningElement )
			{
				this.OwningElement.RaiseMouseDownEvent( (UIElement)this.OwningElement, e, false );

				IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if (textBoxListener != null)
					textBoxListener.OnMouseDown(e);
			}

			base.OnMouseDown (e);
		}
		#endregion // OnMouseDown

		#region OnMouseUp

		/// <summary>
		/// Overrides OnMouseUp.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// We need to re-hover an element if the mouse up is on a different element and
			// the element is not hovered. This is especially important for embeddable ui elements
			// that have no parent.
			//
			if ( null != this.OwningElement )
			{
				this.OwningElement.RaiseMouseUpEvent( this.OwningElement, e, false );
				
				IEmbeddableTextBoxListener textBoxListener = 
					null != this.OwningElement ? this.OwningElement.Editor as IEmbeddableTextBoxListener : null;

				if (textBoxListener != null)
					textBoxListener.OnMouseUp(e);
			}
			
			// The control may be disposed by the time we get the MouseUp message.
			// Check against that.
			//
			if ( this.IsDisposed )
				return;

			base.OnMouseUp (e);
		}

		#endregion // OnMouseUp

		#region OnMouseEnter

		/// <summary>
		/// Overrides OnMouseEnter.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseEnter(EventArgs e)
		{
			if ( null != this.OwningElement )
				this.OwningElement.OnMouseEnter( );

			base.OnMouseEnter (e);
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Overrides OnMouseLeave.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseLeave(EventArgs e)
		{
			if ( null != this.OwningElement )
				this.OwningElement.OnMouseLeave( );

			base.OnMouseLeave (e);
		}

		#endregion // OnMouseLeave


		#region OnMouseWheel

		/// <summary>
		/// Overriden. Called to raise the MouseWheel event. An intenal delegate is executed on the
		/// UIElement's thread.
		/// </summary>
		/// <param name="e">A MouseEventArgs instance that contains data relating to this event.</param>
		protected override void OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
		{
			// The base handler runs first, so a HandledMouseEventArgs marked handled there, for
			// example by a scrolling parent, is not passed to the editor.
			base.OnMouseWheel( e );

			// If the event args are handled event args then don't do anything.
			// 
			System.Windows.Forms.HandledMouseEventArgs hme = e as System.Windows.Forms.HandledMouseEventArgs;
			if ( null != hme && hme.Handled )
				return;

			EmbeddableUIElementBase owningUIElementNoWV = this.OwningElement;
			EmbeddableEditorBase owningEditor = null != owningUIElementNoWV ? owningUIElementNoWV.Editor : null;

			if ( null != owningEditor && owningEditor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener = owningEditor as IEmbeddableTextBoxListener;

				if (textBoxListener != null)
					textBoxListener.OnMouseWheel(e);
			}
		}

		#endregion // OnMouseWheel


		#region OnReadOnlyChanged
		/// <summary>
		/// Raises the ReadOnlyChanged event.
		/// </summary>
		/// <param name="e">An EventArgs.</param>
		/// <remarks>
		/// <p class="body">When overriding OnReadOnlyChanged in a derived class, be sure to call the base class's OnReadOnlyChanged method so that registered
		/// delegates receive the event.</p>
		/// </remarks>
		protected override void OnReadOnlyChanged(EventArgs e)
		{
			base.OnReadOnlyChanged(e);

			// Reapply the appearance of the TextBox.
			//
			this.ApplyAppearance();
		}
		#endregion //OnReadOnlyChanged
		#endregion // TextBox Event Overrides

		#region Misc

		private int GetTextHeight()
		{
			Graphics graphics = DrawUtility.GetCachedGraphics(this );

			// The owner and ownerContext are passed to MeasureString to handle font scaling.
			SizeF size = DrawUtility.MeasureString( graphics, "Wj", this.Font, this.Owner, this.OwnerContext ); 

			int height = size.ToSize().Height;
			DrawUtility.ReleaseCachedGraphics( graphics );

			// Add the height for the spell checker error marker.
			UltraWinSpellChecker.IUltraSpellChecker spellChecker = this.Owner != null ?
				this.Owner.GetSpellChecker(this.OwnerContext) : null;

			// Three extra pixels are reserved below the text only when a spell checker is
			// attached, so its error underline is visible.
			if (spellChecker != null)
				height += spellCheckerErrorMarkerHeight;

			return height;
		}

		internal protected bool InternalIsInputKey( Keys keyData )
		{
			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Specifies whether the text entry control should be autosized during edit
		/// </summary>
		private void ProcessAutoSizeEdit()
		{
			// We initially set the bounds of the control to 0x0, so only
			// autosize when we have a size.
			//
			if (!this.AutoSizeEditInfo.AutoSize || null == this.OwningElement ||
				this.Bounds.Width == 0 || this.Bounds.Height == 0)
				return;

			Graphics gfx = null;

			// Measures the current text plus a sample suffix and resizes to fit, clamped by the
			// start size, the max size and the containing control's client area. Returns early
			// while either dimension is 0, because Initialize sets the bounds to 0x0 before the
			// real position is known; autosizing then would measure against an empty box.
			Control containingControl = this.OwningElement.Owner.GetControl( this.OwningElement.OwnerContext );
			int width = 0, height = 0;
			
			// The selection is captured before any resizing, because SetBounds and the border
			// change can reset it.
			int selStart = this.SelectionStart;
			int selLength = this.SelectionLength;

			try
			{
				// The cached graphics must be released in the finally block even if measuring or
				// resizing throws.
				gfx= DrawUtility.GetCachedGraphics( this );
				
				// Grab the current height and width first...
				width = this.Bounds.Width;
				height = this.Bounds.Height;
				SizeF newSize = Size.Empty;

				// A null Text is treated as empty so the suffix concatenation below always yields
				// a measurable string.
				string text = null != this.Text ? this.Text : string.Empty;

				if (this.Multiline)
				{
					// The measure width is never narrower than the start size, so wrapped text is
					// laid out at the width the box will actually end up with.
					int startingWidth = this.Width;
					
					if (this.AutoSizeEditInfo.HasStartSize)
					{
						startingWidth = System.Math.Max(startingWidth, 
							this.AutoSizeEditInfo.StartSize.Width);
					}

					// A multiline textbox doesn't align on the last line, so we
					// add a line on for measuring.
					//
					if (this.AutoSizeEditInfo.AddExtraLineForPadding)
						text += "\nWj";
					else
						text += "Wj";

					newSize = DrawUtility.MeasureString(gfx, text, this.Font, startingWidth, this.Owner, this.OwnerContext);
				}
				else 
				{
					// Since the measurement is a little off we need to add a little extra.
					//
					text += "W";

					newSize = DrawUtility.MeasureString(gfx, text, this.Font, this.Owner, this.OwnerContext);
				}

				// Rounds up so a fractional measured size never clips the last pixel column or
				// row; e.g. 52.3 x 15.1 becomes 53 x 16.
				width = (int)Math.Ceiling(newSize.Width);
				height = (int)Math.Ceiling(newSize.Height);

				Rectangle editRect = this.OwningElement.Rect;
				
				// Make sure the width of a multiline text box is at least
				// as big as the element.
				//
				if (this.Multiline)
					width = System.Math.Max(width, editRect.Width);

				if (this.AutoSizeEditInfo.HasStartSize)
				{
					width = System.Math.Max(width, this.AutoSizeEditInfo.StartSize.Width);

					// We need to check against the minimum height as well.
					//
					if (this.Multiline)
						height = System.Math.Max(height, this.AutoSizeEditInfo.StartSize.Height);
				}

				// We need to check against the maximum size as well.
				//
				if ( this.AutoSizeEditInfo.HasMaxSize )
				{
					// A max width or height of 0 or less means that dimension has no upper limit.
					if ( this.AutoSizeEditInfo.MaxSize.Width > 0 )
						width = System.Math.Min( width, this.AutoSizeEditInfo.MaxSize.Width );

					if ( this.Multiline && this.AutoSizeEditInfo.MaxSize.Height > 0 )
						height = System.Math.Min( height, this.AutoSizeEditInfo.MaxSize.Height );
				}

				// Multiline height is never smaller than the element's own height, so the box
				// never shrinks below the cell it covers.
				if (this.Multiline)
				{
					// We need to at least use the maximum of what we calculated
					// and the actual height.
					//
					height = Math.Max(height, editRect.Height);
				
					// Add the padding.
					//
					if ( this.AutoSizeEditInfo.MultiLineTextboxHeightPadding > -1 )
						height += this.AutoSizeEditInfo.MultiLineTextboxHeightPadding;
					else
						height += 10;

					// Make sure we stay within the client area of the containing control.
					Rectangle clientRect = containingControl.RectangleToScreen(containingControl.ClientRectangle);
					Rectangle multiLineTextBoxRect = containingControl.RectangleToScreen(new Rectangle(editRect.Location, new Size(width, height)));

					// If the grown box is taller than the whole client area, it is pinned to the
					// top at the control's full height. If it only runs past the bottom, it is
					// shifted up by the overflow; e.g. a bottom 30 pixels past the client bottom
					// moves the top up by 30.
					if (multiLineTextBoxRect.Height > clientRect.Height)
					{
						this.SetBounds(editRect.Left, 0, width, containingControl.Height);
					}
					else if (multiLineTextBoxRect.Bottom > clientRect.Bottom)
					{
						int bottomOffset = multiLineTextBoxRect.Bottom - clientRect.Bottom;
						this.SetBounds(editRect.Left, editRect.Top - bottomOffset, width, height);
					}
					else
					{
						this.SetBounds(editRect.Left, editRect.Top, width, height);
					}

					// The border appears only once the box extends past the cell, marking it as
					// floating over neighbouring content.
					if (width > editRect.Width || height > editRect.Height)
						SetBorderStyle(BorderStyle.FixedSingle);
					else
						SetBorderStyle(BorderStyle.None);
				}
				else
				{
					// Keep the size within the client rect in case the user reduces the size
					// of the window when the cell is still in EditMode
					//
					if ( null != containingControl )
					{
						Rectangle clientRectInScreen	=	containingControl.RectangleToScreen(containingControl.ClientRectangle);
						Rectangle			newRect			=	containingControl.RectangleToScreen( this.Bounds ); 
						int clientBottomInScreen		=	clientRectInScreen.Bottom - newRect.Y;

						// Height is trimmed to the space left below the box's top, but only when
						// that space is positive. A box whose top is already below the client area
						// keeps its measured height.
						if (clientBottomInScreen > 0 && clientBottomInScreen < height)
							height = clientBottomInScreen;

						// Check Right side. When controls are nested the parent may not
						// be available, so ignore any failure here.
						try
						{
							clientRectInScreen			=	containingControl.Parent.RectangleToScreen(
								containingControl.Bounds);
							newRect						=	containingControl.RectangleToScreen( this.Bounds );
							int clientRightInScreen		=	clientRectInScreen.Right - newRect.Left;

							// The containing control's Parent can be null when controls are
							// nested, which throws here; the catch then leaves the width
							// unclamped.
							width = System.Math.Min(width, clientRightInScreen);
						}
						catch {}
					}

					Rectangle editSize;

					editSize = this.OwningElement.Rect;
					EditorWithText editorWithText = this.OwningElement.Editor as EditorWithText;

					if (editorWithText != null)
						editSize = editorWithText.TextBoxRect;

					// The edit area is measured from the box's current top-left to the element's
					// (or editor TextBoxRect's) bottom-right, so it is the room left inside the
					// cell.
					int editWidth = editSize.Right - this.Left;
					int editHeight = editSize.Bottom - this.Top;

					// If we need to increase our bounds, show a border and
					// account for it so the text isn't chopped off.
					if (width > editWidth || height > editHeight)
					{
						SetBorderStyle(BorderStyle.FixedSingle);
						// The two extra pixels cover the one-pixel FixedSingle border on each
						// side, so the text isn't chopped off.
						width += 2;
						height += 2;
					}
					else
						SetBorderStyle(BorderStyle.None);

					// Make sure we are at least as big as the edit area.
					//
					if (width < editWidth)
						width = editWidth;

					if (height < editHeight)
						height = editHeight;

					this.SetBounds(this.Left, this.Top, width, height);
				}

				// RESTORE THE CURRENT SELECTION
				this.AutoSizeEditInfo.ProcessingAutoEdit = true;
				if (this.Text != null && this.Text.Length > 0 )
					this.SelectionStart = this.Text.Length - 1;
			
				this.SelectionStart = selStart;
				this.SelectionLength = selLength;
				this.AutoSizeEditInfo.ProcessingAutoEdit = false;
				}
			finally
			{
                // Check if the graphics object is non-null before releasing it.
                // 
                if ( null != gfx )
                    DrawUtility.ReleaseCachedGraphics( gfx );
			}
		}

		/// <summary>
		/// Focuses to this control after first validating the user input using DataValidating method
		/// </summary>
		internal bool SetFocusWithValidation()
		{
			// When focusing fails, edit mode is ended through the editor, so the owner is never
			// left in edit mode with an unfocused box.
			if ( this.Focused )
				return true;
		
			bool result = Utilities.FocusControl(this);

			if ( ! result && null != this.OwningElement )
				this.OwningElement.Editor.ExitEditMode( false, true );

			return result;
		}

		internal bool IsOnUserControl()
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);

				// The Parent chain is walked under a UI permission assert where asserting is
				// possible. A SecurityException counts as not being on a UserControl.
				if (Utilities.CanAssert )
					uiPermission.Assert();

				if (this.Parent == null)
					return false;
		
				Control ctrl = this.Parent;
				while ( ctrl != null )
				{
					if (ctrl is UserControl)
						return true;

					ctrl = ctrl.Parent;
				}
			}
			catch (SecurityException)
			{
			}
		
			return false;
		}

		// Notifies the owner and the editor that the text box is being left.
		private void ProcessOnLeave( System.EventArgs e )
		{
			try
			{
				// If the owner's form is not active, both suppression flags are cleared, so a
				// leave caused by switching windows is always reported. Any failure here is
				// ignored and keeps the flags as they are.
				bool ownerControlActive = Utilities.IsControlOnActiveForm( this.OwningElement.Owner.GetControl(this.OwningElement.OwnerContext));

				if (!ownerControlActive)
				{  
					// Unset these if the owner form isn't active.
					this.disableOwnerOnLeaveNotification = false;
					this.disableOnLeave = false;
				}
			}
			catch { }

			if (	null != this.OwningElement &&
					!disableOnLeave &&
					!disableOwnerOnLeaveNotification)
			{
				if (!this.OwningElement.Editor.IsExitingEditMode)
					this.OwningElement.Owner.OnLeaveEditor( this.OwningElement.Editor);

				// OnLeaveEditor can end edit mode and UnInitialize this box, which clears the
				// owning element. Processing stops in that case.
				if ( null == this.OwningElement )
					return;

				IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if (textBoxListener != null)
					textBoxListener.OnLeave();

				// This dereferences the editor, so it relies on the element still being set after
				// the listener call.
				if (this.OwningElement != this.OwningElement.Editor.ElementBeingEdited)
					// dirty the child elements to update
					owningElement.DirtyChildElements( true );
			}
		}
		#endregion // Misc

		internal void SetFont(ref AppearanceData appData, Control owningControl)
		{
			Font ownerFont = owningControl != null ? owningControl.Font : null;
			// With no owning control, the font is created from the default control font. If
			// CreateFont returns null, the owner font is scaled instead.
			Font font = appData.FontData.CreateFont(owningControl != null ? ownerFont : Control.DefaultFont);

			UltraControlBase ultraControlBase=owningControl as UltraControlBase;
			// Controls that are not UltraControlBase use a zoom factor of 1, meaning no scaling.
			float zoomFactor = ultraControlBase == null ? 1.0f : ultraControlBase.ZoomFactor;

			if ( font != null )
				this.Font = Utilities.GetFontForZoomFactor( font, zoomFactor, true );
            else
                this.Font = Utilities.GetFontForZoomFactor( ownerFont, zoomFactor, false );
		}

		// We want to make sure we don't fire events when the border style is changed
		// so we'll supply our own method that disables those events temporarily.
		//
		internal void SetBorderStyle(BorderStyle borderStyle)
		{
			bool previousSetting = this.DisableOwnerOnLeaveNotification;

			try
			{
				if (!previousSetting)
					this.DisableOwnerOnLeaveNotification = true;
				
				this.BorderStyle = borderStyle;
			}
			finally
			{
				if (!previousSetting)
					this.DisableOwnerOnLeaveNotification = false;
			}
		}

		internal void ApplyAppearance()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags propFlags = 
				AppearancePropFlags.BackColor |
                AppearancePropFlags.ForeColor |
                AppearancePropFlags.FontName |
                AppearancePropFlags.TextHAlign |
                AppearancePropFlags.TextVAlign |
                AppearancePropFlags.BackColorDisabled |
                AppearancePropFlags.FontBold |
                AppearancePropFlags.FontItalic |
                AppearancePropFlags.FontUnderline |
                AppearancePropFlags.FontStrikeout |
                AppearancePropFlags.FontSize |
				AppearancePropFlags.ThemedElementAlpha |
				AppearancePropFlags.Cursor;

			if (this.OwningElement != null && this.OwningElement.Owner != null)
			{
				// Resolve the appearance.
				//
				this.OwningElement.InitAppearanceInternal(ref appData, ref propFlags);

				// Now Apply the color and font properties
				this.ApplyAppearance( appData );
			}
		}

		#region Mouse Overrides
		/// <summary>
		/// Overriden. Raises the OnClick event on the ui element.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if (textBoxListener != null)
					textBoxListener.OnClick();
			}

			base.OnClick( e );
		}

		/// <summary>
		/// Overriden. Raises the OnDoubleClick event on the ui element.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnDoubleClick(EventArgs e)
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if (textBoxListener != null)
					textBoxListener.OnDoubleClick();
			}

			base.OnDoubleClick( e );
		}

		/// <summary>
		/// Overriden. Raises the OnMouseHover event on the ui element.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseHover(EventArgs e)
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if (textBoxListener != null)
					textBoxListener.OnMouseHover();
			}

			base.OnMouseHover( e );
		}

		/// <summary>
		/// Overriden. Raises the OnMouseMove event on the ui element.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			if ( null != this.OwningElement && this.OwningElement.Editor.IsInEditMode )
			{
				IEmbeddableTextBoxListener textBoxListener = this.OwningElement.Editor as IEmbeddableTextBoxListener;

				if (textBoxListener != null)
					textBoxListener.OnMouseMove(e);
			}

			base.OnMouseMove( e );
		}

		/// <summary>
		/// Returns false. Overridden in subclasses to return true if mouse down is being simulated.
		/// </summary>
		protected virtual bool IsSimulatingMouseDown
		{
			get { return false; }
		}
		#endregion // Mouse Overrides

		#region IEmbeddedControl Members

		UIElement IEmbeddedControl.OwningElement
		{
			get { return this.owningElement; }
		}

		#endregion

		/// <summary>
		/// Returns false. Overriden in EmbeddableTextBox subclasses to provide specific implementation.
		/// </summary>
		internal virtual bool IgnoreTextChanged
		{ get { return false; } }

		/// <summary>
		/// Returns false. Overriden in EmbeddableTextBox subclasses to provide specific implementation.
		/// </summary>
		internal virtual bool IsInIMEComposition
		{ get { return false; } }

		// --------------------------------------------------------------
		internal EditorWithText OwningEditor
		{
			get { return this.owningEditor; }
		}
		// --------------------------------------------------------------
	}
}
