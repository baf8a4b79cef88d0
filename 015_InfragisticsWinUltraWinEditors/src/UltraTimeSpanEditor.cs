using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents an UltraTextEditor control with the appearance of a TimeSpanEditor control.
	/// </summary>
	[ToolboxBitmap(typeof(UltraTimeSpanEditor), "ToolboxBitmaps.CLR2.UltraTimeSpanEditor.png")]
	[Designer("Infragistics.Win.UltraWinEditors.UltraTimeSpanEditorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[Infragistics.Shared.UltraLicense("UltraTimeSpanEditor")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[DefaultProperty("Value")]
	[Infragistics.Shared.LocalizedDescription("LD_UltraTimeSpanEditor")]
	[DefaultBindingProperty("Value")]
	public class UltraTimeSpanEditor : UltraTextEditor, IProvidesEmbeddableEditor, Infragistics.Shared.IUltraLicensedComponent
	{
		private Infragistics.Shared.UltraLicense license = null;
		private FormattedTimeSpan? value = null;
		private static readonly FormattedTimeSpan DefaultValue = FormattedTimeSpan.Empty;

		private TimeSpanEditor editor = null;

		private TimeSpanFormatInfo formatInfo = null;
		private TimeSpanEditorOwner editorOwner = null;

		private TimeSpanEditor providedEditor = null;

		// The 'real' min and max values are actually determined by the TimeSpanEditor.
		// We have separate props so that we can store the values for the user.
		private TimeSpan minValue = TimeSpanEditor.MinValue;
		private TimeSpan maxValue = TimeSpanEditor.MaxValue;

		private static readonly object EVENT_ValidationError = new object();


		/// <summary>
		/// Initializes a new <see cref="UltraTimeSpanEditor"/>
		/// </summary>
		public UltraTimeSpanEditor()
		{
            try
            {
                this.license = LicenseManager.Validate(typeof(UltraTimeSpanEditor), this) as Infragistics.Shared.UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
                // OK we don't have a license so nothing to do
            }

			this.editorOwner = new TimeSpanEditorOwner(this);
		}

		#region ValidationError

		/// <summary>
		/// Occurs when the user has entered an invalid value and attempts to leave edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="TimeSpanEditorValidationErrorEventArgs"/> passed to the event handlers can be used to determine whether the user is prompted with a message and whether the control retains the focus.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTimeSpanEditor_E_ValidationError")]
		public event TimeSpanEditorValidationErrorHandler ValidationError
		{
			add
			{
				this.Events.AddHandler(EVENT_ValidationError, value);
			}

			remove
			{
				this.Events.RemoveHandler(EVENT_ValidationError, value);
			}
		}

		/// <summary>
		/// Raises the <see cref="ValidationError"/> event.
		/// </summary>
		protected virtual void OnValidationError(TimeSpanEditorValidationErrorEventArgs e)
		{
			TimeSpanEditorValidationErrorHandler handler = (TimeSpanEditorValidationErrorHandler)this.Events[UltraTimeSpanEditor.EVENT_ValidationError];

			if (handler != null)
				handler(this, e);
		}

		#endregion //ValidationError

		#region Exposed properties

		/// <summary>
		/// Hides this property of the underlying editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override bool AcceptsTab
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Hides this property of the underlying editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override bool AcceptsReturn
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Hides this property of the underlying editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Multiline
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Hides this property of the underlying editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override char PasswordChar
		{
			get
			{
				return '\0';
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Hides this property of the underlying editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override ScrollBars Scrollbars
		{
			get
			{
				return ScrollBars.None;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		/// <summary>
		/// Hides this property of the underlying editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker SpellChecker
		{
			get
			{
				return null;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
            
		/// <summary>
		/// Hides this property of the underlying editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override bool WordWrap
		{
			get
			{
				return false;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		#endregion // Exposed properties

		#region Properties

		#region Property: Editor

		/// <summary>
		/// Returns the base editor that this control is a wrapper for.
		/// </summary>
		public override EmbeddableEditorBase Editor
		{
			get { return this.CreateEditorWithText() as TimeSpanEditor; }
		}

		private void SyncEditorProperties()
		{
			if (this.editor != null && this.providedEditor != null)
			{
				this.providedEditor.SpinButtonVisible = this.editor.SpinButtonVisible;
			}
		}
		#endregion //Editor

		#region Property: Value

		/// <summary>
		/// Gets/sets the value of the control.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property returns the value as an object. If you need to access the value as a <see cref="System.TimeSpan"/> you can use the <see cref="UltraTimeSpanEditor.TimeSpan"/> property.</p>
		/// </remarks>
		/// <seealso cref="UltraTimeSpanEditor.TimeSpan"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), Bindable(true)]
		public override object Value
		{
			// While editing, a valid editor value wins over the stored one; otherwise the stored
			// value is used. TimeSpan.MinValue acts as the "no value" marker, so it comes back as
			// null when Nullable and as TimeSpan.Zero when not.
			get 
			{
				TimeSpan timeSpan = TimeSpan.MinValue;

				TimeSpanEditor editor = this.Editor as TimeSpanEditor;

				if (editor.IsInEditMode &&
					!editor.IsEnteringEditMode &&
					editor.IsValid)
				{

					if (null == editor.Value)
					{
						return true == this.Nullable
									? (object)null
									: (object)new FormattedTimeSpan(System.TimeSpan.Zero, this.Format);
					}

					else if (editor.Value is FormattedTimeSpan)
					{
						return (FormattedTimeSpan)editor.Value;
					}

					// An editor value that is neither null nor FormattedTimeSpan falls through to
					// here; anything other than a TimeSpan leaves timeSpan at MinValue and is
					// reported as empty.
					if (editor.Value is TimeSpan)
						timeSpan = (TimeSpan)editor.Value;
				}
				else
				{
					timeSpan = this.value.HasValue ? this.value.Value.TimeSpan : TimeSpan.MinValue;
				}

				// Only this path returns a plain TimeSpan; the branches above return a
				// FormattedTimeSpan, so callers must accept either type.
				return timeSpan.Equals(TimeSpan.MinValue)
						? (true == this.Nullable ? null : (object)TimeSpan.Zero)
						: (object)timeSpan;
			}
			set
			{
                this.InternalSetValue(value);
			}
		}

        private void InternalSetValue(object newValue)
        {
            // Invalid values should throw an exception
            object timeSpan = (newValue is FormattedTimeSpan?)
                                            ? (object)(FormattedTimeSpan?)newValue
                                            : ((newValue is System.TimeSpan?)
                                                ? (object)(System.TimeSpan?)newValue
                                                : (newValue is System.TimeSpan
                                                    ? (object)((System.TimeSpan)newValue)
                                                    : null));

            bool isNull = this.ValueIsNull(timeSpan);
            // Bounds are checked against the raw newValue before anything changes, so a negative
            // or out-of-range value throws ArgumentOutOfRangeException and leaves the control
            // untouched.
            UltraTimeSpanEditor.VerifyValue(newValue, this.MinValue, this.MaxValue, isNull, "Value");

            object oldValueAsObject = this.Value;
            TimeSpan newTimeSpan = DefaultValue.TimeSpan;
            TimeSpanFormat newFormat = DefaultValue.Format;
            // The old value is read through Value, so in edit mode the comparison is made against
            // the editor's live value and not the stored field.
            bool valueChanged = UltraTimeSpanEditor.GetValue(newValue, oldValueAsObject, out newTimeSpan, out newFormat);

            if (valueChanged)
            {
                TimeSpanEditor editor = this.Editor as TimeSpanEditor;

                // DBNull is treated as null here as well, but only a Nullable control stores null;
                // otherwise GetValue has already turned a null input into TimeSpan.Zero.
                bool setNull = this.Nullable
                                && (newValue == null || newValue == DBNull.Value);

                // In edit mode only the editor is updated; the stored field is refreshed later
                // through OnValueChanged, which raises the event. Outside edit mode the field is
                // written and the event raised directly.
                if (editor.IsInEditMode)
                {
                    editor.Value = setNull ? null : (object)new FormattedTimeSpan(newTimeSpan, newFormat);
                }
                else
                {
                    this.value = setNull ? null : (FormattedTimeSpan?)new FormattedTimeSpan(newTimeSpan, newFormat);

                    this.FireValueChanged(EventArgs.Empty);
                }

                this.DirtyElement();
                this.NotifyPropChange(PropertyID.Value);
            }
        }


		/// <summary>
		/// Returns true when nullness, duration or format differ from the old value. Missing pieces
		/// of the new value come from the old one, so a plain TimeSpan keeps the current format.
		/// </summary>
		private static bool GetValue(object newValue, object oldValue, out TimeSpan timeSpan, out TimeSpanFormat format)
		{
			TimeSpan currentTimeSpan = DefaultValue.TimeSpan;
			TimeSpanFormat currentFormat = DefaultValue.Format;
			bool isCurrentValueNull = false;
			GetValue(oldValue, out currentTimeSpan, out currentFormat, out isCurrentValueNull);

			TimeSpan newTimeSpan = DefaultValue.TimeSpan;
			TimeSpanFormat newFormat = DefaultValue.Format;
			bool isNewValueNull = false;
			GetValue(newValue, currentTimeSpan, currentFormat, out newTimeSpan, out newFormat, out isNewValueNull);

			// A null new value is reported as TimeSpan.Zero, but the change test below still sees
			// the difference in nullness, so going from zero to null counts as a change.
			timeSpan = isNewValueNull ? TimeSpan.Zero : newTimeSpan;
			format = newFormat;

			return isNewValueNull != isCurrentValueNull || newTimeSpan != currentTimeSpan || newFormat != currentFormat;
		}

		private static void GetValue(object value, out TimeSpan timeSpan, out TimeSpanFormat format)
		{
			bool isNull;
			GetValue(value, out timeSpan, out format, out isNull);
		}
	
		private static void GetValue(object value, out TimeSpan timeSpan, out TimeSpanFormat format, out bool isNull)
		{
			TimeSpan defaultTimeSpan = DefaultValue.TimeSpan;
			TimeSpanFormat defaultFormat = DefaultValue.Format;
			
			GetValue(value, defaultTimeSpan, defaultFormat, out timeSpan, out format, out isNull);
		}
	
		/// <summary>
		/// Null and DBNull set isNull and keep the defaults. A FormattedTimeSpan supplies both
		/// parts; a TimeSpan or TimeSpan? supplies only the duration and keeps the default format.
		/// Unknown types keep both defaults and are not marked null.
		/// </summary>
		private static void GetValue(object value, TimeSpan defaultTimeSpan, TimeSpanFormat defaultFormat, out TimeSpan timeSpan, out TimeSpanFormat format, out bool isNull)
		{
			timeSpan	= defaultTimeSpan;
			format		= defaultFormat;
			isNull		= false;

			if (value == null || value == System.DBNull.Value)
			{
				isNull = true;
				return;
			}
			else if (value is FormattedTimeSpan)
			{
				FormattedTimeSpan fts = (FormattedTimeSpan)value;

				timeSpan	= fts.TimeSpan;
				format		= fts.Format;
				return;
			}
			else if(value is System.TimeSpan)
			{
				timeSpan = (System.TimeSpan)value;
			}
			else if(value is System.TimeSpan?)
			{
				System.TimeSpan? ts = (System.TimeSpan?)value;

				timeSpan = ts.HasValue ? ts.Value : TimeSpan.Zero;
			}
		}

		/// <summary>
		/// Null only when Nullable and no value is stored; a non-nullable control with no stored
		/// value reports zero in the current format.
		/// </summary>
		internal FormattedTimeSpan? InternalValue
		{
			get
			{
				if (Nullable && !this.value.HasValue)
					return null;

				return value.HasValue ? value.Value : new FormattedTimeSpan(System.TimeSpan.Zero, this.Format);
			}
		}

		/// <summary>
		/// A negative duration is always rejected, even when the value counts as null. Min and max
		/// are checked only for non-null values. Example: min 00:05, max 01:00, value 00:02 is
		/// below the minimum and throws.
		/// </summary>
		private static void VerifyValue(object value, TimeSpan min, TimeSpan max, bool valueIsNull, string propertyName)
		{
			TimeSpan timeSpan = TimeSpan.Zero;
			TimeSpanFormat format = 0;
			GetValue(value, out timeSpan, out format);

			string message = null;
			// A null input is read as TimeSpan.Zero here, so it never fails the negative check.
			if (timeSpan < TimeSpan.Zero)
			{
				message = Infragistics.Shared.SR.GetString("LD_UltraTimeSpanEditor_Exception_NegativeValue", new object[] { propertyName });
			}
			else
			{
				// If the value is null, we should not try to compare the value
				// to the min and max
				if (!valueIsNull)
				{
					if (timeSpan < min)
					{
						message = Infragistics.Shared.SR.GetString("LD_UltraTimeSpanEditor_Exception_ValueLessThanMin", new object[] { propertyName });
					}
					else if (timeSpan > max)
					{
						message = Infragistics.Shared.SR.GetString("LD_UltraTimeSpanEditor_Exception_ValueGreaterThanMax", new object[] { propertyName });
					}
				}
			}

			if (!string.IsNullOrEmpty(message))
				throw new ArgumentOutOfRangeException("value", message);
		}

		/// <summary>
		/// Null means "empty" only for a Nullable control; on a non-nullable control null is
		/// treated as a real value.
		/// </summary>
		private bool ValueIsNull(object value)
		{
			return this.Nullable
					? null == value
					: false;
		}
		#endregion //Value

		#region Property: Text

		/// <summary>
		/// Returns the <see cref="UltraTimeSpanEditor"/> formatted as text.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false), Bindable(false)]
		public override string Text
		{
			get 
			{
				// Built from the stored TimeSpan, which is zero when empty, so an empty control
				// shows zero in the current format.
				return Infragistics.Win.TimeSpanEditor.Format(this.TimeSpan, this.Format, this.FormatInfo);
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion //Text

		/// <summary>
		/// Normally retrieved the element that represents this component in the owner's display hierarchy or null if element is not available.
		/// </summary>
		protected override EmbeddableEditorOwnerBase EditorOwner
		{
			get 
			{ 
				return this.editorOwner;
			}
		}

        /// <summary>
        /// Creates the <see cref="Infragistics.Win.AppStyling.ComponentRole"/> object representing the role that this component takes in rendering.
        /// </summary>
        protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
        {
            return new WinEditorsControlRole(this, StyleUtils.ComponentType.UltraTimeSpanEditor);
        }

		#endregion Properties

		#region Methods

		#region CreateEditorWithText
		/// <summary>
		/// Creates the editor once and then always returns it. The owner argument is used only on
		/// the first call; later calls ignore it.
		/// </summary>
		private Infragistics.Win.EditorWithText CreateEditorWithText_AvoidStackOverflow(Infragistics.Win.EmbeddableEditorOwnerBase owner)
		{
			if (null == this.editor)
			{
				this.editor = new Infragistics.Win.TimeSpanEditor(owner);
				// Keeps the control's text in step with what the user types; Dispose removes this
				// handler.
				this.editor.TextChanged += new EventHandler(OnEditorTextChanged);
			}

			return this.editor;
		}

		private void OnEditorTextChanged(object sender, EventArgs e)
		{
			// If the editor text has changed, we should reflect it in the control's text
			// [the actual Text property of this control has no public setter, so we're
			// using SetText directly].
			//
			TimeSpanEditor editor = sender as TimeSpanEditor;
			// textValue is compared before and after so TextChanged is raised only on a real
			// change.
			string orig = this.textValue;
			this.SetText(editor.CurrentEditText);
			bool changed = !string.Equals(orig, this.textValue);

			if (changed)
				this.OnTextChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Creates a new EditorWithText object with the EmbeddableEditorOwnerBase obtained from the 'EditorOwner' property
		/// </summary>
		/// <returns>A new EditorWithText object</returns>
		protected override Infragistics.Win.EditorWithText CreateEditorWithText()
		{
			return CreateEditorWithText_AvoidStackOverflow(this.EditorOwner);
		}

		/// <summary>
		/// Creates a new EditorWithText object with the specified owner
		/// </summary>
		/// <returns>A new EditorWithText object</returns>
		protected override Infragistics.Win.EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return CreateEditorWithText_AvoidStackOverflow(owner);
		}
		#endregion //CreateEditorWithText

		/// <summary>
		/// Creates a new EmbeddableEditorOwnerBase object
		/// </summary>
		protected override Infragistics.Win.EmbeddableEditorOwnerBase CreateOwner()
		{
			return this.editorOwner;
		}

		#region OnDispose
			
		/// <summary>
		/// Called when the control is shut down and can be used to handle any cleanup (e.g. releasing datasources).
		/// </summary>
		/// <param name="disposing">When true, indicates all managed and unmanaged resources should be released.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Assumes the editor has been created; the Value and Editor getters create it on
				// demand.
				this.editor.TextChanged -= new EventHandler(OnEditorTextChanged);
				this.editor.Dispose();
			}

			base.Dispose(disposing);
		}
		#endregion OnDispose

		/// <summary>
		/// Raises the OnValueChanged event
		/// </summary>
		/// <param name="args">EventArgs object to be passed to the event handlers.</param>
		protected override void OnValueChanged(EventArgs args)
		{
			//  Only update the value member variable if we are in edit mode
			//  because otherwise the value is constantly changing as the
			//  user types.
			TimeSpanEditor editor = this.Editor as TimeSpanEditor;
			// Outside edit mode InternalSetValue has already written the field and raised the
			// event, so nothing is done here.
			if (editor.IsInEditMode)
			{
				System.Nullable<FormattedTimeSpan> originalValue = this.value;

				//  If the data value is valid, then store the real data value
				//  as the value.  If the data value is not valid leave
				//  the value unchanged
				if (editor.IsValid)
				{
					// If the editor's value is empty, we should make the value null
					object editorValue = editor.Value;
					// An empty editor value becomes null only for a Nullable control; otherwise
					// GetValue turns it into zero in the default format.
					if (null == editorValue && this.Nullable)
					{
						this.value = null;
					}
					else
					{
						TimeSpan ts = DefaultValue.TimeSpan;
						TimeSpanFormat format = DefaultValue.Format;
						GetValue(editorValue, out ts, out format);

						this.value = new FormattedTimeSpan(ts, format);
					}
				}

				// Only fire the value changed event if the value has changed.
				if (!object.Equals(originalValue, this.value))
					this.FireValueChanged(args);
			}
		}

        /// <summary>
        /// Raises the OnBeforeExitEditMode event.
        /// </summary>
        /// <param name="args"><see cref="BeforeExitEditModeEventArgs"/> object to pass to the event handlers.</param>
		/// <seealso cref="BeforeExitEditModeEventArgs"/>
		protected override void OnBeforeExitEditMode(BeforeExitEditModeEventArgs args)
		{
			// The base handlers run first; if they cancel, validation is skipped and only the text
			// is reselected.
			base.OnBeforeExitEditMode(args);

			// Validate the value.  We don't really need to use the return result because
			// we're handling the error directly.
			//
			if (false == args.Cancel)
			{
				string currentText = this.editor.CurrentEditText;

				bool retainFocus = true;
				// With no ValidationError listener retainFocus stays true, so invalid text always
				// keeps the control in edit mode.
				bool valid = this.Validate(currentText, true, out retainFocus);

				// Since an invalid result does not always mean that we should retain the focus,
				// rely on retainFocus to determine whether the control should exit edit mode.
				//
				args.Cancel = !valid && retainFocus;
			}

            if (args.Cancel)
			{
				// Select the all the text so that the user can start typing over
				// the invalid value
				this.editor.TextBox.Select();
				this.editor.TextBox.SelectAll();
			}
		}

		/// <summary>
		/// Raises the OnEndInit event
		/// </summary>
		protected override void OnEndInit()
		{
			// Text is set only after initialisation, so properties loaded in any order (Format,
			// FormatInfo, Nullable) are all in effect before formatting.
			base.OnEndInit ();

            string textToSet = string.Empty;
            TimeSpanEditor editor = this.Editor as TimeSpanEditor;
            if (editor.IsInEditMode)
            {
                textToSet = editor.CurrentEditText;
            }
            else
            {
                TimeSpan timeSpan = this.TimeSpan;

				// If we are nullable and the value is 0, just set it to NULL.
				//
				if (this.Nullable && TimeSpan.Zero == timeSpan)
					textToSet = string.Empty;
				else
					textToSet = TimeSpanEditor.Format(timeSpan, this.Format, this.FormatInfo);
            }
            this.SetText(textToSet);
		}

		#endregion //Methods

		#region Overriden Properties

		/// <summary>
		/// Gets/sets if the control can accept a null value.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <b>Nullable</b> property indicates whether the control can handle null values.  When Nullable is true a null value will be used when the control is empty.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_Nullable")]
		[LocalizedCategory("LC_Behavior")]
		public override bool Nullable
		{
			get
			{
				return base.Nullable;
			}
			set
			{
				bool originalValue = this.Nullable;

				if (value == originalValue)
					return;

				// The base value is changed before the clamp so that ValueIsNull inside the
				// setters now reads the new, non-nullable state.
				base.Nullable = value;

				// If we are changing to non-nullable and the current time is less than MinValue,
				// make sure the value is not less than MinValue
				if (!value)
				{
					TimeSpan ts = this.TimeSpan;
					// Clamps only upward to MinValue; a value above MaxValue is left as it is.
					if (ts < this.MinValue)
						this.TimeSpan = this.MinValue;
				}
			}
		}
		#endregion //Overriden Properties

		#region Base Class Overrides

		internal override bool CanSetText
		{
			get { return false; }
		}

		#endregion //Base Class Overrides

		#region TimeSpan
		/// <summary>
		/// Gets or sets the value as a <see cref="System.TimeSpan"/> structure.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is the <see cref="System.TimeSpan"/> structure equivalent of the <see cref="Value"/> property.</p>
		/// </remarks>		
		/// <seealso cref="Value"/>
		[Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_TimeSpan")]
		[LocalizedCategory("LC_Data")]
		public System.TimeSpan TimeSpan
		{
			get
			{
				if (false == this.value.HasValue)
					return System.TimeSpan.Zero;

				return this.value.Value.TimeSpan;
			}
			set
			{
				// We want to respect the value property set by the user as well, so we need to
				// do a check for the value returned.
				System.TimeSpan oldTimeSpan = this.TimeSpan;
				TimeSpanFormat format = this.Format;

				// An unchanged duration returns early, so setting the same TimeSpan in a different
				// state raises nothing.
				if (value != oldTimeSpan)
				{
					bool isCurrentValueNull = this.ValueIsNull(this.value);
					// Checked against the current value's nullness, not the new one, because a
					// TimeSpan argument is never null.
					UltraTimeSpanEditor.VerifyValue(value, this.MinValue, this.MaxValue, isCurrentValueNull, "TimeSpan");
					
					// Passes the current format so changing the duration keeps the display format.
					this.Value = new FormattedTimeSpan(value, format);
					this.NotifyPropChange(PropertyID.TimeSpan);
				}
			}
		}

		/// <summary>
		/// Indicates whether the TimeSpan should be persisted.
		/// </summary>
		protected bool ShouldSerializeTimeSpan()
		{
			return this.TimeSpan != System.TimeSpan.Zero;
		}

		/// <summary>
		/// Resets the TimeSpan to its default value.
		/// </summary>
		public void ResetTimeSpan()
		{
			bool mustNotify = false;

			if (this.value.HasValue)
			{
				mustNotify = this.value.Value.TimeSpan != System.TimeSpan.Zero;
				// A Nullable control resets to zero and a non-nullable one to MinValue. With no
				// stored value nothing is written or notified.
				System.TimeSpan timeSpan = this.Nullable ? TimeSpan.Zero : this.MinValue;
				this.value = new System.Nullable<FormattedTimeSpan>(new FormattedTimeSpan(timeSpan, this.Format));
			}

			if (mustNotify)
			{
				this.DirtyElement();
                this.NotifyPropChange(PropertyID.TimeSpan);
            }
		}
		#endregion // TimeSpan

		#region Format

		/// <summary>
		/// Gets/sets the format to use to display the TimeSpan value.
		/// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_Format")]
		[LocalizedCategory("LC_Data")]
		public TimeSpanFormat Format
		{
			get 
			{ 
				if (false == this.value.HasValue)
					return DefaultValue.Format;

				return this.value.Value.Format;
			}
			set 
			{ 
				// With no stored value the default duration is used, so setting a format on an
				// empty control also stores a duration.
				System.TimeSpan ts = this.value.HasValue ? this.value.Value.TimeSpan : DefaultValue.TimeSpan;
				TimeSpanFormat format = this.value.HasValue ? this.value.Value.Format : DefaultValue.Format;

				if (value != format)
				{
					this.Value = new FormattedTimeSpan(ts, value);	
					this.NotifyPropChange(PropertyID.Format);
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Format"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeFormat()
		{
			return this.Format != DefaultValue.Format;
		}

		/// <summary>
		/// Resets <see cref="Format"/> to its default value
		/// </summary>
		public void ResetFormat()
		{
			this.Format = DefaultValue.Format;
		}
		#endregion // Format

		#region FormatInfo

		/// <summary>
		/// Provides access to properties controlling how TimeSpan is formatted.
		/// </summary>
		/// <remarks><p class="body"><b>FormatInfo</b> property provides access to a variety of properties that control how the value is displayed without actually changing the TimeSpan.</p></remarks>
		/// <value>
		/// <p class="body">The property value is a <see cref="TimeSpanFormatInfo"/> reference.</p>
		/// </value>   
		/// <seealso cref="Format"/>
		/// <seealso cref="TimeSpanFormatInfo"/>  
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_FormatInfo")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TimeSpanFormatInfo FormatInfo
		{
			get 
			{ 
				if (this.formatInfo == null)				
				{
					this.formatInfo = new TimeSpanFormatInfo();
					// Created lazily and hooked once, so changes to FormatInfo redraw the control
					// through OnSubObjectPropChange.
					this.formatInfo.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.formatInfo;
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="FormatInfo"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeFormatInfo()
		{
			// Checks the field so that asking whether to serialize never creates a FormatInfo.
			return this.formatInfo != null && this.formatInfo.ShouldSerialize();
		}

		internal bool HasFormatInfo
		{
			get
			{
				return this.ShouldSerializeFormatInfo();
			}
		}

		/// <summary>
		/// Resets <see cref="FormatInfo"/> to its default state.
		/// </summary>
		public void ResetFormatInfo()
		{
			// Skips Reset when FormatInfo was never created, since there is nothing to reset.
			if (this.formatInfo != null)
				this.FormatInfo.Reset();
		}
		#endregion // FormatInfo

		#region Base Class Overrides

		#region SpinButtonVisible

		/// <summary>
		/// Determines if the spin buttons will be displayed
		/// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_SpinButtonVisible")]
		[LocalizedCategory("LC_Behavior")]
		public bool SpinButtonVisible
		{
			get { return ((TimeSpanEditor)this.Editor).SpinButtonVisible; }
			set 
			{
				bool originalValue = this.SpinButtonVisible;
				((TimeSpanEditor)this.Editor).SpinButtonVisible = value;

				if (this.providedEditor != null)
				{
					this.providedEditor.SpinButtonVisible = value;
				}

				if ( value != originalValue )
					this.NotifyPropChange( PropertyID.SpinButtonDisplayStyle );
			}
		}

		/// <summary>
		/// Indicates whether the property should be persisted.
		/// </summary>
		protected bool ShouldSerializeSpinButtonVisible()
		{
			// Persisted only when false, so true is treated as the default.
			return false == this.SpinButtonVisible;
		}
		#endregion // SpinButtonVisible

		#region SpinButtonAlignment

		/// <summary>
		/// Determines whether the spin buttons will be displayed on the left or right edge of the editor.
		/// </summary>
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_SpinButtonAlignment")]
		[LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.ButtonAlignment SpinButtonAlignment
		{
			get { return ((TimeSpanEditor)this.Editor).SpinButtonAlignment; }
			set { 
				Infragistics.Win.ButtonAlignment originalValue = this.SpinButtonAlignment;

				((TimeSpanEditor)this.Editor).SpinButtonAlignment = value;

				if (this.providedEditor != null)
				{
					this.providedEditor.SpinButtonAlignment = value;
				}

				if ( value != originalValue )
					this.NotifyPropChange( PropertyID.SpinButtonAlignment );
			}
		}

		/// <summary>
		/// Determines if we need to serialize this property.
		/// </summary>
		/// <returns>Returns true if the SpinButtonAlignment Changed; otherwise returns false.</returns>
		protected bool ShouldSerializeSpinButtonAlignment()
		{
			return this.SpinButtonAlignment != default(ButtonAlignment);
		}
		#endregion // SpinButtonAlignment
			
		#endregion // Base Class Overrides

		#region MinValue

		/// <summary>
		/// Gets/sets the minimum allowed value for the control.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: You can restore the TimeSpans of properties that support resetting to their default values through the Properties Window of Visual Studio.Net. If you click on the property in the Properties Window and hit F1, press Ctrl+F1, or hit Shift+Alt+F1, the Help window will open up with a link to the "Restoring Default Values to Properties" topic which describe how to restore default values to properties.</p>
		/// </remarks>
		/// <seealso cref="MaxValue"/>
		[Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_MinValue")]
		[LocalizedCategory("LC_Data")]
		public TimeSpan MinValue
		{
			get { return this.minValue; }
			set 
			{ 
				if (value != this.minValue)
				{
					// Only the lower limit of TimeSpanEditor is checked; a MinValue above MaxValue
					// is not rejected here.
					if (value < TimeSpanEditor.MinValue)
						throw new ArgumentOutOfRangeException("LD_UltraTimeSpanEditor_Exception_InvalidMinValue");
						
					this.minValue = value;

					bool isCurrentValueNull = this.ValueIsNull(this.value);

					// If the user has overridden the Nullable behavior, never override
					// value with the MinValue.
					if (!isCurrentValueNull && this.TimeSpan < minValue)
						this.Value = minValue;

					this.NotifyPropChange(PropertyID.MinValue); 
				} 
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="MinValue"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeMinValue()
		{
			return this.MinValue != TimeSpanEditor.MinValue;
		}

		/// <summary>
		/// Resets <see cref="MinValue"/> to its default value.
		/// </summary>
		public void ResetMinValue()
		{
			this.MinValue = TimeSpanEditor.MinValue;
		}
		#endregion //MinValue

		#region MaxValue

		/// <summary>
		/// Gets/sets the maximum allowed value for the control.
		/// </summary>
		/// <remarks>
		/// <p class="note">Note: You can restore the TimeSpans of properties that support resetting to their default values through the Properties Window of Visual Studio.Net. If you click on the property in the Properties Window and hit F1, press Ctrl+F1, or hit Shift+Alt+F1, the Help window will open up with a link to the "Restoring Default Values to Properties" topic which describe how to restore default values to properties.</p>
		/// </remarks>
		/// <seealso cref="MinValue"/>
		[Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[LocalizedDescription("LD_UltraTimeSpanEditor_P_MaxValue")]
		[LocalizedCategory("LC_Data")]
		public TimeSpan MaxValue
		{
			get { return this.maxValue; }
			set 
			{ 
				if (value != this.maxValue)
				{
					// Only the upper limit of TimeSpanEditor is checked, matching the MinValue
					// setter.
					if (value > TimeSpanEditor.MaxValue)
						throw new ArgumentOutOfRangeException("LD_UltraTimeSpanEditor_Exception_InvalidMaxValue");

					this.maxValue = value;

                    bool isCurrentValueNull = this.ValueIsNull(this.value);

					// If the user has overridden the Nullable behavior, never override
					// value with the MaxValue.
					if (!isCurrentValueNull && this.TimeSpan > maxValue)
						this.Value = this.maxValue;

					this.NotifyPropChange(PropertyID.MaxValue); 
				} 
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="MaxValue"/> should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaxValue()
		{
			return this.MaxValue != TimeSpanEditor.MaxValue;
		}

		/// <summary>
		/// Resets <see cref="MaxValue"/> to its default value.
		/// </summary>
		public void ResetMaxValue()
		{
			this.MaxValue = TimeSpanEditor.MaxValue;
		}
		#endregion //MaxValue

		#region About

		/// <summary>
		/// Provides access to information about the control.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignOnly(true)]
		[System.ComponentModel.ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Editor(typeof(Infragistics.Shared.AboutDialogEditor),typeof(System.Drawing.Design.UITypeEditor))]
		public object About
		{ get { return null; }}
		#endregion //About

		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion

		#region IProvidesEmbeddableEditors Members
        
		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get { return this.ProvidedTimeSpanEditor; }
		}

		/// <summary>
		/// A separate editor sharing this control's owner, created on first use; each access copies
		/// the current spin button visibility onto it.
		/// </summary>
		internal TimeSpanEditor ProvidedTimeSpanEditor
		{
			get
			{
				if (this.providedEditor == null)
				{
					this.providedEditor = new TimeSpanEditor(this.EditorOwner);
				}

				this.SyncEditorProperties();

				return this.providedEditor;
			}
		}
		#endregion //IProvidesEmbeddableEditors Members

		/// <summary>
		/// Raises the OnSubObjectPropChange event.
		/// </summary>
		protected override void OnSubObjectPropChange(PropChangeInfo propChangeInfo)
		{
            if (propChangeInfo.Source == this.formatInfo)
            {
                this.DirtyElement();
                this.NotifyPropChange(PropertyID.FormatInfo);
            }

			base.OnSubObjectPropChange (propChangeInfo);
		}

		private void DirtyElement()
		{
			UIElement uiElement = this.UIElement;

			if (null != uiElement)
				uiElement.DirtyChildElements(true);
		}

		#region Validate
		internal bool Validate(string text, bool fireEvent, out bool retainFocus)
		{
			retainFocus = true;
			string message = null;
			// Checks the typed text against FormatInfo, the bounds and Nullable; message may be
			// filled in for use in the event arguments.
			TimeSpanEditorInvalidValueReason reason = TimeSpanEditor.Validate(text, this.FormatInfo, this.MinValue, this.MaxValue, this.Nullable, out message);

			if (TimeSpanEditorInvalidValueReason.None != reason)
			{
				// Only fire the event if someone is listening.  We can verify this by seeing if the
				// event handler is null or if the client control has a different implementation of
				// OnValidationError (saves the method call in some cases as well)
				if (fireEvent && (null != this.Events[UltraTimeSpanEditor.EVENT_ValidationError] ||
					this.GetType() != typeof(UltraTimeSpanEditor)))
				{
					TimeSpanEditorValidationErrorEventArgs e = new TimeSpanEditorValidationErrorEventArgs(text, reason, message);
					this.OnValidationError(e);
					// A handler may choose to let focus go even though the value is invalid; the
					// method still returns false.
					retainFocus = e.RetainFocus;

					if (e.PromptUser)
					{
						// Shown only when a handler leaves PromptUser set; with no listener the
						// user gets no message and focus stays.
						Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show(e.Message, e.MessageBoxTitle, MessageBoxButtons.OK, e.MessageBoxIcon);
					}
				}

				return false;
			}

			return true;
		}

		#endregion //Validate

	}
}
