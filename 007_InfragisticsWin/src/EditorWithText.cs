using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UIAutomation.Stubs;

using Infragistics.Win.UIAutomation;
namespace Infragistics.Win
{
	/// <summary>
	/// A service that will render an object as a text string.
	/// </summary>
	public class EditorWithText : EmbeddableEditorButtonBase, IEmbeddableTextBoxListener
	{
		#region Constants

		/// <summary>
		/// The ideal width in pixels for the editor.
		/// </summary>
		internal const int idealWidth = 100;
        private Image overflowIndicatorImageDefault;
		private bool enteringEditFromMouseClick;
        #endregion

        #region Private Members

        // the string returned by the last call to the CurrentText property
		internal string currentText = string.Empty;

		// the service's textbox, hosted on a control
		private EmbeddableTextBox textBox;

		// the value of the editor
		private object editorVal;

		// rectangle where the textbox will be positioned
		private Rectangle textboxRect = new Rectangle(0,0,0,0);

		// indicates whether the textbox should be given focus when we enter edit mode
		// it really is only useful when true and false is needed for an edit-behavior
		// that does not take focus from a control and we don't want the textbox to steal it
		// it is set in a call to the overloaded EnterEditMode routine
		private bool takeFocusWhenEnteringEditMode = true;

        private bool validateMaxLength = true;

        /// <summary>
        /// Backing varaible for the <see cref="ShowInkButton"/>
        /// </summary>
        private ShowInkButton showInkButton;

        /// <summary>
        /// The editor context at the time the editor enters edit mode.
        /// </summary>
        private object originalEditorContext;

        // cached role used to resolve the null text appearance
        private UIRole cachedNullTextRole;

        // cache of the app styling properties of the editor
        private EditorStylePropertyCache stylePropertyCache;

		#endregion

        #region Base Overrides

        #region UIAutomation

        #region CreateUIAutomationProvider

        /// <summary>
        /// Creates an instance of the embeddable editor's UI Automation provider.
        /// Component developers should override this member and return an instance of a class derived from <b>EmbeddableEditorBase.EmbeddableEditorUIAProviderStub</b>.
        /// </summary>
        /// <param name="parent">
        /// The provider of the logical parent element.
        /// Generally, the the parent will be either a non-complex element such as a display area or another editor.
        /// </param>
        /// <param name="fragmentRoot">
        /// The top-most parent in this logical hierarchy.
        /// </param>
        /// <param name="owner">
        /// The context owner for which this element will be initialized.
        /// </param>
        /// <param name="ownerContext">
        /// Context data that will be passed to the owner.
        /// </param>
        public override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub CreateUIAutomationProvider(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return new EditorWithTextUIAProviderStub(parent, fragmentRoot, this, owner, ownerContext);
        }

        #endregion //CreateUIAutomationProvider

        #endregion //UIAutomation

        #endregion //Base Overrides

        #region EditorValue

        /// <summary>
        /// Returns or sets the value held by the editor.
        /// </summary>
        protected object EditorValue
        {
            get { return this.editorVal; }
            set { this.editorVal = value; }
        }
        #endregion // EditorValue

        #region Constructor

        /// <summary>
		/// Constructor.
		/// </summary>
		public EditorWithText() : this (null)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="defaultOwner">A <see cref="EmbeddableEditorOwnerBase"/> derived object where properties are retrieved</param>
		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner) : base (defaultOwner)
		{
			// Set Shared Object Name
			this.EditorSharedObjectName = "EditorWithText";
		}
		#endregion  // Constructor

        #region Methods

        #region Public

        /// <summary>
        /// Returns true if the editor has the ability to receive input focus.
        /// </summary>
		///
		/// <seealso cref="EmbeddableTextBox"/>
		public override bool CanFocus
		{ 
			get 
			{ 
				// the control can have input focus
				return true; 
			}
		}

		/// <summary>
		/// Determines whether the text field has input focus.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox"/>
		/// <seealso cref="Focus()"/>
		public override bool Focused
		{
			get
			{ 
				// if we aren't in edit mode, we cannot have focus
				if ( false == this.IsInEditMode )
					return false;

				// otherwise, return whether the service has focus
				return this.TextBox.Focused;
			}
		}

		internal bool EnteringEditFromMouseClick
		{
			get { return this.enteringEditFromMouseClick; }
			set { this.enteringEditFromMouseClick = value; }
		}

        /// <summary>
        /// Sets the input focus to the text field.
        /// </summary>
        /// <returns>A value indicating whether the focus was moved, will return false if focus cannot be moved</returns>
		///
		/// <seealso cref="EmbeddableTextBox"/>
		/// <seealso cref="Focused"/>
		public override bool Focus()
		{
			// can only focus the editor when it is in edit mode
			if ( false == this.IsInEditMode )
				return false;

			// A hidden textbox cannot take focus, so it is shown first.
			if ( false == this.TextBox.Visible )
                this.TextBox.Show();

            // While the handle is being recreated, focus cannot be set, so this reports failure.
            if ( this.TextBox.RecreatingHandle )
                return false;

			return this.TextBox.SetFocusWithValidation( );
		}

		/// <summary>
		/// Returns true if the editor has the ability to show the spell check popup.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox"/>
		public override bool SupportsSpellChecking
		{
			get { return true;}
		}

		/// <summary>
		/// Returns true if the editor has the ability to have selectable text.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox"/>
		public override bool SupportsSelectableText
		{
			get { return true;}
		}

		#endregion // Public

		#region Protected & Internal

		#region SelectedText
		/// <summary>
		/// Protected and internal property.  Allows us to get/set the selected text on the asscociated
		/// EmbeddableTextBox.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox.SelectedText"/>
		protected override string SelectedTextInternal 
		{
			get 
			{ 
				// just return the selected text 
				return this.TextBox.SelectedText; 
			}
			set
			{
				// if this is the first time we're using the textbox, make sure we're
				// hooked up correctly
				if ( null != this.textBox && null == this.TextBox.OwningElement )
					this.TextBox.Initialize ( this.ElementBeingEdited );

				this.TextBox.SelectedText = value;
			}
		}
		#endregion // SelectedText

		#region SelectionStart
		/// <summary>
		/// Protected and internal property.  Allows us to get/set the SelectionStart of the text on the asscociated
		/// EmbeddableTextBox.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox.SelectionStart"/>
		protected override int SelectionStartInternal 
		{
			get 
			{ 
				// return the selection start 
				return this.TextBox.SelectionStart; 
			}
			set
			{
				// if this is the first time we're using the textbox, make sure we're
				// hooked up correctly
				if ( null != this.textBox && null == this.TextBox.OwningElement )
					this.TextBox.Initialize ( this.ElementBeingEdited );

				// ensure that we cancel the textbox's mouse mode so the selection doesn't get cleared
				//
				try
				{
					// Reading mouse buttons can throw, and a failure here must not block setting
					// the selection, so errors are ignored.
					if ( Control.MouseButtons == MouseButtons.Left )
						this.CancelMode( );
				}
				catch
				{
				}

				// set the selection start 
				this.TextBox.SelectionStart = value;
			}
		}

		private void CancelMode( )
		{
			EmbeddableTextBoxWithUIPermissions tb = this.TextBox as EmbeddableTextBoxWithUIPermissions;

			if ( null != tb )
				tb.CancelMode();
		}
		#endregion // SelectionStart

		#region SelectionLength
		/// <summary>
		/// Protected and internal property.  Allows us to get/set the SelectionLength of the text on the asscociated
		/// EmbeddableTextBox.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox.SelectionLength"/>
		protected override int SelectionLengthInternal 
		{
			get 
			{ 
				// return the selection length 
				return this.TextBox.SelectionLength; 
			}
			set
			{
				// if this is the first time we're using the textbox, make sure we're
				// hooked up correctly
				if ( null != this.textBox && null == this.TextBox.OwningElement )
					this.TextBox.Initialize ( this.ElementBeingEdited );

				// ensure that we cancel the textbox's mouse mode so the selection doesn't get cleared
				//
				try
				{
					if ( Control.MouseButtons == MouseButtons.Left )
						this.CancelMode( );
				}
				catch
				{
				}
				// set the selection length
				this.TextBox.SelectionLength = value;
			}
		}
		#endregion // SelectionLength

		#region TextLengthInternal
		/// <summary>
		/// Returns the length of the text being displayed in the editor.
		/// </summary>
		protected override int TextLengthInternal
		{
			// The length comes from the displayed text element when one exists, which can differ
			// from the textbox text, for example when it is masked. The textbox is used as the
			// fallback.
			get 
			{
				EditorWithTextUIElement element = this.EditorWithTextUIElement;

				if ( null != element )
				{
					EditorWithTextDisplayTextUIElement textElement = 
						element.GetDescendant( typeof( EditorWithTextDisplayTextUIElement ) )
						as EditorWithTextDisplayTextUIElement;

					if ( null != textElement )
						return null == textElement.Text ? 0 : textElement.Text.Length;
				}

				return this.TextBox.TextLength;
			}
		}
		#endregion // TextLengthInternal

