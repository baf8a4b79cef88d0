using System;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Exposes the settings for an <see cref="UltraTilePanel"/> or an <see cref="UltraTile"/>.
    /// </summary>
    /// <remarks>
    /// <para class="body">
    /// <see cref="UltraTileSettings"/> instances can be shared by multiple <see cref="UltraTilePanel"/> controls or <see cref="UltraTile"/> tiles. For example, an  application might want different <see cref="UltraTile"/> instances to share a common <see cref="UltraTileSettings"/> in order to maintain a consistent appearance throughout the application.
    /// </para>
    /// <para class="body">Some property settings may directly fallback to the settings provided in the parent object(s). These settings generally have a backing <b>Default</b> field and property pair. When the <b>Default</b> property is set it is possible that there will be a fallback chain from the <see cref="UltraTilePanel"/>, to the container <see cref="UltraTile"/>, and finally to the <see cref="UltraTileSettings"/> instance.</para>
    /// </remarks>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable()]
    public sealed class UltraTileSettings : SubObjectBase, ISerializable
    {
        #region Private Members

        // Appearances
        private AppearancesManager appearancesManager;
        #region AppearanceIds

        /// <summary>
        /// The order of these members must match the order of AppearancesManagerPropIds. Each
        /// member's integer value is passed to the AppearancesManager as the slot index, and the
        /// manager was built from that array. Reordering or inserting here without the same change
        /// there would pair an appearance with the wrong property id in change notifications.
        /// </summary>
        private enum AppearanceIds
        {
            Appearance,
            CloseButtonAppearance,
            CloseButtonHotTrackAppearance,
            HeaderAppearance,
            StateChangeButtonLargeAppearance,
            StateChangeButtonLargeHotTrackAppearance,
            StateChangeButtonNormalAppearance,
            StateChangeButtonNormalHotTrackAppearance
        }

        #endregion AppearanceIds
        // Defaults
        private const UIElementBorderStyle DefaultBorderStyle = UIElementBorderStyle.Default;
        /// <summary>
        /// A value of 0 means the header size is computed from the text height and spacing, not
        /// taken as a fixed size.
        /// </summary>
        private const int DefaultHeaderExtent = 0;
        /// <summary>
        /// Size is a struct and cannot be const, so it is static readonly. Size.Empty is 0,0, which
        /// matches the DefaultValue attribute on MaximumSize, so designer reset and serialization
        /// agree.
        /// </summary>
        private static readonly System.Drawing.Size DefaultMaximumSize = System.Drawing.Size.Empty;
        private const TileHeaderPosition DefaultHeaderPosition = TileHeaderPosition.Default;
        private const DefaultableBoolean DefaultShowCloseButton = DefaultableBoolean.Default;
        private const DefaultableBoolean DefaultShowStateChangeButton = DefaultableBoolean.Default;
        private const DefaultableBoolean DefaultShowTileShadow = DefaultableBoolean.Default;

        // Values
        private UIElementBorderStyle borderStyle = DefaultBorderStyle;
        private int headerExtent = DefaultHeaderExtent;
        private System.Drawing.Size maximumSize = DefaultMaximumSize;
        private TileHeaderPosition headerPosition = DefaultHeaderPosition;
        private DefaultableBoolean showCloseButton = DefaultShowCloseButton;
        private DefaultableBoolean showStateChangeButton = DefaultShowStateChangeButton;
        private DefaultableBoolean showTileShadow = DefaultShowTileShadow;

        // Other
        private object owner;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Instances are made only inside this assembly, always with an owner. Deserialized
        /// instances come from the private constructor instead.
        /// </summary>
        internal UltraTileSettings(object owner)
        {
            // The owner is not set by the deserialization constructor. An owner must call
            // Initialize afterwards, or TilePanel stays null.
            this.Initialize(owner);
        }
        #endregion Constructor

        #region Deserialization constructor

        /// <summary>
        /// Only entries that GetObjectData wrote are present, and it writes only non-default
        /// values. Any setting missing from the stream keeps the default from its field
        /// initializer. Names that do not match a case are skipped, so streams carrying extra
        /// entries still load.
        /// </summary>
        private UltraTileSettings(SerializationInfo info, StreamingContext context)
        {
            // The field initializers have already run before this constructor body, so every field
            // starts at its default. Each DeserializeProperty call receives the current field
            // value as its fallback.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    // AppearancesManager
                    case "AppearancesManager":
                        // A SubObjectPropChanged handler is attached to a manager restored here,
                        // as with one made by CreateAppearancesManager.
                        this.appearancesManager = (AppearancesManager)Utils.DeserializeProperty(entry, typeof(AppearancesManager), this.appearancesManager);
                        if (this.appearancesManager != null)
                            this.appearancesManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                        break;

                    // BorderStyle
                    case "BorderStyle":
                        this.borderStyle = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyle);
                        break;
                    
                    // HeaderExtent
                    case "HeaderExtent":
                        this.headerExtent = (int)Utils.DeserializeProperty(entry, typeof(int), this.headerExtent);
                        break;
                    
                    // HeaderPosition
                    case "HeaderPosition":
                        this.headerPosition = (TileHeaderPosition)Utils.DeserializeProperty(entry, typeof(TileHeaderPosition), this.headerPosition);
                        break;

                    // MaximumSize
                    case "MaximumSize":
                        this.maximumSize = (System.Drawing.Size)Utils.DeserializeProperty(entry, typeof(System.Drawing.Size), this.maximumSize);
                        break;

                    // ShowCloseButton
                    case "ShowCloseButton":
                        this.showCloseButton = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showCloseButton);
                        break;
                    
                    // ShowStateChangeButton
                    case "ShowStateChangeButton":
                        this.showStateChangeButton = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showStateChangeButton);
                        break;
                    
                    // ShowTileShadow
                    case "ShowTileShadow":
                        this.showTileShadow = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showTileShadow);
                        break;

                    // Tag
                    case "Tag":
                        // The tag is restored through the base class helper, which pairs with
                        // SerializeTag in GetObjectData.
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }
        #endregion Deserialization constructor

        #region Dispose

        /// <summary>
        /// Releases all the resources used by the <see cref="UltraTileSettings"/>.
        /// </summary>
        public override void Dispose()
        {
            // Base disposal runs first, which sets Disposed. OnSubObjectPropChanged then ignores
            // any notification raised while the manager is being disposed below.
            base.Dispose();

            // Dispose children
            if (this.appearancesManager != null)
            {
                this.appearancesManager.Dispose();
            }
        }
        #endregion Dispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub object notifies the owner about a property change.
        /// </summary>
        /// <param name="propChange">Property that has changed.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // A property change on a sub-object can potentially dispose it. 
            if (this.Disposed)
                return;

            // Only changes from the appearances manager are forwarded. Its PropId is one of the
            // AppearancesManagerPropIds entries, so the cast to TilePanelPropertyIds is valid. The
            // trigger is passed on so the owner sees the original change chain under this object's
            // property id.
            if (propChange.Source == this.appearancesManager)
            {
                TilePanelPropertyIds propId = (TilePanelPropertyIds)propChange.PropId;
                propChange = propChange.Trigger;

                this.NotifyPropChange(propId, propChange);
            }
        }
        #endregion OnSubObjectPropChanged

        #region Serialization

        /// <summary>
        /// Each value is written only when it differs from its Default constant. This must stay in
        /// step with ShouldSerialize and with the case names in the deserialization constructor,
        /// which match these string keys exactly.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // AppearancesManager
            if (this.appearancesManager != null && this.appearancesManager.ShouldSerialize())
                Utils.SerializeProperty(info, "AppearancesManager", this.appearancesManager);
            
            // BorderStyle
            if (this.borderStyle != DefaultBorderStyle)
                Utils.SerializeProperty(info, "BorderStyle", this.borderStyle);

            // HeaderExtent
            if (this.headerExtent != DefaultHeaderExtent)
                Utils.SerializeProperty(info, "HeaderExtent", this.headerExtent);

            // HeaderPosition
            if (this.headerPosition != DefaultHeaderPosition)
                Utils.SerializeProperty(info, "HeaderPosition", this.headerPosition);

            // MaximumSize
            if (this.maximumSize != DefaultMaximumSize)
                Utils.SerializeProperty(info, "MaximumSize", this.maximumSize);

            // ShowCloseButton
            if (this.showCloseButton != DefaultShowCloseButton)
                Utils.SerializeProperty(info, "ShowCloseButton", this.showCloseButton);

            // ShowStateChangeButton
            if (this.showStateChangeButton != DefaultShowStateChangeButton)
                Utils.SerializeProperty(info, "ShowStateChangeButton", this.showStateChangeButton);
            
            // ShowTileShadow
            if (this.showTileShadow != DefaultShowTileShadow)
                Utils.SerializeProperty(info, "ShowTileShadow", this.showTileShadow);

            // Tag
            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        #endregion Serialization

        #region CreateAppearancesManager

        /// <summary>
        /// The handler is hooked so that appearance edits reach the owner through
        /// OnSubObjectPropChanged.
        /// </summary>
        private void CreateAppearancesManager()
        {
            Enum[] propertyIds = AppearancesManagerPropIds;
            this.appearancesManager = new AppearancesManager(propertyIds);
            this.appearancesManager.SubObjectPropChanged += this.SubObjectPropChangeHandler;
        }
        #endregion CreateAppearancesManager

        #region Initialize

        /// <summary>
        /// Only stores the owner. It can be called again to give an existing instance a new owner,
        /// which changes the panel that TilePanel resolves.
        /// </summary>
        internal void Initialize(object owner)
        {
            this.owner = owner;
        }
        #endregion Initialize

        #region Reset

        /// <summary>
        /// Puts every plain setting back to its Default constant and clears the appearances, if the
        /// manager exists. No manager is created just to reset it. No property change notification
        /// is raised and the tag is left untouched, so the owner has to refresh whatever depends on
        /// these values. TouchMetricsEnabled is also left unchanged.
        /// </summary>
        internal void Reset()
        {
            // Appearances
            if (this.appearancesManager != null)
            {
                // When the manager is still null there is nothing to clear, because every
                // appearance access goes through the lazy getter that creates it.
                this.appearancesManager.Reset();
            }

            this.borderStyle = DefaultBorderStyle;
            this.headerExtent = DefaultHeaderExtent;
            this.headerPosition = DefaultHeaderPosition;
            this.maximumSize = DefaultMaximumSize;
            this.showCloseButton = DefaultShowCloseButton;
            this.showStateChangeButton = DefaultShowStateChangeButton;
            this.showTileShadow = DefaultShowTileShadow;
        }

        /// <summary>
        /// True when any value differs from its default, when any appearance would serialize, or
        /// when the tag would serialize. This mirrors the conditions in GetObjectData, so the two
        /// must change together.
        /// </summary>
        internal bool ShouldSerialize()
        {
            // Appearances
            if (this.appearancesManager != null && this.appearancesManager.ShouldSerialize())
                return true;

            // Evaluation stops at the first non-default value, so the order of these checks does
            // not change the result.
            return this.borderStyle != DefaultBorderStyle ||
                this.headerExtent != DefaultHeaderExtent ||
                this.headerPosition != DefaultHeaderPosition ||
                this.maximumSize != DefaultMaximumSize ||
                this.showCloseButton != DefaultShowCloseButton ||
                this.showStateChangeButton != DefaultShowStateChangeButton ||
                this.showTileShadow != DefaultShowTileShadow ||
                this.ShouldSerializeTag();
        }
        #endregion Reset

        #region Appearance Properties

        #region Appearance

        /// <summary>
        /// Returns or sets an <see cref="AppearanceBase"/> object that determines the appearance of the tile area of a tile.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.Appearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.Appearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                // Reading this allocates the manager if needed and ties it to the current panel's
                // appearances collection.
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.Appearance);
            }
            set
            {
                // Assignment goes through the manager. Its change events come back through
                // OnSubObjectPropChanged as TilePanelPropertyIds.Appearance.
                this.AppearancesManager.SetAppearance((int)AppearanceIds.Appearance, value);
            }
        }

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
                // Even this read-only check creates the manager on first use.
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.Appearance);
			}
		}

        /// <summary>
        /// Found by name by the designer serializer. The Appearance property has no DefaultValue
        /// attribute, so this method decides whether it is persisted.
        /// </summary>
        private bool ShouldSerializeAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.Appearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetAppearance()
		{
            // Clears only this slot. The other appearances and the plain settings are untouched.
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.Appearance);
		}
        #endregion Appearance

        #region BorderStyle
        
        /// <summary>
        /// Returns or sets a value which specifies the border style of the <see cref="UltraTileSettings"/> instance.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Border styles only take effect on supported renderers. The <see cref="BorderStyle"/> can be overridden on the individual containing <see cref="UltraTile"/>.
        /// </para>
        /// </remarks>
        [DefaultValue(DefaultBorderStyle)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_BorderStyle")]
        public UIElementBorderStyle BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                // An unchanged value returns before validation and without notifying. This is
                // sound because the stored value has already passed validation, and it keeps
                // redundant sets from raising change events.
                if (this.borderStyle == (value))
                    return;

				// Enum.IsDefined rejects integers cast to the enum that name no member. The field
				// therefore only ever holds a defined value.
				if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(UIElementBorderStyle));

                this.borderStyle = value;
                // The owner is told only after the field is updated, so listeners read the new
                // value.
                this.NotifyPropChange(TilePanelPropertyIds.BorderStyle);
            }
        }
        #endregion BorderStyle

        #region CloseButtonAppearance

        /// <summary>
        /// Returns or sets an <see cref="AppearanceBase"/> object that determines the appearance of the close button of a <see cref="UltraTile"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.CloseButtonAppearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.CloseButtonAppearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_CloseButtonAppearance")]
		public AppearanceBase CloseButtonAppearance
		{
			get
			{
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.CloseButtonAppearance);
			}
			set
			{
                this.AppearancesManager.SetAppearance((int)AppearanceIds.CloseButtonAppearance, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CloseButtonAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonAppearance
		{
			get
			{
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.CloseButtonAppearance);
			}
		}

        private bool ShouldSerializeCloseButtonAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.CloseButtonAppearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetCloseButtonAppearance()
		{
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.CloseButtonAppearance);
		}
        #endregion CloseButtonAppearance

        #region CloseButtonHotTrackAppearance

        /// <summary>
        /// Returns or sets an <see cref="AppearanceBase"/> object that determines the appearance of the close button of a <see cref="UltraTile"/> when the button is in a hot tracked, or hovered, state.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.CloseButtonHotTrackAppearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.CloseButtonHotTrackAppearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_CloseButtonHotTrackAppearance")]
		public AppearanceBase CloseButtonHotTrackAppearance
		{
			get
			{
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
			}
			set
			{
                this.AppearancesManager.SetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="CloseButtonHotTrackAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCloseButtonHotTrackAppearance
		{
			get
			{
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
			}
		}

        private bool ShouldSerializeCloseButtonHotTrackAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetCloseButtonHotTrackAppearance()
		{
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.CloseButtonHotTrackAppearance);
		}
        #endregion CloseButtonHotTrackAppearance

        #region HeaderAppearance

        /// <summary>
        /// Returns or sets an <see cref="AppearanceBase"/> object that determines the appearance of the header area of a <see cref="UltraTile"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.HeaderAppearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.HeaderAppearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_HeaderAppearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.HeaderAppearance);
			}
			set
			{
                this.AppearancesManager.SetAppearance((int)AppearanceIds.HeaderAppearance, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="HeaderAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{
			get
			{
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.HeaderAppearance);
			}
		}

        private bool ShouldSerializeHeaderAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.HeaderAppearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetHeaderAppearance()
		{
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.HeaderAppearance);
		}
        #endregion HeaderAppearance

        #region HeaderExtent
        
        /// <summary>
        /// Returns or sets a value which specifies the extent of the header area of a <see cref="UltraTileSettings"/> instance.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// <see cref="HeaderExtent"/> defaults to 0, when the property is set to 0 the amount of room allocated to the header area is calculated with deference to the text height and miscellaneous tile spacing values. When <see cref="HeaderExtent"/> is set to a value greater than 0 the value specifies the amount of room to allocate to the header area.
        /// </para>
        /// <para class="note">Note: Tile header locations take effect relative to the scrolling direction.</para>
        /// </remarks>
        [DefaultValue(DefaultHeaderExtent)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_HeaderExtent")]
        public int HeaderExtent
        {
            get { return this.headerExtent; }
            set
            {
                if (this.headerExtent == value)
                    return;

                // Zero is allowed and means automatic sizing. Any negative value throws, and the
                // field is left unchanged.
                if (value < 0)
                {
					string message = SR.GetString("UltraTileSettings_ArgumentOutOfRangeException_HeaderExtentOutOfRange");
					throw new System.ArgumentOutOfRangeException("value", value, message);
                }

                this.headerExtent = value;
                this.NotifyPropChange(TilePanelPropertyIds.HeaderExtent);
            }
        }
        #endregion HeaderExtent

        #region HeaderPosition
        
        /// <summary>
        /// Returns or sets a value which specifies the associated <see cref="UltraTile"/> header location.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The header area can be positioned above, below, on the near side or the far side.
        /// </para>
        /// </remarks>
        [DefaultValue(DefaultHeaderPosition)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_HeaderPosition")]
        public TileHeaderPosition HeaderPosition
        {
            get { return this.headerPosition; }
            set
            {
                if (this.headerPosition == value)
                    return;

				// Same pattern as BorderStyle: validate only on change, store, then notify the
				// owner under HeaderPosition.
				if (!Enum.IsDefined(typeof(TileHeaderPosition), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(TileHeaderPosition));

                this.headerPosition = value;
                this.NotifyPropChange(TilePanelPropertyIds.HeaderPosition);
            }
        }
        #endregion HeaderPosition

        #region MaximumSize

        /// <summary>
        /// Returns or sets a value which determines the maximum size of a <see cref="UltraTile"/>.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The <see cref="MaximumSize"/> allows a maximum width and height to be specified for a tile. Negative widths or heights are not allowed.
        ///        </para>
        /// </remarks>
        [DefaultValue(typeof(System.Drawing.Size), "0,0")]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_MaximumSize")]
        public System.Drawing.Size MaximumSize
        {
            get { return this.maximumSize; }
            set
            {
                if (this.maximumSize == value)
                    return;

                // Each dimension is checked on its own. A size of 0,5 is accepted, while 5,-1
                // throws and leaves the old size in place. Zero in either dimension is allowed.
                if (value.Width < 0 || value.Height < 0)
                {
                    throw new System.ArgumentException(SR.GetString("UltraTileSettings_ArgumentOutOfRangeException_MaximumSizeOutOfRange"), "value");
                }

                this.maximumSize = value;
                this.NotifyPropChange(TilePanelPropertyIds.MaximumSize);
            }
        }
        #endregion MaximumSize

        #region ShowCloseButton

        /// <summary>
        /// Returns or set a Defaultable Boolean value that determines if the <see cref="UltraTile"/> close button is displayed.
        /// </summary>
        [DefaultValue(DefaultShowCloseButton)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_ShowCloseButton")]
        public DefaultableBoolean ShowCloseButton
        {
            get { return this.showCloseButton; }
            set
            {
                if (this.showCloseButton == value)
                    return;

				// Default is a defined member, so it passes this check. It leaves the decision to
				// a container further up the fallback chain.
				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

                this.showCloseButton = value;
                this.NotifyPropChange(TilePanelPropertyIds.ShowCloseButton);
            }
        }
        #endregion ShowCloseButton

        #region ShowStateChangeButton
        
        /// <summary>
        /// Returns or set a Defaultable Boolean value that determines if the state change button should be visible.
        /// </summary>
        [DefaultValue(DefaultShowStateChangeButton)]
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraTileSettings_P_ShowStateChangeButton")]
        public DefaultableBoolean ShowStateChangeButton
        {
            get { return this.showStateChangeButton; }
            set
            {
                if (this.showStateChangeButton == value)
                    return;

				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

                this.showStateChangeButton = value;
                this.NotifyPropChange(TilePanelPropertyIds.ShowStateChangeButton);
            }
        }
        #endregion ShowStateChangeButton

        #region ShowTileShadow
        
        /// <summary>
        /// Gets/sets a Defaultable Boolean value that determines if the 3D shadowing effect appears around tiles.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting <b>ShowTileShadow</b> to <b>DefaultableBoolean.Default</b> will allow the <see cref="UltraTile"/>'s container to determine if a shadow is displayed for the <see cref="UltraTile"/>.
        /// </para>
        /// </remarks>
        [DefaultValue(DefaultShowTileShadow)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTileSettings_P_ShowTileShadow")]
        public DefaultableBoolean ShowTileShadow
        {
            get { return this.showTileShadow; }
            set
            {
                if (this.showTileShadow == value)
                    return;

				// Default lets the tile's container decide whether a shadow is drawn. True or
				// False overrides that decision.
				if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
					throw new InvalidEnumArgumentException("value", (int)value, typeof(DefaultableBoolean));

                this.showTileShadow = value;
                this.NotifyPropChange(TilePanelPropertyIds.ShowTileShadow);
            }
        }
        #endregion ShowTileShadow

		#region StateChangeButtonLargeAppearance

		/// <summary>
        /// Returns or sets an <see cref="AppearanceBase"/> object for the <see cref="UltraTile"/> state change button when the <see cref="UltraTile"/> state is expanded.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.StateChangeButtonLargeAppearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.StateChangeButtonLargeAppearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeAppearance")]
		public AppearanceBase StateChangeButtonLargeAppearance
        {
			get
			{
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
			}
			set
			{
                this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="StateChangeButtonLargeAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonLargeAppearance
		{
			get
			{
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
			}
		}

        private bool ShouldSerializeStateChangeButtonLargeAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetStateChangeButtonLargeAppearance()
		{
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonLargeAppearance);
		}
		#endregion StateChangeButtonLargeAppearance

        #region StateChangeButtonLargeHotTrackAppearance
        /// <summary>
        /// Returns or sets an <see cref="AppearanceBase"/> object for the <see cref="UltraTile"/> state change button when the <see cref="UltraTile"/> state is expanded and the button is in a hot tracked, or hovered, state.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.StateChangeButtonLargeHotTrackAppearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.StateChangeButtonLargeHotTrackAppearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonLargeHotTrackAppearance")]
		public AppearanceBase StateChangeButtonLargeHotTrackAppearance
		{
			get
			{
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
			}
			set
			{
                this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="StateChangeButtonLargeHotTrackAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonLargeHotTrackAppearance
		{
			get
			{
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
			}
		}

        private bool ShouldSerializeStateChangeButtonLargeHotTrackAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetStateChangeButtonLargeHotTrackAppearance()
		{
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonLargeHotTrackAppearance);
		}
		#endregion StateChangeButtonLargeHotTrackAppearance

		#region StateChangeButtonNormalAppearance

		/// <summary>
		/// Returns or sets an <see cref="AppearanceBase"/> object for the <see cref="UltraTile"/> state change button when the <see cref="UltraTile"/> state is normal.
		/// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.StateChangeButtonNormalAppearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.StateChangeButtonNormalAppearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalAppearance")]
		public AppearanceBase StateChangeButtonNormalAppearance
		{
			get
			{
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
			}
			set
			{
                this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="StateChangeButtonNormalAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonNormalAppearance
		{
			get
			{
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
			}
		}

        private bool ShouldSerializeStateChangeButtonNormalAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetStateChangeButtonNormalAppearance()
		{
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonNormalAppearance);
		}
        #endregion StateChangeButtonNormalAppearance

        #region StateChangeButtonNormalHotTrackAppearance
        
        /// <summary>
        /// Returns or sets an <see cref="AppearanceBase"/> object for the <see cref="UltraTile"/> state change button when the <see cref="UltraTile"/> state is normal and the button is in a hot tracked, or hovered, state.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Setting the Appearance property is the equivalent of setting <see cref="Infragistics.Win.AppearanceBase"/> properties individually using the <see cref="UltraTileSettings.StateChangeButtonNormalHotTrackAppearance"/> property. In some case there are additional behaviors such as setting the <b>XXXXX</b> property that causes the <b>XXXXX</b> attribute of the <see cref="UltraTileSettings.StateChangeButtonNormalHotTrackAppearance"/> to be set to its location value. Assigning values to the <b>Appearance</b> property directly sets the associated properties of the embedded <see cref="Infragistics.Win.AppearanceBase"/> object to the corresponding values contained by the object being assigned.
        ///        </para>
        /// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTileSettings_P_StateChangeButtonNormalHotTrackAppearance")]
		public AppearanceBase StateChangeButtonNormalHotTrackAppearance
		{
			get
			{
                return this.AppearancesManager.GetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
			}
			set
			{
                this.AppearancesManager.SetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance, value);
			}
		}

		/// <summary>
		/// Returns true if the <see cref="StateChangeButtonNormalHotTrackAppearance"/> is set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStateChangeButtonNormalHotTrackAppearance
		{
			get
			{
                return this.AppearancesManager.HasAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
			}
		}

        private bool ShouldSerializeStateChangeButtonNormalHotTrackAppearance()
		{
            return this.AppearancesManager.ShouldSerializeAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		public void ResetStateChangeButtonNormalHotTrackAppearance()
		{
            this.AppearancesManager.ResetAppearance((int)AppearanceIds.StateChangeButtonNormalHotTrackAppearance);
		}
        #endregion StateChangeButtonNormalHotTrackAppearance

        #endregion Appearance Properties

        #region Non-Public Properties

		#region AppearancesManager

        /// <summary>
        /// The manager is created lazily. Any get, set, Has or ShouldSerialize call on an
        /// appearance allocates it, even when nothing is set.
        /// </summary>
        private AppearancesManager AppearancesManager
		{
			get
			{
				if (this.appearancesManager == null)
					CreateAppearancesManager();

                // The appearances collection is re-pointed at the current panel's collection on
                // every access. This way a settings object that has moved to another panel, or
                // whose tile was re-parented, resolves appearances against the current panel. When
                // no panel can be found, the previously assigned collection is kept as is.
                UltraTilePanel panel = this.TilePanel;
                if (panel != null)
                {
                    this.appearancesManager.Appearances = panel.Appearances;
                }
				return this.appearancesManager;
			}
		}
        #endregion AppearancesManager

        #region AppearancesManagerPropIds

        /// <summary>
        /// This array is handed to the AppearancesManager when it is created. Entry N must be the
        /// property id for AppearanceIds member N, because OnSubObjectPropChanged casts the
        /// reported PropId back to TilePanelPropertyIds. A new appearance needs an entry here and a
        /// member in AppearanceIds, at the same position in both.
        /// </summary>
        private static Enum[] AppearancesManagerPropIds
		{
			get
			{
				// A new array is built on every read. It is only read once per manager creation,
				// so callers never share or mutate one instance.
				return new Enum[]
				{
					TilePanelPropertyIds.Appearance,
                    TilePanelPropertyIds.CloseButtonAppearance,
                    TilePanelPropertyIds.CloseButtonHotTrackAppearance,
                    TilePanelPropertyIds.HeaderAppearance,
					TilePanelPropertyIds.StateChangeButtonLargeAppearance,
					TilePanelPropertyIds.StateChangeButtonLargeHotTrackAppearance,
					TilePanelPropertyIds.StateChangeButtonNormalAppearance,
					TilePanelPropertyIds.StateChangeButtonNormalHotTrackAppearance,
                };
			}
		}
        #endregion AppearancesManagerPropIds

        #region TilePanel

        /// <summary>
        /// The owner is either an UltraTilePanel, used directly, or an UltraTile, whose Owner is
        /// used. Any other owner, including null, yields null. Callers must treat a null panel as a
        /// normal state, for example before Initialize is called or after deserialization.
        /// </summary>
        private UltraTilePanel TilePanel
        {
            get
            {
                UltraTilePanel tilePanel = this.owner as UltraTilePanel;
                if (tilePanel != null)
                {
                    // A panel owner takes priority. The UltraTile check is reached only when the
                    // owner is not a panel.
                    return tilePanel;
                }
                 
                UltraTile tile = this.owner as UltraTile;
                if (tile != null)
                {
                    // A tile not yet placed on a panel may return null here, and the manager
                    // getter handles that case.
                    return tile.Owner;
                }
                return null;
            }
        }
        #endregion TilePanel

        #region TouchMetricsEnabled

        /// <summary>
        /// Plain state with no change notification. It is not written by GetObjectData, not
        /// restored on deserialization, and not cleared by Reset, so it always starts false on a
        /// new or deserialized instance.
        /// </summary>
        internal bool TouchMetricsEnabled { get; set; }

        #endregion TouchMetricsEnabled

        #endregion Non-Public Properties
    }
}
