/*
 * Base class for the ribbon's application menu. It holds tooltip text, a key tip, an optional
 * notification badge and a tag, writes them through custom serialization, and owns a lazily
 * created menu agent that does the drop-down work. Subclasses supply the FileMenuStyle they serve
 * and the factory for the agent; DropDown and CloseUp act only when the ribbon's resolved file
 * menu style matches that style. The class is also a key tip provider and container, so key tip
 * navigation can open the menu, find its button on screen and close it again. Header height,
 * drop-down offset and key tip alignment vary with the ribbon style.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Notifications;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// ApplicationMenu object. This object is a binding context for tools
    /// when they are used in the <see cref="ApplicationMenu"/> area. 
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public abstract class ApplicationMenuBase :
        SubObjectBase,
        ISerializable,
        IKeyTipProvider,
        IKeyTipContainer,
        INotificationBadgeSettingsOwner
    {
        #region Member Variables

        /// <summary>
        /// Set by Initialize and returned by the Ribbon property.
        /// </summary>
        internal Ribbon ribbon;
        /// <summary>
        /// Returned by OffsetFromButton only for the Scenic and Office2010 styles; other styles use
        /// fixed values.
        /// </summary>
        private Point offsetFromButton;
        /// <summary>
        /// Created on first access to MenuAgent and disposed in OnDispose. Null means no agent has
        /// been built, and IsOpen, IsOpening and HasMenuAgent then report false.
        /// </summary>
        private ApplicationMenuAgentBase menuAgent;
        /// <summary>
        /// The DefaultValue attribute on KeyTip also uses this constant, so an unset key tip is
        /// null rather than empty.
        /// </summary>
        private const string DefaultKeyTip = null;
        private string keyTip = ApplicationMenuBase.DefaultKeyTip;
        /// <summary>
        /// Created by the NotificationBadgeSettings getter or by deserialization. While it is set,
        /// its SubObjectPropChanged event is hooked to this object's handler.
        /// </summary>
        private ToolNotificationBadgeSettings notificationBadgeSettings;
        /// <summary>
        /// The three tooltip strings start empty, and their setters turn null into empty, so they
        /// stay non-null.
        /// </summary>
        private string toolTipText = string.Empty;
        private string toolTipTextFormatted = string.Empty;
        private string toolTipTitle = string.Empty;

        #endregion // Member Variables

        #region Abstract Members

        /// <summary>
        /// The single file menu style this subclass serves; DropDown and CloseUp compare it with
        /// the ribbon's resolved style.
        /// </summary>
        internal abstract FileMenuStyle FileMenuStyle
        {
            get;
        }

        /// <summary>
        /// Called only by the MenuAgent getter, when no agent exists yet.
        /// </summary>
        internal abstract ApplicationMenuAgentBase CreateMenuAgent();

        #endregion // Abstract Members

        #region Constructors

        /// <summary>
        /// Initializes a new instance of <see cref="ApplicationMenu"/>.      
        /// </summary>
        internal ApplicationMenuBase(Ribbon ribbon)
        {
            // Delegates to the virtual Initialize, which in this class only stores the ribbon.
            this.Initialize(ribbon);
        }

        /// <summary>
        /// Constructor (for serialization)
        /// </summary>
        protected ApplicationMenuBase(
            SerializationInfo info,
            StreamingContext context)           
        {
            // Matches each entry by name. Names not listed here are skipped, and values that were
            // not written keep the field initializers.
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "ToolTipText":
                        toolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), toolTipText);
                        break;
                    case "ToolTipTextFormatted":
                        this.toolTipTextFormatted = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipTextFormatted);
                        break;
                    case "ToolTipTitle":
                        this.toolTipTitle = (string)Utils.DeserializeProperty(entry, typeof(string), this.toolTipTitle);
                        break;
                    case "KeyTip":
                        this.keyTip = (string)Utils.DeserializeProperty(entry, typeof(string), this.keyTip);
                        break;
                    case "Tag":
                        // The tag is read by its own helper, the counterpart of SerializeTag in
                        // GetObjectData.
                        this.DeserializeTag(entry);
                        break;

                    case "NotificationBadgeSettings":
                        {
                            this.notificationBadgeSettings = (ToolNotificationBadgeSettings)Utils.DeserializeProperty(entry, typeof(ToolNotificationBadgeSettings), this.notificationBadgeSettings);
                            // A deserialized badge settings object is hooked the same way the
                            // getter hooks a new one, so its changes are forwarded to this object.
                            this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                            break;
                        }

                }
            }
        }

        #endregion  // Constructors  



        #region Disposable Object Overrides

        #region OnDispose

        /// <summary>
        /// Called when the object has been disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // The agent is disposed only if it was created; clearing the field afterwards makes
            // later IsOpen checks return false.
            if (this.menuAgent != null)
            {
                this.menuAgent.Dispose();
                this.menuAgent = null;
            }


            base.OnDispose();
        }

        #endregion // OnDispose

        #endregion // Disposable Object Overrides

        #region Properties

        #region Public

        #region KeyTip

        /// <summary>
        /// Gets/sets the character used to represent the tool.
        /// </summary>
        [DefaultValue(ApplicationMenuBase.DefaultKeyTip)]
        [LocalizedDescription("LD_ApplicationMenu_P_KeyTip"), LocalizedCategory("LC_Data")]
        [Localizable(true)]
        public string KeyTip
        {
            get { return this.keyTip; }
            set
            {
                // verify the keytip is valid
                ToolbarsManagerUtilities.ValidateKeyTip(ref value);

                // ValidateKeyTip takes the value by ref, so both the comparison and the stored
                // value use whatever the validation leaves in it. object.Equals treats two nulls
                // as equal.
                if (!object.Equals(this.keyTip, value))
                {
                    this.keyTip = value; 
                    this.NotifyPropChange(PropertyIds.KeyTip);
                }
            }
        }

        #endregion // KeyTip

        #region Ribbon


        /// <summary>
        /// Returns the <see cref="Ribbon"/> object associated with this object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Ribbon Ribbon
        {
            get { return this.ribbon; }
        }
        #endregion // Ribbon

        #region ToolTipTitle

        /// <summary>
        /// The text displayed in the title area of the tooltip.
        /// </summary>
        [LocalizedDescription("LD_ApplicationMenu_P_ToolTipTitle")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ToolTipTitle
        {
            get { return this.toolTipTitle; }
            set
            {
                // Null becomes empty, so the field never holds null and clearing the title twice
                // raises only one notification.
                if (null == value)
                    value = string.Empty;

                if (value != this.toolTipTitle)
                {
                    this.toolTipTitle = value;
                    this.NotifyPropChange(PropertyIds.ToolTipTitle);
                }
            }
        }
        #endregion // ToolTipTitle

        #region ToolTipTextFormatted
        /// <summary>
        /// Gets/sets the text which draws formatted.
        /// </summary>
        [LocalizedDescription("LD_ApplicationMenu_P_ToolTipTextFormatted")]
        [LocalizedCategory("LC_Data")]
        [System.ComponentModel.Localizable(true)]
        [Editor("Infragistics.Win.FormattedLinkLabel.Design.FormattedTextUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [DefaultValue("")]
        public string ToolTipTextFormatted
        {
            get
            {
                return this.toolTipTextFormatted;
            }
            set
            {
                if (value == null)
                    value = string.Empty;

                if (value != this.toolTipTextFormatted)
                {
                    this.toolTipTextFormatted = value;
                    this.NotifyPropChange(PropertyIds.ToolTipTextFormatted);
                }
            }
        }

        #endregion // ToolTipTextFormatted

        #region ToolTipText

        /// <summary>
        /// The text displayed as the ToolTip.
        /// </summary>
        [LocalizedDescription("LD_ApplicationMenu_P_ToolTipText")]
        [LocalizedCategory("LC_Data")]
        [DefaultValue("")]
        [Localizable(true)]
        public string ToolTipText
        {
            get { return this.toolTipText; }
            set
            {
                if (null == value)
                    value = string.Empty;

                if (value != this.toolTipText)
                {
                    this.toolTipText = value;
                    this.NotifyPropChange(PropertyIds.ToolTipText);
                }
            }
        }


        #endregion // ToolTipText

        #region NotificationBadgeSettings
        /// <summary>
        /// Gets/sets the settings use for the notification badge associated with this item. (file menu only)
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ApplicationMenu_P_NotificationBadgeSettings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ToolNotificationBadgeSettings NotificationBadgeSettings
        {
            get
            {
                // Reading the property is enough to create the settings object.
                // HasNotificationBadgeSettings then becomes true, but
                // ShouldSerializeNotificationBadgeSettings stays false until the new object
                // reports something to serialize.
                if (null == this.notificationBadgeSettings)
                {
                    this.notificationBadgeSettings = new ToolNotificationBadgeSettings();
                    this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.notificationBadgeSettings;
            }
            set
            {
                // Reference comparison. On a change the handler moves from the old object to the
                // new one, so only the current settings forward their changes here.
                if (this.notificationBadgeSettings != value)
                {
                    if (null != this.notificationBadgeSettings)
                        this.notificationBadgeSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.notificationBadgeSettings = value;

                    if (null != this.notificationBadgeSettings)
                        this.notificationBadgeSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                    this.NotifyPropChange(PropertyIds.NotificationBadgeSettings);
                }
            }
        }

        /// <summary>
        /// Determines whether to persist the NotificationBadgeSettings property.
        /// </summary>
        /// <returns>True if NotificationBadgeSettings needs to be persisted, False otherwise.</returns>
        public bool ShouldSerializeNotificationBadgeSettings()
        {
            // Reads the field rather than the property, so checking never creates a settings
            // object.
            return null != this.notificationBadgeSettings &&
                this.notificationBadgeSettings.ShouldSerialize();
        }

        /// <summary>
        ///  Resets the NotificationBadgeSettings property to its default state
        /// </summary>
        public void ResetNotificationBadgeSettings()
        {
            // Assigning null unhooks and drops the current object; the next read of the getter
            // creates a fresh one.
            this.NotificationBadgeSettings = null;
        }
        #endregion // NotificationBadgeSettings

        #endregion // Public

        #region Internal


        #region HasMenuAgent

        /// <summary>
        /// Makes the same test as IsMenuAgentCreated. Neither of them creates the agent, unlike the
        /// MenuAgent getter.
        /// </summary>
        internal bool HasMenuAgent
        {
            get { return null != this.menuAgent; }
        }

        #endregion // HasMenuAgent

        #region HeaderHeight

        /// <summary>
        /// Fluent and any unlisted style use 14. Scenic, Office2010 and Office2013 use the ribbon
        /// metrics' tab item area height.
        /// </summary>
        internal int HeaderHeight
        {
            get
            {
                switch(this.Ribbon.Style)
                {
                    case RibbonStyle.Fluent:
                        return 14;
                    case RibbonStyle.Scenic:
                    case RibbonStyle.Office2010:
                    case RibbonStyle.Office2013:
                        if (this.Ribbon != null)
                            return this.Ribbon.Metrics.TabItemAreaElementHeight;
                        return 24;
                    default:
                        return 14;
                }                
            }
        }

        #endregion // HeaderHeight

        #region IsMenuAgentCreated
        internal bool IsMenuAgentCreated
        {
            get { return null != this.menuAgent; }
        }
        #endregion // IsMenuAgentCreated

        #region IsOpening

        /// <summary>
        /// Reports false while no agent exists, so asking never creates one.
        /// </summary>
        internal bool IsOpening
        {
            get
            {
                if (null == this.menuAgent)
                    return false;

                return this.menuAgent.IsOpening;
            }
        }

        #endregion // IsOpening

        #region MenuAgent
        internal ApplicationMenuAgentBase MenuAgent
        {
            get 
            {
                // RefreshDropDownContents runs right after the agent is created and before any
                // caller receives it; in this base class it is an empty hook.
                if (null == this.menuAgent)
                {                    
                    this.menuAgent = this.CreateMenuAgent();
                    this.RefreshDropDownContents();
                }

                return this.menuAgent;
            }
        }

        #endregion // MenuAgent

        #region OffsetFromButton

        /// <summary>
        /// Only Scenic and Office2010 return the stored offset; Office2013 uses no offset, and
        /// Fluent or any other style uses the fixed Fluent offset. The setter stores the value
        /// whatever the current style.
        /// </summary>
        internal Point OffsetFromButton
        {
            get 
            {
                switch (this.Ribbon.Style)
                {
                    case RibbonStyle.Fluent:
                        return ApplicationMenu.FluentOffsetFromButton;
                    case RibbonStyle.Scenic:
                    case RibbonStyle.Office2010:
                        return this.offsetFromButton;
                    case RibbonStyle.Office2013:
                        return Point.Empty;
                    default:
                        return ApplicationMenu.FluentOffsetFromButton;
                }                
            }
            set { this.offsetFromButton = value; }
        }
        #endregion // OffsetFromButton

        #region ShouldShowToolTipOnFileMenuButton
        /// <summary>
        /// Always true here; subclasses may override it.
        /// </summary>
        internal virtual bool ShouldShowToolTipOnFileMenuButton
        {
            get
            {
                return true;
            }
        }
        #endregion // ShouldShowToolTipOnFileMenuButton

        #endregion // Internal

        #endregion // Properties

        #region Methods

        #region Public

        #region IsOpen
        /// <summary>
        /// Gets a value indicating whether the dropdown is visible.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]                
        public bool IsOpen
        {
            get
            {
                // With no agent the menu cannot be open, so this returns false without creating
                // one.
                if (null == this.menuAgent)
                    return false;

                return this.menuAgent.IsOpen;
            }
        }

        #endregion // IsOpen

        #region Reset

        /// <summary>
        /// Resets the object's properties to their default values
        /// </summary>
        public virtual void Reset()
        {
            // reset the tag
            this.ResetTag();

            // The chained assignment sets all three tooltip strings to empty; each setter raises
            // its own notification only if its string was not already empty.
            this.ToolTipText = this.ToolTipTextFormatted = this.ToolTipTitle = string.Empty;

            // The null default still passes through ValidateKeyTip in the setter.
            this.KeyTip = ApplicationMenuBase.DefaultKeyTip;
 
            this.ResetNotificationBadgeSettings();
        }
        #endregion // Reset

        #region ShouldSerialize

        /// <summary>
        /// Returns true if any non-default values have been set
        /// </summary>
        /// <returns>True if any non-default values have been set</returns>
        public virtual bool ShouldSerialize()
        {
            // Uses the same tests as GetObjectData: a key tip counts whenever it is non-null, even
            // when empty, while each tooltip string counts only when non-empty.
            return this.ShouldSerializeTag() ||
                (this.toolTipText != null && this.toolTipText.Length > 0) ||
                (this.toolTipTextFormatted != null && this.toolTipTextFormatted.Length > 0) ||
                (this.toolTipTitle != null && this.toolTipTitle.Length > 0) ||
                this.keyTip != null ||
                this.ShouldSerializeNotificationBadgeSettings();
        }

        #endregion // ShouldSerialize       

        #region DropDown

        /// <summary>
        /// Causes the <see cref="ApplicationMenu"/> to display.
        /// </summary>
        public virtual void DropDown()
        {
            // When the ribbon resolves to a different file menu style, the call does nothing, so
            // only the menu subclass that matches the style drops down.
            FileMenuStyle resolved = this.Ribbon.FileMenuStyleResolved;
            if (resolved != this.FileMenuStyle)
                return;

            if (this.IsOpen)
                return;

            // The MenuAgent getter creates the agent here if it does not exist yet.
            this.MenuAgent.DropDown();
        }        
        #endregion // DropDown

        #region CloseUp

        /// <summary>
        /// Causes the <see cref="ApplicationMenu"/> to close up.
        /// </summary>
        public virtual void CloseUp()
        {
            // Same style check as DropDown.
            FileMenuStyle resolved = this.Ribbon.FileMenuStyleResolved;
            if (resolved != this.FileMenuStyle)
                return;
            // IsOpen is also false when no agent exists, so CloseUp never creates one.
            if (!this.IsOpen)
                return;

            // Closes the agent's dropdown while the menu is open.
            this.MenuAgent.CloseDropDown(false);
        }
        #endregion // CloseUp

        #endregion // Public

        #region Internal

        #region AddMenuItemsToCollection

        internal void AddMenuItemsToCollection(MenuItemsCollection menuItems, ToolsCollection tools, MenuItemBase[] oldMenuItems)
        {
            // Does nothing until the agent exists. Otherwise it clears the list and refills it
            // from the tools, passing the previous items to the helper.
            if ( null == this.menuAgent )
                return;

            menuItems.Clear();
            ToolbarsManagerUtilities.PopulateMenuItemsCollection(menuItems, tools, oldMenuItems);
        }

        #endregion //AddMenuItemsToCollection

        #region BringIntoView
        internal void BringIntoView(ToolBase tool)
        {

            // Calls the agent directly, so the FileMenuStyle check in DropDown does not apply
            // here. If the menu is still not open after the attempt, the method stops.
            if (!this.IsOpen)
            {
                this.MenuAgent.DropDown();

                if (!this.IsOpen)
                    return;
            }
            // Tools owned by a toolbar are skipped; so are tools with no menu item and tools whose
            // item is already active.
            if (tool.OwnerIsToolbarInternal)
                return;
            MenuItemBase item = this.MenuAgent.GetMenuItemFromTool(tool);

            if (item == null)
                return;

            if (item == this.MenuAgent.ActiveMenuItem)
                return;

            this.MenuAgent.ActivateMenuItem(item);

        }
        #endregion // BringIntoView

        #region CloseDropDown
        /// <summary>
        /// Unlike CloseUp, this makes no style or open check; it needs only an existing agent and
        /// never creates one.
        /// </summary>
        internal virtual void CloseDropDown()
        {
            if (null != this.menuAgent)
                this.menuAgent.CloseDropDown(false);
        }
        #endregion // CloseDropDown

        /// <summary>
        /// Returns an empty list in this class; IKeyTipContainer.GetKeyTipProviders copies the
        /// result into an array.
        /// </summary>
        internal virtual List<IKeyTipProvider> GetKeyTipProviders()
        {
            return new List<IKeyTipProvider>();
        }

        #region HookupAllSubObjects

        internal virtual void HookupAllSubObjects()
        {
        }

        #endregion // HookupAllSubObjects

        #region Initialize
        /// <summary>
        /// Only stores the ribbon here; the constructor that takes a ribbon calls it.
        /// </summary>
        internal virtual void Initialize(Ribbon ribbon)
        {
            this.ribbon = ribbon;
        }
        #endregion // Initialize

        #region RefreshDropDownContents

        /// <summary>
        /// Empty in this class; the MenuAgent getter calls it right after creating the agent.
        /// </summary>
        internal virtual void RefreshDropDownContents()
        {
        }

        #endregion // RefreshDropDownContents

        #region RefreshDropDownIfToolsWereChanged

        internal virtual void RefreshDropDownIfToolsWereChanged()
        {
        }

        #endregion // RefreshDropDownIfToolsWereChanged

        #region ResetDropDownVersion
        internal virtual void ResetDropDownVersion()
        {
        }
        #endregion // ResetDropDownVersion

        #endregion // Internal

        #region Protected



        #region GetObjectData

        /// <summary>
        /// This is the method that the Framework calls when the application
        /// requests to serialize this object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/></param>
        /// <param name="context">The source and destination of a given serialized stream</param> 
        [SecurityPermission(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {	

            // Serialize the key tip.
            //
            if (this.keyTip != null)
                Utils.SerializeProperty(info, "KeyTip", this.keyTip);

            // Serialize the tooltip text.
            //
            if (this.toolTipText != null && this.toolTipText.Length > 0)
                Utils.SerializeProperty(info, "ToolTipText", this.toolTipText);

            // Serialize the formatted tooltip text.
            //
            if (this.toolTipTextFormatted != null && this.toolTipTextFormatted.Length > 0)
                Utils.SerializeProperty(info, "ToolTipTextFormatted", this.toolTipTextFormatted);

            // Serialize the tooltip title.
            //
            if (this.toolTipTitle != null && this.toolTipTitle.Length > 0)
                Utils.SerializeProperty(info, "ToolTipTitle", this.toolTipTitle);

            // The tag is written by its own helper, matching DeserializeTag in the constructor.
            this.SerializeTag(info);
            
            // Badge settings are written only when the object exists and reports something to
            // persist.
            if (this.ShouldSerializeNotificationBadgeSettings())
                Utils.SerializeProperty(info, "NotificationBadgeSettings", this.notificationBadgeSettings);
        }

        #endregion GetObjectData

        #region IsToolActive
        /// <summary>
        /// Returns true if this tool or its related menuitem appears as active
        /// </summary>
        /// <param name="tool"></param>
        /// <returns></returns>
        protected bool IsToolActive(ToolBase tool)
        {
            // handle popup tools specially since they may draw active if someone depressed the item
            // via the ActivateMenu method
            PopupMenuTool p = tool as PopupMenuTool;

            if (null != p)
            {
                if (p.GetDrawAsActiveHelper(false))
                    return true;
            }
            else
            {
                // check the tool
                if (tool.DrawAsActive)
                {
                    // check the menu item
                    MenuItemBase mitem = this.MenuAgent.GetMenuItemFromTool(tool);

                    // A tool drawn as active counts if no menu item is found for it or if its item
                    // is active. Reaching MenuAgent here creates the agent if it is missing.
                    if (null == mitem || mitem.IsActive)
                        return true;
                }
            }

            return false;
        }

        #endregion //IsToolActive

        #endregion // Protected
        #endregion // Methods

        #region IKeyTipProvider Members

        /// <summary>
        /// Already open returns true at once. Otherwise it gives this menu focus on the ribbon,
        /// drops down through the agent, refreshes the popup if it opened, and returns whether the
        /// menu is now open.
        /// </summary>
        bool IKeyTipProvider.Activate()
        {
            if (this.IsOpen)
                return true;

            this.Ribbon.SetItemWithFocus(new RibbonItem(RibbonItemType.ApplicationMenu, this));

            // open the menu
            this.MenuAgent.DropDown();

            // clean up
            if (this.MenuAgent.IsOpen)
                this.MenuAgent.PopupControl.Refresh();

            return this.IsOpen;
        }

        /// <summary>
        /// Scenic places the key tip at top-left; every other style centers it.
        /// </summary>
        ContentAlignment IKeyTipProvider.Alignment
        {
            get
            {
                switch (this.Ribbon.Style)
                {
                    case RibbonStyle.Fluent:
                    case RibbonStyle.Office2010:
                    case RibbonStyle.Office2013:
                        return ContentAlignment.MiddleCenter;
                    case RibbonStyle.Scenic:
                        return ContentAlignment.TopLeft;
                    default:
                        return ContentAlignment.MiddleCenter;
                }
            }
        }

        string IKeyTipProvider.AutoGeneratePrefix
        {
            get { return null; }
        }

        string IKeyTipProvider.Caption
        {
            get { return null; }
        }

        bool IKeyTipProvider.DeactivateParentContainersOnActivate
        {
            get { return true; }
        }

        /// <summary>
        /// Reference identity: only this same instance counts as equal.
        /// </summary>
        bool IKeyTipProvider.Equals(IKeyTipProvider provider)
        {
            return this == provider;
        }

        /// <summary>
        /// The menu is its own container, so the key tips shown after activation come from
        /// GetKeyTipProviders.
        /// </summary>
        IKeyTipContainer IKeyTipProvider.GetContainer()
        {
            return this;
        }

        bool IKeyTipProvider.IsEnabled
        {
            // Reading this creates the menu agent if it does not exist yet.
            get { return this.MenuAgent.OkToDropDown;  }
        }

        bool IKeyTipProvider.IsVisible
        {
            get { return true; }
        }

        string IKeyTipProvider.KeyTipValue
        {
            get 
            {
                // A non-empty explicit key tip wins. Otherwise a localized default is used only
                // when the manager auto-generates key tips; failing both, the result is null.
                if ( this.KeyTip != null &&
                     this.KeyTip.Length > 0 )
                {
                    return this.KeyTip;
                }

                if ( this.Ribbon.ToolbarsManager.AutoGenerateKeyTipsResolved )
                    return SR.GetString("ApplicationMenuDefaultKeyTip");

                return null;
            }
        }

        Point IKeyTipProvider.Location
        {
            get 
            {
                // For a button at screen left 10, right 50, top 20, bottom 44, Office2010 and
                // Office2013 give (30, 44), the bottom center, and other styles give (30, 32), the
                // center.
                UIElement menuButton = this.Ribbon.ToolbarsManager.GetUIElement(typeof(ApplicationMenuButtonUIElementBase), null);

                // if we couldn't find the element, return an empty point
                if (menuButton == null)
                    return Point.Empty;

                // get the screen bounds
                Rectangle r = menuButton.Control.RectangleToScreen(menuButton.Rect);

                RibbonStyle style = this.Ribbon.Style;

                if (style == RibbonStyle.Office2010 ||
                    style == RibbonStyle.Office2013)
                    return new Point((r.Left + r.Right) / 2, r.Bottom);

                // return the mid-point of the button
                return new Point((r.Left + r.Right) / 2, (r.Top + r.Bottom) / 2);
            }
        }

        char IKeyTipProvider.Mnemonic
        {
            get { return '\0'; }
        }

        Control IKeyTipProvider.OwningControl
        {
            get
            {
                if (this.Ribbon == null)
                    return null;

                // if the ribbon is in AutoHide mode and the popup is currently open, we want this button's 
                // keytips to be owned by the dockarea of the popup. This way the keytips are revealed above 
                // the popup and not occluded by the popup
                if (this.ribbon.DisplayModeResolved == RibbonDisplayMode.AutoHide && ribbon.IsAutoHidePopupOpen)
                    return ribbon.AutoHideMenuAgent.DockArea;

                return this.Ribbon.RibbonContainer;
            }
        }

        /// <summary>
        /// Unlike CloseDropDown, this reaches the agent through MenuAgent, which creates it if it
        /// is missing.
        /// </summary>
        void IKeyTipContainer.Deactivate()
        {
            // close the dropdown
            this.MenuAgent.CloseDropDown(false, false);
        }

        IKeyTipProvider[] IKeyTipContainer.GetKeyTipProviders()
        {
            List<IKeyTipProvider> providers = new List<IKeyTipProvider>();

            providers.AddRange(this.GetKeyTipProviders());
            return providers.ToArray();
        }

        bool IKeyTipContainer.ReuseParentKeyTips
        {
            get { return false; }
        }

        #endregion

        #region ISerializable Members

        [SecurityPermission(SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        #endregion

        #region INotificationBadgeSettingsOwner
        /// <summary>
        /// Reads the field, so this stays false until the getter or deserialization creates the
        /// settings.
        /// </summary>
        bool INotificationBadgeSettingsOwner.HasNotificationBadgeSettings
        {
            get { return null != this.notificationBadgeSettings; }
        }

        NotificationBadgeSettings INotificationBadgeSettingsOwner.NotificationBadgeSettings
        {
            get
            {
                // Goes through the property, which creates the settings object on demand.
                return this.NotificationBadgeSettings;
            }
        }

        /// <summary>
        /// The ribbon is the parent badge settings owner.
        /// </summary>
        INotificationBadgeSettingsOwner INotificationBadgeSettingsOwner.Parent
        {
            get { return this.Ribbon; }
        }
        #endregion
    }
}
