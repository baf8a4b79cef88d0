using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;

using System.Collections.Generic;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Component used to validate values set in Windows Forms controls.
    /// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(ControlBase), "ToolboxBitmaps.CLR2.UltraValidator.png")]
    [LicenseProvider(typeof(UltraLicenseProvider)), UltraLicense("UltraValidator")]
	[DesignerAttribute("Infragistics.Win.Misc.UltraWinValidator.Design.UltraValidatorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
    [DefaultEvent("ValidationError"), DefaultProperty("NotificationSettings")]
    [ProvideProperty("ValidationSettings", typeof(Control))]
    [LocalizedDescription("UltraValidator_Class_Description")]
	public class UltraValidator : UltraComponentBase, IUltraLicensedComponent, ISupportInitialize, IExtenderProvider, IUltraValidator
    {
        #region Local Variables
        
        // Static/const members

        internal static readonly Size defaultErrorImageSizeActual = SystemInformation.SmallIconSize;
        /// <summary>
        /// Used when ValidationTrigger is Default, as ValidationTriggerResolved shows.
        /// </summary>
        internal const ValidationTrigger defaultValidationTriggerActual = ValidationTrigger.OnValidating;
		internal const NotificationAction defaultNotificationAction = NotificationAction.Image;
		internal const ErrorIconAlignment defaultErrorIconAlignment = ErrorIconAlignment.MiddleRight;
		internal const MessageBoxIcon defaultMessageBoxIcon = MessageBoxIcon.Error;	
		/// <summary>
		/// Reserved version number meaning "list not built". DirtyValidationGroupControlListVersion
		/// never leaves the live version on it.
		/// </summary>
		internal const int validationGroupControlListVersionDirty = 0;
        internal const int defaultErrorImageBlinkRate = 250;
        internal const ErrorImageBlinkStyle defaultErrorImageBlinkStyle = ErrorImageBlinkStyle.Never;

        // Instance Members

        private bool isInitializing;

        private UltraValidatorEventManager eventManager;

        private UltraLicense license;
        private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

        private AppearanceHolder errorAppearanceHolder;
        private ValidationGroupsCollection validationGroups;

		private ErrorIconAlignment errorImageAlignment = defaultErrorIconAlignment;
		private ErrorImageBlinkStyle errorImageBlinkStyle = defaultErrorImageBlinkStyle;
		private int errorImageBlinkRate = defaultErrorImageBlinkRate;
		private int errorImagePadding;
		private Size errorImageSize = Size.Empty;
		private Color errorImageTransparentColor = Color.Empty;

		private MessageBoxIcon messageBoxIcon = defaultMessageBoxIcon;
        private NotificationSettings notificationSettings;

		private ValidationTrigger validationTrigger;
        private ValidationManager validationManager;
		internal bool validationInProgress;

		/// <summary>
		/// Starts far from the reserved dirty value 0, so a fresh validator never reports the dirty
		/// marker before anything has been dirtied.
		/// </summary>
		private int	validationGroupControlListVersion = Int32.MinValue;

        private UltraToolTipManager			toolTipManager;
        private UltraToolTipInfo			toolTipInfo;
        private Panel                       toolTipHost;
        private Bitmap                      defaultErrorImage;

        private bool validateHiddenControls = false;


        #endregion //Local Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UltraValidator class.
        /// </summary>
        public UltraValidator()
        {
            this.license = Utilities.ValidateLicense(typeof(UltraValidator), this);
		}

        /// <summary>
        /// Initializes a new instance of the UltraValidator class with the specified container.
        /// </summary>
        /// <param name="container">An IContainer that represents the container of the UltraValidator.</param>
        /// <remarks>
        /// <p class="body">Container components are components that encapsulate, or contain, other components. For example, a form is a container component because it encapsulates controls. An example of a nonvisual component that acts as a container is a database component, which might encapsulate tables and queries to a database by exposing methods and properties into a table hierarchy. 
        /// </p>
        /// </remarks>
        public UltraValidator(IContainer container)
            : this()
		{
            // A null container is allowed. The component is then simply not added to any
            // container.
            if (null != container)
                container.Add(this);
		}

		#endregion // Constructors

		#region Properties

			#region Public Properties

				#region ErrorAppearance
				/// <summary>
				/// Gets/sets the error appearance.
				/// </summary>
                [LocalizedCategory("LC_Appearance")]
                [LocalizedDescription("UltraValidator_P_ErrorAppearance")]
				public AppearanceBase ErrorAppearance
				{
					get
					{
						if (null == this.errorAppearanceHolder)
						{
							this.errorAppearanceHolder = new AppearanceHolder();
							this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						return this.errorAppearanceHolder.Appearance;
					}

					set
					{
						if (null == this.errorAppearanceHolder)
						{
							this.errorAppearanceHolder = new AppearanceHolder();
							this.errorAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						// When no appearance has been created yet, the value is assigned even if
						// it compares equal, so the holder always ends up with an appearance and
						// the change is announced.
						if (false == this.errorAppearanceHolder.HasAppearance ||
							value != this.errorAppearanceHolder.Appearance)
						{
							this.errorAppearanceHolder.Appearance = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ErrorAppearance);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the appearance has to be serialized.
				/// </summary>
				[Browsable(false)]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public bool HasErrorAppearance
				{
					get { return null != this.errorAppearanceHolder && this.errorAppearanceHolder.HasAppearance && this.errorAppearanceHolder.Appearance.ShouldSerialize(); }
				}

				/// <summary>
				/// Returns true or false depending upon whether the appearance has to be serialized.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				protected bool ShouldSerializeErrorAppearance() { return this.HasErrorAppearance; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetErrorAppearance() 
				{ 
					// Resetting only when something would serialize avoids raising a change
					// notification for an already-default appearance.
					if (this.HasErrorAppearance) 
						this.ErrorAppearance = null;
				}
				#endregion ErrorAppearance

				#region ErrorImageAlignment

				/// <summary>
				/// Gets/sets the image alignment.
				/// </summary>
				[LocalizedCategory("LC_ValidatorErrorImage")]
                [LocalizedDescription("UltraValidator_P_ErrorImageAlignment")]
				public ErrorIconAlignment ErrorImageAlignment
				{
					get
					{
						return this.errorImageAlignment;
					}

					set
					{
						if (this.errorImageAlignment != value)
						{
							this.errorImageAlignment = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ErrorImageAlignment);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
				protected bool ShouldSerializeErrorImageAlignment() { return this.errorImageAlignment != defaultErrorIconAlignment; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetErrorImageAlignment() { this.ErrorImageAlignment = defaultErrorIconAlignment; }
				#endregion ErrorImageAlignment

				#region ErrorImageBlinkRate

				/// <summary>
				/// Gets/sets a value that represents the amount of time, in milliseconds, that it takes for the error image to blink.
				/// </summary>
                [LocalizedCategory("LC_ValidatorErrorImage")]
                [LocalizedDescription("UltraValidator_P_ErrorImageBlinkRate")]
				public int ErrorImageBlinkRate
				{
					get
					{
						return this.errorImageBlinkRate;
					}

					set
					{
						if (this.errorImageBlinkRate != value)
						{
							// The range check runs only when the value differs, so a negative
							// value is never stored and an equal value never throws. Zero is
							// allowed and means no blinking.
							if (value < 0)
                            {
                                throw new ArgumentOutOfRangeException("ErrorImageBlinkRate", value, SR.GetString("UltraValidator_Exception_ErrorImageBlinkRate"));
                            }

							this.errorImageBlinkRate = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ErrorImageBlinkRate);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
				protected bool ShouldSerializeErrorImageBlinkRate() { return this.errorImageBlinkRate != UltraValidator.defaultErrorImageBlinkRate; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetErrorImageBlinkRate() { this.ErrorImageBlinkRate = UltraValidator.defaultErrorImageBlinkRate; }
				#endregion ErrorImageBlinkRate
		
				#region ErrorImageBlinkStyle
				/// <summary>
				/// Determines whether the image is blinked on application startup.
				/// </summary>
                [LocalizedCategory("LC_ValidatorErrorImage")]
                [LocalizedDescription("UltraValidator_P_ErrorImageBlinkStyle")]
				public ErrorImageBlinkStyle ErrorImageBlinkStyle
				{
					get
					{
						return this.errorImageBlinkStyle;
					}

					set
					{
						if (this.errorImageBlinkStyle != value)
						{
							this.errorImageBlinkStyle = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ErrorImageBlinkStyle);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
				protected bool ShouldSerializeErrorImageBlinkStyle() { return this.errorImageBlinkStyle != UltraValidator.defaultErrorImageBlinkStyle; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetErrorImageBlinkStyle() { this.ErrorImageBlinkStyle = UltraValidator.defaultErrorImageBlinkStyle; }

				internal ErrorImageBlinkStyle ErrorImageBlinkStyleResolved
				{
					get
					{
						// A blink rate of 0 forces Never whatever style is set, so a zero interval
						// never reaches the blink logic. Example: rate 0 with style Always
						// resolves to Never.
						return this.errorImageBlinkRate == 0
							? ErrorImageBlinkStyle.Never
							: this.ErrorImageBlinkStyle;
					}
				}
				#endregion ErrorImageBlinkStyle

				#region ErrorImagePadding

				/// <summary>
				/// Gets/sets image padding.
				/// </summary>
				[LocalizedCategory("LC_ValidatorErrorImage")]
                [LocalizedDescription("UltraValidator_P_ErrorImagePadding")]
				public int ErrorImagePadding
				{
					get
					{
						return this.errorImagePadding;
					}

					set
					{
						if (this.errorImagePadding != value)
						{
							this.errorImagePadding = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ErrorImagePadding);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
				protected bool ShouldSerializeErrorImagePadding() { return 0 != this.errorImagePadding; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetErrorImagePadding() { this.ErrorImagePadding = 0; }

				#endregion ErrorImagePadding

				#region ErrorImageSize

				/// <summary>
				/// Gets/sets scaling.
				/// </summary>
				[LocalizedCategory("LC_ValidatorErrorImage")]
                [LocalizedDescription("UltraValidator_P_ErrorImageSize")]
				public Size ErrorImageSize
				{
					get
					{
						return this.errorImageSize;
					}

					set
					{
						if (this.errorImageSize != value)
						{
							// Negative components are rejected. Zero is allowed because
							// ErrorImageSizeResolved treats 0 as "use the system small icon size".
							if (value.Width < 0 || value.Height < 0)
                            {
                                throw new ArgumentOutOfRangeException("ErrorImageSize", value, SR.GetString("UltraValidator_Exception_ErrorImageSize"));
                            }

							this.errorImageSize = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ErrorImageSize);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
				protected bool ShouldSerializeErrorImageSize() { return this.errorImageSize != Size.Empty; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetErrorImageSize() { this.ErrorImageSize = Size.Empty; }

				[Browsable(false)]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public Size ErrorImageSizeResolved
				{
					get
					{
						int width = this.errorImageSize.Width;
						// Width and height fall back independently, and only a 0 component falls
						// back. Example: with a 16x16 small icon size, ErrorImageSize (0, 24)
						// resolves to (16, 24), and Size.Empty resolves to (16, 16).
						width = width == 0 ? UltraValidator.defaultErrorImageSizeActual.Width : width;
						int height = this.errorImageSize.Height;
						height = height == 0 ? UltraValidator.defaultErrorImageSizeActual.Height : height;

						return new Size(width, height);
					}
				}
			
				#endregion // ErrorImageSize

				#region ErrorImageTransparentColor
				/// <summary>
				/// Specifies the color that is considered to be transparent.
				/// </summary>
                [LocalizedCategory("LC_ValidatorErrorImage")]
                [LocalizedDescription("UltraValidator_P_ErrorImageTransparentColor")]
				public Color ErrorImageTransparentColor
				{
					get
					{
						return this.errorImageTransparentColor;
					}

					set
					{
						if (value != this.errorImageTransparentColor)
						{
							this.errorImageTransparentColor = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ErrorImageTransparentColor);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
                /// <remarks><p class="note"><b>Note:</b> When using the designer to set property values, the environment will automatically generate the ShouldSerialize... and Reset... methods for a control or component. When overriding the ResetProperty or SetProperty methods, it is not necessary to modify the ShouldSerialize... and Reset... methods. If the ShouldSerializeProperty method returns a non-default value, the Property is serialized. If the ResetProperty method is invoked, it resets the property to its default value.</p></remarks>
				protected internal bool ShouldSerializeErrorImageTransparentColor() 
				{ 
					return !this.errorImageTransparentColor.IsEmpty; 
				}

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetErrorImageTransparentColor() { this.ErrorImageTransparentColor = Color.Empty; }

				#endregion //ErrorImageTransparentColor

				#region MessageBoxIcon

				/// <summary>
				/// Gets/sets the error notification.
				/// </summary>
                [Editor(typeof(MessageBoxIconTypeEditor), typeof(UITypeEditor))]
                [LocalizedCategory("LC_ValidatorNotification")]
                [LocalizedDescription("UltraValidator_P_MessageBoxIcon")]
				public MessageBoxIcon MessageBoxIcon
				{
					get
					{
						return this.messageBoxIcon;
					}

					set
					{
						if (this.messageBoxIcon != value)
						{
							this.messageBoxIcon = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.MessageBoxIcon);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
				protected bool ShouldSerializeMessageBoxIcon() { return this.messageBoxIcon != defaultMessageBoxIcon; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetMessageBoxIcon() { this.MessageBoxIcon = defaultMessageBoxIcon; }
				#endregion MessageBoxIcon

				#region NotificationSettings

				/// <summary>
				/// Gets the notification settings.
				/// </summary>
                [LocalizedCategory("LC_ValidatorNotification")]
                [LocalizedDescription("UltraValidator_P_NotificationSettings")]
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
                public NotificationSettings NotificationSettings
                {
                    get
                    {
                        if (this.notificationSettings == null)
                        {
                            this.notificationSettings = new NotificationSettings();
                            this.notificationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        return this.notificationSettings;
                    }
                }

                /// <summary>
                /// Gets a value indicating if the <see cref="NotificationSettings"/> object has been instantiated and has a non-default value.
                /// </summary>
                internal bool HasNotificationSettings
                {
                    // True only when settings were created and hold a non-default value, so merely
                    // reading NotificationSettings does not cause serialization.
                    get { return this.notificationSettings != null && this.notificationSettings.ShouldSerialize(); }
                }

                /// <summary>
                /// Returns true or false depending upon whether the property value has to be serialized.
                /// </summary>
				/// <returns>True if <see cref="HasNotificationSettings"/> returns true; otherwise false.</returns>
                protected bool ShouldSerializeNotificationSettings() { return this.HasNotificationSettings; }

                /// <summary>
                /// Resets the value of the property to its default.
                /// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
                public void ResetNotificationSettings() 
                {
                    if (this.notificationSettings != null)
                        this.notificationSettings.Reset();
                }
				#endregion NotificationSettings

				#region ValidationTrigger

				/// <summary>
				/// Gets/sets how the validator will respond when a value needs to be validated.
				/// </summary>
                [LocalizedCategory("LC_Behavior")]
                [LocalizedDescription("UltraValidator_P_ValidationTrigger")]
                public ValidationTrigger ValidationTrigger
				{
					get
					{
						return this.validationTrigger;
					}

					set
					{
						if (this.validationTrigger != value)
						{
							this.validationTrigger = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ValidationTrigger);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the value has to be serialized.
				/// </summary>
				protected bool ShouldSerializeValidationTrigger() { return 0 != (int)this.validationTrigger; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetValidationTrigger() { this.ValidationTrigger = ValidationTrigger.Default; }

				/// <summary>
				/// Gets the resolved value that determines how the validator will respond when a value needs to be validated.
				/// </summary>
				[Browsable(false)]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public ValidationTrigger ValidationTriggerResolved
				{
					get
					{
						// Default resolves to OnValidating. Any explicit trigger is returned as
						// set.
						return ValidationTrigger.Default == this.validationTrigger
							? defaultValidationTriggerActual
							: this.validationTrigger;
					}
				}

				#endregion ValidationTrigger

				#region ValidationGroups

				/// <summary>
				/// Gets the collection of validation groups.
				/// </summary>
                [LocalizedCategory("LC_Misc")]
                [LocalizedDescription("UltraValidator_P_ValidationGroups")]
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
                public ValidationGroupsCollection ValidationGroups
                {
                    get
                    {
                        if (this.validationGroups == null)
                        {
                            this.validationGroups = new ValidationGroupsCollection(this);
							this.validationGroups.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        }

                        return this.validationGroups;
                    }
                }

                /// <summary>
                /// Returns true if the collection should be serialized.
                /// </summary>
				/// <returns>True if <see cref="ValidationGroups"/> is not null and infact has items; otherwise false.</returns>
                protected bool ShouldSerializeValidationGroups() { return this.validationGroups != null  &&  this.validationGroups.Count > 0; }

                /// <summary>
                /// Resets the collection.
                /// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
                public void ResetValidationGroups() 
                {
                    if (this.validationGroups != null)
                        this.validationGroups.Reset();
                }
				#endregion ValidationGroups

                #region Misc

                #region Internal

			protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
			{
				get
				{
					if (this.subObjectPropChangeHandler == null)
						this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

					return this.subObjectPropChangeHandler;
				}
			}

				#region EventManager

				/// <summary>
				/// Returns the event manager object.
				/// </summary>
                [Browsable(false)]
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
                public UltraValidatorEventManager EventManager
				{
					get
					{
						if (this.eventManager == null)
							this.eventManager = new UltraValidatorEventManager(this);

						return this.eventManager;
					}
				}
				#endregion //EventManager

				#region ValidationManager
				internal ValidationManager ValidationManager
				{
					get
					{
						if (this.validationManager == null)
							this.validationManager = new ValidationManager(this);

						return this.validationManager;
					}
				}
				#endregion //ValidationManager

				#region IsDesignMode
				/// <summary>
				/// Boolean returning whether the control is in design mode or not.
				/// </summary>
				internal bool IsDesignMode
				{
					get
					{
						return this.DesignMode;
					}
				}
				#endregion //IsDesignMode

				#region ToolTipManager
				internal UltraToolTipManager ToolTipManager
				{
					get
					{
						if (this.toolTipManager == null)
							this.toolTipManager = new UltraToolTipManager();

						return this.toolTipManager;
					}
				}
				#endregion //ToolTipManager

                #region DefaultErrorImage
                internal Image DefaultErrorImage
                {
                    get
                    {
                        if (null == this.defaultErrorImage)
                        {
							// The resource name is scoped to the namespace of UltraValidator by
							// GetManifestResourceStream(Type, string). The result is cached, so
							// the stream is read at most once per instance.
							string resourceFileName = string.Format("{0}.{1}.bmp", nameof(UltraValidator), (String) "ErrorImage");
                            Type resourceFinder = typeof(UltraValidator);
                            Stream resourceStream = resourceFinder.Module.Assembly.GetManifestResourceStream(resourceFinder, resourceFileName);
                            this.defaultErrorImage = Image.FromStream(resourceStream) as Bitmap;
                        }

                        return this.defaultErrorImage;
                    }
                }
                #endregion //DefaultErrorImage

                #region MessageBoxCaption
                /// <summary>
                /// Gets the resolved message box caption.
                /// </summary>
                internal string MessageBoxCaption
                {
                    get 
                    {
                        // Caption precedence: validator NotificationSettings caption if non-empty,
                        // otherwise the localized default caption. Empty or null never reaches the
                        // message box.
                        string messageBoxCaption = this.HasNotificationSettings
                            ? this.NotificationSettings.Caption
                            : string.Empty;

                        if (string.IsNullOrEmpty(messageBoxCaption))
                            messageBoxCaption = SR.GetString("NotificationSettings_DefaultCaption");

                        return messageBoxCaption;
                    }
                }
                #endregion //MessageBoxCaption

				#region ValidationGroupControlListVersion
				internal int ValidationGroupControlListVersion
				{
					get
					{
						return this.validationGroupControlListVersion;
					}
				}

				internal void DirtyValidationGroupControlListVersion()
				{
					// Any change of the version invalidates cached control lists built against the
					// previous value.
					this.validationGroupControlListVersion++;

					// The value 0 is reserved as the "dirty" marker, so incrementing must step
					// past it. Otherwise a cache that recorded 0 as dirty would match the live
					// version and be taken as current. Example: -1 increments to 0, which is
					// skipped, giving 1.
					if (this.validationGroupControlListVersion == UltraValidator.validationGroupControlListVersionDirty)
						this.validationGroupControlListVersion++;
				}

				#endregion ValidationGroupControlListVersion

				#region ValidateHiddenControls

                /// <summary>
                /// Indicates if validation should be performed on hidden controls.
                /// </summary>
				[LocalizedCategory("LC_ValidatorValidation")]
				[LocalizedDescription("UltraValidator_P_ValidateHiddenControls")]
				public bool ValidateHiddenControls
				{
					get
					{
						return this.validateHiddenControls;
					}

					set
					{
						if (this.validateHiddenControls != value)
						{
							this.validateHiddenControls = value;
							this.NotifyPropChange((Enum)ValidatorPropertyIds.ValidateHiddenControls);
						}
					}
				}

				/// <summary>
				/// Returns true or false depending upon whether the property value has to be serialized.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				protected bool ShouldSerializeValidateHiddenControls() { return this.validateHiddenControls; }

				/// <summary>
				/// Resets the value of the property to its default.
				/// </summary>
                [EditorBrowsable(EditorBrowsableState.Advanced)]
				public void ResetValidateHiddenControls() { this.ValidateHiddenControls = false; }
				#endregion // ValidateHiddenControls
                #endregion Internal

                #endregion Misc

			#endregion Public Properties

		#endregion Properties

        #region Methpds

			#region Public Methods

			#region Dispose
                	
        /// <summary>
        /// Releases the resources used by the component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != this.errorAppearanceHolder)
                {
                    // Handlers are removed before dropping or disposing sub-objects, so late
                    // notifications from them cannot re-enter this validator during disposal.
                    this.errorAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.errorAppearanceHolder = null;
                }

				if (this.validationGroups != null)
				{
					this.validationGroups.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.validationGroups.Dispose();
					this.validationGroups = null;
				}

                if (this.notificationSettings != null)
                {
                    this.notificationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                    this.notificationSettings.Dispose();
                    this.notificationSettings = null;
                }

				// We need to close objects like the tooltip
				this.HideBalloonTip(true);

                if (null != this.validationManager)
                {
                    this.validationManager.Dispose();
                    this.validationManager = null;
                }

                // The default image is created lazily from a resource, so it exists only if some
                // error appearance needed it.
                if (null != this.defaultErrorImage)
                {
                    this.defaultErrorImage.Dispose();
                    this.defaultErrorImage = null;
                }
            }

            base.Dispose(disposing);
        }
			#endregion // Dispose

			#region OnSubObjectPropChanged
			/// <remarks>
			/// <p class="body">When a sub object of the control notifies this control that one of its properties has changed this method is invoked to handle the notification. This method simply notifies any control of this changed property by invoking the <see cref="SubObjectPropChangeEventHandler">SubObjectPropChange</see> event.
			/// </p>
			/// </remarks>
			/// <seealso cref="SubObjectPropChangeEventHandler"/>
			/// <seealso cref="PropChangeInfo"/>
			/// <seealso cref="OnPropertyChanged(PropChangeInfo)"/>
			protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
			{
				#region Obtain Appropriate ValidatorPropertyIds

				ValidatorPropertyIds validatorPropId = ValidatorPropertyIds.Undefined;

				// Only changes whose source is the error appearance's root get a validator-level
				// id. Changes from other sub-objects still reach OnPropertyChanged but raise no
				// NotifyPropChange here.
				if (null != this.errorAppearanceHolder && propChange.Source == this.errorAppearanceHolder.RootAppearance)
					validatorPropId = ValidatorPropertyIds.ErrorAppearance;
	
				#endregion // Obtain Appropriate ValidatorPropertyIds

				// Internal processing runs before listeners are notified, so listeners see the
				// manager state already updated.
				this.OnPropertyChanged(propChange);

				// notify any listeners of the change, if necessary
				if (ValidatorPropertyIds.Undefined != validatorPropId)
					this.NotifyPropChange((Enum)validatorPropId, propChange);
			}
			#endregion //OnSubObjectPropChanged

            #region OnPropertyChanged
            /// <summary>
            /// Invoked when ultra validator's properties have changed.
            /// </summary>
            /// <param name="e">Event information which contains the source of the change information.</param>
			/// <seealso cref="PropertyChangedEventArgs"/>
			/// <seealso cref="OnSubObjectPropChanged(PropChangeInfo)"/>
            protected override void OnPropertyChanged(PropertyChangedEventArgs e)
            {
				this.OnPropertyChanged(e.ChangeInfo);

                base.OnPropertyChanged(e);
            }

            /// <summary>
            /// This overloaded version of the method takes the PropChangeInfo directly and can be used by any internal code that
            /// needs to trigger OnPropertyChanged processing without building a PropertyChangedEventArgs.
            /// </summary>
            /// <param name="propChange">The PropChangeInfo</param>
            internal void OnPropertyChanged(PropChangeInfo propChange)
            {
				// The trigger is the innermost change in the chain. Its PropId decides the
				// reaction, not the id of the wrapping notification.
				PropChangeInfo trigger = propChange.FindTrigger(null);
				if (trigger != null)
				{
					if (trigger.PropId is ValidatorPropertyIds)
					{
						ValidatorPropertyIds id = (ValidatorPropertyIds)trigger.PropId;
						switch (id)
						{
							case ValidatorPropertyIds.ValidationGroupAdded:
							case ValidatorPropertyIds.ValidationGroupRemoved:
							case ValidatorPropertyIds.ValidationGroupsCollectionCleared:
								// need to dirty to account for when we use an external group 
								// for a control and the group added/removed does involve that
								// control. also, when using multiple validation groups, validation
								// against a group other than the last one checked will disrupt the 
								// state for the last one checked because of the caching
								this.DirtyValidationGroupControlListVersion();
								break;
							case ValidatorPropertyIds.ErrorImageAlignment:
							case ValidatorPropertyIds.ErrorImagePadding:
							case ValidatorPropertyIds.ErrorImageSize:
							case ValidatorPropertyIds.ErrorImageTransparentColor:
								this.ValidationManager.OnErrorImageChanged();
                                break;
							case ValidatorPropertyIds.ErrorImageBlinkRate:
							case ValidatorPropertyIds.ErrorImageBlinkStyle:
								// During initialization blink changes are ignored. EndInit pushes
								// the blink settings once after all properties are loaded, so
								// intermediate combinations are never applied.
								if (this.IsInitializing)
									break;
								this.ValidationManager.OnErrorImageBlinkPropertyChanged(this.ErrorImageBlinkStyleResolved, this.ErrorImageBlinkRate);
								break;
							case ValidatorPropertyIds.ErrorAppearance:
								if (this.DesignMode)
									break;
								this.ValidationManager.OnErrorAppearanceChanged();
								break;
							case ValidatorPropertyIds.ValidationTrigger:
							case ValidatorPropertyIds.ValidationPropertyName:
								// Hooking is deferred while initializing or designing. EndInit
								// hooks events once everything has been loaded.
								if (false == this.IsInitializing && false == this.DesignMode)
								{
									// disallow changing properties associated with validation while validation is in progress
									if (this.validationInProgress)
									{
										// Changing the trigger or the property name mid-validation
										// would change which events are hooked while a validation
										// pass is still using them, so it is refused.
										string propertyName = id.ToString();
										throw new Exception(SR.GetString("UltraValidator_Exception_CannotChangePropertyValueWhileValidating", propertyName));
									}

									ValidationSettings validationSettings = trigger.Source as ValidationSettings;
									Control associatedControl = validationSettings != null 
										? validationSettings.Control
										: null;

									// control must be hooked after settings set or changed unless we're swapping controls in settings
									ValidationManager validationManager = this.ValidationManager;
									if (associatedControl != null)
									{
										// Only a control already known to the manager is rehooked.
										// Unhooking first keeps the handlers from being attached
										// twice.
										if (validationManager.Controls.ContainsKey(associatedControl))
										{
											// if changing an existing control, unhook old and hook new, too.
											validationManager.HookEvents(associatedControl, false);
											validationManager.HookEvents(associatedControl, true);
										}
									}
									else
									{
										// With no single associated control the change applies
										// validator-wide, so all controls are rehooked.
										validationManager.HookEvents(true);
									}
								}
								break;
						}
					}
					else if (trigger.PropId is AppearancePropIds)
					{
						// Appearance changes only refresh live error visuals. At design time there
						// are none to refresh.
						if (this.DesignMode)
							return;

						// A change from one control's settings refreshes only that control. Any
						// other appearance change refreshes every control through the manager.
						ValidationSettings validationSettings = propChange.Source as ValidationSettings;
						if (validationSettings != null)
							validationSettings.RefreshErrorAppearance(true, false);
						else
							this.ValidationManager.OnErrorAppearanceChanged();
					}
				}
            }
            #endregion //OnPropertyChanged

			internal void ResolveErrorAppearance(ValidationSettings validationSettings, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
			{
				// if the server has said we should not merge the error appearance, then don't do it.
				if (!ShouldMergeErrorAppearance(validationSettings, embeddableElement))
					return;

				// we resolve the appearance in the reverse order we're dealing with
				// the common settings.

				// first do it with the settings object for this control
				if (validationSettings != null && validationSettings.HasErrorAppearance)
					validationSettings.ErrorAppearance.MergeData(ref appearance, ref requestedProps);

				// The image chain applies only to the control's own editor, and only while the
				// image is still requested and unset. Order: control appearance, control
				// notification image, validator appearance, validator notification image, default
				// image.
				if (isProvidedEditor && 0 != (requestedProps & AppearancePropFlags.Image) && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					// check if the settings object contains an image
					if (validationSettings != null && validationSettings.HasNotificationSettings)
					{
						// if it has an image set, merge it
						Image image = validationSettings.NotificationSettings.Image;
						if (image != null)
						{
							appearance.Image = image;
							// Clearing the flag stops the later merges from overwriting the image
							// chosen here.
							requestedProps = requestedProps & ~AppearancePropFlags.Image;
						}
					}
				}

				// next do it with the error appearance, if it's been set
				if (this.HasErrorAppearance)
					this.ErrorAppearance.MergeData(ref appearance, ref requestedProps);

				if (isProvidedEditor && 0 != (requestedProps & AppearancePropFlags.Image) && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					// check if the settings object contains an image
					if (validationSettings != null && this.HasNotificationSettings)
					{
						// if it has an image set, merge it
						Image image = this.NotificationSettings.Image;
						if (image != null)
						{
							appearance.Image = image;
							requestedProps = requestedProps & ~AppearancePropFlags.Image;
						}
					}
				}

				// if after merging all appearances, the image is still not set, set
				// it to the default that the validator was using before we went to 
				// the multi-level approach for resolving the image.
				if (isProvidedEditor && 0 != (requestedProps & AppearancePropFlags.Image) && !appearance.HasPropertyBeenSet(AppearancePropFlags.Image))
				{
					// Last fallback, so a provided editor always ends up with some error image
					// when one was requested.
					appearance.Image = this.DefaultErrorImage;
					requestedProps = requestedProps & ~AppearancePropFlags.Image;
				}

				bool imageHAlignUpdated, imageVAlignUpdated;
				// Alignment is derived from ErrorImageAlignment only when requested and not set by
				// any merged appearance. An explicit ImageHAlign or ImageVAlign in an appearance
				// wins.
				imageHAlignUpdated = 0 != (requestedProps & AppearancePropFlags.ImageHAlign) && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign);
				imageVAlignUpdated = 0 != (requestedProps & AppearancePropFlags.ImageVAlign) && false == appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign);
				if ( imageHAlignUpdated || imageVAlignUpdated )
				{
					ErrorIconAlignment errorImageAlignment = this.ErrorImageAlignment;
					// we relocate the error provider icon if need be
					if ( imageHAlignUpdated )
					{
						// expand the cases where we set manually if the horizontal position is to the right
						switch( errorImageAlignment )
						{
							// to the right
							case ErrorIconAlignment.MiddleRight:						
							case ErrorIconAlignment.BottomRight:			
							case ErrorIconAlignment.TopRight:								
								appearance.ImageHAlign = HAlign.Right;
								break;
							// Every left-side alignment maps to Left.
							default:
								appearance.ImageHAlign = HAlign.Left;								
								break;
						}


						requestedProps = requestedProps & ~AppearancePropFlags.ImageHAlign;
					}

					// we relocate the error provider icon if need be
					if ( imageVAlignUpdated )
					{
						// vertically centered
						if ( errorImageAlignment == ErrorIconAlignment.MiddleRight ||
							errorImageAlignment == ErrorIconAlignment.MiddleLeft)
						{
							appearance.ImageVAlign = VAlign.Middle;
						}
						// to the top
						else if ( errorImageAlignment == ErrorIconAlignment.TopRight ||
							errorImageAlignment == ErrorIconAlignment.TopLeft ) 
						{
							appearance.ImageVAlign = VAlign.Top;
						}							
						else
						{
							appearance.ImageVAlign = VAlign.Bottom;
						}

						requestedProps = requestedProps & ~AppearancePropFlags.ImageVAlign;
					}
				}
			}
	
			#region Validate Overloads
			/// <summary>
			/// Validates the inherent value of the specified control.
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			/// </summary>
			/// <returns>A Validation object that contains information regarding the validator's test.</returns>
			public Validation Validate()
			{
				// Defaults show both the error image and the message box.
				return this.Validate(true, true);
			}

			/// <summary>
			/// Validates the inherent value of the specified control.
			/// </summary>
			/// <param name="showErrorImage">True if the error image should be shown.</param>
			/// <returns>A Validation object that contains information regarding the validator's test.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(bool showErrorImage)
			{
				return this.Validate(showErrorImage, true);
			}

			/// <summary>
			/// Validates the inherent value of the specified control.
			/// </summary>
			/// <param name="showErrorImage">True if the error image should be shown.</param>
			/// <param name="showMessageBox">True if the message box should be shown.</param>
			/// <returns>A Validation object that contains information regarding the validator's test.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(bool showErrorImage, bool showMessageBox)
			{
				// Programmatic validation is refused while another validation is running, because
				// the shared in-progress state would otherwise be entered twice.
				this.VerifyValidationNotInProgress();

				// Validates every control the manager knows, not just those in groups.
				// Notification covers all results at once.
				List<Control> controlList = this.ValidationManager.GetControlList();
				Validation validation = ValidationManager.ValidateControls(this, controlList, true, true);
				ValidationManager.NotifyForMultipleEntityValidation(this, validation, showErrorImage, showMessageBox);
				return validation;
			}

			/// <summary>
			/// Validates the specified control. Will throw an exception if the control is not specified via either <see cref="SetValidationSettings"/> or through a <see cref="ValidationGroup"/>.
			/// </summary>
			/// <param name="control">The control for which to validate the value.</param>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			/// <returns>A Validation object that contains information regarding the validator's test.</returns>
			public Validation Validate(Control control)
			{
				if (control == null)
					throw new ArgumentNullException("control");

				ValidationManager validationManager = this.ValidationManager;
				// Settings come from the settings table. A control with no entry has no settings,
				// which is rejected below.
				ValidationSettings settings = validationManager.ValidationSettingsTable[control];
                if (null == settings)
                    throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ControlNotAssociated"));

				// Checked after the argument checks, so a bad argument is reported before an
				// in-progress conflict.
				this.VerifyValidationNotInProgress();

				Validation validation = null;

                // The value is read from the control's configured property at call time, and the
                // trigger passed is Programmatic.
                object value = settings.GetControlPropertyValue();
				ValidationResult result = ValidationManager.ValidationHelper(this, value, control, settings, ValidationTrigger.Programmatic, true, true, true, true, out validation);
				// The image is hidden only on success. A failed result leaves whatever
				// notification ValidationHelper showed.
				if (result.IsValid)
				{
					settings.HideErrorImage();
				}

				return validation;
			}

			/// <summary>
			/// Validates the values of all the controls in the specified validation group.
			/// </summary>
			/// <param name="validationGroup">The validation group to validate.</param>
			/// <returns>A Validation object that contains information on the validation of the validation group's controls.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(ValidationGroup validationGroup)
			{
				return this.Validate(validationGroup, true, true);
			}

			/// <summary>
			/// Validates the values of all the controls in the specified validation group.
			/// </summary>
			/// <param name="validationGroup">The validation group to validate.</param>
			/// <param name="showErrorImage">A value indicating whether the error image is shown.</param>
			/// <returns>A Validation object that contains information on the validation of the validation group's controls.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(ValidationGroup validationGroup, bool showErrorImage)
			{
				return this.Validate(validationGroup, showErrorImage, true);
			}

			/// <summary>
			/// Validates the values of all the controls in the specified validation group.
			/// </summary>
			/// <param name="validationGroup">The validation group to validate.</param>
			/// <param name="showErrorImage">A value indicating whether the error image is shown.</param>
			/// <param name="showMessageBox">A value indicating whether the message box is shown.</param>
			/// <returns>A Validation object that contains information on the validation of the validation group's controls.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(ValidationGroup validationGroup, bool showErrorImage, bool showMessageBox)
			{
				// Value supplied must not be null.
				if (null == validationGroup)
					throw new ArgumentNullException("validationGroup");

				// Is this group really controlled by this validator?
                if (this.validationGroups == null || !this.validationGroups.Contains(validationGroup))
                    throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ValidationGroupNotAssociated"));

                this.VerifyValidationNotInProgress();

				// is this validation group even enabled?
				if (!validationGroup.Enabled)
					return Validation.Valid;

				// Uses the group's own control list, so only that group's controls are validated
				// and notified.
				List<Control> controlList = validationGroup.Controls;
				Validation validation = ValidationManager.ValidateControls(this, controlList, true, true);
				ValidationManager.NotifyForMultipleEntityValidation(this, validation, showErrorImage, showMessageBox);
				return validation;
			}

			/// <summary>
			/// Validates the values of all the controls in the specified validation group.
			/// </summary>
			/// <param name="validationGroupKey">The validation group to validate.</param>
			/// <returns>A Validation object that contains information on the validation of the validation group's controls.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(string validationGroupKey)
			{
				return this.Validate(validationGroupKey, true, true);
			}

			/// <summary>
			/// Validates the values of all the controls in the specified validation group.
			/// </summary>
			/// <param name="validationGroupKey">The validation group to validate.</param>
			/// <param name="showErrorImage">A value indicating whether the error image is shown.</param>
			/// <returns>A Validation object that contains information on the validation of the validation group's controls.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(string validationGroupKey, bool showErrorImage)
			{
				return this.Validate(validationGroupKey, showErrorImage, true);
			}

			/// <summary>
			/// Validates the values of all the controls in the specified validation group.
			/// </summary>
			/// <param name="validationGroupKey">The validation group to validate.</param>
			/// <param name="showErrorImage">A value indicating whether the error image is shown.</param>
			/// <param name="showMessageBox">A value indicating whether the message box is shown.</param>
			/// <returns>A Validation object that contains information on the validation of the validation group's controls.</returns>
			/// <seealso cref="Validation"/>
			/// <seealso cref="ValidationGroup"/>
			/// <seealso cref="HideErrorImage"/>
			public Validation Validate(string validationGroupKey, bool showErrorImage, bool showMessageBox)
			{
				// Value supplied must not be null.
				if (null == validationGroupKey)
					throw new ArgumentNullException("validationGroupKey");

				// Is this group really controlled by this validator?
				if (this.validationGroups == null || validationGroupKey.Length == 0 || !this.validationGroups.Exists(validationGroupKey))
					throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ValidationGroupNotFound"));

				ValidationGroup validationGroup = this.validationGroups[validationGroupKey];

				// Delegates to the group overload, which repeats the membership and in-progress
				// checks.
				return this.Validate(validationGroup, showErrorImage, showMessageBox);
			}
			#endregion //Validate Overloads

			#endregion // Public Methods

			#region Private/Internal Methods

			#region IsValidationInProgress
			internal bool IsValidationInProgress { get { return this.validationInProgress; } }
			#endregion //IsValidationInProgress

			#region VerifyValidationNotInProgress
			private void VerifyValidationNotInProgress()
			{
				// verify validation NOT on going in another control
				if (this.IsValidationInProgress)
					throw new Exception(SR.GetString("UltraValidator_Exception_Validate_ValidationAlreadyInProgress"));
			}
			#endregion //VerifyValidationNotInProgress

			#region OnValidationSettingsAttached
			internal void OnValidationSettingsAttached(ValidationSettings validationSettings, bool attach)
			{
				if (validationSettings == null)
					return;

				if (attach)
					validationSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				else
					validationSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
			#endregion //OnValidationSettingsAttached

            #region BalloonTipRelated
            internal UltraToolTipInfo GetToolTipInfo(String title, String text, Image image)
            {
                // One UltraToolTipInfo is shared and overwritten on every call. Callers must not
                // keep an earlier instance expecting its text to stay.
                if (null == this.toolTipInfo)
                    this.toolTipInfo = new UltraToolTipInfo();

                this.toolTipInfo.Appearance.Image = image; 

                this.toolTipInfo.ToolTipText = text;
                this.toolTipInfo.ToolTipTitle = title;

                return this.toolTipInfo;
            }

            internal void ShowBalloonTip(UltraToolTipInfo toolTipInfo, Control control, Point screenLocation)
            {
                // The manager is created lazily here with the component's container and balloon
                // style. AutoPopDelay 0 is passed so the balloon has no auto-pop timer and is
                // removed through HideBalloonTip.
                if ( null == this.toolTipManager)
				{
					// we need to pass a container because we are creating it in 
					// a design time control
					//
					this.toolTipManager = new UltraToolTipManager(this.Container);
                    this.toolTipManager.DisplayStyle = ToolTipDisplayStyle.BalloonTip;
					this.toolTipManager.AutoPopDelay = 0;
				}

				// Balloons attach to a hidden panel rather than the validated control, so tooltip
				// settings on that control are never replaced. The position comes only from
				// screenLocation.
				if (null == this.toolTipHost)
				{
					this.toolTipHost = new Panel();
					this.toolTipHost.Visible = false;
				}
				
				// A single tip info and host are reused. Each call replaces the previous balloon's
				// content.
				this.toolTipManager.SetUltraToolTip(this.toolTipHost, toolTipInfo);
                this.toolTipManager.ShowToolTip(this.toolTipHost, screenLocation);
            }

            /// <summary>
            /// Hides the balloon tip.
            /// </summary>
            internal void HideBalloonTip()
            {
				HideBalloonTip(false);
            }

			internal void HideBalloonTip(bool dispose)
			{
				if (toolTipManager != null)
				{
					toolTipManager.HideToolTip();
				}

				// Hiding always happens first. Disposal also drops the manager, info and host so
				// the next ShowBalloonTip rebuilds them.
				if (dispose)
				{
					if (null != this.toolTipManager)
					{
						this.toolTipManager.Dispose();
						this.toolTipManager = null;
					}

					if (null != this.toolTipInfo)
					{
						this.toolTipInfo.Dispose();
						this.toolTipInfo = null;
					}

					if (null != this.toolTipHost)
					{
						this.toolTipHost.Dispose();
						this.toolTipHost = null;
					}
				}
			}
            #endregion //BalloonTipRelated

			private static bool ShouldMergeErrorAppearance(ValidationSettings validationSettings, EmbeddableUIElementBase embeddableElement)
			{
				// Without per-control settings the validator-wide default is to merge always.
				MergeErrorAppearanceCriteria criteria = validationSettings != null 
					? validationSettings.MergeErrorAppearanceCriteria 
					: MergeErrorAppearanceCriteria.Always;

				switch (criteria)
				{
					case MergeErrorAppearanceCriteria.Always:
						return true;
					case MergeErrorAppearanceCriteria.Never:
						return false;
					case MergeErrorAppearanceCriteria.NotInEditMode:
						// NotInEditMode needs an element. With no element the appearance is not
						// merged.
						return null != embeddableElement && false == embeddableElement.IsInEditMode;
					// Unrecognized criteria values behave like Always.
					default:
						return true;
				}
			}
			#endregion // Private/Internal Methods

		#endregion //Methods

		#region Events
		/// <summary>
		/// Occurs prior to control validation.
		/// </summary>
		/// <seealso cref="ValidationSettings.ValidateAfter"/>
		[LocalizedDescription("UltraValidator_E_Validating")]
		public event ValidatingHandler Validating
		{
			add { this.Events.AddHandler(UltraValidatorEventManager.Validating_Event, value); }
			remove { this.Events.RemoveHandler(UltraValidatorEventManager.Validating_Event, value); }
		}

        /// <summary>
        /// Notifies listeners that the Validating event was raised for the validator. Raises the output event via the designated event handler if available. For additional information see the <see cref="ValidatingHandler">Validating</see> event.
        /// </summary>
        /// <param name="e">Event information which contains the value that the validator was telling the control to validate. The value may be changed through the ValidatingEventArgs object</param>
        /// <remarks><p><b>Events that occur during control validation.</b></p><p>The following list gives the order in which events occur when your program runs.</p><ol><li value="1">Initializing: Component Initialization</li><li value="2">User, inter-code, and Changed events: Data and Program Setting for the Control</li><li value="3">Validating Event of the Control: Last chance for your program to cancel the value change of the control</li><li value="4">Validated Event of the Control: The value of the Control has been deemed acceptable</li><li value="5">Validating Event of the Validator</li><ul type="disc"><li value="1">If FocusLosing ValidationTrigger: Cancel the Move or Press Event</li><li value="2">Else if ValidationTrigger is either FocusLost or Default</li><ul type="disc"><li value="1">If the value cannot be changed, Cancel Form or Tab Page Closing. Other Events are cancelable also.</li></ul><li value="3">Else</li><ul type="disc"><li value="1">If the value cannot be changed, ignore the failure – do not cancel anything</li></ul></ul><li value="6">Validated Event of the Validator</li><ul type="disc"><li value="1">If then current value has pass validation, show as valid (removes the icon).</li><li value="2">Notification Appearance if the value has failed validation</li></ul><li value="7">Closing: Form Closing</li><li value="8">Closed: Form Closed</li></ol><p class="note"><b>Note:</b> All controls in Windows programs have an event hierarchy similar to the one described above. Understanding the sequence of events is especially useful if you are writing controls, because it lets you know what events your users can expect.</p><p class="body">The Validating Event of the Validator straddles the point at which the .Net Framework decides whether to allow use of the Closing, Closed, MouseDown, Click and other events. The Framework allows those events when the Validating Event of the Control does not cancel.</p><p class="body">Similar to the Validating event of the Control, the Validating event of the Validator takes place before the Closing/Closed, MouseDown and Click events. Whether those events get processed depends on the value validation results and the validation trigger.</p><p class="body">The Validating Event of the Validator depends on the results from the validation of the control's value. For Forms with Tab Pages, this step is necessary because the appearance of each control that is off-screen must be determined before the Validator notification is necessary.</p></remarks>
		protected internal virtual void OnValidating(ValidatingEventArgs e)
		{
			// Handlers live in the component's Events list under the event manager's keys, so add
			// and remove must use the same key as the raise here.
			ValidatingHandler handler = this.Events[UltraValidatorEventManager.Validating_Event] as ValidatingHandler;

			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Occurs when the control's value fails validation.
		/// </summary>
		/// <seealso cref="ValidationSettings.ErrorAppearance"/>
		/// <seealso cref="ValidationSettings.HideErrorImageAutomatically"/>
		/// <seealso cref="ValidationSettings.NotificationSettings"/>
		[LocalizedDescription("UltraValidator_E_ValidationError")]
		public event ValidationErrorHandler ValidationError
		{
			add { this.Events.AddHandler(UltraValidatorEventManager.ValidationError_Event, value); }
			remove { this.Events.RemoveHandler(UltraValidatorEventManager.ValidationError_Event, value); }
		}

        /// <summary>
        /// Notifies listeners that the ValidationError event was raised for the validator. Raises the output event via the designated event handler if available. For additional information see the <see cref="ValidationErrorHandler">ValidationError</see> event.
        /// </summary>
        /// <param name="e">Event information which contains indicators as to whether the image should be shown, message box should be displayed or the control should receive focus</param>
		/// <remarks>
		/// <p class="body">The event can be used to prevent the automatic invocation of the following features.  Those features are controlled as shown here.</p>
		/// <ol class="body"><li><p class="body">The error image is shown if the Appearance of the notification has an image or the error appearance of the notification has an image</p><p class="body"><c>e.ShowErrorImage = <c>False</c></c></p></li>
		/// <li><p class="body">An error message can be added/modified/removed if the message box notification is set to <c>MessageDisplay</c>.  If not shown, the validation attempt proceeds.</p><p class="body"><c>e.ShowMessageBox = <c>False</c></c></p></li>
		/// <li><p class="body">The focus is set to the invalid value’s control.</p><p class="body"><c>e.SetFocusOnError = <c>False</c></c></p></li>
		/// </ol>
		/// </remarks>
		/// <example>
		/// <p class="body">When <c>e.SetFocusOnError</c> is False:</p>
		/// <p class="body-1">If the containing window of the invalid control is not visible on the screen, it causes the containing <b>Forms</b> object to move to the top of the Z-order of the open forms (if one of the <b>MDI Children</b> is invalid) and then become the active object. The <b>Visible</b> property of the invalid control is set to <b>True</b> so that it does, in fact, move to the forefront.</p>
		/// <br />
		/// <p class="body-1">If the containing window is visible but has a smaller z-order index than other forms, it is set to the top of the z-order of the form list</p>
		/// <br />
		/// <p class="body-1">The correct MDI child and Tab Page are activated (datagrid rows and record edit mode are not activated)</p>
		/// <br />
		/// <p class="body-1">The <c>Focus</c> method is invoked.</p>
		/// </example>
        protected internal virtual void OnValidationError(ValidationErrorEventArgs e)
		{
			ValidationErrorHandler handler = this.Events[UltraValidatorEventManager.ValidationError_Event] as ValidationErrorHandler;

			if (handler != null)
				handler(this, e);
		}
		#endregion //Events

		#region About
		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraValidator_About")]
		[LocalizedCategory("LC_Design")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[MergableProperty(false)]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion //About

        #region IUltraLicensedComponent interface implementation

        #region License
        /// <summary>
        /// Returns the license obtained in the constructor. Every constructor path validates it
        /// through the parameterless one.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License { get { return this.license; } }
        #endregion //License

        #endregion //IUltraLicensedComponent interface implementation

        #region ISupportInitialize
        #region BeginInit
        void ISupportInitialize.BeginInit()
        {
            this.isInitializing = true;
            this.OnBeginInit();
        }
        #endregion

        #region EndInit
        void ISupportInitialize.EndInit()
        {
            // OnEndInit runs while IsInitializing is still true, so property changes made in an
            // override stay deferred. The flag is cleared before hooking so the hooks see normal
            // state.
            this.OnEndInit();
            this.isInitializing = false;

            ValidationManager.HookEvents(false);
			// Applies the blink settings once, since changes to them were skipped during
			// initialization.
			this.ValidationManager.OnErrorImageBlinkPropertyChanged(this.ErrorImageBlinkStyle, this.ErrorImageBlinkRate);
		}
        #endregion // EndInit

		#region OnBeginInit
		/// <summary>
		/// This method is used to override the code that is called when BeginInit has been called.
		/// </summary>
		/// <seealso cref="EndInit"/>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		protected virtual void OnBeginInit() { }
		#endregion 

		#region OnEndInit
		/// <summary>
		/// This method is used to override the code that is called when EndInit has been called.
		/// </summary>
		/// <seealso cref="BeginInit"/>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		protected virtual void OnEndInit() { }
		#endregion 

		#region IsInitializing
		internal bool IsInitializing
		{
			get
			{
				return this.isInitializing;
			}
		}
		#endregion // IsInitializing

        #endregion //ISupportInitialize

        #region IExtenderProvider Members

        /// <summary>
        /// Determines whether the validator can provide validation settings to a particular windows form control.
        /// </summary>
        /// <param name="extendee">
        /// The object to extend with the ultra validation settings.
        /// </param>
        /// <returns>
        /// True if this object can extend with the specified object; otherwise, False.
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This uses default code generator implementation.")]
        bool IExtenderProvider.CanExtend(object extendee)
        {
			Control control = extendee as Control;

			if (null != control)
			{
				// Controls implementing IValidatorClient get no ValidationSettings extender
				// property. Any other Control gets one, and non-controls never do.
				IValidatorClient controlClient = control as IValidatorClient;

				if (null != controlClient)
					return false;

                return true;
			}
				
			return false;
		}
		#endregion
        
        #region Bulk Property Implementation

		#region GetValidationSettings

		/// <summary>
		/// Returns the validation settings associated with the specified control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("UltraValidator_P_ValidationSettingsExtender")]
		[LocalizedCategory("LC_ValidatorValidation")]
        [MergableProperty(false)]
		public ValidationSettings GetValidationSettings(Control control)
		{
			return this.ValidationManager.GetValidationSettings(control);
		}
        #endregion

        #region SetValidationSettings

		/// <summary>
		/// Associates the specified validation settings with the specified control.
		/// </summary>
		public void SetValidationSettings(Control control, ValidationSettings validationSettings)
		{
			this.ValidationManager.SetValidationSettings(control, validationSettings);
		}

        #endregion

		#region ShouldSerialize/Reset
		/// <summary>
		/// Returns true if the validation settings of the specified control have to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValidationSettings(Control control)
		{
			return this.ValidationManager.ShouldSerializeValidationSettings(control);
		}

		/// <summary>
		/// Resets the validation settings of the specified control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetValidationSettings(Control control)
		{
			this.ValidationManager.ResetValidationSettings(control);
		}
		#endregion //ShouldSerialize/Reset
		#endregion //Bulk Property Implementation
        #region IUltraValidator Members
        bool IUltraValidator.IsValueValid(Control extendee, object value, bool isProvidedEditor)
        {
            // At design time every value counts as valid, so no error visuals appear in the
            // designer.
            if (this.DesignMode)
                return true;

            ValidationManager vmgr = this.ValidationManager;
            Dictionary<Control, ValidationSettings> controlsTable = vmgr.Controls;
            ValidationSettings valSettings = controlsTable.ContainsKey(extendee)
                ? controlsTable[extendee] : null;
            // A control without settings, or with settings not enabled, is always valid.
            if (null == valSettings || !valSettings.EnabledResolved)
                return true;

            // For editors not provided by the control, a configured property name replaces the
            // passed value with the control's own property value, so validation uses the bound
            // property.
            if (!isProvidedEditor
                    && !string.IsNullOrEmpty(valSettings.ValidationPropertyName))
            {
                value = valSettings.GetControlPropertyValue();
            }

            bool isValid = ValidationManager.IsValid(this,
                value, valSettings);
            return isValid;
        }

        void IUltraValidator.ResolveErrorAppearance(Control extendee, bool isProvidedEditor, EmbeddableUIElementBase embeddableElement,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
			// At design time the appearance is left untouched.
			if (this.DesignMode)
				return;

			ValidationManager vmgr = this.ValidationManager;
			ValidationSettings validationSettings = vmgr.Controls[extendee];
			if (validationSettings == null)
				return;

			this.ResolveErrorAppearance(validationSettings, isProvidedEditor, embeddableElement, ref appearance, ref requestedProps);
		}

        bool IUltraValidator.ShouldValidate(EmbeddableUIElementBase embeddableElement, out Control extendee, out bool isProvidedEditor)
        {
			extendee = null;
			isProvidedEditor = false;

			if (embeddableElement == null || this.DesignMode)
				return false;

			// While a validation pass runs, embedded editors are told not to validate, so
			// validation is never re-entered from an editor.
			if (this.IsValidationInProgress)
				return false;

			EmbeddableEditorBase editor = embeddableElement.Editor;
			ValidationManager vmgr = this.ValidationManager;
			Dictionary<EmbeddableEditorBase, Control> editorToControlTable = vmgr.Editors;
			Dictionary<Control, ValidationSettings> controlsTable = vmgr.Controls;

			ValidationSettings vs = null;
			Control editorControl = editorToControlTable.ContainsKey(editor) ? editorToControlTable[editor] : null;
			IProvidesEmbeddableEditor pee = editorControl as IProvidesEmbeddableEditor;

			isProvidedEditor = editorControl != null && editor == pee.Editor;

			// We should look up the control in the hash table if isProvidedEditor is false too. The use
			// scenario that caused this bug was one where we are validating an appearance from a style
			// and thus isProvidedEditor ends up being false.
			// 
			vs = editorControl != null && controlsTable.ContainsKey(editorControl) ? controlsTable[editorControl] : null;

			// Falls back to the control reported by the element's owner, for editors not
			// registered in the editor table.
			if (vs == null)
			{
				EmbeddableEditorOwnerBase owner = embeddableElement.Owner;
				object ownerContext = embeddableElement.OwnerContext;
				editorControl = owner.GetControl(ownerContext);
				vs = editorControl != null && controlsTable.ContainsKey(editorControl) ? controlsTable[editorControl] : null;
			}

			bool b = vs != null && vs.EnabledResolved;
			extendee = b ? editorControl : null;

			// True only when settings exist and are enabled and a control was resolved. Extendee
			// is null whenever false is returned.
			return b && extendee != null;
        }

        #endregion
    }
}
