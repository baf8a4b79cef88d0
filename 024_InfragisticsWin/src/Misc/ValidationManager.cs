using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using Infragistics.Win.Misc.UltraWinValidator;
using Infragistics.Win;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraMessageBox;

namespace Infragistics.Win.Misc
{
#region ValidationManager Class

	/// <summary>
	/// Keeps the validation settings for each extended control, maps editors back to their
	/// controls, and hooks the events that trigger validation. One instance serves one
	/// UltraValidator.
	/// </summary>
	internal class ValidationManager
	{
		private UltraValidator ultraValidator;
		private Dictionary<Control, ValidationSettings> controls;
		private Dictionary<EmbeddableEditorBase, Control> editors;
		private _ValidationSettingsTable validationSettingsTable;
		private ValidationResult unusedValidationResult;

		private Timer errorImageBlinkTimer;

		#region Constructor

		internal ValidationManager(UltraValidator ultraValidator)
		{
			if (ultraValidator == null)
				throw new ArgumentNullException("ultraValidator");

			this.ultraValidator = ultraValidator	;
		}

		#endregion //Constructor

		#region ValidationSettingsTable

		public _ValidationSettingsTable ValidationSettingsTable
		{	
			get
			{
				if (this.validationSettingsTable == null)
					this.validationSettingsTable = new _ValidationSettingsTable(this.Controls, this.Editors);

				return this.validationSettingsTable;
			}
		}

		#endregion //ValidationSettingsTable

		#region Controls

		public Dictionary<Control, ValidationSettings> Controls
		{	
			get
			{
				if (this.controls == null)
					this.controls = new Dictionary<Control, ValidationSettings>();

				return this.controls;
			}
		}

		#endregion //Controls

		#region Editors

		public Dictionary<EmbeddableEditorBase, Control> Editors
		{
			get
			{
				if (this.editors == null)
					this.editors = new Dictionary<EmbeddableEditorBase, Control>();

				return this.editors;
			}
		}
 
		#endregion
		#region IExtenderProvider

		public IExtenderProvider IExtenderProvider 
		{	
			get 
			{ 
				return this.ultraValidator; 
			}
		}

		#endregion //IExtenderProvider

		#region ErrorImageBlinkTimer

		public Timer ErrorImageBlinkTimer
		{	
			get
			{
				if (this.errorImageBlinkTimer == null)
					this.errorImageBlinkTimer = Infragistics.Win.Utilities.CreateTimer();

				return this.errorImageBlinkTimer;
			}
		}

		#endregion ErrorImageBlinkTimer

		#region GetValidationSettings

		/// <summary>
		/// Never returns null for a control that passes verification: a default ValidationSettings
		/// is created and hooked on first access, so a getter call also registers the control.
		/// </summary>
		public ValidationSettings GetValidationSettings(Control control)
		{
			// verify the control
			//
			this.VerifyValidationSettings(control);

			// create a ValidationSettings instance if it doesn't already exist
			//
			Dictionary<Control, ValidationSettings> controls = this.Controls;
			if (!controls.ContainsKey(control))
				this.AddControl(control, null);

			// return the validation settings for the specified control
			//
			return controls[control];
		}

		#endregion //GetValidationSettings

		#region SetValidationSettings

		public void SetValidationSettings(Control control, ValidationSettings validationSettings)
		{
			// don't replace it if it's already there
			//
			if (validationSettings != null)
			{
				// Calling GetValidationSettings here creates and registers a default entry when
				// none exists, so the RemoveControl below always has an entry to tear down.
				ValidationSettings oldValidationSettings = this.GetValidationSettings(control);
				if (oldValidationSettings == validationSettings)
					return;
			}

			// verify the control
			//
			this.VerifyValidationSettings(control);

			// remove the old one
			//
			this.RemoveControl(control);

			// Add the new one
			//
			this.AddControl(control, validationSettings);
		}

		/// <summary>
		/// Throws for a null control, a control the extender cannot extend, and a control that is
		/// disposing or disposed. Used before any entry is created, so the dictionary never holds
		/// such controls.
		/// </summary>
		private void VerifyValidationSettings(Control control)
		{
			if (control == null)
				throw new ArgumentNullException("control");

			if (!this.IExtenderProvider.CanExtend(control))
				throw new ArgumentException(SR.GetString("UltraValidator_Extender_CannotExtendValidationSettings"), "control");

			if (control.Disposing || control.IsDisposed)
				throw new ArgumentException(SR.GetString("UltraValidator_Extender_CannotExtendValidationSettingsForDisposedControl"), "control");
		}

		#endregion //SetValidationSettings

		#region ShouldSerializeValidationSettings

		/// <summary>
		/// Reads the dictionary field directly rather than the Controls property, so asking about
		/// serialization never creates the dictionary or a default entry.
		/// </summary>
		public bool ShouldSerializeValidationSettings(Control control)
		{
			ValidationSettings validationSettings = this.controls != null && this.controls.ContainsKey(control) 
				? this.controls[control]
				: null;

			return validationSettings != null && validationSettings.ShouldSerialize();
		}

		#endregion //ShouldSerializeValidationSettings

		#region ResetValidationSettings

		/// <summary>
		/// Like ShouldSerializeValidationSettings, this only resets existing settings and never
		/// creates an entry for an unknown control.
		/// </summary>
		public void ResetValidationSettings(Control control)
		{
			ValidationSettings validationSettings = this.controls != null && this.controls.ContainsKey(control) 
				? this.controls[control]
				: null;

			if (validationSettings != null)
				validationSettings.Reset();
		}

