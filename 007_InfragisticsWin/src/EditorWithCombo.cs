using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;

using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win.Touch;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	/// <summary>
	/// Editor that provides lists of values that are text and drop down lists of values for an editing field. 
	/// </summary>
	public class EditorWithCombo : EditorWithText, IValueListOwner, IMRUListProvider, IEmbeddableTextBoxListener, ICloneable
	{
		private const int idealComboWidth = 121;

		/// <summary>
		/// Default interval, in milliseconds, within which keystrokes are combined into one keyboard search string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public const int KEYBOARD_SEARCH_INTERVAL = 1000;

		private int keyboardSearchInterval = EditorWithCombo.KEYBOARD_SEARCH_INTERVAL;
		private int lastSelectedItemIndex = -1;
		private ButtonDisplayStyle buttonDisplayStyle = ButtonDisplayStyle.Always;
		private ButtonAlignment buttonAlignment;
		private bool hasMRUList;
		private int maxMRUItems = 10;
		private ArrayList mruList;
		private bool isDroppingDown;
		private DrawMode drawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
		private bool suppressEventFiring;
		private bool setFocusToEditControlOnCloseUp = true;
        private Keys lastKeyDown;
        private bool mruListChanged;
        private bool dontProcessIValueListOwnerCloseUp;
		private int lastKeystrokeTimeStamp;
		private string keyboardSearchString = string.Empty;
		private UltraWinScrollBar.ScrollBarLook scrollBarLook;
		private EditorWithCombo.AutoCompleteInfo autoCompleteModeInfo;
		private bool doNotSynchEditorValueInGetSelectedIndex;
		private bool autoCompleteIgnoreDiacritics;
		private SelectionChangeCommittedTrigger? lastSelectionChangeCommittedTrigger;
        
        /// <summary>
        /// Event notification that the user has selected an item and then pressed ENTER key or deactivated.
        /// </summary>
        /// <remarks>
        /// <para class="body">This event is only raised when using the <b>EditorWithCombo</b> while it is in edit mode and the user commits a selection.</para>
        /// </remarks>
        [LocalizedDescription("LD_EditorWithCombo_E_SelectionChangeCommitted")]
        public event System.EventHandler SelectionChangeCommitted;

		/// <summary>
		/// Constructor. Creates a new instance <see cref="EditorWithCombo"/> class.
		/// </summary>
		public EditorWithCombo()
            : this(null)
		{
		}

		/// <summary>
		/// Creates a new instance <see cref="EditorWithCombo"/> class with the specified default owner.
		/// </summary>
        /// <param name="defaultOwner">The default owner of the editor.</param>
		public EditorWithCombo( EmbeddableEditorOwnerBase defaultOwner )
            : base( defaultOwner )
		{
			this.EditorSharedObjectName = "EditorWithCombo";
		}

		#region CreateUIAutomationProvider

		/// <summary>
		/// Creates the UI Automation provider for the editor.
		/// </summary>
		public override EmbeddableEditorBase.EmbeddableEditorUIAProviderStub CreateUIAutomationProvider( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EditorWithCombo.EditorWithComboUIAProviderStub( parent, fragmentRoot, this, owner, ownerContext );
		}

		#endregion // CreateUIAutomationProvider

        /// <summary>
        /// Returns a value indicating the editor current edit text.
        /// </summary>
        /// <value>The text with which the editor was initialized when it was activated, as modified by any interactive changes to the text.</value>
        /// <remarks>
        /// <para class="body">Throws an <see cref="System.InvalidOperationException"/> if the editor is not in edit mode.</para>
        /// </remarks>
        public override string CurrentEditText
        {
            get
            {
                if (this.IsInEditMode == false)
                    throw new System.InvalidOperationException(SR.GetString("LE_InvalidOperationException_138"));

                // DropDown returns what was typed. DropDownList returns the checked items joined
                // with the separator, or the selected item's text, or an empty string when nothing
                // is selected.
                if (this.DropDownStyle == DropDownStyle.DropDown)
                    return this.TextBox.Text;

                if (this.IsValueProvidedByCheckedItems())
                {
                    EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings(this.ElementBeingEdited);
                    ICheckedItemList checkedItemList = this.ValueList as ICheckedItemList;
                    return checkedItemList.GetText(this.Value as IList, checkedListSettings.ListSeparatorResolved);
                }
                
                string retValue = string.Empty;

                if (this.ValueList == null)
                    return retValue;

                if (this.ValueList.SelectedItemIndex == -1)
                    return retValue;

                int newSelectedItemIndex = this.ValueList.SelectedItemIndex;
                return this.ValueList.GetText(this.EditorValue, ref newSelectedItemIndex);
			}
		}

		/// <summary>
		/// Determines if editor supports value lists.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns true if editor supports value lists, otherwise false.</para>
		/// </remarks>
		public override bool SupportsValueList
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the editor should select all the text when it's focused.
		/// </summary>
		protected internal override bool ShouldSelectAllTextOnFocus
		{
			get
			{
				// Don't select all the text when a custom textbox is used and edit mode was entered via a mouse click.
				if (this.TextBox != null && this.TextBox.GetType() != typeof(Infragistics.Win.EmbeddableTextBox) && this.EnteringEditFromMouseClick)
					return false;

				return true;
			}
		}

		#region Base Overrides

		#region SupportsAutoSizeEdit
		/// <summary>
		/// Gets a value indicating if the editor supports AutoSizeEdit property.
        /// </summary>
		/// <remarks>
		/// <p class="body">Returns true if editor supports AutoSizeEdit property.</p>
		/// </remarks>
		public override bool SupportsAutoSizeEdit
		{
			get
			{
				return false;
			}
		}
		#endregion SupportsAutoSizeEdit

		#endregion //Base Overrides

		#region IEmbeddableTextBoxListener

		/// <summary>
		/// Handles every text change of the textbox. ValueChanged is raised here unless events are
		/// suppressed, or unless auto-complete or the value list selection already reported the
		/// change.
		/// </summary>
		void IEmbeddableTextBoxListener.OnTextChanged()
		{
			bool valueChanged = true;
			bool endAutoSuggest = false;

            bool valueIsDefined = false;
            object definedValue = null;
            if (this.DataFilter != null)
            {
                // GetDataFilteredDestinationValue can reach GetAutoConvertedDestinationValue,
                // which reads SelectedIndex. The flag stops GetSelectedIndex from writing
                // EditorValue during that read, and the finally clears it even if the filter
                // throws.
                this.doNotSynchEditorValueInGetSelectedIndex = true;
                try
                {
                    definedValue = this.GetDataFilteredDestinationValue(ConversionDirection.DisplayToEditor, out valueIsDefined, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
                }
                finally
                {
                    this.doNotSynchEditorValueInGetSelectedIndex = false;
                }
            }

            // When dfCache reports that the data filter handles this conversion, its result
            // becomes the value. If the filter reports the value as undefined, the raw text is
            // used instead. Either way the change counts as a value change.
            if (this.DataFilter != null && this.dfCache.CanHandle[0] == DefaultableBoolean.True)
            {
                if (valueIsDefined)
                {
                    this.EditorValue = definedValue;
                }
                else
                {
                    this.EditorValue = this.TextBox.Text;
                }
            }
            else
            {
                // Otherwise auto-complete and value-list matching decide the value. endAutoSuggest
                // comes back true when auto-complete moved the selection.
                valueChanged = this.ProcessTextBoxTextChanged(out endAutoSuggest);
            }

            if (valueChanged && !suppressEventFiring)
            {
                this.RaiseValueChangedEvent();
            }

            // The event notification needs to occur AFTER the value has been changed via the EditorValue property.
            if (endAutoSuggest)
                this.OnSelectionChangeCommitted(new SelectionChangeCommittedEventArgs(SelectionChangeCommittedTrigger.AutoSuggest));
		}
		void IEmbeddableTextBoxListener.OnLeave()
		{
			// Leaving the textbox closes an open list.
			if ( this.IsDroppedDown )
				this.CloseUp();
		}
		void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
		{
            // Auto-complete reads lastKeyDown when the text changes, to recognize deleting keys.
            this.lastKeyDown = e.KeyCode;
            this.InternalOnEmbeddableTextBoxListenerKeyDown(e);
		}
		void IEmbeddableTextBoxListener.OnKeyPress(KeyPressEventArgs e)
		{
			// Allow users to type in edit mode when in Multi-Select mode only if permitted
			if (IsValueProvidedByCheckedItems() && !this.AllowKeyboardInputForMultiSelect)
				e.Handled = true;
		}
		void IEmbeddableTextBoxListener.OnKeyUp(KeyEventArgs e)
		{
		}
		void IEmbeddableTextBoxListener.OnMouseWheel(MouseEventArgs e)
		{
			this.OnTextBoxMouseWheel(e);
		}
		#endregion IEmbeddableTextBoxListener

		#region Methods

        #region Base Overrides
        /// <summary>
		/// Called when the editor is entering edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			// Activation comes first so the list knows its owner. The editor then registers as MRU
			// provider only if the list has none. The initial index is set with events suppressed,
			// so entering edit mode reports no change.
			if ( this.ValueList != null )
			{
				this.ValueList.Activate( this );

                if (this.ValueList is ValueList)
                {
                    ValueList valueList = this.ValueList as ValueList;
                    if (this.HasMRUList && valueList.MRUListProvider == null)
                        valueList.MRUListProvider = this;
                }

                try
                {
                    this.suppressEventFiring = true;
                    this.SetInitialSelectedIndex(); // so valuelist knows where the comboBox is
                }
                finally
                {
                    this.suppressEventFiring = false;
                }

				// Runs after the initial index is set, so the checked items are initialized from
				// the value being edited.
				this.InitializeCheckedItemList( true );
			}

			// MRUList changes made outside edit mode are validated on the next entry, when a list
			// is available.
			if ( this.mruListChanged == true )
			{
				this.ValidateMRUListContents( );
				this.mruListChanged = false;
			}

			if ( this.DropDownStyle == DropDownStyle.DropDownList )
			{
				// If the combo has 'DropDownList' drop-down style, attach our
				// event handlers to the owning controls mouse wheel event.
				//
				this.HookOwningControlOnMouseWheel( false );
			}

			// Mark invalid because we need to display the combo drop down button when
			// entering edit mode.
			// 
			this.ElementBeingEdited.DirtyChildElements( true );

			// Otherwise a search string left over from the previous edit would be extended by the
			// first key.
			this.keyboardSearchString = string.Empty;

			base.OnAfterEnterEditMode();
		}

		/// <summary>
		/// Called before exiting edit mode.
		/// </summary>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			// The base runs first and may cancel; when it does, nothing is torn down.
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );

			if ( cancel == false )
			{
				// Unhooks in every style. Removing a handler that was never added has no effect on
				// a Windows Forms event.
				this.HookOwningControlOnMouseWheel( true );

				if ( this.ValueList != null )
				{
					if ( null != this.ElementBeingEdited && applyChanges )
						// Only make this call if applyChanges is true, we don't want to put a 'cancelled' value in the Owner.
						this.ElementBeingEdited.Owner.SetEditorContext( this.ElementBeingEdited.OwnerContext, this.ValueList.SelectedItemIndex );

					if ( this.ResetValueListOnExitEditMode )
					{
						this.suppressEventFiring = true;
						// The selection is cleared with events suppressed, so leaving edit mode
						// reports no change.
						this.ValueList.SelectedItemIndex = -1;
						this.suppressEventFiring = false;
					}

                    // The check-state handler is removed before the list is deactivated, pairing
                    // the subscription made on entry.
                    this.InitializeCheckedItemList(false);

					this.ValueList.DeActivate( this );
				}
			}
		}		

		/// <summary>
		/// Called after exiting edit mode.
		/// </summary>
		protected override void OnAfterExitEditMode()
		{
			base.OnAfterExitEditMode();
		}

        internal string InternalDataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            return this.DataValueToText(valueToConvert, owner, ownerContext);
        }

		/// <summary>
		/// Indicates whether or not instances of the <see cref="EmbeddableEditorBase"/> subclass compare by value or by the displayed text.
		/// </summary>
        public override bool ComparesByValue( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// With a value list, the list's SortByValue decides whether comparison is by value.
			IValueList valueList = owner.GetValueList( ownerContext );
			
			if ( valueList == null )
				return base.ComparesByValue( owner, ownerContext );

			return valueList.SortByValue;
		}

		#region ApplyValueAppearance

		/// <summary>
		/// Applies the appearance of the value list item that matches the specified data value.
		/// </summary>
		public override void ApplyValueAppearance( ref AppearanceData appData, ref AppearancePropFlags resolveFlags, object dataVal, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( owner == null )
				return;

			IValueList valueList = owner.GetValueList( ownerContext );
			if ( valueList == null )
				return;

			// The item is found by the owner's stored index first, then by value. The found index
			// is stored back, so later calls pick the same item. Checked-item values have no
			// single item and get no item appearance.
			int selectedIndex = -1;
			object editorContext = owner.GetEditorContext( ownerContext );
			if ( editorContext is int )
				selectedIndex = (int)editorContext;

			EmbeddableUIElementBase element = owner.GetEditorElement( ownerContext );
			if ( element != null && this.IsValueProvidedByCheckedItems( element ) )
				return;

			valueList.GetText( dataVal, ref selectedIndex );
			if ( selectedIndex == -1 )
				return;

			if ( selectedIndex > -1 )
				owner.SetEditorContext( ownerContext, selectedIndex );

			valueList.ResolveItemAppearance( selectedIndex, ref appData, ref resolveFlags, StyleUtilities.GetComponentRole( owner, ownerContext ) );
		}

		#endregion // ApplyValueAppearance

		#region DisplaysTextBoxWhenInEditMode

		/// <summary>
		/// Returns true if the editor shows its textbox while the specified element is in edit mode.
		/// </summary>
		protected internal override bool DisplaysTextBoxWhenInEditMode( EmbeddableUIElementBase element )
		{
			if ( element == null )
				return false;

			return !this.IsDropDownList( element.Owner, element.OwnerContext );
		}

		#endregion // DisplaysTextBoxWhenInEditMode

		#endregion // Base Overrides

		#region Properties

		#region KeyboardSearchInterval

		/// <summary>
		/// Gets or sets the interval, in milliseconds, within which keystrokes are combined into one keyboard search string.
		/// </summary>
		public int KeyboardSearchInterval
		{
			get
			{
				return this.keyboardSearchInterval;
			}
			set
			{
				// Zero and negative intervals are rejected; any positive value is kept.
				if ( value <= 0 )
					throw new ArgumentOutOfRangeException( "value", Resources.GetString( "LE_ArgumentOutOfRangeException_KeyboardSearchInterval" ) );

				if ( this.keyboardSearchInterval != value )
				{
					this.keyboardSearchInterval = value;
					this.NotifyPropChange( UltraWinEditors.PropertyID.KeyboardSearchInterval );
				}
			}
		}

		#endregion // KeyboardSearchInterval

		#region AutoCompleteIgnoreDiacritics

		/// <summary>
		/// Gets or sets whether diacritics are ignored when auto-completing.
		/// </summary>
		public bool AutoCompleteIgnoreDiacritics
		{
			get
			{
				return this.autoCompleteIgnoreDiacritics;
			}
			set
			{
				this.autoCompleteIgnoreDiacritics = value;
			}
		}

		#endregion // AutoCompleteIgnoreDiacritics

		#region ValueList

		/// <summary>
		/// Returns the value list of the element being edited.
		/// </summary>
		public virtual IValueList ValueList
		{
			get
			{
				// Null outside edit mode. The list always comes from the owner of the element
				// being edited.
				IValueList valueList = null;
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				if ( element != null )
					valueList = element.Owner.GetValueList( element.OwnerContext );

				return valueList;
			}
		}

		#endregion // ValueList

		#region ButtonDisplayStyle

		/// <summary>
		/// Gets or sets when the drop down button is displayed.
		/// </summary>
		public ButtonDisplayStyle ButtonDisplayStyle
		{
			get
			{
				return this.buttonDisplayStyle;
			}
			set
			{
				if ( this.buttonDisplayStyle != value )
				{
					this.buttonDisplayStyle = value;
					// Only a change rebuilds the element, so the button appears, moves or
					// disappears at once.
					EmbeddableUIElementBase element = this.ElementBeingEdited;
					if ( element != null )
						element.DirtyChildElements( true );
				}
			}
		}

		#endregion // ButtonDisplayStyle

		#region ButtonAlignment

		/// <summary>
		/// Gets or sets the alignment of the drop down button.
		/// </summary>
		public ButtonAlignment ButtonAlignment
		{
			get
			{
				return this.buttonAlignment;
			}
			set
			{
				if ( this.buttonAlignment != value )
				{
					this.buttonAlignment = value;
					EmbeddableUIElementBase element = this.ElementBeingEdited;
					if ( element != null )
						element.DirtyChildElements( true );
				}
			}
		}

		#endregion // ButtonAlignment

		#region DropDownStyle

		/// <summary>
		/// Returns the drop down style resolved from the owner of the element being edited.
		/// </summary>
		public DropDownStyle DropDownStyle
		{
			get
			{
				// DropDownList exactly when the owner requires a selection from the list; outside
				// edit mode the style is always DropDown.
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				if ( element != null && this.IsDropDownList( element.Owner, element.OwnerContext ) )
					return DropDownStyle.DropDownList;

				return DropDownStyle.DropDown;
			}
		}

		#endregion // DropDownStyle

		#region SelectedIndex

		/// <summary>
		/// Gets or sets the index of the selected item. Only available while in edit mode.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				if ( !this.IsInEditMode )
					throw new InvalidOperationException( SR.GetString( "LE_EditorWithCombo_CantAccessSelectedIndexWhenNotInEditMode" ) );

				// Reading the index can move the selection to the item matching the current value
				// and can change EditorValue.
				return this.GetSelectedIndex( true );
			}
			set
			{
				if ( !this.IsInEditMode )
					throw new InvalidOperationException( SR.GetString( "LE_InvalidOperationException_23" ) );

				this.ValueList.SelectedItemIndex = value;
			}
		}

		/// <summary>
		/// Returns the value list's selected index. In the DropDown style, with no filtered drop
		/// down shown, the index is first matched against EditorValue. When syncWithValueList is
		/// true the selection moves to the matching item, so typed text and selection stay
		/// consistent. Checked-item values are lists and are never matched here.
		/// </summary>
		private int GetSelectedIndex( bool syncWithValueList )
		{
			IValueList valueList = this.ValueList;
			if ( valueList == null )
				return -1;

			int selectedIndex = valueList.SelectedItemIndex;
			EmbeddableUIElementBase element = this.ElementBeingEdited;
			EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings( element );

			if ( checkedListSettings == null || checkedListSettings.EditorValueSource != EditorWithComboValueSource.CheckedItems )
			{
				bool isFilteredDropDownVisible = this.AutoCompleteModeInfo.IsFilteredDropDownVisible;
				if ( !isFilteredDropDownVisible && this.DropDownStyle == DropDownStyle.DropDown )
				{
					object editorValue = this.EditorValue;
					int matchingIndex = selectedIndex;
					valueList.GetText( editorValue, ref matchingIndex );

					if ( syncWithValueList && matchingIndex != selectedIndex )
						this.SetSelectedIndex( matchingIndex );

					// When no item matches the value, the editor value is reset to the current
					// edit text. OnTextChanged raises doNotSynchEditorValueInGetSelectedIndex
					// while a data filter converts the text, because that conversion can read
					// SelectedIndex and would otherwise overwrite EditorValue halfway through.
					if ( matchingIndex == -1 && !this.doNotSynchEditorValueInGetSelectedIndex )
						this.EditorValue = this.CurrentEditText;
				}
			}

			return valueList.SelectedItemIndex;
		}

		internal void ClearSelectedIndex( )
		{
			this.SetSelectedIndex( -1 );
		}

		/// <summary>
		/// Changes the selection with events suppressed, so OnSelectedItemChanged raises nothing. A
		/// ValueList takes the index through its own method; for other lists the textbox text and
		/// selection are saved and restored around the change. That path reads CurrentEditText, so
		/// it requires edit mode.
		/// </summary>
		internal void SetSelectedIndex( int value )
		{
			try
			{
				this.suppressEventFiring = true;

				IValueList valueList = this.ValueList;
				ValueList list = valueList as ValueList;
				if ( list != null )
				{
					list.SetSelectedIndex( value );
					return;
				}

				// Preserve the text and selection of the textbox while changing the index.
				string text = this.CurrentEditText;
				EmbeddableTextBox textBox = this.TextBox;
				int selectionStart = textBox.SelectionStart;
				int selectionLength = textBox.SelectionLength;

				valueList.SelectedItemIndex = value;

				textBox.SetTextWithoutFiringValueChangedEvent( text );
				textBox.SelectionStart = selectionStart;
				textBox.SelectionLength = selectionLength;
			}
			finally
			{
				this.suppressEventFiring = false;
			}
		}

		#endregion // SelectedIndex

		#region DrawMode

		/// <summary>
		/// Gets or sets the draw mode of the drop down list.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[LocalizedDescription( "LD_EditorWithCombo_P_DrawMode" )]
		public DrawMode DrawMode
		{
			get
			{
				return this.drawMode;
			}
			set
			{
				if ( this.drawMode != value )
				{
					// Normal is rejected; only the owner-drawn modes are accepted.
					if ( value == System.Windows.Forms.DrawMode.Normal )
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_139" ) );

					this.drawMode = value;
				}
			}
		}

		#endregion // DrawMode

		#region SetFocusToEditControlOnCloseUp

		/// <summary>
		/// Gets or sets whether the edit control receives focus when the drop down closes up.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool SetFocusToEditControlOnCloseUp
		{
			get
			{
				return this.setFocusToEditControlOnCloseUp;
			}
			set
			{
				if ( this.setFocusToEditControlOnCloseUp != value )
					this.setFocusToEditControlOnCloseUp = value;
			}
		}

		#endregion // SetFocusToEditControlOnCloseUp

		#region ScrollBarLook

		/// <summary>
		/// Gets or sets the look of the scroll bars of the drop down. The owner's setting takes precedence while in edit mode.
		/// </summary>
		public UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				// In edit mode, a non-null look from the owner wins over the editor's own look.
				if ( this.IsInEditMode )
				{
					EmbeddableUIElementBase element = this.ElementBeingEdited;
					if ( element != null )
					{
						UltraWinScrollBar.ScrollBarLook ownerLook = element.Owner.GetScrollBarLook( element.OwnerContext );
						if ( ownerLook != null )
							return ownerLook;
					}
				}

				return this.scrollBarLook;
			}
			set
			{
				if ( !object.ReferenceEquals( value, this.scrollBarLook ) )
					this.scrollBarLook = value;
			}
		}

		#endregion // ScrollBarLook

		#region SuppressEventFiring

		/// <summary>
		/// Returns true while the editor suppresses its events.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool SuppressEventFiring
		{
			get
			{
				return this.suppressEventFiring;
			}
		}

		#endregion // SuppressEventFiring

		#region WantsOwnerKeyEvents

		/// <summary>
		/// Returns true if the editor wants the key events of the owner.
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get
			{
				return this.DropDownStyle == DropDownStyle.DropDownList;
			}
		}

		#endregion // WantsOwnerKeyEvents

		#region SupportsDropDown

		/// <summary>
		/// Returns true since the editor supports a drop down.
		/// </summary>
		public override bool SupportsDropDown
		{
			get
			{
				return true;
			}
		}

		#endregion // SupportsDropDown

		#region SupportsSelectableText

		/// <summary>
		/// Returns true if the text of the editor can be selected.
		/// </summary>
		public override bool SupportsSelectableText
		{
			get
			{
				if ( this.DropDownStyle == DropDownStyle.DropDown )
					return true;

				return false;
			}
		}

		#endregion // SupportsSelectableText

		#region LastSelectionChangeCommittedTrigger

		/// <summary>
		/// Gets or sets the trigger used for the next SelectionChangeCommitted notification.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public SelectionChangeCommittedTrigger? LastSelectionChangeCommittedTrigger
		{
			get
			{
				return this.lastSelectionChangeCommittedTrigger;
			}
			set
			{
				this.lastSelectionChangeCommittedTrigger = value;
			}
		}

		#endregion // LastSelectionChangeCommittedTrigger

		#endregion // Properties

		#region Value conversion and validation

		/// <summary>
		/// Converts values between the editor, the display and the owner using the value list.
		/// </summary>
		protected override object GetAutoConvertedDestinationValue( ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// Between editor and display, the value list converts values to item text and text to
			// item values. Without an active list, the owner's list is used.
			if ( direction == ConversionDirection.EditorToDisplay || direction == ConversionDirection.DisplayToEditor )
			{
				isValidConversion = true;

				IValueList valueList = this.ValueList;
				if ( valueList == null )
					valueList = owner.GetValueList( ownerContext );

				if ( valueList != null )
				{
					int selectedIndex = -1;
					object editorContext = null;
					if ( owner != null )
						editorContext = owner.GetEditorContext( ownerContext );

					// An index stored on the owner picks the item. Otherwise, only for the element
					// being edited, SelectedIndex is read, which can sync both the selection and
					// EditorValue.
					if ( editorContext is int && (int)editorContext >= 0 )
						selectedIndex = (int)editorContext;
					else
					{
						EmbeddableUIElementBase element = this.ElementBeingEdited;
						if ( element != null && object.Equals( element.Owner, owner ) && object.Equals( element.OwnerContext, ownerContext ) )
							selectedIndex = this.SelectedIndex;
					}

					if ( direction == ConversionDirection.EditorToDisplay )
						sourceVal = valueList.GetText( sourceVal, ref selectedIndex );
					else
					{
						object originalValue = sourceVal;
						sourceVal = valueList.GetValue( sourceVal != null ? sourceVal.ToString( ) : string.Empty, ref selectedIndex );

						// Text that matches no item falls back to the base conversion of the
						// original text. If the owner requires a selection from the list, the null
						// result is returned instead.
						if ( originalValue != null && sourceVal == null && owner != null && !owner.MustSelectFromList( ownerContext ) )
							return base.GetAutoConvertedDestinationValue( direction, originalValue, destinationType, out isValidConversion, owner, ownerContext );
					}
				}

				return sourceVal;
			}

			if ( owner != null && this.IsValueProvidedByCheckedItems( owner, ownerContext ) )
			{
				EditorCheckedListSettings checkedListSettings = owner.GetCheckedListSettings( ownerContext );
				ICheckedItemList checkedItemList = owner.GetValueList( ownerContext ) as ICheckedItemList;
				object convertedValue = checkedListSettings.ConvertValue( checkedItemList, sourceVal, destinationType, out isValidConversion );
				if ( isValidConversion )
					return convertedValue;
			}

			// A selected item whose value is null is converted to the destination type's
			// representation of null through ValueConstraint and is reported as valid.
			if ( direction == ConversionDirection.EditorToOwner && sourceVal == null && destinationType != null )
			{
				IValueList valueList = this.ValueList;
				if ( valueList == null )
					valueList = owner.GetValueList( ownerContext );

				if ( valueList != null )
				{
					int index = -1;
					object editorContext = null;
					if ( owner != null )
						editorContext = owner.GetEditorContext( ownerContext );

					if ( editorContext is int )
						index = (int)editorContext;

					// An item whose value is null was selected.
					if ( index >= 0 && index < valueList.ItemCount && valueList.GetValue( index ) == null )
					{
						isValidConversion = true;
						return ValueConstraint.ValueToDataValue( null, destinationType, (IFormatProvider)null, (string)null );
					}
				}
			}

			return base.GetAutoConvertedDestinationValue( direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext );
		}

		/// <summary>
		/// Determines whether the destination value is valid with respect to the value list.
		/// </summary>
		protected override bool IsDestinationValueValid( ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message )
		{
			IValueList valueList = this.ValueList;
			message = string.Empty;

			if ( direction == ConversionDirection.EditorToOwner )
			{
				// Null and DBNull are valid for nullable owners before any list check.
				if ( destinationVal == null || destinationVal is DBNull )
				{
					if ( owner.IsNullable( ownerContext ) )
						return true;
				}

				if ( valueList == null )
					return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );

				int selectedIndex = valueList.SelectedItemIndex;

				// When checked items supply the value, only a list, a string or null is accepted.
				if ( this.IsValueProvidedByCheckedItems( ) && valueList is ICheckedItemList && destinationVal != null
					&& !( destinationVal is IList ) && !( destinationVal is string ) )
					return false;

				// When the owner requires a selection from the list, every value must have item
				// text. In checked-items mode, a string is first converted into values through the
				// checked list settings.
				if ( owner.MustSelectFromList( ownerContext ) )
				{
					string text = null;
					IEnumerable<object> values = destinationVal as IEnumerable<object>;

					if ( values == null && destinationVal is string )
					{
						EmbeddableUIElementBase element = owner.GetEditorElement( ownerContext );
						if ( element != null && this.IsValueProvidedByCheckedItems( element ) )
						{
							EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings( element );
							ICheckedItemList checkedItemList = this.GetValueList( element ) as ICheckedItemList;
							if ( checkedListSettings != null && checkedItemList != null )
								values = checkedListSettings.GetValues( checkedItemList, destinationVal ) as IEnumerable<object>;
						}
					}

					if ( this.IsValueProvidedByCheckedItems( ) && values != null )
					{
						foreach ( object value in values )
						{
							text = valueList.GetText( value, ref selectedIndex );
							if ( text == null )
								return false;
						}

						return true;
					}

					text = valueList.GetText( destinationVal, ref selectedIndex );
					return text != null;
				}

				// With EnsureValueIsInList, the display text must map to an item. Text that
				// matches no item is valid only when destinationVal is non-null, its string is
				// empty and the owner is nullable.
				if ( owner.EnsureValueIsInList( ownerContext ) )
				{
					object matchingValue = this.ValueList.GetValue( this.GetDisplayValue( ), ref selectedIndex );
					if ( matchingValue == null )
					{
						if ( destinationVal == null || destinationVal.ToString( ) != string.Empty || !owner.IsNullable( ownerContext ) )
							return false;
					}
				}

				return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
			}

			return base.IsDestinationValueValid( direction, destinationVal, owner, ownerContext, out message );
		}

		#endregion // Value conversion and validation

		#region Embeddable element

		/// <summary>
		/// Returns the type of the embeddable element used by the editor.
		/// </summary>
		public override Type GetEmbeddableElementType( )
		{
			return typeof( EditorWithComboUIElement );
		}

		/// <summary>
		/// Returns the text element of the element being edited.
		/// </summary>
		protected internal override EditorWithTextUIElement EditorWithTextUIElement
		{
			get
			{
				EditorWithTextUIElement element = this.ElementBeingEdited.GetDescendant( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;
				return element;
			}
		}

		/// <summary>
		/// Returns an embeddable element, reusing the previous element when possible.
		/// </summary>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement )
		{
			// The element being edited is always reused. Otherwise, a previous element of exactly
			// this type under the same parent is reused and reinitialized; anything else gets a
			// new element.
			EditorWithComboUIElement comboElement = null;
			if ( previousElement != null && previousElement.GetType( ) == typeof( EditorWithComboUIElement ) )
				comboElement = previousElement as EditorWithComboUIElement;

			if ( previousElement != null && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}

			if ( comboElement != null && comboElement.Parent == parentElement && previousElement is EditorWithComboUIElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}

			return new EditorWithComboUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
		}

		/// <summary>
		/// Returns the size needed by the editor.
		/// </summary>
		protected override Size GetSize( ref EmbeddableEditorBase.EditorSizeInfo sizeInfo )
		{
			if ( sizeInfo.Owner == null )
				return Size.Empty;

			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;

			// Unless Full is set, the width is fixed at idealComboWidth and only the height comes
			// from the content. Padding then counts on both sides, the button adds a scroll-bar
			// width (or the touch element width), some borderless display styles add 2 or 4, and 2
			// more is always added. With padding (1, 1), a 17-pixel scroll bar and no style extra:
			// 121 + 2 + 17 + 2 = 142.
			Size size = this.InternalGetSize( owner, ownerContext, sizeInfo.ValueOnly, sizeInfo.Full, sizeInfo.IncludeBorders, sizeInfo.MaxTextWidth, true, false, sizeInfo.IsToolTip );

			if ( !sizeInfo.Full )
				size.Width = idealComboWidth;

			Size padding = Size.Empty;
			owner.GetPadding( ownerContext, out padding );
			size.Width += padding.Width * 2;
			size.Height += padding.Height * 2;

			if ( sizeInfo.IncludeBorders )
				this.AdjustSizeForOwnerBorders( owner, ownerContext, ref size );

			// Leave room for the drop down button.
			if ( !sizeInfo.ValueOnly )
			{
				if ( !this.AreTouchMetricsEnabled( owner, ownerContext ) )
					size.Width += SystemInformation.VerticalScrollBarWidth;
				else
					size.Width = size.Width + TouchUtilities.GetTouchElementSize( ).Width;
			}

			EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( ownerContext );
			if ( !sizeInfo.IncludeBorders )
			{
				if ( displayStyle == EmbeddableElementDisplayStyle.Office2000 )
				{
					size.Height += 4;
					size.Width += 4;
				}
				else if ( displayStyle == EmbeddableElementDisplayStyle.OfficeXP
					|| displayStyle == EmbeddableElementDisplayStyle.Office2003
					|| displayStyle == EmbeddableElementDisplayStyle.VisualStudio2005
					|| displayStyle == EmbeddableElementDisplayStyle.Office2007
					|| displayStyle == EmbeddableElementDisplayStyle.WindowsVista
					|| displayStyle == EmbeddableElementDisplayStyle.ScenicRibbon
					|| displayStyle == EmbeddableElementDisplayStyle.Office2010
					|| displayStyle == EmbeddableElementDisplayStyle.Office2013 )
				{
					size.Height += 2;
					size.Width += 2;
				}
			}

			size.Width += 2;

			return size;
		}

		#endregion // Embeddable element
		
		#region IValueListOwner region

		#region Control

		System.Windows.Forms.Control IValueListOwner.Control
		{
			get
			{
				if ( this.ElementBeingEdited != null )
					return this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );

				return null;
			}
		}

		#endregion //Control
        
        #region UltraControl

        IUltraControl IValueListOwner.UltraControl
        {
            get
            {
                EmbeddableUIElementBase element = this.ElementBeingEdited;
                ControlUIElementBase controlElement = element != null ? element.ControlElement : null;
                if (null == controlElement)
                    return null;

                return controlElement.UltraControl;
            }
        }

        #endregion //UltraControl

		#region EditControl

		System.Windows.Forms.Control IValueListOwner.EditControl
		{
			get
			{
				return this.TextBox;
			}
		}

		#endregion //EditControl

		#region ImageList
		System.Windows.Forms.ImageList IValueListOwner.ImageList
		{
			get
			{
				if ( this.ElementBeingEdited != null )
					return this.ElementBeingEdited.Owner.GetImageList( this.ElementBeingEdited.OwnerContext );

				return null;
			}
		}
		#endregion //ImageList

		#region IsDropDownList
		bool IValueListOwner.IsDropDownList
		{
			get
			{
				return ( this.ElementBeingEdited != null ) &&
					this.IsDropDownList( this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
			}
		}
		#endregion //IsDropDownList

		#region OnCloseUp

		/// <summary>
		/// Runs when the value list closes its drop down. When the close came from DoCloseUp the
		/// flag is set and CloseUp is not called again; otherwise the editor's own close-up steps
		/// still have to run.
		/// </summary>
		void IValueListOwner.OnCloseUp()
		{
            // The dropdown may have been closed programmatically, in which case it is already closing.
            if (!this.dontProcessIValueListOwnerCloseUp)
                this.CloseUp();

			AutoCompleteInfo autoCompleteInfo = this.AutoCompleteModeInfo;
			// After a filtered suggest drop down closes, the filter is removed and the selection
			// is settled against the typed text.
			if (autoCompleteInfo.IsFilteredDropDownVisible)	
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				EmbeddableEditorOwnerBase owner = element != null ? element.Owner : null;
				object ownerContext = element != null ? element.OwnerContext : null;
				IFilterableValueList filterableValueList = owner != null ? owner.GetValueList(ownerContext) as IFilterableValueList : null;

				if ( filterableValueList != null )
				{
					int selectIndexAfterCommandSource = -1;
					try
					{
						// Remove the filter so all the items are visible again.
						filterableValueList.RemoveFilter( );

						string currentEditText = this.CurrentEditText;
						int selectedIndex = -1;
						// The current selection is kept in two cases. First, when the value's text
						// and index already match the typed text. Second, when the selected item's
						// text equals the typed text and the drop down did not close because of an
						// exact match or an empty filter.
						if ( this.IsValid )
						{
							int current = this.SelectedIndex;
							// GetText fills selectedIndex with the index of the item holding
							// Value, or leaves it at -1 when no item does.
							string currentText = filterableValueList.GetText( this.Value, ref selectedIndex );

							if ( string.Equals( currentText, currentEditText, StringComparison.InvariantCultureIgnoreCase )
								&& selectedIndex == current )  
								return;

							selectedIndex = -1;
							if ( current >= 0 && !autoCompleteInfo.IsDropDownClosingByExactMatch && !autoCompleteInfo.IsDropDownClosingByNoFilteredItems )
							{
								string selectedText = filterableValueList.GetText( current );
								if ( !string.IsNullOrEmpty( selectedText ) && string.Equals( currentEditText, selectedText, StringComparison.InvariantCultureIgnoreCase ) )
									return;
							}
						}

						// Otherwise the item whose text exactly matches the edit text is selected.
						// The index is -1 when none matches, which clears the selection.
						selectedIndex = Infragistics.Win.ValueList.GetIndexOfExactMatch( filterableValueList, currentEditText );
						selectIndexAfterCommandSource = selectedIndex;
					}
					finally
					{
						// Cleared on every path. The early returns above reach this too, and they
						// skip OnSuggestModeCloseUp.
						autoCompleteInfo.IsFilteredDropDownVisible = false;
					}

					// Keeps SelectAllTextBoxText from selecting the whole text while the selection
					// is reset, so the caret stays at the end of what the user typed.
					autoCompleteInfo.DontSelectAllText = true;
					try
					{
						this.OnSuggestModeCloseUp(filterableValueList, selectIndexAfterCommandSource);
					}
					finally
					{
						autoCompleteInfo.DontSelectAllText = false;
					}
				}
			}
		}
		#endregion //OnCloseUp

		#region OnSelectedItemChanged
		/// <summary>
		/// Called by the value list whenever its selection changes. Changes made while DoDropDown
		/// opens the list are ignored. Otherwise it copies the selected item's value into
		/// EditorValue, updates the textbox, stores the index on the owner, and raises ValueChanged
		/// and SelectionChanged.
		/// </summary>
		void IValueListOwner.OnSelectedItemChanged()
		{
			// If the drop down is opening we want to ignore this notification
			if(isDroppingDown)
				return;

			if (this.IsInEditMode == false)
				return;

			bool isValueProvidedByCheckedItems = this.IsValueProvidedByCheckedItems( );
			AutoCompleteInfo autoComplete = this.AutoCompleteModeInfo;
            object oldEditorValue = this.EditorValue;
            bool raiseValueChanged = true;

			if ( false == isValueProvidedByCheckedItems )
			{
				// This ensures that outside changes are properly
				// reflected in the combo's EditorValue
				if ( this.ValueList.SelectedItemIndex == -1 )
					this.EditorValue = null;
				else
					this.EditorValue = this.ValueList.GetValue( this.ValueList.SelectedItemIndex );

				// In suggest mode, ValueChanged is raised only for a real change of value, and
				// never for the internal clearing that starts a suggestion.
				if ( autoComplete.IsSuggestMode )
					raiseValueChanged = !autoComplete.IsClearingSelectedIndexToBeginSuggestMode
						&& !object.Equals( oldEditorValue, this.EditorValue );
            }

			// Remembered so Enter can fall back to it when no drop down row is highlighted.
			this.lastSelectedItemIndex = this.ValueList.SelectedItemIndex;

			// Set the selected index back on the owner so it can reinitialize
			// check states of the checked items and such.
			// 
			if ( null != this.ElementBeingEdited && -1 != this.lastSelectedItemIndex )
				this.ElementBeingEdited.Owner.SetEditorContext( this.ElementBeingEdited.OwnerContext, this.lastSelectedItemIndex );

            // Notify accessibility clients that the selected item has changed.
            // 
            if (null != this.ElementBeingEdited)
                this.ElementBeingEdited.Owner.AccessibilityNotifyClients(this.ElementBeingEdited.OwnerContext, System.Windows.Forms.AccessibleEvents.Selection);

			// Only the DropDown style has a textbox to update. Checked-item values keep the text
			// built from the checked items.
			if ( this.DropDownStyle == DropDownStyle.DropDown )
			{
				if ( false == isValueProvidedByCheckedItems )
				{
					// Update the text box's content with the selected item
					//
					this.UpdateTextBoxContents();
				}
				
				// The selected item changed so we need to apply the item's
				// appearance to the textbox.
				//
				this.TextBox.ApplyAppearance( );
				
				if ( false == isValueProvidedByCheckedItems )
				{
					// Select all the text in the text box.
					// This will keep the auto-suggest behavior intact.
					//
					this.SelectAllTextBoxText();
				}
			}

            if (null != this.ElementBeingEdited)
				this.ElementBeingEdited.DirtyChildElements();
            
            if ( false == this.suppressEventFiring )
            {
                if ( false == isValueProvidedByCheckedItems && raiseValueChanged )
                    this.RaiseValueChangedEvent();

				// RaiseValueChangedEvent can run handlers that end edit mode, in which case
				// SelectionChanged is skipped.
				if ( IsInEditMode == false )
					return;

                // While auto-complete processes typed text, SelectionChanged is held back, except
                // for the exact single match it selects deliberately.
                if (!autoComplete.IsProcessingTextChanged || autoComplete.IsDropDownClosingByExactMatch)
                    this.RaiseSelectionChangedEvent();
			}
		}
		#endregion //OnSelectedItemChanged

		#region OnSelectionChangeCommitted
		/// <summary>
		/// Used by the value list to notify its owner that it's selection change has been committed.
		/// </summary>
		void IValueListOwner.OnSelectionChangeCommitted()
		{
			// Commits the current selection. Unless checked items supply the value, EditorValue
			// takes the selected item's value, or null for -1. The index is then stored on the
			// owner.
			bool isValueProvidedByCheckedItems = this.IsValueProvidedByCheckedItems( );
			if ( false == isValueProvidedByCheckedItems )
			{
				if ( this.ValueList.SelectedItemIndex == -1 )
					this.EditorValue = null;
				else
					this.EditorValue = this.ValueList.GetValue( this.ValueList.SelectedItemIndex );
			}

			if ( null != this.ElementBeingEdited && this.ValueList.SelectedItemIndex != -1 )
				this.ElementBeingEdited.Owner.SetEditorContext( this.ElementBeingEdited.OwnerContext, this.ValueList.SelectedItemIndex );

			if ( this.DropDownStyle == DropDownStyle.DropDown )
			{
				// Update the text box's content with the selected item
				//
				if ( false == this.IsValueProvidedByCheckedItems( ) )
					this.UpdateTextBoxContents();

				// Select all the text in the text box.
				// This will keep the auto-suggest behavior intact.
				//
				this.SelectAllTextBoxText();
			}

			// Use the last trigger provided rather than just assuming the mouse click.
			// 
			if ( autoCompleteModeInfo == null || !autoCompleteModeInfo.IsClearingSelectedIndexToBeginSuggestMode )
			{
				// A trigger set by the caller, such as EnterKey, is used once and then cleared;
				// without one, the commit is reported as a mouse click. No commit is reported for
				// the clearing that begins suggest mode.
				if ( !this.lastSelectionChangeCommittedTrigger.HasValue )
					this.lastSelectionChangeCommittedTrigger = SelectionChangeCommittedTrigger.MouseClick;

				this.OnSelectionChangeCommitted( new SelectionChangeCommittedEventArgs( this.lastSelectionChangeCommittedTrigger.Value ) );
				this.lastSelectionChangeCommittedTrigger = null;
			}

            if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements();
		}
		#endregion //OnSelectionChangeCommitted

		#region ScrollBarLook
		UltraWinScrollBar.ScrollBarLook IValueListOwner.ScrollBarLook
		{
			get
			{
				return this.ScrollBarLook;
			}
		}
		#endregion //ScrollBarLook

		#region ScrollBarViewStyle
		UltraWinScrollBar.ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get
			{
				EmbeddableUIElementBase element = this.ElementBeingEdited;
				if ( element != null )
					return element.Owner.GetScrollBarViewStyle( element.OwnerContext );

				return UltraWinScrollBar.ScrollBarViewStyle.Default;
			}
		}
		#endregion //ScrollBarViewStyle

		#region SizeOfImages
		System.Drawing.Size IValueListOwner.SizeOfImages
		{
			get
			{
				if ( this.ElementBeingEdited != null )
				{
					Size size;
					// 16 by 16 when the owner gives no size or nothing is being edited.
					if ( this.ElementBeingEdited.Owner.GetSizeOfImages( this.ElementBeingEdited.OwnerContext, out size ) )
						return size;
					else
						return new System.Drawing.Size( 16, 16 );
				}

				return new System.Drawing.Size( 16, 16 );
			}
		}
		#endregion //SizeOfImages

        #region ResolveValueListAppearance

        void IValueListOwner.ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps)
        {
            EmbeddableUIElementBase element = this.ElementBeingEdited;

            if (element == null)
                return;

            EmbeddableEditorOwnerBase owner = element.Owner;
            object ownerContext = element.OwnerContext;

            ResolutionOrderInfo resolutionOrderInfo;
            // Resolution order: the style role settings that come before the control, then the
            // owner's own drop down appearance, then the role settings that come after. Built-in
            // defaults apply only when the owner resolved nothing.
            UIRole role = StyleUtilities.GetRole(owner, ownerContext, "ComboValueListDropDown", out resolutionOrderInfo);

            // Resolve the role before the control information
            StyleUtilities.ResolveAppearance(true, resolutionOrderInfo, role, ref appData, ref requestedProps, RoleState.Normal);

            bool haveResolvedAppearanceData = resolutionOrderInfo.UseControlInfo && owner.ResolveAppearance(ownerContext, ref appData, ref requestedProps, EmbeddableEditorArea.DropDown, element.IsHotTracking);

            // Resolve the role after the control information
            StyleUtilities.ResolveAppearance(false, resolutionOrderInfo, role, ref appData, ref requestedProps, RoleState.Normal);

            if (!haveResolvedAppearanceData)
                this.ResolveRemainingDefaults(ref appData, requestedProps);

            this.ResolveAppearanceUltimateDefaults(ref appData, ref requestedProps);
        }

        /// <summary>
        /// Resolves the last defaults of the value list appearance. Derived editors may override this.
        /// </summary>
        protected internal virtual void ResolveAppearanceUltimateDefaults(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        { 
        }

        /// <summary>
        /// Resolves the value list appearance. Derived editors may override this.
        /// </summary>
        protected internal virtual void InternalResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps)
        {
        }

        #endregion //ResolveValueListAppearance

        #region ValueLists
        ValueListsCollection IValueListOwner.ValueLists
		{
			get
			{
				if ( this.ElementBeingEdited != null )
					return this.ElementBeingEdited.Owner.GetValueListsCollection( this.ElementBeingEdited.OwnerContext );

				return null;
			}
		}
		#endregion //ValueLists

        #region OnListGotFocus
        void IValueListOwner.OnListGotFocus()
		{
			if ( this.DropDownStyle == DropDownStyle.DropDown )
			{
                // Once the list has focus, leaving the textbox notifies the owner again.
                this.TextBox.DisableOwnerOnLeaveNotification = false;
			}
		}
		#endregion //OnListGotFocus

        #region DisplayStyle

        EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
        {
            get
            {
                if (this.ElementBeingEdited != null)
                    return this.ElementBeingEdited.Owner.GetDisplayStyle(this.ElementBeingEdited.OwnerContext);

                return EmbeddableElementDisplayStyle.Default;
            }
        }

        #endregion //DisplayStyle

		/// <summary>
		/// Fires the SelectionChangeCommitted event.
		/// </summary>
		protected internal virtual void OnSelectionChangeCommitted( System.EventArgs e )
		{
			if ( this.SelectionChangeCommitted != null )
				this.SelectionChangeCommitted( this, e );
		}
		#endregion //IValueListOwner region

		#region IMRUListProvider Members

		bool IMRUListProvider.SupportsMRUList
		{
			get
			{
				// Return false for any of the 'Suggest' AutoCompleteMode values.
				// This way the MRU list doesn't get into the picture at all.
				// 
				if ( this.IsInEditMode )
				{
                    EmbeddableUIElementBase element = this.ElementBeingEdited;
                    EmbeddableEditorOwnerBase owner = element != null ? element.Owner : null;
                    object ownerContext = element != null ? element.OwnerContext : null;
                    AutoCompleteMode autoCompleteMode = owner != null ? owner.GetAutoCompleteMode(ownerContext) : AutoCompleteMode.Default;

					if ( autoCompleteMode == AutoCompleteMode.Suggest || autoCompleteMode == AutoCompleteMode.SuggestAppend )
						return false;
				}

				return this.HasMRUList;
			}
		}

		System.Collections.ArrayList IMRUListProvider.MRUList
		{
			get
			{
				return this.InternalMRUList;
			}
		}

		int IMRUListProvider.MaxItems
		{
			get
			{
				return this.MaxMRUItems;
			}
		}

		/// <summary>
		/// Moves the committed value to the front of the MRU list, dropping any earlier copy, and
		/// removes the oldest entry once the list exceeds MaxMRUItems. With MaxMRUItems 3 and [B,
		/// C, D], committing A gives [A, B, C], and committing C gives [C, B, D].
		/// </summary>
		void IMRUListProvider.OnSelectionChangeCommitted( ValueListItem item )
		{
			if (this.InternalMRUList.Contains(item.DataValue))
				this.InternalMRUList.Remove(item.DataValue);
			
			this.InternalMRUList.Insert(0, item.DataValue);

			if (this.InternalMRUList.Count > this.MaxMRUItems)
			{
				this.InternalMRUList.RemoveAt(this.InternalMRUList.Count-1);
			}		

			ValueList valueList = this.ValueList as ValueList;
			if ( valueList != null )
				valueList.forceLoadCombo = true;
		}

		#endregion

		#region UseAppearance
        /// <summary>
        /// Resolves appearance.
        /// </summary>
        /// <param name="appearance">Appearance.</param>
        /// <param name="requestedProps">Requested properties.</param>
        internal void ResolveRemainingDefaults( ref AppearanceData appearance, AppearancePropFlags requestedProps )
		{
			// Fills only properties that were requested and not yet set. requestedProps is passed
			// by value, so the cleared flags don't reach the caller.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
			{
				appearance.BackColor2 = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled	) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled2) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled2 ) )
			{
				appearance.BackColorDisabled2 = SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled2;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.InactiveCaptionText;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
                IValueListOwner valueListOwner = this;
                switch (valueListOwner.DisplayStyle)
                {
                    case EmbeddableElementDisplayStyle.Office2007:
                        appearance.BorderColor = Office2007ColorTable.Colors.PopupMenuBorder;
                        break;
                    case EmbeddableElementDisplayStyle.ScenicRibbon:
                        appearance.BorderColor = ScenicRibbonColorTable.Colors.PopupMenuBorder;
                        break;
                    case EmbeddableElementDisplayStyle.Office2010:
                        appearance.BorderColor = Office2010ColorTable.Colors.PopupMenuBorder;
                        break;
                    case EmbeddableElementDisplayStyle.Office2013:
                        appearance.BorderColor = Office2013ColorTable.Colors.PopupMenuBorder;
                        break;
                    default:
				        appearance.BorderColor = SystemColors.WindowText;
                        break;
                }

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}
		#endregion

		#region IEmbeddableEditor implementation

		#region CanFocus
		/// <summary>
		/// Gets a value indicating whether the editor can focus.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				// DropDownList has no focusable textbox.
				if ( this.DropDownStyle == DropDownStyle.DropDownList )
					return false;

				return true;
			}
		}
		#endregion //CanFocus

		#region Focused
		/// <summary>
		/// Gets a value indicating whether the editor has focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				if ( !this.IsInEditMode )
					return false;

				if ( this.DropDownStyle == DropDownStyle.DropDownList )
					return false;

				// The editor is considered focused if the drop down of its value list has focus.
				//
				ValueList valueList = this.ValueList as ValueList;
				// A value list drop down owned by this editor that has focus counts as the editor
				// being focused.
				if ( valueList != null && valueList.Owner == this && valueList.IsDropDownComboFocused )
					return true;

				return this.TextBox.Focused;
			}
		}
		#endregion Focused

		#region Focus
		/// <summary>
		/// Attempts to set focus to the editor.
		/// </summary>
		public override bool Focus()
		{
			if ( !this.IsInEditMode )
				return false;

			if ( this.DropDownStyle == DropDownStyle.DropDownList )
				return false;

			return this.TextBox.SetFocusWithValidation();
		}
		#endregion Focus

		#region OnOwnerKeyDown
		/// <summary>
		/// Called by the owner when it processes a keyboard event
		/// </summary>
		/// <param name="e">KeyEvent args that provide modifier and key information</param>
		protected override void OnOwnerKeyDown( KeyEventArgs e )
		{
			if ( !this.IsInEditMode )
				return;

			// Routed through the listener, so lastKeyDown is recorded for owner keys as well.
			IEmbeddableTextBoxListener iListener = this;

			iListener.OnKeyDown(e);
		}
		#endregion OnOwnerKeyDown

        #region OnOwnerKeyPress
        /// <summary>
		/// Called by the owner when it processes a keyboard event
		/// </summary>
		/// <param name="e">KeyPress event args that provide the associated character</param>
		protected override void OnOwnerKeyPress(KeyPressEventArgs e)
		{
			if ( !this.IsInEditMode )
				return;

            if ( null != this.DataFilter )
            {
                bool tmpBool;
                // The conversion result is discarded; the call is made before dfCache.CanHandle is
                // read below.
                this.GetDataFilteredDestinationValue( ConversionDirection.DisplayToEditor, out tmpBool, 
                    this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext );
            }

            // If the DataFilter handles the display to editor conversion, there is nothing more to do.
            //
            if ( null != this.DataFilter && this.dfCache.CanHandle[ (int) ConversionDirection.DisplayToEditor ] == DefaultableBoolean.True )
                return;
            
            // Perform a keyboard search when the user types in edit mode.
            //
			if ( this.DropDownStyle == DropDownStyle.DropDownList &&
                null != this.ElementBeingEdited )
			{
                EmbeddableUIElementBase elem = this.ElementBeingEdited;
                
                bool readOnly = elem.Owner.IsReadOnly( elem.OwnerContext );
				if ( ! readOnly )
				{
					bool processedAlpahNum = false;

					// With AutoEdit, the key extends a multi-character search. Without it, each
					// key jumps to the next item that starts with that character.
					if ( this.ElementBeingEdited.Owner.GetAutoEdit( this.ElementBeingEdited.OwnerContext ) )
					{
						processedAlpahNum = this.PerformKeyboardSearch( e.KeyChar );
					}
					else
					{
						processedAlpahNum = this.ProcessAlphaNumericChar( e.KeyChar );
					}

                    // With the list closed, a successful search commits at once. With it open, the
                    // commit waits for Enter or close-up.
                    if ( processedAlpahNum && ! this.IsDroppedDown )
						this.OnSelectionChangeCommitted( new SelectionChangeCommittedEventArgs( SelectionChangeCommittedTrigger.EnterKey ) );
				}
			}
		}
        #endregion OnOwnerKeyPress

        #region OnOwnerKeyUp
        /// <summary>
		/// Called by the owner when it processes a keyboard event
		/// </summary>
		/// <param name="e">KeyEvent args that provide modifier and key information</param>
		protected override void OnOwnerKeyUp( KeyEventArgs e )
		{
			if ( !this.IsInEditMode )
				return;
		}
		#endregion OnOwnerKeyUp

		#region IsInputKey
		/// <summary>
		/// Determines whether a specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
        /// <param name="keyData"><see cref="System.Windows.Forms.Keys"/> object that represents the key to examine the input key.</param>
		public override bool IsInputKey( Keys keyData )
		{
			if ( !this.IsInEditMode )
				return false;

			// Keys claimed from the owner: Up, Down and F4 always; Alt+Up and Alt+Down to toggle
			// the list; Page Up and Page Down.
			if ( Keys.Up == keyData || Keys.Down == keyData || Keys.F4 == keyData )
				return true;

            // Alt+Up and Alt+Down toggle the dropdown.
            //
            if ( ( Keys.Alt | Keys.Up ) == keyData || ( Keys.Alt | Keys.Down ) == keyData )
                return true;

			if ( Keys.Prior == keyData || Keys.Next == keyData )
				return true;

			// DropDownList also claims Home and End, plus Left and Right below, and it refuses
			// every other key instead of asking the base.
			if ( this.DropDownStyle == DropDownStyle.DropDownList )
			{
				if ( Keys.Home == keyData || Keys.End == keyData )
					return true;
			}

            // Handle the Return or Escape keys while dropped down to prevent the owner's
            // own handling of these keys.
            //
            if (Keys.Return == keyData || Keys.Escape == keyData || Keys.Home == keyData || Keys.End == keyData )
            {
                // Return, Escape, Home and End are claimed only while the list is open.
                if ( this.IsDroppedDown )
                    return true;
            }

			if ( this.DropDownStyle == DropDownStyle.DropDownList )
			{
				if ( this.IsDroppedDown )
				{
					if ( Keys.Right == keyData || Keys.Left == keyData )
						return true;

					// Also handle the spacebar so the user can toggle the check boxes
					// of the items in the list when the dropdown is open.
					//
					if ( this.IsValueProvidedByCheckedItems( ) && Keys.Space == keyData )
						return true;
				}
			}
			
			// When we are in this mode, both the right and left arrow keys
			// are handled also.
			//
			if ( this.DropDownStyle == DropDownStyle.DropDownList )
			{
				if ( Keys.Right == keyData || Keys.Left == keyData )
					return true;

				return false;
			}

			return base.IsInputKey( keyData );
		}
		#endregion IsInputKey

		#endregion IEmbeddableEditor implementation

		private bool ApplyDataFilter( EmbeddableUIElementBase element, string ownerNullText, bool isInEditMode, bool allowInvalidConversion, 
            object elementValue, out string text )
		{
			text = null;
			bool valid = false;
            object dataFilteredValue = null;
			if ( this.DataFilter != null )
                dataFilteredValue = this.GetDataFilteredDestinationValue( elementValue, ConversionDirection.EditorToDisplay, out valid,
                    element.Owner, element.OwnerContext );
       
			// Returns true whenever the data filter handles editor-to-display conversion, whatever
			// text results; false lets the caller use the value list. An invalid conversion gives
			// the edit text while editing and the null text otherwise, or null when invalid
			// results aren't allowed.
			if ( this.DataFilter != null && this.dfCache.CanHandle[ (int)ConversionDirection.EditorToDisplay ] == DefaultableBoolean.True )
			{
				if ( valid )
					text = dataFilteredValue as string;
				else if ( allowInvalidConversion )
				{
					if ( isInEditMode )
						text = this.CurrentEditText;
					else
						text = ownerNullText;
				}
				else
					text = null;

				return true;
			}

			return false;
		}

		private object GetElementValue( EmbeddableUIElementBase element )
		{
			if ( element == null )
				return null;

			// The editing element shows EditorValue; any other element shows the owner's value
			// converted through the data filter.
			if ( element.IsInEditMode )
				return this.EditorValue;
			
			return element.Editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, 
				element.Owner, element.OwnerContext );
		}

		/// <summary>
		/// Returns the string to draw in the specified element.
		/// </summary>
		/// <param name="element">Element for which the string is requested</param>
		/// <param name="ignorePasswordChar">If false, the password character is applied.</param>
		/// <returns>Text to draw in the specified element.</returns>
        /// <remarks>
        /// <para class="body">Returns String.Empty if the <see cref="EmbeddableEditorBase"/>
        /// could not return text to be displayed in the specified element.</para>
        /// </remarks>
		protected internal override string GetElementText(EmbeddableUIElementBase element, bool ignorePasswordChar)
		{
            // Builds the display text from the value list. Checked items are joined with the list
            // separator, or replaced by the owner's null text when none is checked. A data filter
            // that handles editor-to-display output overrides the value list text.
            if ( null == element )
				return String.Empty;

			EditorWithCombo editor = element.Editor as EditorWithCombo;
			if ( null == editor )
				return string.Empty;

            if ( null == this.GetValueList( element ) )
                return base.GetElementText( element, ignorePasswordChar );

			string filteredText = null;

			if ( this.IsValueProvidedByCheckedItems( element ) )
			{
				EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings( element );
				ICheckedItemList checkedItemList = this.GetValueList( element ) as ICheckedItemList;
				if ( checkedItemList != null )
				{
					EmbeddableEditorOwnerBase owner = element.Owner;
					object ownerContext = element.OwnerContext;
					IList checkedValues = this.GetCheckedItemListValues( checkedItemList, checkedListSettings, element );

					string dataFilteredText = null;
					if ( this.ApplyDataFilter( element, null, false, false, this.GetElementValue( element ), out dataFilteredText ) )
						return dataFilteredText;

					string nullText = null;
					if ( owner != null )
					{
						if ( checkedValues == null || checkedValues.Count == 0 )
						{
							owner.GetNullText( ownerContext, out nullText );
							nullText = !string.IsNullOrEmpty( nullText ) ? nullText : string.Empty;
						}
					}

					if ( string.IsNullOrEmpty( nullText ) )
						return checkedItemList.GetText( checkedValues, checkedListSettings.ListSeparatorResolved );

					return nullText;
				}
			}

			DropDownStyle style = DropDownStyle.DropDown;
			if ( this.IsDropDownList( element.Owner, element.OwnerContext ) )
				style = DropDownStyle.DropDownList;

			bool editable = ( element != null ) && ( element == this.ElementBeingEdited );

			object val	= this.GetElementValue( element );
			string text;
			string ownerNullText = string.Empty;
			element.Owner.GetNullText( element.OwnerContext, out ownerNullText );
			IValueList valueList = this.GetValueList( element );
			if ( valueList == null )
				return string.Empty;

			int newSelectedItemIndex = -1;
			bool selectionIndexFromOwner = false;
			// The item index comes from the value list only while this element is being edited and
			// edit mode has been fully entered; otherwise it comes from the owner's stored editor
			// context.
			if ( this.IsInEditMode && element == this.ElementBeingEdited && ! this.IsEnteringEditMode )
			{
				newSelectedItemIndex = valueList.SelectedItemIndex;
			}
			else
			{
				object selectionIndexFromOwnerObj = element.Owner.GetEditorContext(element.OwnerContext);

				if ( selectionIndexFromOwnerObj is int )
				{
					newSelectedItemIndex = (int)selectionIndexFromOwnerObj;
					selectionIndexFromOwner = true;
				}
			}

            if ( newSelectedItemIndex > -1 && newSelectedItemIndex < valueList.ItemCount )
            {
                object itemValue = valueList.GetValue( newSelectedItemIndex );
                // When the remembered item holds the value, its own text is used, so among items
                // that share a value the remembered one is shown.
                if ( null != val && val.Equals( itemValue ) )
                    text = valueList.GetText( newSelectedItemIndex );
                else
                    text = valueList.GetText( val, ref newSelectedItemIndex );
            }
            else
            {
                // A stored index past the end of the list is discarded before matching by value.
                if ( newSelectedItemIndex > valueList.ItemCount - 1 )
                    newSelectedItemIndex = -1;
                text = valueList.GetText( val, ref newSelectedItemIndex );
            }

            // Store the matching index on the owner so the value list reflects it when activated.
            //
            if ( newSelectedItemIndex > -1 || selectionIndexFromOwner )
               element.Owner.SetEditorContext( element.OwnerContext, newSelectedItemIndex );

			if ( ApplyDataFilter( element, ownerNullText, editable, true, val, out filteredText ) )
				return filteredText;

			// In the DropDown style, a value that no item matches is shown as formatted text. The
			// format string is applied outside edit mode, or while editing when the editor applies
			// it then.
			if ( text == null && style == DropDownStyle.DropDown )
			{	
				bool isInEditMode = !editable || this.AppliesFormatStringWhenInEditMode;
				text = this.DataValueToText( val, element.Owner, element.OwnerContext, isInEditMode);
			}
			
			if ( text != null )
			{
				if ( !ignorePasswordChar )
				{
					if ( EditorWithText.ApplyPasswordChar( element, ref text ) )
						return text;
				}

				EditorWithText.ApplyCharacterCasing( element, ref text );

				return text;
			}

			// The value list was unable to convert the value to display text.
			//
			if ( element.Owner.MustDisplayFromList( element.OwnerContext ) )
				return ownerNullText;
			else
				return this.DataValueToText( val, element.Owner, element.OwnerContext );
		}

        /// <summary>
        /// Displays the textbox unless the drop down style is DropDownList.
        /// </summary>
        protected internal override void DisplayTextBox()
        {
            // DropDownList edits without a textbox.
            if (DropDownStyle == DropDownStyle.DropDownList)
                return;

            base.DisplayTextBox();
        }

        #region ApplyDefaultButtonAppearance

        internal static void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
			// Same rule as ResolveRemainingDefaults, but the flags are cleared for the caller
			// through ref.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appData.BackColor = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appData.ForeColor = System.Drawing.SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appData.BackColorDisabled = System.Drawing.SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 && !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appData.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColorDisabled;
			}
		}
        #endregion // ApplyDefaultButtonAppearance

        #region Clone/InitializeFrom methods

        #region ICloneable.Clone
        object ICloneable.Clone( )
        {
            EditorWithCombo clone = new EditorWithCombo( );
            clone.InitializeFrom( this );
            return clone;
        }
        #endregion // ICloneable.Clone

        #region InitializeFrom

        /// <summary>
        ///  Initializes properties of this instance from the the specified <paramref name="source"/>.
        /// </summary>
        /// <param name="source">Source to initialize properties of this instance from.</param>
        protected override void InitializeFrom( EmbeddableEditorBase source )
        {
            base.InitializeFrom( source );

            EditorWithCombo comboSource = source as EditorWithCombo;

            if ( null != comboSource )
            {
                this.buttonAlignment = comboSource.buttonAlignment;
                this.buttonDisplayStyle = comboSource.buttonDisplayStyle;
                this.drawMode = comboSource.drawMode;
                this.hasMRUList = comboSource.hasMRUList;
                this.maxMRUItems = comboSource.maxMRUItems;
                // Assigns the same ArrayList instance, so the clone and the source share MRU
                // entries until one of them replaces its list.
                this.mruList = comboSource.mruList;
                this.autoCompleteIgnoreDiacritics = comboSource.autoCompleteIgnoreDiacritics;
            }
        }
        #endregion // InitializeFrom

        #region GetValueListItemDisplayTextFromDataValue

		/// <summary>
		/// Returns null when the caller should fall back to the owner's DataValueToText. Returns an
		/// empty string when the list hides text, or when the value must be both chosen and shown
		/// from the list.
		/// </summary>
		internal static string GetValueListItemDisplayTextFromDataValue( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool isInEditMode )
		{
			if ( null == owner )
				return null;

			IValueList valueList = owner.GetValueList( ownerContext );
			if ( null == valueList )
				return null;

			EditorCheckedListSettings checkedListSettings = owner.GetCheckedListSettings( ownerContext );
			if ( null != checkedListSettings && EditorWithComboValueSource.CheckedItems == checkedListSettings.EditorValueSource )
			{
				ICheckedItemList checkedList = valueList as ICheckedItemList;
				if ( null != checkedList )
					return EditorWithCombo.GetCheckedItemListText(
                        checkedListSettings, checkedList, valueToConvert, checkedListSettings.ListSeparatorResolved );
			}

			if ( false == valueList.ShouldDisplayText )
				return string.Empty;

			int selectedIndex = -1;
			if ( isInEditMode )
				selectedIndex = valueList.SelectedItemIndex;
			else
			{
				object selectionIndexFromOwnerObj = owner.GetEditorContext(ownerContext);

				if ( selectionIndexFromOwnerObj is int )
					selectedIndex = (int)selectionIndexFromOwnerObj;
			}

			string valueToReturn = valueList.GetText( valueToConvert, ref selectedIndex );

			// The found index is stored back on the owner, so later calls resolve to the same
			// item.
			if ( selectedIndex > -1 )
				owner.SetEditorContext( ownerContext, selectedIndex );

			if ( valueToReturn != null )
				return valueToReturn;

			if ( owner.MustSelectFromList( ownerContext ) &&
				owner.MustDisplayFromList( ownerContext ) )
			{
				return string.Empty;
			}
			
			// otherwise fall into the owner's DataValueToText method
			return null;
		}
		#endregion // GetValueListItemDisplayTextFromDataValue

		#endregion // Clone/InitializeFrom methods

        #region Clone

        /// <summary>
        /// Creates a copy of this editor with the specified default owner.
        /// </summary>
        /// <param name="defaultOwner">The default owner of the copy.</param>
        /// <returns>The new editor.</returns>
		public override EmbeddableEditorBase Clone( EmbeddableEditorOwnerBase defaultOwner )
		{
			EditorWithCombo clone = new EditorWithCombo( defaultOwner );
			clone.InitializeFrom( this );
			return clone;
        }
        #endregion //Clone

		#region Protected methods/properties

        #region ResetValueListOnExitEditMode

		/// <summary>
		/// Determines whether the <see cref="IValueList"/> object gets reset when the editor exits edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is used by the <see cref="OnBeforeExitEditMode"/> method.</p>
		/// </remarks>
		protected virtual bool ResetValueListOnExitEditMode
		{
			get
			{
				return true;
			}
		}
		#endregion // ResetValueListOnExitEditMode

        #region OnTextBoxMouseWheel
        /// <summary>
		/// Called when the textbox receives a WM_MOUSEWHEEL message.
		/// </summary>
		/// <param name="e">Event arguments.</param>
		protected virtual void OnTextBoxMouseWheel( MouseEventArgs e )
		{
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            EmbeddableEditorOwnerBase owner = element.Owner;
            object ownerContext = element.OwnerContext;

			bool isReadOnly = owner.IsReadOnly( ownerContext );
			bool isDisabled = !owner.IsEnabled( ownerContext );
			// Acts only in edit mode, with a list, for an enabled and writable owner. An already
			// handled wheel event is left alone; with the list closed, the event is marked handled
			// before the selection moves.
			if ( this.IsInEditMode && this.ValueList != null
				&& !isReadOnly && !isDisabled )
			{
				if ( ! this.IsDroppedDown )
				{
					HandledMouseEventArgs handledMouseEventArgs = e as HandledMouseEventArgs;

					if (handledMouseEventArgs != null)
					{
						if (handledMouseEventArgs.Handled)
							return;

						handledMouseEventArgs.Handled = true;
					}

					this.ValueList.MoveNextItemPreviousItem( e.Delta > 0 );
				}
				else
				{
					ValueList vl = this.ValueList as ValueList;
					if ( vl != null )
						vl.ProcessOnMouseWheel( e );
				}
			}
		}
        #endregion //OnTextBoxMouseWheel

        #region InternalValueList

		/// <summary>
		/// Returns the internal value list of the editor. Derived editors may override this.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public virtual ValueList InternalValueList
		{
			get
			{
				return null;
			}
		}

        #endregion // InternalValueList

        #region AccessibleObject
		
		/// <summary>
		/// Gets the AccessibleObject of this element. This element only implements IAccessible.
		/// </summary>
		public override AccessibleObject CreateAccessibilityInstance( AccessibleObject parent, 
			EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			return new EditorWithComboAccessibleObject( parent, this, owner, ownerContext ).AccessibleObject;
		}

        #endregion // AccessibleObject

        #region ShouldDisplayTextElement
        /// <summary>
		/// Returns true if the <see cref="Infragistics.Win.EmbeddableUIElementBase.TextAreaUIElement"/> should be displayed
		/// </summary>
        /// <param name="owner">Embedding editor owner.</param>
        /// <param name="ownerContext">Context for the embedding editor owner.</param>
		protected internal override bool ShouldDisplayTextElement( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			IValueList valueList = null;

			if ( this.IsInEditMode )
				valueList = this.ValueList;
			else
			{
				if ( owner == null )
					valueList = null;
				else
					valueList = owner.GetValueList( ownerContext );
			}

			// Without a list, the text element is shown.
			if ( valueList == null )
				return true;
			return valueList.ShouldDisplayText;
		}
        #endregion // ShouldDisplayTextElement

        #region IsDropDownList
        /// <summary>
		/// Returns true if this control must select a value from the value list
		/// </summary>
        /// <param name="owner">Embedding editor owner.</param>
        /// <param name="ownerContext">Context for the embedding editor owner.</param>
		protected internal override bool IsDropDownList( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// A null owner is never a drop down list.
			return owner != null && owner.MustSelectFromList( ownerContext );
		}
        #endregion // IsDropDownList

        #region ProcessTextBoxTextChanged

		/// <summary>
		/// Default Embeddable Text box's text changed event handler. Handles the case where
		/// the user begins editing on the embedded editor.
		/// </summary>
		protected virtual bool ProcessTextBoxTextChanged( )
		{
            bool selectionChangedByAutoEdit = false;
            return this.ProcessTextBoxTextChanged( out selectionChangedByAutoEdit );
        }

        /// <summary>
        /// Processes a change of the textbox text. Returns true if the ValueChanged event still needs to be raised.
        /// </summary>
        /// <param name="selectionChangedByAutoEdit">Returns true if auto-complete changed the selection.</param>
        protected virtual bool ProcessTextBoxTextChanged(out bool selectionChangedByAutoEdit)
        {
            // Returns true when the caller still has to raise ValueChanged.
            // selectionChangedByAutoEdit is true when auto-complete moved the selection outside a
            // filtered drop down, or when edit mode ended during it.
            object oldEditorValue = this.EditorValue;
            selectionChangedByAutoEdit = false;
            // Reading the index first syncs the selection with the current value, so the
            // comparison after auto-complete starts from a consistent index.
            int oldSelectedIndex = this.GetSelectedIndex(true);
            bool valueChanged = true;

            string newText = this.TextBox.Text;

            // Try auto complete. If no match is found, continue with the rest of the method.
            //
            if (this.ProcessAutoComplete(this.lastKeyDown, newText, oldEditorValue))
            {
                // Auto-complete already raised ValueChanged for what it changed, so both branches
                // return false.
                if (!this.IsInEditMode)
                {
                    selectionChangedByAutoEdit = true;
                    return false;
                }

                // Do not fire the selection change if the filtered dropdown is open.
                bool isFilteredDropDownVisible = this.AutoCompleteModeInfo.IsFilteredDropDownVisible;
                selectionChangedByAutoEdit = !isFilteredDropDownVisible &&
                    this.SelectedIndex != oldSelectedIndex;

                return false;
            }

            // When not in edit mode we can't do anything here, so exit
            if (!this.IsInEditMode)
                return false;

            // Clearing the text clears the selection. A ValueList raises ValueChanged through that
            // selection change, so it isn't raised a second time.
            if (newText == null || newText.Length == 0)
            {
                if (null != this.ValueList && this.ValueList.SelectedItemIndex >= 0)
                {
                    this.ValueList.SelectedItemIndex = -1;

                    // A ValueList already raises the ValueChanged event through the selection change.
                    //
                    if (this.ValueList is ValueList)
                        valueChanged = false;
                }
            }

            object newValue = newText;
            if (this.ValueList != null)
            {
                int newSelectedItemIndex = this.ValueList.SelectedItemIndex;
                // GetValue may move newSelectedItemIndex to the matching item. Text that matches
                // no item becomes the value itself.
                newValue = this.ValueList.GetValue(newText, ref newSelectedItemIndex);

                if (newValue == null)
                    newValue = newText;

                if (newSelectedItemIndex >= 0)
                {
                    ValueList vlist = this.ValueList as ValueList;
                    if (vlist != null)
                    {
                        ValueListDropDown dropdown = vlist.HasDropDownControlBeenCreated ? vlist.DropDown : null;

                        // Drop down rows can differ from ValueListItems, so the matching item is
                        // looked up among the rows before it is scrolled into view.
                        if (dropdown != null && dropdown.IsDroppedDown &&
                            newSelectedItemIndex < ((DisposableObjectCollectionBase)vlist.ValueListItems).Count)
                        {
                            ValueListItem vlistItem = vlist.ValueListItems[newSelectedItemIndex];

                            // Bring the matching item of the drop down into view.
                            //
                            int index = dropdown.Items.IndexOf(vlistItem);
                            if (index >= 0)
                            {
                                dropdown.BringItemIntoView(index, ValueListDropDownAction.SelectPreviousItem);
                                dropdown.HighlightItemIndex = index;
                            }
                        }
                    }
                }
            }

            this.EditorValue = newValue;

            // The shown item, with its image and appearance, may have changed, so the element is
            // re-laid out and repainted.
            if (this.ValueList != null)
            {
                this.ElementBeingEdited.DirtyChildElements(false);
                this.ElementBeingEdited.VerifyChildElements(true);
                this.ElementBeingEdited.Invalidate(true);
            }

            return valueChanged;
        }

        #endregion // ProcessTextBoxTextChanged

        #region FilteredItems

        internal System.Collections.Generic.List<ValueListItem> FilteredItems
        {
            get
            {
                // Null unless a filtered suggest drop down is open for a ValueList. The collection
                // is verified before its items are returned.
                if (this.IsInEditMode == false ||
                    this.autoCompleteModeInfo == null || 
                    this.autoCompleteModeInfo.IsFilteredDropDownVisible == false)
                    return null;

                ValueList valueList = this.ValueList as ValueList;
                if (valueList == null)
                    return null;

                ValueListDropDown dropDown = valueList.DropDown;
                if (dropDown != null)
                {
                    FilteredValueListDropDownItemsCollection items = dropDown.FilteredItems;

                    items.VerifyCollection();

                    return items.Items;
                }

                return null;
            }
        }

        #endregion // FilteredItems

        #region GetCheckedListSettings

        /// <summary>
        /// Returns check list related settings for the given value list.
        /// </summary>
        /// <param name="embeddableElement">The element.</param>
        /// <returns>CheckedListSettings object.</returns>
        protected EditorCheckedListSettings GetCheckedListSettings(EmbeddableUIElementBase embeddableElement)
        {
            EmbeddableEditorOwnerBase owner = null != embeddableElement ? embeddableElement.Owner : null;
            object ownerContext = null != embeddableElement ? embeddableElement.OwnerContext : null;

            return this.GetCheckedListSettings( owner, ownerContext );
        }

        /// <summary>
        /// Returns check list related settings of the specified owner.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>CheckedListSettings object.</returns>
        protected EditorCheckedListSettings GetCheckedListSettings( EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            if (null == owner)
                return null;

            return owner.GetCheckedListSettings( ownerContext );
        }

        #endregion //GetCheckedListSettings

        #region OnCheckedItemListCheckStateChanged

        /// <summary>
        /// Keeps EditorValue and the text in step with the check states while checked items supply
        /// the value. ValueChanged follows unless events are suppressed or a derived editor turns
        /// it off.
        /// </summary>
        private void OnCheckedItemListCheckStateChanged( object sender, EditorCheckedListSettings.CheckStateChangedEventArgs e )
        {
            EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings( this.ElementBeingEdited );
            if ( null != checkedListSettings && EditorWithComboValueSource.CheckedItems == checkedListSettings.EditorValueSource )
            {
                ICheckedItemList checkedItemList = sender as ICheckedItemList;
                object newValue = null != checkedItemList ? checkedItemList.Value : this.EditorValue;
                this.EditorValue = newValue;

                string text = null != checkedItemList
                    ? checkedItemList.GetText( newValue as IList, checkedListSettings.ListSeparatorResolved )
                    : this.CurrentEditText;
                this.SetTextBoxText( text, true );

                if ( this.DropDownStyle == DropDownStyle.DropDownList )
                {
                    EmbeddableUIElementBase element = this.ElementBeingEdited;
                    if ( null != element )
                        element.DirtyChildElements( true );
                }

                if ( !this.suppressEventFiring && this.RaiseValueChangedWhenCheckStateChanged )
                    this.RaiseValueChangedEvent( );
            }
        }

        #endregion // OnCheckedItemListCheckStateChanged

        #region InitializeCheckedItemList

        /// <summary>
        /// Hooks up into the check state changed event and initializes the check state of the checked items.
        /// </summary>
        /// <param name="enteringEditMode">True if editor is entering edit mode and false otherwise (exiting edit mode).</param>
        protected virtual void InitializeCheckedItemList( bool enteringEditMode )
        {
            // Acts only while editing. On entry it subscribes to the check-state event and, for
            // checked-items values, loads the check states from the value; on exit it
            // unsubscribes. Delegates with the same target and method are equal, so the new
            // delegate passed to -= removes the one added on entry.
            EmbeddableUIElementBase elem = this.IsInEditMode ? this.ElementBeingEdited : null;
            if ( null != elem )
            {
                EditorCheckedListSettings settings = this.GetCheckedListSettings( elem );
                ICheckedItemList checkedItemList = null != settings ? this.ValueList as ICheckedItemList : null;
                if (null != checkedItemList)
                {
                    if (enteringEditMode)
                    {
                        if (EditorWithComboValueSource.CheckedItems == settings.EditorValueSource)
                            checkedItemList.Value = GetCheckedItemListValues( checkedItemList, settings, elem );

                        checkedItemList.CheckStateChanged += 
                            new EditorCheckedListSettings.CheckStateChangedHandler( this.OnCheckedItemListCheckStateChanged );
                    }
                    else
                    { 
                        checkedItemList.CheckStateChanged -= 
                            new EditorCheckedListSettings.CheckStateChangedHandler( this.OnCheckedItemListCheckStateChanged );
                    }
                }
            }
        }

        #endregion // InitializeCheckedItemList

        #region GetCheckedItemListValues

        private IList GetCheckedItemListValues( ICheckedItemList checkedItemList, EditorCheckedListSettings checkedListSettings, EmbeddableUIElementBase embeddableElement )
        {
            if ( null == embeddableElement )
                return null;

            EmbeddableEditorOwnerBase owner = embeddableElement.Owner;
            object ownerContext = embeddableElement.OwnerContext;
            // Uses the value being edited, or the owner's stored value when the element isn't in
            // edit mode.
            object value = embeddableElement.IsInEditMode ? this.EditorValue : owner.GetValue( ownerContext );

            IList values = checkedListSettings.GetValues( checkedItemList, value );
            return values;
        }

        #endregion // GetCheckedItemListValues

        #region GetCheckedItemListText

        /// <summary>
        /// Joins the texts of the values with listSeparator, with no separator after the last.
        /// Values 1, 2, 3 with texts "A", "B", "C" and ", " give "A, B, C". A null list or value
        /// gives an empty string, and a value that isn't a list is converted with the settings
        /// first.
        /// </summary>
        private static string GetCheckedItemListText( EditorCheckedListSettings checkedListSettings, ICheckedItemList checkedItemList, object value, string listSeparator )
        {
            if ( null == checkedItemList || null == value )
                return string.Empty;

            int index = -1;
            StringBuilder sb = new StringBuilder( );

            IList values = value as IList;
            if ( null == values && null != checkedListSettings && null != checkedItemList )
                values = checkedListSettings.GetValues( checkedItemList, value );

            if ( null == values )
                return string.Empty;

            IValueList valueList = checkedItemList as IValueList;
            for ( int i = 0, count = values.Count; i < count; i++ )
            {
                object item = values[i];
                string text = valueList.GetText( item, ref index );
                sb.Append( text );

                if ( i < count - 1 )
                    sb.Append( listSeparator );
            }

            return sb.ToString( );
        }

        #endregion // GetCheckedItemListText

        #region IsValueProvidedByCheckedItems
        internal bool IsValueProvidedByCheckedItems( )
        {
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            return this.IsValueProvidedByCheckedItems(element);
        }

        internal bool IsValueProvidedByCheckedItems( EmbeddableUIElementBase embeddableElement )
        {
            EmbeddableEditorOwnerBase owner = null != embeddableElement ? embeddableElement.Owner : null;
            object ownerContext = null != embeddableElement ? embeddableElement.OwnerContext : null;

            return this.IsValueProvidedByCheckedItems( owner, ownerContext );
        }

        /// <summary>
        /// Returns true if the editor value is provided by the checked items of the value list.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="ownerContext">The owner context.</param>
        protected virtual bool IsValueProvidedByCheckedItems( EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            EditorCheckedListSettings checkedListSettings =  null != owner ? this.GetCheckedListSettings( owner, ownerContext ) : null;
            return null != checkedListSettings && EditorWithComboValueSource.CheckedItems == checkedListSettings.EditorValueSource;
        }
        #endregion //IsValueProvidedByCheckedItems

        #region AdjustAutoCompleteMode
        private void AdjustAutoCompleteMode( ref AutoCompleteMode autoCompleteMode )
        {
            // Only checked-item lists are adjusted; other lists keep the resolved mode.
            if (AutoCompleteMode.None != autoCompleteMode)
            {
                ICheckedItemList checkedItemList = this.ValueList as ICheckedItemList;
                EditorCheckedListSettings checkedListSettings = null != checkedItemList ? this.GetCheckedListSettings( this.ElementBeingEdited ) : null;
                if (null != checkedListSettings)
                {
                    if (EditorWithComboValueSource.CheckedItems == checkedListSettings.EditorValueSource)
                    {
                        autoCompleteMode = AutoCompleteMode.None;
                    }
                    else
                    {
                        if (CheckStyle.None != checkedItemList.CheckBoxStyle)
                        {
                            if (AutoCompleteMode.Suggest == autoCompleteMode)
                                autoCompleteMode = AutoCompleteMode.None;
                            else if (AutoCompleteMode.SuggestAppend == autoCompleteMode)
                                autoCompleteMode = AutoCompleteMode.Append;
                        }
                    }
                }
            }
        }
        #endregion //AdjustAutoCompleteMode

        #region RaiseValueChangedWhenCheckStateChanged

        /// <summary>
        /// Indicates whether a change in the check state of the items raises the ValueChanged event.
        /// </summary>
        /// <remarks>
        /// <para class="body">This property is relevant only when the ValueList assigned to the editor is an <see cref="ICheckedItemList"/> and the
        /// <see cref="EditorCheckedListSettings.EditorValueSource"/> is set to <b>EditorWithComboValueSource.CheckedItems</b>.</para>
        /// </remarks>
        protected virtual bool RaiseValueChangedWhenCheckStateChanged
        {
            get { return true; }
        }

        #endregion RaiseValueChangedWhenCheckStateChanged

        #region AllowKeyboardInputForMultiSelect
        /// <summary>
        /// Returns true to allow the user to Enter characters in the editor while the cell is in a Multi-Select mode.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note: </b>If it is possible for the user to delete the characters in the editor, the editor should take care of handling any resulting
        /// conversion problem by overriding the editor's DataChanged or ValueChanged methods.</para>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected virtual bool AllowKeyboardInputForMultiSelect
        {
            get { return false; }
        }
        #endregion // AllowKeyboardInputForMultiSelect

        #region ProcessAlphaNumericCharMRU
        /// <summary>
        /// Looks for the typed text among the list items, but only when the MRU list is in use and
        /// non-empty; otherwise it returns null. It searches after the selected item first, then
        /// from index 0, and returns the value list index of the match.
        /// </summary>
        private int? ProcessAlphaNumericCharMRU(string charString, int selectedIndex, out int mruListIndex, out int mruListCount)
        {
            mruListIndex = -1;
            mruListCount = 0;

            IValueList valueList = this.ValueList;
            if (valueList == null || valueList.ItemCount == 0)
                return null;

            IMRUListProvider mruListProvider = this;
            if (null == mruListProvider || false == mruListProvider.SupportsMRUList)
                return null;
            
            System.Collections.ArrayList mruList = mruListProvider.MRUList;
            if (null == mruList || 0 == mruList.Count)
                return null;
            
            mruListCount = mruList.Count;
            object val = null;

            int searchStartIndex = selectedIndex >= 0 ? selectedIndex + 1 : -1;
            val = valueList.GetValue(charString, ref selectedIndex, searchStartIndex, true);
            if (val != null)
                return selectedIndex;

            selectedIndex = 0;
            val = valueList.GetValue(charString, ref selectedIndex, 0, true);
            if (val != null)
                return selectedIndex;

            return null;
        }

        /// <summary>
        /// With an open ValueList drop down, the selection goes through the drop down so the MRU
        /// rows are taken into account. Otherwise the list index is set directly.
        /// </summary>
        private void SetSelectedItemIndex(IValueList valueList, int value, int mruListIndex, int mruListCount)
        {
            if (valueList == null)
                return;

            if (valueList is ValueList && this.IsDroppedDown)
            {
                ValueList vl = valueList as ValueList;
                ValueListDropDown dropDown = vl.DropDown;
                dropDown.SelectItemByKeyboard(value, mruListIndex, mruListCount);
            }
            else
                valueList.SelectedItemIndex = value;
        }

        /// <summary>
        /// Selects the item only when its value is one of the MRU entries, passing that entry's
        /// position. Returns false when the value isn't in the MRU list, so the caller can fall
        /// back.
        /// </summary>
        private bool SetSelectedItemIndex(IValueList valueList, int value, Object[] mruList)
        {
            if (valueList == null)
                return false;

            int mruListIndex = -1;

            if (mruList != null && mruList.Length > 0)
            {
                object dataValue = valueList.GetValue(value);

                for (int i = 0; i < mruList.Length; i++)
                {
                    if (object.Equals(dataValue, mruList[i]))
                    {
                        mruListIndex = i;
                        break;
                    }
                }
            }

            if (mruListIndex != -1)
            {
                this.SetSelectedItemIndex(valueList, value, mruListIndex, mruList.Length);
                return true;
            }

            return false;
        }

        #endregion //ProcessAlphaNumericCharMRU

        #region OnSuggestModeCloseUp

        /// <summary>
		/// Called when the lister is dismissed when in AutoSuggest mode. 
		/// </summary>
		/// <param name="valueList">The list the editor is bound to</param>
        /// <param name="selectedIndex">The index of the item to select</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        protected virtual void OnSuggestModeCloseUp(IFilterableValueList valueList, int selectedIndex)
        {
			// reset the list's selected index - this will cause the text to reset
            valueList.SelectedItemIndex = selectedIndex;
        }
        #endregion //OnSuggestModeCloseUp

        #endregion // Protected methods/properties

        #region Sub-classes
		
		#region EditorWithComboAccessibleObject

		/// <summary>
		/// The <see cref="System.Windows.Forms.AccessibleObject"/> for the EditorWithComboUIElement
		/// </summary>
		protected class EditorWithComboAccessibleObject : EditorWithText.EditorWithTextAccessibleObject
		{
			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject dropdownButton;
			private EmbeddableEditorBase.EmbeddableEditorAccessibleObject.ValueListAccessibleObject valueListObject;

			/// <summary>
			/// Creates a new instance of the accessibility object
			/// </summary>
            /// <param name="parent">Accessibility object that owns <paramref name="editor"/>.</param>
            /// <param name="editor">Editor.</param>
            /// <param name="owner">Editor owner.</param>
            /// <param name="ownerContext">Owner context.</param>
			public EditorWithComboAccessibleObject ( AccessibleObject parent,
				EditorWithCombo editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}

			/// <summary>
			/// Specifies the accessible object's role
			/// </summary>
			public override AccessibleRole Role 
			{ 
				get
				{
					return AccessibleRole.ComboBox; 
				}
			}

			/// <summary>
			/// Returns the accessible child object at the specified index
			/// </summary>
			/// <param name="index">index to child object ( 0 based )</param>
			/// <returns>The AccessibleObject</returns>
			public override AccessibleObject GetChild( int index )
			{
				EditorWithCombo editor = ( EditorWithCombo )this.Editor;
				
				// With the button right-aligned, the children are the base children, then the
				// button at the base count, then the value list one past it. With the button
				// left-aligned, the button is child 0 and the base children move up by one.
				bool leftAlignedButton = editor.ButtonAlignment == ButtonAlignment.Left;
				if ( leftAlignedButton && index == 0 )
					return this.DropDownButton;

				if ( leftAlignedButton )
					index--;

				int childCount = base.GetChildCount();

				if ( index == childCount && !leftAlignedButton )
					return this.DropDownButton;

				if ( index == childCount + 1 )
					return this.ValueListObject;

				return base.GetChild( index );
			}

			/// <summary>
			/// Returns the child count.
			/// </summary>
			/// <returns>An int representing the child count.</returns>
			public override int GetChildCount( )
			{
				// Two extra children: the drop down button and the value list.
				return base.GetChildCount( ) + 2;
			}

			#region GetChildUIElement
			/// <summary>
			/// Returns the <see cref="Infragistics.Win.UIElement"/> of the child.
			/// </summary>
            /// <param name="child">AccessibleObjectWrapper representing the child whose UIElement is being requested.</param>
            /// <returns>The UIElement associated with the child.</returns>
            protected internal override UIElement GetChildUIElement( AccessibleObjectWrapper child )
			{
                // The button's element is looked up as the drop down button descendant of this
                // editor's element.
                if (this.dropdownButton != null && object.ReferenceEquals(this.dropdownButton, child))
				{
					UIElement element = this.UIElement;

					if (element != null)
						return element.GetDescendant(typeof(EditorWithComboDropDownButtonUIElement));
					return null;
				}

                return base.GetChildUIElement(child);
            }
			#endregion //GetChildUIElement

			/// <summary>
			/// Gets the ValueList
			/// </summary>
			protected override IValueList ValueList
			{
				get
				{
					IValueList valueList = ((EditorWithCombo)this.Editor).InternalValueList;
					if ( valueList == null )
					{
						valueList = this.Owner.GetValueList( this.OwnerContext );
					}

					return valueList;
				}
			}

			/// <summary>
			/// Gets which object is selected in the group.
			/// </summary>
			/// <returns>The selected item of the value list, otherwise null is returned.</returns>
			public override AccessibleObject GetSelected ( )
			{
				if ( !this.IsInEditMode )
					return null;
				
				return this.ValueListObject.GetSelected();
			}

			private AccessibleObject DropDownButton
			{
				get
				{
					if ( this.dropdownButton == null )
						this.dropdownButton = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.DropDownButtonAccessibleObject( this );

					return this.dropdownButton.AccessibleObject;
				}
			}

			/// <summary>
			/// Returns the accessible object of the value list.
			/// </summary>
			protected virtual AccessibleObject ValueListObject
			{
				get
				{
					if ( this.valueListObject == null )
						this.valueListObject = new EmbeddableEditorBase.EmbeddableEditorAccessibleObject.ValueListAccessibleObject( this );

					return this.valueListObject.AccessibleObject;
				}
			}
		}
		#endregion //EditorWithComboAccessibleObject

		#endregion // Sub-classes

        #region ------------ UI Automation ---------------

        #region EditorWithComboUIAProviderStub

        /// <summary>
        /// Stub for the EditorWithCombo element.
        /// </summary>
        public class EditorWithComboUIAProviderStub : EditorWithText.EditorWithTextUIAProviderStub, IExpandCollapseProvider,
            ISelectionProvider, IItemContainerProvider
        {
            private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.ValueListUIAProviderStub valueListStub;
            private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub dropDownButtonStub;

			internal EditorWithComboUIAProviderStub( FragmentUIAProviderStub parent, FragmentRootUIAProviderStub fragmentRoot, 
				EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext )
				: base( parent, fragmentRoot, editor, editorOwner, editorOwnerContext )
			{
			}

            /// <summary>
            /// Returns the provider of the child that contains the specified element.
            /// </summary>
            protected override FragmentUIAProviderStub GetChildProviderFromUIElement( UIElement element )
            {
                if ( element.GetAncestor(typeof(EditorWithComboDropDownButtonUIElement)) != null)
                {
                    return this.DropDownButtonStub;
                }

                return base.GetChildProviderFromUIElement( element );
            }

            /// <summary>
            /// Returns the element of the specified child.
            /// </summary>
            protected internal override UIElement GetChildUIElement(FragmentUIAProviderStub child)
            {
                if ( child is EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub )
                {
                    UIElement element = this.UIElement;
                    return null != element ? element.GetDescendant(typeof(EditorWithComboDropDownButtonUIElement)) : null;
                }

                return base.GetChildUIElement( child );
            }

            /// <summary>
            /// Implements get_ControlType for combo boxes.
            /// </summary>
            /// <returns></returns>
            public override System.Windows.Automation.ControlType GetControlType( )
			{
				return System.Windows.Automation.ControlType.ComboBox;
			}

			/// <summary>
			/// Navigates to the first child.
			/// </summary>
			/// <returns></returns>
			public override IRawElementProviderFragment GetFirstChild( )
			{
				if ( this.IsDropDownButtonAligned( ButtonAlignment.Left ) )
					return this.DropDownButtonStub.Provider;

				return base.GetFirstChild( );
			}

			/// <summary>
			/// Navigates to the last child.
			/// </summary>
			/// <returns></returns>
			public override IRawElementProviderFragment GetLastChild( )
			{
				// ValueListStub creates the stub on first use, so the value list is always the
				// last child.
				if ( ValueListStub != null )
					return valueListStub.Provider;

				if ( this.IsDropDownButtonAligned( ButtonAlignment.Right ) )
					return this.DropDownButtonStub.Provider;

				return base.GetLastChild( );
			}

			/// <summary>
			/// Returns the child after or before the specified child.
			/// </summary>
			/// <param name="childStub"></param>
			/// <param name="forward"></param>
			/// <returns></returns>
			public override IRawElementProviderFragment NavigateChildren( FragmentUIAProviderStub childStub, bool forward )
			{
				// Sibling order is: the button if left-aligned, the base children, the button if
				// right-aligned, then the value list. IsDropDownButtonAligned is false for both
				// sides when ButtonDisplayStyle is Never, so the button is then skipped.
				EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.IEditorChild editorChild =
					childStub as EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.IEditorChild;

				if ( editorChild != null )
				{
					switch ( editorChild.ChildTypeResolved )
					{
						case EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType.DropDownButton:

							if ( this.IsDropDownButtonAligned( ButtonAlignment.Left ) )
							{
								if ( !forward )
									return null;
								
								return base.GetFirstChild( );
							}

							if ( !forward )
								return base.GetLastChild( );

							return this.ValueListStub.Provider;

						case EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.EditorChildType.ValueList:

							if ( forward )
								return null;

							if ( this.IsDropDownButtonAligned( ButtonAlignment.Right ) )
								return this.DropDownButtonStub.Provider;

							return base.GetLastChild( );

						default:
							IRawElementProviderFragment baseSibling = base.NavigateChildren( childStub, forward );
							if (baseSibling != null)
								return baseSibling;

							if (forward)
							{
								if ( this.IsDropDownButtonAligned( ButtonAlignment.Right ) )
									return this.DropDownButtonStub.Provider;

								return this.ValueListStub.Provider;
							}

							if ( this.IsDropDownButtonAligned( ButtonAlignment.Left ) )
								return this.DropDownButtonStub.Provider;

							return null;
					}
				}

				return null;
			}

			/// <summary>
			/// Returns true if the dropdown button is aligned at the specified alignment
			/// </summary>
			/// <param name="alignment">the alignment being tested</param>
			/// <returns></returns>
			protected bool IsDropDownButtonAligned( ButtonAlignment alignment )
			{
				EditorWithCombo editor = this.EditorWithCombo;

				if ( ButtonDisplayStyle.Never == editor.ButtonDisplayStyle )
					return false;

				// A button that is not currently displayed has no element and is aligned nowhere.
				UIElement uiElement = this.UIElement;
				if ( null == uiElement || null == uiElement.GetDescendant( typeof( EditorWithComboDropDownButtonUIElement ) ) )
					return false;

				return editor.ButtonAlignment == alignment;
			}
			#region Stubs

			/// <summary>
			/// Stub for the EditorWithCombo's drop down button element
			/// </summary>
			private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub DropDownButtonStub
			{
				get
				{
					if ( dropDownButtonStub == null )
						dropDownButtonStub = new EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.DropDownButtonUIAProviderStub( this,
							this.FragmentRootStub );

					return dropDownButtonStub;
				}
			}
			#endregion //Stubs

			#region EditorWithCombo

			/// <summary>
			/// Returns the EditorBase as an EditorWithCombo
			/// </summary>
			private EditorWithCombo EditorWithCombo
			{
				get
				{
					return this.Editor as EditorWithCombo;
				}
			}

			/// <summary>
			/// Returns the ValueListStub.
			/// </summary>
			private EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.ValueListUIAProviderStub ValueListStub
			{
				get
				{
					if ( valueListStub == null )
					{
						IValueList valueList = this.EditorOwner.GetValueList( this.EditorOwnerContext );
						valueListStub = new EmbeddableEditorBase.EmbeddableEditorUIAProviderStub.ValueListUIAProviderStub( valueList, this );
					}

					return valueListStub;
				}
			}
			#endregion //EditorWithCombo

            #region IExpandCollapseProvider Members

            void IExpandCollapseProvider.Collapse()
            {
                this.EditorWithCombo.CloseUp();
            }

            void IExpandCollapseProvider.Expand()
            {
                this.EditorWithCombo.DropDown();
            }

            System.Windows.Automation.ExpandCollapseState IExpandCollapseProvider.ExpandCollapseState
            {
                get 
                {
                    return this.EditorWithCombo.IsDroppedDown ? System.Windows.Automation.ExpandCollapseState.Expanded : System.Windows.Automation.ExpandCollapseState.Collapsed;
                }
            }

            #endregion

            #region IItemContainerProvider Members

            IRawElementProviderSimple IItemContainerProvider.FindItemByProperty(IRawElementProviderSimple startAfter, int propertyId, object value)
            {
                Win.ValueList.ValueListBaseUIAProviderStub.ValueListItemUIAProviderStub valueListItem = null;

                // Searches the value list items after startAfter, or from the first item. Property
                // id 0 returns the next item unconditionally. The name, automation id and
                // is-selected properties are compared with object.Equals; any other property finds
                // nothing.
                if (null != startAfter)
                    valueListItem = UIAutomation.Utilities.GetStub(startAfter as IRawElementProviderFragment) as Win.ValueList.ValueListBaseUIAProviderStub.ValueListItemUIAProviderStub;

                if (propertyId == 0)
                {
                    if (null != valueListItem)
                        return this.ValueListStub.NavigateChildren(valueListItem, true);

                    return this.ValueListStub.GetFirstChild();
                }

                UIAutomation.AutomationPropertyIds automationPropertyId = (UIAutomation.AutomationPropertyIds)propertyId;
                if (automationPropertyId == UIAutomation.AutomationPropertyIds.NamePropertyId ||
                    automationPropertyId == UIAutomation.AutomationPropertyIds.AutomationIdPropertyId ||
                    automationPropertyId == UIAutomation.AutomationPropertyIds.SelectionItemPatternIsSelectedPropertyId)
                {
                    IRawElementProviderFragment valueListItemProvider = null;

                    if (null == valueListItem)
                        valueListItemProvider = this.ValueListStub.GetFirstChild();
                    else
                        valueListItemProvider = this.ValueListStub.NavigateChildren(valueListItem, true);

                    while (null != valueListItemProvider)
                    {
                        if (object.Equals(valueListItemProvider.GetPropertyValue(propertyId), value))
                            return valueListItemProvider;

                        valueListItemProvider = this.ValueListStub.NavigateChildren(UIAutomation.Utilities.GetStub(valueListItemProvider), true);
                    }
                }

                return null;
            }

            #endregion IItemContainerProvider Members
            #region ISelectionProvider Members

            bool ISelectionProvider.CanSelectMultiple
            {
                get
                {
                    return false;
                }
            }

            IRawElementProviderSimple[] ISelectionProvider.GetSelection()
            {
                int selectedItemIndex = -1;
                if ( this.EditorWithCombo.IsInEditMode )
                    selectedItemIndex = this.EditorWithCombo.SelectedIndex;

                IValueList valueList = this.ValueListStub.Context as IValueList;
                selectedItemIndex = valueList.SelectedItemIndex;

                if ( selectedItemIndex >= 0 )
                    return new IRawElementProviderSimple[] { this.ValueListStub.GetItem( selectedItemIndex ) };

                return null;
            }
            
            bool ISelectionProvider.IsSelectionRequired
            {
                get
                {
                    return false;
                }
            }

            #endregion
        }
	#endregion // EditorWithComboUIAProviderStub	
			
	#endregion // ------------ UI Automation ---------------

		// If the combo has 'DropDownList' drop-down style, the editor handles
		// the mouse wheel event of the owning control.
		//
		private void OnOwningControlMouseWheel( object sender, MouseEventArgs e )
		{
			if ( null != this.ElementBeingEdited )
			{
                EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
                object ownerContext = this.ElementBeingEdited.OwnerContext;

				bool isDisabled = !owner.IsEnabled( ownerContext );
				bool isReadOnly = owner.IsReadOnly( ownerContext );
				// Disabled or read-only owners, and owners that don't let the editor take the
				// wheel, keep the wheel for themselves.
				if ( isDisabled || isReadOnly )
					return;

				bool canProcessMouseWheel = owner.CanProcessMouseWheel( ownerContext );
				if ( !canProcessMouseWheel )
					return;
			}

			this.ProcessOnMouseWheel( e );
		}

		#region HookOwningControlOnMouseWheel/ProcessOnMouseWheel

		internal void HookOwningControlOnMouseWheel( bool unhook )
		{
			// Edit mode is needed to find the owning control.
			if ( !this.IsInEditMode )
				return;

			System.Windows.Forms.Control owningControl = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );
			if ( null == owningControl )
				return;

			if ( unhook == false )
				owningControl.MouseWheel += new MouseEventHandler( this.OnOwningControlMouseWheel );
			else
				owningControl.MouseWheel -= new MouseEventHandler( this.OnOwningControlMouseWheel );
		}

		/// <summary>
		/// Processes a mouse wheel event. If the drop down is closed up, it
		/// changes the value list selection; otherwise the drop down processes it.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void ProcessOnMouseWheel( MouseEventArgs e )
		{
			// If mouse wheel event has already been handled then return.
			// 
			HandledMouseEventArgs handldArgs = e as HandledMouseEventArgs;
			if ( null != handldArgs && handldArgs.Handled )
				return;

			if ( !this.IsDroppedDown )
			{
				// With the list closed, a positive delta moves to the previous item and a negative
				// one to the next; zero does nothing. The event is marked handled so the owner
				// doesn't also scroll. With the list open, the drop down handles the wheel.
				if ( 0 != e.Delta )
				{
					bool isUp = e.Delta > 0;
					IValueList valueList = this.ValueList;
					if ( null != valueList )
						valueList.MoveNextItemPreviousItem( isUp );

					// Mark mouse wheel event as handled since we did something to handle it.
					// 
					if ( null != handldArgs )
						handldArgs.Handled = true;
				}
			}
			else
			{
				ValueList vl = this.ValueList as ValueList;
				if ( null != vl )
					vl.ProcessOnMouseWheel( e );
			}
		}
		#endregion // HookOwningControlOnMouseWheel/ProcessOnMouseWheel        

		#region DoDropDown

		private Point GetDropDownOriginInScreenCoords()
		{
            EmbeddableUIElementBase element = this.ElementBeingEdited;

			Control cont = element.Control;
			// Converts the element's drawing rectangle origin from control to screen coordinates,
			// where the list is positioned.
			Point pt	= cont.PointToScreen( element.DrawingRect.Location );

			return pt;
		}

		/// <summary>
		/// Opens the drop down.
		/// </summary>
		/// <returns>True if the drop down is opened.</returns>
		protected override bool DoDropDown( )
		{
			try
			{
				// isDroppingDown makes OnSelectedItemChanged ignore selection changes made while
				// the list opens. The finally lowers it on every return.
				isDroppingDown = true;

				EmbeddableUIElementBase element = this.ElementBeingEdited;

				if ( element == null )
					return false;

                EmbeddableEditorOwnerBase owner = element.Owner;
                object ownerContext = element.OwnerContext;

				// A disabled or read-only owner never opens the list.
				if ( !owner.IsEnabled( ownerContext ) || owner.IsReadOnly( ownerContext ) )
					return false;

				IValueList valueList = this.ValueList;

				if (valueList == null)
					return false;
                
				EditorWithComboDropDownButtonUIElement buttonElement = element.GetDescendant( typeof( EditorWithComboDropDownButtonUIElement ) ) as EditorWithComboDropDownButtonUIElement;

				// By setting the button element's Pushed state immediately, we
				// prevent the same dropdown list from opening a 2nd time if the user
				// clicks on the dropdown button element
				//
				if ( buttonElement != null )
				{
					buttonElement.Pushed = true;
					buttonElement.ButtonState = UIElementButtonState.MouseDownAndOver;
				}
			
				if (!this.IsInEditMode)
				{
					// reset the mouse enter state since we won't get a mouse leave
					//
					if ( buttonElement != null )
						buttonElement.ButtonState = UIElementButtonState.MouseOver;
					
					return false;
				}

				// Make sure the edit's leave notification is disabled
				//
				this.TextBox.DisableOwnerOnLeaveNotification = true;

				// Take into account the drop down list offset and additional width specified for the owner.
				//
				Rectangle elementRect = new Rectangle( this.GetDropDownOriginInScreenCoords( ), element.DrawingRect.Size );
				// The list is placed at the element's screen position, moved by the owner's offset
				// and widened by the owner's extra width. An element at (100, 200) sized 120 by
				// 20, with offset (0, 2) and extra width 30, gives (100, 202) sized 150 by 20.
				Size offset = owner.GetDropDownListOffset( ownerContext );
				elementRect.Offset( offset.Width, offset.Height );

				int extraWidth = owner.GetDropDownListAdditionalWidth( ownerContext );
				elementRect = new Rectangle( elementRect.Left, elementRect.Top, elementRect.Width + extraWidth, elementRect.Height );

				string s = string.Empty;
				string valueAfterExit = string.Empty;
				bool result = false;
				int newSelectedItemIndex = valueList.SelectedItemIndex;

				// When the list shows text, the textbox gets the element's display text.
				// valueAfterExit is the text of the item holding EditorValue, or, with checked
				// items, the text at the selected index. Otherwise the textbox shows the
				// data-filtered value, or nothing when there is none.
				if ( valueList.ShouldDisplayText )
				{
					s = this.GetElementText( element, false );

					if ( null != this.EditorValue )
					{
						if ( !this.IsValueProvidedByCheckedItems( element ) )
							valueAfterExit = valueList.GetText( this.EditorValue, ref newSelectedItemIndex );
						else
							valueAfterExit = valueList.GetText( newSelectedItemIndex );
					}
				}
				else
				{
					if (this.EditorValue != null)
						valueAfterExit = valueList.GetText(this.EditorValue, ref newSelectedItemIndex);

					s = (string)this.GetDataFilteredDestinationValue(ConversionDirection.EditorToDisplay, owner, ownerContext);

					// If there is no data filtered destination value, make the textbox display empty string.
					//
					if ( null == s )
						s = string.Empty;
				}

				DropDownStyle style = this.DropDownStyle;

				AutoCompleteInfo info = this.AutoCompleteModeInfo;

				// Rewriting the text while a filtered suggest list opens would overwrite what the
				// user is typing.
				if ( info.IsFilteredDropDownVisible == false && style == DropDownStyle.DropDown )
					this.TextBox.SetTextWithoutFiringValueChangedEvent( s );

				ValueList vl = valueList as ValueList;
				// A ValueList with no owner is first activated for this editor.
				if ( null != vl && vl.Owner == null )
					valueList.Activate( this );

				// A filtered list opens with no preselected item and no exit text, so the typed
				// text is kept.
				if ( info.IsFilteredDropDownVisible )
					result = valueList.DropDown( elementRect, -1, null );
				else
					result = valueList.DropDown( elementRect, newSelectedItemIndex, valueAfterExit );

				// Re-select the previously chosen item.
				if ( !valueList.ShouldDisplayText )
					valueList.SelectedItemIndex = newSelectedItemIndex;

				if ( result  )
				{
					// Select all the text in the text box.
					// This will keep the auto-suggest behavior intact.
					//
					if (info.IsFilteredDropDownVisible == false)
						this.SelectAllTextBoxText();

					// Resets the pressed visual once the list is open, except for the
					// Windows8Button style.
					if ( buttonElement != null && buttonElement.ButtonStyle != UIElementButtonStyle.Windows8Button )
						buttonElement.ButtonState = 0;

					// this will force the cell to display list text instead of editable text on exit
					//
					if (style == DropDownStyle.DropDownList)
						element.DirtyChildElements(true);
				}

				return result;
			}
			finally
			{
				isDroppingDown = false;
			}
		}

		#endregion //DoDropDown

        #region DoCloseUp
        /// <summary>
		/// Used to close up the drop down. 
		/// </summary>
		protected override void DoCloseUp()
		{
			// Let ValueList.CloseUp call back into IValueListOwner without closing up again.
			try
			{
                // ValueList.CloseUp calls back into IValueListOwner.OnCloseUp, and this flag keeps
                // that callback from calling CloseUp again. It is cleared in a finally so a
                // throwing CloseUp doesn't block later close-ups.
                dontProcessIValueListOwnerCloseUp = true;
				IValueList valueList = this.ValueList;
				valueList.CloseUp( );
			}
			finally
			{
                dontProcessIValueListOwnerCloseUp = false;
			}
			
			if ( this.ElementBeingEdited == null )
				return;
			
			if ( this.DropDownStyle != DropDownStyle.DropDownList )
			{
				// Defaults to true, so if the check throws, focus still goes back to the textbox.
				bool controlOnActiveForm = true;
				try
				{
					controlOnActiveForm = Utilities.IsControlOnActiveForm( this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext ) );
				}
				catch
				{
					// if there was a problem validating it, do nothing
				}

				if (controlOnActiveForm)
				{
					if ( this.SetFocusToEditControlOnCloseUp )
					{
						ValueList vl = this.ValueList as ValueList;
						// Focus returns to the textbox in two cases: when the list isn't a
						// ValueList or its drop down still has focus, or when the drop down is the
						// active control of the active form. Errors while inspecting the form are
						// ignored.
						if ( null == vl || ( null != vl && null != vl.DropDown && vl.DropDown.Focused ) )
						{
							this.TextBox.SetFocusWithValidation( );
						}
                        // Set focus back if the dropdown is the active control of the active form
                        // 
                        else if ( null != vl )
                        {
                            try
                            {
                                System.Windows.Forms.Form frm = UltraControlBase.GetParentForm( this.TextBox );
                                if ( null != frm && Utilities.ActiveForm == frm && null != vl.DropDown
                                    && frm.ActiveControl == vl.DropDown )
                                {
                                    this.TextBox.SetFocusWithValidation( );
                                }
                            }
                            catch
                            {
                            }
                        }
                    }

                    // Select all the text in the textbox after the dropdown closes up
                    //
                    this.SelectAllTextBoxText();
				}
			}
			else
			{
                ValueList vl = this.ValueList as ValueList;
                // DropDownList has no focusable textbox, so focus goes to the owning control
                // instead.
                if ( null == vl || ( null != vl && null != vl.DropDown && vl.DropDown.Focused ) )
				{
					// Make the owning control focused if it isn't already.
					//
					System.Windows.Forms.Control owningControl = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );
					Utilities.SetFocusToOwnerIfActive( owningControl, owningControl );
				}
			}

			// Undoes the setting from DoDropDown, so leaving the textbox notifies the owner again.
			this.TextBox.DisableOwnerOnLeaveNotification = false;

			if ( null != this.ElementBeingEdited )
			{
				EditorWithComboDropDownButtonUIElement buttonElement = 
					this.ElementBeingEdited.GetDescendant( typeof( EditorWithComboDropDownButtonUIElement ) ) as EditorWithComboDropDownButtonUIElement;

				if ( null != buttonElement )
				{
					buttonElement.Pushed = false;
					buttonElement.Invalidate();
				}
			}
			
			this.TextBox.ApplyAppearance( );
			if ( ! this.ValueList.ShouldDisplayText )
				this.ElementBeingEdited.DirtyChildElements();
		}
        #endregion // DoCloseUp

		#region OnBeforeDropDown
		/// <summary>
		/// Called before dropdown
		/// </summary>
		protected override void OnBeforeDropDown( ref bool cancel )
		{
			base.OnBeforeDropDown( ref cancel );
		}
		#endregion

		#region OnAfterDropDown
		/// <summary>
		/// Called after dropdown
		/// </summary>
		protected override void OnAfterDropDown()
		{
			// Make sure there is a cursor while the drop down is displayed.
			if (System.Windows.Forms.Cursor.Current == null)
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			base.OnAfterDropDown ();
		}

		#endregion //OnAfterDropDown

		#region OnAfterCloseUp

        /// <summary>
        /// Called after the editor closes up its dropdown.
        /// </summary>
		protected override void OnAfterCloseUp()
		{
			base.OnAfterCloseUp ();

			if ( null != this.ElementBeingEdited )
				this.ElementBeingEdited.DirtyChildElements( );
		}
		#endregion //OnAfterCloseUp

        #region OnDispose

        /// <summary>
        /// Disposes of the resources (other than memory) used by the <see cref="EditorWithCombo"/>.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();
        }
        #endregion //OnDispose

        #region ToggleDropDownStateByKeyboard
        private void ToggleDropDownStateByKeyboard( )
		{
			// Closing by keyboard counts as a commit with the ToggleDropDown trigger; opening
			// commits nothing.
			if ( this.IsDroppedDown )
			{
				this.CloseUp( );

                this.OnSelectionChangeCommitted(new SelectionChangeCommittedEventArgs(SelectionChangeCommittedTrigger.ToggleDropDown));
			}
			else if ( null != this.ElementBeingEdited )
				this.DropDown( );
		}
		#endregion //ToggleDropDownStateByKeyboard

		#region UpdateTextBoxContents
		private void UpdateTextBoxContents( )
		{
            AutoCompleteInfo info = this.AutoCompleteModeInfo;
			// Skipped while auto-complete processes typed text, so item text doesn't overwrite
			// what the user typed.
			if ( info.IsProcessingTextChanged )
				return;

			if (!this.IsInEditMode)
				return;

			if (this.ValueList == null)
				return;

			object val = this.ValueList.GetValue( this.ValueList.SelectedItemIndex );

            EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
            object ownerContext = this.ElementBeingEdited.OwnerContext;

			// apply a dataFilter to the selected value
			string s = (string)this.GetDataFilteredDestinationValue( val, ConversionDirection.EditorToDisplay, owner, ownerContext );

            // With no filtered text, the box is empty in edit mode and shows the owner's null text
            // otherwise.
            if (s == null)
            {
                if (this.ElementBeingEdited.IsInEditMode)
                    s = string.Empty;
                else
                    this.ElementBeingEdited.Owner.GetNullText(this.ElementBeingEdited.OwnerContext, out s);
            }

			// Set the text without firing the value changed event. Otherwise we
			// can get into a looping situation.
			// 
			this.TextBox.SetTextWithoutFiringValueChangedEvent( s );
		}
		#endregion //UpdateTextBoxContents

		#region SelectAllTextBoxText

		/// <summary>
		/// Selects all the text in the edit text box when the dropdown style is DropDown. While
		/// auto-complete is in progress the caret is moved to the end of the text instead.
		/// </summary>
		private void SelectAllTextBoxText()
		{
            EditorWithCombo.AutoCompleteInfo autoCompleteInfo = this.AutoCompleteModeInfo;

            // In these auto-complete states the caret goes to the end instead of selecting
            // everything, so typing continues after what was entered. In append mode, while text
            // is being processed, the selection is left alone so the appended tail stays selected.
            if ( autoCompleteInfo.IsFilteredDropDownVisible
                || autoCompleteInfo.IsClearingSelectedIndexToBeginSuggestMode
                || autoCompleteInfo.IsDropDownClosingByExactMatch
                || autoCompleteInfo.IsDropDownClosingByNoFilteredItems
                || autoCompleteInfo.DontSelectAllText
                )
            {
                if (!autoCompleteInfo.IsAppendMode || !autoCompleteInfo.IsProcessingTextChanged)
                {
                    System.Windows.Forms.TextBox textBox = this.TextBox;

                    string txt = textBox != null ? textBox.Text : null;
                    int len = txt != null ? txt.Length : 0;
                    if (len > 0)
                    {
                        textBox.SelectionStart = len;
                        textBox.SelectionLength = 0;
                    }
                }

                return;
            }

            if ( DropDownStyle.DropDown == this.DropDownStyle )
                this.TextBox.SelectAll( );
		}
		#endregion //SelectAllTextBoxText

        #region InternalOnEmbeddableTextBoxListenerKeyDown

        /// <summary>
        /// Processes a key down of the textbox or the owner.
        /// </summary>
        /// <param name="e">Key event arguments.</param>
        protected internal virtual void InternalOnEmbeddableTextBoxListenerKeyDown( KeyEventArgs e )
		{
            EmbeddableUIElementBase element = this.ElementBeingEdited;
            if( element == null )
                return;

            bool isValueProvidedByCheckedItems = this.IsValueProvidedByCheckedItems();

			// Alt + Down/Up arrow and F4 toggle the valuelist
			//
			if ( ( (int)Keys.Alt & (int)e.KeyData ) == (int)Keys.Alt )
			{
				if ( e.KeyCode == Keys.Down || e.KeyCode == Keys.Up )
				{
					this.ToggleDropDownStateByKeyboard( );
					e.Handled = true;
				}
			}
			else if ( e.KeyData == Keys.F4 )
			{
				this.ToggleDropDownStateByKeyboard( );
				e.Handled = true;
			}

			bool valueListDropped = this.IsDroppedDown;
			bool readOnly = element.Owner.IsReadOnly( element.OwnerContext );

			Keys keyData = e.KeyData;
			bool isNavigationKey = keyData == Keys.Up || keyData == Keys.Down || keyData == Keys.Left || keyData == Keys.Right
				|| keyData == Keys.Prior || keyData == Keys.Next || keyData == Keys.Home || keyData == Keys.End;
			bool isReturnOrEscape = keyData == Keys.Return || keyData == Keys.Escape;
			bool isSpace = keyData == Keys.Space;
			bool isAltF4 = keyData == ( Keys.F4 | Keys.Alt );

			if ( this.IsInEditMode )
			{
				// When checked items supply the value and typing isn't allowed, a closed drop down
				// swallows every key except Alt+F4. An open one lets through only navigation keys,
				// Enter, Escape and Space.
				if ( isValueProvidedByCheckedItems && ! this.AllowKeyboardInputForMultiSelect && ! isAltF4 )
				{
					bool swallowKeyPress = false;

					// value provided by checked items list and the drop down list is dropped
					// and keyboard key is not applicable to drop down list, thus gobble it up
					//
					if ( valueListDropped )
					{	
						if ( ! isNavigationKey && ! isReturnOrEscape && ! isSpace )
							swallowKeyPress = true;
					}
					else
					{
						// drop down list is closed, so swallow it up
						//
						swallowKeyPress = true;
					}

					if ( swallowKeyPress )
					{
						e.Handled = true;
						return;
					}						
				}

				// When read-only, navigation keys and Enter leave before the list handling below,
				// so they can't change the selection. Escape and Space still reach it.
				if ( readOnly )
				{
					switch ( e.KeyData )
					{
						case Keys.Return:
						case Keys.Prior:
						case Keys.Next:
						case Keys.End:
						case Keys.Home:
						case Keys.Left:
						case Keys.Up:
						case Keys.Right:
						case Keys.Down:
							return;
					}
				}
			}

			if ( this.ValueList != null )
			{
				ValueList vl = this.ValueList as ValueList;
				bool hasDropDown = null != vl && null != vl.DropDown;
				// -2 stands for no drop down control; -1 stands for a drop down with no
				// highlighted row.
				int highlightString = hasDropDown ? vl.DropDown.HighlightItemIndex : -2;
				
				switch ( e.KeyData )
				{
					case Keys.Down:
						// Down on the last row of an open drop down restores the earlier text and
						// clears the selection, instead of stopping at the end.
						int maxVl = hasDropDown ? vl.DropDown.Items.Count - 1 : this.ValueList.ItemCount - 1;
						if ( highlightString == maxVl && valueListDropped )
							this.ClearSelectionHighlightAndSetText( );
						else
							this.ValueList.MoveNextItemPreviousItem( false );

						this.SelectAllTextBoxText( );
						e.Handled = true;
						break;

					// Up with no highlighted row jumps to the last item. Up on the first row
					// restores the earlier text and clears the selection.
					case Keys.Up:
						if ( highlightString == -1 && valueListDropped )
							this.ValueList.MoveFirstItemLastItem( true );
						else if ( highlightString == 0 && valueListDropped )
							this.ClearSelectionHighlightAndSetText( );
						else
							this.ValueList.MoveNextItemPreviousItem( true );

						this.SelectAllTextBoxText( );
						e.Handled = true;
						break;

					case Keys.Left:
						if ( this.DropDownStyle == DropDownStyle.DropDownList )
						{
							// Move to "Previous" item in this case
							// they can't type into the text box here
							//
							this.ValueList.MoveNextItemPreviousItem( true );
							this.SelectAllTextBoxText( );
							e.Handled = true;
						}
						break;

					case Keys.Right:
						if ( this.DropDownStyle == DropDownStyle.DropDownList)
						{
							// Move to "Next" item in this case
							// they can't type into the text box here
							//
							this.ValueList.MoveNextItemPreviousItem( false );
							this.SelectAllTextBoxText( );
							e.Handled = true;
						}
						break;

					// On Enter with the drop down open, the highlighted drop down row is mapped
					// back to a value list index. The drop down then closes and the selection is
					// committed with the EnterKey trigger.
					case Keys.Return:
						if ( this.IsDroppedDown )
						{
							// Get the index of the item in the value list. It may not
							// be the same as the item in the dropdown.
							// 
							int currentEditSelectedIndex = -2;
							// -2 means no highlighted row. Drop down rows can differ from
							// ValueListItems, because MRU rows come first and filtering hides
							// items, so the row's item is looked up rather than using the row
							// number as an index.
							if ( hasDropDown && highlightString >= 0 && highlightString < vl.DropDown.Items.Count )
							{
								currentEditSelectedIndex = vl.ValueListItems.IndexOf( vl.DropDown.Items[ highlightString ] );
							}

							this.CloseUp( );

							// If there is a matching item in the dropdown list use it, otherwise
							// use the last selected item index.
							// 
							int selectItemIndex = -2 != currentEditSelectedIndex ? currentEditSelectedIndex : this.lastSelectedItemIndex;
							// Without a highlighted row, the last selected index is used. Nothing
							// is committed when neither source gives an item.
							if ( selectItemIndex >= 0 )
							{
								if ( null != this.ValueList ) 
								{
									try 
									{
										// Selection events are suppressed when no row was
										// highlighted, or when the highlighted row number equals
										// lastSelectedItemIndex. The commit notification below is
										// raised either way.
										this.suppressEventFiring = -2 == highlightString || this.lastSelectedItemIndex == highlightString;
						
										this.ValueList.SelectedItemIndex = selectItemIndex;
										this.lastSelectedItemIndex = selectItemIndex;
									}
									finally 
									{
										this.suppressEventFiring = false;
									}
								}

								// Consumed and cleared by
								// IValueListOwner.OnSelectionChangeCommitted, which would
								// otherwise report a mouse click.
								this.lastSelectionChangeCommittedTrigger = SelectionChangeCommittedTrigger.EnterKey;

								IValueListOwner vlOwner = this;
								vlOwner.OnSelectionChangeCommitted( );

								if ( null != vl )
								{
									IMRUListProvider mruProvider = this;
									if ( mruProvider.SupportsMRUList )
									{
										// The MRU list records the drop down's selected item.
										// Bumping the contents version makes the embeddable
										// element rebuild its children with the new MRU order.
										ValueListItem selItem = vl.DropDown.SelectedItem;
										if (selItem != null )
										{
											mruProvider.OnSelectionChangeCommitted( selItem );

											// Bump the version of the ValueList so the embeddable element can verify its children.
											// 
											vl.BumpContentsVersion( );
										}
									}
								}
							}

							e.Handled = true;
							// SuppressKeyPress keeps the Enter character from reaching the textbox
							// and the KeyPress handlers once the drop down has handled it.
							e.SuppressKeyPress = true;
						}
						break;

					case Keys.Escape:
						if ( this.IsDroppedDown && null != this.ValueList )
						{
							this.ValueList.CloseUp( );
							e.Handled = true;
						}
						break;
				
					case Keys.Prior:
						this.ValueList.ScrollPageUpPageDown( true );
						e.Handled = true;
						break;

					case Keys.Next:
						this.ValueList.ScrollPageUpPageDown( false );
						e.Handled = true;
						break;

					case Keys.Home:
						if ( this.DropDownStyle == DropDownStyle.DropDownList )
							this.ValueList.MoveFirstItemLastItem( false );
						break;

					case Keys.End:
						if ( this.DropDownStyle == DropDownStyle.DropDownList )
							this.ValueList.MoveFirstItemLastItem( true );
						break;

					// Space in an open drop down toggles the check state of the selected item when
					// checked items supply the value. With the TriState check box style the toggle
					// steps through three states.
					case Keys.Space:
					{
						if ( this.IsDroppedDown )
						{
							// Handle spaces like a check item toggle.

							EditorCheckedListSettings checkedListSettings = this.GetCheckedListSettings( this.ElementBeingEdited );
							if ( null != checkedListSettings 
								&& EditorWithComboValueSource.CheckedItems == checkedListSettings.EditorValueSource )
							{
								int selIndex = this.SelectedIndex;
								if ( selIndex >= 0 )
								{
									ICheckedItemList checkedItemList = this.ValueList as ICheckedItemList;
									if ( null != checkedItemList && checkedItemList.Enabled )
									{
										System.Windows.Forms.CheckState cs = checkedItemList.GetCheckState( selIndex );
										System.Windows.Forms.CheckState newState = ToggleEditorBase.CalculateNextState( 
											cs, CheckStyle.TriState == checkedItemList.CheckBoxStyle );
										checkedItemList.SetCheckState( selIndex, newState );
										e.Handled = true;
									}
								}
							}
						}
						break;
					}
				}
			}
            
            // In the DropDownList style the element is re-laid out after every key so it shows the
            // new selection.
            if ( this.DropDownStyle == DropDownStyle.DropDownList )
                this.ElementBeingEdited.DirtyChildElements( true );
		}

		#region PerformKeyboardSearch
		/// <summary>
		/// Single-character search for the DropDownList style when the owner's AutoEdit is off.
		/// Each key selects the next item that matches the character, starting after the current
		/// item and wrapping to the top.
		/// </summary>
		internal bool ProcessAlphaNumericChar( char keyChar )
		{
			if ( this.DropDownStyle != DropDownStyle.DropDownList )
				return false;

			IValueList valueList = this.ValueList;
			if ( null == valueList )
				return false;

			// If the cell is readonly, exit early
			//
			if ( null != this.ElementBeingEdited && this.ElementBeingEdited.Owner.IsReadOnly( this.ElementBeingEdited.OwnerContext ) )
				return false;

			int itemStartIndexToSearchBeyond	= valueList.SelectedItemIndex;
			int newItemIndex					= itemStartIndexToSearchBeyond;
			
			int 	mruListIndex	= -1;
			int		mruListCount	= 0;
			// A match found while the MRU list is in use is selected through the MRU rows first.
			int?	mruIndex = this.ProcessAlphaNumericCharMRU( keyChar.ToString( ), itemStartIndexToSearchBeyond, out mruListIndex, out mruListCount );
			if ( mruIndex != null )
			{
				this.SetSelectedItemIndex( valueList, mruIndex.Value, mruListIndex, mruListCount );
				
				return true;
			}

			// Steps past the current item, and at the last item the search starts over at index 0.
			// With 5 items: item 2 selected searches from 3, item 4 selected searches from 0, and
			// nothing selected searches from 0.
			if ( itemStartIndexToSearchBeyond < valueList.ItemCount - 1 )
				itemStartIndexToSearchBeyond++;
			else if ( itemStartIndexToSearchBeyond == valueList.ItemCount - 1 )
				itemStartIndexToSearchBeyond = newItemIndex = 0;

			// Only a search that started from an existing selection gets the second pass from the
			// top.
			bool useCurrentItemIndex = newItemIndex >= 0;

			string charString = keyChar.ToString( );
			object val = valueList.GetValue( charString, ref newItemIndex, itemStartIndexToSearchBeyond, true );

			if ( val != null )
			{
				valueList.SelectedItemIndex = newItemIndex;
				return true;
			}
					
			// Try it from begining of the list if it wasn't found before
			//
			if ( useCurrentItemIndex )
			{
				newItemIndex = -1;
				val = valueList.GetValue( charString, ref newItemIndex, newItemIndex, true );
			
				if ( val != null )
				{
					valueList.SelectedItemIndex = newItemIndex;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Multi-character type-ahead for the DropDownList style when the owner's AutoEdit is on.
		/// Keystrokes less than KeyboardSearchInterval milliseconds apart extend one lower-case
		/// search string; a longer pause starts a new one.
		/// </summary>
		internal bool PerformKeyboardSearch( char keyChar )
		{
			bool returnValue = false;

			IValueList valueList = this.ValueList;
			if ( !this.IsInEditMode || this.DropDownStyle != DropDownStyle.DropDownList || 
				null == valueList || 0 == valueList.ItemCount ||
				this.ElementBeingEdited == null ||
				!this.ElementBeingEdited.Owner.GetAutoEdit(this.ElementBeingEdited.OwnerContext))
			{
				return false;
			}

			int currentKeystrokeTimeStamp = Environment.TickCount;
			int keystrokeInterval = currentKeystrokeTimeStamp - this.lastKeystrokeTimeStamp;
			// A negative interval means Environment.TickCount wrapped around since the last key,
			// and it is treated as a pause. With the default of 1000, keys 400 ms apart build
			// "ab", and a key 1500 ms later starts over.
			if ( keystrokeInterval < 0 || keystrokeInterval > this.keyboardSearchInterval )
				this.keyboardSearchString = string.Empty;

			// if Enter key is stored, reset KeyboardSearchString
			//
			if ( this.keyboardSearchString == "\r" )
				this.keyboardSearchString =	string.Empty;

			// A fresh one-character search starts past the selected item, so pressing the same
			// letter repeatedly cycles through the items that start with it. A longer string
			// starts at the selected item, so "av" can stay on "Avocado" after "a" found it.
			bool clearMatching =  this.keyboardSearchString.Length == 0;
			this.lastKeystrokeTimeStamp	= Environment.TickCount;
			this.keyboardSearchString += keyChar.ToString().ToLower();
			
			int 	mruListindex	= -1;
			int		mruListCount	= 0;
			int?	mruIndex = this.ProcessAlphaNumericCharMRU( this.keyboardSearchString, valueList.SelectedItemIndex, out mruListindex, out mruListCount );
			if ( mruIndex != null )
			{
				this.SetSelectedItemIndex( valueList, mruIndex.Value, mruListindex, mruListCount );
				return true;
			}

			// If no items are selected, then start at the beginning
			//
			int	itemIndex = valueList.SelectedItemIndex == -1 ? 0 : valueList.SelectedItemIndex;
			
			if (clearMatching && valueList.SelectedItemIndex > -1)
				itemIndex++; // move one beyond last found item

			// Searches from itemIndex to the end, then wraps to the items before itemIndex. With
			// Apple, Avocado and Banana and Apple selected, "a" finds Avocado; pressed again after
			// a pause, it wraps back to Apple.
			int	foundIndex = EditorWithCombo.IndexOfItem( valueList, this.keyboardSearchString, itemIndex, valueList.ItemCount );
			if (foundIndex == -1)
				foundIndex = EditorWithCombo.IndexOfItem( valueList, this.keyboardSearchString, 0, itemIndex );

			// Finding the item that is already selected changes nothing and reports false, so no
			// SelectionChangeCommitted is raised for it.
			if ( foundIndex >= 0 && foundIndex != valueList.SelectedItemIndex )
			{
                object[] mruList = this.HasMRUList ? this.MRUList : null;
                // With an MRU list the selection goes through the drop down rows. Otherwise, or
                // when that isn't possible, the index is set directly.
                if ( ! this.SetSelectionByKeyboard( foundIndex, mruList ) )
				    valueList.SelectedItemIndex = foundIndex;

				returnValue = true;
			}

			return returnValue;
		}

        /// <summary>
        /// Keyboard selection for a ValueList with an MRU list. Returns false when there is no MRU
        /// list or the list isn't a ValueList, so the caller sets SelectedItemIndex itself.
        /// </summary>
        private bool SetSelectionByKeyboard(int newSelectedIndex, Object[] mruList)
        {
            bool hasMru = null != mruList && mruList.Length > 0;
            IValueList valueList = this.ValueList;

            ValueList vlist = valueList as ValueList;
            if ( ! hasMru || null == vlist )
                return false;

            object val = valueList.GetValue( newSelectedIndex );

            // If the value is in the mru list, select the mru item
            for ( int i = 0; i < mruList.Length; i++ )
            {
                if ( object.Equals( val, mruList[i] ) )
                {
                    this.SetSelectedItemIndex( valueList, newSelectedIndex, i, mruList.Length );
                    return true;
                }
            }

            // The mru items precede the list items in the drop down,
            // so select the item after the mru items
            int nextIndex = newSelectedIndex + mruList.Length;
            // For example, with 3 MRU entries, list item 5 is drop down row 8.
            vlist.DropDown.SelectItemByKeyboard( nextIndex, ValueListDropDownAction.SelectPreviousItem, true );

            UIElement vlElement = vlist.DropDown.UIElement;
            if ( null != vlElement )
                vlElement.DirtyChildElements( true );

            return true;
        }

        /// <summary>
        /// Returns the first index in [startIndex, endIndex) whose lower-cased text starts with
        /// searchString, using culture-sensitive comparison. Items without text, and items hidden
        /// by a filter, never match. Returns -1 when none does.
        /// </summary>
        private static int IndexOfItem(IValueList valueList, string searchString, int startIndex, int endIndex)
        {
            if ( null == valueList )
                return -1;

            IFilterableValueList filterable = valueList as IFilterableValueList;
            int retVal = -1;

            for ( int i = startIndex; i < endIndex; i++ )
            {
                string valText = valueList.GetText( i );
                if ( valText == null )
                    continue;

                valText = valText.ToLower();

                if ( valText.StartsWith( searchString ) )
                {
                    // Items that have been filtered out don't match.
                    //
                    if (filterable == null || filterable.IsItemVisible(i))
                    {
                        retVal = i;
                        break;
                    }
                }
            }

            return retVal;
        }
		#endregion // PerformKeyboardSearch

        #region ProcessAutoComplete

        internal bool ProcessAutoComplete(string text)
		{
            return this.ProcessAutoComplete(this.lastKeyDown, text);
		}

		private bool ProcessAutoComplete( System.Windows.Forms.Keys lastKeyDown )
		{
            EmbeddableTextBox textBox = this.TextBox;
            return this.ProcessAutoComplete(lastKeyDown, textBox.Text);
        }

        private bool ProcessAutoComplete(System.Windows.Forms.Keys lastKeyDown, string text)
        {
            return this.ProcessAutoComplete(lastKeyDown, text, this.EditorValue);
        }

        /// <summary>
        /// Core of auto-complete for the DropDown style. Returns true when it handled the new text,
        /// and it has already raised ValueChanged if the value changed. Returns false when the
        /// caller should do its normal text-to-value processing. Every AutoCompleteInfo flag raised
        /// here is lowered again in a finally block.
        /// </summary>
        private bool ProcessAutoComplete(System.Windows.Forms.Keys lastKeyDown, string text, object editorValueWhenTextChanged)
        {
			// Guards against re-entry. Setting the textbox text, changing the selected index and
			// closing the drop down below all call back into code that would otherwise start a
			// second auto-complete pass for the same keystroke.
			if ( this.AutoCompleteModeInfo.IsProcessingTextChanged )
				return false;

            EmbeddableTextBox textBox = this.TextBox;
            IValueList valueList = this.ValueList;
            IFilterableValueList filterableValueList = valueList as IFilterableValueList;
            string text2 = text;

            EmbeddableUIElementBase element = this.ElementBeingEdited;
            EmbeddableEditorOwnerBase owner = element.Owner;
            object ownerContext = element.OwnerContext;

            EditorWithCombo.AutoCompleteInfo info = this.AutoCompleteModeInfo;

            // Auto-complete applies only to the editable DropDown style, with a non-empty list,
            // while in edit mode.
            if (this.DropDownStyle == DropDownStyle.DropDownList || valueList == null || valueList.ItemCount == 0 || null == element || false == this.IsInEditMode)
				return false;

            AutoCompleteMode resolvedAutoCompleteMode = owner != null ? owner.GetAutoCompleteMode(ownerContext) : AutoCompleteMode.None;

            // Without an explicit setting, the AutoEdit setting of the owner decides.
            //
            if (resolvedAutoCompleteMode == AutoCompleteMode.Default)
            {
                bool autoEdit = owner.GetAutoEdit(ownerContext);
                resolvedAutoCompleteMode = autoEdit ? AutoCompleteMode.Append : AutoCompleteMode.None;
            }

            AutoSuggestFilterMode resolvedAutoSuggestFilterMode = owner != null ? owner.GetAutoSuggestFilterMode(ownerContext) : AutoSuggestFilterMode.StartsWith;

            // Checked-item lists narrow the mode. When checked items supply the value,
            // auto-complete is off. When check boxes are shown, Suggest becomes None and
            // SuggestAppend becomes Append.
            this.AdjustAutoCompleteMode( ref resolvedAutoCompleteMode );

            if ( resolvedAutoCompleteMode == AutoCompleteMode.None)
                return false;                        

            bool suggest = resolvedAutoCompleteMode == AutoCompleteMode.Suggest || resolvedAutoCompleteMode == AutoCompleteMode.SuggestAppend;            
            bool append = resolvedAutoCompleteMode == AutoCompleteMode.Append || resolvedAutoCompleteMode == AutoCompleteMode.SuggestAppend;

			// If we are in the middle of an ime composition, we should
			// not perform the append logic as the IME will take care of it.
			//
			if (this.TextBox.IsInIMEComposition)
				append = false;

            // The Contains filter doesn't support appending.
            if ( resolvedAutoSuggestFilterMode == AutoSuggestFilterMode.Contains )
            {
                // Appending the rest of an item only works when the typed text is its prefix. So
                // with Contains filtering, suggest mode drops appending and append-only mode falls
                // back to StartsWith.
                if ( suggest )
                    append = false;
                else if ( append )
                    resolvedAutoSuggestFilterMode = AutoSuggestFilterMode.StartsWith;
            }

            // Published before the work starts, so SelectAllTextBoxText and the selection
            // callbacks see the modes of this keystroke.
            info.IsAppendMode = append;
            info.IsSuggestMode = suggest;

            try
            {
                // Set for the whole pass. UpdateTextBoxContents and the SelectionChanged
                // notification in OnSelectedItemChanged check it, so selection changes made here
                // neither overwrite the typed text nor raise events mid-pass.
                info.IsProcessingTextChanged = true;

                int filteredItemCount = valueList.ItemCount;

                if ( suggest && null != filterableValueList )
                {
                    // ApplyFilter returns the number of items that pass. A negative count turns
                    // suggest mode off for this pass. Zero removes the filter again, so the full
                    // list stays in place while nothing matches.
                    filteredItemCount = filterableValueList.ApplyFilter( text2, resolvedAutoSuggestFilterMode );
                    suggest = filteredItemCount >= 0;
                    info.IsSuggestMode = suggest;

                    if ( 0 == filteredItemCount )
                        filterableValueList.RemoveFilter();
                }
                
                // The filtered drop down is only shown when at least one item passed. If the list
                // is already dropped down it is marked as filtered now; otherwise the flag is set
                // just before it is opened below.
                bool showFilteredDropDown = suggest && null != filterableValueList && filteredItemCount > 0;
                
                if ( showFilteredDropDown && this.IsDroppedDown)
                    info.IsFilteredDropDownVisible = true;

                // When the user deletes text, clear the selection so nothing gets appended.
                bool isDeleting = lastKeyDown == Keys.Back || lastKeyDown == Keys.Delete || this.IsHandlingCutMessage;
                // Backspace, Delete or a cut must not be undone by appending the same completion
                // again, so the selection and the highlighted row are cleared. The clearing flag
                // keeps OnSelectedItemChanged from raising ValueChanged, and
                // OnSelectionChangeCommitted from raising SelectionChangeCommitted, for this
                // internal change.
                if ( isDeleting )
                {
                    try
                    {
                        info.IsClearingSelectedIndexToBeginSuggestMode = true;
                        this.ClearSelectedIndex();
                        this.ClearHighlightedItem();
                    }
                    finally
                    {
                        info.IsClearingSelectedIndexToBeginSuggestMode = false;
                    }
                }

				bool hasText = !string.IsNullOrEmpty(text2);

				int saveSelectedItemIndex = valueList.SelectedItemIndex;
				int matchIndex = -1;
				int startIndexForGetValue = saveSelectedItemIndex;
				object lookupValue = null;

				if (hasText)
				{
					// The search starts at the current item only when its text already equals the
					// typed text, ignoring case; otherwise it starts at the first item. With
					// "Apple" selected, typing "apple" keeps looking from Apple, while "ban"
					// restarts at index 0.
					if ( saveSelectedItemIndex >= 0 )
					{
						// if the current selection doesn't match, find the first match.
						string currentItemText = valueList.GetText( saveSelectedItemIndex );
						if ( !string.Equals( currentItemText, text2, System.StringComparison.InvariantCultureIgnoreCase ) )
							startIndexForGetValue = 0;
					}

					lookupValue = valueList.GetValue( text2, ref matchIndex, startIndexForGetValue, true );
                    
					// A search that started past the first item and found nothing is repeated from
					// index 0.
					if ( lookupValue == null && startIndexForGetValue > 0 )
					{
						startIndexForGetValue = 0;
						lookupValue = valueList.GetValue( text2, ref matchIndex, startIndexForGetValue, true );
					}
				}

                string lookupValueText = lookupValue != null ? valueList.GetText(matchIndex) : null;
                                
                // A matched item with no text can't be appended or compared, so the pass gives up
                // and the caller processes the text normally.
                if ( null != lookupValue && null == lookupValueText )
					return false;

				// Exact means the whole typed text equals the matched item text, ignoring case. A
				// prefix match such as "app" for "Apple" is not exact.
				bool matchExact = 0 == String.Compare( text2, lookupValueText, System.StringComparison.InvariantCultureIgnoreCase );

				if ( suggest )
				{
                    // Close the drop down on an exact match on the only filtered item
                    bool closeDropDown = matchExact && filteredItemCount == 1;

                    if (this.IsDroppedDown)
                    {
                        // An open drop down closes when the text was cleared, when nothing passes
                        // the filter, or on the exact single match. The closing flag tells
                        // OnCloseUp and SelectAllTextBoxText which case applies. Both flags are
                        // cleared even if CloseUp throws.
                        if ((!hasText || !showFilteredDropDown) || closeDropDown)
                        {
                            try
                            {
                                if (closeDropDown)
                                    info.IsDropDownClosingByExactMatch = true;
                                else
                                    info.IsDropDownClosingByNoFilteredItems = true;

                                this.CloseUp();
                            }
                            finally
                            {
                                info.IsDropDownClosingByExactMatch = false;
                                info.IsDropDownClosingByNoFilteredItems = false;
                            }
                        }
                    }
                    else
                    {
                        // A closed drop down opens, filtered, as soon as the typed text leaves
                        // some items visible. The selection is cleared first under the clearing
                        // flag, so no old item stays selected and no events fire for it.
                        if (hasText && showFilteredDropDown && !closeDropDown)
                        {
                            try
                            {
                                info.IsClearingSelectedIndexToBeginSuggestMode = true;
                                valueList.SelectedItemIndex = -1;
                            }
                            finally
                            {
                                info.IsClearingSelectedIndexToBeginSuggestMode = false;
                            }

                            info.IsFilteredDropDownVisible = true;
                            suggest = this.DropDown();
                            
                            // Reset the suggest state if we cannot show the drop down.
                            //
                            if ( !suggest )
                            {
                                info.IsFilteredDropDownVisible = false;
                                info.IsSuggestMode = suggest;
                                if ( filterableValueList != null )
                                    filterableValueList.RemoveFilter();
                            }
                        }

                        // If only the exactly matching item is visible, select it.
                        //
                        if ( matchExact && hasText && showFilteredDropDown && closeDropDown && matchIndex >= 0)
                        {
                            try
                            {
                                info.IsDropDownClosingByExactMatch = true;
                                this.SelectedIndex = matchIndex;
                            }
                            finally
                            {
                                info.IsDropDownClosingByExactMatch = false;
                                filterableValueList.RemoveFilter();
                            }
                        }
                    }
                }

				// No matching item text: the typed text is left to the caller's normal processing.
				if ( string.IsNullOrEmpty( lookupValueText ) )
					return false;

				if ( append )
				{
                    // Append mode replaces the typed text with the full item text without raising
                    // ValueChanged, so the item's casing wins. This is skipped while deleting, so
                    // removed characters aren't restored.
                    if ( lookupValueText != null && !isDeleting )
                        textBox.SetTextWithoutFiringValueChangedEvent( lookupValueText );

					// Only pure Append mode moves the selection here; suggest mode selects through
					// the drop down. An MRU entry for the item is preferred, then keyboard
					// selection in the drop down, then setting the index directly.
					if ( !suggest && hasText && !isDeleting && lookupValue != null)
					{
						object[] mruList = this.HasMRUList ? this.MRUList : null;
                        bool wasSelectionSetByMRU = this.SetSelectedItemIndex( valueList, matchIndex, mruList );
                        if (!wasSelectionSetByMRU && !this.SetSelectionByKeyboard( matchIndex, mruList ) )
						    this.ValueList.SelectedItemIndex = matchIndex;
                        
						// Selection handlers may end edit mode. The pass then reports the text as
						// handled and stops touching the editor.
						if (! this.IsInEditMode )
							return true;
					}

					// Select the appended part of the text.
					if ( lookupValueText != null && !isDeleting )
					{
						this.SelectionStart = text2.Length;
						this.SelectionLength = lookupValueText.Length - text2.Length;
					}
				}

				// if the new matching value is different, update it
				//
                object lookupValueToUse = null != lookupValue ? lookupValue : text2;
                object valueAfterPossibleKeyboardSearch =  suggest ? 
                    editorValueWhenTextChanged : this.EditorValue;

				// Deleting in append mode always counts as a change. In suggest mode, any text
				// that isn't an exact match does too, because the value then becomes the raw text.
				bool valueChanged = ( append && isDeleting ) || !object.Equals( valueAfterPossibleKeyboardSearch, lookupValueToUse );
				if ( !valueChanged && suggest && !matchExact )
					valueChanged = true;

				if ( valueChanged )
				{
                    // The editor value becomes the item value only on an exact match; otherwise it
                    // holds the typed text. For example, "app" stores "app", while "apple" stores
                    // the value of the Apple item.
                    this.EditorValue = matchExact ? lookupValue : text2;
					this.RaiseValueChangedEvent();
				}

                // SelectionChanged is raised only outside suggest mode, only when the selected
                // index actually moved during this pass, and not while deleting.
                bool raiseEditorBasedNotifications = !suggest && ( saveSelectedItemIndex != valueList.SelectedItemIndex );
                if (raiseEditorBasedNotifications && !isDeleting)
                    this.RaiseSelectionChangedEvent();
				
				return true;
			}
			finally
			{
                // Lowered on every exit path, including the early returns inside the try block, so
                // the next keystroke is processed.
                info.IsProcessingTextChanged = false;
			}
		}

		#region AutoCompleteModeInfo
		/// <summary>
		/// Editor's AutoComplete mode related properties.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		public AutoCompleteInfo AutoCompleteModeInfo
		{
            get
            {
                if (this.autoCompleteModeInfo == null)
                    this.autoCompleteModeInfo = new AutoCompleteInfo();

                return this.autoCompleteModeInfo;
            }
		}
		#endregion
        #endregion // ProcessAutoComplete

        #endregion // InternalOnEmbeddableTextBoxListenerKeyDown

        // Clears out the highlighted item of the drop down.
        private void ClearHighlightedItem( )
        {
            ValueList vl = this.ValueList as ValueList;
            if ( null != vl && vl.HasDropDownControlBeenCreated 
                && vl.DropDown.IsDroppedDown )
            {
                ValueListDropDown dropDown = vl.DropDown;
                dropDown.HighlightItemIndex = -1;
            }
        }

		// Clears out the selected item and puts the previously selected text back into the edit box.
		private void ClearSelectionHighlightAndSetText( )
		{	
			ValueList vl = this.ValueList as ValueList;
            if ( null != vl )
            {
                string lastTextItem = vl.GetPreviouslySelectedText();
                if ( null != lastTextItem )
                {
                    this.SetTextBoxText( lastTextItem, true );
                    this.ClearSelectedIndex( );
                    this.ClearHighlightedItem( );
                }
            }
		}

		#region HasMRUList

		/// <summary>
		/// Accesses whether the EditorWithCombo.MRU is displayed in the value list.
		/// </summary>
		public bool HasMRUList
		{
			get
			{
				return this.hasMRUList;
			}
			set
			{
				if ( this.hasMRUList != value )
				{
					this.hasMRUList = value;

					ValueList valueList = this.ValueList as ValueList;
					if ( valueList != null )
						valueList.forceLoadCombo = true;
				}
			}
		}
		#endregion //HasMRUList
	
		#region InternalMRUList
		/// <summary>
		/// Used to get the most recently used list.  
		/// </summary>
		/// <remarks>
		/// <p class="body">The InternalMRUList property is an ArrayList. The EditorWithCombo 
		/// can display the most recently used values in addition to the valuelist.</p>
		/// <seealso cref="MRUList"/>
		/// </remarks>
		public ArrayList InternalMRUList
		{
			get
			{
				if (this.mruList == null)
					this.mruList = new ArrayList();
				return this.mruList;
			}
		}
		#endregion //InternalMRUList
	
		#region MRUList
		/// <summary>
		/// Used to get and set the array of values in the most recently used list displayed by the EditorWithCombo
		/// </summary>
		/// <remarks>
		/// <p class="body"><b>MRUList</b> retrieves the array of most recently used values for this editor. This array does 
		/// not contain any values that are not in the <b>ValueList</b>. Setting <b>MRUList</b> will clear any existing
		/// values and populate the list with the provided set of values. For this to work, the editor's <b><see cref="HasMRUList"/></b>
		/// property must be set to True.</p>
		/// </remarks>
        public object[] MRUList
		{
			get
			{
				object[] retValue = new object[this.InternalMRUList.Count];
				for (int i = 0; i < this.InternalMRUList.Count; i++)
					retValue[i] = this.InternalMRUList[i];

				return retValue;
			}
			set
			{
				// Null drops the list, and InternalMRUList creates an empty one on next access.
				if (value == null)
				{
					this.mruList = null;
					return;
				}
				if (value.Rank > 1)
					throw new System.ArgumentException(SR.GetString("LE_ArgumentException_180"));

				// Duplicates are skipped using Equals. Null entries never count as existing, so
				// they can repeat. The list isn't trimmed here; validation trims it to MaxMRUItems
				// when it runs.
				this.InternalMRUList.Clear();

				int length = value.Length;	
				for (int i=0; i<length; i++)
				{
					if (!this.MRUItemExists(value[i]))
						this.mruList.Add(value[i]);
				}

				// Validation needs the value list, which exists only in edit mode; otherwise it
				// waits for the next OnAfterEnterEditMode.
				if ( this.IsInEditMode )
					this.ValidateMRUListContents();
				else
					this.mruListChanged = true;
			}
		}

		/// <summary>
		/// Check to see if the mru list contains matching value
        /// </summary>
        /// <param name="val">Value.</param>
		private bool MRUItemExists(object val)
		{
			if (this.mruList == null)
				return false;
			if (this.mruList.Count == 0)
				return false;
			foreach( object item in this.mruList)
			{
				if ( item != null && item.Equals(val) )
					return true;
			}
			return false;
		}
		#endregion //MRUList

		#region MaxMRUItems
		/// <summary>
		/// Used to get and set the number of most recently used items to be stored by the EditorWithCombo
		/// </summary>
		/// <remarks>
		/// <p><b>MaxMRUItems</b> retrieves and sets the number of most recently used items that will 
		/// be stored by the EditorWithCombo. Default value is 10.</p>
		/// </remarks>
		public int MaxMRUItems
		{
			get
			{
				return this.maxMRUItems;
			}
			set
			{
				if (this.maxMRUItems != value)
				{
					this.maxMRUItems = value;
					// Lowering the limit drops the oldest entries from the end. With 10 entries
					// and a new limit of 4, entries 4 through 9 are removed.
					if (this.InternalMRUList.Count > this.maxMRUItems)
					{
						this.InternalMRUList.RemoveRange(this.maxMRUItems, this.InternalMRUList.Count - this.maxMRUItems);
					}
				}
			}
		}
		#endregion //MaxMRUItems

		#region ResetMRUList
        /// <summary>
        /// Resets the MRU list.
        /// </summary>
        public void ResetMRUList()
		{
			this.InternalMRUList.Clear();
		}
		#endregion ResetMRUList

		#region ValidateMRUList/SetInitialSelectedIndex

		/// <summary>
		/// Validates MRU List items
		/// </summary>
		internal void ValidateMRUListContents()
		{
			ValueList valueList = this.ValueList as ValueList;
			if ( valueList != null && this.HasMRUList )
			{
				valueList.forceLoadCombo = true;
			}

			if (!this.IsInEditMode)
				return;

			if ( this.InternalMRUList == null || this.InternalMRUList.Count == 0 )
				return;

			// Rebuilds the MRU list with at most MaxMRUItems entries that still have item text. A
			// string entry that is an item's text is replaced by that item's value; anything else
			// is dropped.
			ArrayList tempMRUList = new ArrayList( );

			foreach( object item in this.InternalMRUList )
			{
				if ( tempMRUList.Count == this.MaxMRUItems )
					break;

				int index = -1;
				string str = this.ValueList.GetText( item, ref index );

                if (str != null)
				{
					tempMRUList.Add( item );
				}
				else if( item is string )
				{
					object match = this.ValueList.GetValue( item.ToString(), ref index );

					if( match != null )
					{
						tempMRUList.Add(match);
					}
				}
			}

			this.mruList = tempMRUList;
		}

		/// <summary>
		/// Sets the value list index to the value in the Editor Context
		/// </summary>
		internal void SetInitialSelectedIndex( )
		{
			if (!this.IsInEditMode)
				return;

			object selectedIndexObj = this.ElementBeingEdited.Owner.GetEditorContext( this.ElementBeingEdited.OwnerContext );
			if ( selectedIndexObj is int )
			{
				int selectedIndex = (int)selectedIndexObj;
				// Any stored index below ItemCount is applied, including -1, which clears the
				// selection.
				if ( null != this.ValueList && selectedIndex < this.ValueList.ItemCount ) 
					this.ValueList.SelectedItemIndex = selectedIndex;
			}
		}

		#endregion // ValidateMRUList/SetInitialSelectedIndex

		#endregion // Methods

        #region AutoCompleteInfo
        /// <summary>
        /// Holds the state of the editor's AutoComplete processing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public class AutoCompleteInfo
        {
            /// <summary>
            /// Editor is in AutoComplete - Append mode.
            /// </summary>
            public bool IsAppendMode;

            /// <summary>
            /// Editor is in AutoComplete - 'Suggest' mode.
            /// </summary>
            public bool IsSuggestMode;

            /// <summary>
            /// True if the filtered drop down is visible
            /// </summary>
            public bool IsFilteredDropDownVisible;

            /// <summary>
            /// Set to true while processing the ProcessAutoComplete logic
            /// </summary>
            public bool IsProcessingTextChanged;

            /// <summary>
            /// Set to true while the drop down is closing because of an exact match.
            /// </summary>
            public bool IsDropDownClosingByExactMatch;

            /// <summary>
            /// Set to true while the drop down is closing because no items passed the filter.
            /// </summary>
            public bool IsDropDownClosingByNoFilteredItems;

            /// <summary>
            /// Set to true when the editor has cleared its selected index to start AutoSuggest
            /// </summary>
            public bool IsClearingSelectedIndexToBeginSuggestMode;

			// Prevents the text from being selected while the suggest mode closes up.
			//
			internal bool DontSelectAllText;

            /// <summary>
            /// Resets the state.
            /// </summary>
            public void Reset()
            {
                this.IsAppendMode = false;
                this.IsAppendMode = false;
                this.IsClearingSelectedIndexToBeginSuggestMode = false;
                this.IsDropDownClosingByExactMatch = false;
                this.IsDropDownClosingByNoFilteredItems = false;
                this.IsFilteredDropDownVisible = false;
                this.IsProcessingTextChanged = false;
                this.IsSuggestMode = false;
            }
		}
		#endregion // AutoCompleteInfo
    }
}
