using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Settings class for the RibbonGroup.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable]
    public class RibbonGroupSettings : SettingsBase, ISerializable, IDeserializationCallback
    {
        #region Member Variables

        private DefaultableBoolean canCollapse = DefaultableBoolean.Default;
        private AppearancesManager appearances = null;
        #endregion // Member Variables

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RibbonGroupSettings"/> class.
        /// </summary>
        /// <param name="owner">The owner of the settings class.</param>
        internal RibbonGroupSettings(object owner)
            :
            base(owner)
        {
        }

        #endregion //Constructor

        #region Serialization Constructor and GetObjectData

        /// <summary>
        /// Used for deserializing an instance of <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroupSettings"/>.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        protected RibbonGroupSettings( SerializationInfo info, StreamingContext context ) 
            : base(info, context)
        {
            // Only the entries present are read, since GetObjectData writes only non-default
            // values; missing entries keep their field defaults.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;

                switch (entry.Name)
                {
                    case ("Appearances"):
                        this.appearances = (AppearancesManager)Utils.DeserializeProperty(entry, typeof(AppearancesManager), this.appearances);
                        break;
                    case ("CanCollapse"):
                        this.canCollapse = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.canCollapse);
                        break;
                }
            }
        }
		
		#endregion // Serialization Constructor and GetObjectData

        #region Props

        /// <summary>
        /// Created on first access, so reading any appearance property allocates the manager.
        /// </summary>
        private AppearancesManager AppearanceManager
        {
            get
            {
                if (this.appearances == null)
                    this.CreateAppearancesManager();

                return this.appearances;
            }
        }

        #endregion //Props

        #region Private Vars
        /// <summary>
        /// The order of these ids must match the AppearanceIds enum, because the manager is indexed
        /// by the cast enum value.
        /// </summary>
        private static Enum[] AppearanceManagerPropIds
        {
            get
            {
                return new Enum[] {
									PropertyIds.CaptionAppearance,
									PropertyIds.CollapsedAppearance,
									PropertyIds.HotTrackGroupAppearance,
									PropertyIds.HotTrackCaptionAppearance,
									PropertyIds.HotTrackCollapsedAppearance,
									PropertyIds.PressedCollapsedAppearance};
            }
        }
        #endregion // Private Vars

        #region Category - Behavior

        #region CanCollapse

        /// <summary>
        /// Returns or sets a value that determines if the group can be collapsed when the containing
        /// tab is showing.
        /// </summary>
        /// <remarks>
        /// <p class="body">When a group is collapsed ribbon group it is represented by a button that contains its caption.
        /// When the user clicks it showns a popup containing its tools.</p>
        /// <p class="body">In addition to allowing the group to be collapsed the developer must
        /// set the <see cref="RibbonTab.RolledUp"/> property to <b>True</b> on one or more tabs.</p>
        /// <p class="body">The <see cref="RibbonGroup.Collapsed"/> property can be used to determine
        /// or change if the group is currently collapsed and the <see cref="RibbonGroup.CanCollapse"/>
        ///  can be used to determine if the group can be collapsed at runtime.</p>
        /// </remarks>
        /// <seealso cref="RibbonTab.RolledUp"/>
        /// <seealso cref="RibbonGroup.CanCollapse"/>
        /// <seealso cref="RibbonGroup.Collapsed"/>
        [LocalizedDescription("LD_RibbonGroupSettings_P_CanCollapse")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean CanCollapse
        {
            get
            {
                return this.canCollapse;
            }
            set
            {
                // Assigning the same value does nothing, with no modification check and no change
                // notification.
                if (value != this.canCollapse)
                {
                    // The modification check runs before the field is assigned, so a rejected
                    // change leaves the value untouched.
                    this.VerifyCanBeModified();

                    this.canCollapse = value;
                    this.NotifyPropChange(PropertyIds.CanCollapse);
                }
            }
        }

        #endregion //CanCollapse	
    
        #endregion // Category - Behavior

        #region Category - Appearance

        #region CaptionAppearance

        /// <summary>
        /// Determines the appearance of the <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/> caption.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the <b>Appearance</b> properties used by the <b>RibbonGroup</b> caption.</p>
        /// <p class="body">The <b>RibbonGroup</b> caption displays the specified text and can also display an image
        /// associated with the <b>RibbonGroup</b>.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RibbonGroupSettings_P_CaptionAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CaptionAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.Caption);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.Caption, value);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CaptionAppearance"/> property has been set. If it returns false then the
        /// tools property is getting its settings from value set on <see cref="UltraWinToolbars.ToolbarsManager.Appearances"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Effectively, returns if the <see cref="CaptionAppearance"/> should be serialized.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasCaptionAppearance
        {
            get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.Caption); }
        }

        /// <summary>
        /// Determines if the <see cref="CaptionAppearance"/> should be serialized. 
        /// </summary>
        protected bool ShouldSerializeCaptionAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.Caption);
        }

        /// <summary>
        /// Resets the appearance to its default values
        /// </summary>
        public void ResetCaptionAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.Caption);
        }

        #endregion // CaptionAppearance

        #region CollapsedAppearance

        /// <summary>
        /// Determines the appearance of the <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/> when it's collapsed.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the <b>Appearance</b> properties used by the <b>RibbonGroup</b> when it is collapsed.</p>
        /// <p class="body">The <b>RibbonGroup</b> caption displays the specified text and can also display an image
        /// associated with the <b>RibbonGroup</b>.</p>
        /// <p class="body">To obtain the appearance when the groups is hottracked use the <see cref="HotTrackCollapsedAppearance"/> property.</p>
        /// </remarks>
        /// <see cref="HotTrackCollapsedAppearance"/>
        /// <seealso cref="PressedCollapsedAppearance"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RibbonGroupSettings_P_CollapsedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase CollapsedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.Collapsed);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.Collapsed, value);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="CollapsedAppearance"/> property has been set. If it returns false then the
        /// tools property is getting its settings from value set on <see cref="UltraWinToolbars.ToolbarsManager.Appearances"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Effectively, returns if the <see cref="CollapsedAppearance"/> should be serialized.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasCollapsedAppearance
        {
            get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.Collapsed); }
        }

        /// <summary>
        /// Determines if the <see cref="CollapsedAppearance"/> should be serialized. 
        /// </summary>
        protected bool ShouldSerializeCollapsedAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.Collapsed);
        }

        /// <summary>
        /// Resets the appearance to its default values
        /// </summary>
        public void ResetCollapsedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.Collapsed);
        }

        #endregion // CollapsedAppearance

        #region HotTrackGroupAppearance

        /// <summary>
        /// Determines the appearance of the entire RibbonGroup element when the mouse is positioned over it.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the <b>Appearance</b> properties used by the <b>RibbonGroup</b> when the mouse is positioned over
        /// it. It applies to the background of the entire group including the tools.</p>
        /// <p class="body">The <b>HotTrackGroupAppearance</b> determines the appearance used for the entire RibbonGroup element when the mouse is
        /// positioned over it. Note: if this appearance resolves to an opaque background  an opaque background will be
        /// drawn for the entire RibbonGroup element when the mouse is over it.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RibbonGroupSettings_P_HotTrackGroupAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HotTrackGroupAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.HotTrackGroup);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.HotTrackGroup, value);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="HotTrackGroupAppearance"/> property has been set. If it returns false then the
        /// tools property is getting its settings from value set on <see cref="UltraWinToolbars.ToolbarsManager.Appearances"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Effectively, returns if the <see cref="HotTrackGroupAppearance"/> should be serialized.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasHotTrackGroupAppearance
        {
            get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.HotTrackGroup); }
        }

        /// <summary>
        /// Determines if the <see cref="HotTrackGroupAppearance"/> should be serialized. 
        /// </summary>
        protected bool ShouldSerializeHotTrackGroupAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.HotTrackGroup);
        }

        /// <summary>
        /// Resets the appearance to its default values
        /// </summary>
        public void ResetHotTrackGroupAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.HotTrackGroup);
        }

        #endregion // HotTrackGroupAppearance

        #region HotTrackCaptionAppearance

        /// <summary>
        /// Determines the appearance of the RibbonGroup's text and image caption when the mouse is positioned over the caption area.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the <b>Appearance</b> properties used by the <b>RibbonGroup</b> caption when it is selected. The
        /// <b>RibbonGroup</b> caption displays the specified text and can also display an image associated with the
        /// <b>RibbonGroup</b>.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RibbonGroupSettings_P_HotTrackCaptionAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HotTrackCaptionAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.HotTrackCaption);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.HotTrackCaption, value);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="HotTrackCaptionAppearance"/> property has been set. If it returns false then the
        /// tools property is getting its settings from value set on <see cref="UltraWinToolbars.ToolbarsManager.Appearances"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Effectively, returns if the <see cref="HotTrackCaptionAppearance"/> should be serialized.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasHotTrackCaptionAppearance
        {
            get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.HotTrackCaption); }
        }

        /// <summary>
        /// Determines if the <see cref="HotTrackCaptionAppearance"/> should be serialized. 
        /// </summary>
        protected bool ShouldSerializeHotTrackCaptionAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.HotTrackCaption);
        }

        /// <summary>
        /// Resets the appearance to its default values
        /// </summary>
        public void ResetHotTrackCaptionAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.HotTrackCaption);
        }

        #endregion // HotTrackCaptionAppearance

        #region HotTrackCollapsedAppearance

        /// <summary>
        /// Determines the appearance of the <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/> when it's collapsed and has focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the <b>Appearance</b> properties used by the <b>RibbonGroup</b> when it is collapsed
        /// and the mouse is over it.</p>
        /// <p class="body">The <b>RibbonGroup</b> caption displays the specified text and can also display an image
        /// associated with the <b>RibbonGroup</b>.</p>
        /// <p class="body">To obtain the appearance when the groups is not hottracked and is not pressed use the <see cref="CollapsedAppearance"/> property.</p>
        /// <p class="body">To obtain the appearance when the groups is pressed use the <see cref="PressedCollapsedAppearance"/> property.</p>
        /// </remarks>
        /// <seealso cref="CollapsedAppearance"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RibbonGroupSettings_P_HotTrackCollapsedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HotTrackCollapsedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.HotTrackCollapsed);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.HotTrackCollapsed, value);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="HotTrackCollapsedAppearance"/> property has been set. If it returns false then the
        /// tools property is getting its settings from value set on <see cref="UltraWinToolbars.ToolbarsManager.Appearances"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Effectively, returns if the <see cref="HotTrackCollapsedAppearance"/> should be serialized.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasHotTrackCollapsedAppearance
        {
            get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.HotTrackCollapsed); }
        }

        /// <summary>
        /// Determines if the <see cref="HotTrackCollapsedAppearance"/> should be serialized. 
        /// </summary>
        protected bool ShouldSerializeHotTrackCollapsedAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.HotTrackCollapsed);
        }

        /// <summary>
        /// Resets the appearance to its default values
        /// </summary>
        public void ResetHotTrackCollapsedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.HotTrackCollapsed);
        }

        #endregion // HotTrackCollapsedAppearance

        #region PressedCollapsedAppearance

        /// <summary>
        /// Determines the appearance of the <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroup"/> when it's collapsed and has focus.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the <b>Appearance</b> properties used by the <b>RibbonGroup</b> when it is collapsed and pressed.</p>
        /// <p class="body">The <b>RibbonGroup</b> caption displays the specified text and can also display an image
        /// associated with the <b>RibbonGroup</b>.</p>
        /// <p class="body">To obtain the appearance when the groups is not hottracked and is not pressed use the <see cref="CollapsedAppearance"/> property.</p>
        /// <p class="body">To obtain the appearance when the groups is hottracked use the <see cref="HotTrackCollapsedAppearance"/> property.</p>
        /// </remarks>
        /// <seealso cref="CollapsedAppearance"/>
        /// <seealso cref="HotTrackCollapsedAppearance"/>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_RibbonGroupSettings_P_PressedCollapsedAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase PressedCollapsedAppearance
        {
            get
            {
                return this.AppearanceManager.GetAppearance((int)AppearanceIds.PressedCollapsed);
            }
            set
            {
                this.AppearanceManager.SetAppearance((int)AppearanceIds.PressedCollapsed, value);
            }
        }

        /// <summary>
        /// Returns true if the <see cref="PressedCollapsedAppearance"/> property has been set. If it returns false then the
        /// tools property is getting its settings from value set on <see cref="UltraWinToolbars.ToolbarsManager.Appearances"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">Effectively, returns if the <see cref="PressedCollapsedAppearance"/> should be serialized.</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasPressedCollapsedAppearance
        {
            get { return this.AppearanceManager.HasAppearance((int)AppearanceIds.PressedCollapsed); }
        }

        /// <summary>
        /// Determines if the <see cref="PressedCollapsedAppearance"/> should be serialized. 
        /// </summary>
        protected bool ShouldSerializePressedCollapsedAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance((int)AppearanceIds.PressedCollapsed);
        }

        /// <summary>
        /// Resets the appearance to its default values
        /// </summary>
        public void ResetPressedCollapsedAppearance()
        {
            this.AppearanceManager.ResetAppearance((int)AppearanceIds.PressedCollapsed);
        }

        #endregion // PressedCollapsedAppearance

        #endregion // Category - Appearance

        #region SettingsBase Overrides

 
        #region UseLargeImages

		/// <summary>
		/// This property has no influence on the groups. The corresponding property is actually 
		/// on the <see cref="Infragistics.Win.UltraWinToolbars.RibbonTabSettings"/> object.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.RibbonTabSettings.UseLargeImages"/>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new DefaultableBoolean UseLargeImages
        {
            get
            {
                return base.UseLargeImages;
            }
            set
            {
                base.UseLargeImages = value;
            }
        }

        // This is done to workaround the db bug with delegating methods. If this method is not defined on the class
        // then the CR generates this method on the designer.
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected new bool ShouldSerializeUseLargeImages()
        {
            return base.ShouldSerializeUseLargeImages();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetUseLargeImages()
        {
            base.UseLargeImages = DefaultableBoolean.Default;
        }

        #endregion //UseLargeImages

        #region ToolDisplayStyle

		/// <summary>
		/// Determines how the tools in this instance display their images and their text when 
		/// they are invoked by the user.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property controls how the <see cref="Infragistics.Win.UltraWinToolbars.Tool"/> instance 
		/// in this tools collection will display their caption and images when they 
		/// are invoked by the user; i.e., clicked on in menus or toolbars.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.ToolDisplayStyle"/>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new ToolDisplayStyle ToolDisplayStyle
        {
            get
            {
                return base.ToolDisplayStyle;
            }
            set
            {
                base.ToolDisplayStyle = value;
            }
        }

        // This is done to workaround the db bug with delegating methods. If this method is not defined on the class
        // then the CR generates this method on the designer.
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected new bool ShouldSerializeToolDisplayStyle()
        {
            return base.ShouldSerializeToolDisplayStyle();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetToolDisplayStyle()
        {
            base.ToolDisplayStyle = ToolDisplayStyle.Default;
        }

        #endregion //ToolDisplayStyle


        #endregion // SettingsBase Overrides              

        #region Methods

        /// <summary>
        /// Creates the appearances manager.
        /// </summary>
        private void CreateAppearancesManager()
        {
            Enum[] ids = RibbonGroupSettings.AppearanceManagerPropIds;

            this.appearances = new AppearancesManager(ids);

            // The handler is attached here and detached in OnDispose. Deserialized managers are
            // hooked up separately in OnDeserialization.
            this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Without a ToolbarsManager the appearances are not linked to the shared collection;
            // Initialize links them later.
            if (this.ToolbarsManager != null)
                this.appearances.Appearances = this.ToolbarsManager.Appearances;

        }

        internal void MergeAppearance(RibbonGroupSettings.AppearanceIds appearanceId, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.AppearanceManager.MergeAppearance((int)appearanceId, ref appearance, ref requestedProps);
        }


        /// <summary>
        /// OnDeserialization.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        protected virtual void OnDeserialization(object sender)
        {
        }
		
		#endregion // Methods

        #region Base Overrides (GetObjectData, Initialize, Clone, InitializeFrom, OnDispose,
        //                        OnSubObjectPropChanged, Reset, ShouldSerialize)

        /// <summary>
        /// Used for serializing an instance of <see cref="Infragistics.Win.UltraWinToolbars.RibbonGroupSettings"/>.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Serialization context.</param>
        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The manager is not created here just to serialize it. A manager that has never been
            // created writes nothing.
            if (this.appearances != null && this.appearances.ShouldSerialize())
                Utils.SerializeProperty(info, "Appearances", this.appearances);

            if (canCollapse != DefaultableBoolean.Default)
                Utils.SerializeProperty(info, "CanCollapse", canCollapse);

            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Called after the object has been added to the settings collection.
        /// </summary>
        /// <param name="owner">Owner of the object.</param>
        protected internal override void Initialize(object owner)
        {
            base.Initialize(owner);

            // Links a manager created before this object had an owner to the owner's shared
            // appearances.
            if (this.appearances != null && this.ToolbarsManager != null)
                this.appearances.Appearances = this.ToolbarsManager.Appearances;
        }

        /// <summary>
        /// Clones the current settings instance.
        /// </summary>
        /// <param name="newOwner">Owner of the newly created instance.</param>
        /// <returns>A cloned instance.</returns>
        internal override SettingsBase Clone(object newOwner)
        {
             // The clone starts empty and copies only the values that are set, through
             // InitializeFrom.
             RibbonGroupSettings newSettings = new RibbonGroupSettings(newOwner);
             newSettings.InitializeFrom(this);

            return newSettings;
        }

        /// <summary>
        /// Copies the settings from the specified object over to the current object instance.
        /// </summary>
        /// <param name="settings">Source object to initialize from.</param>
        internal override void InitializeFrom(SettingsBase settings)
        {
            base.InitializeFrom(settings);

            RibbonGroupSettings srcSettings = settings as RibbonGroupSettings;
            if (srcSettings == null)
                return;

            // A Default source value leaves the target's current value in place rather than
            // resetting it, so this acts as a merge and not a full copy.
            if (srcSettings.canCollapse != DefaultableBoolean.Default)
                this.canCollapse = srcSettings.canCollapse;

            // Appearances are cloned so the two settings objects never share one appearance
            // instance.
            if (srcSettings.ShouldSerializeCaptionAppearance())
                this.CaptionAppearance = (AppearanceBase)srcSettings.CaptionAppearance.Clone();

            if (srcSettings.ShouldSerializeCollapsedAppearance())
                this.CollapsedAppearance = (AppearanceBase)srcSettings.CollapsedAppearance.Clone();

            if (srcSettings.ShouldSerializeHotTrackGroupAppearance())
                this.HotTrackGroupAppearance = (AppearanceBase)srcSettings.HotTrackGroupAppearance.Clone();

            if (srcSettings.ShouldSerializeHotTrackCaptionAppearance())
                this.HotTrackCaptionAppearance = (AppearanceBase)srcSettings.HotTrackCaptionAppearance.Clone();

            if (srcSettings.ShouldSerializeHotTrackCollapsedAppearance())
                this.HotTrackCollapsedAppearance = (AppearanceBase)srcSettings.HotTrackCollapsedAppearance.Clone();

            if (srcSettings.ShouldSerializePressedCollapsedAppearance())
                this.PressedCollapsedAppearance = (AppearanceBase)srcSettings.PressedCollapsedAppearance.Clone();
        }

        /// <summary>
        /// Called when the object is being disposed.
        /// </summary>
        protected override void OnDispose()
        {
            if (appearances != null)
            {
                this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.appearances.Dispose();
            }

            // Make sure to call the base class implementation.
            base.OnDispose();
        }

        /// <summary>
        /// Called when a sub object has notified its property owner that it has changed.
        /// </summary>
        /// <param name="propChange">Change description class.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes coming from the appearances manager are re-raised under their own property
            // id. All other sources go to the base class.
            if (propChange.Source == this.appearances)
                this.NotifyPropChange(propChange.PropId, propChange.Trigger);
            else
                base.OnSubObjectPropChanged(propChange);
        }

        /// <summary>
        /// Resets <b>all</b> settings properties to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            if (this.appearances != null)
                this.appearances.Reset();

            // The value is reset through the property setter, so it goes through the same
            // modification check and change notification as a normal assignment.
            this.CanCollapse = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Whether any of the properties has been modified.
        /// </summary>
        protected internal override bool ShouldSerialize()
        {
            // The appearances manager is not created here; a missing manager counts as unmodified.
            return base.ShouldSerialize()

                || (this.appearances != null && this.appearances.ShouldSerialize())

                || this.canCollapse != DefaultableBoolean.Default;
		}
		
		#endregion // Base Overrides (GetObjectData, Initialize, Clone, InitializeFrom, OnDispose,
        //                              OnSubObjectPropChanged, Reset, ShouldSerialize)

        #region IDeserializationCallback Members

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.appearances != null)
            {
                // A deserialized manager is created without the event hookup in
                // CreateAppearancesManager, so the handler and ids are attached here.
                this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                this.appearances.Initialize(null, AppearanceManagerPropIds);
            }
            
            this.OnDeserialization(sender);
        }

        #endregion

        #region ISerializable Members

        [SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion

        #region AppearanceIds Enum
        /// <summary>
        /// The order of these values must match AppearanceManagerPropIds, because each one is cast
        /// to int and used as an index into the manager.
        /// </summary>
        internal enum AppearanceIds
        {
            Caption,
            Collapsed,
            HotTrackGroup,
            HotTrackCaption,
            HotTrackCollapsed,
            PressedCollapsed
        } 
        #endregion // AppearanceIds Enum    
    }
}