		#endregion //ResetValidationSettings	
    
		#region Dispose

		public void Dispose()
		{
			// Controls are removed first, while the timer still exists, so each settings instance
			// is disposed before the blink timer is detached.
			this.RemoveControls();

			// Dispose the error image blink timer.
			//
			if (this.errorImageBlinkTimer != null)
			{
				this.errorImageBlinkTimer.Stop();
				// The handler is detached before the reference is dropped so a pending tick cannot
				// toggle images of settings that were just disposed.
				this.errorImageBlinkTimer.Tick -= new EventHandler(this.OnErrorImageBlinkTimerTick);
				this.errorImageBlinkTimer = null;
			}
		}

		#endregion //Dispose

		#region HookEvents

		/// <summary>
		/// Re-hooks every registered control. With unhookFirst the handlers are removed first so a
		/// second pass does not attach them twice.
		/// </summary>
		internal void HookEvents(bool unhookFirst)
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;
			
			foreach (KeyValuePair<Control, ValidationSettings> kvp in controls)
			{
				Control control = kvp.Key;

				if (unhookFirst)
					this.HookEvents(control, false);
				
				this.HookEvents(control, true);
			}
		}

		internal void HookEvents(Control control, bool register)
		{
			// Since this method gets called while the validator is being deserialized, if we were to specify controls by name,
			// we would not have seen the control yet at that point.
			// 
			if ( this.ultraValidator.IsInitializing )
				return;

			EmbeddableEditorBase controlEditor = null;
			EmbeddableEditorBase editor = null;

			// A disposing control can no longer be trusted to return its editors, so they are
			// looked up in the editors map recorded by AddControl instead.
			if ((control.Disposing || control.IsDisposed) && null != this.editors)
			{
				// Get the editors for disposed controls.
				// 
				foreach ( KeyValuePair<EmbeddableEditorBase, Control> kvp in this.editors )
				{
					if ( kvp.Value == control )
					{
						// Since we don't want to register OnEditorValueChanged for the same editor twice,
						// set the control instance variable to non-null only if the editor is not the 
						// control's DefaultOwner's editor.
						// 
						EmbeddableEditorOwnerBase owner = kvp.Key.DefaultOwner;
						Control ownerControl = null != owner ? owner.GetControl( null ) : null;
						// Only the first editor owned by the control itself becomes controlEditor;
						// any other mapped editor becomes editor, so ValueChanged is not hooked
						// twice on the same instance.
						if ( ownerControl == control && null == controlEditor )
							controlEditor = kvp.Key;
						else
							editor = kvp.Key;
					}
				}
			}
			else
			{
				IProvidesEmbeddableEditor objectWithEmbeddableEditor = control as IProvidesEmbeddableEditor;
				controlEditor = objectWithEmbeddableEditor != null ? objectWithEmbeddableEditor.Editor : null;
				editor = objectWithEmbeddableEditor != null ? ValidatorUtilities.GetControlEditor( control ) : null;
			}

			Dictionary<Control, ValidationSettings> controls = this.Controls;
			ValidationSettings validationSettings = controls.ContainsKey(control) ? controls[control] : null;
			// This assumes the control has an entry: validationSettings is null otherwise and the
			// property read throws. Callers only pass registered controls.
			ValidationTrigger trigger = validationSettings.ValidationTriggerResolved;
			string propertyName = validationSettings.ValidationPropertyNameResolved;
			string actualPropertyName = validationSettings.ValidationPropertyName;
			
			// determine if they've specified the validation property name
			//
			bool propertyNameSet = actualPropertyName != null && actualPropertyName.Length > 0;

			// set the delegate that will be called when the validation property
			// value changes
			//
			Delegate onValidationPropertyChangedDelegate = new EventHandler(this.OnValidationPropertyChanged);

			// determine whether to register for property changed events
			//
			bool hookPropertyChanged = trigger == ValidationTrigger.OnPropertyValueChanged;

			if (register)
			{
				control.Disposed += new EventHandler(this.OnControlDisposed);

				// Programmatic and other triggers hook only Disposed; validation then runs only
				// when called explicitly.
				if (trigger == ValidationTrigger.OnValidating
					|| trigger == ValidationTrigger.OnPropertyValueChanged)
				{
					control.Validating += new CancelEventHandler(this.OnControlValidating);

					if (hookPropertyChanged)
					{
						// Without an explicit property name the editor's ValueChanged stands in
						// for a property change notification; with a name, the named control
						// property is watched instead.
						if (!propertyNameSet && editor != null)
							editor.ValueChanged += new EventHandler(this.OnEditorValueChanged);
						else
							ValidatorUtilities.HookPropertyChanged(control, propertyName, true, onValidationPropertyChangedDelegate);
					}

					if (controlEditor != null)
					{
						controlEditor.BeforeExitEditMode += new BeforeExitEditModeEventHandler(this.OnEditorBeforeExitEditMode);

						// determine whether to register for property changed events
						//
						if (hookPropertyChanged)
							controlEditor.ValueChanged += new EventHandler(this.OnEditorValueChanged);
					}
				}
			}
			else
			{
				// Unhook the editors as well.
				// 
				control.Disposed -= new EventHandler(this.OnControlDisposed);
				control.Validating -= new CancelEventHandler(this.OnControlValidating);
				ValidatorUtilities.HookPropertyChanged(control, propertyName, false, onValidationPropertyChangedDelegate);

				if (controlEditor != null)
				{
					controlEditor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(this.OnEditorBeforeExitEditMode);
					controlEditor.ValueChanged -= new EventHandler(this.OnEditorValueChanged);
				}

				if (editor != null)
				{
					editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(this.OnEditorBeforeExitEditMode);
					editor.ValueChanged -= new EventHandler(this.OnEditorValueChanged);
				}
			}
		}

