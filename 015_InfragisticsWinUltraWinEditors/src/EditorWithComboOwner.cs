using System;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

#pragma warning disable
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// EditorWithCombo owner implementation for use with UltraComboEditor controls
	/// </summary>
	public class EditorWithComboOwner : TextEditorControlOwnerBase
	{

		#region Members

		// controls
		UltraComboEditor control;

		// efficiency
		EditorWithCombo embeddableEditor;

		#endregion // Members


		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="EditorWithComboOwner"/>
		/// </summary>
		/// <param name="control">The owning <see cref="UltraComboEditor"/></param>
		public EditorWithComboOwner(UltraComboEditor control)
			: base(control)
		{
			// A null control is rejected here, before any member reads it, so every later method
			// can dereference control without a check.
			if (null == control)
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));

			this.control = control;
			// The editor is read once and cached; ShouldDrawFocus relies on this instance matching
			// the control's editor for its dropped-down state.
			this.embeddableEditor = control.EditorWithCombo;
		}
		#endregion // Constructor


		#region Owner-related

		/// <summary>
		/// Returns the underlying data type. 
		/// </summary>
		/// <param name="ownerContext">The context information provided by owner</param>
		/// <returns>The type of underlying data</returns>
		public override Type GetDataType(object ownerContext)
		{
			// The owner reports object rather than a concrete type because the value may be a
			// single item value or, with a checked list, a list of checked values.
			return typeof(object);
		}

		/// <summary>
		/// Returns the value of the editor.
		/// </summary>
		/// <param name="ownerContext">The context information provided by owner.</param>
		/// <returns>The value of the editor.</returns>
		public override object GetValue(object ownerContext)
		{
			return this.control.Value;
		}

		/// <summary>
		/// Gets the appearance and requested AppearancePropFlags for the specified area of the editor.
		/// </summary>
		/// <param name="ownerContext">The context information provided by the owner.</param>
		/// <param name="appearance">The AppearanceData instance used to resolve appearance.</param>
		/// <param name="requestedProps">The flags that specify the properties to resolve.</param>
		/// <param name="area">The area of the item.</param>
		/// <param name="hotTracking">Specifies whether to use hot tracking appearance properties.</param>
		/// <param name="customArea">The custom area when resolving appearance for a custom EmbeddableEditorArea.</param>
		/// <returns>True if the property is resolved from the owner's appearance.</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			bool result = false;

			// Only the areas handled below resolve from the control; any other area returns false
			// so the editor falls back to its own defaults.
			if (area == EmbeddableEditorArea.NullText)
			{
				// The null text area passes true to include the NullTextAppearance, unlike the text
				// area below, which uses the plain overload.
				this.control.ResolveAppearance(ref appearance, ref requestedProps, true);
				result = true;
			}
			else if (area == EmbeddableEditorArea.Button)
			{
				this.control.ResolveButtonAppearance(ref appearance, ref requestedProps);
				result = true;
			}
			else if (area == EmbeddableEditorArea.DropDown)
			{
				this.control.ResolveItemAppearance(ref appearance, ref requestedProps);
				result = true;
			}
			else if (area == EmbeddableEditorArea.Text)
			{
				this.control.ResolveAppearance(ref appearance, ref requestedProps);
				result = true;
			}
			else if (area == EmbeddableEditorArea.Custom && customArea.Equals("SelectedText"))
			{
				result = this.control.ResolveSelectedTextAppearance(ref appearance, ref requestedProps);
			}

			return result;
		}

		/// <summary>
		/// Determines if the focus representation should be drawn.
		/// </summary>
		/// <param name="ownerContext">The context information provided by owner</param>
		/// <returns>True if the focus representation should be shown.</returns>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			// A focus rectangle is drawn only for the list-only style while the list is closed; in
			// editable styles the caret already shows focus.
			return (this.control.DropDownStyle == DropDownStyle.DropDownList) &&
				!this.embeddableEditor.IsDroppedDown &&
				this.control.Focused;
		}

		/// <summary>
		/// Determines if the text in the editor must be selected from the list.
		/// </summary>
		/// <param name="ownerContext">The context information provided by the owner.</param>
		/// <returns>True if the text in the editor must be selected from the list.</returns>
		public override bool MustSelectFromList(object ownerContext)
		{
			return this.control.DropDownStyle == DropDownStyle.DropDownList;
		}

		/// <summary>
		/// Gets the button style.
		/// </summary>
		/// <param name="ownerContext">The context information provided by the owner.</param>
		/// <param name="buttonStyle">The ButtonStyle.</param>
		/// <returns>True if the ButtonStyle is returned.</returns>
		public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			buttonStyle = this.control.ButtonStyleResolved;
			return true;
		}

		/// <summary>
		/// Determines if the editor should be drawn as active
		/// </summary>
		/// <param name="ownerContext">The context information provided by owner</param>
		/// <returns>Default if the editor appearance must be used, True if the editor
		/// should be drawn as active, False if the edtior should be drawn as inactive</returns>
		public override DefaultableBoolean DrawAsActive(object ownerContext)
		{
			// In design mode, draw as active.
			//
			if (this.DesignMode)
				return DefaultableBoolean.True;

			if (!this.control.Enabled)
				return DefaultableBoolean.False;

			// An always-in-edit control with a non-standard display style looks active only while
			// it has focus or the mouse is over it.
			if (this.control.AlwaysInEditMode && control.DisplayStyleResolved != EmbeddableElementDisplayStyle.Standard)
			{
				if (this.control.ContainsFocus)
					return DefaultableBoolean.True; 

				UltraComboEditorUIElement comboElement = control.UIElement;
				// Without a UI element yet, the active-form check below decides instead.
				if (comboElement != null)
				{
					if (comboElement.IsMouseOverElement)
						return DefaultableBoolean.True;
					else
						return DefaultableBoolean.False;
				}
			}

			// Non-standard display styles draw as inactive when the control is not on the active
			// form.
			if (control.DisplayStyleResolved != EmbeddableElementDisplayStyle.Standard && !Utilities.IsControlOnActiveForm(this.control))
				return DefaultableBoolean.False;

			return DefaultableBoolean.Default;
		}

        /// <summary>
        /// Returns the context needed by the editor, such as index of selected item in grid or UltraCombo, 
        /// or NULL if owner does not provide any context specific information.
        /// </summary>
        /// <param name="ownerContext">The context information provided by owner</param>
        /// <returns>Returns the context needed by the editor</returns>
        public override object GetEditorContext(object ownerContext)
        {
            // The cached selected index is passed as context so the editor can restore the
            // selection without querying the value list.
            return this.control.cachedSelectedIndex;
        }

		/// <summary>
		/// Called by the editor to retrieve checked list settings.
		/// </summary>
		/// <param name="ownerContext">The context information provided by the owner.</param>
		/// <returns>EditorCheckedListSettings object that will be used by the editor.</returns>
		public override EditorCheckedListSettings GetCheckedListSettings(object ownerContext)
		{
			CheckedListSettings settings = this.control.CheckedListSettings;

			// We need a way for editor to tell whether the settings object was modified or is
			// different from the default settings object.
			//
			if ( EditorWithComboValueSource.SelectedItem == settings.EditorValueSource
				&& CheckStyle.None == settings.CheckBoxStyle )
				return null;

			return settings;
		}

		/// <summary>
		/// Returns the IValueList object to be associated with the editor.
		/// </summary>
		/// <param name="ownerContext">The context information provided by the owner.</param>
		/// <returns>Returns the IValueList instance to be associated with the editor.</returns>
		public override IValueList GetValueList(object ownerContext)
		{
			return this.control.ValueList;
		}

		/// <summary>
		/// Returns true if the owner wants editor to auto-edit when appropriate.
		/// </summary>
		/// <param name="ownerContext">The context information provided by owner</param>
		/// <returns>True if the auto edit behavior is to be activated; false otherwise.</returns>
		public override bool GetAutoEdit(object ownerContext)
		{
			// Auto-edit is enabled only for Append; every other auto-complete mode, including
			// suggest, turns it off.
			if (control.AutoCompleteModeResolved != AutoCompleteMode.Append)
				return false;

			return true;
		}

		/// <summary>
		/// Returns the auto-complete mode which controls the auto-completion feature of the editor. Note this is 
		/// different from TextEditorControlBase.AutoComplete.
		/// </summary>
		/// <param name="ownerContext">The context information provided by owner</param>
		/// <returns>Returns true if the editor auto complete feature is enabled.</returns>
		public override AutoCompleteMode GetAutoCompleteMode(object ownerContext)
		{
			return this.control.AutoCompleteModeResolved;
		}

		/// <summary>
		/// Returns the AutoSuggestFilterMode on the owner for use by an EmbeddableEditor
		/// </summary>
		/// <param name="ownerContext">The context information provided by owner.</param>
		/// <returns>Returns the AutoSuggestFilterMode to be used to filter entries (if any) and
		/// may result in updated text in the editor if the AutoCompleteMode is set appropriately</returns> 
		public override AutoSuggestFilterMode GetAutoSuggestFilterMode(object ownerContext)
		{
			return control.AutoSuggestFilterModeResolved;
		}

		#endregion // Owner-related


		#region IsKeyMapped



		/// <summary>
		/// Returns true if the specified the keystroke must be processed as an input key.
		/// </summary>
		/// <param name="keyData">Keystroke that indicates the key pressed.</param>
		/// <param name="element">The element associated with the event.</param>
		/// <returns>True if keyData corresponds to an input key that wasn't processed by the editor as a command.</returns>
		/// <seealso cref="EditorWithCombo.ProcessKeyUp(KeyEventArgs, EmbeddableUIElementBase)"/>
		/// <seealso cref="EditorWithCombo.ProcessKeyDown(KeyEventArgs, EmbeddableUIElementBase)"/>
		/// <seealso cref="EditorWithCombo.ProcessChar(KeyPressEventArgs, EmbeddableUIElementBase)"/>
		public override bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			// Tab and Shift+Tab are always claimed as input keys so the editor can process them
			// before focus moves; all other keys defer to the control.
			if (keyData == Keys.Tab ||
				keyData == (Keys.Shift | Keys.Tab))
				return true;

			return this.control.InternalIsInputKey(keyData);
		}
		#endregion IsKeyMapped
	}

}