		#region Value
		/// <summary>
		/// Returns or sets the value of the editor.
		/// </summary>
		/// <exception cref="System.ArgumentException">
		/// When setting the value, the editor must be in edit mode.
		/// </exception>
		public override object Value
		{
			get
			{
				return base.Value;
			}
			set
			{
				// Setting the value requires edit mode, because the value lives in the hosted
				// textbox session.
				if ( !this.IsInEditMode )
					throw new System.ArgumentException(SR.GetString("LE_ArgumentException_15"));

				// The value is passed through the data filter in the owner-to-editor direction
				// before it is stored, so callers supply owner-side values.
				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );

				this.SetEditorValueInternal( value );
			}
		}

		/// <summary>
		/// Internal method for setting the editor value without performing any conversions or validations.
		/// </summary>
		/// <param name="newVal"></param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override void SetEditorValueInternal( object newVal )
		{
			if ( !this.IsInEditMode )
				throw new System.ArgumentException(SR.GetString("LE_ArgumentException_15"));

			// get the current value of the editor
			object curVal = this.EditorValue;

			// if the value isn't changing, just return
			if ( curVal == newVal )
				return;

			this.EditorValue = newVal;

			if ( null != this.textBox )
			{
                bool handledByDataFilter = false;
                object filteredValue = null;

                if ( this.DataFilter != null )
                {
                    filteredValue = this.GetDataFilteredDestinationValue( ConversionDirection.EditorToDisplay, 
                                                                            out handledByDataFilter, 
                                                                            this.ElementBeingEdited.Owner, 
                                                                            this.ElementBeingEdited.OwnerContext );
                }


				// try to auto-convert the value - the situations in which the value cannot be converted
				// are situations in which the editor has a value list associated with it, and the value
				// is invalid
                
                //if this EditorWithText has placed a datafilter on itself, then it will always convert the value to the text being sent in.
                if ( this.DataFilter != null && dfCache.CanHandle[ (int)ConversionDirection.EditorToDisplay ] == DefaultableBoolean.True )
                {
                    if ( handledByDataFilter )
                        textBox.SetTextWithoutFiringValueChangedEvent( (string)filteredValue );
                    else
                        textBox.SetTextWithoutFiringValueChangedEvent( string.Empty );
                }
				// otherwise, if the auto-convert fails, we should just bail
				else if ( !this.SetAutoConvertedEditorValueInternal( newVal ) )
					return;
			}

			// check to see whether the value has changed, i.e. if it wasn't
			// null, and wasn't the default value, then the value has changed
			//
			if ( !this.IsInEditMode )
				return;
	
			object newVal2 = this.EditorValue;

			if (curVal != newVal2)
			{
				// The event is raised only for a real change. A change from null to a value, a
				// change of type, or values that are unequal by Equals all count. A boxed 5
				// replaced by another boxed 5 does not.
				if (curVal == null || newVal2 == null || curVal.GetType() != newVal2.GetType() || !curVal.Equals(newVal2))
				{
					this.RaiseValueChangedEvent();

					if (this.IsInEditMode)
					{
						if (this.ElementBeingEdited != null)
						{
							if (this.ElementBeingEdited.Parent != null)
							{
								// The parent's children are dirtied and re-verified so that
								// sibling elements redraw with the new value.
								this.ElementBeingEdited.Parent.DirtyChildElements(true);
								this.ElementBeingEdited.Parent.VerifyChildElements(true);
							}
						}
					}
				}
			}
		}
		#endregion // Value

		#region CurrentEditText

		/// <summary>
		/// Returns the current text being edited by the user.
		/// </summary>
		///
		/// <exception cref="InvalidOperationException">The property can only be accessed when the editor is in edit mode.</exception>
		/// <seealso cref="EmbeddableTextBox.Text"/>
		public override string CurrentEditText
		{
			get
			{
				// ensure the editor is in edit mode. if it is not,
				// throw an exception
				//
				if ( !this.IsInEditMode )
					throw new System.InvalidOperationException(SR.GetString("LE_InvalidOperationException_141"));

				// if it is, return the textbox's text
				//
				return this.TextBox.Text;
			}
		}
		#endregion // CurrentEditText

		#region SupportsAutoSizeEdit

		/// <summary>
		/// Returns true if the editor has the ability to support AutoSize Edit Mode.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox"/>
		public override bool SupportsAutoSizeEdit
		{
			get { return true;}
		}
		#endregion // SupportsAutoSizeEdit

		#region TextBox
		/// <summary>
		/// Returns the control that hosts the actual textbox.
		/// </summary>
		///
		/// <seealso cref="EmbeddableTextBox"/>
		public virtual EmbeddableTextBox TextBox
		{
			get
			{
				// The textbox is created lazily and never after disposal. Creation first tries the
				// variant that needs the unmanaged-code permission and falls back to the plain
				// textbox if that throws.
				if ( null == this.textBox 
					&& 
					false == this.Disposed )
				{
					try
					{
						SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

						// The permission is asserted only where the runtime allows asserting.
						// Otherwise the demand may throw, which leads to the fallback.
						if (Infragistics.Win.Utilities.CanAssert)
							perm.Assert();

						this.CreateEmbeddableTextBoxWithUIPermissions();
					}
					catch
					{
						this.textBox = new EmbeddableTextBox(this);
					}

					// Move the textbox offscreen so we don't see it in case 
					// the editor is on a form with a visible size grip.
					this.textBox.Location = new Point(-10000, -10000);
				}

				return this.textBox;
			}
		}

		private void CreateEmbeddableTextBoxWithUIPermissions()
		{
			this.textBox = new EmbeddableTextBoxWithUIPermissions(this);
		}
		#endregion // TextBox

		#region EditorWithTextUIElement

		/// <summary>
		/// Returns the element that apparently hosts the textbox
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// Returns the element being edited when it is an <b><see cref="EditorWithTextUIElement"/></b>; otherwise
        /// <b>null</b> is returned. The property is virtual so derived classes that create a different element
        /// can return the appropriate element or <b>null</b>.
        /// </para>
        /// </remarks>
		protected internal virtual EditorWithTextUIElement EditorWithTextUIElement
		{
			get
			{
				EditorWithTextUIElement editorWithTextUIElement = this.ElementBeingEdited as EditorWithTextUIElement;

				if ( null != editorWithTextUIElement )
					return editorWithTextUIElement;

				return null;
	
			}
		}
		#endregion // EditorWithTextUIElement

		#region AcceptsReturn

		/// <summary>
		/// Determines whether the underlying text box control should treat a RETURN keypress as input into the text box or should delegate it to the owner so default button behavior can be triggered.
		/// </summary>
		/// <seealso cref="AcceptsTab"/>
		public bool AcceptsReturn
		{
			get { return this.TextBox.AcceptsReturn; }
			set { this.TextBox.AcceptsReturn = value; }
		}
		#endregion // AcceptsReturn

		#region AcceptsTab

		/// <summary>
		/// Determines whether the underlying text box control should treat a TAB keypress as input into the text box or should delegate it to the owner so default button behavior can be triggered.
		/// </summary>
		/// <seealso cref="AcceptsReturn"/>
		public bool AcceptsTab
		{
			get { return this.TextBox.AcceptsTab; }
			set { this.TextBox.AcceptsTab = value; }
		}
		#endregion // AcceptsTab	

		#region ScrollBars

		///<summary>
		/// Indicates which scrollbars appear on a multiline text box control
		///</summary>
		///<remarks>
		/// <para class="note"><b>Note:</b>
		/// To display scrollbars when the text box is multiline, set the 
		/// <b>WordWrap</b> property to <b>false</b>. To hide scroll bars, set this property to <b>ScrollBars.None</b>.</para>
		///</remarks>
		public ScrollBars ScrollBars
		{
			get { return this.TextBox.ScrollBars; }
			set { this.TextBox.ScrollBars = value; }
		}
		#endregion //ScrollBars

		#region BorderStyleTextBox
		/// <summary> 
		/// Gets/Sets the border style for the TextBox control
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public BorderStyle BorderStyleTextBox
		{
			get
			{
				return this.TextBox.BorderStyle;
			}
			set
			{
				this.TextBox.SetBorderStyle( value );
			}
		}
		#endregion //BorderStyleTextBox

        #region ShowInkButton

        /// <summary>
        /// Indicates whether, when the editor is in edit mode and ink input is enabled,
        /// an ink button should be displayed to allow the user to enter text that will
        /// be recognized by the ink provider.
        /// </summary>
        /// <exception cref="System.ComponentModel.InvalidEnumArgumentException">The value is not a valid <see cref="Win.ShowInkButton"/> value.</exception>
        [LocalizedDescription("LD_EditorWithText_P_ShowInkButton")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ShowInkButton.Default)]
        [EditorBrowsable(EditorBrowsableState.Never)]
#pragma warning disable 618
        [Browsable(false)]