		private void OnControlDisposed(object sender, EventArgs e)
		{
			Control control = sender as Control;

			// A cached result that still refers to this control is reset to Valid with no
			// settings, so it keeps no reference to the disposed control or its settings.
			if ( null != this.unusedValidationResult && null != this.unusedValidationResult.ValidationSettings && this.unusedValidationResult.ValidationSettings.Control == control )
				this.unusedValidationResult.Initialize( ValidationStatus.Valid, null, null );

			this.RemoveControl(control);
		}

		#endregion //HookEvents

		#region OnControlValidating

		/// <summary>
		/// Decides whether focus may leave the control. Setting Cancel keeps focus, and only when
		/// RetainFocusOnError is on and the value is invalid.
		/// </summary>
		private void OnControlValidating(object sender, CancelEventArgs e)
		{
			Control control = sender as Control;

			ValidationSettings validationSettings = this.ValidationSettingsTable[control];

			if (!ValidationManager.VerifyValidationSettings(validationSettings, "OnControlValidating"))
				return;

			// determine whether to retain focus
			//
			bool retainFocusOnError = validationSettings.RetainFocusOnError;

			// get the control's validation trigger
			//
			ValidationTrigger trigger = validationSettings.ValidationTriggerResolved;

			// case by the user-specified validation trigger
			//
			switch (trigger)
			{
				case ValidationTrigger.OnValidating:
				{
					// validate the control value
					//
					object value = validationSettings.GetControlPropertyValue();
					// isSingleEntity is true here, so the status is also stored in
					// LastValidationStatusControl for later focus checks.
					ValidationResult result = ValidationHelper(this.ultraValidator, value, control, validationSettings, ValidationTrigger.OnValidating, true, true, true, true);
					if (result == null)
					{
						retainFocusOnError = false;
						break;
					}
					
					bool isValid = result.IsValid;

					retainFocusOnError = retainFocusOnError && !isValid;

					// if it's valid then hide the error image
					//
					if (isValid)
						validationSettings.HideErrorImage();

					break;
				}

				case ValidationTrigger.OnPropertyValueChanged:
					// With OnPropertyValueChanged the value was already validated on each change,
					// so the stored status decides focus instead of validating again.
					retainFocusOnError = retainFocusOnError && (validationSettings.LastValidationStatusControl != ValidationStatus.Valid);
					break;
			}

			// if not retaining focus then set the cancel bit to true
			//
			e.Cancel = retainFocusOnError;

			// if not retaining focus hide the current balloon tip
			//
			if ( !retainFocusOnError )
				ultraValidator.HideBalloonTip( );
		}

		#endregion //OnControlValidating

		#region OnValidationPropertyChanged

		private void OnValidationPropertyChanged(object sender, EventArgs e)
		{
			Control control = sender as Control;

			ValidationSettings validationSettings = this.ValidationSettingsTable[control];

			if (!ValidationManager.VerifyValidationSettings(validationSettings, "OnValidationPropertyChanged"))
				return;

			// get the validation property value
			//
			object value = validationSettings.GetControlPropertyValue();
			// The value is read first but changes made while the control lacks focus, such as
			// programmatic assignments, are not validated here.
			if (!control.ContainsFocus)
				return;

			this.ultraValidator.HideBalloonTip();

				// validate the value
				//
				ValidationResult result = ValidationHelper(this.ultraValidator, value, control, validationSettings, ValidationTrigger.OnPropertyValueChanged, true, true, true, true);

				bool isValid = result.IsValid;

				// if it's valid then hide the error image
				//
				if (isValid)
					validationSettings.HideErrorImage();
		}

		#endregion //OnValidationPropertyChanged

		#region OnEditorBeforeExitEditMode

		/// <summary>
		/// The editor counterpart of OnControlValidating. Here Cancel keeps the editor in edit
		/// mode.
		/// </summary>
		private void OnEditorBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			ValidationSettings validationSettings = this.ValidationSettingsTable[editor];

			// veryify the validation settings
			//
			if (!ValidationManager.VerifyValidationSettings(validationSettings, "OnEditorBeforeExitEditMode"))
				return;

			// determine whether to retain focus
			//
			bool retainFocusOnError = validationSettings.RetainFocusOnError;

			// get the editor's validation trigger
			//
			ValidationTrigger trigger = validationSettings.ValidationTriggerResolved;

			// case by the user-specified validation trigger
			//
			switch (trigger)
			{
				case ValidationTrigger.OnValidating:
				{
					// When the edit is being discarded the value will not be committed, so it is
					// not validated and the editor is always allowed to exit.
					if ( !e.ApplyChanges )
					{
						retainFocusOnError = false;
						break;
					}

					bool isEditorValueValid = editor.IsValid;

					// validate the editor value
					//
					object value = isEditorValueValid ? editor.Value : null;
					ValidationResult result = ValidationHelper(this.ultraValidator, value, editor, validationSettings, ValidationTrigger.OnValidating, true, true, true, isEditorValueValid);

					retainFocusOnError = retainFocusOnError && null != result && !result.IsValid;
					break;
				}

				case ValidationTrigger.OnPropertyValueChanged:
					// Relies on LastValidationStatusEditor, which OnEditorValueChanged keeps up to
					// date.
					retainFocusOnError = retainFocusOnError && (validationSettings.LastValidationStatusEditor != ValidationStatus.Valid);
					break;
			}

