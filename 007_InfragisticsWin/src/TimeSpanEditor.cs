using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Globalization;
using System.Text.RegularExpressions;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win
{
    /// <summary>
    /// An editor for a time span.
    /// </summary>
    /// <remarks>
    /// <p class="body">The TimeSpanEditor displays a time span as a number of weeks, days, hours or minutes. It can also be bound to certain property
    /// types: <br />
    /// TimeSpanEditor : Infragistics.Win.FormattedTimeSpan<br />
    /// TimeSpanEditor : TimeSpan<br />
    /// TimeSpanEditor : string</p>
    /// </remarks>
    public class TimeSpanEditor : EditorWithText
    {
        #region Base Class Overrides

        #region ButtonsLeftInternal

        internal override EditorButtonsCollection ButtonsLeftInternal
        {
            get
            {
                if (this.buttonsLeftInternal == null)
                    this.buttonsLeftInternal =
                        new TimeSpanEditor.TimeSpanEditorButtons(this, ButtonAlignment.Left);

                return this.buttonsLeftInternal;
            }
        }
        #endregion //ButtonsLeftInternal

        #region ButtonsRightInternal

        internal override EditorButtonsCollection ButtonsRightInternal
        {
            get
            {
                if (this.buttonsRightInternal == null)
                    this.buttonsRightInternal =
                        new TimeSpanEditor.TimeSpanEditorButtons(this, ButtonAlignment.Right);

                return this.buttonsRightInternal;
            }
        }
        #endregion //ButtonsRightInternal

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property of a sub object has changed.
        /// </summary>
        /// <param name="propChange">Information about the property change.</param>
        protected override void OnSubObjectPropChanged(Shared.PropChangeInfo propChange)
        {
            if (propChange.Source == this.ButtonsRight ||
                propChange.Source == this.ButtonsLeft)
            {
                // Changes in the user's left or right buttons invalidate the merged lists, which
                // also hold the spin button.
                this.BumpEditorButtonsVersion();
            }

            base.OnSubObjectPropChanged(propChange);
        }
        #endregion //OnSubObjectPropChanged

        #region CanEditType

        /// <summary>
        /// Indicates whether the editor can edit the specified type natively.
        /// </summary>
        /// <param name="type">The type being checked.</param>
        /// <remarks>
        /// <p class="body">Returns true if the editor can bind to this to the specified type without requiring an indirect type conversion or a data filter. 
        /// This flag is used during data binding to enforce type equivalancy checks.</p>
        /// </remarks>
        /// <returns>True if the editor is able to natively bind to type</returns>
        public override bool CanEditType(Type type)
        {
            // Any type is accepted when a DataFilter is set, because the filter performs the
            // conversion.
            return (this.DataFilter != null ||
                type == typeof(TimeSpan) ||
				type == typeof(TimeSpan?) ||
                type == typeof(FormattedTimeSpan));
        }
        #endregion //CanEditType

        #region CanRenderType

        /// <summary>
        /// Indicates whether the editor can render the specified type.
        /// </summary>
        /// <param name="type">The type being checked.</param>
        /// <remarks>
        /// <p class="body">Returns true if the editor can render the specified type, either natively or through indirect type casting. 
        /// This flag is used to verify if the editor can be used to edit data in the an UltraGrid, specifically during initialization.</p>
        /// </remarks>
        /// <returns>True if the editor is able to render the type</returns>
        public override bool CanRenderType(Type type)
        {
            return this.CanEditType(type);
        }
        #endregion //CanRenderType

        #region DataValueToText

        /// <summary>
        /// Applies the specified format and mask settings to the data value provided and returns a formatted string.
        /// </summary>
        /// <param name="valueToConvert">The value whose string representation will be returned using the specified format and mask settings.</param>
        /// <param name="owner">The owner being checked.</param>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="applyFormatString">True if the formatting string should be applied to the input.</param>
        /// <returns>A Formatted string value representing the input value.</returns>
        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext, bool applyFormatString)
        {
            if (valueToConvert is TimeSpan ||
                valueToConvert is FormattedTimeSpan)
            {
                TimeSpanFormatInfo formatInfo = this.GetFormatInfo(owner, ownerContext);

                // A FormattedTimeSpan carries its own format. For a plain TimeSpan the format
                // comes from the owner's editor context first and falls back to GetFormat.
                TimeSpanFormat format = TimeSpanFormat.Days;

                if (valueToConvert is TimeSpan ||
					valueToConvert is Nullable<TimeSpan>)
                {
                    TimeSpan timeSpan = TimeSpan.Zero;

                    if (valueToConvert is TimeSpan)
                    {
                        timeSpan = (TimeSpan)valueToConvert;
                    }
					else
					{
						Nullable<TimeSpan> n = (Nullable<TimeSpan>)valueToConvert;
						timeSpan = n.HasValue ? n.Value : TimeSpan.Zero;
					}

                    // The per-cell format stored by SetEditorContext takes priority over the
                    // format the owner supplies.
                    object editorContext = owner.GetEditorContext(ownerContext);

                    if (editorContext is TimeSpanFormat)
                        format = (TimeSpanFormat)editorContext;
                    else
                        format = this.GetFormat(owner, ownerContext);

                    // Casts valueToConvert itself, not the unwrapped timeSpan. A boxed
                    // Nullable<TimeSpan> is either a boxed TimeSpan or null, so this cast holds
                    // for every value that reaches here.
                    return TimeSpanEditor.Format((TimeSpan)valueToConvert, format, formatInfo);
                }
                else if (valueToConvert is FormattedTimeSpan)
                {
                    FormattedTimeSpan fTimeSpan = (FormattedTimeSpan)valueToConvert;
                    return TimeSpanEditor.Format(fTimeSpan.TimeSpan, fTimeSpan.Format, formatInfo);
                }
            }

            return base.DataValueToText(valueToConvert, owner, ownerContext, applyFormatString);
        }
        #endregion //DataValueToText

        #region GetAutoConvertedDestinationValue

        /// <summary>
        /// Converts the specified source value to the specified destination type, or returns null if a conversion is not successful
        /// </summary>
        /// <param name="direction">Indicates the direction of conversion (source to dest, or dest to source)</param>
        /// <param name="sourceVal">The source value being converted.</param>
        /// <param name="destinationType">The destination type into which the value is converted.</param>
        /// <param name="isValidConversion">Returns whether the conversion was successful</param>
        /// <param name="owner">The owner being checked.</param>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The converted value or null.</returns>
        protected override object GetAutoConvertedDestinationValue(
            ConversionDirection direction, object sourceVal,
            Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            // If a custom data filter is provided, the conversion below is skipped.
            //
            if ( null == this.DataFilter )
            {
                bool isNullable = owner.IsNullable(ownerContext);

                if (sourceVal == null)
                {
                    // A null source is valid only when the owner accepts nulls.
                    isValidConversion = isNullable; 
                    return sourceVal;
                }

                Type srcType = sourceVal.GetType();

                if (destinationType == typeof(string))
                {
                    if (srcType == typeof(System.TimeSpan) ||
                        srcType == typeof(FormattedTimeSpan))
                    {
                        isValidConversion = true;
                        return this.DataValueToText(sourceVal, owner, ownerContext);
                    }
                }

                if (srcType == typeof(string))
                {
                    // A string (input or edit text) value is being converted into a TimeSpan.
                    string sVal = sourceVal as string;

                    TimeSpanFormatInfo formatInfo = this.GetFormatInfo(owner, ownerContext);

                    TimeSpanFormat format = TimeSpanFormat.Days;

                    object editorContext = owner.GetEditorContext(ownerContext);
                    if (editorContext is TimeSpanFormat)
                        format = (TimeSpanFormat)editorContext;
                    else
                        format = this.GetFormat(owner, ownerContext);

                    TimeSpan timeSpan = TimeSpan.Zero;

                    bool isEmpty = string.IsNullOrEmpty(sVal);
                    if (isEmpty)
                        isValidConversion = isNullable;
                    else
                    {
                        // Parse replaces the format taken from the editor context with the format
                        // detected in the text, e.g. "3h" yields Hours whatever the cell held
                        // before.
                        timeSpan = TimeSpanEditor.Parse(sVal, formatInfo, out format);
                        // Any TimeSpan.MinValue from Parse, the failure sentinel, counts as an
                        // invalid conversion.
                        isValidConversion = (timeSpan != TimeSpan.MinValue);
                    }

                    // Empty text returns null whatever isNullable is; only isValidConversion tells
                    // a caller whether that null is allowed.
                    if (!isValidConversion || isEmpty)
                        return null;

                    // The value is clamped into the owner's range and still returned.
                    // isValidConversion is false when clamping changed it, so a caller gets both
                    // the clamped value and the failure flag.
                    isValidConversion = TimeSpanEditor.VerifyMinMax(ref timeSpan, owner, ownerContext);

                    if (destinationType == typeof(TimeSpan) ||
						destinationType ==  typeof(TimeSpan?))
                    {
                        return timeSpan;
                    }
                    else if (destinationType == typeof(FormattedTimeSpan))
                    {
                        return new FormattedTimeSpan(timeSpan, format);
                    }
                }
            }

            return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext);
        }

        private static bool ConvertToTimeSpan(object value, out TimeSpan timeSpan)
        {
            Nullable<TimeSpanFormat> format = null;
            return ConvertToTimeSpan(value, out timeSpan, out format);
        }

        private static bool ConvertToTimeSpan(object value, out TimeSpan timeSpan, out Nullable<TimeSpanFormat> format)
        {
            // Returns false only for types other than TimeSpan, FormattedTimeSpan and
            // Nullable<TimeSpan>. format is set only for FormattedTimeSpan, so callers can tell
            // when to look up the editor context instead.
            format = null;
            timeSpan = TimeSpan.MinValue;

            if (value is TimeSpan)
            {
                timeSpan = (TimeSpan)value;
                return true;
            }
            else if (value is FormattedTimeSpan)
            {
                timeSpan = ((FormattedTimeSpan)value).TimeSpan;
                format = ((FormattedTimeSpan)value).Format;
                return true;
            }
            else if (value is Nullable<TimeSpan>)
            {
				Nullable<TimeSpan> ts = (Nullable<TimeSpan>)value;
				
				// A null nullable is treated as zero and still reported as converted.
				timeSpan = ts.HasValue ? ts.Value : TimeSpan.Zero;
                return true;
            }

            return false;
        }
        #endregion GetAutoConvertedDestinationValue

        #region IsDestinationValueValid

        /// <summary>
        /// Indicates whether the value being operated on is valid in its destination type. It is possible for the value to check out as valid when converted.
        /// However when converted if its destination value isnt valid for its new type, this function will return false.
        /// </summary>
        /// <param name="direction">The direction of the data conversion.</param>
        /// <param name="destinationVal">The destination value being verified.</param>
        /// <param name="owner">The owner being checked.</param>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="message">An out parameter that returns the status message</param>
        /// <returns>True if the value being verified is valid on its destination type. False otherwise.</returns>
        protected override bool IsDestinationValueValid(ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message)
        {
            message = string.Empty;

            if (direction == ConversionDirection.EditorToOwner)
            {
                if (destinationVal == null ||
                    destinationVal == System.DBNull.Value)
                {
                    // Null and DBNull are acceptable only for nullable owners.
                    return owner.IsNullable(ownerContext);
                }

                Type type = owner.GetDataType(ownerContext);
                // The bound data type must itself be editable (or a DataFilter must exist) before
                // the value is range-checked.
                if (!this.CanEditType(type))
                    return false;

                TimeSpan ts = TimeSpanEditor.MinValue;
                // The result of the conversion is not checked. For an unsupported type ts is left
                // at TimeSpan.MinValue, which is below any minimum, so VerifyMinMax reports false.
                bool success = TimeSpanEditor.ConvertToTimeSpan(destinationVal, out ts);
                bool verifyMinMax = TimeSpanEditor.VerifyMinMax(ref ts, owner, ownerContext);
                return verifyMinMax;
            }

            return base.IsDestinationValueValid(direction, destinationVal, owner, ownerContext, out message);
        }
        #endregion IsDestinationValueValid

        #endregion // Base Class Overrides

        #region Constants

        /// <summary>
        /// Zero: negative durations are never allowed by default, and Format shows them as zero.
        /// </summary>
        public static readonly TimeSpan MinValue = new TimeSpan(0);
        /// <summary>
        /// Largest span representable between DateTime.MinValue and DateTime.MaxValue. It is the
        /// default maximum and the limit that Parse enforces.
        /// </summary>
        public static readonly TimeSpan MaxValue = DateTime.MaxValue.Subtract(DateTime.MinValue);

        /// <summary>
        /// Matches FractionalFormat "0.##", so parsed plain numbers round to what Format will
        /// display.
        /// </summary>
        private const int DecimalPlaces = 2;

        /// <summary>
        /// The format string used to format and parse fractional numbers.
        /// </summary>
        public const string FractionalFormat = "0.##";
        #endregion // Constants

        #region Member Variables

        private TimeSpanFormatInfo formatInfo;
        /// <summary>
        /// Last parsed value seen during editing, compared against new text so that ValueChanged
        /// fires only on a real change.
        /// </summary>
        private FormattedTimeSpan lastValue = FormattedTimeSpan.Empty;

        private TimeSpanEditorSpinButton spinButton;
        private TimeSpanEditorButtons buttonsRightInternal;
        private TimeSpanEditorButtons buttonsLeftInternal;

        private bool spinButtonVisible;
        private ButtonAlignment spinButtonAlignment;

        /// <summary>
        /// Button collections cache their lists against this counter and rebuild when it differs.
        /// </summary>
        internal int editorButtonsVersion;

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanEditor"/> class.
        /// </summary>
        public TimeSpanEditor()
            : base()
        {
            this.OnCreated();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanEditor"/> class.
        /// </summary>
        /// <param name="defaultOwner"> The default editor owner </param>
        public TimeSpanEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
            this.OnCreated();
        }
		
	    /// <summary>
        /// Initializes a new instance of the <see cref="TimeSpanEditor"/> class.
        /// </summary>
        /// <param name="formatInfo"> The format settings to use when converting the text to and from a TimeSpan.</param>
        public TimeSpanEditor(TimeSpanFormatInfo formatInfo)
            : this( new TimeSpanEditorDefaultOwner( formatInfo ) )
        {
        }

        private void OnCreated()
        {
            this.SpinButtonVisible = true;
        }

        #endregion Constructor

        #region Methods

        #region Private/Internal methods

        #region CreateFormatInfo

        internal TimeSpanFormatInfo CreateFormatInfo()
        {
            // The same instance is reused and reset on every call, so a format info returned
            // earlier is changed by later calls.
            if (this.formatInfo == null)
                this.formatInfo = new TimeSpanFormatInfo();
            else
                this.formatInfo.Reset();
            return this.formatInfo;
        }
        #endregion CreateFormatInfo

        #region GetFormatInfo

        /// <summary>
        /// Passes a reset format info to the owner to fill in. If that owner does not supply one,
        /// the default owner is asked, and then the reset defaults are used.
        /// </summary>
        private TimeSpanFormatInfo GetFormatInfo(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            TimeSpanFormatInfo formatInfo = this.CreateFormatInfo();
            object data = formatInfo;
            // The owner can fill in the passed instance or replace it through ref data.
            if (owner.GetExtendedInfo(ownerContext, ref data) &&
                data is TimeSpanFormatInfo)
                formatInfo = data as TimeSpanFormatInfo;
            else
            {
                EmbeddableEditorOwnerBase defaultOwner = this.DefaultOwner;
                if (defaultOwner != null &&
                    defaultOwner != owner &&
                    defaultOwner.GetExtendedInfo(ownerContext, ref data) &&
                    data is TimeSpanFormatInfo)
                    formatInfo = data as TimeSpanFormatInfo;
            }

            if (formatInfo == null)
                formatInfo = this.CreateFormatInfo();

            return formatInfo;
        }
        #endregion GetFormatInfo

        #region GetFormat

        /// <summary>
        /// Days is the format when neither the owner nor the default owner supplies one.
        /// </summary>
        private TimeSpanFormat GetFormat(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            TimeSpanFormat format = TimeSpanFormat.Days;
            object data = format;

            if (owner.GetExtendedInfo(ownerContext, ref data) &&
                data is TimeSpanFormat)
                format = (TimeSpanFormat)data;
            else
            {
                EmbeddableEditorOwnerBase defaultOwner = this.DefaultOwner;
                if (defaultOwner != null &&
                    defaultOwner != owner &&
                    defaultOwner.GetExtendedInfo(ownerContext, ref data) &&
                    data is TimeSpanFormat)
                    format = (TimeSpanFormat)data;
            }

            return format;
        }
        #endregion GetFormat

        #region VerifyMinMax

        internal static bool VerifyMinMax(ref TimeSpan value, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            TimeSpan min, max;
            TimeSpanEditor.GetMinMax(owner, ownerContext, out min, out max);

            return TimeSpanEditor.VerifyMinMax(ref value, min, max);
        }

        /// <summary>
        /// Clamps value in place and returns false if it was out of range. When min is greater than
        /// max the max check wins, so the result is max.
        /// </summary>
        internal static bool VerifyMinMax(ref TimeSpan value, TimeSpan min, TimeSpan max)
        {
            bool success = true;

            if (value < min)
            {
                value = min;
                success = false;
            }

            if (value > max)
            {
                value = max;
                success = false;
            }

            return success;
        }
        #endregion VerifyMinMax

        #region BumpEditorButtonsVersion

        private void BumpEditorButtonsVersion()
        {
            // Wraps to int.MinValue instead of overflowing. The only thing that matters is that
            // the value differs from each collection's cached version.
            if (this.editorButtonsVersion == int.MaxValue)
            {
                this.editorButtonsVersion = int.MinValue;
                return;
            }

            this.editorButtonsVersion++;
        }
        #endregion BumpEditorButtonsVersion

        #endregion Private/Internal methods

        #region Public/External methods

        #region Validate

        /// <summary>
        /// Validates the text using the property settings for the associated editor.
        /// </summary>
        /// <param name="text">The text to be validated.</param>
		/// <param name="formatInfo">TimeSpanFormatInfo to be used.</param>
		/// <param name="minValue">The minimum value allowed.</param>
		/// <param name="maxValue">The maximum value allowed.</param>
		/// <param name="allowNull">True if the value can be set to DBNull or null.</param>
        /// <param name="errorMessage">The error message that would have been generated.</param>
        /// <returns>
        /// <p class="body">
        /// Returns <b>TimeSpanEditorInvalidValueReason.None</b> if the text validates successfully. <b>TimeSpanEditorInvalidValueReason.ValueIsNull</b> if the text is empty
		/// and null values are not allowed. <b>TimeSpanEditorInvalidValueReason.CouldNotParse</b> if the text could not be parsed as a time span.
		/// <b>TimeSpanEditorInvalidValueReason.LessThanMin</b> if the value is less than the minimum value. <b>TimeSpanEditorInvalidValueReason.GreaterThanMax</b> if the value
		/// is greater than the maximum value.
        /// </p>
        /// </returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static TimeSpanEditorInvalidValueReason Validate(string text,
                                                      TimeSpanFormatInfo formatInfo,
                                                      TimeSpan minValue,
                                                      TimeSpan maxValue,
                                                      bool allowNull,
                                                      out string errorMessage)
        {
            errorMessage = null;

            TimeSpanEditorInvalidValueReason valueValidationStatus = TimeSpanEditorInvalidValueReason.None;

            if (string.IsNullOrEmpty(text))
            {
                if (allowNull)
                    return valueValidationStatus;

                errorMessage = Shared.SR.GetString("TimeSpanEditor_InvalidValue_ValueIsNull");
                return TimeSpanEditorInvalidValueReason.ValueIsNull;
            }

            TimeSpanFormat format = TimeSpanFormat.Standard;
            // Text is known not to be empty here, so Parse always runs.
            TimeSpan timeSpan = string.IsNullOrEmpty(text) ? TimeSpan.Zero :
                                                              TimeSpanEditor.Parse(text, formatInfo, out format);

            if (timeSpan == TimeSpan.MinValue)
            {
                valueValidationStatus = TimeSpanEditorInvalidValueReason.CouldNotParse;
                errorMessage = Shared.SR.GetString("TimeSpanEditor_InvalidValue_CouldNotParse", text);
            }
            else
            {
                TimeSpan newTimeSpan = timeSpan;
                string postConversion = null;
                string preConversion = null;
                // newTimeSpan is the clamped copy and timeSpan the value as typed. The message
                // shows the typed value first, then the limit.
                if (!TimeSpanEditor.VerifyMinMax(ref newTimeSpan, minValue, maxValue))
                {
                    preConversion = TimeSpanEditor.Format(newTimeSpan, format, formatInfo);
                    postConversion = TimeSpanEditor.Format(timeSpan, format, formatInfo);
                    if (timeSpan < minValue)
                    {
                        valueValidationStatus = TimeSpanEditorInvalidValueReason.LessThanMin;
                        errorMessage = Shared.SR.GetString("TimeSpanEditor_InvalidValue_LessThanMin", postConversion, preConversion);
                    }
                    else
                    {
                        valueValidationStatus = TimeSpanEditorInvalidValueReason.GreaterThanMax;
                        errorMessage = Shared.SR.GetString("TimeSpanEditor_InvalidValue_GreaterThanMax", postConversion, preConversion);
                    }
                }
            }

            return valueValidationStatus;
        }
        #endregion Validate

        #region SetValue

        internal void SetValue(EmbeddableEditorOwnerBase owner, object ownerContext, TimeSpan timeSpan, TimeSpanFormat format, bool setEditorContext)
        {
            FormattedTimeSpan fTimeSpan = new FormattedTimeSpan(timeSpan, format);

            // When the owner's type is not FormattedTimeSpan, the format is stored in the editor
            // context and only the TimeSpan is set as the value.
            if (setEditorContext)
            {
                owner.SetEditorContext(ownerContext, fTimeSpan.Format);
                this.Value = fTimeSpan.TimeSpan;
            }
            else
                this.Value = fTimeSpan;

            // Recorded so the following text change is not reported as a change again.
            this.lastValue = fTimeSpan;
        }
        #endregion SetValue

        #endregion Public/External methods

        #endregion Methods

        #region Properties

        #region Public properties

        /// <summary>
        /// Gets or sets whether the TimeSpanEditor is displayed with a spin button.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns or sets whether or not this editor is displayed with a spin button. When this property is set to <b>true</b> the editor will  be displayed with
        /// a spin button.</p>
        /// </remarks>
        public bool SpinButtonVisible
        {
            get
            {
                return this.spinButtonVisible;
            }
            set
            {
                if (this.spinButtonVisible == value)
                    return;

                // The spin button is created only when first shown and kept afterwards.
                if (value && null == this.spinButton)
                    this.spinButton = new TimeSpanEditorSpinButton(this);

                this.spinButtonVisible = value;

                // The version bump forces both button collections to rebuild with or without the
                // spin button.
                this.BumpEditorButtonsVersion();

                this.NotifyPropChange(UltraWinEditors.PropertyID.SpinButtonVisible);
                this.NotifyPropChange(UltraWinEditors.EditorButtonPropertyId.EditorButton);
            }
        }

        #region SpinButtonAlignment

        /// <summary>
        /// Gets or sets the alignment of the spin button.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns or sets the alignment of the spin button when the SpinButton.Visible property is true. <b>SpinButton</b> must be set to <b>true</b> to show the spin button.</p>
        /// </remarks>
        public ButtonAlignment SpinButtonAlignment
        {
            get
            {
                return this.spinButtonAlignment;
            }
            set
            {
                if (this.spinButtonAlignment == value)
                    return;

                this.spinButtonAlignment = value;

                // Alignment only affects the lists while the spin button is shown.
                if (this.SpinButtonVisible)
                {
                    this.BumpEditorButtonsVersion();
                }

                this.NotifyPropChange(UltraWinEditors.PropertyID.SpinButtonAlignment);
                this.NotifyPropChange(UltraWinEditors.EditorButtonPropertyId.EditorButton);
            }
        }
        #endregion SpinButtonAlignment
        #endregion Public properties

        #region Internal properties

		#region TextChanged

		/// <summary>
		/// Occurs when the edit text changes while the editor is in edit mode.
		/// </summary>
		/// <seealso cref="OnTextBoxTextChanged"/>
		/// <seealso cref="CurrentEditText"/>
		[Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public event System.EventHandler TextChanged;

		/// <summary>
		/// Called when the underlying text box control's text has been changed.
		/// </summary>
		/// <param name="fireValueChanged">Flag for determining whether to fire the ValueChanged event.</param>
		internal override void OnTextBoxTextChanged( bool fireValueChanged )
		{
			// The base is told not to fire ValueChanged; this override decides below, from the
			// parsed value, whether it changed.
			base.OnTextBoxTextChanged( false );

			if ( ! this.IsInEditMode )
				return;

			if ( null != this.TextChanged )
				this.TextChanged( this, EventArgs.Empty );

			EmbeddableUIElementBase editUIElem = this.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = null != editUIElem ? editUIElem.Owner : null;
			object ownerContext = null != editUIElem && null != owner ? editUIElem.OwnerContext : null;

			if ( null == owner )
				return;

			string text = this.CurrentEditText;
			TimeSpanFormatInfo formatInfo = this.GetFormatInfo( owner, ownerContext );

			// Empty text is compared as FormattedTimeSpan.Empty, so clearing the text is not
			// treated as a parse failure.
			TimeSpanFormat format = FormattedTimeSpan.Empty.Format;
			TimeSpan timeSpan = FormattedTimeSpan.Empty.TimeSpan;

			if  ( ! string.IsNullOrEmpty( text ) )
				timeSpan = TimeSpanEditor.Parse( text, formatInfo, out format );

			bool fireEvent = false;

			if ( timeSpan != TimeSpan.MinValue )
			{
				FormattedTimeSpan fTimeSpan = new FormattedTimeSpan( timeSpan, format );

				if ( ! fTimeSpan.Equals( this.lastValue ) )
				{
					fireEvent = true;

					Type type = owner.GetDataType( ownerContext );
					// For TimeSpan-bound owners the detected format is kept in the editor context,
					// so redisplay uses the unit the user typed.
					if ( type != typeof( FormattedTimeSpan ) )
						owner.SetEditorContext( ownerContext, format );

					this.lastValue = fTimeSpan;
				}
			}
			else
			{
				// Unparsable text fires the event only on the change from a valid value to an
				// invalid one, not on every further keystroke while it stays invalid.
				fireEvent = TimeSpan.MinValue != this.lastValue.TimeSpan;
				this.lastValue = new FormattedTimeSpan( TimeSpan.MinValue, format );
			}

			if ( fireValueChanged && fireEvent )
				this.RaiseValueChangedEvent( );
		}
		#endregion //TextChanged

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after the element enters edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			// Reset first so that an owner value that cannot be converted starts from Empty.
			this.lastValue = FormattedTimeSpan.Empty;
			EmbeddableUIElementBase editUIElem = this.ElementBeingEdited;
			EmbeddableEditorOwnerBase owner = null != editUIElem ? editUIElem.Owner : null;
			object ownerContext = null != editUIElem ? editUIElem.OwnerContext : null;

			if ( null != owner )
			{
				TimeSpan timeSpan = FormattedTimeSpan.Empty.TimeSpan;
				object value = owner.GetValue( ownerContext );
				Nullable<TimeSpanFormat> format = null;
				if ( TimeSpanEditor.ConvertToTimeSpan( value, out timeSpan, out format ) )
				{
					TimeSpanFormat timeSpanFormat = FormattedTimeSpan.Empty.Format;

					// A plain TimeSpan has no format of its own, so the one stored in the editor
					// context is used when present.
					if ( null == format )
					{
						object editorContext = owner.GetEditorContext( ownerContext );
						if ( editorContext is TimeSpanFormat )
							timeSpanFormat = (TimeSpanFormat)editorContext;
					}
					else
						timeSpanFormat = format.Value;

					this.lastValue = new FormattedTimeSpan( timeSpan, timeSpanFormat );
				}
			}

			base.OnAfterEnterEditMode( );
		}
		#endregion //OnAfterEnterEditMode

		/// <summary>
		/// Values of any other type, including null, fall back to MinValue and MaxValue. A null
		/// Nullable&lt;TimeSpan&gt; arrives boxed as null and so also falls back.
		/// </summary>
		internal static void GetMinMax( EmbeddableEditorOwnerBase owner, object ownerContext, out TimeSpan min, out TimeSpan max )
		{
			object minValue = owner.GetMinValue( ownerContext );
			object maxValue = owner.GetMaxValue( ownerContext );

			if ( minValue is TimeSpan )
				min = (TimeSpan)minValue;
			else if ( minValue is FormattedTimeSpan )
				min = ( (FormattedTimeSpan)minValue ).TimeSpan;
			else if ( minValue is Nullable<TimeSpan> )
				min = ( (Nullable<TimeSpan>)minValue ).Value;
			else
				min = TimeSpanEditor.MinValue;
			

			if ( maxValue is TimeSpan )
				max = (TimeSpan)maxValue;
			else if ( maxValue is FormattedTimeSpan )
				max = ( (FormattedTimeSpan)maxValue ).TimeSpan;
			else if ( maxValue is Nullable<TimeSpan> )
				max = ( (Nullable<TimeSpan>)maxValue ).Value;
			else
				max = TimeSpanEditor.MaxValue;
		}

        #endregion Internal properties

        #endregion Properties

        #region Helper methods

        #region Format

		/// <summary>
        /// Formats the specified TimeSpan value to the corresponding string representation.
        /// </summary>
        /// <param name="value">TimeSpan value that needs to be formatted.</param>
        /// <param name="format">Format in which to display the TimeSpan value.</param>
        /// <returns>String representation of time span</returns>
        public static string Format(TimeSpan value, TimeSpanFormat format)
        {
            return Format(
                value, format,
                TimeSpanDaysPerWeek.Seven,
                Shared.SR.GetString("TimeSpanEditor_WeekDisplayStringSingular"),
                Shared.SR.GetString("TimeSpanEditor_WeekDisplayStringPlural"),
                Shared.SR.GetString("TimeSpanEditor_DayDisplayStringSingular"),
                Shared.SR.GetString("TimeSpanEditor_DayDisplayStringPlural"),
                Shared.SR.GetString("TimeSpanEditor_HourDisplayStringSingular"),
                Shared.SR.GetString("TimeSpanEditor_HourDisplayStringPlural"),
                Shared.SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular"),
                Shared.SR.GetString("TimeSpanEditor_MinuteDisplayStringPlural"));
        }
                        
        /// <summary>
        /// Formats the specified TimeSpan value to the corresponding string representation.
        /// </summary>
        /// <param name="value">TimeSpan value that needs to be formatted.</param>
        /// <param name="format">Format in which to display the TimeSpan value.</param>
		/// <param name="formatInfo">Describes the settings of how to format the TimeSpan value.</param>
        /// <returns>String representation of time span.</returns>
		public static string Format(TimeSpan value, TimeSpanFormat format, TimeSpanFormatInfo formatInfo)
        {
            if (formatInfo == null)
                throw new ArgumentNullException("formatInfo");

            return TimeSpanEditor.Format(
                value, format, formatInfo.DaysPerWeek,
                formatInfo.WeekDisplayStringSingular,
                formatInfo.WeekDisplayStringPlural,
                formatInfo.DayDisplayStringSingular,
                formatInfo.DayDisplayStringPlural,
                formatInfo.HourDisplayStringSingular,
                formatInfo.HourDisplayStringPlural,
                formatInfo.MinuteDisplayStringSingular,
                formatInfo.MinuteDisplayStringPlural);
        }

        internal static string Format(
            TimeSpan value, TimeSpanFormat format,
            TimeSpanDaysPerWeek daysPerWeek,
            string weekDisplayStringSingular,
            string weekDisplayStringPlural,
            string dayDisplayStringSingular,
            string dayDisplayStringPlural,
            string hourDisplayStringSingular,
            string hourDisplayStringPlural,
            string minuteDisplayStringSingular,
            string minuteDisplayStringPlural)
        {
            // Negative values are shown as zero.
            if (value < TimeSpan.Zero)
                value = TimeSpan.Zero;

            // A DaysPerWeek of zero is treated as seven here and in Parse, so the week division
            // never divides by zero.
            if ( daysPerWeek == 0 )
                daysPerWeek = TimeSpanDaysPerWeek.Seven;

            double numValue = 0;
            string displayString = string.Empty;

            switch (format)
            {
                case TimeSpanFormat.Standard:
                    return value.ToString();

                case TimeSpanFormat.Weeks:
                    // With seven days per week, 10 days shows as 1.43 weeks under "0.##".
                    numValue = value.TotalDays / (int)daysPerWeek;
                    // The singular string is used only for exactly 1. Values such as 1.004 display
                    // as "1" but take the plural.
                    displayString = numValue == 1 ? weekDisplayStringSingular : weekDisplayStringPlural;
                    break;

                case TimeSpanFormat.Hours:
                    numValue = value.TotalHours;
                    displayString = numValue == 1 ? hourDisplayStringSingular : hourDisplayStringPlural;
                    break;

                case TimeSpanFormat.Minutes:
                    // Minutes are cut to whole numbers: 90.9 minutes shows as 90.
                    numValue = (int)value.TotalMinutes;
                    displayString = numValue == 1 ? minuteDisplayStringSingular : minuteDisplayStringPlural;
                    break;

                // Days and any unknown format show total days, e.g. 36 hours shows as 1.5 days.
                default:
                    numValue = (value.TotalDays);
                    displayString = numValue == 1 ? dayDisplayStringSingular : dayDisplayStringPlural;
                    break;
            }

            // Trim removes the trailing space when the unit string is empty.
            string result = string.Format("{0} {1}", numValue.ToString( FractionalFormat ), displayString);
            return result.Trim();
        }

		#endregion Format

		#region Parse

        /// <summary>
        /// Converts the string representation of a time span to its TimeSpan equivalent.
        /// </summary>
        /// <param name="value">A string representation of a time span.</param>
        /// <returns>TimeSpan object represented by the specified string. If the value argument cannot be loosely parsed as a TimeSpan the TimeSpan.MinValue will be returned.</returns>
        public static TimeSpan Parse(string value)
        {
            TimeSpanFormat format = TimeSpanFormat.Standard;
            return TimeSpanEditor.Parse(
                value, TimeSpanDaysPerWeek.Seven,
                Shared.SR.GetString("TimeSpanEditor_WeekDisplayStringSingular"),
                Shared.SR.GetString("TimeSpanEditor_DayDisplayStringSingular"),
                Shared.SR.GetString("TimeSpanEditor_HourDisplayStringSingular"),
                Shared.SR.GetString("TimeSpanEditor_MinuteDisplayStringSingular"),
                out format);
        }

		/// <summary>
        /// Converts the string representation of a time span to its TimeSpan equivalent.
        /// </summary>
        /// <param name="value">A string representation of a time span.</param>
		/// <param name="formatInfo">Dictates the TimeSpanFormat that is used during parsing.</param>
        /// <returns>TimeSpan object represented by the specified string. If the value argument cannot be loosely parsed as a TimeSpan the TimeSpan.MinValue will be returned.</returns>
		public static TimeSpan Parse(string value, TimeSpanFormatInfo formatInfo)
		{
			TimeSpanFormat format = TimeSpanFormat.Standard;
			return Parse(value, formatInfo, out format);
		}

		/// <summary>
        /// Converts the string representation of a time span to its TimeSpan equivalent.
        /// </summary>
        /// <param name="value">A string representation of a time span.</param>
		/// <param name="formatInfo">Dictates the TimeSpanFormat that is used during parsing.</param>
        /// <param name="format">Output parameter that returns the TimeSpanFormat that was used to parse the value.</param>
		/// <returns>TimeSpan object represented by the specified string. If the value argument cannot be loosely parsed as a TimeSpan the TimeSpan.MinValue will be returned.</returns>
		public static TimeSpan Parse(string value, TimeSpanFormatInfo formatInfo, out TimeSpanFormat format)
		{
			if ( null == formatInfo )
				throw new ArgumentNullException("formatInfo");

			return Parse(
				value, formatInfo.DaysPerWeek,
				formatInfo.WeekDisplayStringSingular,
				formatInfo.DayDisplayStringSingular,
				formatInfo.HourDisplayStringSingular,
				formatInfo.MinuteDisplayStringSingular,
				out format);
		}

        private static TimeSpan Parse(
            string value,
            TimeSpanDaysPerWeek daysPerWeek,
            string weekDisplayString,
            string dayDisplayString,
            string hourDisplayString,
            string minuteDisplayString,
            out TimeSpanFormat format)
        {
            // Standard is the reported format unless a later branch finds a unit.
            format = TimeSpanFormat.Standard;
            TimeSpan result = TimeSpan.Zero;

            // TimeSpan.MinValue is the failure sentinel for every Parse overload, and callers test
            // for it rather than for an exception.
            if (string.IsNullOrEmpty(value))
                return TimeSpan.MinValue;

            // Any negative sign anywhere in the text rejects it, so "-1" and "1-2" both fail
            // before any numeric or TimeSpan parse is tried.
            if (value.Contains(CultureInfo.CurrentCulture.NumberFormat.NegativeSign))
                return TimeSpan.MinValue;

            if (daysPerWeek == 0)
                daysPerWeek = TimeSpanDaysPerWeek.Seven;

            double timeSpanValue = 0;

            // first do a loose parse as a double, returning the default value if we do not succeed (parsing method handles null.
            if (double.TryParse(value, out timeSpanValue))
            {
                if (timeSpanValue < 0)
                    return TimeSpan.MinValue;

                // Rejects numbers above MaxValue.Days, about 3.65 million, before
                // TimeSpan.FromDays could overflow.
                if (timeSpanValue > TimeSpanEditor.MaxValue.Days)
                    return TimeSpan.MinValue;

                // Since the input is just a numberic value, then we have to do rounding since the
                // Format function outputs a rounded off numeric value.
                //
                timeSpanValue = Math.Round( timeSpanValue, DecimalPlaces );

                // If the number entered is just a number, then format it as days.
                //
                format = TimeSpanFormat.Days;

                return (TimeSpan.FromDays(timeSpanValue));
            }

            // next, lets see if we can parse the string as a standard TimeSpan
            if (TimeSpan.TryParse(value, out result))
                return result;

            try
            {
                string foundDisplayString = string.Empty;
                // Matches digits with an optional decimal point, such as "12", "1.5" or ".5".
                // There is no sign, because strings with a negative sign were already rejected.
                string numberPattern = "[0-9]*\\.?[0-9]+";

                // next, try parsing the TimeSpan with the various schemes
                // Use IgnoreCase to allow for inconsistent user input
                string weekPattern = string.Format("{0}({1}| {1})", numberPattern, weekDisplayString.Substring(0, 1));
                string dayPattern = string.Format("{0}({1}| {1})", numberPattern, dayDisplayString.Substring(0, 1));
                string hourPattern = string.Format("{0}({1}| {1})", numberPattern, hourDisplayString.Substring(0, 1));
                string minutePattern = string.Format("{0}({1}| {1})", numberPattern, minuteDisplayString.Substring(0, 1));

				System.Text.RegularExpressions.Match weekMatch = null;
				System.Text.RegularExpressions.Match dayMatch = null;
                System.Text.RegularExpressions.Match hourMatch = null;
                System.Text.RegularExpressions.Match minuteMatch = null;

				// Patterns are tried in the order day, hour, week, minute, and each later one runs
				// only when every earlier one failed, so at most one match succeeds. "2 d 3 h" is
				// read as 2 days and the hours are dropped.
				dayMatch = System.Text.RegularExpressions.Regex.Match(value, dayPattern,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                if (dayMatch == null || !dayMatch.Success)
                    hourMatch = System.Text.RegularExpressions.Regex.Match(value, hourPattern,
                        System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                if (dayMatch == null || !dayMatch.Success)
                    if (hourMatch == null || !hourMatch.Success)
                        weekMatch = System.Text.RegularExpressions.Regex.Match(value, weekPattern,
                            System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                if (dayMatch == null || !dayMatch.Success)
                    if (hourMatch == null || !hourMatch.Success)
                        if (weekMatch == null || !weekMatch.Success)
                            minuteMatch = System.Text.RegularExpressions.Regex.Match(value, minutePattern,
                                System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                // Only reached when no pattern succeeded; a match that was never attempted stays
                // null, and reading Success on a null match throws, so this case ends in the catch
                // block below and returns TimeSpan.MinValue.
                if (dayMatch == null && !dayMatch.Success && hourMatch == null && !hourMatch.Success && weekMatch == null && !weekMatch.Success && minuteMatch == null && !minuteMatch.Success)
                    return TimeSpan.MinValue;

                string numberDays = dayMatch != null && dayMatch.Success ? System.Text.RegularExpressions.Regex.Match(dayMatch.Value, numberPattern).Value : string.Empty;
                string numberHours = hourMatch != null && hourMatch.Success ? System.Text.RegularExpressions.Regex.Match(hourMatch.Value, numberPattern).Value : string.Empty;
                string numberWeeks = weekMatch != null && weekMatch.Success ? System.Text.RegularExpressions.Regex.Match(weekMatch.Value, numberPattern).Value : string.Empty;
                string numberMinutes = minuteMatch != null && minuteMatch.Success ? System.Text.RegularExpressions.Regex.Match(minuteMatch.Value, numberPattern).Value : string.Empty;
                double val = 0;

                if (!string.IsNullOrEmpty(numberDays))
                {
                    if (!double.TryParse(numberDays, out val))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Days;
                }
                else if (!string.IsNullOrEmpty(numberHours))
                {
                    if (!double.TryParse(numberHours, out val))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Hours;
                }
                else if (!string.IsNullOrEmpty(numberWeeks))
                {
                    if (!double.TryParse(numberWeeks, out val))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Weeks;
                }
                else if (!string.IsNullOrEmpty(numberMinutes))
                {
                    if (!double.TryParse(numberMinutes, out val))
                        return TimeSpan.MinValue;

                    format = TimeSpanFormat.Minutes;
                }
                else
                    return TimeSpan.MinValue;

                // A zero value returns at once, before the switch, with format still set to the
                // matched unit.
                if (val == 0)
                    return TimeSpan.Zero;

                switch (format)
                {
                    case TimeSpanFormat.Days:
                    case TimeSpanFormat.Weeks:
                        // Weeks become days through DaysPerWeek, so with the Seven member "2w"
                        // gives 2 * 7 = 14 days.
                        if (format == TimeSpanFormat.Weeks)
                            val *= (int)daysPerWeek;
                        result = TimeSpan.FromDays(val);
                        break;

                    case TimeSpanFormat.Hours:
                        result = TimeSpan.FromHours(val);
                        break;

                    case TimeSpanFormat.Minutes:
                        // Minutes are floored, so "2.9m" gives 2 minutes, matching Format, which
                        // cuts TotalMinutes to an int.
                        result = TimeSpan.FromMinutes(Math.Floor(val));
                        break;
                }

                // verify the new value is within the proper range
                if (result > (DateTime.MaxValue.Subtract(DateTime.MinValue)))
                    return TimeSpan.MinValue;
            }
            catch
            {
                return TimeSpan.MinValue;
            }

            return result;
        }
        #endregion // Parse

        #endregion // Helper methods

        #region Classes

        internal class TimeSpanEditorDefaultOwner : DefaultEditorOwner
        {
            private TimeSpanFormatInfo timeSpanFormatInfo;
            private Dictionary<object, TimeSpanFormat> editorContextDictionary;

            internal TimeSpanEditorDefaultOwner(TimeSpanFormatInfo timeSpanFormatInfo)
            {
                if (timeSpanFormatInfo == null)
                    throw new ArgumentNullException("timeSpanFormatInfo");

                this.timeSpanFormatInfo = timeSpanFormatInfo;
            }

            public override bool GetExtendedInfo(object ownerContext, ref object info)
            {
                if (info is TimeSpanFormatInfo)
                {
                    TimeSpanFormatInfo fI = info as TimeSpanFormatInfo;
                    // Copies this owner's settings into the caller's instance instead of handing
                    // out the stored one, so the stored format info is never changed by callers.
                    fI.InitializeFrom( this.timeSpanFormatInfo );
                    return true;
                }

                return base.GetExtendedInfo(ownerContext, ref info);
            }

            /// <summary>
            /// Days is returned for a null context or for a context never set.
            /// </summary>
            public override object GetEditorContext(object ownerContext)
            {
                TimeSpanFormat format = TimeSpanFormat.Days;

                if (ownerContext != null &&
                    this.editorContextDictionary != null)
                    this.editorContextDictionary.TryGetValue(ownerContext, out format);

                return format;
            }

            public override void SetEditorContext(object ownerContext, object editorContext)
            {
                if (ownerContext != null && editorContext is TimeSpanFormat)
                {
                    if (this.editorContextDictionary == null)
                        this.editorContextDictionary = new Dictionary<object, TimeSpanFormat>();

                    // Replaces an existing entry, so each context holds only the latest format.
                    if (this.editorContextDictionary.ContainsKey(ownerContext))
                        this.editorContextDictionary.Remove(ownerContext);

                    this.editorContextDictionary.Add(ownerContext, (TimeSpanFormat)editorContext);
                }
            }
            
        }

        #region TimeSpanEditorButtons Class
        private class TimeSpanEditorButtons : EditorButtonsCollection
        {
            #region Member Variables

            private TimeSpanEditor timeSpanEditor;
            private ArrayList list;

            /// <summary>
            /// Starts at int.MinValue so the first List access rebuilds, since the editor counter
            /// starts at 0.
            /// </summary>
            private int buttonsVersion = int.MinValue;
            private ButtonAlignment buttonAlignment;

            #endregion //Member Variables

            #region Constructor
            internal TimeSpanEditorButtons(TimeSpanEditor timeSpanEditor, ButtonAlignment buttonAlignment)
            {
                this.timeSpanEditor = timeSpanEditor;
                this.buttonAlignment = buttonAlignment;
            }
            #endregion //Constructor		

            #region List
            protected override System.Collections.ArrayList List
            {
                get
                {
                    this.VerifyList();

                    return this.list;
                }
            }
            #endregion List

            #region VerifyList

            private void VerifyList()
            {
                if (this.IsDirty == false)
                    return;

                EditorButtonsCollection sourceButtonsCollection = buttonAlignment == ButtonAlignment.Right ? timeSpanEditor.ButtonsRight : timeSpanEditor.ButtonsLeft;

                if (this.list == null)
                    this.list = new ArrayList(sourceButtonsCollection.Count);

                this.list.Clear();

                this.list.AddRange(sourceButtonsCollection);

                // The spin button is added only to the collection on its aligned side: last on the
                // right, first on the left, so it sits at the outer edge.
                if (timeSpanEditor.SpinButtonVisible && this.buttonAlignment == this.timeSpanEditor.SpinButtonAlignment)
                {
                    // Rebinding to the editor on each rebuild ties the shared spin button instance
                    // to this editor.
                    timeSpanEditor.spinButton.InitializeEditor(timeSpanEditor);

                    if (this.buttonAlignment == ButtonAlignment.Right)
                        this.list.Add(timeSpanEditor.spinButton);
                    else
                        this.list.Insert(0, timeSpanEditor.spinButton);
                }

                this.buttonsVersion = timeSpanEditor.editorButtonsVersion;
            }
            #endregion VerifyList

            #region InternalDirty
            private bool IsDirty
            {
                get
                {
                    return this.buttonsVersion != timeSpanEditor.editorButtonsVersion;
                }
            }
            #endregion InternalDirty
        }
        #endregion TimeSpanEditorButtons Class

        #endregion Classes
    }
}