#pragma warning restore 618
        public ShowInkButton ShowInkButton
        {
            get
            {
                return this.showInkButton;
            }
            set
            {
                if (!Enum.IsDefined(typeof(ShowInkButton), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ShowInkButton));

                if (this.showInkButton != value)
                {
                    this.showInkButton = value;
                }
            }
        }
        #endregion //ShowInkButton

        #region ValidateMaxLength

        /// <summary>
        /// Determines whether the MaxLength is validated against the editor value.
        /// </summary>
        /// <remarks>If validation is disabled or the maxlength is zero, a string value of any length is considered valid.
        /// If validation is performed and the MaxLength has been set, a string value longer than the MaxLength is not
        /// considered valid and a localized message describing the constraint is provided.</remarks>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ValidateMaxLength
		{
			get
			{ return this.validateMaxLength; }
			set
			{ this.validateMaxLength = value; }
		}
		#endregion // ValidateMaxLength

        #region OverflowIndicatorImageDefault

        internal Image OverflowIndicatorImageDefault
        {
            get
            {
                // The image is loaded once from an embedded resource. If the resource is missing,
                // null is cached and the load is retried on the next access.
                if (this.overflowIndicatorImageDefault == null)
                {
                    Stream i = typeof(EditorWithText).Module.Assembly.GetManifestResourceStream(typeof(EditorWithText), "OverflowIndicator.bmp");

                    Image img = null;

                    if (i != null)
                        img = Image.FromStream(i);

                    this.overflowIndicatorImageDefault = img;
                }

                return this.overflowIndicatorImageDefault;
            }
        }

        #endregion // OverflowIndicatorImageDefault

        #region IsHandlingCutMessage

        internal bool IsHandlingCutMessage
		{
			get
			{
				// Reports false while no textbox exists, without creating one.
				return null != this.textBox && this.textBox.IsHandlingCutMessage;
			}
		}
		#endregion //IsHandlingCutMessage

        #endregion // Protected & Internal 

        #region IEmbeddableTextBoxListener Members

        void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
		{
		}

        /// <summary>
        /// Invoked when the underlying text box gets a <see cref="Control.KeyUp"/>
        /// </summary>
        /// <param name="e"></param>
		public void OnKeyUp(KeyEventArgs e)
		{
		}

		void IEmbeddableTextBoxListener.OnTextChanged()
		{
			this.OnTextBoxTextChanged(true);
		}

		/// <summary>
		/// Converts the current textbox text into the editor value after each edit.
		/// ElementBeingEdited is dereferenced before the edit-mode check, so it must be set when
		/// this is called.
		/// </summary>
		internal virtual void OnTextBoxTextChanged(bool fireValueChanged)
		{
			try
			{
				bool handledByDataFilter;
				// The textbox text reaches the editor only through the display-to-editor data
				// filter. If the filter did not handle it, the text is treated as null.
				string text = (string)this.GetDataFilteredDestinationValue(ConversionDirection.DisplayToEditor, out handledByDataFilter, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);

				if ( false == handledByDataFilter )
					text = null;

				if ( this.IsInEditMode )
				{
					IValueList valueList = this.ElementBeingEdited.Owner.GetValueList(this.ElementBeingEdited.OwnerContext);

					if (valueList != null)
					{
						// look up the value for the text starting with the selected item
						//
						int index = valueList.SelectedItemIndex;
						// The lookup starts at the selected item, so duplicate display texts
						// resolve to the current selection first. A match stores the list value
						// instead of the text.
						object value = valueList.GetValue(text, ref index);

						if (value != null)
						{
							this.EditorValue = value;
							return;
						}
					}

					this.EditorValue = text;
				}
			}
			finally
			{
				// The value-changed event fires even when the lookup throws or the editor is not
				// in edit mode, because it sits in the finally block.
				if (fireValueChanged)
					this.RaiseValueChangedEvent();
			}
		}

		void IEmbeddableTextBoxListener.OnLeave()
		{
		}

		void IEmbeddableTextBoxListener.OnKeyPress(KeyPressEventArgs e)
		{
		}

		void IEmbeddableTextBoxListener.OnMouseWheel( MouseEventArgs e )
		{
		}

		void IEmbeddableTextBoxListener.OnClick()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;

			if (element != null && element.Owner != null)
				element.Owner.OnEditorClick(element, new EmbeddableClickEventArgs(element, false));
		}

		void IEmbeddableTextBoxListener.OnDoubleClick()
		{
			EmbeddableUIElementBase element = this.ElementBeingEdited;

			if (element != null && element.Owner != null)
				element.Owner.OnEditorDoubleClick(element, new EmbeddableClickEventArgs(element, false));
		}

		void IEmbeddableTextBoxListener.OnMouseHover()
		{
		}

		void IEmbeddableTextBoxListener.OnMouseMove(MouseEventArgs e)
		{
		}

		void IEmbeddableTextBoxListener.OnMouseDown(MouseEventArgs e)
		{
		}

		void IEmbeddableTextBoxListener.OnMouseUp(MouseEventArgs e)
		{
		}

		#endregion // IEmbeddableTextBoxListener Members

        /// <summary>
        /// Determines if the editor can be used to edit the specified data type.
        /// </summary>
        /// <param name="type">The type to check for.</param>
        /// <returns>True if the type is supported and false if it isn't.</returns>
		public override bool CanEditType( Type type )
		{
            return true; // Everything can be rendered (by calling .ToString)
		}

		/// <summary>
		/// Determines if the editor can be used to render the speciifed data type
		/// </summary>
		/// <param name="type">The type to check for.</param>
		/// <returns>True if the type is supported and false if it isn't.</returns>
		public override bool CanRenderType( Type type )
		{
			// A data filter can produce text from any type, so every type counts as renderable
			// when one is set. Otherwise a type is renderable if it is a string or its converter
			// can convert to string.
			if (this.DataFilter != null)
				return true;

			if (typeof(string) == type)
			{
				return true;
			}

			System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter( type );

			return (converter.CanConvertTo(typeof(string)));

		}

		/// <summary>
		/// Returns the type of the class used to draw the data element
		/// </summary>
		/// <returns>The type of the class used to draw the data element.</returns>
		public override Type GetEmbeddableElementType( )
		{
			return typeof(EditorWithTextUIElement);
		}

		/// <summary>
		/// Returns the element used to display the editor value for non-active cells/records
		/// </summary>
		/// <param name="parentElement">The element the embeddable element will be a child of</param>
		/// <param name="owner">A <see cref="EmbeddableEditorOwnerBase"/> derived object where properties are retrieved.</param>
		/// <param name="ownerContext">Optional (null allowed) context information that can be passed in to get more contextual information, i.e. when dealing with column settings of a grid, this context info can be used to differentiate properties from different columns</param>
		/// <param name="includeEditElements">Indicates whether the element should include elements used when in edit mode, i.e. spin buttons and buttons that may be drawn in edit mode. This setting only applies when the element is attached as the parent of the editing element.</param>
		/// <param name="reserveSpaceForEditElements">Indicates if space should be reserved for elements used when in edit mode. The default is false. This setting only applies when the element is attached as the parent of the editing element. If you are getting an element to be used to draw non-edit mode and this flag is set to true, this element must be behind another element, i.e. a CellUIElement, that has this flat set to true and can retrieve the space for the additional edit elements.</param>
     	/// <param name="drawOuterBorders">Indicates if a border should be drawn around the element.</param>
		/// <param name="isToolTip">Flag indicating if the element is part of a tooltip.</param>
		/// <param name="previousElement"></param>
		///<returns>An <see cref="EmbeddableUIElementBase"/> object.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			EditorWithTextUIElement old = null;
			
			// An element of exactly this type is eligible for reuse. Subclasses of it are not.
			if ( null != previousElement && previousElement.GetType() == typeof(EditorWithTextUIElement))
				old = previousElement as EditorWithTextUIElement;

			// if we are in edit mode and the element being edited is on the same object,
			// then we just need to reinitialize it and return it
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}

			// Another existing element is reused only under the same parent. Otherwise a new
			// element is built.
			if (old != null &&
				old.Parent == parentElement && previousElement is EditorWithTextUIElement)
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}

			return new EditorWithTextUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>
		/// Called when the editor <see cref="Infragistics.Win.EditorWithText.EnterEditMode(EmbeddableUIElementBase)"/>.
		/// </summary>
		/// <param name="cancel">Returns whether to cancel the operation.</param>
		
		protected override void OnBeforeEnterEditMode(ref bool cancel)
		{
			// The owner's editor context is saved before edit mode starts, so that exiting without
			// applying changes can restore it. It typically holds the value-list index.
			if (this.ElementBeingEdited != null && this.ElementBeingEdited.Owner != null)
				this.originalEditorContext = this.ElementBeingEdited.Owner.GetEditorContext(this.ElementBeingEdited.OwnerContext);

			base.OnBeforeEnterEditMode( ref cancel );

			if ( cancel == false )
			{
                // Clear out the contents of the textbox
				if ( null != this.textBox )
					this.TextBox.SetTextWithoutFiringValueChangedEvent( string.Empty );

				// fetch the value from the owner and set it
				// into our local variable
				//
				if ( null != this.ElementBeingEdited )
				{
					this.EditorValue = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
	
					// reset the rectangle so the textbox in not hosted anywhere
					this.TextBoxRect = new Rectangle( 0, 0, 0, 0 );

					// dirty all of the child elements to ensure will will be up to date
					//
					this.ElementBeingEdited.DirtyChildElements(true);

					// make sure the child elements are verified
					//
					this.ElementBeingEdited.VerifyChildElements(true);

					// Displaying the textbox here initializes it, shows it and may take focus. The
					// steps after this line therefore have to tolerate edit mode ending during
					// focus validation.
					this.DisplayTextBox( );
	
					// reposition embeddable textbox
					this.RepositionTextBox();

					// if we're not supposed to display the textbox when in edit mode
					// don't show it.
					//
					if ( false == this.DisplaysTextBoxWhenInEditMode( this.ElementBeingEdited ) && 
						false == this.TextBox.Focused && this.TextBox.Visible )
					{
						this.TextBox.Hide();
					}
					else
					{
						this.TextBox.Show();
					}

					// Focus validation above can cancel the edit, which clears the element being
					// edited. The textbox is then hidden and initialization is skipped.
					if (this.ElementBeingEdited == null)
					{
						this.TextBox.Hide();
						return;
					}

                    // do this last so the element is hosted by the textbox
                    this.TextBox.Initialize(this.ElementBeingEdited);
				}
			} // end if ( cancel == false )
		}
		
		/// <summary>
		/// Called when the editor after <see cref="Infragistics.Win.EditorWithText.EnterEditMode(EmbeddableUIElementBase)"/>.
		/// </summary>
		
		protected override void OnAfterEnterEditMode()
		{
			// The children are rebuilt after entry so that the edit-mode layout, such as the
			// textbox area, replaces the display-mode one.
			this.ElementBeingEdited.DirtyChildElements( );

			this.ElementBeingEdited.VerifyChildElements(true);

			// When edit mode starts from a click, a left button press is replayed into the textbox
			// so that the caret lands where the user clicked. Failures are swallowed, and the flag
			// is always reset.
			if (this.EnteringEditFromMouseClick)
			{
				try
				{
					this.TextBox.Initialize( this.EditorWithTextUIElement );

					this.SimulateMouseDown(); 
				}
				catch
				{
				}
				this.EnteringEditFromMouseClick = false;
			}

			base.OnAfterEnterEditMode();

			if (this.ElementBeingEdited != null && this.TextBox != null)
			{
                // go ahead and transfer aspects of the resolved appearance for the
                // embeddable element being edited
                //
                AppearanceData appearance = new AppearanceData();
                // Only colors, font, alignment and cursor are copied into the native textbox.
                // Borders and images stay with the element.
                AppearancePropFlags flags =
                    AppearancePropFlags.BackColor |
					AppearancePropFlags.ForeColor |
					AppearancePropFlags.FontName |
					AppearancePropFlags.TextHAlign |
                    AppearancePropFlags.TextVAlign |
                    AppearancePropFlags.FontBold | 
					AppearancePropFlags.FontItalic |
					AppearancePropFlags.FontUnderline |
					AppearancePropFlags.FontStrikeout |
					AppearancePropFlags.FontSize |
					AppearancePropFlags.Cursor
					;

				this.ElementBeingEdited.InitAppearanceInternal( ref appearance, ref flags );

				this.TextBox.ApplyAppearance( appearance );
			}
		}
		
		/// <summary>
		/// Called when the editor <see cref="Infragistics.Win.EditorWithText.ExitEditMode()"/> .
		/// </summary>
		///<param name="cancel">Returns whether to cancel the operation.</param>
		///<param name="forceExit">Specifies whether or not to force the editing mode off even if BeforeExitEditMode is cancelled.</param>
		///<param name="applyChanges">Specifies whether or not changes should be applied before exiting edit mode.</param>
		
		protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
			try
			{

			base.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);

			if ( cancel == true )
				return;

			// The textbox reference is captured first. Code run during exit can dispose the
			// textbox, which sets the field to null.
			EmbeddableTextBox oldTextBox = this.textBox;

			if (this.textBox != null)
				this.TextBox.AutoSizeEditInfo.ProcessingAutoEdit = false;

			// reset the children element of the EmbeddableUIElement
			//
			if (this.ElementBeingEdited != null)
			this.ElementBeingEdited.DirtyChildElements(true);

			// If the textbox was released during exit but not disposed, it is still cleared so the
			// stale text does not remain in the instance.
			if ( null == this.textBox && 
				null != oldTextBox &&
				false == oldTextBox.Disposing &&
				false == oldTextBox.IsDisposed )
			{
				oldTextBox.SetTextWithoutFiringValueChangedEvent( string.Empty );
			}

			if ( null != this.textBox )
			{
                if ( this.ElementBeingEdited != null && this.ElementBeingEdited.Owner != null )
				{
					// give the focus back to the owner control if it is active
					//
                    Control ownerControl = this.ElementBeingEdited.Owner.GetControl(this.ElementBeingEdited.OwnerContext);
                    Control textBoxControl = this.TextBox;
                    Utilities.SetFocusToOwnerIfActive(ownerControl, textBoxControl);
                }

				// A textbox without focus is hidden. Moving it instead would raise a bounds change
				// at the previous owner's location. A focused textbox cannot be hidden without
				// shifting focus, so it is shrunk to zero size instead.
				if ( false == this.TextBox.Focused )
				{
                    // Hide the textbox instead of moving it, since the textbox BoundsChanged event will fire with the 
                    // new location that happens to be at the previous owner location
                    this.TextBox.Hide();
                    Utilities.CorrectActiveControl(this.textBox);
                }
                else
				{
					// Move the textbox out of the way so we don't see it in case 
					// the editor is on a form with a visible size grip.
					this.TextBox.SetBounds(0,0,0,0);
				}


                // We need to call this before clearing the text box, so it will
                // not be cleared by setting the editor value to null.
                this.TextBox.UnInitialize();

                if ( oldTextBox != null )
					oldTextBox.SetTextWithoutFiringValueChangedEvent( string.Empty );

                this.EditorValue = null;

                // This will fix the mouse remaining captured hopefully, however
                // it may push the responsibility up one level to where the textbox 
                // mousedown is masked
				//
				if ( null != oldTextBox && false == oldTextBox.Visible )
					oldTextBox.Capture = false;
			}


			}
			finally
			{
				// Exiting without applying changes restores the context saved on entry. This
				// happens only when the exit goes ahead, either because it was not cancelled or
				// because it was forced. It runs in the finally block, so it also happens when the
				// exit throws.
				if ( this.ElementBeingEdited != null &&
					this.ElementBeingEdited.Owner != null &&
					false == applyChanges )
				{
					if (forceExit || cancel == false)
						this.ElementBeingEdited.Owner.SetEditorContext(this.ElementBeingEdited.OwnerContext, this.originalEditorContext);
				}
			}
		}
	
		/// <summary>
		/// Returns the size needed to display the editor.
		/// </summary>
		/// <param name="sizeInfo">Information about the size being requested.</param>
		/// <returns>The size needed by the editor.</returns>
		protected override Size GetSize(ref EditorSizeInfo sizeInfo)
		{
			return this.InternalGetSize(
				sizeInfo.Owner, sizeInfo.OwnerContext,
				sizeInfo.ValueOnly, sizeInfo.Full, sizeInfo.IncludeBorders,
				sizeInfo.MaxTextWidth, true, true, sizeInfo.IsToolTip );
		}

		/// <summary>
		/// Returns Size.Empty when there is no owner. Otherwise it adds up the image, padding,
		/// borders, the textbox offset, buttons, text, the spell-check allowance, display-style
		/// borders and the touch minimum, in that order. The order matters because the text
		/// constraint depends on the width accumulated before it.
		/// </summary>
		internal virtual Size InternalGetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders, int maxTextWidth, bool allowMultiline, bool includeOwnerPadding, bool isTooltip)
		{
			// try to map the value to a text string
			//
			if ( null == owner )
				return System.Drawing.Size.Empty;

			System.Drawing.Size returnSize = new Size(0,0);

			// Without the full size, the starting width is the fixed ideal of 100 pixels and not
			// the text width, so short and long values report the same width.
			if ( !full )
				returnSize.Width = EditorWithText.idealWidth;

			AppearanceData appDataOld = new AppearanceData( );
			AppearancePropFlags flagsOld = AppearancePropFlags.ImageHAlign | AppearancePropFlags.Image;

			EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;
			// The null-text appearance is resolved only for elements that are not being edited,
			// because an edited element shows an empty string instead of the null text.
			bool areWeInEditingElement = elementBeingEdited != null &&
				elementBeingEdited.Owner == owner &&
				elementBeingEdited.OwnerContext == ownerContext;

			// the null text appearance is only resolved when the element is not being edited
			if ( !areWeInEditingElement )
				this.ResolveNullTextAppearance( ref appDataOld, ref flagsOld, owner, ownerContext, false );

			owner.ResolveAppearance( ownerContext, ref appDataOld, ref flagsOld, EmbeddableEditorArea.Text );

			// Get the size of the image
			//
			Size imageSize = Size.Empty;

			// only resolve the image if the image is not to be in the center
			if ( null != appDataOld.Image && appDataOld.ImageHAlign != HAlign.Center )
			{
				// get the image from the owner
				//
				Image image = appDataOld.GetImage( owner.GetImageList( ownerContext ));

				if ( null != image )
				{
					imageSize = image.Size;
					returnSize.Width += imageSize.Width;
				}
			}

			if ( includeOwnerPadding )
			{
				// add padding
				//
				Size padding = Size.Empty;
				owner.GetPadding( ownerContext, out padding );
				// Padding applies to both sides, so a padding of 3 by 2 adds 6 to the width and 4
				// to the height.
				returnSize.Width += padding.Width * 2;
				returnSize.Height += padding.Height * 2;
			}

			// get widths of borders
			//
			if ( includeBorders )
			{
				this.AdjustSizeForOwnerBorders(owner, ownerContext, ref returnSize);
			}

			// add the textbox offset (!)
			//
			returnSize.Width += 2;

			// retrieve any buttons and add the appropriate widths
			//
			if ( !valueOnly )
			{
				IInkProvider inkProvider = this.GetInkProvider(owner, ownerContext);

				if ( this.ResolveShowInkButton( inkProvider, owner, ownerContext ) )
				{
					// An unbounded size is offered so the ink button reports its natural width.
					// Two pixels of spacing are added to that width.
					returnSize.Width += 
						inkProvider.GetInkEditorPopupButtonSize( new Size( int.MaxValue, int.MaxValue ) ).Width + 2;
				}

				returnSize.Width += this.CalculateButtonExtent( owner, ownerContext );
			}

			// now get the size of the text
			//
			int constrainingWidth = full? maxTextWidth - returnSize.Width: 0;
			System.Drawing.Size s = this.GetTextSizeOfValue( owner, ownerContext, allowMultiline, constrainingWidth, isTooltip );
			// The text width only counts toward the full size. Otherwise the width stays at the
			// fixed ideal width plus the extras, and only the text height is added.
			returnSize.Width += full? s.Width: 0;
			returnSize.Height += s.Height;

			IUltraSpellChecker spellChecker = owner != null ? owner.GetSpellChecker(ownerContext) : null;
			if (spellChecker != null )
			{
				// The spell checker adds a fixed 3 pixels of height to make room for its underline
				// marks.
				returnSize.Height += 3;
			}

			// When no text height was measured, the height falls back to the font height. This
			// happens only if the appearance carries font data. The temporary font is disposed,
			// but the control's own font is not.
			if ( !full && 0 == returnSize.Height )
			{
				Control control = owner.GetControl(ownerContext);

				if (control != null)
				{
					Font tempFont = null;
					Font fontToUse = control.Font;

					if (appDataOld.HasFontData)
					{
						tempFont = appDataOld.CreateFont(fontToUse);

						if (tempFont != null)
							fontToUse = tempFont;
					
						returnSize.Height = fontToUse.Height;

						if (tempFont != null)
							tempFont.Dispose();
					}
				}
			}

			EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle(ownerContext);
			// Standard and Default styles have zero border thickness, so expansion is skipped for
			// them. Office2000 adds 2 × 2 = 4 to both dimensions, and the other named styles add
			// 2.
			if ( EmbeddableElementDisplayStyle.Standard != displayStyle &&
				EmbeddableElementDisplayStyle.Default != displayStyle )
			{
				EditorWithText.ExpandForDisplayStyle( displayStyle, ref returnSize );
			}

            bool useTouch = this.AreTouchMetricsEnabled(owner, ownerContext);

            if (useTouch)
            {
                // Increase the user defined size by the minimum size for touch.
                Size touchMetricsSize = TouchUtilities.GetTouchElementSize();

                // Touch metrics only ever enlarge the size to the touch minimum. They never shrink
                // a larger computed size.
                returnSize.Width = Math.Max(returnSize.Width, touchMetricsSize.Width);
                returnSize.Height = Math.Max(returnSize.Height, touchMetricsSize.Height);
            }

			return returnSize;
		}

		/// <summary>
		/// Returns an object that can be used with the spell checker.
		/// </summary>
		/// <remarks>
		/// This method returns an object that interfaces with the UltraSpellChecker. If the editor does not 
		/// provide an object that interfaces with the UltraSpellChecker, it should return null.
		/// </remarks>
		/// <returns>Spell check interface or null if spell check is not support</returns>
		public override object GetSpellCheckTarget() 
		{
			// return the textbox for spell checking
			//
			if ( false == this.IsInEditMode )
				return null;

			// The textbox is the spell-check target only while editing. Otherwise there is no
			// target.
			return this.TextBox;
		}

		/// <summary>
		/// Returns true if a particular keyboard input should not be pre-processed by a control, form or the Microsoft Win32 code.
		/// </summary>
		/// <param name="keyData">The keystrokes to process</param>
		/// <returns>Returns true if the passed in keystrokes should be preprocessed</returns>
		/// <remarks>
		/// Returns true if the key passed in is a key that is not to be pre-processed.
		/// For example, we would have the Enter key return true, but the Tab key would
		/// return false - to let the control and the forms tab order work as 'normal'
		/// </remarks>
		public override bool IsInputKey( Keys keyData )
		{
			if ( !this.IsInEditMode )
				return false;

			// Outside edit mode no key counts as input. In edit mode the textbox decides.
			return this.TextBox.InternalIsInputKey( keyData );
		}

		/// <summary>
		/// Initializes this element from another.
		/// </summary>
		/// <param name="source">The element to copy from.</param>
		/// <remarks>
		/// <p class="body">This method is called on a newly created control after its <see cref="Clone()"/> method has been called
		/// allowing the clone to be initialized from the source element.</p>
		/// <p class="body">When an override is implemented, the base class' method should be called to allow it to copy any necessary data from another element of its same type.</p>
		/// </remarks>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			// copy the shared properties.
			//
			EditorWithText target = source as EditorWithText;

			if ( null != target )
            {
                // Only the ink button setting is copied here. Everything else comes from the base
                // initialization.
                this.showInkButton = target.showInkButton;
            }
		}
		
		/// <summary>
		/// Creates a copy of this control with the same properties but not parented to any UIElement.
		/// </summary>
		/// <returns>A clone of this element.</returns>
		public EditorWithText Clone()
		{
			return this.Clone( null ) as EditorWithText;
		}

        #region DisplaysTextBoxWhenInEditMode

        /// <summary>
        /// Indicates whether the text box is displayed for the specified element while in edit mode.
        /// </summary>
        /// <remarks>
        /// <para class="body">return true if you can, otherwise, return false.</para>
        /// </remarks>
        protected internal virtual bool DisplaysTextBoxWhenInEditMode(EmbeddableUIElementBase element)
        {
            return true;
        }
        #endregion //DisplaysTextBoxWhenInEditMode

        #region DataValueToText(object, EmbeddableEditorOwnerBase, object)

		/// <summary>
		/// Converts the passed in value to a string that can be displayed.
		/// </summary>
		/// <param name="valueToConvert">value to convert to a string</param> 
		/// <param name="owner">an <see cref="EmbeddableEditorOwnerBase"/> object</param>
		/// <param name="ownerContext">context data i.e. a column or control (optional)</param>
		/// <returns>A string representation of the the object</returns>
		public override string DataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return this.DataValueToText(valueToConvert, owner, ownerContext, true);
		}

		/// <summary>
		/// Converts the passed in value to a string that can be displayed.
		/// </summary>
		/// <param name="valueToConvert">value to convert to a string</param> 
		/// <param name="owner">an <see cref="EmbeddableEditorOwnerBase"/> object</param>
		/// <param name="ownerContext">context data i.e. a column or control (optional)</param>
		/// <param name="applyFormatString">True to apply the format string, false otherwise.</param>
		/// <returns>A string representation of the the object</returns>
		public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
		{
			// Value-list display text wins over formatting. Only when there is no list match does
			// the base conversion and format string apply.
			string valueListText = EditorWithCombo.GetValueListItemDisplayTextFromDataValue(valueToConvert, owner, ownerContext, this.IsInEditMode);

			if ( valueListText != null )
				return valueListText;

			return base.DataValueToText ( valueToConvert, owner, ownerContext, applyFormatString );
		}

		#endregion // DataValueToText(object, EmbeddableEditorOwnerBase, object)

        #region GetValueList

        /// <summary>
        /// Returns the value list of the owner of the specified element.
        /// </summary>
        /// <remarks>
        /// <para class="body">return an object based on IValueLists, otherwise, we return null.</para>
        /// </remarks>
        protected internal virtual IValueList GetValueList(EmbeddableUIElementBase element)
        {
            // Null elements yield no list. Otherwise the element's owner must be set.
            if (element == null)
                return null;

            return element.Owner.GetValueList(element.OwnerContext);
        }
        #endregion //GetValueList

        #region EnterEditMode(EmbeddableUIElementBase, bool)

        /// <summary>
		/// Takes the element into edit mode. A cancelable event is generated when entering edit mode.
		/// </summary>
		/// <param name="embeddableElement">An element to edit.</param>
		/// <param name="takeFocus">Indicates whether or not the embeddable textbox should take focus once it is shown.</param>
		/// <returns>False if the mode change wasn't canceled, true if it was canceled.</returns>
		public bool EnterEditMode( EmbeddableUIElementBase embeddableElement, bool takeFocus )
		{
			// The focus choice is stored before entering, because DisplayTextBox reads it during
			// entry.
			this.takeFocusWhenEnteringEditMode = takeFocus;
			return this.EnterEditMode( embeddableElement );
		}

        #endregion // EnterEditMode(EmbeddableUIElementBase, bool)

        #region ResolveShowInkButton

        /// <summary>
        /// Returns a boolean value indicating if an ink button should be displayed to allow the user to 
        /// write within the editor.
        /// </summary>
        /// <seealso cref="ShowInkButton"/>
        public override bool ResolveShowInkButton(IInkProvider inkProvider, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return UltraWinEditors.Utilities.ResolveShowInkButton(this.showInkButton, inkProvider, owner, ownerContext);
        }
        #endregion //ResolveShowInkButton

        #region AppliesFormatStringWhenEditing

		/// <summary>
		/// Indicates whether the format string is applied to the text of the editor when edit mode is in effect.
		/// </summary>
		protected virtual bool AppliesFormatStringWhenInEditMode
		{
			get { return false; }
		}
		#endregion // AppliesFormatStringWhenEditing

        #region DeflateForDisplayStyle

        /// <summary>
        /// Deflates the specified <see cref="Rectangle"/> based on the border thickness of the specified display style.
        /// </summary>
        /// <param name="displayStyle"></param>
        /// <param name="rect"></param>
        internal static void DeflateForDisplayStyle(EmbeddableElementDisplayStyle displayStyle, ref Rectangle rect)
        {
            int border = EditorWithText.GetBorderThicknessForDisplayStyle(displayStyle);

            // The thickness is negated so that Inflate shrinks the rectangle on every side. A
            // thickness of 2 turns a 100 × 20 rectangle into 96 × 16.
            border *= -1;
            rect.Inflate(border, border);
        }
        #endregion //DeflateForDisplayStyle

        #region ExpandForDisplayStyle

        /// <summary>
        /// Expands the specified <see cref="Size"/> based on the border thickness of the specified display style.
        /// </summary>
        /// <param name="displayStyle"></param>
        /// <param name="size"></param>
        internal static void ExpandForDisplayStyle(EmbeddableElementDisplayStyle displayStyle, ref Size size)
        {
            int border = EditorWithText.GetBorderThicknessForDisplayStyle(displayStyle);

            // The border is counted on both sides. A thickness of 1 adds 2 to the width and 2 to
            // the height.
            border *= 2;
            size.Width += border;
            size.Height += border;
        }
        #endregion // ExpandForDisplayStyle

        #region GetBorderThicknessForDisplayStyle

        private static int GetBorderThicknessForDisplayStyle(EmbeddableElementDisplayStyle displayStyle)
        {
            switch (displayStyle)
            {
                case EmbeddableElementDisplayStyle.Office2000:
                    return 2;
                case EmbeddableElementDisplayStyle.OfficeXP:
                case EmbeddableElementDisplayStyle.Office2003:
                case EmbeddableElementDisplayStyle.VisualStudio2005:
                case EmbeddableElementDisplayStyle.Office2007:
                case EmbeddableElementDisplayStyle.WindowsVista:
                case EmbeddableElementDisplayStyle.ScenicRibbon:
                case EmbeddableElementDisplayStyle.Office2010:
                case EmbeddableElementDisplayStyle.Office2013:
                    return 1;
                case EmbeddableElementDisplayStyle.Default:
                case EmbeddableElementDisplayStyle.Standard:
                    return 0;
                // Any style not listed falls through to the zero thickness below.
                default:
                    break;
            }

            return 0;
        }
        #endregion // GetBorderThicknessForDisplayStyle

        #region OnDispose

        /// <summary>
		/// Performs cleanup when the object is disposed.
		/// </summary>
        protected override void OnDispose()
		{
			// The textbox is detached from its parent before disposal, and is skipped if it is
			// already disposing. The default overflow image is disposed and cleared so that a
			// later access reloads it.
			if (this.textBox != null && !this.textBox.Disposing)
			{
				this.textBox.Parent = null;
				this.textBox.Dispose();
			}

            if ( this.overflowIndicatorImageDefault != null )
            {
                this.overflowIndicatorImageDefault.Dispose();
                this.overflowIndicatorImageDefault = null;
            }
			
			base.OnDispose();
		}

		#endregion // OnDispose

		#region GetElementText

		/// <summary>
		/// Returns the text of the element.
		/// </summary>
		///<param name="element">An element to retrieve the text string from.</param>
		///<param name="ignorePasswordChar">Indicates whether the text will include the PasswordChar instead of the original text.</param>
		protected internal virtual string GetElementText( EmbeddableUIElementBase element, bool ignorePasswordChar )
		{
			// The cast is made before the null check on element, so a null element throws here.
			// Any element whose editor is not an EditorWithText yields an empty string.
			EditorWithText ctl = element.Editor as EditorWithText;

			if (ctl == null)
				return string.Empty;

			// Any time the element being retrieved is the element being edited, it then wins out
			// over any real value (ie. even if there is a real value, we want to base it off of 
			// the current EditorValue if we are using a custom data filter.
			object value = null;
			// The element being edited takes its text from the editor value, which tracks the
			// user's typing. This is skipped while entering edit mode, because the editor value
			// has not been fetched from the owner yet at that point.
			if (null != element && element == this.ElementBeingEdited && this.IsInEditMode && false==this.isInOnBeforeEnterEditMode)
			{
				value = this.EditorValue;
			}
			else
			{
				value = element.Editor.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, element.Owner, element.OwnerContext);

                // cache the physical value along with the format info on the element so
                // subsequent calls for the same value can use the same formatted value.
                if (element is EditorWithTextUIElement)
                {
                    IFormatProvider provider = null;
                    string formatString = null;
                    // The fetched value is cached together with its format string and provider, so
                    // later calls for an unchanged value can reuse the formatted text.
                    element.Owner.GetFormatInfo(element.OwnerContext, out formatString, out provider);
                    ((EditorWithTextUIElement)element).InternalSetLastValue(value, formatString, provider);
                }
            }

			
			bool handledByDataFilter = false;
			object textToDisplay = null;
			if ( null != this.DataFilter )
				textToDisplay = this.GetDataFilteredDestinationValue( value, ConversionDirection.EditorToDisplay, out handledByDataFilter, element.Owner, element.OwnerContext );

			// When the data filter claims the editor-to-display conversion, its result is final.
			// If it declined this particular value, the edited element shows the live textbox text
			// and any other element shows an empty string. Null text, value lists and casing are
			// all bypassed.
			if ( null != this.DataFilter && this.dfCache.CanHandle[ (int)ConversionDirection.EditorToDisplay] == DefaultableBoolean.True )
			{
				if ( true == handledByDataFilter )
				{
					return (string)textToDisplay;
				}
				else
				{
					bool editElement = element != null && element == this.ElementBeingEdited;

					if ( editElement )
						return this.CurrentEditText; 
					else
						return string.Empty;
				}
			}

			// we need to get the appropriate null text - edit and non-edit mode use the same text
			//
			string nullText = string.Empty;
			element.Owner.GetNullText(element.OwnerContext, out nullText );

			// fetch the vlaue list processor if any
			//
			string returnStr = null;
			IValueList valueList = element.Owner.GetValueList(element.OwnerContext);

			if (valueList != null)
			{
				int itemIndex = -1;

				// If we're in edit mode and the editor is the primary one 
				// that's in edit mode, take the text of the item index 
				// from the value list because the value is more up to date.
				//
				if (this.IsInEditMode && element == this.ElementBeingEdited)
					itemIndex = valueList.SelectedItemIndex;
				else
				{
					Object contextVal = element.Owner.GetEditorContext(element.OwnerContext);

					if ( contextVal is int )
						itemIndex = (int)contextVal;
				}

				returnStr = valueList.GetText(value, ref itemIndex);

				// The matched index is written back to the owner's context. The next lookup then
				// starts there, which matters when several items share the same value.
				if ( itemIndex > -1 )
					element.Owner.SetEditorContext(element.OwnerContext, itemIndex);

				if ((returnStr != null))
				{
					// apply the char casing when using a valuelist as well.
					//
					if ( false == ApplyPasswordChar( element, ref returnStr) )
						ApplyCharacterCasing( element, ref returnStr );

					return returnStr;
				}
			}
			// A null or DBNull value shows nothing while editing, so the user starts from an empty
			// box. Outside edit mode it shows the owner's null text.
			if ( value == null || value is System.DBNull )
				if ( element.IsInEditMode )
					return string.Empty;
				else
					return nullText;

			// retrieve the formatted text
			//
			returnStr = String.Empty;

			// We always need a text value to show for the element being edited
			bool elementBeingEdited = element.Editor.IsInEditMode && element == element.Editor.ElementBeingEdited;
			// The format string is skipped for the edited element unless a derived editor opts in.
			// Without this, the user would edit formatted text such as currency symbols.
			bool applyFormatString = (!elementBeingEdited || this.AppliesFormatStringWhenInEditMode) ;
			returnStr = this.DataValueToText( value, element.Owner, element.OwnerContext, applyFormatString);

			if ( returnStr == null )
				return nullText;
			
			// When the password character is ignored, the real text is returned with casing
			// applied. Callers using this flag receive the unmasked text.
			if ( !ignorePasswordChar )
			{
				if ( false == ApplyPasswordChar( element, ref returnStr) )
					ApplyCharacterCasing( element, ref returnStr );
			}
			else
				ApplyCharacterCasing( element, ref returnStr );

			return returnStr;
		}
		#endregion // GetElementText

		#region TextBoxRect

		internal Rectangle TextBoxRect
		{
			get { return this.textboxRect; }
			set { this.textboxRect = value; }
		}
		#endregion // TextBoxRect
		
		#region SimulateMouseDown
		
		private void SimulateMouseDown() 
		{
			EmbeddableTextBoxWithUIPermissions tb = this.TextBox as EmbeddableTextBoxWithUIPermissions;

			if ( null != tb )
				tb.SimulateLButtonDown();
		}
		#endregion // SimulateMouseDown

        #region DisplayTextBox

        /// <summary>
        /// Displays the text box by setting its parent and then calling show.
        /// </summary>
        protected internal virtual void DisplayTextBox()
        {
            if (!this.IsInEditMode)
                return;

            this.TextBox.Initialize(this.ElementBeingEdited);
            this.TextBox.PositionControl(this.TextBoxRect);
            this.TextBox.Show();

            // When the caller asked not to take focus, the textbox is shown but focus stays where
            // it is.
            if (!this.takeFocusWhenEnteringEditMode)
                return;

            TextBox.SetFocusWithValidation();
        }
        #endregion // DisplayTextBox

        #region RepositionTextBox

        /// <summary>
        /// Resizes and repositions the control hosting the edit.
        /// </summary>
        protected internal virtual void RepositionTextBox()
        {
            if (this.IsInEditMode)
                this.TextBox.PositionControl(this.TextBoxRect);
        }
        #endregion // RepositionTextBox
        
        #region OnEmbeddableTextBoxDisposed

        /// <summary>
        /// Invoked when the embedded text box has been disposed.
        /// </summary>
        /// <remarks>
        /// <para class="body">This method is called when the specific embedded TextBox provided by an 
        /// <see cref="EditorWithText"/> that can host a TextBox control has been disposed. Overriding members
        /// should allow the base method to be invoked before performing any additional operations.</para>
        /// </remarks>
        protected internal virtual void OnEmbeddableTextBoxDisposed()
        {
            // Once the editor itself is disposed the field is kept, so the getter cannot recreate
            // a textbox.
            if (!this.Disposed)
                this.textBox = null;
        }
        #endregion // OnEmbeddableTextBoxDisposed

		#region ShouldSelectAllTextOnFocus

		/// <summary>
		/// Indicates whether all the text is selected when the editor gets focus.
		/// </summary>
		/// <remarks>
		/// <para class="body">If true, all text will be selected when the editor gets focus.</para>
		/// <para class="body">if false, text will be selected when mouse down when focused.</para>
		/// </remarks>
		protected internal virtual bool ShouldSelectAllTextOnFocus
		{
			get { return false; }
		}
		#endregion // ShouldSelectAllTextOnFocus

		#region GetDisplayValue
		///<summary>
		///Returns the value that is displayed next to the dropdown button.
		///</summary>
		protected override string GetDisplayValue()
		{
			return this.TextBox.Text;
		}
		#endregion //GetDisplayValue

		#region GetEditorValue
		///<summary>
		///Returns the internal editor value for the control.
		///</summary>
		protected override object GetEditorValue()
		{
			return this.EditorValue;
		}
		#endregion //GetEditorValue

        #region IsDestinationValueValid

        /// <summary>
        /// Returns whether the supplied value is considered valid by the destination value it is intended for (ie. when setting the value of an embeddable editor provider, validates that the value can be set based on its validatation rules.
        /// </summary>
        /// <param name="direction">The direction of the conversion that is planned.</param>
        /// <param name="destinationVal">The value that is going to be used in the destination.</param>
        /// <param name="owner">The owner associated with the value.</param>
        /// <param name="ownerContext">The owner context associated with the value.</param>
        ///	<param name="message">String value that will be set to the error message encountered, if the value is not allowed</param>
        /// <returns>True if the value is valid based on the criteria used in the conversion direction.</returns>
        protected override bool IsDestinationValueValid( ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message )
		{
			message = string.Empty;

			// Check to see if this is a value that can be assigned to the control
			// There is no such concept as "valid' for the display
			//
			if (direction == ConversionDirection.EditorToOwner)
			{
				// Null and DBNull are valid exactly when the owner is nullable. No type, length or
				// range checks apply to them.
				if (destinationVal == null || destinationVal == DBNull.Value)
				{
					return owner.IsNullable( ownerContext );
				}


				if ( false == this.CanEditType( owner.GetDataType( ownerContext ) ) )
					return false;

				// Null is not allowed, empty-string is not the same as null
				//
				if ( typeof(string) != owner.GetDataType( ownerContext ) )
					if (owner.IsNullable(ownerContext) == false)
					{
						string str = destinationVal as string;
						if (str != null)
						{
							if (str.Length == 0)
								return false;
						}
					}

				if ( typeof(string) == owner.GetDataType( ownerContext ) &&
					null != destinationVal &&
					destinationVal.GetType() == typeof( string ) )
				{
					string str = destinationVal as string;
					int maxLength = 0;
					// The length limit applies only to string values on string owners, and only
					// when validation is on and the limit is above zero. With a limit of 5,
					// "abcdef" fails with a message and "abcde" passes.
					if (ValidateMaxLength && owner.GetMaxLength(ownerContext, out maxLength) && 0 < maxLength && maxLength < str.Length)
					{
						message = SR.GetString("LMSG_ValueConstraint_MaxLength", maxLength);
						return false;
					}
				}


				// Values must be within the owner's min and max values
				//
				object min = owner.GetMinValue( ownerContext );
				object max = owner.GetMaxValue( ownerContext );
			
				// The range checks run only when the bound has exactly the same runtime type as
				// the value. An int bound is never compared to a long value. Comparison errors are
				// ignored, so the value then counts as in range.
				if ( min != null && destinationVal != null && 
					destinationVal.GetType() == min.GetType() && min is IComparable )
				{
					try
					{
						IComparable temp = (IComparable)min;

						// A minimum greater than the value rejects it. A value equal to the
						// minimum or maximum is accepted.
						if (temp.CompareTo(destinationVal) > 0)
							return false;
					}
					catch (System.Exception )
					{}
				}

				if ( max != null && destinationVal != null && 
					destinationVal.GetType() == max.GetType() && max is IComparable )
				{
					try
					{
						IComparable temp = (IComparable)max;

						if (temp.CompareTo(destinationVal) < 0)
							return false;
					}
					catch (System.Exception )
					{}
				}
			
				return true;
			}	
		
			// In every other direction there is no notion of validity here, so the base rules
			// decide.
			return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
		}
		#endregion // IsDestinationValueValid
		
		#region GetAutoConvertedDestinationValue

		/// <summary>
		/// Returns a value that is valid in the destination context.
		/// </summary>
		/// <param name="direction">The direction of the conversion.</param>
		/// <param name="sourceVal">The value that is currently being used as a source.</param>
		/// <param name="destinationType">The desired destination type that the value should be converted to.</param>
		/// <param name="isValidConversion">A boolean indicating whether the conversion that occurred was valid.</param>
		/// <param name="owner">An <see cref="EmbeddableEditorOwnerBase"/> derived object where properties are retrieved.</param>
		/// <param name="ownerContext">Context data (i.e. a column or control), Optional (null allowed).</param>
		/// <remarks>
		/// <p class="body">In the case where the destinationVal needs to be converted to the sourceVal because the sourceVal is changing
		/// then isValidConversion indicates whether destinationVal could be converted to sourceVal.</p>
		/// <p class="body">In the case where the sourceVal is being converted to the destinationVal before its to be assigned to destinationVal
		/// then isValidConversion indicates whether sourceVal could be converted to destinationVal.</p>
		/// </remarks>
		/// <returns>Either the sourceVal or the converted sourceVal that can safely be assigned to the destinationVal.</returns>
		protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			// Only the editor-to-owner direction is handled here. All other directions fall
			// through to the base conversion.
			if (direction == ConversionDirection.EditorToOwner)
			{
				object newValue = sourceVal;
				isValidConversion = true;

				if ( null != newValue )
				{
					bool isEmptyString = newValue is string && newValue.ToString().Length == 0;
					newValue = this.ValueToDataValue( newValue, owner, ownerContext );

					if ( null == newValue )
					{
						// if we cannot convert the datavalue, then the value is not valid
						// and should not be used to set the value.
						//
						isValidConversion = owner.IsNullable( ownerContext );
						
						// If it is a nullable value then an empty string is
						// treated as equivalent to null
						//
						if (isValidConversion && isEmptyString)
							newValue = DBNull.Value;
					}
				}

				EmbeddableUIElementBase element = this.ElementBeingEdited;

				// If no data value results, the raw edit text is used as a fallback, unless the
				// owner requires a selection from its list or edit mode is still being entered.
				if (newValue == null &&
					element != null &&
					!this.IsEnteringEditMode &&
					!element.Owner.MustSelectFromList(element.OwnerContext))
					newValue = this.CurrentEditText;

				return newValue;
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}
		#endregion // GetAutoConvertedDestinationValue

        #region ResolveNullTextAppearance

        internal bool ResolveNullTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext, bool isHotTracking)
        {
            if (owner != null)
            {
                // The null-text appearance applies only to elements that are not being edited and
                // whose owner defines non-empty null text, and only while the value is null or
                // DBNull. Role settings are resolved before and after the owner's own appearance,
                // which is applied only when the role order allows control settings.
                EmbeddableUIElementBase elementBeingEdited = this.ElementBeingEdited;

                bool areWeInEditingElement = elementBeingEdited != null &&
                    elementBeingEdited.Owner == owner &&
                    elementBeingEdited.OwnerContext == ownerContext;

                // first we need to determine whether the value is null
                // and so we need to use the unique null text appearance
                // if one is specified
                //
                if (!areWeInEditingElement)
                {
                    string nullText = string.Empty;

                    if (owner.GetNullText(ownerContext, out nullText) &&
                        null != nullText &&
                        nullText.Length > 0)
                    {
                        object value = this.GetDataFilteredDestinationValue(ConversionDirection.OwnerToEditor, owner, ownerContext);

                        if (null == value || value == System.DBNull.Value)
                        {
                            ResolutionOrderInfo order;
                            UIRole role = StyleUtilities.GetCachedRoleHelper(ref this.cachedNullTextRole, owner, ownerContext, "NullText", out order);
                            StyleUtilities.ResolveAppearance(true, order, role, ref appearance, ref requestedProps, RoleState.Normal);

                            // Call the ResolveAppearance on the owner to resolve optional null text appearance.
                            //
                            if (order.UseControlInfo)
                                owner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.NullText, isHotTracking);

                            StyleUtilities.ResolveAppearance(false, order, role, ref appearance, ref requestedProps, RoleState.Normal);
                        }
                    }
                }
            }

            return false;
        }

        internal override void ResolveOwnerNullTextAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            ResolveNullTextAppearance(ref appearance, ref requestedProps, owner, ownerContext, false);
        }
        #endregion //ResolveNullTextAppearance

        #region ApplyPasswordChar

        internal static bool ApplyPasswordChar(EmbeddableUIElementBase element, ref string text)
        {
            if (element == null)
                return false;

            return ApplyPasswordChar(element.Owner, element.OwnerContext, ref text);
        }

        /// <summary>
        /// Applies the password char as necessary as to replace the user's text with the password char.
        /// </summary>
        /// <returns>True if a password char was applied. False otherwise.</returns>
        public static bool ApplyPasswordChar(EmbeddableEditorOwnerBase owner, object ownerContext, ref string text)
        {
            if (owner == null)
                return false;

            char passwordChar;

            // A password character of zero means no masking even if the owner reports one.
            // Otherwise every character is replaced one for one, so "secret" becomes six copies of
            // the character.
            if (owner.GetPasswordChar(ownerContext, out passwordChar))
            {
                if (passwordChar != (char)0)
                {
                    StringBuilder sb = new StringBuilder();

                    // generate a string of n-passwordchars where n is teh length of the actual text
                    //
                    for (int i = 0; i < text.Length; i++)
                        sb.Append(passwordChar);

                    text = sb.ToString();

                    return true;
                }
                else
                {
                    return false;
                }
            }

            return false;
        }
        #endregion // ApplyPasswordChar

        #region ApplyCharacterCasing

        internal static bool ApplyCharacterCasing(EmbeddableUIElementBase element, ref string text)
        {
            if ( element == null )
                return false;

            return EditorWithText.ApplyCharacterCasing( element.Owner, element.OwnerContext, ref text );
        }

        /// <summary>
        /// Applies <see cref="CharacterCasing"/> based on the specified owner.
        /// </summary>
        /// <param name="owner"></param>
        /// <param name="ownerContext"></param>
        /// <param name="text"></param>
        /// <returns>True if casing was applied. False otherwise.</returns>
        public static bool ApplyCharacterCasing(EmbeddableEditorOwnerBase owner, object ownerContext, ref string text)
        {
            if ( owner == null )
                return false;

            // if the text is null, character casing does not need to be applied
            //
            if ( null == text )
                return false;

            CharacterCasing charCasing = owner.GetCharacterCasing( ownerContext );

            // Normal should clear out any casing changes so we only need to take it into consideration
            // when it is not null
            //
            if ( CharacterCasing.Normal == charCasing )
                return false;

            // Casing uses the current culture, so results follow the user's locale rules.
            if ( CharacterCasing.Lower == charCasing )
                text = text.ToLower( System.Globalization.CultureInfo.CurrentCulture );
            else
                if ( CharacterCasing.Upper == charCasing )
                text = text.ToUpper( System.Globalization.CultureInfo.CurrentCulture );

            // Any casing value other than Normal counts as applied, even one that is neither Lower
            // nor Upper and leaves the text unchanged.
            return true;
        }
        #endregion // ApplyCharacterCasing

        #region GetImageWidth

        internal static int GetImageWidth(EmbeddableEditorOwnerBase owner, object ownerContext, ref AppearanceData appData, int constrainingWidth)
        {
            if (owner == null)
                return 0;

            int maxImageWidth = 0;

            Image img = null;

            IValueList valueList = owner.GetValueList(ownerContext);

            // get the size of the images used in the valuelist
            //
            if (valueList != null && valueList.ShouldDisplayImage)
            {
                // only value lists whose items have images are checked
                //
                ValueList list = valueList as ValueList;

                if (null != list && list.ItemHasImages)
                {
                    int count = valueList.ItemCount;

                    // Entries shown from the most-recently-used list are excluded from the count,
                    // so only the list's own items are measured. With 10 items and 3 recent
                    // entries, indices 0 through 6 are checked.
                    if (list.MRUListProvider != null && list.MRUListProvider.MRUList != null)
                        count -= list.MRUListProvider.MRUList.Count;

                    for (int i = 0; i < count; i++)
                    {
                        AppearanceData iad = new AppearanceData();
						AppearancePropFlags flags = AppearancePropFlags.Image;

                        // Pass on the component role to resolve the item image appearance.
                        //
                        valueList.ResolveItemAppearance(i, ref iad, ref flags, StyleUtilities.GetComponentRole(owner, ownerContext));

                        img = iad.GetImage(owner.GetImageList(ownerContext));

                        if (null != img)
                        {
                            maxImageWidth = Math.Max(maxImageWidth, img.Width);

                            // Measuring stops at the first image wider than the constraint,
                            // because nothing wider can raise the result past the cap.
                            if (maxImageWidth > constrainingWidth)
                            {
                                maxImageWidth = constrainingWidth;
                                break;
                            }
                        }
                    }
                }
            }

            // if there is no value list or none of the items in the value list have images,
            // and the editors cell-level image is null or is centered, just return
            //
            if (0 == maxImageWidth && (null == appData.Image || HAlign.Center == appData.ImageHAlign))
                return 0;

            // Also compare with the size of the default and alternate images.
            //
            Size s = Size.Empty;
            owner.GetSizeOfImages(ownerContext, out s);
            int width = Math.Max(maxImageWidth, s.Width);

            img = appData.GetImage(owner.GetImageList(ownerContext));

            if (img != null && HAlign.Center != appData.ImageHAlign)
                width = Math.Max(width, img.Width);

            // The final width is never more than the constraining width. One pixel is then added
            // for spacing, so images of 16, 24 and a constraint of 20 give 20 + 1 = 21.
            width = Math.Min(width, constrainingWidth);
            width++;

            return width;
        }
        #endregion // GetImageWidth

        #region ApplyDefaultAppearance

        ///<summary>
		/// Applies default values for requested appearance info that has not been set on the <paramref name="appData"/>
		///</summary>
		///<param name="appData">An AppearanceData instance.</param>
		///<param name="requestedProps">The flags representing the properties the UIElement requires values for</param>
		internal static void ApplyDefaultAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			// Each default fills a property only if it was requested and has not been set yet, and
			// then removes it from the requested flags so later resolvers skip it.
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appData.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appData.ForeColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BackColorDisabled ) && !appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
			{
				appData.BackColorDisabled = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColorDisabled ) && !appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) && !appData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
			{
				appData.BorderColor = SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && !appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign))
			{
				appData.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) && !appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				appData.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageHAlign ) && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign))
			{
				appData.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.ImageVAlign ) && !appData.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
			{
				appData.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		#endregion //ApplyDefaultAppearance

        #region Clone(EmbeddableEditorOwnerBase)

        ///<summary>
        ///Creates a copy of this control with the same properties but not parented to any UIElement.
        ///</summary>
		///<param name="defaultOwner">Optional (null allowed) owner to use for the cloned editor.</param>
		///<returns>A clone of this element.</returns>
        public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
        {
            // The clone gets the given owner, which may be null, and copies its shared settings.
            // It is not attached to any element.
            EditorWithText newEditorWithText = new EditorWithText( defaultOwner );

            // call the helper methods to initialize the object's properties
            //
            newEditorWithText.InitializeFrom( this );

            return newEditorWithText;
        }
        #endregion // Clone

        #region CalculateBorderStyle

        /// <summary>
        /// Returns a <see cref="UIElementBorderStyle"/> indicating the border style that SHOULD be used based on an <see cref="EmbeddableUIElementBase"/>
        /// provided.
        /// </summary>
        /// <param name="element">If the element has <see cref="EmbeddableUIElementBase.DrawOuterBorders"/> set to <c>false</c>
        /// or is not the highest level embeddable element, <see cref="UIElementBorderStyle.None"/> is returned. Otherwise the
        /// border style is determined from the owner's display style and state.</param>
        /// <returns>A <see cref="UIElementBorderStyle"/> value, which may or may not be <c>UIElementBorderStyle.None</c></returns>
        public static UIElementBorderStyle CalculateBorderStyle(EmbeddableUIElementBase element)
        {
            if (element == null)
                throw new ArgumentNullException();

            // Borders are drawn only by the outermost embeddable element that asks for outer
            // borders. Nested elements always get none.
            if (element.DrawOuterBorders == false)
                return UIElementBorderStyle.None;

            EmbeddableUIElementBase elem = element.HighestLevelEmbeddableElement;

            if (elem != element)
                return UIElementBorderStyle.None;

            EmbeddableEditorOwnerBase owner = element.Owner;
            EmbeddableElementDisplayStyle displayStyle = element.Owner.GetDisplayStyle(element.OwnerContext);

            Control control = owner.GetControl(element.OwnerContext);

            // A missing or disabled control skips the active-state checks and falls through to the
            // display-style rules below, where Office2000 and the XP-like styles draw a border for
            // it.
            bool isAvailable = control != null && control.Enabled;

            if (isAvailable)
            {
                // get the current state of the control - see if it is active or inactive
                DefaultableBoolean isActive = owner.DrawAsActive(element.OwnerContext);

                // These styles always get a solid border while enabled. WindowsVista gets one only
                // when the control is explicitly inactive.
                if (displayStyle == EmbeddableElementDisplayStyle.Office2007
                    ||
                    (displayStyle == EmbeddableElementDisplayStyle.WindowsVista &&
                        DefaultableBoolean.False == isActive)
                    || (displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon)
                    || (displayStyle == EmbeddableElementDisplayStyle.Office2010
                        || displayStyle == EmbeddableElementDisplayStyle.Office2013)
                    )
                {
                    return UIElementBorderStyle.Solid;
                }
                else if (DefaultableBoolean.True == isActive)
                {
                    // if control is actice and the control is using Office2000
                    // style then we need to return inset which will be comnined with the inset
                    // border of the owner border and drawn as 3D depression look
                    //
                    if (displayStyle == EmbeddableElementDisplayStyle.Office2000)
                        return UIElementBorderStyle.Inset;
                    else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP
                                || displayStyle == EmbeddableElementDisplayStyle.Office2003
                                || displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
                    {
                        // a solid border is drawn for these styles when the control is active
                        //
                        return UIElementBorderStyle.Solid;
                    }
                    else if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista)
                    {
                        return UIElementBorderStyle.WindowsVista;
                    }
                }
                else if (DefaultableBoolean.False == isActive)
                    return UIElementBorderStyle.None;

                // hide borders when inactive
                if (displayStyle == EmbeddableElementDisplayStyle.Standard && element.DrawOuterBorders == false)
                    return UIElementBorderStyle.None;
            }

            // if still not thrown out that means
            // 1. the ctrl is available and no border type was already determined, OR
            // 2. the ctrl diesnt even have a chance at being current.. so we must
            // rely on this for setting the border type.. which will be 3d inset even when the 
            // ctrl is not the current ctrl and not active..
            //
            // check hot tracking
            //
            bool mouseOverHotTrackingEnabled = element.Owner.IsHotTrackingEnabled(element.OwnerContext);

            if (EmbeddableElementDisplayStyle.Standard == displayStyle)
            {
                // if we are in standard mode and the outer borders 
                // are to be drawn then we should use the border style
                //
                if (!element.DrawOuterBorders)
                    return UIElementBorderStyle.None;

                UIElementBorderStyle borderStyle;
                // In Standard style the owner's own border style decides, with none as the
                // fallback.
                return element.Owner.GetBorderStyle(element.OwnerContext, out borderStyle)
                    ? borderStyle
                    : UIElementBorderStyle.None;
            }
            else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle)
            {
                // for 2000 style...
                if ((element.IsMouseOverElement && mouseOverHotTrackingEnabled)
                    || element.IsInEditMode
                    || false == isAvailable)
                    return UIElementBorderStyle.Inset;
                else
                    return UIElementBorderStyle.None;
            }
            else if (displayStyle == EmbeddableElementDisplayStyle.OfficeXP
                        || displayStyle == EmbeddableElementDisplayStyle.Office2003
                        || displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005)
            {
                if ((element.IsMouseOverElement && mouseOverHotTrackingEnabled)
                    || element.IsInEditMode
                    || false == isAvailable)
                    return UIElementBorderStyle.Solid;
                else
                    return UIElementBorderStyle.None;
            }
            else if (displayStyle == EmbeddableElementDisplayStyle.Office2007
                    || displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon
                    || displayStyle == EmbeddableElementDisplayStyle.Office2010
                    || displayStyle == EmbeddableElementDisplayStyle.Office2013)
                    return UIElementBorderStyle.Solid;
            else if (displayStyle == EmbeddableElementDisplayStyle.WindowsVista)
            {
                // Vista style switches to its own border on hover with hot tracking enabled, or
                // while the control holds focus. Otherwise the border is solid.
                if ((element.IsMouseOverElement && mouseOverHotTrackingEnabled)
                    || element.Control.ContainsFocus)
                    return UIElementBorderStyle.WindowsVista;
                else
                    return UIElementBorderStyle.Solid;
            }

            return UIElementBorderStyle.None;
        }
        #endregion // CalculateBorderStyle

		#region MakeAppearanceOpaque

		internal static void MakeAppearanceOpaque(ref AppearanceData appearance)
		{
			// Both alpha levels and all four colors are forced opaque, so partially transparent
			// appearance settings do not blend over what is behind them.
			appearance.BackColorAlpha = Alpha.Opaque;
			appearance.ForegroundAlpha = Alpha.Opaque;

			appearance.BackColor = DrawUtility.MakeOpaque( appearance.BackColor );
			appearance.ForeColor = DrawUtility.MakeOpaque( appearance.ForeColor );
			appearance.BorderColor = DrawUtility.MakeOpaque( appearance.BorderColor );
			appearance.BorderColor3DBase = DrawUtility.MakeOpaque( appearance.BorderColor3DBase );
		}
		#endregion //MakeAppearanceOpaque

        #region CreateAccessibilityInstance

        /// <summary>
        /// Override for default accessibility support. This returns an implementation of AccessibleObject that
        /// provides information for members of this editor.
        /// </summary>
        public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext )
        {
			return new EditorWithTextAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
        }
        #endregion // CreateAccessibilityInstance

		#region EditorWithTextAccessibleObject

		/// <summary>
		/// Provides information about accessibility for the editor
		/// control with buttons.
		/// </summary>
		/// <exclude/>
		protected class EditorWithTextAccessibleObject : UltraWinEditors.EmbeddableEditorButtonBase.EditorWithButtonsAccessibleObject
		{
            EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject inkButton;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="parent">Parent object. This can be the the UI element if the editor has an associated 
			/// EmbeddableUIElementBase or the parent control for which the EmbeddableEditorBase was added.</param>
			/// <param name="editor">Embeddable editor instance.</param>
			/// <param name="owner">Editor owner.</param>
			/// <param name="ownerContext">Editor owner context</param>
			public EditorWithTextAccessibleObject( AccessibleObject parent, EditorWithText editor, EmbeddableEditorOwnerBase owner, object ownerContext ) : base( parent, editor, owner, ownerContext )
			{
			}

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
				get { return AccessibleRole.None; }
            }
            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
					AccessibleStates ret = base.State;

					// password support.
					//
					char ch = '\0'; 
					// A nonzero password character marks the accessible object as protected, so
					// assistive tools do not read the text aloud.
					if ( this.Owner.GetPasswordChar( OwnerContext, out ch ) && '\0' != ch )
						ret |= AccessibleStates.Protected;

					return ret;
                }
            }
			/// <summary>
			/// Returns Nth child of this element
			/// </summary>
			/// <param name="index">Return value needs to be this index after all the pseudo elements are skipped.</param>
			/// <returns>Any pseudo element or the child of the underlying control's accessible object.</returns>
            public override AccessibleObject GetChild( int index )
            {
                // Children are ordered as the left buttons, then the base children, then the ink
                // button, then the right buttons. The index is reduced at each stage. With 2 left
                // buttons and 1 base child, index 3 is the ink button.
                if ( index < this.ButtonLeftCount )
                    return this.GetEditorButtonLeft( index );

                index -= this.ButtonLeftCount;

                if ( index < base.GetChildCount( ) )
                    return base.GetChild( index );

                index -= base.GetChildCount( );

                if ( 0 == index )
                    return this.InkButton;

                index--;

                if ( index < this.ButtonRightCount )
                    return this.GetEditorButtonRight( index );

                return null;
            }

			/// <summary>
			/// Returns total number of child elements of this object
			/// </summary>
            public override int GetChildCount( )
            {
				// The count includes the base children and one extra slot besides the buttons,
				// which GetChild above fills with the ink button.
				return base.GetChildCount( ) + 1 + this.ButtonLeftCount + this.ButtonRightCount;
            }

            private AccessibleObject InkButton
            {
                get
                {
                    // The ink button object is created once and reused, so repeated queries return
                    // the same accessible object.
                    if ( this.inkButton == null )
                        this.inkButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.InkPopupButtonAccessibleObject( this );

                    return this.inkButton.AccessibleObject;
                }
            }
        }
        #endregion // EditorWithTextAccessibleObject

        #region CachedStyleProperties

        internal enum CachedStyleProperties
        {
            OverflowIndicatorImage,
        }
        #endregion //CachedStyleProperties

        #region AppStylingOverflowIndicatorImage

        internal const string AppStylingOverflowIndicatorImage = "OverflowIndicatorImage";

        #endregion // AppStylingOverflowIndicatorImage

        #region StylePropertyCache

        internal EditorStylePropertyCache StylePropertyCache
        {
            get
            {
                // The cache is built on first use and tracks only the overflow indicator image
                // property.
                if (this.stylePropertyCache == null)
                    this.stylePropertyCache = new EditorStylePropertyCache(this, new string[] { 
                        EditorWithText.AppStylingOverflowIndicatorImage});

                return this.stylePropertyCache;
            }
        }

        #endregion // StylePropertyCache

		#region ShouldDisplayTextElement

		/// <summary>
		/// Indicates whether the text element should be displayed
		/// </summary>
		/// <remarks>
		/// Derived classes can override this property to not display 
		/// the text element in non-edit mode.
		/// </remarks>
		protected internal virtual bool ShouldDisplayTextElement(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return true;
		}
		#endregion //ShouldDisplayTextElement

        #region IsDropDownList

        /// <summary>
        /// Determines if the specific editor should be displayed as a dropdown list instead of a combobox.
        /// </summary>
        /// <returns>True if the dropdown list style should be used.</returns>
        /// <remarks>
        /// <para class="body">Derived classes can override this member to support the ability to allow the developer to
        /// specify whether to use a ComboBox or a ListBox style element.</para>
        /// </remarks>
        protected internal virtual bool IsDropDownList(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return false;
        }

        #endregion // IsDropDownList

        #region DisplayDropDownOnMouseDown
        /// <summary>
        /// Determines whether the drop-down list is displayed when the edit element is clicked.
        /// </summary>
        /// <remarks>
        /// <para class="body">Derived classes can override this member to alter the default
        /// drop-down behavior of the drop-down list. Return true to leave the drop-down behavior
        /// untouched, or false to prevent the popup from displaying when the edit element is clicked.</para>
        /// </remarks>
        protected internal virtual bool DisplayDropDownListOnMouseDown(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return true;
        }
        #endregion // DisplayDropDownOnMouseDown

        #region SetAutoConvertedEditorValueInternal

        /// <summary>
        /// Performs conversion and validation on a value to let the owner try to set the editor value.
        /// </summary>
        /// <param name="newValue">The value to attempt to set.</param>
        /// <returns>False if the owner or owner context is not available; true otherwise.</returns>
        /// <exception cref="System.ArgumentException">The editor must be in edit mode.</exception>
        protected virtual bool SetAutoConvertedEditorValueInternal(object newValue)
        {
            if (!this.IsInEditMode)
                throw new System.ArgumentException(SR.GetString("LE_ArgumentException_15"));

            EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
            object ownerContext = this.ElementBeingEdited.OwnerContext;
            
            // Returns false when either the owner or the context is null. The caller then stops
            // before raising value-changed.
            if (owner == null || ownerContext == null)
                return false;
              
            IValueList valueList = owner.GetValueList(ownerContext);

            // get the text from the value list if we have one and push it in.
            //
            if (newValue != null)
            {
                if (valueList != null)
                {
                    // The lookup starts from the current selection. When several items share the
                    // value, GetText may report a different index, and the selection is moved to
                    // it.
                    int index = valueList.SelectedItemIndex;
                    string str = valueList.GetText(newValue, ref index);

                    if (null != str)
                    {
                        // The text is set without raising a textbox change, so the value is not
                        // re-parsed from its own display text.
                        this.textBox.SetTextWithoutFiringValueChangedEvent(str);

                        // If there are multiple items in the list with the same value as newValue,
                        // the index returned by GetText may be different from the selected item index.
                        // 
                        if ( index != valueList.SelectedItemIndex )
                            valueList.SelectedItemIndex = index;
                    }

                    // update the editor context to the index if it is a valid index
                    //
                    if (index >= 0)
                    {
                        owner.SetEditorContext(ownerContext, index);
                    }

                    // when there is no match in the list but we have a string value, still
                    // set the text of the editor to that value.
                    if (!owner.MustSelectFromList(ownerContext) && index == -1)
                    {
                        string valueAsString = newValue as string;

                        if (valueAsString != null)
                        {
                            this.textBox.SetTextWithoutFiringValueChangedEvent(valueAsString);
                        }
                    }

                    // DBNull.Value is not a valid value for the value list, so the text
                    // is set from the value directly.
                    // 
                    if ( -1 == index && DBNull.Value == newValue )
                    {
                        this.textBox.SetTextWithoutFiringValueChangedEvent(newValue.ToString());
                    }
                }
                else
                {
                    // Without a value list, the value is converted to a string. If the conversion
                    // yields no string, the textbox keeps its current text.
                    object dataValue = this.ValueToDataValue(newValue, typeof(string), owner, ownerContext);

                    if (dataValue != null && dataValue is string)
                    {
                        // Now that we've done the conversion lets set the text in the editor
                        this.textBox.SetTextWithoutFiringValueChangedEvent((string)dataValue);
                    }
                }
            }
            else
            {
                // when setting the editor value, we'll clear the text out to prevent
                // it from being matched against the component's value list
                //
                this.textBox.SetTextWithoutFiringValueChangedEvent(string.Empty);

                if (valueList != null)
                {
                    int tmpIndex;

                    tmpIndex = valueList.SelectedItemIndex;
                    string str = valueList.GetText(newValue, ref tmpIndex);
                    if (tmpIndex != valueList.SelectedItemIndex)
                        valueList.SelectedItemIndex = tmpIndex;
                }
            }

            return true;
        }
        #endregion // SetAutoConvertedEditorValueInternal

        #region SetTextBoxText

        /// <summary>
        /// Sets the text of the embedded text box. This member should only be used in advanced designer implementations.
        /// </summary>
        /// <exception cref="System.ArgumentException">
        /// When setting the value, the editor must be in edit mode.
        /// </exception>
        protected void SetTextBoxText(string newText, bool suppressValueChanged)
        {
            // Setting the text outside edit mode throws. With no textbox the call does nothing.
            // The suppress flag chooses between a silent set and one that raises the change.
            if (!this.IsInEditMode)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_15"));

            if (null != this.textBox)
            {
                if (suppressValueChanged)
                    this.textBox.SetTextWithoutFiringValueChangedEvent(newText);
                else
                    this.textBox.Text = newText;
            }
        }
        #endregion // SetTextBoxText

        #region IsInIMEComposition

		/// <summary>
		/// Gets a value indicating whether the textbox is in IME composition status.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool IsInIMEComposition
		{
			get
			{
				// Reports false without creating a textbox when none exists.
				if ( this.textBox == null )
					return false;
				return this.textBox.IsInIMEComposition;
			}
		}
		#endregion //IsInIMEComposition

		#region ProcessForwardedKeyMessage
		/// <summary>
		/// Called when the editing element receives a keyboard message and is in edit mode.
		/// </summary>
		///<param name="m">The message to process.</param>
		///<returns>True to cancel the processing of the message by the UIElement and it's parent. False to allow the parent
		///to process the message.</returns>
		protected internal override bool ProcessForwardedKeyMessage(ref Message m)
		{
			// Keys are forwarded to the native textbox only when it is visible and has a handle. A
			// zero result means it handled the key, and the message then stops here.
			if( this.IsInEditMode && this.TextBox.Visible && this.TextBox.IsHandleCreated )
			{
				// Note: pass the message to the embeddable text box in case it has subclassed the textbox
                //
				m.Result = Infragistics.Win.NativeWindowMethods.SendMessageApi(this.TextBox.Handle, m.Msg, m.WParam, m.LParam);

				// A zero result indicates the textbox has processed the forwarded message, so we're done.
				//
				if( m.Result == IntPtr.Zero )
					return true;
			}

			// Otherwise, let the normal process happen
			return base.ProcessForwardedKeyMessage(ref m);
		}
		#endregion //ProcessForwardedKeyMessage

		#endregion // Methods

        #region EditorWithTextUIAProviderStub

        /// <summary>
        /// The <b><see cref="EmbeddableEditorBase.EmbeddableEditorUIAProviderStub"/></b> class for <b><see cref="EditorWithText"/></b>.
        /// </summary>
        public class EditorWithTextUIAProviderStub : EmbeddableEditorButtonBase.EmbeddableEditorButtonBaseUIAProviderStub
        {
            private EditAreaUIAProviderStub editArea = null;

            internal EditorWithTextUIAProviderStub(FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext)
                : base(parent, fragmentRoot, editor, editorOwner, editorOwnerContext){ }

            #region GetChildProviderFromUIElement

            /// <summary>
            /// Returns the child provider associated with the specified element.
            /// </summary>
            /// <param name="element">The element whose provider is requested.</param>
            /// <returns>The edit area provider for the display text, otherwise the base provider.</returns>
            protected override FragmentUIAProviderStub GetChildProviderFromUIElement(UIElement element)
            {
                // Any element inside the display text maps to the single edit-area provider.
                if (null != element.GetAncestor(typeof(EditorWithTextDisplayTextUIElement)))
                {
                    return this.EditArea;
                }

                return base.GetChildProviderFromUIElement(element);
            }
            #endregion //GetChildProviderFromUIElement

            #region GetControlType

            /// <summary>
            /// Returns the control type of the editor.
            /// </summary>
            public override System.Windows.Automation.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Edit;
            }
            #endregion //GetControlType

            #region GetFirstChild

            /// <summary>
            /// Returns the first child provider.
            /// </summary>
            /// <returns>The left buttons if there are any, otherwise the edit area.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetFirstChild()
            {
                // The first child is the left buttons if there are any, otherwise the edit area.
                // The last child is the right buttons, then the ink button, then the edit area, in
                // that order of preference.
                if (this.ButtonsLeft.HasButtons)
                    return this.ButtonsLeft.Provider;

                return this.EditArea.Provider;
            }
            #endregion //GetFirstChild

            #region GetLastChild

            /// <summary>
            /// Returns the last child provider.
            /// </summary>
            /// <returns>The right buttons if there are any, the ink button if shown, otherwise the edit area.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment GetLastChild()
            {
                if (this.ButtonsRight.HasButtons)
                    return this.ButtonsRight.Provider;

                if (this.ShowInkButtonResolved)
                    return this.InkButton.Provider;

                return this.EditArea.Provider;
            }
            #endregion //GetLastChild

            #region GetChildUIElement

            /// <summary>
            /// Returns the element associated with the specified child provider.
            /// </summary>
            /// <param name="child">The child provider.</param>
            /// <returns>The element of the child or null.</returns>
            protected internal override UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                if (child is EditAreaUIAProviderStub)
                {
                    UIElement returnElement = this.UIElement;

                    return (null != returnElement)
                        ? returnElement.GetDescendant(typeof(EditorWithTextDisplayTextUIElement))
                        : null;
                }

                return base.GetChildUIElement(child);
            }
            #endregion //GetChildUIElement

            #region NavigateChildren

            /// <summary>
            /// Returns the sibling of the specified child provider.
            /// </summary>
            /// <param name="childStub">The child provider to navigate from.</param>
            /// <param name="forward">True to navigate to the next sibling, false for the previous one.</param>
            /// <returns>The sibling provider or null.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                IEditorChild child = childStub as IEditorChild;

                if (null != child)
                {
                    // Sibling order is the left buttons, the edit area, the ink button when shown,
                    // and the right buttons. Each case returns the neighbor in that sequence, or
                    // null at either end.
                    switch (child.ChildTypeResolved)
                    {
                        // if this child is one of the buttons
                        case EditorChildType.ButtonsCollection:

                            switch (((Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub)childStub).ButtonSide)
                            {
                                // A button collection with an unknown side has no siblings.
                                default:
                                case Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Unknown:
                                    return null;

                                case Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Left:
                                    if (!forward)
                                        return null;

                                    return this.EditArea.Provider;

                                case Infragistics.Win.UltraWinEditors.EditorButtonsCollection.EditorButtonsCollectionUIAProviderStub.ButtonCollection.Right:
                                    if (forward)
                                        return null;

                                    if (this.ShowInkButtonResolved)
                                        return this.InkButton.Provider;

                                    return this.EditArea.Provider;
                            }

                        // if this child is the edit area
                        case EditorChildType.EditArea:

                            if (forward)
                            {
                                if (this.ShowInkButtonResolved)
                                {
                                    return this.InkButton.Provider;
                                }

                                if (this.ButtonsRight.HasButtons)
                                {
                                    return this.ButtonsRight.Provider;
                                }
                            }
                            else if (this.ButtonsLeft.HasButtons)
                            {
                                return this.ButtonsLeft.Provider;
                            }

                            return null;

                        // if this child is the ink button
                        case EditorChildType.InkButton:

                            if (forward)
                            {
                                if (this.ButtonsRight.HasButtons)
                                {
                                    return this.ButtonsRight.Provider;
                                }

                            }
                            else
                            {
                                return this.EditArea.Provider;
                            }

                            return null;

                    }
                }

                return null;
            }
            #endregion //NavigateChildren

            #region EditArea

            private EditAreaUIAProviderStub EditArea
            {
                get
                {
                    // The edit-area provider is created once and reused, so automation clients see
                    // a stable element.
                    if (this.editArea == null)
                        this.editArea = new EditAreaUIAProviderStub(this, this.FragmentRootStub);

                    return this.editArea;
                }
            }
            #endregion //EditArea
        }
        #endregion //EditorWithTextUIAProviderStub
    }
}
