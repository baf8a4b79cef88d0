using System;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;

using Infragistics.Win;
using Infragistics.Win.Misc.UltraWinValidator;
using Infragistics.Win.UltraWinToolTip;

using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Drawing;



namespace Infragistics.Win.Misc
{
    #region ValidationSettings Class

	/// <summary>
	/// A class which defines control level validation settings such as condition, control value validation criteria like <see cref="IsRequired"/>, 
	/// and <see cref="NotificationSettings"/> which you use to specify notification criteria for validation failures.
	/// </summary>
	/// <seealso cref="UltraValidator"/>
	/// <seealso cref="EmptyValueCriteria"/>
	/// <seealso cref="IsRequired"/>
	/// <seealso cref="NotificationAction"/>
	/// <seealso cref="NotificationSettings"/>
	/// <seealso cref="NotificationSettings.Caption"/>
	/// <seealso cref="NotificationSettings.Image"/>
	/// <seealso cref="NotificationSettings.Sound"/>
	/// <seealso cref="NotificationSettings.Text"/>
	/// <seealso cref="RetainFocusOnError"/>
	/// <seealso cref="ValidationTrigger"/>
	[Serializable]
	[TypeConverter(typeof(ValidationSettings.ValidationSettingsTypeConverter))]
	public class ValidationSettings : SubObjectBase, ISerializable
	{

		#region Private Vars

        internal const bool defaultEnabled   = true;
		internal const bool defaultIsRequired = false;        
        internal const bool defaultRetainFocusOnError = false;

        /// <summary>
        /// Initial value for the <see cref="ValidationPropertyName"/> property
        /// </summary>
        private const string defaultValidationPropertyNameActual = "Text";

        internal const MergeErrorAppearanceCriteria defaultMergeErrorAppearanceCriteria = MergeErrorAppearanceCriteria.Always;

		private UltraValidator			ultraValidator;
		private Control					control;
		private ICondition				condition;
		private System.Type				dataType;
		private EmptyValueCriteria		emptyValueCriteria;
        private bool                    enabled = defaultEnabled;
		private bool					isRequired;
		private bool					retainFocusOnError;
        private string                  validationPropertyName = String.Empty;
        private NotificationSettings    notificationSettings;
        private ValidationGroup         validationGroup;
		private string					validationGroupKey = String.Empty;
		private ValidationTrigger		validationTrigger;

        private ErrorImageControl errorImageControl;
        private UltraToolTipInfo                        errorImageToolTipInfo;
        
        private AppearanceHolder        errorAppearanceHolder;
        private bool                    errorAppearanceEventsHooked;

        private ValidationStatus        lastValidationStatusControl;
        private ValidationStatus        lastValidationStatusEditor;

		private MergeErrorAppearanceCriteria mergeErrorAppearanceCriteria = defaultMergeErrorAppearanceCriteria;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// ValidationSettings constructor
		/// </summary>
		/// <param name="ultraValidator">
		/// An <see cref="UltraValidator"/> instance that this control will be associated with.
		/// </param>
		/// <param name="control">
		/// A <see cref="Control"/> instance that this <see cref="ValidationSettings"/> instance holds information
		/// for.
		/// </param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public ValidationSettings(UltraValidator ultraValidator, Control control)
		{
			this.Initialize(ultraValidator, control);
		}

		internal void Initialize(UltraValidator ultraValidator, Control control)
		{
			if (null == ultraValidator)
			{
				throw new ArgumentNullException("ultraValidator");
			}

            if (null == control)
            {
                throw new ArgumentNullException("control"); 
            }

			this.ultraValidator = ultraValidator;
			this.control = control;

			this.ultraValidator.OnValidationSettingsAttached(this, true);
		}

		#endregion Constructor

        #region Condition, DataType, Enabled, EnabledResolved, EmptyValueCriteria, EmptyValueCriteriaResolved, ErrorAppearance, HasErrorAppearance

		#region Condition

