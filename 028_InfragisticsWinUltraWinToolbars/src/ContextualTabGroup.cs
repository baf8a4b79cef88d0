using System;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Globalization;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.Misc;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using Infragistics.Win.AppStyling;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Represents a group of tabs in the Ribbon.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ContextualTabGroup.ContextualTabGroupConverter))]
	public class ContextualTabGroup : KeyedSubObjectBase, ISerializable, IDeserializationCallback, IProvideUIAutomation
    {
        #region Private Variables

        // default values
        private const string DefaultCaption = null;
        private const bool DefaultVisible = true;

        // properties
        private string caption;
        private RibbonGroupSettings groupSettings;
        private ContextualTabsCollection tabs;
        private RibbonTabSettings tabSettings;
        private AppearanceHolder captionAppearanceHolder;
        private int index;
        private ContextualTabGroupAccessibleObject contextualTabGroupAccessibilityObject;
        private bool inherited;
        private bool isMdiMergeContextualTabGroup;
        private ContextualTabGroup underlyingContextualTabGroup;
        internal const string MDI_MERGE_CONTEXTUALTABGROUP_PREFIX_KEY = "_mdichild.merge.contextualtabgroup.key_";
        private SubObjectPropChangeEventHandler underlyingContextualTabGroupPropChangedHandler;
        internal const int CONTEXTUALTABGROUP_WIDTH_ADJUSTMENT = 10;

        private ContextualTabGroupUiaProviderStub uiaProviderStub;

        private bool visible = true;

        #endregion Private Variables

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="ContextualTabGroup"/> instance.
        /// </summary>
        /// <param name="key">The key to be used as the group's <see cref="KeyedSubObjectBase.Key"/> value.</param>
        public ContextualTabGroup(string key) : this(key, key) { }

        /// <summary>
        /// Initializes a new <see cref="ContextualTabGroup"/> instance. 
        /// </summary>
        /// <param name="key">The key to be used as the group's <see cref="KeyedSubObjectBase.Key"/> value.</param>
		/// <param name="caption">The text to be displayed in the group's caption.</param>
        public ContextualTabGroup(string key, string caption)
		    : base(key)
        {
            // The caption may be null; the key-only constructor passes the key as the caption.
            this.caption = caption;
        }

		/// <summary>
		/// Constructor required by the <see cref="ISerializable">ISerializable interface</see>.
		/// </summary>
		protected ContextualTabGroup(SerializationInfo info, StreamingContext context)
		{
			// Only entries with a known name are read; unknown names are ignored. Fields with no
			// entry keep their field initializers, so visible stays true when no "Visible" entry
			// exists. Event hooks are attached later, in the deserialization callback.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
                    case "Caption": this.caption = (string)Utils.DeserializeProperty(entry, typeof(string), this.caption); break;
                    case "CaptionAppearance": this.captionAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.captionAppearanceHolder); break;
                    case "GroupSettings": this.groupSettings = (RibbonGroupSettings)Utils.DeserializeProperty(entry, typeof(RibbonGroupSettings), this.groupSettings); break;
                    case "TabSettings": this.tabSettings = (RibbonTabSettings)Utils.DeserializeProperty(entry, typeof(RibbonTabSettings), this.tabSettings); break;
                    case "Visible": this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible); break;
                    case "Key": this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), this.Key); break;
                    case "IsMdiMergeContextualTabGroup": this.isMdiMergeContextualTabGroup = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.isMdiMergeContextualTabGroup); break;
                    case "Tag": this.DeserializeTag(entry); break;
				}
			}
		}

        /// <summary>
        /// Constructor only for MDI merging.
        /// </summary>
        internal ContextualTabGroup(string key, string caption, bool isMdiMergeContextualTabGroup)
            : this(key, caption)
        {
            // This is the only constructor that sets the merge flag, apart from deserialization.
            // IsHiddenByMdiMerge relies on this flag to hide the group while it has no underlying
            // child.
            this.isMdiMergeContextualTabGroup = isMdiMergeContextualTabGroup;
        }

        #endregion Constructors

        #region Public Properties

        #region Caption

        /// <summary>
        /// Returns or sets the caption displayed by the group.
        /// </summary>
        [LocalizedDescription("LD_ContextualTabGroup_P_Caption")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(ContextualTabGroup.DefaultCaption)]
        [Localizable(true)]
        public string Caption
        {
            get { return this.caption; }
            set
            {
                // Assigning the current value does nothing, so no modification check runs and no
                // notification is raised.
                if (value != this.caption)
                {
                    this.VerifyCanBeModified();
                    this.caption = value;

                    this.NotifyPropChange(PropertyIds.Caption);
                }
            }
        }

        #endregion Caption

        #region CaptionAppearance

        /// <summary>
        /// Returns or sets the appearance associated with the caption area of the group.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ContextualTabGroup_P_CaptionAppearance")]
        public AppearanceBase CaptionAppearance
        {
            get
            {
                // Reading the appearance creates the holder on demand, which from then on makes
                // HasCaptionAppearance depend on the holder's content. Each read also re-points
                // the holder at the manager's appearance collection, because the group may have
                // moved to another manager since it was last read.
                if (this.captionAppearanceHolder == null)
                    this.CreateAppearanceHolder(ref this.captionAppearanceHolder);

                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.captionAppearanceHolder, this.ToolbarsManager);
                return this.captionAppearanceHolder.Appearance;
            }
            set
            {
                // The collection is set after assigning the appearance, so a newly created holder
                // is linked too. The notification is raised even when the holder decided the value
                // was unchanged.
                this.SetAppearanceHolder(ref this.captionAppearanceHolder, value);
                ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.captionAppearanceHolder, this.ToolbarsManager);

                this.NotifyPropChange(PropertyIds.CaptionAppearance);
            }
        }

        /// <summary>
        /// Indicates whether the object has a <see cref="CaptionAppearance"/> associated with it.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasCaptionAppearance { get { return this.captionAppearanceHolder != null && this.captionAppearanceHolder.HasAppearance; } }

        /// <summary>
        /// Returns a boolean value indicating whether the <see cref="CaptionAppearance"/> should be persisted. (Used by the designer).
        /// </summary>
        protected bool ShouldSerializeCaptionAppearance() { return this.captionAppearanceHolder != null && this.captionAppearanceHolder.ShouldSerialize(); }

        /// <summary>
        /// Resets the <see cref="CaptionAppearance"/> back to its default state.
        /// </summary>
        public void ResetCaptionAppearance()
        {
            // Does nothing, and raises no notification, when no appearance was ever set.
            if (this.HasCaptionAppearance)
            {
                this.captionAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.CaptionAppearance);
            }
        }

        #endregion CaptionAppearance

        #region GroupSettings

        /// <summary>
        /// Returns an object that provides access to behavior settings for the group objects.
        /// </summary>
        /// <value>An instance of the <see cref="RibbonGroupSettings"/> object. The default is null.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_ContextualTabGroup_P_GroupSettings")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonGroupSettings GroupSettings
        {
            get
            {
                // The settings object is created lazily and hooked so that its changes bubble up
                // through OnSubObjectPropChanged. HasGroupSettings reports whether this getter has
                // ever run.
                if (this.groupSettings == null)
                {
                    this.groupSettings = new RibbonGroupSettings(this);
                    this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.groupSettings;
            }
        }


        /// <summary>
        /// Indicates whether the object has a <see cref="GroupSettings"/> associated with it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasGroupSettings { get { return this.groupSettings != null; } }

        /// <summary>
        /// Returns a boolean value indicating whether the <see cref="GroupSettings"/> should be persisted. (Used by the designer).
        /// </summary>
        public bool ShouldSerializeGroupSettings()
        {
            // Settings borrowed from an underlying merge child are owned by that child. The Owner
            // check keeps them from being persisted as this group's own settings.
            return this.groupSettings != null && this.groupSettings.Owner == this && this.groupSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="GroupSettings"/> back to its default state.
        /// </summary>
        public void ResetGroupSettings()
        {
            if (this.groupSettings != null)
                this.groupSettings.Reset();
        }

        #endregion GroupSettings

        #region ParentCollection

        /// <summary>
        /// Returns the <see cref="ContextualTabGroupCollection"/> that contains this tab group. (Read-Only)
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// The following code demonstrates getting a collection for one tab group using its ParentCollection property and setting the ContextualTabGroup visibility for all contextual tab groups. (Setting visible to false for all tab groups makes the entire ContextualTabGroup invisible).
        /// </para>
        /// <para class="body">
        /// <b>C# Code Sample:</b>
        /// <code>
        /// //Assign specific properties of one group to several groups using the ParentCollection property to get the collection
        /// this.ultraRibbon1.Tabs[this.ultraRibbon1.Tabs.Count - 1].ContextualTabGroup.ParentCollection.Visible = false;
        /// </code>
        /// </para>
        /// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContextualTabGroupCollection ParentCollection
        {
            get { return (ContextualTabGroupCollection)this.PrimaryCollection; }
        }

        #endregion ParentCollection

        #region Ribbon

        /// <summary>
        /// Returns the UltraRibbon instance that the ContextualTabGroup is associated with. (Read-Only)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Ribbon Ribbon
        {
            get
            {
                if (this.ParentCollection != null)
                    return this.ParentCollection.Ribbon;

                return null;
            }
        }

        #endregion Ribbon

        #region Tabs

        /// <summary>
        /// A collection of <see cref="RibbonTab"/> objects in this group
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContextualTabsCollection Tabs
        {
            get
            {
                // The collection is created lazily and hooked for change notification. Reading
                // Tabs never returns null.
                if (this.tabs == null)
                {
                    this.tabs = new ContextualTabsCollection(this);
                    this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.tabs;
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the <see cref="Tabs"/> collection should be persisted. (Used by the Designer.)
        /// </summary>
        public bool ShouldSerializeTabs() { return this.tabs != null && this.tabs.Count > 0; }

        /// <summary>
        /// Resets the <see cref="Tabs"/> collection back to its default state.
        /// </summary>
        public void ResetTabs()
        {
            if (this.tabs != null)
                this.tabs.Clear();
        }
        #endregion Tabs

        #region TabSettings

        /// <summary>
        /// Returns an object that provides access to behavior settings for the tab objects.
        /// </summary>
        /// <value>An instance of the <see cref="RibbonTabSettings"/> object. The default is null.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_ContextualTabGroup_P_TabSettings")]
        [LocalizedCategory("LC_Behavior")]
        public RibbonTabSettings TabSettings
        {
            get
            {
                if (this.tabSettings == null)
                {
                    this.tabSettings = new RibbonTabSettings(this);
                    this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.tabSettings;
            }
        }

        /// <summary>
        /// Indicates whether the object has a <see cref="TabSettings"/> associated with it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasTabSettings { get { return this.tabSettings != null; } }

        /// <summary>
        /// Returns a boolean value indicating whether the <see cref="TabSettings"/> should be persisted. (Used by the designer).
        /// </summary>
        public bool ShouldSerializeTabSettings()
        {
            return this.tabSettings != null && this.tabSettings.Owner == this && this.tabSettings.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="TabSettings"/> back to its default state.
        /// </summary>
        public void ResetTabSettings()
        {
            if (this.tabSettings != null)
                this.tabSettings.Reset();
        }

        #endregion TabSettings

        #region UIElement

        /// <summary>
        /// Returns the ContextualTabGroupCaptionUIElement that represents the cpation of the ContextualTabGroup.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal UIElement UIElement
        {
            get
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
                if (toolbarsManager == null)
                    return null;

                return toolbarsManager.GetUIElement(typeof(ContextualTabGroupCaptionUIElement), this);
            }
        }

        #endregion UIElement

        #region UnderlyingContextualTabGroup

        /// <summary>
        /// Returns property setting values from the "real" tab group on this MDI child's instance.  This property can be set only internally if this tab group is an MDI merge tab group (IsMdiMergeContextualTabGroup returns true); calling 
        /// it externally will have no effect.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ContextualTabGroup UnderlyingContextualTabGroup
        {
            get
            {
                return this.underlyingContextualTabGroup;
            }
        }

        #endregion UnderlyingContextualTabGroup

        #region Visible

        /// <summary>
        /// Indicates whether the tab group is visible.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// By setting this property to false, the tab group caption will not display.  The control also
        /// has a <see cref="RibbonTabSettings.HideAllTabsWhenContextualTabGroupHidden"/> property to allow for the top contextual tab group behavior when multiple contextual tab groups exist.
        /// </para>
        /// <para class="body">
        /// The following code demonstrates hiding and showing a contextual tab gruop.
        /// </para>
        /// <para class="body">
        /// <b>C# Code Sample:</b>
        /// <code>
        /// //Toggle visibility of the second tab group
        /// this.ultraRibbon1.ContextualTabGroups[1].Visible = !(this.ultraRibbon1.ContextualTabGroups[1].Visible);
        /// </code>
        /// </para>
        /// </remarks>
        /// <seealso cref="RibbonTabSettings.HideAllTabsWhenContextualTabGroupHidden"/>
        /// <seealso cref="VisibleResolved"/>
        [LocalizedDescription("LD_ContextualTabGroup_P_Visible")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(DefaultVisible)]
        public bool Visible
        {
            get
            {
                return this.visible;
            }
            set
            {
                if (value != this.visible)
                {
                    this.VerifyCanBeModified();
                    this.visible = value;
                    this.NotifyPropChange(PropertyIds.Visible);
                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether the group is visible or not.
        /// </summary>
        /// <seealso cref="IsVisible"/>
        /// <seealso cref="Visible"/>
        internal bool VisibleResolved { get { return this.IsVisible(true); } }

        #endregion Visible

        #endregion Public Properties

        #region Internal Properties

        #region CanBeModified

        /// <summary>
        /// Returns a boolean value indicating whether the contextual tab groups can be modified.
        /// </summary>
        internal bool CanBeModified { get { return this.inherited == false || this.ToolbarsManager == null || !this.ToolbarsManager.IsDesignMode; } }

        #endregion CanBeModified

        #region DefaultBackColor

        /// <summary>
        /// Returns the default BackColor of a group based on it's index.
        /// </summary>
        /// <remarks><para class="note"><b>Note:</b> The default color of the tab group is <b>Transparent</b>.</para></remarks>
        internal Color DefaultBackColor
        {
            // Chooses a caption colour by position so that neighbouring groups differ. Office2010
            // and Office2013 cycle through four fixed colours, for example index 5 % 4 = 1 gives
            // the second colour. Every other style cycles through six colour-table entries, for
            // example index 7 % 6 = 1. A group outside a collection has index -1, and in C# -1 % 4
            // and -1 % 6 are -1, which matches no case and falls through to Transparent.
            get
            {
                if (ToolbarsManager != null && ToolbarsManager.StyleResolved == ToolbarStyle.Office2010)
                {
                    switch (this.Index % 4)
                    {
                        case 0:
                            return Color.FromArgb(201, 0, 119);
                        case 1:
                            return Color.FromArgb(252, 233, 20);
                        case 2:
                            return Color.FromArgb(255, 157, 0);
                        case 3:
                            return Color.FromArgb(127, 51, 215);
                    }
                }
                if (ToolbarsManager != null && ToolbarsManager.StyleResolved == ToolbarStyle.Office2013)
                {
                    switch (this.Index % 4)
                    {
                        case 0:
                            return Color.FromArgb(201, 0, 119);
                        case 1:
                            return Color.FromArgb(252, 233, 20);
                        case 2:
                            return Color.FromArgb(255, 157, 0);
                        case 3:
                            return Color.FromArgb(127, 51, 215);
                    }
                }
                // This also applies to Office2010 and Office2013 when no ToolbarsManager is
                // available, because the style checks above require a manager.
                switch (this.Index % 6)
                {
                    case 0:
                        return Infragistics.Win.Office2007ColorTable.Colors.ContextualTabGroupBackColorFirstDefault;
                    case 1:
                        return Infragistics.Win.Office2007ColorTable.Colors.ContextualTabGroupBackColorSecondDefault;
                    case 2:
                        return Infragistics.Win.Office2007ColorTable.Colors.ContextualTabGroupBackColorThirdDefault;
                    case 3:
                        return Infragistics.Win.Office2007ColorTable.Colors.ContextualTabGroupBackColorFourthDefault;
                    case 4:
                        return Infragistics.Win.Office2007ColorTable.Colors.ContextualTabGroupBackColorFifthDefault;
                    case 5:
                        return Infragistics.Win.Office2007ColorTable.Colors.ContextualTabGroupBackColorSixthDefault;
                }

                // Reached only when the index is negative, as the modulo cases cover 0 to 5.
                return Color.Transparent;
            }
        }

        #endregion DefaultBackColor

        #region Index

        /// <summary>
        /// Returns the position of the ContextualTabGroup in the <see cref="ContextualTabGroupCollection"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal int Index
        {
            // Returns the cached position when it still points at this instance. Otherwise it
            // rescans the parent collection, so inserting or removing earlier groups only costs a
            // search on the next read. Example: cached 2, but the collection now holds this group
            // at 1, so collection[2] != this and IndexOf returns 1. Without a parent collection
            // the result is always -1.
            get
            {
                if (this.ParentCollection != null)
                {
                    // The range checks must come before the indexer access to avoid an
                    // out-of-range read when the collection has shrunk.
                    if (this.index < 0 || this.index >= this.ParentCollection.Count || this.ParentCollection[this.index] != this)
                    {
                        this.index = this.ParentCollection.IndexOf(this);
                    }
                }
                else
                {
                    this.index = -1;
                }

                return this.index;
            }
        }

        #endregion Index

        #region Inherited

        /// <summary>
        /// Indicates whether the contextual tab group inherits its values from another contextual tab group.
        /// </summary>
        internal bool Inherited { get { return this.inherited; } set { this.inherited = value; } }

        #endregion Inherited

        #region IsHiddenByMdiMerge

        /// <summary>
        /// True if contextual tab groups is an MDI merge tab group and it has no active MDI child (i.e., underlying tab group).
        /// </summary>
        internal bool IsHiddenByMdiMerge
        {
            get
            {
                // The group is hidden only when it is a merge group without an active underlying
                // child. Ordinary groups are never hidden by this check.
                if (this.isMdiMergeContextualTabGroup &&
                    this.underlyingContextualTabGroup == null)
                    return true;

                return false;
            }
        }

        #endregion IsHiddenByMdiMerge

        #region IsMdiMergeContextualTabGroup

        /// <summary>
        /// True if this instance of Ribbon.ContextualTabGroups class was created to support ActiveMdiChildManager (i.e., underlying)
        /// contextual tab groups when using MDI merging, false otherwise.
        /// </summary>
        internal bool IsMdiMergeContextualTabGroup { get { return this.isMdiMergeContextualTabGroup; } }

        #endregion IsMdiMergeContextualTabGroup

        #region ToolbarsManager

        /// <summary>
        /// Returns the UltraToolbarsManager instance that the tab group is associated with.
        /// </summary>
        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (this.Ribbon == null)
                    return null;

                return this.Ribbon.ToolbarsManager;
            }
        }

        #endregion ToolbarsManager

        #region UIRole

        /// <summary>
        /// Returns the <see cref="StyleUtils.Role.RibbonContextualTabGroupCaption"/>.
        /// </summary>
        internal AppStyling.UIRole UIRole
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManager;
                return manager != null ? StyleUtils.GetRole(manager, StyleUtils.Role.RibbonContextualTabGroupCaption) : null;
            }
        }

        #endregion UIRole

        #region UnderlyingContextualTabGroupPropChangedHandler

        /// <summary>
        /// Handler for collections to underlying toolbars changes.
        /// </summary>
        protected internal SubObjectPropChangeEventHandler UnderlyingContextualTabGroupPropChangedHandler
        {
            get
            {
                // The delegate is cached so that the same instance is used for both adding and
                // removing the subscription on the underlying group.
                if (this.underlyingContextualTabGroupPropChangedHandler == null)
                    this.underlyingContextualTabGroupPropChangedHandler = new SubObjectPropChangeEventHandler(this.OnUnderlyingContextualTabGroupPropChanged);

                return this.underlyingContextualTabGroupPropChangedHandler;
            }
        }

        #endregion UnderlyingContextualTabGroupPropChangedHandler

        #endregion Internal Properties

        #region Public Methods

        /// <summary>
        /// Returns a boolean value indicating if any of the properties on the <see cref="ContextualTabGroup"/> have been set to values other than the defaults.
        /// </summary>
        /// <returns>True if any of the properties on the group have been set to a value other than the default.</returns>
		public bool ShouldSerialize()
		{
            // Key is not part of this check, so a group whose only non-default value is its key
            // reports false here.
            return 
                this.caption != ContextualTabGroup.DefaultCaption ||
                this.ShouldSerializeCaptionAppearance() || 
                this.ShouldSerializeTag() ||
                this.ShouldSerializeGroupSettings() ||
                this.visible != ContextualTabGroup.DefaultVisible ||
                this.ShouldSerializeTabs() ||
                this.ShouldSerializeTabSettings();
		}

        /// <summary>
        /// Resets all properties associated with the group back to their default values.
        /// </summary>
		public void Reset()
		{
            this.Caption = DefaultCaption;
            this.ResetCaptionAppearance();
            this.ResetTag();
            this.ResetGroupSettings();
            this.ResetTabs();
            this.Visible = DefaultVisible;
            this.ResetTabSettings();
        }

        #endregion Public Methods

        #region Internal Methods

        #region CalculateBestWidthForContent

        /// <summary>
        /// Calculates the best width needed for the contextual tab group caption so the caption text will not be clipped.
        /// </summary>
        /// <returns></returns>
        internal int CalculatePreferredWidth()
        {
            // Returns the caption text width in pixels for the resolved font and alignment. When
            // glass is not supported, 5 pixels of right padding are added, for example a 60-pixel
            // caption yields 65. Without a ribbon the result is 0. The container font is passed,
            // or null when there is no ribbon container.
            if (this.Ribbon == null)
                return 0;

            AppearanceData captionAppData = new AppearanceData();
            AppearancePropFlags captionFlags = AppearancePropFlags.FontData |
                                               AppearancePropFlags.TextHAlign |
                                               AppearancePropFlags.TextVAlign |
                                               AppearancePropFlags.Image |
                                               AppearancePropFlags.ImageHAlign |
                                               AppearancePropFlags.ImageVAlign;

            this.ResolveCaptionAppearance(ref captionAppData, ref captionFlags);
            Font font = null;
            if (this.Ribbon.RibbonContainer != null)
            {
                font = this.Ribbon.RibbonContainer.Font;
            }

            // ToolbarsManager is read directly here; this relies on the ribbon always having a
            // manager when Ribbon is non-null.
            bool isRightPadded = !this.ToolbarsManager.IsGlassSupported;
            return this.Ribbon.ToolbarsManager.MeasureString(ref captionAppData, font, this.Caption).Width + (isRightPadded ? 5 : 0);
        }

        #endregion CalculateBestWidthForContent

        #region GetScenicTabPageBorderColor

        internal Color GetScenicTabPageBorderColor()
        {
            // Only the border colour is actually read back. BackColor2 is requested as well
            // because, in the scenic style, the border is derived from it. An empty border colour
            // falls back to the index-based default.
            AppearanceData captionAppData = new AppearanceData();
            AppearancePropFlags captionFlags = AppearancePropFlags.BorderColor | AppearancePropFlags.BackColor2;

            this.ResolveCaptionAppearance(ref captionAppData, ref captionFlags);

            return captionAppData.BorderColor.IsEmpty ? this.DefaultBackColor : captionAppData.BorderColor;
        }

        #endregion GetScenicTabPageBorderColor

        #region GetFirstTab

        /// <summary>
        /// Returns the first tab associated with the tab group or null if there are no tabs.
        /// </summary>
        /// <returns>Returns the first tab associated with the tab group or null if there are no tabs.</returns>
        /// <param name="visibleOnly">True if only visible tab should be returned.</param>
        /// <seealso cref="RibbonTab.Visible"/>
        /// <seealso cref="RibbonTab.VisibleResolved"/>
        internal RibbonTab GetFirstTab(bool visibleOnly)
        {
            // The Tabs order is not assumed to match ribbon order, so the tab with the lowest
            // ribbon Index wins. With visibleOnly set, hidden tabs are skipped, and the result is
            // null when every tab is hidden or the group has no tabs.
            RibbonTab firstTab = null;

            for (int i = 0; i < this.Tabs.Count; i++)
            {
                if (false == visibleOnly || this.Tabs[i].VisibleResolved)
                {
                    if (null == firstTab || this.Tabs[i].Index < firstTab.Index)
                        firstTab = this.Tabs[i];   
                }
            }

            return firstTab;
        }

        #endregion

        #region Initialize

        /// <summary>
        /// Performs initial initialization of the tab group objects.
        /// </summary>
        internal void Initialize()
		{
			// Links already-created child objects to this group and to the manager's appearances
			// once the group is attached. Children that have not been created yet are skipped;
			// they are linked when their lazy getters run.
			if (this.ToolbarsManager != null)
			{
                if (this.groupSettings != null)
                    this.groupSettings.Initialize(this);

                if (this.tabs != null)
                    this.tabs.Initialize(this);

                if (this.tabSettings != null)
                    this.tabSettings.Initialize(this);

                if (this.captionAppearanceHolder != null)
                    this.captionAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
			}
		}

        #endregion Initialize

        #region InitializeMdiMergeTabGroupFromChild

        /// <summary>
        /// Initializes an MDI merge tab groups from property settings of the corresponding child's tab group.
        /// </summary>
        /// <param name="group"></param>
        internal void InitializeMdiMergeTabGroupFromChild(ContextualTabGroup group)
        {
            // Copies only the values the child actually set. A null caption, a default appearance,
            // an unset tag or the default visibility leave this merge group's own values in place.
            // Fields are written directly here, so no notification is raised and
            // VerifyCanBeModified is not checked. The appearance, by contrast, is cloned, unlike
            // in InternalSetUnderlyingTabGroup.
            if (group.caption != null)
                this.caption = group.caption;

            if (group.ShouldSerializeCaptionAppearance())
                this.CaptionAppearance = (AppearanceBase)group.CaptionAppearance.Clone();

            if (group.ShouldSerializeTag())
                this.Tag = group.Tag;

            if (group.visible != ContextualTabGroup.DefaultVisible)
                this.visible = group.visible;
        }

        #endregion InitializeMdiMergeTabGroupFromChild

        #region InternalSetUnderlyingTabGroup

        /// <summary>
        /// Sets the value of an internal MDI merge tab group's underlying tab group to updated group instance, or if null is
        /// passed instead of a group, sets the instance to null.  Only a tab group that belongs to the active MDI child's
        /// manager is accepted.  The caption, caption appearance and visibility are then taken from the new underlying tab group.
        /// </summary>
        /// <param name="underlyingMdiChildTabGroup"></param>
        internal void InternalSetUnderlyingTabGroup(ContextualTabGroup underlyingMdiChildTabGroup)
        {
            // Assigning the same underlying group again is a no-op. This avoids unhooking and
            // rehooking, which would discard and re-borrow the settings references.
            if (underlyingMdiChildTabGroup == this.underlyingContextualTabGroup)
                return;

            // Only a tab group owned by the active MDI child's manager may become the underlying
            // group; any other non-null group is silently ignored. Null always passes, so the
            // merge group can be detached. This dereferences ToolbarsManager, so the merge group
            // must already belong to a ribbon when a non-null group is passed.
            if (underlyingMdiChildTabGroup != null &&
                underlyingMdiChildTabGroup.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager)
                return;

            // The order matters: the old child must be unhooked before the field is overwritten,
            // because UnhookUnderlyingContextualTabGroup reads the field to find the child to
            // detach from.
            this.UnhookUnderlyingContextualTabGroup();
            this.underlyingContextualTabGroup = underlyingMdiChildTabGroup;
            this.HookUnderlyingContextualTabGroup();

            // Copying through the public setters raises property change notifications, so the
            // caption is repainted and the layout updates. The setters also call
            // VerifyCanBeModified and can throw for an inherited group in design mode. When the
            // new underlying group is null, the current values are left as they were, and
            // IsHiddenByMdiMerge then hides the group.
            if (this.underlyingContextualTabGroup != null)
            {
                this.Visible = this.underlyingContextualTabGroup.Visible;
                this.Caption = this.underlyingContextualTabGroup.Caption;
                // The appearance object itself is assigned, not cloned, so the merge group and the
                // child group share one AppearanceBase.
                this.CaptionAppearance = this.underlyingContextualTabGroup.CaptionAppearance;
            }
        }

        #endregion InternalSetUnderlyingTabGroup

        #region InvalidateCaption

        /// <summary>
        /// Invalidates the tab group caption.
        /// </summary>
        internal void InvalidateCaption()
        {
            UIElement uiElement = this.UIElement;
            if (uiElement != null)
                uiElement.Invalidate();
        }

        #endregion InvalidateCaption

        #region InvalidateGroupLayouts

        /// <summary>
        /// Invalidates the group layouts from this contextual tab in all ribbon tabs.
        /// </summary>
        /// <param name="invalidateItems">If true, then tab groups items are also invalidated if up-to-date</param>
        internal void InvalidateGroupLayouts(bool invalidateItems)
        {
            // Reading Tabs ensures the collection exists before the direct field access in the
            // loop.
            int count = this.Tabs.Count;

            for (int i = 0; i < count; ++i)
                this.tabs[i].InvalidateGroupLayouts(invalidateItems);
        }

        #endregion InvalidateGroupLayouts

        #region IsVisible

        /// <summary>
        /// Returns a boolean value indicating whether the group is visible or not.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This method is used internally by the control and can also be used from client code to convert an accurate representation of a contextual tab group's visibility.  It considers design time issues
        /// and the MDI merge group based visibility.  Clients copies of the underlying collections have specific rules for how the visibility of certain collections are handled.  For example:
        /// <list type="bullet">
        /// <item><description>Contextual Tab Group - If <see cref="Visible"/> = false, the the other children are not evaluated, as they can not be visible.</description></item>
        /// </list>
        /// </para>
        /// </remarks>
        /// <param name="considerCustomizeMode">A Boolean value indicating whether to consider the CustomizeMode of the manager when computing the visibility.</param>
        /// <seealso cref="Visible"/>
        /// <seealso cref="VisibleResolved"/>
        internal bool IsVisible(bool considerCustomizeMode)
        {
            // At design time, while the ribbon is being customized, the group is reported visible
            // regardless of its own setting so that it can be edited. Otherwise, a merge group
            // with no active child is always hidden before the Visible flag is consulted.
            if (considerCustomizeMode)
            {
                Ribbon ribbon = this.Ribbon;
                if (null != ribbon && ribbon.Customizing && ribbon.IsDesignMode)
                    return true;
            }

            if (this.IsHiddenByMdiMerge)
                return false;

            return visible;
        }

        #endregion IsVisible

        #region ResolveCaptionAppearance

        /// <summary>
        /// Resolves the group appearance.
        /// </summary>
        /// <param name="appearance">Appearance object to be resolved.</param>
        /// <param name="requestedProps">Requested Properties flag</param>
        internal void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            ToolbarStyle toolbarStyle = null != toolbarsManager ? toolbarsManager.StyleResolved : ToolbarStyle.Office2007;
			AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			AppStyling.UIRole role = this.UIRole;

			// check if we are to resolve the properties using the Office2007 method.  If we are and the 
			// current ExtensionType is the type specified, use the Office2007 settings first.
            if (toolbarsManager != null && toolbarsManager.EnforceOffice2007Resolution)
            {
                if (0 != ((AppearancePropFlags)AppearancePropFlags.TextHAlign & requestedProps))
                {
                    appearance.TextHAlign = HAlign.Left;
                    requestedProps &= ~AppearancePropFlags.TextHAlign;
                }

                if (0 != ((AppearancePropFlags)AppearancePropFlags.TextVAlign & requestedProps))
                {
                    appearance.TextVAlign = VAlign.Bottom;
                    requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
                }

                if (0 != ((AppearancePropFlags)AppearancePropFlags.Image & requestedProps))
                {
                    appearance.Image = null;
                    requestedProps = requestedProps & ~AppearancePropFlags.Image;
                }
            }

			// first check the AppearancesBefore
			if (order.UseStyleBefore && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);

			// check ourselves
			if (order.UseControlInfo && this.HasCaptionAppearance)
				this.CaptionAppearance.MergeData(ref appearance, ref requestedProps);

			// then check the AppearancesAfter
			if (order.UseStyleAfter && role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, AppStyling.RoleState.Normal);
            
            // The caption always trims with an ellipsis unless an earlier source supplied a
            // trimming value.
            if (0 != ((AppearancePropFlags)AppearancePropFlags.TextTrimming & requestedProps ))
		    {
			    appearance.TextTrimming = TextTrimming.EllipsisCharacter;
			    // The remaining steps clear a flag with XOR. This is only equivalent to removing
			    // it because each XOR sits inside a check that the flag is currently set.
			    requestedProps = requestedProps ^ AppearancePropFlags.TextTrimming;
            }

            if ((0 != ((AppearancePropFlags)AppearancePropFlags.TextHAlign & requestedProps )))
            {
                // The Ribbon is dereferenced here, so resolving with TextHAlign requested needs
                // the group to be attached to a ribbon. Styles not listed leave the alignment
                // unset, but the flag is still cleared.
                switch (this.Ribbon.Style)
                {
                    case RibbonStyle.Office2010:
                    case RibbonStyle.Office2013:
                        appearance.TextHAlign = HAlign.Center;
                        break;
                    case RibbonStyle.Fluent:
                    case RibbonStyle.Scenic:
                        appearance.TextHAlign = HAlign.Left;
                        break;
                }
                requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
            }

            if ((0 != ((AppearancePropFlags)AppearancePropFlags.TextVAlign & requestedProps )))
            {
                appearance.TextVAlign = VAlign.Bottom;
                requestedProps = requestedProps ^ AppearancePropFlags.TextVAlign;
            }

            if ((0 != ((AppearancePropFlags)AppearancePropFlags.ImageHAlign & requestedProps )))
            {
                appearance.ImageHAlign = HAlign.Left;
                requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
            }

            if ((0 != ((AppearancePropFlags)AppearancePropFlags.ImageVAlign & requestedProps )))
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps = requestedProps ^ AppearancePropFlags.ImageVAlign;
            }

            if (toolbarStyle == ToolbarStyle.Office2007)
            {
                // There are no per properties for group captions.
                if (0 != (AppearancePropFlags.ForeColor & requestedProps))
                {
                    // On the glass area, the caption text is white only before Windows 7 with the
                    // hosting form maximized, and black otherwise.
                    if (this.Ribbon.IsOnGlassArea)
                    {
                        // The Windows 7 check is made once per resolve and only on the glass path.
                        bool isWin7PreferAero = ToolbarsManagerUtilities.IsWindows7OrLater;
                        Form form = ToolbarsManager.DockWithinContainer as Form;
                        if (!isWin7PreferAero && form != null && form.WindowState == FormWindowState.Maximized)
                        {
                            appearance.ForeColor = Color.White;
                        }
                        else
                        {
                            appearance.ForeColor = Color.Black;
                        }                            
                    }
                    else
                    {
                        // High contrast uses the system active caption text colour so that the
                        // caption follows the user's contrast theme.
                        if (Utilities.IsHighContrast)
                            appearance.ForeColor = SystemColors.ActiveCaptionText;
                        else
                            appearance.ForeColor = Infragistics.Win.Office2007ColorTable.Colors.TabNonSelectedForeColor;
                    }

                    // remove the ForeColor flag.
                    requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
                }

			    // There are no per properties for group captions.
                if (0 != (AppearancePropFlags.BackColor & requestedProps))
                {
                    if (Utilities.IsHighContrast)
                        appearance.BackColor = SystemColors.ActiveCaption;
                    else
                        appearance.BackColor = this.DefaultBackColor;

                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if (0 != (AppearancePropFlags.BackColor2 & requestedProps))
                {
                    appearance.BackColor2 = Color.Transparent;

                    // In Office2007, the secondary back colour is always transparent, so the
                    // caption background is driven by BackColor alone.
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
                }
            
                // A border colour is supplied only in high contrast. Otherwise the flag is left
                // for the caller to resolve.
                if (Utilities.IsHighContrast)
                {
                    // There are no per properties for group captions.
                    if (0 != (AppearancePropFlags.BorderColor & requestedProps))
                    {		
                        appearance.BorderColor = this.DefaultBackColor;
                        requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                    }
				}

            }
            else if (toolbarStyle == ToolbarStyle.ScenicRibbon)
            {
                if (0 != (AppearancePropFlags.ForeColor & requestedProps))
                {
                    appearance.ForeColor = ScenicRibbonColorTable.Colors.TabForeColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
                }

                // The scenic style derives everything from the second back colour. BackColor is
                // that colour darkened with 50% alpha (128 of 255), and the border is the same
                // darkened colour but opaque. If a higher source set BackColor2, that value drives
                // both; otherwise the index-based default does.
                Color defaultBackColor = this.DefaultBackColor;
                if (0 != (AppearancePropFlags.BackColor2 & requestedProps))
                {
                    appearance.BackColor2 = defaultBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
                }

                Color backColor2 = appearance.BackColor2;
                if (backColor2.IsEmpty)
                    backColor2 = defaultBackColor;

                if (0 != (AppearancePropFlags.BackColor & requestedProps))
                {
                    // ControlPaint.Dark with 0.01 darkens only slightly, so the border stays close
                    // in hue to the base colour.
                    appearance.BackColor = Color.FromArgb(128, ControlPaint.Dark(backColor2, 0.01f));
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if (0 != (AppearancePropFlags.BorderColor & requestedProps))
                {
                    appearance.BorderColor = ControlPaint.Dark(backColor2, 0.01f);
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                }
            }
            else if (toolbarStyle == ToolbarStyle.Office2010)
            {
                if (0 != (AppearancePropFlags.ForeColor & requestedProps))
                {
                    appearance.ForeColor = Color.White;
                    requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
                }

                // In Office2010, BackColor2 defaults to transparent while BackColor and the border
                // come from the index colour. The local backColor2 computed below is not read in
                // this branch.
                Color defaultBackColor = this.DefaultBackColor;
                if (0 != (AppearancePropFlags.BackColor2 & requestedProps))
                {
                    appearance.BackColor2 = Color.Transparent;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
                }

                Color backColor2 = appearance.BackColor2;
                if (backColor2.IsEmpty)
                    backColor2 = defaultBackColor;

                if (0 != (AppearancePropFlags.BackColor & requestedProps))
                {
                    appearance.BackColor = defaultBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if (0 != (AppearancePropFlags.BorderColor & requestedProps))
                {
                    appearance.BorderColor = ControlPaint.Dark(defaultBackColor, 0.01f);
                    requestedProps = requestedProps ^ AppearancePropFlags.BorderColor;
                }

                // Only the Bold part of the font is forced; the other font settings resolved
                // earlier are kept.
                if (0 != (AppearancePropFlags.FontData & requestedProps))
                {
                    appearance.FontData.Bold = DefaultableBoolean.True;
                    requestedProps = requestedProps ^ AppearancePropFlags.FontData;
                }

            }
            else if (toolbarStyle == ToolbarStyle.Office2013)
            {
                Color defaultBackColor = this.DefaultBackColor;

                Color backColor2 = appearance.BackColor2;
                if (backColor2.IsEmpty)
                    backColor2 = defaultBackColor;

                if (0 != (AppearancePropFlags.BackColor & requestedProps))
                {
                    // In Office2013, the back colour is the index colour and the text uses a
                    // slightly darkened version of the same colour.
                    appearance.BackColor = defaultBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if (0 != (AppearancePropFlags.ForeColor & requestedProps))
                {
                    appearance.ForeColor = ControlPaint.Dark(defaultBackColor, 0.01f);
                    requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
                }

                if (0 != (AppearancePropFlags.FontData & requestedProps))
                {
                    // Office2013 forces non-bold caption text, whereas Office2010 forces bold.
                    appearance.FontData.Bold = DefaultableBoolean.False;
                    requestedProps = requestedProps ^ AppearancePropFlags.FontData;
                }

                if (0 != (AppearancePropFlags.BackGradientStyle & requestedProps))
                {
                    appearance.BackGradientStyle = GradientStyle.None;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
                }
            }
            else
            {
                // for the fluent, there is no special color for the caption so we'll use the foreground color of the tab headers
                if (0 != (AppearancePropFlags.ForeColor & requestedProps))
                {
                    AppearanceData tempAppData = new AppearanceData();
                    AppearancePropFlags tempProps = AppearancePropFlags.ForeColor;
                    // A fresh AppearanceData is used, so the caption area's resolution cannot
                    // touch the values already resolved for this caption.
                    this.Ribbon.ResolveCaptionAreaAppearance(ref tempAppData, ref tempProps);
                    if (!tempAppData.ForeColor.IsEmpty && tempAppData.ForeColor != Color.Empty)
                    {
                        appearance.ForeColor = tempAppData.ForeColor;
                        requestedProps = requestedProps ^ AppearancePropFlags.ForeColor;
                    }
                }

                if (0 != (AppearancePropFlags.BackColor & requestedProps))
                {
                    // The fluent caption has a transparent back colour, with the index colour
                    // supplied as BackColor2.
                    appearance.BackColor = Color.Transparent;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor;
                }

                if (0 != (AppearancePropFlags.BackColor2 & requestedProps))
                {
                    appearance.BackColor2 = this.DefaultBackColor;
                    requestedProps = requestedProps ^ AppearancePropFlags.BackColor2;
                }

            }

			// The gradient defaults to vertical, except in high contrast, where gradients are
			// turned off.
			if (0 != (AppearancePropFlags.BackGradientStyle & requestedProps))
			{
                if (Utilities.IsHighContrast)
				    appearance.BackGradientStyle = GradientStyle.None;
                else
                    appearance.BackGradientStyle = GradientStyle.Vertical;

				requestedProps = requestedProps ^ AppearancePropFlags.BackGradientStyle;
			}

			if (0 != (AppearancePropFlags.AlphaLevel & requestedProps))
			{
				// a hidden tab group that is still shown (e.g. while customizing) is drawn semi-transparent
				if (false == this.visible && this.VisibleResolved)
				{
					// An alpha of 125 is about half opacity on the 0 to 255 scale.
					appearance.AlphaLevel = 125;
				}

				requestedProps = requestedProps ^ AppearancePropFlags.AlphaLevel;
			}

		    // TextTrimming is always resolved.
            requestedProps &= ~AppearancePropFlags.TextTrimming;
        }

        #endregion ResolveCaptionAppearance

		#region VerifyCanBeModified

		/// <summary>
		/// Verifies if the group caption can be modified
		/// </summary>
		internal void VerifyCanBeModified()
		{
			// Throws NotSupportedException when CanBeModified is false. The Caption and Visible
			// setters call this only after confirming that the value actually changes.
			if (false == this.CanBeModified)
				throw new NotSupportedException(Shared.SR.GetString("LE_V2_Exception_113"));
		}

		#endregion VerifyCanBeModified

        #endregion Internal Methods

        #region Private Methods

        #region Serialization-Related Methods

        /// <summary>
        /// Invoked during serialization so that derived classes can add their own data.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

        #region OnDeserialization

        /// <summary>
        /// The handlers are event subscriptions that are not part of the serialized data, so they
        /// are reattached here after deserialization. Without this, changes to deserialized
        /// settings or appearances would not bubble up to the owner.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (this.groupSettings != null)
                this.groupSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.tabs != null)
                this.tabs.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.tabSettings != null)
                this.tabSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.captionAppearanceHolder != null)
                this.captionAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            this.OnDeserialization(sender);
        }

        #endregion OnDeserialization

        /// <summary>
        /// Invoked after deserialization has completed.
        /// </summary>
        protected virtual void OnDeserialization(object sender) { }

        #endregion Serialization-Related Methods

		#region AddedToCollection

		protected override void OnAddedToCollection(KeyedSubObjectsCollectionBase primaryCollection)
		{
			// Base processing and initialization run only when the group is added to a
			// ContextualTabGroupCollection. Any other collection is ignored, including the base
			// notification.
			if (primaryCollection is ContextualTabGroupCollection)
			{
				// perform base processing
                base.OnAddedToCollection(primaryCollection);

				// initialize objects
				this.Initialize();
			}
		}

		#endregion AddedToCollection

        #region CreateAppearanceHolder

        private void CreateAppearanceHolder(ref AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder == null)
            {
                appearanceHolder = new AppearanceHolder();
                appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        #endregion CreateAppearanceHolder

        #region DisposeAppearanceHolder

        /// <summary>
        /// The holder is reset after unhooking and the field is nulled through ref. A later read of
        /// CaptionAppearance therefore creates a new holder.
        /// </summary>
        private void DisposeAppearanceHolder(ref AppearanceHolder appearanceHolder)
        {
            if (appearanceHolder != null)
            {
                appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                appearanceHolder.Reset();
                appearanceHolder = null;
            }
        }

        #endregion DisposeAppearanceHolder

        #region HookUnderlyingContextualTabGroup

        /// <summary>
        /// Makes this merge group share the GroupSettings and TabSettings instances of the
        /// underlying child group instead of copying them. It then listens for the child group's
        /// property changes so that caption, caption appearance and visibility stay mirrored.
        /// Reading the underlying group's GroupSettings and TabSettings creates them on that group
        /// if they do not exist yet.
        /// </summary>
        private void HookUnderlyingContextualTabGroup()
        {
            if (null == this.underlyingContextualTabGroup)
                return;

            // Use the same object references from the underlying child object to be efficient.
            this.InternalSetSettings(this.underlyingContextualTabGroup.GroupSettings, ref this.groupSettings);
            this.InternalSetSettings(this.underlyingContextualTabGroup.TabSettings, ref this.tabSettings);

            this.underlyingContextualTabGroup.SubObjectPropChanged += this.UnderlyingContextualTabGroupPropChangedHandler;
        }

        #endregion HookUnderlyingContextualTabGroup

        #region InternalSetSettings<T>

        /// <summary>
        /// Swaps which settings object a member field points to. It detaches this group's change
        /// handler from the old object and stores the new one without attaching to it. Settings
        /// borrowed from an underlying MDI child group must not raise this group's sub-object
        /// notifications. Changes in them reach this group only through the underlying group's own
        /// property change event, handled in OnUnderlyingContextualTabGroupPropChanged.
        /// </summary>
        private void InternalSetSettings<T>(T newSettings, ref T settingsMember) where T : SubObjectBase
        {
            // unhook from the old object
            if (null != settingsMember)
                settingsMember.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // assign the member
            settingsMember = newSettings;

            // DO NOT HOOK INTO THE NEW OBJECT!!!! This function is used to hook from the underlying
            // contextual tab group and tabs which are not supposed to notify us. We are supposed to
            // respond to their notifications.
        }

        #endregion // InternalSetSettings<T>

        #region OnUnderlyingContextualTabGroupPropChanged

        /// <summary>
        /// Mirrors the underlying child group's Caption, CaptionAppearance and Visible changes onto
        /// this merge group. Notifications that arrive before the manager is initialized are
        /// dropped, as are notifications whose source is not a ContextualTabGroup (for example a
        /// change bubbling up from a child settings object) and notifications whose PropId is not a
        /// PropertyIds value. Other PropertyIds values are ignored.
        /// </summary>
        private void OnUnderlyingContextualTabGroupPropChanged(PropChangeInfo propChangeInfo)
        {
            if (null == this.ToolbarsManager || !this.ToolbarsManager.Initialized)
                return;

            ContextualTabGroup tabGroup = propChangeInfo.Source as ContextualTabGroup;

            if (null == tabGroup)
            {
                return;
            }

            if (!(propChangeInfo.PropId is PropertyIds))
            {
                return;
            }

            switch ((PropertyIds)propChangeInfo.PropId)
            {
                case PropertyIds.Caption:
                    this.Caption = tabGroup.Caption;
                    break;

                case PropertyIds.CaptionAppearance:
                    this.CaptionAppearance = tabGroup.CaptionAppearance;
                    break;

                case PropertyIds.Visible:
                    this.Visible = tabGroup.Visible;
                    break;
            }
        }

        #endregion OnUnderlyingContextualTabGroupPropChanged

        // This method is used to process any changes to the group settings specified
        // by the underlying tab group that need to be propagated to this group's children
        // 
        #region ProcessGroupSettingsChange

        private void ProcessGroupSettingsChange(PropChangeInfo propChange)
        {
            if (propChange == null)
                return;

            if (!(propChange.PropId is PropertyIds))
                return;

            switch ((PropertyIds)propChange.PropId)
            {
                case PropertyIds.CanCollapse:
                    this.InvalidateGroupLayouts(true);
                    break;
            }
        }

        #endregion ProcessGroupSettingsChange

        #region UnhookUnderlyingContextualTabGroup

        /// <summary>
        /// Reverses HookUnderlyingContextualTabGroup. The shared settings references are dropped
        /// (set to null, not restored), so afterwards this group's GroupSettings and TabSettings
        /// getters lazily create fresh, hooked instances. The handler must be removed before the
        /// field is cleared, or the old child group would keep a reference to this group through
        /// its event.
        /// </summary>
        private void UnhookUnderlyingContextualTabGroup()
        {
            if (null == this.underlyingContextualTabGroup)
                return;

            this.InternalSetSettings<RibbonGroupSettings>(null, ref this.groupSettings);
            this.InternalSetSettings<RibbonTabSettings>(null, ref this.tabSettings);

            this.underlyingContextualTabGroup.SubObjectPropChanged -= this.UnderlyingContextualTabGroupPropChangedHandler;
            this.underlyingContextualTabGroup = null;
        }

        #endregion UnhookUnderlyingContextualTabGroup

        #region SetAppearanceHolder

        /// <summary>
        /// A new holder is created only when none exists. Assignment is skipped only when the
        /// holder already has an appearance equal to the new value.
        /// </summary>
        private void SetAppearanceHolder(ref AppearanceHolder appearanceHolder, AppearanceBase value)
        {
            // only set the value if the value is different or hasn't been set yet
            if (appearanceHolder == null || appearanceHolder.HasAppearance == false || value != appearanceHolder.Appearance)
            {
                if (appearanceHolder == null)
                    this.CreateAppearanceHolder(ref appearanceHolder);

                appearanceHolder.Appearance = value;
            }
        }

        #endregion SetAppearanceHolder

        #endregion Private Methods

        #region Inherited Implemetation

        #region GetObjectData

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
            // A null caption, the default, is not written; deserialization then leaves the field
            // null.
            if (this.caption != DefaultCaption)
                Utils.SerializeProperty(info, "Caption", this.caption);

			// The caption appearance holder is written whenever it exists, even if it is empty.
			// The settings objects, by contrast, are written only when ShouldSerialize reports
			// changes and this group owns them.
			if (this.captionAppearanceHolder != null)
				Utils.SerializeProperty(info, "CaptionAppearance", this.captionAppearanceHolder);

			if (this.ShouldSerializeGroupSettings())
				Utils.SerializeProperty(info, "GroupSettings", this.groupSettings);

			if (this.ShouldSerializeTabSettings())
				Utils.SerializeProperty(info, "TabSettings", this.tabSettings);

			if (this.visible != ContextualTabGroup.DefaultVisible)
				Utils.SerializeProperty(info, "Visible", this.visible);

            // The key is written only when the base class reports that it should be, so an unset
            // key is omitted.
            if (this.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key);

            this.SerializeTag(info);

			// The merge flag is written only when it is true, since false is the field's default
			// after deserialization.
			if (this.isMdiMergeContextualTabGroup)
				Utils.SerializeProperty(info, "IsMdiMergeContextualTabGroup", this.isMdiMergeContextualTabGroup);

			// The virtual hook runs last, so derived classes add their entries after all the base
			// entries.
			this.GetObjectData(info, context);
		}

		#endregion GetObjectData

		#region OnDispose
		
		/// <summary>
		/// Every child is unhooked before it is disposed, so disposal does not raise change
		/// notifications back into this group. The underlying merge group is unhooked first, which
		/// removes its handler.
		/// </summary>
		protected override void OnDispose()
		{
            this.UnhookUnderlyingContextualTabGroup();
            this.DisposeAppearanceHolder(ref this.captionAppearanceHolder);

            // Settings are disposed only when they are this group's own. Borrowed settings are
            // released earlier when the group is unhooked, which sets the fields to null.
            if (this.tabSettings != null)
            {
                this.tabSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.tabSettings.Dispose();
                this.tabSettings = null;
            }

            if (this.groupSettings != null)
            {
                this.groupSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.groupSettings.Dispose();
                this.groupSettings = null;
            }

            if (this.tabs != null)
            {
                this.tabs.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.tabs.Dispose();
                this.tabs = null;
            }

			base.OnDispose();
		}
		
		#endregion OnDispose

		#region RemovedFromCollection

		protected override void OnRemovedFromCollection(Infragistics.Shared.KeyedSubObjectsCollectionBase primaryCollection)
		{
			// perform base processing
            base.OnRemovedFromCollection(primaryCollection);
		}

		#endregion RemovedFromCollection

		#region OnSubObjectPropChanged

		/// <summary>
		/// Translates a change from an owned child object into this group's property id before
		/// passing it on to the owner. A source that matches none of the known children is
		/// forwarded with id -1, so the owner still learns that something changed.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// record the prop id that notified us
			PropertyIds propId;

			if (propChange.Source == this.tabs)
			{
				// Only changes made directly to the tabs collection (a null Trigger) are
				// forwarded. Changes bubbling up from individual tabs inside the collection are
				// swallowed here.
				if (propChange.Trigger != null)
					return;

				propId = PropertyIds.Tabs;
			}
            else if (propChange.Source == this.tabSettings)
            {
                propId = PropertyIds.TabSettings;
            }
            else if (propChange.Source == this.groupSettings)
			{
				// Group settings changes are inspected first, because a CanCollapse change needs
				// the group layouts of every tab in this group invalidated before the owner is
				// notified.
				this.ProcessGroupSettingsChange(propChange);
				propId = PropertyIds.GroupSettings;
			}
			else if (this.captionAppearanceHolder != null && propChange.Source == this.captionAppearanceHolder.RootAppearance)
			{
				propId = PropertyIds.CaptionAppearance;
			}
			else
			{
				propId = (PropertyIds)(-1);
			}

			// notify our owner
			this.NotifyPropChange(propId, propChange);
		}

		#endregion OnSubObjectPropChanged

		#endregion Inherited Implemetation

        #region ToString

        ///<summary>
        /// Returns the string value of the specified object.
        ///</summary>
        ///<returns>Returns a string representation of the object.</returns>
        ///<seealso cref="DisposableObject.ToString()"/>
		public override string ToString()
		{
            // Format is "*[ key ] - caption", where the leading asterisk marks an inherited group.
            return string.Format("{0}[ {1} ] - {2}", this.Inherited ? "*" : string.Empty, this.Key, this.Caption);
		}

		#endregion ToString

		#region ContextualTabGroup Converter

		/// <summary>
		/// Class used to control design-time serialization.
		/// </summary>
		public class ContextualTabGroupConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the specified value object to a ContextualTabGroup object.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the specified value object to a ContextualTabGroup object.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				// We only implement the InstanceDescriptor conversion.
				if (destinationType == typeof(InstanceDescriptor))
				{
					// Designer code recreates the group with the single-string constructor, which
					// also uses the key as the caption. Other properties are persisted separately,
					// which is why the descriptor is marked incomplete (false).
					ConstructorInfo constructorInfo = value.GetType().GetConstructor(new Type[] { typeof(string) });
                    ContextualTabGroup contextualTabGroup = (ContextualTabGroup)value;

					return new InstanceDescriptor(constructorInfo, new object[] { contextualTabGroup.Key }, false);
				}

				// Otherwise, pass the inherited implementation.
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion ContextualTabGroup Converter

        #region ContextualTabGroupAccessibleObject

        public class ContextualTabGroupAccessibleObject : AccessibleObjectWrapper
        {
            private ContextualTabGroup contextualTabGroup = null;

            public ContextualTabGroupAccessibleObject(ContextualTabGroup contextualTabGroup)
            {
                this.contextualTabGroup = contextualTabGroup;
            }

            /// <summary>
            /// Screen coordinates of the caption element. When the caption has no element, this is
            /// the container's origin with an empty size, and it is Rectangle.Empty when the ribbon
            /// has no container.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    Rectangle rect = Rectangle.Empty;

                    ContextualTabGroupCaptionUIElement groupCaptionElement = this.ContextualTabGroupCaptionUIElement;

                    if (groupCaptionElement != null)
                        rect = groupCaptionElement.Rect;

                    // The container is read from the ribbon, which assumes the group is still
                    // attached when Bounds is queried.
                    Control R = this.Ribbon.RibbonContainer;

                    if (null == R)
                        return Rectangle.Empty;

                    rect = R.RectangleToScreen(rect);

                    return rect;
                }
            }

            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager manager = this.Ribbon.ToolbarsManager;
                return manager == null ? null : manager.DockWithinContainer;
            }

            /// <summary>
            /// An explicitly assigned accessible name takes precedence; the caption is used only
            /// when the name is null or empty.
            /// </summary>
            public override string Name
            {
                get
                {
                    string name = base.Name;

                    if (null != name && name.Length > 0)
                        return name;
                    return this.contextualTabGroup.Caption;
                }
                set
                {
                    base.Name = value;
                }
            }

            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                // This holds the highest valid group index, not a count. Example: 3 groups give 2.
                int tabCount = this.contextualTabGroup.ParentCollection.Count - 1;

                switch (navdir)
                {

                    case AccessibleNavigation.FirstChild:
                    case AccessibleNavigation.LastChild:
                        return null;

                    // Left and Right move between sibling groups. At the first or last group,
                    // navigation is delegated to the caption area parent so that focus can leave
                    // the row of groups. Up and Down always go to the parent.
                    case AccessibleNavigation.Left:
                        {
                            if (this.contextualTabGroup.index > 0)
                                navdir = AccessibleNavigation.Previous;
                            else
                                return this.Parent.Navigate(navdir);
                            break;
                        }

                    case AccessibleNavigation.Right:
                        {
                            if (this.contextualTabGroup.index < tabCount)
                                navdir = AccessibleNavigation.Next;
                            else
                                return this.Parent.Navigate(navdir);
                            break;
                        }
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                        {
                            return this.Parent.Navigate(navdir);
                        }
                }

                int index = this.contextualTabGroup.Index;

                switch (navdir)
                {
                    case AccessibleNavigation.Next:
                        index++;
                        break;
                    case AccessibleNavigation.Previous:
                        index--;
                        break;
                }

                // Next past the last group or Previous before the first group yields null.
                if (index < 0 || index > tabCount)
                    return null;

                return this.contextualTabGroup.ParentCollection[index].ContextualTabGroupAccessibilityObject;
            }

            public override AccessibleObject Parent
            {
                get
                {
                    return this.Ribbon.RibbonCaptionAreaAccessibilityObject;
                }
            }

            public override AccessibleRole Role
            {
                get
                {
                    return System.Windows.Forms.AccessibleRole.PushButton;
                }
            }

            /// <summary>
            /// Reported invisible when the caption has no UI element or the group does not resolve
            /// as visible.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.None;

                    if (null == this.ContextualTabGroupCaptionUIElement)
                        state |= AccessibleStates.Invisible;

                    if (false == this.contextualTabGroup.VisibleResolved)
                        state |= AccessibleStates.Invisible;

                    return state;
                }
            }

            private ContextualTabGroupCaptionUIElement ContextualTabGroupCaptionUIElement 
            { 
                get 
                {
                    // The element is looked up on demand from the ribbon, so it reflects the
                    // current layout rather than a cached element.
                    UIElement element = this.Ribbon.GetRibbonElement(typeof(ContextualTabGroupCaptionUIElement), this.contextualTabGroup);
					return element as ContextualTabGroupCaptionUIElement;
                } 
            }

            private Ribbon Ribbon { get { return this.contextualTabGroup.Ribbon; } }

            public ContextualTabGroup ContextualTabGroup { get { return this.contextualTabGroup; } }
        }

        #endregion ContextualTabGroupAccessibleObject

        #region ContextualTabGroupAccessibilityObject

        /// <summary>
        /// Returns an <see cref="AccessibleObject"/> providing the accessibility support for the ContextualTabGroup.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AccessibleObject ContextualTabGroupAccessibilityObject
        {
            get
            {
                // The wrapper is created once and reused, so the same accessible object is
                // returned on every call.
                if (this.contextualTabGroupAccessibilityObject == null)
                    this.contextualTabGroupAccessibilityObject = new ContextualTabGroupAccessibleObject(this);

                return this.contextualTabGroupAccessibilityObject.AccessibleObject;
            }
        }

        #endregion //ContextualTabGroupAccessibilityObject

        #region UiaProviderStub

        /// <summary>
        /// The stub is created on first use and then reused, so automation clients always see the
        /// same provider for this group.
        /// </summary>
        internal ContextualTabGroupUiaProviderStub AutomationProviderStub
        {
            get
            {
                if (null == this.uiaProviderStub)
                    this.uiaProviderStub = new ContextualTabGroupUiaProviderStub(this);

                return this.uiaProviderStub;
            }
        }

        IRawElementProviderFragment IProvideUIAutomation.UIAutomationProvider
        {
            get { return this.AutomationProviderStub.Provider; }
        }

        internal class ContextualTabGroupUiaProviderStub : FragmentUIAProviderStub
        {
            private List<FragmentUIAProviderStub> tabStubList;

            internal ContextualTabGroupUiaProviderStub(ContextualTabGroup tabGroup)
                : base(tabGroup)
            {
            }

            protected override string CreateAutomationId()
            {
                // The automation id is built from the key, so it stays stable when the caption
                // text changes.
                return string.Format("Tab Group : {0}", this.ContextualTabGroup.Key);
            }


            /// <summary>
            /// The bounds are the union of the child tab bounds. The first rectangle seeds the
            /// union so that an empty starting rectangle does not pull the result toward the
            /// origin. With no tab stubs, the result is Rectangle.Empty.
            /// </summary>
            public override Rectangle GetBoundingRectangle()
            {
                Rectangle boundingRect = Rectangle.Empty;

                foreach (RibbonTab.RibbonTabUiaProviderStub tabStub in this.TabStubList)
                {
                    if (boundingRect.IsEmpty)
                    {
                        boundingRect = tabStub.GetBoundingRectangle();
                    }
                    else
                    {
                        boundingRect = Rectangle.Union(boundingRect, tabStub.GetBoundingRectangle());
                    }
                }

                return boundingRect;
            }

            public override ControlType GetControlType()
            {
                return ControlType.Group;
            }

            protected internal override string GetDefaultName()
            {
                return this.ContextualTabGroup.Caption;
            }

            public override IRawElementProviderFragmentRoot GetFragmentRoot()
            {
                IRawElementProviderFragment parent = this.GetParent();
                return null != parent ? parent.FragmentRoot : null;
            }

            protected override bool GetIsEnabled()
            {
                IRawElementProviderFragment parent = this.GetParent();
                // The enabled state follows the parent tabs provider; without a parent, the group
                // reports disabled.
                return parent == null ? false : (bool)parent.GetPropertyValue(AutomationElementIdentifiers.IsEnabledProperty.Id);
            }

            /// <summary>
            /// The group itself never takes keyboard focus.
            /// </summary>
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            protected override Control GetMarshallingControl()
            {
                return UIAutomation.Utilities.GetMarshallingControl(this.GetParent());
            }

            public override IRawElementProviderFragment GetParent()
            {
                // The automation parent is the ribbon tabs provider. This assumes the group is
                // attached to a ribbon.
                IProvideUIAutomation tabs = this.ContextualTabGroup.Ribbon.Tabs as IProvideUIAutomation;
                return tabs != null ? tabs.UIAutomationProvider : null;
            }

            public override IRawElementProviderFragment GetFirstChild()
            {
                if (this.TabStubList.Count == 0)
                    return null;

                // TabStubList has just created the list if needed, so the field is non-null here.
                return this.tabStubList[0].Provider;
            }

            public override IRawElementProviderFragment GetLastChild()
            {
                int count = this.TabStubList.Count;
                if (count == 0)
                    return null;

                return this.tabStubList[count - 1].Provider;
            }

            /// <summary>
            /// Moves to the adjacent tab stub within this group. A stub not in the list, or a step
            /// past either end, falls back to the base navigation.
            /// </summary>
            public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                int existingIndex = this.TabStubList.IndexOf(childStub);

                if (-1 != existingIndex)
                {
                    existingIndex += forward ? 1 : -1;

                    if (existingIndex >= 0 && existingIndex < this.tabStubList.Count)
                        return this.tabStubList[existingIndex].Provider;
                }

                // The base navigation handles stubs that are not direct tab children of this
                // group.
                return base.NavigateChildren(childStub, forward);
            }

            #region Properties

            internal ContextualTabGroup ContextualTabGroup { get { return this.Context as ContextualTabGroup; } }

            /// <summary>
            /// The list is filled through AddTabStub and emptied through ClearStubs. Children keep
            /// the order in which they were added.
            /// </summary>
            internal List<FragmentUIAProviderStub> TabStubList
            {
                get
                {
                    if (null == this.tabStubList)
                        this.tabStubList = new List<FragmentUIAProviderStub>();

                    return this.tabStubList;
                }
            }

            #endregion Properties

            #region Methods

            internal void AddTabStub(RibbonTab.RibbonTabUiaProviderStub tabStub)
            {
                this.TabStubList.Add(tabStub);
            }

            internal void ClearStubs()
            {
                // The list is not created just to clear it.
                if (null != this.tabStubList)
                    this.tabStubList.Clear();
            }

            #endregion Methods
        }

        #endregion UiaProviderStub
    }
}
