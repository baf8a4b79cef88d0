namespace Infragistics.Win.Misc
{
    using Infragistics.Shared.Serialization;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing;
    using System.Media;
    using System.Drawing.Design;
    using System.Reflection;
    using Infragistics.Win.Misc.Design;
    using Infragistics.Win.UltraWinToolTip;
    using Infragistics.Win.UltraMessageBox;
    using Infragistics.Shared;
    using Infragistics.Win.Misc.UltraWinValidator;
    using System.Windows.Forms;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    /// <summary>
    /// Defines the type of notifications that are displayed when an invalid value is entered.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(NotificationSettingsTypeConverter))]
    public class NotificationSettings : SubObjectBase, ISerializable
    {
        #region Private Members

        private NotificationAction action;
        private string caption = string.Empty;
        private Image image;
        private object sound;
        private string text = string.Empty;

        private static NotificationSettings emptyValue;
        private bool isReadOnly;

        #endregion // Private Members

        #region Constructors

        /// <summary>
        /// Initializes a <see cref="NotificationSettings"/> instance having no specified property values.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public NotificationSettings()
        {
        }

        private NotificationSettings(bool isReadOnly)
            : this()
        {
            this.isReadOnly = isReadOnly;
        }

        internal NotificationSettings(
            NotificationAction action,
            string caption,
            string text,
            Image image,
            object sound)
        {
            this.Initialize(
                action,
                caption,
                text,
                image,
                sound
                );
        }

        #endregion // Constructors

        #region Internal Methods

        internal void Initialize(
            NotificationAction action,
            string caption,
            string text,
            Image image,
            object sound)
        {
            this.action = action;
            this.caption = caption;
            this.text = text;
            this.image = image;
            this.sound = sound;
        }

        #endregion // Internal Methods

        #region Action

        /// <summary>
        /// Gets/sets the action to perform when a notification occurs.
        /// </summary>
        [LocalizedDescription("NotificationSettings_P_Action")]
        [LocalizedCategory("LC_ValidatorNotification")]
        public NotificationAction Action
        {
            // A read-only instance reports None, so the shared Empty settings never trigger any
            // notification whatever the field holds.
            get
            {
                if (!this.isReadOnly)
                    return this.action;

                // Returning None rather than the field keeps the shared Empty instance inert even
                // if its field was set before it became read-only.
                return NotificationAction.None;
            }

            set
            {
                // Every setter throws on the read-only instance, because Empty is one static
                // object shared by all callers and a change would leak to each of them.
                if (this.isReadOnly)
                    throw new NotSupportedException(SR.GetString("NotificationSettings_Exception_ReadOnly"));

                // Only a real change raises NotifyPropChange, so assigning the current value again
                // causes no change notification.
                if (value != this.action)
                {
                    this.action = value;
                    this.NotifyPropChange(ValidatorPropertyIds.Action);
                }
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Action"/> should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="Action"/> should be serialized</returns>
        protected bool ShouldSerializeAction()
        {
            // This compares the Action property, not the field, so on the read-only instance it
            // compares None against Default.
            return this.Action != NotificationAction.Default;
        }

        /// <summary>
        /// Resets the <see cref="Action"/> to its default value.
        /// </summary>
        public void ResetAction()
        {
            this.Action = NotificationAction.Default;
        }

        #endregion //Action

        #region Caption

        /// <summary>
        /// Gets/sets the error caption used when notifications occur.
        /// <seealso cref="NotificationSettings.Text"/>
        /// <seealso cref="NotificationSettings.Image"/>
        /// <seealso cref="NotificationSettings.Action"/>
        /// <seealso cref="PropertySettings.Validation"/>
        /// </summary>
        [LocalizedDescription("NotificationSettings_P_Caption")]
        [LocalizedCategory("LC_ValidatorNotification")]
        public string Caption
        {
            // A null caption is reported as an empty string, so callers never see null, though the
            // field itself may hold null after a set or a deserialization.
            get
            {
                if (isReadOnly)
                    return string.Empty;

                if (caption != null)
                    return caption;

                return string.Empty;
            }
            set
            {
                if (this.isReadOnly)
                    throw new NotSupportedException(SR.GetString("NotificationSettings_Exception_ReadOnly"));

                // Setting null when the field holds an empty string counts as a change and stores
                // null, which the getter then maps back to an empty string.
                if (value != this.caption)
                {
                    this.caption = value;
                    this.NotifyPropChange(ValidatorPropertyIds.Caption);
                }
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Caption"/> should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="Caption"/> should be serialized</returns>
        protected bool ShouldSerializeCaption()
        {
            // Null and empty are both treated as the default, matching ResetCaption, which assigns
            // an empty string.
            return !string.IsNullOrEmpty(this.caption);
        }

        /// <summary>
        /// Resets the <see cref="Caption"/> to its default value.
        /// </summary>
        public void ResetCaption()
        {
            this.Caption = string.Empty;
        }
        #endregion //Caption

        #region Image

        /// <summary>
        /// Gets/sets the image used when a notification occurs.
        /// <seealso cref="NotificationSettings.Action"/>
        /// <seealso cref="NotificationSettings.Text"/>
        /// <seealso cref="NotificationSettings.Caption"/>
        /// <seealso cref="ValidationPropertySettings.ValidationSettings"/>
        /// <seealso cref="ValidationSettings.ErrorImage"/>
        /// </summary>
        [LocalizedDescription("NotificationSettings_P_Caption")]
        [LocalizedCategory("LC_ValidatorNotification")]
        public Image Image
        {
            get
            {
                if (!this.isReadOnly)
                    return this.image;

                return null;
            }
            set
            {
                if (this.isReadOnly)
                    throw new NotSupportedException(SR.GetString("NotificationSettings_Exception_ReadOnly"));

                // Images are compared by reference, so a different Image with the same pixels
                // still counts as a change and raises a notification.
                if (!object.ReferenceEquals(value, this.image))
                {
                    this.image = value;
                    this.NotifyPropChange(ValidatorPropertyIds.Image);
                }
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Image"/> should be serialized
        /// </summary>
        /// <returns>True if the <see cref="Image"/> should be serialized</returns>
        protected bool ShouldSerializeImage()
        {
            return this.image != null;
        }

        /// <summary>
        /// Resets the <see cref="Image"/> so that it no longer has a value.
        /// </summary>
        public void ResetImage()
        {
            this.Image = null;
        }

        #endregion //Image

        #region Sound

        /// <summary>
        /// Gets/sets the sound played when notification occurs.
        /// <seealso cref="NotificationSettings.Action"/>
        /// </summary>
        [LocalizedDescription("NotificationSettings_P_Sound")]
        [LocalizedCategory("LC_ValidatorNotification")]
        [TypeConverter(typeof(SoundPropertyTypeConverter))]
        [Editor(typeof(SoundPropertyUITypeEditor), typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Sound
        {
            get
            {
                if (this.isReadOnly)
                    return null;

                // Stored system sound constants are turned into SystemSound objects on read, so
                // callers get something that PlaySound can play.
                if (this.sound is SoundEditor.SystemSoundConstants)
                    return SoundEditor.ToSystemSound((SoundEditor.SystemSoundConstants)this.sound);

                return this.sound;
            }

            set
            {
                if (this.isReadOnly)
                    throw new NotSupportedException(SR.GetString("NotificationSettings_Exception_ReadOnly"));

                if (value != this.sound)
                {
                    // An empty string is stored as null, so clearing the sound in the property
                    // grid gives the same state as ResetSound.
                    if (value is string && ((string)value).Length == 0)
                        value = null;

                    // The check runs after the empty string has been mapped to null, so null is
                    // what IsValidSound receives for a cleared sound.
                    if (false == ValidatorUtilities.IsValidSound(value))
                        throw new Exception(SR.GetString("NotificationSettings_Exception_SoundNotValid"));

                    // The stored value is the one that passed the check; an invalid value throws
                    // and leaves the old sound in place.
                    this.sound = value;

                    this.NotifyPropChange(ValidatorPropertyIds.Sound);
                }
            }
        }

        #region SoundPropertyTypeConverter [Nested Class]

        /// <summary>
        /// Provides a type conversion to <b>string</b> for the <see cref="Sound"/> property.
        /// </summary>
        public sealed class SoundPropertyTypeConverter : TypeConverter
        {
            /// <summary>
            /// Gets whether this object can be converted to the specified type.
            /// </summary>
            /// <param name="context">Provides a format context.</param>
            /// <param name="destinationType">The <see cref="Type"/> to which this object will be converted.</param>
            /// <returns>True if this type can be converted to source type, otherwise false.</returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // String conversion is claimed for any value, but ConvertTo only handles
                // SystemSound, null and empty string itself and leaves the rest to the base
                // converter.
                if (destinationType == typeof(string))
                    return true;


                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts this object to a new specified type.			
            /// </summary>
            /// <param name="context">Provides a format context.</param>
            /// <param name="culture">The culture into which this object will be converted.</param>
            /// <param name="value">The object to convert to the new type.</param>
            /// <param name="destinationType">The <see cref="Type"/>to which this object will be converted.</param>
            /// <returns>The new converted object.</returns>
            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));

                if (destinationType == typeof(string))
                {
                    // A SystemSound is shown under its constant name, the same name that the
                    // SoundAsString setter parses back.
                    if (value is SystemSound)
                        return SoundEditor.ToSystemSoundConstant(value as SystemSound).ToString();

                    // Null and empty string both show the localized None text rather than a blank
                    // cell.
                    if (value == null || value is string && string.IsNullOrEmpty((string)value))
                        return SR.GetString("SoundEditor_None");
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion //SoundPropertyTypeConverter [Nested Class]

        #region SoundAsString

        /// <summary>
        /// Used by the design-time serializer to serialize the <see cref="Sound"/> property
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string SoundAsString
        {
            get
            {
                // Null writes as an empty string, which the setter reads back as null, so a
                // cleared sound survives a round trip.
                if (this.sound == null)
                    return string.Empty;

                if (this.sound is SystemSound)
                    return SoundEditor.ToSystemSoundConstant(this.sound as SystemSound).ToString();

                return this.sound.ToString();
            }
            set
            {
                // Assigning the field directly skips IsValidSound and the change notification, so
                // loading designer code cannot throw on a missing file.
                if (string.IsNullOrEmpty(value))
                {
                    this.sound = null;
                    return;
                }

                // first try the SoundConstants class, similar to the System.Media.SystemSounds
                bool soundSet = false;
                try
                {
                    // Enum.Parse throws for names it does not know; the catch below turns that
                    // into the fallback of keeping the raw string.
                    object soundObject = Enum.Parse(typeof(SoundEditor.SystemSoundConstants), value);
                    if (soundObject is SoundEditor.SystemSoundConstants)
                    {
                        soundSet = true;
                        this.sound = SoundEditor.ToSystemSound((SoundEditor.SystemSoundConstants)soundObject);
                    }
                }
                catch
                {
                    // silently ignore the exceptions
                }

                // Not from SystemSoundConstants, so it was a custom wav file.
                if (!soundSet)
                {
                    // Any string that is not a constant name is kept as written, for example a
                    // path to a wav file.
                    this.sound = value;
                }
            }
        }

        /// <summary>
        /// Indicates if the <see cref="SoundAsString"/> should be serialized.
        /// </summary>
        protected bool ShouldSerializeSoundAsString()
        {
            if (this.sound == null)
                return false;

            // An empty string has nothing to write back, so it is treated the same as null.
            string soundAsString = this.sound as string;
            if (soundAsString != null && soundAsString.Length == 0)
                return false;

            return this.sound != null;
        }

        #endregion // SoundAsString

        /// <summary>
        /// Indicates if the <see cref="Sound"/> should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="Sound"/> should be serialized</returns>
        protected bool ShouldSerializeSound()
        {
            // Sound itself is hidden from designer serialization, so this mainly serves
            // ShouldSerialize and GetObjectData; SoundAsString carries it into designer code.
            return this.sound != null;
        }

        /// <summary>
        /// Resets the <see cref="Sound"/> so that it no longer has a value.
        /// </summary>
        public void ResetSound()
        {
            this.Sound = null;
        }


        #endregion // Sound

        #region Text

        /// <summary>
        /// Gets/sets the text of the error that occurred.
        /// <seealso cref="NotificationSettings.Action"/>
        /// <seealso cref="NotificationSettings.Caption"/>
        /// <seealso cref="NotificationSettings.Image"/>
        /// </summary>
        [LocalizedDescription("NotificationSettings_P_Text")]
        [LocalizedCategory("LC_ValidatorNotification")]
        public string Text
        {
            get
            {
                if (isReadOnly)
                    return string.Empty;

                if (text != null)
                    return text;

                return string.Empty;
            }
            set
            {
                if (this.isReadOnly)
                    throw new NotSupportedException(SR.GetString("NotificationSettings_Exception_ReadOnly"));

                if (value != this.text)
                {
                    this.text = value;
                    this.NotifyPropChange(ValidatorPropertyIds.Text);
                }
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Text"/> should be serialized.
        /// </summary>
        /// <returns>True if the <see cref="Text"/> should be serialized</returns>
        protected bool ShouldSerializeText()
        {
            return !string.IsNullOrEmpty(this.text);
        }

        /// <summary>
        /// Resets the <see cref="Text"/> to its default value.
        /// </summary>
        public void ResetText()
        {
            this.Text = string.Empty;
        }

        #endregion //Text

        #region Public Properties

        #region Internal Properties

        /// <summary>
        /// The instance is created lazily without a lock; two threads arriving at the same time may
        /// each build one, but both are read-only and return the same defaults.
        /// </summary>
        internal static NotificationSettings Empty
        {
            get
            {
                if (null == emptyValue)
                    emptyValue = new NotificationSettings(true);
                return emptyValue;
            }
        }
        #endregion // Internal Properties

        #endregion // Public Properties

        #region Base class overrides

        /// <summary>
        /// Called when a sub object is modified
        /// </summary>
        /// <param name="propChange">Information about the sub object that was modified.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes from sub-objects are passed up under the NotificationSettings id, so
            // listeners see them as a change to this object.
            this.NotifyPropChange(ValidatorPropertyIds.NotificationSettings, propChange);
        }

        #endregion //Base class overrides

        #region Methods

        #region Public

        /// <summary>
        /// Checks to see if any of the properties of <see cref="NotificationSettings"/> object are set to a non-default value.
        /// </summary>
        /// <returns>ShouldSerialize is called by the Property Grid to decide whether to show the changed bold marker for this NotificationSettings object.</returns>
        public bool ShouldSerialize()
        {
            // This decides the bold marker in the property grid: true as soon as any one property,
            // Tag included, differs from its default.
            return (
				ShouldSerializeAction() ||
				ShouldSerializeCaption() ||
				ShouldSerializeImage() ||
				ShouldSerializeSound() ||
				ShouldSerializeText()   ||
				base.ShouldSerializeTag());
        }

        /// <summary>
        /// Resets all the properties to their default values.
        /// </summary>
        public void Reset()
        {
            // Each reset goes through a property setter, so calling Reset on the read-only Empty
            // instance throws on the first step.
            ResetAction();
            ResetCaption();
            ResetImage();
            ResetSound();
            ResetText();
			base.ResetTag();
        }

        /// <summary>
        /// Returns a string representation of this object.
        /// </summary>
        /// <returns>String representation of this object.</returns>
        public override string ToString()
        {
            // This will be the text shown in the designer next to the help header
            return string.Format(SR.GetString("NotificationSettings_ToString_Action", new object[] { this.action }));
        }

        #endregion Public

        #region Private/Internal

        /// <summary>
        /// The settings are read through the properties, so passing the shared Empty instance gives
        /// action None and no sound, image or text.
        /// </summary>
        internal static void Notify(UltraValidator ultraValidator, object entity, object value, ValidationSettings validationSettings, NotificationSettings notificationSettings)
        {
            // notificationSettings is not checked here, so a null value throws on the next line.
            if (entity == null || validationSettings == null)
                return;

            NotificationAction action = notificationSettings.Action;
            string caption = notificationSettings.Caption;
            string text = notificationSettings.Text;
            Image image = notificationSettings.Image;

            object sound = notificationSettings.Sound;

            // Play sound only if notification action is not None.
            // 
            if ( NotificationAction.None != action )
            {
                // A configured sound plays for every action except None; the plain beep is used
                // only for SoundOnly when no sound is set.
                if ( null != sound )
                    ValidatorUtilities.PlaySound( sound );
                else if ( NotificationAction.SoundOnly == action )
                    // Use the standard beep sound rather than the exclamation.
                    // 
                    System.Media.SystemSounds.Beep.Play( );
			}



            switch (action)
            {
                case NotificationAction.MessageBox:

                    #region MessageBox

                    // Each message box uses the validator's icon and a single OK button.
                    MessageBoxIcon icon = ultraValidator.MessageBoxIcon;
                    MessageBoxButtons buttons = MessageBoxButtons.OK;

                    // Show the message box over the form that holds the entity.
                    //
                    Form ownerForm = ValidatorUtilities.GetForm( entity as Control );
                    UltraMessageBoxManager.Show( ownerForm, text, caption, buttons, icon );

                    #endregion MessageBox

                    break;
                case NotificationAction.BalloonTip:
                    #region BalloonTip
                    {
                        Rectangle entityRect = Rectangle.Empty;
                        Control control2 = entity as Control;
                        if (control2 == null)
                        {
                            // An entity that is not a control may be an embedded editor; in that
                            // case the tooltip anchors to the element being edited inside its
                            // owner control.
                            EmbeddableEditorBase eeb = entity as EmbeddableEditorBase;
                            if (eeb != null)
                            {
                                EmbeddableUIElementBase ee = eeb.ElementBeingEdited;
                                if (ee != null)
                                {
                                    control2 = ee.Owner.GetControl(ee.OwnerContext);
                                    entityRect = ee.Rect;
                                }
                            }
                        }
                        else
                        {
                            // For a control, the rectangle is in its own client coordinates, so it
                            // starts at (0,0) with the control's size.
                            entityRect = new Rectangle(Point.Empty, control2.Size);
                        }

                        // If no control could be found, for example an editor with no element in
                        // edit, no balloon is shown.
                        if (control2 != null)
                        {
                            UltraToolTipInfo toolTipInfo = ultraValidator.GetToolTipInfo(caption, text, image);
                            // The balloon points at the top right corner; for a 100x20 control
                            // that is (100,0) in client coordinates before the screen conversion.
                            Point balloonTipLocation = new Point(entityRect.Right, entityRect.Top);
                            Point pt = control2.PointToScreen(balloonTipLocation);
                            ultraValidator.ShowBalloonTip(toolTipInfo, control2, pt);
                        }
                    }
                    #endregion // BalloonTip
                    break;
                case NotificationAction.Image:
                    #region Image
                    {
                        // Only show the image if the entity is a control.
                        Control control2 = entity as Control;
                        // The image is shown through validationSettings, but only when the entity
                        // is a control.
                        if (control2 != null)
                        {
                            validationSettings.ShowErrorImage(caption, text, image);
                        }
                    }
                    #endregion // Image
                    break;
                case NotificationAction.None:
                case NotificationAction.SoundOnly:
                    break;

                default:
                    // Unknown action values do nothing; the sound step above may still have
                    // played.
                    return;
            }
        }

		#endregion // Private/Internal

		#endregion // Methods

		#region ISerializable Members
		/// <summary>
		/// Method of ISerializable interface
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Only properties that differ from their defaults are written, and the constructor
			// below keeps the field value for any name that is missing.
			if ( this.ShouldSerializeAction() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Action", Action );

			if ( this.ShouldSerializeCaption() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Caption", Caption );

			if ( this.ShouldSerializeImage() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Image", Image );

			if ( this.ShouldSerializeSound() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Sound", this.sound );

			if ( this.ShouldSerializeText() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Text", Text );

            if (this.ShouldSerializeTag())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Tag", this.Tag);

        }

        /// <summary>
		/// Constructor used for deserialization
		/// </summary>
		protected NotificationSettings( SerializationInfo info, StreamingContext context )
		{
			// Entries are matched by name and unknown names are skipped, so data from a class with
			// extra fields still loads.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() ) 
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "Action":
						this.action = (NotificationAction)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( NotificationAction ), this.action );
						break;

					case "Caption":
						this.caption = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.caption );
						break;

					case "Image":
						this.image = (Image)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Image ), this.image );
						break;

					case "Sound":
						this.sound = Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( object ), this.sound);
						break;

					case "Text":
						this.text = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.text );
						break;

                    case "Tag":
                        this.tagValue =  Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(object), this.tagValue);
                        break;
                }
			}
		}
		#endregion

		#region NotificationSettings.NotificationSettingsTypeConverter [Nested Class]

		/// <summary>
		/// This class provides type conversions for the <see cref="NotificationSettings"/> class.
		/// </summary>
        public sealed class NotificationSettingsTypeConverter : ExpandableObjectConverter
        {
			#region INSTANCE METHODS

			/// <summary>
			/// Gets whether this object can be converted to the specified type.
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="destinationType">The <see cref="Type"/> to which this object will be converted.</param>
			/// <returns>True if this type can be converted to source type, otherwise false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;


				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts this object to a new specified type.			
			/// </summary>
			/// <param name="context">Provides a format context.</param>
			/// <param name="culture">The culture into which this object will be converted.</param>
			/// <param name="value">The object to convert to the new type.</param>
			/// <param name="destinationType">The <see cref="Type"/>to which this object will be converted.</param>
			/// <returns>The new converted object.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString("LE_V2_Exception_13") );

				if ( destinationType == typeof( InstanceDescriptor ) &&
					value is NotificationSettings )
				{
					// Only the public constructor with no parameters is used; the designer then
					// writes each property value on its own.
					ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] { });

					if (ctor != null)
					{
						return new InstanceDescriptor(ctor, new object[] { }, false);
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}

			#endregion //INSTANCE METHODS

        }

		#endregion //NotificationSettings.NotificationSettingsTypeConverter [Nested Class]
	}
}