			// if not retaining focus then set the cancel bit to true
			//
			e.Cancel = retainFocusOnError;

			// if not retaining focus hide the current balloon tip
			//
			if ( !retainFocusOnError )
				ultraValidator.HideBalloonTip( );
		}

		#endregion //OnEditorBeforeExitEditMode

		#region OnEditorValueChanged

		/// <summary>
		/// The balloon tip is hidden on every change, before validation, so a stale tip never stays
		/// next to a value that was just edited.
		/// </summary>
		private void OnEditorValueChanged(object sender, EventArgs e)
		{
			this.ultraValidator.HideBalloonTip();

			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			ValidationSettings validationSettings = this.ValidationSettingsTable[editor];

			// veryify the validation settings
			//
			if (!ValidationManager.VerifyValidationSettings(validationSettings, "OnEditorBeforeExitEditMode"))
				return;

			bool isEditorValueValid = editor.IsValid;

			// validate the editor value
			//
			object value = isEditorValueValid ? editor.Value : null;

			// Associate the entity with the editor's control if any rather than
			// the editor itself because ValidationSettingsTable doesn't contain
			// an entry for the editor.
			// 
			object entity = editor;
			// Indexing throws if the editor is unmapped, but the settings lookup above already
			// returned for unmapped editors, so the key exists here.
			Control control = this.Editors[editor];
			if ( control is IProvidesEmbeddableEditor )
			{
				EmbeddableEditorBase mainEditor = ((IProvidesEmbeddableEditor)control).Editor;
				if ( mainEditor != editor )
					entity = control;
			}

			ValidationResult result = ValidationHelper( this.ultraValidator, value, entity, validationSettings, ValidationTrigger.OnPropertyValueChanged,
				true, true, true, isEditorValueValid );

			bool isValid = result.IsValid;

			bool isPrevValid = validationSettings.LastValidationStatusEditor == ValidationStatus.Valid;

			// The error appearance is repainted only when validity flips, for example from Valid
			// to ConditionFailure, not on every keystroke.
			if (isValid != isPrevValid)
			{
				EmbeddableUIElementBase elem = editor.ElementBeingEdited;
				validationSettings.RefreshErrorAppearance(elem, true);
			}

			// if it's valid then hide the error image
			//
			validationSettings.LastValidationStatusEditor = result.Status;
			// The error image belongs to the control and is hidden whenever the value is valid,
			// whether the result was reported for the control or for its main editor.
			if ( isValid )
				validationSettings.HideErrorImage();
		}

		#endregion //OnEditorValueChanged

		#region AddControl

		/// <summary>
		/// Does nothing for a control that is already registered. Settings passed in must not
		/// belong to another validator or another control; otherwise an exception is thrown.
		/// </summary>
		private void AddControl(Control control, ValidationSettings validationSettings)
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;
			Dictionary<EmbeddableEditorBase, Control> editors = this.Editors;

			if (!controls.ContainsKey(control))
			{
				if (validationSettings == null)
					validationSettings = new ValidationSettings(this.ultraValidator, control);
				else
				{
					UltraValidator previousUltraValidator = validationSettings.UltraValidator;
					if (previousUltraValidator != null && previousUltraValidator != this.ultraValidator)
						throw new Exception(SR.GetString("UltraValidator_Exception_ValidationSettingsAlreadyAssociatedWithValidator"));
				
					Control previousControl = validationSettings.Control;
					if ( null != previousControl && previousControl != control )
					{
						string prevControlName = previousControl.Name;
						string resourceId =  string.IsNullOrEmpty( prevControlName ) 
							? "UltraValidator_Exception_ValidationSettingsAlreadyAssociatedWithControl1" 
							: "UltraValidator_Exception_ValidationSettingsAlreadyAssociatedWithControl2";
						throw new Exception( SR.GetString( resourceId, prevControlName ) );
					}

					validationSettings.Initialize(this.ultraValidator, control);
				}

				controls.Add(control, validationSettings);

                // Associate the editor and the control
				//
				IProvidesEmbeddableEditor objectWithEmbeddableEditor = control as IProvidesEmbeddableEditor;
				EmbeddableEditorBase controlEditor = objectWithEmbeddableEditor != null ? objectWithEmbeddableEditor.Editor : null;
				if (controlEditor != null)
				{
					// An editor can be mapped already when the same editor instance was reassigned
					// to a different control; the old mapping is replaced rather than causing Add
					// to throw on a duplicate key.
					if ( editors.ContainsKey( controlEditor ) )
						editors.Remove( controlEditor );

					editors.Add(controlEditor, control);
				}

				EmbeddableEditorBase editor = ValidatorUtilities.GetControlEditor(control);
				if (editor != null)
				{
					// Remove the existing editor from the editors dictionary before adding it.
					// Editors could change if a user passes in a new control as a master control for lookup
					// or combo. They would simply reassign the control and not call SetValidationSettings
					// or refresh the control through which we add it to the Editors collection.
					// 
					if ( editors.ContainsKey( editor ) )
						editors.Remove( editor );

					editors.Add(editor, control);
				}

				// register it
				//
				ValidatorManager.RegisterValidator(this.ultraValidator, control);

				// During initialization hooking is deferred, for the reason given in HookEvents.
				if (!this.ultraValidator.IsInitializing)
					this.HookEvents(control, true);
			}
		}

		#endregion //AddControl

		#region RemoveControl

		private void RemoveControl(Control control)
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;
			Dictionary<EmbeddableEditorBase, Control> editors = this.Editors;
            // Reading the property creates the lookup table over the same dictionaries if it does
            // not exist yet.
            var settingsTable = this.ValidationSettingsTable;			
            
            if (!controls.ContainsKey(control))
				return;

			ValidationSettings validationSettings = controls[control];

            // The validator is told the settings are detaching before the events are unhooked and
            // the settings disposed, while the settings are still intact.
            this.ultraValidator.OnValidationSettingsAttached(validationSettings, false);
			
			// Unhook events
			//
			this.HookEvents(control, false);

			// Unregister
			//
			ValidatorManager.UnRegisterValidator(control);

			// Discard the associated editors
			//
			ValidatorUtilities.RemoveAssociatedEditors(control, editors);

			// The entry is removed before the settings are disposed so no lookup made during
			// disposal can return disposed settings.
			controls.Remove(control);

			if (validationSettings != null)
				validationSettings.Dispose();

		}

		/// <summary>
		/// Editor events are unhooked directly from the map first, which also covers editors that
		/// HookEvents would no longer find for a control.
		/// </summary>
		private void RemoveControls()
		{
			if (this.controls == null)
				return;

			// Just cleanup the editors collection here.
			// 
			if ( this.editors != null )
			{
				// unhook the editor events
				//
				foreach (KeyValuePair<EmbeddableEditorBase, Control> o in this.editors)
				{
					EmbeddableEditorBase editor = o.Key;
					editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler(this.OnEditorBeforeExitEditMode);
					editor.ValueChanged -= new EventHandler(this.OnEditorValueChanged);
				}
			}

			// A copy of the keys is iterated because RemoveControl changes the dictionary, which
			// would break a foreach over it.
			List<Control> l = this.GetControlList( );
			for ( int i = 0, count = l.Count; i < count; i++ )
			{
				Control control = l[i];

				this.RemoveControl( control );
			}
		}

		#endregion //RemoveControl

		#region VerifyValidationSettings

		private static bool VerifyValidationSettings(ValidationSettings validationSettings, string methodName)
		{
			if (validationSettings == null)
				return false;

			return true;
		}

		#endregion //VerifyValidationSettings

		#region GetEditor

		/// <summary>
		/// Linear search; returns the first editor mapped to the control, which may be either its
		/// main editor or another associated editor.
		/// </summary>
		public EmbeddableEditorBase GetEditor(Control control)
		{
			if (this.editors == null)
				return null;

			foreach (KeyValuePair<EmbeddableEditorBase, Control> kvp in editors)
			{
				Control editorControl = kvp.Value;

				if (control == editorControl)
					return kvp.Key;
			}

			return null;
		}

		#endregion //GetEditor

		#region GetControlList

		public List<Control> GetControlList()
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;

			List<Control> ret = new List<Control>(controls.Count);
			foreach ( KeyValuePair<Control, ValidationSettings> kvp in controls )
			{
				Control control = kvp.Key;
				ret.Add( control );
			}

			return ret;
		}

		#endregion //GetControlList

		#region Contains

		/// <summary>
		/// Always true for any control that passes verification, since GetValidationSettings
		/// registers the control if it is missing; invalid controls throw instead.
		/// </summary>
		public bool Contains(Control control)
		{
			ValidationSettings validationSettings = this.GetValidationSettings(control);
			return validationSettings != null;
		}

		#endregion //Contains

		#region ValidationHelper

		/// <summary>
		/// Runs one validation and returns its result, or null when the settings are null or a
		/// validation is already running on this validator.
		/// </summary>
		internal static ValidationResult ValidationHelper(UltraValidator ultraValidator, object value, object entity, ValidationSettings validationSettings, ValidationTrigger trigger, bool fireValidating, bool fireValidationError, bool isSingleEntity)
		{
			return ValidationHelper( ultraValidator, value, entity, validationSettings, trigger, fireValidating, fireValidationError, isSingleEntity, true );
		}

		// Added an overload which takes in editorValueIsValid.
		// 
		internal static ValidationResult ValidationHelper( UltraValidator ultraValidator, object value, object entity, ValidationSettings validationSettings,
			ValidationTrigger trigger, bool fireValidating, bool fireValidationError, bool isSingleEntity, bool editorValueIsValid )
		{
			Validation validation;

			return ValidationHelper( ultraValidator, value, entity, validationSettings, trigger,
				fireValidating, fireValidationError, isSingleEntity, editorValueIsValid, out validation );
		}

		internal static ValidationResult ValidationHelper( UltraValidator ultraValidator, object value, object entity, ValidationSettings validationSettings,
			ValidationTrigger trigger, bool fireValidating, bool fireValidationError, bool isSingleEntity, bool editorValueIsValid, out Validation validation )
		{
			return ValidationHelper( ultraValidator, value, entity, validationSettings, trigger,
				fireValidating, fireValidationError, isSingleEntity, editorValueIsValid, out validation, null );
		}

		// Added an overload which takes in a ValidationResult to avoid creating new instances of it.
		// 
		internal static ValidationResult ValidationHelper( UltraValidator ultraValidator, object value, object entity, ValidationSettings validationSettings,
			ValidationTrigger trigger, bool fireValidating, bool fireValidationError, bool isSingleEntity, bool editorValueIsValid,
			out Validation validation, ValidationResult validationResult )
		{
			validation = null;

			// return null if the settings is null
			//
			if ( validationSettings == null )
				return null;

			// Handle self-reentrancy so we don't end up in infinite loops.
			// 
			if ( ultraValidator.validationInProgress )
				return null;

			try
			{
				ultraValidator.validationInProgress = true;

				ValidationStatus status = ValidationStatus.Valid;

				bool conditionFailCalled = false;
				// Programmatic validation ignores the Enabled setting. When not enabled the status
				// stays Valid and no Validating event fires.
				bool enabled = trigger == ValidationTrigger.Programmatic || validationSettings.EnabledResolved;

				if ( enabled )
				{
					bool isRequired = validationSettings.IsRequired;

					// If the editor value is not valid, for instance a date editor when the user is in the midle
					// of editing and hasn't fully typed in the value, then the editor will send out an invalid
					// value. Such values should always be considered "Empty" and not qualified against the validation
					// condition.
					// 
					bool valueNullOrEmpty = editorValueIsValid ? ValidatorUtilities.IsNullOrEmpty( value, validationSettings.EmptyValueCriteriaResolved ) : true;
				
					bool valid = true;
					bool conversionFailure = false;

					if ( !editorValueIsValid )
					{
						valid = false;
						status = ValidationStatus.EditorValueInvalid;
					}
					else
					{
						if ( !valueNullOrEmpty )
						{
							Type dataType = validationSettings.DataType;

							// attempt to convert the value to the specified data type
							//
							if ( null != dataType )
							{
								// A failed conversion leaves the original value in place and skips
								// the condition, since value is only replaced when the conversion
								// succeeds.
								object convertedValue = ValueConstraint.ValueToDataValue( value, dataType, null, null );

								if ( null == convertedValue )
								{
									conversionFailure = true;
									valid = false;
								}
								else
									value = convertedValue;
							}

							// check the Condition
							//
							if ( null != value )
							{
								ICondition condition = validationSettings.Condition;
								if ( null != condition )
								{
									conditionFailCalled = !condition.Matches( value, null );
									valid = !conditionFailCalled;
								}
							}
						}

						// Empty values never reach the condition; their validity depends only on
						// IsRequired. An empty optional value is valid with status Valid.
						if ( valueNullOrEmpty )
							valid = !isRequired;

						// Only one status is reported, in this priority: conversion failure,
						// condition failure, then empty required value.
						if ( conversionFailure )
							status = ValidationStatus.ConversionFailure;
						else if ( conditionFailCalled )
							status = ValidationStatus.ConditionFailure;
						else if ( isRequired && valueNullOrEmpty )
							status = ValidationStatus.ValueNullOrEmpty;
					}

					// fire the Validating event
					//
					if ( fireValidating )
					{
						ValidatingEventArgs e2 = new ValidatingEventArgs( entity, validationSettings, value, valid, trigger, status );
						ultraValidator.EventManager.FireEvent( ValidatorEventIds.Validating, e2 );

						// A handler can only turn a valid result invalid, which sets
						// ProgrammaticFailure; it cannot turn an invalid one valid.
						if ( valid && !e2.IsValid )
							status = ValidationStatus.ProgrammaticFailure;
					}
				}

				// Only single-control validation updates the stored status; the multi-control
				// ValidateControls passes false.
				if ( entity is Control && isSingleEntity )
					validationSettings.LastValidationStatusControl = status;

				// build the ValidationResult
				//
				ValidationResult result = null;
				// The supplied result is reinitialized and returned instead of allocating a new
				// one, so the caller receives its own instance back.
				if ( null != validationResult )
				{
					validationResult.Initialize( status, validationSettings, value );
					result = validationResult;
				}
				else
					result = new ValidationResult( status, validationSettings, value );

				// if it's invalid then we need to fire an appropriate event
				//
				if ( fireValidationError && !result.IsValid )
				{
					// build a validation
					//
					validation = Validation.FromValidationResult( result, trigger );

					NotificationSettings notificationSettings = validationSettings.GetResolvedNotificationSettings( value, status );

					// fire ValidationError event
					//
					ValidationErrorEventArgs e2 = new ValidationErrorEventArgs( validation, entity, notificationSettings );
					ultraValidator.EventManager.FireEvent( ValidatorEventIds.ValidationError, e2 );

					// Handlers may replace NotificationSettings on the event args, and the
					// notification uses whatever they leave there.
					if ( !result.IsValid )
						NotificationSettings.Notify( ultraValidator, entity, value, result.ValidationSettings, e2.NotificationSettings );

					// dirty the child elements for single entity editors
					//
					EmbeddableEditorBase editor = entity as EmbeddableEditorBase;
					EmbeddableUIElementBase editorElement = null != editor && editor.IsInEditMode ? editor.ElementBeingEdited : null;
					if ( null != editorElement )
						editorElement.DirtyChildElements( false );
				}

				return result;

			} finally	// Handle self-reentrancy
			{
				ultraValidator.validationInProgress = false;
			}
		}

		#endregion //ValidationHelper

		#region IsValid

		/// <summary>
		/// Validates without firing any events and reuses one cached result object. Returns false
		/// when no validator or manager is available.
		/// </summary>
		internal static bool IsValid( UltraValidator ultraValidator, object value, ValidationSettings validationSettings )
		{
			ValidationManager validationManager = null != ultraValidator ? ultraValidator.ValidationManager : null;
			if ( null == validationManager )
				return false;

			if ( null == validationManager.unusedValidationResult )
				validationManager.unusedValidationResult = new ValidationResult( ValidationStatus.Valid, validationSettings, value );
			else
				validationManager.unusedValidationResult.Initialize( ValidationStatus.Valid, validationSettings, value );

			Validation unused;
			ValidationResult res = ValidationHelper( ultraValidator, value, validationSettings.Control, validationSettings, ValidationTrigger.Default,
				false, false, true, true, out unused, validationManager.unusedValidationResult );

			return res.IsValid;
		}

		#endregion //IsValid

		#region Validate

		/// <summary>
		/// Every listed control must be registered: indexing Controls throws for an unknown
		/// control. The ValidationError event fires once for all errors, not per control.
		/// </summary>
		public static Validation ValidateControls(UltraValidator ultraValidator, List<Control> controls, bool fireValidatingEvent, bool fireValidationErrorEvent)
		{
			if (ultraValidator == null)
				throw new ArgumentNullException("ultraValidator");

			// create a results collection
			//
			ValidationManager validationManager = ultraValidator.ValidationManager;
			ValidationResultsCollection results = new ValidationResultsCollection();

			// validate each control
			//
			for (int i = 0; i < controls.Count; i++)
			{
				Control control = controls[i];

				// get the ValidationSettings
				//
				ValidationSettings validationSettings = validationManager.Controls[control];
				if (validationSettings != null)
				{
					// get the control's value.
					//
					object value = validationSettings.GetControlPropertyValue();

					// validate it
					//
					ValidationResult result = ValidationHelper(ultraValidator, value, control, validationSettings, ValidationTrigger.Programmatic, fireValidatingEvent, false, false, true);

					// if it's valid then hide the error image
					//
					if (result.IsValid)
						validationSettings.HideErrorImage();

					// add it to the results
					//
					results.Add(result);
				}
			}

			// build a validation
			//
			Validation validation = new Validation(results, ValidationTrigger.Programmatic);

			// if there are errors and we're firing a ValidationError event then fire it here
			//
			if (fireValidationErrorEvent && !validation.IsValid)
			{
				ValidationErrorEventArgs e = new ValidationErrorEventArgs( validation );
				ultraValidator.EventManager.FireEvent(ValidatorEventIds.ValidationError, e);
			}

			return validation;
		}

		#endregion //Validate

		#region NotifyForMultipleEntityValidation

		public static void NotifyForMultipleEntityValidation( UltraValidator ultraValidator, Validation validation, bool showErrorImage, bool showMessageBox )
		{
			if ( ultraValidator == null )
				throw new ArgumentNullException( "ultraValidator" );

			if ( validation == null )
				throw new ArgumentNullException( "validation" );

			// If we are asked to neither show error image nor show a message box then return.
			// 
			if ( validation.IsValid || ( !showErrorImage && !showMessageBox ) )
				return;

			ValidationResultsCollection errors = validation.Errors;
			StringBuilder nfNew = showMessageBox ? new StringBuilder( ) : null;
			if ( nfNew != null )
			{
				nfNew.Append( SR.GetString( "Validate_ErrorNotificationMessageHeader" ) );
				nfNew.Append( Environment.NewLine );
				nfNew.Append( Environment.NewLine );
			}

			Form form = null;
			bool append = false;

			for ( int i = 0, count = errors.Count; i < count; i++ )
			{
				ValidationResult result = errors[i];
				ValidationSettings validationSettings = result.ValidationSettings;

				object value = result.Value;

				string header = string.Empty;
				string message = string.Empty;
				Image image = null;

				validationSettings.ResolveNotificationProperties( value, ref header, ref message, ref image );

				// First add the messages to the message box string if we are asked to show the
				// message box.
				// 
				if ( showMessageBox )
				{
					// The owning form of the first error's control is used as the message box
					// owner, even when later errors belong to other forms.
					if ( i == 0 )
						form = ValidatorUtilities.GetForm( validationSettings.Control );

					// If the control is in a visible container and UltraValidator.ValidateHiddenControls
					// property is set to true then we need to take the visibility property into
					// account to determine whether to show the notification.
					// 
					Control control = validationSettings.Control;
					// Messages from hidden controls are left out unless ValidateHiddenControls is
					// set. With no message appended, no box is shown.
					if ( null != control && ( control.Visible || ultraValidator.ValidateHiddenControls ) )
					{
						nfNew.AppendLine( message );
						append = true;
					}
				}

				// Now display the error image if we are asked to.
				// 
				if ( showErrorImage )
					validationSettings.ShowErrorImage( header, message, image );
			}

			// Now finally show the messages in the message box
			// 
			if ( showMessageBox && append )
			{
				string messageBoxText = nfNew.ToString( );
				string caption = ultraValidator.MessageBoxCaption;
				UltraMessageBoxManager.Show( form, messageBoxText, caption, MessageBoxButtons.OK, ultraValidator.MessageBoxIcon );
			}
		}

		#endregion // NotifyForMultipleEntityValidation

		#region OnErrorImageChanged

		public void OnErrorImageChanged()
		{
			// don't do anything for design time
			//
			if (this.ultraValidator.IsDesignMode)
				return;

			Dictionary<Control, ValidationSettings> controls = this.Controls;
			foreach (KeyValuePair<Control, ValidationSettings> kvp in controls)
			{
				ValidationSettings validationSettings = kvp.Value;
				if (validationSettings.IsErrorImageVisible)
					validationSettings.RefreshErrorImage();
			}
		}

		#endregion //OnErrorImageChanged

		#region OnErrorAppearanceChanged

		public void OnErrorAppearanceChanged()
		{
			// don't do anything for design time
			//
			if (this.ultraValidator.IsDesignMode)
				return;

			Dictionary<Control, ValidationSettings> controls = this.Controls;
			foreach (KeyValuePair<Control, ValidationSettings> kvp in controls)
			{
				ValidationSettings validationSettings = kvp.Value;
				validationSettings.RefreshErrorAppearance(true, false);
			}
		}

		#endregion //OnErrorAppearanceChanged

		#region BlinkErrorImage

		public void OnErrorImageBlinkPropertyChanged(ErrorImageBlinkStyle blinkStyle, int blinkRate)
		{
			switch (blinkStyle)
			{
				case ErrorImageBlinkStyle.Always:
				{
					// always make the error images blink
					//
					Timer timer = this.ErrorImageBlinkTimer;
					// The handler is removed before it is added so repeated calls with Always keep
					// exactly one subscription while the interval is updated.
					timer.Tick -= new EventHandler(this.OnErrorImageBlinkTimerTick);
					timer.Interval = blinkRate;
					timer.Enabled = true;
					timer.Tick += new EventHandler(this.OnErrorImageBlinkTimerTick);
					break;
				}

				case ErrorImageBlinkStyle.Never:
				{
					// never blink the error images
					//
					if (this.errorImageBlinkTimer != null)
					{
						this.errorImageBlinkTimer.Enabled = false;
						this.errorImageBlinkTimer.Tick -= new EventHandler(this.OnErrorImageBlinkTimerTick);
						this.errorImageBlinkTimer.Dispose();
						this.errorImageBlinkTimer = null;
					}

					Dictionary<Control, ValidationSettings> controls = this.Controls;
					foreach (KeyValuePair<Control, ValidationSettings> kvp in controls)
					{
						ValidationSettings validationSettings = kvp.Value;
						// Once blinking stops, every image is left visible so none stays hidden
						// from the last toggle.
						validationSettings.SetErrorImageVisibility(true);
					}
					
					break;
				}
			}
		}

		/// <summary>
		/// Each tick flips visibility for every registered control.
		/// </summary>
		private void OnErrorImageBlinkTimerTick(object sender, EventArgs e)
		{
			Dictionary<Control, ValidationSettings> controls = this.Controls;
			foreach (KeyValuePair<Control, ValidationSettings> kvp in controls)
			{
				ValidationSettings validationSettings = kvp.Value;
				validationSettings.ToggleErrorImageVisibility();
			}
		}
		#endregion //BlinkErrorImage

		#region DirtyControlElement

		public void DirtyControlElement(Control control, bool refresh)
		{
			if (control == null)
				return;

			this.DirtyControlElementsHelper(control, refresh);
		}

		public void DirtyControlElements(bool refresh)
		{
			this.DirtyControlElementsHelper(null, refresh);
		}

		private void DirtyControlElementsHelper(Control control, bool refresh)
		{
			// A null control means every registered control. A snapshot list is used so the
			// dictionary is not enumerated during repaint.
			IList<Control> controls = control == null ? (IList<Control>)this.GetControlList() : new Control[] { control };
				
			List<Control> refreshList = refresh ? new List<Control>( controls.Count ) : null;

			for (int i = 0, count = controls.Count; i < count; i++)
			{
				Control temp = controls[i];

				IUltraControlElement ultraControlElement = temp as IUltraControlElement;
				if (ultraControlElement != null)
				{
					ControlUIElementBase controlUIElement = ultraControlElement.MainUIElement;
					if (controlUIElement != null)
					{
						// All controls are dirtied first and refreshed in a second pass, so each
						// refresh paints already-invalidated elements.
						controlUIElement.DirtyChildElements(true);
						if (refreshList != null)
							refreshList.Add(temp);
					}
				}
			}

			if (refreshList != null)
			{
				for (int i = 0, count = refreshList.Count; i < count; i++)
					refreshList[i].Refresh();
			}
		}
		#endregion //DirtyControlElement

		#region Nested Type: _ValidationSettingsTable

		/// <summary>
		/// Read-only lookup over the manager's dictionaries. Unknown controls or editors yield null
		/// instead of throwing.
		/// </summary>
		internal class _ValidationSettingsTable
		{
			private Dictionary<Control, ValidationSettings> controls;
			private Dictionary<EmbeddableEditorBase, Control> editors;

			#region Constructor

			internal _ValidationSettingsTable(Dictionary<Control, ValidationSettings> controls, Dictionary<EmbeddableEditorBase, Control> editors)
			{
				this.controls = controls;
				this.editors = editors;
			}
			#endregion //Constructor

			#region Item

			public ValidationSettings this[Control control]
			{
				get
				{
					if (!this.controls.ContainsKey(control))
						return null;

					return this.controls[control];
				}
			}

			public ValidationSettings this[EmbeddableEditorBase editor]
			{
				get
				{
					Control control = null;
					if (this.editors.ContainsKey(editor))
						control = this.editors[editor];

					// An editor maps to settings only through its control, so both lookups must
					// succeed.
					if (control == null || !this.controls.ContainsKey(control))
						return null;

					return this.controls[control];
				}
			}
			#endregion //Item
		}

		#endregion //Nested Type: _ValidationSettingsTable
	}

	#endregion //ValidationManager Class
}