		/// <summary>
		/// Returns or sets the <see cref="ICondition"/> instance which defines a condition which must be true
		/// for the associated control's value to be considered valid.
		/// </summary>
		/// <seealso cref="ValidationSettings.DataType"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteria"/>
		/// <seealso cref="ValidationSettings.IsRequired"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteriaResolved"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteria"/>
		/// <seealso cref="EmptyValueCriteria"/>
		[Editor(typeof(IConditionUITypeEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(IConditionTypeConverter))]
		[LocalizedDescription("ValidationSettings_P_Condition")]
		[LocalizedCategory("LC_ValidatorValidationCriteria")]
		public ICondition Condition
		{
			get { return this.condition; }
			set
			{
				if (value != this.condition)
				{
					this.condition = value;

					this.NotifyPropChange(ValidatorPropertyIds.Condition);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the Condition
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if Condition Property need to be serialized.</returns>
		protected bool ShouldSerializeCondition()
		{
			return null != this.Condition;
		}


		/// <summary>
		/// Resets Condition to default value
		/// </summary>
		public void ResetCondition()
		{
			this.Condition = null;
		}

		#endregion Condition

		#region DataType

		/// <summary>
		/// Gets or sets the required <see cref="Type"/> of the object that needs to be validated.
		/// </summary>
		/// <seealso cref="ValidationSettings.Condition"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteria"/>
		/// <seealso cref="ValidationSettings.IsRequired"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteriaResolved"/>
		[LocalizedDescription("ValidationSettings_P_DataType")]
		[LocalizedCategory("LC_ValidatorValidationCriteria")]
		[Editor(typeof(Infragistics.Win.Design.DataTypeUITypeEditor), typeof(UITypeEditor))]
		public Type DataType
		{
			get { return this.dataType; }
			set
			{
				if (value != this.dataType)
				{
					this.dataType = value;

					this.NotifyPropChange(ValidatorPropertyIds.DataType);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the DataType
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if DataType Property need to be serialized.</returns>
		protected bool ShouldSerializeDataType()
		{
			return dataType != null;
		}


		/// <summary>
		/// Resets DataType to default value
		/// </summary>
		public void ResetDataType()
		{
            this.DataType = null;
        }
		#endregion DataType
		#region Enabled
		/// <summary>
		/// Returns or sets whether or not validation logic is executed for the associated control.
		/// </summary>
		[LocalizedDescription("ValidationSettings_P_Enabled")]
		[LocalizedCategory("LC_Misc")]
		public bool Enabled
		{
			get { return this.enabled; }
            set
			{
				if (value != this.enabled)
				{
					this.enabled = value;
					this.NotifyPropChange(ValidatorPropertyIds.Enabled);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the Enabled
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if Enabled Property need to be serialized.</returns>
		protected bool ShouldSerializeEnabled()
		{
			return !this.Enabled;
		}


		/// <summary>
		/// Resets Enabled to default value
		/// </summary>
		public void ResetEnabled()
		{
			this.Enabled = ValidationSettings.defaultEnabled;
		}
		#endregion // Enabled

        #region EnabledResolved

        /// <summary>
        /// Returns a boolean that indicates a combined boolean value for the
        /// <see cref="Enabled"/> properties of the validation settings along with all
        /// applicable groups.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnabledResolved
        {
            get
            {
                bool enabled = this.Enabled;

                ValidationGroup group = this.ValidationGroup;
                if (null != group)
                    enabled = enabled && group.Enabled;

                return enabled;
            }
        }

        #endregion // EnabledResolved

		#region EmptyValueCriteria

		/// <summary>
		/// Gets or sets a <see cref="EmptyValueCriteria"/> value which defines how a control needs to be validated if its value is empty.
		/// </summary>
		/// <seealso cref="ValidationSettings.Condition"/>
		/// <seealso cref="ValidationSettings.DataType"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteria"/>
		/// <seealso cref="ValidationSettings.IsRequired"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteriaResolved"/>
		[LocalizedDescription("ValidationSettings_P_EmptyValueCriteria")]
		[LocalizedCategory("LC_ValidatorValidationCriteria")]
		public EmptyValueCriteria EmptyValueCriteria
		{
			get { return this.emptyValueCriteria; }
            set
			{
				if (value != this.emptyValueCriteria)
				{
					this.emptyValueCriteria = value;
					this.NotifyPropChange(ValidatorPropertyIds.EmptyValueCriteria);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the EmptyValueCriteria
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if EmptyValueCriteria Property need to be serialized.</returns>
		protected bool ShouldSerializeEmptyValueCriteria()
		{
			return (EmptyValueCriteria.Default != this.emptyValueCriteria);
		}


		/// <summary>
		/// Resets EmptyValueCriteria to default value
		/// </summary>
		public void ResetEmptyValueCriteria()
		{
			this.EmptyValueCriteria = EmptyValueCriteria.Default;
		}
		#endregion EmptyValueCriteria

        #region EmptyValueCriteriaResolved

        /// <summary>
        /// Gets a <see cref="EmptyValueCriteria"/> instance whoch defines how a control needs to be validated 
        /// if its value is empty.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmptyValueCriteria EmptyValueCriteriaResolved
        {
            get
            {
                // return NullOrEmptyString if emptyValueCriteria evaluates to Default
                if (this.emptyValueCriteria == EmptyValueCriteria.Default)
                {
                    return EmptyValueCriteria.NullOrEmptyString;
                }
                else
                {
                    return this.emptyValueCriteria;
                }
            }
        }
        #endregion // EmptyValueCriteriaResolved

        #region ErrorAppearance

        /// <summary>
        /// Returns/Sets the appearance to be applied when the control has an error.
        /// </summary>
        [LocalizedDescription("ValidationSettings_P_ErrorAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ErrorAppearance
        {
            get
            {
                if (null == this.errorAppearanceHolder)
                    this.errorAppearanceHolder = new AppearanceHolder();

                if ( false == this.errorAppearanceEventsHooked )
                {
                    this.errorAppearanceEventsHooked = true;
                    this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.errorAppearanceHolder.Appearance;
            }

            set
            {  
                if (null == this.errorAppearanceHolder)
                    this.errorAppearanceHolder = new AppearanceHolder();

                if (false == this.errorAppearanceEventsHooked)
                {
                    this.errorAppearanceEventsHooked = true;
                    this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( ( false == this.errorAppearanceHolder.HasAppearance ) || 
                    ( value != this.errorAppearanceHolder.Appearance ) )
                {
                    this.errorAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(ValidatorPropertyIds.ErrorAppearance);
                }
            }
        }

        /// <summary>
        /// Indicates whether the ErrorAppearance has been allocated.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasErrorAppearance
        {
            get { return this.errorAppearanceHolder != null && this.errorAppearanceHolder.HasAppearance && this.errorAppearanceHolder.Appearance.ShouldSerialize(); }
        }

        /// <summary>
        /// This method is used by code dom serializer to decide if the ErrorAppearance
        /// property needs to be persisted.
        /// </summary>
        /// <returns>True if ErrorAppearance Property need to be serialized.</returns>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeErrorAppearance()
        {
            return this.HasErrorAppearance;
        }

        /// <summary>
        /// Resets ErrorAppearance to default value
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetErrorAppearance()
        {
			if ( this.HasErrorAppearance )
                this.ErrorAppearance = null;
        }
        #endregion ErrorAppearance

        #endregion Condition, DataType, Enabled, EnabledResolved, EmptyValueCriteria, EmptyValueCriteriaResolved, ErrorAppearance, HasErrorAppearance
        
        #region IsRequired, MergeErrorAppearanceCriteria, NotificationSettings, HasNotificationSettings

		#region IsRequired

		/// <summary>
		/// Returns or sets a boolean which indicates if a control which is not disabled can have an empty value.
		/// </summary>
		/// <seealso cref="ValidationSettings.Condition"/>
		/// <seealso cref="ValidationSettings.DataType"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteria"/>
		/// <seealso cref="ValidationSettings.IsRequired"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteriaResolved"/>
		/// <seealso cref="ValidationSettings.EmptyValueCriteria"/>
		[LocalizedDescription("ValidationSettings_P_IsRequired")]
		[LocalizedCategory("LC_ValidatorValidationCriteria")]
		public bool IsRequired
		{
			get { return this.isRequired; }
            set
			{
				if (value != this.isRequired)
				{
					this.isRequired = value;
					this.NotifyPropChange(ValidatorPropertyIds.IsRequired);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the IsRequired
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if IsRequired Property need to be serialized.</returns>
		protected bool ShouldSerializeIsRequired()
		{
			return this.isRequired;
		}


		/// <summary>
		/// Resets IsRequired to default value
		/// </summary>
		public void ResetIsRequired()
		{
			this.IsRequired = ValidationSettings.defaultIsRequired;
		}
		#endregion IsRequired

        #region MergeErrorAppearanceCriteria
        
		/// <summary>
		/// Used to determine whether ErrorAppearance should be merged in with the ErrorAppearance of the container object (e.g. UltraValidator)
		/// </summary>
		[LocalizedDescription("ValidationSettings_P_MergeErrorAppearanceCriteria")]
		[LocalizedCategory("LC_ValidatorValidationCriteria")]
		public MergeErrorAppearanceCriteria MergeErrorAppearanceCriteria
		{
			get { return this.mergeErrorAppearanceCriteria; }
			set
			{
				if (value != this.mergeErrorAppearanceCriteria)
				{
					this.mergeErrorAppearanceCriteria = value;
					this.NotifyPropChange(ValidatorPropertyIds.MergeErrorAppearanceCriteria);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the MergeErrorAppearanceCriteria
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if MergeErrorAppearanceCriteria Property need to be serialized.</returns>
		protected bool ShouldSerializeMergeErrorAppearanceCriteria()
		{
			return defaultMergeErrorAppearanceCriteria != this.mergeErrorAppearanceCriteria;
		}


		/// <summary>
		/// Resets MergeErrorAppearanceCriteria to default value
		/// </summary>
		public void ResetMergeErrorAppearanceCriteria()
		{
			this.MergeErrorAppearanceCriteria = defaultMergeErrorAppearanceCriteria;
		}
        #endregion // MergeErrorAppearanceCriteria

        #region NotificationSettings
        
        /// <summary>
        /// Returns a <see cref="NotificationSettings"/> instance containing values by which validation errors are handled
        /// for the associated control.
        /// </summary>
        /// <seealso cref="NotificationSettings"/>
        /// <seealso cref="NotificationAction"/>
        /// <seealso cref="NotificationSettings.Caption"/>
        /// <seealso cref="NotificationSettings.Image"/>
        /// <seealso cref="NotificationSettings.Sound"/>
        /// <seealso cref="NotificationSettings.Text"/>
        [LocalizedDescription("UltraValidator_P_NotificationSettings")]
        [LocalizedCategory("LC_ValidatorNotification")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NotificationSettings NotificationSettings
        {
            get
            {
                if (null == this.notificationSettings)
                {
                    this.notificationSettings = new NotificationSettings();
                    this.notificationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationSettings;
            }
        }

        internal bool HasNotificationSettings
        {
            get { return null != this.notificationSettings && this.notificationSettings.ShouldSerialize(); }
        }

        /// <summary>
        /// This method is used by code dom serializer to decide if the NotificationSettings
        /// property needs to be persisted.
        /// </summary>
        /// <returns>True if NotificationSettings Property need to be serialized.</returns>
        protected bool ShouldSerializeNotificationSettings()
        {
            return this.HasNotificationSettings;
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNotificationSettings()
        {
            if (null != this.notificationSettings)
                this.notificationSettings.Reset();
        }

		internal void ResolveNotificationProperties(object value, 
			ref string caption, ref string text, ref Image image)
		{
			NotificationAction action = NotificationAction.Default;
			object sound = null;

			this.ResolveNotificationProperties(value, ref action, ref caption, ref text, ref image, ref sound);
		}

		internal void ResolveNotificationProperties(object value, 
			ref string caption, ref string text, ref Image image, ref object sound)
		{
			NotificationAction action = NotificationAction.Default;

			this.ResolveNotificationProperties(value, ref action, ref caption, ref text, ref image, ref sound);
		}

		internal void ResolveNotificationProperties(object value, 
			ref NotificationAction action, ref string caption, ref string text, ref Image image, ref object sound)
		{
			this.ResolveNotificationProperties(value, ref action, ref caption, ref text, ref image, ref sound, ValidationStatus.Valid);
		}

		/// <summary>
		/// Resolution runs in three layers: values from these settings win, any that are still
		/// unset (Default action or null) come from the validator's settings, and whatever is still
		/// missing falls back to built-in defaults. For example, an empty Text here and a validator
		/// Text of "Bad value" give "Bad value", but a null Text in both gives a default message.
		/// </summary>
		internal void ResolveNotificationProperties(object value, 
			ref NotificationAction action, ref string caption, ref string text, ref Image image, ref object sound,
			ValidationStatus status)
		{
			UltraValidator validator = this.UltraValidator;
			// Settings that would not be serialized are treated as absent, so a
			// NotificationSettings object that was created but left at its defaults does not block
			// the validator's values.
			NotificationSettings vsSettings = this.HasNotificationSettings ? this.NotificationSettings : null;
			NotificationSettings valSettings = null != validator && validator.HasNotificationSettings ? validator.NotificationSettings : null;

			// Every ref argument is overwritten here, so values passed in by the caller are never
			// used as inputs.
			action = NotificationAction.Default;
			caption = null;
			text = null;
			image = null;
			sound = null;

			// get the relevant errors from the NotificationSetting for the Ultra Validator control
			if ( null != vsSettings )
			{
				action = vsSettings.Action;
				caption = vsSettings.Caption;
				text = vsSettings.Text;
				image = vsSettings.Image;
				sound = vsSettings.Sound;
			}

			// merge with the erros from the notification settings of the ultra validator - the non-null
			// settings of the validation settings control prevaile
			if ( null != valSettings )
			{
				action = action == NotificationAction.Default ? valSettings.Action : action;
				// Only null passes through to the validator value here; an empty caption or text
				// set on these settings is kept at this step and is replaced by the default
				// message further down.
				caption = caption == null ? valSettings.Caption : caption;
				text = text == null ? valSettings.Text : text;
				image = image == null ? valSettings.Image : image;
				sound = sound == null ? valSettings.Sound : sound;
			}
			
			// apply the defaults
			if ( action == NotificationAction.Default )
				action = NotificationAction.Image;

			if ( string.IsNullOrEmpty(caption) )
				caption = SR.GetString("NotificationSettings_DefaultCaption");

			// The default message depends on the status: a conversion failure names the value and
			// the target type, an empty value gets the required-value message, and any other value
			// gets the generic message.
			if ( string.IsNullOrEmpty(text) )
			{
				if ( ValidationStatus.ConversionFailure == status )
				{
					// When DataType is unset, the conversion failure message names object as the
					// target type.
					Type dataType = this.dataType != null ? this.dataType : typeof(object);
					text = SR.GetString("NotificationSettings_DefaultText_ConversionFailure", value, dataType);
				}
				else
				{
					bool isEmptyValue = ValidatorUtilities.IsNullOrEmpty(value, this.EmptyValueCriteriaResolved);

					if ( isEmptyValue )
						text = SR.GetString("NotificationSettings_DefaultText_RequiredValueMissing");
					else
						text = SR.GetString("NotificationSettings_DefaultText", value);
				}
			}

			// The image always ends up as the validator's default error image when neither level
			// supplies one.
			if ( null == image )
				image = validator.DefaultErrorImage;
		}

		internal void ResolveNotificationProperties(ref NotificationAction action, ref Image image)
		{
			UltraValidator validator = this.UltraValidator;
			NotificationSettings vsSettings = this.HasNotificationSettings ? this.NotificationSettings : null;
			NotificationSettings valSettings = null != validator && validator.HasNotificationSettings ? validator.NotificationSettings : null;

			action = NotificationAction.Default;
			image = null;

			// get the relevant errors from the NotificationSetting for the Ultra Validator control
			if ( null != vsSettings )
			{
				action = vsSettings.Action;
				image = vsSettings.Image;
			}

			// merge with the erros from the notification settings of the ultra validator - the non-null
			// settings of the validation settings control prevaile
			if ( null != valSettings )
			{
				action = action == NotificationAction.Default ? valSettings.Action : action;
				image = image == null ? valSettings.Image : image;
			}
			
			// apply the defaults
			if ( action == NotificationAction.Default )
				action = NotificationAction.Image;

			if ( null == image )
				image = validator.DefaultErrorImage;
		}

		internal NotificationSettings GetResolvedNotificationSettings(object value, ValidationStatus status)
		{
			// The action is passed in but replaced at once, because the seven-argument overload
			// overwrites every ref argument.
			NotificationAction action = this.NotificationActionResolved;
			string caption = null;
			string text = null;
			Image image = null;
			object sound = null;

			this.ResolveNotificationProperties(value, ref action, ref caption, ref text, ref image, ref sound, status);

			return new NotificationSettings(action, caption, text, image, sound);
		}

		/// <summary>
		/// This applies the same precedence as ResolveNotificationProperties for the action alone:
		/// the action from these settings, then the validator's, then Image.
		/// </summary>
		internal NotificationAction NotificationActionResolved
		{
			get
			{
				NotificationAction action = NotificationAction.Default;

				// The field is read directly so that reading this property never creates a
				// NotificationSettings object as a side effect.
				if ( null != this.notificationSettings )
					action = notificationSettings.Action;

				if ( action == NotificationAction.Default && null != this.ultraValidator && this.ultraValidator.HasNotificationSettings )
					action = this.ultraValidator.NotificationSettings.Action;

				return action == NotificationAction.Default ? NotificationAction.Image : action;
			}
		}
		#endregion NotificationSettings

        #endregion IsRequired, MergeErrorAppearanceCriteria, NotificationSettings, HasNotificationSettings
        
        #region RetainFocusOnError, UltraValidator, Control, Editor

		#region RetainFocusOnError

		/// <summary>
		/// Returns or sets a boolean indicating if the associated control needs to stay on input focus on validation failure.
		/// </summary>
		[LocalizedDescription("ValidationSettings_P_RetainFocusOnError")]
		[LocalizedCategory("LC_Behavior")]
		public bool RetainFocusOnError
		{
			get { return this.retainFocusOnError; }
			set
			{
				if (value != this.retainFocusOnError)
				{
					this.retainFocusOnError = value;
					this.NotifyPropChange(ValidatorPropertyIds.RetainFocusOnError);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the RetainFocusOnError
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if RetainFocusOnError Property need to be serialized.</returns>
		protected bool ShouldSerializeRetainFocusOnError()
		{
			// RetainFocusOnError is serialized only if it is set to true
			return this.retainFocusOnError;
		}


		/// <summary>
		/// Resets RetainFocusOnError to default value
		/// </summary>
		public void ResetRetainFocusOnError()
		{
			this.RetainFocusOnError = ValidationSettings.defaultRetainFocusOnError;
		}
        #endregion RetainFocusOnError

        #region UltraValidator
		/// <summary>
		/// Returns <see cref="UltraValidator"/> instance associated with this <see cref="ValidationSettings"/> instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraValidator UltraValidator
		{
			get { return this.ultraValidator; }
		}
        #endregion UltraValidator

        #region Control
		
		/// <summary>
		/// Returns <see cref="Control"/> instance with which this <see cref="ValidationSettings"/> instance is associated 
		/// with to determine associated <see cref="UltraValidator"/> instance to provide validation to the associated control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control Control
		{
			get { return this.control; }
		}
        #endregion Control

        #region Editor
		
        /// <summary>
        /// Returns the <see cref="EmbeddableEditorBase"/> associated with the control based on the <see cref="Control"/> property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmbeddableEditorBase Editor
        {
			get 
			{
				IProvidesEmbeddableEditor providesEditor = this.Control as IProvidesEmbeddableEditor;

				if (null == providesEditor)
					return null;

				return providesEditor.Editor;
			} 
		}
        #endregion Editor

        #endregion RetainFocusOnError, UltraValidator, Control, Editor

        #region ValidationPropertyName, ValidationPropertyNameResolved, ValidationGroup, ValidationGroupKey

		#region ValidationPropertyName

        /// <summary>
        /// Returns or sets a <see cref="string"/> indicating name of a property to be validated by <see cref="UltraValidator"/>.
        /// </summary>
        /// <seealso cref="ValidationPropertyNameResolved"/>
        /// <seealso cref="EmbeddableEditorBase.Value"/>
        /// <seealso cref="ValidationSettings.Condition"/>
        [LocalizedDescription("ValidationSettings_P_ValidationPropertyName")]
        [LocalizedCategory("LC_ValidatorValidationCriteria")]
		[Editor("Infragistics.Win.ValidationSettingsPropertyNameUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        public string ValidationPropertyName
        {
            get { return this.validationPropertyName ?? String.Empty; }

            set
            {
                if (value != this.validationPropertyName)
                {
                    this.validationPropertyName = value;
					this.NotifyPropChange(ValidatorPropertyIds.ValidationPropertyName);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the ValidationPropertyName
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if ValidationPropertyName Property need to be serialized.</returns>
		protected bool ShouldSerializeValidationPropertyName()
        {
            return !string.IsNullOrEmpty(this.validationPropertyName);
		}


		/// <summary>
		/// Resets ValidationPropertyName to default value
		/// </summary>
		public void ResetValidationPropertyName()
		{
			this.ValidationPropertyName = String.Empty;
		}
		#endregion ValidationPropertyName

        #region ValidationPropertyNameResolved
		
		/// <summary>
        /// Returns a <see cref="string"/> indicating name of a property to be validated by <see cref="UltraValidator"/> after 
        /// checking <see cref="ValidationPropertyName"/> and returning <c>'Text'</c> if the value set is <see langword="null"/> or an 
        /// empty <see cref="string"/>.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ValidationPropertyNameResolved
		{
			get
			{
				string propertyName = this.ValidationPropertyName;

				if (String.IsNullOrEmpty(propertyName))
					return defaultValidationPropertyNameActual;

				return propertyName;
			}
        }
        #endregion ValidationPropertyNameResolved

        #region ValidationGroup
		
		/// <summary>
        /// Returns or sets a <see cref="ValidationGroup"/> instance to which a control should belong to.
		/// </summary>
		/// <seealso cref="ValidationGroup"/>
		[Editor(typeof(ValidationGroup.ValidationGroupUITypeEditor), typeof(UITypeEditor))]
		[LocalizedDescription("ValidationSettings_P_ValidationGroup")]
		[LocalizedCategory("LC_Misc")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValidationGroup ValidationGroup
		{
			get 
			{
                // A key that does not match any group yet is kept, so a key loaded before the
                // validator's groups exist can still be resolved on a later read.
                if (this.validationGroup != null)
                    return this.validationGroup;

				if ( !string.IsNullOrEmpty(this.validationGroupKey) )
				{
					UltraValidator validator = this.UltraValidator;
					ValidationGroup group = ValidationSettings.ValidationGroupFromKey(this.validationGroupKey, validator);

					if (null != group)
					{
						this.SetValidationGroup(group);
						// The key is cleared once the group is resolved; ValidationGroupKey
						// rebuilds it from the group whenever it is read.
						this.validationGroupKey = null;
					}
				}

				return this.validationGroup;
			}

			set
			{
				if (value != this.validationGroup)
				{
					// Outside design mode the key is cleared, so the group reference alone
					// identifies the group; in design mode the key is also kept for code
					// generation.
					this.validationGroupKey = null;

					if (null != value && null != this.ultraValidator)
					{
						if (this.ultraValidator.IsDesignMode)
							this.validationGroupKey = value.Key;
					}

					if (null != value)
					{
                        // The group must already belong to this validator's ValidationGroups; a
                        // group from another validator, or any group when there is no validator,
                        // throws.
                        if (null == this.ultraValidator || false == this.ultraValidator.ValidationGroups.Contains(value))
							throw new Exception(SR.GetString("ValidationSettings_Exception_ValidationGroup"));
					}

					this.SetValidationGroup(value);

					this.NotifyPropChange(ValidatorPropertyIds.ValidationGroup);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the ValidationGroup
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if ValidationGroup Property need to be serialized.</returns>
		protected bool ShouldSerializeValidationGroup()
		{
            return this.ValidationGroup != null;
		}


		/// <summary>
		/// Resets ValidationGroup to default value
		/// </summary>
		public void ResetValidationGroup()
		{
			// Setting ValidationGroup to null does not clear the key, so the key is cleared
			// separately; otherwise the getter could reattach the group from the old key.
			this.ValidationGroup = null;
			this.ValidationGroupKey = null;
		}

		private static ValidationGroup ValidationGroupFromKey(string key, UltraValidator ultraValidator)
		{
			ValidationGroupsCollection groups = null != ultraValidator ? ultraValidator.ValidationGroups : null;

			if (null == groups || !groups.Exists(key))
				return null;

			return groups[key];
		}
        #endregion ValidationGroup

        #region ValidationGroupKey

		/// <summary>
		/// Used to track the validation group key to use during design-mode
		/// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ValidationGroupKey
		{
			get 
            { 
                if (string.IsNullOrEmpty(this.validationGroupKey) && null != this.validationGroup)
                    this.validationGroupKey = this.validationGroup.Key;

                return this.validationGroupKey;
            }

			set { this.validationGroupKey = value; }
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the ValidationGroupKey
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if ValidationGroupKey Property need to be serialized.</returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeValidationGroupKey()
		{
			// Either a pending key that has not been resolved yet or a resolved group is enough to
			// write the key.
			return !string.IsNullOrEmpty(this.validationGroupKey) || this.ShouldSerializeValidationGroup();
		}

		/// <summary>
		/// The control lists of both the old and the new group are dirtied, because membership
		/// changes on both sides.
		/// </summary>
		private void SetValidationGroup(ValidationGroup group)
		{
			ValidationGroup oldValue = this.validationGroup;
			this.validationGroup = group;

			// Whenever the validation group changes, we need to dirty the individual control
			// lists to account for the matched validationsettings state.
			// 
			if (null != oldValue)
				oldValue.DirtyControlListVersion();

			if (null != this.validationGroup)
				this.validationGroup.DirtyControlListVersion();
		}
        #endregion ValidationGroupKey

        #endregion ValidationPropertyName, ValidationPropertyNameResolved, ValidationGroup, ValidationGroupKey

        #region ValidationTrigger, ValidationTriggerResolved, Focused

		/// <summary>
		/// Returns or sets the event that is used to trigger validation of the associated control.
		/// </summary>
		/// <seealso cref="ValidationTrigger"/>
		[LocalizedDescription("UltraValidator_P_ValidationTrigger")]
		[LocalizedCategory("LC_Behavior")]
		public ValidationTrigger ValidationTrigger
		{
			get { return this.validationTrigger; }
			set
			{
				if (validationTrigger != value)
				{
					this.validationTrigger = value;
					this.NotifyPropChange(ValidatorPropertyIds.ValidationTrigger);
				}
			}
		}

		/// <summary>
		/// This method is used by code dom serializer to decide if the ValidationTrigger
		/// property needs to be persisted.
		/// </summary>
		/// <returns>True if ValidationTrigger Property need to be serialized.</returns>
		protected bool ShouldSerializeValidationTrigger()
		{
			return ValidationTrigger.Default != this.validationTrigger;
		}

		/// <summary>
		/// Resets ValidationTrigger to default value
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetValidationTrigger()
		{
			this.ValidationTrigger = ValidationTrigger.Default;
		}

		/// <summary>
		/// Returns resolved <see cref="ValidationTrigger"/> value.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValidationTrigger ValidationTriggerResolved
		{
			get 
			{ 
				if (this.validationTrigger != ValidationTrigger.Default)
					return this.validationTrigger;

				UltraValidator ultraValidator = this.UltraValidator;

				if (null == ultraValidator)
					return ValidationTrigger.OnValidating;

				return ultraValidator.ValidationTriggerResolved;
			}
        }

		internal bool Focused
		{
			get
			{
				// we weill use the appropriate container's focus
				Control control = this.Control;
				// An editor is looked up only when there is no control, and the Editor property
				// itself depends on Control, so when no control exists the result is false.
				EmbeddableEditorBase editor = null == control ? this.Editor : null;
				bool focused = null != control ? control.Focused :
								null != editor ? editor.Focused :
								false;

				return focused;
			}
		}

        #endregion ValidationTrigger, ValidationTriggerResolved, Focused

        #region LastValidationStatusControl, LastValidationStatusEditor

		internal ValidationStatus LastValidationStatusControl
		{
			get { return this.lastValidationStatusControl; }
			set
			{
				if (value != this.lastValidationStatusControl)
				{
					this.lastValidationStatusControl = value;
					// since the error appearance is now being made keyed off of the validation status, reevaluate
					// the error appearance
					//
					this.RefreshErrorAppearance(true);
				}
			}
		}

		internal ValidationStatus LastValidationStatusEditor
		{
			get { return this.lastValidationStatusEditor; }
			set { this.lastValidationStatusEditor = value; }
		}

        #endregion LastValidationStatusControl, LastValidationStatusEditor

        #region Misc

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes inside the error appearance or notification settings are passed upward as a
            // ValidationSettings change, with the inner change attached.
            this.NotifyPropChange(ValidatorPropertyIds.ValidationSettings, propChange);
        }

        protected override void OnDispose()
        {
            if ( null != this.errorImageToolTipInfo )
            {
                this.errorImageToolTipInfo.Dispose();
                this.errorImageToolTipInfo = null;
            }

            if ( null != this.errorImageControl )
            {
				// The image is hidden first so it is taken out of view before its control is
				// disposed.
				this.HideErrorImage();
				this.errorImageControl.Dispose();
                this.errorImageControl = null;
            }

            if ( null != this.notificationSettings )
            {
                this.notificationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.notificationSettings.Dispose();
                this.notificationSettings = null;
            }

            // The holder is only unhooked and released, not disposed; it is nulled only when it
            // was hooked, because the Appearance getter and setter always hook it together with
            // creating it.
            if ( null != this.errorAppearanceHolder && this.errorAppearanceEventsHooked )
            {
                this.errorAppearanceEventsHooked = false;
                this.errorAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.errorAppearanceHolder = null;
            }

            base.OnDispose();
        }

        /// <summary>
        /// ShouldSerializeValidationGroupKey is not checked here, so a key that has not been
        /// resolved yet does not count as a setting on its own.
        /// </summary>
        public bool ShouldSerialize()
        {
            return this.ShouldSerializeCondition() ||
                this.ShouldSerializeDataType() ||
                this.ShouldSerializeEnabled() ||
                this.ShouldSerializeEmptyValueCriteria() ||
                this.ShouldSerializeErrorAppearance() ||
                this.ShouldSerializeIsRequired() ||
                this.ShouldSerializeNotificationSettings() ||
                this.ShouldSerializeRetainFocusOnError() ||
                this.ShouldSerializeValidationTrigger() ||
                this.ShouldSerializeValidationGroup() ||
                this.ShouldSerializeValidationPropertyName();
        }

        public void Reset()
        {
            this.ResetCondition();
            this.ResetDataType();
            this.ResetEnabled();
            this.ResetEmptyValueCriteria();
            this.ResetErrorAppearance();
            this.ResetIsRequired();
            this.ResetNotificationSettings();
            this.ResetRetainFocusOnError();
            this.ResetValidationTrigger();
            this.ResetValidationGroup();
            this.ResetValidationPropertyName();
        }


		internal object GetControlPropertyValue()
		{
			Control control = this.Control;

			if (null == control)
				return null;

			// Controls that provide an embeddable editor can supply their value through their
			// owner, but only when no property name is set explicitly; an explicit
			// ValidationPropertyName always reads that property instead.
			if (control is IProvidesEmbeddableEditor)
			{
				// if there is no custom provider, check to see if the owner provides the value
				if (String.IsNullOrEmpty(this.validationPropertyName))
				{
					object ownerValue;
					bool handled = ValidatorUtilities.GetOwnerValue(control, out ownerValue);

					if (handled)
						return ownerValue;
				}
			}

			PropertyDescriptorCollection coll = TypeDescriptor.GetProperties(control);
			// When no property name is set, the name resolves to "Text". The descriptor comes back
			// null if the control has no property with the resolved name.
			PropertyDescriptor prop = coll[this.ValidationPropertyNameResolved];
			object propertyValue = null != prop ? prop.GetValue(control) : null;
			return propertyValue;
		}
        #endregion Misc

        #region ErrorImage

        internal void HideErrorImage()
        {
            this.ShowErrorImage(null, null, null, false);
        }
        
        internal bool ShowErrorImage(string caption, string text, Image image)
        {
            return this.ShowErrorImage(caption, text, image, true);
        }

        private bool ShowErrorImage(string caption, string text, Image image, bool show)
        {
            Control control = this.Control;

            if (null == control)
                return false;

            // Hiding counts as success even when no image control was ever created.
            if (false == show)
            {
                if (null == this.errorImageControl)
                    return true;

                this.errorImageControl.HideErrorImage();

                return true;
            }

            UltraValidator validator = this.UltraValidator;

            if (null == validator)
                return false;

            Control parent = null;

            // Reading Parent may throw, so any exception is treated the same as having no parent,
            // and the image is not shown.
            try { parent = control.Parent; }
            catch { }

            if (null == parent)
                return false;

            Size size = validator.ErrorImageSizeResolved;
            Color tColor = validator.ErrorImageTransparentColor;

            // The image control is created on first use and then reused for every later show.
            if (null == this.errorImageControl)
                this.errorImageControl = ErrorImageControl.CreateInstance(this.Control, this.UltraValidator);

            this.errorImageControl.SetImage(image, size, validator.ErrorImageTransparentColor);

            PictureBoxSizeMode sizeMode = ValidatorUtilities.GetSizeMode(size, image);

            this.errorImageControl.Size = size;
            this.errorImageControl.SizeMode = sizeMode;
            UltraToolTipInfo toolTipInfo = this.SetErrorImageToolTipInfo(caption, text);

            // The same tooltip info object is updated and assigned again on every show.
            validator.ToolTipManager.SetUltraToolTip(this.errorImageControl, toolTipInfo);

            Rectangle bounds = control.Bounds;

            Point location = ValidatorUtilities.GetErrorImageBounds(validator, bounds);

            this.errorImageControl.Location = location;

            this.errorImageControl.ShowErrorImage();

            return true;
        }

        private UltraToolTipInfo SetErrorImageToolTipInfo(string caption, string text)
        {
            if (null == this.errorImageToolTipInfo)
                this.errorImageToolTipInfo = new UltraToolTipInfo();

            this.errorImageToolTipInfo.ToolTipText = text;
            this.errorImageToolTipInfo.ToolTipTitle = caption;

            return this.errorImageToolTipInfo;
        }

        /// <summary>
        /// Returns true when there is nothing to refresh. The image is hidden and shown again with
        /// the same caption, text and image, so its size, position and tooltip pick up the
        /// validator's current settings.
        /// </summary>
        internal bool RefreshErrorImage()
        {
            if (false == this.IsErrorImageVisible)
                return true;

            if (null == this.errorImageToolTipInfo)
                return false;

            string caption = this.errorImageToolTipInfo.ToolTipTitle;
            string text = this.errorImageToolTipInfo.ToolTipText;

            Image image = this.errorImageControl.Image;

            this.HideErrorImage();

            this.ShowErrorImage(caption, text, image);

            return true;
        }

        internal bool IsErrorImageVisible
        {
            get
            {
                if (null == this.errorImageControl)
                    return false;

                Control parent = null;

                // The image counts as visible while its control has a parent; reading Parent may
                // throw, and an exception is treated as not visible.
                try { parent = this.errorImageControl.Parent; }
                catch { }

                return null != parent;
            }
        }

        internal void SetErrorImageVisibility(bool value)
        {
            if (null != this.errorImageControl)
                this.errorImageControl.SetErrorImageVisibility(value);
        }

        internal void ToggleErrorImageVisibility()
        {
            if (null != this.errorImageControl)
                this.errorImageControl.ToggleErrorImageVisibility();
        }

        #endregion // ErrorImage

        #region ErrorAppearance

        internal void RefreshErrorAppearance(bool invalidate)
        {
			this.RefreshErrorAppearance(invalidate, true);
        }
		// Added a mehtod overload so in the scenarios where we already know the 
		// embeddable element we don't recalc it.
		internal void RefreshErrorAppearance(bool invalidate, bool checkErrorAppearance)
		{
			IUltraControlElement ultraElement = this.Control as IUltraControlElement;
			ControlUIElementBase controlElement = null != ultraElement ? ultraElement.MainUIElement : null;
			EmbeddableUIElementBase editor = null != controlElement ? controlElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase : null;
			this.RefreshErrorAppearance(editor, invalidate, checkErrorAppearance);
		}

		internal void RefreshErrorAppearance(EmbeddableUIElementBase embeddableElement, bool invalidate)
		{
			this.RefreshErrorAppearance(embeddableElement, invalidate, true);
		}
		internal void RefreshErrorAppearance(EmbeddableUIElementBase embeddableElement, bool invalidate, bool checkErrorAppearance)
		{
			if (null != embeddableElement && null != this.ultraValidator)
			{
				// An appearance on either these settings or the validator is enough to dirty the
				// element; passing false for checkErrorAppearance dirties it even when neither has
				// one.
				bool hasErrorAppearance = this.HasErrorAppearance || ultraValidator.HasErrorAppearance;

				if ((false == checkErrorAppearance) || hasErrorAppearance)
				{					
					// The editor element's parent is the element whose children are dirtied.
					UIElement tooltipElement = embeddableElement.Parent;

					tooltipElement.DirtyChildElements(invalidate);
				}
			}
        }

        #endregion // ErrorAppearance
        #region ToString

        /// <summary>
        /// Returns a string representation of this instance.
        /// </summary>
        /// <since>6.2</since>
        public override string ToString()
        {
            if (!this.ShouldSerialize())
                return string.Empty;

            bool enabled = this.Enabled;

            if (false == enabled)
                return SR.GetString("ValidationSettings_ToString_Enabled", enabled);

            bool isRequired = this.IsRequired;

            if (isRequired)
                return SR.GetString("ValidationSettings_ToString_IsRequired", isRequired);

            ICondition condition = this.Condition;

            if (null != condition)
                return condition.GetType().Name;

            return string.Empty;
        }
        #endregion ToString

		#region ISerializable Interface

		

		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeCondition())
				Utils.SerializeProperty(info, "Condition", this.Condition);

			if (this.ShouldSerializeDataType())
				Utils.SerializeProperty( info, "DataType", this.dataType );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeEmptyValueCriteria() )
				Utils.SerializeProperty( info, "EmptyValueCriteria", this.emptyValueCriteria );

			if ( this.ShouldSerializeErrorAppearance() )
				Utils.SerializeProperty( info, "ErrorAppearance", this.errorAppearanceHolder ); 

			if ( this.ShouldSerializeIsRequired() )
				Utils.SerializeProperty( info, "IsRequired", this.isRequired ); 
				
			if ( this.ShouldSerializeNotificationSettings() )
				Utils.SerializeProperty( info, "NotificationSettings", this.notificationSettings ); 

			if ( this.ShouldSerializeRetainFocusOnError() )
				Utils.SerializeProperty( info, "RetainFocusOnError", this.retainFocusOnError ); 

			if ( this.ShouldSerializeValidationTrigger() )
				Utils.SerializeProperty( info, "ValidationTrigger", this.validationTrigger ); 

			// Only the group's key is written, because the constructor restores a key rather than
			// a group, and the group is looked up again from that key when the ValidationGroup
			// getter is first read.
			if ( this.ShouldSerializeValidationGroup() )
				Utils.SerializeProperty( info, "ValidationGroupKey", this.ValidationGroup.Key ); 

			if ( this.ShouldSerializeValidationPropertyName() )
				Utils.SerializeProperty( info, "ValidationPropertyName", this.ValidationPropertyName );
			
			if (this.ShouldSerializeTag())
				Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		/// <summary>
		/// Initializes an instance of a <see cref="ValidationSettings"/> class with the serialized data.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> populated with the needed data to initialize the object</param> 
		/// <param name="context">The destination <see cref="StreamingContext"/> for this serialization</param> 
		protected ValidationSettings( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();
			while ( infoEnum.MoveNext() )
			{
				SerializationEntry currentEntry = infoEnum.Current;
				switch ( currentEntry.Name )
				{
					case "Condition":
						this.condition = (ICondition)Utils.DeserializeProperty( currentEntry, typeof( ICondition ), this.condition );
						break;
					case "DataType":
						this.dataType = (System.Type)Utils.DeserializeProperty( currentEntry, typeof( System.Type ), this.dataType );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( currentEntry, typeof( bool ), this.enabled );
						break;
					case "EmptyValueCriteria":
						this.emptyValueCriteria = (EmptyValueCriteria)Utils.DeserializeProperty( currentEntry, typeof( EmptyValueCriteria ), this.emptyValueCriteria );
						break;
					case "ErrorAppearance":
						this.errorAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( currentEntry, typeof( AppearanceHolder ), this.errorAppearanceHolder );
						break;
					case "IsRequired":
						this.isRequired = (bool)Utils.DeserializeProperty( currentEntry, typeof( bool ), this.isRequired );
						break;
					case "NotificationSettings":
						this.notificationSettings = (NotificationSettings)Utils.DeserializeProperty( currentEntry, typeof( NotificationSettings ), this.notificationSettings );
						break;
					case "RetainFocusOnError":
						this.retainFocusOnError = (bool)Utils.DeserializeProperty( currentEntry, typeof( bool ), this.retainFocusOnError );
						break;
					case "ValidationTrigger":
						this.validationTrigger = (ValidationTrigger)Utils.DeserializeProperty( currentEntry, typeof( ValidationTrigger ), this.validationTrigger );
						break;
					case "ValidationGroupKey":
						this.validationGroupKey = (string)Utils.DeserializeProperty( currentEntry, typeof( string ), this.validationGroupKey );
						break;
					case "ValidationPropertyName":
						this.validationPropertyName = (string)Utils.DeserializeProperty( currentEntry, typeof( string ), this.validationPropertyName );
						break;
					case "Tag":
						this.tagValue = Utils.DeserializeProperty(currentEntry, typeof(object), this.tagValue);
						break;
				}
			}
		}
		#endregion Serialization Interface

		#region ValidationSettingsTypeConverter

		/// <summary>
		/// Provides conversion methods required by the design-time IDE.
		/// </summary>
		public sealed class ValidationSettingsTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Overridden. Returns whether the converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">Type descriptor context information.</param>
			/// <param name="destinationType">A <see cref="Type"/> indicating the desired type of the conversion.</param>
			/// <returns>True if the converter can convert the object to the specified type, false if it cannot.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Overridden. Converts the value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">Type descriptor context information.</param>
			/// <param name="culture">Culture information.</param>
			/// <param name="value">Value being converted.</param>
			/// <param name="destinationType">Type to which value is being converted.</param>
			/// <returns>Object being returned by converter.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (null == destinationType)
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));

				if (destinationType == typeof(InstanceDescriptor) && value is ValidationSettings)
				{
					ValidationSettings instance = value as ValidationSettings;

					// The generated code calls the public (UltraValidator, Control) constructor,
					// and false marks the descriptor as incomplete, so the individual properties
					// are serialized separately after it.
					ConstructorInfo ci = value.GetType().GetConstructor(new Type[] { typeof(UltraValidator), typeof(System.Windows.Forms.Control )});
					if (ci != null)
						return new InstanceDescriptor(ci, new object[] { instance.UltraValidator, instance.Control }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion
	}

	#endregion ValidationSettings Class
}
