using System;
using System.Linq;
using System.ComponentModel;

using Infragistics.Win.AppStyling;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Notifications
{
    /// <summary>
    /// Badge settings for one owner. Every property left at its Default value defers to a parent
    /// owner, the app style or a built-in default during resolution. Only non-default values are
    /// serialized.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.TypeConverter(typeof(ExpandableObjectConverter))]
    public class NotificationBadgeSettings : SubObjectBase, ICloneable, System.Runtime.Serialization.ISerializable
    {
        #region Member Variables

        private AppearanceHolder appearanceHolder;
        private DisplayPosition preferredDisplayPosition;
        private DisplayArea preferredDisplayArea;
        private bool isInitializing;
        private NotificationBadgeVisibility visibility;
        private DefaultableBoolean displayShadow;
        private UIElementBorderStyle borderStyle;

        #endregion //Member Variables

        #region Constructor
        /// <summary>
        /// Initializes a new instance of <see cref="NotificationBadgeSettings"/>
        /// </summary>
        public NotificationBadgeSettings()
        {
        }

        /// <summary>
        /// Deserializing ctor
        /// </summary>
        protected NotificationBadgeSettings(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Entries are matched by name, so unknown names are ignored and missing ones keep
            // their defaults. The keys must match those written in GetObjectData.
            System.Runtime.Serialization.SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

            // initialize the values from the info collection
            while (infoEnumerator.MoveNext())
            {
                System.Runtime.Serialization.SerializationEntry entry = infoEnumerator.Current;

                switch (entry.Name)
                {
                    case "BorderStyle":
                        // Assigning through the property setters validates the enum values and
                        // raises change notifications.
                        this.BorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.BorderStyle);
                        break;

                    case "Appearance":
						// The holder is assigned directly, which skips the setter. As in the
						// Appearance getter and setter, the SubObjectPropChanged handler is
						// attached here.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolder);
						if (this.appearanceHolder != null)
							this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        break;

                    case "PreferredDisplayArea":
                        this.PreferredDisplayArea = (DisplayArea)Utils.DeserializeProperty(entry, typeof(DisplayArea), this.PreferredDisplayArea);
                        break;

                    case "PreferredDisplayPosition":
                        this.PreferredDisplayPosition = (DisplayPosition)Utils.DeserializeProperty(entry, typeof(DisplayPosition), this.PreferredDisplayPosition);
                        break;
                    
                    case "DisplayShadow":
                        this.DisplayShadow = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.DisplayShadow);
                        break;
                    
                    case "Visibility":
                        this.Visibility = (NotificationBadgeVisibility)Utils.DeserializeProperty(entry, typeof(NotificationBadgeVisibility), this.Visibility);
                        break;
                    
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        #endregion //Constructor

        #region Serialization

        /// <summary>
        /// Sets data the <see cref="System.Runtime.Serialization.SerializationInfo">
        /// SerializationInfo</see> object with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info"><see cref="System.Runtime.Serialization.SerializationInfo">SerializationInfo</see> parameter to use when serializing the target object.</param>
        /// <param name="context"><see cref="System.Runtime.Serialization.StreamingContext">StreamingContext</see> parameter specifying the destination for this serialization.</param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            if ( this.ShouldSerializeBorderStyle() )
                Utils.SerializeProperty(info, "BorderStyle", this.BorderStyle);

            if (this.ShouldSerializeAppearance())
                Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

            if (this.ShouldSerializePreferredDisplayArea())
                Utils.SerializeProperty(info, "PreferredDisplayArea", this.PreferredDisplayArea);

            if (this.ShouldSerializePreferredDisplayPosition())
                Utils.SerializeProperty(info, "PreferredDisplayPosition", this.PreferredDisplayPosition);
            
            if (this.ShouldSerializeDisplayShadow())
                Utils.SerializeProperty(info, "DisplayShadow", this.DisplayShadow);
            
            if (this.ShouldSerializeVisibility())
                Utils.SerializeProperty(info, "Visibility", this.Visibility);

            // The Tag is handled by the base class helpers; the other values are written only when
            // they are not Default.
            this.SerializeTag(info);
        }

        #endregion Serialization

        #region Properties
        
        #region Public Properties

        #region Appearance

        /// <summary>
        /// Gets/sets the attributes that specify the appearance of the notification badge.
        /// </summary>
        /// <value>A reference to an <see cref="AppearanceBase"/> where attributes are set that describe the appearance of notification badges associated with the control.</value>
        [LocalizedDescription("LD_NotificationBadgeSettings_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                // The holder is created lazily on first read. This is why HasAppearance, not
                // Appearance, is used to test for a set appearance without allocating one.
                if (this.appearanceHolder == null)
                {
                    this.appearanceHolder = new AppearanceHolder();
                    this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.appearanceHolder.Appearance;
            }
            set
            {
                // Even with an equal reference, the assignment still happens when the holder has
                // no appearance yet.
                if (this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance)
                {
                    if (this.appearanceHolder == null)
                    {
                        this.appearanceHolder = new AppearanceHolder();
                        this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.appearanceHolder.Appearance = value;

                    // A notification is suppressed only while IsInitializing is true. The other
                    // setters always notify.
                    if (!this.isInitializing)
                        this.NotifyPropChange(NotificationSettingsPropertyIds.Appearance);
                }
            }
        }

        /// <summary>
        /// Returns true if <see cref="NotificationBadgeSettings.Appearance"/> has been set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
                return this.appearanceHolder != null && this.appearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Indicates if the <see cref="Appearance"/> property should be serialized.
        /// </summary>
        protected bool ShouldSerializeAppearance()
        {
            // HasAppearance is checked first, so appearanceHolder is never null when
            // ShouldSerialize is called on it.
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="Appearance"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            if (this.HasAppearance)
            {
                this.appearanceHolder.Reset();

                this.NotifyPropChange(NotificationSettingsPropertyIds.Appearance);
            }
        }
        #endregion //Appearance

        #region PreferredDisplayPosition
        /// <summary>
        /// Specifies the preferred display position to use for the notification badge. Note, might be omitted.
        /// </summary>
        [LocalizedDescription("LD_NotificationBadgeSettings_P_PreferredDisplayPosition")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DisplayPosition.Default)]
        public DisplayPosition PreferredDisplayPosition
        {
            get { return this.preferredDisplayPosition; }
            set
            {
                // Undefined enum values, such as a cast integer, are rejected with
                // InvalidEnumArgumentException before any change is made.
                if (!Enum.IsDefined(typeof(DisplayPosition), value))
                    throw new InvalidEnumArgumentException();

                // Setting the same value again raises no change notification.
                if (value != this.preferredDisplayPosition)
                {
                    this.preferredDisplayPosition = value;

                    this.NotifyPropChange(NotificationSettingsPropertyIds.PreferredDisplayPosition);
                }
            }
        }
        /// <summary>
        /// Indicates if the <see cref="PreferredDisplayPosition"/> property should be serialized.
        /// </summary>
        public bool ShouldSerializePreferredDisplayPosition()
        {
            // These checks compare against default(T), so they assume the enum member named
            // Default is its zero value.
            return this.PreferredDisplayPosition != default(DisplayPosition);
        }

        /// <summary>
        /// Resets the <see cref="PreferredDisplayPosition"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPreferredDisplayPosition()
        {
            this.PreferredDisplayPosition = DisplayPosition.Default;
        }

        #endregion //PreferredDisplayPosition

        #region PreferredDisplayArea
        /// <summary>
        /// Specifies the preferred display area for the notification badge.
        /// </summary>
        [LocalizedDescription("LD_NotificationBadgeSettings_P_PreferredDisplayArea")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DisplayArea.Default)]
        public DisplayArea PreferredDisplayArea
        {
            get { return this.preferredDisplayArea; }
            set
            {
                if (!Enum.IsDefined(typeof(DisplayArea), value))
                    throw new InvalidEnumArgumentException();

                if (value != this.preferredDisplayArea)
                {
                    this.preferredDisplayArea = value;

                    this.NotifyPropChange(NotificationSettingsPropertyIds.PreferredDisplayArea);
                }
            }
        }
        /// <summary>
        /// Indicates if the <see cref="PreferredDisplayArea"/> property should be serialized.
        /// </summary>
        public bool ShouldSerializePreferredDisplayArea()
        {
            return this.PreferredDisplayArea != default(DisplayArea);
        }

        /// <summary>
        /// Resets the <see cref="PreferredDisplayArea"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetPreferredDisplayArea()
        {
            this.PreferredDisplayArea = DisplayArea.Default;
        }

        #endregion //PreferredDisplayArea

        #region Visibility
        /// <summary>
        /// Specifies under what circumstances the notification badge should be displayed. Note, might not be respected.
        /// </summary>
        [LocalizedDescription("LD_NotificationBadgeSettings_P_Visibility")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(NotificationBadgeVisibility.Default)]
        public NotificationBadgeVisibility Visibility
        {
            get { return this.visibility; }
            set
            {
                if (!Enum.IsDefined(typeof(NotificationBadgeVisibility), value))
                    throw new InvalidEnumArgumentException();

                if (value != this.visibility)
                {
                    this.visibility = value;

                    this.NotifyPropChange(NotificationSettingsPropertyIds.Visibility);
                }
            }
        }
        /// <summary>
        /// Indicates if the <see cref="Visibility"/> property should be serialized.
        /// </summary>
        public bool ShouldSerializeVisibility()
        {
            return this.Visibility != default(NotificationBadgeVisibility);
        }

        /// <summary>
        /// Resets the <see cref="Visibility"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVisibility()
        {
            this.Visibility = NotificationBadgeVisibility.Default;
        }

        #endregion //Visibility

        #region DisplayShadow
        /// <summary>
        /// Specifies whether or not the notification badge should be displayed with a shadow. Note, might not be respected.
        /// </summary>
        [LocalizedDescription("LD_NotificationBadgeSettings_P_DisplayShadow")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean DisplayShadow
        {
            get { return this.displayShadow; }
            set
            {
                if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                    throw new InvalidEnumArgumentException();

                if (value != this.displayShadow)
                {
                    this.displayShadow = value;
                    this.NotifyPropChange(NotificationSettingsPropertyIds.DisplayShadow);
                }
            }
        }
        /// <summary>
        /// Indicates if the <see cref="DisplayShadow"/> property should be serialized.
        /// </summary>
        public bool ShouldSerializeDisplayShadow()
        {
            return this.DisplayShadow != default(DefaultableBoolean);
        }

        /// <summary>
        /// Resets the <see cref="DisplayShadow"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDisplayShadow()
        {
            this.DisplayShadow = DefaultableBoolean.Default;
        }

        #endregion //DisplayShadow

        #region BorderStyle
        /// <summary>
        /// Returns or sets the border style for the notification badge. Note, my not be respected.
        /// </summary>
        [LocalizedDescription("LD_NotificationBadgeSettings_P_BorderStyle")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(UIElementBorderStyle.Default)]
        public UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
                    throw new InvalidEnumArgumentException();

                if (value != this.borderStyle)
                {
                    this.borderStyle = value;
                    this.NotifyPropChange(NotificationSettingsPropertyIds.BorderStyle);
                }
            }
        }
        /// <summary>
        /// Indicates if the <see cref="BorderStyle"/> property should be serialized.
        /// </summary>
        public bool ShouldSerializeBorderStyle()
        {
            return this.BorderStyle != default(UIElementBorderStyle);
        }

        /// <summary>
        /// Resets the <see cref="BorderStyle"/> property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderStyle()
        {
            this.BorderStyle = UIElementBorderStyle.Default;
        }

        #endregion //BorderStyle

        #endregion //Public Properties

        #region Private Properties

        /// <summary>
        /// Gets/sets whether the object is being initialized, which suppresses appearance change notifications.
        /// </summary>
        protected bool IsInitializing
        {
            get { return this.isInitializing; }
            set { this.isInitializing = value; }
        }

        #endregion //Private Properties

        #endregion //Properties

        #region Methods

        #region Public Methods

        #region Clone

        /// <summary>
        /// Returns a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public virtual object Clone()
        {
            // Only the base type is created here, so a subclass must override Clone to keep its
            // own type and fields.
            NotificationBadgeSettings settings = new NotificationBadgeSettings();

            this.CloneBaseSettings(settings);

            return settings;
        }

        #endregion // Clone
        
        #region ShouldSerialize

        /// <summary>
        /// Returns a flag indicating if properties of this instance are set to non-default values.
        /// </summary>
        /// <returns>True if one or more properties have non-default values</returns>
        public virtual bool ShouldSerialize()
        {
            return this.ShouldSerializeBorderStyle()
                || this.ShouldSerializeAppearance()
                || this.ShouldSerializePreferredDisplayArea()
                || this.ShouldSerializePreferredDisplayPosition()
                || this.ShouldSerializeDisplayShadow()
                || this.ShouldSerializeVisibility()
                || this.ShouldSerializeTag();
        }

        #endregion //ShouldSerialize

        #region Reset
        /// <summary>
        /// Resets the properties of this instance to their default values.
        /// </summary>
        public virtual void Reset()
        {
            // This resets the appearance object in place rather than through ResetAppearance, so
            // no Appearance change notification is raised from here.
            if (this.HasAppearance)
                this.Appearance.Reset();

            this.ResetBorderStyle();
            this.ResetPreferredDisplayArea();
            this.ResetPreferredDisplayPosition();
            this.ResetDisplayShadow();
            this.ResetVisibility();
            this.ResetTag();
        }

        #endregion Reset


        #endregion //Public Methods

        #region Protected Methods

        /// <summary>
        /// Copies the base NotificationBadgeSettings properties to another instance of <see cref="NotificationBadgeSettings"/>
        /// </summary>
        /// <param name="settings">The settings instance to which the properties are copied</param>
        protected void CloneBaseSettings(NotificationBadgeSettings settings)
        {
            // The appearance is copied deeply, so the two instances don't share one appearance.
            if (this.HasAppearance)
                settings.Appearance = (AppearanceBase)this.Appearance.Clone();

            // The fields are copied directly, skipping validation and change notifications on the
            // target. The Tag is not copied.
            settings.borderStyle = this.borderStyle;
            settings.preferredDisplayArea = this.preferredDisplayArea;
            settings.preferredDisplayPosition = this.preferredDisplayPosition;            
            settings.displayShadow = this.displayShadow;
            settings.visibility = this.visibility;
        }

        #endregion //Protected Methods

        #region Base Class Overrides

        #region Dispose
        public override void Dispose()
        {
            // With no appearance set, the holder is not unhooked or released here, even if a
            // getter created it.
            if (this.HasAppearance)
            {
                this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearanceHolder.Collection = null;
                this.appearanceHolder = null;
            }

            base.Dispose();
        }
        #endregion //Dispose

        #region ToString
        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string that describes the current object.</returns>
        public override string ToString()
        {
            // An empty string keeps the expandable object converter from showing type text in the
            // property grid.
            return string.Empty;
        }
        #endregion //ToString

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a chanage is made to a propertey of a <see cref="SubObjectBase"/>.
        /// </summary>
        /// <param name="propChange">The <see cref="PropChangeInfo"/> that describes the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // A change inside the appearance is re-raised as an Appearance change, with the
            // original change nested inside it. Other sources fall through to the base handling.
            if (null != this.appearanceHolder &&
                propChange.Source == this.appearanceHolder.Appearance)
            {
                this.NotifyPropChange(new PropChangeInfo(this, NotificationSettingsPropertyIds.Appearance, propChange));
                return;
            }

            base.OnSubObjectPropChanged(propChange);
        }
        #endregion //OnSubObjectPropChanged

        #endregion //Base Class Overrides
        #endregion //Methods        
    }
}
